/*
 * Computes failure rates for relays, switches, a generic part model and capacitors, and validates
 * their inputs. Each Compute method reads its inputs by numeric code through LookupInt and
 * LookupDouble. It then derives a base rate and multiplies it by factors from the private Lookup
 * and Compute helpers, storing the base and each factor under a result code with SetResult. When
 * the current project's ReportShowFooter flag is set, a parts-count path rewrites the same result
 * codes, keeping only a table base rate and the quality factor. The Validate methods return
 * errorCode with a message for input combinations the formulas and tables cannot take, and the
 * Get...Ids methods collect, through IndexOfCode, the inputs the active path leaves unused.
 */
using System;
using System.Collections.Generic;

internal partial class FailureRateCalculator
{
	/// <summary>
	/// Reads the count (code 0), relay type (583), environment (556), quality (584) and the
	/// remaining relay inputs, then forms the rate as base times nine factors. Type 1198 gets a
	/// base from two exponential terms, and type 1199 gets a flat 1.12 per unit. For any other type
	/// the base stays 0.0, and every helper except the environment and quality lookups also returns
	/// 0.0, so the product is zero.
	/// </summary>
	private static int ComputeRelayFailureRate(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		double num3 = 0.0;
		double num2 = 0.0;
		double num6 = 0.0;
		double num4 = 0.0;
		double num5 = 0.0;
		double num7 = 0.0;
		int num = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 0);
		int num15 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 583);
		int num16 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 556);
		int num17 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 584);
		int num18 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 586);
		int num19 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 590);
		int num20 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 591);
		int num21 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 585);
		int num22 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 587);
		int num23 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 588);
		int num24 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 592);
		int num25 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 595);
		double num26 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 5);
		double num27 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 368);
		double num28 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 593);
		double num29 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 594);
		double num30 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 589);
		double num31 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 369);
		double num32 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 367);
		// For type 1198 the 587 code picks the constants num6, num4, num5 and num2, and the 586
		// code picks the divisor num3 for the current ratio; each stays 0.0 when its code has no
		// branch.
		if (num15 == 1198)
		{
			if (num22 == 1094)
			{
				num6 = 0.054;
				num4 = 352.0;
				num5 = 8.2;
				num2 = 2.0;
			}
			else if (num22 == 1096)
			{
				num6 = 0.0525;
				num4 = 377.0;
				num5 = 5.4;
				num2 = 2.0;
			}
			if (num18 == 1200)
			{
				num3 = 0.8;
			}
			else if (num18 == 1201)
			{
				num3 = 0.4;
			}
			else if (num18 == 1202)
			{
				num3 = 0.2;
			}
			// Worked example with 368 = 0.4, 369 = 1.0, code 5 = 25, code 1094 and code 1200:
			// num34 = (298/352)^8.2 ≈ 0.255 and num35 = (0.4/0.8)^2 = 0.25, so the base is 0.054 ×
			// e^0.255 × e^0.25 ≈ 0.0895 per unit before ScaleFactor and the count.
			double num33 = num27 / num31;
			double num34 = Math.Pow((num26 + 273.0) / num4, num5);
			double num35 = Math.Pow(num33 / num3, num2);
			num7 = num6 * Math.Exp(num34) * Math.Exp(num35) * FailureRateCalculator.ScaleFactor * (double)num;
		}
		else if (num15 == 1199)
		{
			// Type 1199 uses no temperature or current inputs in its base; those inputs reach its
			// rate only through the rating, range, load-stress and quadratic factors.
			num7 = 1.12 * FailureRateCalculator.ScaleFactor * (double)num;
		}
		// Each helper receives the type code so it can return a neutral 1.0 for a type whose model
		// does not use that factor.
		double num36 = LookupRelayEnvironmentFactor(num15, num16);
		double num37 = LookupRelayQualityFactor(num15, num17);
		double num38 = LookupOperatingFactor(num15, num23);
		double num39 = ComputeCycleFactor(num15, num30);
		double num40 = LookupContactFormFactor(num15, num19, num21);
		double num41 = LookupRatingFactor(num15, num20);
		double num42 = LookupRangeFactor(num15, num24);
		double num43 = ComputeLoadStressFactor(num15, num27, num31, num28, num32, num29);
		double num44 = ComputeQuadraticFactor(num15, num25);
		// Base (177), quality (178) and environment (180) use the same result codes in the switch,
		// generic and capacitor methods, and the parts-count block below overwrites every code
		// written here.
		SetResult(resultCount, resultCodes, results, 177, num7);
		SetResult(resultCount, resultCodes, results, 180, num36);
		SetResult(resultCount, resultCodes, results, 178, num37);
		SetResult(resultCount, resultCodes, results, 187, num38);
		SetResult(resultCount, resultCodes, results, 189, num39);
		SetResult(resultCount, resultCodes, results, 190, num40);
		SetResult(resultCount, resultCodes, results, 193, num41);
		SetResult(resultCount, resultCodes, results, 191, num42);
		SetResult(resultCount, resultCodes, results, 192, num43);
		SetResult(resultCount, resultCodes, results, 188, num44);
		// Ten-term product: a 0.0 from any lookup that found no match, such as an application and
		// contact form pair with no case in LookupContactFormFactor, makes the whole rate zero.
		failureRate = num7 * num36 * num37 * num38 * num39 * num40 * num41 * num44 * num42 * num43;
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			// Parts-count path: the base comes from the environment, type and application table,
			// scaled by ScaleFactor and the count. Only the quality factor is kept, and every
			// other factor code is recorded as 1.0, so the stored values still multiply out to
			// failureRate.
			failureRate = LookupRelayPartsCountRate(num16, num15, num19) * FailureRateCalculator.ScaleFactor * (double)num;
			num37 = LookupRelayQualityFactor(num15, num17);
			SetResult(resultCount, resultCodes, results, 177, failureRate);
			SetResult(resultCount, resultCodes, results, 180, 1.0);
			SetResult(resultCount, resultCodes, results, 178, num37);
			SetResult(resultCount, resultCodes, results, 187, 1.0);
			SetResult(resultCount, resultCodes, results, 189, 1.0);
			SetResult(resultCount, resultCodes, results, 190, 1.0);
			SetResult(resultCount, resultCodes, results, 193, 1.0);
			SetResult(resultCount, resultCodes, results, 191, 1.0);
			SetResult(resultCount, resultCodes, results, 192, 1.0);
			SetResult(resultCount, resultCodes, results, 188, 1.0);
			failureRate = failureRate * num37;
		}
		// When mode is 1 the rate is forced to zero after the factors have already been recorded,
		// so the per-factor results still show the computed values.
		if (mode == 1)
		{
			failureRate = 0.0;
		}
		return SuccessCode;
	}

	private static double LookupRelayEnvironmentFactor(int relayType, int environment)
	{
		// The rows are indexed by type code from 1198 and the columns by environment code from 1097,
		// so codes outside those ranges throw IndexOutOfRangeException.
		return ValueMatrix77[relayType - 1198, environment - 1097];
	}

	/// <summary>
	/// Type 1198 and all other types share one table except code 1132, which gives 0.6 for 1198 and
	/// 0.5 otherwise; an unknown quality code gives 0.0 and so zeroes the rate.
	/// </summary>
	private static double LookupRelayQualityFactor(int relayType, int quality)
	{
		if (relayType == 1198)
		{
			switch (quality)
			{
			case 1127:
				return 0.15;
			case 1128:
				return 0.3;
			case 1132:
				return 0.6;
			case 1133:
				return 1.0;
			case 1134:
				return 5.0;
			default:
				return 0.0;
			}
		}
		switch (quality)
		{
		case 1127:
			return 0.15;
		case 1128:
			return 0.3;
		case 1132:
			return 0.5;
		case 1133:
			return 1.0;
		case 1134:
			return 5.0;
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// For type 1198 the code indexes ValueVector78 from 1227, so 1227 reads element 0; a code
	/// outside the vector throws IndexOutOfRangeException.
	/// </summary>
	private static double LookupOperatingFactor(int relayType, int code)
	{
		if (relayType == 1198)
		{
			return ValueVector78[code - 1227];
		}
		if (relayType == 1199)
		{
			return 1.0;
		}
		return 0.0;
	}

	/// <summary>
	/// For type 1198 the factor is one tenth of the rate above 1.0 and a floor of 0.1 at or below
	/// it, so 50 gives 5.0 and 0.5 gives 0.1; the two pieces meet at 1.0.
	/// </summary>
	private static double ComputeCycleFactor(int relayType, double cycleRate)
	{
		if (relayType == 1198)
		{
			if (cycleRate > 1.0)
			{
				return cycleRate / 10.0;
			}
			return 0.1;
		}
		if (relayType == 1199)
		{
			return 1.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Two-level table for type 1198, keyed first by application (590) and then by contact form
	/// (585). A pair with no case falls out of its branch to the final 0.0. For contact forms 1217
	/// to 1226, ValidateRelayApplication accepts only the pairs that have a case here.
	/// </summary>
	private static double LookupContactFormFactor(int relayType, int application, int contactForm)
	{
		if (relayType == 1198)
		{
			int num;
			if (application == 1203)
			{
				num = contactForm;
				switch (num)
				{
				case 1217:
					return 4.0;
				case 1218:
					return 3.0;
				case 1219:
					return 4.0;
				case 1220:
					return 5.0;
				}
			}
			else if (application == 1204)
			{
				num = contactForm;
				switch (num)
				{
				case 1220:
					return 6.0;
				case 1221:
					return 4.0;
				}
			}
			else if (application == 1205)
			{
				num = contactForm;
				switch (num)
				{
				case 1217:
					return 7.0;
				case 1219:
					return 6.0;
				case 1220:
					return 9.0;
				}
			}
			else if (application == 1206)
			{
				num = contactForm;
				if (num == 1222)
				{
					return 4.0;
				}
			}
			else if (application == 1207)
			{
				num = contactForm;
				switch (num)
				{
				case 1218:
					return 3.0;
				case 1220:
					return 13.0;
				case 1222:
					return 13.0;
				}
			}
			else if (application == 1208)
			{
				num = contactForm;
				if (num == 1225)
				{
					return 12.0;
				}
			}
			else if (application == 1209)
			{
				num = contactForm;
				if (num == 1226)
				{
					return 10.0;
				}
			}
			else if (application == 1210)
			{
				num = contactForm;
				switch (num)
				{
				case 1218:
					return 4.0;
				case 1220:
					return 3.0;
				}
			}
			else if (application == 1211)
			{
				num = contactForm;
				switch (num)
				{
				case 1223:
					return 15.0;
				case 1224:
					return 7.0;
				}
			}
			else if (application == 1212)
			{
				num = contactForm;
				switch (num)
				{
				case 1217:
					return 3.0;
				case 1219:
					return 2.0;
				case 1220:
					return 2.0;
				}
			}
			else if (application == 1213)
			{
				num = contactForm;
				switch (num)
				{
				case 1220:
					return 10.0;
				case 1222:
					return 8.0;
				}
			}
		}
		else if (relayType == 1199)
		{
			return 1.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Type 1199 reads ValueVector79 with the 591 code offset by 1214, so a code outside the vector
	/// throws.
	/// </summary>
	private static double LookupRatingFactor(int relayType, int code)
	{
		if (relayType == 1198)
		{
			return 1.0;
		}
		if (relayType == 1199)
		{
			return ValueVector79[code - 1214];
		}
		return 0.0;
	}

	/// <summary>
	/// Type 1199 reads ValueVector80 with the 592 code offset by 1236, so a code outside the vector
	/// throws.
	/// </summary>
	private static double LookupRangeFactor(int relayType, int code)
	{
		if (relayType == 1198)
		{
			return 1.0;
		}
		if (relayType == 1199)
		{
			return ValueVector80[code - 1236];
		}
		return 0.0;
	}

	/// <summary>
	/// For type 1199 the factor is 1.1 × n × (n − 1), so 3 gives 6.6, 2 gives 2.2, and 1 or 0 gives
	/// 0.0.
	/// </summary>
	private static double ComputeQuadraticFactor(int relayType, int number)
	{
		if (relayType == 1198)
		{
			return 1.0;
		}
		if (relayType == 1199)
		{
			return (double)number * 1.1 * ((double)number - 1.0);
		}
		return 0.0;
	}

	/// <summary>
	/// Arguments arrive as 368, 369, 593, 367 and 594 from the relay method. For type 1199 the
	/// current term is e raised to (operating − maximum)/rated, so an operating ratio of 0.5 with a
	/// maximum ratio of 1.0 gives e^−0.5 ≈ 0.61. The voltage term is 1.0 for a ratio up to 0.5;
	/// above that it interpolates ValueMatrix76 with a row count of 4.
	/// </summary>
	private static double ComputeLoadStressFactor(int relayType, double operatingCurrent, double ratedCurrent, double maxCurrent, double ratedVoltage, double maxVoltage)
	{
		if (relayType == 1198)
		{
			return 1.0;
		}
		if (relayType == 1199)
		{
			double value = operatingCurrent / ratedCurrent;
			double value2 = maxCurrent / ratedCurrent;
			double num = Math.Exp(value - value2);
			double num2 = maxVoltage / ratedVoltage;
			double num3 = ((!(num2 <= 0.5)) ? InterpolateTable(4, ref ValueMatrix76, num2) : 1.0);
			return num * num3;
		}
		return 0.0;
	}

	/// <summary>
	/// Collects the inputs that the current path does not use. In the detailed path a 1198 relay
	/// gets the codes only the 1199 factors use (591, 592, 595, 593, 594, 367), and a 1199 relay
	/// gets the codes only the 1198 model uses (586, 590, 585, 587, 588, 5, 589). Any other type
	/// gets both sets. The parts-count branch lists the relay inputs other than count, type,
	/// environment, quality and application.
	/// </summary>
	private static List<int> GetRelayFactorIds(int count, int[] codes, Reading[] readings)
	{
		List<int> list = new List<int>();
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			// The type is read from this one input set, with null passed in place of a second set.
			int num = LookupInt(count, codes, readings, 0, null, null, 583);
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 586));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 590));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(count, codes, 591));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 585));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 587));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 588));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(count, codes, 592));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(count, codes, 595));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 5));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(count, codes, 593));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(count, codes, 594));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 589));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(count, codes, 367));
			}
		}
		else
		{
			int num = LookupInt(count, codes, readings, 0, null, null, 583);
			if (num != 1198)
			{
				list.Add(IndexOfCode(count, codes, 367));
			}
			list.Add(IndexOfCode(count, codes, 591));
			list.Add(IndexOfCode(count, codes, 585));
			list.Add(IndexOfCode(count, codes, 588));
			list.Add(IndexOfCode(count, codes, 586));
			list.Add(IndexOfCode(count, codes, 587));
			list.Add(IndexOfCode(count, codes, 588));
			list.Add(IndexOfCode(count, codes, 592));
			list.Add(IndexOfCode(count, codes, 595));
			list.Add(IndexOfCode(count, codes, 5));
			list.Add(IndexOfCode(count, codes, 368));
			list.Add(IndexOfCode(count, codes, 593));
			list.Add(IndexOfCode(count, codes, 594));
			list.Add(IndexOfCode(count, codes, 589));
			list.Add(IndexOfCode(count, codes, 369));
			list.Add(IndexOfCode(count, codes, 367));
		}
		return list;
	}

	/// <summary>
	/// Checks run only when GetSteadyStateFlag returns 0; any other value reports through
	/// ValidateChildCode and fails. The detailed path checks contact form against application for
	/// type 1198 and current and voltage ratios for type 1199; the parts-count path checks only the
	/// application.
	/// </summary>
	private static int ValidateRelayApplication(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, ref string message)
	{
		if (GetSteadyStateFlag() == 0)
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				int num = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 583);
				int num2 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 590);
				int num3 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 585);
				double num4 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 368);
				double num5 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 593);
				double num6 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 594);
				double num7 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 369);
				double num8 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 367);
				if (num == 1198)
				{
					// The contact-form checks run in sequence and the first failure sets the
					// message; contact forms outside 1217 to 1226 pass without any check.
					if (num3 == 1217 || num3 == 1219)
					{
						// The switch breaks out for the three allowed applications, and its
						// default case fails for every other application code.
						switch (num2)
						{
						default:
							message = "Dry circuit, sensitive and medium power are the only valid applications for this type.";
							return FailureRateCalculator.errorCode;
						case 1203:
						case 1205:
						case 1212:
							break;
						}
					}
					if (num3 == 1218 && num2 != 1203 && num2 != 1207 && num2 != 1210)
					{
						message = "Dry circuit, high speed and magnetic latching are the only valid applications for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1220 && num2 != 1203 && num2 != 1204 && num2 != 1205 && num2 != 1207 && num2 != 1210 && num2 != 1212 && num2 != 1213)
					{
						message = "Polarised, thermal, time delay and high voltage are not valid applications for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1221 && num2 != 1204)
					{
						message = "General purpose is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1222 && num2 != 1206 && num2 != 1207 && num2 != 1213)
					{
						message = "Polarised, high speed and high power are the only valid applications for this type.";
						return FailureRateCalculator.errorCode;
					}
					if ((num3 == 1224 || num3 == 1223) && num2 != 1211)
					{
						message = "High voltage is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1225 && num2 != 1208)
					{
						message = "Thermal is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1226 && num2 != 1209)
					{
						message = "Time delay is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
				}
				// Both current limits divide by the rated current 369, while the voltage limit
				// divides 594 by 367; a ratio exactly at its bound passes, and a ratio above it
				// fails.
				if (num == 1199)
				{
					if (num4 / num7 > 1.0)
					{
						message = "(Operating current)/(rated current) must be less than or equal to 1.0.";
						return FailureRateCalculator.errorCode;
					}
					if (num5 / num7 > 2.0)
					{
						message = "(Actual max current)/(rated current) must be less than or equal to 2.0.";
						return FailureRateCalculator.errorCode;
					}
					if (num6 / num8 > 1.0)
					{
						message = "(Actual max voltage)/(rated voltage) must be less than or equal to 1.0.";
						return FailureRateCalculator.errorCode;
					}
				}
			}
			else
			{
				int num = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 590);
				// Parts count rejects applications 1206, 1207 and 1211, which have no row in
				// LookupRelayPartsCountRate's parts-count mapping.
				if (num != 1211 && num != 1207 && num != 1206)
				{
					return FailureRateCalculator.SuccessCode;
				}
				message = "Relay application not valid for parts count.";
				return FailureRateCalculator.errorCode;
			}
			return FailureRateCalculator.SuccessCode;
		}
		// Fails whatever the inputs are, after ValidateChildCode has filled message.
		ValidateChildCode(partType, ref message);
		return FailureRateCalculator.errorCode;
	}

	/// <summary>
	/// Type 1199 reads row 8 whatever the application. A 1198 application with no branch here, or
	/// any other type, returns 0.0.
	/// </summary>
	private static double LookupRelayPartsCountRate(int environment, int relayType, int application)
	{
		double result = 0.0;
		// The column is taken from the environment code offset by 1097. The row order below does not
		// follow the application code order.
		int num = environment - 1097;
		if (relayType == 1198)
		{
			if (application == 1203)
			{
				result = ValueMatrix81[5, num];
			}
			else if (application == 1204)
			{
				result = ValueMatrix81[0, num];
			}
			else if (application == 1205)
			{
				result = ValueMatrix81[1, num];
			}
			else if (application == 1208)
			{
				result = ValueMatrix81[7, num];
			}
			else if (application == 1209)
			{
				result = ValueMatrix81[6, num];
			}
			else if (application == 1210)
			{
				result = ValueMatrix81[2, num];
			}
			else if (application == 1212)
			{
				result = ValueMatrix81[3, num];
			}
			else if (application == 1213)
			{
				result = ValueMatrix81[4, num];
			}
		}
		else if (relayType == 1199)
		{
			result = ValueMatrix81[8, num];
		}
		return result;
	}

	/// <summary>
	/// Uses only the count (0), environment (556) and quality (673); for example, a count of 2 with
	/// quality 1133 gives 0.96 × ScaleFactor × the environment factor.
	/// </summary>
	private static int ComputeSwitchFailureRate(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		int num = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 0);
		int num2 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 556);
		int num3 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 673);
		// The switch base rate is fixed at 0.48 per unit, before the environment and quality factors
		// are applied.
		double num4 = 0.48 * FailureRateCalculator.ScaleFactor * (double)num;
		double num5 = LookupSwitchEnvironmentFactor(num2);
		double num6 = LookupSwitchQualityFactor(num3);
		SetResult(resultCount, resultCodes, results, 177, num4);
		SetResult(resultCount, resultCodes, results, 178, num6);
		SetResult(resultCount, resultCodes, results, 180, num5);
		// This is overwritten in parts-count mode, where the environment's parts-count rate
		// replaces base × factor, and 180 is recorded as 1.0.
		failureRate = num4 * num5 * num6;
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			num4 = LookupSwitchPartsCountRate(num2) * FailureRateCalculator.ScaleFactor * (double)num;
			num6 = LookupSwitchQualityFactor(num3);
			SetResult(resultCount, resultCodes, results, 177, num4);
			SetResult(resultCount, resultCodes, results, 178, num6);
			SetResult(resultCount, resultCodes, results, 180, 1.0);
			failureRate = num4 * num6;
		}
		if (mode == 1)
		{
			failureRate = 0.0;
		}
		return SuccessCode;
	}

	/// <summary>
	/// Environment codes start at 1097, so 1097 reads element 0; a code past the vector throws
	/// IndexOutOfRangeException.
	/// </summary>
	private static double LookupSwitchEnvironmentFactor(int environment)
	{
		return ValueVector82[environment - 1097];
	}

	/// <summary>
	/// Only 1132, 1133 and 1134 are recognised; 1127 and 1128, which the relay and generic tables
	/// accept, give 0.0 here.
	/// </summary>
	private static double LookupSwitchQualityFactor(int quality)
	{
		switch (quality)
		{
		default:
			return 0.0;
		case 1132:
			return 0.5;
		case 1133:
			return 1.0;
		case 1134:
			return 5.0;
		}
	}

	/// <summary>
	/// No inputs are checked: a steady-state flag of 1 reports through ValidateChildCode and fails,
	/// and any other value succeeds.
	/// </summary>
	private static int ValidateSwitchPartCount(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, ref string message)
	{
		if (GetSteadyStateFlag() == 1)
		{
			ValidateChildCode(partType, ref message);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Uses the same environment offset of 1097 as ValueVector82, but reads the parts-count vector.
	/// </summary>
	private static double LookupSwitchPartsCountRate(int environment)
	{
		int num = environment - 1097;
		return ValueVector83[num];
	}

	/// <summary>
	/// Reads count (0), quality (649), environment (556), the 657, 659 and 658 codes, and the 370,
	/// 5, 54, 669 and 670 values. Here mode chooses between models rather than zeroing the result
	/// afterwards, as the relay, switch and capacitor methods do.
	/// </summary>
	private static int ComputeGenericFailureRate(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		int num = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 0);
		int num2 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 649);
		int num3 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 556);
		int num4 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 657);
		int num5 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 659);
		int num6 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 658);
		double num7 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 370);
		double num8 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 5);
		double num9 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 54);
		double num10 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 669);
		double num11 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 670);
		// When mode is nonzero, the detailed model is skipped and a flat 0.175 per unit is used,
		// with every factor recorded as 1.0.
		if (mode == 0)
		{
			// ComputeFraction takes the 669, 670, 54 and 370 values, and AdjustTemperature
			// replaces num8 using 670. Both results feed ComputeArrheniusRate.
			double num12 = ComputeFraction(FailureRateCalculator.SuccessCode, num10, num11, num9, num7);
			num8 = AdjustTemperature(FailureRateCalculator.SuccessCode, num8, num11);
			double num13 = 6.2;
			double num14 = -1162.0;
			double num15 = 13.8;
			double num16 = 448.0;
			double num17 = 150.0;
			// The constants are passed in the order 6.2, -1162, 150, 448, 13.8, not the order they
			// are declared, so a change must follow ComputeArrheniusRate's parameter positions.
			double num18 = ComputeArrheniusRate(num8, num13, num14, num17, num16, num15, num12) * (double)num * FailureRateCalculator.ScaleFactor;
			double num19 = LookupGenericEnvironmentFactor(num3);
			double num20 = LookupGenericQualityFactor(num2);
			double num21 = LookupPackagingFactor(num4);
			// The thermal factor steps on the same 370 value that ComputeFraction received.
			double num22 = LookupThermalFactor(num7);
			double num23 = LookupSeriesFactor(num6);
			double num24 = LookupCoverageFactor(num5);
			SetResult(resultCount, resultCodes, results, 177, num18);
			SetResult(resultCount, resultCodes, results, 178, num20);
			SetResult(resultCount, resultCodes, results, 180, num19);
			SetResult(resultCount, resultCodes, results, 202, num21);
			SetResult(resultCount, resultCodes, results, 204, num22);
			SetResult(resultCount, resultCodes, results, 183, num23);
			SetResult(resultCount, resultCodes, results, 182, num24);
			// Seven-term product; the packaging, series and coverage lookups return 0.0 for
			// unlisted codes, which zeroes it.
			failureRate = num18 * num19 * num20 * num21 * num24 * num22 * num23;
			// The parts-count base comes from the environment's table rate, and the quality factor
			// is kept, which LookupGenericQualityFactor itself recomputes under the parts-count
			// table.
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				num18 = LookupGenericPartsCountRate(num3) * FailureRateCalculator.ScaleFactor * (double)num;
				num20 = LookupGenericQualityFactor(num2);
				SetResult(resultCount, resultCodes, results, 177, num18);
				SetResult(resultCount, resultCodes, results, 178, num20);
				SetResult(resultCount, resultCodes, results, 180, 1.0);
				SetResult(resultCount, resultCodes, results, 202, 1.0);
				SetResult(resultCount, resultCodes, results, 204, 1.0);
				SetResult(resultCount, resultCodes, results, 183, 1.0);
				SetResult(resultCount, resultCodes, results, 182, 1.0);
				failureRate = num18 * num20;
			}
		}
		else
		{
			num8 = 0.175 * FailureRateCalculator.ScaleFactor * (double)num;
			SetResult(resultCount, resultCodes, results, 177, num8);
			SetResult(resultCount, resultCodes, results, 180, 1.0);
			SetResult(resultCount, resultCodes, results, 178, 1.0);
			SetResult(resultCount, resultCodes, results, 202, 1.0);
			SetResult(resultCount, resultCodes, results, 204, 1.0);
			SetResult(resultCount, resultCodes, results, 183, 1.0);
			SetResult(resultCount, resultCodes, results, 182, 1.0);
			failureRate = num8;
		}
		return SuccessCode;
	}

	private static double LookupGenericEnvironmentFactor(int environment)
	{
		return ValueVector84[environment - 1097];
	}

	/// <summary>
	/// In parts-count mode, codes 1127, 1128 and 1129 all give 0.1; in the detailed mode they give
	/// 0.02, 0.04 and 0.1. Unlisted codes give 0.0 in both.
	/// </summary>
	private static double LookupGenericQualityFactor(int quality)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			switch (quality)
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
				return 0.5;
			case 1133:
				return 1.0;
			case 1134:
				return 5.0;
			default:
				return 0.0;
			}
		}
		if (quality == 1127 || quality == 1128 || quality == 1129)
		{
			return 0.1;
		}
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

	private static double LookupPackagingFactor(int code)
	{
		switch (code)
		{
		default:
			return 0.0;
		case 1375:
			return 1.0;
		case 1376:
			return 0.7;
		case 1377:
			return 3.3;
		}
	}

	/// <summary>
	/// Any code without a case, including those numbered between the listed ones, gives 0.0.
	/// </summary>
	private static double LookupSeriesFactor(int code)
	{
		switch (code)
		{
		case 1350:
			return 1.0;
		case 1351:
			return 0.7;
		case 1352:
			return 1.2;
		default:
			return 0.0;
		case 1356:
			return 1.1;
		}
	}

	/// <summary>
	/// Steps with inclusive upper bounds: 0.5 gives 0.5, 5.0 gives 1.4, 10 gives 2.5 and 250 gives
	/// 7.6. Zero and negative values land in the first step, and only NaN, which fails every
	/// comparison, reaches 0.0.
	/// </summary>
	private static double LookupThermalFactor(double ratedPower)
	{
		if (ratedPower <= 0.5)
		{
			return 0.5;
		}
		if (ratedPower > 0.5 && ratedPower <= 1.0)
		{
			return 1.0;
		}
		if (ratedPower > 1.0 && ratedPower <= 5.0)
		{
			return 1.4;
		}
		if (ratedPower > 5.0 && ratedPower <= 20.0)
		{
			return 2.5;
		}
		if (ratedPower > 20.0 && ratedPower <= 50.0)
		{
			return 3.6;
		}
		if (ratedPower > 50.0 && ratedPower <= 200.0)
		{
			return 5.5;
		}
		if (ratedPower > 200.0)
		{
			return 7.6;
		}
		return 0.0;
	}

	private static double LookupCoverageFactor(int code)
	{
		switch (code)
		{
		default:
			return 0.0;
		case 1378:
			return 0.38;
		case 1379:
			return 1.0;
		}
	}

	/// <summary>
	/// In parts-count mode, lists the generic inputs the parts-count rate does not use, which is
	/// every input except count, quality (649) and environment (556). Outside that mode the list is
	/// empty.
	/// </summary>
	private static List<int> GetDeratingInputIds(int count, int[] codes, Reading[] readings)
	{
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			list.Add(IndexOfCode(count, codes, 657));
			list.Add(IndexOfCode(count, codes, 659));
			list.Add(IndexOfCode(count, codes, 658));
			list.Add(IndexOfCode(count, codes, 370));
			list.Add(IndexOfCode(count, codes, 5));
			list.Add(IndexOfCode(count, codes, 54));
			list.Add(IndexOfCode(count, codes, 669));
			list.Add(IndexOfCode(count, codes, 670));
		}
		return list;
	}

	/// <summary>
	/// Checked only outside parts-count mode, where the 669 and 670 values reach ComputeFraction
	/// and AdjustTemperature; equal values pass, and only 669 greater than 670 fails.
	/// </summary>
	private static int ValidateDeratingTemperature(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, ref string message)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			double num = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 669);
			double num2 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 670);
			if (num > num2)
			{
				message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
				return FailureRateCalculator.errorCode;
			}
		}
		return FailureRateCalculator.SuccessCode;
	}

	/// <summary>
	/// Single-row table, read at row 0 and the column of environment minus 1097.
	/// </summary>
	private static double LookupGenericPartsCountRate(int environment)
	{
		int num = environment - 1097;
		return ValueMatrix85[0, num];
	}

	/// <summary>
	/// Reads count (0), type (597), environment (556), quality (596), the stress code (586), the
	/// integer n (598) and the 368, 369 and 589 values, then multiplies the base by environment,
	/// quality, curve and 589 factors.
	/// </summary>
	private static int ComputeCapacitorFailureRate(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
	{
		double num4 = 0.0;
		int num = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 0);
		int num6 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 597);
		int num5 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 556);
		int num7 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 596);
		int num8 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 586);
		int num9 = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 598);
		double num10 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 368);
		double num11 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 369);
		double num12 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 589);
		// The base is c + 0.07 × n per unit, with c chosen by type (0.14, 0.7, 0.3 or 0.07); type
		// 1240 with n = 2 gives 0.84 × ScaleFactor × count, and an unlisted type leaves the base
		// at 0.0.
		if (num6 == 1239)
		{
			num4 = (0.14 + 0.07 * (double)num9) * FailureRateCalculator.ScaleFactor * (double)num;
		}
		else if (num6 == 1240)
		{
			num4 = (0.7 + 0.07 * (double)num9) * FailureRateCalculator.ScaleFactor * (double)num;
		}
		else if (num6 == 1241)
		{
			num4 = (0.3 + 0.07 * (double)num9) * FailureRateCalculator.ScaleFactor * (double)num;
		}
		else if (num6 == 1242)
		{
			num4 = (0.07 + 0.07 * (double)num9) * FailureRateCalculator.ScaleFactor * (double)num;
		}
		double num13 = LookupCapacitorEnvironmentFactor(num5);
		double num14 = LookupCapacitorQualityFactor(num7);
		// The curve factor uses the 368/369 ratio, which ValidateCurrentRatio bounds separately
		// for each 586 code.
		double num15 = ComputeCurveFactor(num8, num10, num11);
		double num16 = ComputeCurrentRatioFactor(num12);
		SetResult(resultCount, resultCodes, results, 177, num4);
		SetResult(resultCount, resultCodes, results, 178, num14);
		SetResult(resultCount, resultCodes, results, 180, num13);
		SetResult(resultCount, resultCodes, results, 194, num15);
		SetResult(resultCount, resultCodes, results, 189, num16);
		failureRate = num4 * num13 * num14 * num15 * num16;
		// Same parts-count pattern as the relay method: a table base from environment and type,
		// quality kept, and the other factors stored as 1.0.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			num4 = LookupCapacitorPartsCountRate(num5, num6) * FailureRateCalculator.ScaleFactor * (double)num;
			num14 = LookupCapacitorQualityFactor(num7);
			SetResult(resultCount, resultCodes, results, 177, num4);
			SetResult(resultCount, resultCodes, results, 178, num14);
			SetResult(resultCount, resultCodes, results, 180, 1.0);
			SetResult(resultCount, resultCodes, results, 194, 1.0);
			SetResult(resultCount, resultCodes, results, 189, 1.0);
			failureRate = num4 * num14;
		}
		if (mode == 1)
		{
			failureRate = 0.0;
		}
		return SuccessCode;
	}

	private static double LookupCapacitorEnvironmentFactor(int environment)
	{
		return ValueVector86[environment - 1097];
	}

	/// <summary>
	/// Unlike the relay and switch tables, this table accepts 1124 (0.3), while 1127 and 1128 give
	/// 0.0.
	/// </summary>
	private static double LookupCapacitorQualityFactor(int quality)
	{
		switch (quality)
		{
		case 1132:
			return 0.6;
		case 1133:
			return 1.0;
		case 1134:
			return 5.0;
		case 1124:
			return 0.3;
		}
		return 0.0;
	}

	/// <summary>
	/// Chooses one of three interpolation tables by stress code and passes that table's row count;
	/// any other code gives 0.0. A zero rated current makes the ratio infinite or NaN under double
	/// division before any table is read.
	/// </summary>
	private static double ComputeCurveFactor(int stressCode, double operatingCurrent, double ratedCurrent)
	{
		double value = operatingCurrent / ratedCurrent;
		if (stressCode == 1200)
		{
			return InterpolateTable(ValueMatrix87.GetLength(0), ref ValueMatrix87, value);
		}
		if (stressCode == 1201)
		{
			return InterpolateTable(ValueMatrix88.GetLength(0), ref ValueMatrix88, value);
		}
		if (stressCode == 1202)
		{
			return InterpolateTable(ValueMatrix89.GetLength(0), ref ValueMatrix89, value);
		}
		return 0.0;
	}

	/// <summary>
	/// Same piecewise rule as ComputeCycleFactor but without a type check: 20 gives 2.0, and any
	/// value at or below 1.0 gives 0.1.
	/// </summary>
	private static double ComputeCurrentRatioFactor(double cycleRate)
	{
		if (cycleRate > 1.0)
		{
			return cycleRate / 10.0;
		}
		return 0.1;
	}

	/// <summary>
	/// In parts-count mode, lists the capacitor inputs the parts-count rate does not use, which is
	/// every input except count, type (597), environment (556) and quality (596).
	/// </summary>
	private static List<int> GetCapacitorFactorIds(int count, int[] codes, Reading[] readings)
	{
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			list.Add(IndexOfCode(count, codes, 586));
			list.Add(IndexOfCode(count, codes, 598));
			list.Add(IndexOfCode(count, codes, 368));
			list.Add(IndexOfCode(count, codes, 369));
			list.Add(IndexOfCode(count, codes, 589));
		}
		return list;
	}

	/// <summary>
	/// A steady-state flag of 1 fails through ValidateChildCode. Otherwise the 368/369 ratio is
	/// bounded by 1.0, 0.7 or 0.4 for stress codes 1200, 1201 and 1202, and any other stress code
	/// passes; for example, 0.5 passes for 1201 but fails for 1202.
	/// </summary>
	private static int ValidateCurrentRatio(int mode, int partType, int parentCount, int[] parentCodes, Reading[] parentReadings, int count, int[] codes, Reading[] readings, ref string message)
	{
		if (GetSteadyStateFlag() != 1)
		{
			int num = LookupInt(parentCount, parentCodes, parentReadings, count, codes, readings, 586);
			double num2 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 368);
			double num3 = LookupDouble(parentCount, parentCodes, parentReadings, count, codes, readings, 369);
			double num4 = num2 / num3;
			if (num == 1200 && num4 > 1.0)
			{
				message = "(operating current)/(rated current) must be less than or equal to 1.0.";
				return FailureRateCalculator.errorCode;
			}
			if (num == 1201 && num4 > 0.7)
			{
				message = "(operating current)/(rated current) must be less than or equal to 0.7.";
				return FailureRateCalculator.errorCode;
			}
			if (num == 1202 && num4 > 0.4)
			{
				message = "(operating current)/(rated current) must be less than or equal to 0.4.";
				return FailureRateCalculator.errorCode;
			}
			return FailureRateCalculator.SuccessCode;
		}
		ValidateChildCode(partType, ref message);
		return FailureRateCalculator.errorCode;
	}

	/// <summary>
	/// Rows follow type codes 1239 to 1242 in order and the column is environment minus 1097; any
	/// other type gives 0.0.
	/// </summary>
	private static double LookupCapacitorPartsCountRate(int environment, int typeCode)
	{
		double result = 0.0;
		int num = environment - 1097;
		switch (typeCode)
		{
		case 1239:
			result = ValueMatrix90[0, num];
			break;
		case 1240:
			result = ValueMatrix90[1, num];
			break;
		case 1241:
			result = ValueMatrix90[2, num];
			break;
		case 1242:
			result = ValueMatrix90[3, num];
			break;
		}
		return result;
	}
}
