/// <summary>
/// Rounds a value to the nearest gridSize multiple by rounding its magnitude, so ties go away from
/// zero: step 10, -15 gives -20.
/// </summary>
internal class GridMath
{
	public static double RoundToGrid(double gridSize, double value)
	{
		double num = value;
		if (value < 0.0)
		{
			num = 0.0 - value;
		}
		int num2 = (int)(num / gridSize);
		double num3 = (double)num2 * gridSize;
		double num4 = num - num3;
		double num5 = num4 / gridSize;
		if (num5 >= 0.5)
		{
			num3 += gridSize;
		}
		if (value < 0.0)
		{
			num3 = 0.0 - num3;
		}
		return num3;
	}
}
