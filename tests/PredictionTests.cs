using System.Collections.Generic;
using System.Linq;
using Xunit;

public class PredictionTests
{
	// NSWC formula 112 has a fixed base rate of 0.001 failures per 10^6 h, times the part quantity.
	[Fact]
	public void An_nswc_part_gets_its_handbook_rate_times_its_quantity()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock part = model.GetPdBlock(model.AddPdBlock("Seal"));
		part.Kind = (CodeRegistry.ComponentKind)112;
		part.Entries[0] = new Reading(2, 0.0);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(2 * 0.001e-6, part.Minimum, 15);
	}

	// Rates per hour and factors (Values, in the order of the kind's results): Telcordia's base
	// rates are FITs (27: 5900 FIT times quality 3); GJB/Z 299D takes its environment codes (265:
	// base 0.0004 per 10^6 h, environment 1750 gives 2.8, the other factors 1 at 40 degC and
	// stress 0.5); 217Plus reads the relative humidity (205: (1.0/0.5)^3 = 8 at 25 degC).
	[Fact]
	public void Parts_of_each_standard_get_their_handbook_rates_and_factors()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock telcordia = Part(model, 27);
		RbdBlock gjb = Part(model, 265, 5, 40, 54, 0.5, 370, 1, 763, 1750, 963, 2278, 964, 2310, 965, 2322, 966, 2323, 967, 2325);
		RbdBlock plus = Part(model, 205, 718, 2010, 719, 0.5, 720, 40, 721, 25, 722, 100, 723, 1.0);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(17.7, telcordia.Minimum * 1e6, 9);
		Assert.Equal(new double[] { 5900e-9, 3, 1, 1 }, telcordia.Values.Take(4));
		Assert.Equal(1.12, gjb.Minimum * 1e9, 9);
		Assert.Equal(new double[] { 0.4e-9, 2.8, 1, 1, 1, 1 }, gjb.Values.Take(6));
		Assert.Equal(8, plus.Values[CodeRegistry.Components[205].Offsets.IndexOf(218)], 9);
	}

	// A MIL-HDBK-217 diode (37) takes a power stress (6). Its derating allows 0.5 up to 100 degC
	// of its temperature (52), falling to 0.2 at 125 degC: 0.38 at 110 degC.
	[Fact]
	public void A_part_stressed_beyond_its_derating_curve_is_over_stressed()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock diode = Part(model, 37, 6, 0.4, 52, 110);
		StressItem derating = model.GetPdDerating(model.AddPdDerating("Diodes"));
		derating.ComponentKind = diode.Kind;
		derating.Factor = 0.5;
		derating.ParentIndex = 52;
		derating.ThresholdPercent = 100;
		derating.MaxPercent = 125;
		derating.Offset = 0.2;
		FlagSet flags = CodeRegistry.GetDeratingFlags(diode.Kind);
		Assert.True(flags.FirstFlag && flags.SecondFlag && !flags.ThirdFlag && !flags.FourthFlag);
		CodeRegistry.CalculatePredictions();
		Assert.True(diode.IsVisible);
		Assert.Equal(0.4, diode.Gain);
		CodeRegistry.SetParameter(diode, (CodeRegistry.ParameterId)52, 90);
		CodeRegistry.CalculatePredictions();
		Assert.False(diode.IsVisible);
	}

	// With phase calculation on, a MIL-HDBK-217 part (83: 0.00086 per 10^6 h, quality 5.5) takes
	// each phase's environment: 100 h in 230 (factor 4), 300 h in 236 (1); a disabled phase and
	// one past the phase count are left out. The options take a GJB environment of any item.
	[Fact]
	public void A_phased_calculation_weighs_the_phase_rates_by_their_durations()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock part = Part(model, 83, 52, 25, 93, 2, 120, 401);
		model.ReportColor = true;
		model.PdPhaseCount = 3;
		model.ReportColumnWidths = new double[] { 100, 300, 500, 700, 0, 0, 0, 0, 0, 0 };
		model.ReportColumnVisible[2] = true;
		model.DurationKinds2[0] = CodeRegistry.DurationKind.Value230;
		model.DurationKinds3[0] = CodeRegistry.DurationKind.Value1749;
		CodeRegistry.CalculatePredictions();
		Assert.Equal(0.86 * 5.5 * (100 * 4 + 300 * 1) / 400, part.Minimum * 1e9, 9);
		bool valid = false;
		Assert.Empty(LegacyProjectFileTests.WithDialogsClosed(() => valid = ProjectDataManager.ValidateProject(model)));
		Assert.True(valid);
	}

	// GJB/Z 299B's tables are not in the source: its part fails, the failure is reported and the
	// part after it is still calculated and rolled up.
	[Fact]
	public void A_failing_part_is_reported_and_the_other_parts_still_calculated()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock system = model.GetPdBlock(model.AddPdBlock("SYS"));
		Part(model, 170).SourceIndex = 0;
		RbdBlock seal = Part(model, 112);
		seal.SourceIndex = 0;
		List<string> dialogs = LegacyProjectFileTests.WithDialogsClosed(() => CodeRegistry.CalculatePredictions());
		Assert.Equal(new[] { "Calculation error: P1" }, dialogs);
		Assert.Equal(0.001, seal.Minimum * 1e6, 9);
		Assert.Equal(seal.Minimum, system.Minimum);
	}

	// The Blocks header shows the project's rate: the sum of the top blocks' rates, each with its quantity (an NSWC
	// seal, 112: 0.001 per 10^6 h, 3 of them; an assembly of 2 holding one seal).
	[Fact]
	public void The_blocks_header_shows_the_sum_of_the_top_blocks_rates()
	{
		FaultTreeModel model = Workbench.NewProject();
		Part(model, 112, 0, 3);
		RbdBlock assembly = Part(model, 0, 0, 2);
		Part(model, 112).SourceIndex = 1;
		CodeRegistry.CalculatePredictions();
		Assert.Equal(2e-9, assembly.Minimum, 15);
		Assert.Equal(5e-9, model.Frequency, 15);
		Assert.StartsWith("FR=" + ValueConverter.FormatNumberWithSettings(model.Frequency, true) + " ", TreeViewBuilder.BuildReliabilityMetrics("", model));
	}

	// A block's contribution (CB, %) is its rate's share of its parent's rate (before the parent's quantity; at the top the
	// system's), its MTTF 1/rate: a seal (112: 0.001 per 10^6 h) beside an assembly of 2 holding 3 seals and a 113 (0.01):
	// system 1 + 2 x (3 + 10) = 27.
	[Fact]
	public void Blocks_get_their_share_of_their_parents_rate_and_their_mttf()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock seal = Part(model, 112);
		RbdBlock assembly = Part(model, 0, 0, 2);
		RbdBlock seals = Part(model, 112, 0, 3);
		RbdBlock other = Part(model, 113);
		seals.SourceIndex = other.SourceIndex = 1;
		CodeRegistry.CalculatePredictions();
		Assert.Equal(new[] { 100.0 / 27, 2600.0 / 27, 300.0 / 13, 1000.0 / 13 }.Select(w => System.Math.Round(w, 4)), new[] { seal.Weight, assembly.Weight, seals.Weight, other.Weight }.Select(w => System.Math.Round(w, 4)));
		Assert.Equal(1, assembly.Offset * 2.6e-8, 6);
		Assert.Equal(1, model.ReportLineHeight * 2.7e-8, 6);
	}

	// The Prediction grid (also the Tasks view's) opens on PDBlockForm's fields under its labels, the category named as the
	// form and the reports name it (not const_90); a system block (no category) has no standard there nor in Failure Rates (18).
	[Fact]
	public void The_prediction_grid_shows_the_block_forms_fields_and_a_system_no_standard()
	{
		FaultTreeModel model = Workbench.NewProject();
		Part(model, 0);
		Part(model, 90);
		TableDefinition blocks = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.PdBlocks);
		int[] shown = blocks.GetGridLayout(blocks.GetLayoutIndex(model)).visibleColumns.Select(c => c.index).ToArray();
		Assert.Equal(new[] { "ID", "Description", "Part number", "Standard", "Category", "Quantity", "Failure rate", "MTTF" }, shown.Take(8).Select(c => blocks.GetColumnCaption(model, c)));
		Assert.Equal(new[] { "NSWC", "Spring (90)" }, new[] { 3, 4 }.Select(c => blocks.GetValue(model, 1, 0, 0, shown[c]).Label));
		Assert.Equal("", blocks.GetValue(model, 0, 0, 0, shown[3]).Label);
		Assert.Equal("", ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Standard).GetValue(model, 0, 0, 0, 18).Label);
	}

	// GJB/Z 299D's parts-count tables (the project's GJB parts count option) give the base rate times the environment
	// factor of the stress models: sulphur part 2376 and secondary parts 2370, 2373 (environment column 7, 4 x 3.5)
	// and 2368 (column 10, 0.04 x 10); a gate array's table (base rate, 274) repeats the first environment column in
	// column 16.
	[Fact]
	public void Gjb299d_parts_count_tables_agree_with_the_stress_models()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock[] parts = { Part(model, 272, 763, 1746, 982, 2376), Part(model, 271, 763, 1746, 980, 2370), Part(model, 271, 763, 1753, 980, 2373), Part(model, 271, 763, 1756, 980, 2368) };
		RbdBlock gates = Part(model, 278, 763, 1761, 1000, 2486, 1001, 40000);
		RbdBlock gatesFirstColumn = Part(model, 278, 763, 1746, 1000, 2486, 1001, 40000);
		CodeRegistry.CalculatePredictions();
		double[] stress = parts.Select(p => p.Minimum * 1e6).ToArray();
		model.ReportShowFooter = true;
		CodeRegistry.CalculatePredictions();
		Assert.Equal(stress.Select(r => System.Math.Round(r, 9)), parts.Select(p => System.Math.Round(p.Minimum * 1e6, 9)));
		Assert.Equal(gatesFirstColumn.Values[0], gates.Values[0]);
	}

	// GJB/Z 299D's stress factors (278) are products of their grids' axes: memory 2458's at usage 0.1 and applied
	// ratio 0.8 is 0.3 x 1.2, resistor 2445's at power ratio 0.7 and voltage ratio 0.4 is 1.6 x 0.8.
	[Fact]
	public void Gjb299d_stress_factors_follow_their_grids()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock memory = Part(model, 276, 993, 2458, 366, 8, 367, 10, 368, 1, 369, 10);
		RbdBlock resistor = Part(model, 275, 989, 2445, 54, 7, 370, 10, 366, 4, 367, 10);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(0.36, memory.Values[CodeRegistry.Components[276].Offsets.IndexOf(278)], 9);
		Assert.Equal(1.28, resistor.Values[CodeRegistry.Components[275].Offsets.IndexOf(278)], 9);
	}

	// GJB/Z 299D's part 311 checks the temperature its mode (0x381) selects against its curve: a die temperature (0x388)
	// of 150 degC is past the curve's 35 to 125, and the part is refused with that range in the message.
	[Fact]
	public void A_die_temperature_outside_its_curve_is_refused_with_its_range()
	{
		string message = "";
		int[] keys = { 0x381, 0x388 };
		Reading[] readings = { new Reading(0x832, 0.0), new Reading(0, 150.0) };
		Assert.Equal(0, EmissionFactorCalculator.DispatchPartCount(0, 311, 2, keys, readings, 2, keys, readings, ref message));
		Assert.Equal("Die Temperature is outside valid range of 35 to 125.", message);
	}

	// FIDES part 315 lists the inputs its type leaves unused: type 2912 has no load term, so its load inputs (365, 366,
	// 367) are listed; type 3147 takes the load as 2911 does, so none is.
	[Fact]
	public void A_fides_type_with_a_load_term_keeps_its_load_inputs()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock part = Part(model, 315);
		int[] codes = { 1163, 365, 366, 367 };
		Reading[] inputs = { new Reading(2912, 0.0), new Reading(393, 0.0), new Reading(0, 0.5), new Reading(0, 1.0) };
		Assert.Equal(new[] { 1, 2, 3 }, EmissionCalculator.CollectRequiredInputIndices(model, part, 4, codes, inputs));
		inputs[0].Level = 3147;
		Assert.Empty(EmissionCalculator.CollectRequiredInputIndices(model, part, 4, codes, inputs));
	}

	// Under the alternate model a GJB/Z 299D display (274, device 2420) takes its rate from the table's row for its
	// display type: 2430's (9 x 0.000708 per 10^6 h in the first column, as its stress rate 0.045 is 9 x 0.005).
	[Fact]
	public void An_alternate_model_display_gets_its_display_types_rate()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.UseAlternateModel = true;
		RbdBlock display = Part(model, 274, 763, 1746, 986, 2420, 987, 2430);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(0.00638, display.Values[CodeRegistry.Components[274].Offsets.IndexOf(274)] * 1e6, 9);
	}

	// GJB/Z 299D's parts-count logic part (279, parts count option) takes its base rate (274) from its category and
	// transistor band: MOS (2489) at 70000 transistors in column 5 is 0.0601 per 10^6 h, between its bands' 0.06 and 0.0603.
	[Fact]
	public void A_parts_count_logic_part_gets_its_bands_base_rate()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.IsPartsCountAnalysis = true;
		RbdBlock part = Part(model, 279, 763, 1751, 1002, 2489, 999, 70000);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(0.0601, part.Values[CodeRegistry.Components[279].Offsets.IndexOf(274)] * 1e6, 9);
	}

	// Under the alternate model device 2409's rate in the first column is 0.0003 per 10^6 h, as in column 16, which
	// repeats the first column in every row.
	[Fact]
	public void An_alternate_model_device_gets_its_first_columns_rate()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.UseAlternateModel = true;
		RbdBlock part = Part(model, 274, 763, 1746, 986, 2409);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(0.0003, part.Values[CodeRegistry.Components[274].Offsets.IndexOf(274)] * 1e6, 9);
	}

	/// <summary>A part of the kind with its default readings, then the given parameters (id, value, ...).</summary>
	private static RbdBlock Part(FaultTreeModel model, int kind, params double[] values)
	{
		RbdBlock part = model.GetPdBlock(model.AddPdBlock("P" + model.PdBlockCount()));
		part.Kind = (CodeRegistry.ComponentKind)kind;
		part.LoadTemplate();
		for (int i = 0; i < values.Length; i += 2)
		{
			CodeRegistry.ParameterId id = (CodeRegistry.ParameterId)values[i];
			CodeRegistry.SetParameter(part, id, values[i + 1]);
			CodeRegistry.SetIntegerValue(part, id, (int)values[i + 1]);
		}
		return part;
	}
}

