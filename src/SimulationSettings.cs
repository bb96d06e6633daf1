/*
 * Holds indices, geometry, limits, a label and three weights, with defaults set in the
 * constructor. It offers a copy, an update from a Placement2 and a check that marks a Markov model
 * modified when selected fields differ.
 */
using System.Windows.Forms;

internal class SimulationSettings
{
	public int StartIndex;

	public int EndIndex;

	public int SourceIndex;

	public MarkovModel.TimeDependenceType TimeDependence;

	public int GroupIndex;

	public double Scale;

	public int ThemeIndex;

	public double X;

	public double Y;

	public double Width;

	public double Height;

	public double Depth;

	public bool IsVisible;

	public double Threshold;

	public double LowLimit;

	public double HighLimit;

	public double Padding;

	public double Margin;

	public string Label;

	public bool IsEnabled;

	public double[] Weights;

	/// <summary>
	/// The four indices start at -1, and Scale, Y, Width and Height start at 1. Threshold starts at
	/// 52, between LowLimit 30 and HighLimit 70.
	/// </summary>
	public SimulationSettings()
	{
		StartIndex = -1;
		EndIndex = -1;
		SourceIndex = -1;
		GroupIndex = -1;
		Scale = 1.0;
		Weights = new double[3];
		Label = "";
		Y = 1.0;
		Width = 1.0;
		Height = 1.0;
		Threshold = 52.0;
		LowLimit = 30.0;
		HighLimit = 70.0;
		Padding = 20.0;
		Margin = 20.0;
		ThemeIndex = -1;
	}

	/// <summary>
	/// Weights is copied element by element into this object's own array, so the source needs at
	/// least three weights.
	/// </summary>
	public void CopyFrom(SimulationSettings source)
	{
		Threshold = source.Threshold;
		X = source.X;
		Height = source.Height;
		Y = source.Y;
		Width = source.Width;
		Label = source.Label;
		Depth = source.Depth;
		EndIndex = source.EndIndex;
		Scale = source.Scale;
		SourceIndex = source.SourceIndex;
		GroupIndex = source.GroupIndex;
		StartIndex = source.StartIndex;
		for (int i = 0; i < 3; i++)
		{
			Weights[i] = source.Weights[i];
		}
		TimeDependence = source.TimeDependence;
		ThemeIndex = source.ThemeIndex;
		Padding = source.Padding;
		Margin = source.Margin;
		LowLimit = source.LowLimit;
		HighLimit = source.HighLimit;
		IsVisible = source.IsVisible;
	}

	public void ApplyPlacement(Placement2 placement)
	{
		TimeDependence = placement.TimeDependence;
		X = placement.X;
		Width = placement.Y;
		Height = placement.Width;
		Depth = placement.Height;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateMarkovTransition(this);
	}

	/// <summary>
	/// Only position, size, depth, group index, scale and time dependence count as changes. Label,
	/// limits, weights and theme do not, and a null model skips the call.
	/// </summary>
	public static void NotifyIfChanged(MarkovModel model, SimulationSettings oldSettings, SimulationSettings newSettings)
	{
		if (oldSettings.X != newSettings.X || oldSettings.Height != newSettings.Height || oldSettings.Y != newSettings.Y || oldSettings.Width != newSettings.Width || oldSettings.Depth != newSettings.Depth || oldSettings.GroupIndex != newSettings.GroupIndex || oldSettings.Scale != newSettings.Scale || oldSettings.TimeDependence != newSettings.TimeDependence)
		{
			model?.SetModified();
		}
	}
}
