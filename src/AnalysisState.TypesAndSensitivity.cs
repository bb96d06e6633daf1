/*
 * Holds the option enums and small record structs used by the analysis code, and runs a stepped
 * sensitivity study over the current project. The study picks a target for each NodeCategory.
 * Then, for each selected primary event, unconditional failure model and generic parameter, it
 * scales the affected switches once per step, re-solves the active terminals in Limit order, reads
 * one value from the target and restores the scaled switches. The switches' parameters, their
 * IsSelected and Position fields and the static HasPendingChanges flag are shared state. The flag
 * is raised once the Limits pass their check, every switch is snapshotted first and put back at
 * the end, and any failed solve empties the result.
 */
using System;
using System.Collections.Generic;

internal partial class AnalysisState
{
	/// <summary>
	/// Completed and Ok share the value 0 with Success, so a status set under either name passes
	/// the Success checks in the study. Enum.ToString on such a value may print any of the three
	/// names.
	/// </summary>
	public enum SolveStatus
	{
		Success = 0,
		Failed = 1,
		Cancelled = 2,
		NotConverged = 3,
		InvalidModel = 4,
		InvalidInputCount = 5,
		CircularLogic = 6,
		Completed = Success,
		Ok = Success
	}

	/// <summary>
	/// Every member has its own value from 0 to 12, so unlike most enums here it has no aliases and
	/// each name can stand as its own case label.
	/// </summary>
	public enum AnalysisStage
	{
		NotStarted = 0,
		Preparing = 1,
		Solving = 2,
		Completed = 3,
		Decreased = 4,
		Increased = 5,
		Baseline = 6,
		Sampled = 7,
		Nominal = 8,
		Initial = 9,
		Sampling = 10,
		LowerBound = 11,
		UpperBound = 12
	}

	/// <summary>
	/// Only three values exist: Basic, Normal and None all equal Automatic (0), and Excluded equals
	/// ForcedOff (1). C# rejects two case labels with the same constant, so a switch can name only
	/// one member of each group.
	/// </summary>
	public enum EventKind
	{
		Automatic = 0,
		ForcedOff = 1,
		Voting = 2,
		Basic = Automatic,
		Normal = Automatic,
		None = Automatic,
		Excluded = ForcedOff,
	}

	/// <summary>
	/// Twenty names map onto just two values, FaultTree (0) and BlockDiagram (1). Leaf, Basic and
	/// Partial all equal BlockDiagram, while Node, TopEvent and All equal FaultTree, so a test
	/// against any of these names only tells the two values apart.
	/// </summary>
	public enum SearchMode
	{
		FaultTree = 0,
		BlockDiagram = 1,
		Primary = FaultTree,
		Secondary = BlockDiagram,
		Alternate = BlockDiagram,
		Rbd = BlockDiagram,
		Node = FaultTree,
		Leaf = BlockDiagram,
		Gates = FaultTree,
		Blocks = BlockDiagram,
		Gate = FaultTree,
		Block = BlockDiagram,
		Branches = FaultTree,
		TopEvent = FaultTree,
		Basic = BlockDiagram,
		Standard = FaultTree,
		Default = FaultTree,
		Full = FaultTree,
		All = FaultTree,
		Partial = BlockDiagram
	}

	public enum LinkKind
	{
		FailureModel = 0,
		MarkovModel = 1
	}

	/// <summary>
	/// Normal and Probabilistic are aliases of Independent (0), which leaves three values.
	/// </summary>
	public enum EventState
	{
		Independent = 0,
		Parallel = 1,
		Standby = 2,
		Normal = Independent,
		Probabilistic = Independent
	}

	/// <summary>
	/// Low to VeryHigh alias Level1 to Level4, which start at 0, so Level1 is what an unset field
	/// holds.
	/// </summary>
	public enum ProbabilityBand
	{
		Level1 = 0,
		Level2 = 1,
		Level3 = 2,
		Level4 = 3,
		Low = Level1,
		Medium = Level2,
		High = Level3,
		VeryHigh = Level4,
	}

	/// <summary>
	/// Exact and Approximate alias TypeA (0) and TypeB (1).
	/// </summary>
	public enum ApproximationMethod
	{
		TypeA = 0,
		TypeB = 1,
		Exact = TypeA,
		Approximate = TypeB,
	}

	/// <summary>
	/// Each member's value is one more than the count its name states: NotSet is 0, Zero is 1 and
	/// Four is 5. Casting a count straight to this type is off by one, since (ClassCount)2 is One,
	/// not Two.
	/// </summary>
	public enum ClassCount
	{
		NotSet = 0,
		Zero = 1,
		One = 2,
		Two = 3,
		Three = 4,
		Four = 5,
	}

	/// <summary>
	/// PerBillionHours equals Fits (1) and Value3 equals PerYear (3). ENARY takes the next value,
	/// 4.
	/// </summary>
	public enum RateUnit
	{
		PerHour = 0,
		Fits = 1,
		PerMillionHours = 2,
		PerYear = 3,
		PerBillionHours = Fits,
		Value3 = PerYear,
		ENARY = 4
	}

	/// <summary>
	/// Only 0, 1 and 4 carry names. Constant and Value0 equal Hours, Variable equals Minutes, and
	/// Ungrouped is 4, so a cast from 2 or 3 yields an unnamed value that Enum.IsDefined reports as
	/// undefined.
	/// </summary>
	public enum RateMode
	{
		Hours = 0,
		Minutes = 1,
		Constant = Hours,
		Variable = Minutes,
		Value0 = Hours,
		Ungrouped = 4
	}

	public enum AverageType
	{
		Mean = 0,
		Median = 1,
		Mode = 2
	}

	/// <summary>
	/// None, Reduced and Extended alias NoSort, Probability and Frequency, so Extended (3) is the
	/// highest value.
	/// </summary>
	public enum ExpansionLevel
	{
		NoSort = 0,
		Order = 1,
		Probability = 2,
		Frequency = 3,
		None = NoSort,
		Reduced = Probability,
		Extended = Frequency
	}

