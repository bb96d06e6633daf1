using System;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Graphs.Style;

internal partial class ChartPlotter
{
	/// <summary>
	/// Resets PlotGraph to a fresh design for a new plot: one data group drawn in the chart type
	/// plotKind names, a second group when withFitGroup is set (the fitted line of a probability
	/// or growth plot), and no axes for a pie chart. categoryData marks a chart of named items;
	/// the design is copied into the graph's own, so the graph keeps its size.
	/// </summary>
	public static void InitialiseGraph(ChartPlotter.PlotKind plotKind, bool categoryData, bool isPieChart, bool unused, bool withFitGroup)
	{
		ChartPlotter.PlotGraph.Design.Copy(new GraphDesign(), ChartPlotter.PlotGraph);
		ChartPlotter.SetGroupStyle(ChartPlotter.PlotGraph.Design.DataGroups[0], plotKind);
		if (categoryData)
		{
			ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Type = Calbezo.Reporting.Graphs.Data.DataValues.XValueType.Category;
		}
		if (withFitGroup)
		{
			DataGroup fitGroup = new DataGroup();
			fitGroup.Style.Type = GraphType.Line;
			ChartPlotter.PlotGraph.Design.DataGroups.Add(fitGroup);
		}
		if (isPieChart)
		{
			ChartPlotter.PlotGraph.Design.XaxisBottom.Visible = false;
			ChartPlotter.PlotGraph.Design.YaxisLeft.Visible = false;
		}
	}

	/// <summary>
	/// Line and Curve join the points, Scatter shows symbols only, the scatter line and curve kinds
	/// join symbols, Bar draws bars. The stand-in graph has no area type, so Area is drawn as a
	/// line. Curves are smoothed by the callers.
	/// </summary>
	private static void SetGroupStyle(DataGroup group, ChartPlotter.PlotKind plotKind)
	{
		group.Style.Type = GraphType.Line;
		group.Style.Symbol = false;
		if (plotKind == ChartPlotter.PlotKind.Option6)
		{
			group.Style.Type = GraphType.Scatter;
			group.Style.Symbol = true;
		}
		else if (plotKind == ChartPlotter.PlotKind.Option4 || plotKind == ChartPlotter.PlotKind.Reliability)
		{
			group.Style.Symbol = true;
		}
		else if (plotKind == ChartPlotter.PlotKind.Option2)
		{
			group.Style.Type = GraphType.Bar;
		}
	}
}
