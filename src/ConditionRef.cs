/// <summary>
/// Index-and-name pair, Index -1 when unset; EventNode2 sums model source durations through it, and
/// ProjectDataManager.ValidateFailureEnvironment checks it.
/// </summary>
internal class ConditionRef
{
	public ConditionRef()
	{
		this.Index = -1;
		this.Name = "";
	}

	public void CopyFrom(ConditionRef other)
	{
		this.Index = other.Index;
		this.Name = other.Name;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateFailureEnvironment(this);
	}

	public int Index;

	public string Name;
}
