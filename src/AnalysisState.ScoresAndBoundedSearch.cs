/*
 * Scores sets of events in fault-tree and block-diagram models, and combines two lists of
 * event-index rows under probability and size limits. ComputeFullScore conditions a group on each
 * event that CollectUnassignedBasicEvents returns and adds up the weighted results of
 * ComputeFullImportance. The two ScoreCombinations methods walk every choice of `order` entries
 * from a group, drop sets whose events conflict, and accumulate probabilities, frequencies and
 * per-item metrics from ComputeGroupedTotals. InitializeBitMasks fills the bit masks and starting
 * capacity that RunBoundedSearch reads, and SnapshotGraph fills the static CutSetRows table that
 * SumLeaveOneOutProducts reads. Rows move between these methods in the count-then-indices layout
 * that FlattenGroups produces.
 */
using System;
using System.Collections.Generic;

internal partial class AnalysisState
{
	/// <summary>
	/// Expands the group over each event: the group is conditioned on that event,
	/// ComputeFullImportance scores the result, and each metric is added in weighted by the event's
	/// SecondParameter. An enabled group returns at once with Ratio0 = 1, and an empty one with
	/// Ratio0 = 0. The main path never assigns Ratio0 and puts its sums in Ratio1 and Offset2
	/// instead.
	/// </summary>
	public static ItemBuffer ComputeFullScore(FaultTreeModel model, ElementGroup group, bool perGroup, bool extended)
	{
		ItemBuffer result = new ItemBuffer();
		result.Items = AnalysisState.GetMeasuresForScope(AnalysisState.SearchMode.FaultTree, perGroup);
		if (group.IsEnabled)
		{
			result.Ratio0 = 1.0;
			return result;
		}
		if (group.Entries.Count == 0)
		{
			result.Ratio0 = 0.0;
			return result;
		}
		// An empty event list leaves every item as GetMeasuresForScope produced it and sets Ratio1
		// and Offset2 to 0.
		GroupItem events = AnalysisState.CollectUnassignedBasicEvents(model, group);
		double total = 0.0;
		double partial = 0.0;
		for (int i = 0; i < events.Indices.Count; i++)
		{
			ElementGroup conditioned = AnalysisState.ConditionOnEvent(events.Indices[i], group);
			ItemBuffer sub = AnalysisState.ComputeFullImportance(model, conditioned, false, perGroup, extended);
			FaultTreeNode node = model.GetPseudoEvent(events.Indices[i]);
			// With perGroup set, an item that IsLinkedTo ties to the event takes the event's
			// weighted conditional Ratio0 in Metric1 and Metric5 and nothing in Metric6 or
			// Metric2. Unlinked items take the weighted sub-metrics, as in the other branch.
			if (perGroup)
			{
				int j = 0;
				for (;;)
				{
					bool finished = j >= result.Items.Count;
					if (finished)
					{
						break;
					}
					bool notLinked = !AnalysisState.IsLinkedTo(model, j, events.Indices[i]);
					if (notLinked)
					{
						result.Items[j].Metric1 += sub.Items[j].Metric1 * node.SecondParameter;
						result.Items[j].Metric5 += sub.Items[j].Metric5 * node.SecondParameter;
						result.Items[j].Metric6 += sub.Items[j].Metric6 * node.SecondParameter;
						result.Items[j].Metric2 += sub.Items[j].Metric2 * node.SecondParameter;
					}
					else
					{
						result.Items[j].Metric1 += node.SecondParameter * sub.Ratio0;
						result.Items[j].Metric5 += node.SecondParameter * sub.Ratio0;
					}
					j++;
				}
			}
			else
			{
				int k = 0;
				for (;;)
				{
					bool finished = k >= result.Items.Count;
					if (finished)
					{
						break;
					}
					result.Items[k].Metric1 += sub.Items[k].Metric1 * node.SecondParameter;
					result.Items[k].Metric5 += sub.Items[k].Metric5 * node.SecondParameter;
					result.Items[k].Metric6 += sub.Items[k].Metric6 * node.SecondParameter;
					result.Items[k].Metric2 += sub.Items[k].Metric2 * node.SecondParameter;
					k++;
				}
				// Items are indexed by event here, so the event's own item is assigned rather than
				// accumulated after the loop. Metric1 and Metric5 become SecondParameter ×
				// sub.Ratio0, and Metric2 becomes 0, replacing what the loop just added to that
				// slot.
				result.Items[events.Indices[i]].Metric1 = node.SecondParameter * sub.Ratio0;
				result.Items[events.Indices[i]].Metric5 = node.SecondParameter * sub.Ratio0;
				result.Items[events.Indices[i]].Metric2 = 0.0;
			}
			// Example: two events with SecondParameter 0.1 and 0.2, whose conditioned groups give
			// Ratio0 0.5 and 0.25, yield Ratio1 = 0.05 + 0.05 = 0.1.
			total += node.SecondParameter * sub.Ratio0;
			partial += node.SecondParameter * sub.Offset1;
		}
		result.Ratio1 = total;
		result.Offset2 = partial;
		result.Dependence = AnalysisState.DependenceMethod.Independent;
		return result;
	}

