/*
 * Computes part failure rates for several models by reading coded and numeric inputs by parameter
 * id, turning each code into a factor through switch tables or offset arrays, and multiplying the
 * factors into one rate returned through a ref argument. Each compute method writes its individual
 * factors into the results array under fixed result ids with SetResult, and then returns
 * SuccessCode. The project's ReportShowFooter flag is read from StartupManager on each call. It
 * changes which parameter indexes two of the listing methods return and which quality table
 * GetStressRatio uses. It also decides whether ComputeBaseRate and ComputeFullRate replace their
 * model rate with an environment table rate. In ComputeFullRate, ComputeThermalRate must run
 * before GetTemperatureStressFactor, because it fills in the junction temperature that the voltage
 * factor reads.
 */
using System;

internal partial class FailureRateCalculator
{
    /// <summary>
    /// Maps four environment codes to fixed factors, and any other code to 0.0. Code 1391 scales
    /// inversely with count, so a count of 5 gives 2.5 / 5 = 0.5 and a count of 1 gives the full
    /// 2.5.
    /// </summary>
    private static double GetEnvironmentFactor(int environmentCode, int count)
    {
        switch (environmentCode)
        {
            case 1388: return 1.0;
            case 1389: return 0.6;
            case 1390: return 1.5;
            // Code 1391 divides by count. A count of 0 gives infinity, since this is double
            // division.
            case 1391: return 2.5 / count;
            // An unmatched code returns 0.0 rather than failing, so a product that uses this
            // factor silently becomes 0.
            default: return 0.0;
        }
    }
    /// <summary>
    /// Only two quality codes are recognised: 1393 doubles whatever it multiplies and 1392 leaves
    /// it unchanged. Any other code gives 0.0.
    /// </summary>
    private static double GetQualityFactor2(int qualityCode)
    {
        switch (qualityCode)
        {
            case 1392: return 1.0;
            case 1393: return 2.0;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Builds a list of whatever IndexOfCode returns for selected parameter ids. The list keeps
    /// insertion order and is not deduplicated. Its contents depend on the ReportShowFooter flag
    /// and, in normal mode, on two coded readings.
    /// </summary>
    private static System.Collections.Generic.List<int> GetRequiredParameterIds3(int parameterCount, int[] parameterIds, Reading[] readings)
    {
        int ratingMethod;
        int factorOption;
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
        // In normal mode the temperature pair is listed unless the rating method is 1386, and 677
        // is listed unless the factor option is 1391. The alternate mode always lists the fixed
        // set.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // These lookups pass a zero count and null arrays in place of the default set, unlike
            // the compute and validate methods, which pass the caller's defaults.
            ratingMethod = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, 0, null, null, 674);
            // Option code 1391 is the same code that GetEnvironmentFactor turns into 2.5 / count,
            // and here it also drops id 677 from the list.
            factorOption = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, 0, null, null, 675);
            // For example, rating method 1386 with factor option 1391 returns an empty list, while
            // any other rating method with any other option returns three entries in the order
            // 669, 670, 677.
            if (ratingMethod != 1386)
            {
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 669));
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 670));
            }
            if (factorOption != 1391)
            {
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 677));
            }
        }
        else
        {
            // This branch lists ten ids in a fixed order and never reads the readings, so the
            // result is the same for any input set that has the same ids.
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 675));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 676));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 677));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 5));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 669));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 670));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 368));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 366));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 369));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 367));
        }
        return list;
    }
    /// <summary>
    /// In normal mode this checks the temperature pair and the voltage ratio. In the alternate
    /// ReportShowFooter mode it skips both checks and returns SuccessCode without touching the
    /// message.
    /// </summary>
    private static int ValidateRatings(int calculationMode, int partType, int parameterCount, int[] parameterIds, Reading[] readings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, ref string message)
    {
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // These values are looked up with the caller's default set included, so a value that
            // is missing from the readings can still come from the defaults.
            double operatingVoltage = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 366);
            double ratedVoltage = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 367);
            double deratingTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 669);
            double maximumTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 670);
            // This comparison rejects only a strictly greater value, so equal temperatures pass.
            if (deratingTemperature > maximumTemperature)
            {
                message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
                return FailureRateCalculator.errorCode;
            }
            // A rated voltage of 0 with a positive operating voltage gives infinity and fails. If
            // both are 0 the result is NaN, and the check passes.
            if (operatingVoltage / ratedVoltage > 1.0)
            {
                message = "Ratio (Operating Voltage/Rated Voltage) must be <= 1.0";
                return FailureRateCalculator.errorCode;
            }
        }
        return FailureRateCalculator.SuccessCode;
    }
    /// <summary>
    /// Picks a cell of ValueMatrix20, with the row chosen by the method code and the column chosen
    /// by the environment code.
    /// </summary>
    private static double LookupRatio(int environmentCode, int methodCode)
    {
        // Environment codes start at 1097, so code 1097 maps to column 0. A code below that, or
        // beyond the table, throws IndexOutOfRangeException.
        int column = environmentCode - 1097;
        // Method code 1386 selects row 0 and 1387 selects row 1. A method code below 1386 gives a
        // negative row and throws, just as the column does.
        return FailureRateCalculator.ValueMatrix20[methodCode - 1386, column];
    }
    /// <summary>
    /// Reads quantity, codes and numeric inputs, then picks a model by calculation mode. It records
    /// six factors under result ids 177 (base rate), 178 (quality), 180 (environment), 202
    /// (connection), 179 (temperature) and 205 (package), and passes the product back through
    /// failureRate. The return value is SuccessCode on every path, so callers learn of bad codes
    /// only through zero factors.
    /// </summary>
    private static int ComputeBaseRate(int calculationMode, int partType, int parameterCount, int[] parameterIds, Reading[] readings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        // Parameter id 0 holds the quantity. It feeds the table-rate and fixed-rate branches as a
        // multiplier.
        int quantity = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 0);
        int qualityCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 649);
        int environmentCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 556);
        int connectionCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 661);
        int packageCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 654);
        double stressValue = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 54);
        double ratingValue = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 650);
        double temperature = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 660);
        // Mode 0 uses the exponential base-rate model. Any other mode records a flat 0.405 per
        // unit, with every factor reported as 1.0.
        if (calculationMode == 0)
        {
            // baseRate is assigned on both branches below before use. ratingValue enters the
            // exponent in both branches, so each unit of rating multiplies the rate by about 1.29
            // or 1.25.
            double baseRate;
            // Below a stress of 0.1 the stress term is dropped and a different rating coefficient
            // (0.255 versus 0.225) is used. This makes the two branches discontinuous at 0.1.
            if (stressValue < 0.1)
            {
                baseRate = 0.05 * Math.Exp(0.255 * ratingValue);
            }
            else
            {
                // For example, a rating of 2 with a stress of 0.5 gives 0.05 * exp(0.45 + 0.243) =
                // 0.05 * exp(0.693) ≈ 0.1. A stress of 0.05 with the same rating takes the other
                // branch and gives 0.05 * exp(0.51) ≈ 0.083.
                baseRate = 0.05 * Math.Exp(0.225 * ratingValue + 0.486 * stressValue);
            }
            // The environment factor comes from GetBaseRate and the quality factor from
            // GetStressRatio. Both are chosen by codes alone, not by the stress or rating values.
            // An environment code outside the table's range throws here, before any result is
            // written.
            double environmentFactor = FailureRateCalculator.GetBaseRate(environmentCode);
            double qualityFactor = FailureRateCalculator.GetStressRatio(qualityCode);
            double connectionFactor = FailureRateCalculator.GetConnectionFactor(connectionCode);
            // With temperature 25 this factor is exactly 1.0, so at that temperature the rate is
            // set by the other factors alone.
            double temperatureFactor = FailureRateCalculator.GetArrheniusFactor(temperature);
            double packageFactor = FailureRateCalculator.GetPackageFactor(packageCode);
            // Result id 177 receives the exponential base rate, not the final product. The final
            // product only leaves this method through failureRate.
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 177, baseRate);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 178, qualityFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 180, environmentFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 202, connectionFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 179, temperatureFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 205, packageFactor);
            // An unknown code in any lookup gives a factor of 0, which drives the whole failure
            // rate to 0.
            failureRate = baseRate * environmentFactor * qualityFactor * connectionFactor * temperatureFactor * packageFactor;
            // The alternate project mode overrides the model result with an environment table rate
            // and the quality factor only, after the model factors have already been recorded.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // The table rate is scaled and multiplied by quantity here, whereas the model rate
                // above is not scaled. For example, quantity 4 gives 4 times the table entry times
                // ScaleFactor.
                baseRate = FailureRateCalculator.GetTableRate(environmentCode) * FailureRateCalculator.ScaleFactor * quantity;
                // The flag is set on this path, so GetStressRatio takes its alternate branch, in
                // which codes 1127 to 1129 all give 0.1.
                qualityFactor = FailureRateCalculator.GetStressRatio(qualityCode);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 177, baseRate);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 178, qualityFactor);
                // Result ids 180, 202, 179 and 205 are overwritten with 1.0. A reader of the
                // results then sees only the base and quality factors as contributing, which
                // matches the product on the next lines.
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 180, 1.0);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 202, 1.0);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 179, 1.0);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 205, 1.0);
                failureRate = baseRate * qualityFactor;
            }
        }
        else
        {
            double fixedRate;
            // This branch reads none of the codes or numeric inputs. For example, quantity 2 gives
            // 0.81 * ScaleFactor whatever the environment or quality.
            fixedRate = 0.405 * FailureRateCalculator.ScaleFactor * quantity;
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 177, fixedRate);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 178, 1.0);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 180, 1.0);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 202, 1.0);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 179, 1.0);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 205, 1.0);
            failureRate = fixedRate;
        }
        return FailureRateCalculator.SuccessCode;
    }
    /// <summary>
    /// Indexes ValueVector21 by the environment code minus 1097, so 1097 reads the first entry. A
    /// code below 1097 gives a negative index and throws.
    /// </summary>
    private static double GetBaseRate(int environmentCode)
    {
        return FailureRateCalculator.ValueVector21[environmentCode - 1097];
    }
    /// <summary>
    /// Has two separate quality tables, selected by the ReportShowFooter flag. Code 1131 is absent
    /// from both, so it gives 0.0 in either mode, as does any other unlisted code.
    /// </summary>
    private static double GetStressRatio(int qualityCode)
    {
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            switch (qualityCode)
            {
                // The normal table spans a factor of about 167 from the best code (0.03) to the
                // worst (5.0), and each step up the code list raises the factor.
                case 1127: return 0.03;
                case 1128: return 0.05;
                case 1129: return 0.1;
                case 1130: return 0.2;
                case 1132: return 0.5;
                case 1133: return 1.0;
                case 1134: return 5.0;
                default: return 0.0;
            }
        }
        else
        {
            // In the alternate mode codes 1127 to 1129 all share the 0.1 factor instead of their
            // distinct normal values.
            if (qualityCode == 1127 || qualityCode == 1128 || qualityCode == 1129)
            {
                return 0.1;
            }
            if (qualityCode == 1130)
            {
                return 0.2;
            }
            if (qualityCode == 1132)
            {
                return 0.5;
            }
            if (qualityCode == 1133)
            {
                return 1.0;
            }
            if (qualityCode == 1134)
            {
                return 5.0;
            }
        }
        // This return is reached only in the alternate mode with an unlisted code, because the
        // normal branch returns from every case of its switch.
        return 0.0;
    }
    /// <summary>
    /// Connection code 1381 triples the rate relative to 1380. Any other code gives 0.0 and zeroes
    /// the product in ComputeBaseRate.
    /// </summary>
    private static double GetConnectionFactor(int connectionCode)
    {
        switch (connectionCode)
        {
            case 1380: return 1.0;
            case 1381: return 3.0;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Package codes step the factor 1, 2, 4, so each step up the code list doubles the rate.
    /// Unlisted codes give 0.0.
    /// </summary>
    private static double GetPackageFactor(int packageCode)
    {
        switch (packageCode)
        {
            case 1368: return 1.0;
            case 1369: return 2.0;
            case 1370: return 4.0;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Takes a Celsius value and adds 273 to reach kelvin. At exactly -273 the reciprocal is
    /// infinite, so the exponent goes to minus infinity and the factor is 0.
    /// </summary>
    private static double GetArrheniusFactor(double temperature)
    {
        // 3734 is an activation term in kelvin and 0.003355704697986577 is 1/298, so the factor is
        // exactly 1.0 at 25 °C. Above that it grows, e.g. 45 °C gives exp(-3734*(1/318 - 1/298)) ≈
        // 2.2, and it falls below 1.0 when the temperature is under 25 °C.
        return Math.Exp(-3734.0 * (1.0 / (temperature + 273.0) - 0.003355704697986577));
    }
    /// <summary>
    /// In the alternate ReportShowFooter mode this lists the connection, package, stress, rating
    /// and temperature inputs (ids 661, 654, 54, 650 and 660) that ComputeBaseRate reads. On that
    /// path the final rate is table rate times quality, so none of these inputs reaches the result.
    /// In normal mode the list is empty.
    /// </summary>
    private static System.Collections.Generic.List<int> GetSpecialParameterIds(int parameterCount, int[] parameterIds, Reading[] readings)
    {
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
        if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 661));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 654));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 54));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 650));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 660));
        }
        return list;
    }
    /// <summary>
    /// Accepts any input, returns SuccessCode and leaves the message as it was.
    /// </summary>
    private static int ValidateInputs(int calculationMode, int partType, int parameterCount, int[] parameterIds, Reading[] readings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, ref string message)
    {
        return FailureRateCalculator.SuccessCode;
    }
    /// <summary>
    /// Reads only row 0 of ValueMatrix22, with the same environment-code offset as the other
    /// environment lookups. A code below 1097 gives a negative column and throws.
    /// </summary>
    private static double GetTableRate(int environmentCode)
    {
        int column = environmentCode - 1097;
        return FailureRateCalculator.ValueMatrix22[0, column];
    }
    /// <summary>
    /// Builds an additive base rate from size, two counts and a type constant. It then applies
    /// ScaleFactor, the adjustment's Step and quantity, and multiplies by five lookup factors.
    /// Results go to ids 177, 178, 180, 179, 193 and 190. Id 179 holds the curve factor here,
    /// whereas ComputeBaseRate stores a temperature factor under it. Only adjustment.Step is read,
    /// and the ref argument is not assigned.
    /// </summary>
    private static int ComputeMainRate(int calculationMode, int partType, int parameterCount, int[] parameterIds, Reading[] readings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref Adjustment adjustment)
    {
        int quantity = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 0);
        int qualityCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 696);
        int environmentCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 556);
        int curveType = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 697);
        int cycleCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 591);
        int materialCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 699);
        int firstCount = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 700);
        int secondCount = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 701);
        int typeCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 702);
        int ratioCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 703);
        // Both curve inputs are read, but GetCurveValue uses just one of them, chosen by
        // curveType. The other has no effect on the rate.
        double firstCurveInput = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 704);
        double secondCurveInput = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 705);
        double sizeValue = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 698);
        // The base rate is additive: size times a material coefficient, plus 0.003 and 0.005 per
        // unit of each count, plus a type constant. For example size 10 with 1475, counts 2 and 1,
        // and type 1479 gives 0.26 + 0.006 + 0.005 + 0.18 = 0.451.
        double baseRate = sizeValue * FailureRateCalculator.GetCoefficientA(materialCode) + firstCount * 0.003 + secondCount * 0.005 + FailureRateCalculator.GetCoefficientB(typeCode);
        // Scaling happens before the adjustment is added, and quantity multiplies both of them.
        baseRate = baseRate * FailureRateCalculator.ScaleFactor + adjustment.Step;
        // For example, a summed base of 0.451 with Step 0 and quantity 3 becomes 3 * 0.451 *
        // ScaleFactor. A nonzero Step is multiplied by quantity as well.
        baseRate *= quantity;
        double environmentFactor = FailureRateCalculator.GetPrimaryRate(environmentCode);
        // GetSecondaryFactor2 knows only codes 1130 and 1132 to 1134. Quality codes 1127 to 1129
        // are accepted by GetStressRatio in the other model, but they give 0.0 here.
        double qualityFactor = FailureRateCalculator.GetSecondaryFactor2(qualityCode);
        double curveFactor = FailureRateCalculator.GetCurveValue(curveType, firstCurveInput, secondCurveInput);
        double cycleFactor = FailureRateCalculator.GetCycleFactor(cycleCode);
        double ratioFactor = FailureRateCalculator.GetRatioFactor(ratioCode);
        FailureRateCalculator.SetResult(resultCount, resultIds, results, 177, baseRate);
        FailureRateCalculator.SetResult(resultCount, resultIds, results, 178, qualityFactor);
        FailureRateCalculator.SetResult(resultCount, resultIds, results, 180, environmentFactor);
        FailureRateCalculator.SetResult(resultCount, resultIds, results, 179, curveFactor);
        FailureRateCalculator.SetResult(resultCount, resultIds, results, 193, cycleFactor);
        FailureRateCalculator.SetResult(resultCount, resultIds, results, 190, ratioFactor);
        // This is a pure product, so any zero factor zeroes the rate. For example, a curve type
        // other than 1473 or 1474, or an unlisted cycle or ratio code, makes the failure rate 0
        // while the nonzero factors are still recorded.
        failureRate = baseRate * environmentFactor * qualityFactor * curveFactor * cycleFactor * ratioFactor;
        return FailureRateCalculator.SuccessCode;
    }
    /// <summary>
    /// Indexes ValueVector23 by the environment code minus 1097. A code below 1097 gives a negative
    /// index and throws.
    /// </summary>
    private static double GetPrimaryRate(int environmentCode)
    {
        return FailureRateCalculator.ValueVector23[environmentCode - 1097];
    }
    /// <summary>
    /// The worst listed code, 1134, gives 14.0, which is 56 times the best listed code, 1130
    /// (0.25). Unlisted codes give 0.0.
    /// </summary>
    private static double GetSecondaryFactor2(int qualityCode)
    {
        switch (qualityCode)
        {
            case 1130: return 0.25;
            case 1132: return 0.5;
            case 1133: return 1.0;
            case 1134: return 14.0;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Gives a per-unit size coefficient. For example, a size of 10 with 1476 contributes 0.32, and
    /// with 1475 it contributes 0.26. An unknown material removes the size term but keeps the count
    /// and type terms.
    /// </summary>
    private static double GetCoefficientA(int materialCode)
    {
        switch (materialCode)
        {
            case 1475: return 0.026;
            case 1476: return 0.032;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Codes 1477 and 1478 share 0.12. An unknown type code removes the constant term from the sum,
    /// and does not zero the rate.
    /// </summary>
    private static double GetCoefficientB(int typeCode)
    {
        switch (typeCode)
        {
            case 1477: return 0.12;
            case 1478: return 0.12;
            case 1479: return 0.18;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Selects both the table and the input by curve type. It passes the chosen matrix's row count
    /// (GetLength(0)) and the matrix itself to InterpolateTable. Any other curve type returns 0.0.
    /// </summary>
    private static double GetCurveValue(int curveType, double firstInput, double secondInput)
    {
        if (curveType == 1473)
        {
            return FailureRateCalculator.InterpolateTable(FailureRateCalculator.ValueMatrix24.GetLength(0), ref FailureRateCalculator.ValueMatrix24, firstInput);
        }
        if (curveType == 1474)
        {
            return FailureRateCalculator.InterpolateTable(FailureRateCalculator.ValueMatrix25.GetLength(0), ref FailureRateCalculator.ValueMatrix25, secondInput);
        }
        return 0.0;
    }
    /// <summary>
    /// Codes 1214 to 1216 give 1, 3 and 10. The same three codes index ValueVector27 in
    /// GetCoefficientValue for the full-rate model.
    /// </summary>
    private static double GetCycleFactor(int cycleCode)
    {
        switch (cycleCode)
        {
            case 1214: return 1.0;
            case 1215: return 3.0;
            case 1216: return 10.0;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Ratio codes raise the rate by 0%, 20% or 50%. Any other code gives 0.0.
    /// </summary>
    private static double GetRatioFactor(int ratioCode)
    {
        switch (ratioCode)
        {
            case 1480: return 1.0;
            case 1481: return 1.2;
            case 1482: return 1.5;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Returns a list with exactly one index. The curve type is looked up without the default set,
    /// as in the other listing methods.
    /// </summary>
    private static System.Collections.Generic.List<int> GetSelectedParameterIds(int parameterCount, int[] parameterIds, Reading[] readings)
    {
        int curveType;
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
        // Only the curve input that the selected curve type does not use is listed, so 1473 lists
        // 705 and any other value lists 704.
        curveType = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, 0, null, null, 697);
        if (curveType == 1473)
        {
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 705));
        }
        else
        {
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterIds, 704));
        }
        return list;
    }
    /// <summary>
    /// Accepts any input, returns SuccessCode and leaves the message as it was.
    /// </summary>
    private static int ValidateOptions(int calculationMode, int partType, int parameterCount, int[] parameterIds, Reading[] readings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, ref string message)
    {
        return FailureRateCalculator.SuccessCode;
    }
    /// <summary>
    /// Gathers inputs, some of them from parameter ids that depend on the part type (179 to 182).
    /// It computes die and package coefficients, a package rate, the environment, quality and
    /// learning factors, and a thermal factor that also yields the junction temperature. That
    /// temperature then feeds the voltage factor. The results go to ids 180, 178, 179, 200 and 193,
    /// plus 201 and 189 for part type 182. No base rate is written under id 177 here. The return
    /// value is SuccessCode on every path.
    /// </summary>
    private static int ComputeFullRate(int calculationMode, int partType, int parameterCount, int[] parameterIds, Reading[] readings, int defaultCount, int[] defaultIds, Reading[] defaultReadings, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int quantity = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 0);
        int environmentCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 556);
        int qualityCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 622);
        // These zero defaults stand until a part-type branch overwrites them. A zero code matches
        // no case in GetCoefficients, GetHumidityFactor or GetAltitudeFactor.
        int technologyCode = 0;
        int temperatureSource = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 625);
        int riseMethod = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 627);
        int resistanceSource = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 626);
        int stressCode = 0;
        int packageTypeCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 632);
        int thermalResistanceCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 633);
        int deviceCode = 0;
        int cycleCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 591);
        int pinCount = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 634);
        int complexity = 0;
        int programmingCode = 0;
        int cycleCount = 0;
        // This is passed by ref to ComputeThermalRate. It stays 0.0 unless the rise method is 1299
        // or 1300.
        double junctionTemperature = 0.0;
        double tableRate = 0.0;
        double caseTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 623);
        double power = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 54);
        double thermalResistance = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 624);
        // This value is passed to GetTemperatureStressFactor as its voltage argument. It matters
        // only for the part and stress combinations that apply that factor.
        double value = FailureRateCalculator.LookupDouble(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 631);
        // Mode 1 forces a 35 °C case temperature and selects the case-temperature source, whatever
        // the user entered.
        if (calculationMode == 1)
        {
            caseTemperature = 35.0;
            temperatureSource = 1297;
        }
        // Each part type reads its technology, stress, device and complexity values from its own
        // parameter ids. An unrecognised part type leaves them all at 0.
        if (partType == 179)
        {
            technologyCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 621);
            stressCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 630);
            deviceCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 635);
            complexity = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 628);
        }
        else
        {
            if (partType == 180)
            {
                technologyCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 636);
                stressCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 637);
                deviceCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 638);
                complexity = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 629);
            }
            else
            {
                // Only part type 181 reads a programming code. GetCoefficients and
                // LookupPackageFactor use it to pick fixed coefficients and a table rate.
                if (partType == 181)
                {
                    technologyCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 639);
                    stressCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 630);
                    deviceCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 635);
                    complexity = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 628);
                    programmingCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 640);
                }
                else
                {
                    // Part type 182 reads no device code, so deviceCode stays 0, which
                    // GetLoadLimit ignores for this type. cycleCount is read only here and feeds
                    // GetAltitudeFactor.
                    if (partType == 182)
                    {
                        technologyCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 641);
                        stressCode = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 630);
                        complexity = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 642);
                        cycleCount = FailureRateCalculator.LookupInt(parameterCount, parameterIds, readings, defaultCount, defaultIds, defaultReadings, 643);
                    }
                }
            }
        }
        // Start holds the die coefficient term and End holds the package coefficient term, both of
        // which usually grow with complexity. Part type 181 is an exception, with fixed values.
        FailureRateCalculator.DoubleRange coefficients = FailureRateCalculator.GetCoefficients(partType, technologyCode, complexity, programmingCode);
        double packageRate = FailureRateCalculator.GetPowerLawValue(packageTypeCode, pinCount);
        double environmentFactor = FailureRateCalculator.GetLimitRate(environmentCode);
        double qualityFactor = FailureRateCalculator.GetSizeFactor(qualityCode);
        // Here the cycle code indexes an array through GetCoefficientValue. A code below 1214
        // throws instead of yielding 0.
        double learningFactor = FailureRateCalculator.GetCoefficientValue(cycleCode);
        // Must run before GetTemperatureStressFactor, because it writes junctionTemperature
        // through the ref argument, and the voltage factor reads that value.
        double temperatureFactor = FailureRateCalculator.ComputeThermalRate(partType, environmentCode, temperatureSource, riseMethod, deviceCode, thermalResistanceCode, complexity, stressCode, resistanceSource, caseTemperature, thermalResistance, power, ref junctionTemperature);
        double humidityFactor = 1.0;
        double altitudeFactor = 1.0;
        // Humidity and altitude are neutral 1.0 multipliers for every part type other than 182.
        // This keeps the shared formula valid for all types.
        if (partType == 182)
        {
            humidityFactor = FailureRateCalculator.GetHumidityFactor(technologyCode, complexity);
            altitudeFactor = FailureRateCalculator.GetAltitudeFactor(technologyCode, cycleCount);
        }
        double voltageFactor = FailureRateCalculator.GetTemperatureStressFactor(partType, stressCode, value, junctionTemperature);
        // Worked example: quality 1, learning 1, Start 0.5, thermal factor 0.2 and voltage,
        // humidity and altitude at 1 give a die term of 0.1. End 0.05, package rate 0.26 and
        // environment 2.0 give a package term of 0.62. The rate is then 0.72 * ScaleFactor *
        // quantity.
        if (calculationMode == 0)
        {
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 180, environmentFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 178, qualityFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 179, temperatureFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 200, voltageFactor);
            if (partType == 182)
            {
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 201, humidityFactor);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 189, altitudeFactor);
            }
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 193, learningFactor);
            // This is a two-term model: a die term (coefficients.Start times the thermal, voltage,
            // humidity and altitude factors) plus a package term ((coefficients.End + packageRate)
            // times the environment factor). Quality, learning, scale and quantity multiply the
            // whole sum.
            failureRate = qualityFactor * learningFactor * (coefficients.Start * temperatureFactor * voltageFactor * humidityFactor * altitudeFactor + (coefficients.End + packageRate) * environmentFactor) * FailureRateCalculator.ScaleFactor * quantity;
            // In the alternate project mode the table rate replaces the model rate computed just
            // above. The per-factor results that were already written are then reset to 1.0, so
            // the recorded factors match the simpler product tableRate * quality * learning.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // Each part type uses its own table lookup with its own arguments. Part 180 takes
                // no technology code, and part 181 takes the programming code where the others
                // take complexity.
                if (partType == 179)
                {
                    tableRate = FailureRateCalculator.LookupBandedFactor(environmentCode, technologyCode, packageTypeCode, complexity) * FailureRateCalculator.ScaleFactor * quantity;
                }
                else
                {
                    if (partType == 182)
                    {
                        tableRate = FailureRateCalculator.LookupMemoryFactor(environmentCode, technologyCode, packageTypeCode, complexity) * FailureRateCalculator.ScaleFactor * quantity;
                    }
                    else
                    {
                        if (partType == 180)
                        {
                            tableRate = FailureRateCalculator.LookupCountFactor(environmentCode, packageTypeCode, complexity) * FailureRateCalculator.ScaleFactor * quantity;
                        }
                        else
                        {
                            if (partType == 181)
                            {
                                tableRate = FailureRateCalculator.LookupPackageFactor(environmentCode, technologyCode, packageTypeCode, programmingCode) * FailureRateCalculator.ScaleFactor * quantity;
                            }
                        }
                    }
                }
                // The same code is looked up again, so this normally matches the quality factor
                // already computed and recorded.
                qualityFactor = FailureRateCalculator.GetSizeFactor(qualityCode);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 178, qualityFactor);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 180, 1.0);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 179, 1.0);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 200, 1.0);
                if (partType == 182)
                {
                    FailureRateCalculator.SetResult(resultCount, resultIds, results, 201, 1.0);
                    FailureRateCalculator.SetResult(resultCount, resultIds, results, 189, 1.0);
                }
                // The learning factor keeps its computed value, unlike the other factors reset
                // just above, because it still multiplies the table rate.
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 193, learningFactor);
                // If partType is not one of 179 to 182, tableRate stays 0.0, so the failure rate
                // here is 0.
                failureRate = tableRate * qualityFactor * learningFactor;
            }
        }
        else
        {
            // In mode 1 the environment and learning factors are fixed at 1.0. The quality factor
            // still applies.
            environmentFactor = 1.0;
            learningFactor = 1.0;
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 180, environmentFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 178, qualityFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 179, temperatureFactor);
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 200, voltageFactor);
            if (partType == 182)
            {
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 201, humidityFactor);
                FailureRateCalculator.SetResult(resultCount, resultIds, results, 189, altitudeFactor);
            }
            FailureRateCalculator.SetResult(resultCount, resultIds, results, 193, learningFactor);
            // This is the same two-term formula as in mode 0. With the environment and learning
            // factors at 1.0, the package term reduces to End plus the package rate. Mode 1 never
            // applies the ReportShowFooter table override.
            failureRate = qualityFactor * learningFactor * (coefficients.Start * temperatureFactor * voltageFactor * humidityFactor * altitudeFactor + (coefficients.End + packageRate) * environmentFactor) * FailureRateCalculator.ScaleFactor * quantity;
        }
        return FailureRateCalculator.SuccessCode;
    }
    /// <summary>
    /// Indexes ValueVector26 by the environment code minus 1097. A code below 1097 gives a negative
    /// index and throws.
    /// </summary>
    private static double GetLimitRate(int environmentCode)
    {
        return FailureRateCalculator.ValueVector26[environmentCode - 1097];
    }
    /// <summary>
    /// This table differs from the other quality tables. It adds 1135 (4.0) and 1136 (14.0) and
    /// leaves out 1127, 1131 and 1134, which therefore give 0.0 here.
    /// </summary>
    private static double GetSizeFactor(int qualityCode)
    {
        switch (qualityCode)
        {
            case 1128: return 0.1;
            case 1129: return 0.14;
            case 1130: return 0.25;
            case 1132: return 0.5;
            case 1133: return 1.0;
            case 1135: return 4.0;
            case 1136: return 14.0;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Returns the die term in Start and the package term in End. For every case except part type
    /// 181, each term is a coefficient times complexity raised to an exponent. For example, part
    /// 179 with technology 1294 and complexity 1000 gives Start = 0.138 * 1000^0.4 ≈ 2.19 and End =
    /// 0.007 * 1000^0.228 ≈ 0.034.
    /// </summary>
    private static FailureRateCalculator.DoubleRange GetCoefficients(int partType, int technologyCode, int complexity, int programmingCode)
    {
        double dieCoefficient = 0.0;
        double dieExponent = 0.0;
        double packageCoefficient = 0.0;
        double packageExponent = 0.0;
        // Every path assigns both Start and End before returning, as C# definite assignment
        // requires for a struct local.
        FailureRateCalculator.DoubleRange result;
        if (partType == 179)
        {
            switch (technologyCode)
            {
                case 1293:
                    dieCoefficient = 0.03054;
                    dieExponent = 0.54975;
                    packageCoefficient = 0.00327;
                    packageExponent = 0.28097;
                    break;
                case 1294:
                    dieCoefficient = 0.138;
                    dieExponent = 0.4;
                    packageCoefficient = 0.007;
                    packageExponent = 0.228;
                    break;
                case 1295:
                    dieCoefficient = 0.0977;
                    dieExponent = 0.55;
                    packageCoefficient = 0.0108;
                    packageExponent = 0.2763;
                    break;
                case 1296:
                    dieCoefficient = 0.1657;
                    dieExponent = 0.4;
                    packageCoefficient = 0.00844;
                    packageExponent = 0.2256;
                    break;
            }
        }
        else
        {
            // Part type 180 uses one coefficient set whatever its technology code, so only
            // complexity changes its terms.
            if (partType == 180)
            {
                dieCoefficient = 0.0403;
                dieExponent = 0.668;
                packageCoefficient = 0.00763;
                packageExponent = 0.42758;
            }
            else
            {
                if (partType == 181)
                {
                    if (technologyCode == 1328)
                    {
                        switch (programmingCode)
                        {
                            // Part type 181 returns fixed die and package values chosen by
                            // technology and programming code. These do not depend on complexity.
                            // If nothing matches, it falls through to the power-law formula with
                            // all coefficients at zero.
                            case 1331:
                                result.Start = 4.0;
                                result.End = 0.4;
                                return result;
                            case 1332:
                                result.Start = 6.0;
                                result.End = 0.6;
                                return result;
                        }
                    }
                    else
                    {
                        if (technologyCode == 1329)
                        {
                            switch (programmingCode)
                            {
                                case 1331:
                                    result.Start = 5.0;
                                    result.End = 0.5;
                                    return result;
                                case 1332:
                                    result.Start = 8.5;
                                    result.End = 0.8;
                                    return result;
                            }
                        }
                    }
                }
                else
                {
                    if (partType == 182)
                    {
                        switch (technologyCode)
                        {
                            // Several memory codes share identical coefficients: 1336 and 1338,
                            // 1337 and 1339, and 1340 and 1341. Within those pairs, only the
                            // humidity and altitude factors in ComputeFullRate tell them apart.
                            case 1333:
                                dieCoefficient = 0.02;
                                dieExponent = 0.5;
                                packageCoefficient = 0.0021;
                                packageExponent = 0.5017;
                                break;
                            case 1334:
                                dieCoefficient = 0.03;
                                dieExponent = 0.48;
                                packageCoefficient = 0.00152;
                                packageExponent = 0.4187;
                                break;
                            case 1335:
                                dieCoefficient = 0.067;
                                dieExponent = 0.4;
                                packageCoefficient = 0.00347;
                                packageExponent = 0.35055;
                                break;
                            case 1336:
                                dieCoefficient = 0.067;
                                dieExponent = 0.45;
                                packageCoefficient = 0.00123;
                                packageExponent = 0.448;
                                break;
                            case 1337:
                                dieCoefficient = 0.057;
                                dieExponent = 0.42;
                                packageCoefficient = 0.00097;
                                packageExponent = 0.4028;
                                break;
                            case 1338:
                                dieCoefficient = 0.067;
                                dieExponent = 0.45;
                                packageCoefficient = 0.00123;
                                packageExponent = 0.448;
                                break;
                            case 1339:
                                dieCoefficient = 0.057;
                                dieExponent = 0.42;
                                packageCoefficient = 0.00097;
                                packageExponent = 0.4028;
                                break;
                            case 1340:
                                dieCoefficient = 0.08;
                                dieExponent = 0.425;
                                packageCoefficient = 0.02;
                                packageExponent = 0.398;
                                break;
                            case 1341:
                                dieCoefficient = 0.08;
                                dieExponent = 0.425;
                                packageCoefficient = 0.02;
                                packageExponent = 0.398;
                                break;
                        }
                    }
                }
            }
        }
        // If no case matched, all coefficients stay 0 and both terms are 0. Math.Pow(0, exponent)
        // with complexity 0 also gives 0 for the positive exponents used here.
        result.Start = dieCoefficient * Math.Pow(complexity, dieExponent);
        result.End = packageCoefficient * Math.Pow(complexity, packageExponent);
        return result;
    }
    /// <summary>
    /// Pin count enters as a power above 1, so the package rate grows faster than the pin count. A
    /// pin count of 0 gives 0 for every listed code.
    /// </summary>
    private static double GetPowerLawValue(int packageTypeCode, int pinCount)
    {
        double coefficient = 0.0;
        double exponent = 0.0;
        switch (packageTypeCode)
        {
            case 1309:
                coefficient = 0.004674;
                exponent = 1.0896;
                break;
            case 1310:
                coefficient = 0.001488;
                exponent = 1.5235;
                break;
            case 1311:
                coefficient = 0.0005;
                exponent = 1.826;
                break;
            case 1312:
                coefficient = 0.000482;
                exponent = 2.037;
                break;
            case 1313:
                coefficient = 0.00616;
                exponent = 1.232;
                break;
        }
        // The package rate follows the power law coefficient * pins^exponent. For example code
        // 1309 with 40 pins gives 0.004674 * 40^1.0896 ≈ 0.26. An unknown package code yields 0.
        return coefficient * Math.Pow(pinCount, exponent);
    }
    /// <summary>
    /// Uses the same three cycle codes as GetCycleFactor, but through ValueVector27 instead of a
    /// switch. A code below 1214 gives a negative index and throws.
    /// </summary>
    private static double GetCoefficientValue(int cycleCode)
    {
        // Cycle codes start at 1214, so 1214 maps to index 0.
        return FailureRateCalculator.ValueVector27[cycleCode - 1214];
    }
    /// <summary>
    /// Works in two stages. First it sets the junction temperature, through the ref argument, from
    /// a base temperature plus a rise. Then it turns that temperature into an Arrhenius factor
    /// whose constants are chosen by part type and stress code. The caller reuses the junction
    /// temperature for the voltage factor.
    /// </summary>
    private static double ComputeThermalRate(int partType, int environmentCode, int temperatureSource, int riseMethod, int deviceCode, int thermalResistanceCode, int complexity, int stressCode, int resistanceSource, double caseTemperature, double thermalResistance, double power, ref double junctionTemperature)
    {
        double resistance = 0.0;
        double baseTemperature = 0.0;
        double preFactor = 0.0;
        double activationEnergy = 0.0;
        // An unmatched temperatureSource leaves the base temperature at 0 °C.
        if (temperatureSource == 1297)
        {
            baseTemperature = caseTemperature;
        }
        else
        {
            if (temperatureSource == 1298)
            {
                baseTemperature = FailureRateCalculator.GetTemperatureBase(environmentCode);
            }
        }
        if (riseMethod == 1300)
        {
            // The rise is a fixed table value chosen by device type and complexity band. Any other
            // riseMethod leaves junctionTemperature as the caller passed it in, which is 0.0 from
            // ComputeFullRate.
            junctionTemperature = baseTemperature + FailureRateCalculator.GetLoadLimit(partType, deviceCode, complexity);
        }
        else
        {
            if (riseMethod == 1299)
            {
                if (resistanceSource == 1297)
                {
                    resistance = thermalResistance;
                }
                else
                {
                    if (resistanceSource == 1298)
                    {
                        // GetDesignFactor gives a fixed resistance per package code. For example,
                        // 1316 at a power of 0.5 adds 70 * 0.5 = 35 degrees to the base.
                        resistance = FailureRateCalculator.GetDesignFactor(thermalResistanceCode);
                    }
                }
                // The junction temperature is base plus thermal resistance times power. For
                // example 35 + 28 * 0.5 = 49. An unmatched resistanceSource gives 0 resistance, so
                // the junction temperature equals the base temperature.
                junctionTemperature = baseTemperature + resistance * power;
            }
        }
        // Part types 179, 181 and 182 share one stress table, where 1304 and 1305 give identical
        // constants. Part 180 uses the highest pair whatever its stress code. An unlisted part
        // type leaves the factor at 0.
        switch (partType)
        {
            case 179:
            case 181:
            case 182:
                {
                    switch (stressCode)
                    {
                        case 1301:
                            preFactor = 1076000.0;
                            activationEnergy = 4825.0;
                            break;
                        case 1302:
                            preFactor = 3969000.0;
                            activationEnergy = 5214.0;
                            break;
                        case 1303:
                            preFactor = 27795000.0;
                            activationEnergy = 5794.0;
                            break;
                        case 1304:
                            preFactor = 1.9399E+08;
                            activationEnergy = 6373.0;
                            break;
                        case 1305:
                            preFactor = 1.9399E+08;
                            activationEnergy = 6373.0;
                            break;
                        case 1306:
                            preFactor = 1.354E+09;
                            activationEnergy = 6952.0;
                            break;
                        case 1307:
                            preFactor = 9.481E+09;
                            activationEnergy = 7532.0;
                            break;
                    }
                    break;
                }
            case 180:
                preFactor = 9.481E+09;
                activationEnergy = 7532.0;
                break;
        }
        // This is an Arrhenius form, preFactor * exp(-Ea/(273 + Tj)). For example stress code 1301
        // at Tj = 35 gives 1076000 * exp(-4825/308) ≈ 0.17. Any stress code outside the listed
        // cases leaves preFactor at 0, so the thermal factor becomes 0 and removes the die term
        // from the total rate.
        return preFactor * Math.Exp(-(activationEnergy / (273.0 + junctionTemperature)));
    }
    /// <summary>
    /// Only technologies 1338 and 1339 get a humidity term above 1.0. Every other code, including
    /// 0, returns the neutral 1.0.
    /// </summary>
    private static double GetHumidityFactor(int technologyCode, int complexity)
    {
        switch (technologyCode)
        {
            // This is a linear term in complexity. For example 1338 at 100000 gives 1 + 0.95 =
            // 1.95.
            case 1338: return 1.0 + 9.5E-06 * complexity;
            case 1339: return 1.0 + 7.5E-06 * complexity;
            default: return 1.0;
        }
    }
    /// <summary>
    /// Only technologies 1340 and 1341 scale with the cycle count. Every other code returns the
    /// neutral 1.0.
    /// </summary>
    private static double GetAltitudeFactor(int technologyCode, int cycleCount)
    {
        if (technologyCode == 1340 || technologyCode == 1341)
        {
            // For example cycleCount 10000 gives 1 + 0.5945 ≈ 1.59.
            return 1.0 + 5.945E-05 * cycleCount;
        }
        return 1.0;
    }
    /// <summary>
    /// Codes 1316 and 1317 give roughly three times the resistance of 1314 and 1315. An unmatched
    /// code gives 0, and with it no temperature rise.
    /// </summary>
    private static double GetDesignFactor(int thermalResistanceCode)
    {
        switch (thermalResistanceCode)
        {
            case 1314: return 28.0;
            case 1315: return 22.0;
            case 1316: return 70.0;
            case 1317: return 80.0;
            default: return 0.0;
        }
    }
    /// <summary>
    /// Uses voltage bands: below 8 gives 1.0 and from 8 up to 12 gives 0.5. From 12 to 18 the
    /// factor depends on the junction temperature, and above 18 it is 0. For example, 10 V gives
    /// 0.5 for a part and stress combination that applies.
    /// </summary>
    private static double GetTemperatureStressFactor(int partType, int stressCode, double voltage, double junctionTemperature)
    {
        int applies = FailureRateCalculator.errorCode;
        if ((partType == 179 || partType == 181) && stressCode == 1304)
        {
            applies = FailureRateCalculator.SuccessCode;
        }
        else
        {
            if (partType == 180 && stressCode == 1322)
            {
                applies = FailureRateCalculator.SuccessCode;
            }
        }
        // SuccessCode is assumed to equal 1 here. The voltage factor applies only to the listed
        // part and stress combinations; every other combination returns 1.0.
        if (applies == 1)
        {
            if (voltage < 8.0)
            {
                return 1.0;
            }
            if (voltage >= 8.0 && voltage < 12.0)
            {
                return 0.5;
            }
            if (voltage >= 12.0 && voltage <= 18.0)
            {
                // This applies for 12 to 18 V. For example Tj = 25 with V = 15 gives 0.09 *
                // exp(1.0 * 0.16 * 15) ≈ 0.99. A voltage above 18 returns 0, which makes the die
                // term 0.
                return 0.09 * Math.Exp((junctionTemperature + 273.0) / 298.0 * 0.16 * voltage);
            }
            return 0.0;
        }
        else
        {
            return 1.0;
        }
    }
    /// <summary>
    /// Returns a fixed temperature rise chosen by part type, device code and complexity band. For
    /// parts 179 and 181, a device code other than 1318 or 1319 returns 0, which means no rise.
    /// </summary>
    private static double GetLoadLimit(int partType, int deviceCode, int complexity)
    {
        if (partType == 179 || partType == 181)
        {
            if (deviceCode == 1318)
            {
                // The bands are inclusive at their upper bound, so a complexity of exactly 100
                // falls in the first band.
                if (complexity <= 100)
                {
                    return 3.0;
                }
                if (complexity > 100 && complexity <= 1000)
                {
                    return 6.0;
                }
                if (complexity > 1000 && complexity <= 2000)
                {
                    return 9.0;
                }
                return 12.0;
            }
            else
            {
                if (deviceCode == 1319)
                {
                    if (complexity <= 100)
                    {
                        return 10.0;
                    }
                    if (complexity > 100 && complexity <= 1000)
                    {
                        return 15.0;
                    }
                    if (complexity > 1000 && complexity <= 2000)
                    {
                        return 20.0;
                    }
                    return 25.0;
                }
            }
        }
        else
        {
            if (partType == 180)
            {
                // Device codes 1324 and 1325 give a fixed rise that does not depend on complexity.
                if (deviceCode == 1324)
                {
                    return 25.0;
                }
                if (deviceCode == 1325)
                {
                    return 30.0;
                }
                if (deviceCode == 1326)
                {
                    if (complexity <= 100)
                    {
                        return 3.0;
                    }
                    if (complexity > 100 && complexity <= 400)
                    {
                        return 6.0;
                    }
                    if (complexity > 400 && complexity <= 700)
                    {
                        return 9.0;
                    }
                    // Device codes 1326 and 1327 cover every complexity. A part-180 device code
                    // outside 1324 to 1327 falls through to 0.
                    if (complexity > 700)
                    {
                        return 12.0;
                    }
                }
                else
                {
                    if (deviceCode == 1327)
                    {
                        if (complexity <= 100)
                        {
                            return 10.0;
                        }
                        if (complexity > 100 && complexity <= 400)
                        {
                            return 15.0;
                        }
                        if (complexity > 400 && complexity <= 700)
                        {
                            return 20.0;
                        }
                        if (complexity > 700)
                        {
                            return 25.0;
                        }
                    }
                }
            }
            else
            {
                if (partType == 182)
                {
                    // The memory bands are inclusive at their upper power-of-two bound, and
                    // anything above 65536 gets 30.
                    if (complexity <= 1024)
                    {
                        return 10.0;
                    }
                    if (complexity > 1024 && complexity <= 16384)
                    {
                        return 15.0;
                    }
                    if (complexity > 16384 && complexity <= 32768)
                    {
                        return 20.0;
                    }
                    if (complexity > 32768 && complexity <= 65536)
                    {
                        return 25.0;
                    }
                    return 30.0;
                }
            }
        }
        return 0.0;
    }
    /// <summary>
    /// Gives a base temperature for each of the environment codes 1097 to 1113. An unlisted code
    /// gives 0, which ComputeThermalRate then uses as a 0 °C base.
    /// </summary>
    private static double GetTemperatureBase(int environmentCode)
    {
        switch (environmentCode)
        {
            case 1097: return 35.0;
            case 1098: return 35.0;
            case 1099: return 45.0;
            case 1100: return 45.0;
            case 1101: return 60.0;
            case 1102: return 65.0;
            case 1103: return 45.0;
            case 1104: return 50.0;
            case 1105: return 45.0;
            case 1106: return 50.0;
            case 1107: return 75.0;
            case 1108: return 60.0;
            case 1109: return 80.0;
            case 1110: return 60.0;
            case 1111: return 80.0;
            case 1112: return 35.0;
            case 1113: return 60.0;
            default: return 0.0;
        }
    }
}
