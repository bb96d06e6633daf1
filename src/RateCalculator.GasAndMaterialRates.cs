/*
 * Computes a rate for one item from keyed readings, through static methods that share state in
 * static fields of RateCalculator. Each Calculate method scans commonKeys/commonValues, and most
 * also scan partKeys/partValues. Matching Level or Weight values are copied into shared fields
 * such as Temperature, Grade, Environment and Quantity. The method then derives a base rate and
 * one or more multipliers, many from if-else lookup tables on those fields, writes chosen values
 * into factors by factor key, and sets rate to Quantity × Scale × baseRate × the multipliers. The
 * Validate methods load the same fields and return 0 with a message to reject, or 1 to accept.
 * Because the fields are static, a key missing from one call keeps an earlier call's value.
 */
using System;

internal partial class RateCalculator
{
	/// <summary>
	/// Maps the shared Environment code to a multiplier through an if-else chain, and any code not
	/// listed keeps the starting 1.0. Its table holds the same pairs as GetSizeCoefficient and
	/// GetSizeRateSimple, so a change to one of these tables does not reach the others.
	/// </summary>
	private static double GetSizeFactor2()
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
	/// Loads the shared fields that the calculations read, then checks them. It returns 1 to
	/// accept, or 0 to reject with message set. Because it writes the static fields, a later
	/// calculation call sees the values stored here unless that call's own keys overwrite them.
	/// </summary>
	private static int ValidateInputs(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, ref string message)
	{
		// When a key appears twice, the later entry wins, and absent keys leave the field as an
		// earlier call stored it. In this method ModeCode is taken from common key 70.
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 70)
			{
				ModeCode = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
		}
		// Part keys 113, 114 and 119 fill Parameter48, GasCode and Frequency. GasCode is stored
		// but not checked here.
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 113)
			{
				Parameter48 = partValues[i].Weight;
			}
			else if (partKeys[i] == 114)
			{
				GasCode = partValues[i].Level;
			}
			else if (partKeys[i] == 119)
			{
				Frequency = partValues[i].Weight;
			}
		}
		// Grade 260 is rejected before the range check, so the message names quality even when the
		// power/frequency pair is also out of range.
		if (Grade == 260)
		{
			message = " Invalid quality ";
			return 0;
		}
		// There are two accepted regions, bounds included: Parameter48 from 1 to 10 with Frequency
		// below 0.1, or Parameter48 from 4 to 10 with Frequency from 0.1 to 6. For example,
		// Parameter48 3 with Frequency 0.05 passes the first test, while Parameter48 3 with
		// Frequency 2 fails both and is rejected.
		int valid = 0;
		if (Parameter48 <= 10.0 && Parameter48 >= 1.0 && Frequency < 0.1)
		{
			valid = 1;
		}
		else if (Parameter48 <= 10.0 && Parameter48 >= 4.0 && Frequency <= 6.0 && Frequency >= 0.1)
		{
			valid = 1;
		}
		if (valid == 0)
		{
			message = " Invalid power/frequency combination ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Uses a fixed base rate times an exponential temperature factor and table-driven quality and
	/// environment multipliers, then sets rate to Quantity × Scale × their product. For each index
	/// i, factorKeys[i] picks which value goes into factors[i], so factors must hold at least
	/// factorCount entries. Indexes whose key matches nothing keep their old contents. No part keys
	/// are read, and the method returns 1.
	/// </summary>
	private static int CalculateRateWithTemperature(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double temperatureFactor = 0.0;
		double environmentFactor = 0.0;
		double qualityFactor = 0.0;
		// Only Temperature, Grade, Environment and Quantity are loaded here; other shared fields
		// keep whatever an earlier call stored.
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
		}
		baseRate = 0.0083;
		// The bracket is zero, and the factor exactly 1, where 1/(Temperature + 273) equals the
		// subtracted constant. A higher Temperature makes the bracket negative, and the negative
		// coefficient then turns the exponent positive, so the factor rises above 1.
		temperatureFactor = -2483.0 * (1.0 / (Temperature + 273.0) - 0.0033557);
		temperatureFactor = Math.Exp(temperatureFactor);
		qualityFactor = RateCalculator.GetQualityFactor2();
		environmentFactor = RateCalculator.GetSizeRate();
		// With useBaseFactors equal to 1, the quality and environment multipliers are forced to 1
		// in both the rate and the reported factors, leaving the base rate and temperature factor.
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
			qualityFactor = 1.0;
		}
		// The key checks are separate ifs, so each key is tested on its own. Key 4 reports Scale ×
		// baseRate rather than baseRate alone, matching how the two enter the rate.
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorKeys[i] == 6)
			{
				factors[i] = qualityFactor;
			}
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)Quantity * RateCalculator.Scale * baseRate * temperatureFactor * qualityFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// Maps Grade to a multiplier, and unlisted grades give 1.0. Grade 260 has its own value here
	/// even though the validators reject it. The pairs match GetQualityLoad and
	/// GetQualityMultiplier2.
	/// </summary>
	private static double GetQualityFactor2()
	{
		double result = 1.0;
		if (Grade == 257)
		{
			result = 0.7;
		}
		else if (Grade == 258)
		{
			result = 1.0;
		}
		else if (Grade == 259)
		{
			result = 2.4;
		}
		else if (Grade == 245)
		{
			result = 5.5;
		}
		else if (Grade == 260)
		{
			result = 8.0;
		}
		return result;
	}

	/// <summary>
	/// This Environment table has larger values than GetSizeCoefficient and holds the same pairs as
	/// GetSizeLoad. Unlisted codes give 1.0.
	/// </summary>
	private static double GetSizeRate()
	{
		double result = 1.0;
		if (Environment == 236)
		{
			result = 1.0;
		}
		else if (Environment == 237)
		{
			result = 6.0;
		}
		else if (Environment == 238)
		{
			result = 9.0;
		}
		else if (Environment == 241)
		{
			result = 9.0;
		}
		else if (Environment == 242)
		{
			result = 19.0;
		}
		else if (Environment == 230)
		{
			result = 13.0;
		}
		else if (Environment == 231)
		{
			result = 29.0;
		}
		else if (Environment == 233)
		{
			result = 20.0;
		}
		else if (Environment == 234)
		{
			result = 43.0;
		}
		else if (Environment == 232)
		{
			result = 24.0;
		}
		else if (Environment == 243)
		{
			result = 0.5;
		}
		else if (Environment == 239)
		{
			result = 14.0;
		}
		else if (Environment == 240)
		{
			result = 32.0;
		}
		else if (Environment == 235)
		{
			result = 320.0;
		}
		return result;
	}

	/// <summary>
	/// Combines a base rate that is exponential in Parameter48 and Frequency with phase, mode, gas,
	/// quality and environment factors. GetPhaseFactor2 and GetModeFactor read the shared fields
	/// this method has just loaded (Parameter64, Parameter63, MountType, Temperature, ModeCode,
	/// Diameter), so both loading loops must run before those calls. The method returns 1.
	/// </summary>
	private static int CalculateRateWithGas(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double phaseFactor = 0.0;
		double environmentFactor = 0.0;
		double modeFactor = 0.0;
		double gasFactor = 0.0;
		double qualityFactor = 0.0;
		// Here ModeCode comes from common key 65, Diameter from key 79 and Parameter64 from key
		// 63.
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 65)
			{
				ModeCode = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 79)
			{
				Diameter = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 63)
			{
				Parameter64 = commonValues[i].Weight;
				continue;
			}
		}
		// Frequency is taken from part key 115 here. Parameter63 and MountType are filled for
		// GetPhaseFactor2.
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 113)
			{
				Parameter48 = partValues[i].Weight;
			}
			else if (partKeys[i] == 114)
			{
				GasCode = partValues[i].Level;
			}
			else if (partKeys[i] == 112)
			{
				Parameter63 = partValues[i].Weight;
			}
			else if (partKeys[i] == 122)
			{
				MountType = partValues[i].Level;
			}
			else if (partKeys[i] == 115)
			{
				Frequency = partValues[i].Weight;
			}
		}
		// Temperatures of 100 or less are raised to exactly 100 in the shared field itself. The
		// clamped value therefore stays in Temperature for any later call that does not reload key
		// 52.
		if (Temperature <= 100.0)
		{
			Temperature = 100.0;
		}
		// With Parameter48 and Frequency both 0 the base rate is 0.032. Each unit of Parameter48
		// multiplies it by exp(0.354), about 1.42.
		baseRate = 0.032 * Math.Exp(Parameter48 * 0.354 + 0.00558 * Frequency);
		phaseFactor = RateCalculator.GetPhaseFactor2();
		modeFactor = RateCalculator.GetModeFactor();
		// Any GasCode other than 386, 387 or 388 leaves gasFactor at 0, which makes the whole rate
		// 0.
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
		qualityFactor = RateCalculator.GetQualityCoefficient();
		environmentFactor = RateCalculator.GetSizeCoefficient();
		// Here useBaseFactors also resets the mode factor, but the phase and gas factors stay in
		// the product.
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
			qualityFactor = 1.0;
			modeFactor = 1.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 7)
			{
				factors[i] = phaseFactor;
			}
			if (factorKeys[i] == 11)
			{
				factors[i] = modeFactor;
			}
			if (factorKeys[i] == 15)
			{
				factors[i] = gasFactor;
			}
			if (factorKeys[i] == 6)
			{
				factors[i] = qualityFactor;
			}
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)Quantity * RateCalculator.Scale * baseRate * phaseFactor * modeFactor * gasFactor * qualityFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// Forms the ratio Parameter64 / Parameter63 and applies an exponential in Temperature whose
	/// coefficients depend on MountType. Up to 0.4, the result is a fixed coefficient (0.1 or 0.38)
	/// times the exponential; above 0.4, the coefficient scales with ratio − 0.35. A MountType
	/// other than 384 or 385 leaves the result at 0. Example: ratio 0.5 with MountType 385 and a
	/// zero bracket gives 2 × 0.15 × 1 = 0.3.
	/// </summary>
	private static double GetPhaseFactor2()
	{
		double phaseFactor = 0.0;
		double ratio = RateCalculator.Parameter64 / RateCalculator.Parameter63;
		// Ratios above 0.55 are replaced by this constant before the branch tests.
		if (ratio > 0.55)
		{
			ratio = 0.550000011920929;
		}
		if (ratio <= 0.4000000059604645)
		{
			if (RateCalculator.MountType == 385)
			{
				phaseFactor = -2903.0 * (1.0 / (Temperature + 273.0) - 0.002680965147453083);
				phaseFactor = 0.1 * Math.Exp(phaseFactor);
			}
			else if (RateCalculator.MountType == 384)
			{
				phaseFactor = -5794.0 * (1.0 / (Temperature + 273.0) - 0.002680965147453083);
				phaseFactor = 0.38 * Math.Exp(phaseFactor);
			}
		}
		else if (ratio > 0.4000000059604645 && ratio <= 0.55)
		{
			if (RateCalculator.MountType == 385)
			{
				phaseFactor = -2903.0 * (1.0 / (Temperature + 273.0) - 0.002680965147453083);
				phaseFactor = 2.0 * (ratio - 0.35) * Math.Exp(phaseFactor);
			}
			else if (RateCalculator.MountType == 384)
			{
				phaseFactor = -5794.0 * (1.0 / (Temperature + 273.0) - 0.002680965147453083);
				phaseFactor = 7.55 * (ratio - 0.35) * Math.Exp(phaseFactor);
			}
		}
		return phaseFactor;
	}

	/// <summary>
	/// ModeCode 389 gives a flat 7.6. Code 390 makes the factor linear in Diameter, 6 × Diameter +
	/// 0.4, clamped at both ends. Other codes give 1.0.
	/// </summary>
	private static double GetModeFactor()
	{
		double result = 1.0;
		if (ModeCode == 389)
		{
			result = 7.6;
		}
		else if (ModeCode == 390)
		{
			// Diameter 0.1 gives 0.06 × 10 + 0.4 = 1.0. The clamps equal the formula's own values
			// at their bounds (0.46 at 0.01, 2.2 at 0.3), so the curve has no jumps.
			result = 0.06 * RateCalculator.Diameter * 100.0 + 0.4;
			if (RateCalculator.Diameter <= 0.01)
			{
				result = 0.46;
			}
			if (RateCalculator.Diameter >= 0.3)
			{
				result = 2.2;
			}
		}
		return result;
	}

	/// <summary>
	/// Unlike the other grade tables, any Grade other than 257, 258 and 259 falls into the else
	/// branch and gets 5.0, including Grade 260 and codes never set.
	/// </summary>
	private static double GetQualityCoefficient()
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
		else
		{
			result = 5.0;
		}
		return result;
	}

	/// <summary>
	/// Holds the same Environment pairs as GetSizeFactor2 and GetSizeRateSimple, and unlisted codes
	/// give 1.0.
	/// </summary>
	private static double GetSizeCoefficient()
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
	/// Loads the same common and part keys as CalculateRateWithGas into the shared fields. It then
	/// rejects only Grade 260, with a message and a 0 result, and otherwise returns 1. There is no
	/// range check and no Temperature clamp here.
	/// </summary>
	private static int ValidateWithQuality(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, ref string message)
	{
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 65)
			{
				ModeCode = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 79)
			{
				Diameter = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 63)
			{
				Parameter64 = commonValues[i].Weight;
				continue;
			}
		}
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 113)
			{
				Parameter48 = partValues[i].Weight;
			}
			else if (partKeys[i] == 114)
			{
				GasCode = partValues[i].Level;
			}
			else if (partKeys[i] == 112)
			{
				Parameter63 = partValues[i].Weight;
			}
			else if (partKeys[i] == 122)
			{
				MountType = partValues[i].Level;
			}
			else if (partKeys[i] == 115)
			{
				Frequency = partValues[i].Weight;
			}
		}
		if (Grade == 260)
		{
			message = " Invalid quality ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Combines a base rate chosen by material, an exponential temperature factor with coefficient
	/// −1925, a ModeCode table, and the quality and environment tables, then sets rate to Quantity
	/// × Scale × their product. ModeCode is read from common key 61 here. The mode codes it tests
	/// (368, 377 to 381) differ from those in GetModeFactor.
	/// </summary>
	private static int CalculateWithMode(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double temperatureFactor = 0.0;
		double environmentFactor = 0.0;
		double qualityFactor = 0.0;
		double modeFactor = 0.0;
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 61)
			{
				ModeCode = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
		}
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 111)
			{
				MaterialCode = partValues[i].Level;
			}
		}
		// A MaterialCode other than 295 or 296 leaves baseRate at 0, so both the rate and the
		// key-4 factor come out 0.
		if (MaterialCode == 295)
		{
			baseRate = 0.012;
		}
		else if (MaterialCode == 296)
		{
			baseRate = 0.0045;
		}
		temperatureFactor = -1925.0 * (1.0 / (Temperature + 273.0) - 0.0033557);
		temperatureFactor = Math.Exp(temperatureFactor);
		// An unlisted ModeCode leaves modeFactor at 0 rather than 1, which zeroes the rate unless
		// useBaseFactors is 1 and resets it to 1.
		if (ModeCode == 377)
		{
			modeFactor = 1.5;
		}
		else if (ModeCode == 368)
		{
			modeFactor = 0.7;
		}
		else if (ModeCode == 378)
		{
			modeFactor = 2.0;
		}
		else if (ModeCode == 379)
		{
			modeFactor = 4.0;
		}
		else if (ModeCode == 380)
		{
			modeFactor = 8.0;
		}
		else if (ModeCode == 381)
		{
			modeFactor = 10.0;
		}
		qualityFactor = RateCalculator.GetQualityLoad();
		environmentFactor = RateCalculator.GetSizeLoad();
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
			qualityFactor = 1.0;
			modeFactor = 1.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorKeys[i] == 6)
			{
				factors[i] = qualityFactor;
			}
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 11)
			{
				factors[i] = modeFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)Quantity * RateCalculator.Scale * baseRate * temperatureFactor * modeFactor * qualityFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// Holds the same Grade pairs as GetQualityFactor2, and unlisted grades give 1.0.
	/// </summary>
	private static double GetQualityLoad()
	{
		double result = 1.0;
		if (Grade == 257)
		{
			result = 0.7;
		}
		else if (Grade == 258)
		{
			result = 1.0;
		}
		else if (Grade == 259)
		{
			result = 2.4;
		}
		else if (Grade == 245)
		{
			result = 5.5;
		}
		else if (Grade == 260)
		{
			result = 8.0;
		}
		return result;
	}

	/// <summary>
	/// Holds the same Environment pairs as GetSizeRate, and unlisted codes give 1.0.
	/// </summary>
	private static double GetSizeLoad()
	{
		double result = 1.0;
		if (Environment == 236)
		{
			result = 1.0;
		}
		else if (Environment == 237)
		{
			result = 6.0;
		}
		else if (Environment == 238)
		{
			result = 9.0;
		}
		else if (Environment == 241)
		{
			result = 9.0;
		}
		else if (Environment == 242)
		{
			result = 19.0;
		}
		else if (Environment == 230)
		{
			result = 13.0;
		}
		else if (Environment == 231)
		{
			result = 29.0;
		}
		else if (Environment == 233)
		{
			result = 20.0;
		}
		else if (Environment == 234)
		{
			result = 43.0;
		}
		else if (Environment == 232)
		{
			result = 24.0;
		}
		else if (Environment == 243)
		{
			result = 0.5;
		}
		else if (Environment == 239)
		{
			result = 14.0;
		}
		else if (Environment == 240)
		{
			result = 32.0;
		}
		else if (Environment == 235)
		{
			result = 320.0;
		}
		return result;
	}

	/// <summary>
	/// Works like CalculateWithMode without a mode factor, using larger base rates for materials
	/// 295 and 296 (0.06 and 0.023). Any other material gives baseRate 0 and so a zero rate.
	/// </summary>
	private static int CalculateBasic(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double temperatureFactor = 0.0;
		double environmentFactor = 0.0;
		double qualityFactor = 0.0;
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
		}
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 111)
			{
				MaterialCode = partValues[i].Level;
			}
		}
		if (MaterialCode == 295)
		{
			baseRate = 0.06;
		}
		else if (MaterialCode == 296)
		{
			baseRate = 0.023;
		}
		temperatureFactor = -1925.0 * (1.0 / (Temperature + 273.0) - 0.003355704697986577);
		temperatureFactor = Math.Exp(temperatureFactor);
		// Quality and environment use the Simple tables, whose values differ from those used by
		// CalculateWithMode.
		qualityFactor = RateCalculator.GetQualityRateSimple();
		environmentFactor = RateCalculator.GetSizeRateSimple();
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
			qualityFactor = 1.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorKeys[i] == 6)
			{
				factors[i] = qualityFactor;
			}
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)Quantity * RateCalculator.Scale * baseRate * temperatureFactor * qualityFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// Grade 260 is not listed here, so it falls to the default 1.0, unlike the other grade tables.
	/// </summary>
	private static double GetQualityRateSimple()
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
	/// Holds the same Environment pairs as GetSizeCoefficient, and unlisted codes give 1.0.
	/// </summary>
	private static double GetSizeRateSimple()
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
	/// Loads the fields that CalculateBasic reads, including MaterialCode from part key 111, and
	/// rejects only Grade 260.
	/// </summary>
	private static int ValidateBasic(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, ref string message)
	{
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
		}
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 111)
			{
				MaterialCode = partValues[i].Level;
			}
		}
		if (Grade == 260)
		{
			message = " Invalid quality ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Prices a material from a table keyed by MaterialCode (part key 130), then scales it by a
	/// concentration factor from Concentration2 and an Environment cost table. No temperature or
	/// quality factor is used. Codes 493 and 494 compute the base rate from Length and Parameter48
	/// instead of a constant, and any code outside 439 to 494 leaves baseRate at 0.
	/// </summary>
	private static int CalculateMaterialCost(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double environmentFactor = 0.0;
		double concentrationFactor = 0.0;
		// Without continue, both ifs are tested on each entry, but since the keys differ at most
		// one matches.
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
			}
		}
		// MaterialCode and Parameter48 share fields with the other calculations but come from
		// different part keys here (130 and 140).
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 130)
			{
				MaterialCode = partValues[i].Level;
			}
			else if (partKeys[i] == 98)
			{
				Concentration2 = partValues[i].Weight;
			}
			else if (partKeys[i] == 140)
			{
				Parameter48 = partValues[i].Weight;
			}
			else if (partKeys[i] == 137)
			{
				Length = partValues[i].Weight;
			}
		}
		if (MaterialCode == 439)
		{
			baseRate = 5.0;
		}
		else if (MaterialCode == 440)
		{
			baseRate = 10.0;
		}
		else if (MaterialCode == 441)
		{
			baseRate = 9.6;
		}
		else if (MaterialCode == 442)
		{
			baseRate = 50.0;
		}
		else if (MaterialCode == 443)
		{
			baseRate = 260.0;
		}
		else if (MaterialCode == 444)
		{
			baseRate = 150.0;
		}
		else if (MaterialCode == 445)
		{
			baseRate = 140.0;
		}
		else if (MaterialCode == 446)
		{
			baseRate = 390.0;
		}
		else if (MaterialCode == 447)
		{
			baseRate = 140.0;
		}
		else if (MaterialCode == 448)
		{
			baseRate = 75.0;
		}
		else if (MaterialCode == 449)
		{
			baseRate = 100.0;
		}
		else if (MaterialCode == 450)
		{
			baseRate = 250.0;
		}
		else if (MaterialCode == 451)
		{
			baseRate = 51.0;
		}
		else if (MaterialCode == 452)
		{
			baseRate = 48.0;
		}
		else if (MaterialCode == 453)
		{
			baseRate = 850.0;
		}
		else if (MaterialCode == 454)
		{
			baseRate = 450.0;
		}
		else if (MaterialCode == 455)
		{
			baseRate = 490.0;
		}
		else if (MaterialCode == 456)
		{
			baseRate = 230.0;
		}
		else if (MaterialCode == 457)
		{
			baseRate = 43.0;
		}
		else if (MaterialCode == 458)
		{
			baseRate = 230.0;
		}
		else if (MaterialCode == 459)
		{
			baseRate = 66.0;
		}
		else if (MaterialCode == 460)
		{
			baseRate = 69.0;
		}
		else if (MaterialCode == 461)
		{
			baseRate = 93.0;
		}
		else if (MaterialCode == 462)
		{
			baseRate = 100.0;
		}
		else if (MaterialCode == 463)
		{
			baseRate = 18.0;
		}
		else if (MaterialCode == 464)
		{
			baseRate = 150.0;
		}
		else if (MaterialCode == 465)
		{
			baseRate = 190.0;
		}
		else if (MaterialCode == 466)
		{
			baseRate = 30.0;
		}
		else if (MaterialCode == 467)
		{
			baseRate = 9.0;
		}
		else if (MaterialCode == 468)
		{
			baseRate = 54.0;
		}
		else if (MaterialCode == 469)
		{
			baseRate = 150.0;
		}
		else if (MaterialCode == 470)
		{
			baseRate = 64.0;
		}
		else if (MaterialCode == 471)
		{
			baseRate = 19.0;
		}
		else if (MaterialCode == 472)
		{
			baseRate = 110.0;
		}
		else if (MaterialCode == 473)
		{
			baseRate = 120.0;
		}
		else if (MaterialCode == 474)
		{
			baseRate = 150.0;
		}
		else if (MaterialCode == 475)
		{
			baseRate = 610.0;
		}
		else if (MaterialCode == 476)
		{
			baseRate = 29.0;
		}
		else if (MaterialCode == 477)
		{
			baseRate = 30.0;
		}
		else if (MaterialCode == 478)
		{
			baseRate = 28.0;
		}
		else if (MaterialCode == 479)
		{
			baseRate = 15.0;
		}
		else if (MaterialCode == 480)
		{
			baseRate = 38.0;
		}
		else if (MaterialCode == 481)
		{
			baseRate = 37.0;
		}
		else if (MaterialCode == 482)
		{
			baseRate = 140.0;
		}
		else if (MaterialCode == 483)
		{
			baseRate = 79.0;
		}
		else if (MaterialCode == 484)
		{
			baseRate = 57.0;
		}
		else if (MaterialCode == 485)
		{
			baseRate = 15.0;
		}
		else if (MaterialCode == 486)
		{
			baseRate = 130.0;
		}
		else if (MaterialCode == 487)
		{
			baseRate = 120.0;
		}
		else if (MaterialCode == 488)
		{
			baseRate = 280.0;
		}
		else if (MaterialCode == 489)
		{
			baseRate = 70.0;
		}
		else if (MaterialCode == 490)
		{
			baseRate = 220.0;
		}
		else if (MaterialCode == 491)
		{
			baseRate = 65.0;
		}
		else if (MaterialCode == 492)
		{
			baseRate = 230.0;
		}
		else if (MaterialCode == 493)
		{
			// Length 10 and Parameter48 1000 give 5 + 0.46 + 29 = 34.46.
			baseRate = 0.5 * RateCalculator.Length + 0.00046 * RateCalculator.Parameter48 + 29.0;
		}
		else if (MaterialCode == 494)
		{
			// Parameter48 1 and Length 2 give 2.94 × 2 + 16 = 21.88.
			baseRate = 2.94 * RateCalculator.Parameter48 * RateCalculator.Length + 16.0;
		}
		// The factor is 10 at or below 1. Between 1 and 3 it falls with Concentration2 to the
		// power −2.1, about 2.33 at 2. From 3 up it is 1; the formula gives about 0.996 at 3, so
		// the step there is small.
		if (RateCalculator.Concentration2 <= 1.0)
		{
			concentrationFactor = 10.0;
		}
		else if (RateCalculator.Concentration2 > 1.0 && RateCalculator.Concentration2 < 3.0)
		{
			concentrationFactor = 10.0 * Math.Pow(RateCalculator.Concentration2, -2.1);
		}
		else if (RateCalculator.Concentration2 >= 3.0)
		{
			concentrationFactor = 1.0;
		}
		environmentFactor = RateCalculator.GetSizeCost();
		// Only the environment factor is reset by useBaseFactors here; the concentration factor
		// always applies.
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 17)
			{
				factors[i] = concentrationFactor;
			}
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)Quantity * RateCalculator.Scale * baseRate * concentrationFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// An Environment cost table with its own values, from 0.2 for code 243 up to 1000 for code
	/// 235. Unlisted codes give 1.0.
	/// </summary>
	private static double GetSizeCost()
	{
		double result = 1.0;
		if (Environment == 236)
		{
			result = 0.5;
		}
		else if (Environment == 237)
		{
			result = 1.0;
		}
		else if (Environment == 238)
		{
			result = 14.0;
		}
		else if (Environment == 241)
		{
			result = 8.0;
		}
		else if (Environment == 242)
		{
			result = 24.0;
		}
		else if (Environment == 230)
		{
			result = 5.0;
		}
		else if (Environment == 231)
		{
			result = 8.0;
		}
		else if (Environment == 233)
		{
			result = 6.0;
		}
		else if (Environment == 234)
		{
			result = 12.0;
		}
		else if (Environment == 232)
		{
			result = 40.0;
		}
		else if (Environment == 243)
		{
			result = 0.2;
		}
		else if (Environment == 239)
		{
			result = 22.0;
		}
		else if (Environment == 240)
		{
			result = 57.0;
		}
		else if (Environment == 235)
		{
			result = 1000.0;
		}
		return result;
	}

	/// <summary>
	/// The base rate starts at 11 and grows geometrically in Length (×1.00001 per unit, part key
	/// 138) and Parameter48 (×1.1 per unit, part key 141). Rate is then Quantity × Scale × baseRate
	/// × the environment factor. For example, Length 0 and Parameter48 2 give 11 × 1.21 = 13.31.
	/// </summary>
	private static int CalculateLinearRate(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double environmentFactor = 0.0;
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
			}
			else if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
			}
		}
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 138)
			{
				Length = partValues[i].Weight;
			}
			else if (partKeys[i] == 141)
			{
				Parameter48 = partValues[i].Weight;
			}
		}
		baseRate = 11.0 * Math.Pow(1.00001, Length) * Math.Pow(1.1, Parameter48);
		environmentFactor = RateCalculator.GetSizeLinearFactor();
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)RateCalculator.Quantity * RateCalculator.Scale * baseRate * environmentFactor;
		return 1;
	}

	/// <summary>
	/// An Environment table with values of its own, from about 0.05 for code 243 to 500 for code
	/// 235. Unlisted codes give 1.0.
	/// </summary>
	private static double GetSizeLinearFactor()
	{
		double result = 1.0;
		if (Environment == 236)
		{
			result = 0.5;
		}
		else if (Environment == 237)
		{
			result = 1.5;
		}
		else if (Environment == 238)
		{
			result = 7.0;
		}
		else if (Environment == 241)
		{
			result = 3.0;
		}
		else if (Environment == 242)
		{
			result = 10.0;
		}
		else if (Environment == 230)
		{
			result = 5.0;
		}
		else if (Environment == 231)
		{
			result = 7.0;
		}
		else if (Environment == 233)
		{
			result = 6.0;
		}
		else if (Environment == 234)
		{
			result = 9.0;
		}
		else if (Environment == 232)
		{
			result = 20.0;
		}
		else if (Environment == 243)
		{
			result = 0.05000000074505806;
		}
		else if (Environment == 239)
		{
			result = 11.0;
		}
		else if (Environment == 240)
		{
			result = 33.0;
		}
		else if (Environment == 235)
		{
			result = 500.0;
		}
		return result;
	}

	/// <summary>
	/// Grade2 (part key 151) selects both the base rate and a grade factor. Codes 508 and 509 use
	/// the power law 19 × Parameter48^0.73 × Length^0.2, code 510 a flat 18, and 509 is further
	/// multiplied by 5.4. Any other Grade2 leaves both values at 0, so the rate is 0. Efficiency is
	/// read from common key 77 as a Weight.
	/// </summary>
	private static int CalculateShapeRate(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double environmentFactor = 0.0;
		double efficiencyFactor = 0.0;
		double gradeFactor = 0.0;
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 77)
			{
				Efficiency = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
		}
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 139)
			{
				Length = partValues[i].Weight;
			}
			else if (partKeys[i] == 142)
			{
				Parameter48 = partValues[i].Weight;
			}
			else if (partKeys[i] == 151)
			{
				Grade2 = partValues[i].Level;
			}
		}
		if (Grade2 == 508 || Grade2 == 509)
		{
			// Parameter48 1 and Length 1 give 19, and a zero Length gives 0.
			baseRate = 19.0 * Math.Pow(Parameter48, 0.73) * Math.Pow(Length, 0.2);
		}
		else if (Grade2 == 510)
		{
			baseRate = 18.0;
		}
		// Efficiency 1 gives 1.0 and Efficiency 0 gives 0.44, linear in between.
		efficiencyFactor = 0.44 + 0.56 * Efficiency;
		if (Grade2 == 508)
		{
			gradeFactor = 1.0;
		}
		else if (Grade2 == 510)
		{
			gradeFactor = 1.0;
		}
		else if (Grade2 == 509)
		{
			gradeFactor = 5.4;
		}
		environmentFactor = RateCalculator.GetShapeFactor();
		// Only the environment factor is reset by useBaseFactors; the efficiency and grade factors
		// stay in the product.
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 29)
			{
				factors[i] = efficiencyFactor;
			}
			if (factorKeys[i] == 44)
			{
				factors[i] = gradeFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)Quantity * RateCalculator.Scale * baseRate * efficiencyFactor * gradeFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// An Environment table with values of its own, from 0.5 for code 243 up to 2000 for code 235.
	/// Unlisted codes give 1.0.
	/// </summary>
	private static double GetShapeFactor()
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
			result = 4.0;
		}
		else if (Environment == 241)
		{
			result = 15.0;
		}
		else if (Environment == 242)
		{
			result = 47.0;
		}
		else if (Environment == 230)
		{
			result = 10.0;
		}
		else if (Environment == 231)
		{
			result = 16.0;
		}
		else if (Environment == 233)
		{
			result = 12.0;
		}
		else if (Environment == 234)
		{
			result = 23.0;
		}
		else if (Environment == 232)
		{
			result = 80.0;
		}
		else if (Environment == 243)
		{
			result = 0.5;
		}
		else if (Environment == 239)
		{
			result = 43.0;
		}
		else if (Environment == 240)
		{
			result = 133.0;
		}
		else if (Environment == 235)
		{
			result = 2000.0;
		}
		return result;
	}

	/// <summary>
	/// Combines a fixed base rate of 0.0022 with an exponential temperature factor (coefficient
	/// −3082), a power of Parameter66 (part key 121), a stress factor from Parameter62 (common key
	/// 6), and quality and environment factors. Rate is Quantity × Scale × all of these.
	/// </summary>
	private static int CalculateSaturated(int useBaseFactors, int option, int partCount, int[] partKeys, Reading[] partValues, int commonCount, int[] commonKeys, Reading[] commonValues, int factorCount, int[] factorKeys, ref double rate, double[] factors)
	{
		double baseRate = 0.0;
		double temperatureFactor = 0.0;
		double parameterFactor = 0.0;
		double stressFactor = 0.0;
		double qualityFactor = 0.0;
		double environmentFactor = 0.0;
		for (int i = 0; i < commonCount; i++)
		{
			if (commonKeys[i] == 52)
			{
				Temperature = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 6)
			{
				Parameter62 = commonValues[i].Weight;
				continue;
			}
			if (commonKeys[i] == 62)
			{
				Grade = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 45)
			{
				Environment = commonValues[i].Level;
				continue;
			}
			if (commonKeys[i] == 0)
			{
				Quantity = commonValues[i].Level;
				continue;
			}
		}
		for (int i = 0; i < partCount; i++)
		{
			if (partKeys[i] == 121)
			{
				Parameter66 = partValues[i].Weight;
			}
		}
		baseRate = 0.0022;
		temperatureFactor = -3082.0 * (1.0 / (Temperature + 273.0) - 0.003355704697986577);
		temperatureFactor = Math.Exp(temperatureFactor);
		// Parameter66 of 32 gives 32^0.4 = 4, and 0 gives 0.
		parameterFactor = Math.Pow(Parameter66, 0.4);
		// At or below 0.3 the factor is fixed at 0.1. Above that it is Parameter62^1.9, about
		// 0.1015 just over 0.3 and 1 at 1.0, so the switch is nearly continuous.
		if (RateCalculator.Parameter62 <= 0.30000001192092896)
		{
			stressFactor = 0.1;
		}
		else if (RateCalculator.Parameter62 > 0.30000001192092896)
		{
			stressFactor = Math.Pow(Parameter62, 1.9);
		}
		qualityFactor = RateCalculator.GetQualityMultiplier2();
		// environmentFactor comes from GetActivationEnergy and, like qualityFactor, is set to 1
		// when useBaseFactors is 1.
		environmentFactor = RateCalculator.GetActivationEnergy();
		if (useBaseFactors == 1)
		{
			environmentFactor = 1.0;
			qualityFactor = 1.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorKeys[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorKeys[i] == 6)
			{
				factors[i] = qualityFactor;
			}
			if (factorKeys[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorKeys[i] == 13)
			{
				factors[i] = parameterFactor;
			}
			if (factorKeys[i] == 9)
			{
				factors[i] = stressFactor;
			}
			if (factorKeys[i] == 4)
			{
				factors[i] = RateCalculator.Scale * baseRate;
			}
		}
		rate = (double)RateCalculator.Quantity * RateCalculator.Scale * baseRate * temperatureFactor * parameterFactor * stressFactor * qualityFactor * environmentFactor;
		return 1;
	}

	/// <summary>
	/// Holds the same Grade pairs as GetQualityFactor2 and GetQualityLoad, and unlisted grades give
	/// 1.0.
	/// </summary>
	private static double GetQualityMultiplier2()
	{
		double result = 1.0;
		if (Grade == 257)
		{
			result = 0.7;
		}
		else if (Grade == 258)
		{
			result = 1.0;
		}
		else if (Grade == 259)
		{
			result = 2.4;
		}
		else if (Grade == 245)
		{
			result = 5.5;
		}
		else if (Grade == 260)
		{
			result = 8.0;
		}
		return result;
	}
}
