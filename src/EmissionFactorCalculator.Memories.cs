internal partial class EmissionFactorCalculator
{
	/// <summary>
	/// Validates a part's inputs before calculation and stops at the first rule broken: it sets
	/// message and returns InvalidResult, or returns SuccessCode if every check passes. Each value
	/// is read with FindIntParameter or FindDoubleParameter, which get both the part's keys and
	/// readings and the default ones. The checks run in this order: temperature, then the bit-count
	/// range for partType, then the pin-count range for packageType.
	/// </summary>
	private static int ValidatePartsSpecification(int mode, int partId, int partIndex, int[] partKeys, Reading[] partReadings, int defaultIndex, int[] defaultKeys, Reading[] defaultReadings, ref string message)
	{
		int partType = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 1003);
		double temperature = EmissionFactorCalculator.FindDoubleParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 5);
		int bitCount = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 1004);
		int packageType = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 997);
		int pinCount = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 998);
		// The temperature check is skipped only when GetPartsCountFlag() returns 1; for any other
		// flag value the range applies.
		if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
		{
			// Both bounds are inclusive, so 25.0 and 175.0 pass, while 24.9 or 175.1 fail.
			if (temperature < 25.0 || temperature > 175.0)
			{
				message = Translator.Translate("The temperature must be between 25 and 175 degrees");
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		// Detailed (non parts-count) analysis: these seven part types need at least 16 bits and at
		// most 4194304 (2^22) bits.
		if (!StartupManager.GetCurrentProject().IsPartsCountAnalysis)
		{
			if (partType == 2490 || partType == 2494 || partType == 2496 || partType == 2498 || partType == 2500 || partType == 2502 || partType == 2504)
			{
				if (bitCount < 16 || bitCount > 4194304)
				{
					message = Translator.Translate("Number of bits is outside the valid range of 16 to 4194304");
					return EmissionFactorCalculator.InvalidResult;
				}
			}
		}
		// In detailed analysis, type 2493 is checked on its own, with an upper limit of 8388608
		// (2^23) bits.
		if (!StartupManager.GetCurrentProject().IsPartsCountAnalysis && partType == 2493 && (bitCount < 16 || bitCount > 8388608))
		{
			message = Translator.Translate("Number of bits is outside the valid range of 16 to 8388608");
			return EmissionFactorCalculator.InvalidResult;
		}
		if (!StartupManager.GetCurrentProject().IsPartsCountAnalysis)
		{
			// Detailed analysis for the other group of eight types. The limit here must stay in
			// step with the upper band ends used by GetMosRangeIndex, GetBitRangeIndex and
			// GetOddRangeIndex.
			if (partType == 2491 || partType == 2492 || partType == 2495 || partType == 2497 || partType == 2499 || partType == 2501 || partType == 2503 || partType == 2505)
			{
				if (bitCount < 16 || bitCount > 536970912)
				{
					message = Translator.Translate("Number of bits is outside the valid range of 16 to 536970912");
					return EmissionFactorCalculator.InvalidResult;
				}
			}
		}
		// In parts-count mode the same type groups keep their upper limits, but the lower limit
		// drops from 16 to 1. For example, 8 bits fails in detailed mode but passes here.
		if (StartupManager.GetCurrentProject().IsPartsCountAnalysis)
		{
			if (partType == 2490 || partType == 2494 || partType == 2496 || partType == 2498 || partType == 2500 || partType == 2502 || partType == 2504)
			{
				if (bitCount < 1 || bitCount > 4194304)
				{
					// The parts-count messages are assigned as plain strings and are not passed
					// through Translator.Translate.
					message = "Number of bits must be between 1 and 4194304 for parts count";
					return EmissionFactorCalculator.InvalidResult;
				}
			}
		}
		if (StartupManager.GetCurrentProject().IsPartsCountAnalysis)
		{
			if (partType == 2491 || partType == 2492 || partType == 2495 || partType == 2497 || partType == 2499 || partType == 2501 || partType == 2503 || partType == 2505)
			{
				if (bitCount < 1 || bitCount > 536970912)
				{
					message = "Number of bits must be between 1 and 536970912 for parts count";
					return EmissionFactorCalculator.InvalidResult;
				}
			}
		}
		if (StartupManager.GetCurrentProject().IsPartsCountAnalysis && partType == 2493 && (bitCount < 1 || bitCount > 8388608))
		{
			message = "Number of bits must be between 1 and 8388608 for parts count";
			return EmissionFactorCalculator.InvalidResult;
		}
		// The pin-count limits depend on packageType and every bound is inclusive. Some package
		// types share limits: 2477 and 2482 allow 4 to 100, 2478 and 2483 allow 3 to 280, 2479 and
		// 2484 allow 4 to 1500, 2480 and 2485 allow 4 to 320, and 2481 allows 2 to 100.
		if (packageType == 2477)
		{
			if (pinCount < 4 || pinCount > 100)
			{
				message = "Number of output pins is outside the valid range of 4 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2478)
		{
			if (pinCount < 3 || pinCount > 280)
			{
				message = "Number of output pins is outside the valid range of 3 to 280";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2479)
		{
			if (pinCount < 4 || pinCount > 1500)
			{
				message = "Number of output pins is outside the valid range of 4 to 1500";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2480)
		{
			if (pinCount < 4 || pinCount > 320)
			{
				message = "Number of output pins is outside the valid range of 4 to 320";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2481)
		{
			if (pinCount < 2 || pinCount > 100)
			{
				message = "Number of output pins is outside the valid range of 2 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2482)
		{
			if (pinCount < 4 || pinCount > 100)
			{
				message = "Number of output pins is outside the valid range of 4 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2483)
		{
			if (pinCount < 3 || pinCount > 280)
			{
				message = "Number of output pins is outside the valid range of 3 to 280";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2484)
		{
			if (pinCount < 4 || pinCount > 1500)
			{
				message = "Number of output pins is outside the valid range of 4 to 1500";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else
		{
			// A packageType outside 2477 to 2485 has no pin-count check and returns success
			// straight away.
			if (packageType != 2485)
			{
				return EmissionFactorCalculator.SuccessCode;
			}
			if (pinCount < 4 || pinCount > 320)
			{
				message = "Number of output pins is outside the valid range of 4 to 320";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		// Reached only when the pin count is inside the range for its package type.
		return EmissionFactorCalculator.SuccessCode;
	}

	/// <summary>
	/// Chooses a rate table by partType. The row comes from one of the range-index helpers below,
	/// and the column comes from MapPartIndex(partIndex). Any partType not listed returns 0.0.
	/// </summary>
	private static double GetBaseRate(int partIndex, int partType, int bitCount)
	{
		if (partType == 2490 || partType == 2491)
		{
			// Types 2490 and 2491 share ClassOneRates. GetMosRangeIndex interleaves their rows so
			// that each bit band has one row per type.
			return EmissionFactorCalculator.ClassOneRates[EmissionFactorCalculator.GetMosRangeIndex(partType, bitCount), EmissionFactorCalculator.MapPartIndex(partIndex)];
		}
		if (partType == 2492)
		{
			return EmissionFactorCalculator.ClassTwoRates[EmissionFactorCalculator.GetBitRangeIndex(bitCount), EmissionFactorCalculator.MapPartIndex(partIndex)];
		}
		if (partType == 2493)
		{
			// Type 2493 uses its own table with a 16-band index.
			return EmissionFactorCalculator.ClassThreeRates[EmissionFactorCalculator.GetNarrowRangeIndex(bitCount), EmissionFactorCalculator.MapPartIndex(partIndex)];
		}
		// The even-numbered types use GetEvenRangeIndex (rows 0, 2, 4, ...), and the odd-numbered
		// types below use GetOddRangeIndex (rows 1, 3, 5, ...) on the same ClassFourRates table.
		// For example, 1000 bits gives row 4 for type 2496 and row 5 for type 2497.
		if (partType == 2494 || partType == 2496 || partType == 2498 || partType == 2500 || partType == 2502 || partType == 2504)
		{
			return EmissionFactorCalculator.ClassFourRates[EmissionFactorCalculator.GetEvenRangeIndex(bitCount), EmissionFactorCalculator.MapPartIndex(partIndex)];
		}
		if (partType == 2495 || partType == 2497 || partType == 2499 || partType == 2501 || partType == 2503 || partType == 2505)
		{
			return EmissionFactorCalculator.ClassFourRates[EmissionFactorCalculator.GetOddRangeIndex(bitCount), EmissionFactorCalculator.MapPartIndex(partIndex)];
		}
		return 0.0;
	}

	/// <summary>
	/// Maps a bit count to a ClassOneRates row. For bands up to 2400000 bits, 2490 gets the even
	/// row and 2491 the odd row that follows it. For example, 1000 bits falls in the 577 to 1120
	/// band, which gives 4 for 2490 and 5 for 2491.
	/// </summary>
	private static int GetMosRangeIndex(int partType, int bitCount)
	{
		// Any combination that matches no band, such as a bit count below 1 or another partType,
		// returns row 0.
		int result = 0;
		if (partType == 2490 && bitCount >= 1 && bitCount <= 320)
		{
			result = 0;
		}
		else if (partType == 2491 && bitCount >= 1 && bitCount <= 320)
		{
			result = 1;
		}
		else if (partType == 2490 && bitCount >= 321 && bitCount <= 576)
		{
			result = 2;
		}
		else if (partType == 2491 && bitCount >= 321 && bitCount <= 576)
		{
			result = 3;
		}
		else if (partType == 2490 && bitCount >= 577 && bitCount <= 1120)
		{
			result = 4;
		}
		else if (partType == 2491 && bitCount >= 577 && bitCount <= 1120)
		{
			result = 5;
		}
		else if (partType == 2490 && bitCount >= 1121 && bitCount <= 2240)
		{
			result = 6;
		}
		else if (partType == 2491 && bitCount >= 1121 && bitCount <= 2240)
		{
			result = 7;
		}
		else if (partType == 2490 && bitCount >= 2241 && bitCount <= 5000)
		{
			result = 8;
		}
		else if (partType == 2491 && bitCount >= 2241 && bitCount <= 5000)
		{
			result = 9;
		}
		else if (partType == 2490 && bitCount >= 5001 && bitCount <= 11000)
		{
			result = 10;
		}
		else if (partType == 2491 && bitCount >= 5001 && bitCount <= 11000)
		{
			result = 11;
		}
		else if (partType == 2490 && bitCount >= 11001 && bitCount <= 17000)
		{
			result = 12;
		}
		else if (partType == 2491 && bitCount >= 11001 && bitCount <= 17000)
		{
			result = 13;
		}
		else if (partType == 2490 && bitCount >= 17001 && bitCount <= 38000)
		{
			result = 14;
		}
		else if (partType == 2491 && bitCount >= 17001 && bitCount <= 38000)
		{
			result = 15;
		}
		else if (partType == 2490 && bitCount >= 38001 && bitCount <= 74000)
		{
			result = 16;
		}
		else if (partType == 2491 && bitCount >= 38001 && bitCount <= 74000)
		{
			result = 17;
		}
		else if (partType == 2490 && bitCount >= 74001 && bitCount <= 150000)
		{
			result = 18;
		}
		else if (partType == 2491 && bitCount >= 74001 && bitCount <= 150000)
		{
			result = 19;
		}
		else if (partType == 2490 && bitCount >= 150001 && bitCount <= 300000)
		{
			result = 20;
		}
		else if (partType == 2491 && bitCount >= 150001 && bitCount <= 300000)
		{
			result = 21;
		}
		else if (partType == 2490 && bitCount >= 300001 && bitCount <= 600000)
		{
			result = 22;
		}
		else if (partType == 2491 && bitCount >= 300001 && bitCount <= 600000)
		{
			result = 23;
		}
		else if (partType == 2490 && bitCount >= 600001 && bitCount <= 1200000)
		{
			result = 24;
		}
		else if (partType == 2491 && bitCount >= 600001 && bitCount <= 1200000)
		{
			result = 25;
		}
		else if (partType == 2490 && bitCount >= 1200001 && bitCount <= 2400000)
		{
			result = 26;
		}
		else if (partType == 2491 && bitCount >= 1200001 && bitCount <= 2400000)
		{
			result = 27;
		}
		else if (partType == 2490 && bitCount >= 2400001 && bitCount <= 4194304)
		{
			// This is the last band for 2490 and it ends at 4194304, the same upper limit that
			// ValidatePartsSpecification enforces for that type.
			result = 28;
		}
		else if (partType == 2491 && bitCount >= 2400001 && bitCount <= 4800000)
		{
			// Above 2400000 bits only type 2491 has bands, so from here its rows run one after
			// another (29 to 36) instead of taking every second row.
			result = 29;
		}
		else if (partType == 2491 && bitCount >= 4800001 && bitCount <= 9600000)
		{
			result = 30;
		}
		else if (partType == 2491 && bitCount >= 9600001 && bitCount <= 19200000)
		{
			result = 31;
		}
		else if (partType == 2491 && bitCount >= 19200001 && bitCount <= 38400000)
		{
			result = 32;
		}
		else if (partType == 2491 && bitCount >= 38400001 && bitCount <= 68000000)
		{
			result = 33;
		}
		else if (partType == 2491 && bitCount >= 68000001 && bitCount <= 136000000)
		{
			result = 34;
		}
		else if (partType == 2491 && bitCount >= 136000001 && bitCount <= 272000000)
		{
			result = 35;
		}
		else if (partType == 2491 && bitCount >= 272000001 && bitCount <= 536870912)
		{
			result = 36;
		}
		return result;
	}

	/// <summary>
	/// Maps a bit count to one of 22 consecutive rows (0 to 21) for ClassTwoRates. The band edges
	/// are the same as in GetMosRangeIndex. For example, 600000 gives 11 and 600001 gives 12.
	/// </summary>
	private static int GetBitRangeIndex(int bitCount)
	{
		// A count below 1 or above 536870912 matches no band and stays at row 0.
		int result = 0;
		if (bitCount >= 1 && bitCount <= 320)
		{
			result = 0;
		}
		else if (bitCount >= 321 && bitCount <= 576)
		{
			result = 1;
		}
		else if (bitCount >= 577 && bitCount <= 1120)
		{
			result = 2;
		}
		else if (bitCount >= 1121 && bitCount <= 2240)
		{
			result = 3;
		}
		else if (bitCount >= 2241 && bitCount <= 5000)
		{
			result = 4;
		}
		else if (bitCount >= 5001 && bitCount <= 11000)
		{
			result = 5;
		}
		else if (bitCount >= 11001 && bitCount <= 17000)
		{
			result = 6;
		}
		else if (bitCount >= 17001 && bitCount <= 38000)
		{
			result = 7;
		}
		else if (bitCount >= 38001 && bitCount <= 74000)
		{
			result = 8;
		}
		else if (bitCount >= 74001 && bitCount <= 150000)
		{
			result = 9;
		}
		else if (bitCount >= 150001 && bitCount <= 300000)
		{
			result = 10;
		}
		else if (bitCount >= 300001 && bitCount <= 600000)
		{
			result = 11;
		}
		else if (bitCount >= 600001 && bitCount <= 1200000)
		{
			result = 12;
		}
		else if (bitCount >= 1200001 && bitCount <= 2400000)
		{
			result = 13;
		}
		else if (bitCount >= 2400001 && bitCount <= 4800000)
		{
			result = 14;
		}
		else if (bitCount >= 4800001 && bitCount <= 9600000)
		{
			result = 15;
		}
		else if (bitCount >= 9600001 && bitCount <= 19200000)
		{
			result = 16;
		}
		else if (bitCount >= 19200001 && bitCount <= 38400000)
		{
			result = 17;
		}
		else if (bitCount >= 38400001 && bitCount <= 68000000)
		{
			result = 18;
		}
		else if (bitCount >= 68000001 && bitCount <= 136000000)
		{
			result = 19;
		}
		else if (bitCount >= 136000001 && bitCount <= 272000000)
		{
			result = 20;
		}
		else if (bitCount >= 272000001 && bitCount <= 536870912)
		{
			result = 21;
		}
		return result;
	}

	/// <summary>
	/// Maps a bit count to one of 16 rows (0 to 15) for ClassThreeRates, using the same band edges
	/// as GetBitRangeIndex up to 4800000.
	/// </summary>
	private static int GetNarrowRangeIndex(int bitCount)
	{
		int result = 0;
		if (bitCount >= 1 && bitCount <= 320)
		{
			result = 0;
		}
		else if (bitCount >= 321 && bitCount <= 576)
		{
			result = 1;
		}
		else if (bitCount >= 577 && bitCount <= 1120)
		{
			result = 2;
		}
		else if (bitCount >= 1121 && bitCount <= 2240)
		{
			result = 3;
		}
		else if (bitCount >= 2241 && bitCount <= 5000)
		{
			result = 4;
		}
		else if (bitCount >= 5001 && bitCount <= 11000)
		{
			result = 5;
		}
		else if (bitCount >= 11001 && bitCount <= 17000)
		{
			result = 6;
		}
		else if (bitCount >= 17001 && bitCount <= 38000)
		{
			result = 7;
		}
		else if (bitCount >= 38001 && bitCount <= 74000)
		{
			result = 8;
		}
		else if (bitCount >= 74001 && bitCount <= 150000)
		{
			result = 9;
		}
		else if (bitCount >= 150001 && bitCount <= 300000)
		{
			result = 10;
		}
		else if (bitCount >= 300001 && bitCount <= 600000)
		{
			result = 11;
		}
		else if (bitCount >= 600001 && bitCount <= 1200000)
		{
			result = 12;
		}
		else if (bitCount >= 1200001 && bitCount <= 2400000)
		{
			result = 13;
		}
		else if (bitCount >= 2400001 && bitCount <= 4800000)
		{
			result = 14;
		}
		else if (bitCount >= 4800001 && bitCount <= 98388608)
		{
			result = 15;
		}
		return result;
	}

	/// <summary>
	/// Gives only even rows, from 0 to 28, across 15 bands. These are the same row numbers that
	/// GetMosRangeIndex gives type 2490 for the same count.
	/// </summary>
	private static int GetEvenRangeIndex(int bitCount)
	{
		int result = 0;
		if (bitCount >= 1 && bitCount <= 320)
		{
			result = 0;
		}
		else if (bitCount >= 321 && bitCount <= 576)
		{
			result = 2;
		}
		else if (bitCount >= 577 && bitCount <= 1120)
		{
			result = 4;
		}
		else if (bitCount >= 1121 && bitCount <= 2240)
		{
			result = 6;
		}
		else if (bitCount >= 2241 && bitCount <= 5000)
		{
			result = 8;
		}
		else if (bitCount >= 5001 && bitCount <= 11000)
		{
			result = 10;
		}
		else if (bitCount >= 11001 && bitCount <= 17000)
		{
			result = 12;
		}
		else if (bitCount >= 17001 && bitCount <= 38000)
		{
			result = 14;
		}
		else if (bitCount >= 38001 && bitCount <= 74000)
		{
			result = 16;
		}
		else if (bitCount >= 74001 && bitCount <= 150000)
		{
			result = 18;
		}
		else if (bitCount >= 150001 && bitCount <= 300000)
		{
			result = 20;
		}
		else if (bitCount >= 300001 && bitCount <= 600000)
		{
			result = 22;
		}
		else if (bitCount >= 600001 && bitCount <= 1200000)
		{
			result = 24;
		}
		else if (bitCount >= 1200001 && bitCount <= 2400000)
		{
			result = 26;
		}
		else if (bitCount >= 2400001 && bitCount <= 4194304)
		{
			// The top band ends at 4194304, which matches the validation limit for this type
			// group. Any count above it matches no band and keeps row 0.
			result = 28;
		}
		return result;
	}

	/// <summary>
	/// Gives odd rows 1 to 29 for bands up to 4800000, then consecutive rows 30 to 36. This mirrors
	/// the rows GetMosRangeIndex gives type 2491, so rows from both helpers line up in
	/// ClassFourRates.
	/// </summary>
	private static int GetOddRangeIndex(int bitCount)
	{
		// If no band matches (a count below 1 or above 536870912), the result stays at 0, which is
		// an even row.
		int result = 0;
		if (bitCount >= 1 && bitCount <= 320)
		{
			result = 1;
		}
		else if (bitCount >= 321 && bitCount <= 576)
		{
			result = 3;
		}
		else if (bitCount >= 577 && bitCount <= 1120)
		{
			result = 5;
		}
		else if (bitCount >= 1121 && bitCount <= 2240)
		{
			result = 7;
		}
		else if (bitCount >= 2241 && bitCount <= 5000)
		{
			result = 9;
		}
		else if (bitCount >= 5001 && bitCount <= 11000)
		{
			result = 11;
		}
		else if (bitCount >= 11001 && bitCount <= 17000)
		{
			result = 13;
		}
		else if (bitCount >= 17001 && bitCount <= 38000)
		{
			result = 15;
		}
		else if (bitCount >= 38001 && bitCount <= 74000)
		{
			result = 17;
		}
		else if (bitCount >= 74001 && bitCount <= 150000)
		{
			result = 19;
		}
		else if (bitCount >= 150001 && bitCount <= 300000)
		{
			result = 21;
		}
		else if (bitCount >= 300001 && bitCount <= 600000)
		{
			result = 23;
		}
		else if (bitCount >= 600001 && bitCount <= 1200000)
		{
			result = 25;
		}
		else if (bitCount >= 1200001 && bitCount <= 2400000)
		{
			result = 27;
		}
		else if (bitCount >= 2400001 && bitCount <= 4800000)
		{
			result = 29;
		}
		else if (bitCount >= 4800001 && bitCount <= 9600000)
		{
			result = 30;
		}
		else if (bitCount >= 9600001 && bitCount <= 19200000)
		{
			result = 31;
		}
		else if (bitCount >= 19200001 && bitCount <= 38400000)
		{
			result = 32;
		}
		else if (bitCount >= 38400001 && bitCount <= 68000000)
		{
			result = 33;
		}
		else if (bitCount >= 68000001 && bitCount <= 136000000)
		{
			result = 34;
		}
		else if (bitCount >= 136000001 && bitCount <= 272000000)
		{
			result = 35;
		}
		else if (bitCount >= 272000001 && bitCount <= 536870912)
		{
			result = 36;
		}
		return result;
	}

	/// <summary>
	/// Calculates one part's failure rate into the ref failureRate parameter. It also writes each
	/// factor it used into outputValues through SetOutputValue under keys 274 to 277, 282 and 283,
	/// so callers can show them. It always returns SuccessCode, and invalid input has to be
	/// rejected by the validators first. There are three paths: mode 0 with parts-count analysis,
	/// mode 0 with detailed analysis, and any non-zero mode.
	/// </summary>
	private static int ComputeFailureRate(int mode, int partId, int partIndex, int[] partKeys, Reading[] partReadings, int defaultIndex, int[] defaultKeys, Reading[] defaultReadings, int outputIndex, int[] outputKeys, ref double failureRate, double[] outputValues)
	{
		int quantity = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 0);
		int deviceClass = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 763);
		int technology = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 1002);
		int quality = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 996);
		int packageType = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 997);
		int pinCount = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 998);
		int transistorCount = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 999);
		double temperature = EmissionFactorCalculator.FindDoubleParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 5);
		// Only mode 0 uses the project's analysis type. Every other mode value takes the
		// fixed-condition path in the else branch.
		if (mode == 0)
		{
			if (StartupManager.GetCurrentProject().IsPartsCountAnalysis)
			{
				// ScaleFactor is applied here, before the value is stored under key 274. The
				// stored value is therefore already scaled, while the detailed branch scales only
				// the final product.
				double rangeFactor = EmissionFactorCalculator.LookupRangeFactor(deviceClass, technology, transistorCount) * EmissionFactorCalculator.ScaleFactor;
				double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(quality);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, rangeFactor);
				// Factors that the parts-count path does not use are written as 1.0, so every
				// output key holds a value and multiplying by them changes nothing.
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 282, 1.0);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 283, 1.0);
				// quantity multiplies the rate as a whole number, so a quantity of 0 gives a
				// failure rate of 0 and 3 gives three times the single-part rate.
				failureRate = rangeFactor * qualityFactor * quantity;
			}
			else
			{
				// This calls the one-argument GetBaseRate overload keyed by deviceClass, not the
				// three-argument table lookup in this file.
				double baseRate = EmissionFactorCalculator.GetBaseRate(deviceClass);
				double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(quality);
				double temperatureFactor = EmissionFactorCalculator.GetTemperatureFactor(technology, temperature);
				// transistorCount is an int here and is widened to double for GetPackageFactor.
				double packageFactor = EmissionFactorCalculator.GetPackageFactor(technology, transistorCount);
				double pinFactor = EmissionFactorCalculator.GetPinFactor(packageType, pinCount);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, baseRate);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, temperatureFactor);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 282, packageFactor);
				EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 283, pinFactor);
				// Example with packageFactor 2, temperatureFactor 0.5, pinFactor 3, baseRate 0.1,
				// qualityFactor 1 and quantity 4: (2*0.5 + 3*0.1) * 1 * ScaleFactor * 4 = 5.2 *
				// ScaleFactor.
				failureRate = (packageFactor * temperatureFactor + pinFactor * baseRate) * qualityFactor * EmissionFactorCalculator.ScaleFactor * quantity;
			}
		}
		else
		{
			// In this mode the temperature read from key 5 is replaced with 35.0, so the user's
			// temperature has no effect on the result.
			temperature = 35.0;
			// With baseRate fixed at 1.0, the pin factor goes into the sum without being scaled,
			// so the sum becomes packageFactor*temperatureFactor + pinFactor.
			double baseRate = 1.0;
			double qualityFactor = EmissionFactorCalculator.LookupQualityConstant(quality);
			double temperatureFactor = EmissionFactorCalculator.GetTemperatureFactor(technology, temperature);
			double packageFactor = EmissionFactorCalculator.GetPackageFactor(technology, transistorCount);
			double pinFactor = EmissionFactorCalculator.GetPinFactor(packageType, pinCount);
			EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, baseRate);
			EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
			EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, temperatureFactor);
			EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 282, packageFactor);
			EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 283, pinFactor);
			// This uses the same formula as the detailed branch, so a change to one branch usually
			// needs the same change in the other.
			failureRate = (packageFactor * temperatureFactor + pinFactor * baseRate) * qualityFactor * EmissionFactorCalculator.ScaleFactor * quantity;
		}
		return EmissionFactorCalculator.SuccessCode;
	}

	/// <summary>
	/// Only technology 2488 uses TemperatureCurve29. Every other technology value, including values
	/// that are not valid, falls back to TemperatureCurve30. The length of the curve's first
	/// dimension is passed as its point count.
	/// </summary>
	private static double GetTemperatureFactor(int technology, double temperature)
	{
		if (technology == 2488)
		{
			return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve29.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve29, temperature);
		}
		return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve30.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve30, temperature);
	}

	/// <summary>
	/// Uses the same 2488 test as GetTemperatureFactor to choose the CurveA or CurveB factors and
	/// values. Both choices share BaseValues43 and pass the same constants, 1 and 1.0.
	/// </summary>
	private static double GetPackageFactor(int technology, double transistorCount)
	{
		if (technology == 2488)
		{
			return EmissionFactorCalculator.InterpolateTable(1, ref EmissionFactorCalculator.BaseValues43, EmissionFactorCalculator.CurveAFactors.Length, ref EmissionFactorCalculator.CurveAFactors, EmissionFactorCalculator.CurveAValues, 1.0, transistorCount);
		}
		return EmissionFactorCalculator.InterpolateTable(1, ref EmissionFactorCalculator.BaseValues43, EmissionFactorCalculator.CurveBFactors.Length, ref EmissionFactorCalculator.CurveBFactors, EmissionFactorCalculator.CurveBValues, 1.0, transistorCount);
	}

	/// <summary>
	/// Builds a list of positions in partKeys, found with IndexOfKey, for the parameters that this
	/// configuration requires.
	/// </summary>
	private static System.Collections.Generic.List<int> GetRequiredParameters(int partIndex, int[] partKeys, Reading[] partReadings)
	{
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
		// When GetPartsCountFlag() is not 1, only a parts-count project adds key 5 and keys 997
		// and 998. A detailed project gets an empty list.
		if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
		{
			if (StartupManager.GetCurrentProject().IsPartsCountAnalysis)
			{
				list.Add(EmissionFactorCalculator.IndexOfKey(partIndex, partKeys, 5));
				list.Add(EmissionFactorCalculator.IndexOfKey(partIndex, partKeys, 997));
				list.Add(EmissionFactorCalculator.IndexOfKey(partIndex, partKeys, 998));
			}
		}
		else
		{
			// When the flag equals 1, keys 5 and 763 are required whatever the project's analysis
			// type.
			list.Add(EmissionFactorCalculator.IndexOfKey(partIndex, partKeys, 5));
			list.Add(EmissionFactorCalculator.IndexOfKey(partIndex, partKeys, 763));
		}
		return list;
	}

	/// <summary>
	/// Follows the same pattern as ValidatePartsSpecification: the first rule broken sets message
	/// and returns InvalidResult. Here the type-specific check is on transistorCount and depends on
	/// technology. Any technology value other than 2488 or 2489 skips that check.
	/// </summary>
	private static int ValidateTransistorCount(int mode, int partId, int partIndex, int[] partKeys, Reading[] partReadings, int defaultIndex, int[] defaultKeys, Reading[] defaultReadings, ref string message)
	{
		int technology = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 1002);
		double temperature = EmissionFactorCalculator.FindDoubleParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 5);
		int transistorCount = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 999);
		int packageType = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 997);
		int pinCount = EmissionFactorCalculator.FindIntParameter(partIndex, partKeys, partReadings, defaultIndex, defaultKeys, defaultReadings, 998);
		// The temperature rule is the same as in ValidatePartsSpecification and is skipped only
		// when the flag equals 1.
		if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
		{
			if (temperature < 25.0 || temperature > 175.0)
			{
				message = Translator.Translate("The temperature must be between 25 and 175 degrees");
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		// In detailed analysis, 2488 needs 1000 to 90000 transistors and 2489 needs 1000 to
		// 220000000, with inclusive bounds.
		if (!StartupManager.GetCurrentProject().IsPartsCountAnalysis && technology == 2488 && (transistorCount < 1000 || transistorCount > 90000))
		{
			message = Translator.Translate("Number of transistors is outside the valid bipolar range of 1000 to 90000");
			return EmissionFactorCalculator.InvalidResult;
		}
		if (!StartupManager.GetCurrentProject().IsPartsCountAnalysis && technology == 2489 && (transistorCount < 1000 || transistorCount > 220000000))
		{
			message = Translator.Translate("Number of transistors is outside the valid MOS range of 1000 to 220000000");
			return EmissionFactorCalculator.InvalidResult;
		}
		// The parts-count limits differ from the detailed ones and are not simply looser. The
		// lower limit is 801 for both technologies. For 2488 the upper limit rises to 95000, so
		// 92000 passes here but fails in detailed mode. For 2489 it falls to 50000000.
		if (StartupManager.GetCurrentProject().IsPartsCountAnalysis && technology == 2488 && (transistorCount < 801 || transistorCount > 95000))
		{
			message = "Number of transistors must be between 801 and 95000 for parts count";
			return EmissionFactorCalculator.InvalidResult;
		}
		if (StartupManager.GetCurrentProject().IsPartsCountAnalysis && technology == 2489 && (transistorCount < 801 || transistorCount > 50000000))
		{
			message = "Number of transistors must be between 801 and 50000000 for parts count";
			return EmissionFactorCalculator.InvalidResult;
		}
		// The pin-count table repeats the one in ValidatePartsSpecification, so a change to a
		// limit has to be made in both places.
		if (packageType == 2477)
		{
			if (pinCount < 4 || pinCount > 100)
			{
				message = "Number of output pins is outside the valid range of 4 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2478)
		{
			if (pinCount < 3 || pinCount > 280)
			{
				message = "Number of output pins is outside the valid range of 3 to 280";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2479)
		{
			if (pinCount < 4 || pinCount > 1500)
			{
				message = "Number of output pins is outside the valid range of 4 to 1500";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2480)
		{
			if (pinCount < 4 || pinCount > 320)
			{
				message = "Number of output pins is outside the valid range of 4 to 320";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2481)
		{
			if (pinCount < 2 || pinCount > 100)
			{
				message = "Number of output pins is outside the valid range of 2 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2482)
		{
			if (pinCount < 4 || pinCount > 100)
			{
				message = "Number of output pins is outside the valid range of 4 to 100";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2483)
		{
			if (pinCount < 3 || pinCount > 280)
			{
				message = "Number of output pins is outside the valid range of 3 to 280";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else if (packageType == 2484)
		{
			if (pinCount < 4 || pinCount > 1500)
			{
				message = "Number of output pins is outside the valid range of 4 to 1500";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		else
		{
			// A package type outside 2477 to 2485 has no pin check and is accepted.
			if (packageType != 2485)
			{
				return EmissionFactorCalculator.SuccessCode;
			}
			if (pinCount < 4 || pinCount > 320)
			{
				message = "Number of output pins is outside the valid range of 4 to 320";
				return EmissionFactorCalculator.InvalidResult;
			}
		}
		// Reached only when every check that applies has passed.
		return EmissionFactorCalculator.SuccessCode;
	}
}
