/// <summary>
/// Holds one link target index, which is -1 until it is set.
/// </summary>
internal class LinkRecord
{
	public LinkRecord()
	{
		this.TargetIndex = -1;
	}

	public int TargetIndex;
}
