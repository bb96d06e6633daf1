using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class LegacyProjectFileTests
{
	// File > Export > Project version 11 (SaveProjectWithLegacyWriter), then File > Import > Project
	// version 11 (ImportProjectFile) into a new project. The converter psa32dll can't be had: its
	// DllNotFoundException is caught and reported with ExceptionForm (modal; MessageHelper and
	// ExceptionReporter have no quiet flag), then the file is read as version 11.2.
	[Fact]
	public void A_fault_tree_exported_as_version_11_imports_with_its_gate_event_and_failure_model()
	{
		FaultTreeModel model = Workbench.NewProject();
		int e = Workbench.AddEvent(model, "Pump fails", 0.25);
		int g = model.AddGate("TOP");
		model.GetGate(g).Logic = LogicGate.LogicType.And;
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, e);
		string file = Path.Combine(Path.GetTempPath(), "s2-legacy.psa");
		Assert.True(BinaryDiagramReader.SaveProjectWithLegacyWriter(model, file));

		FaultTreeModel loaded = Workbench.NewProject();
		List<string> dialogs = WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportProjectFile(loaded, file)));
		File.Delete(file);
		Assert.Equal(new[] { "Error converting file - import will continue assuming version 11.2" }, dialogs);
		Assert.Equal("TOP", loaded.GetGate(0).Name);
		Assert.Equal(LogicGate.LogicType.And, loaded.GetGate(0).Logic);
		Assert.Equal(LogicGate.EntryKind.PrimaryEvent, loaded.GetGate(0).GetEntry(0).Kind);
		Assert.Equal("Pump fails", loaded.GetPrimaryEvent(loaded.GetGate(0).GetEntry(0).Index).Name);
		Assert.Equal(0.25, loaded.GetFailureModel(loaded.GetPrimaryEvent(0).ParentIndex).Settings.Unavailability, 9);
	}

	// Version 11 export and import of the extra text of an object (an event's code, a gate's caption): the
	// import attaches a text record to its object only when it is marked attached, and then by its number.
	[Fact]
	public void A_version_11_export_keeps_an_events_code_and_a_gates_caption()
	{
		FaultTreeModel model = Workbench.NewProject();
		int e = Workbench.AddEvent(model, "Pump fails", 0.25);
		model.GetPrimaryEvent(e).Code = "P-101";
		int g = model.AddGate("TOP");
		model.GetGate(g).Caption = "Loss of flow";
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, e);
		string file = Path.Combine(Path.GetTempPath(), "i51-legacy-code.psa");
		Assert.True(BinaryDiagramReader.SaveProjectWithLegacyWriter(model, file));

		FaultTreeModel loaded = Workbench.NewProject();
		WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportProjectFile(loaded, file)));
		File.Delete(file);
		Assert.Equal("P-101", loaded.GetPrimaryEvent(0).Code);
		Assert.Equal("Loss of flow", loaded.GetGate(0).Caption);
		Assert.Equal(0, loaded.FtLabelCount());
	}

	// The free text labels of the diagram are written before the objects' texts, and the import numbers
	// the text records from the first of them.
	[Fact]
	public void A_version_11_export_with_a_diagram_label_keeps_an_events_texts_in_their_fields()
	{
		FaultTreeModel model = Workbench.NewProject();
		int e = Workbench.AddEvent(model, "Pump fails", 0.25);
		model.GetPrimaryEvent(e).Source = "OREDA";
		model.GetPrimaryEvent(e).Tag = "P-101";
		model.GetFtLabel(model.AddFtLabel("L1")).Content = "Cooling water";
		string file = Path.Combine(Path.GetTempPath(), "i51-legacy-label.psa");
		Assert.True(BinaryDiagramReader.SaveProjectWithLegacyWriter(model, file));

		FaultTreeModel loaded = Workbench.NewProject();
		WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportProjectFile(loaded, file)));
		File.Delete(file);
		Assert.Equal("Cooling water", loaded.GetFtLabel(0).Content);
		Assert.Equal("OREDA", loaded.GetPrimaryEvent(0).Source);
		Assert.Equal("P-101", loaded.GetPrimaryEvent(0).Tag);
	}

	// File > Export > Project version 10 (SaveProject), then File > Import > Project version 10
	// (ImportLegacyProject). The reader puts a new root page above the written blocks and takes
	// connection ends one below their index. The RBD part holds its own copies of the failure
	// models, so the import renames the duplicates (ValidateProjectForm, closed here).
	[Fact]
	public void An_rbd_exported_as_version_10_imports_with_its_blocks_nodes_and_connections()
	{
		FaultTreeModel model = Workbench.NewProject();
		int system = model.AddRbdBlock("S");
		model.RootBlockIndex = system;
		int a = Workbench.AddBlock(model, system, "A", 0.1);
		int b = Workbench.AddBlock(model, system, "B", 0.2);
		int split = model.AddRbdNode("N1");
		model.GetRbdNode(split).ParentId = system;
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDNODE, split, FaultTreeModel.ObjectType.RBDBLOCK, a);
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, a, FaultTreeModel.ObjectType.RBDBLOCK, b);
		string file = Path.Combine(Path.GetTempPath(), "s2-legacy.wkb");
		Assert.True(BinaryDiagramReader.SaveProject(model, file));

		FaultTreeModel loaded = Workbench.NewProject();
		List<string> dialogs = WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportLegacyProject(loaded, file)));
		File.Delete(file);
		Assert.Equal("Error converting file - import will continue assuming version 10.2", dialogs[0]);
		int s = loaded.FindRbdBlock("S");
		Assert.Equal(0, loaded.GetRbdBlock(s).Depth); // on the new root page
		SectionLayout first = loaded.GetRbdConnection(0);
		Assert.Equal(FaultTreeModel.ObjectType.RBDNODE, first.PrimaryReference.Kind);
		Assert.Equal(s, loaded.GetRbdNode(first.PrimaryReference.Index).ParentId);
		Assert.Equal("A", loaded.GetRbdBlock(first.SecondaryReference.Index).Name);
		SectionLayout second = loaded.GetRbdConnection(1);
		Assert.Equal("A", loaded.GetRbdBlock(second.PrimaryReference.Index).Name);
		Assert.Equal("B", loaded.GetRbdBlock(second.SecondaryReference.Index).Name);
		ComponentRecord blockB = loaded.GetRbdBlock(second.SecondaryReference.Index);
		Assert.Equal(s, blockB.Depth);
		Assert.Equal(0.2, loaded.GetFailureModel(blockB.Index).Settings.Unavailability, 9);
	}

	// File > Export > Project version 10 writes a block's Weibull failure model in the compact record as scale,
	// shape, shape deviation and Tau; File > Import > Project version 10 reads each back into its field.
	[Fact]
	public void An_rbd_block_exported_as_version_10_keeps_its_weibull_model()
	{
		FaultTreeModel model = Workbench.NewProject();
		int system = model.AddRbdBlock("S");
		model.RootBlockIndex = system;
		int a = Workbench.AddBlock(model, system, "A", 0.1);
		ReliabilityModel settings = model.GetFailureModel(model.GetRbdBlock(a).Index).Settings;
		settings.Kind = ReliabilityModel.ModelType.Weibull;
		settings.ScaleParameter = 1000.0;
		settings.ShapeParameter = 2.0;
		settings.ShapeDeviation = 0.25;
		settings.Tau = 500.0;
		string file = Path.Combine(Path.GetTempPath(), "s2-legacy-weibull.wkb");
		Assert.True(BinaryDiagramReader.SaveProject(model, file));

		FaultTreeModel loaded = Workbench.NewProject();
		WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportLegacyProject(loaded, file)));
		File.Delete(file);
		ReliabilityModel read = loaded.GetFailureModel(loaded.GetRbdBlock(loaded.FindRbdBlock("A")).Index).Settings;
		Assert.Equal(ReliabilityModel.ModelType.Weibull, read.Kind);
		Assert.Equal(2.0, read.ShapeParameter, 6);
		Assert.Equal(0.25, read.ShapeDeviation, 6);
		Assert.Equal(500.0, read.Tau, 6);
	}

	// Tools > Options: non-standard encoding on, with a code page this machine lacks. The export then writes
	// each text in the plain form, and the import reads it so.
	[Fact]
	public void A_version_10_export_with_a_missing_code_page_imports_its_names()
	{
		FaultTreeModel model = Workbench.NewProject();
		int g = model.AddGate("TOP");
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "Pump fails", 0.01));
		string file = Path.Combine(Path.GetTempPath(), "s2-legacy-codepage.wkb");
		int codePage = StartupSettings.Settings.legacyCodePage;
		StartupSettings.Settings.legacyNonStandardEncoding = true;
		StartupSettings.Settings.legacyCodePage = 99999;
		try
		{
			Assert.True(BinaryDiagramReader.SaveProject(model, file));
			FaultTreeModel loaded = Workbench.NewProject();
			WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportLegacyProject(loaded, file)));
			Assert.Equal("TOP", loaded.GetGate(0).Name);
			Assert.Equal("Pump fails", loaded.GetPrimaryEvent(0).Name);
		}
		finally
		{
			StartupSettings.Settings.legacyNonStandardEncoding = false;
			StartupSettings.Settings.legacyCodePage = codePage;
			File.Delete(file);
		}
	}

	// A version 10 file whose header says it holds no cross-reference entries (first header int 0, as the
	// export writes 1) still holds the model, project, diagram and header sections after the records.
	[Fact]
	public void A_version_10_file_without_cross_references_imports_its_fault_tree()
	{
		FaultTreeModel model = Workbench.NewProject();
		int g = model.AddGate("TOP");
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "Pump fails", 0.01));
		string file = Path.Combine(Path.GetTempPath(), "s2-legacy-nolinks.wkb");
		Assert.True(BinaryDiagramReader.SaveProject(model, file));
		byte[] bytes = File.ReadAllBytes(file);
		Array.Clear(bytes, 6, 4);
		File.WriteAllBytes(file, bytes);

		FaultTreeModel loaded = Workbench.NewProject();
		WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportLegacyProject(loaded, file)));
		File.Delete(file);
		Assert.Equal("TOP", loaded.GetGate(0).Name);
		Assert.Equal("Pump fails", loaded.GetPrimaryEvent(0).Name);
	}

	// File > Import > AWB project: the old tables are renamed to the schema's (RcmLocations to FMBlocks, RcmCauses to
	// FMModes with Parent, the MTTF as FailureRate and DetectionMethod as Text01) and read as a project.
	[Fact]
	public void An_AWB_project_imports_its_blocks_and_modes_with_their_texts()
	{
		System.Data.DataSet awb = new System.Data.DataSet("XMLDataSet");
		AddTable(awb, "RcmLocations", "ID", "Notes1").Rows.Add("Pump", "Main pump");
		AddTable(awb, "RcmFunctions", "ID", "Parent", "Description").Rows.Add("F1", 0, "Deliver flow");
		AddTable(awb, "RcmFunctionalFailures", "ID", "Parent").Rows.Add("FF1", 0);
		AddTable(awb, "RcmCauses", "ID", "Parent", "FmMttf", "DetectionMethod").Rows.Add("Seal leak", 0, 2000.0, "Visual");
		string file = Path.Combine(Path.GetTempPath(), "legacy.awbx");
		awb.WriteXml(file, System.Data.XmlWriteMode.WriteSchema);
		FaultTreeModel loaded = Workbench.NewProject();
		Assert.True(ProjectImporter.ImportProjectFile(loaded, file));
		File.Delete(file);
		Assert.Equal("Main pump", loaded.GetFmBlock(0).Labels[0]);
		Assert.Equal("Seal leak", loaded.GetFmMode(0).Name);
		Assert.Equal(0, loaded.GetFmMode(0).ItemIndex);
		Assert.Equal(0.0005, loaded.GetFmMode(0).Offset, 9);
		Assert.Equal("Visual", loaded.GetFmMode(0).Notes[0]);
	}

	private static System.Data.DataTable AddTable(System.Data.DataSet data, string name, params string[] columns)
	{
		System.Data.DataTable table = data.Tables.Add(name);
		foreach (string column in columns)
		{
			table.Columns.Add(column, column == "Parent" ? typeof(int) : column == "FmMttf" ? typeof(double) : typeof(string));
		}
		return table;
	}

	/// <summary>
	/// Runs the import with a timer that closes each modal form it opens and returns their
	/// captions (the import's reports would otherwise block the run for ever).
	/// </summary>
	internal static List<string> WithDialogsClosed(Action action)
	{
		// The import lays out the diagram, which measures the canvas the main window gives.
		if (DiagramRenderer.Canvas == null)
		{
			DiagramRenderer.Canvas = new PictureBox { Width = 800, Height = 600 };
		}
		List<string> captions = new List<string>();
		Timer timer = new Timer { Interval = 200 };
		timer.Tick += (sender, e) =>
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
			{
				captions.Add(form is ExceptionForm ? Labels(form).First(t => t.Length > 0) : form.Text);
				form.Close();
			}
		};
		timer.Start();
		try
		{
			action();
		}
		finally
		{
			timer.Stop();
			timer.Dispose();
		}
		return captions;
	}

	private static IEnumerable<string> Labels(Control control)
	{
		if (control is Label)
		{
			yield return control.Text;
		}
		foreach (Control child in control.Controls)
		{
			foreach (string text in Labels(child))
			{
				yield return text;
			}
		}
	}

	// File > Export > Project version 10 of a fault tree, then File > Import > Project version 10:
	// the fault tree part holds the failure models and the RBD part, with no blocks, none, so each
	// model comes back once.
	[Fact]
	public void A_fault_tree_exported_as_version_10_imports_with_each_failure_model_once()
	{
		FaultTreeModel model = Workbench.NewProject();
		int g = model.AddGate("TOP");
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "Pump fails", 0.01));
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "Valve stuck", 0.02));
		string file = Path.Combine(Path.GetTempPath(), "s2-legacy-ft.wkb");
		Assert.True(BinaryDiagramReader.SaveProject(model, file));

		FaultTreeModel loaded = Workbench.NewProject();
		WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportLegacyProject(loaded, file)));
		File.Delete(file);
		Assert.Equal(2, loaded.FailureModelCount());
		Assert.Equal(0.02, loaded.GetFailureModel(loaded.GetPrimaryEvent(1).ParentIndex).Settings.Unavailability, 9);
	}

	// The version 10 export writes the project's four phase environment lists (DurationKinds...) where
	// the import reads them, so they come back and the project validates.
	[Fact]
	public void A_version_10_export_keeps_the_projects_phase_environments()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.DurationKinds[0] = CodeRegistry.DurationKind.NS;
		model.DurationKinds2[1] = CodeRegistry.DurationKind.Value231;
		model.DurationKinds3[2] = CodeRegistry.DurationKind.Value1750;
		model.DurationKinds4[4] = CodeRegistry.DurationKind.Value760;
		string file = Path.Combine(Path.GetTempPath(), "s2-legacy-phases.wkb");
		Assert.True(BinaryDiagramReader.SaveProject(model, file));

		FaultTreeModel loaded = Workbench.NewProject();
		List<string> dialogs = WithDialogsClosed(() => Assert.True(BinaryDiagramReader.ImportLegacyProject(loaded, file)));
		File.Delete(file);
		Assert.Equal(new[] { "Error converting file - import will continue assuming version 10.2" }, dialogs);
		Assert.Equal(model.DurationKinds, loaded.DurationKinds);
		Assert.Equal(model.DurationKinds2, loaded.DurationKinds2);
		Assert.Equal(model.DurationKinds3, loaded.DurationKinds3);
		Assert.Equal(model.DurationKinds4, loaded.DurationKinds4);
	}
}
