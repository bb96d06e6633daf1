/*
 * Picks tabulated values by nearest-key lookup, checks inputs against table ranges, evaluates a
 * few temperature and stress formulas, and routes part-type codes to per-type validation,
 * calculation and id-list methods. The three public dispatchers each set the shared static Enabled
 * flag from their mode or flag argument before choosing a handler by partType, so code reading
 * Enabled, such as GetFlagAsInt, sees the value from the latest dispatch. DispatchCalculate and
 * DispatchCalculateWithDoubles pass the caller's second id/reading set ahead of the first, so
 * handlers receive the two sets in swapped order. The lookup helpers snap to the nearest tabulated
 * key rather than blending neighbours, and clamp values outside a table to its end entries.
 */
using System;
using System.Collections.Generic;

internal partial class ReliabilityCalculator
{
	/// <summary>
	/// Returns the SecondValue of a single CurvePoint. The row comes from FindNearestIndex over
	/// rowKeys, and the column is the point nearest columnValue by FirstValue among that row's
	/// first segmentLengths[row] entries. table[row] must hold at least that many points, sorted
	/// ascending by FirstValue, and segmentLengths[row] must be at least 1.
	/// </summary>
	internal static double LookupStructValue(int rowCount, double[] rowKeys, int[] segmentLengths, CurvePoint[][] table, double rowValue, double columnValue)
	{
		int row = 0;
		int count = 0;
		int column = 0;
		// FindNearestIndex chooses the row, and its result must be a valid index into both
		// segmentLengths and table.
		row = FindNearestIndex(rowCount, rowKeys, rowValue);
		count = segmentLengths[row];
		// Values below the first key clamp to the first point, and values above the last key clamp
		// to the last point; nothing is extrapolated.
		if (columnValue < table[row][0].FirstValue)
		{
			column = 0;
		}
		else if (columnValue > table[row][count - 1].FirstValue)
		{
			column = count - 1;
		}
		else
		{
			// The loop has no break, so a columnValue exactly on an inner key matches both
			// neighbouring intervals; each of them selects that same key, so the result does not
			// change. If columnValue is NaN every comparison fails, no interval matches, and
			// column keeps its initial 0.
			for (int i = 0; i < count - 1; i++)
			{
				if (!(columnValue >= table[row][i].FirstValue) || !(columnValue <= table[row][i + 1].FirstValue))
				{
					continue;
				}
				// The relative position inside the interval decides the column. With keys 10 and
				// 20, a value of 15 gives 0.5 and stays on index i, while 16 gives 0.6 and moves
				// to i+1, so ties go to the lower key.
				if ((columnValue - table[row][i].FirstValue) / (table[row][i + 1].FirstValue - table[row][i].FirstValue) <= 0.5)
				{
					column = i;
				}
				else
				{
					column = i + 1;
				}
			}
		}
		return table[row][column].SecondValue;
	}

	/// <summary>
	/// Snaps value to the nearest of the first count points, which must be sorted ascending by
	/// FirstValue, and returns that point's SecondValue. No blending between points happens, so
	/// every return is one stored SecondValue.
	/// </summary>
	private static double InterpolateNearest(int count, ref CurvePoint[] table, double value)
	{
		// A value below the first key returns the first point's value at once.
		if (value < table[0].FirstValue)
		{
			return table[0].SecondValue;
		}
		int i;
		// The loop stops at the first interval that contains value, so a value on a shared inner
		// key uses the lower interval; the 0.5 test then returns that key's own value anyway.
		for (i = 0; i < count - 1; i++)
		{
			if (value >= table[i].FirstValue && value <= table[i + 1].FirstValue)
			{
				break;
			}
		}
		// Reaching count-1 means no interval matched: the value is above the last key, or it is
		// NaN, and both cases return the last point. With count 1 the loop never runs, and any
		// value not below the first key returns that first point.
		if (i == count - 1)
		{
			return table[count - 1].SecondValue;
		}
		// Same ratio rule as LookupStructValue: with keys 0 and 100, a value of 50 gives 0.5 and
		// returns the lower point, while 51 returns the upper one.
		if ((value - table[i].FirstValue) / (table[i + 1].FirstValue - table[i].FirstValue) <= 0.5)
		{
			return table[i].SecondValue;
		}
		return table[i + 1].SecondValue;
	}

