/*
 * Computes reliability factors and failure rates for several resistor and potentiometer families
 * from coded parameter readings. Each Calculate method reads its inputs by code through LookupInt
 * or LookupDouble, passing both the item's and the parent's readings. It picks a per-unit base
 * rate and multiplies it by ScaleFactor and the quantity. It then applies multipliers from switch
 * tables or the shared ValueMatrix and ValueVector arrays, stores each factor with SetResult and
 * returns the product through rate. Validate methods report rejected combinations through message
 * and errorCode, the Get...Ids methods return indexes of parameter codes the current selection
 * does not read, and StartupManager's AlternateStandard flag switches several tables and formulas.
 */
using System;
using System.Collections.Generic;

internal partial class FailureRateCalculator
{
    // Methods
    private static double GetQualityPi(int resistorType, int quality)
    {
        // Maps a quality code to a multiplier for a resistor type. Under the default standard each
        // type group has its own table, so the same quality can differ by type: 1134 gives 4.0 for
        // most types but 6.0 for 1158, and 1127 is listed only for 1157. Under AlternateStandard
        // one table serves all types. Any unlisted type or quality yields 0.0, which zeroes any
        // product it joins.
        if (!StartupManager.GetCurrentProject().AlternateStandard)
        {
            switch (resistorType)
            {
                case 1153:
                    switch (quality)
                    {
                        case 1128:
                            return 0.4;

                        case 1132:
                            return 0.6;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 4.0;
                    }
                    return 0.0;

                case 1154:
                case 1156:
                    switch (quality)
                    {
                        case 1132:
                            return 0.5;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 4.0;
                    }
                    return 0.0;

                case 1155:
                case 1159:
                    switch (quality)
                    {
                        case 1128:
                            return 0.3;

                        case 1132:
                            return 0.5;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 4.0;
                    }
                    return 0.0;

                case 1157:
                    switch (quality)
                    {
                        case 1127:
                            return 0.1;

                        case 1128:
                            return 0.3;

                        case 1132:
                            return 0.5;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 4.0;
                    }
                    return 0.0;

                case 1158:
                    switch (quality)
                    {
                        case 1128:
                            return 0.3;

                        case 1132:
                            return 0.5;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 6.0;
                    }
                    return 0.0;
            }
            return 0.0;
        }
        // Alternate-standard table: resistorType is not consulted here, so quality 1132 gives 0.5
        // for every type.
        switch (quality)
        {
            case 1127:
                return 0.1;

            case 1128:
                return 0.3;

            case 1132:
                return 0.5;

            case 1133:
                return 1.0;

            case 1134:
                return 4.0;
        }
        return 0.0;
    }

    /// <summary>
    /// Returns a multiplier chosen by where range falls among integer codes compared with &lt;= and
    /// &gt;, so the codes must be numbered in ascending order of what they stand for. Example for
    /// 1153: 1137 or lower gives 1.0, 1138 and 1139 give 1.5, 1140 gives 2.0, and anything higher
    /// gives 2.5. Types 1154 and 1156 have no open upper band, so a code above 1144 or 1139
    /// respectively drops through to 0.0. The same 0.0 is returned for any type not handled.
    /// </summary>
    private static double GetStressFactor(int resistorType, int range)
    {
        if (resistorType == 1153)
        {
            if (range <= 1137)
            {
                return 1.0;
            }
            if ((range > 1137) && (range <= 1139))
            {
                return 1.5;
            }
            if ((range > 1139) && (range <= 1140))
            {
                return 2.0;
            }
            return 2.5;
        }
        if (resistorType == 1154)
        {
            if (range <= 1140)
            {
                return 1.0;
            }
            if ((range > 1140) && (range <= 1141))
            {
                return 1.5;
            }
            if ((range > 1141) && (range <= 1142))
            {
                return 2.0;
            }
            if ((range > 1142) && (range <= 1143))
            {
                return 2.5;
            }
            if ((range > 1143) && (range <= 1144))
            {
                return 3.5;
            }
        }
        else if (resistorType == 1155)
        {
            if (range <= 1137)
            {
                return 1.0;
            }
            if ((range > 1137) && (range <= 1139))
            {
                return 1.5;
            }
            if ((range > 1139) && (range <= 1140))
            {
                return 2.0;
            }
            // The explicit upper test yields the same 2.5 for any code above 1140 that 1153
            // returns unconditionally.
            if (range > 1140)
            {
                return 2.5;
            }
        }
        else if (resistorType == 1156)
        {
            if (range <= 1137)
            {
                return 1.0;
            }
            if ((range > 1137) && (range <= 1138))
            {
                return 1.8;
            }
            if ((range > 1138) && (range <= 1139))
            {
                return 2.5;
            }
        }
        else if ((resistorType == 1157) || (resistorType == 1158) || (resistorType == 1159))
        {
            // The three types share one band table: up to 1141 gives 1.0, 1142 and 1143 give 1.2,
            // 1144 gives 1.5, 1145 gives 2.0 and anything above 1145 gives 2.3.
            if (range <= 1141)
            {
                return 1.0;
            }
            if ((range > 1141) && (range <= 1143))
            {
                return 1.2;
            }
            if ((range > 1143) && (range <= 1144))
            {
                return 1.5;
            }
            if ((range > 1144) && (range <= 1145))
            {
                return 2.0;
            }
            if (range > 1145)
            {
                return 2.3;
            }
        }
        return 0.0;
    }

