using System.Windows.Forms;

/// <summary>
/// SSA effect type: a tree item with a parent effect type and one of the fixed effect categories.
/// ParentIndex -1 marks a root; each instance gets a new Id.
/// </summary>
internal class SsaEffectType
{
	public string Name;
	public string Description;
	public string Id;
	public int ParentIndex;
	public int Category;
	public int Level;
	public int Order;
	public int Marked;
	public TreeNode Node;
	public bool IsExpanded;
	public bool IsSelected;
	public FaultTreeModel.ItemKind Kind;

	public SsaEffectType(string name)
	{
		this.Name = name;
		this.Description = "";
		this.Node = null;
		this.ParentIndex = -1;
		this.Category = 0;
		this.Id = ValueConverter.NewId();
	}

	/// <summary>
	/// Copies the tree layout fields and the expand and selection flags, but not Id, Node, Kind or
	/// Marked, so the target stays bound to its own tree node.
	/// </summary>
	public void CopyFrom(SsaEffectType other)
	{
		this.Name = other.Name;
		this.Description = other.Description;
		this.ParentIndex = other.ParentIndex;
		this.Category = other.Category;
		this.Order = other.Order;
		this.IsExpanded = other.IsExpanded;
		this.IsSelected = other.IsSelected;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateTolerance(this);
	}
}