	/// <summary>
	/// Returns SuccessCode when value lies within the inclusive span from the first to the last
	/// FirstValue of the first count table points. Otherwise it builds the text "name is outside
	/// valid range of low to high." into message and returns ErrorCode.
	/// </summary>
	private static int ValidateRangeFromTable(int count, ref CurvePoint[] table, double value, string name, string message)
	{
		if (value >= table[0].FirstValue && value <= table[count - 1].FirstValue)
		{
			return SuccessCode;
		}
		if (table[0].FirstValue == Math.Floor(table[0].FirstValue) && table[count - 1].FirstValue == Math.Floor(table[count - 1].FirstValue))
		{
			object[] parts = new object[6]
			{
				name,
				" is outside valid range of ",
				table[0].FirstValue,
				" to ",
				null,
				null
			};
			parts[4] = table[count - 1].FirstValue;
			parts[5] = ".";
			message = string.Concat(parts);
		}
		else
		{
			object[] parts = new object[6]
			{
				name,
				" is outside valid range of ",
				table[0].FirstValue,
				" to ",
				null,
				null
			};
			parts[4] = table[count - 1].FirstValue;
			parts[5] = ".";
			message = string.Concat(parts);
		}
		return ErrorCode;
	}

	/// <summary>
	/// In mode 1 the fraction is the share of the 25 to 175 span (150 wide) covered from
	/// startTemperature up to the smaller of endTemperature and 175; any other mode uses a fraction
	/// of 1. The result is fraction * value / divisor. Example: start 55 and end 200 give
	/// (175-55)/150 = 0.8, so value 10 with divisor 4 returns 2.0. A startTemperature below 25
	/// matches none of the four cases and yields 0, and a zero divisor gives infinity or NaN under
	/// double arithmetic.
	/// </summary>
	private static double ComputeWeightedFraction(int mode, double startTemperature, double endTemperature, double value, double divisor)
	{
		double fraction = 0.0;
		if (mode == 1)
		{
			if (startTemperature == 25.0 && endTemperature >= 175.0)
			{
				fraction = 1.0;
			}
			else if (startTemperature > 25.0 && endTemperature >= 175.0)
			{
				fraction = (175.0 - startTemperature) / 150.0;
			}
			else if (startTemperature == 25.0 && endTemperature < 175.0)
			{
				fraction = (endTemperature - 25.0) / 150.0;
			}
			else if (startTemperature > 25.0 && endTemperature < 175.0)
			{
				fraction = (endTemperature - startTemperature) / 150.0;
			}
		}
		else
		{
			fraction = 1.0;
		}
		return fraction * value / divisor;
	}

	/// <summary>
	/// Applies the same 25 to 175 covered-fraction rule as ComputeWeightedFraction to
	/// firstValue/baseValue + secondValue*(2*baseValue - otherValue)/(otherValue*baseValue).
	/// Example: fraction 1, firstValue 2, secondValue 3, baseValue 4 and otherValue 2 give 0.5 +
	/// 3*(6/8) = 2.75. baseValue and otherValue must be non-zero for a finite result.
	/// </summary>
	private static double ComputeWeightedFractionAdvanced(int mode, double startTemperature, double endTemperature, double firstValue, double secondValue, double baseValue, double otherValue)
	{
		double fraction = 0.0;
		if (mode == 1)
		{
			if (startTemperature == 25.0 && endTemperature >= 175.0)
			{
				fraction = 1.0;
			}
			else if (startTemperature > 25.0 && endTemperature >= 175.0)
			{
				fraction = (175.0 - startTemperature) / 150.0;
			}
			else if (startTemperature == 25.0 && endTemperature < 175.0)
			{
				fraction = (endTemperature - 25.0) / 150.0;
			}
			else if (startTemperature > 25.0 && endTemperature < 175.0)
			{
				fraction = (endTemperature - startTemperature) / 150.0;
			}
		}
		else
		{
			fraction = 1.0;
		}
		return fraction * (firstValue / baseValue + secondValue * ((2.0 * baseValue - otherValue) / (otherValue * baseValue)));
	}

