/*
 * Supplies the part-specific pieces of a factor calculation for part types 2445 through 2452.
 * Those pieces are a curve value interpolated from one of two temperature tables, a
 * frequency-driven response, a base coefficient taken from a fixed grid, the list of parameter
 * indices a part uses, and range checks on its inputs. The three value-returning methods switch on
 * the part type and return 0 for any other type. A parts-count flag from GetPartsCountFlag changes
 * two paths: when it is 1, related codes come from child indices and validation skips the range
 * checks. The parameter keys validation reads (5, 54, 366, 367, 370) are among the keys collected
 * as related codes.
 */
using System.Collections.Generic;


internal partial class EmissionFactorCalculator 
{
    private static double EvaluatePrimaryTable(int partType, double value)
    {
        // Types 2450 and 2451 read TemperatureCurve51; the other six listed types share
        // TemperatureCurve50. The curve's row count from GetLength(0) is passed so the
        // interpolation knows how many points to use.
        switch (partType)
        {
            case 2445:
            case 2446:
            case 2447:
            case 2448:
            case 2449:
            case 2452:
                return InterpolateCurve(TemperatureCurve50.GetLength(0), ref TemperatureCurve50, value);
            case 2450:
            case 2451:
                return InterpolateCurve(TemperatureCurve51.GetLength(0), ref TemperatureCurve51, value);
            default:
                return 0d;
        }
    }

    private static double ComputeResponse(int partType, double frequency, double secondValue)
    {
        // Only 2445 and 2446 use two-dimensional interpolation over frequency and secondValue. The
        // other listed types take a single value indexed by the breakpoint nearest to frequency.
        // Type 2452 reads HighValues at that index, and 2447 to 2451 read LowValues.
        switch (partType)
        {
            case 2445:
            case 2446:
                return InterpolateTable(NumeratorCoefficients.Length, ref NumeratorCoefficients, DenominatorCoefficients.Length, ref DenominatorCoefficients, FactorGrid63, frequency, secondValue);
            case 2447:
            case 2448:
            case 2449:
            case 2450:
            case 2451:
                return LowValues[FindNearestIndex(9, BreakpointFrequencies, frequency)];
            case 2452:
                return HighValues[FindNearestIndex(9, BreakpointFrequencies, frequency)];
            default:
                return 0d;
        }
    }

    private static List<int> CollectRelatedCodes(int index, int[] keys, Reading[] readings)
    {
        List<int> codes = new List<int>();
        // The part type is read with no parent context, so only this part's own readings are
        // searched for key 989.
        int partType = FindIntParameter(index, keys, readings, 0, null, null, 989);
        if (GetPartsCountFlag() == 1)
        {
            // With the parts-count flag at 1, the child indices replace the per-type list
            // entirely, and the list built below is discarded.
            return GetChildIndices(275, index, keys, 989);
        }
        // Each of these three keys is left out for exactly one type: 991 for 2447, 992 for 2448
        // and 369 for 2452.
        if (partType != 2447)
        {
            codes.Add(IndexOfKey(index, keys, 991));
        }
        if (partType != 2448)
        {
            codes.Add(IndexOfKey(index, keys, 992));
        }
        if (partType != 2452)
        {
            codes.Add(IndexOfKey(index, keys, 369));
        }
        // Without stress parameters, only keys 366 and 367 are added, and never for 2445 or 2446.
        // With them, keys 5, 54, 366 and 367 are always added, and key 370 is added for all types
        // except 2445 and 2446. For example, type 2445 with stress parameters yields seven
        // entries: 991, 992, 369, 5, 54, 366, 367.
        if (!StartupManager.GetCurrentProject().IncludeStressParameters)
        {
            if (partType != 2445 && partType != 2446)
            {
                codes.Add(IndexOfKey(index, keys, 366));
                codes.Add(IndexOfKey(index, keys, 367));
            }
        }
        else
        {
            codes.Add(IndexOfKey(index, keys, 5));
            codes.Add(IndexOfKey(index, keys, 54));
            codes.Add(IndexOfKey(index, keys, 366));
            codes.Add(IndexOfKey(index, keys, 367));
            if (partType != 2445 && partType != 2446)
            {
                codes.Add(IndexOfKey(index, keys, 370));
            }
        }
        return codes;
    }

