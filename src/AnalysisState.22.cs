using System;
using System.Collections.Generic;

internal partial class AnalysisState
{
	public enum SolveStatus
	{
		Success = 0,
		Failed = 1,
		Cancelled = 2,
		NotConverged = 3,
		InvalidModel = 4,
		const_1 = 1,
		const_2 = 2,
		const_3 = 3,
		const_4 = 4,
		const_0 = 0,
		InvalidInputCount = 5,
		CircularLogic = 6,
		Completed = Success,
		Ok = Success
	}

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

	public enum EventKind
	{
		Basic = 0,
		Voting = 1,
		House = 2,
		const_2 = 2,
		Excluded = 3,
		Normal = 4,
		None = 5,
		Automatic = 6,
		ForcedOff = 7
	}

	public enum SearchMode
	{
		Primary = 0,
		Alternate = 1,
		const_0 = 0,
		const_1 = 1,
		Value0 = 0,
		Value1 = 1,
		Leaf = 2,
		Node = 3,
		Gates = 4,
		Blocks = 5,
		FaultTree = 6,
		Full = 7,
		All = 8,
		Branches = 9,
		Block = 10,
		Gate = 11,
		Rbd = 12,
		Default = 13,
		Standard = 14,
		Basic = 15,
		BlockDiagram = 16,
		Secondary = 17,
		TopEvent = 18,
		Partial = 19
	}

	public enum LinkKind
	{
		FailureModel = 0,
		MarkovModel = 1
	}

	public enum EventState
	{
		Independent = 0,
		Parallel = 1,
		Standby = 2,
		const_0 = 0,
		Normal = Independent,
		Probabilistic = 4
	}

	public enum ProbabilityBand
	{
		Low = 0,
		Medium = 1,
		High = 2,
		VeryHigh = 3,
		const_0 = 0,
		const_1 = 1,
		const_2 = 2,
		const_3 = 3,
		Level1 = 4,
		Level2 = 5,
		Level3 = 6,
		Level4 = 7
	}

	public enum ApproximationMethod
	{
		Exact = 0,
		Approximate = 1,
		const_0 = 0,
		const_1 = 1,
		TypeA = 2,
		TypeB = 3
	}

	public enum ClassCount
	{
		One = 0,
		Two = 1,
		Three = 2,
		Four = 3,
		Five = 4,
		Six = 5,
		const_0 = 0,
		const_1 = 1,
		const_2 = 2,
		const_3 = 3,
		const_4 = 4,
		const_5 = 5,
		NotSet = 6,
		Zero = 7
	}

	public enum RateUnit
	{
		PerHour = 0,
		PerDay = 1,
		PerMonth = 2,
		PerYear = 3,
		Value3 = 3,
		PerMillionHours = 4,
		PerBillionHours = 5,
		Fits = 6,
		ENARY = 7
	}

	public enum RateMode
	{
		Constant = 0,
		Variable = 1,
		Value0 = 0,
		Hours = 2,
		Minutes = 3,
		Ungrouped = 4
	}

	public enum AverageType
	{
		Arithmetic = 0,
		Geometric = 1,
		Harmonic = 2,
		Mode = 3,
		Mean = 4,
		Median = 5
	}

	public enum ExpansionLevel
	{
		None = 0,
		First = 1,
		Second = 2,
		Full = 3,
		Extended = 4,
		Reduced = 5,
		Order = 6,
		Probability = 7,
		NoSort = 8,
		Frequency = 9
	}

	public enum ApproximationMethod2
	{
		RareEvent = 0,
		MinCutUpperBound = 1,
		EsaryProschan = 2,
		CrossProduct = 3,
		Peak = 4,
		Option2 = 5,
		Option3 = 6,
		TimeAveraged = 7,
		FullInterval = 8,
		Simple = 9,
		Maximum = 10,
		Mean = 11,
		Iec61508 = 12,
		Iec61508Extended = 13
	}

	public enum ApproximationMode
	{
		Lower = 0,
		Upper = 1,
		Extended = 2,
		Detailed = 3,
		Option1 = 4,
		Exact = 5,
		Standard = 6
	}

