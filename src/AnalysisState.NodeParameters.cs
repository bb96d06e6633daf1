/*
 * Fills the numeric parameters of fault-tree nodes, block-diagram groups, collapsed blocks and
 * consequence totals from a FaultTreeModel at the mission time model.Height. Node and block values
 * are taken from linked failure or Markov models, optionally widened to lower or upper bounds, and
 * then split into independent and common-cause shares. The ComponentSpec objects serve as shared
 * scratch: AdjustmentOne to AdjustmentFour and SortOrder are reset, aggregated, finalized,
 * distributed to CCF entries and then subtracted from member events, so those passes must run in
 * that order. ResolveActivationStates locks event-tree gates in a single pass over model.Children,
 * and CalculateHitProbability supplies the CCF fractions used by both fill methods.
 */
using System;
using System.Linq;

internal partial class AnalysisState
{
	/// <summary>
	/// Sets the child extents, and then the scaled rates and probabilities, for each collapsed
	/// contributor at the mission time model.Height. Both loops go through ContributorIndices, so
	/// the first RbdPseudoGateCount entries must be valid lamp indices.
	/// </summary>
	public static AnalysisState.SolveStatus InitializeSegments(FaultTreeModel model)
	{
		for (int i = 0; i < model.RbdPseudoGateCount(); i++)
		{
			int blockIndex = model.ContributorIndices[i];
			Block block = model.GetRbdPseudoGate(blockIndex);
			if (block.IsCollapsed)
			{
				// Every child extent of a collapsed block gets the same Left, Top and Bottom. Only
				// Weight differs between children.
				for (int j = 0; j < block.GetChildCount(); j++)
				{
					Extent extent = block.GetChild(j);
					extent.Left = block.Layout.Unavailability;
					extent.Top = block.Layout.FailureFrequency;
					// Bottom is FailureFrequency / (1 - Unavailability). When Unavailability is
					// exactly 1 the division is skipped and Bottom keeps whatever value it already
					// had.
					double remainder = 1.0 - block.Layout.Unavailability;
					if (remainder != 0.0)
					{
						extent.Bottom = block.Layout.FailureFrequency / remainder;
					}
					// Weight spreads the children evenly from 0 to Height. For example, 3 children
					// with Height 10 get 0, 5 and 10. A lone child keeps its existing Weight,
					// which also avoids dividing by zero.
					if (block.GetChildCount() > 1)
					{
						extent.Weight = (double)j * model.Height / (double)(block.GetChildCount() - 1);
					}
				}
			}
		}
		// The second pass writes the block's own result fields and depends only on Layout values,
		// not on the extents set above.
		for (int k = 0; k < model.RbdPseudoGateCount(); k++)
		{
			int blockIndex = model.ContributorIndices[k];
			Block current = model.GetRbdPseudoGate(blockIndex);
			if (current.IsCollapsed)
			{
				double scaledRate = current.Layout.FailureFrequency * model.Height;
				double scaledFraction = current.Layout.Unavailability * model.Height;
				if (current.Layout.Unavailability != 1.0)
				{
					// The exponent is F·T/(1-Q). For example, F = 0.01, Q = 0.5 and T = 100 give
					// 2, and -2 is passed to ValueConverter.OneMinusExp.
					double exponent = current.Layout.FailureFrequency * model.Height / (1.0 - current.Layout.Unavailability);
					current.Layout.Unreliability = ValueConverter.OneMinusExp(-exponent);
				}
				else
				{
					// With Unavailability exactly 1 the exponent would divide by zero, so
					// Unreliability is set straight to 1.
					current.Layout.Unreliability = 1.0;
				}
				current.Layout.ExpectedFailures = scaledRate;
				current.Layout.ExpectedDowntime = scaledFraction;
				current.Layout.MeanUnavailability = current.Layout.Unavailability;
				// The reciprocal stays 0 when the mean unavailability is 0 and is 1/Q otherwise.
				// For example, 0.25 gives 4.
				current.Layout.UnavailabilityReciprocal = 0.0;
				if (current.Layout.MeanUnavailability != 0.0)
				{
					current.Layout.UnavailabilityReciprocal = 1.0 / current.Layout.MeanUnavailability;
				}
			}
		}
		// No path in this method returns anything other than Success.
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Sums consequence branch frequencies, weighted per consequence, into Totals. It then copies
	/// them into the base totals when SelectedIndex is 0, and into both bound totals when LinkScale
	/// is 0.
	/// </summary>
	public static AnalysisState.SolveStatus AccumulateConsequenceTotals(FaultTreeModel model)
	{
		// Totals are cleared first so that repeated calls do not add onto the previous run.
		for (int i = 0; i < StartupManager.DefaultPrecision; i++)
		{
			model.NodeCatalogValue.Totals[i] = 0.0;
		}
		for (int j = 0; j < model.PseudoGateCount(); j++)
		{
			EventTreeBranch branch = model.GetPseudoGate(j);
			if (branch.Kind == EventTreeBranch.EventKind.Consequence)
			{
				ItemSettings settings = model.GetConsequence(branch.Target);
				// Consequences whose Index lies outside 0..DefaultPrecision-1 are skipped without
				// error.
				if (settings.Index > -1 && settings.Index < StartupManager.DefaultPrecision)
				{
					// Several branches can add into the same slot. For example, frequencies 1e-3
					// and 2e-3 with weights 10 and 5 sum to 0.02.
					model.NodeCatalogValue.Totals[settings.Index] = model.NodeCatalogValue.Totals[settings.Index] + branch.Calculation.FailureFrequency * settings.Weight;
				}
			}
		}
		// Only when SelectedIndex is 0 do the totals become the baseline, and every delta is reset
		// to 0.
		if (model.SelectedIndex == 0)
		{
			for (int k = 0; k < StartupManager.DefaultPrecision; k++)
			{
				model.NodeCatalogValue.BaseTotals[k] = model.NodeCatalogValue.Totals[k];
				model.NodeCatalogValue.Deltas[k] = 0.0;
			}
		}
		// A LinkScale of 0 gives bound factors of 1 in FillNodeParameters, so the lower and upper
		// totals equal the nominal totals.
		if (model.LinkScale == 0.0)
		{
			for (int l = 0; l < StartupManager.DefaultPrecision; l++)
			{
				model.NodeCatalogValue.LowerTotals[l] = model.NodeCatalogValue.Totals[l];
				model.NodeCatalogValue.UpperTotals[l] = model.NodeCatalogValue.Totals[l];
			}
		}
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Computes FirstParameter and SecondParameter for every pseudo event for the given stage. When
	/// FilterRegex is set, it then applies the common-cause split to CCF nodes and their member
	/// events.
	/// </summary>
	public static void FillNodeParameters(FaultTreeModel model, AnalysisState.AnalysisStage stage)
	{
		// LinkScale is read as a percentage. For example, 20 gives factors 0.8 and 1.2. Above 100
		// the lower factor is clamped to 0, while the upper factor has no cap.
		double lowerFactor = 1.0 - 0.01 * model.LinkScale;
		double upperFactor = 1.0 + 0.01 * model.LinkScale;
		if (lowerFactor < 0.0)
		{
			lowerFactor = 0.0;
		}
		// In the Sampling stage every channel starts invisible. The first event that uses a
		// failure model makes it visible further down, and later events sharing that model then
		// reuse its settings instead of sampling again.
		if (stage == AnalysisState.AnalysisStage.Sampling)
		{
			for (int i = 0; i < model.PseudoModelCount(); i++)
			{
				model.GetPseudoModel(i).Visible = false;
			}
		}
		for (int j = 0; j < model.PseudoEventCount(); j++)
		{
			// A fresh model is made per node. An event linked to neither a failure model nor a
			// Markov model passes these defaults to ComputeComponentResult.
			ReliabilityModel reliability = new ReliabilityModel();
			FaultTreeNode node = model.GetPseudoEvent(j);
			bool sample = false;
			if (stage == AnalysisState.AnalysisStage.Sampling)
			{
				sample = true;
			}
			// Gates carry no parameters of their own, but they still go through the bound and
			// ClampMode steps below.
			if (node.Kind == FaultTreeNode.NodeKind.Gate)
			{
				node.FirstParameter = 0.0;
				node.SecondParameter = 0.0;
			}
			else
			{
				// Node kinds other than Gate and Event skip the whole rest of this loop body. CCF
				// nodes get their values in the FilterRegex section instead.
				if (node.Kind != FaultTreeNode.NodeKind.Event)
				{
					continue;
				}
				int eventIndex = node.OwnerIndex;
				EventData eventData = model.GetPrimaryEvent(eventIndex);
				if (eventData.LinkMode == AnalysisState.LinkKind.FailureModel && eventData.ParentIndex != -1)
				{
					RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
					Channel channel = model.GetPseudoModel(eventData.ParentIndex);
					// The failure model's settings are the base. In Sampling, with
					// NodeEditOnDoubleClick off and the channel already visible, the earlier draw
					// stored on the channel replaces them and sampling is turned off.
					reliability.CopyFrom(failureModel.Settings);
					if (stage == AnalysisState.AnalysisStage.Sampling && !model.NodeEditOnDoubleClick && channel.Visible)
					{
						reliability.CopyFrom(channel.Settings);
						sample = false;
					}
				}
				else if (eventData.LinkMode == AnalysisState.LinkKind.MarkovModel && eventData.TreeIndex != -1)
				{
					// A Markov-linked event uses the curve value at Height as a Fixed model:
					// Numerator becomes Unavailability and Value becomes WeightFactor.
					MarkovRate rate = AnalysisState.InterpolateCurvePoint(model, eventData.TreeIndex, model.Height);
					reliability.Kind = ReliabilityModel.ModelType.Fixed;
					reliability.Unavailability = rate.Numerator;
					reliability.WeightFactor = rate.Value;
				}
				// The result's Numerator becomes FirstParameter and its Value becomes
				// SecondParameter.
				MarkovRate result = AnalysisState.ComputeComponentResult(model, reliability, sample, node.Outcome, model.Height, AnalysisState.randomSource);
				node.FirstParameter = result.Numerator;
				node.SecondParameter = result.Value;
			}
			// The settings used are stored back on the channel and the channel is marked visible.
			// This happens in every stage, not only in Sampling.
			if (node.Kind == FaultTreeNode.NodeKind.Event)
			{
				int memoryIndex = node.OwnerIndex;
				EventData linked = model.GetPrimaryEvent(memoryIndex);
				if (linked.LinkMode == AnalysisState.LinkKind.FailureModel && linked.ParentIndex != -1)
				{
					Channel sampled = model.GetPseudoModel(linked.ParentIndex);
					sampled.Settings.CopyFrom(reliability);
					sampled.Visible = true;
				}
			}
			// For a Failure outcome both parameters are scaled. For other outcomes FirstParameter
			// is treated as a complement, so its distance from 1 is scaled. For example, 0.9 with
			// factor 0.8 becomes 1 - 0.8×0.1 = 0.92. FirstParameter is then kept within 0..1 and
			// SecondParameter at 0 or above.
			if (stage == AnalysisState.AnalysisStage.LowerBound)
			{
				if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					node.FirstParameter = lowerFactor * node.FirstParameter;
					node.SecondParameter = lowerFactor * node.SecondParameter;
				}
				else
				{
					node.FirstParameter = 1.0 - lowerFactor * (1.0 - node.FirstParameter);
					node.SecondParameter = lowerFactor * node.SecondParameter;
				}
				if (node.FirstParameter > 1.0)
				{
					node.FirstParameter = 1.0;
				}
				if (node.FirstParameter < 0.0)
				{
					node.FirstParameter = 0.0;
				}
				if (node.SecondParameter < 0.0)
				{
					node.SecondParameter = 0.0;
				}
			}
			else if (stage == AnalysisState.AnalysisStage.UpperBound)
			{
				// This uses the same rules with upperFactor. For example, a Failure value of 0.9
				// with factor 1.2 gives 1.08 and is clamped to 1, while a non-failure 0.9 becomes
				// 0.88.
				if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					node.FirstParameter = upperFactor * node.FirstParameter;
					node.SecondParameter = upperFactor * node.SecondParameter;
				}
				else
				{
					node.FirstParameter = 1.0 - upperFactor * (1.0 - node.FirstParameter);
					node.SecondParameter = upperFactor * node.SecondParameter;
				}
				if (node.FirstParameter > 1.0)
				{
					node.FirstParameter = 1.0;
				}
				if (node.FirstParameter < 0.0)
				{
					node.FirstParameter = 0.0;
				}
				if (node.SecondParameter < 0.0)
				{
					node.SecondParameter = 0.0;
				}
			}
			// ClampMode is applied after bound scaling, so a cleared parameter stays 0 whatever
			// the stage.
			if (node.ClampMode == AnalysisState.ClampMode.ClearSecond)
			{
				node.SecondParameter = 0.0;
			}
			else if (node.ClampMode == AnalysisState.ClampMode.ClearFirst)
			{
				node.FirstParameter = 0.0;
			}
		}
		if (model.FilterRegex)
		{
			// The accumulators are reset before aggregation. The geometric mean starts from 1 as
			// the product identity, every other method starts from 0, and SortOrder counts the
			// contributing members.
			for (int k = 0; k < model.CcfModelCount(); k++)
			{
				ComponentSpec spec = model.GetCcfModel(k);
				spec.SortOrder = 0;
				if (model.AggregationMethod == AnalysisState.AggregationMethod.GeometricMean)
				{
					spec.AdjustmentOne = 1.0;
					spec.AdjustmentTwo = 1.0;
				}
				else
				{
					spec.AdjustmentOne = 0.0;
					spec.AdjustmentTwo = 0.0;
				}
				spec.AdjustmentThree = 0.0;
				spec.AdjustmentFour = 0.0;
			}
			for (int l = 0; l < model.PseudoEventCount(); l++)
			{
				FaultTreeNode member = model.GetPseudoEvent(l);
				// Only Failure-outcome events with a RightIndex contribute to their spec's
				// aggregate.
				if (member.Kind == FaultTreeNode.NodeKind.Event && member.Outcome == FaultTreeNode.OutcomeKind.Failure && member.RightIndex != -1)
				{
					int specIndex = member.RightIndex;
					ComponentSpec spec = model.GetCcfModel(specIndex);
					if (model.AggregationMethod == AnalysisState.AggregationMethod.ArithmeticMean)
					{
						spec.AdjustmentOne += member.FirstParameter;
						spec.AdjustmentTwo += member.SecondParameter;
						spec.SortOrder++;
					}
					else if (model.AggregationMethod == AnalysisState.AggregationMethod.GeometricMean)
					{
						spec.AdjustmentOne *= member.FirstParameter;
						spec.AdjustmentTwo *= member.SecondParameter;
						spec.SortOrder++;
					}
					else if (model.AggregationMethod == AnalysisState.AggregationMethod.Minimum)
					{
						// For Minimum and Maximum, SortOrder acts as a seen flag fixed at 1.
						// AdjustmentTwo is taken from the same member that wins on FirstParameter,
						// not chosen separately.
						if (spec.SortOrder == 0 || member.FirstParameter < spec.AdjustmentOne)
						{
							spec.AdjustmentOne = member.FirstParameter;
							spec.AdjustmentTwo = member.SecondParameter;
							spec.SortOrder = 1;
						}
					}
					else if (model.AggregationMethod == AnalysisState.AggregationMethod.Maximum && (spec.SortOrder == 0 || member.FirstParameter > spec.AdjustmentOne))
					{
						spec.AdjustmentOne = member.FirstParameter;
						spec.AdjustmentTwo = member.SecondParameter;
						spec.SortOrder = 1;
					}
				}
			}
			// The means are finalized. Arithmetic divides by the count, so 0.01 and 0.03 give
			// 0.02. Geometric takes the n-th root through log and exp, so a product of 0.0003 over
			// 2 members gives about 0.0173. A product of 0 or less is left unchanged.
			for (int m = 0; m < model.CcfModelCount(); m++)
			{
				ComponentSpec spec = model.GetCcfModel(m);
				if (spec.SortOrder > 0 && model.AggregationMethod == AnalysisState.AggregationMethod.ArithmeticMean)
				{
					spec.AdjustmentOne /= (double)spec.SortOrder;
					spec.AdjustmentTwo /= (double)spec.SortOrder;
				}
				else if (spec.SortOrder > 0 && model.AggregationMethod == AnalysisState.AggregationMethod.GeometricMean)
				{
					if (spec.AdjustmentOne > 0.0)
					{
						spec.AdjustmentOne = Math.Log(spec.AdjustmentOne) / (double)spec.SortOrder;
						spec.AdjustmentOne = Math.Exp(spec.AdjustmentOne);
					}
					if (spec.AdjustmentTwo > 0.0)
					{
						spec.AdjustmentTwo = Math.Log(spec.AdjustmentTwo) / (double)spec.SortOrder;
						spec.AdjustmentTwo = Math.Exp(spec.AdjustmentTwo);
					}
				}
			}
			// CCF nodes index their spec through OwnerIndex, while member events use RightIndex.
			// Each CCF node's value is the aggregate times the hit probability for its
			// Multiplicity in a group of size Group.
			for (int n = 0; n < model.PseudoEventCount(); n++)
			{
				FaultTreeNode ccfNode = model.GetPseudoEvent(n);
				if (ccfNode.Kind == FaultTreeNode.NodeKind.CommonCauseFailure)
				{
					int specIndex = ccfNode.OwnerIndex;
					ComponentSpec spec = model.GetCcfModel(specIndex);
					double factor = AnalysisState.CalculateHitProbability(model, specIndex, ccfNode.Multiplicity, ccfNode.Group);
					if (ccfNode.Outcome == FaultTreeNode.OutcomeKind.Failure)
					{
						ccfNode.FirstParameter = spec.AdjustmentOne * factor;
					}
					else
					{
						ccfNode.FirstParameter = 1.0 - spec.AdjustmentOne * factor;
					}
					ccfNode.SecondParameter = spec.AdjustmentTwo * factor;
					// Only Failure-outcome CCF values are summed into AdjustmentThree and
					// AdjustmentFour. AdjustmentFour is what member events lose from
					// SecondParameter when LinkFollow is on.
					if (ccfNode.Outcome == FaultTreeNode.OutcomeKind.Failure)
					{
						spec.AdjustmentThree += ccfNode.FirstParameter;
						spec.AdjustmentFour += ccfNode.SecondParameter;
					}
				}
			}
			// This pass runs after every CCF node has been summed, because AdjustmentFour must be
			// complete before it is subtracted. Events of any outcome with a RightIndex take part
			// here.
			for (int p = 0; p < model.PseudoEventCount(); p++)
			{
				FaultTreeNode member = model.GetPseudoEvent(p);
				if (member.Kind == FaultTreeNode.NodeKind.Event && member.RightIndex != -1)
				{
					int specIndex = member.RightIndex;
					ComponentSpec spec = model.GetCcfModel(specIndex);
					// With LinkFollow off, the hit probability for one failure is 1, so
					// FirstParameter is unchanged. For example, with a beta of 0.1 and LinkFollow
					// on, the factor is 0.9, and an aggregate of 0.02 removes 0.002.
					double independentFactor = AnalysisState.CalculateHitProbability(model, specIndex, 1, member.Group);
					if (member.Outcome == FaultTreeNode.OutcomeKind.Failure)
					{
						member.FirstParameter -= (1.0 - independentFactor) * spec.AdjustmentOne;
					}
					else
					{
						member.FirstParameter += (1.0 - independentFactor) * spec.AdjustmentOne;
					}
					if (model.LinkFollow)
					{
						member.SecondParameter -= spec.AdjustmentFour;
					}
					// Only the lower limit of 0 is enforced here. A non-failure FirstParameter
					// that is raised is not capped at 1.
					if (member.FirstParameter < 0.0)
					{
						member.FirstParameter = 0.0;
					}
					if (member.SecondParameter < 0.0)
					{
						member.SecondParameter = 0.0;
					}
				}
			}
			// ClampMode is applied again because the CCF passes rewrote these nodes after the
			// first clamp.
			for (int q = 0; q < model.PseudoEventCount(); q++)
			{
				FaultTreeNode affected = model.GetPseudoEvent(q);
				if (affected.Kind == FaultTreeNode.NodeKind.CommonCauseFailure || (affected.Kind == FaultTreeNode.NodeKind.Event && affected.RightIndex != -1))
				{
					if (affected.ClampMode == AnalysisState.ClampMode.ClearSecond)
					{
						affected.SecondParameter = 0.0;
					}
					else if (affected.ClampMode == AnalysisState.ClampMode.ClearFirst)
					{
						affected.FirstParameter = 0.0;
					}
				}
			}
		}
	}

