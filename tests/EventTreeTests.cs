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
		RuleGroup initiatorModel = model.GetFailureModel(model.GetMemory(initiator).ParentIndex);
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
		Assert.Equal(0.05, model.GetTerminal(first + damage).Calculation.FailureFrequency, 9);
		Assert.Equal(0.45, model.GetTerminal(first + safe).Calculation.FailureFrequency, 9);
	}

	// A branch of tree root at column position, leading to consequence (or -1).
	private static int AddBranch(FaultTreeModel model, int parent, EventNode.EventKind kind, int column, int consequence)
	{
		int index = model.AddEtBranch("");
		EventNode branch = model.GetEtBranch(index);
		branch.ParentIndex = parent;
		branch.Kind = kind;
		branch.GroupIndex = parent == -1 ? index : parent;
		branch.PrimaryIndex = column;
		branch.StateValues[0] = consequence;
		return index;
	}
}
