/*
 * Holds a block's data as public fields, with defaults, deep copying, template loading and links.
 * The constructor empties the strings, sets SourceIndex to -1, and allocates 120 readings, 20
 * values, 19 codes and 8 coefficients, with a fresh UniqueKey. CopyFieldsFrom copies into objects
 * that already exist and rebuilds the Links and Connections lists from new copies. It leaves
 * UniqueKey, Node, Coefficients, Scale, ItemType, Index, Total and Depth untouched, so a copy
 * keeps its own key. LoadTemplate fills the readings from the template that matches Kind.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

class RbdBlock
{
	public RbdBlock(string name)
	{
		this.Name = name;
		this.SourceIndex = -1;
		this.Node = null;
		this.Caption = "";
		this.Prefix = "";
		this.Suffix = "";
		this.Source = "";
		this.Target = "";
		this.Owner = "";
		this.Reference = "";
		this.Alias = "";
		this.Tag = "";
		this.Label = "";
		this.Notes = "";
		this.Category = "";
		this.Comment = "";
		this.Unit = "";
		this.Expression = "";
		this.Remarks = "";
		this.Options = new SolverSettings();
		// Every slot is filled in advance because CopyFieldsFrom and LoadTemplate call CopyFrom on
		// the existing readings rather than assigning new ones.
		this.Entries = new Reading[120];
		for (int i = 0; i < 120; i++)
			this.Entries[i] = new Reading();
		this.Values = new double[20];
		this.Codes = new int[19];
		this.Coefficients = new double[8];
		// Each new block gets its own key from ValueConverter.NewId, and copying never overwrites
		// it.
		this.UniqueKey = ValueConverter.NewId();
	}

	public void CopyFrom(RbdBlock source)
	{
		// The one-argument form passes false as the flag to each link copy.
		this.CopyFieldsFrom(source,false);
	}

	public void CopyFrom(RbdBlock source, bool flag)
	{
		this.CopyFieldsFrom(source,flag);
	}

	public void CopyFieldsFrom(RbdBlock source,bool flag)
	{
		this.Name = source.Name;
		this.Label = source.Label;
		this.Kind = source.Kind;
		this.SourceIndex = source.SourceIndex;
		this.Caption = source.Caption;
		this.Prefix = source.Prefix;
		this.Suffix = source.Suffix;
		this.Source = source.Source;
		this.Target = source.Target;
		this.Owner = source.Owner;
		this.Reference = source.Reference;
		this.Alias = source.Alias;
		this.Category = source.Category;
		this.Expression = source.Expression;
		this.Weight = source.Weight;
		this.Margin = source.Margin;
		this.Threshold = source.Threshold;
		this.Tolerance = source.Tolerance;
		this.Tag = source.Tag;
		this.Unit = source.Unit;
		this.Options.CopyFrom(source.Options);
		this.IsExpanded = source.IsExpanded;
		this.Cutoff = source.Cutoff;
		this.IsVisible = source.IsVisible;
		// The Entries and Values loops run to the source's lengths, but the Codes loop runs to
		// this block's length. With constructor-sized arrays these are the same (120, 20, 19).
		for (int i = 0; i < source.Entries.Length; i++)
			this.Entries[i].CopyFrom(source.Entries[i]);
		this.Notes = source.Notes;
		for (int i = 0; i < Codes.Length; i++)
			this.Codes[i] = source.Codes[i];
		for (int i = 0; i < source.Values.Length; i++)
			this.Values[i] = source.Values[i];
		// Both lists are cleared and refilled with new Link and GridPosition objects, so the copy
		// shares no list elements with the source. The flag goes on to Link.CopyFromWithNode.
		this.Links.Clear();
		for (int i = 0; i < source.Links.Count; i++)
		{
			Link link = new Link();
			link.CopyFromWithNode(source.Links[i],flag);
			Links.Add(link);
		}
		this.Connections.Clear();
		for (int i = 0; i < source.Connections.Count; i++)
		{
			GridPosition position = new GridPosition();
			position.CopyFrom(source.Connections[i]);
			Connections.Add(position);
		}
		Bias = source.Bias;
		Gain = source.Gain;
		Maximum = source.Maximum;
		Offset = source.Offset;
		Minimum = source.Minimum;
		Comment = source.Comment;
		IsLocked = source.IsLocked;
		Limit = source.Limit;
		Loss = source.Loss;
		Remarks = source.Remarks;
		Rank = source.Rank;
		Priority = source.Priority;
		IsActive = source.IsActive;
		this.IsEnabled = source.IsEnabled;
		IsHidden = source.IsHidden;
	}

	public void LoadTemplate()
	{
		// Kind is cast to int to pick the template. Only the first Baselines.Count readings are
		// overwritten, and any later ones keep their values.
		ScenarioData template = CodeRegistry.Templates[(int)Kind];
		for (int i = 0; i < template.Baselines.Count; i++)
			this.Entries[i].CopyFrom(template.Baselines[i]);
	}

	public int AddLink()
	{
		Link a = new Link();
		Links.Add(a);
		// Returns the new link's position. For example, with 2 existing links it returns 2.
		return Links.Count - 1;
	}

	public bool Validate()
	{
		// Validation is delegated to ProjectDataManager.ValidatePdBlock with this whole block.
		return ProjectDataManager.ValidatePdBlock(this);
	}

	public string Name;
	public string Label;
	public CodeRegistry.ComponentKind Kind;
	public int SourceIndex;
	public string Notes;
	public string Category;
	public string Comment;
	public string Unit;
	public string Expression;
	public string Tag;
	public string Caption;
	public string Prefix;
	public string Suffix;
	public string Source;
	public string Target;
	public string Owner;
	public string Reference;
	public string Alias;
	public int Rank;
	public int Priority;
	public bool IsActive;
	public string Remarks;
	public string UniqueKey;
	public Reading[] Entries;
	public SolverSettings Options;
	public double[] Values;
	public double Minimum;
	public double Maximum;
	public double Offset;
	public double Scale;
	public double Weight;
	public double Tolerance;
	public double Threshold;
	public bool IsLocked;
	public bool IsVisible;
	public double Gain;
	public double Loss;
	public double Margin;
	public double Bias;
	public double[] Coefficients;
	public int[] Codes;
	public double Limit;
	public double Cutoff;
	public bool IsExpanded;
	public TreeNode Node;
	public bool IsEnabled;
	public bool IsHidden;
	public FaultTreeModel.ItemKind ItemType;
	public int Index;
	public double Total;
	public int Depth;

	/// <summary>
	/// Initialized at declaration, so both lists exist before the constructor body and
	/// CopyFieldsFrom can clear them.
	/// </summary>
	public List<Link> Links = new List<Link>();

	public List<GridPosition> Connections = new List<GridPosition>();

	public enum BlockMode : int
	{
		Primary,
		Secondary,
		Tertiary
	}

}	
