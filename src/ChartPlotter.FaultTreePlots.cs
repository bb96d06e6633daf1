/*
 * Builds four plots on the shared ChartPlotter.PlotGraph from the current project: an importance
 * ranking for one gate, a binned density of a gate's sampled results, a consequence weight against
 * frequency curve for one risk category, and per-consequence time series. Each builder fetches the
 * project and sets ShowMessage and StatusMessage for conditions it cannot plot. It calls
 * InitialiseGraph before touching PlotGraph.Design, fills the lines of DataGroups[0], then calls
 * LoadLocations and sets IsGraphLoaded. The status checks never stop a build, so an empty or
 * partial plot is still loaded. Importance points carry an ObjectSlot tag that OnSelectDataPoint
 * maps to a model object to select in the diagram.
 */
using System;
using System.Drawing;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.DrawLine;
using Color = System.Drawing.Color;
using Line = Calbezo.Reporting.Graphs.Data.Line;
using Point = Calbezo.Reporting.Graphs.Data.Point;

internal partial class ChartPlotter
{
	/// <summary>
	/// Ranks the events of the gate at index OptionNine by the selected importance measure, or its
	/// groups when OptionFive is set, and plots the top OptionEight. Results are cached on the
	/// project's node catalog, so the measures are recomputed only when the gate changes.
	/// </summary>
	public static void BuildImportancePlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// The message is set but the method carries on. The cache block further down needs
		// IsIndexed, so out-of-date results skip it.
		if (!project.IsIndexed)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		else if (project.OptionNine == -1)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Gate not specified");
		}
		// OptionSix picks one of two InitialiseGraph flag sets. It also decides the pie-chart
		// label, legend and axis settings below.
		if (project.OptionSix)
		{
			ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option2, false, true, false, false);
		}
		else
		{
			ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option2, true, false, false, false);
		}
		if (project.OptionSix)
		{
			// Option3 puts labels above and Option2 aligns them; any other position is horizontal.
			// Option0 also hides the labels altogether.
			if (project.ImportanceLabelPosition == ChartPlotter.LabelPosition.Option3)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.LabelAbove;
			}
			else if (project.ImportanceLabelPosition == ChartPlotter.LabelPosition.Option2)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Aligned;
			}
			else
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Horizontal;
			}
			if (project.ImportanceLabelPosition == ChartPlotter.LabelPosition.Option0)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = false;
			}
			else
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Visible = true;
			}
			if (project.OptionTen)
			{
				ChartPlotter.PlotGraph.Design.Legend.Visible = true;
			}
			else
			{
				ChartPlotter.PlotGraph.Design.Legend.Visible = false;
			}
		}
		else
		{
			ChartPlotter.PlotGraph.Design.Legend.Visible = false;
		}
		// The left axis holds names as categories. Its title follows OptionFive because that flag
		// also decides whether groups or events are ranked.
		ChartPlotter.PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.Category;
		if (project.OptionFive)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Group");
		}
		else
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Event");
		}
		SizeF value = new SizeF(1.5f, 0f);
		ChartPlotter.PlotGraph.Design.YaxisLeft.Size = value;
		if (project.OptionSix)
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.Visible = false;
			ChartPlotter.PlotGraph.Design.YaxisLeft.Visible = false;
		}
		// The same measure name feeds both this axis title and the plot title below.
		ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = ChartPlotter.GetImportanceMeasureName(project.SelectedImportanceMeasure) + " " + Translator.Translate("Importance");
		if (project.OptionThree)
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
		}
		string gateName = "";
		// The gate name is used only for the title, so it is checked against GateCount. The
		// results below are checked against PseudoGateCount.
		if (project.OptionNine > -1 && project.OptionNine < project.GateCount())
		{
			LogicGate gate = project.GetGate(project.OptionNine);
			gateName = gate.Name;
		}
		ChartPlotter.PlotGraph.Design.TitleTop.Text = ChartPlotter.GetImportanceMeasureName(project.SelectedImportanceMeasure) + " " + Translator.Translate("Importance");
		if (gateName.Length > 0)
		{
			ChartPlotter.PlotGraph.Design.TitleTop.Text = gateName + " " + ChartPlotter.PlotGraph.Design.TitleTop.Text;
		}
		ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = true;
		ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		// Point clicks go to OnSelectDataPoint, which reads the ObjectSlot tag set on each point
		// further down.
		ChartPlotter.PlotGraph.Design.DataGroups[0].SelectDataPoint += ChartPlotter.OnSelectDataPoint;
		ChartPlotter.PlotGraph.Design.DataGroups[0].EventSelectDataPoint = true;
		if (project.OptionFour)
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.Type = Axis.AxisType.Time;
		}
		ReliabilityWorkbench.Sorter sorter = null;
		int count = 0;
		// This fresh cache stays in place when results are out of date or the index is out of
		// range, and the count below is then taken from it.
		ChannelGroup cache = new ChannelGroup();
		bool resultsAvailable = false;
		if (project.IsIndexed && project.OptionNine > -1 && project.OptionNine < project.PseudoGateCount())
		{
			EventTreeBranch terminal = project.GetPseudoGate(project.OptionNine);
			if (project.OptionFive)
			{
				cache = project.NodeCatalogValue.GateGroupImportance;
			}
			else
			{
				cache = project.NodeCatalogValue.GateImportance;
			}
			// cache.Index records which gate the stored children belong to. Only a different gate
			// clears and recomputes them, so changing the measure or display options on the same
			// gate reuses the cached list.
			if (cache.Index != project.OptionNine)
			{
				cache.Children.Clear();
				ElementGroup group;
				// SignAssembly selects the terminal's FalseBranch, otherwise its TrueBranch, as
				// the element group to measure.
				if (project.SignAssembly)
				{
					group = terminal.FalseBranch;
				}
				else
				{
					group = terminal.TrueBranch;
				}
				if (project.OptionFive)
				{
					cache.Children = AnalysisState.GetCriticalityMeasures(group, false);
				}
				else
				{
					cache.Children = AnalysisState.GetImportanceMeasures(group, false);
				}
				// The index is stored only after the children are filled, so the next call on the
				// same gate hits the cache.
				cache.Index = project.OptionNine;
			}
			resultsAvailable = true;
		}
		// Example: 40 cached children with OptionEight 10 give count 10, while 6 children give
		// count 6.
		count = cache.Children.Count;
		if (count > project.OptionEight)
		{
			count = project.OptionEight;
		}
		// The message only fires when results were computed and no entries were plotted, not when
		// the computation was skipped above.
		if (resultsAvailable && count == 0)
		{
			ChartPlotter.ShowMessage = true;
			if (project.OptionFive)
			{
				ChartPlotter.StatusMessage = Translator.Translate("No groups with non-zero importance values");
			}
			else
			{
				ChartPlotter.StatusMessage = Translator.Translate("No events with non-zero importance values");
			}
		}
		// The sorter holds every cached child, not just count of them, so the plotted entries are
		// the top count of the full descending order.
		sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, cache.Children.Count);
		for (int i = 0; i < cache.Children.Count; i++)
		{
			FaultTreeModel.ObjectType objectType = FaultTreeModel.ObjectType.PSEUDOEVENT;
			if (project.OptionFive)
			{
				objectType = FaultTreeModel.ObjectType.PRIMARYEVENTGROUP;
			}
			// Each slot records the object kind and index, so a clicked point can be mapped back
			// to its model object.
			ObjectSlot slot = new ObjectSlot(objectType, project, cache.Children[i].Index, 0, 0);
			// The four measure options read Metric1 to Metric4 in order.
			if (project.SelectedImportanceMeasure == ChartPlotter.ImportanceMeasure.Option0)
			{
				sorter.SetValue(i, slot, cache.Children[i].Metric1);
			}
			else if (project.SelectedImportanceMeasure == ChartPlotter.ImportanceMeasure.Option1)
			{
				sorter.SetValue(i, slot, cache.Children[i].Metric2);
			}
			else if (project.SelectedImportanceMeasure == ChartPlotter.ImportanceMeasure.Option2)
			{
				sorter.SetValue(i, slot, cache.Children[i].Metric3);
			}
			else if (project.SelectedImportanceMeasure == ChartPlotter.ImportanceMeasure.Option3)
			{
				sorter.SetValue(i, slot, cache.Children[i].Metric4);
			}
		}
		sorter.SortValues();
		// The line list is cleared and one line rebuilt on every call, so points never accumulate
		// across rebuilds.
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Line());
		Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = Translator.Translate("Importance");
		if (StartupSettings.Settings.screenPlotBackgroundGradient)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.Type = Calbezo.Reporting.Fill.FillType.Brush;
		}
		// Walks the first count sorted positions. With OptionSeven the order flips: count 3 reads
		// positions 2, 1, 0, which puts the smallest of the top three first.
		for (int j = 0; j < count; j++)
		{
			int position = j;
			if (project.OptionSeven)
			{
				position = count - j - 1;
			}
			ObjectSlot tag = sorter.GetTag(position);
			double measure = sorter.GetDouble(position);
			string label = "";
			if (project.OptionFive)
			{
				label = project.GetPrimaryEventGroup(tag.Index).Name;
			}
			else
			{
				// The same call with true supplies the popup description further down.
				label = AnalysisState.FormatOperandLabel(project, tag.Index, false);
			}
			string pointLabel = "";
			pointLabel = label;
			// The label travels with the point itself; the point's first value is 0 and its second
			// is the measure.
			Point item = new Point(0.0, measure, pointLabel);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(item);
			string popup = Translator.Translate("Value=") + ValueConverter.FormatNumberWithSettings(measure, true);
			string description = "";
			if (project.OptionFive)
			{
				description = project.GetPrimaryEventGroup(tag.Index).Description;
			}
			else
			{
				description = AnalysisState.FormatOperandLabel(project, tag.Index, true);
			}
			// An empty description leaves the popup as just the value text.
			if (description.Length > 0)
			{
				popup = popup + " " + description;
			}
			item.ValuePopupLabel = popup;
			item.Tag = tag;
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	/// <summary>
	/// Handles a click on an importance point by turning its ObjectSlot tag into the model object
	/// to select. Pseudo-events map through their node's OwnerIndex to a gate, primary event or CCF
	/// model, groups map to themselves, and RBD pseudo-events map to a block or CCF model. Any
	/// other kind, node type or out-of-range index leaves target null, so nothing is selected. Any
	/// exception is caught and ignored.
	/// </summary>
	private static void OnSelectDataPoint(object sender, int lineIndex, int pointIndex)
	{
		try
		{
			// Only the single line built by BuildImportancePlot is handled, and the point index is
			// checked against that line's current count.
			if (lineIndex == 0 && pointIndex >= 0 && pointIndex < ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Count)
			{
				Point point = ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0][pointIndex];
				if (point.Tag != null)
				{
					ObjectSlot source = (ObjectSlot)point.Tag;
					ObjectSlot target = null;
					// Tags were captured when the plot was built, so each index is checked against
					// the project's current count before lookup.
					if (source.Kind == FaultTreeModel.ObjectType.PSEUDOEVENT && source.Index < source.Target.PseudoEventCount())
					{
						FaultTreeNode node = source.Target.GetPseudoEvent(source.Index);
						if (node.Kind == FaultTreeNode.NodeKind.Gate)
						{
							target = new ObjectSlot(FaultTreeModel.ObjectType.GATE, source.Target, node.OwnerIndex, -1, -1);
						}
						else if (node.Kind == FaultTreeNode.NodeKind.Event)
						{
							target = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, source.Target, node.OwnerIndex, -1, -1);
						}
						else if (node.Kind == FaultTreeNode.NodeKind.CommonCauseFailure)
						{
							target = new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, source.Target, node.OwnerIndex, -1, -1);
						}
					}
					else if (source.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP && source.Index < source.Target.PrimaryEventGroupCount())
					{
						source.Target.GetPrimaryEventGroup(source.Index);
						target = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, source.Target, source.Index, -1, -1);
					}
					else if (source.Kind == FaultTreeModel.ObjectType.RBDPSEUDOEVENT && source.Index < source.Target.RbdPseudoEventCount())
					{
						BlockGroup block = source.Target.GetRbdPseudoEvent(source.Index);
						if (block.Kind == BlockGroup.BlockKind.Block)
						{
							target = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, source.Target, block.Index, -1, -1);
						}
						else if (block.Kind == BlockGroup.BlockKind.Ccf)
						{
							target = new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, source.Target, block.Index, -1, -1);
						}
					}
					if (target != null)
					{
						DiagramRenderer.ParentForm.SelectObject(target);
					}
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Plots an estimated probability density of the sampled results of the gate at index
	/// OptionTwelve, for the measure chosen by ZendelorMeasureType. The samples are binned over the
	/// mean plus or minus three standard deviations into 101 points.
	/// </summary>
	public static void BuildPdfPlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (!project.IsIndexed)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		// This check runs regardless of IsIndexed, so its message can overwrite the out-of-date
		// one.
		if (!project.ReferenceResolved)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Confidence generalised distribution flag set off in project options");
		}
		ChartPlotter.PlotKind plotKind = project.PdfPlotKind;
		ChartPlotter.InitialiseGraph(plotKind, false, false, false, false);
		ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = ChartPlotter.GetZendelorMeasureName(project.ZendelorMeasureType);
		ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Pdf");
		if (project.OptionEleven)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
		}
		ChartPlotter.PlotGraph.Design.Legend.Visible = false;
		// Terminal and gate are both fetched with OptionTwelve, so the bound is checked against
		// both the terminal count and the gate count.
		EventTreeBranch terminal = null;
		string gateName = "";
		if (project.IsIndexed && project.OptionTwelve > -1 && project.OptionTwelve < project.PseudoGateCount() && project.OptionTwelve < project.GateCount())
		{
			terminal = project.GetPseudoGate(project.OptionTwelve);
			LogicGate gate = project.GetGate(project.OptionTwelve);
			gateName = gate.Name;
		}
		else
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Gate not specified");
		}
		ChartPlotter.PlotGraph.Design.TitleTop.Text = ChartPlotter.GetTimePlotTypeName(ChartPlotter.ChoiceSet184.Option2);
		if (gateName.Length > 0)
		{
			ChartPlotter.PlotGraph.Design.TitleTop.Text = gateName + " " + ChartPlotter.PlotGraph.Design.TitleTop.Text;
		}
		// Without a terminal, the Y axis is pinned to 0 to 1 so the all-zero line still has a
		// scale.
		if (terminal != null)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = true;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = false;
			ChartPlotter.PlotGraph.Design.YaxisLeft.Minimum = 0.0;
			ChartPlotter.PlotGraph.Design.YaxisLeft.Maximum = 1.0;
		}
		// This default X range of 0 to 1 is kept when no terminal is available.
		double minimum = 0.0;
		double maximum = 1.0;
		if (terminal != null)
		{
			// Example: mean 0.2 with standard deviation 0.3 gives -0.7 to 1.1, clamped to 0 and
			// 1.0. Only this measure has the upper clamp; all three get the lower one.
			if (project.ZendelorMeasureType == ChartPlotter.ZendelorMeasureType.Option0)
			{
				minimum = terminal.Calculation.UnavailabilityMean - 3.0 * terminal.Calculation.UnavailabilityStdDev;
				maximum = terminal.Calculation.UnavailabilityMean + 3.0 * terminal.Calculation.UnavailabilityStdDev;
				if (maximum > 1.0)
				{
					maximum = 1.0;
				}
			}
			else if (project.ZendelorMeasureType == ChartPlotter.ZendelorMeasureType.Option1)
			{
				minimum = terminal.Calculation.FrequencyMean - 3.0 * terminal.Calculation.FrequencyStdDev;
				maximum = terminal.Calculation.FrequencyMean + 3.0 * terminal.Calculation.FrequencyStdDev;
			}
			else if (project.ZendelorMeasureType == ChartPlotter.ZendelorMeasureType.Option2)
			{
				minimum = terminal.Calculation.IntensityMean - 3.0 * terminal.Calculation.IntensityStdDev;
				maximum = terminal.Calculation.IntensityMean + 3.0 * terminal.Calculation.IntensityStdDev;
			}
			if (minimum < 0.0)
			{
				minimum = 0.0;
			}
		}
		ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = false;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Minimum = minimum;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Maximum = maximum;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		Line line = new Line();
		if (plotKind == ChartPlotter.PlotKind.Availability || plotKind == ChartPlotter.PlotKind.Reliability)
		{
			line.Appearance.LineStyle.Smooth = SmoothType.Cubic;
		}
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		// binWidth divides the range by 101, while the bin index below scales by 100, so each bin
		// is centred on a plotted X value. A zero range gets width 1 to avoid dividing by zero.
		int binCount = 101;
		double[] density = new double[101];
		double binWidth = (maximum - minimum) / 101.0;
		if (binWidth == 0.0)
		{
			binWidth = 1.0;
		}
		for (int i = 0; i < binCount; i++)
		{
			density[i] = 0.0;
		}
		if (terminal != null)
		{
			// A zero range skips the samples entirely, and the line stays flat at zero.
			if (minimum != maximum)
			{
				Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
				LogicGate plottedGate = project.GetGate(project.OptionTwelve);
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = plottedGate.Name;
				for (int j = 0; j < terminal.Calculation.Points.Count; j++)
				{
					Point3D sample = terminal.Calculation.Points[j];
					double sampleValue = 0.0;
					// Option2 reads Z, Option0 reads X and Option1 reads Y, matching the
					// intensity, unavailability and frequency means used for the range.
					if (project.ZendelorMeasureType == ChartPlotter.ZendelorMeasureType.Option2)
					{
						sampleValue = sample.Z;
					}
					else if (project.ZendelorMeasureType == ChartPlotter.ZendelorMeasureType.Option0)
					{
						sampleValue = sample.X;
					}
					else if (project.ZendelorMeasureType == ChartPlotter.ZendelorMeasureType.Option1)
					{
						sampleValue = sample.Y;
					}
					// Rounds to the nearest of the 101 points. With a range of 0 to 1, a sample of
					// 0.504 gives 0.5 + 100 * 0.504 = 50.9, which is bin 50. Samples beyond three
					// sigma land outside 0 to 100 and are dropped by the next check.
					int bin = (int)(0.5 + (double)(binCount - 1) * (sampleValue - minimum) / (maximum - minimum));
					if (bin >= 0 && bin < binCount)
					{
						// Each sample adds 1 / (binWidth * N), so the densities times binWidth sum
						// to the fraction of samples inside the range.
						density[bin] += 1.0 / (binWidth * (double)terminal.Calculation.Points.Count);
					}
				}
			}
		}
		// All 101 points are added, including zero-valued ones; point l sits at minimum + l *
		// range / 100.
		for (int l = 0; l < binCount; l++)
		{
			Point item = new Point();
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(item);
			item.X = minimum + (double)l * (maximum - minimum) / (double)(binCount - 1);
			item.Y = density[l];
			string popup = Translator.Translate("Pdf") + "=" + ValueConverter.FormatNumberWithSettings(item.Y, true) + " " + ChartPlotter.GetZendelorMeasureName(project.ZendelorMeasureType) + "=" + ValueConverter.FormatNumberWithSettings(item.X, true);
			item.ValuePopupLabel = popup;
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	/// <summary>
	/// Plots each consequence in the risk category at index OptionFourteen as one point. X is its
	/// weight and Y is its terminal's frequency, cumulative or plain as ChoiceSet190 selects.
	/// </summary>
	public static void BuildConsequenceCurvePlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (!project.IsIndexed)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		ChartPlotter.PlotKind plotKind = project.ConsequencePlotKind;
		// PlotKind Option2 is replaced by Option3 for this plot, and the smoothing choice below
		// uses the replaced value.
		if (plotKind == ChartPlotter.PlotKind.Option2)
		{
			plotKind = ChartPlotter.PlotKind.Option3;
		}
		ChartPlotter.InitialiseGraph(plotKind, false, false, false, false);
		// Descriptions and Names are indexed by the category index OptionFourteen for the axis
		// title, plot title and popups.
		ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = project.Descriptions[project.OptionFourteen];
		ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = ChartPlotter.GetFrequencyMeasureName(project.ChoiceSet190);
		if (project.OptionThirteen)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.YaxisLeft.MinorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.YaxisLeft.MediumGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MinorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MediumGrid.GridOn = true;
		}
		ChartPlotter.PlotGraph.Design.Legend.Visible = false;
		// This count only decides whether to show the message; the point loop below filters by
		// category again.
		int consequenceCount = 0;
		for (int i = 0; i < project.ConsequenceCount(); i++)
		{
			ItemSettings consequence = project.GetConsequence(i);
			if (consequence.Index == project.OptionFourteen)
			{
				consequenceCount++;
			}
		}
		if (consequenceCount == 0)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No consequences defined in selected risk category");
		}
		string categoryName = project.Names[project.OptionFourteen];
		ChartPlotter.PlotGraph.Design.TitleTop.Text = ChartPlotter.GetConsequencePlotTypeName(ChartPlotter.ChoiceSet185.Option0);
		ChartPlotter.PlotGraph.Design.TitleTop.Text = categoryName + " " + ChartPlotter.PlotGraph.Design.TitleTop.Text;
		ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = true;
		ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		// Both axes use the Time axis type.
		ChartPlotter.PlotGraph.Design.XaxisBottom.Type = Axis.AxisType.Time;
		ChartPlotter.PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.Time;
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		Line line = new Line();
		if (plotKind == ChartPlotter.PlotKind.Availability || plotKind == ChartPlotter.PlotKind.Reliability)
		{
			line.Appearance.LineStyle.Smooth = SmoothType.Cubic;
		}
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = categoryName;
		if (project.IsIndexed)
		{
			for (int j = 0; j < project.ConsequenceCount(); j++)
			{
				ItemSettings consequence = project.GetConsequence(j);
				// A result of -1 means the consequence has no terminal to read, and it is skipped.
				int terminalIndex = project.ResolveGateIndex(j);
				if (consequence.Index == project.OptionFourteen && terminalIndex != -1)
				{
					EventTreeBranch terminal = project.GetPseudoGate(terminalIndex);
					double frequency = 0.0;
					if (project.ChoiceSet190 == ChartPlotter.ChoiceSet190.Option0)
					{
						frequency = terminal.Calculation.CumulativeFrequency;
					}
					else if (project.ChoiceSet190 == ChartPlotter.ChoiceSet190.Option1)
					{
						frequency = terminal.Calculation.FailureFrequency;
					}
					// Only a positive weight with a positive frequency makes a point, so a weight
					// of 0 leaves the consequence off the curve. Frequency stays 0 when
					// ChoiceSet190 is neither option.
					if (consequence.Weight > 0.0 && frequency > 0.0)
					{
						Point item = new Point();
						ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(item);
						item.X = consequence.Weight;
						item.Y = frequency;
						string frequencyText = ValueConverter.FormatNumberWithSettings(frequency, true);
						// The popup starts with the Title and falls back to Name when the Title is
						// empty.
						string popup = consequence.Title;
						if (popup.Length == 0)
						{
							popup = consequence.Name;
						}
						if (project.ChoiceSet190 == ChartPlotter.ChoiceSet190.Option0)
						{
							popup = popup + " " + Translator.Translate("Cumulative Frequency") + "=" + frequencyText;
						}
						else
						{
							popup = popup + " " + Translator.Translate("Frequency") + "=" + frequencyText;
						}
						popup = popup + " " + project.Descriptions[project.OptionFourteen] + "=" + ValueConverter.FormatNumberWithSettings(consequence.Weight, true);
						item.ValuePopupLabel = popup;
					}
				}
			}
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	/// <summary>
	/// Draws one line per consequence in category OptionSeventeen that has IsHidden set, plotting
	/// each terminal's timing items.
	/// </summary>
	public static void BuildTimeSeriesPlot()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (!project.IsIndexed)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
		}
		ChartPlotter.PlotKind plotKind = project.TimePlotKind;
		ChartPlotter.InitialiseGraph(plotKind, false, false, false, false);
		ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Time");
		ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Frequency");
		if (project.OptionFifteen)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
		}
		ChartPlotter.PlotGraph.Design.TitleTop.Text = ChartPlotter.GetConsequencePlotTypeName(ChartPlotter.ChoiceSet185.Option1);
		ChartPlotter.PlotGraph.Design.Legend.Visible = true;
		// With auto time scaling off, the X axis runs from 0 to project.Height.
		if (StartupSettings.Settings.screenPlotEnableAutoTimeScaling)
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = true;
		}
		else
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = false;
			ChartPlotter.PlotGraph.Design.XaxisBottom.Minimum = 0.0;
			ChartPlotter.PlotGraph.Design.XaxisBottom.Maximum = project.Height;
		}
		ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		if (project.OptionSixteen)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.Time;
		}
		SlotList slots = new SlotList();
		for (int i = 0; i < project.ConsequenceCount(); i++)
		{
			ItemSettings consequence = project.GetConsequence(i);
			// A consequence is plotted only when it is both in category OptionSeventeen and
			// flagged IsHidden.
			if (consequence.Index == project.OptionSeventeen && consequence.IsHidden)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, project, i, -1, -1);
				slots.Add(slot);
			}
		}
		if (slots.GetCount() == 0)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No consequences specified");
		}
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		// All lines are added first, so Lines[k] below lines up with slot k.
		for (int j = 0; j < slots.GetCount(); j++)
		{
			Line line = new Line();
			if (plotKind == ChartPlotter.PlotKind.Availability || plotKind == ChartPlotter.PlotKind.Reliability)
			{
				line.Appearance.LineStyle.Smooth = SmoothType.Cubic;
			}
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		}
		int colorIndex = 0;
		for (int k = 0; k < slots.GetCount(); k++)
		{
			// Colours cycle through colorPlotsPlotCount entries: with 3 colours, four lines use
			// entries 0, 1, 2, 0.
			Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colorIndex]);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Fill.ForeColor.FromColor(color);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.LineStyle.Color.FromColor(color);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Symbol.BackColor.FromColor(color);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			colorIndex++;
			if (colorIndex >= StartupSettings.Settings.colorPlotsPlotCount)
			{
				colorIndex = 0;
			}
			ObjectSlot slot = slots.GetAt(k);
			// Out-of-date results leave each line coloured but untitled and empty.
			if (slot.Kind == FaultTreeModel.ObjectType.CONSEQUENCE && project.IsIndexed)
			{
				string name = "";
				int itemCount = 0;
				ItemSettings consequence = project.GetConsequence(slot.Index);
				name = consequence.Name;
				// ResolveGateIndex is checked for -1 here, as in the consequence curve plot, and
				// such a consequence gets an empty line.
				int terminalIndex = project.ResolveGateIndex(slot.Index);
				EventTreeBranch terminal = null;
				if (terminalIndex != -1)
				{
					terminal = project.GetPseudoGate(terminalIndex);
					itemCount = terminal.GetItemCount();
				}
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Appearance.Title = name;
				// itemCount stays 0 when there is no terminal, so this loop never reads the null
				// terminal.
				for (int l = 0; l < itemCount; l++)
				{
					Point item = new Point();
					ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[k].Add(item);
					BranchTiming timing = null;
					timing = terminal.GetItem(l);
					// X takes the timing's Maximum and Y its End.
					item.X = timing.Maximum;
					item.Y = timing.End;
					string popup = "";
					popup = name + " " + Translator.Translate("Value=") + ValueConverter.FormatNumberWithSettings(item.Y, true);
					item.ValuePopupLabel = popup;
				}
			}
		}
		// For PlotKind Option3 the lines are reordered by their last value, after all points are
		// filled.
		if (plotKind == ChartPlotter.PlotKind.Option3)
		{
			ChartPlotter.SortLinesByLastValue(ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines);
		}
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}
}
