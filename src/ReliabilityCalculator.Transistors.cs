/*
 * Computes rates for several device families as a base rate times multiplicative factors times
 * quantity, reading each input by numeric parameter id and writing every factor into result slots
 * keyed by id through SetValueForKey. Each calculator has a detailed path for method 0 and a fixed
 * base rate otherwise; the conduction calculator instead zeroes its rate when method is 1. When
 * the project's ReportShowFooter flag is set, an environment-indexed base rate times a quality
 * factor replaces the detailed result, and the other reported factors become 1.0. The validators
 * and parameter-list builders reuse the calculators' ids and stress and temperature derivation.
 */
using System.Collections.Generic;

internal partial class ReliabilityCalculator
{
	/// <summary>
	/// Returns the index of the entry nearest to value among the first count entries, assuming they
	/// ascend; values outside the range clamp to 0 or count - 1. At least one entry must exist,
	/// since values[0] is read first.
	/// </summary>
	internal static int FindNearestIndex(int count, double[] values, double value)
	{
		int result = 0;
		if (value < values[0])
		{
			result = 0;
		}
		else if (value > values[count - 1])
		{
			result = count - 1;
		}
		else
		{
			// Every interval is scanned without breaking. A value on a shared boundary matches two
			// intervals, and both choose that boundary's index, so the later write changes
			// nothing.
			for (int i = 0; i < count - 1; i++)
			{
				if (value >= values[i] && value <= values[i + 1])
				{
					// Ties go to the lower index. With values {1, 2, 4} and value 3, the fraction
					// is (3 - 2) / (4 - 2) = 0.5, which gives index 1. A value of 3.5 gives 0.75
					// and index 2.
					if ((value - values[i]) / (values[i + 1] - values[i]) <= 0.5)
					{
						result = i;
					}
					else
					{
						result = i + 1;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Computes the rate for device types 1939, 1940, 2171 and 2172 from fixed base rates, or from
	/// an environment table when ReportShowFooter is set. Any other device type leaves the base
	/// rate and the rate at 0, and the method always returns SuccessCode.
	/// </summary>
	private static int CalculateConductionLoss(int method, int componentId, int inputCount, int[] inputIds, Reading[] inputReadings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, int resultCount, int[] resultIds, ref double rate, double[] resultValues)
	{
		double baseRate = 0.0;
		// Parameter id 0 holds the quantity that scales every rate. Ids 763, 825 and 824 hold the
		// environment, quality and device-type codes.
		int quantity = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 0);
		int environment = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 763);
		int quality = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 825);
		int deviceType = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 824);
		switch (deviceType)
		{
		case 2171:
			baseRate = 1.35;
			break;
		case 2172:
			baseRate = 1.5;
			break;
		case 1939:
			baseRate = 0.0104;
			break;
		case 1940:
			baseRate = 1.34;
			break;
		}
		// Every base rate in these calculators is multiplied by ScaleFactor before it is stored or
		// used.
		baseRate *= ScaleFactor;
		double environmentFactor = LookupRatingA(environment);
		double qualityFactor = LookupDeratingFactor(quality);
		// Result keys 227, 231 and 228 carry the base rate, environment factor and quality factor.
		// They are written before the footer check, so the footer branch can overwrite them.
		SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
		SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
		SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
		// Example: device 2171 with an environment factor of 2.0, quality code 1782 (factor 1.0)
		// and quantity 3 gives 1.35 × ScaleFactor × 2.0 × 1.0 × 3 = 8.1 × ScaleFactor.
		rate = baseRate * environmentFactor * qualityFactor * (double)quantity;
		// In footer mode the environment is folded into the base rate from LookupTableValueA. Key
		// 231 is therefore reported as 1.0, and the product drops the separate environment factor.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			baseRate = LookupTableValueA(environment, deviceType) * ScaleFactor;
			qualityFactor = LookupDeratingFactor(quality);
			SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
			SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
			rate = baseRate * qualityFactor * (double)quantity;
		}
		// Method 1 still reports the factors written above but forces the rate to 0.
		if (method == 1)
		{
			rate = 0.0;
		}
		return SuccessCode;
	}

	/// <summary>
	/// Reads RatingTableA at the column that MapCodeToIndex gives for the environment code.
	/// </summary>
	private static double LookupRatingA(int code)
	{
		return RatingTableA[MapCodeToIndex(code)];
	}

