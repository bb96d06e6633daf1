/*
 * Calculates failure rates for four part families, each identified by its own style input code.
 * Each Calculate*Output method reads values by numeric input code, passing the part's own arrays
 * and its parent's. It builds a base rate from per-style constants, ScaleFactor and quantity, and
 * multiplies it by factors from small lookup methods. It writes the base rate and each factor into
 * results under fixed result codes through SetResult, then assigns the product to failureRate.
 * When the current project's PartsCountMode is set, a table-driven base value times the quality
 * factor replaces that product. Validate methods return errorCode with a message for disallowed
 * inputs, and the Build list methods return positions of inputs that the active mode or style does
 * not read.
 */
using System;
using System.Collections.Generic;


internal partial class FailureRateCalculator
{
	/// <summary>
	/// Picks one value from ShapeFactorTable. The row comes from shape and, for three of the four
	/// shapes, from whether ratio exceeds 1.0. For example, shape 1343 with ratio 1.2 in
	/// environment 1099 reads row 3, column 2. Shape 1344 ignores ratio and uses row 6, and an
	/// unlisted shape returns 0.0.
	/// </summary>
	private static double GetShapeFactor(int environment, int shape, double ratio)
	{
		double result = 0.0;
		// Environment codes map to columns by subtracting 1097, so environment 1097 is column 0. A
		// code outside the table's width throws IndexOutOfRangeException on the array read.
		int column = environment - 1097;
		switch (shape)
		{
		case 1342:
			// A ratio of exactly 1.0 stays on the lower, even row; only values strictly above 1.0
			// move to the odd row.
			if (ratio > 1.0)
			{
				result = FailureRateCalculator.ShapeFactorTable[1, column];
			}
			else
			{
				result = FailureRateCalculator.ShapeFactorTable[0, column];
			}
			break;
		case 1343:
			if (ratio > 1.0)
			{
				result = FailureRateCalculator.ShapeFactorTable[3, column];
			}
			else
			{
				result = FailureRateCalculator.ShapeFactorTable[2, column];
			}
			break;
		case 1344:
			result = FailureRateCalculator.ShapeFactorTable[6, column];
			break;
		case 1345:
			if (ratio > 1.0)
			{
				result = FailureRateCalculator.ShapeFactorTable[5, column];
			}
			else
			{
				result = FailureRateCalculator.ShapeFactorTable[4, column];
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Computes the rate for parts whose style is input code 570. Method 0 builds a stress and
	/// temperature model from per-style constants and multiplies five lookup factors. Any other
	/// method uses a flat per-style base rate and reports every factor as 1.0. Every path returns
	/// SuccessCode after writing the same six result codes.
	/// </summary>
	private static int CalculateDielectricOutput(int method, int partType, int inputCount, int[] inputCodes, Reading[] inputs, int parentCount, int[] parentCodes, Reading[] parentInputs, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		// Each value is fetched by a numeric input code with the parent's arrays passed alongside
		// the part's own. Code 0 gives the quantity that multiplies every base rate below.
		int quantity = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 0);
		int style = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 570);
		int environment = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 556);
		int quality = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 569);
		// There are three temperature-rating inputs because styles 1160/1161, 1163 and 1164 each
		// read a different code (571, 572, 573) when choosing referenceTemp.
		int temperatureRating = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 571);
		int temperatureRating2 = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 572);
		int temperatureRating3 = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 573);
		int seriesResistance = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 574);
		int construction = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 575);
		double temperature = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 5);
		double appliedVoltage = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 366);
		double ratedVoltage = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 367);
		double capacitance = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 568);
		double baseRate = 0.0;
		if (method == 0)
		{
			// These constants stay 0.0 unless style is 1160 through 1168. referenceTemp is set
			// only for the rating codes listed under each style, so any other rating code leaves
			// it at 0.0.
			double referenceTemp = 0.0;
			double tempExponent = 0.0;
			double constant = 0.0;
			double tempCoefficient = 0.0;
			double stressDivisor = 0.0;
			double stressExponent = 0.0;
			// Styles 1160 and 1161 share one constant set and rating input. They differ later only
			// in the environment row and the capacitance factor.
			if (style == 1160 || style == 1161)
			{
				constant = 0.0013;
				tempCoefficient = 2.5;
				stressDivisor = 0.4;
				stressExponent = 5.0;
				tempExponent = 18.0;
				if (temperatureRating == 1092)
				{
					referenceTemp = 338.0;
				}
				else if (temperatureRating == 1094)
				{
					referenceTemp = 358.0;
				}
				else if (temperatureRating == 1095)
				{
					referenceTemp = 373.0;
				}
			}
			else if (style == 1162)
			{
				constant = 2.07E-09;
				tempCoefficient = 16.0;
				stressDivisor = 0.5;
				stressExponent = 4.0;
				tempExponent = 1.0;
				referenceTemp = 358.0;
			}
			else if (style == 1163)
			{
				constant = 6.54E-09;
				tempCoefficient = 16.0;
				stressDivisor = 0.4;
				stressExponent = 3.0;
				tempExponent = 1.0;
				if (temperatureRating2 == 1093)
				{
					referenceTemp = 343.0;
				}
				else if (temperatureRating2 == 1094)
				{
					referenceTemp = 358.0;
				}
			}
			else if (style == 1164)
			{
				constant = 0.0013;
				tempCoefficient = 1.0;
				stressDivisor = 0.3;
				stressExponent = 3.0;
				tempExponent = 1.0;
				if (temperatureRating3 == 1094)
				{
					referenceTemp = 358.0;
				}
				else if (temperatureRating3 == 1096)
				{
					referenceTemp = 398.0;
				}
			}
			else if (style == 1165)
			{
				constant = 1E-08;
				tempCoefficient = 14.0;
				stressDivisor = 0.3;
				stressExponent = 3.0;
				tempExponent = 1.0;
				referenceTemp = 358.0;
			}
			else if (style == 1166)
			{
				constant = 0.0083;
				tempCoefficient = 2.6;
				stressDivisor = 0.4;
				stressExponent = 3.0;
				tempExponent = 9.0;
				referenceTemp = 358.0;
			}
			else if (style == 1167)
			{
				constant = 0.007;
				tempCoefficient = 2.6;
				stressDivisor = 0.4;
				stressExponent = 3.0;
				tempExponent = 9.0;
				referenceTemp = 358.0;
			}
			else if (style == 1168)
			{
				constant = 0.00562;
				tempCoefficient = 4.09;
				stressDivisor = 0.55;
				stressExponent = 3.0;
				tempExponent = 5.9;
				referenceTemp = 358.0;
			}
			// Worked example for style 1162: applied 25 over rated 50 gives stressRatio 0.5, so
			// stressTerm = (0.5/0.5)^4 = 1. At temperature 85, tempTerm = 16 and tempFactor = e^16
			// ≈ 8.89e6. So baseRate ≈ 2.07e-9 × 2 × 8.89e6 ≈ 0.0368 before ScaleFactor and
			// quantity.
			double stressRatio = appliedVoltage / ratedVoltage;
			double stressTerm = Math.Pow(stressRatio / stressDivisor, stressExponent);
			// Adding 273 puts the temperature on the same offset as referenceTemp, so temperature
			// 85 against referenceTemp 358 gives a ratio of exactly 1. The ratio is raised to
			// tempExponent and scaled by tempCoefficient, and the next line exponentiates the
			// result.
			double tempTerm = tempCoefficient * Math.Pow((temperature + 273.0) / referenceTemp, tempExponent);
			double tempFactor = Math.Exp(tempTerm);
			baseRate = constant * (stressTerm + 1.0) * tempFactor * FailureRateCalculator.ScaleFactor * quantity;
			// LookupBaseValue indexes its rows with style minus 1160, so these lookups rely on
			// style being in 1160–1168.
			double environmentFactor = FailureRateCalculator.LookupBaseValue(style, environment);
			double qualityFactor = FailureRateCalculator.LookupVoltageFactor(style, quality);
			double capacitanceFactor = FailureRateCalculator.ComputeVoltageExponent(style, capacitance);
			double constructionFactor = FailureRateCalculator.LookupOperatingFactor2(style, construction);
			double resistanceFactor = FailureRateCalculator.LookupLoadFactor(style, seriesResistance);
			// Result codes 177, 180, 178, 186, 185 and 182 receive the base rate and the
			// environment, quality, capacitance, resistance and construction factors. The
			// parts-count branch and the flat-rate branch overwrite the same six codes.
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, environmentFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 186, capacitanceFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 185, resistanceFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 182, constructionFactor);
			failureRate = baseRate * environmentFactor * qualityFactor * capacitanceFactor * resistanceFactor * constructionFactor;
			// Parts-count mode discards the detailed product. The base rate comes from
			// LookupVoltageScale by environment and style, and only the quality factor is kept.
			// The other four slots are reset to 1.0, so the stored factors still multiply to
			// failureRate.
			if (StartupManager.GetCurrentProject().PartsCountMode)
			{
				baseRate = FailureRateCalculator.LookupVoltageScale(environment, style) * FailureRateCalculator.ScaleFactor * quantity;
				// LookupVoltageFactor tests PartsCountMode itself, so in this mode the earlier
				// call already returned the parts-count value; this call yields the same number.
				qualityFactor = FailureRateCalculator.LookupVoltageFactor(style, quality);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 186, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 185, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 182, 1.0);
				failureRate = baseRate * qualityFactor;
			}
			return FailureRateCalculator.SuccessCode;
		}
		// For any method other than 0, each style has a fixed base rate; style 1168 gives 0.068 ×
		// ScaleFactor × quantity. An unlisted style leaves baseRate 0.0 and therefore a zero
		// failure rate.
		switch (style)
		{
		case 1160:
			baseRate = 0.01;
			break;
		case 1161:
			baseRate = 0.01;
			break;
		case 1162:
			baseRate = 0.004;
			break;
		case 1163:
			baseRate = 0.009;
			break;
		case 1164:
			baseRate = 0.01;
			break;
		case 1165:
			baseRate = 0.008;
			break;
		case 1166:
			baseRate = 0.014;
			break;
		case 1167:
			baseRate = 0.04;
			break;
		case 1168:
			baseRate = 0.068;
			break;
		}
		// The flat rate is scaled by ScaleFactor and quantity just as the modelled rate is, so
		// both methods grow with quantity the same way.
		baseRate = baseRate * FailureRateCalculator.ScaleFactor * quantity;
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, 1.0);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 186, 1.0);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 185, 1.0);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 182, 1.0);
		failureRate = baseRate;
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// The row is style minus 1160 and the column is environment minus 1097, so style 1163 in
	/// environment 1100 reads [3, 3]. Codes outside the table bounds throw
	/// IndexOutOfRangeException.
	/// </summary>
	private static double LookupBaseValue(int style, int environment)
	{
		return FailureRateCalculator.BaseValueTable[style - 1160, environment - 1097];
	}

	/// <summary>
	/// Returns the quality multiplier. In the detailed model the accepted qualities depend on the
	/// style group (1160/1161, 1162, 1163–1168), and any other quality yields 0.0, which zeroes the
	/// product. Parts-count mode uses one mapping for all styles, so quality 1124 gives 0.1 there
	/// but 0.3 for style 1162 in the detailed model.
	/// </summary>
	private static double LookupVoltageFactor(int style, int quality)
	{
		if (!StartupManager.GetCurrentProject().PartsCountMode)
		{
			if (style == 1160 || style == 1161)
			{
				switch (quality)
				{
				case 1125:
					return 0.03;
				case 1126:
					return 0.1;
				case 1128:
					return 0.3;
				case 1132:
					return 0.5;
				case 1133:
					return 1.0;
				case 1135:
					return 3.0;
				case 1136:
					return 5.0;
				default:
					return 0.0;
				}
			}
			if (style == 1162)
			{
				switch (quality)
				{
				case 1132:
					return 0.5;
				case 1133:
					return 1.0;
				case 1134:
					return 5.0;
				case 1124:
					return 0.3;
				default:
					return 0.0;
				}
			}
			if (style >= 1163 && style <= 1168)
			{
				switch (quality)
				{
				case 1125:
					return 0.03;
				case 1126:
					return 0.1;
				case 1128:
					return 0.3;
				case 1132:
					return 0.5;
				case 1133:
					return 1.0;
				case 1134:
					return 5.0;
				default:
					return 0.0;
				}
			}
			return 0.0;
		}
		if (quality == 1125 || quality == 1126 || quality == 1124)
		{
			return 0.1;
		}
		if (quality == 1128)
		{
			return 0.3;
		}
		if (quality == 1132)
		{
			return 0.5;
		}
		if (quality == 1133)
		{
			return 1.0;
		}
		if (quality == 1134 || quality == 1135 || quality == 1136)
		{
			return 5.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Returns a capacitance factor of the form a × C^b with per-style a and b. Styles 1162 to 1165
	/// first multiply capacitance by 1,000,000, so 0.001 for style 1162 becomes 0.39 × 1000^0.2 ≈
	/// 1.55. Style 1160 with capacitance 1 gives exactly 1.5, and an unlisted style returns 0.0.
	/// </summary>
	private static double ComputeVoltageExponent(int style, double capacitance)
	{
		if (style == 1160)
		{
			return 1.5 * Math.Pow(capacitance, 0.15);
		}
		if (style == 1161)
		{
			return 1.89 * Math.Pow(capacitance, 0.12);
		}
		if (style == 1162)
		{
			return 0.39 * Math.Pow(capacitance * 1000000.0, 0.2);
		}
		if (style == 1163)
		{
			return 0.22 * Math.Pow(capacitance * 1000000.0, 0.23);
		}
		if (style == 1164)
		{
			return 0.19 * Math.Pow(capacitance * 1000000.0, 0.17);
		}
		if (style == 1165)
		{
			return 0.338 * Math.Pow(capacitance * 1000000.0, 0.18);
		}
		if (style == 1166)
		{
			return 0.56 * Math.Pow(capacitance, 0.22);
		}
		if (style == 1167)
		{
			return 0.82 * Math.Pow(capacitance, 0.086);
		}
		if (style == 1168)
		{
			return 0.38 * Math.Pow(capacitance, 0.2);
		}
		return 0.0;
	}

	/// <summary>
	/// Only styles 1160 and 1161 depend on construction: codes 1169, 1170 and 1171 map to 0.5, 1.0
	/// and 2.0, and any other code maps to 0.0. All other styles get a neutral 1.0.
	/// </summary>
	private static double LookupOperatingFactor2(int style, int construction)
	{
		if (style != 1160 && style != 1161)
		{
			return 1.0;
		}
		if (construction == 1169)
		{
			return 0.5;
		}
		if (construction == 1170)
		{
			return 1.0;
		}
		if (construction != 1171)
		{
			return 0.0;
		}
		return 2.0;
	}

	/// <summary>
	/// Only style 1166 varies with seriesResistance: codes 1172 to 1179 map to factors falling from
	/// 1.0 to 0.07, and any other code maps to 0.0. Every other style returns 1.0, so its
	/// resistance input has no effect.
	/// </summary>
	private static double LookupLoadFactor(int style, int seriesResistance)
	{
		if (style == 1166)
		{
			switch (seriesResistance)
			{
			case 1172:
				return 1.0;
			case 1173:
				return 0.8;
			case 1174:
				return 0.6;
			case 1175:
				return 0.4;
			case 1176:
				return 0.3;
			case 1177:
				return 0.2;
			case 1178:
				return 0.1;
			case 1179:
				return 0.07;
			default:
				return 0.0;
			}
		}
		else
		{
			return 1.0;
		}
	}

	/// <summary>
	/// Returns positions, found by IndexOfCode, of input codes the active calculation does not
	/// read. In the detailed model, a rating, resistance or construction code is listed unless the
	/// style reads it in CalculateDielectricOutput or its lookups. In parts-count mode, every input
	/// other than quantity, environment, style and quality is listed, because that formula reads
	/// only those.
	/// </summary>
	private static List<int> BuildMeasurementList(int inputCount, int[] inputCodes, Reading[] inputs)
	{
		List<int> list = new List<int>();
		if (!StartupManager.GetCurrentProject().PartsCountMode)
		{
			// Style is read from the part's own inputs only: a zero parent count and null parent
			// arrays are passed.
			int style = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, 0, null, null, 570);
			// For example, style 1163 lists 571, 573, 574 and 575 but not 572, the rating code
			// that style reads.
			if (style != 1160 && style != 1161)
			{
				list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 571));
			}
			if (style != 1163)
			{
				list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 572));
			}
			if (style != 1164)
			{
				list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 573));
			}
			if (style != 1166)
			{
				list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 574));
			}
			if (style != 1160 && style != 1161)
			{
				list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 575));
			}
		}
		else
		{
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 571));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 572));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 573));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 571));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 574));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 575));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 5));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 367));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 366));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 568));
		}
		return list;
	}

	/// <summary>
	/// In the detailed model, rejects quality codes not accepted for the style group and
	/// capacitances above a per-style ceiling. It sets message and returns errorCode on the first
	/// failure. Quality is checked before capacitance, so only the quality message appears when
	/// both fail. Styles 1166 and 1167 have no ceiling, and parts-count mode accepts every input.
	/// </summary>
	private static int ValidateCapacitance(int method, int partType, int inputCount, int[] inputCodes, Reading[] inputs, int parentCount, int[] parentCodes, Reading[] parentInputs, ref string message)
	{
		if (!StartupManager.GetCurrentProject().PartsCountMode)
		{
			int style = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 570);
			int quality = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 569);
			double capacitance = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 568);
			// Each code rejected in these branches is one that LookupVoltageFactor maps to 0.0 for
			// that style in the detailed model.
			if (style == 1162)
			{
				if (quality == 1125 || quality == 1126 || quality == 1128 || quality == 1135 || quality == 1136)
				{
					message = "Quality A1L, A1W, A2, C1 or C2 not valid.";
					return FailureRateCalculator.errorCode;
				}
			}
			else if (style == 1160 || style == 1161)
			{
				if (quality == 1124 || quality == 1134)
				{
					message = "Quality A or C not valid.";
					return FailureRateCalculator.errorCode;
				}
			}
			else if (quality == 1135 || quality == 1136 || quality == 1124)
			{
				message = "Quality A, C1 or C2 not valid.";
				return FailureRateCalculator.errorCode;
			}
			// The comparisons are strict, so a capacitance equal to the stored limit passes.
			if (style == 1160 && capacitance > 10.0)
			{
				message = "Capacitance must be <= 10.0 uF.";
				return FailureRateCalculator.errorCode;
			}
			if (style == 1161 && capacitance > 3.299999952316284)
			{
				message = "Capacitance must be <= 3.3 uF.";
				return FailureRateCalculator.errorCode;
			}
			if (style == 1162 && capacitance > 0.00559999980032444)
			{
				message = "Capacitance must be <= .0056 uF.";
				return FailureRateCalculator.errorCode;
			}
			if (style == 1163 && capacitance > 0.06199999898672104)
			{
				message = "Capacitance must be <= 0.062 uF.";
				return FailureRateCalculator.errorCode;
			}
			if (style == 1164 && capacitance > 1.7999999523162842)
			{
				message = "Capacitance must be <= 1.8 uF.";
				return FailureRateCalculator.errorCode;
			}
			if (style == 1165 && capacitance > 0.039000000804662704)
			{
				message = "Capacitance must be <= 0.039 uF.";
				return FailureRateCalculator.errorCode;
			}
			if (style == 1168 && capacitance > 20000.0)
			{
				message = "Capacitance must be <= 20000.0 uF.";
				return FailureRateCalculator.errorCode;
			}
			return FailureRateCalculator.SuccessCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Parts-count base value for CalculateDielectricOutput. Styles 1160 and 1161 share row 0,
	/// styles 1162 to 1168 take rows 1 to 7, and the column is environment minus 1097. An unlisted
	/// style returns 0.0.
	/// </summary>
	private static double LookupVoltageScale(int environment, int style)
	{
		double result = 0.0;
		int column = environment - 1097;
		switch (style)
		{
		case 1160:
			result = FailureRateCalculator.ValueMatrix6[0, column];
			break;
		case 1161:
			result = FailureRateCalculator.ValueMatrix6[0, column];
			break;
		case 1162:
			result = FailureRateCalculator.ValueMatrix6[1, column];
			break;
		case 1163:
			result = FailureRateCalculator.ValueMatrix6[2, column];
			break;
		case 1164:
			result = FailureRateCalculator.ValueMatrix6[3, column];
			break;
		case 1165:
			result = FailureRateCalculator.ValueMatrix6[4, column];
			break;
		case 1166:
			result = FailureRateCalculator.ValueMatrix6[5, column];
			break;
		case 1167:
			result = FailureRateCalculator.ValueMatrix6[6, column];
			break;
		case 1168:
			result = FailureRateCalculator.ValueMatrix6[7, column];
			break;
		}
		return result;
	}

	/// <summary>
	/// Computes the rate for parts whose style is input code 599, with separate constants for
	/// styles 1243–1249 and 1250–1258. The temperature is raised by a curve value chosen by code
	/// 709 at the per-pin current before the exponential base rate is formed. Five factors multiply
	/// that base rate, and parts-count mode replaces the result. Method 1 then forces failureRate
	/// to 0.0.
	/// </summary>
	private static int CalculateRippleOutput(int method, int partType, int inputCount, int[] inputCodes, Reading[] inputs, int parentCount, int[] parentCodes, Reading[] parentInputs, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		int quantity = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 0);
		int environment = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 556);
		int quality = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 600);
		int style = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 599);
		int activePins = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 601);
		int cycles = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 602);
		int insertCode = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 603);
		int curve = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 709);
		int connectorType = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 712);
		double temperature = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 5);
		double currentPerPin = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 710);
		// The curve value is added before either temperature term uses it. An unknown curve code
		// returns 0.0 and leaves the temperature input unchanged.
		temperature += FailureRateCalculator.LookupCurveCurrent(curve, currentPerPin);
		double rateConstant = 0.0;
		double referenceTemp = 0.0;
		double activation = 0.0;
		double exponent = 0.0;
		// Both ranges are inclusive, and the same two ranges choose the row parity in
		// LookupDerateFactor.
		if (style >= 1243 && style <= 1249)
		{
			rateConstant = 21.336;
			referenceTemp = 398.0;
			activation = -2402.7;
			exponent = 5.42;
		}
		else if (style >= 1250 && style <= 1258)
		{
			rateConstant = 3.712;
			referenceTemp = 358.0;
			activation = -1540.3;
			exponent = 4.75;
		}
		// Worked example for styles 1243–1249 at an adjusted temperature of 125: the absolute
		// temperature is 398 and activationTerm = -2402.7/398 ≈ -6.04. temperatureTerm =
		// (398/398)^5.42 = 1, so baseRate ≈ 21.336 × e^-5.04 ≈ 0.139 before ScaleFactor and
		// quantity. A style outside both ranges leaves rateConstant 0.0, so the base rate is 0.
		double activationTerm = activation / (temperature + 273.0);
		double temperatureTerm = Math.Pow((temperature + 273.0) / referenceTemp, exponent);
		double baseRate = rateConstant * Math.Exp(activationTerm + temperatureTerm) * FailureRateCalculator.ScaleFactor * quantity;
		double environmentFactor = FailureRateCalculator.LookupRating(environment);
		double qualityFactor = FailureRateCalculator.LookupCurrentFactor(quality);
		double pinFactor = FailureRateCalculator.ComputeTemperatureFactor(activePins);
		double cycleFactor = FailureRateCalculator.LookupSeriesFactor2(cycles);
		double insertFactor = FailureRateCalculator.LookupPhaseFactor(insertCode);
		// Here result codes 197, 195 and 196 hold the pin, cycle and insert factors, alongside the
		// shared codes 177, 178 and 180.
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, environmentFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 197, pinFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 195, cycleFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 196, insertFactor);
		failureRate = baseRate * environmentFactor * qualityFactor * pinFactor * cycleFactor * insertFactor;
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			// The parts-count base value also depends on connectorType (code 712), an input the
			// detailed model never reads.
			baseRate = FailureRateCalculator.LookupDerateFactor(environment, style, connectorType) * FailureRateCalculator.ScaleFactor * quantity;
			qualityFactor = FailureRateCalculator.LookupCurrentFactor(quality);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 197, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 195, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 196, 1.0);
			failureRate = baseRate * qualityFactor;
		}
		// Method 1 zeroes only failureRate; the factors already written to results stay in place.
		if (method == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupRating(int environment)
	{
		return FailureRateCalculator.RatingTable[environment - 1097];
	}

	/// <summary>
	/// Quality multiplier for CalculateRippleOutput: codes 1127, 1128, 1132, 1133 and 1134 give
	/// 0.2, 0.4, 0.7, 1.0 and 4.0. Any other code gives 0.0, which zeroes the rate in both modes.
	/// </summary>
	private static double LookupCurrentFactor(int quality)
	{
		if (quality == 1127)
		{
			return 0.2;
		}
		if (quality == 1128)
		{
			return 0.4;
		}
		switch (quality)
		{
		case 1132:
			return 0.7;
		case 1133:
			return 1.0;
		case 1134:
			return 4.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Returns e^(((pins − 1)/10)^0.51064), so one pin gives e^0 = 1 and eleven pins give e^1 ≈
	/// 2.718. With fewer than one pin the base is negative, and Math.Pow with this fractional
	/// exponent returns NaN.
	/// </summary>
	private static double ComputeTemperatureFactor(int activePins)
	{
		double exponent = Math.Pow(((double)activePins - 1.0) / 10.0, 0.51064);
		return Math.Exp(exponent);
	}

	/// <summary>
	/// Maps cycle codes 1259 through 1263 to 1.0, 1.5, 2.0, 3.0 and 4.0; any other code gives 0.0.
	/// </summary>
	private static double LookupSeriesFactor2(int cycles)
	{
		if (cycles == 1259)
		{
			return 1.0;
		}
		if (cycles == 1260)
		{
			return 1.5;
		}
		if (cycles == 1261)
		{
			return 2.0;
		}
		if (cycles == 1262)
		{
			return 3.0;
		}
		if (cycles != 1263)
		{
			return 0.0;
		}
		return 4.0;
	}

	/// <summary>
	/// Maps insert codes 1264, 1265 and 1266 to 1.0, 0.3 and 0.05; any other code gives 0.0.
	/// </summary>
	private static double LookupPhaseFactor(int insertCode)
	{
		if (insertCode == 1264)
		{
			return 1.0;
		}
		if (insertCode == 1265)
		{
			return 0.3;
		}
		if (insertCode != 1266)
		{
			return 0.0;
		}
		return 0.05;
	}

	/// <summary>
	/// Selects one of eight curve tables by codes 1486 to 1493. It passes that table's row count,
	/// the array by reference and the current to InterpolateTable. CalculateRippleOutput adds the
	/// result to temperature, and any other code returns 0.0.
	/// </summary>
	private static double LookupCurveCurrent(int curve, double current)
	{
		switch (curve)
		{
		case 1486:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve1.GetLength(0), ref FailureRateCalculator.CurrentCurve1, current);
		case 1487:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve2.GetLength(0), ref FailureRateCalculator.CurrentCurve2, current);
		case 1488:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve3.GetLength(0), ref FailureRateCalculator.CurrentCurve3, current);
		case 1489:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve4.GetLength(0), ref FailureRateCalculator.CurrentCurve4, current);
		case 1490:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve5.GetLength(0), ref FailureRateCalculator.CurrentCurve5, current);
		case 1491:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve6.GetLength(0), ref FailureRateCalculator.CurrentCurve6, current);
		case 1492:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve7.GetLength(0), ref FailureRateCalculator.CurrentCurve7, current);
		case 1493:
			return FailureRateCalculator.InterpolateTable(FailureRateCalculator.CurrentCurve8.GetLength(0), ref FailureRateCalculator.CurrentCurve8, current);
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// Lists positions of inputs the active mode ignores. The detailed model never reads
	/// connectorType (712), and the parts-count formula reads none of the pin, cycle, insert,
	/// temperature, current or curve inputs.
	/// </summary>
	private static List<int> BuildCurrentInputList(int inputCount, int[] inputCodes, Reading[] inputs)
	{
		List<int> list = new List<int>();
		if (!StartupManager.GetCurrentProject().PartsCountMode)
		{
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 712));
		}
		else
		{
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 712));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 601));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 602));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 603));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 5));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 710));
			list.Add(FailureRateCalculator.IndexOfCode(inputCount, inputCodes, 709));
		}
		return list;
	}

	/// <summary>
	/// When GetSteadyStateFlag returns 1, ValidateChildCode fills message and the method returns
	/// errorCode without checking the inputs. Otherwise it compares current per pin with a ceiling
	/// for each curve code, from 10 for 1486 up to 60 for 1492. Equal values pass, and curve codes
	/// without a case, including 1493, pass unchecked.
	/// </summary>
	private static int ValidateCurrentPerPin(int method, int partType, int inputCount, int[] inputCodes, Reading[] inputs, int parentCount, int[] parentCodes, Reading[] parentInputs, ref string message)
	{
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partType, ref message);
			return FailureRateCalculator.errorCode;
		}
		int curve = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 709);
		double currentPerPin = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 710);
		switch (curve)
		{
		case 1486:
			if (currentPerPin > 10.0)
			{
				message = "Current Per Pin must be <= 10 Amps.";
				return FailureRateCalculator.errorCode;
			}
			break;
		case 1487:
			if (currentPerPin > 15.0)
			{
				message = "Current Per Pin must be <= 15 Amps.";
				return FailureRateCalculator.errorCode;
			}
			break;
		case 1488:
			if (currentPerPin > 25.0)
			{
				message = "Current Per Pin must be <= 25 Amps.";
				return FailureRateCalculator.errorCode;
			}
			break;
		case 1489:
			if (currentPerPin > 35.0)
			{
				message = "Current Per Pin must be <= 35 Amps.";
				return FailureRateCalculator.errorCode;
			}
			break;
		case 1490:
			if (currentPerPin > 40.0)
			{
				message = "Current Per Pin must be <= 40 Amps.";
				return FailureRateCalculator.errorCode;
			}
			break;
		case 1491:
			if (currentPerPin > 50.0)
			{
				message = "Current Per Pin must be <= 50 Amps.";
				return FailureRateCalculator.errorCode;
			}
			break;
		case 1492:
			if (currentPerPin > 60.0)
			{
				message = "Current Per Pin must be <= 60 Amps.";
				return FailureRateCalculator.errorCode;
			}
			break;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Rows are interleaved: even rows 0, 2 and 4 serve styles 1243–1249, and odd rows 1, 3 and 5
	/// serve 1250–1258. Connector 1518, 1519 or 1520 chooses the pair, so style 1250 with connector
	/// 1519 in environment 1097 reads [3, 0]. Any unmatched style or connector gives 0.0.
	/// </summary>
	private static double LookupDerateFactor(int environment, int style, int connectorType)
	{
		double result = 0.0;
		int column = environment - 1097;
		if (style >= 1243 && style <= 1249)
		{
			if (connectorType == 1518)
			{
				result = FailureRateCalculator.DerateTable[0, column];
			}
			else if (connectorType == 1519)
			{
				result = FailureRateCalculator.DerateTable[2, column];
			}
			else if (connectorType == 1520)
			{
				result = FailureRateCalculator.DerateTable[4, column];
			}
		}
		else if (style >= 1250 && style <= 1258)
		{
			if (connectorType == 1518)
			{
				result = FailureRateCalculator.DerateTable[1, column];
			}
			else if (connectorType == 1519)
			{
				result = FailureRateCalculator.DerateTable[3, column];
			}
			else if (connectorType == 1520)
			{
				result = FailureRateCalculator.DerateTable[5, column];
			}
		}
		return result;
	}

	/// <summary>
	/// Computes the rate for parts whose style is input code 615. Style 1287 has base 0.39, 1288
	/// has 0.88 and any other style 0.0; the base is scaled by ScaleFactor and quantity and
	/// multiplied by the environment and quality factors. Parts-count mode swaps in a table base
	/// value, and method 1 zeroes failureRate at the end.
	/// </summary>
	private static int CalculateResistorOutput(int method, int partType, int inputCount, int[] inputCodes, Reading[] inputs, int parentCount, int[] parentCodes, Reading[] parentInputs, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		int quantity = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 0);
		int environment = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 556);
		int quality = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 616);
		int style = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 615);
		double baseRate = 0.0;
		if (style != 1287)
		{
			if (style == 1288)
			{
				baseRate = 0.88;
			}
		}
		else
		{
			baseRate = 0.39;
		}
		baseRate = baseRate * FailureRateCalculator.ScaleFactor * (double)quantity;
		double environmentFactor = FailureRateCalculator.LookupResistorValue(environment);
		double qualityFactor = FailureRateCalculator.LookupResistorFactor(quality);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, environmentFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
		failureRate = baseRate * environmentFactor * qualityFactor;
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			baseRate = FailureRateCalculator.LookupRippleFactor(environment, style) * FailureRateCalculator.ScaleFactor * (double)quantity;
			qualityFactor = FailureRateCalculator.LookupResistorFactor(quality);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			// In this calculator the parts-count branch keeps the environment factor in result
			// code 180, while failureRate leaves it out of the product.
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, environmentFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
			failureRate = baseRate * qualityFactor;
		}
		if (method == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupResistorValue(int environment)
	{
		return FailureRateCalculator.ResistorValueTable[environment - 1097];
	}

	/// <summary>
	/// Qualities 1124, 1131 and 1134 give 0.4, 1.0 and 5.0, and others give 0.0. There is no mode
	/// check, so both branches of CalculateResistorOutput get the same value.
	/// </summary>
	private static double LookupResistorFactor(int quality)
	{
		if (quality == 1124)
		{
			return 0.4;
		}
		if (quality == 1131)
		{
			return 1.0;
		}
		if (quality != 1134)
		{
			return 0.0;
		}
		return 5.0;
	}

	/// <summary>
	/// Fails only when GetSteadyStateFlag returns 1, with ValidateChildCode supplying the message;
	/// otherwise every input set is accepted.
	/// </summary>
	private static int ValidateSetup2(int method, int partType, int inputCount, int[] inputCodes, Reading[] inputs, int parentCount, int[] parentCodes, Reading[] parentInputs, ref string message)
	{
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partType, ref message);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Parts-count base for CalculateResistorOutput: style 1287 reads row 0 and style 1288 reads
	/// row 1, at column environment minus 1097. Other styles give 0.0.
	/// </summary>
	private static double LookupRippleFactor(int environment, int style)
	{
		double result = 0.0;
		int column = environment - 1097;
		if (style != 1287)
		{
			if (style == 1288)
			{
				result = FailureRateCalculator.RippleFactorTable[1, column];
			}
		}
		else
		{
			result = FailureRateCalculator.RippleFactorTable[0, column];
		}
		return result;
	}

	/// <summary>
	/// Computes the rate for parts whose style is input code 674. Method 0 picks one of two
	/// constant sets, derives a fraction and an adjusted temperature, forms the base with
	/// ComputeArrheniusRate and multiplies six factors. Other methods use 0.013 or 0.02 per style
	/// with unit factors. Parts-count mode overrides only the method-0 result.
	/// </summary>
	private static int CalculateLifeOutput(int method, int partType, int inputCount, int[] inputCodes, Reading[] inputs, int parentCount, int[] parentCodes, Reading[] parentInputs, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		int quantity = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 0);
		int quality = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 693);
		int environment = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 556);
		int style = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 674);
		int application = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 675);
		int construction = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 676);
		int usage = FailureRateCalculator.LookupInt(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 677);
		double temperature = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 5);
		double dissipation = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 669);
		double ratedDissipation = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 670);
		double current = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 368);
		double appliedVoltage = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 366);
		double loadValue = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 369);
		double ratedVoltage = FailureRateCalculator.LookupDouble(inputCount, inputCodes, inputs, parentCount, parentCodes, parentInputs, 367);
		double baseRate = 0.0;
		if (method == 0)
		{
			int mode;
			double coefficient;
			double activation;
			double shapeExponent;
			double referenceTemp;
			double ratedTemp;
			// SuccessCode and errorCode serve here only as a two-way mode value handed to
			// ComputeFraction and AdjustTemperature. Style 1386 gets SuccessCode, and every other
			// style, including unknown ones, gets errorCode with the second constant set.
			if (style == 1386)
			{
				mode = FailureRateCalculator.SuccessCode;
				coefficient = 15.0;
				activation = -2138.0;
				shapeExponent = 17.7;
				referenceTemp = 448.0;
				ratedTemp = 150.0;
			}
			else
			{
				mode = FailureRateCalculator.errorCode;
				coefficient = 2492.0;
				activation = -3568.0;
				shapeExponent = 22.5;
				referenceTemp = 373.0;
				ratedTemp = 75.0;
			}
			// The fraction is taken before AdjustTemperature overwrites temperature, and
			// ComputeArrheniusRate receives the adjusted value.
			double fraction = FailureRateCalculator.ComputeFraction(mode, dissipation, ratedDissipation, current, loadValue);
			temperature = FailureRateCalculator.AdjustTemperature(mode, temperature, ratedDissipation);
			baseRate = FailureRateCalculator.ComputeArrheniusRate(temperature, coefficient, activation, ratedTemp, referenceTemp, shapeExponent, fraction) * (double)quantity * FailureRateCalculator.ScaleFactor;
			double environmentFactor = FailureRateCalculator.LookupLifeScale(environment);
			double qualityFactor = FailureRateCalculator.LookupTemperatureFactor2(quality);
			// Code 369 feeds both ComputeFraction and ClassifyLoadRatio, so that one input affects
			// both the base rate and the load factor.
			double loadFactor = FailureRateCalculator.ClassifyLoadRatio(loadValue);
			double voltageFactor = FailureRateCalculator.ClassifyRatioFactor(appliedVoltage, ratedVoltage);
			double applicationFactor = FailureRateCalculator.GetEnvironmentFactor(application, usage);
			double constructionFactor = FailureRateCalculator.GetQualityFactor2(construction);
			// Result codes 207, 203, 202 and 183 hold the load, voltage, application and
			// construction factors. The parts-count and flat-rate branches reset all four to 1.0.
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, environmentFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 207, loadFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 203, voltageFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 202, applicationFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 183, constructionFactor);
			failureRate = baseRate * environmentFactor * qualityFactor * loadFactor * voltageFactor * applicationFactor * constructionFactor;
			// As in CalculateDielectricOutput, the parts-count override sits inside the method-0
			// branch, so other methods keep the flat per-style rate even in parts-count mode.
			if (StartupManager.GetCurrentProject().PartsCountMode)
			{
				baseRate = FailureRateCalculator.LookupRatio(environment, style) * FailureRateCalculator.ScaleFactor * (double)quantity;
				qualityFactor = FailureRateCalculator.LookupTemperatureFactor2(quality);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, qualityFactor);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 207, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 203, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 202, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 183, 1.0);
				failureRate = baseRate * qualityFactor;
				return FailureRateCalculator.SuccessCode;
			}
			return FailureRateCalculator.SuccessCode;
		}
		else
		{
			// Style 1386 gives 0.013, 1387 gives 0.02 and any other style 0.0, before ScaleFactor
			// and quantity.
			switch (style)
			{
			case 1386:
				baseRate = 0.013;
				break;
			case 1387:
				baseRate = 0.02;
				break;
			}
			baseRate = baseRate * FailureRateCalculator.ScaleFactor * (double)quantity;
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 207, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 203, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 202, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 183, 1.0);
			failureRate = baseRate;
			return FailureRateCalculator.SuccessCode;
		}
	}

	private static double LookupLifeScale(int environment)
	{
		return FailureRateCalculator.LifeScaleTable[environment - 1097];
	}

	/// <summary>
	/// Quality multiplier for CalculateLifeOutput. Only code 1128 depends on the mode, giving 0.04
	/// in the detailed model and 0.1 in parts-count mode; unlisted codes give 0.0.
	/// </summary>
	private static double LookupTemperatureFactor2(int quality)
	{
		switch (quality)
		{
		case 1128:
			if (StartupManager.GetCurrentProject().PartsCountMode)
			{
				return 0.1;
			}
			return 0.04;
		case 1129:
			return 0.1;
		case 1130:
			return 0.2;
		case 1132:
			return 0.4;
		case 1133:
			return 1.0;
		case 1134:
			return 5.0;
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// Steps the value into bands with inclusive upper bounds: up to 1 gives 1.0, up to 3 gives
	/// 1.5, up to 10 gives 2.0, up to 20 gives 3.0, up to 50 gives 4.0 and above 50 gives 5.0. So
	/// 3.0 gives 1.5 and 3.01 gives 2.0; only NaN reaches the final 0.0.
	/// </summary>
	private static double ClassifyLoadRatio(double value)
	{
		if (value <= 1.0)
		{
			return 1.0;
		}
		if (value > 1.0 && value <= 3.0)
		{
			return 1.5;
		}
		if (value > 3.0 && value <= 10.0)
		{
			return 2.0;
		}
		if (value > 10.0 && value <= 20.0)
		{
			return 3.0;
		}
		if (value > 20.0 && value <= 50.0)
		{
			return 4.0;
		}
		if (value > 50.0)
		{
			return 5.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Divides applied by rated and bands the ratio with inclusive upper bounds near 0.3, 0.4, 0.5
	/// and so on up to 1.0, returning factors from 0.2 up to 3.3. For example, 11 over 20 gives
	/// 0.55 and a factor of 1.0. A ratio above 1.0, an Infinity from a positive value over 0, or a
	/// NaN from 0 over 0 falls through to 0.0.
	/// </summary>
	private static double ClassifyRatioFactor(double applied, double rated)
	{
		double ratio = applied / rated;
		if (ratio <= 0.30000001192092896)
		{
			return 0.2;
		}
		if (ratio > 0.30000001192092896 && ratio <= 0.40000000596046448)
		{
			return 0.4;
		}
		if (ratio > 0.40000000596046448 && ratio <= 0.5)
		{
			return 0.7;
		}
		if (ratio > 0.5 && ratio <= 0.60000002384185791)
		{
			return 1.0;
		}
		if (ratio > 0.60000002384185791 && ratio <= 0.69999998807907104)
		{
			return 1.3;
		}
		if (ratio > 0.69999998807907104 && ratio <= 0.800000011920929)
		{
			return 1.8;
		}
		if (ratio > 0.800000011920929 && ratio <= 0.89999997615814209)
		{
			return 2.5;
		}
		if (ratio > 0.89999997615814209 && ratio <= 1.0)
		{
			return 3.3;
		}
		return 0.0;
	}
}
