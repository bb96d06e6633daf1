/*
 * Holds one named tree item with position, group, notes, flags and an optional tree node link.
 * IsValid hands the check to ProjectDataManager.
 */
using System.Windows.Forms;

internal class TreeItemData2
{
	public string Name;

	public int Position;

	public int Group;

	public string Notes;

	public string Id;

	public TreeNode TreeNode;

	public bool IsEnabled;

	public bool IsLocked;

	public int Rank;

	public FaultTreeModel.ItemKind Kind;

	public TreeItemData2(string name)
	{
		Name = name;
		Notes = "";
		Position = -1;
		Group = -1;
		TreeNode = null;
		Id = ValueConverter.NewId();
	}

	/// <summary>
	/// Copies only the editable data. Id, TreeNode, Rank and Kind stay with the target.
	/// </summary>
	public void CopyFrom(TreeItemData2 other)
	{
		Name = other.Name;
		Position = other.Position;
		Notes = other.Notes;
		IsEnabled = other.IsEnabled;
		IsLocked = other.IsLocked;
		Group = other.Group;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateControl(this);
	}
}
