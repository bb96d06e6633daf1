/*
 * Evaluates minimal cut sets for fault trees and reliability block diagrams, and builds them gate
 * by gate. A cut set is a GroupItem of event indices, and a collection of them is an ElementGroup.
 * Probability and frequency come from a rare-event sum, a truncated inclusion–exclusion expansion
 * or a min-cut upper bound. EvaluateNode and EvaluateGate first combine a gate's inputs into sets,
 * then compute the gate's result and write it into pseudo events through SetGateProbabilities or
 * SetEventProbability. SearchMode decides whether indices refer to FaultTreeNode or BlockGroup
 * pseudo events. A group with IsEnabled set counts as certain, with probability 1, and an empty
 * group counts as 0.
 */
using System;
using System.Windows.Forms;

internal partial class AnalysisState
{
	/// <summary>
	/// Returns true only if every cut set holds at least one Failure event whose FirstParameter is
	/// exactly 0.0. An empty collection returns true because the loop never runs. A single cut set
	/// without such an event returns false at once.
	/// </summary>
	public static bool EveryCutSetHasZeroEvent(FaultTreeModel model, ElementGroup cutSets)
	{
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			bool found = false;
			for (int j = 0; j < cutSets.Entries[i].Indices.Count; j++)
			{
				FaultTreeNode node = model.GetPseudoEvent(cutSets.Entries[i].Indices[j]);
				if (node.Outcome == FaultTreeNode.OutcomeKind.Failure && node.FirstParameter == 0.0)
				{
					found = true;
					break;
				}
			}
			if (!found)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A certain group gives Mean 1 and an empty group gives Mean 0. Otherwise the group is
	/// conditioned on each distinct zero-probability Failure event in turn, and the combined result
	/// of each conditioned group is weighted by that event's SecondParameter. Variance receives the
	/// sum of these weighted means and Shape receives the sum of the weighted upper bounds. Mean is
	/// left as constructed on this path.
	/// </summary>
	public static DistributionParameters ComputeTopEventMeasures(FaultTreeModel model, bool isBranch, ElementGroup cutSets)
	{
		DistributionParameters result = new DistributionParameters();
		if (cutSets.IsEnabled)
		{
			result.Mean = 1.0;
			return result;
		}
		if (cutSets.Entries.Count == 0)
		{
			result.Mean = 0.0;
			return result;
		}
		GroupItem lst_mostInformativeEvents = CollectUnassignedBasicEvents(model, cutSets);
		double frequency = 0.0;
		double upperFrequency = 0.0;
		for (int i = 0; i < lst_mostInformativeEvents.Indices.Count; i++)
		{
			// Keeps only cut sets containing this event, each with the event removed, so the
			// combined result is the one given that the event occurs.
			ElementGroup conditioned = ConditionOnEvent(lst_mostInformativeEvents.Indices[i], cutSets);
			DistributionParameters conditionedResult = ComputeCombinedResult(model, isBranch, conditioned);
			FaultTreeNode node = model.GetPseudoEvent(lst_mostInformativeEvents.Indices[i]);
			frequency += node.SecondParameter * conditionedResult.Mean;
			upperFrequency += node.SecondParameter * conditionedResult.UpperBound;
		}
		result.Variance = frequency;
		result.Shape = upperFrequency;
		result.Dependence = AnalysisState.DependenceMethod.Independent;
		return result;
	}

	/// <summary>
	/// Builds the cut sets that remain once eventIndex is assumed to have occurred. Sets without
	/// the event are dropped, and sets with it lose that index. For example, {1,2} and {3,4}
	/// conditioned on 2 give the single set {1}. A set equal to {eventIndex} becomes an empty
	/// GroupItem in the result.
	/// </summary>
	public static ElementGroup ConditionOnEvent(int eventIndex, ElementGroup cutSets)
	{
		ElementGroup result = new ElementGroup();
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			bool flag = false;
			GroupItem remaining = new GroupItem();
			for (int j = 0; j < cutSets.Entries[i].Indices.Count; j++)
			{
				if (cutSets.Entries[i].Indices[j] == eventIndex)
				{
					flag = true;
					continue;
				}
				remaining.Indices.Add(cutSets.Entries[i].Indices[j]);
			}
			if (flag)
			{
				result.Entries.Add(remaining);
			}
		}
		return result;
	}

