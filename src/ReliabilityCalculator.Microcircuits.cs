/*
 * Checks microcircuit size inputs against count limits and works out a microcircuit failure rate
 * from factor tables. Inputs are read from key and reading arrays by numeric key through
 * FindIntValue and FindDoubleValue. The ascending limit arrays and FindBand turn a quantity into a
 * row index, and MapCodeToIndex turns a quality code into a column. The Lookup methods use that
 * row and column to read one of several rate tables, chosen by pin type and part type code. The
 * project's ReportShowFooter setting, read through StartupManager, changes which limits are
 * checked, which factors apply and which parameter positions are reported.
 */
using System.Collections.Generic;

internal partial class ReliabilityCalculator
{
    /// <summary>
    /// Upper gate-count limits in ascending order, read by FindBand. Each limit is inclusive: 50
    /// falls in band 1, and 51 to 100 fall in band 2. The last limit, 5000000, is the same as the
    /// largest gate count accepted in the parts-count branch of CalculatePartsCount.
    /// </summary>
    private static readonly int[] GateBandLimits = new int[]
    {
        20, 50, 100, 500, 1000, 2000, 3000, 5000, 7500, 10000, 15000, 20000, 30000,
        60000, 90000, 200000, 400000, 600000, 800000, 950000, 1500000, 2500000,
        3500000, 4500000, 5000000
    };

    /// <summary>
    /// Bit-count bands used by LookupBitRate for type 1976 and by LookupPackageRate for types 1979
    /// and 1981. The final limit, 1048576, is the same as the parts-count bit limit for types 1976,
    /// 1979 and 1981.
    /// </summary>
    private static readonly int[] BitBandLimitsA = new int[]
    {
        320, 576, 1120, 2240, 5000, 11000, 17000, 38000, 74000, 150000, 300000,
        600000, 1048576
    };

    /// <summary>
    /// The longest bit-count band list. Its last limit, 67108864, is the same as the parts-count
    /// limit for the largest memory group. Most bit, package, interface and environment lookups use
    /// it.
    /// </summary>
    private static readonly int[] BitBandLimitsB = new int[]
    {
        320, 576, 1120, 2240, 5000, 11000, 17000, 38000, 74000, 150000, 300000,
        600000, 1200000, 2400000, 4800000, 9600000, 19200000, 38400000, 67108864
    };

    /// <summary>
    /// Bit-count bands used only by LookupPinRate. The last limit, 8388608, is the same as the
    /// parts-count limit for type 2233.
    /// </summary>
    private static readonly int[] BitBandLimitsC = new int[]
    {
        320, 576, 1120, 2240, 5000, 11000, 17000, 38000, 74000, 150000, 300000,
        600000, 1200000, 2400000, 4800000, 8388608
    };

    /// <summary>
    /// Pin-count bands used by LookupThermalRate. A count above 5000 falls back to band 0 in
    /// FindBand.
    /// </summary>
    private static readonly int[] PinBandLimits = new int[]
    {
        20, 50, 100, 500, 1000, 2000, 3000, 4000, 5000
    };

    /// <summary>
    /// Transistor bands for type 1974. They end at 90000, the same as the parts-count limit for
    /// that type.
    /// </summary>
    private static readonly int[] TransistorBandLimitsA = new int[]
    {
        200, 800, 3000, 8000, 20000, 40000, 60000, 80000, 90000
    };

    /// <summary>
    /// Transistor bands for every type other than 1974. They end at 220000000, the same as the
    /// parts-count limit for those types.
    /// </summary>
    private static readonly int[] TransistorBandLimitsB = new int[]
    {
        200, 800, 3000, 8000, 20000, 40000, 60000, 80000, 95000, 200000, 400000,
        600000, 800000, 950000, 2000000, 4000000, 6000000, 8000000, 9500000,
        10000000, 30000000, 50000000, 70000000, 90000000, 110000000, 130000000,
        150000000, 170000000, 190000000, 220000000
    };