	/// <summary>
	/// Visits every set of `order` distinct entries of the group, capped at 100 slots, and merges
	/// their event indices into one selection. Any set whose events conflict is skipped. Each
	/// surviving set adds its FirstParameter product to Ratio0, clears Toggle0, spreads
	/// ComputeGroupedTotals results over the item metrics, and adds its leave-one-out frequency to
	/// Ratio1. Toggle0 therefore stays true only when no set survives, including when order exceeds
	/// the entry count.
	/// </summary>
	public static ItemState ScoreCombinationsWeighted(FaultTreeModel model, int order, bool option, bool extended, ElementGroup group, bool useValue, bool perGroup)
	{
		ItemState result = new ItemState();
		result.Items = AnalysisState.GetMeasuresForScope(AnalysisState.SearchMode.FaultTree, perGroup);
		result.Toggle0 = true;
		if (order > group.Entries.Count)
		{
			return result;
		}
		// selected collects the distinct event indices of the current set in pick order, and count
		// is its used length.
		int[] selected = new int[model.PseudoEventCount()];
		int size = order;
		bool capped = order > 100;
		if (capped)
		{
			size = 100;
		}
		// positions and entryIndices always move together and hold the chosen entry numbers in
		// strictly increasing order. advance marks which slots step on the next move. All three
		// arrays have 100 slots, which is why size is capped at 100.
		int[] positions = new int[100];
		int[] entryIndices = new int[100];
		int[] advance = new int[100];
		int init = 0;
		for (;;)
		{
			bool filled = init >= size;
			if (filled)
			{
				break;
			}
			// The walk starts from the first combination, 0, 1, ..., size-1.
			positions[init] = init;
			entryIndices[init] = init;
			init++;
		}
		for (;;)
		{
			double product = 1.0;
			int count = 0;
			bool conflict = false;
			int entry = 0;
			// A conflict found at any event ends both scan loops early, and the whole set is
			// dropped.
			while (entry < size && !conflict)
			{
				GroupItem item = group.Entries[entryIndices[entry]];
				int position = 0;
				while (position < item.Indices.Count && !conflict)
				{
					int index = item.Indices[position];
					FaultTreeNode node = model.GetPseudoEvent(index);
					bool duplicate = false;
					for (int k = 0; k < count; k++)
					{
						int otherIndex = selected[k];
						bool same = otherIndex == index;
						if (same)
						{
							duplicate = true;
							break;
						}
						FaultTreeNode other = model.GetPseudoEvent(otherIndex);
						// Two events exclude each other when they share owner and kind but differ
						// in outcome. They also exclude each other when both are
						// CommonCauseFailure nodes of the same owner in the Failure outcome.
						bool excluded = (other.OwnerIndex == node.OwnerIndex && other.Kind == node.Kind && other.Outcome != node.Outcome) || (other.OwnerIndex == node.OwnerIndex && other.Kind == FaultTreeNode.NodeKind.CommonCauseFailure && node.Kind == FaultTreeNode.NodeKind.CommonCauseFailure && other.Outcome == FaultTreeNode.OutcomeKind.Failure && node.Outcome == FaultTreeNode.OutcomeKind.Failure);
						if (excluded)
						{
							conflict = true;
							break;
						}
						// Two Failure events of different owners also conflict in one case: a
						// child link of the earlier one points to a primary event group whose
						// IsChecked is set, and the later one links to that same group.
						bool bothFailed = other.Kind == FaultTreeNode.NodeKind.Event && node.Kind == FaultTreeNode.NodeKind.Event && other.OwnerIndex != node.OwnerIndex && other.Outcome == FaultTreeNode.OutcomeKind.Failure && node.Outcome == FaultTreeNode.OutcomeKind.Failure;
						if (bothFailed)
						{
							EventData otherData = model.GetPrimaryEvent(other.OwnerIndex);
							EventData nodeData = model.GetPrimaryEvent(node.OwnerIndex);
							for (int t = 0; t < otherData.ChildCount() && !conflict; t++)
							{
								EventLink link = otherData.GetChild(t);
								TreeItem2 eventGroup = model.GetPrimaryEventGroup(link.Index);
								if (eventGroup.IsChecked)
								{
									for (int w = 0; w < nodeData.ChildCount(); w++)
									{
										EventLink nodeLink = nodeData.GetChild(w);
										if (link.Index == nodeLink.Index)
										{
											conflict = true;
											break;
										}
									}
								}
							}
							if (conflict)
							{
								break;
							}
						}
					}
					// A duplicate index is not added again, so its FirstParameter enters the
					// product only once.
					if (!duplicate && !conflict)
					{
						selected[count] = index;
						product *= node.FirstParameter;
						count++;
					}
					position++;
				}
				entry++;
			}
			if (!conflict)
			{
				// Ratio0 sums the probability product of each conflict-free set.
				result.Ratio0 += product;
				result.Toggle0 = false;
				if (perGroup)
				{
					GroupItem combination = new GroupItem();
					int n = 0;
					for (;;)
					{
						bool copied = n >= count;
						if (copied)
						{
							break;
						}
						combination.Indices.Add(selected[n]);
						n++;
					}
					// Per-group mode credits the whole set's totals to every group that
					// CollectAffectedEntries reports. Metric1 always gets them, Metric5 only for
					// First records and Metric6 only for Second records, so Third records add to
					// Metric1 alone. useValue picks rate.Value over rate.Numerator throughout.
					MarkovRate rate = AnalysisState.ComputeGroupedTotals(model, combination);
					List<KindedValue> affected = AnalysisState.CollectAffectedEntries(model, combination);
					int a = 0;
					for (;;)
					{
						bool doneAffected = a >= affected.Count;
						if (doneAffected)
						{
							break;
						}
						int target = affected[a].Value;
						if (useValue)
						{
							result.Items[target].Metric1 += rate.Value;
						}
						else
						{
							result.Items[target].Metric1 += rate.Numerator;
						}
						bool isFirst = affected[a].Kind == KindedValue.RecordKind.First;
						if (isFirst)
						{
							if (useValue)
							{
								result.Items[target].Metric5 += rate.Value;
							}
							else
							{
								result.Items[target].Metric5 += rate.Numerator;
							}
						}
						else
						{
							bool isSecond = affected[a].Kind == KindedValue.RecordKind.Second;
							if (isSecond)
							{
								if (useValue)
								{
									result.Items[target].Metric6 += rate.Value;
								}
								else
								{
									result.Items[target].Metric6 += rate.Numerator;
								}
							}
						}
						a++;
					}
					// Second pass: for each affected group, totals are recomputed over only the
					// members not linked to it. They go to Metric2 for First records or Metric9
					// for Second ones, and Third records get nothing here.
					int m = 0;
					for (;;)
					{
						bool doneRemaining = m >= affected.Count;
						if (doneRemaining)
						{
							break;
						}
						int target = affected[m].Value;
						GroupItem remaining = new GroupItem();
						int r = 0;
						for (;;)
						{
							bool doneMembers = r >= count;
							if (doneMembers)
							{
								break;
							}
							int member = combination.Indices[r];
							bool notLinked = !AnalysisState.IsLinkedTo(model, target, member);
							if (notLinked)
							{
								remaining.Indices.Add(combination.Indices[r]);
							}
							r++;
						}
						rate = AnalysisState.ComputeGroupedTotals(model, remaining);
						bool isFirst = affected[m].Kind == KindedValue.RecordKind.First;
						if (isFirst)
						{
							if (useValue)
							{
								result.Items[target].Metric2 += rate.Value;
							}
							else
							{
								result.Items[target].Metric2 += rate.Numerator;
							}
						}
						else
						{
							bool isSecond = affected[m].Kind == KindedValue.RecordKind.Second;
							if (isSecond)
							{
								if (useValue)
								{
									result.Items[target].Metric9 += rate.Value;
								}
								else
								{
									result.Items[target].Metric9 += rate.Numerator;
								}
							}
						}
						m++;
					}
				}
				else
				{
					GroupItem combination = new GroupItem();
					int n = 0;
					for (;;)
					{
						bool copied = n >= count;
						if (copied)
						{
							break;
						}
						combination.Indices.Add(selected[n]);
						n++;
					}
					// Per-event mode credits each member's totals to its own item in Metric5 and
					// Metric1. When GetSingleTargetIndex maps a Success node to its LeftIndex, the
					// target item takes them in Metric6 and Metric1 instead.
					MarkovRate rate = AnalysisState.ComputeGroupedTotals(model, combination);
					int a = 0;
					for (;;)
					{
						bool doneMembers = a >= count;
						if (doneMembers)
						{
							break;
						}
						int member = combination.Indices[a];
						int target = AnalysisState.GetSingleTargetIndex(AnalysisState.SearchMode.FaultTree, model, member);
						bool noTarget = target == -1;
						if (noTarget)
						{
							if (useValue)
							{
								result.Items[member].Metric5 += rate.Value;
							}
							else
							{
								result.Items[member].Metric5 += rate.Numerator;
							}
							if (useValue)
							{
								result.Items[member].Metric1 += rate.Value;
							}
							else
							{
								result.Items[member].Metric1 += rate.Numerator;
							}
						}
						else
						{
							if (useValue)
							{
								result.Items[target].Metric6 += rate.Value;
							}
							else
							{
								result.Items[target].Metric6 += rate.Numerator;
							}
							if (useValue)
							{
								result.Items[target].Metric1 += rate.Value;
							}
							else
							{
								result.Items[target].Metric1 += rate.Numerator;
							}
						}
						a++;
					}
					// Leave-one-out pass: the totals of the set without member m go to Metric2 of
					// the member, or to Metric9 of its target when it has one.
					int m = 0;
					for (;;)
					{
						bool doneMembers = m >= count;
						if (doneMembers)
						{
							break;
						}
						int member = combination.Indices[m];
						GroupItem others = new GroupItem();
						int r = 0;
						for (;;)
						{
							bool doneOthers = r >= count;
							if (doneOthers)
							{
								break;
							}
							bool differs = r != m;
							if (differs)
							{
								others.Indices.Add(combination.Indices[r]);
							}
							r++;
						}
						rate = AnalysisState.ComputeGroupedTotals(model, others);
						int target = AnalysisState.GetSingleTargetIndex(AnalysisState.SearchMode.FaultTree, model, member);
						bool noTarget = target == -1;
						if (noTarget)
						{
							if (useValue)
							{
								result.Items[member].Metric2 += rate.Value;
							}
							else
							{
								result.Items[member].Metric2 += rate.Numerator;
							}
						}
						else
						{
							if (useValue)
							{
								result.Items[target].Metric9 += rate.Value;
							}
							else
							{
								result.Items[target].Metric9 += rate.Numerator;
							}
						}
						m++;
					}
				}
				// Ratio1 gains the sum over members of SecondParameter times the product of the
				// other members' FirstParameter. Example for a pair with FirstParameter 0.1 and
				// 0.2 and SecondParameter 1 and 3: 1×0.2 + 3×0.1 = 0.5.
				int s = 0;
				for (;;)
				{
					bool doneTerms = s >= count;
					if (doneTerms)
					{
						break;
					}
					FaultTreeNode node = model.GetPseudoEvent(selected[s]);
					double term = node.SecondParameter;
					int o = 0;
					for (;;)
					{
						bool doneFactors = o >= count;
						if (doneFactors)
						{
							break;
						}
						FaultTreeNode other = model.GetPseudoEvent(selected[o]);
						bool differs = o != s;
						if (differs)
						{
							term *= other.FirstParameter;
						}
						o++;
					}
					result.Ratio1 += term;
					s++;
				}
			}
			// Steps to the next combination in lexicographic order. The last slot always advances.
			// Each slot to its left also advances while the slot after it is advancing and already
			// at its largest value, Entries.Count - size + slot.
			advance[size - 1] = 1;
			int reset = size - 2;
			for (;;)
			{
				bool doneReset = reset < 0;
				if (doneReset)
				{
					break;
				}
				advance[reset] = 0;
				reset--;
			}
			int carry = size - 2;
			for (;;)
			{
				bool doneCarry = carry < 0;
				if (doneCarry)
				{
					break;
				}
				bool stop = advance[carry + 1] == 0 || positions[carry + 1] < group.Entries.Count - size + carry + 1;
				if (stop)
				{
					break;
				}
				advance[carry] = 1;
				carry--;
			}
			// Slots update left to right so that an overflowing slot can restart just after its
			// already-updated left neighbour. Example with 4 entries and size 2: (0,3) becomes
			// (1,2), and at (2,3) slot 0 overflows, ending the walk after C(4,2) = 6 sets.
			int slot = 0;
			while (slot < size)
			{
				bool moves = advance[slot] == 1;
				if (moves)
				{
					entryIndices[slot]++;
					positions[slot]++;
					bool overflow = positions[slot] > group.Entries.Count - size + slot;
					if (overflow)
					{
						bool hasPrevious = slot > 0;
						if (hasPrevious)
						{
							positions[slot] = positions[slot - 1] + 1;
							entryIndices[slot] = entryIndices[slot - 1] + 1;
						}
						else
						{
							// Slot 0 has passed its last value, so every combination has been
							// visited.
							return result;
						}
					}
				}
				slot++;
			}
		}
	}