	/// <summary>
	/// Collects each distinct index of a Failure event with FirstParameter 0.0, in first-seen
	/// order. The linear scan of result keeps out duplicates that several cut sets share.
	/// </summary>
	public static GroupItem CollectUnassignedBasicEvents(FaultTreeModel model, ElementGroup cutSets)
	{
		GroupItem result = new GroupItem();
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			int count = cutSets.Entries[i].Indices.Count;
			for (int j = 0; j < count; j++)
			{
				int eventIndex = cutSets.Entries[i].Indices[j];
				FaultTreeNode node = model.GetPseudoEvent(eventIndex);
				if (node.Outcome == FaultTreeNode.OutcomeKind.Failure && node.FirstParameter == 0.0)
				{
					bool present = false;
					for (int k = 0; k < result.Indices.Count; k++)
					{
						if (result.Indices[k] == eventIndex)
						{
							present = true;
							break;
						}
					}
					if (!present)
					{
						result.Indices.Add(eventIndex);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Truncated inclusion–exclusion over the cut sets. The first loop adds the first-order terms.
	/// If hasInvalid stays false, the orders whose combination counts C(n, order) fit within the
	/// model's limit are expanded, with signs alternating so that even orders are subtracted.
	/// IsFixed reports that at least one subtracted term was applied, LowerBound holds the sum
	/// through the latest subtracted order, and IsCensored reports whether the expansion ran to the
	/// end.
	/// </summary>
	public static DistributionParameters EvaluateCutSetProbability(FaultTreeModel model, AnalysisState.SearchMode mode, ElementGroup cutSets)
	{
		DistributionParameters result = new DistributionParameters();
		result.Mean = 1.0;
		if (cutSets.IsEnabled)
		{
			result.Mean = 1.0;
			return result;
		}
		if (cutSets.Entries.Count == 0)
		{
			result.Mean = 0.0;
			return result;
		}
		bool truncated = false;
		bool complete = false;
		double truncatedProbability = 0.0;
		double probability = 0.0;
		double frequency = 0.0;
		bool hasInvalid = false;
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			// Mode picks the grouped-totals routine: the fault-tree one for FaultTree, the
			// alternative one for every other mode.
			MarkovRate rate = ((mode != AnalysisState.SearchMode.FaultTree) ? ComputeGroupedTotalsAlt(model, cutSets.Entries[i]) : ComputeGroupedTotals(model, cutSets.Entries[i]));
			if (rate.IsValid)
			{
				hasInvalid = true;
			}
			probability += rate.Numerator;
			frequency += rate.Value;
		}
		if (!hasInvalid)
		{
			bool hasSuccessEvents;
			bool hasCcfEvents;
			int combinationLimit;
			if (mode == AnalysisState.SearchMode.FaultTree)
			{
				hasSuccessEvents = ContainsFixedFailureEvent(model, cutSets);
				hasCcfEvents = ContainsSpecialEvent(model, cutSets);
				combinationLimit = model.BuildPriority;
			}
			else
			{
				hasSuccessEvents = false;
				hasCcfEvents = ContainsExtendedSpecialEvent(model, cutSets);
				combinationLimit = model.OptionCount;
			}
			// The first pass only counts how many orders fit. C(n, order) is built as
			// n·(n−1)·…·(n−order+1) divided by order!. The pass stops at the first order whose
			// count exceeds combinationLimit and clears complete. Example: with n = 6 and a limit
			// of 15, C(6,2) = 15 is accepted but C(6,3) = 20 is not, so maxOrder is 2.
			complete = true;
			int maxOrder = 0;
			bool subtractTerm = false;
			int count = cutSets.Entries.Count;
			for (int order = 2; order <= count; order++)
			{
				double combinations = 1.0;
				for (int k = count; k > count - order; k--)
				{
					combinations *= (double)k;
				}
				for (int l = 2; l <= order; l++)
				{
					combinations /= (double)l;
				}
				if (!(combinations <= (double)combinationLimit))
				{
					complete = false;
					break;
				}
				if (!subtractTerm)
				{
					subtractTerm = true;
				}
				else
				{
					subtractTerm = false;
				}
				maxOrder = order;
			}
			// True when the expansion stops on a subtracted order before reaching n. In the n = 6
			// example, order 2 is subtracted and 2 < 6. In that case the final term goes only into
			// LowerBound, and Mean keeps the first-order sum.
			bool lastTermPartial = subtractTerm && maxOrder < count;
			subtractTerm = false;
			for (int order = 2; order <= maxOrder; order++)
			{
				ScaledDistribution term;
				if (mode == AnalysisState.SearchMode.FaultTree)
				{
					term = ExpandCombinationTermsExact(model, order, hasSuccessEvents, hasCcfEvents, cutSets);
				}
				else
				{
					term = ExpandCombinationTermsSimple(model, order, hasCcfEvents, cutSets);
				}
				// IsEnabled on a term means no consistent combination existed at this order, or
				// order exceeded the count. The expansion then counts as complete and stops.
				if (term.IsEnabled)
				{
					complete = true;
					break;
				}
				if (!subtractTerm)
				{
					subtractTerm = true;
				}
				else
				{
					subtractTerm = false;
				}
				if (!subtractTerm)
				{
					probability += term.Scale;
				}
				else if (!lastTermPartial || order < maxOrder)
				{
					probability -= term.Scale;
				}
				if (!subtractTerm)
				{
					frequency += term.Location;
				}
				else if (!lastTermPartial || order < maxOrder)
				{
					frequency -= term.Location;
				}
				if (subtractTerm)
				{
					// Snapshots the sum after each subtracted order. On a partial last term the
					// term is taken off here only, never from probability, so Mean and LowerBound
					// differ by exactly that term.
					truncatedProbability = probability;
					if (lastTermPartial && order == maxOrder)
					{
						truncatedProbability -= term.Scale;
					}
					truncated = true;
				}
			}
		}
		result.Mean = probability;
		result.Variance = frequency;
		result.IsFixed = truncated;
		result.IsCensored = complete;
		result.LowerBound = truncatedProbability;
		// Deviation is frequency divided by (1 − probability). It is skipped when probability is
		// exactly 1, leaving Deviation as constructed.
		double survival = 1.0 - probability;
		if (survival != 0.0)
		{
			result.Deviation = frequency / survival;
		}
		return result;
	}

	/// <summary>
	/// First-order (rare-event) sum only. Mean is the sum of each cut set's Numerator and Variance
	/// the sum of its Value, with no correction for overlap between cut sets.
	/// </summary>
	public static DistributionParameters EvaluateRareEventApproximation(FaultTreeModel model, AnalysisState.SearchMode mode, ElementGroup cutSets)
	{
		DistributionParameters result = new DistributionParameters();
		result.Mean = 1.0;
		if (cutSets.IsEnabled)
		{
			result.Mean = 1.0;
			return result;
		}
		if (cutSets.Entries.Count == 0)
		{
			result.Mean = 0.0;
			return result;
		}
		double probability = 0.0;
		double frequency = 0.0;
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			MarkovRate rate = ((mode != AnalysisState.SearchMode.FaultTree) ? ComputeGroupedTotalsAlt(model, cutSets.Entries[i]) : ComputeGroupedTotals(model, cutSets.Entries[i]));
			probability += rate.Numerator;
			frequency += rate.Value;
		}
		result.Mean = probability;
		result.Variance = frequency;
		double survival = 1.0 - probability;
		if (survival != 0.0)
		{
			result.Deviation = frequency / survival;
		}
		return result;
	}

	/// <summary>
	/// Min-cut upper bound: 1 − Π(1 − qᵢ). Events common to all cut sets are first factored out by
	/// dividing each qᵢ by the common Numerator and multiplying back at the end. Example:
	/// numerators 0.02 and 0.03 with a common 0.1 become 0.2 and 0.3, giving 1 − 0.8·0.7 = 0.44, so
	/// Mean = 0.044.
	/// </summary>
	public static DistributionParameters EvaluateMinCutUpperBound(FaultTreeModel model, AnalysisState.SearchMode mode, ElementGroup cutSets)
	{
		DistributionParameters result = new DistributionParameters();
		if (cutSets.IsEnabled)
		{
			result.Mean = 1.0;
			return result;
		}
		if (cutSets.Entries.Count == 0)
		{
			result.Mean = 0.0;
			return result;
		}
		GroupItem common = IntersectCutSets(cutSets);
		MarkovRate commonRate = new MarkovRate();
		if (common.Indices.Count > 0)
		{
			commonRate = ((mode != AnalysisState.SearchMode.FaultTree) ? ComputeGroupedTotalsAlt(model, common) : ComputeGroupedTotals(model, common));
		}
		double product = 1.0;
		double unconditionalProduct = 1.0;
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			MarkovRate rate = ((mode != AnalysisState.SearchMode.FaultTree) ? ComputeGroupedTotalsAlt(model, cutSets.Entries[i]) : ComputeGroupedTotals(model, cutSets.Entries[i]));
			// Uses the undivided Numerator so that the frequency below is not affected by the
			// common-event scaling.
			unconditionalProduct *= 1.0 - rate.Numerator;
			if (common.Indices.Count > 0 && commonRate.Numerator != 0.0)
			{
				rate.Numerator /= commonRate.Numerator;
			}
			result.Mean += rate.Numerator;
			product *= 1.0 - rate.Numerator;
		}
		// Each cut set's Value is multiplied by the product of (1 − q) over the other cut sets,
		// obtained by dividing the full product by its own factor. A set with q exactly 1 is
		// skipped to avoid dividing by zero.
		for (int j = 0; j < cutSets.Entries.Count; j++)
		{
			MarkovRate rate = ((mode != AnalysisState.SearchMode.FaultTree) ? ComputeGroupedTotalsAlt(model, cutSets.Entries[j]) : ComputeGroupedTotals(model, cutSets.Entries[j]));
			double survival = 1.0 - rate.Numerator;
			if (survival != 0.0)
			{
				result.Variance += rate.Value * unconditionalProduct / survival;
			}
		}
		// A product of exactly 1 means every conditioned q was 0. Mean then keeps the plain sum
		// accumulated above.
		if (product != 1.0)
		{
			result.Mean = 1.0 - product;
		}
		if (common.Indices.Count > 0 && commonRate.Numerator != 0.0)
		{
			result.Mean *= commonRate.Numerator;
		}
		double topSurvival = 1.0 - result.Mean;
		if (topSurvival != 0.0)
		{
			result.Deviation = result.Variance / topSurvival;
		}
		return result;
	}

	/// <summary>
	/// Returns the order-th inclusion–exclusion term for fault-tree events by visiting every
	/// combination of `order` cut sets (at most 100). Scale sums the probability product of each
	/// combination's distinct events. Location sums the product-rule frequency: for each event, its
	/// SecondParameter times the other events' FirstParameter. IsEnabled stays true when order
	/// exceeds the count or no combination is consistent.
	/// </summary>
	public static ScaledDistribution ExpandCombinationTermsExact(FaultTreeModel model, int order, bool hasSuccessEvents, bool hasCcfEvents, ElementGroup cutSets)
	{
		ScaledDistribution result = new ScaledDistribution();
		result.IsEnabled = true;
		if (order > cutSets.Entries.Count)
		{
			return result;
		}
		// Holds the distinct events of the current combination. A combination never holds more
		// events than exist, so the pseudo-event count bounds it.
		int[] events = new int[model.PseudoEventCount()];
		int size = order;
		if (order > 100)
		{
			size = 100;
		}
		int[] positions = new int[100];
		int[] selected = new int[100];
		int[] carry = new int[100];
		// Starts from the first combination 0,1,…,size−1. positions and selected advance in step.
		for (int i = 0; i < size; i++)
		{
			positions[i] = i;
			selected[i] = i;
		}
		while (true)
		{
			double product = 1.0;
			int eventCount = 0;
			bool consistent = true;
			for (int j = 0; j < size && consistent; j++)
			{
				GroupItem cutSet = cutSets.Entries[selected[j]];
				for (int k = 0; k < cutSet.Indices.Count && consistent; k++)
				{
					int eventIndex = cutSet.Indices[k];
					FaultTreeNode node = model.GetPseudoEvent(eventIndex);
					bool present = false;
					for (int l = 0; l < eventCount; l++)
					{
						int otherIndex = events[l];
						if (otherIndex == eventIndex)
						{
							present = true;
							break;
						}
						FaultTreeNode other = model.GetPseudoEvent(otherIndex);
						// A combination is dropped when it holds two events of the same owner and
						// kind with opposite outcomes, or two common-cause failures of one owner.
						if ((other.OwnerIndex == node.OwnerIndex && other.Kind == node.Kind && other.Outcome != node.Outcome) || (other.OwnerIndex == node.OwnerIndex && other.Kind == FaultTreeNode.NodeKind.CommonCauseFailure && node.Kind == FaultTreeNode.NodeKind.CommonCauseFailure && other.Outcome == FaultTreeNode.OutcomeKind.Failure && node.Outcome == FaultTreeNode.OutcomeKind.Failure))
						{
							consistent = false;
							break;
						}
						// Two failed basic events of different owners also conflict if they share
						// a child link whose group IsChecked is set.
						if (other.Kind == FaultTreeNode.NodeKind.Event && node.Kind == FaultTreeNode.NodeKind.Event && other.OwnerIndex != node.OwnerIndex && other.Outcome == FaultTreeNode.OutcomeKind.Failure && node.Outcome == FaultTreeNode.OutcomeKind.Failure)
						{
							EventData otherData = model.GetPrimaryEvent(other.OwnerIndex);
							EventData nodeData = model.GetPrimaryEvent(node.OwnerIndex);
							for (int m = 0; m < otherData.ChildCount() && consistent; m++)
							{
								EventLink otherLink = otherData.GetChild(m);
								TreeItem2 group = model.GetPrimaryEventGroup(otherLink.Index);
								if (!group.IsChecked)
								{
									continue;
								}
								for (int n = 0; n < nodeData.ChildCount(); n++)
								{
									EventLink nodeLink = nodeData.GetChild(n);
									if (otherLink.Index == nodeLink.Index)
									{
										consistent = false;
										break;
									}
								}
							}
							if (!consistent)
							{
								break;
							}
						}
					}
					// Duplicates shared by several cut sets count once, so the union's probability
					// is not multiplied twice by the same event.
					if (consistent && !present)
					{
						events[eventCount] = eventIndex;
						product *= node.FirstParameter;
						eventCount++;
					}
				}
			}
			if (consistent)
			{
				result.Scale += product;
				result.IsEnabled = false;
				for (int s = 0; s < eventCount; s++)
				{
					FaultTreeNode node = model.GetPseudoEvent(events[s]);
					double term = node.SecondParameter;
					for (int t = 0; t < eventCount; t++)
					{
						FaultTreeNode other = model.GetPseudoEvent(events[t]);
						if (t != s)
						{
							term *= other.FirstParameter;
						}
					}
					result.Location += term;
				}
			}
			// Advances to the next combination in lexicographic order. The last position always
			// steps, and a carry moves left while the position to its right is at its maximum, n −
			// size + p + 1. For n = 4 and size 2 the order is (0,1), (0,2), (0,3), (1,2), (1,3),
			// (2,3). Overflow at position 0 ends the enumeration.
			carry[size - 1] = 1;
			for (int p = size - 2; p >= 0; p--)
			{
				carry[p] = 0;
			}
			for (int p = size - 2; p >= 0; p--)
			{
				if (carry[p + 1] == 0 || positions[p + 1] < cutSets.Entries.Count - size + p + 1)
				{
					break;
				}
				carry[p] = 1;
			}
			for (int p = 0; p < size; p++)
			{
				if (carry[p] != 1)
				{
					continue;
				}
				positions[p]++;
				selected[p]++;
				if (positions[p] > cutSets.Entries.Count - size + p)
				{
					if (p <= 0)
					{
						return result;
					}
					// An overflowing position restarts just after its left neighbour, which was
					// incremented earlier in this same pass.
					positions[p] = positions[p - 1] + 1;
					selected[p] = selected[p - 1] + 1;
				}
			}
		}
	}

	/// <summary>
	/// Same enumeration as ExpandCombinationTermsExact but over block-diagram pseudo events, using
	/// Probability and Value. The only conflict is two Ccf blocks with the same Index in one
	/// combination.
	/// </summary>
	public static ScaledDistribution ExpandCombinationTermsSimple(FaultTreeModel model, int order, bool hasCcfEvents, ElementGroup cutSets)
	{
		ScaledDistribution result = new ScaledDistribution();
		result.IsEnabled = true;
		if (order > cutSets.Entries.Count)
		{
			return result;
		}
		int[] events = new int[model.RbdPseudoEventCount()];
		int size = order;
		if (order > 100)
		{
			size = 100;
		}
		int[] positions = new int[100];
		int[] selected = new int[100];
		int[] carry = new int[100];
		for (int i = 0; i < size; i++)
		{
			positions[i] = i;
			selected[i] = i;
		}
		while (true)
		{
			double product = 1.0;
			int eventCount = 0;
			bool consistent = true;
			for (int j = 0; j < size && consistent; j++)
			{
				GroupItem cutSet = cutSets.Entries[selected[j]];
				for (int k = 0; k < cutSet.Indices.Count && consistent; k++)
				{
					int eventIndex = cutSet.Indices[k];
					BlockGroup block = model.GetRbdPseudoEvent(eventIndex);
					bool present = false;
					for (int l = 0; l < eventCount; l++)
					{
						int otherIndex = events[l];
						if (otherIndex == eventIndex)
						{
							present = true;
							break;
						}
						BlockGroup other = model.GetRbdPseudoEvent(otherIndex);
						if (other.Index == block.Index && other.Kind == BlockGroup.BlockKind.Ccf && block.Kind == BlockGroup.BlockKind.Ccf)
						{
							consistent = false;
							break;
						}
					}
					if (consistent && !present)
					{
						events[eventCount] = eventIndex;
						product *= block.Probability;
						eventCount++;
					}
				}
			}
			if (consistent)
			{
				result.Scale += product;
				result.IsEnabled = false;
				for (int s = 0; s < eventCount; s++)
				{
					BlockGroup block = model.GetRbdPseudoEvent(events[s]);
					double term = block.Value;
					for (int t = 0; t < eventCount; t++)
					{
						BlockGroup other = model.GetRbdPseudoEvent(events[t]);
						if (t != s)
						{
							term *= other.Probability;
						}
					}
					result.Location += term;
				}
			}
			carry[size - 1] = 1;
			for (int p = size - 2; p >= 0; p--)
			{
				carry[p] = 0;
			}
			for (int p = size - 2; p >= 0; p--)
			{
				if (carry[p + 1] == 0 || positions[p + 1] < cutSets.Entries.Count - size + p + 1)
				{
					break;
				}
				carry[p] = 1;
			}
			for (int p = 0; p < size; p++)
			{
				if (carry[p] != 1)
				{
					continue;
				}
				positions[p]++;
				selected[p]++;
				if (positions[p] > cutSets.Entries.Count - size + p)
				{
					if (p <= 0)
					{
						return result;
					}
					positions[p] = positions[p - 1] + 1;
					selected[p] = selected[p - 1] + 1;
				}
			}
		}
	}

	/// <summary>
	/// Runs the full expansion and reports its LowerBound, clamped at 0 since the alternating sum
	/// can go negative. IsActive tells whether a subtracted term was applied.
	/// </summary>
	public static SingleValueDistribution EvaluateImportanceResult(FaultTreeModel model, AnalysisState.SearchMode mode, ElementGroup cutSets)
	{
		SingleValueDistribution result = new SingleValueDistribution();
		DistributionParameters parameters = EvaluateCutSetProbability(model, mode, cutSets);
		result.IsActive = parameters.IsFixed;
		result.Value = parameters.LowerBound;
		if (result.Value < 0.0)
		{
			result.Value = 0.0;
		}
		result.Status = parameters.Status;
		return result;
	}

	/// <summary>
	/// Returns true on the first event whose outcome is Success, and false for an empty collection.
	/// </summary>
	public static bool ContainsFixedFailureEvent(FaultTreeModel model, ElementGroup cutSets)
	{
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			for (int j = 0; j < cutSets.Entries[i].Indices.Count; j++)
			{
				FaultTreeNode node = model.GetPseudoEvent(cutSets.Entries[i].Indices[j]);
				if (node.Outcome == FaultTreeNode.OutcomeKind.Success)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true on the first CommonCauseFailure node found in any cut set.
	/// </summary>
	public static bool ContainsSpecialEvent(FaultTreeModel model, ElementGroup cutSets)
	{
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			for (int j = 0; j < cutSets.Entries[i].Indices.Count; j++)
			{
				FaultTreeNode node = model.GetPseudoEvent(cutSets.Entries[i].Indices[j]);
				if (node.Kind == FaultTreeNode.NodeKind.CommonCauseFailure)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Block-diagram counterpart: returns true on the first Ccf block found in any cut set.
	/// </summary>
	public static bool ContainsExtendedSpecialEvent(FaultTreeModel model, ElementGroup cutSets)
	{
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			for (int j = 0; j < cutSets.Entries[i].Indices.Count; j++)
			{
				BlockGroup block = model.GetRbdPseudoEvent(cutSets.Entries[i].Indices[j]);
				if (block.Kind == BlockGroup.BlockKind.Ccf)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Removes non-failure events from each cut set unless they appear in every cut set, then
	/// minimizes the result in FaultTree mode. If any cut set is left empty, the whole collection
	/// becomes certain: it is cleared and IsEnabled is set. On a failed minimization, cutSets is
	/// left unchanged and the status is returned.
	/// </summary>
	public static AnalysisState.SolveStatus ReduceCutSets(FaultTreeModel model, ElementGroup cutSets)
	{
		int count = cutSets.Entries.Count;
		if (count == 0)
		{
			return AnalysisState.SolveStatus.Success;
		}
		ElementGroup reduced = new ElementGroup();
		GroupItem common = IntersectCutSets(cutSets);
		for (int i = 0; i < count; i++)
		{
			int eventCount = cutSets.Entries[i].Indices.Count;
			GroupItem cutSet = new GroupItem();
			for (int j = 0; j < eventCount; j++)
			{
				FaultTreeNode node = model.GetPseudoEvent(cutSets.Entries[i].Indices[j]);
				if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					cutSet.Indices.Add(cutSets.Entries[i].Indices[j]);
				}
				else if (common.Indices.Count > 0)
				{
					for (int k = 0; k < common.Indices.Count; k++)
					{
						if (cutSets.Entries[i].Indices[j] == common.Indices[k])
						{
							cutSet.Indices.Add(cutSets.Entries[i].Indices[j]);
							break;
						}
					}
				}
			}
			if (cutSet.Indices.Count == 0)
			{
				cutSets.Entries.Clear();
				cutSets.IsEnabled = true;
				return AnalysisState.SolveStatus.Success;
			}
			reduced.Entries.Add(cutSet);
		}
		AnalysisState.SolveStatus status = GenerateMinimalCutSets(model, AnalysisState.SearchMode.FaultTree, 0, reduced);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		// Written back only after minimization succeeds, so callers keep the original sets on
		// error.
		cutSets.CopyFrom(reduced);
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Returns the events present in every cut set, seeded from the first set. Removal runs
	/// backwards so RemoveAt does not shift unchecked items, and the loop stops early once nothing
	/// is shared. An empty collection yields an empty result.
	/// </summary>
	public static GroupItem IntersectCutSets(ElementGroup cutSets)
	{
		GroupItem result = new GroupItem();
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			int count = cutSets.Entries[i].Indices.Count;
			if (i == 0)
			{
				for (int j = 0; j < count; j++)
				{
					int item = cutSets.Entries[i].Indices[j];
					result.Indices.Add(item);
				}
				continue;
			}
			for (int k = result.Indices.Count - 1; k >= 0; k--)
			{
				bool found = false;
				for (int l = 0; l < count; l++)
				{
					int eventIndex = cutSets.Entries[i].Indices[l];
					if (result.Indices[k] == eventIndex)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					result.Indices.RemoveAt(k);
				}
			}
			if (result.Indices.Count == 0)
			{
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the items of first not found in second, in their original order. Duplicates in first
	/// are kept.
	/// </summary>
	public static GroupItem SubtractCutSet(GroupItem first, GroupItem second)
	{
		GroupItem result = new GroupItem();
		for (int i = 0; i < first.Indices.Count; i++)
		{
			bool found = false;
			for (int j = 0; j < second.Indices.Count; j++)
			{
				if (first.Indices[i] == second.Indices[j])
				{
					found = true;
					break;
				}
			}
			if (!found)
			{
				result.Indices.Add(first.Indices[i]);
			}
		}
		return result;
	}

	/// <summary>
	/// Minimizes the cut sets in place. The sets are flattened into an int array,
	/// RemoveNonMinimalRows is run with a workspace sized to the pseudo-event count of the chosen
	/// mode, and FillGroup writes the surviving resultCount rows back. An empty group returns
	/// Success untouched.
	/// </summary>
	public static AnalysisState.SolveStatus GenerateMinimalCutSets(FaultTreeModel model, AnalysisState.SearchMode mode, int limit, ElementGroup cutSets)
	{
		if (cutSets.Entries.Count == 0)
		{
			return AnalysisState.SolveStatus.Success;
		}
		int[] flattened = new int[0];
		AnalysisState.SolveStatus status = FlattenGroups(cutSets, ref flattened);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		int[] workspace = ((mode != AnalysisState.SearchMode.FaultTree) ? new int[model.RbdPseudoEventCount()] : new int[model.PseudoEventCount()]);
		AnalysisState.SearchState state = default(AnalysisState.SearchState);
		state.Depth = cutSets.Entries.Count;
		state.Index = ((mode != AnalysisState.SearchMode.FaultTree) ? model.RbdPseudoEventCount() : model.PseudoEventCount());
		// The limit argument is passed through as Position. Callers in this file pass 0.
		state.Position = limit;
		state.Count = 0;
		int resultCount = 0;
		status = RemoveNonMinimalRows(state, flattened, workspace, ref resultCount);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		FillGroup(resultCount, flattened, cutSets);
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Stores a gate result in its failure and success pseudo events, either of which may be -1 to
	/// skip it. When total &gt; 1, the k-of-n binomial result replaces the raw values. The success
	/// event gets the complement probability with the same frequency. Each update is mirrored into
	/// CutSetRows when that table exists.
	/// </summary>
	public static void SetGateProbabilities(FaultTreeModel model, int failureIndex, int successIndex, double probability, double frequency, int total, int required)
	{
		if (failureIndex != -1)
		{
			FaultTreeNode node = model.GetPseudoEvent(failureIndex);
			MarkovRate rate;
			if (total > 1)
			{
				rate = CalculateKOfNProbability(total, required, probability, frequency);
				node.FirstParameter = rate.Numerator;
				node.SecondParameter = rate.Value;
			}
			else
			{
				node.FirstParameter = probability;
				node.SecondParameter = frequency;
			}
			if (CutSetRows != null)
			{
				CutSetRows[failureIndex].Probability = node.FirstParameter;
			}
			// Order stores 100000·log10(p) truncated to int. For example, p = 0.001 gives −300000.
			// A zero probability, which has no logarithm, gets −3000000, the value p = 1e-30 would
			// give.
			int logValue = -3000000;
			if (node.FirstParameter != 0.0)
			{
				logValue = (int)(100000.0 * Math.Log10(node.FirstParameter));
			}
			if (CutSetRows != null)
			{
				CutSetRows[failureIndex].Order = logValue;
			}
			if (CutSetRows != null)
			{
				CutSetRows[failureIndex].Frequency = node.SecondParameter;
			}
		}
		if (successIndex == -1)
		{
			return;
		}
		FaultTreeNode successNode = model.GetPseudoEvent(successIndex);
		MarkovRate successRate;
		if (total > 1)
		{
			successRate = CalculateKOfNProbability(total, required, probability, frequency);
			successNode.FirstParameter = 1.0 - successRate.Numerator;
			successNode.SecondParameter = successRate.Value;
		}
		else
		{
			successNode.FirstParameter = 1.0 - probability;
			successNode.SecondParameter = frequency;
		}
		if (CutSetRows != null)
		{
			CutSetRows[successIndex].Probability = successNode.FirstParameter;
		}
		int successLogValue = -3000000;
		if (successNode.FirstParameter != 0.0)
		{
			successLogValue = (int)(100000.0 * Math.Log10(successNode.FirstParameter));
		}
		if (CutSetRows != null)
		{
			CutSetRows[successIndex].Order = successLogValue;
		}
		if (CutSetRows != null)
		{
			CutSetRows[successIndex].Frequency = successNode.SecondParameter;
		}
	}

	/// <summary>
	/// Sets a block-diagram pseudo event's probability and frequency and mirrors them, with the
	/// same log-scaled Order, into CutSetRows. Voting blocks first go through
	/// CalculateVotingProbability using the component's Step and Divisor. An index of -1 does
	/// nothing.
	/// </summary>
	public static void SetEventProbability(FaultTreeModel model, int index, double probability, double frequency)
	{
		if (index != -1)
		{
			BlockGroup block = model.GetRbdPseudoEvent(index);
			if (block.Kind == BlockGroup.BlockKind.Block)
			{
				ComponentRecord component = model.GetRbdBlock(block.Index);
				if (component.EventType == AnalysisState.EventKind.Voting)
				{
					MarkovRate rate = CalculateVotingProbability(component.Step, component.Divisor, probability, frequency);
					block.Probability = rate.Numerator;
					block.Value = rate.Value;
				}
				else
				{
					block.Probability = probability;
					block.Value = frequency;
				}
			}
			else
			{
				block.Probability = probability;
				block.Value = frequency;
			}
			if (CutSetRows != null)
			{
				CutSetRows[index].Probability = block.Probability;
			}
			int logValue = -3000000;
			if (block.Probability != 0.0)
			{
				logValue = (int)(100000.0 * Math.Log10(block.Probability));
			}
			if (CutSetRows != null)
			{
				CutSetRows[index].Order = logValue;
			}
			if (CutSetRows != null)
			{
				CutSetRows[index].Frequency = block.Value;
			}
		}
	}

	/// <summary>
	/// Converts required into the count passed as failuresNeeded, as total − required + 1. For
	/// example, total 3 and required 2 pass 2.
	/// </summary>
	public static MarkovRate CalculateVotingProbability(int total, int required, double probability, double frequency)
	{
		int count = total;
		int failuresNeeded = total - required + 1;
		return CalculateBinomialDistribution(count, failuresNeeded, probability, frequency);
	}

	/// <summary>
	/// Unlike the voting variant, required is passed unchanged as the count.
	/// </summary>
	public static MarkovRate CalculateKOfNProbability(int total, int required, double probability, double frequency)
	{
		int count = total;
		int failuresNeeded = required;
		return CalculateBinomialDistribution(count, failuresNeeded, probability, frequency);
	}

	/// <summary>
	/// Combines a pseudo gate's inputs with the routine matching its logic type. Types not listed
	/// leave status Success without combining anything. After that the gate is optionally reduced,
	/// its result is written to the Column and Row pseudo events, and for a collapsed gate its
	/// Consequence sets are rebuilt. Any non-Success status returns at once.
	/// </summary>
	public static AnalysisState.SolveStatus EvaluateNode(FaultTreeModel model, int index, int option, bool reduce)
	{
		AnalysisState.SolveStatus status = AnalysisState.SolveStatus.Success;
		EventTreeBranch branch = model.GetPseudoGate(index);
		switch (branch.Logic)
		{
		case LogicGate.LogicType.Or:
		case LogicGate.LogicType.Null:
			status = ApplyCombinations(model, index, option);
			break;
		case LogicGate.LogicType.And:
		case LogicGate.LogicType.Inhibit:
		case LogicGate.LogicType.Priority:
			status = ApplyGroupedCombinations(model, index);
			break;
		case LogicGate.LogicType.Not:
			status = ApplySingleChoice(model, index);
			break;
		case LogicGate.LogicType.Xor:
			status = ApplyAllPairs(model, index);
			break;
		case LogicGate.LogicType.Vote:
			status = ApplyKCombinations(model, index);
			break;
		}
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		if (reduce)
		{
			ReduceGroup(model, index);
		}
		if (branch.Column != -1)
		{
			bool isBranch = false;
			// EtBranch and Consequence kinds are evaluated as branches by ComputeResult.
			if (branch.Kind == EventTreeBranch.EventKind.EtBranch || branch.Kind == EventTreeBranch.EventKind.Consequence)
			{
				isBranch = true;
			}
			DistributionParameters parameters = ComputeResult(model, isBranch, branch.TrueBranch);
			if (parameters.Status != AnalysisState.SolveStatus.Success)
			{
				return parameters.Status;
			}
			// Weight and Multiplicity become the total and required counts, so
			// SetGateProbabilities applies the k-of-n formula when Weight > 1.
			SetGateProbabilities(model, branch.Column, branch.Row, parameters.Mean, parameters.Variance, branch.Weight, branch.Multiplicity);
		}
		if (branch.IsCollapsed)
		{
			TimeInterval bounds = CreateNodeBounds(model, index);
			UndoState built = BuildSetsFromFamily(model, bounds, branch.TrueBranch);
			status = built.Status;
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
			branch.Consequence.CopyFrom(built.Data);
		}
		return status;
	}

	/// <summary>
	/// Chooses how to combine block-diagram inputs from the input count and Index:
	/// ResolveGateInputs when there are no inputs or Index is 1, MergeSequentially when Index
	/// equals the input count, and ProductOfCombinations otherwise. The gate's Start result is then
	/// written to its Column event.
	/// </summary>
	public static AnalysisState.SolveStatus EvaluateGate(FaultTreeModel model, int index)
	{
		AnalysisState.SolveStatus status = AnalysisState.SolveStatus.Success;
		Block block = model.GetRbdPseudoGate(index);
		if (block.Indices.Count == 0 || block.Index == 1)
		{
			status = ResolveGateInputs(model, index);
		}
		else if (block.Indices.Count == block.Index)
		{
			status = MergeSequentially(model, index);
		}
		else
		{
			status = ProductOfCombinations(model, index);
		}
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		if (block.Column != -1)
		{
			DistributionParameters parameters = ComputeSimpleResult(model, block.Start);
			if (parameters.Status != AnalysisState.SolveStatus.Success)
			{
				return parameters.Status;
			}
			SetEventProbability(model, block.Column, parameters.Mean, parameters.Variance);
		}
		return status;
	}

	/// <summary>
	/// Rebuilds the gate's Start sets. The block's own event is entered as a single-event cut set,
	/// or through the linked Level gate, and each extra index is added the same way. When there are
	/// inputs, the children's sets are combined one after another with MultiplySetsExact, merged
	/// with the own sets, and minimized. A hidden Standby component leaves Start impossible, and a
	/// hidden Parallel one marks it certain.
	/// </summary>
	public static AnalysisState.SolveStatus ResolveGateInputs(FaultTreeModel model, int index)
	{
		Block block = model.GetRbdPseudoGate(index);
		TimeInterval bounds = CreateLeafBounds(model, index);
		block.Start.Entries.Clear();
		if (block.Kind == Block.BlockKind.Block)
		{
			ComponentRecord component = model.GetRbdBlock(block.Depth);
			BlockGroup blockGroup = model.GetRbdPseudoEvent(block.Depth);
			if (!component.IsVisible && blockGroup.State == AnalysisState.EventState.Standby)
			{
				block.Start.IsEnabled = false;
			}
			else
			{
				if (!component.IsVisible && blockGroup.State == AnalysisState.EventState.Parallel)
				{
					block.Start.IsEnabled = true;
				}
				else if (block.Level != -1)
				{
					Block source = model.GetRbdPseudoGate(block.Level);
					// A linked gate without its own Column event lends its whole Start. Otherwise
					// the link is represented by this block's single event.
					if (source.Column == -1)
					{
						block.Start.CopyFrom(source.Start);
					}
					else
					{
						GroupItem cutSet = new GroupItem();
						cutSet.Indices.Add(block.Depth);
						block.Start.Entries.Add(cutSet);
					}
				}
				else
				{
					GroupItem cutSet = new GroupItem();
					cutSet.Indices.Add(block.Depth);
					block.Start.Entries.Add(cutSet);
				}
			}
		}
		else if (block.Kind == Block.BlockKind.RepeatBlock)
		{
			// Repeat blocks act through their parent component, so ParentId replaces Depth for the
			// visibility check and the event index.
			SeriesItem repeat = model.GetRbdRepeatBlock(block.Depth);
			ComponentRecord component = model.GetRbdBlock(repeat.ParentId);
			BlockGroup blockGroup = model.GetRbdPseudoEvent(repeat.ParentId);
			if (!component.IsVisible && blockGroup.State == AnalysisState.EventState.Standby)
			{
				block.Start.IsEnabled = false;
			}
			else
			{
				if (!component.IsVisible && blockGroup.State == AnalysisState.EventState.Parallel)
				{
					block.Start.IsEnabled = true;
				}
				else if (block.Level != -1)
				{
					Block source = model.GetRbdPseudoGate(block.Level);
					if (source.Column == -1)
					{
						block.Start.CopyFrom(source.Start);
					}
					else
					{
						GroupItem cutSet = new GroupItem();
						cutSet.Indices.Add(repeat.ParentId);
						block.Start.Entries.Add(cutSet);
					}
				}
				else
				{
					GroupItem cutSet = new GroupItem();
					cutSet.Indices.Add(repeat.ParentId);
					block.Start.Entries.Add(cutSet);
				}
			}
		}
		for (int i = 0; i < block.ExtraIndices.Count; i++)
		{
			GroupItem extra = new GroupItem();
			extra.Indices.Add(block.ExtraIndices[i]);
			block.Start.Entries.Add(extra);
		}
		if (block.Indices.Count == 0)
		{
			return AnalysisState.SolveStatus.Success;
		}
		for (int j = 0; j < block.Indices.Count; j++)
		{
			Block child = model.GetRbdPseudoGate(block.Indices[j]);
			// A child with no sets that is not certain can never occur, so the input combination
			// is skipped and Start keeps only its own entries.
			if (child.Start.Entries.Count == 0 && !child.Start.IsEnabled)
			{
				return AnalysisState.SolveStatus.Success;
			}
		}
		UndoState product = new UndoState();
		Block first = model.GetRbdPseudoGate(block.Indices[0]);
		product.Data.CopyFrom(first.Start);
		for (int k = 1; k < block.Indices.Count; k++)
		{
			Block next = model.GetRbdPseudoGate(block.Indices[k]);
			product = MultiplySetsExact(model, bounds, product.Data, next.Start);
			if (product.Status != AnalysisState.SolveStatus.Success)
			{
				return product.Status;
			}
			AnalysisState.SolveStatus status;
			// Contradictory-set removal runs after each combination step only when the model's
			// FilterRegex flag is set.
			if (!model.FilterRegex)
			{
				continue;
			}
			status = RemoveContradictorySets(model, product.Data);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		// The own and extra entries are merged only after the input product. Minimization then
		// drops any sets made redundant by the merge.
		product = UnionSets(product.Data, block.Start);
		AnalysisState.SolveStatus minimizeStatus = GenerateMinimalCutSets(model, AnalysisState.SearchMode.BlockDiagram, 0, product.Data);
		if (minimizeStatus != AnalysisState.SolveStatus.Success)
		{
			return minimizeStatus;
		}
		block.Start.CopyFrom(product.Data);
		return AnalysisState.SolveStatus.Success;
	}
}
