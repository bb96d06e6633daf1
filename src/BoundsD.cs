/// <summary>
/// Mutable rectangle stored as four double edges; CopyFrom overwrites all four from another
/// instance, leaving the two objects separate.
/// </summary>
internal class BoundsD
{
	public double Left;

	public double Top;

	public double Right;

	public double Bottom;

	public BoundsD()
	{
	}

	public BoundsD(double left, double top, double right, double bottom)
	{
		Left = left;
		Top = top;
		Right = right;
		Bottom = bottom;
	}

	public void CopyFrom(BoundsD other)
	{
		Left = other.Left;
		Top = other.Top;
		Right = other.Right;
		Bottom = other.Bottom;
	}
}
