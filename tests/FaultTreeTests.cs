using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class FaultTreeTests
{
	// TOP = OR(A, AND(B, C)), qA 0.1, qB 0.2, qC 0.3; minimal cut sets {A}, {B,C}.
	// Method 0 (rare event): 0.1 + 0.06; method 1 (Esary-Proschan): 1 - 0.9 * 0.94.
	[Theory]
	[InlineData(0, 0.16)]
	[InlineData(1, 0.154)]
	public void Or_over_an_and_gate_gives_the_hand_calculated_unavailability(int method, double expected)
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FaultTreeCalculationMethod = (AnalysisState.BoundMethod)method;
		int a = Workbench.AddEvent(model, "A", 0.1);
		int b = Workbench.AddEvent(model, "B", 0.2);
		int c = Workbench.AddEvent(model, "C", 0.3);
		int top = model.AddGate("TOP");
		int sub = model.AddGate("G1");
		// IsRepairable is the gate's "retain results" flag.
		model.GetGate(top).IsRepairable = true;
		model.GetGate(sub).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Or;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, a);
		model.GetGate(top).AddEntry(LogicGate.EntryKind.Gate, sub);
		model.GetGate(sub).Logic = LogicGate.LogicType.And;
		model.GetGate(sub).AddEntry(LogicGate.EntryKind.PrimaryEvent, b);
		model.GetGate(sub).AddEntry(LogicGate.EntryKind.PrimaryEvent, c);
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(0.06, model.GetPseudoGate(sub).Calculation.Unavailability, 6);
		Assert.Equal(expected, model.GetPseudoGate(top).Calculation.Unavailability, 6);
	}

	// A language file that names the IEC 61508 subsystem types by their meaning (Type A simple, Type B complex): the
	// failure model form shows a Type B model as complex, and picking "simple" stores Type A.
	[Fact]
	public void The_iec_subsystem_type_list_keeps_its_types_under_a_translation()
	{
		FaultTreeModel model = Workbench.NewProject();
		RuleGroup failureModel = model.GetFailureModel(model.AddFailureModel("FM1"));
		failureModel.Settings.Kind = ReliabilityModel.ModelType.Iec61508;
		failureModel.Settings.Approximation = AnalysisState.ApproximationMethod.TypeB;
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rwb-iec-language");
		System.IO.Directory.CreateDirectory(folder);
		System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "language_rwb.txt"), "Text\ten-GB\nType A\tSimple (Type A)\nType B\tComplex (Type B)\n");
		ProjectLibraryLocalization.MultipleTranslationsTable table = Translator.Table;
		string language = Translator.Language;
		Translator.Table = new ProjectLibraryLocalization.MultipleTranslationsTable();
		Translator.Table.Load(folder, "language_rwb");
		Translator.SetLanguage("en-GB");
		try
		{
			using (FailureModelForm form = new FailureModelForm(model, 0, failureModel))
			{
				form.Show();
				ComboBox types = (ComboBox)form.Controls.Find("iecSubsystemType", true)[0];
				Assert.Equal("Complex (Type B)", types.Text);
				types.SelectedIndex = types.FindStringExact("Simple (Type A)");
				Assert.Equal(AnalysisState.ApproximationMethod.TypeA, failureModel.Settings.Approximation);
			}
		}
		finally
		{
			Translator.Table = table;
			Translator.SetLanguage(language);
		}
	}

	// A 2-of-3 vote gate (InputCount is the vote number) has cut sets AB, AC, BC: 3 x 0.1 x 0.1 by rare event.
	[Fact]
	public void A_two_out_of_three_vote_gate_fails_on_any_pair()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FaultTreeCalculationMethod = AnalysisState.BoundMethod.Rare;
		int top = model.AddGate("TOP");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Vote;
		model.GetGate(top).InputCount = 2;
		foreach (string name in new[] { "A", "B", "C" })
		{
			model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, name, 0.1));
		}
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(0.03, model.GetPseudoGate(top).Calculation.Unavailability, 9);
	}

	// Analysis > Special Sensitivity Analysis on TOP = OR(G1 = AND(E1, E2), G2 = VOTE 2/3(E3, E4, E5)), q 0.1, 0.2,
	// 0.05, 0.1, 0.2, scaling unavailability, rare event: E1 x 10 (q 1) gives TOP 0.2 + 0.005 + 0.01 + 0.02 = 0.235,
	// E1 x 0.1 gives 0.002 + 0.035. Each event and each failure model is listed, the events by their switches.
	[Fact]
	public void Special_sensitivity_lists_each_event_and_failure_model_with_the_scaled_top_unavailability()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FaultTreeCalculationMethod = AnalysisState.BoundMethod.Rare;
		int[] events = new int[5];
		double[] q = { 0.1, 0.2, 0.05, 0.1, 0.2 };
		for (int i = 0; i < 5; i++)
		{
			events[i] = Workbench.AddEvent(model, "E" + (i + 1), q[i]);
		}
		int top = model.AddGate("TOP");
		int g1 = model.AddGate("G1");
		int g2 = model.AddGate("G2");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Or;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.Gate, g1);
		model.GetGate(top).AddEntry(LogicGate.EntryKind.Gate, g2);
		model.GetGate(g1).Logic = LogicGate.LogicType.And;
		model.GetGate(g1).AddEntry(LogicGate.EntryKind.PrimaryEvent, events[0]);
		model.GetGate(g1).AddEntry(LogicGate.EntryKind.PrimaryEvent, events[1]);
		model.GetGate(g2).Logic = LogicGate.LogicType.Vote;
		model.GetGate(g2).InputCount = 2;
		for (int i = 2; i < 5; i++)
		{
			model.GetGate(g2).AddEntry(LogicGate.EntryKind.PrimaryEvent, events[i]);
		}
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		// The dialog's choices: target TOP (IsHidden), events and failure models, two factors.
		model.NodeCategory = AnalysisState.NodeCategory.Gates;
		model.GetGate(top).IsHidden = true;
		model.AnalysisMeasureKind = AnalysisState.MeasureKind.Unavailability;
		model.ParameterMeasureType = ReliabilityParameter.MeasureType.Unavailability;
		model.ShowIcons = true;
		model.ShowBadges = true;
		model.ShowOverlays = false;
		model.IconPadding = 2;
		model.Coefficients[0] = 10.0;
		model.Coefficients[1] = 0.1;
		List<ObjectEntry> rows;
		// The calculation ends with its "completed" message box; the timer closes it.
		using (Timer timer = new Timer { Interval = 200 })
		{
			timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
			timer.Start();
			AnalysisState.IsConverged = true;
			rows = AnalysisState.CalculateSensitivityParameters();
			AnalysisState.IsConverged = false;
		}
		Assert.Equal(new[] { "E1", "E2", "E3", "E4", "E5", "E1", "E2", "E3", "E4", "E5" }, rows.Select(r => r.Path).ToArray());
		Assert.Equal(0.235, rows[0].Values[0], 9);
		Assert.Equal(0.037, rows[0].Values[1], 9);
		Assert.Equal(rows[0].Values, rows[5].Values);
	}

	// A 1-of-3 vote gate fails on any one input: cut sets A, B, C, so 0.1 + 0.2 + 0.3 by rare event.
	[Fact]
	public void A_one_out_of_three_vote_gate_fails_on_any_input()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FaultTreeCalculationMethod = AnalysisState.BoundMethod.Rare;
		int top = model.AddGate("TOP");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Vote;
		model.GetGate(top).InputCount = 1;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "A", 0.1));
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "B", 0.2));
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "C", 0.3));
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(0.6, model.GetPseudoGate(top).Calculation.Unavailability, 9);
	}

	// TOP = OR(AND(B, C), AND(A, D), A), q 0.1 each: {A} subsumes {A,D}, which came in with an earlier input, so
	// the minimal cut sets are {B,C} and {A}: 0.01 + 0.1 by rare event.
	[Fact]
	public void An_or_gate_drops_a_cut_set_that_a_later_input_subsumes()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FaultTreeCalculationMethod = AnalysisState.BoundMethod.Rare;
		int a = Workbench.AddEvent(model, "A", 0.1);
		int b = Workbench.AddEvent(model, "B", 0.1);
		int c = Workbench.AddEvent(model, "C", 0.1);
		int d = Workbench.AddEvent(model, "D", 0.1);
		int top = model.AddGate("TOP");
		int g1 = model.AddGate("G1");
		int g2 = model.AddGate("G2");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Or;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.Gate, g1);
		model.GetGate(top).AddEntry(LogicGate.EntryKind.Gate, g2);
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, a);
		model.GetGate(g1).Logic = LogicGate.LogicType.And;
		model.GetGate(g1).AddEntry(LogicGate.EntryKind.PrimaryEvent, b);
		model.GetGate(g1).AddEntry(LogicGate.EntryKind.PrimaryEvent, c);
		model.GetGate(g2).Logic = LogicGate.LogicType.And;
		model.GetGate(g2).AddEntry(LogicGate.EntryKind.PrimaryEvent, a);
		model.GetGate(g2).AddEntry(LogicGate.EntryKind.PrimaryEvent, d);
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(2, model.GetPseudoGate(top).TrueBranch.Entries.Count);
		Assert.Equal(0.11, model.GetPseudoGate(top).Calculation.Unavailability, 9);
	}

	// Non-repairable, mission 1000: TOP = AND(A, B), failure rates 0.001, fails by T with Q(T) = q(T)^2, q = 1 - e^-0.001t.
	// Its mean time to failure within the mission, integral of 1 - Q over [0, 1000] / Q(1000), is 2081.98.
	[Fact]
	public void A_non_repairable_and_gate_has_its_mean_time_to_failure_over_the_mission()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.RepairMode = AnalysisState.RepairMode.Unrepairable;
		model.Height = 1000.0;
		int top = model.AddGate("TOP");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.And;
		foreach (string name in new[] { "A", "B" })
		{
			int e = Workbench.AddEvent(model, name, 0.0);
			ReliabilityModel rates = model.GetFailureModel(model.GetPrimaryEvent(e).ParentIndex).Settings;
			rates.Kind = ReliabilityModel.ModelType.Rate;
			rates.FailureRate = 0.001;
			model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, e);
		}
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(2082.0, model.GetPseudoGate(top).Calculation.Mttf, 0);
	}

	// An IEC 61508 event whose failures are all revealed (both shares 100%), rate 1e-4, MTTR 10, time-averaged: it
	// is down for repair only, 1e-3 / (1 + 1e-3), and fails at (1 - that) x 1e-4.
	[Fact]
	public void A_fully_revealed_iec_61508_event_is_unavailable_while_repaired()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.ApproximationMethod = AnalysisState.ApproximationMethod2.TimeAveraged;
		int top = model.AddGate("TOP");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Null;
		int a = Workbench.AddEvent(model, "A", 0.0);
		ReliabilityModel settings = model.GetFailureModel(model.GetPrimaryEvent(a).ParentIndex).Settings;
		settings.Kind = ReliabilityModel.ModelType.Iec61508;
		settings.FailureRate = 0.0001;
		settings.MissionTime = 100;
		settings.MaxValue = 100;
		settings.Mttr = 10;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, a);
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(0.001 / 1.001, model.GetPseudoGate(top).Calculation.Unavailability, 12);
		Assert.Equal(0.0001 / 1.001, model.GetPseudoGate(top).Calculation.FailureFrequency, 12);
	}

	// TOP = OR(A, B), B never failing; A a Weibull event (eta 1000, beta 1.5, location 500) tested every 1000 h, at
	// 800 h: over the test interval 0-1000
	// (Simpson, nodes 0, 250, 500, 750, 1000) the hazard counts only from the location on, so
	// w = 250 / 3000 x (4 x e^-0.125 x 0.00075 + e^-0.35355 x 0.0010607) = 2.8269e-4.
	[Fact]
	public void A_tested_weibull_event_fails_only_after_its_location()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.FaultTreeCalculationMethod = AnalysisState.BoundMethod.Rare;
		model.Height = 800.0;
		int a = Workbench.AddEvent(model, "A", 0.0);
		ReliabilityModel weibull = model.GetFailureModel(model.GetPrimaryEvent(a).ParentIndex).Settings;
		weibull.Kind = ReliabilityModel.ModelType.Weibull;
		weibull.ScaleParameter = 1000.0;
		weibull.ShapeParameter = 1.5;
		weibull.ShapeDeviation = 500.0;
		weibull.Tau = 1000.0;
		int top = model.AddGate("TOP");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Or;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, a);
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "B", 0.0));
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(2.8269e-4, model.GetPseudoGate(top).Calculation.FailureFrequency, 8);
	}

	[Fact]
	public void A_tree_with_no_gate_keeping_results_is_refused()
	{
		FaultTreeModel model = Workbench.NewProject();
		int top = model.AddGate("TOP");
		model.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "A", 0.1));
		Assert.True(AnalysisState.ValidateModel(model, AnalysisState.SearchMode.FaultTree).HasBlockingErrors);
	}

	// RBD: A (q 0.01) in series with B (q 0.1) parallel C (q 0.2). Tools > Convert RBD to Fault Tree gives
	// AND(OR(A, B), OR(A, C)); its top, by rare event, equals the RBD's 0.01 + 0.1 x 0.2.
	[Fact]
	public void The_fault_tree_converted_from_an_rbd_has_the_rbds_unavailability()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.CalculationMethod = AnalysisState.BoundMethod.Rare;
		model.FaultTreeCalculationMethod = AnalysisState.BoundMethod.Rare;
		int system = model.AddRbdBlock("S");
		model.GetRbdBlock(system).IsVisible = true;
		int a = Workbench.AddBlock(model, system, "A", 0.01);
		int b = Workbench.AddBlock(model, system, "B", 0.1);
		int c = Workbench.AddBlock(model, system, "C", 0.2);
		int split = model.AddRbdNode("");
		int join = model.AddRbdNode("");
		model.GetRbdNode(split).ParentId = system;
		model.GetRbdNode(join).ParentId = system;
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, a, FaultTreeModel.ObjectType.RBDNODE, split);
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDNODE, split, FaultTreeModel.ObjectType.RBDBLOCK, b);
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDNODE, split, FaultTreeModel.ObjectType.RBDBLOCK, c);
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, b, FaultTreeModel.ObjectType.RBDNODE, join);
		Workbench.Connect(model, FaultTreeModel.ObjectType.RBDBLOCK, c, FaultTreeModel.ObjectType.RBDNODE, join);
		Workbench.Analyse(model, AnalysisState.SearchMode.Rbd);
		double rbd = model.GetRbdPseudoGate(model.GetRbdPseudoGate(system).Level).Layout.Unavailability;
		// The conversion lays the new tree out on the main window's canvas.
		using (new ReliabilityWorkbench.mainForm())
		{
			FaultTreeConverter.ConvertToDualTree();
		}
		Assert.Equal(LogicGate.LogicType.And, model.GetGate(0).Logic);
		model.GetGate(0).IsRepairable = true;
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(0.03, rbd, 9);
		Assert.Equal(rbd, model.GetPseudoGate(0).Calculation.Unavailability, 9);
	}

	// Priority ranks that the analysis sets on the switches of a Priority AND gate's inputs. A gate with Voting
	// modularization (EventKind) gets a Failure switch, its pseudo gate's Column.

	// With BuildOnSave, TOP = PRIORITY AND(G1, G2) of two Voting gates ranks their switches in input order. G1's only
	// input is disabled, so G1's switch is disabled; it still takes the first place and G2 is ranked second.
	[Fact]
	public void A_disabled_voting_input_of_a_priority_gate_keeps_its_place_in_the_order()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.BuildOnSave = true;
		int top = model.AddGate("TOP");
		int g1 = model.AddGate("G1");
		int g2 = model.AddGate("G2");
		model.GetGate(top).IsRepairable = true;
		model.GetGate(top).Logic = LogicGate.LogicType.Priority;
		model.GetGate(top).AddEntry(LogicGate.EntryKind.Gate, g1);
		model.GetGate(top).AddEntry(LogicGate.EntryKind.Gate, g2);
		int a = Workbench.AddEvent(model, "A", 0.1);
		model.GetPrimaryEvent(a).Clamp = AnalysisState.ClampMode.Disabled;
		model.GetGate(g1).AddEntry(LogicGate.EntryKind.PrimaryEvent, a);
		model.GetGate(g2).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "B", 0.1));
		model.GetGate(g1).Logic = LogicGate.LogicType.Null;
		model.GetGate(g2).Logic = LogicGate.LogicType.Null;
		model.GetGate(g1).EventKind = AnalysisState.EventKind.Voting;
		model.GetGate(g2).EventKind = AnalysisState.EventKind.Voting;
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		Assert.Equal(AnalysisState.ClampMode.Disabled, model.GetPseudoEvent(model.GetPseudoGate(g1).Column).ClampMode);
		Assert.Equal(AnalysisState.ClampMode.Priority2, model.GetPseudoEvent(model.GetPseudoGate(g2).Column).ClampMode);
	}

	// Analysis > Results before the tree is analysed, on its page's top gate (kept results) with the cut set view
	// chosen: there are no terminals yet, so the form opens with an empty list.
	[Fact]
	public void The_results_form_opens_on_the_cut_set_view_before_any_analysis()
	{
		FaultTreeModel model = Workbench.NewProject();
		int top = model.AddGate("TOP");
		model.GetGate(top).IsRepairable = true;
		model.RootGateIndex = top;
		model.NodeKind = AnalysisState.NodeKind.Gate;
		model.ReportSection = AnalysisState.ReportSection.CutSets;
		using (new ReliabilityWorkbench.mainForm())
		using (FTETResultsForm form = new FTETResultsForm(model))
		{
			typeof(FTETResultsForm).GetMethod("FTETResultsForm_Load", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { form, System.EventArgs.Empty });
			Assert.Empty(((ListView)form.Controls.Find("resultsList", true)[0]).Items);
		}
	}

	// A time-at-risk failure model with a data link (to an FMECA mode) and no failure-rate generic parameter: the
	// link supplies the failure rate, so its field is read-only, as for the other rate models.
	[Fact]
	public void A_data_link_locks_the_failure_rate_of_a_time_at_risk_model()
	{
		FaultTreeModel model = Workbench.NewProject();
		RuleGroup failureModel = model.GetFailureModel(model.AddFailureModel("FM1"));
		failureModel.Settings.Kind = ReliabilityModel.ModelType.TimeAtRisk;
		failureModel.Bounds.IsEnabled = true;
		failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMMODE;
		using (FailureModelForm form = new FailureModelForm(model, 0, failureModel))
		{
			form.Show();
			Assert.True(((TextBox)form.Controls.Find("parameter1", true)[0]).ReadOnly);
		}
	}
}
