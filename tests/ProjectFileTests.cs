using System.IO;
using Xunit;

public class ProjectFileTests
{
	// .rwb is the binary table format, .rwbx the XML data set.
	[Theory]
	[InlineData(".rwb")]
	[InlineData(".rwbx")]
	public void A_saved_project_opens_with_its_gates_events_and_failure_models(string extension)
	{
		FaultTreeModel model = Workbench.NewProject();
		int e = Workbench.AddEvent(model, "Pump fails", 0.25);
		int g = model.AddGate("TOP");
		model.GetGate(g).Logic = LogicGate.LogicType.And;
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, e);
		string file = Path.Combine(Path.GetTempPath(), "g8-roundtrip" + extension);
		Assert.True(ProjectFile.SaveProject(model, file, null));
		FaultTreeModel loaded = new FaultTreeModel("");
		Assert.True(ProjectFile.LoadProject(loaded, file, ProjectFile.CatalogKind.Writable, false, null));
		File.Delete(file);
		Assert.Equal("TOP", loaded.GetGate(0).Name);
		Assert.Equal(LogicGate.LogicType.And, loaded.GetGate(0).Logic);
		Assert.Equal(LogicGate.EntryKind.PrimaryEvent, loaded.GetGate(0).GetEntry(0).Kind);
		Assert.Equal("Pump fails", loaded.GetMemory(loaded.GetGate(0).GetEntry(0).Index).Name);
		Assert.Equal(0.25, loaded.GetFailureModel(loaded.GetMemory(0).ParentIndex).Settings.Unavailability, 9);
		Assert.Equal(file, loaded.FileName);
	}
}
