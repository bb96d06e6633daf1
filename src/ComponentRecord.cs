/*
 * Holds one component's settings as public fields. The constructor fills in defaults and a fresh
 * id. CopyFrom overwrites an existing record from another one. Validation is handed to
 * ProjectDataManager.ValidateFormula. NotifyIfChanged compares an old and a new copy and resets
 * the model's block-diagram state when a watched field differs, so a caller must keep the old
 * values in a separate record before applying an edit.
 */
using System;
using System.Windows.Forms;

internal partial class ComponentRecord
{
	/// <summary>
	/// Sets -1 to mark the index, parent, level and similar integer fields as unset. Factor, Step
	/// and Divisor start at 1 and Scale at 100. Both ranges get their own Point2D objects, which
	/// CopyFrom needs because it copies into them instead of replacing them.
	/// </summary>
	public ComponentRecord(string name)
	{
		this.Name = name;
		this.Title = "";
		this.Index = -1;
		this.ParentIndex = -1;
		this.Level = -1;
		this.Depth = -1;
		this.Stride = -1;
		this.Repeat = -1;
		this.Factor = 1.0;
		this.StartRange = new Point2D();
		this.EndRange = new Point2D();
		this.Width = 100.0;
		this.Height = 60.0;
		this.Caption = "";
		this.Header = "";
		this.Footer = "";
		this.Prefix = "";
		this.Suffix = "";
		this.Unit = "";
		this.Formula = "";
		this.Label = "";
		this.Group = "";
		this.Note = "";
		this.Comment = "";
		this.Tag = "";
		this.Code = "";
		this.Family = "";
		this.Style = "";
		this.Font = "";
		this.Source = "";
		this.Offset = -1;
		this.MinIndex = -1;
		this.Step = 1;
		this.Divisor = 1;
		this.Scale = 100.0;
		this.Weight = -1;
		// Gives each new record its own id. CopyFrom never assigns Guid, so a copy keeps an id
		// that differs from its source's.
		this.Guid = ValueConverter.NewId();
	}

	/// <summary>
	/// Overwrites this record's values from other, field by field. Guid, Node, Kind, IsHidden,
	/// Priority, IsReadOnly, Weight, IsDirty, Extent, Margin, Padding and Opacity are not assigned
	/// here and keep this record's own values. other must be non-null, and both records need
	/// non-null StartRange and EndRange.
	/// </summary>
	public void CopyFrom(ComponentRecord other)
	{
		this.Name = other.Name;
		this.Index = other.Index;
		this.ParentIndex = other.ParentIndex;
		this.Level = other.Level;
		this.LinkType = other.LinkType;
		this.Depth = other.Depth;
		this.Style = other.Style;
		this.Ratio = other.Ratio;
		this.Columns = other.Columns;
		this.Rows = other.Rows;
		this.Font = other.Font;
		this.Spacing = other.Spacing;
		this.Left = other.Left;
		this.Top = other.Top;
		this.IsVisible = other.IsVisible;
		this.Repeat = other.Repeat;
		// Fills this record's existing StartRange from other's instead of reassigning the
		// reference. EndRange is handled the same way below.
		this.StartRange.CopyFrom(other.StartRange);
		this.Width = other.Width;
		this.Height = other.Height;
		this.Factor = other.Factor;
		this.EndRange.CopyFrom(other.EndRange);
		this.Stride = other.Stride;
		this.Title = other.Title;
		this.Caption = other.Caption;
		this.Header = other.Header;
		this.Footer = other.Footer;
		this.Prefix = other.Prefix;
		this.Suffix = other.Suffix;
		this.Unit = other.Unit;
		this.Formula = other.Formula;
		this.Label = other.Label;
		this.Note = other.Note;
		this.Comment = other.Comment;
		this.Tag = other.Tag;
		this.Code = other.Code;
		this.Family = other.Family;
		this.Group = other.Group;
		this.Source = other.Source;
		this.State = other.State;
		this.Band = other.Band;
		this.IsLocked = other.IsLocked;
		this.IntegrityLevel = other.IntegrityLevel;
		this.IsEnabled = other.IsEnabled;
		this.Order = other.Order;
		this.MinIndex = other.MinIndex;
		this.IsSelected = other.IsSelected;
		this.IsExpanded = other.IsExpanded;
		this.Offset = other.Offset;
		this.Step = other.Step;
		this.Divisor = other.Divisor;
		this.EventType = other.EventType;
		this.CountClass = other.CountClass;
		this.Scale = other.Scale;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateFormula(this);
	}

	/// <summary>
	/// Compares only Level, Index, State, ParentIndex, LinkType, EventType, Step, Scale, Band and
	/// Divisor. A difference in any one of them triggers the reset, while edits to text fields such
	/// as Name or Title do not. Scale is a double compared exactly, so 100.0 against 100.0000001
	/// counts as a change.
	/// </summary>
	public static void NotifyIfChanged(FaultTreeModel model, ComponentRecord oldRecord, ComponentRecord newRecord)
	{
		if (oldRecord.Level != newRecord.Level || oldRecord.Index != newRecord.Index || oldRecord.State != newRecord.State || oldRecord.ParentIndex != newRecord.ParentIndex || oldRecord.LinkType != newRecord.LinkType || oldRecord.EventType != newRecord.EventType || oldRecord.Step != newRecord.Step || oldRecord.Scale != newRecord.Scale || oldRecord.Band != newRecord.Band || oldRecord.Divisor != newRecord.Divisor)
		{
			model.ResetState(AnalysisState.SearchMode.BlockDiagram);
		}
	}

	public string Name;

	public int Index;

	public int ParentIndex;

	public int Level;

	public AnalysisState.LinkKind LinkType;

	public AnalysisState.EventKind EventType;

	public string Title;

	public string Caption;

	public string Header;

	public string Footer;

	public string Prefix;

	public string Suffix;

	public string Unit;

	public string Formula;

	public string Label;

	public string Note;

	public string Comment;

	public string Tag;

	public string Code;

	public string Family;

	public string Group;

	public int Order;

	public bool IsVisible;

	public bool IsEnabled;

	public AnalysisState.EventState State;

	public AnalysisState.ProbabilityBand Band;

	public bool IsLocked;

	public AnalysisHelpers.SafetyIntegrityLevel IntegrityLevel;

	public double Scale;

	public int Repeat;

	public Point2D StartRange;

	public double Width;

	public double Height;

	public int Depth;

	public double Factor;

	public Point2D EndRange;

	public string Style;

	public float Ratio;

	public int Columns;

	public int Rows;

	public string Font;

	public float Spacing;

	public int Left;

	public int Top;

	public int Stride;

	public int MinIndex;

	public int Step;

	public int Divisor;

	public string Source;

	public string Guid;

	public AnalysisState.ClassCount CountClass;

	public TreeNode Node;

	public bool IsSelected;

	public bool IsExpanded;

	public bool IsHidden;

	public int Priority;

	public bool IsReadOnly;

	public int Weight;

	public bool IsDirty;

	public int Offset;

	public int Extent;

	public int Margin;

	public int Padding;

	public double Opacity;

	public FaultTreeModel.ItemKind Kind;
}
