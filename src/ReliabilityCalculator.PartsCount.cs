/*
 * Computes the failure rate of a monolithic microcircuit in one of two ways: a parts-count lookup
 * by environment, package pin type and size band, or a stress model. CalculatePartsCountRate reads
 * each input by id through FindIntValue or FindDoubleValue, using the default readings when the
 * part's own readings lack a value. It picks a lookup table by part type and type code, then
 * writes the per-unit rate under result key 227 and the quantity-scaled rate into failureRate. The
 * stress branch hands off to CalculateMonolithicStressRate, which sets result to ErrorCode here.
 * GetPartsCountParameterIds lists which inputs the current mode ignores, using the same hybrid
 * flag and ReportShowFooter setting that choose the branch.
 */
using System.Collections.Generic;

internal partial class ReliabilityCalculator
{
    /// <summary>
    /// Monolithic microcircuits (part types 233 to 236 and 260). Under the GJB parts-count flag, outside a hybrid,
    /// the rate is the parts-count rate of the environment and size band times the quantity, in the
    /// same bands CalculatePartsCount checks. Otherwise the stress rate comes from CalculateMonolithicStressRate.
    /// </summary>
    private static int CalculatePartsCountRate(int mode, int partType, int count, int[] keys, Reading[] readings, int defaultCount, int[] defaultKeys, Reading[] defaultReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] results)
    {
        double rate = 0d;
        // Id 0 is the quantity, used only as the final multiplier. A quantity of 0 gives a
        // failureRate of 0, yet the per-unit rate is still stored at key 227.
        int quantity = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 0);
        int environment = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 763);
        int pinType = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 838);
        // A hybrid child (flag 1) never takes this branch, even when ReportShowFooter is set. It
        // always falls through to the stress branch.
        if (StartupManager.GetCurrentProject().ReportShowFooter && GetFlagAsInt() != 1)
        {
            if (partType == 233)
            {
                int typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 828);
                int gates = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 834);
                rate = LookupGateRate(environment, typeCode, pinType, gates);
            }
            else if (partType == 234)
            {
                int transistors = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 835);
                rate = LookupThermalRate(environment, pinType, transistors);
            }
            else if (partType == 235)
            {
                int typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 842);
                int transistors = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 835);
                rate = LookupTransistorRate(environment, typeCode, pinType, transistors);
            }
            else if (partType == 236)
            {
                int typeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 843);
                int bits = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 844);
                // The 236 type codes are grouped by the lookup table that holds their rates. Every
                // group except the default also passes the bit count to pick a size band.
                switch (typeCode)
                {
                    case 1976:
                    case 1977:
                        rate = LookupBitRate(environment, typeCode, pinType, bits);
                        break;
                    case 1979:
                    case 1980:
                    case 1981:
                    case 1982:
                        rate = LookupPackageRate(environment, typeCode, pinType, bits);
                        break;
                    case 1978:
                        rate = LookupInterfaceRate(environment, typeCode, pinType, bits);
                        break;
                    case 2233:
                        rate = LookupPinRate(environment, typeCode, pinType, bits);
                        break;
                    case 1983:
                    case 1984:
                    case 2232:
                        rate = LookupEnvironmentRate(environment, typeCode, pinType, bits);
                        break;
                    default:
                        // Types without a bit limit in CalculatePartsCount have one rate per
                        // environment.
                        rate = LookupInterfaceFixedRate(environment, typeCode, pinType);
                        break;
                }
            }
            else
            {
                // The parts-count rates of part type 260 are not in the program.
                return ErrorCode;
            }
            // Only the parts-count rate is scaled by ScaleFactor. Both key 227 and failureRate get
            // the scaled value, and the stress branch applies no such scale.
            rate *= ScaleFactor;
            SetValueForKey(resultCount, resultKeys, results, 227, rate);
            // failureRate is the stored per-unit rate times the quantity. For example, a scaled
            // rate of 0.02 with quantity 5 gives 0.1.
            failureRate = rate * quantity;
            return SuccessCode;
        }

        // result is filled in by CalculateMonolithicStressRate, and only a value of 1 is accepted
        // below. message is filled in but not used afterwards.
        int result = 0;
        string message = "";
        int stressTypeCode = 0;
        // Only types 233, 235 and 236 have a type input, read from the same ids as in the
        // parts-count branch. Types 234 and 260 keep a type code of 0.
        if (partType == 233)
        {
            stressTypeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 828);
        }
        else if (partType == 235)
        {
            stressTypeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 842);
        }
        else if (partType == 236)
        {
            stressTypeCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 843);
        }
        int technologyCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 832);
        int packageCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 833);
        int styleCode = FindIntValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 839);
        double temperature = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 830);
        double stressValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 54);
        double powerValue = FindDoubleValue(count, keys, readings, defaultCount, defaultKeys, defaultReadings, 831);
        // Mode 1 discards the entered temperature and technology and uses 35 and code 1945
        // instead. These are the two inputs that GetPartsCountParameterIds hides for a hybrid
        // child.
        if (mode == 1)
        {
            temperature = 35d;
            technologyCode = 1945;
        }
        CalculateMonolithicStressRate(partType, environment, stressTypeCode, technologyCode, styleCode, packageCode, temperature, powerValue, stressValue, ref rate, SuccessCode, ref message, ref result);
        // When result is anything other than 1, the method returns before writing, so results and
        // failureRate keep their earlier values.
        if (result != 1)
        {
            return ErrorCode;
        }
        SetValueForKey(resultCount, resultKeys, results, 227, rate);
        failureRate = rate * quantity;
        return SuccessCode;
    }

    /// <summary>
    /// The stress rate of a monolithic microcircuit and its limit check. The stress model's factors
    /// for these part types are not in the program, so result is ErrorCode and message says so.
    /// </summary>
    private static void CalculateMonolithicStressRate(int partType, int qualityCode, int typeCode, int technologyCode, int styleCode, int packageCode, double temperature, double powerValue, double stressValue, ref double rate, int successCode, ref string message, ref int result)
    {
        rate = 0d;
        // The text uses the Notes of the CodeRegistry.Components entry at index partType.
        message = "The stress data for " + CodeRegistry.Components[partType].Notes + " is not in the program.";
        result = ErrorCode;
    }

    /// <summary>
    /// Positions of the inputs the current mode does not use. A hybrid child takes the fixed
    /// temperature and technology; parts count uses only the environment, the package type, the
    /// type and the count.
    /// </summary>
    private static List<int> GetPartsCountParameterIds(int partType, int count, int[] ids, Reading[] readings)
    {
        // The list holds positions returned by IndexOfValue, not the ids themselves, in the order
        // they are added.
        List<int> list = new List<int>();
        // The hybrid flag is checked first, so a hybrid child hides only temperature (830) and
        // technology (832), even when ReportShowFooter is set.
        if (GetFlagAsInt() == 1)
        {
            list.Add(IndexOfValue(count, ids, 830));
            list.Add(IndexOfValue(count, ids, 832));
        }
        else if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // In parts count, every stress-only input is hidden, leaving the inputs the lookup
            // uses. The cycles input 845 is added only for type 236.
            list.Add(IndexOfValue(count, ids, 832));
            list.Add(IndexOfValue(count, ids, 833));
            list.Add(IndexOfValue(count, ids, 839));
            list.Add(IndexOfValue(count, ids, 840));
            list.Add(IndexOfValue(count, ids, 830));
            list.Add(IndexOfValue(count, ids, 54));
            list.Add(IndexOfValue(count, ids, 831));
            if (partType == 236)
            {
                list.Add(IndexOfValue(count, ids, 845));
            }
        }
        else if (partType == 236)
        {
            // Read/write cycles are checked only for types 2232 and 1984.
            int typeCode = FindIntValue(count, ids, readings, 0, null, null, 843);
            // For any other 236 type code the cycles input is hidden. When neither mode applies
            // and the part type is not 236, the list stays empty.
            if (typeCode != 2232 && typeCode != 1984)
            {
                list.Add(IndexOfValue(count, ids, 845));
            }
        }
        return list;
    }
}
