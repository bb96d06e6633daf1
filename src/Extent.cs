/// <summary>
/// Holds four edge coordinates and a Weight as doubles; CopyFrom copies all five.
/// </summary>
internal class Extent
{
	public Extent()
	{
	}

	public void CopyFrom(Extent source)
	{
		Right = source.Right;
		Left = source.Left;
		Weight = source.Weight;
		Top = source.Top;
		Bottom = source.Bottom;
	}

	public double Left;
	public double Top;
	public double Right;
	public double Bottom;
	public double Weight;
}