	/// <summary>
	/// TimeAveraged aliases Mean (0), Peak and FullInterval both alias Maximum (1), and Simple is
	/// 4.
	/// </summary>
	public enum ApproximationMethod2
	{
		Mean = 0,
		Maximum = 1,
		Iec61508 = 2,
		Iec61508Extended = 3,
		TimeAveraged = Mean,
		Peak = Maximum,
		FullInterval = Maximum,
		Simple = 4
	}

	/// <summary>
	/// Detailed is the same value as Extended (1), and Exact is 2.
	/// </summary>
	public enum ApproximationMode
	{
		Standard = 0,
		Extended = 1,
		Detailed = Extended,
		Exact = 2
	}

	/// <summary>
	/// Only three values exist: Rare (0), EsaryProschan (1) and OptimumUpperBound (2). Every other
	/// name, the importance-measure names included, is an alias of one of them.
	/// </summary>
	public enum BoundMethod
	{
		Rare = 0,
		EsaryProschan = 1,
		OptimumUpperBound = 2,
		RareEvent = Rare,
		LowerBound = Rare,
		Simple = Rare,
		Esary = EsaryProschan,
		UpperBound = EsaryProschan,
		Standard = EsaryProschan,
		CrossProduct = OptimumUpperBound,
		Exact = OptimumUpperBound,
		Extended = OptimumUpperBound,
		// The importance measures' names of the same bounds.
		Marginal = Rare,
		Multiplicative = EsaryProschan,
		Shapley = OptimumUpperBound
	}

	/// <summary>
	/// The same names carry other numbers than in BoundMethod, so a cast between the two does not
	/// keep the name. BoundMethod.Rare is 0 and (DependenceMethod)0 is Independent, while
	/// DependenceMethod.Rare is 8.
	/// </summary>
	public enum DependenceMethod
	{
		Independent = 0,
		Positive = 1,
		Negative = 2,
		Complete = 3,
		Shapley = 4,
		Multiplicative = 5,
		Marginal = 6,
		NotApplicable = 7,
		Rare = 8,
		EsaryProschan = 9,
		CrossProduct = 10
	}

	/// <summary>
	/// None and StandardDeviation alias Percent84 (0), which is therefore also what a
	/// default-initialised field holds.
	/// </summary>
	public enum ConfidenceLevel
	{
		Percent84 = 0,
		Percent90 = 1,
		Percent95 = 2,
		Percent99 = 3,
		None = Percent84,
		StandardDeviation = Percent84
	}

	/// <summary>
	/// Values start at Percent90 = 0, one below the ConfidenceLevel member of the same name.
	/// Casting UncertaintyLevel.Percent95 (1) to ConfidenceLevel therefore gives Percent90.
	/// </summary>
	public enum UncertaintyLevel
	{
		Percent90 = 0,
		Percent95 = 1,
		Percent99 = 2
	}

	/// <summary>
	/// OneSided and TwoSided alias SingleSided (0) and DoubleSided (1).
	/// </summary>
	public enum SidedMode
	{
		SingleSided = 0,
		DoubleSided = 1,
		OneSided = SingleSided,
		TwoSided = DoubleSided
	}

	/// <summary>
	/// Seventeen distinct values from 0 to 16 with no aliases; None (0) is the default.
	/// </summary>
	public enum CorrelationKind
	{
		None = 0,
		Full = 1,
		Partial = 2,
		Positive = 3,
		Negative = 4,
		Unavailability = 5,
		Frequency = 6,
		ExpectedFailures = 7,
		Unreliability = 8,
		AverageUnavailability = 9,
		GateUnavailability = 10,
		GateFrequency = 11,
		GateIntensity = 12,
		ConsequenceFrequency = 13,
		Risk = 14,
		Zendelor = 15,
		ExpectedFrequency = 16
	}

	/// <summary>
	/// The names without the Q suffix, plus ArithmeticMean, alias the Q forms 0 to 3; Sum and
	/// Custom add 4 and 5.
	/// </summary>
	public enum AggregationMethod
	{
		MinimumQ = 0,
		MaximumQ = 1,
		MeanQ = 2,
		GeometricMeanQ = 3,
		Minimum = MinimumQ,
		Maximum = MaximumQ,
		Mean = MeanQ,
		ArithmeticMean = MeanQ,
		GeometricMean = GeometricMeanQ,
		Sum = 4,
		Custom = 5
	}

	/// <summary>
	/// Ten distinct values, 0 to 9, each reachable through a const_n name whose digit matches the
	/// number; every other name is an alias. Aliases do not keep the order of their digits:
	/// Priority6, Latent and OrderLater equal Last (3), which is below Priority1, equal to First
	/// (4). AlwaysFalse, Lower and ZeroProbability all equal InitiatorOnly (1).
	/// </summary>
	public enum ClampMode
	{
		Off = 0,
		InitiatorOnly = 1,
		EnablerOnly = 2,
		Last = 3,
		First = 4,
		Second = 5,
		Third = 6,
		Fourth = 7,
		Fifth = 8,
		Exclude = 9,
		const_0 = Off,
		const_1 = InitiatorOnly,
		const_2 = EnablerOnly,
		const_3 = Last,
		const_4 = First,
		const_5 = Second,
		const_6 = Third,
		const_7 = Fourth,
		const_8 = Fifth,
		const_9 = Exclude,
		None = Off,
		AlwaysFalse = InitiatorOnly,
		AlwaysTrue = EnablerOnly,
		Initiating = InitiatorOnly,
		Enabling = EnablerOnly,
		Lower = InitiatorOnly,
		Upper = EnablerOnly,
		Option1 = InitiatorOnly,
		Option2 = EnablerOnly,
		ClearFirst = InitiatorOnly,
		ClearSecond = EnablerOnly,
		IgnoreFirst = InitiatorOnly,
		IgnoreSecond = EnablerOnly,
		ZeroProbability = InitiatorOnly,
		ZeroFrequency = EnablerOnly,
		FrequencyOnly = InitiatorOnly,
		UnavailabilityOnly = EnablerOnly,
		Priority1 = First,
		Priority2 = Second,
		Priority3 = Third,
		Priority4 = Fourth,
		Priority5 = Fifth,
		Priority6 = Last,
		Category1 = First,
		Category2 = Second,
		Category3 = Third,
		Category4 = Fourth,
		Category5 = Fifth,
		Latent = Last,
		OrderFirst = First,
		OrderSecond = Second,
		OrderThird = Third,
		OrderFourth = Fourth,
		OrderFifth = Fifth,
		OrderLater = Last,
		Level1 = First,
		Level2 = Second,
		Level3 = Third,
		Level4 = Fourth,
		Level5 = Fifth,
		Linear = First,
		Step = Second,
		Spline = Third,
		Exponential = Fourth,
		Logarithmic = Fifth,
		Disabled = Exclude,
		Excluded = Exclude,
		Reverse = Exclude,
		Constant = Exclude
	}

