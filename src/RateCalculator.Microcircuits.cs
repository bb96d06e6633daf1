/*
 * Computes failure rates for several part models and checks their inputs, passing every value
 * through static fields of RateCalculator rather than through arguments. Each Validate and
 * Calculate method first scans the common and part parameter arrays and copies the Level or Weight
 * of each recognised ID into a shared field, so a field whose ID is absent keeps whatever an
 * earlier call left there. Validators return 0 with an error text on the first failed check, or 1.
 * Calculators always return 1, write the total into failureRate and fill the factors slot of each
 * factor ID they recognise.
 */
using System;

internal partial class RateCalculator
{
	/// <summary>
	/// Sums a base term, a cycle term and a fixed 16.3 term scaled by interval and mode, then
	/// multiplies by Quantity, Scale and an environment factor. A Regime, Interval or Mode code
	/// that matches no branch leaves its factor at 0, which zeroes the term that factor scales
	/// instead of raising an error.
	/// </summary>
	private static int CalculateAccessEnergy(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		double cycleRate = 0.0;
		double baseRate = 0.0;
		double modeFactor = 0.0;
		double intervalFactor = 0.0;
		index = 0;
		// Common IDs are 45 for Environment, 75 for Mode and 0 for Quantity. Unlisted IDs are
		// skipped, and if an ID repeats, the last entry wins.
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 75)
			{
				RateCalculator.Mode = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		// Level supplies the integer codes (Regime, MaterialCode, Interval) and Weight supplies
		// the numeric inputs of the power laws. An ID missing from the array leaves the shared
		// field from the previous call in place.
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 144)
			{
				RateCalculator.Parameter24 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 148)
			{
				RateCalculator.Parameter30 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 145)
			{
				RateCalculator.Depth = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 150)
			{
				RateCalculator.Parameter31 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 143)
			{
				RateCalculator.Regime = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 129)
			{
				RateCalculator.MaterialCode = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 149)
			{
				RateCalculator.Interval = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 146)
			{
				RateCalculator.Parameter26 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 147)
			{
				RateCalculator.Parameter27 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 156)
			{
				RateCalculator.Parameter32 = partParameters[index].Weight;
			}
			index++;
		}
		double regimeFactor = 0.0;
		// Regimes 500 and 501 give 1.0 and 502 to 504 give 0.1. Any other code leaves 0, so
		// baseRate becomes 0.
		if (RateCalculator.Regime == 500)
		{
			regimeFactor = 1.0;
		}
		else if (RateCalculator.Regime == 501)
		{
			regimeFactor = 1.0;
		}
		else if (RateCalculator.Regime == 502 || RateCalculator.Regime == 503 || RateCalculator.Regime == 504)
		{
			regimeFactor = 0.1;
		}
		// The ratio Parameter30 / (Parameter31 × Depth × √Parameter32) is raised to the power
		// 8.58. With every input 1 and Regime 500, baseRate is 3600 × 2000 = 7,200,000 before
		// Scale is applied. A zero in the divisor gives an infinite or NaN ratio under double
		// arithmetic rather than an exception.
		baseRate = 3600.0 * RateCalculator.Parameter26 * 2000.0 * regimeFactor * Math.Pow(RateCalculator.Parameter30 / (RateCalculator.Parameter31 * RateCalculator.Depth * Math.Sqrt(RateCalculator.Parameter32)), 8.58);
		// Material 498 has no cycle term. Material 499 uses 3600 × Parameter26 × 43.5 ×
		// Parameter27^2.52, which is 156,600 when both inputs are 1. Other codes leave cycleRate
		// at 0.
		if (RateCalculator.MaterialCode == 498)
		{
			cycleRate = 0.0;
		}
		else if (RateCalculator.MaterialCode == 499)
		{
			cycleRate = 3600.0 * RateCalculator.Parameter26 * 43.5 * Math.Pow(RateCalculator.Parameter27, 2.52);
		}
		// Interval codes 505, 506 and 507 map to 1, 30 and 60. Any other code gives 0, which
		// removes the 16.3 term.
		if (RateCalculator.Interval == 505)
		{
			intervalFactor = 1.0;
		}
		else if (RateCalculator.Interval == 506)
		{
			intervalFactor = 30.0;
		}
		else if (RateCalculator.Interval == 507)
		{
			intervalFactor = 60.0;
		}
		// Mode 1 doubles nothing and Mode 2 doubles the 16.3 term. Other Mode values give 0 and
		// drop that term.
		if (RateCalculator.Mode == 1)
		{
			modeFactor = 1.0;
		}
		else if (RateCalculator.Mode == 2)
		{
			modeFactor = 2.0;
		}
		// In mode 1 the environment multiplier is forced to 1, so both the returned rate and
		// reported factor 5 leave it out.
		double environmentFactor = RateCalculator.GetTechnologyFactor();
		if (mode == 1)
		{
			environmentFactor = 1.0;
		}
		index = 0;
		// Each requested factor ID is written at its own position in factors. The checks are
		// separate ifs, so a repeated ID fills every matching slot, and an unknown ID leaves its
		// slot untouched. IDs 21, 60 and 62 are scaled by Scale, and ID 4 is always reported as 0.
		while (index < factorCount)
		{
			if (factorIds[index] == 5)
			{
				factors[index] = environmentFactor;
			}
			if (factorIds[index] == 21)
			{
				factors[index] = RateCalculator.Scale * modeFactor;
			}
			if (factorIds[index] == 42)
			{
				factors[index] = intervalFactor;
			}
			if (factorIds[index] == 43)
			{
				factors[index] = regimeFactor;
			}
			if (factorIds[index] == 4)
			{
				factors[index] = 0.0;
			}
			if (factorIds[index] == 60)
			{
				factors[index] = RateCalculator.Scale * cycleRate;
			}
			if (factorIds[index] == 62)
			{
				factors[index] = RateCalculator.Scale * baseRate;
			}
			index++;
		}
		// With Quantity 2, baseRate 0, cycleRate 0, Interval 506 and Mode 2, the rate is 2 × Scale
		// × 16.3 × 30 × 2 × environmentFactor = 1956 × Scale × environmentFactor.
		failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (baseRate + cycleRate + 16.3 * intervalFactor * modeFactor) * environmentFactor;
		return 1;
	}

	/// <summary>
	/// Maps the Environment code from the last parameter scan to a multiplier; for example, 233
	/// gives 7.0 and 243 gives 0.1. Any code not listed, including 235, falls back to 1.0.
	/// </summary>
	private static double GetTechnologyFactor()
	{
		double result = 1.0;
		if (RateCalculator.Environment == 236)
		{
			result = 0.3;
		}
		else if (RateCalculator.Environment == 237)
		{
			result = 1.0;
		}
		else if (RateCalculator.Environment == 238)
		{
			result = 4.0;
		}
		else if (RateCalculator.Environment == 241)
		{
			result = 3.0;
		}
		else if (RateCalculator.Environment == 242)
		{
			result = 4.0;
		}
		else if (RateCalculator.Environment == 230)
		{
			result = 4.0;
		}
		else if (RateCalculator.Environment == 231)
		{
			result = 6.0;
		}
		else if (RateCalculator.Environment == 233)
		{
			result = 7.0;
		}
		else if (RateCalculator.Environment == 234)
		{
			result = 9.0;
		}
		else if (RateCalculator.Environment == 232)
		{
			result = 5.0;
		}
		else if (RateCalculator.Environment == 243)
		{
			result = 0.1;
		}
		else if (RateCalculator.Environment == 239)
		{
			result = 3.0;
		}
		else if (RateCalculator.Environment == 240)
		{
			result = 8.0;
		}
		return result;
	}

	/// <summary>
	/// Parses the same IDs as CalculateAccessEnergy into the shared fields and rejects only
	/// Environment 235. Codes outside the lookup tables pass this check and later produce zero
	/// factors in the calculation.
	/// </summary>
	private static int ValidateEnvironment2(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, ref string errorMessage)
	{
		int index = 0;
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 75)
			{
				RateCalculator.Mode = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 144)
			{
				RateCalculator.Parameter24 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 148)
			{
				RateCalculator.Parameter30 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 145)
			{
				RateCalculator.Depth = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 150)
			{
				RateCalculator.Parameter31 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 143)
			{
				RateCalculator.Regime = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 129)
			{
				RateCalculator.MaterialCode = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 149)
			{
				RateCalculator.Interval = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 146)
			{
				RateCalculator.Parameter26 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 147)
			{
				RateCalculator.Parameter27 = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 156)
			{
				RateCalculator.Parameter32 = partParameters[index].Weight;
			}
			index++;
		}
		if (RateCalculator.Environment == 235)
		{
			errorMessage = " Invalid environment ";
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Rate = Quantity × Scale × (Coefficient × temperatureFactor + Allowance × gradeRate) ×
	/// packageFactor × moistureFactor. Both Coefficient (from a gate-count table) and the
	/// activation energy behind temperatureFactor are chosen by Kind.
	/// </summary>
	private static int CalculateGateEnergy(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		double gradeRate = 0.0;
		double temperatureFactor = 0.0;
		double moistureFactor = 0.0;
		double packageFactor = 0.0;
		index = 0;
		// Common IDs are 52 for Temperature (a Weight), 48 for Grade, 45 for Environment, 0 for
		// Quantity, 74 for Length2 and 53 for ActivePinCount. The other models in this file read
		// these same IDs.
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 52)
			{
				RateCalculator.Temperature = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 48)
			{
				RateCalculator.Grade = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 74)
			{
				RateCalculator.Length2 = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 53)
			{
				RateCalculator.ActivePinCount = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		// Part IDs are 103 for Kind, 99 for PackageType, 98 for Density, 94 for MaxActivePins and
		// 158 for GateCount. MaxActivePins is used only by the validators.
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 103)
			{
				RateCalculator.Kind = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 99)
			{
				RateCalculator.PackageType = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 98)
			{
				RateCalculator.Density = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 94)
			{
				RateCalculator.MaxActivePins = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 158)
			{
				RateCalculator.GateCount = partParameters[index].Level;
			}
			index++;
		}
		// Kinds 279, 280, 269 and 278 use 0.00085 to 0.0068, with breaks at 500, 1000 and 5000
		// gates. All other kinds use 0.01, 0.021 or 0.042, with breaks at 200 and 1000. For
		// example, 750 gates gives 0.0017 for Kind 279 and 0.021 otherwise. A GateCount below 1
		// matches no range, so Coefficient keeps its previous static value.
		if (RateCalculator.Kind == 279 || RateCalculator.Kind == 280 || RateCalculator.Kind == 269 || RateCalculator.Kind == 278)
		{
			if (RateCalculator.GateCount >= 1 && RateCalculator.GateCount <= 500)
			{
				RateCalculator.Coefficient = 0.00085;
			}
			else if (RateCalculator.GateCount >= 501 && RateCalculator.GateCount <= 1000)
			{
				RateCalculator.Coefficient = 0.0017;
			}
			else if (RateCalculator.GateCount >= 1001 && RateCalculator.GateCount <= 5000)
			{
				RateCalculator.Coefficient = 0.0034;
			}
			else if (RateCalculator.GateCount >= 5001)
			{
				RateCalculator.Coefficient = 0.0068;
			}
		}
		else if (RateCalculator.GateCount >= 1 && RateCalculator.GateCount <= 200)
		{
			RateCalculator.Coefficient = 0.01;
		}
		else if (RateCalculator.GateCount >= 201 && RateCalculator.GateCount <= 1000)
		{
			RateCalculator.Coefficient = 0.021;
		}
		else if (RateCalculator.GateCount >= 1001)
		{
			RateCalculator.Coefficient = 0.042;
		}
		// Activation energy depends on Kind and is 0.4, 0.45, 0.5, 0.6 or 0.35. A Kind found in no
		// list keeps the ActivationEnergy left by an earlier call.
		if (RateCalculator.Kind == 282 || RateCalculator.Kind == 266 || RateCalculator.Kind == 268 || RateCalculator.Kind == 273 || RateCalculator.Kind == 272 || RateCalculator.Kind == 270 || RateCalculator.Kind == 271 || RateCalculator.Kind == 265)
		{
			RateCalculator.ActivationEnergy = 0.4;
		}
		else if (RateCalculator.Kind == 277)
		{
			RateCalculator.ActivationEnergy = 0.45;
		}
		else if (RateCalculator.Kind == 281)
		{
			RateCalculator.ActivationEnergy = 0.45;
		}
		else if (RateCalculator.Kind == 267)
		{
			RateCalculator.ActivationEnergy = 0.5;
		}
		else if (RateCalculator.Kind == 276)
		{
			RateCalculator.ActivationEnergy = 0.5;
		}
		else if (RateCalculator.Kind == 274)
		{
			RateCalculator.ActivationEnergy = 0.6;
		}
		else if (RateCalculator.Kind == 275)
		{
			RateCalculator.ActivationEnergy = 0.6;
		}
		else if (RateCalculator.Kind == 269 || RateCalculator.Kind == 279)
		{
			RateCalculator.ActivationEnergy = 0.35;
		}
		else if (RateCalculator.Kind == 280)
		{
			RateCalculator.ActivationEnergy = 0.35;
		}
		else if (RateCalculator.Kind == 278)
		{
			RateCalculator.ActivationEnergy = 0.6;
		}
		// temperatureFactor comes from Temperature and ActivationEnergy, and gradeRate from
		// Environment. packageFactor comes from Grade and Length2, moistureFactor from Density,
		// and Allowance from ActivePinCount and PackageType.
		temperatureFactor = RateCalculator.CalculateArrheniusRate(RateCalculator.Temperature, RateCalculator.ActivationEnergy);
		gradeRate = RateCalculator.GetGradeRate(RateCalculator.Environment);
		packageFactor = RateCalculator.GetPackageFactor(RateCalculator.Grade, RateCalculator.Length2);
		moistureFactor = RateCalculator.CalculateMoistureFactor(RateCalculator.Density);
		RateCalculator.Allowance = RateCalculator.CalculateCoefficient(RateCalculator.ActivePinCount, RateCalculator.PackageType);
		// Mode 1 sets the package and moisture multipliers to 1 and drops the Allowance term,
		// leaving Quantity × Scale × Coefficient × temperatureFactor. This runs before the factor
		// loop, so the reported factors match the returned rate.
		if (mode == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			RateCalculator.Allowance = 0.0;
		}
		index = 0;
		// Factors 7, 6, 5 and 17 report the multipliers unscaled. Factors 46 and 47 report
		// Coefficient and Allowance multiplied by Scale, and factor 4 is always 0.
		while (index < factorCount)
		{
			if (factorIds[index] == 7)
			{
				factors[index] = temperatureFactor;
			}
			if (factorIds[index] == 6)
			{
				factors[index] = packageFactor;
			}
			if (factorIds[index] == 5)
			{
				factors[index] = gradeRate;
			}
			if (factorIds[index] == 17)
			{
				factors[index] = moistureFactor;
			}
			if (factorIds[index] == 4)
			{
				factors[index] = 0.0;
			}
			if (factorIds[index] == 46)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Coefficient;
			}
			if (factorIds[index] == 47)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Allowance;
			}
			index++;
		}
		failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (RateCalculator.Coefficient * temperatureFactor + RateCalculator.Allowance * gradeRate) * packageFactor * moistureFactor;
		return 1;
	}

	/// <summary>
	/// Checks run in a fixed order, and the first failure sets errorMessage and returns 0. Active
	/// pins above MaxActivePins fail first. The gate range follows: 1–20000 for kinds 279, 280, 269
	/// and 278, otherwise 1–5000. Last comes the 3–5000 pin range for the nine listed package
	/// types.
	/// </summary>
	private static int ValidatePinsAndGates(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, ref string errorMessage)
	{
		int index = 0;
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 52)
			{
				RateCalculator.Temperature = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 48)
			{
				RateCalculator.Grade = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 74)
			{
				RateCalculator.Length2 = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 53)
			{
				RateCalculator.ActivePinCount = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 103)
			{
				RateCalculator.Kind = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 99)
			{
				RateCalculator.PackageType = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 98)
			{
				RateCalculator.Density = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 94)
			{
				RateCalculator.MaxActivePins = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 158)
			{
				RateCalculator.GateCount = partParameters[index].Level;
			}
			index++;
		}
		// This comparison uses the MaxActivePins value parsed from part ID 94 in this call, or the
		// one left over from an earlier call if the ID is absent.
		if (RateCalculator.ActivePinCount > RateCalculator.MaxActivePins)
		{
			errorMessage = " Invalid number of active pins ";
			return 0;
		}
		if (RateCalculator.Kind == 279 || RateCalculator.Kind == 280 || RateCalculator.Kind == 269 || RateCalculator.Kind == 278)
		{
			if (RateCalculator.GateCount < 1 || RateCalculator.GateCount > 20000)
			{
				errorMessage = " Invalid number of gates ";
				return 0;
			}
		}
		else if (RateCalculator.GateCount < 1 || RateCalculator.GateCount > 5000)
		{
			errorMessage = " Invalid number of gates ";
			return 0;
		}
		// Package types outside this list skip the 3–5000 pin check entirely, so only the
		// MaxActivePins comparison limits their pin count.
		if (RateCalculator.PackageType == 298 || RateCalculator.PackageType == 301 || RateCalculator.PackageType == 302 || RateCalculator.PackageType == 299 || RateCalculator.PackageType == 300 || RateCalculator.PackageType == 297 || RateCalculator.PackageType == 303 || RateCalculator.PackageType == 304 || RateCalculator.PackageType == 305)
		{
			if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
			{
				errorMessage = " Invalid number of active pins ";
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Uses the same formula and helpers as CalculateGateEnergy. The only difference is that
	/// Coefficient comes from Capacity (part ID 204) instead of the gate count.
	/// </summary>
	private static int CalculateBitEnergy(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		double gradeRate = 0.0;
		double temperatureFactor = 0.0;
		double moistureFactor = 0.0;
		double packageFactor = 0.0;
		index = 0;
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 52)
			{
				RateCalculator.Temperature = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 48)
			{
				RateCalculator.Grade = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 74)
			{
				RateCalculator.Length2 = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 53)
			{
				RateCalculator.ActivePinCount = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 103)
			{
				RateCalculator.Kind = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 99)
			{
				RateCalculator.PackageType = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 98)
			{
				RateCalculator.Density = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 94)
			{
				RateCalculator.MaxActivePins = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 204)
			{
				RateCalculator.Capacity = partParameters[index].Level;
			}
			index++;
		}
		// Kinds 279, 280, 269 and 278 get 0.14, 0.28 or 0.56 for capacities 1–8, 9–16 and 17 up;
		// other kinds get 0.06, 0.12 or 0.24. Capacity 12, for example, gives 0.28 or 0.12. A
		// Capacity below 1 leaves Coefficient unchanged.
		if (RateCalculator.Kind == 279 || RateCalculator.Kind == 280 || RateCalculator.Kind == 269 || RateCalculator.Kind == 278)
		{
			if (RateCalculator.Capacity >= 1 && RateCalculator.Capacity <= 8)
			{
				RateCalculator.Coefficient = 0.14;
			}
			else if (RateCalculator.Capacity >= 9 && RateCalculator.Capacity <= 16)
			{
				RateCalculator.Coefficient = 0.28;
			}
			else if (RateCalculator.Capacity >= 17)
			{
				RateCalculator.Coefficient = 0.56;
			}
		}
		else if (RateCalculator.Capacity >= 1 && RateCalculator.Capacity <= 8)
		{
			RateCalculator.Coefficient = 0.06;
		}
		else if (RateCalculator.Capacity >= 9 && RateCalculator.Capacity <= 16)
		{
			RateCalculator.Coefficient = 0.12;
		}
		else if (RateCalculator.Capacity >= 17)
		{
			RateCalculator.Coefficient = 0.24;
		}
		// Uses the same Kind-to-activation-energy table as the gate model, so the two models give
		// equal temperature factors for a given Kind and Temperature.
		if (RateCalculator.Kind == 282 || RateCalculator.Kind == 266 || RateCalculator.Kind == 268 || RateCalculator.Kind == 273 || RateCalculator.Kind == 272 || RateCalculator.Kind == 270 || RateCalculator.Kind == 271 || RateCalculator.Kind == 265)
		{
			RateCalculator.ActivationEnergy = 0.4;
		}
		else if (RateCalculator.Kind == 277)
		{
			RateCalculator.ActivationEnergy = 0.45;
		}
		else if (RateCalculator.Kind == 281)
		{
			RateCalculator.ActivationEnergy = 0.45;
		}
		else if (RateCalculator.Kind == 267)
		{
			RateCalculator.ActivationEnergy = 0.5;
		}
		else if (RateCalculator.Kind == 276)
		{
			RateCalculator.ActivationEnergy = 0.5;
		}
		else if (RateCalculator.Kind == 274)
		{
			RateCalculator.ActivationEnergy = 0.6;
		}
		else if (RateCalculator.Kind == 275)
		{
			RateCalculator.ActivationEnergy = 0.6;
		}
		else if (RateCalculator.Kind == 269 || RateCalculator.Kind == 279)
		{
			RateCalculator.ActivationEnergy = 0.35;
		}
		else if (RateCalculator.Kind == 280)
		{
			RateCalculator.ActivationEnergy = 0.35;
		}
		else if (RateCalculator.Kind == 278)
		{
			RateCalculator.ActivationEnergy = 0.6;
		}
		temperatureFactor = RateCalculator.CalculateArrheniusRate(RateCalculator.Temperature, RateCalculator.ActivationEnergy);
		gradeRate = RateCalculator.GetGradeRate(RateCalculator.Environment);
		packageFactor = RateCalculator.GetPackageFactor(RateCalculator.Grade, RateCalculator.Length2);
		moistureFactor = RateCalculator.CalculateMoistureFactor(RateCalculator.Density);
		RateCalculator.Allowance = RateCalculator.CalculateCoefficient(RateCalculator.ActivePinCount, RateCalculator.PackageType);
		// The mode 1 override is the same as in the gate model: the package and moisture
		// multipliers become 1 and the Allowance term is removed.
		if (mode == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			RateCalculator.Allowance = 0.0;
		}
		index = 0;
		while (index < factorCount)
		{
			if (factorIds[index] == 7)
			{
				factors[index] = temperatureFactor;
			}
			if (factorIds[index] == 6)
			{
				factors[index] = packageFactor;
			}
			if (factorIds[index] == 5)
			{
				factors[index] = gradeRate;
			}
			if (factorIds[index] == 17)
			{
				factors[index] = moistureFactor;
			}
			if (factorIds[index] == 4)
			{
				factors[index] = 0.0;
			}
			if (factorIds[index] == 46)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Coefficient;
			}
			if (factorIds[index] == 47)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Allowance;
			}
			index++;
		}
		failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (RateCalculator.Coefficient * temperatureFactor + RateCalculator.Allowance * gradeRate) * packageFactor * moistureFactor;
		return 1;
	}

	/// <summary>
	/// Fails first when active pins exceed MaxActivePins, then accepts only Capacity 1 to 32. The
	/// listed package types also need 3 to 5000 active pins, but that check runs only inside the
	/// capacity range. An out-of-range capacity therefore reports "Invalid number of bits" without
	/// the package pin check.
	/// </summary>
	private static int ValidateBitConfiguration(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, ref string errorMessage)
	{
		int index = 0;
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 52)
			{
				RateCalculator.Temperature = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 48)
			{
				RateCalculator.Grade = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 74)
			{
				RateCalculator.Length2 = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 53)
			{
				RateCalculator.ActivePinCount = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 103)
			{
				RateCalculator.Kind = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 99)
			{
				RateCalculator.PackageType = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 98)
			{
				RateCalculator.Density = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 94)
			{
				RateCalculator.MaxActivePins = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 204)
			{
				RateCalculator.Capacity = partParameters[index].Level;
			}
			index++;
		}
		if (RateCalculator.ActivePinCount > RateCalculator.MaxActivePins)
		{
			errorMessage = " Invalid number of active pins ";
			return 0;
		}
		if (RateCalculator.Capacity >= 1 && RateCalculator.Capacity <= 32)
		{
			if (RateCalculator.PackageType == 298 || RateCalculator.PackageType == 301 || RateCalculator.PackageType == 302 || RateCalculator.PackageType == 299 || RateCalculator.PackageType == 300 || RateCalculator.PackageType == 297 || RateCalculator.PackageType == 303 || RateCalculator.PackageType == 304 || RateCalculator.PackageType == 305)
			{
				if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
				{
					errorMessage = " Invalid number of active pins ";
					return 0;
				}
			}
			// Reaching this point means the capacity is in range and any package pin check has
			// passed.
			return 1;
		}
		errorMessage = " Invalid number of bits ";
		return 0;
	}

	/// <summary>
	/// Coefficient is 25 for 1–1000 segments and 51 above that. Activation energy is fixed at 1.4,
	/// and the temperature factor comes from ComputeThermalFactor rather than
	/// CalculateArrheniusRate. Kind is not read by this model.
	/// </summary>
	private static int CalculateLeakageEnergy(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		double gradeRate = 0.0;
		double temperatureFactor = 0.0;
		double moistureFactor = 0.0;
		double packageFactor = 0.0;
		double segmentFactor = 0.0;
		index = 0;
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 52)
			{
				RateCalculator.Temperature = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 48)
			{
				RateCalculator.Grade = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 74)
			{
				RateCalculator.Length2 = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 53)
			{
				RateCalculator.ActivePinCount = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		// Part IDs are 159 for SegmentCount, 99 for PackageType, 98 for Density and 94 for
		// MaxActivePins. A SegmentCount below 1 leaves Coefficient at its previous static value.
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 159)
			{
				RateCalculator.SegmentCount = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 99)
			{
				RateCalculator.PackageType = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 98)
			{
				RateCalculator.Density = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 94)
			{
				RateCalculator.MaxActivePins = partParameters[index].Level;
			}
			index++;
		}
		if (RateCalculator.SegmentCount >= 1 && RateCalculator.SegmentCount <= 1000)
		{
			RateCalculator.Coefficient = 25.0;
		}
		else if (RateCalculator.SegmentCount >= 1001)
		{
			RateCalculator.Coefficient = 51.0;
		}
		// segmentFactor is a constant 1.0, but it still enters the formula and is reported as
		// factor 11.
		segmentFactor = 1.0;
		RateCalculator.ActivationEnergy = 1.4;
		temperatureFactor = RateCalculator.ComputeThermalFactor(RateCalculator.Temperature, RateCalculator.ActivationEnergy);
		gradeRate = RateCalculator.GetGradeRate(RateCalculator.Environment);
		packageFactor = RateCalculator.GetPackageFactor(RateCalculator.Grade, RateCalculator.Length2);
		moistureFactor = RateCalculator.CalculateMoistureFactor(RateCalculator.Density);
		RateCalculator.Allowance = RateCalculator.CalculateCoefficient(RateCalculator.ActivePinCount, RateCalculator.PackageType);
		if (mode == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			RateCalculator.Allowance = 0.0;
		}
		index = 0;
		while (index < factorCount)
		{
			if (factorIds[index] == 7)
			{
				factors[index] = temperatureFactor;
			}
			if (factorIds[index] == 6)
			{
				factors[index] = packageFactor;
			}
			if (factorIds[index] == 5)
			{
				factors[index] = gradeRate;
			}
			if (factorIds[index] == 17)
			{
				factors[index] = moistureFactor;
			}
			if (factorIds[index] == 11)
			{
				factors[index] = segmentFactor;
			}
			if (factorIds[index] == 4)
			{
				factors[index] = 0.0;
			}
			if (factorIds[index] == 46)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Coefficient;
			}
			if (factorIds[index] == 47)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Allowance;
			}
			index++;
		}
		// In mode 1, Quantity 1, SegmentCount 500 and Temperature 150 give Scale × 25 × 0.1 × 1 =
		// 2.5 × Scale.
		failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (RateCalculator.Coefficient * temperatureFactor * segmentFactor + RateCalculator.Allowance * gradeRate) * packageFactor * moistureFactor;
		return 1;
	}

	/// <summary>
	/// Returns 0.1 × exp(−activationEnergy / 8.617E-05 × (1/(temperature + 273) − 1/423)), since
	/// the subtracted constant equals 1/423. Temperature 150 therefore yields exactly 0.1. For a
	/// positive activation energy, higher temperatures give larger values and lower ones smaller
	/// values.
	/// </summary>
	private static double ComputeThermalFactor(double temperature, double activationEnergy)
	{
		double result = 1.0;
		result = -activationEnergy / 8.617E-05 * (1.0 / (temperature + 273.0) - 0.002364066193853428);
		result = 0.1 * Math.Exp(result);
		return result;
	}

	/// <summary>
	/// Parses the leakage model's inputs and applies the same two pin checks as
	/// ValidatePinsAndGates, with no count check before or after them.
	/// </summary>
	private static int ValidateActivePins(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, ref string errorMessage)
	{
		int index = 0;
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 52)
			{
				RateCalculator.Temperature = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 48)
			{
				RateCalculator.Grade = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 74)
			{
				RateCalculator.Length2 = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 53)
			{
				RateCalculator.ActivePinCount = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 159)
			{
				RateCalculator.SegmentCount = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 99)
			{
				RateCalculator.PackageType = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 98)
			{
				RateCalculator.Density = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 94)
			{
				RateCalculator.MaxActivePins = partParameters[index].Level;
			}
			index++;
		}
		if (RateCalculator.ActivePinCount > RateCalculator.MaxActivePins)
		{
			errorMessage = " Invalid number of active pins ";
			return 0;
		}
		if (RateCalculator.PackageType == 298 || RateCalculator.PackageType == 301 || RateCalculator.PackageType == 302 || RateCalculator.PackageType == 299 || RateCalculator.PackageType == 300 || RateCalculator.PackageType == 297 || RateCalculator.PackageType == 303 || RateCalculator.PackageType == 304 || RateCalculator.PackageType == 305)
		{
			if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
			{
				errorMessage = " Invalid number of active pins ";
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Adds a third term, Parameter37, to the gate-model formula, and takes Coefficient from
	/// FanOut. Parameter33 to Parameter36 are chosen by MaterialCode 516 or 517 from Bias,
	/// Temperature and FanOut. Any other material code leaves all four at their previous static
	/// values.
	/// </summary>
	private static int CalculateSramEnergy(int mode, int category, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int commonParameterCount, int[] commonParameterIds, Reading[] commonParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
	{
		int index = 0;
		double offsetFactor = 0.0;
		double gradeRate = 0.0;
		double temperatureFactor = 0.0;
		double packageFactor;
		double moistureFactor = packageFactor = 0.0;
		index = 0;
		// Besides the shared common IDs, this model also reads ID 50 as Bias, a Weight that drives
		// Parameter33 and Parameter34.
		while (index < commonParameterCount)
		{
			if (commonParameterIds[index] == 52)
			{
				RateCalculator.Temperature = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 48)
			{
				RateCalculator.Grade = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 45)
			{
				RateCalculator.Environment = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 0)
			{
				RateCalculator.Quantity = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 50)
			{
				RateCalculator.Bias = commonParameters[index].Weight;
			}
			else if (commonParameterIds[index] == 74)
			{
				RateCalculator.Length2 = commonParameters[index].Level;
			}
			else if (commonParameterIds[index] == 53)
			{
				RateCalculator.ActivePinCount = commonParameters[index].Level;
			}
			index++;
		}
		index = 0;
		// Part IDs 97, 157 and 96 fill FanOut, MaterialCode and Offset. This model takes
		// MaterialCode from ID 157, while the access model fills the same field from ID 129.
		while (index < partParameterCount)
		{
			if (partParameterIds[index] == 103)
			{
				RateCalculator.Kind = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 99)
			{
				RateCalculator.PackageType = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 98)
			{
				RateCalculator.Density = partParameters[index].Weight;
			}
			else if (partParameterIds[index] == 94)
			{
				RateCalculator.MaxActivePins = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 97)
			{
				RateCalculator.FanOut = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 157)
			{
				RateCalculator.MaterialCode = partParameters[index].Level;
			}
			else if (partParameterIds[index] == 96)
			{
				RateCalculator.Offset = partParameters[index].Level;
			}
			index++;
		}
		// FanOut ranges 1–16, 17–64, 65–256 and 257–1000 give coefficients that double from
		// 0.00085 up to 0.0068. A FanOut below 1 leaves Coefficient unchanged.
		if (RateCalculator.FanOut >= 1 && RateCalculator.FanOut <= 16)
		{
			RateCalculator.Coefficient = 0.00085;
		}
		else if (RateCalculator.FanOut > 16 && RateCalculator.FanOut <= 64)
		{
			RateCalculator.Coefficient = 0.0017;
		}
		else if (RateCalculator.FanOut > 64 && RateCalculator.FanOut <= 256)
		{
			RateCalculator.Coefficient = 0.0034;
		}
		else if (RateCalculator.FanOut > 256 && RateCalculator.FanOut <= 1000)
		{
			RateCalculator.Coefficient = 0.0068;
		}
		else if (RateCalculator.FanOut > 1000)
		{
			// Above 1000, the coefficient grows with the square root of FanOut and is floored at
			// 0.0068. FanOut 1001 gives about 0.00672, which is raised to 0.0068, while FanOut
			// 1600 gives 0.0002125 × 40 = 0.0085.
			RateCalculator.Coefficient = 0.0002125 * Math.Sqrt((double)RateCalculator.FanOut);
			if (RateCalculator.Coefficient < 0.0068)
			{
				RateCalculator.Coefficient = 0.0068;
			}
		}
		// For material 516, Parameter33 is linear in Bias; Bias 1000 gives 0.006816. For material
		// 517 it is stepwise; Bias 150 gives 0.014. With material 517, a Bias of 1 or less matches
		// no step and keeps the earlier value.
		if (RateCalculator.MaterialCode == 516)
		{
			RateCalculator.Parameter33 = 6.816E-06 * RateCalculator.Bias;
		}
		else if (RateCalculator.MaterialCode == 517)
		{
			if (RateCalculator.Bias > 1.0 && RateCalculator.Bias <= 100.0)
			{
				RateCalculator.Parameter33 = 0.0097;
			}
			else if (RateCalculator.Bias > 100.0 && RateCalculator.Bias <= 200.0)
			{
				RateCalculator.Parameter33 = 0.014;
			}
			else if (RateCalculator.Bias > 200.0 && RateCalculator.Bias <= 500.0)
			{
				RateCalculator.Parameter33 = 0.023;
			}
			else if (RateCalculator.Bias > 500.0 && RateCalculator.Bias <= 1000.0)
			{
				RateCalculator.Parameter33 = 0.033;
			}
			else if (RateCalculator.Bias > 1000.0 && RateCalculator.Bias <= 3000.0)
			{
				RateCalculator.Parameter33 = 0.061;
			}
			else if (RateCalculator.Bias > 3000.0 && RateCalculator.Bias <= 7000.0)
			{
				RateCalculator.Parameter33 = 0.14;
			}
			else if (RateCalculator.Bias > 7000.0)
			{
				RateCalculator.Parameter33 = 0.3;
			}
		}
		// Parameter34 is 0 for material 516 and for 517 up to a Bias of 300000, then 1.1 and 2.3
		// above that. A material 517 Bias of 1 or less again keeps the earlier value.
		if (RateCalculator.MaterialCode == 516)
		{
			RateCalculator.Parameter34 = 0.0;
		}
		else if (RateCalculator.MaterialCode == 517)
		{
			if (RateCalculator.Bias > 1.0 && RateCalculator.Bias <= 300000.0)
			{
				RateCalculator.Parameter34 = 0.0;
			}
			else if (RateCalculator.Bias > 300000.0 && RateCalculator.Bias <= 400000.0)
			{
				RateCalculator.Parameter34 = 1.1;
			}
			else if (RateCalculator.Bias > 400000.0)
			{
				RateCalculator.Parameter34 = 2.3;
			}
		}
		// Parameter35 is the exponential of a temperature term times a FanOut power law. The
		// subtracted constants are 1/333 and 1/303, so the exponent is 0 at Temperature 60 for
		// material 516 and at 30 for material 517. For 517 with FanOut 1000, (1000 × 1024 /
		// 64000)^0.25 = 16^0.25 = 2, so Parameter35 is 2 at Temperature 30.
		if (RateCalculator.MaterialCode == 516)
		{
			RateCalculator.Parameter35 = -1738.1228273464658 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.003003003003003003);
			RateCalculator.Parameter35 = Math.Pow((double)RateCalculator.FanOut * 1024.0 / 16000.0, 0.5) * Math.Exp(RateCalculator.Parameter35);
		}
		else if (RateCalculator.MaterialCode == 517)
		{
			RateCalculator.Parameter35 = -1390.4982618771726 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.0033003300330033004);
			RateCalculator.Parameter35 = Math.Pow((double)RateCalculator.FanOut * 1024.0 / 64000.0, 0.25) * Math.Exp(RateCalculator.Parameter35);
		}
		// Only material 517 gives Parameter36 a non-zero value. Its exponent has the opposite sign
		// to Parameter35's, so it falls as Temperature rises, and at Temperature 30 it equals the
		// bare FanOut power law.
		if (RateCalculator.MaterialCode == 516)
		{
			RateCalculator.Parameter36 = 0.0;
		}
		else if (RateCalculator.MaterialCode == 517)
		{
			RateCalculator.Parameter36 = 1158.7485515643107 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.0033003300330033004);
			RateCalculator.Parameter36 = Math.Pow((double)RateCalculator.FanOut * 1024.0 / 64000.0, 0.25) * Math.Exp(RateCalculator.Parameter36);
		}
		// Offset codes 664, 665 and 666 map to 1, 0.72 and 0.68. Any other code gives 0, which
		// zeroes Parameter37 but leaves the other terms intact.
		if (RateCalculator.Offset == 664)
		{
			offsetFactor = 1.0;
		}
		else if (RateCalculator.Offset == 665)
		{
			offsetFactor = 0.72;
		}
		else if (RateCalculator.Offset == 666)
		{
			offsetFactor = 0.68;
		}
		RateCalculator.ActivationEnergy = 0.6;
		temperatureFactor = RateCalculator.CalculateArrheniusRate(RateCalculator.Temperature, RateCalculator.ActivationEnergy);
		gradeRate = RateCalculator.GetGradeRate(RateCalculator.Environment);
		packageFactor = RateCalculator.GetPackageFactor(RateCalculator.Grade, RateCalculator.Length2);
		moistureFactor = RateCalculator.CalculateMoistureFactor(RateCalculator.Density);
		RateCalculator.Allowance = RateCalculator.CalculateCoefficient(RateCalculator.ActivePinCount, RateCalculator.PackageType);
		// Parameter37 is computed before the mode 1 override, so it divides by the packageFactor
		// the helper returned. Outside mode 1, the final multiplication by packageFactor cancels
		// that division for the Parameter34 × Parameter36 part. Example: Parameter33 0.014,
		// Parameter35 2, Parameter34 0 and Offset 665 give 0.014 × 2 × 0.72 = 0.02016.
		RateCalculator.Parameter37 = (RateCalculator.Parameter33 * RateCalculator.Parameter35 + RateCalculator.Parameter34 * RateCalculator.Parameter36 / packageFactor) * offsetFactor;
		if (mode == 1)
		{
			moistureFactor = 1.0;
			packageFactor = 1.0;
			RateCalculator.Allowance = 0.0;
		}
		index = 0;
		// Factor 30 carries offsetFactor, 48 to 51 report Parameter33 to Parameter36 unscaled, and
		// 52 reports Parameter37 multiplied by Scale. The remaining IDs behave as in the gate
		// model.
		while (index < factorCount)
		{
			if (factorIds[index] == 7)
			{
				factors[index] = temperatureFactor;
			}
			if (factorIds[index] == 6)
			{
				factors[index] = packageFactor;
			}
			if (factorIds[index] == 5)
			{
				factors[index] = gradeRate;
			}
			if (factorIds[index] == 17)
			{
				factors[index] = moistureFactor;
			}
			if (factorIds[index] == 30)
			{
				factors[index] = offsetFactor;
			}
			if (factorIds[index] == 4)
			{
				factors[index] = 0.0;
			}
			if (factorIds[index] == 46)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Coefficient;
			}
			if (factorIds[index] == 47)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Allowance;
			}
			if (factorIds[index] == 48)
			{
				factors[index] = RateCalculator.Parameter33;
			}
			if (factorIds[index] == 49)
			{
				factors[index] = RateCalculator.Parameter34;
			}
			if (factorIds[index] == 50)
			{
				factors[index] = RateCalculator.Parameter35;
			}
			if (factorIds[index] == 51)
			{
				factors[index] = RateCalculator.Parameter36;
			}
			if (factorIds[index] == 52)
			{
				factors[index] = RateCalculator.Scale * RateCalculator.Parameter37;
			}
			index++;
		}
		// Parameter37 is added inside the bracket alongside the two gate-model terms, so Quantity,
		// Scale, packageFactor and moistureFactor apply to it as well.
		failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (RateCalculator.Coefficient * temperatureFactor + RateCalculator.Allowance * gradeRate + RateCalculator.Parameter37) * packageFactor * moistureFactor;
		return 1;
	}
}
