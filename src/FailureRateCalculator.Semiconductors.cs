/*
 * Computes failure rates for several part families as a base rate multiplied by factors that come
 * from code lookups or formulas. Each Compute method reads its inputs by numeric field code
 * through LookupInt and LookupDouble, passing the part's own field arrays and a default set. It
 * scales the base rate by ScaleFactor and by the quantity stored under code 0, and writes the base
 * rate and each factor through SetResult. The product goes back through the failureRate ref
 * parameter, and the method returns SuccessCode. When the current project's PartsCountMode is set,
 * most methods replace this with an environment table value times the quality factor.
 */
using System;
using System.Collections.Generic;

internal partial class FailureRateCalculator
{
	/// <summary>
	/// Failure rate = base × environment × quality × temperature × type factors. Result slot 177
	/// holds the base rate, 178 the quality factor and 180 the environment factor. Slot 183 holds
	/// the type factor and slot 199 the factor derived from the value under code 620. Parts-count
	/// mode and modelType can then overwrite the rate, so the result stored depends on the order of
	/// the three stages below.
	/// </summary>
	private static int ComputeConductionLoss(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
	{
		// Code 0 holds the part quantity; it is read as an int and widened, so the base rate
		// scales linearly with it and a quantity of 0 gives a rate of 0.
		double quantity = (double)FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 0);
		int quality = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 695);
		int environment = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 556);
		int deviceType = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 692);
		double frequency = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 691);
		double outputPower = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 650);
		double dutyCycle = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 620);
		double baseRate;
		// Device type 1470 uses a fixed base rate and ignores the power and frequency inputs.
		// Every other type uses the power-law formula, including types that GetRatingFactor does
		// not list, and those later get a type factor of 0.
		if (deviceType == 1470)
		{
			baseRate = 32.4;
		}
		else
		{
			// For example, output power 1 and frequency 1 give 34.2 × 1 × 1 = 34.2 before scaling.
			// Doubling the power multiplies the result by 2^0.73, about 1.66.
			baseRate = 34.2 * Math.Pow(outputPower, 0.73) * Math.Pow(frequency, 0.2);
		}
		// ScaleFactor and quantity are folded into the base rate itself, so slot 177 already holds
		// the scaled, per-quantity value rather than the raw formula result.
		baseRate = baseRate * quantity * FailureRateCalculator.ScaleFactor;
		double environmentFactor = FailureRateCalculator.LookupConductionValue(environment);
		double qualityFactor = FailureRateCalculator.GetDriveFactor(quality);
		double typeFactor = FailureRateCalculator.GetRatingFactor(deviceType);
		double temperatureFactor = FailureRateCalculator.GetTemperatureFactor(dutyCycle);
		// The stress-mode factors are written first. In parts-count mode the same slots are
		// overwritten below, so the caller only ever sees one set of values.
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, environmentFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 183, typeFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 199, temperatureFactor);
		failureRate = baseRate * environmentFactor * qualityFactor * temperatureFactor * typeFactor;
		// In parts-count mode the base rate comes from a table indexed by environment and device
		// type, and only the quality factor is kept. The environment, type and temperature slots
		// are reset to 1.0 so their product stays consistent with the rate.
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			baseRate = FailureRateCalculator.LookupConductionLoss(environment, deviceType) * FailureRateCalculator.ScaleFactor * quantity;
			qualityFactor = FailureRateCalculator.GetDriveFactor(quality);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 183, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 199, 1.0);
			failureRate = baseRate * qualityFactor;
		}
		// modelType 1 still leaves every result slot filled, but forces the returned rate to zero.
		// This happens after both stages, so it overrides parts-count mode too.
		if (modelType == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Environment codes start at 1097, so code 1097 reads the first table entry. A code below 1097
	/// or past the table's length throws IndexOutOfRangeException.
	/// </summary>
	private static double LookupConductionValue(int environment)
	{
		return FailureRateCalculator.ConductionLossTable[environment - 1097];
	}

	/// <summary>
	/// Maps quality codes 1127, 1128, 1131 and 1134 to 0.3, 0.5, 1.0 and 4.0. Any other code gives
	/// 0.0, which zeroes the whole product.
	/// </summary>
	private static double GetDriveFactor(int quality)
	{
		switch (quality)
		{
		case 1127:
			return 0.3;
		case 1128:
			return 0.5;
		default:
			switch (quality)
			{
			case 1131:
				return 1.0;
			case 1134:
				return 4.0;
			}
			return 0.0;
		}
	}

	/// <summary>
	/// Types 1470 and 1471 give 1.0 and 1472 gives 5.4. Any other code gives 0.0, so the failure
	/// rate becomes 0.
	/// </summary>
	private static double GetRatingFactor(int deviceType)
	{
		switch (deviceType)
		{
		case 1470:
			return 1.0;
		case 1471:
			return 1.0;
		case 1472:
			return 5.4;
		}
		return 0.0;
	}

	/// <summary>
	/// Linear in the input: 0 gives 0.44, 50 gives 0.44 + 0.275 = 0.715, and 100 gives 0.99.
	/// </summary>
	private static double GetTemperatureFactor(double value)
	{
		return 0.44 + 0.55 * value / 100.0;
	}

	/// <summary>
	/// Builds a list of field positions from IndexOfCode for codes 691, 650 and 620 (frequency,
	/// output power and the temperature-factor input), but only in parts-count mode. Otherwise the
	/// list is empty.
	/// </summary>
	private static List<int> GetConductionDependencies(int fieldCount, int[] fieldCodes, Reading[] fieldValues)
	{
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 691));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 650));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 620));
		}
		return list;
	}

	/// <summary>
	/// When GetSteadyStateFlag returns 1, ValidateChildCode is asked to fill message, and errorCode
	/// is returned whatever that call does. Otherwise the inputs pass unchecked.
	/// </summary>
	private static int ValidateConductionInputs(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, ref string message)
	{
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partId, ref message);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Picks a row of ConductionLossByRatingTable by device type (1470 → row 0, 1471 → row 1, 1472
	/// → row 2) and a column by environment code minus 1097. An unlisted type returns 0.0 without
	/// touching the table.
	/// </summary>
	private static double LookupConductionLoss(int environment, int deviceType)
	{
		double result = 0.0;
		int index = environment - 1097;
		int type = deviceType;
		if (type != 1470)
		{
			if (type != 1471)
			{
				if (type == 1472)
				{
					result = FailureRateCalculator.ConductionLossByRatingTable[2, index];
				}
			}
			else
			{
				result = FailureRateCalculator.ConductionLossByRatingTable[1, index];
			}
		}
		else
		{
			result = FailureRateCalculator.ConductionLossByRatingTable[0, index];
		}
		return result;
	}

	/// <summary>
	/// Base rate comes only from the part code read under 711. The rate is base × ScaleFactor ×
	/// quantity, and only slot 177 is written, because there are no multiplying factors.
	/// </summary>
	private static int ComputeSwitchCodeLoss(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
	{
		double baseRate = 0.0;
		int partCode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 711);
		double quantity = (double)FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 0);
		switch (partCode)
		{
		case 1494:
			baseRate = 0.1;
			break;
		case 1495:
			baseRate = 0.1;
			break;
		case 1496:
			baseRate = 0.2;
			break;
		case 1497:
			baseRate = 2.0;
			break;
		case 1498:
			baseRate = 10.0;
			break;
		case 1499:
			baseRate = 1.0;
			break;
		case 1500:
			baseRate = 12.0;
			break;
		case 1501:
			baseRate = 1.0;
			break;
		case 1502:
			baseRate = 80.0;
			break;
		case 1503:
			baseRate = 463.0;
			break;
		case 1504:
			baseRate = 250.0;
			break;
		case 1505:
			baseRate = 260.0;
			break;
		case 1506:
			baseRate = 0.42;
			break;
		case 1507:
			baseRate = 10.0;
			break;
		case 1508:
			baseRate = 0.2;
			break;
		case 1509:
			baseRate = 0.5;
			break;
		case 1510:
			baseRate = 1.5;
			break;
		case 1511:
			baseRate = 0.1;
			break;
		case 1512:
			baseRate = 0.2;
			break;
		case 1513:
			baseRate = 0.24;
			break;
		case 1514:
			baseRate = 0.13;
			break;
		case 1515:
			baseRate = 0.56;
			break;
		case 1516:
			baseRate = 0.06;
			break;
		case 1517:
			baseRate = 0.0021;
			break;
		}
		// An unmatched part code leaves baseRate at 0.0, so both the stored base rate and the
		// failure rate are 0. For example, code 1503 with quantity 2 gives 463 × 2 × ScaleFactor.
		baseRate = baseRate * FailureRateCalculator.ScaleFactor * quantity;
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
		failureRate = baseRate;
		// As in the other methods, modelType 1 keeps slot 177 but returns a zero rate.
		if (modelType == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static void ClearDependencies(int fieldCount, int[] fieldCodes, Reading[] fieldValues)
	{
	}

	/// <summary>
	/// Same rule as ValidateConductionInputs: a steady-state flag of 1 produces errorCode after
	/// ValidateChildCode sets message.
	/// </summary>
	private static int ValidateSwitchingInputs(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, ref string message)
	{
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partId, ref message);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Under modelType 0 this is a seven-term product: base, environment, quality, current,
	/// voltage, recovery and gate factors, stored in slots 177, 180, 178, 202, 179, 205 and 206.
	/// Any other modelType uses a fixed base rate with every factor set to 1.0 and is not zeroed.
	/// </summary>
	private static int ComputeTurnOnLoss(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
	{
		int environment = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 556);
		double quantity = (double)FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 0);
		int deviceClass = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 653);
		int quality = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 649);
		int currentRating = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 651);
		int gateCode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 655);
		int recoveryCode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 654);
		double junctionTemperature = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 656);
		double powerDissipation = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 54);
		double collectorVoltage = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 647);
		double ratedCurrent = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 650);
		double breakdownVoltage = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 652);
		double baseRate;
		// The exponent in the base rate grows quickly. For example, rated current 1 with zero
		// power gives 0.05 × e^0.354, about 0.071, before scaling.
		if (modelType == 0)
		{
			// The base rate is 0.05 * exp(0.354 * current + 0.00558 * power); e.g. both at zero
			// give 0.05 before the scale factor and quantity.
			baseRate = 0.05 * Math.Exp(0.354 * ratedCurrent + 0.00558 * powerDissipation) * FailureRateCalculator.ScaleFactor * quantity;
			double environmentFactor = FailureRateCalculator.LookupSwitchingValue(environment);
			double voltageFactor;
			double qualityFactor = FailureRateCalculator.GetSwitchingDriveFactor(quality);
			// Needs the collector voltage, breakdown voltage and junction temperature together.
			// ValidateVoltageRatio restricts the voltage ratio outside parts-count mode.
			voltageFactor = FailureRateCalculator.ComputeCollectorVoltageFactor(deviceClass, collectorVoltage, breakdownVoltage, junctionTemperature);
			double currentFactor = FailureRateCalculator.GetCurrentFactor(currentRating);
			double recoveryFactor = FailureRateCalculator.GetReverseRecoveryFactor(recoveryCode);
			double gateFactor = FailureRateCalculator.GetGateFactor(gateCode);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, environmentFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 202, currentFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 179, voltageFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 205, recoveryFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 206, gateFactor);
			failureRate = baseRate * environmentFactor * qualityFactor * currentFactor * voltageFactor * recoveryFactor * gateFactor;
			// Parts-count mode replaces the base rate with the environment table value and keeps
			// only the quality factor. The other six factor slots become 1.0.
			if (StartupManager.GetCurrentProject().PartsCountMode)
			{
				baseRate = FailureRateCalculator.LookupSwitchingFactor(environment, deviceClass) * FailureRateCalculator.ScaleFactor * quantity;
				qualityFactor = FailureRateCalculator.GetSwitchingDriveFactor(quality);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 202, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 179, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 205, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 206, 1.0);
				failureRate = baseRate * qualityFactor;
			}
		}
		else
		{
			// For modelType other than 0 the base rate is 0.368 × ScaleFactor × quantity. For
			// example, quantity 3 gives 1.104 × ScaleFactor. The same value is returned as the
			// rate.
			baseRate = 0.368 * FailureRateCalculator.ScaleFactor * quantity;
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 202, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 179, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 205, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 206, 1.0);
			failureRate = baseRate;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupSwitchingValue(int environment)
	{
		return FailureRateCalculator.SwitchingLossTable[environment - 1097];
	}

	/// <summary>
	/// The mapping depends on the project mode. Outside parts-count mode each code from 1127 to
	/// 1134 has its own factor, except 1131, which falls to 0.0.
	/// </summary>
	private static double GetSwitchingDriveFactor(int quality)
	{
		if (!StartupManager.GetCurrentProject().PartsCountMode)
		{
			switch (quality)
			{
			case 1127:
				return 0.03;
			case 1128:
				return 0.05;
			case 1129:
				return 0.1;
			case 1130:
				return 0.2;
			case 1132:
				return 0.5;
			case 1133:
				return 1.0;
			case 1134:
				return 5.0;
			}
			return 0.0;
		}
		// In parts-count mode 1127, 1128 and 1129 all collapse to 0.1, while 1130 and above keep
		// the stress-mode values.
		if (quality != 1127 && quality != 1128 && quality != 1129)
		{
			if (quality == 1130)
			{
				return 0.2;
			}
			if (quality == 1132)
			{
				return 0.5;
			}
			if (quality == 1133)
			{
				return 1.0;
			}
			if (quality == 1134)
			{
				return 5.0;
			}
			return 0.0;
		}
		return 0.1;
	}

	/// <summary>
	/// Returns 1.0 when the collector-to-breakdown voltage ratio is at most 0.4. Above that, the
	/// result grows linearly with (ratio − 0.3) and is scaled by an Arrhenius-style term in
	/// junction temperature. The temperature term's strength depends on the device class.
	/// </summary>
	private static double ComputeCollectorVoltageFactor(int deviceClass, double collectorVoltage, double breakdownVoltage, double junctionTemperature)
	{
		double ratio = collectorVoltage / breakdownVoltage;
		// At or below 0.4 neither device class nor temperature matters, so an unlisted class still
		// yields 1.0 here.
		if (ratio <= 0.4)
		{
			return 1.0;
		}
		double activation;
		// Class 1357 uses −2903 and class 1358 uses −5794. A larger magnitude makes the factor
		// more sensitive to temperature. Any other class returns 0.0 once the ratio exceeds 0.4.
		if (deviceClass != 1357)
		{
			if (deviceClass != 1358)
			{
				return 0.0;
			}
			activation = -5794.0;
		}
		else
		{
			activation = -2903.0;
		}
		// The subtracted constant equals 1/373, so the exponential is exactly 1 at a junction
		// temperature of 100. For example, ratio 0.5 at 100 gives 10 × 0.2 × 1 = 2.0. Below 100
		// the negative activation makes the exponent positive in the reciprocal difference, giving
		// a smaller factor.
		return 10.0 * (ratio - 0.3) * Math.Exp(activation * (1.0 / (junctionTemperature + 273.0) - 0.0026809651474530832));
	}

	/// <summary>
	/// Maps current-rating codes 1359–1367 to fixed multipliers. The values do not rise in code
	/// order, because 1359 gives 6.0 and 1360 gives 0.66. An unlisted code gives 0.0.
	/// </summary>
	private static double GetCurrentFactor(int currentRating)
	{
		switch (currentRating)
		{
		case 1359:
			return 6.0;
		case 1360:
			return 0.66;
		case 1361:
			return 1.0;
		case 1362:
			return 1.43;
		case 1363:
			return 1.86;
		case 1364:
			return 2.29;
		case 1365:
			return 2.72;
		case 1366:
			return 3.15;
		case 1367:
			return 4.7;
		}
		return 0.0;
	}

	/// <summary>
	/// Codes 1368, 1369 and 1370 give 1, 2 and 4. Anything else gives 0.0.
	/// </summary>
	private static double GetReverseRecoveryFactor(int recoveryCode)
	{
		switch (recoveryCode)
		{
		case 1368:
			return 1.0;
		case 1369:
			return 2.0;
		case 1370:
			return 4.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Codes 1371–1374 give 2.0, 1.0, 0.5 and 0.3. Anything else gives 0.0.
	/// </summary>
	private static double GetGateFactor(int gateCode)
	{
		switch (gateCode)
		{
		case 1371:
			return 2.0;
		case 1372:
			return 1.0;
		case 1373:
			return 0.5;
		case 1374:
			return 0.3;
		}
		return 0.0;
	}

	/// <summary>
	/// In parts-count mode, lists the IndexOfCode positions of the nine inputs used only by the
	/// stress-mode product. Otherwise the list is empty.
	/// </summary>
	private static List<int> GetSwitchingDependencies(int fieldCount, int[] fieldCodes, Reading[] fieldValues)
	{
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 653));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 651));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 655));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 654));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 656));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 54));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 647));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 650));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 652));
		}
		return list;
	}

	/// <summary>
	/// Only checked outside parts-count mode, because only the stress formula uses these voltages
	/// and the temperature. The first failing rule sets message and returns errorCode.
	/// </summary>
	private static int ValidateVoltageRatio(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, ref string message)
	{
		if (!StartupManager.GetCurrentProject().PartsCountMode)
		{
			double junctionTemperature = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 656);
			double collectorVoltage = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 647);
			double breakdownVoltage = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 652);
			// Ratios above 0.55 are rejected, so the voltage factor's linear term 10 × (ratio −
			// 0.3) is never evaluated above 2.5.
			if (collectorVoltage / breakdownVoltage > 0.55)
			{
				message = "Ratio (Vce / BVces) must be <= 0.55";
				return FailureRateCalculator.errorCode;
			}
			// A ratio just under 0.4 is allowed only up to a junction temperature of 100. A ratio
			// of exactly 0.4 passes this check at any temperature.
			if (collectorVoltage / breakdownVoltage < 0.4 && junctionTemperature > 100.0)
			{
				message = "If ratio (Vce / BVces) is < 0.4 then the junction temperature must be <= 100 degC.";
				return FailureRateCalculator.errorCode;
			}
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Reads row 0 of SwitchingLossFactorTable at the column for environment code minus 1097.
	/// </summary>
	private static double LookupSwitchingFactor(int environment, int deviceClass)
	{
		int index = environment - 1097;
		return FailureRateCalculator.SwitchingLossFactorTable[0, index];
	}

	/// <summary>
	/// Failure rate = base × environment × quality × current factors, stored in slots 177, 180, 178
	/// and 208. Parts-count mode and modelType 1 then override it in that order.
	/// </summary>
	private static int ComputeRecoveryLoss(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
	{
		double baseRate = 0.0;
		double quantity = (double)FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 0);
		int environment = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 556);
		int quality = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 707);
		int deviceType = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 706);
		double current = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 708);
		switch (deviceType)
		{
		case 1483:
			baseRate = 0.108;
			break;
		case 1484:
			baseRate = 0.08;
			break;
		case 1485:
			baseRate = 0.168;
			break;
		}
		// Device types 1483, 1484 and 1485 set the base rate. Any other type leaves it at 0.0, so
		// the rate is 0.
		baseRate = baseRate * FailureRateCalculator.ScaleFactor * quantity;
		double environmentFactor = FailureRateCalculator.LookupRecoveryValue(environment);
		double qualityFactor = FailureRateCalculator.GetRecoveryFactor(quality);
		double currentFactor = FailureRateCalculator.GetRecoveryCurrentFactor(current);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, environmentFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 208, currentFactor);
		failureRate = baseRate * environmentFactor * qualityFactor * currentFactor;
		// In parts-count mode the base comes from RecoveryLossFactorTable by device type and
		// environment. Slots 180 and 208 are reset to 1.0.
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			baseRate = FailureRateCalculator.LookupRecoveryFactor(environment, deviceType) * FailureRateCalculator.ScaleFactor * quantity;
			qualityFactor = FailureRateCalculator.GetRecoveryFactor(quality);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 208, 1.0);
			failureRate = baseRate * qualityFactor;
		}
		if (modelType == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupRecoveryValue(int environment)
	{
		return FailureRateCalculator.RecoveryLossTable[environment - 1097];
	}

	/// <summary>
	/// Codes 1134, 1131 and 1124 give 5.0, 1.0 and 0.4. Other codes give 0.0.
	/// </summary>
	private static double GetRecoveryFactor(int quality)
	{
		switch (quality)
		{
		case 1134:
			return 5.0;
		case 1131:
			return 1.0;
		case 1124:
			return 0.4;
		}
		return 0.0;
	}

	/// <summary>
	/// Inputs at or below about 0.2 get a flat 0.9. Above that, the factor is 1.3 × current^0.23,
	/// so current 1 gives 1.3 and current 10 gives about 2.21.
	/// </summary>
	private static double GetRecoveryCurrentFactor(double current)
	{
		if (current <= 0.20000000298023224)
		{
			return 0.9;
		}
		return 1.3 * Math.Pow(current, 0.23);
	}

	/// <summary>
	/// In parts-count mode, lists only the position of code 708, the current input. Otherwise the
	/// list is empty.
	/// </summary>
	private static List<int> GetRecoveryDependencies(int fieldCount, int[] fieldCodes, Reading[] fieldValues)
	{
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 708));
		}
		return list;
	}

	private static int ValidateRecoveryInputs(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, ref string message)
	{
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partId, ref message);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Row 0, 1 or 2 of RecoveryLossFactorTable for device type 1483, 1484 or 1485, with the column
	/// taken from the environment offset. An unlisted type returns 0.0.
	/// </summary>
	private static double LookupRecoveryFactor(int environment, int deviceType)
	{
		double result = 0.0;
		int index = environment - 1097;
		int type = deviceType;
		if (type != 1483)
		{
			if (type != 1484)
			{
				if (type == 1485)
				{
					result = FailureRateCalculator.RecoveryLossFactorTable[2, index];
				}
			}
			else
			{
				result = FailureRateCalculator.RecoveryLossFactorTable[1, index];
			}
		}
		else
		{
			result = FailureRateCalculator.RecoveryLossFactorTable[0, index];
		}
		return result;
	}

	/// <summary>
	/// Failure rate = 0.0186 base × environment × quality × temperature × charge factors, stored in
	/// slots 177, 178, 180, 179 and 182. The temperature factor comes from
	/// ComputeJunctionTemperature and the charge factor from the category and count codes.
	/// </summary>
	private static int ComputeGateLoss(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
	{
		double quantity = (double)FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 0);
		int environment = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 556);
		int quality = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 694);
		int temperatureMode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 686);
		int category = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 685);
		int count = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 687);
		double ambientTemperature = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 5);
		double thermalResistance = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 624);
		double powerDissipation = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 54);
		// The base rate is a constant 0.0186 scaled by ScaleFactor and quantity. For example,
		// quantity 4 gives 0.0744 × ScaleFactor.
		double baseRate = 0.0186 * FailureRateCalculator.ScaleFactor * quantity;
		double environmentFactor = FailureRateCalculator.LookupGateValue(environment);
		double qualityFactor = FailureRateCalculator.GetGateVoltageFactor(quality);
		// The temperature factor depends on the category as well as the temperature mode, because
		// the estimated junction rise differs by category.
		double temperatureFactor = FailureRateCalculator.ComputeJunctionTemperature(temperatureMode, category, ambientTemperature, thermalResistance, powerDissipation);
		double chargeFactor = FailureRateCalculator.GetGateChargeFactor(category, count);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, environmentFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 179, temperatureFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 182, chargeFactor);
		failureRate = baseRate * environmentFactor * qualityFactor * temperatureFactor * chargeFactor;
		if (StartupManager.GetCurrentProject().PartsCountMode)
		{
			// In parts-count mode the base comes from TurnOffLossTable, chosen by category, by
			// count and by environment. The three other factor slots become 1.0.
			baseRate = FailureRateCalculator.LookupGateLossFactor(environment, category, count) * FailureRateCalculator.ScaleFactor * quantity;
			qualityFactor = FailureRateCalculator.GetGateVoltageFactor(quality);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 179, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 182, 1.0);
			failureRate = baseRate * qualityFactor;
		}
		if (modelType == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupGateValue(int environment)
	{
		return FailureRateCalculator.GateLossTable[environment - 1097];
	}

	/// <summary>
	/// Quality code 1128 is the only mode-dependent entry: 0.08 in stress mode and 0.15 in
	/// parts-count mode. 1129–1134 map to fixed values, 1131 is absent, and unknown codes give 0.0.
	/// </summary>
	private static double GetGateVoltageFactor(int quality)
	{
		switch (quality)
		{
		case 1128:
			if (!StartupManager.GetCurrentProject().PartsCountMode)
			{
				return 0.08;
			}
			return 0.15;
		case 1129:
			return 0.15;
		case 1130:
			return 0.3;
		default:
			switch (quality)
			{
			case 1132:
				return 0.6;
			case 1133:
				return 1.0;
			case 1134:
				return 5.0;
			}
			return 0.0;
		}
	}

	/// <summary>
	/// Estimates junction temperature and converts it to an Arrhenius-style factor. With
	/// temperature mode 1414 a fixed rise is added to ambient. With any other mode the rise is
	/// thermal resistance × power.
	/// </summary>
	private static double ComputeJunctionTemperature(int temperatureMode, int category, double ambientTemperature, double thermalResistance, double powerDissipation)
	{
		double junctionTemperature;
		if (temperatureMode == 1414)
		{
			// Categories 1415 and 1416 get a 15-degree rise and all other categories get 30. For
			// example, ambient 40 with category 1417 gives 70.
			if (category == 1415 || category == 1416)
			{
				junctionTemperature = ambientTemperature + 15.0;
			}
			else
			{
				junctionTemperature = ambientTemperature + 30.0;
			}
		}
		else
		{
			junctionTemperature = ambientTemperature + thermalResistance * powerDissipation;
		}
		// The factor is about 1.0 at a junction temperature of 25, since 4534 / 298 ≈ 15.2 and
		// e^−15.2 × 4.05e6 ≈ 1.0. It grows rapidly with temperature.
		return 4050000.0 * Math.Exp(-4534.0 / (junctionTemperature + 273.0));
	}

	/// <summary>
	/// Categories 1415–1419 have fixed factors. Category 1420 uses the count: 1–10 map to 1.8
	/// through 5.8, and counts outside that range give 0.0. Unknown categories also give 0.0.
	/// </summary>
	private static double GetGateChargeFactor(int category, int count)
	{
		switch (category)
		{
		case 1415:
			return 1.0;
		case 1416:
			return 2.1;
		case 1417:
			return 2.5;
		case 1418:
			return 3.0;
		case 1419:
			return 3.5;
		case 1420:
			switch (count)
			{
			case 1:
				return 1.8;
			case 2:
				return 2.6;
			case 3:
				return 3.2;
			case 4:
				return 3.6;
			case 5:
				return 4.0;
			case 6:
				return 4.3;
			case 7:
				return 4.7;
			case 8:
				return 5.0;
			case 9:
				return 5.4;
			case 10:
				return 5.8;
			}
			return 0.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Builds the list of field positions from IndexOfCode. Outside parts-count mode the list
	/// depends on the category and temperature mode; in parts-count mode it holds four fixed codes.
	/// </summary>
	private static List<int> GetGateDependencies(int fieldCount, int[] fieldCodes, Reading[] fieldValues)
	{
		List<int> list = new List<int>();
		if (!StartupManager.GetCurrentProject().PartsCountMode)
		{
			// Passing a zero default count with null arrays makes these reads depend on the part's
			// own fields alone.
			int category = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, 0, null, null, 685);
			int temperatureMode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, 0, null, null, 686);
			// The count field (687) is listed for every category except 1420, which is the only
			// category whose charge factor reads it.
			if (category != 1420)
			{
				list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 687));
			}
			// Thermal resistance (624) and power (54) are listed whenever the temperature mode is
			// not 1413.
			if (temperatureMode != 1413)
			{
				list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 624));
				list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 54));
			}
		}
		else
		{
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 686));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 5));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 624));
			list.Add(FailureRateCalculator.IndexOfCode(fieldCount, fieldCodes, 54));
		}
		return list;
	}

	private static int ValidateGateInputs(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, ref string message)
	{
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partId, ref message);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Maps categories 1415–1419 to rows 0–4 of TurnOffLossTable. For category 1420, counts 1–10
	/// map to rows 5–14. Other combinations return 0.0 without indexing the table.
	/// </summary>
	private static double LookupGateLossFactor(int environment, int category, int count)
	{
		int index = environment - 1097;
		switch (category)
		{
		case 1415:
			return FailureRateCalculator.TurnOffLossTable[0, index];
		case 1416:
			return FailureRateCalculator.TurnOffLossTable[1, index];
		case 1417:
			return FailureRateCalculator.TurnOffLossTable[2, index];
		case 1418:
			return FailureRateCalculator.TurnOffLossTable[3, index];
		case 1419:
			return FailureRateCalculator.TurnOffLossTable[4, index];
		case 1420:
			switch (count)
			{
			case 1:
				return FailureRateCalculator.TurnOffLossTable[5, index];
			case 2:
				return FailureRateCalculator.TurnOffLossTable[6, index];
			case 3:
				return FailureRateCalculator.TurnOffLossTable[7, index];
			case 4:
				return FailureRateCalculator.TurnOffLossTable[8, index];
			case 5:
				return FailureRateCalculator.TurnOffLossTable[9, index];
			case 6:
				return FailureRateCalculator.TurnOffLossTable[10, index];
			case 7:
				return FailureRateCalculator.TurnOffLossTable[11, index];
			case 8:
				return FailureRateCalculator.TurnOffLossTable[12, index];
			case 9:
				return FailureRateCalculator.TurnOffLossTable[13, index];
			case 10:
				return FailureRateCalculator.TurnOffLossTable[14, index];
			}
			return 0.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Failure rate = base × environment × quality × current factors, stored in slots 177, 178, 180
	/// and 198. Unlike most of the other methods here, it has no parts-count override.
	/// </summary>
	private static int ComputeReverseLoss(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
	{
		double quantity = (double)FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 0);
		int environment = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 556);
		int quality = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 611);
		int elementCount = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 609);
		int segmentCount = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 608);
		// The base rate grows linearly with the element count. For example, 10 elements give 10 ×
		// 0.00017 + 0.0011 = 0.0028 before ScaleFactor and quantity.
		double baseRate = ((double)elementCount * 0.00017 + 0.0011) * FailureRateCalculator.ScaleFactor * quantity;
		double environmentFactor = FailureRateCalculator.LookupReverseValue(environment);
		double qualityFactor = FailureRateCalculator.GetReverseDriveFactor(quality);
		double currentFactor = FailureRateCalculator.GetReverseCurrentFactor(segmentCount);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, environmentFactor);
		FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 198, currentFactor);
		failureRate = baseRate * environmentFactor * qualityFactor * currentFactor;
		// modelType 1 zeroes only the returned rate; the four slots keep their computed values.
		if (modelType == 1)
		{
			failureRate = 0.0;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupReverseValue(int environment)
	{
		return FailureRateCalculator.ReverseLossTable[environment - 1097];
	}

	/// <summary>
	/// Codes 1134, 1131 and 1124 give 4.5, 1.0 and 0.3. Other codes give 0.0.
	/// </summary>
	private static double GetReverseDriveFactor(int quality)
	{
		switch (quality)
		{
		case 1134:
			return 4.5;
		case 1131:
			return 1.0;
		case 1124:
			return 0.3;
		}
		return 0.0;
	}

	/// <summary>
	/// A count of exactly 1 gets 0.75. Any other count uses 0.65 × n^0.63, so 2 gives about 1.01
	/// and 0 gives 0.
	/// </summary>
	private static double GetReverseCurrentFactor(int segmentCount)
	{
		if (segmentCount == 1)
		{
			return 0.75;
		}
		return 0.65 * Math.Pow((double)segmentCount, 0.63);
	}

	private static int ValidateReverseInputs(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, ref string message)
	{
		if (FailureRateCalculator.GetSteadyStateFlag() == 1)
		{
			FailureRateCalculator.ValidateChildCode(partId, ref message);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Under modelType 0, the module type selects seven coefficients for a base rate that depends
	/// exponentially on temperature and on the power-to-rating ratio. That base is multiplied by
	/// six looked-up factors stored in slots 178 and 180–184. Any other modelType uses a fixed base
	/// per module type with all factors 1.0.
	/// </summary>
	private static int ComputeModuleLoss(int modelType, int partId, int fieldCount, int[] fieldCodes, Reading[] fieldValues, int defaultCount, int[] defaultCodes, Reading[] defaultValues, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
	{
		// The quantity stays an int here and is promoted to double when multiplied into the base
		// rate.
		int quantity = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 0);
		int moduleType = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 561);
		int environment = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 556);
		int stressCode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 562);
		int quality = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 563);
		int powerCode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 564);
		int specCode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 565);
		int loadCode = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 566);
		int loadLevel = FailureRateCalculator.LookupInt(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 567);
		double ambientTemperature = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 5);
		double powerDissipation = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 54);
		double ratedPower = FailureRateCalculator.LookupDouble(fieldCount, fieldCodes, fieldValues, defaultCount, defaultCodes, defaultValues, 370);
		double baseRate = 0.0;
		double baseCoefficient = 0.0;
		double temperatureCoefficient = 0.0;
		double referenceTemperature = 0.0;
		double temperatureExponent = 0.0;
		double stressCoefficient = 0.0;
		double stressExponent = 0.0;
		double stressPower = 0.0;
		// Only modelType 0 reads the temperature and power inputs. The other branch depends on the
		// module type and quantity alone.
		if (modelType == 0)
		{
			// Each module code from 1153 to 1159 supplies one coefficient set. An unlisted code
			// leaves every coefficient at 0.0.
			if (moduleType == 1153)
			{
				baseCoefficient = 0.102;
				temperatureCoefficient = 1.05;
				referenceTemperature = 358.0;
				temperatureExponent = 5.28;
				stressCoefficient = 1.44;
				stressExponent = 4.46;
				stressPower = 1.0;
			}
			else if (moduleType == 1154)
			{
				baseCoefficient = 0.329;
				temperatureCoefficient = 1.03;
				referenceTemperature = 328.0;
				temperatureExponent = 4.45;
				stressCoefficient = 2.74;
				stressExponent = 3.51;
				stressPower = 1.0;
			}
			else if (moduleType == 1155)
			{
				baseCoefficient = 0.117;
				temperatureCoefficient = 1.0;
				referenceTemperature = 358.0;
				temperatureExponent = 5.0;
				stressCoefficient = 1.0;
				stressExponent = 1.0;
				stressPower = 1.0;
			}
			else if (moduleType == 1156)
			{
				baseCoefficient = 0.192;
				temperatureCoefficient = 0.334;
				referenceTemperature = 298.0;
				temperatureExponent = 4.66;
				stressCoefficient = 1.47;
				stressExponent = 2.83;
				stressPower = 1.0;
			}
			else if (moduleType == 1157)
			{
				baseCoefficient = 0.035;
				temperatureCoefficient = 1.26;
				referenceTemperature = 343.0;
				temperatureExponent = 7.48;
				stressCoefficient = 2.32;
				stressExponent = 5.72;
				stressPower = 1.0;
			}
			else if (moduleType == 1158)
			{
				baseCoefficient = 0.06;
				temperatureCoefficient = 0.541;
				referenceTemperature = 328.0;
				temperatureExponent = 7.6;
				stressCoefficient = 1.31;
				stressExponent = 6.37;
				stressPower = 1.0;
			}
			else if (moduleType == 1159)
			{
				baseCoefficient = 0.054;
				temperatureCoefficient = 0.445;
				referenceTemperature = 343.0;
				temperatureExponent = 7.3;
				stressCoefficient = 2.69;
				stressExponent = 2.46;
				stressPower = 1.0;
			}
			// For example, type 1155 at ambient 85 with half-rated power gives a temperature term
			// of (358/358)^5 = 1 and a stress term of 0.5 × (358/273) ≈ 0.656. The base is then
			// 0.117 × e^1 × e^0.656, about 0.613, before scaling.
			double stressRatio = powerDissipation / ratedPower;
			double temperatureTerm = temperatureCoefficient * Math.Pow((ambientTemperature + 273.0) / referenceTemperature, temperatureExponent);
			double stressBase = stressRatio / stressCoefficient * Math.Pow((ambientTemperature + 273.0) / 273.0, stressExponent);
			double stressTerm = Math.Pow(stressBase, stressPower);
			baseRate = baseCoefficient * Math.Exp(temperatureTerm) * Math.Exp(stressTerm) * FailureRateCalculator.ScaleFactor * quantity;
			double environmentFactor = FailureRateCalculator.LookupModuleValue(moduleType, environment);
			double qualityFactor = FailureRateCalculator.GetQualityPi(moduleType, quality);
			double stressFactor = FailureRateCalculator.GetStressFactor(moduleType, stressCode);
			double loadFactor = FailureRateCalculator.GetLoadFactor(moduleType, loadCode, loadLevel);
			double specFactor = FailureRateCalculator.GetSpecFactor(moduleType, specCode);
			double powerFactor = FailureRateCalculator.GetPowerDissipationFactor(moduleType, powerCode);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, environmentFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 181, stressFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 182, loadFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 183, specFactor);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 184, powerFactor);
			failureRate = baseRate * environmentFactor * qualityFactor * stressFactor * loadFactor * specFactor * powerFactor;
			// In parts-count mode the base comes from LookupEnvironmentFactor, keyed by
			// environment and module type, times the quality factor. The five other factor slots
			// become 1.0.
			if (StartupManager.GetCurrentProject().PartsCountMode)
			{
				baseRate = FailureRateCalculator.LookupEnvironmentFactor(environment, moduleType) * FailureRateCalculator.ScaleFactor * quantity;
				qualityFactor = FailureRateCalculator.GetQualityPi(moduleType, quality);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 181, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 182, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 183, 1.0);
				FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 184, 1.0);
				failureRate = baseRate * qualityFactor;
			}
		}
		else
		{
			// Fixed base rates per module type. An unlisted type leaves 0.0, so the rate is 0. For
			// example, 1154 with quantity 2 gives 2.38 × ScaleFactor.
			switch (moduleType)
			{
			case 1153:
				baseRate = 0.329;
				break;
			case 1154:
				baseRate = 1.19;
				break;
			case 1155:
				baseRate = 0.378;
				break;
			case 1156:
				baseRate = 0.543;
				break;
			case 1157:
				baseRate = 0.109;
				break;
			case 1158:
				baseRate = 0.189;
				break;
			case 1159:
				baseRate = 0.112;
				break;
			}
			baseRate = baseRate * FailureRateCalculator.ScaleFactor * quantity;
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 181, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 182, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 183, 1.0);
			FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 184, 1.0);
			failureRate = baseRate;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// The row is the module type minus 1153, so 1153 reads row 0, and the column is the
	/// environment code minus 1097. Codes outside the table's bounds throw
	/// IndexOutOfRangeException.
	/// </summary>
	private static double LookupModuleValue(int moduleType, int environment)
	{
		return FailureRateCalculator.ModuleLossTable[moduleType - 1153, environment - 1097];
	}
}
