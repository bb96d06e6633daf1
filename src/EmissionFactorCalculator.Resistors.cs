using System.Collections.Generic;

internal partial class EmissionFactorCalculator
{
    /// <summary>
    /// Non-wirewound rate. The output keys are 274 for the base rate, 275 for the quality factor,
    /// 276 for the rating factor, 277 for the temperature factor and 278 for the stress factor.
    /// rate is their product times quantity, so a 0.0 returned by any helper for an unrecognised
    /// key makes the whole rate 0. The method returns SuccessCode on every path; range checking is
    /// left to ValidateNonWirewoundResistor.
    /// </summary>
    private static int ComputeNonWirewoundResistorRate(int analysisMode, int partId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double rate, double[] outputValues)
    {
        // Parameter 0 is the quantity multiplier applied last on every path, so a quantity of 0
        // gives a rate of 0.
        int quantity = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        int qualityKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int styleKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 962);
        int ratingKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 961);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
        // The ratio is computed before branching, though only the formula branch uses it. A rated
        // power of zero with a positive operating power gives positive infinity, which the
        // validator's upper bound of 1 rejects.
        double powerRatio = operatingPower / ratedPower;
        // Stays 0.0 when no branch below recognises styleKey, and that carries through to a rate
        // of 0.
        double baseRate = 0.0;
        if (analysisMode == 0)
        {
            // In lookup mode the table entry for style and quality replaces the formula. Only the
            // rating factor is kept, and the ratio, temperature and stress outputs are reported as
            // 1.0, so temperature and power never affect this result.
            if (StartupManager.GetCurrentProject().UseLookupRates)
            {
                // ScaleFactor is applied before reporting, so output 274 holds the scaled value,
                // not the raw table entry.
                baseRate = EmissionFactorCalculator.LookupBaseRate(qualityKey, styleKey) * EmissionFactorCalculator.ScaleFactor;
                double ratingFactor = EmissionFactorCalculator.GetPowerRatingFactor(ratingKey);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, ratingFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, 1.0);
                // Example: a table entry of 0.0125 scaled to 0.0125·s, rating key 2277 (0.3) and
                // quantity 2 give 0.0125·s·0.3·2 = 0.0075·s.
                rate = baseRate * ratingFactor * quantity;
            }
            else
            {
                // These are separate ifs rather than else-if chains, but each style key appears in
                // only one condition, so at most one assignment runs and their order does not
                // matter.
                if (styleKey == 2289 || styleKey == 2293 || styleKey == 2295 || styleKey == 2301)
                {
                    baseRate = 0.0083;
                }
                if (styleKey == 2290 || styleKey == 2294 || styleKey == 2296)
                {
                    baseRate = 0.0133;
                }
                if (styleKey == 2291)
                {
                    baseRate = 0.0137;
                }
                if (styleKey == 2292)
                {
                    baseRate = 0.0167;
                }
                if (styleKey == 2297)
                {
                    baseRate = 0.0055;
                }
                if (styleKey == 2298)
                {
                    baseRate = 0.00793;
                }
                if (styleKey == 2299)
                {
                    baseRate = 0.0433;
                }
                if (styleKey == 2300)
                {
                    baseRate = 0.0733;
                }
                if (styleKey == 2302 || styleKey == 2305)
                {
                    baseRate = 0.04;
                }
                if (styleKey == 2303)
                {
                    baseRate = 0.1;
                }
                if (styleKey == 2304)
                {
                    baseRate = 0.0283;
                }
                if (styleKey == 2306)
                {
                    baseRate = 0.03113;
                }
                // The base rate is scaled once, after selection, so every style gets the same
                // ScaleFactor.
                baseRate *= EmissionFactorCalculator.ScaleFactor;
                // The four factors come from separate helpers: quality alone, rating alone, style
                // with the power ratio, and style with the temperature.
                double ratioFactor = EmissionFactorCalculator.GetRatioFactorA(qualityKey);
                double ratingFactor = EmissionFactorCalculator.GetPowerRatingFactor(ratingKey);
                double stressFactor = EmissionFactorCalculator.GetStressFactorA(styleKey, powerRatio);
                double temperatureFactor = EmissionFactorCalculator.GetStressFactorB(styleKey, temperature);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, ratingFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, ratioFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, temperatureFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, stressFactor);
                // Example: style 2292 gives 0.0167·s. With a quality factor of 1, rating key 2278
                // (1.0), a temperature factor of 1.2, a stress factor of 0.8 and quantity 3, the
                // rate is 0.0167·s·1.2·0.8·3 ≈ 0.0481·s.
                rate = baseRate * ratioFactor * ratingFactor * temperatureFactor * stressFactor * quantity;
            }
        }
        else
        {
            // Reduced rates depend on style and quantity only, and all four factors are reported
            // as 1.0. Styles 2289, 2290, 2293 to 2296 and 2301 have no entry here and get 0. These
            // are exactly the styles that ValidateNonWirewoundResistor rejects under the
            // parts-count flag.
            if (styleKey == 2304 || styleKey == 2305)
            {
                baseRate = 0.0255;
            }
            if (styleKey == 2302 || styleKey == 2303)
            {
                baseRate = 0.036;
            }
            if (styleKey == 2306)
            {
                baseRate = 0.0296;
            }
            // Two styles share one reduced rate here, as 2291 and 2292 do below.
            if (styleKey == 2299 || styleKey == 2300)
            {
                baseRate = 0.039;
            }
            if (styleKey == 2297)
            {
                baseRate = 0.005;
            }
            if (styleKey == 2291 || styleKey == 2292)
            {
                baseRate = 0.189;
            }
            if (styleKey == 2298)
            {
                baseRate = 0.112;
            }
            baseRate *= EmissionFactorCalculator.ScaleFactor;
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, 1.0);
            // No ratio, rating, temperature or stress factor enters this path; the value is the
            // scaled style rate times quantity.
            rate = baseRate * quantity;
        }
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Quality factor: MapPartIndex turns the quality key into a position, which is read from
    /// WeightSeries75. The mapped position must lie inside that array.
    /// </summary>
    private static double GetRatioFactorA(int qualityKey)
    {
        return EmissionFactorCalculator.WeightSeries75[EmissionFactorCalculator.MapPartIndex(qualityKey)];
    }

    /// <summary>
    /// Rating factor for the non-wirewound family. The six keys 2275 to 2280 map to fixed
    /// multipliers from 0.03 to 10.0, and any other key gives 0.0, which zeroes the rate. It
    /// differs from GetPowerRatingFactorC only at key 2279, which gives 6.0 here and 3.0 there.
    /// </summary>
    private static double GetPowerRatingFactor(int ratingKey)
    {
        double result;
        if (ratingKey == 2275)
        {
            result = 0.03;
        }
        else if (ratingKey == 2276)
        {
            result = 0.1;
        }
        else if (ratingKey == 2277)
        {
            result = 0.3;
        }
        else if (ratingKey == 2278)
        {
            result = 1.0;
        }
        else if (ratingKey == 2279)
        {
            result = 6.0;
        }
        else if (ratingKey == 2280)
        {
            result = 10.0;
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Stress factor by style group. All three groups turn powerRatio into a position on the
    /// ValueSeries49 grid, passing 9 as its count, then read that same position from ValueSeries50,
    /// 51 or 52. Together the groups cover every style from 2289 to 2306, so 0.0 comes back only
    /// for an unknown style.
    /// </summary>
    private static double GetStressFactorA(int styleKey, double powerRatio)
    {
        double result;
        if (styleKey == 2289 || styleKey == 2290 || styleKey == 2291 || styleKey == 2292 || styleKey == 2297 || styleKey == 2298 || styleKey == 2299 || styleKey == 2300)
        {
            // The position is found on ValueSeries49 but used to index a different array, so the
            // two must stay aligned entry for entry.
            result = EmissionFactorCalculator.ValueSeries50[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.ValueSeries49, powerRatio)];
        }
        else if (styleKey == 2293 || styleKey == 2294 || styleKey == 2295 || styleKey == 2296 || styleKey == 2302 || styleKey == 2303 || styleKey == 2306)
        {
            result = EmissionFactorCalculator.ValueSeries51[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.ValueSeries49, powerRatio)];
        }
        else if (styleKey == 2301 || styleKey == 2304 || styleKey == 2305)
        {
            result = EmissionFactorCalculator.ValueSeries52[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.ValueSeries49, powerRatio)];
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Temperature factor by style group, interpolated on curve 35, 36 or 37. InterpolateCurve
    /// receives the curve's row count from GetLength(0) along with the curve itself by reference.
    /// The three groups again cover every style from 2289 to 2306, leaving 0.0 for unknown styles
    /// only.
    /// </summary>
    private static double GetStressFactorB(int styleKey, double temperature)
    {
        double result;
        if (styleKey == 2289 || styleKey == 2290 || styleKey == 2297 || styleKey == 2298 || styleKey == 2299 || styleKey == 2300 || styleKey == 2301 || styleKey == 2302 || styleKey == 2303)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve35.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve35, temperature);
        }
        else if (styleKey == 2291 || styleKey == 2292 || styleKey == 2293 || styleKey == 2294 || styleKey == 2304 || styleKey == 2305)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve36.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve36, temperature);
        }
        else if (styleKey == 2295 || styleKey == 2296 || styleKey == 2306)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve37.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve37, temperature);
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Collects parameter positions for the non-wirewound family. Without the parts-count flag and
    /// in lookup mode, it lists keys 5, 54 and 370: temperature, operating power and rated power,
    /// the three inputs the lookup branch of ComputeNonWirewoundResistorRate does not read. Without
    /// the flag and outside lookup mode, the list is empty. Under the flag, GetChildIndices builds
    /// the list from group 264 and style parameter 962.
    /// </summary>
    private static System.Collections.Generic.List<int> GetNonWirewoundParameterIds(int count, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
        {
            if (StartupManager.GetCurrentProject().UseLookupRates)
            {
                // Positions are added in the order temperature, operating power, rated power.
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 5));
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 54));
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 370));
            }
        }
        else
        {
            list = EmissionFactorCalculator.GetChildIndices(264, count, keys, 962);
        }
        return list;
    }

    /// <summary>
    /// Under the parts-count flag only the style is checked: seven styles are rejected with a
    /// message naming their kind, and temperature and power are not examined. Without the flag,
    /// temperature is checked before the power ratio, so a part failing both reports the
    /// temperature message. A failure sets message and returns InvalidResult; success leaves
    /// message untouched.
    /// </summary>
    private static int ValidateNonWirewoundResistor(int analysisMode, int partId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        int styleKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 962);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
        // The rejected styles match the ones missing from the reduced-rate table in
        // ComputeNonWirewoundResistorRate.
        if (EmissionFactorCalculator.GetPartsCountFlag() == 1)
        {
            if (styleKey == 2301)
            {
                message = "Non-wirewound screw driver not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
            if (styleKey == 2289 || styleKey == 2290)
            {
                message = "Non-wirewound film not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
            if (styleKey == 2293 || styleKey == 2294)
            {
                message = "Non-wirewound precision not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
            if (styleKey == 2295 || styleKey == 2296)
            {
                message = "Non-wirewound trimmer not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        else
        {
            // Both bounds are inclusive: 30.0 and 120.0 pass, and 29.9 or 120.1 fail.
            if (temperature < 30.0 || temperature > 120.0)
            {
                message = Translator.Translate("The temperature must be between 30 and 120 degrees");
                return EmissionFactorCalculator.InvalidResult;
            }
            // This is the same ratio the compute method uses, bounded inclusively. Operating 0.5
            // over rated 0.25 gives 2 and fails, and a negative operating power with a positive
            // rating also fails.
            if (operatingPower / ratedPower < 0.0 || operatingPower / ratedPower > 1.0)
            {
                message = Translator.Translate("(Operating Power/Rated Power) must be between 0 and 1");
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Base-rate table with one row per style from 2289 to 2306 in order (18 rows) and one column
    /// per MapPartIndex result (19 columns). The last two columns are 0.0 in every row, so
    /// qualities mapped there give a rate of 0. The array is rebuilt on every call.
    /// </summary>
    private static double LookupBaseRate(int qualityKey, int styleKey)
    {
        double[,] array = new double[,]
		{
			{ 0.0075, 0.0083, 0.0125, 0.025, 0.0316, 0.065, 0.0458, 0.028, 0.015, 0.0289, 0.0758, 0.0575, 0.1192, 0.0288, 0.0845, 0.1572, 0.0075, 0.0, 0.0 },
			{ 0.012, 0.0132, 0.02, 0.04, 0.0506, 0.104, 0.0733, 0.0448, 0.024, 0.0462, 0.1213, 0.092, 0.1907, 0.046, 0.1352, 0.2515, 0.012, 0.0, 0.0 },
			{ 0.0105, 0.0116, 0.0175, 0.035, 0.0481, 0.0986, 0.0642, 0.0392, 0.021, 0.0404, 0.1225, 0.0875, 0.1925, 0.0438, 0.1365, 0.2392, 0.0105, 0.0, 0.0 },
			{ 0.015, 0.0165, 0.025, 0.05, 0.0688, 0.1408, 0.0917, 0.056, 0.03, 0.0578, 0.175, 0.125, 0.275, 0.0625, 0.195, 0.3417, 0.015, 0.0, 0.0 },
			{ 0.0075, 0.0083, 0.0125, 0.025, 0.0344, 0.0704, 0.0458, 0.028, 0.015, 0.0289, 0.0875, 0.0625, 0.1375, 0.0313, 0.0975, 0.1708, 0.0075, 0.0, 0.0 },
			{ 0.012, 0.0132, 0.02, 0.04, 0.055, 0.1127, 0.0733, 0.0448, 0.024, 0.0462, 0.14, 0.1, 0.22, 0.05, 0.156, 0.2733, 0.012, 0.0, 0.0 },
			{ 0.0079, 0.0087, 0.0125, 0.025, 0.0303, 0.0596, 0.0458, 0.028, 0.015, 0.0289, 0.07, 0.055, 0.11, 0.0275, 0.078, 0.1503, 0.0079, 0.0, 0.0 },
			{ 0.0127, 0.0139, 0.02, 0.04, 0.0484, 0.0953, 0.0733, 0.0448, 0.024, 0.0462, 0.112, 0.088, 0.176, 0.044, 0.1248, 0.2405, 0.0127, 0.0, 0.0 },
			{ 0.005, 0.0054, 0.0083, 0.0165, 0.0209, 0.0429, 0.0303, 0.0185, 0.0099, 0.0191, 0.0501, 0.038, 0.0787, 0.019, 0.0558, 0.1037, 0.005, 0.0, 0.0 },
			{ 0.0071, 0.0079, 0.0119, 0.0238, 0.0301, 0.0619, 0.0436, 0.0267, 0.0143, 0.0275, 0.0722, 0.0547, 0.1134, 0.0274, 0.0804, 0.1496, 0.0071, 0.0, 0.0 },
			{ 0.039, 0.0429, 0.065, 0.13, 0.1645, 0.338, 0.2383, 0.1456, 0.078, 0.1502, 0.3943, 0.299, 0.6197, 0.1495, 0.4394, 0.8173, 0.039, 0.0, 0.0 },
			{ 0.066, 0.0726, 0.11, 0.22, 0.2783, 0.572, 0.4033, 0.2464, 0.132, 0.2541, 0.6673, 0.506, 1.0487, 0.253, 0.7436, 1.3831, 0.066, 0.0, 0.0 },
			{ 0.0075, 0.0083, 0.0125, 0.025, 0.0316, 0.065, 0.0458, 0.028, 0.015, 0.0289, 0.0758, 0.0575, 0.1192, 0.0288, 0.0845, 0.1572, 0.0075, 0.0, 0.0 },
			{ 0.036, 0.0396, 0.06, 0.12, 0.1518, 0.312, 0.22, 0.1344, 0.072, 0.1386, 0.364, 0.276, 0.572, 0.138, 0.4056, 0.7544, 0.036, 0.0, 0.0 },
			{ 0.09, 0.099, 0.15, 0.3, 0.3795, 0.78, 0.55, 0.336, 0.18, 0.3465, 0.91, 0.69, 1.43, 0.345, 1.014, 1.886, 0.09, 0.0, 0.0 },
			{ 0.0255, 0.0281, 0.0425, 0.085, 0.1169, 0.2394, 0.1558, 0.0952, 0.051, 0.0982, 0.2975, 0.2125, 0.4675, 0.1063, 0.3315, 0.5808, 0.0255, 0.0, 0.0 },
			{ 0.036, 0.0396, 0.06, 0.12, 0.165, 0.338, 0.22, 0.1344, 0.072, 0.1386, 0.42, 0.3, 0.66, 0.15, 0.468, 0.82, 0.036, 0.0, 0.0 },
			{ 0.0296, 0.0325, 0.0467, 0.0934, 0.113, 0.2226, 0.1712, 0.1046, 0.056, 0.1079, 0.2615, 0.2055, 0.411, 0.1027, 0.2914, 0.5616, 0.0296, 0.0, 0.0 }
		};
        double result;
        // The range check guards only the row index; the column from MapPartIndex must fall within
        // 0 to 18. Example: style 2291 reads row 2, whose first column is 0.0105.
        if (styleKey >= 2289 && styleKey <= 2306)
        {
            result = array[styleKey - 2289, EmissionFactorCalculator.MapPartIndex(qualityKey)];
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Rate for the family keyed by style parameter 973 and rating parameter 972. analysisMode is
    /// not read here, so the lookup or formula path applies whatever the mode. It writes the same
    /// output keys 274 to 278 as the non-wirewound method and always returns SuccessCode.
    /// </summary>
    private static int ComputeSpecialResistorRate(int analysisMode, int partId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double rate, double[] outputValues)
    {
        int quantity = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        int qualityKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int styleKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 973);
        int ratingKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 972);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
        // As above, this ratio is used only by the formula branch.
        double powerRatio = operatingPower / ratedPower;
        double baseRate = 0.0;
        if (StartupManager.GetCurrentProject().UseLookupRates)
        {
            // LookupSpecialBaseRate recognises only styles 2344 to 2351; any other style gives a
            // base rate of 0.
            baseRate = EmissionFactorCalculator.LookupSpecialBaseRate(qualityKey, styleKey) * EmissionFactorCalculator.ScaleFactor;
            double ratingFactor = EmissionFactorCalculator.GetSpecialPowerFactor(ratingKey);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, ratingFactor);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, 1.0);
            rate = baseRate * ratingFactor * quantity;
        }
        else
        {
            // These are separate ifs with distinct style keys, so at most one runs. An
            // unrecognised style leaves the base rate at 0.0.
            if (styleKey == 2344 || styleKey == 2346)
            {
                baseRate = 0.023;
            }
            if (styleKey == 2345)
            {
                baseRate = 0.09;
            }
            if (styleKey == 2347 || styleKey == 2348 || styleKey == 2349 || styleKey == 2350)
            {
                baseRate = 0.017;
            }
            if (styleKey == 2351)
            {
                baseRate = 0.01;
            }
            baseRate *= EmissionFactorCalculator.ScaleFactor;
            // Here the temperature and stress factors depend only on temperature and power ratio,
            // not on style, unlike the non-wirewound family.
            double ratioFactor = EmissionFactorCalculator.GetRatioFactorB(qualityKey);
            double ratingFactor = EmissionFactorCalculator.GetSpecialPowerFactor(ratingKey);
            double temperatureFactor = EmissionFactorCalculator.GetStressFactorD(temperature);
            double stressFactor = EmissionFactorCalculator.GetStressFactorC(powerRatio);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, ratingFactor);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, ratioFactor);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, temperatureFactor);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, stressFactor);
            // Example: style 2345 gives 0.09·s. With a quality factor of 1, rating key 2343 (3.0),
            // a temperature factor of 1.1, a stress factor of 0.5 and quantity 1, the rate is
            // 0.09·s·3·1.1·0.5 = 0.1485·s.
            rate = baseRate * ratioFactor * ratingFactor * temperatureFactor * stressFactor * quantity;
        }
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Same scheme as GetRatioFactorA but reads WeightSeries76.
    /// </summary>
    private static double GetRatioFactorB(int qualityKey)
    {
        return EmissionFactorCalculator.WeightSeries76[EmissionFactorCalculator.MapPartIndex(qualityKey)];
    }

    /// <summary>
    /// Keys 2275 to 2278 give the same 0.03 to 1.0 as the other rating helpers. Keys 2342 and 2352
    /// both give 1.5 and 2343 gives 3.0, while 2279 and 2280 are not recognised here and give 0.0.
    /// </summary>
    private static double GetSpecialPowerFactor(int ratingKey)
    {
        double result;
        if (ratingKey == 2275)
        {
            result = 0.03;
        }
        else if (ratingKey == 2276)
        {
            result = 0.1;
        }
        else if (ratingKey == 2277)
        {
            result = 0.3;
        }
        else if (ratingKey == 2278)
        {
            result = 1.0;
        }
        else if (ratingKey == 2352 || ratingKey == 2342)
        {
            result = 1.5;
        }
        else if (ratingKey == 2343)
        {
            result = 3.0;
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// A single stress curve: the position is found on the ValueSeries53 grid, passing 8 as its
    /// count, and read from ValueSeries54.
    /// </summary>
    private static double GetStressFactorC(double powerRatio)
    {
        return EmissionFactorCalculator.ValueSeries54[EmissionFactorCalculator.FindNearestIndex(8, EmissionFactorCalculator.ValueSeries53, powerRatio)];
    }

    /// <summary>
    /// A single temperature curve, interpolated on TemperatureCurve38 for every style.
    /// </summary>
    private static double GetStressFactorD(double temperature)
    {
        return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve38.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve38, temperature);
    }

    /// <summary>
    /// Unlike the other two list builders, this one does not consult the parts-count flag. In
    /// lookup mode it lists the positions of keys 5, 54 and 370; otherwise it returns an empty
    /// list.
    /// </summary>
    private static System.Collections.Generic.List<int> GetSpecialParameterIds(int count, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        if (StartupManager.GetCurrentProject().UseLookupRates)
        {
            list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 5));
            list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 54));
            list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 370));
        }
        return list;
    }

    private static int ValidateSpecialResistor(int analysisMode, int partId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        double temperature = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
        // Without the parts-count flag, the checks match the other validators: the inclusive 30 to
        // 120 temperature range first, then the inclusive 0 to 1 power ratio.
        if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
        {
            if (temperature >= 30.0 && temperature <= 120.0)
            {
                if (operatingPower / ratedPower >= 0.0 && operatingPower / ratedPower <= 1.0)
                {
                    return EmissionFactorCalculator.SuccessCode;
                }
                message = Translator.Translate("(Operating Power/Rated Power) must be between 0 and 1");
                return EmissionFactorCalculator.InvalidResult;
            }
            else
            {
                message = Translator.Translate("The temperature must be between 30 and 120 degrees");
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        else
        {
            EmissionFactorCalculator.ValidateHybridChild(partId, ref message);
        }
        return EmissionFactorCalculator.InvalidResult;
    }

    /// <summary>
    /// Base-rate table with seven rows and 19 columns, where the column comes from MapPartIndex.
    /// Rows 0 and 2 hold identical values, as do rows 3, 4 and 5. Unlike LookupBaseRate, the last
    /// two columns are non-zero. The array is rebuilt on every call.
    /// </summary>
    private static double LookupSpecialBaseRate(int qualityKey, int styleKey)
    {
        double[,] array = new double[,]
		{
			{
				0.0222,
				0.0244,
				0.035,
				0.07,
				0.105,
				0.2281,
				0.14,
				0.1196,
				0.07,
				0.1435,
				0.308,
				0.1575,
				0.308,
				0.105,
				0.224,
				0.3413,
				0.0155,
				0.6563,
				0.3281
			},
			{
				0.0855,
				0.0941,
				0.135,
				0.27,
				0.405,
				0.8798,
				0.54,
				0.4613,
				0.27,
				0.5535,
				1.188,
				0.6075,
				1.188,
				0.405,
				0.864,
				1.3163,
				0.0599,
				2.5313,
				1.2656
			},
			{
				0.0222,
				0.0244,
				0.035,
				0.07,
				0.105,
				0.2281,
				0.14,
				0.1196,
				0.07,
				0.1435,
				0.308,
				0.1575,
				0.308,
				0.105,
				0.224,
				0.3413,
				0.0155,
				0.6563,
				0.3281
			},
			{
				0.0158,
				0.0174,
				0.025,
				0.05,
				0.075,
				0.1629,
				0.1,
				0.0854,
				0.05,
				0.1025,
				0.22,
				0.1125,
				0.22,
				0.075,
				0.16,
				0.2438,
				0.0111,
				0.4688,
				0.2344
			},
			{
				0.0158,
				0.0174,
				0.025,
				0.05,
				0.075,
				0.1629,
				0.1,
				0.0854,
				0.05,
				0.1025,
				0.22,
				0.1125,
				0.22,
				0.075,
				0.16,
				0.2438,
				0.0111,
				0.4688,
				0.2344
			},
			{
				0.0158,
				0.0174,
				0.025,
				0.05,
				0.075,
				0.1629,
				0.1,
				0.0854,
				0.05,
				0.1025,
				0.22,
				0.1125,
				0.22,
				0.075,
				0.16,
				0.2438,
				0.0111,
				0.4688,
				0.2344
			},
			{
				0.0095,
				0.0105,
				0.015,
				0.03,
				0.045,
				0.0978,
				0.06,
				0.0513,
				0.03,
				0.0615,
				0.132,
				0.0675,
				0.132,
				0.045,
				0.096,
				0.1463,
				0.0067,
				0.2813,
				0.1406
			}
		};
        double result;
        // Styles 2344 to 2347 map to rows 0 to 3, both 2348 and 2349 read row 4, 2350 reads row 5
        // and 2351 reads row 6. Example: style 2345 with quality mapped to column 0 gives 0.0855.
        // Any other style gives 0.0.
        switch (styleKey)
        {
            case 2344:
                result = array[0, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            case 2345:
                result = array[1, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            case 2346:
                result = array[2, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            case 2347:
                result = array[3, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            case 2348:
                result = array[4, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            case 2349:
                result = array[4, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            case 2350:
                result = array[5, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            case 2351:
                result = array[6, EmissionFactorCalculator.MapPartIndex(qualityKey)];
                break;
            default:
                result = 0.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Power-resistor rate. It reads more discrete inputs than the other families: type 956, rating
    /// 955, construction 957, element count 958, variant 960 and parameter 959. Parameter 959 is
    /// passed only to LookupEmissionRate. It uses the same output keys 274 to 278 and always
    /// returns SuccessCode.
    /// </summary>
    private static int ComputePowerResistorRate(int analysisMode, int partId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double rate, double[] outputValues)
    {
        int quantity = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        int qualityKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int resistorType = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 956);
        int ratingKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 955);
        int constructionKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 957);
        int elementCount = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 958);
        int variantKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 960);
        int extraKey = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 959);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
        double powerRatio = operatingPower / ratedPower;
        double baseRate = 0.0;
        // Reduced rates are keyed by type alone, and all four factors are reported as 1.0. Types
        // 2266, 2267, 2273 and 2274 have no entry and get 0; these are exactly the types
        // ValidatePowerResistor rejects under the parts-count flag.
        if (analysisMode != 0)
        {
            if (resistorType == 2264)
            {
                baseRate = 0.0002;
            }
            if (resistorType == 2265)
            {
                baseRate = 0.00015;
            }
            if (resistorType == 2269 || resistorType == 2270)
            {
                baseRate = 0.003;
            }
            if (resistorType == 2271)
            {
                baseRate = 0.0033;
            }
            if (resistorType == 2272)
            {
                baseRate = 0.0011;
            }
            if (resistorType == 2268)
            {
                baseRate = 0.0009;
            }
            baseRate *= EmissionFactorCalculator.ScaleFactor;
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, 1.0);
            rate = baseRate * quantity;
        }
        else
        {
            // The lookup path passes all six discrete inputs to LookupEmissionRate and keeps only
            // the rating factor from GetPowerRatingFactorC; the other three factors are reported
            // as 1.0.
            if (StartupManager.GetCurrentProject().UseLookupRates)
            {
                baseRate = EmissionFactorCalculator.LookupEmissionRate(qualityKey, resistorType, constructionKey, elementCount, variantKey, extraKey) * EmissionFactorCalculator.ScaleFactor;
                double ratingFactor = EmissionFactorCalculator.GetPowerRatingFactorC(ratingKey);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, ratingFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, 1.0);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, 1.0);
                rate = baseRate * ratingFactor * quantity;
            }
            else
            {
                // Types 2264, 2265, 2266, 2270 and 2271 take their base rate from the construction
                // key. Only 2281 and 2282 are recognised, so any other construction leaves the
                // base rate at 0.
                if (resistorType == 2264)
                {
                    if (constructionKey == 2281)
                    {
                        baseRate = 0.00024;
                    }
                    else if (constructionKey == 2282)
                    {
                        baseRate = 0.001;
                    }
                }
                if (resistorType == 2265)
                {
                    if (constructionKey == 2281)
                    {
                        baseRate = 0.00017;
                    }
                    else if (constructionKey == 2282)
                    {
                        baseRate = 0.001;
                    }
                }
                if (resistorType == 2266)
                {
                    if (constructionKey == 2281)
                    {
                        baseRate = 0.0015;
                    }
                    else if (constructionKey == 2282)
                    {
                        baseRate = 0.0035;
                    }
                }
                if (resistorType == 2267)
                {
                    baseRate = 0.0011;
                }
                if (resistorType == 2268)
                {
                    baseRate = 0.0027;
                }
                if (resistorType == 2269)
                {
                    baseRate = 0.0015;
                }
                if (resistorType == 2270)
                {
                    if (constructionKey == 2281)
                    {
                        baseRate = 0.0032;
                    }
                    else if (constructionKey == 2282)
                    {
                        baseRate = 0.0082;
                    }
                }
                if (resistorType == 2271)
                {
                    if (constructionKey == 2281)
                    {
                        baseRate = 0.0037;
                    }
                    else if (constructionKey == 2282)
                    {
                        baseRate = 0.0067;
                    }
                }
                if (resistorType == 2272)
                {
                    // Type 2272 is keyed by variant instead: 2285 to 2288 are recognised, and 2286
                    // and 2288 share 0.0033. Any other variant leaves 0.
                    switch (variantKey)
                    {
                        case 2285:
                            baseRate = 0.0013;
                            break;
                        case 2286:
                            baseRate = 0.0033;
                            break;
                        case 2287:
                            baseRate = 0.005;
                            break;
                        case 2288:
                            baseRate = 0.0033;
                            break;
                    }
                }
                if (resistorType == 2273)
                {
                    baseRate = 0.0005;
                }
                if (resistorType == 2274)
                {
                    // This is the only type whose base rate scales with elementCount. Example: 4
                    // elements give 0.00212 before ScaleFactor, and 0 elements give a rate of 0.
                    baseRate = 0.00053 * (double)elementCount;
                }
                baseRate *= EmissionFactorCalculator.ScaleFactor;
                // The stress factor depends on type and power ratio. The temperature factor also
                // takes construction and variant, because curve choice for types 2264 and 2272
                // depends on them.
                double ratioFactor = EmissionFactorCalculator.GetRatioFactorC(qualityKey);
                double ratingFactor = EmissionFactorCalculator.GetPowerRatingFactorC(ratingKey);
                double stressFactor = EmissionFactorCalculator.GetStressFactorE(resistorType, powerRatio);
                // The construction key is widened to double here; GetStressFactorF compares it
                // with 2281.0.
                double temperatureFactor = EmissionFactorCalculator.GetStressFactorF(resistorType, (double)constructionKey, variantKey, temperature);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 274, baseRate);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 276, ratingFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 275, ratioFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 277, temperatureFactor);
                EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputValues, 278, stressFactor);
                // Example: type 2273 gives 0.0005·s. With a quality factor of 1, rating key 2278
                // (1.0), a temperature factor of 2, a stress factor of 1.5 and quantity 10, the
                // rate is 0.0005·s·2·1.5·10 = 0.015·s.
                rate = baseRate * ratioFactor * ratingFactor * temperatureFactor * stressFactor * quantity;
            }
        }
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Rating factor for the power family. It matches GetPowerRatingFactor except that key 2279
    /// gives 3.0 instead of 6.0; unrecognised keys give 0.0.
    /// </summary>
    private static double GetPowerRatingFactorC(int ratingKey)
    {
        double result;
        if (ratingKey == 2275)
        {
            result = 0.03;
        }
        else if (ratingKey == 2276)
        {
            result = 0.1;
        }
        else if (ratingKey == 2277)
        {
            result = 0.3;
        }
        else if (ratingKey == 2278)
        {
            result = 1.0;
        }
        else if (ratingKey == 2279)
        {
            result = 3.0;
        }
        else if (ratingKey == 2280)
        {
            result = 10.0;
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Stress factor by type. Types 2264, the group 2265/2269/2270/2271/2273, and 2266 find a
    /// position on the ValueSeries55 grid (count 9) and read it from ValueSeries56, 57 or 58. Types
    /// 2267, 2268, 2272 and 2274 get a fixed 1.0, so power ratio has no effect on them. Every type
    /// from 2264 to 2274 is covered, so 0.0 means an unknown type.
    /// </summary>
    private static double GetStressFactorE(int resistorType, double powerRatio)
    {
        double result;
        if (resistorType == 2264)
        {
            result = EmissionFactorCalculator.ValueSeries56[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.ValueSeries55, powerRatio)];
        }
        else
        if(resistorType==2265 || resistorType==2273 || resistorType==2269|| resistorType==2270 || resistorType==2271)
        {
            result = EmissionFactorCalculator.ValueSeries57[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.ValueSeries55, powerRatio)];
        }
        else if (resistorType == 2266)
        {
            result = EmissionFactorCalculator.ValueSeries58[EmissionFactorCalculator.FindNearestIndex(9, EmissionFactorCalculator.ValueSeries55, powerRatio)];
        }
        else if (resistorType == 2272 || resistorType == 2267 || resistorType == 2268 || resistorType == 2274)
        {
            result = 1.0;
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Temperature factor by type. For type 2264 the construction key chooses the curve: 2281 uses
    /// curve 39, and any other value, including unrecognised ones, uses curve 40. The branch for
    /// type 2272 with variant 2288 must stay ahead of the general 2272 branch; if they were
    /// swapped, that variant would be interpolated on curve 45 instead of getting 1.0.
    /// </summary>
    private static double GetStressFactorF(int resistorType, double constructionKey, int variantKey, double temperature)
    {
        double result;
        if (resistorType == 2264)
        {
            if (constructionKey == 2281.0)
            {
                result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve39.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve39, temperature);
            }
            else
            {
                result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve40.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve40, temperature);
            }
        }
        else if (resistorType == 2265)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve41.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve41, temperature);
        }
        else if (resistorType == 2266)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve42.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve42, temperature);
        }
        else if (resistorType == 2269 || resistorType == 2270)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve43.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve43, temperature);
        }
        else if (resistorType == 2271)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve44.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve44, temperature);
        }
        else if (resistorType == 2272 && variantKey == 2288)
        {
            result = 1.0;
        }
        else if (resistorType == 2272 || resistorType == 2267 || resistorType == 2268)
        {
            // Types 2267, 2268 and 2272 with any variant other than 2288 share curve 45.
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve45.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve45, temperature);
        }
        else if (resistorType == 2273)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve46.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve46, temperature);
        }
        else if (resistorType == 2274)
        {
            result = EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve47.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve47, temperature);
        }
        else
        {
            result = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Same scheme as GetRatioFactorA but reads WeightSeries77.
    /// </summary>
    private static double GetRatioFactorC(int qualityKey)
    {
        return EmissionFactorCalculator.WeightSeries77[EmissionFactorCalculator.MapPartIndex(qualityKey)];
    }

    /// <summary>
    /// Without the parts-count flag, lists the positions of parameters that the formula branch of
    /// ComputePowerResistorRate does not read for the current type. Key 957 is listed for types
    /// whose base rate and temperature factor ignore construction. Keys 958 and 959 are listed for
    /// every type except 2274, the only one that uses element count. Key 960 is listed for every
    /// type except 2272, the only one that uses variant. Lookup mode adds temperature and both
    /// power keys. Under the flag, GetChildIndices builds the list from group 263 and type
    /// parameter 956.
    /// </summary>
    private static System.Collections.Generic.List<int> GetPowerResistorParameterIds(int count, int[] keys, Reading[] readings)
    {
        List<int> list = new List<int>();
        // Unlike the Compute and Validate methods, this passes a parent count of 0 and no parent
        // arrays when reading the type.
        int resistorType = EmissionFactorCalculator.FindIntParameter(count, keys, readings, 0, null, null, 956);
        if (EmissionFactorCalculator.GetPartsCountFlag() != 1)
        {
            if (resistorType == 2272 || resistorType == 2267 || resistorType == 2268 || resistorType == 2274 || resistorType == 2273 || resistorType == 2269)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 957));
            }
            if (resistorType != 2274)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 958));
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 959));
            }
            if (resistorType != 2272)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 960));
            }
            if (StartupManager.GetCurrentProject().UseLookupRates)
            {
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 5));
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 54));
                list.Add(EmissionFactorCalculator.IndexOfKey(count, keys, 370));
            }
        }
        else
        {
            list = EmissionFactorCalculator.GetChildIndices(263, count, keys, 956);
        }
        return list;
    }

    /// <summary>
    /// Follows the pattern of ValidateNonWirewoundResistor. Under the parts-count flag, types 2266,
    /// 2267, 2273 and 2274 are rejected and nothing else is checked. Without the flag, the
    /// inclusive 30 to 120 temperature range is checked before the inclusive 0 to 1 power ratio.
    /// </summary>
    private static int ValidatePowerResistor(int analysisMode, int partId, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        int resistorType = EmissionFactorCalculator.FindIntParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 956);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operatingPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
        double ratedPower = EmissionFactorCalculator.FindDoubleParameter(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
        if (EmissionFactorCalculator.GetPartsCountFlag() == 1)
        {
            if (resistorType == 2266)
            {
                message = "Power film resistor not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
            if (resistorType == 2267)
            {
                message = "Pressure sensitive resistor not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
            if (resistorType == 2273)
            {
                message = "Chip film resistor not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
            if (resistorType == 2274)
            {
                message = "Network resistor not allowed as the child of a hybrid";
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        else
        {
            if (temperature < 30.0 || temperature > 120.0)
            {
                message = Translator.Translate("The temperature must be between 30 and 120 degrees");
                return EmissionFactorCalculator.InvalidResult;
            }
            // The ratio is recomputed from the same parameters used by ComputePowerResistorRate. A
            // zero rated power with a positive operating power yields infinity and fails here.
            if (operatingPower / ratedPower < 0.0 || operatingPower / ratedPower > 1.0)
            {
                message = Translator.Translate("(Operating Power/Rated Power) must be between 0 and 1");
                return EmissionFactorCalculator.InvalidResult;
            }
        }
        return EmissionFactorCalculator.SuccessCode;
    }
}
