/*
 * Computes failure rates for a set of component types from keyed input readings, checks those
 * inputs first, and lists which inputs each type leaves unused. For each item, values are read by
 * integer key from the item's own readings or its parent's. The calculators then build a rate from
 * a base rate times several factor lookups and multiply by quantity. They write each factor into
 * keyed result slots, so the stored factors still multiply to the reported rate. The current
 * project's ReportShowFooter flag switches both calculators to a table-only rate, and
 * GetFlagAsInt() switches validation and parameter listing to a hybrid-child path.
 * ValidateParameters keeps lookup inputs within the curve ranges that CalculateChipFailureRate
 * later reads.
 */
using System.Collections.Generic;

internal partial class ReliabilityCalculator
{
    /// <summary>
    /// Returns 0.8, 1.0, 2.5 or 0.5 by quality code for the first two type codes, which read
    /// qualityLevel. The other two type codes read alternateQualityLevel instead. Any other type,
    /// or any code not listed for its type, returns 0.0, so a product built from this factor would
    /// be zero.
    /// </summary>
    private static double LookupQualityFactor(int componentType, int qualityLevel, int alternateQualityLevel)
    {
        if ((componentType == 0x77d) || (componentType == 0x77e))
        {
            switch (qualityLevel)
            {
                case 0x6f5:
                    return 0.8;

                case 0x6f6:
                    return 1.0;

                case 0x6f7:
                    return 2.5;

                case 0x6ed:
                    return 0.5;
            }
        }
        else if ((componentType == 0x77f) || (componentType == 0x780))
        {
            // Under alternateQualityLevel, 0x6f7 and 0x6ed give the same 2.5 and 0.5 as under
            // qualityLevel, while 0x6f4 takes the 1.0 slot.
            switch (alternateQualityLevel)
            {
                case 0x6f7:
                    return 2.5;

                case 0x6f4:
                    return 1.0;

                case 0x6ed:
                    return 0.5;
            }
        }
        return 0.0;
    }

    /// <summary>
    /// Only type 0x780 depends on the stress ratio; every other type gets a neutral 1.0. The bands
    /// are half-open on the left, so each ratio falls in exactly one band.
    /// </summary>
    private static double GetTemperatureFactor(int componentType, double stressRatio)
    {
        if (componentType != 0x780)
        {
            return 1.0;
        }
        // Example: a ratio of exactly 0.6 as a double is below the 0.6000000238418579 bound, so it
        // lands in the 1.0 band and not the 1.2 band. A ratio of 0.85 passes every bound and
        // returns 1.7.
        if (stressRatio <= 0.5)
        {
            return 0.8;
        }
        if ((stressRatio > 0.5) && (stressRatio <= 0.6000000238418579))
        {
            return 1.0;
        }
        if ((stressRatio > 0.6000000238418579) && (stressRatio <= 0.800000011920929))
        {
            return 1.2;
        }
        return 1.7;
    }

