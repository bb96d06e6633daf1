/*
 * Computes one numeric result per call for several item kinds, each through a static calculator
 * with the same argument shape: parallel id and reading arrays for primary and secondary inputs,
 * plus an id array and a values array for detail outputs. Each calculator first scans the
 * secondary array and then the primary array, copying the Level or Weight of recognised ids into
 * shared static fields. It then maps coded fields to factors through lookup helpers, fills any
 * output slot whose id it knows, and writes a product of factors, Quantity and Scale into result.
 * The fields are static and are assigned only when an id is present, so an input missing from one
 * call keeps whatever an earlier call stored. ValidateQuality loads the same fields as
 * CalculateRateOutput and rejects one grade code with a message.
 */
using System;

internal partial class RateCalculator
{
	/// <summary>
	/// Averages up to seven weight/temperature stages into factorA and factorB, sorts Parameter61
	/// divided by each factor into a fraction, and combines both fractions with the material
	/// divisors into result. It always returns 1.
	/// </summary>
	private static int CalculateStagedCapacity(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, int outputCount, int[] outputIds, ref double result, double[] outputs)
	{
		int i = 0;
		double firstFraction = 0.0;
		double secondFraction = 0.0;
		double factorA = 0.0;
		double factorB = 0.0;
		double tempValueOne = 0.0;
		double ratioSumA = 0.0;
		double ratioSumB = 0.0;
		// Each entry matches at most one branch of the else-if chain; if an id appears twice, the
		// later entry wins.
		i = 0;
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 0)
			{
				Quantity = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 64)
			{
				Parameter61 = secondaryReadings[i].Weight;
			}
			i++;
		}
		i = 0;
		// Loads the material code, the stage count Setting37, and the first stage's Temperature
		// (id 171) and weight Parameter55 (id 170), which the stage blocks below start from.
		while (i < primaryCount)
		{
			if (primaryIds[i] == 185)
			{
				MaterialCode = primaryReadings[i].Level;
			}
			else if (primaryIds[i] == 184)
			{
				Setting37 = primaryReadings[i].Level;
			}
			else if (primaryIds[i] == 171)
			{
				Temperature = primaryReadings[i].Weight;
			}
			else if (primaryIds[i] == 170)
			{
				Parameter55 = primaryReadings[i].Weight;
			}
			i++;
		}
		// A code outside 533–536 leaves Parameter59 and Parameter60 at the values from an earlier
		// call, because both are shared static fields.
		if (MaterialCode == 533)
		{
			Parameter59 = 1.8999999761581421;
			Parameter60 = 1.1;
		}
		else if (MaterialCode == 534)
		{
			Parameter59 = 0.47999998927116394;
			Parameter60 = 0.28999999165534973;
		}
		else if (MaterialCode == 535)
		{
			Parameter59 = 2.4000000953674316;
			Parameter60 = 1.7000000476837158;
		}
		else if (MaterialCode == 536)
		{
			Parameter59 = 11.0;
			Parameter60 = 5.4000000953674316;
		}
		// The stage blocks are not exclusive. Setting37 = 4 runs the >1, >2 and >3 blocks in
		// order. Each block sums weights into tempValueOne and weight/factor into ratioSumA and
		// ratioSumB. Example with Setting37 = 2: stage weights 2 and 3, with CalculateVaporFactorA
		// giving 100 and 300. tempValueOne = 5, ratioSumA = 2/100 + 3/300 = 0.03, so factorA later
		// becomes 5 / 0.03 ≈ 166.7.
		if (Setting37 > 1)
		{
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
			i = 0;
			while (i < primaryCount)
			{
				if (primaryIds[i] == 172)
				{
					Parameter55 = primaryReadings[i].Weight;
				}
				if (primaryIds[i] == 173)
				{
					Temperature = primaryReadings[i].Weight;
				}
				i++;
			}
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
		}
		// Same accumulation as the block above, reading the next stage from ids 174 and 175. If
		// those ids are absent, Parameter55 and Temperature keep the previous stage's values.
		if (Setting37 > 2)
		{
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
			i = 0;
			while (i < primaryCount)
			{
				if (primaryIds[i] == 174)
				{
					Parameter55 = primaryReadings[i].Weight;
				}
				if (primaryIds[i] == 175)
				{
					Temperature = primaryReadings[i].Weight;
				}
				i++;
			}
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
		}
		if (Setting37 > 3)
		{
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
			i = 0;
			while (i < primaryCount)
			{
				if (primaryIds[i] == 176)
				{
					Parameter55 = primaryReadings[i].Weight;
				}
				if (primaryIds[i] == 177)
				{
					Temperature = primaryReadings[i].Weight;
				}
				i++;
			}
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
		}
		if (Setting37 > 4)
		{
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
			i = 0;
			while (i < primaryCount)
			{
				if (primaryIds[i] == 178)
				{
					Parameter55 = primaryReadings[i].Weight;
				}
				if (primaryIds[i] == 179)
				{
					Temperature = primaryReadings[i].Weight;
				}
				i++;
			}
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
		}
		if (Setting37 > 5)
		{
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
			i = 0;
			while (i < primaryCount)
			{
				if (primaryIds[i] == 180)
				{
					Parameter55 = primaryReadings[i].Weight;
				}
				if (primaryIds[i] == 181)
				{
					Temperature = primaryReadings[i].Weight;
				}
				i++;
			}
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
		}
		// Ids 182 and 183 are the last stage read, so a Setting37 above 7 adds nothing beyond this
		// block.
		if (Setting37 > 6)
		{
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
			i = 0;
			while (i < primaryCount)
			{
				if (primaryIds[i] == 182)
				{
					Parameter55 = primaryReadings[i].Weight;
				}
				if (primaryIds[i] == 183)
				{
					Temperature = primaryReadings[i].Weight;
				}
				i++;
			}
			tempValueOne += Parameter55;
			ratioSumA += Parameter55 / CalculateVaporFactorA(Temperature);
			ratioSumB += Parameter55 / CalculateVaporFactorB(Temperature);
		}
		// With one stage, both factors come straight from the first stage's Temperature. With
		// several, they are the weight-averaged harmonic means built above. For a Setting37 of 0
		// or less, both stay 0.0.
		if (Setting37 == 1)
		{
			factorA = CalculateVaporFactorA(Temperature);
			factorB = CalculateVaporFactorB(Temperature);
		}
		else if (Setting37 > 1)
		{
			factorA = tempValueOne / ratioSumA;
			factorB = tempValueOne / ratioSumB;
		}
		// Ten bins of width about 0.1 map the ratio to a fraction. Example: Parameter61 = 50 and
		// factorA = 200 give 0.25, which falls in the third bin, so firstFraction = 0.23. A ratio
		// above 0.9 gives 1.0. A negative or NaN ratio matches no branch and leaves firstFraction
		// at 0.0.
		if (Parameter61 / factorA >= 0.0 && Parameter61 / factorA <= 0.1)
		{
			firstFraction = 0.12999999523162842;
		}
		else if (Parameter61 / factorA > 0.1 && Parameter61 / factorA <= 0.20000000298023224)
		{
			firstFraction = 0.15000000596046448;
		}
		else if (Parameter61 / factorA > 0.20000000298023224 && Parameter61 / factorA <= 0.30000001192092896)
		{
			firstFraction = 0.23000000417232513;
		}
		else if (Parameter61 / factorA > 0.30000001192092896 && Parameter61 / factorA <= 0.4000000059604645)
		{
			firstFraction = 0.31;
		}
		else if (Parameter61 / factorA > 0.4000000059604645 && Parameter61 / factorA <= 0.5)
		{
			firstFraction = 0.41;
		}
		else if (Parameter61 / factorA > 0.5 && Parameter61 / factorA <= 0.6000000238418579)
		{
			firstFraction = 0.51;
		}
		else if (Parameter61 / factorA > 0.6000000238418579 && Parameter61 / factorA <= 0.699999988079071)
		{
			firstFraction = 0.61;
		}
		else if (Parameter61 / factorA > 0.699999988079071 && Parameter61 / factorA <= 0.800000011920929)
		{
			firstFraction = 0.6800000071525574;
		}
		else if (Parameter61 / factorA > 0.800000011920929 && Parameter61 / factorA <= 0.8999999761581421)
		{
			firstFraction = 0.7599999904632568;
		}
		else if (Parameter61 / factorA > 0.8999999761581421)
		{
			firstFraction = 1.0;
		}
		// Same bin table as above, applied to the ratio against factorB.
		if (Parameter61 / factorB >= 0.0 && Parameter61 / factorB <= 0.1)
		{
			secondFraction = 0.12999999523162842;
		}
		else if (Parameter61 / factorB > 0.1 && Parameter61 / factorB <= 0.20000000298023224)
		{
			secondFraction = 0.15000000596046448;
		}
		else if (Parameter61 / factorB > 0.20000000298023224 && Parameter61 / factorB <= 0.30000001192092896)
		{
			secondFraction = 0.23000000417232513;
		}
		else if (Parameter61 / factorB > 0.30000001192092896 && Parameter61 / factorB <= 0.4000000059604645)
		{
			secondFraction = 0.31;
		}
		else if (Parameter61 / factorB > 0.4000000059604645 && Parameter61 / factorB <= 0.5)
		{
			secondFraction = 0.41;
		}
		else if (Parameter61 / factorB > 0.5 && Parameter61 / factorB <= 0.6000000238418579)
		{
			secondFraction = 0.51;
		}
		else if (Parameter61 / factorB > 0.6000000238418579 && Parameter61 / factorB <= 0.699999988079071)
		{
			secondFraction = 0.61;
		}
		else if (Parameter61 / factorB > 0.699999988079071 && Parameter61 / factorB <= 0.800000011920929)
		{
			secondFraction = 0.6800000071525574;
		}
		else if (Parameter61 / factorB > 0.800000011920929 && Parameter61 / factorB <= 0.8999999761581421)
		{
			secondFraction = 0.7599999904632568;
		}
		else if (Parameter61 / factorB > 0.8999999761581421)
		{
			secondFraction = 1.0;
		}
		// The id tests are independent ifs. Slots whose id is not listed are left untouched, and
		// an id listed twice in outputIds fills both slots.
		i = 0;
		while (i < outputCount)
		{
			if (outputIds[i] == 4)
			{
				outputs[i] = 0.0;
			}
			if (outputIds[i] == 63)
			{
				outputs[i] = Scale * firstFraction;
			}
			if (outputIds[i] == 64)
			{
				outputs[i] = Scale * secondFraction;
			}
			if (outputIds[i] == 67)
			{
				outputs[i] = Parameter59;
			}
			if (outputIds[i] == 68)
			{
				outputs[i] = Parameter60;
			}
			if (outputIds[i] == 65)
			{
				outputs[i] = factorA;
			}
			if (outputIds[i] == 66)
			{
				outputs[i] = factorB;
			}
			i++;
		}
		// The two fraction/divisor terms are added before scaling. Example: Quantity 1, Scale 1,
		// both fractions 0.23, Parameter59·factorA = 1e6 and Parameter60·factorB = 2e6. This gives
		// 1e6 × (2.3e-7 + 1.15e-7) = 0.345.
		result = 1000000.0 * Scale * (double)Quantity * (firstFraction / (Parameter59 * factorA) + secondFraction / (Parameter60 * factorB));
		return 1;
	}

	/// <summary>
	/// At temperature 27: lowTerm = 10^(2.534 − 2357/300) ≈ 4.76e-6 and highTerm = 10^(20 − 15) =
	/// 1e5. The result is 1 / (4.76e-6 + 1/100300) ≈ 6.8e4. The +300 keeps the inner reciprocal
	/// finite when highTerm is tiny.
	/// </summary>
	private static double CalculateVaporFactorA(double temperature)
	{
		double lowTerm = Math.Pow(10.0, 2.534 - 2357.0 / (temperature + 273.0));
		double highTerm = Math.Pow(10.0, 20.0 - 4500.0 / (temperature + 273.0));
		return 1.0 / (lowTerm + 1.0 / (highTerm + 300.0));
	}

	/// <summary>
	/// At temperature 27 this gives 10^(7.857 − 1.83) ≈ 1.06e6. The value falls as temperature
	/// rises.
	/// </summary>
	private static double CalculateVaporFactorB(double temperature)
	{
		return Math.Pow(10.0, 2357.0 / (temperature + 273.0) - 1.83);
	}

	/// <summary>
	/// Multiplies a fixed base rate by count, quality, type and setting factors. Returns 1.
	/// </summary>
	private static int CalculateBaseOutput(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, int outputCount, int[] outputIds, ref double result, double[] outputs)
	{
		int i = 0;
		double baseRate = 0.0;
		double countFactor = 0.0;
		double typeFactor = 0.0;
		double qualityFactor = 0.0;
		double settingFactor = 0.0;
		// Secondary ids 81, 45, 0 and 89 feed Grade, Environment, Quantity and Setting40. Later
		// helpers read these fields, so this scan must run first.
		i = 0;
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 81)
			{
				Grade = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 45)
			{
				Environment = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 0)
			{
				Quantity = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 89)
			{
				Setting40 = secondaryReadings[i].Level;
			}
			i++;
		}
		i = 0;
		while (i < primaryCount)
		{
			if (primaryIds[i] == 188)
			{
				MaterialCode = primaryReadings[i].Level;
			}
			else if (primaryIds[i] == 189)
			{
				Setting39 = primaryReadings[i].Level;
			}
			i++;
		}
		// Setting39 codes 592–595 map to factors 1–4. Any other code leaves countFactor at 0.0,
		// which zeroes result.
		baseRate = 0.34;
		if (Setting39 == 592)
		{
			countFactor = 1.0;
		}
		else if (Setting39 == 593)
		{
			countFactor = 2.0;
		}
		else if (Setting39 == 594)
		{
			countFactor = 3.0;
		}
		else if (Setting39 == 595)
		{
			countFactor = 4.0;
		}
		// As with countFactor, a Setting40 outside 596/597 leaves settingFactor at 0.0 and zeroes
		// result.
		if (Setting40 == 596)
		{
			settingFactor = 1.0;
		}
		else if (Setting40 == 597)
		{
			settingFactor = 2.5;
		}
		qualityFactor = GetQualityFactor();
		typeFactor = GetTypeFactor();
		// Mode 1 forces the quality and type factors to 1. This happens before the output loop, so
		// the reported outputs show the forced values too.
		if (mode == 1)
		{
			typeFactor = 1.0;
			qualityFactor = 1.0;
		}
		i = 0;
		while (i < outputCount)
		{
			if (outputIds[i] == 35)
			{
				outputs[i] = countFactor;
			}
			if (outputIds[i] == 6)
			{
				outputs[i] = qualityFactor;
			}
			if (outputIds[i] == 5)
			{
				outputs[i] = typeFactor;
			}
			if (outputIds[i] == 34)
			{
				outputs[i] = settingFactor;
			}
			// Output id 4 reports the scaled base rate, not the final result.
			if (outputIds[i] == 4)
			{
				outputs[i] = Scale * baseRate;
			}
			i++;
		}
		// Example: Quantity 2, Scale 1, Setting39 594 (3.0), Grade 245 (8.4), Environment 237
		// (2.0), Setting40 597 (2.5). Result = 2 × 0.34 × 3 × 8.4 × 2 × 2.5 = 85.68.
		result = (double)Quantity * Scale * baseRate * countFactor * qualityFactor * typeFactor * settingFactor;
		return 1;
	}

	/// <summary>
	/// Grade codes other than 244 and 245 fall through to the default 1.0.
	/// </summary>
	private static double GetQualityFactor()
	{
		double result = 1.0;
		if (Grade == 244)
		{
			result = 1.0;
		}
		else if (Grade == 245)
		{
			result = 8.4;
		}
		return result;
	}

	/// <summary>
	/// Unlisted Environment codes, including 235, which the secondary table does handle, return the
	/// default 1.0.
	/// </summary>
	private static double GetTypeFactor()
	{
		double result = 1.0;
		if (Environment == 236)
		{
			result = 1.0;
		}
		else if (Environment == 237)
		{
			result = 2.0;
		}
		else if (Environment == 238)
		{
			result = 15.0;
		}
		else if (Environment == 241)
		{
			result = 8.0;
		}
		else if (Environment == 242)
		{
			result = 27.0;
		}
		else if (Environment == 230)
		{
			result = 7.0;
		}
		else if (Environment == 231)
		{
			result = 9.0;
		}
		else if (Environment == 233)
		{
			result = 11.0;
		}
		else if (Environment == 234)
		{
			result = 12.0;
		}
		else if (Environment == 232)
		{
			result = 46.0;
		}
		else if (Environment == 243)
		{
			result = 0.5;
		}
		else if (Environment == 239)
		{
			result = 25.0;
		}
		else if (Environment == 240)
		{
			result = 66.0;
		}
		return result;
	}

	/// <summary>
	/// Picks a base rate by material code and multiplies it by level, grade, type and stage
	/// factors. Returns 1.
	/// </summary>
	private static int CalculateSecondaryOutput(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, int outputCount, int[] outputIds, ref double result, double[] outputs)
	{
		int i = 0;
		double baseRate = 0.0;
		double levelFactor = 0.0;
		double typeFactor = 0.0;
		double gradeFactor = 0.0;
		double stageFactor = 0.0;
		i = 0;
		// Insulation and Parameter51 feed GetLevelFactor. ContactRating feeds GetStageFactor.
		// Grade and Environment feed the grade and type lookups.
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 86)
			{
				Insulation = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 81)
			{
				Grade = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 45)
			{
				Environment = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 0)
			{
				Quantity = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 7)
			{
				Parameter51 = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 88)
			{
				ContactRating = secondaryReadings[i].Level;
			}
			i++;
		}
		i = 0;
		while (i < primaryCount)
		{
			if (primaryIds[i] == 190)
			{
				MaterialCode = primaryReadings[i].Level;
			}
			else if (primaryIds[i] == 191)
			{
				Setting41 = primaryReadings[i].Level;
			}
			i++;
		}
		// Material codes 598–611 each have a base rate. An unlisted code leaves baseRate at 0.0,
		// making result 0.
		if (MaterialCode == 598)
		{
			baseRate = 3.4;
		}
		else if (MaterialCode == 599)
		{
			baseRate = 0.00012;
		}
		else if (MaterialCode == 600)
		{
			baseRate = 4.3;
		}
		else if (MaterialCode == 601)
		{
			baseRate = 2.3;
		}
		else if (MaterialCode == 602)
		{
			baseRate = 1.7;
		}
		else if (MaterialCode == 603)
		{
			baseRate = 2.8;
		}
		else if (MaterialCode == 604)
		{
			baseRate = 0.1;
		}
		else if (MaterialCode == 605)
		{
			baseRate = 0.001;
		}
		else if (MaterialCode == 606)
		{
			baseRate = 0.023;
		}
		else if (MaterialCode == 607)
		{
			baseRate = 0.11;
		}
		else if (MaterialCode == 608)
		{
			baseRate = 0.49;
		}
		else if (MaterialCode == 609)
		{
			baseRate = 0.031;
		}
		else if (MaterialCode == 610)
		{
			baseRate = 0.18;
		}
		else if (MaterialCode == 611)
		{
			baseRate = 0.1;
		}
		// GetStageFactor reads the MaterialCode set in the primary scan above, so these calls must
		// stay after both scans.
		levelFactor = GetLevelFactor();
		stageFactor = GetStageFactor();
		gradeFactor = GetGradeFactor();
		typeFactor = GetSecondaryTypeFactor();
		if (mode == 1)
		{
			typeFactor = 1.0;
			gradeFactor = 1.0;
		}
		i = 0;
		while (i < outputCount)
		{
			if (outputIds[i] == 31)
			{
				outputs[i] = levelFactor;
			}
			if (outputIds[i] == 6)
			{
				outputs[i] = gradeFactor;
			}
			if (outputIds[i] == 5)
			{
				outputs[i] = typeFactor;
			}
			if (outputIds[i] == 36)
			{
				outputs[i] = stageFactor;
			}
			if (outputIds[i] == 4)
			{
				outputs[i] = Scale * baseRate;
			}
			i++;
		}
		// Example: Quantity 1, Scale 1, baseRate 0.1 (code 604), levelFactor 1, gradeFactor 2,
		// typeFactor 3, stageFactor 1.3. Result = 0.1 × 2 × 3 × 1.3 = 0.78.
		result = (double)Quantity * Scale * baseRate * levelFactor * gradeFactor * typeFactor * stageFactor;
		return 1;
	}

	/// <summary>
	/// Same codes as GetQualityFactor, but grade 245 maps to 2.0 here instead of 8.4.
	/// </summary>
	private static double GetGradeFactor()
	{
		double result = 1.0;
		if (Grade == 244)
		{
			result = 1.0;
		}
		else if (Grade == 245)
		{
			result = 2.0;
		}
		return result;
	}

	/// <summary>
	/// Only this table and the two later environment tables give code 235 a value other than the
	/// 1.0 default.
	/// </summary>
	private static double GetSecondaryTypeFactor()
	{
		double result = 1.0;
		if (Environment == 236)
		{
			result = 1.0;
		}
		else if (Environment == 237)
		{
			result = 3.0;
		}
		else if (Environment == 238)
		{
			result = 18.0;
		}
		else if (Environment == 241)
		{
			result = 8.0;
		}
		else if (Environment == 242)
		{
			result = 29.0;
		}
		else if (Environment == 230)
		{
			result = 10.0;
		}
		else if (Environment == 231)
		{
			result = 18.0;
		}
		else if (Environment == 233)
		{
			result = 13.0;
		}
		else if (Environment == 234)
		{
			result = 22.0;
		}
		else if (Environment == 232)
		{
			result = 46.0;
		}
		else if (Environment == 243)
		{
			result = 0.5;
		}
		else if (Environment == 239)
		{
			result = 25.0;
		}
		else if (Environment == 240)
		{
			result = 67.0;
		}
		else if (Environment == 235)
		{
			result = 1200.0;
		}
		return result;
	}

	/// <summary>
	/// The factor is exp((Parameter51 / d)²), where d is 0.8, 0.4 or 0.2 by insulation code.
	/// Example: code 537 with Parameter51 = 0.4 gives exp(1) ≈ 2.718. Other codes return 1.0.
	/// </summary>
	private static double GetLevelFactor()
	{
		double result = 1.0;
		if (Insulation == 539)
		{
			result = Math.Exp(Math.Pow(Parameter51 / 0.8, 2.0));
		}
		else if (Insulation == 537)
		{
			result = Math.Exp(Math.Pow(Parameter51 / 0.4, 2.0));
		}
		else if (Insulation == 538)
		{
			result = Math.Exp(Math.Pow(Parameter51 / 0.2, 2.0));
		}
		return result;
	}

	/// <summary>
	/// The contact rating matters only for material codes 604 and 611. Every other material, and
	/// any unlisted rating, yields 1.0.
	/// </summary>
	private static double GetStageFactor()
	{
		double result = 1.0;
		if (MaterialCode == 611 || MaterialCode == 604)
		{
			if (ContactRating == 548)
			{
				result = 1.0;
			}
			else if (ContactRating == 546)
			{
				result = 1.3;
			}
			else if (ContactRating == 547)
			{
				result = 1.3;
			}
			else if (ContactRating == 541)
			{
				result = 1.4;
			}
			else if (ContactRating == 543)
			{
				result = 1.6;
			}
			else if (ContactRating == 545)
			{
				result = 1.6;
			}
			else if (ContactRating == 540)
			{
				result = 1.8;
			}
			else if (ContactRating == 542)
			{
				result = 2.0;
			}
			else if (ContactRating == 544)
			{
				result = 2.3;
			}
		}
		else
		{
			result = 1.0;
		}
		return result;
	}

	/// <summary>
	/// Keeps its inputs in locals rather than shared fields, reading only Scale from shared state.
	/// A missing id therefore leaves its input at 0, not at an earlier call's value. Returns 1.
	/// </summary>
	private static int CalculateTertiaryOutput(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, int outputCount, int[] outputIds, ref double result, double[] outputs)
	{
		double modeFactor = 0.0;
		double inputA = 0.0;
		double inputB = 0.0;
		double inputC = 0.0;
		double ratedValue = 0.0;
		double inputD = 0.0;
		double multiplier = 0.0;
		double scaledValue = 0.0;
		double capacity = 0.0;
		double ratio = 0.0;
		double fraction = 0.0;
		double appliedValue = 0.0;
		double environmentConstant = 0.0;
		double difference = 0.0;
		double baseValue = 0.0;
		int environmentCode = 0;
		int i = 0;
		int typeCode = 0;
		double term = 0.0;
		int count = 0;
		double rate = 0.0;
		i = 0;
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 92)
			{
				ratedValue = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 64)
			{
				appliedValue = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 54)
			{
				multiplier = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 45)
			{
				environmentCode = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 0)
			{
				count = secondaryReadings[i].Level;
			}
			i++;
		}
		i = 0;
		while (i < primaryCount)
		{
			if (primaryIds[i] == 209)
			{
				inputA = primaryReadings[i].Weight;
			}
			else if (primaryIds[i] == 210)
			{
				inputB = primaryReadings[i].Weight;
			}
			else if (primaryIds[i] == 212)
			{
				inputC = primaryReadings[i].Weight;
			}
			else if (primaryIds[i] == 186)
			{
				inputD = primaryReadings[i].Weight;
			}
			else if (primaryIds[i] == 211)
			{
				typeCode = primaryReadings[i].Level;
			}
			else if (primaryIds[i] == 100)
			{
				baseValue = primaryReadings[i].Weight;
			}
			i++;
		}
		// Type codes 673 and 674 give 150 and 5000. Every other code, including a missing one,
		// gives 1.0.
		if (typeCode == 673)
		{
			modeFactor = 150.0;
		}
		else if (typeCode == 674)
		{
			modeFactor = 5000.0;
		}
		else
		{
			modeFactor = 1.0;
		}
		// Environment codes not listed, such as 236 or 243, fall to the default constant 7.0.
		if (environmentCode == 237)
		{
			environmentConstant = 21.0;
		}
		else if (environmentCode == 238)
		{
			environmentConstant = 26.0;
		}
		else if (environmentCode == 241)
		{
			environmentConstant = 26.0;
		}
		else if (environmentCode == 242)
		{
			environmentConstant = 61.0;
		}
		else if (environmentCode == 230)
		{
			environmentConstant = 31.0;
		}
		else if (environmentCode == 231)
		{
			environmentConstant = 31.0;
		}
		else if (environmentCode == 233)
		{
			environmentConstant = 57.0;
		}
		else if (environmentCode == 234)
		{
			environmentConstant = 57.0;
		}
		else if (environmentCode == 232)
		{
			environmentConstant = 31.0;
		}
		else if (environmentCode == 239)
		{
			environmentConstant = 61.0;
		}
		else if (environmentCode == 240)
		{
			environmentConstant = 31.0;
		}
		else if (environmentCode == 235)
		{
			environmentConstant = 21.0;
		}
		else
		{
			environmentConstant = 7.0;
		}
		// The difference is taken in absolute value below, so swapping the weighting of inputA and
		// inputB does not change its sign.
		scaledValue = baseValue * multiplier;
		difference = (inputA * environmentConstant - inputB * (environmentConstant + scaledValue)) * 1E-06;
		if (difference < 0.0)
		{
			difference = 0.0 - difference;
		}
		// The guard keeps inputD = 0 from dividing. It yields term 0, which stays 0 through Pow
		// and the reciprocal step, so capacity, ratio and rate all become 0.
		if (inputD != 0.0)
		{
			term = inputC * difference / (0.65 * inputD);
		}
		else
		{
			term = 0.0;
		}
		// Example: a base of 2 gives 2^2.26 ≈ 4.79 and a reciprocal of ≈ 0.209. With modeFactor 1,
		// capacity = 3.5 × 0.209 ≈ 0.73. Larger bases give smaller capacities.
		term = Math.Pow(term, 2.26);
		if (term != 0.0)
		{
			term = 1.0 / term;
		}
		else
		{
			term = 0.0;
		}
		capacity = 3.5 * term * modeFactor;
		// The ratio is appliedValue × ratedValue over capacity. It is forced to 0 when capacity is
		// 0, which selects the lowest fraction.
		if (capacity != 0.0)
		{
			ratio = appliedValue * ratedValue / capacity;
		}
		else
		{
			ratio = 0.0;
		}
		// Each later test overwrites the earlier ones, so the last threshold exceeded wins and the
		// tests must stay in ascending order. Example: ratio 0.45 passes the 0.1 through 0.4
		// tests, so fraction = 0.41. A ratio of exactly 0.1 keeps 0.13.
		fraction = 0.13;
		if (ratio > 0.1)
		{
			fraction = 0.15;
		}
		if (ratio > 0.2)
		{
			fraction = 0.23;
		}
		if (ratio > 0.3)
		{
			fraction = 0.31;
		}
		if (ratio > 0.4)
		{
			fraction = 0.41;
		}
		if (ratio > 0.5)
		{
			fraction = 0.51;
		}
		if (ratio > 0.6)
		{
			fraction = 0.61;
		}
		if (ratio > 0.7)
		{
			fraction = 0.68;
		}
		if (ratio > 0.8)
		{
			fraction = 0.76;
		}
		if (ratio > 0.9)
		{
			fraction = 1.0;
		}
		// Example: fraction 0.41, ratedValue 2 and capacity 0.73 give 0.41 × 2 / 0.73 ≈ 1.12,
		// which becomes ≈ 1.12e6 after the scaling below.
		if (capacity != 0.0)
		{
			rate = fraction * ratedValue / capacity;
		}
		else
		{
			rate = 0.0;
		}
		rate *= 1000000.0;
		i = 0;
		while (i < outputCount)
		{
			if (outputIds[i] == 45)
			{
				outputs[i] = modeFactor;
			}
			if (outputIds[i] == 69)
			{
				outputs[i] = capacity;
			}
			if (outputIds[i] == 70)
			{
				outputs[i] = scaledValue;
			}
			if (outputIds[i] == 71)
			{
				outputs[i] = fraction;
			}
			if (outputIds[i] == 72)
			{
				outputs[i] = Scale * rate;
			}
			if (outputIds[i] == 73)
			{
				outputs[i] = difference;
			}
			if (outputIds[i] == 74)
			{
				outputs[i] = environmentConstant;
			}
			i++;
		}
		// The count from secondary id 0 multiplies the per-unit rate. Output id 72 reports only
		// the per-unit Scale × rate.
		result = (double)count * Scale * rate;
		return 1;
	}

	/// <summary>
	/// Multiplies a fixed base rate by temperature, frequency, fraction, class and diameter
	/// factors. Returns 1.
	/// </summary>
	private static int CalculateRateOutput(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, int outputCount, int[] outputIds, ref double result, double[] outputs)
	{
		int i = 0;
		double baseRate = 0.0;
		double temperatureFactor = 0.0;
		double typeFactor = 0.0;
		double frequencyFactor = 0.0;
		double fractionFactor = 0.0;
		double classFactor = 0.0;
		i = 0;
		// Secondary id 52 feeds Temperature here. In CalculateStagedCapacity, Temperature comes
		// from primary ids instead, and both write the same shared field.
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 6)
			{
				Parameter62 = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 52)
			{
				Temperature = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 62)
			{
				Grade = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 45)
			{
				Environment = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 0)
			{
				Quantity = secondaryReadings[i].Level;
			}
			i++;
		}
		i = 0;
		while (i < primaryCount)
		{
			if (primaryIds[i] == 110)
			{
				Frequency = primaryReadings[i].Weight;
			}
			i++;
		}
		baseRate = 0.18;
		// The subtracted constant equals 1/(25 + 273), so the factor is exactly 1 at Temperature
		// 25. Example: at 55, the exponent is −2114 × (1/328 − 0.0033557) ≈ 0.649, giving ≈ 1.91.
		temperatureFactor = -2114.0 * (1.0 / (Temperature + 273.0) - 0.0033557);
		temperatureFactor = Math.Exp(temperatureFactor);
		// At or below 0.1001 the factor is fixed at 0.43, close to 0.1^0.37 ≈ 0.427. Above it the
		// factor grows as Frequency^0.37, for example 10 → ≈ 2.34.
		if (Frequency <= 0.1001)
		{
			frequencyFactor = 0.43;
		}
		else if (Frequency > 0.1001)
		{
			frequencyFactor = Math.Pow(Frequency, 0.37);
		}
		// Example: Parameter62 = 0.5 gives 0.045 × e^1.55 ≈ 0.212.
		fractionFactor = 0.045 * Math.Exp(Parameter62 * 3.1);
		// Both helpers read the Grade and Environment fields filled by the secondary scan above.
		classFactor = GetClassFactor();
		typeFactor = GetDiameterFactor();
		if (mode == 1)
		{
			typeFactor = 1.0;
			classFactor = 1.0;
		}
		i = 0;
		while (i < outputCount)
		{
			if (outputIds[i] == 7)
			{
				outputs[i] = temperatureFactor;
			}
			if (outputIds[i] == 16)
			{
				outputs[i] = frequencyFactor;
			}
			if (outputIds[i] == 9)
			{
				outputs[i] = fractionFactor;
			}
			if (outputIds[i] == 6)
			{
				outputs[i] = classFactor;
			}
			if (outputIds[i] == 5)
			{
				outputs[i] = typeFactor;
			}
			if (outputIds[i] == 4)
			{
				outputs[i] = Scale * baseRate;
			}
			i++;
		}
		// With mode 1, Temperature 25, Frequency 1, Parameter62 0.5, Quantity 1 and Scale 1, the
		// result is 0.18 × 1 × 1 × 0.212 ≈ 0.038.
		result = (double)Quantity * Scale * baseRate * temperatureFactor * frequencyFactor * fractionFactor * classFactor * typeFactor;
		return 1;
	}

	/// <summary>
	/// Grade 260, which ValidateQuality rejects, is not listed here and would get the default 1.0.
	/// </summary>
	private static double GetClassFactor()
	{
		double result = 1.0;
		if (Grade == 257)
		{
			result = 0.5;
		}
		else if (Grade == 258)
		{
			result = 1.0;
		}
		else if (Grade == 259)
		{
			result = 2.0;
		}
		else if (Grade == 245)
		{
			result = 5.0;
		}
		return result;
	}

	/// <summary>
	/// Unlisted Environment codes return 1.0. Code 235 gets the largest value, 250.
	/// </summary>
	private static double GetDiameterFactor()
	{
		double result = 1.0;
		if (Environment == 236)
		{
			result = 1.0;
		}
		else if (Environment == 237)
		{
			result = 2.0;
		}
		else if (Environment == 238)
		{
			result = 5.0;
		}
		else if (Environment == 241)
		{
			result = 4.0;
		}
		else if (Environment == 242)
		{
			result = 11.0;
		}
		else if (Environment == 230)
		{
			result = 4.0;
		}
		else if (Environment == 231)
		{
			result = 5.0;
		}
		else if (Environment == 233)
		{
			result = 7.0;
		}
		else if (Environment == 234)
		{
			result = 12.0;
		}
		else if (Environment == 232)
		{
			result = 16.0;
		}
		else if (Environment == 243)
		{
			result = 0.5;
		}
		else if (Environment == 239)
		{
			result = 9.0;
		}
		else if (Environment == 240)
		{
			result = 24.0;
		}
		else if (Environment == 235)
		{
			result = 250.0;
		}
		return result;
	}

	/// <summary>
	/// Loads exactly the ids that CalculateRateOutput loads into the same shared fields, so running
	/// it first leaves that calculator's inputs already set. It returns 0 and sets message only for
	/// Grade 260. Otherwise it returns 1 and leaves message unchanged.
	/// </summary>
	private static int ValidateQuality(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, ref string message)
	{
		int i = 0;
		i = 0;
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 6)
			{
				Parameter62 = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 52)
			{
				Temperature = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 62)
			{
				Grade = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 45)
			{
				Environment = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 0)
			{
				Quantity = secondaryReadings[i].Level;
			}
			i++;
		}
		i = 0;
		while (i < primaryCount)
		{
			if (primaryIds[i] == 110)
			{
				Frequency = primaryReadings[i].Weight;
			}
			i++;
		}
		if (Grade == 260)
		{
			message = " Invalid quality ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Multiplies a fixed base rate by temperature, fraction, concentration, mode, grade and type
	/// factors. Returns 1.
	/// </summary>
	private static int CalculateTemperatureOutput(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, int outputCount, int[] outputIds, ref double result, double[] outputs)
	{
		int i = 0;
		double baseRate = 0.0;
		double temperatureFactor = 0.0;
		double typeFactor = 0.0;
		double fractionFactor = 0.0;
		double concentrationFactor = 0.0;
		double gradeFactor = 0.0;
		double modeFactor = 0.0;
		i = 0;
		// Here secondary id 54 feeds the shared Frequency and secondary id 6 feeds Fraction, not
		// Parameter62.
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 60)
			{
				ModeCode = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 52)
			{
				Temperature = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 54)
			{
				Frequency = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 6)
			{
				Fraction = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 62)
			{
				Grade = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 45)
			{
				Environment = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 0)
			{
				Quantity = secondaryReadings[i].Level;
			}
			i++;
		}
		i = 0;
		// Primary id 110 goes to Concentration3 here, while CalculateRateOutput stores the same id
		// in Frequency.
		while (i < primaryCount)
		{
			if (primaryIds[i] == 110)
			{
				Concentration3 = primaryReadings[i].Weight;
			}
			i++;
		}
		baseRate = 0.00074;
		temperatureFactor = -2114.0 * (1.0 / (Temperature + 273.0) - 0.0033557);
		temperatureFactor = Math.Exp(temperatureFactor);
		fractionFactor = 0.045 * Math.Exp(3.1 * Fraction);
		// Only codes 377 and 368 set modeFactor. Any other ModeCode leaves it at 0.0, which zeroes
		// result unless mode is 1.
		if (ModeCode == 377)
		{
			modeFactor = 1.5;
		}
		if (ModeCode == 368)
		{
			modeFactor = 0.7;
		}
		// The threshold here is 0.1, slightly below the 0.1001 used in CalculateRateOutput.
		if (Concentration3 <= 0.1)
		{
			concentrationFactor = 0.43;
		}
		else if (Concentration3 > 0.1)
		{
			concentrationFactor = Math.Pow(Concentration3, 0.37);
		}
		// These lookups take the code as an argument rather than reading the shared fields, though
		// the values passed are the fields just loaded.
		gradeFactor = GetGradeMultiplier(Grade);
		typeFactor = GetTypeMultiplier(Environment);
		// Mode 1 also neutralises modeFactor here, so an unlisted ModeCode no longer zeroes
		// result.
		if (mode == 1)
		{
			typeFactor = 1.0;
			gradeFactor = 1.0;
			modeFactor = 1.0;
		}
		i = 0;
		while (i < outputCount)
		{
			if (outputIds[i] == 7)
			{
				outputs[i] = temperatureFactor;
			}
			if (outputIds[i] == 9)
			{
				outputs[i] = fractionFactor;
			}
			if (outputIds[i] == 16)
			{
				outputs[i] = concentrationFactor;
			}
			if (outputIds[i] == 6)
			{
				outputs[i] = gradeFactor;
			}
			if (outputIds[i] == 5)
			{
				outputs[i] = typeFactor;
			}
			if (outputIds[i] == 11)
			{
				outputs[i] = modeFactor;
			}
			if (outputIds[i] == 4)
			{
				outputs[i] = Scale * baseRate;
			}
			i++;
		}
		// Example: mode 1, Temperature 25, Fraction 0.5, Concentration3 1, Quantity 1 and Scale 1
		// give 0.00074 × 1 × 0.212 × 1 ≈ 1.57e-4.
		result = (double)Quantity * Scale * baseRate * temperatureFactor * fractionFactor * concentrationFactor * modeFactor * gradeFactor * typeFactor;
		return 1;
	}

	/// <summary>
	/// Unlike GetClassFactor, this table accepts grade 260 and gives it 8.0.
	/// </summary>
	private static double GetGradeMultiplier(int grade)
	{
		double result = 1.0;
		if (grade == 257)
		{
			result = 0.7;
		}
		else if (grade == 258)
		{
			result = 1.0;
		}
		else if (grade == 259)
		{
			result = 2.4;
		}
		else if (grade == 245)
		{
			result = 5.5;
		}
		else if (grade == 260)
		{
			result = 8.0;
		}
		return result;
	}

	/// <summary>
	/// Unlisted environment codes return the default 1.0.
	/// </summary>
	private static double GetTypeMultiplier(int environment)
	{
		double result = 1.0;
		if (environment == 236)
		{
			result = 1.0;
		}
		else if (environment == 237)
		{
			result = 6.0;
		}
		else if (environment == 238)
		{
			result = 9.0;
		}
		else if (environment == 241)
		{
			result = 9.0;
		}
		else if (environment == 242)
		{
			result = 19.0;
		}
		else if (environment == 230)
		{
			result = 13.0;
		}
		else if (environment == 231)
		{
			result = 29.0;
		}
		else if (environment == 233)
		{
			result = 20.0;
		}
		else if (environment == 234)
		{
			result = 43.0;
		}
		else if (environment == 232)
		{
			result = 24.0;
		}
		else if (environment == 243)
		{
			result = 0.5;
		}
		else if (environment == 239)
		{
			result = 14.0;
		}
		else if (environment == 240)
		{
			result = 32.0;
		}
		else if (environment == 235)
		{
			result = 320.0;
		}
		return result;
	}

	/// <summary>
	/// Chooses a base rate from the ranges of Parameter48 and Frequency, then multiplies it by
	/// temperature, mode, gas, quality and size factors. Returns 1.
	/// </summary>
	private static int CalculateThicknessOutput(int mode, int option, int primaryCount, int[] primaryIds, Reading[] primaryReadings, int secondaryCount, int[] secondaryIds, Reading[] secondaryReadings, int outputCount, int[] outputIds, ref double result, double[] outputs)
	{
		int i = 0;
		double baseRate = 0.0;
		double temperatureFactor = 0.0;
		double sizeFactor = 0.0;
		double modeFactor = 0.0;
		double qualityFactor = 0.0;
		double gasFactor = 0.0;
		i = 0;
		while (i < secondaryCount)
		{
			if (secondaryIds[i] == 52)
			{
				Temperature = secondaryReadings[i].Weight;
			}
			else if (secondaryIds[i] == 62)
			{
				Grade = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 70)
			{
				ModeCode = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 45)
			{
				Environment = secondaryReadings[i].Level;
			}
			else if (secondaryIds[i] == 0)
			{
				Quantity = secondaryReadings[i].Level;
			}
			i++;
		}
		i = 0;
		while (i < primaryCount)
		{
			if (primaryIds[i] == 113)
			{
				Parameter48 = primaryReadings[i].Weight;
			}
			else if (primaryIds[i] == 114)
			{
				GasCode = primaryReadings[i].Level;
			}
			else if (primaryIds[i] == 119)
			{
				Frequency = primaryReadings[i].Weight;
			}
			i++;
		}
		// Inputs outside both ranges leave baseRate at 0.0. For example, Parameter48 = 3 with
		// Frequency 0.5 gives result 0. Example in range: Parameter48 = 4 and Frequency = 1 give
		// 0.0093 × e^(1.716 + 0.486) ≈ 0.084.
		if (Parameter48 <= 10.0 && Parameter48 >= 1.0 && Frequency < 0.1)
		{
			baseRate = 0.052;
		}
		else if (Parameter48 <= 10.0 && Parameter48 >= 4.0 && Frequency <= 6.0 && Frequency >= 0.1)
		{
			baseRate = 0.0093 * Math.Exp(Parameter48 * 0.429 + 0.486 * Frequency);
		}
		// GetTemperatureFactor reads the Temperature loaded from secondary id 52 above.
		temperatureFactor = GetTemperatureFactor();
		if (ModeCode == 389)
		{
			modeFactor = 4.0;
		}
		else
		{
			modeFactor = 1.0;
		}
		// Gas codes 386–388 map to 2, 1 and 4. An unlisted code leaves gasFactor at 0.0, which
		// mode 1 does not reset.
		if (GasCode == 387)
		{
			gasFactor = 1.0;
		}
		else if (GasCode == 386)
		{
			gasFactor = 2.0;
		}
		else if (GasCode == 388)
		{
			gasFactor = 4.0;
		}
		qualityFactor = GetQualityMultiplier();
		sizeFactor = GetSizeFactor2();
		// Mode 1 neutralises size, quality and mode factors but keeps gasFactor and
		// temperatureFactor.
		if (mode == 1)
		{
			sizeFactor = 1.0;
			qualityFactor = 1.0;
			modeFactor = 1.0;
		}
		i = 0;
		while (i < outputCount)
		{
			if (outputIds[i] == 7)
			{
				outputs[i] = temperatureFactor;
			}
			if (outputIds[i] == 11)
			{
				outputs[i] = modeFactor;
			}
			if (outputIds[i] == 15)
			{
				outputs[i] = gasFactor;
			}
			if (outputIds[i] == 6)
			{
				outputs[i] = qualityFactor;
			}
			if (outputIds[i] == 5)
			{
				outputs[i] = sizeFactor;
			}
			if (outputIds[i] == 4)
			{
				outputs[i] = Scale * baseRate;
			}
			i++;
		}
		// Example: mode 1, baseRate 0.052, Temperature 25 (factor 1), GasCode 386, Quantity 1 and
		// Scale 1 give 0.052 × 2 = 0.104.
		result = (double)Quantity * Scale * baseRate * temperatureFactor * modeFactor * gasFactor * qualityFactor * sizeFactor;
		return 1;
	}

	/// <summary>
	/// The factor is exactly 1 at Temperature 25 and about 3.96 at 55, since −4485 × (1/328 −
	/// 1/298) ≈ 1.377.
	/// </summary>
	private static double GetTemperatureFactor()
	{
		return Math.Exp(-4485.0 * (1.0 / (Temperature + 273.0) - 1.0 / 298.0));
	}

	/// <summary>
	/// Same codes and values as GetClassFactor. Grade 260 falls to the 1.0 default.
	/// </summary>
	private static double GetQualityMultiplier()
	{
		double result = 1.0;
		if (Grade == 257)
		{
			result = 0.5;
		}
		else if (Grade == 258)
		{
			result = 1.0;
		}
		else if (Grade == 259)
		{
			result = 2.0;
		}
		else if (Grade == 245)
		{
			result = 5.0;
		}
		return result;
	}
}