    /// <summary>
    /// Only types 1157, 1158 and 1159 have values that depend on the inputs. Every other type
    /// returns the neutral 1.0, so it can be multiplied in without effect. For 1157 and 1158 the
    /// load code picks the value. For 1159 the element argument is consulted instead and load is
    /// ignored. An unlisted code returns 0.0.
    /// </summary>
    private static double GetLoadFactor(int resistorType, int load, int element)
    {
        if (resistorType == 1157)
        {
            switch (load)
            {
                case 1149:
                    return 0.44;

                case 1150:
                    return 1.0;

                case 1151:
                    return 2.0;
            }
            return 0.0;
        }
        if (resistorType == 1158)
        {
            switch (load)
            {
                case 1149:
                    return 0.7;

                case 1150:
                    return 1.0;

                case 1151:
                    return 2.0;
            }
            return 0.0;
        }
        if (resistorType != 1159)
        {
            return 1.0;
        }
        // Code 1149 appears here as an element value and above as a load value; it maps to 0.44
        // for 1159 and 1157 but to 0.7 for 1158.
        switch (element)
        {
            case 1152:
                return 1.0;

            case 1149:
                return 0.44;
        }
        return 0.0;
    }

    /// <summary>
    /// Type 1156 maps specification 1147 to 2.0, while 1157 and 1158 map it to 0.5, and 1148 is 1.0
    /// for all three. Every other type gets the neutral 1.0 whatever specification is passed. An
    /// unlisted specification for the three handled types gives 0.0.
    /// </summary>
    private static double GetSpecFactor(int resistorType, int specification)
    {
        if (resistorType == 1156)
        {
            switch (specification)
            {
                case 1147:
                    return 2.0;

                case 1148:
                    return 1.0;
            }
            return 0.0;
        }
        if ((resistorType != 1157) && (resistorType != 1158))
        {
            return 1.0;
        }
        switch (specification)
        {
            case 1147:
                return 0.5;

            case 1148:
                return 1.0;
        }
        return 0.0;
    }

    /// <summary>
    /// Computes power^1.5 / 25 + 0.792 without consulting resistorType. Example: power 25 gives 125
    /// / 25 + 0.792 = 5.792, and power 0 gives 0.792. The int is cast to double before Math.Pow.
    /// </summary>
    private static double GetPowerDissipationFactor(int resistorType, int power)
    {
        return (Math.Pow((double)power, 1.5) / 25.0) + 0.792;
    }

