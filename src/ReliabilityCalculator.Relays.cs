/*
 * Computes relay failure rates from coded part readings, and also runs a fixed-rate, a
 * voltage-and-spacing and a cycling-stress model. Validators check readings first; on a failing
 * rule they set message and return ErrorCode, otherwise SuccessCode. The parameter-id methods
 * return reading indices from IndexOfValue for the inputs each model needs. Calculators read
 * values with FindIntValue and FindDoubleValue, multiply factors from the small lookup helpers,
 * record each factor through SetValueForKey under numeric keys such as 227 and 228, and write the
 * product to failureRate. The project's ReportShowFooter flag switches many methods to other
 * tables or to a shorter formula, and GetFlagAsInt() returning 1 sends most validators to
 * ValidateHybridChild.
 */
using System;
using System.Collections.Generic;
internal partial class ReliabilityCalculator {
    /// <summary>
    /// Chooses one of four quality tables by ReportShowFooter and by whether style is 1848. Only
    /// the 1848 tables accept 1774 and 2210, and only the others accept 1776. Any unmatched code
    /// returns 0.0, which zeroes every rate it multiplies. The tables differ in two places: with
    /// the flag false, style 1848 gives quality 1774 the value 0.2 and the other styles give 1781
    /// the value 0.5; with the flag true those become 0.15 and 0.6.
    /// </summary>
    private static double GetQualityFactor(int style, int quality) {
        if (!StartupManager.GetCurrentProject().ReportShowFooter) {
            if (style == 1848) {
                switch (quality) {
                case 1774:
                    return 0.2;
                case 1777:
                    return 0.3;
                case 1781:
                    return 0.6;
                case 1782:
                    return 1.0;
                case 1783:
                    return 5.0;
                case 2210:
                    return 0.15;
                default:
                    return 0.0;
                }
            }
            // Any style other than 1848 lands here, including unknown style codes.
            switch (quality) {
            case 1776:
                return 0.15;
            case 1777:
                return 0.3;
            case 1781:
                return 0.5;
            case 1782:
                return 1.0;
            case 1783:
                return 5.0;
            default:
                return 0.0;
            }
        }
        if (style == 1848) {
            switch (quality) {
            case 1774:
                return 0.15;
            case 1777:
                return 0.3;
            case 1781:
                return 0.6;
            case 1782:
                return 1.0;
            case 1783:
                return 5.0;
            case 2210:
                return 0.15;
            default:
                return 0.0;
            }
        }
        switch (quality) {
        case 1776:
            return 0.15;
        case 1777:
            return 0.3;
        case 1781:
            return 0.6;
        case 1782:
            return 1.0;
        case 1783:
            return 5.0;
        default:
            return 0.0;
        }
    }
    private static double GetCodeFactor(int style, int code) {
        if (style == 1848) {
            // CodeFactors is indexed from code 1877, so code 1879 reads element 2. A code below
            // 1877 or past the array's end throws IndexOutOfRangeException.
            return ReliabilityCalculator.CodeFactors[code - 1877];
        }
        if (style == 1849) {
            return 1.0;
        }
        return 0.0;
    }
    /// <summary>
    /// For style 1848, values above 1.0 are divided by ten, so 25 gives 2.5. Values at or below 1.0
    /// give 0.1, which matches value / 10 at exactly 1.0, so the result has no jump there. Style
    /// 1849 gives a neutral 1.0 and any other style gives 0.0.
    /// </summary>
    private static double GetPowerFactor(int style, double value) {
        if (style == 1848) {
            if (value > 1.0) {
                return value / 10.0;
            }
            return 0.1;
        } else {
            if (style == 1849) {
                return 1.0;
            }
            return 0.0;
        }
    }
    /// <summary>
    /// Three bands: up to 1.0 gives 1.2, strictly between 1.0 and 10.0 gives 1.0, and 10.0 or more
    /// gives 2.0. NaN fails every comparison and also falls through to 2.0.
    /// </summary>
    private static double GetSwitchingFactor(double value) {
        if (value <= 1.0) {
            return 1.2;
        }
        if (value > 1.0 && value < 10.0) {
            return 1.0;
        }
        return 2.0;
    }
    /// <summary>
    /// The outer switch covers codes 1854–1863 and the inner one covers 2211–2214. Codes 1860, 1861
    /// and any unlisted code return 0.0.
    /// </summary>
    private static double GetEnvironmentFactor2(int application) {
        switch (application) {
        case 1854:
            return 0.94;
        case 1855:
            return 1.7;
        case 1856:
            return 0.96;
        case 1857:
            return 3.0;
        case 1858:
            return 3.6;
        case 1859:
            return 10.0;
        case 1860:
        case 1861:
            return 0.0;
        case 1862:
            return 0.4;
        case 1863:
            return 1.8;
        default:
            switch (application) {
            case 2211:
                return 0.84;
            case 2212:
                return 1.0;
            case 2213:
                return 3.0;
            case 2214:
                return 17.2;
            default:
                return 0.0;
            }
        }
    }
    /// <summary>
    /// Codes 1868–1875 each have their own factor. 2215 gives a neutral 1.0, and any other code
    /// gives 0.0.
    /// </summary>
    private static double GetLoadFactor(int relayType) {
        switch (relayType) {
        case 1868:
            return 3.0;
        case 1869:
            return 3.2;
        case 1870:
            return 5.0;
        case 1871:
            return 3.9;
        case 1872:
            return 3.5;
        case 1873:
            return 7.0;
        case 1874:
            return 2.4;
        case 1875:
            return 5.0;
        default:
            if (relayType != 2215) {
                return 0.0;
            }
            return 1.0;
        }
    }
    /// <summary>
    /// Style 1848 gets a neutral 1.0. Style 1849 reads TypeFactors from index 0 at type 1864, so
    /// type 1866 reads element 2, and out-of-range types throw. Other styles give 0.0.
    /// </summary>
    private static double GetCapacitanceFactor(int style, int type) {
        if (style == 1848) {
            return 1.0;
        }
        if (style == 1849) {
            return ReliabilityCalculator.TypeFactors[type - 1864];
        }
        return 0.0;
    }
    /// <summary>
    /// Same pattern as GetCapacitanceFactor. Only style 1849 reads a table, and PackageFactors is
    /// indexed from package code 1886.
    /// </summary>
    private static double GetPackageFactor(int style, int package) {
        if (style == 1848) {
            return 1.0;
        }
        if (style == 1849) {
            return ReliabilityCalculator.PackageFactors[package - 1886];
        }
        return 0.0;
    }
    /// <summary>
    /// For style 1849 the factor is count × 1.1^(count − 1). Count 1 gives 1.0, count 3 gives 3 ×
    /// 1.21 = 3.63, and count 0 gives 0.0.
    /// </summary>
    private static double GetCycleCountFactor(int style, int count) {
        if (style == 1848) {
            return 1.0;
        }
        if (style == 1849) {
            double cycles = (double)count;
            return cycles * Math.Pow(1.1, cycles - 1.0);
        }
        return 0.0;
    }
    /// <summary>
    /// Style 1848 gets a neutral 1.0 and unknown styles get 0.0. For style 1849 the result is a
    /// current factor from a two-dimensional curve lookup multiplied by a voltage factor.
    /// </summary>
    private static double GetCurrentStressFactor(int style, double operatingCurrent, double ratedCurrent, double maxCurrent, double maxVoltage, double actualVoltage) {
        if (style == 1848) {
            return 1.0;
        }
        if (style == 1849) {
            double operatingRatio = operatingCurrent / ratedCurrent;
            double maxRatio = maxCurrent / ratedCurrent;
            // Uses the same 13 and the same LoadCurveValues, Indices32 and LoadCurves data that
            // ValidateOperatingConditions passes to ValidateRangeWithSegment, so a reading that
            // passes validation falls on this curve. Example: operating 2 A, rated 4 A and max 3 A
            // give operatingRatio 0.5 and maxRatio 0.75.
            double currentFactor = ReliabilityCalculator.LookupStructValue(13, ReliabilityCalculator.LoadCurveValues, ReliabilityCalculator.Indices32, ReliabilityCalculator.LoadCurves, maxRatio, operatingRatio);
            double voltageRatio = actualVoltage / maxVoltage;
            double voltageFactor;
            // Voltage ratios up to 0.5 use a flat factor of 1.0, and only higher ratios are
            // interpolated. For example, 0.4 gives 1.0 without consulting RateTableCurve.
            if (voltageRatio <= 0.5) {
                voltageFactor = 1.0;
            } else {
                // Only ratios above 0.5 reach the curve. Example: 12 V actual against a 15 V
                // maximum gives a ratio of 0.8, which is looked up here.
                voltageFactor = ReliabilityCalculator.InterpolateNearest(4, ref ReliabilityCalculator.RateTableCurve, voltageRatio);
            }
            return currentFactor * voltageFactor;
        }
        return 0.0;
    }
    /// <summary>
    /// Returns indices of the readings the relay model needs for the part's style. Style is read
    /// with parentCount 0 and null parent arrays, so only the part's own readings count. With
    /// ReportShowFooter false, style 1848 keeps 798, 799, 802, 800, 801 and 947, style 1849 keeps
    /// 793, 797, 792, 794, 795, 5 and 796, and any other style keeps all thirteen, in the order
    /// tested.
    /// </summary>
    private static List<int> GetApplicableParameterIds(int count, int[] ids, Reading[] readings) {
        List<int> list = new List<int>();
        if (!StartupManager.GetCurrentProject().ReportShowFooter) {
            int style = ReliabilityCalculator.FindIntValue(count, ids, readings, 0, null, null, 790);
            if (style != 1848) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 793));
            }
            if (style != 1848) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 797));
            }
            if (style != 1849) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 798));
            }
            if (style != 1848) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 792));
            }
            if (style != 1848) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 794));
            }
            if (style != 1848) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 795));
            }
            if (style != 1849) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 799));
            }
            if (style != 1849) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 802));
            }
            if (style != 1848) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 5));
            }
            if (style != 1849) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 800));
            }
            if (style != 1849) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 801));
            }
            if (style != 1848) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 796));
            }
            if (style != 1849) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 947));
            }
        } else {
            // With ReportShowFooter true, style 1848 lists 797 only when its relay type is 1868,
            // and other styles list both 797 and 792. Every style then gets the fixed list below
            // in the order written.
            int style = ReliabilityCalculator.FindIntValue(count, ids, readings, 0, null, null, 790);
            if (style == 1848) {
                // Relay type is read only here, for style 1848, because only that style's choice
                // of 797 depends on it.
                int relayType = ReliabilityCalculator.FindIntValue(count, ids, readings, 0, null, null, 792);
                if (relayType == 1868) {
                    list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 797));
                }
            } else {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 797));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 792));
            }
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 798));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 795));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 793));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 794));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 795));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 799));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 802));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 5));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 368));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 800));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 801));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 796));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 369));
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 947));
        }
        return list;
    }
    /// <summary>
    /// Checks the relay readings before calculation. It stops at the first failing rule, with
    /// message describing it, and returns SuccessCode when no rule fails. Values are looked up with
    /// the parent counts, ids and readings passed along, unlike the parameter-id methods.
    /// </summary>
    private static int ValidateOperatingConditions(int mode, int partId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message) {
        // When the flag is 1, the result is always ErrorCode, and ValidateHybridChild supplies the
        // message.
        if (ReliabilityCalculator.GetFlagAsInt() == 1) {
            ReliabilityCalculator.ValidateHybridChild(partId, ref message);
            return ReliabilityCalculator.ErrorCode;
        }
        if (StartupManager.GetCurrentProject().ReportShowFooter) {
            int style = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 790);
            int application = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 797);
            int relayType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 792);
            int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 791);
            // For style 1848 with a relay type other than 1868, these seven application codes are
            // rejected. The applications that GetBaseFailureRate maps to a row (1854, 1855, 1858,
            // 1862 and 1863) are not in this list.
            if (style == 1848 && relayType != 1868 && (application == 2213 || application == 2211 || application == 1857 || application == 1856 || application == 2212 || application == 1859 || application == 2214)) {
                message = "Parts count: relay application not valid when electro-mechanical and the type is not dry reed.";
                return ReliabilityCalculator.ErrorCode;
            }
            // These quality rules match GetQualityFactor. Its 1848 tables have no entry for 1776,
            // and its other tables have none for 1774 or 2210, so those pairs would otherwise
            // yield a 0.0 factor.
            if (style == 1848) {
                if (quality == 1776) {
                    message = "Quality A1 is not valid for relay style electro-mechanical.";
                    return ReliabilityCalculator.ErrorCode;
                }
            } else {
                if (quality == 2210 || quality == 1774) {
                    message = "Qualities A1M or A1L are not valid for relay style solid-state.";
                    return ReliabilityCalculator.ErrorCode;
                }
            }
        } else {
            // With ReportShowFooter false, more readings are checked: current ratios per load
            // type, ambient range and, for style 1849, the curve and voltage limits.
            int style = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 790);
            int loadType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 793);
            int application = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 797);
            int relayType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 792);
            int ratedTemperature = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 794);
            int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 791);
            double operatingCurrent = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 368);
            double ratedCurrent = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 369);
            double maxCurrent = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 800);
            double actualVoltage = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 801);
            double maxVoltage = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 947);
            double ambient = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 5);
            // For style 1848, each load type caps operating/rated current: 1.0 for 1850, about 0.7
            // for 1851 and about 0.4 for 1852. Other load types have no cap. Example: 3 A on a 4 A
            // rating is 0.75, which rejects type 1851.
            if (style == 1848) {
                if (loadType == 1850) {
                    if (operatingCurrent / ratedCurrent > 1.0) {
                        message = "(Operating current)/(rated current) must be less than or equal to 1.0 for resistive load.";
                        return ReliabilityCalculator.ErrorCode;
                    }
                } else {
                    if (loadType == 1851) {
                        if (operatingCurrent / ratedCurrent > 0.699999988079071) {
                            message = "(Operating current)/(rated current) must be less than or equal to 0.7 for inductive load.";
                            return ReliabilityCalculator.ErrorCode;
                        }
                    } else {
                        if (loadType == 1852) {
                            if (operatingCurrent / ratedCurrent > 0.4000000059604645) {
                                message = "(Operating current)/(rated current) must be less than or equal to 0.4 for lamp load.";
                                return ReliabilityCalculator.ErrorCode;
                            }
                        }
                    }
                }
                // Rated temperature 1743 allows ambient 0–85 °C and every other rating allows
                // 0–125 °C. Both bounds are inclusive.
                if (ratedTemperature == 1743) {
                    if (ambient > 85.0 || ambient < 0.0) {
                        message = "Ambient temperature must be between 0 degC and 85 degC for this rated temperature.";
                        return ReliabilityCalculator.ErrorCode;
                    }
                } else {
                    if (ambient > 125.0 || ambient < 0.0) {
                        message = "Ambient temperature must be between 0 degC and 125 degC for this rated temperature.";
                        return ReliabilityCalculator.ErrorCode;
                    }
                }
                if (quality == 1776) {
                    message = "Quality A1 is not valid for relay style electro-mechanical.";
                    return ReliabilityCalculator.ErrorCode;
                }
            } else {
                // Styles other than 1848 and 1849 pass every check here.
                if (style == 1849) {
                    double maxRatio = maxCurrent / ratedCurrent;
                    double operatingRatio = operatingCurrent / ratedCurrent;
                    // The range check uses the same 13-point curve and the same ratios that
                    // GetCurrentStressFactor later looks up, so accepted readings stay inside that
                    // curve.
                    if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 13, ReliabilityCalculator.LoadCurveValues, ReliabilityCalculator.Indices32, ReliabilityCalculator.LoadCurves, maxRatio, operatingRatio, "(Actual max current)/(rated current)", "(Operating current)/(rated current)", ref message) == ReliabilityCalculator.ErrorCode) {
                        return ReliabilityCalculator.ErrorCode;
                    }
                    // Passing this check keeps the voltage ratio that GetCurrentStressFactor uses
                    // at 1.0 or below.
                    if (actualVoltage / maxVoltage > 1.0) {
                        message = "(Actual max output voltage)/(max output voltage) must be less than or equal to 1.0";
                        return ReliabilityCalculator.ErrorCode;
                    }
                    if (quality == 2210 || quality == 1774) {
                        message = "Qualities A1M or A1L are not valid for relay style solid-state.";
                        return ReliabilityCalculator.ErrorCode;
                    }
                }
            }
        }
        return ReliabilityCalculator.SuccessCode;
    }
    /// <summary>
    /// Returns the relay base failure rate. The row is chosen by style, relay type and application,
    /// and the column by MapCodeToIndex(environment). Style 1848 with relay type 1868 always uses
    /// row 2 whatever the application. Style 1849 always uses row 6. Unmatched styles or
    /// applications return 0.0.
    /// </summary>
    private static double GetBaseFailureRate(int environment, int style, int relayType, int application) {
        // Seven rows of 19 environment columns, rebuilt on every call. MapCodeToIndex must yield
        // 0–18, or the array access throws.
        double[,] array = new double[,] {
            {
                0.606,
                0.667,
                0.995,
                1.989,
                3.171,
                8.637,
                4.451,
                3.496,
                1.989,
                4.195,
                14.225,
                4.756,
                11.177,
                3.567,
                8.129,
                24.574,
                0.606,
                35.673,
                17.44
            },
            {
                1.097,
                1.206,
                1.799,
                3.597,
                5.735,
                13.122,
                7.195,
                6.322,
                3.597,
                7.586,
                25.726,
                8.602,
                20.213,
                6.451,
                14.701,
                44.443,
                1.097,
                64.514,
                31.54
            },
            {
                0.387,
                0.426,
                0.635,
                1.27,
                2.024,
                4.631,
                2.539,
                2.231,
                1.27,
                2.677,
                9.08,
                3.036,
                7.134,
                2.277,
                5.188,
                15.686,
                0.387,
                22.77,
                11.132
            },
            {
                0.774,
                0.852,
                1.27,
                2.539,
                4.048,
                9.263,
                5.079,
                4.462,
                2.539,
                5.355,
                18.16,
                6.072,
                14.268,
                4.554,
                10.377,
                31.372,
                0.774,
                45.539,
                22.264
            },
            {
                0.201,
                0.221,
                0.33,
                0.66,
                1.052,
                2.408,
                1.32,
                1.16,
                0.66,
                1.392,
                4.722,
                1.579,
                3.71,
                1.184,
                2.698,
                8.157,
                0.201,
                11.84,
                5.789
            },
            {
                1.486,
                1.635,
                2.438,
                4.875,
                7.772,
                17.784,
                9.751,
                8.568,
                4.875,
                10.281,
                34.867,
                11.658,
                27.395,
                8.744,
                19.924,
                60.233,
                1.486,
                87.436,
                42.746
            },
            {
                0.225,
                0.27,
                0.45,
                1.238,
                1.35,
                2.475,
                1.688,
                1.418,
                0.9,
                1.8,
                3.15,
                3.375,
                4.5,
                1.913,
                2.7,
                3.6,
                0.18,
                6.75,
                3.15
            }
        };
        if (style == 1848) {
            if (relayType == 1868) {
                return array[2, ReliabilityCalculator.MapCodeToIndex(environment)];
            }
            // These five application codes are the ones ValidateOperatingConditions does not
            // reject for style 1848. Each selects its own row.
            switch (application) {
            case 1854:
                return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1855:
                return array[1, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1858:
                return array[3, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1862:
                return array[4, ReliabilityCalculator.MapCodeToIndex(environment)];
            case 1863:
                return array[5, ReliabilityCalculator.MapCodeToIndex(environment)];
            default:
                return 0.0;
            }
        } else {
            if (style != 1849) {
                return 0.0;
            }
            return array[6, ReliabilityCalculator.MapCodeToIndex(environment)];
        }
    }
    /// <summary>
    /// Fixed-rate model: failureRate = baseRate × environment factor × quality factor × quantity.
    /// Quantity comes from reading 0, environment from 763 and quality from 873. Example:
    /// environment factor 2.0, quality 1782 (1.0) and quantity 3 give 0.27 × ScaleFactor × 6 = 1.62
    /// × ScaleFactor.
    /// </summary>
    private static int CalculateFixedRate(int mode, int partId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues) {
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 873);
        double baseRate = 0.27 * ReliabilityCalculator.ScaleFactor;
        double environmentFactor = ReliabilityCalculator.GetTemperatureFactor(environment);
        double qualityFactor = ReliabilityCalculator.GetStressRatioFactor(quality);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, baseRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, environmentFactor);
        failureRate = baseRate * environmentFactor * qualityFactor * (double)quantity;
        // With ReportShowFooter true, the base rate comes from the environment column of
        // GetBaseRateFactor and replaces the constant. The same result keys are overwritten, with
        // 231 set to 1.0, so the stored factors describe the formula actually used.
        if (StartupManager.GetCurrentProject().ReportShowFooter) {
            baseRate = ReliabilityCalculator.GetBaseRateFactor(environment) * ReliabilityCalculator.ScaleFactor;
            qualityFactor = ReliabilityCalculator.GetStressRatioFactor(quality);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, baseRate);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, 1.0);
            failureRate = baseRate * qualityFactor * (double)quantity;
        }
        // Mode 1 zeroes only the returned rate. The factors stored above stay in resultValues.
        if (mode == 1) {
            failureRate = 0.0;
        }
        return ReliabilityCalculator.SuccessCode;
    }
    /// <summary>
    /// Takes an environment code and reads TemperatureFactors at its mapped index.
    /// </summary>
    private static double GetTemperatureFactor(int environment) {
        return ReliabilityCalculator.TemperatureFactors[ReliabilityCalculator.MapCodeToIndex(environment)];
    }
    /// <summary>
    /// Quality 1779, 1780 and any unlisted code return 0.0, which zeroes the fixed-rate product.
    /// </summary>
    private static double GetStressRatioFactor(int quality) {
        switch (quality) {
        case 1777:
            return 0.13;
        case 1778:
            return 0.25;
        case 1779:
        case 1780:
            return 0.0;
        case 1781:
            return 0.5;
        case 1782:
            return 1.0;
        case 1783:
            return 4.0;
        default:
            return 0.0;
        }
    }
    /// <summary>
    /// A new empty list on each call: this model asks for no parameters.
    /// </summary>
    private static List<int> GetEmptyParameterIds(int count, int[] ids, Reading[] readings) {
        return new List<int>();
    }
    /// <summary>
    /// The only rule is the hybrid check. Apart from that branch, every input is accepted.
    /// </summary>
    private static int ValidateUnsupportedModel(int mode, int partId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message) {
        if (ReliabilityCalculator.GetFlagAsInt() == 1) {
            ReliabilityCalculator.ValidateHybridChild(partId, ref message);
            return ReliabilityCalculator.ErrorCode;
        }
        return ReliabilityCalculator.SuccessCode;
    }
    /// <summary>
    /// A single row of 19 environment values. Its first column, 0.27, equals the constant base rate
    /// in CalculateFixedRate.
    /// </summary>
    private static double GetBaseRateFactor(int environment) {
        double[,] array = new double[,] {
            {
                0.27,
                0.405,
                0.54,
                1.35,
                1.62,
                3.24,
                2.295,
                1.35,
                1.215,
                2.43,
                4.32,
                4.05,
                5.4,
                2.7,
                3.51,
                4.86,
                0.324,
                8.64,
                4.05
            }
        };
        return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
    }
    /// <summary>
    /// Voltage-and-spacing model. The base value is (E × |D| × 1e-6)^2.26 × scaleValue / 3.5, where
    /// E = appliedValue / (0.65 × spacing) and D combines the part, voltage and application factors
    /// with operatingValue × multiplier. failureRate is that base value × contact factor ×
    /// ScaleFactor × 1e6 × ratio factor × quantity.
    /// </summary>
    private static int CalculateVariableRate(int mode, int partId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues) {
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int application = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 931);
        int partType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 926);
        int voltageType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 927);
        int contactType = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 929);
        double operatingValue = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 54);
        double multiplier = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 831);
        double spacing;
        // Only contact type 2207 reads spacing from reading 925. Every other type uses the fixed
        // 0.2032.
        if (contactType == 2207) {
            spacing = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 925);
        } else {
            spacing = 0.2032;
        }
        double appliedValue = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 924);
        double scaleValue = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 928);
        double timeValue = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 930);
        double partFactor = ReliabilityCalculator.GetPartCountFactor(partType);
        double voltageFactor = ReliabilityCalculator.GetVoltageFactor2(voltageType);
        double applicationFactor = ReliabilityCalculator.GetApplicationFactor(application);
        double contactFactor = ReliabilityCalculator.GetContactFactor(contactType);
        double product = operatingValue * multiplier;
        // Example: appliedValue 100 with the default spacing gives 100 / (0.65 × 0.2032) = 100 /
        // 0.13208 ≈ 757.1.
        double fieldStrength = appliedValue / (0.65 * spacing);
        // Math.Abs keeps this term non-negative. Math.Pow with the fractional exponent 2.26
        // returns NaN for a negative base.
        double difference = Math.Abs(partFactor * applicationFactor - voltageFactor * (applicationFactor + product));
        double baseValue = Math.Pow(fieldStrength * difference * 1E-06, 2.26) * scaleValue / 3.5;
        // timeValue enters only this ratio, which selects the GetRatioFactor band. The stored
        // baseRate below does not include it.
        double ratio = baseValue * contactFactor * timeValue;
        double ratioFactor = ReliabilityCalculator.GetRatioFactor(ratio);
        double baseRate = baseValue * contactFactor * ReliabilityCalculator.ScaleFactor * 1000000.0;
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, baseRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 265, contactFactor);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 266, ratioFactor);
        // Mode 1 zeroes the returned rate after the three factors are stored under 227, 265 and
        // 266.
        failureRate = baseRate * ratioFactor * (double)quantity;
        if (mode == 1) {
            failureRate = 0.0;
        }
        return ReliabilityCalculator.SuccessCode;
    }
    /// <summary>
    /// Tenth-wide bands that include their upper bound, so 0.35 gives 0.31 and exactly 0.4 also
    /// gives 0.31. Anything above 0.9 gives 1.0. NaN fails every test and returns 0.0.
    /// </summary>
    private static double GetRatioFactor(double ratio) {
        if (ratio <= 0.1) {
            return 0.13;
        }
        if (ratio > 0.1 && ratio <= 0.2) {
            return 0.15;
        }
        if (ratio > 0.2 && ratio <= 0.3) {
            return 0.23;
        }
        if (ratio > 0.3 && ratio <= 0.4) {
            return 0.31;
        }
        if (ratio > 0.4 && ratio <= 0.5) {
            return 0.41;
        }
        if (ratio > 0.5 && ratio <= 0.6) {
            return 0.51;
        }
        if (ratio > 0.6 && ratio <= 0.7) {
            return 0.61;
        }
        if (ratio > 0.7 && ratio <= 0.8) {
            return 0.68;
        }
        if (ratio > 0.8 && ratio <= 0.9) {
            return 0.76;
        }
        if (ratio > 0.9) {
            return 1.0;
        }
        return 0.0;
    }
    /// <summary>
    /// Reads ApplicationFactors at MapCodeToIndex(application), so an index outside the array
    /// throws.
    /// </summary>
    private static double GetApplicationFactor(int application) {
        return ReliabilityCalculator.ApplicationFactors[ReliabilityCalculator.MapCodeToIndex(application)];
    }
    /// <summary>
    /// Unmatched contact types give 0.0, which zeroes both the base rate and the ratio in
    /// CalculateVariableRate.
    /// </summary>
    private static double GetContactFactor(int contactType) {
        switch (contactType) {
        case 2207:
            return 1.0;
        case 2208:
            return 0.3;
        case 2209:
            return 0.06;
        default:
            return 0.0;
        }
    }
    /// <summary>
    /// Only 2205 and 2206 have factors. Any other code gives 0.0, which leaves the part factor
    /// times the application factor as the difference term.
    /// </summary>
    private static double GetVoltageFactor2(int voltageType) {
        switch (voltageType) {
        case 2205:
            return 6.5;
        case 2206:
            return 5.5;
        default:
            return 0.0;
        }
    }
    /// <summary>
    /// Part codes 2175–2204 each map to a factor. An unmatched code gives 0.0 and drops the part
    /// term from the difference in CalculateVariableRate.
    /// </summary>
    private static double GetPartCountFactor(int partType) {
        switch (partType) {
        case 2175:
            return 15.0;
        case 2176:
            return 18.0;
        case 2177:
            return 20.0;
        case 2178:
            return 11.0;
        case 2179:
            return 13.0;
        case 2180:
            return 13.0;
        case 2181:
            return 24.0;
        case 2182:
            return 17.0;
        case 2183:
            return 23.5;
        case 2184:
            return 6.6;
        case 2185:
            return 4.6;
        case 2186:
            return 3.8;
        case 2187:
            return 4.5;
        case 2188:
            return 1.8;
        case 2189:
            return 12.0;
        case 2190:
            return 7.0;
        case 2191:
            return 5.0;
        case 2192:
            return 5.0;
        case 2193:
            return 1.0;
        case 2194:
            return 3.0;
        case 2195:
            return 1.0;
        case 2196:
            return 5.0;
        case 2197:
            return 8.0;
        case 2198:
            return 6.0;
        case 2199:
            return 7.0;
        case 2200:
            return 7.0;
        case 2201:
            return 6.0;
        case 2202:
            return 9.0;
        case 2203:
            return 7.0;
        case 2204:
            return 7.0;
        default:
            return 0.0;
        }
    }
    private static List<int> GetRequiredStressParameters(int count, int[] ids, Reading[] readings) {
        List<int> list = new List<int>();
        int contactType = ReliabilityCalculator.FindIntValue(count, ids, readings, 0, null, null, 929);
        // Reading 925 is listed for any contact type other than 2207.
        if (contactType != 2207) {
            list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 925));
        }
        return list;
    }
    /// <summary>
    /// The hybrid check is the only rule, and every other input is accepted.
    /// </summary>
    private static int ValidateUnsupportedStress(int mode, int partId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message) {
        if (ReliabilityCalculator.GetFlagAsInt() == 1) {
            ReliabilityCalculator.ValidateHybridChild(partId, ref message);
            return ReliabilityCalculator.ErrorCode;
        }
        return ReliabilityCalculator.SuccessCode;
    }
    /// <summary>
    /// Cycling-stress model. In mode 0 the base rate comes from a curve lookup on electrical stress
    /// and adjusted ambient, and is multiplied by six factors and the quantity. Each factor is
    /// stored under keys 227, 228, 231, 253, 255, 234 and 233. In any other mode only the constant
    /// 0.142 × ScaleFactor × quantity is used, so, unlike the other calculators, mode 1 still gives
    /// a nonzero rate.
    /// </summary>
    private static int CalculateCyclingRate(int mode, int partId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues) {
        int quantity = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 0);
        int quality = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 948);
        int environment = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 763);
        int powerRating = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 859);
        int mounting = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 861);
        int operating = ReliabilityCalculator.FindIntValue(count, ids, readings, parentCount, parentIds, parentReadings, 860);
        double currentRatio = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 370);
        double ambient = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 5);
        double operatingValue = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 54);
        double ts = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 869);
        double tm = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 870);
        double baseRate;
        if (mode == 0) {
            // Computed with the same arguments as in ValidateTemperatureRange, so the point looked
            // up here is the one that validation range-checked.
            double electricalStress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.SuccessCode, ts, tm, operatingValue, currentRatio);
            ambient = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.SuccessCode, ambient, tm);
            // The 10 and the StressCurveValues, Indices33 and StressLevelCurves data must stay in
            // step with ValidateTemperatureRange.
            baseRate = ReliabilityCalculator.LookupStructValue(10, ReliabilityCalculator.StressCurveValues, ReliabilityCalculator.Indices33, ReliabilityCalculator.StressLevelCurves, electricalStress, ambient) * ReliabilityCalculator.ScaleFactor;
            // The contact factor is keyed by the environment code, not by a contact reading.
            double contactFactor = ReliabilityCalculator.GetContactTypeFactor(environment);
            double qualityFactor = ReliabilityCalculator.GetCycleRateFactor(quality);
            double powerRatingFactor = ReliabilityCalculator.GetPowerRatingFactor2(powerRating);
            double currentFactor = ReliabilityCalculator.GetCurrentRatioFactor(currentRatio);
            double operatingFactor = ReliabilityCalculator.GetOperatingFactor(operating);
            double mountingFactor = ReliabilityCalculator.GetMountingFactor(mounting);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, baseRate);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, contactFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 253, powerRatingFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 255, currentFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, operatingFactor);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 233, mountingFactor);
            failureRate = baseRate * contactFactor * qualityFactor * powerRatingFactor * mountingFactor * currentFactor * operatingFactor * (double)quantity;
            // With ReportShowFooter true, the curve-based rate is replaced by the environment
            // column of GetOverloadFactor times the quality factor. The five other factor keys are
            // reset to 1.0 so the stored values match this shorter formula.
            if (StartupManager.GetCurrentProject().ReportShowFooter) {
                baseRate = ReliabilityCalculator.GetOverloadFactor(environment) * ReliabilityCalculator.ScaleFactor;
                qualityFactor = ReliabilityCalculator.GetCycleRateFactor(quality);
                ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, baseRate);
                ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
                ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 253, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 255, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, 1.0);
                ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 233, 1.0);
                failureRate = baseRate * qualityFactor * (double)quantity;
            }
        } else {
            // Outside mode 0 no readings besides quantity affect the rate, and every factor key is
            // recorded as a neutral 1.0.
            baseRate = 0.142 * ReliabilityCalculator.ScaleFactor;
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, baseRate);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 253, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 255, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, 1.0);
            ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 233, 1.0);
            failureRate = baseRate * (double)quantity;
        }
        return ReliabilityCalculator.SuccessCode;
    }
    /// <summary>
    /// Reads ContactFactors at the mapped environment index, so a code mapping outside the array
    /// throws.
    /// </summary>
    private static double GetContactTypeFactor(int environment) {
        return ReliabilityCalculator.ContactFactors[ReliabilityCalculator.MapCodeToIndex(environment)];
    }
    /// <summary>
    /// The two settings differ only for 1778 and 1779. With ReportShowFooter false they give 0.05
    /// and 0.1; with it true both give 0.1. Unmatched codes give 0.0 either way.
    /// </summary>
    private static double GetCycleRateFactor(int quality) {
        if (!StartupManager.GetCurrentProject().ReportShowFooter) {
            switch (quality) {
            case 1778:
                return 0.05;
            case 1779:
                return 0.1;
            case 2229:
                return 0.2;
            case 1781:
                return 0.5;
            case 1782:
                return 1.0;
            case 1783:
                return 5.0;
            default:
                return 0.0;
            }
        }
        if (quality == 1778 || quality == 1779) {
            return 0.1;
        }
        if (quality == 2229) {
            return 0.2;
        }
        if (quality == 1781) {
            return 0.5;
        }
        if (quality == 1782) {
            return 1.0;
        }
        if (quality == 1783) {
            return 5.0;
        }
        return 0.0;
    }
    /// <summary>
    /// Only 2018, 2019 and 2020 have factors. Any other code zeroes the mode-0 cycling rate.
    /// </summary>
    private static double GetPowerRatingFactor2(int powerRating) {
        switch (powerRating) {
        case 2018:
            return 1.0;
        case 2019:
            return 0.7;
        case 2020:
            return 3.3;
        default:
            return 0.0;
        }
    }
    /// <summary>
    /// Codes 1996–1998 and any unlisted code give 0.0, which zeroes the mode-0 cycling product.
    /// </summary>
    private static double GetOperatingFactor(int operating) {
        switch (operating) {
        case 1993:
            return 1.0;
        case 1994:
            return 0.7;
        case 1995:
            return 1.2;
        case 1996:
        case 1997:
        case 1998:
            return 0.0;
        case 1999:
            return 1.1;
        default:
            return 0.0;
        }
    }
    /// <summary>
    /// Bands include their upper bound. For example, 0.5 gives 0.8, 5.0 gives 1.5 and 30 gives 3.0.
    /// NaN fails every test and returns 0.0.
    /// </summary>
    private static double GetCurrentRatioFactor(double ratio) {
        if (ratio <= 0.5) {
            return 0.8;
        }
        if (ratio > 0.5 && ratio <= 1.0) {
            return 1.0;
        }
        if (ratio > 1.0 && ratio <= 5.0) {
            return 1.5;
        }
        if (ratio > 5.0 && ratio <= 20.0) {
            return 2.2;
        }
        if (ratio > 20.0 && ratio <= 50.0) {
            return 3.0;
        }
        if (ratio > 50.0 && ratio <= 200.0) {
            return 4.0;
        }
        if (ratio > 200.0) {
            return 5.5;
        }
        return 0.0;
    }
    /// <summary>
    /// Only 2021 and 2022 are recognised. Any other code gives 0.0.
    /// </summary>
    private static double GetMountingFactor(int mounting) {
        switch (mounting) {
        case 2021:
            return 0.38;
        case 2022:
            return 1.0;
        default:
            return 0.0;
        }
    }
    /// <summary>
    /// When the flag is 1, the list comes from CollectMappedIds with 240. Otherwise
    /// ReportShowFooter true returns these eight reading indices in order, and false returns an
    /// empty list.
    /// </summary>
    private static List<int> GetStressParameterIds(int count, int[] ids, Reading[] readings) {
        List<int> list = new List<int>();
        if (ReliabilityCalculator.GetFlagAsInt() != 1) {
            if (StartupManager.GetCurrentProject().ReportShowFooter) {
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 859));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 861));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 860));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 370));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 5));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 54));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 869));
                list.Add(ReliabilityCalculator.IndexOfValue(count, ids, 870));
            }
            return list;
        }
        return ReliabilityCalculator.CollectMappedIds(240, count, ids, 0);
    }
    /// <summary>
    /// Unlike the other validators, a flag value of 1 returns SuccessCode here without calling
    /// ValidateHybridChild. With ReportShowFooter true nothing is checked.
    /// </summary>
    private static int ValidateTemperatureRange(int mode, int partId, int count, int[] ids, Reading[] readings, int parentCount, int[] parentIds, Reading[] parentReadings, ref string message) {
        if (ReliabilityCalculator.GetFlagAsInt() == 1) {
            return ReliabilityCalculator.SuccessCode;
        }
        if (!StartupManager.GetCurrentProject().ReportShowFooter) {
            double currentRatio = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 370);
            double ambient = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 5);
            double operatingValue = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 54);
            double ts = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 869);
            double tm = ReliabilityCalculator.FindDoubleValue(count, ids, readings, parentCount, parentIds, parentReadings, 870);
            // Equal Ts and Tm pass this check. Only Ts greater than Tm is rejected.
            if (ts > tm) {
                message = "Ts must be less than Tm.";
                return ReliabilityCalculator.ErrorCode;
            }
            double electricalStress = ReliabilityCalculator.ComputeWeightedFraction(ReliabilityCalculator.SuccessCode, ts, tm, operatingValue, currentRatio);
            ambient = ReliabilityCalculator.AdjustByThreshold(ReliabilityCalculator.SuccessCode, ambient, tm);
            // The value 10 and the StressCurveValues, Indices33 and StressLevelCurves data must match
            // the LookupStructValue call in CalculateCyclingRate so that validation and lookup
            // cover the same curve.
            if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.StressCurveValues, ReliabilityCalculator.Indices33, ReliabilityCalculator.StressLevelCurves, electricalStress, ambient, "Electrical stress (S)", "Temperature (degC)", ref message) == ReliabilityCalculator.ErrorCode) {
                return ReliabilityCalculator.ErrorCode;
            }
        }
        return ReliabilityCalculator.SuccessCode;
    }
    /// <summary>
    /// A single row of 19 environment values, used as the base rate of the cycling model when
    /// ReportShowFooter is true. MapCodeToIndex must yield 0–18, or the array access throws.
    /// </summary>
    private static double GetOverloadFactor(int environment) {
        double[,] array = new double[,] {
            {
                0.284,
                0.341,
                0.632,
                1.581,
                2.051,
                4.344,
                2.371,
                1.669,
                1.107,
                2.337,
                6.239,
                5.594,
                10.696,
                2.797,
                5.348,
                6.34,
                0.17,
                10.442,
                5.594
            }
        };
        return array[0, ReliabilityCalculator.MapCodeToIndex(environment)];
    }
}