	public enum BoundMethod
	{
		None = 0,
		Lower = 1,
		Upper = 2,
		Value2 = 2,
		RareEvent = 3,
		EsaryProschan = 4,
		CrossProduct = 5,
		Esary = EsaryProschan,
		LowerBound = Lower,
		UpperBound = Upper,
		Exact = 9,
		Shapley = 10,
		Multiplicative = 11,
		Marginal = 12,
		Simple = 13,
		Standard = 14,
		Extended = 15,
		Rare = RareEvent,
		OptimumUpperBound = 17
	}

	public enum DependenceMethod
	{
		Independent = 0,
		Positive = 1,
		Negative = 2,
		Complete = 3,
		const_0 = 0,
		Shapley = 4,
		Multiplicative = 5,
		Marginal = 6,
		NotApplicable = 7,
		Rare = 8,
		EsaryProschan = 9,
		CrossProduct = 10
	}

	public enum ConfidenceLevel
	{
		Level90 = 0,
		Level95 = 1,
		Level99 = 2,
		Level999 = 3,
		Percent90 = Level90,
		Percent95 = Level95,
		Percent99 = Level99,
		None = 7,
		StandardDeviation = 8,
		Percent84 = 9
	}

	public enum UncertaintyLevel
	{
		Low = 0,
		Medium = 1,
		High = 2,
		Percent90 = 3,
		Percent95 = 4,
		Percent99 = 5
	}

	public enum SidedMode
	{
		OneSided = 0,
		TwoSided = 1,
		SingleSided = 2,
		DoubleSided = 3
	}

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

	public enum AggregationMethod
	{
		Sum = 0,
		Mean = 1,
		Maximum = 2,
		Minimum = 3,
		Custom = 4,
		GeometricMean = 5,
		ArithmeticMean = 6,
		MinimumQ = 7,
		MaximumQ = 8,
		MeanQ = 9,
		GeometricMeanQ = 10
	}

	public enum ClampMode
	{
		None = 0,
		Lower = 1,
		Upper = 2,
		Both = 3,
		Absolute = 4,
		Relative = 5,
		Percent = 6,
		Logarithmic = 7,
		Step = 8,
		Custom = 9,
		const_9 = 9,
		const_0 = 0,
		const_4 = 4,
		const_5 = 5,
		const_6 = 6,
		const_7 = 7,
		const_8 = 8,
		const_3 = 3,
		const_2 = 2,
		const_1 = 1,
		IgnoreFirst = 10,
		IgnoreSecond = 11,
		Linear = 12,
		Spline = 13,
		Exponential = 14,
		Disabled = 15,
		ClearSecond = 16,
		ClearFirst = 17,
		Priority1 = 18,
		Priority2 = 19,
		Priority3 = 20,
		Priority4 = 21,
		Priority5 = 22,
		Priority6 = 23,
		AlwaysTrue = 24,
		AlwaysFalse = 25,
		FrequencyOnly = 26,
		UnavailabilityOnly = 27,
		Reverse = 28,
		Level1 = 29,
		Level2 = 30,
		Level3 = 31,
		Level4 = 32,
		Level5 = 33,
		Initiating = 34,
		Enabling = 35,
		Category1 = 36,
		Category2 = 37,
		Category3 = 38,
		Category4 = 39,
		Category5 = 40,
		Latent = 41,
		Excluded = 42,
		ZeroFrequency = 43,
		ZeroProbability = 44,
		Constant = 45,
		OrderFirst = 46,
		OrderSecond = 47,
		OrderThird = 48,
		OrderFourth = 49,
		OrderFifth = 50,
		OrderLater = 51,
		Option1 = 52,
		Option2 = 53,
		EnablerOnly = 54,
		Fifth = 55,
		First = 56,
		Fourth = 57,
		InitiatorOnly = 58,
		Last = 59,
		Off = 60,
		Second = 61,
		Third = 62,
		Exclude = 63
	}

