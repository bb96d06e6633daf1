using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

public class ReportTests
{
	// The Reports view of the main window, never shown: the designer asks for the report database
	// (DesignerHelpRequested), then the Markov Models template asks for its table (WriteDatabase) and runs its query.
	[Fact]
	public void A_standard_report_reads_the_project_rows_from_the_report_database()
	{
		DataTable rows = Run("Markov/Markov Models.rwb-repx", project =>
		{
			project.AddMarkovModel("Pump");
			project.AddMarkovModel("Valve");
		});
		Assert.Equal(2, rows.Rows.Count);
		Assert.Equal(new object[] { "Pump", "Valve" }, new object[] { rows.Rows[0]["Name"], rows.Rows[1]["Name"] });
	}

	// The FMEA report's query joins each failure mode to its block (FMModes.Parent = FMBlocks.ID);
	// its design names the joined columns Table.Field, the query TableField (the stand-in finds both).
	[Fact]
	public void The_FMEA_report_joins_each_mode_to_its_block()
	{
		DataTable rows = Run("FMECA (Full)/FMEA.rwb-repx", project =>
		{
			int block = project.AddFmBlock("Pump");
			project.GetFmMode(project.AddFmMode("Seal leak")).ItemIndex = block;
		});
		Assert.Equal(1, rows.Rows.Count);
		Assert.Equal("Seal leak", rows.Rows[0]["FMModesID"]);
	}

	// The GJB FMEA Table's "Failure modes" and "Local effect" columns (ReportCatalog's columns 1 and 63 of the
	// failure modes) read the mode's description and first text field, GJB's Local Effect.
	[Fact]
	public void The_GJB_FMEA_table_shows_each_modes_local_effect()
	{
		DataTable rows = Run("FMECA (Full)/GJB FMEA Table.rwb-repx", project =>
		{
			FmMode mode = project.GetFmMode(project.AddFmMode("FM1"));
			mode.ItemIndex = project.AddFmBlock("Pump");
			mode.Label = "Seal leak";
			mode.Notes[0] = "Loss of pressure";
		});
		Assert.Equal("Seal leak", rows.Rows[0]["FMModesLabel"]);
		Assert.Equal("Loss of pressure", rows.Rows[0]["FMModesText01"]);
	}

	// The FMEA report names each mode's immediate, next level and end effects (43, 123, 127) as Report
	// Options ask (by default description; ID and description), and its severity (132).
	[Fact]
	public void The_FMEA_report_names_each_modes_effects_and_severity()
	{
		DataTable rows = Run("FMECA (Full)/FMEA.rwb-repx", project =>
		{
			int end = project.AddFmMode("EE1");
			project.GetFmMode(end).Label = "Loss of cooling";
			int system = project.AddFmMode("SYS1");
			project.GetFmMode(system).ItemIndex = project.AddFmBlock("System");
			project.GetFmMode(system).Label = "No flow";
			project.GetFmMode(system).AddItem(end, 1.0);
			FmMode leak = project.GetFmMode(project.AddFmMode("FM1"));
			leak.ItemIndex = project.AddFmBlock("Pump");
			leak.AddItem(system, 1.0);
			leak.GroupIndex = project.AddFmSeverity("CAT");
			project.GetFmSeverity(leak.GroupIndex).Description = "Catastrophic";
		});
		DataRow leakRow = rows.Rows.Cast<DataRow>().Single(r => (string)r["FMModesID"] == "FM1");
		Assert.Equal(new object[] { "No flow", "EE1: Loss of cooling", "Loss of cooling", "CAT: Catastrophic" },
			new[] { leakRow["ImmediateEffects"], leakRow["NextLevelEffects"], leakRow["EndEffects"], leakRow["FMModesSeverity"] });
	}

