/*
 * Computes failure rates for three part models, each through a calculator that reads numbered
 * inputs with FindIntValue and FindDoubleValue, multiplies a base rate by factors picked from
 * small code tables, writes each factor to the outputs with SetValueForKey, and returns the
 * product through failureRate. Companion methods return positions of inputs within ids and check
 * input ranges before a calculation. The current project's ReportShowFooter flag (the GJB
 * parts-count flag) is read afresh on each call and switches the first two models to a shortened
 * rate, and some factor tables change with it. Separately, GetFlagAsInt() returning 1
 * short-circuits the listing and checking methods. Each calculator multiplies its result by the
 * integer input stored under id 0.
 */
using System.Collections.Generic;

using System.Data.OleDb;

internal partial class ReliabilityCalculator
{
    /// <summary>
    /// Three codes map to fixed factors: 1783 gives 5, 1780 gives 1 and 1773 gives 0.4. Any other
    /// code gives 0, and a 0 zeroes any product it enters.
    /// </summary>
    private static double GetBaseFactor(int code)
    {
        switch (code)
        {
            case 1783:
                return 5;
            case 1780:
                return 1;
            case 1773:
                return 0.40;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The result depends only on the flag and on where id 822 sits in ids. With the flag clear,
    /// the list is empty.
    /// </summary>
    private static List<int> GetSelectedCodes(int count, int[] ids, Reading[] readings)
    {
        List<int> codes = new List<int>();

        // The extra input is listed only when the project's GJB parts-count flag is set. The list holds
        // positions within ids, found by IndexOfValue, not the ids themselves.
        if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            codes.Add(IndexOfValue(count, ids, 822));
        }

        return codes;
    }

    /// <summary>
    /// When GetFlagAsInt() is 1, ValidateHybridChild gets to fill message and ErrorCode is
    /// returned, whatever that call did. Otherwise the result is SuccessCode and message is left as
    /// passed.
    /// </summary>
    private static int CheckSettings(int method, int partId, int count, int[] ids, Reading[] readings, int extraCount, int[] extraIds, Reading[] extraReadings, ref string message)
    {
        if (GetFlagAsInt() == 1)
        {
            ValidateHybridChild(partId, ref message);
            return ErrorCode;
        }
        return SuccessCode;
    }

    private static double GetTableValue(int code, int secondCode)
    {
        // The table has one row of 19 factors, and only code picks the column. MapCodeToIndex must
        // yield 0 to 18, or the array access throws IndexOutOfRangeException.
        double[,] table = new double[,]
        {
            // 1Drv; 2Dsp; 3Trs; 4M82; 5M80; 6M85; 7M83; 8M86; 9M80(R); 10M84; 11Rch; 12Oth;  13Ptn; 14Psh;  15Pls; 16ADn; 17Wav; 18Fet; 19Com;
             {0.39   ,0.47   ,0.58   ,1.36   ,1.55   ,3.11   ,2.33   ,1.55   ,1.16   ,2.33   ,3.88   ,3.49    ,5.44   ,2.72    ,4.27   ,5.05   ,0.31   ,9.71   ,5.82}
        };

        return table[0, MapCodeToIndex(code)];
    }

    /// <summary>
    /// For method 0 the rate is built from stress, quality, environment and four table factors,
    /// with a GJB parts-count override after it. For any other method it is a fixed base rate
    /// chosen by device type. In every case seven output ids are written, and the rate is
    /// multiplied by the id-0 input.
    /// </summary>
    private static int CalculateFailureRate(int method, int partId, int count, int[] ids, Reading[] readings, int extraCount, int[] extraIds, Reading[] extraReadings, int outputCount, int[] outputIds, ref double failureRate, double[] outputValues)
    {
        int var_int_Case_am_QualityLevel;
        int var_int_Case_am_EEF;
        int var_int_Case_am_Schematic;
        int var_int_Case_am_DeviceType;
        int var_int_Case_am_TypeOfDevice;
        int var_int_Case_am_NumberOfStages;
        int var_int_Case_am_Datarate;

        double var_double_Case_am_OutputPower;
        double var_double_Case_am_Temperature;
        double var_double_Case_am_MaxTemperature;
        double var_double_Case_am_FrequencyBand;
        double var_double_Case_am_NoiseFigure;

        double var_double_Case_am_GainPerStag;
        double var_double_Case_am_SignalToNoiseRatio;

        double var_double_Case_am_piQ;
        double var_Double_Case_am_Kl;
        double var_double_Case_am_pie_for_Degrad_PiOutput = 0;
        double var_double_Case_am_PledPower;
        double var_double_Case_am_pie_For_Degr_SignalToNoise;
        double var_double_Case_am_pie_For_Degr_AmpGainPerStTag;
        double var_double_Case_am_Piall;

        int int_GetCalculationMethod;

        // The id-0 integer is the final multiplier of every rate set below. For example, 0 yields
        // a zero rate and 2 doubles it.
        int_GetCalculationMethod = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 0);
        var_int_Case_am_EEF = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 893);
        var_int_Case_am_QualityLevel = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 763);

        var_int_Case_am_TypeOfDevice = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 874);
        var_int_Case_am_Schematic = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 875);
        var_int_Case_am_Datarate = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 876);
        var_int_Case_am_NumberOfStages = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 877);
        var_double_Case_am_OutputPower = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 5);

        var_double_Case_am_Temperature = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 869);
        var_double_Case_am_MaxTemperature = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 870);
        var_double_Case_am_FrequencyBand = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 368);
        var_double_Case_am_NoiseFigure = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 366);
        var_double_Case_am_GainPerStag = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 369);
        var_double_Case_am_SignalToNoiseRatio = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 367);

        // Only method 0 takes the detailed path. Every other value falls to the fixed-rate branch
        // at the end.
        if (method == 0)
        {
            var_int_Case_am_DeviceType = 0;
            // DeviceType holds a status constant rather than the raw type: SuccessCode for type
            // 2029 and ErrorCode otherwise. That status is passed to both coordinate helpers and
            // compared with 1 below.
            if (var_int_Case_am_TypeOfDevice == 2029)
            {
                var_int_Case_am_DeviceType = SuccessCode;
            }
            else
            {
                var_int_Case_am_DeviceType = ErrorCode;
            }

            // These two values are the lookup coordinates. ValidateTemperatures derives them the
            // same way from the same ids, so a point it accepted is the one looked up here.
            double var_double_Case_am_IntermidTemp = ComputeWeightedFraction(var_int_Case_am_DeviceType, var_double_Case_am_Temperature, var_double_Case_am_MaxTemperature, var_double_Case_am_FrequencyBand, var_double_Case_am_GainPerStag);
            double var_double_Case_am_computeElectric_Strees = AdjustByThreshold(var_int_Case_am_DeviceType, var_double_Case_am_OutputPower, var_double_Case_am_MaxTemperature);

            // The primary tables are used when the status equals 1, and the secondary tables
            // otherwise. Both lookups take 10 as the first argument and are scaled by ScaleFactor.
            if (var_int_Case_am_DeviceType == 1)
            {
                var_double_Case_am_pie_for_Degrad_PiOutput = LookupStructValue(10, StressTableValues, Indices9, StressCurves, var_double_Case_am_IntermidTemp, var_double_Case_am_computeElectric_Strees) * ScaleFactor;
            }
            else
            {
                var_double_Case_am_pie_for_Degrad_PiOutput = LookupStructValue(10, SecondaryStressTableValues, Indices10, SecondaryStressCurves, var_double_Case_am_IntermidTemp, var_double_Case_am_computeElectric_Strees) * ScaleFactor;
            }

            // Each factor comes from its own input id: quality level 763, EEF 893, gain 369, the
            // 366/367 ratio, schematic 875 with stage count 877, and data rate 876. A code that a
            // table doesn't know gives 0, which zeroes the product.
            var_double_Case_am_piQ = GetFactorA(var_int_Case_am_QualityLevel);
            var_Double_Case_am_Kl = GetQualityFactor2(var_int_Case_am_EEF);
            var_double_Case_am_PledPower = GetTemperatureFactor2(var_double_Case_am_GainPerStag);
            var_double_Case_am_pie_For_Degr_SignalToNoise = GetPowerRatioFactor(var_double_Case_am_NoiseFigure, var_double_Case_am_SignalToNoiseRatio);
            // For schematic 2034 the factor is 2.5 divided by the stage count. Four stages give
            // 0.625. Zero stages make the double division return positive infinity rather than
            // throw.
            var_double_Case_am_pie_For_Degr_AmpGainPerStTag = GetEnvironmentFactor(var_int_Case_am_Schematic, var_int_Case_am_NumberOfStages);
            var_double_Case_am_Piall = GetApplicationFactor2(var_int_Case_am_Datarate);

            // Outputs are written before the rate is formed. The parts-count block below may write
            // the same ids again, and the later value stands.
            SetValueForKey(outputCount, outputIds, outputValues, 227, var_double_Case_am_pie_for_Degrad_PiOutput);
            SetValueForKey(outputCount, outputIds, outputValues, 228, var_Double_Case_am_Kl);
            SetValueForKey(outputCount, outputIds, outputValues, 231, var_double_Case_am_piQ);
            SetValueForKey(outputCount, outputIds, outputValues, 258, var_double_Case_am_PledPower);
            SetValueForKey(outputCount, outputIds, outputValues, 254, var_double_Case_am_pie_For_Degr_SignalToNoise);
            SetValueForKey(outputCount, outputIds, outputValues, 253, var_double_Case_am_pie_For_Degr_AmpGainPerStTag);
            SetValueForKey(outputCount, outputIds, outputValues, 234, var_double_Case_am_Piall);

            // Worked example: 0.02 × 1 × 0.4 × 2 × 1 × 1 × 1 × 1 gives 0.016. A single zero factor
            // makes the whole rate 0.
            failureRate = var_double_Case_am_pie_for_Degrad_PiOutput *
                        var_double_Case_am_piQ *
                        var_Double_Case_am_Kl *
                        var_double_Case_am_PledPower *
                        var_double_Case_am_pie_For_Degr_SignalToNoise *
                        var_double_Case_am_pie_For_Degr_AmpGainPerStTag *
                        var_double_Case_am_Piall *
                        int_GetCalculationMethod;

            // When the GJB parts-count flag is set, the detailed result above is replaced. The base rate comes
            // from GetStressTableValue, keyed by quality level and device type, and only the
            // environment factor is kept. The other factors are overwritten with 1 in the outputs,
            // and the last write to an output id wins.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // The table row is chosen by raw type 2029 or 2030, and the column by quality
                // level. Any other type gives 0, and so a zero rate.
                var_double_Case_am_pie_for_Degrad_PiOutput = GetStressTableValue(var_int_Case_am_QualityLevel, var_int_Case_am_TypeOfDevice) * ScaleFactor;
                var_Double_Case_am_Kl = GetQualityFactor2(var_int_Case_am_EEF);
                SetValueForKey(outputCount, outputIds, outputValues, 227, var_double_Case_am_pie_for_Degrad_PiOutput);
                SetValueForKey(outputCount, outputIds, outputValues, 228, var_Double_Case_am_Kl);
                SetValueForKey(outputCount, outputIds, outputValues, 231, 1);
                SetValueForKey(outputCount, outputIds, outputValues, 258, 1);
                SetValueForKey(outputCount, outputIds, outputValues, 254, 1);
                SetValueForKey(outputCount, outputIds, outputValues, 253, 1);
                SetValueForKey(outputCount, outputIds, outputValues, 234, 1);
                failureRate = var_double_Case_am_pie_for_Degrad_PiOutput *
                                var_Double_Case_am_Kl *
                                int_GetCalculationMethod;
            }
        }
        else
        {
            // There is no default case. A type other than 2029 or 2030 keeps the initial 0, and
            // the rate becomes 0.
            switch (var_int_Case_am_TypeOfDevice)
            {
                case 2029:
                    var_double_Case_am_pie_for_Degrad_PiOutput = 0.0087;
                    break;
                case 2030:
                    var_double_Case_am_pie_for_Degrad_PiOutput = 0.014;
                    break;
            }

            // Only the base rate is scaled and written. All six other factor outputs are set to 1,
            // so they don't alter the reported product.
            var_double_Case_am_pie_for_Degrad_PiOutput *= ScaleFactor;
            SetValueForKey(outputCount, outputIds, outputValues, 227, var_double_Case_am_pie_for_Degrad_PiOutput);
            SetValueForKey(outputCount, outputIds, outputValues, 231, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 228, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 258, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 254, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 253, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 234, 1);

            // The fixed rate times the id-0 multiplier. For example, type 2030 with multiplier 3
            // gives 0.042 × ScaleFactor.
            failureRate = var_double_Case_am_pie_for_Degrad_PiOutput * int_GetCalculationMethod;
        }

        return SuccessCode;
    }

    /// <summary>
    /// Looks up FactorTableA at the column that MapCodeToIndex gives for the quality-level code.
    /// </summary>
    private static double GetFactorA(int code)
    {
        return FactorTableA[MapCodeToIndex(code)];
    }

    /// <summary>
    /// Environment factor for the vacuum-tube path. Without the GJB parts-count flag, codes 1777, 1778 and 1779 get
    /// 0.03, 0.05 and 0.1. With the GJB parts-count flag, all three share 0.1. The other codes keep the same values
    /// in both modes. Unknown codes give 0.
    /// </summary>
    private static double GetQualityFactor2(int code)
    {
        // The current project is fetched on every call, so the factor follows whichever project is
        // current at that moment.
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            switch (code)
            {
                case 2229:
                    return 0.2;
                case 1777:
                    return 0.03;
                case 1778:
                    return 0.05;
                case 1779:
                    return 0.1;
                case 1781:
                    return 0.4;
                case 1782:
                    return 1;
                case 1783:
                    return 5;
                default:
                    return 0;
            }
        }
        if (code == 1777 || code == 1778 || code == 1779)
        {
            return 0.1;
        }
        if (code == 2229)
        {
            return 0.2;
        }
        if (code == 1781)
        {
            return 0.4;
        }
        if (code == 1782)
        {
            return 1;
        }
        if (code == 1783)
        {
            return 5;
        }
        return 0;
    }

    /// <summary>
    /// The factor steps up with the value, each band including its upper bound. For example, 15
    /// falls in (10, 20] and gives 3, and 0.5 gives 1. Only NaN fails every test and reaches the
    /// final 0.
    /// </summary>
    private static double GetTemperatureFactor2(double value)
    {
        if (value <= 1)
        {
            return 1;
        }
        if (value > 1 && value <= 3)
        {
            return 1.5;
        }
        if (value > 3 && value <= 10)
        {
            return 2;
        }
        if (value > 10 && value <= 20)
        {
            return 3;
        }
        if (value > 20 && value <= 50)
        {
            return 4;
        }
        if (value > 50)
        {
            return 5;
        }
        return 0;
    }

    /// <summary>
    /// The ratio of operating to rated value picks a factor that rises from 0.2 to 3.3 in steps of
    /// 0.1 width. For example, 0.55 gives 1.
    /// </summary>
    private static double GetPowerRatioFactor(double operatingValue, double ratedValue)
    {
        double ratio = operatingValue / ratedValue;
        // Bounds written with f are float literals widened to double, so they sit very slightly
        // off the decimals shown. Bound 0.5 is a double.
        if (ratio <= 0.3f)
        {
            return 0.2;
        }
        if (ratio > 0.3f && ratio <= 0.4f)
        {
            return 0.4;
        }
        if (ratio > 0.4f && ratio <= 0.5)
        {
            return 0.7;
        }
        if (ratio > 0.5 && ratio <= 0.6f)
        {
            return 1;
        }
        if (ratio > 0.6f && ratio <= 0.7f)
        {
            return 1.3;
        }
        if (ratio > 0.7f && ratio <= 0.8f)
        {
            return 1.8;
        }
        if (ratio > 0.8f && ratio <= 0.9f)
        {
            return 2.5;
        }
        if (ratio > 0.9f && ratio <= 1)
        {
            return 3.3;
        }
        // A ratio above 1 reaches this line and gives 0. So do a positive value over a rated 0,
        // which is positive infinity, and 0 over 0, which is NaN. A negative ratio takes the first
        // band and gives 0.2.
        return 0;
    }

    /// <summary>
    /// Codes 2031 to 2033 give fixed factors. Only 2034 depends on the stage count, and any other
    /// code gives 0.
    /// </summary>
    private static double GetEnvironmentFactor(int code, int stages)
    {
        switch (code)
        {
            case 2031:
                return 1;
            case 2032:
                return 0.6;
            case 2033:
                return 1.5;
            case 2034:
                return 2.5 / stages;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Data-rate code 2035 gives 1 and 2036 gives 2. Any other code gives 0.
    /// </summary>
    private static double GetApplicationFactor2(int code)
    {
        switch (code)
        {
            case 2035:
                return 1;
            case 2036:
                return 2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Returns positions in ids, not the ids themselves. The set depends on the device type and
    /// schematic values, and on the two flags.
    /// </summary>
    private static List<int> GetRequiredParameterCodes2(int count, int[] ids, Reading[] readings)
    {
        int var_int_Case_am_TypeOfDevice;
        int var_int_Case_am_Cathode;

        List<int> codes = new List<int>();

        // When the flag is 1, the list comes wholly from CollectMappedIds for model 245, with 874
        // as the last argument, and the device values aren't read.
        if (GetFlagAsInt() == 1)
        {
             return CollectMappedIds(245, count, ids, 874);
        }

        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // An extra count of 0 with null arrays means only the primary ids and readings are
            // searched here.
            var_int_Case_am_TypeOfDevice = FindIntValue(count, ids, readings, 0, null, null, 874);
            var_int_Case_am_Cathode = FindIntValue(count, ids, readings, 0, null, null, 875);

            // The temperature positions for 869 and 870 are added for every type except 2029.
            if (var_int_Case_am_TypeOfDevice != 2029)
            {
                codes.Add(IndexOfValue(count, ids, 869));
                codes.Add(IndexOfValue(count, ids, 870));
            }

            // The stage-count position for 877 is added unless the value under 875 is 2034.
            if (var_int_Case_am_Cathode != 2034)
            {
                codes.Add(IndexOfValue(count, ids, 877));
            }
        }
        else
        {
            // With the GJB parts-count flag, all ten stress inputs are listed, whatever the device type.
            codes.Add(IndexOfValue(count, ids, 875));
            codes.Add(IndexOfValue(count, ids, 876));
            codes.Add(IndexOfValue(count, ids, 877));
            codes.Add(IndexOfValue(count, ids, 5));
            codes.Add(IndexOfValue(count, ids, 869));
            codes.Add(IndexOfValue(count, ids, 870));
            codes.Add(IndexOfValue(count, ids, 368));
            codes.Add(IndexOfValue(count, ids, 366));
            codes.Add(IndexOfValue(count, ids, 369));
            codes.Add(IndexOfValue(count, ids, 367));
        }

        return codes;
    }

    /// <summary>
    /// Range checks for the detailed path. They are skipped entirely when the flag is 1 or the GJB parts-count flag
    /// is set, and return on the first failure with message set.
    /// </summary>
    private static int ValidateTemperatures(int method, int partId, int count, int[] ids, Reading[] readings, int extraCount, int[] extraIds, Reading[] extraReadings, ref string message)
    {
        int var_int_Case_am_DeviceType;

        // A flag value of 1 passes at once, before any input is read.
        if (GetFlagAsInt() == 1)
        {
            return SuccessCode;
        }

        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            int  var_int_TypeOfDevice = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 874);

            double var_double_OutputPower = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 5);

            double var_double_NoiseFigure = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 366);
            double var_double_SignalToNoiseRatio = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 367);
            double var_double_FrequencyBand = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 368);
            double var_double_GainPerStag = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 369);

            double var_double_RfOperatingTemperature = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 869);
            double var_double_CathInitialTemperature = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 870);


            // Equal temperatures pass, and only a strictly greater 869 value fails. This check
            // runs first, so a message about it hides any later failure.
            if (var_double_RfOperatingTemperature > var_double_CathInitialTemperature)
            {
                message = "Ts must be less than Tm.";
                return ErrorCode;
            }

            // This is the same 366/367 ratio that GetPowerRatioFactor turns into a factor, and
            // that method gives 0 above 1. A ratio of exactly 1 passes and gives 3.3. 0 over 0 is
            // NaN, which compares false and passes.
            if(var_double_NoiseFigure / var_double_SignalToNoiseRatio > 1)
            {
                message = "Ratio (Operating Voltage/Rated Voltage) must be <= 1.0";
                return ErrorCode;
            }

            if (var_int_TypeOfDevice == 2029)
            {
                var_int_Case_am_DeviceType = SuccessCode;
            }
            else
            {
                var_int_Case_am_DeviceType = ErrorCode;
            }

            // The coordinate helpers are called exactly as in CalculateFailureRate, including the
            // status built from type 2029, so both methods agree on the table and the point.
            double var_double_IntermidTemp = ComputeWeightedFraction(var_int_Case_am_DeviceType, var_double_RfOperatingTemperature, var_double_CathInitialTemperature, var_double_FrequencyBand, var_double_GainPerStag);
            double var_double_computeElectric_Strees = AdjustByThreshold(var_int_Case_am_DeviceType, var_double_OutputPower, var_double_CathInitialTemperature);

            if (var_int_Case_am_DeviceType == 1)
            {
                // The range check uses the same table set that the calculation would read, chosen
                // by the same status-equals-1 test. Labels name the two axes in the message.
                if (ValidateRangeWithSegment(0, 10, StressTableValues, Indices9, StressCurves, var_double_IntermidTemp, var_double_computeElectric_Strees, "Electrical stress (S)", "Temperature (degC)", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }
            else
            {
                if (ValidateRangeWithSegment(0, 10, SecondaryStressTableValues, Indices10, SecondaryStressCurves, var_double_IntermidTemp, var_double_computeElectric_Strees, "Electrical stress (S)", "Temperature (degC)", ref message) == ErrorCode)
                {
                    return ErrorCode;
                }
            }


        }
        return SuccessCode;
    }

    /// <summary>
    /// The table has two rows of 19 base rates: row 0 for type 2029 and row 1 for type 2030. Any
    /// other type returns 0 without calling MapCodeToIndex.
    /// </summary>
    private static double GetStressTableValue(int code, int deviceType)
    {
        double[,] table = new double[,]
        {
             {0.020, 0.023, 0.040, 0.117, 0.167, 0.364,   0.175, 0.115, 0.070, 0.153, 0.551,   0.394, 0.788,   0.212,   0.433,    0.455,   0.010,    0.849,   0.455},
             {0.035, 0.042, 0.086, 0.253, 0.512, 1.297,   0.380, 0.276, 0.152, 0.368, 2.915,   1.211, 4.164,   0.652,   2.290,    1.397,   0.017,   2.608,   1.397}
        };

        if (deviceType == 2029)
        {
            return table[0, MapCodeToIndex(code)];
        }
        else if (deviceType == 2030)
        {
            return table[1, MapCodeToIndex(code)];
        }

        return 0;
    }
    /// <summary>
    /// For method 0, a base rate from a two-axis lookup on power and frequency is multiplied by
    /// five factors, and a GJB parts-count override follows. Any other method gives the fixed rate
    /// 0.36 × ScaleFactor. Six output ids are written, and the id-0 input multiplies the result.
    /// </summary>
    private static int CalculateAlternateFailureRate(int method, int partId, int count, int[] ids, Reading[] readings, int extraCount, int[] extraIds, Reading[] extraReadings, int outputCount, int[] outputIds, ref double failureRate, double[] outputValues)
    {
        int var_int_Case_cur_QualityLevel;
        int var_int_Case_cur_EEF;
        int var_int_Case_cur_Application;
        int var_int_Case_cur_MechanicalConstrucType;

        double var_double_Case_cur_Initial;
        double var_double_Case_cur_OperatingTemp;
        double var_double_Case_cur_ForwardPower;

        double var_Double_Case_cur_lambda_b = 0;
        double var_double_Case_cur_Pie_q;
        double var_double_Case_cur_Pie_E;
        double var_double_Case_cur_Pie_F;
        double var_double_Case_cur_Pie_lambda_I;
        double var_double_Case_cur_Pie_Com;

        int int_GetCalculationMethod;

        int_GetCalculationMethod = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 0);

        var_int_Case_cur_EEF = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 851);
        var_int_Case_cur_QualityLevel = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 763);

        var_int_Case_cur_Application = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 863);
        var_int_Case_cur_MechanicalConstrucType = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 856);

        var_double_Case_cur_ForwardPower = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 54);
        var_double_Case_cur_Initial = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 852);
        var_double_Case_cur_OperatingTemp = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 862);

        if (method == 0)
        {
            // Power below 0.1 is looked up at a fixed 0.09 and with 1 as the first argument
            // instead of 8. For example, 0.05 is read at 0.09, while 2 is read at 2. Frequency 852
            // is the second coordinate in both cases.
            if (var_double_Case_cur_ForwardPower < 0.1)
            {
                var_Double_Case_cur_lambda_b = LookupTable2D(1, ref CoefficientsA, 11, ref CoefficientsB, Matrices28, 0.09, var_double_Case_cur_Initial) * ScaleFactor;
            }
            else
            {
                var_Double_Case_cur_lambda_b = LookupTable2D(8, ref CoefficientsA, 11, ref CoefficientsB, Matrices28, var_double_Case_cur_ForwardPower, var_double_Case_cur_Initial) * ScaleFactor;
            }


            // Factor inputs are quality level 763, EEF 851, application 863, temperature 862 and
            // construction type 856. Unknown codes in the switch-based factors give 0.
            var_double_Case_cur_Pie_q = GetFactorB(var_int_Case_cur_QualityLevel);
            var_double_Case_cur_Pie_E = GetAlternateQualityFactor(var_int_Case_cur_EEF);
            var_double_Case_cur_Pie_F = GetCycleFactor2(var_int_Case_cur_Application);
            var_double_Case_cur_Pie_Com = GetTemperatureTableValue(var_double_Case_cur_OperatingTemp);
            var_double_Case_cur_Pie_lambda_I = GetContactFactor2(var_int_Case_cur_MechanicalConstrucType);

            SetValueForKey(outputCount, outputIds, outputValues, 227, var_Double_Case_cur_lambda_b);
            SetValueForKey(outputCount, outputIds, outputValues, 228, var_double_Case_cur_Pie_E);
            SetValueForKey(outputCount, outputIds, outputValues, 231, var_double_Case_cur_Pie_q);
            SetValueForKey(outputCount, outputIds, outputValues, 253, var_double_Case_cur_Pie_F);
            SetValueForKey(outputCount, outputIds, outputValues, 230, var_double_Case_cur_Pie_Com);
            SetValueForKey(outputCount, outputIds, outputValues, 256, var_double_Case_cur_Pie_lambda_I);

            failureRate = (var_Double_Case_cur_lambda_b *
                         var_double_Case_cur_Pie_q *
                         var_double_Case_cur_Pie_E *
                         var_double_Case_cur_Pie_F *
                         var_double_Case_cur_Pie_Com *
                         var_double_Case_cur_Pie_lambda_I *
                         int_GetCalculationMethod);

            // With the GJB parts-count flag, the rate is replaced by a table value keyed by quality level, times
            // the environment factor. The remaining outputs are set to 1.
            if (StartupManager.GetCurrentProject().ReportShowFooter)
            {
                // The base rate comes from the one-row power table, keyed by quality level. The
                // environment factor is read again so that it follows the flag's table.
                var_Double_Case_cur_lambda_b = GetPowerTableValue(var_int_Case_cur_QualityLevel) * ScaleFactor;
                var_double_Case_cur_Pie_E = GetAlternateQualityFactor(var_int_Case_cur_EEF);

                SetValueForKey(outputCount, outputIds, outputValues, 227, var_Double_Case_cur_lambda_b);
                SetValueForKey(outputCount, outputIds, outputValues, 228, var_double_Case_cur_Pie_E);
                SetValueForKey(outputCount, outputIds, outputValues, 231, 1);
                SetValueForKey(outputCount, outputIds, outputValues, 253, 1);
                SetValueForKey(outputCount, outputIds, outputValues, 230, 1);
                SetValueForKey(outputCount, outputIds, outputValues, 256, 1);

                failureRate = (var_Double_Case_cur_lambda_b *
                    var_double_Case_cur_Pie_E *
                    int_GetCalculationMethod
                    );
            }
          }
        else
        {
            // A non-zero method ignores every input except the id-0 multiplier, and all factor
            // outputs are 1.
            var_Double_Case_cur_lambda_b = 0.36 * ScaleFactor;

            SetValueForKey(outputCount, outputIds, outputValues, 227, var_Double_Case_cur_lambda_b);
            SetValueForKey(outputCount, outputIds, outputValues, 228, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 231, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 253, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 230, 1);
            SetValueForKey(outputCount, outputIds, outputValues, 256, 1);

            failureRate = var_Double_Case_cur_lambda_b * int_GetCalculationMethod;
        }

        return SuccessCode;
    }

    /// <summary>
    /// Looks up FactorTableB at the column that MapCodeToIndex gives for the quality-level code.
    /// </summary>
    private static double GetFactorB(int code)
    {
        return FactorTableB[MapCodeToIndex(code)];
    }

    /// <summary>
    /// Like GetQualityFactor2, except that code 1781 gives 0.5 instead of 0.4. With the GJB parts-count flag, codes
    /// 1777–1779 collapse to 0.1.
    /// </summary>
    private static double GetAlternateQualityFactor(int code)
    {
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            switch (code)
            {
                case 2229:
                    return 0.2;
                case 1777:
                    return 0.03;
                case 1778:
                    return 0.05;
                case 1779:
                    return 0.1;
                case 1781:
                    return 0.5;
                case 1782:
                    return 1;
                case 1783:
                    return 5;
                default:
                    return 0;
            }
        }
        if (code == 1777 || code == 1778 || code == 1779)
        {
            return 0.1;
        }
        if (code == 2229)
        {
            return 0.2;
        }
        if (code == 1781)
        {
            return 0.5;
        }
        if (code == 1782)
        {
            return 1;
        }
        if (code == 1783)
        {
            return 5;
        }
        return 0;
    }

    /// <summary>
    /// Application code 2023 gives 1 and 2024 gives 3. Any other code gives 0.
    /// </summary>
    private static double GetCycleFactor2(int code)
    {
        switch (code)
        {
            case 2023:
                return 1;
            case 2024:
                return 3;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Construction codes 2011, 2012 and 2013 give 1, 2 and 4. Any other code gives 0, which zeroes
    /// the detailed rate.
    /// </summary>
    private static double GetContactFactor2(int code)
    {
        switch (code)
        {
            case 2011:
                return 1;
            case 2012:
                return 2;
            case 2013:
                return 4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// A fresh one-element array (holding zero) and a first coordinate of 0 are passed, so the
    /// lookup varies with temperature alone along CoefficientCurves.
    /// </summary>
    private static double GetTemperatureTableValue(double temperature)
    {
         return LookupStructValue(1, new double[1], Indices11, CoefficientCurves, 0, temperature);
    }

    /// <summary>
    /// Without the GJB parts-count flag, no extra inputs are listed for this model. With it, all five are listed.
    /// </summary>
    private static List<int> GetAlternateParameterCodes(int count, int[] ids, Reading[] readings)
    {
        List<int> codes = new List<int>();

        if (GetFlagAsInt() == 1)
        {
            // When the flag is 1, the list comes from CollectMappedIds for model 241 with 0 as the
            // last argument, and the parts-count flag is not consulted.
            return CollectMappedIds(241, count, ids, 0);
        }

        if (StartupManager.GetCurrentProject().ReportShowFooter)
        {
            codes.Add(IndexOfValue(count, ids, 863));
            codes.Add(IndexOfValue(count, ids, 856));
            codes.Add(IndexOfValue(count, ids, 54));
            codes.Add(IndexOfValue(count, ids, 852));
            codes.Add(IndexOfValue(count, ids, 862));
        }

        return codes;
    }

    /// <summary>
    /// Upper limits only, with equal values passing: power up to 8, frequency up to 18, temperature
    /// up to 120. The checks are skipped when the GJB parts-count flag is set.
    /// </summary>
    private static int ValidateOperatingLimits2(int method, int partId, int count, int[] ids, Reading[] readings, int extraCount, int[] extraIds, Reading[] extraReadings, ref string message)
    {
        double var_double_Case_cur_ForwardPower;
        double var_double_Case_cur_Initial;
        double var_double_Case_cur_OperatingTemp;

        // All three inputs are read before the flag test, but they are compared only when the GJB
        // parts-count flag is clear.
        var_double_Case_cur_ForwardPower = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 54);
        var_double_Case_cur_Initial = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 852);
        var_double_Case_cur_OperatingTemp = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 862);

        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // Checks run in the order power, frequency, temperature, and stop at the first
            // failure. Negative values are not rejected.
            if (var_double_Case_cur_ForwardPower > 8)
            {
                message = "The Operating Power (W) must be <= 8.0 .";
                return ErrorCode;
            }

            if (var_double_Case_cur_Initial > 18)
            {
                message = "The Frequency (GHz) must be <= 18.0 .";
                return ErrorCode;
            }

            if (var_double_Case_cur_OperatingTemp > 120)
            {
                message = "The Tunnel Temperature must be <= 120.0 .";
                return ErrorCode;
            }
        }

        return SuccessCode;
    }

    /// <summary>
    /// The table has one row of 19 rates for the parts-count path of the second model, with the
    /// column from MapCodeToIndex on the quality-level code.
    /// </summary>
    private static double GetPowerTableValue(int code)
    {
        double[,] table = new double[,]
        {
            { 0.72,0.864,1.968,4.920,9.504,22.44,7.380,6.0  ,3.444,8.400,39.648,25.92,67.968,12.96 ,13.14 ,12.371,0.243,20.377,10.916}
        };

        return table[0, MapCodeToIndex(code)];
    }
    /// <summary>
    /// Unlike the two calculators above, there is no branch here on method or on the parts-count
    /// flag: one additive base rate is scaled, shifted by adjustment.Step and multiplied by five
    /// factors. Only GetFrequencyFactor2 inside changes with the flag. Six output ids are written.
    /// </summary>
    private static int CalculateOverallFailureRate(int method, int partId, int count, int[] ids, Reading[] readings, int extraCount, int[] extraIds, Reading[] extraReadings, int outputCount, int[] outputIds, ref double failureRate, double[] outputValues, ref Adjustment adjustment)
    {
        int var_int_Case_mic_TempProfile;
        int var_int_Case_mic_Environment;
        int var_int_Case_mic_Medium;
        int var_int_Case_mic_Application;
        int var_int_Case_mic_Package;
        int var_int_Case_mic_TypeOfPackage;
        int var_int_Case_mic_PackageOut;
        int var_int_Case_mic_PackageConsideration;
        int var_int_Case_mic_Mode;

        double var_double_Case_mic_OperatingPower;
        double var_double_Case_mic_Frequency;
        double var_double_Case_mic_OperatingVoltage;

        double var_Double_Case_am_lambda_p;
        double var_double_Case_mic_Pie_Q;
        double var_double_Case_mic_Pie_E;
        double var_double_Case_mic_Pie_PkgOut;
        double var_double_Case_mic_Pie_Medium;
        double var_double_Case_mic_PieMMode;

        int int_GetgenericPart;

        // As in the other calculators, the integer under id 0 is the last multiplier of the rate.
        int_GetgenericPart = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 0);


        var_int_Case_mic_Environment = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 896);
        var_int_Case_mic_Application = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 763);
        var_int_Case_mic_Medium = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 897);
        var_int_Case_mic_Package = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 798);
        var_int_Case_mic_TypeOfPackage = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 899);
        var_int_Case_mic_TempProfile = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 900);
        var_int_Case_mic_PackageOut = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 901);
        var_int_Case_mic_PackageConsideration = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 902);
        var_int_Case_mic_Mode = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 903);
        var_double_Case_mic_OperatingVoltage = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 904);
        var_double_Case_mic_OperatingPower = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 905);
        var_double_Case_mic_Frequency = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 898);

        // The raw integers of 900 and 901 act as counts here, not as table codes. Worked example:
        // frequency 10 with package 2100 gives 0.13, profile 4 adds 0.006, 2 outputs add 0.004 and
        // code 2104 adds 0.09, for a total of 0.23.
        var_Double_Case_am_lambda_p = var_double_Case_mic_Frequency * GetPackageFactor2(var_int_Case_mic_TypeOfPackage) + var_int_Case_mic_TempProfile * 0.0015 + var_int_Case_mic_PackageOut * 0.0020 + GetMountingFactor2(var_int_Case_mic_PackageConsideration);
        // adjustment.Step is added after scaling, so it must already be in scaled units.
        var_Double_Case_am_lambda_p = var_Double_Case_am_lambda_p * ScaleFactor + adjustment.Step;

        // Quality comes from 763 and environment from 896. The medium factor uses 897 to choose
        // between inputs 904 and 905. Package comes from 798 and mode from 903.
        var_double_Case_mic_Pie_Q = GetFactorC(var_int_Case_mic_Application);
        var_double_Case_mic_Pie_E = GetFrequencyFactor2(var_int_Case_mic_Environment);
        var_double_Case_mic_Pie_Medium = CalculateTemperatureFactor(var_int_Case_mic_Medium, var_double_Case_mic_OperatingVoltage, var_double_Case_mic_OperatingPower);
        var_double_Case_mic_Pie_PkgOut = GetSeriesFactor(var_int_Case_mic_Package);
        var_double_Case_mic_PieMMode = GetLoadFactor2(var_int_Case_mic_Mode);

        // These ids overlap those of the other two models, but 244 and 241 are written only by
        // this model.
        SetValueForKey(outputCount, outputIds, outputValues, 227, var_Double_Case_am_lambda_p);
        SetValueForKey(outputCount, outputIds, outputValues, 228, var_double_Case_mic_Pie_E);
        SetValueForKey(outputCount, outputIds, outputValues, 231, var_double_Case_mic_Pie_Q);
        SetValueForKey(outputCount, outputIds, outputValues, 230, var_double_Case_mic_Pie_Medium);
        SetValueForKey(outputCount, outputIds, outputValues, 244, var_double_Case_mic_Pie_PkgOut);
        SetValueForKey(outputCount, outputIds, outputValues, 241, var_double_Case_mic_PieMMode);

        // Every factor defaults to 0 for an unknown code, and the medium factor is 0 for mediums
        // other than 2098 and 2099, so any of these leaves a zero rate.
        failureRate = (var_Double_Case_am_lambda_p *
                    var_double_Case_mic_Pie_Q *
                    var_double_Case_mic_Pie_E *
                    var_double_Case_mic_Pie_Medium *
                    var_double_Case_mic_Pie_PkgOut *
                    var_double_Case_mic_PieMMode *
                    int_GetgenericPart);
        return SuccessCode;
    }
    /// <summary>
    /// Looks up FactorTableC at the column that MapCodeToIndex gives for the code read from id 763.
    /// </summary>
    private static double GetFactorC(int code)
    {
        return FactorTableC[MapCodeToIndex(code)];
    }
    /// <summary>
    /// The two modes differ only for code 2230, which gives 0.25 without the GJB parts-count flag and 0.2 with it.
    /// </summary>
    private static double GetFrequencyFactor2(int code)
    {
        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            switch (code)
            {
                case 2229:
                    return 0.2;
                case 2230:
                    return 0.25;
                case 1777:
                    return 0.08;
                case 1778:
                    return 0.13;
                case 1779:
                    return 0.18;
                case 1781:
                    return 0.5;
                case 1782:
                    return 1;
                case 1783:
                    return 5;
                default:
                    return 0;
            }
        }

        switch (code)
        {
            case 2229:
                return 0.2;
            case 2230:
                return 0.2;
            case 1777:
                return 0.08;
            case 1778:
                return 0.13;
            case 1779:
                return 0.18;
            case 1781:
                return 0.5;
            case 1782:
                return 1;
            case 1783:
                return 5;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Package-type code 2100 gives 0.013 and 2101 gives 0.016. Any other code gives 0, which
    /// removes the frequency term from the base rate.
    /// </summary>
    private static double GetPackageFactor2(int code)
    {
        switch (code)
        {
            case 2100:
                return 0.013;
            case 2101:
                return 0.016;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Codes 2102 and 2103 share 0.06, and 2104 gives 0.09. Other codes add nothing to the base
    /// rate.
    /// </summary>
    private static double GetMountingFactor2(int code)
    {
        switch (code)
        {
            case 2102:
                return 0.06;
            case 2103:
                return 0.06;
            case 2104:
                return 0.09;
            default:
                return 0;
        }
    }
    /// <summary>
    /// InterpolateNearest works over the whole OutputPinCurve0 or OutputPinCurve1 table, passing its row
    /// count as the length.
    /// </summary>
    private static double CalculateTemperatureFactor(int medium, double firstValue, double secondValue)
    {
        // Medium 2098 interpolates the first argument (input 904), and 2099 interpolates the
        // second (input 905). Any other medium gives 0.
        if (medium == 2098)
        {
            return InterpolateNearest(OutputPinCurve0.GetLength(0), ref OutputPinCurve0, firstValue);
        }
        else if (medium == 2099)
        {
            return InterpolateNearest(OutputPinCurve1.GetLength(0), ref OutputPinCurve1, secondValue);
        }

        return 0;
    }
    /// <summary>
    /// Package code 1864 gives 1, 1865 gives 3 and 1866 gives 10. Any other code gives 0.
    /// </summary>
    private static double GetSeriesFactor(int code)
    {
        switch (code)
        {
            case 1864:
                return 1;
            case 1865:
                return 3;
            case 1866:
                return 10;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Mode codes 2105 to 2109 give 1, 2.5, 1.2, 2 and 3. Any other code gives 0.
    /// </summary>
    private static double GetLoadFactor2(int code)
    {
        switch (code)
        {
            case 2105:
                return 1;
            case 2106:
                return 2.5;
            case 2107:
                return 1.2;
            case 2108:
                return 2;
            case 2109:
                return 3;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Returns one position: that of id 905 when the medium is 2098, and that of 904 for any other
    /// medium, including an unknown one.
    /// </summary>
    private static List<int> GetTemperatureParameterCodes(int count, int[] ids, Reading[] readings)
    {
        int var_int_Case_mic_Medium;

        List<int> codes = new List<int>();

        // Only the primary ids and readings are searched, because the extra count is 0 with null
        // arrays.
        var_int_Case_mic_Medium = FindIntValue(count, ids, readings, 0, null, null, 897);

        if (var_int_Case_mic_Medium == 2098)
        {
            codes.Add(IndexOfValue(count, ids, 905));
        }
        else
        {
            codes.Add(IndexOfValue(count, ids, 904));
        }

        return codes;
    }

    /// <summary>
    /// Without the GJB parts-count flag, the value is checked against the same table the factor is read from.
    /// Mediums other than 2098 and 2099 pass unchecked.
    /// </summary>
    private static int ValidateTemperatureLimits2(int method, int partId, int count, int[] ids, Reading[] readings, int extraCount, int[] extraIds, Reading[] extraReadings, ref string message)
    {
        int var_int_Case_mic_Medium;

        double var_double_Case_mic_OperatingPower;
        double var_double_Case_mic_Frequency;

        var_int_Case_mic_Medium = FindIntValue(count, ids, readings, extraCount, extraIds, extraReadings, 897);


        var_double_Case_mic_OperatingPower = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 904);

        var_double_Case_mic_Frequency = FindDoubleValue(count, ids, readings, extraCount, extraIds, extraReadings, 905);


        if (!StartupManager.GetCurrentProject().ReportShowFooter)
        {
            // The pairing matches CalculateTemperatureFactor: medium 2098 checks the 904 value
            // against OutputPinCurve0, and 2099 checks the 905 value against OutputPinCurve1. The
            // result of ValidateRangeFromTable is returned as it stands.
            if (var_int_Case_mic_Medium == 2098)
            {
                return ValidateRangeFromTable(OutputPinCurve0.GetLength(0), ref OutputPinCurve0, var_double_Case_mic_OperatingPower, "Die Temperature", message);
            }
            else if (var_int_Case_mic_Medium == 2099)
            {
                return ValidateRangeFromTable(OutputPinCurve1.GetLength(0), ref OutputPinCurve1, var_double_Case_mic_Frequency, "Max Internal Temperature", message);

            }
            return SuccessCode;
        }
        return SuccessCode;
    }
}
