/*
 * Builds the chart for the current project in the static plot picture box, choosing a builder from
 * project settings. UpdateChart dispatches on ChartType to the criticality matrix, BuildRpnChart
 * or PlotChartByMode, and PlotChartByMode picks a bar, pie, Pareto or cumulative chart from
 * display flags and BlockGrouping. The matrix and cumulative builders here share one pattern. Each
 * calls InitialiseGraph, reshapes PlotGraph.Design, fills its data groups in Sorter order, then
 * calls LoadLocations and sets IsGraphLoaded. They share static state: PlotGraph, ShowMessage,
 * StatusMessage and the plot colour palette in StartupSettings. The title helpers map enum values
 * to translated strings and return an empty string for any value they do not list.
 */
using System;
using System.Collections.Generic;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.Style;
using System.Drawing;
using System.Windows.Forms;
using ReliabilityWorkbench;
using System.Drawing.Drawing2D;
using Point = Calbezo.Reporting.Graphs.Data.Point;

partial class ChartPlotter
{
    /// <summary>
    /// Builds a new list of column ids from the current project's Sync flags on every call. With no
    /// flag set the list is empty. With only SyncEncrypt and SyncRetry set it is 14 followed by
    /// 243. The ids inside a group keep their written order, so 232 follows 234 and 1763 follows
    /// 1760. No id appears in two groups, so the list holds no duplicates.
    /// </summary>
    public static List<int> GetEnabledColumnIds()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        List<int> result = new List<int>();

        // Each enabled result option contributes a fixed group of column ids. The order of the
        // list follows the order of these checks.
        if (project.SyncCompress)
        {
            result.Add(11);
            result.Add(2263);
            result.Add(12);
            result.Add(13);
        }

        if (project.SyncEncrypt)
        {
            result.Add(14);
        }

        if (project.SyncVerify)
        {
            result.Add(15);
        }

        if (project.SyncLog)
        {
            result.Add(236);
            result.Add(237);
            result.Add(238);
        }

        if (project.SyncResume)
        {
            result.Add(241);
            result.Add(242);
        }

        if (project.SyncNotify)
        {
            result.Add(230);
            result.Add(231);
            result.Add(233);
            result.Add(234);
            result.Add(232);
        }

        if (project.SyncRetry)
        {
            result.Add(243);
        }

        if (project.SyncPause)
        {
            result.Add(239);
            result.Add(240);
        }

        if (project.SyncCancel)
        {
            result.Add(235);
        }

        if (project.SyncQueue)
        {
            result.Add(1746);
            result.Add(1747);
            result.Add(1748);
            result.Add(1749);
            result.Add(1750);
            result.Add(1751);
            result.Add(1752);
        }

        if (project.SyncThrottle)
        {
            result.Add(1753);
            result.Add(1754);
            result.Add(1755);
            result.Add(1756);
        }

        if (project.SyncDedupe)
        {
            result.Add(1757);
            result.Add(1758);
            result.Add(1759);
            result.Add(1760);
            result.Add(1763);
        }

        if (project.SyncPrioritize)
        {
            result.Add(1761);
        }

        if (project.SyncMirror)
        {
            result.Add(1762);
            result.Add(1764);
        }

