/*
 * Builds the charts shown in a plot picture box from the current project: each Refresh method
 * reads the project's selected plot type, calls one builder and then invalidates the picture box
 * so it repaints. Each builder shown calls InitialiseGraph, styles the axes, title and legend of
 * the shared static PlotGraph, replaces the lines of its data groups with points read from the
 * project, and ends with LoadLocations and IsGraphLoaded = true. Empty data is reported through
 * ShowMessage and StatusMessage while drawing still completes with empty lines. The Get...Count
 * and Get...Name pairs give the member count of each choice enum and a translated caption per
 * member.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calbezo.Reporting;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.Style;
using ReliabilityWorkbench;

internal partial class ChartPlotter
{
	/// <summary>
	/// Control that displays the chart; the Refresh methods invalidate it after rebuilding so it
	/// repaints.
	/// </summary>
	private static PictureBox plotPictureBox;

	/// <summary>
	/// Raised together with StatusMessage when a builder finds nothing to plot or an invalid plot
	/// type; the methods here only ever set it to true.
	/// </summary>
	public static bool ShowMessage;

	public static string StatusMessage;

	public static bool GraphLoaded;

	private static string[] PlotLabels;

	public static int ActivePlotIndex;

	public static int ItemCount;

	public static int PlotExtentX;

	public static int PlotExtentY;

	public static bool IsZoomed;

	private static HScrollBar HorizontalScrollBar;

	private static VScrollBar VerticalScrollBar;

	/// <summary>
	/// Single graph shared by every builder; each draw reinitialises and refills it, so only the
	/// most recently drawn plot exists at a time.
	/// </summary>
	public static Graph PlotGraph;

	/// <summary>
	/// Set to true at the end of each successful builder, after LoadLocations has run.
	/// </summary>
	public static bool IsGraphLoaded;

	private static System.Drawing.Printing.PrintDocument PrintDocument;

	private static Calbezo.Reporting.Drawing.Font[] legendFonts;

	private static bool IsLayoutDirty;

	private static float PlotScale;

	/// <summary>
	/// Picks the builder from the project's ChoiceSet182 setting; a value matching neither option
	/// draws nothing new but the picture box is still invalidated.
	/// </summary>
	public static void RefreshImportancePlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (project.ChoiceSet182 == ChartPlotter.ChoiceSet182.Option0)
		{
			ChartPlotter.DrawCriticalityMatrix();
		}
		else if (project.ChoiceSet182 == ChartPlotter.ChoiceSet182.Option1)
		{
			ChartPlotter.DrawContributionPlot();
		}
		ChartPlotter.plotPictureBox.Invalidate();
	}

	/// <summary>
	/// Counts the members declared in ChoiceSet182, so adding a member there changes this count
	/// without touching the name lookup below.
	/// </summary>
	public static int GetImportancePlotTypeCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ChoiceSet182)).Length;
	}

	/// <summary>
	/// Any member other than the two handled here gets an empty caption.
	/// </summary>
	public static string GetImportancePlotTypeName(ChartPlotter.ChoiceSet182 plotType)
	{
		if (plotType == ChartPlotter.ChoiceSet182.Option0)
		{
			return Translator.Translate("Criticality matrix");
		}
		if (plotType == ChartPlotter.ChoiceSet182.Option1)
		{
			return Translator.Translate("Contribution");
		}
		return "";
	}

	public static int GetRiskMeasureTypeCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ChoiceSet183)).Length;
	}

	public static string GetRiskMeasureName(ChartPlotter.ChoiceSet183 measure)
	{
		if (measure == ChartPlotter.ChoiceSet183.Option0)
		{
			return Translator.Translate("Risk");
		}
		return "";
	}

	/// <summary>
	/// Same caption as GetRiskMeasureName; DrawContributionPlot uses this one for the Y axis title
	/// and inside each point's popup text.
	/// </summary>
	public static string GetRiskLabel(ChartPlotter.ChoiceSet183 measure)
	{
		if (measure == ChartPlotter.ChoiceSet183.Option0)
		{
			return Translator.Translate("Risk");
		}
		return "";
	}

	/// <summary>
	/// Draws classifications as histogram bars in sorted order, with failure values scattered over
	/// the classification they belong to and a circle line repeating each classification's score.
	/// Group 0 comes from InitialiseGraph; group 1 is added here on the top X axis, which is given
	/// the same 0..sheetCount range so both groups line up column by column.
	/// </summary>
	public static void DrawCriticalityMatrix()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option6, false, false, false, false);
		((TextFrameless)((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Classification");
		((TextFrameless)((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Title).Text = Translator.Translate("Probability");
		// Major grid lines on both axes are switched on only when this project flag is set.
		if (project.SyncHasConflicts)
		{
			((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).MajorGrid.GridOn = true;
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).MajorGrid.GridOn = true;
		}
		((TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = ChartPlotter.GetImportancePlotTypeName(ChartPlotter.ChoiceSet182.Option0);
		((Location)ChartPlotter.PlotGraph.Design.Legend).Visible = false;
		// Second data group for the failure points; it must exist before the line loop below
		// indexes DataGroups[1].
		DataGroup dataGroup = new DataGroup();
		dataGroup.Style.Type = GraphType.Scatter;
		// This symbol is copied from group 0, so the group is added only after InitialiseGraph has
		// created group 0.
		dataGroup.Style.Symbol = ChartPlotter.PlotGraph.Design.DataGroups[0].Style.Symbol;
		dataGroup.Data.Type = DataValues.XValueType.Other;
		dataGroup.Data.UseSampleLines = false;
		((Location)dataGroup.ValuePopup).Visible = true;
		// Attached to the top X axis, whose range is set below to match the bottom axis exactly.
		dataGroup.XAxisAttachment = DataGroup.XAxisAttachmentType.Top;
		dataGroup.ValuePopup.Autosize = true;
		dataGroup.ValuePopup.UseCustomLabel = true;
		ChartPlotter.PlotGraph.Design.DataGroups.Add(dataGroup);
		((Location)ChartPlotter.PlotGraph.Design.XaxisTop).Visible = true;
		((Location)ChartPlotter.PlotGraph.Design.XaxisTop).Size = new SizeF(0f, 0f);
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).MajorTick.Length = 0.1f;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).MediumTick.NumberOfDivs = 2;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).MinorTick.NumberOfDivs = 5;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).Label.Format.Type = Calbezo.Reporting.Format.FormatType.NumberAuto;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).Label.Format.CustomFormat = "G5";
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).MajorGrid.DashStyle = DashStyle.Solid;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).MinorGrid.DashStyle = DashStyle.Solid;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).MediumGrid.DashStyle = DashStyle.Solid;
		// Number of classifications; it sets the X range, the sorter size and every
		// per-classification loop.
		int sheetCount = project.SsaClassificationCount();
		((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).AutoScale = false;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Minimum = 0.0;
		// With no classifications the maximum falls back to 1.0 so the axis range is not 0..0.
		if (sheetCount > 0)
		{
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Maximum = (double)sheetCount;
		}
		else
		{
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Maximum = 1.0;
		}
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).AutoScale = false;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).Minimum = 0.0;
		// Kept identical to the bottom axis range, otherwise the top-attached failure points would
		// drift from their bars.
		if (sheetCount > 0)
		{
			((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).Maximum = (double)sheetCount;
		}
		else
		{
			((Axis)ChartPlotter.PlotGraph.Design.XaxisTop).Maximum = 1.0;
		}
		((Location)ChartPlotter.PlotGraph.Design.XaxisTop).Visibility = Location.VisibilityOptions.Always;
		((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Type = Axis.AxisType.Normal;
		((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			((Location)ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup).Visible = true;
		}
		// Bars run from lowest to highest score unless SyncReviewed reverses the order.
		Sorter.SortMethod sortMethod = Sorter.SortMethod.ASCENDING;
		if (project.SyncReviewed)
		{
			sortMethod = Sorter.SortMethod.DESCENDING;
		}
		// Sorter sized to exactly sheetCount slots; slot i is filled with classification i and its
		// score, and after SortValues GetTag(position) returns the classification shown at that
		// position.
		Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, sortMethod, sheetCount);
		if (project.SyncNeedsReview)
		{
			((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Type = Axis.AxisType.Logrithmic;
		}
		for (int i = 0; i < sheetCount; i++)
		{
			CacheEntry sheet = project.GetSsaClassification(i);
			sorter.SetValue(i, new ObjectSlot(FaultTreeModel.ObjectType.SSACLASSIFICATION, project, i, -1, -1), sheet.Score);
		}
		sorter.SortValues();
		// The message is set but drawing continues, leaving both groups with empty lines.
		if (sheetCount == 0)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No classifications defined in the project");
		}
		// Covers group 0 from InitialiseGraph and group 1 added above; each group's lines are
		// cleared and replaced by one fresh line.
		int groupCount = 2;
		for (int j = 0; j < groupCount; j++)
		{
			((CollectionBase)ChartPlotter.PlotGraph.Design.DataGroups[j].Data.Lines).Clear();
			Line line = new Line();
			ChartPlotter.PlotGraph.Design.DataGroups[j].Data.Lines.Add(line);
		}
		// Colours are taken in turn from the configured plot palette and wrap back to 0; with
		// three colours the indices run 0, 1, 2, 0.
		int colorIndex = 0;
		for (int k = 0; k < groupCount; k++)
		{
			Color plotColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colorIndex]);
			ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0].Appearance.LineStyle.Color.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			// Group 0 draws histogram bars, group 1 draws squares.
			if (k == 0)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0].Appearance.Symbol.Type = Symbol.SymbolType.Histogram;
			}
			else
			{
				ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0].Appearance.Symbol.Type = Symbol.SymbolType.Square;
			}
			colorIndex++;
			if (colorIndex >= StartupSettings.Settings.colorPlotsPlotCount)
			{
				colorIndex = 0;
			}
			// Bars for group 0, in sorted order.
			if (k == 0)
			{
				for (int l = 0; l < sheetCount; l++)
				{
					int sheetIndex = sorter.GetTag(l).Index;
					CacheEntry entry = project.GetSsaClassification(sheetIndex);
					Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
					((Points)ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0]).Add(point);
					// Each classification owns a unit-wide column on the 0..sheetCount axis, and
					// +0.5 centres it; with three classifications the bars sit at 0.5, 1.5 and
					// 2.5.
					point.X = (double)l + 0.5;
					point.Y = entry.Score;
					string label = entry.Notes;
					// Notes are preferred for the popup and the Name is used when Notes is empty;
					// the X label always uses the Name.
					if (label.Length == 0)
					{
						label = entry.Name;
					}
					// Popup reads as the label, a space, the translated requirement caption, "="
					// and the score formatted with the user's number settings.
					label = string.Concat(new string[]
					{
						label,
						" ",
						Translator.Translate("Probability requirement"),
						"=",
						ValueConverter.FormatNumberWithSettings(point.Y, true)
					});
					point.ValuePopupLabel = label;
					point.XLabel = entry.Name;
				}
			}
			else if (k == 1)
			{
				// Failure points for group 1: each failure is visited through the
				// DefaultRetryCount slots of its ColumnIndices.
				for (int m = 0; m < project.SsaFailureCount(); m++)
				{
					EventNode2 module = project.GetSsaFailure(m);
					for (int n = 0; n < StartupManager.DefaultRetryCount; n++)
					{
						// -1 marks an unused slot and is skipped.
						if (module.ColumnIndices[n] != -1)
						{
							IntervalItem probe = project.GetSsaEffect(module.ColumnIndices[n]);
							// Scans the sorted positions for the classification whose index equals
							// the effect's SortOrder, so the failure is drawn in that
							// classification's column. Only failures with a value above zero get a
							// point, and a failure that links to several effects can produce
							// several points.
							for (int position = 0; position < sheetCount; position++)
							{
								if (probe.SortOrder == sorter.GetTag(position).Index && module.Value > 0.0)
								{
									Calbezo.Reporting.Graphs.Data.Point point2 = new Calbezo.Reporting.Graphs.Data.Point();
									((Points)ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines[0]).Add(point2);
									point2.X = (double)position + 0.5;
									point2.Y = module.Value;
									string popupText = module.Label + " " + module.Comment;
									point2.ValuePopupLabel = popupText;
								}
							}
						}
					}
				}
			}
		}
		// Second line in group 0 repeating each classification score as circles at the same
		// centred X positions as the bars.
		Line requirementLine = new Line();
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(requirementLine);
		// colorIndex continues from the group loop, so this line takes the next palette colour
		// after the two group colours, wrapped if needed.
		Color requirementColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colorIndex]);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Fill.ForeColor.FromColor(requirementColor);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.LineStyle.Color.FromColor(requirementColor);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.BackColor.FromColor(requirementColor);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.ForeColor.FromColor(Color.Black);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.Type = Symbol.SymbolType.Circle;
		colorIndex++;
		if (colorIndex >= StartupSettings.Settings.colorPlotsPlotCount)
		{
			colorIndex = 0;
		}
		for (int index = 0; index < sheetCount; index++)
		{
			int entryIndex = sorter.GetTag(index).Index;
			CacheEntry requirement = project.GetSsaClassification(entryIndex);
			Calbezo.Reporting.Graphs.Data.Point point3 = new Calbezo.Reporting.Graphs.Data.Point();
			((Points)ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1]).Add(point3);
			point3.X = (double)index + 0.5;
			point3.Y = requirement.Score;
			string requirementText = requirement.Notes;
			if (requirementText.Length == 0)
			{
				requirementText = requirement.Name;
			}
			requirementText = string.Concat(new string[]
			{
				requirementText,
				" ",
				Translator.Translate("Probability requirement"),
				"=",
				ValueConverter.FormatNumberWithSettings(point3.Y, true)
			});
			point3.ValuePopupLabel = requirementText;
			point3.XLabel = requirement.Name;
		}
		// Runs once every group, line and point is in place, followed by the loaded flag.
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	/// <summary>
	/// Draws one bar per qualifying failure with the ratio of its value to its minimum required
	/// value, sorted largest first, with a dashed horizontal limit line marking the requirement. A
	/// two-pass count-then-fill loop sizes the sorter before values are stored.
	/// </summary>
	public static void DrawContributionPlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option2, true, false, false, false);
		// Group 0 from InitialiseGraph is switched to the flipped graph type for this plot.
		ChartPlotter.PlotGraph.Design.DataGroups[0].Style.Type = GraphType.Flipped;
		((Location)ChartPlotter.PlotGraph.Design.Legend).Visible = false;
		((TextFrameless)((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Failure");
		string riskLabel = ChartPlotter.GetRiskLabel(project.ChoiceSet183);
		((TextFrameless)((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Title).Text = riskLabel;
		if (project.SyncApproved)
		{
			((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).MajorGrid.GridOn = true;
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).MajorGrid.GridOn = true;
		}
		// SyncFailures holds the function index, with -1 meaning none; with no function the title
		// stays the translated "System".
		ModelNodeData function = null;
		if (project.SyncFailures != -1)
		{
			function = project.GetSsaFunction(project.SyncFailures);
		}
		string title = Translator.Translate("System");
		if (function != null)
		{
			title = function.ModelName;
			// A non-empty comment is appended after " - "; with a name "F1" and comment "Pump" the
			// title becomes "F1 - Pump".
			if (function.Comment.Length > 0)
			{
				title = title + " - " + function.Comment;
			}
		}
		((TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = title;
		// Horizontal dashed dark-red line marking the requirement; a ratio of 1.0 means a
		// failure's value equals its required value.
		LimitLine limitLine = new LimitLine(ChartPlotter.PlotGraph.Design, "RiskRequirement");
		((TextFrameless)limitLine).Text = Translator.Translate("Risk requirement");
		((TextFrameless)limitLine).Alignment.VerticalJustification = TextAlignment.VerticalAlignment.Middle;
		((TextFrameless)limitLine).Font.Color.FromColor(Color.DarkRed);
		limitLine.Line.Color.FromColor(Color.DarkRed);
		limitLine.TitlePosition = LimitLine.TitlePositionType.OppositeAxis;
		limitLine.Line.DashStyle = DashStyle.Dash;
		limitLine.AxisAttachment = LimitLine.AxisAttachmentType.Horizontal;
		// When the Y axis is logarithmic (the same flag sets it below) the value is stored as its
		// base-10 logarithm, Log10(1.0) = 0; otherwise as the plain ratio 1.0.
		if (project.SyncRejected)
		{
			limitLine.Value = Math.Log10(1.0);
		}
		else
		{
			limitLine.Value = 1.0;
		}
		limitLine.ScaleMode = LimitLine.ScaleModeType.Normal;
		((CollectionBase)ChartPlotter.PlotGraph.Design.LimitLines).Clear();
		ChartPlotter.PlotGraph.Design.LimitLines.Add(limitLine);
		((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Type = Axis.AxisType.Normal;
		((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			((Location)ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup).Visible = true;
		}
		// Largest contribution first; the sorter itself is created only after the first pass has
		// counted entries.
		Sorter.SortMethod sortMethod = Sorter.SortMethod.DESCENDING;
		Sorter sorter = null;
		if (project.SyncRejected)
		{
			((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Type = Axis.AxisType.Logrithmic;
		}
		if (project.SyncStalled && project.ChoiceSet183 == ChartPlotter.ChoiceSet183.Option0)
		{
			project.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, project, project.SyncFailures, -1, -1));
		}
		// Pass 0 only counts qualifying failures so the sorter can be sized; pass 1 repeats the
		// same filter and stores values. The filter in both passes must stay identical, because
		// pass 1 writes to slots 0..failureCount-1 of a sorter created with the pass 0 count.
		int failureCount = 0;
		for (int pass = 0; pass < 2; pass++)
		{
			failureCount = 0;
			for (int j = 0; j < project.SsaFailureCount(); j++)
			{
				EventNode2 failure = project.GetSsaFailure(j);
				if (failure.Index != -1)
				{
					project.GetSsaFunction(failure.Index);
				}
				// Level-0 failures are skipped only when the measure is Option0 and SyncStalled is
				// set; in every other case each failure is considered.
				if (project.ChoiceSet183 != ChartPlotter.ChoiceSet183.Option0 || !project.SyncStalled || failure.Level != 0)
				{
					double requiredValue = AnalysisHelpers.GetMinimumRequiredValue(failure, project);
					// Failures whose minimum required value is zero are left out, which also keeps
					// the division below from being by zero.
					if (requiredValue != 0.0)
					{
						if (pass == 1)
						{
							double contribution = 0.0;
							if (project.ChoiceSet183 == ChartPlotter.ChoiceSet183.Option0)
							{
								// Ratio of value to requirement; a value of 2e-5 against a
								// requirement of 1e-4 gives 0.2, below the limit line at 1.0. For
								// any other measure the stored value stays 0.0.
								contribution = failure.Value / requiredValue;
							}
							sorter.SetValue(failureCount, new ObjectSlot(FaultTreeModel.ObjectType.SSAFAILURE, project, j, -1, -1), contribution);
						}
						failureCount++;
					}
				}
			}
			if (pass == 0)
			{
				sorter = new Sorter(Sorter.SortCriteria.DOUBLE, sortMethod, failureCount);
			}
		}
		sorter.SortValues();
		// With nothing counted the sorter still exists with zero slots; the message is set and the
		// plot stays empty.
		if (failureCount == 0)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No failures to display");
		}
		// Only group 0 is used here; its lines are cleared and replaced by one line.
		int groupCount = 1;
		for (int k = 0; k < groupCount; k++)
		{
			((CollectionBase)ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines).Clear();
			Line line = new Line();
			ChartPlotter.PlotGraph.Design.DataGroups[k].Data.Lines.Add(line);
		}
		int colorIndex = 0;
		// The number of bars drawn is capped at project.SyncAttempts; since sorting is descending,
		// the largest ratios are the ones kept.
		if (failureCount > project.SyncAttempts)
		{
			failureCount = project.SyncAttempts;
		}
		for (int l = 0; l < groupCount; l++)
		{
			Color plotColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colorIndex]);
			ChartPlotter.PlotGraph.Design.DataGroups[l].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[l].Data.Lines[0].Appearance.LineStyle.Color.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[l].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[l].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			colorIndex++;
			if (colorIndex >= StartupSettings.Settings.colorPlotsPlotCount)
			{
				colorIndex = 0;
			}
			for (int m = 0; m < failureCount; m++)
			{
				int failureIndex = sorter.GetTag(m).Index;
				EventNode2 item = project.GetSsaFailure(failureIndex);
				Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
				((Points)ChartPlotter.PlotGraph.Design.DataGroups[l].Data.Lines[0]).Add(point);
				// Bars sit at whole-number X positions 0, 1, 2 in sorted order.
				point.X = (double)m;
				if (l == 0)
				{
					// Reads the stored ratio back from the sorter rather than recomputing it from
					// the failure.
					point.Y = sorter.GetDouble(m);
				}
				// Popup reads as label, optional " - " comment, then " - " risk caption "="
				// formatted value.
				string popupText = item.Label;
				if (item.Comment.Length > 0)
				{
					popupText = popupText + " - " + item.Comment;
				}
				popupText = string.Concat(new string[]
				{
					popupText,
					" - ",
					riskLabel,
					"=",
					ValueConverter.FormatNumberWithSettings(point.Y, true)
				});
				point.ValuePopupLabel = popupText;
				point.XLabel = item.Label;
			}
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	public static void ResetPlot()
	{
	}

	/// <summary>
	/// Picks the builder from ChoiceSet184; an unrecognised value only sets the status message, and
	/// the picture box is invalidated either way.
	/// </summary>
	public static void RefreshTimeProfilePlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (project.ChoiceSet184 == ChartPlotter.ChoiceSet184.Option0)
		{
			ChartPlotter.DrawTimeProfile();
		}
		else if (project.ChoiceSet184 == ChartPlotter.ChoiceSet184.Option1)
		{
			ChartPlotter.BuildImportancePlot();
		}
		else if (project.ChoiceSet184 == ChartPlotter.ChoiceSet184.Option2)
		{
			ChartPlotter.BuildPdfPlot();
		}
		else
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = "Invalid plot type";
		}
		ChartPlotter.plotPictureBox.Invalidate();
	}

	/// <summary>
	/// Same dispatch pattern for consequence plots driven by ChoiceSet185, with four builders.
	/// </summary>
	public static void RefreshConsequencePlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (project.ChoiceSet185 == ChartPlotter.ChoiceSet185.Option0)
		{
			ChartPlotter.BuildConsequenceCurvePlot();
		}
		else if (project.ChoiceSet185 == ChartPlotter.ChoiceSet185.Option1)
		{
			ChartPlotter.BuildTimeSeriesPlot();
		}
		else if (project.ChoiceSet185 == ChartPlotter.ChoiceSet185.Option2)
		{
			ChartPlotter.UpdateImportancePlot();
		}
		else if (project.ChoiceSet185 == ChartPlotter.ChoiceSet185.Option3)
		{
			ChartPlotter.UpdatePdfPlot();
		}
		else
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = "Invalid plot type";
		}
		ChartPlotter.plotPictureBox.Invalidate();
	}

	/// <summary>
	/// Same dispatch pattern for block plots driven by BlockPlotType, with two builders.
	/// </summary>
	public static void RefreshBlockPlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (project.BlockPlotType == ChartPlotter.BlockPlotType.Option0)
		{
			ChartPlotter.UpdateBlockTimePlot();
		}
		else if (project.BlockPlotType == ChartPlotter.BlockPlotType.Option1)
		{
			ChartPlotter.UpdateBlockImportancePlot();
		}
		else
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = "Invalid plot type";
		}
		ChartPlotter.plotPictureBox.Invalidate();
	}

	/// <summary>
	/// Each count below follows the declaration of its enum, and each matching name method returns
	/// an empty string for members it does not list.
	/// </summary>
	public static int GetTimePlotTypeCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ChoiceSet184)).Length;
	}

	public static string GetTimePlotTypeName(ChartPlotter.ChoiceSet184 plotType)
	{
		if (plotType == ChartPlotter.ChoiceSet184.Option0)
		{
			return Translator.Translate("Gate Time Profile");
		}
		if (plotType == ChartPlotter.ChoiceSet184.Option1)
		{
			return Translator.Translate("Importance");
		}
		if (plotType == ChartPlotter.ChoiceSet184.Option2)
		{
			return Translator.Translate("Confidence Distribution");
		}
		return "";
	}

	public static int GetConsequencePlotTypeCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ChoiceSet185)).Length;
	}

	public static string GetConsequencePlotTypeName(ChartPlotter.ChoiceSet185 plotType)
	{
		if (plotType == ChartPlotter.ChoiceSet185.Option0)
		{
			return Translator.Translate("F-N Curve");
		}
		if (plotType == ChartPlotter.ChoiceSet185.Option1)
		{
			return Translator.Translate("Consequence Time Profile");
		}
		if (plotType == ChartPlotter.ChoiceSet185.Option2)
		{
			return Translator.Translate("Importance");
		}
		if (plotType == ChartPlotter.ChoiceSet185.Option3)
		{
			return Translator.Translate("Confidence Distribution");
		}
		return "";
	}

	public static int GetBlockPlotTypeCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.BlockPlotType)).Length;
	}

	public static string GetBlockPlotTypeName(ChartPlotter.BlockPlotType plotType)
	{
		if (plotType == ChartPlotter.BlockPlotType.Option0)
		{
			return Translator.Translate("Block Time Profile");
		}
		if (plotType == ChartPlotter.BlockPlotType.Option1)
		{
			return Translator.Translate("Importance");
		}
		return "";
	}

	public static int GetMeasureTypeCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.MeasureType)).Length;
	}

	public static string GetMeasureName(ChartPlotter.MeasureType measure)
	{
		StartupManager.GetCurrentProject();
		if (measure == ChartPlotter.MeasureType.Option0)
		{
			return Translator.Translate("Unavailability");
		}
		if (measure == ChartPlotter.MeasureType.Option1)
		{
			return Translator.Translate("Frequency");
		}
		if (measure == ChartPlotter.MeasureType.Option2)
		{
			return Translator.Translate("Unreliability");
		}
		if (measure == ChartPlotter.MeasureType.Option3)
		{
			return Translator.Translate("ZENDELOR");
		}
		return "";
	}

	public static int GetImportanceMeasureCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ImportanceMeasure)).Length;
	}

	public static string GetImportanceMeasureName(ChartPlotter.ImportanceMeasure measure)
	{
		StartupManager.GetCurrentProject();
		if (measure == ChartPlotter.ImportanceMeasure.Option0)
		{
			return Translator.Translate("Fussell-Vesely");
		}
		if (measure == ChartPlotter.ImportanceMeasure.Option1)
		{
			return Translator.Translate("Birnbaum");
		}
		if (measure == ChartPlotter.ImportanceMeasure.Option2)
		{
			return Translator.Translate("Barlow-Proschan");
		}
		if (measure == ChartPlotter.ImportanceMeasure.Option3)
		{
			return Translator.Translate("Sequential");
		}
		return "";
	}

	public static int GetZendelorMeasureCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ZendelorMeasureType)).Length;
	}

	public static string GetZendelorMeasureName(ChartPlotter.ZendelorMeasureType measure)
	{
		StartupManager.GetCurrentProject();
		if (measure == ChartPlotter.ZendelorMeasureType.Option0)
		{
			return Translator.Translate("Unavailability");
		}
		if (measure == ChartPlotter.ZendelorMeasureType.Option1)
		{
			return Translator.Translate("Frequency");
		}
		if (measure == ChartPlotter.ZendelorMeasureType.Option2)
		{
			return Translator.Translate("ZENDELOR");
		}
		return "";
	}

	public static int GetFrequencyMeasureCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ChoiceSet190)).Length;
	}

	public static string GetFrequencyMeasureName(ChartPlotter.ChoiceSet190 measure)
	{
		StartupManager.GetCurrentProject();
		if (measure == ChartPlotter.ChoiceSet190.Option0)
		{
			return Translator.Translate("Cumulative frequency");
		}
		if (measure == ChartPlotter.ChoiceSet190.Option1)
		{
			return Translator.Translate("Frequency");
		}
		return "";
	}

	/// <summary>
	/// Draws one line per gate that is both repairable and locked, plotting each timing's Maximum
	/// as X against the field chosen by the project's chart measure. Out-of-date results only raise
	/// a message; the old values are still drawn.
	/// </summary>
	public static void DrawTimeProfile()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (!project.IsIndexed)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		// The project's plot kind drives InitialiseGraph, line smoothing and whether lines are
		// re-sorted at the end.
		ChartPlotter.PlotKind plotKind = project.TimePlotKind;
		ChartPlotter.InitialiseGraph(plotKind, false, false, false, false);
		((TextFrameless)((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Time");
		((TextFrameless)((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Title).Text = ChartPlotter.GetMeasureName(project.ChartMeasureType);
		if (project.OptionOne)
		{
			((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).MajorGrid.GridOn = true;
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).MajorGrid.GridOn = true;
		}
		((TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = ChartPlotter.GetTimePlotTypeName(ChartPlotter.ChoiceSet184.Option0);
		((Location)ChartPlotter.PlotGraph.Design.Legend).Visible = true;
		// Without auto time scaling the X axis is fixed to 0..project.Height.
		if (StartupSettings.Settings.screenPlotEnableAutoTimeScaling)
		{
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).AutoScale = true;
		}
		else
		{
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).AutoScale = false;
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Minimum = 0.0;
			((Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Maximum = project.Height;
		}
		((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			((Location)ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup).Visible = true;
		}
		if (project.OptionTwo)
		{
			((Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Type = Axis.AxisType.Logrithmic;
		}
		// Collects qualifying gates first so the line count and the colour loop use the same list.
		SlotList gates = new SlotList();
		for (int i = 0; i < project.GateCount(); i++)
		{
			LogicGate gate = project.GetGate(i);
			if (gate.IsRepairable && gate.IsLocked)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, project, i, -1, -1);
				gates.Add(slot);
			}
		}
		// With no qualifying gates the message is set and group 0 ends up with no lines.
		if (gates.GetCount() == 0)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No gates specified");
		}
		((CollectionBase)ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines).Clear();
		// One line per collected gate, so line k belongs to gates.GetAt(k) in the loop below.
		for (int j = 0; j < gates.GetCount(); j++)
		{
			Line line = new Line();
			// Only the Availability and Reliability plot kinds get smoothed lines.
			if (plotKind == ChartPlotter.PlotKind.Availability || plotKind == ChartPlotter.PlotKind.Reliability)
			{
				line.Appearance.LineStyle.Smooth = Calbezo.Reporting.Graphs.DrawLine.SmoothType.Normal;
			}
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		}
		int colorIndex = 0;
		// Colours cycle through the palette and wrap at colorPlotsPlotCount, as in the other
		// builders.
		for (int k = 0; k < gates.GetCount(); k++)
		{
			Color plotColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colorIndex]);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Fill.ForeColor.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.LineStyle.Color.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Symbol.BackColor.FromColor(plotColor);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			colorIndex++;
			if (colorIndex >= StartupSettings.Settings.colorPlotsPlotCount)
			{
				colorIndex = 0;
			}
			ObjectSlot gateSlot = gates.GetAt(k);
			// A gate whose index is at or beyond PseudoGateCount keeps its empty line with no
			// points, because its timings are read from the terminal that has the same index.
			if (gateSlot.Kind == FaultTreeModel.ObjectType.GATE && gateSlot.Index < project.PseudoGateCount())
			{
				string gateName = "";
				int pointCount = 0;
				LogicGate gate = project.GetGate(gateSlot.Index);
				gateName = gate.Name;
				EventTreeBranch branch = project.GetPseudoGate(gateSlot.Index);
				pointCount = branch.GetItemCount();
				// The gate name titles the line, which the legend shows.
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Title = gateName;
				for (int l = 0; l < pointCount; l++)
				{
					Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
					((Points)ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k]).Add(point);
					BranchTiming timing = null;
					timing = branch.GetItem(l);
					// X comes from the timing's Maximum field; Y is picked from Start, End,
					// Duration or Minimum by the four measure options, and stays at the point's
					// default for any other measure.
					point.X = timing.Maximum;
					if (project.ChartMeasureType == ChartPlotter.MeasureType.Option0)
					{
						point.Y = timing.Start;
					}
					else if (project.ChartMeasureType == ChartPlotter.MeasureType.Option1)
					{
						point.Y = timing.End;
					}
					else if (project.ChartMeasureType == ChartPlotter.MeasureType.Option2)
					{
						point.Y = timing.Duration;
					}
					else if (project.ChartMeasureType == ChartPlotter.MeasureType.Option3)
					{
						point.Y = timing.Minimum;
					}
					// Popup reads as the gate name, the translated "Value=" and the Y value
					// formatted with the user's number settings.
					string popupText = gateName + " " + Translator.Translate("Value=") + ValueConverter.FormatNumberWithSettings(point.Y, true);
					point.ValuePopupLabel = popupText;
				}
			}
		}
		// For this plot kind the finished lines are reordered by SortLinesByLastValue before
		// LoadLocations.
		if (plotKind == ChartPlotter.PlotKind.Option3)
		{
			ChartPlotter.SortLinesByLastValue(ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines);
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}
}
