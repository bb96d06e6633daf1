/// <summary>
/// The rest of the task record: its place in the task hierarchy, its timing and the text the
/// task form and the task files carry.
/// </summary>
internal partial class PdTask
{
    /// <summary>Index of the parent task, or -1 at the top of the hierarchy.</summary>
    public int ParentIndex = -1;
    public int MappedIndex = -1;
    public int BlockIndex = -1;
    public int Position;
    public int Order;
    public int Selected;
    public int Flag;
    /// <summary>The task's ID as PDTaskForm edits it: the name the trees, FindPdTask and the task
    /// assignments read.</summary>
    public string Id { get { return this.Name; } set { this.Name = value; } }
    public string Hyperlink = "";
    public string Notes = "";
    public string Notes1 = "";
    public string Notes2 = "";
    public string Notes3 = "";
    public string Notes4 = "";
    public string Notes5 = "";
    public string Notes6 = "";
    public string Notes7 = "";
    public string Notes8 = "";
    public string Procedure = "";
    public string Personnel = "";
    public string Location = "";
    public double Duration;
    public double Interval;
    public bool bool_0;
    public bool IsSelected;
    public bool IsActive;
    public bool IsExpanded;
    public FaultTreeModel.ItemKind ItemState;
    public FaultTreeModel.ItemKind ItemKind;

    /// <summary>
    /// The part of CopyFrom for these members: the parent, timing, hyperlink and notes that
    /// PDTaskForm edits, so an edited or pasted task keeps them.
    /// </summary>
    private void CopyMembersFrom(PdTask source)
    {
        ParentIndex = source.ParentIndex;
        Duration = source.Duration;
        Interval = source.Interval;
        Hyperlink = source.Hyperlink;
        Notes = source.Notes;
        Notes1 = source.Notes1;
        Notes2 = source.Notes2;
        Notes3 = source.Notes3;
        Notes4 = source.Notes4;
        Notes5 = source.Notes5;
        Notes6 = source.Notes6;
        Notes7 = source.Notes7;
        Notes8 = source.Notes8;
    }
}
