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
	// to 25 by 40, the steps DrawGridFaultTree draws.
	[Fact]
	public void Fault_tree_snap_follows_the_grid_alignment_option()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FtGridAlignment = 2;
		Point2D snapped = DiagramRenderer.SnapToGridFaultTree(new Point2D(37.0, 23.0));
		Assert.Equal(25.0, snapped.X, 9);
		Assert.Equal(40.0, snapped.Y, 9);
	}

	// Sort Table with "Alphanumeric text sort" ticked (the default) sorts a numeric column as numbers: the option is
	// for text, which it compared by digit runs (0.05 above 0.2 above 0.1 descending).
	[Fact]
	public void Grid_sort_orders_a_numeric_column_by_value_under_the_alphanumeric_option()
	{
		FaultTreeModel model = Workbench.NewProject();
		Workbench.AddEvent(model, "A", 0.1);
		Workbench.AddEvent(model, "B", 0.2);
		Workbench.AddEvent(model, "C", 0.05);
		TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModels);
		table.SortSettings = new ReliabilityWorkbench.SortProperties();
		table.SortSettings.columnIndex1 = table.GetColumnIndex("Unavailability");
		table.SortSettings.method1 = ReliabilityWorkbench.Sorter.SortMethod.DESCENDING;
		table.ApplySort(model);
		Assert.Equal("B A C", model.GetFailureModel(0).Name + " " + model.GetFailureModel(1).Name + " " + model.GetFailureModel(2).Name);
	}
}
