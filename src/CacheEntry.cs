/*
 * Holds one named entry's values. The constructor gives each entry a fresh Uid and a null tree
 * node, CopyFrom moves value fields between entries, and IsValid passes the entry to
 * ProjectDataManager.ValidatePrediction.
 */
using System;
using System.Windows.Forms;

internal class CacheEntry
{
	/// <summary>
	/// Fields not set here, such as Score, Rank, Kind and Version, start at their type defaults of
	/// zero or false.
	/// </summary>
	public CacheEntry(string name)
	{
		this.Name = name;
		this.Node = null;
		this.Notes = "";
		this.IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelE;
		this.Label = "";
		this.Path = "";
		this.Uid = ValueConverter.NewId();
	}

	/// <summary>
	/// Uid, Node, Kind and Version are not copied, so the receiving entry keeps its own Uid and
	/// tree node.
	/// </summary>
	public void CopyFrom(CacheEntry other)
	{
		this.Name = other.Name;
		this.Notes = other.Notes;
		this.Score = other.Score;
		this.IntegrityLevel = other.IntegrityLevel;
		this.Label = other.Label;
		this.Scale = other.Scale;
		this.Rank = other.Rank;
		this.Index = other.Index;
		this.Path = other.Path;
		this.IsEnabled = other.IsEnabled;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidatePrediction(this);
	}

	public string Name;

	public string Notes;

	public double Score;

	public AnalysisHelpers.SafetyIntegrityLevel IntegrityLevel;

	public string Label;

	public float Scale;

	public int Rank;

	public int Index;

	public string Path;

	public string Uid;

	public TreeNode Node;

	public bool IsEnabled;

	public FaultTreeModel.ItemKind Kind;

	public int Version;
}
