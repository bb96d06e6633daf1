/*
 * Describes one fault tree gate: text fields, layout, logic settings and an ordered private list
 * of GateNode entries that name gates or primary events by index. CopyFrom overwrites an existing
 * gate, including a rebuilt entry list. Static helpers map each enum value to a translated label.
 * MarkChangedIfDiffers compares eight logic settings of two gates and calls the model's ResetState
 * with SearchMode.Full when any of them differ. IsValid defers to ProjectDataManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal class LogicGate
{
	public LogicGate(string name)
	{
		this.Name = name;
		this.Description = "";
		this.Logic = LogicGate.LogicType.Transfer;
		this.Caption = "";
		this.ShortName = "";
		this.Location = "";
		this.Reference = "";
		this.Source = "";
		this.Unit = "";
		this.Category = "";
		this.Code = "";
		this.Formula = "";
		this.Group = "";
		this.Remark = "";
		this.Comment = "";
		// A new gate is a Transfer gate with two inputs, priority and multiplicity 1, and 100
		// percent. ParentIndex, Rank and Index start at -1.
		this.InputCount = 2;
		this.Priority = 1;
		this.Multiplicity = 1;
		this.ParentIndex = -1;
		this.Parameters = new Point2D();
		this.Rank = -1;
		this.Index = -1;
		this.Percentage = 100.0;
		this.TextFormat = new TextStyle();
		// Each construction draws a new Id. CopyFrom does not assign it, so a copy keeps its own
		// identifier.
		this.Id = ValueConverter.NewId();
	}

	public void CopyFrom(LogicGate other)
	{
		// Copies text, layout, logic and flag fields. Id, TreeNodes and Links, among others, stay
		// as they were on this gate, so a copy is not tied to the source's tree view nodes.
		this.Name = other.Name;
		this.Description = other.Description;
		this.ShortName = other.ShortName;
		this.Location = other.Location;
		this.Reference = other.Reference;
		this.Source = other.Source;
		this.Unit = other.Unit;
		this.Category = other.Category;
		this.Code = other.Code;
		this.Formula = other.Formula;
		this.Comment = other.Comment;
		this.Group = other.Group;
		this.Width = other.Width;
		this.Row = other.Row;
		this.Column = other.Column;
		this.Remark = other.Remark;
		this.Scale = other.Scale;
		this.X = other.X;
		this.Y = other.Y;
		this.IsShared = other.IsShared;
		this.Caption = other.Caption;
		this.IsActive = other.IsActive;
		this.Mode = other.Mode;
		this.Logic = other.Logic;
		this.InputCount = other.InputCount;
		this.Priority = other.Priority;
		this.Multiplicity = other.Multiplicity;
		this.ParentIndex = other.ParentIndex;
		this.IsLocked = other.IsLocked;
		this.IsHidden = other.IsHidden;
		// Parameters and TextFormat are filled in place, keeping this gate's own objects.
		this.Parameters.CopyFrom(other.Parameters);
		this.Order = other.Order;
		this.Depth = other.Depth;
		this.Index = other.Index;
		this.IsTimed = other.IsTimed;
		this.IsMarked = other.IsMarked;
		this.IsRepairable = other.IsRepairable;
		this.EventKind = other.EventKind;
		this.IsInverted = other.IsInverted;
		this.Band = other.Band;
		this.Percentage = other.Percentage;
		this.ClassCount = other.ClassCount;
		this.TextFormat.CopyFrom(other.TextFormat);
		this.IsExcluded = other.IsExcluded;
		this.IsCollapsed = other.IsCollapsed;
		// The entry list is emptied and rebuilt from the source in order. Each new GateNode is
		// created with the source's kind and index and then receives a full copy, inputs included.
		this.ClearEntries();
		for (int i = 0; i < other.GetEntryCount(); i++)
		{
			GateNode source = other.GetEntry(i);
			int index = this.AddEntry(source.Kind, source.Index);
			GateNode target = this.GetEntry(index);
			target.CopyFrom(source);
		}
	}

	public void ClearEntries()
	{
		this.entries.Clear();
	}

	public void RemoveEntryAt(int index)
	{
		// Shifts later entries down by one, which changes the positions returned earlier by
		// AddEntry.
		this.entries.RemoveAt(index);
	}

	public int GetEntryCount()
	{
		return this.entries.Count;
	}

	public int AddEntry(LogicGate.EntryKind kind, int index)
	{
		GateNode value = new GateNode(kind, index);
		this.entries.Add(value);
		return this.entries.Count - 1;
	}

	public void InsertEntry(LogicGate.EntryKind kind, int index, int position)
	{
		// Position may range from 0 to the current count. Inserting at the count appends, and
		// entries from the position onward move up by one.
		this.entries.Insert(position, new GateNode(kind, index));
	}

	public GateNode GetEntry(int index)
	{
		return (GateNode)this.entries[index];
	}

	public static int GetLogicTypeCount()
	{
		// Matches the nine LogicType members. GetLogicName returns an empty string for any value
		// outside them.
		return 9;
	}

	public static string GetLogicName(LogicGate.LogicType logic)
	{
		if (logic == LogicGate.LogicType.And)
		{
			return Translator.Translate("AND");
		}
		if (logic == LogicGate.LogicType.Not)
		{
			return Translator.Translate("NOT");
		}
		if (logic == LogicGate.LogicType.Null)
		{
			return Translator.Translate("NULL");
		}
		if (logic == LogicGate.LogicType.Or)
		{
			return Translator.Translate("OR");
		}
		if (logic == LogicGate.LogicType.Transfer)
		{
			return Translator.Translate("TRANSFER");
		}
		if (logic == LogicGate.LogicType.Vote)
		{
			return Translator.Translate("VOTE");
		}
		if (logic == LogicGate.LogicType.Inhibit)
		{
			return Translator.Translate("INHIBIT");
		}
		if (logic == LogicGate.LogicType.Priority)
		{
			return Translator.Translate("PRIORITY");
		}
		if (logic == LogicGate.LogicType.Xor)
		{
			return Translator.Translate("XOR");
		}
		return "";
	}

	public static int GetGateKindCount()
	{
		return 2;
	}

	public static string GetGateKindName(LogicGate.EntryKind kind)
	{
		if (kind == LogicGate.EntryKind.Gate)
		{
			return Translator.Translate("Gate");
		}
		if (kind == LogicGate.EntryKind.PrimaryEvent)
		{
			return Translator.Translate("Primary event");
		}
		return "";
	}

	public static int GetModeCount()
	{
		return 3;
	}

	public static string GetModeName(LogicGate.ModeSetting mode)
	{
		if (mode == LogicGate.ModeSetting.Automatic)
		{
			return Translator.Translate("Automatic");
		}
		if (mode == LogicGate.ModeSetting.Off)
		{
			return Translator.Translate("Off");
		}
		if (mode == LogicGate.ModeSetting.On)
		{
			return Translator.Translate("On");
		}
		return "";
	}

	public bool IsValid()
	{
		// Returns whatever ProjectDataManager.ValidateScenario decides for this gate.
		return ProjectDataManager.ValidateScenario(this);
	}

	public static void MarkChangedIfDiffers(FaultTreeModel model, LogicGate first, LogicGate second)
	{
		// Only these eight settings trigger the reset; differences in names, text, layout or
		// entries do not. Percentage is compared exactly, so 100.0 against 99.99 counts as a
		// change. Two gates that differ only in Priority (1 versus 2) also cause a reset.
		if (first.EventKind != second.EventKind || first.IsRepairable != second.IsRepairable || first.Percentage != second.Percentage || first.Band != second.Band || first.Logic != second.Logic || first.InputCount != second.InputCount || first.Priority != second.Priority || first.Multiplicity != second.Multiplicity)
		{
			model.ResetState(AnalysisState.SearchMode.Full);
		}
	}

	public string Name;

	public string Description;

	public string ShortName;

	public string Location;

	public string Reference;

	public string Source;

	public string Unit;

	public string Category;

	public string Code;

	public string Formula;

	public TextStyle TextFormat;

	public LogicGate.LogicType Logic;

	public string Caption;

	public string Group;

	public float Width;

	public int Row;

	public int Column;

	public string Remark;

	public float Scale;

	public int X;

	public int Y;

	public int InputCount;

	public int Priority;

	public int Multiplicity;

	public bool IsActive;

	public bool IsLocked;

	public bool IsHidden;

	public Point2D Parameters;

	public LogicGate.ModeSetting Mode;

	public AnalysisState.ProbabilityBand Band;

	public double Percentage;

	public bool IsShared;

	public int Order;

	public int Depth;

	public int ParentIndex;

	public bool IsRepairable;

	public AnalysisState.EventKind EventKind;

	public bool IsInverted;

	public int Index;

	public string Comment;

	public string Id;

	public AnalysisState.ClassCount ClassCount;

	public int Level;

	public bool IsTimed;

	public bool IsMarked;

	public bool IsExpanded;

	public int Offset;

	public int Span;

	public double Value;

	public int Weight;

	public int Limit;

	public bool IsExcluded;

	public bool IsCollapsed;

	public bool IsFrozen;

	public bool IsSelected;

	public int Rank;

	public int Layer;

	public AnalysisState.EventState2 State;

	public FaultTreeModel.ItemKind ItemKind;

	public List<TreeNode> TreeNodes = new List<TreeNode>();

	public ArrayList Links = new ArrayList();

	/// <summary>
	/// Filled only by AddEntry and InsertEntry, so every element is a GateNode, as GetEntry's cast
	/// requires.
	/// </summary>
	private ArrayList entries = new ArrayList();

	public enum LogicType
	{
		Or,
		And,
		Vote,
		Not,
		Xor,
		Inhibit,
		Priority,
		Transfer,
		Null
	}

	public enum EntryKind
	{
		Gate,
		PrimaryEvent
	}

	public enum ModeSetting
	{
		Automatic,
		On,
		Off
	}
}
