using Xunit;

public class RbdTests
{
	// System S holds blocks A (q 0.1) and B (q 0.2). In series (A -> B): 1 - 0.9 * 0.8;
	// in parallel (node -> A, B -> node): 0.1 * 0.2. Cut sets combine by Esary-Proschan.
	[Theory]
	[InlineData(false, 0.28)]
	[InlineData(true, 0.02)]
	public void Series_and_parallel_blocks_give_the_hand_calculated_unavailability(bool parallel, double expected)
	{
		FaultTreeModel model = Workbench.NewProject();
		model.CalculationMethod = AnalysisState.BoundMethod.EsaryProschan;
		int system = model.AddRbdBlock("S");
		model.GetRbdBlock(system).IsVisible = true;
		int a = Workbench.AddBlock(model, system, "A", 0.1);
		int b = Workbench.AddBlock(model, system, "B", 0.2);
		if (parallel)
		{
			int split = AddNode(model, system);
			int join = AddNode(model, system);
			Workbench.Connect(model, FaultTreeModel.ObjectType.RBDNODE, split, FaultTreeModel.ObjectType.RBDBLOCK, a);
			Workbench.Connect(model, FaultTreeModel.ObjectType.RBDNODE, split, FaultTreeModel.ObjectType.RBDBLOCK, b);
			Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, a, FaultTreeModel.ObjectType.RBDNODE, join);
			Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, b, FaultTreeModel.ObjectType.RBDNODE, join);
		}
		else
		{
			Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, a, FaultTreeModel.ObjectType.RBDBLOCK, b);
		}
		Workbench.Analyse(model, AnalysisState.SearchMode.Rbd);
		// A system's results are held on the result block of its diagram's output (its Level).
		Assert.Equal(expected, model.GetLamp(model.GetLamp(system).Level).Layout.Unavailability, 6);
	}

	// Blocks A (q 0.1) and B (q 0.2) in series, rare event: Q = 0.3; Fussell-Vesely of A = 0.1 / 0.3.
	// The importance page lists both (the importance follows the RBD's calculation method).
	[Fact]
	public void The_importance_of_each_block_is_listed()
	{
		FaultTreeModel model = Workbench.NewProject();
		int system = model.AddRbdBlock("S");
		model.GetRbdBlock(system).IsVisible = true;
		int a = Workbench.AddBlock(model, system, "A", 0.1);
		int b = Workbench.AddBlock(model, system, "B", 0.2);
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, a, FaultTreeModel.ObjectType.RBDBLOCK, b);
		Workbench.Analyse(model, AnalysisState.SearchMode.Rbd);
		System.Collections.Generic.List<ExtendedItem> rows = AnalysisState.GetSensitivityMeasures(model.GetLamp(model.GetLamp(system).Level).Start);
		Assert.Equal(2, rows.Count);
		Assert.Equal(0.2 / 0.3, rows[0].Metric1, 6);
		Assert.Equal(0.1 / 0.3, rows[1].Metric1, 6);
	}

	// One block, failure rate 0.001 and repair rate 0.1, MTTF calculation "Mission repairable":
	// steady state unavailability 0.001 / 0.101, mean time to first failure 1 / 0.001.
	[Fact]
	public void A_repairable_system_shows_its_steady_state_unavailability_and_mean_time_to_first_failure()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.RepairMode = AnalysisState.RepairMode.MissionRepairable;
		int system = model.AddRbdBlock("S");
		model.GetRbdBlock(system).IsVisible = true;
		int a = Workbench.AddBlock(model, system, "A", 0.0);
		ReliabilityModel rates = model.GetFailureModel(model.GetRbdBlock(a).Index).Settings;
		rates.Kind = ReliabilityModel.ModelType.Rate;
		rates.FailureRate = 0.001;
		rates.RepairRate = 0.1;
		Workbench.Analyse(model, AnalysisState.SearchMode.Rbd);
		LayoutSettings results = model.GetLamp(model.GetLamp(system).Level).Layout;
		Assert.Equal(0.001 / 0.101, results.SteadyStateUnavailability, 6);
		Assert.Equal(1000.0, results.MeanTimeToFirstFailure, 0);
	}

	private static int AddNode(FaultTreeModel model, int system)
	{
		int node = model.AddRbdNode("");
		model.GetRbdNode(node).ParentId = system;
		return node;
	}
}
