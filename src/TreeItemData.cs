/*
 * Holds a tree item's label, note, indices, tree node and flags. The constructor starts both
 * indices at -1 and assigns a fresh Id, and validation is handed to ProjectDataManager.
 */
using System;
using System.Windows.Forms;

class TreeItemData
{
    public string Label;
    public int Index;
    public int Position;
    public string Note;
    public string Id;
    public TreeNode Node;
    public bool IsLocked;
    public bool IsSelected;
    public int Depth;
    public FaultTreeModel.ItemKind ItemKind;

    public TreeItemData(string label)
    {
        this.Label = label;
        this.Note = "";
        this.Index = -1;
        this.Position = -1;
        this.Node = null;
        this.Id = ValueConverter.NewId();
    }

    /// <summary>
    /// Id, Node, Depth and ItemKind are not copied, so the target keeps its own identity and tree
    /// node.
    /// </summary>
    public void CopyFrom(TreeItemData item)
    {
        this.Label = item.Label;
        this.Index = item.Index;
        this.Note = item.Note;
        this.IsLocked = item.IsLocked;
        this.IsSelected = item.IsSelected;
        this.Position = item.Position;
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidateSignal(this);
    }
}