	public enum RepairMode
	{
		None = 0,
		Immediate = 1,
		Scheduled = 2,
		Unrepairable = 3,
		Repairable = 4,
		Revealed = 5,
		Off = 6,
		Standard = 7,
		MissionRepairable = 8
	}

	public enum NodeKind
	{
		Event = 0,
		Gate = 1,
		Transfer = 2,
		Value0 = 0,
		Value1 = 1,
		Value2 = 2,
		Consequence = 3,
		RiskCategory = 4,
		Risk = 5
	}

	public enum SystemLevel
	{
		Component = 0,
		Subsystem = 1,
		Value0 = 0,
		System = 2,
		SubSystem = Subsystem
	}

	public enum ReportSection
	{
		Summary = 0,
		Events = 1,
		Gates = 2,
		CutSets = 3,
		Importance = 4,
		Value2 = 2,
		Value1 = 1,
		Value4 = 4,
		Appearance = 5,
		Correlation = 6
	}

	public enum EventState2
	{
		Normal = 0,
		Failed = 1,
		Repaired = 2,
		Bypassed = 3,
		const_0 = 0,
		const_1 = 1,
		const_2 = 2,
		const_3 = 3,
		Error = 4,
		Passed = 5,
		Unknown = 6,
		Working = 7,
		Marked = 8,
		Success = 9,
		Warning = 10,
		Unused = 11
	}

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
		Sequential = 8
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

	public enum MeasureKind
	{
		Primary = 0,
		Secondary = 1,
		Tertiary = 2,
		Ratio = 3,
		Reciprocal = 4,
		Unavailability = 5,
		Frequency = 6,
		Zendelor = 7,
		QOverT = 8,
		Rrf = 9
	}

	public enum CutSetLimit
	{
		None = 0,
		ByOrder = 1,
		ByProbability = 2,
		ByCount = 3,
		Value2 = 2,
		Top1000 = 4,
		Top10000 = 5,
		Top100000 = 6,
		Max1000 = Top1000,
		Max10000 = Top10000,
		Max100000 = Top100000,
		All = 10
	}

	public struct FilterSettings
	{
		public int MinOrder;

		public int MaxOrder;

		public int MaxCount;

		public int StartIndex;

		public int EndIndex;

		public double Cutoff;

		public bool Enabled;

		public int Mode;

		public int Level;

		public int Limit;
	}

	public struct SearchState
	{
		public int Index;

		public int Depth;

		public int Count;

