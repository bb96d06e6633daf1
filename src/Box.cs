using System.Drawing;

/// <summary>
/// One state of a Markov model: its place and look on the diagram, its starting probability and
/// the values the solver works on (the probability, the probability with failed states made
/// absorbing, its time average and the four Runge-Kutta stage sums).
/// </summary>
internal class Box
{
	public string Name;

	public string Description;

	public Point2D Position;

	public double Width;

	public double Height;

	/// <summary>
	/// Probability of being in this state at time zero.
	/// </summary>
	public double InitialProbability;

	/// <summary>
	/// The system is unavailable (failed) while in this state.
	/// </summary>
	public bool IsUnavailable;

	public bool IsSelected;

	public bool HasWarning;

	public bool ShowMarker;

	/// <summary>
	/// -1 uses the project's default state colour.
	/// </summary>
	public int FillColor;

	public int FontColor;

	/// <summary>
	/// Empty uses the project's diagram font.
	/// </summary>
	public string FontName;

	public float FontSize;

	public FontStyle FontStyle;

	public double[] Margins;

	public Point2D LabelOffset;

	/// <summary>
	/// Solved probability at the last output time.
	/// </summary>
	public double Probability;

	/// <summary>
	/// Probability with every unavailable state made absorbing (gives the unreliability).
	/// </summary>
	public double AbsorbedProbability;

	/// <summary>
	/// Probability averaged over the mission time.
	/// </summary>
	public double MeanProbability;

	public double[] StageSums;

	public double PreviousProbability;

	public Box()
	{
		Name = "";
		Description = "";
		Position = new Point2D();
		Width = 100.0;
		Height = 50.0;
		FillColor = -1;
		FontName = "";
		FontSize = 8f;
		Margins = new double[4];
		LabelOffset = new Point2D();
		StageSums = new double[4];
	}

	/// <summary>
	/// Copies the inputs and the last results; the solver's working values are not copied.
	/// </summary>
	public void CopyFrom(Box source)
	{
		Name = source.Name;
		Description = source.Description;
		Position.CopyFrom(source.Position);
		Width = source.Width;
		Height = source.Height;
		InitialProbability = source.InitialProbability;
		IsUnavailable = source.IsUnavailable;
		IsSelected = source.IsSelected;
		ShowMarker = source.ShowMarker;
		FillColor = source.FillColor;
		FontColor = source.FontColor;
		FontName = source.FontName;
		FontSize = source.FontSize;
		FontStyle = source.FontStyle;
		for (int i = 0; i < 4; i++)
		{
			Margins[i] = source.Margins[i];
		}
		LabelOffset.CopyFrom(source.LabelOffset);
		Probability = source.Probability;
		AbsorbedProbability = source.AbsorbedProbability;
		MeanProbability = source.MeanProbability;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateMarkovAction(this);
	}

	// Names the solver, the diagram and the file reader/writer use for the same fields.
	public bool IsFailed { get { return IsUnavailable; } set { IsUnavailable = value; } }
	public bool IsFailureState { get { return IsUnavailable; } set { IsUnavailable = value; } }
	public double X { get { return Position.X; } set { Position.X = value; } }
	public double Y { get { return Position.Y; } set { Position.Y = value; } }
	public double Left { get { return Position.X; } set { Position.X = value; } }
	public double Top { get { return Position.Y; } set { Position.Y = value; } }
	public double Value { get { return InitialProbability; } set { InitialProbability = value; } }
}
