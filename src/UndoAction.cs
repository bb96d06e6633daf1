/// <summary>
/// One undo step: a snapshot of the whole project taken before the edit, with the kind of edit
/// and its description.
/// </summary>
internal class UndoAction
{
	public enum UndoKind
	{
		Add,
		AddItem,
		Align,
		Append,
		Convert,
		DragAndDrop,
		Edit,
		EditValue,
		Import,
		Merge,
		Move,
		Paste,
		Remove,
		ScaleOperation,
		ShiftOperation,
		Sort
	}

	public UndoAction.UndoKind kind;
	public FaultTreeModel document;
	public string detail;

	public UndoAction(UndoAction.UndoKind kind, FaultTreeModel snapshot, string detail)
	{
		this.kind = kind;
		this.document = snapshot;
		this.detail = detail;
	}
}