	/// <summary>
	/// Block-diagram counterpart of ScoreCombinationsWeighted, using the same lexicographic walk
	/// over entry sets. Each surviving set adds its Probability product to Ratio0 and its
	/// ComputeGroupedTotalsAlt numerator to Metric1 and Metric5 of every member. Each leave-one-out
	/// numerator goes to the member's Metric2, and the sum of Value times the others' Probability
	/// goes to Ratio1.
	/// </summary>
	public static ItemState ScoreCombinationsSimple(FaultTreeModel model, int order, bool option, ElementGroup group)
	{
		ItemState result = new ItemState();
		result.Items = AnalysisState.GetMeasuresForScope(AnalysisState.SearchMode.BlockDiagram, false);
		result.Toggle0 = true;
		if (order > group.Entries.Count)
		{
			return result;
		}
		int[] selected = new int[model.RbdPseudoEventCount()];
		int size = order;
		bool capped = order > 100;
		if (capped)
		{
			size = 100;
		}
		int[] positions = new int[100];
		int[] entryIndices = new int[100];
		int[] advance = new int[100];
		int init = 0;
		for (;;)
		{
			bool filled = init >= size;
			if (filled)
			{
				break;
			}
			positions[init] = init;
			entryIndices[init] = init;
			init++;
		}
		for (;;)
		{
			double product = 1.0;
			int count = 0;
			bool conflict = false;
			int entry = 0;
			while (entry < size && !conflict)
			{
				GroupItem item = group.Entries[entryIndices[entry]];
				int position = 0;
				while (position < item.Indices.Count && !conflict)
				{
					int index = item.Indices[position];
					BlockGroup block = model.GetRbdPseudoEvent(index);
					bool duplicate = false;
					for (int k = 0; k < count; k++)
					{
						int otherIndex = selected[k];
						bool same = otherIndex == index;
						if (same)
						{
							duplicate = true;
							break;
						}
						BlockGroup other = model.GetRbdPseudoEvent(otherIndex);
						// Unlike the fault-tree version, outcomes play no part here; a conflict
						// arises only when two Ccf blocks share the same Index.
						bool excluded = other.Index == block.Index && other.Kind == BlockGroup.BlockKind.Ccf && block.Kind == BlockGroup.BlockKind.Ccf;
						if (excluded)
						{
							conflict = true;
							break;
						}
					}
					if (!duplicate && !conflict)
					{
						selected[count] = index;
						product *= block.Probability;
						count++;
					}
					position++;
				}
				entry++;
			}
			if (!conflict)
			{
				result.Ratio0 += product;
				result.Toggle0 = false;
				GroupItem combination = new GroupItem();
				int n = 0;
				for (;;)
				{
					bool copied = n >= count;
					if (copied)
					{
						break;
					}
					combination.Indices.Add(selected[n]);
					n++;
				}
				MarkovRate rate = AnalysisState.ComputeGroupedTotalsAlt(model, combination);
				int a = 0;
				for (;;)
				{
					bool doneMembers = a >= count;
					if (doneMembers)
					{
						break;
					}
					int member = combination.Indices[a];
					result.Items[member].Metric5 += rate.Numerator;
					result.Items[member].Metric1 += rate.Numerator;
					a++;
				}
				int m = 0;
				for (;;)
				{
					bool doneMembers = m >= count;
					if (doneMembers)
					{
						break;
					}
					int member = combination.Indices[m];
					GroupItem others = new GroupItem();
					int r = 0;
					for (;;)
					{
						bool doneOthers = r >= count;
						if (doneOthers)
						{
							break;
						}
						bool differs = r != m;
						if (differs)
						{
							others.Indices.Add(combination.Indices[r]);
						}
						r++;
					}
					rate = AnalysisState.ComputeGroupedTotalsAlt(model, others);
					result.Items[member].Metric2 += rate.Numerator;
					m++;
				}
				int s = 0;
				for (;;)
				{
					bool doneTerms = s >= count;
					if (doneTerms)
					{
						break;
					}
					BlockGroup block = model.GetRbdPseudoEvent(selected[s]);
					double term = block.Value;
					int o = 0;
					for (;;)
					{
						bool doneFactors = o >= count;
						if (doneFactors)
						{
							break;
						}
						BlockGroup other = model.GetRbdPseudoEvent(selected[o]);
						bool differs = o != s;
						if (differs)
						{
							term *= other.Probability;
						}
						o++;
					}
					result.Ratio1 += term;
					s++;
				}
			}
			// Same combination step as in ScoreCombinationsWeighted; slot 0 overflowing ends the
			// walk.
			advance[size - 1] = 1;
			int reset = size - 2;
			for (;;)
			{
				bool doneReset = reset < 0;
				if (doneReset)
				{
					break;
				}
				advance[reset] = 0;
				reset--;
			}
			int carry = size - 2;
			for (;;)
			{
				bool doneCarry = carry < 0;
				if (doneCarry)
				{
					break;
				}
				bool stop = advance[carry + 1] == 0 || positions[carry + 1] < group.Entries.Count - size + carry + 1;
				if (stop)
				{
					break;
				}
				advance[carry] = 1;
				carry--;
			}
			int slot = 0;
			while (slot < size)
			{
				bool moves = advance[slot] == 1;
				if (moves)
				{
					entryIndices[slot]++;
					positions[slot]++;
					bool overflow = positions[slot] > group.Entries.Count - size + slot;
					if (overflow)
					{
						bool hasPrevious = slot > 0;
						if (hasPrevious)
						{
							positions[slot] = positions[slot - 1] + 1;
							entryIndices[slot] = entryIndices[slot - 1] + 1;
						}
						else
						{
							return result;
						}
					}
				}
				slot++;
			}
		}
	}

