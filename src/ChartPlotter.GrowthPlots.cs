/*
 * Builds reliability-growth charts on the shared static PlotGraph for the growth set that the
 * current project has selected. ShowFailurePlot draws a log-log scatter of observed points, with
 * an optional fitted line. ShowIntensityPlot samples a power-law intensity or MTTF curve on linear
 * axes. Both call InitialiseGraph first, then call WriteParameterInfo to fill the legend labels,
 * fix the axis ranges, call LoadLocations and set IsGraphLoaded. Each point's Priority field marks
 * it as usable between passes. The message paths set ShowMessage and StatusMessage but still load
 * the graph, and RefreshPlot2 dispatches ChoiceSet192 plots elsewhere.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Data;
using ReliabilityWorkbench;

internal partial class ChartPlotter
{
	/// <summary>
	/// Maps a ChoiceSet191 value to its translated title; any unmatched value returns an empty
	/// string, so a title built from it ends in a bare trailing space.
	/// </summary>
	public static string PlotTypeName(ChartPlotter.ChoiceSet191 plotType) 
	{
		if (plotType == ChartPlotter.ChoiceSet191.Option0)
		{
			return Translator.Translate("Cumulative Number of Failures");
		}

		if (plotType == ChartPlotter.ChoiceSet191.Option1)
		{
			return Translator.Translate("Failure Intensity");
		}

		if (plotType == ChartPlotter.ChoiceSet191.Option2)
		{
			return Translator.Translate("Mean Time to Failure");
		}

		if (plotType == ChartPlotter.ChoiceSet191.Option3)
		{
			return Translator.Translate("Unreliability");
		}
        
        return "";
	}

	/// <summary>
	/// Plots in natural-log space on both axes. X is log(MaxValue) and Y is log(Weight) or
	/// log(Limit), and the axis labels are turned back into raw values with Exp. Only points with
	/// IsEnabled false, MinValue above zero and Weight above zero are drawn.
	/// </summary>
	public static void ShowFailurePlot(ChartPlotter.ChoiceSet191 plotType) 
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// The graph is reset before the selection is checked, so even the early message-only
		// returns show a freshly initialised graph.
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option6, false, false, false, true);
		// A SyncGeneration of -1 means no growth set is selected. The early exit still calls
		// LoadLocations and sets IsGraphLoaded so the message is displayed.
		if (project.SyncGeneration == -1)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No Growth Set Selected");
			ChartPlotter.PlotGraph.LoadLocations();
			ChartPlotter.IsGraphLoaded = true;
			return;
		}
		else
		{
			ReliabilityAnalysis growthSet = project.GetGrowthSet(project.SyncGeneration);
			// Power-law models reject Option3 (Unreliability) here; CrowDiscrete and any other
			// model fall through to plotting.
			if (growthSet.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthSet.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw)
			{
				if (plotType == ChartPlotter.ChoiceSet191.Option3)
				{
					ChartPlotter.ShowMessage = true;
					ChartPlotter.StatusMessage = Translator.Translate("Invalid plot type for selected method");
					ChartPlotter.PlotGraph.LoadLocations();
					ChartPlotter.IsGraphLoaded = true;
					return;
				}
			}

			// Only Option0 gets the failure-count axis titles and the Option0 title; every other
			// plot type gets the trials axis titles and the Option3 title.
			if (plotType == ChartPlotter.ChoiceSet191.Option0)
			{
				ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Time/Trials");
				ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Number of Failures");
			}
			else
			{
				ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Trials");
				ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Unreliablity");
			}

			ChartPlotter.PlotGraph.Design.YaxisLeft.Type = Axis.AxisType.UserDefined;
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = false;
			if (plotType == ChartPlotter.ChoiceSet191.Option0)
			{
				ChartPlotter.PlotGraph.Design.TitleTop.Text = growthSet.Name + " " + ChartPlotter.PlotTypeName(ChartPlotter.ChoiceSet191.Option0);
			}
			else
			{
				ChartPlotter.PlotGraph.Design.TitleTop.Text = growthSet.Name + " " + ChartPlotter.PlotTypeName(ChartPlotter.ChoiceSet191.Option3);
			}

			// Fixes the Y axis width at 0.6 with zero height, unlike the intensity plot, which
			// scales the existing width.
			SizeF sizeF = new SizeF(0.6f, 0f);
			ChartPlotter.PlotGraph.Design.YaxisLeft.Size = sizeF;
			if (StartupSettings.Settings.screenPlotPopUpText)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
			}

			// IsValid is read again at each later step rather than cached, so whatever state
			// BuildSortedPoints leaves decides whether the fitted line is drawn.
			if (!growthSet.IsValid)
			{
				growthSet.BuildSortedPoints();
			}

			// Group 0 holds the observed points and group 1 the fitted line. Group 1 only gets a
			// Line when the set is valid, and fit points are only added under that same check.
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
			ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines.Clear();
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Calbezo.Reporting.Graphs.Data.Line());
			System.Drawing.Color foreColor = System.Drawing.Color.Red;
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(foreColor);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(foreColor);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(foreColor);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(System.Drawing.Color.Black);
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.Type = Symbol.SymbolType.Circle;
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.Size = 0.06f;
			if (growthSet.IsValid)
			{
				ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines.Add(new Calbezo.Reporting.Graphs.Data.Line());
				foreColor = System.Drawing.Color.Red;
				ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(foreColor);
				ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.LineStyle.Color.FromColor(foreColor);
				ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(foreColor);
				ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(System.Drawing.Color.Black);
			}

			// The first pass marks usable points with Priority 1 and counts them, so the Sorter
			// below can be sized exactly. Weight must be positive because its log is plotted for
			// Option0.
			int pointCount = 0;
			for (int i = 0; i < growthSet.GetPointCount(); i++)
			{
				ApportionmentState entry = growthSet.GetPoint(i);
				entry.Priority = 0;
				if (!entry.IsEnabled && entry.MinValue > 0.0 && entry.Weight > 0.0)
				{
					entry.Priority = 1;
					pointCount++;
				}
			}
			// Zero points only sets a message; the method carries on, the plotting loops do
			// nothing, and the axes fall back to their default ranges.
			if (pointCount == 0)
			{
				ChartPlotter.ShowMessage = true;
				ChartPlotter.StatusMessage = Translator.Translate("No data");
			}

			// The second pass resets the counter and fills the slots in the same order as the
			// first. Each value is keyed by log(MaxValue), and each ObjectSlot carries row i so
			// the original point can be found again after sorting.
			Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, pointCount);
			pointCount = 0;
			for (int i = 0; i < growthSet.GetPointCount(); i++)
			{
				ApportionmentState entry = growthSet.GetPoint(i);
				if (entry.Priority == 1)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSET, project, project.SyncGeneration, i, 0);
					double logTime = Math.Log(entry.MaxValue);
					sorter.SetValue(pointCount, slot, logTime);
					pointCount++;
				}
			}
			sorter.SortValues();
			// These start values are overwritten at j == 0. With no points, X stays 0..0 and Y
			// stays 1..1, and these are later widened to 0..1 and 1..2.
			double minX = 0.0;
			double maxX = 0.0;
			double maxY = 1.0;
			double minY = 1.0;
			for (int j = 0; j < pointCount; j++)
			{
				Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(point);
				ObjectSlot slot = sorter.GetTag(j);
				ApportionmentState entry = growthSet.GetPoint(slot.Row);
				point.X = sorter.GetDouble(j);
				string valuePopupLabel;
				// Option0 plots log of the cumulative failure count, Weight; every other type
				// plots log(Limit), labelled F(t). The popup shows the raw values, not the logs.
				if (plotType == ChartPlotter.ChoiceSet191.Option0)
				{
					point.Y = Math.Log(entry.Weight);
					valuePopupLabel = Translator.Translate("t=") + entry.MaxValue.ToString() + ", " + Translator.Translate("N(t)=") + entry.Weight.ToString();
				}
				else
				{
					point.Y = Math.Log(entry.Limit);
					valuePopupLabel = Translator.Translate("t=") + entry.MaxValue.ToString() + ", " + Translator.Translate("F(t)=") + entry.Limit.ToString();
				}
				point.ValuePopupLabel = valuePopupLabel;
				if (j == 0 || point.X < minX)
				{
					minX = point.X;
				}
				if (j == 0 || point.X > maxX)
				{
					maxX = point.X;
				}
				if (j == 0 || point.Y < minY)
				{
					minY = point.Y;
				}
				if (j == 0 || point.Y > maxY)
				{
					maxY = point.Y;
				}
			}

			// At least two points are needed because the Option0 fit runs from the first to the
			// last sorted X value.
			if (growthSet.IsValid && pointCount >= 2)
			{
				if (growthSet.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthSet.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw || growthSet.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
				{
					if (plotType == ChartPlotter.ChoiceSet191.Option0)
					{
						// In log-log space log(Scale·t^Shape) = log Scale + Shape·log t is a
						// straight line, so two endpoints are enough. For example, Scale 0.5,
						// Shape 0.8 and logTime 2 give Y = -0.693 + 1.6 ≈ 0.907.
						for (int k = 0; k < 2; k++)
						{
							Calbezo.Reporting.Graphs.Data.Point fitPoint = new Calbezo.Reporting.Graphs.Data.Point();
							ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines[0].Add(fitPoint);
							double logTime;
							if (k == 0)
							{
								logTime = sorter.GetDouble(0);
							}
							else
							{
								logTime = sorter.GetDouble(pointCount - 1);
							}
							fitPoint.X = logTime;
							fitPoint.Y = Math.Log(growthSet.Scale * Math.Pow(Math.Exp(logTime), growthSet.Shape));
						}
					}
					else
					{
						// Joins the sorted observed log(Limit) values into a line. Because
						// power-law models already returned for Option3, this branch is only
						// reached for CrowDiscrete.
						if (plotType == ChartPlotter.ChoiceSet191.Option3)
						{
							for (int l = 0; l < sorter.ItemCount; l++)
							{
								Calbezo.Reporting.Graphs.Data.Point fitPoint = new Calbezo.Reporting.Graphs.Data.Point();
								ChartPlotter.PlotGraph.Design.DataGroups[1].Data.Lines[0].Add(fitPoint);
								ObjectSlot slot = sorter.GetTag(l);
								ApportionmentState entry = growthSet.GetPoint(slot.Row);
								fitPoint.X = sorter.GetDouble(l);
								fitPoint.Y = Math.Log(entry.Limit);
							}
						}
					}
				}
			}

			// When ShowPoints is false, the stored axis limits replace the data-derived X range
			// after being converted to log. A non-positive limit keeps the data-derived bound on
			// that side.
			if (!growthSet.ShowPoints)
			{
				double axisMin = growthSet.AxisMinX;
				double axisMax = growthSet.AxisMaxX;
				if (axisMin > 0.0)
				{
					minX = Math.Log(axisMin);
				}
				if (axisMax > 0.0)
				{
					maxX = Math.Log(axisMax);
				}
			}
			// Called before the ranges are fixed; it only fills the legend labels and does not
			// touch the axes.
			ChartPlotter.WriteParameterInfo(growthSet);
			// A degenerate or inverted range is widened by one log unit so the axis minimum stays
			// below its maximum.
			if (maxX <= minX)
			{
				maxX = minX + 1.0;
			}
			if (maxY <= minY)
			{
				maxY = minY + 1.0;
			}
			ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = false;
			ChartPlotter.PlotGraph.Design.XaxisBottom.Minimum = minX;
			ChartPlotter.PlotGraph.Design.XaxisBottom.Maximum = maxX;
			ChartPlotter.PlotGraph.Design.XaxisBottom.Type = Axis.AxisType.UserDefined;
			// Places four labels at thirds of the log range, each showing Exp of its position so
			// the axis reads in original units. For example, minX 0 and maxX 3 give positions 0,
			// 1, 2 and 3, labelled about 1, 2.718, 7.389 and 20.09.
			for (int m = 0; m < 4; m++)
			{
				double logValue = minX + m * (maxX - minX) / 3.0;
				double value = Math.Exp(logValue);
				AxisUserDefinedLabel axisUserDefinedLabel = new AxisUserDefinedLabel(logValue, ValueConverter.FormatNumberWithSettings(value, true));
				ChartPlotter.PlotGraph.Design.XaxisBottom.UserDefinedLabels.Add(axisUserDefinedLabel);
			}

			ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = false;
			ChartPlotter.PlotGraph.Design.YaxisLeft.Minimum = minY;
			ChartPlotter.PlotGraph.Design.YaxisLeft.Maximum = maxY;
			ChartPlotter.PlotGraph.Design.XaxisBottom.Type = Axis.AxisType.UserDefined;
			// Same four-label scheme for Y. For example, minY 0 and maxY 3 give positions 0, 1, 2
			// and 3, labelled about 1, 2.718, 7.389 and 20.09.
			for (int n = 0; n < 4; n++)
			{
				double logValue = minY + n * (maxY - minY) / 3.0;
				double value = Math.Exp(logValue);
				AxisUserDefinedLabel axisUserDefinedLabel = new AxisUserDefinedLabel(logValue, ValueConverter.FormatNumberWithSettings(value, true));
				ChartPlotter.PlotGraph.Design.YaxisLeft.UserDefinedLabels.Add(axisUserDefinedLabel);
			}

			ChartPlotter.PlotGraph.Design.Legend.Visible = true;
			ChartPlotter.PlotGraph.Design.Legend.Title.Visible = false;
			ChartPlotter.PlotGraph.Design.DataGroups[0].ShowInLegend = false;
			ChartPlotter.PlotGraph.Design.DataGroups[1].ShowInLegend = false;
			// Widens the legend by PlotScale and keeps its height.
			ChartPlotter.PlotGraph.Design.Legend.Size = new SizeF(ChartPlotter.PlotGraph.Design.Legend.Size.Width * ChartPlotter.PlotScale, ChartPlotter.PlotGraph.Design.Legend.Size.Height);
			ChartPlotter.GraphLoaded = true;
			ChartPlotter.PlotGraph.LoadLocations();
			ChartPlotter.IsGraphLoaded = true;
			return;
		}
	}

	/// <summary>
	/// Draws the fitted power-law intensity z(t), or its reciprocal MTTF for Option2, as a
	/// 101-point curve on linear axes. CrowDiscrete is rejected, and the curve is only drawn for
	/// PowerLaw and GroupedPowerLaw when the set is valid and has data.
	/// </summary>
	public static void ShowIntensityPlot(ChartPlotter.ChoiceSet191 plotType) 
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ChartPlotter.InitialiseGraph(ChartPlotter.PlotKind.Option0, false, false, false, false);
		if (project.SyncGeneration == -1)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("No Growth Set Selected");
			ChartPlotter.PlotGraph.LoadLocations();
			ChartPlotter.IsGraphLoaded = true;
			return;
		}

		ReliabilityAnalysis growthSet = project.GetGrowthSet(project.SyncGeneration);
		if (growthSet.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Invalid plot type for selected method");
			ChartPlotter.PlotGraph.LoadLocations();
			ChartPlotter.IsGraphLoaded = true;
			return;
		}

		// The axis titles are set from plotType: Option1 gets the intensity title, and every other
		// type gets the MTTF title.
		ChartPlotter.PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Time");
		if (plotType == ChartPlotter.ChoiceSet191.Option1)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Failure Intensity");
		}
		else
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.Title.Text = Translator.Translate("Mean Time to Failure");
		}

		// Grid lines are switched on only when the growth set asks for them; otherwise
		// InitialiseGraph's setting is kept.
		if (growthSet.ShowGrid)
		{
			ChartPlotter.PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			ChartPlotter.PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
		}
        
		ChartPlotter.PlotGraph.Design.TitleTop.Text = growthSet.Name + " " + ChartPlotter.PlotTypeName(plotType);
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}

		if (!growthSet.IsValid)
		{
			growthSet.BuildSortedPoints();
		}

		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Calbezo.Reporting.Graphs.Data.Line());
		System.Drawing.Color foreColor = System.Drawing.Color.Red;
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(foreColor);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(foreColor);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(foreColor);
		ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(System.Drawing.Color.Black);
		double minX = 0.0;
		double minY = 0.0;
		double maxX = 0.0;
		double maxY = 0.0;
		int pointCount = 0;
		// The X range runs from 0 up to the largest MinValue among points with IsEnabled false and
		// a positive MinValue. This pass does not require a positive Weight.
		for (int i = 0; i < growthSet.GetPointCount(); i++)
		{
			ApportionmentState entry = growthSet.GetPoint(i);
			entry.Priority = 0;
			if (!entry.IsEnabled && entry.MinValue > 0.0)
			{
				if (pointCount == 0 || entry.MinValue > maxX)
				{
					maxX = entry.MinValue;
				}
				entry.Priority = 1;
				pointCount++;
			}
		}
		// When ShowLegend is false, the X range comes from AxisMinY and AxisMaxY instead of the
		// data.
		if (!growthSet.ShowLegend)
		{
			minX = growthSet.AxisMinY;
			maxX = growthSet.AxisMaxY;
		}
		// An invalid set shows "Calculation out-of-date", and a valid set with no points shows "No
		// data"; neither stops the method.
		if (!growthSet.IsValid)
		{
			ChartPlotter.ShowMessage = true;
			ChartPlotter.StatusMessage = Translator.Translate("Calculation out-of-date");
		}
		else
		{
			if (pointCount == 0)
			{
				ChartPlotter.ShowMessage = true;
				ChartPlotter.StatusMessage = Translator.Translate("No data");
			}
		}

		if (growthSet.IsValid && pointCount > 0 && (growthSet.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthSet.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw))
		{
			// Samples 101 times at 1% steps, including both ends. A time of exactly zero is nudged
			// by half a step because Pow(0, Shape - 1) is infinite when Shape is below 1. For
			// example, minX 0 and maxX 200 give a first time of 1.0, then 2, 4 and onward.
			for (int j = 0; j < 101; j++)
			{
				Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
				ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(point);
				double time = minX + j * 0.01 * (maxX - minX);
				if (time == 0.0)
				{
					time += 0.005 * (maxX - minX);
				}
				// Scale·Shape·t^(Shape-1) is the derivative of the Scale·t^Shape cumulative curve.
				// For example, Scale 0.5, Shape 0.5 and t 4 give 0.125, and Option2 turns this
				// into an MTTF of 8.
				double intensity = growthSet.Scale * growthSet.Shape * Math.Pow(time, growthSet.Shape - 1.0);
				if (plotType == ChartPlotter.ChoiceSet191.Option2)
				{
					intensity = 1.0 / intensity;
				}
				point.Y = intensity;
				point.X = time;
				// The Y range comes only from the curve samples; minY and maxY start at 0 and are
				// overwritten at j == 0.
				if (j == 0 || point.Y < minY)
				{
					minY = point.Y;
				}
				if (j == 0 || point.Y > maxY)
				{
					maxY = point.Y;
				}
				string valuePopupLabel = "";
				if (plotType == ChartPlotter.ChoiceSet191.Option1)
				{
					valuePopupLabel = Translator.Translate("t=") + ValueConverter.FormatNumberWithSettings(time, true) + ", " + Translator.Translate("z(t)=") + ValueConverter.FormatNumberWithSettings(point.Y, true);
				}
				else
				{
					valuePopupLabel = Translator.Translate("t=") + time.ToString() + ", " + Translator.Translate("MTTF=") + ValueConverter.FormatNumberWithSettings(point.Y, true);
				}
				point.ValuePopupLabel = valuePopupLabel;
			}
		}
		// Re-marks priorities with the stricter test that also needs a positive Weight, then sorts
		// the marked rows by raw MaxValue, with no log this time.
		pointCount = 0;
		for (int k = 0; k < growthSet.GetPointCount(); k++)
		{
			ApportionmentState entry = growthSet.GetPoint(k);
			entry.Priority = 0;
			if (!entry.IsEnabled && entry.MinValue > 0.0 && entry.Weight > 0.0)
			{
				entry.Priority = 1;
				pointCount++;
			}
		}
		Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, pointCount);
		pointCount = 0;
		for (int l = 0; l < growthSet.GetPointCount(); l++)
		{
			ApportionmentState entry = growthSet.GetPoint(l);
			if (entry.Priority == 1)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSET, project, project.SyncGeneration, l, 0);
				sorter.SetValue(pointCount, slot, entry.MaxValue);
				pointCount++;
			}
		}
		sorter.SortValues();
		int[] uniqueRows = new int[pointCount];
		double lastValue = 0.0;
		int uniqueCount = 0;
		for (int m = 0; m < pointCount; m++)
		{
			ObjectSlot slot = sorter.GetTag(m);
			ApportionmentState entry = growthSet.GetPoint(slot.Row);
			if (entry.MinValue != lastValue)
			{
				uniqueRows[uniqueCount] = slot.Row;
				uniqueCount++;
			}
		}
		// Stored Y limits replace the curve-derived range when the matching flag is false: OffsetX
		// and ScaleX for Option1, OffsetY and ScaleY for Option2.
		if (plotType == ChartPlotter.ChoiceSet191.Option1 && !growthSet.ShowTrends)
		{
			minY = growthSet.OffsetX;
			maxY = growthSet.ScaleX;
		}
		else
		{
			if (plotType == ChartPlotter.ChoiceSet191.Option2 && !growthSet.ShowBounds)
			{
				minY = growthSet.OffsetY;
				maxY = growthSet.ScaleY;
			}
		}
		ChartPlotter.WriteParameterInfo(growthSet);
		// Widens any degenerate range by one unit so each axis keeps a minimum below its maximum.
		if (maxX <= minX)
		{
			maxX = minX + 1.0;
		}
		if (maxY <= minY)
		{
			maxY = minY + 1.0;
		}
		ChartPlotter.PlotGraph.Design.XaxisBottom.AutoScale = false;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Minimum = minX;
		ChartPlotter.PlotGraph.Design.XaxisBottom.Maximum = maxX;
		ChartPlotter.PlotGraph.Design.YaxisLeft.AutoScale = false;
		ChartPlotter.PlotGraph.Design.YaxisLeft.Minimum = minY;
		ChartPlotter.PlotGraph.Design.YaxisLeft.Maximum = maxY;
		// Widens the Y axis by 20% of its current width and keeps its height.
		ChartPlotter.PlotGraph.Design.YaxisLeft.Size = new SizeF(ChartPlotter.PlotGraph.Design.YaxisLeft.Size.Width * 1.2f, ChartPlotter.PlotGraph.Design.YaxisLeft.Size.Height);
		ChartPlotter.PlotGraph.Design.Legend.Visible = true;
		ChartPlotter.PlotGraph.Design.Legend.Title.Visible = false;
		ChartPlotter.PlotGraph.Design.DataGroups[0].ShowInLegend = false;
		ChartPlotter.PlotGraph.Design.Legend.Size = new SizeF(ChartPlotter.PlotGraph.Design.Legend.Size.Width * ChartPlotter.PlotScale, ChartPlotter.PlotGraph.Design.Legend.Size.Height);
		ChartPlotter.GraphLoaded = true;
		ChartPlotter.PlotGraph.LoadLocations();
		ChartPlotter.IsGraphLoaded = true;
	}

	/// <summary>
	/// Marks the layout dirty and fills PlotLabels through AllocateLegend, with a slot count chosen
	/// per model; indices that are not assigned keep whatever AllocateLegend left there. An invalid
	/// set gets only the model name.
	/// </summary>
	public static void WriteParameterInfo(ReliabilityAnalysis growthSet) 
	{
		ChartPlotter.IsLayoutDirty = true;
		string modelName = ReliabilityAnalysis.GetModelName(growthSet.Model);
		Calbezo.Reporting.Drawing.Color black = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Black);
		// Parameter rows use the Symbol font, which draws the Latin letters "l", "b" and "e" as
		// Greek glyphs.
		Calbezo.Reporting.Drawing.Font symbolFont = new Calbezo.Reporting.Drawing.Font("Symbol", 8.25f, System.Drawing.FontStyle.Regular, black);
		if (!growthSet.IsValid)
		{
			ChartPlotter.AllocateLegend(1);
			ChartPlotter.PlotLabels[0] = modelName;
			
			return;
		}
        
		// PowerLaw allocates 18 slots and writes indices up to 15.
		if (growthSet.Model == ReliabilityAnalysis.ModelKind.PowerLaw)
		{
			ChartPlotter.AllocateLegend(18);
			ChartPlotter.PlotLabels[0] = modelName;
			ChartPlotter.PlotLabels[2] = "l: " + ValueConverter.FormatNumberWithSettings(growthSet.Scale, true);
			ChartPlotter.legendFonts[2] = symbolFont;
			ChartPlotter.PlotLabels[3] = "b: " + ValueConverter.FormatNumberWithSettings(growthSet.Shape, true);
			ChartPlotter.legendFonts[3] = symbolFont;
			ChartPlotter.PlotLabels[5] = Translator.Translate("U") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.TestStatistic, true);
			ChartPlotter.PlotLabels[6] = Translator.Translate("Critical value") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.CriticalValue, true);
			// Trend verdict: U below -critical is "Positive growth", U above +critical is
			// "Negative growth", and anything in between is "Failed" in red. For example, with a
			// critical value of 1.96, U = -2.5 gives positive growth and U = 0.3 fails.
			if (growthSet.TestStatistic < -growthSet.CriticalValue)
			{
				ChartPlotter.PlotLabels[7] = Translator.Translate("Positive growth");
			}
			else
			{
				if (growthSet.TestStatistic > growthSet.CriticalValue)
				{
					ChartPlotter.PlotLabels[7] = Translator.Translate("Negative growth");
				}
				else
				{
					ChartPlotter.PlotLabels[7] = Translator.Translate("Failed");
					// Changes the colour of the font object already held at index 7, rather than
					// assigning a new font.
					ChartPlotter.legendFonts[7].Color = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Red);
				}
			}

			ChartPlotter.PlotLabels[9] = Translator.Translate("Goodness of fit");
			ChartPlotter.PlotLabels[10] = Translator.Translate("Cramér-von Mises") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.FitStatistic, true);
			ChartPlotter.PlotLabels[11] = Translator.Translate("Critical value") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.CriticalStatistic, true);
			// The goodness-of-fit check passes when FitStatistic is at or below CriticalStatistic,
			// so equality counts as passing.
			if (growthSet.FitStatistic <= growthSet.CriticalStatistic)
			{
				ChartPlotter.PlotLabels[12] = Translator.Translate("Passed");
			}
			else
			{
				ChartPlotter.PlotLabels[12] = Translator.Translate("Failed");
				ChartPlotter.legendFonts[12].Color = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Red);
			}
			ChartPlotter.PlotLabels[14] = Translator.Translate("Beta lower bound") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.UpperBound, true);
			ChartPlotter.PlotLabels[15] = Translator.Translate("Beta upper bound") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.LowerBound, true);
			return;
		}

		// GroupedPowerLaw allocates 16 slots. Its chi-square trend row passes only when the
		// statistic exceeds the critical value, the opposite direction to the fit check below it.
		if (growthSet.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw)
		{
			ChartPlotter.AllocateLegend(16);
			ChartPlotter.PlotLabels[0] = modelName;
			ChartPlotter.PlotLabels[2] = "l: " + ValueConverter.FormatNumberWithSettings(growthSet.Scale, true);
			ChartPlotter.legendFonts[2] = symbolFont;
			ChartPlotter.PlotLabels[3] = "b: " + ValueConverter.FormatNumberWithSettings(growthSet.Shape, true);
			ChartPlotter.legendFonts[3] = symbolFont;
			ChartPlotter.PlotLabels[5] = "X^2: " + ValueConverter.FormatNumberWithSettings(growthSet.ChiSquareStatistic, true);
			ChartPlotter.PlotLabels[6] = Translator.Translate("Critical value") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.CriticalValue, true);
			if (growthSet.ChiSquareStatistic > growthSet.CriticalValue)
			{
				ChartPlotter.PlotLabels[7] = Translator.Translate("Passed");
			}
			else
			{
				ChartPlotter.PlotLabels[7] = Translator.Translate("Failed");
				ChartPlotter.legendFonts[7].Color = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Red);
			}

			ChartPlotter.PlotLabels[9] = Translator.Translate("Goodness of fit");
			ChartPlotter.PlotLabels[10] = "X^2: " + ValueConverter.FormatNumberWithSettings(growthSet.FitStatistic, true);
			ChartPlotter.PlotLabels[11] = Translator.Translate("Critical value") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.CriticalStatistic, true);
			if (growthSet.FitStatistic <= growthSet.CriticalStatistic)
			{
				ChartPlotter.PlotLabels[12] = Translator.Translate("Passed");
			}
			else
			{
				ChartPlotter.PlotLabels[12] = Translator.Translate("Failed");
				ChartPlotter.legendFonts[12].Color = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Red);
			}

			ChartPlotter.PlotLabels[14] = Translator.Translate("Beta lower bound") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.UpperBound, true);
			ChartPlotter.PlotLabels[15] = Translator.Translate("Beta upper bound") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.LowerBound, true);
			return;
		}

		// CrowDiscrete allocates 8 slots and has no pass or fail rows. A valid set of any other
		// model gets no legend allocation from this method.
		if (growthSet.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
		{
			ChartPlotter.AllocateLegend(8);
			ChartPlotter.PlotLabels[0] = modelName;
			ChartPlotter.PlotLabels[2] = "l: " + ValueConverter.FormatNumberWithSettings(growthSet.Scale, true);
			ChartPlotter.legendFonts[2] = symbolFont;
			ChartPlotter.PlotLabels[3] = "b: " + ValueConverter.FormatNumberWithSettings(growthSet.Shape, true);
			ChartPlotter.legendFonts[3] = symbolFont;
			ChartPlotter.PlotLabels[5] = Translator.Translate("Fitness Function") + ": " + ValueConverter.FormatNumberWithSettings(growthSet.VarianceEstimate, true);
			ChartPlotter.PlotLabels[7] = "e: " + ValueConverter.FormatNumberWithSettings(growthSet.FitError, true);
			ChartPlotter.legendFonts[7] = symbolFont;
		}
	}

	/// <summary>
	/// Dispatches on the project's ChoiceSet192. An unknown value only sets an untranslated status
	/// message, and the picture box is invalidated in every case so it repaints.
	/// </summary>
	public static void RefreshPlot2() 
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (project.ChoiceSet192 == ChartPlotter.ChoiceSet192.Option0)
		{
			ChartPlotter.ShowWeibullPlot();
		}
		else
		{
			if (project.ChoiceSet192 == ChartPlotter.ChoiceSet192.Option1 || project.ChoiceSet192 == ChartPlotter.ChoiceSet192.Option2)
			{
				ChartPlotter.ShowReliabilityPlot(project.ChoiceSet192);
			}
			else
			{
				ChartPlotter.ShowMessage = true;
				ChartPlotter.StatusMessage = "Invalid plot type";
			}
		}
		ChartPlotter.plotPictureBox.Invalidate();
	}

	/// <summary>
	/// Always returns 3.
	/// </summary>
	public static int GetDefaultPageCount() 
	{
		return 3;
	}

	/// <summary>
	/// Maps a ChoiceSet192 value to its translated title; any unmatched value returns an empty
	/// string.
	/// </summary>
	public static string ProbabilityPlotTypeName(ChartPlotter.ChoiceSet192 plotType) 
	{
		if (plotType == ChartPlotter.ChoiceSet192.Option0)
		{
			return Translator.Translate("Cumulative Probability");
		}

		if (plotType == ChartPlotter.ChoiceSet192.Option1)
		{
			return Translator.Translate("Failure Rate");
		}

		if (plotType == ChartPlotter.ChoiceSet192.Option2)
		{
			return Translator.Translate("Probability Density Function");
		}

		return "";
	}
}
