/// <summary>
/// Five index slots, each starting at -1 until something assigns it.
/// </summary>
internal class IndexSet
{
	public int FirstIndex;

	public int SecondIndex;

	public int ThirdIndex;

	public int FourthIndex;

	public int FifthIndex;

	public IndexSet()
	{
		FirstIndex = -1;
		SecondIndex = -1;
		ThirdIndex = -1;
		FourthIndex = -1;
		FifthIndex = -1;
	}
}
