using System.Linq;
using Xunit;

public class FmecaTests
{
	// A component failure mode leading to an end effect of severity 8 takes that severity;
	// RPN = severity x occurrence x detection = 8 x 4 x 3, revised 8 x 1 x 3 (revised severity follows severity).
	[Fact]
	public void Recalculation_raises_a_cause_to_its_end_effect_severity_and_computes_the_rpns()
	{
		FaultTreeModel model = Workbench.NewProject();
		int block = model.AddFmBlock("Pump");
		FmMode effect = model.GetFmMode(model.AddFmMode("Loss of cooling"));
		int modeIndex = model.AddFmMode("Seal leak");
		FmMode mode = model.GetFmMode(modeIndex);
		effect.ItemIndex = -1;
		effect.Multiplier = 8;
		mode.ItemIndex = block;
		mode.AddItem(0, 1.0);
		mode.Multiplier = 2;
		mode.Quantity = 4;
		mode.Detection = 3;
		mode.Step = 1;
		mode.Sequence = 3;
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(8, mode.Multiplier);
		Assert.Equal(8, mode.Divisor);
		Assert.Equal(96, mode.Batch);
		Assert.Equal(24, mode.Copies);
		Assert.Equal(75.0, mode.RpnReduction, 9);
	}

	// Edit > Copy of FMECA block Pump (rate 100, mode Seal leak 100% leading to end effect Loss of cooling), Paste onto
	// the fault tree pages: a top gate with an event for the mode, its failure model taking the mode's rate.
	[Fact]
	public void A_copied_fmeca_block_pastes_into_a_fault_tree_as_events_of_its_modes()
	{
		FaultTreeModel model = CopyPump();
		using (new ReliabilityWorkbench.mainForm())
		{
			model.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, -1, -1, -1));
		}
		EventData seal = model.GetPrimaryEvent(model.GetGate(model.RootGateIndex).GetEntry(0).Index);
		Assert.Equal("Seal leak", seal.Name);
		Assert.Equal(100.0, model.GetFailureModel(seal.ParentIndex).Settings.FailureRate, 9);
	}

	// The same paste onto the RBD pages: a top block holding a block for the mode, with the mode's rate.
	[Fact]
	public void A_copied_fmeca_block_pastes_into_an_rbd_as_blocks_of_its_modes()
	{
		FaultTreeModel model = CopyPump();
		using (new ReliabilityWorkbench.mainForm())
		{
			model.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, -1, -1, -1));
		}
		ComponentRecord seal = model.GetRbdBlock(model.FindRbdBlock("Seal leak"));
		Assert.Equal(model.RootBlockIndex, seal.Depth);
		Assert.Equal(100.0, model.GetFailureModel(seal.Index).Settings.FailureRate, 9);
	}

	private static FaultTreeModel CopyPump()
	{
		FaultTreeModel model = Workbench.NewProject();
		int block = model.AddFmBlock("Pump");
		model.GetFmBlock(block).Baseline = 100;
		int effect = model.AddFmMode("Loss of cooling");
		FmMode mode = model.GetFmMode(model.AddFmMode("Seal leak"));
		mode.ItemIndex = block;
		mode.AddItem(effect, 1.0);
		SlotList copied = new SlotList();
		copied.Add(StartupManager.CloneForPaste(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, block, -1, -1)));
		model.PruneUnreachable(copied, false);
		return model;
	}

	// A detectable mode taking all of its component's rate 10, 40% dangerous, with the mode form's
	// coverages 50% safe and 90% dangerous: safe 6 splits 3 detected / 3 undetected, dangerous 4
	// splits 3.6 / 0.4.
	[Fact]
	public void Rates_split_by_the_diagnostic_coverages_the_mode_form_enters()
	{
		FaultTreeModel model = Workbench.NewProject();
		ModelData block = model.GetFmBlock(model.AddFmBlock("Sensor"));
		block.IsEnabled = true;
		block.Baseline = 10.0;
		FmMode mode = model.GetFmMode(model.AddFmMode("Drift"));
		mode.ItemIndex = 0;
		mode.Maximum = 100.0;
		mode.DangerousPercent = 40.0;
		mode.Channel = FmMode.ChannelKind.Yes;
		mode.SafeCoverage = 50.0;
		mode.DangerousCoverage = 90.0;
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(3.0, mode.SafeDetectedRate, 9);
		Assert.Equal(3.0, mode.SafeUndetectedRate, 9);
		Assert.Equal(3.6, mode.DangerousDetectedRate, 9);
		Assert.Equal(0.4, mode.DangerousUndetectedRate, 9);
	}

	// Criticality = rate x ratio x beta (the mode form's beta, kept in Scale) x time factor, for each severity
	// the mode reaches (the matrix plot and its CSV export): Pump 100/h, time factor 0.5, Leak 60% beta 0.5 gives 15.
	// Run again (a second Perform Analysis), the causes and end effects the propagation collected last time are
	// cleared first (ClearCaches): still 15, not 30.
	[Fact]
	public void Recalculation_gives_a_mode_its_criticality_from_the_beta_its_form_keeps_on_every_analysis()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.GetFmSeverity(model.AddFmSeverity("II")).Scale = 1.0;
		FmMode effect = model.GetFmMode(model.AddFmMode("Loss of flow"));
		effect.ItemIndex = -1;
		effect.GroupIndex = 0;
		ModelData pump = model.GetFmBlock(model.AddFmBlock("Pump"));
		pump.Baseline = 100;
		pump.Scale = 2;
		pump.Multiplier = 0.5;
		FmMode leak = model.GetFmMode(model.AddFmMode("Leak"));
		leak.ItemIndex = 0;
		leak.Maximum = 60;
		leak.Scale = 0.5;
		leak.AddItem(0, 1.0);
		FmeaFileTransfer.RecalculateAll();
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(15.0, leak.Criticality, 9);
		Assert.Equal(15.0, leak.GetSample(0), 9);
	}

	// The FMECA standard chosen in Options > General is shown again when the options are reopened;
	// File > New (a fresh project copied over the current one) starts again in Mil-Std 1629.
	[Fact]
	public void The_general_options_show_the_projects_fmeca_standard()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FmeaStandard = FmeaFileTransfer.FmeaStandard.ProcessFmea;
		ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.FMECA, false);
		using (ProjectForm form = new ProjectForm(model, ProjectForm.ProjectKind.FMGeneral))
		{
			form.Show();
			Assert.Equal(FmeaFileTransfer.GetStandardName(FmeaFileTransfer.FmeaStandard.ProcessFmea), form.Controls.Find("fmStandardCombo", true)[0].Text);
		}
		ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
		Assert.Equal(FmeaFileTransfer.FmeaStandard.MilStd1629, Workbench.NewProject().FmeaStandard);
	}

	// Two levels, the system modes made first: System > Pump (100/h, time factor 0.5, Seized 40%) and
	// Motor (40/h, Burnout 25%), each leading to a system mode that leads to the end effect. The
	// propagation walks the modes by their depth (their block's depth + 1), not by creation order:
	// Seized 20, Burnout 10.
	[Fact]
	public void Modes_below_the_top_level_get_their_criticality_whatever_order_they_were_made_in()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.GetFmSeverity(model.AddFmSeverity("II")).Scale = 1.0;
		FmMode effect = model.GetFmMode(model.AddFmMode("Loss of flow"));
		effect.ItemIndex = -1;
		effect.GroupIndex = 0;
		int system = model.AddFmBlock("System");
		model.GetFmBlock(system).IsEnabled = false;
		FmMode noPumping = model.GetFmMode(model.AddFmMode("No pumping"));
		noPumping.ItemIndex = system;
		noPumping.AddItem(0, 1.0);
		FmMode noDrive = model.GetFmMode(model.AddFmMode("No drive"));
		noDrive.ItemIndex = system;
		noDrive.AddItem(0, 1.0);
		ModelData pump = model.GetFmBlock(model.AddFmBlock("Pump"));
		pump.Index = system;
		pump.Baseline = 100;
		pump.Multiplier = 0.5;
		ModelData motor = model.GetFmBlock(model.AddFmBlock("Motor"));
		motor.Index = system;
		motor.Baseline = 40;
		FmMode seized = model.GetFmMode(model.AddFmMode("Seized"));
		seized.ItemIndex = 1;
		seized.Maximum = 40;
		seized.AddItem(1, 1.0);
		FmMode burnout = model.GetFmMode(model.AddFmMode("Burnout"));
		burnout.ItemIndex = 2;
		burnout.Maximum = 25;
		burnout.AddItem(2, 1.0);
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(20.0, seized.Criticality, 9);
		Assert.Equal(10.0, burnout.Criticality, 9);
	}

	// ISO 26262: ECU 100/h, one mode 100%, potential to violate the safety goal 100%, a safety
	// mechanism preventing 90%, 50% of the multi-point faults detected (as the mode form enters them):
	// residual 10, detected 45, latent 45; single-point fault metric 90%, latent fault metric 50%.
	[Fact]
	public void The_iso_26262_metrics_use_the_percentages_the_mode_form_enters()
	{
		FaultTreeModel model = Workbench.NewProject();
		ModelData ecu = model.GetFmBlock(model.AddFmBlock("ECU"));
		ecu.IsEnabled = true;
		ecu.Baseline = 100;
		FmMode mode = model.GetFmMode(model.AddFmMode("Loss of output"));
		mode.ItemIndex = 0;
		mode.Maximum = 100;
		mode.ViolationPercent = 100;
		mode.HasSafetyMechanism = true;
		mode.PreventionPercent = 90;
		mode.MpfDetectedPercent = 50;
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(10.0, mode.ResidualRate, 9);
		Assert.Equal(45.0, mode.LatentRate, 9);
		Assert.Equal(90.0, mode.SinglePointMetric, 9);
		Assert.Equal(50.0, mode.LatentMetric, 9);
	}

	// The Safety Assessment grid (the functional hazards table) shows the fields the failure form edits, in the
	// order of its tabs, under the form's labels: the function and each category's effect by name (not their
	// positions), the text fields under the project's headers; not every member of the failure (its GUID
	// Identifier, Kind, Level...).
	[Fact]
	public void The_safety_assessment_grid_shows_the_failure_forms_fields()
	{
		FaultTreeModel model = Workbench.NewProject();
		EventNode2 failure = model.GetSsaFailure(model.AddSsaFailure("FC1"));
		failure.Index = model.AddSsaFunction("F1");
		failure.ColumnIndices[0] = model.AddSsaEffect("E1");
		TableDefinition failures = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FunctionalHazard);
		ReliabilityWorkbench.GridLayout layout = failures.GetGridLayout(failures.GetLayoutIndex(model));
		int[] shown = layout.visibleColumns.Select(c => c.index).ToArray();
		Assert.Equal(new[] { "ID", "Function", "Description", "Safety", "Operational", "Passengers", "Safety Requirement" }, shown.Take(7).Select(c => failures.GetColumnCaption(model, c)));
		Assert.Equal("F1", failures.GetValue(model, 0, 0, 0, shown[1]).Label);
		Assert.Equal("E1", failures.GetValue(model, 0, 0, 0, shown[3]).Label);
		Assert.DoesNotContain("Identifier", shown.Select(failures.GetColumnName));
	}

	// Text 1 set to no group ("<>") gets no row on the block form's text tabs; Text 2 edited there and OK keeps
	// Text 1's value and saves the edit into Text 2.
	[Fact]
	public void The_block_forms_ok_saves_each_text_field_into_its_own_slot()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.PackagePaths[0] = "<>Text 1";
		int index = model.AddFmBlock("Pump");
		ModelData block = model.GetFmBlock(index);
		block.Labels[0] = "kept";
		using (FMBlockForm form = new FMBlockForm(model, index, block))
		{
			form.Show();
			form.Controls.Find("TTextBox1", true)[0].Text = "edited";
			((System.Windows.Forms.Button)form.Controls.Find("ok", true)[0]).PerformClick();
		}
		Assert.Equal("kept", block.Labels[0]);
		Assert.Equal("edited", block.Labels[1]);
	}

	// The same on the mode form: Text 1 in no group, Text 2 edited and OK.
	[Fact]
	public void The_mode_forms_ok_saves_each_text_field_into_its_own_slot()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.TagNames[0] = "<>Text 1";
		int index = model.AddFmMode("Leak");
		FmMode mode = model.GetFmMode(index);
		mode.Label = "Seal leak";
		mode.Notes[0] = "kept";
		using (FMModeForm form = new FMModeForm(model, index, mode))
		{
			form.Show();
			form.Controls.Find("TTextBox1", true)[0].Text = "edited";
			((System.Windows.Forms.Button)form.Controls.Find("ok", true)[0]).PerformClick();
		}
		Assert.Equal("kept", mode.Notes[0]);
		Assert.Equal("edited", mode.Notes[1]);
	}

	// Text 1 in no group; the phrase button of Text 2 on the block form, a general phrase picked: it fills Text 2's box.
	[Fact]
	public void The_block_forms_phrase_button_fills_its_own_text_field()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.PackagePaths[0] = "<>Text 1";
		int index = model.AddFmBlock("Pump");
		using (FMBlockForm form = new FMBlockForm(model, index, model.GetFmBlock(index)))
		{
			form.Show();
			PickingTheFirstPhrase(model, () => Click(form.Controls.Find("TButton1", true)[0]));
			Assert.Equal("Worn seal", form.Controls.Find("TTextBox1", true)[0].Text);
		}
	}

	// The same on the mode form.
	[Fact]
	public void The_mode_forms_phrase_button_fills_its_own_text_field()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.TagNames[0] = "<>Text 1";
		int index = model.AddFmMode("Leak");
		using (FMModeForm form = new FMModeForm(model, index, model.GetFmMode(index)))
		{
			form.Show();
			PickingTheFirstPhrase(model, () => Click(form.Controls.Find("TButton1", true)[0]));
			Assert.Equal("Worn seal", form.Controls.Find("TTextBox1", true)[0].Text);
		}
	}

	// Brings the button's tabs to the front, as a user does to reach it, and clicks it.
	private static void Click(System.Windows.Forms.Control button)
	{
		for (System.Windows.Forms.Control c = button; c.Parent != null; c = c.Parent)
		{
			if (c is System.Windows.Forms.TabPage)
			{
				((System.Windows.Forms.TabControl)c.Parent).SelectedTab = (System.Windows.Forms.TabPage)c;
			}
		}
		((System.Windows.Forms.Button)button).PerformClick();
	}

	// Runs the action with a general phrase "Worn seal" in the project, picked in the phrase selection it opens.
	private static void PickingTheFirstPhrase(FaultTreeModel model, System.Action action)
	{
		DescriptionEntry phrase = model.GetFmPhrase(model.AddFmPhrase("P1"));
		phrase.Section = DescriptionEntry.EntrySection.General;
		phrase.Text = "Worn seal";
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
		timer.Tick += (sender, e) =>
		{
			foreach (ObjectSelectionForm dialog in System.Windows.Forms.Application.OpenForms.OfType<ObjectSelectionForm>().ToList())
			{
				dialog.selectionState.Index = 0;
				((System.Windows.Forms.Button)dialog.Controls.Find("ok", true)[0]).PerformClick();
			}
		};
		timer.Start();
		action();
		timer.Dispose();
	}

	// Export > Criticality Matrix: Leak reaches only severity II (its end effect's) and gets one row, none for I.
	[Fact]
	public void The_criticality_matrix_export_lists_only_the_severities_a_mode_reaches()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.GetFmSeverity(model.AddFmSeverity("I")).Scale = 1.0;
		model.GetFmSeverity(model.AddFmSeverity("II")).Scale = 1.0;
		FmMode effect = model.GetFmMode(model.AddFmMode("Loss of flow"));
		effect.ItemIndex = -1;
		effect.GroupIndex = 1;
		ModelData pump = model.GetFmBlock(model.AddFmBlock("Pump"));
		pump.IsEnabled = true;
		pump.Baseline = 100;
		FmMode leak = model.GetFmMode(model.AddFmMode("Leak"));
		leak.ItemIndex = 0;
		leak.Maximum = 100;
		leak.AddItem(0, 1.0);
		string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "i51-matrix.csv");
		// A file left by an earlier run would stop the save dialog at its overwrite question.
		System.IO.File.Delete(file);
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
		timer.Tick += (sender, e) =>
		{
			foreach (System.Windows.Forms.Form dialog in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList())
			{
				System.Windows.Forms.ComboBox name = All(dialog).OfType<System.Windows.Forms.ComboBox>().FirstOrDefault(c => c.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown);
				if (name != null)
				{
					name.Text = file;
					All(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "Save").PerformClick();
				}
				else
				{
					dialog.Close();
				}
			}
		};
		timer.Start();
		FmeaFileTransfer.ExportCriticalityMatrix();
		timer.Dispose();
		string[] rows = System.IO.File.ReadAllLines(file);
		System.IO.File.Delete(file);
		Assert.Equal(2, rows.Length);
		Assert.StartsWith("\"Leak\",\"\",\"\",\"II\",", rows[1]);
	}

	// The controls of a dialog, at every depth.
	private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control)
	{
		foreach (System.Windows.Forms.Control child in control.Controls)
		{
			yield return child;
			foreach (System.Windows.Forms.Control inner in All(child))
			{
				yield return inner;
			}
		}
	}

	// Commercial aircraft: Text 1 is pick-only and holds "Worn seal", which is in no phrase; OK on the mode form keeps it.
	[Fact]
	public void The_commercial_mode_forms_ok_keeps_a_pick_only_value_missing_from_the_phrases()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FmeaStandard = FmeaFileTransfer.FmeaStandard.CommercialAircraft;
		int index = model.AddFmMode("Leak");
		FmMode mode = model.GetFmMode(index);
		mode.Label = "Seal leak";
		mode.Notes[0] = "Worn seal";
		using (FMModeForm form = new FMModeForm(model, index, mode))
		{
			form.Show();
			System.Windows.Forms.Application.DoEvents(); // draws it while its images last: Mono still paints the removed first tab
			((System.Windows.Forms.Button)form.Controls.Find("ok", true)[0]).PerformClick();
		}
		Assert.Equal("Worn seal", mode.Notes[0]);
	}
}
