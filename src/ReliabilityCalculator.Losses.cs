/*
 * Part of ReliabilityCalculator, this code computes predicted failure rates for five kinds of
 * part, checks their inputs and reports which input positions are affected by the current
 * settings. Each Compute method reads its inputs by numeric key from the part's readings and its
 * parent's readings. It multiplies a base rate by factor lookups and writes each factor into
 * results under keys 227 (base), 228 (quality), 231 (environment) and kind-specific keys, then
 * returns SuccessCode. The project's ReportShowFooter flag is read from
 * StartupManager.GetCurrentProject() on every call and switches the Compute, Validate and
 * ParameterIds methods together, and GetFlagAsInt() adds a second switch. Each Validate method
 * passes the same table arguments and derived stress point as its Compute partner, so an input
 * that passes validation is one the table lookup can read.
 */
using System.Collections.Generic;
using ProjectLibrary;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.CSharp;

internal partial class ReliabilityCalculator
{
	/// <summary>
	/// Predicted failure rate = base rate × environment × quality × current-ratio × auxiliary
	/// factors × quantity, with each factor stored under its result key. When the GJB parts-count flag is set, the
	/// base rate comes from a per-environment table and only quality and quantity are applied. Mode
	/// 1 forces the rate to zero. The method always returns SuccessCode.
	/// </summary>
	private static int ComputeModuleLoss(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] results)
	{
		// Starting at 0.0 means a technology code outside 1889–1892 leaves the base rate at zero,
		// which makes failureRate zero unless the ReportShowFooter branch replaces it.
		double baseRate = 0.0;
		// Key 0 holds the quantity, the last multiplier in every failureRate formula below, so a
		// quantity of 0 always yields a zero rate.
		int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
		int technology = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 804);
		int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
		int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 803);
		int currentMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 793);
		int elementCount = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 805);
		double operatingCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 368);
		double ratedCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 369);
		double auxiliaryValue = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 796);
		if (technology == 1889)
		{
			// All four technologies share the slope of 0.03 per element and differ only in the
			// intercept; for example, technology 1889 with elementCount 10 gives (0.001 + 0.3) =
			// 0.301 × ScaleFactor.
			baseRate = (0.001 + 0.03 * (double)elementCount) * ReliabilityCalculator.ScaleFactor;
		}
		else if (technology == 1890)
		{
			baseRate = (0.006 + 0.03 * (double)elementCount) * ReliabilityCalculator.ScaleFactor;
		}
		else if (technology == 1891)
		{
			baseRate = (0.04 + 0.03 * (double)elementCount) * ReliabilityCalculator.ScaleFactor;
		}
		else if (technology == 1892)
		{
			baseRate = (0.0015 + 0.03 * (double)elementCount) * ReliabilityCalculator.ScaleFactor;
		}
		// The environment code is turned into an index by MapCodeToIndex and then read from the
		// CoefficientA table.
		double environmentFactor = ReliabilityCalculator.GetCoefficientA(environment);
		double qualityFactor = ReliabilityCalculator.GetRatingFactor(quality);
		double currentFactor = ReliabilityCalculator.GetRatioCurveFactor(currentMode, operatingCurrent, ratedCurrent);
		double auxiliaryFactor = ReliabilityCalculator.GetCurrentFactor(auxiliaryValue);
		// The factors are recorded before the GJB parts-count branch, which overwrites the same keys, so
		// the stored values always match the formula that produced failureRate.
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, environmentFactor);
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 245, currentFactor);
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 240, auxiliaryFactor);
		// Any factor that comes back 0.0 (an unknown quality, current mode or technology) zeroes
		// the whole rate without reporting an error.
		failureRate = (double)(baseRate * environmentFactor * qualityFactor * currentFactor * auxiliaryFactor * quantity);
		// Under the GJB parts-count flag the environment, current and auxiliary factors are recorded as 1.0 so the
		// stored breakdown still multiplies out to failureRate.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			// Under ReportShowFooter the linear per-element formula is replaced by a table row
			// picked by technology and a column picked by environment, so elementCount, the
			// currents and the auxiliary value no longer affect failureRate.
			baseRate = ReliabilityCalculator.GetBaseLossTable(environment, technology) * ReliabilityCalculator.ScaleFactor;
			// The quality factor is looked up again here, and GetRatingFactor returns the same
			// values in both flag states, so the stored quality entry keeps the earlier value.
			qualityFactor = ReliabilityCalculator.GetRatingFactor(quality);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 245, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 240, 1.0);
			failureRate = (double)(baseRate * qualityFactor * quantity);
		}
		// Mode 1 clears the rate only after every result key has been written, so the stored
		// breakdown keeps its non-zero factors while failureRate is 0.0.
		if (mode == 1)
		{
			failureRate = 0.0;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// MapCodeToIndex must return an index inside CoefficientA, or the array access throws
	/// IndexOutOfRangeException.
	/// </summary>
	private static double GetCoefficientA(int environment)
	{
		return ReliabilityCalculator.CoefficientA[ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// The quality codes give the same factors whether or not the GJB parts-count flag is set: 1773→0.3, 1781→0.6,
	/// 1782→1.0, 1783→5.0. Any other code gives 0.0, which zeroes the product.
	/// </summary>
	private static double GetRatingFactor(int quality)
	{
		// The setting is re-read on each call, so a factor and the rate that uses it come from the
		// same project state only if the flag does not change between calls.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			int selected = quality;
			switch (selected)
			{
			case 1773:
				return 0.3;
			case 1782:
				return 1.0;
			case 1783:
				return 5.0;
			default:
				// This inner switch is reached only for codes other than 1773, 1782 and 1783, so
				// 1781 is the only extra code that gives a non-zero factor.
				switch (selected)
				{
				case 1781:
					return 0.6;
				default:
					return 0.0;
				}
			}
		}
		else
		{
			int selected = quality;
			switch (selected)
			{
			case 1773:
				return 0.3;
			case 1781:
				return 0.6;
			case 1782:
				return 1.0;
			case 1783:
				return 5.0;
			}
			return 0.0;
		}
	}

	/// <summary>
	/// The ratio picks a point on one of three curves chosen by currentMode 1850, 1851 or 1852, and
	/// the value is read from that curve by InterpolateNearest; any other mode gives 0.0.
	/// </summary>
	private static double GetRatioCurveFactor(int currentMode, double operatingCurrent, double ratedCurrent)
	{
		// This is double division, so a ratedCurrent of 0 gives positive infinity (or NaN when the
		// operating current is also 0) rather than an exception, and that value is passed on to
		// the curve lookup.
		double ratio = operatingCurrent / ratedCurrent;
		double result;
		if (currentMode == 1850)
		{
			// Each curve array is passed together with its own Length, so replacing a curve with
			// one of a different size needs no change here.
			result = ReliabilityCalculator.InterpolateNearest(ReliabilityCalculator.EnvironmentCurveA.Length, ref ReliabilityCalculator.EnvironmentCurveA, ratio);
		}
		else if (currentMode == 1851)
		{
			result = ReliabilityCalculator.InterpolateNearest(ReliabilityCalculator.EnvironmentCurveB.Length, ref ReliabilityCalculator.EnvironmentCurveB, ratio);
		}
		else if (currentMode == 1852)
		{
			result = ReliabilityCalculator.InterpolateNearest(ReliabilityCalculator.EnvironmentCurveC.Length, ref ReliabilityCalculator.EnvironmentCurveC, ratio);
		}
		else
		{
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Values above 1.0 scale linearly by one tenth, and anything at or below 1.0, including zero
	/// and negatives, is held at 0.1; for example, 25 gives 2.5, and both 1.0 and 0.5 give 0.1, so
	/// the factor is continuous at 1.0.
	/// </summary>
	private static double GetCurrentFactor(double value)
	{
		double result;
		if (value > 1.0)
		{
			result = value / 10.0;
		}
		else
		{
			result = 0.1;
		}
		return result;
	}

	/// <summary>
	/// Returns the input positions that apply to this calculation. Under the GJB parts-count flag these are listed;
	/// otherwise the list is empty.
	/// </summary>
	private static List<int> GetCurrentModeParameterIds(int count, int[] keys, Reading[] readings)
	{
		// Without ReportShowFooter the list is returned empty.
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			// The five keys listed (793, 805, 368, 369, 796) are exactly the inputs that the
			// ReportShowFooter branch of ComputeModuleLoss leaves out of failureRate; each entry
			// is whatever IndexOfValue returns for that key, in this fixed order.
			list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 793));
			list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 805));
			list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 368));
			list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 369));
			list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 796));
		}
		return list;
	}

	/// <summary>
	/// Checks the operating-to-rated current ratio against a ceiling set by the current mode: 1.0
	/// for 1850, 0.7 for 1851 and 0.4 for 1852, with no limit for other modes. When GetFlagAsInt()
	/// returns 1, ValidateHybridChild fills the message and ErrorCode is returned regardless of the
	/// inputs.
	/// </summary>
	private static int ValidateRatedCurrent(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
	{
		int result;
		if (ReliabilityCalculator.GetFlagAsInt() != 1)
		{
			int currentMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 793);
			double operatingCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 368);
			double ratedCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 369);
			// A rated current of 0 makes the ratio infinite for any positive operating current,
			// which fails the check for each of the three modes; a NaN ratio fails no comparison
			// and falls through to success.
			double ratio = operatingCurrent / ratedCurrent;
			// The 0.7 and 0.4 limits below are written as single-precision constants widened to
			// double, so the real cut-off differs from the decimal in the message by about 1e-8.
			if (currentMode == 1850 && ratio > 1.0)
			{
				message = "(operating current)/(rated current) must be less than or equal to 1.0.";
				result = ReliabilityCalculator.ErrorCode;
			}
			else if (currentMode == 1851 && ratio > 0.699999988079071)
			{
				message = "(operating current)/(rated current) must be less than or equal to 0.7.";
				result = ReliabilityCalculator.ErrorCode;
			}
			else if (currentMode == 1852 && ratio > 0.4000000059604645)
			{
				message = "(operating current)/(rated current) must be less than or equal to 0.4.";
				result = ReliabilityCalculator.ErrorCode;
			}
			else
			{
				result = ReliabilityCalculator.SuccessCode;
			}
		}
		else
		{
			// This branch does not read the current inputs; the outcome depends only on what
			// ValidateHybridChild writes into the message.
			ReliabilityCalculator.ValidateHybridChild(componentId, ref message);
			result = ReliabilityCalculator.ErrorCode;
		}
		return result;
	}

	/// <summary>
	/// Returns the fixed base rate from a 4 × 19 table, where the row is chosen by technology code
	/// and the column by MapCodeToIndex(environment); ComputeModuleLoss multiplies the result by
	/// ScaleFactor.
	/// </summary>
	private static double GetBaseLossTable(int environment, int technology)
	{
		double[,] array = new double[,]
		{
			{
				0.09,
				0.117,
				0.181,
				0.316,
				0.578,
				0.722,
				0.632,
				0.361,
				0.271,
				0.451,
				0.993,
				0.542,
				0.813,
				0.298,
				0.478,
				1.444,
				0.09,
				4.063,
				1.986
			},
			{
				0.098,
				0.127,
				0.195,
				0.342,
				0.625,
				0.781,
				0.684,
				0.391,
				0.293,
				0.488,
				1.074,
				0.586,
				0.879,
				0.322,
				0.518,
				1.563,
				0.098,
				4.396,
				2.149
			},
			{
				0.104,
				0.135,
				0.207,
				0.363,
				0.663,
				0.829,
				0.725,
				0.414,
				0.311,
				0.518,
				1.14,
				0.622,
				0.932,
				0.342,
				0.549,
				1.658,
				0.104,
				4.662,
				2.279
			},
			{
				0.091,
				0.118,
				0.182,
				0.319,
				0.583,
				0.728,
				0.637,
				0.364,
				0.273,
				0.455,
				1.001,
				0.546,
				0.819,
				0.3,
				0.482,
				1.456,
				0.091,
				4.096,
				2.002
			}
		};
		// Rows 0–3 correspond to technology codes 1889, 1890, 1891 and 1892 in that order, the
		// same codes that select the linear formulas in ComputeModuleLoss.
		int selected = technology;
		double result;
		if (selected != 1889)
		{
			if (selected != 1890)
			{
				if (selected != 1891)
				{
					if (selected != 1892)
					{
						// An unknown technology returns 0.0 without indexing the table, so
						// MapCodeToIndex is not called and cannot throw for that input.
						result = 0.0;
					}
					else
					{
						result = array[3, ReliabilityCalculator.MapCodeToIndex(environment)];
					}
				}
				else
				{
					result = array[2, ReliabilityCalculator.MapCodeToIndex(environment)];
				}
			}
			else
			{
				result = array[1, ReliabilityCalculator.MapCodeToIndex(environment)];
			}
		}
		else
		{
			result = array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
		}
		return result;
	}

	/// <summary>
	/// Computes the rate for a part whose base comes from a two-axis stress/temperature table in
	/// mode 0, or from a fixed constant in any other mode. Unlike ComputeModuleLoss, no mode zeroes
	/// the rate, and the ReportShowFooter override applies only inside mode 0.
	/// </summary>
	private static int ComputeSecondaryLoss(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] results)
	{
		int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
		// Quality is read from key 864 here, which is the same key used by ComputeQuaternaryLoss,
		// while the factor values come from GetDutyFactor.
		int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 864);
		int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
		int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 872);
		double temperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
		double appliedVoltage = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 865);
		double ratedForwardCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 867);
		double ratedVoltage = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 866);
		double operatingForwardCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 868);
		double startTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 869);
		double maxTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 870);
		double baseRate;
		// Every non-zero mode, not just 1, takes the fixed-base branch below.
		if (mode == 0)
		{
			int stressFlag;
			// stressFlag is the SuccessCode or ErrorCode constant used as a selector, not as an
			// error; stress mode 2027 picks SuccessCode and every other mode picks ErrorCode.
			if (stressMode == 2027)
			{
				stressFlag = ReliabilityCalculator.SuccessCode;
			}
			else
			{
				stressFlag = ReliabilityCalculator.ErrorCode;
			}
			// The stress is derived from the start and maximum temperatures and the
			// operating-to-rated forward current pair, with stressFlag passed first;
			// ValidateElectricalStress makes the identical call, so both methods work on the same
			// stress value.
			double stress = ReliabilityCalculator.ComputeWeightedFraction(stressFlag, startTemperature, maxTemperature, operatingForwardCurrent, ratedForwardCurrent);
			// The ambient temperature is overwritten with the adjusted value before the lookup, so
			// the temperature axis of the table sees the adjusted figure, not the raw reading from
			// key 5.
			temperature = ReliabilityCalculator.AdjustByThreshold(stressFlag, temperature, maxTemperature);
			// The count 10 and the three ForwardStress arrays must match the arguments in
			// ValidateElectricalStress, or validation would check a different table from the one
			// read here.
			baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.ForwardStressAxis, ReliabilityCalculator.ForwardStressKeys, ReliabilityCalculator.ForwardStressCurves, stress, temperature) * ReliabilityCalculator.ScaleFactor;
			double environmentFactor = ReliabilityCalculator.GetCoefficientB(environment);
			double qualityFactor = ReliabilityCalculator.GetDutyFactor(quality);
			// The rated forward current, not the operating current, picks the current factor, and
			// it is stored under key 258.
			double currentFactor = ReliabilityCalculator.GetFrequencyFactor(ratedForwardCurrent);
			// The applied-to-rated blocking voltage ratio picks the voltage factor, which is
			// stored under key 254.
			double voltageFactor = ReliabilityCalculator.GetLoadRatioFactor(appliedVoltage, ratedVoltage);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, environmentFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 258, currentFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 254, voltageFactor);
			// quantity is an int widened to double, so the product has no integer overflow and no
			// truncation.
			failureRate = (double)(baseRate * environmentFactor * qualityFactor * currentFactor * voltageFactor * quantity);
			// The GJB parts-count flag replaces the table result with the per-environment coefficient and keeps
			// only the quality factor and quantity.
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// Under ReportShowFooter the base comes from a per-environment row, and the
				// stress, temperature, current and voltage inputs drop out of the rate.
				baseRate = ReliabilityCalculator.GetLossCoefficient(environment) * ReliabilityCalculator.ScaleFactor;
				qualityFactor = ReliabilityCalculator.GetDutyFactor(quality);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 258, 1.0);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 254, 1.0);
				failureRate = (double)(baseRate * qualityFactor * quantity);
			}
		}
		else
		{
			// Outside mode 0 a fixed 0.202 × ScaleFactor is used with every other stored factor
			// set to 1.0, so the breakdown still multiplies out to failureRate; for example,
			// quantity 3 gives 0.606 × ScaleFactor.
			baseRate = 0.202 * ReliabilityCalculator.ScaleFactor;
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 258, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 254, 1.0);
			failureRate = (double)baseRate * (double)quantity;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// Same indexing rule as GetCoefficientA, applied to the CoefficientB table.
	/// </summary>
	private static double GetCoefficientB(int environment)
	{
		return ReliabilityCalculator.CoefficientB[ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// Under the GJB parts-count flag, codes 1778 and 1779 both map to 0.1. Otherwise 1778 maps to 0.05, 1779 falls
	/// through the break to 0.1, and 1780 maps to 0.0. In both branches 2229→0.2, 1781→0.5,
	/// 1782→1.0 and 1783→5.0, and unknown codes give 0.0.
	/// </summary>
	private static double GetDutyFactor(int quality)
	{
		// In this branch 1778 and 1779 skip the switch and return 0.1 together, and 1780 reaches
		// the default and gives 0.0.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			int selected = quality;
			if (selected != 1778 && selected != 1779)
			{
				switch (selected)
				{
				case 2229:
					return 0.2;
				case 1781:
					return 0.5;
				case 1782:
					return 1.0;
				case 1783:
					return 5.0;
				default:
					return 0.0;
				}
			}
			return 0.1;
		}
		else
		{
			int selected = quality;
			switch (selected)
			{
			case 1778:
				return 0.05;
			case 1779:
				// break leaves the switch and lands on the shared return 0.1 below.
				break;
			case 1780:
				return 0.0;
			default:
				if (selected != 2229)
				{
					switch (selected)
					{
					case 1781:
						return 0.5;
					case 1782:
						return 1.0;
					case 1783:
						return 5.0;
					}
					return 0.0;
				}
				return 0.2;
			}
			return 0.1;
		}
	}

	/// <summary>
	/// Maps rated forward current to a step factor through eight half-open bands, each excluding
	/// its lower bound and including its upper bound; for example, 3 A gives 1.9, exactly 5.0 A
	/// still gives 1.9, and 5.01 A gives 3.3.
	/// </summary>
	private static double GetFrequencyFactor(double current)
	{
		double result;
		// The lower bound is 0.1 as a single-precision constant widened to double, the same
		// threshold ValidateElectricalStress rejects at or below.
		if (current > 0.10000000149011612 && current <= 0.5)
		{
			result = 0.76;
		}
		else if (current > 0.5 && current <= 1.0)
		{
			result = 1.0;
		}
		else if (current > 1.0 && current <= 5.0)
		{
			result = 1.9;
		}
		else if (current > 5.0 && current <= 20.0)
		{
			result = 3.3;
		}
		else if (current > 20.0 && current <= 50.0)
		{
			result = 4.8;
		}
		else if (current > 50.0 && current <= 100.0)
		{
			result = 6.3;
		}
		else if (current > 100.0 && current <= 200.0)
		{
			result = 8.0;
		}
		else if (current > 200.0)
		{
			result = 10.0;
		}
		else
		{
			// Currents at or below about 0.1 (including zero and negatives) and NaN land here and
			// give 0.0, which zeroes the product in ComputeSecondaryLoss.
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Maps the applied-to-rated voltage ratio to a factor in 0.1-wide bands above 0.3; for
	/// example, 0.45 falls in the (0.4, 0.5] band and gives 0.81.
	/// </summary>
	private static double GetLoadRatioFactor(double applied, double rated)
	{
		// A rated value of 0 gives infinity or NaN, and both fall through every band to the final
		// 0.0.
		double ratio = applied / rated;
		double result;
		// Every ratio at or below about 0.3, including zero and negative ratios, gets the lowest
		// factor of 0.3.
		if (ratio <= 0.30000001192092896)
		{
			result = 0.3;
		}
		else if (ratio > 0.30000001192092896 && ratio <= 0.4000000059604645)
		{
			result = 0.54;
		}
		else if (ratio > 0.4000000059604645 && ratio <= 0.5)
		{
			result = 0.81;
		}
		else if (ratio > 0.5 && ratio <= 0.6000000238418579)
		{
			result = 1.1;
		}
		else if (ratio > 0.6000000238418579 && ratio <= 0.699999988079071)
		{
			result = 1.5;
		}
		else if (ratio > 0.699999988079071 && ratio <= 0.800000011920929)
		{
			result = 2.0;
		}
		else if (ratio > 0.800000011920929 && ratio <= 0.8999999761581421)
		{
			result = 2.5;
		}
		else if (ratio > 0.8999999761581421 && ratio <= 1.0)
		{
			result = 3.0;
		}
		else
		{
			// Ratios above 1.0 give 0.0; ValidateElectricalStress rejects them first when
			// ReportShowFooter is off and GetFlagAsInt() is not 1.
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Without the GJB parts-count flag, only Ts and Tm are listed, and only when the stress mode is not 2027,
	/// because that mode does not use them. Under the flag, all inputs are listed. When
	/// GetFlagAsInt() is 1, the mapped ids for group 243 are returned instead.
	/// </summary>
	private static List<int> GetSecondaryParameterIds(int count, int[] keys, Reading[] readings)
	{
		// The returned positions follow the fixed key order below, and callers receive
		// IndexOfValue results rather than the keys themselves.
		List<int> list = new List<int>();
		if (ReliabilityCalculator.GetFlagAsInt() != 1)
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// Passing 0, null and null for the parent arguments means the stress mode is
				// looked up only in this part's own readings.
				int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, 0, null, null, 872);
				if (stressMode != 2027)
				{
					list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 870));
					list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 869));
				}
			}
			else
			{
				// Under ReportShowFooter every stress-table input is listed, the same inputs that
				// the ReportShowFooter branch of ComputeSecondaryLoss leaves out of the rate.
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 872));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 5));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 865));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 867));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 866));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 868));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 869));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 870));
			}
			return list;
		}
		// When GetFlagAsInt() is 1 the list comes from CollectMappedIds for group 243, and the
		// ReportShowFooter flag is not consulted.
		return ReliabilityCalculator.CollectMappedIds(243, count, keys, 0);
	}

	/// <summary>
	/// The checks run in order and the first failure sets the message: Ts ≤ Tm, rated forward
	/// current &gt; 0.1, and voltage ratio ≤ 1.0. After those, the derived stress and temperature
	/// must lie inside the table. Under the GJB parts-count flag, or when GetFlagAsInt() is 1, every input passes.
	/// </summary>
	private static int ValidateElectricalStress(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
	{
		int result;
		// The GetFlagAsInt() check comes first, so it overrides ReportShowFooter.
		if (ReliabilityCalculator.GetFlagAsInt() == 1)
		{
			result = ReliabilityCalculator.SuccessCode;
		}
		else
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				double appliedVoltage = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 865);
				double ratedForwardCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 867);
				double ratedVoltage = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 866);
				double operatingForwardCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 868);
				double temperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
				double startTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 869);
				double maxTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 870);
				int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 872);
				// Equal Ts and Tm pass this check, because only a start temperature strictly above
				// the maximum is rejected.
				if (startTemperature > maxTemperature)
				{
					message = "Ts must be less than Tm.";
					result = ReliabilityCalculator.ErrorCode;
				}
				else if (ratedForwardCurrent <= 0.10000000149011612)
				{
					// Without this check a rated current at or below 0.1 would map to a 0.0
					// current factor and silently zero the rate.
					message = "Average Forward Rated Current must be > 0.1";
					result = ReliabilityCalculator.ErrorCode;
				}
				else if (appliedVoltage / ratedVoltage > 1.0)
				{
					message = "Ratio (Applied Blocking Voltage/Rated Blocking Voltage) must be <= 1.0";
					result = ReliabilityCalculator.ErrorCode;
				}
				else
				{
					int stressFlag;
					if (stressMode == 2027)
					{
						stressFlag = ReliabilityCalculator.SuccessCode;
					}
					else
					{
						stressFlag = ReliabilityCalculator.ErrorCode;
					}
					// This repeats the stress derivation of ComputeSecondaryLoss step for step, so
					// the range check below is made on the same point the lookup will read.
					double stress = ReliabilityCalculator.ComputeWeightedFraction(stressFlag, startTemperature, maxTemperature, operatingForwardCurrent, ratedForwardCurrent);
					temperature = ReliabilityCalculator.AdjustByThreshold(stressFlag, temperature, maxTemperature);
					// The 0.0 lower bound, the count 10 and the ForwardStress arrays match the
					// LookupStructValue call in ComputeSecondaryLoss; the two strings label the
					// axes in the message that ValidateRangeWithSegment writes.
					result = ((ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.ForwardStressAxis, ReliabilityCalculator.ForwardStressKeys, ReliabilityCalculator.ForwardStressCurves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ReliabilityCalculator.ErrorCode) ? ReliabilityCalculator.ErrorCode : ReliabilityCalculator.SuccessCode);
				}
			}
			else
			{
				// With ReportShowFooter set, the compute path no longer uses the stress table, so
				// none of its inputs are checked.
				result = ReliabilityCalculator.SuccessCode;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns one of 19 base coefficients indexed by MapCodeToIndex(environment), and it is used
	/// only by the ReportShowFooter branch of ComputeSecondaryLoss.
	/// </summary>
	private static double GetLossCoefficient(int environment)
	{
		double[,] array = new double[,]
		{
			{
				0.404,
				0.485,
				1.015,
				2.538,
				4.003,
				9.109,
				3.807,
				3.137,
				1.777,
				3.993,
				15.33,
				10.916,
				26.28,
				5.458,
				13.14,
				12.371,
				0.243,
				20.377,
				10.916
			}
		};
		return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// The base rate comes from a two-axis table over frequency and rated power, then is multiplied
	/// by the environment and quality factors. Under the GJB parts-count flag a per-environment coefficient is used
	/// instead. Mode 1 zeroes the result after all keys are written.
	/// </summary>
	private static int ComputeTertiaryLoss(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] results)
	{
		// Unlike the Secondary, Quaternary and Quinary methods, this one has no separate
		// fixed-base mode branch; the table value is always computed first.
		int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
		int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 888);
		int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
		double ratedPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
		double frequency = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 852);
		// Frequency (key 852) and rated power (key 370) are the two table axes; the count 12 and
		// the PowerStress arrays must stay in step with the ValidateFrequency call.
		double baseRate = ReliabilityCalculator.LookupStructValue(12, ReliabilityCalculator.PowerStressAxis, ReliabilityCalculator.Indices35, ReliabilityCalculator.PowerStressCurves, frequency, ratedPower) * ReliabilityCalculator.ScaleFactor;
		double environmentFactor = ReliabilityCalculator.GetCoefficientC(environment);
		// Quality is read from key 888 and mapped by GetPulseFactor2, which does not depend on
		// ReportShowFooter, so the override below stores the same quality factor again.
		double qualityFactor = ReliabilityCalculator.GetPulseFactor2(quality);
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
		ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, environmentFactor);
		failureRate = (double)(baseRate * environmentFactor * qualityFactor * (double)quantity);
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			// Under ReportShowFooter the table lookup result is replaced by a per-environment
			// coefficient, and the frequency and power inputs no longer affect the rate.
			baseRate = ReliabilityCalculator.GetPowerCoefficient(environment) * ReliabilityCalculator.ScaleFactor;
			qualityFactor = ReliabilityCalculator.GetPulseFactor2(quality);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
			failureRate = (double)(baseRate * qualityFactor * (double)quantity);
		}
		// As in ComputeModuleLoss, mode 1 zeroes only failureRate and leaves the stored factors in
		// place.
		if (mode == 1)
		{
			failureRate = 0.0;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// Same indexing rule as GetCoefficientA, applied to the CoefficientC table.
	/// </summary>
	private static double GetCoefficientC(int environment)
	{
		return ReliabilityCalculator.CoefficientC[ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// Codes 1776, 1777, 1780 and 1783 give 0.3, 0.5, 1.0 and 4.0; every other code gives 0.0,
	/// whatever the ReportShowFooter setting.
	/// </summary>
	private static double GetPulseFactor2(int quality)
	{
		int selected = quality;
		double result;
		if (selected != 1776)
		{
			if (selected != 1777)
			{
				if (selected != 1780)
				{
					if (selected != 1783)
					{
						result = 0.0;
					}
					else
					{
						result = 4.0;
					}
				}
				else
				{
					result = 1.0;
				}
			}
			else
			{
				result = 0.5;
			}
		}
		else
		{
			result = 0.3;
		}
		return result;
	}

	private static List<int> GetTertiaryParameterIds(int count, int[] keys, Reading[] readings)
	{
		List<int> list = new List<int>();
		// The two positions listed, rated power and frequency, are the inputs that the
		// ReportShowFooter branch of ComputeTertiaryLoss leaves out of the rate, and the list is
		// empty otherwise.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 370));
			list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 852));
		}
		return list;
	}

	/// <summary>
	/// Both inputs are read before the GetFlagAsInt() check, even though the flag branch does not
	/// use them.
	/// </summary>
	private static int ValidateFrequency(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
	{
		double ratedPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
		double frequency = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 852);
		int result;
		if (ReliabilityCalculator.GetFlagAsInt() != 1)
		{
			// The range check uses the same 12-point PowerStress table and axis order (frequency
			// first, then rated power) as the lookup in ComputeTertiaryLoss.
			result = ((ReliabilityCalculator.ValidateRangeWithSegment(0.0, 12, ReliabilityCalculator.PowerStressAxis, ReliabilityCalculator.Indices35, ReliabilityCalculator.PowerStressCurves, frequency, ratedPower, "Frequency (GHz)", "Rated Power (W)", ref message) == ReliabilityCalculator.ErrorCode) ? ReliabilityCalculator.ErrorCode : ReliabilityCalculator.SuccessCode);
		}
		else
		{
			// Same pattern as ValidateRatedCurrent: when GetFlagAsInt() is 1, ValidateHybridChild
			// supplies the message and ErrorCode is returned.
			ReliabilityCalculator.ValidateHybridChild(componentId, ref message);
			result = ReliabilityCalculator.ErrorCode;
		}
		return result;
	}

	/// <summary>
	/// Returns one of 19 base values indexed by MapCodeToIndex(environment), and it is used only by
	/// the ReportShowFooter branch of ComputeTertiaryLoss.
	/// </summary>
	private static double GetPowerCoefficient(int environment)
	{
		double[,] array = new double[,]
		{
			{
				30.9,
				40.2,
				61.8,
				154.5,
				185.4,
				339.9,
				278.1,
				185.4,
				77.3,
				216.3,
				525.3,
				494.4,
				679.8,
				247.2,
				370.8,
				1112.4,
				15.5,
				2039.4,
				1019.7
			}
		};
		return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// Mirrors ComputeSecondaryLoss, but the stress comes from operating versus rated power and the
	/// table is the TemperatureStress set. Only the base, quality and environment keys are written,
	/// and any non-zero mode uses a fixed 0.101 × ScaleFactor base.
	/// </summary>
	private static int ComputeQuaternaryLoss(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] results)
	{
		int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
		int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 864);
		int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
		// The stress mode is read from key 871, and mode 2025 here plays the role that 2027 plays
		// in ComputeSecondaryLoss.
		int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 871);
		double temperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
		double ratedPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
		double operatingPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
		double startTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 869);
		double maxTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 870);
		double baseRate;
		if (mode == 0)
		{
			int stressFlag;
			if (stressMode == 2025)
			{
				stressFlag = ReliabilityCalculator.SuccessCode;
			}
			else
			{
				stressFlag = ReliabilityCalculator.ErrorCode;
			}
			// Operating power (key 54) and rated power (key 370) take the place of the forward
			// currents; ValidateTemperatureRange2 makes the identical call.
			double stress = ReliabilityCalculator.ComputeWeightedFraction(stressFlag, startTemperature, maxTemperature, operatingPower, ratedPower);
			temperature = ReliabilityCalculator.AdjustByThreshold(stressFlag, temperature, maxTemperature);
			// The count 10 and the TemperatureStress arrays must match the range check in
			// ValidateTemperatureRange2.
			baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.TemperatureStressAxis, ReliabilityCalculator.Indices36, ReliabilityCalculator.TemperatureStressCurves, stress, temperature) * ReliabilityCalculator.ScaleFactor;
			double environmentFactor = ReliabilityCalculator.GetCoefficientD(environment);
			double qualityFactor = ReliabilityCalculator.GetPulseDutyFactor(quality);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, environmentFactor);
			// For example, a table value of 0.5 with environment factor 2.0, quality factor 1.0
			// and quantity 4 gives 4.0 × ScaleFactor.
			failureRate = (double)(baseRate * environmentFactor * qualityFactor * (double)quantity);
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// GetDerateCoefficient supplies the base under ReportShowFooter, and
				// ComputeQuinaryLoss uses the same table.
				baseRate = ReliabilityCalculator.GetDerateCoefficient(environment) * ReliabilityCalculator.ScaleFactor;
				qualityFactor = ReliabilityCalculator.GetPulseDutyFactor(quality);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
				failureRate = (double)(baseRate * qualityFactor * (double)quantity);
			}
		}
		else
		{
			// The fixed branch sets only keys 227, 231 and 228, because this part kind has no
			// extra factor key.
			baseRate = 0.101 * ReliabilityCalculator.ScaleFactor;
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, 1.0);
			failureRate = (double)baseRate * (double)quantity;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// Same indexing rule as GetCoefficientA, applied to the CoefficientD table.
	/// </summary>
	private static double GetCoefficientD(int environment)
	{
		return ReliabilityCalculator.CoefficientD[ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// This matches GetDutyFactor except that under the GJB parts-count flag code 1781 gives 0.6, while without the
	/// flag it gives 0.5.
	/// </summary>
	private static double GetPulseDutyFactor(int quality)
	{
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			int selected = quality;
			if (selected != 1778 && selected != 1779)
			{
				switch (selected)
				{
				case 2229:
					return 0.2;
				case 1781:
					return 0.6;
				case 1782:
					return 1.0;
				case 1783:
					return 5.0;
				default:
					return 0.0;
				}
			}
			return 0.1;
		}
		else
		{
			int selected = quality;
			switch (selected)
			{
			case 1778:
				return 0.05;
			case 1779:
				break;
			case 1780:
				return 0.0;
			default:
				if (selected != 2229)
				{
					switch (selected)
					{
					case 1781:
						return 0.5;
					case 1782:
						return 1.0;
					case 1783:
						return 5.0;
					}
					return 0.0;
				}
				return 0.2;
			}
			return 0.1;
		}
	}

	/// <summary>
	/// Follows the GetSecondaryParameterIds pattern with the Quaternary keys: Ts and Tm only when
	/// the stress mode is not 2025, every table input under ReportShowFooter, and group 242 when
	/// GetFlagAsInt() is 1.
	/// </summary>
	private static List<int> GetQuaternaryParameterIds(int count, int[] keys, Reading[] readings)
	{
		List<int> list = new List<int>();
		if (ReliabilityCalculator.GetFlagAsInt() != 1)
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// As in GetSecondaryParameterIds, only this part's own readings are searched for
				// the stress mode.
				int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, 0, null, null, 871);
				if (stressMode != 2025)
				{
					list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 869));
					list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 870));
				}
			}
			else
			{
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 871));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 5));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 370));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 54));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 869));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 870));
			}
			return list;
		}
		return ReliabilityCalculator.CollectMappedIds(242, count, keys, 0);
	}

	/// <summary>
	/// Validates the Quaternary inputs: GetFlagAsInt() of 1 or a set ReportShowFooter passes
	/// everything, and otherwise Ts must not exceed Tm and the derived stress point must lie inside
	/// the TemperatureStress table.
	/// </summary>
	private static int ValidateTemperatureRange2(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
	{
		int result;
		if (ReliabilityCalculator.GetFlagAsInt() == 1)
		{
			result = ReliabilityCalculator.SuccessCode;
		}
		else
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 871);
				ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 864);
				double temperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
				double startTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 869);
				double maxTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 870);
				double ratedPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
				double operatingPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
				// Unlike ValidateElectricalStress, there are no separate power or ratio checks, so
				// a zero rated power is caught only if the derived stress falls outside the table.
				if (startTemperature > maxTemperature)
				{
					message = "Ts must be less than Tm.";
					result = ReliabilityCalculator.ErrorCode;
				}
				else
				{
					int stressFlag;
					if (stressMode == 2025)
					{
						stressFlag = ReliabilityCalculator.SuccessCode;
					}
					else
					{
						stressFlag = ReliabilityCalculator.ErrorCode;
					}
					// This repeats the derivation in ComputeQuaternaryLoss with the same
					// stress-mode selector, 2025.
					double stress = ReliabilityCalculator.ComputeWeightedFraction(stressFlag, startTemperature, maxTemperature, operatingPower, ratedPower);
					temperature = ReliabilityCalculator.AdjustByThreshold(stressFlag, temperature, maxTemperature);
					// The table arguments are the same as those of the lookup in
					// ComputeQuaternaryLoss, with the same 0.0 lower bound.
					result = ((ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.TemperatureStressAxis, ReliabilityCalculator.Indices36, ReliabilityCalculator.TemperatureStressCurves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ReliabilityCalculator.ErrorCode) ? ReliabilityCalculator.ErrorCode : ReliabilityCalculator.SuccessCode);
				}
			}
			else
			{
				result = ReliabilityCalculator.SuccessCode;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns one of 19 base values indexed by MapCodeToIndex(environment), and it is shared by
	/// the ReportShowFooter branches of ComputeQuaternaryLoss and ComputeQuinaryLoss, so editing a
	/// value changes both part kinds.
	/// </summary>
	private static double GetDerateCoefficient(int environment)
	{
		double[,] array = new double[,]
		{
			{
				0.202,
				0.242,
				0.473,
				1.181,
				1.643,
				3.556,
				1.772,
				1.277,
				0.827,
				1.788,
				5.327,
				4.48,
				9.131,
				2.24,
				4.566,
				5.077,
				0.121,
				8.363,
				4.48
			}
		};
		return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// This follows the same pattern as the other stress-table parts. The stress comes from the
	/// current ratio and mode 2037 is the mode that does not use Ts and Tm. A clamp factor is also
	/// applied, and it is reset to 1.0 under the GJB parts-count flag. Outside mode 0 the fixed base is 0.0385 ×
	/// ScaleFactor.
	/// </summary>
	private static int ComputeQuinaryLoss(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] results)
	{
		int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
		// Quality comes from key 893 and is mapped by GetPulseWidthFactor, the only quality map
		// here that gives 1777 its own value without the flag.
		int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 893);
		int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
		int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 878);
		// The clamp mode (key 879) selects an extra multiplier, which is stored under key 253.
		int clampMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 879);
		double temperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
		double startTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 869);
		double maxTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 870);
		double operatingCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 368);
		double ratedCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 369);
		double baseRate;
		if (mode == 0)
		{
			int stressFlag;
			if (stressMode == 2037)
			{
				stressFlag = ReliabilityCalculator.SuccessCode;
			}
			else
			{
				stressFlag = ReliabilityCalculator.ErrorCode;
			}
			// The stress here is taken from the operating current (key 368) and rated current (key
			// 369), the same keys that ComputeModuleLoss uses for its ratio curve.
			double stress = ReliabilityCalculator.ComputeWeightedFraction(stressFlag, startTemperature, maxTemperature, operatingCurrent, ratedCurrent);
			temperature = ReliabilityCalculator.AdjustByThreshold(stressFlag, temperature, maxTemperature);
			// This lookup uses the Values135, Indices37 and DerivedStressCurves arrays, which must
			// match the range check in ValidateTemperatureLimit2.
			baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.Values135, ReliabilityCalculator.Indices37, ReliabilityCalculator.DerivedStressCurves, stress, temperature) * ReliabilityCalculator.ScaleFactor;
			double environmentFactor = ReliabilityCalculator.GetCoefficientE(environment);
			double qualityFactor = ReliabilityCalculator.GetPulseWidthFactor(quality);
			// An unrecognised clamp mode gives 0.0 and zeroes the mode-0 rate.
			double clampFactor = ReliabilityCalculator.GetClampFactor(clampMode);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, environmentFactor);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 253, clampFactor);
			// For example, clamp mode 2039 (0.65) with a table value of 1.0, environment 1.0,
			// quality 1.0 and quantity 2 gives 1.3 × ScaleFactor.
			failureRate = (double)(baseRate * environmentFactor * qualityFactor * clampFactor * (double)quantity);
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				baseRate = ReliabilityCalculator.GetDerateCoefficient(environment) * ReliabilityCalculator.ScaleFactor;
				qualityFactor = ReliabilityCalculator.GetPulseWidthFactor(quality);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, qualityFactor);
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
				// The clamp factor is stored as 1.0 here, so the stored breakdown still multiplies
				// out to the parts-count rate.
				ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 253, 1.0);
				failureRate = (double)(baseRate * qualityFactor * (double)quantity);
			}
		}
		else
		{
			// As in the other fixed branches, every factor key written here is 1.0, so failureRate
			// equals the stored base times quantity.
			baseRate = 0.0385 * ReliabilityCalculator.ScaleFactor;
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 231, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 228, 1.0);
			ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, results, 253, 1.0);
			failureRate = (double)baseRate * (double)quantity;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// Same indexing rule as GetCoefficientA, applied to the CoefficientE table.
	/// </summary>
	private static double GetCoefficientE(int environment)
	{
		return ReliabilityCalculator.CoefficientE[ReliabilityCalculator.MapCodeToIndex(environment)];
	}

	/// <summary>
	/// Under the GJB parts-count flag, codes 1777, 1778 and 1779 all map to 0.1. Without the flag, 1777→0.03,
	/// 1778→0.05 and 1779→0.1. The rest matches GetDutyFactor.
	/// </summary>
	private static double GetPulseWidthFactor(int quality)
	{
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			int selected = quality;
			if (selected != 1777 && selected != 1778 && selected != 1779)
			{
				switch (selected)
				{
				case 2229:
					return 0.2;
				case 1781:
					return 0.5;
				case 1782:
					return 1.0;
				case 1783:
					return 5.0;
				default:
					return 0.0;
				}
			}
			return 0.1;
		}
		else
		{
			int selected = quality;
			switch (selected)
			{
			case 1777:
				return 0.03;
			case 1778:
				return 0.05;
			case 1779:
				break;
			case 1780:
				return 0.0;
			default:
				if (selected != 2229)
				{
					switch (selected)
					{
					case 1781:
						return 0.5;
					case 1782:
						return 1.0;
					case 1783:
						return 5.0;
					}
					return 0.0;
				}
				return 0.2;
			}
			return 0.1;
		}
	}

	/// <summary>
	/// Codes 2039, 2040 and 2041 give 0.65, 1.0 and 1.2, and any other code gives 0.0; the result
	/// does not depend on ReportShowFooter.
	/// </summary>
	private static double GetClampFactor(int clampMode)
	{
		int selected = clampMode;
		double result;
		if (selected != 2039)
		{
			if (selected != 2040)
			{
				if (selected != 2041)
				{
					result = 0.0;
				}
				else
				{
					result = 1.2;
				}
			}
			else
			{
				result = 1.0;
			}
		}
		else
		{
			result = 0.65;
		}
		return result;
	}

	/// <summary>
	/// Without the GJB parts-count flag, Ts and Tm are listed only when the stress mode is not 2037. When
	/// GetFlagAsInt() is 1, the ids for group 246 are returned.
	/// </summary>
	private static List<int> GetQuinaryParameterIds(int count, int[] keys, Reading[] readings)
	{
		// The returned positions follow the fixed key order below.
		List<int> list = new List<int>();
		if (ReliabilityCalculator.GetFlagAsInt() != 1)
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, 0, null, null, 878);
				if (stressMode != 2037)
				{
					list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 869));
					list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 870));
				}
			}
			else
			{
				// The seven keys listed under ReportShowFooter are the clamp, temperature, current
				// and stress-mode inputs that the ReportShowFooter branch of ComputeQuinaryLoss
				// leaves out; quality (key 893) is not listed because it still feeds the rate.
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 879));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 5));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 869));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 870));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 368));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 369));
				list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 878));
			}
			return list;
		}
		// When GetFlagAsInt() is 1 the list comes from CollectMappedIds for group 246, and
		// ReportShowFooter is not consulted.
		return ReliabilityCalculator.CollectMappedIds(246, count, keys, 0);
	}

	/// <summary>
	/// Validates the Quinary inputs in the same way as ValidateTemperatureRange2, but the stress
	/// comes from the current pair (keys 368 and 369) and the stress mode from key 878.
	/// </summary>
	private static int ValidateTemperatureLimit2(int mode, int componentId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
	{
		int result;
		if (ReliabilityCalculator.GetFlagAsInt() == 1)
		{
			result = ReliabilityCalculator.SuccessCode;
		}
		else
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				double startTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 869);
				double maxTemperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 870);
				int stressMode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 878);
				double temperature = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
				double operatingCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 368);
				double ratedCurrent = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 369);
				// Only a start temperature strictly above the maximum is rejected, so equal values
				// pass.
				if (startTemperature > maxTemperature)
				{
					message = "Ts must be less than Tm.";
					result = ReliabilityCalculator.ErrorCode;
				}
				else
				{
					int stressFlag;
					if (stressMode == 2037)
					{
						stressFlag = ReliabilityCalculator.SuccessCode;
					}
					else
					{
						stressFlag = ReliabilityCalculator.ErrorCode;
					}
					// This repeats the stress derivation in ComputeQuinaryLoss, using mode 2037 as
					// the selector.
					double stress = ReliabilityCalculator.ComputeWeightedFraction(stressFlag, startTemperature, maxTemperature, operatingCurrent, ratedCurrent);
					temperature = ReliabilityCalculator.AdjustByThreshold(stressFlag, temperature, maxTemperature);
					// The table arguments match the LookupStructValue call in ComputeQuinaryLoss,
					// so the two stay consistent only if both are edited together.
					result = ((ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.Values135, ReliabilityCalculator.Indices37, ReliabilityCalculator.DerivedStressCurves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ReliabilityCalculator.ErrorCode) ? ReliabilityCalculator.ErrorCode : ReliabilityCalculator.SuccessCode);
				}
			}
			else
			{
				result = ReliabilityCalculator.SuccessCode;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns one of 19 coefficients indexed by MapCodeToIndex(environment), with the same column
	/// order as the other per-environment rows in this class.
	/// </summary>
	private static double GetBaseCoefficient(int environment)
	{
		double[,] array = new double[,]
		{
			{
				0.077,
				0.092,
				0.143,
				0.422,
				0.55,
				1.176,
				0.632,
				0.4,
				0.253,
				0.533,
				1.75,
				1.3,
				2.499,
				0.7,
				1.375,
				1.5,
				0.038,
				2.8,
				1.5
			}
		};
		return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
	}
}
