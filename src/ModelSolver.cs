/*
 * Splits a system reliability target among the blocks of a FaultTreeModel, using the allocation
 * method named by model.AllocationMethod. Solve is the entry point. It marks leaf blocks, keeps
 * the system reliability, failure rate and MTTF (SyncScaleX, SyncScaleY, SyncScaleZ at time
 * SyncScaleW) consistent, and seeds fixed blocks. It then dispatches to one allocation method,
 * copies some results back and sets SyncAllowed. The allocation methods walk the block hierarchy
 * from the top down, giving each parent's rate budget to its direct children in Bias; the
 * restricted method instead chooses unit counts in Divisor. Each method finishes by deriving
 * Multiplier = 1/Bias and Shift = exp(-Bias·W), which GetStatus later compares against achieved
 * values.
 */
using System;
using System.Windows.Forms;
using ReliabilityWorkbench;

/// <summary>
/// Stateless: all inputs and results live in the FaultTreeModel and its EventParameters blocks, so
/// every method reads and writes the model passed in.
/// </summary>
internal class ModelSolver
{
	/// <summary>
	/// Result of GetStatus; OutOfDate is returned whenever the model has not been solved since
	/// SyncAllowed was last cleared.
	/// </summary>
	public enum ObjectiveStatus
	{
		OutOfDate,
		Achieved,
		NotAchieved
	}

