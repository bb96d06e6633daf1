/*
 * Draws Weibull analysis charts for the current project's selected set into the shared PlotGraph:
 * a linearised probability plot with log-log axes, a failure-rate or pdf curve against linear
 * time, and the legend text that goes with each. Both plot methods follow the same order:
 * InitialiseGraph, an early exit with a status message when no set is chosen, axis and series
 * setup, sample filtering through the Rank flag and a Sorter, curve generation, UpdateLegend, axis
 * ranges, then LoadLocations and IsGraphLoaded. They share static state: PlotGraph, ShowMessage
 * and StatusMessage, GraphLoaded and IsGraphLoaded, and the PlotLabels and legendFonts arrays that
 * UpdateLegend fills. The remaining methods pick a profile plot to redraw and map ChoiceSet194
 * values to display names.
 */
using System;
using ReliabilityWorkbench;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Data;
using System.Collections;
using Calbezo.Licensing;
using System.Windows.Forms;
using Calbezo.Reporting;
using Calbezo.Database;
using Color = System.Drawing.Color;
using DataPoint = Calbezo.Reporting.Graphs.Data.Point;

internal partial class ChartPlotter
{
	/// <summary>
	/// Builds the probability plot, where X is ln(time) and Y is ln(ln(1/R)) for each eligible
	/// sample, so a two-parameter Weibull fit appears as a straight line of slope ShapeParameter.
	/// Group 0 holds the sample points (red raw, blue shifted by the location parameter), and group
	/// 1 holds the fitted curves.
	/// </summary>
	public static void ShowWeibullPlot()
	{
        FaultTreeModel compCollection = StartupManager.GetCurrentProject();
		InitialiseGraph(PlotKind.Reliability, false, false, false, true); 
		// A TemplateRevision of -1 means no set is selected; the chart is still laid out and
		// flagged as loaded so the message can be shown.
		if (compCollection.TemplateRevision == -1)
		{
			ShowMessage = true;
            StatusMessage = Translator.Translate("No Weibull Set Selected");
			PlotGraph.LoadLocations();
			IsGraphLoaded = true;
			return;
		}
		WeibullAnalysis weibullSet = compCollection.GetWeibullSet(compCollection.TemplateRevision);
        ((TextFrameless)((Axis)PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Time");
        ((TextFrameless)((Axis)PlotGraph.Design.YaxisLeft).Title).Text = Translator.Translate("Unreliability (%)");
		((Axis)PlotGraph.Design.YaxisLeft).Type = Axis.AxisType.LogLog;
		// Adds 16 percentage ticks on the Y axis at ln(ln(100/(100−p))). Index 15 keeps the
		// default 99.9. For example, p = 50 gives ln(ln 2) ≈ −0.367, and p = 99.9 gives ln(ln
		// 1000) ≈ 1.933.
		for (int i = 0; i < 16; i++)
		{
			double num = 99.9;
			if (i == 0)
			{
				num = 0.1;
			}
			else if (i == 1)
			{
				num = 0.2;
			}
			else if (i == 2)
			{
				num = 0.3;
			}
			else if (i == 3)
			{
				num = 0.5;
			}
			else if (i == 4)
			{
				num = 1.0;
			}
			else if (i == 5)
			{
				num = 2.0;
			}
			else if (i == 6)
			{
				num = 3.0;
			}
			else if (i == 7)
			{
				num = 5.0;
			}
			else if (i == 8)
			{
				num = 10.0;
			}
			else if (i == 9)
			{
				num = 20.0;
			}
			else if (i == 10)
			{
				num = 30.0;
			}
			else if (i == 11)
			{
				num = 50.0;
			}
			else if (i == 12)
			{
				num = 70.0;
			}
			else if (i == 13)
			{
				num = 90.0;
			}
			else if (i == 14)
			{
				num = 99.0;
			}
			// The tick position passes through float, so it carries only single precision.
			double num2 = (float)(Math.Log(Math.Log(100.0 / (100.0 - num))));
			AxisUserDefinedLabel locationMarker = new AxisUserDefinedLabel(num2, num.ToString());
			((Axis)PlotGraph.Design.YaxisLeft).UserDefinedLabels.Add(locationMarker);
		}
		((Axis)PlotGraph.Design.YaxisLeft).MajorGrid.GridOn = true;
		((Axis)PlotGraph.Design.XaxisBottom).MajorGrid.GridOn = false;
		((TextFrameless)PlotGraph.Design.TitleTop).Text = weibullSet.Title + " " + ProbabilityPlotTypeName(ChoiceSet192.Option0);
		// Sets a fixed width for the Y axis area, which holds the percentage labels.
		SizeF sizeF_ = new SizeF(0.6f, 0f);
		((Location)PlotGraph.Design.YaxisLeft).Size = sizeF_;
        if (StartupSettings.Settings.screenPlotPopUpText)
        {
		    ((Location)PlotGraph.Design.DataGroups[0].ValuePopup).Visible = true;
        }
		if (!weibullSet.IsFitted)
		{
			weibullSet.BuildSortedItems();
		}
		((CollectionBase)PlotGraph.Design.DataGroups[0].Data.Lines).Clear();
		((CollectionBase)PlotGraph.Design.DataGroups[1].Data.Lines).Clear();
		// Series 0 of group 0 is always created because every eligible sample is plotted there.
		// Series 1 exists only for the three-parameter case, and later code indexes Lines[1] under
		// the same distribution check.
		PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Line());
		Color network0BackgroundColour_ = Color.Red;
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(network0BackgroundColour_);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(network0BackgroundColour_);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(network0BackgroundColour_);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.Type = Symbol.SymbolType.Square;
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.Size = 0.06f;
		if (weibullSet.Distribution == WeibullAnalysis.DistributionType.ThreeParameterWeibull)
		{
			PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Line());
			network0BackgroundColour_ = Color.Blue;
			PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Fill.ForeColor.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.LineStyle.Color.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.BackColor.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.Type = Symbol.SymbolType.Square;
			PlotGraph.Design.DataGroups[0].Data.Lines[1].Appearance.Symbol.Size = 0.06f;
		}
		// Fit series are created only for a fitted set. The plotting at the end also requires
		// IsFitted, so Lines[0] and Lines[1] of group 1 are never indexed when they were not
		// added.
		if (weibullSet.IsFitted)
		{
			PlotGraph.Design.DataGroups[1].Data.Lines.Add(new Line());
			network0BackgroundColour_ = Color.Red;
			PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.LineStyle.Color.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[1].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			if (weibullSet.Distribution == WeibullAnalysis.DistributionType.ThreeParameterWeibull)
			{
				PlotGraph.Design.DataGroups[1].Data.Lines.Add(new Line());
				network0BackgroundColour_ = Color.Blue;
				PlotGraph.Design.DataGroups[1].Data.Lines[1].Appearance.Fill.ForeColor.FromColor(network0BackgroundColour_);
				PlotGraph.Design.DataGroups[1].Data.Lines[1].Appearance.LineStyle.Color.FromColor(network0BackgroundColour_);
				PlotGraph.Design.DataGroups[1].Data.Lines[1].Appearance.Symbol.BackColor.FromColor(network0BackgroundColour_);
				PlotGraph.Design.DataGroups[1].Data.Lines[1].Appearance.Symbol.ForeColor.FromColor(Color.Black);
			}
		}
		// First pass: resets Rank on every item, then sets it to 1 as an "eligible" flag. Items
		// qualify when IsActive and IsInclusive are both false, Offset is positive and Start lies
		// strictly between 0 and 1, which keeps both logarithms finite. num3 counts them so the
		// Sorter can be sized exactly.
		int num3 = 0;
		int num4;
		for (num4 = 0; num4 < weibullSet.GetItemCount(); num4++)
		{
			SampleSettings weibullData1 = weibullSet.GetItem(num4);
			weibullData1.Rank = 0;
			if (!weibullData1.IsActive && !weibullData1.IsInclusive && !(weibullData1.Offset <= 0.0) && !(weibullData1.Start <= 0.0) && !(weibullData1.Start >= 1.0))
			{
				weibullData1.Rank = 1;
				num3++;
			}
		}
		// With no eligible items only the message is set; plotting continues with an empty sorter,
		// and the axis guards below give the X axis a width of 1.
		if (num3 == 0)
		{
			ShowMessage = true;
            StatusMessage = Translator.Translate("No data");
		}
		// The second pass must select the same items as the first, because the sorter holds
		// exactly num3 slots; it does so by reading the Rank flag instead of repeating the test.
		ReliabilityWorkbench.Sorter sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.ASCENDING, num3);
		num3 = 0;
		for (num4 = 0; num4 < weibullSet.GetItemCount(); num4++)
		{
			SampleSettings weibullData1 = weibullSet.GetItem(num4);
			if (weibullData1.Rank == 1)
			{
				double num2 = Math.Log(weibullData1.Offset);
				ReliabilityWorkbench.Sorter  sorter1 = sorter;
				int index2 = num3;
				// Each sorted value is tagged with its item row, so after sorting, GetTag(j).Row
				// leads back to the sample.
				ObjectSlot class2 = new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, compCollection, compCollection.TemplateRevision, num4, 0);
				double logTime = num2;
				sorter1.SetValue(index2, class2, logTime);
				num3++;
			}
		}
		sorter.SortValues();
		double num5 = 0.0;
		double num6 = 0.0;
		// The fixed Y range matches the outer ticks: 1000 = 100/(100−99.9) and 1.001001… =
		// 100/(100−0.1), giving about 1.933 down to −6.907.
		double num7 = Math.Log(Math.Log(1000.0));
		double num8 = Math.Log(Math.Log(1.001001001001001));
		for (int j = 0; j < num3; j++)
		{
			DataPoint dataPoint1 = new DataPoint();
			((Points)PlotGraph.Design.DataGroups[0].Data.Lines[0]).Add(dataPoint1);
			ObjectSlot class2 = sorter.GetTag(j);
			SampleSettings weibullData1 = weibullSet.GetItem(class2.Row);
			dataPoint1.X = sorter.GetDouble(j);
			// Start is used as the surviving fraction, so the popup shows F = 100·(1−Start)%. For
			// example, Start 0.9 gives Y = ln(ln(1/0.9)) ≈ −2.25 and F = 10%.
			dataPoint1.Y = Math.Log(Math.Log(1.0 / weibullData1.Start));
			string popupText = Translator.Translate("t=") + weibullData1.Offset.ToString() + ", " + Translator.Translate("F=") + ValueConverter.FormatNumberWithSettings(100.0 * (1.0 - weibullData1.Start), true) + "%";
			dataPoint1.ValuePopupLabel = popupText;
			// j == 0 seeds both extremes so the starting 0.0 values do not limit the X range.
			if (j == 0 || dataPoint1.X < num5)
			{
				num5 = dataPoint1.X;
			}
			if (j == 0 || dataPoint1.X > num6)
			{
				num6 = dataPoint1.X;
			}
		}
		// The fitted curves span the first to the last sorted log time, so at least two samples
		// are needed.
		if (weibullSet.IsFitted && num3 >= 2)
		{
			if (weibullSet.Distribution == WeibullAnalysis.DistributionType.ThreeParameterWeibull)
			{
				// Samples 101 log-times in 1% steps of the data span and computes the cumulative
				// hazard ((t−γ)/η)^β, which is zero before γ. R = exp(−H), so Y = ln(ln(1/R)) = ln
				// H. In the three-parameter case this curve bends, because X is ln t rather than
				// ln(t−γ).
				for (int k = 0; k < 101; k++)
				{
					DataPoint dataPoint1 = new DataPoint();
					((Points)PlotGraph.Design.DataGroups[1].Data.Lines[0]).Add(dataPoint1);
					double num9 = sorter.GetDouble(0) + (double)k * 0.01 * (sorter.GetDouble(num3 - 1) - sorter.GetDouble(0));
					double num10 = Math.Exp(num9);
					double num11;
					if (num10 < weibullSet.LocationParameter)
					{
						num11 = 0.0;
					}
					else
					{
						num11 = Math.Pow((num10 - weibullSet.LocationParameter) / weibullSet.CharacteristicLife, weibullSet.ShapeParameter);
					}
					double num12 = Math.Exp(-num11);
					dataPoint1.X = num9;
					dataPoint1.Y = Math.Log(Math.Log(1.0 / num12));
				}
				int num13 = 0;
				// Replots each sample at ln(t−γ) on the blue series. Samples at or before the
				// location parameter are dropped, and the remaining points widen the X range and
				// show the shifted time in their popup.
				for (int l = 0; l < num3; l++)
				{
					ObjectSlot class2 = sorter.GetTag(l);
					SampleSettings weibullData1 = weibullSet.GetItem(class2.Row);
					double num14 = weibullData1.Offset - weibullSet.LocationParameter;
					if (num14 > 0.0)
					{
						DataPoint dataPoint1 = new DataPoint();
						((Points)PlotGraph.Design.DataGroups[0].Data.Lines[1]).Add(dataPoint1);
						dataPoint1.X = Math.Log(num14);
						dataPoint1.Y = Math.Log(Math.Log(1.0 / weibullData1.Start));
						if (dataPoint1.X < num5)
						{
							num5 = dataPoint1.X;
						}
						if (dataPoint1.X > num6)
						{
							num6 = dataPoint1.X;
						}
						string popupText = Translator.Translate("t=") + num14.ToString() + ", " + Translator.Translate("F=") + ValueConverter.FormatNumberWithSettings(100.0 * (1.0 - weibullData1.Start), true) + "%";
						dataPoint1.ValuePopupLabel = popupText;
						num13++;
					}
				}
				// Blue reference line Y = β(ln t − ln η) between the outer sample times. For
				// example, β = 2, η = 100 and ln t = 5 give Y = 2·(5 − 4.605) ≈ 0.79.
				for (int m = 0; m < 2; m++)
				{
					DataPoint dataPoint1 = new DataPoint();
					((Points)PlotGraph.Design.DataGroups[1].Data.Lines[1]).Add(dataPoint1);
					double logTime;
					if (m == 0)
					{
						logTime = sorter.GetDouble(0);
					}
					else
					{
						logTime = sorter.GetDouble(num3 - 1);
					}
					dataPoint1.X = logTime;
					dataPoint1.Y = weibullSet.ShapeParameter * (logTime - Math.Log(weibullSet.CharacteristicLife));
				}
			}
			else
			{
				// For the other distributions the fit is the same straight line, drawn on the red
				// series from its two end points.
				for (int n = 0; n < 2; n++)
				{
					DataPoint dataPoint1 = new DataPoint();
					((Points)PlotGraph.Design.DataGroups[1].Data.Lines[0]).Add(dataPoint1);
					double logTime;
					if (n == 0)
					{
						logTime = sorter.GetDouble(0);
					}
					else
					{
						logTime = sorter.GetDouble(num3 - 1);
					}
					dataPoint1.X = logTime;
					dataPoint1.Y = weibullSet.ShapeParameter * (logTime - Math.Log(weibullSet.CharacteristicLife));
				}
			}
		}
		// When ShowDataPoints is false, positive ChartMinX and ChartMaxX values replace the
		// data-derived X limits, converted to log time. A non-positive value leaves that limit
		// unchanged.
		if (!weibullSet.ShowDataPoints)
		{
			double minimumTime = weibullSet.ChartMinX;
			double maximumTime = weibullSet.ChartMaxX;
			if (minimumTime > 0.0)
			{
				num5 = Math.Log(minimumTime);
			}
			if (maximumTime > 0.0)
			{
				num6 = Math.Log(maximumTime);
			}
		}
		// Dashed purple marker line titled "Eta estimator". Its value, ln(ln 2.71827769…), is just
		// below 0 because the inner log is just under 1.
		LimitLine item = new LimitLine(PlotGraph.Design, "EtaEstimator");
		((TextFrameless)item).Text = Translator.Translate("Eta estimator");
		((TextFrameless)item).Alignment.VerticalJustification = TextAlignment.VerticalAlignment.Bottom;
		((TextFrameless)item).Font.Color.FromColor(Color.Purple);
		item.Line.Color.FromColor(Color.Purple);
		item.TitlePosition = LimitLine.TitlePositionType.InsideMiddle;
		item.Line.DashStyle = DashStyle.Dash;
		item.AxisAttachment = LimitLine.AxisAttachmentType.X;
		item.Value = Math.Log(Math.Log(2.7182776992497555));
		item.ScaleMode = LimitLine.ScaleModeType.Chart;
		((CollectionBase)PlotGraph.Design.LimitLines).Clear();
		PlotGraph.Design.LimitLines.Add(item);
		UpdateLegend(weibullSet, false);
		// Prevents a zero-width X axis, for example when a single sample makes the minimum and
		// maximum equal; the range is widened by one log unit.
		if (num6 <= num5)
		{
			num6 = num5 + 1.0;
		}
		if (num7 <= num8)
		{
			num7 = num8 + 1.0;
		}
		((Axis)PlotGraph.Design.XaxisBottom).AutoScale = false;
		((Axis)PlotGraph.Design.XaxisBottom).Minimum = num5;
		((Axis)PlotGraph.Design.XaxisBottom).Maximum = num6;
		((Axis)PlotGraph.Design.XaxisBottom).Type = Axis.AxisType.LogLog;
		// Four X labels at equal steps in log space, each showing the real time. For example, a
		// range of 0 to 3 gives labels for 1, 2.718, 7.389 and 20.09.
		for (int num15 = 0; num15 < 4; num15++)
		{
			double num17 = num5 + (double)num15 * (num6 - num5) / 3.0;
			double num18 = Math.Exp(num17);
			AxisUserDefinedLabel locationMarker = new AxisUserDefinedLabel(num17, ValueConverter.FormatNumberWithSettings(num18, true));
			((Axis)PlotGraph.Design.XaxisBottom).UserDefinedLabels.Add(locationMarker);
		}
		((Axis)PlotGraph.Design.YaxisLeft).AutoScale = false;
		((Axis)PlotGraph.Design.YaxisLeft).Minimum = num8;
		((Axis)PlotGraph.Design.YaxisLeft).Maximum = num7;
		((Location)PlotGraph.Design.Legend).Visible = true;
		((Location)PlotGraph.Design.Legend.Title).Visible = false;
		PlotGraph.Design.DataGroups[0].ShowInLegend = false;
		PlotGraph.Design.DataGroups[1].ShowInLegend = false;
		// The loaded flags are set around LoadLocations only after every series, axis and legend
		// entry is in place.
		GraphLoaded = true;
		PlotGraph.LoadLocations();
		IsGraphLoaded = true;
	}

	/// <summary>
	/// Draws either the hazard-rate curve (ChoiceSet192.Option1) or the density curve (any other
	/// value) against linear time. For Option1 it can also draw a blue step line of empirical rates
	/// over groups of observed times.
	/// </summary>
	public static void ShowReliabilityPlot(ChartPlotter.ChoiceSet192 plotType)
	{
        FaultTreeModel compCollection = StartupManager.GetCurrentProject();
		InitialiseGraph(PlotKind.Option0, false, false, false, false); 
		if (compCollection.TemplateRevision == -1)
		{
			ShowMessage = true;
            StatusMessage = Translator.Translate("No Weibull Set Selected");
			PlotGraph.LoadLocations();
			IsGraphLoaded = true;
			return;
		}
		WeibullAnalysis weibullSet = compCollection.GetWeibullSet(compCollection.TemplateRevision);
        ((TextFrameless)((Axis)PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Time");
		if (plotType == ChartPlotter.ChoiceSet192.Option1)
		{
            ((TextFrameless)((Axis)PlotGraph.Design.YaxisLeft).Title).Text = Translator.Translate("Failure Rate");
		}
		else
		{
            ((TextFrameless)((Axis)PlotGraph.Design.YaxisLeft).Title).Text = Translator.Translate("Pdf");
		}
		// ShowLegend switches on both major grids in this view.
		if (weibullSet.ShowLegend)
		{
			((Axis)PlotGraph.Design.YaxisLeft).MajorGrid.GridOn = true;
			((Axis)PlotGraph.Design.XaxisBottom).MajorGrid.GridOn = true;
		}
		((TextFrameless)PlotGraph.Design.TitleTop).Text = weibullSet.Title + " " + ProbabilityPlotTypeName(plotType);
        if (StartupSettings.Settings.screenPlotPopUpText)
        {
		    ((Location)PlotGraph.Design.DataGroups[0].ValuePopup).Visible = true;
        }
		if (!weibullSet.IsFitted)
		{
			weibullSet.BuildSortedItems();
		}
		// Two series are created only for a fitted set: red for the distribution curve and blue
		// for the step rates. Every later access to Lines[0] or Lines[1] also requires IsFitted.
		int num = 0;
		if (weibullSet.IsFitted)
		{
			num = 2;
		}
		((CollectionBase)PlotGraph.Design.DataGroups[0].Data.Lines).Clear();
		for (int i = 0; i < num; i++)
		{
			PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Line());
			Color network0BackgroundColour_ = Color.Red;
			if (i == 1)
			{
				network0BackgroundColour_ = Color.Blue;
			}
			PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.Fill.ForeColor.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.LineStyle.Color.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.Symbol.BackColor.FromColor(network0BackgroundColour_);
			PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.Symbol.ForeColor.FromColor(Color.Black);
		}
		// num2 and num4 are the X minimum and maximum, and num3 and num5 the Y minimum and
		// maximum.
		double num2 = 0.0;
		double num3 = 0.0;
		double num4 = 0.0;
		double num5 = 0.0;
		int num6 = 0;
		int num7;
		// This pass uses a looser test than the later one, with no bounds on Start. It only finds
		// the largest positive Offset, which becomes the X maximum while the X minimum stays 0.
		for (num7 = 0; num7 < weibullSet.GetItemCount(); num7++)
		{
			SampleSettings weibullData1 = weibullSet.GetItem(num7);
			weibullData1.Rank = 0;
			if (!weibullData1.IsActive && !weibullData1.IsInclusive && !(weibullData1.Offset <= 0.0))
			{
				if (num6 == 0 || weibullData1.Offset > num4)
				{
					num4 = weibullData1.Offset;
				}
				weibullData1.Rank = 1;
				num6++;
			}
		}
		// When ShowGrid is false, ChartMinY and ChartMaxY are used as the X range. With no
		// eligible data the default is 0 to 8760.
		if (!weibullSet.ShowGrid)
		{
			num2 = weibullSet.ChartMinY;
			num4 = weibullSet.ChartMaxY;
		}
		else if (num6 == 0)
		{
			num2 = 0.0;
			num4 = 8760.0;
		}
		if (!weibullSet.IsFitted)
		{
			ShowMessage = true;
            StatusMessage = Translator.Translate("Calculation out-of-date");
		}
		else if (num6 == 0 && weibullSet.BetaMode == WeibullAnalysis.BetaSelectionMode.Automatic)
		{
			ShowMessage = true;
            StatusMessage = Translator.Translate("No data");
		}
		if (weibullSet.IsFitted)
		{
			// Evaluates the curve at 101 evenly spaced times from num2 to num4. Each point is
			// added to the series before the location check, and only times at or after γ receive
			// values and a popup.
			for (num7 = 0; num7 < 101; num7++)
			{
				DataPoint dataPoint1 = new DataPoint();
				((Points)PlotGraph.Design.DataGroups[0].Data.Lines[0]).Add(dataPoint1);
				double num8 = num2 + (double)num7 * 0.01 * (num4 - num2);
				if (!(num8 < weibullSet.LocationParameter))
				{
					// At t = 0 with β ≤ 1 the term (t/η)^(β−1) has a non-positive exponent; for β
					// < 1 it is infinite at zero. The time is therefore moved in by 0.5% of the
					// range, for example to 5 on a 0 to 1000 axis.
					if (num8 == 0.0 && weibullSet.ShapeParameter <= 1.0)
					{
						num8 += 0.005 * (num4 - num2);
					}
					double num9 = num8 - weibullSet.LocationParameter;
					if (num9 < 0.0)
					{
						num9 = 0.0;
					}
					double num10;
					if (plotType == ChartPlotter.ChoiceSet192.Option1)
					{
						// Hazard h(t) = (β/η)(t/η)^(β−1). For example, β = 2, η = 100 and t = 50
						// give 0.02 · 0.5 = 0.01.
						num10 = weibullSet.ShapeParameter / weibullSet.CharacteristicLife * Math.Pow(num9 / weibullSet.CharacteristicLife, weibullSet.ShapeParameter - 1.0);
					}
					else
					{
						// Density f(t) = h(t)·exp(−(t/η)^β). With the same numbers this is 0.01 ·
						// e^−0.25 ≈ 0.0078.
						num10 = num10 = weibullSet.ShapeParameter / weibullSet.CharacteristicLife * Math.Pow(num9 / weibullSet.CharacteristicLife, weibullSet.ShapeParameter - 1.0) / Math.Exp(Math.Pow(num9 / weibullSet.CharacteristicLife, weibullSet.ShapeParameter));
					}
					dataPoint1.Y = num10;
					dataPoint1.X = num8;
					// The Y extremes are seeded from index 0 and then widened by each later point.
					if (num7 == 0 || dataPoint1.Y < num3)
					{
						num3 = dataPoint1.Y;
					}
                    if (num7 == 0 || dataPoint1.Y > num5)
					{
						num5 = dataPoint1.Y;
					}
					string popupText = "";
					if (plotType == ChartPlotter.ChoiceSet192.Option1)
					{
						popupText = Translator.Translate("t=") + ValueConverter.FormatNumberWithSettings(num8, true) + ", " + Translator.Translate("Rate=") + ValueConverter.FormatNumberWithSettings(dataPoint1.Y, true);
					}
                    else
                    {
                        popupText = Translator.Translate("t=") + num8.ToString() + ", " + Translator.Translate("Pdf=") + ValueConverter.FormatNumberWithSettings(dataPoint1.Y, true);
					}
					dataPoint1.ValuePopupLabel = popupText;
				}
			}
		}
		// Re-flags items with the stricter test (Start strictly between 0 and 1) because ln(Start)
		// is taken below. The items are then sorted by raw time, not log time.
		num6 = 0;
		for (int j = 0; j < weibullSet.GetItemCount(); j++)
		{
			SampleSettings weibullData1 = weibullSet.GetItem(j);
			weibullData1.Rank = 0;
			if (!weibullData1.IsActive && !weibullData1.IsInclusive && !(weibullData1.Offset <= 0.0) && !(weibullData1.Start <= 0.0) && !(weibullData1.Start >= 1.0))
			{
				weibullData1.Rank = 1;
				num6++;
			}
		}
		ReliabilityWorkbench.Sorter sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.ASCENDING, num6);
		num6 = 0;
		for (num7 = 0; num7 < weibullSet.GetItemCount(); num7++)
		{
			SampleSettings weibullData1 = weibullSet.GetItem(num7);
			if (weibullData1.Rank == 1)
			{
				ReliabilityWorkbench.Sorter  sorter1 = sorter;
				int index2 = num6;
				ObjectSlot class2 = new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, compCollection, compCollection.TemplateRevision, num7, 0);
				double sampleTime = weibullData1.Offset;
				sorter1.SetValue(index2, class2, sampleTime);
				num6++;
			}
		}
		sorter.SortValues();
		// Collects the rows of distinct sorted times, keeping the first row of any run of equal
		// Offsets; k counts them. Because num11 starts at 0 and every Offset is positive, the
		// first item is always kept. For example, times 10, 10 and 20 give k = 2.
		int[] array = new int[num6];
		double num11 = 0.0;
		int k = 0;
		for (int num12 = 0; num12 < num6; num12++)
		{
			ObjectSlot class2 = sorter.GetTag(num12);
			SampleSettings weibullData1 = weibullSet.GetItem(class2.Row);
			if (weibullData1.Offset != num11)
			{
				array[k] = class2.Row;
				k++;
				num11 = weibullData1.Offset;
			}
		}
		if (weibullSet.IsFitted && plotType == ChartPlotter.ChoiceSet192.Option1)
		{
			// DecimalPlaces supplies the number of rate intervals, and each interval must cover at
			// least one distinct time.
			int intervalCount = weibullSet.DecimalPlaces;
			if (k >= intervalCount)
			{
				int[] array2 = new int[intervalCount];
				bool intervalsValid = true;
				for (int num13 = 0; num13 < intervalCount; num13++)
				{
					// Interval ends are indexes (i+1)·k/n − 1 using integer division. For example,
					// k = 10 and n = 3 give 2, 5 and 9. The layout is rejected if the first end is
					// 0 or two ends coincide, as with k = 3 and n = 3, where the first end is 0.
					array2[num13] = (num13 + 1) * k / intervalCount - 1;
					if (num13 == 0 && array2[0] <= 0 || num13 > 0 && array2[num13] == array2[num13 - 1])
					{
						intervalsValid = false;
						break;
					}
				}
				if (intervalsValid)
				{
					double num14 = 0.0;
					double num15 = 1.0;
					num11 = 0.0;
					int num16 = 0;
					// For each distinct time that ends an interval, draws a horizontal step from
					// the previous end time (starting at 0, where ln R = 0) to this time at a
					// constant rate of −Δln R / Δt. For example, R = 0.9 at t = 100 gives 0.00105
					// on 0 to 100; R = 0.7 at t = 250 then gives (0.357 − 0.105)/150 ≈ 0.00168.
					for (int num17 = 0; num17 < k; num17++)
					{
						int num18 = 0;
						while (num18 < intervalCount)
						{
							if (array2[num18] == num17)
							{
								SampleSettings weibullData2 = weibullSet.GetItem(array[num17]);
								DataPoint dataPoint2 = new DataPoint();
								((Points)PlotGraph.Design.DataGroups[0].Data.Lines[1]).Add(dataPoint2);
								dataPoint2.X = num11;
								double num19 = Math.Log(weibullData2.Start);
								double num20 = 0.0;
								if (plotType == ChartPlotter.ChoiceSet192.Option1)
								{
									num20 = -(num19 - num14) / (weibullData2.Offset - num11);
								}
								else
								{
									num20 = -(weibullData2.Start - num15) / (weibullData2.Offset - num11);
								}
								dataPoint2.Y = num20;
								string popupText = Translator.Translate("t=") + ValueConverter.FormatNumberWithSettings(dataPoint2.X, true) + ", " + Translator.Translate("Rate=") + ValueConverter.FormatNumberWithSettings(dataPoint2.Y, true);
								dataPoint2.ValuePopupLabel = popupText;
								DataPoint dataPoint3 = new DataPoint();
								((Points)PlotGraph.Design.DataGroups[0].Data.Lines[1]).Add(dataPoint3);
								dataPoint3.X = weibullData2.Offset;
								dataPoint3.Y = num20;
								popupText = Translator.Translate("t=") + ValueConverter.FormatNumberWithSettings(dataPoint3.X, true) + ", " + Translator.Translate("Rate=") + ValueConverter.FormatNumberWithSettings(dataPoint3.Y, true);
								dataPoint3.ValuePopupLabel = popupText;
								// The running log-reliability, reliability and time carry each
								// step's end into the start of the next step.
								num14 = num19;
								num15 = weibullData2.Start;
								num11 = weibullData2.Offset;
								num16 += 2;
								break;
							}
							++num18;
						}
					}
				}
			}
		}
		// Fixed Y limits replace the curve's range when ShowFitLine is false for Option1
		// (ChartOffsetX and ChartScaleX), or when ShowConfidenceBounds is false for Option2
		// (ChartOffsetY and ChartScaleY).
		if (plotType == ChartPlotter.ChoiceSet192.Option1 && !weibullSet.ShowFitLine)
		{
			num3 = weibullSet.ChartOffsetX;
			num5 = weibullSet.ChartScaleX;
		}
		else if (plotType == ChartPlotter.ChoiceSet192.Option2 && !weibullSet.ShowConfidenceBounds)
		{
			num3 = weibullSet.ChartOffsetY;
			num5 = weibullSet.ChartScaleY;
		}
		// Only the rate view adds the two colour-key entries to the legend.
		if (plotType == ChartPlotter.ChoiceSet192.Option1)
		{
			UpdateLegend(weibullSet, true);
		}
		else
		{
			UpdateLegend(weibullSet, false);
		}
		if (num4 <= num2)
		{
			num4 = num2 + 1.0;
		}
		// The order of these cases matters. A range of 0 to 0 becomes 0 to 1. A flat rate curve (β
		// = 1, for example 0.01) becomes 0 to 0.02. Otherwise, with ShowFitLine set, the minimum
		// drops to 0 and the maximum gains 1% of the old span, so 0.002 to 0.012 becomes 0 to
		// 0.0121.
		if (num5 == num3 && num3 == 0.0)
		{
			num5 = num3 + 1.0;
		}
		else if (plotType == ChartPlotter.ChoiceSet192.Option1 && weibullSet.ShowFitLine && num3 == num5)
		{
			num3 = 0.0;
			num5 = 2.0 * num5;
		}
		else if (weibullSet.ShowFitLine)
		{
			double num21 = num5 - num3;
			num3 = 0.0;
			num5 += num21 * 0.01;
		}
		((Axis)PlotGraph.Design.XaxisBottom).AutoScale = false;
		((Axis)PlotGraph.Design.XaxisBottom).Minimum = num2;
		((Axis)PlotGraph.Design.XaxisBottom).Maximum = num4;
		((Axis)PlotGraph.Design.YaxisLeft).AutoScale = false;
		((Axis)PlotGraph.Design.YaxisLeft).Minimum = num3;
		((Axis)PlotGraph.Design.YaxisLeft).Maximum = num5;
		((Location)PlotGraph.Design.YaxisLeft).Size = new SizeF(((Location)PlotGraph.Design.YaxisLeft).Size.Width * 1.2f, ((Location)PlotGraph.Design.YaxisLeft).Size.Height);
		((Location)PlotGraph.Design.Legend).Visible = true;
		((Location)PlotGraph.Design.Legend.Title).Visible = false;
		PlotGraph.Design.DataGroups[0].ShowInLegend = false;
		GraphLoaded = true;
		PlotGraph.LoadLocations();
		IsGraphLoaded = true;
	}

	/// <summary>
	/// Fills PlotLabels and legendFonts with the distribution and ranking names, followed by the
	/// fitted results at fixed slots; when showRateLegend is true, it adds two coloured rate
	/// captions. Unused slots between groups are left unset.
	/// </summary>
	public static void UpdateLegend(WeibullAnalysis weibullSet, bool showRateLegend)
	{
		IsLayoutDirty = false;
		string distributionName = WeibullAnalysis.GetDistributionName(weibullSet.Distribution);
		string rankingName = WeibullAnalysis.GetRankingName(weibullSet.Ranking);
		Calbezo.Reporting.Drawing.Color fontColour = new Calbezo.Reporting.Drawing.Color(Color.Black);
		// In the Symbol font the letters h, b, g, r and e display as η, β, γ, ρ and ε. Only the
		// labels that are given this font show the Greek letters.
		Calbezo.Reporting.Drawing.Font item = new Calbezo.Reporting.Drawing.Font("Symbol", 8.25f, System.Drawing.FontStyle.Regular, fontColour);
		int num = 0;
		if (showRateLegend)
		{
			num = 3;
		}
		if (weibullSet.IsFitted)
		{
			AllocateLegend(15 + num);
            PlotLabels[0] = distributionName;
			PlotLabels[1] = rankingName;
			PlotLabels[3] = "h: " + ValueConverter.FormatNumberWithSettings(weibullSet.CharacteristicLife, true);
			legendFonts[3] = item;
			PlotLabels[4] = "b: " + ValueConverter.FormatNumberWithSettings(weibullSet.ShapeParameter, true); ;
			legendFonts[4] = item;
			PlotLabels[5] = "g: " + ValueConverter.FormatNumberWithSettings(weibullSet.LocationParameter, true);
			legendFonts[5] = item;
			// The correlation coefficient is listed only for automatic beta mode with a two- or
			// three-parameter Weibull.
			if (weibullSet.BetaMode == WeibullAnalysis.BetaSelectionMode.Automatic )
			{
				if (weibullSet.Distribution == WeibullAnalysis.DistributionType.TwoParameterWeibull || weibullSet.Distribution == WeibullAnalysis.DistributionType.ThreeParameterWeibull)
				{
					PlotLabels[7] = "r: " + ValueConverter.FormatNumberWithSettings(weibullSet.CorrelationCoefficient, true);
					legendFonts[7] = item;
				}
			}
			PlotLabels[8] = "e: " + ValueConverter.FormatNumberWithSettings(weibullSet.FitError, true);
			legendFonts[8] = item;
			PlotLabels[10] =  "B" + ValueConverter.FormatNumber(weibullSet.BPercentage) + ": " + ValueConverter.FormatNumberWithSettings(weibullSet.BLife, true);
			PlotLabels[12] = "P" + ValueConverter.FormatNumber(weibullSet.EvaluationTime) + ": " + ValueConverter.FormatNumberWithSettings(weibullSet.Unreliability, true) + "%";
			if (showRateLegend)
			{
				// The rate captions are placed relative to the end of the array. With the 18
				// entries requested here they go at slots 16 and 17, in red and blue to match the
				// curve and step series.
				int num2 = PlotLabels.Length - num;
                PlotLabels[num2 + 1] = Translator.Translate("Distribution rate");
				legendFonts[num2 + 1].Color = new Calbezo.Reporting.Drawing.Color(Color.Red);
                PlotLabels[num2 + 2] = Translator.Translate("Regionalised rate");
				legendFonts[num2 + 2].Color = new Calbezo.Reporting.Drawing.Color(Color.Blue);
				return;
			}
		}
		else
		{
			// An unfitted set shows only the distribution and ranking names.
			AllocateLegend(2);
            PlotLabels[0] = distributionName;
			PlotLabels[1] = rankingName;
		}
	}

	/// <summary>
	/// Redraws the project's current profile view: Option3 selects the derating plot and every
	/// other value the prediction plot. It then invalidates the picture box so the new chart is
	/// painted.
	/// </summary>
	public static void RefreshGraph2()
	{
		FaultTreeModel compCollection = StartupManager.GetCurrentProject();
		if (compCollection.ChoiceSet194 == ChartPlotter.ChoiceSet194.Option3)
		{
			PlotDerating();
		}
		else
		{
			PlotPredictions();
		}
		plotPictureBox.Invalidate();
	}

	/// <summary>
	/// Returns the number of declared ChoiceSet194 values.
	/// </summary>
	public static int GetProfileKindCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ChoiceSet194)).Length;
	}

	/// <summary>
	/// Maps each of the four ChoiceSet194 values to a translated caption, or returns an empty
	/// string for any other value.
	/// </summary>
	public static string GetProfileKindName(ChartPlotter.ChoiceSet194 profileKind)
	{
		if (profileKind == ChartPlotter.ChoiceSet194.Option0)
		{
            return Translator.Translate("Parameter profile");
		}
		if (profileKind == ChartPlotter.ChoiceSet194.Option1)
		{
            return Translator.Translate("Mission profile");
		}
		if (profileKind == ChartPlotter.ChoiceSet194.Option2)
		{
            return Translator.Translate("Block profile");
		}
		if (profileKind == ChartPlotter.ChoiceSet194.Option3)
		{
            return Translator.Translate("Derating definition");
		}
		return "";
	}

	/// <summary>
	/// Returns the number of declared ChoiceSet195 values.
	/// </summary>
	public static int GetDisplayModeCount()
	{
		return Enum.GetValues(typeof(ChartPlotter.ChoiceSet195)).Length;
	}
}
