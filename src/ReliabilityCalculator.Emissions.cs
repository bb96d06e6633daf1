/*
 * Computes failure rates for several emission item types and checks their inputs before
 * calculation. Each Calculate method reads integer and double inputs by field number through
 * FindIntValue and FindDoubleValue, which get both the item's own and its parent's ids and
 * readings. It turns codes into factors with the lookup helpers below, stores the base rate and
 * each factor in the result arrays under a numeric key through SetValueForKey, and multiplies them
 * with the quantity into failureRate. The project's ReportShowFooter flag switches the exhaust and
 * crankcase calculations to combined per-environment tables, and mode 1 zeroes the reported rate
 * in every Calculate method except the exhaust one, which treats any nonzero mode as its
 * fixed-rate model. The Validate methods return SuccessCode or ErrorCode with a message, and the
 * List methods return lists of field indices.
 */
using System;
using System.Collections.Generic;

internal partial class ReliabilityCalculator
{
    /// <summary>
    /// Reads quantity, environment, quality, size and stage count, then multiplies a size-driven
    /// base rate by the environment, quality and stage factors and the quantity. The four values
    /// are stored under result keys 227, 228, 231 and 249 before the product is formed, so they are
    /// still reported when mode 1 later sets the rate to 0.0. Always returns SuccessCode, so an
    /// unknown quality or stage code shows up only as a rate of 0.0.
    /// </summary>
    private static int CalculateGasEmission(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultIds, ref double failureRate, double[] resultValues)
    {
        // Field 0 gives the quantity, the last multiplier in the product, so a quantity of 0
        // yields a failure rate of 0.0 whatever the factors are.
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 818);
        int size = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 816);
        int stages = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 815);
        // The base rate grows linearly with size. For example, a size of 10 gives 10 × 0.00017 +
        // 0.0011 = 0.0028 before scaling.
        double baseRate = ((double)size * 0.00017 + 0.0011) * ReliabilityCalculator.ScaleFactor;
        // The environment code is turned into an array index by MapCodeToIndex, and SourceRates is
        // read at that index.
        double environmentFactor = ReliabilityCalculator.LookupSourceRate(environment);
        double qualityFactor = ReliabilityCalculator.LookupLoadRate(quality);
        // Stage counts outside 2 to 16 get a factor of 0.0, which zeroes the failure rate.
        double stageFactor = ReliabilityCalculator.LookupDurationFactor(stages);
        // Keys 227, 228 and 231 carry the base rate, quality factor and environment factor here,
        // and the other Calculate methods in this class reuse the same three keys for the same
        // roles.
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 249, stageFactor);
        // Worked case: size 10, quality 1780 and 2 stages give 0.0028 × ScaleFactor ×
        // environmentFactor × 1.0 × 1.0 × quantity, so the environment entry and the quantity
        // alone scale the result.
        failureRate = (double)(baseRate * environmentFactor * qualityFactor * stageFactor * (double)quantity);
        // Mode 1 still stores every factor for reporting, but reports a failure rate of 0.0.
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// SourceRates must have an entry for every index MapCodeToIndex can return, because the mapped
    /// index is used without a bounds check here.
    /// </summary>
    private static double LookupSourceRate(int environment)
    {
        return ReliabilityCalculator.SourceRates[ReliabilityCalculator.MapCodeToIndex(environment)];
    }

    /// <summary>
    /// For example, quality 1783 multiplies the gas rate by 4.5, while 1773 scales it to 0.3 of the
    /// 1780 value.
    /// </summary>
    private static double LookupLoadRate(int quality)
    {
        // Only codes 1783, 1780 and 1773 are supported. Any other code gives 0.0.
        if (quality == 1783)
        {
            return 4.5;
        }
        if (quality == 1780)
        {
            return 1.0;
        }
        if (quality != 1773)
        {
            return 0.0;
        }
        return 0.3;
    }

    /// <summary>
    /// Maps a stage count directly, not a code, to a factor that rises from 1.0 at 2 stages to 3.7
    /// at 16 in steps of 0.1 to 0.3. For example, 5 stages give 1.8 and 10 stages give 2.8.
    /// </summary>
    private static double LookupDurationFactor(int stages)
    {
        switch (stages)
        {
            case 2:
                return 1.0;
            case 3:
                return 1.3;
            case 4:
                return 1.6;
            case 5:
                return 1.8;
            case 6:
                return 2.0;
            case 7:
                return 2.2;
            case 8:
                return 2.4;
            case 9:
                return 2.6;
            case 10:
                return 2.8;
            case 11:
                return 2.9;
            case 12:
                return 3.1;
            case 13:
                return 3.3;
            case 14:
                return 3.4;
            case 15:
                return 3.6;
            case 16:
                return 3.7;
            // No exception is raised for counts of 0, 1, negatives or above 16. They reach the
            // product as 0.0.
            default:
                return 0.0;
        }
    }

    /// <summary>
    /// Returns a new empty list on every call, so this item type reports no field indices, and the
    /// caller gets its own list each time.
    /// </summary>
    private static List<int> EmptyTargetList(int count, int[] ids, Reading[] readings)
    {
        return new List<int>();
    }

    /// <summary>
    /// Reads no input values. Whether the record passes depends only on the value GetFlagAsInt
    /// returns.
    /// </summary>
    private static int ValidateRecord(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message)
    {
        // When the flag read by GetFlagAsInt is 1, this item type is always rejected, with the
        // message set by ValidateHybridChild.
        if (ReliabilityCalculator.GetFlagAsInt() == 1)
        {
            // ValidateHybridChild fills message through ref before ErrorCode is returned, so the
            // caller receives the text together with the error code.
            ReliabilityCalculator.ValidateHybridChild(itemId, ref message);
            return ReliabilityCalculator.ErrorCode;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Reads the part type, environment, quality and five more integer codes, plus ambient
    /// temperature, operating power and rated power, then takes one of three routes. In mode 0 with
    /// the flag off, it uses a curve base rate and six factors. In mode 0 with ReportShowFooter
    /// set, it first computes that result and then replaces it with one built from
    /// LookupEmissionTable and the quality factor. Any other mode uses a fixed rate per part type.
    /// Every route writes keys 227, 228 and 231 to 235 and returns SuccessCode.
    /// </summary>
    private static int CalculateExhaustEmission(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultIds, ref double failureRate, double[] resultValues)
    {
        double baseRate = 0.0;
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int partType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 768);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int temperatureClass = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 769);
        int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 770);
        int stressValue = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 771);
        int construction = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 772);
        int style = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 773);
        int variant = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 774);
        // Ambient temperature and the two powers are read as doubles. Only mode 0 uses them, as
        // the two coordinates of the curve lookup.
        double ambientTemperature = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 5);
        double operatingPower = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 54);
        double ratedPower = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 370);
        // Mode 0 is the full model. The power-ratio curve lookup and all the factor lookups happen
        // only here.
        if (mode == 0)
        {
            // This ratio and the ambient temperature select a point on the part type's curve.
            // ValidateInputs checks the same ratio against the same curve, so the two must stay in
            // step.
            double powerRatio = operatingPower / ratedPower;
            if (partType == 1802)
            {
                // LookupStructValue gets 10, the part type's curve arrays and the two coordinates,
                // and its result is multiplied by ScaleFactor like the fixed rates in the other
                // branch. A part type outside 1802 to 1808 matches none of these branches and
                // keeps baseRate at 0.0.
                baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.CurveValues1802, ReliabilityCalculator.CurveLengths1802, ReliabilityCalculator.Lookup1802Curves, powerRatio, ambientTemperature) * ReliabilityCalculator.ScaleFactor;
            }
            else if (partType == 1803)
            {
                baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.CurveValues1803, ReliabilityCalculator.CurveLengths1803, ReliabilityCalculator.Lookup1803Curves, powerRatio, ambientTemperature) * ReliabilityCalculator.ScaleFactor;
            }
            else if (partType == 1804)
            {
                baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.CurveValues1804, ReliabilityCalculator.CurveLengths1804, ReliabilityCalculator.Lookup1804Curves, powerRatio, ambientTemperature) * ReliabilityCalculator.ScaleFactor;
            }
            else if (partType == 1805)
            {
                baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.CurveValues1805, ReliabilityCalculator.CurveLengths1805, ReliabilityCalculator.Lookup1805Curves, powerRatio, ambientTemperature) * ReliabilityCalculator.ScaleFactor;
            }
            else if (partType == 1806)
            {
                baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.CurveValues1806, ReliabilityCalculator.CurveLengths1806, ReliabilityCalculator.Lookup1806Curves, powerRatio, ambientTemperature) * ReliabilityCalculator.ScaleFactor;
            }
            else if (partType == 1807)
            {
                baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.CurveValues1807, ReliabilityCalculator.CurveLengths1807, ReliabilityCalculator.Lookup1807Curves, powerRatio, ambientTemperature) * ReliabilityCalculator.ScaleFactor;
            }
            else if (partType == 1808)
            {
                baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.CurveValues1808, ReliabilityCalculator.CurveLengths1808, ReliabilityCalculator.Lookup1808Curves, powerRatio, ambientTemperature) * ReliabilityCalculator.ScaleFactor;
            }
            // The six factor lookups below all take the part type first because their tables
            // differ by part type. None of them writes shared state, so their order does not
            // change the result.
            double environmentFactor = ReliabilityCalculator.LookupBaseFactor(partType, environment);
            double qualityFactor = ReliabilityCalculator.LookupModifierFactor(partType, quality);
            double temperatureFactor = ReliabilityCalculator.LookupTemperatureFactor(partType, temperatureClass);
            // The style lookup receives both the style code (field 773) and the variant code
            // (field 774), and the part type decides which one it reads.
            double styleFactor = ReliabilityCalculator.LookupFuelFactor(partType, style, variant);
            double constructionFactor = ReliabilityCalculator.LookupCombustionFactor(partType, construction);
            // The stress value from field 771 is an integer, so the power of 1.5 in
            // CalculateAltitudeFactor is only ever applied to whole numbers.
            double stressFactor = ReliabilityCalculator.CalculateAltitudeFactor(partType, stressValue);
            // These writes happen before the flag check below. When the flag is set, that block
            // overwrites keys 227, 228 and 231 to 235, so none of these flag-off values survive in
            // that case.
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 232, temperatureFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 233, styleFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 234, constructionFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 235, stressFactor);
            // Every factor is multiplied in, so any lookup that returns 0.0 for an unlisted code
            // makes the whole failure rate 0.0, with no error raised here.
            failureRate = (double)(baseRate * environmentFactor * qualityFactor * temperatureFactor * styleFactor * constructionFactor * stressFactor * (double)quantity);
            // When the project flag is set, everything computed above is replaced. The base rate
            // comes from the per-environment table, only the quality factor is kept, and the other
            // reported factors are overwritten with 1.0 so the stored values match the reduced
            // product.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // LookupEmissionTable already varies by environment, so the environment factor is
                // not applied again in this branch and is reported as 1.0.
                baseRate = ReliabilityCalculator.LookupEmissionTable(environment, partType) * ReliabilityCalculator.ScaleFactor;
                // With the flag set, LookupModifierFactor takes its shared table, which depends
                // only on the quality code and not on the part type.
                qualityFactor = ReliabilityCalculator.LookupModifierFactor(partType, quality);
                ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
                ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
                ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 232, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 233, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 234, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 235, 1.0);
                // Worked case: part type 1802, an environment that maps to column 0, quality 1782
                // (1.0) and quantity 2 give 0.3294 × ScaleFactor × 1.0 × 2 = 0.6588 × ScaleFactor.
                failureRate = (double)(baseRate * qualityFactor * (double)quantity);
            }
        }
        else
        {
            // Any mode other than 0 takes a fixed base rate per part type with every factor
            // reported as 1.0. An unlisted part type leaves the base rate at 0.0, so the failure
            // rate is 0.0.
            switch (partType)
            {
                case 1802:
                    baseRate = 0.33;
                    break;
                case 1803:
                    baseRate = 0.493;
                    break;
                case 1804:
                    baseRate = 0.378;
                    break;
                case 1805:
                    baseRate = 0.521;
                    break;
                case 1806:
                    baseRate = 0.109;
                    break;
                case 1807:
                    baseRate = 0.188;
                    break;
                case 1808:
                    baseRate = 0.112;
                    break;
            }
            // Scaling after the switch multiplies each fixed rate by ScaleFactor exactly once. For
            // part type 1803, the stored base rate is 0.493 × ScaleFactor.
            baseRate *= ReliabilityCalculator.ScaleFactor;
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 232, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 233, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 234, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 235, 1.0);
            // Quantity is the only multiplier in this route. Part type 1806 with quantity 3 gives
            // 0.109 × 3 = 0.327, times ScaleFactor.
            failureRate = (double)(baseRate * (double)quantity);
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Reads EmissionFactors at the part type's row and at the environment's column from
    /// MapCodeToIndex.
    /// </summary>
    private static double LookupBaseFactor(int partType, int environment)
    {
        // The row is the part type offset from 1802, so only part types 1802 to 1808 are valid
        // here. Any other part type indexes outside the matrix.
        return ReliabilityCalculator.EmissionFactors[partType - 1802, ReliabilityCalculator.MapCodeToIndex(environment)];
    }

    /// <summary>
    /// Returns the quality factor for a part type and quality code. With the flag off, part type
    /// 1802 has its own values, 1804 and 1807 share values except for code 1783, and 1803, 1805,
    /// 1806 and 1808 use a table that also accepts code 2210.
    /// </summary>
    private static double LookupModifierFactor(int partType, int quality)
    {
        // When the project flag is set, one shared quality table is used for every part type.
        // Otherwise the table depends on the part type.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // Part type 1802 has the highest factors for codes 1777 and 1781 (0.4 and 0.6), and it
            // is the only part type that gives 0.13 for code 2210.
            if (partType == 1802)
            {
                int value = quality;
                switch (value)
                {
                    case 1777:
                        return 0.4;
                    // Codes 1778 to 1780 break out of the switch and end at 0.0, the same result
                    // as an unknown code.
                    case 1778:
                    case 1779:
                    case 1780:
                        break;
                    case 1781:
                        return 0.6;
                    case 1782:
                        return 1.0;
                    case 1783:
                        return 4.0;
                    default:
                        // Code 2210 is tested in the default branch because it has no case label
                        // of its own. Any other unlisted code breaks out and ends at the final
                        // 0.0.
                        if (value == 2210)
                        {
                            return 0.13;
                        }
                        break;
                }
            }
            else if (partType != 1803 && partType != 1805 && partType != 1806 && partType != 1808)
            {
                // A part type that is none of 1802 to 1808 passes this else-if test but matches
                // neither inner test, so it reaches the final 0.0.
                if (partType == 1804)
                {
                    int value = quality;
                    switch (value)
                    {
                        case 1777:
                            return 0.3;
                        case 1778:
                        case 1779:
                        case 1780:
                            break;
                        case 1781:
                            return 0.5;
                        case 1782:
                            return 1.0;
                        case 1783:
                            return 4.0;
                        // Unlike the 1802 table, code 2210 is not accepted here and returns 0.0 at
                        // once. ValidateInputs rejects that pair before calculation when the flag
                        // is off.
                        default:
                            return 0.0;
                    }
                }
                if (partType == 1807)
                {
                    int value = quality;
                    switch (value)
                    {
                        case 1777:
                            return 0.3;
                        case 1778:
                        case 1779:
                        case 1780:
                            break;
                        case 1781:
                            return 0.5;
                        case 1782:
                            return 1.0;
                        case 1783:
                            // For part type 1807, code 1783 gives 6.0 instead of the 4.0 the other
                            // tables use.
                            return 6.0;
                        default:
                            return 0.0;
                    }
                }
            }
            else
            {
                // Part types 1803, 1805, 1806 and 1808 share this table, whose values are the same
                // as the flag-set table below.
                int value = quality;
                switch (value)
                {
                    case 1777:
                        return 0.3;
                    case 1778:
                    case 1779:
                    case 1780:
                        break;
                    case 1781:
                        return 0.5;
                    case 1782:
                        return 1.0;
                    case 1783:
                        return 4.0;
                    default:
                        if (value == 2210)
                        {
                            return 0.1;
                        }
                        break;
                }
            }
            // Reached by codes 1778 to 1780, by unknown codes, and by part types outside 1802 to
            // 1808.
            return 0.0;
        }
        // With the flag set, the part type is ignored. So 1804 and 1807 also accept code 2210
        // (0.1), and 1807 gets 4.0 rather than 6.0 for code 1783.
        int hybridValue = quality;
        switch (hybridValue)
        {
            case 1777:
                return 0.3;
            case 1778:
            case 1779:
            case 1780:
                break;
            case 1781:
                return 0.5;
            case 1782:
                return 1.0;
            case 1783:
                return 4.0;
            default:
                if (hybridValue == 2210)
                {
                    return 0.1;
                }
                break;
        }
        return 0.0;
    }

    /// <summary>
    /// Maps a temperature class code to a factor through ascending bands whose edges differ per
    /// part type. The lowest band ends at 1786 for 1802, 1804 and 1805, at 1789 for 1803, and at
    /// 1790 for 1806 to 1808.
    /// </summary>
    private static double LookupTemperatureFactor(int partType, int temperatureClass)
    {
        // The bands compare code values with <= and >, so this relies on the temperature class
        // codes being numbered in ascending order. For example, for part type 1802, code 1787
        // falls in the 1.5 band.
        if (partType == 1802)
        {
            if (temperatureClass <= 1786)
            {
                return 1.0;
            }
            if (temperatureClass > 1786 && temperatureClass <= 1788)
            {
                return 1.5;
            }
            if (temperatureClass > 1788 && temperatureClass <= 1789)
            {
                return 2.0;
            }
            // For 1802, any code above 1789 gets 2.5, with no upper limit.
            return 2.5;
        }
        else if (partType == 1803)
        {
            if (temperatureClass <= 1789)
            {
                return 1.0;
            }
            if (temperatureClass > 1789 && temperatureClass <= 1790)
            {
                return 1.5;
            }
            if (temperatureClass > 1790 && temperatureClass <= 1791)
            {
                return 2.0;
            }
            if (temperatureClass > 1791 && temperatureClass <= 1792)
            {
                return 2.5;
            }
            if (temperatureClass > 1792 && temperatureClass <= 1793)
            {
                return 3.5;
            }
            // For 1803, codes above 1793 get 4.2, the largest factor this method returns.
            return 4.2;
        }
        else if (partType == 1804)
        {
            // The bands for 1804 repeat those for 1802 exactly.
            if (temperatureClass <= 1786)
            {
                return 1.0;
            }
            if (temperatureClass > 1786 && temperatureClass <= 1788)
            {
                return 1.5;
            }
            if (temperatureClass > 1788 && temperatureClass <= 1789)
            {
                return 2.0;
            }
            // Part types 1804 and 1806 to 1808 reach the final 0.0 only if no band matches. Since
            // the last band is "greater than", every code ends up in some band.
            if (temperatureClass > 1789)
            {
                return 2.5;
            }
        }
        else if (partType == 1805)
        {
            if (temperatureClass <= 1786)
            {
                return 1.0;
            }
            if (temperatureClass > 1786 && temperatureClass <= 1787)
            {
                return 1.8;
            }
            if (temperatureClass > 1787 && temperatureClass <= 1788)
            {
                return 2.5;
            }
            // For 1805, the middle bands are one code wide: 1787 gives 1.8, 1788 gives 2.5, and
            // anything above 1788 gives 3.0.
            return 3.0;
        }
        else if (partType == 1806 || partType == 1807 || partType == 1808)
        {
            // For example, code 1791 falls in the 1.2 band for these three part types, but gives
            // 2.0 for 1803.
            if (temperatureClass <= 1790)
            {
                return 1.0;
            }
            if (temperatureClass > 1790 && temperatureClass <= 1792)
            {
                return 1.2;
            }
            if (temperatureClass > 1792 && temperatureClass <= 1793)
            {
                return 1.5;
            }
            if (temperatureClass > 1793 && temperatureClass <= 1794)
            {
                return 2.0;
            }
            if (temperatureClass > 1794)
            {
                return 2.3;
            }
        }
        // Reached only by part types outside 1802 to 1808, because each listed part type returns
        // from one of its bands.
        return 0.0;
    }

    /// <summary>
    /// Takes the factor from the style code for part types 1806 and 1807, from the variant code for
    /// 1808, and returns 1.0 for every other part type. For example, style 1798 gives 0.44 for 1806
    /// but 0.7 for 1807.
    /// </summary>
    private static double LookupFuelFactor(int partType, int style, int variant)
    {
        if (partType == 1806)
        {
            int value = style;
            if (value == 1798)
            {
                return 0.44;
            }
            if (value == 1799)
            {
                return 1.0;
            }
            if (value == 1800)
            {
                return 2.0;
            }
        }
        else if (partType == 1807)
        {
            int value = style;
            if (value == 1798)
            {
                return 0.7;
            }
            if (value == 1799)
            {
                return 1.0;
            }
            if (value == 1800)
            {
                return 2.0;
            }
        }
        else
        {
            // Part types other than 1806, 1807 and 1808 have no style factor and get 1.0. Part
            // type 1808 is keyed on the variant code instead of the style code.
            if (partType != 1808)
            {
                return 1.0;
            }
            int value = variant;
            // For 1808, code 1798 is looked up among the variant values, the same number used as a
            // style code for 1806 and 1807, and it gives 0.44 as it does for 1806.
            if (value == 1801)
            {
                return 1.0;
            }
            if (value == 1798)
            {
                return 0.44;
            }
        }
        // A style or variant code not listed for 1806, 1807 or 1808 gives 0.0.
        return 0.0;
    }

    /// <summary>
    /// Code 1797 gives 1.0 for each of 1805, 1806 and 1807. Code 1796 gives 2.0 for 1805 but 0.5
    /// for 1806 and 1807.
    /// </summary>
    private static double LookupCombustionFactor(int partType, int construction)
    {
        // Part types 1806 and 1807 skip the inner test and fall through to the shared table below,
        // which gives 0.5 for code 1796. Part type 1805 has its own values, and an unlisted code
        // for 1805 also falls through to that table.
        if (partType == 1805)
        {
            int value = construction;
            if (value == 1796)
            {
                return 2.0;
            }
            if (value == 1797)
            {
                return 1.0;
            }
        }
        else if (partType != 1806)
        {
            // All other part types have no construction factor and get 1.0.
            if (partType != 1807)
            {
                return 1.0;
            }
        }
        int otherValue = construction;
        if (otherValue == 1796)
        {
            return 0.5;
        }
        if (otherValue == 1797)
        {
            return 1.0;
        }
        // Any construction code other than 1796 or 1797 ends here at 0.0 for part types 1805, 1806
        // and 1807.
        return 0.0;
    }

    /// <summary>
    /// Math.Pow returns NaN for a negative base with a non-integer exponent such as 1.5, so a
    /// negative stress value makes this factor, and the failure rate built from it, NaN.
    /// </summary>
    private static double CalculateAltitudeFactor(int partType, int stressValue)
    {
        // The part type is not used. For example, a stress value of 4 gives 4^1.5 / 25 + 0.792 = 8
        // / 25 + 0.792 = 1.112, and a value of 0 gives 0.792.
        return Math.Pow((double)stressValue, 1.5) / 25.0 + 0.792;
    }

    /// <summary>
    /// Returns the indices of input fields for the current setup. This list is built differently
    /// from the field set the calculation reads.
    /// </summary>
    private static List<int> ListSpeciesCodes(int count, int[] ids, Reading[] readings)
    {
        List<int> list = new List<int>();
        // When the flag read by GetFlagAsInt is 1, the list comes from the shared mapping instead
        // of from the rules below.
        if (ReliabilityCalculator.GetFlagAsInt() != 1)
        {
            if (!StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // The part type is read with no parent data (count 0 and null arrays), so only the
                // item's own field 768 is consulted here, unlike in the calculation.
                int partType = ReliabilityCalculator.FindIntValue(count, ids, readings, 0, null, null, 768);
                // When the project flag is off, fields are listed according to the part type that
                // does not use them. This mirrors the lookups: 1805, 1806 and 1807 use
                // construction, 1806 and 1807 use style, and 1808 uses variant.
                if (partType != 1805 && partType != 1806 && partType != 1807)
                {
                    // IndexOfValue is given the id array and a field number, and its result, not
                    // the field number, is what the list holds.
                    list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 772));
                }
                // Style (773) is listed for every part type except 1806 and 1807, the only two
                // whose style factor reads it.
                if (partType != 1806 && partType != 1807)
                {
                    list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 773));
                }
                if (partType != 1808)
                {
                    list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 774));
                }
            }
            else
            {
                // With the project flag set, the reduced model reads only part type, environment
                // and quality. The fields listed here are the temperature class, stress,
                // construction, style, variant, ambient temperature, operating power and rated
                // power, none of which that model uses.
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 769));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 771));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 772));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 773));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 774));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 5));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 54));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 370));
            }
            return list;
        }
        // CollectMappedIds receives 219, the id arrays and field 768, and its list is returned as
        // it comes.
        return ReliabilityCalculator.CollectMappedIds(219, count, ids, 768);
    }

    /// <summary>
    /// Reads part type, quality, environment and the curve coordinates, then returns ErrorCode with
    /// a message at the first check that fails, or SuccessCode otherwise. Checks run in this order:
    /// the curve range and the quality 2210 test (both only with the flag off), then the two
    /// environment checks. A record that fails several checks gets only the first message.
    /// </summary>
    private static int ValidateInputs(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message)
    {
        int partType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 768);
        ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 769);
        int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 770);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        double ambientTemperature = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 5);
        double operatingPower = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 54);
        double ratedPower = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 370);
        // The power-ratio range checks and the quality check apply only when the project flag is
        // off, matching the calculation, which uses the curves only then. The environment checks
        // below apply in both cases.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            double powerRatio = operatingPower / ratedPower;
            if (partType == 1802)
            {
                // ValidateRangeWithSegment receives the same 10 and curve arrays as the matching
                // LookupStructValue call, plus 0.0 and the two labels used to build the message.
                // An ErrorCode result ends validation at once.
                if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.CurveValues1802, ReliabilityCalculator.CurveLengths1802, ReliabilityCalculator.Lookup1802Curves, powerRatio, ambientTemperature, "(Operating power)/(rated power)", "Ambient Temperature", ref message) == ReliabilityCalculator.ErrorCode)
                {
                    return ReliabilityCalculator.ErrorCode;
                }
            }
            else if (partType == 1803)
            {
                if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.CurveValues1803, ReliabilityCalculator.CurveLengths1803, ReliabilityCalculator.Lookup1803Curves, powerRatio, ambientTemperature, "(Operating power)/(rated power)", "Ambient Temperature", ref message) == ReliabilityCalculator.ErrorCode)
                {
                    return ReliabilityCalculator.ErrorCode;
                }
            }
            else if (partType == 1804)
            {
                if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.CurveValues1804, ReliabilityCalculator.CurveLengths1804, ReliabilityCalculator.Lookup1804Curves, powerRatio, ambientTemperature, "(Operating power)/(rated power)", "Ambient Temperature", ref message) == ReliabilityCalculator.ErrorCode)
                {
                    return ReliabilityCalculator.ErrorCode;
                }
            }
            else if (partType == 1805)
            {
                if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.CurveValues1805, ReliabilityCalculator.CurveLengths1805, ReliabilityCalculator.Lookup1805Curves, powerRatio, ambientTemperature, "(Operating power)/(rated power)", "Ambient Temperature", ref message) == ReliabilityCalculator.ErrorCode)
                {
                    return ReliabilityCalculator.ErrorCode;
                }
            }
            else if (partType == 1806)
            {
                if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.CurveValues1806, ReliabilityCalculator.CurveLengths1806, ReliabilityCalculator.Lookup1806Curves, powerRatio, ambientTemperature, "(Operating power)/(rated power)", "Ambient Temperature", ref message) == ReliabilityCalculator.ErrorCode)
                {
                    return ReliabilityCalculator.ErrorCode;
                }
            }
            else if (partType == 1807)
            {
                if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.CurveValues1807, ReliabilityCalculator.CurveLengths1807, ReliabilityCalculator.Lookup1807Curves, powerRatio, ambientTemperature, "(Operating power)/(rated power)", "Ambient Temperature", ref message) == ReliabilityCalculator.ErrorCode)
                {
                    return ReliabilityCalculator.ErrorCode;
                }
            }
            else if (partType == 1808)
            {
                if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.CurveValues1808, ReliabilityCalculator.CurveLengths1808, ReliabilityCalculator.Lookup1808Curves, powerRatio, ambientTemperature, "(Operating power)/(rated power)", "Ambient Temperature", ref message) == ReliabilityCalculator.ErrorCode)
                {
                    return ReliabilityCalculator.ErrorCode;
                }
            }
            // Code 2210 has a quality factor for part types 1802, 1803, 1805, 1806 and 1808, but
            // not for 1804 or 1807, so it is rejected here instead of silently giving a factor of
            // 0.0.
            if (partType == 1804 || partType == 1807)
            {
                if (quality == 2210)
                {
                    message = "Quality A1M not valid.";
                    return ReliabilityCalculator.ErrorCode;
                }
            }
        }
        // For part types 1802, 1805 and 1807, environment codes 1762 and 1764 are rejected. Part
        // type 1805 is also caught by the broader check below, and because this check runs first,
        // 1805 with those codes gets this shorter message.
        if (partType == 1802 || partType == 1807 || partType == 1805)
        {
            if (environment == 1762 || environment == 1764)
            {
                message = "Environment 'Missile,launch' not valid.";
                return ReliabilityCalculator.ErrorCode;
            }
        }
        // For part type 1805, four environment codes are rejected, including the two already
        // handled above.
        if (partType == 1805 && (environment == 1762 || environment == 1760 || environment == 1758 || environment == 1764))
        {
            message = "Environment 'Airborne,uninhabited,fighter', 'Airborne,uninhabited,cargo', 'Missile,launch' or 'Missile, flight'  not valid.";
            return ReliabilityCalculator.ErrorCode;
        }
        // A part type outside 1802 to 1808 passes every check here, since no range check, quality
        // check or environment check names it.
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Builds a 7 by 19 table on each call and returns the cell at the part type's row and the
    /// environment's mapped column.
    /// </summary>
    private static double LookupEmissionTable(int environment, int partType)
    {
        // Some cells hold 0.0. For a part type and environment with a 0.0 cell, the reduced model
        // gives a failure rate of 0.0.
        double[,] array = new double[,]
        {
            {
                0.3294,
                0.3953,
                0.7526,
                1.1289,
                2.5199,
                5.5032,
                3.0104,
                1.7005,
                1.1289,
                1.9029,
                5.9157,
                4.4216,
                8.3701,
                2.092,
                5.0347,
                7.7973,
                0.3294,
                0.0,
                0.0
            },
            {
                0.4926,
                0.5912,
                1.1238,
                1.6858,
                2.8156,
                5.5838,
                3.3715,
                2.8964,
                1.6858,
                3.3791,
                10.2473,
                6.5463,
                12.1687,
                4.153,
                8.7834,
                18.3015,
                0.4926,
                37.307,
                14.0781
            },
            {
                0.378,
                0.4536,
                0.7427,
                1.2378,
                1.9198,
                3.3,
                2.2693,
                1.5145,
                1.0315,
                1.6443,
                4.3592,
                3.2156,
                7.6286,
                2.0637,
                4.4739,
                7.871,
                0.378,
                16.318,
                7.1991
            },
            {
                0.5214,
                0.6778,
                1.1349,
                1.9861,
                3.4724,
                7.3205,
                4.5398,
                2.4945,
                1.7024,
                2.7915,
                7.2693,
                6.093,
                0.0,
                4.062,
                0.0,
                12.3825,
                0.5214,
                0.0,
                0.0
            },
            {
                0.1093,
                0.1202,
                0.1972,
                0.3945,
                1.0482,
                2.4365,
                1.1176,
                0.6584,
                0.3287,
                0.7754,
                3.1616,
                2.059,
                4.3845,
                1.4039,
                2.6844,
                3.3693,
                0.1093,
                8.8537,
                3.7436
            },
            {
                0.1888,
                0.2077,
                0.3409,
                0.6817,
                1.8095,
                4.2022,
                1.9316,
                1.3905,
                0.6817,
                1.6939,
                6.8721,
                4.0068,
                8.462,
                2.7466,
                5.231,
                6.4626,
                0.1888,
                0.0,
                0.0
            },
            {
                0.112,
                0.1344,
                0.2379,
                0.4163,
                0.479,
                1.015,
                0.7137,
                0.4308,
                0.2379,
                0.4677,
                1.1681,
                0.8914,
                2.5668,
                0.4524,
                1.6907,
                2.5278,
                0.112,
                5.4149,
                2.6609
            }
        };
        // The rows follow part types 1802 to 1808 in order. Columns are picked by MapCodeToIndex,
        // so each row must have one value per mapped environment index; each row here has 19.
        int value = partType;
        // Part types outside 1802 to 1808 return 0.0 without calling MapCodeToIndex.
        switch (value)
        {
            case 1802:
                return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1803:
                return array[1, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1804:
                return array[2, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1805:
                // In the 1805 row, columns 12, 14, 17 and 18 hold 0.0. In the 1802 and 1807 rows,
                // columns 17 and 18 do, so those pairings give a rate of 0.0 under the flag.
                return array[3, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1806:
                return array[4, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1807:
                return array[5, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1808:
                return array[6, ReliabilityCalculator.MapCodeToIndex(environment)];
            default:
                return 0.0;
        }
    }

    /// <summary>
    /// Builds the rate from a fixed base rate chosen by style code (field 817), an environment
    /// factor from ScaleFactors and a quality factor from field 819, and stores them under keys
    /// 227, 228 and 231. For example, style 1929 with quality 1780 gives 0.00029 × ScaleFactor ×
    /// environmentFactor × quantity.
    /// </summary>
    private static int CalculateEvaporativeEmission(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultIds, ref double failureRate, double[] resultValues)
    {
        double baseRate = 0.0;
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 819);
        int style = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 817);
        // Each style code has a fixed base rate. An unlisted code leaves it at 0.0.
        int value = style;
        switch (value)
        {
            case 1926:
                baseRate = 7E-05;
                break;
            case 1927:
                baseRate = 0.00012;
                break;
            case 1928:
                baseRate = 4.4E-05;
                break;
            case 1929:
                baseRate = 0.00029;
                break;
            case 1930:
                baseRate = 9.2E-05;
                break;
            case 1931:
                baseRate = 0.0002;
                break;
            case 1932:
                baseRate = 2.5E-05;
                break;
            case 1933:
                baseRate = 0.0007;
                break;
            case 1934:
                baseRate = 0.0005;
                break;
        }
        // Scaling after the switch keeps every style's rate, including the 0.0 default, in
        // ScaleFactor units.
        baseRate *= ReliabilityCalculator.ScaleFactor;
        double environmentFactor = ReliabilityCalculator.LookupScaleFactor(environment);
        double qualityFactor = ReliabilityCalculator.LookupDistanceFactor(quality);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
        failureRate = (double)(baseRate * environmentFactor * qualityFactor * (double)quantity);
        // Mode 1 zeroes only the returned rate. The three values stored above stay in the results.
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Reads the environment entry from the ScaleFactors array, which is separate from the scalar
    /// ScaleFactor applied to base rates.
    /// </summary>
    private static double LookupScaleFactor(int environment)
    {
        return ReliabilityCalculator.ScaleFactors[ReliabilityCalculator.MapCodeToIndex(environment)];
    }

    private static double LookupDistanceFactor(int quality)
    {
        // This has the same three supported codes as LookupLoadRate, but with different values.
        if (quality == 1783)
        {
            return 5.0;
        }
        if (quality == 1780)
        {
            return 1.0;
        }
        if (quality != 1773)
        {
            return 0.0;
        }
        // Code 1773 gives 0.25, a quarter of the 1780 factor.
        return 0.25;
    }

    /// <summary>
    /// Returns a new empty list on every call, so this item type reports no field indices.
    /// </summary>
    private static List<int> EmptySourceList(int count, int[] ids, Reading[] readings)
    {
        return new List<int>();
    }

    /// <summary>
    /// Follows the same rule as ValidateRecord: the record is rejected with the ValidateHybridChild
    /// message when GetFlagAsInt returns 1, and SuccessCode is returned otherwise.
    /// </summary>
    private static int ValidateRoute(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message)
    {
        if (ReliabilityCalculator.GetFlagAsInt() == 1)
        {
            ReliabilityCalculator.ValidateHybridChild(itemId, ref message);
            return ReliabilityCalculator.ErrorCode;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Starts from a fixed base rate of 0.5, scales it, adds adjustment.Step, and multiplies the
    /// result by the environment, speed, density, height and size factors and the quantity. The
    /// values go to keys 227, 231, 263, 264, 253 and 244. There is no quality factor and key 228 is
    /// not written. The adjustment is passed by ref but is only read here.
    /// </summary>
    private static int CalculateSpecialEmission(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultIds, ref double failureRate, double[] resultValues, ref Adjustment adjustment)
    {
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int speedClass = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 919);
        int sizeClass = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 798);
        int heightClass = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 920);
        int densityClass = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 921);
        // The starting rate is 0.5 for every input, so only adjustment.Step can change the base
        // rate.
        double baseRate = 0.5;
        // The adjustment is added after scaling, so it is in scaled units and is not multiplied by
        // ScaleFactor.
        baseRate = baseRate * ReliabilityCalculator.ScaleFactor + adjustment.Step;
        double environmentFactor = ReliabilityCalculator.LookupRateFactor(environment);
        double speedFactor = ReliabilityCalculator.LookupSpeedFactor(speedClass);
        double densityFactor = ReliabilityCalculator.LookupDensityFactor(densityClass);
        double heightFactor = ReliabilityCalculator.LookupHeightFactor(heightClass);
        double sizeFactor = ReliabilityCalculator.LookupSizeFactor(sizeClass);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 263, speedFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 264, densityFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 253, heightFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 244, sizeFactor);
        // Worked case: with Step 0, speed 2163 (1.1), density 2169 (1.0), height 2166 (1.5) and
        // size 1865 (3.0), the rate is 0.5 × ScaleFactor × environmentFactor × 4.95 × quantity.
        failureRate = (double)(baseRate * environmentFactor * speedFactor * densityFactor * heightFactor * sizeFactor * (double)quantity);
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Reads LoadFactors at the environment's mapped index.
    /// </summary>
    private static double LookupRateFactor(int environment)
    {
        return ReliabilityCalculator.LoadFactors[ReliabilityCalculator.MapCodeToIndex(environment)];
    }

    private static double LookupSpeedFactor(int speedClass)
    {
        // Only the three listed codes are supported. The other class lookups below follow the same
        // rule, and any unlisted code returns 0.0.
        if (speedClass == 2162)
        {
            return 1.0;
        }
        if (speedClass == 2163)
        {
            return 1.1;
        }
        if (speedClass != 2164)
        {
            return 0.0;
        }
        return 2.2;
    }

    /// <summary>
    /// Class 2169 is the 1.0 reference. Class 2168 lowers the rate to 0.8 and 2170 raises it to
    /// 1.5.
    /// </summary>
    private static double LookupDensityFactor(int densityClass)
    {
        if (densityClass == 2168)
        {
            return 0.8;
        }
        if (densityClass == 2169)
        {
            return 1.0;
        }
        if (densityClass != 2170)
        {
            return 0.0;
        }
        return 1.5;
    }

    /// <summary>
    /// Class 2165 is the 1.0 reference, and classes 2166 and 2167 raise the rate to 1.5 and 1.8.
    /// </summary>
    private static double LookupHeightFactor(int heightClass)
    {
        if (heightClass == 2165)
        {
            return 1.0;
        }
        if (heightClass == 2166)
        {
            return 1.5;
        }
        if (heightClass != 2167)
        {
            return 0.0;
        }
        return 1.8;
    }

    /// <summary>
    /// Class 1866 gives 5.5, the largest single class factor used by CalculateSpecialEmission.
    /// </summary>
    private static double LookupSizeFactor(int sizeClass)
    {
        if (sizeClass == 1864)
        {
            return 1.0;
        }
        if (sizeClass == 1865)
        {
            return 3.0;
        }
        if (sizeClass != 1866)
        {
            return 0.0;
        }
        return 5.5;
    }

    /// <summary>
    /// Returns a new empty list on every call, so this item type reports no field indices.
    /// </summary>
    private static List<int> EmptyCodeList(int count, int[] ids, Reading[] readings)
    {
        return new List<int>();
    }

    /// <summary>
    /// This item type has no input restrictions and always passes.
    /// </summary>
    private static int CheckNoRestrictions(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message)
    {
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Picks a base rate and an environment-ratio array from the type code (field 922): 0.14 with
    /// PrimaryRatios for 2173, and 0.35 with SecondaryRatios for 2174. The quality factor from
    /// field 821 is applied in both the normal path and the flag-set path.
    /// </summary>
    private static int CalculateCrankcaseEmission(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultIds, ref double failureRate, double[] resultValues)
    {
        double baseRate = 0.0;
        double environmentFactor = 0.0;
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 821);
        int type = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 922);
        // Types other than 2173 and 2174 leave both the base rate and the environment factor at
        // 0.0, so the rate is 0.0.
        int rateType = type;
        switch (rateType)
        {
            case 2173:
                baseRate = 0.14;
                break;
            case 2174:
                baseRate = 0.35;
                break;
        }
        // Scaling happens before the factor multiply, so the stored base rate is already in scaled
        // units.
        baseRate *= ReliabilityCalculator.ScaleFactor;
        // A second switch on the same type picks the ratio array. Both switches must list the same
        // codes, or a type would get a rate without a factor, or a factor without a rate.
        int factorType = type;
        switch (factorType)
        {
            case 2173:
                environmentFactor = ReliabilityCalculator.LookupPrimaryRatio(environment);
                break;
            case 2174:
                environmentFactor = ReliabilityCalculator.LookupSecondaryRatio(environment);
                break;
        }
        double qualityFactor = ReliabilityCalculator.LookupTertiaryFactor(quality);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
        failureRate = (double)(baseRate * environmentFactor * qualityFactor * (double)quantity);
        // With the project flag set, the rate from the type and environment factors is discarded.
        // It is replaced by the combined table value times the quality factor, with the
        // environment factor reported as 1.0.
        if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // An unlisted type makes LookupCrankcaseTable return 0.0, which gives a failure rate
            // of 0.0.
            baseRate = ReliabilityCalculator.LookupCrankcaseTable(environment, type) * ReliabilityCalculator.ScaleFactor;
            // LookupTertiaryFactor gives the same value with or without the flag, so this call
            // repeats the earlier result.
            qualityFactor = ReliabilityCalculator.LookupTertiaryFactor(quality);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, 1.0);
            // Worked case: type 2174 at column 5 gives 4.2 × ScaleFactor. With quality 1780 (1.0)
            // and quantity 2, the rate is 8.4 × ScaleFactor.
            failureRate = (double)(baseRate * qualityFactor * (double)quantity);
        }
        // This runs after the flag branch, so mode 1 zeroes the rate in both paths.
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Reads PrimaryRatios at the environment's mapped index. It is used only for type 2173.
    /// </summary>
    private static double LookupPrimaryRatio(int environment)
    {
        return ReliabilityCalculator.PrimaryRatios[ReliabilityCalculator.MapCodeToIndex(environment)];
    }

    /// <summary>
    /// Reads SecondaryRatios at the environment's mapped index. It is used only for type 2174.
    /// </summary>
    private static double LookupSecondaryRatio(int environment)
    {
        return ReliabilityCalculator.SecondaryRatios[ReliabilityCalculator.MapCodeToIndex(environment)];
    }

    private static double LookupTertiaryFactor(int quality)
    {
        // Both branches hold identical tables, so the project flag does not change this factor.
        // Codes 1778, 1779, 1781 and 1782 give 0.0.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            int value = quality;
            switch (value)
            {
                // Code 1783 gives 5.0 against 0.2 for 1776, so the quality code alone can move the
                // rate 25-fold.
                case 1776:
                    return 0.2;
                case 1777:
                    return 0.35;
                case 1778:
                case 1779:
                    break;
                case 1780:
                    return 1.0;
                case 1781:
                case 1782:
                    break;
                case 1783:
                    return 5.0;
                default:
                    break;
            }
        }
        else
        {
            int value = quality;
            switch (value)
            {
                case 1776:
                    return 0.2;
                case 1777:
                    return 0.35;
                case 1778:
                case 1779:
                    break;
                case 1780:
                    return 1.0;
                case 1781:
                case 1782:
                    break;
                case 1783:
                    return 5.0;
                default:
                    break;
            }
        }
        return 0.0;
    }

    /// <summary>
    /// Returns a new empty list on every call, so this item type reports no field indices.
    /// </summary>
    private static List<int> EmptyLinkList(int count, int[] ids, Reading[] readings)
    {
        return new List<int>();
    }

    /// <summary>
    /// Follows the same rule as ValidateRecord and ValidateRoute, rejecting the record only when
    /// GetFlagAsInt returns 1.
    /// </summary>
    private static int ValidateStatus(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message)
    {
        if (ReliabilityCalculator.GetFlagAsInt() == 1)
        {
            ReliabilityCalculator.ValidateHybridChild(itemId, ref message);
            return ReliabilityCalculator.ErrorCode;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Builds a 2 by 19 table on each call and returns the cell for the type's row and the
    /// environment's mapped column, or 0.0 for an unlisted type.
    /// </summary>
    private static double LookupCrankcaseTable(int environment, int type)
    {
        // The first column of each row equals the plain base rate for that type (0.14 and 0.35),
        // so the later columns already include the environment multiplier.
        double[,] array = new double[,]
        {
            {
                0.14,
                0.17,
                0.21,
                0.49,
                0.56,
                1.68,
                1.12,
                0.76,
                0.42,
                0.98,
                1.96,
                2.1,
                3.36,
                1.4,
                2.52,
                3.08,
                0.14,
                4.48,
                2.1
            },
            {
                0.35,
                0.42,
                0.53,
                1.23,
                1.4,
                4.2,
                2.8,
                1.93,
                1.05,
                2.45,
                4.9,
                5.25,
                8.4,
                3.5,
                6.3,
                8.05,
                0.35,
                11.2,
                5.25
            }
        };
        // Row 0 holds type 2173 and row 1 holds type 2174, the same pairing
        // CalculateCrankcaseEmission uses for its base rates.
        int value = type;
        if (value == 2173)
        {
            return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
        }
        if (value != 2174)
        {
            return 0.0;
        }
        // For example, column 12 holds 3.36 in row 0 and 8.4 in row 1, each 24 times its row's
        // base rate.
        return array[1, ReliabilityCalculator.MapCodeToIndex(environment)];
    }

    /// <summary>
    /// Picks a base rate by category (field 811), refined by subtype, rating or variant, then
    /// multiplies it by an environment factor from the category's row of Matrices167, a quality
    /// factor built from two quality codes, a temperature factor from field 934, and the quantity.
    /// The values are stored under keys 227, 231, 228 and 230.
    /// </summary>
    private static int CalculateParticulateEmission(int mode, int itemId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultIds, ref double failureRate, double[] resultValues)
    {
        double baseRate = 0.0;
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int subType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 813);
        int category = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 811);
        int variant = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 812);
        int firstQuality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 932);
        int secondQuality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 933);
        double rating = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 814);
        double temperature = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 934);
        // Each category picks its own base-rate rule. An unlisted category, subtype or variant
        // leaves the base rate at 0.0.
        if (category == 1917)
        {
            // For category 1917, subtype 1924 uses rating bands: above 10000 gives 5.2, 1000 to
            // 10000 inclusive gives 2.6, and below 1000 gives 1.6. Subtype 1925 has a flat 17.3.
            // For example, a rating of 5000 gives 2.6.
            if (subType != 1924)
            {
                if (subType == 1925)
                {
                    baseRate = 17.3;
                }
            }
            else if (rating > 10000.0)
            {
                baseRate = 5.2;
            }
            else if (rating >= 1000.0 && rating <= 10000.0)
            {
                baseRate = 2.6;
            }
            else
            {
                baseRate = 1.6;
            }
        }
        else if (category == 1918)
        {
            // Category 1918 uses the same rating bands as subtype 1924 of category 1917, with
            // higher rates of 6.4, 3.8 and 2.1.
            if (rating > 10000.0)
            {
                baseRate = 6.4;
            }
            else if (rating >= 1000.0 && rating <= 10000.0)
            {
                baseRate = 3.8;
            }
            else
            {
                baseRate = 2.1;
            }
        }
        else if (category == 1919)
        {
            if (rating < 10.0)
            {
                baseRate = 0.33;
            }
            else
            {
                // The base rate grows linearly from 10 upward. For example, a rating of 25 gives
                // 0.33 × 25 / 10 = 0.825, and anything below 10 is held at 0.33.
                baseRate = 0.33 * rating / 10.0;
            }
        }
        else if (category == 1920)
        {
            // Category 1920 ignores the rating and takes its rate from the variant code (field
            // 812): 2.88 for 1921, 4.31 for 1922 and 11.5 for 1923.
            int value = variant;
            if (value != 1921)
            {
                if (value != 1922)
                {
                    if (value == 1923)
                    {
                        baseRate = 11.5;
                    }
                }
                else
                {
                    baseRate = 4.31;
                }
            }
            else
            {
                baseRate = 2.88;
            }
        }
        baseRate *= ReliabilityCalculator.ScaleFactor;
        // All three factor lookups take the category as their first argument, just as the base
        // rate depends on it.
        double environmentFactor = ReliabilityCalculator.LookupParticulateMatrix(category, environment);
        double qualityFactor = ReliabilityCalculator.LookupQualityFactor(category, firstQuality, secondQuality);
        double temperatureFactor = ReliabilityCalculator.GetTemperatureFactor(category, temperature);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 227, baseRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 231, environmentFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 228, qualityFactor);
        // The temperature factor is stored for reporting.
        ReliabilityCalculator.SetValueForKey(resultCount, resultIds, resultValues, 230, temperatureFactor);
        // Worked case: category 1919 with rating 25 gives 0.825 × ScaleFactor, which is then
        // multiplied by the three factors and the quantity.
        failureRate = (double)(baseRate * environmentFactor * qualityFactor * temperatureFactor * (double)quantity);
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return ReliabilityCalculator.SuccessCode;
    }

    /// <summary>
    /// Matrices167 needs one row for each category from 1917 to 1920, and one column for each
    /// mapped environment index.
    /// </summary>
    private static double LookupParticulateMatrix(int category, int environment)
    {
        // The category offset from 1917 selects the row, so only categories 1917 to 1920 index the
        // matrix.
        return ReliabilityCalculator.Matrices167[category - 1917, ReliabilityCalculator.MapCodeToIndex(environment)];
    }
}
