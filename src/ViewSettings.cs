/// <summary>
/// Holds a title, zoom, grid flag, column and row counts, a format string and a priority, starting
/// as a 1 by 1 layout at zoom 1. Its copy takes every field. NotifyIfChanged marks a Markov model
/// modified only when rows, columns, zoom or grid visibility differ, never for title, format or
/// priority alone.
/// </summary>
internal class ViewSettings
{
	public string Title;

	public double Zoom;

	public bool ShowGrid;

	public int Columns;

	public int Rows;

	public string Format;

	public int Priority;

	public ViewSettings()
	{
		Title = "";
		Columns = 1;
		Rows = 1;
		Format = "";
		Zoom = 1.0;
	}

	public void CopyFrom(ViewSettings source)
	{
		Priority = source.Priority;
		Rows = source.Rows;
		Title = source.Title;
		ShowGrid = source.ShowGrid;
		Zoom = source.Zoom;
		Columns = source.Columns;
		Format = source.Format;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateMarkovReward(this);
	}

	public static void NotifyIfChanged(MarkovModel model, ViewSettings oldSettings, ViewSettings newSettings)
	{
		if (oldSettings.Rows != newSettings.Rows || oldSettings.ShowGrid != newSettings.ShowGrid || oldSettings.Zoom != newSettings.Zoom || oldSettings.Columns != newSettings.Columns)
		{
			model?.SetModified();
		}
	}
}
