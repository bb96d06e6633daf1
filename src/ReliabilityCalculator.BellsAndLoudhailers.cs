/*
 * Computes rates and factor breakdowns for several part styles and checks their inputs. Each
 * Calculate method reads coded and numeric inputs through FindIntValue (and FindDoubleValue where
 * needed), passing both the item's and the parent's readings. It turns each code into a factor
 * with a switch or table lookup, stores each factor under an output key with SetValueForKey, and
 * multiplies them with ScaleFactor and the quantity into result. The project's UseSimplifiedModel
 * flag is read on each call; when set, an environment-indexed table value replaces the base rate
 * and most stored factors are overwritten with 1.0. Validators return ErrorCode or SuccessCode,
 * and the list methods return key positions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal partial class ReliabilityCalculator
{
    /// <summary>
    /// Picks a row of Matrices96 from tableCode and a column from MapCodeToIndex(indexCode). Two
    /// code ranges are handled: 0x8bf–0x8ce (2239–2254) and 2113–2136. Between them every row from
    /// 0 through 33 is used at least once.
    /// </summary>
    private static double LookupTableValue(int tableCode, int indexCode) {
        int code = tableCode;
        switch (code) {
            case 0x8bf:
                return Matrices96[0, MapCodeToIndex(indexCode)];

            case 0x8c0:
                return Matrices96[1, MapCodeToIndex(indexCode)];

            case 0x8c1:
                return Matrices96[8, MapCodeToIndex(indexCode)];

            case 0x8c2:
                return Matrices96[0x15, MapCodeToIndex(indexCode)];

            case 0x8c3:
                return Matrices96[0x16, MapCodeToIndex(indexCode)];

            case 0x8c4:
                return Matrices96[0x17, MapCodeToIndex(indexCode)];

            case 0x8c5:
                return Matrices96[0x18, MapCodeToIndex(indexCode)];

            case 0x8c6:
                return Matrices96[0x19, MapCodeToIndex(indexCode)];

            case 0x8c7:
                return Matrices96[0x1a, MapCodeToIndex(indexCode)];

            case 0x8c8:
                return Matrices96[0x1b, MapCodeToIndex(indexCode)];

            case 0x8c9:
                return Matrices96[0x1c, MapCodeToIndex(indexCode)];

            case 0x8ca:
                return Matrices96[0x1d, MapCodeToIndex(indexCode)];

            case 0x8cb:
                return Matrices96[30, MapCodeToIndex(indexCode)];

            case 0x8cc:
                return Matrices96[0x1f, MapCodeToIndex(indexCode)];

            case 0x8cd:
                return Matrices96[0x20, MapCodeToIndex(indexCode)];

            case 0x8ce:
                return Matrices96[0x21, MapCodeToIndex(indexCode)];

            // Codes 2113 and 2114 both select row 1, the same row as 0x8c0, so three table codes
            // give identical values. Codes 2121 through 2124 have no case and fall through to 0.0.
            case 2113:
                return Matrices96[1, MapCodeToIndex(indexCode)];

            case 2114:
                return Matrices96[1, MapCodeToIndex(indexCode)];

            case 2115:
                return Matrices96[2, MapCodeToIndex(indexCode)];

            case 2116:
                return Matrices96[3, MapCodeToIndex(indexCode)];

            case 2117:
                return Matrices96[4, MapCodeToIndex(indexCode)];

            case 2118:
                return Matrices96[5, MapCodeToIndex(indexCode)];

            case 2119:
                return Matrices96[6, MapCodeToIndex(indexCode)];

            case 2120:
                return Matrices96[7, MapCodeToIndex(indexCode)];

            case 2125:
                return Matrices96[9, MapCodeToIndex(indexCode)];

            case 2126:
                return Matrices96[10, MapCodeToIndex(indexCode)];

            case 2127:
                return Matrices96[11, MapCodeToIndex(indexCode)];

            case 2128:
                return Matrices96[12, MapCodeToIndex(indexCode)];

            case 2129:
                return Matrices96[13, MapCodeToIndex(indexCode)];

            case 2130:
                return Matrices96[14, MapCodeToIndex(indexCode)];

            case 2131:
                return Matrices96[15, MapCodeToIndex(indexCode)];

            case 2132:
                return Matrices96[0x10, MapCodeToIndex(indexCode)];

            case 2133:
                return Matrices96[0x11, MapCodeToIndex(indexCode)];

            case 2134:
                return Matrices96[0x12, MapCodeToIndex(indexCode)];

            case 2135:
                return Matrices96[0x13, MapCodeToIndex(indexCode)];

            case 2136:
                return Matrices96[20, MapCodeToIndex(indexCode)];
        }
        // Any tableCode outside the handled cases yields 0.0, so a caller multiplying by this
        // value gets zero instead of an exception.
        return 0.0;
    }

    /// <summary>
    /// Always returns a new empty list, so callers can add to the result without affecting later
    /// calls.
    /// </summary>
    private static List<int> GetNoInputs(int count, int[] keys, Reading[] readings) {
        return new List<int>();
    }

    /// <summary>
    /// Rejects style and environment combinations before a calculation runs. It returns ErrorCode
    /// with message set for a bad pair, otherwise SuccessCode.
    /// </summary>
    private static int ValidateStyleEnvironment(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message) {
        // When GetFlagAsInt() reports 1, the check is handed to ValidateHybridChild with the same
        // message reference. ErrorCode is then returned regardless of what that call does, and the
        // style and environment checks are skipped.
        if (GetFlagAsInt() == 1) {
            ValidateHybridChild(childId, ref message);
            return ErrorCode;
        }
        int style = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 911);
        int environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        // Style 2127 (key 911) is refused only in environments 1762 and 1764; every other
        // environment passes this check.
        if ((style == 2127) && ((environment == 1762) || (environment == 1764))) {
            message = "This environment is not valid for the melt-break style.";
            return ErrorCode;
        }
        // Styles 2131, 2132 and 2133 share one environment rule: 1758, 1760, 1762 and 1764 are
        // refused. Any other style or environment reaches SuccessCode.
        if (((style == 2131) || (style == 2132)) || (style == 2133)) {
            switch (environment) {
                case 1758:
                case 1760:
                case 1762:
                case 1764:
                    message = "This environment is not valid for the microphone, electric bell or loadhailer styles.";
                    return ErrorCode;
            }
        }
        return SuccessCode;
    }

    /// <summary>
    /// Always returns SuccessCode; the rate is delivered through result, and the factor breakdown
    /// through outputs. Mode 0 runs the factor model, optionally replaced by the simplified model.
    /// Any other mode uses a flat base rate.
    /// </summary>
    private static int CalculateStyleOutput(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs) {
        int environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int quantity = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        int curveType = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 855);
        int dutyCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 851);
        int sizeCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 853);
        int ratioCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 857);
        int countCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 856);
        double ambientTemperature = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
        double collectorVoltage = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 849);
        double frequency = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 852);
        double breakdownVoltage = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 854);
        // In mode 0 the base rate comes from a grid lookup on operating power (key 54) and
        // frequency (key 852). Six multipliers are then applied: style, duty, voltage ratio, size,
        // count and ratio. An unmatched code in any of them returns 0.0 and zeroes the whole
        // result.
        if (mode == 0) {
            // The grid passed here is the same one ValidateOperatingLimits checks with
            // ValidateRangeWithSegment, so inputs that pass validation stay inside that grid.
            double baseRate = LookupStructValue(10, GridValues, GridIndices, GridCurves, operatingPower, frequency) * ScaleFactor;
            double styleFactor = GetStyleFactor(environment);
            double dutyFactor = GetDutyCoefficient(dutyCode);
            // The voltage factor depends on the ratio of collector voltage (key 849) to breakdown
            // voltage (key 854) and on ambient temperature (key 5). Only curve types 0x7d0 and
            // 0x7d1 produce a nonzero value.
            double voltageFactor = InterpolateTableValue(curveType, collectorVoltage, breakdownVoltage, ambientTemperature);
            double sizeFactor = GetSizeFactor(sizeCode);
            double countFactor = GetCountFactor(countCode);
            double ratioFactor = GetRatioFactor(ratioCode);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe3, baseRate);
            SetValueForKey(outputCount, outputKeys, outputs, 228, dutyFactor);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe7, styleFactor);
            SetValueForKey(outputCount, outputKeys, outputs, 0xfd, sizeFactor);
            SetValueForKey(outputCount, outputKeys, outputs, 230, voltageFactor);
            SetValueForKey(outputCount, outputKeys, outputs, 0x100, countFactor);
            SetValueForKey(outputCount, outputKeys, outputs, 0x101, ratioFactor);
            // The product is split over two statements; the quantity is an int and is converted to
            // double for the final multiplication.
            result = (((baseRate * styleFactor) * dutyFactor) * sizeFactor) * voltageFactor;
            result = ((result * countFactor) * ratioFactor) * quantity;
            // The full model has already run and written its outputs; this branch overwrites the
            // same keys. The base-rate key 0xe3 and duty key 228 get new values and the other five
            // factors are set to 1.0. Running it after the full model is what leaves the outputs
            // in the simplified form. Example: with duty code 1781 (0.4 here) and quantity 3,
            // result = GetBaseLossValue(...) × ScaleFactor × 0.4 × 3.
            if (StartupManager.GetCurrentProject().UseSimplifiedModel) {
                baseRate = GetBaseLossValue(environment, curveType) * ScaleFactor;
                dutyFactor = GetDutyCoefficient(dutyCode);
                SetValueForKey(outputCount, outputKeys, outputs, 0xe3, baseRate);
                SetValueForKey(outputCount, outputKeys, outputs, 228, dutyFactor);
                SetValueForKey(outputCount, outputKeys, outputs, 0xe7, 1.0);
                SetValueForKey(outputCount, outputKeys, outputs, 0xfd, 1.0);
                SetValueForKey(outputCount, outputKeys, outputs, 230, 1.0);
                SetValueForKey(outputCount, outputKeys, outputs, 0x100, 1.0);
                SetValueForKey(outputCount, outputKeys, outputs, 0x101, 1.0);
                result = (baseRate * dutyFactor) * quantity;
            }
        } else {
            // For any mode other than 0, a fixed 0.302 × ScaleFactor per item is used and all
            // other factors are recorded as 1.0. Example: quantity 4 gives 1.208 × ScaleFactor.
            double baseRate = 0.302 * ScaleFactor;
            SetValueForKey(outputCount, outputKeys, outputs, 0xe3, baseRate);
            SetValueForKey(outputCount, outputKeys, outputs, 228, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe7, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 0xfd, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 230, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 0x100, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 0x101, 1.0);
            result = baseRate * quantity;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Returns StyleFactors at MapCodeToIndex(code); an index outside the array throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static double GetStyleFactor(int code) {
        return StyleFactors[MapCodeToIndex(code)];
    }

    /// <summary>
    /// The two models agree on 2229 (0.2), 1782 (1.0) and 1783 (5.0) but differ elsewhere. In the
    /// full model 1777, 1778 and 1779 give 0.03, 0.05 and 0.1 and 1781 gives 0.5; the simplified
    /// model gives 0.1 for all three and 0.4 for 1781. Code 1780 and any other code give 0.0 in
    /// both.
    /// </summary>
    private static double GetDutyCoefficient(int code) {
        if (!StartupManager.GetCurrentProject().UseSimplifiedModel) {
            switch (code) {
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
                    return 1.0;

                case 1783:
                    return 5.0;
            }
            return 0.0;
        }
        switch (code) {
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
        return 0.0;
    }

    /// <summary>
    /// The ratio is formed before the curve type is checked, so it is computed even when the result
    /// is 0.0. Curve 0x7d0 uses Matrices98 with the primary axes and 0x7d1 uses Matrices101 with
    /// the secondary axes. Both use the same 4 and 11 size arguments.
    /// </summary>
    private static double InterpolateTableValue(int curveType, double numerator, double denominator, double temperature) {
        double ratio = numerator / denominator;
        if (curveType == 0x7d0) {
            return LookupTable2D(4, ref PrimaryAxisA, 11, ref PrimaryAxisB, Matrices98, ratio, temperature);
        }
        if (curveType == 0x7d1) {
            return LookupTable2D(4, ref SecondaryAxisA, 11, ref SecondaryAxisB, Matrices101, ratio, temperature);
        }
        return 0.0;
    }

    /// <summary>
    /// Size codes 0x7d2 through 0x7da map to fixed multipliers. 0x7d4 is the neutral 1.0, and the
    /// codes after it rise in steps of 0.43 up to 3.15 at 0x7d9. 0x7d2 gives 6.0, 0x7d3 gives 0.66
    /// and 0x7da gives 4.7. Any other code gives 0.0.
    /// </summary>
    private static double GetSizeFactor(int code) {
        switch (code) {
            case 0x7d2:
                return 6.0;

            case 0x7d3:
                return 0.66;

            case 0x7d4:
                return 1.0;

            case 0x7d5:
                return 1.43;

            case 0x7d6:
                return 1.86;

            case 0x7d7:
                return 2.29;

            case 0x7d8:
                return 2.72;

            case 0x7d9:
                return 3.15;

            case 0x7da:
                return 4.7;
        }
        return 0.0;
    }

    /// <summary>
    /// Count codes 0x7db, 0x7dc and 0x7dd double each step: 1.0, 2.0, 4.0. Unknown codes give 0.0.
    /// </summary>
    private static double GetCountFactor(int code) {
        switch (code) {
            case 0x7db:
                return 1.0;

            case 0x7dc:
                return 2.0;

            case 0x7dd:
                return 4.0;
        }
        return 0.0;
    }

    /// <summary>
    /// Ratio codes 0x7de through 0x7e1 give 2.0, 1.0, 0.5 and 0.3 in that order; unknown codes give
    /// 0.0.
    /// </summary>
    private static double GetRatioFactor(int code) {
        switch (code) {
            case 0x7de:
                return 2.0;

            case 0x7df:
                return 1.0;

            case 0x7e0:
                return 0.5;

            case 0x7e1:
                return 0.3;
        }
        return 0.0;
    }

    /// <summary>
    /// Returns positions in keys, found by IndexOfValue, rather than the key numbers themselves.
    /// </summary>
    private static List<int> GetRequiredParameters(int count, int[] keys, Reading[] readings) {
        List<int> list = new List<int>();
        // When the flag is not 1, the list is empty in the full model. In the simplified model it
        // holds the positions of curve type, size, ratio, count, temperature, power, collector
        // voltage, frequency and breakdown voltage, in that order.
        if (GetFlagAsInt() != 1) {
            if (StartupManager.GetCurrentProject().UseSimplifiedModel) {
                list.Add(IndexOfValue(count, keys, 855));
                list.Add(IndexOfValue(count, keys, 853));
                list.Add(IndexOfValue(count, keys, 857));
                list.Add(IndexOfValue(count, keys, 856));
                list.Add(IndexOfValue(count, keys, 5));
                list.Add(IndexOfValue(count, keys, 54));
                list.Add(IndexOfValue(count, keys, 849));
                list.Add(IndexOfValue(count, keys, 852));
                list.Add(IndexOfValue(count, keys, 854));
            }
            return list;
        }
        // When the flag is 1, the list comes from CollectMappedIds with selector 0xef instead.
        return CollectMappedIds(0xef, count, keys, 0);
    }

    /// <summary>
    /// The limits are enforced only in the full model; under UseSimplifiedModel this always returns
    /// SuccessCode. The checks run in order and stop at the first failure, so message describes
    /// only that one.
    /// </summary>
    private static int ValidateOperatingLimits(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message) {
        if (!StartupManager.GetCurrentProject().UseSimplifiedModel) {
            double ambientTemperature = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
            double collectorVoltage = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 849);
            double breakdownVoltage = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 854);
            double operatingPower = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
            double frequency = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 852);
            // The 0.0 and 10 arguments match the 10 used by the grid lookup in
            // CalculateStyleOutput. Power and frequency are checked against the same grid, and the
            // two labels name them in the message.
            if (ValidateRangeWithSegment(0.0, 10, GridValues, GridIndices, GridCurves, operatingPower, frequency, "Operating Power (W)", "Frequency (GHz)", ref message) == ErrorCode) {
                return ErrorCode;
            }
            // Example: 12 V over a 20 V breakdown gives 0.6 and fails; 11 V gives exactly 0.55 and
            // passes, since only values above 0.55 are refused.
            if ((collectorVoltage / breakdownVoltage) > 0.55) {
                message = "Ratio (Vce / BVces) must be <= 0.55";
                return ErrorCode;
            }
            // Exactly 100.0 is accepted; only higher temperatures fail.
            if (ambientTemperature > 100.0) {
                message = "The ambient temperature must be <= 100 degC.";
                return ErrorCode;
            }
        }
        return SuccessCode;
    }

    /// <summary>
    /// Reads a single 19-value row by MapCodeToIndex(environment). A column index outside 0–18
    /// makes the array access throw IndexOutOfRangeException. The array is built on every call.
    /// </summary>
    private static double GetBaseLossValue(int environment, int curveType) {
        double[,] values = new double[,] { {0.604,0.724,1.207,3.018,3.32,6.64,4.527,3.018,2.113,4.708,8.45,9.054,14.486,4.527,7.243,10.261,0.362,16.901,9.054} };
        return values[0, MapCodeToIndex(environment)];
    }

    /// <summary>
    /// Unlike the style path, every mode computes and writes the full factor breakdown. Mode 1 then
    /// zeroes only result, so the outputs still hold the factors.
    /// </summary>
    private static int CalculateBellOutput(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs) {
        int quantity = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        int environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int sizeCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 913);
        int heightCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 914);
        int widthCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 915);
        int depthCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 916);
        double baseRate = 0.0;
        // Size codes 2142 through 2147 give rising base rates from 0.1283 to 0.247. An unmatched
        // code leaves baseRate at 0.0, so result becomes zero but the call still succeeds.
        switch (sizeCode) {
            case 2142:
                baseRate = 0.1283;
                break;

            case 2143:
                baseRate = 0.138;
                break;

            case 2144:
                baseRate = 0.1582;
                break;

            case 2145:
                baseRate = 0.1793;
                break;

            case 2146:
                baseRate = 0.2012;
                break;

            case 2147:
                baseRate = 0.247;
                break;
        }
        baseRate *= ScaleFactor;
        double shapeFactor = GetShapeFactor(environment);
        double heightFactor = GetHeightFactor(heightCode);
        double widthFactor = GetWidthFactor(widthCode);
        double depthFactor = GetDepthFactor(depthCode);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe3, baseRate);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe7, shapeFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 0x104, heightFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 0x105, widthFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 0x106, depthFactor);
        // Example: size 2144 (0.1582), height 2149 (2.1), width 2150 (1.0), depth 2153 (2.4) and
        // quantity 2 give 0.1582 × 2.1 × 2.4 × 2 ≈ 1.595. That figure is then multiplied by
        // ScaleFactor and the shape factor.
        result = ((((baseRate * shapeFactor) * heightFactor) * widthFactor) * depthFactor) * quantity;
        if (mode == 1) {
            result = 0.0;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Returns ShapeFactors at MapCodeToIndex(code), the same indexing used by the other
    /// environment factor lookups.
    /// </summary>
    private static double GetShapeFactor(int code) {
        return ShapeFactors[MapCodeToIndex(code)];
    }

    /// <summary>
    /// Height 2148 is neutral (1.0) and 2149 multiplies by 2.1; anything else gives 0.0.
    /// </summary>
    private static double GetHeightFactor(int code) {
        switch (code) {
            case 2148:
                return 1.0;

            case 2149:
                return 2.1;
        }
        return 0.0;
    }

    /// <summary>
    /// Width 2150 is neutral (1.0) and 2151 multiplies by 2.1; anything else gives 0.0.
    /// </summary>
    private static double GetWidthFactor(int code) {
        switch (code) {
            case 2150:
                return 1.0;

            case 2151:
                return 2.1;
        }
        return 0.0;
    }

    /// <summary>
    /// Depth 2152 gives 1.0, 2153 gives 2.4 and 2154 gives 1.1; anything else gives 0.0.
    /// </summary>
    private static double GetDepthFactor(int code) {
        switch (code) {
            case 2152:
                return 1.0;

            case 2153:
                return 2.4;

            case 2154:
                return 1.1;
        }
        return 0.0;
    }

    /// <summary>
    /// Always returns a new empty list.
    /// </summary>
    private static List<int> GetNoOptions(int count, int[] keys, Reading[] readings) {
        return new List<int>();
    }

    /// <summary>
    /// Only the hybrid check applies. With the flag at 1, ValidateHybridChild is called and
    /// ErrorCode returned; otherwise SuccessCode.
    /// </summary>
    private static int ValidateEnvironmentOnly(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message) {
        if (GetFlagAsInt() == 1) {
            ValidateHybridChild(childId, ref message);
            return ErrorCode;
        }
        return SuccessCode;
    }

    /// <summary>
    /// The full model is computed first and, under UseSimplifiedModel, overwritten. Mode 1 then
    /// zeroes result after either model, leaving the outputs written.
    /// </summary>
    private static int CalculateLoadhailerOutput(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs) {
        int quantity = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        int environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int levelCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 907);
        int typeCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 906);
        double frequency = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 908);
        double baseRate = 0.0;
        // Type codes 2110, 2111 and 2112 select base rates 0.0713, 0.0528 and 0.111. The same
        // three codes select rows 0–2 in GetMeltBreakLoss. Any other type leaves 0.0.
        switch (typeCode) {
            case 2110:
                baseRate = 0.0713;
                break;

            case 2111:
                baseRate = 0.0528;
                break;

            case 2112:
                baseRate = 0.111;
                break;
        }
        baseRate *= ScaleFactor;
        double pulseFactor = GetPulseFactor(environment);
        double levelFactor = GetLevelFactor(levelCode);
        // Frequency comes from key 908, the same key ValidateFrequencyLimit caps at 60.0.
        double powerCurveFactor = ApplyPowerCurve(frequency);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe3, baseRate);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe7, pulseFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 228, levelFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 0x103, powerCurveFactor);
        result = (((baseRate * pulseFactor) * levelFactor) * powerCurveFactor) * quantity;
        // The simplified branch rewrites base rate, level factor, and the pulse and power-curve
        // keys (the latter two set to 1.0). Example: quantity 2 and level 1773 (0.4) give
        // GetMeltBreakLoss(...) × ScaleFactor × 0.8.
        if (StartupManager.GetCurrentProject().UseSimplifiedModel) {
            baseRate = GetMeltBreakLoss(environment, typeCode) * ScaleFactor;
            levelFactor = GetLevelFactor(levelCode);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe3, baseRate);
            SetValueForKey(outputCount, outputKeys, outputs, 228, levelFactor);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe7, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 0x103, 1.0);
            result = (baseRate * levelFactor) * quantity;
        }
        if (mode == 1) {
            result = 0.0;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Returns PulseFactors at MapCodeToIndex(code); an out-of-range index throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static double GetPulseFactor(int code) {
        return PulseFactors[MapCodeToIndex(code)];
    }

    /// <summary>
    /// In either model 1783 gives 5.0, 1780 gives 1.0 and 1773 gives 0.4; any other code gives 0.0.
    /// </summary>
    private static double GetLevelFactor(int code) {
        if (!StartupManager.GetCurrentProject().UseSimplifiedModel) {
            switch (code) {
                case 1783:
                    return 5.0;

                case 1780:
                    return 1.0;

                case 1773:
                    return 0.4;
            }
            return 0.0;
        }
        switch (code) {
            case 1783:
                return 5.0;

            case 1780:
                return 1.0;

            case 1773:
                return 0.4;
        }
        return 0.0;
    }

    /// <summary>
    /// At or below the threshold the factor is fixed at 0.9; above it the factor is 1.3 ×
    /// frequency^0.23. Example: frequency 1.0 gives 1.3 and 32 gives about 2.885.
    /// </summary>
    private static double ApplyPowerCurve(double frequency) {
        // 0.2f widened to double is slightly above 0.2, so a frequency of exactly 0.2 takes the
        // 0.9 branch. The curve at 0.2 would give about 0.902, so the two branches nearly meet
        // there.
        if (frequency <= 0.2f) {
            return 0.9;
        }
        return (1.3 * Math.Pow(frequency, 0.23));
    }

    /// <summary>
    /// Returns the position of frequency key 908 only in the simplified model; otherwise the list
    /// is empty.
    /// </summary>
    private static List<int> GetFrequencyDependencies(int count, int[] keys, Reading[] readings) {
        List<int> list = new List<int>();
        if (StartupManager.GetCurrentProject().UseSimplifiedModel) {
            list.Add(IndexOfValue(count, keys, 908));
        }
        return list;
    }

    /// <summary>
    /// With the flag at 1, the hybrid check runs and ErrorCode is returned without reading
    /// frequency.
    /// </summary>
    private static int ValidateFrequencyLimit(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message) {
        if (GetFlagAsInt() == 1) {
            ValidateHybridChild(childId, ref message);
            return ErrorCode;
        }
        double frequency = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 908);
        // Exactly 60.0 passes; only larger values are refused.
        if (frequency > 60.0) {
            message = "The Frequency (MHz) must be <= 60.0 .";
            return ErrorCode;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Three rows of 19 environment columns, one row per type code 2110, 2111 and 2112. An unknown
    /// type gives 0.0. Environment is mapped through MapCodeToIndex, and a column outside 0–18
    /// throws IndexOutOfRangeException.
    /// </summary>
    private static double GetMeltBreakLoss(int environment, int typeCode) {
        double[,] values = new double[,] { { 0.12,0.15,0.18,0.43,0.49,1.47,0.98,0.61,0.37,0.86,1.72,1.84,2.94,1.23,2.21,2.33,0.1,3.92,1.84 }, { 0.09,0.11,0.14,0.32,0.36,1.09,0.73,0.45,0.27,0.64,1.27,1.36,2.18,0.91,1.63,1.73,0.07,2.91,1.36 }, { 0.19,0.23,0.29,0.67,0.76,2.29,1.53,0.95,0.57,1.34,2.67,2.86,4.58,1.91,3.44,3.63,0.15,6.11,2.86 } };
        switch (typeCode) {
            case 2110:
                return values[0, MapCodeToIndex(environment)];

            case 2111:
                return values[1, MapCodeToIndex(environment)];

            case 2112:
                return values[2, MapCodeToIndex(environment)];
        }
        return 0.0;
    }

    /// <summary>
    /// Input keys 0x37e, 0x376, 0x375 and 0x377 are 894, 886, 885 and 887. The last three are the
    /// keys GetConditionalInputs and ValidateTemperatureLimit read for temperature mode, supply
    /// code and supply count.
    /// </summary>
    private static int CalculateGenericOutput(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs) {
        int quantity = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        int environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int qualityCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0x37e);
        int temperatureMode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0x376);
        int supplyCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0x375);
        int supplyCount = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0x377);
        double ambientTemperature = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double thermalResistance = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 831);
        double power = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0x36);
        // result holds the base rate first, is written to key 0xe3, and is then multiplied in
        // place by the factors and the quantity.
        result = 0.0104 * ScaleFactor;
        double cycleFactor = GetCycleFactor(environment);
        double pulseFactor = GetPulseCoefficient(qualityCode);
        double junctionFactor = CalculateJunctionRise(temperatureMode, supplyCode, ambientTemperature, thermalResistance, power);
        double supplyFactor = GetSupplyFactor(supplyCode, supplyCount);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe3, result);
        SetValueForKey(outputCount, outputKeys, outputs, 228, pulseFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe7, cycleFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe6, junctionFactor);
        SetValueForKey(outputCount, outputKeys, outputs, 0xe9, supplyFactor);
        // The junction factor is stored under key 0xe6 (230) and the supply factor under 0xe9
        // (233). A zero from an unmatched supply or quality code zeroes the rate.
        result = (((result * cycleFactor) * pulseFactor) * junctionFactor) * supplyFactor;
        result *= quantity;
        // The simplified model takes its base from GetThermalResistance, chosen by environment,
        // supply code and supply count. Only the quality factor is kept; cycle, junction and
        // supply are written as 1.0.
        if (StartupManager.GetCurrentProject().UseSimplifiedModel) {
            result = GetThermalResistance(environment, supplyCode, supplyCount) * ScaleFactor;
            pulseFactor = GetPulseCoefficient(qualityCode);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe3, result);
            SetValueForKey(outputCount, outputKeys, outputs, 228, pulseFactor);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe7, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe6, 1.0);
            SetValueForKey(outputCount, outputKeys, outputs, 0xe9, 1.0);
            result = (result * pulseFactor) * quantity;
        }
        // Mode 1 zeroes only result; the outputs written above stay in place.
        if (mode == 1) {
            result = 0.0;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Returns CycleFactors at MapCodeToIndex(code); an out-of-range index throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static double GetCycleFactor(int code) {
        return CycleFactors[MapCodeToIndex(code)];
    }

    /// <summary>
    /// The full model gives 0.05, 0.08 and 0.15 for 1777, 1778 and 1779; the simplified model gives
    /// 0.15 for all three. Both give 0.3 for 2229, 0.6 for 1781, 1.0 for 1782 and 5.0 for 1783, and
    /// 0.0 for anything else.
    /// </summary>
    private static double GetPulseCoefficient(int code) {
        if (!StartupManager.GetCurrentProject().UseSimplifiedModel) {
            switch (code) {
                case 2229:
                    return 0.3;

                case 1777:
                    return 0.05;

                case 1778:
                    return 0.08;

                case 1779:
                    return 0.15;

                case 1781:
                    return 0.6;

                case 1782:
                    return 1.0;

                case 1783:
                    return 5.0;
            }
            return 0.0;
        }
        switch (code) {
            case 1777:
            case 1778:
            case 1779:
                return 0.15;

            case 2229:
                return 0.3;

            case 1781:
                return 0.6;

            case 1782:
                return 1.0;

            case 1783:
                return 5.0;
        }
        return 0.0;
    }

    /// <summary>
    /// The temperature used here is computed the same way in ValidateTemperatureLimit. Changing one
    /// without the other lets accepted inputs produce a different temperature than the one checked.
    /// </summary>
    private static double CalculateJunctionRise(int temperatureMode, int supplyCode, double ambientTemperature, double thermalResistance, double power) {
        double temperature;
        // Mode 2057 uses ambient directly; any other mode adds thermal resistance × power.
        // Example: 25 + 20 × 1.5 = 55.
        if (temperatureMode == 2057) {
            temperature = ambientTemperature;
        } else {
            temperature = ambientTemperature + (thermalResistance * power);
        }
        // Supply codes 2058, 2059 and 2231 use the lookup with arguments 0x15 (21) and 1.0; every
        // other supply uses 0x13 (19) and 2.0. The temperature limit in ValidateTemperatureLimit
        // follows the same split.
        if (((supplyCode != 2058) && (supplyCode != 2059)) && (supplyCode != 2231)) {
            return LookupTable2D(2, ref ThirdAxisA, 0x13, ref ThirdAxisB, Matrices104, 2.0, temperature);
        }
        return LookupTable2D(2, ref ThirdAxisA, 0x15, ref ThirdAxisB, Matrices104, 1.0, temperature);
    }

    /// <summary>
    /// Fixed multipliers per supply code; only 2063 depends on supplyCount. Unknown codes give 0.0.
    /// </summary>
    private static double GetSupplyFactor(int supplyCode, int supplyCount) {
        switch (supplyCode) {
            case 2231:
                return 1.7;

            case 2058:
                return 0.2;

            case 2059:
                return 1.0;

            case 2060:
                return 5.3;

            case 2061:
                return 1.3;

            case 2062:
                return 5.0;

            // Grows by 0.4 per unit. Example: supplyCount 3 gives 1.6 + 1.2 = 2.8; a count of 0
            // gives 1.6.
            case 2063:
                return (1.6 + (0.4 * supplyCount));
        }
        return 0.0;
    }

    /// <summary>
    /// Both values are read from the item's own readings only: the parent count is 0 and the parent
    /// arrays are null.
    /// </summary>
    private static List<int> GetConditionalInputs(int count, int[] keys, Reading[] readings) {
        List<int> list = new List<int>();
        if (!StartupManager.GetCurrentProject().UseSimplifiedModel) {
            int supplyCode = FindIntValue(count, keys, readings, 0, null, null, 885);
            int temperatureMode = FindIntValue(count, keys, readings, 0, null, null, 886);
            // Supply count (key 887) is listed whenever the supply code is not 2063. 2063 is the
            // one code where GetSupplyFactor uses the count.
            if (supplyCode != 2063) {
                list.Add(IndexOfValue(count, keys, 887));
            }
            // Thermal resistance (831) and power (54) are listed unless the temperature mode is
            // 2056.
            if (temperatureMode != 2056) {
                list.Add(IndexOfValue(count, keys, 831));
                list.Add(IndexOfValue(count, keys, 54));
            }
            return list;
        }
        // In the simplified model the temperature mode, ambient temperature, thermal resistance
        // and power positions are always returned, in that order.
        list.Add(IndexOfValue(count, keys, 886));
        list.Add(IndexOfValue(count, keys, 5));
        list.Add(IndexOfValue(count, keys, 831));
        list.Add(IndexOfValue(count, keys, 54));
        return list;
    }

    /// <summary>
    /// Checks the same computed temperature that CalculateJunctionRise feeds into its lookup, and
    /// only in the full model.
    /// </summary>
    private static int ValidateTemperatureLimit(int mode, int childId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message) {
        if (GetFlagAsInt() == 1) {
            ValidateHybridChild(childId, ref message);
            return ErrorCode;
        }
        // Under UseSimplifiedModel this block is skipped and SuccessCode is returned, since that
        // model does not use the temperature lookup.
        if (!StartupManager.GetCurrentProject().UseSimplifiedModel) {
            int temperatureMode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 886);
            int supplyCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 885);
            double ambientTemperature = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
            double thermalResistance = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 831);
            double power = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
            double temperature;
            if (temperatureMode == 2057) {
                temperature = ambientTemperature;
            } else {
                temperature = ambientTemperature + (thermalResistance * power);
            }
            // For supplies other than 2058, 2059 and 2231 the accepted range is 0 to 90 inclusive.
            // Example: 25 + 20 × 4 = 105 fails here.
            if ((supplyCode != 2058) && (supplyCode != 2059) && (supplyCode != 2231)) {
                if (!(temperature > 90.0) && !(temperature < 0.0)) {
                    return SuccessCode;
                }
                message = "The calculated temperature must be between 0 and 90 degC";
                return ErrorCode;
            }
            // For supplies 2058, 2059 and 2231 the range widens to 0 to 100 inclusive, so a
            // computed 95 passes here but would fail the branch above.
            if (temperature > 100.0 || temperature < 0.0) {
                message = "The calculated temperature must be between 0 and 100 degC";
                return ErrorCode;
            }
        }
        return SuccessCode;
    }

    /// <summary>
    /// Sixteen rows of 19 environment columns, chosen by supply code and, for 2063, by supply
    /// count. The array is built on every call.
    /// </summary>
    private static double GetThermalResistance(int environment, int supplyCode, int supplyCount) {
        double[,] values = new double[,] { 
            { 0.0054, 0.007, 0.015, 0.025, 0.04, 0.13, 0.033, 0.038, 0.018, 0.052, 0.218, 0.086, 0.213, 0.061, 0.16, 0.184, 0.005, 0.367, 0.23 }, 
            { 0.046, 0.06, 0.128, 0.213, 0.338, 1.101, 0.284, 0.324, 0.156, 0.446, 1.856, 0.728, 1.81, 0.52, 1.358, 1.561, 0.046, 3.121, 1.951 }, 
            { 0.027, 0.035, 0.075, 0.125, 0.199, 0.648, 0.167, 0.19, 0.092, 0.262, 1.092, 0.428, 1.065, 0.306, 0.799, 0.918, 0.027, 1.836, 1.148 }, 
            { 0.113, 0.147, 0.306, 0.51, 0.537, 2.516, 0.68, 0.764, 0.374, 1.053, 4.158, 1.682, 4.056, 1.202, 3.042, 3.605, 0.113, 7.209, 4.506 }, 
            { 0.054, 0.071, 0.147, 0.245, 0.376, 1.211, 0.327, 0.368, 0.18, 0.507, 2.002, 0.81, 1.953, 0.579, 1.465, 1.736, 0.054, 3.471, 2.17 }, 
            { 0.084, 0.109, 0.227, 0.378, 0.579, 1.864, 0.503, 0.566, 0.277, 0.78, 3.08, 1.246, 3.005, 0.89, 2.254, 2.67, 0.084, 5.34, 3.338 }, 
            { 0.042, 0.054, 0.113, 0.189, 0.289, 0.932, 0.252, 0.283, 0.138, 0.39, 1.54, 0.623, 1.502, 0.445, 1.127, 1.335, 0.042, 2.67, 1.669 }, 
            { 0.1, 0.13, 0.272, 0.453, 0.694, 2.236, 0.604, 0.679, 0.332, 0.936, 3.696, 1.495, 3.606, 1.068, 2.704, 3.204, 0.1, 6.408, 4.005 }, 
            { 0.117, 0.152, 0.317, 0.529, 0.81, 2.609, 0.705, 0.793, 0.388, 1.093, 4.312, 1.745, 4.207, 1.246, 3.155, 3.738, 0.117, 7.476, 4.673 }, 
            { 0.134, 0.174, 0.362, 0.604, 0.926, 2.982, 0.805, 0.906, 0.443, 1.249, 4.928, 1.994, 4.808, 1.424, 3.606, 4.272, 0.134, 8.545, 5.34 }, 
            { 0.15, 0.196, 0.408, 0.68, 1.041, 3.355, 0.906, 1.019, 0.498, 1.405, 5.544, 2.243, 5.409, 1.602, 4.056, 4.806, 0.15, 9.613, 6.008 }, 
            { 0.167, 0.217, 0.453, 0.755, 1.157, 3.727, 1.007, 1.132, 0.554, 1.561, 6.16, 2.492, 6.01, 1.78, 4.507, 5.34, 0.167, 10.681, 6.675 }, 
            { 0.184, 0.239, 0.498, 0.831, 1.273, 4.1, 1.107, 1.246, 0.609, 1.717, 6.776, 2.741, 6.611, 1.958, 4.958, 5.874, 0.184, 11.749, 7.343 }, 
            { 0.201, 0.261, 0.544, 0.906, 1.388, 4.473, 1.208, 1.359, 0.664, 1.873, 7.392, 2.991, 7.212, 2.136, 5.409, 6.408, 0.201, 12.817, 8.01 }, 
            { 0.217, 0.283, 0.589, 0.982, 1.504, 4.845, 1.309, 1.472, 0.72, 2.029, 8.008, 3.24, 7.813, 2.314, 5.859, 6.942, 0.217, 13.885, 8.678 }, 
            { 0.234, 0.304, 0.634, 1.057, 1.62, 5.218, 1.409, 1.585, 0.775, 2.185, 8.624, 3.489, 8.413, 2.492, 6.31, 7.476, 0.234, 14.953, 9.346 }
        };
        // Rows do not follow code order: 2058 uses row 0, 2231 row 1 and 2059 row 2, while 2060
        // through 2062 use rows 3 through 5.
        switch (supplyCode) {
            case 2231:
                return values[1, MapCodeToIndex(environment)];

            case 2058:
                return values[0, MapCodeToIndex(environment)];

            case 2059:
                return values[2, MapCodeToIndex(environment)];

            case 2060:
                return values[3, MapCodeToIndex(environment)];

            case 2061:
                return values[4, MapCodeToIndex(environment)];

            case 2062:
                return values[5, MapCodeToIndex(environment)];

            // Supply counts 1 through 10 map to rows 6 through 15. Example: count 3 selects row 8,
            // so if MapCodeToIndex gives column 0 the value is 0.117.
            case 2063:
                switch (supplyCount) {
                    case 1:
                        return values[6, MapCodeToIndex(environment)];

                    case 2:
                        return values[7, MapCodeToIndex(environment)];

                    case 3:
                        return values[8, MapCodeToIndex(environment)];

                    case 4:
                        return values[9, MapCodeToIndex(environment)];

                    case 5:
                        return values[10, MapCodeToIndex(environment)];

                    case 6:
                        return values[11, MapCodeToIndex(environment)];

                    case 7:
                        return values[12, MapCodeToIndex(environment)];

                    case 8:
                        return values[13, MapCodeToIndex(environment)];

                    case 9:
                        return values[14, MapCodeToIndex(environment)];

                    case 10:
                        return values[15, MapCodeToIndex(environment)];
                }
                // A 2063 count outside 1–10 leaves the inner switch and falls through to 0.0, as
                // does any unknown supply code.
                break;
        }
        return 0.0;
    }
}
