/*
 * Builds a small FMECA model and switches the active module to FMECA. It then clicks the "Verify
 * Model Integrity..." menu item, which blocks in a modal report dialog. A timer started before the
 * click finds that dialog, copies each row as "subitem 1: subitem 2" and closes it, so the click
 * returns. The test then checks the collected rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class FmecaVerificationTests
{
	// Analysis > Verify Model Integrity in FMECA lists a block's mode no lower mode leads to (Pump has a
	// sub-block), a mode with no effects and an end effect nothing leads to (FmeaFileTransfer.RunModelVerification).
	[Fact]
	public void Verify_Model_Integrity_lists_unused_modes_modes_without_effects_and_orphan_end_effects()
	{
		FaultTreeModel model = Workbench.NewProject();
		int pump = model.AddFmBlock("Pump");
		model.GetFmBlock(model.AddFmBlock("Motor")).Index = pump;
		model.AddFmMode("Loss of cooling");
		model.GetFmMode(model.AddFmMode("Seal leak")).ItemIndex = pump;
		List<string> rows = new List<string>();
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.FMECA, false);
			Timer timer = new Timer { Interval = 200 };
			// The tick runs inside the modal dialog's message loop, so it fires while PerformClick
			// is still waiting.
			timer.Tick += (sender, e) =>
			{
				foreach (ValidateAnalysisForm dialog in Application.OpenForms.OfType<ValidateAnalysisForm>().ToList())
				{
					rows.AddRange(dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + ": " + i.SubItems[2].Text));
					dialog.Close();
				}
			};
			timer.Start();
			form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Text == "Verify Model Integrity...").PerformClick();
			timer.Dispose();
			// Sets the active module back to Prediction once the report has closed.
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
		}
		Assert.Contains("Seal leak: No contributors for non-component failure mode", rows);
		Assert.Contains("Seal leak: No effects defined", rows);
		Assert.Contains("Loss of cooling: No contributors for end effect", rows);
	}
}
