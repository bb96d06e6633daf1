/*
 * Computes, for one basic event, the probability of a requested outcome (Numerator) and an
 * associated rate (Value), and combines cut-set evaluations into a top-level mean.
 * ComputeComponentResult switches on the model kind and, when sampling, draws new parameters
 * through SampleParameter, which draws its uniform numbers from NextUnitSample. It then uses a
 * closed form or a helper. The phased helpers read the current project's phase list from
 * StartupManager: ImportCount, IsFixed and GateWeights. Only phases that are not fixed form the
 * repeating cycle. ComputeResult and ComputeCombinedResult evaluate cross-product, Esary–Proschan
 * and rare-event estimates as the project's method allows, keep the smallest mean that qualifies,
 * and clamp it into [0, 1].
 */
using System;

internal partial class AnalysisState
{
	/// <summary>
	/// Returns the index of the non-fixed phase that contains time within the repeating cycle of
	/// non-fixed phases, or -1 when there is no cycle. Example: weights 2 (free), 3 (fixed), 5
	/// (free) give a cycle of 7. For time 10, one whole cycle is skipped (elapsed 7). Phase 0 ends
	/// at 9, so the walk moves on, and phase 2 ends at 14 and is returned.
	/// </summary>
	public static int FindFillIndex(double time)
	{
		// Left holding the last non-fixed phase, which is returned if the walk below passes every
		// phase without reaching time.
		int index = -1;
		FaultTreeModel project = StartupManager.GetCurrentProject();
		double cycleLength = 0.0;
		for (int i = 0; i < project.ImportCount; i++)
		{
			if (!project.IsFixed[i])
			{
				cycleLength += project.GateWeights[i];
				index = i;
			}
		}
		// Fixed phases add nothing to the cycle, so a project with all phases fixed, or with free
		// weights summing to zero, has no cycle. Returning -1 here also keeps the division below
		// from using a zero length.
		if (cycleLength <= 0.0)
		{
			return -1;
		}
		// The 0.99999 factor keeps an exact multiple of the cycle in the previous cycle. With
		// cycle 7 and time 7, cycles becomes 0 rather than 1, and the walk returns the last free
		// phase rather than the first.
		int cycles = (int)(0.99999 * time / cycleLength);
		double elapsed = (double)cycles * cycleLength;
		for (int j = 0; j < project.ImportCount; j++)
		{
			if (project.IsFixed[j])
			{
				continue;
			}
			// The comparison is strict, so a time equal to a phase's end belongs to that phase,
			// not the next one.
			if (time > elapsed + project.GateWeights[j])
			{
				elapsed += project.GateWeights[j];
				continue;
			}
			index = j;
			break;
		}
		return index;
	}

