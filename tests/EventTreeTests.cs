using System.Linq;
using Xunit;

public class EventTreeTests
{
	// Initiator I (frequency 0.5) then column event E (q 0.1): the failure branch leads to consequence
	// "Damage" (0.5 x 0.1), the success branch to "Safe" (0.5 x 0.9).
	[Fact]
	public void Sequence_frequencies_are_the_initiator_frequency_times_the_branch_probabilities()
	{
		FaultTreeModel model = Workbench.NewProject();
		int initiator = Workbench.AddEvent(model, "I", 0.0);
		RuleGroup initiatorModel = model.GetFailureModel(model.GetPrimaryEvent(initiator).ParentIndex);
		initiatorModel.Settings.Kind = ReliabilityModel.ModelType.EtInitiator;
		initiatorModel.Settings.WeightFactor = 0.5;
		int e = Workbench.AddEvent(model, "E", 0.1);
		int damage = model.AddConsequence("Damage");
		int safe = model.AddConsequence("Safe");
		int root = AddBranch(model, -1, EventNode.EventKind.Failure, 0, -1);
		AddBranch(model, root, EventNode.EventKind.Failure, 1, damage);
		AddBranch(model, root, EventNode.EventKind.Success, 1, safe);
		EventSequence columns = model.GetEtColumnHeader(model.AddEtColumnHeader("Tree"));
		columns.Index = root;
		foreach (int column in new[] { initiator, e })
		{
			SequenceItem item = columns.GetItem(columns.AddItem());
			item.Kind = SequenceItem.NodeKind.Event;
			item.EventIndex = column;
		}
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		// Consequence c is result GateCount + EtBranchCount + c.
		int first = model.GateCount() + model.EtBranchCount();
		Assert.Equal(0.05, model.GetPseudoGate(first + damage).Calculation.FailureFrequency, 9);
		Assert.Equal(0.45, model.GetPseudoGate(first + safe).Calculation.FailureFrequency, 9);
	}