	/// <summary>
	/// In mode 1, a limit below 175 raises temperature by the gap, so temperature 60 with limit 150
	/// returns 85. Any other mode, or a limit of 175 or more, returns temperature unchanged.
	/// </summary>
	private static double AdjustByThreshold(int mode, double temperature, double limit)
	{
		double adjusted = temperature;
		if (mode == 1 && limit < 175.0)
		{
			adjusted = temperature + (175.0 - limit);
		}
		return adjusted;
	}

	/// <summary>
	/// Adds 273 to temperature and then stressFactor * stress to get T, and returns baseRate *
	/// e^(activation / T) * e^((T / reference)^exponent). Example: temperature 27 with stress 0
	/// gives T = 300, and with activation -600, reference 300 and exponent 2 the result is baseRate
	/// * e^-2 * e^1 = baseRate * e^-1. A T of zero divides by zero, and large exponents overflow to
	/// infinity.
	/// </summary>
	private static double ComputeExpRate(double temperature, double baseRate, double activation, double stressFactor, double reference, double exponent, double stress)
	{
		double first = activation / (temperature + 273.0 + stressFactor * stress);
		double second = (temperature + 273.0 + stressFactor * stress) / reference;
		second = Math.Pow(second, exponent);
		return baseRate * Math.Exp(first) * Math.Exp(second);
	}

	/// <summary>
	/// Validates a row/column pair. The row must lie between lowerBound and the last row key, and
	/// the column is checked against the first and last column keys only after the row passes. A
	/// bad row is reported in preference to a bad column, so the caller sees one message at a time,
	/// and message is written only on failure.
	/// </summary>
	private static int ValidateRangeDouble(double lowerBound, int rowCount, ref double[] rowKeys, int columnCount, ref double[] columnKeys, double rowValue, double columnValue, string rowName, string columnName, ref string message)
	{
		// The lower row bound is the lowerBound argument rather than rowKeys[0], and both ends are
		// inclusive. Example: with lowerBound 0 and a last row key of 150, a row value of 150
		// passes and 150.1 fails.
		if (rowValue >= lowerBound && rowValue <= rowKeys[rowCount - 1])
		{
			if (columnValue >= columnKeys[0] && columnValue <= columnKeys[columnCount - 1])
			{
				return SuccessCode;
			}
			if (columnKeys[0] == Math.Floor(columnKeys[0]) && columnKeys[columnCount - 1] == Math.Floor(columnKeys[columnCount - 1]))
			{
				object[] parts = new object[6]
				{
					columnName,
					" is outside valid range of ",
					columnKeys[0],
					" to ",
					null,
					null
				};
				parts[4] = columnKeys[columnCount - 1];
				parts[5] = ".";
				message = string.Concat(parts);
			}
			else
			{
				object[] parts = new object[6]
				{
					columnName,
					" is outside valid range of ",
					columnKeys[0],
					" to ",
					null,
					null
				};
				parts[4] = columnKeys[columnCount - 1];
				parts[5] = ".";
				message = string.Concat(parts);
			}
			return ErrorCode;
		}
		if (lowerBound == Math.Floor(lowerBound) && rowKeys[rowCount - 1] == Math.Floor(rowKeys[rowCount - 1]))
		{
			object[] parts = new object[6]
			{
				rowName,
				" is outside valid range of ",
				lowerBound,
				" to ",
				null,
				null
			};
			parts[4] = rowKeys[rowCount - 1];
			parts[5] = ".";
			message = string.Concat(parts);
		}
		else
		{
			object[] parts = new object[6]
			{
				rowName,
				" is outside valid range of ",
				lowerBound,
				" to ",
				null,
				null
			};
			parts[4] = rowKeys[rowCount - 1];
			parts[5] = ".";
			message = string.Concat(parts);
		}
		return ErrorCode;
	}

