/*
 * Computes a failure rate for the part types coded 1399 to 1402 from coded parameter readings, and
 * provides the matching validation and parameter-list helpers. CalculateFailureRate reads each
 * input by code through LookupInt and LookupDouble and picks coefficients by part type. In mode 0
 * it combines a temperature-and-stress model rate with environment and quality factors. Any other
 * mode uses a fixed rate per part type. Intermediate values go into the result arrays under codes
 * 177, 178 and 180, and the project's ReportShowFooter flag changes the rate, the quality factor,
 * the validation rule and the parameter list.
 */
using System;
using System.Collections.Generic;

internal partial class FailureRateCalculator
{
    private int primaryValue = 1;

    private int secondaryValue = 2;

    /// <summary>
    /// Always returns SuccessCode: the rate comes back through failureRate and the breakdown
    /// through resultValues. calculationMode 0 takes the model path, and any other value takes the
    /// fixed-rate path.
    /// </summary>
    private static int CalculateFailureRate(int calculationMode, int componentType, int parameterCount, int[] parameterCodes, Reading[] parameterReadings, int defaultCount, int[] defaultCodes, Reading[] defaultReadings, int resultCount, int[] resultCodes, ref double failureRate, double[] resultValues)
    {
        // In mode 0, if partType matches none of the four codes, regime and all coefficients and
        // limits keep these zero values when passed to the model.
        int regime = 0;
        double temperature = 0.0;
        double coefficientA = 0.0;
        double coefficientB = 0.0;
        double coefficientC = 0.0;
        double baseRate = 0.0;
        double fixedRate = 0.0;
        double kelvinLimit = 0.0;
        double celsiusLimit = 0.0;
        // Each input is fetched by its parameter code together with the default arrays. Code 0
        // gives the quantity that later multiplies the base rate.
        int quantity = FailureRateCalculator.LookupInt(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 0);
        int environment = FailureRateCalculator.LookupInt(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 556);
        int qualityCode = FailureRateCalculator.LookupInt(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 693);
        int partType = FailureRateCalculator.LookupInt(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 680);
        double ambientTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 5);
        double deratingTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 669);
        double maximumTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 670);
        double firstStress = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 54);
        double firstRating = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 370);
        double secondStress = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 681);
        double secondRating = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 682);
        if (calculationMode == 0)
        {
            // Types 1400 and 1402 share regime errorCode and the 343/45 limits and differ only in
            // coefficientA (4.6 versus 7.6). Types 1399 and 1401 use regime SuccessCode and the
            // 423/125 limits.
            if (partType != 1399)
            {
                if (partType != 1400)
                {
                    if (partType != 1401)
                    {
                        if (partType == 1402)
                        {
                            regime = FailureRateCalculator.errorCode;
                            coefficientA = 7.6;
                            coefficientB = -477.0;
                            coefficientC = 15.6;
                            kelvinLimit = 343.0;
                            celsiusLimit = 45.0;
                        }
                    }
                    else
                    {
                        regime = FailureRateCalculator.SuccessCode;
                        coefficientA = 2.6;
                        coefficientB = -394.0;
                        coefficientC = 15.5;
                        kelvinLimit = 423.0;
                        celsiusLimit = 125.0;
                    }
                }
                else
                {
                    regime = FailureRateCalculator.errorCode;
                    coefficientA = 4.6;
                    coefficientB = -477.0;
                    coefficientC = 15.6;
                    kelvinLimit = 343.0;
                    celsiusLimit = 45.0;
                }
            }
            else
            {
                regime = FailureRateCalculator.SuccessCode;
                coefficientA = 2.0;
                coefficientB = -392.0;
                coefficientC = 16.6;
                kelvinLimit = 423.0;
                celsiusLimit = 125.0;
            }
            double fraction;
            // Types 1401 and 1402 take their stress and rating from codes 681 and 682; every other
            // type takes them from codes 54 and 370.
            if (partType != 1401 && partType != 1402)
            {
                fraction = FailureRateCalculator.ComputeFraction(regime, deratingTemperature, maximumTemperature, firstStress, firstRating);
            }
            else
            {
                fraction = FailureRateCalculator.ComputeFraction(regime, deratingTemperature, maximumTemperature, secondStress, secondRating);
            }
            // Both the fraction and the adjusted temperature must be computed before the base
            // rate, which takes them as inputs.
            temperature = FailureRateCalculator.AdjustTemperature(regime, ambientTemperature, maximumTemperature);
            // The model result is scaled by quantity and ScaleFactor, so a quantity of 3 triples
            // the base rate and a quantity of 0 zeroes it.
            baseRate = FailureRateCalculator.ComputeArrheniusRate(temperature, coefficientA, coefficientB, celsiusLimit, kelvinLimit, coefficientC, fraction) * quantity * FailureRateCalculator.ScaleFactor;
            double environmentFactor = FailureRateCalculator.GetParameterValue(environment);
            double qualityFactor = FailureRateCalculator.GetStressFactor(qualityCode);
            // The breakdown is published under fixed codes: 177 for the base rate, 178 for the
            // quality factor and 180 for the environment factor.
            FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
            FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
            FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, environmentFactor);
            // For example, a baseRate of 2.0, an environment factor of 4.0 and a quality factor of
            // 0.1 give a failureRate of 0.8.
            failureRate = baseRate * environmentFactor * qualityFactor;
            // When the GJB parts-count flag is set, the model result computed above is discarded and replaced by a
            // table rate, so the environment factor is reported as 1.0 because the table already
            // depends on environment.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // The table rate keeps the same ScaleFactor and quantity scaling as the model rate
                // it replaces.
                baseRate = FailureRateCalculator.GetTableFactor(environment, partType) * FailureRateCalculator.ScaleFactor * quantity;
                // With the flag set, GetStressFactor returns 0.1 for code 1128, so quality codes
                // 1128 and 1129 weigh the same on this path.
                qualityFactor = FailureRateCalculator.GetStressFactor(qualityCode);
                FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
                FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, qualityFactor);
                FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
                failureRate = baseRate * qualityFactor;
            }
        }
        else
        {
            // A partType outside 1399 to 1402 leaves fixedRate at 0.0, so baseRate and failureRate
            // both come out zero.
            switch (partType)
            {
                case 1399:
                    fixedRate = 0.325;
                    break;
                case 1400:
                    fixedRate = 0.68;
                    break;
                case 1401:
                    fixedRate = 0.425;
                    break;
                case 1402:
                    fixedRate = 1.12;
                    break;
            }
            // Example: type 1400 with quantity 2 gives 0.68 × 2 = 1.36 times ScaleFactor.
            baseRate = fixedRate * FailureRateCalculator.ScaleFactor * quantity;
            FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 177, baseRate);
            // No environment or quality factor applies on this path, so both are reported as 1.0
            // and failureRate equals baseRate.
            FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 180, 1.0);
            FailureRateCalculator.SetResult(resultCount, resultCodes, resultValues, 178, 1.0);
            failureRate = baseRate;
        }
        return FailureRateCalculator.SuccessCode;
    }

    /// <summary>
    /// Environment codes index ParameterTable starting from 1097, so code 1100 reads element 3. The
    /// range is not checked here.
    /// </summary>
    private static double GetParameterValue(int environment)
    {
        return FailureRateCalculator.ParameterTable[environment - 1097];
    }

    /// <summary>
    /// Maps quality codes to multipliers. Any code not listed gets 0.0, which makes the mode-0
    /// failure rate zero.
    /// </summary>
    private static double GetStressFactor(int qualityCode)
    {
        double result;
        switch (qualityCode)
        {
            case 1128:
                // Code 1128 gives 0.05 normally but 0.1 when the GJB parts-count flag is set, matching code 1129
                // in that case.
                if (!StartupManager.GetCurrentProject().ReportShowFooter)
                {
                    result = 0.05;
                }
                else
                {
                    result = 0.1;
                }
                break;
            case 1129:
                result = 0.1;
                break;
            case 1130:
                result = 0.2;
                break;
            default:
                result = 0.0;
                break;
            case 1132:
                result = 0.5;
                break;
            case 1133:
                result = 1.0;
                break;
            case 1134:
                result = 5.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Returns positions in parameterCodes, found by IndexOfCode, for the codes selected by part
    /// type and by the flag. The part type is read without default arrays.
    /// </summary>
    private static List<int> GetRequiredParameterIds2(int parameterCount, int[] parameterCodes, Reading[] parameterReadings)
    {
        List<int> list = new List<int>();
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            int partType = FailureRateCalculator.LookupInt(parameterCount, parameterCodes, parameterReadings, 0, null, null, 680);
            // Types 1401 and 1402 list codes 54 and 370; every other type lists codes 681 and 682.
            if (partType != 1401 && partType != 1402)
            {
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 681));
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 682));
            }
            else
            {
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 54));
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 370));
            }
            // Codes 669 and 670 are added for types 1400 and 1402 and for any unrecognised type,
            // but not for 1399 or 1401.
            if (partType != 1399 && partType != 1401)
            {
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 669));
                list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 670));
            }
        }
        else
        {
            // With the GJB parts-count flag set, every temperature and stress parameter is listed whatever the
            // part type.
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 5));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 669));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 670));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 54));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 370));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 681));
            list.Add(FailureRateCalculator.IndexOfCode(parameterCount, parameterCodes, 682));
        }
        return list;
    }

    /// <summary>
    /// Returns errorCode with message set when a check fails; otherwise it returns SuccessCode and
    /// leaves message unchanged. The flag decides which check runs.
    /// </summary>
    private static int ValidateTemperatureInputs(int calculationMode, int componentType, int parameterCount, int[] parameterCodes, Reading[] parameterReadings, int defaultCount, int[] defaultCodes, Reading[] defaultReadings, ref string message)
    {
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            double deratingTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 669);
            double maximumTemperature = FailureRateCalculator.LookupDouble(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 670);
            // Equal temperatures pass; only a derating temperature strictly above the maximum is
            // rejected.
            if (deratingTemperature > maximumTemperature)
            {
                message = "The de-rating temperature (Ts) must be less than the maximum temperature (Tm).";
                return FailureRateCalculator.errorCode;
            }
        }
        else
        {
            int environment = FailureRateCalculator.LookupInt(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 556);
            int partType = FailureRateCalculator.LookupInt(parameterCount, parameterCodes, parameterReadings, defaultCount, defaultCodes, defaultReadings, 680);
            // Only part types 1400 and 1402 are restricted, and only when the GJB parts-count flag is set, because
            // FactorTable is consulted in that case.
            if ((partType == 1400 || partType == 1402) && (environment == 1107 || environment == 1111 || environment == 1109))
            {
                message = "Environment 'Naval,unsheltered', 'Airborne,uninhabited,cargo' or 'Airborne,uninhabited,fighter'  not valid.";
                return FailureRateCalculator.errorCode;
            }
        }
        return FailureRateCalculator.SuccessCode;
    }

    /// <summary>
    /// Rows are part types offset from 1399 and columns are environments offset from 1097. For
    /// example, type 1402 in environment 1098 reads FactorTable[3, 1].
    /// </summary>
    private static double GetTableFactor(int environment, int partType)
    {
        return FailureRateCalculator.FactorTable[partType - 1399, environment - 1097];
    }
}
