using System.IO;
using Xunit;

public class ProjectOptionsTests
{
	// The options dialog shows and stores a setting under its own name, the analysis reads it under
	// another: both are one value, and the project file keeps it.
	[Fact]
	public void Rbd_cut_offs_and_phase_count_set_in_the_dialog_survive_save_and_open()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.RbdOrderCutOffOn = true;
		model.PhaseCount = 4;
		string file = Path.Combine(Path.GetTempPath(), "options.rwb");
		Assert.True(ProjectFile.SaveProject(model, file, null));
		FaultTreeModel loaded = new FaultTreeModel("");
		Assert.True(ProjectFile.LoadProject(loaded, file, ProjectFile.CatalogKind.Writable, false, null));
		File.Delete(file);
		Assert.True(loaded.OptionPi);
		Assert.Equal(4, loaded.ImportCount);
	}
}
