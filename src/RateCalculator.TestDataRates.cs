/*
 * Computes a failure rate from readings keyed by integer parameter codes, and picks out reading
 * positions from the same kind of parallel code and reading arrays. EvaluateArrheniusRate pulls
 * values out of those arrays and gets a base rate in one of three ways: taken directly, derived
 * from test data through LookupTable, or taken from a reference rate. It then scales that rate by
 * an exponential temperature factor. LookupTable is shared static state that InitializeLookupTable
 * must fill before test-derived rates are computed; until then every in-range lookup yields 0.
 * CollectOperandIndices and CollectCompanionIndices return positions selected by method, switch
 * and mode readings.
 */
using System;
using System.Collections.Generic;
internal partial class RateCalculator
{
	
	public static double Scale = 0;
	
	/// <summary>
	/// Rows are chosen by confidence code minus 1077 and columns by failure count, 0 to 10; only
	/// InitializeLookupTable writes it.
	/// </summary>
	public static double[,] LookupTable = new double[4, 11];
	
	/// <summary>
	/// Maps the shared Environment code to a value; codes 230 to 243 each have an entry, and any
	/// other code keeps the default of 1.
	/// </summary>
	private static double GetActivationEnergy()
	{
			double result = 1;
			switch (RateCalculator.Environment) {
				case 236:
					result = 1;
					break;
				case 237:
					result = 6;
					break;
				case 238:
					result = 9;
					break;
				case 241:
					result = 9;
					break;
				case 242:
					result = 19;
					break;
				case 230:
					result = 13;
					break;
				case 231:
					result = 29;
					break;
				case 233:
					result = 20;
					break;
				case 234:
					result = 43;
					break;
				case 232:
					result = 24;
					break;
				case 243:
					result = 0.5;
					break;
				case 239:
					result = 14;
					break;
				case 240:
					result = 32;
					break;
				case 235:
					result = 320;
					break;
			}
			return result;
	}
	
	/// <summary>
	/// Always returns 1 and delivers its result through rate; factors is written only on the
	/// temperature-scaled path, and only at positions whose factor code is 175 or 176.
	/// </summary>
	public static int EvaluateArrheniusRate(int modelCode, int parameterCount, int[] parameterCodes, Reading[] readings, int factorCount, int[] factorCodes, ref double rate, double[] factors)
	{
			int quantity = 0;
			double baseRate = 0;
			int confidenceCode = 0;
			int failureCount = 0;
			int hoursMode = 0;
			int sampleCount = 0;
			double hoursPerSample = 0;
			double deviceHours = 0;
			double testTemperature = 0;
			double testThermalFactor = 0;
			double power = 0;
			double useTemperature = 0;
			double useThermalFactor = 0;
			double activationEnergy = 0;
			double referenceTemperature = 0;
			double testKelvin = 0;
			// parameterCodes and readings are parallel, so readings needs at least parameterCount
			// entries; a code that repeats keeps its last reading and a missing one stays 0.
			for (int i = 0; i < parameterCount; i++) {
				if (parameterCodes[i] == 537) {
					useTemperature = readings[i].Weight;
				}
				if (parameterCodes[i] == 541) {
					testTemperature = readings[i].Weight;
				}
				if (parameterCodes[i] == 550) {
					referenceTemperature = readings[i].Weight;
				}
				if (parameterCodes[i] == 549) {
					baseRate = readings[i].Weight;
				}
				if (parameterCodes[i] == 538) {
					useThermalFactor = readings[i].Weight;
				}
				if (parameterCodes[i] == 542) {
					testThermalFactor = readings[i].Weight;
				}
				if (parameterCodes[i] == 539) {
					power = readings[i].Weight;
				}
				if (parameterCodes[i] == 540) {
					activationEnergy = readings[i].Weight;
				}
				if (parameterCodes[i] == 545) {
					hoursPerSample = readings[i].Weight;
				}
				if (parameterCodes[i] == 548) {
					deviceHours = readings[i].Weight;
				}
				if (parameterCodes[i] == 546) {
					confidenceCode = readings[i].Level;
				}
				if (parameterCodes[i] == 543) {
					sampleCount = readings[i].Level;
				}
				if (parameterCodes[i] == 544) {
					failureCount = readings[i].Level;
				}
				if (parameterCodes[i] == 547) {
					hoursMode = readings[i].Level;
				}
				if (parameterCodes[i] == 0) {
					quantity = readings[i].Level;
				}
			}
			// Models 157 to 159 ignore any quantity reading (code 0) and count as a single unit.
			if (modelCode == 157 || modelCode == 158 || modelCode == 159) {
				quantity = 1;
			}
			// Models 160, 154 and 157 take the base rate as given with no temperature scaling and
			// drop to the plain product at the end.
			if (modelCode != 160 && modelCode != 154 && modelCode != 157) {
				bool fromTest = modelCode == 161 || modelCode == 155 || modelCode == 158;
				bool fromReference = modelCode == 162 || modelCode == 156 || modelCode == 159;
				if (fromTest) {
					// Confidence code 1077 selects row 0 and 1080 row 3; other codes fall outside
					// the table and make the lookup return 1.
					int confidenceRow = confidenceCode - 1077;
					double chiSquare = RateCalculator.LookupTableValue(failureCount, confidenceRow);
					// With hours mode 1081, device hours come from sample count times hours per
					// sample, for example 10 × 1000 = 10000; otherwise the code 548 reading is
					// used as is.
					if (hoursMode == 1081) {
						deviceHours = (double)sampleCount * hoursPerSample;
					}
					// Example: 0 failures at confidence 1077 gives 1.39, and 10000 device hours
					// gives 1.39 × 0.5 / 0.00001 = 69500.
					baseRate = chiSquare * 0.5 / (deviceHours * 0.000000001);
				} else if (fromReference) {
					// Dividing here and multiplying by the same constant when rate is set leaves a
					// reference base rate in its given units, scaled only by quantity and
					// acceleration.
					baseRate /= PhysicalConstants.FitToPerHour;
				}
				if (fromTest) {
					// Converts to kelvin after adding self-heating, thermal factor times power;
					// for example 25 + 10 × 2 + 273 = 318.
					testKelvin = testTemperature + testThermalFactor * power + 273;
				} else if (fromReference) {
					testKelvin = referenceTemperature + 273;
				}
				double useKelvin = useTemperature + useThermalFactor * power + 273;
				// When use and test temperatures are equal the exponent is 0 and acceleration is
				// 1; a hotter use temperature makes the exponent positive and the rate larger.
				double exponent = activationEnergy * (1 / testKelvin - 1 / useKelvin) / 0.0000862;
				double acceleration = Math.Exp(exponent);
				rate = quantity * (PhysicalConstants.FitToPerHour * baseRate * acceleration);
				// Reports the acceleration under factor code 175 and the unscaled rate under 176
				// so callers can show both parts.
				for (int j = 0; j < factorCount; j++) {
					if (factorCodes[j] == 175) {
						factors[j] = acceleration;
					}
					if (factorCodes[j] == 176) {
						factors[j] = PhysicalConstants.FitToPerHour * baseRate;
					}
				}
				return 1;
			}
			rate = quantity * baseRate;
			return 1;
	}
	
