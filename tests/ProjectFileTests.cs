using System.IO;
using Xunit;

public class ProjectFileTests
{
	// .rwb is the binary table format, .rwbx the XML data set. The options dialog stores a setting
	// under its own name and the analysis reads it under another: both are one value, kept by the file.
	// A prediction block keeps its parameters (quantity, ...) in its entries, a failure mode its texts, a gate
	// input its moved position under a root, a mode its effects, a block its linked functions and data link, a
	// failure model its coefficients, a gate its text box, the project its FIDES phases, RPN history and bitmaps.
	[Theory]
	[InlineData(".rwb")]
	[InlineData(".rwbx")]
	public void A_saved_project_opens_with_its_objects_parameters_and_options(string extension)
	{
		FaultTreeModel model = Workbench.NewProject();
		int e = Workbench.AddEvent(model, "Pump fails", 0.25);
		int g = model.AddGate("TOP");
		model.GetGate(g).Logic = LogicGate.LogicType.And;
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, e);
		model.GetGate(g).GetEntry(0).AddInput(g, 25.0, -40.0);
		RbdBlock part = model.GetPdBlock(model.AddPdBlock("Seal"));
		part.Entries[0].Level = 3;
		part.Entries[1].Weight = 2.5;
		model.GetFmMode(model.AddFmMode("Seal leak")).Notes[6] = "Visual check";
		model.ModulePaths[0] = "Function";
		int upper = model.AddFmBlock("System");
		int lower = model.AddFmBlock("Pump");
		model.GetFmBlock(lower).AddLink(upper);
		model.GetFmBlock(lower).Options.Target = FaultTreeModel.ObjectType.PDBLOCK;
		int effect = model.AddFmMode("No flow");
		model.GetFmMode(effect).ItemIndex = upper;
		int cause = model.AddFmMode("Impeller jam");
		model.GetFmMode(cause).ItemIndex = lower;
		model.GetFmMode(cause).AddItem(effect, 0.4);
		RuleGroup failureModel = model.GetFailureModel(model.GetPrimaryEvent(e).ParentIndex);
		failureModel.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
		failureModel.Settings.Coefficients[9] = 9.5;
		model.GetGate(g).TextFormat.OffsetX = 7.5;
		RiskAssessment phase = new RiskAssessment();
		phase.Label = "Storage";
		model.ComponentRecords.Add(phase);
		model.ItemRecords.Add(new IndexedValue(120, 80));
		ImageItem picture = model.GetLibraryBitmap(model.AddLibraryBitmap("Logo"));
		picture.IsStoredInline = true;
		picture.Content = new byte[2500];
		picture.Content[2499] = 7;
		model.RbdOrderCutOffOn = true;
		model.PhaseCount = 4;
		string file = Path.Combine(Path.GetTempPath(), "g8-roundtrip" + extension);
		Assert.True(ProjectFile.SaveProject(model, file, null));
		FaultTreeModel loaded = new FaultTreeModel("");
		Assert.True(ProjectFile.LoadProject(loaded, file, ProjectFile.CatalogKind.Writable, false, null));
		File.Delete(file);
		Assert.Equal("TOP", loaded.GetGate(0).Name);
		Assert.Equal(LogicGate.LogicType.And, loaded.GetGate(0).Logic);
		Assert.Equal(LogicGate.EntryKind.PrimaryEvent, loaded.GetGate(0).GetEntry(0).Kind);
		Assert.Equal("Pump fails", loaded.GetPrimaryEvent(loaded.GetGate(0).GetEntry(0).Index).Name);
		Assert.Equal(0.25, loaded.GetFailureModel(loaded.GetPrimaryEvent(0).ParentIndex).Settings.Unavailability, 9);
		Assert.Equal(file, loaded.FileName);
		Assert.Equal(-40.0, loaded.GetGate(0).GetEntry(0).GetInput(0).Parameters.Y);
		Assert.Equal(3, loaded.GetPdBlock(0).Entries[0].Level);
		Assert.Equal(2.5, loaded.GetPdBlock(0).Entries[1].Weight);
		Assert.Equal("Visual check", loaded.GetFmMode(0).Notes[6]);
		Assert.Equal("Function", loaded.ModulePaths[0]);
		Assert.Equal(0, loaded.GetFmBlock(1).Links[0].TargetIndex);
		Assert.Equal(FaultTreeModel.ObjectType.PDBLOCK, loaded.GetFmBlock(1).Options.Target);
		Assert.Equal(0.4, loaded.GetFmMode(2).Items[0].Value);
		Assert.Equal(1, loaded.GetFmMode(2).Links[0].Index);
		Assert.Equal(ProjectSourceHelper.ProjectScope.ThisProject, loaded.GetFailureModel(loaded.GetPrimaryEvent(0).ParentIndex).Bounds.Scope);
		Assert.Equal(9.5, loaded.GetFailureModel(loaded.GetPrimaryEvent(0).ParentIndex).Settings.Coefficients[9]);
		Assert.Equal(7.5, loaded.GetGate(0).TextFormat.OffsetX);
		Assert.Equal("Storage", loaded.ComponentRecords[0].Label);
		Assert.Equal(80, loaded.ItemRecords[0].RpnrValue);
		Assert.Equal(7, loaded.GetLibraryBitmap(0).Content[2499]);
		Assert.True(loaded.OptionPi);
		Assert.Equal(4, loaded.ImportCount);
	}

	// A project named on the command line opens as File > Open opens it: unchanged (even one saved while
	// changed, as the flag is saved with it) and at the head of the recent projects.
	[Fact]
	public void A_project_named_at_start_opens_unchanged_and_heads_the_recent_projects()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FlagOne = true;
		string file = Path.Combine(Path.GetTempPath(), "i22-start.rwbx");
		Assert.True(ProjectFile.SaveProject(model, file, null));
		string[] arguments = StartupSettings.LaunchArguments;
		StartupSettings.LaunchArguments = new string[] { file };
		try
		{
			StartupManager.LoadStartupProject(false);
		}
		finally
		{
			StartupSettings.LaunchArguments = arguments;
			File.Delete(file);
		}
		Assert.Equal(file, StartupManager.GetCurrentProject().FileName);
		Assert.False(StartupManager.GetCurrentProject().FlagOne);
		Assert.Equal(file, StartupSettings.Settings.recentProjectName[0]);
	}
}