	// Gate Summary Results joins each gate to its results pseudo gate ([Gates].[RESULTSPSEUDOGATEID]
	// = [FTETPseudoGates].ID): after an analysis, terminal i holds gate i's results (PlanLayout).
	[Fact]
	public void The_gate_summary_joins_each_gate_to_its_results()
	{
		DataTable rows = Run("RBD-FT-ET/Gate Summary Results.rwb-repx", project =>
		{
			project.AddGate("TOP");
			project.GetPseudoGate(project.AddPseudoGate("0")).Calculation.Unavailability = 0.25;
			project.IsIndexed = true;
		});
		Assert.Equal(1, rows.Rows.Count);
		Assert.Equal("TOP", rows.Rows[0]["GatesID"]);
		Assert.Equal(0.25, Convert.ToDouble(rows.Rows[0]["Unavailability"]));
	}

	// FT Time Profile lists the time points of each gate's pseudo gate (its timings), named by the gate.
	[Fact]
	public void The_fault_tree_time_profile_lists_each_gates_points()
	{
		DataTable rows = Run("RBD-FT-ET/FT Time Profile.rwb-repx", project =>
		{
			project.AddGate("TOP");
			EventTreeBranch terminal = project.GetPseudoGate(project.AddPseudoGate("0"));
			terminal.Kind = EventTreeBranch.EventKind.Gate;
			terminal.Target = 0;
			for (int i = 0; i < 3; i++)
			{
				BranchTiming point = terminal.GetItem(terminal.AddItem());
				point.Maximum = i;
				point.Start = 0.1 * i;
			}
			project.IsIndexed = true;
		});
		Assert.Equal(3, rows.Rows.Count);
		Assert.Equal("TOP", rows.Rows[2]["OriginObjectID"]);
		Assert.Equal(0.2, Convert.ToDouble(rows.Rows[2]["FTETPseudoGateProfilesUnavailability"]), 10);
	}

	// The title of Confidence Correlation (Gate) reads the gate whose correlation results the project
	// holds: {TableValue(RBDFTETProjectOptions)(CorrelationGate)}, the gate's name in the report database.
	[Fact]
	public void The_correlation_report_title_names_its_gate()
	{
		Run("RBD-FT-ET/Confidence Correlation (Gate).rwb-repx", project =>
		{
			project.AddGate("TOP");
			project.CachedCount4 = 0;
		});
		Assert.Equal("Confidence Correlation Values for Gate TOP", Report().Design.Header.Text);
	}