    /// <summary>
    /// Returns positions, found through IndexOfValue, of the input keys that do not apply to the
    /// type stored under key 0x32b. Variant key 0x32d refines the choice for type 0x77d. Type and
    /// variant are read from the item alone, because the parent count is passed as zero.
    /// </summary>
    private static List<int> GetChipDemandCodes(int itemCount, int[] itemKeys, Reading[] itemReadings)
    {
        List<int> list = new List<int>();
        int componentType = FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 0x32b);
        int variant = FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 0x32d);
        // The variant key itself is listed for every type except 0x77d, the one type whose choice
        // below depends on it.
        if (componentType != 0x77d)
        {
            list.Add(IndexOfValue(itemCount, itemKeys, 0x32d));
        }
        if (componentType != 0x780)
        {
            list.Add(IndexOfValue(itemCount, itemKeys, 0x32c));
        }
        // Key 0x32e is listed unless the type is 0x77e or 0x77f, or the type is 0x77d with variant
        // 0x784. For type 0x77d with any other variant it is still listed.
        if ((componentType != 0x77d) || (variant != 0x784))
        {
            if ((componentType != 0x77e) && (componentType != 0x77f))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x32e));
            }
        }
        // Keys 0x3a4 and 0x3a5 split the four types into the same pairs that LookupQualityFactor
        // uses: 0x3a4 is listed for 0x77f and 0x780, and 0x3a5 for 0x77d and 0x77e.
        if ((componentType != 0x77d) && (componentType != 0x77e))
        {
            list.Add(IndexOfValue(itemCount, itemKeys, 0x3a4));
        }
        if ((componentType != 0x77f) && (componentType != 0x780))
        {
            list.Add(IndexOfValue(itemCount, itemKeys, 0x3a5));
        }
        if (componentType != 0x780)
        {
            list.Add(IndexOfValue(itemCount, itemKeys, 0x3a6));
        }
        return list;
    }

    /// <summary>
    /// When the hybrid flag is 1, the message is filled by ValidateHybridChild and ErrorCode is
    /// returned whatever that call finds. Otherwise the item passes with SuccessCode. The other
    /// parameters are not read.
    /// </summary>
    private static int ValidateProcessCode(int mode, int itemId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        if (GetFlagAsInt() == 1)
        {
            ValidateHybridChild(itemId, ref message);
            return ErrorCode;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Reads every input up front, through the item and then its parent, and then takes one of two
    /// paths. Mode 0 builds the rate as base × table × power × stress × thermal × voltage ×
    /// quantity. Any other mode uses a fixed base rate per type with every factor set to 1.0. The
    /// rate goes back through failureRate, the six factors go into result slots 0xe3, 0xe4, 0xe7,
    /// 0xe6, 0xe8 and 0xe9, and the return value is always SuccessCode.
    /// </summary>
    private static int CalculateChipFailureRate(int mode, int itemId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
    {
        double baseRate = 0.0;
        // Quantity under key 0 multiplies the final rate, so a missing or zero quantity yields a
        // zero rate on every path.
        int quantity = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0);
        int componentType = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2f8);
        int subType = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2f9);
        int elementCount = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2fa);
        int qualityCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2fb);
        int temperatureMode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2fd);
        int temperatureCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2fe);
        int stressCodeA = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2ff);
        int stressCodeB = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x3ae);
        int stressCodeC = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x3af);
        int voltageCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x3b0);
        double ambientTemperature = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 370);
        double caseTemperature = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 764);
        if (mode == 0)
        {
            // This ratio is the first lookup coordinate for the curve-based types.
            // ValidateParameters range-checks the same ratio against the same axes and curves
            // before calculation.
            double powerRatio = operatingPower / ratedPower;
            if (componentType == 0x6c4)
            {
                // Each curve-based type looks up its own axis and curve set by power ratio and
                // ambient temperature, and the result is multiplied by ScaleFactor. Type 0x6c5
                // reads one of two sets depending on subType. Any other subType leaves baseRate at
                // 0.0, which zeroes the whole product.
                baseRate = LookupStructValue(10, ChipAxis, ChipCurvePoints, ChipCurves, powerRatio, ambientTemperature) * ScaleFactor;
            }
            else if (componentType == 0x6c5)
            {
                if (subType == 0x6ce)
                {
                    baseRate = LookupStructValue(10, ResistorAxisA, Indices26, ResistorCurvesA, powerRatio, ambientTemperature) * ScaleFactor;
                }
                else if (subType == 0x6d1)
                {
                    baseRate = LookupStructValue(10, ResistorAxisB, Indices27, ResistorCurvesB, powerRatio, ambientTemperature) * ScaleFactor;
                }
            }
            else if (componentType == 0x6c6)
            {
                baseRate = LookupStructValue(10, CapacitorAxis, CapacitorCurvePoints, CapacitorCurves, powerRatio, ambientTemperature) * ScaleFactor;
            }
            else if (componentType == 0x6c9)
            {
                baseRate = LookupStructValue(10, InductorAxis, Indices29, InductorCurves, powerRatio, ambientTemperature) * ScaleFactor;
            }
            else if (componentType == 0x6ca)
            {
                baseRate = LookupStructValue(10, ThermistorAxis, Indices30, ThermistorCurves, powerRatio, ambientTemperature) * ScaleFactor;
            }
            else if (componentType == 0x6c7)
            {
                baseRate = LookupStructValue(10, DiodeAxis, DiodeCurvePoints, DiodeCurves, powerRatio, ambientTemperature) * ScaleFactor;
            }
            else if (componentType == 0x6cb)
            {
                // The next four types take a constant base rate. Their temperature dependence
                // comes from GetPowerFactor, not from the base lookup.
                baseRate = 0.045 * ScaleFactor;
            }
            else if (componentType == 0x6cc)
            {
                baseRate = 0.04 * ScaleFactor;
            }
            else if (componentType == 0x8b1)
            {
                baseRate = 0.09 * ScaleFactor;
            }
            else if (componentType == 0x8b2)
            {
                baseRate = 0.007 * ScaleFactor;
            }
            else if (componentType == 0x6c8)
            {
                // Type 0x6c8 scales with its element count. Example: 25 elements give 0.004 × 25 =
                // 0.1 before ScaleFactor, and 0 elements give a zero rate.
                baseRate = (0.004 * elementCount) * ScaleFactor;
            }
            // Each factor function returns 0.0 for a code it does not recognise, so one unmatched
            // code sets the whole failure rate to zero rather than raising an error.
            double tableFactor = GetBaseFailureRate(componentType, qualityCode);
            double powerFactor = GetPowerFactor(componentType, temperatureMode, ambientTemperature, caseTemperature, ratedPower, operatingPower);
            double stressFactor = GetStressFactor(componentType, stressCodeA, stressCodeB, stressCodeC);
            double thermalFactor = GetThermalFactor(componentType, temperatureCode);
            double voltageFactor = GetVoltageFactor(componentType, voltageCode);
            // The slots are written before the flag check below, so with the flag off these stored
            // values are exactly the terms of the product on the next lines.
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe3, baseRate);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe4, stressFactor);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe7, tableFactor);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe6, powerFactor);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe8, thermalFactor);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe9, voltageFactor);
            // Example for type 0x6c9 with voltageCode other than 0x8b3: the voltage factor is 2.5,
            // so a base of 0.01 with all other factors 1.0 and quantity 2 gives 0.05.
            failureRate = (((((baseRate * tableFactor) * powerFactor) * stressFactor) * thermalFactor) * voltageFactor) * quantity;
            // When the GJB parts-count flag is set, the product above is discarded. The base rate comes from the
            // combined quality/type table, only the stress factor is applied, and the other four
            // slots are reset to 1.0 so the stored factors still multiply to the reported rate.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // LookupBaseFailureRate already selects its 0x6c9 row by voltageCode. Dropping the
                // voltage factor to 1.0 below therefore does not lose that dependence.
                baseRate = LookupBaseFailureRate(qualityCode, componentType, voltageCode) * ScaleFactor;
                // This recomputation gives the same result as the call above, because
                // GetStressFactor itself checks the GJB parts-count flag.
                stressFactor = GetStressFactor(componentType, stressCodeA, stressCodeB, stressCodeC);
                SetValueForKey(resultCount, resultKeys, resultValues, 0xe3, baseRate);
                SetValueForKey(resultCount, resultKeys, resultValues, 0xe4, stressFactor);
                SetValueForKey(resultCount, resultKeys, resultValues, 0xe7, 1.0);
                SetValueForKey(resultCount, resultKeys, resultValues, 0xe6, 1.0);
                SetValueForKey(resultCount, resultKeys, resultValues, 0xe8, 1.0);
                SetValueForKey(resultCount, resultKeys, resultValues, 0xe9, 1.0);
                // Quantity still multiplies the table rate, and the four slots set to 1.0 leave
                // base × stress as the stored product.
                failureRate = (baseRate * stressFactor) * quantity;
            }
        }
        else
        {
            // These constants match the first column of the table in LookupBaseFailureRate for the
            // same types (0x6c4 reads 0.0028, 0x6c9 reads 0.0611, and so on). Types 0x8b1, 0x8b2
            // and 0x6c8 have no case, so they keep 0.0 and get a zero rate on this path.
            switch (componentType)
            {
                case 0x6c4:
                    baseRate = 0.0028;
                    break;

                case 0x6c5:
                    baseRate = 0.0022;
                    break;

                case 0x6c6:
                    baseRate = 0.0088;
                    break;

                case 0x6c7:
                    baseRate = 0.0602;
                    break;

                case 0x6c9:
                    baseRate = 0.0611;
                    break;

                case 0x6ca:
                    baseRate = 0.0661;
                    break;

                case 0x6cb:
                    baseRate = 0.0315;
                    break;

                case 0x6cc:
                    baseRate = 0.026;
                    break;
            }
            // Only the base rate is scaled and stored here. No factor is looked up, so every other
            // slot is written as 1.0 to keep the stored product equal to the rate.
            baseRate *= ScaleFactor;
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe3, baseRate);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe4, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe7, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe6, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe8, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe9, 1.0);
            failureRate = baseRate * quantity;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Maps each of eleven type codes to a row of BaseRateTable and uses
    /// MapCodeToIndex(qualityCode) as the column. A type not listed keeps the initial row 0 and so
    /// reads the same row as 0x6c4.
    /// </summary>
    private static double GetBaseFailureRate(int componentType, int qualityCode)
    {
        int row = 0;
        if (componentType == 0x6c4)
        {
            row = 0;
        }
        else if (componentType == 0x6c5)
        {
            row = 1;
        }
        else if (componentType == 0x6c6)
        {
            row = 2;
        }
        else if (componentType == 0x6c9)
        {
            row = 3;
        }
        else if (componentType == 0x6ca)
        {
            row = 4;
        }
        else if (componentType == 0x6c7)
        {
            row = 5;
        }
        else if (componentType == 0x6cb)
        {
            row = 6;
        }
        else if (componentType == 0x6cc)
        {
            row = 7;
        }
        else if (componentType == 0x8b1)
        {
            row = 8;
        }
        else if (componentType == 0x8b2)
        {
            row = 9;
        }
        else if (componentType == 0x6c8)
        {
            row = 10;
        }
        // The row order here puts 0x6c9 at 3, 0x6ca at 4 and 0x6c7 at 5. The table in
        // LookupBaseFailureRate uses a different order, so indices from one table cannot be reused
        // for the other.
        return BaseRateTable[row, MapCodeToIndex(qualityCode)];
    }

    /// <summary>
    /// With ReportShowFooter off, the type chooses which of the three stress codes is read: A for
    /// 0x6c4, 0x6ca, 0x6cb and 0x6c8, B for 0x6c5 and 0x8b2, and C for the remaining five types.
    /// GetRequiredParameterCodes lists the two unused codes for each type to match this choice.
    /// </summary>
    private static double GetStressFactor(int componentType, int stressCodeA, int stressCodeB, int stressCodeC)
    {
        // Under the GJB parts-count flag every type reads stressCodeA with one shared scale, in which 0x8ae maps
        // to 0.1.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // The 0x6c4 group and the 0x6ca group share the lower steps. They differ only at code
            // 0x6f7, which gives 4.0 for 0x6c4 and 5.0 for the group.
            if (componentType == 0x6c4)
            {
                switch (stressCodeA)
                {
                    case 0x8a2:
                        return 0.1;

                    case 0x6f1:
                        return 0.3;

                    case 0x6f5:
                        return 0.6;

                    case 0x6f6:
                        return 1.0;

                    case 0x6f7:
                        return 4.0;
                }
            }
            else if ((componentType == 0x6ca) || (componentType == 0x6cb) || (componentType == 0x6c8))
            {
                switch (stressCodeA)
                {
                    case 0x8a2:
                        return 0.1;

                    case 0x6f1:
                        return 0.3;

                    case 0x6f5:
                        return 0.6;

                    case 0x6f6:
                        return 1.0;

                    case 0x6f7:
                        return 5.0;
                }
            }
            else if ((componentType == 0x6c5) || (componentType == 0x8b2))
            {
                // Only this group recognises 0x8ae off the flag, at 0.05. The types that read
                // stress code C have no 0.1 step at all.
                switch (stressCodeB)
                {
                    case 0x8a2:
                        return 0.1;

                    case 0x6f1:
                        return 0.3;

                    case 0x6f5:
                        return 0.6;

                    case 0x6f6:
                        return 1.0;

                    case 0x6f7:
                        return 4.0;

                    case 0x8ae:
                        return 0.05;
                }
            }
            else if ((componentType == 0x6c6) || (componentType == 0x6cc) || (componentType == 0x8b1))
            {
                switch (stressCodeC)
                {
                    case 0x6f1:
                        return 0.3;

                    case 0x6f5:
                        return 0.6;

                    case 0x6f6:
                        return 1.0;

                    case 0x6f7:
                        return 5.0;
                }
            }
            else if ((componentType == 0x6c9) || (componentType == 0x6c7))
            {
                switch (stressCodeC)
                {
                    case 0x6f1:
                        return 0.3;

                    case 0x6f5:
                        return 0.6;

                    case 0x6f6:
                        return 1.0;

                    case 0x6f7:
                        return 4.0;
                }
            }
            // Any type or code not matched returns 0.0, so the failure rate becomes zero.
            return 0.0;
        }
        switch (stressCodeA)
        {
            case 0x8a2:
            case 0x8ae:
                return 0.1;

            case 0x6f1:
                return 0.3;

            case 0x6f5:
                return 0.6;

            case 0x6f6:
                return 1.0;

            case 0x6f7:
                return 5.0;
        }
        return 0.0;
    }

    /// <summary>
    /// Compares temperatureCode numerically, so the codes are treated as an ordered scale, and each
    /// type has its own step table. Example for 0x6c4: code 0x6e9 lies in (0x6e8, 0x6ea] and gives
    /// 1.6, while anything above 0x6eb gives 4.5.
    /// </summary>
    private static double GetThermalFactor(int componentType, int temperatureCode)
    {
        if (componentType == 0x6c4)
        {
            if (temperatureCode <= 0x6e8)
            {
                return 1.0;
            }
            if ((temperatureCode > 0x6e8) && (temperatureCode <= 0x6ea))
            {
                return 1.6;
            }
            if ((temperatureCode > 0x6ea) && (temperatureCode <= 0x6eb))
            {
                return 3.0;
            }
            return 4.5;
        }
        if (componentType == 0x6c5)
        {
            if (temperatureCode <= 0x6e8)
            {
                return 1.0;
            }
            if ((temperatureCode > 0x6e8) && (temperatureCode <= 0x6ea))
            {
                return 1.6;
            }
            if ((temperatureCode > 0x6ea) && (temperatureCode <= 0x6eb))
            {
                return 3.0;
            }
            return 4.0;
        }
        if (componentType == 0x6c6)
        {
            if (temperatureCode <= 0x6e8)
            {
                return 1.0;
            }
            if ((temperatureCode > 0x6e8) && (temperatureCode <= 0x6ea))
            {
                return 1.6;
            }
            if ((temperatureCode > 0x6ea) && (temperatureCode <= 0x6eb))
            {
                return 3.0;
            }
            return 4.2;
        }
        if (componentType == 0x6c9)
        {
            if (temperatureCode <= 0x6e7)
            {
                return 1.0;
            }
            if ((temperatureCode > 0x6e7) && (temperatureCode <= 0x6e8))
            {
                return 1.5;
            }
            if ((temperatureCode > 0x6e8) && (temperatureCode <= 0x6ea))
            {
                return 3.5;
            }
            if ((temperatureCode > 0x6ea) && (temperatureCode <= 0x6eb))
            {
                return 6.0;
            }
            return 8.0;
        }
        // Type 0x6ca has no band at or below 0x6e5, so such a code falls through to 2.5.
        // ValidateParameters rejects that combination before calculation.
        if (componentType == 0x6ca)
        {
            if ((temperatureCode > 0x6e5) && (temperatureCode <= 0x6e6))
            {
                return 1.0;
            }
            if ((temperatureCode > 0x6e6) && (temperatureCode <= 0x6e7))
            {
                return 1.4;
            }
            if ((temperatureCode > 0x6e7) && (temperatureCode <= 0x6e9))
            {
                return 2.0;
            }
            return 2.5;
        }
        if (componentType == 0x6c7)
        {
            if (temperatureCode <= 0x6e5)
            {
                return 1.0;
            }
            if ((temperatureCode > 0x6e5) && (temperatureCode <= 0x6e7))
            {
                return 1.2;
            }
            if ((temperatureCode > 0x6e7) && (temperatureCode <= 0x6e8))
            {
                return 1.7;
            }
            if ((temperatureCode > 0x6e8) && (temperatureCode <= 0x6ea))
            {
                return 2.4;
            }
            if ((temperatureCode > 0x6ea) && (temperatureCode <= 0x6eb))
            {
                return 5.0;
            }
            return 7.0;
        }
        if ((componentType == 0x6cb) || (componentType == 0x6cc))
        {
            return 1.0;
        }
        if (componentType == 0x8b1)
        {
            return 1.0;
        }
        // The three conditions cover every integer, so type 0x8b2 always returns one of 1.0, 1.6
        // or 2.0.
        if (componentType == 0x8b2)
        {
            if (temperatureCode <= 0x6e8)
            {
                return 1.0;
            }
            if ((temperatureCode > 0x6e8) && (temperatureCode <= 0x6ea))
            {
                return 1.6;
            }
            if (temperatureCode > 0x6ea)
            {
                return 2.0;
            }
        }
        else if (componentType == 0x6c8)
        {
            return 1.0;
        }
        // Reached only for a type with no branch above, and it gives a zero rate.
        return 0.0;
    }

    /// <summary>
    /// Types whose base rate already comes from the curve lookup on ambient temperature get 1.0
    /// here. The constant-base types read a one-dimensional curve by temperature through
    /// InterpolateNearest. Type 0x8b1 reads the same ElementCurveB as 0x6cc. Any unlisted type
    /// returns 0.0.
    /// </summary>
    private static double GetPowerFactor(int componentType, int temperatureMode, double ambientTemperature, double caseTemperature, double ratedPower, double operatingPower)
    {
        double x = 0.0;
        if ((((componentType == 0x6c4) || (componentType == 0x6c5)) || ((componentType == 0x6c6) || (componentType == 0x6c9))) || ((componentType == 0x6ca) || (componentType == 0x6c7)))
        {
            return 1.0;
        }
        if (componentType == 0x6cb)
        {
            return InterpolateNearest(ElementCurveA.GetLength(0), ref ElementCurveA, ambientTemperature);
        }
        if (componentType == 0x6cc)
        {
            return InterpolateNearest(ElementCurveB.GetLength(0), ref ElementCurveB, ambientTemperature);
        }
        if (componentType == 0x8b1)
        {
            return InterpolateNearest(ElementCurveB.GetLength(0), ref ElementCurveB, ambientTemperature);
        }
        if (componentType == 0x8b2)
        {
            return 1.0;
        }
        if (componentType == 0x6c8)
        {
            // With temperatureMode 0x85c, type 0x6c8 uses the case temperature directly. Otherwise
            // the temperature is estimated from ambient plus a 55-degree rise at full rated power.
            if (temperatureMode == 0x85c)
            {
                x = caseTemperature;
            }
            else
            {
                // Example: ambient 30 with operatingPower/ratedPower = 0.4 gives 30 + 22 = 52.
                // ValidateParameters checks this same expression against 25 to 125.
                x = ambientTemperature + (55.0 * (operatingPower / ratedPower));
            }
            return InterpolateNearest(ElementCurveC.GetLength(0), ref ElementCurveC, x);
        }
        return 0.0;
    }

    /// <summary>
    /// Only type 0x6c9 depends on voltage code: 0x8b3 gives 1.0 and any other code gives 2.5. In
    /// the first column of the table in LookupBaseFailureRate, row 4 is row 3 scaled by about the
    /// same 2.5 (0.0611 × 2.5 ≈ 0.1528).
    /// </summary>
    private static double GetVoltageFactor(int componentType, int voltageCode)
    {
        if (componentType != 0x6c9)
        {
            return 1.0;
        }
        if (voltageCode == 0x8b3)
        {
            return 1.0;
        }
        return 2.5;
    }

    /// <summary>
    /// Returns positions, found through IndexOfValue, of the input keys that the rate for this type
    /// does not read, so the list tracks the key choices in CalculateChipFailureRate and its factor
    /// functions. The type comes from key 760, the same key as 0x2f8 used by the calculator.
    /// </summary>
    private static List<int> GetRequiredParameterCodes(int itemCount, int[] itemKeys, Reading[] itemReadings)
    {
        List<int> list = new List<int>();
        int componentType = FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 760);
        // In hybrid-child mode the list is built by CollectMappedIds from id 0xda instead of from
        // the type rules below.
        if (GetFlagAsInt() == 1)
        {
            return CollectMappedIds(0xda, itemCount, itemKeys, 760);
        }
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 761);
            FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 762);
            FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 763);
            int temperatureMode = FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 0x2fd);
            FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 0x2fe);
            FindIntValue(itemCount, itemKeys, itemReadings, 0, null, null, 0x2ff);
            // SubType 0x2f9 matters only to 0x6c5, and element count and temperature mode matter
            // only to 0x6c8, so each is listed for every other type.
            if (componentType != 0x6c5)
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x2f9));
            }
            if (componentType != 0x6c8)
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x2fa));
                list.Add(IndexOfValue(itemCount, itemKeys, 0x2fd));
            }
            if (((componentType == 0x6c8) || (componentType == 0x6cc)) || ((componentType == 0x6cb) || (componentType == 0x8b1)))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x2fe));
            }
            // Ambient temperature is unused for 0x6c8 when it takes case temperature, and for
            // 0x8b2, whose base, power and thermal factors do not read it.
            if (((componentType == 0x6c8) && (temperatureMode == 0x85c)) || (componentType == 0x8b2))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 5));
            }
            // Operating and rated power are unused when no power ratio is formed: the
            // constant-base types other than 0x6c8, and 0x6c8 under case-temperature mode.
            if ((((componentType == 0x6c8) && (temperatureMode == 0x85c)) || (componentType == 0x6cc)) || (((componentType == 0x6cb) || (componentType == 0x8b2)) || (componentType == 0x8b1)))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 54));
                list.Add(IndexOfValue(itemCount, itemKeys, 370));
            }
            // Case temperature is read only by 0x6c8 with temperatureMode 0x85c, so it is listed
            // in every other case.
            if ((componentType != 0x6c8) || (temperatureMode != 0x85c))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 764));
            }
            if (componentType != 0x6c9)
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x3b0));
            }
            // These three checks list the two stress codes that GetStressFactor does not read for
            // this type. For example, 0x6c5 gets codes A and C listed but not B.
            if (((componentType != 0x6c4) && (componentType != 0x6ca)) && ((componentType != 0x6cb) && (componentType != 0x6c8)))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x2ff));
            }
            if ((componentType != 0x6c5) && (componentType != 0x8b2))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x3ae));
            }
            if ((((componentType != 0x6c6) && (componentType != 0x6cc)) && (componentType != 0x8b1)) && ((componentType != 0x6c9) && (componentType != 0x6c7)))
            {
                list.Add(IndexOfValue(itemCount, itemKeys, 0x3af));
            }
            return list;
        }
        // Under the GJB parts-count flag only quality and stress code A feed the rate, so every other input is
        // excluded regardless of type.
        list.Add(IndexOfValue(itemCount, itemKeys, 0x2f9));
        list.Add(IndexOfValue(itemCount, itemKeys, 0x2fa));
        list.Add(IndexOfValue(itemCount, itemKeys, 0x2fd));
        list.Add(IndexOfValue(itemCount, itemKeys, 0x2fe));
        list.Add(IndexOfValue(itemCount, itemKeys, 5));
        list.Add(IndexOfValue(itemCount, itemKeys, 54));
        list.Add(IndexOfValue(itemCount, itemKeys, 370));
        list.Add(IndexOfValue(itemCount, itemKeys, 764));
        list.Add(IndexOfValue(itemCount, itemKeys, 0x3b0));
        list.Add(IndexOfValue(itemCount, itemKeys, 0x3ae));
        list.Add(IndexOfValue(itemCount, itemKeys, 0x3af));
        return list;
    }

    /// <summary>
    /// With the hybrid flag set, only the type is checked. Otherwise, with ReportShowFooter off,
    /// the inputs that feed curve lookups and temperature curves are range-checked. The first
    /// failing check sets message and returns ErrorCode. On success the message is cleared.
    /// </summary>
    private static int ValidateParameters(int mode, int itemId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        int componentType = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 760);
        int temperatureCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2fe);
        FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2ff);
        int subType = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2f9);
        int temperatureMode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2fd);
        double ambientTemperature = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 370);
        double caseTemperature = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 764);
        if (GetFlagAsInt() == 1)
        {
            // These three types are refused as hybrid children. Any other type passes straight to
            // the success exit.
            if ((componentType == 0x8b2) || (componentType == 0x8b1) || (componentType == 0x6c8))
            {
                message = "Chip, photo sensitive or network resistor not allowed as the child of a hybrid";
                return ErrorCode;
            }
        }
        else
        {
            // This is computed before the GJB parts-count early return but used only after it. A
            // ratedPower of 0 gives Infinity or NaN, which then reaches the range checks.
            double powerRatio = operatingPower / ratedPower;
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                return SuccessCode;
            }
            // Matches GetThermalFactor, which has no band for type 0x6ca at or below code 0x6e5.
            if ((componentType == 0x6ca) && (temperatureCode <= 0x6e5))
            {
                message = "Resistance must be in the range >100 to 150K Ohm..";
                return ErrorCode;
            }
            // Each curve-based type is checked against the same axis and curve arrays that
            // CalculateChipFailureRate passes to LookupStructValue, with the power ratio and
            // ambient temperature as the two coordinates.
            if (componentType == 0x6c4)
            {
                if (ValidateRangeWithSegment(0.0, 10, ChipAxis, ChipCurvePoints, ChipCurves, powerRatio, ambientTemperature, "(Operating Power)/(Rated Power)", "Ambient Temperature", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
            else if (componentType == 0x6c5)
            {
                // A type 0x6c5 subType other than 0x6ce or 0x6d1 is not range-checked. The
                // calculator gives it a zero base rate.
                if (subType == 0x6ce)
                {
                    if (ValidateRangeWithSegment(0.0, 10, ResistorAxisA, Indices26, ResistorCurvesA, powerRatio, ambientTemperature, "(Operating Power)/(Rated Power)", "Ambient Temperature", ref message) == ErrorCode)
                    {
                        return ErrorCode;
                    }
                }
                else if ((subType == 0x6d1) && (ValidateRangeWithSegment(0.0, 10, ResistorAxisB, Indices27, ResistorCurvesB, powerRatio, ambientTemperature, "(Operating Power)/(Rated Power)", "Ambient Temperature", ref message) == ErrorCode))
                {
                    return ErrorCode;
                }
            }
            else if (componentType == 0x6c6)
            {
                if (ValidateRangeWithSegment(0.0, 10, CapacitorAxis, CapacitorCurvePoints, CapacitorCurves, powerRatio, ambientTemperature, "(Operating Power)/(Rated Power)", "Ambient Temperature", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
            else if (componentType == 0x6c9)
            {
                if (ValidateRangeWithSegment(0.0, 10, InductorAxis, Indices29, InductorCurves, powerRatio, ambientTemperature, "(Operating Power)/(Rated Power)", "Ambient Temperature", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
            else if (componentType == 0x6ca)
            {
                if (ValidateRangeWithSegment(0.0, 10, ThermistorAxis, Indices30, ThermistorCurves, powerRatio, ambientTemperature, "(Operating Power)/(Rated Power)", "Ambient Temperature", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
            else if ((componentType == 0x6c7) && (ValidateRangeWithSegment(0.0, 10, DiodeAxis, DiodeCurvePoints, DiodeCurves, powerRatio, ambientTemperature, "(Operating Power)/(Rated Power)", "Ambient Temperature", ref message) == ErrorCode))
            {
                return ErrorCode;
            }
            // The constant-base types that interpolate on ambient temperature must lie within 25
            // to 125 inclusive. A NaN temperature fails both comparisons and is rejected.
            if ((componentType == 0x6cb) || (componentType == 0x6cc) || (componentType == 0x8b1))
            {
                if (!((ambientTemperature >= 25.0) && (ambientTemperature <= 125.0)))
                {
                    message = "The ambient temperature must be between 25 degC and 125 degC.";
                    return ErrorCode;
                }
            }
            else if (componentType == 0x6c8)
            {
                // Repeats the temperature choice in GetPowerFactor for 0x6c8. Example: ambient 100
                // with ratio 0.6 gives 133, which is above 125 and rejected.
                double packageTemperature = (temperatureMode == 0x85c) ? caseTemperature : (ambientTemperature + (55.0 * powerRatio));
                if ((packageTemperature < 25.0) || (packageTemperature > 125.0))
                {
                    message = "The package temperature must be between 25 degC and 125 degC.";
                    return ErrorCode;
                }
            }
        }
        // Clearing the message on success keeps text from an earlier failed check out of the
        // result.
        message = "";
        return SuccessCode;
    }

    /// <summary>
    /// The combined table used under the GJB parts-count flag has rows per type (0x6c9 takes two rows by voltage
    /// code) and columns per quality code. Its row order differs from BaseRateTable.
    /// </summary>
    private static double LookupBaseFailureRate(int qualityCode, int componentType, int voltageCode)
    {
        // Twelve rows of nineteen columns. The column comes from MapCodeToIndex(qualityCode), the
        // same column mapping that GetBaseFailureRate uses.
        double[,] rates = new double[,]
        {
            { 0.0028, 0.0031, 0.0085, 0.0142, 0.0351, 0.0549, 0.0235, 0.0194, 0.0121, 0.0243, 0.122, 0.0351, 0.1281, 0.0267, 0.0818, 0.0836, 0.0028, 0.1756, 0.1054 },
            { 0.0022, 0.0025, 0.0046, 0.0077, 0.0126, 0.0202, 0.0144, 0.0104, 0.0064, 0.0124, 0.0385, 0.0157, 0.0424, 0.0079, 0.0235, 0.0393, 0.0011, 0.0818, 0.0472 },
            { 0.0088, 0.0097, 0.017, 0.0283, 0.0421, 0.0656, 0.0529, 0.0372, 0.0236, 0.044, 0.1186, 0.0526, 0.1305, 0.0263, 0.0723, 0.1316, 0.0044, 0.2737, 0.1579 },
            { 0.0611, 0.0672, 0.1424, 0.2373, 0.3747, 0.725, 0.5085, 0.3243, 0.2034, 0.3604, 1.327, 0.4996, 1.4376, 0.4663, 1.1611, 1.2239, 0.0611, 2.8308, 1.2489 },
            { 0.1528, 0.1681, 0.3559, 0.5932, 0.9367, 1.8124, 1.2712, 0.8108, 0.5085, 0.9009, 3.3174, 1.2489, 3.5939, 1.1656, 2.9028, 3.0598, 0.1528, 7.0771, 3.1222 },
            { 0.0661, 0.0727, 0.1079, 0.2158, 0.328, 0.5574, 0.4891, 0.3154, 0.1798, 0.338, 0.9392, 0.41, 1.1271, 0.2214, 0.5635, 1.1153, 0.0661, 2.4602, 1.2301 },
            { 0.0602, 0.0662, 0.1107, 0.1845, 0.2546, 0.4187, 0.4058, 0.2488, 0.1537, 0.2799, 0.6603, 0.3183, 0.7923, 0.2546, 0.6207, 0.8912, 0.0602, 1.9096, 0.9548 },
            { 0.0315, 0.041, 0.1125, 0.2025, 0.351, 0.509, 0.3105, 0.2588, 0.144, 0.3623, 0.756, 0.4388, 0.945, 0.1872, 0.3623, 1.17, 0.0315, 2.0475, 0.8775 },
            { 0.026, 0.0338, 0.1, 0.18, 0.312, 0.4524, 0.276, 0.23, 0.128, 0.322, 0.672, 0.39, 0.84, 0.1664, 0.35, 1.04, 0.026, 1.82, 0.78 },
            { 0.0585, 0.0761, 0.225, 0.405, 0.702, 1.0179, 0.621, 0.5175, 0.288, 0.7245, 1.512, 0.8775, 1.89, 0.3744, 0.7875, 2.34, 0.0585, 4.095, 1.755 },
            { 0.007, 0.0077, 0.014, 0.0224, 0.0364, 0.0469, 0.0427, 0.0315, 0.0196, 0.035, 0.0805, 0.0462, 0.0805, 0.0238, 0.0448, 0.1001, 0.0035, 0.203, 0.105 },
            { 0.1, 0.11, 0.2645, 0.4408, 1.0046, 1.7833, 0.8229, 0.6712, 0.3674, 0.7948, 4.1046, 1.2557, 4.5151, 0.6279, 2.5038, 3.1393, 0.1, 6.5298, 3.7672 }
        };
        // Row choice: 0x6c9 takes rows 3 and 4, so every type after it sits one row further down
        // than in GetBaseFailureRate. For example, 0x6ca is row 5 here and row 4 there, and 0x6c8
        // is row 11 here and row 10 there.
        switch (componentType)
        {
            case 0x8b1:
                return rates[9, MapCodeToIndex(qualityCode)];

            case 0x8b2:
                return rates[10, MapCodeToIndex(qualityCode)];

            case 0x6c4:
                return rates[0, MapCodeToIndex(qualityCode)];

            case 0x6c5:
                return rates[1, MapCodeToIndex(qualityCode)];

            case 0x6c6:
                return rates[2, MapCodeToIndex(qualityCode)];

            case 0x6c7:
                return rates[6, MapCodeToIndex(qualityCode)];

            case 0x6c8:
                return rates[11, MapCodeToIndex(qualityCode)];

            // Voltage code 0x8b3 selects row 3, and any other code selects the higher row 4. This
            // matches the 1.0 or 2.5 split in GetVoltageFactor.
            case 0x6c9:
            {
                if (voltageCode == 0x8b3)
                {
                    return rates[3, MapCodeToIndex(qualityCode)];
                }
                return rates[4, MapCodeToIndex(qualityCode)];
            }
            case 0x6ca:
            {
                return rates[5, MapCodeToIndex(qualityCode)];
            }
            case 0x6cb:
            {
                return rates[7, MapCodeToIndex(qualityCode)];
            }
            case 0x6cc:
            {
                return rates[8, MapCodeToIndex(qualityCode)];
            }
        }
        // An unlisted type gets a 0.0 base rate, and CalculateChipFailureRate multiplies that into
        // a zero rate.
        return 0.0;
    }

    /// <summary>
    /// Reads all inputs first, then forms a base rate for hybridType 0x738 from a two-dimensional
    /// table or for 0x739 from a constant. It multiplies the base by eleven factors and quantity,
    /// and writes twelve result slots. The ReportShowFooter flag replaces this with base × quality
    /// × quantity. Mode 1 still stores every factor but reports a rate of zero. The return value is
    /// always SuccessCode.
    /// </summary>
    private static int CalculateHybridFailureRate(int mode, int itemId, int itemCount, int[] itemKeys, Reading[] itemReadings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
    {
        double baseRate = 0.0;
        int quantity = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0);
        int hybridType = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 790);
        int qualityCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x2fb);
        int qualityLevel = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x317);
        int substrateCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x319);
        int environmentCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x31d);
        int capacitanceCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x31e);
        int loadCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x318);
        int ratioCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x31a);
        int codeValue = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x31b);
        int packageCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x31f);
        int cycleCode = FindIntValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 0x322);
        double ambientTemperature = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 5);
        double appliedStress = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 368);
        double peakStress = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 800);
        double powerLevel = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 801);
        double codeLevel = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 796);
        double ratedStress = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 369);
        double cycleLevel = FindDoubleValue(itemCount, itemKeys, itemReadings, parentCount, parentKeys, parentReadings, 947);
        if (hybridType == 0x738)
        {
            // A ratedStress of 0 makes this ratio infinite or NaN before the table lookup.
            double stressRatio = appliedStress / ratedStress;
            if (substrateCode == 0x73a)
            {
                if (ratioCode == 0x6cf)
                {
                    // The substrate code picks the row axis, and the ratio code picks the column
                    // axis and table. An unmatched substrate or ratio code leaves baseRate at 0.0,
                    // and the whole product is then zero.
                    baseRate = LookupTable2D(ElementRatioA.Length, ref ElementRatioA, RatioAxis1743.Length, ref RatioAxis1743, ElementTableA1, stressRatio, ambientTemperature);
                }
                else if (ratioCode == 0x6d1)
                {
                    baseRate = LookupTable2D(ElementRatioA.Length, ref ElementRatioA, RatioAxis1745.Length, ref RatioAxis1745, ElementTableB1, stressRatio, ambientTemperature);
                }
            }
            else if (substrateCode == 0x73b)
            {
                if (ratioCode == 0x6cf)
                {
                    baseRate = LookupTable2D(ElementRatioB.Length, ref ElementRatioB, RatioAxis1743.Length, ref RatioAxis1743, ElementTableA2, stressRatio, ambientTemperature);
                }
                else if (ratioCode == 0x6d1)
                {
                    baseRate = LookupTable2D(ElementRatioB.Length, ref ElementRatioB, RatioAxis1745.Length, ref RatioAxis1745, ElementTableB2, stressRatio, ambientTemperature);
                }
            }
            else if (substrateCode == 0x73c)
            {
                if (ratioCode == 0x6cf)
                {
                    baseRate = LookupTable2D(ElementRatioC.Length, ref ElementRatioC, RatioAxis1743.Length, ref RatioAxis1743, ElementTableA3, stressRatio, ambientTemperature);
                }
                else if (ratioCode == 0x6d1)
                {
                    baseRate = LookupTable2D(ElementRatioC.Length, ref ElementRatioC, RatioAxis1745.Length, ref RatioAxis1745, ElementTableB3, stressRatio, ambientTemperature);
                }
            }
            // Scaling happens once after every branch, so a zero base stays zero.
            baseRate *= ScaleFactor;
        }
        else if (hybridType == 0x739)
        {
            // A hybridType other than 0x738 or 0x739 keeps baseRate at 0.0.
            baseRate = 0.225 * ScaleFactor;
        }
        // Each factor is stored in its own result slot below. The product on the rate line uses
        // all eleven factors, in the same set as the stored slots.
        double reliabilityFactor = LookupReliabilityFactor(hybridType, qualityCode);
        double qualityFactor = GetQualityFactor(hybridType, qualityLevel);
        double codeFactor = GetCodeFactor(hybridType, codeValue);
        double powerFactor = GetPowerFactor(hybridType, codeLevel);
        double capacitanceFactor = GetCapacitanceFactor(hybridType, capacitanceCode);
        double packageFactor = GetPackageFactor(hybridType, packageCode);
        double currentStressFactor = GetCurrentStressFactor(hybridType, appliedStress, ratedStress, peakStress, cycleLevel, powerLevel);
        double cycleCountFactor = GetCycleCountFactor(hybridType, cycleCode);
        double switchingFactor = GetSwitchingFactor(ratedStress);
        double environmentFactor = GetEnvironmentFactor2(environmentCode);
        double loadFactor = GetLoadFactor(loadCode);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xe3, baseRate);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xe7, reliabilityFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xe4, qualityFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xee, codeFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xf0, powerFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xf4, capacitanceFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xf2, packageFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xf3, currentStressFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xef, cycleCountFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0x10b, switchingFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0xfd, environmentFactor);
        SetValueForKey(resultCount, resultKeys, resultValues, 0x10c, loadFactor);
        // Example: with every factor 1.0, a base of 0.02 and quantity 3 give 0.06. One zero factor
        // from an unmatched code makes the rate 0.
        failureRate = (((((((((((baseRate * reliabilityFactor) * qualityFactor) * codeFactor) * powerFactor) * capacitanceFactor) * cycleCountFactor) * packageFactor) * currentStressFactor) * switchingFactor) * environmentFactor) * loadFactor) * quantity;
        // Under the GJB parts-count flag only the base and quality factor are kept, and the other slots are reset
        // to 1.0 so the stored values still multiply to the rate.
        if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // The same quality factor as the full path is kept. Slot 0xe7, which held the
            // reliability factor, is reset to 1.0 like the other slots.
            baseRate = GetBaseFailureRate(qualityCode, hybridType, loadCode, environmentCode) * ScaleFactor;
            qualityFactor = GetQualityFactor(hybridType, qualityLevel);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe3, baseRate);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe7, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xe4, qualityFactor);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xee, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xf0, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xf4, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xf2, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xf3, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xef, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0x10b, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0xfd, 1.0);
            SetValueForKey(resultCount, resultKeys, resultValues, 0x10c, 1.0);
            failureRate = (baseRate * qualityFactor) * quantity;
        }
        // This runs after both paths, so mode 1 keeps the stored factors but reports a zero rate.
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return SuccessCode;
    }

    /// <summary>
    /// The row is the type code's offset from 0x738, so 0x738 reads row 0 and 0x739 reads row 1.
    /// The column comes from MapCodeToIndex.
    /// </summary>
    private static double LookupReliabilityFactor(int componentType, int code)
    {
        return Matrices169[componentType - 0x738, MapCodeToIndex(code)];
    }
}
