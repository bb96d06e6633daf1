/*
 * Holds the same tree item fields and defaults as its sibling record type, with validation handed
 * to ProjectDataManager.ValidateSchedule.
 */
using System;
using System.Windows.Forms;

class TreeItemRecord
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

    public TreeItemRecord(string label)
    {
        this.Label = label;
        this.Note = "";
        this.Index = -1;
        this.Position = -1;
        this.Node = null;
        this.Id = ValueConverter.NewId();
    }

    /// <summary>
    /// Copies label, index, note, flags and position only; Id, Node, Depth and ItemKind stay with
    /// the target.
    /// </summary>
    public void CopyFrom(TreeItemRecord item)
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
        return ProjectDataManager.ValidateSchedule(this);
    }
}
