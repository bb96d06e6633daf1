/*
 * Builds a time-series chart of one Markov model's results for the current project. RefreshGraph
 * picks the model, resets the shared PlotGraph through InitialiseGraph, styles the axes from
 * project and startup settings, then adds one line with a point for each result. The project's
 * ChartMeasureKind chooses both the axis and chart titles (through GetMeasureTitle) and which
 * field of each result supplies the Y value. Status text and the ShowMessage flag are set along
 * the way, and IsGraphLoaded is raised only after the points are loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Data;

internal partial class ChartPlotter
{
	public enum ChoiceSet182
	{
		Option0,
		Option1
	}

	public enum ChoiceSet183
	{
		Option0
	}

	public enum ChoiceSet184
	{
		Option0,
		Option1,
		Option2
	}

	public enum ChoiceSet185
	{
		Option0,
		Option1,
		Option2,
		Option3

	}

	public enum BlockPlotType
	{
		Option0,
		Option1
	}

	public enum ImportanceMeasure
	{
		Option0,
		Option1,
		Option2,
		Option3
	}

	public enum MeasureType
	{
		Option0,
		Option1,
		Option2,
		Option3

	}

	public enum ZendelorMeasureType
	{
		Option0,
		Option1,
		Option2
	}

	public enum ChoiceSet190
	{
		Option0,
		Option1
	}

	public enum ChoiceSet191
	{
		Option0,
		Option1,
		Option2,
		Option3
	}

	public enum ChoiceSet192
	{
		Option0,
		Option1,
		Option2
	}

	public enum ChoiceSet193
	{
		Option0,
		Option1,
		Option2,
		Option3,
		Option4,
		Option5,
		Option6,
		Option7
	}

	public enum ChoiceSet194
	{
		Option0,
		Option1,
		Option2,
		Option3
	}

	public enum ChoiceSet195
	{
		Option0,
		Option1,
		Option2,
		Option3
	}

	public enum AxisKind
	{
		Option0,
		Option1
	}

	public enum ChoiceSet197
	{
		Option0,
		Option1
	}

	public enum ChartType
	{
		Option0,
		Option1,
		Option2
	}

	public enum BlockGrouping
	{
		Option0,
		Option1,
		Option2,
		Option3,
		Option4
	}

	public enum PlotKind
	{
		Option0,
		Availability,
		Option2,
		Option3,
		Option4,
		Reliability,
		Option6
	}

	public enum LabelPosition
	{
		Option0,
		Option1,
		Option2,
		Option3
	}

	/// <summary>
	/// The six measures are matched in GetMeasureTitle and again in RefreshGraph's point loop, so a
	/// member added here needs a branch in both places.
	/// </summary>
	public enum MeasureKind
	{
		Unavailability,
		Availability,
		FailureFrequency,
		ConditionalFailureIntensity,
		Unreliability,
		Reliability
	}

	public static int GetMeasureCount()
	{
		// Counts the MeasureKind members through reflection, so it returns 6 and stays correct if
		// members are added.
		return Enum.GetValues(typeof(MeasureKind)).Length;
	}

	/// <summary>
	/// Maps each measure to its translated display text, which RefreshGraph uses as both the Y-axis
	/// title and the chart title.
	/// </summary>
	public static string GetMeasureTitle(MeasureKind measure)
	{
		if (measure == MeasureKind.Unavailability)
		{
			return Translator.Translate("Unavailability");
		}
		if (measure == MeasureKind.Availability)
		{
			return Translator.Translate("Availability");
		}
		if (measure == MeasureKind.FailureFrequency)
		{
			return Translator.Translate("Failure frequency");
		}
		if (measure == MeasureKind.ConditionalFailureIntensity)
		{
			return Translator.Translate("Conditional failure intensity");
		}
		if (measure == MeasureKind.Unreliability)
		{
			return Translator.Translate("Unreliability");
		}
		if (measure == MeasureKind.Reliability)
		{
			return Translator.Translate("Reliability");
		}
		// Reached only by a value outside the six named members, such as an integer cast to
		// MeasureKind.
		return "";
	}

	/// <summary>
	/// Rebuilds the Markov results chart from scratch on every call, because the data group's lines
	/// are cleared before the single new line is added.
	/// </summary>
	public static void RefreshGraph()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		MarkovModel markovModel = null;
		// A BlockCount of -1 takes the no-selection path: the status text is set and an empty
		// model named by an empty string is drawn instead.
		if (project.BlockCount == -1)
		{
			ShowMessage = true;
			StatusMessage = Translator.Translate("No Markov models selected");
			markovModel = new MarkovModel("");
		}
		else
		{
			// Any other BlockCount value is used as the index of the Markov model to plot.
			markovModel = project.GetMarkovModel(project.BlockCount);
		}
		// An out-of-date warning may replace the no-selection text, because both branches write
		// the same StatusMessage.
		if (markovModel != null && !markovModel.Results.IsUpToDate)
		{
			ShowMessage = true;
			StatusMessage = Translator.Translate("Results out-of-date");
		}
		PlotKind plotKind = project.MarkovPlotKind;
		// The plot kind is passed on and checked again below to choose cubic smoothing.
		InitialiseGraph(plotKind, false, false, false, false);
		PlotGraph.Design.XaxisBottom.Title.Text = Translator.Translate("Time");
		PlotGraph.Design.YaxisLeft.Title.Text = GetMeasureTitle(project.ChartMeasureKind);
		if (project.FeatureEnabled)
		{
			PlotGraph.Design.YaxisLeft.MajorGrid.GridOn = true;
			PlotGraph.Design.XaxisBottom.MajorGrid.GridOn = true;
		}
		PlotGraph.Design.TitleTop.Text = GetMeasureTitle(project.ChartMeasureKind);
		PlotGraph.Design.Legend.Visible = true;
		if (StartupSettings.Settings.screenPlotEnableAutoTimeScaling)
		{
			PlotGraph.Design.XaxisBottom.AutoScale = true;
		}
		else
		{
			// With auto scaling off, the time axis is pinned to run from zero to the model's
			// mission time.
			PlotGraph.Design.XaxisBottom.AutoScale = false;
			PlotGraph.Design.XaxisBottom.Minimum = 0.0;
			PlotGraph.Design.XaxisBottom.Maximum = markovModel.MissionTime;
		}
		// The Y axis always autoscales, whatever the time-axis setting is.
		PlotGraph.Design.YaxisLeft.AutoScale = true;
		if (StartupSettings.Settings.screenPlotPopUpText)
		{
			PlotGraph.Design.DataGroups[0].ValuePopup.Visible = true;
		}
		int num = markovModel.GetResultCount();
		PlotGraph.Design.DataGroups[0].Data.Lines.Clear();
		Calbezo.Reporting.Graphs.Data.Line line = new Calbezo.Reporting.Graphs.Data.Line();
		// Only the Availability and Reliability plot kinds draw a cubic-smoothed curve, and every
		// other kind keeps the default line.
		if (plotKind == PlotKind.Availability || plotKind == PlotKind.Reliability)
		{
			line.Appearance.LineStyle.Smooth = Calbezo.Reporting.Graphs.DrawLine.SmoothType.Cubic;
		}
		PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
		// The first configured plot colour fills the line, its stroke and its symbol background,
		// and symbol outlines are black.
		Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);
		PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = markovModel.Name;
		// Each result becomes one point. For example, with FailureFrequency chosen, a result whose
		// Depth is 100 and whose Right is 0.002 is plotted at (100, 0.002).
		for (int i = 0; i < num; i++)
		{
			Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
			PlotGraph.Design.DataGroups[0].Data.Lines[0].Add(point);
			Dimensions result = markovModel.GetResult(i);
			// Depth is always the time coordinate, and the measure kind selects which of the other
			// result fields is plotted against it.
			point.X = result.Depth;
			if (project.ChartMeasureKind == MeasureKind.Unavailability)
			{
				point.Y = result.Width;
			}
			else if (project.ChartMeasureKind == MeasureKind.Availability)
			{
				point.Y = result.Height;
			}
			else if (project.ChartMeasureKind == MeasureKind.FailureFrequency)
			{
				point.Y = result.Right;
			}
			else if (project.ChartMeasureKind == MeasureKind.ConditionalFailureIntensity)
			{
				point.Y = result.Radius;
			}
			else if (project.ChartMeasureKind == MeasureKind.Unreliability)
			{
				point.Y = result.Left;
			}
			else if (project.ChartMeasureKind == MeasureKind.Reliability)
			{
				point.Y = result.Top;
			}
			// The popup label is built from the Y value that was just chosen, so it must follow
			// the measure branch.
			string text = Translator.Translate("Value=") + ValueConverter.FormatNumberWithSettings(point.Y, true);
			point.ValuePopupLabel = text;
		}
		// Points are laid out before IsGraphLoaded is set, so the flag signals a chart that is
		// fully populated.
		PlotGraph.LoadLocations();
		IsGraphLoaded = true;
	}
}