    /// <summary>
    /// Checks the size inputs of one part and returns SuccessCode or ErrorCode. On failure the
    /// reason is written to message. When the project's GJB parts-count flag is set and GetFlagAsInt() is
    /// not 1, only the parts-count upper limits are checked, and the method returns before any
    /// stress checks or the CalculateMonolithicStressRate call run.
    /// </summary>
    private static int CalculatePartsCount(int mode, int partType, int count, int[] keys, Reading[] readings, int defaultCount, int[] defaultKeys, Reading[] defaultReadings, ref string message)
    {
        // Starts at 0 and is set only for part types 233, 235 and 236. Part types 234 and 260 pass
        // 0 to CalculateMonolithicStressRate.
        int typeCode = 0;
        // Filled by CalculateMonolithicStressRate through ref. Only a value of exactly 1 lets
        // validation go on.
        int result = 0;
        double rate = 0d;
        // Holds the rounded-up frequency step for part type 260. For any other part type it stays
        // 0.
        double frequencyLimit = 0d;

        // Each input is fetched by its numeric key. Both the part's arrays and the default arrays
        // are passed to every lookup.
        int qualityCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 763);
        int technologyCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 832);
        int packageCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 833);
        int styleCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 839);
        int outputPinType = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 838);
        int outputPinCount = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 840);
        double temperature = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 830);
        double stressValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 54);
        double powerValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 831);

        // These overrides take effect before the stress-rate call, so in mode 1 the read
        // temperature and technology code are ignored. Mode 1 also skips the output-pin check
        // further down.
        if (mode == 1)
        {
            temperature = 35d;
            technologyCode = 1945;
        }

        // In this branch only the upper limits for the part's own type are compared. Nothing later
        // in the method runs, including the stress-rate call.
        if (StartupManager.GetCurrentProject().ReportShowFooter && GetFlagAsInt() != 1)
        {
            if (partType == 234)
            {
                int transistors = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 835);
                if (transistors > 5000)
                {
                    message = "Number of transistors must be between 1 and 5000 for parts count.";
                    return ErrorCode;
                }
            }
            else if (partType == 233)
            {
                int gates = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 834);
                typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 828);
                // Type 1943 is held to 60000 gates. Every other gate type shares the 5000000
                // limit. For example, 70000 gates fails under 1943 but passes under 1944.
                if (typeCode == 1943)
                {
                    if (gates > 60000)
                    {
                        message = "Number of gates must be between 1 and 60000 for parts count.";
                        return ErrorCode;
                    }
                }
                else if (gates > 5000000)
                {
                    message = "Number of gates must be between 1 and 5000000 for parts count.";
                    return ErrorCode;
                }
            }
            else if (partType == 236)
            {
                int bits = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 844);
                typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 843);
                // Bit types not named in these cases pass without any limit check.
                switch (typeCode)
                {
                    case 1976:
                    case 1979:
                    case 1981:
                        if (bits > 1048576)
                        {
                            message = "Number of bits must be between 1 and 1048576 for parts count.";
                            return ErrorCode;
                        }
                        break;
                    case 2233:
                        if (bits > 8388608)
                        {
                            message = "Number of bits must be between 1 and 8388608 for parts count.";
                            return ErrorCode;
                        }
                        break;
                    case 1977:
                    case 1978:
                    case 1980:
                    case 1982:
                    case 1983:
                    case 1984:
                    case 2232:
                        if (bits > 67108864)
                        {
                            message = "Number of bits must be between 1 and 67108864 for parts count.";
                            return ErrorCode;
                        }
                        break;
                }
            }
            else if (partType == 235)
            {
                int transistors = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 835);
                typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 842);
                // Type 1974 is held to 90000 transistors. All other types get 220000000.
                if (typeCode == 1974)
                {
                    if (transistors > 90000)
                    {
                        message = "Number of transistors must be between 1 and 90000 for parts count.";
                        return ErrorCode;
                    }
                }
                else if (transistors > 220000000)
                {
                    message = "Number of transistors must be between 1 and 220000000 for parts count.";
                    return ErrorCode;
                }
            }
            // The parts-count branch reports success here without running
            // CalculateMonolithicStressRate.
            return SuccessCode;
        }

        // In the detailed branch each size is checked with ValidateRangeDouble against a table
        // chosen by part type and type code. When the call reports ErrorCode, the method stops
        // with the message it produced.
        if (partType == 233)
        {
            typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 828);
            int gates = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 834);
            // Only gate types 1943 and 1944 are range-checked. Any other gate type code moves on
            // with no gate check.
            if (typeCode == 1943)
            {
                if (ValidateRangeDouble(0d, 2, ref ReferenceRates, GateCountRatesA.Length, ref GateCountRatesA, 1d, gates, "", "Number of Gates", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
            else if (typeCode == 1944)
            {
                if (ValidateRangeDouble(0d, 2, ref ReferenceRates, GateCountRatesB.Length, ref GateCountRatesB, 1d, gates, "", "Number of Gates", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
        }
        else if (partType == 234)
        {
            int transistors = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 835);
            if (ValidateRangeDouble(0d, 2, ref ReferenceRates, TransistorCountRatesA.Length, ref TransistorCountRatesA, 1d, transistors, "", "Number of Transistors", ref message) == ErrorCode)
            {
                return ErrorCode;
            }
        }
        else if (partType == 235)
        {
            typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 842);
            int transistors = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 835);
            if (typeCode == 1974)
            {
                if (ValidateRangeDouble(0d, 2, ref ReferenceRates, TransistorCountRatesB.Length, ref TransistorCountRatesB, 1d, transistors, "", "Number of Transistors", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
            else if (typeCode == 1975)
            {
                if (ValidateRangeDouble(0d, 2, ref ReferenceRates, TransistorCountRatesC.Length, ref TransistorCountRatesC, 1d, transistors, "", "Number of Transistors", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
        }
        else if (partType == 236)
        {
            typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 843);
            int bits = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 844);
            // Each listed memory type maps to one of seven bit tables, BitCountRatesA to
            // BitCountRatesG. Types that are not listed skip the bit check.
            switch (typeCode)
            {
                case 1976:
                    if (ValidateRangeDouble(0d, 2, ref ReferenceRates, BitCountRatesA.Length, ref BitCountRatesA, 1d, bits, "", "Number of Bits", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                    break;
                case 1977:
                    if (ValidateRangeDouble(0d, 2, ref ReferenceRates, BitCountRatesB.Length, ref BitCountRatesB, 1d, bits, "", "Number of Bits", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                    break;
                case 1979:
                case 1981:
                    if (ValidateRangeDouble(0d, 2, ref ReferenceRates, BitCountRatesC.Length, ref BitCountRatesC, 1d, bits, "", "Number of Bits", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                    break;
                case 1980:
                case 1982:
                    if (ValidateRangeDouble(0d, 2, ref ReferenceRates, BitCountRatesD.Length, ref BitCountRatesD, 1d, bits, "", "Number of Bits", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                    break;
                case 1978:
                    if (ValidateRangeDouble(0d, 2, ref ReferenceRates, BitCountRatesE.Length, ref BitCountRatesE, 1d, bits, "", "Number of Bits", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                    break;
                case 2233:
                    if (ValidateRangeDouble(0d, 2, ref ReferenceRates, BitCountRatesF.Length, ref BitCountRatesF, 1d, bits, "", "Number of Bits", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                    break;
                case 1983:
                case 1984:
                case 2232:
                    if (ValidateRangeDouble(0d, 2, ref ReferenceRates, BitCountRatesG.Length, ref BitCountRatesG, 1d, bits, "", "Number of Bits", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                    break;
            }
        }
        else if (partType == 260)
        {
            int transistors = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 835);
            double frequency = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 852);
            // Rounds the frequency up to the next step of 3, 6, 9 or 12, and uses 13 for anything
            // above 12. For example, 4.5 becomes 6, and zero or a negative value becomes 3. A NaN
            // frequency fails every comparison, so frequencyLimit keeps its initial value of 0.
            if (frequency <= 3d)
            {
                frequencyLimit = 3d;
            }
            else if (frequency <= 6d)
            {
                frequencyLimit = 6d;
            }
            else if (frequency <= 9d)
            {
                frequencyLimit = 9d;
            }
            else if (frequency <= 12d)
            {
                frequencyLimit = 12d;
            }
            else if (frequency > 12d)
            {
                frequencyLimit = 13d;
            }
            // The frequency step and the transistor count are checked together in a single
            // ValidateRangeDouble call.
            if (ValidateRangeDouble(0d, 5, ref FrequencyScaleRates, FrequencyRates.Length, ref FrequencyRates, frequencyLimit, transistors, "Frequency (Ghz)", "Number of Transistors", ref message) == ErrorCode)
            {
                return ErrorCode;
            }
        }

        // Output pin types 1949 to 1957 map to segments 1 to 9 by subtracting 1948; for example,
        // 1951 becomes segment 3. Pin types outside that range, and mode 1, skip this check.
        if (mode != 1 && outputPinType >= 1949 && outputPinType <= 1957)
        {
            double segment = outputPinType - 1948;
            if (ValidateRangeWithSegment(0d, 9, OutputPinRates, Indices12, OutputPinCurves, segment, outputPinCount, "", "Number of Output Pins", ref message) == ErrorCode)
            {
                return ErrorCode;
            }
        }

        // Receives whatever typeCode the part-type branch above left. SuccessCode is passed as one
        // of the arguments.
        CalculateMonolithicStressRate(partType, qualityCode, typeCode, technologyCode, styleCode, packageCode, temperature, powerValue, stressValue, ref rate, SuccessCode, ref message, ref result);
        // Any result other than 1 ends validation with ErrorCode. The message is whatever the
        // stress-rate call left in it.
        if (result != 1)
        {
            return ErrorCode;
        }

        // Memory limits that depend on the bit type run only after CalculateMonolithicStressRate succeeds. Types
        // 2232 and 1984 are limited by read/write cycles rather than bits.
        if (partType == 236)
        {
            typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 843);
            int bits = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 844);
            int cycles = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 845);
            // Each of these three branches returns the table check's result directly. Memory types
            // other than 1982, 1981, 2232 and 1984 fall through to SuccessCode.
            if (typeCode == 1982)
            {
                return ValidateRangeFromTable(RateCurve1.GetLength(0), ref RateCurve1, bits, "Number of Bits", message);
            }
            if (typeCode == 1981)
            {
                return ValidateRangeFromTable(RateCurve0.GetLength(0), ref RateCurve0, bits, "Number of Bits", message);
            }
            if (typeCode == 2232 || typeCode == 1984)
            {
                return ValidateRangeFromTable(FrequencyCurve.GetLength(0), ref FrequencyCurve, cycles, "Number of Read/Write Cycles", message);
            }
        }
        return SuccessCode;
    }

    /// <summary>
    /// The row comes from the gate band of quantity and the column from the quality code. Pin
    /// family and type 1943 together pick one of four tables. For example, 750 gates gives row 4,
    /// because 750 is above 500 and at most 1000.
    /// </summary>
    private static double LookupGateRate(int qualityCode, int typeCode, int pinType, int quantity)
    {
        int row = GetGateBand(quantity);
        int column = MapCodeToIndex(qualityCode);
        if (IsSpecialFamily(pinType) == 1)
        {
            return typeCode == 1943 ? GateRateTableA[row, column] : GateRateTableB[row, column];
        }
        return typeCode == 1943 ? GateRateTableC[row, column] : GateRateTableD[row, column];
    }

    /// <summary>
    /// Type 1976 uses the shorter BitBandLimitsA rows. Every other type uses BitBandLimitsB, in the
    /// table for its pin family.
    /// </summary>
    private static double LookupBitRate(int qualityCode, int typeCode, int pinType, int quantity)
    {
        int column = MapCodeToIndex(qualityCode);
        if (IsSpecialFamily(pinType) == 1)
        {
            if (typeCode == 1976)
            {
                return BitRateTableA[GetBitBandA(quantity), column];
            }
            return BitRateTableB[GetBitBandB(quantity), column];
        }
        if (typeCode == 1976)
        {
            return BitRateTableC[GetBitBandA(quantity), column];
        }
        return BitRateTableD[GetBitBandB(quantity), column];
    }

    /// <summary>
    /// Types 1979 and 1981 read rows from BitBandLimitsA. All other types read from BitBandLimitsB.
    /// Pin family picks between the two table pairs.
    /// </summary>
    private static double LookupPackageRate(int qualityCode, int typeCode, int pinType, int quantity)
    {
        int column = MapCodeToIndex(qualityCode);
        bool useBandA = typeCode == 1979 || typeCode == 1981;
        if (IsSpecialFamily(pinType) == 1)
        {
            if (useBandA)
            {
                return Matrices68[GetBitBandA(quantity), column];
            }
            return Matrices69[GetBitBandB(quantity), column];
        }
        if (useBandA)
        {
            return Matrices70[GetBitBandA(quantity), column];
        }
        return Matrices71[GetBitBandB(quantity), column];
    }

    /// <summary>
    /// Only the pin family picks the table here. Rows always come from BitBandLimitsB.
    /// </summary>
    private static double LookupInterfaceRate(int qualityCode, int typeCode, int pinType, int quantity)
    {
        if (IsSpecialFamily(pinType) == 1)
        {
            return InterfaceRateTableA[GetBitBandB(quantity), MapCodeToIndex(qualityCode)];
        }
        return InterfaceRateTableB[GetBitBandB(quantity), MapCodeToIndex(qualityCode)];
    }

    /// <summary>
    /// Reads a single table for every pin type, with rows from BitBandLimitsC.
    /// </summary>
    private static double LookupPinRate(int qualityCode, int typeCode, int pinType, int quantity)
    {
        return Matrices74[GetBitBandC(quantity), MapCodeToIndex(qualityCode)];
    }

    /// <summary>
    /// As in LookupInterfaceRate, the pin family picks between two tables, and rows come from
    /// BitBandLimitsB.
    /// </summary>
    private static double LookupEnvironmentRate(int qualityCode, int typeCode, int pinType, int quantity)
    {
        if (IsSpecialFamily(pinType) == 1)
        {
            return EnvironmentRateTableA[GetBitBandB(quantity), MapCodeToIndex(qualityCode)];
        }
        return EnvironmentRateTableB[GetBitBandB(quantity), MapCodeToIndex(qualityCode)];
    }

    /// <summary>
    /// Rows come from the pin count rather than a part quantity. A count above 5000 falls back to
    /// row 0.
    /// </summary>
    private static double LookupThermalRate(int qualityCode, int pinType, int pinCount)
    {
        if (IsSpecialFamily(pinType) == 1)
        {
            return Matrices77[GetPinBand(pinCount), MapCodeToIndex(qualityCode)];
        }
        return Matrices78[GetPinBand(pinCount), MapCodeToIndex(qualityCode)];
    }

    /// <summary>
    /// Type 1974 uses the short transistor bands and every other type uses the long list, each in
    /// the table for its pin family.
    /// </summary>
    private static double LookupTransistorRate(int qualityCode, int typeCode, int pinType, int quantity)
    {
        int column = MapCodeToIndex(qualityCode);
        if (IsSpecialFamily(pinType) == 1)
        {
            if (typeCode == 1974)
            {
                return Matrices79[GetTransistorBandA(quantity), column];
            }
            return Matrices80[GetTransistorBandB(quantity), column];
        }
        if (typeCode == 1974)
        {
            return Matrices81[GetTransistorBandA(quantity), column];
        }
        return Matrices82[GetTransistorBandB(quantity), column];
    }

    /// <summary>
    /// Always reads row 0, because this rate has no size band. Type 2234 picks table A or B, and
    /// every other type picks C or D.
    /// </summary>
    private static double LookupInterfaceFixedRate(int qualityCode, int typeCode, int pinType)
    {
        int column = MapCodeToIndex(qualityCode);
        if (IsSpecialFamily(pinType) == 1)
        {
            return typeCode == 2234 ? InterfaceFixedTableA[0, column] : InterfaceFixedTableC[0, column];
        }
        return typeCode == 2234 ? InterfaceFixedTableB[0, column] : InterfaceFixedTableD[0, column];
    }

    /// <summary>
    /// Pin types 1949 through 1953 inclusive return SuccessCode, and every other pin type returns
    /// ErrorCode. All callers compare the result with 1.
    /// </summary>
    private static int IsSpecialFamily(int pinType)
    {
        if (pinType >= 1949 && pinType <= 1953)
        {
            return SuccessCode;
        }
        return ErrorCode;
    }

    /// <summary>
    /// Returns the first index whose limit is at least the value, so the limits must be in
    /// ascending order. Values below 1, and values above the last limit, both return band 0. With
    /// PinBandLimits, 60 gives 2, 50 gives 1, and 6000 gives 0.
    /// </summary>
    private static int FindBand(int value, int[] upperLimits)
    {
        if (value < 1)
        {
            return 0;
        }
        for (int band = 0; band < upperLimits.Length; band++)
        {
            if (value <= upperLimits[band])
            {
                return band;
            }
        }
        return 0;
    }

    private static int GetGateBand(int quantity)
    {
        return FindBand(quantity, GateBandLimits);
    }

    private static int GetBitBandA(int quantity)
    {
        return FindBand(quantity, BitBandLimitsA);
    }

    private static int GetBitBandB(int quantity)
    {
        return FindBand(quantity, BitBandLimitsB);
    }

    private static int GetBitBandC(int quantity)
    {
        return FindBand(quantity, BitBandLimitsC);
    }

    private static int GetPinBand(int quantity)
    {
        return FindBand(quantity, PinBandLimits);
    }

    private static int GetTransistorBandA(int quantity)
    {
        return FindBand(quantity, TransistorBandLimitsA);
    }

    private static int GetTransistorBandB(int quantity)
    {
        return FindBand(quantity, TransistorBandLimitsB);
    }

    /// <summary>
    /// Computes failureRate for the part and writes the factors it used into results under keys 227
    /// (base rate), 228 (environment), 231 (die) and 233 (package). The quantity read from key 0
    /// multiplies the whole product. The method returns SuccessCode on every path.
    /// </summary>
    private static int CalculateMicrocircuitRate(int mode, int partType, int count, int[] keys, Reading[] readings, int defaultCount, int[] defaultKeys, Reading[] defaultReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] results)
    {
        double baseRate;

        int quantity = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 0);
        int environmentCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 893);
        int dieCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 763);
        int methodCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 883);
        int packageCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 884);
        double temperature = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 5);
        double firstValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 869);
        double secondValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 870);
        double thirdValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 54);
        double fourthValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 370);

        // Mode 0 takes the detailed path. Any other mode uses the fixed base rate below, with all
        // multipliers reported as 1.
        if (mode == 0)
        {
            // Method code 2046 selects SuccessCode as the flag handed to ComputeWeightedFraction
            // and AdjustByThreshold. Every other method code hands them ErrorCode.
            int useDefault = methodCode == 2046 ? SuccessCode : ErrorCode;
            double fraction = ComputeWeightedFraction(useDefault, firstValue, secondValue, thirdValue, fourthValue);
            temperature = AdjustByThreshold(useDefault, temperature, secondValue);
            // The weighted fraction and the adjusted temperature are the inputs to the
            // BaseRateCurves lookup, and the result is scaled by ScaleFactor.
            baseRate = LookupStructValue(10, BaseRates, Indices13, BaseRateCurves, fraction, temperature) * ScaleFactor;
            double dieFactor = GetDieFactor(dieCode);
            double environmentFactor = GetEnvironmentFactor(environmentCode);
            double packageFactor = GetPackageFactor(packageCode);
            SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
            SetValueForKey(resultCount, resultKeys, results, 228, environmentFactor);
            SetValueForKey(resultCount, resultKeys, results, 231, dieFactor);
            SetValueForKey(resultCount, resultKeys, results, 233, packageFactor);
            // For example, a base rate of 0.01, die factor 1, environment 0.5, package 2 and
            // quantity 4 gives 0.01 × 1 × 0.5 × 2 × 4 = 0.04. An unknown environment or package
            // code supplies 0 and makes the whole rate 0.
            failureRate = baseRate * dieFactor * environmentFactor * packageFactor * quantity;
            // With the GJB parts-count flag set, the detailed result just computed is overwritten. Only a fixed
            // die factor and the environment factor are used, and the die and package entries are
            // reported as 1.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                baseRate = GetFixedFactor(dieCode) * ScaleFactor;
                environmentFactor = GetEnvironmentFactor(environmentCode);
                SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
                SetValueForKey(resultCount, resultKeys, results, 228, environmentFactor);
                SetValueForKey(resultCount, resultKeys, results, 231, 1d);
                SetValueForKey(resultCount, resultKeys, results, 233, 1d);
                // Only the fixed die factor, environment and quantity remain. For example, with
                // environment code 1777 under this setting the factor is 0.1, so the rate is the
                // base rate × 0.1 × quantity.
                failureRate = baseRate * environmentFactor * quantity;
            }
        }
        else
        {
            // The constant base rate is independent of every input except quantity. For example, a
            // quantity of 3 gives 0.318 × ScaleFactor.
            baseRate = 0.106 * ScaleFactor;
            SetValueForKey(resultCount, resultKeys, results, 227, baseRate);
            SetValueForKey(resultCount, resultKeys, results, 231, 1d);
            SetValueForKey(resultCount, resultKeys, results, 228, 1d);
            SetValueForKey(resultCount, resultKeys, results, 233, 1d);
            failureRate = baseRate * quantity;
        }
        return SuccessCode;
    }

    /// <summary>
    /// The die code is mapped to an index with the same MapCodeToIndex used for quality columns,
    /// then read from DieFactors.
    /// </summary>
    private static double GetDieFactor(int dieCode)
    {
        return DieFactors[MapCodeToIndex(dieCode)];
    }

    /// <summary>
    /// The environment multipliers depend on the GJB parts-count flag. With the flag set, codes 1777 to 1779 all
    /// collapse to 0.1; without it they stay distinct at 0.03, 0.05 and 0.1. Unknown codes return
    /// 0.
    /// </summary>
    private static double GetEnvironmentFactor(int environmentCode)
    {
        // Codes 2229, 1781, 1782 and 1783 return the same values in both branches. Only 1777 and
        // 1778 differ between them.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            switch (environmentCode)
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
                    return 0.5;
                case 1782:
                    return 1d;
                case 1783:
                    return 5d;
                default:
                    return 0d;
            }
        }
        switch (environmentCode)
        {
            case 1777:
            case 1778:
            case 1779:
                return 0.1;
            case 2229:
                return 0.2;
            case 1781:
                return 0.5;
            case 1782:
                return 1d;
            case 1783:
                return 5d;
            default:
                return 0d;
        }
    }

    /// <summary>
    /// Codes 2048 and 2052 share 0.5. Any code not listed returns 0, which zeroes the failure rate
    /// built from this factor.
    /// </summary>
    private static double GetPackageFactor(int packageCode)
    {
        switch (packageCode)
        {
            case 2048:
                return 0.5;
            case 2049:
                return 1.3;
            case 2050:
                return 2d;
            case 2051:
                return 2.4;
            case 2052:
                return 0.5;
            case 2053:
                return 2.5;
            case 2054:
                return 5.5;
            case 2055:
                return 1d;
            default:
                return 0d;
        }
    }

    /// <summary>
    /// Returns the positions of the inputs that apply to the current settings. When GetFlagAsInt()
    /// returns 1, the ids come from CollectMappedIds for key 248 and the two branches below do not
    /// run.
    /// </summary>
    private static List<int> GetParameterCodes(int count, int[] keys, Reading[] readings)
    {
        if (GetFlagAsInt() == 1)
        {
            return CollectMappedIds(248, count, keys, 0);
        }

        List<int> indices = new List<int>();
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // The method code is read from the part's own arrays only. No default arrays are
            // passed here.
            int methodCode = FindIntValue(count, keys, readings, 0, null, null, 883);
            // With method code 2046 neither position is added, so the list comes back empty.
            if (methodCode != 2046)
            {
                indices.Add(IndexOfValue(count, keys, 869));
                indices.Add(IndexOfValue(count, keys, 870));
            }
        }
        else
        {
            // With ReportShowFooter set, seven positions are returned in a fixed order: package,
            // method, temperature, then keys 869, 870, 54 and 370.
            indices.Add(IndexOfValue(count, keys, 884));
            indices.Add(IndexOfValue(count, keys, 883));
            indices.Add(IndexOfValue(count, keys, 5));
            indices.Add(IndexOfValue(count, keys, 869));
            indices.Add(IndexOfValue(count, keys, 870));
            indices.Add(IndexOfValue(count, keys, 54));
            indices.Add(IndexOfValue(count, keys, 370));
        }
        return indices;
    }
}
