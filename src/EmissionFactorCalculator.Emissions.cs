/*
 * Computes a numeric result for one part as a base rate times several multiplicative factors times
 * the quantity, and validates the inputs first. Each Calculate method reads its integer and double
 * inputs by key through FindIntParameter or FindDoubleParameter. It picks the rate and factors,
 * writes each factor into outputs through SetOutputValue, sets result and returns SuccessCode. The
 * project's ReportShowFooter flag chooses between two paths: an environment-by-type rate table
 * with the environment factor fixed at 1.0, or a fixed rate per type multiplied by separate
 * environment, quality, temperature and stress factors. Scaling by the shared ScaleFactor and the
 * static factor arrays indexed through MapPartIndex are common to all calculators.
 */
using System.Collections.Generic;
internal partial class EmissionFactorCalculator
{
	/// <summary>
	/// Picks a row of the table from typeCode and, for some types, from styleCode, gradeCode or
	/// packageCode, and picks the column from MapPartIndex(environment). For example, typeCode 2266
	/// with styleCode 2281 reads row 4, and any other styleCode reads row 5. MapPartIndex must
	/// return 0 to 18 or the access throws IndexOutOfRangeException.
	/// </summary>
	private static double LookupEmissionRate(int environment, int typeCode, int styleCode, int reserved, int gradeCode, int packageCode)
	{
		// The table has 20 rows of 19 columns and is rebuilt on every call. Rows 7 and 9 hold
		// identical values, so editing one leaves the other unchanged.
		double[,] array = new double[,]
		{
			{
				0.0002,
				0.00022,
				0.00034,
				0.00067,
				0.00104,
				0.00173,
				0.00108,
				0.00087,
				0.00048,
				0.00103,
				0.00408,
				0.00134,
				0.00413,
				0.00087,
				0.00226,
				0.00319,
				0.0001,
				0.00571,
				0.00302
			},
			{
				0.0009,
				0.00088,
				0.0014,
				0.0028,
				0.00388,
				0.00585,
				0.0045,
				0.00347,
				0.002,
				0.0041,
				0.01245,
				0.005,
				0.0126,
				0.00325,
				0.0069,
				0.01188,
				0.0004,
				0.02125,
				0.01125
			},
			{
				0.00015,
				0.00017,
				0.00023,
				0.00047,
				0.00059,
				0.0009,
				0.00075,
				0.00058,
				0.00033,
				0.00068,
				0.0018,
				0.00077,
				0.00182,
				0.0005,
				0.001,
				0.00182,
				0.00008,
				0.00326,
				0.00173
			},
			{
				0.0009,
				0.00099,
				0.0014,
				0.0028,
				0.00357,
				0.0054,
				0.0045,
				0.00347,
				0.002,
				0.0041,
				0.01079,
				0.0046,
				0.01092,
				0.00299,
				0.00598,
				0.01093,
				0.00045,
				0.01955,
				0.01035
			},
			{
				0.00143,
				0.00157,
				0.0021,
				0.0042,
				0.00488,
				0.00709,
				0.00675,
				0.00495,
				0.003,
				0.00585,
				0.0137,
				0.0063,
				0.01386,
				0.0041,
				0.00759,
				0.01496,
				0.00071,
				0.02678,
				0.01418
			},
			{
				0.00333,
				0.00366,
				0.0049,
				0.0098,
				0.01139,
				0.01654,
				0.01575,
				0.01155,
				0.007,
				0.01365,
				0.03196,
				0.0147,
				0.03234,
				0.00956,
				0.01771,
				0.03491,
				0.00166,
				0.06248,
				0.03308
			},
			{
				0.0011,
				0.0012,
				0.0019,
				0.0037,
				0.0062,
				0.0102,
				0.006,
				0.0051,
				0.0027,
				0.006,
				0.0255,
				0.008,
				0.0258,
				0.0052,
				0.0141,
				0.019,
				0.0005,
				0.034,
				0.018
			},
			{
				0.0027,
				0.0029,
				0.0047,
				0.0093,
				0.0155,
				0.0255,
				0.015,
				0.0127,
				0.0067,
				0.015,
				0.0636,
				0.02,
				0.0644,
				0.013,
				0.0353,
				0.0475,
				0.0013,
				0.085,
				0.045
			},
			{
				0.004,
				0.0044,
				0.007,
				0.014,
				0.0233,
				0.0383,
				0.0225,
				0.019,
				0.01,
				0.0224,
				0.0955,
				0.03,
				0.0966,
				0.0195,
				0.0529,
				0.0713,
				0.002,
				0.1275,
				0.0675
			},
			{
				0.0027,
				0.0029,
				0.0047,
				0.0093,
				0.0155,
				0.0255,
				0.015,
				0.0127,
				0.0067,
				0.015,
				0.0636,
				0.02,
				0.0644,
				0.013,
				0.0353,
				0.0475,
				0.0013,
				0.085,
				0.045
			},
			{
				0.0009,
				0.001,
				0.0015,
				0.0031,
				0.0051,
				0.0084,
				0.005,
				0.0042,
				0.0022,
				0.0049,
				0.021,
				0.0066,
				0.0213,
				0.0043,
				0.0116,
				0.0157,
				0.0004,
				0.0281,
				0.0149
			},
			{
				0.0021,
				0.0023,
				0.0037,
				0.0075,
				0.0124,
				0.0204,
				0.012,
				0.0101,
				0.0053,
				0.012,
				0.0509,
				0.016,
				0.0515,
				0.0104,
				0.0282,
				0.038,
				0.0011,
				0.068,
				0.036
			},
			{
				0.0014,
				0.0016,
				0.0021,
				0.0042,
				0.0051,
				0.0074,
				0.0068,
				0.0052,
				0.003,
				0.0061,
				0.0149,
				0.0066,
				0.0151,
				0.0043,
				0.0083,
				0.0157,
				0.0007,
				0.0281,
				0.0149
			},
			{
				0.003,
				0.0033,
				0.0045,
				0.009,
				0.0109,
				0.0158,
				0.0144,
				0.0111,
				0.0064,
				0.0131,
				0.0319,
				0.0141,
				0.0323,
				0.0092,
				0.0177,
				0.0334,
				0.0015,
				0.0598,
				0.0317
			},
			{
				0.0078,
				0.0086,
				0.0115,
				0.023,
				0.028,
				0.0406,
				0.0369,
				0.0284,
				0.0164,
				0.0336,
				0.0817,
				0.0361,
				0.0827,
				0.0235,
				0.0453,
				0.0857,
				0.0039,
				0.1533,
				0.0812
			},
			{
				0.0033,
				0.0036,
				0.0051,
				0.0103,
				0.0131,
				0.0198,
				0.0165,
				0.0127,
				0.0073,
				0.015,
				0.0396,
				0.0169,
				0.04,
				0.011,
				0.0219,
				0.0401,
				0.0017,
				0.0717,
				0.038
			},
			{
				0.006,
				0.0066,
				0.0093,
				0.0187,
				0.0238,
				0.036,
				0.03,
				0.0231,
				0.0133,
				0.0273,
				0.0719,
				0.0307,
				0.0728,
				0.0199,
				0.0399,
				0.0728,
				0.003,
				0.1303,
				0.069
			},
			{
				0.0005,
				0.0005,
				0.0007,
				0.0014,
				0.0018,
				0.0027,
				0.0023,
				0.0017,
				0.001,
				0.002,
				0.0054,
				0.0023,
				0.0055,
				0.0015,
				0.003,
				0.0055,
				0.0002,
				0.0098,
				0.0052
			},
			{
				0.00045,
				0.0005,
				0.0007,
				0.0015,
				0.0023,
				0.0038,
				0.0024,
				0.0019,
				0.0011,
				0.0023,
				0.0091,
				0.003,
				0.0092,
				0.0019,
				0.005,
				0.0071,
				0.0002,
				0.0127,
				0.0067
			},
			{
				0.00028,
				0.00031,
				0.0005,
				0.0009,
				0.0014,
				0.0024,
				0.0015,
				0.0012,
				0.0007,
				0.0014,
				0.0057,
				0.0019,
				0.0057,
				0.0012,
				0.0031,
				0.0044,
				0.0001,
				0.0079,
				0.0042
			}
		};
		switch (typeCode)
		{
			case 2264:
				if (styleCode == 2281)
				{
					return array[0, MapPartIndex(environment)];
				}
				return array[1, MapPartIndex(environment)];
			case 2265:
				if (styleCode == 2281)
				{
					return array[2, MapPartIndex(environment)];
				}
				return array[3, MapPartIndex(environment)];
			case 2266:
				if (styleCode == 2281)
				{
					return array[4, MapPartIndex(environment)];
				}
				return array[5, MapPartIndex(environment)];
			// These four types ignore the style, grade and package codes and read the fixed rows
			// 10, 11, 12 and 17.
			case 2267:
				return array[10, MapPartIndex(environment)];
			case 2268:
				return array[11, MapPartIndex(environment)];
			case 2269:
				return array[12, MapPartIndex(environment)];
			case 2270:
				if (styleCode == 2281)
				{
					return array[13, MapPartIndex(environment)];
				}
				return array[14, MapPartIndex(environment)];
			case 2271:
				if (styleCode == 2281)
				{
					return array[15, MapPartIndex(environment)];
				}
				return array[16, MapPartIndex(environment)];
			// The grade checks run in order: 2285 reads row 6, 2286 row 7, 2287 row 8, and any
			// other grade falls through to row 9. Because rows 7 and 9 are equal, grade 2286 and
			// an unlisted grade give the same rate.
			case 2272:
				if (gradeCode == 2285)
				{
					return array[6, MapPartIndex(environment)];
				}
				if (gradeCode == 2286)
				{
					return array[7, MapPartIndex(environment)];
				}
				if (gradeCode == 2287)
				{
					return array[8, MapPartIndex(environment)];
				}
				return array[9, MapPartIndex(environment)];
			case 2273:
				return array[17, MapPartIndex(environment)];
			case 2274:
				// Package code 2283 reads row 18, and every other package code reads row 19.
				if (packageCode == 2283)
				{
					return array[18, MapPartIndex(environment)];
				}
				return array[19, MapPartIndex(environment)];
			// An unknown type gives a rate of 0.0 instead of an error, and that zero turns every
			// product built from it into zero.
			default:
				return 0.0;
		}
	}
	/// <summary>
	/// Reads the quantity (key 0), environment (763), type (982) and quality (983) as integers. It
	/// always returns SuccessCode: unknown type or quality codes produce a zero result, not a
	/// failure. The mode and partType arguments are not read here.
	/// </summary>
	private static int CalculateStandardEmission(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
	{
		double baseRate = 0.0;
		int quantity = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 0);
		int environment = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 763);
		int typeCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 982);
		int qualityCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 983);
		// With the GJB parts-count flag set, the looked-up base rate already depends on environment, so the
		// environment factor is recorded as 1.0 and left out of the product.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			// The table rate is multiplied by ScaleFactor before it is written to key 274, so the
			// stored rate and the rate in the product agree.
			baseRate = LookupSulfurRate(environment, typeCode) * EmissionFactorCalculator.ScaleFactor;
			double qualityFactor = GetPowerFactor(qualityCode);
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
			result = baseRate * qualityFactor * (double)quantity;
		}
		else
		{
			// These are independent ifs, not a switch. A type other than 2376 or 2377 leaves
			// baseRate at 0.0 and the result at zero. Example: type 2377, quality 2280, quantity 3
			// gives 0.024·ScaleFactor · environmentFactor · 2.5 · 3, which is
			// 0.18·ScaleFactor·environmentFactor.
			if (typeCode == 2376)
			{
				baseRate = 0.01;
			}
			if (typeCode == 2377)
			{
				baseRate = 0.024;
			}
			baseRate *= EmissionFactorCalculator.ScaleFactor;
			// The environment factor here comes from ComponentFactorsA. CalculateSecondaryEmission
			// uses ComponentFactorsB instead.
			double environmentFactor = GetComponentFactorA(environment);
			double qualityFactor = GetPowerFactor(qualityCode);
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 275, environmentFactor);
			result = baseRate * environmentFactor * qualityFactor * (double)quantity;
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	/// <summary>
	/// Indexes ComponentFactorsA by MapPartIndex(environment). The array needs an entry for every
	/// index MapPartIndex can return.
	/// </summary>
	private static double GetComponentFactorA(int environment)
	{
		return EmissionFactorCalculator.ComponentFactorsA[MapPartIndex(environment)];
	}
	/// <summary>
	/// Maps 2364 to 1.0 and 2280 to 2.5. Any other quality code returns 0.0, which zeroes the whole
	/// result.
	/// </summary>
	private static double GetPowerFactor(int qualityCode)
	{
		if (qualityCode == 2364)
		{
			return 1.0;
		}
		if (qualityCode == 2280)
		{
			return 2.5;
		}
		return 0.0;
	}
	/// <summary>
	/// Only the parts-count flag is checked, and the readings are not inspected. When
	/// GetPartsCountFlag() is 1, ValidateHybridChild fills message and InvalidResult is returned
	/// whatever that call found; otherwise the input is accepted.
	/// </summary>
	private static int ValidateFuelInput(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, ref string message)
	{
		if (GetPartsCountFlag() == 1)
		{
			ValidateHybridChild(partType, ref message);
			return EmissionFactorCalculator.InvalidResult;
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	/// <summary>
	/// Row 0 belongs to type 2377 and row 1 to 2376, each with 19 environment columns; other types
	/// give 0.0.
	/// </summary>
	private static double LookupSulfurRate(int environment, int typeCode)
	{
		// Column 0 of each row equals the fixed non-table rate that CalculateStandardEmission uses
		// for the same type: 0.024 for 2377 and 0.01 for 2376.
		double[,] array = new double[,]
		{
			{
				0.024,
				0.026,
				0.031,
				0.079,
				0.084,
				0.24,
				0.18,
				0.12,
				0.048,
				0.144,
				0.288,
				0.312,
				0.48,
				0.192,
				0.336,
				0.408,
				0.014,
				0.624,
				0.312
			},
			{
				0.01,
				0.011,
				0.013,
				0.033,
				0.035,
				0.1,
				0.075,
				0.05,
				0.02,
				0.06,
				0.12,
				0.13,
				0.2,
				0.08,
				0.14,
				0.17,
				0.006,
				0.26,
				0.13
			}
		};
		switch (typeCode)
		{
			case 2376:
				return array[1, MapPartIndex(environment)];
			case 2377:
				return array[0, MapPartIndex(environment)];
			default:
				return 0.0;
		}
	}
	/// <summary>
	/// Has the same structure as CalculateStandardEmission but reads type key 980 and quality key
	/// 981. It covers ten types and returns SuccessCode in every case.
	/// </summary>
	private static int CalculateSecondaryEmission(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
	{
		double baseRate = 0.0;
		int quantity = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 0);
		int environment = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 763);
		int typeCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 980);
		int qualityCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 981);
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			baseRate = LookupSecondaryRate(environment, typeCode) * EmissionFactorCalculator.ScaleFactor;
			double qualityFactor = GetSecondaryPowerFactor(qualityCode);
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
			result = baseRate * qualityFactor * (double)quantity;
		}
		else
		{
			// Types 2366 to 2375 each set one fixed rate, and an unlisted type leaves 0.0.
			// Example: type 2373, quality 2364, quantity 2 gives 4.0·ScaleFactor ·
			// environmentFactor · 1.0 · 2.
			if (typeCode == 2366)
			{
				baseRate = 0.8;
			}
			if (typeCode == 2367)
			{
				baseRate = 0.2;
			}
			if (typeCode == 2368)
			{
				baseRate = 0.04;
			}
			if (typeCode == 2369)
			{
				baseRate = 0.016;
			}
			if (typeCode == 2370)
			{
				baseRate = 0.008;
			}
			if (typeCode == 2371)
			{
				baseRate = 0.005;
			}
			if (typeCode == 2372)
			{
				baseRate = 0.056;
			}
			if (typeCode == 2373)
			{
				baseRate = 4.0;
			}
			if (typeCode == 2374)
			{
				baseRate = 6.0;
			}
			if (typeCode == 2375)
			{
				baseRate = 16.0;
			}
			baseRate *= EmissionFactorCalculator.ScaleFactor;
			// The environment factor comes from ComponentFactorsB, through the same MapPartIndex
			// column mapping as the tables.
			double environmentFactor = GetComponentFactorB(environment);
			double qualityFactor = GetSecondaryPowerFactor(qualityCode);
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 275, environmentFactor);
			result = baseRate * environmentFactor * qualityFactor * (double)quantity;
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	private static double GetComponentFactorB(int environment)
	{
		return EmissionFactorCalculator.ComponentFactorsB[MapPartIndex(environment)];
	}
	/// <summary>
	/// Uses the same code-to-factor mapping as GetPowerFactor: 2364 gives 1.0, 2280 gives 2.5, and
	/// anything else gives 0.0.
	/// </summary>
	private static double GetSecondaryPowerFactor(int qualityCode)
	{
		if (qualityCode == 2364)
		{
			return 1.0;
		}
		if (qualityCode == 2280)
		{
			return 2.5;
		}
		return 0.0;
	}
	/// <summary>
	/// Behaves like ValidateFuelInput: it fails only when the parts-count flag is 1, after
	/// ValidateHybridChild has set message.
	/// </summary>
	private static int ValidateSecondaryInput(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, ref string message)
	{
		if (GetPartsCountFlag() == 1)
		{
			ValidateHybridChild(partType, ref message);
			return EmissionFactorCalculator.InvalidResult;
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	private static double LookupSecondaryRate(int environment, int typeCode)
	{
		// Rows 0 to 9 belong, in order, to types 2366 to 2375. Column 0 of each row equals that
		// type's fixed rate in the non-table branch of CalculateSecondaryEmission, for example 4.0
		// for 2373.
		double[,] array = new double[,]
		{
			{
				0.8,
				0.96,
				1.2,
				2.0,
				2.4,
				6.4,
				3.2,
				2.8,
				1.44,
				3.6,
				8.0,
				3.2,
				9.6,
				2.0,
				5.92,
				10.4,
				0.8,
				17.28,
				8.8
			},
			{
				0.2,
				0.24,
				0.3,
				0.5,
				0.6,
				1.6,
				0.8,
				0.7,
				0.36,
				0.9,
				2.0,
				0.8,
				2.4,
				0.5,
				1.48,
				2.6,
				0.2,
				4.32,
				2.2
			},
			{
				0.04,
				0.048,
				0.06,
				0.1,
				0.12,
				0.32,
				0.16,
				0.14,
				0.072,
				0.18,
				0.4,
				0.16,
				0.48,
				0.1,
				0.296,
				0.52,
				0.04,
				0.864,
				0.44
			},
			{
				0.016,
				0.019,
				0.024,
				0.04,
				0.048,
				0.128,
				0.064,
				0.056,
				0.029,
				0.072,
				0.16,
				0.064,
				0.192,
				0.04,
				0.118,
				0.208,
				0.016,
				0.346,
				0.176
			},
			{
				0.008,
				0.01,
				0.012,
				0.02,
				0.024,
				0.064,
				0.032,
				0.028,
				0.014,
				0.036,
				0.08,
				0.032,
				0.096,
				0.02,
				0.059,
				0.104,
				0.008,
				0.173,
				0.088
			},
			{
				0.005,
				0.006,
				0.008,
				0.013,
				0.015,
				0.04,
				0.02,
				0.018,
				0.009,
				0.023,
				0.05,
				0.02,
				0.06,
				0.013,
				0.037,
				0.065,
				0.005,
				0.108,
				0.055
			},
			{
				0.056,
				0.067,
				0.084,
				0.14,
				0.168,
				0.448,
				0.224,
				0.196,
				0.101,
				0.252,
				0.56,
				0.224,
				0.672,
				0.14,
				0.414,
				0.728,
				0.056,
				1.21,
				0.616
			},
			{
				4.0,
				4.8,
				6.0,
				10.0,
				12.0,
				32.0,
				16.0,
				14.0,
				7.2,
				18.0,
				40.0,
				16.0,
				48.0,
				10.0,
				29.6,
				52.0,
				4.0,
				86.4,
				44.0
			},
			{
				6.0,
				7.2,
				9.0,
				15.0,
				18.0,
				48.0,
				24.0,
				21.0,
				10.8,
				27.0,
				60.0,
				24.0,
				72.0,
				15.0,
				44.4,
				78.0,
				6.0,
				129.6,
				66.0
			},
			{
				16.0,
				19.2,
				24.0,
				40.0,
				48.0,
				128.0,
				64.0,
				56.0,
				28.8,
				72.0,
				160.0,
				64.0,
				192.0,
				40.0,
				118.4,
				208.0,
				16.0,
				345.6,
				176.0
			}
		};
		switch (typeCode)
		{
			case 2366:
				return array[0, MapPartIndex(environment)];
			case 2367:
				return array[1, MapPartIndex(environment)];
			case 2368:
				return array[2, MapPartIndex(environment)];
			case 2369:
				return array[3, MapPartIndex(environment)];
			case 2370:
				return array[4, MapPartIndex(environment)];
			case 2371:
				return array[5, MapPartIndex(environment)];
			case 2372:
				return array[6, MapPartIndex(environment)];
			case 2373:
				return array[7, MapPartIndex(environment)];
			case 2374:
				return array[8, MapPartIndex(environment)];
			case 2375:
				return array[9, MapPartIndex(environment)];
			default:
				return 0.0;
		}
	}
	/// <summary>
	/// Besides keys 274, 275 and 276 this writes 280 (extra rate), 277 (temperature) and 278
	/// (stress). With the GJB parts-count flag set those extra factors are recorded as 1.0 and left out of the
	/// product.
	/// </summary>
	private static int CalculateTertiaryEmission(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
	{
		// Besides quantity, environment, type (975) and quality (974), this reads the pin count
		// (976), temperature (5), operating power (54) and rated power (370).
		double baseRate = 0.0;
		double extraRate = 0.0;
		int quantity = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 0);
		int environment = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 763);
		int typeCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 975);
		int qualityCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 974);
		int pinCount = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 976);
		double temperature = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 5);
		double operatingPower = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 54);
		double ratedPower = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 370);
		// The ratio is computed before the branch but used only in the non-table path. Double
		// division does not throw: a zero rated power gives infinity, or NaN when the operating
		// power is also zero.
		double powerRatio = operatingPower / ratedPower;
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			baseRate = LookupTertiaryRate(environment, typeCode) * EmissionFactorCalculator.ScaleFactor;
			double qualityFactor = GetLoadTypeFactor(qualityCode);
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 280, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 277, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 278, 1.0);
			result = baseRate * qualityFactor * (double)quantity;
		}
		else
		{
			// An unlisted type leaves baseRate at 0.0, but extraRate still depends on the pin
			// count, so the result can stay nonzero.
			if (typeCode == 2353)
			{
				baseRate = 0.0009;
			}
			if (typeCode == 2354)
			{
				baseRate = 0.0008;
			}
			if (typeCode == 2355)
			{
				baseRate = 0.00375;
			}
			baseRate *= EmissionFactorCalculator.ScaleFactor;
			// The extra rate is 0.00125 per pin, scaled. For example, 40 pins give
			// 0.05·ScaleFactor.
			extraRate = GetTemperatureFactor(pinCount) * EmissionFactorCalculator.ScaleFactor;
			double environmentFactor = GetMoistureFactor(environment);
			double qualityFactor = GetLoadTypeFactor(qualityCode);
			double temperatureFactor = GetCurveFactor(temperature);
			double stressFactor = GetLoadFactorLookup(powerRatio);
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 280, extraRate);
			SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 275, environmentFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 277, temperatureFactor);
			SetOutputValue(outputCount, outputKeys, outputs, 278, stressFactor);
			// The two rates are added before any factor is applied. Example: type 2353 with 40
			// pins gives (0.0009 + 0.05)·ScaleFactor, which is 0.0509·ScaleFactor, before the
			// environment, quality, temperature, stress and quantity factors.
			result = (baseRate + extraRate) * environmentFactor * qualityFactor * temperatureFactor * stressFactor * (double)quantity;
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	/// <summary>
	/// The result is linear in pinCount, so 0 pins give 0.0 and a negative count gives a negative
	/// rate.
	/// </summary>
	private static double GetTemperatureFactor(int pinCount)
	{
		return 0.00125 * (double)pinCount;
	}
	/// <summary>
	/// Indexes MoistureFactors by the same MapPartIndex column that the rate tables use.
	/// </summary>
	private static double GetMoistureFactor(int environment)
	{
		return EmissionFactorCalculator.MoistureFactors[MapPartIndex(environment)];
	}
	/// <summary>
	/// Maps 2356 to 1.0 and 2343 to 2.0. Every other code gives 0.0 and so a zero result.
	/// </summary>
	private static double GetLoadTypeFactor(int qualityCode)
	{
		if (qualityCode == 2356)
		{
			return 1.0;
		}
		if (qualityCode == 2343)
		{
			return 2.0;
		}
		return 0.0;
	}
	/// <summary>
	/// Passes the row count of TemperatureCurve48 and the array by ref to InterpolateCurve, so
	/// resizing the curve needs no change here.
	/// </summary>
	private static double GetCurveFactor(double value)
	{
		return InterpolateCurve(EmissionFactorCalculator.TemperatureCurve48.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve48, value);
	}
	/// <summary>
	/// The count 9 is a literal, not taken from LoadFactorAxis.Length, so it must be changed by
	/// hand if the axis changes length. The returned index also selects from LoadFactorValues, so
	/// both arrays must have at least as many entries as that index can reach.
	/// </summary>
	private static double GetLoadFactorLookup(double value)
	{
		return EmissionFactorCalculator.LoadFactorValues[FindNearestIndex(9, EmissionFactorCalculator.LoadFactorAxis, value)];
	}
	/// <summary>
	/// The four keys (5, 54, 370 and 976) are the temperature, power and pin-count inputs that
	/// CalculateTertiaryEmission reads with FindDoubleParameter and FindIntParameter.
	/// </summary>
	private static List<int> CollectDependencyIds(int count, int[] keys, Reading[] readings)
	{
		List<int> list = new List<int>();
		// Temperature, operating power, rated power and pin count indices are collected only when
		// the GJB parts-count flag is set; otherwise the list is empty.
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			list.Add(IndexOfKey(count, keys, 5));
			list.Add(IndexOfKey(count, keys, 54));
			list.Add(IndexOfKey(count, keys, 370));
			list.Add(IndexOfKey(count, keys, 976));
		}
		return list;
	}
	/// <summary>
	/// The steps run in order: read the values, check the parts-count flag, check temperature
	/// against 30 to 125 inclusive, then check the power ratio against 0 to 1 inclusive. Example:
	/// temperature 25 fails with the temperature message; temperature 80 with 0.6 over 0.5 (ratio
	/// 1.2) fails with the ratio message. A zero rated power gives infinity or NaN, and either one
	/// fails the ratio check.
	/// </summary>
	private static int ValidateOperatingRange(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, ref string message)
	{
		double temperature = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 5);
		double operatingPower = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 54);
		double ratedPower = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 370);
		if (GetPartsCountFlag() == 1)
		{
			ValidateHybridChild(partType, ref message);
			return EmissionFactorCalculator.InvalidResult;
		}
		if (temperature >= 30.0 && temperature <= 125.0)
		{
			if (operatingPower / ratedPower >= 0.0 && operatingPower / ratedPower <= 1.0)
			{
				return EmissionFactorCalculator.SuccessCode;
			}
			// The message is passed through Translator.Translate before return, and the message
			// text is its lookup key.
			message = Translator.Translate("(Operating Power/Rated Power) must be between 0 and 1");
			return EmissionFactorCalculator.InvalidResult;
		}
		else
		{
			message = Translator.Translate("The temperature must be between 30 and 125 degrees");
			return EmissionFactorCalculator.InvalidResult;
		}
	}
	/// <summary>
	/// Rows 0, 1 and 2 serve types 2353, 2354 and 2355. Any other type returns 0.0.
	/// </summary>
	private static double LookupTertiaryRate(int environment, int typeCode)
	{
		double[,] array = new double[,]
		{
			{
				0.0032,
				0.0036,
				0.0054,
				0.0105,
				0.0187,
				0.024,
				0.0187,
				0.0124,
				0.0078,
				0.0141,
				0.0342,
				0.0176,
				0.0273,
				0.0096,
				0.0164,
				0.0459,
				0.0032,
				0.1262,
				0.065
			},
			{
				0.0031,
				0.0034,
				0.0053,
				0.0102,
				0.0182,
				0.0233,
				0.0182,
				0.012,
				0.0076,
				0.0137,
				0.0332,
				0.0171,
				0.0265,
				0.0093,
				0.0159,
				0.0446,
				0.0031,
				0.1225,
				0.0631
			},
			{
				0.0048,
				0.0052,
				0.008,
				0.0155,
				0.0276,
				0.0353,
				0.0275,
				0.0182,
				0.0115,
				0.0208,
				0.0503,
				0.0259,
				0.0402,
				0.0141,
				0.0241,
				0.0675,
				0.0048,
				0.1856,
				0.0956
			}
		};
		switch (typeCode)
		{
			case 2353:
				return array[0, MapPartIndex(environment)];
			case 2354:
				return array[1, MapPartIndex(environment)];
			case 2355:
				return array[2, MapPartIndex(environment)];
			default:
				return 0.0;
		}
	}
	/// <summary>
	/// Mode 0 follows the table or factor path chosen by the ReportShowFooter flag. Any other mode
	/// uses one fixed rate with every factor set to 1.0. The inputs are read by type key 969 and
	/// quality key 968.
	/// </summary>
	private static int CalculateAshEmission(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
	{
		double baseRate = 0.0;
		int quantity = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 0);
		int environment = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 763);
		int typeCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 969);
		int qualityCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 968);
		double temperature = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 5);
		if (mode == 0)
		{
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				baseRate = LookupParticulateRate(environment, typeCode) * EmissionFactorCalculator.ScaleFactor;
				double qualityFactor = GetAshLoadFactor(qualityCode);
				SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
				SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
				SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
				SetOutputValue(outputCount, outputKeys, outputs, 277, 1.0);
				result = baseRate * qualityFactor * (double)quantity;
			}
			else
			{
				// Types 2329 and 2330, 2331 and 2332, and 2334 and 2335 share one rate each.
				// Example: type 2330, quality 2280, quantity 1 gives 0.006·ScaleFactor ·
				// environmentFactor · 3.0 · temperatureFactor.
				if (typeCode == 2328)
				{
					baseRate = 0.0013;
				}
				if (typeCode == 2329 || typeCode == 2330)
				{
					baseRate = 0.006;
				}
				if (typeCode == 2331 || typeCode == 2332)
				{
					baseRate = 0.0023;
				}
				if (typeCode == 2333)
				{
					baseRate = 0.0063;
				}
				if (typeCode == 2334 || typeCode == 2335)
				{
					baseRate = 0.0095;
				}
				baseRate *= EmissionFactorCalculator.ScaleFactor;
				double environmentFactor = GetAshFactor(environment);
				double qualityFactor = GetAshLoadFactor(qualityCode);
				// The temperature factor comes from interpolating TemperatureCurve49, a different
				// curve from the one the tertiary calculation uses.
				double temperatureFactor = GetExcessAirFactor(temperature);
				SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
				SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
				SetOutputValue(outputCount, outputKeys, outputs, 275, environmentFactor);
				SetOutputValue(outputCount, outputKeys, outputs, 277, temperatureFactor);
				result = baseRate * environmentFactor * qualityFactor * temperatureFactor * (double)quantity;
			}
		}
		else
		{
			// In a non-zero mode the type, quality, environment and temperature are read but
			// ignored. Quantity 10 gives 0.011·ScaleFactor.
			baseRate = 0.0011;
			baseRate *= EmissionFactorCalculator.ScaleFactor;
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 276, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 277, 1.0);
			result = baseRate * (double)quantity;
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	/// <summary>
	/// Indexes AshFactors by the MapPartIndex column, so it needs one entry per environment index.
	/// </summary>
	private static double GetAshFactor(int environment)
	{
		return EmissionFactorCalculator.AshFactors[MapPartIndex(environment)];
	}
	/// <summary>
	/// Maps 2336 to 1.0 and 2280 to 3.0. Any other quality code gives 0.0.
	/// </summary>
	private static double GetAshLoadFactor(int qualityCode)
	{
		if (qualityCode == 2336)
		{
			return 1.0;
		}
		if (qualityCode == 2280)
		{
			return 3.0;
		}
		return 0.0;
	}
	private static double GetExcessAirFactor(double value)
	{
		return InterpolateCurve(EmissionFactorCalculator.TemperatureCurve49.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve49, value);
	}
	/// <summary>
	/// When the parts-count flag is 1, this returns early with the indices from GetChildIndices and
	/// skips the ReportShowFooter check. Otherwise the list holds only the temperature index, and
	/// only when ReportShowFooter is set.
	/// </summary>
	private static List<int> CollectAshDependencies(int count, int[] keys, Reading[] readings)
	{
		List<int> list = new List<int>();
		if (GetPartsCountFlag() == 1)
		{
			return GetChildIndices(266, count, keys, 969);
		}
		if (StartupManager.GetCurrentProject().ReportShowFooter)
		{
			list.Add(IndexOfKey(count, keys, 5));
		}
		return list;
	}
	/// <summary>
	/// Unlike the other validators, a parts-count flag of 1 skips the check and returns
	/// SuccessCode, with no call to ValidateHybridChild. Otherwise the temperature must lie in 30
	/// to 120 inclusive, so 120 passes and 120.5 fails.
	/// </summary>
	private static int ValidateTemperature2(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, ref string message)
	{
		double temperature = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 5);
		if (GetPartsCountFlag() != 1)
		{
			if (temperature < 30.0 || temperature > 120.0)
			{
				message = Translator.Translate("The temperature must be between 30 and 120 degrees");
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	/// <summary>
	/// Rows 0 to 4 hold the rates. The switch below maps paired types onto a shared row.
	/// </summary>
	private static double LookupParticulateRate(int environment, int typeCode)
	{
		double[,] array = new double[,]
		{
			{
				0.0013,
				0.0015,
				0.002,
				0.0053,
				0.0054,
				0.0117,
				0.0067,
				0.0048,
				0.0029,
				0.0062,
				0.0222,
				0.0108,
				0.0245,
				0.0092,
				0.0123,
				0.0215,
				0.0013,
				0.0315,
				0.0172
			},
			{
				0.0057,
				0.0068,
				0.009,
				0.024,
				0.0245,
				0.0528,
				0.03,
				0.0215,
				0.0132,
				0.0277,
				0.1001,
				0.0484,
				0.1104,
				0.0414,
				0.0552,
				0.0968,
				0.0057,
				0.1419,
				0.0774
			},
			{
				0.0022,
				0.0027,
				0.0035,
				0.0093,
				0.0095,
				0.0205,
				0.0117,
				0.0084,
				0.0051,
				0.0108,
				0.0389,
				0.0188,
				0.0429,
				0.0161,
				0.0215,
				0.0376,
				0.0022,
				0.0552,
				0.0301
			},
			{
				0.006,
				0.0072,
				0.0095,
				0.0253,
				0.0259,
				0.0557,
				0.0317,
				0.0227,
				0.0139,
				0.0292,
				0.1056,
				0.0511,
				0.1165,
				0.0437,
				0.0583,
				0.1021,
				0.006,
				0.1498,
				0.0817
			},
			{
				0.009,
				0.0108,
				0.0143,
				0.038,
				0.0388,
				0.0836,
				0.0475,
				0.0341,
				0.0209,
				0.0438,
				0.1584,
				0.0766,
				0.1748,
				0.0656,
				0.0874,
				0.1532,
				0.009,
				0.2247,
				0.1226
			}
		};
		// Types 2329 and 2330 share row 1, 2331 and 2332 share row 2, and 2334 and 2335 share row
		// 4. This matches the pairs in the fixed rates of CalculateAshEmission.
		switch (typeCode)
		{
			case 2328:
				return array[0, MapPartIndex(environment)];
			case 2329:
				return array[1, MapPartIndex(environment)];
			case 2330:
				return array[1, MapPartIndex(environment)];
			case 2331:
				return array[2, MapPartIndex(environment)];
			case 2332:
				return array[2, MapPartIndex(environment)];
			case 2333:
				return array[3, MapPartIndex(environment)];
			case 2334:
				return array[4, MapPartIndex(environment)];
			case 2335:
				return array[4, MapPartIndex(environment)];
			default:
				return 0.0;
		}
	}
	/// <summary>
	/// This calculator takes the most inputs: type (989), quality (990), style (991), grade (992),
	/// temperature, operating and rated power, applied and rated voltage (366, 367) and the nominal
	/// value (369). A non-zero mode switches to a fixed rate per type.
	/// </summary>
	private static int CalculateMetalEmission(int mode, int partType, int count, int[] keys, Reading[] readings, int baseCount, int[] baseKeys, Reading[] baseReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
	{
		double baseRate = 0.0;
		int quantity = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 0);
		int environment = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 763);
		int typeCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 989);
		int qualityCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 990);
		int styleCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 991);
		int gradeCode = FindIntParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 992);
		double temperature = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 5);
		double operatingPower = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 54);
		double ratedPower = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 370);
		double appliedVoltage = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 366);
		double ratedVoltage = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 367);
		double nominalValue = FindDoubleParameter(count, keys, readings, baseCount, baseKeys, baseReadings, 369);
		// Both ratios are computed before any branch. A zero denominator gives infinity or NaN,
		// not an exception.
		double powerRatio = operatingPower / ratedPower;
		double voltageRatio = appliedVoltage / ratedVoltage;
		if (mode == 0)
		{
			if (StartupManager.GetCurrentProject().ReportShowFooter)
			{
				// Besides environment and type, LookupCoefficient also receives the rated power,
				// style, grade and nominal value, so the table rate can depend on them.
				baseRate = LookupCoefficient(environment, typeCode, ratedPower, styleCode, gradeCode, nominalValue) * EmissionFactorCalculator.ScaleFactor;
				double qualityFactor = GetSulfurContentFactor(qualityCode);
				SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
				SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
				SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
				SetOutputValue(outputCount, outputKeys, outputs, 277, 1.0);
				SetOutputValue(outputCount, outputKeys, outputs, 278, 1.0);
				result = baseRate * qualityFactor * (double)quantity;
			}
			else
			{
				// The rated-power bands have a strict lower bound and an inclusive upper bound.
				// Example: 0.5 gives 0.000667, 0.6 and 6.0 give 0.001, and 6.5 gives 0.00125.
				if (typeCode == 2445)
				{
					if (ratedPower < 0.6)
					{
						baseRate = 0.000667;
					}
					else if (ratedPower <= 6.0)
					{
						baseRate = 0.001;
					}
					else
					{
						baseRate = 0.00125;
					}
				}
				if (typeCode == 2446)
				{
					if (ratedPower < 0.6)
					{
						baseRate = 0.000833;
					}
					else if (ratedPower <= 6.0)
					{
						baseRate = 0.001167;
					}
					else
					{
						baseRate = 0.001667;
					}
				}
				if (typeCode == 2447)
				{
					// Style 2453 gives 0.003333 and 2454 gives 0.001667. Every other style falls
					// to 0.014167.
					if (styleCode == 2453)
					{
						baseRate = 0.003333;
					}
					else if (styleCode == 2454)
					{
						baseRate = 0.001667;
					}
					else
					{
						baseRate = 0.014167;
					}
				}
				if (typeCode == 2448)
				{
					// Only grade 2456 gets the lower rate. Every other grade gets 0.102167.
					if (gradeCode == 2456)
					{
						baseRate = 0.014667;
					}
					else
					{
						baseRate = 0.102167;
					}
				}
				if (typeCode == 2449)
				{
					baseRate = 0.002633;
				}
				if (typeCode == 2450)
				{
					baseRate = 0.128333;
				}
				if (typeCode == 2451)
				{
					baseRate = 0.256667;
				}
				if (typeCode == 2452)
				{
					// A nominal value of 1.0 or less gives 0.006, so 1.0 gives 0.006 and 1.5 gives
					// 0.0125.
					if (nominalValue <= 1.0)
					{
						baseRate = 0.006;
					}
					else
					{
						baseRate = 0.0125;
					}
				}
				baseRate *= EmissionFactorCalculator.ScaleFactor;
				double environmentFactor = GetChlorineFactor(environment);
				double qualityFactor = GetSulfurContentFactor(qualityCode);
				// The temperature and stress factors both vary with typeCode. The stress factor
				// also receives both the power ratio and the voltage ratio.
				double temperatureFactor = EvaluatePrimaryTable(typeCode, temperature);
				double stressFactor = ComputeResponse(typeCode, powerRatio, voltageRatio);
				SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
				SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
				SetOutputValue(outputCount, outputKeys, outputs, 275, environmentFactor);
				SetOutputValue(outputCount, outputKeys, outputs, 277, temperatureFactor);
				SetOutputValue(outputCount, outputKeys, outputs, 278, stressFactor);
				result = baseRate * environmentFactor * qualityFactor * temperatureFactor * stressFactor * (double)quantity;
			}
		}
		else
		{
			// Types 2450 and 2451 are set to 0.0 explicitly, so in a non-zero mode their result is
			// zero. An unlisted type also gives zero.
			if (typeCode == 2445)
			{
				baseRate = 0.00025;
			}
			if (typeCode == 2446)
			{
				baseRate = 0.00032;
			}
			if (typeCode == 2447)
			{
				baseRate = 0.0015;
			}
			if (typeCode == 2448)
			{
				baseRate = 0.0066;
			}
			if (typeCode == 2449)
			{
				baseRate = 0.0012;
			}
			if (typeCode == 2450 || typeCode == 2451)
			{
				baseRate = 0.0;
			}
			if (typeCode == 2452)
			{
				baseRate = 0.0027;
			}
			baseRate *= EmissionFactorCalculator.ScaleFactor;
			SetOutputValue(outputCount, outputKeys, outputs, 274, baseRate);
			SetOutputValue(outputCount, outputKeys, outputs, 276, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 277, 1.0);
			SetOutputValue(outputCount, outputKeys, outputs, 278, 1.0);
			result = baseRate * (double)quantity;
		}
		return EmissionFactorCalculator.SuccessCode;
	}
	/// <summary>
	/// Indexes ChlorineFactors by the MapPartIndex column, the same column the table rates use.
	/// </summary>
	private static double GetChlorineFactor(int environment)
	{
		return EmissionFactorCalculator.ChlorineFactors[MapPartIndex(environment)];
	}
	/// <summary>
	/// Maps the eight quality codes 2435 to 2442 to rising factors from 0.1 to 10.0, for example
	/// 2439 to 2.0. Any other code gives 0.0, which zeroes the result in both mode-0 paths.
	/// </summary>
	private static double GetSulfurContentFactor(int qualityCode)
	{
		if (qualityCode == 2435)
		{
			return 0.1;
		}
		if (qualityCode == 2436)
		{
			return 0.15;
		}
		if (qualityCode == 2437)
		{
			return 0.5;
		}
		if (qualityCode == 2438)
		{
			return 1.0;
		}
		if (qualityCode == 2439)
		{
			return 2.0;
		}
		if (qualityCode == 2440)
		{
			return 3.0;
		}
		if (qualityCode == 2441)
		{
			return 6.0;
		}
		if (qualityCode == 2442)
		{
			return 10.0;
		}
		return 0.0;
	}
}