	/// <summary>
	/// Column is the failure count, so counts above 10 also fall back to 1.
	/// </summary>
	private static double LookupTableValue(int column, int row)
	{
			double result;
			int valid;
			// The validity check is called with mode 0, which tests only that row is not above 4.
			// Row 4 passes even though the table has 4 rows, so row and column are also checked
			// against the table bounds here, and an out-of-range index falls back to 1.
			if ((valid = RateCalculator.IsTableIndexValid(0, column, row)) == 0 || row < 0 || row >= LookupTable.GetLength(0) || column < 0 || column >= LookupTable.GetLength(1)) {
				result = 1;
			} else {
				result = LookupTable[row, column];
			}
			return result;
	}
	
	/// <summary>
	/// Modes 0 and 1 reject only rows above 4; mode 2 rejects only columns above 10; every other
	/// mode is accepted.
	/// </summary>
	private static int IsTableIndexValid(int mode, int column, int row)
	{
			if (mode != 0 && mode != 1) {
				if ((mode != 0 && mode != 2) || column <= 10) {
					return 1;
				}
				return 0;
			}
			if (row > 4) {
				return 0;
			}
			return 1;
	}
	
	/// <summary>
	/// Overwrites all 44 entries; values grow along each row and down each column, so more failures
	/// or a higher confidence row yield a larger base rate.
	/// </summary>
	public static void InitializeLookupTable()
	{
			RateCalculator.LookupTable[0, 0] = 1.39;
			RateCalculator.LookupTable[0, 1] = 3.36;
			RateCalculator.LookupTable[0, 2] = 5.35;
			RateCalculator.LookupTable[0, 3] = 7.34;
			RateCalculator.LookupTable[0, 4] = 9.34;
			RateCalculator.LookupTable[0, 5] = 11.34;
			RateCalculator.LookupTable[0, 6] = 13.34;
			RateCalculator.LookupTable[0, 7] = 15.34;
			RateCalculator.LookupTable[0, 8] = 17.34;
			RateCalculator.LookupTable[0, 9] = 19.34;
			RateCalculator.LookupTable[0, 10] = 21.34;
			RateCalculator.LookupTable[1, 0] = 1.83;
			RateCalculator.LookupTable[1, 1] = 4.04;
			RateCalculator.LookupTable[1, 2] = 6.21;
			RateCalculator.LookupTable[1, 3] = 8.35;
			RateCalculator.LookupTable[1, 4] = 10.47;
			RateCalculator.LookupTable[1, 5] = 12.58;
			RateCalculator.LookupTable[1, 6] = 14.69;
			RateCalculator.LookupTable[1, 7] = 16.78;
			RateCalculator.LookupTable[1, 8] = 18.87;
			RateCalculator.LookupTable[1, 9] = 20.95;
			RateCalculator.LookupTable[1, 10] = 23.03;
			RateCalculator.LookupTable[2, 0] = 4.61;
			RateCalculator.LookupTable[2, 1] = 7.78;
			RateCalculator.LookupTable[2, 2] = 10.64;
			RateCalculator.LookupTable[2, 3] = 13.36;
			RateCalculator.LookupTable[2, 4] = 15.99;
			RateCalculator.LookupTable[2, 5] = 18.55;
			RateCalculator.LookupTable[2, 6] = 21.06;
			RateCalculator.LookupTable[2, 7] = 23.54;
			RateCalculator.LookupTable[2, 8] = 25.99;
			RateCalculator.LookupTable[2, 9] = 28.41;
			RateCalculator.LookupTable[2, 10] = 30.81;
			RateCalculator.LookupTable[3, 0] = 5.99;
			RateCalculator.LookupTable[3, 1] = 9.49;
			RateCalculator.LookupTable[3, 2] = 12.59;
			RateCalculator.LookupTable[3, 3] = 15.51;
			RateCalculator.LookupTable[3, 4] = 18.31;
			RateCalculator.LookupTable[3, 5] = 21.03;
			RateCalculator.LookupTable[3, 6] = 23.68;
			RateCalculator.LookupTable[3, 7] = 26.3;
			RateCalculator.LookupTable[3, 8] = 28.87;
			RateCalculator.LookupTable[3, 9] = 31.41;
			RateCalculator.LookupTable[3, 10] = 33.92;
	}
	
