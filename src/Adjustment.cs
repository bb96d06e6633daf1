/// <summary>
/// Holds an index range from MinIndex to MaxIndex paired with a step value.
/// </summary>
internal class Adjustment
{
	public int MinIndex;

	public int MaxIndex;

	public double Step;
}
