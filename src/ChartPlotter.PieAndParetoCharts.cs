/*
 * Builds two charts in the shared PlotGraph from the current project's failure modes or blocks: a
 * pie chart with one value per item, and a Pareto chart of stacked coefficient bars with a
 * cumulative-percent line. Both methods read the project from StartupManager, report problems
 * through ShowMessage and StatusMessage, and call InitialiseGraph before setting any design
 * property. Each then walks the model twice: the first pass counts the items that pass a filter so
 * a Sorter can be sized, and the second fills it with values tagged by item index. After a
 * descending sort, each tag is resolved through GetFmMode or GetFmBlock, chosen by DisplayHover,
 * to build the labels. Each method ends with LoadLocations and then sets IsGraphLoaded.
 */
using Calbezo.Reporting;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.DrawLine;
using Calbezo.Reporting.Graphs.PieChart;
using Calbezo.Reporting.Graphs.Style;
using Calbezo.Reporting.Sort;
using ProjectLibrary;
using ProjectLibraryClient;
using ProjectLibraryLocalization;
using ReliabilityWorkbench;
using System;
using System.Drawing;
using Color = System.Drawing.Color;
using Point = Calbezo.Reporting.Graphs.Data.Point;

internal partial class ChartPlotter
{
	/// <summary>
	/// Fills the pie chart with one slice per item that passes the filter, ordered largest first.
	/// Each slice's value is chosen by BlockGrouping and SearchPhonetic.
	/// </summary>
	public static void PopulatePieChart()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// When SearchExact is false, the chart is still built from the stored values; only the
		// out-of-date message is raised.
		if (!model.SearchExact)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		// InitialiseGraph must run before the design settings below, because every one of them
		// writes into PlotGraph.Design after it.
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option2, false, true, false, false);
		ChartPlotter.PlotGraph.Design.YaxisLeft.Visible = false;
		ChartPlotter.PlotGraph.Design.YaxisRight.Visible = false;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Visible = false;
		// PieLabelPosition sets the label orientation: Option3 gives Leader, Option2 gives
		// Circular, and any other value gives Horizontal. The separate check below also hides the
		// labels for Option0.
		if (model.PieLabelPosition == ChartPlotter.LabelPosition.Option3)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Label.OrientationType.Leader;
		}
		else if (model.PieLabelPosition == ChartPlotter.LabelPosition.Option2)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Label.OrientationType.Circular;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Label.OrientationType.Horizontal;
		}
		if (model.PieLabelPosition == ChartPlotter.LabelPosition.Option0)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = false;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = true;
		}
		// The legend is shown only when DisplayInverted is set.
		if (model.DisplayInverted)
		{
			ChartPlotter.PlotGraph.Design.Legend.Visible = true;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.Legend.Visible = false;
		}
		// A DisplayRows of -1 leaves no block selected, so the title stays the translated
		// "System". Otherwise the title is the block's Name, with " - " and its Title appended
		// when the Title is not empty; for example, name B1 and title Pump give "B1 - Pump".
		ModelData selectedBlock = null;
		if (model.DisplayRows != -1)
		{
			selectedBlock = model.GetFmBlock(model.DisplayRows);
		}
		string blockTitle = Translator.Translate("System");
		if (selectedBlock != null)
		{
			blockTitle = selectedBlock.Name;
			if (selectedBlock.Title.Length > 0)
			{
				blockTitle = blockTitle + " - " + selectedBlock.Title;
			}
		}
		// The series title is added to the chart title here, and it is reused in every slice's
		// popup label further down.
		string seriesTitle = ChartPlotter.GetSeriesTitle(model.BlockGrouping, model.SearchPhonetic);
		ChartPlotter.PlotGraph.Design.TitleTop.Text = blockTitle + " " + seriesTitle;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		// Descending order puts the largest value at rank 0, so the first point added to the line
		// is the biggest slice.
		Sorter.SortMethod direction = Sorter.SortMethod.DESCENDING;
		Sorter sorter = null;
		if (model.DisplayOutlined)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.Log;
		}
		// ValidateItem runs only in compact display under Option0 or Option1. It runs before the
		// two passes, with a slot for the block chosen by DisplayRows.
		if (model.DisplayCompact && (model.BlockGrouping == ChartPlotter.BlockGrouping.Option0 || model.BlockGrouping == ChartPlotter.BlockGrouping.Option1))
		{
			model.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, model.DisplayRows, -1, -1));
		}
		int count = 0;
		// Pass 0 only counts the items that pass the filter, so the Sorter can be created with
		// that size. Pass 1 stores their values at positions 0 to count-1. The filter must give
		// the same result in both passes, or SetValue would be given positions beyond the size
		// fixed in pass 0.
		for (int i = 0; i < 2; i++)
		{
			count = 0;
			int itemCount = 0;
			// DisplayHover decides whether failure modes or blocks are charted. Only one of mode
			// and block is looked up for each j.
			if (model.DisplayHover)
			{
				itemCount = model.FmModeCount();
			}
			else
			{
				itemCount = model.FmBlockCount();
			}
			for (int j = 0; j < itemCount; j++)
			{
				FmMode mode = null;
				ModelData block = null;
				if (model.DisplayHover)
				{
					mode = model.GetFmMode(j);
				}
				else
				{
					block = model.GetFmBlock(j);
				}
				// For a mode, the parent is the block its ItemIndex points to; for a block, it is
				// the block its Index points to. An index of -1 leaves the parent null.
				ModelData parentBlock = null;
				if (mode != null && mode.ItemIndex != -1)
				{
					parentBlock = model.GetFmBlock(mode.ItemIndex);
				}
				if (block != null && block.Index != -1)
				{
					parentBlock = model.GetFmBlock(block.Index);
				}
				// Under Option0 or Option1, a mode needs an enabled parent block and a block must
				// itself be enabled. In compact display, those groupings also require a nonzero
				// Level for a mode or a nonzero Group for a block. Under Option2, Option3 or
				// Option4 in compact display, an item passes only when its ItemIndex or Index
				// equals DisplayRows. All other combinations pass these clauses.
				if ((mode == null || ((model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option1) || (parentBlock != null && parentBlock.IsEnabled)) && ((model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option1) || !model.DisplayCompact || mode.Level != 0) && (model.BlockGrouping != ChartPlotter.BlockGrouping.Option4 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option3 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option2 || !model.DisplayCompact || mode.ItemIndex == model.DisplayRows)) && (block == null || ((model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option1) || block.IsEnabled) && ((model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option1) || !model.DisplayCompact || block.Group != 0) && (model.BlockGrouping != ChartPlotter.BlockGrouping.Option4 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option3 && model.BlockGrouping != ChartPlotter.BlockGrouping.Option2 || !model.DisplayCompact || block.Index == model.DisplayRows)))
				{
					// Values are written only in pass 1, once the Sorter exists. Pass 0 reaches
					// only the count below.
					if (i == 1)
					{
						double value = 0.0;
						// With SearchPhonetic, a mode's value is a count: FailureCount for
						// Option0, Option2 and Option3, and CriticalCount for Option1 and Option4.
						// Any grouping not listed keeps 0.0.
						if (model.SearchPhonetic)
						{
							if (mode != null)
							{
								if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option0 || model.BlockGrouping == ChartPlotter.BlockGrouping.Option2)
								{
									value = (double)mode.FailureCount;
								}
								else if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option1 || model.BlockGrouping == ChartPlotter.BlockGrouping.Option4)
								{
									value = (double)mode.CriticalCount;
								}
								else if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option3)
								{
									value = (double)mode.FailureCount;
								}
							}
						}
						else
						{
							// Without SearchPhonetic, the value is Baseline for Option0 and
							// Option2, MaxValue for Option1 and Option4, and, for Option3,
							// Multiplier on modes but Baseline on blocks.
							if (mode != null)
							{
								if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option0 || model.BlockGrouping == ChartPlotter.BlockGrouping.Option2)
								{
									value = mode.Baseline;
								}
								else if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option1 || model.BlockGrouping == ChartPlotter.BlockGrouping.Option4)
								{
									value = mode.MaxValue;
								}
								else if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option3)
								{
									value = mode.Multiplier;
								}
							}
							if (block != null)
							{
								if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option0 || model.BlockGrouping == ChartPlotter.BlockGrouping.Option2)
								{
									value = block.Baseline;
								}
								else if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option1 || model.BlockGrouping == ChartPlotter.BlockGrouping.Option4)
								{
									value = block.MaxValue;
								}
								else if (model.BlockGrouping == ChartPlotter.BlockGrouping.Option3)
								{
									value = block.Baseline;
								}
							}
						}
						// The tag always records FMMODE with index j, even for blocks. Later only
						// the tag's Index is read, and it is resolved through GetFmMode or GetFmBlock
						// according to DisplayHover.
						sorter.SetValue(count, new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, j, -1, -1), value);
					}
					// count grows in both passes. In pass 1 it is therefore the next free Sorter
					// position, matching the order of the items that pass the filter.
					count++;
				}
			}
			// The Sorter is created once, after pass 0, with the final count. Pass 1 then writes
			// exactly that many entries.
			if (i == 0)
			{
				sorter = new Sorter(Sorter.SortCriteria.DOUBLE, direction, count);
			}
		}
		sorter.SortValues();
		// With count 0, the sorting and point loops do nothing, so the message is the only output
		// besides the empty graph.
		if (count == 0)
		{
			ChartPlotter.ShowMessage = true;
			if (model.DisplayHover)
			{
				ChartPlotter.StatusMessage = Translator.Translate("No failure modes to display");
			}
			else
			{
				ChartPlotter.StatusMessage = Translator.Translate("No blocks to display");
			}
		}
		// A single line holds every slice. Any lines left from an earlier build are cleared first.
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		Line line = new Line();
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		// Slice colours cycle through the colorPlotsPlot palette. With a palette count of 3 and 5
		// slices, the palette indexes used are 0, 1, 2, 0, 1. A slice is coloured only if
		// PiePlotStyles already has an entry at that rank.
		int colorIndex = 0;
		for (int i = 0; i < count; i++)
		{
			Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colorIndex]);
			if (i < ChartPlotter.PlotGraph.Design.DataGroups[0].PiePlotStyles.Count)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].PiePlotStyles[i].Fill.ForeColor = new Calbezo.Reporting.Drawing.Color(color);
			}
			colorIndex++;
			if (colorIndex >= StartupSettings.Settings.colorPlotsPlotCount)
			{
				colorIndex = 0;
			}
		}
		for (int i = 0; i < count; i++)
		{
			// The tag's Index is the j recorded in pass 1. It is resolved in the same way it was
			// looked up, through GetFmMode or GetFmBlock according to DisplayHover.
			int index = sorter.GetTag(i).Index;
			FmMode sortedMode = null;
			ModelData sortedBlock = null;
			if (model.DisplayHover)
			{
				sortedMode = model.GetFmMode(index);
			}
			else
			{
				sortedBlock = model.GetFmBlock(index);
			}
			Point point = new Point();
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(point);
			// X is the rank and Y is the sorted value, so the points follow the descending order.
			point.X = (double)i;
			point.Y = sorter.GetDouble(i);
			if (sortedMode != null)
			{
				// The popup text is the item's Title, or its Name when the Title is empty,
				// followed by " - ", the series title, "=" and the formatted value. The slice
				// label is always the Name.
				string modeLabel = sortedMode.Title;
				if (modeLabel.Length == 0)
				{
					modeLabel = sortedMode.Name;
				}
				modeLabel = string.Concat(new string[]
				{
					modeLabel,
					" - ",
					seriesTitle,
					"=",
					ValueConverter.FormatNumberWithSettings(point.Y, true)
				});
				point.XLabel = sortedMode.Name;
				point.ValuePopupLabel = modeLabel;
			}
			if (sortedBlock != null)
			{
				string blockLabel = sortedBlock.Title;
				if (blockLabel.Length == 0)
				{
					blockLabel = sortedBlock.Name;
				}
				blockLabel = string.Concat(new string[]
				{
					blockLabel,
					" - ",
					seriesTitle,
					"=",
					ValueConverter.FormatNumberWithSettings(point.Y, true)
				});
				point.XLabel = sortedBlock.Name;
				point.ValuePopupLabel = blockLabel;
			}
		}
		// LoadLocations is called only after every point is in place, and IsGraphLoaded is set
		// last.
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	/// <summary>
	/// Draws a Pareto chart. Stacked bars hold up to seven coefficient series per item, and the
	/// items are sorted by the sum of the series shown; a cumulative-percent line uses the right
	/// axis.
	/// </summary>
	public static void PopulateParetoChart()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (!model.SearchExact)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option2, true, false, false, false);
		// Data group 0 holds the bars. DisplayOutlined leaves them unstacked and also makes the
		// left axis logarithmic further down.
		ChartPlotter.PlotGraph.Design.DataGroups[0].Style.Type = GraphType.Bar;
		if (model.DisplayOutlined)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].Style.Stacked = false;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].Style.Stacked = true;
		}
		ChartPlotter.PlotGraph.Design.Legend.Visible = true;
		if (model.DisplayHover)
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Failure Mode or Cause");
		}
		else
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Block");
		}
		string seriesTitle = ChartPlotter.GetSeriesTitle(model.BlockGrouping, model.SearchPhonetic);
		ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = seriesTitle;
		ChartPlotter.PlotGraph.Design.YaxisRight.Title.Text = Translator.Translate("Cumulative %");
		// DisplayDashed turns on the major grids for the left and bottom axes only.
		if (model.DisplayDashed)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
		}
		ModelData selectedBlock = null;
		if (model.DisplayRows != -1)
		{
			selectedBlock = model.GetFmBlock(model.DisplayRows);
		}
		string blockTitle = Translator.Translate("System");
		if (selectedBlock != null)
		{
			blockTitle = selectedBlock.Name;
			if (selectedBlock.Title.Length > 0)
			{
				blockTitle = blockTitle + " - " + selectedBlock.Title;
			}
		}
		// Unlike the pie chart, the title here is only the block title, because the series title
		// goes on the left axis.
		ChartPlotter.PlotGraph.Design.TitleTop.Text = blockTitle;
		ChartPlotter.PlotGraph.Design.DataGroups[0].Style.Clip = ClipType.Group;
		// A second group carries the cumulative line: a line with symbols on category X values,
		// attached to the bottom and right axes. It therefore shares the bar categories but has
		// its own percent scale. Adding it makes it DataGroups[1], which is used just below.
		DataGroup dataGroup = new DataGroup();
		dataGroup.Style.Type = GraphType.Line;
		dataGroup.Style.Symbol = true;
		dataGroup.Data.Type = DataValues.XValueType.Category;
		dataGroup.Data.UseSampleLines = false;
		dataGroup.ValuePopup.Visible = true;
		dataGroup.XAxisAttachment = DataGroup.XAxisAttachmentType.Bottom;
		dataGroup.YAxisAttachment = DataGroup.YAxisAttachmentType.Right;
		dataGroup.ValuePopup.Autosize = true;
		dataGroup.ValuePopup.UseCustomLabel = true;
		ChartPlotter.PlotGraph.Design.DataGroups.Add(dataGroup);
		ChartPlotter.PlotGraph.Design.XaxisBottom.Type = Axis.AxisType.Category;
		ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		// Without DisplayOutlined, the right axis is fixed at 0 to 100 percent; with it, the right
		// axis is an autoscaled log axis.
		if (model.DisplayOutlined)
		{
			ChartPlotter.PlotGraph.Design.YaxisRight.AutoScale = true;
			ChartPlotter.PlotGraph.Design.YaxisRight.Type = Axis.AxisType.Log;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.YaxisRight.AutoScale = false;
			ChartPlotter.PlotGraph.Design.YaxisRight.Minimum = 0.0;
			ChartPlotter.PlotGraph.Design.YaxisRight.Maximum = 100.0;
		}
		ChartPlotter.PlotGraph.Design.YaxisRight.Visible = true;
		// The bar group's own sort is switched off, so the category order stays the rank order
		// produced by the Sorter.
		ChartPlotter.PlotGraph.Design.DataGroups[0].Query.ZFilterSort.Sort.Type = SortType.None;
		ChartPlotter.PlotGraph.Design.DataGroups[1].Style.Clip = ClipType.Group;
		Sorter.SortMethod direction = Sorter.SortMethod.DESCENDING;
		Sorter sorter = null;
		if (model.DisplayOutlined)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.Log;
		}
		// Unlike the pie chart, ValidateItem runs in compact display for every grouping.
		if (model.DisplayCompact)
		{
			model.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, model.DisplayRows, -1, -1));
		}
		int count = 0;
		double total = 0.0;
		// This uses the same two-pass count-then-fill scheme as the pie chart. The filter must
		// again agree between the passes.
		for (int i = 0; i < 2; i++)
		{
			count = 0;
			int itemCount = 0;
			if (model.DisplayHover)
			{
				itemCount = model.FmModeCount();
			}
			else
			{
				itemCount = model.FmBlockCount();
			}
			for (int j = 0; j < itemCount; j++)
			{
				FmMode mode = null;
				ModelData block = null;
				if (model.DisplayHover)
				{
					mode = model.GetFmMode(j);
				}
				else
				{
					block = model.GetFmBlock(j);
				}
				ModelData parentBlock = null;
				if (mode != null && mode.ItemIndex != -1)
				{
					parentBlock = model.GetFmBlock(mode.ItemIndex);
				}
				else if (block != null && block.Index != -1)
				{
					parentBlock = model.GetFmBlock(block.Index);
				}
				// Only Option0 requires an enabled block and, in compact display, a nonzero mode
				// Level or block Group. Only Option2 in compact display limits items to those
				// whose ItemIndex or Index equals DisplayRows. Every other grouping admits all
				// items.
				if ((mode == null || model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || (parentBlock != null && parentBlock.IsEnabled)) && (block == null || model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || block.IsEnabled) && (mode == null || model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || !model.DisplayCompact || mode.Level != 0) && (block == null || model.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || !model.DisplayCompact || block.Group != 0) && (mode == null || model.BlockGrouping != ChartPlotter.BlockGrouping.Option2 || !model.DisplayCompact || mode.ItemIndex == model.DisplayRows) && (block == null || model.BlockGrouping != ChartPlotter.BlockGrouping.Option2 || !model.DisplayCompact || block.Index == model.DisplayRows))
				{
					// An item's sort value is the sum of the coefficients whose display flag is
					// on. These are the same fields drawn as its bar segments below, so the sort
					// key equals the stacked bar height. For example, with only KeyboardNav and
					// ScreenReader on, a mode with Coefficient28 = 2 and Coefficient26 = 3 sorts
					// at 5.
					if (i == 1 && mode != null)
					{
						double value = 0.0;
						if (model.DisplayKeyboardNav)
						{
							value += mode.Coefficient28;
						}
						if (model.DisplayScreenReader)
						{
							value += mode.Coefficient26;
						}
						if (model.DisplayTouchTargets)
						{
							value += mode.Coefficient27;
						}
						if (model.DisplayAccessibleLabels)
						{
							value += mode.Coefficient22;
						}
						if (model.DisplayReducedMotion)
						{
							value += mode.Coefficient25;
						}
						if (model.DisplayHighContrast)
						{
							value += mode.Coefficient23;
						}
						if (model.DisplayLargeText)
						{
							value += mode.Coefficient24;
						}
						sorter.SetValue(count, new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, j, -1, -1), value);
						// total covers every item that passed the filter, including items later
						// dropped by the DisplayColumns cap.
						total += value;
					}
					if (i == 1 && block != null)
					{
						double value = 0.0;
						if (model.DisplayKeyboardNav)
						{
							value += block.Coefficient19;
						}
						if (model.DisplayScreenReader)
						{
							value += block.Coefficient17;
						}
						if (model.DisplayTouchTargets)
						{
							value += block.Coefficient18;
						}
						if (model.DisplayAccessibleLabels)
						{
							value += block.Coefficient13;
						}
						if (model.DisplayReducedMotion)
						{
							value += block.Coefficient16;
						}
						if (model.DisplayHighContrast)
						{
							value += block.Coefficient14;
						}
						if (model.DisplayLargeText)
						{
							value += block.Coefficient15;
						}
						// Blocks are tagged FMBLOCK here, but only the tag's Index is read later.
						sorter.SetValue(count, new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, j, -1, -1), value);
						total += value;
					}
					count++;
				}
			}
			if (i == 0)
			{
				sorter = new Sorter(Sorter.SortCriteria.DOUBLE, direction, count);
			}
		}
		sorter.SortValues();
		if (count == 0)
		{
			ChartPlotter.ShowMessage = true;
			if (model.DisplayHover)
			{
				ChartPlotter.StatusMessage = Translator.Translate("No failure modes to display");
			}
			else
			{
				ChartPlotter.StatusMessage = Translator.Translate("No blocks to display");
			}
		}
		double cumulative = 0.0;
		// Only the first DisplayColumns ranks are drawn. Because the cap is applied after sorting,
		// the items kept are those with the largest values.
		if (count > model.DisplayColumns)
		{
			count = model.DisplayColumns;
		}
		// Group 0 receives one line per enabled series, and group 1 receives the single cumulative
		// line.
		int groupCount = 2;
		for (int i = 0; i < groupCount; i++)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines.Clear();
			if (i == 0)
			{
				// lineIndex counts only the series actually added, so it falls behind j once a
				// series is skipped.
				int lineIndex = 0;
				// Series j maps to a flag and a pair of fields (mode, block): 0 AccessibleLabels
				// (22, 13), 1 HighContrast (23, 14), 2 LargeText (24, 15), 3 ReducedMotion (25,
				// 16), 4 KeyboardNav (28, 19), 5 TouchTargets (27, 18), 6 ScreenReader (26, 17). A
				// series whose flag is off is skipped.
				for (int j = 0; j < 7; j++)
				{
					if ((model.DisplayAccessibleLabels || j != 0) && (model.DisplayHighContrast || j != 1) && (model.DisplayLargeText || j != 2) && (model.DisplayReducedMotion || j != 3) && (model.DisplayKeyboardNav || j != 4) && (model.DisplayTouchTargets || j != 5) && (model.DisplayScreenReader || j != 6))
					{
						Line line = new Line();
						ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines.Add(line);
						Color color = Color.Black;
						if (j == 0)
						{
							color = Color.LightGreen;
						}
						else if (j == 1)
						{
							color = Color.DarkGreen;
						}
						else if (j == 2)
						{
							color = Color.Red;
						}
						else if (j == 3)
						{
							color = Color.Orange;
						}
						else if (j == 4)
						{
							color = Color.Khaki;
						}
						else if (j == 5)
						{
							color = Color.Yellow;
						}
						else if (j == 6)
						{
							color = Color.Beige;
						}
						// The fill, line and symbol background take the series colour, while the
						// symbol foreground stays black.
						ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Fill.ForeColor.FromColor(color);
						ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.LineStyle.Color.FromColor(color);
						ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Symbol.BackColor.FromColor(color);
						ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Symbol.ForeColor.FromColor(Color.Black);
						if (j == 0)
						{
							// Legend titles are translated, whereas the category names used in the
							// popups below are not.
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Title = Translator.Translate("NSR");
						}
						else if (j == 1)
						{
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Title = Translator.Translate("S");
						}
						else if (j == 2)
						{
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Title = Translator.Translate("SPF");
						}
						else if (j == 3)
						{
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Title = Translator.Translate("RF");
						}
						else if (j == 4)
						{
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Title = Translator.Translate("MPFD");
						}
						else if (j == 5)
						{
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Title = Translator.Translate("MPFP");
						}
						else if (j == 6)
						{
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Appearance.Title = Translator.Translate("MPFL");
						}
						// Every series gets one point per shown item, in rank order with X = k.
						// Each category position therefore carries every segment of one item's
						// bar.
						for (int k = 0; k < count; k++)
						{
							int index = sorter.GetTag(k).Index;
							FmMode sortedMode = null;
							ModelData sortedBlock = null;
							if (model.DisplayHover)
							{
								sortedMode = model.GetFmMode(index);
							}
							else
							{
								sortedBlock = model.GetFmBlock(index);
							}
							Point point = new Point();
							ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[lineIndex].Add(point);
							point.X = (double)k;
							if (sortedMode != null)
							{
								if (j == 0)
								{
									point.Y = sortedMode.Coefficient22;
								}
								else if (j == 1)
								{
									point.Y = sortedMode.Coefficient23;
								}
								else if (j == 2)
								{
									point.Y = sortedMode.Coefficient24;
								}
								else if (j == 3)
								{
									point.Y = sortedMode.Coefficient25;
								}
								else if (j == 4)
								{
									point.Y = sortedMode.Coefficient28;
								}
								else if (j == 5)
								{
									point.Y = sortedMode.Coefficient27;
								}
								else if (j == 6)
								{
									point.Y = sortedMode.Coefficient26;
								}
							}
							if (sortedBlock != null)
							{
								if (j == 0)
								{
									point.Y = sortedBlock.Coefficient13;
								}
								else if (j == 1)
								{
									point.Y = sortedBlock.Coefficient14;
								}
								else if (j == 2)
								{
									point.Y = sortedBlock.Coefficient15;
								}
								else if (j == 3)
								{
									point.Y = sortedBlock.Coefficient16;
								}
								else if (j == 4)
								{
									point.Y = sortedBlock.Coefficient19;
								}
								else if (j == 5)
								{
									point.Y = sortedBlock.Coefficient18;
								}
								else if (j == 6)
								{
									point.Y = sortedBlock.Coefficient17;
								}
							}
							// The popup reads as the item's Title (or its Name), then " - ", the
							// category name, "=" and the segment value.
							string category = "";
							if (j == 0)
							{
								category = "NSR";
							}
							else if (j == 1)
							{
								category = "S";
							}
							else if (j == 2)
							{
								category = "SPF";
							}
							else if (j == 3)
							{
								category = "RF";
							}
							else if (j == 4)
							{
								category = "MPFD";
							}
							else if (j == 5)
							{
								category = "MPFP";
							}
							else if (j == 6)
							{
								category = "MPFL";
							}
							if (sortedMode != null)
							{
								string modeLabel = sortedMode.Title;
								if (modeLabel.Length == 0)
								{
									modeLabel = sortedMode.Name;
								}
								modeLabel = string.Concat(new string[]
								{
									modeLabel,
									" - ",
									category,
									"=",
									ValueConverter.FormatNumberWithSettings(point.Y, true)
								});
								point.ValuePopupLabel = modeLabel;
								point.XLabel = sortedMode.Name;
							}
							if (sortedBlock != null)
							{
								string blockLabel = sortedBlock.Title;
								if (blockLabel.Length == 0)
								{
									blockLabel = sortedBlock.Name;
								}
								blockLabel = string.Concat(new string[]
								{
									blockLabel,
									" - ",
									category,
									"=",
									ValueConverter.FormatNumberWithSettings(point.Y, true)
								});
								point.ValuePopupLabel = blockLabel;
								point.XLabel = sortedBlock.Name;
							}
						}
						lineIndex++;
					}
				}
			}
			else
			{
				// The cumulative line is smoothed with a polynomial fit and takes the first
				// palette colour.
				Line line = new Line();
				line.Appearance.LineStyle.Smooth = SmoothType.Polynomial;
				ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines.Add(line);
				Color color2 = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
				ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color2);
				ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color2);
				ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color2);
				ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
				ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[0].Appearance.Title = "Cumulative %";
				for (int k = 0; k < count; k++)
				{
					int index = sorter.GetTag(k).Index;
					FmMode sortedMode = null;
					ModelData sortedBlock = null;
					if (model.DisplayHover)
					{
						sortedMode = model.GetFmMode(index);
					}
					else
					{
						sortedBlock = model.GetFmBlock(index);
					}
					Point point = new Point();
					ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines[0].Add(point);
					point.X = (double)k;
					// The running total over the ranks is divided by the full total. For example,
					// sorted values 6, 3 and 1 give 60, 90 and 100 percent, and with
					// DisplayColumns at 2 only 60 and 90 are drawn. A total of 0 keeps every point
					// at 0 rather than dividing by zero.
					cumulative += sorter.GetDouble(k);
					double percent = 0.0;
					if (total > 0.0)
					{
						percent = 100.0 * cumulative / total;
					}
					point.Y = percent;
					if (sortedMode != null)
					{
						string modeLabel = sortedMode.Title;
						if (modeLabel.Length == 0)
						{
							modeLabel = sortedMode.Name;
						}
						// The popup shows the Title (or Name) and the percent followed by a "%"
						// sign. The X label is the Name, as in the bar series.
						modeLabel = modeLabel + " - " + ValueConverter.FormatNumberWithSettings(point.Y, true) + "%";
						point.ValuePopupLabel = modeLabel;
						point.XLabel = sortedMode.Name;
					}
					if (sortedBlock != null)
					{
						string blockLabel = sortedBlock.Title;
						if (blockLabel.Length == 0)
						{
							blockLabel = sortedBlock.Name;
						}
						blockLabel = blockLabel + " - " + ValueConverter.FormatNumberWithSettings(point.Y, true) + "%";
						point.ValuePopupLabel = blockLabel;
						point.XLabel = sortedBlock.Name;
					}
				}
			}
		}
		// After both groups are built they swap places, so when LoadLocations runs the cumulative
		// line group is at index 0 and the bar group at index 1.
		DataGroup firstGroup = ChartPlotter.PlotGraph.Design.DataGroups[0];
		ChartPlotter.PlotGraph.Design.DataGroups[0] = ChartPlotter.PlotGraph.Design.DataGroups[1];
		ChartPlotter.PlotGraph.Design.DataGroups[1] = firstGroup;
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}
}