    /// <summary>
    /// Builds a list of indexes into paramCodes, each found with IndexOfCode. Under
    /// AlternateStandard the same eight codes are returned whatever the readings hold. Otherwise
    /// the type read from code 0x231 decides, and the types excluded for 0x235, 0x236 and 0x237 are
    /// the groups that GetSpecFactor, GetLoadFactor's load branch and its element branch treat
    /// specially. Example: type 1157 adds only 0x237, and type 1159 adds 0x235 and 0x236.
    /// </summary>
    private static List<int> GetApplicableFactorIds(int paramCount, int[] paramCodes, Reading[] readings)
    {
        List<int> list = new List<int>();
        if (StartupManager.GetCurrentProject().AlternateStandard)
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x232));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x234));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x235));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x236));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x237));
            list.Add(IndexOfCode(paramCount, paramCodes, 5));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x36));
            list.Add(IndexOfCode(paramCount, paramCodes, 370));
            return list;
        }
        // Only this item's own readings are searched here: parentCount 0 and null arrays are
        // passed for the parent side.
        int resistorType = LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x231);
        if (((resistorType != 1156) && (resistorType != 1157)) && (resistorType != 1158))
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x235));
        }
        if ((resistorType != 1157) && (resistorType != 1158))
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x236));
        }
        if (resistorType != 1159)
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x237));
        }
        return list;
    }

    /// <summary>
    /// Checks the resistor type against the quality, resistance and environment codes and stops at
    /// the first conflict, setting message and returning errorCode; if nothing conflicts it returns
    /// SuccessCode. The quality and resistance checks apply only under the default standard. The
    /// environment checks run under both standards.
    /// </summary>
    private static int ValidateResistorInputs(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        int resistorType = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x231);
        int resistance = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 562);
        int quality = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 563);
        int environment = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 556);
        if (!StartupManager.GetCurrentProject().AlternateStandard)
        {
            // Type 1157 is the only type absent from both quality checks, which matches
            // GetQualityPi, where only 1157 has a 1127 entry. Types 1154 and 1156 have neither a
            // 1127 nor a 1128 entry there, so both codes are refused for them.
            if (((resistorType == 1153) || (resistorType == 1155) || (resistorType == 1158) || (resistorType == 1159)) && (quality == 1127))
            {
                message = "Quality A1 not valid.";
                return errorCode;
            }
            if (((resistorType == 1154) || (resistorType == 1156)) && ((quality == 1127) || (quality == 1128)))
            {
                message = "Quality A1 or A2 not valid.";
                return errorCode;
            }
            // Resistance is compared as an ordered code. The limits line up with the last bands
            // GetStressFactor defines: 1154 is refused from 1145 and its bands end at 1144, and
            // 1156 is refused from 1140 and its bands end at 1139.
            if ((resistorType == 1154) && (resistance >= 1145))
            {
                message = "Resistance must be less than or equal to 500K Ohm.";
                return errorCode;
            }
            if ((resistorType == 1156) && (resistance >= 1140))
            {
                message = "Resistance must be less than or equal to 10K Ohm.";
                return errorCode;
            }
        }
        // These environment checks sit outside the standard test, so they still apply when
        // AlternateStandard is set.
        if (((resistorType == 1153) || (resistorType == 1158)) && (environment == 1113))
        {
            message = "Environment 'Missile,launch' not valid.";
            return errorCode;
        }
        if ((resistorType == 1156) && ((environment == 1113) || (environment == 1111) || (environment == 1109)))
        {
            message = "Environment 'Airborne,uninhabited,fighter', 'Airborne,uninhabited,cargo' or 'Missile,launch'  not valid.";
            return errorCode;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Indexes ValueMatrix70 with rows counted from type 1153 and columns from environment 1097, so
    /// type 1155 in environment 1099 reads row 2, column 2. A code below its base or past the array
    /// bounds throws IndexOutOfRangeException.
    /// </summary>
    private static double LookupEnvironmentFactor(int environment, int resistorType)
    {
        int column = environment - 1097;
        return ValueMatrix70[resistorType - 1153, column];
    }

    /// <summary>
    /// Picks a per-unit base rate from the style code, scales it by ScaleFactor and quantity, then
    /// multiplies it by the environment-indexed factor and the class factor. An unlisted style
    /// leaves the base at 0.0, so the rate is 0. Example: style 1276, quantity 2, class 1131 gives
    /// base = 7E-05 × ScaleFactor × 2 and class factor 1.0. The rate is then that base times the
    /// ValueVector71 entry.
    /// </summary>
    private static int CalculateFixedResistorRate(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double rate, double[] results)
    {
        int quantity = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0);
        int environment = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 556);
        int resistanceClass = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x264);
        int resistorStyle = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 610);
        double baseRate = 0.0;
        switch (resistorStyle)
        {
            case 1276:
                baseRate = 7E-05;
                break;

            case 1277:
                baseRate = 0.00012;
                break;

            case 1278:
                baseRate = 4.4E-05;
                break;

            case 1279:
                baseRate = 0.00029;
                break;

            case 1280:
                baseRate = 9.2E-05;
                break;

            case 1281:
                baseRate = 0.0002;
                break;

            case 1282:
                baseRate = 2.5E-05;
                break;

            case 1283:
                baseRate = 0.0007;
                break;

            case 1284:
                baseRate = 0.0005;
                break;
        }
        // Scaling happens before the multipliers, so the value stored under 0xb1 already includes
        // ScaleFactor and quantity; a quantity of 0 makes the rate 0.
        baseRate = (baseRate * ScaleFactor) * quantity;
        double qualityFactor = LookupQualityFactor(environment);
        double classFactor = GetResistanceClassFactor(resistanceClass);
        // All three factors are written to results before the product is formed, so they are
        // available whichever mode is used.
        SetResult(resultCount, resultCodes, results, 0xb1, baseRate);
        SetResult(resultCount, resultCodes, results, 0xb2, classFactor);
        SetResult(resultCount, resultCodes, results, 180, qualityFactor);
        rate = (baseRate * qualityFactor) * classFactor;
        // Mode 1 forces the returned rate to zero, but the factors already stored in results are
        // left in place.
        if (mode == 1)
        {
            rate = 0.0;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Reads ValueVector71 at environment - 1097; an environment code below 1097 or beyond the
    /// vector's length throws IndexOutOfRangeException.
    /// </summary>
    private static double LookupQualityFactor(int environment)
    {
        return ValueVector71[environment - 1097];
    }

    /// <summary>
    /// Class 1134 gives 5.0, 1131 gives 1.0 and 1124 gives 0.25; any other code gives 0.0, which
    /// zeroes the fixed-resistor rate.
    /// </summary>
    private static double GetResistanceClassFactor(int resistanceClass)
    {
        if (resistanceClass == 1134)
        {
            return 5.0;
        }
        if (resistanceClass == 1131)
        {
            return 1.0;
        }
        if (resistanceClass == 1124)
        {
            return 0.25;
        }
        return 0.0;
    }

    /// <summary>
    /// Fails whenever GetSteadyStateFlag returns 1, letting ValidateChildCode fill message for the
    /// given typeCode; errorCode is returned whatever ValidateChildCode does. Any other flag value
    /// passes, and no readings are inspected.
    /// </summary>
    private static int ValidateBaseInputs(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        if (GetSteadyStateFlag() == 1)
        {
            ValidateChildCode(typeCode, ref message);
            return errorCode;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Uses a fixed per-unit base of 0.14, scaled by ScaleFactor and quantity, a factor from
    /// ValueVector72 chosen by environment, and a factor from the series code. Code 180 again holds
    /// the environment-indexed factor and 0xb2 holds the series factor. Example: quantity 3 and
    /// series 1124 give rate = 0.42 × ScaleFactor × table entry × 0.3, which mode 1 then forces to
    /// 0.
    /// </summary>
    private static int CalculateNetworkResistorRate(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double rate, double[] results)
    {
        int quantity = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0);
        int environment = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 556);
        int series = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x266);
        double baseRate = (0.14 * ScaleFactor) * quantity;
        double resistanceFactor = LookupResistanceFactor(environment);
        double seriesFactor = GetSeriesFactor(series);
        SetResult(resultCount, resultCodes, results, 0xb1, baseRate);
        SetResult(resultCount, resultCodes, results, 180, resistanceFactor);
        SetResult(resultCount, resultCodes, results, 0xb2, seriesFactor);
        rate = (baseRate * resistanceFactor) * seriesFactor;
        if (mode == 1)
        {
            rate = 0.0;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Same indexing rule as LookupQualityFactor, but against ValueVector72.
    /// </summary>
    private static double LookupResistanceFactor(int environment)
    {
        return ValueVector72[environment - 1097];
    }

    /// <summary>
    /// Series 1133 gives 1.0, 1134 gives 5.0 and 1124 gives 0.3; any other code returns 0.0, which
    /// zeroes the network rate.
    /// </summary>
    private static double GetSeriesFactor(int series)
    {
        if (series == 1133)
        {
            return 1.0;
        }
        if (series == 1134)
        {
            return 5.0;
        }
        if (series == 1124)
        {
            return 0.3;
        }
        return 0.0;
    }

    /// <summary>
    /// Behaves like ValidateBaseInputs: only a steady-state flag of 1 fails, with the message
    /// supplied by ValidateChildCode.
    /// </summary>
    private static int ValidateNetworkInputs(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        if (GetSteadyStateFlag() == 1)
        {
            ValidateChildCode(typeCode, ref message);
            return errorCode;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Derives a per-unit base rate from the potentiometer type and, depending on the type, its
    /// construction, element code or resistance value. It then scales the base by ScaleFactor and
    /// quantity and multiplies it by one factor from ValueMatrix73, storing only the base (0xb1)
    /// and that factor (180). An unhandled type leaves the base at 0.0, as does a 1267 construction
    /// other than 1274 or 1275 or a 1270 element outside 1271–1273.
    /// </summary>
    private static int CalculatePotentiometerRate(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double rate, double[] results)
    {
        int quantity = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0);
        int environment = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 556);
        int construction = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x25e);
        int potentiometerType = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x25c);
        int element = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x25d);
        double resistance = LookupDouble(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x25f);
        double baseRate = 0.0;
        if (potentiometerType == 1267)
        {
            if (construction == 1274)
            {
                // Resistance here is a real value, not a code: above 10000 gives 5.2, 1000 through
                // 10000 inclusive gives 2.6 and below 1000 gives 1.6.
                if (resistance > 10000.0)
                {
                    baseRate = 5.2;
                }
                else if ((resistance >= 1000.0) && (resistance <= 10000.0))
                {
                    baseRate = 2.6;
                }
                else
                {
                    baseRate = 1.6;
                }
            }
            else if (construction == 1275)
            {
                baseRate = 17.3;
            }
        }
        else if (potentiometerType == 1268)
        {
            if (resistance > 10000.0)
            {
                baseRate = 11.5;
            }
            else if ((resistance >= 1000.0) && (resistance <= 10000.0))
            {
                baseRate = 5.5;
            }
            else
            {
                baseRate = 3.7;
            }
        }
        else if (potentiometerType == 1269)
        {
            // For type 1269 the base grows linearly from 10 upward: resistance 50 gives 0.46 × 50
            // / 10 = 2.3. At exactly 10 both branches give 0.46, so the two pieces meet.
            if (resistance < 10.0)
            {
                baseRate = 0.46;
            }
            else
            {
                baseRate = (0.46 * resistance) / 10.0;
            }
        }
        else if (potentiometerType == 1270)
        {
            switch (element)
            {
                case 1271:
                    baseRate = 2.3;
                    break;

                case 1272:
                    baseRate = 3.4;
                    break;

                case 1273:
                    baseRate = 9.2;
                    break;
            }
        }
        // Scaling follows the branch, so every type shares it, and the environment factor is
        // looked up even when the base is 0.0.
        baseRate = (baseRate * ScaleFactor) * quantity;
        double environmentFactor = LookupPotentiometerFactor(potentiometerType, environment);
        SetResult(resultCount, resultCodes, results, 0xb1, baseRate);
        SetResult(resultCount, resultCodes, results, 180, environmentFactor);
        rate = baseRate * environmentFactor;
        if (mode == 1)
        {
            rate = 0.0;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Rows start at type 1267 and columns at environment 1097; codes outside the matrix throw
    /// IndexOutOfRangeException.
    /// </summary>
    private static double LookupPotentiometerFactor(int potentiometerType, int environment)
    {
        return ValueMatrix73[potentiometerType - 1267, environment - 1097];
    }

    /// <summary>
    /// Returns indexes of the parameters CalculatePotentiometerRate does not read for the current
    /// selection. Construction (0x25e) is listed unless the type is 1267, and element (0x25d)
    /// unless the type is 1270. Resistance (0x25f) is listed unless the type is 1268, 1269, or 1267
    /// with construction 1274. Only the item's own readings are consulted.
    /// </summary>
    private static List<int> GetPotentiometerParameterIds(int paramCount, int[] paramCodes, Reading[] readings)
    {
        List<int> list = new List<int>();
        int potentiometerType = LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x25c);
        int construction = LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x25e);
        if (potentiometerType != 1267)
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x25e));
        }
        if (potentiometerType != 1270)
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x25d));
        }
        // Example: type 1267 with construction 1275 uses a fixed base, so resistance is listed;
        // with construction 1274 it is not.
        if ((potentiometerType != 1267) || (construction != 1274))
        {
            if ((potentiometerType != 1268) && (potentiometerType != 1269))
            {
                list.Add(IndexOfCode(paramCount, paramCodes, 0x25f));
            }
        }
        return list;
    }

    /// <summary>
    /// When the steady-state flag is 0, types 1267 to 1269 are refused in environment 1103 and type
    /// 1270 in environment 1113, each with its own message. Any nonzero flag takes the
    /// ValidateChildCode path and always returns errorCode.
    /// </summary>
    private static int ValidatePotentiometerInputs(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        if (GetSteadyStateFlag() == 0)
        {
            int environment = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 556);
            int potentiometerType = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x25c);
            if ((((potentiometerType == 1267) || (potentiometerType == 1268)) || (potentiometerType == 1269)) && (environment == 1103))
            {
                message = "Environment 'Mobile Carry By Shoulder' not valid.";
                return errorCode;
            }
            if ((potentiometerType == 1270) && (environment == 1113))
            {
                message = "Environment 'Missile Launch' not valid.";
                return errorCode;
            }
            return SuccessCode;
        }
        ValidateChildCode(typeCode, ref message);
        return errorCode;
    }

    /// <summary>
    /// Mode 0 runs the full model and any other mode uses a flat table. In mode 0 the style selects
    /// seven constants, and the base is rateConstant × exp(temperatureTerm) × exp(stressTerm) ×
    /// ScaleFactor × quantity. That base is multiplied by an environment factor, a temperature
    /// factor that only style 1087 varies, a quality factor and a range factor, all stored under
    /// 0xb1, 0xb2, 180, 0xb3 and 0xb5. Under AlternateStandard the mode-0 result is then replaced
    /// by a simpler product.
    /// </summary>
    private static int CalculateTemperatureBasedRate(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, int resultCount, int[] resultCodes, ref double rate, double[] results)
    {
        double baseRate = 0.0;
        double rateConstant = 0.0;
        double temperatureConstant = 0.0;
        double referenceTemperature = 0.0;
        double temperatureExponent = 0.0;
        double stressConstant = 0.0;
        double stressTemperatureExponent = 0.0;
        double stressExponent = 0.0;
        int quantity = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0);
        int resistorStyle = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x229);
        int characteristic = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x22a);
        int networkCount = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x22b);
        int environment = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 556);
        int temperatureOption = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x22e);
        int resistanceRange = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x22f);
        int quality = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x230);
        double ambientTemperature = LookupDouble(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 5);
        double appliedPower = LookupDouble(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x36);
        double ratedPower = LookupDouble(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 370);
        double caseTemperature = LookupDouble(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x22d);
        if (mode == 0)
        {
            // status starts as errorCode and changes to SuccessCode only in the branches that
            // supply constants, so it decides below between the exponential model and the flat
            // per-unit bases.
            int status = errorCode;
            if (resistorStyle == 1083)
            {
                rateConstant = 3.52E-08;
                temperatureConstant = 12.0;
                referenceTemperature = 343.0;
                temperatureExponent = 1.0;
                stressConstant = 0.6;
                stressTemperatureExponent = 1.0;
                stressExponent = 1.0;
                status = SuccessCode;
            }
            else if (resistorStyle == 1084)
            {
                // Characteristic 1096 differs from 1093 only in its reference temperature, 398
                // instead of 343, which makes the temperature term smaller at a given ambient.
                if (characteristic == 1093)
                {
                    rateConstant = 0.0001;
                    temperatureConstant = 4.4;
                    referenceTemperature = 343.0;
                    temperatureExponent = 1.0;
                    stressConstant = 1.5;
                    stressTemperatureExponent = 1.0;
                    stressExponent = 1.0;
                }
                else if (characteristic == 1096)
                {
                    rateConstant = 0.0001;
                    temperatureConstant = 4.4;
                    referenceTemperature = 398.0;
                    temperatureExponent = 1.0;
                    stressConstant = 1.5;
                    stressTemperatureExponent = 1.0;
                    stressExponent = 1.0;
                }
                // status is set for 1084 whatever the characteristic; a characteristic other than
                // 1093 or 1096 leaves every constant at 0.0.
                status = SuccessCode;
            }
            else if (resistorStyle == 1085)
            {
                rateConstant = 0.0038;
                temperatureConstant = 0.71;
                referenceTemperature = 343.0;
                temperatureExponent = 3.5;
                stressConstant = 1.0;
                stressTemperatureExponent = 1.0;
                stressExponent = 1.0;
                status = SuccessCode;
            }
            else if (resistorStyle == 1086)
            {
                rateConstant = 0.084;
                temperatureConstant = 0.202;
                referenceTemperature = 313.0;
                temperatureExponent = 2.6;
                stressConstant = 1.45;
                stressTemperatureExponent = 0.89;
                stressExponent = 1.3;
                status = SuccessCode;
            }
            else if (resistorStyle == 1088)
            {
                rateConstant = 0.012;
                temperatureConstant = 0.85;
                referenceTemperature = 343.0;
                temperatureExponent = 8.5;
                stressConstant = 1.0;
                stressTemperatureExponent = 1.0;
                stressExponent = 1.5;
                status = SuccessCode;
            }
            else if (resistorStyle == 1089)
            {
                rateConstant = 0.018;
                temperatureConstant = 1.0;
                referenceTemperature = 313.0;
                temperatureExponent = 2.0;
                stressConstant = 0.5;
                stressTemperatureExponent = 1.0;
                stressExponent = 1.0;
                status = SuccessCode;
            }
            if (status == 1)
            {
                // Ambient temperature is shifted by 273, and the temperature term is
                // temperatureConstant × ((T + 273) / referenceTemperature)^temperatureExponent.
                // Example for style 1083 at 70 with power ratio 0.6: the temperature term is 12 ×
                // 1 = 12, the stress term is 0.6 / 0.6 × 343 / 273 ≈ 1.256, and the base is about
                // 3.52E-08 × e^12 × e^1.256 ≈ 0.020 before ScaleFactor and quantity.
                double powerRatio = appliedPower / ratedPower;
                double temperatureTerm = temperatureConstant * Math.Pow((ambientTemperature + 273.0) / referenceTemperature, temperatureExponent);
                // By precedence this is (powerRatio / stressConstant) × ((T + 273) /
                // 273)^stressTemperatureExponent, and the next line raises that whole ratio to
                // stressExponent.
                double stressRatioTerm = powerRatio / stressConstant * Math.Pow((ambientTemperature + 273.0) / 273.0, stressTemperatureExponent);
                double stressTerm = Math.Pow(stressRatioTerm, stressExponent);
                baseRate = rateConstant * Math.Exp(temperatureTerm) * Math.Exp(stressTerm) * ScaleFactor * quantity;
            }
            else if (resistorStyle == 1087)
            {
                // Styles without constants use flat per-unit bases. Style 1087 scales by
                // networkCount, so 8 gives 0.04 before ScaleFactor and quantity, and any other
                // style here leaves the base at 0.0.
                baseRate = 0.005 * networkCount * ScaleFactor * quantity;
            }
            else if (resistorStyle == 1090)
            {
                baseRate = 0.097 * ScaleFactor * quantity;
            }
            else if (resistorStyle == 1091)
            {
                baseRate = 0.079 * ScaleFactor * quantity;
            }
            // LookupDeviceFactor runs for every style, so the style and environment codes must
            // fall inside ValueMatrix74 even when the base is zero.
            double environmentFactor = LookupDeviceFactor(resistorStyle, environment);
            double temperatureFactor;
            if (resistorStyle == 1087)
            {
                double resistorTemperature;
                // Option 1114 takes the entered case temperature directly. Otherwise the resistor
                // temperature is estimated as ambient + 55 × applied/rated power, e.g. 30 + 55 ×
                // 0.5 = 57.5.
                if (temperatureOption == 1114)
                {
                    resistorTemperature = caseTemperature;
                }
                else
                {
                    resistorTemperature = ambientTemperature + (55.0 * (appliedPower / ratedPower));
                }
                // 0.003355704697986577 equals 1/298, so the factor is exp(-4056 × (1/(T + 273) -
                // 1/298)). It is exactly 1.0 at T = 25 and about 3.8 at 57.5.
                temperatureFactor = Math.Exp(-4056.0 * ((1.0 / (resistorTemperature + 273.0)) - 0.003355704697986577));
            }
            else
            {
                temperatureFactor = 1.0;
            }
            double qualityFactor = GetEnvironmentStressFactor(resistorStyle, quality);
            double resistanceFactor = GetPowerRatingFactor(resistorStyle, resistanceRange);
            SetResult(resultCount, resultCodes, results, 0xb1, baseRate);
            SetResult(resultCount, resultCodes, results, 0xb2, qualityFactor);
            SetResult(resultCount, resultCodes, results, 180, environmentFactor);
            SetResult(resultCount, resultCodes, results, 0xb3, temperatureFactor);
            SetResult(resultCount, resultCodes, results, 0xb5, resistanceFactor);
            rate = baseRate * environmentFactor * temperatureFactor * qualityFactor * resistanceFactor;
            // Under AlternateStandard the values just computed are overwritten. The base comes
            // from ValueMatrix75 by environment and style, and the quality factor is taken again.
            // Codes 180, 0xb3 and 0xb5 are reset to 1.0, leaving rate = base × quality factor.
            if (StartupManager.GetCurrentProject().AlternateStandard)
            {
                baseRate = (LookupResistorFactor(environment, resistorStyle) * ScaleFactor) * quantity;
                qualityFactor = GetEnvironmentStressFactor(resistorStyle, quality);
                SetResult(resultCount, resultCodes, results, 0xb1, baseRate);
                SetResult(resultCount, resultCodes, results, 0xb2, qualityFactor);
                SetResult(resultCount, resultCodes, results, 180, 1.0);
                SetResult(resultCount, resultCodes, results, 0xb3, 1.0);
                SetResult(resultCount, resultCodes, results, 0xb5, 1.0);
                rate = baseRate * qualityFactor;
            }
        }
        else
        {
            // Any mode other than 0 uses a flat per-unit base per style, with every stored
            // multiplier set to 1.0. Styles 1087 and 1091 and any unlisted style give a rate of 0,
            // and AlternateStandard is not consulted on this path.
            switch (resistorStyle)
            {
                case 1083:
                    baseRate = 0.003;
                    break;

                case 1084:
                    baseRate = 0.01;
                    break;

                case 1085:
                    baseRate = 0.013;
                    break;

                case 1086:
                    baseRate = 0.14;
                    break;

                case 1087:
                    baseRate = 0.0;
                    break;

                case 1088:
                    baseRate = 0.029;
                    break;

                case 1089:
                    baseRate = 0.125;
                    break;

                case 1090:
                    baseRate = 0.097;
                    break;

                case 1091:
                    baseRate = 0.0;
                    break;
            }
            baseRate = baseRate * ScaleFactor * quantity;
            SetResult(resultCount, resultCodes, results, 0xb1, baseRate);
            SetResult(resultCount, resultCodes, results, 0xb2, 1.0);
            SetResult(resultCount, resultCodes, results, 180, 1.0);
            SetResult(resultCount, resultCodes, results, 0xb3, 1.0);
            SetResult(resultCount, resultCodes, results, 0xb5, 1.0);
            rate = baseRate;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Rows start at style 1083 and columns at environment 1097; out-of-range codes throw
    /// IndexOutOfRangeException.
    /// </summary>
    private static double LookupDeviceFactor(int resistorStyle, int environment)
    {
        return ValueMatrix74[resistorStyle - 1083, environment - 1097];
    }

    /// <summary>
    /// Maps the quality code to a multiplier, grouped by style under the default standard. Only
    /// style 1084 accepts 1125 and 1126, giving 0.05 and 0.1, and ValidateResistanceRange refuses
    /// those qualities for other styles. The 1085 group gives 5.0 for 1134 where the others give
    /// 4.0, and unlisted styles or qualities give 0.0. Under AlternateStandard the style is
    /// ignored, 1125 and 1126 both give 0.1, and 1134 gives 5.0.
    /// </summary>
    private static double GetEnvironmentStressFactor(int resistorStyle, int quality)
    {
        if (!StartupManager.GetCurrentProject().AlternateStandard)
        {
            switch (resistorStyle)
            {
                case 1083:
                case 1086:
                case 1088:
                    switch (quality)
                    {
                        case 1128:
                            return 0.3;

                        case 1132:
                            return 0.6;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 4.0;
                    }
                    return 0.0;

                case 1084:
                    switch (quality)
                    {
                        case 1125:
                            return 0.05;

                        case 1126:
                            return 0.1;

                        case 1128:
                            return 0.3;

                        case 1132:
                            return 0.6;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 4.0;
                    }
                    return 0.0;

                case 1085:
                case 1087:
                case 1089:
                case 1090:
                case 1091:
                    switch (quality)
                    {
                        case 1128:
                            return 0.3;

                        case 1132:
                            return 0.6;

                        case 1133:
                            return 1.0;

                        case 1134:
                            return 5.0;
                    }
                    return 0.0;
            }
            return 0.0;
        }
        if ((quality == 1125) || (quality == 1126))
        {
            return 0.1;
        }
        if (quality == 1128)
        {
            return 0.3;
        }
        if (quality == 1132)
        {
            return 0.6;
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

    /// <summary>
    /// Maps the ordered resistance-range code to a multiplier per style. Styles 1083 and 1084 share
    /// bands up to 1122 and differ only above it, with 4.5 versus 4.0. Styles 1085, 1086 and 1088
    /// have no band above 1122, matching ValidateResistanceRange, which refuses codes of 1123 or
    /// more for them. Styles 1087, 1090 and 1091 always get 1.0, and unmatched cases give 0.0.
    /// </summary>
    private static double GetPowerRatingFactor(int resistorStyle, int resistanceRange)
    {
        if (resistorStyle == 1083)
        {
            if (resistanceRange <= 1119)
            {
                return 1.0;
            }
            if ((resistanceRange > 1119) && (resistanceRange <= 1121))
            {
                return 1.6;
            }
            if ((resistanceRange > 1121) && (resistanceRange <= 1122))
            {
                return 3.0;
            }
            return 4.5;
        }
        if (resistorStyle == 1084)
        {
            if (resistanceRange <= 1119)
            {
                return 1.0;
            }
            if ((resistanceRange > 1119) && (resistanceRange <= 1121))
            {
                return 1.6;
            }
            if ((resistanceRange > 1121) && (resistanceRange <= 1122))
            {
                return 3.0;
            }
            return 4.0;
        }
        if (resistorStyle == 1085)
        {
            if (resistanceRange <= 1119)
            {
                return 1.0;
            }
            if ((resistanceRange > 1119) && (resistanceRange <= 1121))
            {
                return 1.6;
            }
            if ((resistanceRange > 1121) && (resistanceRange <= 1122))
            {
                return 3.0;
            }
        }
        else if (resistorStyle == 1086)
        {
            if (resistanceRange <= 1116)
            {
                return 1.0;
            }
            if ((resistanceRange > 1116) && (resistanceRange <= 1119))
            {
                return 1.2;
            }
            if ((resistanceRange > 1119) && (resistanceRange <= 1121))
            {
                return 1.6;
            }
            if ((resistanceRange > 1121) && (resistanceRange <= 1122))
            {
                return 3.5;
            }
        }
        else if ((resistorStyle == 1087) || (resistorStyle == 1090) || (resistorStyle == 1091))
        {
            return 1.0;
        }
        else if (resistorStyle == 1088)
        {
            if (resistanceRange <= 1118)
            {
                return 1.0;
            }
            if ((resistanceRange > 1118) && (resistanceRange <= 1119))
            {
                return 1.5;
            }
            if ((resistanceRange > 1119) && (resistanceRange <= 1121))
            {
                return 3.5;
            }
            if ((resistanceRange > 1121) && (resistanceRange <= 1122))
            {
                return 6.0;
            }
        }
        else if (resistorStyle == 1089)
        {
            // Style 1089 has no band at or below 1116 or above 1120, the limits
            // ValidateResistanceRange checks for it, so such codes give 0.0.
            if ((resistanceRange > 1116) && (resistanceRange <= 1117))
            {
                return 1.0;
            }
            if ((resistanceRange > 1117) && (resistanceRange <= 1118))
            {
                return 1.4;
            }
            if ((resistanceRange > 1118) && (resistanceRange <= 1120))
            {
                return 2.0;
            }
        }
        return 0.0;
    }

    /// <summary>
    /// Returns indexes of the parameters CalculateTemperatureBasedRate leaves unread for the
    /// selected style. Under AlternateStandard the rate depends only on style, environment and
    /// quality, so all eight remaining parameter codes are listed. Otherwise characteristic (0x22a)
    /// is listed unless the style is 1084, and network count (0x22b) and temperature option (0x22e)
    /// unless it is 1087. The range code (0x22f) is listed for 1087, 1090 and 1091, whose range
    /// factor is fixed at 1.0.
    /// </summary>
    private static List<int> GetRequiredParameterIds(int paramCount, int[] paramCodes, Reading[] readings)
    {
        List<int> list = new List<int>();
        if (StartupManager.GetCurrentProject().AlternateStandard)
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22a));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22b));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22e));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22f));
            list.Add(IndexOfCode(paramCount, paramCodes, 5));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x36));
            list.Add(IndexOfCode(paramCount, paramCodes, 370));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22d));
            return list;
        }
        int resistorStyle = LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x229);
        LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x22a);
        LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x22b);
        LookupInt(paramCount, paramCodes, readings, 0, null, null, 556);
        int temperatureOption = LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x22e);
        LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x22f);
        LookupInt(paramCount, paramCodes, readings, 0, null, null, 0x230);
        if (resistorStyle != 1084)
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22a));
        }
        if (resistorStyle != 1087)
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22b));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22e));
        }
        if (((resistorStyle == 1087) || (resistorStyle == 1091)) || (resistorStyle == 1090))
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22f));
        }
        // Ambient temperature (5), applied power (0x36) and rated power (370) are listed where
        // nothing reads them: style 1087 with option 1114 takes the case temperature instead, and
        // 1090 and 1091 use flat bases.
        if (((resistorStyle == 1087) && (temperatureOption == 1114)) || ((resistorStyle == 1091) || (resistorStyle == 1090)))
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 5));
            list.Add(IndexOfCode(paramCount, paramCodes, 0x36));
            list.Add(IndexOfCode(paramCount, paramCodes, 370));
        }
        // The case temperature (0x22d) is read only by style 1087 with option 1114, so every other
        // combination lists it.
        if ((resistorStyle != 1087) || (temperatureOption != 1114))
        {
            list.Add(IndexOfCode(paramCount, paramCodes, 0x22d));
        }
        return list;
    }

    /// <summary>
    /// When the steady-state flag is not 1 and AlternateStandard is set, every check is skipped.
    /// Otherwise styles 1085, 1086 and 1088 refuse range codes of 1123 or more, style 1089 accepts
    /// only 1117 through 1120, and qualities 1125 and 1126 are refused for every style but 1084.
    /// When the flag is 1, styles 1091 and 1087 are refused and any other style passes.
    /// </summary>
    private static int ValidateResistanceRange(int mode, int typeCode, int paramCount, int[] paramCodes, Reading[] readings, int parentCount, int[] parentCodes, Reading[] parentReadings, ref string message)
    {
        int resistorStyle = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x229);
        int resistanceRange = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x22f);
        int quality = LookupInt(paramCount, paramCodes, readings, parentCount, parentCodes, parentReadings, 0x230);
        if (GetSteadyStateFlag() != 1)
        {
            if (StartupManager.GetCurrentProject().AlternateStandard)
            {
                return SuccessCode;
            }
            if (((resistorStyle == 1086) || (resistorStyle == 1088) || (resistorStyle == 1085)) && (resistanceRange >= 1123))
            {
                message = "Resistance must be in the range 10 to 10M Ohm.";
                return errorCode;
            }
            if ((resistorStyle == 1089) && ((resistanceRange <= 1116) || (resistanceRange > 1120)))
            {
                message = "Resistance must be in the range >100 to 150K Ohm..";
                return errorCode;
            }
            // This check comes after the range checks, so when both apply the range message is the
            // one reported.
            if ((resistorStyle != 1084) && ((quality == 1125) || (quality == 1126)))
            {
                message = "Quality A1L or A1W not valid.";
                return errorCode;
            }
        }
        else if ((resistorStyle == 1091) || (resistorStyle == 1087))
        {
            message = "Pressure sensitive or network resistor not allowed as the child of a hybrid";
            return errorCode;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Reads ValueMatrix75 with the same row and column bases as LookupDeviceFactor;
    /// CalculateTemperatureBasedRate uses it for the AlternateStandard base rate.
    /// </summary>
    private static double LookupResistorFactor(int environment, int resistorStyle)
    {
        int column = environment - 1097;
        return ValueMatrix75[resistorStyle - 1083, column];
    }
}
