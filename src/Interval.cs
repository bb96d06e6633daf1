/// <summary>
/// Holds a pair of doubles, Low and High.
/// </summary>
internal class Interval
{
	public double Low;

	public double High;
}