	/// <summary>
	/// Returns positions into codes, not codes themselves, in the order the groups below append
	/// them; readings must be parallel to codes for at least count entries.
	/// </summary>
	public static List<int> CollectOperandIndices(RbdBlock block, FaultTreeModel model, int count, int[] codes, Reading[] readings)
	{
			List<int> list = new List<int>();
			bool sourceExcluded = false;
			// A source block of kind const_29 suppresses the code 95 entry further down.
			if (block.SourceIndex != -1) {
				RbdBlock source = model.GetPdBlock(block.SourceIndex);
				if (source.Kind == CodeRegistry.ComponentKind.const_29) {
					sourceExcluded = true;
				}
			}
			int methodIndex = -1;
			int method = -1;
			int firstIndex = -1;
			int thirdIndex = -1;
			int secondIndex = -1;
			int fourthIndex = -1;
			int fifthIndex = -1;
			int extraIndex = -1;
			int index;
			// If a code appears more than once, its last position is kept.
			for (index = 0; index < count; index++) {
				if (codes[index] == 51) {
					methodIndex = index;
				} else if (codes[index] != 5) {
					if (codes[index] == 49) {
						firstIndex = index;
					} else if (codes[index] == 54) {
						thirdIndex = index;
					} else if (codes[index] == 52) {
						secondIndex = index;
					}
				}
			}
			// Without a code 51 reading the method stays -1, so none of the method groups below
			// add anything.
			if (methodIndex != -1) {
				method = readings[methodIndex].Level;
			}
			for (index = 0; index < count; index++) {
				if (codes[index] == 101) {
					fourthIndex = index;
				} else if (codes[index] == 100) {
					fifthIndex = index;
				} else if (codes[index] == 95) {
					extraIndex = index;
				}
			}
			// Each method adds a fixed set of the found positions: 415 takes codes 49 and 52, 416
			// adds 101, 417 takes 52 and 101, 418 takes 52, 54, 101 and 100, 419 takes 52 and 54,
			// 420 takes 49, 54, 101 and 100.
			if (method == 415) {
				if (firstIndex != -1) {
					list.Add(firstIndex);
				}
				if (secondIndex != -1) {
					list.Add(secondIndex);
				}
			} else if (method == 416) {
				if (firstIndex != -1) {
					list.Add(firstIndex);
				}
				if (secondIndex != -1) {
					list.Add(secondIndex);
				}
				if (fourthIndex != -1) {
					list.Add(fourthIndex);
				}
			} else if (method == 417) {
				if (secondIndex != -1) {
					list.Add(secondIndex);
				}
				if (fourthIndex != -1) {
					list.Add(fourthIndex);
				}
			} else if (method == 418) {
				if (secondIndex != -1) {
					list.Add(secondIndex);
				}
				if (thirdIndex != -1) {
					list.Add(thirdIndex);
				}
				if (fourthIndex != -1) {
					list.Add(fourthIndex);
				}
				if (fifthIndex != -1) {
					list.Add(fifthIndex);
				}
			} else if (method == 419) {
				if (secondIndex != -1) {
					list.Add(secondIndex);
				}
				if (thirdIndex != -1) {
					list.Add(thirdIndex);
				}
			} else if (method == 420) {
				if (firstIndex != -1) {
					list.Add(firstIndex);
				}
				if (thirdIndex != -1) {
					list.Add(thirdIndex);
				}
				if (fourthIndex != -1) {
					list.Add(fourthIndex);
				}
				if (fifthIndex != -1) {
					list.Add(fifthIndex);
				}
			}
			// The code 95 entry is added only when present, not suppressed by the source block,
			// and the block is not a Connection.
			if (extraIndex != -1 && !sourceExcluded) {
				if (block.Kind != CodeRegistry.ComponentKind.Connection) {
					list.Add(extraIndex);
				}
			}
			int switchIndex = -1;
			int optionA = -1;
			int optionB = -1;
			int optionC = -1;
			int alternativeA = -1;
			int alternativeB = -1;
			int alternativeC = -1;
			for (index = 0; index < count; index++) {
				if (codes[index] == 365) {
					switchIndex = index;
				} else if (codes[index] == 6) {
					optionA = index;
				} else if (codes[index] == 7) {
					optionB = index;
				} else if (codes[index] == 8) {
					optionC = index;
				} else if (codes[index] == 366) {
					alternativeA = index;
				} else if (codes[index] == 368) {
					alternativeB = index;
				} else if (codes[index] == 54) {
					alternativeC = index;
				}
			}
			// Switch value 392 adds the alternative positions and any other value adds the option
			// positions, but each pair counts only when both its option and its alternative exist.
			if (switchIndex != -1) {
				int switchValue = readings[switchIndex].Level;
				if (switchValue == 392) {
					if (optionA != -1 && alternativeA != -1) {
						list.Add(alternativeA);
					}
					if (optionB != -1 && alternativeB != -1) {
						list.Add(alternativeB);
					}
					if (optionC != -1 && alternativeC != -1) {
						list.Add(alternativeC);
					}
				} else {
					if (optionA != -1 && alternativeA != -1) {
						list.Add(optionA);
					}
					if (optionB != -1 && alternativeB != -1) {
						list.Add(optionB);
					}
					if (optionC != -1 && alternativeC != -1) {
						list.Add(optionC);
					}
				}
			}
			int modeIndex = -1;
			int trailingIndex = -1;
			for (index = 0; index < count; index++) {
				if (codes[index] == 105) {
					modeIndex = index;
				}
				if (codes[index] == 56) {
					trailingIndex = index;
				}
			}
			bool skipTrailing = false;
			// Mode 327 or 336 drops the code 56 entry; without a mode reading it is added whenever
			// present.
			if (modeIndex != -1 && trailingIndex != -1) {
				int mode = readings[modeIndex].Level;
				if (mode == 327 || mode == 336) {
					skipTrailing = true;
				}
			}
			if (!skipTrailing && trailingIndex != -1) {
				list.Add(trailingIndex);
			}
			return list;
	}
	
