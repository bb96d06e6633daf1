/*
 * Computes MinMaxRange results for two or three events whose failure models are sequential,
 * working either from fault-tree pseudo events or from block-diagram pseudo events as chosen by
 * SearchMode. CalculateTripleTerm and CalculatePairEvaluation both resolve each event to a primary
 * event or diagram block, then to a failure model through model.GetFailureModel, and read its
 * rate, tau and sequence codes from Settings. CalculateTripleTerm uses closed-form sums weighted
 * by which event orderings the sequence codes allow. CalculatePairEvaluation steps a four-state
 * probability chain in model.Height-sized steps and averages what it accumulates.
 * CalculateForElementSet routes a basket to the pair or triple evaluation by its size, while
 * CalculateTestedPair and CalculateSplitRatio are formula helpers on plain inputs; all methods are
 * static and share no state.
 */
using System;

internal partial class AnalysisState
{
	/// <summary>
	/// Orders the two inputs by interval and requires the longer interval to be a whole multiple of
	/// the shorter. Minimum is built from the rate product times interval and duration terms and
	/// capped at 1; Maximum comes from the rates, the shorter interval and the multiple. Example:
	/// intervals 2 and 6, rates 0.01 each and durations 0 give a ratio of 3, a Minimum of
	/// 1e-4*4*(1/3+2/4) ≈ 3.33e-4 and a Maximum of 1e-4*2*4/2 = 4e-4.
	/// </summary>
	public static MinMaxRange CalculateTestedPair(double firstRate, double firstInterval, double firstDuration, double secondRate, double secondInterval, double secondDuration)
	{
		MinMaxRange range = new MinMaxRange();
		MinMaxRange result;
		// A zero first or second interval, or a zero first rate, skips the computation. These
		// cases, like a zero second rate below, fall through to return a range marked IsSet with
		// its default bounds.
		bool hasInputs = firstInterval != 0.0 && secondInterval != 0.0 && firstRate != 0.0;
		if (hasInputs)
		{
			bool noSecondRate = secondRate == 0.0;
			if (!noSecondRate)
			{
				double shortInterval;
				double shortRate;
				double shortDuration;
				double longInterval;
				double longRate;
				double longDuration;
				// The comparison is strict, so on equal intervals the first argument's values
				// become the short side.
				bool firstIsLonger = firstInterval > secondInterval;
				if (firstIsLonger)
				{
					shortInterval = secondInterval;
					shortRate = secondRate;
					shortDuration = secondDuration;
					longInterval = firstInterval;
					longRate = firstRate;
					longDuration = firstDuration;
				}
				else
				{
					shortInterval = firstInterval;
					shortRate = firstRate;
					shortDuration = firstDuration;
					longInterval = secondInterval;
					longRate = secondRate;
					longDuration = secondDuration;
				}
				// The long interval is nudged up by one part in 10^7 before truncation. A quotient
				// that should be an integer but lands just below it, such as 2.9999999, therefore
				// still yields 3.
				int intervalRatio = (int)((longInterval + longInterval * 1E-07) / shortInterval);
				bool sameInterval = longInterval == shortInterval;
				if (sameInterval)
				{
					intervalRatio = 1;
				}
				double remainder = Math.Abs(longInterval - (double)intervalRatio * shortInterval);
				// Intervals that are not a whole multiple, within 0.0001 of the long interval,
				// return early before IsSet is assigned. Example: for intervals 2 and 5 the ratio
				// is 2, and the remainder of 1 exceeds 0.0005.
				bool notMultiple = remainder > longInterval * 0.0001;
				if (notMultiple)
				{
					result = range;
					return result;
				}
				// This term grows with the ratio. A ratio of 1 gives shortInterval squared times
				// one third of the rate product, and each further whole multiple adds a quarter.
				range.Minimum = shortRate * longRate * shortInterval * shortInterval * (0.3333333333333333 + (((double)intervalRatio - 1.0) / 4.0));
				// Adds each side's interval times the other side's duration, halved, plus the
				// product of the two durations, all scaled by the rate product.
				range.Minimum += shortRate * longRate * (0.5 * shortInterval * longDuration + 0.5 * longInterval * shortDuration + shortDuration * longDuration);
				// Only Minimum is clamped to 1; Maximum is left unclamped.
				bool aboveOne = range.Minimum > 1.0;
				if (aboveOne)
				{
					range.Minimum = 1.0;
				}
				// Example: a ratio of 3 gives shortRate*longRate*shortInterval*2.
				range.Maximum = shortRate * longRate * shortInterval * ((double)intervalRatio + 1.0) / 2.0;
				range.IsSet = true;
				result = range;
				return result;
			}
		}
		range.IsSet = true;
		result = range;
		return result;
	}

