internal partial class ReliabilityCalculator {
    /// <summary>
    /// Returns a multiplier chosen by the style code and the numeric value. Each style has its own
    /// ascending list of band limits. A band covers values above the previous limit and up to and
    /// including its own limit, and the first band that matches returns. Values above the last
    /// limit get the largest multiplier of that style. Zero and negative values fall into the first
    /// band. NaN fails every comparison and so also gets the largest multiplier. Style 2218 always
    /// gives 1, and any style not listed gives 0.
    /// </summary>
    private static double GetValueFactor(int style, double value) {
        // The limits are single-precision constants widened to double, so they sit slightly off
        // round numbers. For example, a value of exactly 0.00047 is above 0.00046999999904073775
        // and returns 0.75, not 0.5. Worked case for this style: 0.05 fails the first two limits,
        // passes the 0.068 limit, and returns 1.
        if (style == 1809) {
            if (value <= 0.00046999999904073775) {
                return 0.5;
            }
            if (value > 0.00046999999904073775 && value <= 0.009999999776482582) {
                return 0.75;
            }
            if (value > 0.009999999776482582 && value <= 0.06800000369548798) {
                return 1d;
            }
            if (value > 0.06800000369548798 && value <= 0.33000001311302185) {
                return 1.3;
            }
            if (value > 0.33000001311302185 && value <= 1.5) {
                return 1.6;
            }
            if (value > 1.5 && value <= 4.699999809265137) {
                return 1.9;
            }
            if (value > 4.699999809265137 && value <= 10d) {
                return 2.2;
            }
            // Any value above 10 for this style ends here.
            return 2.4;
        }
        if (style == 1810) {
            // This style uses the same multiplier steps, 0.5 to 2.4, as style 1809, but its limits
            // are shifted lower.
            if (value <= 9.999999747378752e-06) {
                return 0.5;
            }
            if (value > 9.999999747378752e-06 && value <= 0.00046999999904073775) {
                return 0.75;
            }
            if (value > 0.00046999999904073775 && value <= 0.004699999932199717) {
                return 1d;
            }
            if (value > 0.004699999932199717 && value <= 0.04699999839067459) {
                return 1.3;
            }
            if (value > 0.04699999839067459 && value <= 0.2199999988079071) {
                return 1.6;
            }
            if (value > 0.2199999988079071 && value <= 1d) {
                return 1.9;
            }
            if (value > 1d && value <= 3.299999952316284) {
                return 2.2;
            }
            return 2.4;
        }
        if (style == 1811) {
            // This style has the smallest limits of the table. Anything above 0.0056 reaches the
            // top multiplier of 2.4.
            if (value <= 3.5999998999614036e-06) {
                return 0.5;
            }
            if (value > 3.5999998999614036e-06 && value <= 2.700000004551839e-05) {
                return 0.75;
            }
            if (value > 2.700000004551839e-05 && value <= 0.00011000000085914508) {
                return 1d;
            }
            if (value > 0.00011000000085914508 && value <= 0.0004299999854993075) {
                return 1.3;
            }
            if (value > 0.0004299999854993075 && value <= 0.0012000000569969416) {
                return 1.6;
            }
            if (value > 0.0012000000569969416 && value <= 0.0027000000700354576) {
                return 1.9;
            }
            if (value > 0.0027000000700354576 && value <= 0.00559999980032444) {
                return 2.2;
            }
            return 2.4;
        }
        if (style == 1812) {
            // This style has ten bands instead of eight, running from 0.4 up to a top multiplier
            // of 3 above 0.062.
            if (value <= 9.999999747378752e-06) {
                return 0.4;
            }
            if (value > 9.999999747378752e-06 && value <= 0.0001500000071246177) {
                return 0.7;
            }
            if (value > 0.0001500000071246177 && value <= 0.000750000006519258) {
                return 1d;
            }
            if (value > 0.000750000006519258 && value <= 0.002199999988079071) {
                return 1.3;
            }
            if (value > 0.002199999988079071 && value <= 0.00559999980032444) {
                return 1.6;
            }
            if (value > 0.00559999980032444 && value <= 0.010999999940395355) {
                return 1.9;
            }
            if (value > 0.010999999940395355 && value <= 0.02199999988079071) {
                return 2.2;
            }
            if (value > 0.02199999988079071 && value <= 0.039000000804662704) {
                return 2.5;
            }
            if (value > 0.039000000804662704 && value <= 0.06199999898672104) {
                return 2.8;
            }
            // This line is reached for values above 0.062 and for NaN.
            return 3d;
        }
        if (style == 1814) {
            if (value <= 7.499999810534064e-06) {
                return 0.5;
            }
            if (value > 7.499999810534064e-06 && value <= 9.100000170292333e-05) {
                return 0.75;
            }
            if (value > 9.100000170292333e-05 && value <= 0.00046999999904073775) {
                return 1d;
            }
            if (value > 0.00046999999904073775 && value <= 0.0020000000949949026) {
                return 1.3;
            }
            if (value > 0.0020000000949949026 && value <= 0.006200000178068876) {
                return 1.6;
            }
            if (value > 0.006200000178068876 && value <= 0.01600000075995922) {
                return 1.9;
            }
            if (value > 0.01600000075995922 && value <= 0.039000000804662704) {
                return 2.2;
            }
            return 2.4;
        }
        // Styles 1813 and 2217 share the limits from 0.00024 up to 1.8. Style 2217 adds a lower
        // limit at 0.00005 and uses finer multipliers (0.51 to 2.2).
        if (style == 1813) {
            if (value <= 0.00023999999393709004) {
                return 0.5;
            }
            if (value > 0.00023999999393709004 && value <= 0.0032999999821186066) {
                return 0.75;
            }
            if (value > 0.0032999999821186066 && value <= 0.01600000075995922) {
                return 1d;
            }
            if (value > 0.01600000075995922 && value <= 0.0820000022649765) {
                return 1.3;
            }
            if (value > 0.0820000022649765 && value <= 0.27000001072883606) {
                return 1.6;
            }
            if (value > 0.27000001072883606 && value <= 0.75) {
                return 1.9;
            }
            if (value > 0.75 && value <= 1.7999999523162842) {
                return 2.2;
            }
            return 2.4;
        }
        if (style == 2217) {
            // This style has nine bands. The multiplier reaches 1 for values up to 0.016 and tops
            // out at 2.2 above 1.8.
            if (value <= 4.999999873689376e-05) {
                return 0.51;
            }
            if (value > 4.999999873689376e-05 && value <= 0.00023999999393709004) {
                return 0.62;
            }
            if (value > 0.00023999999393709004 && value <= 0.0032999999821186066) {
                return 0.85;
            }
            if (value > 0.0032999999821186066 && value <= 0.01600000075995922) {
                return 1d;
            }
            if (value > 0.01600000075995922 && value <= 0.0820000022649765) {
                return 1.24;
            }
            if (value > 0.0820000022649765 && value <= 0.27000001072883606) {
                return 1.44;
            }
            if (value > 0.27000001072883606 && value <= 0.75) {
                return 1.62;
            }
            if (value > 0.75 && value <= 1.7999999523162842) {
                return 1.8;
            }
            return 2.2;
        }
        if (style == 1815) {
            // This style's limits are in whole numbers up to 500. A value of 300, for example,
            // passes the 220 limit, falls within 500, and returns 2.2.
            if (value <= 0.4699999988079071) {
                return 0.5;
            }
            if (value > 0.4699999988079071 && value <= 3.299999952316284) {
                return 0.75;
            }
            if (value > 3.299999952316284 && value <= 15d) {
                return 1d;
            }
            if (value > 15d && value <= 47d) {
                return 1.3;
            }
            if (value > 47d && value <= 100d) {
                return 1.6;
            }
            if (value > 100d && value <= 220d) {
                return 1.9;
            }
            if (value > 220d && value <= 500d) {
                return 2.2;
            }
            return 2.6;
        }
        if (style == 1816) {
            // This style has only four bands: up to 0.22, up to 100, up to 1000, and above 1000.
            if (value <= 0.2199999988079071) {
                return 0.75;
            }
            if (value > 0.2199999988079071 && value <= 100d) {
                return 1d;
            }
            if (value > 100d && value <= 1000d) {
                return 1.3;
            }
            return 1.6;
        }
        if (style == 1817) {
            // This style has ten bands with limits from 1 to 20000, the widest range in the table.
            // A value of 5000 returns 2.2.
            if (value <= 1d) {
                return 0.4;
            }
            if (value > 1d && value <= 20d) {
                return 0.7;
            }
            if (value > 20d && value <= 100d) {
                return 1d;
            }
            if (value > 100d && value <= 470d) {
                return 1.3;
            }
            if (value > 470d && value <= 1500d) {
                return 1.6;
            }
            if (value > 1500d && value <= 3000d) {
                return 1.9;
            }
            if (value > 3000d && value <= 6800d) {
                return 2.2;
            }
            if (value > 6800d && value <= 10000d) {
                return 2.5;
            }
            if (value > 10000d && value <= 20000d) {
                return 2.8;
            }
            return 3d;
        }
        // For this style the value has no effect.
        if (style == 2218) {
            return 1d;
        }
        // Any style code not matched above gives a zero multiplier.
        return 0d;
    }
    /// <summary>
    /// Returns a multiplier picked by the mounting code. Only styles 1809 and 1810 depend on
    /// mounting. Every other style returns 1 before the mounting code is read.
    /// </summary>
    private static double GetMountingFactor(int style, int mounting) {
        if (style != 1809 && style != 1810) {
            return 1d;
        }
        // For styles 1809 and 1810 the three known mounting codes give 0.3, 1 and 1.3. Any other
        // mounting code falls through to 0.
        if (mounting == 1818) {
            return 0.3;
        }
        if (mounting == 1819) {
            return 1d;
        }
        if (mounting == 1820) {
            return 1.3;
        }
        return 0d;
    }
    /// <summary>
    /// Returns a multiplier picked by the surge code, but only for style 1815. Codes 1821 to 1828
    /// map to factors that fall steadily from 1 down to 0.07. An unrecognised code for that style
    /// gives 0. All other styles get 1 whatever the surge code.
    /// </summary>
    private static double GetSurgeFactor(int style, int surge) {
        if (style == 1815) {
            if (surge == 1821) {
                return 1d;
            }
            if (surge == 1822) {
                return 0.8;
            }
            if (surge == 1823) {
                return 0.6;
            }
            if (surge == 1824) {
                return 0.4;
            }
            if (surge == 1825) {
                return 0.3;
            }
            if (surge == 1826) {
                return 0.2;
            }
            if (surge == 1827) {
                return 0.1;
            }
            if (surge == 1828) {
                return 0.07;
            }
            return 0d;
        }
        return 1d;
    }
    /// <summary>
    /// Returns a multiplier picked by the construction code. The switch runs first, so styles 1811,
    /// 1816 and 2218 get 1 and never reach the zero fallback.
    /// </summary>
    private static double GetStyleFactor(int style, int construction) {
        switch (style) {
        case 1811:
        case 1816:
        case 2218:
            return 1d;
        }
        // For the remaining styles, construction 2224 gives 1. Construction 2223 gives 1.5 for
        // styles 1814, 1813 and 2217 and 1.2 for the rest. Any other construction code gives 0.
        if (construction == 2224) {
            return 1d;
        }
        if (construction == 2223) {
            if (style == 1814 || style == 1813 || style == 2217) {
                return 1.5;
            }
            return 1.2;
        }
        return 0d;
    }
    /// <summary>
    /// Builds a list of positions within keys, found by IndexOfValue, for a chosen set of input
    /// ids. The style is read from this object's own readings only, because the parent arguments
    /// are passed as 0 and null. Which ids are listed depends on the style and on two project
    /// flags. When GetFlagAsInt returns 1, the work is handed to CollectMappedIds instead.
    /// </summary>
    private static System.Collections.Generic.List<int> GetValidationCodes(int count, int[] keys, Reading[] readings) {
        int style;
        System.Collections.Generic.List<int> codes = new System.Collections.Generic.List<int>();
        style = FindIntValue(count, keys, readings, 0, null, null, 777);
        if (GetFlagAsInt() != 1) {
            // In this branch each id is listed only for styles whose checks do not read it. For
            // example, 778 is left out only for 1809 and 1810, the styles whose temperature window
            // in ValidateAmbient uses it. Likewise 779 is left out only for 1812, and 780 only for
            // 1813 and 2217.
            if (!StartupManager.GetCurrentProject().ReportShowFooter) {
                if (style != 1809 && style != 1810) {
                    codes.Add(IndexOfValue(count, keys, 778));
                }
                if (style != 1812) {
                    codes.Add(IndexOfValue(count, keys, 779));
                }
                switch (style) {
                case 1813:
                    break;
                case 2217:
                    break;
                default:
                    codes.Add(IndexOfValue(count, keys, 780));
                    break;
                }
                if (style != 1815) {
                    codes.Add(IndexOfValue(count, keys, 781));
                }
                if (style != 1809 && style != 1810) {
                    codes.Add(IndexOfValue(count, keys, 782));
                }
                if (style != 2218) {
                    codes.Add(IndexOfValue(count, keys, 936));
                }
                if (style != 1809 && style != 1810) {
                    codes.Add(IndexOfValue(count, keys, 776));
                }
                // Worked case for style 1812 in this branch. The list holds the positions of 778,
                // 780, 781, 782, 936, 776, 937, 939, 940 and 941, ten entries in all. It skips 779
                // and 938, and the style-2218 block adds nothing.
                switch (style) {
                case 1811:
                    break;
                case 2217:
                    break;
                default:
                    codes.Add(IndexOfValue(count, keys, 937));
                    break;
                }
                if (style != 1812 && style != 1814 && style != 1813 && style != 1815 && style != 1816) {
                    codes.Add(IndexOfValue(count, keys, 938));
                }
                if (style != 1817) {
                    codes.Add(IndexOfValue(count, keys, 939));
                }
                if (style != 2218) {
                    codes.Add(IndexOfValue(count, keys, 940));
                }
                // Id 941 is listed only for styles 1811, 1812, 1816 and 2218, and for unrecognised
                // style codes.
                if (style != 1809 && style != 1810 && style != 1814 && style != 1813 && style != 2217 && style != 1817 && style != 1815) {
                    codes.Add(IndexOfValue(count, keys, 941));
                }
                // Style 2218 also gets the ambient-temperature and voltage ids. It is the style
                // for which ValidateAmbient skips the voltage-ratio check.
                if (style == 2218) {
                    codes.Add(IndexOfValue(count, keys, 5));
                    codes.Add(IndexOfValue(count, keys, 367));
                    codes.Add(IndexOfValue(count, keys, 366));
                    codes.Add(IndexOfValue(count, keys, 775));
                }
            } else {
                // When the GJB parts-count flag is set the temperature and voltage inputs are always listed
                // whatever the style; only the later style tests still vary.
                codes.Add(IndexOfValue(count, keys, 778));
                codes.Add(IndexOfValue(count, keys, 779));
                codes.Add(IndexOfValue(count, keys, 780));
                codes.Add(IndexOfValue(count, keys, 778));
                codes.Add(IndexOfValue(count, keys, 781));
                codes.Add(IndexOfValue(count, keys, 782));
                codes.Add(IndexOfValue(count, keys, 5));
                codes.Add(IndexOfValue(count, keys, 367));
                codes.Add(IndexOfValue(count, keys, 366));
                codes.Add(IndexOfValue(count, keys, 775));
                codes.Add(IndexOfValue(count, keys, 941));
                // From here on, the style tests are the same as the matching tests in the branch
                // above.
                if (style != 2218) {
                    codes.Add(IndexOfValue(count, keys, 936));
                }
                if (style != 1809 && style != 1810) {
                    codes.Add(IndexOfValue(count, keys, 776));
                }
                switch (style) {
                case 1811:
                    break;
                case 2217:
                    break;
                default:
                    codes.Add(IndexOfValue(count, keys, 937));
                    break;
                }
                if (style != 1812 && style != 1814 && style != 1813 && style != 1815 && style != 1816) {
                    codes.Add(IndexOfValue(count, keys, 938));
                }
                if (style != 1817) {
                    codes.Add(IndexOfValue(count, keys, 939));
                }
                if (style != 2218) {
                    codes.Add(IndexOfValue(count, keys, 940));
                }
            }
            return codes;
        }
        // When GetFlagAsInt returns 1, the list comes from CollectMappedIds, given 220 and the
        // style id 777.
        return CollectMappedIds(220, count, keys, 777);
    }
    /// <summary>
    /// Checks the ambient temperature and the voltage ratio against limits that depend on the
    /// style. Each value is looked up with FindIntValue or FindDoubleValue, which are given both
    /// this object's readings and its parent's. On failure, message is set and ErrorCode is
    /// returned; otherwise SuccessCode is returned. The checks run in a fixed order: the style-2218
    /// environment check, then the temperature window, then the voltage ratio. So only the first
    /// failure is reported.
    /// </summary>
    private static int ValidateAmbient(int flag, int objectType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message) {
        int style = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 777);
        FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 776);
        int environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        int temperatureClass = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 778);
        int climaticClass = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 779);
        int temperatureRating = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 780);
        FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 775);
        double ambient = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double minimum, maximum;
        double operatingVoltage = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 366);
        double ratedVoltage = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 367);
        if (GetFlagAsInt() != 1) {
            // The ratio is computed before any branch, because both the curve check for style 1815
            // and the final range check use it. For example, operating 25 V over rated 50 V gives
            // 0.5, which passes, while 60 over 50 gives 1.2, which fails.
            double voltageRatio = operatingVoltage / ratedVoltage;
            if (style == 2218) {
                // Style 2218 is rejected for environment codes 1761, 1762 and 1764 whatever the
                // other project flags are. This check runs before the ReportShowFooter test.
                if (environment == 1761 || environment == 1762 || environment == 1764) {
                    message = "This environment is not valid for the adjustable capacitor style.";
                    return ErrorCode;
                }
            }
            // When ReportShowFooter is true, the temperature and voltage-ratio checks are skipped
            // and the method succeeds.
            if (!StartupManager.GetCurrentProject().ReportShowFooter) {
                // The default window is 0 to 85 degC. It applies to styles not named below, and
                // also to named styles whose class or rating code matches none of the tested
                // values.
                minimum = 0d;
                maximum = 85d;
                if (style == 1809 || style == 1810) {
                    if (temperatureClass == 1741) {
                        minimum = 0d;
                        maximum = 65d;
                    } else if (temperatureClass == 1743) {
                        minimum = 0d;
                        maximum = 85d;
                    } else if (temperatureClass == 1744) {
                        minimum = 0d;
                        maximum = 100d;
                    }
                } else if (style == 1812) {
                    if (climaticClass == 1742) {
                        minimum = 0d;
                        maximum = 70d;
                    } else if (climaticClass == 1743) {
                        minimum = 0d;
                        maximum = 85d;
                    }
                } else if (style == 1813 || style == 2217) {
                    if (temperatureRating == 1743) {
                        minimum = 0d;
                        maximum = 85d;
                    } else if (temperatureRating == 1745) {
                        minimum = 0d;
                        maximum = 125d;
                    }
                } else if (style == 1815) {
                    // Style 1815 has a wide fixed window, but it must first lie inside the curve
                    // region checked by ValidateRangeWithSegment. That region uses the voltage
                    // ratio as one coordinate and the ambient temperature as the other. On failure
                    // the message comes from that call, and the method returns at once.
                    minimum = 0d;
                    maximum = 999d;
                    if (ValidateRangeWithSegment(0d, 10, AmbientCurveValues, AmbientCurveDimensions, AmbientCurves, voltageRatio, ambient, "(Operating voltage)/(rated voltage)", "Ambient Temperature", ref message) == ErrorCode) {
                        return ErrorCode;
                    }
                } else if (style == 2218) {
                    // Style 2218 gets the widest window, from -273 to 999 degC, and is exempt from
                    // the voltage-ratio test below.
                    minimum = -273d;
                    maximum = 999d;
                }
                // Both window limits are inclusive, so 85 passes the default window and 85.1 fails
                // it. A NaN ambient fails the upper test and is reported as out of range.
                if (!(ambient < minimum) && ambient <= maximum) {
                    if (style != 2218 && (voltageRatio < 0d || voltageRatio > 1d)) {
                        message = "(Operating voltage)/(rated voltage) must be between 0.0 and 1.0";
                        return ErrorCode;
                    }
                } else {
                    // string.Concat formats the two double limits. For the 1741 class this gives
                    // "The ambient temperature must be between 0 degC and 65 degC."
                    message = string.Concat(new object[] { "The ambient temperature must be between ", minimum, " degC and ", maximum, " degC." });
                    return ErrorCode;
                }
            }
            return SuccessCode;
        }
        // When GetFlagAsInt returns 1, no temperature or voltage checks run here. Only style 2218
        // is rejected, with its own message.
        if (style == 2218) {
            message = "Capacitor adjustable style is not allowed as the child of a hybrid.";
            return ErrorCode;
        }
        return SuccessCode;
    }
    /// <summary>
    /// Looks up a base rate in a 12-row table. The row is chosen by the style code, and for style
    /// 2218 also by the variant code. The column is MapCodeToIndex(environment), and each row has
    /// 19 columns. The table is built anew on every call. An unknown style, or style 2218 with an
    /// unknown variant, returns 0.
    /// </summary>
    private static double GetBaseRate(int environment, int style, int variant) {
        // Rows 9 to 11 are used only by style 2218. Their last three columns are 0, so those three
        // environment columns yield a zero base rate for that style.
        double[,] table = new double[,]{{0.0092, 0.0101, 0.0243, 0.0486, 0.0653, 0.1534, 0.0709, 0.049, 0.0284, 0.0621, 0.2964, 0.1088, 0.5412, 0.0816, 0.2577, 0.2039, 0.0092, 0.4214, 0.2039}, {0.0059, 0.0071, 0.0167, 0.025, 0.0635, 0.1111, 0.0492, 0.0325, 0.0176, 0.0429, 0.2304, 0.0852, 0.468, 0.058, 0.2198, 0.1813, 0.0059, 0.3083, 0.1451}, {0.0061, 0.0073, 0.0175, 0.0243, 0.0626, 0.1037, 0.0447, 0.0343, 0.0185, 0.0454, 0.2244, 0.0802, 0.3149, 0.0626, 0.2362, 0.1369, 0.0061, 0.2151, 0.0978}, {0.0077, 0.0092, 0.025, 0.0426, 0.0759, 0.1462, 0.0728, 0.0485, 0.0239, 0.057, 0.2667, 0.1105, 0.3138, 0.0561, 0.1961, 0.1732, 0.0077, 0.2804, 0.1319}, {0.0081, 0.0098, 0.0234, 0.0385, 0.0445, 0.0717, 0.0586, 0.0416, 0.0243, 0.0484, 0.0828, 0.0672, 0.1274, 0.0524, 0.0928, 0.1047, 0.0081, 0.1483, 0.0698}, {0.008, 0.0096, 0.0234, 0.0467, 0.0633, 0.1137, 0.0681, 0.0483, 0.0253, 0.0537, 0.168, 0.094, 0.2275, 0.0574, 0.1522, 0.1435, 0.008, 0.2218, 0.1044}, {0.0121, 0.0145, 0.0354, 0.0517, 0.0776, 0.1712, 0.0886, 0.0632, 0.0339, 0.0748, 0.3385, 0.184, 0.5974, 0.1219, 0.3186, 0.266, 0.0121, 0.4211, 0.1995}, {0.0277, 0.0332, 0.091, 0.128, 0.1923, 0.4269, 0.2021, 0.1404, 0.0842, 0.1859, 0.8455, 0.5211, 1.4546, 0.2833, 0.9273, 0.6577, 0.0277, 1.0625, 0.5059}, {0.0565, 0.0679, 0.1874, 0.3123, 0.591, 1.8379, 0.7028, 0.4775, 0.2343, 0.5711, 3.469, 1.7871, 6.1736, 1.2664, 4.4097, 2.5328, 0.0565, 2.955, 1.4071}, {0.074, 0.081, 0.178, 0.355, 0.355, 0.71, 0.518, 0.333, 0.207, 0.422, 0.851, 0.592, 1.554, 0.444, 0.74, 1.11, 0d, 0d, 0d}, {0.28, 0.308, 0.672, 1.344, 1.344, 2.688, 1.96, 1.26, 0.784, 1.596, 3.22, 2.24, 5.88, 1.68, 2.8, 4.2, 0d, 0d, 0d}, {0.8, 0.88, 1.92, 3.84, 3.84, 7.68, 5.6, 3.6, 2.24, 4.56, 9.2, 6.4, 16.8, 4.8, 8d, 12d, 0d, 0d, 0d}};
        switch (style) {
        // Row order does not follow the style codes. Styles 1809 and 1810 share row 0, 1814 uses
        // row 3 and 1813 uses row 4. For example, style 1812 in the environment mapped to column 0
        // returns 0.0061.
        case 2217:
            return table[5, MapCodeToIndex(environment)];
        case 2218:
            if (variant == 2219) {
                return table[9, MapCodeToIndex(environment)];
            }
            if (variant == 2220) {
                return table[10, MapCodeToIndex(environment)];
            }
            if (variant == 2221) {
                return table[11, MapCodeToIndex(environment)];
            }
            break;
        case 1809:
            return table[0, MapCodeToIndex(environment)];
        case 1810:
            return table[0, MapCodeToIndex(environment)];
        case 1811:
            return table[1, MapCodeToIndex(environment)];
        case 1812:
            return table[2, MapCodeToIndex(environment)];
        case 1813:
            return table[4, MapCodeToIndex(environment)];
        case 1814:
            return table[3, MapCodeToIndex(environment)];
        case 1815:
            return table[6, MapCodeToIndex(environment)];
        case 1816:
            return table[7, MapCodeToIndex(environment)];
        case 1817:
            return table[8, MapCodeToIndex(environment)];
        }
        return 0d;
    }
    /// <summary>
    /// Computes a failure rate as the product of a temperature-based base rate, five factors and
    /// the quantity. Each factor is also written into factors under a fixed key through
    /// SetValueForKey, so the stored list can be shown next to the result. All inputs are read from
    /// this object's readings with fallback to the parent's. The method always returns SuccessCode,
    /// and its result is passed back through failureRate.
    /// </summary>
    private static int CalculateCurrentRating(int disabled, int objectType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int factorCount, int[] factorKeys, ref double failureRate, double[] factors) {
        int environment, quality, quantity, activePins, insulation, cycleCode, reliabilityCode, pinLookupCode;
        double pinDiameter, temperature, currentPerPin;
        double baseRate = 0d;
        quantity = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        quality = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 807);
        insulation = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 806);
        activePins = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 808);
        cycleCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 809);
        reliabilityCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 810);
        pinLookupCode = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 912);
        temperature = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        currentPerPin = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 910);
        pinDiameter = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 909);
        // The value from GetPinDerating is added to the ambient temperature before the curve
        // lookup. ValidatePins checks the same sum, so validation and calculation agree on the
        // temperature. For example, 40 degC plus 5 gives a lookup at 45.
        temperature += GetPinDerating(pinDiameter, currentPerPin);
        // Insulation codes 1893 to 1899 read PinCurrentCurve0, and 1900 to 1908 read
        // PinCurrentCurve1. Any other code leaves baseRate at 0, which makes the whole failure
        // rate 0.
        if (insulation >= 1893 && insulation <= 1899) {
            baseRate = InterpolateNearest(PinCurrentCurve0.GetLength(0), ref PinCurrentCurve0, temperature);
        } else if (insulation >= 1900 && insulation <= 1908) {
            baseRate = InterpolateNearest(PinCurrentCurve1.GetLength(0), ref PinCurrentCurve1, temperature);
        }
        baseRate *= ScaleFactor;
        double thermalFactor = GetThermalFactor(environment);
        double voltageFactor = GetVoltageFactor3(quality);
        double temperatureFactor = GetTemperatureFactor3(activePins);
        double lifeFactor = GetLifeFactor(cycleCode);
        double reliabilityFactor = GetReliabilityFactor(reliabilityCode);
        // Factors are stored before the product is formed. The parts-count branch below overwrites
        // the same keys, so the stored list always matches the final failureRate.
        SetValueForKey(factorCount, factorKeys, factors, 227, baseRate);
        SetValueForKey(factorCount, factorKeys, factors, 228, voltageFactor);
        SetValueForKey(factorCount, factorKeys, factors, 231, thermalFactor);
        SetValueForKey(factorCount, factorKeys, factors, 248, temperatureFactor);
        SetValueForKey(factorCount, factorKeys, factors, 246, lifeFactor);
        SetValueForKey(factorCount, factorKeys, factors, 247, reliabilityFactor);
        // Every factor multiplies in, so any factor of 0 from an unrecognised code makes the rate
        // 0. For example, a base rate of 0.01 with factors 2, 1, 1, 1.5 and 1 and a quantity of 3
        // gives 0.09.
        failureRate = baseRate * thermalFactor * voltageFactor * temperatureFactor * lifeFactor * reliabilityFactor * quantity;
        // With the GJB parts-count flag set the detailed result is overwritten: the base rate comes from the pin
        // table, only the quality factor remains, and the other stored factors are reset to 1 so
        // the factor list matches the product.
        if (StartupManager.GetCurrentProject().ReportShowFooter) {
            baseRate = GetPinLookup(environment, insulation, pinLookupCode) * ScaleFactor;
            voltageFactor = GetVoltageFactor3(quality);
            SetValueForKey(factorCount, factorKeys, factors, 227, baseRate);
            SetValueForKey(factorCount, factorKeys, factors, 228, voltageFactor);
            SetValueForKey(factorCount, factorKeys, factors, 231, 1d);
            SetValueForKey(factorCount, factorKeys, factors, 248, 1d);
            SetValueForKey(factorCount, factorKeys, factors, 246, 1d);
            SetValueForKey(factorCount, factorKeys, factors, 247, 1d);
            failureRate = baseRate * voltageFactor * quantity;
        }
        // Disabling zeroes only the result. The factors already written stay in factors.
        if (disabled == 1) {
            failureRate = 0d;
        }
        return SuccessCode;
    }
    /// <summary>
    /// Indexes ThermalFactors by the column position that MapCodeToIndex gives for the environment
    /// code.
    /// </summary>
    private static double GetThermalFactor(int environment) {
        return ThermalFactors[MapCodeToIndex(environment)];
    }
    /// <summary>
    /// Maps quality codes 1776, 1777, 1781, 1782 and 1783 to 0.2, 0.4, 0.7, 1 and 4. Any other code
    /// gives 0.
    /// </summary>
    private static double GetVoltageFactor3(int quality) {
        if (!StartupManager.GetCurrentProject().ReportShowFooter) {
            switch (quality) {
            case 1776:
                return 0.2;
            case 1777:
                return 0.4;
            case 1781:
                return 0.7;
            case 1782:
                return 1d;
            case 1783:
                return 4d;
            default:
                return 0d;
            }
        }
        switch (quality) {
        case 1776:
            return 0.2;
        case 1777:
            return 0.4;
        case 1781:
            return 0.7;
        case 1782:
            return 1d;
        case 1783:
            return 4d;
        }
        return 0d;
    }
    /// <summary>
    /// Returns e raised to ((activePins - 1) / 10) to the power 0.51064. One active pin gives
    /// exp(0) = 1, and eleven pins give exp(1), about 2.718. The factor rises more slowly as the
    /// count grows.
    /// </summary>
    private static double GetTemperatureFactor3(int activePins) {
        double exponent = System.Math.Pow((activePins - 1d) / 10d, 0.51064);
        return System.Math.Exp(exponent);
    }
    /// <summary>
    /// Cycle codes 1909 to 1913 give 1, 1.5, 2, 3 and 4. Any other code gives 0, which zeroes the
    /// failure rate.
    /// </summary>
    private static double GetLifeFactor(int cycleCode) {
        switch (cycleCode) {
        default:
            return 0d;
        case 1909:
            return 1d;
        case 1910:
            return 1.5;
        case 1911:
            return 2d;
        case 1912:
            return 3d;
        case 1913:
            return 4d;
        }
    }
    /// <summary>
    /// Codes 1914, 1915 and 1916 give 1, 0.3 and 0.05. Any other code gives 0.
    /// </summary>
    private static double GetReliabilityFactor(int reliabilityCode) {
        switch (reliabilityCode) {
        default:
            return 0d;
        case 1914:
            return 1d;
        case 1915:
            return 0.3;
        case 1916:
            return 0.05;
        }
    }
    /// <summary>
    /// Reads a two-dimensional curve set with pin diameter and current per pin as coordinates. Both
    /// CalculateCurrentRating and ValidatePins use it, and each adds the result to the ambient
    /// temperature.
    /// </summary>
    private static double GetPinDerating(double pinDiameter, double currentPerPin) {
        return LookupStructValue(10, PinCurrentValues, Indices8, PinCurrentCurves, pinDiameter, currentPerPin);
    }
    /// <summary>
    /// Lists the positions of input ids whose values do not reach the final failure rate in the
    /// current mode. When ReportShowFooter is false only 912 is listed, since the pin-table code is
    /// used only by the parts-count branch. When it is true, the six inputs of the detailed
    /// calculation are listed.
    /// </summary>
    private static System.Collections.Generic.List<int> GetAmbientCodes(int count, int[] keys, Reading[] readings) {
        System.Collections.Generic.List<int> codes = new System.Collections.Generic.List<int>();
        if (!StartupManager.GetCurrentProject().ReportShowFooter) {
            codes.Add(IndexOfValue(count, keys, 912));
        } else {
            codes.Add(IndexOfValue(count, keys, 808));
            codes.Add(IndexOfValue(count, keys, 809));
            codes.Add(IndexOfValue(count, keys, 810));
            codes.Add(IndexOfValue(count, keys, 5));
            codes.Add(IndexOfValue(count, keys, 910));
            codes.Add(IndexOfValue(count, keys, 909));
        }
        return codes;
    }
    /// <summary>
    /// Checks the pin inputs and the derated temperature. It returns ErrorCode with message set on
    /// the first failure, or SuccessCode otherwise. When GetFlagAsInt returns 1, the message is
    /// filled by ValidateHybridChild and the method fails before any input is read.
    /// </summary>
    private static int ValidatePins(int flag, int objectType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message) {
        if (GetFlagAsInt() == 1) {
            ValidateHybridChild(objectType, ref message);
            return ErrorCode;
        }
        int insulation;
        double pinDiameter = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 909);
        double currentPerPin = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 910);
        insulation = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 806);
        double ambient = FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        // Diameters above 6.5 mm are clamped before the curve check, so larger pins are judged at
        // 6.5. The clamped value is also the one passed to GetPinDerating below.
        if (pinDiameter > 6.5) {
            pinDiameter = 6.5;
        }
        if (ValidateRangeWithSegment(0d, 10, PinCurrentValues, Indices8, PinCurrentCurves, pinDiameter, currentPerPin, "Pin Diameter (mm)", "Current Per Pin (A)", ref message) == ErrorCode) {
            return ErrorCode;
        }
        // The derated temperature is checked per insulation range. For example, 120 degC plus a
        // derating of 15 gives 135. That passes the 10 to 150 limit for codes 1893 to 1899 but
        // fails the 10 to 130 limit for 1900 to 1908. Other insulation codes get no temperature
        // check.
        ambient += GetPinDerating(pinDiameter, currentPerPin);
        if (insulation >= 1893 && insulation <= 1899) {
            if (ambient < 10d || ambient > 150d) {
                message = "Ambient temperature must be >= 10 degC and <= 150 degC for this insulation class.";
                return ErrorCode;
            }
        } else if (insulation >= 1900 && insulation <= 1908) {
            if (ambient < 10d || ambient > 130d) {
                message = "Ambient temperature must be >= 10 degC and <= 130 degC for this insulation class.";
                return ErrorCode;
            }
        }
        return SuccessCode;
    }
    /// <summary>
    /// Reads a base rate from a 6-row table whose columns are chosen by
    /// MapCodeToIndex(environment). The pin-lookup code picks a pair of rows: 2137 picks rows 0 and
    /// 1, 2138 picks rows 2 and 3, and 2139 picks rows 4 and 5. Insulation codes 1893 to 1899 set
    /// insulationGroup to SuccessCode. The first row of the pair is taken when insulationGroup
    /// equals 1, otherwise the second. Any other pin-lookup code returns 0.
    /// </summary>
    private static double GetPinLookup(int environment, int insulation, int pinLookupCode) {
        double[,] table = new double[,]{{0.01, 0.015, 0.021, 0.042, 0.08, 0.15, 0.072, 0.04, 0.028, 0.064, 0.318, 0.091, 0.267, 0.055, 0.178, 0.348, 0.01, 0.295, 0.127}, {0.037, 0.051, 0.07, 0.14, 0.253, 0.467, 0.242, 0.131, 0.093, 0.21, 0.964, 0.287, 0.809, 0.173, 0.54, 1.1, 0.037, 0.934, 0.4}, {0.029, 0.04, 0.058, 0.116, 0.223, 0.418, 0.2, 0.111, 0.077, 0.178, 0.886, 0.252, 0.744, 0.153, 0.496, 0.968, 0.029, 0.822, 0.352}, {0.102, 0.143, 0.194, 0.389, 0.705, 1.299, 0.674, 0.365, 0.259, 0.584, 2.681, 0.798, 2.252, 0.483, 1.501, 3.062, 0.102, 2.598, 1.113}, {0.003, 0.004, 0.006, 0.012, 0.024, 0.044, 0.021, 0.012, 0.008, 0.019, 0.094, 0.027, 0.079, 0.016, 0.053, 0.103, 0.003, 0.087, 0.037}, {0.011, 0.016, 0.021, 0.042, 0.076, 0.141, 0.073, 0.04, 0.028, 0.063, 0.289, 0.086, 0.243, 0.052, 0.162, 0.332, 0.011, 0.281, 0.121}};
        int insulationGroup = ErrorCode;
        if (insulation == 1893 || insulation == 1894 || insulation == 1895 || insulation == 1896 || insulation == 1897 || insulation == 1898 || insulation == 1899) {
            insulationGroup = SuccessCode;
        }
        switch (pinLookupCode) {
        default:
            return 0d;
        case 2137:
            if (insulationGroup == 1) {
                return table[0, MapCodeToIndex(environment)];
            }
            return table[1, MapCodeToIndex(environment)];
        case 2138:
            if (insulationGroup == 1) {
                return table[2, MapCodeToIndex(environment)];
            }
            return table[3, MapCodeToIndex(environment)];
        case 2139:
            if (insulationGroup == 1) {
                return table[4, MapCodeToIndex(environment)];
            }
            return table[5, MapCodeToIndex(environment)];
        }
    }
    /// <summary>
    /// Computes a failure rate from a fixed base rate chosen by the terminal type, an environment
    /// factor, a quality factor and the quantity. The factors are written into factors under keys
    /// 227, 231 and 228. The method always returns SuccessCode.
    /// </summary>
    private static int CalculateTerminalRating(int disabled, int objectType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int factorCount, int[] factorKeys, ref double failureRate, double[] factors) {
        int environment, quality, quantity, terminalType;
        double baseRate = 0d;
        quantity = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
        environment = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
        quality = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 823);
        terminalType = FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 822);
        double terminalFactor, baseFactor;
        // Type 1937 gives 0.26 and 1938 gives 0.58, before scaling. Any other type leaves 0, so
        // the rate is 0. For example, type 1938 with a quantity of 4 gives 4 times 0.58 times
        // ScaleFactor times both factors.
        switch (terminalType) {
        case 1937:
            baseRate = 0.26;
            break;
        case 1938:
            baseRate = 0.58;
            break;
        }
        baseRate *= ScaleFactor;
        terminalFactor = GetTerminalFactor(environment);
        baseFactor = GetBaseFactor(quality);
        SetValueForKey(factorCount, factorKeys, factors, 227, baseRate);
        SetValueForKey(factorCount, factorKeys, factors, 231, terminalFactor);
        SetValueForKey(factorCount, factorKeys, factors, 228, baseFactor);
        failureRate = baseRate * terminalFactor * baseFactor * quantity;
        // With the GJB parts-count flag set the base rate comes from GetTableValue and the environment factor is
        // stored as 1, so it drops out of the product.
        if (StartupManager.GetCurrentProject().ReportShowFooter) {
            baseRate = GetTableValue(environment, terminalType) * ScaleFactor;
            baseFactor = GetBaseFactor(quality);
            SetValueForKey(factorCount, factorKeys, factors, 227, baseRate);
            SetValueForKey(factorCount, factorKeys, factors, 228, baseFactor);
            SetValueForKey(factorCount, factorKeys, factors, 231, 1d);
            failureRate = baseRate * baseFactor * quantity;
        }
        // As in CalculateCurrentRating, disabling zeroes only the result. The stored factors are
        // left as computed.
        if (disabled == 1) {
            failureRate = 0d;
        }
        return SuccessCode;
    }
    /// <summary>
    /// Indexes CurrentFactors by the column position that MapCodeToIndex gives for the environment
    /// code.
    /// </summary>
    private static double GetTerminalFactor(int environment) {
        return CurrentFactors[MapCodeToIndex(environment)];
    }
}
