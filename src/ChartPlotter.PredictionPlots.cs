using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Calbezo.Reporting;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.PieChart;
using Calbezo.Reporting.Exporters;
using Calbezo.Reporting.Exporters.Image;
using Calbezo.Reporting.Exporters.Pdf;
using ReliabilityWorkbench;

internal partial class ChartPlotter
{
    /// <summary>
    /// Returns the translated title for a measure. With addUnit, Option0 gets the rate unit label
    /// and Option1 the time base label, both derived from the project's RateUnit2, while
    /// Unavailability and Contribution stay unitless. A value matching none of the four options
    /// gives an empty title.
    /// </summary>
    public static string GetMeasureTitle(ChoiceSet195 resultType, bool addUnit)
    {
        string str = "";
        if (resultType == ChoiceSet195.Option0)
            str = Translator.Translate("Failure rate");
        if (resultType == ChoiceSet195.Option1)
            str = Translator.Translate("MTTF");
        if (resultType == ChoiceSet195.Option2)
            str = Translator.Translate("Unavailability");
        if (resultType == ChoiceSet195.Option3)
            str = Translator.Translate("Contribution");

        if (!addUnit)
            return str;

        // The current project is fetched only when a unit is wanted, so callers passing false
        // never read project state.
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (resultType == ChoiceSet195.Option0)
            str += " (" + AnalysisState.RateUnitLabel(project.RateUnit2) + ")";
        if (resultType == ChoiceSet195.Option1)
            str += " (" + AnalysisState.TimeBaseLabel(project.RateUnit2) + ")";

        return str;
    }

    /// <summary>
    /// Counts every declared AxisKind value, including any for which GetAxisKindTitle has no title.
    /// </summary>
    public static int CountAxisKinds()
    {
        return System.Enum.GetValues(typeof(AxisKind)).Length;
    }

    /// <summary>
    /// Only Option0 and Option1 have titles; any other value yields an empty string, which then
    /// becomes an empty axis title.
    /// </summary>
    public static string GetAxisKindTitle(AxisKind e)
    {
        if (e == AxisKind.Option0)
            return Translator.Translate("Temperature");
        if (e == AxisKind.Option1)
            return Translator.Translate("Stress");
        return "";
    }

    /// <summary>
    /// Counts every declared ChoiceSet197 value, in the same way as CountAxisKinds.
    /// </summary>
    public static int CountPlotModes()
    {
        return System.Enum.GetValues(typeof(ChoiceSet197)).Length;
    }

    /// <summary>
    /// Only Option0 and Option1 have titles; any other value yields an empty string.
    /// </summary>
    public static string GetPlotModeTitle(ChoiceSet197 e)
    {
        if (e == ChoiceSet197.Option0)
            return Translator.Translate("Environment");
        if (e == ChoiceSet197.Option1)
            return Translator.Translate("Phase");
        return "";
    }

    /// <summary>
    /// Rebuilds the prediction plot from scratch: reads the display options of the current
    /// ChoiceSet194 mode, configures axes and a single line, computes that mode's values, then adds
    /// one point per value. The sweep and the environment and phase modes overwrite block
    /// parameters and recalculate the whole system at each step, reading GetBlockValue after each
    /// recalculation, and end with a ChartBuilder Restore plus a full CalculatePredictions.
    /// </summary>
    public static void PlotPredictions()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();

        // selected stays null for the system level; a SyncChunkSize other than -1 is used as a
        // prediction block index here and, in Option2, as the SourceIndex that blocks are matched
        // against.
        RbdBlock selected = null;

        if (project.SyncChunkSize != -1)
            selected = project.GetPdBlock(project.SyncChunkSize);

        // An empty block list only raises a status message; the method carries on and configures a
        // chart that gets no computed points from the block loops.
        if (project.PdBlockCount() == 0)
        {
            ShowMessage = true;
            StatusMessage = Translator.Translate("No prediction blocks defined");
        }

        // graphType keeps the project's PlotKind8 only in Option0; the other two modes replace it
        // with PlotKind.Option2.
        PlotKind graphType = project.PlotKind8;
        bool isPieChart = false;
        bool isPlotWithLegend = false;
        bool isLegendVisible = false;
        LabelPosition textPositioPie = LabelPosition.Option0;
        string axisYlabel = "";
        string axisXlabel = "";
        // Title example: block "B1" with label "Fan" gives "B1 - Fan", with an empty label just
        // "B1"; without a selected block the translated "System level" is used.
        string topTitle = Translator.Translate("System level");
        if (selected != null)
        {
            topTitle = selected.Name;
            if (selected.Label.Length > 0)
                topTitle += " - " + selected.Label;
        }
        bool isYaxisWithGrid = false;
        bool axisXlog = false;
        bool axisYlog = false;

