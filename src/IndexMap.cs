/// <summary>
/// Pairs a forward and a reverse int array with a readiness flag.
/// </summary>
internal class IndexMap
{
	public IndexMap()
	{
	}

	public int[] Forward;
	public int[] Reverse;
	public bool IsReady;
}
