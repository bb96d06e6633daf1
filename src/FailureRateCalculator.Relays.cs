using System;
using System.Collections.Generic;

internal partial class FailureRateCalculator
{
	private static int ComputeRelayFailureRate(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, int int_11, int[] int_12, ref double double_104, double[] double_105)
	{
		double num3 = 0.0;
		double num2 = 0.0;
		double num6 = 0.0;
		double num4 = 0.0;
		double num5 = 0.0;
		double num7 = 0.0;
		int num = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 0);
		int num15 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 583);
		int num16 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 556);
		int num17 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 584);
		int num18 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 586);
		int num19 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 590);
		int num20 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 591);
		int num21 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 585);
		int num22 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 587);
		int num23 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 588);
		int num24 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 592);
		int num25 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 595);
		double num26 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 5);
		double num27 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 368);
		double num28 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 593);
		double num29 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 594);
		double num30 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 589);
		double num31 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 369);
		double num32 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 367);
		// Type code 1198 takes the temperature-and-stress base-rate formula; 1199 takes a constant
		// 1.12. Any other type leaves num7 at 0.0, so the rate is zero.
		if (num15 == 1198)
		{
			// If num22 is neither 1094 nor 1096, num4 stays 0.0, and the division by num4 in num34
			// yields infinity.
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
			// With num3 left at 0.0, because num18 matched none of 1200 to 1202, this ratio is
			// divided by zero; num35 becomes infinity or NaN, and so does num7.
			double num33 = num27 / num31;
			// The temperature term is exponentiated twice. For example, with num26 at 25, code
			// 1094 gives num34 = (298/352)^8.2 ≈ 0.255, and Exp(0.255) ≈ 1.29.
			double num34 = Math.Pow((num26 + 273.0) / num4, num5);
			// For example, a load ratio num33 of 0.4 with num3 at 0.8 and num2 at 2 gives (0.5)^2
			// = 0.25, and Exp(0.25) ≈ 1.28.
			double num35 = Math.Pow(num33 / num3, num2);
			// The base rate is scaled by ScaleFactor and by the quantity num read from code 0, as
			// every compute method here does.
			num7 = num6 * Math.Exp(num34) * Math.Exp(num35) * FailureRateCalculator.ScaleFactor * (double)num;
		}
		else if (num15 == 1199)
		{
			num7 = 1.12 * FailureRateCalculator.ScaleFactor * (double)num;
		}
		double num36 = LookupBaseFailureRate(num15, num16);
		double num37 = LookupCurrentFactor(num15, num17);
		double num38 = LookupOperatingFactor(num15, num23);
		double num39 = ComputeCycleFactor(num15, num30);
		double num40 = LookupContactFormFactor(num15, num19, num21);
		double num41 = LookupRatingFactor(num15, num20);
		double num42 = LookupRangeFactor(num15, num24);
		double num43 = ComputeLoadStressFactor(num15, num27, num31, num28, num32, num29);
		double num44 = ComputeQuadraticFactor(num15, num25);
		SetResult(int_11, int_12, double_105, 177, num7);
		SetResult(int_11, int_12, double_105, 180, num36);
		SetResult(int_11, int_12, double_105, 178, num37);
		SetResult(int_11, int_12, double_105, 187, num38);
		SetResult(int_11, int_12, double_105, 189, num39);
		SetResult(int_11, int_12, double_105, 190, num40);
		SetResult(int_11, int_12, double_105, 193, num41);
		SetResult(int_11, int_12, double_105, 191, num42);
		SetResult(int_11, int_12, double_105, 192, num43);
		SetResult(int_11, int_12, double_105, 188, num44);
		// Every factor multiplies into the rate, so any lookup that falls through to its 0.0
		// default drives the whole rate to zero rather than raising an error.
		double_104 = num7 * num36 * num37 * num38 * num39 * num40 * num41 * num44 * num42 * num43;
		// In parts-count mode the detailed product computed just above is discarded: only the
		// application factor, the scale and the quantity, times the current factor, survive, and
		// the other factors are recorded as 1.0.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			double_104 = LookupApplicationFactor(num16, num15, num19) * FailureRateCalculator.ScaleFactor * (double)num;
			num37 = LookupCurrentFactor(num15, num17);
			SetResult(int_11, int_12, double_105, 177, double_104);
			SetResult(int_11, int_12, double_105, 180, 1.0);
			SetResult(int_11, int_12, double_105, 178, num37);
			SetResult(int_11, int_12, double_105, 187, 1.0);
			SetResult(int_11, int_12, double_105, 189, 1.0);
			SetResult(int_11, int_12, double_105, 190, 1.0);
			SetResult(int_11, int_12, double_105, 193, 1.0);
			SetResult(int_11, int_12, double_105, 191, 1.0);
			SetResult(int_11, int_12, double_105, 192, 1.0);
			SetResult(int_11, int_12, double_105, 188, 1.0);
			double_104 = double_104 * num37;
		}
		// When int_5 is 1 the rate is forced to zero after the factors have already been recorded,
		// so the per-factor results still show the computed values.
		if (int_5 == 1)
		{
			double_104 = 0.0;
		}
		return SuccessCode;
	}

	private static double LookupBaseFailureRate(int int_5, int int_6)
	{
		// The rows are indexed by type code from 1198 and the columns by quality code from 1097,
		// so codes outside those ranges throw IndexOutOfRangeException.
		return ValueMatrix77[int_5 - 1198, int_6 - 1097];
	}

	private static double LookupCurrentFactor(int int_5, int int_6)
	{
		if (int_5 == 1198)
		{
			switch (int_6)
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
		switch (int_6)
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

	private static double LookupOperatingFactor(int int_5, int int_6)
	{
		if (int_5 == 1198)
		{
			// The index is offset from 1227. Codes below that, or past the end of the vector,
			// throw.
			return ValueVector78[int_6 - 1227];
		}
		if (int_5 == 1199)
		{
			return 1.0;
		}
		return 0.0;
	}

	private static double ComputeCycleFactor(int int_5, double double_104)
	{
		if (int_5 == 1198)
		{
			// The cycle factor is the rate divided by 10, with a floor of 0.1 at one cycle or
			// fewer. For example, 25 gives 2.5, and 0.5 gives 0.1.
			if (double_104 > 1.0)
			{
				return double_104 / 10.0;
			}
			return 0.1;
		}
		if (int_5 == 1199)
		{
			return 1.0;
		}
		return 0.0;
	}

	private static double LookupContactFormFactor(int int_5, int int_6, int int_7)
	{
		// For type 1198, a contact form and application pair not listed here returns 0.0.
		// ValidateRelayApplication rejects most such pairs before this point.
		if (int_5 == 1198)
		{
			int num;
			if (int_6 == 1203)
			{
				num = int_7;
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
			else if (int_6 == 1204)
			{
				num = int_7;
				switch (num)
				{
				case 1220:
					return 6.0;
				case 1221:
					return 4.0;
				}
			}
			else if (int_6 == 1205)
			{
				num = int_7;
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
			else if (int_6 == 1206)
			{
				num = int_7;
				if (num == 1222)
				{
					return 4.0;
				}
			}
			else if (int_6 == 1207)
			{
				num = int_7;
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
			else if (int_6 == 1208)
			{
				num = int_7;
				if (num == 1225)
				{
					return 12.0;
				}
			}
			else if (int_6 == 1209)
			{
				num = int_7;
				if (num == 1226)
				{
					return 10.0;
				}
			}
			else if (int_6 == 1210)
			{
				num = int_7;
				switch (num)
				{
				case 1218:
					return 4.0;
				case 1220:
					return 3.0;
				}
			}
			else if (int_6 == 1211)
			{
				num = int_7;
				switch (num)
				{
				case 1223:
					return 15.0;
				case 1224:
					return 7.0;
				}
			}
			else if (int_6 == 1212)
			{
				num = int_7;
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
			else if (int_6 == 1213)
			{
				num = int_7;
				switch (num)
				{
				case 1220:
					return 10.0;
				case 1222:
					return 8.0;
				}
			}
		}
		else if (int_5 == 1199)
		{
			return 1.0;
		}
		return 0.0;
	}

	private static double LookupRatingFactor(int int_5, int int_6)
	{
		if (int_5 == 1198)
		{
			return 1.0;
		}
		if (int_5 == 1199)
		{
			// Type 1199 indexes the vector from code 1214, and type 1198 ignores the code. Any
			// other type returns 0.0.
			return ValueVector79[int_6 - 1214];
		}
		return 0.0;
	}

	private static double LookupRangeFactor(int int_5, int int_6)
	{
		if (int_5 == 1198)
		{
			return 1.0;
		}
		if (int_5 == 1199)
		{
			return ValueVector80[int_6 - 1236];
		}
		return 0.0;
	}

	private static double ComputeQuadraticFactor(int int_5, int int_6)
	{
		if (int_5 == 1198)
		{
			return 1.0;
		}
		if (int_5 == 1199)
		{
			// Computes n * 1.1 * (n - 1). For example, n = 3 gives 6.6, while n = 1 or n = 0 gives
			// 0.0 and zeroes the rate.
			return (double)int_6 * 1.1 * ((double)int_6 - 1.0);
		}
		return 0.0;
	}

	private static double ComputeLoadStressFactor(int int_5, double double_104, double double_105, double double_106, double double_107, double double_108)
	{
		if (int_5 == 1198)
		{
			return 1.0;
		}
		if (int_5 == 1199)
		{
			// The factor is exp(op/rated - max/rated) times a term that is 1.0 when the voltage
			// ratio is 0.5 or less and is otherwise interpolated from a four-row table. A rated
			// current of zero divides by zero.
			double value = double_104 / double_105;
			double value2 = double_106 / double_105;
			// For example, an op ratio of 0.5 and a max ratio of 1.0 give Exp(-0.5) ≈ 0.61.
			double num = Math.Exp(value - value2);
			double num2 = double_108 / double_107;
			double num3 = ((!(num2 <= 0.5)) ? InterpolateTable(4, ref ValueMatrix76, num2) : 1.0);
			return num * num3;
		}
		return 0.0;
	}

	/// <summary>
	/// Builds the list of input indexes to include for the chosen relay type. In detailed mode, an
	/// input is added for every type other than the one excluded in each test, so an unknown type
	/// adds all of them.
	/// </summary>
	private static List<int> GetRelayFactorIds(int int_5, int[] int_6, Reading[] class27_0)
	{
		List<int> list = new List<int>();
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			int num = LookupInt(int_5, int_6, class27_0, 0, null, null, 583);
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 586));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 590));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(int_5, int_6, 591));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 585));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 587));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 588));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(int_5, int_6, 592));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(int_5, int_6, 595));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 5));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(int_5, int_6, 593));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(int_5, int_6, 594));
			}
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 589));
			}
			if (num != 1199)
			{
				list.Add(IndexOfCode(int_5, int_6, 367));
			}
		}
		else
		{
			int num = LookupInt(int_5, int_6, class27_0, 0, null, null, 583);
			if (num != 1198)
			{
				list.Add(IndexOfCode(int_5, int_6, 367));
			}
			// In parts-count mode, 588 is added twice, so a caller that treats the list as a set
			// must tolerate the duplicate.
			list.Add(IndexOfCode(int_5, int_6, 591));
			list.Add(IndexOfCode(int_5, int_6, 585));
			list.Add(IndexOfCode(int_5, int_6, 588));
			list.Add(IndexOfCode(int_5, int_6, 586));
			list.Add(IndexOfCode(int_5, int_6, 587));
			list.Add(IndexOfCode(int_5, int_6, 588));
			list.Add(IndexOfCode(int_5, int_6, 592));
			list.Add(IndexOfCode(int_5, int_6, 595));
			list.Add(IndexOfCode(int_5, int_6, 5));
			list.Add(IndexOfCode(int_5, int_6, 368));
			list.Add(IndexOfCode(int_5, int_6, 593));
			list.Add(IndexOfCode(int_5, int_6, 594));
			list.Add(IndexOfCode(int_5, int_6, 589));
			list.Add(IndexOfCode(int_5, int_6, 369));
			list.Add(IndexOfCode(int_5, int_6, 367));
		}
		return list;
	}

	private static int ValidateRelayApplication(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, ref string string_0)
	{
		// When the steady-state flag is set, validation always fails, and the message comes from
		// ValidateChildCode.
		if (GetSteadyStateFlag() == 0)
		{
			if (!StartupManager.GetCurrentProject().ReportShowFooter)
			{
				int num = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 583);
				int num2 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 590);
				int num3 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 585);
				double num4 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 368);
				double num5 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 593);
				double num6 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 594);
				double num7 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 369);
				double num8 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 367);
				if (num == 1198)
				{
					// Each contact form code (num3) permits only the listed application codes
					// (num2). These sets must stay consistent with the table in
					// LookupContactFormFactor, or validated inputs will yield 0.0.
					if (num3 == 1217 || num3 == 1219)
					{
						switch (num2)
						{
						default:
							string_0 = "Dry circuit, sensitive and medium power are the only valid applications for this type.";
							return FailureRateCalculator.errorCode;
						case 1203:
						case 1205:
						case 1212:
							break;
						}
					}
					if (num3 == 1218 && num2 != 1203 && num2 != 1207 && num2 != 1210)
					{
						string_0 = "Dry circuit, high speed and magnetic latching are the only valid applications for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1220 && num2 != 1203 && num2 != 1204 && num2 != 1205 && num2 != 1207 && num2 != 1210 && num2 != 1212 && num2 != 1213)
					{
						string_0 = "Polarised, thermal, time delay and high voltage are not valid applications for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1221 && num2 != 1204)
					{
						string_0 = "General purpose is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1222 && num2 != 1206 && num2 != 1207 && num2 != 1213)
					{
						string_0 = "Polarised, high speed and high power are the only valid applications for this type.";
						return FailureRateCalculator.errorCode;
					}
					if ((num3 == 1224 || num3 == 1223) && num2 != 1211)
					{
						string_0 = "High voltage is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1225 && num2 != 1208)
					{
						string_0 = "Thermal is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
					if (num3 == 1226 && num2 != 1209)
					{
						string_0 = "Time delay is the only valid application for this type.";
						return FailureRateCalculator.errorCode;
					}
				}
				if (num == 1199)
				{
					// A rated current of zero makes these ratios infinite or NaN. An infinite
					// ratio fails the check, but NaN passes, because comparisons with NaN are
					// false.
					if (num4 / num7 > 1.0)
					{
						string_0 = "(Operating current)/(rated current) must be less than or equal to 1.0.";
						return FailureRateCalculator.errorCode;
					}
					if (num5 / num7 > 2.0)
					{
						string_0 = "(Actual max current)/(rated current) must be less than or equal to 2.0.";
						return FailureRateCalculator.errorCode;
					}
					if (num6 / num8 > 1.0)
					{
						string_0 = "(Actual max voltage)/(rated voltage) must be less than or equal to 1.0.";
						return FailureRateCalculator.errorCode;
					}
				}
			}
			else
			{
				int num = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 590);
				// Parts count rejects applications 1206, 1207 and 1211, which have no row in
				// LookupApplicationFactor's parts-count mapping.
				if (num != 1211 && num != 1207 && num != 1206)
				{
					return FailureRateCalculator.SuccessCode;
				}
				string_0 = "Relay application not valid for parts count.";
				return FailureRateCalculator.errorCode;
			}
			return FailureRateCalculator.SuccessCode;
		}
		ValidateChildCode(int_6, ref string_0);
		return FailureRateCalculator.errorCode;
	}

	private static double LookupApplicationFactor(int int_5, int int_6, int int_7)
	{
		double result = 0.0;
		// The column is taken from the quality code offset by 1097. The row order below does not
		// follow the application code order.
		int num = int_5 - 1097;
		// For type 1198, an application with no mapped row leaves the result at 0.0.
		if (int_6 == 1198)
		{
			if (int_7 == 1203)
			{
				result = ValueMatrix81[5, num];
			}
			else if (int_7 == 1204)
			{
				result = ValueMatrix81[0, num];
			}
			else if (int_7 == 1205)
			{
				result = ValueMatrix81[1, num];
			}
			else if (int_7 == 1208)
			{
				result = ValueMatrix81[7, num];
			}
			else if (int_7 == 1209)
			{
				result = ValueMatrix81[6, num];
			}
			else if (int_7 == 1210)
			{
				result = ValueMatrix81[2, num];
			}
			else if (int_7 == 1212)
			{
				result = ValueMatrix81[3, num];
			}
			else if (int_7 == 1213)
			{
				result = ValueMatrix81[4, num];
			}
		}
		else if (int_6 == 1199)
		{
			result = ValueMatrix81[8, num];
		}
		return result;
	}

	private static int ComputeSwitchFailureRate(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, int int_11, int[] int_12, ref double double_104, double[] double_105)
	{
		int num = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 0);
		int num2 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 556);
		int num3 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 673);
		// The switch base rate is fixed at 0.48 per unit, before the quality and load factors are
		// applied.
		double num4 = 0.48 * FailureRateCalculator.ScaleFactor * (double)num;
		double num5 = LookupSwitchBaseFactor(num2);
		double num6 = LookupSwitchLoadFactor(num3);
		SetResult(int_11, int_12, double_105, 177, num4);
		SetResult(int_11, int_12, double_105, 178, num6);
		SetResult(int_11, int_12, double_105, 180, num5);
		// This is overwritten in parts-count mode, where the quality-based rate replaces base ×
		// factor, and 180 is recorded as 1.0.
		double_104 = num4 * num5 * num6;
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			num4 = LookupSwitchQualityFactor(num2) * FailureRateCalculator.ScaleFactor * (double)num;
			num6 = LookupSwitchLoadFactor(num3);
			SetResult(int_11, int_12, double_105, 177, num4);
			SetResult(int_11, int_12, double_105, 178, num6);
			SetResult(int_11, int_12, double_105, 180, 1.0);
			double_104 = num4 * num6;
		}
		if (int_5 == 1)
		{
			double_104 = 0.0;
		}
		return SuccessCode;
	}

	private static double LookupSwitchBaseFactor(int int_5)
	{
		return ValueVector82[int_5 - 1097];
	}

	private static double LookupSwitchLoadFactor(int int_5)
	{
		switch (int_5)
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

	private static int ValidateSwitchPartCount(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, ref string string_0)
	{
		// Switches fail validation only when the steady-state flag is 1. The test is reversed from
		// the relay check, which fails whenever the flag is nonzero.
		if (GetSteadyStateFlag() == 1)
		{
			ValidateChildCode(int_6, ref string_0);
			return FailureRateCalculator.errorCode;
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupSwitchQualityFactor(int int_5)
	{
		int num = int_5 - 1097;
		return ValueVector83[num];
	}

	private static int ComputeGenericFailureRate(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, int int_11, int[] int_12, ref double double_104, double[] double_105)
	{
		int num = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 0);
		int num2 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 649);
		int num3 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 556);
		int num4 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 657);
		int num5 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 659);
		int num6 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 658);
		double num7 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 370);
		double num8 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 5);
		double num9 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 54);
		double num10 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 669);
		double num11 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 670);
		// When int_5 is nonzero, the detailed model is skipped and a flat 0.175 per unit is used,
		// with every factor recorded as 1.0.
		if (int_5 == 0)
		{
			// The fraction and the adjusted temperature both feed the Arrhenius rate. The
			// temperature is adjusted with num11 before use, so the order of these two lines
			// matters only in that num8 is overwritten.
			double num12 = ComputeFraction(FailureRateCalculator.SuccessCode, num10, num11, num9, num7);
			num8 = AdjustTemperature(FailureRateCalculator.SuccessCode, num8, num11);
			double num13 = 6.2;
			double num14 = -1162.0;
			double num15 = 13.8;
			double num16 = 448.0;
			double num17 = 150.0;
			double num18 = ComputeArrheniusRate(num8, num13, num14, num17, num16, num15, num12) * (double)num * FailureRateCalculator.ScaleFactor;
			double num19 = LookupTemperatureFactor(num3);
			double num20 = LookupLoadFactor(num2);
			double num21 = LookupPackagingFactor(num4);
			double num22 = LookupThermalFactor(num7);
			double num23 = LookupSeriesFactor(num6);
			double num24 = LookupCoverageFactor(num5);
			SetResult(int_11, int_12, double_105, 177, num18);
			SetResult(int_11, int_12, double_105, 178, num20);
			SetResult(int_11, int_12, double_105, 180, num19);
			SetResult(int_11, int_12, double_105, 202, num21);
			SetResult(int_11, int_12, double_105, 204, num22);
			SetResult(int_11, int_12, double_105, 183, num23);
			SetResult(int_11, int_12, double_105, 182, num24);
			double_104 = num18 * num19 * num20 * num21 * num24 * num22 * num23;
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				num18 = LookupStressFactor(num3) * FailureRateCalculator.ScaleFactor * (double)num;
				num20 = LookupLoadFactor(num2);
				SetResult(int_11, int_12, double_105, 177, num18);
				SetResult(int_11, int_12, double_105, 178, num20);
				SetResult(int_11, int_12, double_105, 180, 1.0);
				SetResult(int_11, int_12, double_105, 202, 1.0);
				SetResult(int_11, int_12, double_105, 204, 1.0);
				SetResult(int_11, int_12, double_105, 183, 1.0);
				SetResult(int_11, int_12, double_105, 182, 1.0);
				double_104 = num18 * num20;
			}
		}
		else
		{
			num8 = 0.175 * FailureRateCalculator.ScaleFactor * (double)num;
			SetResult(int_11, int_12, double_105, 177, num8);
			SetResult(int_11, int_12, double_105, 180, 1.0);
			SetResult(int_11, int_12, double_105, 178, 1.0);
			SetResult(int_11, int_12, double_105, 202, 1.0);
			SetResult(int_11, int_12, double_105, 204, 1.0);
			SetResult(int_11, int_12, double_105, 183, 1.0);
			SetResult(int_11, int_12, double_105, 182, 1.0);
			double_104 = num8;
		}
		return SuccessCode;
	}

	private static double LookupTemperatureFactor(int int_5)
	{
		return ValueVector84[int_5 - 1097];
	}

	private static double LookupLoadFactor(int int_5)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			switch (int_5)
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
		// Parts count merges codes 1127 to 1129 into 0.1, whereas detailed mode separates them as
		// 0.02, 0.04 and 0.1.
		if (int_5 == 1127 || int_5 == 1128 || int_5 == 1129)
		{
			return 0.1;
		}
		if (int_5 == 1130)
		{
			return 0.2;
		}
		if (int_5 == 1132)
		{
			return 0.5;
		}
		if (int_5 == 1133)
		{
			return 1.0;
		}
		if (int_5 == 1134)
		{
			return 5.0;
		}
		return 0.0;
	}

	private static double LookupPackagingFactor(int int_5)
	{
		switch (int_5)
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

	private static double LookupSeriesFactor(int int_5)
	{
		switch (int_5)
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

	private static double LookupThermalFactor(double double_104)
	{
		// The thermal factor is a step function with upper-inclusive bounds. For example, 5.0
		// gives 1.4, and 5.01 gives 2.5. NaN matches no band and returns 0.0.
		if (double_104 <= 0.5)
		{
			return 0.5;
		}
		if (double_104 > 0.5 && double_104 <= 1.0)
		{
			return 1.0;
		}
		if (double_104 > 1.0 && double_104 <= 5.0)
		{
			return 1.4;
		}
		if (double_104 > 5.0 && double_104 <= 20.0)
		{
			return 2.5;
		}
		if (double_104 > 20.0 && double_104 <= 50.0)
		{
			return 3.6;
		}
		if (double_104 > 50.0 && double_104 <= 200.0)
		{
			return 5.5;
		}
		if (double_104 > 200.0)
		{
			return 7.6;
		}
		return 0.0;
	}

	private static double LookupCoverageFactor(int int_5)
	{
		switch (int_5)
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
	/// Despite the derating name, the list is filled only in parts-count mode and is empty
	/// otherwise.
	/// </summary>
	private static List<int> GetDeratingInputIds(int int_5, int[] int_6, Reading[] class27_0)
	{
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			list.Add(IndexOfCode(int_5, int_6, 657));
			list.Add(IndexOfCode(int_5, int_6, 659));
			list.Add(IndexOfCode(int_5, int_6, 658));
			list.Add(IndexOfCode(int_5, int_6, 370));
			list.Add(IndexOfCode(int_5, int_6, 5));
			list.Add(IndexOfCode(int_5, int_6, 54));
			list.Add(IndexOfCode(int_5, int_6, 669));
			list.Add(IndexOfCode(int_5, int_6, 670));
		}
		return list;
	}

	private static int ValidateDeratingTemperature(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, ref string string_0)
	{
		if (!StartupManager.GetCurrentProject().ReportShowFooter)
		{
			double num = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 669);
			double num2 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 670);
			// Equal temperatures pass, because only Ts greater than Tm is rejected. The check is
			// skipped in parts-count mode.
			if (num > num2)
			{
				string_0 = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
				return FailureRateCalculator.errorCode;
			}
		}
		return FailureRateCalculator.SuccessCode;
	}

	private static double LookupStressFactor(int int_5)
	{
		int num = int_5 - 1097;
		return ValueMatrix85[0, num];
	}

	private static int ComputeCapacitorFailureRate(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, int int_11, int[] int_12, ref double double_104, double[] double_105)
	{
		double num4 = 0.0;
		int num = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 0);
		int num6 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 597);
		int num5 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 556);
		int num7 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 596);
		int num8 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 586);
		int num9 = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 598);
		double num10 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 368);
		double num11 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 369);
		double num12 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 589);
		if (num6 == 1239)
		{
			// The base rate is an offset chosen by type plus 0.07 per count in num9. For example,
			// type 1239 with num9 = 2 gives 0.14 + 0.14 = 0.28 per unit. An unknown type gives 0.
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
		double num13 = LookupReliabilityFactor(num5);
		double num14 = LookupSwitchingFactor(num7);
		double num15 = ComputeCurveFactor(num8, num10, num11);
		double num16 = ComputeCurrentRatioFactor(num12);
		SetResult(int_11, int_12, double_105, 177, num4);
		SetResult(int_11, int_12, double_105, 178, num14);
		SetResult(int_11, int_12, double_105, 180, num13);
		SetResult(int_11, int_12, double_105, 194, num15);
		SetResult(int_11, int_12, double_105, 189, num16);
		double_104 = num4 * num13 * num14 * num15 * num16;
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			num4 = LookupCapacitorStressFactor(num5, num6) * FailureRateCalculator.ScaleFactor * (double)num;
			num14 = LookupSwitchingFactor(num7);
			SetResult(int_11, int_12, double_105, 177, num4);
			SetResult(int_11, int_12, double_105, 178, num14);
			SetResult(int_11, int_12, double_105, 180, 1.0);
			SetResult(int_11, int_12, double_105, 194, 1.0);
			SetResult(int_11, int_12, double_105, 189, 1.0);
			double_104 = num4 * num14;
		}
		if (int_5 == 1)
		{
			double_104 = 0.0;
		}
		return SuccessCode;
	}

	private static double LookupReliabilityFactor(int int_5)
	{
		return ValueVector86[int_5 - 1097];
	}

	private static double LookupSwitchingFactor(int int_5)
	{
		switch (int_5)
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

	private static double ComputeCurveFactor(int int_5, double double_104, double double_105)
	{
		// Any stress code other than 1200, 1201 or 1202 returns 0.0. The ratio divides by the
		// rated current, so zero gives infinity, and the table interpolation then sees that
		// infinity.
		double value = double_104 / double_105;
		if (int_5 == 1200)
		{
			return InterpolateTable(ValueMatrix87.GetLength(0), ref ValueMatrix87, value);
		}
		if (int_5 == 1201)
		{
			return InterpolateTable(ValueMatrix88.GetLength(0), ref ValueMatrix88, value);
		}
		if (int_5 == 1202)
		{
			return InterpolateTable(ValueMatrix89.GetLength(0), ref ValueMatrix89, value);
		}
		return 0.0;
	}

	private static double ComputeCurrentRatioFactor(double double_104)
	{
		if (double_104 > 1.0)
		{
			// The same floor as in ComputeCycleFactor applies: values of 1 or less give 0.1, and
			// 30 gives 3.0.
			return double_104 / 10.0;
		}
		return 0.1;
	}

	private static List<int> GetCapacitorFactorIds(int int_5, int[] int_6, Reading[] class27_0)
	{
		List<int> list = new List<int>();
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			list.Add(IndexOfCode(int_5, int_6, 586));
			list.Add(IndexOfCode(int_5, int_6, 598));
			list.Add(IndexOfCode(int_5, int_6, 368));
			list.Add(IndexOfCode(int_5, int_6, 369));
			list.Add(IndexOfCode(int_5, int_6, 589));
		}
		return list;
	}

	private static int ValidateCurrentRatio(int int_5, int int_6, int int_7, int[] int_8, Reading[] class27_0, int int_9, int[] int_10, Reading[] class27_1, ref string string_0)
	{
		if (GetSteadyStateFlag() != 1)
		{
			int num = LookupInt(int_7, int_8, class27_0, int_9, int_10, class27_1, 586);
			double num2 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 368);
			double num3 = LookupDouble(int_7, int_8, class27_0, int_9, int_10, class27_1, 369);
			double num4 = num2 / num3;
			// The allowed current ratio tightens with the stress code, to 1.0, 0.7 and 0.4,
			// matching the three curve tables used in ComputeCurveFactor.
			if (num == 1200 && num4 > 1.0)
			{
				string_0 = "(operating current)/(rated current) must be less than or equal to 1.0.";
				return FailureRateCalculator.errorCode;
			}
			if (num == 1201 && num4 > 0.7)
			{
				string_0 = "(operating current)/(rated current) must be less than or equal to 0.7.";
				return FailureRateCalculator.errorCode;
			}
			if (num == 1202 && num4 > 0.4)
			{
				string_0 = "(operating current)/(rated current) must be less than or equal to 0.4.";
				return FailureRateCalculator.errorCode;
			}
			return FailureRateCalculator.SuccessCode;
		}
		ValidateChildCode(int_6, ref string_0);
		return FailureRateCalculator.errorCode;
	}

	private static double LookupCapacitorStressFactor(int int_5, int int_6)
	{
		double result = 0.0;
		int num = int_5 - 1097;
		// An unknown type code leaves the result at 0.0, which zeroes the parts-count rate.
		switch (int_6)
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
