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
		int a = AddBlock(model, system, "A", 0.1);
		int b = AddBlock(model, system, "B", 0.2);
		if (parallel)
		{
			int split = AddNode(model, system);
			int join = AddNode(model, system);
			Connect(model, FaultTreeModel.ObjectType.RBDNODE, split, FaultTreeModel.ObjectType.RBDBLOCK, a);
			Connect(model, FaultTreeModel.ObjectType.RBDNODE, split, FaultTreeModel.ObjectType.RBDBLOCK, b);
			Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, a, FaultTreeModel.ObjectType.RBDNODE, join);
			Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, b, FaultTreeModel.ObjectType.RBDNODE, join);
		}
		else
		{
			Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, a, FaultTreeModel.ObjectType.RBDBLOCK, b);
		}
		Workbench.Analyse(model, AnalysisState.SearchMode.Rbd);
		// A system's results are held on the result block of its diagram's output (its Level).
		Assert.Equal(expected, model.GetLamp(model.GetLamp(system).Level).Layout.Unavailability, 6);
	}

	private static int AddBlock(FaultTreeModel model, int system, string name, double q)
	{
		int fm = model.AddFailureModel(name);
		model.GetFailureModel(fm).Settings.Kind = ReliabilityModel.ModelType.Fixed;
		model.GetFailureModel(fm).Settings.Unavailability = q;
		int block = model.AddRbdBlock(name);
		model.GetRbdBlock(block).Depth = system;
		model.GetRbdBlock(block).LinkType = AnalysisState.LinkKind.FailureModel;
		model.GetRbdBlock(block).Index = fm;
		return block;
	}

	private static int AddNode(FaultTreeModel model, int system)
	{
		int node = model.AddRbdNode("");
		model.GetRbdNode(node).ParentId = system;
		return node;
	}

	private static void Connect(FaultTreeModel model, FaultTreeModel.ObjectType fromKind, int from, FaultTreeModel.ObjectType toKind, int to)
	{
		SectionLayout connection = model.GetRbdConnection(model.AddRbdConnection(""));
		connection.PrimaryReference = new ObjectSlot(fromKind, model, from, -1, -1);
		connection.SecondaryReference = new ObjectSlot(toKind, model, to, -1, -1);
	}
}