	/// <summary>
	/// Maps quality codes to factors: 1781 falls out of the switch to 0.45, 1782 gives 1.0, 1783
	/// gives 4.0 and 1773 gives 0.15. Any other code gives 0.0, which zeroes the product rate. The
	/// mapping is the same whichever value ReportShowFooter has.
	/// </summary>
	private static double LookupDeratingFactor(int code)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			switch (code)
			{
			case 1781:
				break;
			case 1782:
				return 1.0;
			case 1783:
				return 4.0;
			case 1773:
				return 0.15;
			default:
				return 0.0;
			}
		}
		else
		{
			switch (code)
			{
			case 1781:
				break;
			case 1782:
				return 1.0;
			case 1783:
				return 4.0;
			case 1773:
				return 0.15;
			default:
				return 0.0;
			}
		}
		return 0.45;
	}

	/// <summary>
	/// Returns a new empty list and does not read its arguments.
	/// </summary>
	private static List<int> CreateEmptyIntList(int count, int[] ids, Reading[] readings)
	{
		return new List<int>();
	}

	/// <summary>
	/// When GetFlagAsInt returns 1, lets ValidateHybridChild fill in message and then returns
	/// ErrorCode. Otherwise it succeeds without looking at the inputs.
	/// </summary>
	private static int ValidateDeviceSelection(int method, int componentId, int inputCount, int[] inputIds, Reading[] inputReadings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, ref string message)
	{
		if (GetFlagAsInt() == 1)
		{
			ValidateHybridChild(componentId, ref message);
			return ErrorCode;
		}
		return SuccessCode;
	}

	/// <summary>
	/// Returns the footer-mode base rate before ScaleFactor, or 0.0 for an unknown device type. The
	/// row is chosen by device type (1939 row 0, 1940 row 1, 2171 row 2, 2172 row 3) and the
	/// column, one of 19, by MapCodeToIndex(environment).
	/// </summary>
	private static double LookupTableValueA(int environment, int deviceType)
	{
		// The first column of rows 1 to 3 equals the fixed base rate that CalculateConductionLoss
		// uses for 1940, 2171 and 2172.
		double[,] array = new double[4, 19]
		{
			{
				0.01, 0.011, 0.015, 0.021, 0.019, 0.031, 0.021, 0.026, 0.016, 0.031,
				0.042, 0.031, 0.052, 0.021, 0.036, 0.125, 0.007, 0.047, 0.024
			},
			{
				1.34, 1.47, 1.88, 2.68, 2.41, 4.02, 2.68, 3.35, 2.01, 4.02,
				5.36, 4.02, 6.7, 2.68, 4.69, 16.08, 0.94, 6.03, 3.08
			},
			{
				1.35, 1.485, 1.89, 2.7, 2.43, 4.05, 2.7, 3.375, 2.05, 4.05,
				5.4, 4.05, 6.75, 2.7, 4.725, 6.075, 0.945, 16.2, 8.1
			},
			{
				1.5, 1.65, 2.1, 3.0, 2.7, 4.5, 3.0, 3.75, 2.25, 4.5,
				6.0, 4.5, 7.5, 3.0, 5.25, 6.75, 1.05, 18.0, 9.0
			}
		};
		switch (deviceType)
		{
		case 2171:
			return array[2, MapCodeToIndex(environment)];
		case 2172:
			return array[3, MapCodeToIndex(environment)];
		case 1939:
			return array[0, MapCodeToIndex(environment)];
		case 1940:
			return array[1, MapCodeToIndex(environment)];
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// Computes the rate for device types 1985 to 1988. With method 0, the base rate comes from a
	/// curve lookup on electrical stress and temperature and is multiplied by six factors. With any
	/// other method, a fixed base rate is used and every other reported factor is 1.0. The method
	/// always returns SuccessCode.
	/// </summary>
	private static int CalculateSwitchingLoss(int method, int componentId, int inputCount, int[] inputIds, Reading[] inputReadings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, int resultCount, int[] resultIds, ref double rate, double[] resultValues)
	{
		double baseRate = 0.0;
		int quantity = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 0);
		int deviceType = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 846);
		int quality = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 851);
		int packageType = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 847);
		int profileType = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 850);
		int environment = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 763);
		double appliedVoltage = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 849);
		double ratedVoltage = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 848);
		// Id 5 is the temperature and 869 and 870 are Ts and Tm. Ids 950 to 953 feed the stress
		// helpers, and the third of them also picks the range factor and the footer table row.
		double temperature = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 5);
		double ts = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 869);
		double tm = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 870);
		double profileValue1 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 950);
		double profileValue2 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 951);
		double profileValue3 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 952);
		double profileValue4 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 953);
		if (method == 0)
		{
			// mode is set to the status constant SuccessCode for device types 1985 and 1986 and to
			// ErrorCode for the rest. It is only handed on to the stress and temperature helpers.
			int mode;
			switch (deviceType)
			{
			case 1985:
			case 1986:
				mode = SuccessCode;
				break;
			default:
				mode = ErrorCode;
				break;
			}
			double stress;
			// Profile type 1993 uses the two-value form with profile values 1 and 3. Every other
			// profile type, including unknown codes, uses the four-value form.
			if (profileType == 1993)
			{
				stress = ComputeWeightedFraction(mode, ts, tm, profileValue1, profileValue3);
			}
			else
			{
				stress = ComputeWeightedFractionAdvanced(mode, ts, tm, profileValue1, profileValue2, profileValue3, profileValue4);
			}
			// The adjusted temperature replaces the input temperature for the curve lookup below.
			// ValidateTemperatureLimits repeats this derivation, so it checks the point that is
			// actually looked up.
			temperature = AdjustByThreshold(mode, temperature, tm);
			// Each device type has its own value, index and curve tables, with 10 passed as the
			// curve count. A device type outside 1985 to 1988 leaves baseRate at 0.
			if (deviceType == 1985)
			{
				baseRate = LookupStructValue(10, PrimaryValueBuffer, Indices2, PrimaryCurves, stress, temperature) * ScaleFactor;
			}
			else if (deviceType == 1986)
			{
				baseRate = LookupStructValue(10, Table1986Values, Indices3, Table1986Curves, stress, temperature) * ScaleFactor;
			}
			else if (deviceType == 1988)
			{
				baseRate = LookupStructValue(10, Table1988Values, Indices4, Table1988Curves, stress, temperature) * ScaleFactor;
			}
			else if (deviceType == 1987)
			{
				baseRate = LookupStructValue(10, Table1987Values, Indices5, Table1987Curves, stress, temperature) * ScaleFactor;
			}
			double environmentFactor = LookupRatingB(environment);
			double qualityFactor = LookupTimeFactor(quality);
			double packageFactor = LookupPackageFactor(packageType);
			// The range factor is a step function of the third profile value. The voltage-stress
			// factor comes from the ratio of the applied voltage (id 849) to the rated voltage (id
			// 848).
			double rangeFactor = GetTemperatureFactor(profileValue3);
			double voltageStressFactor = CalculateThermalFactor(appliedVoltage, ratedVoltage);
			double profileFactor = LookupVoltageFactor(profileType);
			// Result keys: 227 base rate, 228 quality, 231 environment, 253 package, 254 voltage
			// stress, 255 range and 234 profile.
			SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
			SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 253, packageFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 254, voltageStressFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 255, rangeFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 234, profileFactor);
			// A factor lookup that misses its code returns 0.0, so an unrecognised quality,
			// package or profile code makes the whole rate 0.
			rate = baseRate * environmentFactor * qualityFactor * packageFactor * voltageStressFactor * rangeFactor * profileFactor * (double)quantity;
			// Footer mode replaces the curve-based base rate with LookupResistanceTable, which
			// already depends on environment, device type and the third profile value. Only
			// quality and quantity remain as multipliers, and the other five keys are set to 1.0.
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				baseRate = LookupResistanceTable(environment, deviceType, profileValue3) * ScaleFactor;
				qualityFactor = LookupTimeFactor(quality);
				SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
				SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
				SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 253, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 254, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 255, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 234, 1.0);
				rate = baseRate * qualityFactor * (double)quantity;
			}
		}
		else
		{
			// Any method other than 0 ignores stress, temperature and every factor. Device types
			// outside 1985 to 1988 give a rate of 0.
			switch (deviceType)
			{
			case 1985:
				baseRate = 0.0152;
				break;
			case 1986:
				baseRate = 0.0224;
				break;
			case 1987:
				baseRate = 0.0764;
				break;
			case 1988:
				baseRate = 0.0165;
				break;
			}
			baseRate *= ScaleFactor;
			SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
			SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 228, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 253, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 254, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 255, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 234, 1.0);
			rate = baseRate * (double)quantity;
		}
		return SuccessCode;
	}

	/// <summary>
	/// Same lookup as LookupRatingA, but on RatingTableB.
	/// </summary>
	private static double LookupRatingB(int code)
	{
		return RatingTableB[MapCodeToIndex(code)];
	}

	/// <summary>
	/// Outside footer mode, codes 1777, 1778 and 1779 give 0.03, 0.05 and 0.1, while footer mode
	/// collapses all three to 0.1. Codes 2229, 1781, 1782 and 1783 give 0.2, 0.4, 1.0 and 5.0 in
	/// both modes, and anything else falls through to 0.0.
	/// </summary>
	private static double LookupTimeFactor(int code)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			switch (code)
			{
			case 2229:
				return 0.2;
			case 1777:
				return 0.03;
			case 1778:
				return 0.05;
			case 1779:
				return 0.1;
			case 1781:
				return 0.4;
			case 1782:
				return 1.0;
			case 1783:
				return 5.0;
			}
		}
		else
		{
			switch (code)
			{
			case 1777:
			case 1778:
			case 1779:
				return 0.1;
			case 2229:
				return 0.2;
			case 1781:
				return 0.4;
			case 1782:
				return 1.0;
			case 1783:
				return 5.0;
			}
		}
		return 0.0;
	}

	/// <summary>
	/// Package codes 1989 to 1992 give 1.0, 0.7, 3.0 and 4.0. Any other code gives 0.0, which
	/// zeroes the product rate.
	/// </summary>
	private static double LookupPackageFactor(int code)
	{
		switch (code)
		{
		default:
			return 0.0;
		case 1989:
			return 1.0;
		case 1990:
			return 0.7;
		case 1991:
			return 3.0;
		case 1992:
			return 4.0;
		}
	}

	/// <summary>
	/// Profile codes 1993 to 1998 give 1.0, 0.7, 1.2, 0.8, 1.1 and 1.2, and other codes give 0.0.
	/// </summary>
	private static double LookupVoltageFactor(int code)
	{
		switch (code)
		{
		default:
			return 0.0;
		case 1993:
			return 1.0;
		case 1994:
			return 0.7;
		case 1995:
			return 1.2;
		case 1996:
			return 0.8;
		case 1997:
			return 1.1;
		case 1998:
			return 1.2;
		}
	}

	/// <summary>
	/// Step function of the value: below 0.7 gives 0.8, [0.7, 1) gives 1.0, [1, 5) gives 1.5, [5,
	/// 20) gives 2.2, [20, 50) gives 3.0, [50, 200) gives 4.0, and 200 or more gives 5.5. For
	/// example, 12 lands in [5, 20) and yields 2.2.
	/// </summary>
	private static double GetTemperatureFactor(double value)
	{
		// The float literal 0.7f widens to a double just under 0.7, so an input of exactly 0.7
		// already falls in the 1.0 band.
		if (value < 0.7f)
		{
			return 0.8;
		}
		if (value >= 0.7f && value < 1.0)
		{
			return 1.0;
		}
		if (value >= 1.0 && value < 5.0)
		{
			return 1.5;
		}
		if (value >= 5.0 && value < 20.0)
		{
			return 2.2;
		}
		if (value >= 20.0 && value < 50.0)
		{
			return 3.0;
		}
		if (value >= 50.0 && value < 200.0)
		{
			return 4.0;
		}
		if (value >= 200.0)
		{
			return 5.5;
		}
		// Reached only when value is NaN, since every other double matches one of the bands above.
		return 0.0;
	}

	/// <summary>
	/// Divides applied by rated and reads a single curve at that ratio, passing a one-entry axis
	/// and 0.0 as the other coordinate. A rated value of 0 sends an infinite or NaN ratio straight
	/// to the lookup.
	/// </summary>
	private static double CalculateThermalFactor(double applied, double rated)
	{
		double ratio = applied / rated;
		int count = 1;
		double[] axis = new double[1];
		return LookupStructValue(count, axis, DerivedTableCounts, DerivedCurves, 0.0, ratio);
	}

	/// <summary>
	/// Builds a list of positions in parameterIds, found by IndexOfValue, for a set of parameter
	/// ids. When GetFlagAsInt returns 1, it delegates to CollectMappedIds with 238 and the
	/// device-type id 846.
	/// </summary>
	private static List<int> BuildRequiredParameterIds(int parameterCount, int[] parameterIds, Reading[] readings)
	{
		List<int> list = new List<int>();
		if (GetFlagAsInt() != 1)
		{
			// Outside footer mode the list depends on the readings. Device types other than 1985
			// and 1986 add the Ts and Tm positions, and profile type 1993 adds the four
			// profile-value positions. For device 1985 with profile 1993, the list holds only the
			// positions of ids 950 to 953.
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// No default set is passed here (count 0 and null arrays), so only the given
				// readings decide.
				int deviceType = FindIntValue(parameterCount, parameterIds, readings, 0, null, null, 846);
				int profileType = FindIntValue(parameterCount, parameterIds, readings, 0, null, null, 850);
				if (deviceType != 1985 && deviceType != 1986)
				{
					list.Add(IndexOfValue(parameterCount, parameterIds, 869));
					list.Add(IndexOfValue(parameterCount, parameterIds, 870));
				}
				if (profileType == 1993)
				{
					list.Add(IndexOfValue(parameterCount, parameterIds, 950));
					list.Add(IndexOfValue(parameterCount, parameterIds, 951));
					list.Add(IndexOfValue(parameterCount, parameterIds, 952));
					list.Add(IndexOfValue(parameterCount, parameterIds, 953));
				}
			}
			else
			{
				// Footer mode adds the positions of the same twelve ids every time: device type,
				// package, profile, both voltages, temperature, Ts, Tm and the four profile
				// values.
				list.Add(IndexOfValue(parameterCount, parameterIds, 846));
				list.Add(IndexOfValue(parameterCount, parameterIds, 847));
				list.Add(IndexOfValue(parameterCount, parameterIds, 850));
				list.Add(IndexOfValue(parameterCount, parameterIds, 849));
				list.Add(IndexOfValue(parameterCount, parameterIds, 848));
				list.Add(IndexOfValue(parameterCount, parameterIds, 5));
				list.Add(IndexOfValue(parameterCount, parameterIds, 869));
				list.Add(IndexOfValue(parameterCount, parameterIds, 870));
				list.Add(IndexOfValue(parameterCount, parameterIds, 950));
				list.Add(IndexOfValue(parameterCount, parameterIds, 951));
				list.Add(IndexOfValue(parameterCount, parameterIds, 952));
				list.Add(IndexOfValue(parameterCount, parameterIds, 953));
			}
			return list;
		}
		return CollectMappedIds(238, parameterCount, parameterIds, 846);
	}

	/// <summary>
	/// Checks the switching-loss inputs before calculation. When GetFlagAsInt returns 1 or
	/// ReportShowFooter is set, it returns SuccessCode without checking anything.
	/// </summary>
	private static int ValidateTemperatureLimits(int method, int componentId, int inputCount, int[] inputIds, Reading[] inputReadings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, ref string message)
	{
		if (GetFlagAsInt() == 1)
		{
			return SuccessCode;
		}
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			double appliedVoltage = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 849);
			double ratedVoltage = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 848);
			double temperature = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 5);
			double ts = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 869);
			double tm = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 870);
			double profileValue1 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 950);
			double profileValue2 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 951);
			double profileValue3 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 952);
			double profileValue4 = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 953);
			int deviceType = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 846);
			int profileType = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 850);
			// Ts equal to Tm passes; only Ts greater than Tm is rejected.
			if (ts > tm)
			{
				message = "Ts must be less than Tm.";
				return ErrorCode;
			}
			// A ratio of exactly 1.0 passes, as does 30 / 40 = 0.75, while 45 / 40 = 1.125 is
			// rejected. The same ratio later feeds CalculateThermalFactor.
			double ratio = appliedVoltage / ratedVoltage;
			if (ratio > 1.0)
			{
				message = "The ratio (Vce (Applied)/Vceo (Rated)) must be less than 1.0 .";
				return ErrorCode;
			}
			int mode;
			switch (deviceType)
			{
			case 1985:
			case 1986:
				mode = SuccessCode;
				break;
			default:
				mode = ErrorCode;
				break;
			}
			// Stress and temperature are derived exactly as in CalculateSwitchingLoss, so the
			// range check covers the point the lookup will use.
			double stress = ((profileType != 1993) ? ComputeWeightedFractionAdvanced(mode, ts, tm, profileValue1, profileValue2, profileValue3, profileValue4) : ComputeWeightedFraction(mode, ts, tm, profileValue1, profileValue3));
			temperature = AdjustByThreshold(mode, temperature, tm);
			// Each device type is checked against its own tables, with 0.0 as the first argument
			// and axis labels for the message. Device types outside 1985 to 1988 skip the range
			// check.
			if (deviceType == 1985)
			{
				if (ValidateRangeWithSegment(0.0, 10, PrimaryValueBuffer, Indices2, PrimaryCurves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ErrorCode)
				{
					return ErrorCode;
				}
			}
			else if (deviceType == 1986)
			{
				if (ValidateRangeWithSegment(0.0, 10, Table1986Values, Indices3, Table1986Curves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ErrorCode)
				{
					return ErrorCode;
				}
			}
			else if (deviceType == 1987)
			{
				if (ValidateRangeWithSegment(0.0, 10, Table1987Values, Indices5, Table1987Curves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ErrorCode)
				{
					return ErrorCode;
				}
			}
			else if (deviceType == 1988 && ValidateRangeWithSegment(0.0, 10, Table1988Values, Indices4, Table1988Curves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ErrorCode)
			{
				return ErrorCode;
			}
		}
		return SuccessCode;
	}

	/// <summary>
	/// Returns the footer-mode base rate before ScaleFactor for device types 1985 to 1988, or 0.0
	/// for other types. Each device has two rows: the first is used when value is at most 1.0 and
	/// the second above that, with the column from MapCodeToIndex(environment). Rows 0–1 are for
	/// 1985, 2–3 for 1986, 4–5 for 1988 and 6–7 for 1987, so 1987 with value 2.5 reads row 7.
	/// </summary>
	private static double LookupResistanceTable(int environment, int deviceType, double value)
	{
		double[,] array = new double[8, 19]
		{
			{
				0.037, 0.045, 0.083, 0.208, 0.268, 0.567, 0.312, 0.219, 0.145, 0.306,
				0.813, 0.731, 1.394, 0.366, 0.697, 0.829, 0.019, 1.365, 0.731
			},
			{
				0.108, 0.129, 0.239, 0.597, 0.77, 1.63, 0.895, 0.629, 0.418, 0.88,
				2.336, 2.101, 4.005, 1.05, 2.003, 2.381, 0.054, 3.922, 2.101
			},
			{
				0.055, 0.067, 0.125, 0.312, 0.412, 0.878, 0.469, 0.332, 0.219, 0.464,
				1.275, 1.124, 2.186, 0.562, 1.093, 1.274, 0.028, 2.099, 1.124
			},
			{
				0.159, 0.191, 0.359, 0.897, 1.184, 2.522, 1.346, 0.953, 0.628, 1.334,
				3.663, 3.229, 6.279, 1.615, 3.139, 3.66, 0.08, 6.027, 3.229
			},
			{
				0.118, 0.142, 0.299, 0.748, 1.253, 2.991, 1.122, 0.85, 0.524, 1.19,
				6.04, 3.417, 10.354, 1.709, 5.177, 3.873, 0.059, 6.379, 3.417
			},
			{
				0.339, 0.407, 0.86, 2.149, 3.599, 8.592, 3.224, 2.442, 1.504, 3.418,
				17.348, 9.816, 29.739, 4.908, 14.87, 11.124, 0.17, 18.322, 9.816
			},
			{
				0.192, 0.231, 0.499, 1.248, 2.167, 5.209, 1.872, 1.437, 0.874, 2.011,
				10.391, 5.91, 17.813, 2.955, 8.906, 6.698, 0.096, 11.032, 5.91
			},
			{
				0.552, 0.662, 1.434, 3.585, 6.224, 14.961, 5.378, 4.126, 2.51, 5.777,
				29.845, 16.975, 51.163, 8.488, 25.582, 19.239, 0.276, 31.687, 16.975
			}
		};
		switch (deviceType)
		{
		default:
			return 0.0;
		case 1985:
			if (value <= 1.0)
			{
				return array[0, MapCodeToIndex(environment)];
			}
			return array[1, MapCodeToIndex(environment)];
		case 1986:
			if (value <= 1.0)
			{
				return array[2, MapCodeToIndex(environment)];
			}
			return array[3, MapCodeToIndex(environment)];
		case 1987:
			if (value <= 1.0)
			{
				return array[6, MapCodeToIndex(environment)];
			}
			return array[7, MapCodeToIndex(environment)];
		case 1988:
			if (value <= 1.0)
			{
				return array[4, MapCodeToIndex(environment)];
			}
			return array[5, MapCodeToIndex(environment)];
		}
	}

	/// <summary>
	/// Computes the rate for device types 1809 to 1817, 2217 and 2218. Method 0 takes the base rate
	/// from a lookup on the applied-to-rated ratio (ids 366 and 367) and temperature, then
	/// multiplies six factors. Other methods use a fixed base rate and report every other factor as
	/// 1.0. The method always returns SuccessCode.
	/// </summary>
	private static int CalculateReverseRecoveryLoss(int method, int componentId, int inputCount, int[] inputIds, Reading[] inputReadings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, int resultCount, int[] resultIds, ref double rate, double[] resultValues)
	{
		double baseRate = 0.0;
		int quantity = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 0);
		int deviceType = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 777);
		int environment = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 763);
		int qualityA = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 776);
		int subtypeA = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 778);
		int subtypeB = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 779);
		int subtypeC = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 780);
		int surgeCode = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 781);
		int mountingCode = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 782);
		int rateClass = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 936);
		int styleCode = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 941);
		int qualityB = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 937);
		int qualityC = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 938);
		int qualityD = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 939);
		int qualityE = FindIntValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 940);
		double temperature = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 5);
		double appliedValue = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 366);
		double ratedValue = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 367);
		double ratingValue = FindDoubleValue(inputCount, inputIds, inputReadings, defaultCount, defaultIds, defaultReadings, 775);
		if (method == 0)
		{
			// ratio is the first coordinate and temperature the second in every lookup below.
			double ratio = appliedValue / ratedValue;
			// The device type picks the coefficient grid. For 1809/1810, 1812, 1813 and 2217, a
			// subtype input also picks the ratio axis: subtypeA for 1809/1810, subtypeB for 1812
			// and subtypeC for 1813 and 2217. A subtype code outside the listed ones leaves
			// baseRate at 0.
			switch (deviceType)
			{
			case 1809:
			case 1810:
				if (subtypeA == 1741)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1741.Length, ref RatioAxis1741, CoefficientGrid11, ratio, temperature) * ScaleFactor;
				}
				else if (subtypeA == 1743)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid12, ratio, temperature) * ScaleFactor;
				}
				else if (subtypeA == 1744)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1744.Length, ref RatioAxis1744, CoefficientGrid13, ratio, temperature) * ScaleFactor;
				}
				break;
			case 1811:
				baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid14, ratio, temperature) * ScaleFactor;
				break;
			case 1812:
				if (subtypeB == 1742)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1742.Length, ref RatioAxis1742, CoefficientGrid15, ratio, temperature) * ScaleFactor;
				}
				else if (subtypeB == 1743)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid16, ratio, temperature) * ScaleFactor;
				}
				break;
			case 1814:
				baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid17, ratio, temperature) * ScaleFactor;
				break;
			case 1813:
				if (subtypeC == 1743)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid18, ratio, temperature) * ScaleFactor;
				}
				else if (subtypeC == 1745)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1745.Length, ref RatioAxis1745, CoefficientGrid19, ratio, temperature) * ScaleFactor;
				}
				break;
			case 2217:
				if (subtypeC == 1743)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid20, ratio, temperature) * ScaleFactor;
				}
				else if (subtypeC == 1745)
				{
					baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1745.Length, ref RatioAxis1745, CoefficientGrid21, ratio, temperature) * ScaleFactor;
				}
				break;
			// 1815 uses the curve-set lookup also used by the switching-loss tables, not the grid
			// lookup.
			case 1815:
				baseRate = LookupStructValue(10, AmbientCurveValues, AmbientCurveDimensions, AmbientCurves, ratio, temperature) * ScaleFactor;
				break;
			case 1816:
				baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid23, ratio, temperature) * ScaleFactor;
				break;
			case 1817:
				baseRate = LookupTable2D(SharedAxisValues.Length, ref SharedAxisValues, RatioAxis1743.Length, ref RatioAxis1743, CoefficientGrid24, ratio, temperature) * ScaleFactor;
				break;
			// 2218 has no table lookup. Rate classes 2219, 2220 and 2221 fix its base rate at
			// 0.074, 0.28 or 0.8 times ScaleFactor, and any other class gives 0.
			case 2218:
				if (rateClass == 2219)
				{
					baseRate = 0.074 * ScaleFactor;
					break;
				}
				if (rateClass == 2220)
				{
					baseRate = 0.28 * ScaleFactor;
					break;
				}
				if (rateClass == 2221)
				{
					baseRate = 0.8 * ScaleFactor;
				}
				break;
			}
			// Each factor helper is keyed by device type as well as by its own input.
			// LookupScaleFactor returns the environment factor from Matrices144, and
			// LookupEnvironmentFactor returns the quality factor.
			double environmentFactor = LookupScaleFactor(deviceType, environment);
			double qualityFactor = LookupEnvironmentFactor(deviceType, qualityA, qualityB, qualityC, qualityD, qualityE);
			double valueFactor = GetValueFactor(deviceType, ratingValue);
			double mountingFactor = GetMountingFactor(deviceType, mountingCode);
			double surgeFactor = GetSurgeFactor(deviceType, surgeCode);
			double styleFactor = GetStyleFactor(deviceType, styleCode);
			// Result keys: 227 base rate, 231 environment, 228 quality, 237 value factor, 236
			// surge, 233 mounting and 269 style.
			SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
			SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 237, valueFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 236, surgeFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 233, mountingFactor);
			SetValueForKey(resultCount, resultIds, resultValues, 269, styleFactor);
			rate = baseRate * environmentFactor * qualityFactor * valueFactor * surgeFactor * mountingFactor * styleFactor * (double)quantity;
			// Footer mode takes the base rate from GetBaseRate on environment, device type and
			// rate class. It keeps only the quality factor and reports the other five factors as
			// 1.0.
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				baseRate = GetBaseRate(environment, deviceType, rateClass) * ScaleFactor;
				qualityFactor = LookupEnvironmentFactor(deviceType, qualityA, qualityB, qualityC, qualityD, qualityE);
				SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
				SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
				SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 237, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 236, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 233, 1.0);
				SetValueForKey(resultCount, resultIds, resultValues, 269, 1.0);
				rate = baseRate * qualityFactor * (double)quantity;
			}
		}
		else
		{
			// Fixed base rates for methods other than 0, with 1809 and 1810 sharing 0.0092. 2218
			// has no case here, so its base rate and rate come out 0.
			switch (deviceType)
			{
			case 2217:
				baseRate = 0.008;
				break;
			case 1809:
				baseRate = 0.0092;
				break;
			case 1810:
				baseRate = 0.0092;
				break;
			case 1811:
				baseRate = 0.0059;
				break;
			case 1812:
				baseRate = 0.0061;
				break;
			case 1813:
				baseRate = 0.0081;
				break;
			case 1814:
				baseRate = 0.0077;
				break;
			case 1815:
				baseRate = 0.0121;
				break;
			case 1816:
				baseRate = 0.0277;
				break;
			case 1817:
				baseRate = 0.0565;
				break;
			}
			baseRate *= ScaleFactor;
			SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
			SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 228, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 237, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 236, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 233, 1.0);
			SetValueForKey(resultCount, resultIds, resultValues, 269, 1.0);
			rate = baseRate * (double)quantity;
		}
		return SuccessCode;
	}

	/// <summary>
	/// Returns the environment factor from Matrices144, with the column from
	/// MapCodeToIndex(environment). 1809 and 1810 share row 0, and 1811, 1812, 1814, 1813, 2217,
	/// 1815, 1816, 1817 and 2218 take rows 1 to 9 in that order. An unlisted device type keeps row
	/// 0.
	/// </summary>
	private static double LookupScaleFactor(int deviceType, int environment)
	{
		int row = 0;
		switch (deviceType)
		{
		case 1809:
		case 1810:
			row = 0;
			break;
		case 1811:
			row = 1;
			break;
		case 1812:
			row = 2;
			break;
		case 1814:
			row = 3;
			break;
		case 1813:
			row = 4;
			break;
		case 2217:
			row = 5;
			break;
		case 1815:
			row = 6;
			break;
		case 1816:
			row = 7;
			break;
		case 1817:
			row = 8;
			break;
		case 2218:
			row = 9;
			break;
		}
		return Matrices144[row, MapCodeToIndex(environment)];
	}

	/// <summary>
	/// Returns the quality factor from the one quality input that belongs to the device's family: A
	/// for 1809/1810, B for 1811/2217, C for 1812 to 1816, D for 1817 and E for 2218.
	/// </summary>
	private static double LookupEnvironmentFactor(int deviceType, int qualityA, int qualityB, int qualityC, int qualityD, int qualityE)
	{
		int code = 0;
		// Outside footer mode each family has its own table. A code missing from it, or an
		// unlisted device type, breaks out and returns 0.0.
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			switch (deviceType)
			{
			case 1809:
			case 1810:
				switch (qualityA)
				{
				case 2210:
					return 0.1;
				case 1777:
					return 0.3;
				case 1781:
					return 0.5;
				case 1782:
					return 1.0;
				case 1784:
					return 3.0;
				case 1785:
					return 5.0;
				case 2222:
					return 0.03;
				}
				break;
			case 1811:
			case 2217:
				switch (qualityB)
				{
				case 1781:
					return 0.5;
				case 1782:
					return 1.0;
				case 1783:
					return 5.0;
				case 1773:
					return 0.3;
				}
				break;
			case 1812:
			case 1813:
			case 1814:
			case 1815:
			case 1816:
				switch (qualityC)
				{
				case 2210:
					return 0.1;
				case 1777:
					return 0.3;
				case 1781:
					return 0.5;
				case 1782:
					return 1.0;
				case 1783:
					return 5.0;
				case 2222:
					return 0.03;
				}
				break;
			case 1817:
				switch (qualityD)
				{
				case 1774:
					return 0.03;
				case 1775:
					return 0.1;
				case 1777:
					return 0.3;
				case 1781:
					return 0.5;
				case 1782:
					return 1.0;
				case 1783:
					return 5.0;
				}
				break;
			case 2218:
				switch (qualityE)
				{
				case 1776:
					return 0.3;
				case 1777:
					return 0.45;
				case 1781:
					return 0.75;
				case 1782:
					return 1.0;
				case 1783:
					return 3.0;
				}
				break;
			}
			return 0.0;
		}
		// Footer mode first picks the family's code, then applies one shared table. An unlisted
		// device type leaves code at 0, which yields 0.0.
		switch (deviceType)
		{
		case 1809:
		case 1810:
			code = qualityA;
			break;
		case 1811:
		case 2217:
			code = qualityB;
			break;
		case 1812:
		case 1813:
		case 1814:
		case 1815:
		case 1816:
			code = qualityC;
			break;
		case 1817:
			code = qualityD;
			break;
		case 2218:
			code = qualityE;
			break;
		}
		// This shared table gives different values from the per-family tables. For example, 2218
		// with qualityE 1776 gives 0.3 outside footer mode but 0.1 here, and 1809 with qualityA
		// 2222 gives 0.03 there against 0.1 here.
		switch (code)
		{
		case 2222:
		case 2210:
		case 1773:
		case 1774:
		case 1775:
		case 1776:
			return 0.1;
		case 1777:
			return 0.3;
		case 1781:
			return 0.5;
		case 1782:
			return 1.0;
		case 1783:
		case 1784:
		case 1785:
			return 5.0;
		default:
			return 0.0;
		}
	}
}