        // Each mode reads its grid and log settings from its own project fields, so the options of
        // one mode do not affect another.
        if (project.ChoiceSet194 == ChoiceSet194.Option0)
        {
            // In the sweep the X axis carries the swept quantity and Y the measure; the other two
            // modes swap this and put the measure on X.
            axisXlabel = GetAxisKindTitle(project.AxisKind);
            axisYlabel = GetMeasureTitle(project.ChoiceSet195, true);
            isYaxisWithGrid = project.SyncEnabled;
            if (project.SyncOnStartup)
                axisYlog = true;
        }

        if (project.ChoiceSet194 == ChoiceSet194.Option1)
        {
            graphType = PlotKind.Option2;
            // SyncMerge chooses a pie chart and isPlotWithLegend is its inverse, so in this mode
            // exactly one of the two flags is true.
            isPieChart = project.SyncMerge;
            isPlotWithLegend = project.SyncMerge ? false : true;
            textPositioPie = project.LabelPosition4;
            isLegendVisible = project.SyncOverwrite;
            axisYlabel = GetPlotModeTitle(project.ChoiceSet197);
            axisXlabel = GetMeasureTitle(project.ChoiceSet195, true);
            isYaxisWithGrid = project.SyncPush;
            if (project.SyncPull)
                axisXlog = true;
        }

        if (project.ChoiceSet194 == ChoiceSet194.Option2)
        {
            graphType = PlotKind.Option2;
            isPieChart = project.SyncRestore;
            isPlotWithLegend = project.SyncRestore ? false : true;
            textPositioPie = project.LabelPosition5;
            isLegendVisible = project.SyncSnapshot;
            // In this mode each entry is labelled with a block name, hence the fixed "Block"
            // title.
            axisYlabel = Translator.Translate("Block");
            axisXlabel = GetMeasureTitle(project.ChoiceSet195, true);
            isYaxisWithGrid = project.SyncBackup;
            if (project.SyncArchive)
                axisXlog = true;
        }


        // Setup specifics
        InitialiseGraph(graphType, isPlotWithLegend, isPieChart, false, false);
        // Pie settings apply only when the mode enabled a pie, and both axes are hidden.
        // Orientation: Option3 gives Upright, Option2 Parallel, anything else Perpendicular;
        // Option0 also hides the labels, so its orientation has no visible effect.
        if (isPieChart)
        {
            if (textPositioPie == LabelPosition.Option3) 
                PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Upright;
            else if (textPositioPie == LabelPosition.Option2) 
                PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Parallel;
            else
                PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Perpendicular;

            if (textPositioPie == LabelPosition.Option0) 
                PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = false;
            else
                PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = true;

            if (isLegendVisible == true)
                PlotGraph.Design.Legend.Visible = true;
            else
                PlotGraph.Design.Legend.Visible = false;           

            PlotGraph.Design.XaxisBottom.Visible = false;
            PlotGraph.Design.YaxisLeft.Visible = false;
        }
        else
        {
            // Non-pie charts hide the legend here whatever isLegendVisible holds.
            PlotGraph.Design.Legend.Visible = false;
        }

        PlotGraph.Design.XaxisBottom.Title.Text = axisXlabel;
        PlotGraph.Design.YaxisLeft.Title.Text = axisYlabel;
        // One flag turns on the major grid of both axes together.
        if (isYaxisWithGrid == true)
        {
            PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
            PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
        }
        PlotGraph.Design.TitleTop.Text = topTitle;
        // The sweep uses a fixed X range equal to the sweep endpoints, so the first and last
        // points sit on the axis edges: RateLower to RateUpper for temperature, SyncThresholdX to
        // Stress otherwise. These are the same bounds the loop below interpolates between.
        if (project.ChoiceSet194 == ChoiceSet194.Option0)
        {
            PlotGraph.Design.XaxisBottom.AutoScale = false;
            if (project.AxisKind == AxisKind.Option0)
            {
                PlotGraph.Design.XaxisBottom.Minimum = project.RateLower;
                PlotGraph.Design.XaxisBottom.Maximum = project.RateUpper;
            }
            else
            {
                PlotGraph.Design.XaxisBottom.Minimum = project.SyncThresholdX;
                PlotGraph.Design.XaxisBottom.Maximum = project.Stress;
            }
        }
        else
            PlotGraph.Design.XaxisBottom.AutoScale = true;

        PlotGraph.Design.YaxisLeft.AutoScale = true;
        // The log settings follow this, but axisYlog can only be true in Option0, so the Variable
        // Y type set for Option1 and Option2 is not overwritten.
        if ((project.ChoiceSet194 == ChoiceSet194.Option1) || (project.ChoiceSet194 == ChoiceSet194.Option2))
            PlotGraph.Design.YaxisLeft.Type = Calbezo.Reporting.Graphs.Axis.AxisType.Variable;
        if (axisXlog == true)
            PlotGraph.Design.XaxisBottom.Type = Calbezo.Reporting.Graphs.Axis.AxisType.Logarithmic;
        if (axisYlog == true)
            PlotGraph.Design.YaxisLeft.Type = Calbezo.Reporting.Graphs.Axis.AxisType.Logarithmic;

        if (StartupSettings.Settings.screenPlotPopUpText)
            PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;

