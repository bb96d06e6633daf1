using Xunit;

public class DiagramGridTests
{
	[Theory]
	[InlineData(10.0, 14.9, 10.0)]
	[InlineData(10.0, 15.0, 20.0)]
	[InlineData(10.0, -15.0, -20.0)]
	[InlineData(10.0, -14.0, -10.0)]
	public void RoundToGrid_snaps_to_the_nearest_multiple_with_halves_away_from_zero(double grid, double value, double expected)
	{
		Assert.Equal(expected, GridMath.RoundToGrid(grid, value), 9);
	}
}