	/// <summary>
	/// Evaluates two or three events, given by pseudo-event ids in the chosen search mode, when
	/// every one of their failure models is Sequential. The method ends early with an IsSet range
	/// of default bounds in several cases: an event is not Normal, is selected (block mode), has a
	/// Success outcome (fault-tree mode), or is not linked to a failure model. It also ends early
	/// if the model is not Sequential or if eventCount is neither 2 nor 3.
	/// </summary>
	public static MinMaxRange CalculateTripleTerm(FaultTreeModel model, int eventCount, int firstId, int secondId, int thirdId, AnalysisState.SearchMode mode)
	{
		MinMaxRange range = new MinMaxRange();
		MinMaxRange result;
		range.IsSet = true;
		double interval = 0.0;
		bool isFaultTree = mode == AnalysisState.SearchMode.FaultTree;
		FaultTreeNode firstSwitch = null;
		FaultTreeNode secondSwitch = null;
		FaultTreeNode thirdSwitch = null;
		BlockGroup firstButton = null;
		BlockGroup secondButton = null;
		BlockGroup thirdButton = null;
		if (isFaultTree)
		{
			firstSwitch = model.GetPseudoEvent(firstId);
			secondSwitch = model.GetPseudoEvent(secondId);
			thirdSwitch = null;
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				thirdSwitch = model.GetPseudoEvent(thirdId);
			}
			// Both modes take the step length from model.Height, which is used below for every
			// full-interval value.
			interval = model.Height;
		}
		else
		{
			firstButton = model.GetRbdPseudoEvent(firstId);
			secondButton = model.GetRbdPseudoEvent(secondId);
			thirdButton = null;
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				thirdButton = model.GetRbdPseudoEvent(thirdId);
			}
			interval = model.Height;
		}
		int firstIndex = -1;
		int secondIndex = -1;
		int thirdIndex = -1;
		bool rejected;
		bool checkSwitches = mode == AnalysisState.SearchMode.FaultTree;
		if (checkSwitches)
		{
			// Checks run in order and stop at the first rejected event. OwnerIndex is read only
			// after an event passes, and it indexes the primary events loaded further down.
			rejected = (firstSwitch.EventState != AnalysisState.EventState.Normal);
			if (rejected)
			{
				result = range;
				return result;
			}
			firstIndex = firstSwitch.OwnerIndex;
			rejected = (secondSwitch.EventState != AnalysisState.EventState.Normal);
			if (rejected)
			{
				result = range;
				return result;
			}
			secondIndex = secondSwitch.OwnerIndex;
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				rejected = (thirdSwitch.EventState != AnalysisState.EventState.Normal);
				if (rejected)
				{
					result = range;
					return result;
				}
				thirdIndex = thirdSwitch.OwnerIndex;
			}
			bool pairEvents = eventCount == 2;
			if (pairEvents)
			{
				// A Success outcome on any member rejects the whole set.
				bool anySuccess = firstSwitch.Outcome == FaultTreeNode.OutcomeKind.Success || secondSwitch.Outcome == FaultTreeNode.OutcomeKind.Success;
				if (anySuccess)
				{
					result = range;
					return result;
				}
			}
			bool tripleEvents = eventCount == 3;
			if (tripleEvents)
			{
				bool anySuccess = firstSwitch.Outcome == FaultTreeNode.OutcomeKind.Success || secondSwitch.Outcome == FaultTreeNode.OutcomeKind.Success || thirdSwitch.Outcome == FaultTreeNode.OutcomeKind.Success;
				if (anySuccess)
				{
					result = range;
					return result;
				}
			}
			// The count check comes after the per-event checks. The first two pseudo events are
			// therefore looked up even when the count is unsupported.
			rejected = (eventCount != 2 && eventCount != 3);
			if (rejected)
			{
				result = range;
				return result;
			}
		}
		else
		{
			// In block mode a selected block is rejected, as well as one that is not Normal.
			rejected = (firstButton.State != AnalysisState.EventState.Normal || firstButton.IsSelected);
			if (rejected)
			{
				result = range;
				return result;
			}
			firstIndex = firstButton.Index;
			rejected = (secondButton.State != AnalysisState.EventState.Normal || secondButton.IsSelected);
			if (rejected)
			{
				result = range;
				return result;
			}
			secondIndex = secondButton.Index;
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				rejected = (thirdButton.State != AnalysisState.EventState.Normal || thirdButton.IsSelected);
				if (rejected)
				{
					result = range;
					return result;
				}
			}
			bool hasThird = eventCount == 3;
			if (hasThird)
			{
				thirdIndex = thirdButton.Index;
			}
			rejected = (eventCount != 2 && eventCount != 3);
			if (rejected)
			{
				result = range;
				return result;
			}
		}
		// Tau terms use half of each tau by default, and the whole tau under FullInterval in
		// either mode. Example: rate 0.01 and tau 10 give an exponent of 0.05 by default and 0.1
		// with FullInterval.
		double tauFactor = 0.5;
		bool faultTreeFullInterval = mode == AnalysisState.SearchMode.FaultTree && model.ApproximationMethod == AnalysisState.ApproximationMethod2.FullInterval;
		if (faultTreeFullInterval)
		{
			tauFactor = 1.0;
		}
		else
		{
			bool blockFullInterval = mode == AnalysisState.SearchMode.BlockDiagram && model.ApproximationMethod == AnalysisState.ApproximationMethod2.FullInterval;
			if (blockFullInterval)
			{
				tauFactor = 1.0;
			}
		}
		EventData firstMemory = null;
		EventData secondMemory = null;
		EventData thirdMemory = null;
		ComponentRecord firstBlock = null;
		ComponentRecord secondBlock = null;
		ComponentRecord thirdBlock = null;
		bool loadMemories = mode == AnalysisState.SearchMode.FaultTree;
		if (loadMemories)
		{
			// Primary events (fault tree) or blocks (diagram) are fetched by the owner indices
			// collected during the state checks.
			firstMemory = model.GetPrimaryEvent(firstIndex);
			secondMemory = model.GetPrimaryEvent(secondIndex);
			thirdMemory = null;
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				thirdMemory = model.GetPrimaryEvent(thirdIndex);
			}
		}
		else
		{
			firstBlock = model.GetRbdBlock(firstIndex);
			secondBlock = model.GetRbdBlock(secondIndex);
			thirdBlock = null;
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				thirdBlock = model.GetRbdBlock(thirdIndex);
			}
		}
		ReliabilityModel.ModelType firstType = ReliabilityModel.ModelType.Fixed;
		ReliabilityModel.ModelType secondType = ReliabilityModel.ModelType.Fixed;
		ReliabilityModel.ModelType thirdType = ReliabilityModel.ModelType.Fixed;
		bool checkMemoryModels = mode == AnalysisState.SearchMode.FaultTree;
		if (checkMemoryModels)
		{
			// Each event needs a FailureModel link with a parent index other than -1, and a model
			// of kind Sequential. The first event that fails either test ends the method.
			rejected = (firstMemory.LinkMode != AnalysisState.LinkKind.FailureModel || firstMemory.ParentIndex == -1);
			if (rejected)
			{
				result = range;
				return result;
			}
			RuleGroup firstModel = model.GetFailureModel(firstMemory.ParentIndex);
			firstType = firstModel.Settings.Kind;
			rejected = (firstType != ReliabilityModel.ModelType.Sequential);
			if (rejected)
			{
				result = range;
				return result;
			}
			rejected = (secondMemory.LinkMode != AnalysisState.LinkKind.FailureModel || secondMemory.ParentIndex == -1);
			if (rejected)
			{
				result = range;
				return result;
			}
			RuleGroup secondModel = model.GetFailureModel(secondMemory.ParentIndex);
			secondType = secondModel.Settings.Kind;
			rejected = (secondType != ReliabilityModel.ModelType.Sequential);
			if (rejected)
			{
				result = range;
				return result;
			}
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				rejected = (thirdMemory.LinkMode != AnalysisState.LinkKind.FailureModel || thirdMemory.ParentIndex == -1);
				if (rejected)
				{
					result = range;
					return result;
				}
				RuleGroup thirdModel = model.GetFailureModel(thirdMemory.ParentIndex);
				thirdType = thirdModel.Settings.Kind;
				rejected = (thirdType != ReliabilityModel.ModelType.Sequential);
				if (rejected)
				{
					result = range;
					return result;
				}
			}
		}
		else
		{
			// In block mode the block's Index serves both as the link check and as the
			// failure-model index.
			rejected = (firstBlock.LinkType != AnalysisState.LinkKind.FailureModel || firstBlock.Index == -1);
			if (rejected)
			{
				result = range;
				return result;
			}
			RuleGroup firstModel = model.GetFailureModel(firstBlock.Index);
			firstType = firstModel.Settings.Kind;
			rejected = (firstType != ReliabilityModel.ModelType.Sequential);
			if (rejected)
			{
				result = range;
				return result;
			}
			rejected = (secondBlock.LinkType != AnalysisState.LinkKind.FailureModel || secondBlock.Index == -1);
			if (rejected)
			{
				result = range;
				return result;
			}
			RuleGroup secondModel = model.GetFailureModel(secondBlock.Index);
			secondType = secondModel.Settings.Kind;
			rejected = (secondType != ReliabilityModel.ModelType.Sequential);
			if (rejected)
			{
				result = range;
				return result;
			}
			bool isTriple = eventCount == 3;
			if (isTriple)
			{
				rejected = (thirdBlock.LinkType != AnalysisState.LinkKind.FailureModel || thirdBlock.Index == -1);
				if (rejected)
				{
					result = range;
					return result;
				}
				RuleGroup thirdModel = model.GetFailureModel(thirdBlock.Index);
				thirdType = thirdModel.Settings.Kind;
				rejected = (thirdType != ReliabilityModel.ModelType.Sequential);
				if (rejected)
				{
					result = range;
					return result;
				}
			}
		}
		// Indices are sorted ascending, so models[] and the sequence codes read from it follow
		// index order rather than argument order. Example: 7, 3, 5 become 3, 5, 7. For two events
		// only the first two slots are sorted, and the -1 in the third slot stays put.
		int[] indices = new int[3];
		indices[0] = firstIndex;
		indices[1] = secondIndex;
		indices[2] = thirdIndex;
		int outerLimit = 2;
		int innerLimit = 3;
		bool twoEventSort = eventCount == 2;
		if (twoEventSort)
		{
			outerLimit = 1;
			innerLimit = 2;
		}
		for (int i = 1; i <= outerLimit; i++)
		{
			int next = i + 1;
			for (int j = next; j <= innerLimit; j++)
			{
				// Because the test is >=, equal indices are also swapped, which leaves the array
				// unchanged.
				bool outOfOrder = indices[i - 1] >= indices[j - 1];
				if (outOfOrder)
				{
					int swap = indices[i - 1];
					indices[i - 1] = indices[j - 1];
					indices[j - 1] = swap;
				}
			}
		}
		// Failure models are looked up again from the sorted indices. The earlier checks already
		// confirmed that each has a valid parent and the Sequential kind.
		ReliabilityModel[] models = new ReliabilityModel[3];
		bool faultTreeModels = mode == AnalysisState.SearchMode.FaultTree;
		if (faultTreeModels)
		{
			for (int k = 0; k < eventCount; k++)
			{
				EventData memory = model.GetPrimaryEvent(indices[k]);
				RuleGroup failureModel = model.GetFailureModel(memory.ParentIndex);
				models[k] = failureModel.Settings;
			}
		}
		else
		{
			for (int k = 0; k < eventCount; k++)
			{
				ComponentRecord block = model.GetRbdBlock(indices[k]);
				RuleGroup failureModel = model.GetFailureModel(block.Index);
				models[k] = failureModel.Settings;
			}
		}
		int[] starts = new int[3];
		int[] middles = new int[3];
		int[] ends = new int[3];
		for (int m = 0; m < 3; m++)
		{
			// For a pair, slot 2 has no model, so its three codes stay 0.
			bool present = eventCount != 2 || m != 2;
			if (present)
			{
				starts[m] = models[m].SequenceStart;
				middles[m] = models[m].SequenceMiddle;
				ends[m] = models[m].SequenceEnd;
			}
		}
		double exponent;
		double firstHalf;
		double secondHalf;
		double firstFull;
		double secondFull;
		bool pairCase = eventCount <= 2;
		if (pairCase)
		{
			// The tau cross term is counted only when both models have SequenceEnd 1.
			double endFactor = 0.0;
			bool bothEnd = ends[0] == 1 && ends[1] == 1;
			if (bothEnd)
			{
				endFactor = 1.0;
			}
			// orderWeight is 1 when both start codes are 0, 0 when the codes are equal and
			// nonzero, and 0.5 otherwise, for example with codes 1 and 2.
			double orderWeight = 0.5;
			bool bothStartZero = starts[0] == 0 && starts[1] == 0;
			if (bothStartZero)
			{
				orderWeight = 1.0;
			}
			else
			{
				bool sameStart = starts[0] == starts[1];
				if (sameStart)
				{
					orderWeight = 0.0;
				}
			}
			// firstOnlyWeight is 1 when the first start code is 0 or 1 and the second is not 1;
			// secondOnlyWeight mirrors this. Trace with codes 1 and 2: orderWeight 0.5,
			// firstOnlyWeight 1, secondOnlyWeight 0. With both codes 1, all three weights are 0
			// and Minimum is 0.
			double firstOnlyWeight = 0.0;
			bool firstLeads = starts[0] == 1 && starts[1] != 1;
			if (firstLeads)
			{
				firstOnlyWeight = 1.0;
			}
			else
			{
				bool firstFree = starts[0] == 0 && starts[1] != 1;
				if (firstFree)
				{
					firstOnlyWeight = 1.0;
				}
			}
			double secondOnlyWeight = 0.0;
			bool secondLeads = starts[1] == 1 && starts[0] != 1;
			if (secondLeads)
			{
				secondOnlyWeight = 1.0;
			}
			else
			{
				bool secondFree = starts[1] == 0 && starts[0] != 1;
				if (secondFree)
				{
					secondOnlyWeight = 1.0;
				}
			}
			// The factor is 1 + 1/(3r), with r the larger tau over the smaller. Equal taus give
			// 4/3, taus 2 and 4 give 1 + 1/6, and a zero tau on either side gives 1.
			double tauRatioFactor = 0.0;
			bool pairFirstTauSet = models[0].Tau != 0.0;
			if (pairFirstTauSet)
			{
				bool pairSecondTauSet = models[1].Tau != 0.0;
				if (pairSecondTauSet)
				{
					double ratio = models[0].Tau / models[1].Tau;
					bool belowOne = ratio < 1.0;
					if (belowOne)
					{
						ratio = 1.0 / ratio;
					}
					tauRatioFactor = 1.0 + 1.0 / (3.0 * ratio);
				}
				else
				{
					tauRatioFactor = 1.0;
				}
			}
			else
			{
				tauRatioFactor = 1.0;
			}
			// Each half value negates the event's rate times tauFactor times its tau, and each
			// full value negates its rate times model.Height, before both are passed to
			// ValueConverter.OneMinusExp.
			exponent = models[0].FailureRate * tauFactor * models[0].Tau;
			firstHalf = ValueConverter.OneMinusExp(-exponent);
			exponent = models[1].FailureRate * tauFactor * models[1].Tau;
			secondHalf = ValueConverter.OneMinusExp(-exponent);
			exponent = models[0].FailureRate * interval;
			firstFull = ValueConverter.OneMinusExp(-exponent);
			exponent = models[1].FailureRate * interval;
			secondFull = ValueConverter.OneMinusExp(-exponent);
			// Combines the ordered term, scaled by orderWeight, with one-sided terms. Each
			// one-sided term pairs one event's tau-based value with the other event's
			// full-interval value.
			double pairTotal = orderWeight * (endFactor * tauRatioFactor * firstHalf * secondHalf + firstFull * secondFull) + firstOnlyWeight * firstHalf * secondFull + secondOnlyWeight * secondHalf * firstFull;
			range.Minimum = pairTotal;
			bool pairFromFaultTree = mode == AnalysisState.SearchMode.FaultTree;
			if (pairFromFaultTree)
			{
				// Maximum uses the pseudo events in argument order, not sorted order, as a
				// symmetric cross product of their two parameters.
				range.Maximum = firstSwitch.FirstParameter * secondSwitch.SecondParameter + secondSwitch.FirstParameter * firstSwitch.SecondParameter;
			}
			else
			{
				range.Maximum = firstButton.Probability * secondButton.Value + secondButton.Probability * firstButton.Value;
			}
			result = range;
			return result;
		}
		// Rows list the six permutations of positions 1 to 3, and column c holds the position
		// placed in slot c+1. Every order starts as allowed, and each position's middle code can
		// remove orders.
		int[,] orderings = new int[6, 3];
		orderings[0, 0] = 1;
		orderings[0, 1] = 2;
		orderings[0, 2] = 3;
		orderings[1, 0] = 1;
		orderings[1, 1] = 3;
		orderings[1, 2] = 2;
		orderings[2, 0] = 2;
		orderings[2, 1] = 1;
		orderings[2, 2] = 3;
		orderings[3, 0] = 3;
		orderings[3, 1] = 1;
		orderings[3, 2] = 2;
		orderings[4, 0] = 2;
		orderings[4, 1] = 3;
		orderings[4, 2] = 1;
		orderings[5, 0] = 3;
		orderings[5, 1] = 2;
		orderings[5, 2] = 1;
		int[] validOrders = new int[6];
		for (int order = 0; order < 6; order++)
		{
			validOrders[order] = 1;
		}
		// Middle codes work as follows. 0 adds no constraint. 1 to 3 keep only orders with this
		// position in that slot. -1 to -3 remove orders with this position in that slot. Codes
		// beyond ±3 constrain which position directly follows this one. Example: position 2 with
		// code 1 keeps only {2,1,3} and {2,3,1}.
		for (int position = 1; position <= 3; position++)
		{
			bool positiveCode = middles[position - 1] >= 0;
			if (positiveCode)
			{
				if (middles[position - 1] != 0)
				{
					// For codes above 3 the shift is +1 for 4, -1 for 5 and 0 otherwise, and the
					// target is position + shift - 2. An order survives only if this position is
					// not last and the next slot holds the target. Example: position 3 with code 4
					// gives target 2 and keeps {1,3,2} and {3,2,1}. A target of 0, 4, or any value
					// outside 1 to 3 matches no order, so every order is removed.
					bool relativeCode = middles[position - 1] > 3;
					if (relativeCode)
					{
						int shift = 0;
						bool shiftUp = middles[position - 1] == 4;
						if (shiftUp)
						{
							shift = 1;
						}
						bool shiftDown = middles[position - 1] == 5;
						if (shiftDown)
						{
							shift = -1;
						}
						for (int order = 1; order <= 6; order++)
						{
							int slot = 1;
							// Finds the slot holding this position. Every row contains each
							// position once, so the loop always stops within slots 1 to 3.
							while (slot <= 3 && orderings[order - 1, slot - 1] != position)
							{
								slot++;
							}
							int nextSlot = slot + 1;
							int target = position + shift - 2;
							bool atEnd = nextSlot == 4;
							if (atEnd)
							{
								validOrders[order - 1] = 0;
							}
							bool targetTooHigh = target == 4;
							if (targetTooHigh)
							{
								validOrders[order - 1] = 0;
							}
							bool targetZero = target == 0;
							if (targetZero)
							{
								validOrders[order - 1] = 0;
							}
							bool mismatch = !atEnd && orderings[order - 1, nextSlot - 1] != target;
							if (mismatch)
							{
								validOrders[order - 1] = 0;
							}
						}
					}
					else
					{
						for (int order = 1; order <= 6; order++)
						{
							// Code 1 to 3 is used directly as the slot number, so any order
							// placing another position there is cleared.
							bool wrongSlot = orderings[order - 1, middles[position - 1] - 1] != position;
							if (wrongSlot)
							{
								validOrders[order - 1] = 0;
							}
						}
					}
				}
			}
			else
			{
				// For codes below -3 the shift is +1 for -4, -2 for -5 and 0 otherwise, and the
				// target is position + shift. Orders are removed where this position is last or is
				// directly followed by the target. Example: position 1 with code -4 gives target 2
				// and leaves only {1,3,2} and {2,1,3}.
				bool relativeCode = middles[position - 1] < -3;
				if (relativeCode)
				{
					int shift = 0;
					bool shiftUp = middles[position - 1] == -4;
					if (shiftUp)
					{
						shift = 1;
					}
					bool shiftDown = middles[position - 1] == -5;
					if (shiftDown)
					{
						shift = -2;
					}
					for (int order = 1; order <= 6; order++)
					{
						int slot = 1;
						while (slot <= 3 && orderings[order - 1, slot - 1] != position)
						{
							slot++;
						}
						int nextSlot = slot + 1;
						int target = position + shift;
						bool atEnd = nextSlot == 4;
						if (atEnd)
						{
							validOrders[order - 1] = 0;
						}
						bool targetTooHigh = target == 4;
						if (targetTooHigh)
						{
							validOrders[order - 1] = 0;
						}
						bool targetZero = target == 0;
						if (targetZero)
						{
							validOrders[order - 1] = 0;
						}
						bool excluded = !atEnd && orderings[order - 1, nextSlot - 1] == target;
						if (excluded)
						{
							validOrders[order - 1] = 0;
						}
					}
				}
				else
				{
					for (int order = 1; order <= 6; order++)
					{
						// Negating a code of -1 to -3 gives the slot this position must not
						// occupy.
						bool excludedSlot = orderings[order - 1, -middles[position - 1] - 1] == position;
						if (excludedSlot)
						{
							validOrders[order - 1] = 0;
						}
					}
				}
			}
		}
		int validCount = 0;
		for (int order = 1; order <= 6; order++)
		{
			bool valid = validOrders[order - 1] == 1;
			if (valid)
			{
				validCount++;
			}
		}
		// validFraction is the share of the six orders still allowed.
		double validFraction = (double)validCount / 6.0;
		double lastThirdWeight = 0.0;
		double lastSecondWeight = 0.0;
		double lastFirstWeight = 0.0;
		// With no valid order every weight stays 0 and validFraction is 0, so Minimum becomes 0.
		bool noValidOrders = validCount == 0;
		if (noValidOrders)
		{
			lastThirdWeight = 0.0;
			lastSecondWeight = 0.0;
			lastFirstWeight = 0.0;
		}
		else
		{
			int matches = 0;
			for (int order = 1; order <= 6; order++)
			{
				bool endsWithThird = validOrders[order - 1] != 0 && orderings[order - 1, 2] == 3;
				if (endsWithThird)
				{
					matches++;
				}
			}
			// Each position is last in exactly two of the six rows, so dividing by 2 keeps every
			// weight within 0 to 1. With no constraints, every weight is 1.
			lastThirdWeight = (double)matches / 2.0;
			matches = 0;
			for (int order = 1; order <= 6; order++)
			{
				bool endsWithSecond = validOrders[order - 1] != 0 && orderings[order - 1, 2] == 2;
				if (endsWithSecond)
				{
					matches++;
				}
			}
			lastSecondWeight = (double)matches / 2.0;
			matches = 0;
			for (int order = 1; order <= 6; order++)
			{
				bool endsWithFirst = validOrders[order - 1] != 0 && orderings[order - 1, 2] == 1;
				if (endsWithFirst)
				{
					matches++;
				}
			}
			lastFirstWeight = (double)matches / 2.0;
		}
		double leadThirdWeight = 0.0;
		double leadSecondWeight = 0.0;
		double leadFirstWeight = 0.0;
		bool noLeadOrders = validCount == 0;
		if (noLeadOrders)
		{
			leadThirdWeight = 0.0;
			leadSecondWeight = 0.0;
			leadFirstWeight = 0.0;
		}
		else
		{
			int matches = 0;
			for (int order = 1; order <= 6; order++)
			{
				bool startsWithThird = validOrders[order - 1] != 0 && orderings[order - 1, 0] == 3;
				if (startsWithThird)
				{
					matches++;
				}
			}
			// Each position is also first in exactly two rows, so the lead weights range over 0 to
			// 1 in the same way.
			leadThirdWeight = (double)matches / 2.0;
			matches = 0;
			for (int order = 1; order <= 6; order++)
			{
				bool startsWithSecond = validOrders[order - 1] != 0 && orderings[order - 1, 0] == 2;
				if (startsWithSecond)
				{
					matches++;
				}
			}
			leadSecondWeight = (double)matches / 2.0;
			matches = 0;
			for (int order = 1; order <= 6; order++)
			{
				bool startsWithFirst = validOrders[order - 1] != 0 && orderings[order - 1, 0] == 1;
				if (startsWithFirst)
				{
					matches++;
				}
			}
			leadFirstWeight = (double)matches / 2.0;
		}
		// Uses the same 1 + 1/(3r) factor as the pair case, once for each pair of the three
		// models, falling back to 1 when either tau is zero.
		double tauFactorFirstSecond = 0.0;
		bool firstTauSet = models[0].Tau != 0.0;
		if (firstTauSet)
		{
			bool secondTauSet = models[1].Tau != 0.0;
			if (secondTauSet)
			{
				double ratio = models[0].Tau / models[1].Tau;
				bool belowOne = ratio < 1.0;
				if (belowOne)
				{
					ratio = 1.0 / ratio;
				}
				tauFactorFirstSecond = 1.0 + 1.0 / (3.0 * ratio);
			}
			else
			{
				tauFactorFirstSecond = 1.0;
			}
		}
		else
		{
			tauFactorFirstSecond = 1.0;
		}
		double tauFactorFirstThird = 0.0;
		bool firstTauSetForThird = models[0].Tau != 0.0;
		if (firstTauSetForThird)
		{
			bool thirdTauSet = models[2].Tau != 0.0;
			if (thirdTauSet)
			{
				double ratio = models[0].Tau / models[2].Tau;
				bool belowOne = ratio < 1.0;
				if (belowOne)
				{
					ratio = 1.0 / ratio;
				}
				tauFactorFirstThird = 1.0 + 1.0 / (3.0 * ratio);
			}
			else
			{
				tauFactorFirstThird = 1.0;
			}
		}
		else
		{
			tauFactorFirstThird = 1.0;
		}
		double tauFactorSecondThird = 0.0;
		bool secondTauSetForThird = models[1].Tau != 0.0;
		if (secondTauSetForThird)
		{
			bool thirdTauSet = models[2].Tau != 0.0;
			if (thirdTauSet)
			{
				double ratio = models[1].Tau / models[2].Tau;
				bool belowOne = ratio < 1.0;
				if (belowOne)
				{
					ratio = 1.0 / ratio;
				}
				tauFactorSecondThird = 1.0 + 1.0 / (3.0 * ratio);
			}
			else
			{
				tauFactorSecondThird = 1.0;
			}
		}
		else
		{
			tauFactorSecondThird = 1.0;
		}
		exponent = models[0].FailureRate * tauFactor * models[0].Tau;
		firstHalf = ValueConverter.OneMinusExp(-exponent);
		exponent = models[1].FailureRate * tauFactor * models[1].Tau;
		secondHalf = ValueConverter.OneMinusExp(-exponent);
		exponent = models[2].FailureRate * tauFactor * models[2].Tau;
		double thirdHalf = ValueConverter.OneMinusExp(-exponent);
		exponent = models[0].FailureRate * interval;
		firstFull = ValueConverter.OneMinusExp(-exponent);
		exponent = models[1].FailureRate * interval;
		secondFull = ValueConverter.OneMinusExp(-exponent);
		exponent = models[2].FailureRate * interval;
		double thirdFull = ValueConverter.OneMinusExp(-exponent);
		// Two kinds of term appear. In the first, two tau-based values are paired with the
		// full-interval value of the event placed last. In the second, one tau-based value for the
		// event placed first is paired with the full values of the other two. Finally, the product
		// of all three full values is scaled by the fraction of allowed orders.
		double tripleTotal = lastThirdWeight * tauFactorFirstSecond * firstHalf * secondHalf * thirdFull + lastSecondWeight * tauFactorFirstThird * firstHalf * thirdHalf * secondFull + lastFirstWeight * tauFactorSecondThird * secondHalf * thirdHalf * firstFull + leadThirdWeight * firstFull * secondFull * thirdHalf + leadSecondWeight * firstFull * thirdFull * secondHalf + leadFirstWeight * secondFull * thirdFull * firstHalf + validFraction * firstFull * secondFull * thirdFull;
		range.Minimum = tripleTotal;
		bool faultTreeTriple = mode == AnalysisState.SearchMode.FaultTree;
		if (faultTreeTriple)
		{
			// Maximum sums, over each event, the other two events' first parameters times its own
			// second parameter, all in argument order.
			range.Maximum = firstSwitch.FirstParameter * secondSwitch.FirstParameter * thirdSwitch.SecondParameter + firstSwitch.FirstParameter * thirdSwitch.FirstParameter * secondSwitch.SecondParameter + secondSwitch.FirstParameter * thirdSwitch.FirstParameter * firstSwitch.SecondParameter;
		}
		else
		{
			range.Maximum = firstButton.Probability * secondButton.Probability * thirdButton.Value + firstButton.Probability * thirdButton.Probability * secondButton.Value + secondButton.Probability * thirdButton.Probability * firstButton.Value;
		}
		result = range;
		return result;
	}

	/// <summary>
	/// Minimum is AnalysisState.SurvivalFactor of the model's rate and tau. Maximum is the rate
	/// times one minus that value.
	/// </summary>
	public static MinMaxRange CalculateSplitRatio(FaultTreeModel model, ReliabilityModel reliabilityModel)
	{
		MinMaxRange range = new MinMaxRange();
		range.Minimum = AnalysisState.SurvivalFactor(reliabilityModel.FailureRate, reliabilityModel.Tau);
		range.Maximum = (1.0 - range.Minimum) * reliabilityModel.FailureRate;
		return range;
	}

	/// <summary>
	/// Dispatches by basket size: 2 members go to the pair evaluation, 3 go to CalculateTripleEvaluation.
	/// Any other size returns a default range.
	/// </summary>
	public static MinMaxRange CalculateForElementSet(FaultTreeModel model, BasketDefinition basket, AnalysisState.SearchMode mode)
	{
		bool isPair = basket.Indices.Count == 2;
		MinMaxRange result;
		if (isPair)
		{
			result = AnalysisState.CalculatePairEvaluation(model, basket, mode);
		}
		else
		{
			bool isTriple = basket.Indices.Count == 3;
			if (isTriple)
			{
				result = AnalysisState.CalculateTripleEvaluation(model, basket, mode);
			}
			else
			{
				result = new MinMaxRange();
			}
		}
		return result;
	}

	/// <summary>
	/// Steps a two-event probability chain over cycles whose lengths come from each event's tau
	/// divided by model.Height. It returns the per-step average of unavailabilitySum as Minimum and
	/// of frequencySum as Maximum.
	/// </summary>
	public static MinMaxRange CalculatePairEvaluation(FaultTreeModel model, BasketDefinition basket, AnalysisState.SearchMode mode)
	{
		MinMaxRange range = new MinMaxRange();
		MinMaxRange result;
		range.IsSet = true;
		double[] failProbabilities = new double[2];
		double[] survivalProbabilities = new double[2];
		double[] rates = new double[2];
		double[] taus = new double[2];
		// These flags come from the sequence codes. SequenceEnd 0 on either model sets resetAtEnd.
		// A SequenceStart of 1 on an event clears the other event's lead flag, and a SequenceStart
		// of 2 clears its own.
		bool resetAtEnd = false;
		bool firstCanLead = true;
		bool secondCanLead = true;
		bool isFaultTree = mode == AnalysisState.SearchMode.FaultTree;
		int i;
		if (isFaultTree)
		{
			i = 0;
			while (i < 2)
			{
				FaultTreeNode node = model.GetPseudoEvent(basket.Indices[i]);
				// An event that is not Normal with a Failure outcome, or that lacks a linked
				// failure model, leaves its rate at 0. That ends the method below with an IsSet
				// range of default bounds; the model kind is not checked here.
				bool usable = node.EventState == AnalysisState.EventState.Normal && node.Outcome == FaultTreeNode.OutcomeKind.Failure;
				if (usable)
				{
					EventData memory = model.GetPrimaryEvent(node.OwnerIndex);
					bool linked = memory.ParentIndex != -1;
					if (linked)
					{
						RuleGroup failureModel = model.GetFailureModel(memory.ParentIndex);
						rates[i] = failureModel.Settings.FailureRate;
						taus[i] = failureModel.Settings.Tau;
						bool noEnd = failureModel.Settings.SequenceEnd == 0;
						if (noEnd)
						{
							resetAtEnd = true;
						}
						bool firstStartsFirst = i == 0 && failureModel.Settings.SequenceStart == 1;
						if (firstStartsFirst)
						{
							secondCanLead = false;
						}
						else
						{
							bool firstStartsSecond = i == 0 && failureModel.Settings.SequenceStart == 2;
							if (firstStartsSecond)
							{
								firstCanLead = false;
							}
							else
							{
								bool secondStartsFirst = i == 1 && failureModel.Settings.SequenceStart == 1;
								if (secondStartsFirst)
								{
									firstCanLead = false;
								}
								else
								{
									bool secondStartsSecond = i == 1 && failureModel.Settings.SequenceStart == 2;
									if (secondStartsSecond)
									{
										secondCanLead = false;
									}
								}
							}
						}
					}
				}
				i++;
			}
		}
		else
		{
			i = 0;
			while (i < 2)
			{
				BlockGroup button = model.GetRbdPseudoEvent(basket.Indices[i]);
				// In block mode only the Normal state is checked.
				bool usable = button.State == AnalysisState.EventState.Normal;
				if (usable)
				{
					ComponentRecord block = model.GetRbdBlock(button.Index);
					bool linked = block.Index != -1;
					if (linked)
					{
						RuleGroup failureModel = model.GetFailureModel(block.Index);
						rates[i] = failureModel.Settings.FailureRate;
						taus[i] = failureModel.Settings.Tau;
						bool noEnd = failureModel.Settings.SequenceEnd == 0;
						if (noEnd)
						{
							resetAtEnd = true;
						}
						bool firstStartsFirst = i == 0 && failureModel.Settings.SequenceStart == 1;
						if (firstStartsFirst)
						{
							secondCanLead = false;
						}
						else
						{
							bool firstStartsSecond = i == 0 && failureModel.Settings.SequenceStart == 2;
							if (firstStartsSecond)
							{
								firstCanLead = false;
							}
							else
							{
								bool secondStartsFirst = i == 1 && failureModel.Settings.SequenceStart == 1;
								if (secondStartsFirst)
								{
									firstCanLead = false;
								}
								else
								{
									bool secondStartsSecond = i == 1 && failureModel.Settings.SequenceStart == 2;
									if (secondStartsSecond)
									{
										secondCanLead = false;
									}
								}
							}
						}
					}
				}
				i++;
			}
		}
		// A zero rate on either event returns before any stepping.
		for (i = 0; i < 2; i++)
		{
			bool zeroRate = rates[i] == 0.0;
			if (zeroRate)
			{
				result = range;
				return result;
			}
		}
		double interval = model.Height;
		bool noInterval = interval == 0.0;
		if (noInterval)
		{
			result = range;
		}
		else
		{
			// Each step count is tau over interval, nudged up by one part in 10^7 against
			// truncation and raised to at least 1. Example: tau 10 and interval 2 give 5 steps,
			// while tau 1 gives 0, raised to 1. The larger count becomes stepCount.
			int firstSteps = (int)((taus[0] + taus[0] * 1E-07) / interval);
			int secondSteps = (int)((taus[1] + taus[1] * 1E-07) / interval);
			bool firstBelowOne = firstSteps < 1;
			if (firstBelowOne)
			{
				firstSteps = 1;
			}
			bool secondBelowOne = secondSteps < 1;
			if (secondBelowOne)
			{
				secondSteps = 1;
			}
			int stepCount = firstSteps;
			bool secondLonger = secondSteps > firstSteps;
			if (secondLonger)
			{
				stepCount = secondSteps;
			}
			// Above 200000 steps the method returns with IsSet false instead of iterating.
			bool tooManySteps = stepCount > 200000;
			if (tooManySteps)
			{
				range.IsSet = false;
				result = range;
			}
			else
			{
				// bothUp, firstDown, secondDown and bothDown are the probabilities of the four
				// up/down combinations, starting with everything up. The two sequence values track
				// both-down mass reached in a given order.
				double bothUp = 1.0;
				double firstDown = 0.0;
				double secondDown = 0.0;
				double bothDown = 0.0;
				double firstDownSequence = 0.0;
				double secondDownSequence = 0.0;
				double unavailabilitySum = 0.0;
				double frequencySum = 0.0;
				int firstCounter = 0;
				int secondCounter = 0;
				// These are per-step failure and survival probabilities for a step of length
				// interval. The SurvivalFactor and PairCorrelationTerm values feed only the
				// frequency terms.
				failProbabilities[0] = ValueConverter.OneMinusExp(-rates[0] * interval);
				failProbabilities[1] = ValueConverter.OneMinusExp(-rates[1] * interval);
				survivalProbabilities[0] = Math.Exp(-rates[0] * interval);
				survivalProbabilities[1] = Math.Exp(-rates[1] * interval);
				double firstSurvival = AnalysisState.SurvivalFactor(rates[0], interval);
				double secondSurvival = AnalysisState.SurvivalFactor(rates[1], interval);
				double pairTerm = AnalysisState.PairCorrelationTerm(rates[0], rates[1], interval);
				bool hasSteps = stepCount > 0;
				if (hasSteps)
				{
					double previousBothDown = -1.0;
					// The tolerance shrinks with stepCount; for example, 1000 steps give a
					// relative tolerance of 1e-6.
					double tolerance = 0.001 / (double)stepCount;
					int step = 0;
					while (step < stepCount)
					{
						// An up event fails with its failProbability, and a down event stays down
						// until its cycle ends. nextBothDown keeps the previous bothDown, so it
						// never falls within a cycle. nextBothUp is taken as the remainder, so the
						// four states sum to 1.
						double nextFirstDown = bothUp * failProbabilities[0] * survivalProbabilities[1] + firstDown * survivalProbabilities[1];
						double nextSecondDown = bothUp * failProbabilities[1] * survivalProbabilities[0] + secondDown * survivalProbabilities[0];
						double nextBothDown = bothUp * failProbabilities[0] * failProbabilities[1] + firstDown * failProbabilities[1] + secondDown * failProbabilities[0] + bothDown;
						double nextFirstDownSequence = bothUp * failProbabilities[1] - rates[1] * bothUp * (failProbabilities[0] + failProbabilities[1] - failProbabilities[0] * failProbabilities[1]) / (rates[0] + rates[1]) + firstDown * failProbabilities[1] + firstDownSequence;
						double nextSecondDownSequence = bothUp * failProbabilities[0] - rates[0] * bothUp * (failProbabilities[0] + failProbabilities[1] - failProbabilities[0] * failProbabilities[1]) / (rates[0] + rates[1]) + secondDown * failProbabilities[0] + secondDownSequence;
						double nextBothUp = 1.0 - nextFirstDown - nextSecondDown - nextBothDown;
						double bothFrequency = bothUp * (rates[0] * secondSurvival + rates[1] * firstSurvival - (rates[0] + rates[1]) * pairTerm) + firstDown * rates[1] * (1.0 - secondSurvival) + secondDown * rates[0] * (1.0 - firstSurvival);
						double firstFrequency = bothUp * rates[1] * (firstSurvival - pairTerm) + firstDown * rates[1] * (1.0 - secondSurvival);
						double secondFrequency = bothUp * rates[0] * (secondSurvival - pairTerm) + secondDown * rates[0] * (1.0 - firstSurvival);
						int stride = 1;
						// The remaining steps are taken from the cycle that ends sooner. When both-down
						// stops changing between steps, those remaining steps are counted in one
						// stride and weighted by the stride, instead of being iterated one at a
						// time.
						int remaining = firstSteps - firstCounter;
						// remaining is the smaller count of steps left in the two cycles, so a
						// stride never carries either counter past its step count.
						bool secondShorter = secondSteps - secondCounter < remaining;
						if (secondShorter)
						{
							remaining = secondSteps - secondCounter;
						}
						bool canSkip = remaining > 0;
						if (canSkip)
						{
							bool anyBothDown = nextBothDown > 0.0;
							if (anyBothDown)
							{
								// previousBothDown is -1 after each reset, so the first step of a
								// cycle has a relative change above 1 and never counts as
								// converged.
								bool converged = Math.Abs(nextBothDown - previousBothDown) / nextBothDown < tolerance;
								if (converged)
								{
									stride = remaining;
								}
							}
						}
						// When only one event may lead, that event's ordered sequence value is
						// summed; otherwise the whole both-down probability is. The frequency sum
						// below makes the same choice.
						bool onlyFirstLeads = firstCanLead && !secondCanLead;
						if (onlyFirstLeads)
						{
							unavailabilitySum += (double)stride * nextFirstDownSequence;
						}
						else
						{
							bool onlySecondLeads = !firstCanLead && secondCanLead;
							if (onlySecondLeads)
							{
								unavailabilitySum += (double)stride * nextSecondDownSequence;
							}
							else
							{
								unavailabilitySum += (double)stride * nextBothDown;
							}
						}
						bool onlyFirstLeadsFrequency = firstCanLead && !secondCanLead;
						if (onlyFirstLeadsFrequency)
						{
							frequencySum += (double)stride * firstFrequency;
						}
						else
						{
							bool onlySecondLeadsFrequency = !firstCanLead && secondCanLead;
							if (onlySecondLeadsFrequency)
							{
								frequencySum += (double)stride * secondFrequency;
							}
							else
							{
								frequencySum += (double)stride * bothFrequency;
							}
						}
						previousBothDown = nextBothDown;
						firstCounter += stride;
						secondCounter += stride;
						bothUp = nextBothUp;
						firstDown = nextFirstDown;
						secondDown = nextSecondDown;
						bothDown = nextBothDown;
						firstDownSequence = nextFirstDownSequence;
						secondDownSequence = nextSecondDownSequence;
						// With resetAtEnd, both-down mass returns to bothUp after every step, so
						// no both-down state carries over.
						if (resetAtEnd)
						{
							bothUp += bothDown;
							bothDown = 0.0;
							firstDownSequence = 0.0;
							secondDownSequence = 0.0;
						}
						// When both cycles end together, the chain restarts from all-up. When only
						// one ends, that event is renewed: its down mass moves to up, and
						// both-down moves to the other event's single-down state. Example: step
						// counts 2 and 4 renew the first event after step 2 and restart everything
						// after step 4.
						bool bothCompleted = firstCounter == firstSteps && secondCounter == secondSteps;
						if (bothCompleted)
						{
							firstCounter = 0;
							secondCounter = 0;
							previousBothDown = -1.0;
							bothUp = 1.0;
							firstDown = 0.0;
							secondDown = 0.0;
							bothDown = 0.0;
							firstDownSequence = 0.0;
							secondDownSequence = 0.0;
						}
						else
						{
							bool firstCompleted = firstCounter == firstSteps;
							if (firstCompleted)
							{
								firstCounter = 0;
								previousBothDown = -1.0;
								bothUp += firstDown;
								firstDown = 0.0;
								secondDown += bothDown;
								bothDown = 0.0;
								firstDownSequence = 0.0;
								secondDownSequence = 0.0;
							}
							else
							{
								bool secondCompleted = secondCounter == secondSteps;
								if (secondCompleted)
								{
									secondCounter = 0;
									previousBothDown = -1.0;
									bothUp += secondDown;
									firstDown += bothDown;
									secondDown = 0.0;
									bothDown = 0.0;
									firstDownSequence = 0.0;
									secondDownSequence = 0.0;
								}
							}
						}
						// step advances by stride, so a converged stretch is counted once with its
						// stride as weight.
						step += stride;
					}
				}
				// Both sums are averaged over stepCount, the longer of the two cycles.
				range.Minimum = unavailabilitySum / (double)stepCount;
				range.Maximum = frequencySum / (double)stepCount;
				result = range;
			}
		}
		return result;
	}
}