	/// <summary>
	/// Three values: None and Unrepairable equal Off (0), Immediate and Revealed equal Standard
	/// (1), and Scheduled and Repairable equal MissionRepairable (2).
	/// </summary>
	public enum RepairMode
	{
		Off = 0,
		Standard = 1,
		MissionRepairable = 2,
		None = Off,
		Unrepairable = Off,
		Immediate = Standard,
		Revealed = Standard,
		Scheduled = MissionRepairable,
		Repairable = MissionRepairable
	}

	/// <summary>
	/// RiskCategory and Value2 equal Risk (2), and Value0 and Value1 equal Gate and Consequence.
	/// This is a different type from the FaultTreeNode.NodeKind used by CutSetRow.
	/// </summary>
	public enum NodeKind
	{
		Gate = 0,
		Consequence = 1,
		Risk = 2,
		RiskCategory = Risk,
		Value0 = Gate,
		Value1 = Consequence,
		Value2 = Risk
	}

	/// <summary>
	/// Subsystem and SubSystem differ only in case and hold the same value, 1.
	/// </summary>
	public enum SystemLevel
	{
		System = 0,
		SubSystem = 1,
		Value0 = System,
		Subsystem = SubSystem
	}

	/// <summary>
	/// Value1, Value2 and Value4 alias the sections with those numbers; Summary and Appearance have
	/// no such alias.
	/// </summary>
	public enum ReportSection
	{
		Summary = 0,
		Importance = 1,
		CutSets = 2,
		Appearance = 3,
		Correlation = 4,
		Value1 = Importance,
		Value2 = CutSets,
		Value4 = Correlation
	}

	/// <summary>
	/// Twelve distinct values, 0 to 11, with no aliases.
	/// </summary>
	public enum EventState2
	{
		Normal = 0,
		Failed = 1,
		Repaired = 2,
		Bypassed = 3,
		Error = 4,
		Passed = 5,
		Unknown = 6,
		Working = 7,
		Marked = 8,
		Success = 9,
		Warning = 10,
		Unused = 11
	}

	/// <summary>
	/// RiskAchievement, RiskReduction and Sequential alias RiskAchievementWorth (3),
	/// RiskReductionWorth (4) and Criticality (2).
	/// </summary>
	public enum ImportanceMeasure
	{
		FussellVesely = 0,
		Birnbaum = 1,
		Criticality = 2,
		RiskAchievementWorth = 3,
		RiskReductionWorth = 4,
		BarlowProschan = 5,
		RiskAchievement = RiskAchievementWorth,
		RiskReduction = RiskReductionWorth,
		Sequential = Criticality
	}

	public enum MarkMode
	{
		None = 0,
		Selected = 1,
		Highlighted = 2,
		All = 3,
		TopGates = 4,
		TopAndActiveGates = 5
	}

	/// <summary>
	/// The study switches on ByEvent, ByFailureModel and ByCombinedGroup. The Gate, Consequence and
	/// Risk names share those values, so setting NodeCategory.Consequence selects the failure-model
	/// case of every switch.
	/// </summary>
	public enum NodeCategory
	{
		ByEvent = 0,
		ByFailureModel = 1,
		ByCombinedGroup = 2,
		Gates = ByEvent,
		Consequences = ByFailureModel,
		RiskCategory = ByCombinedGroup,
		Gate = ByEvent,
		Consequence = ByFailureModel,
		Risk = ByCombinedGroup
	}

	/// <summary>
	/// The study reads these by their alias names. Primary (Unavailability) takes the mean,
	/// Secondary (Frequency) the variance, Tertiary (Zendelor) the deviation, Ratio (QOverT) the
	/// mean over Height, and Reciprocal (Rrf) one over the mean.
	/// </summary>
	public enum MeasureKind
	{
		Unavailability = 0,
		Frequency = 1,
		Zendelor = 2,
		QOverT = 3,
		Rrf = 4,
		Primary = Unavailability,
		Secondary = Frequency,
		Tertiary = Zendelor,
		Ratio = QOverT,
		Reciprocal = Rrf
	}

	/// <summary>
	/// All (0) is the default; the Max names and Value2 alias the Top values.
	/// </summary>
	public enum CutSetLimit
	{
		All = 0,
		Top1000 = 1,
		Top10000 = 2,
		Top100000 = 3,
		Max1000 = Top1000,
		Max10000 = Top10000,
		Max100000 = Top100000,
		Value2 = Top10000
	}

	/// <summary>
	/// A mutable value type: assignment copies all ten fields, so editing a copy leaves the
	/// original alone. A default instance has every count at 0, Cutoff at 0.0 and UseCutoff false.
	/// </summary>
	public struct FilterSettings
	{
		public int EventCount;

		public int MaxOrder;

		public int FirstSetCount;

		public int SecondSetCount;

		public int LogThreshold;

		public double Cutoff;

		public bool UseCutoff;

		public int VirtualMode;

		public int UseOrderLimit;

		public int UseProbabilityLimit;
	}

	/// <summary>
	/// Also a mutable struct; its default has all four counters at 0.
	/// </summary>
	public struct SearchState
	{
		public int Index;

		public int Depth;

		public int Count;

		public int Position;
	}

