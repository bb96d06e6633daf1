/*
 * Holds one named tree entry with its index, parent index, note, tree node and an id. Validate
 * defers to ProjectDataManager.ValidateDependency.
 */
using System;
using System.Windows.Forms;

internal class TreeEntry
{
	public TreeEntry(string name)
	{
		this.Name = name;
		this.Note = "";
		this.Index = -1;
		this.ParentIndex = -1;
		this.Node = null;
		this.Guid = ValueConverter.NewId();
	}

	/// <summary>
	/// Copies the name, indices, note and expand and select flags. Guid, Node, ImageIndex and Kind
	/// stay as they were in the target.
	/// </summary>
	public void CopyFrom(TreeEntry other)
	{
		this.Name = other.Name;
		this.Index = other.Index;
		this.Note = other.Note;
		this.IsExpanded = other.IsExpanded;
		this.IsSelected = other.IsSelected;
		this.ParentIndex = other.ParentIndex;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateDependency(this);
	}

	public string Name;

	public int Index;

	public int ParentIndex;

	public string Note;

	public string Guid;

	public TreeNode Node;

	public bool IsExpanded;

	public bool IsSelected;

	public int ImageIndex;

	public FaultTreeModel.ItemKind Kind;
}
