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

	private static int AddNode(FaultTreeModel model, int system)
	{
		int node = model.AddRbdNode("");
		model.GetRbdNode(node).ParentId = system;
		return node;
	}
}
