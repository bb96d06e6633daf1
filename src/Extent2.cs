/// <summary>
/// Holds a pair of doubles, Start and End.
/// </summary>
internal class Extent2
{
	public double Start;

	public double End;
}
