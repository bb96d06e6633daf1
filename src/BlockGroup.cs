/*
 * Holds one named group of kind Block or CCF, with member indices, scores and flags. CopyFrom
 * overwrites an existing instance field by field instead of creating a new one. The two static
 * helpers give the kind count and a translated label for each kind.
 */
using System;
using System.Runtime.CompilerServices;

internal class BlockGroup
{
	public BlockGroup(string name)
	{
		this.Name = name;
		// Starts with four slots. CopyFrom writes into this array by position, so it must be at
		// least as long as the source's array.
		this.MemberIndices = new int[4];
		this.Index = -1;
		this.Rank = -1;
		this.Order = -1;
	}

	public void CopyFrom(BlockGroup other)
	{
		this.Name = other.Name;
		for (int i = 0; i < other.MemberIndices.Length; i++)
		{
			this.MemberIndices[i] = other.MemberIndices[i];
		}
		this.Rank = other.Rank;
		this.Count = other.Count;
		this.Group = other.Group;
		this.State = other.State;
		this.Index = other.Index;
		this.Kind = other.Kind;
		this.Probability = other.Probability;
		this.Value = other.Value;
		this.IsSelected = other.IsSelected;
		this.Order = other.Order;
		this.IsEnabled = other.IsEnabled;
	}

	/// <summary>
	/// Matches the two BlockKind members. GetKindName returns an empty string for any other value.
	/// </summary>
	public static int GetKindCount()
	{
		return 2;
	}

	public static string GetKindName(BlockGroup.BlockKind kind)
	{
		if (kind == BlockGroup.BlockKind.Block)
		{
			return Translator.Translate("Block");
		}
		if (kind == BlockGroup.BlockKind.Ccf)
		{
			return Translator.Translate("CCF");
		}
		return "";
	}

	public string Name;

	public BlockGroup.BlockKind Kind;

	public int Index;

	public AnalysisState.EventState State;

	public bool IsSelected;

	public double Probability;

	public double Value;

	public int Rank;

	public int Count;

	public int[] MemberIndices;

	public int Group;

	public bool IsEnabled;

	public int Order;

	public int Depth;

	public enum BlockKind
	{
		Block,
		Ccf
	}
}