	/// <summary>
	/// Checks the row range the same way as ValidateRangeDouble. For a row in range, the nearest
	/// row's segment supplies only an upper bound for columnValue, taken from its last valid point.
	/// A column is rejected only when it exceeds that bound by more than 1E-07, so 100.00000005
	/// against 100 passes. No lower bound is enforced, and the message always reports 0 as the
	/// lower end.
	/// </summary>
	private static int ValidateRangeWithSegment(double lowerBound, int rowCount, double[] rowKeys, int[] segmentLengths, CurvePoint[][] table, double rowValue, double columnValue, string rowName, string columnName, ref string message)
	{
		if (rowValue >= lowerBound && rowValue <= rowKeys[rowCount - 1])
		{
			// Makes the same FindNearestIndex row choice as LookupStructValue with these
			// arguments, so the limit checked belongs to the row whose points that lookup would
			// read.
			int row = FindNearestIndex(rowCount, rowKeys, rowValue);
			CurvePoint[] segment = table[row];
			double upper = segment[segmentLengths[row] - 1].FirstValue;
			if (columnValue > upper && columnValue - upper > 1E-07)
			{
				message = columnName + " is outside valid range of " + 0.0 + " to " + upper + ".";
				return ErrorCode;
			}
			return SuccessCode;
		}
		message = rowName + " is outside valid range of " + lowerBound + " to " + rowKeys[rowCount - 1] + ".";
		return ErrorCode;
	}

