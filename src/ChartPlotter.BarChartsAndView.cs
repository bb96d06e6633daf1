/*
 * Builds two charts from the current project and manages how the shared chart is sized, scrolled,
 * painted and printed. BuildBarChart ranks blocks or failure modes by a summed value.
 * BuildRpnChart plots recorded and projected RPN values. Both fill the static PlotGraph and then
 * set IsGraphLoaded, so the next RenderGraph call runs PrepareGraph once before drawing.
 * ActivePlotIndex and ItemCount hold the virtual canvas size in pixels, and
 * PlotExtentX/PlotExtentY hold the scroll offset. ResizeGraphToView turns both into inches for the
 * graph's size and location. Attach must run first, because every other method uses the picture
 * box, scroll bars, print document or PlotGraph that it stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Calbezo.Reporting;
using Calbezo.Reporting.Collections;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.PieChart;
using ReliabilityWorkbench;
using Color = System.Drawing.Color;
using Point = Calbezo.Reporting.Graphs.Data.Point;
using TextBox = Calbezo.Reporting.Drawing.TextBox;

internal partial class ChartPlotter
{
	public static void BuildBarChart()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// When the project's results are flagged as not exact, the chart is still built, but the
		// red status text is switched on so that it is drawn over it.
		if (!project.SearchExact)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option2, false, true, false, false);
		ChartPlotter.PlotGraph.Design.YaxisLeft.Visible = false;
		ChartPlotter.PlotGraph.Design.YaxisRight.Visible = false;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Visible = false;
		// Option3 gives outside labels and Option2 gives radial labels; every other position,
		// including Option0 and Option1, falls back to horizontal. Option0 then hides the labels
		// below, so its orientation does not matter.
		if (project.PieLabelPosition == ChartPlotter.LabelPosition.Option3)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Outside;
		}
		else if (project.PieLabelPosition == ChartPlotter.LabelPosition.Option2)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Radial;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Horizontal;
		}
		if (project.PieLabelPosition == ChartPlotter.LabelPosition.Option0)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = false;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = true;
		}
		if (project.DisplayInverted)
		{
			ChartPlotter.PlotGraph.Design.Legend.Visible = true;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.Legend.Visible = false;
		}
		ModelData selectedBlock = null;
		// A DisplayRows of -1 means no block is selected and the title stays at the translated
		// "System".
		if (project.DisplayRows != -1)
		{
			selectedBlock = project.GetFmBlock(project.DisplayRows);
		}
		string title = Translator.Translate("System");
		if (selectedBlock != null)
		{
			title = selectedBlock.Name;
			if (selectedBlock.Title.Length > 0)
			{
				title = title + " - " + selectedBlock.Title;
			}
		}
		string seriesTitle = ChartPlotter.GetSeriesTitle(project.BlockGrouping, project.SearchPhonetic);
		string categories = "";
		// Builds the "+"-joined suffix for the title. Index i is added only when its matching
		// Display flag is set. For example, with only DisplayHighContrast and DisplayLargeText
		// set, the suffix is "S+SPF".
		for (int i = 0; i < 7; i++)
		{
			if ((project.DisplayAccessibleLabels || i != 0) && (project.DisplayHighContrast || i != 1) && (project.DisplayLargeText || i != 2) && (project.DisplayReducedMotion || i != 3) && (project.DisplayKeyboardNav || i != 4) && (project.DisplayTouchTargets || i != 5) && (project.DisplayScreenReader || i != 6))
			{
				if (categories.Length > 0)
				{
					categories += "+";
				}
				if (i == 0)
				{
					categories += "NSR";
				}
				else if (i == 1)
				{
					categories += "S";
				}
				else if (i == 2)
				{
					categories += "SPF";
				}
				else if (i == 3)
				{
					categories += "RF";
				}
				else if (i == 4)
				{
					categories += "MPFD";
				}
				else if (i == 5)
				{
					categories += "MPFP";
				}
				else if (i == 6)
				{
					categories += "MPFL";
				}
			}
		}
		ChartPlotter.PlotGraph.Design.TitleTop.Text = string.Concat(new string[]
		{
			title,
			" ",
			seriesTitle,
			" (",
			categories,
			")"
		});
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		ReliabilityWorkbench.Sorter.SortMethod sortMethod = ReliabilityWorkbench.Sorter.SortMethod.DESCENDING;
		ReliabilityWorkbench.Sorter sorter = null;
		if (project.DisplayOutlined)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Type = Calbezo.Reporting.Graphs.Axis.AxisType.Logarithmic;
		}
		// The item is validated before both passes so that the Group values read by the compact
		// filter below are the same in each pass.
		if (project.DisplayCompact && project.BlockGrouping == ChartPlotter.BlockGrouping.Option0)
		{
			project.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, project, project.DisplayRows, -1, -1));
		}
		int count = 0;
		double total = 0.0;
		// Runs twice over the same filters. Pass 0 only counts the items that pass, so the sorter
		// can be created with that exact size. Pass 1 stores one value per slot, using count as
		// the slot index. The filters do not depend on pass, so the two counts agree and sorter is
		// never used while it is still null.
		for (int pass = 0; pass < 2; pass++)
		{
			count = 0;
			int itemCount;
			// DisplayHover chooses the item kind: failure modes when set, blocks when not. The
			// kind stays the same for both passes and for the lookup after sorting.
			if (project.DisplayHover)
			{
				itemCount = project.FmModeCount();
			}
			else
			{
				itemCount = project.FmBlockCount();
			}
			for (int k = 0; k < itemCount; k++)
			{
				FmMode mode = null;
				ModelData block = null;
				if (project.DisplayHover)
				{
					mode = project.GetFmMode(k);
				}
				else
				{
					block = project.GetFmBlock(k);
				}
				ModelData parent = null;
				if (mode != null && mode.ItemIndex != -1)
				{
					parent = project.GetFmBlock(mode.ItemIndex);
				}
				else if (block != null && block.Index != -1)
				{
					parent = project.GetFmBlock(block.Index);
				}
				// These nested tests only filter when the matching grouping is active. Under
				// Option0, a mode needs an enabled parent block and a block must itself be
				// enabled. With DisplayCompact also set, items whose Group is 0 are left out.
				// Under Option2 with DisplayCompact, only items belonging to the block at
				// DisplayRows are kept.
				if (mode == null || project.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || (parent != null && parent.IsEnabled))
				{
					if (block == null || project.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || block.IsEnabled)
					{
						if (mode == null || project.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || !project.DisplayCompact || mode.Group != 0)
						{
							if (block == null || project.BlockGrouping != ChartPlotter.BlockGrouping.Option0 || !project.DisplayCompact || block.Group != 0)
							{
								if (mode == null || project.BlockGrouping != ChartPlotter.BlockGrouping.Option2 || !project.DisplayCompact || mode.ItemIndex == project.DisplayRows)
								{
									if (block == null || project.BlockGrouping != ChartPlotter.BlockGrouping.Option2 || !project.DisplayCompact || block.Index == project.DisplayRows)
									{
										if (pass == 1 && mode != null)
										{
											// The value is the sum of the coefficients whose
											// category flag is set. For example, with only
											// DisplayKeyboardNav and DisplayLargeText set,
											// modeValue is Coefficient28 + Coefficient24.
											double modeValue = 0.0;
											if (project.DisplayKeyboardNav)
											{
												modeValue += mode.Coefficient28;
											}
											if (project.DisplayScreenReader)
											{
												modeValue += mode.Coefficient26;
											}
											if (project.DisplayTouchTargets)
											{
												modeValue += mode.Coefficient27;
											}
											if (project.DisplayAccessibleLabels)
											{
												modeValue += mode.Coefficient22;
											}
											if (project.DisplayReducedMotion)
											{
												modeValue += mode.Coefficient25;
											}
											if (project.DisplayHighContrast)
											{
												modeValue += mode.Coefficient23;
											}
											if (project.DisplayLargeText)
											{
												modeValue += mode.Coefficient24;
											}
											// The tag stores the original mode index k, so after
											// sorting, GetTag can map each ranked slot back to its
											// mode.
											sorter.SetValue(count, new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, project, k, -1, -1), modeValue);
											total += modeValue;
										}
										if (pass == 1 && block != null)
										{
											// The same category flags add up the block's own set
											// of coefficients, in the same way as the mode sum
											// above.
											double blockValue = 0.0;
											if (project.DisplayKeyboardNav)
											{
												blockValue += block.Coefficient19;
											}
											if (project.DisplayScreenReader)
											{
												blockValue += block.Coefficient17;
											}
											if (project.DisplayTouchTargets)
											{
												blockValue += block.Coefficient18;
											}
											if (project.DisplayAccessibleLabels)
											{
												blockValue += block.Coefficient13;
											}
											if (project.DisplayReducedMotion)
											{
												blockValue += block.Coefficient16;
											}
											if (project.DisplayHighContrast)
											{
												blockValue += block.Coefficient14;
											}
											if (project.DisplayLargeText)
											{
												blockValue += block.Coefficient15;
											}
											sorter.SetValue(count, new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, project, k, -1, -1), blockValue);
											total += blockValue;
										}
										count++;
									}
								}
							}
						}
					}
				}
			}
			if (pass == 0)
			{
				sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, sortMethod, count);
			}
		}
		// The sorter was created with DESCENDING, so rank 0 holds the largest value.
		sorter.SortValues();
		if (count == 0)
		{
			ChartPlotter.ShowMessage = true;
			if (project.DisplayHover)
			{
				ChartPlotter.StatusMessage = Translator.Translate("No failure modes to display");
			}
			else
			{
				ChartPlotter.StatusMessage = Translator.Translate("No blocks to display");
			}
		}
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		Line line = new Line();
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		// The bars are capped at DisplayColumns, so only the top-ranked items are plotted.
		if (count > project.DisplayColumns)
		{
			count = project.DisplayColumns;
		}
		int colourIndex = 0;
		// Colours cycle through the configured palette. With colorPlotsPlotCount 3 and five bars,
		// the colour indices are 0, 1, 2, 0, 1. A colour is only applied where a pie plot style
		// already exists for that slot.
		for (int l = 0; l < count; l++)
		{
			Color colour = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colourIndex]);
			if (l < ChartPlotter.PlotGraph.Design.DataGroups[0].PiePlotStyles.Count)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].PiePlotStyles[l].Fill.ForeColor = new Calbezo.Reporting.Drawing.Color(colour);
			}
			colourIndex++;
			if (colourIndex >= StartupSettings.Settings.colorPlotsPlotCount)
			{
				colourIndex = 0;
			}
		}
		// X is the rank and Y is the sorted value. The tag's Index gives back the original mode or
		// block index, which is used to fetch names for the labels.
		for (int m = 0; m < count; m++)
		{
			int index = sorter.GetTag(m).Index;
			FmMode sortedMode = null;
			ModelData sortedBlock = null;
			if (project.DisplayHover)
			{
				sortedMode = project.GetFmMode(index);
			}
			else
			{
				sortedBlock = project.GetFmBlock(index);
			}
			Point point = new Point();
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(point);
			point.X = (double)m;
			point.Y = sorter.GetDouble(m);
			if (sortedMode != null)
			{
				// The popup uses the title, or the name when the title is empty, followed by the
				// series title and the formatted value. The axis label always uses the name.
				string label = sortedMode.Title;
				if (label.Length == 0)
				{
					label = sortedMode.Name;
				}
				label = string.Concat(new string[]
				{
					label,
					" - ",
					seriesTitle,
					"=",
					ValueConverter.FormatNumberWithSettings(point.Y, true)
				});
				point.ValuePopupLabel = label;
				point.XLabel = sortedMode.Name;
			}
			if (sortedBlock != null)
			{
				string label = sortedBlock.Title;
				if (label.Length == 0)
				{
					label = sortedBlock.Name;
				}
				label = string.Concat(new string[]
				{
					label,
					" - ",
					seriesTitle,
					"=",
					ValueConverter.FormatNumberWithSettings(point.Y, true)
				});
				point.ValuePopupLabel = label;
				point.XLabel = sortedBlock.Name;
			}
		}
		ChartPlotter.PlotGraph.LoadLocations();
		// Setting this flag makes the next RenderGraph call run PrepareGraph and add the legend
		// text boxes.
		ChartPlotter.IsGraphLoaded = true;
	}

	public static void BuildRpnChart()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// With no records, a status message is shown, but the axes and empty lines are still set
		// up below.
		if (project.ItemRecords.Count == 0)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No recorded RPN values");
		}
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Reliability, false, false, false, false);
		ChartPlotter.PlotGraph.Design.Legend.Visible = true;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Record Index");
		ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("RPN and RPNR");
		if (project.DisplayFocusHighlight)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
		}
		ChartPlotter.PlotGraph.Design.TitleTop.Text = ChartPlotter.GetChartTypeName(ChartPlotter.ChartType.Option2);
		ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = false;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Minimum = 0.0;
		// The X range runs from 0 to the number of records plus DisplayFrameCount, with 1 used
		// when that sum is 0 so that the range never collapses. For example, 5 records and a
		// DisplayFrameCount of 3 give a maximum of 8 and 8 major divisions, one tick per index.
		if (project.ItemRecords.Count + project.DisplayFrameCount > 0)
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.Maximum = (double)(project.ItemRecords.Count + project.DisplayFrameCount);
		}
		else
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.Maximum = 1.0;
		}
		ChartPlotter.PlotGraph.Design.XaxisBottom.MajorTick.NumberOfDivs = (int)ChartPlotter.PlotGraph.Design.XaxisBottom.Maximum;
		ChartPlotter.PlotGraph.Design.XaxisBottom.MediumTick.NumberOfDivs = 0;
		ChartPlotter.PlotGraph.Design.XaxisBottom.MinorTick.NumberOfDivs = 0;
		ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		List<int> projected = FmeaFileTransfer.ProjectFutureIndices();
		// The three lines are used in fixed order: recorded RPN, recorded RPNR results, then
		// extrapolated RPN. The titles and the j tests below depend on that order.
		int lineCount = 3;
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		for (int i = 0; i < lineCount; i++)
		{
			Line line = new Line();
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		}
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = Translator.Translate("RPN");
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Title = Translator.Translate("RPN Results");
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[2].Appearance.Title = Translator.Translate("Extrapolated RPN");
		int colourIndex = 0;
		for (int j = 0; j < lineCount; j++)
		{
			Color colour = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colourIndex]);
			// Fill, line and symbol background share the palette colour, and the symbol outline is
			// black. The palette index wraps in the same way as in the bar chart.
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[j].Appearance.Fill.ForeColor.FromColor(colour);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[j].Appearance.LineStyle.Color.FromColor(colour);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[j].Appearance.Symbol.BackColor.FromColor(colour);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[j].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			colourIndex++;
			if (colourIndex >= StartupSettings.Settings.colorPlotsPlotCount)
			{
				colourIndex = 0;
			}
			if (j < 2)
			{
				for (int k = 0; k < project.ItemRecords.Count; k++)
				{
					Point point = new Point();
					ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[j].Add(point);
					point.X = (double)k;
					if (j == 0)
					{
						point.Y = (double)project.ItemRecords[k].RpnValue;
					}
					else
					{
						point.Y = (double)project.ItemRecords[k].RpnrValue;
					}
					string label = Translator.Translate("RPN index") + " " + k.ToString();
					if (j == 1)
					{
						label = Translator.Translate("RPN results index") + " " + k.ToString();
					}
					point.ValuePopupLabel = label;
				}
			}
			else if (projected.Count > 0)
			{
				// Starting at -1 adds an anchor point at X = Count - 1 that holds the last
				// recorded RPN, so the extrapolated line joins the recorded one. For example, 4
				// records and 2 projections give points at X = 3, 4 and 5. With no records, the
				// anchor is X = -1, Y = 0. The anchor gets no popup label.
				for (int l = -1; l < projected.Count; l++)
				{
					Point point = new Point();
					ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[j].Add(point);
					point.X = (double)(project.ItemRecords.Count + l);
					if (l == -1 && project.ItemRecords.Count == 0)
					{
						point.Y = 0.0;
					}
					else if (l == -1)
					{
						point.Y = (double)project.ItemRecords[project.ItemRecords.Count - 1].RpnValue;
					}
					else
					{
						point.Y = (double)projected[l];
					}
					if (l > -1)
					{
						string extrapolatedLabel = Translator.Translate("Extrapolated RPN index") + " " + ValueConverter.FormatInteger(project.ItemRecords.Count + l);
						point.ValuePopupLabel = extrapolatedLabel;
					}
				}
			}
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	public static void Attach(PictureBox pictureBox, HScrollBar horizontalScrollBar, VScrollBar verticalScrollBar, PrintDocument printDocument)
	{
		ChartPlotter.plotPictureBox = pictureBox;
		ChartPlotter.HorizontalScrollBar = horizontalScrollBar;
		ChartPlotter.VerticalScrollBar = verticalScrollBar;
		ChartPlotter.PrintDocument = printDocument;
		ChartPlotter.StatusMessage = "";
		// The canvas size starts at the configured minimum. ResetView later enlarges it to the
		// picture box size when the box is bigger.
		ChartPlotter.ActivePlotIndex = StartupSettings.Settings.screenPlotMinimumWidth;
		ChartPlotter.ItemCount = StartupSettings.Settings.screenPlotMinimumHeight;
		// The graph is created against the picture box. Later methods that copy or scale it read
		// from this instance.
		ChartPlotter.PlotGraph = new Calbezo.Reporting.Graphs.Graph(pictureBox);
		ChartPlotter.PlotScale = 1.4f;
	}

	public static void UpdateChart2()
	{
		// Both flags are cleared before dispatching. Legend text boxes are only added later if
		// GraphLoaded is set again before PrepareGraph or PrintGraph checks it.
		ChartPlotter.ShowMessage = false;
		ChartPlotter.GraphLoaded = false;
		// Nothing is rebuilt unless the active view includes the plot. After that, exactly one
		// refresh is picked by the active module, and an unlisted module rebuilds nothing.
		if (ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Plot || ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Plot_and_Grid)
		{
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Weibull)
			{
				ChartPlotter.RefreshPlot2();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
			{
				ChartPlotter.RefreshMarkovChart();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
			{
				ChartPlotter.RefreshTimeProfilePlot();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
			{
				ChartPlotter.RefreshConsequencePlot();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
			{
				ChartPlotter.RefreshBlockPlot();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Prediction)
			{
				ChartPlotter.RefreshGraph2();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.FMECA)
			{
				ChartPlotter.UpdateChart();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Reliability_Growth)
			{
				ChartPlotter.RefreshPlot();
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Safety_Assessment)
			{
				ChartPlotter.RefreshImportancePlot();
			}
		}
	}

	public static void RefreshLayout()
	{
		ChartPlotter.ResizeGraphToView(true);
	}

	public static void RefreshLayout(bool invalidate)
	{
		ChartPlotter.ResizeGraphToView(invalidate);
	}

	public static void ResizeGraphToView(bool invalidate)
	{
		// With PageUnit set to Inch, transforming from device space to world space turns pixel
		// distances into inches. For example, a canvas 1920 pixels wide at 96 dpi becomes 20
		// inches.
		Graphics graphics = ChartPlotter.plotPictureBox.CreateGraphics();
		PointF[] array = new PointF[2];
		array[0].X = 0f;
		array[1].X = (float)ChartPlotter.ActivePlotIndex;
		array[0].Y = 0f;
		array[1].Y = (float)ChartPlotter.ItemCount;
		graphics.PageUnit = GraphicsUnit.Inch;
		graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, array);
		float width = array[1].X - array[0].X;
		float height = array[1].Y - array[0].Y;
		array[0].X = 0f;
		array[1].X = (float)ChartPlotter.PlotExtentX;
		array[0].Y = 0f;
		array[1].Y = (float)ChartPlotter.PlotExtentY;
		graphics.PageUnit = GraphicsUnit.Inch;
		graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, array);
		// The scroll offset is negated, so scrolling right or down moves the graph left or up
		// inside the picture box.
		float x = -(array[1].X - array[0].X);
		float y = -(array[1].Y - array[0].Y);
		ChartPlotter.PlotGraph.Size = new SizeF(width, height);
		ChartPlotter.PlotGraph.Location = new PointF(x, y);
		if (invalidate)
		{
			// Setting IsGraphLoaded here makes the paint triggered by Invalidate run PrepareGraph
			// again at the new size.
			ChartPlotter.IsGraphLoaded = true;
			ChartPlotter.plotPictureBox.Invalidate();
		}
	}

	public static void UpdateScrollBars()
	{
		// While IsZoomed is set, OnScrollChanged returns early, so the values assigned here do not
		// feed back into the layout.
		ChartPlotter.IsZoomed = true;
		ChartPlotter.HorizontalScrollBar.Minimum = 0;
		ChartPlotter.HorizontalScrollBar.Maximum = ChartPlotter.ActivePlotIndex;
		// In WinForms, the highest value a user can scroll to is Maximum - LargeChange + 1. With
		// LargeChange set to the visible width plus 1, that equals the canvas width minus the
		// visible width. For example, a 1500-pixel canvas in a 1000-pixel box allows offsets 0 to
		// 500.
		ChartPlotter.HorizontalScrollBar.LargeChange = ChartPlotter.plotPictureBox.Width + 1;
		ChartPlotter.HorizontalScrollBar.SmallChange = ChartPlotter.plotPictureBox.Width / 5;
		// Value must not exceed Maximum, or the scroll bar throws, so a stored offset beyond the
		// canvas is clamped.
		if (ChartPlotter.PlotExtentX <= ChartPlotter.HorizontalScrollBar.Maximum)
		{
			ChartPlotter.HorizontalScrollBar.Value = ChartPlotter.PlotExtentX;
		}
		else
		{
			ChartPlotter.HorizontalScrollBar.Value = ChartPlotter.HorizontalScrollBar.Maximum;
		}
		ChartPlotter.VerticalScrollBar.Minimum = 0;
		ChartPlotter.VerticalScrollBar.Maximum = ChartPlotter.ItemCount;
		ChartPlotter.VerticalScrollBar.LargeChange = ChartPlotter.plotPictureBox.Height + 1;
		ChartPlotter.VerticalScrollBar.SmallChange = ChartPlotter.plotPictureBox.Height / 5;
		if (ChartPlotter.PlotExtentY <= ChartPlotter.VerticalScrollBar.Maximum)
		{
			ChartPlotter.VerticalScrollBar.Value = ChartPlotter.PlotExtentY;
		}
		else
		{
			ChartPlotter.VerticalScrollBar.Value = ChartPlotter.VerticalScrollBar.Maximum;
		}
		ChartPlotter.IsZoomed = false;
	}

	public static void OnScrollChanged()
	{
		if (ChartPlotter.IsZoomed)
		{
			return;
		}
		// The scroll bar values become the new pixel offsets, which RefreshLayout converts to the
		// graph's location in inches.
		ChartPlotter.PlotExtentX = ChartPlotter.HorizontalScrollBar.Value;
		ChartPlotter.PlotExtentY = ChartPlotter.VerticalScrollBar.Value;
		ChartPlotter.RefreshLayout();
		ChartPlotter.plotPictureBox.Invalidate();
	}

	public static void PrintGraph(Graphics graphics)
	{
		// Printing works on a copy of the design, so scaling and repositioning it leaves the
		// on-screen PlotGraph unchanged.
		Calbezo.Reporting.Graphs.Graph graph = new Calbezo.Reporting.Graphs.Graph();
		graph.SelectionEnabled = false;
		graph.Design.Copy(ChartPlotter.PlotGraph.Design, graph);
		// PaperSize and HardMargin are in hundredths of an inch, which is why the size and
		// location below are multiplied by 0.01 to get inches.
		float pageWidth = ChartPlotter.PrintDocument.DefaultPageSettings.PaperSize.Width - 4f * ChartPlotter.PrintDocument.DefaultPageSettings.HardMarginX;
		float pageHeight = ChartPlotter.PrintDocument.DefaultPageSettings.PaperSize.Height - 4f * ChartPlotter.PrintDocument.DefaultPageSettings.HardMarginY;
		if (pageWidth <= 0.0 || pageHeight <= 0.0)
		{
			return;
		}
		if (graph.Size.Width <= 0f || graph.Size.Height <= 0f)
		{
			return;
		}
		// The smaller of the width and height ratios is used, so the graph keeps its aspect ratio
		// and fits in both directions. For example, an 800 by 1000 printable area and a 10 by 6
		// inch graph give ratios 80 and about 167, so scale is 80 and the printed size is 8 by 4.8
		// inches.
		float scale = pageWidth / graph.Size.Width;
		if (pageHeight / graph.Size.Height < scale)
		{
			scale = pageHeight / graph.Size.Height;
		}
		SizeF size = new SizeF(0.01f * scale * graph.Size.Width, 0.01f * scale * graph.Size.Height);
		graph.Size = size;
		PointF location = new PointF(0.01f * ChartPlotter.PrintDocument.DefaultPageSettings.HardMarginX, 0.01f * ChartPlotter.PrintDocument.DefaultPageSettings.HardMarginY);
		graph.Location = location;
		// Design.Copy is followed by an explicit copy of each group's lines and data type, so the
		// printed copy has the plotted data rather than sample lines.
		for (int i = 0; i < ChartPlotter.PlotGraph.Design.DataGroups.Count; i++)
		{
			graph.Design.DataGroups[i].Data.Lines.Copy(ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Lines);
			graph.Design.DataGroups[i].Data.Preview = true;
			graph.Design.DataGroups[i].Data.UseSampleLines = false;
			graph.Design.DataGroups[i].Data.Type = ChartPlotter.PlotGraph.Design.DataGroups[i].Data.Type;
		}
		graphics.PageUnit = GraphicsUnit.Inch;
		graph.Design.Textboxes.Clear();
		if (ChartPlotter.GraphLoaded)
		{
			TextBox[] array = ChartPlotter.CreateLegendBoxes(graphics, graph);
			if (array != null)
			{
				for (int j = 0; j < array.Length; j++)
				{
					graph.Design.Textboxes.Add(array[j]);
				}
			}
		}
		graph.LoadLocations();
		graph.PreRender(graphics, false);
		graph.Render(graphics);
	}

	public static void RenderGraph(Graphics graphics)
	{
		graphics.PageUnit = GraphicsUnit.Inch;
		// IsGraphLoaded is a one-shot flag: the graph is prepared on the first paint after a
		// build, resize or layout refresh, and the flag is then cleared so that later paints only
		// render.
		if (ChartPlotter.IsGraphLoaded)
		{
			ChartPlotter.PrepareGraph(graphics);
			ChartPlotter.IsGraphLoaded = false;
		}
		try
		{
			ChartPlotter.PlotGraph.Render(graphics);
		}
		catch (Exception)
		{
		}
		// The status message is drawn after the graph, so it appears on top of it.
		if (ChartPlotter.ShowMessage)
		{
			ChartPlotter.DrawStatusMessage(graphics);
		}
	}

	public static void PrepareGraph(Graphics graphics)
	{
		graphics.PageUnit = GraphicsUnit.Inch;
		// The text boxes are cleared before the legend boxes are added, so repeated preparation
		// does not stack duplicate legend entries.
		ChartPlotter.PlotGraph.Design.Textboxes.Clear();
		if (ChartPlotter.GraphLoaded)
		{
			TextBox[] array = ChartPlotter.CreateLegendBoxes(graphics, ChartPlotter.PlotGraph);
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					ChartPlotter.PlotGraph.Design.Textboxes.Add(array[i]);
				}
			}
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.PlotGraph.PreRender(graphics, true);
	}

	public static void OnVisibleAreaChanged(object sender, VisibleAreaEventArgs e)
	{
		// A canvas width of 0 or less would make the division below invalid, so the visible area
		// is left unmodified.
		if (ChartPlotter.ActivePlotIndex <= 0)
		{
			return;
		}
		e.Modified = true;
		Calbezo.Reporting.Graphs.Graph graph = (Calbezo.Reporting.Graphs.Graph)sender;
		// The paper width is scaled by the ratio of the picture box width to the canvas width, so
		// only the visible share is used. For example, a 20-inch graph in a 1000-pixel box on a
		// 2000-pixel canvas gets 10 inches of paper.
		e.Paper.Size = new SizeF(graph.Size.Width * (float)ChartPlotter.plotPictureBox.Size.Width / (float)ChartPlotter.ActivePlotIndex, graph.Size.Height);
		e.DrawingArea = e.Paper;
	}

	public static TextBox[] CreateLegendBoxes(Graphics graphics, Calbezo.Reporting.Graphs.Graph graph)
	{
		// Both arrays come from AllocateLegend with the same length. Before that method has run,
		// there are no legend boxes to add.
		if (ChartPlotter.PlotLabels == null)
		{
			return null;
		}
		if (ChartPlotter.legendFonts == null)
		{
			return null;
		}
		TextBox[] array = new TextBox[ChartPlotter.PlotLabels.Length];
		for (int i = 0; i < ChartPlotter.PlotLabels.Length; i++)
		{
			array[i] = new TextBox();
			// The boxes are stacked 0.2 inch apart, starting 0.1 inch right of the legend's
			// location. The width is widened from the text box's own size, by 1.75 when
			// IsLayoutDirty is set and by 1.2 otherwise.
			array[i].Location = new PointF(graph.Design.Legend.Location.X + 0.1f, graph.Design.Legend.Location.Y + (float)i * 0.2f);
			array[i].Text = ChartPlotter.PlotLabels[i];
			array[i].Fill.Type = Fill.FillType.None;
			if (ChartPlotter.IsLayoutDirty)
			{
				array[i].Size = new SizeF(array[i].Size.Width * 1.75f, array[i].Size.Height);
			}
			else
			{
				array[i].Size = new SizeF(array[i].Size.Width * 1.2f, array[i].Size.Height);
			}
			array[i].Border.Mode = Calbezo.Reporting.Border.BorderMode.None;
			array[i].Alignment.HorizontalJustification = TextAlignment.HorizontalAlignment.Left;
			array[i].Alignment.Margins.Left = 0.05f;
			array[i].Font = ChartPlotter.legendFonts[i];
		}
		return array;
	}

	public static void DrawStatusMessage(Graphics graphics)
	{
		Calbezo.Reporting.Text text = new Calbezo.Reporting.Text();
		float width = 4f;
		float height = 2f;
		// The plot frame's position is shifted by the graph's location, so the message follows
		// scrolling. Subtracting 2 and 1 centres the 4 by 2 inch box on the frame.
		PointF point = ChartPlotter.PlotGraph.Design.PlotFrame.Location + new SizeF(ChartPlotter.PlotGraph.Location.X, ChartPlotter.PlotGraph.Location.Y);
		SizeF size = ChartPlotter.PlotGraph.Design.PlotFrame.Size;
		text.Location = new PointF(point.X + size.Width / 2f - 2f, point.Y + size.Height / 2f - 1f);
		text.Size = new SizeF(width, height);
		text.Text = ChartPlotter.StatusMessage;
		text.Fill.Type = Fill.FillType.None;
		text.Border.Mode = Calbezo.Reporting.Border.BorderMode.None;
		text.Alignment.HorizontalJustification = TextAlignment.HorizontalAlignment.Center;
		text.Font.Color = new Calbezo.Reporting.Drawing.Color(Color.Red);
		text.Font.Size = 18f;
		text.PreRender(graphics, false);
		text.Render(graphics);
	}

	public static void ResetView()
	{
		// The canvas is never smaller than the configured minimum in either direction, and the
		// scroll offset returns to the top-left.
		if (ChartPlotter.plotPictureBox.Width > StartupSettings.Settings.screenPlotMinimumWidth)
		{
			ChartPlotter.ActivePlotIndex = ChartPlotter.plotPictureBox.Width;
		}
		else
		{
			ChartPlotter.ActivePlotIndex = StartupSettings.Settings.screenPlotMinimumWidth;
		}
		if (ChartPlotter.plotPictureBox.Height > StartupSettings.Settings.screenPlotMinimumHeight)
		{
			ChartPlotter.ItemCount = ChartPlotter.plotPictureBox.Height;
		}
		else
		{
			ChartPlotter.ItemCount = StartupSettings.Settings.screenPlotMinimumHeight;
		}
		ChartPlotter.PlotExtentX = 0;
		ChartPlotter.PlotExtentY = 0;
		// The scroll bars are updated before the layout is refreshed, so their ranges match the
		// new canvas size.
		ChartPlotter.UpdateScrollBars();
		ChartPlotter.RefreshLayout();
	}

	public static void Redraw()
	{
		ChartPlotter.plotPictureBox.Invalidate();
	}

	public static void AllocateLegend(int count)
	{
		// The labels and fonts are parallel arrays indexed together by CreateLegendBoxes. Each
		// entry starts as an empty label in black 8.25-point Arial.
		ChartPlotter.PlotLabels = new string[count];
		ChartPlotter.legendFonts = new Calbezo.Reporting.Drawing.Font[count];
		for (int i = 0; i < count; i++)
		{
			ChartPlotter.PlotLabels[i] = "";
			Calbezo.Reporting.Drawing.Color color = new Calbezo.Reporting.Drawing.Color(Color.Black);
			ChartPlotter.legendFonts[i] = new Calbezo.Reporting.Drawing.Font("Arial", 8.25f, FontStyle.Regular, color);
		}
	}

	public static int GetChartTypeCount2()
	{
		// The result counts every member of PlotKind, including kinds for which GetChartTypeName
		// returns an empty string.
		return Enum.GetValues(typeof(ChartPlotter.PlotKind)).Length;
	}

	public static string GetChartTypeName(ChartPlotter.PlotKind plotKind)
	{
		if (plotKind == ChartPlotter.PlotKind.Availability)
		{
			return Translator.Translate("Curve");
		}
		if (plotKind == ChartPlotter.PlotKind.Option0)
		{
			return Translator.Translate("Line");
		}
		if (plotKind == ChartPlotter.PlotKind.Option6)
		{
			return Translator.Translate("Scatter");
		}
		if (plotKind == ChartPlotter.PlotKind.Reliability)
		{
			return Translator.Translate("Scatter Curve");
		}
		if (plotKind == ChartPlotter.PlotKind.Option4)
		{
			return Translator.Translate("Scatter Line");
		}
		if (plotKind == ChartPlotter.PlotKind.Option2)
		{
			return Translator.Translate("Bar");
		}
		if (plotKind == ChartPlotter.PlotKind.Option3)
		{
			return Translator.Translate("Area");
		}
		// An unlisted kind gives an empty name rather than an exception.
		return "";
	}

	public static int GetLabelPlacementCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.LabelPosition)).Length;
	}

	public static string GetLabelPlacementName(ChartPlotter.LabelPosition position)
	{
		if (position == ChartPlotter.LabelPosition.Option0)
		{
			return Translator.Translate("Off");
		}
		if (position == ChartPlotter.LabelPosition.Option1)
		{
			return Translator.Translate("Inner horizontal");
		}
		if (position == ChartPlotter.LabelPosition.Option2)
		{
			return Translator.Translate("Inner radial");
		}
		if (position == ChartPlotter.LabelPosition.Option3)
		{
			return Translator.Translate("Outer horizontal");
		}
		// An unlisted label position gives an empty name.
		return "";
	}

	public static void CopyGraph()
	{
		ChartPlotter.PlotGraph.CopyToClipboard();
	}

	public static void SortLinesByLastValue(Calbezo.Reporting.Graphs.Data.Lines lines)
	{
		// This is an exchange sort into descending order by each line's last Y. For example, last
		// values 3, 7, 5 become 7, 3, 5 after i = 0, then 7, 5, 3 after i = 1. A line with no
		// points is never compared, so it is never swapped by this loop.
		for (int i = 0; i < lines.Count - 1; i++)
		{
			for (int j = i + 1; j < lines.Count; j++)
			{
				if (lines[j].Count > 0 && lines[i].Count > 0 && lines[j][lines[j].Count - 1].Y > lines[i][lines[i].Count - 1].Y)
				{
					Line value = lines[j];
					lines[j] = lines[i];
					lines[i] = value;
				}
			}
		}
	}

	public static void RefreshMarkovChart()
	{
		// The returned project is not used here. The chart is rebuilt by RefreshGraph, and the
		// picture box is then invalidated so that it repaints.
		StartupManager.GetCurrentProject();
		ChartPlotter.RefreshGraph();
		ChartPlotter.plotPictureBox.Invalidate();
	}
}