	// Cut Sets (Gate) lists the minimal cut sets of the gate whose results are chosen (ActiveIndex), as the
	// results form shows them: a 2-of-3 vote of A (0.1), B (0.2) and C (0.3) has AB 0.02, AC 0.03 and BC 0.06.
	[Fact]
	public void The_gate_cut_sets_report_lists_the_chosen_gates_cut_sets()
	{
		DataTable rows = Run("RBD-FT-ET/Cut Sets (Gate).rwb-repx", project =>
		{
			int top = project.AddGate("TOP");
			project.GetGate(top).IsRepairable = true;
			project.GetGate(top).Logic = LogicGate.LogicType.Vote;
			project.GetGate(top).InputCount = 2;
			project.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(project, "A", 0.1));
			project.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(project, "B", 0.2));
			project.GetGate(top).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(project, "C", 0.3));
			Workbench.Analyse(project, AnalysisState.SearchMode.FaultTree);
			project.ActiveIndex = top;
		});
		Assert.Equal(3, rows.Rows.Count);
		double q = 0.0;
		foreach (DataRow row in rows.Rows)
		{
			Assert.Contains(((string)row["CutSet"]).Contains("A") ? "A" : "B", (string)row["CutSet"]);
			q += Convert.ToDouble(row["Unavailability"]);
		}
		Assert.Equal(0.11, q, 9);
	}

	// Cut Sets (Risk) lists the sequences of the chosen risk category's consequences under its description, with
	// their frequency (w) where the layout reads column 6 and their risk: initiator I (0.5) then E (0.1) lead to
	// "Damage" (category 2 "Major", weight 10) with 0.05, a risk of 0.5.
	[Fact]
	public void The_risk_cut_sets_report_lists_the_chosen_categorys_sequences()
	{
		DataTable rows = Run("RBD-FT-ET/Cut Sets (Risk).rwb-repx", project =>
		{
			EventTree(project, false);
			project.CachedCount3 = 2;
		});
		Assert.Equal("Cut Sets for Risk Category Major", Report().Design.Header.Text);
		Assert.Equal("Frequency", Report().Design.ColumnHeadings[3].Name);
		Assert.Equal(1, rows.Rows.Count);
		Assert.Equal("Damage", rows.Rows[0]["Consequence"]);
		Assert.Equal(0.05, Convert.ToDouble(rows.Rows[0]["Frequency"]), 9);
		Assert.Equal(0.5, Convert.ToDouble(rows.Rows[0]["Risk"]), 9);
	}

	// The prediction reports list each prediction block (their Standard table) by ID under the block form's
	// headings: an NSWC seal (formula 112, 0.001 per 10^6 h a part) of quantity 2 has 2e-9, 1e-9 a part.
	[Fact]
	public void The_failure_rates_report_lists_each_prediction_block()
	{
		DataTable rows = Run("Prediction/Failure Rates.rwb-repx", project =>
		{
			RbdBlock part = project.GetPdBlock(project.AddPdBlock("Seal"));
			part.Kind = (CodeRegistry.ComponentKind)112;
			part.Entries[0] = new Reading(2, 0.0);
			CodeRegistry.CalculatePredictions(project);
		});
		Assert.Equal(1, rows.Rows.Count);
		Assert.Equal("Seal", rows.Rows[0]["ID"]);
		Assert.Equal("NSWC", rows.Rows[0]["Standard"]);
		Assert.Equal(2, Convert.ToInt32(rows.Rows[0]["Quantity"]));
		Assert.Equal(2e-9, Convert.ToDouble(rows.Rows[0]["Minimum"]), 15);
		Assert.Equal(1e-9, Convert.ToDouble(rows.Rows[0]["PartFailureRate"]), 15);
	}

	// Event Trees lists each event tree (its column headers' root branch) under its ID, type and frequency, with
	// the trees it transfers to and from: ET1's initiator I (0.5) then E (0.1) leads to a branch that transfers to
	// the secondary tree ST1, whose frequency is that branch's, 0.05.
	[Fact]
	public void The_event_trees_report_lists_each_tree_and_its_transfers()
	{
		DataTable rows = Run("RBD-FT-ET/Event Trees.rwb-repx", project => EventTree(project, true));
		Assert.Equal(2, rows.Rows.Count);
		DataRow primary = rows.Select("EventTreeID = 'ET1'")[0], secondary = rows.Select("EventTreeID = 'ST1'")[0];
		Assert.Equal("ST1", primary["TransfersOut"]);
		Assert.Equal(0.5, Convert.ToDouble(primary["Frequency"]), 9);
		Assert.Equal("Secondary event tree", secondary["Type"]);
		Assert.Equal("ET1", secondary["TransfersIn"]);
		Assert.Equal(0.05, Convert.ToDouble(secondary["Frequency"]), 9);
	}

	// Consequence Summary Results reads the consequence's risk where it heads "Risk" (the results' column 70):
	// "Damage" of weight 10, reached at 0.05, has a risk of 0.5.
	[Fact]
	public void The_consequence_summary_shows_each_consequences_risk()
	{
		DataTable rows = Run("RBD-FT-ET/Consequence Summary Results.rwb-repx", project => EventTree(project, false));
		Assert.Equal(1, rows.Rows.Count);
		Assert.Equal(0.05, Convert.ToDouble(rows.Rows[0]["Frequency"]), 9);
		Assert.Equal(0.5, Convert.ToDouble(rows.Rows[0]["Risk"]), 9);
	}

	/// <summary>
	/// Event tree ET1: initiator I (w 0.5), then E (q 0.1), whose failure branch leads to "Damage" (risk category 2
	/// "Major", weight 10),
	/// or with transfer, to the secondary event tree ST1; analysed.
	/// </summary>
	private static void EventTree(FaultTreeModel project, bool transfer)
	{
		int initiator = Workbench.AddEvent(project, "I", 0.0);
		project.GetFailureModel(project.GetPrimaryEvent(initiator).ParentIndex).Settings.Kind = ReliabilityModel.ModelType.EtInitiator;
		project.GetFailureModel(project.GetPrimaryEvent(initiator).ParentIndex).Settings.WeightFactor = 0.5;
		int e = Workbench.AddEvent(project, "E", 0.1);
		int root = project.AddEtBranch("ET1");
		project.GetEtBranch(root).GroupIndex = root;
		project.GetEtBranch(root).Kind = EventNode.EventKind.Failure;
		project.GetEtBranch(root).PrimaryIndex = 0;
		int failure = project.AddEtBranch("B1");
		project.GetEtBranch(failure).ParentIndex = project.GetEtBranch(failure).GroupIndex = root;
		project.GetEtBranch(failure).Kind = EventNode.EventKind.Failure;
		project.GetEtBranch(failure).PrimaryIndex = 1;
		EventSequence columns = project.GetEtColumnHeader(project.AddEtColumnHeader("H1"));
		columns.Index = root;
		foreach (int column in new[] { initiator, e })
		{
			SequenceItem item = columns.GetItem(columns.AddItem());
			item.Kind = SequenceItem.NodeKind.Event;
			item.EventIndex = column;
		}
		if (transfer)
		{
			int secondary = project.AddEtBranch("ST1");
			project.GetEtBranch(secondary).GroupIndex = secondary;
			project.GetEtBranch(secondary).Kind = EventNode.EventKind.SecondaryEventTree;
			project.GetEtBranch(secondary).PrimaryIndex = 0;
			project.GetEtBranch(failure).TopIndex = secondary;
			EventSequence secondaryColumns = project.GetEtColumnHeader(project.AddEtColumnHeader("H2"));
			secondaryColumns.Index = secondary;
			secondaryColumns.AddItem();
		}
		else
		{
			int damage = project.AddConsequence("Damage");
			project.GetConsequence(damage).Index = 2;
			project.GetConsequence(damage).Weight = 10.0;
			project.Names[2] = "Major";
			project.GetEtBranch(failure).StateValues[2] = damage;
		}
		Workbench.Analyse(project, AnalysisState.SearchMode.FaultTree);
	}

	// Event Data lists each event under its description and its failure model's unavailability and frequency at
	// the lifetime (the failure model table's columns 94 and 95, which held its Header and Notes): a rate of 0.001
	// with no repair over 1000 h gives Q = 1 - e^-1 = 0.632 and w = 0.001 x (1 - Q) = 3.68E-04.
	[Fact]
	public void The_event_data_report_shows_each_events_description_and_failure_model_results()
	{
		DataTable rows = Run("RBD-FT-ET/Event Data.rwb-repx", project =>
		{
			int e = Workbench.AddEvent(project, "E1", 0.0);
			project.GetPrimaryEvent(e).Description = "Pump seized";
			ReliabilityModel rate = project.GetFailureModel(project.GetPrimaryEvent(e).ParentIndex).Settings;
			rate.Kind = ReliabilityModel.ModelType.Rate;
			rate.FailureRate = 0.001;
			project.Height = 1000.0;
		});
		Assert.Equal("Pump seized", rows.Rows[0]["PrimaryEventsDescription"]);
		Assert.Equal(1.0 - Math.Exp(-1.0), Convert.ToDouble(rows.Rows[0]["Q"]), 9);
		Assert.Equal(0.001 * Math.Exp(-1.0), Convert.ToDouble(rows.Rows[0]["W"]), 12);
	}

	// The SSA report lists each functional hazard under its function, with its description, its effects, its
	// classification, the probability its classification requires (1e-9) and whether the verified 2e-9 achieves it.
	[Fact]
	public void The_SSA_report_lists_each_failure_with_its_requirement()
	{
		DataTable rows = Run("Safety Assessment/SSA.rwb-repx", project =>
		{
			int catastrophic = project.AddSsaClassification("CAT");
			project.GetSsaClassification(catastrophic).Score = 1e-9;
			int effect = project.AddSsaEffect("E1");
			project.GetSsaEffect(effect).Description = "Loss of aircraft";
			project.GetSsaEffect(effect).SortOrder = catastrophic;
			EventNode2 failure = project.GetSsaFailure(project.AddSsaFailure("FC1"));
			failure.Index = project.AddSsaFunction("F1");
			failure.Comment = "Loss of thrust";
			failure.ColumnIndices[0] = effect;
			failure.Value = 2e-9;
		});
		Assert.Equal(1, rows.Rows.Count);
		Assert.Equal(new object[] { "F1", "Loss of thrust", "Loss of aircraft", "CAT", "Not achieved" }, new[] { "Function", "Comment", "Effect", "Classification", "RequirementStatus" }.Select(c => rows.Rows[0][c]));
		Assert.Equal(1e-9, Convert.ToDouble(rows.Rows[0]["Requirement"]), 15);
	}

	// The table check of Options > Allocation names the reliability target as the form does, not its member (SyncScaleX).
	[Fact]
	public void A_refused_option_is_named_as_the_form_labels_it()
	{
		FaultTreeModel project = Workbench.NewProject();
		TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Project);
		PropertyValue value = new PropertyValue();
		value.Amount = double.MinValue;
		RecentFile result = table.CheckValue(project, table.GetColumnIndex("SyncScaleX"), value, true, true, false, true);
		Assert.Equal("Reliability target is out of range", result.Name);
	}

	// The Weibull Set Items report of an item whose install date is 0, no date: a date before the report
	// database's datetime range (1753 on) is written as no value, so the row's insert does not fail.
	[Fact]
	public void A_weibull_item_with_no_install_date_is_reported_with_an_empty_date()
	{
		DataTable rows = Run("Weibull/Weibull Set Items.rwb-repx", project =>
		{
			WeibullAnalysis set = project.GetWeibullSet(project.AddWeibullSet("Bearings"));
			set.GetItem(set.AddItem()).MinDate = 0;
		});
		Assert.Equal(DBNull.Value, rows.Rows[0]["MinDate"]);
	}

	/// <summary>The report the designer ran last.</summary>
	private static Calbezo.Reporting.Reports.Design.Report Report()
	{
		BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		object pages = ReportDatabaseBuilder.designer.GetType().GetField("pages", hidden).GetValue(ReportDatabaseBuilder.designer);
		return (Calbezo.Reporting.Reports.Design.Report)pages.GetType().GetField("report", hidden).GetValue(pages);
	}

	/// <summary>Fills a new project and runs a template of data/Reports/Default on it; returns the rows of its query.</summary>
	private static DataTable Run(string template, Action<FaultTreeModel> fill)
	{
		Workbench.NewProject();
		string reports = AppDomain.CurrentDomain.BaseDirectory;
		while (!Directory.Exists(Path.Combine(reports, "data/Reports/Default")))
		{
			reports = Path.GetDirectoryName(reports);
		}
		reports = Path.Combine(reports, "data/Reports/Default");
		StartupSettings.Settings.reportLocation = reports;
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			fill(Workbench.NewProject());
			Thread.Sleep(500); // ConfigureDesigner drops the session's database on a worker thread.
			ReportDatabaseBuilder.OnDesignerHelpRequested(EventArgs.Empty);
			ReportDatabaseBuilder.designer.RunReport(reports + "/" + template);
			BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
			object pages = ReportDatabaseBuilder.designer.GetType().GetField("pages", hidden).GetValue(ReportDatabaseBuilder.designer);
			return (DataTable)pages.GetType().GetField("rows", hidden).GetValue(pages);
		}
	}
}
