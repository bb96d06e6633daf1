/*
 * Describes a named, captioned item with position, size and time dependence. It marks a Markov
 * model modified when a change touches layout or timing.
 */
using System.Windows.Forms;

internal class Placement2
{
	public string Name;

	public string Caption;

	public MarkovModel.TimeDependenceType TimeDependence;

	public double X;

	public double Y;

	public double Width;

	public double Height;

	public string Note;

	/// <summary>
	/// Y and Width start at 1, while X and Height stay 0.
	/// </summary>
	public Placement2()
	{
		Name = "";
		Caption = "";
		Y = 1.0;
		Width = 1.0;
		Note = "";
	}

	public void CopyFrom(Placement2 source)
	{
		X = source.X;
		Width = source.Width;
		Y = source.Y;
		Height = source.Height;
		Caption = source.Caption;
		Name = source.Name;
		TimeDependence = source.TimeDependence;
		Note = source.Note;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateMarkovState(this);
	}

	/// <summary>
	/// Name, Caption and Note are not compared, so a change to text alone never marks the model
	/// modified. A null model skips the call.
	/// </summary>
	public static void NotifyIfChanged(MarkovModel model, Placement2 oldPlacement, Placement2 newPlacement)
	{
		if (oldPlacement.X != newPlacement.X || oldPlacement.Width != newPlacement.Width || oldPlacement.Y != newPlacement.Y || oldPlacement.Height != newPlacement.Height || oldPlacement.TimeDependence != newPlacement.TimeDependence)
		{
			model?.SetModified();
		}
	}
}
