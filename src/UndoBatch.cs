/// <summary>
/// A snapshot of a project taken before a multi-step change (such as a paste), so that the change
/// can be taken back as a whole when it fails part way.
/// </summary>
internal class UndoBatch
{
	private FaultTreeModel model;
	private FaultTreeModel snapshot;

	public UndoBatch(FaultTreeModel model)
	{
		this.model = model;
		this.snapshot = new FaultTreeModel("Clone");
		this.snapshot.CopyFrom2(model);
	}

	public void Revert()
	{
		this.model.CopyFrom2(this.snapshot);
	}
}
