/*
 * Computes per-part failure rates and checks their inputs, routing each part-type number to a
 * type-specific validator, calculator or required-input lister. Callers pass parallel arrays of
 * input codes and Reading values for the part and for its parent. Lookup helpers find a value by
 * code, and SetResult writes each factor into a result array under a result code. The static
 * IsSteadyState flag is set by every entry point before routing, so callees that read it through
 * GetSteadyStateFlag see the mode of the current call. For part types 177 and 184 the calculators
 * multiply a base rate by coded factors, and they switch to a different base rate and neutral
 * factors when the project's ReportShowFooter setting is on.
 */
using System;
using System.Collections.Generic;

internal partial class FailureRateCalculator
{
	/// <summary>
	/// Validates one part's inputs before calculation. The part's own triple (count, codes,
	/// readings) and the parent's triple are swapped on the way down: each validator gets the
	/// parent arrays in its first slots and the part's arrays as the "other" ones. This matters
	/// because LookupInt searches the first slots first, while LookupDouble searches the other
	/// slots first. The result is the validator's code, or 1 for a part type with no branch;
	/// message is passed through by ref for the validator to fill.
	/// </summary>
	public static int DispatchEvaluate(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
	{
		// Set before routing so that GetSteadyStateFlag, called inside validators such as
		// CheckChildAllowed, reflects this call; any mode other than 1 counts as not steady.
		if (mode == 1)
		{
			FailureRateCalculator.IsSteadyState = true;
		}
		else
		{
			FailureRateCalculator.IsSteadyState = false;
		}
		int result;
		// Each test matches one exact part-type number, and the values are distinct, so the order
		// of the tests does not change which branch runs. Types 179 to 182 share one validator,
		// which receives partType to tell them apart.
		if (partType == 164)
		{
			result = FailureRateCalculator.ValidateResistanceRange(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 165)
		{
			result = FailureRateCalculator.ValidateResistorInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 166)
		{
			result = FailureRateCalculator.ValidateCapacitance(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 167)
		{
			result = FailureRateCalculator.ValidateInsulationClass(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 168)
		{
			result = FailureRateCalculator.ValidateRelayApplication(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 169)
		{
			result = FailureRateCalculator.ValidateCurrentRatio(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 170)
		{
			result = FailureRateCalculator.ValidateCurrentPerPin(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 171)
		{
			result = FailureRateCalculator.ValidatePotentiometerInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 172)
		{
			result = FailureRateCalculator.ValidateReverseInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 173)
		{
			result = FailureRateCalculator.ValidateBaseInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 174)
		{
			result = FailureRateCalculator.ValidateOperatingMode(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 175)
		{
			result = FailureRateCalculator.ValidateNetworkInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 176)
		{
			result = FailureRateCalculator.ValidateSetup2(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 199)
		{
			result = FailureRateCalculator.ValidateRecoveryInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 177)
		{
			result = FailureRateCalculator.CheckChildAllowed(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 178)
		{
			result = FailureRateCalculator.ValidateSupportedMode(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 179 || partType == 180 || partType == 181 || partType == 182)
		{
			result = FailureRateCalculator.ValidateCountLimits(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 184)
		{
			result = FailureRateCalculator.ValidateTemperatureRange(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 185)
		{
			result = FailureRateCalculator.ValidateVoltageRatio(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 186)
		{
			result = FailureRateCalculator.ValidateDeratingTemperature(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 187)
		{
			result = FailureRateCalculator.ValidateInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 188)
		{
			result = FailureRateCalculator.ValidateDeratingLimits(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 189)
		{
			result = FailureRateCalculator.ValidateRatedInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 183)
		{
			result = FailureRateCalculator.ValidateSwitchPartCount(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 191)
		{
			result = FailureRateCalculator.ValidateRatings(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 192)
		{
			result = FailureRateCalculator.ValidateDeratingRange(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 193)
		{
			result = FailureRateCalculator.ValidateTemperatureInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 194)
		{
			result = FailureRateCalculator.ValidateDerating(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 195)
		{
			result = FailureRateCalculator.ValidateGateInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 196)
		{
			result = FailureRateCalculator.ValidateKlystronPower(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 197)
		{
			result = FailureRateCalculator.ValidateSetup(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 198)
		{
			result = FailureRateCalculator.ValidateConductionInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 190)
		{
			result = FailureRateCalculator.ValidateOptions(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else if (partType == 201)
		{
			result = FailureRateCalculator.ValidateSwitchingInputs(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, ref message);
		}
		else
		{
			// A part type with no branch here, such as 200, is reported as 1 and no message is
			// written.
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Calculation counterpart of DispatchEvaluate, with the same part-type routing and the same
	/// parent-first argument order. Each calculator writes the total into failureRate and its
	/// factors into results, at the positions matched through resultCodes. Types with no branch
	/// return 0 and leave failureRate and results as the caller passed them.
	/// </summary>
	public static int DispatchEvaluateWithState(int mode, int partType, int count, int[] codes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] results, ref double secondaryRate, ref PartInputs partInputs)
	{
		if (mode == 1)
		{
			FailureRateCalculator.IsSteadyState = true;
		}
		else
		{
			FailureRateCalculator.IsSteadyState = false;
		}
		// Cleared on every call so the caller never gets a value left from an earlier part; no
		// branch below passes secondaryRate on.
		secondaryRate = 0.0;
		int result;
		if (partType == 164)
		{
			result = FailureRateCalculator.CalculateTemperatureBasedRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 165)
		{
			result = FailureRateCalculator.ComputeModuleLoss(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 166)
		{
			result = FailureRateCalculator.CalculateDielectricOutput(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 167)
		{
			result = FailureRateCalculator.CalculateThermalFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 168)
		{
			result = FailureRateCalculator.ComputeRelayFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 169)
		{
			result = FailureRateCalculator.ComputeCapacitorFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 170)
		{
			result = FailureRateCalculator.CalculateRippleOutput(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 171)
		{
			result = FailureRateCalculator.CalculatePotentiometerRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 172)
		{
			result = FailureRateCalculator.ComputeReverseLoss(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 173)
		{
			result = FailureRateCalculator.CalculateFixedResistorRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 174)
		{
			result = FailureRateCalculator.CalculateFixedFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 175)
		{
			result = FailureRateCalculator.CalculateNetworkResistorRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 176)
		{
			result = FailureRateCalculator.CalculateResistorOutput(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 199)
		{
			result = FailureRateCalculator.ComputeRecoveryLoss(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 177)
		{
			result = FailureRateCalculator.EvaluateProductModel(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 178)
		{
			result = FailureRateCalculator.CalculateMagneticFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 179 || partType == 180 || partType == 181 || partType == 182)
		{
			result = FailureRateCalculator.ComputeFullRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 184)
		{
			result = FailureRateCalculator.EvaluatePressureModel(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 185)
		{
			result = FailureRateCalculator.ComputeTurnOnLoss(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 186)
		{
			result = FailureRateCalculator.ComputeGenericFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 187)
		{
			result = FailureRateCalculator.ComputeBaseRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 188)
		{
			result = FailureRateCalculator.CalculateTertiaryStress(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 189)
		{
			result = FailureRateCalculator.CalculatePrimaryStress(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 183)
		{
			result = FailureRateCalculator.ComputeSwitchFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 191)
		{
			result = FailureRateCalculator.CalculateLifeOutput(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 192)
		{
			result = FailureRateCalculator.CalculateQuaternaryStress(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 193)
		{
			result = FailureRateCalculator.CalculateFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 194)
		{
			result = FailureRateCalculator.CalculateModelFailureRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 195)
		{
			result = FailureRateCalculator.ComputeGateLoss(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 196)
		{
			result = FailureRateCalculator.CalculateQuinaryStress(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 197)
		{
			result = FailureRateCalculator.CalculateSecondaryStress(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 198)
		{
			result = FailureRateCalculator.ComputeConductionLoss(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else if (partType == 190)
		{
			// Type 190 alone takes an Adjustment, built from three PartInputs fields: Tolerance
			// becomes Step, Group becomes MaxIndex and ModeCode becomes MinIndex. The adjustment
			// goes by ref to ComputeMainRate, but nothing here copies it back into partInputs.
			Adjustment adjustment = new Adjustment();
			adjustment.Step = partInputs.Tolerance;
			adjustment.MaxIndex = partInputs.Group;
			adjustment.MinIndex = partInputs.ModeCode;
			result = FailureRateCalculator.ComputeMainRate(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results, ref adjustment);
		}
		else if (partType == 201)
		{
			result = FailureRateCalculator.ComputeSwitchCodeLoss(mode, partType, parentCount, parentCodes, parentReadings, count, codes, readings, resultCount, resultCodes, ref failureRate, results);
		}
		else
		{
			// Unknown types return 0 here, unlike the 1 that DispatchEvaluate returns.
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns the Weight of the first reading whose code matches, searching the other arrays
	/// before the first ones, so a code present in both takes the other set's value. A missing code
	/// yields 0.0, which callers cannot tell apart from a real zero.
	/// </summary>
	private static double LookupDouble(int count, int[] codes, Reading[] readings, int otherCount, int[] otherCodes, Reading[] otherReadings, int code)
	{
		int i;
		for (i = 0; i < otherCount; i++)
		{
			if (otherCodes[i] == code)
			{
				return otherReadings[i].Weight;
			}
		}
		for (i = 0; i < count; i++)
		{
			if (codes[i] == code)
			{
				return readings[i].Weight;
			}
		}
		return 0.0;
	}

	/// <summary>
	/// Returns the Level of the first matching reading, searching the first arrays before the other
	/// ones, the reverse of LookupDouble. A missing code yields -1, which selector helpers such as
	/// GetFactorB map to their 0.0 default. Passing 0 and null for the other set is allowed because
	/// the second loop then never runs.
	/// </summary>
	private static int LookupInt(int count, int[] codes, Reading[] readings, int otherCount, int[] otherCodes, Reading[] otherReadings, int code)
	{
		int i;
		for (i = 0; i < count; i++)
		{
			if (codes[i] == code)
			{
				return readings[i].Level;
			}
		}
		for (i = 0; i < otherCount; i++)
		{
			if (otherCodes[i] == code)
			{
				return otherReadings[i].Level;
			}
		}
		return -1;
	}

	/// <summary>
	/// Writes value at the first position whose result code matches. If the code is absent the
	/// value is dropped silently, so a result layout without, say, code 204 never shows that
	/// factor. A second call for the same code overwrites the first, which the footer branches
	/// below depend on.
	/// </summary>
	private static void SetResult(int count, int[] codes, double[] values, int code, double value)
	{
		int i;
		for (i = 0; i < count; i++)
		{
			if (codes[i] == code)
			{
				values[i] = value;
				return;
			}
		}
	}

	/// <summary>
	/// Returns a position in codes, not the code itself, or -1 when the code is absent.
	/// </summary>
	private static int IndexOfCode(int count, int[] codes, int code)
	{
		int i;
		for (i = 0; i < count; i++)
		{
			if (codes[i] == code)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Lists, per part type, the inputs the part needs. CollectRelevantCodes, the lister in this
	/// file, returns positions in codes. IsSteadyState is set from steadyState first so the listers
	/// read the right mode. Types 179 to 182 go to one lister that takes partType. Types with no
	/// branch here (for example 172 to 178, 183, 200 and 201) return an empty list.
	/// </summary>
	public static List<int> GetRequiredCodes(bool steadyState, int partType, int count, int[] codes, Reading[] readings)
	{
		FailureRateCalculator.IsSteadyState = steadyState;
		List<int> list = new List<int>();
		if (partType == 164)
		{
			list = FailureRateCalculator.GetRequiredParameterIds(count, codes, readings);
		}
		else if (partType == 165)
		{
			list = FailureRateCalculator.GetApplicableFactorIds(count, codes, readings);
		}
		else if (partType == 166)
		{
			list = FailureRateCalculator.BuildMeasurementList(count, codes, readings);
		}
		else if (partType == 167)
		{
			list = FailureRateCalculator.GetInactiveParameterCodes(count, codes, readings);
		}
		else if (partType == 168)
		{
			list = FailureRateCalculator.GetRelayFactorIds(count, codes, readings);
		}
		else if (partType == 169)
		{
			list = FailureRateCalculator.GetCapacitorFactorIds(count, codes, readings);
		}
		else if (partType == 170)
		{
			list = FailureRateCalculator.BuildCurrentInputList(count, codes, readings);
		}
		else if (partType == 171)
		{
			list = FailureRateCalculator.GetPotentiometerParameterIds(count, codes, readings);
		}
		else if (partType == 199)
		{
			list = FailureRateCalculator.GetRecoveryDependencies(count, codes, readings);
		}
		else if (partType != 179 && partType != 180 && partType != 181 && partType != 182)
		{
			if (partType == 184)
			{
				list = FailureRateCalculator.CollectRelevantCodes(count, codes, readings);
			}
			else if (partType == 185)
			{
				list = FailureRateCalculator.GetSwitchingDependencies(count, codes, readings);
			}
			else if (partType == 186)
			{
				list = FailureRateCalculator.GetDeratingInputIds(count, codes, readings);
			}
			else if (partType == 187)
			{
				list = FailureRateCalculator.GetSpecialParameterIds(count, codes, readings);
			}
			else if (partType == 188)
			{
				list = FailureRateCalculator.ListTertiaryInputs(count, codes, readings);
			}
			else if (partType == 189)
			{
				list = FailureRateCalculator.ListPrimaryInputs(count, codes, readings);
			}
			else if (partType == 191)
			{
				list = FailureRateCalculator.GetRequiredParameterIds3(count, codes, readings);
			}
			else if (partType == 192)
			{
				list = FailureRateCalculator.ListQuaternaryInputs(count, codes, readings);
			}
			else if (partType == 193)
			{
				list = FailureRateCalculator.GetRequiredParameterIds2(count, codes, readings);
			}
			else if (partType == 194)
			{
				list = FailureRateCalculator.GetActiveParameterCodes(count, codes, readings);
			}
			else if (partType == 195)
			{
				list = FailureRateCalculator.GetGateDependencies(count, codes, readings);
			}
			else if (partType == 196)
			{
				list = FailureRateCalculator.ListSenaryInputs(count, codes, readings);
			}
			else if (partType == 197)
			{
				list = FailureRateCalculator.ListSecondaryInputs(count, codes, readings);
			}
			else if (partType == 198)
			{
				list = FailureRateCalculator.GetConductionDependencies(count, codes, readings);
			}
			else if (partType == 190)
			{
				list = FailureRateCalculator.GetSelectedParameterIds(count, codes, readings);
			}
		}
		else
		{
			list = FailureRateCalculator.GetRequiredParameterCodes(partType, count, codes, readings);
		}
		return list;
	}

	/// <summary>
	/// Piecewise-linear lookup in a two-column table of (x, y) rows, with x taken to be ascending.
	/// Below the first x it returns the first y, and past the last x it returns the last y. Example
	/// with rows (0, 1) and (10, 3): a value of 5 gives 1 + (3 - 1) * (5 - 0) / (10 - 0) = 2. With
	/// one row, any value at or above its x returns its y. The table is passed by ref but only
	/// read.
	/// </summary>
	private static double InterpolateTable(int rowCount, ref double[,] table, double value)
	{
		if (value < table[0, 0])
		{
			return table[0, 1];
		}
		int i;
		for (i = 0; i < rowCount - 1; i++)
		{
			if (value >= table[i, 0] && value <= table[i + 1, 0])
			{
				return table[i, 1] + (table[i + 1, 1] - table[i, 1]) * (value - table[i, 0]) / (table[i + 1, 0] - table[i, 0]);
			}
		}
		return table[rowCount - 1, 1];
	}

	/// <summary>
	/// Scales numerator / denominator by a temperature fraction. In mode 1 the fraction is the part
	/// of the 25-to-175 span left between Ts (deratingTemperature) and the lower of Tm and 175. Ts
	/// 70 and Tm 200 give (175 - 70) / 150 = 0.7; Ts 25 and Tm 125 give (125 - 25) / 150 ≈ 0.667. A
	/// Ts below 25 matches no branch and leaves the fraction at 0. Every other mode uses 1. A zero
	/// denominator gives an infinite or NaN result under double arithmetic.
	/// </summary>
	private static double ComputeFraction(int mode, double deratingTemperature, double maximumTemperature, double numerator, double denominator)
	{
		double fraction = 0.0;
		if (mode == 1)
		{
			if (deratingTemperature == 25.0 && maximumTemperature >= 175.0)
			{
				fraction = 1.0;
			}
			else if (deratingTemperature > 25.0 && maximumTemperature >= 175.0)
			{
				fraction = (175.0 - deratingTemperature) / 150.0;
			}
			else if (deratingTemperature == 25.0 && maximumTemperature < 175.0)
			{
				fraction = (maximumTemperature - 25.0) / 150.0;
			}
			else if (deratingTemperature > 25.0 && maximumTemperature < 175.0)
			{
				fraction = (maximumTemperature - deratingTemperature) / 150.0;
			}
		}
		else
		{
			fraction = 1.0;
		}
		return fraction * numerator / denominator;
	}

	/// <summary>
	/// In mode 1, raises the temperature by however far Tm falls short of 175, so 50 with Tm 125
	/// becomes 100. A Tm of 175 or more, or any other mode, leaves the temperature unchanged.
	/// </summary>
	private static double AdjustTemperature(int mode, double temperature, double maximumTemperature)
	{
		double adjusted = temperature;
		if (mode == 1 && maximumTemperature < 175.0)
		{
			adjusted += 175.0 - maximumTemperature;
		}
		return adjusted;
	}

	/// <summary>
	/// Returns baseRate * exp(activation / t) * exp((t / referenceTemperature) ^ exponent), where t
	/// = temperature + 273 + stressFactor * stress. With stressFactor 150 and stress 0.5 at 40
	/// degrees, t = 313 + 75 = 388. The activation values EvaluatePressureModel passes are
	/// negative, so the first exponential stays below 1 and rises toward 1 as t grows.
	/// </summary>
	private static double ComputeArrheniusRate(double temperature, double baseRate, double activation, double stressFactor, double referenceTemperature, double exponent, double stress)
	{
		double first = activation / (temperature + 273.0 + stressFactor * stress);
		double second = (temperature + 273.0 + stressFactor * stress) / referenceTemperature;
		second = Math.Pow(second, exponent);
		return baseRate * Math.Exp(first) * Math.Exp(second);
	}

	/// <summary>
	/// Turns the shared IsSteadyState flag into 1 or 0; it holds whatever the last entry point to
	/// run set.
	/// </summary>
	private static int GetSteadyStateFlag()
	{
		int result;
		if (FailureRateCalculator.IsSteadyState)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns 1 for the part types listed in the switch and 0 for all others. On 0 it writes a
	/// message built from that type's Notes, so partType must then be a valid key into
	/// CodeRegistry.Components.
	/// </summary>
	private static int ValidateChildCode(int partType, ref string message)
	{
		int result = 1;
		int allowed = 0;
		switch (partType)
		{
		case 164:
		case 165:
		case 166:
		case 167:
		case 179:
		case 180:
		case 181:
		case 182:
		case 184:
		case 185:
		case 186:
		case 187:
		case 188:
		case 189:
		case 191:
		case 192:
		case 193:
		case 194:
		case 200:
			// allowed takes result, which is still 1 at this point.
			allowed = result;
			break;
		}
		if (allowed != 1)
		{
			message = CodeRegistry.Components[partType].Notes + " not allowed as the child of a hybrid.";
		}
		return allowed;
	}

	/// <summary>
	/// Rate for part type 177. It reads quantity (code 0), two factor codes (556 and 618) and a
	/// type code (617). The type sets the base rate: 0.0104 for 1289, 1.88 for 1290, and 0 for any
	/// other type, which zeroes the rate. The scaled base rate, factor A and factor B go under
	/// result codes 177, 180 and 178, and their product is the failure rate. Example: type 1289,
	/// quantity 2 and factor B code 1132 give 0.0104 * ScaleFactor * 2 * factorA * 0.45.
	/// </summary>
	private static int EvaluateProductModel(int mode, int partType, int count, int[] codes, Reading[] readings, int otherCount, int[] otherCodes, Reading[] otherReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		double baseRate = 0.0;
		int quantity = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 0);
		int factorACode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 556);
		int factorBCode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 618);
		int typeCode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 617);
		int selector = typeCode;
		if (selector != 1289)
		{
			if (selector == 1290)
			{
				baseRate = 1.88;
			}
		}
		else
		{
			baseRate = 0.0104;
		}
		// Scaling comes after the type choice, so either base rate is multiplied by ScaleFactor
		// and the quantity.
		baseRate = baseRate * FailureRateCalculator.ScaleFactor * (double)quantity;
		// factorACode is used directly as an index offset from 1097, so it must be at least 1097
		// and must fall within ValueVector1.
		double factorA = FailureRateCalculator.GetFactorA(factorACode);
		double factorB = FailureRateCalculator.GetFactorB(factorBCode);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, factorA);
		FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, factorB);
		failureRate = baseRate * factorA * factorB;
		// With ReportShowFooter on, the base rate comes from ValueMatrix2 for the factor and type
		// pair. Factor A is then reported as 1.0 and left out of the product, and slots 177 and
		// 178 are overwritten.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			baseRate = FailureRateCalculator.LookupTableValue(factorACode, typeCode) * FailureRateCalculator.ScaleFactor * (double)quantity;
			factorB = FailureRateCalculator.GetFactorB(factorBCode);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, factorB);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
			failureRate = baseRate * factorB;
		}
		// Mode 1 zeroes the total, but the factor results written above stay in place.
		if (mode == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Maps a code onto ValueVector1 by the offset 1097, so code 1097 reads element 0.
	/// </summary>
	private static double GetFactorA(int code)
	{
		return FailureRateCalculator.ValueVector1[code - 1097];
	}

	/// <summary>
	/// Any code not listed returns 0.0, which zeroes every product it enters.
	/// </summary>
	private static double GetFactorB(int code)
	{
		switch (code)
		{
		case 1124:
			return 0.15;
		case 1132:
			return 0.45;
		case 1133:
			return 1.0;
		case 1134:
			return 4.0;
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// Validator for part type 177. In steady state it returns errorCode whatever ValidateChildCode
	/// returns; the call is made for the message it writes. When reached from DispatchEvaluate,
	/// partType is 177, which is not in ValidateChildCode's list, so that message is set. Outside
	/// steady state the part passes.
	/// </summary>
	private static int CheckChildAllowed(int mode, int partType, int count, int[] codes, Reading[] readings, int otherCount, int[] otherCodes, Reading[] otherReadings, ref string message)
	{
		int result;
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partType, ref message);
			result = FailureRateCalculator.errorCode;
		}
		else
		{
			result = FailureRateCalculator.SuccessCode;
		}
		return result;
	}

	/// <summary>
	/// Row 0 of ValueMatrix2 serves type 1289 and row 1 serves type 1290, with the column taken
	/// from the factor code minus 1097. Any other type returns 0.0 without indexing the matrix.
	/// </summary>
	private static double LookupTableValue(int factorCode, int typeCode)
	{
		double result = 0.0;
		int column = factorCode - 1097;
		int selector = typeCode;
		if (selector != 1289)
		{
			if (selector == 1290)
			{
				result = FailureRateCalculator.ValueMatrix2[1, column];
			}
		}
		else
		{
			result = FailureRateCalculator.ValueMatrix2[0, column];
		}
		return result;
	}

	/// <summary>
	/// Rate for part type 184. Mode 0 runs a temperature-and-stress model: the style code (644)
	/// picks Arrhenius constants, and the inputs give a base rate and six factors, stored under
	/// result codes 177, 178, 180, 202, 203, 204 and 183. Any non-zero mode uses a fixed base rate
	/// per style and reports every factor as 1.0. Through the dispatcher's argument order, integer
	/// codes are read from the parent first and values from the part first.
	/// </summary>
	private static int EvaluatePressureModel(int mode, int partType, int count, int[] codes, Reading[] readings, int otherCount, int[] otherCodes, Reading[] otherReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		double baseRate = 0.0;
		double rateConstant = 0.0;
		double activation = 0.0;
		double exponent = 0.0;
		double referenceTemperature = 0.0;
		double stressFactor = 0.0;
		int quantity = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 0);
		int styleCode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 644);
		int rateCode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 649);
		int typeACode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 645);
		int typeBCode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 648);
		int weightCode = FailureRateCalculator.LookupInt(count, codes, readings, otherCount, otherCodes, otherReadings, 556);
		double size = FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 370);
		double applied = FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 647);
		double rated = FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 646);
		double temperature = FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 5);
		double stressValue = FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 54);
		double deratingTemperature = FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 669);
		double maximumTemperature = FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 670);
		if (mode == 0)
		{
			// Styles 1342 and 1343 share reference 448 and stress factor 150; styles 1344 and 1345
			// share 373 and 75. An unlisted style leaves rateConstant at 0, so the base rate below
			// comes out 0 at ordinary temperatures.
			if (styleCode == 1342)
			{
				rateConstant = 3.0;
				activation = -1043.0;
				exponent = 12.0;
				referenceTemperature = 448.0;
				stressFactor = 150.0;
			}
			else if (styleCode == 1343)
			{
				rateConstant = 7.7;
				activation = -1254.0;
				exponent = 12.4;
				referenceTemperature = 448.0;
				stressFactor = 150.0;
			}
			else if (styleCode == 1344)
			{
				rateConstant = 162.0;
				activation = -2132.0;
				exponent = 23.6;
				referenceTemperature = 373.0;
				stressFactor = 75.0;
			}
			else if (styleCode == 1345)
			{
				rateConstant = 664.0;
				activation = -2221.0;
				exponent = 19.0;
				referenceTemperature = 373.0;
				stressFactor = 75.0;
			}
			// deratingMode becomes the mode argument of ComputeFraction and AdjustTemperature,
			// whose derating branches run only when it equals 1. Styles 1342 and 1343 pass
			// SuccessCode and the others pass errorCode.
			int deratingMode;
			if (styleCode == 1342 || styleCode == 1343)
			{
				deratingMode = FailureRateCalculator.SuccessCode;
			}
			else
			{
				deratingMode = FailureRateCalculator.errorCode;
			}
			// The stress input (code 54) divided by size (code 370), scaled by the temperature
			// fraction, becomes the stress term inside the Arrhenius temperature. A size of 0
			// makes that term infinite or NaN.
			double fraction = FailureRateCalculator.ComputeFraction(deratingMode, deratingTemperature, maximumTemperature, stressValue, size);
			temperature = FailureRateCalculator.AdjustTemperature(deratingMode, temperature, maximumTemperature);
			// The Arrhenius result is multiplied by quantity and ScaleFactor before any factor is
			// applied.
			baseRate = FailureRateCalculator.ComputeArrheniusRate(temperature, rateConstant, activation, stressFactor, referenceTemperature, exponent, fraction) * (double)quantity * FailureRateCalculator.ScaleFactor;
			double weightFactor = FailureRateCalculator.GetCodeWeight(weightCode);
			double rateFactor = FailureRateCalculator.GetRateByCode(rateCode);
			double typeFactorA = FailureRateCalculator.GetTypeFactorA(typeACode);
			double sizeFactor = FailureRateCalculator.GetSizeFactor(size);
			double ratioFactor = FailureRateCalculator.ComputeLogRatio(applied, rated);
			double typeFactorB = FailureRateCalculator.GetTypeFactorB(typeBCode);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, rateFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, weightFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 202, typeFactorA);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 203, ratioFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 204, sizeFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 183, typeFactorB);
			// Seven-term product. An unlisted code in GetRateByCode, GetTypeFactorA or
			// GetTypeFactorB gives 0.0 and zeroes the total.
			failureRate = baseRate * weightFactor * rateFactor * typeFactorA * ratioFactor * sizeFactor * typeFactorB;
			// In footer mode the base rate becomes GetShapeFactor's value for weight code, style
			// and size. Only rateFactor is kept, and GetRateByCode already takes it from its
			// footer table in this mode. The other five factors are reported as 1.0.
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				baseRate = FailureRateCalculator.GetShapeFactor(weightCode, styleCode, size) * FailureRateCalculator.ScaleFactor * (double)quantity;
				rateFactor = FailureRateCalculator.GetRateByCode(rateCode);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, rateFactor);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 202, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 203, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 204, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, results, 183, 1.0);
				failureRate = baseRate * rateFactor;
			}
		}
		else
		{
			// For non-zero modes, styles 1342 to 1345 get fixed base rates of 0.041, 0.057, 0.063
			// and 0.203, and an unlisted style gives 0. All six factor slots are set to 1.0 so the
			// reported factors agree with a total that is just the base rate.
			int selector = styleCode;
			if (selector != 1342)
			{
				if (selector != 1343)
				{
					if (selector != 1344)
					{
						if (selector == 1345)
						{
							baseRate = 0.203;
						}
					}
					else
					{
						baseRate = 0.063;
					}
				}
				else
				{
					baseRate = 0.057;
				}
			}
			else
			{
				baseRate = 0.041;
			}
			baseRate = baseRate * FailureRateCalculator.ScaleFactor * (double)quantity;
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 178, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 202, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 203, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 204, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, results, 183, 1.0);
			failureRate = baseRate;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Same 1097 offset as GetFactorA, but reading ValueVector3.
	/// </summary>
	private static double GetCodeWeight(int code)
	{
		return FailureRateCalculator.ValueVector3[code - 1097];
	}

	/// <summary>
	/// Two tables, chosen by ReportShowFooter. Without the footer, codes 1127 to 1134 give factors
	/// rising from 0.02 to 5.0. With it, 1127 to 1129 all give 0.1 and 1132 gives 0.5 instead of
	/// 0.4. Code 1131 and any other unlisted code return 0.0 in both tables.
	/// </summary>
	private static double GetRateByCode(int code)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			switch (code)
			{
			case 1127:
				return 0.02;
			case 1128:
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
		else
		{
			if (code == 1127 || code == 1128 || code == 1129)
			{
				return 0.1;
			}
			if (code == 1130)
			{
				return 0.2;
			}
			if (code == 1132)
			{
				return 0.5;
			}
			if (code == 1133)
			{
				return 1.0;
			}
			if (code == 1134)
			{
				return 5.0;
			}
			return 0.0;
		}
	}

	/// <summary>
	/// Codes 1346 to 1349 give 1.0, 0.7, 3.0 and 4.0; any other code gives 0.0.
	/// </summary>
	private static double GetTypeFactorA(int code)
	{
		switch (code)
		{
		case 1346:
			return 1.0;
		case 1347:
			return 0.7;
		case 1348:
			return 3.0;
		case 1349:
			return 4.0;
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// Splits the codes at 1351. Codes 1350 to 1355 give 1.0, 0.7, 1.2, 0.8, 1.1 and 1.2, and any
	/// other code on either side returns 0.0.
	/// </summary>
	private static double GetTypeFactorB(int code)
	{
		int selector = code;
		if (selector <= 1351)
		{
			if (selector == 1350)
			{
				return 1.0;
			}
			if (selector == 1351)
			{
				return 0.7;
			}
		}
		else
		{
			if (selector == 1352)
			{
				return 1.2;
			}
			if (selector == 1353)
			{
				return 0.8;
			}
			if (selector == 1354)
			{
				return 1.1;
			}
			if (selector == 1355)
			{
				return 1.2;
			}
		}
		return 0.0;
	}

	/// <summary>
	/// Step function over half-open bands: below 0.699999988079071 gives 0.8, then 1.0 up to 1, 1.4
	/// up to 5, 2.5 up to 20, 3.5 up to 50, 5.5 up to 200, and 7.6 from 200 up. Example: a size of
	/// 12 falls in [5, 20) and gives 2.5. A NaN size fails every test and returns 0.0.
	/// </summary>
	private static double GetSizeFactor(double size)
	{
		if (size < 0.699999988079071)
		{
			return 0.8;
		}
		if (size >= 0.699999988079071 && size < 1.0)
		{
			return 1.0;
		}
		if (size >= 1.0 && size < 5.0)
		{
			return 1.4;
		}
		if (size >= 5.0 && size < 20.0)
		{
			return 2.5;
		}
		if (size >= 20.0 && size < 50.0)
		{
			return 3.5;
		}
		if (size >= 50.0 && size < 200.0)
		{
			return 5.5;
		}
		if (size >= 200.0)
		{
			return 7.6;
		}
		return 0.0;
	}

	/// <summary>
	/// Turns applied / rated into a percentage. From 25 percent up the factor is 0.14 * 10^(1.33 *
	/// percent / 100), and below 25 it is a flat 0.3. At 50 percent this gives 0.14 * 10^0.665 ≈
	/// 0.647. At exactly 25 the curve gives about 0.301, so the step at the boundary is small. A
	/// rated value of 0 with a positive applied value makes the percentage, and so the factor,
	/// infinite.
	/// </summary>
	private static double ComputeLogRatio(double applied, double rated)
	{
		double percent = 100.0 * applied / rated;
		if (percent >= 25.0)
		{
			return 0.14 * Math.Pow(10.0, 1.33 * percent / 100.0);
		}
		return 0.3;
	}

	/// <summary>
	/// Input list for part type 184, given as positions in codes from IndexOfCode, so an absent
	/// code adds -1. Without the footer it lists only the Ts and Tm positions, and only for styles
	/// other than 1342 and 1343. With the footer it lists nine positions whatever the style: style,
	/// both type codes, applied, rated, temperature, stress, Ts and Tm.
	/// </summary>
	private static List<int> CollectRelevantCodes(int count, int[] codes, Reading[] readings)
	{
		List<int> list = new List<int>();
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			// Passing 0 and null for the other set limits the search to this part's own arrays.
			int styleCode = FailureRateCalculator.LookupInt(count, codes, readings, 0, null, null, 644);
			if (styleCode != 1342 && styleCode != 1343)
			{
				list.Add(FailureRateCalculator.IndexOfCode(count, codes, 669));
				list.Add(FailureRateCalculator.IndexOfCode(count, codes, 670));
			}
		}
		else
		{
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 644));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 645));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 648));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 647));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 646));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 5));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 54));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 669));
			list.Add(FailureRateCalculator.IndexOfCode(count, codes, 670));
		}
		return list;
	}

	/// <summary>
	/// Validator for part type 184. It rejects a Ts (669) above Tm (670) only when ReportShowFooter
	/// is off. Equal values pass, and absent codes read as 0.0 and also pass. Because of the
	/// dispatcher's argument order, LookupDouble here prefers the part's own values over the
	/// parent's.
	/// </summary>
	private static int ValidateTemperatureRange(int mode, int partType, int count, int[] codes, Reading[] readings, int otherCount, int[] otherCodes, Reading[] otherReadings, ref string message)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter && FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 669) > FailureRateCalculator.LookupDouble(count, codes, readings, otherCount, otherCodes, otherReadings, 670))
		{
			message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Shared mode flag for every caller; it is true only when the latest entry point was called
	/// with mode 1 or with steadyState true.
	/// </summary>
	public static bool IsSteadyState;

	private int sourceIndex;
}
