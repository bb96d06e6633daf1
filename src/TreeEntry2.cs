/*
 * Holds one named tree entry with description, index and parent index defaulting to -1, visibility
 * flags, a tree node and a per-instance guid, plus copying and validation.
 */
using Calbezo.Reporting;
using ProjectLibraryClient;
using System.Windows.Forms;

internal class TreeEntry2
{
	public string name;
	public int index;
	public int parentIndex;
	public string description;
	public string guid;
	public TreeNode node;
	public bool enabled;
	public bool visible;
	public int level;
	public FaultTreeModel.ItemKind itemKind;
	public TreeEntry2(string name)
	{
		this.name = name;
		this.description = "";
		this.index = -1;
		this.parentIndex = -1;
		this.node = null;
		this.guid = ValueConverter.NewId();
	}
	/// <summary>
	/// Copies content and position fields; guid, node, level and itemKind stay with the target.
	/// </summary>
	public void CopyFrom(TreeEntry2 source)
	{
		this.name = source.name;
		this.index = source.index;
		this.description = source.description;
		this.enabled = source.enabled;
		this.visible = source.visible;
		this.parentIndex = source.parentIndex;
	}
	public bool IsValid()
	{
		return ProjectDataManager.ValidateSubsystem(this);
	}
}