		public int Position;
	}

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
		List<ObjectEntry> list = new List<ObjectEntry>();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.TerminalCount(); i++)
		{
			// Each Limit must lie in [0, TerminalCount) because it is used as an index into order
			// below. The check runs before HasPendingChanges is set, so this early return leaves
			// the flag untouched.
			if (model.GetTerminal(i).Limit < 0 || model.GetTerminal(i).Limit >= model.TerminalCount())
			{
				return list;
			}
		}
		// Set for the duration of the study; every later return clears it again.
		AnalysisState.HasPendingChanges = true;
		List<int> order = new List<int>();
		for (int j = 0; j < model.TerminalCount(); j++)
		{
			order.Add(-1);
		}
		for (int k = 0; k < model.TerminalCount(); k++)
		{
			// order[p] holds the terminal whose Limit is p, so terminals are recomputed by Limit
			// rather than by storage position. Limits {2, 0, 1} give order {1, 2, 0}.
			order[model.GetTerminal(k).Limit] = k;
		}
		List<EventTreeBranch> consequenceBranches = new List<EventTreeBranch>();
		// Snapshot of every switch, put back once the outer loop ends, on success and on failure
		// alike. This also undoes values left scaled by an early break.
		double[] savedFirst = new double[model.SwitchCount()];
		double[] savedSecond = new double[model.SwitchCount()];
		for (int l = 0; l < model.SwitchCount(); l++)
		{
			savedFirst[l] = model.GetSwitch(l).FirstParameter;
			savedSecond[l] = model.GetSwitch(l).SecondParameter;
		}
		// Indexed by event index. They hold the pre-step values of the events that a failure model
		// or generic parameter scales together.
		double[] eventFirst = new double[model.MemoryCount()];
		double[] eventSecond = new double[model.MemoryCount()];
		double[] complementFirst = new double[model.MemoryCount()];
		double[] complementSecond = new double[model.MemoryCount()];
		// The same index is used for GetMemory and GetSwitch in every event loop, so event e is
		// paired with switch e.
		for (int m = 0; m < model.MemoryCount(); m++)
		{
			model.GetSwitch(m).IsSelected = false;
		}
		// Combined-group mode makes a single pass over all matching consequence branches.
		int targetCount = 0;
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
		string text = "";
		bool failed = false;
		// The outer loop stops as soon as any solve fails.
		for (int n = 0; n < targetCount && !failed; n++)
		{
			ElementGroup group = null;
			switch (model.NodeCategory)
			{
			case NodeCategory.ByEvent:
			{
				LogicGate gate = model.GetGate(n);
				// A continue inside this switch moves on to the next n. Gate n is paired with
				// terminal n, so it is taken only when hidden and such a terminal exists.
				if (!gate.IsHidden || n >= model.TerminalCount())
				{
					continue;
				}
				EventTreeBranch gateBranch = model.GetTerminal(n);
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
				int branchIndex = model.ResolveGateIndex(n);
				if (branchIndex < 0 || branchIndex >= model.TerminalCount())
				{
					continue;
				}
				EventTreeBranch consequenceBranch = model.GetTerminal(branchIndex);
				group = consequenceBranch.TrueBranch;
				text = targetConsequence.Name;
				break;
			}
			case NodeCategory.ByCombinedGroup:
			{
				// Runs once, since targetCount is 1 in this mode. Collects every consequence
				// branch whose consequence Index equals SelectedIndex.
				for (int index = 0; index < model.TerminalCount(); index++)
				{
					EventTreeBranch candidate = model.GetTerminal(index);
					if (candidate.Kind == EventTreeBranch.EventKind.Consequence)
					{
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
			if (model.ShowIcons)
			{
				// A value of -1 takes every event; any other value keeps only events with a child
				// link of that Index.
				int linkFilter = model.CachedCount7;
				for (int eventIndex = 0; eventIndex < model.MemoryCount(); eventIndex++)
				{
					EventData eventData = model.GetMemory(eventIndex);
					FaultTreeNode node = model.GetSwitch(eventIndex);
					bool included = true;
					if (linkFilter != -1)
					{
						included = false;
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
						node.IsSelected = true;
						bool completed = true;
						// IconPadding is the number of steps, and every completed step appends one
						// value to entry.Values.
						for (int step = 0; step < model.IconPadding; step++)
						{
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
								FaultTreeNode complement = model.GetSwitch(node.LeftIndex);
								complementFirstValue = complement.FirstParameter;
								complementSecondValue = complement.SecondParameter;
								complement.FirstParameter = 1.0 - node.FirstParameter;
								complement.SecondParameter = node.SecondParameter;
							}
							// Every active terminal is recomputed in Limit order and written back
							// through SetGateProbabilities, with EtBranch and Consequence
							// terminals solved conditionally. One failed solve sets failed, which
							// ends the whole study.
							for (int t = 0; t < model.TerminalCount() && !failed; t++)
							{
								EventTreeBranch current = model.GetTerminal(order[t]);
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
								int terminalIndex = model.ResolveGateIndex(n);
								EventTreeBranch terminal = model.GetTerminal(terminalIndex);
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
								FaultTreeNode complement = model.GetSwitch(node.LeftIndex);
								complement.FirstParameter = complementFirstValue;
								complement.SecondParameter = complementSecondValue;
							}
							entry.Values.Add(value);
						}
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
							bool found = false;
							// All events whose ParentIndex is this model are scaled together in
							// one step, and their previous values go into the per-event arrays.
							for (int e = 0; e < model.MemoryCount(); e++)
							{
								EventData eventData = model.GetMemory(e);
								if (eventData.ParentIndex == modelIndex)
								{
									found = true;
									FaultTreeNode node = model.GetSwitch(e);
									eventFirst[e] = node.FirstParameter;
									eventSecond[e] = node.SecondParameter;
									if (!AnalysisState.ApplyScaling(e, step))
									{
										completed = false;
										break;
									}
									node.IsSelected = true;
									node.Position = step;
									if (node.LeftIndex != -1)
									{
										FaultTreeNode complement = model.GetSwitch(node.LeftIndex);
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
							for (int t = 0; t < model.TerminalCount() && !failed; t++)
							{
								EventTreeBranch current = model.GetTerminal(order[t]);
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
								model.GetTerminal(terminalIndex);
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
							for (int e = 0; e < model.MemoryCount(); e++)
							{
								EventData eventData = model.GetMemory(e);
								if (eventData.ParentIndex == modelIndex)
								{
									FaultTreeNode node = model.GetSwitch(e);
									node.FirstParameter = eventFirst[e];
									node.SecondParameter = eventSecond[e];
									if (node.LeftIndex != -1)
									{
										FaultTreeNode complement = model.GetSwitch(node.LeftIndex);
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
					for (int s = 0; s < model.MemoryCount(); s++)
					{
						model.GetSwitch(s).IsSelected = false;
					}
				}
			}
			if (!failed && model.ShowOverlays)
			{
				int parameterFilter = model.IconHeight;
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
							for (int e = 0; e < model.MemoryCount(); e++)
							{
								EventData eventData = model.GetMemory(e);
								// Events with no failure model cannot use a generic parameter.
								if (eventData.ParentIndex != -1)
								{
									RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
									bool usesParameter = false;
									for (int p = 0; p < failureModel.EntryCount(); p++)
									{
										// An event is scaled when its failure model lists an entry
										// whose Index equals this parameter's position.
										if (failureModel.GetEntry(p).Index == parameterIndex)
										{
											usesParameter = true;
											break;
										}
									}
									if (usesParameter)
									{
										found = true;
										FaultTreeNode node = model.GetSwitch(e);
										eventFirst[e] = node.FirstParameter;
										eventSecond[e] = node.SecondParameter;
										if (!AnalysisState.ApplyScaling(e, step))
										{
											completed = false;
											break;
										}
										node.IsSelected = true;
										node.Position = step;
										if (node.LeftIndex != -1)
										{
											FaultTreeNode complement = model.GetSwitch(node.LeftIndex);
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
							if (!found)
							{
								completed = false;
								break;
							}
							for (int t = 0; t < model.TerminalCount() && !failed; t++)
							{
								EventTreeBranch current = model.GetTerminal(order[t]);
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
								EventTreeBranch terminal = model.GetTerminal(terminalIndex);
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
							for (int e = 0; e < model.MemoryCount(); e++)
							{
								EventData eventData = model.GetMemory(e);
								if (eventData.ParentIndex != -1)
								{
									RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
									// A parameter listed more than once restores the same saved
									// values again.
									for (int p = 0; p < failureModel.EntryCount(); p++)
									{
										if (failureModel.GetEntry(p).Index == parameterIndex)
										{
											FaultTreeNode node = model.GetSwitch(e);
											node.FirstParameter = eventFirst[e];
											node.SecondParameter = eventSecond[e];
											if (node.LeftIndex != -1)
											{
												FaultTreeNode complement = model.GetSwitch(node.LeftIndex);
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
					for (int s = 0; s < model.MemoryCount(); s++)
					{
						model.GetSwitch(s).IsSelected = false;
					}
				}
			}
		}
		for (int r = 0; r < model.SwitchCount(); r++)
		{
			model.GetSwitch(r).FirstParameter = savedFirst[r];
			model.GetSwitch(r).SecondParameter = savedSecond[r];
		}
		StatusDisplay.SetStatus("");
		// A failed solve discards all collected entries and skips the completion message.
		if (failed)
		{
			list.Clear();
			AnalysisState.HasPendingChanges = false;
			return list;
		}
		MessageHelper.ShowMessage(Translator.Translate("Sensitivity analysis completed"));
		AnalysisState.HasPendingChanges = false;
		return list;
	}
}