	/// <summary>
	/// This is the block-diagram counterpart of FillNodeParameters. Selected blocks are forced to
	/// zero. The others are taken from their failure or Markov model, passed through the voting
	/// logic, and then have their CCF share split off in the same order.
	/// </summary>
	public static void FillBlockParameters(FaultTreeModel model)
	{
		for (int i = 0; i < model.RbdPseudoEventCount(); i++)
		{
			ReliabilityModel reliability = new ReliabilityModel();
			BlockGroup group = model.GetRbdPseudoEvent(i);
			// Selected blocks are forced to zero and are also left out of the CCF aggregation
			// below.
			if (group.Kind == BlockGroup.BlockKind.Block && group.IsSelected)
			{
				group.Probability = 0.0;
				group.Value = 0.0;
			}
			else if (group.Kind == BlockGroup.BlockKind.Block && !group.IsSelected)
			{
				int blockIndex = group.Index;
				ComponentRecord record = model.GetRbdBlock(blockIndex);
				if (record.LinkType == AnalysisState.LinkKind.FailureModel && record.Index != -1)
				{
					RuleGroup failureModel = model.GetFailureModel(record.Index);
					reliability.CopyFrom(failureModel.Settings);
				}
				else if (record.LinkType == AnalysisState.LinkKind.MarkovModel && record.ParentIndex != -1)
				{
					MarkovRate rate = AnalysisState.InterpolateCurvePoint(model, record.ParentIndex, model.Height);
					reliability.Kind = ReliabilityModel.ModelType.Fixed;
					reliability.Unavailability = rate.Numerator;
					reliability.WeightFactor = rate.Value;
				}
				// Blocks are never sampled and always use the Failure outcome, so
				// FillBlockParameters has no stage handling and no complement branch.
				MarkovRate result = AnalysisState.ComputeComponentResult(model, reliability, false, FaultTreeNode.OutcomeKind.Failure, model.Height, AnalysisState.randomSource);
				// The component result is reshaped by the voting logic using the record's Step and
				// Divisor before it is stored.
				result = AnalysisState.CalculateVotingProbability(record.Step, record.Divisor, result.Numerator, result.Value);
				group.Probability = result.Numerator;
				group.Value = result.Value;
			}
		}
		// These passes repeat the node-level CCF aggregation using Probability and Value. Members
		// are unselected blocks with a Rank, and CCF groups read their spec through Index and
		// their multiplicity through Count.
		if (model.FilterRegex)
		{
			for (int j = 0; j < model.CcfModelCount(); j++)
			{
				ComponentSpec spec = model.GetCcfModel(j);
				spec.SortOrder = 0;
				if (model.AggregationMethod == AnalysisState.AggregationMethod.GeometricMean)
				{
					spec.AdjustmentOne = 1.0;
					spec.AdjustmentTwo = 1.0;
				}
				else
				{
					spec.AdjustmentOne = 0.0;
					spec.AdjustmentTwo = 0.0;
				}
				spec.AdjustmentThree = 0.0;
				spec.AdjustmentFour = 0.0;
			}
			for (int k = 0; k < model.RbdPseudoEventCount(); k++)
			{
				BlockGroup member = model.GetRbdPseudoEvent(k);
				if (member.Kind == BlockGroup.BlockKind.Block && !member.IsSelected && member.Rank != -1)
				{
					int specIndex = member.Rank;
					ComponentSpec spec = model.GetCcfModel(specIndex);
					if (model.AggregationMethod == AnalysisState.AggregationMethod.ArithmeticMean)
					{
						spec.AdjustmentOne += member.Probability;
						spec.AdjustmentTwo += member.Value;
						spec.SortOrder++;
					}
					else if (model.AggregationMethod == AnalysisState.AggregationMethod.GeometricMean)
					{
						spec.AdjustmentOne *= member.Probability;
						spec.AdjustmentTwo *= member.Value;
						spec.SortOrder++;
					}
					else if (model.AggregationMethod == AnalysisState.AggregationMethod.Minimum)
					{
						if (spec.SortOrder == 0 || member.Probability < spec.AdjustmentOne)
						{
							spec.AdjustmentOne = member.Probability;
							spec.AdjustmentTwo = member.Value;
							spec.SortOrder = 1;
						}
					}
					else if (model.AggregationMethod == AnalysisState.AggregationMethod.Maximum && (spec.SortOrder == 0 || member.Probability > spec.AdjustmentOne))
					{
						spec.AdjustmentOne = member.Probability;
						spec.AdjustmentTwo = member.Value;
						spec.SortOrder = 1;
					}
				}
			}
			for (int l = 0; l < model.CcfModelCount(); l++)
			{
				ComponentSpec spec = model.GetCcfModel(l);
				if (spec.SortOrder > 0 && model.AggregationMethod == AnalysisState.AggregationMethod.ArithmeticMean)
				{
					spec.AdjustmentOne /= (double)spec.SortOrder;
					spec.AdjustmentTwo /= (double)spec.SortOrder;
				}
				else if (spec.SortOrder > 0 && model.AggregationMethod == AnalysisState.AggregationMethod.GeometricMean)
				{
					if (spec.AdjustmentOne > 0.0)
					{
						spec.AdjustmentOne = Math.Log(spec.AdjustmentOne) / (double)spec.SortOrder;
						spec.AdjustmentOne = Math.Exp(spec.AdjustmentOne);
					}
					if (spec.AdjustmentTwo > 0.0)
					{
						spec.AdjustmentTwo = Math.Log(spec.AdjustmentTwo) / (double)spec.SortOrder;
						spec.AdjustmentTwo = Math.Exp(spec.AdjustmentTwo);
					}
				}
			}
			for (int m = 0; m < model.RbdPseudoEventCount(); m++)
			{
				BlockGroup ccfGroup = model.GetRbdPseudoEvent(m);
				if (ccfGroup.Kind == BlockGroup.BlockKind.Ccf)
				{
					int specIndex = ccfGroup.Index;
					ComponentSpec spec = model.GetCcfModel(specIndex);
					double factor = AnalysisState.CalculateHitProbability(model, specIndex, ccfGroup.Count, ccfGroup.Group);
					ccfGroup.Probability = spec.AdjustmentOne * factor;
					ccfGroup.Value = spec.AdjustmentTwo * factor;
					spec.AdjustmentThree += ccfGroup.Probability;
					spec.AdjustmentFour += ccfGroup.Value;
				}
			}
			for (int n = 0; n < model.RbdPseudoEventCount(); n++)
			{
				BlockGroup member = model.GetRbdPseudoEvent(n);
				if (member.Kind == BlockGroup.BlockKind.Block && !member.IsSelected && member.Rank != -1)
				{
					int specIndex = member.Rank;
					ComponentSpec spec = model.GetCcfModel(specIndex);
					double independentFactor = AnalysisState.CalculateHitProbability(model, specIndex, 1, member.Group);
					// Block probabilities are always reduced, since blocks have no non-failure
					// outcome. No ClampMode step follows for blocks.
					member.Probability -= (1.0 - independentFactor) * spec.AdjustmentOne;
					if (model.LinkFollow)
					{
						member.Value -= spec.AdjustmentFour;
					}
					if (member.Probability < 0.0)
					{
						member.Probability = 0.0;
					}
					if (member.Value < 0.0)
					{
						member.Value = 0.0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Flags primary events and fault-tree nodes through Weight and IsInverted, gives each a time
	/// value, and then locks event-tree gates whose inputs are all flagged, each taking the
	/// earliest of those times.
	/// </summary>
	public static void ResolveActivationStates(FaultTreeModel model)
	{
		for (int i = 0; i < model.PrimaryEventCount(); i++)
		{
			EventData eventData = model.GetPrimaryEvent(i);
			// Each primary event is reset to Weight 0 and time Height, so events without a
			// failure-model link keep these defaults.
			eventData.Weight = 0;
			eventData.Value = model.Height;
			if (eventData.LinkMode == AnalysisState.LinkKind.FailureModel && eventData.ParentIndex != -1)
			{
				RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
				if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
				{
					// A Rate model is flagged only when RepairRate is exactly 0.
					if (failureModel.Settings.RepairRate == 0.0)
					{
						eventData.Weight = 1;
					}
				}
				else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
				{
					// An Mttf or Mttr of exactly 0 leaves Weight at 0. Mttr is scaled by the
					// time-unit factor when that factor is not 1.
					if (failureModel.Settings.Mttf != 0.0)
					{
						double failureRate = 1.0 / failureModel.Settings.Mttf;
						if (failureModel.Settings.Mttr != 0.0)
						{
							double unitFactor = AnalysisState.GetTimeUnitFactor(model);
							double repairRate;
							if (unitFactor != 1.0)
							{
								repairRate = 1.0 / (failureModel.Settings.Mttr * unitFactor);
							}
							else
							{
								repairRate = 1.0 / failureModel.Settings.Mttr;
							}
							// The flag is set when the repair rate is under 1e-10 of the failure
							// rate. For example, Mttf 100 with Mttr 1e13 gives 1e-13 / 0.01 =
							// 1e-11, which is flagged. A ratio of exactly 1e-10 is not flagged.
							if (failureRate > 0.0 && repairRate / failureRate < 1E-10)
							{
								eventData.Weight = 1;
							}
						}
					}
				}
				else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
				{
					// TimeAtRisk models are always flagged and use TestInterval instead of Height
					// as their time.
					eventData.Weight = 1;
					eventData.Value = failureModel.Settings.TestInterval;
				}
				else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
				{
					// RateMttr reads the failure rate directly, so a rate of 0 or below never sets
					// the flag.
					double failureRate = failureModel.Settings.FailureRate;
					if (failureModel.Settings.Mttr != 0.0)
					{
						double unitFactor = AnalysisState.GetTimeUnitFactor(model);
						double repairRate;
						if (unitFactor != 1.0)
						{
							repairRate = 1.0 / (failureModel.Settings.Mttr * unitFactor);
						}
						else
						{
							repairRate = 1.0 / failureModel.Settings.Mttr;
						}
						if (failureRate > 0.0 && repairRate / failureRate < 1E-10)
						{
							eventData.Weight = 1;
						}
					}
				}
			}
		}
		for (int j = 0; j < model.PseudoEventCount(); j++)
		{
			FaultTreeNode node = model.GetPseudoEvent(j);
			node.IsInverted = false;
			node.Cost = model.Height;
			// Event nodes copy their primary event's flag and time. All other node kinds stay
			// unflagged with time Height.
			if (node.Kind == FaultTreeNode.NodeKind.Event)
			{
				EventData linked = model.GetPrimaryEvent(node.OwnerIndex);
				if (linked.Weight == 1)
				{
					node.IsInverted = true;
				}
				else
				{
					node.IsInverted = false;
				}
				node.Cost = linked.Value;
			}
		}
		for (int k = 0; k < model.PseudoGateCount(); k++)
		{
			EventTreeBranch branch = model.GetPseudoGate(k);
			branch.IsLocked = false;
			// Branches are reset so that locks from a previous call do not carry over. Branch
			// Probability holds a time value here.
			branch.Probability = model.Height;
		}
		// This is a single pass in model.Children order. A gate whose source appears later in that
		// order sees it unlocked and stays unlocked, and branches that are not Gates are never
		// locked, so gates fed by them never lock.
		for (int l = 0; l < model.PseudoGateCount(); l++)
		{
			int branchIndex = model.Children[l];
			EventTreeBranch branch = model.GetPseudoGate(branchIndex);
			if (branch.Kind == EventTreeBranch.EventKind.Gate)
			{
				double earliest = model.Height;
				bool resolved = true;
				for (int m = 0; m < branch.Sources.Count; m++)
				{
					int sourceIndex = branch.Sources[m];
					EventTreeBranch source = model.GetPseudoGate(sourceIndex);
					if (!source.IsLocked)
					{
						resolved = false;
						break;
					}
					if (source.Probability < earliest)
					{
						earliest = source.Probability;
					}
				}
				// The gate's time is the minimum of Height, its source times and its target costs.
				// For example, Height 100, sources 50 and 80, and a target cost of 30 give 30. A
				// gate with no sources and no targets locks at Height.
				if (resolved)
				{
					for (int n = 0; n < branch.Targets.Count; n++)
					{
						int nodeIndex = branch.Targets[n];
						FaultTreeNode target = model.GetPseudoEvent(nodeIndex);
						if (!target.IsInverted)
						{
							resolved = false;
							break;
						}
						if (target.Cost < earliest)
						{
							earliest = target.Cost;
						}
					}
				}
				if (resolved)
				{
					branch.IsLocked = true;
					branch.Probability = earliest;
					// A Column link passes the lock to a fault-tree node, so gates checked later
					// that target that node see it as flagged with this time.
					if (branch.Column != -1)
					{
						FaultTreeNode linkedNode = model.GetPseudoEvent(branch.Column);
						linkedNode.IsInverted = true;
						linkedNode.Cost = earliest;
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the fraction of a CCF spec's value assigned to failedCount failures in a group of
	/// groupSize. Any kind and count combination not handled below returns 0.
	/// </summary>
	public static double CalculateHitProbability(FaultTreeModel model, int ccfIndex, int failedCount, int groupSize)
	{
		double result = 0.0;
		ComponentSpec spec = model.GetCcfModel(ccfIndex);
		// With LinkFollow off, a single failure is always given 1 whatever the spec kind. The
		// FillNodeParameters and FillBlockParameters callers then leave member FirstParameter and
		// Probability unchanged.
		if (failedCount == 1 && !model.LinkFollow)
		{
			result = 1.0;
			return result;
		}
		// Beta gives 1 - β for a single failure and β for any other count.
		if (spec.Kind == ComponentSpec.ItemKind.Beta && failedCount == 1)
		{
			result = 1.0 - spec.PrimaryValue;
		}
		else if (spec.Kind == ComponentSpec.ItemKind.Beta)
		{
			result = spec.PrimaryValue;
		}
		if (spec.Kind == ComponentSpec.ItemKind.Mgl && failedCount == 1)
		{
			if (groupSize == 1)
			{
				result = 1.0;
			}
			else
			{
				result = 1.0 - spec.PrimaryValue;
			}
		}
		else if (spec.Kind == ComponentSpec.ItemKind.Mgl && failedCount == 2)
		{
			// For example, a group of 3 with β 0.1 and γ 0.2 gives 0.1 × 0.8 / C(2,1) = 0.04 for
			// two failures. Counts above 4 get 0.
			int combinations = AnalysisState.BinomialCoefficient(groupSize - 1, 1);
			if (groupSize == 2)
			{
				result = spec.PrimaryValue / (double)combinations;
			}
			else
			{
				result = spec.PrimaryValue * (1.0 - spec.MglSecondary) / (double)combinations;
			}
		}
		else if (spec.Kind == ComponentSpec.ItemKind.Mgl && failedCount == 3)
		{
			int combinations = AnalysisState.BinomialCoefficient(groupSize - 1, 2);
			if (groupSize == 3)
			{
				result = spec.PrimaryValue * spec.MglSecondary / (double)combinations;
			}
			else
			{
				result = spec.PrimaryValue * spec.MglSecondary * (1.0 - spec.MglTertiary) / (double)combinations;
			}
		}
		else if (spec.Kind == ComponentSpec.ItemKind.Mgl && failedCount == 4)
		{
			int combinations = AnalysisState.BinomialCoefficient(groupSize - 1, 3);
			result = spec.PrimaryValue * spec.MglSecondary * spec.MglTertiary / (double)combinations;
		}
		if (spec.Kind == ComponentSpec.ItemKind.Alpha)
		{
			double weightedSum = 0.0;
			// The normaliser sums (j+1)·α for the first min(groupSize, 4) alphas. For example, α1
			// 0.95 and α2 0.05 in a group of 2 give 0.95 + 0.1 = 1.05.
			int limit = (groupSize <= 4) ? groupSize : 4;
			for (int j = 0; j < limit; j++)
			{
				if (j == 0)
				{
					weightedSum += (double)(j + 1) * spec.AlphaPrimary;
				}
				else if (j == 1)
				{
					weightedSum += (double)(j + 1) * spec.AlphaSecondary;
				}
				else if (j == 2)
				{
					weightedSum += (double)(j + 1) * spec.AlphaTertiary;
				}
				else if (j == 3)
				{
					weightedSum += (double)(j + 1) * spec.AlphaQuaternary;
				}
			}
			// Continuing that example, two failures give 2 × 0.05 / (1.05 × C(1,1)) ≈ 0.0952.
			int combinations = AnalysisState.BinomialCoefficient(groupSize - 1, failedCount - 1);
			if (failedCount == 1)
			{
				result = (double)failedCount * spec.AlphaPrimary / (weightedSum * (double)combinations);
			}
			else if (failedCount == 2)
			{
				result = (double)failedCount * spec.AlphaSecondary / (weightedSum * (double)combinations);
			}
			else if (failedCount == 3)
			{
				result = (double)failedCount * spec.AlphaTertiary / (weightedSum * (double)combinations);
			}
			else if (failedCount == 4)
			{
				result = (double)failedCount * spec.AlphaQuaternary / (weightedSum * (double)combinations);
			}
		}
		if (spec.Kind == ComponentSpec.ItemKind.BetaBfr)
		{
			// Below the full group size, the ratio is (B2 - B3)/(B1 - B2). For example, B1 0.1, B2
			// 0.05 and B3 0.03 give 0.4, an independent part of about 0.0167 and a shock rate of
			// about 0.521. A ratio within 1e-5 of 0 or 1 zeroes both.
			if (failedCount != groupSize)
			{
				double difference = spec.BfrPrimary - spec.BfrSecondary;
				double ratio;
				if (difference != 0.0)
				{
					ratio = (spec.BfrSecondary - spec.BfrTertiary) / difference;
				}
				else
				{
					ratio = 0.0;
				}
				double shockRate;
				double independentPart;
				if (!(Math.Abs(ratio) < 1E-05) && Math.Abs(1.0 - ratio) >= 1E-05)
				{
					independentPart = (spec.BfrSecondary - ratio * spec.BfrPrimary) / (1.0 - ratio);
					shockRate = (spec.BfrPrimary - independentPart) / (ratio * ratio);
				}
				else
				{
					independentPart = 0.0;
					shockRate = 0.0;
				}
				if (failedCount != 1)
				{
					result = shockRate * Math.Pow(ratio, (double)failedCount) * Math.Pow(1.0 - ratio, (double)(groupSize - failedCount));
				}
				else
				{
					// A single failure gets whatever the multi-failure terms leave. Each k from 2
					// to min(groupSize, 4) subtracts C(n-1,k-1) times its term, or the stored Bfr
					// value when k equals the group size. The result is floored at 0.
					int limit = (groupSize <= 4) ? groupSize : 4;
					double total = 0.0;
					for (int k = 2; k <= limit; k++)
					{
						int combinations = AnalysisState.BinomialCoefficient(groupSize - 1, k - 1);
						if (k != groupSize)
						{
							total += (double)combinations * shockRate * Math.Pow(ratio, (double)k) * Math.Pow(1.0 - ratio, (double)(groupSize - k));
						}
						else if (k == 2)
						{
							total += spec.BfrPrimary;
						}
						else if (k == 3)
						{
							total += spec.BfrSecondary;
						}
						else if (k == 4)
						{
							total += spec.BfrTertiary;
						}
					}
					result = 1.0 - total;
					if (result < 0.0)
					{
						result = 0.0;
					}
				}
			}
			else if (failedCount > 1)
			{
				// When the whole group fails, the stored Bfr value for 2, 3 or 4 is used directly.
				// Larger groups fall through to 0, and a group of one gets 1.
				if (failedCount == 2)
				{
					result = spec.BfrPrimary;
				}
				else if (failedCount == 3)
				{
					result = spec.BfrSecondary;
				}
				else if (failedCount == 4)
				{
					result = spec.BfrTertiary;
				}
			}
			else
			{
				result = 1.0;
			}
		}
		return result;
	}

	/// <summary>
	/// Multiplies n·(n-1)···(k+1) and then divides by 2 up to n-k in turn. Each integer division is
	/// exact. For example, (4,2) gives 12 / 2 = 6 and (4,1) gives 24 / 2 / 3 = 4. When n ≤ k both
	/// loops are skipped and the result is 1.
	/// </summary>
	public static int BinomialCoefficient(int n, int k)
	{
		int result = 1;
		for (int i = n; i > k; i--)
		{
			result *= i;
		}
		for (int j = 2; j <= n - k; j++)
		{
			result /= j;
		}
		return result;
	}
}
