/*
 * Weibull reliability arithmetic for fault tree items, plus series approximations of the error
 * function and the normal distribution. UpdateLinkedItems and ComputeComponentFlags work on the
 * current project. The first copies Weibull set parameters into the failure models linked to a
 * set, and the second fits unfitted automatic sets and reports how the fits went.
 * ComputeProbabilityResult and IntegrateSensitivity turn scale, shape and location values into
 * probabilities, hazards and averaged rates. The normal functions rest on ErrorFunction, which
 * InverseErrorFunction inverts by bisection.
 */
using System;
using System.Windows.Forms;

using ProjectLibrary;

internal class ProbabilityMath
{
	public static void Initialize()
	{
	}

	public static void UpdateLinkedItems()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.FailureModelCount(); i++)
		{
			RuleGroup group = model.GetFailureModel(i);
			// Failure models with SourceIndex -1 are skipped; each of the others reloads its
			// settings from the Weibull set at that index, taking whatever parameters the set
			// holds at call time.
			if (group.SourceIndex != -1)
			{
				group.Settings.LoadWeibullParameters(model.GetWeibullSet(group.SourceIndex));
			}
		}
	}

	public static ComponentFlags ComputeComponentFlags(FaultTreeModel model)
	{
        ComponentFlags flags = new ComponentFlags();
		for (int i = 0; i < model.WeibullSetCount(); i++)
		{
			WeibullAnalysis analysis = model.GetWeibullSet(i);
			// Only sets that are not yet fitted and use automatic beta selection are calculated.
			// Each success sets HasSuccesses and each failure sets HasFailures, so both flags can
			// end up true, and neither is set when no set qualifies.
			if (!analysis.IsFitted && analysis.BetaMode == WeibullAnalysis.BetaSelectionMode.Automatic)
			{
				bool succeeded;
                if (succeeded = analysis.Calculate(true))
                {
                    flags.HasSuccesses = true;
				}
				if (!succeeded)
				{
                    flags.HasFailures = true;
				}
			}
		}
		return flags;
	}

    /// <summary>
    /// Index k of scales, shapes and locations is one Weibull part. A part contributes nothing when
    /// its scale or shape is not positive, or when time is not past its location. Option6 and
    /// Option7 chain the parts as consecutive phases; every other mode adds parts 0 and 1 as
    /// competing risks, and adds part 2 only for Option3.
    /// </summary>
    public static ProbabilityResult ComputeProbabilityResult(ChartPlotter.ChoiceSet193 mode, double time, double[] scales, double[] shapes, double[] locations)
	{
		double firstPhaseEnd;
		double secondPhaseEnd;
		double thirdTerm;
		double firstTerm;
        double secondTerm;
        double firstReliability;
        double secondReliability;
        double overallReliability;

        ProbabilityResult result = new ProbabilityResult();
		// In the sequential case each phase's clock starts at its own location and stops at the
		// next location or at time, and the phase survivals multiply.
		if (mode == ChartPlotter.ChoiceSet193.Option6 || mode == ChartPlotter.ChoiceSet193.Option7)
		{
			if (time > locations[1])
			{
				firstPhaseEnd = locations[1];
			}
			else
			{
				firstPhaseEnd = time;
			}
			if (firstPhaseEnd > locations[0] && scales[0] > 0.0 && shapes[0] > 0.0)
			{
				firstReliability = Math.Exp(-Math.Pow((firstPhaseEnd - locations[0]) / scales[0], shapes[0]));
			}
			else
			{
				firstReliability = 1.0;
			}
            if (mode == ChartPlotter.ChoiceSet193.Option7 && time > locations[2])
            {
                secondPhaseEnd = locations[2];
            }
            else
            {
                secondPhaseEnd = time;
            }
            if (secondPhaseEnd > locations[1] && scales[1] > 0.0 && shapes[1] > 0.0)
			{
				secondReliability = firstReliability * Math.Exp(-Math.Pow((secondPhaseEnd - locations[1]) / scales[1], shapes[1]));
			}
			else
			{
				secondReliability = firstReliability;
			}
			if (mode == ChartPlotter.ChoiceSet193.Option7)
			{
				if (time > locations[2] && scales[2] > 0.0 && shapes[2] > 0.0)
				{
					overallReliability = secondReliability * Math.Exp(-Math.Pow((time - locations[2]) / scales[2], shapes[2]));
				}
				else
				{
					overallReliability = secondReliability;
				}
			}
			else
			{
				overallReliability = secondReliability;
			}
			// Example: one phase with scale 100, shape 2 and location 0 at time 50 gives
			// (50/100)^2 = 0.25, a reliability of e^-0.25 ≈ 0.779 and a probability ≈ 0.221.
			result.Probability = 1.0 - overallReliability;
			result.FailureRate = 0.0;
			// The rate is the hazard of the phase that holds time, β·((t−γ)/η)^β/(t−γ). With the
			// numbers above this is 2·0.25/50 = 0.01. Every division is guarded by t > γ.
			if (time < locations[1])
			{
                if (time > locations[0] && scales[0] > 0.0 && shapes[0] > 0.0)
                {
                    result.FailureRate = shapes[0] * Math.Pow((time - locations[0]) / scales[0], shapes[0]) / (time - locations[0]);
                }
			}
			else if (time >= locations[2] && mode != ChartPlotter.ChoiceSet193.Option6)
			{
				if (mode == ChartPlotter.ChoiceSet193.Option7 && time > locations[2] && scales[2] > 0.0 && shapes[2] > 0.0)
				{
					result.FailureRate = shapes[2] * Math.Pow((time - locations[2]) / scales[2], shapes[2]) / (time - locations[2]);
				}
			}
			else if (time > locations[1] && scales[1] > 0.0 && shapes[1] > 0.0)
			{
				result.FailureRate = shapes[1] * Math.Pow((time - locations[1]) / scales[1], shapes[1]) / (time - locations[1]);
			}
			// Reliability times hazard gives the failure density at time.
			result.ConditionalRate = overallReliability * result.FailureRate;
			return result;
		}
        // In the competing case the cumulative hazards add, and their negated sum goes to
        // OneMinusExp; the hazards add the same way.
        if (time > locations[0] && scales[0] > 0.0 && shapes[0] > 0.0)
        {
            firstTerm = Math.Pow((time - locations[0]) / scales[0], shapes[0]);
        }
        else
        {
            firstTerm = 0.0;
        }
        if (time > locations[1] && scales[1] > 0.0 && shapes[1] > 0.0)
        {
            secondTerm = Math.Pow((time - locations[1]) / scales[1], shapes[1]);
        }
        else
        {
            secondTerm = 0.0;
        }
        if (mode == ChartPlotter.ChoiceSet193.Option3 && time > locations[2] && scales[2] > 0.0 && shapes[2] > 0.0)
        {
            thirdTerm = Math.Pow((time - locations[2]) / scales[2], shapes[2]);
        }
        else
        {
            thirdTerm = 0.0;
        }
        result.Probability = ValueConverter.OneMinusExp(-firstTerm - secondTerm - thirdTerm);
        result.FailureRate = 0.0;
		if (scales[0] > 0.0 && shapes[0] > 0.0 && time > locations[0])
		{
            result.FailureRate = result.FailureRate + shapes[0] * Math.Pow((time - locations[0]) / scales[0], shapes[0]) / (time - locations[0]);
		}
		if (scales[1] > 0.0 && shapes[1] > 0.0 && time > locations[1])
		{
            result.FailureRate = result.FailureRate + shapes[1] * Math.Pow((time - locations[1]) / scales[1], shapes[1]) / (time - locations[1]);
		}
		if (mode == ChartPlotter.ChoiceSet193.Option3 && scales[2] > 0.0 && shapes[2] > 0.0 && time > locations[2])
		{
			result.FailureRate = result.FailureRate + shapes[2] * Math.Pow((time - locations[2]) / scales[2], shapes[2]) / (time - locations[2]);
		}
		result.ConditionalRate = (1.0 - result.Probability) * result.FailureRate;
		return result;
	}

	/// <summary>
	/// Sums 40 terms of erf(x) = 2/√π·e^(−x²)·Σ x(2x²)^n/(1·3·…·(2n+1)), building each term from
	/// the previous one by the factor 2x²/(2n+1). Non-positive x returns 0, and x ≥ 4 returns 1.
	/// </summary>
	public static double ErrorFunction(double x)
	{
        double term;
		double next;
		double sum = 0.0;
		if (x <= 0.0)
		{
			return 0.0;
		}
        if (x >= 4.0)
		{
            sum = 1.0;
			return sum;
		}
		int termCount = 40;
        term = x;
		sum = x;
		for (int i = 1; i < termCount; i++)
		{
			next = term * 2.0 * x * x / (2.0 * i + 1.0);
			sum = sum + next;
			term = next;
		}
		sum = sum * 2.0 / (Math.Sqrt(3.141592653) * Math.Exp(x * x));
		return sum;
	}

	public static double NormalCdf(double x)
	{
		// Using |x| keeps ErrorFunction's argument non-negative, and the sign then selects ½ ±
		// ½erf. Example: x = 1 gives erf(0.7071) ≈ 0.6827 and a result ≈ 0.8413.
		double scaled = Math.Abs(x / 1.414213562);
		double result = ProbabilityMath.ErrorFunction(scaled);
        result = 0.5 * result;
        if (x < 0.0)
		{
            result = 0.5 - result;
		}
		else
		{
            result = 0.5 + result;
		}
		return result;
	}

	/// <summary>
	/// Bisection over [0, 4]: each pass tests the midpoint, raises the lower bound while erf is
	/// still below value, and halves the width. After 20 passes the result is within about 4/2^20 ≈
	/// 3.8e-6.
	/// </summary>
	public static double InverseErrorFunction(double value)
	{
        double step;
		double candidate;
		double lower = 0.0;
        step = 4.0;
		candidate = 0.0;
        int iterations = 20;
		for (int i = 0; i < iterations; i++)
		{
			candidate = lower + 0.5 * step;
			double estimate = ProbabilityMath.ErrorFunction(candidate);
			if (estimate < value)
			{
				lower = candidate;
            }
            step = 0.5 * step;
		}
		return candidate;
	}

	public static double InverseNormalCdf(double p)
	{
		double num;
		// Works on |2p − 1| and restores the sign afterwards. Example: p = 0.8413 gives a root ≈
		// 0.7071 and a result ≈ 1.
		if (p >= 0.5)
		{
			num = 2.0 * (p - 0.5);
		}
		else
		{
			num = 2.0 * (0.5 - p);
		}
		double root = ProbabilityMath.InverseErrorFunction(num);
		double result;
		if (p >= 0.5)
		{
			result = root * 1.414213562;
		}
		else
		{
			result = -root * 1.414213562;
		}
		return result;
	}

	/// <summary>
	/// Applies Simpson's rule on four intervals, so the five points get the weights 1, 4, 2, 4, 1
	/// through the which toggle. Numerator is 1 minus the mean reliability over [start, end]
	/// relative to R(start), and Value is the mean density relative to R(start). When end ≤ start
	/// or location ≥ end the rate is returned untouched, and when R(start) is 0 Value is left
	/// unset.
	/// </summary>
	public static MarkovRate IntegrateSensitivity(double scale, double shape, double location, double start, double end)
	{
        MarkovRate rate = new MarkovRate();
		if (location < end && end > start)
		{
			int intervals = 4;
			double width = (end - start) / 4f;
			double reliabilitySum = 0.0;
			double hazardSum = 0.0;
			int which = 1;
			for (int i = 0; i <= intervals; i++)
			{
				if (i == 0 || i == intervals)
				{
					which = 1;
				}
				else if (which == 4)
				{
					which = 2;
				}
				else
				{
					which = 4;
				}
                double reliability = WeibullReliability(scale, shape, location, start + (double)i * width);
				reliabilitySum += (double)which * reliability;
                // Points before location have zero hazard, and skipping them also keeps Math.Pow
                // off a negative base.
                if (start + (double)i * width >= location)
                {
                    hazardSum = hazardSum + (double)which * reliability * shape * Math.Pow((start + (double)i * width - location) / scale, shape - 1.0) / scale;
                }
			}
            double startReliability = WeibullReliability(scale, shape, location, start);
			rate.Numerator = 1.0;
			if (startReliability != 0.0)
			{
                // width/3 times the weighted sum is Simpson's integral; dividing by (end − start)
                // turns it into a mean.
                rate.Numerator = 1.0 - width * reliabilitySum / (3.0 * startReliability * (end - start));
                rate.Value = width * hazardSum / (3.0 * startReliability * (end - start));
			}
			return rate;
		}
		return rate;
	}

	/// <summary>
	/// R(t) = exp(−((t − γ)/η)^β), and the result is 1 before the location γ.
	/// </summary>
	public static double WeibullReliability(double scale, double shape, double location, double time)
	{
		if (location > time)
		{
			return 1.0;
		}
		double exponent = Math.Pow((time - location) / scale, shape);
		return Math.Exp(-exponent);
	}
}
