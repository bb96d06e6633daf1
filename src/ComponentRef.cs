/// <summary>
/// Index-and-name pair, Index -1 when unset; EventNode2 sums model output weights through it, and
/// ProjectDataManager.ValidateFailurePhase checks it.
/// </summary>
internal class ComponentRef
{
	public ComponentRef()
	{
		this.Index = -1;
		this.Name = "";
	}

	public void CopyFrom(ComponentRef other)
	{
		this.Index = other.Index;
		this.Name = other.Name;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateFailurePhase(this);
	}

	public int Index;

	public string Name;
}
