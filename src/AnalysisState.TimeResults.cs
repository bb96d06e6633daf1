/*
 * Computes time-dependent reliability results for event-tree branches (pseudo gates) and
 * reliability block diagram blocks. It does this by setting model.Height as the evaluation time,
 * refilling parameters and solving each target in order. SolveProfile samples unavailability and
 * frequency on a time grid up to the mission time and integrates them with the trapezoid rule. The
 * two step-response solvers integrate survival to get MTTF, then probe very long times for MTBF
 * and MTTR. The Update methods copy point results into each branch's Calculation or block's Layout
 * and derive counts, risk and flat bounds. Each solver saves the mission time before changing
 * model.Height and restores it before returning.
 */
using System;

internal partial class AnalysisState
{
	/// <summary>
	/// Builds a time profile for each collapsed block: results at model.SearchLimit time points are
	/// written into the block's children (GetChild(i) for each i below SearchLimit), then
	/// integrated into totals on the block's Layout. Returns the first non-success status from
	/// ComputeSimpleResult.
	/// </summary>
	public static AnalysisState.SolveStatus SolveProfile(FaultTreeModel model)
	{
		// When NodeCheckable is off, nothing is sampled and Height is left untouched.
		if (!model.NodeCheckable)
		{
			return AnalysisState.SolveStatus.Success;
		}
		// The mission time is saved because the sampling loop overwrites model.Height.
		double missionTime = model.Height;
		// Half the points, rounded down, go to a late grid ending at the mission time and the rest
		// to an early grid starting at zero. Example: SearchLimit 4 and Height 100 give lateStep
		// 50 and earlyStep (100 - 50) / 2 = 25, so the times are 0, 25, 50, 100.
		int lateSteps = model.SearchLimit / 2;
		int earlySteps = model.SearchLimit - lateSteps;
		double lateStep = 0.0;
		// With SearchLimit 1 there are no late points, lateStep stays 0, and the single sample is
		// at time zero.
		if (lateSteps > 0)
		{
			lateStep = model.Height / lateSteps;
		}
		double earlyStep = 0.0;
		if (earlySteps > 0)
		{
			// The early grid runs from zero up to the first late point, missionTime - lateStep *
			// (lateSteps - 1), split into earlySteps equal intervals.
			earlyStep = (model.Height - lateStep * (lateSteps - 1)) / earlySteps;
		}
		for (int i = 0; i < model.SearchLimit; i++)
		{
			if (i < earlySteps)
			{
				model.Height = earlyStep * i;
			}
			else
			{
				// The last index, SearchLimit - 1, lands exactly on missionTime.
				model.Height = missionTime - lateStep * (model.SearchLimit - i - 1);
			}
			// Block parameters must be refilled after each Height change so the solve sees values
			// at the new time.
			AnalysisState.FillBlockParameters(model);
			for (int j = 0; j < model.RbdPseudoGateCount(); j++)
			{
				int index = model.ContributorIndices[j];
				Block block = model.GetRbdPseudoGate(index);
				if (block.IsCollapsed)
				{
					DistributionParameters result = AnalysisState.ComputeSimpleResult(model, block.Start);
					// Height is restored before returning so the model stays at the mission time
					// even when the profile is abandoned.
					if (result.Status != AnalysisState.SolveStatus.Success)
					{
						model.Height = missionTime;
						return result.Status;
					}
					// Pushing this block's result into the model lets blocks later in
					// ContributorIndices order use it at the same time point.
					AnalysisState.SetEventProbability(model, block.Column, result.Mean, result.Variance);
					Extent point = block.GetChild(i);
					// Each point keeps unavailability (Mean) in Left, failure frequency (Variance)
					// in Top, conditional intensity frequency / (1 - unavailability) in Bottom and
					// the time in Weight; Bottom keeps its old value when unavailability is
					// exactly 1.
					point.Left = result.Mean;
					point.Top = result.Variance;
					double available = 1.0 - result.Mean;
					if (available != 0.0)
					{
						point.Bottom = result.Variance / available;
					}
					// Weight records the actual sample time, which the integration below uses for
					// interval widths.
					point.Weight = model.Height;
				}
			}
		}
		// The second pass integrates the stored points with the trapezoid rule over the actual
		// time gaps, which differ between the early and late grids.
		for (int k = 0; k < model.RbdPseudoGateCount(); k++)
		{
			int index = model.ContributorIndices[k];
			Block block = model.GetRbdPseudoGate(index);
			if (block.IsCollapsed)
			{
				double expectedFailures = 0.0;
				double expectedDowntime = 0.0;
				double hazard = 0.0;
				if (model.SearchLimit > 0)
				{
					Extent first = block.GetChild(0);
					// Right holds cumulative unreliability at each point, so it starts at zero at
					// the first sample.
					first.Right = 0.0;
				}
				for (int l = 0; l < model.SearchLimit - 1; l++)
				{
					Extent previous = block.GetChild(l);
					Extent current = block.GetChild(l + 1);
					double interval = current.Weight - previous.Weight;
					expectedFailures += 0.5 * interval * (previous.Top + current.Top);
					expectedDowntime += 0.5 * interval * (previous.Left + current.Left);
					// Intervals touching a point with unavailability exactly 1 add nothing to the
					// hazard, since the intensity there would divide by zero.
					if (previous.Left != 1.0 && current.Left != 1.0)
					{
						double previousRate = previous.Top / (1.0 - previous.Left);
						double currentRate = current.Top / (1.0 - current.Left);
						hazard += 0.5 * interval * (previousRate + currentRate);
					}
					// Unreliability at each point comes from the cumulative hazard up to that
					// point, through ValueConverter.OneMinusExp.
					current.Right = ValueConverter.OneMinusExp(-hazard);
				}
				block.Layout.Unreliability = ValueConverter.OneMinusExp(-hazard);
				block.Layout.ExpectedFailures = expectedFailures;
				block.Layout.ExpectedDowntime = expectedDowntime;
				// Mean unavailability is the time-averaged unavailability: expected downtime over
				// the mission time. Example: downtime 2 over a mission of 100 gives 0.02 and a
				// reciprocal of 50.
				block.Layout.MeanUnavailability = expectedDowntime / missionTime;
				block.Layout.UnavailabilityReciprocal = 0.0;
				if (block.Layout.MeanUnavailability != 0.0)
				{
					block.Layout.UnavailabilityReciprocal = 1.0 / block.Layout.MeanUnavailability;
				}
			}
		}
		// Restoring and refilling leaves the model with parameters at the mission time.
		model.Height = missionTime;
		AnalysisState.FillBlockParameters(model);
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Finds MTTF for event-tree branches other than EtBranch and Consequence by integrating
	/// survival over time, then MTBF and MTTR for repairable ones from long-time results. Only
	/// RepairMode Repairable and Unrepairable compute MTTF; any other mode leaves it zero.
	/// </summary>
	public static AnalysisState.SolveStatus SolveStepResponse(FaultTreeModel model)
	{
		double missionTime = model.Height;
		// Integration stops once survival falls to or below this value, and the step doubles while
		// survival changes by less than it per step.
		double tolerance = 0.001;
		int maxSteps = 5000;
		// Each array holds one sample per time point; count never exceeds maxSteps, so 5000
		// entries are enough.
		double[] unavailabilities = new double[5000];
		double[] frequencies = new double[5000];
		double[] survivals = new double[5000];
		if (model.RepairMode != AnalysisState.RepairMode.Unrepairable)
		{
			for (int i = 0; i < model.PseudoGateCount(); i++)
			{
				// Children gives the solve order, and the target gate is identified by its index
				// from that order.
				int index = model.Children[i];
				EventTreeBranch branch = model.GetPseudoGate(index);
				if (branch.IsActive)
				{
					branch.Calculation.Mttf = 0.0;
					// Terminal branches (EtBranch, Consequence) keep MTTF zero.
					if (branch.Kind != EventTreeBranch.EventKind.EtBranch && branch.Kind != EventTreeBranch.EventKind.Consequence && model.RepairMode == AnalysisState.RepairMode.Repairable)
					{
						double time = 0.0;
						double hazard = 0.0;
						double integral = 0.0;
						double step = 0.0;
						int count = 0;
						while (true)
						{
							// The first sample is at time zero; later samples are at time + step,
							// where time is the last accepted time.
							if (count == 0)
							{
								model.Height = 0.0;
							}
							else
							{
								model.Height = time + step;
							}
							AnalysisState.FillNodeParameters(model, AnalysisState.AnalysisStage.Initial);
							bool found = false;
							DistributionParameters target = default(DistributionParameters);
							// Gates are solved in Children order up to the target, so earlier
							// gates feed their probabilities into the target's solve; gates with
							// Column -1 are skipped unless they are the target.
							for (int j = 0; j < model.PseudoGateCount(); j++)
							{
								int otherIndex = model.Children[j];
								EventTreeBranch other = model.GetPseudoGate(otherIndex);
								if (other.Kind != EventTreeBranch.EventKind.EtBranch && other.Kind != EventTreeBranch.EventKind.Consequence && other.IsActive && (other.Column != -1 || index == otherIndex))
								{
									DistributionParameters result = AnalysisState.ComputeResult(model, false, other.TrueBranch);
									if (result.Status != AnalysisState.SolveStatus.Success)
									{
										model.Height = missionTime;
										return result.Status;
									}
									// Each solved gate's probabilities are pushed into the model
									// so that gates later in Children order see them at this same
									// time.
									AnalysisState.SetGateProbabilities(model, other.Column, other.Row, result.Mean, result.Variance, other.Weight, other.Multiplicity);
									if (index == otherIndex)
									{
										target = result;
										found = true;
										break;
									}
								}
							}
							// If the target is never reached, the loop stops and MTTF stays zero.
							if (!found)
							{
								break;
							}
							if (count == 0)
							{
								// Unavailability at time zero is forced to 0 and survival to 1.
								// The first step is tiny (1E-30) and doubles while survival barely
								// changes, so resolution is fine near zero and coarse later.
								frequencies[0] = target.Variance;
								unavailabilities[0] = 0.0;
								survivals[0] = 1.0;
								count = 1;
								step = 1E-30;
								continue;
							}
							double cumulative;
							double survival;
							double change;
							if (unavailabilities[count - 1] != 1.0 && target.Mean != 1.0)
							{
								// The hazard rate is frequency over availability, integrated by
								// the trapezoid rule into cumulative; survival is exp of minus
								// that total.
								double previousRate = frequencies[count - 1] / (1.0 - unavailabilities[count - 1]);
								double currentRate = target.Variance / (1.0 - target.Mean);
								cumulative = hazard + 0.5 * step * (previousRate + currentRate);
								survival = Math.Exp(-cumulative);
								// If survival still rounds to 1, the change is measured by the
								// cumulative hazard instead, which is tiny, so the step keeps
								// growing.
								if (survival < 1.0)
								{
									change = survivals[count - 1] - survival;
								}
								else
								{
									change = cumulative;
								}
							}
							else
							{
								// An unavailability of exactly 1 drops survival to 0 and counts
								// the remaining survival as the change, which ends the integration
								// below.
								survival = 0.0;
								change = survivals[count - 1];
								cumulative = 0.0;
							}
							// Survival below tolerance after the very first tiny step means the
							// branch fails almost at once, so MTTF is reported as zero.
							if (count == 1 && survival < tolerance)
							{
								branch.Calculation.Mttf = 0.0;
								break;
							}
							hazard = cumulative;
							frequencies[count] = target.Variance;
							unavailabilities[count] = target.Mean;
							survivals[count] = survival;
							// MTTF is the trapezoid-rule integral of survival over time.
							integral += 0.5 * step * (survivals[count - 1] + survival);
							count++;
							time += step;
							// Example: with a change of 0.0005 the step doubles, so 1E-30 grows to
							// about 1 after roughly 100 quiet steps.
							if (change < tolerance)
							{
								step *= 2.0;
							}
							if (count < maxSteps && survival > tolerance)
							{
								continue;
							}
							// Reaching maxSteps with survival still above tolerance leaves the
							// integral incomplete, so MTTF is reported as zero.
							if (count == maxSteps && survival > tolerance)
							{
								branch.Calculation.Mttf = 0.0;
							}
							else
							{
								branch.Calculation.Mttf = integral;
							}
							break;
						}
					}
				}
			}
		}
		else
		{
			// Unrepairable mode uses a fixed grid of 100 equal steps from zero to the mission time
			// for every active non-terminal branch.
			for (int k = 0; k < model.PseudoGateCount(); k++)
			{
				int index = model.Children[k];
				EventTreeBranch branch = model.GetPseudoGate(index);
				if (branch.IsActive)
				{
					branch.Calculation.Mttf = 0.0;
					if (branch.Kind != EventTreeBranch.EventKind.EtBranch && branch.Kind != EventTreeBranch.EventKind.Consequence)
					{
						double time = 0.0;
						double step = 0.0;
						double hazard = 0.0;
						double integral = 0.0;
						int count = 0;
						while (true)
						{
							if (count == 0)
							{
								model.Height = 0.0;
							}
							else
							{
								model.Height = time + step;
							}
							AnalysisState.FillNodeParameters(model, AnalysisState.AnalysisStage.Initial);
							bool found = false;
							DistributionParameters target = default(DistributionParameters);
							for (int l = 0; l < model.PseudoGateCount(); l++)
							{
								int otherIndex = model.Children[l];
								EventTreeBranch other = model.GetPseudoGate(otherIndex);
								if (other.Kind != EventTreeBranch.EventKind.EtBranch && other.Kind != EventTreeBranch.EventKind.Consequence && other.IsActive && (other.Column != -1 || index == otherIndex))
								{
									DistributionParameters result = AnalysisState.ComputeResult(model, false, other.TrueBranch);
									if (result.Status != AnalysisState.SolveStatus.Success)
									{
										model.Height = missionTime;
										return result.Status;
									}
									AnalysisState.SetGateProbabilities(model, other.Column, other.Row, result.Mean, result.Variance, other.Weight, other.Multiplicity);
									if (index == otherIndex)
									{
										target = result;
										found = true;
										break;
									}
								}
							}
							if (!found)
							{
								break;
							}
							if (count == 0)
							{
								frequencies[0] = target.Variance;
								unavailabilities[0] = 0.0;
								survivals[0] = 1.0;
								count = 1;
								// The step is one hundredth of the mission time.
								step = missionTime * 0.01;
								continue;
							}
							double survival;
							if (unavailabilities[count - 1] != 1.0 && target.Mean != 1.0)
							{
								double previousRate = frequencies[count - 1] / (1.0 - unavailabilities[count - 1]);
								double currentRate = target.Variance / (1.0 - target.Mean);
								hazard = hazard + 0.5 * step * (previousRate + currentRate);
								survival = Math.Exp(-hazard);
							}
							else
							{
								survival = 0.0;
								// An unavailability of exactly 1 sets survival to 0 and resets the
								// accumulated hazard to zero for later steps.
								hazard = 0.0;
							}
							frequencies[count] = target.Variance;
							unavailabilities[count] = target.Mean;
							survivals[count] = survival;
							integral += 0.5 * step * (survivals[count - 1] + survival);
							count++;
							time += step;
							// count reaches 101 after 101 samples (time zero plus 100 steps),
							// which ends at missionTime.
							if (count <= 100)
							{
								continue;
							}
							// MTTF is the survival integral over the mission divided by the
							// probability of failing within it. Example: an integral of 90 with
							// end survival 0.8 gives 90 / 0.2 = 450.
							if (survival != 1.0)
							{
								branch.Calculation.Mttf = integral / (1.0 - survival);
							}
							else
							{
								branch.Calculation.Mttf = 0.0;
							}
							break;
						}
					}
				}
			}
		}
		// In the second stage, repairable branches with a nonzero MTTF are solved at 1000 and
		// 1,000,000 times the MTTF to check whether unavailability has settled.
		for (int m = 0; m < model.PseudoGateCount(); m++)
		{
			int index = model.Children[m];
			EventTreeBranch branch = model.GetPseudoGate(index);
			if (branch.IsActive)
			{
				branch.Calculation.Mtbf = 0.0;
				branch.Calculation.Mttr = 0.0;
				if (branch.Kind != EventTreeBranch.EventKind.EtBranch && branch.Kind != EventTreeBranch.EventKind.Consequence && branch.Calculation.Mttf != 0.0 && model.RepairMode == AnalysisState.RepairMode.Repairable)
				{
					double shortTime = 1000.0 * branch.Calculation.Mttf;
					double longTime = 1000000.0 * branch.Calculation.Mttf;
					double shortUnavailability = 0.0;
					double longUnavailability = 0.0;
					double longFrequency = 0.0;
					bool complete = true;
					for (int pass = 0; pass <= 1; pass++)
					{
						if (pass == 0)
						{
							model.Height = shortTime;
						}
						else
						{
							model.Height = longTime;
						}
						// Parameters are refilled at each probe time before solving.
						AnalysisState.FillNodeParameters(model, AnalysisState.AnalysisStage.Initial);
						bool found = false;
						for (int n = 0; n < model.PseudoGateCount(); n++)
						{
							int otherIndex = model.Children[n];
							EventTreeBranch other = model.GetPseudoGate(otherIndex);
							if (other.Kind != EventTreeBranch.EventKind.EtBranch && other.Kind != EventTreeBranch.EventKind.Consequence && other.IsActive && (other.Column != -1 || index == otherIndex))
							{
								DistributionParameters result = AnalysisState.ComputeResult(model, false, other.TrueBranch);
								if (result.Status != AnalysisState.SolveStatus.Success)
								{
									model.Height = missionTime;
									return result.Status;
								}
								AnalysisState.SetGateProbabilities(model, other.Column, other.Row, result.Mean, result.Variance, other.Weight, other.Multiplicity);
								if (index == otherIndex)
								{
									if (pass == 0)
									{
										shortUnavailability = result.Mean;
									}
									else if (pass == 1)
									{
										longUnavailability = result.Mean;
										longFrequency = result.Variance;
									}
									found = true;
									break;
								}
							}
						}
						if (!found)
						{
							complete = false;
							break;
						}
					}
					// If the target was not reached in a pass, MTBF and MTTR stay zero.
					if (!complete)
					{
						continue;
					}
					// Steady state is accepted only if the long-time unavailability is nonzero and
					// at most 0.99, has not risen by more than 1% of itself since the short probe,
					// and has a nonzero frequency. Example: unavailability 0.01 and frequency
					// 0.001 give MTBF 1000 and MTTR 10 before unit scaling.
					if (longUnavailability != 0.0 && !((longUnavailability - shortUnavailability) / longUnavailability > 0.01) && !(longUnavailability > 0.99) && longFrequency != 0.0)
					{
						branch.Calculation.Mtbf = 1.0 / longFrequency;
						branch.Calculation.Mttr = longUnavailability / longFrequency;
						// Only MTTR is divided by the time unit factor; MTBF stays 1 / frequency.
						double unitFactor = AnalysisState.GetTimeUnitFactor(model);
						branch.Calculation.Mttr = branch.Calculation.Mttr / unitFactor;
					}
					else
					{
						branch.Calculation.Mtbf = 0.0;
						branch.Calculation.Mttr = 0.0;
					}
				}
			}
		}
		// Restoring the mission time and refilling node parameters leaves the model as later calls
		// expect.
		model.Height = missionTime;
		AnalysisState.FillNodeParameters(model, AnalysisState.AnalysisStage.Initial);
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Block counterpart of SolveStepResponse. It runs the same adaptive and fixed-step MTTF
	/// integration and the same long-time MTBF/MTTR probes, but over collapsed blocks in
	/// ContributorIndices order, using ComputeSimpleResult and SetEventProbability.
	/// </summary>
	public static AnalysisState.SolveStatus SolveLinkStepResponse(FaultTreeModel model)
	{
		double missionTime = model.Height;
		double tolerance = 0.001;
		int maxSteps = 5000;
		double[] unavailabilities = new double[5000];
		double[] frequencies = new double[5000];
		double[] survivals = new double[5000];
		if (model.RepairMode != AnalysisState.RepairMode.Unrepairable)
		{
			for (int i = 0; i < model.RbdPseudoGateCount(); i++)
			{
				int index = model.ContributorIndices[i];
				Block block = model.GetRbdPseudoGate(index);
				if (block.IsCollapsed)
				{
					block.Layout.Mttf = 0.0;
					// Outside the Repairable and Unrepairable modes, MTTF stays zero.
					if (model.RepairMode == AnalysisState.RepairMode.Repairable)
					{
						double time = 0.0;
						double hazard = 0.0;
						double integral = 0.0;
						double step = 0.0;
						int count = 0;
						while (true)
						{
							if (count == 0)
							{
								model.Height = 0.0;
							}
							else
							{
								model.Height = time + step;
							}
							AnalysisState.FillBlockParameters(model);
							bool found = false;
							DistributionParameters target = default(DistributionParameters);
							for (int j = 0; j < model.RbdPseudoGateCount(); j++)
							{
								int otherIndex = model.ContributorIndices[j];
								Block other = model.GetRbdPseudoGate(otherIndex);
								// Blocks with Row -1 are skipped unless they are the target;
								// earlier blocks are solved so their results feed into the target.
								if (other.IsCollapsed && (other.Row != -1 || index == otherIndex))
								{
									DistributionParameters result = AnalysisState.ComputeSimpleResult(model, other.Start);
									if (result.Status != AnalysisState.SolveStatus.Success)
									{
										model.Height = missionTime;
										return result.Status;
									}
									AnalysisState.SetEventProbability(model, other.Column, result.Mean, result.Variance);
									if (index == otherIndex)
									{
										target = result;
										found = true;
										break;
									}
								}
							}
							if (!found)
							{
								break;
							}
							// As in the branch solver, survival is 1 at time zero and the first
							// step is 1E-30, doubling while survival changes little.
							if (count == 0)
							{
								frequencies[0] = target.Variance;
								unavailabilities[0] = 0.0;
								survivals[0] = 1.0;
								count = 1;
								step = 1E-30;
								continue;
							}
							double cumulative;
							double survival;
							double change;
							if (unavailabilities[count - 1] != 1.0 && target.Mean != 1.0)
							{
								double previousRate = frequencies[count - 1] / (1.0 - unavailabilities[count - 1]);
								double currentRate = target.Variance / (1.0 - target.Mean);
								cumulative = hazard + 0.5 * step * (previousRate + currentRate);
								survival = Math.Exp(-cumulative);
								if (survival < 1.0)
								{
									change = survivals[count - 1] - survival;
								}
								else
								{
									change = cumulative;
								}
							}
							else
							{
								survival = 0.0;
								change = survivals[count - 1];
								cumulative = 0.0;
							}
							// Immediate failure after the first step gives MTTF zero.
							if (count == 1 && survival < tolerance)
							{
								block.Layout.Mttf = 0.0;
								break;
							}
							hazard = cumulative;
							frequencies[count] = target.Variance;
							unavailabilities[count] = target.Mean;
							survivals[count] = survival;
							integral += 0.5 * step * (survivals[count - 1] + survival);
							count++;
							time += step;
							if (change < tolerance)
							{
								step *= 2.0;
							}
							if (count < maxSteps && survival > tolerance)
							{
								continue;
							}
							// Reaching maxSteps before survival drops to tolerance gives MTTF zero
							// rather than a truncated integral.
							if (count == maxSteps && survival > tolerance)
							{
								block.Layout.Mttf = 0.0;
							}
							else
							{
								block.Layout.Mttf = integral;
							}
							break;
						}
					}
				}
			}
		}
		else
		{
			// Unrepairable mode covers every collapsed block with 100 equal steps up to the
			// mission time.
			for (int k = 0; k < model.RbdPseudoGateCount(); k++)
			{
				int index = model.ContributorIndices[k];
				Block block = model.GetRbdPseudoGate(index);
				if (block.IsCollapsed)
				{
					block.Layout.Mttf = 0.0;
					double time = 0.0;
					double step = 0.0;
					double hazard = 0.0;
					double integral = 0.0;
					int count = 0;
					while (true)
					{
						if (count == 0)
						{
							model.Height = 0.0;
						}
						else
						{
							model.Height = time + step;
						}
						AnalysisState.FillBlockParameters(model);
						bool found = false;
						DistributionParameters target = default(DistributionParameters);
						for (int l = 0; l < model.RbdPseudoGateCount(); l++)
						{
							int otherIndex = model.ContributorIndices[l];
							Block other = model.GetRbdPseudoGate(otherIndex);
							if (other.IsCollapsed && (other.Row != -1 || index == otherIndex))
							{
								DistributionParameters result = AnalysisState.ComputeSimpleResult(model, other.Start);
								if (result.Status != AnalysisState.SolveStatus.Success)
								{
									model.Height = missionTime;
									return result.Status;
								}
								AnalysisState.SetEventProbability(model, other.Column, result.Mean, result.Variance);
								if (index == otherIndex)
								{
									target = result;
									found = true;
									break;
								}
							}
						}
						if (!found)
						{
							break;
						}
						if (count == 0)
						{
							frequencies[0] = target.Variance;
							unavailabilities[0] = 0.0;
							survivals[0] = 1.0;
							count = 1;
							step = missionTime * 0.01;
							continue;
						}
						double survival;
						if (unavailabilities[count - 1] != 1.0 && target.Mean != 1.0)
						{
							double previousRate = frequencies[count - 1] / (1.0 - unavailabilities[count - 1]);
							double currentRate = target.Variance / (1.0 - target.Mean);
							hazard = hazard + 0.5 * step * (previousRate + currentRate);
							survival = Math.Exp(-hazard);
						}
						else
						{
							survival = 0.0;
							hazard = 0.0;
						}
						frequencies[count] = target.Variance;
						unavailabilities[count] = target.Mean;
						survivals[count] = survival;
						integral += 0.5 * step * (survivals[count - 1] + survival);
						count++;
						time += step;
						// As in the branch solver, this stops after time zero plus 100 steps, at
						// missionTime.
						if (count <= 100)
						{
							continue;
						}
						// MTTF is the survival integral divided by the probability of failing
						// within the mission; it is zero if survival stayed at 1.
						if (survival != 1.0)
						{
							block.Layout.Mttf = integral / (1.0 - survival);
						}
						else
						{
							block.Layout.Mttf = 0.0;
						}
						break;
					}
				}
			}
		}
		for (int m = 0; m < model.RbdPseudoGateCount(); m++)
		{
			int index = model.ContributorIndices[m];
			Block block = model.GetRbdPseudoGate(index);
			if (block.IsCollapsed)
			{
				block.Layout.Mtbf = 0.0;
				block.Layout.Mttr = 0.0;
				if (block.Layout.Mttf != 0.0 && model.RepairMode == AnalysisState.RepairMode.Repairable)
				{
					// Probes at 1000 and 1,000,000 times the MTTF check that unavailability has
					// settled before MTBF and MTTR are derived.
					double shortTime = 1000.0 * block.Layout.Mttf;
					double longTime = 1000000.0 * block.Layout.Mttf;
					double shortUnavailability = 0.0;
					double longUnavailability = 0.0;
					double longFrequency = 0.0;
					bool complete = true;
					for (int pass = 0; pass <= 1; pass++)
					{
						if (pass == 0)
						{
							model.Height = shortTime;
						}
						else
						{
							model.Height = longTime;
						}
						AnalysisState.FillBlockParameters(model);
						bool found = false;
						for (int n = 0; n < model.RbdPseudoGateCount(); n++)
						{
							int otherIndex = model.ContributorIndices[n];
							Block other = model.GetRbdPseudoGate(otherIndex);
							if (other.IsCollapsed && (other.Row != -1 || index == otherIndex))
							{
								DistributionParameters result = AnalysisState.ComputeSimpleResult(model, other.Start);
								if (result.Status != AnalysisState.SolveStatus.Success)
								{
									model.Height = missionTime;
									return result.Status;
								}
								AnalysisState.SetEventProbability(model, other.Column, result.Mean, result.Variance);
								if (index == otherIndex)
								{
									if (pass == 0)
									{
										shortUnavailability = result.Mean;
									}
									else if (pass == 1)
									{
										longUnavailability = result.Mean;
										longFrequency = result.Variance;
									}
									found = true;
									break;
								}
							}
						}
						if (!found)
						{
							complete = false;
							break;
						}
					}
					if (!complete)
					{
						continue;
					}
					// The acceptance test matches the branch version; accepted blocks also record
					// the long-time unavailability as SteadyStateUnavailability.
					if (longUnavailability != 0.0 && !((longUnavailability - shortUnavailability) / longUnavailability > 0.01) && !(longUnavailability > 0.99) && longFrequency != 0.0)
					{
						block.Layout.Mtbf = 1.0 / longFrequency;
						block.Layout.Mttr = longUnavailability / longFrequency;
						block.Layout.SteadyStateUnavailability = longUnavailability;
						// Only MTTR is scaled by the time unit factor.
						double unitFactor = AnalysisState.GetTimeUnitFactor(model);
						block.Layout.Mttr = block.Layout.Mttr / unitFactor;
					}
					else
					{
						block.Layout.Mtbf = 0.0;
						block.Layout.Mttr = 0.0;
					}
				}
			}
		}
		// Restoring the mission time and refilling block parameters leaves the model at the
		// mission time.
		model.Height = missionTime;
		AnalysisState.FillBlockParameters(model);
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Solves every active branch at the current model.Height in Children order, copies the result
	/// into its Calculation and pushes its probabilities into the model for later branches. It then
	/// fills consequence risk and cumulative frequency and, depending on model settings, sets the
	/// statistics and bounds to the point values.
	/// </summary>
	public static AnalysisState.SolveStatus UpdateBranchResults(FaultTreeModel model)
	{
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			int index = model.Children[i];
			EventTreeBranch branch = model.GetPseudoGate(index);
			if (branch.IsActive)
			{
				bool terminalEvent = false;
				// EtBranch and Consequence branches are solved as terminal events, passed to
				// ComputeResult as its second argument.
				if (branch.Kind == EventTreeBranch.EventKind.EtBranch || branch.Kind == EventTreeBranch.EventKind.Consequence)
				{
					terminalEvent = true;
				}
				DistributionParameters result = AnalysisState.ComputeResult(model, terminalEvent, branch.TrueBranch);
				if (result.Status != AnalysisState.SolveStatus.Success)
				{
					return result.Status;
				}
				branch.Calculation.Method = result.Dependence;
				branch.Calculation.Unavailability = result.Mean;
				branch.Calculation.UpperBound = result.UpperBound;
				branch.Calculation.Shape = result.Shape;
				// Unavailability per unit time is Mean divided by the current Height.
				branch.Calculation.UnavailabilityPerTime = result.Mean / model.Height;
				branch.Calculation.FailureFrequency = result.Variance;
				branch.Calculation.Intensity = result.Deviation;
				// Pushing the result into the model lets branches later in Children order use it.
				AnalysisState.SetGateProbabilities(model, branch.Column, branch.Row, result.Mean, result.Variance, branch.Weight, branch.Multiplicity);
				// Because && binds tighter than ||, importance is evaluated for non-terminal
				// branches when WarnAsError is set and for terminal ones when VerboseBuild is set.
				if (!terminalEvent && model.WarnAsError || (terminalEvent && model.VerboseBuild))
				{
					SingleValueDistribution importance = AnalysisState.EvaluateImportanceResult(model, AnalysisState.SearchMode.Branches, branch.TrueBranch);
					if (importance.Status != AnalysisState.SolveStatus.Success)
					{
						return importance.Status;
					}
					if (importance.IsActive)
					{
						branch.Calculation.HasImportance = true;
						branch.Calculation.ImportanceValue = importance.Value;
					}
				}
				// An EtBranch copies its frequency to its event node; with a parent (GroupIndex
				// not -1), the node's probability is its frequency over the parent's, or 0 when
				// the parent frequency is 0.
				if (branch.Kind == EventTreeBranch.EventKind.EtBranch)
				{
					EventNode node = model.GetEtBranch(branch.Target);
					node.Frequency = branch.Calculation.FailureFrequency;
					if (node.GroupIndex != -1)
					{
						// The parent's Frequency is read as it stands now, so it comes from this
						// run only if an earlier branch in this loop set it.
						EventNode parent = model.GetEtBranch(node.GroupIndex);
						if (parent.Frequency != 0.0)
						{
							node.Probability = branch.Calculation.FailureFrequency / parent.Frequency;
						}
						else
						{
							node.Probability = 0.0;
						}
					}
					node.IsVisible = true;
				}
			}
		}
		// This loop walks gates by direct index rather than through Children, and resets Risk and
		// CumulativeFrequency on every gate, so non-consequences read zero.
		for (int j = 0; j < model.PseudoGateCount(); j++)
		{
			EventTreeBranch consequence = model.GetPseudoGate(j);
			consequence.Calculation.CumulativeFrequency = 0.0;
			consequence.Calculation.Risk = 0.0;
			if (consequence.Kind == EventTreeBranch.EventKind.Consequence)
			{
				ItemSettings settings = model.GetConsequence(consequence.Target);
				consequence.Calculation.Risk = consequence.Calculation.FailureFrequency * settings.Weight;
				// Cumulative frequency sums the frequencies of all consequences with the same
				// settings Index and a weight at least this one's, itself included. Example:
				// weights 1, 5, 10 with frequencies a, b, c give the weight-5 consequence b + c.
				for (int k = 0; k < model.PseudoGateCount(); k++)
				{
					EventTreeBranch other = model.GetPseudoGate(k);
					if (other.Kind == EventTreeBranch.EventKind.Consequence)
					{
						ItemSettings otherSettings = model.GetConsequence(other.Target);
						if (settings.Index == otherSettings.Index && settings.Weight <= otherSettings.Weight)
						{
							consequence.Calculation.CumulativeFrequency += other.Calculation.FailureFrequency;
						}
					}
				}
			}
		}
		// When SelectedIndex is 0, the statistics collapse to the point results: means equal the
		// values, standard deviations are zero and every upper and lower percentile equals the
		// value.
		if (model.SelectedIndex == 0)
		{
			for (int l = 0; l < model.PseudoGateCount(); l++)
			{
				EventTreeBranch branch = model.GetPseudoGate(l);
				if (branch.IsActive)
				{
					branch.Calculation.UnavailabilityMean = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityStdDev = 0.0;
					branch.Calculation.UnavailabilityUpper90 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityUpper95 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityUpper99 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityTwoSidedUpper90 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityTwoSidedUpper95 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityTwoSidedUpper99 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityTwoSidedLower90 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityTwoSidedLower95 = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityTwoSidedLower99 = branch.Calculation.Unavailability;
					branch.Calculation.FrequencyMean = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyStdDev = 0.0;
					branch.Calculation.FrequencyUpper90 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyUpper95 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyUpper99 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyTwoSidedUpper90 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyTwoSidedUpper95 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyTwoSidedUpper99 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyTwoSidedLower90 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyTwoSidedLower95 = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyTwoSidedLower99 = branch.Calculation.FailureFrequency;
					branch.Calculation.IntensityMean = branch.Calculation.Intensity;
					branch.Calculation.IntensityStdDev = 0.0;
					branch.Calculation.IntensityUpper90 = branch.Calculation.Intensity;
					branch.Calculation.IntensityUpper95 = branch.Calculation.Intensity;
					branch.Calculation.IntensityUpper99 = branch.Calculation.Intensity;
					branch.Calculation.IntensityTwoSidedUpper90 = branch.Calculation.Intensity;
					branch.Calculation.IntensityTwoSidedUpper95 = branch.Calculation.Intensity;
					branch.Calculation.IntensityTwoSidedUpper99 = branch.Calculation.Intensity;
					branch.Calculation.IntensityTwoSidedLower90 = branch.Calculation.Intensity;
					branch.Calculation.IntensityTwoSidedLower95 = branch.Calculation.Intensity;
					branch.Calculation.IntensityTwoSidedLower99 = branch.Calculation.Intensity;
				}
			}
		}
		// With LinkScale zero, the lower and upper bounds also equal the point values.
		if (model.LinkScale == 0.0)
		{
			for (int m = 0; m < model.PseudoGateCount(); m++)
			{
				EventTreeBranch branch = model.GetPseudoGate(m);
				if (branch.IsActive)
				{
					branch.Calculation.UnavailabilityLower = branch.Calculation.Unavailability;
					branch.Calculation.UnavailabilityUpper = branch.Calculation.Unavailability;
					branch.Calculation.FrequencyLower = branch.Calculation.FailureFrequency;
					branch.Calculation.FrequencyUpper = branch.Calculation.FailureFrequency;
					branch.Calculation.IntensityLower = branch.Calculation.Intensity;
					branch.Calculation.IntensityUpper = branch.Calculation.Intensity;
				}
			}
		}
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Solves each collapsed block at the current Height in ContributorIndices order, copies the
	/// result into its Layout and pushes its probabilities into the model; importance is added when
	/// OptionMu is set. Returns the first failing status, and Height is not changed here.
	/// </summary>
	public static AnalysisState.SolveStatus UpdateLinkResults(FaultTreeModel model)
	{
		for (int i = 0; i < model.RbdPseudoGateCount(); i++)
		{
			int index = model.ContributorIndices[i];
			Block block = model.GetRbdPseudoGate(index);
			if (block.IsCollapsed)
			{
				DistributionParameters result = AnalysisState.ComputeSimpleResult(model, block.Start);
				if (result.Status != AnalysisState.SolveStatus.Success)
				{
					return result.Status;
				}
				block.Layout.Method = result.Dependence;
				block.Layout.Unavailability = result.Mean;
				block.Layout.UpperBound = result.UpperBound;
				block.Layout.Shape = result.Shape;
				block.Layout.UnavailabilityPerTime = result.Mean / model.Height;
				block.Layout.FailureFrequency = result.Variance;
				block.Layout.ConditionalFailureIntensity = result.Deviation;
				AnalysisState.SetEventProbability(model, block.Column, result.Mean, result.Variance);
				if (model.OptionMu)
				{
					SingleValueDistribution importance = AnalysisState.EvaluateImportanceResult(model, AnalysisState.SearchMode.Blocks, block.Start);
					if (importance.Status != AnalysisState.SolveStatus.Success)
					{
						return importance.Status;
					}
					if (importance.IsActive)
					{
						block.Layout.HasImportance = true;
						block.Layout.ImportanceValue = importance.Value;
					}
				}
			}
		}
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Fills flat time profiles and mission totals for active branches from their point results,
	/// treating unavailability and frequency as constant over the mission.
	/// </summary>
	public static AnalysisState.SolveStatus UpdateDerivedValues(FaultTreeModel model)
	{
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			int index = model.Children[i];
			EventTreeBranch branch = model.GetPseudoGate(index);
			if (branch.IsActive)
			{
				for (int j = 0; j < branch.GetItemCount(); j++)
				{
					// Each timing item gets the same unavailability, frequency and conditional
					// intensity, and Maximum spaces the items evenly from 0 to Height. Example: 5
					// items over Height 100 give 0, 25, 50, 75, 100. A single item keeps its
					// Maximum, and Minimum is left unchanged when unavailability is 1.
					BranchTiming timing = branch.GetItem(j);
					timing.Start = branch.Calculation.Unavailability;
					timing.End = branch.Calculation.FailureFrequency;
					double available = 1.0 - branch.Calculation.Unavailability;
					if (available != 0.0)
					{
						timing.Minimum = branch.Calculation.FailureFrequency / available;
					}
					if (branch.GetItemCount() > 1)
					{
						timing.Maximum = j * model.Height / (branch.GetItemCount() - 1);
					}
				}
			}
		}
		for (int k = 0; k < model.PseudoGateCount(); k++)
		{
			int index = model.Children[k];
			EventTreeBranch branch = model.GetPseudoGate(index);
			if (branch.IsActive)
			{
				// With constant rates, expected failures and downtime are each rate times the
				// mission time, and the hazard is frequency over availability times the mission
				// time.
				double expectedFailures = branch.Calculation.FailureFrequency * model.Height;
				double expectedDowntime = branch.Calculation.Unavailability * model.Height;
				if (branch.Calculation.Unavailability != 1.0)
				{
					double hazard = branch.Calculation.FailureFrequency * model.Height / (1.0 - branch.Calculation.Unavailability);
					branch.Calculation.Unreliability = ValueConverter.OneMinusExp(-hazard);
				}
				else
				{
					// Full unavailability is reported as unreliability 1.
					branch.Calculation.Unreliability = 1.0;
				}
				branch.Calculation.ExpectedFailures = expectedFailures;
				branch.Calculation.ExpectedDowntime = expectedDowntime;
				// Mean unavailability here equals the point unavailability, unlike SolveProfile's
				// time average; the reciprocal stays 0 when it is 0.
				branch.Calculation.MeanUnavailability = branch.Calculation.Unavailability;
				branch.Calculation.UnavailabilityReciprocal = 0.0;
				if (branch.Calculation.MeanUnavailability != 0.0)
				{
					branch.Calculation.UnavailabilityReciprocal = 1.0 / branch.Calculation.MeanUnavailability;
				}
			}
		}
		return AnalysisState.SolveStatus.Success;
	}
}
