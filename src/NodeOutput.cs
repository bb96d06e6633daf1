/// <summary>
/// Index-and-name pair, Index -1 when unset, kept in EventNode2.Outputs;
/// ProjectDataManager.ValidateFailureDocument checks its validity.
/// </summary>
internal class NodeOutput
{
	public NodeOutput()
	{
		this.Index = -1;
		this.Name = "";
	}

	public void CopyFrom(NodeOutput other)
	{
		this.Index = other.Index;
		this.Name = other.Name;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateFailureDocument(this);
	}

	public int Index;

	public string Name;
}