	/// <summary>
	/// True when any of Metric1 through Metric6 is nonzero; no other field is read.
	/// </summary>
	public static bool HasNonZeroValue(ExtendedItem item)
	{
		bool anyMain = item.Metric1 != 0.0 || item.Metric2 != 0.0 || item.Metric3 != 0.0 || item.Metric4 != 0.0 || item.Metric5 != 0.0;
		bool result;
		if (anyMain)
		{
			result = true;
		}
		else
		{
			bool lastSet = item.Metric6 != 0.0;
			if (lastSet)
			{
				result = true;
			}
			else
			{
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Block-diagram mode never has a target. In fault-tree mode a Success node maps to its
	/// LeftIndex, which callers use as an item index. Any other outcome gives -1, so callers fall
	/// back to the node's own index.
	/// </summary>
	public static int GetSingleTargetIndex(AnalysisState.SearchMode mode, FaultTreeModel model, int index)
	{
		bool blockMode = mode == AnalysisState.SearchMode.BlockDiagram;
		int result;
		if (blockMode)
		{
			result = -1;
		}
		else
		{
			FaultTreeNode node = model.GetPseudoEvent(index);
			bool success = node.Outcome == FaultTreeNode.OutcomeKind.Success;
			if (success)
			{
				result = node.LeftIndex;
			}
			else
			{
				result = -1;
			}
		}
		return result;
	}

	/// <summary>
	/// True only for an Event-kind node whose primary event has a child link with Index equal to
	/// groupIndex. Every other node kind returns false without looking at links.
	/// </summary>
	public static bool IsLinkedTo(FaultTreeModel model, int groupIndex, int nodeIndex)
	{
		FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
		bool isEvent = node.Kind == FaultTreeNode.NodeKind.Event;
		if (isEvent)
		{
			EventData data = model.GetPrimaryEvent(node.OwnerIndex);
			int i = 0;
			for (;;)
			{
				bool finished = i >= data.ChildCount();
				if (finished)
				{
					break;
				}
				EventLink link = data.GetChild(i);
				bool matches = link.Index == groupIndex;
				if (matches)
				{
					return true;
				}
				i++;
			}
		}
		return false;
	}

	/// <summary>
	/// Lists each primary event group reached through a child link of an Event member, once per
	/// group, with a kind tracking the outcomes that reached it. A new group is recorded as First
	/// for a Failure node and Second otherwise. A First record later met by a Success node, or a
	/// Second record met by a Failure node, becomes Third and stays Third.
	/// </summary>
	public static List<KindedValue> CollectAffectedEntries(FaultTreeModel model, GroupItem combination)
	{
		List<KindedValue> list = new List<KindedValue>();
		int i = 0;
		while (i < combination.Indices.Count)
		{
			FaultTreeNode node = model.GetPseudoEvent(combination.Indices[i]);
			bool isEvent = node.Kind == FaultTreeNode.NodeKind.Event;
			if (isEvent)
			{
				EventData data = model.GetPrimaryEvent(node.OwnerIndex);
				int j = 0;
				while (j < data.ChildCount())
				{
					EventLink link = data.GetChild(j);
					// Links with an index outside 0 to PrimaryEventGroupCount - 1 are skipped and
					// create no record.
					bool inRange = link.Index > -1 && link.Index < model.PrimaryEventGroupCount();
					if (inRange)
					{
						int k = 0;
						for (;;)
						{
							bool finished = k >= list.Count;
							if (finished)
							{
								break;
							}
							bool matches = list[k].Value == link.Index;
							if (matches)
							{
								bool mixed = (list[k].Kind == KindedValue.RecordKind.First && node.Outcome == FaultTreeNode.OutcomeKind.Success) || (list[k].Kind == KindedValue.RecordKind.Second && node.Outcome == FaultTreeNode.OutcomeKind.Failure);
								if (mixed)
								{
									list[k].Kind = KindedValue.RecordKind.Third;
								}
								break;
							}
							k++;
						}
						// k reaches list.Count only when the scan found no record for this group.
						bool notFound = k >= list.Count;
						if (notFound)
						{
							bool failure = node.Outcome == FaultTreeNode.OutcomeKind.Failure;
							if (failure)
							{
								list.Add(new KindedValue(link.Index, KindedValue.RecordKind.First));
							}
							else
							{
								list.Add(new KindedValue(link.Index, KindedValue.RecordKind.Second));
							}
						}
					}
					j++;
				}
			}
			i++;
		}
		return list;
	}

	/// <summary>
	/// Zeroes near-zero values. Metric1, Metric5 and Metric6 are tested against an absolute 1e-14,
	/// and Metric2 is tested relative to Ratio1 or Ratio0. Example: with a reference of 1e-3, a
	/// Metric2 of 5e-18 gives 5e-15 and is zeroed.
	/// </summary>
	public static void ClampTinyValues(ItemBuffer buffer, bool useRatio1)
	{
		double reference;
		if (useRatio1)
		{
			reference = buffer.Ratio1;
		}
		else
		{
			reference = buffer.Ratio0;
		}
		double threshold = 1E-14;
		int i = 0;
		for (;;)
		{
			bool finished = i >= buffer.Items.Count;
			if (finished)
			{
				break;
			}
			bool tinyFirst = Math.Abs(buffer.Items[i].Metric1) < threshold;
			if (tinyFirst)
			{
				buffer.Items[i].Metric1 = 0.0;
			}
			bool tinyFifth = Math.Abs(buffer.Items[i].Metric5) < threshold;
			if (tinyFifth)
			{
				buffer.Items[i].Metric5 = 0.0;
			}
			bool tinySixth = Math.Abs(buffer.Items[i].Metric6) < threshold;
			if (tinySixth)
			{
				buffer.Items[i].Metric6 = 0.0;
			}
			// A zero reference skips the relative test, which avoids dividing by zero and leaves
			// Metric2 as it is.
			bool hasRelative = reference != 0.0 && buffer.Items[i].Metric2 != 0.0;
			if (hasRelative)
			{
				double relative = Math.Abs(buffer.Items[i].Metric2) / reference;
				bool tinyRelative = relative < threshold;
				if (tinyRelative)
				{
					buffer.Items[i].Metric2 = 0.0;
				}
			}
			i++;
		}
	}

	/// <summary>
	/// scratchIndices[i] becomes 1 &lt;&lt; i, one bit per row of a 32-row block in
	/// RunBoundedSearch. Index 31 is the sign bit, so that mask is negative. BlockCount is the
	/// starting output capacity there.
	/// </summary>
	public static void InitializeBitMasks()
	{
		AnalysisState.scratchIndices = new int[32];
		AnalysisState.scratchIndices[0] = 1;
		for (int i = 1; i < 32; i++)
		{
			AnalysisState.scratchIndices[i] = AnalysisState.scratchIndices[i - 1] << 1;
		}
		AnalysisState.BlockCount = 40000;
	}

	/// <summary>
	/// Copies model data into the static GroupSnapshots and CutSetRows tables. includeBranches is
	/// only honoured in fault-tree mode. In block-diagram mode every row is marked as a failure
	/// (Index -1) with Position -1.
	/// </summary>
	public static void SnapshotGraph(FaultTreeModel model, AnalysisState.SearchMode mode, bool includeBranches, bool includeRows)
	{
		bool treeMode = mode == AnalysisState.SearchMode.FaultTree;
		if (treeMode)
		{
			if (includeBranches)
			{
				AnalysisState.GroupSnapshots = new AnalysisState.GroupSnapshot[model.PseudoGateCount()];
				for (int i = 0; i < model.PseudoGateCount(); i++)
				{
					EventTreeBranch branch = model.GetPseudoGate(i);
					AnalysisState.GroupSnapshots[i] = default(AnalysisState.GroupSnapshot);
					AnalysisState.GroupSnapshots[i].BranchKind = branch.Kind;
					AnalysisState.GroupSnapshots[i].GateLogic = branch.Logic;
					AnalysisState.GroupSnapshots[i].Indices = new int[branch.Sources.Count];
					for (int j = 0; j < branch.Sources.Count; j++)
					{
						AnalysisState.GroupSnapshots[i].Indices[j] = branch.Sources[j];
					}
					AnalysisState.GroupSnapshots[i].Counts = new int[branch.Targets.Count];
					for (int k = 0; k < branch.Targets.Count; k++)
					{
						AnalysisState.GroupSnapshots[i].Counts[k] = branch.Targets[k];
					}
				}
			}
			if (includeRows)
			{
				AnalysisState.CutSetRows = new AnalysisState.CutSetRow[model.PseudoEventCount()];
				for (int l = 0; l < model.PseudoEventCount(); l++)
				{
					FaultTreeNode node = model.GetPseudoEvent(l);
					AnalysisState.CutSetRows[l] = default(AnalysisState.CutSetRow);
					bool failure = node.Outcome == FaultTreeNode.OutcomeKind.Failure;
					if (failure)
					{
						// Index -1 marks a Failure node; RunBoundedSearch counts such events
						// toward the failure total used when VirtualMode is 1.
						AnalysisState.CutSetRows[l].Index = -1;
					}
					else
					{
						AnalysisState.CutSetRows[l].Index = 0;
					}
					AnalysisState.CutSetRows[l].Probability = node.FirstParameter;
					AnalysisState.CutSetRows[l].Frequency = node.SecondParameter;
					// Order is a fixed-point log10 of the probability, truncated to int, so scores
					// of a row's events can be added instead of multiplied. Example: 1e-3 gives
					// -300000, and a zero probability gets -3000000, the score of 1e-30.
					int logScore = -3000000;
					bool nonZero = node.FirstParameter != 0.0;
					if (nonZero)
					{
						logScore = (int)(100000.0 * Math.Log10(node.FirstParameter));
					}
					AnalysisState.CutSetRows[l].Order = logScore;
					AnalysisState.CutSetRows[l].NodeType = node.Kind;
					AnalysisState.CutSetRows[l].Group = node.OwnerIndex;
					AnalysisState.CutSetRows[l].Position = node.LeftIndex;
				}
			}
		}
		else
		{
			if (includeRows)
			{
				AnalysisState.CutSetRows = new AnalysisState.CutSetRow[model.RbdPseudoEventCount()];
				for (int m = 0; m < model.RbdPseudoEventCount(); m++)
				{
					BlockGroup block = model.GetRbdPseudoEvent(m);
					AnalysisState.CutSetRows[m] = default(AnalysisState.CutSetRow);
					// Every block counts as a failure, so in block mode a row's failure count
					// equals its width.
					AnalysisState.CutSetRows[m].Index = -1;
					AnalysisState.CutSetRows[m].Probability = block.Probability;
					AnalysisState.CutSetRows[m].Frequency = block.Value;
					int logScore = -3000000;
					bool nonZero = block.Probability != 0.0;
					if (nonZero)
					{
						logScore = (int)(100000.0 * Math.Log10(block.Probability));
					}
					AnalysisState.CutSetRows[m].Order = logScore;
					AnalysisState.CutSetRows[m].Position = -1;
				}
			}
		}
	}

	/// <summary>
	/// Packs each entry as its count followed by its indices. For example, {[3,5],[7]} becomes
	/// [2,3,5,1,7]. Any exception is reported as Cancelled.
	/// </summary>
	public static AnalysisState.SolveStatus FlattenGroups(ElementGroup group, ref int[] flattened)
	{
		AnalysisState.SolveStatus result;
		try
		{
			// Each entry takes one header slot plus its indices: {[3,5],[7]} needs (1+2) + (1+1) =
			// 5 slots. An empty group gives a zero-length array and Success.
			int total = 0;
			for (int i = 0; i < group.Entries.Count; i++)
			{
				GroupItem item = group.Entries[i];
				int count = item.Indices.Count;
				total = total + count + 1;
			}
			flattened = new int[total];
			int offset = 0;
			for (int j = 0; j < group.Entries.Count; j++)
			{
				GroupItem item2 = group.Entries[j];
				int count2 = item2.Indices.Count;
				flattened[offset] = count2;
				for (int k = 0; k < count2; k++)
				{
					flattened[offset + k + 1] = item2.Indices[k];
				}
				offset = offset + count2 + 1;
			}
		}
		catch (Exception)
		{
			result = AnalysisState.SolveStatus.Cancelled;
			return result;
		}
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Combines two flattened row lists (a count followed by event indices) into rows that each
	/// join one left row with one right row. Only results within the score and size limits are
	/// kept, then they are post-filtered and passed to RemoveNonMinimalRows. A count of 0 on either
	/// side yields no rows. A count of -1 on one side copies the other side's rows unchanged.
	/// </summary>
	public static AnalysisState.SolveStatus RunBoundedSearch(AnalysisState.FilterSettings settings, int[] leftRows, int[] rightRows, ref int[] output, AnalysisState.CutSetRow[] rows, int[] marks, ref int rowCount)
	{
		int[] widths = new int[32];
		int[] failureCounts = new int[32];
		int[] scores = new int[32];
		int[] offsets = new int[32];
		int[] leftCount = new int[1];
		int[] rightCount = new int[1];
		int[] mergedCount = new int[1];
		int eventCount = settings.EventCount;
		int minimumScore = settings.LogThreshold;
		int leftTotal = settings.FirstSetCount;
		int rightTotal = settings.SecondSetCount;
		int capacity = AnalysisState.BlockCount;
		// margin keeps spare room at the end of output beyond the sum-of-widths check made before
		// each append.
		int margin = 20;
		bool hasBoth = leftTotal != 0 && rightTotal != 0;
		AnalysisState.SolveStatus result;
		if (hasBoth)
		{
			bool leftUnbounded = leftTotal == -1;
			if (leftUnbounded)
			{
				// A -1 on the left is tested first, so the right rows become the result.
				AnalysisState.CopyRows(rightTotal, rightRows, output);
				rowCount = rightTotal;
				result = AnalysisState.SolveStatus.Success;
			}
			else
			{
				bool rightUnbounded = rightTotal == -1;
				if (rightUnbounded)
				{
					rowCount = leftTotal;
					AnalysisState.CopyRows(leftTotal, leftRows, output);
					result = AnalysisState.SolveStatus.Success;
				}
				else
				{
					int written = 0;
					for (;;)
					{
						int[] leftCopy;
						int[] rightCopy;
						try
						{
							// A retry needs untouched inputs, so the copies and counts are rebuilt
							// on every pass. Capacity is raised to at least the two inputs
							// combined.
							leftCopy = new int[leftRows.Length];
							rightCopy = new int[rightRows.Length];
							leftCount[0] = leftTotal;
							rightCount[0] = rightTotal;
							AnalysisState.CopyRows(leftTotal, leftRows, leftCopy);
							AnalysisState.CopyRows(rightTotal, rightRows, rightCopy);
							int needed = leftRows.Length + rightRows.Length;
							bool larger = needed > capacity;
							if (larger)
							{
								capacity = needed;
							}
							output = new int[capacity];
						}
						catch (Exception)
						{
							result = AnalysisState.SolveStatus.Cancelled;
							return result;
						}
						// AbsorbRows runs first and consumes rows from the copies. Its output
						// count is added to the total only after the block merge has succeeded.
						AnalysisState.AbsorbRows(settings.LogThreshold, leftCount, leftCopy, rightCount, rightCopy, mergedCount, output, settings, marks, rows);
						// When AbsorbRows leaves either copy empty, its rows are the whole result,
						// and the merge and post-filters are skipped.
						bool nothingLeft = leftCount[0] == 0 || rightCount[0] == 0;
						if (nothingLeft)
						{
							rowCount = mergedCount[0];
							return AnalysisState.SolveStatus.Success;
						}
						// The block merge appends after the rows AbsorbRows already wrote.
						// GetRowsLength returns that start position.
						int position = AnalysisState.GetRowsLength(mergedCount[0], output);
						int lowestScore = -3000000;
						int leftRowsCount = leftCount[0];
						int[] leftData = leftCopy;
						int rightRowsCount = rightCount[0];
						int[] rightData = rightCopy;
						int rightStart = 0;
						// Left rows are taken 32 at a time so that each gets one bit of an int
						// mask. Example: 70 left rows make blocks of 32, 32 and 6. leftOffset
						// carries on across blocks.
						int blocks = (leftRowsCount - 1) / 32 + 1;
						int leftOffset = 0;
						written = 0;
						bool overflow = false;
						for (int block = 0; block < blocks && !overflow; block++)
						{
							int minimumSize = 5000;
							int maximumScore = lowestScore;
							int blockSize;
							if (block != blocks - 1)
							{
								blockSize = 32;
							}
							else
							{
								blockSize = leftRowsCount - block * 32;
							}
							// marks[e] collects the bits of the rows in this block that contain
							// event e. It is cleared for every block, so marks needs at least
							// EventCount slots.
							for (int e = 0; e < eventCount; e++)
							{
								marks[e] = 0;
							}
							for (int row = 0; row < blockSize; row++)
							{
								int width = leftData[leftOffset];
								int score = 0;
								int failures = 0;
								for (int k = 0; k < width; k++)
								{
									int ev = leftData[leftOffset + k + 1];
									marks[ev] = AnalysisState.scratchIndices[row] | marks[ev];
									// A row's score adds its events' Order values, giving the
									// log10 of its probability product. An event with Index -1
									// counts as a failure.
									score += rows[ev].Order;
									bool failed = rows[ev].Index == -1;
									if (failed)
									{
										failures++;
									}
								}
								// minimumSize starts at 5000 and keeps the smallest width (VirtualMode
								// == 0) or the smallest failure count (VirtualMode == 1) in the block.
								// That gives a lower bound on any merged row, so a whole right row
								// can be rejected before the per-row loop.
								bool smallerWidth = settings.VirtualMode == 0 && width < minimumSize;
								if (smallerWidth)
								{
									minimumSize = width;
								}
								else
								{
									bool fewerFailures = settings.VirtualMode == 1 && failures < minimumSize;
									if (fewerFailures)
									{
										minimumSize = failures;
									}
								}
								// maximumScore is the best left score in the block, an upper bound
								// for the score of any concatenation with a right row.
								bool higherScore = score > maximumScore;
								if (higherScore)
								{
									maximumScore = score;
								}
								widths[row] = width;
								failureCounts[row] = failures;
								scores[row] = score;
								offsets[row] = leftOffset;
								leftOffset = leftOffset + width + 1;
							}
							// Right rows restart from rightStart for every block, so each right
							// row meets every left row exactly once.
							int rightOffset = rightStart;
							for (int right = 0; right < rightRowsCount && !overflow; right++)
							{
								int rightWidth = rightData[rightOffset];
								int rightScore = 0;
								int rightFailures = 0;
								int overlap = 0;
								for (int k = 0; k < rightWidth; k++)
								{
									int ev = rightData[rightOffset + k + 1];
									// overlap gets the bit of every left row in the block that
									// shares at least one event with this right row.
									overlap |= marks[ev];
									rightScore += rows[ev].Order;
									bool failed = rows[ev].Index == -1;
									if (failed)
									{
										rightFailures++;
									}
								}
								// With no shared events, the block-level bounds can reject this
								// right row for all rows of the block before any per-row check.
								bool disjoint = overlap == 0;
								if (disjoint)
								{
									int bestScore = maximumScore + rightScore;
									// The score test is active only when UseCutoff is off and
									// UseProbabilityLimit is 1; with UseCutoff on, scores are
									// tested later in the post-filter. Example: Orders -300000 and
									// -400000 sum to -700000 (about 1e-7), which passes a
									// LogThreshold of -800000.
									bool scoreAllowed = settings.UseCutoff || settings.UseProbabilityLimit != 1 || bestScore >= minimumScore;
									if (scoreAllowed)
									{
										int smallest;
										if (settings.VirtualMode == 0)
										{
											smallest = minimumSize + rightWidth;
										}
										else
										{
											smallest = minimumSize + rightFailures;
										}
										// The order test applies only when UseOrderLimit is 1. It
										// compares width (VirtualMode 0) or failure count
										// (VirtualMode 1) against MaxOrder.
										bool sizeAllowed = settings.UseOrderLimit != 1 || smallest <= settings.MaxOrder;
										if (sizeAllowed)
										{
											for (int row = 0; row < blockSize; row++)
											{
												int combinedScore = rightScore + scores[row];
												bool rowScoreAllowed = settings.UseCutoff || settings.UseProbabilityLimit != 1 || combinedScore >= minimumScore;
												if (rowScoreAllowed)
												{
													int combinedWidth = rightWidth + widths[row];
													int combinedFailures = rightFailures + failureCounts[row];
													bool rowSizeAllowed = (settings.UseOrderLimit != 1 || settings.VirtualMode != 0 || combinedWidth <= settings.MaxOrder) && (settings.UseOrderLimit != 1 || settings.VirtualMode != 1 || combinedFailures <= settings.MaxOrder);
													if (rowSizeAllowed)
													{
														// The check uses both full widths, an upper bound on
														// the result row, plus margin. Reaching capacity
														// aborts the whole attempt.
														bool full = position + widths[row] + rightWidth + margin >= capacity;
														if (full)
														{
															overflow = true;
															break;
														}
														// A disjoint join is written as the header, then the
														// left events, then the right events.
														output[position] = combinedWidth;
														int source = offsets[row];
														for (int k = 0; k < widths[row]; k++)
														{
															output[position + k + 1] = leftData[source + k + 1];
														}
														position = position + widths[row] + 1;
														for (int k = 0; k < rightWidth; k++)
														{
															output[position + k] = rightData[rightOffset + k + 1];
														}
														position += rightWidth;
														written++;
													}
												}
											}
										}
									}
								}
								else
								{
									// Rows whose bit is clear in overlap share nothing with this
									// right row and are concatenated as above. The others are
									// merged as a set union.
									for (int row = 0; row < blockSize; row++)
									{
										int shared = overlap & AnalysisState.scratchIndices[row];
										bool noShared = shared == 0;
										if (noShared)
										{
											int combinedScore = rightScore + scores[row];
											bool rowScoreAllowed = settings.UseCutoff || settings.UseProbabilityLimit != 1 || combinedScore >= minimumScore;
											if (rowScoreAllowed)
											{
												int combinedWidth = rightWidth + widths[row];
												int combinedFailures = rightFailures + failureCounts[row];
												bool rowSizeAllowed = (settings.UseOrderLimit != 1 || settings.VirtualMode != 0 || combinedWidth <= settings.MaxOrder) && (settings.UseOrderLimit != 1 || settings.VirtualMode != 1 || combinedFailures <= settings.MaxOrder);
												if (rowSizeAllowed)
												{
													bool full = position + widths[row] + rightWidth + margin >= capacity;
													if (full)
													{
														overflow = true;
														break;
													}
													output[position] = combinedWidth;
													int source = offsets[row];
													for (int k = 0; k < widths[row]; k++)
													{
														output[position + k + 1] = leftData[source + k + 1];
													}
													position = position + widths[row] + 1;
													for (int k = 0; k < rightWidth; k++)
													{
														output[position + k] = rightData[rightOffset + k + 1];
													}
													position += rightWidth;
													written++;
												}
											}
										}
										else
										{
											// Union case: it starts from the left row's totals and
											// adds only the right events this left row lacks. It
											// rejects as soon as the running score or size breaks
											// a limit.
											int mergedScore = scores[row];
											int mergedWidth = widths[row];
											int mergedFailures = failureCounts[row];
											bool full = position + widths[row] + rightWidth + margin >= capacity;
											if (full)
											{
												overflow = true;
												break;
											}
											bool rejected = false;
											for (int k = 0; k < rightWidth; k++)
											{
												int ev = rightData[rightOffset + k + 1];
												bool unmarked = (marks[ev] & AnalysisState.scratchIndices[row]) == 0;
												if (unmarked)
												{
													mergedScore += rows[ev].Order;
													bool tooUnlikely = !settings.UseCutoff && settings.UseProbabilityLimit == 1 && mergedScore < minimumScore;
													if (tooUnlikely)
													{
														rejected = true;
														break;
													}
													mergedWidth++;
													bool failed = rows[ev].Index == -1;
													if (failed)
													{
														mergedFailures++;
													}
													bool tooLarge = (settings.UseOrderLimit == 1 && settings.VirtualMode == 0 && mergedWidth > settings.MaxOrder) || (settings.UseOrderLimit == 1 && settings.VirtualMode == 1 && mergedFailures > settings.MaxOrder);
													if (tooLarge)
													{
														rejected = true;
														break;
													}
													// mergedWidth starts at the left width and grows
													// before each write, so new right events land after
													// the left row's slot range. A rejected row leaves
													// position unchanged and is overwritten by the next
													// one.
													output[position + mergedWidth] = rightData[rightOffset + k + 1];
												}
											}
											// If the right row is contained in the left row,
											// nothing was added, and the left row is written
											// unchanged with no further limit checks.
											if (!rejected)
											{
												int source = offsets[row];
												for (int k = 0; k < widths[row]; k++)
												{
													output[position + k + 1] = leftData[source + k + 1];
												}
												output[position] = mergedWidth;
												written++;
												position = position + mergedWidth + 1;
											}
										}
									}
								}
								rightOffset = rightOffset + rightWidth + 1;
							}
						}
						if (!overflow)
						{
							break;
						}
						// An overflow discards this attempt and retries with twice the capacity.
						capacity *= 2;
					}
					// written now counts the rows AbsorbRows wrote at the front of output as well
					// as the merged rows after them.
					written += mergedCount[0];
					// The post-filter keeps a row unless it fails both tests. With UseCutoff and
					// UseProbabilityLimit == 1, a row is dropped only when its score is below LogThreshold and its
					// probability is below Cutoff.
					bool filterBoth = settings.UseCutoff && settings.UseProbabilityLimit == 1;
					if (filterBoth)
					{
						int kept = 0;
						int offset = 0;
						int target = 0;
						// Kept rows are compacted toward the front. target never exceeds offset,
						// so each row is read before the copy can overwrite it.
						for (int r = 0; r < written; r++)
						{
							int width = output[offset];
							int score = AnalysisState.SumRowWeights(output, offset);
							double probability = AnalysisState.SumLeaveOneOutProducts(output, offset);
							bool dropped = score < settings.LogThreshold && probability < settings.Cutoff;
							if (!dropped)
							{
								for (int k = 0; k < width + 1; k++)
								{
									output[target + k] = output[offset + k];
								}
								target = target + width + 1;
								kept++;
							}
							offset = offset + width + 1;
						}
						written = kept;
					}
					else
					{
						// With UseCutoff on and UseProbabilityLimit not 1, rows are dropped only
						// when SumLeaveOneOutProducts is below Cutoff. With UseCutoff off, no
						// post-filter runs.
						bool filterProbability = settings.UseCutoff;
						if (filterProbability)
						{
							int kept = 0;
							int offset = 0;
							int target = 0;
							for (int r = 0; r < written; r++)
							{
								int width = output[offset];
								double probability = AnalysisState.SumLeaveOneOutProducts(output, offset);
								bool dropped = probability < settings.Cutoff;
								if (!dropped)
								{
									for (int k = 0; k < width + 1; k++)
									{
										output[target + k] = output[offset + k];
									}
									target = target + width + 1;
									kept++;
								}
								offset = offset + width + 1;
							}
							written = kept;
						}
					}
					// RemoveNonMinimalRows receives the row total as Depth and the event count as
					// Index, and is passed marks as well.
					AnalysisState.SearchState searchState = default(AnalysisState.SearchState);
					searchState.Count = 0;
					searchState.Position = 0;
					searchState.Depth = written;
					searchState.Index = settings.EventCount;
					// RemoveNonMinimalRows may shrink written further, and the final row count is taken
					// from it.
					AnalysisState.SolveStatus status = AnalysisState.RemoveNonMinimalRows(searchState, output, marks, ref written);
					bool failedStatus = status != AnalysisState.SolveStatus.Success;
					if (failedStatus)
					{
						result = status;
						return result;
					}
					rowCount = written;
					return AnalysisState.SolveStatus.Success;
				}
			}
		}
		else
		{
			rowCount = 0;
			result = AnalysisState.SolveStatus.Success;
		}
		return result;
	}

	/// <summary>
	/// For each member of a row, this multiplies that member's Frequency by the Probability of the
	/// other members, then adds up the results. For a row {a,b}, that gives a.Frequency*b.Probability +
	/// b.Frequency*a.Probability. It reads CutSetRows, so SnapshotGraph must have filled the rows first.
	/// </summary>
	public static double SumLeaveOneOutProducts(int[] rows, int offset)
	{
		// A width of 0 gives 0, and a one-event row gives just that event's Frequency.
		int width = rows[offset];
		double sum = 0.0;
		for (int i = 0; i < width; i++)
		{
			double product = 1.0;
			for (int j = 0; j < width; j++)
			{
				int index = rows[offset + j + 1];
				bool isLeftOut = j == i;
				if (isLeftOut)
				{
					product *= AnalysisState.CutSetRows[index].Frequency;
				}
				else
				{
					product *= AnalysisState.CutSetRows[index].Probability;
				}
			}
			sum += product;
		}
		return sum;
	}
}