	/// <summary>
	/// Runs a full allocation; the later steps depend on the earlier ones, since fixed blocks must
	/// hold their Bias before the allocation methods subtract them from each group's budget.
	/// </summary>
	public static void Solve(FaultTreeModel model)
	{
		// All blocks start enabled; the next loop then disables every block that another block
		// names as its parent through Index, so only leaves stay enabled. Index -1 marks a
		// top-level block.
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = (EventParameters)model.GetAllocationBlock(i);
			block.IsEnabled = true;
		}
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = (EventParameters)model.GetAllocationBlock(j);
			if (child.Index != -1)
			{
				EventParameters parent = (EventParameters)model.GetAllocationBlock(child.Index);
				parent.IsEnabled = false;
			}
		}

		// first update MTTF <-> Rate
		// then call the method specific calculation
		// then copy the value to the external values

		if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Reliability)
		{
			// Only a reliability strictly between 0 and 1 with a positive time gives a finite
			// positive rate; otherwise the values are left as they were. Example: X = 0.9, W = 100
			// gives Y = 0.105361/100 = 0.00105361 and Z ≈ 949.12.
			if (model.SyncScaleW > 0 && model.SyncScaleX > 0 && model.SyncScaleX < 1)
			{
				model.SyncScaleY = -Math.Log(model.SyncScaleX) / model.SyncScaleW;
				if (model.SyncScaleY > 0)
				{
					model.SyncScaleZ = 1 / model.SyncScaleY;
				}
				// Rounding to six significant digits keeps the three linked values displayable
				// without drifting on repeated solves.
				model.SyncScaleY = ValueConverter.RoundToDigits(model.SyncScaleY, ValueConverter.DigitPrecision.Digits6);
				model.SyncScaleZ = ValueConverter.RoundToDigits(model.SyncScaleZ, ValueConverter.DigitPrecision.Digits6);
			}
		}
		else if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.FailureRate)
		{
			if (model.SyncScaleY > 0)
			{
				// Example: Y = 0.001, W = 100 gives X = exp(-0.1) ≈ 0.904837 and Z = 1000.
				model.SyncScaleX = Math.Exp(-model.SyncScaleY * model.SyncScaleW);
				model.SyncScaleZ = 1 / model.SyncScaleY;
				model.SyncScaleX = ValueConverter.RoundToDigits(model.SyncScaleX, ValueConverter.DigitPrecision.Digits6);
				model.SyncScaleZ = ValueConverter.RoundToDigits(model.SyncScaleZ, ValueConverter.DigitPrecision.Digits6);
			}
			else
			{
				// A zero or negative rate is taken as perfect reliability; Z is left unchanged.
				model.SyncScaleX = 1;
			}
		}
		else if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Mttf)
		{
			if (model.SyncScaleZ > 0)
			{
				// MTTF is the input here: Y = 1/Z, then X as in the rate branch.
				model.SyncScaleY = 1 / model.SyncScaleZ;
				model.SyncScaleX = Math.Exp(-model.SyncScaleY * model.SyncScaleW);
				model.SyncScaleY = ValueConverter.RoundToDigits(model.SyncScaleY, ValueConverter.DigitPrecision.Digits6);
				model.SyncScaleX = ValueConverter.RoundToDigits(model.SyncScaleX, ValueConverter.DigitPrecision.Digits6);
			}
			else
			{
				model.SyncScaleX = 1;
			}
		}

		for (int k = 0; k < model.AllocationBlockCount(); k++)
		{
			EventParameters block = (EventParameters)model.GetAllocationBlock(k);
			// Minimum holds a rate and Maximum the matching MTTF; MttfOrFailureRate says which one
			// the user entered, and the other is derived. For NonRestrictedProportional every
			// block is synced because AllocateByRate reads the Minimum of unfixed blocks.
			if (block.IsFixed || model.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedProportional)
			{
				if (model.MttfOrFailureRate == AnalysisHelpers2.MttfOrFailureRate.FailureRate)
				{
					if (block.Minimum > 0)
					{
						block.Maximum = 1 / block.Minimum;
					}
					else
					{
						block.Maximum = 0;
					}
				}
				else if (model.MttfOrFailureRate == AnalysisHelpers2.MttfOrFailureRate.Mttf)
				{
					if (block.Maximum > 0)
					{
						block.Minimum = 1 / block.Maximum;
					}
					else
					{
						block.Minimum = 0;
					}
				}
			}
			// Fixed blocks are skipped by every allocation method, so their results are set here
			// from their own rate; the methods subtract their Minimum·Type from each group's
			// budget.
			if (block.IsFixed)
			{
				block.Bias = block.Minimum;
				block.Multiplier = block.Maximum;
				block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
				block.Divisor = block.Type;
			}
		}

		// Any other method value leaves the Bias of unfixed blocks as it was.
		if (model.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedEqual)
		{
			AllocateProportional(model);
		}
		else if (model.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedGraded)
		{
			AllocateByWeights(model);
		}
		else if (model.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedProportional)
		{
			AllocateByRate(model);
		}
		else if (model.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedRedundancyProportional)
		{
			SolveByBisection(model);
		}
		else if (model.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedReliabilityReallocation)
		{
			AllocateByRanking(model);
		}
		else if (model.AllocationMethod == AnalysisHelpers2.AllocationMethod.RestrictedDirectResearch)
		{
			AllocateWithLimits(model);
		}
		else if (model.AllocationMethod == AnalysisHelpers2.AllocationMethod.ExtendedGraded)
		{
			AllocateByPower(model);
		}

		for (int l = 0; l < model.AllocationBlockCount(); l++)
		{
			EventParameters block = model.GetAllocationBlock(l);
			// Only the Equal, Graded and ExtendedGraded results overwrite Minimum and Maximum. The
			// other four methods read Minimum as an input rate, so it is left intact for them.
			if (!block.IsFixed && model.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedProportional && model.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedRedundancyProportional && model.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedReliabilityReallocation && model.AllocationMethod != AnalysisHelpers2.AllocationMethod.RestrictedDirectResearch)
			{
				block.Minimum = block.Bias;
				block.Maximum = block.Multiplier;
			}
		}
		// GetStatus reports OutOfDate until this flag is set.
		model.SyncAllowed = true;
	}
	/// <summary>
	/// Equal split: each unfixed block in a group gets the same per-unit rate, available / (sum of
	/// Type over the group's unfixed blocks).
	/// </summary>
	public static void AllocateProportional(FaultTreeModel model)
	{
		int maxLevel = 0;
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = model.GetAllocationBlock(i);
			// GetNextIndex gives each block's level; maxLevel bounds the level loop that orders
			// the groups.
			if (block.GetNextIndex() > maxLevel)
			{
				maxLevel = block.GetNextIndex();
			}
			block.SampleCount = 0;
		}
		int topLevelCount = 0;
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = model.GetAllocationBlock(j);
			// SampleCount is reused as the number of unfixed units under each parent, weighted by
			// Type; unfixed top-level units go to topLevelCount.
			if (child.Index != -1 && !child.IsFixed)
			{
				EventParameters parent = model.GetAllocationBlock(child.Index);
				parent.SampleCount += child.Type;
			}
			else if (!child.IsFixed)
			{
				topLevelCount += child.Type;
			}
		}
		int groupCount = 0;
		int[] groups = new int[model.AllocationBlockCount()];
		// Groups are collected level by level, from 1 upward, so a parent's Bias is already
		// allocated before its own children are processed.
		for (int k = 1; k <= maxLevel; k++)
		{
			for (int l = 0; l < model.AllocationBlockCount(); l++)
			{
				EventParameters block = model.GetAllocationBlock(l);
				if (block.GetNextIndex() == k && block.SampleCount > 0)
				{
					groups[groupCount] = l;
					groupCount++;
				}
			}
		}
		// Pass m = -1 handles the top-level group, whose budget is the system rate SyncScaleY;
		// later passes use the parent's allocated Bias.
		for (int m = -1; m < groupCount; m++)
		{
			int groupIndex;
			if (m == -1)
			{
				groupIndex = -1;
			}
			else
			{
				groupIndex = groups[m];
			}
			double fixedTotal = 0;
			for (int n = 0; n < model.AllocationBlockCount(); n++)
			{
				EventParameters block = model.GetAllocationBlock(n);
				if (block.Index == groupIndex && block.IsFixed)
				{
					fixedTotal += block.Minimum * block.Type;
				}
			}
			double available;
			if (groupIndex == -1)
			{
				available = model.SyncScaleY - fixedTotal;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				available = parent.Bias - fixedTotal;
			}
			// If fixed blocks already use more than the budget, unfixed blocks get rate 0 instead
			// of a negative rate.
			if (available < 0)
			{
				available = 0;
			}
			int unitCount;
			if (groupIndex == -1)
			{
				unitCount = topLevelCount;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				unitCount = parent.SampleCount;
			}
			for (int p = 0; p < model.AllocationBlockCount(); p++)
			{
				EventParameters block = model.GetAllocationBlock(p);
				// Example: budget 0.01, one fixed block with Minimum 0.002 and Type 1, and unfixed
				// blocks with Type 1 and 3. Then available = 0.008, unitCount = 4, and both
				// unfixed blocks get Bias = 0.002 per unit.
				if (block.Index == groupIndex && !block.IsFixed && unitCount != 0)
				{
					block.Bias = available / unitCount;
				}
			}
		}
		// Runs over all blocks, fixed ones included, turning each Bias into MTTF (0 when the rate
		// is 0) and reliability at time SyncScaleW.
		for (int q = 0; q < model.AllocationBlockCount(); q++)
		{
			EventParameters block = model.GetAllocationBlock(q);
			if (block.Bias != 0)
			{
				block.Multiplier = 1 / block.Bias;
			}
			else
			{
				block.Multiplier = 0;
			}
			block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
			block.Divisor = block.Type;
		}
	}
	/// <summary>
	/// Graded split: each unfixed block's share of its group budget is proportional to the product
	/// of its Weights, with each unit counted Type times.
	/// </summary>
	public static void AllocateByWeights(FaultTreeModel model)
	{
		int maxLevel = 0;
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = model.GetAllocationBlock(i);
			if (block.GetNextIndex() > maxLevel)
			{
				maxLevel = block.GetNextIndex();
			}
			block.SampleCount = 0;
		}
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = model.GetAllocationBlock(j);
			if (child.Index != -1)
			{
				EventParameters parent = model.GetAllocationBlock(child.Index);
				// SampleCount = 1 only marks a block as having at least one child, fixed or not,
				// so it becomes a group.
				parent.SampleCount = 1;
			}
		}
		int groupCount = 0;
		int[] groups = new int[model.AllocationBlockCount()];
		for (int k = 1; k <= maxLevel; k++)
		{
			for (int l = 0; l < model.AllocationBlockCount(); l++)
			{
				EventParameters block = model.GetAllocationBlock(l);
				if (block.GetNextIndex() == k && block.SampleCount == 1)
				{
					groups[groupCount] = l;
					groupCount++;
				}
			}
		}
		for (int m = -1; m < groupCount; m++)
		{
			int groupIndex;
			if (m == -1)
			{
				groupIndex = -1;
			}
			else
			{
				groupIndex = groups[m];
			}
			double fixedTotal = 0;
			for (int n = 0; n < model.AllocationBlockCount(); n++)
			{
				EventParameters block = model.GetAllocationBlock(n);
				if (block.Index == groupIndex && block.IsFixed)
				{
					fixedTotal += block.Minimum * block.Type;
				}
			}
			double available;
			if (groupIndex == -1)
			{
				available = model.SyncScaleY - fixedTotal;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				available = parent.Bias - fixedTotal;
			}
			double weightTotal = 0;
			for (int p = 0; p < model.AllocationBlockCount(); p++)
			{
				EventParameters block = model.GetAllocationBlock(p);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					double weight = 1;
					// Only the first SyncMaxSlots weights take part in the product.
					for (int s = 0; s < model.SyncMaxSlots; s++)
					{
						weight *= block.Weights[s];
					}
					// Bias briefly holds the raw weight so the next loop can scale it once
					// weightTotal is known.
					block.Bias = weight;
					weightTotal += weight * (double)block.Type;
				}
			}
			for (int q = 0; q < model.AllocationBlockCount(); q++)
			{
				EventParameters block = model.GetAllocationBlock(q);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					if (weightTotal != 0)
					{
						// Example: available 0.01, weights 2 and 3, each Type 1: weightTotal = 5,
						// giving Bias 0.004 and 0.006.
						block.Bias = available * block.Bias / weightTotal;
					}
				}
			}
		}
		for (int r = 0; r < model.AllocationBlockCount(); r++)
		{
			EventParameters block = model.GetAllocationBlock(r);
			if (block.Bias != 0)
			{
				block.Multiplier = 1 / block.Bias;
			}
			else
			{
				block.Multiplier = 0;
			}
			block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
			block.Divisor = block.Type;
		}
	}
	/// <summary>
	/// Same group walk as AllocateByWeights, but the factors come from Scales and their product is
	/// raised to the power SyncTotal.
	/// </summary>
	public static void AllocateByPower(FaultTreeModel model)
	{
		int maxLevel = 0;
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = model.GetAllocationBlock(i);
			if (block.GetNextIndex() > maxLevel)
			{
				maxLevel = block.GetNextIndex();
			}
			block.SampleCount = 0;
		}
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = model.GetAllocationBlock(j);
			if (child.Index != -1)
			{
				EventParameters parent = model.GetAllocationBlock(child.Index);
				parent.SampleCount = 1;
			}
		}
		int groupCount = 0;
		int[] groups = new int[model.AllocationBlockCount()];
		for (int k = 1; k <= maxLevel; k++)
		{
			for (int l = 0; l < model.AllocationBlockCount(); l++)
			{
				EventParameters block = model.GetAllocationBlock(l);
				if (block.GetNextIndex() == k && block.SampleCount == 1)
				{
					groups[groupCount] = l;
					groupCount++;
				}
			}
		}
		for (int m = -1; m < groupCount; m++)
		{
			int groupIndex;
			if (m == -1)
			{
				groupIndex = -1;
			}
			else
			{
				groupIndex = groups[m];
			}
			double fixedTotal = 0;
			for (int n = 0; n < model.AllocationBlockCount(); n++)
			{
				EventParameters block = model.GetAllocationBlock(n);
				if (block.Index == groupIndex && block.IsFixed)
				{
					fixedTotal += block.Minimum * block.Type;
				}
			}
			double available;
			if (groupIndex == -1)
			{
				available = model.SyncScaleY - fixedTotal;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				available = parent.Bias - fixedTotal;
			}
			double weightTotal = 0;
			for (int p = 0; p < model.AllocationBlockCount(); p++)
			{
				EventParameters block = model.GetAllocationBlock(p);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					double weight = 1;
					for (int s = 0; s < model.SyncMaxSlots; s++)
					{
						weight *= block.Scales[s];
					}
					double scaledWeight = weight;
					// Skipping Math.Pow when the weight or the exponent is 1 gives the same value
					// without the call. Example: a product of 2 with SyncTotal 2 gives 4.
					if (weight != 1 && model.SyncTotal != 1)
					{
						scaledWeight = Math.Pow(weight, model.SyncTotal);
					}
					block.Bias = scaledWeight;
					weightTotal += scaledWeight * (double)block.Type;
				}
			}
			for (int q = 0; q < model.AllocationBlockCount(); q++)
			{
				EventParameters block = model.GetAllocationBlock(q);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					if (weightTotal != 0)
					{
						block.Bias = available * block.Bias / weightTotal;
					}
				}
			}
		}
		for (int r = 0; r < model.AllocationBlockCount(); r++)
		{
			EventParameters block = model.GetAllocationBlock(r);
			if (block.Bias != 0)
			{
				block.Multiplier = 1 / block.Bias;
			}
			else
			{
				block.Multiplier = 0;
			}
			block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
			block.Divisor = block.Type;
		}
	}
	/// <summary>
	/// Proportional split: each unfixed block keeps its share of the group's total current rate,
	/// scaled to fit the group budget.
	/// </summary>
	public static void AllocateByRate(FaultTreeModel model)
	{
		int maxLevel = 0;
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = model.GetAllocationBlock(i);
			if (block.GetNextIndex() > maxLevel)
			{
				maxLevel = block.GetNextIndex();
			}
			block.SampleCount = 0;
		}
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = model.GetAllocationBlock(j);
			if (child.Index != -1)
			{
				EventParameters parent = model.GetAllocationBlock(child.Index);
				parent.SampleCount = 1;
			}
		}
		int groupCount = 0;
		int[] groups = new int[model.AllocationBlockCount()];
		for (int k = 1; k <= maxLevel; k++)
		{
			for (int l = 0; l < model.AllocationBlockCount(); l++)
			{
				EventParameters block = model.GetAllocationBlock(l);
				if (block.GetNextIndex() == k && block.SampleCount == 1)
				{
					groups[groupCount] = l;
					groupCount++;
				}
			}
		}
		for (int m = -1; m < groupCount; m++)
		{
			int groupIndex;
			if (m == -1)
			{
				groupIndex = -1;
			}
			else
			{
				groupIndex = groups[m];
			}
			double fixedTotal = 0;
			for (int n = 0; n < model.AllocationBlockCount(); n++)
			{
				EventParameters block = model.GetAllocationBlock(n);
				if (block.Index == groupIndex && block.IsFixed)
				{
					fixedTotal += block.Minimum * block.Type;
				}
			}
			double available;
			if (groupIndex == -1)
			{
				available = model.SyncScaleY - fixedTotal;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				available = parent.Bias - fixedTotal;
			}
			double rateTotal = 0;
			for (int p = 0; p < model.AllocationBlockCount(); p++)
			{
				EventParameters block = model.GetAllocationBlock(p);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					// rateTotal counts each block's Minimum once per unit, like fixedTotal.
					rateTotal += block.Minimum * block.Type;
				}
			}
			for (int q = 0; q < model.AllocationBlockCount(); q++)
			{
				EventParameters block = model.GetAllocationBlock(q);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					if (rateTotal > 0)
					{
						// Example: Minimums 0.001 and 0.003, Type 1, available 0.008: rateTotal
						// 0.004, giving Bias 0.002 and 0.006. When rateTotal is not positive, Bias
						// is left as it was.
						block.Bias = block.Minimum * available * 1 / rateTotal;
					}
				}
			}
		}
		for (int r = 0; r < model.AllocationBlockCount(); r++)
		{
			EventParameters block = model.GetAllocationBlock(r);
			if (block.Bias != 0)
			{
				block.Multiplier = 1 / block.Bias;
			}
			else
			{
				block.Multiplier = 0;
			}
			block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
			block.Divisor = block.Type;
		}
	}
	/// <summary>
	/// Finds one factor that scales every unfixed block's Minimum so the group's k-out-of-n
	/// reliability product matches the group budget. Type is the unit count and Subtype the number
	/// of units required.
	/// </summary>
	public static void SolveByBisection(FaultTreeModel model)
	{
		int maxLevel = 0;
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = model.GetAllocationBlock(i);
			if (block.GetNextIndex() > maxLevel)
			{
				maxLevel = block.GetNextIndex();
			}
			block.SampleCount = 0;
		}
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = model.GetAllocationBlock(j);
			if (child.Index != -1)
			{
				EventParameters parent = model.GetAllocationBlock(child.Index);
				parent.SampleCount = 1;
			}
		}
		int groupCount = 0;
		int[] groups = new int[model.AllocationBlockCount()];
		for (int k = 1; k <= maxLevel; k++)
		{
			for (int l = 0; l < model.AllocationBlockCount(); l++)
			{
				EventParameters block = model.GetAllocationBlock(l);
				if (block.GetNextIndex() == k && block.SampleCount == 1)
				{
					groups[groupCount] = l;
					groupCount++;
				}
			}
		}
		for (int m = -1; m < groupCount; m++)
		{
			int groupIndex;
			if (m == -1)
			{
				groupIndex = -1;
			}
			else
			{
				groupIndex = groups[m];
			}
			double fixedTotal = 0;
			for (int n = 0; n < model.AllocationBlockCount(); n++)
			{
				EventParameters block = model.GetAllocationBlock(n);
				if (block.Index == groupIndex && block.IsFixed)
				{
					fixedTotal += block.Minimum * block.Type;
				}
			}
			double available;
			if (groupIndex == -1)
			{
				available = model.SyncScaleY - fixedTotal;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				available = parent.Bias - fixedTotal;
			}
			// The group budget is turned into a target reliability, and the search stops once
			// unreliability is within 0.1% of the target unreliability.
			double targetReliability = Math.Exp(-available * model.SyncScaleW);
			double targetUnreliability = 1 - targetReliability;
			double tolerance = targetUnreliability * 0.001;
			int iteration = 0;
			double factor = 1;
			double step = 0.8;
			// Starting previousFactor at 1 - step means the first downward move would land on it,
			// so step halves to 0.4 and factor becomes 0.6.
			double previousFactor = 1 - step;
			// At most 1001 passes; if the tolerance is never met, the last factor is used.
			while (iteration <= 1000)
			{
				iteration++;
				double product = 1;
				for (int p = 0; p < model.AllocationBlockCount(); p++)
				{
					EventParameters block = model.GetAllocationBlock(p);
					if (block.Index == groupIndex && !block.IsFixed)
					{
						double blockReliability = ModelSolver.BinomialProbability(factor * block.Minimum, block.Type, block.Subtype, model.SyncScaleW);
						product *= blockReliability;
					}
				}
				double unreliability = 1 - product;
				if (unreliability >= targetUnreliability - tolerance && unreliability <= targetUnreliability + tolerance)
				{
					break;
				}
				// Too unreliable means the rates must shrink, so factor goes down; too reliable
				// means factor goes up. Returning to the previous factor signals overshoot, so the
				// step is halved.
				if (product < targetReliability)
				{
					if (factor - step == previousFactor)
					{
						step *= 0.5;
					}
					previousFactor = factor;
					factor -= step;
				}
				else if (product > targetReliability)
				{
					if (factor + step == previousFactor)
					{
						step *= 0.5;
					}
					previousFactor = factor;
					factor += step;
				}
			}
			for (int q = 0; q < model.AllocationBlockCount(); q++)
			{
				EventParameters block = model.GetAllocationBlock(q);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					// The found factor is applied to every unfixed block in the group, keeping
					// their rate ratios.
					block.Bias = block.Minimum * factor;
				}
			}
		}
		for (int r = 0; r < model.AllocationBlockCount(); r++)
		{
			EventParameters block = model.GetAllocationBlock(r);
			if (block.Bias != 0)
			{
				block.Multiplier = 1 / block.Bias;
			}
			else
			{
				block.Multiplier = 0;
			}
			block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
			block.Divisor = block.Type;
		}
	}
	/// <summary>
	/// Probability that at least `required` of `total` identical units survive, each with
	/// reliability exp(-rate·time).
	/// </summary>
	public static double BinomialProbability(double rate, int total, int required, double time)
	{
		double result = 0;
		double exponent = rate * time;
		double reliability = Math.Exp(-exponent);
		// Exact 0 or 1 reliability returns at once, which also keeps the division by (1 -
		// reliability) below from dividing by zero.
		if (reliability == 0)
		{
			result = 0;
			return result;
		}
		if (reliability == 1)
		{
			result = 1;
			return result;
		}
		// Computes P(exactly `required` survive). When total - required is smaller, it uses the
		// complement form with q = 1 - R, so the coefficient loop runs the shorter count; C(n,
		// n-k)·q^(n-k)·R^k equals C(n, k)·R^k·q^(n-k).
		int terms = required;
		double probability = reliability;
		if (total - required < terms)
		{
			terms = total - required;
			probability = 1 - reliability;
		}
		double term = 1;
		// Builds C(total, terms)·probability^terms one factor at a time, avoiding large
		// factorials.
		for (int i = 0; i < terms; i++)
		{
			term = term * probability * ((double)(total - i)) / ((double)(terms - i));
		}
		for (int i = 0; i < total - terms; i++)
		{
			term *= 1 - probability;
		}
		result += term;
		// Each next term follows from the previous: P(j) = P(j-1)·R·(n-j+1)/(j·(1-R)). Example: n
		// = 2, k = 1, R = 0.9 gives 0.18 + 0.81 = 0.99.
		for (int j = required + 1; j <= total; j++)
		{
			term = term * reliability * ((double)(total - j + 1)) / (j * (1 - reliability));
			result += term;
		}
		return result;
	}
	/// <summary>
	/// Reallocation: the least reliable blocks are raised to one common reliability, just enough
	/// for the group to meet its target; the more reliable blocks keep their own rate.
	/// </summary>
	public static void AllocateByRanking(FaultTreeModel model)
	{
		int maxLevel = 0;
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = model.GetAllocationBlock(i);
			if (block.GetNextIndex() > maxLevel)
			{
				maxLevel = block.GetNextIndex();
			}
			block.SampleCount = 0;
		}
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = model.GetAllocationBlock(j);
			if (child.Index != -1)
			{
				EventParameters parent = model.GetAllocationBlock(child.Index);
				parent.SampleCount = 1;
			}
		}
		int groupCount = 0;
		int[] groups = new int[model.AllocationBlockCount()];
		for (int k = 1; k <= maxLevel; k++)
		{
			for (int l = 0; l < model.AllocationBlockCount(); l++)
			{
				EventParameters block = model.GetAllocationBlock(l);
				if (block.GetNextIndex() == k && block.SampleCount == 1)
				{
					groups[groupCount] = l;
					groupCount++;
				}
			}
		}
		for (int m = -1; m < groupCount; m++)
		{
			int groupIndex;
			if (m == -1)
			{
				groupIndex = -1;
			}
			else
			{
				groupIndex = groups[m];
			}
			double fixedTotal = 0;
			for (int n = 0; n < model.AllocationBlockCount(); n++)
			{
				EventParameters block = model.GetAllocationBlock(n);
				if (block.Index == groupIndex && block.IsFixed)
				{
					fixedTotal += block.Minimum * block.Type;
				}
			}
			double available;
			if (groupIndex == -1)
			{
				available = model.SyncScaleY - fixedTotal;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				available = parent.Bias - fixedTotal;
			}
			double targetReliability = Math.Exp(-available * model.SyncScaleW);
			int count = 0;
			for (int p = 0; p < model.AllocationBlockCount(); p++)
			{
				EventParameters block = model.GetAllocationBlock(p);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					count++;
				}
			}
			// The Sorter orders the group's unfixed blocks by reliability, lowest first, with each
			// ObjectSlot carrying the block's index for lookup after sorting.
			Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, count);
			count = 0;
			for (int q = 0; q < model.AllocationBlockCount(); q++)
			{
				EventParameters block = model.GetAllocationBlock(q);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, model, q, -1, -1);
					// Tolerance is reused here to hold the block's reliability over all Type
					// units.
					block.Tolerance = Math.Exp(-block.Minimum * ((double)block.Type) * model.SyncScaleW);
					sorter.SetValue(count, slot, block.Tolerance);
					count++;
				}
			}
			sorter.SortValues();
			double bestReliability = -1;
			int bestRank = -1;
			// For each rank r, the candidate is the common reliability the r+1 weakest blocks
			// would need: (target / product of the stronger blocks)^(1/(r+1)). The scan stops when
			// the candidate falls below the block's own reliability.
			for (int rank = 0; rank < count; rank++)
			{
				double product = 1;
				for (int other = rank + 1; other < count; other++)
				{
					ObjectSlot otherSlot = (ObjectSlot)sorter.GetTag(other);
					EventParameters otherBlock = (EventParameters)model.GetAllocationBlock(otherSlot.Index);
					product *= otherBlock.Tolerance;
				}
				double exponent;
				if (rank == 0)
				{
					exponent = 1;
				}
				else
				{
					exponent = 1 / ((double)(rank + 1));
				}
				if (product > 0)
				{
					product = Math.Pow(targetReliability / product, exponent);
				}
				ObjectSlot rankSlot = (ObjectSlot)sorter.GetTag(rank);
				EventParameters rankBlock = (EventParameters)model.GetAllocationBlock(rankSlot.Index);
				// Example: target 0.9, sorted reliabilities 0.8, 0.95, 0.99. Rank 0 gives 0.957
				// and rank 1 gives 0.9535; rank 2 gives 0.9655 < 0.99 and stops. So the first two
				// blocks get 0.9535.
				if (product < rankBlock.Tolerance)
				{
					break;
				}
				bestReliability = product;
				bestRank = rank;
			}
			double allocatedRate = 0;
			// The common reliability is turned back into a total rate; without a valid candidate
			// or positive time the rate stays 0.
			if (bestReliability > 0 && model.SyncScaleW > 0)
			{
				allocatedRate = -Math.Log(bestReliability) / model.SyncScaleW;
			}
			for (int rank = 0; rank < count; rank++)
			{
				ObjectSlot slot = (ObjectSlot)sorter.GetTag(rank);
				EventParameters block = (EventParameters)model.GetAllocationBlock(slot.Index);
				// Blocks up to bestRank share the rate per unit; the rest, and every block when no
				// rank qualified, keep Minimum.
				if (rank <= bestRank && block.Type > 1)
				{
					block.Bias = allocatedRate / block.Type;
				}
				else if (rank <= bestRank)
				{
					block.Bias = allocatedRate;
				}
				else
				{
					block.Bias = block.Minimum;
				}
			}
		}
		for (int r = 0; r < model.AllocationBlockCount(); r++)
		{
			EventParameters block = model.GetAllocationBlock(r);
			if (block.Bias != 0)
			{
				block.Multiplier = 1 / block.Bias;
			}
			else
			{
				block.Multiplier = 0;
			}
			block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
			block.Divisor = block.Type;
		}
	}
	/// <summary>
	/// Restricted allocation: rates stay at Minimum, and unit counts (SampleCount) grow until the
	/// group meets its target or adding a unit would push a resource total past its limit in
	/// SyncValues.
	/// </summary>
	public static void AllocateWithLimits(FaultTreeModel model)
	{
		int maxLevel = 0;
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters block = model.GetAllocationBlock(i);
			if (block.GetNextIndex() > maxLevel)
			{
				maxLevel = block.GetNextIndex();
			}
			block.SampleCount = 0;
		}
		for (int j = 0; j < model.AllocationBlockCount(); j++)
		{
			EventParameters child = model.GetAllocationBlock(j);
			if (child.Index != -1)
			{
				EventParameters parent = model.GetAllocationBlock(child.Index);
				parent.SampleCount = 1;
			}
		}
		int groupCount = 0;
		int[] groups = new int[model.AllocationBlockCount()];
		for (int k = 1; k <= maxLevel; k++)
		{
			for (int l = 0; l < model.AllocationBlockCount(); l++)
			{
				EventParameters block = model.GetAllocationBlock(l);
				if (block.GetNextIndex() == k && block.SampleCount == 1)
				{
					groups[groupCount] = l;
					groupCount++;
				}
			}
		}
		// Resource totals, one per slot, rebuilt on every pass.
		double[] totals = new double[model.SyncSlots];
		for (int m = -1; m < groupCount; m++)
		{
			int groupIndex;
			if (m == -1)
			{
				groupIndex = -1;
			}
			else
			{
				groupIndex = groups[m];
			}
			double fixedTotal = 0;
			for (int n = 0; n < model.AllocationBlockCount(); n++)
			{
				EventParameters block = model.GetAllocationBlock(n);
				if (block.Index == groupIndex && block.IsFixed)
				{
					fixedTotal += block.Minimum * block.Type;
				}
			}
			double available;
			if (groupIndex == -1)
			{
				available = model.SyncScaleY - fixedTotal;
			}
			else
			{
				EventParameters parent = model.GetAllocationBlock(groupIndex);
				available = parent.Bias - fixedTotal;
			}
			double targetReliability = Math.Exp(-available * model.SyncScaleW);
			// firstPass = 1 is the bulk phase, adding a unit to every weak block per pass; 0 is
			// the fine phase, adding one unit to the single worst block.
			int firstPass = 1;
			int passCount = 0;
			for (int p = 0; p < model.AllocationBlockCount(); p++)
			{
				EventParameters block = model.GetAllocationBlock(p);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					// The groups are already collected, so SampleCount can now hold unit counts;
					// Precision = 1 later marks a block that may not grow further.
					block.SampleCount = block.Type;
					block.Precision = 0;
				}
			}
			// Only passes that stay within limits count; a failed pass either ends the bulk phase
			// or locks a block, so the loop still ends.
			while (passCount < 10000)
			{
				double product = 1;
				double worstUnreliability = -1;
				for (int q = 0; q < model.AllocationBlockCount(); q++)
				{
					EventParameters block = model.GetAllocationBlock(q);
					if (block.Index == groupIndex && !block.IsFixed)
					{
						double blockReliability = ModelSolver.BinomialProbability(block.Minimum, block.SampleCount, block.Subtype, model.SyncScaleW);
						// Tolerance is reused for block unreliability; the worst one is taken only
						// among blocks still allowed to grow.
						block.Tolerance = 1 - blockReliability;
						product *= blockReliability;
						if (block.Tolerance > worstUnreliability && block.Precision == 0)
						{
							worstUnreliability = block.Tolerance;
						}
					}
				}
				// Stops when the target is met or every block is locked.
				if (product >= targetReliability || worstUnreliability == -1)
				{
					break;
				}
				double threshold;
				if (firstPass == 1)
				{
					// Example: worst unreliability 0.2 gives threshold 0.099998, so blocks at 0.15
					// and 0.1 each gain a unit and a block at 0.05 does not.
					threshold = worstUnreliability * 0.49999;
				}
				else
				{
					threshold = worstUnreliability;
				}
				for (int r = 0; r < model.AllocationBlockCount(); r++)
				{
					EventParameters block = model.GetAllocationBlock(r);
					if (block.Index == groupIndex && !block.IsFixed && block.Tolerance >= threshold && block.Precision == 0)
					{
						block.SampleCount++;
						if (firstPass == 0)
						{
							break;
						}
					}
				}
				for (int s = 0; s < model.SyncSlots; s++)
				{
					totals[s] = 0;
				}
				int exceeded = 0;
				for (int t = 0; t < model.AllocationBlockCount(); t++)
				{
					EventParameters block = model.GetAllocationBlock(t);
					if (block.Index == groupIndex && !block.IsFixed)
					{
						for (int s = 0; s < model.SyncSlots; s++)
						{
							// A limit is exceeded if the running total for any slot, summed as
							// Offsets[s]·units, goes past SyncValues[s].
							totals[s] = totals[s] + block.Offsets[s] * (double)block.SampleCount;
							if (totals[s] > model.SyncValues[s])
							{
								exceeded = 1;
							}
						}
					}
				}
				// Tolerance and threshold are unchanged since the increment, so the same test
				// picks out exactly the blocks that just grew, and those increments are undone.
				if (exceeded == 1 && firstPass == 1)
				{
					firstPass = 0;
					for (int u = 0; u < model.AllocationBlockCount(); u++)
					{
						EventParameters block = model.GetAllocationBlock(u);
						if (block.Index == groupIndex && !block.IsFixed && block.Tolerance >= threshold && block.Precision == 0)
						{
							block.SampleCount--;
						}
					}
				}
				else if (exceeded == 1 && firstPass == 0)
				{
					// In the fine phase, the first block that passes the test is the one just
					// increased; it is rolled back and locked.
					for (int v = 0; v < model.AllocationBlockCount(); v++)
					{
						EventParameters block = model.GetAllocationBlock(v);
						if (block.Index == groupIndex && !block.IsFixed && block.Tolerance >= threshold && block.Precision == 0)
						{
							block.SampleCount--;
							block.Precision = 1;
							break;
						}
					}
				}
				else
				{
					passCount++;
				}
			}
			for (int w = 0; w < model.AllocationBlockCount(); w++)
			{
				EventParameters block = model.GetAllocationBlock(w);
				if (block.Index == groupIndex && !block.IsFixed)
				{
					// The chosen unit count goes to Divisor; the final loop below leaves Divisor
					// alone.
					block.Bias = block.Minimum;
					block.Divisor = block.SampleCount;
				}
			}
		}
		for (int x = 0; x < model.AllocationBlockCount(); x++)
		{
			EventParameters block = model.GetAllocationBlock(x);
			if (block.Bias != 0)
			{
				block.Multiplier = 1 / block.Bias;
			}
			else
			{
				block.Multiplier = 0;
			}
			block.Shift = Math.Exp(-block.Bias * model.SyncScaleW);
		}
	}
	/// <summary>
	/// Derives a block's reliability (Mean) and MTTF (Variance) from its rate in Deviation, at time
	/// SyncScaleW; a rate of 0 gives MTTF 0.
	/// </summary>
	public static void UpdateRates(FaultTreeModel model, EventParameters parameters)
	{
		parameters.Mean = Math.Exp(-parameters.Deviation * model.SyncScaleW);
		if (parameters.Deviation != 0)
		{
			parameters.Variance = 1 / parameters.Deviation;
		}
		else
		{
			parameters.Variance = 0;
		}
	}
	/// <summary>
	/// Compares a block's achieved values with its allocation under the model's chosen measure.
	/// Mean and Variance are compared as the values UpdateRates derives from Deviation.
	/// </summary>
	public static ModelSolver.ObjectiveStatus GetStatus(FaultTreeModel model, EventParameters parameters)
	{
		ModelSolver.ObjectiveStatus result = ModelSolver.ObjectiveStatus.OutOfDate;
		if (model.SyncAllowed)
		{
			if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Reliability)
			{
				// Reliability falls short when the achieved value is below the allocated Shift.
				if (parameters.Mean < parameters.Shift)
				{
					result = ModelSolver.ObjectiveStatus.NotAchieved;
				}
				else
				{
					result = ModelSolver.ObjectiveStatus.Achieved;
				}
            }
            else if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.FailureRate)
            {
                // A rate above the allocated Bias fails; equality counts as achieved.
                if (parameters.Deviation > parameters.Bias)
                {
                    result = ModelSolver.ObjectiveStatus.NotAchieved;
                }
                else
                {
                    result = ModelSolver.ObjectiveStatus.Achieved;
                }
            }
			else if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Mttf)
			{
				// An MTTF below the allocated Multiplier fails.
				if (parameters.Variance < parameters.Multiplier)
				{
					result = ModelSolver.ObjectiveStatus.NotAchieved;
				}
				else
				{
					result = ModelSolver.ObjectiveStatus.Achieved;
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Number of ObjectiveStatus members, currently 3.
	/// </summary>
	public static int GetStatusCount()
	{
		return Enum.GetValues(typeof(ModelSolver.ObjectiveStatus)).Length;
	}
	/// <summary>
	/// Returns the translated label for a status.
	/// </summary>
	public static string GetStatusText(ModelSolver.ObjectiveStatus status)
	{
		if (status == ModelSolver.ObjectiveStatus.OutOfDate)
		{
			return Translator.Translate("Out of date");
		}
		if (status == ModelSolver.ObjectiveStatus.Achieved)
		{
			return Translator.Translate("Achieved");
		}
		if (status == ModelSolver.ObjectiveStatus.NotAchieved)
		{
			return Translator.Translate("Not achieved");
		}
		// Any value outside the three members gives an empty string.
		return "";
	}
}
