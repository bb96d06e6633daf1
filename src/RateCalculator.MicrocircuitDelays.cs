/*
 * Scores microcircuit inputs in four models that differ in how Coefficient is chosen: gate-count
 * bands, fan-out by material, transistor-count bands, and segment-count bands with a mode
 * multiplier. Every method first copies coded readings from the param and item arrays into static
 * members of the class, so those values are shared between methods and outlive each call. The
 * validators read the same codes and return 0 with a message on the first failed check, or 1. The
 * calculators derive a temperature, environment, package and moisture factor plus an Allowance,
 * write the requested ones into factors, and multiply them into failureRate.
 */
using System;

internal partial class RateCalculator
{
	/// <summary>
	/// Checks the pin counts of a part described by item codes 103, 99, 98, 94, 97, 157 and 96,
	/// plus the param codes below. Only ActivePinCount, MaxActivePins and PackageType affect the
	/// result. The other readings are just stored in shared static members.
	/// </summary>
	private static int ValidateTopologyPins(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, ref string message)
	{
		// Each code is matched against the whole array, so if a code appears twice the later entry
		// wins. A code that is missing leaves its member with whatever value an earlier call
		// stored.
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 50)
			{
				Bias = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		// Level readings are whole-number codes or counts, and Weight readings are real values
		// such as Temperature and Density. Mixing them up would store the wrong field of the
		// Reading.
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 103)
			{
				Kind = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
			else if (itemCodes[i] == 97)
			{
				FanOut = itemValues[i].Level;
			}
			else if (itemCodes[i] == 157)
			{
				MaterialCode = itemValues[i].Level;
			}
			else if (itemCodes[i] == 96)
			{
				Offset = itemValues[i].Level;
			}
		}
		// A count equal to MaxActivePins passes; only a count strictly greater than it is
		// rejected.
		if (ActivePinCount > MaxActivePins)
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		// For the nine listed package codes, the pin count must also lie between 3 and 5000
		// inclusive. For example, PackageType 297 with 2 active pins fails here even when
		// MaxActivePins allows it. Other package codes skip this range test.
		if ((PackageType == 298 || PackageType == 301 || PackageType == 302 || PackageType == 299 || PackageType == 300 || PackageType == 297 || PackageType == 303 || PackageType == 304 || PackageType == 305) && (ActivePinCount < 3 || ActivePinCount > 5000))
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Gate-count model. Coefficient comes from banded GateCount (item 158), and ActivationEnergy
	/// comes from Kind. The shared factor helpers and formula then produce failureRate. It always
	/// returns 1, so range checks belong to ValidateGateTopology, which reads the same codes.
	/// </summary>
	private static int CalculateDelayRegular(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, int factorCount, int[] factorCodes, ref double failureRate, double[] factors)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 103)
			{
				Kind = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
			else if (itemCodes[i] == 158)
			{
				GateCount = itemValues[i].Level;
			}
		}
		// Kinds 279, 280, 269 and 278 use the higher table. For example, 5000 gates give 0.08 here
		// but 0.02 for other kinds. A GateCount below 1 matches no band in either table, so
		// Coefficient keeps its previous value.
		if (Kind == 279 || Kind == 280 || Kind == 269 || Kind == 278)
		{
			if (GateCount >= 1 && GateCount <= 100)
			{
				Coefficient = 0.01;
			}
			else if (GateCount >= 101 && GateCount <= 1000)
			{
				Coefficient = 0.02;
			}
			else if (GateCount >= 1001 && GateCount <= 3000)
			{
				Coefficient = 0.04;
			}
			else if (GateCount >= 3001 && GateCount <= 10000)
			{
				Coefficient = 0.08;
			}
			else if (GateCount >= 10001 && GateCount <= 30000)
			{
				Coefficient = 0.16;
			}
			else if (GateCount >= 30001)
			{
				Coefficient = 0.29;
			}
		}
		else if (GateCount >= 1 && GateCount <= 100)
		{
			Coefficient = 0.0025;
		}
		else if (GateCount >= 101 && GateCount <= 1000)
		{
			Coefficient = 0.005;
		}
		else if (GateCount >= 1001 && GateCount <= 3000)
		{
			Coefficient = 0.01;
		}
		else if (GateCount >= 3001 && GateCount <= 10000)
		{
			Coefficient = 0.02;
		}
		else if (GateCount >= 10001 && GateCount <= 30000)
		{
			Coefficient = 0.04;
		}
		else if (GateCount >= 30001)
		{
			Coefficient = 0.08;
		}
		// Kinds not listed in this chain leave ActivationEnergy at its previous value. Kinds 269,
		// 279 and 280 get 0.35 even though they also select the higher gate table above.
		if (Kind == 282 || Kind == 266 || Kind == 268 || Kind == 273 || Kind == 272 || Kind == 270 || Kind == 271 || Kind == 265)
		{
			ActivationEnergy = 0.4;
		}
		else if (Kind == 277)
		{
			ActivationEnergy = 0.45;
		}
		else if (Kind == 281)
		{
			ActivationEnergy = 0.45;
		}
		else if (Kind == 267)
		{
			ActivationEnergy = 0.5;
		}
		else if (Kind == 276)
		{
			ActivationEnergy = 0.5;
		}
		else if (Kind == 274)
		{
			ActivationEnergy = 0.6;
		}
		else if (Kind == 275)
		{
			ActivationEnergy = 0.6;
		}
		else if (Kind == 269 || Kind == 279)
		{
			ActivationEnergy = 0.35;
		}
		else if (Kind == 280)
		{
			ActivationEnergy = 0.35;
		}
		else if (Kind == 278)
		{
			ActivationEnergy = 0.6;
		}
		// This must follow the Kind table, because the temperature factor depends on the
		// ActivationEnergy just chosen.
		double temperatureFactor = CalculateArrheniusRate(Temperature, ActivationEnergy);
		double environmentFactor = GetGradeRate(Environment);
		double packageFactor = GetPackageFactor(Grade, Length2);
		double moistureFactor = CalculateMoistureFactor(Density);
		// Allowance depends only on the active pin count and package code, so it is the same
		// across the three Kind-dependent models.
		Allowance = CalculateCoefficient(ActivePinCount, PackageType);
		// When method is 1, the package and moisture factors become 1 and Allowance becomes 0.
		// That leaves failureRate = Quantity × Scale × Coefficient × temperatureFactor, and factor
		// code 47 then reports 0. The zeroed Allowance also stays in the shared member after the
		// call.
		if (method == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			Allowance = 0.0;
		}
		// Each slot of factors is filled according to its code in factorCodes. Slots whose code
		// matches none of these keep their incoming contents. The factors array must be at least
		// factorCount long.
		for (int i = 0; i < factorCount; i++)
		{
			if (factorCodes[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorCodes[i] == 6)
			{
				factors[i] = packageFactor;
			}
			if (factorCodes[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorCodes[i] == 17)
			{
				factors[i] = moistureFactor;
			}
			// Code 4 is always reported as 0, whatever the inputs.
			if (factorCodes[i] == 4)
			{
				factors[i] = 0.0;
			}
			if (factorCodes[i] == 46)
			{
				factors[i] = Scale * Coefficient;
			}
			if (factorCodes[i] == 47)
			{
				factors[i] = Scale * Allowance;
			}
		}
		// Worked example: Quantity 2, Coefficient 0.01, temperatureFactor 1.5, Allowance 0.02,
		// environmentFactor 4, and package and moisture 1 give 2 × Scale × (0.015 + 0.08) = 0.19 ×
		// Scale. With method 1 the same inputs give 0.03 × Scale.
		failureRate = (double)Quantity * Scale * (Coefficient * temperatureFactor + Allowance * environmentFactor) * packageFactor * moistureFactor;
		return 1;
	}

	/// <summary>
	/// Checks the inputs of the gate-count model. It first checks pins against MaxActivePins, then
	/// gates in 1..60000, then the package pin range, and the first failure decides the message.
	/// Passing here guarantees a GateCount of at least 1, so every CalculateDelayRegular band chain
	/// then assigns Coefficient.
	/// </summary>
	private static int ValidateGateTopology(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, ref string message)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 103)
			{
				Kind = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
			else if (itemCodes[i] == 158)
			{
				GateCount = itemValues[i].Level;
			}
		}
		if (ActivePinCount > MaxActivePins)
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		if (GateCount < 1 || GateCount > 60000)
		{
			message = " Invalid number of gates ";
			return 0;
		}
		if ((PackageType == 298 || PackageType == 301 || PackageType == 302 || PackageType == 299 || PackageType == 300 || PackageType == 297 || PackageType == 303 || PackageType == 304 || PackageType == 305) && (ActivePinCount < 3 || ActivePinCount > 5000))
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Fan-out model. Coefficient depends on Kind, the FanOut band (item 97) and MaterialCode (item
	/// 102), and ActivationEnergy is fixed at 0.6. The tail of the method is the same factor,
	/// method 1 and formula sequence as CalculateDelayRegular. Input combinations this method has
	/// no branch for are rejected by ValidateTechnologyPins.
	/// </summary>
	private static int CalculateDelayWide(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, int factorCount, int[] factorCodes, ref double failureRate, double[] factors)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 103)
			{
				Kind = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
			else if (itemCodes[i] == 97)
			{
				FanOut = itemValues[i].Level;
			}
			else if (itemCodes[i] == 102)
			{
				MaterialCode = itemValues[i].Level;
			}
		}
		// Kinds outside 279, 280, 269 and 278 only have entries for materials 283, 284 and 287.
		// Any other material leaves Coefficient unchanged, so ValidateTechnologyPins rejects 285,
		// 286 and 288 for these kinds.
		if (!(Kind == 279 || Kind == 280 || Kind == 269 || Kind == 278))
		{
			if (FanOut >= 1 && FanOut <= 16)
			{
				if (MaterialCode == 283)
				{
					Coefficient = 0.0094;
				}
				else if (MaterialCode == 284)
				{
					Coefficient = 0.0094;
				}
				else if (MaterialCode == 287)
				{
					Coefficient = 0.0052;
				}
			}
			else if (FanOut > 16 && FanOut <= 64)
			{
				if (MaterialCode == 283)
				{
					Coefficient = 0.019;
				}
				else if (MaterialCode == 284)
				{
					Coefficient = 0.019;
				}
				else if (MaterialCode == 287)
				{
					Coefficient = 0.011;
				}
			}
			else if (FanOut > 64 && FanOut <= 256)
			{
				if (MaterialCode == 283)
				{
					Coefficient = 0.038;
				}
				else if (MaterialCode == 284)
				{
					Coefficient = 0.038;
				}
				else if (MaterialCode == 287)
				{
					Coefficient = 0.021;
				}
			}
			else if (FanOut > 256 && FanOut <= 1000)
			{
				if (MaterialCode == 283)
				{
					Coefficient = 0.075;
				}
				else if (MaterialCode == 284)
				{
					Coefficient = 0.075;
				}
				else if (MaterialCode == 287)
				{
					Coefficient = 0.042;
				}
			}
			else if (FanOut > 1000)
			{
				if (MaterialCode == 283 || MaterialCode == 284)
				{
					// Above 1000, the coefficient grows with the square root of FanOut, with the
					// top table value as a floor. For FanOut 1001: √1001 ≈ 31.64 × 0.00235 ≈
					// 0.0744, which is raised to 0.075. For FanOut 1600: 40 × 0.00235 = 0.094.
					Coefficient = 0.00235 * Math.Sqrt(FanOut);
					if (Coefficient < 0.075)
					{
						Coefficient = 0.075;
					}
				}
				else if (MaterialCode == 287)
				{
					Coefficient = 0.0013 * Math.Sqrt(FanOut);
					if (Coefficient < 0.042)
					{
						Coefficient = 0.042;
					}
				}
			}
		}
		else if (FanOut >= 1 && FanOut <= 16)
		{
			// This table, for kinds 279, 280, 269 and 278, also covers materials 285, 286 and 288.
			// A FanOut of 0 or below matches no band in either table and leaves Coefficient as it
			// was.
			if (MaterialCode == 283)
			{
				Coefficient = 0.00065;
			}
			else if (MaterialCode == 284 || MaterialCode == 285)
			{
				Coefficient = 0.00085;
			}
			else if (MaterialCode == 286)
			{
				Coefficient = 0.00085;
			}
			else if (MaterialCode == 288)
			{
				Coefficient = 0.0013;
			}
			else if (MaterialCode == 287)
			{
				Coefficient = 0.0078;
			}
		}
		else if (FanOut > 16 && FanOut <= 64)
		{
			if (MaterialCode == 283)
			{
				Coefficient = 0.0013;
			}
			else if (MaterialCode == 284 || MaterialCode == 285)
			{
				Coefficient = 0.0017;
			}
			else if (MaterialCode == 286)
			{
				Coefficient = 0.0017;
			}
			else if (MaterialCode == 288)
			{
				Coefficient = 0.0025;
			}
			else if (MaterialCode == 287)
			{
				Coefficient = 0.016;
			}
		}
		else if (FanOut > 64 && FanOut <= 256)
		{
			if (MaterialCode == 283)
			{
				Coefficient = 0.0026;
			}
			else if (MaterialCode == 284 || MaterialCode == 285)
			{
				Coefficient = 0.0034;
			}
			else if (MaterialCode == 286)
			{
				Coefficient = 0.0034;
			}
			else if (MaterialCode == 288)
			{
				Coefficient = 0.005;
			}
			else if (MaterialCode == 287)
			{
				Coefficient = 0.031;
			}
		}
		else if (FanOut > 256 && FanOut <= 1000)
		{
			if (MaterialCode == 283)
			{
				Coefficient = 0.0052;
			}
			else if (MaterialCode == 284 || MaterialCode == 285)
			{
				Coefficient = 0.0068;
			}
			else if (MaterialCode == 286)
			{
				Coefficient = 0.0068;
			}
			else if (MaterialCode == 288)
			{
				Coefficient = 0.01;
			}
			else if (MaterialCode == 287)
			{
				Coefficient = 0.062;
			}
		}
		else if (FanOut > 1000)
		{
			if (MaterialCode == 283)
			{
				// This uses the same square-root rule with a floor equal to the 256–1000 band. For
				// example, FanOut 40000 gives √40000 = 200 × 0.0001625 = 0.0325.
				Coefficient = 0.0001625 * Math.Sqrt(FanOut);
				if (Coefficient < 0.0052)
				{
					Coefficient = 0.0052;
				}
			}
			else if (MaterialCode == 284 || MaterialCode == 285)
			{
				Coefficient = 0.0002125 * Math.Sqrt(FanOut);
				if (Coefficient < 0.0068)
				{
					Coefficient = 0.0068;
				}
			}
			else if (MaterialCode == 286)
			{
				Coefficient = 0.0002125 * Math.Sqrt(FanOut);
				if (Coefficient < 0.0068)
				{
					Coefficient = 0.0068;
				}
			}
			else if (MaterialCode == 287)
			{
				// For example, FanOut 1024 gives 32 × 0.00195 = 0.0624, just above the 0.062
				// floor.
				Coefficient = 0.00195 * Math.Sqrt(FanOut);
				if (Coefficient < 0.062)
				{
					Coefficient = 0.062;
				}
			}
			else if (MaterialCode == 288)
			{
				Coefficient = 0.000325 * Math.Sqrt(FanOut);
				if (Coefficient < 0.01)
				{
					Coefficient = 0.01;
				}
			}
		}
		// This fixed value replaces any ActivationEnergy left by an earlier call before the
		// temperature factor is computed.
		ActivationEnergy = 0.6;
		double temperatureFactor = CalculateArrheniusRate(Temperature, ActivationEnergy);
		double environmentFactor = GetGradeRate(Environment);
		double packageFactor = GetPackageFactor(Grade, Length2);
		double moistureFactor = CalculateMoistureFactor(Density);
		Allowance = CalculateCoefficient(ActivePinCount, PackageType);
		if (method == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			Allowance = 0.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorCodes[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorCodes[i] == 6)
			{
				factors[i] = packageFactor;
			}
			if (factorCodes[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorCodes[i] == 17)
			{
				factors[i] = moistureFactor;
			}
			if (factorCodes[i] == 4)
			{
				factors[i] = 0.0;
			}
			if (factorCodes[i] == 46)
			{
				factors[i] = Scale * Coefficient;
			}
			if (factorCodes[i] == 47)
			{
				factors[i] = Scale * Allowance;
			}
		}
		// The formula is the same as in CalculateDelayRegular, so only Coefficient and the 0.6
		// activation energy make the two models differ.
		failureRate = (double)Quantity * Scale * (Coefficient * temperatureFactor + Allowance * environmentFactor) * packageFactor * moistureFactor;
		return 1;
	}

	/// <summary>
	/// Checks the inputs of the fan-out model. The type/technology test runs first, so its message
	/// wins when pins are also out of range.
	/// </summary>
	private static int ValidateTechnologyPins(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, ref string message)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 103)
			{
				Kind = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
			else if (itemCodes[i] == 97)
			{
				FanOut = itemValues[i].Level;
			}
			else if (itemCodes[i] == 102)
			{
				MaterialCode = itemValues[i].Level;
			}
		}
		// This mirrors the tables in CalculateDelayWide, where materials 285, 286 and 288 only
		// exist for kinds 279, 280, 269 and 278. Without the check, such a part would be scored
		// with a stale Coefficient.
		if ((Kind != 279 && Kind != 280 && Kind != 269 && Kind != 278) && (MaterialCode == 285 || MaterialCode == 286 || MaterialCode == 288))
		{
			message = " Invalid type/technology combination ";
			return 0;
		}
		if (ActivePinCount > MaxActivePins)
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		if ((PackageType == 298 || PackageType == 301 || PackageType == 302 || PackageType == 299 || PackageType == 300 || PackageType == 297 || PackageType == 303 || PackageType == 304 || PackageType == 305) && (ActivePinCount < 3 || ActivePinCount > 5000))
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Transistor-count model. Coefficient comes from Setting29 (item 160) in four bands, and
	/// ActivationEnergy is fixed at 0.65. The factor, method 1 and formula steps are as in
	/// CalculateDelayRegular.
	/// </summary>
	private static int CalculateDelayTransistor(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, int factorCount, int[] factorCodes, ref double failureRate, double[] factors)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 103)
			{
				Kind = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
			else if (itemCodes[i] == 160)
			{
				Setting29 = itemValues[i].Level;
			}
		}
		// Both Kind branches assign the same band values, so Kind does not change the result here.
		// For example, Setting29 250 gives 0.02 for any kind. A value below 1 leaves Coefficient
		// unchanged.
		if (Kind == 279 || Kind == 280 || Kind == 269 || Kind == 278)
		{
			if (Setting29 >= 1 && Setting29 <= 100)
			{
				Coefficient = 0.01;
			}
			else if (Setting29 >= 101 && Setting29 <= 300)
			{
				Coefficient = 0.02;
			}
			else if (Setting29 >= 301 && Setting29 <= 1000)
			{
				Coefficient = 0.04;
			}
			else if (Setting29 >= 1001)
			{
				Coefficient = 0.06;
			}
		}
		else if (Setting29 >= 1 && Setting29 <= 100)
		{
			Coefficient = 0.01;
		}
		else if (Setting29 >= 101 && Setting29 <= 300)
		{
			Coefficient = 0.02;
		}
		else if (Setting29 >= 301 && Setting29 <= 1000)
		{
			Coefficient = 0.04;
		}
		else if (Setting29 >= 1001)
		{
			Coefficient = 0.06;
		}
		// This is set after Coefficient and before the temperature factor, which reads it.
		ActivationEnergy = 0.65;
		double temperatureFactor = CalculateArrheniusRate(Temperature, ActivationEnergy);
		double environmentFactor = GetGradeRate(Environment);
		double packageFactor = GetPackageFactor(Grade, Length2);
		double moistureFactor = CalculateMoistureFactor(Density);
		Allowance = CalculateCoefficient(ActivePinCount, PackageType);
		if (method == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			Allowance = 0.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorCodes[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorCodes[i] == 6)
			{
				factors[i] = packageFactor;
			}
			if (factorCodes[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorCodes[i] == 17)
			{
				factors[i] = moistureFactor;
			}
			if (factorCodes[i] == 4)
			{
				factors[i] = 0.0;
			}
			if (factorCodes[i] == 46)
			{
				factors[i] = Scale * Coefficient;
			}
			if (factorCodes[i] == 47)
			{
				factors[i] = Scale * Allowance;
			}
		}
		// With Setting29 2000 (0.06), temperatureFactor 2, Quantity 1 and method 1, this gives
		// Scale × 0.12.
		failureRate = (double)Quantity * Scale * (Coefficient * temperatureFactor + Allowance * environmentFactor) * packageFactor * moistureFactor;
		return 1;
	}

	/// <summary>
	/// Checks the inputs of the transistor model. Pins are checked against MaxActivePins first,
	/// then the transistor count, then the package pin range.
	/// </summary>
	private static int ValidateTransistorTopology(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, ref string message)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 103)
			{
				Kind = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
			else if (itemCodes[i] == 160)
			{
				Setting29 = itemValues[i].Level;
			}
		}
		if (ActivePinCount > MaxActivePins)
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		// Valid counts are 1..10000, so every count that passes lands in one of the Setting29
		// bands of CalculateDelayTransistor.
		if (Setting29 < 1 || Setting29 > 10000)
		{
			message = " Invalid number of transistors ";
			return 0;
		}
		if ((PackageType == 298 || PackageType == 301 || PackageType == 302 || PackageType == 299 || PackageType == 300 || PackageType == 297 || PackageType == 303 || PackageType == 304 || PackageType == 305) && (ActivePinCount < 3 || ActivePinCount > 5000))
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Segment-count model. Item 159 selects Coefficient, and param 80 selects a mode multiplier.
	/// It uses ComputeThermalFactor with activation energy 1.5 instead of CalculateArrheniusRate,
	/// and reports the mode multiplier under factor code 11.
	/// </summary>
	private static int CalculatePowerModel(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, int factorCount, int[] factorCodes, ref double failureRate, double[] factors)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 80)
			{
				ModeCode = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 159)
			{
				SegmentCount = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
		}
		// A count of 100 gives 4.5 and 101 gives 7.2. Counts below 1 leave Coefficient from an
		// earlier call, because ValidatePinLimits does not range-check SegmentCount.
		if (SegmentCount >= 1 && SegmentCount <= 100)
		{
			Coefficient = 4.5;
		}
		else if (SegmentCount >= 101)
		{
			Coefficient = 7.2;
		}
		// Any ModeCode other than 518, 519 or 520 leaves this at 0. That cancels the whole
		// Coefficient term, leaving failureRate = Quantity × Scale × Allowance × environmentFactor
		// × packageFactor × moistureFactor, or 0 when method is 1.
		double modeFactor = 0.0;
		if (ModeCode == 518)
		{
			modeFactor = 1.0;
		}
		else if (ModeCode == 519)
		{
			modeFactor = 3.0;
		}
		else if (ModeCode == 520)
		{
			modeFactor = 3.0;
		}
		ActivationEnergy = 1.5;
		// The Arrhenius-style helper is not used here, so changing CalculateArrheniusRate does not
		// affect this model.
		double temperatureFactor = ComputeThermalFactor(Temperature, ActivationEnergy);
		double environmentFactor = GetGradeRate(Environment);
		double packageFactor = GetPackageFactor(Grade, Length2);
		double moistureFactor = CalculateMoistureFactor(Density);
		Allowance = CalculateCoefficient(ActivePinCount, PackageType);
		if (method == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			Allowance = 0.0;
		}
		for (int i = 0; i < factorCount; i++)
		{
			if (factorCodes[i] == 7)
			{
				factors[i] = temperatureFactor;
			}
			if (factorCodes[i] == 6)
			{
				factors[i] = packageFactor;
			}
			if (factorCodes[i] == 5)
			{
				factors[i] = environmentFactor;
			}
			if (factorCodes[i] == 17)
			{
				factors[i] = moistureFactor;
			}
			// Only this model reports code 11. The other calculators leave a slot with that code
			// untouched.
			if (factorCodes[i] == 11)
			{
				factors[i] = modeFactor;
			}
			if (factorCodes[i] == 4)
			{
				factors[i] = 0.0;
			}
			if (factorCodes[i] == 46)
			{
				factors[i] = Scale * Coefficient;
			}
			if (factorCodes[i] == 47)
			{
				factors[i] = Scale * Allowance;
			}
		}
		// Example: SegmentCount 50 (4.5), ModeCode 519 (3), temperatureFactor 0.5, Quantity 1 and
		// method 1 give Scale × 4.5 × 0.5 × 3 = 6.75 × Scale.
		failureRate = (double)Quantity * Scale * (Coefficient * temperatureFactor * modeFactor + Allowance * environmentFactor) * packageFactor * moistureFactor;
		return 1;
	}

	/// <summary>
	/// Checks the inputs of the segment-count model, reading the same codes as CalculatePowerModel.
	/// It tests only the pin rules, so SegmentCount and ModeCode are accepted as given.
	/// </summary>
	private static int ValidatePinLimits(int method, int reserved, int itemCount, int[] itemCodes, Reading[] itemValues, int paramCount, int[] paramCodes, Reading[] paramValues, ref string message)
	{
		for (int i = 0; i < paramCount; i++)
		{
			if (paramCodes[i] == 52)
			{
				Temperature = paramValues[i].Weight;
			}
			else if (paramCodes[i] == 48)
			{
				Grade = paramValues[i].Level;
			}
			else if (paramCodes[i] == 45)
			{
				Environment = paramValues[i].Level;
			}
			else if (paramCodes[i] == 0)
			{
				Quantity = paramValues[i].Level;
			}
			else if (paramCodes[i] == 80)
			{
				ModeCode = paramValues[i].Level;
			}
			else if (paramCodes[i] == 74)
			{
				Length2 = paramValues[i].Level;
			}
			else if (paramCodes[i] == 53)
			{
				ActivePinCount = paramValues[i].Level;
			}
		}
		for (int i = 0; i < itemCount; i++)
		{
			if (itemCodes[i] == 159)
			{
				SegmentCount = itemValues[i].Level;
			}
			else if (itemCodes[i] == 99)
			{
				PackageType = itemValues[i].Level;
			}
			else if (itemCodes[i] == 98)
			{
				Density = itemValues[i].Weight;
			}
			else if (itemCodes[i] == 94)
			{
				MaxActivePins = itemValues[i].Level;
			}
		}
		// The order matches the other validators: MaxActivePins first, then the 3..5000 range for
		// the nine package codes, both reporting the same message.
		if (ActivePinCount > MaxActivePins)
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		if ((PackageType == 298 || PackageType == 301 || PackageType == 302 || PackageType == 299 || PackageType == 300 || PackageType == 297 || PackageType == 303 || PackageType == 304 || PackageType == 305) && (ActivePinCount < 3 || ActivePinCount > 5000))
		{
			message = " Invalid number of active pins ";
			return 0;
		}
		return 1;
	}
}