    private static int ValidateOperatingLimits(int parentIndex, int parentType, int index, int[] keys, Reading[] readings, int parentPosition, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        // All values are looked up first with the parent context, so a missing child value can
        // come from the parent's readings.
        int partType = FindIntParameter(index, keys, readings, parentPosition, parentKeys, parentReadings, 989);
        double temperature = FindDoubleParameter(index, keys, readings, parentPosition, parentKeys, parentReadings, 5);
        double operatingPower = FindDoubleParameter(index, keys, readings, parentPosition, parentKeys, parentReadings, 54);
        double ratedPower = FindDoubleParameter(index, keys, readings, parentPosition, parentKeys, parentReadings, 370);
        double operatingVoltage = FindDoubleParameter(index, keys, readings, parentPosition, parentKeys, parentReadings, 366);
        double ratedVoltage = FindDoubleParameter(index, keys, readings, parentPosition, parentKeys, parentReadings, 367);
        // The range checks apply only outside parts-count mode. They run in order, and the first
        // failure sets the message and returns InvalidResult.
        if (GetPartsCountFlag() != 1)
        {
            // Because the upper bounds use a negated <= test, a NaN temperature or ratio fails its
            // check instead of slipping through. For example, a temperature of 120 passes and
            // 120.5 fails.
            if (temperature < 30d || !(temperature <= 120d))
            {
                message = Translator.Translate("The temperature must be between 30 and 120 degrees");
                return InvalidResult;
            }
            if (operatingPower / ratedPower < 0d || !(operatingPower / ratedPower <= 1d))
            {
                message = Translator.Translate("(Operating Power/Rated Power) must be between 0 and 1");
                return InvalidResult;
            }
            if (operatingVoltage / ratedVoltage < 0d || !(operatingVoltage / ratedVoltage <= 1d))
            {
                message = Translator.Translate("(Operating Voltage/Rated Voltage) must be between 0 and 1");
                return InvalidResult;
            }
            return SuccessCode;
        }
        // In parts-count mode, the only rejection is for types 2450 and 2451.
        if (partType == 2450 || partType == 2451)
        {
            message = "Microwave transistor not allowed as the child of a hybrid";
            return InvalidResult;
        }
        return SuccessCode;
    }