	/// <summary>
	/// Steps a two-state failure/repair Markov solution through the phases in order, repeating the
	/// cycle, until the cumulative phase time reaches time. Each free phase uses its own failure
	/// rate and carries the previous phase's end probability forward as its start. Without any free
	/// phase, the closed-form constant-rate solution at the bottom is used.
	/// </summary>
	public static MarkovRate CalculateRatePhased(ReliabilityModel model, double time)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		MarkovRate result = new MarkovRate();
		double elapsed = 0.0;
		// With no phases, or only fixed phases, control falls through to the constant-rate
		// formula.
		if (project.ImportCount != 0)
		{
			bool hasActivePhase = false;
			for (int i = 0; i < project.ImportCount; i++)
			{
				if (!project.IsFixed[i])
				{
					hasActivePhase = true;
				}
			}
			if (hasActivePhase)
			{
				int steps = 0;
				int phase = 0;
				// Fixed phases are passed over without advancing elapsed, so only free phases
				// consume time. The phase index wraps to 0 after the last phase, to model repeated
				// cycles.
				while (true)
				{
					if (!project.IsFixed[phase])
					{
						// The last phase is cut short so that the total duration applied equals
						// time. Example: elapsed 9, weight 5, time 10 gives a duration of 1.
						double duration = ((!(elapsed + project.GateWeights[phase] > time)) ? project.GateWeights[phase] : (time - elapsed));
						// When ResolveConflicts is set, the per-phase CoefficientMins value is
						// used directly as the rate. Otherwise the model's FailureRate is scaled
						// by the phase coefficient.
						double failureRate = (!project.ResolveConflicts) ? (model.FailureRate * model.Coefficients[phase]) : model.CoefficientMins[phase];
						double exponent = (failureRate + model.RepairRate) * duration;
						// Limit is the steady-state probability λ/(λ+μ). It is forced to 0 when λ
						// is not positive, which also avoids 0/0 when both rates are zero.
						double limit = (!(failureRate > 0.0)) ? 0.0 : (failureRate / (failureRate + model.RepairRate));
						// The exact transient for one phase: the probability decays from its
						// starting value toward the limit at rate λ+μ. Example: limit 0.1, start
						// 0, exponent ln 2 gives 0.1 + (0 − 0.1)·0.5 = 0.05.
						result.Numerator = limit + (result.Numerator - limit) * Math.Exp(0.0 - exponent);
						result.Value = failureRate * (1.0 - result.Numerator);
						elapsed += project.GateWeights[phase];
						// The loop returns once the phase ends at or beyond time. Value then
						// reflects the rate of the phase that contains time.
						if (!(elapsed < time))
						{
							return result;
						}
					}
					steps++;
					// Caps the walk at 100000 steps. If the free weights sum to zero, elapsed
					// never grows, and the loop would otherwise never end. In that case an empty
					// MarkovRate is returned.
					if (steps > 100000)
					{
						return new MarkovRate();
					}
					phase++;
					if (phase >= project.ImportCount)
					{
						phase = 0;
					}
				}
			}
		}
		// Constant-rate case: the steady limit λ/(λ+μ) is scaled by OneMinusExp of −(λ+μ)t. Value
		// is the failure rate times the probability of still being up.
		double steadyExponent = (model.FailureRate + model.RepairRate) * time;
		double steadyLimit = (!(model.FailureRate > 0.0)) ? 0.0 : (model.FailureRate / (model.FailureRate + model.RepairRate));
		result.Numerator = steadyLimit * ValueConverter.OneMinusExp(0.0 - steadyExponent);
		result.Value = model.FailureRate * (1.0 - result.Numerator);
		return result;
	}

	/// <summary>
	/// Reads a probability/rate pair at time from a Markov model's tabulated curve. Each point
	/// holds Depth as the time, Width as the probability and Right as the rate. When the model is
	/// set to UseMean, its mean results are used instead. The result is clamped and rounded to six
	/// digits.
	/// </summary>
	public static MarkovRate InterpolateCurvePoint(FaultTreeModel project, int markovIndex, double time)
	{
		MarkovRate result = new MarkovRate();
		MarkovModel markov = project.GetMarkovModel(markovIndex);
		if (!markov.UseMean && markov.GetPointCount() > 0)
		{
			int lower = -1;
			int upper = -1;
			int matchIndex = -1;
			for (int i = 0; i < markov.GetPointCount(); i++)
			{
				Dimensions point = markov.GetPoint(i);
				// Only an exact floating-point match on Depth takes the tabulated values
				// unchanged. Any other time is interpolated or extrapolated below.
				if (point.Depth == time)
				{
					matchIndex = i;
					break;
				}
			}
			if (matchIndex != -1)
			{
				Dimensions match = markov.GetPoint(matchIndex);
				result.Numerator = match.Width;
				result.Value = match.Right;
			}
			else
			{
				// The search starts at the second point and takes the first point later than time,
				// bracketing it with its predecessor. A time before the first point therefore
				// brackets points 0 and 1, and the line through them is extended backward.
				for (int j = 1; j < markov.GetPointCount(); j++)
				{
					Dimensions candidate = markov.GetPoint(j);
					if (candidate.Depth > time)
					{
						lower = j - 1;
						upper = j;
						break;
					}
				}
				// When time lies past the last point, the line through the last two points is
				// extended. Example: (10, 0.2) and (20, 0.3) at time 25 give 0.3 + 0.01·5 = 0.35,
				// which the clamp below limits to [0, 1].
				if (upper == -1 && markov.GetPointCount() > 1)
				{
					lower = markov.GetPointCount() - 2;
					upper = lower + 1;
					Dimensions first = markov.GetPoint(lower);
					Dimensions second = markov.GetPoint(upper);
					if (second.Depth - first.Depth > 0.0)
					{
						double slope = (second.Width - first.Width) / (second.Depth - first.Depth);
						result.Numerator = second.Width + slope * (time - second.Depth);
						slope = (second.Right - first.Right) / (second.Depth - first.Depth);
						result.Value = second.Right + slope * (time - second.Depth);
					}
					else
					{
						Dimensions last = markov.GetPoint(markov.GetPointCount() - 1);
						result.Numerator = last.Width;
						result.Value = last.Right;
					}
				}
				else if (upper == -1)
				{
					// Reached only with a single point that differs from time, which gives a flat
					// curve.
					Dimensions last = markov.GetPoint(markov.GetPointCount() - 1);
					result.Numerator = last.Width;
					result.Value = last.Right;
				}
				else if (lower != -1 && upper != -1)
				{
					// Linear interpolation between the bracketing points. Example: (0, 0.1) and
					// (10, 0.3) at time 5 give 0.1 + 0.02·5 = 0.2.
					Dimensions first = markov.GetPoint(lower);
					Dimensions second = markov.GetPoint(upper);
					if (second.Depth - first.Depth > 0.0)
					{
						double slope = (second.Width - first.Width) / (second.Depth - first.Depth);
						result.Numerator = first.Width + slope * (time - first.Depth);
						slope = (second.Right - first.Right) / (second.Depth - first.Depth);
						result.Value = first.Right + slope * (time - first.Depth);
					}
				}
			}
		}
		else if (markov.UseMean)
		{
			// In mean mode the probability is the stored mean unavailability. The rate is the last
			// point's Offset spread over the mission time, and it is left unset when there are no
			// points or no positive mission time.
			result.Numerator = markov.Results.MeanUnavailability;
			if (markov.GetPointCount() > 0 && markov.MissionTime > 0.0)
			{
				Dimensions last = markov.GetPoint(markov.GetPointCount() - 1);
				result.Value = last.Offset / markov.MissionTime;
			}
		}
		// Extrapolation can leave the range, so the probability is clamped into [0, 1] and the
		// rate to non-negative before both are rounded.
		if (result.Numerator > 1.0)
		{
			result.Numerator = 1.0;
		}
		if (result.Numerator < 0.0)
		{
			result.Numerator = 0.0;
		}
		if (result.Value < 0.0)
		{
			result.Value = 0.0;
		}
		result.Numerator = ValueConverter.RoundToDigits(result.Numerator, ValueConverter.DigitPrecision.Digits6);
		result.Value = ValueConverter.RoundToDigits(result.Value, ValueConverter.DigitPrecision.Digits6);
		return result;
	}

	public static int GetStandardCount()
	{
		return 4;
	}

	/// <summary>
	/// Translates the label of each known method. Any other value gets an untranslated empty
	/// string.
	/// </summary>
	public static string GetMethodLabel(DependenceMethod method)
	{
		return method switch
		{
			DependenceMethod.NotApplicable => Translator.Translate("Not applicable"), 
			DependenceMethod.Rare => Translator.Translate("Rare"), 
			DependenceMethod.EsaryProschan => Translator.Translate("Esary-Proschan"), 
			DependenceMethod.CrossProduct => Translator.Translate("Cross product"), 
			_ => "", 
		};
	}

	/// <summary>
	/// Produces the MarkovRate for one event. Numerator is the probability of the requested
	/// outcome, and Value is a rate at time. When sample is true, the model's uncertain parameters
	/// are redrawn first and written back into the model's fields, so the model keeps the sampled
	/// values after the call. A kind not matched below returns a fresh MarkovRate.
	/// </summary>
	public static MarkovRate ComputeComponentResult(FaultTreeModel project, ReliabilityModel model, bool sample, FaultTreeNode.OutcomeKind outcome, double time, Random random)
	{
		MarkovRate result = new MarkovRate();
		switch (model.Kind)
		{
		case ReliabilityModel.ModelType.Fixed:
			if (sample)
			{
				model.Unavailability = SampleParameter(project, model.UnavailabilityDistribution, model.Unavailability, model.UnavailabilityDeviation, 0.0, 1.0, random);
				model.WeightFactor = SampleParameter(project, model.WeightFactorDistribution, model.WeightFactor, model.WeightFactorDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			// Fixed model: Numerator is the given unavailability or its complement. The weight
			// factor is the rate for both outcomes.
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = model.Unavailability;
				result.Value = model.WeightFactor;
			}
			else
			{
				result.Numerator = 1.0 - model.Unavailability;
				result.Value = model.WeightFactor;
			}
			break;
		case ReliabilityModel.ModelType.Rate:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.RepairRate = SampleParameter(project, model.RepairRateDistribution, model.RepairRate, model.RepairRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			double failureRate = model.FailureRate;
			double repairRate = model.RepairRate;
			// With both rates zero the state never changes: failure has probability 0 and success
			// probability 1. This also avoids dividing by λ+μ = 0 below.
			if (failureRate + repairRate == 0.0)
			{
				if (outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					result.Numerator = 0.0;
					result.Value = 0.0;
				}
				else
				{
					result.Numerator = 1.0;
					result.Value = 0.0;
				}
			}
			else
			{
				double exponent = (failureRate + repairRate) * time;
				if (outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					// Q = λ·OneMinusExp(−(λ+μ)t)/(λ+μ). Example: λ = 0.01, μ = 0.09 and a large t
					// give Q ≈ 0.1, so the failure rate Value is 0.9·0.01 = 0.009.
					result.Numerator = failureRate * ValueConverter.OneMinusExp(0.0 - exponent) / (failureRate + repairRate);
					result.Value = (1.0 - result.Numerator) * failureRate;
				}
				else
				{
					result.Numerator = 1.0 - failureRate * ValueConverter.OneMinusExp(0.0 - exponent) / (failureRate + repairRate);
					// For success the rate is the repair flow Q·μ. In the same example that is
					// 0.1·0.09 = 0.009, matching the failure flow at steady state.
					result.Value = (1.0 - result.Numerator) * repairRate;
				}
			}
			break;
		}
		case ReliabilityModel.ModelType.Mttf:
		{
			if (sample)
			{
				model.Mttf = SampleParameter(project, model.MttfDistribution, model.Mttf, model.MttfDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Mttr = SampleParameter(project, model.MttrDistribution, model.Mttr, model.MttrDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			// A zero mean time to failure means the event has certainly failed. The check also
			// prevents 1/0 in the next step.
			if (model.Mttf == 0.0)
			{
				if (outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					result.Numerator = 1.0;
					result.Value = 0.0;
				}
				else
				{
					result.Numerator = 0.0;
					result.Value = 0.0;
				}
				break;
			}
			double failureRate = 1.0 / model.Mttf;
			// Zero repair time gives instant repair. The failure probability is 0, and the failure
			// rate is still reported.
			if (model.Mttr == 0.0)
			{
				if (outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					result.Numerator = 0.0;
					result.Value = failureRate;
				}
				else
				{
					result.Numerator = 1.0;
					result.Value = failureRate;
				}
				break;
			}
			double unitFactor = GetTimeUnitFactor(project);
			// The project time-unit factor converts only Mttr. Mttf is used as given. Example:
			// Mttr 2 with factor 24 gives μ = 1/48.
			double repairRate = ((unitFactor != 1.0) ? (1.0 / (model.Mttr * unitFactor)) : (1.0 / model.Mttr));
			double exponent = (failureRate + repairRate) * time;
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = failureRate * ValueConverter.OneMinusExp(0.0 - exponent) / (failureRate + repairRate);
				result.Value = (1.0 - result.Numerator) * failureRate;
				break;
			}
			result.Numerator = 1.0 - failureRate * ValueConverter.OneMinusExp(0.0 - exponent) / (failureRate + repairRate);
			result.Value = (1.0 - result.Numerator) * repairRate;
			break;
		}
		case ReliabilityModel.ModelType.Dormant:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Mttr = SampleParameter(project, model.MttrDistribution, model.Mttr, model.MttrDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			double failureRate = model.FailureRate;
			double unitFactor = GetTimeUnitFactor(project);
			double repairTime = ((unitFactor != 1.0) ? (model.Mttr * unitFactor) : model.Mttr);
			double tau = model.Tau;
			// Dormant model: the Maximum approximation uses OneMinusExp(−λτ) alone. Otherwise the
			// average over a test interval τ plus repair time is used. When λτ is below 1e-6, the
			// linear form (½λτ + λr)/(1 + λr) replaces the exact expression, whose τ − (1 −
			// e^(−λτ))/λ would subtract two nearly equal numbers. Value is (1 − Q)·λ for both
			// outcomes.
			double unavailability = ((project.ApproximationMethod != ApproximationMethod2.Maximum) ? ((!(failureRate * tau >= 1E-06)) ? ((0.5 * failureRate * tau + failureRate * repairTime) / (1.0 + failureRate * repairTime)) : ((tau - ValueConverter.OneMinusExp(0.0 - failureRate * tau) / failureRate + repairTime * ValueConverter.OneMinusExp(0.0 - failureRate * tau)) / (tau + repairTime * ValueConverter.OneMinusExp(0.0 - failureRate * tau)))) : ValueConverter.OneMinusExp(0.0 - failureRate * tau));
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = unavailability;
				result.Value = (1.0 - unavailability) * failureRate;
			}
			else
			{
				result.Numerator = 1.0 - unavailability;
				result.Value = (1.0 - unavailability) * failureRate;
			}
			break;
		}
		case ReliabilityModel.ModelType.Iec61508:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Mttr = SampleParameter(project, model.MttrDistribution, model.Mttr, model.MttrDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			// Both IEC 61508 kinds take the probability from the range's Minimum and the rate from
			// its Maximum.
			MinMaxRange range = CalculateTestedPart(project, model);
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = range.Minimum;
				result.Value = range.Maximum;
			}
			else
			{
				result.Numerator = 1.0 - range.Minimum;
				result.Value = range.Maximum;
			}
			break;
		}
		case ReliabilityModel.ModelType.Iec61508Ft:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Mttr = SampleParameter(project, model.MttrDistribution, model.Mttr, model.MttrDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			MinMaxRange range = CalculateTestedPart(project, model);
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = range.Minimum;
				result.Value = range.Maximum;
			}
			else
			{
				result.Numerator = 1.0 - range.Minimum;
				result.Value = range.Maximum;
			}
			break;
		}
		case ReliabilityModel.ModelType.Sequential:
		{
			// The exact sequential method takes the probability from CalculateSplitRatio. No
			// sampling is done for this kind.
			if (project.SequentialApproximation == ApproximationMode.Exact)
			{
				MinMaxRange range = CalculateSplitRatio(project, model);
				if (outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					result.Numerator = range.Minimum;
					result.Value = range.Maximum;
				}
				else
				{
					result.Numerator = 1.0 - range.Minimum;
					result.Value = range.Maximum;
				}
				break;
			}
			double failureRate = model.FailureRate;
			double tau = model.Tau;
			// The approximate form is linear: factor·λτ + λt, with a factor of 0.5 unless the
			// Maximum approximation is chosen. Example: λ = 1e-3, τ = 100, t = 200 gives 0.05 +
			// 0.2 = 0.25. Results are clamped at 1 for failure and at 0 for success.
			double factor = ((project.ApproximationMethod != ApproximationMethod2.Maximum) ? 0.5 : 1.0);
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = factor * failureRate * tau + failureRate * time;
				if (result.Numerator > 1.0)
				{
					result.Numerator = 1.0;
				}
				result.Value = (1.0 - result.Numerator) * failureRate;
			}
			else
			{
				result.Numerator = 1.0 - factor * failureRate * tau - failureRate * time;
				if (result.Numerator < 0.0)
				{
					result.Numerator = 0.0;
				}
				// Unlike the failure branch, the success rate scales λ by the success probability
				// itself.
				result.Value = result.Numerator * failureRate;
			}
			break;
		}
		case ReliabilityModel.ModelType.EtInitiator:
			if (sample)
			{
				model.WeightFactor = SampleParameter(project, model.WeightFactorDistribution, model.WeightFactor, model.WeightFactorDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			// An initiator contributes only a frequency: the probability is 0 and the weight
			// factor is the rate, whatever the outcome.
			result.Numerator = 0.0;
			result.Value = model.WeightFactor;
			break;
		case ReliabilityModel.ModelType.Standby:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Sigma = SampleParameter(project, model.SigmaDistribution, model.Sigma, model.SigmaDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.RepairRate = SampleParameter(project, model.RepairRateDistribution, model.RepairRate, model.RepairRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			// The delegated kinds return failure values, and only the Success outcome flips the
			// probability. The rate is kept unchanged.
			result = CalculateRepairQueue(model);
			if (outcome == FaultTreeNode.OutcomeKind.Success)
			{
				result.Numerator = 1.0 - result.Numerator;
			}
			break;
		}
		case ReliabilityModel.ModelType.TimeAtRisk:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			double failureRate = model.FailureRate;
			double interval = model.TestInterval;
			// The time-at-risk probability depends on TestInterval, not on time.
			double unavailability = ValueConverter.OneMinusExp(0.0 - failureRate * interval);
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = unavailability;
				result.Value = (1.0 - unavailability) * failureRate;
				// When LinkHover is set and Height is positive, the rate is scaled by
				// TestInterval/Height. Example: interval 10, Height 100 scales it by 0.1.
				if (project.LinkHover && project.Height > 0.0)
				{
					result.Value = result.Value * interval / project.Height;
				}
			}
			else
			{
				result.Numerator = 1.0 - unavailability;
				result.Value = 0.0;
			}
			break;
		}
		case ReliabilityModel.ModelType.Binomial:
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.RepairRate = SampleParameter(project, model.RepairRateDistribution, model.RepairRate, model.RepairRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			result = CalculateStandbyBinomial(model, time);
			if (outcome == FaultTreeNode.OutcomeKind.Success)
			{
				result.Numerator = 1.0 - result.Numerator;
			}
			break;
		case ReliabilityModel.ModelType.Poisson:
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			result = CalculatePoisson(model, time);
			if (outcome == FaultTreeNode.OutcomeKind.Success)
			{
				result.Numerator = 1.0 - result.Numerator;
			}
			break;
		case ReliabilityModel.ModelType.Lognormal:
			if (sample)
			{
				model.Mttf = SampleParameter(project, model.MttfDistribution, model.Mttf, model.MttfDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			result = CalculateLognormal(model, time);
			if (outcome == FaultTreeNode.OutcomeKind.Success)
			{
				result.Numerator = 1.0 - result.Numerator;
			}
			break;
		case ReliabilityModel.ModelType.RateMttr:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Mttr = SampleParameter(project, model.MttrDistribution, model.Mttr, model.MttrDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			double failureRate = model.FailureRate;
			if (model.Mttr == 0.0)
			{
				if (outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					result.Numerator = 0.0;
					result.Value = failureRate;
				}
				else
				{
					result.Numerator = 1.0;
					result.Value = failureRate;
				}
				break;
			}
			// Same two-state solution as the Mttf kind, but λ is given directly and there is no
			// Mttf check.
			double unitFactor = GetTimeUnitFactor(project);
			double repairRate = ((unitFactor != 1.0) ? (1.0 / (model.Mttr * unitFactor)) : (1.0 / model.Mttr));
			double exponent = (failureRate + repairRate) * time;
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = failureRate * ValueConverter.OneMinusExp(0.0 - exponent) / (failureRate + repairRate);
				result.Value = (1.0 - result.Numerator) * failureRate;
			}
			else
			{
				result.Numerator = 1.0 - failureRate * ValueConverter.OneMinusExp(0.0 - exponent) / (failureRate + repairRate);
				result.Value = (1.0 - result.Numerator) * repairRate;
			}
			break;
		}
		case ReliabilityModel.ModelType.SteadyState:
		{
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Mttr = SampleParameter(project, model.MttrDistribution, model.Mttr, model.MttrDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			double failureRate = model.FailureRate;
			double unitFactor = GetTimeUnitFactor(project);
			// Steady-state form Q = λr/(λr + 1), with r the converted repair time. Example: λ =
			// 0.01, r = 10 gives 0.1/1.1 ≈ 0.0909.
			double repairTime = model.Mttr * unitFactor;
			if (outcome == FaultTreeNode.OutcomeKind.Failure)
			{
				result.Numerator = failureRate * repairTime / (failureRate * repairTime + 1.0);
				result.Value = (1.0 - result.Numerator) * failureRate;
			}
			else
			{
				result.Numerator = 1.0 - failureRate * repairTime / (failureRate * repairTime + 1.0);
				// The success rate is Q/r. It falls back to λ when r is zero, to avoid dividing by
				// zero.
				if (repairTime > 0.0)
				{
					result.Value = (1.0 - result.Numerator) / repairTime;
				}
				else
				{
					result.Value = failureRate;
				}
			}
			break;
		}
		case ReliabilityModel.ModelType.Weibull:
			if (sample)
			{
				model.ScaleParameter = SampleParameter(project, model.ScaleDistribution, model.ScaleParameter, model.ScaleDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.Mttr = SampleParameter(project, model.MttrDistribution, model.Mttr, model.MttrDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			result = CalculateWeibull(model, time);
			if (outcome == FaultTreeNode.OutcomeKind.Success)
			{
				result.Numerator = 1.0 - result.Numerator;
			}
			break;
		case ReliabilityModel.ModelType.FixedPhased:
			if (sample)
			{
				model.Unavailability = SampleParameter(project, model.UnavailabilityDistribution, model.Unavailability, model.UnavailabilityDeviation, 0.0, 1.0, random);
				model.WeightFactor = SampleParameter(project, model.WeightFactorDistribution, model.WeightFactor, model.WeightFactorDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			result = CalculateTabulated(model, time);
			if (outcome == FaultTreeNode.OutcomeKind.Success)
			{
				result.Numerator = 1.0 - result.Numerator;
			}
			break;
		case ReliabilityModel.ModelType.RatePhased:
			if (sample)
			{
				model.FailureRate = SampleParameter(project, model.FailureRateDistribution, model.FailureRate, model.FailureRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
				model.RepairRate = SampleParameter(project, model.RepairRateDistribution, model.RepairRate, model.RepairRateDeviation, 0.0, ValueConverter.GetLargeDouble(), random);
			}
			result = CalculateRatePhased(model, time);
			if (outcome == FaultTreeNode.OutcomeKind.Success)
			{
				result.Numerator = 1.0 - result.Numerator;
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Draws one uncertain parameter around value. A zero deviation returns value unchanged, as
	/// does a distribution not listed below. Every drawn result is clamped to [lower, upper].
	/// </summary>
	public static double SampleParameter(FaultTreeModel project, ReliabilityModel.DistributionType distribution, double value, double deviation, double lower, double upper, Random random)
	{
		double sampled = value;
		if (deviation == 0.0)
		{
			return sampled;
		}
		switch (distribution)
		{
		case ReliabilityModel.DistributionType.Normal:
		{
			double sum = 0.0;
			// The sum of 12 uniform draws minus 6 approximates a standard normal variable with
			// mean 0 and variance 1. With a null Random every draw is 0, so the normal result is
			// value − 6·deviation before clamping.
			for (int j = 0; j < 12; j++)
			{
				sum = NextUnitSample(random) + sum;
			}
			sampled = (sum - 6.0) * deviation + value;
			if (sampled < lower)
			{
				sampled = lower;
			}
			if (sampled > upper)
			{
				sampled = upper;
			}
			break;
		}
		case ReliabilityModel.DistributionType.Lognormal:
		{
			// For the lognormal kind the deviation acts as a multiplicative factor. ln(deviation)
			// is the log-spread and is divided by the one-sided z value unless the confidence
			// level is StandardDeviation.
			double sigma = Math.Log(deviation);
			double zValue = GetOneSidedZValue(project.ConfidenceLevel);
			if (project.ConfidenceLevel != ConfidenceLevel.StandardDeviation)
			{
				sigma /= zValue;
			}
			double median;
			// The stored value is converted to a median. A mode m gives exp(ln m + σ²), and a mean
			// gives exp(ln mean − σ²/2). Any other average type is taken as the median already.
			if (project.AverageType == AverageType.Mode)
			{
				double logValue = Math.Log(value);
				median = Math.Exp(logValue + sigma * sigma);
			}
			else
			{
				median = ((project.AverageType != AverageType.Mean) ? value : Math.Exp(Math.Log(value) - 0.5 * sigma * sigma));
			}
			double sum = 0.0;
			for (int k = 0; k < 12; k++)
			{
				sum = NextUnitSample(random) + sum;
			}
			double exponent = (sum - 6.0) * sigma + Math.Log(median);
			sampled = Math.Exp(exponent);
			if (sampled < lower)
			{
				sampled = lower;
			}
			if (sampled > upper)
			{
				sampled = upper;
			}
			break;
		}
		case ReliabilityModel.DistributionType.LogTriangular:
		{
			// Symmetric triangular sampling in log space between value/deviation and
			// value·deviation, using the inverse CDF of each half. Example: value 1e-3, deviation
			// 10 spans 1e-4 to 1e-2. A unit draw of 0.5 lands exactly on 1e-3.
			double logRange = Math.Log(deviation);
			double logCentre = Math.Log(value);
			double unit = NextUnitSample(random);
			double exponent;
			if (unit <= 0.5)
			{
				exponent = logCentre - logRange + Math.Sqrt(2.0 * unit) * logRange;
				sampled = Math.Exp(exponent);
			}
			else
			{
				exponent = logCentre + logRange - Math.Sqrt(2.0 * (1.0 - unit)) * logRange;
				sampled = Math.Exp(exponent);
			}
			if (sampled < lower)
			{
				sampled = lower;
			}
			if (sampled > upper)
			{
				sampled = upper;
			}
			break;
		}
		case ReliabilityModel.DistributionType.LogUniform:
		{
			double logRange = Math.Log(deviation);
			double logCentre = Math.Log(value);
			double unit = NextUnitSample(random);
			// Log-uniform across the same span. A unit draw of 0 gives value/deviation, and draws
			// near 1 approach value·deviation.
			double exponent = logCentre - logRange + 2.0 * unit * logRange;
			sampled = Math.Exp(exponent);
			if (sampled < lower)
			{
				sampled = lower;
			}
			if (sampled > upper)
			{
				sampled = upper;
			}
			break;
		}
		}
		return sampled;
	}

	/// <summary>
	/// Returns a uniform number in [0, 1), or 0.0 when random is null.
	/// </summary>
	public static double NextUnitSample(Random random)
	{
		if (random == null)
		{
			return 0.0;
		}
		double coarse = random.NextDouble();
		double fine = random.NextDouble();
		// A second draw adds finer low-order digits. Dividing by 1.00001 keeps the sum below 1,
		// since each NextDouble is below 1.
		double combined = coarse + fine * 1E-05;
		return combined / 1.00001;
	}

	/// <summary>
	/// When every cut set has a zero event, the top-event measures path is used. Otherwise the
	/// bound comparison below is used.
	/// </summary>
	public static DistributionParameters ComputeResult(FaultTreeModel project, bool sample, ElementGroup group)
	{
		if (EveryCutSetHasZeroEvent(project, group))
		{
			return ComputeTopEventMeasures(project, sample, group);
		}
		return ComputeCombinedResult(project, sample, group);
	}

	public static DistributionParameters ComputeSimpleResult(FaultTreeModel project, ElementGroup group)
	{
		return ComputeBasicResult(project, group);
	}

	/// <summary>
	/// Estimates the top-event mean of a cut-set group. Which estimates are built depends on
	/// FaultTreeCalculationMethod when sample is false, or EventTreeCalculationMethod when it is
	/// true. The smallest qualifying mean is kept, with its Dependence recording the source, and
	/// the result is clamped into [0, 1].
	/// </summary>
	public static DistributionParameters ComputeCombinedResult(FaultTreeModel project, bool sample, ElementGroup group)
	{
		DistributionParameters result = new DistributionParameters();
		DistributionParameters crossProduct = null;
		DistributionParameters reducedCrossProduct = null;
		DistributionParameters upperBound = null;
		DistributionParameters reducedUpperBound = null;
		DistributionParameters rareEvent = null;
		ElementGroup reduced = null;
		// An enabled group is treated as certain and returns a mean of 1 at once. An empty group
		// returns 0.
		if (group.IsEnabled)
		{
			result.Mean = 1.0;
			return result;
		}
		if (group.Entries.Count == 0)
		{
			result.Mean = 0.0;
			return result;
		}
		if ((!sample && (project.FaultTreeCalculationMethod == BoundMethod.CrossProduct || project.FaultTreeCalculationMethod == BoundMethod.EsaryProschan)) || (sample && (project.EventTreeCalculationMethod == BoundMethod.CrossProduct || project.EventTreeCalculationMethod == BoundMethod.EsaryProschan)))
		{
			// For the cross-product and Esary–Proschan methods, a group with a fixed failure event
			// is copied and reduced. The caller's group is left untouched. A failed reduction
			// returns only its status.
			if (ContainsFixedFailureEvent(project, group))
			{
				reduced = new ElementGroup();
				reduced.CopyFrom(group);
				result.Status = ReduceCutSets(project, reduced);
				if (result.Status != SolveStatus.Ok)
				{
					return result;
				}
			}
		}
		if ((!sample && project.FaultTreeCalculationMethod == BoundMethod.CrossProduct) || (sample && project.EventTreeCalculationMethod == BoundMethod.CrossProduct))
		{
			crossProduct = EvaluateCutSetProbability(project, SearchMode.TopEvent, group);
			if (reduced != null)
			{
				reducedCrossProduct = EvaluateCutSetProbability(project, SearchMode.TopEvent, reduced);
			}
		}
		if ((!sample && (project.FaultTreeCalculationMethod == BoundMethod.CrossProduct || project.FaultTreeCalculationMethod == BoundMethod.EsaryProschan)) || (sample && (project.EventTreeCalculationMethod == BoundMethod.CrossProduct || project.EventTreeCalculationMethod == BoundMethod.EsaryProschan)))
		{
			// With a reduced copy under cross product, only the reduced upper bound is built. The
			// Esary–Proschan method builds both.
			if (reduced == null || (!sample && project.FaultTreeCalculationMethod == BoundMethod.EsaryProschan) || (sample && project.EventTreeCalculationMethod == BoundMethod.EsaryProschan))
			{
				upperBound = EvaluateMinCutUpperBound(project, SearchMode.TopEvent, group);
			}
			if (reduced != null)
			{
				reducedUpperBound = EvaluateMinCutUpperBound(project, SearchMode.TopEvent, reduced);
			}
		}
		// The rare-event sum is always computed, to fill UpperBound and Shape. It becomes a
		// candidate mean only under the cross-product or rare-event methods.
		if ((!sample && (project.FaultTreeCalculationMethod == BoundMethod.CrossProduct || project.FaultTreeCalculationMethod == BoundMethod.RareEvent)) || (sample && (project.EventTreeCalculationMethod == BoundMethod.CrossProduct || project.EventTreeCalculationMethod == BoundMethod.RareEvent)))
		{
			rareEvent = EvaluateRareEventApproximation(project, SearchMode.TopEvent, group);
			result.UpperBound = rareEvent.Mean;
			result.Shape = rareEvent.Variance;
		}
		else
		{
			DistributionParameters rareEventOnly = EvaluateRareEventApproximation(project, SearchMode.TopEvent, group);
			result.UpperBound = rareEventOnly.Mean;
			result.Shape = rareEventOnly.Variance;
		}
		bool found = false;
		bool finished = false;
		// Selection order: cross product first, then each later estimate only if it is smaller. A
		// censored cross product stops the search. Example: cross 0.012, upper bound 0.011, rare
		// 0.013 gives 0.011 with EsaryProschan.
		if (crossProduct != null && (!found || crossProduct.Mean < result.Mean))
		{
			result.Mean = crossProduct.Mean;
			result.Variance = crossProduct.Variance;
			result.Deviation = crossProduct.Deviation;
			result.Dependence = DependenceMethod.CrossProduct;
			result.IsCensored = crossProduct.IsCensored;
			result.IsFixed = crossProduct.IsFixed;
			result.LowerBound = crossProduct.LowerBound;
			found = true;
			finished = result.IsCensored;
		}
		if (!finished)
		{
			if (reducedCrossProduct != null && (!found || reducedCrossProduct.Mean < result.Mean))
			{
				result.Mean = reducedCrossProduct.Mean;
				result.Variance = reducedCrossProduct.Variance;
				result.Deviation = reducedCrossProduct.Deviation;
				result.Dependence = DependenceMethod.CrossProduct;
				found = true;
			}
			// When the cross-product result is fixed, an upper bound must also exceed its
			// LowerBound. In the example, a LowerBound of 0.0115 rejects 0.011, and 0.012 stays.
			if (upperBound != null && (!found || upperBound.Mean < result.Mean) && (!result.IsFixed || upperBound.Mean > result.LowerBound))
			{
				result.Mean = upperBound.Mean;
				result.Variance = upperBound.Variance;
				result.Deviation = upperBound.Deviation;
				result.Dependence = DependenceMethod.EsaryProschan;
				found = true;
			}
			if (reducedUpperBound != null && (!found || reducedUpperBound.Mean < result.Mean) && (!result.IsFixed || reducedUpperBound.Mean > result.LowerBound))
			{
				result.Mean = reducedUpperBound.Mean;
				result.Variance = reducedUpperBound.Variance;
				result.Deviation = reducedUpperBound.Deviation;
				result.Dependence = DependenceMethod.EsaryProschan;
				found = true;
			}
			if (rareEvent != null && (!found || rareEvent.Mean < result.Mean))
			{
				result.Mean = rareEvent.Mean;
				result.Variance = rareEvent.Variance;
				result.Deviation = rareEvent.Deviation;
				result.Dependence = DependenceMethod.Rare;
				found = true;
			}
		}
		// A mean of 1 or more is certainty, so the spread is zeroed. Negative values from any
		// estimate are floored at 0.
		if (result.Mean >= 1.0)
		{
			result.Mean = 1.0;
			result.Variance = 0.0;
			result.Deviation = 0.0;
		}
		if (result.Mean < 0.0)
		{
			result.Mean = 0.0;
		}
		if (result.Variance < 0.0)
		{
			result.Variance = 0.0;
		}
		if (result.Deviation < 0.0)
		{
			result.Deviation = 0.0;
		}
		if (result.LowerBound < 0.0)
		{
			result.LowerBound = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Block-level counterpart of ComputeCombinedResult. It uses CalculationMethod, does no cut-set
	/// reduction, and applies the same smallest-mean choice and clamping.
	/// </summary>
	public static DistributionParameters ComputeBasicResult(FaultTreeModel project, ElementGroup group)
	{
		DistributionParameters result = new DistributionParameters();
		DistributionParameters crossProduct = null;
		DistributionParameters upperBound = null;
		DistributionParameters rareEvent = null;
		if (group.IsEnabled)
		{
			result.Mean = 1.0;
			return result;
		}
		if (group.Entries.Count == 0)
		{
			result.Mean = 0.0;
			return result;
		}
		// Uses the single CalculationMethod setting and SearchMode.Rbd, for both sampled and
		// unsampled runs.
		if (project.CalculationMethod == BoundMethod.CrossProduct)
		{
			crossProduct = EvaluateCutSetProbability(project, SearchMode.Rbd, group);
		}
		if (project.CalculationMethod == BoundMethod.CrossProduct || project.CalculationMethod == BoundMethod.EsaryProschan)
		{
			upperBound = EvaluateMinCutUpperBound(project, SearchMode.Rbd, group);
		}
		if (project.CalculationMethod == BoundMethod.CrossProduct || project.CalculationMethod == BoundMethod.RareEvent)
		{
			rareEvent = EvaluateRareEventApproximation(project, SearchMode.Rbd, group);
			result.UpperBound = rareEvent.Mean;
			result.Shape = rareEvent.Variance;
		}
		else
		{
			// As in the combined path, the rare-event sum always fills UpperBound and Shape, even
			// when it is not a candidate.
			DistributionParameters rareEventOnly = EvaluateRareEventApproximation(project, SearchMode.Rbd, group);
			result.UpperBound = rareEventOnly.Mean;
			result.Shape = rareEventOnly.Variance;
		}
		bool found = false;
		bool finished = false;
		// The same selection as the combined path, without reduced candidates: a censored cross
		// product is final, and a fixed one requires an upper bound above its LowerBound.
		if (crossProduct != null && (!found || crossProduct.Mean < result.Mean))
		{
			result.Mean = crossProduct.Mean;
			result.Variance = crossProduct.Variance;
			result.Deviation = crossProduct.Deviation;
			result.Dependence = DependenceMethod.CrossProduct;
			result.IsCensored = crossProduct.IsCensored;
			result.IsFixed = crossProduct.IsFixed;
			result.LowerBound = crossProduct.LowerBound;
			found = true;
			finished = result.IsCensored;
		}
		if (!finished)
		{
			if (upperBound != null && (!found || upperBound.Mean < result.Mean) && (!result.IsFixed || upperBound.Mean > result.LowerBound))
			{
				result.Mean = upperBound.Mean;
				result.Variance = upperBound.Variance;
				result.Deviation = upperBound.Deviation;
				result.Dependence = DependenceMethod.EsaryProschan;
				found = true;
			}
			if (rareEvent != null && (!found || rareEvent.Mean < result.Mean))
			{
				result.Mean = rareEvent.Mean;
				result.Variance = rareEvent.Variance;
				result.Deviation = rareEvent.Deviation;
				result.Dependence = DependenceMethod.Rare;
				found = true;
			}
		}
		if (result.Mean >= 1.0)
		{
			result.Mean = 1.0;
			result.Variance = 0.0;
			result.Deviation = 0.0;
		}
		if (result.Mean < 0.0)
		{
			result.Mean = 0.0;
		}
		if (result.Variance < 0.0)
		{
			result.Variance = 0.0;
		}
		if (result.Deviation < 0.0)
		{
			result.Deviation = 0.0;
		}
		if (result.LowerBound < 0.0)
		{
			result.LowerBound = 0.0;
		}
		return result;
	}
}
