/*
 * Represents one event tree entry holding three element groups, a calculation result object,
 * integer source and target lists and a list of timing records. The constructor creates the nested
 * objects once, and CopyFrom later fills them in place, so references to them stay valid. The
 * timing list is untyped and is reached through AddItem, GetItem and SetItemCount, which treat
 * each element as a BranchTiming. The static helpers give enum counts and translated labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal class EventTreeBranch
{
	public EventTreeBranch(string name)
	{
		this.Name = name;
		this.Column = -1;
		this.Row = -1;
		this.Target = -1;
		this.Rank = -1;
		this.TrueBranch = new ElementGroup();
		this.FalseBranch = new ElementGroup();
		this.Consequence = new ElementGroup();
		this.Calculation = new CalculationSettings();
		// Weight and Multiplicity start at 1 rather than 0, while Limit, Column, Row, Target and
		// Rank start at -1.
		this.Weight = 1;
		this.Multiplicity = 1;
		this.Limit = -1;
	}

	public void CopyFrom(EventTreeBranch other)
	{
		this.Name = other.Name;
		this.IsShared = other.IsShared;
		this.IsCollapsed = other.IsCollapsed;
		// Copies into this branch's own groups instead of taking the source's objects.
		this.TrueBranch.CopyFrom(other.TrueBranch);
		this.FalseBranch.CopyFrom(other.FalseBranch);
		this.Column = other.Column;
		this.Targets.Clear();
		// Sources and Targets are copied value by value into the existing lists, so the two
		// branches do not share a list.
		for (int i = 0; i < other.Targets.Count; i++)
		{
			this.Targets.Add(other.Targets[i]);
		}
		this.Sources.Clear();
		for (int j = 0; j < other.Sources.Count; j++)
		{
			this.Sources.Add(other.Sources[j]);
		}
		this.Rank = other.Rank;
		this.Logic = other.Logic;
		this.State = other.State;
		this.CurrentStage = other.CurrentStage;
		this.IsLocked = other.IsLocked;
		this.Probability = other.Probability;
		this.Target = other.Target;
		this.Kind = other.Kind;
		this.Consequence.CopyFrom(other.Consequence);
		this.Row = other.Row;
		this.IsActive = other.IsActive;
		this.Clamp = other.Clamp;
		this.IsInverted = other.IsInverted;
		this.Index = other.Index;
		this.Weight = other.Weight;
		this.Multiplicity = other.Multiplicity;
		this.Calculation.CopyFrom(other.Calculation);
		this.Timings.Clear();
		// Each source timing gets a new BranchTiming through AddItem, then its values are copied
		// in. The cast needs every element of the source's Timings to be a BranchTiming.
		for (int k = 0; k < other.Timings.Count; k++)
		{
			int index = this.AddItem();
			BranchTiming timing = this.GetItem(index);
			timing.CopyFrom((BranchTiming)other.Timings[k]);
		}
		this.Limit = other.Limit;
	}

	public int GetItemCount()
	{
		return this.Timings.Count;
	}

	public int AddItem()
	{
		BranchTiming value = new BranchTiming();
		this.Timings.Add(value);
		// Returns the new item's position for use with GetItem. With 3 items before the call, it
		// returns 3.
		return this.Timings.Count - 1;
	}

	public void SetItemCount(int count)
	{
		// An equal count keeps the existing items. Any other count, larger or smaller, discards
		// all of them and creates fresh defaults, so growing from 2 to 3 loses the first two
		// items' values. A count of zero or less leaves the list empty.
		if (this.Timings.Count == count)
		{
			return;
		}
		this.Timings.Clear();
		for (int i = 0; i < count; i++)
		{
			BranchTiming value = new BranchTiming();
			this.Timings.Add(value);
		}
	}

	public BranchTiming GetItem(int index)
	{
		return (BranchTiming)this.Timings[index];
	}

	public void SetPointCount(int count)
	{
		// Same rule as SetItemCount, applied to Calculation.Points: point values survive only when
		// the count already matches.
		if (this.Calculation.Points.Count == count)
		{
			return;
		}
		this.Calculation.Points.Clear();
		for (int i = 0; i < count; i++)
		{
			Point3D item = new Point3D();
			this.Calculation.Points.Add(item);
		}
	}

	public static int GetAutoStateCount()
	{
		return 3;
	}

	public static string GetAutoStateName(EventTreeBranch.AutoState state)
	{
		if (state == EventTreeBranch.AutoState.Off)
		{
			return Translator.Translate("Off");
		}
		if (state == EventTreeBranch.AutoState.Forced)
		{
			return Translator.Translate("Forced");
		}
		if (state == EventTreeBranch.AutoState.Auto)
		{
			return Translator.Translate("Auto");
		}
		return "";
	}

	public static int GetEventKindCount()
	{
		return 4;
	}

	public static string GetEventKindName(EventTreeBranch.EventKind kind)
	{
		if (kind == EventTreeBranch.EventKind.Gate)
		{
			return Translator.Translate("Gate");
		}
		if (kind == EventTreeBranch.EventKind.Consequence)
		{
			return Translator.Translate("Consequence");
		}
		if (kind == EventTreeBranch.EventKind.Ccf)
		{
			return Translator.Translate("CCF");
		}
		if (kind == EventTreeBranch.EventKind.EtBranch)
		{
			return Translator.Translate("ET branch");
		}
		return "";
	}

	public string Name;

	public LogicGate.LogicType Logic;

	public int Index;

	public EventTreeBranch.EventKind Kind;

	public int Target;

	public ArrayList Timings = new ArrayList();

	public ElementGroup TrueBranch;

	public ElementGroup FalseBranch;

	public bool IsActive;

	public AnalysisState.ClampMode Clamp;

	public List<int> Sources = new List<int>();

	public List<int> Targets = new List<int>();

	public EventTreeBranch.AutoState State;

	public bool IsLocked;

	public double Probability;

	public int Weight;

	public int Multiplicity;

	public int Limit;

	public int Priority;

	public int Rank;

	public CalculationSettings Calculation;

	public EventTreeBranch.Stage CurrentStage;

	public ElementGroup Consequence;

	public bool IsInverted;

	public int Column;

	public bool IsShared;

	public bool IsCollapsed;

	public int Row;

	public enum EventKind
	{
		Gate,
		EtBranch,
		Consequence,
		Ccf
	}

	public enum AutoState
	{
		Off,
		Auto,
		Forced
	}

	public enum Stage
	{
		First,
		Second,
		Third
	}
}
