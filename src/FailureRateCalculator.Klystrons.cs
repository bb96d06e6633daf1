/*
 * Computes a failure rate for each of five block kinds and writes each factor it uses into a
 * result array under a numeric result code. Each Calculate…Stress method reads its inputs by code
 * through LookupInt and LookupDouble, builds a base rate scaled by quantity and ScaleFactor, and
 * multiplies in environment, quality and other factors taken from the small lookup helpers. Where
 * the current project is in parts-count mode, the full model runs first and is then replaced by a
 * table base rate times the quality factor. The Validate… methods return errorCode with a message
 * for bad input, and the List…Inputs methods return the input positions that depend on the current
 * mode and selections.
 */
using System;
using System.Collections.Generic;

internal partial class FailureRateCalculator
{
    /// <summary>
    /// Returns SuccessCode on every path and reports its result through failureRate and the results
    /// array. When mode is 0, the rate is a temperature-dependent base rate times the environment,
    /// quality, current and voltage-ratio factors, or a parts-count rate if the project is in that
    /// mode. For any other mode, a flat base rate of 0.205 per unit is used and every factor is
    /// reported as 1.0.
    /// </summary>
    private static int CalculatePrimaryStress(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        // Each value is fetched by its numeric code from the inputs, with the default set passed
        // alongside. Code 0 gives the quantity that multiplies every base rate below.
        int quantity = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 0);
        int quality = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 664);
        int environment = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 556);
        int temperatureMode = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 672);
        double temperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 5);
        double appliedVoltage = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 665);
        double ratedCurrent = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 667);
        double ratedVoltage = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 666);
        double appliedCurrent = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 668);
        double deratingTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 669);
        double maxTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 670);
        // Only mode 0 runs the stress model; any other mode value falls through to the fixed-rate
        // branch.
        if (mode == 0)
        {
            // The temperature mode is folded into a success or error flag, and ComputeFraction and
            // AdjustTemperature each take that flag to choose how they treat the derating and
            // maximum temperatures.
            int temperatureFlag = (temperatureMode == 1384) ? SuccessCode : errorCode;
            double fraction = ComputeFraction(temperatureFlag, deratingTemperature, maxTemperature, appliedCurrent, ratedCurrent);
            // This step must run before ComputeArrheniusRate, which consumes the adjusted
            // temperature together with the fraction from the line above.
            temperature = AdjustTemperature(temperatureFlag, temperature, maxTemperature);
            // These five constants are this block kind's parameters for ComputeArrheniusRate. The
            // tertiary and quaternary calculations pass their own values through the same call.
            double coefficientA = 92.0;
            double coefficientB = -2050.0;
            double coefficientC = 12.6;
            double kelvinLimit = 398.0;
            double celsiusLimit = 100.0;
            // The per-unit rate is scaled by quantity and ScaleFactor once, here, so the factors
            // below stay independent of quantity.
            double baseRate = ComputeArrheniusRate(temperature, coefficientA, coefficientB, celsiusLimit, kelvinLimit, coefficientC, fraction) * quantity * ScaleFactor;
            double environmentFactor = GetPrimaryRating(environment);
            double qualityFactor = GetQualityFactor(quality);
            // The rated current, not the applied current, selects the current factor. Ratings at
            // or below about 0.1 give 0.0, which zeroes the failure rate; ValidateRatedInputs
            // rejects such ratings.
            double currentFactor = GetCurrentFactor(ratedCurrent);
            double voltageFactor = GetVoltageRatioFactor(appliedVoltage, ratedVoltage);
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 178, qualityFactor);
            SetResult(resultCount, resultCodes, results, 180, environmentFactor);
            SetResult(resultCount, resultCodes, results, 207, currentFactor);
            SetResult(resultCount, resultCodes, results, 203, voltageFactor);
            // For example, with a base rate of 2.0, an environment factor of 1.0, a quality factor
            // of 0.5, a current factor of 1.9 and a voltage factor of 0.81, the result is 2.0 ×
            // 1.0 × 0.5 × 1.9 × 0.81 = 1.539.
            failureRate = baseRate * environmentFactor * qualityFactor * currentFactor * voltageFactor;
            // In parts-count mode, the full-model values written above are written again under the
            // same result codes 177 to 203.
            if (StartupManager.GetCurrentProject().PartsCountMode)
            {
                // The parts-count base rate comes from a table row picked by environment alone.
                // Temperature and stress inputs play no part here.
                baseRate = GetBaseRating(environment) * ScaleFactor * quantity;
                qualityFactor = GetQualityFactor(quality);
                SetResult(resultCount, resultCodes, results, 177, baseRate);
                SetResult(resultCount, resultCodes, results, 178, qualityFactor);
                // The environment, current and voltage factors are reported as 1.0 because the
                // parts-count rate below does not use them.
                SetResult(resultCount, resultCodes, results, 180, 1.0);
                SetResult(resultCount, resultCodes, results, 207, 1.0);
                SetResult(resultCount, resultCodes, results, 203, 1.0);
                // The returned rate keeps only the table base rate and the parts-count quality
                // factor. GetQualityFactor checks the same project flag, so it returns its
                // parts-count values here.
                failureRate = baseRate * qualityFactor;
                return SuccessCode;
            }
        }
        else
        {
            // For a nonzero mode, the rate is 0.205 per unit scaled by ScaleFactor, regardless of
            // temperature, stress or parts-count mode.
            double baseRate = 0.205 * ScaleFactor * quantity;
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 180, 1.0);
            SetResult(resultCount, resultCodes, results, 178, 1.0);
            SetResult(resultCount, resultCodes, results, 207, 1.0);
            SetResult(resultCount, resultCodes, results, 203, 1.0);
            failureRate = baseRate;
        }
        return SuccessCode;
    }
    /// <summary>
    /// Environment codes start at 1097, so code 1097 reads element 0 of PrimaryRatings. A code
    /// outside the array's range throws IndexOutOfRangeException.
    /// </summary>
    private static double GetPrimaryRating(int environment)
    {
        return PrimaryRatings[environment - 1097];
    }
    /// <summary>
    /// The returned factor depends on both the quality code and the project mode. Outside
    /// parts-count mode it ranges from 0.05 to 5.0. In parts-count mode, codes 1128 and 1129 both
    /// give 0.15, and 1130 and 1132 give higher values (0.3 and 0.6) than the full model does. Any
    /// code not listed gives 0.0, which zeroes the failure rate.
    /// </summary>
    private static double GetQualityFactor(int quality)
    {
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            switch (quality)
            {
                case 1128:
                    return 0.05;
                case 1129:
                    return 0.1;
                case 1130:
                    return 0.2;
                case 1132:
                    return 0.5;
                case 1133:
                    return 1.0;
                case 1134:
                    return 5.0;
                default:
                    break;
            }
        }
        else
        {
            if (quality == 1128 || quality == 1129)
            {
                return 0.15;
            }
            if (quality == 1130)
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
        }
        return 0.0;
    }
    /// <summary>
    /// The current is mapped to a step factor over half-open bands (low, high]. For example, 3.0
    /// falls in (1, 5] and gives 1.9, and 250 gives 10.0. Currents at or below the lowest bound,
    /// including 0 and negative values, give 0.0.
    /// </summary>
    private static double GetCurrentFactor(double current)
    {
        // The lower bound is 0.1 as a single-precision value widened to double, which is slightly
        // above 0.1. A current of exactly 0.1 therefore fails this test and returns 0.0.
        if (current > 0.10000000149011612 && current <= 0.5)
        {
            return 0.76;
        }
        if (current > 0.5 && current <= 1.0)
        {
            return 1.0;
        }
        if (current > 1.0 && current <= 5.0)
        {
            return 1.9;
        }
        if (current > 5.0 && current <= 20.0)
        {
            return 3.3;
        }
        if (current > 20.0 && current <= 50.0)
        {
            return 4.8;
        }
        if (current > 50.0 && current <= 100.0)
        {
            return 6.3;
        }
        if (current > 100.0 && current <= 200.0)
        {
            return 8.0;
        }
        if (current > 200.0)
        {
            return 10.0;
        }
        return 0.0;
    }
    /// <summary>
    /// The applied-to-rated ratio is mapped to a factor in bands of 0.1 from 0.3 up to 1.0. For
    /// example, 450 over 1000 gives 0.45, which lies in (0.4, 0.5] and returns 0.81. Any ratio of
    /// 0.3 or less returns 0.3.
    /// </summary>
    private static double GetVoltageRatioFactor(double appliedVoltage, double ratedVoltage)
    {
        // A zero rated voltage makes the ratio infinite or NaN. Neither passes any band test, so
        // the method returns 0.0, as it also does for ratios above 1.0.
        double ratio = appliedVoltage / ratedVoltage;
        // The band edges are single-precision constants widened to double, so a ratio of exactly
        // 0.3 in double precision is still at or below this edge.
        if (ratio <= 0.30000001192092896)
        {
            return 0.3;
        }
        if (ratio > 0.30000001192092896 && ratio <= 0.4000000059604645)
        {
            return 0.54;
        }
        if (ratio > 0.4000000059604645 && ratio <= 0.5)
        {
            return 0.81;
        }
        if (ratio > 0.5 && ratio <= 0.6000000238418579)
        {
            return 1.1;
        }
        if (ratio > 0.6000000238418579 && ratio <= 0.699999988079071)
        {
            return 1.5;
        }
        if (0.699999988079071 < ratio && ratio <= 0.800000011920929)
        {
            return 2.0;
        }
        if (0.800000011920929 < ratio && ratio <= 0.8999999761581421)
        {
            return 2.5;
        }
        if (0.8999999761581421 < ratio && ratio <= 1.0)
        {
            return 3.0;
        }
        return 0.0;
    }
    /// <summary>
    /// Collects the positions of the inputs returned by IndexOfCode for a mode-dependent set of
    /// codes. Outside parts-count mode, only the derating and maximum temperature codes 669 and 670
    /// are listed, and only when temperature mode 672 is not 1384. In parts-count mode, eight fixed
    /// codes are listed.
    /// </summary>
    private static List<int> ListPrimaryInputs(int inputCount, int[] inputCodes, Reading[] inputs)
    {
        List<int> list = new List<int>();
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            // The default set is passed as 0, null and null, so only the supplied inputs decide
            // the temperature mode here.
            int temperatureMode = LookupInt(inputCount, inputCodes, inputs, 0, null, null, 672);
            if (temperatureMode != 1384)
            {
                list.Add(IndexOfCode(inputCount, inputCodes, 669));
                list.Add(IndexOfCode(inputCount, inputCodes, 670));
            }
        }
        else
        {
            list.Add(IndexOfCode(inputCount, inputCodes, 672));
            list.Add(IndexOfCode(inputCount, inputCodes, 5));
            list.Add(IndexOfCode(inputCount, inputCodes, 665));
            list.Add(IndexOfCode(inputCount, inputCodes, 667));
            list.Add(IndexOfCode(inputCount, inputCodes, 666));
            list.Add(IndexOfCode(inputCount, inputCodes, 668));
            list.Add(IndexOfCode(inputCount, inputCodes, 669));
            list.Add(IndexOfCode(inputCount, inputCodes, 670));
        }
        return list;
    }
    /// <summary>
    /// The checks run in a fixed order and stop at the first failure, so only one message is
    /// reported. An equal derating and maximum temperature passes the first check, because only
    /// "greater than" is rejected.
    /// </summary>
    private static int ValidateRatedInputs(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, ref string message)
    {
        double appliedVoltage = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 665);
        double ratedCurrent = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 667);
        double ratedVoltage = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 666);
        double deratingTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 669);
        double maxTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 670);
        if (deratingTemperature > maxTemperature)
        {
            message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
            return errorCode;
        }
        // This check matches GetCurrentFactor, which returns 0.0 for ratings at or below its lower
        // bound.
        if (ratedCurrent <= 0.1)
        {
            message = "Average Forward Rated Current must be > 0.1";
            return errorCode;
        }
        // A ratio above 1.0 would make GetVoltageRatioFactor return 0.0. With a rated voltage of
        // 0, a positive applied voltage gives infinity and is rejected, while 0/0 gives NaN, which
        // passes this test.
        if (appliedVoltage / ratedVoltage > 1.0)
        {
            message = "Ratio (Applied Blocking Voltage/Rated Blocking Voltage) must be <= 1.0";
            return errorCode;
        }
        return SuccessCode;
    }
    /// <summary>
    /// Reads row 0 of PrimaryRatingTable at the environment column, using the same 1097 offset as
    /// GetPrimaryRating.
    /// </summary>
    private static double GetBaseRating(int environment)
    {
        int row = environment - 1097;
        return PrimaryRatingTable[0, row];
    }
    /// <summary>
    /// Calculates the secondary rate and returns SuccessCode in all cases. The full model and the
    /// parts-count override always run. Mode 1 then sets failureRate to 0.0 but leaves the factors
    /// already written to results in place.
    /// </summary>
    private static int CalculateSecondaryStress(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        int quantity = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 0);
        int quality = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 688);
        int environment = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 556);
        double power = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 370);
        double frequency = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 650);
        // The base rate grows exponentially with both inputs. At power 0 and frequency 0 it is
        // 14.6 per unit; at frequency 10 it rises by 1.1^10, about 2.59, to roughly 37.9 per unit,
        // before the quantity and ScaleFactor scaling.
        double baseRate = 14.6 * Math.Pow(1.00006, power) * Math.Pow(1.1, frequency) * quantity * ScaleFactor;
        double environmentFactor = GetSecondaryRating(environment);
        double qualityFactor = GetSecondaryFactor(quality);
        SetResult(resultCount, resultCodes, results, 177, baseRate);
        SetResult(resultCount, resultCodes, results, 178, qualityFactor);
        SetResult(resultCount, resultCodes, results, 180, environmentFactor);
        failureRate = baseRate * environmentFactor * qualityFactor;
        // The same result codes are written again here with parts-count values. Code 180 gets 1.0
        // because the parts-count rate below omits the environment factor.
        if (StartupManager.GetCurrentProject().PartsCountMode)
        {
            baseRate = GetSecondaryTableRating(environment) * ScaleFactor * quantity;
            qualityFactor = GetSecondaryFactor(quality);
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 178, qualityFactor);
            SetResult(resultCount, resultCodes, results, 180, 1.0);
            failureRate = baseRate * qualityFactor;
        }
        // This zeroing comes after both calculations, so it overrides whichever failure rate was
        // set above.
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return SuccessCode;
    }
    private static double GetSecondaryRating(int environment)
    {
        return SecondaryRatings[environment - 1097];
    }
    /// <summary>
    /// Unlike the primary and tertiary factors, this factor does not depend on the project mode.
    /// Codes other than 1127, 1128, 1131 and 1134 give 0.0.
    /// </summary>
    private static double GetSecondaryFactor(int quality)
    {
        switch (quality)
        {
            case 1127:
                return 0.3;
            case 1128:
                return 0.5;
            case 1131:
                return 1.0;
            case 1134:
                return 4.0;
        }
        return 0.0;
    }
    /// <summary>
    /// Outside parts-count mode the list is empty. In parts-count mode it holds the positions of
    /// the power and frequency inputs, 370 and 650.
    /// </summary>
    private static List<int> ListSecondaryInputs(int inputCount, int[] inputCodes, Reading[] inputs)
    {
        List<int> list = new List<int>();
        if (StartupManager.GetCurrentProject().PartsCountMode)
        {
            list.Add(IndexOfCode(inputCount, inputCodes, 370));
            list.Add(IndexOfCode(inputCount, inputCodes, 650));
        }
        return list;
    }
    /// <summary>
    /// When GetSteadyStateFlag returns 1, ValidateChildCode fills the message and the method always
    /// returns errorCode. Otherwise it returns SuccessCode without reading any input.
    /// </summary>
    private static int ValidateSetup(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, ref string message)
    {
        if (GetSteadyStateFlag() == 1)
        {
            ValidateChildCode(blockId, ref message);
            return errorCode;
        }
        return SuccessCode;
    }
    /// <summary>
    /// Reads row 0 of SecondaryRatingTable at the environment column, offset by 1097.
    /// </summary>
    private static double GetSecondaryTableRating(int environment)
    {
        int index = environment - 1097;
        double rating = SecondaryRatingTable[0, index];
        return rating;
    }
    /// <summary>
    /// Follows the same structure as CalculatePrimaryStress, with different coefficients and
    /// without the current and voltage factors. The temperature mode is read from code 671 and
    /// compared with 1382. Applied and rated stress come from codes 54 and 370. For a nonzero mode,
    /// the flat rate is 0.11 per unit.
    /// </summary>
    private static int CalculateTertiaryStress(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        int quantity = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 0);
        int quality = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 664);
        int environment = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 556);
        int temperatureMode = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 671);
        double temperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 5);
        double ratedStress = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 370);
        double appliedStress = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 54);
        double deratingTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 669);
        double maxTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 670);
        if (mode == 0)
        {
            int temperatureFlag = (temperatureMode == 1382) ? SuccessCode : errorCode;
            // The applied stress over the rated stress takes the place of the current pair used in
            // the primary calculation.
            double fraction = ComputeFraction(temperatureFlag, deratingTemperature, maxTemperature, appliedStress, ratedStress);
            temperature = AdjustTemperature(temperatureFlag, temperature, maxTemperature);
            double coefficientA = 35.8;
            double coefficientB = -1779.0;
            double coefficientC = 13.8;
            double kelvinLimit = 448.0;
            double celsiusLimit = 150.0;
            double baseRate = ComputeArrheniusRate(temperature, coefficientA, coefficientB, celsiusLimit, kelvinLimit, coefficientC, fraction) * quantity * ScaleFactor;
            double environmentFactor = GetTertiaryRating(environment);
            double qualityFactor = GetTertiaryFactor(quality);
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 178, qualityFactor);
            SetResult(resultCount, resultCodes, results, 180, environmentFactor);
            // For example, with a base rate of 1.0, an environment factor of 2.0 and a quality
            // factor of 0.2, the result is 0.4.
            failureRate = baseRate * environmentFactor * qualityFactor;
            if (StartupManager.GetCurrentProject().PartsCountMode)
            {
                baseRate = GetTertiaryTableRating(environment) * ScaleFactor * quantity;
                qualityFactor = GetTertiaryFactor(quality);
                SetResult(resultCount, resultCodes, results, 177, baseRate);
                SetResult(resultCount, resultCodes, results, 178, qualityFactor);
                SetResult(resultCount, resultCodes, results, 180, 1.0);
                failureRate = baseRate * qualityFactor;
                return SuccessCode;
            }
        }
        else
        {
            double baseRate = 0.11 * ScaleFactor * quantity;
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 180, 1.0);
            SetResult(resultCount, resultCodes, results, 178, 1.0);
            failureRate = baseRate;
        }
        return SuccessCode;
    }
    private static double GetTertiaryRating(int environment)
    {
        return TertiaryRatings[environment - 1097];
    }
    /// <summary>
    /// Outside parts-count mode these values match GetQualityFactor. In parts-count mode, codes
    /// 1128 and 1129 both give 0.1, and the remaining codes keep their full-model values. Any
    /// unlisted code gives 0.0.
    /// </summary>
    private static double GetTertiaryFactor(int quality)
    {
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            switch (quality)
            {
                case 1128:
                    return 0.05;
                case 1129:
                    return 0.1;
                case 1130:
                    return 0.2;
                case 1132:
                    return 0.5;
                case 1133:
                    return 1.0;
                case 1134:
                    return 5.0;
                default:
                    break;
            }
        }
        else
        {
            if (quality == 1128)
            {
                return 0.1;
            }
            if (quality == 1129)
            {
                return 0.1;
            }
            if (quality == 1130)
            {
                return 0.2;
            }
            if (quality == 1132)
            {
                return 0.5;
            }
            if (quality == 1133)
            {
                return 1.0;
            }
            if (quality == 1134)
            {
                return 5.0;
            }
        }
        return 0.0;
    }
    /// <summary>
    /// Outside parts-count mode, the temperature inputs 669 and 670 are listed only when code 671
    /// is not 1382. The parts-count list uses the same eight codes as ListPrimaryInputs.
    /// </summary>
    private static List<int> ListTertiaryInputs(int inputCount, int[] inputCodes, Reading[] inputs)
    {
        List<int> list = new List<int>();
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            int temperatureMode = LookupInt(inputCount, inputCodes, inputs, 0, null, null, 671);
            if (temperatureMode != 1382)
            {
                list.Add(IndexOfCode(inputCount, inputCodes, 669));
                list.Add(IndexOfCode(inputCount, inputCodes, 670));
            }
        }
        else
        {
            list.Add(IndexOfCode(inputCount, inputCodes, 672));
            list.Add(IndexOfCode(inputCount, inputCodes, 5));
            list.Add(IndexOfCode(inputCount, inputCodes, 665));
            list.Add(IndexOfCode(inputCount, inputCodes, 667));
            list.Add(IndexOfCode(inputCount, inputCodes, 666));
            list.Add(IndexOfCode(inputCount, inputCodes, 668));
            list.Add(IndexOfCode(inputCount, inputCodes, 669));
            list.Add(IndexOfCode(inputCount, inputCodes, 670));
        }
        return list;
    }
    /// <summary>
    /// In parts-count mode this returns SuccessCode without reading any input. Otherwise it rejects
    /// only a derating temperature strictly above the maximum temperature.
    /// </summary>
    private static int ValidateDeratingLimits(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, ref string message)
    {
        if (!StartupManager.GetCurrentProject().PartsCountMode && !StartupManager.GetCurrentProject().PartsCountMode)
        {
            double deratingTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 669);
            double maxTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 670);
            if (deratingTemperature > maxTemperature)
            {
                message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
                return errorCode;
            }
        }
        return SuccessCode;
    }
    /// <summary>
    /// Reads row 0 of TertiaryRatingTable at the environment column, offset by 1097.
    /// </summary>
    private static double GetTertiaryTableRating(int environment)
    {
        int row = environment - 1097;
        return TertiaryRatingTable[0, row];
    }
    /// <summary>
    /// Adds a structure factor, taken from code 679 and recorded under result code 202, to the
    /// shared temperature model. The temperature mode comes from code 678 and is compared with
    /// 1394. Applied and rated stress come from codes 368 and 369. For a nonzero mode, the flat
    /// rate is 0.065 per unit.
    /// </summary>
    private static int CalculateQuaternaryStress(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        int quantity = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 0);
        int quality = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 693);
        int environment = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 556);
        int temperatureMode = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 678);
        int structureType = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 679);
        double temperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 5);
        double deratingTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 669);
        double maxTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 670);
        double appliedStress = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 368);
        double ratedStress = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 369);
        if (mode == 0)
        {
            int temperatureFlag = (temperatureMode == 1394) ? SuccessCode : errorCode;
            double coefficientA = 1.0;
            double coefficientB = -800.0;
            double coefficientC = 14.0;
            double kelvinLimit = 448.0;
            double celsiusLimit = 150.0;
            double fraction = ComputeFraction(temperatureFlag, deratingTemperature, maxTemperature, appliedStress, ratedStress);
            temperature = AdjustTemperature(temperatureFlag, temperature, maxTemperature);
            double baseRate = ComputeArrheniusRate(temperature, coefficientA, coefficientB, celsiusLimit, kelvinLimit, coefficientC, fraction) * quantity * ScaleFactor;
            double environmentFactor = GetQuaternaryRating(environment);
            double qualityFactor = GetQuaternaryFactor(quality);
            // A structure code outside 1396 to 1398 gives 0.0 and zeroes the full-model failure
            // rate. The parts-count path below ignores this factor.
            double structureFactor = GetQuinaryFactor(structureType);
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 178, qualityFactor);
            SetResult(resultCount, resultCodes, results, 180, environmentFactor);
            SetResult(resultCount, resultCodes, results, 202, structureFactor);
            failureRate = baseRate * environmentFactor * qualityFactor * structureFactor;
            if (StartupManager.GetCurrentProject().PartsCountMode)
            {
                // The temperature mode is passed in, but GetQuinaryTableRating indexes only by
                // environment.
                baseRate = GetQuinaryTableRating(environment, temperatureMode) * ScaleFactor * quantity;
                qualityFactor = GetQuaternaryFactor(quality);
                SetResult(resultCount, resultCodes, results, 177, baseRate);
                SetResult(resultCount, resultCodes, results, 178, qualityFactor);
                SetResult(resultCount, resultCodes, results, 180, 1.0);
                SetResult(resultCount, resultCodes, results, 202, 1.0);
                failureRate = baseRate * qualityFactor;
                return SuccessCode;
            }
        }
        else
        {
            double baseRate = 0.065 * ScaleFactor * quantity;
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 180, 1.0);
            SetResult(resultCount, resultCodes, results, 178, 1.0);
            SetResult(resultCount, resultCodes, results, 202, 1.0);
            failureRate = baseRate;
        }
        return SuccessCode;
    }
    private static double GetQuaternaryRating(int environment)
    {
        return QuaternaryRatings[environment - 1097];
    }
    /// <summary>
    /// Only code 1128 depends on the project mode: it gives 0.04 in the full model and 0.1 in parts
    /// count. Unknown codes give 0.0.
    /// </summary>
    private static double GetQuaternaryFactor(int quality)
    {
        switch (quality)
        {
            case 1128:
                if (!StartupManager.GetCurrentProject().PartsCountMode)
                {
                    return 0.04;
                }
                return 0.1;
            case 1129:
                return 0.1;
            case 1130:
                return 0.2;
            case 1132:
                return 0.5;
            case 1133:
                return 1.0;
            case 1134:
                return 5.0;
            default:
                return 0.0;
        }
    }
    /// <summary>
    /// Maps structure codes 1396, 1397 and 1398 to 0.65, 1.0 and 1.2. Any other code gives 0.0.
    /// </summary>
    private static double GetQuinaryFactor(int structureType)
    {
        switch (structureType)
        {
            case 1396:
                return 0.65;
            case 1397:
                return 1.0;
            case 1398:
                return 1.2;
        }
        return 0.0;
    }
    /// <summary>
    /// Outside parts-count mode, the temperature inputs 669 and 670 are listed only when code 678
    /// is not 1394. In parts-count mode, the seven inputs this block kind reads are listed.
    /// </summary>
    private static List<int> ListQuaternaryInputs(int inputCount, int[] inputCodes, Reading[] inputs)
    {
        List<int> list = new List<int>();
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            int temperatureMode = LookupInt(inputCount, inputCodes, inputs, 0, null, null, 678);
            if (temperatureMode != 1394)
            {
                list.Add(IndexOfCode(inputCount, inputCodes, 669));
                list.Add(IndexOfCode(inputCount, inputCodes, 670));
            }
        }
        else
        {
            list.Add(IndexOfCode(inputCount, inputCodes, 679));
            list.Add(IndexOfCode(inputCount, inputCodes, 5));
            list.Add(IndexOfCode(inputCount, inputCodes, 669));
            list.Add(IndexOfCode(inputCount, inputCodes, 670));
            list.Add(IndexOfCode(inputCount, inputCodes, 368));
            list.Add(IndexOfCode(inputCount, inputCodes, 369));
            list.Add(IndexOfCode(inputCount, inputCodes, 678));
        }
        return list;
    }
    /// <summary>
    /// Same check as ValidateDeratingLimits: it is skipped in parts-count mode and rejects only a
    /// derating temperature strictly above the maximum temperature.
    /// </summary>
    private static int ValidateDeratingRange(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, ref string message)
    {
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            double deratingTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 669);
            double maxTemperature = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 670);
            if (deratingTemperature > maxTemperature)
            {
                message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
                return errorCode;
            }
        }
        return SuccessCode;
    }
    /// <summary>
    /// Reads row 0 of QuinaryRatingTable at the environment column, offset by 1097.
    /// </summary>
    private static double GetQuinaryTableRating(int environment, int temperatureMode)
    {
        int row = environment - 1097;
        return QuinaryRatingTable[0, row];
    }
    /// <summary>
    /// Picks a per-unit base rate from the device-type code, then scales it by quantity and
    /// ScaleFactor. It multiplies in the environment, quality and rating-class factors, applies the
    /// parts-count override, and finally sets the rate to zero when mode is 1.
    /// </summary>
    private static int CalculateQuinaryStress(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, int resultCount, int[] resultCodes, ref double failureRate, double[] results)
    {
        // Starting at 0.0 means a device type outside 1421 to 1469 leaves the base rate, and so
        // the full-model failure rate, at zero.
        double baseRate = 0.0;
        int quantity = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 0);
        int quality = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 688);
        int environment = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 556);
        int deviceType = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 689);
        int ratingClass = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 591);
        double power = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 690);
        double peakPower = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 691);
        double frequency = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 650);
        switch (deviceType)
        {
            case 1421:
                baseRate = 5.0;
                break;
            case 1422:
                baseRate = 6.0;
                break;
            case 1423:
                baseRate = 11.2;
                break;
            case 1424:
                baseRate = 25.0;
                break;
            case 1425:
                baseRate = 8.0;
                break;
            case 1426:
                baseRate = 18.0;
                break;
            case 1427:
                baseRate = 1.0;
                break;
            case 1428:
                baseRate = 0.5;
                break;
            case 1429:
                baseRate = 1.2;
                break;
            case 1430:
                baseRate = 1.2;
                break;
            case 1431:
                baseRate = 4.0;
                break;
            case 1432:
                baseRate = 5.0;
                break;
            case 1433:
                baseRate = 90.0;
                break;
            case 1434:
                baseRate = 2.0;
                break;
            case 1435:
                baseRate = 2.5;
                break;
            case 1436:
                baseRate = 1.5;
                break;
            case 1437:
                baseRate = 1.1;
                break;
            case 1438:
                baseRate = 3.6;
                break;
            case 1439:
                baseRate = 1.5;
                break;
            case 1440:
                baseRate = 2.0;
                break;
            case 1441:
                baseRate = 1.0;
                break;
            case 1442:
                baseRate = 1.4;
                break;
            case 1443:
                baseRate = 3.5;
                break;
            case 1444:
                baseRate = 4.0;
                break;
            case 1445:
                baseRate = 7.0;
                break;
            case 1446:
                baseRate = 1.2;
                break;
            case 1447:
                baseRate = 10.0;
                break;
            case 1448:
                baseRate = 3.2;
                break;
            case 1449:
                baseRate = 50.0;
                break;
            case 1450:
                baseRate = 50.0;
                break;
            case 1451:
                baseRate = 80.0;
                break;
            case 1452:
                baseRate = 10.0;
                break;
            case 1453:
                baseRate = 10.0;
                break;
            case 1454:
                baseRate = 9.0;
                break;
            case 1455:
                baseRate = 30.0;
                break;
            case 1456:
                baseRate = 160.0;
                break;
            case 1457:
                baseRate = 210.0;
                break;
            case 1458:
                baseRate = 500.0;
                break;
            case 1459:
                baseRate = 230.0;
                break;
            case 1460:
                baseRate = 375.0;
                break;
            case 1461:
                baseRate = 238.0;
                break;
            case 1462:
                baseRate = 450.0;
                break;
            case 1463:
                baseRate = 425.0;
                break;
            case 1464:
                baseRate = 53.5;
                break;
            case 1465:
                // This is the only device type whose rate depends on power and frequency. For
                // example, power 10 and frequency 2 give 11.0 + 2.02 + 63.8 = 76.82.
                baseRate = 1.1 * power + 0.00101 * frequency * 1000.0 + 63.8;
                break;
            case 1466:
                baseRate = 71.2;
                break;
            case 1467:
                // For example, frequency 2 and peak power 5 give 14.2 + 26.2 = 40.4.
                baseRate = 14.2 + 2.62 * frequency * peakPower;
                break;
            case 1468:
                baseRate = 17.8;
                break;
            case 1469:
                baseRate = 50.2;
                break;
        }
        // The scaling is applied after the switch, so every device type, including the formula
        // cases, is multiplied by quantity and ScaleFactor once.
        baseRate *= quantity * ScaleFactor;
        double environmentFactor = GetSenaryRating(environment);
        double qualityFactor = GetSenaryFactor(quality);
        // The rating-class code from input 591 is offset by 1214 to index SeptenaryRatings and is
        // recorded under result code 193.
        double ratingFactor = GetSeptenaryRating(ratingClass);
        SetResult(resultCount, resultCodes, results, 177, baseRate);
        SetResult(resultCount, resultCodes, results, 178, qualityFactor);
        SetResult(resultCount, resultCodes, results, 180, environmentFactor);
        SetResult(resultCount, resultCodes, results, 193, ratingFactor);
        failureRate = baseRate * environmentFactor * qualityFactor * ratingFactor;
        if (StartupManager.GetCurrentProject().PartsCountMode)
        {
            // In parts-count mode the base rate comes from GetKlystronRating, which has values
            // only for device types 1465, 1466 and 1467. Any other type gives 0.0;
            // ValidateKlystronPower rejects such types in this mode.
            baseRate = GetKlystronRating(environment, deviceType) * ScaleFactor * quantity;
            qualityFactor = GetSenaryFactor(quality);
            SetResult(resultCount, resultCodes, results, 177, baseRate);
            SetResult(resultCount, resultCodes, results, 178, qualityFactor);
            SetResult(resultCount, resultCodes, results, 180, 1.0);
            SetResult(resultCount, resultCodes, results, 193, 1.0);
            failureRate = baseRate * qualityFactor;
        }
        // As in CalculateSecondaryStress, mode 1 zeroes only the returned rate; the results array
        // keeps the factors written above.
        if (mode == 1)
        {
            failureRate = 0.0;
        }
        return SuccessCode;
    }
    private static double GetSenaryRating(int environment)
    {
        return SenaryRatings[environment - 1097];
    }
    /// <summary>
    /// Rating-class code 1214 reads element 0. Codes outside the array's range throw
    /// IndexOutOfRangeException.
    /// </summary>
    private static double GetSeptenaryRating(int ratingClass)
    {
        return SeptenaryRatings[ratingClass - 1214];
    }
    /// <summary>
    /// Outside parts-count mode this gives the same values as GetSecondaryFactor. In parts-count
    /// mode, codes 1127 and 1128 both give 0.5. Unknown codes give 0.0.
    /// </summary>
    private static double GetSenaryFactor(int quality)
    {
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            switch (quality)
            {
                case 1127:
                    return 0.3;
                case 1128:
                    return 0.5;
                case 1131:
                    return 1.0;
                case 1134:
                    return 4.0;
            }
        }
        else
        {
            if (quality == 1127 || quality == 1128)
            {
                return 0.5;
            }
            if (quality == 1131)
            {
                return 1.0;
            }
            if (quality == 1134)
            {
                return 4.0;
            }
        }
        return 0.0;
    }
    /// <summary>
    /// Outside parts-count mode, the list depends on the device type. Types other than 1465 and
    /// 1467 list power, frequency and peak power. Type 1465 lists only peak power, and 1467 lists
    /// only power, so each of these lists the power-type input its base-rate formula leaves out. In
    /// parts-count mode, four fixed codes are listed.
    /// </summary>
    private static List<int> ListSenaryInputs(int inputCount, int[] inputCodes, Reading[] inputs)
    {
        List<int> list = new List<int>();
        if (!StartupManager.GetCurrentProject().PartsCountMode)
        {
            int deviceType = LookupInt(inputCount, inputCodes, inputs, 0, null, null, 689);
            if (deviceType != 1465 && deviceType != 1467)
            {
                list.Add(IndexOfCode(inputCount, inputCodes, 690));
                list.Add(IndexOfCode(inputCount, inputCodes, 650));
                list.Add(IndexOfCode(inputCount, inputCodes, 691));
            }
            else if (deviceType == 1465)
            {
                list.Add(IndexOfCode(inputCount, inputCodes, 691));
            }
            else
            {
                list.Add(IndexOfCode(inputCount, inputCodes, 690));
            }
        }
        else
        {
            list.Add(IndexOfCode(inputCount, inputCodes, 591));
            list.Add(IndexOfCode(inputCount, inputCodes, 690));
            list.Add(IndexOfCode(inputCount, inputCodes, 691));
            list.Add(IndexOfCode(inputCount, inputCodes, 650));
        }
        return list;
    }
    /// <summary>
    /// When the steady-state flag is 1, the method goes straight to ValidateChildCode and returns
    /// errorCode. Otherwise the checks depend on the project mode and device type. Outside
    /// parts-count mode, device types other than 1465 and 1467 pass without any check.
    /// </summary>
    private static int ValidateKlystronPower(int mode, int blockId, int inputCount, int[] inputCodes, Reading[] inputs, int defaultCount, int[] defaultCodes, Reading[] defaults, ref string message)
    {
        if (GetSteadyStateFlag() != 1)
        {
            int deviceType = LookupInt(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 689);
            if (!StartupManager.GetCurrentProject().PartsCountMode)
            {
                double power = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 690);
                double peakPower = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 691);
                double frequency = LookupDouble(inputCount, inputCodes, inputs, defaultCount, defaultCodes, defaults, 650);
                // For type 1465, power must lie in [0.1, 100] and frequency in [0.3, 8]. Power
                // must also not exceed a limit that falls with frequency.
                if (deviceType == 1465)
                {
                    if (!(power < 0.1) && power <= 100.0)
                    {
                        if (!(frequency < 0.3) && frequency <= 8.0)
                        {
                            // For example, a frequency of 1 gives 8,000,000 × 1000^-1.7, about
                            // 63.5, so a power of 70 is rejected.
                            double limit = 8000000.0 * Math.Pow(frequency * 1000.0, -1.7);
                            if (power > limit)
                            {
                                message = string.Concat(new object[]
                                {
                                    "Power must be <= ",
                                    limit,
                                    " KW at this frequency"
                                });
                                return errorCode;
                            }
                        }
                        else
                        {
                            message = "Power must be in the range 0.3 to 8 GHz";
                            return errorCode;
                        }
                    }
                    else
                    {
                        message = "Power must be in the range 0.1 to 100 KW";
                        return errorCode;
                    }
                }
                else if (deviceType == 1467)
                {
                    if (!(peakPower < 0.01) && peakPower <= 30.0)
                    {
                        if (!(frequency < 0.2) && frequency <= 6.0)
                        {
                            // For example, a frequency of 2 gives 490 / 2^2.95, about 63.4. This
                            // is above the 30 upper bound, so at that frequency only the range
                            // check constrains the peak power.
                            double limit = 490.0 * Math.Pow(frequency, -2.95);
                            if (peakPower > limit)
                            {
                                message = string.Concat(new object[]
                                {
                                    "Power must be <= ",
                                    limit,
                                    " MW at this frequency"
                                });
                                return errorCode;
                            }
                        }
                        else
                        {
                            message = "Power must be in the range 0.2 to 6 GHz";
                            return errorCode;
                        }
                    }
                    else
                    {
                        message = "Power must be in the range .010 to 30 MW";
                        return errorCode;
                    }
                }
            }
            else if (deviceType != 1465 && deviceType != 1466 && deviceType != 1467)
            {
                message = "Only continuous wave and pulsed Klystrons are valid for parts count.";
                return errorCode;
            }
            return SuccessCode;
        }
        ValidateChildCode(blockId, ref message);
        return errorCode;
    }
    /// <summary>
    /// Selects a table row by device type: 1465 and 1466 share row 0, and 1467 uses row 1. The
    /// column is the environment code minus 1097. Other device types return 0.0 without reading the
    /// table.
    /// </summary>
    private static double GetKlystronRating(int environment, int deviceType)
    {
        double rating = 0.0;
        int row = environment - 1097;
        switch (deviceType)
        {
            case 1465:
                rating = KlystronRatingTable[0, row];
                break;
            case 1466:
                rating = KlystronRatingTable[0, row];
                break;
            case 1467:
                rating = KlystronRatingTable[1, row];
                break;
        }
        return rating;
    }
}
