using System.Linq;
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
		Assert.Equal(expected, model.GetRbdPseudoGate(model.GetRbdPseudoGate(system).Level).Layout.Unavailability, 6);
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
		System.Collections.Generic.List<ExtendedItem> rows = AnalysisState.GetSensitivityMeasures(model.GetRbdPseudoGate(model.GetRbdPseudoGate(system).Level).Start);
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
		LayoutSettings results = model.GetRbdPseudoGate(model.GetRbdPseudoGate(system).Level).Layout;
		Assert.Equal(0.001 / 0.101, results.SteadyStateUnavailability, 6);
		Assert.Equal(1000.0, results.MeanTimeToFirstFailure, 0);
	}

	// The RBD grid (the RBD blocks table) opens on the fields RBDBlockForm edits under its labels, a block's logic
	// mode as the form lists it (not the enumeration's Normal), its notes under the project's names for them.
	[Fact]
	public void The_rbd_grid_shows_the_block_forms_fields()
	{
		FaultTreeModel model = Workbench.NewProject();
		int a = Workbench.AddBlock(model, model.AddRbdBlock("S"), "A", 0.1);
		TableDefinition blocks = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.RbdBlocks);
		ReliabilityWorkbench.GridLayout layout = blocks.GetGridLayout(blocks.GetLayoutIndex(model));
		int[] shown = layout.visibleColumns.Select(c => c.index).ToArray();
		Assert.Equal(new[] { "ID", "Description", "Logic mode", "Model", "Failure model", "Modularization", "Quantity", "Vote no", "Remarks" }, shown.Take(9).Select(c => blocks.GetColumnCaption(model, c)));
		Assert.Equal("Probabilistic", blocks.GetValue(model, a, 0, 0, shown[2]).Label);
		Assert.Equal("A", blocks.GetValue(model, a, 0, 0, shown[4]).Label);
	}

	// Models A, B, C in data group G1, G2 empty. Cut B and paste on G2 moves B; copy C and paste on G2 adds one model.
	[Fact]
	public void Cut_moves_one_failure_model_and_copy_pastes_one()
	{
		FaultTreeModel model = Workbench.NewProject();
		int g1 = model.AddGenericDataGroup("G1");
		int g2 = model.AddGenericDataGroup("G2");
		foreach (string name in new[] { "A", "B", "C" })
		{
			model.GetFailureModel(model.AddFailureModel(name)).Index = g1;
		}
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.RBD, false);
			form.RefreshModuleViews();
			Edit(form, "B", "cutMenuItem_Click", "G2");
			Assert.Equal(g2, model.GetFailureModel(model.FindFailureModel("B")).Index);
			Assert.Equal(3, model.FailureModelCount());
			Edit(form, "C", "copyMenuItem_Click", "G2");
			Assert.Equal(4, model.FailureModelCount());
			Assert.Equal(g2, model.GetFailureModel(3).Index);
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
		}
	}

	// Assigning names for the node kind gives each node of Rank 1 a new code: here the first, ND1.
	[Fact]
	public void Assigning_node_names_renames_the_nodes_of_rank_one()
	{
		FaultTreeModel model = Workbench.NewProject();
		int node = AddNode(model, model.AddRbdBlock("S"));
		model.GetRbdNode(node).Rank = 1;
		DiagramRenderer.AssignBlockNames(FaultTreeModel.ObjectType.RBDNODE, new SlotList(), true, false);
		Assert.Equal("ND1", model.GetRbdNode(node).Name);
	}

	// FMECA block B (enabled) copied and pasted on the RBD top with "Link FMRBD include components" and "... include modes" off: B is
	// not brought, so the new root block is left without children and gets a failure model of its own, unlinked.
	[Fact]
	public void Pasting_fmeca_blocks_that_bring_no_block_still_completes_with_the_root_block()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.IncludeHidden = false;
		model.SyncLocked = false;
		model.AddFmBlock("B");
		StartupManager.clipboard = new SlotList();
		StartupManager.clipboard.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, 0, -1, -1));
		using (new ReliabilityWorkbench.mainForm())
		{
			Assert.True(model.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, -1, -1, -1)).IsLocked);
		}
		Assert.Equal(1, model.RbdBlockCount());
		Assert.Equal(model.GetRbdBlock(0).Name, model.GetFailureModel(model.GetRbdBlock(0).Index).Name);
	}

	// The same from the parts list: part P (no prediction kind) pasted on the RBD top with "Link PDRBD include
	// components" off is not brought, so the new root block gets a failure model linked to no part.
	[Fact]
	public void Pasting_parts_that_bring_no_block_still_completes_with_the_root_block()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.IncludeAll = false;
		model.AddPdBlock("P");
		StartupManager.clipboard = new SlotList();
		StartupManager.clipboard.Add(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, model, 0, -1, -1));
		using (new ReliabilityWorkbench.mainForm())
		{
			Assert.True(model.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, -1, -1, -1)).IsLocked);
		}
		Assert.Equal(1, model.RbdBlockCount());
		Assert.Equal(-1, model.GetFailureModel(model.GetRbdBlock(0).Index).Bounds.Index);
	}

	// Selects the node in the project tree, cuts or copies it, selects the target node and pastes.
	private static void Edit(ReliabilityWorkbench.mainForm form, string node, string command, string target)
	{
		Select(node);
		Invoke(form, command);
		Select(target);
		Invoke(form, "pasteMenuItem_Click");
	}

	private static void Select(string text)
	{
		TreeViewBuilder.PrimaryTreeView.ExpandAll();
		TreeViewBuilder.PrimaryTreeView.SelectedNode = Find(TreeViewBuilder.PrimaryTreeView.Nodes, text);
	}

	private static System.Windows.Forms.TreeNode Find(System.Windows.Forms.TreeNodeCollection nodes, string text)
	{
		foreach (System.Windows.Forms.TreeNode node in nodes)
		{
			System.Windows.Forms.TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	private static void Invoke(ReliabilityWorkbench.mainForm form, string handler)
	{
		typeof(ReliabilityWorkbench.mainForm).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { null, System.EventArgs.Empty });
	}

	private static int AddNode(FaultTreeModel model, int system)
	{
		int node = model.AddRbdNode("");
		model.GetRbdNode(node).ParentId = system;
		return node;
	}
}
