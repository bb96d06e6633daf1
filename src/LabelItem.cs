/*
 * Plain data holder for one label entry; each instance gets a fresh unique key, and validation is
 * handed to ProjectDataManager.
 */
using System.Windows.Forms;

internal class LabelItem
{
    public string Id;

    public int SortIndex;

    public int BackColor;

    public string Text;

    public string UniqueKey;

    public TreeNode Node;

    public bool Border;

    public bool BitmapOn;

    public int Position;

    public FaultTreeModel.ItemKind Kind;

    public LabelItem(string id)
    {
        Id = id;
        Text = "";
        // -1 marks these values as unset.
        SortIndex = -1;
        BackColor = -1;
        Node = null;
        UniqueKey = ValueConverter.NewId();
    }

    /// <summary>
    /// Copies only the editable values; UniqueKey, Node, Position and Kind keep this instance's
    /// own.
    /// </summary>
    public void CopyFrom(LabelItem other)
    {
        Id = other.Id;
        SortIndex = other.SortIndex;
        Text = other.Text;
        Border = other.Border;
        BitmapOn = other.BitmapOn;
        BackColor = other.BackColor;
    }

    public bool IsValid()
    {
        return ProjectDataManager.ValidateIncident(this);
    }

}
