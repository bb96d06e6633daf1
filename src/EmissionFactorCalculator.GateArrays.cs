/*
 * Computes failure rates for two device families and checks the inputs for one of them, using
 * parameter values looked up by numeric key. CalculateDevicePartsCount works on gate-array style
 * devices. It combines a quality constant with either a banded table value from LookupFailureRate
 * or a sum of curve-based factors from InterpolateGateFactor, InterpolateSpeedFactor and a package
 * factor. CalculateDeviceFailureRate does the same for memory devices, using a size- or
 * type-banded base rate and the factors from GetPinFactor, GetApplicationFactor, GetStressFactor
 * and LookupCurrentValue. Both methods branch on a mode argument and on the current project's
 * ReportShowFooter setting, write each factor into an output slot by id through SetOutputValue,
 * and multiply the product by quantity. ValidateInputs and GetReportedParameterIds read the same
 * setting, together with GetPartsCountFlag, to choose which range checks apply and which parameter
 * positions are reported.
 */
using System.Collections.Generic;

internal partial class EmissionFactorCalculator
{
	/// <summary>
	/// Parts-count style failure rate for a gate-array device. Mode 0 with the GJB parts-count flag set uses the
	/// gate-count table: rate = table value × ScaleFactor × quality factor × quantity. Mode 0
	/// without it uses (complexity × temperature factor + package × base) × quality × ScaleFactor ×
	/// quantity. Any other mode uses the same formula but with the temperature fixed and the base
	/// factor set to 1.0. Always returns SuccessCode.
	/// </summary>
	private static int CalculateDevicePartsCount(int mode, int partType, int partIndex, int[] parameterIds, Reading[] parameters, int extraCount, int[] extraIds, Reading[] extraParameters, int outputCount, int[] outputIds, ref double failureRate, double[] outputValues)
	{
		// baseRate is assigned only on the ReportShowFooter table path. The other two paths build
		// their result from their own local factors.
		double baseRate = 0.0;
		// Key 0 is the quantity, and it is the last multiplier on every path, so a quantity of 0
		// gives a failure rate of 0 whatever the factors are.
		int quantity = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 0);
		// Key 763 is used by LookupFailureRate, which maps it to a table column through
		// MapPartIndex, and by GetBaseRate on the curve path. The nonzero-mode path ignores it.
		int categoryCode = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 763);
		// Key 1000 chooses the table rows and the curves. The only codes compared anywhere in this
		// method's helpers are 2486 and 2487.
		int technology = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 1000);
		int quality = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 996);
		int packageType = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 997);
		int pinCount = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 998);
		// The gate count is read as an int and widens to double when passed to
		// InterpolateSpeedFactor.
		int gateCount = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 1001);
		// Key 5 feeds only InterpolateGateFactor, and the nonzero-mode branch overwrites it before
		// use.
		double temperature = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 5);
		int resultCode;
		// Any mode other than 0, negative values included, takes the else branch with its fixed
		// temperature and a base factor of 1.0.
		if (mode == 0)
		{
			// The setting is read from the current project on each call, so a change to it applies
			// on the next calculation. ValidateInputs reads the same setting, so its gate-count
			// limits match the path chosen here only while the setting is unchanged between the
			// two calls.
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// LookupFailureRate returns 0.0 when technology and gate count fall in no band, so
				// the failure rate becomes zero and no error is raised.
				baseRate = (double)EmissionFactorCalculator.LookupFailureRate(categoryCode, technology, gateCount) * EmissionFactorCalculator.ScaleFactor;
				// The quality factor comes from LookupQualityConstant(quality) on all three paths
				// and is always written to slot 276.
				double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(quality);
				// Only this path writes slot 274. The two curve paths leave whatever value slot
				// 274 already held.
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 274, baseRate);
				// Factors that this path does not use are still written as 1.0, so every output
				// slot carries a neutral value.
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 275, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 276, qualityFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 277, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 282, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 283, 1.0);
				// Example: a table value of 0.002, a quality factor of 2 and a quantity of 3 give
				// 0.002 × ScaleFactor × 2 × 3, which is 0.012 × ScaleFactor.
				failureRate = baseRate * qualityFactor * quantity;
			}
			else
			{
				// GetBaseRate(categoryCode) multiplies only the package term, not the complexity ×
				// temperature term.
				double baseFactor = EmissionFactorCalculator.GetBaseRate(categoryCode);
				double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(quality);
				// The temperature curve is chosen by technology. Any code other than 2486 uses the
				// second curve.
				double temperatureFactor = EmissionFactorCalculator.InterpolateGateFactor(technology, temperature);
				double complexityFactor = EmissionFactorCalculator.InterpolateSpeedFactor(technology, gateCount);
				// This is the two-argument GetPinFactor, keyed by package type and pin count. It
				// is not the one-argument form defined below, which the memory path uses.
				double packageFactor = EmissionFactorCalculator.GetPinFactor(packageType, pinCount);
				// Slots 275, 276, 277, 282 and 283 receive base, quality, temperature, complexity
				// and package factors. These are the same ids that the table path fills with 1.0
				// or the quality factor.
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 275, baseFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 276, qualityFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 277, temperatureFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 282, complexityFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 283, packageFactor);
				// Worked example: complexity 2, temperature factor 3, package 4, base 0.5, quality
				// 1 and quantity 2 give (6 + 2) × 1 × ScaleFactor × 2, which is 16 × ScaleFactor.
				failureRate = (double)((double)((complexityFactor * temperatureFactor + packageFactor * baseFactor) * qualityFactor * EmissionFactorCalculator.ScaleFactor * quantity));
			}
		}
		else
		{
			// The user's temperature is overwritten with 35.0 in this mode, so the entered value
			// never affects this result.
			temperature = 35.0;
			// Fixing the base factor at 1.0 makes the package factor count in full. For example,
			// complexity 2, temperature factor 3 and package 4 give (6 + 4) × quality ×
			// ScaleFactor × quantity.
			double baseFactor = 1.0;
			double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(quality);
			// Because the temperature is pinned at 35.0, this factor depends only on which of the
			// two curves the technology code selects.
			double temperatureFactor = EmissionFactorCalculator.InterpolateGateFactor(technology, temperature);
			double complexityFactor = EmissionFactorCalculator.InterpolateSpeedFactor(technology, gateCount);
			double packageFactor = EmissionFactorCalculator.GetPinFactor(packageType, pinCount);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 275, baseFactor);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 276, qualityFactor);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 277, temperatureFactor);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 282, complexityFactor);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 283, packageFactor);
			failureRate = (double)((double)((complexityFactor * temperatureFactor + packageFactor * baseFactor) * qualityFactor * EmissionFactorCalculator.ScaleFactor * quantity));
		}
		// Success is reported even when a band miss or a zero factor has made the failure rate 0.
		resultCode = EmissionFactorCalculator.SuccessCode;
		return resultCode;
	}

	/// <summary>
	/// Technology 2486 selects its own temperature curve. Every other code, not only 2487, falls
	/// through to the second curve.
	/// </summary>
	private static double InterpolateGateFactor(int technology, double value)
	{
		double result;
		// Only 2486 gets TemperatureCurve8. All other codes, including unknown ones, are
		// interpolated on TemperatureCurve9.
		if (technology == 2486)
		{
			// The point count passed is the first dimension of the two-dimensional curve. The
			// curve is passed by ref, so the callee works on the shared static field itself rather
			// than on a local reference to it.
			result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve8.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve8, value);
		}
		else
		{
			result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve9.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve9, value);
		}
		return result;
	}

	/// <summary>
	/// Complexity factor interpolated over gate count, with separate gate-count and weight tables
	/// for 2486 and for everything else. Both share BaseValues12.
	/// </summary>
	private static double InterpolateSpeedFactor(int technology, double value)
	{
		double result;
		// This uses the same 2486-or-anything-else split as InterpolateGateFactor, so an unknown
		// technology code gets the non-2486 tables on both factors.
		if (technology == 2486)
		{
			// For 2486 the x-axis is BipolarGateCounts and the weights are BipolarWeights. The
			// count is taken from the one-dimensional Length of the gate-count array.
			result = EmissionFactorCalculator.InterpolateTable(1, ref EmissionFactorCalculator.BaseValues12, EmissionFactorCalculator.BipolarGateCounts.Length, ref EmissionFactorCalculator.BipolarGateCounts, EmissionFactorCalculator.BipolarWeights, 1.0, value);
		}
		else
		{
			// For other codes the x-axis is MosGateCounts and the weights come from GridRates16.
			// The leading 1 and the 1.0 argument are the same in both calls.
			result = EmissionFactorCalculator.InterpolateTable(1, ref EmissionFactorCalculator.BaseValues12, EmissionFactorCalculator.MosGateCounts.Length, ref EmissionFactorCalculator.MosGateCounts, EmissionFactorCalculator.GridRates16, 1.0, value);
		}
		return result;
	}

	/// <summary>
	/// Returns the positions of the parameters to report. When the parts-count flag is 1, these are
	/// temperature (5) and category (763). Otherwise they are temperature (5), package (997) and
	/// pin count (998), but only if the GJB parts-count flag is set; if not, the list is empty.
	/// </summary>
	private static List<int> GetReportedParameterIds(int count, int[] ids, Reading[] readings)
	{
		// A new list is built on each call, so callers can keep or change the result without
		// affecting later calls.
		List<int> list = new List<int>();
		// GetPartsCountFlag is a separate setting from ReportShowFooter, and it is checked first.
		// When it equals 1, ReportShowFooter is not consulted at all.
		if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
		{
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// Each entry is whatever IndexOfKey returns for the key within the first count
				// ids. The order is temperature, package and pin count.
				list.Add(EmissionFactorCalculator.IndexOfKey(count, ids, 5));
				list.Add(EmissionFactorCalculator.IndexOfKey(count, ids, 997));
				list.Add(EmissionFactorCalculator.IndexOfKey(count, ids, 998));
			}
		}
		else
		{
			// With the flag at 1 only two positions are returned, temperature first and then
			// category.
			list.Add(EmissionFactorCalculator.IndexOfKey(count, ids, 5));
			list.Add(EmissionFactorCalculator.IndexOfKey(count, ids, 763));
		}
		// The caller receives an empty list, not null, when neither condition adds entries.
		return list;
	}

	/// <summary>
	/// Checks run in order and the first failure sets the message and returns InvalidResult. The
	/// temperature limits apply only when the parts-count flag is not 1. In that case an
	/// out-of-range temperature returns at once, so the gate and pin checks run only after the
	/// temperature passes.
	/// </summary>
	private static int ValidateInputs(int mode, int partType, int partIndex, int[] parameterIds, Reading[] parameters, int extraCount, int[] extraIds, Reading[] extraParameters, ref string message)
	{
		// These are the same keys that CalculateDevicePartsCount reads for technology,
		// temperature, gate count, package and pins, so the checks cover the values that method
		// will use.
		int technology = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 1000);
		double temperature = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 5);
		int gateCount = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 1001);
		int packageType = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 997);
		int pinCount = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 998);
		// Both bounds are inclusive. For example, 25.0 and 175.0 pass, while 24.9 and 175.1 fail.
		if (EmissionFactorCalculator.GetPartsCountFlag() != 1 && (temperature < 25.0 || temperature > 175.0))
		{
			// Only this message goes through Translator.Translate. The messages on the remaining
			// checks are assigned as written.
			message = Translator.Translate("The temperature must be between 25 and 175 degrees");
			return EmissionFactorCalculator.InvalidResult;
		}
		else
		{
			// The gate-count limits depend on the GJB parts-count flag: 50 to 60000 for 2486 and 50 to 10000000
			// for 2487 when it is off, with the lower bound dropping to 1 when it is on. Other
			// technology codes skip the gate check entirely.
			if (!StartupManager.GetCurrentProject().ReportShowFooter && technology == 2486 && (gateCount < 50 || gateCount > 60000))
			{
				message = Translator.Translate("Number of gates is outside the valid bipolar range of 50 to 60000");
				return EmissionFactorCalculator.InvalidResult;
			}
			// With ReportShowFooter off, 2487 with 49 gates fails here, and 50 or 10000000 passes.
			if (!StartupManager.GetCurrentProject().ReportShowFooter && technology == 2487 && (gateCount < 50 || gateCount > 10000000))
			{
				message = Translator.Translate("Number of gates is outside the valid MOS range of 50 to 10000000");
				return EmissionFactorCalculator.InvalidResult;
			}
			// With ReportShowFooter on, 2486 accepts 1 to 60000. This matches the span of the
			// LookupFailureRate bands for 2486 (1–20 through 30001–60000), so a value that passes
			// here always finds a table row.
			if (StartupManager.GetCurrentProject().ReportShowFooter && technology == 2486 && (gateCount < 1 || gateCount > 60000))
			{
				message = "Number of gates must be between 1 and 60000 for parts count";
				return EmissionFactorCalculator.InvalidResult;
			}
			// Likewise, 1 to 10000000 for 2487 matches the first and last 2487 bands in
			// LookupFailureRate, so no accepted 2487 count falls to the 0.0 return there.
			if (StartupManager.GetCurrentProject().ReportShowFooter && technology == 2487 && (gateCount < 1 || gateCount > 10000000))
			{
				message = "Number of gates must be between 1 and 10000000 for parts count";
				return EmissionFactorCalculator.InvalidResult;
			}
			// Each package code has its own inclusive pin range. Unlisted package codes are not
			// checked.
			if (packageType == 2477 && (pinCount < 4 || pinCount > 100))
			{
				message = "Number of output pins is outside the valid range of 4 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
			// The ranges for 2482 to 2485 repeat those for 2477 to 2480 in the same order: 4–100,
			// 3–280, 4–1500 and 4–320.
			if (packageType == 2478 && (pinCount < 3 || pinCount > 280))
			{
				message = "Number of output pins is outside the valid range of 3 to 280";
				return EmissionFactorCalculator.InvalidResult;
			}
			if (packageType == 2479 && (pinCount < 4 || pinCount > 1500))
			{
				message = "Number of output pins is outside the valid range of 4 to 1500";
				return EmissionFactorCalculator.InvalidResult;
			}
			if (packageType == 2480 && (pinCount < 4 || pinCount > 320))
			{
				message = "Number of output pins is outside the valid range of 4 to 320";
				return EmissionFactorCalculator.InvalidResult;
			}
			// Package 2481 alone allows as few as 2 pins.
			if (packageType == 2481 && (pinCount < 2 || pinCount > 100))
			{
				message = "Number of output pins is outside the valid range of 2 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
			if (packageType == 2482 && (pinCount < 4 || pinCount > 100))
			{
				message = "Number of output pins is outside the valid range of 4 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
			if (packageType == 2483 && (pinCount < 3 || pinCount > 280))
			{
				message = "Number of output pins is outside the valid range of 3 to 280";
				return EmissionFactorCalculator.InvalidResult;
			}
			if (packageType == 2484 && (pinCount < 4 || pinCount > 1500))
			{
				message = "Number of output pins is outside the valid range of 4 to 1500";
				return EmissionFactorCalculator.InvalidResult;
			}
			if (packageType == 2485 && (pinCount < 4 || pinCount > 320))
			{
				message = "Number of output pins is outside the valid range of 4 to 320";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		// Success is returned when every listed check passes, including for technology and package
		// codes that none of the checks name.
		return EmissionFactorCalculator.SuccessCode;
	}

	/// <summary>
	/// Rows alternate by technology: even rows are 2486 and odd rows are 2487, for the same gate
	/// band, up to row 27. From row 28 on, only 2487 has rows, since 2486 tops out at 60000 gates.
	/// The column comes from MapPartIndex(categoryCode).
	/// </summary>
	private static double LookupFailureRate(int categoryCode, int technology, int gateCount)
	{
		// The table is allocated anew on every call. As a rectangular array, all of its rows share
		// the 19 columns of the first row, so MapPartIndex must return 0 to 18 or the element
		// access throws IndexOutOfRangeException.
		double[,] array = new double[,]
		{
			{
				0.002,
				0.0021,
				0.0029,
				0.0042,
				0.0052,
				0.0072,
				0.0043,
				0.0047,
				0.0036,
				0.0055,
				0.0098,
				0.0079,
				0.012,
				0.0061,
				0.0104,
				0.009,
				0.002,
				0.0128,
				0.008
			},
			{
				0.0009,
				0.001,
				0.0015,
				0.0028,
				0.0031,
				0.0049,
				0.0029,
				0.0031,
				0.0021,
				0.0039,
				0.007,
				0.0058,
				0.0089,
				0.004,
				0.0073,
				0.0069,
				0.0009,
				0.0107,
				0.006
			},
			{
				0.0025,
				0.0026,
				0.0036,
				0.0052,
				0.0064,
				0.0088,
				0.0053,
				0.0058,
				0.0044,
				0.0067,
				0.012,
				0.0096,
				0.0147,
				0.0075,
				0.0128,
				0.0108,
				0.0025,
				0.0153,
				0.0098
			},
			{
				0.001,
				0.0011,
				0.0017,
				0.0033,
				0.0037,
				0.0058,
				0.0034,
				0.0036,
				0.0025,
				0.0045,
				0.0082,
				0.0068,
				0.0105,
				0.0048,
				0.0086,
				0.0081,
				0.001,
				0.0126,
				0.007
			},
			{
				0.0029,
				0.0031,
				0.0043,
				0.0061,
				0.0076,
				0.0104,
				0.0062,
				0.0067,
				0.0052,
				0.0079,
				0.0141,
				0.0112,
				0.0172,
				0.0088,
				0.015,
				0.0126,
				0.0029,
				0.0178,
				0.0114
			},
			{
				0.0012,
				0.0013,
				0.002,
				0.0037,
				0.0042,
				0.0066,
				0.0039,
				0.0041,
				0.0029,
				0.0052,
				0.0094,
				0.0078,
				0.012,
				0.0055,
				0.0098,
				0.0093,
				0.0012,
				0.0144,
				0.008
			},
			{
				0.0049,
				0.0051,
				0.0071,
				0.0096,
				0.0122,
				0.0162,
				0.0098,
				0.0107,
				0.0083,
				0.0122,
				0.0219,
				0.0172,
				0.0265,
				0.0139,
				0.0234,
				0.0193,
				0.0049,
				0.0265,
				0.0175
			},
			{
				0.0017,
				0.0019,
				0.0029,
				0.0053,
				0.006,
				0.0094,
				0.0055,
				0.0059,
				0.0041,
				0.0074,
				0.0134,
				0.0111,
				0.0171,
				0.0078,
				0.014,
				0.0131,
				0.0017,
				0.0204,
				0.0114
			},
			{
				0.0057,
				0.0059,
				0.0081,
				0.0106,
				0.0137,
				0.018,
				0.0108,
				0.0119,
				0.0094,
				0.0134,
				0.0242,
				0.0188,
				0.0291,
				0.0155,
				0.026,
				0.0208,
				0.0057,
				0.028,
				0.0191
			},
			{
				0.0018,
				0.002,
				0.003,
				0.0055,
				0.0063,
				0.0097,
				0.0057,
				0.006,
				0.0042,
				0.0076,
				0.0139,
				0.0113,
				0.0176,
				0.008,
				0.0145,
				0.0134,
				0.0018,
				0.0206,
				0.0117
			},
			{
				0.0084,
				0.0088,
				0.0121,
				0.0165,
				0.0207,
				0.0278,
				0.0169,
				0.0184,
				0.0143,
				0.0212,
				0.0375,
				0.0298,
				0.0454,
				0.0238,
				0.0398,
				0.0336,
				0.0084,
				0.0467,
				0.0304
			},
			{
				0.0028,
				0.0032,
				0.0048,
				0.0093,
				0.0103,
				0.0163,
				0.0097,
				0.0102,
				0.0071,
				0.013,
				0.0232,
				0.0195,
				0.0297,
				0.0135,
				0.0241,
				0.0232,
				0.0028,
				0.0363,
				0.0201
			},
			{
				0.0103,
				0.0107,
				0.0146,
				0.0191,
				0.0242,
				0.0318,
				0.0194,
				0.0212,
				0.0168,
				0.024,
				0.0424,
				0.0334,
				0.0509,
				0.0274,
				0.0453,
				0.0372,
				0.0103,
				0.0503,
				0.034
			},
			{
				0.0031,
				0.0034,
				0.0052,
				0.0097,
				0.0109,
				0.017,
				0.0101,
				0.0106,
				0.0074,
				0.0134,
				0.0242,
				0.0201,
				0.0308,
				0.0141,
				0.0252,
				0.0238,
				0.0031,
				0.0369,
				0.0206
			},
			{
				0.0128,
				0.0135,
				0.0185,
				0.0263,
				0.032,
				0.0439,
				0.0269,
				0.0291,
				0.0224,
				0.034,
				0.0593,
				0.0479,
				0.0722,
				0.0376,
				0.0625,
				0.0544,
				0.0128,
				0.0771,
				0.0489
			},
			{
				0.0046,
				0.0052,
				0.0078,
				0.0156,
				0.0168,
				0.0269,
				0.0163,
				0.017,
				0.0117,
				0.0219,
				0.0384,
				0.0327,
				0.0492,
				0.0223,
				0.0395,
				0.0392,
				0.0046,
				0.0619,
				0.0337
			},
			{
				0.0141,
				0.0148,
				0.0202,
				0.028,
				0.0346,
				0.0468,
				0.0287,
				0.0311,
				0.0241,
				0.0359,
				0.0629,
				0.0505,
				0.0763,
				0.0401,
				0.0666,
				0.057,
				0.0141,
				0.0797,
				0.0514
			},
			{
				0.0047,
				0.0053,
				0.008,
				0.0158,
				0.0172,
				0.0273,
				0.0164,
				0.0172,
				0.0119,
				0.0221,
				0.039,
				0.0331,
				0.0499,
				0.0227,
				0.0402,
				0.0396,
				0.0047,
				0.0623,
				0.034
			},
			{
				0.0161,
				0.0169,
				0.0233,
				0.0334,
				0.0404,
				0.0557,
				0.0342,
				0.0369,
				0.0283,
				0.0432,
				0.0753,
				0.0611,
				0.0919,
				0.0476,
				0.0793,
				0.0695,
				0.0161,
				0.099,
				0.0623
			},
			{
				0.0057,
				0.0066,
				0.0099,
				0.02,
				0.0214,
				0.0344,
				0.0208,
				0.0218,
				0.0149,
				0.0281,
				0.0491,
				0.042,
				0.063,
				0.0285,
				0.0503,
				0.0504,
				0.0057,
				0.0799,
				0.0433
			},
			{
				0.0185,
				0.0196,
				0.0271,
				0.0402,
				0.0479,
				0.0671,
				0.0413,
				0.0443,
				0.0337,
				0.0525,
				0.0912,
				0.0747,
				0.112,
				0.0572,
				0.0956,
				0.0857,
				0.0185,
				0.124,
				0.0764
			},
			{
				0.0071,
				0.0082,
				0.0123,
				0.0255,
				0.0268,
				0.0436,
				0.0265,
				0.0276,
				0.0189,
				0.0358,
				0.0622,
				0.0536,
				0.0799,
				0.0361,
				0.0635,
				0.0646,
				0.0071,
				0.1029,
				0.0553
			},
			{
				0.021,
				0.0223,
				0.031,
				0.0472,
				0.0555,
				0.0788,
				0.0486,
				0.0519,
				0.0391,
				0.0621,
				0.1075,
				0.0887,
				0.1326,
				0.067,
				0.1123,
				0.1022,
				0.021,
				0.1496,
				0.0907
			},
			{
				0.0085,
				0.0099,
				0.0148,
				0.0311,
				0.0324,
				0.053,
				0.0324,
				0.0337,
				0.0229,
				0.0438,
				0.0756,
				0.0656,
				0.0974,
				0.0439,
				0.0771,
				0.0792,
				0.0085,
				0.1265,
				0.0676
			},
			{
				0.0236,
				0.0252,
				0.0351,
				0.0545,
				0.0635,
				0.091,
				0.0561,
				0.0599,
				0.0448,
				0.0721,
				0.1244,
				0.1032,
				0.154,
				0.0773,
				0.1296,
				0.1195,
				0.0236,
				0.1762,
				0.1057
			},
			{
				0.01,
				0.0116,
				0.0174,
				0.0369,
				0.0382,
				0.0627,
				0.0385,
				0.0399,
				0.0271,
				0.0521,
				0.0895,
				0.078,
				0.1154,
				0.052,
				0.091,
				0.0942,
				0.01,
				0.1509,
				0.0804
			},
			{
				0.028,
				0.0299,
				0.0416,
				0.0644,
				0.0751,
				0.1074,
				0.0663,
				0.0707,
				0.053,
				0.0849,
				0.1468,
				0.1216,
				0.1815,
				0.0913,
				0.153,
				0.1406,
				0.028,
				0.2069,
				0.1244
			},
			{
				0.0116,
				0.0135,
				0.0203,
				0.043,
				0.0446,
				0.0732,
				0.0449,
				0.0466,
				0.0316,
				0.0608,
				0.1044,
				0.091,
				0.1346,
				0.0607,
				0.1062,
				0.11,
				0.0116,
				0.1763,
				0.0938
			},
			{
				0.0132,
				0.0154,
				0.0231,
				0.0492,
				0.0508,
				0.0836,
				0.0514,
				0.0532,
				0.0361,
				0.0695,
				0.1193,
				0.1041,
				0.1539,
				0.0693,
				0.1212,
				0.1259,
				0.0132,
				0.202,
				0.1074
			},
			{
				0.0133,
				0.0155,
				0.0232,
				0.0493,
				0.0511,
				0.0839,
				0.0515,
				0.0534,
				0.0363,
				0.0697,
				0.1198,
				0.1044,
				0.1544,
				0.0696,
				0.1218,
				0.1262,
				0.0133,
				0.2023,
				0.1077
			},
			{
				0.0153,
				0.0177,
				0.0267,
				0.0562,
				0.0585,
				0.0957,
				0.0586,
				0.0609,
				0.0414,
				0.0793,
				0.1366,
				0.1188,
				0.176,
				0.0794,
				0.139,
				0.1434,
				0.0153,
				0.2295,
				0.1224
			},
			{
				0.0156,
				0.018,
				0.0271,
				0.0566,
				0.0593,
				0.0967,
				0.0591,
				0.0614,
				0.0419,
				0.0799,
				0.138,
				0.1196,
				0.1776,
				0.0802,
				0.1407,
				0.1442,
				0.0156,
				0.2303,
				0.1233
			},
			{
				0.0173,
				0.02,
				0.0301,
				0.0631,
				0.0658,
				0.1076,
				0.0658,
				0.0684,
				0.0466,
				0.089,
				0.1535,
				0.1332,
				0.1976,
				0.0892,
				0.1564,
				0.1607,
				0.0173,
				0.257,
				0.1373
			},
			{
				0.0174,
				0.0202,
				0.0303,
				0.0633,
				0.0663,
				0.1081,
				0.0661,
				0.0687,
				0.0468,
				0.0893,
				0.1543,
				0.1337,
				0.1985,
				0.0896,
				0.1573,
				0.1612,
				0.0174,
				0.2575,
				0.1378
			},
			{
				0.019,
				0.022,
				0.0331,
				0.0696,
				0.0725,
				0.1187,
				0.0727,
				0.0754,
				0.0514,
				0.0983,
				0.1693,
				0.1471,
				0.2181,
				0.0984,
				0.1724,
				0.1776,
				0.019,
				0.2842,
				0.1517
			},
			{
				0.0195,
				0.0225,
				0.0339,
				0.0704,
				0.0739,
				0.1204,
				0.0735,
				0.0764,
				0.0521,
				0.0993,
				0.1717,
				0.1486,
				0.2209,
				0.0998,
				0.1752,
				0.179,
				0.0195,
				0.2857,
				0.1531
			},
			{
				0.0229,
				0.0265,
				0.0398,
				0.0836,
				0.0872,
				0.1425,
				0.0872,
				0.0906,
				0.0617,
				0.1179,
				0.2034,
				0.1766,
				0.2619,
				0.1182,
				0.2072,
				0.2131,
				0.0229,
				0.3408,
				0.182
			},
			{
				0.0246,
				0.0286,
				0.043,
				0.0904,
				0.0942,
				0.1541,
				0.0944,
				0.098,
				0.0667,
				0.1276,
				0.2199,
				0.1911,
				0.2832,
				0.1278,
				0.2239,
				0.2306,
				0.0246,
				0.3691,
				0.197
			},
			{
				0.0264,
				0.0307,
				0.0461,
				0.0973,
				0.1011,
				0.1656,
				0.1015,
				0.1053,
				0.0717,
				0.1373,
				0.2364,
				0.2056,
				0.3045,
				0.1373,
				0.2405,
				0.2483,
				0.0264,
				0.3976,
				0.212
			},
			{
				0.0382,
				0.0447,
				0.0671,
				0.1445,
				0.1481,
				0.2448,
				0.151,
				0.1561,
				0.1058,
				0.2045,
				0.3492,
				0.3063,
				0.4507,
				0.203,
				0.3539,
				0.3708,
				0.0382,
				0.5968,
				0.3159
			},
			{
				0.0384,
				0.0449,
				0.0673,
				0.1448,
				0.1486,
				0.2453,
				0.1512,
				0.1564,
				0.1061,
				0.2049,
				0.35,
				0.3067,
				0.4517,
				0.2034,
				0.3548,
				0.3713,
				0.0384,
				0.5972,
				0.3164
			},
			{
				0.0386,
				0.045,
				0.0676,
				0.145,
				0.149,
				0.2458,
				0.1515,
				0.1567,
				0.1063,
				0.2052,
				0.3507,
				0.3071,
				0.4525,
				0.2038,
				0.3556,
				0.3717,
				0.0386,
				0.5977,
				0.3168
			},
			{
				0.0387,
				0.0452,
				0.0678,
				0.1452,
				0.1493,
				0.2463,
				0.1517,
				0.157,
				0.1065,
				0.2054,
				0.3513,
				0.3075,
				0.4532,
				0.2042,
				0.3564,
				0.3721,
				0.0387,
				0.598,
				0.3172
			},
			{
				0.0389,
				0.0453,
				0.068,
				0.1454,
				0.1497,
				0.2467,
				0.1519,
				0.1572,
				0.1067,
				0.2057,
				0.3519,
				0.3079,
				0.4539,
				0.2046,
				0.3571,
				0.3724,
				0.0389,
				0.5984,
				0.3175
			}
		};
		// The bands are inclusive and contiguous. For example, 2487 with 750 gates falls in the
		// 501–1000 band and uses row 9.
		if (technology == 2486 && gateCount >= 1 && gateCount <= 20)
		{
			// MapPartIndex is called only after a band matches, so an out-of-band gate count
			// returns 0.0 without touching the column mapping.
			return array[0, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 1 && gateCount <= 20)
		{
			return array[1, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 21 && gateCount <= 50)
		{
			return array[2, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 21 && gateCount <= 50)
		{
			return array[3, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 51 && gateCount <= 100)
		{
			return array[4, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 51 && gateCount <= 100)
		{
			return array[5, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		// Example: 2486 with 300 gates falls in 101–500 and reads row 6. If MapPartIndex gives
		// column 0, the value is 0.0049.
		if (technology == 2486 && gateCount >= 101 && gateCount <= 500)
		{
			return array[6, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 101 && gateCount <= 500)
		{
			return array[7, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 501 && gateCount <= 1000)
		{
			return array[8, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 501 && gateCount <= 1000)
		{
			return array[9, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 1001 && gateCount <= 2000)
		{
			return array[10, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 1001 && gateCount <= 2000)
		{
			return array[11, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 2001 && gateCount <= 3000)
		{
			return array[12, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 2001 && gateCount <= 3000)
		{
			return array[13, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 3001 && gateCount <= 5000)
		{
			return array[14, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 3001 && gateCount <= 5000)
		{
			return array[15, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 5001 && gateCount <= 7500)
		{
			return array[16, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 5001 && gateCount <= 7500)
		{
			return array[17, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 7501 && gateCount <= 10000)
		{
			return array[18, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 7501 && gateCount <= 10000)
		{
			return array[19, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 10001 && gateCount <= 15000)
		{
			return array[20, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 10001 && gateCount <= 15000)
		{
			return array[21, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 15001 && gateCount <= 20000)
		{
			return array[22, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 15001 && gateCount <= 20000)
		{
			return array[23, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2486 && gateCount >= 20001 && gateCount <= 30000)
		{
			return array[24, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 20001 && gateCount <= 30000)
		{
			return array[25, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		// This is the last 2486 band, and its top of 60000 equals the 2486 upper limit that
		// ValidateInputs enforces.
		if (technology == 2486 && gateCount >= 30001 && gateCount <= 60000)
		{
			return array[26, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 30001 && gateCount <= 60000)
		{
			return array[27, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		// Above 60000 the 2487 bands widen: 60001–90000, then 90001–200000, then steps of 200000,
		// then mostly steps of 1000000 from 1500001 up.
		if (technology == 2487 && gateCount >= 60001 && gateCount <= 90000)
		{
			return array[28, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 90001 && gateCount <= 200000)
		{
			return array[29, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 200001 && gateCount <= 400000)
		{
			return array[30, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 400001 && gateCount <= 600000)
		{
			return array[31, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 600001 && gateCount <= 800000)
		{
			return array[32, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 800001 && gateCount <= 950000)
		{
			return array[33, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 950001 && gateCount <= 1500000)
		{
			return array[34, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 1500001 && gateCount <= 2500000)
		{
			return array[35, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 2500001 && gateCount <= 3500000)
		{
			return array[36, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 3500001 && gateCount <= 4500000)
		{
			return array[37, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 4500001 && gateCount <= 5500000)
		{
			return array[38, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 5500001 && gateCount <= 6500000)
		{
			return array[39, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 6500001 && gateCount <= 7500000)
		{
			return array[40, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 7500001 && gateCount <= 8500000)
		{
			return array[41, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		if (technology == 2487 && gateCount >= 8500001 && gateCount <= 9500000)
		{
			return array[42, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		// The last band ends at 10000000, the same upper limit ValidateInputs uses for 2487.
		if (technology == 2487 && gateCount >= 9500001 && gateCount <= 10000000)
		{
			return array[43, EmissionFactorCalculator.MapPartIndex(categoryCode)];
		}
		// Reached for gate counts outside every band, such as zero or 2486 above 60000, and for
		// any other technology code.
		return 0.0;
	}

	/// <summary>
	/// Failure rate for a memory device, keyed by device type. Mode 0 with the GJB parts-count flag set takes the
	/// table path: LookupCoefficient times ScaleFactor, times the application factor, times
	/// quantity. Mode 0 without it builds a base rate from device type and size, then multiplies in
	/// the pin, application, stress and current factors. Any other mode uses a fixed base rate per
	/// device type, with every other factor reported as 1.0. Always returns SuccessCode.
	/// </summary>
	private static int CalculateDeviceFailureRate(int mode, int partType, int partIndex, int[] parameterIds, Reading[] parameters, int extraCount, int[] extraIds, Reading[] extraParameters, int outputCount, int[] outputIds, ref double failureRate, double[] outputValues)
	{
		// baseRate is set from the table on the footer path and from the per-type literals on the
		// other two paths. A device type that matches no literal keeps 0.0.
		double baseRate = 0.0;
		int quantity = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 0);
		int categoryCode = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 763);
		// Key 993 chooses the literal base rate, the stress curve in GetStressFactor, and is
		// passed to LookupCoefficient and LookupCurrentValue.
		int deviceType = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 993);
		// Key 994 goes to GetApplicationFactor, which returns 0.0 for any code outside 2435 to
		// 2442.
		int applicationCode = EmissionFactorCalculator.FindIntParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 994);
		double temperature = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 5);
		double stressValue = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 54);
		// Key 370 is used three ways: as the divisor of stressRatio, as the band selector for
		// device types 2460 to 2462, and as an argument to LookupCoefficient.
		double featureSize = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 370);
		double appliedValue = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 366);
		double ratedValue = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 367);
		// Key 369 sets the size band for device types 2458 and 2459 and is the divisor of
		// usageRatio.
		double memorySize = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 369);
		double usedSize = EmissionFactorCalculator.FindDoubleParameter(partIndex, parameterIds, parameters, extraCount, extraIds, extraParameters, 368);
		// Each ratio is a plain double division, so a zero divisor gives Infinity or NaN rather
		// than an exception, and that value then reaches LookupCurrentValue.
		double stressRatio = stressValue / featureSize;
		// Example: an applied value of 5 over a rated value of 10 gives appliedRatio 0.5. All
		// three ratios are computed before the mode test, on every path.
		double appliedRatio = appliedValue / ratedValue;
		double usageRatio = usedSize / memorySize;
		if (mode == 0)
		{
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// The coefficient depends on category, device type, feature size and memory size,
				// and it is scaled here once. Example: a coefficient of 0.003 with application
				// code 2438 (factor 1.0) and quantity 4 gives 0.012 × ScaleFactor.
				baseRate = (double)EmissionFactorCalculator.LookupCoefficient(categoryCode, deviceType, featureSize, memorySize) * EmissionFactorCalculator.ScaleFactor;
				double applicationFactor = EmissionFactorCalculator.GetApplicationFactor(applicationCode);
				// Output 274 carries the already-scaled base rate, so anything that reads it back
				// must not apply ScaleFactor again.
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 274, baseRate);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 276, applicationFactor);
				// The pin, stress and current slots are set to the neutral 1.0 because this path
				// multiplies only the base rate, the application factor and the quantity.
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 275, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 277, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 278, 1.0);
				failureRate = baseRate * applicationFactor * quantity;
			}
			else
			{
				// The branches below are independent ifs, not else-ifs. A device type that matches
				// none of them leaves baseRate at 0.0, so the failure rate comes out zero.
				if (deviceType == 2458)
				{
					// The size bands are below 1, from 1 up to and including 20, and above 20. A
					// memorySize of exactly 20.0 falls in the middle band.
					if (memorySize < 1.0)
					{
						// Example: device type 2458 with a memorySize of 0.5 takes 0.0007, and
						// with 20.5 takes 0.001167.
						baseRate = 0.0007;
					}
					else if (memorySize <= 20.0)
					{
						baseRate = 0.001033;
					}
					else
					{
						baseRate = 0.001167;
					}
				}
				if (deviceType == 2459)
				{
					// Device type 2459 uses the same three size bands with larger rates: 0.0013,
					// 0.0035 and 0.014667.
					if (memorySize < 1.0)
					{
						baseRate = 0.0013;
					}
					else if (memorySize <= 20.0)
					{
						baseRate = 0.0035;
					}
					else
					{
						baseRate = 0.014667;
					}
				}
				// For device types 2460 to 2462 the band is chosen by featureSize: below 0.6, up
				// to and including 1.5, and above 1.5.
				if ((deviceType == 2460 || deviceType == 2461 || deviceType == 2462) && featureSize < 0.6)
				{
					// Example: a featureSize of exactly 0.6 is not below 0.6, so it takes 0.0008,
					// as does 1.5. A featureSize of 1.6 takes 0.0012.
					baseRate = 0.006;
				}
				else if ((deviceType == 2460 || deviceType == 2461 || deviceType == 2462) && featureSize <= 1.5)
				{
					baseRate = 0.0008;
				}
				else if (deviceType == 2460 || deviceType == 2461 || deviceType == 2462)
				{
					baseRate = 0.0012;
				}
				// Device types 2463 and 2464 get one fixed rate each, with no dependence on size.
				if (deviceType == 2463)
				{
					baseRate = 0.0011667;
				}
				if (deviceType == 2464)
				{
					baseRate = 0.014667;
				}
				// The six device types 2465 to 2470 share one base rate of 0.0033.
				if (deviceType == 2465 || deviceType == 2466 || deviceType == 2467 || deviceType == 2468 || deviceType == 2469 || deviceType == 2470)
				{
					baseRate = 0.0033;
				}
				// Scaling comes after the type branches, so each literal above is multiplied by
				// ScaleFactor exactly once.
				baseRate *= EmissionFactorCalculator.ScaleFactor;
				// This is the one-argument pin factor, keyed by category code through
				// MapPartIndex, unlike the package-and-pin form used on the gate-array path.
				double pinFactor = EmissionFactorCalculator.GetPinFactor(categoryCode);
				double applicationFactor = EmissionFactorCalculator.GetApplicationFactor(applicationCode);
				// The temperature curve is chosen by device type, and a type that GetStressFactor
				// does not list yields 0.0.
				double stressFactor = EmissionFactorCalculator.GetStressFactor(deviceType, temperature);
				// All three ratios are passed, so any Infinity or NaN from a zero divisor can
				// reach this factor and, through the product, the failure rate.
				double currentFactor = EmissionFactorCalculator.LookupCurrentValue(deviceType, stressRatio, appliedRatio, usageRatio);
				// On this path every slot holds a real factor: 274 base, 276 application, 275 pin,
				// 277 stress and 278 current. These are the same ids the footer path fills with
				// 1.0.
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 274, baseRate);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 276, applicationFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 275, pinFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 277, stressFactor);
				EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 278, currentFactor);
				// This is a pure product, so a zero from any factor (an unmatched application code
				// or device type, for example) makes the whole rate zero.
				failureRate = baseRate * pinFactor * applicationFactor * stressFactor * currentFactor * quantity;
			}
		}
		else
		{
			// Outside mode 0, the base rate depends only on device type. Temperature, size and the
			// ratios are read but not used here.
			if (deviceType == 2458)
			{
				// The fixed per-type rates here differ from the mode-0 literals. Example: device
				// type 2463 with quantity 2 gives 0.0053 × ScaleFactor × 2, which is 0.0106 ×
				// ScaleFactor.
				baseRate = 0.00026;
			}
			if (deviceType == 2459)
			{
				baseRate = 0.0004;
			}
			// Device types 2460 to 2462 share one rate on this path, with no featureSize bands.
			if (deviceType == 2460 || deviceType == 2461 || deviceType == 2462)
			{
				baseRate = 0.00018;
			}
			if (deviceType == 2463)
			{
				baseRate = 0.0053;
			}
			if (deviceType == 2464)
			{
				baseRate = 0.0069;
			}
			if (deviceType == 2465 || deviceType == 2466 || deviceType == 2467 || deviceType == 2468 || deviceType == 2469 || deviceType == 2470)
			{
				baseRate = 0.0015;
			}
			// Scaling an unmatched type's 0.0 still gives 0.0, so the failure rate for that type
			// is 0.
			baseRate *= EmissionFactorCalculator.ScaleFactor;
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 274, baseRate);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 276, 1.0);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 275, 1.0);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 277, 1.0);
			EmissionFactorCalculator.SetOutputValue(outputCount, outputIds, outputValues, 278, 1.0);
			// Only the base rate and quantity contribute; the factors reported above are all 1.0
			// and so change nothing.
			failureRate = baseRate * quantity;
		}
		// Success is returned on every path, including those where an unmatched code has zeroed
		// the rate.
		return EmissionFactorCalculator.SuccessCode;
	}

	/// <summary>
	/// Pin factor looked up by category code through MapPartIndex, so the category code must map to
	/// a valid index into PinFactors.
	/// </summary>
	private static double GetPinFactor(int categoryCode)
	{
		// An index outside PinFactors throws IndexOutOfRangeException from the array access
		// itself, rather than returning a default value.
		return EmissionFactorCalculator.PinFactors[EmissionFactorCalculator.MapPartIndex(categoryCode)];
	}

	/// <summary>
	/// Application codes 2435 to 2442 map to multipliers rising from 0.1 to 10.0. Any other code
	/// returns 0.0, which zeroes the failure rate that uses it.
	/// </summary>
	private static double GetApplicationFactor(int applicationCode)
	{
		if (applicationCode == 2435)
		{
			return 0.1;
		}
		if (applicationCode == 2436)
		{
			return 0.15;
		}
		if (applicationCode == 2437)
		{
			return 0.5;
		}
		if (applicationCode == 2438)
		{
			// Code 2438 is the neutral multiplier. Codes below it lower the rate and codes above
			// it raise it.
			return 1.0;
		}
		if (applicationCode == 2439)
		{
			return 2.0;
		}
		if (applicationCode == 2440)
		{
			return 3.0;
		}
		if (applicationCode == 2441)
		{
			return 6.0;
		}
		if (applicationCode == 2442)
		{
			return 10.0;
		}
		// Any code outside 2435 to 2442 reaches this return.
		return 0.0;
	}

	/// <summary>
	/// Picks a temperature curve by device type. Types 2463 and 2464 share one curve, and 2460–2462
	/// share one with 2465–2470. An unlisted type yields 0.0.
	/// </summary>
	private static double GetStressFactor(int deviceType, double temperature)
	{
		double result;
		if (deviceType == 2458)
		{
			// Device type 2458 has its own curve, TemperatureCurve10, and device type 2459 uses
			// TemperatureCurve11 below. Each is interpolated at the caller's temperature.
			result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve10.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve10, temperature);
		}
		else if (deviceType == 2459)
		{
			result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve11.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve11, temperature);
		}
		else if (deviceType == 2463 || deviceType == 2464)
		{
			// Device types 2463 and 2464 share TemperatureCurve12.
			result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve12.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve12, temperature);
		}
		else if (deviceType == 2460 || deviceType == 2461 || deviceType == 2462 || deviceType == 2465 || deviceType == 2466 || deviceType == 2467 || deviceType == 2468 || deviceType == 2469 || deviceType == 2470)
		{
			// Nine device types share TemperatureCurve13. The tests form an else-if chain over
			// disjoint sets, so each type reaches exactly one curve.
			result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve13.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve13, temperature);
		}
		else
		{
			// This 0.0 becomes one factor in CalculateDeviceFailureRate's product, which makes
			// that failure rate 0.
			result = 0.0;
		}
		return result;
	}
}