public class PredictionFormTests
{
	// Changing a block's category in PDBlockForm re-reads the new category's values, not the ID and description already typed.
	// The categories carry the part family their calculator names (NSWC's spring formulas), the choices the labels the code gives.
	[Fact]
	public void Changing_the_category_keeps_the_typed_id_and_description()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock block = model.GetPdBlock(model.AddPdBlock("B1"));
		block.Kind = (CodeRegistry.ComponentKind)112;
		using (PDBlockForm form = new PDBlockForm(model, 0, block))
		{
			form.Show();
			form.Controls.Find("id", true)[0].Text = "SEAL-2";
			form.Controls.Find("description", true)[0].Text = "typed";
			System.Windows.Forms.ComboBox category = (System.Windows.Forms.ComboBox)form.Controls.Find("categoryCombo", true)[0];
			category.SelectedIndex = category.FindStringExact(CodeRegistry.Components[109].Notes);
			Assert.Equal((CodeRegistry.ComponentKind)109, block.Kind);
			Assert.Equal("SEAL-2", form.Controls.Find("id", true)[0].Text);
			Assert.Equal("typed", form.Controls.Find("description", true)[0].Text);
			Assert.Contains("Spring (90)", category.Items.Cast<string>());
			Assert.Equal("MOS", CodeRegistry.Choices[1180].Title);
		}
	}

	// A library's Tasks header makes tasks; a task is found by the ID its form gives it and an edited copy keeps the form's
	// duration; deleting a block's task instance keeps the block.
	[Fact]
	public void Tasks_are_made_under_their_header_and_a_task_instance_goes_alone()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock block = model.GetPdBlock(model.AddPdBlock("B1"));
		PdTask task = model.GetPdTask(model.AddPdTask("1"));
		task.Id = "T1";
		task.Duration = 0.5;
		block.Links[block.AddLink()].TaskIndex = model.FindPdTask("T1");
		PdTask edited = new PdTask("");
		edited.CopyFrom(task);
		Assert.Equal(0.5, edited.Duration);
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
			int library = StartupManager.AddLibrary(StartupManager.NextLibraryName(true));
			try
			{
				form.RefreshModuleViews();
				System.Windows.Forms.TreeNode header = StartupManager.GetLibrary(library).ProjectsNode;
				Assert.Equal(FaultTreeModel.ObjectType.PDTASK, ((ObjectSlot)header.Tag).Kind);
				Assert.Equal(0, block.Links[0].TaskIndex);
				form.DeleteObject(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, model, 0, 0, -1, true, TableDefinition.TableKind.BlockTasks), true);
				Assert.Equal(1, model.PdBlockCount());
				Assert.Empty(block.Links);
			}
			finally
			{
				StartupManager.RemoveLibrary(library);
			}
		}
	}

	// A block's task instance is labelled in the tree with its task's duration as PDTaskForm keeps it (PdTask.Duration);
	// the label read a member nothing wrote and showed t=0.
	[Fact]
	public void A_task_instance_label_shows_the_tasks_duration()
	{
		FaultTreeModel model = Workbench.NewProject();
		PdTask task = model.GetPdTask(model.AddPdTask("REPLACE"));
		task.Duration = 1.5;
		Link link = new Link();
		link.TaskIndex = 0;
		Assert.Equal("P: Replace resistor:t=1.5", TreeViewBuilder.BuildSubsystemLinkLabel("Replace resistor", model, link));
	}

	// OK in PDBlockForm with a FIDES category makes FIDES the project's standard, so Options > Project offers the FIDES
	// phases in place of the others; a new project (File > New copies a new model's settings) starts in MIL-HDBK-217.
	[Fact]
	public void The_category_chosen_sets_the_projects_standard()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock block = model.GetPdBlock(model.AddPdBlock("F1"));
		using (PDBlockForm form = new PDBlockForm(model, 0, block))
		{
			form.Show();
			System.Windows.Forms.ComboBox category = (System.Windows.Forms.ComboBox)form.Controls.Find("categoryCombo", true)[0];
			category.SelectedIndex = category.FindStringExact(CodeRegistry.Components[320].Notes);
			((System.Windows.Forms.Button)form.Controls.Find("ok", true)[0]).PerformClick();
		}
		Assert.Equal(CodeRegistry.CatalogKind.Fides, model.RegistryCatalogKind);
		ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
		using (ProjectForm options = new ProjectForm(model, ProjectForm.ProjectKind.Project))
		{
			options.Show();
			System.Windows.Forms.TabControl tabs = (System.Windows.Forms.TabControl)options.Controls.Find("tabControl", true)[0];
			List<string> names = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Select(p => p.Name).ToList();
			Assert.Contains("pdFidesPhasesTab", names);
			Assert.DoesNotContain("pdPhasesTab", names);
		}
		Workbench.NewProject();
		Assert.Equal(CodeRegistry.CatalogKind.Mil217, model.RegistryCatalogKind);
	}
}
