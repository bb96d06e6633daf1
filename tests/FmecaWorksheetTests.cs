using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class FmecaWorksheetTests
{
	// The Failure Modes grid of a new (MIL-STD-1629) FMECA shows that standard's worksheet under its field headers,
	// and the Process FMEA worksheet once the project's standard is changed; captions of members read as words.
	[Fact]
	public void Failure_mode_grid_shows_the_standards_worksheet_under_readable_headings()
	{
		FaultTreeModel model = Workbench.NewProject();
		TableDefinition modes = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FmModes);
		Assert.Equal(new[] { "ID", "Block", "Description", "Causes", "Operational Mode", "Detection Method" }, Headings(modes, model).Take(6));
		model.FmeaStandard = FmeaFileTransfer.FmeaStandard.ProcessFmea;
		FmeaFileTransfer.SetDefaultLabels(model);
		Assert.Equal(new[] { "ID", "Block", "Description", "Severity", "Classification", "Causes", "Occurrence", "Current Process Controls", "Detection", "RPN" }, Headings(modes, model).Take(10));
		TableDefinition models = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModels);
		Assert.Equal("MTTF", models.GetFieldLabel((int)TableDefinition.ParameterKey.Mttf));
		Assert.Equal("Repair rate deviation", models.GetFieldLabel((int)TableDefinition.ParameterKey.RepairRateDeviation));
	}

	// The columns and headings the grid fills for the project (ChangeNotifier.FillGrid).
	private static IEnumerable<string> Headings(TableDefinition table, FaultTreeModel model)
	{
		ReliabilityWorkbench.GridLayout layout = table.GetGridLayout(table.GetLayoutIndex(model));
		return layout.visibleColumns.Select(c => table.GetColumnCaption(model, c.index));
	}

	// An end effect's ratings come from its causes' (ComputeSeverityIndices): Loss of cooling, led to only by
	// Seal leak (occurrence 4, detection 3, revised detection 5), takes the same detection ratings back.
	[Fact]
	public void An_end_effect_takes_the_detection_ratings_of_its_only_cause()
	{
		FaultTreeModel model = Workbench.NewProject();
		int block = model.AddFmBlock("Pump");
		FmMode effect = model.GetFmMode(model.AddFmMode("Loss of cooling"));
		effect.ItemIndex = -1;
		FmMode mode = model.GetFmMode(model.AddFmMode("Seal leak"));
		mode.ItemIndex = block;
		mode.AddItem(0, 1.0);
		mode.Quantity = 4;
		mode.Detection = 3;
		mode.Step = 4;
		mode.Sequence = 5;
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(new[] { 4, 3, 5 }, new[] { effect.Quantity, effect.Detection, effect.Sequence });
	}

	// FMECA > Import Free Format FMEA of a file whose last row stops before its Effect cell: that row's
	// block and mode are still imported, its missing cell read as empty.
	[Fact]
	public void A_free_format_fmea_row_shorter_than_its_header_imports_with_its_missing_cells_empty()
	{
		FaultTreeModel model = Workbench.NewProject();
		string file = System.IO.Path.GetTempPath() + "i53-free-format.csv";
		System.IO.File.WriteAllLines(file, new[] { "Block ID,Failure Mode,Effect", "Pump,Leak,Loss of flow", "Valve,Stuck" });
		Timer timer = new Timer { Interval = 200 };
		timer.Tick += (sender, e) =>
		{
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
			{
				ComboBox name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				if (name != null)
				{
					name.Text = file;
					All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
				}
				else
				{
					dialog.Close();
				}
			}
		};
		bool imported;
		using (new ReliabilityWorkbench.mainForm())
		{
			timer.Start();
			imported = FmeaFileTransfer.ImportFreeFormatFmea();
			timer.Dispose();
		}
		System.IO.File.Delete(file);
		Assert.True(imported);
		Assert.Equal(new[] { "Leak", "Loss of flow", "Stuck" }, Enumerable.Range(0, model.FmModeCount()).Select(i => model.GetFmMode(i).Label));
	}

	// The controls of a dialog, at every depth.
	private static IEnumerable<Control> All(Control control)
	{
		return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
	}
}