	/// <summary>
	/// Exposes the shared Enabled flag as 1 or 0; its value is whatever the latest dispatcher call
	/// set.
	/// </summary>
	private static int GetFlagAsInt()
	{
		if (Enabled)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Walks the Indices of the CodeRegistry entry for partType and returns the position of each
	/// kept value within the first count entries of ids. A value absent from ids adds -1 rather
	/// than being skipped, so callers must handle -1 entries, and duplicates in Indices produce
	/// duplicate positions.
	/// </summary>
	private static List<int> CollectMappedIds(int partType, int count, int[] ids, int excluded)
	{
		List<int> list = new List<int>();
		ScenarioData scenario = CodeRegistry.Components[partType];
		for (int i = 0; i < scenario.Indices.Count; i++)
		{
			// Values 0 and 4 and the excluded value are filtered out; all other values, negatives
			// included, are kept.
			if (scenario.Indices[i] != 0 && scenario.Indices[i] != 4 && scenario.Indices[i] != excluded)
			{
				int id = scenario.Indices[i];
				list.Add(IndexOfValue(count, ids, id));
			}
		}
		return list;
	}

	/// <summary>
	/// Accepts only the listed part types as children of a hybrid. Any other type sets message to
	/// that type's CodeRegistry Notes text followed by " not allowed as the child of a hybrid."
	/// </summary>
	private static int ValidateHybridChild(int partType, ref string message)
	{
		int result = ErrorCode;
		switch (partType)
		{
		case 238:
		case 239:
		case 240:
		case 241:
		case 242:
		case 243:
		case 245:
		case 246:
		case 247:
		case 248:
		case 254:
		case 233:
		case 234:
		case 235:
		case 236:
		case 218:
		case 219:
		case 220:
		case 221:
			result = SuccessCode;
			break;
		}
		if (result != 1)
		{
			message = CodeRegistry.Components[partType].Notes + " not allowed as the child of a hybrid.";
		}
		return result;
	}

	/// <summary>
	/// Maps the contiguous codes 1746 to 1760 onto 0 to 14. Codes 1761, 1762 and 1764 go to 16, 17
	/// and 18, while 1763 takes 15, so that block does not follow code order. Every other code
	/// returns -1, which callers must check before using the result as an index.
	/// </summary>
	private static int MapCodeToIndex(int code)
	{
		switch (code)
		{
		default:
			return -1;
		case 1761:
			return 16;
		case 1762:
			return 17;
		case 1763:
			return 15;
		case 1764:
			return 18;
		case 1746:
			return 0;
		case 1747:
			return 1;
		case 1748:
			return 2;
		case 1749:
			return 3;
		case 1750:
			return 4;
		case 1751:
			return 5;
		case 1752:
			return 6;
		case 1753:
			return 7;
		case 1754:
			return 8;
		case 1755:
			return 9;
		case 1756:
			return 10;
		case 1757:
			return 11;
		case 1758:
			return 12;
		case 1759:
			return 13;
		case 1760:
			return 14;
		}
	}

	/// <summary>
	/// Returns baseValue + step*factor + offset, and baseValue is passed by ref but only read. The
	/// product step*factor is formed in int arithmetic before conversion to double, so in an
	/// unchecked context a product beyond the int range wraps first. Example: base 1.5, factor 3,
	/// step 2 and offset 4 give 1.5 + 6 + 4 = 11.5.
	/// </summary>
	private static double ComputeLinear(int factor, ref double baseValue, int offset, int step)
	{
		return baseValue + (double)(step * factor) + (double)offset;
	}

	/// <summary>
	/// Nearest-key lookup in a rectangular table. firstValue picks an index through
	/// FindNearestIndex over firstKeys, secondValue picks one by the same clamp-and-0.5 rule as
	/// LookupStructValue, and the cell is read as table[second, first]. The array's first dimension
	/// therefore follows secondKeys and its second follows firstKeys.
	/// </summary>
	private static double LookupTable2D(int firstCount, ref double[] firstKeys, int secondCount, ref double[] secondKeys, double[,] table, double firstValue, double secondValue)
	{
		int first = 0;
		int second = 0;
		// This preset survives only when secondValue is NaN: every comparison fails, no interval
		// matches, and the last index is used. LookupStructValue falls back to index 0 in the same
		// case.
		second = secondCount - 1;
		first = FindNearestIndex(firstCount, firstKeys, firstValue);
		if (secondValue < secondKeys[0])
		{
			second = 0;
		}
		else if (secondValue > secondKeys[secondCount - 1])
		{
			second = secondCount - 1;
		}
		else
		{
			for (int i = 0; i < secondCount - 1; i++)
			{
				if (secondValue >= secondKeys[i] && secondValue <= secondKeys[i + 1])
				{
					if ((secondValue - secondKeys[i]) / (secondKeys[i + 1] - secondKeys[i]) <= 0.5)
					{
						second = i;
					}
					else
					{
						second = i + 1;
					}
				}
			}
		}
		return table[second, first];
	}

	/// <summary>
	/// Searches the first set and then the second, and returns the Level of the first match, so a
	/// match in the first set hides the same id in the second. A return of -1 means the id is in
	/// neither set, which cannot be told apart from a stored Level of -1.
	/// </summary>
	private static int FindIntValue(int firstCount, int[] firstIds, Reading[] firstReadings, int secondCount, int[] secondIds, Reading[] secondReadings, int id)
	{
		int i;
		for (i = 0; i < firstCount; i++)
		{
			if (firstIds[i] == id)
			{
				return firstReadings[i].Level;
			}
		}
		for (i = 0; i < secondCount; i++)
		{
			if (secondIds[i] == id)
			{
				return secondReadings[i].Level;
			}
		}
		return -1;
	}

	/// <summary>
	/// Performs the same search as FindIntValue in the opposite priority: the second set is checked
	/// first and wins on duplicates. It returns the Weight, with 0.0 for a missing id, which cannot
	/// be told apart from a stored zero.
	/// </summary>
	private static double FindDoubleValue(int firstCount, int[] firstIds, Reading[] firstReadings, int secondCount, int[] secondIds, Reading[] secondReadings, int id)
	{
		int i;
		// The empty loop body only advances i; afterwards i equal to secondCount means there was
		// no match.
		for (i = 0; i < secondCount && secondIds[i] != id; i++)
		{
		}
		if (i < secondCount)
		{
			return secondReadings[i].Weight;
		}
		for (i = 0; i < firstCount; i++)
		{
			if (firstIds[i] == id)
			{
				return firstReadings[i].Weight;
			}
		}
		return 0.0;
	}

	/// <summary>
	/// Writes value at the first position whose key equals key. Later duplicates keep their old
	/// values, an absent key changes nothing, and keys and values must be index-aligned with at
	/// least count entries.
	/// </summary>
	private static void SetValueForKey(int count, int[] keys, double[] values, int key, double value)
	{
		for (int i = 0; i < count; i++)
		{
			if (keys[i] == key)
			{
				values[i] = value;
				break;
			}
		}
	}

	/// <summary>
	/// Linear search over the first count entries that returns the first matching index, or -1 when
	/// none matches.
	/// </summary>
	private static int IndexOfValue(int count, int[] values, int value)
	{
		for (int i = 0; i < count; i++)
		{
			if (values[i] == value)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Sets the shared Enabled flag from mode (true only for 1), then runs the validation handler
	/// for partType and returns its result. Every handler gets the caller's second id/reading set
	/// before the first. Part types 233 to 236 and 260 share CalculatePartsCount, and a partType
	/// with no branch returns 1 without touching message.
	/// </summary>
	public static int DispatchCalculate(int mode, int partType, int firstCount, int[] firstIds, Reading[] firstReadings, int secondCount, int[] secondIds, Reading[] secondReadings, ref string message)
	{
		// Enabled is set before the handler runs, so code that reads it during the call sees this
		// mode. As a static it is shared by every caller.
		if (mode == 1)
		{
			Enabled = true;
		}
		else
		{
			Enabled = false;
		}
		if (partType == 218)
		{
			return ValidateParameters(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 219)
		{
			return ValidateInputs(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 220)
		{
			return ValidateAmbient(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 221)
		{
			return CheckInsulationTemperature(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 222)
		{
			return ValidateOperatingConditions(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 223)
		{
			return ValidateRatedCurrent(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 224)
		{
			return ValidatePins(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 225)
		{
			return ValidateProcessCode(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 226)
		{
			return ValidateRecord(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 227)
		{
			return ValidateRoute(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 228)
		{
			return CheckPartPresence(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 229)
		{
			return ValidateStatus(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 230)
		{
			return CheckSettings(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 253)
		{
			return ValidateFrequencyLimit(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 231)
		{
			return ValidateDeviceSelection(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 232)
		{
			return CheckRatedVoltage(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		// Part types 233 to 236 and 260 reach the same handler, which receives partType to tell
		// them apart.
		if (partType == 233 || partType == 234 || partType == 235 || partType == 236)
		{
			return CalculatePartsCount(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 260)
		{
			return CalculatePartsCount(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 238)
		{
			return ValidateTemperatureLimits(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 239)
		{
			return ValidateOperatingLimits(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 240)
		{
			return ValidateTemperatureRange(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 241)
		{
			return ValidateOperatingLimits2(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 242)
		{
			return ValidateTemperatureRange2(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 243)
		{
			return ValidateElectricalStress(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 237)
		{
			return ValidateUnsupportedModel(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 245)
		{
			return ValidateTemperatures(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 246)
		{
			return ValidateTemperatureLimit2(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 247)
		{
			return ValidateTemperatureInputs(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 248)
		{
			return CheckTemperatureAndStress(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 249)
		{
			return ValidateTemperatureLimit(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 250)
		{
			return ValidatePartsCountInputs(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 251)
		{
			return ValidateFrequency(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 252)
		{
			return CheckFrequencyAndPower(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 244)
		{
			return ValidateTemperatureLimits2(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 255)
		{
			return ValidateStyleEnvironment(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 258)
		{
			return CheckPartValid(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 259)
		{
			return ValidateUnsupportedStress(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 257)
		{
			return CheckNoRestrictions(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		if (partType == 256)
		{
			return ValidateEnvironmentOnly(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, ref message);
		}
		return 1;
	}

	/// <summary>
	/// Calculation counterpart of DispatchCalculate, with the same Enabled setting, the same
	/// swapped order of the two input sets and the same parts-count grouping. failureRate and
	/// outputValues are handed to the chosen handler to fill. extraValue is cleared to 0 and not
	/// otherwise set in this method, and an unmatched partType returns 0 with failureRate and
	/// outputValues untouched.
	/// </summary>
	public static int DispatchCalculateWithDoubles(int mode, int partType, int firstCount, int[] firstIds, Reading[] firstReadings, int secondCount, int[] secondIds, Reading[] secondReadings, int outputCount, int[] outputIds, ref double failureRate, double[] outputValues, ref double extraValue, ref PartInputs inputs)
	{
		if (mode == 1)
		{
			Enabled = true;
		}
		else
		{
			Enabled = false;
		}
		extraValue = 0.0;
		if (partType == 218)
		{
			return CalculateChipFailureRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 219)
		{
			return CalculateExhaustEmission(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 220)
		{
			return CalculateReverseRecoveryLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 221)
		{
			return ComputeFailureRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 222)
		{
			return CalculateHybridFailureRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 223)
		{
			return ComputeModuleLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 224)
		{
			return CalculateCurrentRating(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 225)
		{
			return CalculateParticulateEmission(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 226)
		{
			return CalculateGasEmission(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 227)
		{
			return CalculateEvaporativeEmission(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 228)
		{
			return ComputeCeramicRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 229)
		{
			return CalculateCrankcaseEmission(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 230)
		{
			return CalculateTerminalRating(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 253)
		{
			return CalculateLoadhailerOutput(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 231)
		{
			return CalculateConductionLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 232)
		{
			return ComputeCapacitorFailureRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 233 || partType == 234 || partType == 235 || partType == 236)
		{
			return CalculatePartsCountRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 260)
		{
			return CalculatePartsCountRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 238)
		{
			return CalculateSwitchingLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 239)
		{
			return CalculateStyleOutput(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 240)
		{
			return CalculateCyclingRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 241)
		{
			return CalculateAlternateFailureRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 242)
		{
			return ComputeQuaternaryLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 243)
		{
			return ComputeSecondaryLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 237)
		{
			return CalculateFixedRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 245)
		{
			return CalculateFailureRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 246)
		{
			return ComputeQuinaryLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 247)
		{
			return ComputePulsedOutputPower(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 248)
		{
			return CalculateMicrocircuitRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 249)
		{
			return CalculateGenericOutput(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 250)
		{
			return ComputeOutputPower(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 251)
		{
			return ComputeTertiaryLoss(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 252)
		{
			return ComputeMicrowaveRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		// Part types 244 and 257 also take an Adjustment built from inputs: Tolerance becomes
		// Step, Group becomes MaxIndex and ModeCode becomes MinIndex. A new Adjustment is created
		// for each call, and inputs itself is only read here.
		if (partType == 244)
		{
			Adjustment adjustment = new Adjustment
			{
				Step = inputs.Tolerance,
				MaxIndex = inputs.Group,
				MinIndex = inputs.ModeCode
			};
			return CalculateOverallFailureRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues, ref adjustment);
		}
		if (partType == 255)
		{
			return ComputeSimpleRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 258)
		{
			return ComputeConstantRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 259)
		{
			return CalculateVariableRate(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		if (partType == 257)
		{
			Adjustment adjustment = new Adjustment
			{
				Step = inputs.Tolerance,
				MaxIndex = inputs.Group,
				MinIndex = inputs.ModeCode
			};
			return CalculateSpecialEmission(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues, ref adjustment);
		}
		if (partType == 256)
		{
			return CalculateBellOutput(mode, partType, secondCount, secondIds, secondReadings, firstCount, firstIds, firstReadings, outputCount, outputIds, ref failureRate, outputValues);
		}
		return 0;
	}

	/// <summary>
	/// Returns the id list from the handler for partType, after setting Enabled directly from the
	/// enabled argument. Unlike the other dispatchers it passes one id/reading set and no mode, and
	/// only the parts-count group (233 to 236 and 260) also receives partType. A partType with no
	/// branch, which here includes 255, gets the new empty list.
	/// </summary>
	public static List<int> SelectIdList(bool enabled, int partType, int count, int[] ids, Reading[] readings)
	{
		Enabled = enabled;
		List<int> list = new List<int>();
		if (partType == 218)
		{
			return GetRequiredParameterCodes(count, ids, readings);
		}
		if (partType == 219)
		{
			return ListSpeciesCodes(count, ids, readings);
		}
		if (partType == 220)
		{
			return GetValidationCodes(count, ids, readings);
		}
		if (partType == 221)
		{
			return BuildPartAttributeList(count, ids, readings);
		}
		if (partType == 222)
		{
			return GetApplicableParameterIds(count, ids, readings);
		}
		if (partType == 223)
		{
			return GetCurrentModeParameterIds(count, ids, readings);
		}
		if (partType == 224)
		{
			return GetAmbientCodes(count, ids, readings);
		}
		if (partType == 225)
		{
			return GetChipDemandCodes(count, ids, readings);
		}
		if (partType == 226)
		{
			return EmptyTargetList(count, ids, readings);
		}
		if (partType == 227)
		{
			return EmptySourceList(count, ids, readings);
		}
		if (partType == 228)
		{
			return CreateEmptyAttributeList(count, ids, readings);
		}
		if (partType == 229)
		{
			return EmptyLinkList(count, ids, readings);
		}
		if (partType == 230)
		{
			return GetSelectedCodes(count, ids, readings);
		}
		if (partType == 253)
		{
			return GetFrequencyDependencies(count, ids, readings);
		}
		if (partType == 231)
		{
			return CreateEmptyIntList(count, ids, readings);
		}
		if (partType == 232)
		{
			return CreateEmptyPartList(count, ids, readings);
		}
		if (partType == 233 || partType == 234 || partType == 235 || partType == 236)
		{
			return GetPartsCountParameterIds(partType, count, ids, readings);
		}
		if (partType == 260)
		{
			return GetPartsCountParameterIds(partType, count, ids, readings);
		}
		if (partType == 238)
		{
			return BuildRequiredParameterIds(count, ids, readings);
		}
		if (partType == 239)
		{
			return GetRequiredParameters(count, ids, readings);
		}
		if (partType == 240)
		{
			return GetStressParameterIds(count, ids, readings);
		}
		if (partType == 241)
		{
			return GetAlternateParameterCodes(count, ids, readings);
		}
		if (partType == 242)
		{
			return GetQuaternaryParameterIds(count, ids, readings);
		}
		if (partType == 243)
		{
			return GetSecondaryParameterIds(count, ids, readings);
		}
		if (partType == 237)
		{
			return GetEmptyParameterIds(count, ids, readings);
		}
		if (partType == 245)
		{
			return GetRequiredParameterCodes2(count, ids, readings);
		}
		if (partType == 246)
		{
			return GetQuinaryParameterIds(count, ids, readings);
		}
		if (partType == 247)
		{
			return GetPulsedInputIdentifiers(count, ids, readings);
		}
		if (partType == 248)
		{
			return GetParameterCodes(count, ids, readings);
		}
		if (partType == 249)
		{
			return GetConditionalInputs(count, ids, readings);
		}
		if (partType == 250)
		{
			return GetInputIdentifiers(count, ids, readings);
		}
		if (partType == 251)
		{
			return GetTertiaryParameterIds(count, ids, readings);
		}
		if (partType == 252)
		{
			return BuildMicrowaveAttributeList(count, ids, readings);
		}
		if (partType == 244)
		{
			return GetTemperatureParameterCodes(count, ids, readings);
		}
		if (partType == 258)
		{
			return BuildResistorAttributeList(count, ids, readings);
		}
		if (partType == 259)
		{
			return GetRequiredStressParameters(count, ids, readings);
		}
		if (partType == 257)
		{
			return EmptyCodeList(count, ids, readings);
		}
		if (partType == 256)
		{
			return GetNoOptions(count, ids, readings);
		}
		return list;
	}
}
