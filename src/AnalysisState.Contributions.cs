/*
 * Computes per-item contribution measures and overall totals for a group of cut sets, in three
 * variants that share the same inputs and the same output shape. Each method gets its item list
 * from GetMeasuresForScope and rates each cut set with ComputeGroupedTotals in Primary mode or
 * ComputeGroupedTotalsAlt otherwise. It credits items through CollectAffectedEntries links only
 * when useLinks is set and the mode is Primary, and through GetSingleTargetIndex per event in
 * every other case. ComputeShapleyContributions adds an alternating-sign expansion over
 * combinations of cut sets, capped by a model limit. ComputeMarginalContributions keeps only the
 * first-order sums. ComputeMultiplicativeContributions works with products of one minus each rate
 * and factors out the events shared by every cut set.
 */
using System.Collections.Generic;

internal partial class AnalysisState
{
	/// <summary>
	/// Returns Ratio0 1 for an enabled group and 0 for a group with no cut sets, leaving the items
	/// as fetched. Otherwise Ratio0 and Ratio1 are the first-order sums of Numerator and Value plus
	/// the expansion terms, and Ratio2 is Ratio1 over one minus Ratio0. Toggle0 tells whether the
	/// expansion covered every order or was ended by the scorer, and Toggle1 whether any subtracted
	/// order was reached. useFrequency makes item credits use rate.Value instead of rate.Numerator.
	/// </summary>
	public static ItemBuffer ComputeShapleyContributions(FaultTreeModel model, AnalysisState.SearchMode mode, ElementGroup group, bool useFrequency, bool useLinks)
	{
		ItemBuffer buffer = new ItemBuffer();
		// Items are indexed directly by event index and by target index below, so this list must
		// be long enough for every index those can produce.
		buffer.Items = AnalysisState.GetMeasuresForScope(mode, useLinks);
		buffer.Ratio0 = 1.0;
		ItemBuffer result;
		if (group.IsEnabled)
		{
			buffer.Ratio0 = 1.0;
			result = buffer;
		}
		else if (group.Entries.Count == 0)
		{
			buffer.Ratio0 = 0.0;
			result = buffer;
		}
		else
		{
			// hasBound and boundTotal are set only by the expansion; total and frequencyTotal
			// collect the first-order sums before it runs.
			bool hasBound = false;
			bool isComplete = false;
			double boundTotal = 0.0;
			double total = 0.0;
			double frequencyTotal = 0.0;
			bool skipExpansion = false;
			for (int i = 0; i < group.Entries.Count; i++)
			{
				MarkovRate rate;
				if (mode == AnalysisState.SearchMode.Primary)
				{
					rate = AnalysisState.ComputeGroupedTotals(model, group.Entries[i]);
				}
				else
				{
					rate = AnalysisState.ComputeGroupedTotalsAlt(model, group.Entries[i]);
				}
				// One cut set whose rate reports IsValid turns off the whole expansion, which
				// leaves Toggle0 and Toggle1 false.
				if (rate.IsValid)
				{
					skipExpansion = true;
				}
				total += rate.Numerator;
				frequencyTotal += rate.Value;
				if (useLinks && mode == AnalysisState.SearchMode.Primary)
				{
					// Every linked item gets the full cut-set rate in Metric1, and First or Second
					// links also get it in Metric5 or Metric6. This loop must finish before the
					// next one, because the next one reuses rate for the reduced sets.
					List<KindedValue> links = AnalysisState.CollectAffectedEntries(model, group.Entries[i]);
					for (int j = 0; j < links.Count; j++)
					{
						int index = links[j].Value;
						if (useFrequency)
						{
							buffer.Items[index].Metric1 += rate.Value;
						}
						else
						{
							buffer.Items[index].Metric1 += rate.Numerator;
						}
						if (links[j].Kind == KindedValue.RecordKind.First)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric5 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric5 += rate.Numerator;
							}
						}
						else if (links[j].Kind == KindedValue.RecordKind.Second)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric6 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric6 += rate.Numerator;
							}
						}
					}
					int count = group.Entries[i].Indices.Count;
					for (int k = 0; k < links.Count; k++)
					{
						int index = links[k].Value;
						// For each link, the cut set is rebuilt without the events linked to that
						// item and rated again. A First link adds that reduced rate to Metric2 and
						// a Second link adds it to Metric9. This path runs only in Primary mode,
						// so the reduced sets always use ComputeGroupedTotals.
						GroupItem reduced = new GroupItem();
						for (int l = 0; l < count; l++)
						{
							int eventIndex = group.Entries[i].Indices[l];
							model.GetPseudoEvent(eventIndex);
							if (!AnalysisState.IsLinkedTo(model, index, eventIndex))
							{
								reduced.Indices.Add(group.Entries[i].Indices[l]);
							}
						}
						rate = AnalysisState.ComputeGroupedTotals(model, reduced);
						if (links[k].Kind == KindedValue.RecordKind.First)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric2 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric2 += rate.Numerator;
							}
						}
						else if (links[k].Kind == KindedValue.RecordKind.Second)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric9 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric9 += rate.Numerator;
							}
						}
					}
				}
				else
				{
					int count = group.Entries[i].Indices.Count;
					// Events with no single target (-1) are credited to their own item. Otherwise
					// the cut set is credited to the target item in Metric6.
					for (int m = 0; m < count; m++)
					{
						// An item is credited once for each event that maps to it, so two events
						// with the same target add the rate twice.
						int eventIndex = group.Entries[i].Indices[m];
						int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
						if (target == -1)
						{
							if (useFrequency)
							{
								buffer.Items[eventIndex].Metric5 += rate.Value;
							}
							else
							{
								buffer.Items[eventIndex].Metric5 += rate.Numerator;
							}
							if (useFrequency)
							{
								buffer.Items[eventIndex].Metric1 += rate.Value;
							}
							else
							{
								buffer.Items[eventIndex].Metric1 += rate.Numerator;
							}
						}
						else
						{
							if (useFrequency)
							{
								buffer.Items[target].Metric6 += rate.Value;
							}
							else
							{
								buffer.Items[target].Metric6 += rate.Numerator;
							}
							if (useFrequency)
							{
								buffer.Items[target].Metric1 += rate.Value;
							}
							else
							{
								buffer.Items[target].Metric1 += rate.Numerator;
							}
						}
					}
					// Each event in turn is left out and the remaining events are rated. The
					// leave-one-out rate goes to the event's own Metric2, or to its target's
					// Metric9. This pass overwrites rate, so it must come after the pass above.
					for (int n = 0; n < count; n++)
					{
						int eventIndex = group.Entries[i].Indices[n];
						GroupItem reduced = new GroupItem();
						for (int other = 0; other < count; other++)
						{
							if (other != n)
							{
								reduced.Indices.Add(group.Entries[i].Indices[other]);
							}
						}
						if (mode == AnalysisState.SearchMode.Primary)
						{
							rate = AnalysisState.ComputeGroupedTotals(model, reduced);
						}
						else
						{
							rate = AnalysisState.ComputeGroupedTotalsAlt(model, reduced);
						}
						int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
						if (target == -1)
						{
							if (useFrequency)
							{
								buffer.Items[eventIndex].Metric2 += rate.Value;
							}
							else
							{
								buffer.Items[eventIndex].Metric2 += rate.Numerator;
							}
						}
						else if (useFrequency)
						{
							buffer.Items[target].Metric9 += rate.Value;
						}
						else
						{
							buffer.Items[target].Metric9 += rate.Numerator;
						}
					}
				}
			}
			// The first loop only decides how many orders fit. For order k it forms the binomial
			// count C(n, k) in doubles and stops at the first order whose count is above
			// combinationLimit, marking the result incomplete.
			if (!skipExpansion)
			{
				bool hasFixedFailure;
				bool hasSpecial;
				int combinationLimit;
				// Primary mode takes the limit from BuildPriority and checks both event flags; the
				// other mode takes OptionCount and always passes no fixed-failure flag.
				if (mode == AnalysisState.SearchMode.Primary)
				{
					hasFixedFailure = AnalysisState.ContainsFixedFailureEvent(model, group);
					hasSpecial = AnalysisState.ContainsSpecialEvent(model, group);
					combinationLimit = model.BuildPriority;
				}
				else
				{
					hasFixedFailure = false;
					hasSpecial = AnalysisState.ContainsExtendedSpecialEvent(model, group);
					combinationLimit = model.OptionCount;
				}
				isComplete = true;
				int lastOrder = 0;
				bool subtract = false;
				bool dropLast = false;
				int entryCount = group.Entries.Count;
				for (int order = 2; order <= entryCount; order++)
				{
					// Example with 6 cut sets: order 2 gives 6*5/2 = 15 and order 3 gives
					// 6*5*4/(2*3) = 20. A limit of 15 accepts order 2, stops at order 3 and leaves
					// lastOrder at 2.
					double combinations = 1.0;
					for (int factor = entryCount; factor > entryCount - order; factor--)
					{
						combinations *= (double)factor;
					}
					for (int divisor = 2; divisor <= order; divisor++)
					{
						combinations /= (double)divisor;
					}
					if (combinations > (double)combinationLimit)
					{
						isComplete = false;
						break;
					}
					// subtract flips once per accepted order, so after the loop it is true exactly
					// when lastOrder is even. If no order fits, lastOrder stays 0 and the second
					// loop does nothing.
					if (!subtract)
					{
						subtract = true;
					}
					else
					{
						subtract = false;
					}
					lastOrder = order;
				}
				// dropLast is set when the accepted orders end on an even, subtracted order that
				// is short of the full count. In the example above, lastOrder 2 of 6 sets it.
				if (subtract && lastOrder < entryCount)
				{
					dropLast = true;
				}
				else
				{
					dropLast = false;
				}
				// Reset so that the second loop follows the same parity: order 2 subtracts, order
				// 3 adds, and so on.
				subtract = false;
				for (int order = 2; order <= lastOrder; order++)
				{
					ItemState state;
					if (mode == AnalysisState.SearchMode.Primary)
					{
						// The scorer's Ratio0, Ratio1 and Items are added or subtracted below
						// according to the order's parity. Only the Primary scorer receives
						// useFrequency and useLinks.
						state = AnalysisState.ScoreCombinationsWeighted(model, order, hasFixedFailure, hasSpecial, group, useFrequency, useLinks);
					}
					else
					{
						state = AnalysisState.ScoreCombinationsSimple(model, order, hasSpecial, group);
					}
					// A set Toggle0 from the scorer ends the expansion at this order, before that
					// order's terms are applied, and marks the result complete.
					if (state.Toggle0)
					{
						isComplete = true;
						break;
					}
					if (!subtract)
					{
						subtract = true;
					}
					else
					{
						subtract = false;
					}
					// With dropLast, the final even order is left out of total, frequencyTotal and
					// the item metrics, so those values end on the last added order. In the
					// example, the order-2 term is never subtracted.
					if (!subtract)
					{
						total += state.Ratio0;
					}
					else if (!dropLast || order < lastOrder)
					{
						total -= state.Ratio0;
					}
					if (!subtract)
					{
						frequencyTotal += state.Ratio1;
					}
					else if (!dropLast || order < lastOrder)
					{
						frequencyTotal -= state.Ratio1;
					}
					if (!subtract)
					{
						for (int p = 0; p < state.Items.Count; p++)
						{
							buffer.Items[p].Metric1 += state.Items[p].Metric1;
							buffer.Items[p].Metric5 += state.Items[p].Metric5;
							buffer.Items[p].Metric6 += state.Items[p].Metric6;
							buffer.Items[p].Metric9 += state.Items[p].Metric9;
							buffer.Items[p].Metric2 += state.Items[p].Metric2;
						}
					}
					else if (!dropLast || order < lastOrder)
					{
						for (int q = 0; q < state.Items.Count; q++)
						{
							buffer.Items[q].Metric1 -= state.Items[q].Metric1;
							buffer.Items[q].Metric5 -= state.Items[q].Metric5;
							buffer.Items[q].Metric6 -= state.Items[q].Metric6;
							buffer.Items[q].Metric9 -= state.Items[q].Metric9;
							buffer.Items[q].Metric2 -= state.Items[q].Metric2;
						}
					}
					// boundTotal copies total after each subtracted order. For a dropped final
					// order it takes the term off here instead, so Offset0 has that order
					// subtracted while Ratio0 does not. For example, total 0.05 with an order-2
					// term of 0.004 gives Ratio0 0.05 and Offset0 0.046.
					if (subtract)
					{
						boundTotal = total;
						if (dropLast && order == lastOrder)
						{
							boundTotal -= state.Ratio0;
						}
						hasBound = true;
					}
				}
			}
			// Metric9 holds the values credited to linked targets. It is taken off both
			// Metric1 and Metric2 after all orders, so the expansion terms are adjusted
			// as well.
			for (int r = 0; r < buffer.Items.Count; r++)
			{
				buffer.Items[r].Metric1 -= buffer.Items[r].Metric9;
				buffer.Items[r].Metric2 -= buffer.Items[r].Metric9;
			}
			buffer.Ratio0 = total;
			buffer.Ratio1 = frequencyTotal;
			buffer.Toggle1 = hasBound;
			buffer.Toggle0 = isComplete;
			buffer.Offset0 = boundTotal;
			// For example, a frequency total of 0.01 and a total of 0.2 give Ratio2 = 0.01 / 0.8 =
			// 0.0125. When total is exactly 1, Ratio2 is not set here.
			double survival = 1.0 - total;
			if (survival != 0.0)
			{
				buffer.Ratio2 = frequencyTotal / survival;
			}
			result = buffer;
		}
		return result;
	}

	/// <summary>
	/// Uses the same first-order crediting as ComputeShapleyContributions, including the Metric9
	/// correction, but with no combination expansion. Ratio0 and Ratio1 are therefore plain sums
	/// over the cut sets, and Toggle0, Toggle1 and Offset0 are not set. Returns Ratio0 1 for an
	/// enabled group and 0 for a group with no cut sets.
	/// </summary>
	public static ItemBuffer ComputeMarginalContributions(FaultTreeModel model, AnalysisState.SearchMode mode, ElementGroup group, bool useFrequency, bool useLinks)
	{
		ItemBuffer buffer = new ItemBuffer();
		buffer.Items = AnalysisState.GetMeasuresForScope(mode, useLinks);
		buffer.Ratio0 = 1.0;
		ItemBuffer result;
		if (group.IsEnabled)
		{
			buffer.Ratio0 = 1.0;
			result = buffer;
		}
		else if (group.Entries.Count == 0)
		{
			buffer.Ratio0 = 0.0;
			result = buffer;
		}
		else
		{
			double total = 0.0;
			double frequencyTotal = 0.0;
			for (int i = 0; i < group.Entries.Count; i++)
			{
				MarkovRate rate;
				if (mode == AnalysisState.SearchMode.Primary)
				{
					rate = AnalysisState.ComputeGroupedTotals(model, group.Entries[i]);
				}
				else
				{
					rate = AnalysisState.ComputeGroupedTotalsAlt(model, group.Entries[i]);
				}
				total += rate.Numerator;
				frequencyTotal += rate.Value;
				if (useLinks && mode == AnalysisState.SearchMode.Primary)
				{
					// Linked items get the full rate in Metric1 and, by kind, in Metric5 or
					// Metric6. The loop below reuses rate for the reduced sets, so these two loops
					// must stay in this order.
					List<KindedValue> links = AnalysisState.CollectAffectedEntries(model, group.Entries[i]);
					for (int j = 0; j < links.Count; j++)
					{
						int index = links[j].Value;
						if (useFrequency)
						{
							buffer.Items[index].Metric1 += rate.Value;
						}
						else
						{
							buffer.Items[index].Metric1 += rate.Numerator;
						}
						if (links[j].Kind == KindedValue.RecordKind.First)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric5 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric5 += rate.Numerator;
							}
						}
						else if (links[j].Kind == KindedValue.RecordKind.Second)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric6 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric6 += rate.Numerator;
							}
						}
					}
					int count = group.Entries[i].Indices.Count;
					// A First link adds the rate of the cut set without the item's linked events
					// to Metric2; a Second link adds it to Metric9.
					for (int k = 0; k < links.Count; k++)
					{
						int index = links[k].Value;
						GroupItem reduced = new GroupItem();
						for (int l = 0; l < count; l++)
						{
							int eventIndex = group.Entries[i].Indices[l];
							model.GetPseudoEvent(eventIndex);
							if (!AnalysisState.IsLinkedTo(model, index, eventIndex))
							{
								reduced.Indices.Add(group.Entries[i].Indices[l]);
							}
						}
						rate = AnalysisState.ComputeGroupedTotals(model, reduced);
						if (links[k].Kind == KindedValue.RecordKind.First)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric2 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric2 += rate.Numerator;
							}
						}
						else if (links[k].Kind == KindedValue.RecordKind.Second)
						{
							if (useFrequency)
							{
								buffer.Items[index].Metric9 += rate.Value;
							}
							else
							{
								buffer.Items[index].Metric9 += rate.Numerator;
							}
						}
					}
				}
				else
				{
					// Without links, each event credits its own item, or its single target if it
					// has one, once per event.
					int count = group.Entries[i].Indices.Count;
					for (int m = 0; m < count; m++)
					{
						int eventIndex = group.Entries[i].Indices[m];
						int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
						if (target == -1)
						{
							if (useFrequency)
							{
								buffer.Items[eventIndex].Metric5 += rate.Value;
							}
							else
							{
								buffer.Items[eventIndex].Metric5 += rate.Numerator;
							}
							if (useFrequency)
							{
								buffer.Items[eventIndex].Metric1 += rate.Value;
							}
							else
							{
								buffer.Items[eventIndex].Metric1 += rate.Numerator;
							}
						}
						else
						{
							if (useFrequency)
							{
								buffer.Items[target].Metric6 += rate.Value;
							}
							else
							{
								buffer.Items[target].Metric6 += rate.Numerator;
							}
							if (useFrequency)
							{
								buffer.Items[target].Metric1 += rate.Value;
							}
							else
							{
								buffer.Items[target].Metric1 += rate.Numerator;
							}
						}
					}
					// Leave-one-out rates: the cut set without this event is rated, and the result
					// goes to the event's Metric2 or to its target's Metric9.
					for (int n = 0; n < count; n++)
					{
						int eventIndex = group.Entries[i].Indices[n];
						GroupItem reduced = new GroupItem();
						for (int other = 0; other < count; other++)
						{
							if (other != n)
							{
								reduced.Indices.Add(group.Entries[i].Indices[other]);
							}
						}
						if (mode == AnalysisState.SearchMode.Primary)
						{
							rate = AnalysisState.ComputeGroupedTotals(model, reduced);
						}
						else
						{
							rate = AnalysisState.ComputeGroupedTotalsAlt(model, reduced);
						}
						int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
						if (target == -1)
						{
							if (useFrequency)
							{
								buffer.Items[eventIndex].Metric2 += rate.Value;
							}
							else
							{
								buffer.Items[eventIndex].Metric2 += rate.Numerator;
							}
						}
						else if (useFrequency)
						{
							buffer.Items[target].Metric9 += rate.Value;
						}
						else
						{
							buffer.Items[target].Metric9 += rate.Numerator;
						}
					}
				}
			}
			// As in the Shapley variant, Metric9 is taken off Metric1 and Metric2 only after every
			// cut set has been processed.
			for (int r = 0; r < buffer.Items.Count; r++)
			{
				buffer.Items[r].Metric1 -= buffer.Items[r].Metric9;
				buffer.Items[r].Metric2 -= buffer.Items[r].Metric9;
			}
			buffer.Ratio0 = total;
			buffer.Ratio1 = frequencyTotal;
			// Ratio2 is left unset when total is exactly 1.
			double survival = 1.0 - total;
			if (survival != 0.0)
			{
				buffer.Ratio2 = frequencyTotal / survival;
			}
			result = buffer;
		}
		return result;
	}

	/// <summary>
	/// Treats the cut sets as combining by product. The top value is one minus the product of one
	/// minus each cut set's rate, computed after the events found in every cut set are removed;
	/// their joint rate is then multiplied back in. Without frequency, item measures come from
	/// ratios of products over the cut sets that touch the item. With frequency, they come from
	/// sums of each rate.Value weighted by the survivals of the other cut sets. Returns Ratio0 1
	/// for an enabled group and 0 for a group with no cut sets.
	/// </summary>
	public static ItemBuffer ComputeMultiplicativeContributions(FaultTreeModel model, AnalysisState.SearchMode mode, ElementGroup group, bool useFrequency, bool useLinks)
	{
		ItemBuffer buffer = new ItemBuffer();
		buffer.Items = AnalysisState.GetMeasuresForScope(mode, useLinks);
		ItemBuffer result;
		if (group.IsEnabled)
		{
			buffer.Ratio0 = 1.0;
			result = buffer;
		}
		else if (group.Entries.Count == 0)
		{
			buffer.Ratio0 = 0.0;
			result = buffer;
		}
		else
		{
			// Fields used as products start at 1, the empty product. In frequency mode,
			// Metric5, Metric6 and Metric2 are sums instead and keep their starting
			// value.
			if (!useFrequency)
			{
				for (int i = 0; i < buffer.Items.Count; i++)
				{
					buffer.Items[i].Metric5 = 1.0;
					buffer.Items[i].Metric6 = 1.0;
					buffer.Items[i].Metric2 = 1.0;
					buffer.Items[i].Metric10 = 1.0;
					buffer.Items[i].Metric11 = 1.0;
					buffer.Items[i].Metric12 = 1.0;
				}
			}
			else
			{
				for (int j = 0; j < buffer.Items.Count; j++)
				{
					buffer.Items[j].Metric10 = 1.0;
					buffer.Items[j].Metric11 = 1.0;
					buffer.Items[j].Metric12 = 1.0;
				}
			}
			GroupItem common = new GroupItem();
			// common holds the events shared by every cut set. When it is empty, nothing is
			// factored out and each remainder is the cut set itself.
			common = AnalysisState.IntersectCutSets(group);
			MarkovRate commonRate = new MarkovRate();
			if (common.Indices.Count > 0)
			{
				if (mode == AnalysisState.SearchMode.Primary)
				{
					commonRate = AnalysisState.ComputeGroupedTotals(model, common);
				}
				else
				{
					commonRate = AnalysisState.ComputeGroupedTotalsAlt(model, common);
				}
			}
			// product multiplies the survivals of the remainders and drives Ratio0. fullProduct
			// multiplies the survivals of the whole cut sets and drives the frequency sums.
			double product = 1.0;
			double fullProduct = 1.0;
			for (int k = 0; k < group.Entries.Count; k++)
			{
				MarkovRate rate;
				if (mode == AnalysisState.SearchMode.Primary)
				{
					rate = AnalysisState.ComputeGroupedTotals(model, group.Entries[k]);
				}
				else
				{
					rate = AnalysisState.ComputeGroupedTotalsAlt(model, group.Entries[k]);
				}
				// fullProduct uses the whole cut set's rate, read before rate is replaced by the
				// remainder's rate.
				fullProduct *= 1.0 - rate.Numerator;
				GroupItem remainder;
				if (common.Indices.Count > 0)
				{
					// From here to the end of this iteration, rate is the remainder's rate, so
					// every item credit uses remainders.
					remainder = AnalysisState.SubtractCutSet(group.Entries[k], common);
					if (mode == AnalysisState.SearchMode.Primary)
					{
						rate = AnalysisState.ComputeGroupedTotals(model, remainder);
					}
					else
					{
						rate = AnalysisState.ComputeGroupedTotalsAlt(model, remainder);
					}
				}
				else
				{
					remainder = group.Entries[k];
				}
				int count = remainder.Indices.Count;
				// Ratio0 collects a plain sum, which is kept only if product stays exactly 1.
				buffer.Ratio0 += rate.Numerator;
				product *= 1.0 - rate.Numerator;
				if (!useFrequency)
				{
					if (useLinks && mode == AnalysisState.SearchMode.Primary)
					{
						// Links are collected from the remainder, so the common events produce no
						// links here.
						List<KindedValue> links = AnalysisState.CollectAffectedEntries(model, remainder);
						for (int l = 0; l < links.Count; l++)
						{
							int index = links[l].Value;
							if (links[l].Kind == KindedValue.RecordKind.First)
							{
								buffer.Items[index].Metric5 *= 1.0 - rate.Numerator;
							}
							else if (links[l].Kind == KindedValue.RecordKind.Second)
							{
								buffer.Items[index].Metric6 *= 1.0 - rate.Numerator;
							}
							// Metric10 gathers the survivals of all cut sets touching an item.
							// Metric11 and Metric12 gather the survivals of the same cut sets
							// with that item's events taken out.
							buffer.Items[index].Metric10 *= 1.0 - rate.Numerator;
						}
						// For each link, the remainder is rated without the item's linked events.
						// First links multiply that survival into Metric2 and Metric11, and Second
						// links multiply it into Metric12. rate is overwritten here, so the loop
						// above must run first.
						for (int m = 0; m < links.Count; m++)
						{
							int index = links[m].Value;
							GroupItem reduced = new GroupItem();
							for (int n = 0; n < count; n++)
							{
								int eventIndex = remainder.Indices[n];
								model.GetPseudoEvent(eventIndex);
								if (!AnalysisState.IsLinkedTo(model, index, eventIndex))
								{
									reduced.Indices.Add(remainder.Indices[n]);
								}
							}
							rate = AnalysisState.ComputeGroupedTotals(model, reduced);
							if (links[m].Kind == KindedValue.RecordKind.First)
							{
								buffer.Items[index].Metric2 *= 1.0 - rate.Numerator;
								buffer.Items[index].Metric11 *= 1.0 - rate.Numerator;
							}
							else if (links[m].Kind == KindedValue.RecordKind.Second)
							{
								buffer.Items[index].Metric12 *= 1.0 - rate.Numerator;
							}
						}
					}
					else
					{
						// Without links, each event's own item, or its target, multiplies the
						// remainder survival into Metric5 or Metric6 and into Metric10, once per
						// event.
						for (int t = 0; t < count; t++)
						{
							int eventIndex = remainder.Indices[t];
							int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
							if (target == -1)
							{
								buffer.Items[eventIndex].Metric5 *= 1.0 - rate.Numerator;
								buffer.Items[eventIndex].Metric10 *= 1.0 - rate.Numerator;
							}
							else
							{
								buffer.Items[target].Metric6 *= 1.0 - rate.Numerator;
								buffer.Items[target].Metric10 *= 1.0 - rate.Numerator;
							}
						}
						// Leave-one-out survivals: an event with no target multiplies into its own
						// Metric2 and Metric11, and an event with a target multiplies into the
						// target's Metric12.
						for (int w = 0; w < count; w++)
						{
							int eventIndex = remainder.Indices[w];
							GroupItem reduced = new GroupItem();
							for (int other = 0; other < count; other++)
							{
								if (other != w)
								{
									reduced.Indices.Add(remainder.Indices[other]);
								}
							}
							if (mode == AnalysisState.SearchMode.Primary)
							{
								rate = AnalysisState.ComputeGroupedTotals(model, reduced);
							}
							else
							{
								rate = AnalysisState.ComputeGroupedTotalsAlt(model, reduced);
							}
							int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
							if (target == -1)
							{
								buffer.Items[eventIndex].Metric2 *= 1.0 - rate.Numerator;
								buffer.Items[eventIndex].Metric11 *= 1.0 - rate.Numerator;
							}
							else
							{
								buffer.Items[target].Metric12 *= 1.0 - rate.Numerator;
							}
						}
					}
				}
			}
			// Ratio1 adds each cut set's Value times the survivals of all the other cut sets,
			// found by dividing fullProduct by the cut set's own survival. For example, rates 0.1
			// and 0.2 give fullProduct 0.72, so the first cut set adds its Value times 0.72/0.9 =
			// 0.8. A cut set with survival of exactly 0 adds nothing.
			for (int e = 0; e < group.Entries.Count; e++)
			{
				int count = group.Entries[e].Indices.Count;
				MarkovRate rate;
				if (mode == AnalysisState.SearchMode.Primary)
				{
					rate = AnalysisState.ComputeGroupedTotals(model, group.Entries[e]);
				}
				else
				{
					rate = AnalysisState.ComputeGroupedTotalsAlt(model, group.Entries[e]);
				}
				double survival = 1.0 - rate.Numerator;
				if (survival != 0.0)
				{
					buffer.Ratio1 += rate.Value * fullProduct / survival;
				}
				// The item sums run only in frequency mode; in product mode this loop only builds
				// Ratio1.
				if (useFrequency)
				{
					if (useLinks && mode == AnalysisState.SearchMode.Primary)
					{
						List<KindedValue> links = AnalysisState.CollectAffectedEntries(model, group.Entries[e]);
						if (survival != 0.0)
						{
							for (int l = 0; l < links.Count; l++)
							{
								int index = links[l].Value;
								buffer.Items[index].Metric1 += rate.Value * fullProduct / survival;
								if (links[l].Kind == KindedValue.RecordKind.First)
								{
									buffer.Items[index].Metric5 += rate.Value * fullProduct / survival;
								}
								else if (links[l].Kind == KindedValue.RecordKind.Second)
								{
									buffer.Items[index].Metric6 += rate.Value * fullProduct / survival;
								}
							}
						}
						// Each linked item adds the reduced set's Value, weighted the same way, to
						// Metric13 (First) or Metric14 (Second), and multiplies the matching
						// reduced survival into Metric11 or Metric12.
						for (int m = 0; m < links.Count; m++)
						{
							int index = links[m].Value;
							GroupItem reduced = new GroupItem();
							for (int n = 0; n < count; n++)
							{
								int eventIndex = group.Entries[e].Indices[n];
								model.GetPseudoEvent(eventIndex);
								if (!AnalysisState.IsLinkedTo(model, index, eventIndex))
								{
									reduced.Indices.Add(group.Entries[e].Indices[n]);
								}
							}
							if (mode == AnalysisState.SearchMode.Primary)
							{
								rate = AnalysisState.ComputeGroupedTotals(model, reduced);
							}
							else
							{
								rate = AnalysisState.ComputeGroupedTotalsAlt(model, reduced);
							}
							double reducedSurvival = 1.0 - rate.Numerator;
							// In frequency mode, Metric10 uses whole cut sets rather than remainders,
							// because no common factor is taken out on this path.
							buffer.Items[index].Metric10 *= survival;
							if (links[m].Kind == KindedValue.RecordKind.First)
							{
								if (reducedSurvival != 0.0)
								{
									buffer.Items[index].Metric13 += rate.Value * fullProduct / reducedSurvival;
								}
								buffer.Items[index].Metric11 *= reducedSurvival;
							}
							else if (links[m].Kind == KindedValue.RecordKind.Second)
							{
								if (reducedSurvival != 0.0)
								{
									buffer.Items[index].Metric14 += rate.Value * fullProduct / reducedSurvival;
								}
								buffer.Items[index].Metric12 *= reducedSurvival;
							}
						}
					}
					else
					{
						if (survival != 0.0)
						{
							for (int t = 0; t < count; t++)
							{
								int eventIndex = group.Entries[e].Indices[t];
								int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
								if (target == -1)
								{
									buffer.Items[eventIndex].Metric5 += rate.Value * fullProduct / survival;
									buffer.Items[eventIndex].Metric1 += rate.Value * fullProduct / survival;
								}
								else
								{
									buffer.Items[target].Metric6 += rate.Value * fullProduct / survival;
									buffer.Items[target].Metric1 += rate.Value * fullProduct / survival;
								}
							}
						}
						// Leave-one-out sets feed the event's own Metric13 and Metric11, or the
						// target's Metric14 and Metric12, while Metric10 takes the whole cut set's
						// survival once per event.
						for (int w = 0; w < count; w++)
						{
							int eventIndex = group.Entries[e].Indices[w];
							GroupItem reduced = new GroupItem();
							for (int other = 0; other < count; other++)
							{
								if (other != w)
								{
									reduced.Indices.Add(group.Entries[e].Indices[other]);
								}
							}
							if (mode == AnalysisState.SearchMode.Primary)
							{
								rate = AnalysisState.ComputeGroupedTotals(model, reduced);
							}
							else
							{
								rate = AnalysisState.ComputeGroupedTotalsAlt(model, reduced);
							}
							double reducedSurvival = 1.0 - rate.Numerator;
							int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
							if (target == -1)
							{
								if (reducedSurvival != 0.0)
								{
									buffer.Items[eventIndex].Metric13 += rate.Value * fullProduct / reducedSurvival;
								}
								buffer.Items[eventIndex].Metric10 *= survival;
								buffer.Items[eventIndex].Metric11 *= reducedSurvival;
							}
							else
							{
								if (reducedSurvival != 0.0)
								{
									buffer.Items[target].Metric14 += rate.Value * fullProduct / reducedSurvival;
								}
								buffer.Items[target].Metric10 *= survival;
								buffer.Items[target].Metric12 *= reducedSurvival;
							}
						}
					}
				}
			}
			// Example: remainder rates 0.1 and 0.2 give product 0.72 and Ratio0 0.28, where the
			// kept sum would have been 0.3.
			if (product != 1.0)
			{
				buffer.Ratio0 = 1.0 - product;
			}
			// unscaledTotal keeps the top value before the common factor is applied, because the
			// links branch below needs it.
			double unscaledTotal = buffer.Ratio0;
			if (common.Indices.Count > 0)
			{
				// With a common rate of 0.1, the 0.28 above becomes 0.028.
				buffer.Ratio0 *= commonRate.Numerator;
			}
			for (int i = 0; i < buffer.Items.Count; i++)
			{
				if (!useFrequency)
				{
					if (buffer.Items[i].Metric10 != 0.0)
					{
						// Dividing by Metric10 removes the factors of the cut sets that hold the item,
						// and multiplying by Metric12 puts back their reduced forms. The result
						// is the change in product when the item's events are taken as certain. An
						// item with Metric10 0 keeps its earlier value.
						buffer.Items[i].Metric1 = product * buffer.Items[i].Metric12 / buffer.Items[i].Metric10 - product;
					}
					// Metric2 is the product change between the item's reduced survivals in
					// Metric12 and Metric11. An item touched by no cut set keeps Metric10,
					// Metric11 and Metric12 at 1, so it gets 0 for both Metric1 and Metric2.
					if (buffer.Items[i].Metric10 != 0.0)
					{
						buffer.Items[i].Metric2 = product * (buffer.Items[i].Metric12 - buffer.Items[i].Metric11) / buffer.Items[i].Metric10;
					}
					// Metric5 and Metric6 divide out the survivals collected for the item. For
					// example, product 0.72 and Metric5 0.9 give 0.8 - 0.72 = 0.08. An untouched
					// item's 1 gives 0, and a product that reached 0 stays 0.
					if (buffer.Items[i].Metric5 != 0.0)
					{
						buffer.Items[i].Metric5 = product / buffer.Items[i].Metric5 - product;
					}
					if (buffer.Items[i].Metric6 != 0.0)
					{
						buffer.Items[i].Metric6 = product / buffer.Items[i].Metric6 - product;
					}
					// Outside the links mode, the common factor is applied here by simple scaling;
					// in the links branch below it is folded in instead.
					if (!useLinks && common.Indices.Count > 0)
					{
						buffer.Items[i].Metric1 *= commonRate.Numerator;
						buffer.Items[i].Metric5 *= commonRate.Numerator;
						buffer.Items[i].Metric6 *= commonRate.Numerator;
						buffer.Items[i].Metric2 *= commonRate.Numerator;
					}
				}
				// The frequency measures use the whole cut sets and are never scaled by the common
				// rate.
				if (useFrequency)
				{
					if (buffer.Items[i].Metric10 != 0.0)
					{
						// Frequency measures combine the sums of the reduced sets with the
						// survival ratios. Metric1 is read here before it is overwritten on
						// the next line, so the two statements must stay in this order.
						buffer.Items[i].Metric2 = buffer.Items[i].Metric13 * buffer.Items[i].Metric11 / buffer.Items[i].Metric10 - buffer.Items[i].Metric14 * buffer.Items[i].Metric12 / buffer.Items[i].Metric10 + (buffer.Ratio1 - buffer.Items[i].Metric1) * (buffer.Items[i].Metric11 - buffer.Items[i].Metric12) / buffer.Items[i].Metric10;
					}
					if (buffer.Items[i].Metric10 != 0.0)
					{
						// Metric1 becomes Ratio1 minus the Second-link sum and the leftover
						// frequency, both scaled by Metric12 over Metric10. An item whose Metric10
						// is 0 keeps its summed value.
						buffer.Items[i].Metric1 = buffer.Ratio1 - buffer.Items[i].Metric14 * buffer.Items[i].Metric12 / buffer.Items[i].Metric10 - (buffer.Ratio1 - buffer.Items[i].Metric1) * buffer.Items[i].Metric12 / buffer.Items[i].Metric10;
					}
				}
			}
			if (!useFrequency)
			{
				if (useLinks && mode == AnalysisState.SearchMode.Primary)
				{
					bool[] handled = new bool[buffer.Items.Count];
					for (int i = 0; i < buffer.Items.Count; i++)
					{
						handled[i] = false;
					}
					List<KindedValue> commonLinks = AnalysisState.CollectAffectedEntries(model, common);
					// For each item linked to a common event, both factors multiply the
					// FirstParameter of the common events not linked to that item. A linked event
					// with a Failure outcome forces failureFactor to 0, and one with a Success
					// outcome forces successFactor to 0. excluded is the unscaled top minus the
					// item's unscaled Metric1.
					for (int c = 0; c < commonLinks.Count; c++)
					{
						int index = commonLinks[c].Value;
						double failureFactor = 1.0;
						double successFactor = 1.0;
						for (int g = 0; g < common.Indices.Count; g++)
						{
							int eventIndex = common.Indices[g];
							FaultTreeNode node = model.GetPseudoEvent(eventIndex);
							if (AnalysisState.IsLinkedTo(model, index, eventIndex))
							{
								if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
								{
									failureFactor = 0.0;
								}
								if (node.Outcome == FaultTreeNode.OutcomeKind.Success)
								{
									successFactor = 0.0;
								}
							}
							else
							{
								failureFactor *= node.FirstParameter;
								successFactor *= node.FirstParameter;
							}
						}
						// Example: unscaledTotal 0.28, Metric1 0.08 and Metric2 0.05 give excluded
						// 0.2 and included 0.25. With both factors 0.1 and Ratio0 0.028, Metric1
						// becomes 0.008 and Metric2 becomes 0.005.
						double excluded = unscaledTotal - buffer.Items[index].Metric1;
						double included = excluded + buffer.Items[index].Metric2;
						buffer.Items[index].Metric1 = buffer.Ratio0 - failureFactor * excluded;
						buffer.Items[index].Metric2 = successFactor * included - failureFactor * excluded;
						handled[index] = true;
					}
					// Items not linked to any common event get the same formulas with
					// commonRate.Numerator as both factors, updating the entry named by
					// Items[i].Index. Nothing is done here when common is empty.
					if (common.Indices.Count > 0)
					{
						for (int i = 0; i < buffer.Items.Count; i++)
						{
							if (!handled[i])
							{
								int index = buffer.Items[i].Index;
								double excluded = unscaledTotal - buffer.Items[index].Metric1;
								double included = excluded + buffer.Items[index].Metric2;
								buffer.Items[index].Metric1 = buffer.Ratio0 - commonRate.Numerator * excluded;
								buffer.Items[index].Metric2 = commonRate.Numerator * included - commonRate.Numerator * excluded;
							}
						}
					}
				}
				else
				{
					// Every cut set holds a common event, so its contribution equals the top
					// value. Metric2 is the top value with that event taken as certain: with p
					// = 0.1 and a top of 0.002, it gives 0.02.
					for (int i = 0; i < common.Indices.Count; i++)
					{
						int eventIndex = common.Indices[i];
						int target = AnalysisState.GetSingleTargetIndex(mode, model, eventIndex);
						if (target == -1)
						{
							FaultTreeNode node = model.GetPseudoEvent(eventIndex);
							buffer.Items[eventIndex].Metric1 = buffer.Ratio0;
							if (node.FirstParameter != 0.0)
							{
								buffer.Items[eventIndex].Metric2 = buffer.Ratio0 / node.FirstParameter;
							}
						}
						else if (target != -1 && commonRate.Numerator != 0.0 && mode == AnalysisState.SearchMode.Primary)
						{
							FaultTreeNode node = model.GetPseudoEvent(target);
							if (node.FirstParameter != 1.0)
							{
								buffer.Items[target].Metric1 = buffer.Ratio0 - buffer.Ratio0 / (1.0 - node.FirstParameter);
								buffer.Items[target].Metric2 = -buffer.Ratio0 / (1.0 - node.FirstParameter);
							}
						}
					}
				}
			}
			// As in the other variants, Ratio2 is left unset when Ratio0 is exactly 1.
			double finalSurvival = 1.0 - buffer.Ratio0;
			if (finalSurvival != 0.0)
			{
				buffer.Ratio2 = buffer.Ratio1 / finalSurvival;
			}
			result = buffer;
		}
		return result;
	}
}