    private static double LookupCoefficient(int environment, int partType, double power, int subType, int packageType, double frequency)
    {
        // There are 16 rows, selected by part type and a second attribute, and 19 columns,
        // selected through MapPartIndex(environment).
        double[,] table = new double[,]
        {
            {0.0006, 0.0007, 0.0011, 0.0025, 0.0033, 0.0074, 0.004, 0.0028, 0.0018, 0.0038, 0.0115, 0.0088, 0.018, 0.0048, 0.009, 0.0125, 0.0003, 0.0167, 0.0083},
            {0.0009, 0.001, 0.0016, 0.0038, 0.005, 0.0111, 0.006, 0.0042, 0.0027, 0.0057, 0.0173, 0.0131, 0.027, 0.0073, 0.0135, 0.0188, 0.0004, 0.025, 0.0125},
            {0.0011, 0.0012, 0.002, 0.0048, 0.0063, 0.0138, 0.0075, 0.0053, 0.0034, 0.0071, 0.0216, 0.0164, 0.0338, 0.0091, 0.0169, 0.0234, 0.0005, 0.0313, 0.0156},
            {0.0008, 0.0008, 0.0013, 0.0032, 0.0042, 0.0092, 0.005, 0.0035, 0.0023, 0.0047, 0.0144, 0.0109, 0.0225, 0.006, 0.0113, 0.0156, 0.0003, 0.0208, 0.0104},
            {0.0011, 0.0012, 0.0019, 0.0044, 0.0058, 0.0129, 0.007, 0.0049, 0.0032, 0.0066, 0.0201, 0.0153, 0.0315, 0.0085, 0.0158, 0.0219, 0.0005, 0.0292, 0.0146},
            {0.0015, 0.0017, 0.0027, 0.0063, 0.0083, 0.0184, 0.01, 0.007, 0.0045, 0.0095, 0.0288, 0.0219, 0.045, 0.0121, 0.0225, 0.0313, 0.0007, 0.0417, 0.0208},
            {0.003, 0.0033, 0.0053, 0.0127, 0.0167, 0.0368, 0.02, 0.014, 0.009, 0.0189, 0.0575, 0.0438, 0.09, 0.0242, 0.045, 0.0625, 0.0014, 0.0833, 0.0417},
            {0.0015, 0.0017, 0.0027, 0.0063, 0.0083, 0.0184, 0.01, 0.007, 0.0045, 0.0095, 0.0288, 0.0219, 0.045, 0.0121, 0.0225, 0.0313, 0.0007, 0.0417, 0.0208},
            {0.0128, 0.014, 0.0227, 0.0538, 0.0708, 0.1565, 0.085, 0.0595, 0.0383, 0.0803, 0.2444, 0.1859, 0.3825, 0.1027, 0.1913, 0.2656, 0.0057, 0.3542, 0.1771},
            {0.0132, 0.0145, 0.0235, 0.0557, 0.0733, 0.1621, 0.088, 0.0616, 0.0396, 0.0832, 0.253, 0.1925, 0.396, 0.1063, 0.198, 0.275, 0.0059, 0.3667, 0.1833},
            {0.092, 0.1011, 0.1635, 0.3882, 0.5108, 1.1289, 0.613, 0.4291, 0.2759, 0.5793, 1.7624, 1.3409, 2.7585, 0.7407, 1.3793, 1.9156, 0.0414, 2.5542, 1.2771},
            {0.0024, 0.0026, 0.0042, 0.01, 0.0131, 0.029, 0.0158, 0.011, 0.0071, 0.0149, 0.0453, 0.0345, 0.0709, 0.019, 0.0354, 0.0492, 0.0011, 0.0656, 0.0328},
            {0.1027, 0.1129, 0.2053, 0.4877, 0.77, 1.8544, 0.77, 0.5903, 0.3465, 0.797, 3.4682, 2.0213, 5.4285, 1.1165, 2.7143, 2.8875, 0.0462, 3.85, 1.925},
            {0.2053, 0.2259, 0.4107, 0.9753, 1.54, 3.7088, 1.54, 1.1807, 0.693, 1.5939, 6.9364, 4.0425, 10.857, 2.233, 5.4285, 5.775, 0.0924, 7.7, 3.85},
            {0.0054, 0.0059, 0.0096, 0.0228, 0.03, 0.0663, 0.036, 0.0252, 0.0162, 0.034, 0.1035, 0.0788, 0.162, 0.0435, 0.081, 0.1125, 0.0024, 0.15, 0.075},
            {0.01, 0.011, 0.02, 0.0475, 0.075, 0.1806, 0.075, 0.0575, 0.0338, 0.0776, 0.3378, 0.1969, 0.5288, 0.1088, 0.2644, 0.2813, 0.0045, 0.375, 0.1875}
        };
        switch (partType)
        {
            case 2445:
                // The power bands are below 0.6, from 0.6 through 6, and above 6. For example, a
                // power of 0.6 or 6 picks row 1, while 6.01 picks row 2. Type 2446 uses the same
                // bands on rows 3 to 5.
                if (power < 0.6)
                {
                    return table[0, MapPartIndex(environment)];
                }
                if (power <= 6d)
                {
                    return table[1, MapPartIndex(environment)];
                }
                return table[2, MapPartIndex(environment)];
            case 2446:
                if (power < 0.6)
                {
                    return table[3, MapPartIndex(environment)];
                }
                if (power <= 6d)
                {
                    return table[4, MapPartIndex(environment)];
                }
                return table[5, MapPartIndex(environment)];
            case 2447:
                // Subtypes 2453 and 2454 pick rows 6 and 7, and any other subtype falls to row 8.
                if (subType == 2453)
                {
                    return table[6, MapPartIndex(environment)];
                }
                if (subType == 2454)
                {
                    return table[7, MapPartIndex(environment)];
                }
                return table[8, MapPartIndex(environment)];
            case 2448:
                // Only package type 2456 picks row 9; every other package picks row 10.
                if (packageType == 2456)
                {
                    return table[9, MapPartIndex(environment)];
                }
                return table[10, MapPartIndex(environment)];
            case 2449:
                return table[11, MapPartIndex(environment)];
            case 2450:
                return table[12, MapPartIndex(environment)];
            case 2451:
                return table[13, MapPartIndex(environment)];
            case 2452:
                // A frequency of exactly 1 still picks row 14; anything above 1 picks row 15.
                if (frequency <= 1d)
                {
                    return table[14, MapPartIndex(environment)];
                }
                return table[15, MapPartIndex(environment)];
            default:
                return 0d;
        }
    }

    public EmissionFactorCalculator()
    {
    }
}
