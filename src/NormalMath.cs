/*
 * Numeric helpers. SummarizeStates recalculates stale automatic growth sets and reports the
 * outcomes, while the remaining methods build a normal CDF on a series erf and invert that CDF by
 * bisecting the erf.
 */
using System;
using System.Windows.Forms;

class NormalMath
{
    /// <summary>
    /// Only sets that are invalid and automatically calculated are retried. Both flags can end up
    /// true, and both stay false if no set qualifies.
    /// </summary>
    static public SummaryFlags SummarizeStates(FaultTreeModel model)
    {
        SummaryFlags result = new SummaryFlags();
        for (int i = 0; i < model.GrowthSetCount(); i++)
        {
            ReliabilityAnalysis analysis = model.GetGrowthSet(i);
            if (!analysis.IsValid && analysis.Calculation == ReliabilityAnalysis.CalculationMode.Automatic)
            {
                if (analysis.TryCalculate(true)) {
                    result.HasSuccesses = true;
                } else {
                    result.HasFailures = true;
                }
            }
        }
        return result;
    }

    static public double Erf(double x) 
    {
        double previousTerm, term;
        double sum = 0;
        // Erf is odd, so negative inputs reuse the positive branch. From 4 upward the result is
        // clamped to exactly 1.
        if (x <= 0) {
            return x == 0 ? 0 : -Erf(-x);
        }
        if (x >= 4) {
            sum = 1;
            return sum;
        }

        int n = 40;

        previousTerm = x;
        sum = x;
        // Each term is the previous one times 2x²/(2i+1), which gives 40 series terms that are
        // then scaled by 2/(√π·e^{x²}).
        for (int i = 1; i < n; i++)
        {
            term = previousTerm * 2 * x * x / (2 * i + 1);
            sum = sum + term;
            previousTerm = term;
        }
        sum = sum * 2 / (Math.Sqrt(3.141592653) * Math.Exp(x * x));
        return sum;
    }

    static public double NormalCdf(double z)
    {
        // Computes Phi(z) = 0.5 ± 0.5·erf(|z|/√2), with the sign of z choosing the side.
        double fz = Math.Abs(z / 1.414213562);
        double phiZ = Erf(fz);
        phiZ = 0.5 * phiZ;
        if (z < 0)
        {
            phiZ = 0.5 - phiZ;
        }
        else
        {
            phiZ = 0.5 + phiZ;
        }
        return phiZ;
    }

    static public double BisectErf(double target)
    {
        double step, midpoint, value;
        double lower = 0;
        step = 4;
        midpoint = 0;
        // Twenty halvings of [0,4] leave a step of about 3.8e-6. Targets at or above erf(4) drift
        // toward 4.
        for (int i = 0; i < 20; i++)
        {
            midpoint = lower + 0.5 * step;
            value = Erf(midpoint);
            if (value < target)
            {
                 lower = midpoint;
            }
            step = 0.5 * step;
        }
        return midpoint;
    }

    static public double InverseNormalCdf(double p)
    {
        double root, target;
        // Folds p to the erf target 2|p−0.5|. For example, p=0.975 gives 0.95, a root of about
        // 1.386 and a result of about 1.96.
        if (p >= 0.5)
        {
            target = 2 * (p - 0.5);
        }
        else
        {
            target = 2 * (0.5 - p);
        }
        root = BisectErf(target);
        double retValue = 0;
        if (p >= 0.5)
        {
            retValue = root * 1.414213562;
        }
        else
        {
            retValue = -root * 1.414213562;
        }
        return retValue;
    }
}
