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
}
