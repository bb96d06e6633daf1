/// <summary>
/// Holds one tree entry: name, description, notes, parent index (-1 after construction), order,
/// enabled flag, kind, level and an optional TreeNode. The constructor assigns a new UniqueId
/// through ValueConverter.NewId. CopyFrom copies the editable fields but keeps UniqueId, TreeNode,
/// Kind and Level. Validate delegates to ProjectDataManager.ValidateSensor.
/// </summary>
internal class ProjectTreeItem
{
    public string Name;
    public string Description;
    public int ParentIndex;
    public string Notes;
    public string UniqueId;
    public int Order;
    public System.Windows.Forms.TreeNode TreeNode;
    public bool IsEnabled;
    public FaultTreeModel.ItemKind Kind;
    public int Level;

    public ProjectTreeItem(string name)
    {
        Name = name;
        TreeNode = null;
        ParentIndex = -1;
        Description = "";
        Notes = "";
        UniqueId = ValueConverter.NewId();
    }

    public void CopyFrom(ProjectTreeItem other)
    {
        Name = other.Name;
        Description = other.Description;
        ParentIndex = other.ParentIndex;
        Notes = other.Notes;
        Order = other.Order;
        IsEnabled = other.IsEnabled;
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidateSensor(this);
    }
}
