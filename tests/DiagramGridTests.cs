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

	// The fault tree's grid alignment (Options > Project > View) is read by the fault tree's own snap: Medium snaps
	// to 25 by 40, the steps DrawGrid3 draws.
	[Fact]
	public void Fault_tree_snap_follows_the_grid_alignment_option()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FtGridAlignment = 2;
		Point2D snapped = DiagramRenderer.SnapToGrid3(new Point2D(37.0, 23.0));
		Assert.Equal(25.0, snapped.X, 9);
		Assert.Equal(40.0, snapped.Y, 9);
	}
}
