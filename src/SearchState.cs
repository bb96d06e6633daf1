/// <summary>
/// Holds the settings and progress of a find or replace action: text, pattern, affixes,
/// replacement, option flags, scope, target type and the current match index. The constructor calls
/// Reset, so Index starts at -1 and every string starts empty rather than null.
/// </summary>
internal class SearchState
{
	public SearchState()
	{
		Reset();
	}

	public void CopyFrom(SearchState source)
	{
		IsEnabled = source.IsEnabled;
		Text = source.Text;
		Pattern = source.Pattern;
		Target = source.Target;
		Index = source.Index;
		Scope = source.Scope;
		IsRegex = source.IsRegex;
		IsWrapping = source.IsWrapping;
		IsBackward = source.IsBackward;
		Prefix = source.Prefix;
		Suffix = source.Suffix;
		Replacement = source.Replacement;
		IsWholeWord = source.IsWholeWord;
		IsCaseSensitive = source.IsCaseSensitive;
		IsFound = source.IsFound;
	}

	/// <summary>
	/// Scope, Target and the boolean options other than IsEnabled are left as they are, so they
	/// survive a reset.
	/// </summary>
	public void Reset()
	{
		IsEnabled = false;
		Index = -1;
		Text = "";
		Pattern = "";
		Prefix = "";
		Suffix = "";
		Replacement = "";
	}

	/// <summary>
	/// With ThisProject scope, everything Reset touches is cleared. With any other scope only Index
	/// goes back to -1, and the text and pattern are kept.
	/// </summary>
	public void RefreshIndex()
	{
		if (Scope == ProjectSourceHelper.ProjectScope.ThisProject)
		{
			Reset();
			return;
		}
		Index = -1;
	}

	public bool IsEnabled;
	public ProjectSourceHelper.ProjectScope Scope;
	public FaultTreeModel.ObjectType Target;
	public int Index;
	public string Text;
	public string Pattern;
	public string Prefix;
	public string Suffix;
	public string Replacement;
	public bool IsCaseSensitive;
	public bool IsWholeWord;
	public bool IsRegex;
	public bool IsWrapping;
	public bool IsBackward;
	public bool IsFound;
}
