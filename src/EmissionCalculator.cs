/*
 * Computes a scaled result for a diagram block from coded input readings, using one formula family
 * per process code. CalculateByProcessCode sends codes 315 to 335 to a handler. Each handler scans
 * the global and option readings into locals by code, looks up table coefficients, then sums a
 * contribution over every component record of the project returned by
 * StartupManager.GetCurrentProject. The per-record terms come from shared helpers (evaporative
 * rate, vapor loss, exposure factor, attribute multiplier, speciation weight, temperature
 * correction). The sum is scaled by BaseScalingFactor, the code-0 multiplier, the project's
 * SyncRateX and, in all handlers but code 316, a ComputeControlFactor value, then written to
 * result and to outputs by output code. Many handlers also read settings from a source block of
 * kind const_316, and CollectRequiredInputIndices reports which inputs the current settings leave
 * unread.
 */
using System;
using System.Collections.Generic;

internal class EmissionCalculator
{
	/// <summary>
	/// Static multiplier that this class only reads. Every handler's result is proportional to it,
	/// including the SyncEnabledAlt extra amounts, so a value of 0 makes every result 0 apart from
	/// the Tolerance added by codes 316 and 323.
	/// </summary>
	public static double BaseScalingFactor;
	/// <summary>
	/// Ignores every argument, leaves message as passed and returns 1, the same value every handler
	/// below returns on completion.
	/// </summary>
	public static int NoOpCalculation(int componentIndex, int processCode, int globalCount, int[] globalCodes, Reading[] globalReadings, int optionCount, int[] optionCodes, Reading[] optionReadings, ref string message)
	{
		return 1;
	}
	/// <summary>
	/// Routes processCode to the handler for codes 315 through 335 and returns that handler's
	/// value, which is 1 for each of them. The handlers take the option arrays before the global
	/// arrays, the reverse of this method's own parameter order, and only codes 316 and 323 receive
	/// partInputs.
	/// </summary>
	public static int CalculateByProcessCode(int componentIndex, int processCode, int globalCount, int[] globalCodes, Reading[] globalReadings, int optionCount, int[] optionCodes, Reading[] optionReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block, PartInputs partInputs)
	{
		// secondary is cleared before dispatch, so it is 0 on every return, including the
		// unknown-code path; none of the handlers below assigns it again.
		secondary = 0.0;
		if (processCode == 316)
		{
			return CalculateForCode316(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block, partInputs);
		}
		if (processCode == 315)
		{
			return CalculateForCode315(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 317)
		{
			return CalculateForCode317(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 318)
		{
			return CalculateForCode318(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 319)
		{
			return CalculateForCode319(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 320)
		{
			return CalculateForCode320(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 321)
		{
			return CalculateForCode321(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 322)
		{
			return CalculateForCode322(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 323)
		{
			return CalculateForCode323(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block, partInputs);
		}
		if (processCode == 324)
		{
			return CalculateForCode324(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 325)
		{
			return CalculateForCode325(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 326)
		{
			return CalculateForCode326(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 327)
		{
			return CalculateForCode327(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 328)
		{
			return CalculateForCode328(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 329)
		{
			return CalculateForCode329(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 330)
		{
			return CalculateForCode330(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 331)
		{
			return CalculateForCode331(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 332)
		{
			return CalculateForCode332(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 333)
		{
			return CalculateForCode333(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 334)
		{
			return CalculateForCode334(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		if (processCode == 335)
		{
			return CalculateForCode335(processCode, optionCount, optionCodes, optionReadings, globalCount, globalCodes, globalReadings, outputCount, outputCodes, ref result, outputs, ref secondary, block);
		}
		// Unknown codes fall through to here: 0 marks that no handler ran, and result and outputs
		// are left exactly as the caller passed them.
		return 0;
	}
	/// <summary>
	/// Has three separate contributions, each summed over every component record. The first is
	/// driven by size and technology, the second by the configuration rows, the third by the flow
	/// and geometry inputs. partInputs.Tolerance is added after all scaling.
	/// </summary>
	private static int CalculateForCode316(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block, PartInputs partInputs)
	{
		// The handler reads this project's ComponentRecords twice, plus its SyncRateX and, through
		// CalculateTemperatureCorrection, its ImplementationStatuses; there is no source-block
		// lookup in this code.
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Code-0 global multiplier, 1 when no reading carries code 0. In this scan and every scan
		// below, a later reading with the same code overwrites an earlier one.
		int num = 1;
		int num2 = -1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
			else if (globalCodes[i] != 1166 && globalCodes[i] != 54 && globalCodes[i] != 1167 && globalCodes[i] != 1165 && globalCodes[i] != 6 && globalCodes[i] != 366 && globalCodes[i] != 365)
			{
				// Of the global codes, only 0 and 1169 are stored here; the other codes in the
				// test above fall through without being kept. The 1169 Level picks the rate
				// multiplier.
				if (globalCodes[i] == 1169)
				{
					num2 = globalReadings[i].Level;
				}
			}
		}
		// Option locals: Levels that pick table rows start at -1 so they match no row, Levels used
		// as counts start at 0, and Weights start at 0.0 when the option is absent.
		int num3 = 0;
		int num4 = -1;
		int num5 = -1;
		int num6 = -1;
		int num7 = -1;
		int num8 = -1;
		int num9 = 0;
		int num10 = 0;
		int num11 = 0;
		int num12 = -1;
		double num13 = 0.0;
		int num14 = -1;
		int num15 = -1;
		double num16 = 0.0;
		int num17 = -1;
		double num18 = 0.0;
		double num19 = 0.0;
		double num20 = 0.0;
		int num21 = -1;
		int num22 = -1;
		double num23 = 0.0;
		for (int i = 0; i < optionCount; i++)
		{
			// The nested tests let codes 1163, 1164, 367 and 1179 fall through without storing
			// anything; every other listed code is kept, last reading winning.
			if (optionCodes[i] != 1163 && optionCodes[i] != 1164)
			{
				if (optionCodes[i] == 1174)
				{
					num3 = optionReadings[i].Level;
				}
				else if (optionCodes[i] != 367)
				{
					if (optionCodes[i] == 1180)
					{
						num4 = optionReadings[i].Level;
					}
					else if (optionCodes[i] == 1184)
					{
						num5 = optionReadings[i].Level;
					}
					else if (optionCodes[i] == 1187)
					{
						num6 = optionReadings[i].Level;
					}
					else if (optionCodes[i] == 1181)
					{
						num7 = optionReadings[i].Level;
					}
					else if (optionCodes[i] == 1182)
					{
						num8 = optionReadings[i].Level;
					}
					else if (optionCodes[i] == 1183)
					{
						num12 = optionReadings[i].Level;
					}
					else if (optionCodes[i] == 1178)
					{
						num13 = optionReadings[i].Weight;
					}
					else if (optionCodes[i] != 1179)
					{
						if (optionCodes[i] == 1175)
						{
							num11 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1176)
						{
							num10 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1177)
						{
							num9 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1185)
						{
							num14 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1186)
						{
							num15 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1188)
						{
							num16 = optionReadings[i].Weight;
						}
						else if (optionCodes[i] == 1192)
						{
							num17 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1189)
						{
							num18 = optionReadings[i].Weight;
						}
						else if (optionCodes[i] == 1191)
						{
							num20 = optionReadings[i].Weight;
						}
						else if (optionCodes[i] == 1190)
						{
							num19 = optionReadings[i].Weight;
						}
						else if (optionCodes[i] == 1193)
						{
							num21 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1194)
						{
							num22 = optionReadings[i].Level;
						}
						else if (optionCodes[i] == 1195)
						{
							num23 = optionReadings[i].Weight;
						}
					}
				}
			}
		}
		// Same computation as CalculateAnnualScalingFactor: num25 = 8760 / total Factor1, so
		// Factor1 * num25 / 8760 later reduces to each record's share of the total. Example:
		// Factor1 values 2 and 6 give num25 = 1095 and shares 0.25 and 0.75. A total of zero or
		// less leaves num25 at 1.
		double num24 = 0.0;
		for (int j = 0; j < model.ComponentRecords.Count; j++)
		{
			RiskAssessment record = model.ComponentRecords[j];
			num24 += record.Factor1;
		}
		double num25 = 1.0;
		if (num24 > 0.0)
		{
			num25 = 8760.0 / num24;
		}
		// Rate multiplier for this block's kind from the 1169 code; it is combined with speciation
		// weight and temperature correction inside each record's exponent factor num61.
		double num26 = GetRateMultiplier(block.Kind, num2);
		double num27 = CalculateTemperatureCorrection(model);
		double syncRateX = model.SyncRateX;
		// Technology factor from the 1181 code (1.0 when absent); it weights the num62 term of the
		// first contribution.
		double num28 = GetTechnologyFactor(num7);
		double num29 = 0.0;
		// num29 weights the surface term of the first contribution by the 1186 code; codes outside
		// 2982 to 2985 leave 0 and remove that term.
		if (num15 == 2982)
		{
			num29 = 0.5;
		}
		else if (num15 == 2983)
		{
			num29 = 0.3;
		}
		else if (num15 == 2984)
		{
			num29 = 1.5;
		}
		else if (num15 == 2985)
		{
			num29 = 1.0;
		}
		// Size coefficient from the integer 1177 Level: 7.01e-7 * n^2.41, e.g. n = 10 gives
		// 7.01e-7 * 257.0 ≈ 1.80e-4. It multiplies the capture factor and exposure term of the
		// first contribution.
		double num30 = 7.01E-07 * Math.Pow((double)num9, 2.41);
		double num31 = GetCaptureFactor(num8);
		// Multiplier keyed by the 1184 code; 2974 and 2975 both give 0.25, and an unlisted code
		// gives 0, which zeroes num45 and so the whole second contribution.
		double num32 = 0.0;
		if (num5 == 2974)
		{
			num32 = 0.25;
		}
		else if (num5 == 2975)
		{
			num32 = 0.25;
		}
		else if (num5 == 2976)
		{
			num32 = 0.5;
		}
		else if (num5 == 2977)
		{
			num32 = 1.0;
		}
		else if (num5 == 2978)
		{
			num32 = 2.5;
		}
		// Multiplier keyed by the 1183 code for 2967 to 2973: 2967 and 2968 share 1.0 and the rest
		// step up by one to 6.0. Code 323 uses the same table.
		double num33 = 0.0;
		if (num12 == 2967)
		{
			num33 = 1.0;
		}
		else if (num12 == 2968)
		{
			num33 = 1.0;
		}
		else if (num12 == 2969)
		{
			num33 = 2.0;
		}
		else if (num12 == 2970)
		{
			num33 = 3.0;
		}
		else if (num12 == 2971)
		{
			num33 = 4.0;
		}
		else if (num12 == 2972)
		{
			num33 = 5.0;
		}
		else if (num12 == 2973)
		{
			num33 = 6.0;
		}
		// Base of the exponent 0.511 * ln(num34) in every record's num61; only codes 2957, 2958
		// and 2959 from option 1180 set it.
		double num34 = 0.0;
		if (num4 == 2957)
		{
			num34 = 5.5;
		}
		else if (num4 == 2958)
		{
			num34 = 4.1;
		}
		else if (num4 == 2959)
		{
			num34 = 4.8;
		}
		// Seven rows keyed by the 1187 code set num35 (scale), num36 (power on the 1176 count) and
		// shares num37 to num40 for the evaporative-rate, surface, exposure and attribute terms of
		// the second contribution. In each row the shares add to 1.0, e.g. 0.32 + 0.66 + 0.01 +
		// 0.01. num41 scales the surface share by 1 + 0.1 * sqrt(1178 weight), except in rows 2991
		// and 2992 where it is 1.
		double num35 = 0.0;
		double num36 = 0.0;
		double num37 = 0.0;
		double num38 = 0.0;
		double num39 = 0.0;
		double num40 = 0.0;
		double num41 = 0.0;
		if (num6 == 2986)
		{
			num35 = 0.000208;
			num36 = 0.93;
			num37 = 0.32;
			num38 = 0.66;
			num39 = 0.01;
			num40 = 0.01;
			num41 = 1.0 + 0.1 * Math.Sqrt(num13);
		}
		else if (num6 == 2987)
		{
			num35 = 0.000208;
			num36 = 0.93;
			num37 = 0.32;
			num38 = 0.66;
			num39 = 0.01;
			num40 = 0.01;
			num41 = 1.0 + 0.1 * Math.Sqrt(num13);
		}
		else if (num6 == 2988)
		{
			num35 = 0.000208;
			num36 = 0.93;
			num37 = 0.6;
			num38 = 0.35;
			num39 = 0.04;
			num40 = 0.01;
			num41 = 1.0 + 0.1 * Math.Sqrt(num13);
		}
		else if (num6 == 2989)
		{
			num35 = 0.000208;
			num36 = 0.93;
			num37 = 0.3;
			num38 = 0.58;
			num39 = 0.1;
			num40 = 0.02;
			num41 = 1.0 + 0.1 * Math.Sqrt(num13);
		}
		else if (num6 == 2990)
		{
			num35 = 0.0005;
			num36 = 1.0;
			num37 = 0.48;
			num38 = 0.5;
			num39 = 0.01;
			num40 = 0.01;
			num41 = 1.0 + 0.1 * Math.Sqrt(num13);
		}
		else if (num6 == 2991)
		{
			num35 = 0.0005;
			num36 = 1.0;
			num37 = 0.72;
			num38 = 0.18;
			num39 = 0.09;
			num40 = 0.01;
			num41 = 1.0;
		}
		else if (num6 == 2992)
		{
			num35 = 0.0005;
			num36 = 1.0;
			num37 = 0.6;
			num38 = 0.2;
			num39 = 0.18;
			num40 = 0.02;
			num41 = 1.0;
		}
		// The first contribution splits 0.65 and 0.35 between the num62 term (scaled by the
		// technology factor) and the surface term (scaled by num29).
		double num42 = 0.65;
		double num43 = 0.35;
		// num44 scales that split part by 1.04e-4 * n^0.93, using the same 1177 count that drives
		// num30.
		double num44 = 0.000104 * Math.Pow((double)num9, 0.93);
		// Scale of the second contribution: row coefficient num35, the square root of the 1175
		// count, a factor 0.5, the 1176 count raised to the row power num36, and the 1183 and 1184
		// multipliers. Any of these being 0 removes the second contribution.
		double num45 = num35 * Math.Sqrt((double)num11) * 0.5 * Math.Pow((double)num10, num36) * num33 * num32;
		double num46 = 0.0;
		double num47 = 0.0;
		double num48 = 0.0;
		double num49 = 0.0;
		// num49 is chosen by the 1192 code. Codes 2993 and 2994 use the 1189/1190 weight ratio
		// minus 0.01, clamped into 0..200: a ratio of 0.03 gives 5000 * 0.02 = 100 for 2993 and
		// 6150 * 0.02 = 123 for 2994, and a ratio of 0.1 clamps to 200. Codes 2995 and 2996 use
		// (1189 weight / 0.196)^1.1, capped at 100, so a weight of 0.196 gives 30 or 37. Codes
		// 2997 and 2998 are fixed.
		if (num17 == 2993)
		{
			num49 = 5000.0 * (num18 / num19 - 0.01);
			if (num49 > 200.0)
			{
				num49 = 200.0;
			}
			if (num49 < 0.0)
			{
				num49 = 0.0;
			}
		}
		else if (num17 == 2994)
		{
			num49 = 6150.0 * (num18 / num19 - 0.01);
			if (num49 > 200.0)
			{
				num49 = 200.0;
			}
			if (num49 < 0.0)
			{
				num49 = 0.0;
			}
		}
		else if (num17 == 2995)
		{
			num49 = 30.0 * Math.Pow(num18 / 0.196, 1.1);
			if (num49 > 100.0)
			{
				num49 = 100.0;
			}
		}
		else if (num17 == 2996)
		{
			num49 = 37.0 * Math.Pow(num18 / 0.196, 1.1);
			if (num49 > 100.0)
			{
				num49 = 100.0;
			}
		}
		else if (num17 == 2997)
		{
			num49 = 500.0;
		}
		else if (num17 == 2998)
		{
			num49 = 5.0;
		}
		// Small coefficient keyed by the 1193 code; it enters num51 squared.
		double num50 = 0.0;
		if (num21 == 2999)
		{
			num50 = 9E-06;
		}
		else if (num21 == 3002)
		{
			num50 = 7E-06;
		}
		else if (num21 == 3000)
		{
			num50 = 8E-06;
		}
		else if (num21 == 3003)
		{
			num50 = 6E-06;
		}
		else if (num21 == 3001)
		{
			num50 = 2E-06;
		}
		else if (num21 == 3004)
		{
			num50 = 4E-06;
		}
		// num51 = 20500 * (num49 * w^2 * c^2)^1.1, with w the 1191 weight and c = num50; it
		// multiplies vapor loss in the third contribution. A missing 1193 code leaves c = 0 and so
		// num51 = 0.
		double num51 = 20500.0 * Math.Pow(num49 * num20 * num20 * num50 * num50, 1.1);
		// Divisor for num53 keyed by the 1194 code; it starts at 1, so an absent code leaves num53
		// undivided.
		double num52 = 1.0;
		if (num22 == 3005)
		{
			num52 = 1.0;
		}
		else if (num22 == 3006)
		{
			num52 = 2.0;
		}
		else if (num22 == 3007)
		{
			num52 = 4.0;
		}
		// num53 combines a 1195-weight term, 0.0007 * v^1.6 divided by the 1189 weight and by the
		// square root of the 1174 count, with a 1191-weight term 1e-6 * w^2 / 1189 weight, then
		// divides by num52. It multiplies the surface term of the third contribution.
		double num53 = (0.0007 * Math.Pow(num23, 1.6) / (num18 * Math.Sqrt((double)num3)) + 0.000001 * num20 * num20 / num18) / num52;
		// Second pass over the same records; every record adds its Factor1 share times each of the
		// three contributions.
		for (int j = 0; j < model.ComponentRecords.Count; j++)
		{
			RiskAssessment record = model.ComponentRecords[j];
			double num54 = record.Factor1 * num25;
			double num55 = CalculateStandardEvaporativeRate(model, j);
			double num56 = CalculateStandardVaporLoss(model, j);
			// Surface term (2 * Factor8)^1.5, the same expression CalculateSurfaceFactor returns;
			// Factor8 = 2 gives 4^1.5 = 8.
			double num57 = Math.Pow(record.Factor8 * 2.0, 1.5);
			double num58 = CalculateStandardExposureFactor(model, j);
			double num59 = GetAttributeMultiplier(model, j);
			double num60 = CalculateSpeciationWeight(model, j);
			// Exponent factor: (rate multiplier * speciation weight * temperature correction)
			// raised to 0.511 * ln(num34). When that product is exactly 1 the factor is 1 whatever
			// the base.
			double num61 = Math.Pow(num26 * num60 * num27, 0.511 * Math.Log(num34));
			double num62 = num55;
			// Code 2980 on option 1185 swaps the evaporative rate for vapor loss in the first
			// contribution's num62 term; the second contribution still uses the evaporative rate.
			if (num14 == 2980)
			{
				num62 = num56;
			}
			// The three running sums are kept apart so each can be reported on its own output code
			// after the loop.
			num46 += num54 / 8760.0 * num44 * num61 * (num28 * num42 * num62 + num29 * num43 * num57) + num54 / 8760.0 * num30 * num61 * num31 * num58;
			num47 += num54 / 8760.0 * num45 * num61 * (num37 * num55 + num41 * num38 * num57 + num39 * num58 + num40 * num59);
			num48 += num54 / 8760.0 * num61 * (num51 * num56 + num53 * num57);
		}
		// The 1188 weight num16 multiplies the whole sum (0.0 when absent). No
		// ComputeControlFactor value is applied in this code.
		result = BaseScalingFactor * (double)num * (num46 + num47 + num48) * num16 * syncRateX + partInputs.Tolerance;
		// Each output slot whose code matches is overwritten and slots with other codes keep the
		// caller's values. Codes 305, 307 and 306 report the first, second and third contributions
		// before any scaling.
		for (int j = 0; j < outputCount; j++)
		{
			if (outputCodes[j] == 305)
			{
				outputs[j] = num46;
			}
			if (outputCodes[j] == 307)
			{
				outputs[j] = num47;
			}
			if (outputCodes[j] == 306)
			{
				outputs[j] = num48;
			}
			if (outputCodes[j] == 302)
			{
				outputs[j] = syncRateX;
			}
			if (outputCodes[j] == 304)
			{
				outputs[j] = num16;
			}
		}
		return 1;
	}
	private static int CalculateForCode323(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block, PartInputs partInputs)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Only code 0 is read from the globals in this handler.
		int num = 1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
		}
		// Options 1170 to 1173 feed ComputeControlFactor, 1258 and 1175 are counts, and 1211 and
		// 1183 pick table rows; the 1180 test lets that code fall through.
		int num2 = -1;
		int num3 = -1;
		int num4 = -1;
		int num5 = -1;
		int num6 = 0;
		int num7 = -1;
		int num8 = 0;
		int num9 = -1;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1170)
			{
				num2 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num3 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1172)
			{
				num4 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num5 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1258)
			{
				num6 = optionReadings[i].Level;
			}
			else if (optionCodes[i] != 1180)
			{
				if (optionCodes[i] == 1211)
				{
					num7 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 1183)
				{
					num9 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 1175)
				{
					num8 = optionReadings[i].Level;
				}
			}
		}
		double num10 = 0.0;
		for (int j = 0; j < model.ComponentRecords.Count; j++)
		{
			RiskAssessment record = model.ComponentRecords[j];
			num10 += record.Factor1;
		}
		// Same share normalisation as in code 316: each record's share is Factor1 / total Factor1.
		double num11 = 1.0;
		if (num10 > 0.0)
		{
			num11 = 8760.0 / num10;
		}
		// useThird is false, so the 1172 code passed as third argument has no effect and the sum
		// of the first two scores is divided by 24.
		double num12 = ComputeControlFactor(num2, num3, num4, num5, false);
		// The rate multiplier is fixed at 1.0 here instead of coming from GetRateMultiplier.
		double num13 = 1.0;
		double num14 = CalculateTemperatureCorrection(model);
		double syncRateX = model.SyncRateX;
		// Multiplier keyed by the 1211 code; unlike the 1184 table of code 316, 2974 is not
		// listed, so it gives 0 like any other unlisted code.
		double num15 = 0.0;
		if (num7 == 2975)
		{
			num15 = 0.25;
		}
		else if (num7 == 2976)
		{
			num15 = 0.5;
		}
		else if (num7 == 2977)
		{
			num15 = 1.0;
		}
		else if (num7 == 2978)
		{
			num15 = 2.5;
		}
		// Same 1183 table as code 316.
		double num16 = 0.0;
		if (num9 == 2967)
		{
			num16 = 1.0;
		}
		else if (num9 == 2968)
		{
			num16 = 1.0;
		}
		else if (num9 == 2969)
		{
			num16 = 2.0;
		}
		else if (num9 == 2970)
		{
			num16 = 3.0;
		}
		else if (num9 == 2971)
		{
			num16 = 4.0;
		}
		else if (num9 == 2972)
		{
			num16 = 5.0;
		}
		else if (num9 == 2973)
		{
			num16 = 6.0;
		}
		// Scale of the whole sum: 0.0005 * sqrt(1175 count) * 0.5 * (1258 count) * the two table
		// multipliers. Example: counts 4 and 3 with multipliers 2.0 and 0.5 give 0.0005 * 2 * 0.5
		// * 3 * 2 * 0.5 = 0.0015.
		double num17 = 0.0005 * Math.Sqrt((double)num8) * 0.5 * (double)num6 * num16 * num15;
		// Fixed exponent base for every record's exponent factor in this code.
		double num18 = 6.5;
		double num19 = 0.0;
		for (int j = 0; j < model.ComponentRecords.Count; j++)
		{
			RiskAssessment record = model.ComponentRecords[j];
			double value = record.Factor1 * num11;
			double num20 = 1.0;
			// num20 boosts every term for records whose Threshold exceeds 110: exp(0.2 *
			// (Threshold - 110)), so 115 gives e ≈ 2.718 and 110 or below gives 1.
			if (record.Threshold > 110.0)
			{
				num20 = Math.Exp(0.2 * (record.Threshold - 110.0));
			}
			// The four shares 0.6, 0.2, 0.18 and 0.02 add to 1.0. The exposure term includes
			// active records with activation 0.8, unlike the standard exposure factor, which gives
			// them 0.
			double value2 = 0.6 * num20 * CalculateStandardVaporLoss(model, j);
			double value3 = 0.2 * num20 * Math.Pow(record.Factor8 * 2.0, 1.5);
			double value4 = 0.18 * num20 * CalculateExposureFactorWithOptions(model, j, true, 0.8);
			double value5 = 0.02 * num20 * GetAttributeMultiplier(model, j);
			double value6 = CalculateSpeciationWeight(model, j);
			double value7 = Math.Pow(num13 * value6 * num14, 0.511 * Math.Log(num18));
			num19 += num17 * (value / 8760.0) * (value2 + value3 + value4 + value5) * value7;
		}
		// Adds partInputs.Tolerance after scaling, like code 316.
		result = BaseScalingFactor * (double)num * num19 * num12 * syncRateX + partInputs.Tolerance;
		// Output 300 reports the unscaled sum and 301 the control factor.
		for (int j = 0; j < outputCount; j++)
		{
			if (outputCodes[j] == 300)
			{
				outputs[j] = num19;
			}
			if (outputCodes[j] == 302)
			{
				outputs[j] = syncRateX;
			}
			if (outputCodes[j] == 301)
			{
				outputs[j] = num12;
			}
		}
		return 1;
	}
	private static int CalculateForCode324(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int num = 1;
		// Default offset from global 1166, added to Threshold inside the per-record exponential; a
		// selected per-record 1166 score replaces it.
		double num2 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
			if (globalCodes[i] == 1166)
			{
				num2 = globalReadings[i].Weight;
			}
		}
		int num3 = -1;
		int num4 = -1;
		int num5 = -1;
		int num6 = -1;
		int num7 = -1;
		double num8 = 0.0;
		int num9 = 0;
		int num10 = 0;
		// Options: 1170, 1171 and 1173 feed ComputeControlFactor, 1212 and 1213 pick rows, 1214 is
		// a size weight, and 1215 and 1216 are counts; the 1180 test lets that code fall through.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1170)
			{
				num3 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num4 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num5 = optionReadings[i].Level;
			}
			else if (optionCodes[i] != 1180)
			{
				if (optionCodes[i] == 1212)
				{
					num6 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 1213)
				{
					num7 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 1214)
				{
					num8 = optionReadings[i].Weight;
				}
				else if (optionCodes[i] == 1215)
				{
					num9 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 1216)
				{
					num10 = optionReadings[i].Level;
				}
			}
		}
		double num11 = 0.0;
		for (int j = 0; j < model.ComponentRecords.Count; j++)
		{
			RiskAssessment record = model.ComponentRecords[j];
			num11 += record.Factor1;
		}
		double num12 = 1.0;
		if (num11 > 0.0)
		{
			num12 = 8760.0 / num11;
		}
		// The third score is fixed at -1 and useThird is false, so only the 1170 and 1171 scores
		// times the 1173 weight count, divided by 24.
		double num13 = ComputeControlFactor(num3, num4, -1, num5, false);
		// num14 is the rate multiplier for the exponent factor; only the 1213 rows below set it
		// (1.0, 1.3, 1.6 or 2.0).
		double num14 = 0.0;
		double num15 = CalculateTemperatureCorrection(model);
		double syncRateX = model.SyncRateX;
		double num16 = 0.0;
		double num17 = 0.0;
		double num18 = 0.0;
		double num19 = 0.0;
		double num20 = 0.0;
		double num21 = 0.0;
		double num22 = 0.0;
		double num23 = 0.0;
		double num24;
		double num25;
		double num26;
		double num27;
		double num28;
		double num29;
		double num30;
		// Each 1213 row sets num16 (scale), num14 and six shares num17 to num22 for the
		// exponential, vapor-loss, evaporative-rate, surface, exposure and attribute terms; num23
		// further weights the exposure term. In the 3110 row the shares add to 1.0: 0.54 + 0.24 +
		// 0.02 + 0.05 + 0.08 + 0.07.
		if (num7 == 3110)
		{
			// Row 3110 scales 155 by a sub-multiplier from the 1212 code, 0.12 to 2.0 over codes
			// 3100 to 3109 and 1.0 for any other code.
			num24 = 1.0;
			if (num6 == 3100)
			{
				num24 = 0.12;
			}
			else if (num6 == 3101)
			{
				num24 = 0.23;
			}
			else if (num6 == 3102)
			{
				num24 = 0.3;
			}
			else if (num6 == 3103)
			{
				num24 = 0.51;
			}
			else if (num6 == 3104)
			{
				num24 = 0.43;
			}
			else if (num6 == 3105)
			{
				num24 = 0.78;
			}
			else if (num6 == 3106)
			{
				num24 = 1.0;
			}
			else if (num6 == 3107)
			{
				num24 = 1.16;
			}
			else if (num6 == 3108)
			{
				num24 = 1.6;
			}
			else if (num6 == 3109)
			{
				num24 = 2.0;
			}
			num16 = 155.0 * num24;
			num14 = 1.3;
			num17 = 0.54;
			num18 = 0.24;
			num19 = 0.02;
			num20 = 0.05;
			num21 = 0.08;
			num22 = 0.07;
			num23 = 0.6;
		}
		else if (num7 == 3111)
		{
			num16 = 11.0;
			num14 = 1.0;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3112)
		{
			// Rows 3112 to 3115 grow with the square root of the 1214 weight above a row
			// threshold. For 3112 a weight of 16 gives sqrt(16 / 4) = 2 and num16 = 34, while any
			// weight up to 4 keeps 17.
			num25 = 1.0;
			if (num8 > 4.0)
			{
				num25 = Math.Sqrt(num8 / 4.0);
			}
			num16 = 17.0 * num25;
			num14 = 1.0;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3113)
		{
			num26 = 1.0;
			if (num8 > 512.0)
			{
				num26 = Math.Sqrt(num8 / 512.0);
			}
			num16 = 19.0 * num26;
			num14 = 1.0;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3114)
		{
			num27 = 1.0;
			if (num8 > 256.0)
			{
				num27 = Math.Sqrt(num8 / 256.0);
			}
			num16 = 23.0 * num27;
			num14 = 1.0;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3115)
		{
			num28 = 1.0;
			if (num8 > 512.0)
			{
				num28 = Math.Sqrt(num8 / 512.0);
			}
			num16 = 11.0 * num28;
			num14 = 1.0;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3116)
		{
			num16 = 6.0;
			num14 = 1.0;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3117)
		{
			num16 = 16.0;
			num14 = 1.0;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3118)
		{
			num16 = 12.0;
			num14 = 1.3;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3119)
		{
			num16 = 24.0;
			num14 = 1.3;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3120)
		{
			num16 = 12.0;
			num14 = 1.3;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3121)
		{
			num16 = 11.0;
			num14 = 1.3;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3122)
		{
			num16 = 10.0;
			num14 = 1.3;
			num17 = 0.38;
			num18 = 0.5;
			num19 = 0.04;
			num20 = 0.03;
			num21 = 0.05;
			num22 = 0.0;
			num23 = 0.0;
		}
		else if (num7 == 3123)
		{
			// Rows 3123 and 3124 scale with the square root of the 1215 count; rows 3125 and 3126
			// scale linearly with the 1216 count.
			num29 = Math.Sqrt((double)num9);
			num16 = 1.0 * num29;
			num14 = 1.6;
			num17 = 0.49;
			num18 = 0.4;
			num19 = 0.03;
			num20 = 0.02;
			num21 = 0.05;
			num22 = 0.01;
			num23 = 0.6;
		}
		else if (num7 == 3124)
		{
			num30 = Math.Sqrt((double)num9);
			num16 = 1.2 * num30;
			num14 = 2.0;
			num17 = 0.49;
			num18 = 0.4;
			num19 = 0.03;
			num20 = 0.02;
			num21 = 0.05;
			num22 = 0.01;
			num23 = 0.6;
		}
		else if (num7 == 3125)
		{
			num16 = 2.0 * (double)num10;
			num14 = 2.0;
			num17 = 0.49;
			num18 = 0.4;
			num19 = 0.03;
			num20 = 0.02;
			num21 = 0.05;
			num22 = 0.01;
			num23 = 0.6;
		}
		else if (num7 == 3126)
		{
			num16 = 3.0 * (double)num10;
			num14 = 2.0;
			num17 = 0.49;
			num18 = 0.4;
			num19 = 0.03;
			num20 = 0.02;
			num21 = 0.05;
			num22 = 0.01;
			num23 = 0.6;
		}
		else if (num7 == 3127)
		{
			num16 = 1.0;
			num14 = 2.0;
			num17 = 0.49;
			num18 = 0.4;
			num19 = 0.03;
			num20 = 0.02;
			num21 = 0.05;
			num22 = 0.01;
			num23 = 0.0;
		}
		else if (num7 == 3128)
		{
			num16 = 3.0;
			num14 = 2.0;
			num17 = 0.6;
			num18 = 0.23;
			num19 = 0.02;
			num20 = 0.05;
			num21 = 0.1;
			num22 = 0.01;
			num23 = 0.6;
		}
		// Fixed exponent base for this code.
		double num31 = 6.1;
		double num32 = 0.0;
		for (int j = 0; j < model.ComponentRecords.Count; j++)
		{
			RiskAssessment record = model.ComponentRecords[j];
			double num33 = record.Factor1 * num12;
			// A selected per-record 1166 score is used as the offset for this record's
			// exponential.
			RankedEntry class3 = CodeRegistry.GetRecordParameter(block, j, 1166);
			if (class3.IsSelected)
			{
				num2 = class3.Score;
			}
			double num34 = 0.0;
			// Exponential 5221.8 * (1/293 - 1/(Threshold + offset + 273)): it equals 1 when
			// Threshold + offset is 20 and rises above 1 beyond that. Inactive records contribute
			// 0 here.
			if (record.IsActive)
			{
				num34 = Math.Exp(5221.8 * (0.0034129692832764505 - 1.0 / (record.Threshold + num2 + 273.0)));
			}
			double num35 = CalculateStandardVaporLoss(model, j);
			double num36 = CalculateStandardEvaporativeRate(model, j);
			double num37 = Math.Pow(record.Factor8 * 2.0, 1.5);
			// The exposure term includes active records (activation 0.9) and is weighted by the
			// row's num23, which is 0 in most rows.
			double num38 = num23 * CalculateExposureFactorWithOptions(model, j, true, 0.9);
			double num39 = GetAttributeMultiplier(model, j);
			double num40 = CalculateSpeciationWeight(model, j);
			double num41 = Math.Pow(num14 * num40 * num15, 0.511 * Math.Log(num31));
			num32 += num16 * (num33 / 8760.0) * (num17 * num34 + num19 * num36 + num18 * num35 + num20 * num37 + num21 * num38 + num22 * num39) * num41;
		}
		// There is no Tolerance and no type multiplier in this code; output 308 carries the
		// unscaled sum.
		result = BaseScalingFactor * (double)num * num32 * num13 * syncRateX;
		for (int j = 0; j < outputCount; j++)
		{
			if (outputCodes[j] == 308)
			{
				outputs[j] = num32;
			}
			if (outputCodes[j] == 302)
			{
				outputs[j] = syncRateX;
			}
			if (outputCodes[j] == 301)
			{
				outputs[j] = num13;
			}
		}
		return 1;
	}
	private static int CalculateForCode315(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Source-block settings: when block.SourceIndex names a block of kind const_316, flag is
		// set and that block's entries give the technology code (1181), exponent-base code (1180),
		// weight num3 (1188) and capture code (1182). Entries are matched to codes by position in
		// sourceType.Indices. Without such a source, num3 stays 1 and the codes stay -1.
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		int num6 = 1;
		int num7 = -1;
		double num8 = 0.0;
		double num9 = 0.0;
		double num10 = 0.0;
		int num11 = -1;
		int num12 = -1;
		double num13 = 0.0;
		double num14 = 0.0;
		// Globals: 1166 is a default offset, 1167 a factor for per-record 54 scores, 1165 the mode
		// that chooses between them, 6 a default value that mode 365 lets per-record parameters
		// replace, 1169 the rate code and 363 a default weight.
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num8 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] != 54)
			{
				if (globalCodes[i] == 1167)
				{
					num9 = globalReadings[i].Weight;
				}
				else if (globalCodes[i] == 1165)
				{
					num7 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 6)
				{
					num10 = globalReadings[i].Weight;
				}
				else if (globalCodes[i] != 366)
				{
					if (globalCodes[i] == 365)
					{
						num12 = globalReadings[i].Level;
					}
					else if (globalCodes[i] == 1169)
					{
						num11 = globalReadings[i].Level;
					}
					else if (globalCodes[i] == 363)
					{
						num14 = globalReadings[i].Weight;
					}
				}
			}
		}
		int num15 = -1;
		int num16 = -1;
		int num17 = -1;
		int num18 = -1;
		int num19 = -1;
		int num20 = -1;
		int num21 = 0;
		int num22 = 0;
		double num23 = 0.0;
		double num24 = 0.0;
		// Options: 1163 type row, 1164 device code, 1170 to 1173 control codes, 1257 unit count,
		// 1174 device count, 367 divisor for per-record 366 scores, 1196 exponent base for device
		// 3008, and 1229 a type multiplier.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1163)
			{
				num15 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1164)
			{
				num16 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num17 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num18 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1172)
			{
				num19 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num20 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1257)
			{
				num21 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1174)
			{
				num22 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 367)
			{
				num13 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1196)
			{
				num23 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1229)
			{
				num24 = optionReadings[i].Weight;
			}
		}
		double num25 = CalculateAnnualScalingFactor(model);
		double num26 = 0.0;
		// With a const_316 source, the rate multiplier comes from the const_316 table instead of
		// this block's kind.
		double num27 = GetRateMultiplier(block.Kind, num11);
		if (flag)
		{
			num27 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num11);
		}
		double num28 = CalculateTemperatureCorrection(model);
		// The exponent base starts at 5.2, is raised by type (3147, 3148, 3150 and 3151 to 6.3;
		// 3149 and 3152 to 7.4), then is overridden by the source 1180 code when that code is
		// 2957, 2958 or 2959, as in every handler that reads a source block.
		double num29 = 5.2;
		if (num15 == 3147 || num15 == 3148 || num15 == 3151)
		{
			num29 = 6.3;
		}
		else if (num15 == 3150)
		{
			num29 = 6.3;
		}
		else if (num15 == 3149 || num15 == 3152)
		{
			num29 = 7.4;
		}
		if (num2 == 2957)
		{
			num29 = 5.5;
		}
		else if (num2 == 2958)
		{
			num29 = 4.1;
		}
		else if (num2 == 2959)
		{
			num29 = 4.8;
		}
		double num30 = GetTechnologyFactor(num);
		double num31 = GetCaptureFactor(num4);
		double num32 = 0.0;
		double num33 = 0.0;
		double num34 = 0.0;
		double num35 = 0.0;
		// Fills the four device factors: num32 (with capture factor, on exposure), num33 (on
		// evaporative rate), num34 (with technology factor, on vapor loss) and num35 (on surface).
		// The source 1180 code is passed as regionCode, so the factors reserved for 2957 apply
		// only with a const_316 source.
		CalculateEmissionFactorsByCode(block, num16, num11, num22, num30, num23, ref num32, ref num33, ref num34, ref num35, num2);
		// A const_316 source removes the device's surface term.
		if (flag)
		{
			num35 = 0.0;
		}
		// num37 weights the per-record exponential term by type, and is 0 for an unlisted type.
		// Rows 3147 to 3152 also make num36 the 1229 weight, a final multiplier on the result.
		double num36 = 1.0;
		double num37 = 0.0;
		if (num15 == 2911)
		{
			num37 = 0.0044;
		}
		else if (num15 == 2912)
		{
			num37 = 0.01;
		}
		else if (num15 == 2913)
		{
			num37 = 0.008;
		}
		else if (num15 == 2914)
		{
			num37 = 0.021;
		}
		else if (num15 == 2915)
		{
			num37 = 0.1976;
		}
		else if (num15 == 2916)
		{
			num37 = 0.1574;
		}
		else if (num15 == 2917)
		{
			num37 = 0.0954;
		}
		else if (num15 == 2918)
		{
			num37 = 1.498;
		}
		else if (num15 == 2919)
		{
			num37 = 0.0138;
		}
		else if (num15 == 2920)
		{
			num37 = 0.0145;
		}
		else if (num15 == 2921)
		{
			num37 = 0.0143;
		}
		else if (num15 == 2922)
		{
			num37 = 0.0478;
		}
		else if (num15 == 2923)
		{
			num37 = 0.0202;
		}
		else if (num15 == 2924)
		{
			num37 = 0.3021;
		}
		else if (num15 == 3147)
		{
			num37 = 0.012;
			num36 = num24;
		}
		else if (num15 == 3148)
		{
			num37 = 0.0138;
			num36 = num24;
		}
		else if (num15 == 3149)
		{
			num37 = 0.0488;
			num36 = num24;
		}
		else if (num15 == 3150)
		{
			num37 = 0.0478;
			num36 = num24;
		}
		else if (num15 == 3151)
		{
			num37 = 0.0202;
			num36 = num24;
		}
		else if (num15 == 3152)
		{
			num37 = 0.0927;
			num36 = num24;
		}
		// More than one unit scales the weight by the square root of the 1257 count, so 4 units
		// double it.
		if (num21 > 1)
		{
			num37 = Math.Sqrt((double)num21) * num37;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			// The per-record weight num38 applies only to types 3147 to 3152: the global 363
			// value, replaced by a selected per-record 363 score.
			double num38 = 1.0;
			if (num15 == 3147 || num15 == 3149 || num15 == 3148 || num15 == 3152 || num15 == 3151 || num15 == 3150)
			{
				num38 = num14;
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 363);
				if (class6.IsSelected)
				{
					num38 = class6.Score;
				}
			}
			double num39 = 0.0;
			double num40 = 0.0;
			// Offset for the exponential: Threshold plus global 1166 by default. Mode 2938 uses
			// the per-record 54 score times global 1167, and mode 2937 the per-record 1166 score;
			// an unselected parameter keeps the default.
			double num41 = record.Threshold + num8;
			if (num7 == 2938)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 54);
				if (class7.IsSelected)
				{
					num41 = record.Threshold + class7.Score * num9;
				}
			}
			else if (num7 == 2937)
			{
				RankedEntry class8 = CodeRegistry.GetRecordParameter(block, i, 1166);
				if (class8.IsSelected)
				{
					num41 = record.Threshold + class8.Score;
				}
			}
			// num42 starts at global 6. Load mode 393 divides the per-record 366 score by option
			// 367, skipped when 367 is 0, and mode 392 takes the per-record 6 score.
			double num42 = num10;
			if (num12 == 393)
			{
				RankedEntry class9 = CodeRegistry.GetRecordParameter(block, i, 366);
				if (class9.IsSelected && num13 != 0.0)
				{
					num42 = class9.Score / num13;
				}
			}
			else if (num12 == 392)
			{
				RankedEntry class10 = CodeRegistry.GetRecordParameter(block, i, 6);
				if (class10.IsSelected)
				{
					num42 = class10.Score;
				}
			}
			double num43 = record.Factor1 * num25;
			double num44 = 0.0;
			double num45 = CalculateSpeciationWeight(model, i);
			num39 = 1.0;
			// Types 2911 and 3147 scale by num42^2.4 above 0.3 and by 0.056 at or below it. Since
			// 0.3^2.4 ≈ 0.0556, the floor meets the curve near the cut; 0.5 gives about 0.19.
			if (num15 == 2911 || num15 == 3147)
			{
				if (num42 > 0.3)
				{
					num39 = Math.Pow(num42, 2.4);
				}
				else
				{
					num39 = 0.056;
				}
			}
			// Exponential 8122.8 * (1/293 - 1/(offset + 273)) is 1 when the offset is 20; inactive
			// records get 0.
			if (record.IsActive)
			{
				num40 = num38 * num39 * Math.Exp(8122.799999999999 * (0.0034129692832764505 - 1.0 / (num41 + 273.0)));
			}
			else
			{
				num40 = 0.0;
			}
			double num46 = CalculateStandardEvaporativeRate(model, i);
			double num47 = CalculateStandardVaporLoss(model, i);
			double num48 = Math.Pow(record.Factor8 * 2.0, 1.5);
			double num49 = CalculateStandardExposureFactor(model, i);
			num44 = Math.Pow(num27 * num45 * num28, 0.511 * Math.Log(num29));
			// Each record adds its share times the weighted sum of the exponential,
			// evaporative-rate, vapor-loss, exposure and surface terms, times the exponent factor.
			num26 += num43 / 8760.0 * (num37 * num40 + num33 * num46 + num30 * num34 * num47 + num31 * num32 * num49 + num35 * num48) * num44;
		}
		// useThird is true: the 1170, 1171 and 1172 scores times the 1173 weight, divided by 36.
		double num50 = ComputeControlFactor(num17, num18, num19, num20, true);
		double syncRateX = model.SyncRateX;
		// num36 (type 1229 weight) and num3 (source 1188 weight) multiply the result; both are 1
		// unless set.
		result = BaseScalingFactor * (double)num6 * num26 * num50 * syncRateX * num36 * num3;
		// Output 303 reports num36 and 304 the source weight num3, so callers can see both
		// multipliers separately.
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num26;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 303)
			{
				outputs[i] = num36;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num50;
			}
		}
		return 1;
	}
	private static int CalculateForCode320(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		// Same source-block read as code 315.
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		int num6 = 1;
		int num7 = -1;
		double num8 = 0.0;
		double num9 = 0.0;
		int num10 = -1;
		double num11 = 0.0;
		// Globals as in code 315, but without 6, 365 and their per-record substitutes.
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num8 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] != 54)
			{
				if (globalCodes[i] == 1167)
				{
					num9 = globalReadings[i].Weight;
				}
				else if (globalCodes[i] == 1165)
				{
					num7 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 1169)
				{
					num10 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 363)
				{
					num11 = globalReadings[i].Weight;
				}
			}
		}
		int num14 = -1;
		int num15 = -1;
		int num16 = -1;
		int num17 = -1;
		int num18 = -1;
		int num19 = -1;
		int num20 = 0;
		double num24 = 0.0;
		double num25 = 0.0;
		double num21 = 0.0;
		// Options: 1202 type row, 1203 device code, 1204 and 1229 type multipliers, with control
		// codes, device count and exponent base as in code 315.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1202)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1203)
			{
				num15 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num16 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num17 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1172)
			{
				num18 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num19 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1174)
			{
				num20 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1196)
			{
				num24 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1204)
			{
				num25 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1229)
			{
				num21 = optionReadings[i].Weight;
			}
		}
		double num26 = CalculateAnnualScalingFactor(model);
		double num27 = 0.0;
		double num28 = GetRateMultiplier(block.Kind, num10);
		if (flag)
		{
			num28 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num10);
		}
		double num29 = CalculateTemperatureCorrection(model);
		// Exponent base 6.3, or 7.4 for types 3142 and 3145, before the source 1180 override.
		double num30 = 6.3;
		if (num14 == 3142 || num14 == 3145)
		{
			num30 = 7.4;
		}
		if (num2 == 2957)
		{
			num30 = 5.5;
		}
		else if (num2 == 2958)
		{
			num30 = 4.1;
		}
		else if (num2 == 2959)
		{
			num30 = 4.8;
		}
		double num31 = GetTechnologyFactor(num);
		double num32 = GetCaptureFactor(num4);
		double num33 = 0.0;
		double num34 = 0.0;
		double num35 = 0.0;
		double num36 = 0.0;
		// Device factors as in code 315, with the 1174 count and the 1196 exponent base.
		CalculateEmissionFactorsByCode(block, num15, num10, num20, num31, num24, ref num33, ref num34, ref num35, ref num36, num2);
		if (flag)
		{
			num36 = 0.0;
		}
		// Rows 3058 to 3062 set num37 to the 1204 weight, and rows 3142 to 3146 set num38 to the
		// 1229 weight; both multiply the result and start at 1.
		double num37 = 1.0;
		double num38 = 1.0;
		double num39 = 0.0;
		if (num14 == 3051)
		{
			num39 = 0.166;
		}
		else if (num14 == 3052)
		{
			num39 = 0.123;
		}
		else if (num14 == 3053)
		{
			num39 = 0.075;
		}
		else if (num14 == 3054)
		{
			num39 = 0.06;
		}
		else if (num14 == 3055)
		{
			num39 = 0.055;
		}
		else if (num14 == 3056)
		{
			num39 = 0.047;
		}
		else if (num14 == 3057)
		{
			num39 = 0.021;
		}
		else if (num14 == 3058)
		{
			num39 = 0.021;
			num37 = num25;
		}
		else if (num14 == 3059)
		{
			num39 = 0.075;
			num37 = num25;
		}
		else if (num14 == 3060)
		{
			num39 = 0.123;
			num37 = num25;
		}
		else if (num14 == 3061)
		{
			num39 = 0.021;
			num37 = num25;
		}
		else if (num14 == 3062)
		{
			num39 = 0.123;
			num37 = num25;
		}
		else if (num14 == 3142)
		{
			num39 = 0.7;
			num38 = num21;
		}
		else if (num14 == 3143)
		{
			num39 = 0.53;
			num38 = num21;
		}
		else if (num14 == 3144)
		{
			num39 = 0.19;
			num38 = num21;
		}
		else if (num14 == 3145)
		{
			num39 = 0.19;
			num38 = num21;
		}
		else if (num14 == 3146)
		{
			num39 = 0.04;
			num38 = num21;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			// Per-record 363 weight for rows 3142 to 3146 only; other rows use 1.
			double num40 = 1.0;
			if (num14 == 3142 || num14 == 3143 || num14 == 3144 || num14 == 3145 || num14 == 3146)
			{
				num40 = num11;
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 363);
				if (class6.IsSelected)
				{
					num40 = class6.Score;
				}
			}
			double num41 = 0.0;
			double num42 = record.Threshold + num8;
			if (num7 == 2938)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 54);
				if (class7.IsSelected)
				{
					num42 = record.Threshold + class7.Score * num9;
				}
			}
			else if (num7 == 2937)
			{
				RankedEntry class8 = CodeRegistry.GetRecordParameter(block, i, 1166);
				if (class8.IsSelected)
				{
					num42 = record.Threshold + class8.Score;
				}
			}
			double num44 = record.Factor1 * num26;
			double num45 = 0.0;
			double num46 = CalculateSpeciationWeight(model, i);
			// Unlike code 315, no extra power of a per-record value enters the exponential term.
			if (record.IsActive)
			{
				num41 = num40 * Math.Exp(8122.799999999999 * (0.0034129692832764505 - 1.0 / (num42 + 273.0)));
			}
			else
			{
				num41 = 0.0;
			}
			double num47 = CalculateStandardEvaporativeRate(model, i);
			double num48 = CalculateStandardVaporLoss(model, i);
			double num49 = Math.Pow(record.Factor8 * 2.0, 1.5);
			double num50 = CalculateStandardExposureFactor(model, i);
			num45 = Math.Pow(num28 * num46 * num29, 0.511 * Math.Log(num30));
			num27 += num44 / 8760.0 * (num39 * num41 + num34 * num47 + num31 * num35 * num48 + num32 * num33 * num50 + num36 * num49) * num45;
		}
		double num51 = ComputeControlFactor(num16, num17, num18, num19, true);
		double syncRateX = model.SyncRateX;
		// Output 309 reports num37 and 303 reports num38, next to the outputs shared with code
		// 315.
		result = BaseScalingFactor * (double)num6 * num27 * num51 * syncRateX * num37 * num38 * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num27;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 303)
			{
				outputs[i] = num38;
			}
			if (outputCodes[i] == 309)
			{
				outputs[i] = num37;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num51;
			}
		}
		return 1;
	}
	private static int CalculateForCode317(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		// Globals: 8 is a default value, 365 selects per-record substitutes, 1169 is the rate code
		// and 363 a default weight.
		int num6 = 1;
		double num7 = 0.0;
		int num8 = -1;
		int num9 = -1;
		double num10 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] != 54)
			{
				if (globalCodes[i] == 8)
				{
					num7 = globalReadings[i].Weight;
				}
				else if (globalCodes[i] == 365)
				{
					num9 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 1169)
				{
					num8 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 363)
				{
					num10 = globalReadings[i].Weight;
				}
			}
		}
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = -1;
		int num15 = 0;
		int num16 = -1;
		int num17 = -1;
		double num18 = 0.0;
		double num19 = 0.0;
		// Options: 1168 type row, 1170, 1171 and 1173 control codes, 1199 count, 370 divisor, 1198
		// sub-code, 1197 swap code, and 1229 weight for type 3153.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1168)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1199)
			{
				num15 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 370)
			{
				num18 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1198)
			{
				num16 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1197)
			{
				num17 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1229)
			{
				num19 = optionReadings[i].Weight;
			}
		}
		double num20 = CalculateAnnualScalingFactor(model);
		double num21 = 0.0;
		double num22 = GetRateMultiplier(block.Kind, num8);
		if (flag)
		{
			num22 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num8);
		}
		double num23 = CalculateTemperatureCorrection(model);
		// Each 1168 row sets num24 (exponent base), num25 (overall scale), num26 (coefficient on
		// the per-record value inside the exponential) and shares num27 to num30 for the
		// exponential, vapor-loss, surface and exposure terms. The 3014 row's shares add to 1.0:
		// 0.04 + 0.89 + 0.01 + 0.06.
		double num24 = 0.0;
		double num25 = 0.0;
		double num26 = 0.0;
		double num27 = 0.0;
		double num28 = 0.0;
		double num29 = 0.0;
		double num30 = 0.0;
		double num31 = 1.0;
		if (num11 == 3014)
		{
			num24 = 3.85;
			num25 = 0.1;
			num26 = 85.0;
			num27 = 0.04;
			num28 = 0.89;
			num29 = 0.01;
			num30 = 0.06;
		}
		else if (num11 == 3015)
		{
			num24 = 2.25;
			num25 = 0.4;
			num26 = 130.0;
			num27 = 0.04;
			num28 = 0.89;
			num29 = 0.01;
			num30 = 0.06;
		}
		else if (num11 == 3016)
		{
			num24 = 1.75;
			num25 = 0.3;
			num26 = 30.0;
			num27 = 0.02;
			num28 = 0.96;
			num29 = 0.01;
			num30 = 0.01;
		}
		else if (num11 == 3017)
		{
			num24 = 2.25;
			num25 = 0.4;
			num26 = 130.0;
			num27 = 0.01;
			num28 = 0.97;
			num29 = 0.01;
			num30 = 0.01;
		}
		else if (num11 == 3018)
		{
			num24 = 2.5;
			num25 = 0.3;
			num26 = 65.0;
			num27 = 0.42;
			num28 = 0.35;
			num29 = 0.22;
			num30 = 0.01;
		}
		else if (num11 == 3019)
		{
			num24 = 4.75;
			num25 = 0.01;
			num26 = 70.0;
			num27 = 0.01;
			num28 = 0.97;
			num29 = 0.01;
			num30 = 0.01;
		}
		else if (num11 == 3020)
		{
			num24 = 4.25;
			// Row 3020 scales with the square root of the 1199 count, e.g. 0.01 * sqrt(9) = 0.03,
			// but a const_316 source fixes it at 0.059.
			num25 = 0.01 * Math.Sqrt((double)num15);
			if (flag)
			{
				num25 = 0.059;
			}
			num26 = 70.0;
			num27 = 0.01;
			num28 = 0.97;
			num29 = 0.01;
			num30 = 0.01;
		}
		else if (num11 == 3021)
		{
			num24 = 5.8;
			num25 = 0.18;
			num26 = 85.0;
			num27 = 0.14;
			num28 = 0.53;
			num29 = 0.07;
			num30 = 0.26;
		}
		else if (num11 == 3022)
		{
			num24 = 5.8;
			num25 = 0.21;
			num26 = 85.0;
			num27 = 0.1;
			num28 = 0.54;
			num29 = 0.06;
			num30 = 0.3;
		}
		else if (num11 == 3023)
		{
			num24 = 5.8;
			num25 = 0.25;
			num26 = 85.0;
			num27 = 0.07;
			num28 = 0.55;
			num29 = 0.05;
			num30 = 0.33;
		}
		else if (num11 == 3024)
		{
			num24 = 5.8;
			num25 = 0.14;
			num26 = 85.0;
			num27 = 0.18;
			num28 = 0.43;
			num29 = 0.08;
			num30 = 0.31;
		}
		else if (num11 == 3025)
		{
			num24 = 5.8;
			num25 = 0.18;
			num26 = 85.0;
			num27 = 0.12;
			num28 = 0.44;
			num29 = 0.07;
			num30 = 0.37;
		}
		else if (num11 == 3026)
		{
			num24 = 5.8;
			num25 = 0.21;
			num26 = 85.0;
			num27 = 0.08;
			num28 = 0.45;
			num29 = 0.06;
			num30 = 0.41;
		}
		else if (num11 == 3027)
		{
			num24 = 1.0;
			num25 = 0.01;
			num26 = 0.0;
			num27 = 0.0;
			num28 = 1.0;
			num29 = 0.0;
			num30 = 0.0;
		}
		else if (num11 == 3028)
		{
			num24 = 1.0;
			num25 = 0.04;
			num26 = 0.0;
			num27 = 0.0;
			num28 = 1.0;
			num29 = 0.0;
			num30 = 0.0;
		}
		else if (num11 == 3153)
		{
			num24 = 4.75;
			num25 = 0.01;
			num26 = 70.0;
			num27 = 0.01;
			num28 = 0.97;
			num29 = 0.01;
			num30 = 0.01;
			num31 = num19;
		}
		// With a const_316 source the vapor-loss share becomes 1.0; the loop then drops the
		// exponential, surface and exposure terms.
		if (flag)
		{
			num28 = 1.0;
		}
		// Rows 3027 and 3028 take a further multiplier of 1, 1.5 or 2 from the 1198 code; other
		// rows keep 1.
		double num32 = 1.0;
		if (num11 == 3027 || num11 == 3028)
		{
			if (num16 == 3011)
			{
				num32 = 1.0;
			}
			else if (num16 == 3012)
			{
				num32 = 1.5;
			}
			else if (num16 == 3013)
			{
				num32 = 2.0;
			}
		}
		if (num2 == 2957)
		{
			num24 = 5.5;
		}
		else if (num2 == 2958)
		{
			num24 = 4.1;
		}
		else if (num2 == 2959)
		{
			num24 = 4.8;
		}
		double num33 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			// num34 starts at global 8. Mode 393 divides the per-record 54 score by option 370,
			// skipped when 370 is 0, and mode 392 uses the per-record 8 score.
			double num34 = num7;
			if (num9 == 393)
			{
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 54);
				if (class6.IsSelected && num18 != 0.0)
				{
					num34 = class6.Score / num18;
				}
			}
			else if (num9 == 392)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 8);
				if (class7.IsSelected)
				{
					num34 = class7.Score;
				}
			}
			double num35 = record.Threshold;
			double num36 = record.Factor1 * num20;
			double num37 = 0.0;
			double num38 = CalculateSpeciationWeight(model, i);
			double num39 = 1.0;
			if (num11 == 3153)
			{
				num39 = num10;
				RankedEntry class8 = CodeRegistry.GetRecordParameter(block, i, 363);
				if (class8.IsSelected)
				{
					num39 = class8.Score;
				}
			}
			double num41 = 0.0;
			// Exponential 1740.6 * (1/293 - 1/(Threshold + 273 + num26 * num34)); the row
			// coefficient turns num34 into an offset, e.g. 85 * 0.5 adds 42.5. It is 0 with a
			// const_316 source or for inactive records.
			if (!flag && record.IsActive)
			{
				num41 = num39 * num27 * Math.Exp(1740.6 * (0.0034129692832764505 - 1.0 / (num35 + 273.0 + num26 * num34)));
			}
			double num42 = num28 * CalculateStandardEvaporativeRate(model, i);
			double num43 = num28 * CalculateStandardVaporLoss(model, i);
			double num44 = num43;
			// With a const_316 source and 1197 code 3009, the evaporative rate replaces vapor
			// loss.
			if (flag && num17 == 3009)
			{
				num44 = num42;
			}
			double num45 = 0.0;
			double num46 = 0.0;
			if (!flag)
			{
				num45 = num29 * Math.Pow(record.Factor8 * 2.0, 1.5);
			}
			if (!flag)
			{
				num46 = num30 * CalculateStandardExposureFactor(model, i);
			}
			num37 = Math.Pow(num22 * num38 * num23, 0.511 * Math.Log(num24));
			// num25 scales the whole bracket, while the technology factor and the 1198 multiplier
			// apply only to the vapor-loss term.
			num21 += num36 / 8760.0 * num25 * (num41 + num33 * num32 * num44 + num45 + num46) * num37;
		}
		double num47 = ComputeControlFactor(num12, num13, -1, num14, false);
		double syncRateX = model.SyncRateX;
		// num31 is the 1229 weight for row 3153 and 1 otherwise; num3 is the source weight.
		result = BaseScalingFactor * (double)num6 * num21 * num47 * syncRateX * num31 * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num21;
			}
			if (outputCodes[i] == 303)
			{
				outputs[i] = num31;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num47;
			}
		}
		return 1;
	}
	private static int CalculateForCode318(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		// Globals: 6 is a default value, 365 selects per-record substitutes, 1169 is the rate code
		// and 363 a default weight.
		int num6 = 1;
		double num7 = 0.0;
		int num8 = -1;
		int num9 = -1;
		double num10 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] != 366)
			{
				if (globalCodes[i] == 6)
				{
					num7 = globalReadings[i].Weight;
				}
				else if (globalCodes[i] == 365)
				{
					num9 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 1169)
				{
					num8 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 363)
				{
					num10 = globalReadings[i].Weight;
				}
			}
		}
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = -1;
		int num15 = -1;
		double num16 = 0.0;
		double num17 = 0.0;
		// Options: 1200 type row, control codes, 367 divisor for per-record 366 scores, 1197 swap
		// code and 1229 weight.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1200)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] != 1199)
			{
				if (optionCodes[i] == 367)
				{
					num16 = optionReadings[i].Weight;
				}
				else if (optionCodes[i] != 1198)
				{
					if (optionCodes[i] == 1197)
					{
						num15 = optionReadings[i].Level;
					}
					else if (optionCodes[i] == 1229)
					{
						num17 = optionReadings[i].Weight;
					}
				}
			}
		}
		double num18 = CalculateAnnualScalingFactor(model);
		double num19 = 0.0;
		double num20 = GetRateMultiplier(block.Kind, num8);
		if (flag)
		{
			num20 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num8);
		}
		double num21 = CalculateTemperatureCorrection(model);
		// Each 1200 row sets num22 (exponent base), num23 (overall scale), num28 (activation in
		// the exponential), num24 (reference value whose ratio is cubed) and shares num25 to num27
		// for the exponential, vapor-loss and surface terms; row 3029 gives 0.7 + 0.28 + 0.02 =
		// 1.0. Rows 3154 to 3156 also take the 1229 weight as the result multiplier num29.
		double num22 = 0.0;
		double num23 = 0.0;
		double num24 = 1.0;
		double num25 = 0.0;
		double num26 = 0.0;
		double num27 = 0.0;
		double num28 = 0.0;
		double num29 = 1.0;
		if (num11 == 3029)
		{
			num22 = 6.05;
			num23 = 0.03;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
		}
		else if (num11 == 3030)
		{
			num22 = 6.05;
			num23 = 0.05;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
		}
		else if (num11 == 3031)
		{
			num22 = 6.05;
			num23 = 0.4;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.69;
			num26 = 0.26;
			num27 = 0.05;
		}
		else if (num11 == 3032)
		{
			num22 = 6.05;
			num23 = 0.08;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
		}
		else if (num11 == 3033)
		{
			num22 = 6.05;
			num23 = 0.15;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
		}
		else if (num11 == 3034)
		{
			num22 = 6.05;
			num23 = 1.2;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.44;
			num26 = 0.51;
			num27 = 0.05;
		}
		else if (num11 == 3035)
		{
			num22 = 6.05;
			num23 = 0.08;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
		}
		else if (num11 == 3036)
		{
			num22 = 6.05;
			num23 = 0.15;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
		}
		else if (num11 == 3037)
		{
			num22 = 6.4;
			num23 = 0.21;
			num28 = 0.4;
			num24 = 0.5;
			num25 = 0.85;
			num26 = 0.14;
			num27 = 0.01;
		}
		else if (num11 == 3038)
		{
			num22 = 6.4;
			num23 = 0.4;
			num28 = 0.4;
			num24 = 0.55;
			num25 = 0.85;
			num26 = 0.14;
			num27 = 0.01;
		}
		else if (num11 == 3039)
		{
			num22 = 6.95;
			num23 = 0.77;
			num28 = 0.15;
			num24 = 0.6;
			num25 = 0.87;
			num26 = 0.01;
			num27 = 0.12;
		}
		else if (num11 == 3040)
		{
			num22 = 6.95;
			num23 = 0.33;
			num28 = 0.15;
			num24 = 0.6;
			num25 = 0.81;
			num26 = 0.01;
			num27 = 0.18;
		}
		else if (num11 == 3041)
		{
			num22 = 6.95;
			num23 = 0.05;
			num28 = 0.15;
			num24 = 0.6;
			num25 = 0.88;
			num26 = 0.04;
			num27 = 0.08;
		}
		else if (num11 == 3042)
		{
			num22 = 6.95;
			num23 = 1.09;
			num28 = 0.15;
			num24 = 0.4;
			num25 = 0.86;
			num26 = 0.12;
			num27 = 0.02;
		}
		else if (num11 == 3043)
		{
			num22 = 6.95;
			num23 = 0.54;
			num28 = 0.15;
			num24 = 0.4;
			// Row 3043's shares depend on the source block: 0.85 and 0.15 with a const_316 source,
			// 0.84 and 0.14 without.
			if (flag)
			{
				num25 = 0.85;
				num26 = 0.15;
			}
			else
			{
				num25 = 0.84;
				num26 = 0.14;
			}
			num27 = 0.02;
		}
		else if (num11 == 3044)
		{
			num22 = 6.95;
			num23 = 0.25;
			num28 = 0.15;
			num24 = 0.4;
			num25 = 0.94;
			num26 = 0.04;
			num27 = 0.02;
		}
		else if (num11 == 3045)
		{
			num22 = 0.0;
			num23 = 0.1;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.71;
			num26 = 0.29;
			num27 = 0.0;
		}
		else if (num11 == 3154)
		{
			num22 = 6.05;
			num23 = 0.03;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
			num29 = num17;
		}
		else if (num11 == 3155)
		{
			num22 = 6.05;
			num23 = 0.05;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.7;
			num26 = 0.28;
			num27 = 0.02;
			num29 = num17;
		}
		else if (num11 == 3156)
		{
			num22 = 6.05;
			num23 = 0.4;
			num28 = 0.1;
			num24 = 0.3;
			num25 = 0.69;
			num26 = 0.26;
			num27 = 0.05;
			num29 = num17;
		}
		if (num2 == 2957)
		{
			num22 = 5.5;
		}
		else if (num2 == 2958)
		{
			num22 = 4.1;
		}
		else if (num2 == 2959)
		{
			num22 = 4.8;
		}
		double num30 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			// num31 starts at global 6. Mode 393 divides the per-record 366 score by option 367,
			// skipped when 367 is 0, and mode 392 uses the per-record 6 score.
			double num31 = num7;
			if (num9 == 393)
			{
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 366);
				if (class6.IsSelected && num16 != 0.0)
				{
					num31 = class6.Score / num16;
				}
			}
			else if (num9 == 392)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 6);
				if (class7.IsSelected)
				{
					num31 = class7.Score;
				}
			}
			double num32 = record.Threshold;
			double num33 = record.Factor1 * num18;
			double num34 = 0.0;
			double num35 = CalculateSpeciationWeight(model, i);
			double num36 = 0.0;
			double num37 = 1.0;
			// Rows 3154 to 3156 use a per-record 363 weight and add the standard exposure factor
			// without a share.
			if (num11 == 3154 || num11 == 3155 || num11 == 3156)
			{
				num37 = num10;
				RankedEntry class8 = CodeRegistry.GetRecordParameter(block, i, 363);
				if (class8.IsSelected)
				{
					num37 = class8.Score;
				}
				num36 = CalculateStandardExposureFactor(model, i);
			}
			double num38 = 0.0;
			// Exponential term: weight * share * (num31 / num24)^3 * exp(11604 * num28 * (1/293 -
			// 1/(Threshold + 273))); num31 = 0.6 with num24 = 0.3 cubes 2 to 8. Unlike code 317,
			// this term is kept with a const_316 source, and only inactive records give 0.
			if (record.IsActive)
			{
				num38 = num37 * num25 * Math.Pow(num31 / num24, 3.0) * Math.Exp(11604.0 * num28 * (0.0034129692832764505 - 1.0 / (num32 + 273.0)));
			}
			double num39 = num26 * CalculateStandardEvaporativeRate(model, i);
			double num40 = num26 * CalculateStandardVaporLoss(model, i);
			double num41 = num40;
			if (flag && num15 == 3009)
			{
				num41 = num39;
			}
			double num42 = 0.0;
			if (!flag)
			{
				num42 = num27 * Math.Pow(record.Factor8 * 2.0, 1.5);
			}
			num34 = Math.Pow(num20 * num35 * num21, 0.511 * Math.Log(num22));
			// num23 scales the bracket, and the technology factor applies to the vapor-loss term
			// only.
			num19 += num33 / 8760.0 * num23 * (num38 + num30 * num41 + num42 + num36) * num34;
		}
		double num43 = ComputeControlFactor(num12, num13, -1, num14, false);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num19 * num43 * syncRateX * num29 * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num19;
			}
			if (outputCodes[i] == 303)
			{
				outputs[i] = num29;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num43;
			}
		}
		return 1;
	}
	private static int CalculateForCode319(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		// Globals: 1166 is a default offset, 1169 the rate code and 363 a default weight.
		int num6 = 1;
		double num7 = 0.0;
		int num8 = -1;
		double num9 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num7 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 1169)
			{
				num8 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 363)
			{
				num9 = globalReadings[i].Weight;
			}
		}
		int num10 = -1;
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = -1;
		double num15 = 0.0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1201)
			{
				num10 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1197)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1229)
			{
				num15 = optionReadings[i].Weight;
			}
		}
		double num16 = CalculateAnnualScalingFactor(model);
		double num17 = 0.0;
		double num18 = GetRateMultiplier(block.Kind, num8);
		if (flag)
		{
			num18 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num8);
		}
		double num19 = CalculateTemperatureCorrection(model);
		// Each 1201 row sets num20 (exponent base), num21 (overall scale), num22 (activation) and
		// shares num23 to num25 for the exponential, vapor-loss and surface terms; row 3046 gives
		// 0.01 + 0.73 + 0.26 = 1.0. Rows 3048 and 3157 use a vapor-loss share of 0.29 with a
		// const_316 source and 0.28 without; 3157 also takes the 1229 weight as num26.
		double num20 = 0.0;
		double num21 = 0.0;
		double num22 = 0.0;
		double num23 = 0.0;
		double num24 = 0.0;
		double num25 = 0.0;
		double num26 = 1.0;
		if (num10 == 3046)
		{
			num20 = 4.05;
			num21 = 0.025;
			num22 = 0.15;
			num23 = 0.01;
			num24 = 0.73;
			num25 = 0.26;
		}
		else if (num10 == 3047)
		{
			num20 = 8.05;
			num21 = 0.05;
			num22 = 0.15;
			num23 = 0.09;
			num24 = 0.79;
			num25 = 0.12;
		}
		else if (num10 == 3048)
		{
			num20 = 4.4;
			num21 = 0.05;
			num22 = 0.15;
			num23 = 0.71;
			if (flag)
			{
				num24 = 0.29;
			}
			else
			{
				num24 = 0.28;
			}
			num25 = 0.01;
		}
		else if (num10 == 3049)
		{
			num20 = 6.9;
			num21 = 0.125;
			num22 = 0.15;
			num23 = 0.01;
			num24 = 0.73;
			num25 = 0.26;
		}
		else if (num10 == 3050)
		{
			num20 = 6.8;
			num21 = 0.25;
			num22 = 0.15;
			num23 = 0.15;
			num24 = 0.69;
			num25 = 0.16;
		}
		else if (num10 == 3157)
		{
			num20 = 4.4;
			num21 = 0.05;
			num22 = 0.15;
			num23 = 0.71;
			if (flag)
			{
				num24 = 0.29;
			}
			else
			{
				num24 = 0.28;
			}
			num25 = 0.01;
			num26 = num15;
		}
		if (num2 == 2957)
		{
			num20 = 5.5;
		}
		else if (num2 == 2958)
		{
			num20 = 4.1;
		}
		else if (num2 == 2959)
		{
			num20 = 4.8;
		}
		double num27 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num28 = record.Threshold;
			// The offset is the per-record 1166 score when selected and global 1166 otherwise;
			// there is no mode choice in this code.
			double num29 = num7;
			RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 1166);
			if (class6.IsSelected)
			{
				num29 = class6.Score;
			}
			double num30 = record.Factor1 * num16;
			double num31 = 0.0;
			double num32 = CalculateSpeciationWeight(model, i);
			double num33 = 1.0;
			if (num10 == 3157)
			{
				num33 = num9;
				class6 = CodeRegistry.GetRecordParameter(block, i, 363);
				if (class6.IsSelected)
				{
					num33 = class6.Score;
				}
			}
			double num34 = 0.0;
			// Exponential 11604 * num22 * (1/293 - 1/(Threshold + offset + 273)), weighted by the
			// 363 weight for row 3157 and by 1 otherwise.
			if (record.IsActive)
			{
				num34 = num33 * num23 * Math.Exp(11604.0 * num22 * (0.0034129692832764505 - 1.0 / (num28 + num29 + 273.0)));
			}
			double num35 = num24 * CalculateStandardEvaporativeRate(model, i);
			double num36 = num24 * CalculateStandardVaporLoss(model, i);
			double num37 = num36;
			if (flag && num14 == 3009)
			{
				num37 = num35;
			}
			double num38 = 0.0;
			if (!flag)
			{
				num38 = num25 * Math.Pow(record.Factor8 * 2.0, 1.5);
			}
			num31 = Math.Pow(num18 * num32 * num19, 0.511 * Math.Log(num20));
			double num39 = 0.0;
			// Only row 3157 adds the standard exposure factor, without a share.
			if (num10 == 3157)
			{
				num39 = CalculateStandardExposureFactor(model, i);
			}
			num17 += num30 / 8760.0 * num21 * (num34 + num27 * num37 + num38 + num39) * num31;
		}
		double num40 = ComputeControlFactor(num11, num12, -1, num13, false);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num17 * num40 * syncRateX * num26 * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num17;
			}
			if (outputCodes[i] == 303)
			{
				outputs[i] = num26;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num40;
			}
		}
		return 1;
	}
	private static int CalculateForCode321(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		// Globals as in code 315, minus 6, 365 and 363.
		int num6 = 1;
		int num7 = -1;
		double num8 = 0.0;
		double num9 = 0.0;
		int num10 = -1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num8 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] != 54)
			{
				if (globalCodes[i] == 1167)
				{
					num9 = globalReadings[i].Weight;
				}
				else if (globalCodes[i] == 1165)
				{
					num7 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 1169)
				{
					num10 = globalReadings[i].Level;
				}
			}
		}
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = -1;
		int num15 = -1;
		int num16 = -1;
		int num17 = 0;
		int num18 = 1;
		// Options: 1205 type row, 1206 device code, 1170 to 1173 control codes, 1174 device count,
		// and 1207 unit count (1 when absent).
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1205)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1206)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1172)
			{
				num15 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num16 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1174)
			{
				num17 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1207)
			{
				num18 = optionReadings[i].Level;
			}
		}
		double num19 = CalculateAnnualScalingFactor(model);
		double num20 = 0.0;
		double num21 = GetRateMultiplier(block.Kind, num10);
		if (flag)
		{
			num21 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num10);
		}
		double num22 = CalculateTemperatureCorrection(model);
		double num23 = 5.2;
		if (num2 == 2957)
		{
			num23 = 5.5;
		}
		else if (num2 == 2958)
		{
			num23 = 4.1;
		}
		else if (num2 == 2959)
		{
			num23 = 4.8;
		}
		double num24 = GetTechnologyFactor(num);
		double num25 = GetCaptureFactor(num4);
		double num26 = 0.0;
		double num27 = 0.0;
		double num28 = 0.0;
		double num29 = 0.0;
		// Device factors use the 1174 count and an exponent base of 0; with base 0, device 3008's
		// factor2 is the technology factor * 0.011.
		CalculateEmissionFactorsByCode(block, num12, num10, num17, num24, 0.0, ref num26, ref num27, ref num28, ref num29, num2);
		if (flag)
		{
			num29 = 0.0;
		}
		// Rows 3085 and 3086 set activation num33 and extra weights: num30 on the exponential,
		// num31 added to the vapor-loss device factor and num32 added to the surface factor. Other
		// types leave all four at 0.
		double num30 = 0.0;
		double num31 = 0.0;
		double num32 = 0.0;
		double num33 = 0.0;
		if (num11 == 3085)
		{
			num33 = 0.4;
			num30 = 0.05;
			num31 = 0.01;
			num32 = 0.005;
		}
		else if (num11 == 3086)
		{
			num33 = 0.4;
			num30 = 0.11;
			num31 = 0.021;
			num32 = 0.011;
		}
		// More than one unit scales the three extra weights by the square root of the 1207 count,
		// so 9 units triple them.
		if (num18 > 1)
		{
			double num34 = Math.Sqrt((double)num18);
			num30 *= num34;
			num31 *= num34;
			num32 *= num34;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num36 = 0.0;
			// Offset selection as in code 315, with the two modes tested in the other order.
			double num37 = record.Threshold + num8;
			if (num7 == 2937)
			{
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 1166);
				if (class6.IsSelected)
				{
					num37 = record.Threshold + class6.Score;
				}
			}
			else if (num7 == 2938)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 54);
				if (class7.IsSelected)
				{
					num37 = record.Threshold + class7.Score * num9;
				}
			}
			double num38 = record.Factor1 * num19;
			double num39 = 0.0;
			double num40 = CalculateSpeciationWeight(model, i);
			double num41 = 1.0;
			// num41 is fixed at 1, and inactive records get 0.
			if (record.IsActive)
			{
				num36 = num41 * Math.Exp(11604.0 * num33 * (0.0034129692832764505 - 1.0 / (num37 + 273.0)));
			}
			else
			{
				num36 = 0.0;
			}
			double num42 = CalculateStandardEvaporativeRate(model, i);
			double num43 = CalculateStandardVaporLoss(model, i);
			double num44 = Math.Pow(record.Factor8 * 2.0, 1.5);
			double num45 = CalculateStandardExposureFactor(model, i);
			num39 = Math.Pow(num21 * num40 * num22, 0.511 * Math.Log(num23));
			// With a const_316 source only the device surface factor num29 is zeroed; the type's
			// extra num32 still multiplies the surface term.
			num20 += num38 / 8760.0 * (num30 * num36 + num27 * num42 + num24 * (num28 + num31) * num43 + num25 * num26 * num45 + (num29 + num32) * num44) * num39;
		}
		double num46 = ComputeControlFactor(num13, num14, num15, num16, true);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num20 * num46 * syncRateX * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num20;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num46;
			}
		}
		return 1;
	}
	private static int CalculateForCode322(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		int num6 = 1;
		int num7 = -1;
		double num8 = 0.0;
		double num9 = 0.0;
		int num10 = -1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num8 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] != 54)
			{
				if (globalCodes[i] == 1167)
				{
					num9 = globalReadings[i].Weight;
				}
				else if (globalCodes[i] == 1165)
				{
					num7 = globalReadings[i].Level;
				}
				else if (globalCodes[i] == 1169)
				{
					num10 = globalReadings[i].Level;
				}
			}
		}
		// Options as in code 321, with 1208 type row, 1209 device code, 1196 exponent base and
		// 1207 unit count.
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = -1;
		int num15 = -1;
		int num16 = -1;
		double num17 = 0.0;
		int num19 = 1;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1208)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1209)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1172)
			{
				num15 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num16 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1196)
			{
				num17 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1207)
			{
				num19 = optionReadings[i].Level;
			}
		}
		double num20 = CalculateAnnualScalingFactor(model);
		double num21 = 0.0;
		double num22 = GetRateMultiplier(block.Kind, num10);
		if (flag)
		{
			num22 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num10);
		}
		double num23 = CalculateTemperatureCorrection(model);
		// Exponent base 4.85 unless the source 1180 code overrides it.
		double num24 = 4.85;
		if (num2 == 2957)
		{
			num24 = 5.5;
		}
		else if (num2 == 2958)
		{
			num24 = 4.1;
		}
		else if (num2 == 2959)
		{
			num24 = 4.8;
		}
		double num25 = GetTechnologyFactor(num);
		double num26 = GetCaptureFactor(num4);
		double num27 = 0.0;
		double num28 = 0.0;
		double num29 = 0.0;
		double num30 = 0.0;
		// Device count is fixed at 1 here, so the count-based device formulas reduce to their exp
		// constant, e.g. device 3063 gives factor1 = exp(-5.88) ≈ 0.0028.
		CalculateEmissionFactorsByCode(block, num12, num10, 1, num25, num17, ref num27, ref num28, ref num29, ref num30, num2);
		if (flag)
		{
			num30 = 0.0;
		}
		// Rows 3098 and 3099 share activation 0.4 and differ only in the exponential weight num31.
		double num31 = 0.0;
		double num32 = 0.0;
		if (num11 == 3098)
		{
			num32 = 0.4;
			num31 = 0.01;
		}
		else if (num11 == 3099)
		{
			num32 = 0.4;
			num31 = 0.05;
		}
		// Only num31 is scaled by the square root of the 1207 count.
		if (num19 > 1)
		{
			double num33 = Math.Sqrt((double)num19);
			num31 *= num33;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num34 = 0.0;
			double num35 = 0.0;
			double num36 = record.Threshold + num8;
			if (num7 == 2937)
			{
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 1166);
				if (class6.IsSelected)
				{
					num36 = record.Threshold + class6.Score;
				}
			}
			else if (num7 == 2938)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 54);
				if (class7.IsSelected)
				{
					num36 = record.Threshold + class7.Score * num9;
				}
			}
			double num37 = record.Factor1 * num20;
			double num38 = 0.0;
			double num39 = CalculateSpeciationWeight(model, i);
			num34 = 1.0;
			if (record.IsActive)
			{
				num35 = num34 * Math.Exp(11604.0 * num32 * (0.0034129692832764505 - 1.0 / (num36 + 273.0)));
			}
			else
			{
				num35 = 0.0;
			}
			double num41 = CalculateStandardEvaporativeRate(model, i);
			double num42 = CalculateStandardVaporLoss(model, i);
			double num43 = Math.Pow(record.Factor8 * 2.0, 1.5);
			double num44 = CalculateStandardExposureFactor(model, i);
			num38 = Math.Pow(num22 * num39 * num23, 0.511 * Math.Log(num24));
			num21 += num37 / 8760.0 * (num31 * num35 + num28 * num41 + num25 * num29 * num42 + num26 * num27 * num44 + num30 * num43) * num38;
		}
		double num45 = ComputeControlFactor(num13, num14, num15, num16, true);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num21 * num45 * syncRateX * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num21;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num45;
			}
		}
		return 1;
	}
	private static int CalculateForCode325(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Globals: 54 is a weight used in the row formulas and 1218 the rate code.
		int num = 1;
		double num2 = 0.0;
		int num3 = -1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 54)
			{
				num2 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 1218)
			{
				num3 = globalReadings[i].Level;
			}
		}
		int num4 = -1;
		int num5 = -1;
		int num6 = -1;
		int num7 = -1;
		int num8 = -1;
		double num9 = 0.0;
		double num10 = 0.0;
		double num11 = 0.0;
		double num12 = 0.0;
		double num13 = 0.0;
		double num14 = 0.0;
		double num15 = 0.0;
		// Options: 1217 type row, 1219 sub-row, 1170, 1171 and 1173 control codes, and weights
		// 1220 to 1226.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1217)
			{
				num4 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1219)
			{
				num5 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num6 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num7 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num8 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1220)
			{
				num9 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1222)
			{
				num10 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1223)
			{
				num11 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1221)
			{
				num12 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1224)
			{
				num13 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1226)
			{
				num15 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1225)
			{
				num14 = optionReadings[i].Weight;
			}
		}
		double num16 = CalculateAnnualScalingFactor(model);
		double num17 = 0.0;
		// Type 3131 fixes the rate multiplier at 1.4; other types look up the 1218 code for this
		// block's kind.
		double num18 = 0.0;
		if (num4 == 3131)
		{
			num18 = 1.4;
		}
		else
		{
			num18 = GetRateMultiplier(block.Kind, num3);
		}
		double num19 = CalculateTemperatureCorrection(model);
		// Exponent base 2.4, 1.8 or 3.15 by type.
		double num20 = 0.0;
		if (num4 == 3129)
		{
			num20 = 2.4;
		}
		else if (num4 == 3130)
		{
			num20 = 1.8;
		}
		else if (num4 == 3131)
		{
			num20 = 3.15;
		}
		// num23 is an extra amount added to the result only when SyncEnabledAlt is set. With p =
		// 1220, q = 1222, r = 1223 and cap = 1221: num21 = p * 6.579^(1/r) / q, num22 = min(num21,
		// cap) and num23 = 1.05e8 * num22^(r - 1) / (p / q)^r. Example p = 10, q = 1, r = 2 and a
		// large cap: num21 ≈ 25.65 and num23 ≈ 1.05e8 * 25.65 / 100 ≈ 2.69e7.
		double num21 = num9 * Math.Pow(6.579, 1.0 / num11) / num10;
		double num22 = num12;
		if (num21 < num12)
		{
			num22 = num21;
		}
		double num23 = 1.05E+08 * Math.Pow(num22, num11 - 1.0) / Math.Pow(num9 / num10, num11);
		// Multiplier by the 1219 code, applied to the first two row coefficients of types 3129 and
		// 3130.
		double num24 = 0.0;
		if (num5 == 3134)
		{
			num24 = 2.48;
		}
		else if (num5 == 3135)
		{
			num24 = 1.0;
		}
		else if (num5 == 3136)
		{
			num24 = 0.46;
		}
		else if (num5 == 3137)
		{
			num24 = 0.28;
		}
		double num25 = 0.0;
		double num26 = 0.0;
		double num27 = 0.0;
		double num28 = 0.0;
		double num29 = 0.0;
		// Row coefficients: num25 weights the surface term, num26 the exponential, num27 vapor
		// loss and num28 exposure, and num29 is the activation. Types 3129 and 3130 use only
		// surface and exponential terms, scaled by num24, with num26 growing exponentially in the
		// 54 weight; type 3131 adds offsets driven by the 1225 and 1224 weights and uses all four
		// terms.
		if (num4 == 3129)
		{
			num25 = num24 * 126.0 * Math.Pow(num13, 1.11);
			num26 = num24 * 193.0 * Math.Exp(num2 / 115.0);
			num29 = 0.6;
		}
		else if (num4 == 3130)
		{
			num25 = num24 * 11.0 * Math.Pow(num13, 2.48);
			num26 = num24 * 96.5 * Math.Exp(num2 / 10.8);
			num29 = 0.5;
		}
		else if (num4 == 3131)
		{
			num25 = 262.0 + Math.Exp((num14 - 14.4) / 3.97);
			num27 = 524.0 + Math.Exp((num14 - 11.7) / 3.97);
			// The 1226 term divides by the square root of that weight, so num26 is set only for a
			// positive 1226 weight and otherwise stays 0.
			if (num15 > 0.0)
			{
				num26 = 13.6 + Math.Pow(num2 / 40.7, 2.5) + 215.0 / Math.Sqrt(num15);
			}
			num28 = 128.0 + Math.Exp((num13 - 16.9) / 1.18);
			num29 = 0.35;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num30 = 0.0;
			double num31 = record.Factor1 * num16;
			double num32 = 0.0;
			double num33 = CalculateSpeciationWeight(model, i);
			// Exponential 11604 * num29 * (1/293 - 1/(Threshold + 273)); inactive records give 0.
			if (record.IsActive)
			{
				num30 = Math.Exp(11604.0 * num29 * (0.0034129692832764505 - 1.0 / (record.Threshold + 273.0)));
			}
			else
			{
				num30 = 0.0;
			}
			double num34 = 0.0;
			// Vapor loss and exposure are computed only for type 3131, the only type with nonzero
			// num27 and num28.
			if (num4 == 3131)
			{
				num34 = CalculateStandardVaporLoss(model, i);
			}
			double value = Math.Pow(record.Factor8 * 2.0, 1.5);
			double num35 = 0.0;
			if (num4 == 3131)
			{
				num35 = CalculateStandardExposureFactor(model, i);
			}
			num32 = Math.Pow(num18 * num33 * num19, 0.511 * Math.Log(num20));
			num17 += num31 / 8760.0 * (num26 * num30 + num27 * num34 + num25 * value + num28 * num35) * num32;
		}
		double num36 = ComputeControlFactor(num6, num7, -1, num8, false);
		double num37 = model.SyncRateX;
		// With SyncEnabledAlt, num23 is added after the control factor and SyncRateX, so it is
		// scaled only by BaseScalingFactor and the code-0 multiplier; output 310 reports num23
		// either way.
		if (model.SyncEnabledAlt)
		{
			result = BaseScalingFactor * (double)num * (num17 * num36 * num37 + num23);
		}
		else
		{
			result = BaseScalingFactor * (double)num * num17 * num36 * num37;
		}
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num17;
			}
			if (outputCodes[i] == 310)
			{
				outputs[i] = num23;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = num37;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num36;
			}
		}
		return 1;
	}
	private static int CalculateForCode326(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int num = 1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
		}
		// Options: 1227 type row, control codes, weights 1220, 1223 and 1221, and the 1228 count.
		int num2 = -1;
		int num3 = -1;
		int num4 = -1;
		int num5 = -1;
		double num6 = 0.0;
		double num7 = 0.0;
		double num8 = 0.0;
		int num9 = 0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1227)
			{
				num2 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num3 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num4 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num5 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1220)
			{
				num6 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1223)
			{
				num7 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1221)
			{
				num8 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1228)
			{
				num9 = optionReadings[i].Level;
			}
		}
		double num10 = CalculateAnnualScalingFactor(model);
		double num11 = 0.0;
		// Fixed rate multiplier 1.3 and exponent base 6.4; there is no source-block lookup in this
		// code.
		double num12 = 1.3;
		double num13 = CalculateTemperatureCorrection(model);
		double num14 = 6.4;
		// Same extra amount as code 325 but without the divisor: num15 = p * 6.579^(1/r), capped
		// at the 1221 weight, and num17 = 1.05e8 * num16^(r - 1) / p^r.
		double num15 = num6 * Math.Pow(6.579, 1.0 / num7);
		double num16 = num8;
		if (num15 < num8)
		{
			num16 = num15;
		}
		double num17 = 1.05E+08 * Math.Pow(num16, num7 - 1.0) / Math.Pow(num6, num7);
		// Fixed shares 0.85, 0.14 and 0.01 for the exponential, vapor-loss and surface terms, with
		// activation 0.4; the 1227 row picks only the scale num18.
		double num18 = 0.0;
		double num19 = 0.85;
		double num20 = 0.14;
		double num21 = 0.01;
		double num22 = 0.4;
		if (num2 == 3138)
		{
			num18 = 0.21;
		}
		else if (num2 == 3139)
		{
			num18 = 0.21;
		}
		else if (num2 == 3140)
		{
			num18 = 0.29;
		}
		else if (num2 == 3141)
		{
			num18 = 0.4;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num23 = 0.0;
			double num24 = record.Factor1 * num10;
			double num25 = 0.0;
			double num26 = CalculateSpeciationWeight(model, i);
			if (record.IsActive)
			{
				num23 = num19 * Math.Exp(11604.0 * num22 * (0.0034129692832764505 - 1.0 / (record.Threshold + 273.0)));
			}
			else
			{
				num23 = 0.0;
			}
			double num27 = num20 * CalculateStandardVaporLoss(model, i);
			double num28 = num21 * Math.Pow(record.Factor8 * 2.0, 1.5);
			num25 = Math.Pow(num12 * num26 * num13, 0.511 * Math.Log(num14));
			// num18 and the 1228 count scale each record's share.
			num11 += num18 * (double)num9 * (num24 / 8760.0) * (num23 + num27 + num28) * num25;
		}
		double num29 = ComputeControlFactor(num3, num4, -1, num5, false);
		double num30 = model.SyncRateX;
		if (model.SyncEnabledAlt)
		{
			result = BaseScalingFactor * (double)num * (num11 * num29 * num30 + num17);
		}
		else
		{
			result = BaseScalingFactor * (double)num * num11 * num29 * num30;
		}
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num11;
			}
			if (outputCodes[i] == 310)
			{
				outputs[i] = num17;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = num30;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num29;
			}
		}
		return 1;
	}
	private static int CalculateForCode327(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		int num6 = 1;
		double num7 = 0.0;
		int num8 = -1;
		double num9 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num7 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 1169)
			{
				num8 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 363)
			{
				num9 = globalReadings[i].Weight;
			}
		}
		// Options: 1230 type row, control codes 1170, 1171 and 1172 in locals num11, num13 and
		// num12, the 1173 weight, and 1229 as result multiplier.
		int num10 = -1;
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = -1;
		double num15 = 0.0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1230)
			{
				num10 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1172)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] != 1198)
			{
				if (optionCodes[i] == 1229)
				{
					num15 = optionReadings[i].Weight;
				}
			}
		}
		double num16 = CalculateAnnualScalingFactor(model);
		double num17 = 0.0;
		double num18 = GetRateMultiplier(block.Kind, num8);
		if (flag)
		{
			num18 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num8);
		}
		double num19 = CalculateTemperatureCorrection(model);
		double num20 = 0.0;
		double num21 = 0.0;
		double num22 = 0.0;
		double num23 = 0.0;
		double num24 = 0.0;
		double num25 = 0.0;
		// num36 takes the 1229 weight for every type, unlike codes 317 to 319 where only specific
		// rows use it; it multiplies the result.
		double num36 = num15;
		// Each 1230 row sets exponent base num20, scale num21 and shares num22 to num25 for the
		// exponential, vapor-loss, surface and exposure terms; row 3158 gives 0.01 + 0.67 + 0.3 +
		// 0.02 = 1.0.
		if (num10 == 3158)
		{
			num20 = 2.6;
			num21 = 0.5;
			num22 = 0.01;
			num23 = 0.67;
			num24 = 0.3;
			num25 = 0.02;
		}
		else if (num10 == 3159)
		{
			num20 = 2.6;
			num21 = 1.0;
			num22 = 0.01;
			num23 = 0.67;
			num24 = 0.3;
			num25 = 0.02;
		}
		else if (num10 == 3160)
		{
			num20 = 2.6;
			num21 = 1.0;
			num22 = 0.01;
			num23 = 0.69;
			num24 = 0.3;
			num25 = 0.0;
		}
		else if (num10 == 3161)
		{
			num20 = 6.25;
			num21 = 3.75;
			num22 = 0.01;
			num23 = 0.67;
			num24 = 0.3;
			num25 = 0.02;
		}
		// A const_316 source sets the vapor-loss share to 1.0, and the loop drops the other terms.
		if (flag)
		{
			num23 = 1.0;
		}
		if (num2 == 2957)
		{
			num20 = 5.5;
		}
		else if (num2 == 2958)
		{
			num20 = 4.1;
		}
		else if (num2 == 2959)
		{
			num20 = 4.8;
		}
		double num26 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num27 = record.Threshold;
			double value = record.Factor1 * num16;
			double num28 = 0.0;
			double num29 = CalculateSpeciationWeight(model, i);
			double num30 = num9;
			// Weight from the per-record 363 score when selected, else global 363.
			RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 363);
			if (class6.IsSelected)
			{
				num30 = class6.Score;
			}
			class6 = CodeRegistry.GetRecordParameter(block, i, 1166);
			if (class6.IsSelected)
			{
				num7 = class6.Score;
			}
			double num31 = 0.0;
			// Exponential 1740.6 * (1/293 - 1/(Threshold + num7 + 273)); it is 0 with a const_316
			// source or for inactive records.
			if (!flag && record.IsActive)
			{
				num31 = num30 * num22 * Math.Exp(1740.6 * (0.0034129692832764505 - 1.0 / (num27 + num7 + 273.0)));
			}
			CalculateStandardEvaporativeRate(model, i);
			double value2 = num23 * CalculateStandardVaporLoss(model, i);
			double num32 = value2;
			double num33 = 0.0;
			double value3 = 0.0;
			if (!flag)
			{
				num33 = num24 * Math.Pow(record.Factor8 * 2.0, 1.5);
			}
			if (!flag)
			{
				value3 = num25 * CalculateStandardExposureFactor(model, i);
			}
			num28 = Math.Pow(num18 * num29 * num19, 0.511 * Math.Log(num20));
			num17 += value / 8760.0 * num21 * (num31 + num26 * num32 + num33 + value3) * num28;
		}
		// The arguments map 1170, 1171, 1172 and 1173 to first, second, third and weight, with
		// useThird true.
		double num35 = ComputeControlFactor(num11, num13, num12, num14, true);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num17 * num35 * syncRateX * num36 * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num17;
			}
			if (outputCodes[i] == 303)
			{
				outputs[i] = num36;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num35;
			}
		}
		return 1;
	}
	private static int CalculateForCode328(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		// Globals: 1166 is an offset and 1234 a weight.
		int num6 = 1;
		double num7 = 0.0;
		double num8 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num7 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] != 54 && globalCodes[i] != 365)
			{
				if (globalCodes[i] == 1234)
				{
					num8 = globalReadings[i].Weight;
				}
			}
		}
		// Options: 1231 and 1232 pick multipliers, 1170, 1171 and 1173 are control codes and 1233
		// is a count.
		int num9 = -1;
		int num10 = -1;
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = 0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1231)
			{
				num9 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1232)
			{
				num10 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1233)
			{
				num14 = optionReadings[i].Level;
			}
		}
		double num15 = CalculateAnnualScalingFactor(model);
		double num16 = 0.0;
		// Fixed rate multiplier 1.0; the exponent base is 4.4 unless the source 1180 code
		// overrides it.
		double num17 = 1.0;
		double num18 = CalculateTemperatureCorrection(model);
		double num19 = 4.4;
		double num20 = 0.0;
		if (num9 == 3162)
		{
			num20 = 0.05;
		}
		else if (num9 == 3163)
		{
			num20 = 0.07;
		}
		else if (num9 == 3164)
		{
			num20 = 0.1;
		}
		else if (num9 == 3165)
		{
			num20 = 0.1;
		}
		// Multiplier by the 1232 code; the separate test for 3170 sets 2.0, and codes outside 3166
		// to 3170 give 0.
		double num21 = 0.0;
		if (num10 == 3166)
		{
			num21 = 1.0;
		}
		else if (num10 == 3167)
		{
			num21 = 6.0;
		}
		else if (num10 == 3168)
		{
			num21 = 10.0;
		}
		else if (num10 == 3169)
		{
			num21 = 3.0;
		}
		if (num10 == 3170)
		{
			num21 = 2.0;
		}
		// Overall scale num24 = (1231 multiplier) * (1232 multiplier) * sqrt(1233 count) * 0.2 *
		// (1234 weight)^0.25. Example: 0.1, 6, count 4 and weight 16 give 0.1 * 6 * 2 * 0.4 =
		// 0.48.
		double num22 = Math.Sqrt((double)num14);
		double num23 = 0.2 * Math.Pow(num8, 0.25);
		double num24 = num20 * num21 * num22 * num23;
		if (num2 == 2957)
		{
			num19 = 5.5;
		}
		else if (num2 == 2958)
		{
			num19 = 4.1;
		}
		else if (num2 == 2959)
		{
			num19 = 4.8;
		}
		double num25 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num26 = record.Threshold;
			RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 1166);
			if (class6.IsSelected)
			{
				num7 = class6.Score;
			}
			double num27 = record.Factor1 * num15;
			double num28 = 0.0;
			double num29 = CalculateSpeciationWeight(model, i);
			double num30 = 0.0;
			// Exponential 0.58 * exp(1160.4 * (1/293 - 1/(Threshold + offset + 273))), dropped
			// with a const_316 source or for inactive records. With vapor-loss 0.04, surface 0.05,
			// exposure 0.13 and attribute 0.2, the five shares add to 1.0.
			if (!flag && record.IsActive)
			{
				num30 = 0.58 * Math.Exp(1160.4 * (0.0034129692832764505 - 1.0 / (num26 + num7 + 273.0)));
			}
			CalculateStandardEvaporativeRate(model, i);
			double num31 = 0.04 * CalculateStandardVaporLoss(model, i);
			double num32 = num31;
			double num33 = 0.0;
			double num34 = 0.0;
			if (!flag)
			{
				num33 = 0.05 * Math.Pow(record.Factor8 * 2.0, 1.5);
			}
			if (!flag)
			{
				num34 = 0.13 * CalculateExposureFactorWithOptions(model, i, true, 0.8);
			}
			// The attribute term is kept even with a const_316 source.
			double num35 = 0.2 * GetAttributeMultiplier(model, i);
			num28 = Math.Pow(num17 * num29 * num18, 0.511 * Math.Log(num19));
			num16 += num27 / 8760.0 * num24 * (num30 + num25 * num32 + num33 + num34 + num35) * num28;
		}
		double num36 = ComputeControlFactor(num11, num12, -1, num13, false);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num16 * num36 * syncRateX * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num16;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num36;
			}
		}
		return 1;
	}
	private static int CalculateForCode329(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		int num6 = 1;
		double num7 = 0.0;
		double num8 = 0.0;
		int num9 = -1;
		double num10 = 0.0;
		int num11 = -1;
		int num12 = -1;
		double num13 = 0.0;
		double num14 = 0.0;
		// Globals: 6 and 7 are default values, 365 selects their per-record substitutes, 1237 is a
		// default size value, 1238 a row code, 1169 the rate code, 1166 an offset used by type
		// 3191 and 1243 a factor used by type 3191.
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 6)
			{
				num7 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 7)
			{
				num8 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 365)
			{
				num9 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1237)
			{
				num10 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 1238)
			{
				num11 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1169)
			{
				num12 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num13 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 1243)
			{
				num14 = globalReadings[i].Weight;
			}
		}
		int num15 = -1;
		int num16 = -1;
		int num17 = -1;
		int num18 = -1;
		int num19 = -1;
		int num20 = -1;
		int num21 = -1;
		int num22 = -1;
		int num23 = 0;
		int num24 = 0;
		double num25 = 0.0;
		double num26 = 0.0;
		// Options: 1235 type row, 1236, 1240 and 1239 sub-rows, control codes, 1197 swap code,
		// 1241 and 1242 counts, and 367 and 369 divisors.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1235)
			{
				num15 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1236)
			{
				num16 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1240)
			{
				num17 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1239)
			{
				num18 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num19 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num20 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num21 = optionReadings[i].Level;
			}
			else if (optionCodes[i] != 1233)
			{
				if (optionCodes[i] == 1197)
				{
					num22 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 1241)
				{
					num23 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 1242)
				{
					num24 = optionReadings[i].Level;
				}
				else if (optionCodes[i] == 367)
				{
					num25 = optionReadings[i].Weight;
				}
				else if (optionCodes[i] == 369)
				{
					num26 = optionReadings[i].Weight;
				}
			}
		}
		double num27 = CalculateAnnualScalingFactor(model);
		double num28 = 0.0;
		double num29 = GetRateMultiplier(block.Kind, num12);
		if (flag)
		{
			num29 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num12);
		}
		double num30 = CalculateTemperatureCorrection(model);
		// Exponent base 7.45, or 7.55 for type 3191, before the source 1180 override.
		double num31 = 7.45;
		if (num15 == 3191)
		{
			num31 = 7.55;
		}
		double num32 = 0.0;
		double num33 = 0.0;
		double num34 = 0.0;
		double num35 = 0.0;
		double num36 = 0.0;
		double num37 = 0.0;
		double num38 = 0.0;
		// Types 3171 to 3179 set five term multipliers num33 to num37 and scale num32 = 0.85. Type
		// 3191 leaves those at 0 and sets scale 1.1 and offset num38 from global 1166; its
		// branches below use formulas without num33 to num37.
		if (num15 == 3171)
		{
			num33 = 1.0;
			num34 = 1.0;
			num35 = 1.0;
			num36 = 1.0;
			num37 = 1.0;
			num32 = 0.85;
		}
		else if (num15 == 3172)
		{
			num33 = 1.11;
			num34 = 0.56;
			num35 = 1.11;
			num36 = 0.56;
			num37 = 0.56;
			num32 = 0.85;
		}
		else if (num15 == 3173)
		{
			num33 = 1.11;
			num34 = 0.56;
			num35 = 1.11;
			num36 = 0.56;
			num37 = 0.56;
			num32 = 0.85;
		}
		else if (num15 == 3174)
		{
			num33 = 1.11;
			num34 = 0.56;
			num35 = 1.11;
			num36 = 0.56;
			num37 = 0.56;
			num32 = 0.85;
		}
		else if (num15 == 3175)
		{
			num33 = 1.11;
			num34 = 0.56;
			num35 = 1.11;
			num36 = 0.56;
			num37 = 0.56;
			num32 = 0.85;
		}
		else if (num15 == 3176)
		{
			num33 = 1.78;
			num34 = 1.19;
			num35 = 1.78;
			num36 = 1.19;
			num37 = 1.19;
			num32 = 0.85;
		}
		else if (num15 == 3177)
		{
			num33 = 1.78;
			num34 = 1.19;
			num35 = 1.78;
			num36 = 1.19;
			num37 = 1.19;
			num32 = 0.85;
		}
		else if (num15 == 3178)
		{
			num33 = 1.0;
			num34 = 1.0;
			num35 = 1.0;
			num36 = 1.0;
			num37 = 1.0;
			num32 = 0.85;
		}
		else if (num15 == 3179)
		{
			num33 = 1.11;
			num34 = 0.56;
			num35 = 1.11;
			num36 = 0.56;
			num37 = 0.56;
			num32 = 0.85;
		}
		else if (num15 == 3191)
		{
			num32 = 1.1;
			num38 = num13;
		}
		// num39 = 1.25 * (1242 count) + 0.5 * (1241 count) + 0.5, so counts 2 and 1 give 3.5; it
		// scales most terms.
		double num39 = 1.25 * (double)num24 + 0.5 * (double)num23 + 0.5;
		// The 1236 code picks num40 (multiplier above 125 and on surface) and num41 (on exposure);
		// 1240 picks num42, num43 and num44; 1239 picks the attribute scale num45 and the vapor
		// multiplier num46.
		double num40 = 0.0;
		double num41 = 0.0;
		if (num16 == 3180)
		{
			num40 = 1.5;
			num41 = 1.0;
		}
		else if (num16 == 3181)
		{
			num40 = 1.0;
			num41 = 2.0;
		}
		double num42 = 0.0;
		double num43 = 0.0;
		double num44 = 0.0;
		if (num17 == 3182)
		{
			num42 = 1.5;
			num43 = 3.0;
			num44 = 1.8;
		}
		else if (num17 == 3183)
		{
			num42 = 1.2;
			num43 = 1.0;
			num44 = 1.2;
		}
		double num45 = 0.0;
		double num46 = 0.0;
		if (num18 == 3188)
		{
			num45 = 0.01;
			num46 = 1.0;
		}
		else if (num18 == 3189)
		{
			num45 = 0.6;
			num46 = 3.0;
		}
		else if (num18 == 3190)
		{
			num45 = 1.0;
			num46 = 3.0;
		}
		if (num2 == 2957)
		{
			num31 = 5.5;
		}
		else if (num2 == 2958)
		{
			num31 = 4.1;
		}
		else if (num2 == 2959)
		{
			num31 = 4.8;
		}
		double num47 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num48 = record.Threshold;
			double num49 = record.Factor1 * num27;
			double num50 = 0.0;
			double num51 = CalculateSpeciationWeight(model, i);
			// Per-record 1237 value, falling back to the global; values above 1 become their
			// square root in num53, so 9 gives 3, and values of 1 or less give 1.
			double num52 = num10;
			RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 1237);
			if (class6.IsSelected)
			{
				num52 = class6.Score;
			}
			double num53 = 1.0;
			if (num52 > 1.0)
			{
				num53 = Math.Sqrt(num52);
			}
			// num54 and num55 take globals 6 and 7. Mode 393 replaces them per record by 366 score
			// / 367 and 368 score / 369, each skipped when its divisor is 0; mode 392 uses the 6
			// and 7 scores.
			double num54 = num7;
			if (num9 == 393)
			{
				class6 = CodeRegistry.GetRecordParameter(block, i, 366);
				if (class6.IsSelected && num25 != 0.0)
				{
					num54 = class6.Score / num25;
				}
			}
			else if (num9 == 392)
			{
				class6 = CodeRegistry.GetRecordParameter(block, i, 6);
				if (class6.IsSelected)
				{
					num54 = class6.Score;
				}
			}
			double num55 = num8;
			if (num9 == 393)
			{
				class6 = CodeRegistry.GetRecordParameter(block, i, 368);
				if (class6.IsSelected && num26 != 0.0)
				{
					num55 = class6.Score / num26;
				}
			}
			else if (num9 == 392)
			{
				class6 = CodeRegistry.GetRecordParameter(block, i, 7);
				if (class6.IsSelected)
				{
					num55 = class6.Score;
				}
			}
			CodeRegistry.GetRecordParameter(block, i, 1243);
			double num57 = 0.0;
			double num58 = 0.0;
			double num59 = 0.0;
			// Global 1238 picks num57 and which of num54 and num55 enter the power terms; a slot
			// fixed at 1.0 drops out of the product.
			if (num11 == 3184)
			{
				num57 = 0.3;
				num58 = 1.0;
				num59 = num55;
			}
			else if (num11 == 3185)
			{
				num57 = 8.0;
				num58 = 1.0;
				num59 = num55;
			}
			else if (num11 == 3186)
			{
				num57 = 4.0;
				num58 = num54;
				num59 = num55;
			}
			else if (num11 == 3187)
			{
				num57 = 6.0;
				num58 = num54;
				num59 = 1.0;
			}
			// The power exponents for num58 and num59 rise from 3 to 8.8 and 5.9 when the
			// underlying values exceed 1.
			double num60 = 3.0;
			double num61 = 3.0;
			if (num54 > 1.0)
			{
				num60 = 8.8;
			}
			if (num55 > 1.0)
			{
				num61 = 5.9;
			}
			double num62 = 1.0;
			// Above 125 for Threshold plus offset, num62 becomes num40 * num39; otherwise it is 1.
			if (num48 + num38 > 125.0)
			{
				num62 = num40 * num39;
			}
			double num63 = num45 * GetAttributeMultiplier(model, i);
			double num64 = 0.0;
			if (!flag && record.IsActive)
			{
				// The value t = Threshold + offset is floored: t <= 0 maps to 40 - 85t/55 (t = -11
				// gives 57), 0 < t <= 40 maps to 40, and larger t is kept. The exponential uses
				// 1/313 as reference, so it equals 1 at 40 and never scales the term below 1.
				double num65 = num48 + num38;
				if (num48 + num38 <= 0.0)
				{
					num65 = 40.0 - 85.0 * (num48 + num38) / 55.0;
				}
				else if (num48 + num38 <= 40.0)
				{
					num65 = 40.0;
				}
				// Type 3191 uses 0.29 with the 1240 factor num44; other types use 0.21 with num33.
				if (num15 == 3191)
				{
					num64 = 0.29 * (1.0 + num63) * num53 * num62 * num44 * Math.Exp(2901.0 * (0.003194888178913738 - 1.0 / (273.0 + num65)));
				}
				else
				{
					num64 = 0.21 * num33 * (1.0 + num63) * num53 * num62 * Math.Exp(2901.0 * (0.003194888178913738 - 1.0 / (273.0 + num65)));
				}
			}
			double num66 = 0.0;
			// Power term for active records only, kept even with a const_316 source; type 3191
			// uses 0.55 and the global 1243 factor, other types 0.59 and num37.
			if (record.IsActive)
			{
				if (num15 == 3191)
				{
					num66 = 0.55 * num39 * num42 * num57 * num53 * Math.Pow(num58, num60) * Math.Pow(num59, num61) * num14;
				}
				else
				{
					num66 = 0.59 * num37 * num39 * num42 * num57 * num53 * Math.Pow(num58, num60) * Math.Pow(num59, num61);
				}
			}
			double num67 = CalculateStandardEvaporativeRate(model, i);
			double num68 = CalculateStandardVaporLoss(model, i);
			double num69 = num68;
			// Swap to the evaporative rate with a const_316 source and 1197 code 3009, then scale
			// by 0.02 and the 1239 multiplier num46, plus num34 and num39 outside type 3191.
			if (flag && num22 == 3009)
			{
				num69 = num67;
			}
			if (num15 == 3191)
			{
				num69 = 0.02 * num46 * num69;
			}
			else
			{
				num69 = 0.02 * num34 * num39 * num46 * num69;
			}
			double num70 = 0.0;
			double num71 = 0.0;
			// Surface and exposure terms are dropped with a const_316 source. The exposure term is
			// proportional to num63, so it vanishes when the attribute multiplier or the 1239
			// scale is 0.
			if (!flag)
			{
				if (num15 == 3191)
				{
					num70 = 0.05 * (1.0 + num63) * num39 * num40 * num53 * num43 * Math.Pow(record.Factor8 * 2.0, 1.5);
				}
				else
				{
					num70 = 0.06 * num35 * (1.0 + num63) * num39 * num40 * num53 * num43 * Math.Pow(record.Factor8 * 2.0, 1.5);
				}
			}
			if (!flag)
			{
				if (num15 == 3191)
				{
					num71 = 0.09 * num39 * num63 * num41 * CalculateExposureFactorWithOptions(model, i, true, 0.9);
				}
				else
				{
					num71 = 0.12 * num36 * num39 * num63 * num41 * CalculateExposureFactorWithOptions(model, i, true, 0.9);
				}
			}
			num50 = Math.Pow(num29 * num51 * num30, 0.511 * Math.Log(num31));
			// num32 scales the bracket, and the technology factor applies only to the vapor term.
			num28 += num49 / 8760.0 * num32 * (num64 + num66 + num47 * num69 + num70 + num71) * num50;
		}
		double num72 = ComputeControlFactor(num19, num20, -1, num21, false);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num28 * num72 * syncRateX * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num28;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num72;
			}
		}
		return 1;
	}
	private static int CalculateForCode330(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		// Globals: 7 is a default value, 365 selects its per-record substitute and 1169 is the
		// rate code.
		int num6 = 1;
		double num7 = 0.0;
		int num8 = -1;
		int num9 = -1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 7)
			{
				num7 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 365)
			{
				num9 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1169)
			{
				num8 = globalReadings[i].Level;
			}
		}
		int num10 = -1;
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		int num14 = -1;
		double num15 = 0.0;
		double num16 = 0.0;
		// Options: 1244 type row, control codes, 1245 limit, 1197 swap code and 369 divisor.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1244)
			{
				num10 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1245)
			{
				num15 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1197)
			{
				num14 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 369)
			{
				num16 = optionReadings[i].Weight;
			}
		}
		double num17 = CalculateAnnualScalingFactor(model);
		double num18 = 0.0;
		double num19 = GetRateMultiplier(block.Kind, num8);
		if (flag)
		{
			num19 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num8);
		}
		double num20 = CalculateTemperatureCorrection(model);
		double num21 = 0.0;
		double num22 = 0.0;
		double num23 = 0.0;
		double num24 = 0.0;
		double num25 = 0.0;
		double num26 = 0.0;
		// Each 1244 row sets exponent base num21, scale num22 and shares num23 to num26 for the
		// constant, vapor-loss, surface and exposure terms; row 3192 gives 0.16 + 0.46 + 0.27 +
		// 0.11 = 1.0.
		if (num10 == 3192)
		{
			num21 = 4.55;
			num22 = 0.82;
			num23 = 0.16;
			num24 = 0.46;
			num25 = 0.27;
			num26 = 0.11;
		}
		else if (num10 == 3193)
		{
			num21 = 4.55;
			num22 = 0.79;
			num23 = 0.16;
			num24 = 0.59;
			num25 = 0.15;
			num26 = 0.1;
		}
		else if (num10 == 3194)
		{
			num21 = 8.1;
			num22 = 1.6;
			num23 = 0.32;
			num24 = 0.42;
			num25 = 0.14;
			num26 = 0.12;
		}
		else if (num10 == 3195)
		{
			num21 = 8.1;
			num22 = 1.63;
			num23 = 0.31;
			num24 = 0.53;
			num25 = 0.07;
			num26 = 0.09;
		}
		if (flag)
		{
			num24 = 1.0;
		}
		if (num2 == 2957)
		{
			num21 = 5.5;
		}
		else if (num2 == 2958)
		{
			num21 = 4.1;
		}
		else if (num2 == 2959)
		{
			num21 = 4.8;
		}
		double num27 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			// num28 starts at global 7. Mode 393 divides the per-record 368 score by option 369,
			// skipped when 369 is 0, and mode 392 uses the per-record 7 score.
			double num28 = num7;
			if (num9 == 393)
			{
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 368);
				if (class6.IsSelected && num16 != 0.0)
				{
					num28 = class6.Score / num16;
				}
			}
			else if (num9 == 392)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 7);
				if (class7.IsSelected)
				{
					num28 = class7.Score;
				}
			}
			double num29 = record.Threshold;
			double num30 = record.Factor1 * num17;
			double num31 = 0.0;
			double num32 = CalculateSpeciationWeight(model, i);
			double num34 = 1.0;
			// Records whose Threshold is at least the 1245 value minus 40 get a fivefold num34; a
			// limit of 100 with Threshold 60 gives 5.
			if (num29 >= num15 - 40.0)
			{
				num34 = 5.0;
			}
			double num35 = 1.0;
			// Rows 3194 and 3195 multiply by a further 5 when num28 is at least 0.8.
			if (num10 == 3194 || num10 == 3195)
			{
				if (num28 >= 0.8)
				{
					num35 = 5.0;
				}
			}
			double num33 = 0.0;
			// This term is the constant num23 * num34 * num35, with no exponential; it is 0 with a
			// const_316 source or for inactive records.
			if (!flag && record.IsActive)
			{
				num33 = num23 * num34 * num35;
			}
			double num36 = num24 * CalculateStandardEvaporativeRate(model, i);
			double num37 = num24 * CalculateStandardVaporLoss(model, i);
			double num38 = num37;
			if (flag && num14 == 3009)
			{
				num38 = num36;
			}
			double num39 = 0.0;
			double num40 = 0.0;
			if (!flag)
			{
				num39 = num25 * Math.Pow(record.Factor8 * 2.0, 1.5);
			}
			if (!flag)
			{
				num40 = num26 * CalculateStandardExposureFactor(model, i);
			}
			num31 = Math.Pow(num19 * num32 * num20, 0.511 * Math.Log(num21));
			num18 += num30 / 8760.0 * num22 * (num33 + num27 * num38 + num39 + num40) * num31;
		}
		double num41 = ComputeControlFactor(num11, num12, -1, num13, false);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num18 * num41 * syncRateX * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num18;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num41;
			}
		}
		return 1;
	}
	private static int CalculateForCode331(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bool flag = false;
		int num = -1;
		int num2 = -1;
		double num3 = 1.0;
		int num4 = -1;
		if (block.SourceIndex != -1)
		{
			RbdBlock source = model.GetPdBlock(block.SourceIndex);
			ScenarioData sourceType = CodeRegistry.Components[(int)source.Kind];
			if (source.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < sourceType.Indices.Count; i++)
				{
					int num5 = sourceType.Indices[i];
					_ = CodeRegistry.Parameters[num5];
					if (num5 == 1181)
					{
						num = source.Entries[i].Level;
					}
					else if (num5 == 1180)
					{
						num2 = source.Entries[i].Level;
					}
					else if (num5 == 1188)
					{
						num3 = source.Entries[i].Weight;
					}
					else if (num5 == 1182)
					{
						num4 = source.Entries[i].Level;
					}
				}
			}
		}
		int num6 = 1;
		double num7 = 0.0;
		int num8 = -1;
		int num9 = -1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num6 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 7)
			{
				num7 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 365)
			{
				num9 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1169)
			{
				num8 = globalReadings[i].Level;
			}
		}
		int num10 = -1;
		int num11 = -1;
		int num12 = -1;
		int num13 = -1;
		double num14 = 0.0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1170)
			{
				num10 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num11 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num12 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1197)
			{
				num13 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 369)
			{
				num14 = optionReadings[i].Weight;
			}
		}
		double num15 = CalculateAnnualScalingFactor(model);
		double num16 = 0.0;
		double num17 = GetRateMultiplier(block.Kind, num8);
		if (flag)
		{
			num17 = GetRateMultiplier(CodeRegistry.ComponentKind.const_316, num8);
		}
		double num18 = CalculateTemperatureCorrection(model);
		// The exponent base is 5.8 unless the source 1180 code overrides it, and num20 = 0.5
		// scales the bracket.
		double num19 = 5.8;
		double num20 = 0.5;
		if (num2 == 2957)
		{
			num19 = 5.5;
		}
		else if (num2 == 2958)
		{
			num19 = 4.1;
		}
		else if (num2 == 2959)
		{
			num19 = 4.8;
		}
		double num21 = GetTechnologyFactor(num);
		GetCaptureFactor(num4);
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num22 = num7;
			if (num9 == 393)
			{
				RankedEntry class6 = CodeRegistry.GetRecordParameter(block, i, 368);
				if (class6.IsSelected && num14 != 0.0)
				{
					num22 = class6.Score / num14;
				}
			}
			else if (num9 == 392)
			{
				RankedEntry class7 = CodeRegistry.GetRecordParameter(block, i, 7);
				if (class7.IsSelected)
				{
					num22 = class7.Score;
				}
			}
			double num23 = record.Threshold;
			double num24 = record.Factor1 * num15;
			double num25 = 0.0;
			double num26 = CalculateSpeciationWeight(model, i);
			double num27 = 0.0;
			if (!flag && record.IsActive)
			{
				// Exponential term scaled by (num22 / 0.8)^1.5, so 0.8 gives 1 and 3.2 gives 8.
				// The shares 0.13, 0.51, 0.06, 0.24 and 0.06 add to 1.0.
				num27 = 0.13 * Math.Pow(num22 / 0.8, 1.5) * Math.Exp(1740.6 * (0.0034129692832764505 - 1.0 / (num23 + 273.0)));
			}
			double num28 = 0.51 * CalculateStandardEvaporativeRate(model, i);
			double num29 = 0.51 * CalculateStandardVaporLoss(model, i);
			double num30 = num29;
			if (flag && num13 == 3009)
			{
				num30 = num28;
			}
			double num31 = 0.0;
			double num32 = 0.0;
			if (!flag)
			{
				num31 = 0.06 * Math.Pow(record.Factor8 * 2.0, 1.5);
			}
			if (!flag)
			{
				num32 = 0.24 * CalculateStandardExposureFactor(model, i);
			}
			// The attribute term stays even with a const_316 source.
			double num33 = 0.06 * GetAttributeMultiplier(model, i);
			num25 = Math.Pow(num17 * num26 * num18, 0.511 * Math.Log(num19));
			num16 += num24 / 8760.0 * num20 * (num27 + num21 * num30 + num31 + num32 + num33) * num25;
		}
		double num39 = ComputeControlFactor(num10, num11, -1, num12, false);
		double syncRateX = model.SyncRateX;
		result = BaseScalingFactor * (double)num6 * num16 * num39 * syncRateX * num3;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num16;
			}
			if (outputCodes[i] == 304)
			{
				outputs[i] = num3;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = syncRateX;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num39;
			}
		}
		return 1;
	}
	private static int CalculateForCode332(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int num = 1;
		int num2 = -1;
		int num3 = -1;
		int num4 = -1;
		double num5 = 0.0;
		double num6 = 0.0;
		// Globals: 1249 picks the rate multiplier, 1247 and 1248 the exponent base, 1251 a weight
		// for the exponential coefficient, and 363 a weight combined with option 1252.
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1249)
			{
				num2 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1247)
			{
				num3 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1248)
			{
				num4 = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1251)
			{
				num5 = globalReadings[i].Weight;
			}
			else if (globalCodes[i] == 363)
			{
				num6 = globalReadings[i].Weight;
			}
		}
		int num7 = -1;
		int num8 = -1;
		int num9 = -1;
		int num10 = -1;
		double num11 = 0.0;
		double num12 = 0.0;
		double num13 = 0.0;
		double num14 = 0.0;
		double num15 = 0.0;
		int num16 = 0;
		// Options: 1246 type row, 1252 count, control codes, and weights 1220 to 1223 and 1250.
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1246)
			{
				num7 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1252)
			{
				num16 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num8 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num9 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num10 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1220)
			{
				num11 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1222)
			{
				num12 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1223)
			{
				num13 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1221)
			{
				num14 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1250)
			{
				num15 = optionReadings[i].Weight;
			}
		}
		double num17 = CalculateAnnualScalingFactor(model);
		double num18 = 0.0;
		// The rate multiplier is 2.5 or 1.8, taken from the 1249 code directly rather than from
		// GetRateMultiplier.
		double num19 = 0.0;
		if (num2 == 3132)
		{
			num19 = 2.5;
		}
		else if (num2 == 3133)
		{
			num19 = 1.8;
		}
		double num20 = CalculateTemperatureCorrection(model);
		// The exponent base comes from a 3 by 3 grid of 1247 and 1248 codes, e.g. 3199 with 3202
		// gives 6.05; any other pair leaves 0.
		double num21 = 0.0;
		if (num3 == 3198)
		{
			if (num4 == 3201)
			{
				num21 = 4.0;
			}
			else if (num4 == 3202)
			{
				num21 = 5.0;
			}
			else if (num4 == 3203)
			{
				num21 = 6.0;
			}
		}
		else if (num3 == 3199)
		{
			if (num4 == 3201)
			{
				num21 = 5.05;
			}
			else if (num4 == 3202)
			{
				num21 = 6.05;
			}
			else if (num4 == 3203)
			{
				num21 = 7.05;
			}
		}
		else if (num3 == 3200)
		{
			if (num4 == 3201)
			{
				num21 = 6.1;
			}
			else if (num4 == 3202)
			{
				num21 = 7.1;
			}
			else if (num4 == 3203)
			{
				num21 = 8.1;
			}
		}
		// Same extra amount as code 325, added only under SyncEnabledAlt.
		double num22 = num11 * Math.Pow(6.579, 1.0 / num13) / num12;
		double num23 = num14;
		if (num22 < num14)
		{
			num23 = num22;
		}
		double num24 = 1.05E+08 * Math.Pow(num23, num13 - 1.0) / Math.Pow(num11 / num12, num13);
		// num25 = (1252 count * 363 weight + 3) / 4, so count 1 with weight 1 gives 1 and count 0
		// gives 0.75.
		double num25 = ((double)num16 * num6 + 3.0) / 4.0;
		double num26 = 0.0;
		double num27 = 0.0;
		// Types 3196 and 3197 set the surface coefficient from the log of the 1250 weight and the
		// exponential coefficient from the 1251 weight raised to 4.97, both scaled by num25.
		if (num7 == 3196)
		{
			num26 = num25 * (425.0 - 208.0 * Math.Log(num15));
			num27 = num25 * (5.2 + Math.Pow(num5 / 9.6, 4.97));
		}
		else if (num7 == 3197)
		{
			num26 = num25 * (205.0 - 100.0 * Math.Log(num15));
			num27 = num25 * (2.5 + Math.Pow(num5 / 11.1, 4.97));
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num28 = 0.0;
			double num29 = record.Factor1 * num17;
			double num30 = 0.0;
			double num31 = CalculateSpeciationWeight(model, i);
			// Exponential 9109.14 * (1/293 - 1/(Threshold + 273)); inactive records give 0.
			if (record.IsActive)
			{
				num28 = Math.Exp(9109.140000000001 * (0.0034129692832764505 - 1.0 / (record.Threshold + 273.0)));
			}
			else
			{
				num28 = 0.0;
			}
			double value = Math.Pow(record.Factor8 * 2.0, 1.5);
			num30 = Math.Pow(num19 * num31 * num20, 0.511 * Math.Log(num21));
			// Only the exponential and surface terms contribute in this code.
			num18 += num29 / 8760.0 * (num27 * num28 + num26 * value) * num30;
		}
		double num32 = ComputeControlFactor(num8, num9, -1, num10, false);
		double num33 = model.SyncRateX;
		if (model.SyncEnabledAlt)
		{
			result = BaseScalingFactor * (double)num * (num18 * num32 * num33 + num24);
		}
		else
		{
			result = BaseScalingFactor * (double)num * num18 * num32 * num33;
		}
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num18;
			}
			if (outputCodes[i] == 310)
			{
				outputs[i] = num24;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = num33;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num32;
			}
		}
		return 1;
	}
	private static int CalculateForCode333(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int num = 1;
		double num2 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 54)
			{
				num2 = globalReadings[i].Weight;
			}
		}
		int num3 = -1;
		int num4 = -1;
		int num5 = -1;
		int num6 = -1;
		int num7 = -1;
		double num8 = 0.0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1253)
			{
				num3 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1254)
			{
				num4 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1170)
			{
				num6 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num5 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num7 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1255)
			{
				num8 = optionReadings[i].Weight;
			}
		}
		double num9 = CalculateAnnualScalingFactor(model);
		double num10 = 0.0;
		// Fixed rate multiplier 1.6 and exponent base 5.9.
		double num11 = 1.6;
		double num12 = CalculateTemperatureCorrection(model);
		double num13 = 5.9;
		// Types 3204 and 3205 derive num14 from the 54 weight and num15 from the 1255 weight. For
		// 3205, a 54 weight of 100 gives (3.4 + 2.7)^2 = 37.21 and a 1255 weight of 1 gives 6.4 -
		// 0.79 = 5.61.
		double num14 = 0.0;
		double num15 = 0.0;
		if (num3 == 3204)
		{
			num14 = Math.Sqrt(1150.0 + 86.0 * Math.Sqrt(num2) * Math.Log(num2));
			num15 = 1.0 / (0.00648 + 0.296 * Math.Log(num8) / num8);
		}
		else if (num3 == 3205)
		{
			num14 = Math.Pow(3.4 + 0.27 * Math.Sqrt(num2), 2.0);
			num15 = 6.4 * Math.Pow(num8, 0.38) - 0.79;
		}
		double num16 = 0.359;
		double num17 = 0.523;
		double num18 = 0.09;
		double num19 = 0.028;
		double num20 = 0.0;
		// The 1254 code adds 15 or 10 to Threshold in the exponential.
		if (num4 == 3206)
		{
			num20 = 15.0;
		}
		else if (num4 == 3207)
		{
			num20 = 10.0;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			double num21 = 0.0;
			double value = record.Factor1 * num9;
			double num22 = 0.0;
			double num23 = CalculateSpeciationWeight(model, i);
			if (record.IsActive)
			{
				num21 = Math.Exp(5105.76 * (0.0034129692832764505 - 1.0 / (record.Threshold + num20 + 273.0)));
			}
			else
			{
				num21 = 0.0;
			}
			// Vapor loss here uses exponent 2.5 instead of 1.9, and the exposure factor excludes
			// active records, with activation 0.6.
			double value2 = CalculateVaporLossWithExponent(model, i, 2.5);
			double value3 = Math.Pow(record.Factor8 * 2.0, 1.5);
			double value4 = CalculateExposureFactorWithOptions(model, i, false, 0.6);
			num22 = Math.Pow(num11 * num23 * num12, 0.511 * Math.Log(num13));
			// num14 scales the exponential and vapor-loss pair (0.359 and 0.523), and num15 the
			// surface and exposure pair (0.09 and 0.028).
			num10 += value / 8760.0 * (num14 * (num16 * num21 + num17 * value2) + num15 * (num18 * value3 + num19 * value4)) * num22;
		}
		double num24 = ComputeControlFactor(num6, num5, -1, num7, false);
		double num25 = model.SyncRateX;
		result = BaseScalingFactor * (double)num * num10 * num24 * num25;
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num10;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = num25;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num24;
			}
		}
		return 1;
	}
	private static int CalculateForCode334(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int num = 1;
		double num2 = 0.0;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
			else if (globalCodes[i] == 1166)
			{
				num2 = globalReadings[i].Weight;
			}
		}
		int num3 = -1;
		int num4 = -1;
		int num5 = -1;
		double num6 = 0.0;
		double num7 = 0.0;
		double num8 = 0.0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1170)
			{
				num3 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num4 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num5 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1220)
			{
				num6 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1223)
			{
				num7 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1221)
			{
				num8 = optionReadings[i].Weight;
			}
		}
		double num9 = CalculateAnnualScalingFactor(model);
		double num10 = 0.0;
		// Fixed rate multiplier 1.6 and exponent base 5.5; num17 = 0.17 scales the bracket, and
		// num18 to num21 weight the exponential, vapor-loss, surface and exposure terms.
		double num11 = 1.6;
		double num12 = CalculateTemperatureCorrection(model);
		double num13 = 5.5;
		// Extra amount as in code 326, without a divisor.
		double num14 = num6 * Math.Pow(6.579, 1.0 / num7);
		double num15 = num8;
		if (num14 < num8)
		{
			num15 = num14;
		}
		double num16 = 1.05E+08 * Math.Pow(num15, num7 - 1.0) / Math.Pow(num6, num7);
		double num17 = 0.17;
		double num18 = 0.51;
		double num19 = 0.31;
		double num20 = 0.08;
		double num21 = 0.11;
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			// Offset from global 1166, replaced by a selected per-record 1166 score; it shifts
			// Threshold in the 1740.6 exponential.
			double num22 = record.Threshold + num2;
			RankedEntry class3 = CodeRegistry.GetRecordParameter(block, i, 1166);
			if (class3.IsSelected)
			{
				num22 = record.Threshold + class3.Score;
			}
			double num23 = 0.0;
			double num24 = record.Factor1 * num9;
			double num25 = 0.0;
			double num26 = CalculateSpeciationWeight(model, i);
			if (record.IsActive)
			{
				num23 = num18 * Math.Exp(1740.6 * (0.0034129692832764505 - 1.0 / (num22 + 273.0)));
			}
			else
			{
				num23 = 0.0;
			}
			double num27 = num19 * CalculateStandardVaporLoss(model, i);
			double num28 = num20 * Math.Pow(record.Factor8 * 2.0, 1.5);
			double num29 = num21 * CalculateExposureFactorWithOptions(model, i, true, 0.8);
			num25 = Math.Pow(num11 * num26 * num12, 0.511 * Math.Log(num13));
			num10 += num17 * (num24 / 8760.0) * (num23 + num27 + num28 + num29) * num25;
		}
		double num30 = ComputeControlFactor(num3, num4, -1, num5, false);
		double num31 = model.SyncRateX;
		if (model.SyncEnabledAlt)
		{
			result = BaseScalingFactor * (double)num * (num10 * num30 * num31 + num16);
		}
		else
		{
			result = BaseScalingFactor * (double)num * num10 * num30 * num31;
		}
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num10;
			}
			if (outputCodes[i] == 310)
			{
				outputs[i] = num16;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = num31;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num30;
			}
		}
		return 1;
	}
	private static int CalculateForCode335(int processCode, int optionCount, int[] optionCodes, Reading[] optionReadings, int globalCount, int[] globalCodes, Reading[] globalReadings, int outputCount, int[] outputCodes, ref double result, double[] outputs, ref double secondary, RbdBlock block)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int num = 1;
		for (int i = 0; i < globalCount; i++)
		{
			if (globalCodes[i] == 0)
			{
				num = globalReadings[i].Level;
			}
		}
		int num2 = -1;
		int num3 = -1;
		int num4 = -1;
		double num5 = 0.0;
		double num6 = 0.0;
		double num7 = 0.0;
		int num8 = 0;
		for (int i = 0; i < optionCount; i++)
		{
			if (optionCodes[i] == 1170)
			{
				num2 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1171)
			{
				num3 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1173)
			{
				num4 = optionReadings[i].Level;
			}
			else if (optionCodes[i] == 1220)
			{
				num5 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1223)
			{
				num6 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1221)
			{
				num7 = optionReadings[i].Weight;
			}
			else if (optionCodes[i] == 1256)
			{
				num8 = optionReadings[i].Level;
			}
		}
		double num9 = CalculateAnnualScalingFactor(model);
		double num10 = 0.0;
		double num11 = 1.6;
		double num12 = CalculateTemperatureCorrection(model);
		// Two exponent bases: 7.2 for the first part of each record's sum and 4.7 for the second.
		double num13 = 7.2;
		double num14 = 4.7;
		double num15 = num5 * Math.Pow(6.579, 1.0 / num6);
		double num16 = num7;
		if (num15 < num7)
		{
			num16 = num15;
		}
		double num17 = 1.05E+08 * Math.Pow(num16, num6 - 1.0) / Math.Pow(num5, num6);
		double num18 = 0.0;
		double num19 = 0.0;
		double num20 = 0.0;
		double num21 = 0.0;
		double num22 = 0.0;
		// The 1256 row sets first-part scale num18 and shares num19 to num22 for the exponential,
		// vapor-loss, exposure and surface terms; each row's shares add to 1.0, e.g. 0.27 + 0.13 +
		// 0.32 + 0.28.
		if (num8 == 3208)
		{
			num18 = 1.0;
			num19 = 0.27;
			num20 = 0.13;
			num21 = 0.32;
			num22 = 0.28;
		}
		else if (num8 == 3209)
		{
			num18 = 2.0;
			num19 = 0.38;
			num20 = 0.1;
			num21 = 0.19;
			num22 = 0.33;
		}
		else if (num8 == 3210)
		{
			num18 = 3.0;
			num19 = 0.45;
			num20 = 0.1;
			num21 = 0.12;
			num22 = 0.33;
		}
		else if (num8 == 3211)
		{
			num18 = 3.6;
			num19 = 0.45;
			num20 = 0.1;
			num21 = 0.12;
			num22 = 0.33;
		}
		else if (num8 == 3212)
		{
			num18 = 4.5;
			num19 = 0.45;
			num20 = 0.1;
			num21 = 0.12;
			num22 = 0.33;
		}
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			// Second part: scale 2.9 with shares that depend on IsActive. Active records give 0.21
			// + 0.24 + 0.23 + 0.07 + 0.03 + 0.22 = 1.0; inactive records drop the 0.21 and raise
			// exposure to 0.24, also 1.0 in total.
			double num23 = 2.9;
			double num24 = 0.0;
			if (record.IsActive)
			{
				num24 = 0.21;
			}
			double num25 = 0.24;
			double num26 = 0.23;
			double num27 = 0.24;
			if (record.IsActive)
			{
				num27 = 0.03;
			}
			double num28 = 0.07;
			double num29 = 0.22;
			double value = record.Factor1 * num9;
			double num30 = CalculateSpeciationWeight(model, i);
			// The first-part exponential uses 2901 and applies to active and inactive records
			// alike.
			double num31 = num19 * Math.Exp(2901.0 * (0.0034129692832764505 - 1.0 / (record.Threshold + 273.0)));
			double num32 = num20 * CalculateStandardVaporLoss(model, i);
			double value2 = num22 * Math.Pow(record.Factor8 * 2.0, 1.5);
			double num33 = num21 * CalculateExposureFactorWithOptions(model, i, true, 0.86);
			// The second-part exponential uses 3133.08 and is weighted by num24, so it is 0 for
			// inactive records.
			double num34 = num24 * Math.Exp(3133.0800000000004 * (0.0034129692832764505 - 1.0 / (record.Threshold + 273.0)));
			// The evaporative rate here uses exponent 1.27.
			double num35 = num25 * CalculateEvaporativeRateWithExponent(model, i, 1.27) + num26 * CalculateStandardVaporLoss(model, i);
			double value3 = num28 * Math.Pow(record.Factor8 * 2.0, 1.5);
			double value4 = 0.0;
			// The exposure activation is 0.8 for active records and 0.84 for inactive ones.
			if (record.IsActive)
			{
				value4 = num27 * CalculateExposureFactorWithOptions(model, i, true, 0.8);
			}
			else
			{
				value4 = num27 * CalculateExposureFactorWithOptions(model, i, true, 0.84);
			}
			double value5 = num29 * GetAttributeMultiplier(model, i);
			double value6 = Math.Pow(num11 * num30 * num12, 0.511 * Math.Log(num13));
			double value7 = Math.Pow(num11 * num30 * num12, 0.511 * Math.Log(num14));
			// Both parts use the same share, rate multiplier 1.6 and temperature correction, but
			// different exponent bases.
			num10 += num18 * (value / 8760.0) * (num31 + num32 + value2 + num33) * value6;
			num10 += num23 * (value / 8760.0) * (num34 + num35 + value3 + value4 + value5) * value7;
		}
		double num36 = ComputeControlFactor(num2, num3, -1, num4, false);
		double num37 = model.SyncRateX;
		if (model.SyncEnabledAlt)
		{
			result = BaseScalingFactor * (double)num * (num10 * num36 * num37 + num17);
		}
		else
		{
			result = BaseScalingFactor * (double)num * num10 * num36 * num37;
		}
		for (int i = 0; i < outputCount; i++)
		{
			if (outputCodes[i] == 300)
			{
				outputs[i] = num10;
			}
			if (outputCodes[i] == 310)
			{
				outputs[i] = num17;
			}
			if (outputCodes[i] == 302)
			{
				outputs[i] = num37;
			}
			if (outputCodes[i] == 301)
			{
				outputs[i] = num36;
			}
		}
		return 1;
	}
	/// <summary>
	/// Returns the positions in inputCodes of the inputs that the current settings leave unused, in
	/// the order they are added. An index can appear twice, for example 54 under heating mode 2937
	/// together with load mode 392. An empty list means every input is used.
	/// </summary>
	public static List<int> CollectRequiredInputIndices(FaultTreeModel model, RbdBlock block, int inputCount, int[] inputCodes, Reading[] inputs)
	{
		List<int> list = new List<int>();
		// flag is set for a const_316 source; its only effect in this method is on code 1197.
		bool flag = false;
		if (block.SourceIndex != -1)
		{
			RbdBlock sourceBlock = model.GetPdBlock(block.SourceIndex);
			ScenarioData scenario = CodeRegistry.Components[(int)sourceBlock.Kind];
			if (sourceBlock.Kind == CodeRegistry.ComponentKind.const_316)
			{
				flag = true;
				for (int i = 0; i < scenario.Indices.Count; i++)
				{
					_ = CodeRegistry.Parameters[scenario.Indices[i]];
				}
			}
		}
		int index1165 = -1;
		int index1166 = -1;
		int index1167 = -1;
		int index7 = -1;
		int index368 = -1;
		int index365 = -1;
		int index6 = -1;
		int index366 = -1;
		int index367 = -1;
		int index8 = -1;
		int index54 = -1;
		int typeIndex = -1;
		int index1229 = -1;
		int index1164 = -1;
		int index1196 = -1;
		int index1174 = -1;
		int index363 = -1;
		int index1197 = -1;
		int index1204 = -1;
		// Records the last position of each code of interest, and codes 369 and 370 are recognised
		// without being stored. Any of the listed type codes (1163, 1202, 1168 and the rest) sets
		// typeIndex, so the type code is read from whichever of them appears last.
		for (int i = 0; i < inputCount; i++)
		{
			int code = inputCodes[i];
			if (code == 1165)
			{
				index1165 = i;
			}
			else if (code == 1166)
			{
				index1166 = i;
			}
			else if (code == 1167)
			{
				index1167 = i;
			}
			else if (code == 7)
			{
				index7 = i;
			}
			else if (code == 368)
			{
				index368 = i;
			}
			else if (code != 369)
			{
				if (code == 1163 || code == 1202 || code == 1168 || code == 1201 || code == 1200 || code == 1205 || code == 1208 || code == 1217 || code == 1227 || code == 1230 || code == 1231 || code == 1235 || code == 1244 || code == 1246 || code == 1253)
				{
					typeIndex = i;
				}
				else if (code == 365)
				{
					index365 = i;
				}
				else if (code == 6)
				{
					index6 = i;
				}
				else if (code == 366)
				{
					index366 = i;
				}
				else if (code == 367)
				{
					index367 = i;
				}
				else if (code == 8)
				{
					index8 = i;
				}
				else if (code == 54)
				{
					index54 = i;
				}
				else if (code != 370)
				{
					if (code == 1229)
					{
						index1229 = i;
					}
					else if (code == 1164)
					{
						index1164 = i;
					}
					else if (code == 1196)
					{
						index1196 = i;
					}
					else if (code == 1174)
					{
						index1174 = i;
					}
					else if (code == 363)
					{
						index363 = i;
					}
					else if (code == 1197)
					{
						index1197 = i;
					}
					else if (code == 1204)
					{
						index1204 = i;
					}
				}
			}
		}
		// The handlers read 1197 only with a const_316 source, so without one its position is
		// listed.
		if (!flag && index1197 != -1)
		{
			list.Add(index1197);
		}
		int heatingMode = -1;
		if (index1165 != -1)
		{
			heatingMode = inputs[index1165].Level;
		}
		// Heating mode 2938 reads 54 and 1167, so 1166 is listed; 2937 reads 1166, so 1167 and 54
		// are listed; other modes list nothing here.
		if (heatingMode == 2938)
		{
			if (index1166 != -1)
			{
				list.Add(index1166);
			}
		}
		else if (heatingMode == 2937)
		{
			if (index1167 != -1)
			{
				list.Add(index1167);
			}
			if (index54 != -1)
			{
				list.Add(index54);
			}
		}
		int loadMode = -1;
		if (index365 != -1)
		{
			loadMode = inputs[index365].Level;
		}
		// Load mode 392 reads the per-record 6, 7 and 8 values, so the 366, 368 and 54 positions
		// are listed; any other mode, including a missing 365 input, lists 6, 7 and 8.
		if (loadMode == 392)
		{
			if (index366 != -1)
			{
				list.Add(index366);
			}
			if (index368 != -1)
			{
				list.Add(index368);
			}
			if (index54 != -1)
			{
				list.Add(index54);
			}
		}
		else
		{
			if (index6 != -1)
			{
				list.Add(index6);
			}
			if (index7 != -1)
			{
				list.Add(index7);
			}
			if (index8 != -1)
			{
				list.Add(index8);
			}
		}
		int typeCode = -1;
		if (typeIndex != -1)
		{
			typeCode = inputs[typeIndex].Level;
		}
		int deviceCode = -1;
		if (index1164 != -1)
		{
			deviceCode = inputs[index1164].Level;
		}
		// The 1196 weight feeds only device 3008's factor, so its position is listed for any other
		// device.
		if (deviceCode != 3008 && index1196 != -1)
		{
			list.Add(index1196);
		}
		// These devices get fixed factors that ignore the count, so the 1174 position is listed.
		if (deviceCode == 3008 || deviceCode == 2925 || deviceCode == 2926 || deviceCode == 2927 || deviceCode == 2928 || deviceCode == 2929 || deviceCode == 2930 || deviceCode == 2931 || deviceCode == 2932 || deviceCode == 2933 || deviceCode == 3087 || deviceCode == 3088 || deviceCode == 3089 || deviceCode == 3090 || deviceCode == 3091 || deviceCode == 3092 || deviceCode == 3093 || deviceCode == 3094 || deviceCode == 3095 || deviceCode == 3096 || deviceCode == 3097)
		{
			if (index1174 != -1)
			{
				list.Add(index1174);
			}
		}
		// For a const_315 block, types other than 2911 and 3147 do not use the 365 mode inputs.
		// index6 and index366 may already be in the list from the load-mode step, which gives
		// duplicates.
		if (block.Kind == CodeRegistry.ComponentKind.const_315 && typeCode != 2911 && typeCode != 3147)
		{
			if (index365 != -1)
			{
				list.Add(index365);
			}
			if (index6 != -1)
			{
				list.Add(index6);
			}
			if (index366 != -1)
			{
				list.Add(index366);
			}
			if (index367 != -1)
			{
				list.Add(index367);
			}
		}
		// Each of these kinds lists 363 and 1229 unless its type is one of the rows that read
		// them, matching the weight rows of codes 315, 320, 317, 319 and 318.
		if (block.Kind == CodeRegistry.ComponentKind.const_315 && typeCode != 3147 && typeCode != 3149 && typeCode != 3148 && typeCode != 3152 && typeCode != 3151 && typeCode != 3150)
		{
			if (index363 != -1)
			{
				list.Add(index363);
			}
			if (index1229 != -1)
			{
				list.Add(index1229);
			}
		}
		if (block.Kind == CodeRegistry.ComponentKind.const_320 && typeCode != 3142 && typeCode != 3143 && typeCode != 3144 && typeCode != 3145 && typeCode != 3146)
		{
			if (index363 != -1)
			{
				list.Add(index363);
			}
			if (index1229 != -1)
			{
				list.Add(index1229);
			}
		}
		if (block.Kind == CodeRegistry.ComponentKind.const_317 && typeCode != 3153)
		{
			if (index363 != -1)
			{
				list.Add(index363);
			}
			if (index1229 != -1)
			{
				list.Add(index1229);
			}
		}
		if (block.Kind == CodeRegistry.ComponentKind.const_319 && typeCode != 3157)
		{
			if (index363 != -1)
			{
				list.Add(index363);
			}
			if (index1229 != -1)
			{
				list.Add(index1229);
			}
		}
		if (block.Kind == CodeRegistry.ComponentKind.const_318 && typeCode != 3154 && typeCode != 3155 && typeCode != 3156)
		{
			if (index363 != -1)
			{
				list.Add(index363);
			}
			if (index1229 != -1)
			{
				list.Add(index1229);
			}
		}
		// 1204 is read only by rows 3058 to 3062 of code 320; this test does not check the block
		// kind.
		if (typeCode != 3058 && typeCode != 3059 && typeCode != 3060 && typeCode != 3061 && typeCode != 3062 && index1204 != -1)
		{
			list.Add(index1204);
		}
		return list;
	}
	/// <summary>
	/// Scores the first two codes 3, 2 or 1 (codes 2945, 2946 and 2947; others 0), optionally adds
	/// the third on codes 2949 to 2951, multiplies by a weight of 4 to 1 from codes 2953 to 2956
	/// (others 0), and divides by 36 with the third or 24 without, so the score lies in 0..1.
	/// Example: 2945, 2946 and weight 2954 without a third give 5 * 3 / 24 = 0.625.
	/// </summary>
	public static double ComputeControlFactor(int firstCode, int secondCode, int thirdCode, int weightCode, bool useThird)
	{
		double num = 0.0;
		double num2 = 0.0;
		if (firstCode == 2945)
		{
			num += 3.0;
		}
		else if (firstCode == 2946)
		{
			num += 2.0;
		}
		else if (firstCode == 2947)
		{
			num += 1.0;
		}
		if (secondCode == 2945)
		{
			num += 3.0;
		}
		else if (secondCode == 2946)
		{
			num += 2.0;
		}
		else if (secondCode == 2947)
		{
			num += 1.0;
		}
		if (useThird)
		{
			if (thirdCode == 2949)
			{
				num += 3.0;
			}
			else if (thirdCode == 2950)
			{
				num += 2.0;
			}
			else if (thirdCode == 2951)
			{
				num += 1.0;
			}
		}
		if (weightCode == 2953)
		{
			num2 = 4.0;
		}
		else if (weightCode == 2954)
		{
			num2 = 3.0;
		}
		else if (weightCode == 2955)
		{
			num2 = 2.0;
		}
		else if (weightCode == 2956)
		{
			num2 = 1.0;
		}
		if (useThird)
		{
			num = num * num2 / 36.0;
		}
		else
		{
			num = num * num2 / 24.0;
		}
		// exp(1.39 * (1 - score) - 0.69) runs from about 2.01 at score 0 down to about 0.50 at
		// score 1; the 0.625 example gives exp(-0.169) ≈ 0.845.
		double result = Math.Exp(1.39 * (1.0 - num) - 0.69);
		return result;
	}
	/// <summary>
	/// Two tables keyed by code: const_316 uses 1.0 to 1.8 for codes 2939 to 2944, and every other
	/// kind uses 1.0 to 2.5 for the same codes plus 3132 (1.6) and 3133 (1.0). Unmatched codes,
	/// including the handlers' -1 default, give 1.0.
	/// </summary>
	public static double GetRateMultiplier(CodeRegistry.ComponentKind kind, int code)
	{
		double result = 1.0;
		if (kind == CodeRegistry.ComponentKind.const_316)
		{
			if (code == 2939)
			{
				result = 1.0;
			}
			else if (code == 2940)
			{
				result = 1.3;
			}
			else if (code == 2941)
			{
				result = 1.2;
			}
			else if (code == 2942)
			{
				result = 1.5;
			}
			else if (code == 2943)
			{
				result = 1.3;
			}
			else if (code == 2944)
			{
				result = 1.8;
			}
		}
		else if (code == 2939)
		{
			result = 1.0;
		}
		else if (code == 2940)
		{
			result = 1.6;
		}
		else if (code == 2941)
		{
			result = 1.3;
		}
		else if (code == 2942)
		{
			result = 2.0;
		}
		else if (code == 2943)
		{
			result = 1.6;
		}
		else if (code == 2944)
		{
			result = 2.5;
		}
		else if (code == 3132)
		{
			result = 1.6;
		}
		else if (code == 3133)
		{
			result = 1.0;
		}
		return result;
	}
	/// <summary>
	/// Exponent for device 3008's factor: for a const_320 block 0.35 on codes 2939 and 2940 and 0.2
	/// otherwise, and 0.1 for any other kind. Callers pass the 1169 code.
	/// </summary>
	public static double GetDeviceExponent(RbdBlock block, int code)
	{
		double result = 0.0;
		if (block.Kind == CodeRegistry.ComponentKind.const_320)
		{
			if (code == 2939)
			{
				result = 0.35;
			}
			else if (code == 2940)
			{
				result = 0.35;
			}
			else
			{
				result = 0.2;
			}
		}
		else
		{
			result = 0.1;
		}
		return result;
	}
	/// <summary>
	/// Returns 1.0, 1.4, 1.6 or 2.0 for codes 2960 to 2963; any other code, including -1 when no
	/// source block supplies one, gives 1.0.
	/// </summary>
	public static double GetTechnologyFactor(int code)
	{
		double result = 1.0;
		if (code == 2960)
		{
			result = 1.0;
		}
		else if (code == 2961)
		{
			result = 1.4;
		}
		else if (code == 2962)
		{
			result = 1.6;
		}
		else if (code == 2963)
		{
			result = 2.0;
		}
		return result;
	}
	/// <summary>
	/// Returns 0.05, 0.5 or 1.0 for codes 2964 to 2966, and 1.0 for anything else.
	/// </summary>
	public static double GetCaptureFactor(int code)
	{
		double result = 1.0;
		if (code == 2964)
		{
			result = 0.05;
		}
		else if (code == 2965)
		{
			result = 0.5;
		}
		else if (code == 2966)
		{
			result = 1.0;
		}
		return result;
	}
	/// <summary>
	/// Evaporative rate with the standard exponent 4 on the Factor3 ratio.
	/// </summary>
	public static double CalculateStandardEvaporativeRate(FaultTreeModel model, int index)
	{
		return CalculateEvaporativeRateCore(model, index, 4.0);
	}
	public static double CalculateEvaporativeRateWithExponent(FaultTreeModel model, int index, double exponent)
	{
		return CalculateEvaporativeRateCore(model, index, exponent);
	}
	/// <summary>
	/// Returns 12 * Factor5 / Factor1 * (Factor3 / 20)^exponent * exp(1414 * (1/313 - 1/(Factor6 +
	/// 273))), or 0 when Factor1 is 0. The exponential is 1 at Factor6 = 40. Example: Factor5 2,
	/// Factor1 4, Factor3 40, exponent 4 and Factor6 40 give 12 * 0.5 * 16 = 96.
	/// </summary>
	public static double CalculateEvaporativeRateCore(FaultTreeModel model, int index, double exponent)
	{
		double result = 0.0;
		RiskAssessment record = model.ComponentRecords[index];
		double factor = record.Factor1;
		double factor2 = record.Factor5;
		if (factor != 0.0)
		{
			result = 12.0 * factor2 / factor * Math.Pow(record.Factor3 / 20.0, exponent) * Math.Exp(1414.0 * (0.003194888178913738 - 1.0 / (record.Factor6 + 273.0)));
		}
		return result;
	}
	/// <summary>
	/// Vapor loss with the standard exponent 1.9.
	/// </summary>
	public static double CalculateStandardVaporLoss(FaultTreeModel model, int index)
	{
		return CalculateVaporLossCore(model, index, 1.9);
	}
	public static double CalculateVaporLossWithExponent(FaultTreeModel model, int index, double exponent)
	{
		return CalculateVaporLossCore(model, index, exponent);
	}
	/// <summary>
	/// Same as the evaporative rate with an extra factor (min(Factor4, 2) * 0.5)^(1/3): Factor4 at
	/// or above 2 gives 1, and 0.25 gives 0.5.
	/// </summary>
	public static double CalculateVaporLossCore(FaultTreeModel model, int index, double exponent)
	{
		double result = 0.0;
		RiskAssessment record = model.ComponentRecords[index];
		double factor = record.Factor1;
		double factor2 = record.Factor5;
		double num = 2.0;
		if (record.Factor4 < 2.0)
		{
			num = record.Factor4;
		}
		if (factor != 0.0)
		{
			result = 12.0 * factor2 / factor * Math.Pow(num * 0.5, 0.3333333333333333) * Math.Pow(record.Factor3 / 20.0, exponent) * Math.Exp(1414.0 * (0.003194888178913738 - 1.0 / (record.Factor6 + 273.0)));
		}
		return result;
	}
	/// <summary>
	/// Returns (2 * Factor8)^1.5; the handlers compute the same expression inline.
	/// </summary>
	public static double CalculateSurfaceFactor(FaultTreeModel model, int index)
	{
		double result = 0.0;
		RiskAssessment record = model.ComponentRecords[index];
		result = Math.Pow(record.Factor8 * 2.0, 1.5);
		return result;
	}
	/// <summary>
	/// Standard form: excludes active records and uses activation 0.9.
	/// </summary>
	public static double CalculateStandardExposureFactor(FaultTreeModel model, int index)
	{
		return CalculateExposureFactorCore(model, index, false, 0.9);
	}
	public static double CalculateExposureFactorWithOptions(FaultTreeModel model, int index, bool includeActive, double activation)
	{
		return CalculateExposureFactorCore(model, index, includeActive, activation);
	}
	/// <summary>
	/// Returns 0 for an active record unless includeActive is set. Otherwise it returns (Factor7 /
	/// 70)^4.4 * exp(11604 * activation * (1/293 - 1/(Threshold + 273))), which is 1 at Factor7 70
	/// and Threshold 20.
	/// </summary>
	public static double CalculateExposureFactorCore(FaultTreeModel model, int index, bool includeActive, double activation)
	{
		double result = 0.0;
		RiskAssessment record = model.ComponentRecords[index];
		if (record.IsActive && !includeActive)
		{
			result = 0.0;
		}
		else
		{
			result = Math.Pow(record.Factor7 / 70.0, 4.4) * Math.Exp(11604.0 * activation * (0.0034129692832764505 - 1.0 / (record.Threshold + 273.0)));
		}
		return result;
	}
	/// <summary>
	/// Product of four level factors: priority 1 for the zero-valued member or 2 for High,
	/// containment 1 only for NonHermetic, severity 1, 1.5 or 2, and likelihood 1, 2 or 4. A level
	/// that matches none of its tests leaves its factor at 0, so the product is 0; only a
	/// NonHermetic containment can make it nonzero. Example: High, NonHermetic, Moderate severity
	/// and High likelihood give 2 * 1 * 1.5 * 4 = 12.
	/// </summary>
	public static double GetAttributeMultiplier(FaultTreeModel model, int index)
	{
		double result = 0.0;
		double num = 0.0;
		double num2 = 0.0;
		double num3 = 0.0;
		double num4 = 0.0;
		RiskAssessment record = model.ComponentRecords[index];
		if ((int)record.PriorityLevel == 0)
		{
			num = 1.0;
		}
		else if (record.PriorityLevel == RiskAssessment.Priority.High)
		{
			num = 2.0;
		}
		if ((int)record.ContainmentLevel == 0)
		{
			num2 = 0.0;
		}
		else if (record.ContainmentLevel == RiskAssessment.Containment.NonHermetic)
		{
			num2 = 1.0;
		}
		if ((int)record.SeverityLevel == 0)
		{
			num4 = 1.0;
		}
		else if (record.SeverityLevel == RiskAssessment.Severity.Moderate)
		{
			num4 = 1.5;
		}
		else if (record.SeverityLevel == RiskAssessment.Severity.High)
		{
			num4 = 2.0;
		}
		if ((int)record.LikelihoodLevel == 0)
		{
			num3 = 1.0;
		}
		else if (record.LikelihoodLevel == RiskAssessment.Likelihood.Moderate)
		{
			num3 = 2.0;
		}
		else if (record.LikelihoodLevel == RiskAssessment.Likelihood.High)
		{
			num3 = 4.0;
		}
		result = num * num4 * num3 * num2;
		return result;
	}
	/// <summary>
	/// Weighted mean of eight fields, each of which indexes the table {1, 3.2, 10}. The weights 20,
	/// 10, 4, 15, 4, 8, 3 and 2 add to 66, so all fields at index 0 give 1.0 and all at index 2
	/// give 10; Outlook1 alone at index 2 gives (200 + 46) / 66 ≈ 3.73. Each field must cast to 0,
	/// 1 or 2 to stay inside the table.
	/// </summary>
	public static double CalculateSpeciationWeight(FaultTreeModel model, int index)
	{
		double result = 0.0;
		RiskAssessment record = model.ComponentRecords[index];
		double[] array = new double[3];
		array[0] = 1.0;
		array[1] = 3.2;
		array[2] = 10.0;
		result += 20.0 * array[(int)record.Outlook1];
		result += 10.0 * array[(int)record.Outlook2];
		result += 4.0 * array[(int)record.Aggression1];
		result += 15.0 * array[(int)record.Aggression2];
		result += 4.0 * array[(int)record.Aggression3];
		result += 8.0 * array[(int)record.Aggression4];
		result += 3.0 * array[(int)record.Aggression5];
		result += 2.0 * array[(int)record.Aggression6];
		result /= 66.0;
		return result;
	}
	/// <summary>
	/// Weighted sum of the first 16 ImplementationStatuses as integers. The weights add to 75, so
	/// dividing by 225 maps all statuses at 3 to 1 and all at 0 to 0. The result exp(0.7 * (1 - x))
	/// runs from about 2.01 at 0 to 1 at 1. The list must hold at least 16 entries.
	/// </summary>
	public static double CalculateTemperatureCorrection(FaultTreeModel model)
	{
		double[] array = new double[16];
		array[0] = 7.0;
		array[1] = 7.0;
		array[2] = 7.0;
		array[3] = 4.0;
		array[4] = 4.0;
		array[5] = 4.0;
		array[6] = 7.0;
		array[7] = 4.0;
		array[8] = 4.0;
		array[9] = 4.0;
		array[10] = 4.0;
		array[11] = 4.0;
		array[12] = 4.0;
		array[13] = 4.0;
		array[14] = 4.0;
		array[15] = 3.0;
		double num = 0.0;
		for (int i = 0; i < 16; i++)
		{
			num += array[i] * (double)((int)model.ImplementationStatuses[i]);
		}
		num /= 225.0;
		double result = Math.Exp(0.7 * (1.0 - num));
		return result;
	}
	/// <summary>
	/// Returns 8760 / total Factor1 over all records, or 1 when the total is not positive; handlers
	/// multiply a record's Factor1 by it and divide by 8760 to get that record's share.
	/// </summary>
	public static double CalculateAnnualScalingFactor(FaultTreeModel model)
	{
		double num = 0.0;
		for (int i = 0; i < model.ComponentRecords.Count; i++)
		{
			RiskAssessment record = model.ComponentRecords[i];
			num += record.Factor1;
		}
		double result = 1.0;
		if (num > 0.0)
		{
			result = 8760.0 / num;
		}
		return result;
	}
	/// <summary>
	/// Sets the four device factors for deviceCode: fixed constants for some codes, and exp(a) *
	/// count^b for count-based codes, with breakpoints on count. regionCode 2957 selects
	/// alternative factor3 constants in many codes. All four start at 0, so an unknown device
	/// leaves zeros.
	/// </summary>
	public static void CalculateEmissionFactorsByCode(RbdBlock block, int deviceCode, int rateCode, int count, double technologyFactor, double exponentBase, ref double factor1, ref double factor2, ref double factor3, ref double factor4, int regionCode)
	{
		bool flag = false;
		if (regionCode == 2957)
		{
			flag = true;
		}
		factor1 = 0.0;
		factor2 = 0.0;
		factor3 = 0.0;
		factor4 = 0.0;
		if (deviceCode == 3008)
		{
			// Device 3008 sets only factor2 = technologyFactor * (1 + exponentBase^exponent) *
			// 0.011, where the exponent comes from GetDeviceExponent. Example: base 32, exponent
			// 0.2 and technology 1 give (1 + 2) * 0.011 = 0.033.
			double num = GetDeviceExponent(block, rateCode);
			double num2 = 1.0 + Math.Pow(exponentBase, num);
			factor1 = 0.0;
			factor2 = technologyFactor * num2 * 0.011;
			factor3 = 0.0;
			factor4 = 0.0;
			return;
		}
		// Codes 2925 to 2933 are fixed; 2927, 2929, 2930, 2931 and 2932 switch factor3 on
		// regionCode 2957.
		if (deviceCode == 2925)
		{
			factor1 = 0.031;
			factor2 = 0.0011;
			factor3 = 0.0055;
			factor4 = 0.00011;
			return;
		}
		if (deviceCode == 2926)
		{
			factor1 = 0.0055;
			factor2 = 0.00057;
			factor3 = 0.00285;
			factor4 = 0.000057;
			return;
		}
		if (deviceCode == 2927)
		{
			factor1 = 0.0126;
			factor2 = 0.00091;
			if (flag)
			{
				factor3 = 0.0091;
			}
			else
			{
				factor3 = 0.00455;
			}
			factor4 = 0.000091;
			return;
		}
		if (deviceCode == 2928)
		{
			factor1 = 0.0589;
			factor2 = 0.00303;
			factor3 = 0.01515;
			factor4 = 0.0003;
			return;
		}
		if (deviceCode == 2929)
		{
			factor1 = 0.0124;
			factor2 = 0.00091;
			if (flag)
			{
				factor3 = 0.0091;
			}
			else
			{
				factor3 = 0.00455;
			}
			factor4 = 0.00009;
			return;
		}
		if (deviceCode == 2930)
		{
			factor1 = 0.0335;
			factor2 = 0.00413;
			if (flag)
			{
				factor3 = 0.0413;
			}
			else
			{
				factor3 = 0.02065;
			}
			factor4 = 0.00041;
			return;
		}
		if (deviceCode == 2931)
		{
			factor1 = 0.99;
			factor2 = 0.03333;
			if (flag)
			{
				factor3 = 0.199;
			}
			else
			{
				factor3 = 0.16665;
			}
			factor4 = 0.0033;
			return;
		}
		if (deviceCode == 2932)
		{
			factor1 = 0.0;
			factor2 = 0.00781;
			if (flag)
			{
				factor3 = 0.00781;
			}
			else
			{
				factor3 = 0.03905;
			}
			factor4 = 0.00078;
			return;
		}
		if (deviceCode == 2933)
		{
			factor1 = 0.0;
			factor2 = 0.0101;
			factor3 = 0.0505;
			factor4 = 0.00101;
			return;
		}
		if (deviceCode == 3063)
		{
			// Example: device 3063 with count 10 gives factor1 = exp(-5.88) * 10^0.94 ≈ 0.0028 *
			// 8.71 ≈ 0.024.
			factor1 = Math.Exp(-5.88) * Math.Pow((double)count, 0.94);
			factor2 = Math.Exp(-9.85) * Math.Pow((double)count, 1.35);
			factor3 = Math.Exp(-8.24) * Math.Pow((double)count, 1.35);
			factor4 = Math.Exp(-12.85) * Math.Pow((double)count, 1.35);
			return;
		}
		if (deviceCode == 3064)
		{
			factor1 = 0.0;
			factor2 = Math.Exp(-6.77) * Math.Pow((double)count, 1.35);
			// Counts above 20 use a larger exp constant for factor3 and factor4.
			if (count <= 20)
			{
				factor3 = Math.Exp(-5.16) * Math.Pow((double)count, 1.35);
			}
			else
			{
				factor3 = Math.Exp(-4.47) * Math.Pow((double)count, 1.35);
			}
			if (count <= 20)
			{
				factor4 = Math.Exp(-8.38) * Math.Pow((double)count, 1.35);
				return;
			}
			factor4 = Math.Exp(-7.69) * Math.Pow((double)count, 1.35);
			return;
		}
		if (deviceCode == 3065)
		{
			factor1 = Math.Exp(-11.16) * Math.Pow((double)count, 1.76);
			factor2 = Math.Exp(-12.41) * Math.Pow((double)count, 1.46);
			if (flag)
			{
				// Breakpoint at a count of 240; the regionCode 2957 branch uses larger constants
				// than the other one.
				if (count <= 240)
				{
					factor3 = Math.Exp(-9.41) * Math.Pow((double)count, 1.46);
				}
				else
				{
					factor3 = Math.Exp(-8.61) * Math.Pow((double)count, 1.46);
				}
			}
			else if (count <= 240)
			{
				factor3 = Math.Exp(-10.8) * Math.Pow((double)count, 1.46);
			}
			else
			{
				factor3 = Math.Exp(-10.11) * Math.Pow((double)count, 1.46);
			}
			if (count <= 240)
			{
				factor4 = Math.Exp(-14.71) * Math.Pow((double)count, 1.46);
				return;
			}
			factor4 = Math.Exp(-14.02) * Math.Pow((double)count, 1.46);
			return;
		}
		if (deviceCode == 3066)
		{
			factor1 = Math.Exp(-7.75) * Math.Pow((double)count, 1.13);
			factor2 = Math.Exp(-8.57) * Math.Pow((double)count, 0.73);
			if (flag)
			{
				if (count <= 120)
				{
					factor3 = Math.Exp(-5.57) * Math.Pow((double)count, 0.73);
				}
				else
				{
					factor3 = Math.Exp(-4.65) * Math.Pow((double)count, 0.73);
				}
			}
			else if (count <= 120)
			{
				factor3 = Math.Exp(-6.96) * Math.Pow((double)count, 0.73);
			}
			else
			{
				factor3 = Math.Exp(-5.57) * Math.Pow((double)count, 0.73);
			}
			if (count <= 120)
			{
				factor4 = Math.Exp(-11.57) * Math.Pow((double)count, 0.73);
				return;
			}
			factor4 = Math.Exp(-10.18) * Math.Pow((double)count, 0.73);
			return;
		}
		if (deviceCode == 3067)
		{
			factor1 = Math.Exp(-14.17) * Math.Pow((double)count, 2.41);
			factor2 = Math.Exp(-15.11) * Math.Pow((double)count, 1.96);
			if (flag)
			{
				if (count <= 240)
				{
					factor3 = Math.Exp(-12.11) * Math.Pow((double)count, 1.96);
				}
				else
				{
					factor3 = Math.Exp(-11.31) * Math.Pow((double)count, 1.96);
				}
			}
			else if (count <= 240)
			{
				factor3 = Math.Exp(-13.5) * Math.Pow((double)count, 1.96);
			}
			else
			{
				factor3 = Math.Exp(-12.81) * Math.Pow((double)count, 1.96);
			}
			if (count <= 240)
			{
				factor4 = Math.Exp(-17.41) * Math.Pow((double)count, 1.96);
				return;
			}
			factor4 = Math.Exp(-16.72) * Math.Pow((double)count, 1.96);
			return;
		}
		if (deviceCode == 3068)
		{
			factor1 = 0.0;
			factor2 = Math.Exp(-12.41) * Math.Pow((double)count, 1.96);
			factor3 = Math.Exp(-10.8) * Math.Pow((double)count, 1.46);
			factor4 = Math.Exp(-14.02) * Math.Pow((double)count, 1.46);
			return;
		}
		if (deviceCode == 3069)
		{
			factor1 = 0.0;
			factor2 = Math.Exp(-12.41) * Math.Pow((double)count, 1.46);
			if (flag)
			{
				if (count <= 132)
				{
					factor3 = Math.Exp(-10.8) * Math.Pow((double)count, 1.46);
				}
				else
				{
					factor3 = Math.Exp(-10.8) * Math.Pow((double)count, 1.46);
				}
			}
			else if (count <= 132)
			{
				factor3 = Math.Exp(-10.8) * Math.Pow((double)count, 1.46);
			}
			else
			{
				factor3 = Math.Exp(-9.19) * Math.Pow((double)count, 1.46);
			}
			if (count <= 132)
			{
				factor4 = Math.Exp(-14.02) * Math.Pow((double)count, 1.46);
				return;
			}
			factor4 = Math.Exp(-12.41) * Math.Pow((double)count, 1.46);
			return;
		}
		if (deviceCode == 3070)
		{
			factor1 = Math.Exp(-9.36) * Math.Pow((double)count, 1.74);
			factor2 = Math.Exp(-18.52) * Math.Pow((double)count, 3.15);
			// factor3 and factor4 break at different counts here, 52 and 132.
			if (count <= 52)
			{
				factor3 = Math.Exp(-16.91) * Math.Pow((double)count, 3.15);
			}
			else
			{
				factor3 = Math.Exp(-15.52) * Math.Pow((double)count, 3.15);
			}
			if (count <= 132)
			{
				factor4 = Math.Exp(-21.11) * Math.Pow((double)count, 3.15);
				return;
			}
			factor4 = Math.Exp(-19.72) * Math.Pow((double)count, 3.15);
			return;
		}
		if (deviceCode == 3071)
		{
			factor1 = 0.0;
			factor2 = Math.Exp(-8.07) * Math.Pow((double)count, 0.93);
			// With regionCode 2957, factor3 ignores the count bands; otherwise five count bands
			// apply, and factor4 uses the same bands in every case.
			if (flag)
			{
				factor3 = Math.Exp(-6.46) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 32)
			{
				factor3 = Math.Exp(-6.46) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 44)
			{
				factor3 = Math.Exp(-5.77) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 52)
			{
				factor3 = Math.Exp(-5.36) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 68)
			{
				factor3 = Math.Exp(-4.85) * Math.Pow((double)count, 0.93);
			}
			else
			{
				factor3 = Math.Exp(-4.38) * Math.Pow((double)count, 0.93);
			}
			if (count <= 32)
			{
				factor4 = Math.Exp(-9.68) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 44)
			{
				factor4 = Math.Exp(-8.99) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 52)
			{
				factor4 = Math.Exp(-8.58) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 68)
			{
				factor4 = Math.Exp(-8.07) * Math.Pow((double)count, 0.93);
				return;
			}
			factor4 = Math.Exp(-7.6) * Math.Pow((double)count, 0.93);
			return;
		}
		if (deviceCode == 3072)
		{
			factor1 = 0.0;
			factor2 = Math.Exp(-8.07) * Math.Pow((double)count, 0.93);
			if (flag)
			{
				if (count <= 52)
				{
					factor3 = Math.Exp(-6.46) * Math.Pow((double)count, 0.93);
				}
				else if (count <= 68)
				{
					factor3 = Math.Exp(-4.16) * Math.Pow((double)count, 0.93);
				}
				else
				{
					factor3 = Math.Exp(-5.77) * Math.Pow((double)count, 0.93);
				}
			}
			else if (count <= 4)
			{
				factor3 = Math.Exp(-5.07) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 20)
			{
				factor3 = Math.Exp(-4.51) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 32)
			{
				factor3 = Math.Exp(-4.38) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 44)
			{
				factor3 = Math.Exp(-4.26) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 52)
			{
				factor3 = Math.Exp(-4.26) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 68)
			{
				factor3 = Math.Exp(-4.16) * Math.Pow((double)count, 0.93);
			}
			else
			{
				factor3 = Math.Exp(-4.16) * Math.Pow((double)count, 0.93);
			}
			if (count <= 4)
			{
				factor4 = Math.Exp(-8.07) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 20)
			{
				factor4 = Math.Exp(-7.51) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 32)
			{
				factor4 = Math.Exp(-7.38) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 44)
			{
				factor4 = Math.Exp(-7.26) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 52)
			{
				factor4 = Math.Exp(-7.26) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 68)
			{
				factor4 = Math.Exp(-7.15) * Math.Pow((double)count, 0.93);
				return;
			}
			factor4 = Math.Exp(-7.15) * Math.Pow((double)count, 0.93);
			return;
		}
		if (deviceCode == 3073)
		{
			factor1 = Math.Exp(-4.31) * Math.Pow((double)count, 0.86);
			factor2 = Math.Exp(-8.36) * Math.Pow((double)count, 1.39);
			if (flag)
			{
				factor3 = Math.Exp(-4.96) * Math.Pow((double)count, 1.39);
			}
			else
			{
				factor3 = Math.Exp(-6.75) * Math.Pow((double)count, 1.39);
			}
			factor4 = Math.Exp(-11.36) * Math.Pow((double)count, 1.39);
			return;
		}
		// Devices 2936, 2935 and 2934 use four count bands, with separate regionCode 2957
		// constants for factor3.
		if (deviceCode == 2936)
		{
			factor1 = Math.Exp(-8.23) * Math.Pow((double)count, 1.17);
			factor2 = Math.Exp(-13.36) * Math.Pow((double)count, 2.18);
			if (flag)
			{
				if (count <= 14)
				{
					factor3 = Math.Exp(-9.67) * Math.Pow((double)count, 2.18);
				}
				else if (count <= 18)
				{
					factor3 = Math.Exp(-9.45) * Math.Pow((double)count, 2.18);
				}
				else if (count <= 28)
				{
					factor3 = Math.Exp(-9.16) * Math.Pow((double)count, 2.18);
				}
				else
				{
					factor3 = Math.Exp(-9.45) * Math.Pow((double)count, 2.18);
				}
			}
			else if (count <= 14)
			{
				factor3 = Math.Exp(-11.75) * Math.Pow((double)count, 2.18);
			}
			else if (count <= 18)
			{
				factor3 = Math.Exp(-11.06) * Math.Pow((double)count, 2.18);
			}
			else if (count <= 28)
			{
				factor3 = Math.Exp(-10.36) * Math.Pow((double)count, 2.18);
			}
			else
			{
				factor3 = Math.Exp(-10.14) * Math.Pow((double)count, 2.18);
			}
			if (count <= 14)
			{
				factor4 = Math.Exp(-16.36) * Math.Pow((double)count, 2.18);
				return;
			}
			if (count <= 18)
			{
				factor4 = Math.Exp(-15.66) * Math.Pow((double)count, 2.18);
				return;
			}
			if (count <= 28)
			{
				factor4 = Math.Exp(-14.97) * Math.Pow((double)count, 2.18);
				return;
			}
			factor4 = Math.Exp(-14.75) * Math.Pow((double)count, 2.18);
			return;
		}
		if (deviceCode == 2935)
		{
			factor1 = Math.Exp(-6.21) * Math.Pow((double)count, 0.97);
			factor2 = Math.Exp(-9.05) * Math.Pow((double)count, 0.76);
			if (flag)
			{
				if (count <= 6)
				{
					factor3 = Math.Exp(-7.44) * Math.Pow((double)count, 0.76);
				}
				else if (count <= 16)
				{
					factor3 = Math.Exp(-6.34) * Math.Pow((double)count, 0.76);
				}
				else if (count <= 32)
				{
					factor3 = Math.Exp(-5.13) * Math.Pow((double)count, 0.76);
				}
				else
				{
					factor3 = Math.Exp(-5.14) * Math.Pow((double)count, 0.76);
				}
			}
			else if (count <= 16)
			{
				factor3 = Math.Exp(-7.44) * Math.Pow((double)count, 0.76);
			}
			else if (count <= 32)
			{
				factor3 = Math.Exp(-6.05) * Math.Pow((double)count, 0.76);
			}
			else if (count <= 44)
			{
				factor3 = Math.Exp(-5.83) * Math.Pow((double)count, 0.76);
			}
			else
			{
				factor3 = Math.Exp(-5.36) * Math.Pow((double)count, 0.76);
			}
			if (count <= 16)
			{
				factor4 = Math.Exp(-12.05) * Math.Pow((double)count, 0.76);
				return;
			}
			if (count <= 32)
			{
				factor4 = Math.Exp(-10.66) * Math.Pow((double)count, 0.76);
				return;
			}
			if (count <= 44)
			{
				factor4 = Math.Exp(-10.44) * Math.Pow((double)count, 0.76);
				return;
			}
			factor4 = Math.Exp(-9.97) * Math.Pow((double)count, 0.76);
			return;
		}
		if (deviceCode == 3074)
		{
			factor1 = Math.Exp(-11.95) * Math.Pow((double)count, 2.23);
			factor2 = Math.Exp(-16.28) * Math.Pow((double)count, 2.6);
			if (flag)
			{
				factor3 = Math.Exp(-13.28) * Math.Pow((double)count, 2.6);
			}
			else
			{
				factor3 = Math.Exp(-14.67) * Math.Pow((double)count, 2.6);
			}
			factor4 = Math.Exp(-19.28) * Math.Pow((double)count, 2.6);
			return;
		}
		if (deviceCode == 2934)
		{
			factor1 = Math.Exp(-11.57) * Math.Pow((double)count, 2.22);
			factor2 = Math.Exp(-15.56) * Math.Pow((double)count, 2.66);
			if (flag)
			{
				if (count <= 28)
				{
					factor3 = Math.Exp(-12.0) * Math.Pow((double)count, 2.66);
				}
				else if (count <= 48)
				{
					factor3 = Math.Exp(-11.71) * Math.Pow((double)count, 2.66);
				}
				else if (count <= 56)
				{
					factor3 = Math.Exp(-11.64) * Math.Pow((double)count, 2.66);
				}
				else
				{
					factor3 = Math.Exp(-11.65) * Math.Pow((double)count, 2.66);
				}
			}
			else if (count <= 28)
			{
				factor3 = Math.Exp(-13.95) * Math.Pow((double)count, 2.66);
			}
			else if (count <= 48)
			{
				factor3 = Math.Exp(-13.21) * Math.Pow((double)count, 2.66);
			}
			else if (count <= 56)
			{
				factor3 = Math.Exp(-12.56) * Math.Pow((double)count, 2.66);
			}
			else
			{
				factor3 = Math.Exp(-12.16) * Math.Pow((double)count, 2.66);
			}
			if (count <= 28)
			{
				factor4 = Math.Exp(-18.56) * Math.Pow((double)count, 2.66);
				return;
			}
			if (count <= 48)
			{
				factor4 = Math.Exp(-17.86) * Math.Pow((double)count, 2.66);
				return;
			}
			if (count <= 56)
			{
				factor4 = Math.Exp(-17.17) * Math.Pow((double)count, 2.66);
				return;
			}
			factor4 = Math.Exp(-16.76) * Math.Pow((double)count, 2.66);
			return;
		}
		if (deviceCode == 3075)
		{
			factor1 = Math.Exp(-8.97) * Math.Pow((double)count, 1.14);
			factor2 = Math.Exp(-11.2) * Math.Pow((double)count, 1.21);
			// factor3 uses bands at 24 and 56 with exponent 1.14, and factor4 uses bands at 28 and
			// 48 with exponent 1.21.
			if (count <= 24)
			{
				factor3 = Math.Exp(-8.12) * Math.Pow((double)count, 1.14);
			}
			else if (count <= 56)
			{
				factor3 = Math.Exp(-7.9) * Math.Pow((double)count, 1.14);
			}
			else
			{
				factor3 = Math.Exp(-7.71) * Math.Pow((double)count, 1.14);
			}
			if (count <= 28)
			{
				factor4 = Math.Exp(-11.34) * Math.Pow((double)count, 1.21);
				return;
			}
			if (count <= 48)
			{
				factor4 = Math.Exp(-11.12) * Math.Pow((double)count, 1.21);
				return;
			}
			factor4 = Math.Exp(-10.93) * Math.Pow((double)count, 1.21);
			return;
		}
		if (deviceCode == 3076)
		{
			factor1 = Math.Exp(-9.7) * Math.Pow((double)count, 1.5);
			factor2 = Math.Exp(-12.13) * Math.Pow((double)count, 1.49);
			if (flag)
			{
				factor3 = Math.Exp(-10.52) * Math.Pow((double)count, 1.49);
			}
			else
			{
				factor3 = Math.Exp(-9.13) * Math.Pow((double)count, 1.49);
			}
			factor4 = Math.Exp(-12.82) * Math.Pow((double)count, 1.49);
			return;
		}
		if (deviceCode == 3077)
		{
			factor1 = Math.Exp(-9.7) * Math.Pow((double)count, 1.5);
			factor2 = Math.Exp(-12.13) * Math.Pow((double)count, 1.49);
			if (flag)
			{
				factor3 = Math.Exp(-9.82) * Math.Pow((double)count, 1.49);
			}
			else
			{
				factor3 = Math.Exp(-8.57) * Math.Pow((double)count, 1.49);
			}
			factor4 = Math.Exp(-12.26) * Math.Pow((double)count, 1.49);
			return;
		}
		if (deviceCode == 3078)
		{
			factor1 = Math.Exp(-6.2) * Math.Pow((double)count, 0.81);
			factor2 = Math.Exp(-10.89) * Math.Pow((double)count, 1.0);
			factor3 = Math.Exp(-7.67) * Math.Pow((double)count, 1.0);
			factor4 = Math.Exp(-11.36) * Math.Pow((double)count, 1.0);
			return;
		}
		if (deviceCode == 3079)
		{
			factor1 = Math.Exp(-6.87) * Math.Pow((double)count, 0.9);
			factor2 = Math.Exp(-10.36) * Math.Pow((double)count, 0.93);
			// Bands at counts 352 and 432 for both factor3 and factor4.
			if (count <= 352)
			{
				factor3 = Math.Exp(-7.36) * Math.Pow((double)count, 0.93);
			}
			else if (count <= 432)
			{
				factor3 = Math.Exp(-7.14) * Math.Pow((double)count, 0.93);
			}
			else
			{
				factor3 = Math.Exp(-6.67) * Math.Pow((double)count, 0.93);
			}
			if (count <= 352)
			{
				factor4 = Math.Exp(-11.05) * Math.Pow((double)count, 0.93);
				return;
			}
			if (count <= 432)
			{
				factor4 = Math.Exp(-10.83) * Math.Pow((double)count, 0.93);
				return;
			}
			factor4 = Math.Exp(-10.36) * Math.Pow((double)count, 0.93);
			return;
		}
		if (deviceCode == 3080)
		{
			factor1 = Math.Exp(-9.44) * Math.Pow((double)count, 1.31);
			factor2 = Math.Exp(-15.73) * Math.Pow((double)count, 1.68);
			if (flag)
			{
				if (count <= 352)
				{
					factor3 = Math.Exp(-12.51) * Math.Pow((double)count, 1.68);
				}
				else
				{
					factor3 = Math.Exp(-12.18) * Math.Pow((double)count, 1.68);
				}
			}
			else if (count <= 352)
			{
				factor3 = Math.Exp(-12.73) * Math.Pow((double)count, 1.68);
			}
			else
			{
				factor3 = Math.Exp(-12.33) * Math.Pow((double)count, 1.68);
			}
			if (count <= 352)
			{
				factor4 = Math.Exp(-16.42) * Math.Pow((double)count, 1.68);
				return;
			}
			factor4 = Math.Exp(-16.02) * Math.Pow((double)count, 1.68);
			return;
		}
		if (deviceCode == 3081)
		{
			factor1 = Math.Exp(-11.78) * Math.Pow((double)count, 1.72);
			factor2 = Math.Exp(-15.37) * Math.Pow((double)count, 1.87);
			if (flag)
			{
				factor3 = Math.Exp(-13.76) * Math.Pow((double)count, 1.87);
			}
			else
			{
				factor3 = Math.Exp(-11.56) * Math.Pow((double)count, 1.87);
			}
			factor4 = Math.Exp(-14.56) * Math.Pow((double)count, 1.87);
			return;
		}
		if (deviceCode == 3082)
		{
			factor1 = Math.Exp(-11.78) * Math.Pow((double)count, 1.72);
			factor2 = Math.Exp(-15.37) * Math.Pow((double)count, 1.87);
			if (flag)
			{
				factor3 = Math.Exp(-13.76) * Math.Pow((double)count, 1.87);
			}
			else
			{
				factor3 = Math.Exp(-12.15) * Math.Pow((double)count, 1.87);
			}
			factor4 = Math.Exp(-15.15) * Math.Pow((double)count, 1.87);
			return;
		}
		if (deviceCode == 3083)
		{
			factor1 = Math.Exp(-11.78) * Math.Pow((double)count, 1.72);
			factor2 = Math.Exp(-15.37) * Math.Pow((double)count, 1.87);
			if (flag)
			{
				factor3 = Math.Exp(-13.76) * Math.Pow((double)count, 1.87);
			}
			else
			{
				factor3 = Math.Exp(-11.81) * Math.Pow((double)count, 1.87);
			}
			factor4 = Math.Exp(-14.81) * Math.Pow((double)count, 1.87);
			return;
		}
		if (deviceCode == 3084)
		{
			factor1 = 0.0;
			factor2 = Math.Exp(-8.07) * Math.Pow((double)count, 0.93);
			if (count <= 250)
			{
				factor3 = Math.Exp(-5.77) * Math.Pow((double)count, 0.93);
			}
			else
			{
				factor3 = Math.Exp(-4.85) * Math.Pow((double)count, 0.93);
			}
			if (count <= 250)
			{
				factor4 = Math.Exp(-8.76) * Math.Pow((double)count, 0.93);
				return;
			}
			factor4 = Math.Exp(-7.85) * Math.Pow((double)count, 0.93);
			return;
		}
		// Codes 3087 to 3097 are fixed constants; 3087 to 3090 share one set, and the later codes
		// raise factor3 and factor4.
		if (deviceCode == 3087)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.052;
			factor4 = 0.0052;
			return;
		}
		if (deviceCode == 3088)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.052;
			factor4 = 0.0052;
			return;
		}
		if (deviceCode == 3089)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.052;
			factor4 = 0.0052;
			return;
		}
		if (deviceCode == 3090)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.052;
			factor4 = 0.0052;
			return;
		}
		if (deviceCode == 3091)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.156;
			factor4 = 0.0624;
			return;
		}
		if (deviceCode == 3092)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.208;
			factor4 = 0.0832;
			return;
		}
		if (deviceCode == 3093)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.364;
			factor4 = 0.182;
			return;
		}
		if (deviceCode == 3094)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.156;
			factor4 = 0.0624;
			return;
		}
		if (deviceCode == 3095)
		{
			factor1 = 0.0034;
			factor2 = 0.0104;
			factor3 = 0.364;
			factor4 = 0.182;
			return;
		}
		// 3096 and 3097 share factor1 and factor2 and differ only in factor3 and factor4.
		if (deviceCode == 3096)
		{
			factor1 = 0.0031;
			factor2 = 0.0042;
			factor3 = 0.042;
			factor4 = 0.0064;
			return;
		}
		if (deviceCode == 3097)
		{
			factor1 = 0.0031;
			factor2 = 0.0042;
			factor3 = 0.147;
			factor4 = 0.0735;
		}
	}
}
