internal partial class ReliabilityCalculator
{
	private int PrimaryModeCode = 1;

	private int SecondaryModeCode = 2;

	internal struct CurvePoint
	{
		internal double FirstValue;

		internal double SecondValue;

		internal CurvePoint(double firstValue, double secondValue)
		{
			this.FirstValue = firstValue;
			this.SecondValue = secondValue;
		}
	}

	public struct RangeBounds
	{
		public double RangeStart;

		public double RangeEnd;
	}

	/// <summary>
	/// Computes a failure rate for the tube type read under key 889 and returns SuccessCode on
	/// every path. Each input is looked up by key in the item's readings and its parent's. Most
	/// tube types take a fixed base rate; 2088 and 2089 read theirs from curve tables. The base
	/// rate is multiplied by environment, quality and temperature factors and by the quantity. Each
	/// factor is also written into factorValues so callers can read it back.
	/// </summary>
	private static int ComputeOutputPower(int calculationMode, int partId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, int factorCount, int[] factorKeys, ref double failureRate, double[] factorValues)
	{
		double baseRate = 0.0;
		int quantity = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0);
		int qualityCode = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 888);
		int environmentCode = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 763);
		int tubeType = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 889);
		int temperatureCode = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 798);
		double averagePower = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 890);
		double maxPower = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 891);
		double frequency = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 852);
		// A tube type with no case keeps baseRate at 0.0, so the failure rate below comes out as
		// 0.0. Cases 2072 and 2073 share one rate.
		switch (tubeType)
		{
		case 2064:
			baseRate = 5.0;
			break;
		case 2065:
			baseRate = 6.0;
			break;
		case 2066:
			baseRate = 11.2;
			break;
		case 2067:
			baseRate = 25.0;
			break;
		case 2068:
			baseRate = 6.4;
			break;
		case 2069:
			baseRate = 14.4;
			break;
		case 2070:
			baseRate = 0.26;
			break;
		case 2071:
			baseRate = 0.13;
			break;
		case 2072:
		case 2073:
			baseRate = 0.46;
			break;
		case 2074:
			baseRate = 4.0;
			break;
		case 2075:
			baseRate = 60.0;
			break;
		case 2076:
			baseRate = 2.0;
			break;
		case 2077:
			baseRate = 5.9;
			break;
		case 2078:
			baseRate = 0.78;
			break;
		case 2079:
			baseRate = 7.6;
			break;
		case 2080:
			baseRate = 2.9;
			break;
		case 2081:
			baseRate = 35.0;
			break;
		case 2082:
			baseRate = 40.0;
			break;
		case 2083:
			baseRate = 64.0;
			break;
		case 2084:
			baseRate = 7.0;
			break;
		case 2085:
			baseRate = 10.0;
			break;
		case 2086:
			baseRate = 0.81;
			break;
		case 2087:
			baseRate = 24.0;
			break;
		case 2088:
			// Frequency is multiplied by 1000 before the lookup in table 11.
			// ValidatePartsCountInputs applies the same scaling and labels the result "Frequency
			// (MHz)", so both calls must change together.
			baseRate = ReliabilityCalculator.LookupStructValue(11, ReliabilityCalculator.AverageOutputPowerCache, ReliabilityCalculator.AverageOutputPowerIndex, ReliabilityCalculator.AverageOutputPowerCurves, frequency * 1000.0, averagePower);
			break;
		case 2089:
			// Table 12 takes frequency unscaled and maxPower, matching the check in
			// ValidatePartsCountInputs that uses the labels "Frequency (GHz)" and "Max Output
			// Power (MW)".
			baseRate = ReliabilityCalculator.LookupStructValue(12, ReliabilityCalculator.MaxOutputPowerCache, ReliabilityCalculator.Indices39, ReliabilityCalculator.MaxOutputPowerCurves, frequency, maxPower);
			break;
		case 2090:
			baseRate = 55.2;
			break;
		case 2091:
			baseRate = 30.0;
			break;
		case 2092:
			baseRate = 16.8;
			break;
		case 2093:
			baseRate = 36.0;
			break;
		case 2094:
			baseRate = 21.0;
			break;
		}
		// Scaling happens before SetValueForKey, so the value stored under key 227 is already
		// scaled.
		baseRate *= ReliabilityCalculator.ScaleFactor;
		double environmentFactor = 0.0;
		environmentFactor = ReliabilityCalculator.GetEnvironmentFactor3(environmentCode);
		double qualityFactor = 0.0;
		qualityFactor = ReliabilityCalculator.GetPartsFactor(qualityCode);
		double temperatureFactor = 0.0;
		// GetTemperatureFactor2 indexes its table at temperatureCode - 1864. A code below 1864, or
		// one beyond the end of the table, throws IndexOutOfRangeException.
		temperatureFactor = ReliabilityCalculator.GetTemperatureFactor2(temperatureCode);
		// The factor keys are 227 for the base rate, 228 for quality, 231 for environment and 244
		// for temperature. The parts-count branch below overwrites the same keys.
		ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 227, baseRate);
		ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 228, qualityFactor);
		ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 231, environmentFactor);
		ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 244, temperatureFactor);
		// Worked example: tube 2064 gives base 5.0 * ScaleFactor. With environment 2, quality 0.5,
		// temperature 1 and quantity 3, the rate is 5 * 2 * 0.5 * 1 * 3 = 15 times ScaleFactor.
		failureRate = baseRate * environmentFactor * qualityFactor * temperatureFactor * (double)quantity;
		// The parts-count path replaces the rate just computed. The base comes from
		// GetOutputPowerFactor, which is non-zero only for 2088 and 2089. Environment and
		// temperature are recorded as 1.0 and left out of the product.
		if (StartupManager.GetCurrentProject().IsPartsCount)
		{
			baseRate = ReliabilityCalculator.GetOutputPowerFactor(environmentCode, tubeType) * ReliabilityCalculator.ScaleFactor;
			qualityFactor = ReliabilityCalculator.GetPartsFactor(qualityCode);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 228, qualityFactor);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 231, 1.0);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 244, 1.0);
			failureRate = baseRate * qualityFactor * (double)quantity;
		}
		// Mode 1 zeroes only the returned rate. The factor keys keep the values written above.
		if (calculationMode == 1)
		{
			failureRate = 0.0;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// MapCodeToIndex turns an environment code into an array index. GetAltitudeFactor and both
	/// factor-table methods index the same way.
	/// </summary>
	private static double GetEnvironmentFactor3(int environmentCode)
	{
		return ReliabilityCalculator.EnvironmentFactors[ReliabilityCalculator.MapCodeToIndex(environmentCode)];
	}

	private static double GetTemperatureFactor2(int temperatureCode)
	{
		return ReliabilityCalculator.TemperatureFactors2[temperatureCode - 1864];
	}

	/// <summary>
	/// Both project modes map the codes alike: 1776 gives 0.3, 1777 gives 0.5, 1780 gives 1.0 and
	/// 1783 gives 4.0. Any other code returns 0.0, which zeroes the failure-rate product.
	/// </summary>
	private static double GetPartsFactor(int qualityCode)
	{
		if (!StartupManager.GetCurrentProject().IsPartsCount)
		{
			switch (qualityCode)
			{
			case 1776:
				return 0.3;
			case 1777:
				return 0.5;
			case 1780:
				return 1.0;
			case 1783:
				return 4.0;
			}
			return 0.0;
		}
		switch (qualityCode)
		{
		case 1776:
			return 0.3;
		case 1777:
			return 0.5;
		case 1780:
			return 1.0;
		case 1783:
			return 4.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Returns the positions in itemKeys of the inputs chosen by project mode and tube type. Only
	/// the item's own arrays are searched, because the parent arguments are passed as 0 and null.
	/// </summary>
	private static System.Collections.Generic.List<int> GetInputIdentifiers(int itemCount, int[] itemKeys, Reading[] itemReadings)
	{
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
		if (!StartupManager.GetCurrentProject().IsPartsCount)
		{
			int tubeType = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 889);
			// Tube type 2088 adds the position of key 891, and 2089 adds the position of key 890.
			// Every other tube type adds the positions of keys 890, 852 and 891.
			if (tubeType == 2088 || tubeType == 2089)
			{
				if (tubeType == 2088)
				{
					list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 891));
				}
				else
				{
					list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 890));
				}
			}
			else
			{
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 890));
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 852));
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 891));
			}
		}
		else
		{
			// In parts-count mode, four positions are added whatever the tube type.
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 798));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 890));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 891));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 852));
		}
		return list;
	}

	/// <summary>
	/// When GetFlagAsInt returns 1, ValidateHybridChild fills in the message and the method returns
	/// ErrorCode. Otherwise it checks the tube inputs, stops at the first failure and returns
	/// SuccessCode if all pass.
	/// </summary>
	private static int ValidatePartsCountInputs(int calculationMode, int partId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
	{
		if (ReliabilityCalculator.GetFlagAsInt() == 1)
		{
			ReliabilityCalculator.ValidateHybridChild(partId, ref message);
			return ReliabilityCalculator.ErrorCode;
		}
		int tubeType = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 889);
		if (!StartupManager.GetCurrentProject().IsPartsCount)
		{
			double averagePower = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 890);
			double maxPower = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 891);
			double frequency = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 852);
			if (tubeType == 2088)
			{
				// The table number, the scaled frequency and the power argument match the
				// LookupStructValue call in ComputeOutputPower. An input that passes here
				// therefore lies within the curve the lookup reads. The two label strings are
				// handed to ValidateRangeWithSegment along with the message.
				int i = ReliabilityCalculator.ValidateRangeWithSegment(0.0, 11, ReliabilityCalculator.AverageOutputPowerCache, ReliabilityCalculator.AverageOutputPowerIndex, ReliabilityCalculator.AverageOutputPowerCurves, frequency * 1000.0, averagePower, "Frequency (MHz)", "Average Output Power (KW)", ref message);
				if (i == ReliabilityCalculator.ErrorCode)
				{
					return ReliabilityCalculator.ErrorCode;
				}
			}
			else if (tubeType == 2089)
			{
				int i = ReliabilityCalculator.ValidateRangeWithSegment(0.0, 12, ReliabilityCalculator.MaxOutputPowerCache, ReliabilityCalculator.Indices39, ReliabilityCalculator.MaxOutputPowerCurves, frequency, maxPower, "Frequency (GHz)", "Max Output Power (MW)", ref message);
				if (i == ReliabilityCalculator.ErrorCode)
				{
					return ReliabilityCalculator.ErrorCode;
				}
			}
		}
		else if (tubeType != 2088 && tubeType != 2089)
		{
			message = "Only continuous wave and pulsed Klystrons are valid for parts count.";
			return ReliabilityCalculator.ErrorCode;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// Builds a 2-by-19 table on every call. Row 0 serves tube type 2088, row 1 serves 2089, and
	/// any other type returns 0.0. The column comes from MapCodeToIndex, which must return an index
	/// from 0 to 18, or the access throws.
	/// </summary>
	private static double GetOutputPowerFactor(int environmentCode, int tubeType)
	{
		double[,] factorTable = new double[,]
		{
			{
				35.6,
				42.1,
				64.7,
				259.0,
				356.1,
				518.0,
				453.2,
				291.4,
				129.5,
				323.7,
				647.4,
				518.0,
				712.2,
				291.4,
				388.5,
				1294.9,
				35.6,
				3690.5,
				1618.6
			},
			{
				14.2,
				16.7,
				25.7,
				103.0,
				141.6,
				205.9,
				180.2,
				115.8,
				51.5,
				128.7,
				257.4,
				205.9,
				283.2,
				115.8,
				154.5,
				514.9,
				14.2,
				1467.4,
				643.6
			}
		};
		if (tubeType == 2089)
		{
			return factorTable[1, ReliabilityCalculator.MapCodeToIndex(environmentCode)];
		}
		if (tubeType != 2088)
		{
			return 0.0;
		}
		return factorTable[0, ReliabilityCalculator.MapCodeToIndex(environmentCode)];
	}

	/// <summary>
	/// Computes a failure rate for the device type read under key 880 and returns SuccessCode on
	/// every path. In mode 0 the base rate comes from a curve lookup on a stress value and an
	/// adjusted temperature. Any other mode uses a fixed rate for each device, with the duty and
	/// environment factors recorded as 1.0.
	/// </summary>
	private static int ComputePulsedOutputPower(int calculationMode, int partId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, int factorCount, int[] factorKeys, ref double failureRate, double[] factorValues)
	{
		double baseRate = 0.0;
		int quantity = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0);
		int dutyCode = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 949);
		int environmentCode = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 763);
		int deviceType = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 880);
		double temperature = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 5);
		double lowerTemperature = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 869);
		double upperTemperature = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 870);
		double appliedValueA = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 54);
		double ratedValueA = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 370);
		double appliedValueB = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 881);
		double ratedValueB = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 882);
		if (calculationMode == 0)
		{
			if (deviceType == 2042)
			{
				// Devices 2042 and 2044 pass SuccessCode as the first argument, and 2043 and 2045
				// pass ErrorCode. The pairs 54/370 feed 2042 and 2043, and the pairs 881/882 feed
				// 2044 and 2045. Each device reads its own table set, A to D.
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.SuccessCode, lowerTemperature, upperTemperature, appliedValueA, ratedValueA);
				// The temperature is replaced by AdjustByThreshold against upperTemperature, using
				// the same first argument. The adjusted value becomes the second lookup
				// coordinate.
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.SuccessCode, temperature, upperTemperature);
				baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.ElectricalStressCacheA, ReliabilityCalculator.ElectricalStressIndexA, ReliabilityCalculator.ElectricalStressCurvesA, stress, temperature) * ReliabilityCalculator.ScaleFactor;
			}
			else if (deviceType == 2043)
			{
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.ErrorCode, lowerTemperature, upperTemperature, appliedValueA, ratedValueA);
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.ErrorCode, temperature, upperTemperature);
				baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.ElectricalStressCacheB, ReliabilityCalculator.ElectricalStressIndexB, ReliabilityCalculator.ElectricalStressCurvesB, stress, temperature) * ReliabilityCalculator.ScaleFactor;
			}
			else if (deviceType == 2044)
			{
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.SuccessCode, lowerTemperature, upperTemperature, appliedValueB, ratedValueB);
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.SuccessCode, temperature, upperTemperature);
				baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.ElectricalStressCacheC, ReliabilityCalculator.ElectricalStressIndexC, ReliabilityCalculator.ElectricalStressCurvesC, stress, temperature) * ReliabilityCalculator.ScaleFactor;
			}
			else if (deviceType == 2045)
			{
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.ErrorCode, lowerTemperature, upperTemperature, appliedValueB, ratedValueB);
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.ErrorCode, temperature, upperTemperature);
				baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.ElectricalStressCacheD, ReliabilityCalculator.ElectricalStressIndexD, ReliabilityCalculator.ElectricalStressCurvesD, stress, temperature) * ReliabilityCalculator.ScaleFactor;
			}
			// A device type outside 2042 to 2045 leaves baseRate at 0.0. The environment factor
			// comes from AltitudeFactors through MapCodeToIndex.
			double environmentFactor = ReliabilityCalculator.GetAltitudeFactor(environmentCode);
			double dutyFactor = ReliabilityCalculator.GetDutyFactor2(dutyCode);
			// Here key 228 holds the duty factor. Key 244 is not written by this method.
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 228, dutyFactor);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 231, environmentFactor);
			// Worked example: base b, environment factor 2, duty factor 0.5 and quantity 4 give a
			// rate of 2 * 0.5 * 4 * b = 4b.
			failureRate = baseRate * environmentFactor * dutyFactor * (double)quantity;
			// This override sits inside the mode 0 branch only. It replaces the curve-based rate
			// with a table rate times the duty factor and records the environment factor as 1.0.
			if (StartupManager.GetCurrentProject().IsPartsCount)
			{
				baseRate = ReliabilityCalculator.GetElectricalStressFactor(environmentCode, deviceType) * ReliabilityCalculator.ScaleFactor;
				dutyFactor = ReliabilityCalculator.GetDutyFactor2(dutyCode);
				ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 227, baseRate);
				ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 228, dutyFactor);
				ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 231, 1.0);
				failureRate = baseRate * dutyFactor * (double)quantity;
			}
		}
		else
		{
			// Worked example: device 2045 with quantity 2 gives 0.619 * 2 = 1.238 times
			// ScaleFactor. An unmatched device gives 0.0.
			switch (deviceType)
			{
			case 2042:
				baseRate = 0.2275;
				break;
			case 2043:
				baseRate = 0.3685;
				break;
			case 2044:
				baseRate = 0.293;
				break;
			case 2045:
				baseRate = 0.619;
				break;
			}
			baseRate *= ReliabilityCalculator.ScaleFactor;
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 227, baseRate);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 231, 1.0);
			ReliabilityCalculator.SetValueForKey(factorCount, factorKeys, factorValues, 228, 1.0);
			failureRate = baseRate * (double)quantity;
		}
		return ReliabilityCalculator.SuccessCode;
	}

	private static double GetAltitudeFactor(int environmentCode)
	{
		return ReliabilityCalculator.AltitudeFactors[ReliabilityCalculator.MapCodeToIndex(environmentCode)];
	}

	/// <summary>
	/// Outside parts-count mode, code 1778 maps to 0.06; in parts-count mode, 1778 and 1779 both
	/// map to 0.13. All other codes map the same way in both modes, and an unknown code returns
	/// 0.0. Code 1783 gives 5.0 here but 4.0 in GetPartsFactor.
	/// </summary>
	private static double GetDutyFactor2(int dutyCode)
	{
		if (!StartupManager.GetCurrentProject().IsPartsCount)
		{
			switch (dutyCode)
			{
			case 1778:
				return 0.06;
			case 1779:
				return 0.13;
			case 2229:
				return 0.25;
			case 1781:
				return 0.5;
			case 1782:
				return 1.0;
			case 1783:
				return 5.0;
			}
			return 0.0;
		}
		if (dutyCode == 1778 || dutyCode == 1779)
		{
			return 0.13;
		}
		if (dutyCode == 2229)
		{
			return 0.25;
		}
		if (dutyCode == 1781)
		{
			return 0.5;
		}
		if (dutyCode == 1782)
		{
			return 1.0;
		}
		if (dutyCode == 1783)
		{
			return 5.0;
		}
		return 0.0;
	}

	/// <summary>
	/// When GetFlagAsInt returns 1, the list from CollectMappedIds(247, ..., 880) is returned in
	/// place of the one built here. As in GetInputIdentifiers, only the item's own arrays are read.
	/// </summary>
	private static System.Collections.Generic.List<int> GetPulsedInputIdentifiers(int itemCount, int[] itemKeys, Reading[] itemReadings)
	{
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
		if (ReliabilityCalculator.GetFlagAsInt() == 1)
		{
			return ReliabilityCalculator.CollectMappedIds(247, itemCount, itemKeys, 880);
		}
		if (!StartupManager.GetCurrentProject().IsPartsCount)
		{
			int deviceType = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 880);
			// Devices 2044 and 2045 add keys 54 and 370, and the rest add 881 and 882. Devices
			// other than 2042 and 2044 also add the range keys 869 and 870.
			if (deviceType == 2044 || deviceType == 2045)
			{
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 54));
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 370));
			}
			else
			{
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 881));
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 882));
			}
			if (deviceType != 2042 && deviceType != 2044)
			{
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 869));
				list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 870));
			}
		}
		else
		{
			// In parts-count mode, all seven positions are added whatever the device type.
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 5));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 869));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 870));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 54));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 370));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 881));
			list.Add(ReliabilityCalculator.IndexOfValue(itemCount, itemKeys, 882));
		}
		return list;
	}

	/// <summary>
	/// When GetFlagAsInt returns 1, this method returns SuccessCode without checking anything,
	/// unlike ValidatePartsCountInputs, which returns ErrorCode in that case. Outside parts-count
	/// mode it rebuilds the stress and temperature exactly as ComputePulsedOutputPower does and
	/// range-checks them against the same tables.
	/// </summary>
	private static int ValidateTemperatureInputs(int calculationMode, int partId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
	{
		if (ReliabilityCalculator.GetFlagAsInt() == 1)
		{
			return ReliabilityCalculator.SuccessCode;
		}
		if (!StartupManager.GetCurrentProject().IsPartsCount)
		{
			int deviceType = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 880);
			double lowerTemperature = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 869);
			double upperTemperature = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 870);
			double temperature = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 5);
			double appliedValueA = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 54);
			double ratedValueA = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 370);
			double appliedValueB = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 881);
			double ratedValueB = ReliabilityCalculator.FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 882);
			// Only a strictly greater lower value is rejected, so equal values pass this check.
			if (lowerTemperature > upperTemperature)
			{
				message = "Ts must be less than Tm.";
				return ReliabilityCalculator.ErrorCode;
			}
			if (deviceType == 2042)
			{
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.SuccessCode, lowerTemperature, upperTemperature, appliedValueA, ratedValueA);
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.SuccessCode, temperature, upperTemperature);
				int i = ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.ElectricalStressCacheA, ReliabilityCalculator.ElectricalStressIndexA, ReliabilityCalculator.ElectricalStressCurvesA, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message);
				if (i == ReliabilityCalculator.ErrorCode)
				{
					return ReliabilityCalculator.ErrorCode;
				}
			}
			else if (deviceType == 2043)
			{
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.ErrorCode, lowerTemperature, upperTemperature, appliedValueA, ratedValueA);
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.ErrorCode, temperature, upperTemperature);
				int i = ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.ElectricalStressCacheB, ReliabilityCalculator.ElectricalStressIndexB, ReliabilityCalculator.ElectricalStressCurvesB, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message);
				if (i == ReliabilityCalculator.ErrorCode)
				{
					return ReliabilityCalculator.ErrorCode;
				}
			}
			else if (deviceType == 2044)
			{
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.SuccessCode, lowerTemperature, upperTemperature, appliedValueB, ratedValueB);
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.SuccessCode, temperature, upperTemperature);
				int i = ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.ElectricalStressCacheC, ReliabilityCalculator.ElectricalStressIndexC, ReliabilityCalculator.ElectricalStressCurvesC, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message);
				if (i == ReliabilityCalculator.ErrorCode)
				{
					return ReliabilityCalculator.ErrorCode;
				}
			}
			else if (deviceType == 2045)
			{
				double stress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.ErrorCode, lowerTemperature, upperTemperature, appliedValueB, ratedValueB);
				temperature = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.ErrorCode, temperature, upperTemperature);
				int i = ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.ElectricalStressCacheD, ReliabilityCalculator.ElectricalStressIndexD, ReliabilityCalculator.ElectricalStressCurvesD, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message);
				if (i == ReliabilityCalculator.ErrorCode)
				{
					return ReliabilityCalculator.ErrorCode;
				}
			}
		}
		else
		{
			int environmentCode = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 763);
			int deviceType = ReliabilityCalculator.FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 880);
			// In parts-count mode, only devices 2043 and 2045 are limited by environment. Codes
			// 1756, 1760 and 1758 are rejected with the message below.
			if (deviceType == 2043 || deviceType == 2045)
			{
				if (environmentCode == 1756 || environmentCode == 1760 || environmentCode == 1758)
				{
					message = "Environment 'Naval,unsheltered', 'Airborne,uninhabited,cargo' or 'Airborne,uninhabited,fighter'  not valid.";
					return ReliabilityCalculator.ErrorCode;
				}
			}
		}
		return ReliabilityCalculator.SuccessCode;
	}

	/// <summary>
	/// Builds a 4-by-19 table on every call. Rows 0 to 3 serve devices 2042 to 2045, and the column
	/// comes from MapCodeToIndex. A code outside that range, including one below 2042 that enters
	/// the first branch, falls through to 0.0.
	/// </summary>
	private static double GetElectricalStressFactor(int environmentCode, int deviceType)
	{
		double[,] factorTable = new double[,]
		{
			{
				0.455,
				0.546,
				0.956,
				2.391,
				3.14,
				8.144,
				3.586,
				2.457,
				1.674,
				3.44,
				8.312,
				7.85,
				14.25,
				3.663,
				6.531,
				7.85,
				0.273,
				14.653,
				7.85
			},
			{
				0.737,
				0.884,
				1.844,
				4.61,
				9.442,
				30.549,
				6.915,
				5.335,
				3.227,
				7.469,
				57.026,
				23.605,
				97.759,
				11.016,
				44.806,
				23.605,
				0.442,
				44.063,
				23.605
			},
			{
				0.586,
				0.703,
				1.235,
				3.088,
				4.077,
				10.598,
				4.631,
				3.179,
				2.161,
				4.45,
				10.86,
				10.193,
				18.617,
				4.757,
				8.533,
				10.193,
				0.352,
				19.027,
				10.193
			},
			{
				1.238,
				1.485,
				3.098,
				7.745,
				15.863,
				51.322,
				11.617,
				8.962,
				5.421,
				12.547,
				95.804,
				39.657,
				164.235,
				18.507,
				75.274,
				39.657,
				0.743,
				74.027,
				39.657
			}
		};
		if (deviceType <= 2043)
		{
			if (deviceType == 2042)
			{
				return factorTable[0, ReliabilityCalculator.MapCodeToIndex(environmentCode)];
			}
			if (deviceType == 2043)
			{
				return factorTable[1, ReliabilityCalculator.MapCodeToIndex(environmentCode)];
			}
		}
		else
		{
			if (deviceType == 2044)
			{
				return factorTable[2, ReliabilityCalculator.MapCodeToIndex(environmentCode)];
			}
			if (deviceType == 2045)
			{
				return factorTable[3, ReliabilityCalculator.MapCodeToIndex(environmentCode)];
			}
		}
		return 0.0;
	}
}