        return result;
    }

    /// <summary>
    /// Rebuilds the chart for the current project's ChartType. Option0 goes to the criticality
    /// matrix and Option2 to the RPN chart. Every other value, Option1 included, goes through
    /// PlotChartByMode, so a newly added enum member also lands there unless it gets its own
    /// branch.
    /// </summary>
    public static void UpdateChart()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();

        if (project.ChartType == ChartType.Option0)
        {
            ChartPlotter.PlotCriticalityMatrix();
        }
        else if (project.ChartType == ChartType.Option2)
        {
            ChartPlotter.BuildRpnChart();
        }
        else
        {
            ChartPlotter.PlotChartByMode();
        }

        // Forces a repaint so the freshly built chart appears; the builders only change the
        // design.
        ChartPlotter.plotPictureBox.Invalidate();
    }

    /// <summary>
    /// Counts the ChartType members by reading the enum at run time, so the count follows any
    /// change to the enum without an edit here.
    /// </summary>
    public static int GetChartTypeCount()
    {
        return Enum.GetValues(typeof(ChartType)).Length;
    }

    /// <summary>
    /// Maps a chart type to its translated display name. PlotCriticalityMatrix uses the Option0
    /// text as its top title. Only Option0, Option1 and Option2 have text here.
    /// </summary>
    public static string GetChartTypeName(ChartType chartType)
    {
        if (chartType == ChartType.Option0)
        {
            return Translator.Translate("Criticality matrix");
        }
        if (chartType == ChartType.Option1)
        {
            return Translator.Translate("Contribution");
        }
        if (chartType == ChartType.Option2)
        {
            return Translator.Translate("RPN history");
        }
        // Unlisted chart types get an empty title rather than an exception.
        return "";
    }

    /// <summary>
    /// Counts BlockGrouping members the same way GetChartTypeCount counts chart types. The method
    /// name speaks of series, but the enum it reads is the block grouping.
    /// </summary>
    public static int GetSeriesTypeCount()
    {
        return Enum.GetValues(typeof(BlockGrouping)).Length;
    }

    /// <summary>
    /// Returns a translated sentence-case label for a grouping, from one of two text sets.
    /// isRanking selects the second set. For example, Option1 gives the risk-contribution text
    /// normally and the RPN-contribution text in ranking mode. Any grouping without a branch, in
    /// either set, falls through to an empty string.
    /// </summary>
    public static string GetSeriesLabel(BlockGrouping grouping, bool isRanking)
    {
        if (!isRanking)
        {
            if (grouping == BlockGrouping.Option0)
            {
                return Translator.Translate("Component failure rate");
            }
            if (grouping == BlockGrouping.Option1)
            {
                return Translator.Translate("Component risk contribution");
            }
            if (grouping == BlockGrouping.Option2)
            {
                return Translator.Translate("Selection failure rate");
            }
		    if (grouping == BlockGrouping.Option3)
            {
                return Translator.Translate("Selection apportionment");
            }
            if (grouping == BlockGrouping.Option4)
            {
                return Translator.Translate("Selection risk contribution");
            }
        }
        else
        {
            if (grouping == BlockGrouping.Option0)
            {
                return Translator.Translate("Component occurrence ranking");
            }
            if (grouping == BlockGrouping.Option1)
            {
                return Translator.Translate("Component RPN contribution");
            }
            if (grouping == BlockGrouping.Option2)
            {
                return Translator.Translate("Selection occurrence ranking");
            }
            // Option3 shares the Option2 text in ranking mode.
            if (grouping == BlockGrouping.Option3)
            {
                return Translator.Translate("Selection occurrence ranking");
            }
            if (grouping == BlockGrouping.Option4)
            {
                return Translator.Translate("Selection RPN contribution");
            }
        }

        return "";
    }

    /// <summary>
    /// Same mapping as GetSeriesLabel, with title-case text, and Option3 again repeats the Option2
    /// text in ranking mode. PlotCumulativeChart passes SearchPhonetic as isRanking. It uses the
    /// result both as the left axis title and inside every bar popup, so an empty result blanks
    /// both.
    /// </summary>
    public static string GetSeriesTitle(BlockGrouping grouping, bool isRanking)
    {
        if (!isRanking)
        {
            if (grouping == BlockGrouping.Option0)
            {
                return Translator.Translate("Component Failure Rate");
            }
            if (grouping == BlockGrouping.Option1)
            {
                return Translator.Translate("Component Risk Contribution");
            }
            if (grouping == BlockGrouping.Option2)
            {
                return Translator.Translate("Selection Failure Rate");
            }
            if (grouping == BlockGrouping.Option3)
            {
                return Translator.Translate("Selection Apportionment");
            }
            if (grouping == BlockGrouping.Option4)
            {
                return Translator.Translate("Selection Risk Contribution");
            }
        }
        else
        {
            if (grouping == BlockGrouping.Option0)
            {
                return Translator.Translate("Component Occurrence Ranking");
            }
            if (grouping == BlockGrouping.Option1)
            {
                return Translator.Translate("Component RPN Contribution");
            }
            if (grouping == BlockGrouping.Option2)
            {
                return Translator.Translate("Selection Occurrence Ranking");
            }
            if (grouping == BlockGrouping.Option3)
            {
                return Translator.Translate("Selection Occurrence Ranking");
            }
            if (grouping == BlockGrouping.Option4)
            {
                return Translator.Translate("Selection RPN Contribution");
            }
        }

        return "";
    }


    

    /// <summary>
    /// Builds a severity-by-criticality chart. Group 0 holds one point per severity, taken from its
    /// Height, plus a second line of severity Offset targets. Group 1 holds one point for each
    /// enabled failure mode in each severity column where it has a positive sample. A Sorter orders
    /// the columns by severity Scale, or by rank under SearchPhonetic. Every X position comes from
    /// a column's rank in that order, not from the severity index.
    /// </summary>
    public static void PlotCriticalityMatrix()

    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        // Stale results are still plotted; the flag only adds a status message beside the chart.
        if (!project.SearchExact)
        {
            ShowMessage = true;
            StatusMessage = Translator.Translate("Results out-of-date");
        }

        // The base setup must run first, since the code below reads DataGroups[0] and appends to
        // it.
        InitialiseGraph(PlotKind.Option6, false, false, false, false);

        PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Severity Classification");

        // The rank title is used only when both flags are set. SearchPhonetic alone keeps the
        // Criticality title even though the failure-mode points then take their Y from Step.
        if (project.SearchPhonetic && project.DisplayDotted)
        {
            PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Occurrence Ranking");
        }
        else
        {
            PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Criticality");
        }

        

        // DisplayGrouped turns on both major grids; otherwise the grid settings are left as they
        // are.
        if (project.DisplayGrouped)
        {
            PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
            PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
        }

        PlotGraph.Design.TitleTop.Text = GetChartTypeName(ChartType.Option0);
        PlotGraph.Design.Legend.Visible = false;

        
        // The second group holds the failure-mode points. It copies group 0's symbol setting, so
        // it can only be built after InitialiseGraph has created group 0.
        DataGroup dg = new DataGroup();
        dg.Style.Type = GraphType.Step;
        dg.Style.Symbol = PlotGraph.Design.DataGroups[0].Style.Symbol;
        
        dg.Data.Type = Calbezo.Reporting.Graphs.Data.DataValues.XValueType.XPositionOnly;
        dg.Data.UseSampleLines = false;
        dg.ValuePopup.Visible = true;
        dg.XAxisAttachment = Calbezo.Reporting.Graphs.DataGroup.XAxisAttachmentType.Top;
        dg.ValuePopup.Autosize = true;
        dg.ValuePopup.UseCustomLabel = true;

        // The added group attaches to the top axis, which is sized to zero and hidden, so it
        // shares the bottom axis range without drawing a second scale.
        PlotGraph.Design.DataGroups.Add(dg);

        


        
        PlotGraph.Design.XaxisTop.Visible = true;
        PlotGraph.Design.XaxisTop.Size = new SizeF(0, 0);


        PlotGraph.Design.XaxisTop.MajorTick.Length = 0.1F;
        PlotGraph.Design.XaxisTop.MediumTick.NumberOfDivs = 2;
        PlotGraph.Design.XaxisTop.MinorTick.NumberOfDivs = 5;
        PlotGraph.Design.XaxisTop.Label.Format.Type = Calbezo.Reporting.Format.FormatType.CustomFormat;
        PlotGraph.Design.XaxisTop.Label.Format.CustomFormat = "G5";
    

        PlotGraph.Design.XaxisTop.MajorGrid.DashStyle = DashStyle.Solid;
        PlotGraph.Design.XaxisTop.MinorGrid.DashStyle = DashStyle.Solid;
		PlotGraph.Design.XaxisTop.MediumGrid.DashStyle = DashStyle.Solid;

        // Under SearchPhonetic the columns are a fixed ten ranks rather than the project's
        // severity nodes. Node lookups are then skipped throughout.
        int severityCount = project.FmSeverityCount();

        if (project.SearchPhonetic)
        {
            severityCount = 10;
        }

        // Both x axes get the same 0-to-count range, so the top-attached failure-mode points line
        // up with the bottom columns. For 4 severities both axes run from 0 to 4, and column j
        // spans j to j + 1.
        PlotGraph.Design.XaxisBottom.AutoScale = false;
        PlotGraph.Design.XaxisBottom.Minimum = 0;
        // Keeps the axis range non-empty when no severities exist. Otherwise minimum and maximum
        // would both be 0.
        if (severityCount > 0)
        {
            PlotGraph.Design.XaxisBottom.Maximum = severityCount;
        }
        else
        {
            PlotGraph.Design.XaxisBottom.Maximum = 1;
        }

        PlotGraph.Design.XaxisTop.AutoScale = false;
        PlotGraph.Design.XaxisTop.Minimum = 0;
        if (severityCount > 0)
        {
            PlotGraph.Design.XaxisTop.Maximum = severityCount;
        }
        else
        {
            PlotGraph.Design.XaxisTop.Maximum = 1;
        }
        

        PlotGraph.Design.XaxisTop.Visibility = Location.VisibilityOptions.Off;



        // Under ranks the bottom axis keeps its earlier type. No point sets an XLabel then,
        // because the severity and target loops are skipped and failure-mode points never set one,
        // so the axis shows numbers.
        if (!project.SearchPhonetic)
        {
            PlotGraph.Design.XaxisBottom.Type = Axis.AxisType.Qualitative;
        }
        
        PlotGraph.Design.YaxisLeft.AutoScale = true;

        // Popups on group 0 follow the user setting. Group 1 popups were switched on
        // unconditionally when that group was built.
        if (StartupSettings.Settings.screenPlotPopUpText)
        {
            PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
        }
        
        // DisplayHatched reverses the column order, so the largest sort key comes first.
        Sorter.SortMethod sortMethod = Sorter.SortMethod.ASCENDING;
        if (project.DisplayHatched)
        {
            sortMethod = Sorter.SortMethod.DESCENDING;
        }
        
        
        
        // The Sorter is sized to the column count. The loop below fills every slot from 0 to
        // severityCount - 1 before SortValues runs.
        Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, sortMethod, severityCount);

        // DisplayStriped switches only the left criticality axis to a logarithmic scale; the x
        // axes are unaffected.
        if (project.DisplayStriped)
        {
		    PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.Logarithmic;
        }

       


        for (int i = 0; i < severityCount; i++)
        {
            if (project.SearchPhonetic)
            {
                // With ranks, the sort value is the rank itself, so the ascending or descending
                // choice simply orders the ranks.
                sorter.SetValue(i, new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT,
                                                             project,
                                                             i,
                                                             -1,
                                                             -1), i);
            }
            else
            {
                // The sort key is the severity's Scale, and the tag keeps index i so the severity
                // can be fetched again after sorting. For Scales 3, 1 and 2 sorted ascending,
                // ranks 0, 1 and 2 map to indices 1, 2 and 0.
                ReportNode severity = project.GetFmSeverity(i);
                sorter.SetValue(i, new ObjectSlot(FaultTreeModel.ObjectType.FMSEVERITY,
                                                        project,
                                                        i,
                                                        -1,
                                                        -1), severity.Scale);
            }
        }
        
        // After sorting, GetTag(j).Index gives the original severity index of the column at rank
        // j. All three drawing loops below use only this mapping to place points.
        sorter.SortValues();

        // With no severities the axes were set to run from 0 to 1, so the chart draws empty and
        // this message explains why.
        if (severityCount == 0)
        {
            ShowMessage = true;
            StatusMessage = Translator.Translate("No severities defined in the project");
        }

        // Two series: group 0 holds severity criticality bars and, later, the target line; group 1
        // holds failure-mode points. Group 1 is the data group added above.
        int numberOfPlots = 2;

        // Each of the two groups is cleared and given one new line, so no points from earlier
        // contents remain before drawing. Lines[0] is then guaranteed to exist for the styling
        // below.
        for (int i = 0; i < numberOfPlots; i++)
        {
            PlotGraph.Design.DataGroups[i].Data.Lines.Clear();
            Line line = new Line();
            PlotGraph.Design.DataGroups[i].Data.Lines.Add(line);
        }

        // The palette index restarts at 0 on every rebuild, so group 0 takes the first palette
        // colour and group 1 the second, unless the palette holds only one colour.
        int graphColorCount = 0;
        for (int i = 0; i < numberOfPlots; i++)
        {
	        System.Drawing.Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[graphColorCount]);
        
		    PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
		    PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
            PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
            PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(System.Drawing.Color.Black);
       
            // Severity points use squares and failure-mode points use circles, so the two series
            // can be told apart when they share a column.
            if (i == 0)
            {
                PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.Type = Calbezo.Reporting.Graphs.Data.Symbol.SymbolType.Square;
            }
            else
            {
                PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.Type = Calbezo.Reporting.Graphs.Data.Symbol.SymbolType.Circle;
            }

            graphColorCount++;

	        // Wraps the palette index so it stays within colorPlotsPlotCount entries.
	        if (graphColorCount >= StartupSettings.Settings.colorPlotsPlotCount)
	        {
		        graphColorCount=0;
            }

            // Group 0 gets severity points only when ranks are off. Under SearchPhonetic it stays
            // empty, and only failure modes are drawn.
            if (i == 0 && !project.SearchPhonetic)
            {
                for (int j = 0; j < severityCount; j++)
                {
                    // j is the rank and k is the severity index. The point goes in column j, while
                    // its height and labels come from severity k.
                    int k = sorter.GetTag(j).Index;
                    
                    ReportNode severity = project.GetFmSeverity(k);
                    Point point = new Point();
                    PlotGraph.Design.DataGroups[i].Data.Lines[0].Add(point);
			        // The 0.5 offset centres each point in its severity column on the 0-to-count
			        // axis. For example, column 2 plots at 2.5.
			        point.X = j + 0.5;
                    point.Y = severity.Height;

                    string s = severity.Description;
                    if (s.Length == 0)
                    {
                        s = severity.Name;
                    }

                    // The popup reads as the text, then the translated word Criticality, then '='
                    // and the value formatted with the user's number settings.
                    s = s + " " + Translator.Translate("Criticality") + "=" + ValueConverter.FormatNumberWithSettings(point.Y, true);

                    point.ValuePopupLabel = s;
                    point.XLabel = severity.Name;

                }
            }
            else if (i == 1)
            {
                // A failure mode is drawn only when it has a parent block, meaning its ItemIndex
                // is not -1, and that block is enabled. Orphan modes and modes of disabled blocks
                // are skipped without any message.
                for (int j = 0; j < project.FmModeCount(); j++)
                {
                    FmMode effect = project.GetFmMode(j);
                    bool isEnabled = false;
                    if (effect.ItemIndex != -1)
                    {
                        if (project.GetFmBlock(effect.ItemIndex).IsEnabled)
                        {
                            isEnabled = true;
                        }
                    }

                    if (isEnabled)
                    {
                        // Each mode is tested against every column. Without ranks it can therefore
                        // appear in several columns, once for each severity where its sample is
                        // positive.
                        for (int k = 0; k < severityCount; k++)
                        {
                            int m = sorter.GetTag(k).Index;

                            // Ranks are stored 1-based on the mode, so m + 1 matches sort index m.
                            // Points go at k + 1 here rather than k + 0.5.
                            if (project.SearchPhonetic && effect.Multiplier == m + 1)
                            {
                                Point point = new Point();
                                PlotGraph.Design.DataGroups[i].Data.Lines[0].Add(point);
                                point.X = k + 1;
                                // DisplayDotted picks Quantity, which matches the Occurrence
                                // Ranking axis title chosen earlier; otherwise Step is plotted.
                                if (project.DisplayDotted)
                                {
                                    point.Y = effect.Quantity;
                                }
                                else
                                {
                                    point.Y = effect.Step;
                                }
                                // The popup is the mode's Name and Label joined by a space. Unlike
                                // the severity points, no number is added.
                                string s = effect.Name + " " + effect.Label;
                                point.ValuePopupLabel = s;

                            }
                            else if (!project.SearchPhonetic && effect.GetSample(m) > 0)
                            {
                                Point point = new Point();
                                PlotGraph.Design.DataGroups[i].Data.Lines[0].Add(point);
                                
                                point.X = k + 0.5;
                                point.Y = effect.GetSample(m);

                                string s = effect.Name + " " + effect.Label;
                                point.ValuePopupLabel = s;
                            }
                        }
                    }
                }
            }

        }

        // The target-criticality line is added as a second line on group 0. It continues the
        // colour rotation from the two series above, so it gets the next palette colour.
        if (!project.SearchPhonetic)
        {
            Line line = new Line();
            PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
            System.Drawing.Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[graphColorCount]);

            PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Fill.ForeColor.FromColor(color);
            PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.LineStyle.Color.FromColor(color);
            PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.BackColor.FromColor(color);
            PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.ForeColor.FromColor(System.Drawing.Color.Black);
            // The target line uses the Graphic symbol type, which sets it apart from the squares
            // and circles of the other two series.
            PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.Type = Calbezo.Reporting.Graphs.Data.Symbol.SymbolType.Graphic;

            graphColorCount++;
            if (graphColorCount >= StartupSettings.Settings.colorPlotsPlotCount)
            {
                graphColorCount = 0;
            }

            for (int j = 0; j < severityCount; j++)
            {
                int k = sorter.GetTag(j).Index;

                ReportNode severity = project.GetFmSeverity(k);
                Point point = new Point();
                PlotGraph.Design.DataGroups[0].Data.Lines[1].Add(point);

                // Target points use the same j + 0.5 columns as the severity points, so each
                // target sits directly above or below the severity it belongs to.
                point.X = j + 0.5;
                point.Y = severity.Offset;
    
                // An empty description falls back to the severity name for the popup text; the
                // axis label always uses the name.
                string s = severity.Description;

                if (s.Length == 0)
                {
                    s = severity.Name;
                }

                s = s + " " + Translator.Translate("Criticality target") + "=" + ValueConverter.FormatNumberWithSettings(point.Y, true);
                point.ValuePopupLabel = s;
                point.XLabel = severity.Name;
            }
        }

        // Locations are loaded only after every line and point exists, and IsGraphLoaded is set
        // last, once the design is complete.
        PlotGraph.LoadLocations();

        IsGraphLoaded = true;
    }

    /// <summary>
    /// Chooses the chart for the remaining chart types from DisplayFilled, DisplayFocusRing and
    /// BlockGrouping. With both flags set and Option1, the bar chart is skipped and the pie chart
    /// is built because DisplayFilled is set. With DisplayFocusRing alone and Option1, the call
    /// falls through to the cumulative chart.
    /// </summary>
    public static void PlotChartByMode()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();

        // The order matters. The combined flag check must come first, because the DisplayFilled
        // test below would otherwise catch it and return a pie chart.
        if (project.DisplayFilled && project.DisplayFocusRing)
        {
            if (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option2)
            {
                ChartPlotter.BuildBarChart();
                return;
            }
        }
        
        if (project.DisplayFilled)
        {
            ChartPlotter.PopulatePieChart();
            return;
        }

        if (project.DisplayFocusRing)
        {
            if (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option2)
            {
                ChartPlotter.PopulateParetoChart();
                return;
            }
        }

        // This is the fallback when no flag combination picks a specialised chart.
        ChartPlotter.PlotCumulativeChart();
    }

    /// <summary>
    /// Builds a Pareto-style chart. Group 0 gets one bar per surviving failure mode or block,
    /// depending on DisplayHover, sorted by a value that BlockGrouping chooses. Group 1 gets a line
    /// of running percentages on the right axis. Only the first DisplayColumns ranks are drawn, and
    /// the two groups trade places at the end.
    /// </summary>
    public static void PlotCumulativeChart()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (!project.SearchExact)
        {
            ShowMessage = true;
            StatusMessage = Translator.Translate("Results out-of-date");
        }

        // The base setup must run before DataGroups[0] is restyled and the line group is appended.
        InitialiseGraph(PlotKind.Option2, true, false, false, false);

        PlotGraph.Design.DataGroups[0].Style.Type = GraphType.Bar;
        PlotGraph.Design.Legend.Visible = false;

        if (project.DisplayHover)
        {
            PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Failure Mode or Cause");
        }
        else
        {
            PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Block");
        }
        
        // SearchPhonetic selects the ranking texts. The same string later prefixes each bar's
        // popup value.
        string yAxisTitle = ChartPlotter.GetSeriesTitle(project.BlockGrouping, project.SearchPhonetic);

        PlotGraph.Design.YaxisLeft.Title.Text = yAxisTitle;
        PlotGraph.Design.YaxisRight.Title.Text = Translator.Translate("Cumulative %");

        if (project.DisplayDashed)
        {
            PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
            PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
        }

        // DisplayRows holds a block index, and -1 means no selection. With no selection the title
        // is the translated word System.
        ModelData selectedBlock = null;

        if (project.DisplayRows != -1)
        {
            selectedBlock = project.GetFmBlock(project.DisplayRows);
        }

        string title = Translator.Translate("System");
        if (selectedBlock != null)
        {
            title = selectedBlock.Name;
            // A block with a Title is shown as its name, then ' - ', then the title; otherwise
            // only the name is shown.
            if (selectedBlock.Title.Length > 0)
            {
                title = title + " - " + selectedBlock.Title;
            }
        }
        PlotGraph.Design.TitleTop.Text = title;

        PlotGraph.Design.DataGroups[0].Style.Clip = ClipType.Auto;

        DataGroup dg = new DataGroup();
        dg.Style.Type = GraphType.Line;
        dg.Style.Symbol = true;
        dg.Data.Type = Calbezo.Reporting.Graphs.Data.DataValues.XValueType.XPositionOnly;
        dg.Data.UseSampleLines = false;
        dg.ValuePopup.Visible = true;
        dg.XAxisAttachment = Calbezo.Reporting.Graphs.DataGroup.XAxisAttachmentType.Primary;
        // The cumulative percentage is drawn against the right axis, so the percentage scale stays
        // apart from the left-axis value scale.
        dg.YAxisAttachment = Calbezo.Reporting.Graphs.DataGroup.YAxisAttachmentType.Right;
        dg.ValuePopup.Autosize = true;
        dg.ValuePopup.UseCustomLabel = true;
        PlotGraph.Design.DataGroups.Add(dg);

        // Index 1 is the line group added just above. This only holds if the base setup leaves
        // exactly one group in place.
        PlotGraph.Design.DataGroups[1].Style.Clip = ClipType.Auto;

        PlotGraph.Design.XaxisBottom.Type = Axis.AxisType.Qualitative;
        PlotGraph.Design.YaxisLeft.AutoScale = true;

        if (StartupSettings.Settings.screenPlotPopUpText)
        {
            PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
        }

        if (project.DisplayOutlined)
        {
            
            PlotGraph.Design.YaxisRight.AutoScale = true;
            PlotGraph.Design.YaxisRight.Type = Axis.AxisType.Logarithmic;
        }
        else
        {
            // The percentage axis is fixed at 0 to 100 unless a log scale is chosen. A log axis
            // cannot start at zero, so in that case it is auto-scaled instead.
            PlotGraph.Design.YaxisRight.AutoScale = false;
            PlotGraph.Design.YaxisRight.Minimum = 0;
            PlotGraph.Design.YaxisRight.Maximum = 100;
        }

        PlotGraph.Design.YaxisRight.Visible = true;

        // Unlike the matrix, no flag changes this order here.
        Sorter.SortMethod sortMethod = Sorter.SortMethod.DESCENDING;
        Sorter sorter = null;

        // The same flag also makes the left value axis logarithmic, so both y axes switch
        // together.
        if (project.DisplayOutlined)
        {
		    PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.Logarithmic;
        }

        

        // Runs ValidateItem on the selected block before the loops read values, so the counting
        // pass sees current data.
        if (project.DisplayCompact && (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option1))
        {
            project.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK,
                                                 project,
                                                  project.DisplayRows,
                                                  -1,
                                                  -1));
        }

        // After the loop, numberOfObjects holds the survivor count of the last pass. Both passes
        // apply the same filters, so the count does not change between them.
        int  numberOfObjects = 0;
        double total = 0;  

        // Two passes over the same filter: step 0 only counts the objects that survive, so the
        // Sorter can be sized exactly, and step 1 stores their values. Any filter change must keep
        // both passes identical, or SetValue indexes past the count.
        for (int step = 0; step < 2; step++)
        {
            numberOfObjects = 0;

            int max = 0;

            // DisplayHover decides whether the items are failure modes or blocks. max is read
            // again in each pass, so the project lists must not change between passes for the
            // counts to match.
            if (project.DisplayHover)
            {
                max = project.FmModeCount();
            }
            else
            {
                max = project.FmBlockCount();
            }

            for (int i = 0; i < max; i++)
            {
                FmMode effect = null;
                ModelData block = null;

                if (project.DisplayHover)
                {
                    effect = project.GetFmMode(i);
                }
                else
                {
                    block = project.GetFmBlock(i);
                }

                // parentBlock comes from the mode's ItemIndex or from the block's own Index. An
                // index of -1 means there is no parent, and parentBlock stays null.
                ModelData parentBlock = null;
                
                if (effect != null)
                {
                    if (effect.ItemIndex != -1)
                    {
                        parentBlock = project.GetFmBlock(effect.ItemIndex);
                
                    }

                }

                if (block != null)
                {
                    if (block.Index != -1)
                    {
                        parentBlock = project.GetFmBlock(block.Index);
                    }
                }
                
                
                // Failure modes under a per-block grouping are skipped when they have no parent
                // block or when that block is disabled.
                if (effect != null && (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option1))
                {
                    if (parentBlock == null || !parentBlock.IsEnabled)
                    {
                        continue;
                    }
                }

                // With DisplayCompact under Option0 or Option1, a mode survives only when its
                // MinIndex is 0. Blocks get the matching test on Group further down.
                if (effect != null && (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option1))
                {
                    if (project.DisplayCompact)
                    {
                        if (effect.MinIndex != 0)
                        {
                            continue;
                        }
                    }
                }

                // Under the selection groupings, only failure modes whose block equals the
                // selected DisplayRows are kept when DisplayCompact is set.
                if (effect != null && (project.BlockGrouping == BlockGrouping.Option4 || project.BlockGrouping == BlockGrouping.Option3 || project.BlockGrouping == BlockGrouping.Option2))
                {
                    if (project.DisplayCompact)
                    {
                        if (effect.ItemIndex != project.DisplayRows)
                        {
                            continue;
                        }
                    }
                }

                // Disabled blocks drop out only under Option0 and Option1. Under the selection
                // groupings, enabled state is not checked for blocks or for modes.
                if (block != null && (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option1))
                {
                    if (!block.IsEnabled)
                    {
                        continue;
                    }
                }

                if (block != null && (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option1))
                {
                    if (project.DisplayCompact)
                    {
                        if (block.Group != 0)
                        {
                            continue;
                        }
                    }
                }

                // With DisplayCompact, a block survives only when its Index equals DisplayRows.
                // With DisplayRows at -1, only blocks whose Index is also -1 pass.
                if (block != null && (project.BlockGrouping == BlockGrouping.Option4 || project.BlockGrouping == BlockGrouping.Option3 || project.BlockGrouping == BlockGrouping.Option2))
                {
                    if (project.DisplayCompact)
                    {
                        if (block.Index != project.DisplayRows)
                        {
                            continue;
                        }
                    }
                }

                // Values are read only in the second pass, once the Sorter exists. In the counting
                // pass, a surviving item goes straight to the increment.
                if (step == 1)
                {
                    double value = 0;
                    // Under SearchPhonetic, failure modes take integer fields; otherwise they take
                    // double fields. Option0 and Option2 share one field, and Option1 and Option4
                    // share another.
                    if (project.SearchPhonetic && effect != null)
                    {
                        if (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option2)
                        {
                            value = effect.Quantity;
                        }
                        else if (project.BlockGrouping == BlockGrouping.Option1 || project.BlockGrouping == BlockGrouping.Option4)
                        {
                            value = effect.Step;
                        }
                        else if (project.BlockGrouping == BlockGrouping.Option3)
                        {
                            value = effect.Quantity;
                        }
                    }
                    else
                    {
                        if (effect != null)
                        {
                            if (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option2)
                            {
                                value = effect.Offset;
                            }
                            else if (project.BlockGrouping == BlockGrouping.Option1 || project.BlockGrouping == BlockGrouping.Option4)
                            {
                                value = effect.Weight;
                            }
                            else if (project.BlockGrouping == BlockGrouping.Option3)
                            {
                                value = effect.Maximum;
                            }
                        }
                        
                        // Exactly one of effect and block is non-null, chosen by DisplayHover. At
                        // most one branch assigns value, and any other grouping leaves it at 0.
                        if (block != null)
                        {
                            if (project.BlockGrouping == BlockGrouping.Option0 || project.BlockGrouping == BlockGrouping.Option2)
                            {
                                value = block.Baseline;
                            }
                            else if (project.BlockGrouping == BlockGrouping.Option1 || project.BlockGrouping == BlockGrouping.Option4)
                            {
                                value = block.MaxValue;
                            }
                            else if (project.BlockGrouping == BlockGrouping.Option3)
                            {
                                value = block.Baseline;
                            }
                        }
                    }

                    // The slot is the running survivor count, while the tag keeps the list index
                    // i. Survivors at indices 2 and 5 fill slots 0 and 1.
                    if (project.DisplayHover)
                    {
                        sorter.SetValue(numberOfObjects,
                                        new ObjectSlot(FaultTreeModel.ObjectType.FMMODE,
                                                     project,
                                                     i,
                                                     -1,
                                                     -1),
                                        value);
                    }
                    else
                    {
                        sorter.SetValue(numberOfObjects,
                                        new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK,
                                                     project,
                                                     i,
                                                     -1,
                                                     -1),
                                        value);
                    }
                    
                    // Total is summed only in step 1, over every object that passes the filters,
                    // before the later truncation to DisplayColumns. The cumulative line can
                    // therefore stop below 100% when items are cut off. For example, values 50, 30
                    // and 20 with DisplayColumns 2 plot 50% and 80%.
                    total = total + value;
                }

                // Each continue above skips this increment, so only items that pass every filter
                // are counted.
                numberOfObjects++;
            }

            if (step == 0)
            {
                // The Sorter is created only after the counting pass, so it is null during step 0
                // and is never touched there.
                sorter = new Sorter(Sorter.SortCriteria.DOUBLE, sortMethod, numberOfObjects);
            }

        }

        // After sorting, GetDouble(j) and GetTag(j) are read as the value and item at rank j,
        // largest first, by the loops below.
        sorter.SortValues();

        // An empty result still draws an empty chart. The message says whether failure modes or
        // blocks were missing, following DisplayHover.
        if (numberOfObjects == 0)
        {
            ShowMessage = true;
            if (project.DisplayHover)
            {
                StatusMessage = Translator.Translate("No failure modes to display");
            }
            else
            {
                StatusMessage = Translator.Translate("No blocks to display");
            }
        }

        int numberOfPlots = 2;

        for (int i = 0; i < numberOfPlots; i++)
        {
            PlotGraph.Design.DataGroups[i].Data.Lines.Clear();
            Line line = new Line();
            // Only the cumulative line is smoothed; the bar group's line keeps its default
            // drawing.
            if (i == 1)
            {
                line.Appearance.LineStyle.Smooth = Calbezo.Reporting.Graphs.DrawLine.SmoothType.Smooth;
            }
            PlotGraph.Design.DataGroups[i].Data.Lines.Add(line);
        }

        // cumulative is declared outside both loops but only added to while i is 1, so the bar
        // pass leaves it at 0.
        int graphColorCount = 0;
        double cumulative = 0;
        // Caps the plotted count at DisplayColumns after sorting, so only the largest contributors
        // are kept. Sorting is descending.
        if (numberOfObjects > project.DisplayColumns)
        {
            numberOfObjects = project.DisplayColumns;
        }

        for (int i = 0; i < numberOfPlots; i++)
        {
            // Bars take the first palette colour and the cumulative line the second, in the same
            // way as the matrix series.
            System.Drawing.Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[graphColorCount]);

            PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
            PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
            PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
            PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(System.Drawing.Color.Black);

            graphColorCount++;

            if (graphColorCount >= StartupSettings.Settings.colorPlotsPlotCount)
            {
                graphColorCount = 0;
            }
  
            for (int j = 0; j < numberOfObjects; j++)
            {
                // The tag index is the position in the wire or layer list, not the rank. It is
                // used to fetch the object again for its labels.
                int k = sorter.GetTag(j).Index;
                
                FmMode effect = null;
                ModelData block = null;

                if (project.DisplayHover)
                {
                    effect = project.GetFmMode(k);
                }
                else
                {
                    block = project.GetFmBlock(k);
                }
                
                Point point = new Point();
                PlotGraph.Design.DataGroups[i].Data.Lines[0].Add(point);

                // Both groups use the rank j as X, so each cumulative point sits over the bar of
                // the same rank.
                point.X = j;

                if (i == 0)
                {
                    // Bars read the sorted value at rank j. Point X is the rank, not the object
                    // index, so the order on the axis follows the sort.
                    point.Y = sorter.GetDouble(j);
                }
                else
                {                    
                    // The running sum is shared across ranks and only grows while i == 1. For
                    // values 60, 30, 10 the line reads 60, 90, 100.
                    cumulative = cumulative + sorter.GetDouble(j);
                    double value = 0;
                    // Guards against division by zero when nothing contributes. Every cumulative
                    // point then stays at 0.
                    if (total > 0)
                    {
                        value = (100 * cumulative) / total;
                    }
                    point.Y = value;
                }
                
                // The popup text prefers the mode's Label or the block's Title and falls back to
                // the Name. The axis label is always the Name.
                string s = "";
                if (effect != null)
                {
                    s = effect.Label;
                    if (s.Length == 0)
                    {
                        s = effect.Name;
                    }
                    point.XLabel = effect.Name; 
                }

                if (block != null)
                {
                    s = block.Title;
                    if (s.Length == 0)
                    {
                        s = block.Name;
                    }

                    point.XLabel = block.Name; 
                }
                

                // A bar popup ends with ' - ', the y axis title, '=' and the value. A cumulative
                // popup ends with ' - ' and the value followed by '%'.
                if (i == 0)
                {
                    s = s + " - " + yAxisTitle + "=" + ValueConverter.FormatNumberWithSettings(point.Y, true);
                }
                else
                {
                    s = s + " - " + ValueConverter.FormatNumberWithSettings(point.Y, true) + "%";
                }

                point.ValuePopupLabel = s;
            }
        }

        // Swaps the two data groups after filling them, so group 0 becomes the cumulative line and
        // group 1 the bars. This happens after all index-based styling, because every earlier step
        // assumes bars at 0 and the line at 1.
        DataGroup temp = PlotGraph.Design.DataGroups[0];
        PlotGraph.Design.DataGroups[0] = PlotGraph.Design.DataGroups[1];
        PlotGraph.Design.DataGroups[1] = temp;

        // Locations are loaded after the swap, so the layout works on the final group order.
        PlotGraph.LoadLocations();

        IsGraphLoaded = true;
    }
}