        // Setup line
        PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
        // The line list was just cleared and this is the only line added, so every Lines[0] below
        // refers to it.
        Calbezo.Reporting.Graphs.Data.Line line = new Calbezo.Reporting.Graphs.Data.Line();
        // Horizontal smoothing is possible only in Option0, the one mode where graphType comes
        // from the project rather than being forced to PlotKind.Option2.
        if ((graphType == PlotKind.Availability) || (graphType == PlotKind.Reliability))
            line.Appearance.LineStyle.Smooth = Calbezo.Reporting.Graphs.DrawLine.SmoothType.Horizontal;

        PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
        // The colour is the first entry of the plot colour setting; fill, line and symbol
        // background share it, while the symbol outline is black.
        System.Drawing.Color c = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(c);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(c);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(c);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.Type = Calbezo.Reporting.Graphs.Data.Symbol.SymbolType.LargeSquareFilled;

        // Parallel result lists where index i of each describes point i. scopedValues is filled
        // only by the sweep and xlabels only by Option1 and Option2, so the final loop checks each
        // list's length before reading it.
        List<int> allEnvironments = new List<int>();
        List<double> scopedValues = new List<double>();
        List<double> mainValues = new List<double>();
        List<string> xlabels = new List<string>();
        List<string> popups = new List<string>();

        if (project.ChoiceSet194 == ChoiceSet194.Option0)
        {
            ChartBuilder builder = new ChartBuilder();
            // Step count is SyncRetryCount for a temperature sweep and SyncBatchSize for a stress
            // sweep. A count of zero runs no step and leaves the chart empty, though the restore
            // and full recalculation after the loop still run.
            int n = 0;
            if (project.AxisKind == AxisKind.Option0)
                n = project.SyncRetryCount;
            else
                n = project.SyncBatchSize;

            for (int j = 0; j < n; j++)
            {
                double scopeValue = 0;
                if (project.AxisKind == AxisKind.Option0)
                {
                    // Evenly spaced steps including both ends: RateLower 20, RateUpper 80 and n 4
                    // give 20, 40, 60, 80. With n equal to 1 only the lower bound is used, which
                    // avoids dividing by zero.
                    if (n > 1)
                        scopeValue = project.RateLower + j * (project.RateUpper - project.RateLower) / (double)(n - 1);
                    else
                        scopeValue = project.RateLower;
                }
                else if (project.AxisKind == AxisKind.Option1)
                {
                    // Same spacing for stress: SyncThresholdX 0, Stress 100 and n 3 give 0, 50,
                    // 100.
                    if (n > 1)
                        scopeValue = project.SyncThresholdX + j * (project.Stress - project.SyncThresholdX) / (double)(n - 1);
                    else
                        scopeValue = project.SyncThresholdX;
                }

                // Only the temperature sweep writes the step value into the Threshold of every
                // component record; the stress sweep leaves them untouched.
                if (project.AxisKind == AxisKind.Option0)
                {
                    // set environment temperature:
                    for (int k = 0; k < project.ComponentRecords.Count; k++)
                        project.ComponentRecords[k].Threshold = scopeValue;
                }

                // Every prediction block receives the current step value; the system recalculation
                // comes after this block loop, so all blocks hold the same step value when it
                // runs.
                for (int i = 0; i < project.PdBlockCount(); i++)
                {
                    // Enter Section
                    RbdBlock element = project.GetPdBlock(i);

                    // Calc
                    if (project.AxisKind == AxisKind.Option0)
                    {
                        CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_5, scopeValue);

                        if (element.Kind == CodeRegistry.ComponentKind.const_29)
                            CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_49, scopeValue);	// Temperature Highly Accelerated Testing

                        CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_537, scopeValue);	// Temperature Non Operating


                        // Further temperature parameters depend on the catalog of the block's
                        // component kind, read from Components[Kind].MinIndex; Nswc blocks
                        // additionally get const_256.
                        if (CodeRegistry.Components[(int)element.Kind].MinIndex == (int)CodeRegistry.CatalogKind.Nswc)
                            CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_256, scopeValue);

