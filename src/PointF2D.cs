/// <summary>
/// Single-precision point; CopyFrom copies both coordinates from another instance.
/// </summary>
internal class PointF2D
{
	public float X;

	public float Y;

	public PointF2D()
	{
	}

	public PointF2D(float x, float y)
	{
		X = x;
		Y = y;
	}

	public void CopyFrom(PointF2D other)
	{
		X = other.X;
		Y = other.Y;
	}
}
