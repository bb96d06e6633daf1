using Xunit;

public class MainWindowTests
{
	// The main window hands its trees, grids and canvas to the views and shows each module's view with its tree.
	[Fact]
	public void The_main_window_shows_every_modules_view_and_tree()
	{
		Workbench.NewProject();
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			Assert.Same(form, DiagramRenderer.ParentForm);
			foreach (ModuleLicense.ModuleKind module in System.Enum.GetValues(typeof(ModuleLicense.ModuleKind)))
			{
				ModuleLicense.SetActiveModule(module, false);
				form.RefreshModuleViews();
				Assert.NotEqual(0, TreeViewBuilder.PrimaryTreeView.Nodes.Count);
			}
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
		}
	}

	// The Parts Library view shows in the main window's grid the parts PartsLibrary found, one column per part column.
	[Fact]
	public void The_parts_library_view_lists_the_found_parts_in_the_grid()
	{
		Workbench.NewProject();
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
			PartsLibrary.PartsList.Clear();
			Part2 part = new Part2();
			part.Id = "CK05-100N";
			part.Caption = "Capacitor, ceramic, 100 nF";
			PartsLibrary.PartsList.Add(part);
			ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Parts_Library);
			ChangeNotifier.RefreshGrids();
			Assert.Equal(PartsLibrary.CountPartColumns(), ChangeNotifier.PrimaryGrid.Columns.Count);
			Assert.Equal(new object[] { "CK05-100N", "Capacitor, ceramic, 100 nF" }, new[] { ChangeNotifier.PrimaryGrid.Rows[0].Cells[0].Value, ChangeNotifier.PrimaryGrid.Rows[0].Cells[1].Value });
			ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Grid);
			PartsLibrary.PartsList.Clear();
		}
	}

	// Edit > New names a new object under its kind's code, as the diagram tools name one (GT1, CC1), not by a bare number.
	[Fact]
	public void Edit_New_names_a_new_object_under_its_kinds_code()
	{
		FaultTreeModel model = Workbench.NewProject();
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			int group = model.AddCcfModelGroup("CG1");
			System.Collections.Generic.List<string> captions = LegacyProjectFileTests.WithDialogsClosed(() =>
			{
				ReliabilityWorkbench.mainForm.AddObject(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, -1, 0, -1), ReliabilityWorkbench.mainForm.AddItemKind.Item);
				ReliabilityWorkbench.mainForm.AddObject(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODELGROUP, model, group, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.InGroup);
			});
			Assert.Equal(new[] { "Gate Properties - GT1", "CCF Model Properties - CC1" }, captions);
		}
	}

	// A rebuild of the same project selects the object again among the new nodes; File > Open's rebuild drops the
	// object selected in the project before with its node (the data export read it).
	[Fact]
	public void A_project_opened_keeps_no_selection_of_the_project_before()
	{
		FaultTreeModel model = Workbench.NewProject();
		int e = Workbench.AddEvent(model, "Valve B fails", 0.01);
		string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "i46-other.rwbx");
		Assert.True(ProjectFile.SaveProject(new FaultTreeModel(""), file, null));
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Fault_Tree, false);
			form.RefreshModuleViews();
			TreeViewBuilder.PrimaryTreeView.SelectedNode = model.GetTreeNode(FaultTreeModel.ObjectType.PRIMARYEVENT, e);
			TreeViewBuilder.RefreshTrees();
			Assert.Same(model.GetTreeNode(FaultTreeModel.ObjectType.PRIMARYEVENT, e), TreeViewBuilder.PrimaryTreeView.SelectedNode);
			Assert.True(form.OpenProject(file));
			System.IO.File.Delete(file);
			System.Windows.Forms.TreeNode selected = TreeViewBuilder.PrimaryTreeView.SelectedNode;
			Assert.True(selected == null || selected.TreeView == TreeViewBuilder.PrimaryTreeView);
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
		}
	}

	// Project properties' OK refreshes the project's node, which then shows the new title as the tree build labels it.
	[Fact]
	public void The_project_node_shows_the_title_given_in_the_project_properties()
	{
		FaultTreeModel model = Workbench.NewProject();
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			form.RefreshModuleViews();
			model.Title = "Pump station";
			model.Comment = "Cooling water";
			TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.PROJECT, model, -1, -1, -1));
			Assert.Equal("Pump station", model.ItemNode.Text);
		}
	}

	// FMECA view centred (DisplayCentered) on Pump: Burnout of its sub-block Motor leads to Pump's Seized, and the
	// net tree lists that incoming link (third index -1), as it does when not centred.
	[Fact]
	public void The_centred_fmeca_net_tree_lists_links_into_the_selected_blocks_own_modes()
	{
		FaultTreeModel model = Workbench.NewProject();
		int pump = model.AddFmBlock("Pump");
		model.GetFmBlock(model.AddFmBlock("Motor")).Index = pump;
		int seized = model.AddFmMode("Seized");
		model.GetFmMode(seized).ItemIndex = pump;
		int burnout = model.AddFmMode("Burnout");
		model.GetFmMode(burnout).ItemIndex = 1;
		model.GetFmMode(burnout).AddItem(seized, 1.0);
		model.DisplayCentered = true;
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.FMECA, false);
			form.RefreshModuleViews();
			TreeViewBuilder.PrimaryTreeView.SelectedNode = model.GetTreeNode(FaultTreeModel.ObjectType.FMBLOCK, pump);
			TreeViewBuilder.RebuildNetTree(true, false);
			System.Collections.Generic.List<ObjectSlot> tags = new System.Collections.Generic.List<ObjectSlot>();
			Collect(TreeViewBuilder.NetTreeView.Nodes, tags);
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
			Assert.Contains(tags, t => t.Kind == FaultTreeModel.ObjectType.FMMODE && t.Index == burnout && t.Row == 0 && t.Column == -1);
		}
	}

	private static void Collect(System.Windows.Forms.TreeNodeCollection nodes, System.Collections.Generic.List<ObjectSlot> tags)
	{
		foreach (System.Windows.Forms.TreeNode node in nodes)
		{
			tags.Add((ObjectSlot)node.Tag);
			Collect(node.Nodes, tags);
		}
	}

	// Two modes that are each other's effect are listed in the failure net once round the loop, and the rebuild ends.
	[Fact]
	public void The_failure_net_of_two_modes_linked_to_each_other_is_built_and_ends()
	{
		FaultTreeModel model = Workbench.NewProject();
		int pump = model.AddFmBlock("Pump");
		int seized = model.AddFmMode("Seized");
		model.GetFmMode(seized).ItemIndex = pump;
		int burnout = model.AddFmMode("Burnout");
		model.GetFmMode(burnout).ItemIndex = pump;
		model.GetFmMode(burnout).AddItem(seized, 1.0);
		model.GetFmMode(seized).AddItem(burnout, 1.0);
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.FMECA, false);
			form.RefreshModuleViews();
			TreeViewBuilder.PrimaryTreeView.SelectedNode = model.GetTreeNode(FaultTreeModel.ObjectType.FMBLOCK, pump);
			model.DisplayClipped = true;
			bool ended = System.Threading.Tasks.Task.Run(() => TreeViewBuilder.RebuildNetTree(true, false)).Wait(10000);
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
			Assert.True(ended);
		}
	}
}