	// Initiator I (frequency 0.5) then column gate G = AND(A, B) (q 0.1 x 0.2), with combinatorial set generation on
	// (custom options): the gate is solved first, then the sequences, Damage 0.5 x 0.02 and Safe 0.5 x 0.98.
	[Fact]
	public void Sequences_under_a_gate_are_solved_with_combinatorial_set_generation()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.ShowRowNumbers = true;
		model.FilterRecursive = true;
		int initiator = Workbench.AddEvent(model, "I", 0.0);
		RuleGroup initiatorModel = model.GetFailureModel(model.GetPrimaryEvent(initiator).ParentIndex);
		initiatorModel.Settings.Kind = ReliabilityModel.ModelType.EtInitiator;
		initiatorModel.Settings.WeightFactor = 0.5;
		int gate = model.AddGate("G");
		model.GetGate(gate).Logic = LogicGate.LogicType.And;
		model.GetGate(gate).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "A", 0.1));
		model.GetGate(gate).AddEntry(LogicGate.EntryKind.PrimaryEvent, Workbench.AddEvent(model, "B", 0.2));
		int damage = model.AddConsequence("Damage");
		int safe = model.AddConsequence("Safe");
		int root = AddBranch(model, -1, EventNode.EventKind.Failure, 0, -1);
		AddBranch(model, root, EventNode.EventKind.Failure, 1, damage);
		AddBranch(model, root, EventNode.EventKind.Success, 1, safe);
		EventSequence columns = model.GetEtColumnHeader(model.AddEtColumnHeader("Tree"));
		columns.Index = root;
		SequenceItem first = columns.GetItem(columns.AddItem());
		first.Kind = SequenceItem.NodeKind.Event;
		first.EventIndex = initiator;
		SequenceItem second = columns.GetItem(columns.AddItem());
		second.Kind = SequenceItem.NodeKind.Gate;
		second.GateIndex = gate;
		Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
		int results = model.GateCount() + model.EtBranchCount();
		Assert.Equal(0.01, model.GetPseudoGate(results + damage).Calculation.FailureFrequency, 9);
		Assert.Equal(0.49, model.GetPseudoGate(results + safe).Calculation.FailureFrequency, 9);
	}

	// Initiator IE (2/h), then A (q 0.05) and B (q 0.3): Damage unless both work, W = 2 (1 - 0.95 x 0.7) = 0.67.
	// Plot Options > Birnbaum (stored by the plot form as EtImportanceMeasure): the importance plot of Damage
	// shows dW/dq, B 2 x 0.95 = 1.9 and A 2 x 0.7 = 1.4, under the measure's title.
	[Fact]
	public void The_importance_plot_shows_the_measure_chosen_in_the_plot_options()
	{
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			FaultTreeModel model = Workbench.NewProject();
			int initiator = Workbench.AddEvent(model, "IE", 0.0);
			RuleGroup initiatorModel = model.GetFailureModel(model.GetPrimaryEvent(initiator).ParentIndex);
			initiatorModel.Settings.Kind = ReliabilityModel.ModelType.EtInitiator;
			initiatorModel.Settings.WeightFactor = 2.0;
			int a = Workbench.AddEvent(model, "A", 0.05);
			int b = Workbench.AddEvent(model, "B", 0.3);
			int damage = model.AddConsequence("Damage");
			int safe = model.AddConsequence("Safe");
			int root = AddBranch(model, -1, EventNode.EventKind.Failure, 0, -1);
			foreach (EventNode.EventKind kind in new[] { EventNode.EventKind.Failure, EventNode.EventKind.Success })
			{
				int branch = AddBranch(model, root, kind, 1, -1);
				AddBranch(model, branch, EventNode.EventKind.Failure, 2, damage);
				AddBranch(model, branch, EventNode.EventKind.Success, 2, kind == EventNode.EventKind.Failure ? damage : safe);
			}
			EventSequence columns = model.GetEtColumnHeader(model.AddEtColumnHeader("Tree"));
			columns.Index = root;
			foreach (int column in new[] { initiator, a, b })
			{
				SequenceItem item = columns.GetItem(columns.AddItem());
				item.Kind = SequenceItem.NodeKind.Event;
				item.EventIndex = column;
			}
			Workbench.Analyse(model, AnalysisState.SearchMode.FaultTree);
			model.OptionTwentySix = damage;
			model.EtImportanceMeasure = ChartPlotter.ImportanceMeasure.Option1;
			ChartPlotter.UpdateImportancePlot();
			Assert.Equal("Damage Birnbaum Importance", ChartPlotter.PlotGraph.Design.TitleTop.Text);
			Calbezo.Reporting.Graphs.Data.Line bars = ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0];
			Assert.Equal(new[] { "B", "A" }, new[] { bars[0].XLabel, bars[1].XLabel });
			Assert.Equal(1.9, bars[0].Y, 9);
			Assert.Equal(1.4, bars[1].Y, 9);
		}
	}

	// The event tree grid (consequences) opens on ConsequenceForm's fields, the category as the form lists it: the
	// project's name for it, not its number.
	[Fact]
	public void The_consequence_grid_names_the_category_as_the_form_lists_it()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.GetConsequence(model.AddConsequence("Damage")).Index = 2;
		model.Names[2] = "Major";
		TableDefinition consequences = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Consequence);
		int[] shown = consequences.GetGridLayout(consequences.GetLayoutIndex(model)).visibleColumns.Select(c => c.index).ToArray();
		Assert.Equal(new[] { "ID", "Description", "Category" }, shown.Take(3).Select(c => consequences.GetColumnCaption(model, c)));
		Assert.Equal("Major", consequences.GetValue(model, 0, 0, 0, shown[2]).Label);
	}

	// Project options "Library replace ET" on and "Library rename gate" off. Here: Transfer gate G, H = AND(G) and tree T.
	// Copied from another project: tree T, its column gate G = AND(H). G fills the Transfer gate and H is kept, so
	// G -> H -> G is circular and the paste is abandoned: the old tree T must still be there.
	[Fact]
	public void An_event_tree_paste_abandoned_for_circular_logic_keeps_the_tree_it_would_replace()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.AutoCreateTargets = true;
		model.AllowGates = false;
		int g = model.AddGate("G");
		model.GetGate(g).Logic = LogicGate.LogicType.Transfer;
		int targetH = model.AddGate("H");
		model.GetGate(targetH).Logic = LogicGate.LogicType.And;
		model.GetGate(targetH).AddEntry(LogicGate.EntryKind.Gate, g);
		model.GetEtBranch(AddBranch(model, -1, EventNode.EventKind.Failure, 0, -1)).Name = "T";
		FaultTreeModel source = new FaultTreeModel("");
		int h = source.AddGate("H");
		source.GetGate(h).Logic = LogicGate.LogicType.And;
		source.GetGate(h).AddEntry(LogicGate.EntryKind.PrimaryEvent, source.AddPrimaryEvent("A"));
		int sourceG = source.AddGate("G");
		source.GetGate(sourceG).Logic = LogicGate.LogicType.And;
		source.GetGate(sourceG).AddEntry(LogicGate.EntryKind.Gate, h);
		int root = AddBranch(source, -1, EventNode.EventKind.Failure, 0, -1);
		source.GetEtBranch(root).Name = "T";
		EventSequence columns = source.GetEtColumnHeader(source.AddEtColumnHeader("Tree"));
		columns.Index = root;
		SequenceItem item = columns.GetItem(columns.AddItem());
		item.Kind = SequenceItem.NodeKind.Gate;
		item.GateIndex = sourceG;
		SlotList copied = new SlotList();
		copied.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, source, root, -1, -1));
		source.PruneUnreachable(copied, false);
		StateFlags result = null;
		System.Collections.Generic.List<string> dialogs = LegacyProjectFileTests.WithDialogsClosed(() => result = model.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, -1, -1, -1)));
		Assert.Equal(new[] { "Error Message" }, dialogs);
		Assert.False(result.IsLocked);
		Assert.Equal(1, model.EtBranchCount());
		Assert.Equal("T", model.GetEtBranch(0).Name);
	}

	// A branch of tree root at column position, leading to consequence (or -1).
	private static int AddBranch(FaultTreeModel model, int parent, EventNode.EventKind kind, int column, int consequence)
	{
		int index = model.AddEtBranch("");
		EventNode branch = model.GetEtBranch(index);
		branch.ParentIndex = parent;
		branch.Kind = kind;
		branch.GroupIndex = parent == -1 ? index : model.GetEtBranch(parent).GroupIndex;
		branch.PrimaryIndex = column;
		branch.StateValues[0] = consequence;
		return index;
	}
}
