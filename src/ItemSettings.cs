/*
 * Holds one item's settings as public fields. The constructor fills in defaults, CopyFrom copies
 * field by field, and validation goes through ProjectDataManager.ValidateThreat. NotifyIfChanged
 * resets the model's fault-tree state when Index, IsEnabled or Weight differ between an old and a
 * new copy.
 */
using System;
using System.Windows.Forms;

internal class ItemSettings
{
	public ItemSettings(string name)
	{
		this.Name = name;
		this.Node = null;
		this.Unit = "";
		this.Prefix = "";
		this.Suffix = "";
		this.Source = "";
		this.Notes = "";
		this.Code = "";
		this.Family = "";
		this.Group = "";
		this.Tag = "";
		this.Version = "";
		this.Title = "";
		this.Footer = "";
		// Starts Index at 0, not the -1 that ComponentRecord uses. Weight and IsEnabled keep their
		// type defaults of 0 and false.
		this.Index = 0;
		this.Guid = ValueConverter.NewId();
	}

	/// <summary>
	/// Does not assign Guid, Node, Count, Level or Kind, so the target keeps its own id and tree
	/// node.
	/// </summary>
	public void CopyFrom(ItemSettings other)
	{
		this.Name = other.Name;
		this.Title = other.Title;
		this.Index = other.Index;
		this.Weight = other.Weight;
		this.IsEnabled = other.IsEnabled;
		this.Unit = other.Unit;
		this.Prefix = other.Prefix;
		this.Suffix = other.Suffix;
		this.Source = other.Source;
		this.Notes = other.Notes;
		this.Code = other.Code;
		this.Family = other.Family;
		this.Group = other.Group;
		this.Tag = other.Tag;
		this.Version = other.Version;
		this.Ratio = other.Ratio;
		this.Rank = other.Rank;
		this.Columns = other.Columns;
		this.Footer = other.Footer;
		this.Rows = other.Rows;
		this.IsHidden = other.IsHidden;
		this.IsLocked = other.IsLocked;
		this.IsSelected = other.IsSelected;
	}

	public static void NotifyIfChanged(FaultTreeModel model, ItemSettings oldSettings, ItemSettings newSettings)
	{
		// Compares Weight as an exact double, so any nonzero difference counts as a change and
		// resets the state.
		if (oldSettings.Index != newSettings.Index || oldSettings.IsEnabled != newSettings.IsEnabled || oldSettings.Weight != newSettings.Weight)
		{
			model.ResetState(AnalysisState.SearchMode.FaultTree);
		}
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateThreat(this);
	}

	public string Name;

	public string Title;

	public int Index;

	public double Weight;

	public string Unit;

	public string Prefix;

	public string Suffix;

	public string Source;

	public string Notes;

	public string Code;

	public string Family;

	public string Group;

	public string Tag;

	public string Version;

	public float Ratio;

	public bool IsEnabled;

	public int Rank;

	public int Columns;

	public int Rows;

	public bool IsHidden;

	public bool IsLocked;

	public string Footer;

	public string Guid;

	public TreeNode Node;

	public bool IsSelected;

	public int Count;

	public int Level;

	public FaultTreeModel.ItemKind Kind;
}