                        if (CodeRegistry.Components[(int)element.Kind].MinIndex == (int)CodeRegistry.CatalogKind.Plus217)
                        {
                            // For Plus217 the start temperature moves to the step value and the
                            // operate temperature moves by the same amount, keeping their gap:
                            // start 25, operate 40 and step 60 give start 60, operate 75. Both
                            // entries are read before the write; if either is not selected only
                            // the start changes.
                            RankedEntry param3 = CodeRegistry.GetParameter(element, CodeRegistry.ParameterId.const_721);	// Temperature start 
                            RankedEntry param4 = CodeRegistry.GetParameter(element, CodeRegistry.ParameterId.const_720);	// Temperature operate				
                            CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_721, scopeValue);			// Temperature start
                            if (param3.IsSelected && param4.IsSelected)
                            {
                                double _value = scopeValue + param4.Score - param3.Score;
                                CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_720, _value);
                            }
                        }

                        if (CodeRegistry.Components[(int)element.Kind].MinIndex == (int)CodeRegistry.CatalogKind.Rdf2000)
                        {
                            // Rdf2000 holds five phase slots; slot p uses ids const_386+p,
                            // const_391+p and const_513+p, so each of those id ranges must stay
                            // contiguous for five values.
                            for (int p = 0; p < 5; p++)
                            {
                                RankedEntry param3 = CodeRegistry.GetParameter(element, (CodeRegistry.ParameterId)((int)CodeRegistry.ParameterId.const_386 + p));	// Time start 
                                RankedEntry param4 = CodeRegistry.GetParameter(element, (CodeRegistry.ParameterId)((int)CodeRegistry.ParameterId.const_391 + p));	// Time end 
                                RankedEntry param5 = CodeRegistry.GetParameter(element, (CodeRegistry.ParameterId)((int)CodeRegistry.ParameterId.const_513 + p));	// Temperature phase 

                                // A slot moves only if its phase temperature is selected. Start
                                // becomes the step value, and end and phase temperature keep their
                                // offsets from the old start: start 10, end 30, phase 50 with step
                                // 0 give 0, 20, 40. param3 was read before any write, so both
                                // offsets use the old start.
                                if (param5.IsSelected)
                                {
                                    CodeRegistry.SetParameter(element, (CodeRegistry.ParameterId)((int)CodeRegistry.ParameterId.const_386 + p), scopeValue);      // Time start
                                    double val = scopeValue + param4.Score - param3.Score;
                                    CodeRegistry.SetParameter(element, (CodeRegistry.ParameterId)((int)CodeRegistry.ParameterId.const_391 + p), val);             // Time end 
                                    val = scopeValue + param5.Score - param3.Score;
                                    CodeRegistry.SetParameter(element, (CodeRegistry.ParameterId)((int)CodeRegistry.ParameterId.const_513 + p), val);             // Temp phase
                                }
                            }
                        }
                    }
                    else
                    {
                        // The stress sweep sets const_365 to const_392 and writes the step as a
                        // fraction, so step 50 becomes 0.5 for the electrical, thermal and
                        // mechanical stress alike.
                        CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_365, (int)CodeRegistry.DurationKind.const_392);		// temperature
                        CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_6, 0.01 * scopeValue);	// Stress electrical
                        CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_7, 0.01 * scopeValue);   // Stress thermal
                        CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_8, 0.01 * scopeValue); // Stress mechanical

                        // In the stress sweep, CalculateBlock runs on each block after its three
                        // stress values are written.
                        CodeRegistry.CalculateBlock(element);
                    }
                }

                // Recalc complete system
                CodeRegistry.CalculatePredictionsUnphased(-1);

                // Get QA values or SYS
                double mainValue = GetBlockValue(selected);

                // Fill
                mainValues.Add(mainValue);
                // Each step adds one entry to each list; the value comes from GetBlockValue after
                // the unphased recalculation, taken from the selected block or from the system
                // totals.
                scopedValues.Add(scopeValue);
                // Popup text is the unit-free measure title, "=" and the value formatted with the
                // user's settings.
                popups.Add(GetMeasureTitle(project.ChoiceSet195, false) + "=" + ValueConverter.FormatNumberWithSettings(mainValue, true));
            }

            // Finished
            builder.Restore();
            // After the sweep the builder is restored and CalculatePredictions runs once more over
            // the whole project.
            CodeRegistry.CalculatePredictions();
        }
        else if ((project.ChoiceSet194 == ChoiceSet194.Option1) && (project.ChoiceSet197 == ChoiceSet197.Option0))
        {
            // One point per id returned by GetEnabledColumnIds; each id also indexes
            // CodeRegistry.Codes for the label. An empty list gives only a message and no points.
            allEnvironments = GetEnabledColumnIds();
            if (allEnvironments.Count == 0)
            {
                ShowMessage = true;
                StatusMessage = Translator.Translate("No environments selected");
            }
            else
            {
                // The builder is created before any block parameter is overwritten, and Restore is
                // called after the environment loop.
                ChartBuilder builder = new ChartBuilder();
                for (int j = 0; j < allEnvironments.Count; j++)
                {
                    for (int i = 0; i < project.PdBlockCount(); i++)
                    {
                        // Enter Section
                        RbdBlock element = project.GetPdBlock(i);

                        // maintenance environment rate
                        CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_11, allEnvironments[j]);
                        // Both maintenance environment parameters get the same environment id. The
                        // temperature environment parameter depends on the catalog kind: Gjb299B
                        // blocks take the converted value from ToGjb299BEnvironment.
                        CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_45, allEnvironments[j]);
                        if (CodeRegistry.Components[(int)element.Kind].MinIndex == (int)CodeRegistry.CatalogKind.Gjb299B)
                            CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_556, (int)CodeRegistry.ToGjb299BEnvironment((CodeRegistry.DurationKind)allEnvironments[j]));
                        else
                            CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_763, allEnvironments[j]);
                    }

                    // Recalc complete system
                    CodeRegistry.CalculatePredictionsUnphased(-1);

                    // Get QA values or SYS
                    double mainValue = GetBlockValue(selected);

                    // Fill
                    LabelPair environmentLabel = CodeRegistry.Codes[allEnvironments[j]];
                    // The axis label is the environment's Title; the popup prefixes its
                    // Description to the measure and value.
                    mainValues.Add(mainValue);
                    xlabels.Add(environmentLabel.Title);
                    popups.Add(environmentLabel.Description + " " + GetMeasureTitle(project.ChoiceSet195, false) + "=" + ValueConverter.FormatNumberWithSettings(mainValue, true));
                }
                // Finished
                builder.Restore();
                // Same finish as the sweep: restore, then a full recalculation.
                CodeRegistry.CalculatePredictions();
            }
        }
        else if ((project.ChoiceSet194 == ChoiceSet194.Option1) && (project.ChoiceSet197 == ChoiceSet197.Option1))
        {
            // Phase mode uses ten fixed slots; a slot counts when ReportColumnVisible[i] is false,
            // and ReportColumnWidths[i] is its duration. durationTotal sums those durations and
            // weights the mission value below; a zero total only shows a message.
            double durationTotal = 0;
            for (int i = 0; i < 10; i++)
            {
                if (project.ReportColumnVisible[i] == false)
                    durationTotal += project.ReportColumnWidths[i];
            }
            if (durationTotal == 0)
            {
                ShowMessage = true;
                StatusMessage = Translator.Translate("No phases found with a non-zero duration");

            }
            else
            {
                ChartBuilder builder = new ChartBuilder();
                // The catalog that decides the label text is the project's RegistryCatalogKind, or
                // the catalog of the selected block's component kind when a block is selected.
                CodeRegistry.CatalogKind expression_high_type = project.RegistryCatalogKind;
                if (selected != null)
                {
                    ScenarioData info = CodeRegistry.Components[(int)selected.Kind];
                    expression_high_type = (CodeRegistry.CatalogKind)info.MinIndex;
                }
                double result = 0;
                for (int i = 0; i < 10; i++)
                {
                    // A slot gives a point only with a positive duration; a zero duration adds
                    // nothing to the total and nothing to the chart.
                    if ((project.ReportColumnWidths[i] > 0) && (project.ReportColumnVisible[i] == false))
                    {
                        for (int p = 0; p < project.PdBlockCount(); p++)
                        {
                            // Enter Section
                            RbdBlock element = project.GetPdBlock(p);

                            // maintenance environment rate
                            CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_11, (int)project.DurationKinds[i]);
                            // Each phase slot supplies its own environments from DurationKinds,
                            // DurationKinds2 and DurationKinds3, whereas the environment mode
                            // writes one id to both maintenance parameters.
                            CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_45, (int)project.DurationKinds2[i]);
                            // temperature environment
                            if (CodeRegistry.Components[(int)element.Kind].MinIndex == (int)CodeRegistry.CatalogKind.Gjb299B)
                                CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_556, (int)CodeRegistry.ToGjb299BEnvironment(project.DurationKinds3[i]));
                            else
                                CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_763, (int)project.DurationKinds3[i]);
                            // The slot's ReportRowHeights value goes to all temperature parameters
                            // at once, whatever the catalog, unlike the catalog-dependent writes
                            // of the temperature sweep.
                            CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_5, project.ReportRowHeights[i]);	// internal temperature
                            CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_256, project.ReportRowHeights[i]);	// ambient temperature
                            if (element.Kind == CodeRegistry.ComponentKind.const_29)
                                CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_49, project.ReportRowHeights[i]);	// Temperature Highly Accelerated Testing
                            CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_537, project.ReportRowHeights[i]);		// Temperature Non Operating
                            CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_720, project.ReportRowHeights[i]);		// Temperature operation
                            // The phase kind goes to const_364; for any phase other than
                            // const_758, const_363 is also set to 0.
                            CodeRegistry.SetIntegerValue(element, CodeRegistry.ParameterId.const_364, (int)project.DurationKinds4[i]); // phase
                            if (project.DurationKinds4[i] != CodeRegistry.DurationKind.const_758)					// phase operating
                                CodeRegistry.SetParameter(element, CodeRegistry.ParameterId.const_363, 0);
                        }
                        // Update phase
                        project.DurationKind = project.DurationKinds4[i];
                        // Project-level phase state follows the slot as well: DurationKind takes
                        // the slot's phase and, for phases other than const_758, ReportZoom is
                        // zeroed before the recalculation.
                        if (project.DurationKinds4[i] != CodeRegistry.DurationKind.const_758)
                            project.ReportZoom = 0;

                        // Recalc complete system
                        CodeRegistry.CalculatePredictionsUnphased(-1);

                        // Get QA values or SYS
                        double mainValue = GetBlockValue(selected);

                        // Fill
                        mainValues.Add(mainValue);
                        // Label: an environment title chosen by catalog (Telcordia from
                        // DurationKinds, Mil217 from DurationKinds2, the Gjb299 kinds from
                        // DurationKinds3, no title otherwise), then the slot temperature, then "*"
                        // for phases other than const_758. With no title, temperature 40 and a
                        // non-operating phase the label reads as 40 followed by "*".
                        string txt = "";
                        if (expression_high_type == CodeRegistry.CatalogKind.Telcordia)
                            txt = CodeRegistry.Codes[(int)project.DurationKinds[i]].Title;
                        else if (expression_high_type == CodeRegistry.CatalogKind.Mil217)
                            txt = CodeRegistry.Codes[(int)project.DurationKinds2[i]].Title;
                        else if ((expression_high_type == CodeRegistry.CatalogKind.Gjb299B) || (expression_high_type == CodeRegistry.CatalogKind.Gjb299C) || (expression_high_type == CodeRegistry.CatalogKind.Gjb299D))
                            txt = CodeRegistry.Codes[(int)project.DurationKinds3[i]].Title;

                        if (txt.Length > 0)
                            txt += " ";
                        txt += ValueConverter.FormatNumber(project.ReportRowHeights[i]);
                        if (project.DurationKinds4[i] != CodeRegistry.DurationKind.const_758)
                            txt += "*";
                        xlabels.Add(txt);
                        // For MTTF (Option1) the mission sum adds each duration share divided by
                        // the MTTF, skipping phases with zero MTTF; other measures add the value
                        // times the duration share. Durations 1 and 3 (total 4) with MTTF 100 and
                        // 200 give 1/400 + 3/800 = 0.00625; rates 2 and 4 give (2·1 + 4·3)/4 =
                        // 3.5.
                        popups.Add(GetMeasureTitle(project.ChoiceSet195, false) + "=" + ValueConverter.FormatNumberWithSettings(mainValue, true));

                        // 1/MTTF
                        if ((project.ChoiceSet195 == ChoiceSet195.Option1) && (mainValue != 0))
                            result += project.ReportColumnWidths[i] / (mainValue * durationTotal);
                        else if (project.ChoiceSet195 != ChoiceSet195.Option1)
                            result += mainValue * project.ReportColumnWidths[i] / durationTotal;
                    }
                }
                // Inverting the MTTF sum gives the mission MTTF, 1/0.00625 = 160 in the example; a
                // zero sum stays zero instead of being divided.
                if ((project.ChoiceSet195 == ChoiceSet195.Option1) && (result != 0))
                    result = 1 / result;
                // The mission point is appended after all phase points, labelled with the
                // translated "Mission".
                mainValues.Add(result);
                xlabels.Add(Translator.Translate("Mission"));
                popups.Add(GetMeasureTitle(project.ChoiceSet195, false) + "=" + ValueConverter.FormatNumberWithSettings(result, true));

                // Finished
                CodeRegistry.CalculatePredictions();
                // In this mode the full recalculation runs before the restore.
                builder.Restore();
            }
        }
        else if (project.ChoiceSet194 == ChoiceSet194.Option2)
        {
            // The first pass counts blocks whose SourceIndex equals SyncChunkSize so the Sorter is
            // sized exactly; the second pass fills it using ctr as slot index, so both passes must
            // use the same test.
            int matching_blocks = 0;
            for (int p = 0; p < project.PdBlockCount(); p++)
            {
                RbdBlock element = project.GetPdBlock(p);
                if (element.SourceIndex == project.SyncChunkSize)
                    matching_blocks++;
            }

            Sorter sorter = new Sorter( Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.DESCENDING, matching_blocks);

            int ctr = 0;
            for (int p = 0; p < project.PdBlockCount(); p++)
            {
                RbdBlock element = project.GetPdBlock(p);
                if (element.SourceIndex == project.SyncChunkSize)
                {
                    double val = GetBlockValue(element);
                    // The tag keeps block index p, used after sorting to find the block again for
                    // its name.
                    ObjectSlot _obj = new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, project, p, -1, -1);
                    sorter.SetValue(ctr++, _obj, val);
                }
            }
            // Values are sorted descending only when SyncIncremental is set; otherwise block order
            // is kept.
            if (project.SyncIncremental)
                sorter.SortValues();
            // Shown entries are capped at SyncQueueLimit: twelve matches with a limit of 5 show
            // the first five in sorted order.
            if (ctr > project.SyncQueueLimit)
                ctr = project.SyncQueueLimit;
            for (int i = 0; i < ctr; i++)
            {
                double val = sorter.GetDouble(i);
                ObjectSlot _obj = sorter.GetTag(i);
                RbdBlock element = project.GetPdBlock(_obj.Index);
                mainValues.Add(val);
                xlabels.Add(element.Name);
                popups.Add(GetMeasureTitle(project.ChoiceSet195, false) + "=" + ValueConverter.FormatNumberWithSettings(val, true));
            }
        }

        for (int i = 0; i < mainValues.Count; i++)
        {
            Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
            PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(point);
            if (scopedValues.Count > i)
                point.X = scopedValues[i];
            point.Y = mainValues[i];
            if (xlabels.Count > i)
                point.XLabel = xlabels[i];
            if (popups.Count > i)
                point.ValuePopupLabel = popups[i];
        }

        PlotGraph.LoadLocations();
        IsGraphLoaded = true;
    }

    /// <summary>
    /// Draws the derating curve picked by SyncPriorityLevel. Missing definitions or a missing
    /// choice raise a status message, but plotting continues with a blank StressItem, so the title
    /// stays at the translated "Derating Curve".
    /// </summary>
    public static void PlotDerating()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        StressItem derating = null;
        if (project.PdDeratingCount() == 0)
        {
            ShowMessage = true;
            StatusMessage = Translator.Translate("No derating definitions defined");
        }
        else if (project.SyncPriorityLevel == -1)
        {
            ShowMessage = true;
            StatusMessage = Translator.Translate("Derating definition not specified");
        }
        // With no chosen index a blank StressItem stands in, so the reads of its fields below have
        // an object to use.
        if (project.SyncPriorityLevel != -1)
            derating = project.GetPdDerating(project.SyncPriorityLevel);
        else
            derating = new StressItem("");

        // calc
        PlotKind graphType = PlotKind.Option0;
        string axisXlabe = Translator.Translate("Temperature");
        string axisYlabel = StressItem.GetStressTypeLabel(derating.Stress);
        string topTitle = Translator.Translate("Derating Curve");
        // A custom title is used only when Name is non-empty; a non-empty Designation then
        // replaces Name. Name "R1" with an empty Designation gives "R1 derating curve".
        if (derating.Name.Length > 0)
        {
            topTitle = derating.Name;
            if (derating.Designation.Length > 0)
                topTitle = derating.Designation;
            topTitle += " " + Translator.Translate("derating curve");
        }

        axisXlabe = GetAxisKindTitle(project.AxisKind);
        // The grid flag for this chart is SyncSecure, separate from the prediction modes' grid
        // flags.
        bool isYaxisWithGrid = project.SyncSecure;

        // Setup specifics
        InitialiseGraph(graphType, false, false, false, false);
        PlotGraph.Design.Legend.Visible = false;
        PlotGraph.Design.XaxisBottom.Title.Text = axisXlabe;
        PlotGraph.Design.YaxisLeft.Title.Text = axisYlabel;
        if (isYaxisWithGrid == true)
        {
            PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
            PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
        }
        PlotGraph.Design.TitleTop.Text = topTitle;
        // The X range is fixed to MinCost and MaxCost; the first curve point also starts at
        // MinCost.
        PlotGraph.Design.XaxisBottom.Minimum = project.MinCost;
        PlotGraph.Design.XaxisBottom.Maximum = project.MaxCost;
        PlotGraph.Design.XaxisBottom.AutoScale = false;
        PlotGraph.Design.YaxisLeft.AutoScale = true;

        if (StartupSettings.Settings.screenPlotPopUpText)
            PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;

        // Setup line
        PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
        Calbezo.Reporting.Graphs.Data.Line line = new Calbezo.Reporting.Graphs.Data.Line();
        if ((graphType == PlotKind.Availability) || (graphType == PlotKind.Reliability))
        {
            line.Appearance.LineStyle.Smooth = Calbezo.Reporting.Graphs.DrawLine.SmoothType.Horizontal;
        }
        PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);

        System.Drawing.Color c = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(c);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(c);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(c);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.Type = Calbezo.Reporting.Graphs.Data.Symbol.SymbolType.LargeSquareFilled;
        PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Width = 3;

        // The curve has three points, flat at Factor up to ThresholdPercent and then dropping to 0
        // there, or with ParentIndex set four points that slope to Offset at MaxPercent before
        // dropping. Factor 1, ThresholdPercent 70, MaxPercent 125, Offset 0.5 give (MinCost,1),
        // (70,1), (125,0.5), (125,0).
        int numberOfPoints = 3;
        if (derating.ParentIndex != -1)
            numberOfPoints = 4;

        // Fill
        for (int i = 0; i < numberOfPoints; i++)
        {
            // Point 0 keeps these defaults, since none of the branches below matches i equal to 0.
            double x = project.MinCost;
            double y = derating.Factor;
            if (i == 1)
            {
                x = derating.ThresholdPercent;
                y = derating.Factor;
            }
            else if ((i == 2) && numberOfPoints == 3)
            {
                x = derating.ThresholdPercent;
                y = 0;
            }
            else if ((i == 2) && numberOfPoints == 4)
            {
                x = derating.MaxPercent;
                y = derating.Offset;
            }
            else if (i == 3)
            {
                x = derating.MaxPercent;
                y = 0;
            }

            Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
            PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(point);
            point.X = x;
            point.Y = y;
            // The popup always calls X Temperature and Y Stress, whatever the AxisKind title on
            // the axis says.
            point.ValuePopupLabel = Translator.Translate("Temperature") + "=" +
                                    ValueConverter.FormatNumber(x) + " " + Translator.Translate("Stress") + "=" + ValueConverter.FormatNumber(y);
        }

        // Second graph: part data
        if (project.ReportLandscape && project.SyncVerbose)
        {
            // The second group is drawn only when ReportLandscape and SyncVerbose are both set; it
            // shows unconnected symbols, copying group 0's symbol style, one for each block that
            // uses this derating.
            DataGroup derating_points = new DataGroup();
            derating_points.Style.Type = Calbezo.Reporting.Graphs.Style.GraphType.XValuesYValuesNoConnectingLine;
            derating_points.Style.Symbol = PlotGraph.Design.DataGroups[0].Style.Symbol;
            derating_points.Data.Type = Calbezo.Reporting.Graphs.Data.DataValues.XValueType.NUMBERS;
            derating_points.Data.UseSampleLines = false;
            derating_points.ValuePopup.Visible = true;
            derating_points.ValuePopup.Autosize = true;
            derating_points.ValuePopup.UseCustomLabel = true;
            PlotGraph.Design.DataGroups.Add(derating_points);

            // Setup line
            Calbezo.Reporting.Graphs.Data.Line line2 = new Calbezo.Reporting.Graphs.Data.Line();
            // The new group is index 1 because group 0 already exists; adding another group
            // earlier would shift this index.
            PlotGraph.Design.DataGroups[1].Data.Lines.Add(line2);

            System.Drawing.Color c2 = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[1]);
            PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(c2);
            PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.LineStyle.Color.FromColor(c2);
            PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(c2);
            PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
            PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Symbol.Type = Calbezo.Reporting.Graphs.Data.Symbol.SymbolType.LargeSquareFilled;

            // Fill
            for (int i = 0; i < project.PdBlockCount(); i++)
            {
                RbdBlock element = project.GetPdBlock(i);
                // A block's derating list may contain -1 entries, which are skipped, so with
                // SyncPriorityLevel at -1 no block matches.
                List<int> table = CodeRegistry.GetBlockDeratings(element);
                for (int j = 0; j < table.Count; j++)
                {
                    if ((table[j] != -1) && (table[j] == project.SyncPriorityLevel))
                    {
                        // derating is reassigned to the matched definition; only those with
                        // ParentIndex set give a point, because ParentIndex is the parameter id
                        // read for X.
                        derating = project.GetPdDerating(table[j]);
                        if (derating.ParentIndex != -1)
                        {
                            double y = 0;
                            // Y is Gain for Power, Loss for Voltage and Margin for Current; any
                            // other stress type plots at 0.
                            if (derating.Stress == StressItem.StressType.Power)
                                y = element.Gain;
                            else if (derating.Stress == StressItem.StressType.Voltage)
                                y = element.Loss;
                            else if (derating.Stress == StressItem.StressType.Current)
                                y = element.Margin;
                            RankedEntry param2 = CodeRegistry.GetParameter(element, (CodeRegistry.ParameterId)derating.ParentIndex);
                            // The block is plotted only if that parameter is selected; its Score
                            // becomes X.
                            if (param2.IsSelected)
                            {
                                double x = param2.Score;
                                Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
                                PlotGraph.Design.DataGroups[1].Data.Lines[0].Add(point);
                                point.X = x;
                                point.Y = y;
                                point.ValuePopupLabel = element.Name + " " + Translator.Translate("Temperature") + "=" +
                                                        ValueConverter.FormatNumber(x) + " " + Translator.Translate("Stress") + "=" + ValueConverter.FormatNumber(y);
                            }
                        }
                    }
                }
            }
        }

        PlotGraph.LoadLocations();
        IsGraphLoaded = true;
    }


    /// <summary>
    /// Returns the current measure for a block, or for the system when element is null. The system
    /// uses Frequency, ReportLineHeight, ReportPageWidth, or a fixed 100 for Option3; a block uses
    /// Minimum, Offset, Maximum or Weight. A measure matching none of the four options gives 0.
    /// </summary>
    public static double GetBlockValue(RbdBlock element)
    {
        double ret = 0;
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (element == null)
        {
            if (project.ChoiceSet195 == ChoiceSet195.Option0)
                ret = project.Frequency;
            if (project.ChoiceSet195 == ChoiceSet195.Option1)
                ret = project.ReportLineHeight;
            if (project.ChoiceSet195 == ChoiceSet195.Option2)
                ret = project.ReportPageWidth;
            if (project.ChoiceSet195 == ChoiceSet195.Option3)
                ret = 100;
        }
        else
        {
            if (project.ChoiceSet195 == ChoiceSet195.Option0)
                ret = element.Minimum;
            if (project.ChoiceSet195 == ChoiceSet195.Option1)
                ret = element.Offset;
            if (project.ChoiceSet195 == ChoiceSet195.Option2)
                ret = element.Maximum;
            if (project.ChoiceSet195 == ChoiceSet195.Option3)
                ret = element.Weight;
        }

        return ret;
    }
}
