/*
 * Computes per-part rate values from keyed readings. Each Calculate method reads integer codes and
 * numbers by key from a primary and a secondary reading set, and turns the codes into factors
 * through switches, fixed tables and curve interpolation. It multiplies those factors with the
 * quantity and writes the intermediate factors back into outputs by key. Validate methods check
 * the same keys and return InvalidResult with a message at the first range that fails; Collect
 * methods return lists of ints, mostly key positions from IndexOfKey. Branches depend on shared
 * state: GetPartsCountFlag, the current project's UseSimplifiedRates, and, in two calculators, the
 * mode argument. MapPartIndex turns a part category into the column used by both 19-column tables
 * and by ScaleValues.
 */
using System.Collections.Generic;

internal partial class EmissionFactorCalculator
{
    // Methods
    private static double LookupCurrentValue(int deviceType, double rating, double rowValue, double columnValue)
    {
        // Chooses the lookup by device type. Types 0x99a and 0x99b read FactorGrid19 by two-axis
        // interpolation on rowValue and columnValue and ignore rating. Every other listed type
        // ignores the two axis values and takes an entry from one of three value arrays, at the
        // index FindNearestIndex returns for rating with Breakpoints and a count of 9.
        switch (deviceType)
        {
            case 0x99a:
                return InterpolateTable(ForwardWeights.Length, ref ForwardWeights, ReverseWeights.Length, ref ReverseWeights, FactorGrid19, rowValue, columnValue);

            // 0x99b repeats the 0x99a lookup exactly, so the two types give the same value for the
            // same axis values.
            case 0x99b:
                return InterpolateTable(ForwardWeights.Length, ref ForwardWeights, ReverseWeights.Length, ref ReverseWeights, FactorGrid19, rowValue, columnValue);

            // 0x99f and 0x9a0 share ModeOneValues, 0x99c to 0x99e share ModeTwoValues, and 0x9a1
            // to 0x9a6 share ModeThreeValues. Each value array must be long enough for any index
            // FindNearestIndex can return here.
            case 0x99f:
                return ModeOneValues[FindNearestIndex(9, Breakpoints, rating)];

            case 0x9a0:
                return ModeOneValues[FindNearestIndex(9, Breakpoints, rating)];

            case 0x99d:
            case 0x99e:
                return ModeTwoValues[FindNearestIndex(9, Breakpoints, rating)];

            case 0x99c:
                return ModeTwoValues[FindNearestIndex(9, Breakpoints, rating)];

            case 0x9a1:
            case 0x9a2:
            case 0x9a3:
            case 0x9a4:
            case 0x9a5:
            case 0x9a6:
                return ModeThreeValues[FindNearestIndex(9, Breakpoints, rating)];
        }
        // Any type outside 0x99a to 0x9a6, for example 0x9a7, returns 0.0 instead of throwing.
        return 0.0;
    }

    /// <summary>
    /// Returns positions in keys, found by IndexOfKey, for a set of keys chosen by the device type
    /// at key 0x3e1, the parts-count flag and UseSimplifiedRates. The keys are the ones
    /// ValidateOperatingRatios reads: 5, 0x36, 370, 0x16e, 0x16f, 0x170 and 0x171.
    /// </summary>
    private static List<int> CollectRequiredIds(int keyCount, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        // Only the primary set is searched, because the secondary count is 0 and its arrays are
        // null.
        int deviceType = FindIntParameter(keyCount, keys, readings, 0, null, null, 0x3e1);
        // When the parts-count flag is 1, the list comes from GetChildIndices for key 0x114
        // instead, and none of the keys below are added.
        if (GetPartsCountFlag() != 1)
        {
            // Simplified path: five keys are always added. Key 0x171 is then added for all types
            // except 0x99a and 0x99b, and key 370 (decimal, which is 0x172) for all types except
            // 0x99c to 0x99e. Example: type 0x99a gives six entries ending in 370, type 0x99c
            // gives six ending in 0x171, and type 0x9a1 gives all seven.
            if (StartupManager.GetCurrentProject().UseSimplifiedRates)
            {
                list.Add(IndexOfKey(keyCount, keys, 5));
                list.Add(IndexOfKey(keyCount, keys, 0x36));
                list.Add(IndexOfKey(keyCount, keys, 0x16e));
                list.Add(IndexOfKey(keyCount, keys, 0x170));
                list.Add(IndexOfKey(keyCount, keys, 0x16f));
                if ((deviceType != 0x99a) && (deviceType != 0x99b))
                {
                    list.Add(IndexOfKey(keyCount, keys, 0x171));
                }
                if (((deviceType != 0x99c) && (deviceType != 0x99d)) && (deviceType != 0x99e))
                {
                    list.Add(IndexOfKey(keyCount, keys, 370));
                }
                return list;
            }
            // The two tests below are exact complements, so exactly one block runs. Types other
            // than 0x99a and 0x99b get keys 0x16e to 0x171, while 0x99a and 0x99b get 370 and
            // 0x36.
            if ((deviceType != 0x99a) && (deviceType != 0x99b))
            {
                list.Add(IndexOfKey(keyCount, keys, 0x16f));
                list.Add(IndexOfKey(keyCount, keys, 0x16e));
                list.Add(IndexOfKey(keyCount, keys, 0x171));
                list.Add(IndexOfKey(keyCount, keys, 0x170));
            }
            if ((deviceType == 0x99a) || (deviceType == 0x99b))
            {
                list.Add(IndexOfKey(keyCount, keys, 370));
                list.Add(IndexOfKey(keyCount, keys, 0x36));
            }
            return list;
        }
        return GetChildIndices(0x114, keyCount, keys, 0x3e1);
    }

