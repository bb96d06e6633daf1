/// <summary>
/// Holds an index, -1 until set, and a name; ProjectDataManager.ValidateDetectionMethod decides
/// whether it is valid.
/// </summary>
internal class ChildRef
{
	public ChildRef()
	{
		this.Index = -1;
		this.Name = "";
	}

	public void CopyFrom(ChildRef other)
	{
		this.Index = other.Index;
		this.Name = other.Name;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateDetectionMethod(this);
	}

	public int Index;

	public string Name;
}
