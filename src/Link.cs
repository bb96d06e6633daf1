/*
 * Holds one assignment of a project task: an index into the project's task list, with quantity,
 * notes, sequence and code. CopyValues copies those fields and, on request, the tree node
 * reference. Validate passes the whole object to ProjectDataManager.
 */
using System.Windows.Forms;
using System.Data.OleDb;

internal class Link // PDTaskInstance
{
    public int TaskIndex;
    public double Quantity;
    public string Notes;

    public int Sequence;
    public string Code;

    public System.Windows.Forms.TreeNode Node;

    public bool IsEnabled;
    public bool IsRequired;

    public FaultTreeModel.ItemKind Kind;

    public Link()
    {
        // An index of -1 means no task is assigned; the dialog shows it as the not-set entry.
        TaskIndex = -1;
        Quantity = 1;
        Notes = "";
        Code = "";
    }

    public void CopyFrom(Link source)
    {
        CopyValues(source, false);
    }

    public void CopyFromWithNode(Link source, bool copyNode)
    {
        CopyValues(source, copyNode);
    }

    /// <summary>
    /// IsEnabled, IsRequired and Kind are never copied. Node is shared by reference only when
    /// copyNode is true.
    /// </summary>
    public void CopyValues(Link source, bool copyNode)
    {
        TaskIndex = source.TaskIndex;
        Quantity  = source.Quantity;
        Notes     = source.Notes;
        Sequence  = source.Sequence;
        Code      = source.Code;

        if(copyNode == true)
        {
            Node = source.Node;
        }
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidatePdBlockItem(this);
    }
}