	/// <summary>
	/// Lists the hours inputs that the chosen hours mode leaves aside: mode 1081, which multiplies
	/// samples by hours per sample, lists device hours; mode 1082 lists the two sample inputs. Any
	/// other mode lists every one present, and with no mode reading the list is empty.
	/// </summary>
	public static List<int> CollectCompanionIndices(int count, int[] codes, Reading[] readings)
	{
			List<int> list = new List<int>();
			int hoursMode = -1;
			int sampleCountIndex = -1;
			int hoursPerSampleIndex = -1;
			int deviceHoursIndex = -1;
			for (int index = 0; index < count; index++) {
				if (codes[index] == 547) {
					hoursMode = readings[index].Level;
				} else if (codes[index] == 543) {
					sampleCountIndex = index;
				} else if (codes[index] == 545) {
					hoursPerSampleIndex = index;
				} else if (codes[index] == 548) {
					deviceHoursIndex = index;
				}
			}
			// The sample pair is added only when both positions were found, never one without the
			// other.
			if (hoursMode != -1 && sampleCountIndex != -1 && hoursPerSampleIndex != -1 && hoursMode != 1081) {
				list.Add(sampleCountIndex);
				list.Add(hoursPerSampleIndex);
			}
			if (hoursMode != -1 && deviceHoursIndex != -1 && hoursMode != 1082) {
				list.Add(deviceHoursIndex);
			}
			return list;
	}
	
	private static double tempValueOne = 0;
	
	private static double ratioSumA = 0;
	
	private static double ratioSumB = 0;
}
