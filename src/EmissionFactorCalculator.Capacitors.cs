/*
 * Computes a per-item result for three families of parts. One family is keyed on the style read
 * under key 964, one on the type under key 971 and one on the type under key 978. Each calculation
 * reads its inputs by numeric key from the item and parent arrays, picks a base rate, multiplies
 * it by ScaleFactor and by the quantity, and writes each factor into outputValues through
 * SetOutputValue. The project's UseReferenceTables setting chooses between a per-environment table
 * lookup and a formula with several correction factors. GetPartsCountFlag steers the validation
 * methods and the lists of parameter positions. Every factor helper returns 0.0 for an
 * unrecognised code, and that 0.0 turns the final product into 0.
 */
using System.Collections.Generic;
internal partial class EmissionFactorCalculator
{
    /// <summary>
    /// Chooses one of three paths and returns the product through the ref result. A nonzero mode
    /// uses a flat base rate per style. Mode 0 with reference tables uses GetLossCoefficient times
    /// the quality factor. Mode 0 without reference tables multiplies a base rate by five
    /// correction factors. In every path the factors are written under keys 274 to 279 of the
    /// output arrays, so the stored factors always multiply out to result divided by quantity.
    /// </summary>
    private static int CalculateComponentLoss(int mode, int partType, int itemIndex, int[] itemKeys, Reading[] itemReadings, int parentIndex, int[] parentKeys, Reading[] parentReadings, int outputIndex, int[] outputKeys, ref double result, double[] outputValues)
    {
        // Every input is fetched with the same item and parent arrays, and only the numeric key
        // differs. Key 0 gives the quantity that multiplies every result below.
        int quantity = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 0);
        int environment = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 763);
        int style = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 964);
        int quality = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 963);
        int application = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 965);
        int variant = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 966);
        int rating = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 967);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 370);
        // The ratio is computed before any branch, but only the formula path uses it. In double
        // arithmetic a ratedPower of 0 gives Infinity, or NaN when operatingPower is also 0, and
        // no exception is thrown.
        double stressRatio = operatingPower / ratedPower;
        // Starting at 0.0 means a style that matches none of the tests below leaves the base rate,
        // and so the result, at 0.
        double baseRate = 0.0;
        // With a nonzero mode only the style matters. Styles 2317 to 2320 match no test in this
        // block and end with a base rate of 0.
        if (mode != 0)
        {
            // These are separate ifs rather than else-ifs. Their style groups do not overlap, so
            // at most one assignment runs and their order does not matter.
            if (style == 2307 || style == 2308 || style == 2309)
            {
                baseRate = 0.0022;
            }
            if (style == 2311 || style == 2314)
            {
                baseRate = 0.0004;
            }
            if (style == 2310)
            {
                baseRate = 0.0003;
            }
            if (style == 2312)
            {
                baseRate = 0.0005;
            }
            if (style == 2313)
            {
                baseRate = 0.0021;
            }
            if (style == 2315 || style == 2316)
            {
                baseRate = 0.0024;
            }
            // ScaleFactor is applied after the style choice, exactly as in the other two paths, so
            // the value stored under key 274 already includes it.
            baseRate *= EmissionFactorCalculator.ScaleFactor;
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
            // The unused factors are stored as 1.0 so that the breakdown under keys 275 to 279
            // stays consistent with a result that is just the base rate times the quantity.
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 278, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 279, 1.0);
            // Example: style 2310 with a quantity of 4 gives 0.0003 × ScaleFactor × 4 = 0.0012 ×
            // ScaleFactor.
            result = baseRate * quantity;
        }
        else
        {
            // The project setting is read again on every call, so changing it changes which path
            // the next calculation takes.
            if (StartupManager.GetCurrentProject().UseReferenceTables)
            {
                // The table already depends on the environment, so no separate environment factor
                // is applied. GetLossCoefficient returns 0.0 for an unlisted style, and for style
                // 2315 or 2316 with a rating outside 2325 to 2327.
                baseRate = EmissionFactorCalculator.GetLossCoefficient(environment, style, variant, rating) * EmissionFactorCalculator.ScaleFactor;
                // The quality factor is the only correction on this path. An unlisted quality code
                // gives 0.0 and makes the result 0.
                double qualityFactor = EmissionFactorCalculator.GetFrequencyFactor(quality);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 278, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 279, 1.0);
                result = baseRate * qualityFactor * quantity;
            }
            else
            {
                // Base rates for the formula path. The variant matters only for style 2312 and the
                // rating only for styles 2315 and 2316. Styles 2307, 2308, 2313 and 2319 share
                // 0.0023.
                if (style == 2307 || style == 2308 || style == 2313 || style == 2319)
                {
                    baseRate = 0.0023;
                }
                // Style 2312 gets 0.0005 only when the variant is 2323. The variant 2324 case is
                // handled further down.
                if (style == 2309 || style == 2311 || (style == 2312 && variant == 2323))
                {
                    baseRate = 0.0005;
                }
                if (style == 2310 || style == 2314)
                {
                    baseRate = 0.0004;
                }
                // In C#, && binds tighter than ||, so this reads as (2312 with variant 2324) or
                // style 2317, both at 0.0027. Style 2312 with any other variant matches neither
                // test and keeps 0.
                if (style == 2312 && variant == 2324 || style == 2317)
                {
                    baseRate = 0.0027;
                }
                // The rating picks the rate through inverted nested tests: 2325 gives 0.003, 2326
                // gives 0.005 and 2327 gives 0.008. Any other rating leaves 0. Example: style 2315
                // with rating 2326 reaches the else branch and gets 0.005.
                if (style == 2315)
                {
                    if (rating != 2325)
                    {
                        if (rating != 2326)
                        {
                            if (rating == 2327)
                            {
                                baseRate = 0.008;
                            }
                        }
                        else
                        {
                            baseRate = 0.005;
                        }
                    }
                    else
                    {
                        baseRate = 0.003;
                    }
                }
                // Same rating structure as style 2315 but with higher rates: 2325 gives 0.008,
                // 2326 gives 0.015 and 2327 gives 0.021.
                if (style == 2316)
                {
                    if (rating != 2325)
                    {
                        if (rating != 2326)
                        {
                            if (rating == 2327)
                            {
                                baseRate = 0.021;
                            }
                        }
                        else
                        {
                            baseRate = 0.015;
                        }
                    }
                    else
                    {
                        baseRate = 0.008;
                    }
                }
                if (style == 2318)
                {
                    baseRate = 0.001;
                }
                if (style == 2320)
                {
                    baseRate = 0.0083;
                }
                baseRate *= EmissionFactorCalculator.ScaleFactor;
                // Each factor comes from its own helper. Any helper that returns 0.0 for an
                // unrecognised code zeroes the whole product.
                double environmentFactor = EmissionFactorCalculator.GetLoadFactor(environment);
                double qualityFactor = EmissionFactorCalculator.GetFrequencyFactor(quality);
                // The stress factor uses the ratio computed at the top. Each style in 2307 to 2320
                // falls into one of the style groups of GetCorrectionFactorA, and each also falls
                // into one of the groups of GetCorrectionFactorB.
                double stressFactor = EmissionFactorCalculator.GetCorrectionFactorA(style, stressRatio);
                double temperatureFactor = EmissionFactorCalculator.GetCorrectionFactorB(style, temperature);
                double applicationFactor = EmissionFactorCalculator.GetParallelFactor(style, application);
                // Each factor goes under its own key: 274 base rate, 276 quality, 275 environment,
                // 277 temperature, 278 stress and 279 application. The same keys are written with
                // 1.0 in the simpler paths.
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, environmentFactor);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, temperatureFactor);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 278, stressFactor);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 279, applicationFactor);
                // Example: style 2315, rating 2326, quality 2278 (factor 1.0) and an application
                // other than 2321 (factor 1.1 only for 2321, so 1.0 here). The result is then
                // 0.005 × ScaleFactor × environmentFactor × temperatureFactor × stressFactor ×
                // quantity.
                result = baseRate * environmentFactor * qualityFactor * temperatureFactor * stressFactor * applicationFactor * quantity;
            }
        }
        // No input is checked here and every path returns SuccessCode. Range checks live in
        // ValidateOperatingRange2.
        return EmissionFactorCalculator.SuccessCode;
    }
    /// <summary>
    /// Takes the environment column from MapPartIndex, the same mapping that selects columns in the
    /// coefficient tables, and reads the single-row LoadFactorTable with it.
    /// </summary>
    private static double GetLoadFactor(int environment)
    {
        return EmissionFactorCalculator.LoadFactorTable[EmissionFactorCalculator.MapPartIndex(environment)];
    }
    /// <summary>
    /// Maps six quality codes to factors rising by roughly threefold steps: 2275 gives 0.03, 2276
    /// gives 0.1, 2277 gives 0.3, 2278 gives 1.0, 2279 gives 3.0 and 2280 gives 10.0. Example: 2279
    /// returns 3.0. Any other code returns 0.0.
    /// </summary>
    private static double GetFrequencyFactor(int quality)
    {
        if (quality == 2275)
        {
            return 0.03;
        }
        if (quality == 2276)
        {
            return 0.1;
        }
        if (quality == 2277)
        {
            return 0.3;
        }
        if (quality == 2278)
        {
            return 1.0;
        }
        if (quality == 2279)
        {
            return 3.0;
        }
        // The test is inverted. Any code still not 2280 at this point is unlisted and gets 0.0,
        // and only 2280 falls through to 10.0.
        if (quality != 2280)
        {
            return 0.0;
        }
        return 10.0;
    }
    /// <summary>
    /// Every style group uses the same index, FindNearestIndex(9, LossBreakpoints, stressRatio),
    /// and only the table read differs. Each of the five tables must therefore cover every index
    /// that call can return, or an IndexOutOfRangeException follows. A style outside the listed
    /// groups returns 0.0.
    /// </summary>
    private static double GetCorrectionFactorA(int style, double stressRatio)
    {
        if (style == 2307 || style == 2308 || style == 2309 || style == 2319)
        {
            return EmissionFactorCalculator.ShellLossFactors[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.LossBreakpoints, stressRatio)];
        }
        if (style == 2310 || style == 2311 || style == 2312 || style == 2314)
        {
            return EmissionFactorCalculator.CoreLossFactors[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.LossBreakpoints, stressRatio)];
        }
        if (style == 2313 || style == 2317 || style == 2318)
        {
            return EmissionFactorCalculator.ValueSeries07[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.LossBreakpoints, stressRatio)];
        }
        if (style == 2315 || style == 2316)
        {
            return EmissionFactorCalculator.RotorLossFactors[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.LossBreakpoints, stressRatio)];
        }
        if (style == 2320)
        {
            return EmissionFactorCalculator.StatorLossFactors[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.LossBreakpoints, stressRatio)];
        }
        return 0.0;
    }
    /// <summary>
    /// Picks one of five temperature curves by style. It passes the curve's row count,
    /// GetLength(0), and the static array itself by ref to InterpolateCurve. These groups differ
    /// from those of GetCorrectionFactorA; for example, 2320 shares a curve with 2307 and 2308
    /// here. An unlisted style returns 0.0.
    /// </summary>
    private static double GetCorrectionFactorB(int style, double temperature)
    {
        if (style == 2307 || style == 2308 || style == 2320)
        {
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve1.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve1, temperature);
        }
        if (style == 2309 || style == 2312 || style == 2313 || style == 2319)
        {
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve2.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve2, temperature);
        }
        if (style == 2310 || style == 2311 || style == 2315 || style == 2316)
        {
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve3.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve3, temperature);
        }
        if (style == 2314)
        {
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve4.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve4, temperature);
        }
        if (style == 2317 || style == 2318)
        {
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve5.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve5, temperature);
        }
        return 0.0;
    }
    /// <summary>
    /// Application code 2321 raises the factor for some styles. Style 2314 gets 1.3. Styles 2307 to
    /// 2309, 2312, 2315 and 2316 get 1.1. Every other case returns 1.0.
    /// </summary>
    private static double GetParallelFactor(int style, int application)
    {
        // Style 2312 skips the switch and goes straight to the shared application check at the
        // end.
        if (style != 2312)
        {
            switch (style)
            {
                // Style 2314 is the only style that can get 1.3. With any other application it
                // breaks out and reaches the shared check, which gives 1.0 because the application
                // is not 2321.
                case 2314:
                    if (application == 2321)
                    {
                        return 1.3;
                    }
                    break;
                // Both styles break out with no early return, so they take the shared check: 1.1
                // for application 2321, otherwise 1.0.
                case 2315:
                case 2316:
                    break;
                // Only styles 2307 to 2309 continue to the shared check. Any other style,
                // including one outside the known range, returns 1.0 whatever the application.
                default:
                    if (style != 2307 && style != 2308 && style != 2309)
                    {
                        return 1.0;
                    }
                    break;
            }
        }
        // Reached only for styles 2307 to 2309, 2312, 2315 and 2316, and for 2314 with a non-2321
        // application.
        if (application == 2321)
        {
            return 1.1;
        }
        return 1.0;
    }
    /// <summary>
    /// Builds a list of positions returned by IndexOfKey for the parameter keys that apply to this
    /// item's style. The style is read passing 0 and null for all three parent arguments.
    /// </summary>
    private static List<int> GetRequiredParameterIds(int itemIndex, int[] itemKeys, Reading[] itemReadings)
    {
        List<int> list = new List<int>();
        int style = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, 0, null, null, 964);
        // A nonzero flag returns GetChildIndices directly with 265 and key 964. The empty list and
        // the style read above then go unused.
        if (EmissionFactorCalculator.GetPartsCountFlag() != 0)
        {
            return EmissionFactorCalculator.GetChildIndices(265, itemIndex, itemKeys, 964);
        }
        // Without reference tables the list holds at most keys 966, 967 and 965, chosen by style.
        // Example: style 2315 adds only 966, since it is excluded from 967 and is not in the 965
        // group. Style 2312 adds only 967.
        if (!StartupManager.GetCurrentProject().UseReferenceTables)
        {
            if (style != 2312)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 966));
            }
            if (style != 2315 && style != 2316)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 967));
            }
            if (style == 2310 || style == 2311 || style == 2313 || style == 2317 || style == 2318 || style == 2319 || style == 2320)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 965));
            }
        }
        else
        {
            // With reference tables, keys 5, 54, 370 and 965 are always added. Keys 966 and 967
            // then follow the same style exclusions as the other branch.
            list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 5));
            list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 54));
            list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 370));
            list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 965));
            if (style != 2312)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 966));
            }
            if (style != 2315 && style != 2316)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 967));
            }
        }
        // Entries appear in the order they were added. A key may appear once at most, because each
        // key is added by a single statement.
        return list;
    }
    /// <summary>
    /// Writes message and returns InvalidResult on the first failed check. On success it returns
    /// SuccessCode and leaves message unchanged.
    /// </summary>
    private static int ValidateOperatingRange2(int mode, int partType, int itemIndex, int[] itemKeys, Reading[] itemReadings, int parentIndex, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        int style = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 964);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 370);
        // A nonzero flag checks only the style: styles 2317 to 2320 are rejected. Temperature and
        // the power ratio are not checked in this case.
        if (EmissionFactorCalculator.GetPartsCountFlag() != 0)
        {
            if (style == 2317 || style == 2318 || style == 2319 || style == 2320)
            {
                message = "Variable capacitors not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        else
        {
            // Both bounds are inclusive, so 30 and 120 pass. Writing the upper test as !(t <= 120)
            // also rejects NaN, because every comparison with NaN is false.
            if (temperature < 30.0 || !(temperature <= 120.0))
            {
                message = Translator.Translate("The temperature must be between 30 and 120 degrees");
                return EmissionFactorCalculator.InvalidResult;
            }
            // Computes the same ratio as CalculateComponentLoss, and 0 and 1 are both accepted.
            // Example: 0.6 / 0.5 = 1.2 is rejected. A ratedPower of 0 gives Infinity or NaN, and
            // the !(<= 1.0) form rejects both.
            if (operatingPower / ratedPower < 0.0 || !(operatingPower / ratedPower <= 1.0))
            {
                message = Translator.Translate("(Operating Power/Rated Power) must be between 0 and 1");
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        return EmissionFactorCalculator.SuccessCode;
    }
    /// <summary>
    /// Holds a 19 × 19 table that is allocated as a local on every call. The row is chosen by
    /// style, by variant for 2312 and by rating for 2315 and 2316. The column comes from
    /// MapPartIndex(environment), so a column index outside 0 to 18 throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static double GetLossCoefficient(int environment, int style, int variant, int rating)
    {
        double[,] array = new double[,]
        {
            {
                0.0022,
                0.0024,
                0.0035,
                0.0058,
                0.0072,
                0.0118,
                0.0098,
                0.0069,
                0.0044,
                0.0091,
                0.0154,
                0.0103,
                0.0224,
                0.008,
                0.0134,
                0.018,
                0.0022,
                0.0282,
                0.0154
            },
            {
                0.0022,
                0.0024,
                0.0035,
                0.0058,
                0.0072,
                0.0118,
                0.0098,
                0.0069,
                0.0044,
                0.0091,
                0.0154,
                0.0103,
                0.0224,
                0.008,
                0.0134,
                0.018,
                0.0022,
                0.0282,
                0.0154
            },
            {
                0.0005,
                0.0005,
                0.0008,
                0.0013,
                0.0016,
                0.0028,
                0.0021,
                0.0015,
                0.001,
                0.0019,
                0.0036,
                0.0023,
                0.0052,
                0.0018,
                0.0031,
                0.004,
                0.0005,
                0.0063,
                0.0035
            },
            {
                0.0003,
                0.0004,
                0.0007,
                0.0011,
                0.0018,
                0.0034,
                0.0018,
                0.0014,
                0.0008,
                0.0018,
                0.0056,
                0.0026,
                0.0081,
                0.002,
                0.0049,
                0.0046,
                0.0003,
                0.0072,
                0.0039
            },
            {
                0.0004,
                0.0004,
                0.0007,
                0.0012,
                0.002,
                0.0036,
                0.002,
                0.0015,
                0.0009,
                0.002,
                0.006,
                0.0028,
                0.0088,
                0.0022,
                0.0053,
                0.0049,
                0.0004,
                0.0077,
                0.0042
            },
            {
                0.0005,
                0.0005,
                0.0008,
                0.0013,
                0.0017,
                0.0029,
                0.0022,
                0.0016,
                0.001,
                0.0021,
                0.0038,
                0.0025,
                0.0055,
                0.0019,
                0.0033,
                0.0043,
                0.0005,
                0.0067,
                0.0037
            },
            {
                0.0024,
                0.0026,
                0.004,
                0.0067,
                0.0086,
                0.0147,
                0.0112,
                0.0078,
                0.0051,
                0.0104,
                0.0191,
                0.0123,
                0.0277,
                0.0095,
                0.0166,
                0.0215,
                0.0024,
                0.0337,
                0.0184
            },
            {
                0.0021,
                0.0023,
                0.0035,
                0.0058,
                0.0075,
                0.0129,
                0.0098,
                0.0069,
                0.0044,
                0.0091,
                0.0167,
                0.0107,
                0.0243,
                0.0083,
                0.0146,
                0.0188,
                0.0021,
                0.0295,
                0.0161
            },
            {
                0.0004,
                0.0004,
                0.0007,
                0.0011,
                0.0013,
                0.0021,
                0.0018,
                0.0012,
                0.0008,
                0.0016,
                0.0026,
                0.0018,
                0.0038,
                0.0014,
                0.0023,
                0.0032,
                0.0004,
                0.005,
                0.0027
            },
            {
                0.0024,
                0.0026,
                0.0045,
                0.0075,
                0.0126,
                0.0235,
                0.0126,
                0.0097,
                0.0057,
                0.0128,
                0.0388,
                0.018,
                0.0564,
                0.014,
                0.0338,
                0.0315,
                0.0024,
                0.0492,
                0.027
            },
            {
                0.004,
                0.0043,
                0.0075,
                0.0125,
                0.021,
                0.0391,
                0.021,
                0.0161,
                0.0095,
                0.0213,
                0.0646,
                0.03,
                0.094,
                0.0233,
                0.0564,
                0.0525,
                0.004,
                0.0825,
                0.045
            },
            {
                0.0064,
                0.0069,
                0.012,
                0.02,
                0.0336,
                0.0626,
                0.0336,
                0.0258,
                0.0152,
                0.034,
                0.1034,
                0.048,
                0.1504,
                0.0372,
                0.0902,
                0.084,
                0.0064,
                0.132,
                0.072
            },
            {
                0.0064,
                0.0069,
                0.012,
                0.02,
                0.0336,
                0.0626,
                0.0336,
                0.0258,
                0.0152,
                0.034,
                0.1034,
                0.048,
                0.1504,
                0.0372,
                0.0902,
                0.084,
                0.0064,
                0.132,
                0.072
            },
            {
                0.012,
                0.013,
                0.0225,
                0.0375,
                0.063,
                0.1173,
                0.063,
                0.0483,
                0.0285,
                0.0638,
                0.1939,
                0.09,
                0.282,
                0.0698,
                0.1692,
                0.1575,
                0.012,
                0.2475,
                0.135
            },
            {
                0.0168,
                0.0181,
                0.0315,
                0.0525,
                0.0882,
                0.1642,
                0.0882,
                0.0676,
                0.0399,
                0.0894,
                0.2714,
                0.126,
                0.3948,
                0.0977,
                0.2369,
                0.2205,
                0.0168,
                0.3465,
                0.189
            },
            {
                0.0021,
                0.0023,
                0.004,
                0.0067,
                0.0097,
                0.0178,
                0.0112,
                0.0082,
                0.0051,
                0.0109,
                0.0242,
                0.0139,
                0.0352,
                0.0107,
                0.0211,
                0.0243,
                0.0021,
                0.0381,
                0.0208
            },
            {
                0.0009,
                0.001,
                0.0015,
                0.0025,
                0.0036,
                0.0067,
                0.0042,
                0.0031,
                0.0019,
                0.0041,
                0.0091,
                0.0052,
                0.0132,
                0.004,
                0.0079,
                0.0091,
                0.0008,
                0.0143,
                0.0078
            },
            {
                0.0021,
                0.0023,
                0.0035,
                0.0058,
                0.0075,
                0.0129,
                0.0098,
                0.0069,
                0.0044,
                0.0091,
                0.0167,
                0.0107,
                0.0243,
                0.0083,
                0.0146,
                0.0188,
                0.0021,
                0.0295,
                0.0161
            },
            {
                0.0079,
                0.0086,
                0.0125,
                0.0208,
                0.0257,
                0.0422,
                0.035,
                0.0257,
                0.0158,
                0.0339,
                0.055,
                0.0367,
                0.08,
                0.0284,
                0.048,
                0.0642,
                0.0079,
                0.1008,
                0.055
            }
        };
        // Row layout: styles 2307 to 2311 use rows 0 to 4. Style 2312 uses row 5 or 6. Style 2313
        // uses row 7 and 2314 row 8. Style 2315 uses rows 9 to 11 and 2316 rows 12 to 14. Styles
        // 2317 to 2320 use rows 15 to 18.
        switch (style)
        {
            case 2307:
                return array[0, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2308:
                return array[1, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2309:
                return array[2, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2310:
                return array[3, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2311:
                return array[4, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2312:
                // Variant 2323 selects row 5, and any other variant value selects row 6.
                if (variant == 2323)
                {
                    return array[5, EmissionFactorCalculator.MapPartIndex(environment)];
                }
                return array[6, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2313:
                return array[7, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2314:
                return array[8, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2315:
                if (rating == 2325)
                {
                    return array[9, EmissionFactorCalculator.MapPartIndex(environment)];
                }
                if (rating == 2326)
                {
                    return array[10, EmissionFactorCalculator.MapPartIndex(environment)];
                }
                if (rating == 2327)
                {
                    return array[11, EmissionFactorCalculator.MapPartIndex(environment)];
                }
                // An unmatched rating breaks out of the switch and reaches the final return of
                // 0.0, as does any style outside 2307 to 2320.
                break;
            case 2316:
                if (rating == 2325)
                {
                    return array[12, EmissionFactorCalculator.MapPartIndex(environment)];
                }
                if (rating == 2326)
                {
                    return array[13, EmissionFactorCalculator.MapPartIndex(environment)];
                }
                if (rating == 2327)
                {
                    return array[14, EmissionFactorCalculator.MapPartIndex(environment)];
                }
                break;
            case 2317:
                return array[15, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2318:
                return array[16, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2319:
                return array[17, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2320:
                return array[18, EmissionFactorCalculator.MapPartIndex(environment)];
        }
        return 0.0;
    }
    /// <summary>
    /// Has the same shape as CalculateComponentLoss but branches on mode equal to 1. Mode 1 uses a
    /// fixed base rate. Any other mode uses either the table by environment or a formula with
    /// environment, quality and temperature factors. Only keys 274 to 277 are written here, and the
    /// method always returns SuccessCode.
    /// </summary>
    private static int CalculateHybridLoss(int mode, int partType, int itemIndex, int[] itemKeys, Reading[] itemReadings, int parentIndex, int[] parentKeys, Reading[] parentReadings, int outputIndex, int[] outputKeys, ref double result, double[] outputValues)
    {
        int quantity = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 0);
        int environment = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 763);
        // Type and quality come from keys 971 and 970, not from the style and quality keys that
        // the component calculation uses.
        int type = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 971);
        int quality = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 970);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 5);
        double baseRate = 0.0;
        if (mode != 1)
        {
            if (StartupManager.GetCurrentProject().UseReferenceTables)
            {
                // GetTransformerCoefficient returns 0.0 for a type outside 2337 to 2341, which
                // zeroes the result.
                baseRate = EmissionFactorCalculator.GetTransformerCoefficient(environment, type) * EmissionFactorCalculator.ScaleFactor;
                double qualityFactor = EmissionFactorCalculator.GetPowerFactor2(quality);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
                // As in the other simple paths, the environment and temperature keys get 1.0. The
                // stored factors then multiply to result divided by quantity.
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, 1.0);
                result = baseRate * qualityFactor * quantity;
            }
            else
            {
                // Base rates by type for the formula path. Types 2339 and 2341 share 0.0005, and
                // any other type leaves 0.
                if (type == 2337)
                {
                    baseRate = 0.007;
                }
                if (type == 2338)
                {
                    baseRate = 0.019;
                }
                if (type == 2339)
                {
                    baseRate = 0.0005;
                }
                if (type == 2340)
                {
                    baseRate = 0.001;
                }
                if (type == 2341)
                {
                    baseRate = 0.0005;
                }
                baseRate *= EmissionFactorCalculator.ScaleFactor;
                // The environment factor also depends on type, because GetDriveFactor switches
                // tables for type 2341.
                double environmentFactor = EmissionFactorCalculator.GetDriveFactor(type, environment);
                double qualityFactor = EmissionFactorCalculator.GetPowerFactor2(quality);
                double temperatureFactor = EmissionFactorCalculator.GetHarmonicFactor(temperature);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, environmentFactor);
                EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, temperatureFactor);
                // Example: type 2338, quality 2342 (factor 1.0) and a quantity of 2 give 0.019 ×
                // ScaleFactor × environmentFactor × temperatureFactor × 2.
                result = baseRate * environmentFactor * qualityFactor * temperatureFactor * quantity;
            }
        }
        else
        {
            // Mode 1 ignores type, environment, quality and temperature and uses one flat base
            // rate.
            baseRate = 0.003;
            baseRate *= EmissionFactorCalculator.ScaleFactor;
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, 1.0);
            result = baseRate * quantity;
        }
        return EmissionFactorCalculator.SuccessCode;
    }
    /// <summary>
    /// Type 2341 reads ReactanceTable. Every other type, including an unknown one, reads
    /// ResistanceTable, so this factor never falls back to 0.0 because of the type.
    /// </summary>
    private static double GetDriveFactor(int type, int environment)
    {
        if (type == 2341)
        {
            return EmissionFactorCalculator.ReactanceTable[EmissionFactorCalculator.MapPartIndex(environment)];
        }
        return EmissionFactorCalculator.ResistanceTable[EmissionFactorCalculator.MapPartIndex(environment)];
    }
    /// <summary>
    /// Codes 2275, 2276 and 2277 give 0.03, 0.1 and 0.3. Codes 2278 and 2342 give 1.0, and 2343
    /// gives 3.0. Any other code gives 0.0.
    /// </summary>
    private static double GetPowerFactor2(int quality)
    {
        if (quality == 2275)
        {
            return 0.03;
        }
        if (quality == 2276)
        {
            return 0.1;
        }
        if (quality == 2277)
        {
            return 0.3;
        }
        // The tests are inverted and nested. Code 2278 skips the whole block and code 2342 skips
        // the inner one, so both reach the final return of 1.0. Only 2343 returns 3.0 from inside.
        if (quality != 2278)
        {
            if (quality != 2342)
            {
                if (quality != 2343)
                {
                    return 0.0;
                }
                return 3.0;
            }
        }
        return 1.0;
    }
    /// <summary>
    /// Temperature is the only input, through a single curve. The type does not affect this factor.
    /// </summary>
    private static double GetHarmonicFactor(double temperature)
    {
        return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve6.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve6, temperature);
    }
    /// <summary>
    /// A flag of 1 returns GetChildIndices for 267 and key 971. Otherwise the list is empty, or
    /// holds the position of key 5 when reference tables are in use.
    /// </summary>
    private static List<int> GetOptionalParameterIds(int itemIndex, int[] itemKeys, Reading[] itemReadings)
    {
        List<int> list = new List<int>();
        if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
        {
            if (StartupManager.GetCurrentProject().UseReferenceTables)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 5));
            }
            return list;
        }
        return EmissionFactorCalculator.GetChildIndices(267, itemIndex, itemKeys, 971);
    }
    /// <summary>
    /// The range check runs only when the flag is not 1. Both bounds are inclusive, so 30 and 120
    /// pass. On success, message is left unchanged.
    /// </summary>
    private static int ValidateTemperature3(int mode, int partType, int itemIndex, int[] itemKeys, Reading[] itemReadings, int parentIndex, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        double temperature = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 5);
        if (EmissionFactorCalculator.GetPartsCountFlag() != 1 && (temperature < 30.0 || temperature > 120.0))
        {
            message = Translator.Translate("The temperature must be between 30 and 120 degrees");
            return EmissionFactorCalculator.InvalidResult;
        }
        return EmissionFactorCalculator.SuccessCode;
    }
    /// <summary>
    /// Holds a 5 × 19 table allocated as a local on every call. Rows follow types 2337 to 2341 in
    /// order, and the column comes from MapPartIndex(environment) as in GetLossCoefficient.
    /// </summary>
    private static double GetTransformerCoefficient(int environment, int type)
    {
        double[,] array = new double[,]
        {
            {
                0.0067,
                0.008,
                0.0105,
                0.028,
                0.0286,
                0.0616,
                0.035,
                0.0251,
                0.0154,
                0.0287,
                0.1047,
                0.0564,
                0.1208,
                0.0452,
                0.0644,
                0.1054,
                0.0067,
                0.1505,
                0.0903
            },
            {
                0.0181,
                0.0217,
                0.0285,
                0.076,
                0.0776,
                0.1672,
                0.095,
                0.0682,
                0.0418,
                0.0779,
                0.2841,
                0.1532,
                0.3278,
                0.1226,
                0.1748,
                0.286,
                0.0181,
                0.4085,
                0.2451
            },
            {
                0.0005,
                0.0006,
                0.0008,
                0.002,
                0.002,
                0.0044,
                0.0025,
                0.0018,
                0.0011,
                0.0021,
                0.0075,
                0.004,
                0.0086,
                0.0032,
                0.0046,
                0.0075,
                0.0005,
                0.0108,
                0.0065
            },
            {
                0.001,
                0.0011,
                0.0015,
                0.004,
                0.0041,
                0.0088,
                0.005,
                0.0036,
                0.0022,
                0.0041,
                0.015,
                0.0081,
                0.0173,
                0.0065,
                0.0092,
                0.0151,
                0.001,
                0.0215,
                0.0129
            },
            {
                0.0005,
                0.00052,
                0.0008,
                0.002,
                0.0016,
                0.0033,
                0.002,
                0.0018,
                0.0011,
                0.0021,
                0.0072,
                0.004,
                0.0092,
                0.003,
                0.004,
                0.007,
                0.0005,
                0.0108,
                0.0065
            }
        };
        if (type == 2337)
        {
            return array[0, EmissionFactorCalculator.MapPartIndex(environment)];
        }
        if (type == 2338)
        {
            return array[1, EmissionFactorCalculator.MapPartIndex(environment)];
        }
        if (type == 2339)
        {
            return array[2, EmissionFactorCalculator.MapPartIndex(environment)];
        }
        if (type == 2340)
        {
            return array[3, EmissionFactorCalculator.MapPartIndex(environment)];
        }
        // The test is inverted. Any type still not 2341 at this point is unknown and returns 0.0,
        // while 2341 reads row 4.
        if (type != 2341)
        {
            return 0.0;
        }
        return array[4, EmissionFactorCalculator.MapPartIndex(environment)];
    }
    /// <summary>
    /// Does not branch on mode at all. With reference tables it multiplies GetRotorCoefficient by
    /// the quality factor. Otherwise it multiplies the base rate by environment, quality,
    /// temperature and speed factors. The speed factor is stored under key 281, and keys 278 and
    /// 279 are not written here.
    /// </summary>
    private static int CalculateWindingLoss(int mode, int partType, int itemIndex, int[] itemKeys, Reading[] itemReadings, int parentIndex, int[] parentKeys, Reading[] parentReadings, int outputIndex, int[] outputKeys, ref double result, double[] outputValues)
    {
        int quantity = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 0);
        int environment = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 763);
        int type = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 978);
        int quality = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 977);
        int speed = EmissionFactorCalculator.FindIntParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 979);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 5);
        double baseRate = 0.0;
        if (!StartupManager.GetCurrentProject().UseReferenceTables)
        {
            // Base rates by type. Types 2362 and 2363 share 0.0001, type 2360 is 5E-05 (0.00005),
            // and any other type leaves 0.
            if (type == 2357)
            {
                baseRate = 0.0015;
            }
            if (type == 2358)
            {
                baseRate = 0.0002;
            }
            if (type == 2359)
            {
                baseRate = 0.035;
            }
            if (type == 2360)
            {
                baseRate = 5E-05;
            }
            if (type == 2361)
            {
                baseRate = 0.00037;
            }
            if (type == 2362 || type == 2363)
            {
                baseRate = 0.0001;
            }
            baseRate *= EmissionFactorCalculator.ScaleFactor;
            double environmentFactor = EmissionFactorCalculator.GetWindingFactor(environment);
            double qualityFactor = EmissionFactorCalculator.GetConnectionFactor(quality);
            // The speed is read as an int from key 979, and GetSpeedFactor caps every value above
            // 100.
            double speedFactor = EmissionFactorCalculator.GetSpeedFactor(speed);
            double temperatureFactor = EmissionFactorCalculator.GetVoltageFactor(temperature);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, environmentFactor);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, temperatureFactor);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 281, speedFactor);
            // Example: type 2358, quality 2365 (factor 2.0) and a quantity of 5 give 0.0002 ×
            // ScaleFactor × 2.0 × 5 = 0.002 × ScaleFactor, still multiplied by the environment,
            // temperature and speed factors.
            result = baseRate * environmentFactor * qualityFactor * temperatureFactor * speedFactor * quantity;
        }
        else
        {
            // The table depends on environment, so environment, temperature and speed are stored
            // as 1.0 and only the quality factor applies.
            baseRate = EmissionFactorCalculator.GetRotorCoefficient(environment, type) * EmissionFactorCalculator.ScaleFactor;
            double qualityFactor = EmissionFactorCalculator.GetConnectionFactor(quality);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 274, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 276, qualityFactor);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 275, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 277, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputIndex, outputKeys, outputValues, 281, 1.0);
            result = baseRate * qualityFactor * quantity;
        }
        return EmissionFactorCalculator.SuccessCode;
    }
    /// <summary>
    /// Uses the same MapPartIndex column mapping as the other environment tables, here reading
    /// FrequencyTable.
    /// </summary>
    private static double GetWindingFactor(int environment)
    {
        return EmissionFactorCalculator.FrequencyTable[EmissionFactorCalculator.MapPartIndex(environment)];
    }
    /// <summary>
    /// Code 2364 gives 1.0, 2365 gives 2.0 and 2280 gives 4.0. Any other code gives 0.0, which
    /// zeroes the winding result in both of its paths.
    /// </summary>
    private static double GetConnectionFactor(int quality)
    {
        if (quality == 2364)
        {
            return 1.0;
        }
        if (quality == 2365)
        {
            return 2.0;
        }
        if (quality == 2280)
        {
            return 4.0;
        }
        return 0.0;
    }
    /// <summary>
    /// Any speed above 100 returns 15.0 without a table lookup. A speed of exactly 100, or any
    /// lower value including negatives, goes through FindNearestIndex over SpeedBreakpoints with a
    /// count of 36.
    /// </summary>
    private static double GetSpeedFactor(int speed)
    {
        if (speed > 100)
        {
            return 15.0;
        }
        return EmissionFactorCalculator.SpeedFactors[EmissionFactorCalculator.FindNearestIndex(36, EmissionFactorCalculator.SpeedBreakpoints, speed)];
    }
    /// <summary>
    /// Depends only on temperature, through the seventh curve. It is passed by ref like the other
    /// curves.
    /// </summary>
    private static double GetVoltageFactor(double temperature)
    {
        return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve7.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve7, temperature);
    }
    /// <summary>
    /// Lists the positions of keys 5 and 979 only when reference tables are in use, and otherwise
    /// returns an empty list. Unlike the other list builders, it does not consult
    /// GetPartsCountFlag.
    /// </summary>
    private static List<int> GetRotorParameterIds(int itemIndex, int[] itemKeys, Reading[] itemReadings)
    {
        List<int> list = new List<int>();
        if (StartupManager.GetCurrentProject().UseReferenceTables)
        {
            list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 5));
            list.Add(EmissionFactorCalculator.IndexOfKey(itemIndex, itemKeys, 979));
        }
        return list;
    }
    private static int ValidateExtendedTemperature(int mode, int partType, int itemIndex, int[] itemKeys, Reading[] itemReadings, int parentIndex, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        double temperature = EmissionFactorCalculator.FindDoubleParameter(itemIndex, itemKeys, itemReadings, parentIndex, parentKeys, parentReadings, 5);
        // A flag of 1 always returns InvalidResult. ValidateHybridChild is called only to fill in
        // the message, and its return value is not used.
        if (EmissionFactorCalculator.GetPartsCountFlag() == 1)
        {
            EmissionFactorCalculator.ValidateHybridChild(partType, ref message);
            return EmissionFactorCalculator.InvalidResult;
        }
        // The upper bound is 150 here rather than 120. Both bounds are inclusive, and the !(t <=
        // 150) form also rejects NaN.
        if (temperature < 30.0 || !(temperature <= 150.0))
        {
            message = Translator.Translate("The temperature must be between 30 and 150 degrees");
            return EmissionFactorCalculator.InvalidResult;
        }
        return EmissionFactorCalculator.SuccessCode;
    }
    /// <summary>
    /// Rows follow types 2357
    /// to 2363, and columns are environments through MapPartIndex.
    /// </summary>
    private static double GetRotorCoefficient(int environment, int type)
    {
        // The table is allocated as a local on every call. A column index from MapPartIndex
        // outside 0 to 18 throws IndexOutOfRangeException.
        double[,] array = new double[,]
        {
            {
                0.0016,
                0.0019,
                0.0027,
                0.0055,
                0.0088,
                0.0186,
                0.0082,
                0.0045,
                0.0035,
                0.0067,
                0.0367,
                0.0094,
                0.0275,
                0.0061,
                0.0229,
                0.041,
                0.0016,
                0.0351,
                0.0161
            },
            {
                0.0002,
                0.0002,
                0.0003,
                0.0007,
                0.0011,
                0.0023,
                0.001,
                0.0006,
                0.0004,
                0.0008,
                0.0045,
                0.0012,
                0.0034,
                0.0008,
                0.0028,
                0.005,
                0.0002,
                0.0043,
                0.002
            },
            {
                0.0336,
                0.0403,
                0.0588,
                0.1176,
                0.189,
                0.3998,
                0.1764,
                0.0966,
                0.0756,
                0.1449,
                0.7896,
                0.2016,
                0.5922,
                0.1323,
                0.4935,
                0.882,
                0.0336,
                0.756,
                0.3465
            },
            {
                0.0001,
                0.0001,
                0.0002,
                0.0004,
                0.0007,
                0.0014,
                0.0006,
                0.0003,
                0.0003,
                0.0005,
                0.0028,
                0.0007,
                0.0021,
                0.0005,
                0.0018,
                0.0032,
                0.0001,
                0.0027,
                0.0012
            },
            {
                0.0015,
                0.0018,
                0.0026,
                0.0053,
                0.0084,
                0.0179,
                0.0079,
                0.0043,
                0.0034,
                0.0065,
                0.0353,
                0.009,
                0.0264,
                0.0059,
                0.022,
                0.0394,
                0.0015,
                0.0338,
                0.0155
            },
            {
                0.0001,
                0.0002,
                0.0002,
                0.0004,
                0.0007,
                0.0015,
                0.0007,
                0.0004,
                0.0003,
                0.0006,
                0.003,
                0.0008,
                0.0023,
                0.0005,
                0.0019,
                0.0034,
                0.0001,
                0.0029,
                0.0013
            },
            {
                0.0002,
                0.0002,
                0.0004,
                0.0007,
                0.0012,
                0.0025,
                0.0011,
                0.0006,
                0.0005,
                0.0009,
                0.0049,
                0.0012,
                0.0037,
                0.0008,
                0.0031,
                0.0055,
                0.0002,
                0.0047,
                0.0021
            }
        };
        // A type outside 2357 to 2363 takes the default and returns 0.0, which zeroes the
        // reference-table result in CalculateWindingLoss.
        switch (type)
        {
            case 2357:
                return array[0, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2358:
                return array[1, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2359:
                return array[2, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2360:
                return array[3, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2361:
                return array[4, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2362:
                return array[5, EmissionFactorCalculator.MapPartIndex(environment)];
            case 2363:
                return array[6, EmissionFactorCalculator.MapPartIndex(environment)];
            default:
                return 0.0;
        }
    }
}