    /// <summary>
    /// Checks the temperature and then three operating-to-rated ratios in a fixed order, stopping
    /// at the first failure; it sets message through Translator.Translate and returns
    /// InvalidResult. When the parts-count flag is 1, no check runs and SuccessCode is returned
    /// whatever the values are.
    /// </summary>
    private static int ValidateOperatingRatios(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, ref string message)
    {
        double temperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 5);
        double operatingPower = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x36);
        double ratedPower = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 370);
        double operatingVoltage = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x16e);
        double ratedVoltage = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x16f);
        double operatingCurrent = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x170);
        double ratedCurrent = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x171);
        if (GetPartsCountFlag() != 1)
        {
            // The upper bound is written as !(temperature <= 120.0), so a NaN temperature fails:
            // every comparison with NaN is false, and the negation turns that into a rejection.
            // Both bounds are inclusive, so 30 and 120 pass.
            if ((temperature < 30.0) || !(temperature <= 120.0))
            {
                message = Translator.Translate("The temperature must be between 30 and 120 degrees");
                return InvalidResult;
            }
            // Each ratio must lie in 0 to 1 inclusive. Example: 40 over 50 gives 0.8 and passes,
            // while 60 over 50 gives 1.2 and fails. A rated value of 0 gives Infinity, minus
            // Infinity or NaN under IEEE division, and this form of test rejects all three.
            if (((operatingPower / ratedPower) < 0.0) || !((operatingPower / ratedPower) <= 1.0))
            {
                message = Translator.Translate("(Operating Power/Rated Power) must be between 0 and 1");
                return InvalidResult;
            }
            if (((operatingVoltage / ratedVoltage) < 0.0) || !((operatingVoltage / ratedVoltage) <= 1.0))
            {
                message = Translator.Translate("(Operating Voltage/Rated Voltage) must be between 0 and 1");
                return InvalidResult;
            }
            if (((operatingCurrent / ratedCurrent) < 0.0) || !((operatingCurrent / ratedCurrent) <= 1.0))
            {
                message = Translator.Translate("(Operating Current/Rated Current) must be between 0 and 1");
                return InvalidResult;
            }
        }
        return SuccessCode;
    }

    /// <summary>
    /// Returns a coefficient from a 12 by 19 table. The row is picked from the device type and, for
    /// four types, a rating band. The column is MapPartIndex(partIndex), which must fall in 0 to 18
    /// or the array access throws IndexOutOfRangeException.
    /// </summary>
    private static double LookupCoefficient(int partIndex, int deviceType, double firstRating, double secondRating)
    {
        // Rows come in groups: 0 to 2 for type 0x99a, 3 to 5 for 0x99b, 6 to 8 shared by 0x99c and
        // 0x99d, 9 for 0x99f, 10 for 0x9a0, and 11 for 0x9a1 to 0x9a6. The array is built anew on
        // each call.
        double[,] table = new double[,] { 
            { 0.0006, 0.0007, 0.0011, 0.0027, 0.0035, 0.0077, 0.0042, 0.0029, 0.0019, 0.004, 0.0121, 0.0092, 0.0189, 0.0051, 0.0095, 0.0131, 
              0.0003, 0.0175, 0.0088 }, { 0.0009, 0.001, 0.0017, 0.0039, 0.0052, 0.0114, 0.0062, 0.0043, 0.0028, 0.0059, 0.0178, 0.0136, 0.0279, 0.0075, 0.014, 0.0194, 
              0.0004, 0.0258, 0.0129 }, { 0.0011, 0.0012, 0.0019, 0.0044, 0.0058, 0.0129, 0.007, 0.0049, 0.0032, 0.0066, 0.0201, 0.0153, 0.0315, 0.0085, 0.0158, 0.0219, 
              0.0005, 0.0292, 0.0146 }, { 0.001, 0.0011, 0.0021, 0.0049, 0.0081, 0.0204, 0.0078, 0.006, 0.0035, 0.0081, 0.0396, 0.0212, 0.062, 0.0117, 0.031, 0.0302, 
              0.0005, 0.0403, 0.0202 }, { 0.0028, 0.0031, 0.0056, 0.0133, 0.0217, 0.055, 0.021, 0.0161, 0.0095, 0.0217, 0.1067, 0.057, 0.167, 0.0315, 0.0835, 0.0814, 
              0.0013, 0.1085, 0.0543 }, { 0.0117, 0.0129, 0.0235, 0.0557, 0.0909, 0.2306, 0.088, 0.0675, 0.0396, 0.0911, 0.447, 0.2387, 0.6996, 0.1319, 0.3498, 0.341, 
              0.0053, 0.4547, 0.2273 }, { 0.00036, 0.0004, 0.0006, 0.0015, 0.0018, 0.0041, 0.0024, 0.0017, 0.0011, 0.0023, 0.006, 0.0048, 0.0094, 0.0027, 0.0047, 0.0069, 
              0.0002, 0.0092, 0.0046 }, { 0.0007, 0.0008, 0.0013, 0.003, 0.0037, 0.0082, 0.0048, 0.0034, 0.0022, 0.0045, 0.012, 0.0097, 0.0187, 0.0053, 0.0094, 0.0138, 
              0.0003, 0.0184, 0.0092 }, { 0.0011, 0.0012, 0.0019, 0.0046, 0.0055, 0.0122, 0.0072, 0.005, 0.0032, 0.0068, 0.0179, 0.0145, 0.0281, 0.008, 0.014, 0.0207, 
              0.0005, 0.0276, 0.0138 }, { 0.0106, 0.0117, 0.0179, 0.0424, 0.048, 0.1044, 0.067, 0.0458, 0.0302, 0.0618, 0.1477, 0.126, 0.2312, 0.0696, 0.1156, 0.1801, 
              0.0048, 0.2401, 0.12 }, { 0.0139, 0.0153, 0.0235, 0.0557, 0.0631, 0.1371, 0.088, 0.0601, 0.0396, 0.0812, 0.194, 0.1656, 0.3036, 0.0914, 0.1518, 0.2365, 
              0.0063, 0.3153, 0.1577 }, { 0.003, 0.0033, 0.0053, 0.0127, 0.0153, 0.034, 0.02, 0.014, 0.009, 0.0189, 0.0498, 0.0403, 0.078, 0.0222, 0.039, 0.0575, 
              0.0014, 0.0767, 0.0383 }
         };
        switch (deviceType)
        {
            case 0x99a:
                // Bands on secondRating: below 1.0 takes the first row of the group, 1.0 to 20.0
                // inclusive the second, and above 20.0 the third. A NaN rating fails both tests
                // and lands in the third row. Example: type 0x99b with secondRating 5 and a mapped
                // column of 0 returns table[4, 0] = 0.0028.
                if (!(secondRating < 1.0))
                {
                    if (secondRating <= 20.0)
                    {
                        return table[1, MapPartIndex(partIndex)];
                    }
                    return table[2, MapPartIndex(partIndex)];
                }
                return table[0, MapPartIndex(partIndex)];

            case 0x99b:
                if (!(secondRating < 1.0))
                {
                    if (secondRating <= 20.0)
                    {
                        return table[4, MapPartIndex(partIndex)];
                    }
                    return table[5, MapPartIndex(partIndex)];
                }
                return table[3, MapPartIndex(partIndex)];

            case 0x99c:
                // These two types band on firstRating instead: below 0.6 gives row 6, 0.6 to 1.5
                // inclusive gives row 7, and above 1.5 gives row 8. secondRating is not consulted.
                if (!(firstRating < 0.6))
                {
                    if (firstRating <= 1.5)
                    {
                        return table[7, MapPartIndex(partIndex)];
                    }
                    return table[8, MapPartIndex(partIndex)];
                }
                return table[6, MapPartIndex(partIndex)];

            case 0x99d:
                if (!(firstRating < 0.6))
                {
                    if (firstRating <= 1.5)
                    {
                        return table[7, MapPartIndex(partIndex)];
                    }
                    return table[8, MapPartIndex(partIndex)];
                }
                return table[6, MapPartIndex(partIndex)];

            // The remaining types have one row each and ignore both ratings.
            case 0x99f:
                return table[9, MapPartIndex(partIndex)];

            case 0x9a0:
                return table[10, MapPartIndex(partIndex)];

            case 0x9a1:
                return table[11, MapPartIndex(partIndex)];

            case 0x9a2:
                return table[11, MapPartIndex(partIndex)];

            case 0x9a3:
                return table[11, MapPartIndex(partIndex)];

            case 0x9a4:
                return table[11, MapPartIndex(partIndex)];

            case 0x9a5:
                return table[11, MapPartIndex(partIndex)];

            case 0x9a6:
                return table[11, MapPartIndex(partIndex)];
        }
        // Types with no case here, such as 0x99e, return 0.0.
        return 0.0;
    }

    /// <summary>
    /// Computes result for quantity parts and returns SuccessCode on every path. All parameters are
    /// read before the branch, even those a branch does not use. In mode 0, UseSimplifiedRates
    /// picks between a table rate times a quality factor and the full factor formula; any other
    /// mode runs the full formula with a fixed temperature and category rate.
    /// </summary>
    private static int CalculateDevicePower(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
    {
        double baseRate = 0.0;
        int quantity = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0);
        int partCategory = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x2fb);
        int qualityCode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e4);
        int mountingType = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3ee);
        int packageType = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3ed);
        int pinPackage = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e5);
        int loadType = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3ef);
        int transistorCount = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e7);
        int pinCount = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e6);
        double temperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 5);
        if (mode == 0)
        {
            if (StartupManager.GetCurrentProject().UseSimplifiedRates)
            {
                // Simplified path: the base rate comes from LookupSwitchingLoss, which selects a
                // row by mounting and load codes and a column by part category, and is then scaled
                // by ScaleFactor. This is the only branch in this method that writes output key
                // 0x112.
                baseRate = LookupSwitchingLoss(partCategory, mountingType, loadType) * ScaleFactor;
                double qualityFactor = LookupQualityConstant(qualityCode);
                SetOutputValue(outputCount, outputKeys, outputs, 0x112, baseRate);
                // The factors this formula does not use are written as 1.0, so every output key
                // the full formula fills still holds a neutral value.
                SetOutputValue(outputCount, outputKeys, outputs, 0x113, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x114, qualityFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x115, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11c, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11d, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11a, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11b, 1.0);
                // Example: a table rate r, quality factor 2 and quantity 3 give result = r x
                // ScaleFactor x 6. A mounting or load code outside the four listed pairs makes the
                // table rate, and so the result, 0.0.
                result = baseRate * qualityFactor * quantity;
            }
            else
            {
                double categoryRate = GetBaseRate(partCategory);
                double qualityFactor = LookupQualityConstant(qualityCode);
                double thermalFactor = GetThermalFactor(temperature);
                double packageFactor = GetPackageFactor(packageType);
                double mountingFactor = GetMountingFactor(mountingType);
                double frequencyFactor = GetFrequencyFactor2(transistorCount);
                double pinFactor = GetPinFactor(pinPackage, pinCount);
                SetOutputValue(outputCount, outputKeys, outputs, 0x113, categoryRate);
                SetOutputValue(outputCount, outputKeys, outputs, 0x114, qualityFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x115, thermalFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11c, packageFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11d, mountingFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11a, frequencyFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11b, pinFactor);
                // result = (frequency x thermal x package x mounting + pin x category) x quality x
                // ScaleFactor, then times quantity. Example: 5 transistors give 0.0067; with
                // thermal 2.0, package 0x9cb (1.2) and mounting 0x9cd (1.0), the first term is
                // 0.01608. A pin term of 0.005 makes 0.02108 before the quality and ScaleFactor
                // multipliers. An unknown package or mounting code zeroes only the first term.
                result = (((((frequencyFactor * thermalFactor) * packageFactor) * mountingFactor) + (pinFactor * categoryRate)) * qualityFactor) * ScaleFactor;
                result *= quantity;
            }
        }
        else
        {
            // Outside mode 0, the temperature reading is replaced by 35.0 and the category rate by
            // 1.0, so the thermal factor is fixed and the pin term is the pin factor alone. The
            // formula is otherwise the same as above.
            temperature = 35.0;
            double categoryRate = 1.0;
            double qualityFactor = LookupQualityConstant(qualityCode);
            double thermalFactor = GetThermalFactor(temperature);
            double packageFactor = GetPackageFactor(packageType);
            double mountingFactor = GetMountingFactor(mountingType);
            double frequencyFactor = GetFrequencyFactor2(transistorCount);
            double pinFactor = GetPinFactor(pinPackage, pinCount);
            SetOutputValue(outputCount, outputKeys, outputs, 0x113, categoryRate);
            SetOutputValue(outputCount, outputKeys, outputs, 0x114, qualityFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x115, thermalFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x11c, packageFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x11d, mountingFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x11a, frequencyFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x11b, pinFactor);
            result = (((((frequencyFactor * thermalFactor) * packageFactor) * mountingFactor) + (pinFactor * categoryRate)) * qualityFactor) * ScaleFactor;
            result *= quantity;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Used by both temperature paths of CalculateDevicePower, including the fixed 35-degree case.
    /// </summary>
    private static double GetThermalFactor(double temperature)
    {
        // The curve length is read from the first dimension, so every row of TemperatureCurve14 counts as
        // one curve point.
        return InterpolateCurve(TemperatureCurve14.GetLength(0), ref TemperatureCurve14, temperature);
    }

    /// <summary>
    /// Maps the package code read from key 0x3ed to a multiplier: 0x9ca gives 1.0, 0x9cb gives 1.2
    /// and 0x9cc gives 3.8. Any other code gives 0.0, which removes the whole product term in the
    /// full formula rather than failing.
    /// </summary>
    private static double GetPackageFactor(int code)
    {
        switch (code)
        {
            case 0x9ca:
                return 1.0;

            case 0x9cb:
                return 1.2;

            case 0x9cc:
                return 3.8;
        }
        return 0.0;
    }

    /// <summary>
    /// Mounting code 0x9cd gives 1.0 and 0x9ce gives 3.0; anything else gives 0.0. The same two
    /// codes pick the table rows in LookupSwitchingLoss.
    /// </summary>
    private static double GetMountingFactor(int code)
    {
        if (code != 0x9cd)
        {
            if (code == 0x9ce)
            {
                return 3.0;
            }
            return 0.0;
        }
        return 1.0;
    }

    /// <summary>
    /// Bands the count into four steps: 1 to 10 gives 0.0067, 11 to 50 gives 0.0167, 51 to 100
    /// gives 0.0292, and 101 to 1000 gives 0.04, so 75 gives 0.0292. Zero, negative counts and
    /// counts above 1000 give 0.0, and ValidateInputRanges rejects the same counts for key 0x3e7.
    /// </summary>
    private static double GetFrequencyFactor2(int count)
    {
        if ((count >= 1) && (count <= 10))
        {
            return 0.0067;
        }
        if ((count >= 11) && (count <= 50))
        {
            return 0.0167;
        }
        if ((count >= 0x33) && (count <= 100))
        {
            return 0.0292;
        }
        if ((count >= 0x65) && (count <= 0x3e8))
        {
            return 0.04;
        }
        return 0.0;
    }

    /// <summary>
    /// Returns positions in keys for a list chosen by settings, checked in this order. Parts-count
    /// flag 1 gives keys 0x3ef, 0x2fb and 5, whatever UseSimplifiedRates says. Otherwise the
    /// simplified setting gives 5, 0x3e5, 0x3e6, 0x3ec and 0x3ed, and the full setting gives only
    /// 0x3ef.
    /// </summary>
    private static List<int> CollectOutputIds(int keyCount, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        if (GetPartsCountFlag() == 1)
        {
            list.Add(IndexOfKey(keyCount, keys, 0x3ef));
            list.Add(IndexOfKey(keyCount, keys, 0x2fb));
            list.Add(IndexOfKey(keyCount, keys, 5));
            return list;
        }
        if (StartupManager.GetCurrentProject().UseSimplifiedRates)
        {
            list.Add(IndexOfKey(keyCount, keys, 5));
            list.Add(IndexOfKey(keyCount, keys, 0x3e5));
            list.Add(IndexOfKey(keyCount, keys, 0x3e6));
            list.Add(IndexOfKey(keyCount, keys, 0x3ec));
            list.Add(IndexOfKey(keyCount, keys, 0x3ed));
        }
        else
        {
            list.Add(IndexOfKey(keyCount, keys, 0x3ef));
        }
        return list;
    }

    /// <summary>
    /// Checks temperature, transistor count and pin count in that order, and returns InvalidResult
    /// with a message at the first failure. Only the temperature check depends on the parts-count
    /// flag; the transistor and pin checks run in every case.
    /// </summary>
    private static int ValidateInputRanges(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, ref string message)
    {
        double temperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 5);
        int transistorCount = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e7);
        int packageType = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e5);
        int pinCount = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e6);
        if (GetPartsCountFlag() != 1)
        {
            // The range is inclusive: 25 and 175 pass, and 24.9 fails.
            if ((temperature < 25.0) || (temperature > 175.0))
            {
                message = Translator.Translate("The temperature must be between 25 and 175 degrees");
                return InvalidResult;
            }
        }
        // The same 1 to 1000 range covered by the non-zero bands of GetFrequencyFactor2.
        if ((transistorCount < 1) || (transistorCount > 0x3e8))
        {
            message = "Number of transistors is outside valid range of 1 to 1000";
            return InvalidResult;
        }
        // The code at key 0x3e5 is the one both calculators pass to GetPinFactor together with the
        // count at 0x3e6, so these ranges bound that pair. The codes are distinct, so at most one
        // pin check applies, and an unlisted code skips pin checking entirely. Example: code 0x9ae
        // with 300 pins fails the 3 to 280 range.
        if (packageType == 0x9ad)
        {
            if ((pinCount < 4) || (pinCount > 100))
            {
                message = "Number of output pins is outside the valid range of 4 to 100";
                return InvalidResult;
            }
        }
        if (packageType == 0x9ae)
        {
            if ((pinCount < 3) || (pinCount > 280))
            {
                message = "Number of output pins is outside the valid range of 3 to 280";
                return InvalidResult;
            }
        }
        if (packageType == 0x9af)
        {
            if ((pinCount < 4) || (pinCount > 0x5dc))
            {
                message = "Number of output pins is outside the valid range of 4 to 1500";
                return InvalidResult;
            }
        }
        if (packageType == 0x9b0)
        {
            if ((pinCount < 4) || (pinCount > 320))
            {
                message = "Number of output pins is outside the valid range of 4 to 320";
                return InvalidResult;
            }
        }
        // 0x9b1 is the only code that allows as few as 2 pins.
        if (packageType == 0x9b1)
        {
            if ((pinCount < 2) || (pinCount > 100))
            {
                message = "Number of output pins is outside the valid range of 2 to 100";
                return InvalidResult;
            }
        }
        // Codes 0x9b2 to 0x9b5 repeat the ranges of 0x9ad, 0x9ae, 0x9af and 0x9b0, in the same
        // order.
        if (packageType == 0x9b2)
        {
            if ((pinCount < 4) || (pinCount > 100))
            {
                message = "Number of output pins is outside the valid range of 4 to 100";
                return InvalidResult;
            }
        }
        if (packageType == 0x9b3)
        {
            if ((pinCount < 3) || (pinCount > 280))
            {
                message = "Number of output pins is outside the valid range of 3 to 280";
                return InvalidResult;
            }
        }
        if (packageType == 0x9b4)
        {
            if ((pinCount < 4) || (pinCount > 0x5dc))
            {
                message = "Number of output pins is outside the valid range of 4 to 1500";
                return InvalidResult;
            }
        }
        if (packageType == 0x9b5)
        {
            if ((pinCount < 4) || (pinCount > 320))
            {
                message = "Number of output pins is outside the valid range of 4 to 320";
                return InvalidResult;
            }
        }
        return SuccessCode;
    }

    /// <summary>
    /// Returns a rate from a 4 by 19 table. The row is picked by the pair of mounting and load
    /// codes, and the column is MapPartIndex(partCategory), the same column mapping as
    /// LookupCoefficient.
    /// </summary>
    private static double LookupSwitchingLoss(int partCategory, int mountingType, int loadType)
    {
        double[,] table = new double[,] { { 0.0032, 0.0033, 0.0078, 0.0087, 0.028, 0.0411, 0.009, 0.0136, 0.0082, 0.0141, 0.0695, 
              0.0297, 0.0912, 0.0283, 0.0895, 0.0309, 0.0032, 0.0335, 0.0307 }, { 0.0055, 0.0056, 0.013, 0.0142, 0.0451, 0.0578, 0.0145, 0.022, 0.0134, 0.0228, 0.0923, 
              0.0472, 0.1226, 0.0455, 0.1204, 0.0489, 0.0055, 0.0522, 0.0485 }, { 0.016, 0.0161, 0.0381, 0.0401, 0.1331, 0.1695, 0.0408, 0.0635, 0.0388, 0.0648, 0.2716, 
              0.1367, 0.3603, 0.1337, 0.3564, 0.1396, 0.016, 0.1454, 0.139 }, { 0.0508, 0.051, 0.1175, 0.1202, 0.2442, 0.3251, 0.121, 0.1537, 0.1185, 0.1554, 0.5236, 
              0.249, 0.6315, 0.2451, 0.6315, 0.2527, 0.0505, 0.2602, 0.2519 } };
        // Row order: 0x9cd with 0x9cf, 0x9cd with 0x9d0, 0x9ce with 0x9cf, then 0x9ce with 0x9d0.
        // Example: 0x9ce with 0x9d0 and a mapped column of 0 gives 0.0508. Any other pair,
        // including a known mounting code with an unknown load code, falls through to 0.0.
        if ((mountingType == 0x9cd) && (loadType == 0x9cf))
        {
            return table[0, MapPartIndex(partCategory)];
        }
        if ((mountingType == 0x9cd) && (loadType == 0x9d0))
        {
            return table[1, MapPartIndex(partCategory)];
        }
        if ((mountingType == 0x9ce) && (loadType == 0x9cf))
        {
            return table[2, MapPartIndex(partCategory)];
        }
        if ((mountingType == 0x9ce) && (loadType == 0x9d0))
        {
            return table[3, MapPartIndex(partCategory)];
        }
        return 0.0;
    }

    /// <summary>
    /// Computes result from a base rate, four code-driven factors and the quantity, with no mode or
    /// UseSimplifiedRates branch. An unknown code in any multiplied factor returns 0.0 and so
    /// zeroes the result. The gate and transition parts are added into the base rate, so an unknown
    /// code there only drops a term.
    /// </summary>
    private static int CalculateOutputPower(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs, ref Adjustment adjustment)
    {
        int quantity = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0);
        int multiplierCode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x438);
        int partCategory = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x2fb);
        int temperatureMode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x381);
        int transitionCode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x383);
        int gateCount = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x437);
        int gateCode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x386);
        int currentCode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x387);
        double dieTemperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x388);
        double maxInternalTemperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x389);
        // Base = (reading 0x382 x transition factor + gates x 0.0002 + gate factor) x ScaleFactor
        // + adjustment.Step. Example: 100 gates add 0.02 before scaling. The offset is added
        // after scaling, so it is not multiplied by ScaleFactor.
        double baseRate = ((((FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x382) * GetTransitionFactor(transitionCode)) + (gateCount * 0.0002)) + GetGateFactor(gateCode)) * ScaleFactor) + adjustment.Step;
        double categoryFactor = GetScaleFactor(partCategory);
        double multiplier = GetMultiplier(multiplierCode);
        double temperatureFactor = GetTemperatureFactor(temperatureMode, dieTemperature, maxInternalTemperature);
        double currentFactor = GetCurrentFactor(currentCode);
        // The multiplier goes to key 0x114, the key the other two calculators use for their
        // quality factor.
        SetOutputValue(outputCount, outputKeys, outputs, 0x112, baseRate);
        SetOutputValue(outputCount, outputKeys, outputs, 0x114, multiplier);
        SetOutputValue(outputCount, outputKeys, outputs, 0x113, categoryFactor);
        SetOutputValue(outputCount, outputKeys, outputs, 0x115, temperatureFactor);
        SetOutputValue(outputCount, outputKeys, outputs, 0x129, currentFactor);
        // Example: base 0.1, category 0.5, multiplier code 0x9a8 (3.0), temperature factor 1.2,
        // current code 0x83b (1.1) and quantity 2 give 0.15 after this line and 0.396 after the
        // next.
        result = (baseRate * categoryFactor) * multiplier;
        result = ((result * temperatureFactor) * currentFactor) * quantity;
        return SuccessCode;
    }

    /// <summary>
    /// Reads ScaleValues at the column MapPartIndex gives for the category, so ScaleValues needs an
    /// entry for every index the mapping can return.
    /// </summary>
    private static double GetScaleFactor(int code)
    {
        return ScaleValues[MapPartIndex(code)];
    }

    /// <summary>
    /// Eight known codes map to values from 0.25 up to 10.0. Any other code returns 0.0, which
    /// zeroes the result in CalculateOutputPower.
    /// </summary>
    private static double GetMultiplier(int code)
    {
        switch (code)
        {
            case 0x988:
                return 2.0;

            case 0x989:
                return 2.5;

            case 0x8e3:
                return 0.25;

            case 0xb52:
                return 4.0;

            case 0x9a7:
                return 1.0;

            case 0x9a8:
                return 3.0;

            case 0x9a9:
                return 6.0;

            case 0x9aa:
                return 10.0;
        }
        return 0.0;
    }

    /// <summary>
    /// Scales the reading at key 0x382 inside the base rate: 0x834 gives 0.013 and 0x835 gives
    /// 0.016, so a reading of 10 adds 0.13 or 0.16 before ScaleFactor. Any other code gives 0.0 and
    /// drops that term.
    /// </summary>
    private static double GetTransitionFactor(int code)
    {
        switch (code)
        {
            case 0x834:
                return 0.013;

            case 0x835:
                return 0.016;
        }
        return 0.0;
    }

    /// <summary>
    /// Added to the base rate before scaling: 0x836 and 0x837 both give 0.05, and 0x838 gives
    /// 0.075. An unknown code adds nothing.
    /// </summary>
    private static double GetGateFactor(int code)
    {
        switch (code)
        {
            case 0x836:
                return 0.05;

            case 0x837:
                return 0.05;

            case 0x838:
                return 0.075;
        }
        return 0.0;
    }

    /// <summary>
    /// Mode 0x832 interpolates TemperatureCurve15 at the die temperature, and mode 0x833
    /// interpolates TemperatureCurve16 at the maximum internal temperature; the other value is
    /// ignored. ValidateTemperatures checks the same value against the same curve for each mode.
    /// Any other mode gives 0.0.
    /// </summary>
    private static double GetTemperatureFactor(int code, double dieTemperature, double maxInternalTemperature)
    {
        if (code != 0x832)
        {
            if (code == 0x833)
            {
                return InterpolateCurve(TemperatureCurve16.GetLength(0), ref TemperatureCurve16, maxInternalTemperature);
            }
            return 0.0;
        }
        return InterpolateCurve(TemperatureCurve15.GetLength(0), ref TemperatureCurve15, dieTemperature);
    }

    /// <summary>
    /// Five codes map to 1.0, 2.0, 1.1, 1.5 and 2.6. Any other code gives 0.0, which zeroes the
    /// result in CalculateOutputPower.
    /// </summary>
    private static double GetCurrentFactor(int code)
    {
        switch (code)
        {
            case 0x839:
                return 1.0;

            case 0x83a:
                return 2.0;

            case 0x83b:
                return 1.1;

            case 0x83c:
                return 1.5;

            case 0x83d:
                return 2.6;
        }
        return 0.0;
    }

    /// <summary>
    /// Returns a one-entry list whose key depends on the temperature mode at key 0x381, read from
    /// the primary set only. For 0x832, whose calculation reads die temperature 0x388, the entry is
    /// the position of 0x389. For every other mode, including 0x833, it is the position of 0x388.
    /// </summary>
    private static List<int> CollectTemperatureIds(int keyCount, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        int temperatureMode = FindIntParameter(keyCount, keys, readings, 0, null, null, 0x381);
        if (temperatureMode == 0x832)
        {
            list.Add(IndexOfKey(keyCount, keys, 0x389));
        }
        else
        {
            list.Add(IndexOfKey(keyCount, keys, 0x388));
        }
        return list;
    }

    /// <summary>
    /// Validates only the temperature the chosen mode uses. It passes the bounds check to
    /// GetRangeError with the same curve GetTemperatureFactor interpolates, plus a label for the
    /// message.
    /// </summary>
    private static int ValidateTemperatures(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, ref string message)
    {
        int temperatureMode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x381);
        double dieTemperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x388);
        double maxInternalTemperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x389);
        if (temperatureMode == 0x832)
        {
            return GetRangeError(TemperatureCurve15.GetLength(0), ref TemperatureCurve15, dieTemperature, "Die Temperature", ref message);
        }
        if (temperatureMode == 0x833)
        {
            return GetRangeError(TemperatureCurve16.GetLength(0), ref TemperatureCurve16, maxInternalTemperature, "Max Internal Temperature", ref message);
        }
        // Modes other than 0x832 and 0x833 return SuccessCode with no temperature check.
        return SuccessCode;
    }

    /// <summary>
    /// Follows the structure of CalculateDevicePower with a different set of factors. A switching
    /// curve by temperature and curve type, and a conduction factor by curve type and the code at
    /// 0x3ec, take the place of the thermal, package, mounting and frequency factors. SuccessCode
    /// is returned on every path.
    /// </summary>
    private static int CalculateSwitchingPower(int mode, int partType, int primaryCount, int[] primaryKeys, Reading[] primaryReadings, int secondaryCount, int[] secondaryKeys, Reading[] secondaryReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
    {
        double baseRate = 0.0;
        int quantity = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0);
        int partCategory = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x2fb);
        int curveType = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3eb);
        int qualityCode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e4);
        int pinPackage = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e5);
        int pinCount = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3e6);
        int conductionCode = FindIntParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 0x3ec);
        double temperature = FindDoubleParameter(primaryCount, primaryKeys, primaryReadings, secondaryCount, secondaryKeys, secondaryReadings, 5);
        if (mode == 0)
        {
            if (StartupManager.GetCurrentProject().UseSimplifiedRates)
            {
                // Simplified path: the three-argument GetBaseRate overload gives the rate from
                // category, curve type and the 0x3ec code, and ScaleFactor is then applied. Output
                // keys 0x113, 0x115, 0x11a and 0x11b are set to 1.0 as neutral factors.
                baseRate = GetBaseRate(partCategory, curveType, conductionCode) * ScaleFactor;
                double qualityFactor = LookupQualityConstant(qualityCode);
                SetOutputValue(outputCount, outputKeys, outputs, 0x112, baseRate);
                SetOutputValue(outputCount, outputKeys, outputs, 0x113, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x114, qualityFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x115, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11a, 1.0);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11b, 1.0);
                result = (baseRate * qualityFactor) * quantity;
            }
            else
            {
                double categoryRate = GetBaseRate(partCategory);
                double qualityFactor = LookupQualityConstant(qualityCode);
                double switchingFactor = GetSwitchingCurve(curveType, temperature);
                double conductionFactor = GetConductionFactor(curveType, conductionCode);
                double pinFactor = GetPinFactor(pinPackage, pinCount);
                SetOutputValue(outputCount, outputKeys, outputs, 0x113, categoryRate);
                SetOutputValue(outputCount, outputKeys, outputs, 0x114, qualityFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x115, switchingFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11a, conductionFactor);
                SetOutputValue(outputCount, outputKeys, outputs, 0x11b, pinFactor);
                // result = (conduction x switching + pin x category) x quality x ScaleFactor, then
                // times quantity. Example: conduction 0.02 and switching 1.5 give 0.03; with pin
                // 0.5 and category 0.01, the sum is 0.035 before quality and ScaleFactor. Keys
                // 0x11c and 0x11d are not written by this method.
                result = (((conductionFactor * switchingFactor) + (pinFactor * categoryRate)) * qualityFactor) * ScaleFactor;
                result *= quantity;
            }
        }
        else
        {
            // Outside mode 0, the switching curve is read at a fixed 35.0 and the category rate is
            // 1.0, as in CalculateDevicePower.
            temperature = 35.0;
            double categoryRate = 1.0;
            double qualityFactor = LookupQualityConstant(qualityCode);
            double switchingFactor = GetSwitchingCurve(curveType, temperature);
            double conductionFactor = GetConductionFactor(curveType, conductionCode);
            double pinFactor = GetPinFactor(pinPackage, pinCount);
            SetOutputValue(outputCount, outputKeys, outputs, 0x113, categoryRate);
            SetOutputValue(outputCount, outputKeys, outputs, 0x114, qualityFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x115, switchingFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x11a, conductionFactor);
            SetOutputValue(outputCount, outputKeys, outputs, 0x11b, pinFactor);
            result = (((conductionFactor * switchingFactor) + (pinFactor * categoryRate)) * qualityFactor) * ScaleFactor;
            result *= quantity;
        }
        return SuccessCode;
    }

    /// <summary>
    /// Called from CalculateSwitchingPower with the reading at key 5, or with 35.0 outside mode 0.
    /// </summary>
    private static double GetSwitchingCurve(int curveType, double temperature)
    {
        // Curve type 0x9ba and the even codes from 0x9be to 0x9c8 use TemperatureCurve27. Every other
        // value, including unknown codes, falls to TemperatureCurve28, so this never returns 0.0 on its
        // own.
        switch (curveType)
        {
            case 0x9ba:
            case 0x9be:
            case 0x9c0:
            case 0x9c2:
            case 0x9c4:
            case 0x9c6:
            case 0x9c8:
                return InterpolateCurve(TemperatureCurve27.GetLength(0), ref TemperatureCurve27, temperature);

            default:
                return InterpolateCurve(TemperatureCurve28.GetLength(0), ref TemperatureCurve28, temperature);
        }
    }

    /// <summary>
    /// Each curve type picks one PowerSeries axis and one GridRates grid. The first axis is
    /// BaseValues26 with a length of 1 and the row value is fixed at 1.0, so only value moves the
    /// lookup along the PowerSeries axis. Callers pass the integer code from key 0x3ec, widened to
    /// double.
    /// </summary>
    private static double GetConductionFactor(int curveType, double value)
    {
        // Codes 0x9ba to 0x9bd each have their own series and grid, numbered 27 with 33 up to 30
        // with 36.
        if (curveType == 0x9ba)
        {
            return InterpolateTable(1, ref BaseValues26, PowerSeries27.Length, ref PowerSeries27, GridRates33, 1.0, value);
        }
        if (curveType == 0x9bb)
        {
            return InterpolateTable(1, ref BaseValues26, PowerSeries28.Length, ref PowerSeries28, GridRates34, 1.0, value);
        }
        if (curveType == 0x9bc)
        {
            return InterpolateTable(1, ref BaseValues26, PowerSeries29.Length, ref PowerSeries29, GridRates35, 1.0, value);
        }
        if (curveType == 0x9bd)
        {
            return InterpolateTable(1, ref BaseValues26, PowerSeries30.Length, ref PowerSeries30, GridRates36, 1.0, value);
        }
        // Even codes 0x9be to 0x9c8 share PowerSeries31 with GridRates37, and odd codes 0x9bf to
        // 0x9c9 share PowerSeries32 with GridRates38. The even group here, plus 0x9ba, are the
        // codes GetSwitchingCurve sends to TemperatureCurve27.
        switch (curveType)
        {
            case 0x9be:
            case 0x9c0:
            case 0x9c2:
            case 0x9c4:
            case 0x9c6:
            case 0x9c8:
                return InterpolateTable(1, ref BaseValues26, PowerSeries31.Length, ref PowerSeries31, GridRates37, 1.0, value);

            case 0x9bf:
            case 0x9c1:
            case 0x9c3:
            case 0x9c5:
            case 0x9c7:
            case 0x9c9:
                return InterpolateTable(1, ref BaseValues26, PowerSeries32.Length, ref PowerSeries32, GridRates38, 1.0, value);
        }
        // Any other curve type returns 0.0, which removes the conduction-times-switching term in
        // CalculateSwitchingPower.
        return 0.0;
    }

    /// <summary>
    /// Parts-count flag 1 gives keys 5 and 0x2fb. Otherwise the simplified setting gives 5, 0x3e5
    /// and 0x3e6, and the full setting returns an empty list.
    /// </summary>
    private static List<int> CollectSwitchingIds(int keyCount, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        if (GetPartsCountFlag() == 1)
        {
            list.Add(IndexOfKey(keyCount, keys, 5));
            list.Add(IndexOfKey(keyCount, keys, 0x2fb));
            return list;
        }
        if (StartupManager.GetCurrentProject().UseSimplifiedRates)
        {
            list.Add(IndexOfKey(keyCount, keys, 5));
            list.Add(IndexOfKey(keyCount, keys, 0x3e5));
            list.Add(IndexOfKey(keyCount, keys, 0x3e6));
        }
        return list;
    }
}
