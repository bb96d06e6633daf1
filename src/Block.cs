/*
 * Describes one block: its title, kind, depth, positions, start and end element groups, analysis
 * results in a LayoutSettings, index lists and an ArrayList of Extent children. CopyFrom turns an
 * existing block into an independent copy of another. Static helpers give the counts and
 * translated labels of the two enums.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal class Block
{
	public enum BlockKind
	{
		Block,
		RepeatBlock,
		Node
	}

	public enum OverrideMode
	{
		Off,
		Auto,
		Forced
	}

	public string Title;
	public Block.BlockKind Kind;
	public int Depth;
	public ElementGroup Start;
	public ElementGroup End;
	public bool IsCollapsed;
	public int Row;
	public int Column;
	public int Level;
	public LayoutSettings Layout;
	public int Top;
	public int Left;
	public int Index;
	public int ParentIndex;
	public bool IsVisible;
	public ArrayList children = new ArrayList();
	public List<int> Indices = new List<int>();
	public List<int> ExtraIndices = new List<int>();

	/// <summary>
	/// Row, Column, Depth, Level and ParentIndex start at -1 to mean unset, while Index, Top and
	/// Left stay 0 and Kind defaults to Block.
	/// </summary>
	public Block(string title)
	{
		Title = title;
		Row = -1;
		Column = -1;
		Depth = -1;
		Level = -1;
		ParentIndex = -1;
		Start = new ElementGroup();
		End = new ElementGroup();
		Layout = new LayoutSettings();
	}

	public void CopyFrom(Block source)
	{
		Title = source.Title;
		// Start, End and Layout are filled in place, so this block keeps its own instances rather
		// than sharing the source's.
		Start.CopyFrom(source.Start);
		End.CopyFrom(source.End);
		Row = source.Row;
		Column = source.Column;
		IsVisible = source.IsVisible;
		Indices.Clear();
		foreach (int item in source.Indices)
		{
			Indices.Add(item);
		}
		ExtraIndices.Clear();
		foreach (int item2 in source.ExtraIndices)
		{
			ExtraIndices.Add(item2);
		}
		ParentIndex = source.ParentIndex;
		Depth = source.Depth;
		Kind = source.Kind;
		IsCollapsed = source.IsCollapsed;
		Index = source.Index;
		Level = source.Level;
		Layout.CopyFrom(source.Layout);
		children.Clear();
		// Each source Extent gets a fresh Extent from AddChild, which is then filled, so the two
		// blocks share no children either.
		foreach (Extent e in source.children)
		{
			int num = AddChild();
			Extent e2 = GetChild(num);
			e2.CopyFrom(e);
		}
	}

	public int GetChildCount()
	{
		return children.Count;
	}

	public int AddChild()
	{
		Extent value = new Extent();
		children.Add(value);
		return children.Count - 1;
	}

	/// <summary>
	/// An equal count returns at once and keeps the existing Extent values. Any other count
	/// discards every child and builds that many zeroed Extents, so going from 2 to 3 loses both
	/// old ones.
	/// </summary>
	public void SetChildCount(int count)
	{
		if (children.Count == count)
		{
			return;
		}
		children.Clear();
		for (int i = 0; i < count; i++)
		{
			Extent value = new Extent();
			children.Add(value);
		}
	}

	public Extent GetChild(int index)
	{
		// The ArrayList indexer throws for an index outside 0 to GetChildCount() - 1.
		Extent result = (Extent)children[index];
		return result;
	}

	public static int GetModeCount()
	{
		return 3;
	}

	/// <summary>
	/// Each enum value maps to a translated label, and a value outside the three defined ones
	/// returns an empty string; GetModeCount's 3 matches these values.
	/// </summary>
	public static string GetModeLabel(Block.OverrideMode mode)
	{
		if (mode == Block.OverrideMode.Off)
		{
			return Translator.Translate("Off");
		}
		if (mode == Block.OverrideMode.Forced)
		{
			return Translator.Translate("Forced");
		}
		if (mode == Block.OverrideMode.Auto)
		{
			return Translator.Translate("Auto");
		}
		return "";
	}

	public static int GetKindCount()
	{
		return 3;
	}

	public static string GetKindLabel(Block.BlockKind kind)
	{
		if (kind == Block.BlockKind.Block)
		{
			return Translator.Translate("Block");
		}
		if (kind == Block.BlockKind.RepeatBlock)
		{
			return Translator.Translate("Repeat block");
		}
		if (kind == Block.BlockKind.Node)
		{
			return Translator.Translate("Node");
		}
		return "";
	}
}
