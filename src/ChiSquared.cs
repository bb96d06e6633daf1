using System;

/// <summary>
/// Inverse of the chi-square distribution, used by the growth analysis for its confidence bounds.
/// </summary>
internal static class ChiSquared
{
	/// <summary>
	/// Returns x such that the area under the chi-square density with degreesOfFreedom degrees of
	/// freedom from x to infinity equals a (the upper-tail probability), for 0 &lt; a &lt; 1.
	/// Example: chdtri(2, 0.05) is about 5.991. Out-of-range input gives NaN.
	/// </summary>
	public static double chdtri(int degreesOfFreedom, double a)
	{
		if (degreesOfFreedom < 1 || a <= 0.0 || a >= 1.0 || double.IsNaN(a))
		{
			return double.NaN;
		}
		double shape = degreesOfFreedom / 2.0;
		// Bracket the root of Q(shape, x/2) = a; Q falls from 1 to 0 as x grows.
		double low = 0.0;
		double high = Math.Max(1.0, degreesOfFreedom);
		while (UpperTail(shape, high / 2.0) > a)
		{
			low = high;
			high *= 2.0;
		}
		// Bisection, then a few Newton steps on the density for full precision.
		double x = (low + high) / 2.0;
		for (int i = 0; i < 200 && high - low > 1e-12 * Math.Max(1.0, high); i++)
		{
			x = (low + high) / 2.0;
			if (UpperTail(shape, x / 2.0) > a)
			{
				low = x;
			}
			else
			{
				high = x;
			}
		}
		x = (low + high) / 2.0;
		for (int i = 0; i < 5; i++)
		{
			double density = Math.Exp((shape - 1.0) * Math.Log(x / 2.0) - x / 2.0 - LogGamma(shape)) / 2.0;
			if (density <= 0.0 || double.IsNaN(density) || double.IsInfinity(density))
			{
				break;
			}
			double next = x + (UpperTail(shape, x / 2.0) - a) / density;
			if (next <= low || next >= high)
			{
				break;
			}
			x = next;
		}
		return x;
	}

	/// <summary>Regularized upper incomplete gamma function Q(s, x).</summary>
	private static double UpperTail(double s, double x)
	{
		if (x <= 0.0)
		{
			return 1.0;
		}
		double logPrefix = s * Math.Log(x) - x - LogGamma(s);
		if (x < s + 1.0)
		{
			// Series for the lower function P(s, x).
			double term = 1.0 / s;
			double sum = term;
			for (int n = 1; n < 1000; n++)
			{
				term *= x / (s + n);
				sum += term;
				if (Math.Abs(term) < Math.Abs(sum) * 1e-16)
				{
					break;
				}
			}
			return 1.0 - sum * Math.Exp(logPrefix);
		}
		// Continued fraction for Q(s, x) (modified Lentz).
		double tiny = 1e-300;
		double b = x + 1.0 - s;
		double c = 1.0 / tiny;
		double d = 1.0 / b;
		double h = d;
		for (int n = 1; n < 1000; n++)
		{
			double an = -n * (n - s);
			b += 2.0;
			d = an * d + b;
			if (Math.Abs(d) < tiny)
			{
				d = tiny;
			}
			c = b + an / c;
			if (Math.Abs(c) < tiny)
			{
				c = tiny;
			}
			d = 1.0 / d;
			double delta = d * c;
			h *= delta;
			if (Math.Abs(delta - 1.0) < 1e-16)
			{
				break;
			}
		}
		return Math.Exp(logPrefix) * h;
	}

	/// <summary>Natural logarithm of the gamma function (Lanczos approximation, g = 7).</summary>
	private static double LogGamma(double z)
	{
		double[] coefficients = new double[]
		{
			0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313,
			-176.61502916214059, 12.507343278686905, -0.13857109526572012,
			9.9843695780195716e-6, 1.5056327351493116e-7
		};
		if (z < 0.5)
		{
			return Math.Log(Math.PI / Math.Abs(Math.Sin(Math.PI * z))) - LogGamma(1.0 - z);
		}
		z -= 1.0;
		double sum = coefficients[0];
		for (int i = 1; i < coefficients.Length; i++)
		{
			sum += coefficients[i] / (z + i);
		}
		double t = z + 7.5;
		return 0.5 * Math.Log(2.0 * Math.PI) + (z + 0.5) * Math.Log(t) - t + Math.Log(sum);
	}
}