	/// <summary>
	/// NodeType is qualified as FaultTreeNode.NodeKind because an unqualified NodeKind inside this
	/// class means the nested enum above.
	/// </summary>
	public struct CutSetRow
	{
		public int Index;

		public int Order;

		public double Probability;

		public double Frequency;

		public FaultTreeNode.NodeKind NodeType;

		public int Group;

		public int Position;
	}

	/// <summary>
	/// Copying this struct copies the array references, not the arrays, so two copies share Indices
	/// and Counts. A default instance has null arrays and IsValid false.
	/// </summary>
	public struct GroupSnapshot
	{
		public bool IsValid;

		public int[] Indices;

		public int[] Counts;

		public EventTreeBranch.EventKind BranchKind;

		public LogicGate.LogicType GateLogic;
	}

	/// <summary>
	/// Runs the sensitivity study for the current project. It returns one entry per stepped event,
	/// failure model or generic parameter, and each entry holds one value per step. It returns an
	/// empty list when a terminal Limit is out of range, when no branch matches in combined-group
	/// mode, or when any solve fails.
	/// </summary>
	public static List<ObjectEntry> CalculateSensitivityParameters()
	{
		// The same list object is returned on every path; it is empty on each early exit and after
		// a failure.
		List<ObjectEntry> list = new List<ObjectEntry>();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			// Each Limit must lie in [0, PseudoGateCount) because it is used as an index into order
			// below. The check runs before HasPendingChanges is set, so this early return leaves
			// the flag untouched.
			if (model.GetPseudoGate(i).Limit < 0 || model.GetPseudoGate(i).Limit >= model.PseudoGateCount())
			{
				return list;
			}
		}
		// Set for the duration of the study; every later return clears it again.
		AnalysisState.HasPendingChanges = true;
		// With distinct Limits, which the check above keeps in range, each of the PseudoGateCount
		// slots is overwritten once. A later terminal whose Limit is already used replaces the
		// earlier one in that slot.
		List<int> order = new List<int>();
		for (int j = 0; j < model.PseudoGateCount(); j++)
		{
			order.Add(-1);
		}
		for (int k = 0; k < model.PseudoGateCount(); k++)
		{
			// order[p] holds the terminal whose Limit is p, so terminals are recomputed by Limit
			// rather than by storage position. Limits {2, 0, 1} give order {1, 2, 0}.
			order[model.GetPseudoGate(k).Limit] = k;
		}
		// Filled only in combined-group mode, and only once, because targetCount is 1 there.
		List<EventTreeBranch> consequenceBranches = new List<EventTreeBranch>();
		// Snapshot of every switch, put back once the outer loop ends, on success and on failure
		// alike. This also undoes values left scaled by an early break.
		double[] savedFirst = new double[model.PseudoEventCount()];
		double[] savedSecond = new double[model.PseudoEventCount()];
		// The snapshot covers every switch, PseudoEventCount of them, while the per-event arrays
		// below are sized by PrimaryEventCount.
		for (int l = 0; l < model.PseudoEventCount(); l++)
		{
			savedFirst[l] = model.GetPseudoEvent(l).FirstParameter;
			savedSecond[l] = model.GetPseudoEvent(l).SecondParameter;
		}
		// Indexed by event index. They hold the pre-step values of the events that a failure model
		// or generic parameter scales together.
		double[] eventFirst = new double[model.PrimaryEventCount()];
		double[] eventSecond = new double[model.PrimaryEventCount()];
		double[] complementFirst = new double[model.PrimaryEventCount()];
		double[] complementSecond = new double[model.PrimaryEventCount()];
		// The same index is used for GetPrimaryEvent and GetPseudoEvent in every event loop, so event e is
		// paired with switch e.
		for (int m = 0; m < model.PrimaryEventCount(); m++)
		{
			model.GetPseudoEvent(m).IsSelected = false;
		}
		// Combined-group mode makes a single pass over all matching consequence branches.
		int targetCount = 0;
		// A NodeCategory outside these three leaves targetCount at 0. The outer loop then does not
		// run, and the study ends with the completion message and an empty list.
		switch (model.NodeCategory)
		{
		case NodeCategory.ByEvent:
			targetCount = model.GateCount();
			break;
		case NodeCategory.ByFailureModel:
			targetCount = model.ConsequenceCount();
			break;
		case NodeCategory.ByCombinedGroup:
			targetCount = 1;
			break;
		}
		// Title shared by all entries made for the current target. It is set for each n, and in
		// combined-group mode it is the selected name.
		string text = "";
		bool failed = false;
		// The outer loop stops as soon as any solve fails.
		for (int n = 0; n < targetCount && !failed; n++)
		{
			// Stays null in combined-group mode, where the TrueBranch of each matching branch is
			// solved instead.
			ElementGroup group = null;
			switch (model.NodeCategory)
			{
			case NodeCategory.ByEvent:
			{
				LogicGate gate = model.GetGate(n);
				// A continue inside this switch moves on to the next n. Gate n is paired with
				// terminal n, so it is taken only when hidden and such a terminal exists.
				if (!gate.IsHidden || n >= model.PseudoGateCount())
				{
					continue;
				}
				EventTreeBranch gateBranch = model.GetPseudoGate(n);
				group = gateBranch.TrueBranch;
				text = gate.Name;
				break;
			}
			case NodeCategory.ByFailureModel:
			{
				ItemSettings targetConsequence = model.GetConsequence(n);
				if (!targetConsequence.IsLocked)
				{
					continue;
				}
				// ResolveGateIndex maps consequence n to a terminal; an index outside the terminal
				// list skips this consequence.
				int branchIndex = model.ResolveGateIndex(n);
				if (branchIndex < 0 || branchIndex >= model.PseudoGateCount())
				{
					continue;
				}
				EventTreeBranch consequenceBranch = model.GetPseudoGate(branchIndex);
				group = consequenceBranch.TrueBranch;
				text = targetConsequence.Name;
				break;
			}
			case NodeCategory.ByCombinedGroup:
			{
				// Runs once, since targetCount is 1 in this mode. Collects every consequence
				// branch whose consequence Index equals SelectedIndex.
				for (int index = 0; index < model.PseudoGateCount(); index++)
				{
					EventTreeBranch candidate = model.GetPseudoGate(index);
					if (candidate.Kind == EventTreeBranch.EventKind.Consequence)
					{
						// For a Consequence terminal, Target is used as a consequence index.
						ItemSettings candidateConsequence = model.GetConsequence(candidate.Target);
						if (candidateConsequence.Index == model.SelectedIndex)
						{
							consequenceBranches.Add(candidate);
						}
					}
				}
				// No matching branch means nothing to measure, so the study ends with an empty
				// list.
				if (consequenceBranches.Count == 0)
				{
					AnalysisState.HasPendingChanges = false;
					return list;
				}
				text = model.Names[model.SelectedIndex];
				break;
			}
			default:
				AnalysisState.HasPendingChanges = false;
				return list;
			}
			// The three passes run in this order, each guarded by its own model flag, and the
			// second and third are skipped once failed is set.
			if (model.ShowIcons)
			{
				// A value of -1 takes every event; any other value keeps only events with a child
				// link of that Index.
				int linkFilter = model.CachedCount7;
				for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
				{
					EventData eventData = model.GetPrimaryEvent(eventIndex);
					FaultTreeNode node = model.GetPseudoEvent(eventIndex);
					bool included = true;
					if (linkFilter != -1)
					{
						included = false;
						// The loop does not stop at a match; any matching child includes the
						// event.
						for (int c = 0; c < eventData.ChildCount(); c++)
						{
							EventLink link = eventData.GetChild(c);
							if (link.Index == linkFilter)
							{
								included = true;
							}
						}
					}
					if (included)
					{
						StatusDisplay.SetStatus(Translator.Translate("Calculating sensitivity parameters for event") + " " + eventData.Name);
						ObjectEntry entry = new ObjectEntry();
						entry.Title = text;
						entry.Kind = FaultTreeModel.ObjectType.PRIMARYEVENT;
						entry.Path = eventData.Name;
						entry.Source = eventData.Description;
						// Marks the event being stepped. The reset after the included block runs
						// for each event reached, whether it was included or not.
						node.IsSelected = true;
						bool completed = true;
						// IconPadding is the number of steps, and every completed step appends one
						// value to entry.Values.
						for (int step = 0; step < model.IconPadding; step++)
						{
							// Position takes the step index before ApplyScaling receives the same
							// index.
							node.Position = step;
							// These are read before ApplyScaling, so the restore below puts back
							// the values in place before this step and steps do not compound.
							double firstValue = node.FirstParameter;
							double secondValue = node.SecondParameter;
							double complementFirstValue = 0.0;
							double complementSecondValue = 0.0;
							// A false return drops this object's series but does not set failed,
							// so the study goes on with the next object.
							if (!AnalysisState.ApplyScaling(eventIndex, step))
							{
								completed = false;
								break;
							}
							// The complement switch at LeftIndex is kept at 1 minus the first
							// parameter, with the same second parameter, so 0.2 gives 0.8. Its own
							// values are saved here and put back after the step.
							if (node.LeftIndex != -1)
							{
								FaultTreeNode complement = model.GetPseudoEvent(node.LeftIndex);
								complementFirstValue = complement.FirstParameter;
								complementSecondValue = complement.SecondParameter;
								complement.FirstParameter = 1.0 - node.FirstParameter;
								complement.SecondParameter = node.SecondParameter;
							}
							// Every active terminal is recomputed in Limit order and written back
							// through SetGateProbabilities, with EtBranch and Consequence
							// terminals solved conditionally. One failed solve sets failed, which
							// ends the whole study.
							for (int t = 0; t < model.PseudoGateCount() && !failed; t++)
							{
								// order[t] is the terminal whose Limit is t: with order {1, 2, 0},
								// terminal 1 is solved first and terminal 0 last.
								EventTreeBranch current = model.GetPseudoGate(order[t]);
								if (current.IsActive)
								{
									bool conditional = false;
									if (current.Kind == EventTreeBranch.EventKind.EtBranch || current.Kind == EventTreeBranch.EventKind.Consequence)
									{
										conditional = true;
									}
									// EtBranch and Consequence terminals are solved with the
									// conditional flag. Each successful result is written back
									// before the next terminal in order is solved.
									DistributionParameters parameters = AnalysisState.ComputeResult(model, conditional, current.TrueBranch);
									if (parameters.Status != SolveStatus.Success)
									{
										failed = true;
									}
									else
									{
										AnalysisState.SetGateProbabilities(model, current.Column, current.Row, parameters.Mean, parameters.Variance, current.Weight, current.Multiplicity);
									}
								}
							}
							// A failed sweep leaves this step without restoring the scaled switch;
							// the final restore from the snapshot puts it back.
							if (failed)
							{
								break;
							}
							// Starts at 0 each step because combined-group mode adds to it across
							// branches. The measure switch also leaves it at 0 for a MeasureKind
							// it does not list.
							double value = 0.0;
							switch (model.NodeCategory)
							{
							case NodeCategory.ByEvent:
							{
								// The gate target is solved unconditionally, unlike the other two
								// modes, which pass true.
								DistributionParameters result = AnalysisState.ComputeResult(model, false, group);
								if (result.Status != SolveStatus.Success)
								{
									failed = true;
									// This break leaves the category switch; the failed check
									// below then ends the step loop.
									break;
								}
								switch (model.AnalysisMeasureKind)
								{
								case MeasureKind.Primary:
									value = result.Mean;
									break;
								case MeasureKind.Secondary:
									value = result.Variance;
									break;
								case MeasureKind.Tertiary:
									value = result.Deviation;
									break;
								case MeasureKind.Ratio:
									// A non-positive Height gives 0 instead of a division.
									if (model.Height > 0.0)
									{
										// A mean of 0.004 with a Height of 2 gives 0.002.
										value = result.Mean / model.Height;
									}
									else
									{
										value = 0.0;
									}
									break;
								case MeasureKind.Reciprocal:
									// A mean of 0.002 gives 500; a non-positive mean gives 0.
									if (result.Mean > 0.0)
									{
										value = 1.0 / result.Mean;
									}
									else
									{
										value = 0.0;
									}
									break;
								}
								break;
							}
							case NodeCategory.ByFailureModel:
							{
								// This index passed the range check when group was chosen for this
								// n.
								int terminalIndex = model.ResolveGateIndex(n);
								EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
								model.GetConsequence(terminal.Target);
								DistributionParameters result = AnalysisState.ComputeResult(model, true, group);
								if (result.Status != SolveStatus.Success)
								{
									failed = true;
									break;
								}
								// This mode records the variance whatever Measure is set to.
								value = result.Variance;
								break;
							}
							case NodeCategory.ByCombinedGroup:
							{
								for (int b = 0; b < consequenceBranches.Count; b++)
								{
									EventTreeBranch branch = consequenceBranches[b];
									ItemSettings consequence = model.GetConsequence(branch.Target);
									DistributionParameters result = AnalysisState.ComputeResult(model, true, branch.TrueBranch);
									if (result.Status != SolveStatus.Success)
									{
										failed = true;
										break;
									}
									// Sum of each branch's variance times its consequence Weight:
									// variances 0.01 and 0.02 with weights 1 and 3 give 0.07.
									value += result.Variance * consequence.Weight;
								}
								break;
							}
							}
							if (failed)
							{
								break;
							}
							node.FirstParameter = firstValue;
							node.SecondParameter = secondValue;
							if (node.LeftIndex != -1)
							{
								FaultTreeNode complement = model.GetPseudoEvent(node.LeftIndex);
								complement.FirstParameter = complementFirstValue;
								complement.SecondParameter = complementSecondValue;
							}
							entry.Values.Add(value);
						}
						// A failure ends the event pass at once, and the entry being built is
						// discarded along with everything else.
						if (failed)
						{
							break;
						}
						// An object whose steps did not all complete is left out of the result.
						if (completed)
						{
							list.Add(entry);
						}
					}
					node.IsSelected = false;
				}
			}
			if (!failed && model.ShowBadges)
			{
				// IconHeight filters failure models here and generic parameters in the next pass;
				// -1 takes all of them.
				int modelFilter = model.IconHeight;
				for (int modelIndex = 0; modelIndex < model.FailureModelCount(); modelIndex++)
				{
					RuleGroup failureModel = model.GetFailureModel(modelIndex);
					// Only unconditional failure models are stepped. A filter of -1 takes all of
					// them; otherwise only the one whose Index matches is stepped.
					if (failureModel.IsUnconditional && (modelFilter == -1 || failureModel.Index == modelFilter))
					{
						StatusDisplay.SetStatus(Translator.Translate("Calculating sensitivity parameters for failure model") + " " + failureModel.Name);
						ObjectEntry entry = new ObjectEntry();
						entry.Title = text;
						entry.Kind = FaultTreeModel.ObjectType.FAILUREMODEL;
						entry.Path = failureModel.Name;
						entry.Source = failureModel.Comment;
						bool completed = true;
						for (int step = 0; step < model.IconPadding; step++)
						{
							// Stays false when no event's ParentIndex names this model.
							bool found = false;
							// All events whose ParentIndex is this model are scaled together in
							// one step, and their previous values go into the per-event arrays.
							for (int e = 0; e < model.PrimaryEventCount(); e++)
							{
								EventData eventData = model.GetPrimaryEvent(e);
								if (eventData.ParentIndex == modelIndex)
								{
									found = true;
									FaultTreeNode node = model.GetPseudoEvent(e);
									eventFirst[e] = node.FirstParameter;
									eventSecond[e] = node.SecondParameter;
									// If scaling fails, this event is restored first. Its
									// complement needs nothing, since it is only changed after a
									// successful ApplyScaling. Earlier events of the same model,
									// already scaled in this step, are then walked back, each
									// complement before its event. With model events 1 and 4, a
									// failure at 4 restores 4 and then 1.
									if (!AnalysisState.ApplyScaling(e, step))
									{
										node.FirstParameter = eventFirst[e];
										node.SecondParameter = eventSecond[e];
										for (int q = e - 1; q >= 0; q--)
										{
											if (model.GetPrimaryEvent(q).ParentIndex == modelIndex)
											{
												FaultTreeNode scaled = model.GetPseudoEvent(q);
												if (scaled.LeftIndex != -1)
												{
													FaultTreeNode scaledComplement = model.GetPseudoEvent(scaled.LeftIndex);
													scaledComplement.FirstParameter = complementFirst[q];
													scaledComplement.SecondParameter = complementSecond[q];
												}
												scaled.FirstParameter = eventFirst[q];
												scaled.SecondParameter = eventSecond[q];
											}
										}
										completed = false;
										break;
									}
									// Unlike the event pass, several events of the model are
									// marked at the same time.
									node.IsSelected = true;
									node.Position = step;
									if (node.LeftIndex != -1)
									{
										FaultTreeNode complement = model.GetPseudoEvent(node.LeftIndex);
										complementFirst[e] = complement.FirstParameter;
										complementSecond[e] = complement.SecondParameter;
										complement.FirstParameter = 1.0 - node.FirstParameter;
										complement.SecondParameter = node.SecondParameter;
									}
								}
							}
							if (!completed)
							{
								break;
							}
							// A model with no events has nothing to step, so its entry is dropped.
							if (!found)
							{
								completed = false;
								break;
							}
							// The same Limit-order sweep as in the event pass, now with all of
							// this model's events scaled together.
							for (int t = 0; t < model.PseudoGateCount() && !failed; t++)
							{
								EventTreeBranch current = model.GetPseudoGate(order[t]);
								if (current.IsActive)
								{
									bool conditional = false;
									if (current.Kind == EventTreeBranch.EventKind.EtBranch || current.Kind == EventTreeBranch.EventKind.Consequence)
									{
										conditional = true;
									}
									DistributionParameters parameters = AnalysisState.ComputeResult(model, conditional, current.TrueBranch);
									if (parameters.Status != SolveStatus.Success)
									{
										failed = true;
									}
									else
									{
										AnalysisState.SetGateProbabilities(model, current.Column, current.Row, parameters.Mean, parameters.Variance, current.Weight, current.Multiplicity);
									}
								}
							}
							if (failed)
							{
								break;
							}
							double value = 0.0;
							switch (model.NodeCategory)
							{
							case NodeCategory.ByEvent:
							{
								DistributionParameters result = AnalysisState.ComputeResult(model, false, group);
								if (result.Status != SolveStatus.Success)
								{
									failed = true;
									break;
								}
								switch (model.AnalysisMeasureKind)
								{
								case MeasureKind.Primary:
									value = result.Mean;
									break;
								case MeasureKind.Secondary:
									value = result.Variance;
									break;
								case MeasureKind.Tertiary:
									value = result.Deviation;
									break;
								case MeasureKind.Ratio:
									if (model.Height > 0.0)
									{
										value = result.Mean / model.Height;
									}
									else
									{
										value = 0.0;
									}
									break;
								case MeasureKind.Reciprocal:
									if (result.Mean > 0.0)
									{
										value = 1.0 / result.Mean;
									}
									else
									{
										value = 0.0;
									}
									break;
								}
								break;
							}
							case NodeCategory.ByFailureModel:
							{
								int terminalIndex = model.ResolveGateIndex(n);
								model.GetPseudoGate(terminalIndex);
								model.GetConsequence(n);
								DistributionParameters result = AnalysisState.ComputeResult(model, true, group);
								if (result.Status != SolveStatus.Success)
								{
									failed = true;
									break;
								}
								value = result.Variance;
								break;
							}
							case NodeCategory.ByCombinedGroup:
							{
								for (int b = 0; b < consequenceBranches.Count; b++)
								{
									EventTreeBranch branch = consequenceBranches[b];
									ItemSettings consequence = model.GetConsequence(branch.Target);
									DistributionParameters result = AnalysisState.ComputeResult(model, true, branch.TrueBranch);
									if (result.Status != SolveStatus.Success)
									{
										failed = true;
										break;
									}
									value += result.Variance * consequence.Weight;
								}
								break;
							}
							}
							if (failed)
							{
								break;
							}
							// Only this model's events are restored, because no other event was
							// scaled in this step.
							for (int e = 0; e < model.PrimaryEventCount(); e++)
							{
								EventData eventData = model.GetPrimaryEvent(e);
								if (eventData.ParentIndex == modelIndex)
								{
									FaultTreeNode node = model.GetPseudoEvent(e);
									node.FirstParameter = eventFirst[e];
									node.SecondParameter = eventSecond[e];
									if (node.LeftIndex != -1)
									{
										FaultTreeNode complement = model.GetPseudoEvent(node.LeftIndex);
										complement.FirstParameter = complementFirst[e];
										complement.SecondParameter = complementSecond[e];
									}
								}
							}
							entry.Values.Add(value);
						}
						if (failed)
						{
							break;
						}
						if (completed)
						{
							list.Add(entry);
						}
					}
					// Selection is cleared for all events after each model, so the next model
					// starts with none marked.
					for (int s = 0; s < model.PrimaryEventCount(); s++)
					{
						model.GetPseudoEvent(s).IsSelected = false;
					}
				}
			}
			if (!failed && model.ShowOverlays)
			{
				int parameterFilter = model.IconHeight;
				// The filter compares parameter.Index, while events are matched below by the loop
				// position parameterIndex.
				for (int parameterIndex = 0; parameterIndex < model.GenericParameterCount(); parameterIndex++)
				{
					ReliabilityParameter parameter = model.GetGenericParameter(parameterIndex);
					if (parameterFilter == -1 || parameter.Index == parameterFilter)
					{
						StatusDisplay.SetStatus(Translator.Translate("Calculating sensitivity parameters for generic parameter") + " " + parameter.Name);
						ObjectEntry entry = new ObjectEntry();
						entry.Title = text;
						entry.Kind = FaultTreeModel.ObjectType.GENERICPARAMETER;
						entry.Path = parameter.Name;
						entry.Source = parameter.Title;
						bool completed = true;
						for (int step = 0; step < model.IconPadding; step++)
						{
							bool found = false;
							for (int e = 0; e < model.PrimaryEventCount(); e++)
							{
								EventData eventData = model.GetPrimaryEvent(e);
								// Events with no failure model cannot use a generic parameter.
								if (eventData.ParentIndex != -1)
								{
									// ParentIndex indexes failure models, so the event's model is
									// fetched to scan its entries.
									RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
									bool usesParameter = false;
									for (int p = 0; p < failureModel.EntryCount(); p++)
									{
										// An event is scaled when its failure model lists an entry
										// whose Index equals this parameter's position.
										if (failureModel.GetEntry(p).Index == parameterIndex)
										{
											usesParameter = true;
											// One matching entry is enough; the event is scaled
											// once however many entries list the parameter.
											break;
										}
									}
									if (usesParameter)
									{
										found = true;
										FaultTreeNode node = model.GetPseudoEvent(e);
										eventFirst[e] = node.FirstParameter;
										eventSecond[e] = node.SecondParameter;
										// On failure, this event is restored first, then every
										// earlier event whose failure model lists the parameter.
										// The break after the first match restores each such event
										// once.
										if (!AnalysisState.ApplyScaling(e, step))
										{
											node.FirstParameter = eventFirst[e];
											node.SecondParameter = eventSecond[e];
											for (int q = e - 1; q >= 0; q--)
											{
												EventData scaledData = model.GetPrimaryEvent(q);
												if (scaledData.ParentIndex != -1)
												{
													RuleGroup scaledModel = model.GetFailureModel(scaledData.ParentIndex);
													for (int p = 0; p < scaledModel.EntryCount(); p++)
													{
														if (scaledModel.GetEntry(p).Index == parameterIndex)
														{
															FaultTreeNode scaled = model.GetPseudoEvent(q);
															if (scaled.LeftIndex != -1)
															{
																FaultTreeNode scaledComplement = model.GetPseudoEvent(scaled.LeftIndex);
																scaledComplement.FirstParameter = complementFirst[q];
																scaledComplement.SecondParameter = complementSecond[q];
															}
															scaled.FirstParameter = eventFirst[q];
															scaled.SecondParameter = eventSecond[q];
															break;
														}
													}
												}
											}
											completed = false;
											break;
										}
										// Each scaled event records the current step in Position.
										node.IsSelected = true;
										node.Position = step;
										if (node.LeftIndex != -1)
										{
											FaultTreeNode complement = model.GetPseudoEvent(node.LeftIndex);
											complementFirst[e] = complement.FirstParameter;
											complementSecond[e] = complement.SecondParameter;
											complement.FirstParameter = 1.0 - node.FirstParameter;
											complement.SecondParameter = node.SecondParameter;
										}
									}
								}
							}
							if (!completed)
							{
								break;
							}
							// If no event's failure model lists the parameter, found stays false
							// and the entry is dropped.
							if (!found)
							{
								completed = false;
								break;
							}
							// With every event that uses this parameter scaled at once, the
							// terminals are re-solved in Limit order.
							for (int t = 0; t < model.PseudoGateCount() && !failed; t++)
							{
								EventTreeBranch current = model.GetPseudoGate(order[t]);
								if (current.IsActive)
								{
									bool conditional = false;
									if (current.Kind == EventTreeBranch.EventKind.EtBranch || current.Kind == EventTreeBranch.EventKind.Consequence)
									{
										conditional = true;
									}
									DistributionParameters parameters = AnalysisState.ComputeResult(model, conditional, current.TrueBranch);
									if (parameters.Status != SolveStatus.Success)
									{
										failed = true;
									}
									else
									{
										AnalysisState.SetGateProbabilities(model, current.Column, current.Row, parameters.Mean, parameters.Variance, current.Weight, current.Multiplicity);
									}
								}
							}
							if (failed)
							{
								break;
							}
							double value = 0.0;
							switch (model.NodeCategory)
							{
							case NodeCategory.ByEvent:
							{
								DistributionParameters result = AnalysisState.ComputeResult(model, false, group);
								if (result.Status != SolveStatus.Success)
								{
									failed = true;
									break;
								}
								switch (model.AnalysisMeasureKind)
								{
								case MeasureKind.Primary:
									value = result.Mean;
									break;
								case MeasureKind.Secondary:
									value = result.Variance;
									break;
								case MeasureKind.Tertiary:
									value = result.Deviation;
									break;
								case MeasureKind.Ratio:
									if (model.Height > 0.0)
									{
										value = result.Mean / model.Height;
									}
									else
									{
										value = 0.0;
									}
									break;
								case MeasureKind.Reciprocal:
									if (result.Mean > 0.0)
									{
										value = 1.0 / result.Mean;
									}
									else
									{
										value = 0.0;
									}
									break;
								}
								break;
							}
							case NodeCategory.ByFailureModel:
							{
								int terminalIndex = model.ResolveGateIndex(n);
								EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
								model.GetConsequence(terminal.Target);
								DistributionParameters result = AnalysisState.ComputeResult(model, true, group);
								if (result.Status != SolveStatus.Success)
								{
									failed = true;
									break;
								}
								value = result.Variance;
								break;
							}
							case NodeCategory.ByCombinedGroup:
							{
								for (int b = 0; b < consequenceBranches.Count; b++)
								{
									EventTreeBranch branch = consequenceBranches[b];
									ItemSettings consequence = model.GetConsequence(branch.Target);
									DistributionParameters result = AnalysisState.ComputeResult(model, true, branch.TrueBranch);
									if (result.Status != SolveStatus.Success)
									{
										failed = true;
										break;
									}
									value += result.Variance * consequence.Weight;
								}
								break;
							}
							}
							if (failed)
							{
								break;
							}
							// Only events whose model lists the parameter are restored, which is
							// the same set that was scaled in this step.
							for (int e = 0; e < model.PrimaryEventCount(); e++)
							{
								EventData eventData = model.GetPrimaryEvent(e);
								if (eventData.ParentIndex != -1)
								{
									RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
									// A parameter listed more than once restores the same saved
									// values again.
									for (int p = 0; p < failureModel.EntryCount(); p++)
									{
										if (failureModel.GetEntry(p).Index == parameterIndex)
										{
											FaultTreeNode node = model.GetPseudoEvent(e);
											node.FirstParameter = eventFirst[e];
											node.SecondParameter = eventSecond[e];
											if (node.LeftIndex != -1)
											{
												FaultTreeNode complement = model.GetPseudoEvent(node.LeftIndex);
												complement.FirstParameter = complementFirst[e];
												complement.SecondParameter = complementSecond[e];
											}
										}
									}
								}
							}
							entry.Values.Add(value);
						}
						if (failed)
						{
							break;
						}
						if (completed)
						{
							list.Add(entry);
						}
					}
					// Selection is cleared for all events after each parameter, as in the
					// failure-model pass.
					for (int s = 0; s < model.PrimaryEventCount(); s++)
					{
						model.GetPseudoEvent(s).IsSelected = false;
					}
				}
			}
		}
		// Runs after the outer loop on success and failure alike, and resets every switch,
		// complements included, as well as any switch beyond PrimaryEventCount. IsSelected and
		// Position are not part of the snapshot.
		for (int r = 0; r < model.PseudoEventCount(); r++)
		{
			model.GetPseudoEvent(r).FirstParameter = savedFirst[r];
			model.GetPseudoEvent(r).SecondParameter = savedSecond[r];
		}
		// Clears the status line set for each object during the passes.
		StatusDisplay.SetStatus("");
		// A failed solve discards all collected entries and skips the completion message.
		if (failed)
		{
			list.Clear();
			AnalysisState.HasPendingChanges = false;
			return list;
		}
		// Also shown when no object passed the filters and the list is empty.
		MessageHelper.ShowMessage(Translator.Translate("Sensitivity analysis completed"));
		// Lowered last on the success path, after the message.
		AnalysisState.HasPendingChanges = false;
		return list;
	}
}
