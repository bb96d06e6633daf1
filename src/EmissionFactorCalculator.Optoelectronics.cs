/*
 * Turns coded part parameters into rates. Each lookup picks a table row from a category,
 * resistance, device or display code and a column from MapPartIndex, and an unknown code gives 0.0
 * instead of an error. ComputeLossRate and CalculateHeatFlow read inputs through FindIntParameter
 * and FindDoubleParameter, multiply the base rate by ScaleFactor, and store the factors under
 * output keys 274 to 277 with SetOutputValue. They hand back the rate times an integer quantity
 * through a ref parameter. The project's UseAlternateModel setting selects between two
 * calculations, and BuildRequiredCodes follows the same switch. ValidateSelection and
 * ValidateTemperature report problems through a ref message and InvalidResult.
 */
using System.Collections.Generic;

internal partial class EmissionFactorCalculator
{
    /// <summary>
    /// Returns a base factor for a category and load range. Only categories 2488 and 2489 are
    /// handled. 2488 is covered from 801 to 95000. 2489 continues in contiguous inclusive bands up
    /// to 50000000. Anything outside a band, including a range of 800 or less, returns 0.0.
    /// </summary>
    private static double LookupRangeFactor(int partType, int category, int range)
    {
        // There are 27 rows, one per category and range band, in the order tested below. Each row
        // has 19 columns, indexed by MapPartIndex(partType). Rows and branches must stay in step
        // when a band is added.
        double[,] factors = new double[,]
        {
            {
                0.0078,
                0.0083,
                0.0119,
                0.0173,
                0.0216,
                0.0302,
                0.0178,
                0.0193,
                0.0146,
                0.0228,
                0.0416,
                0.0328,
                0.0512,
                0.0255,
                0.0443,
                0.0374,
                0.0078,
                0.0534,
                0.0335
            },

            {
                0.004,
                0.0045,
                0.0069,
                0.0124,
                0.0147,
                0.0255,
                0.0128,
                0.0137,
                0.0096,
                0.0172,
                0.0325,
                0.0259,
                0.0413,
                0.0185,
                0.0345,
                0.0304,
                0.004,
                0.0464,
                0.0265
            },

            {
                0.0128,
                0.0135,
                0.0193,
                0.0281,
                0.0351,
                0.0489,
                0.0288,
                0.0314,
                0.0237,
                0.0369,
                0.0674,
                0.0531,
                0.0829,
                0.0414,
                0.0718,
                0.0605,
                0.0128,
                0.0862,
                0.0542
            },

            {
                0.0056,
                0.0063,
                0.0097,
                0.0185,
                0.0209,
                0.0329,
                0.0192,
                0.0203,
                0.0141,
                0.0258,
                0.0473,
                0.0389,
                0.0605,
                0.0271,
                0.0495,
                0.0462,
                0.0056,
                0.0719,
                0.04
            },

            {
                0.0149,
                0.0156,
                0.0223,
                0.0311,
                0.0399,
                0.0544,
                0.0318,
                0.0349,
                0.0267,
                0.0404,
                0.0747,
                0.0579,
                0.0912,
                0.0461,
                0.0801,
                0.0652,
                0.0149,
                0.0909,
                0.059
            },

            {
                0.0057,
                0.0064,
                0.0098,
                0.0186,
                0.0211,
                0.0332,
                0.0193,
                0.0205,
                0.0142,
                0.026,
                0.0478,
                0.0391,
                0.0611,
                0.0274,
                0.0501,
                0.0465,
                0.0057,
                0.0721,
                0.0402
            },

            {
                0.0194,
                0.0201,
                0.0285,
                0.0373,
                0.0498,
                0.0659,
                0.038,
                0.0422,
                0.0329,
                0.0477,
                0.0899,
                0.0678,
                0.1085,
                0.056,
                0.0975,
                0.0751,
                0.0194,
                0.1008,
                0.0689
            },

            {
                0.0058,
                0.0065,
                0.01,
                0.0188,
                0.0216,
                0.0337,
                0.0195,
                0.0208,
                0.0144,
                0.0263,
                0.0485,
                0.0395,
                0.062,
                0.0278,
                0.051,
                0.0469,
                0.0058,
                0.0726,
                0.0406
            },

            {
                0.0258,
                0.0213,
                0.0389,
                0.0566,
                0.0709,
                0.0987,
                0.0581,
                0.0633,
                0.0478,
                0.0743,
                0.136,
                0.1071,
                0.1671,
                0.0835,
                0.145,
                0.1219,
                0.0258,
                0.1737,
                0.1094
            },

            {
                0.0096,
                0.0111,
                0.0168,
                0.0345,
                0.037,
                0.06,
                0.036,
                0.0376,
                0.0257,
                0.0487,
                0.0861,
                0.0732,
                0.1108,
                0.0496,
                0.0886,
                0.088,
                0.0096,
                0.1397,
                0.0754
            },

            {
                0.0278,
                0.0292,
                0.0417,
                0.0594,
                0.0753,
                0.1038,
                0.0609,
                0.0665,
                0.0505,
                0.0776,
                0.1428,
                0.1116,
                0.1718,
                0.0879,
                0.1527,
                0.1263,
                0.0278,
                0.1781,
                0.1138
            },

            {
                0.0096,
                0.0111,
                0.0169,
                0.0346,
                0.0372,
                0.0601,
                0.0361,
                0.0377,
                0.0257,
                0.0488,
                0.0864,
                0.0734,
                0.1111,
                0.0497,
                0.0889,
                0.0881,
                0.0096,
                0.1399,
                0.0756
            },

            {
                0.0294,
                0.0309,
                0.0439,
                0.0617,
                0.0789,
                0.108,
                0.0632,
                0.0692,
                0.0528,
                0.0802,
                0.1483,
                0.1151,
                0.1811,
                0.0915,
                0.159,
                0.1299,
                0.0294,
                0.1817,
                0.1174
            },

            {
                0.0097,
                0.0111,
                0.0169,
                0.0347,
                0.0373,
                0.0603,
                0.0361,
                0.0378,
                0.0258,
                0.0489,
                0.0865,
                0.0735,
                0.1113,
                0.0498,
                0.0892,
                0.0883,
                0.0097,
                0.14,
                0.0757
            },

            {
                0.0198,
                0.0229,
                0.0345,
                0.0719,
                0.0757,
                0.1234,
                0.0751,
                0.0781,
                0.0532,
                0.1015,
                0.1765,
                0.1521,
                0.2272,
                0.1022,
                0.1804,
                0.1833,
                0.0198,
                0.2925,
                0.1568
            },

            {
                0.0201,
                0.0232,
                0.035,
                0.0724,
                0.0765,
                0.1244,
                0.0755,
                0.0786,
                0.0537,
                0.102,
                0.1779,
                0.1529,
                0.2289,
                0.103,
                0.1821,
                0.1841,
                0.0201,
                0.2933,
                0.1576
            },

            {
                0.0202,
                0.0233,
                0.0352,
                0.0726,
                0.0769,
                0.1249,
                0.0757,
                0.0789,
                0.0539,
                0.1023,
                0.1786,
                0.1533,
                0.2297,
                0.1034,
                0.1829,
                0.1845,
                0.0202,
                0.2937,
                0.158
            },

            {
                0.0203,
                0.0234,
                0.0353,
                0.0727,
                0.0772,
                0.1252,
                0.0759,
                0.0791,
                0.054,
                0.1025,
                0.179,
                0.1536,
                0.2302,
                0.1037,
                0.1834,
                0.1848,
                0.0203,
                0.294,
                0.1583
            },

            {
                0.0204,
                0.0235,
                0.0354,
                0.0729,
                0.0774,
                0.1254,
                0.076,
                0.0792,
                0.0541,
                0.1026,
                0.1794,
                0.1538,
                0.2306,
                0.1039,
                0.1839,
                0.185,
                0.0204,
                0.2942,
                0.1585
            },

            {
                0.0235,
                0.027,
                0.0406,
                0.0827,
                0.0882,
                0.1423,
                0.0862,
                0.09,
                0.0617,
                0.1163,
                0.2033,
                0.1741,
                0.2611,
                0.118,
                0.2085,
                0.2091,
                0.0235,
                0.3317,
                0.1793
            },

            {
                0.0239,
                0.0274,
                0.0413,
                0.0833,
                0.0893,
                0.1437,
                0.0868,
                0.0907,
                0.0623,
                0.117,
                0.2052,
                0.1752,
                0.2634,
                0.1191,
                0.2108,
                0.2102,
                0.0239,
                0.3329,
                0.1804
            },

            {
                0.0241,
                0.0276,
                0.0416,
                0.0836,
                0.0899,
                0.1443,
                0.0871,
                0.0911,
                0.0626,
                0.1174,
                0.2062,
                0.1757,
                0.2645,
                0.1197,
                0.2119,
                0.2108,
                0.0241,
                0.3334,
                0.181
            },

            {
                0.0242,
                0.0278,
                0.0418,
                0.0838,
                0.0902,
                0.1448,
                0.0873,
                0.0914,
                0.0628,
                0.1176,
                0.2068,
                0.1761,
                0.2652,
                0.12,
                0.2127,
                0.2111,
                0.0242,
                0.3338,
                0.1813
            },

            {
                0.0243,
                0.0279,
                0.0419,
                0.084,
                0.0905,
                0.1451,
                0.0875,
                0.0916,
                0.063,
                0.1178,
                0.2073,
                0.1764,
                0.2658,
                0.1203,
                0.2132,
                0.2114,
                0.0243,
                0.3341,
                0.1816
            },

            {
                0.0244,
                0.0279,
                0.042,
                0.084,
                0.0906,
                0.1453,
                0.0875,
                0.0916,
                0.063,
                0.1179,
                0.2075,
                0.1765,
                0.266,
                0.1204,
                0.2135,
                0.2115,
                0.0244,
                0.3342,
                0.1817
            },

            {
                0.0338,
                0.0388,
                0.0582,
                0.1181,
                0.1259,
                0.2029,
                0.1231,
                0.1285,
                0.0882,
                0.1659,
                0.2894,
                0.2482,
                0.3715,
                0.1683,
                0.2967,
                0.2981,
                0.0338,
                0.4727,
                0.2556
            },

            {
                0.0342,
                0.0392,
                0.0588,
                0.1187,
                0.1269,
                0.2041,
                0.1237,
                0.1292,
                0.0888,
                0.1666,
                0.2911,
                0.2492,
                0.3735,
                0.1693,
                0.2987,
                0.2991,
                0.0342,
                0.4737,
                0.2567
            }
        };

        // From 801 up to 95000, the two categories alternate rows: 2488 takes the even rows and
        // 2489 the odd rows of each band.
        if (category == 2488 && range >= 801 && range <= 3000)
        {
            // The first test that matches returns at once. Each test checks both the category and
            // a closed integer band, and no two bands overlap, so reordering these tests would not
            // change which row is chosen. For example, category 2488 with range 2500 reads row 0.
            // MapPartIndex is called only after the band matches, and only its column is read.
            return factors[0, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Category 2489 with range 3000 still reads row 1. At 3001 the same category moves to row
        // 3 in the next band, because the rows for the two categories alternate.
        if (category == 2489 && range >= 801 && range <= 3000)
        {
            return factors[1, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Each band starts one above the previous upper bound, so every integer from 801 up is
        // covered with no gap. For example, 2488 with range 5000 reads row 2.
        if (category == 2488 && range >= 3001 && range <= 8000)
        {
            return factors[2, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // The row for 2489 is always one above the row for 2488 in the same shared band. This
        // branch gives row 3 to ranges 3001 through 8000.
        if (category == 2489 && range >= 3001 && range <= 8000)
        {
            return factors[3, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // The third shared band runs from 8001 to 20000. For example, 2488 with 15000 reads row 4,
        // and 2489 with the same range reads row 5.
        if (category == 2488 && range >= 8001 && range <= 20000)
        {
            return factors[4, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Row 5 serves 2489 from 8001 to 20000. A range of 20000 stays here, and 20001 moves to
        // row 7.
        if (category == 2489 && range >= 8001 && range <= 20000)
        {
            return factors[5, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // The fourth shared band covers 20001 to 40000 and reads row 6 for 2488.
        if (category == 2488 && range >= 20001 && range <= 40000)
        {
            return factors[6, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // For 2489 in the same band, the row is 7, one above the 2488 row just tested.
        if (category == 2489 && range >= 20001 && range <= 40000)
        {
            return factors[7, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Row 8 serves 2488 from 40001 to 60000. For example, 50000 lands here.
        if (category == 2488 && range >= 40001 && range <= 60000)
        {
            return factors[8, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Row 9 is the 2489 counterpart for 40001 to 60000.
        if (category == 2489 && range >= 40001 && range <= 60000)
        {
            return factors[9, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Row 10 serves 2488 from 60001 to 80000.
        if (category == 2488 && range >= 60001 && range <= 80000)
        {
            return factors[10, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Row 11 is the 2489 counterpart for 60001 to 80000.
        if (category == 2489 && range >= 60001 && range <= 80000)
        {
            return factors[11, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // This is the last band shared by both categories. Row 12 is the highest row that 2488 can
        // reach, so 2488 with 95000 still reads row 12 and 95001 returns 0.0.
        if (category == 2488 && range >= 80001 && range <= 95000)
        {
            return factors[12, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Row 13 closes the alternating block. From row 14 on, every row belongs to category 2489
        // and the row number rises by one per band.
        if (category == 2489 && range >= 80001 && range <= 95000)
        {
            return factors[13, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Above 95000 only category 2489 has rows. 2488 with a higher range falls through to 0.0.
        if (category == 2489 && range >= 95001 && range <= 200000)
        {
            // Row 14 serves 2489 from 95001 to 200000. For example, 150000 lands here.
            return factors[14, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 200001 && range <= 400000)
        {
            // Row 15 covers 200001 to 400000. The bands above 95000 are wider than the shared
            // ones, but they stay contiguous.
            return factors[15, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 400001 && range <= 600000)
        {
            // Row 16 covers 400001 to 600000.
            return factors[16, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 600001 && range <= 800000)
        {
            // Row 17 covers 600001 to 800000.
            return factors[17, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 800001 && range <= 950000)
        {
            // Row 18 covers 800001 to 950000. This band is narrower than its neighbours, in the
            // same way that 80001 to 95000 is in the shared block.
            return factors[18, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 950001 && range <= 2000000)
        {
            // Row 19 covers 950001 to 2000000. For example, 1500000 lands here.
            return factors[19, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 2000001 && range <= 4000000)
        {
            // Row 20 covers 2000001 to 4000000.
            return factors[20, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 4000001 && range <= 6000000)
        {
            // Row 21 covers 4000001 to 6000000.
            return factors[21, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 6000001 && range <= 8000000)
        {
            // Row 22 covers 6000001 to 8000000.
            return factors[22, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 8000001 && range <= 9500000)
        {
            // Row 23 covers 8000001 to 9500000.
            return factors[23, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 9500001 && range <= 10000000)
        {
            // Row 24 covers only 9500001 to 10000000, a span of 500000. The next band widens
            // again.
            return factors[24, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 10000001 && range <= 30000000)
        {
            // Row 25 covers 10000001 to 30000000.
            return factors[25, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (category == 2489 && range >= 30000001 && range <= 50000000)
        {
            // Row 26 is the last row of the 27 and covers 30000001 to 50000000. Both bounds fit
            // easily within int, so the comparisons cannot overflow.
            return factors[26, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // A range above 50000000, or any other category, ends here.
        return 0.0;
    }

    /// <summary>
    /// Computes the resistance-based rate. It scales the looked-up base rate, writes it to output
    /// 274, and multiplies it by the quantity read from key 0.
    /// </summary>
    private static int ComputeLossRate(int itemId, int partId, int keyCount, int[] keys, Reading[] readings, int parentKeyCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
    {
        // The quantity is read as an integer from parameter 0. It multiplies only the final
        // result, so output 274 keeps the rate for a single unit.
        int quantity = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 0);
        // Parameter 763 supplies the column: LookupResistance passes it to MapPartIndex.
        int partType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 763);
        // Parameter 984 supplies the resistance code that LookupResistance turns into a row of
        // MatrixRates48.
        int resistanceType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 984);
        // Unknown resistance codes give 0.0, so both output 274 and the result are 0.
        double rate = EmissionFactorCalculator.LookupResistance(resistanceType, partType);
        // Scaling happens before the rate is stored. Output 274 and the returned result are
        // therefore both in the scaled unit.
        rate *= EmissionFactorCalculator.ScaleFactor;
        // The value is stored before the quantity is applied. For example, with a scaled rate of
        // 0.004 and a quantity of 5, output 274 holds 0.004 and result becomes 0.02.
        EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 274, rate);
        // A quantity of 0 gives a result of 0 even when the rate is nonzero, while output 274
        // still shows the rate for a single unit.
        result = rate * (double)quantity;
        // No input is checked here, and the method returns SuccessCode on every path, even when
        // the rate came back as 0.0.
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Maps resistance codes 2378 to 2407 to rows of MatrixRates48, with columns chosen by
    /// MapPartIndex. Codes 2395 to 2398 all use row 17, and 2400 and 2401 both use row 19. From
    /// 2402 onward, each row is one below the old code-to-row offset. Unlisted codes return 0.0.
    /// </summary>
    private static double LookupResistance(int resistanceType, int partType)
    {
        // The tests run in sequence and the first match returns. Each code appears once, so the
        // order matters only for readability.
        int code = resistanceType;
        if (code == 2378)
        {
            // From 2378 to 2395 the row equals the code minus 2378. For example, 2390 reads row 12
            // and 2395 reads row 17.
            return EmissionFactorCalculator.MatrixRates48[0, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2379)
        {
            // Row 1 for 2379, following the code-minus-2378 rule.
            return EmissionFactorCalculator.MatrixRates48[1, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2380)
        {
            return EmissionFactorCalculator.MatrixRates48[2, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2381)
        {
            return EmissionFactorCalculator.MatrixRates48[3, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2382)
        {
            return EmissionFactorCalculator.MatrixRates48[4, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2383)
        {
            return EmissionFactorCalculator.MatrixRates48[5, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2384)
        {
            // Code 2384 reads row 6.
            return EmissionFactorCalculator.MatrixRates48[6, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2385)
        {
            return EmissionFactorCalculator.MatrixRates48[7, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2386)
        {
            return EmissionFactorCalculator.MatrixRates48[8, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2387)
        {
            return EmissionFactorCalculator.MatrixRates48[9, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2388)
        {
            // Code 2388 reads row 10.
            return EmissionFactorCalculator.MatrixRates48[10, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2389)
        {
            return EmissionFactorCalculator.MatrixRates48[11, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2390)
        {
            return EmissionFactorCalculator.MatrixRates48[12, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2391)
        {
            return EmissionFactorCalculator.MatrixRates48[13, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2392)
        {
            // Code 2392 reads row 14.
            return EmissionFactorCalculator.MatrixRates48[14, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2393)
        {
            return EmissionFactorCalculator.MatrixRates48[15, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2394)
        {
            return EmissionFactorCalculator.MatrixRates48[16, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2395)
        {
            // 2395 is the last code that follows the code-minus-2378 rule exactly. The three codes
            // after it reuse row 17.
            return EmissionFactorCalculator.MatrixRates48[17, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // 2396 shares row 17 with 2395, 2397 and 2398, so these codes give identical rates.
        if (code == 2396)
        {
            return EmissionFactorCalculator.MatrixRates48[17, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2397)
        {
            return EmissionFactorCalculator.MatrixRates48[17, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2398)
        {
            return EmissionFactorCalculator.MatrixRates48[17, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2399)
        {
            // Because 2396, 2397 and 2398 share row 17, 2399 continues at row 18. From here the
            // row equals the code minus 2381.
            return EmissionFactorCalculator.MatrixRates48[18, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2400)
        {
            // Code 2400 reads row 19, still under the code-minus-2381 rule.
            return EmissionFactorCalculator.MatrixRates48[19, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // 2401 reuses row 19, so the codes that follow are shifted down by one row: 2402 reads row
        // 20.
        if (code == 2401)
        {
            return EmissionFactorCalculator.MatrixRates48[19, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2402)
        {
            // From 2402 onward the row equals the code minus 2382. For example, 2405 reads row 23.
            return EmissionFactorCalculator.MatrixRates48[20, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2403)
        {
            return EmissionFactorCalculator.MatrixRates48[21, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2404)
        {
            return EmissionFactorCalculator.MatrixRates48[22, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2405)
        {
            return EmissionFactorCalculator.MatrixRates48[23, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2406)
        {
            return EmissionFactorCalculator.MatrixRates48[24, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2407)
        {
            // 2407 reads row 25, the highest row used. MatrixRates48 therefore needs at least 26
            // rows for every listed code to stay in bounds.
            return EmissionFactorCalculator.MatrixRates48[25, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Codes below 2378 or above 2407 end here. Only the rate is affected; this method reports
        // no message.
        return 0.0;
    }

    /// <summary>
    /// Fails with InvalidResult whenever the parts-count flag is 1, after letting
    /// ValidateHybridChild fill the message. Otherwise it returns SuccessCode without inspecting
    /// any parameter.
    /// </summary>
    private static int ValidateSelection(int itemId, int partId, int keyCount, int[] keys, Reading[] readings, int parentKeyCount, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        // The outcome depends only on the global parts-count flag, not on any reading. The same
        // item can pass in one mode and fail in the other.
        if (EmissionFactorCalculator.GetPartsCountFlag() == 1)
        {
            // ValidateHybridChild gets only partId and the message. Whatever it decides, the next
            // line returns InvalidResult, so the message it writes is all it contributes.
            EmissionFactorCalculator.ValidateHybridChild(partId, ref message);
            return EmissionFactorCalculator.InvalidResult;
        }

        // On success the ref message is left as the caller passed it.
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// Computes the device failure rate and writes its factors to outputs 274 to 277. The result
    /// goes in the ref parameter, and the method always returns SuccessCode.
    /// </summary>
    private static int CalculateHeatFlow(int itemId, int partId, int keyCount, int[] keys, Reading[] readings, int parentKeyCount, int[] parentKeys, Reading[] parentReadings, int outputCount, int[] outputKeys, ref double result, double[] outputs)
    {
        // The default branch assigns rate only inside matching ifs. This initial 0.0 gives it a
        // definite value before the multiply by ScaleFactor, and it is the value left for unknown
        // device types.
        double rate = 0.0;
        // The quantity is read as an integer from parameter 0. It multiplies the result in both
        // models but never enters the outputs.
        int quantity = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 0);
        // Parameter 763 selects the table column through MapPartIndex: in LookupHeatConstant under
        // the alternate model and in LookupFactor under the default one.
        int partType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 763);
        // Parameter 986 selects the base rate in both models. In the default model it also chooses
        // the temperature curve.
        int deviceType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 986);
        // Parameter 985 becomes the quality multiplier through LookupCoefficient, the same way in
        // both models.
        int qualityLevel = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 985);
        // Parameter 987 affects the rate only when the device type is 2420.
        int displayType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 987);
        // Parameter 988 is used only for device 2420 with display 2434, and only in the default
        // model.
        int digitCount = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 988);
        // Temperature is read as a double from parameter 5. It feeds LookupCurveValue in the
        // default branch only.
        double temperature = EmissionFactorCalculator.FindDoubleParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 5);
        // partFactor is assigned only in the default branch, and only that branch reads it, so it
        // needs no initial value.
        double partFactor;
        double qualityFactor;
        // The alternate model takes its rate from the part-type-by-device table. It ignores
        // temperature and digit count.
        if (StartupManager.GetCurrentProject().UseAlternateModel)
        {
            // The alternate rate is scaled the same way as the default rate, so output 274 uses
            // one unit in both models. Device 2420 with display 2434 gets 0.0 here, which zeros
            // the result.
            rate = EmissionFactorCalculator.LookupHeatConstant(partType, deviceType, displayType) * EmissionFactorCalculator.ScaleFactor;
            // The quality multiplier is computed the same way as in the default branch. An unknown
            // quality code gives 0.0 and zeros the result in either model.
            qualityFactor = EmissionFactorCalculator.LookupCoefficient(qualityLevel);
            // Output 274 receives the scaled rate before the quantity is applied, as in the
            // default branch.
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 274, rate);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
            // Outputs 275 and 277 are set to the neutral value 1.0 so they still hold a value
            // under the alternate model. In the default branch, the same keys hold the part and
            // temperature factors.
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 275, 1.0);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 277, 1.0);
            // Under the alternate model only the rate, the quality factor and the quantity
            // contribute to the result.
            result = rate * qualityFactor * (double)quantity;
        }
        else
        {
            // These checks are separate ifs, not else-ifs, but each tests a distinct code, so at
            // most one assigns. A device type matching none of them keeps rate at 0.0, and the
            // result becomes 0.
            if (deviceType == 2408)
            {
                // Device 2408 starts at 0.00137 before scaling. Its temperature factor comes from
                // TemperatureCurve31.
                rate = 0.00137;
            }

            if (deviceType == 2409)
            {
                // Device 2409 has no curve of its own in LookupCurveValue. It takes the fallback
                // curve.
                rate = 0.003;
            }

            if (deviceType == 2410)
            {
                rate = 0.00133;
            }

            if (deviceType == 2411)
            {
                rate = 0.00167;
            }

            if (deviceType == 2412)
            {
                rate = 0.005;
            }

            if (deviceType == 2413)
            {
                rate = 0.0025;
            }

            // 2414 and 2415 share the same base rate of 4.5. They differ only in the temperature
            // curve chosen in LookupCurveValue.
            if (deviceType == 2414 || deviceType == 2415)
            {
                // This is the largest fixed base rate in the chain, far above the rates near 0.001
                // for 2408 to 2413.
                rate = 4.5;
            }

            if (deviceType == 2416)
            {
                // Device 2416 is the only device that LookupCurveValue sends to
                // TemperatureCurve33.
                rate = 0.24;
            }

            if (deviceType == 2417)
            {
                // Device 2417 shares TemperatureCurve31 with 2408 and 2414.
                rate = 0.5;
            }

            if (deviceType == 2418)
            {
                // Devices 2418 and 2419 use the fallback curve in LookupCurveValue.
                rate = 0.036;
            }

            if (deviceType == 2419)
            {
                rate = 0.55;
            }

            if (deviceType == 2420)
            {
                // Each display type in the nested chain maps to a fixed base rate. 2421 gives
                // 0.006, 2422 gives 0.008 and 2423 gives 0.01. Only 2434 depends on the digit
                // count.
                int display = displayType;
                // Each level of this chain excludes one display type. The else at that level
                // assigns the rate for the type it excluded. For example, 2425 passes the tests
                // for 2421 through 2424, fails the test for 2425, and takes that else branch,
                // giving 0.03.
                if (display != 2421)
                {
                    if (display != 2422)
                    {
                        if (display != 2423)
                        {
                            if (display != 2424)
                            {
                                if (display != 2425)
                                {
                                    if (display != 2426)
                                    {
                                        if (display != 2427)
                                        {
                                            if (display != 2428)
                                            {
                                                if (display != 2429)
                                                {
                                                    if (display != 2430)
                                                    {
                                                        if (display != 2431)
                                                        {
                                                            if (display != 2432)
                                                            {
                                                                // A display type that gets past this test is not
                                                                // 2433. Only 2434 assigns a rate below, and anything
                                                                // else keeps rate at 0.0.
                                                                if (display != 2433)
                                                                {
                                                                    // A display type outside 2421..2434 leaves the rate
                                                                    // at 0.0. That makes the whole result zero rather
                                                                    // than raising an error.
                                                                    if (display == 2434)
                                                                    {
                                                                        // Multidigit displays scale with digit count. With
                                                                        // 12 digits the rate is 0.01 + 0.005 * 12 = 0.07.
                                                                        // ValidateTemperature rejects 10 digits or fewer, so
                                                                        // the smallest accepted case is 11 digits, giving
                                                                        // 0.065.
                                                                        rate = 0.01 + 0.005 * digitCount;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Display 2433 gets 0.06, the highest fixed display
                                                                    // rate.
                                                                    rate = 0.06;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Display 2432 gets 0.055.
                                                                rate = 0.055;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Display 2431 gets 0.05.
                                                            rate = 0.05;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Display 2430 gets 0.045.
                                                        rate = 0.045;
                                                    }
                                                }
                                                else
                                                {
                                                    // Display 2429 gets 0.04, the same as 2428 and 2426.
                                                    rate = 0.04;
                                                }
                                            }
                                            else
                                            {
                                                // Display 2428 gets 0.04.
                                                rate = 0.04;
                                            }
                                        }
                                        else
                                        {
                                            // Display 2427 gets 0.035, lower than the 0.04 of its
                                            // neighbour 2426, so the display rates do not rise
                                            // steadily with the code.
                                            rate = 0.035;
                                        }
                                    }
                                    else
                                    {
                                        // Display 2426 gets 0.04.
                                        rate = 0.04;
                                    }
                                }
                                else
                                {
                                    // Display 2425 gets 0.03.
                                    rate = 0.03;
                                }
                            }
                            else
                            {
                                // Display 2424 gets 0.02.
                                rate = 0.02;
                            }
                        }
                        else
                        {
                            rate = 0.01;
                        }
                    }
                    else
                    {
                        rate = 0.008;
                    }
                }
                else
                {
                    rate = 0.006;
                }
            }

            // The scale factor is applied before the rate is written to output 274. The stored
            // output and the result therefore use the same scaled value.
            rate *= EmissionFactorCalculator.ScaleFactor;
            // The part factor depends only on the part type, through the FactorTable2 column from
            // MapPartIndex.
            partFactor = EmissionFactorCalculator.LookupFactor(partType);
            qualityFactor = EmissionFactorCalculator.LookupCoefficient(qualityLevel);
            // The curve is chosen by device type, not display type. Every 2420 display takes the
            // fallback curve in LookupCurveValue whatever its display code.
            double temperatureFactor = EmissionFactorCalculator.LookupCurveValue(deviceType, temperature);
            // The four writes use distinct keys, so their order does not matter. 274 holds the
            // scaled rate, 275 the part factor, 276 the quality factor and 277 the temperature
            // factor.
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 274, rate);
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 276, qualityFactor);
            // Key 275 holds the part factor here. The alternate branch writes 1.0 to the same key.
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 275, partFactor);
            // Key 277 holds the interpolated temperature factor here. The alternate branch writes
            // 1.0 to the same key.
            EmissionFactorCalculator.SetOutputValue(outputCount, outputKeys, outputs, 277, temperatureFactor);
            // The result is the product of all four factors and the quantity. A zero from any
            // lookup, such as an unknown quality level, or a quantity of 0 makes the result 0.
            result = rate * partFactor * qualityFactor * temperatureFactor * (double)quantity;
        }

        // Both models return SuccessCode on every path. A zero result is not reported as a
        // failure, so range checks rely on ValidateTemperature.
        return EmissionFactorCalculator.SuccessCode;
    }

    /// <summary>
    /// The part factor comes from FactorTable2 through the same part-type-to-column mapping that
    /// the rate tables use.
    /// </summary>
    private static double LookupFactor(int partType)
    {
        // The column from MapPartIndex is used without a bounds check, so it must be valid for
        // FactorTable2 as well as for the 19-column rate tables.
        return EmissionFactorCalculator.FactorTable2[EmissionFactorCalculator.MapPartIndex(partType)];
    }

    /// <summary>
    /// Maps a quality level to its multiplier. 2435 gives 0.15, 2436 gives 0.2 and 2437 gives 0.75.
    /// 2438 and 2443 give 1.0, and 2439 and 2444 give 3.0. 2440 gives 4.5, 2441 gives 6.0 and 2442
    /// gives 10.0. Any other code returns 0.0, which zeros every product it enters.
    /// </summary>
    private static double LookupCoefficient(int qualityLevel)
    {
        // The first three codes return directly. The remaining codes are sorted by the nested
        // negated tests below.
        if (qualityLevel == 2435)
        {
            return 0.15;
        }

        if (qualityLevel == 2436)
        {
            return 0.2;
        }

        if (qualityLevel == 2437)
        {
            return 0.75;
        }

        // Falling through these negated tests reaches either 3.0, for 2439 and 2444, or 1.0, for
        // 2438 and 2443. Any other code is settled inside.
        if (qualityLevel != 2438)
        {
            // A code of 2443 passes the outer test but fails this one. It skips the inner block
            // and reaches return 1.0 at the end, just as 2438 does.
            if (qualityLevel != 2443)
            {
                if (qualityLevel != 2439)
                {
                    // A code of 2444 fails this test and leaves the inner block, reaching return
                    // 3.0 together with 2439.
                    if (qualityLevel != 2444)
                    {
                        // Only codes that differ from 2438, 2443, 2439 and 2444 get this far. Each
                        // of the last three lookups returns a fixed multiplier.
                        if (qualityLevel == 2440)
                        {
                            return 4.5;
                        }

                        if (qualityLevel == 2441)
                        {
                            return 6.0;
                        }

                        if (qualityLevel == 2442)
                        {
                            return 10.0;
                        }

                        // This is the only path that returns 0.0. It needs a code that differs
                        // from all nine listed values.
                        return 0.0;
                    }
                }

                // This is reached by 2439, which fails the test two levels up, and by 2444, which
                // fails the test one level up.
                return 3.0;
            }
        }

        // This is reached directly by 2438, which fails the outermost test, and by 2443, which
        // passes it but fails the next one.
        return 1.0;
    }

    /// <summary>
    /// Returns the temperature factor for a device type, interpolated at the given temperature.
    /// ValidateTemperature only passes temperatures from 30 to 150 inclusive, so the curves are
    /// only queried in that span when validation runs first.
    /// </summary>
    private static double LookupCurveValue(int deviceType, double temperature)
    {
        // The tests run in sequence and the first match returns. The ordering matters only for the
        // final fallback, which must come after every specific device code.
        int code = deviceType;
        if (code == 2408)
        {
            // Device types 2408, 2417 and 2414 share the curve TemperatureCurve31. 2415 has its own
            // curve, so it takes a different temperature factor even though it has the same base
            // rate as 2414.
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve31.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve31, temperature);
        }

        // Device 2417 uses the same curve as 2408, so both get the same temperature factor at a
        // given temperature.
        if (code == 2417)
        {
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve31.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve31, temperature);
        }

        // Device 2414 also uses TemperatureCurve31.
        if (code == 2414)
        {
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve31.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve31, temperature);
        }

        if (code == 2415)
        {
            // Device 2415 reads TemperatureCurve32, so 2414 and 2415 diverge here even though
            // their default base rates match.
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve32.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve32, temperature);
        }

        // Only 2416 fails this test. Every other remaining code, including 2409 to 2413, 2418,
        // 2419 and 2420, takes the branch inside.
        if (code != 2416)
        {
            // Every device type not matched above, other than 2416, ends up here. That includes
            // the display type 2420 and types with no curve of their own.
            return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve33.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve34, temperature);
        }

        // Device 2416 reads TemperatureCurve33, passing that array's first-dimension length as the
        // point count to InterpolateCurve.
        return EmissionFactorCalculator.InterpolateCurve(EmissionFactorCalculator.TemperatureCurve33.GetLength(0), ref EmissionFactorCalculator.TemperatureCurve33, temperature);
    }

    /// <summary>
    /// Collects the positions in keys, found through IndexOfKey, of the parameters 987, 988 and 5
    /// that are relevant to the current model and device type. Parameters are read from this item
    /// only; no parent keys are passed.
    /// </summary>
    private static List<int> BuildRequiredCodes(int keyCount, int[] keys, Reading[] readings)
    {
        // The device type decides which branch below adds entries. The display type matters only
        // when the device type is 2420.
        int deviceType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, 0, null, null, 986);
        int displayType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, 0, null, null, 987);
        // Entries are positions returned by IndexOfKey, not parameter codes, and they are added in
        // the order of the calls below.
        List<int> codes = new List<int>();
        // The project setting is read on each call, so the list follows whichever model is current
        // at that moment. The default model never lists temperature (5), which its calculation
        // uses.
        if (!StartupManager.GetCurrentProject().UseAlternateModel)
        {
            // In the default model, a non-display device uses neither display type nor digit
            // count, so both are listed.
            if (deviceType != 2420)
            {
                // For a non-display device such as 2408, the list is the positions of 987 and 988,
                // in that order.
                codes.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 987));
                codes.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 988));
            }

            // For display devices, only display type 2434 uses the digit count. For every other
            // display type, parameter 988 is listed.
            if (deviceType == 2420 && displayType != 2434)
            {
                // Device 2420 with display 2421 gives only the position of 988. With display 2434
                // neither condition holds, so the list is empty.
                codes.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 988));
            }
        }
        else
        {
            // The alternate model ignores temperature (5) and digit count (988), so both are
            // always listed. Display type (987) is listed too unless the device is 2420, whose
            // table row depends on it.
            codes.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 5));
            // Under the alternate model, device 2420 gives the positions of 5 and 988. Any other
            // device also gets 987, making three entries.
            codes.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 988));
            if (deviceType != 2420)
            {
                codes.Add(EmissionFactorCalculator.IndexOfKey(keyCount, keys, 987));
            }
        }

        // The caller receives the list in insertion order. Its length ranges from zero entries
        // (default model, 2420 with 2434) to three (alternate model, non-display device).
        return codes;
    }

    /// <summary>
    /// Checks inputs in a fixed order: first the parts-count flag, then the temperature range, then
    /// the display digit count. Only the first failing check sets the message.
    /// </summary>
    private static int ValidateTemperature(int itemId, int partId, int keyCount, int[] keys, Reading[] readings, int parentKeyCount, int[] parentKeys, Reading[] parentReadings, ref string message)
    {
        // All four parameters are read before the flag check, even though a flag of 1 returns
        // without using any of them.
        int deviceType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 986);
        int displayType = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 987);
        int digitCount = EmissionFactorCalculator.FindIntParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 988);
        double temperature = EmissionFactorCalculator.FindDoubleParameter(keyCount, keys, readings, parentKeyCount, parentKeys, parentReadings, 5);
        // The hybrid-child check runs before any range check. When the flag is 1, its message wins
        // and the temperature is never examined.
        if (EmissionFactorCalculator.GetPartsCountFlag() == 1)
        {
            // As in ValidateSelection, the message comes from ValidateHybridChild and the result
            // is InvalidResult whatever that call concludes.
            EmissionFactorCalculator.ValidateHybridChild(partId, ref message);
            return EmissionFactorCalculator.InvalidResult;
        }

        // Both bounds are inclusive, so 30.0 and 150.0 pass. The digit check is reached only for
        // an in-range temperature. An out-of-range temperature reports only the temperature
        // message, even if the digit count is also too low.
        if (temperature >= 30.0 && temperature <= 150.0)
        {
            // This applies only to device 2420 with display 2434, the only case whose rate depends
            // on digit count. A count of 11 passes and a count of 10 fails.
            if (deviceType == 2420 && displayType == 2434 && digitCount < 11)
            {
                // The digit-count message is set only when the temperature is already in range, so
                // at most one message is written per call.
                message = Translator.Translate("Multidigit displays must have more than 10 digits", new object[0]);
                return EmissionFactorCalculator.InvalidResult;
            }

            // On success the ref message is not changed.
            return EmissionFactorCalculator.SuccessCode;
        }
        else
        {
            // A NaN temperature fails both comparisons above and lands here, so it is rejected
            // with the temperature message. For example, 150.5 is rejected here. This limit is
            // 150, unlike the 120-degree limit used for the transistor part types.
            message = Translator.Translate("The temperature must be between 30 and 150 degrees", new object[0]);
            return EmissionFactorCalculator.InvalidResult;
        }
    }

    /// <summary>
    /// Returns the alternate-model rate for a device type. Device types 2408 to 2419 map to rows 0
    /// to 11. Display device 2420 uses its display type, 2421 to 2433, for rows 12 to 24. Columns
    /// come from MapPartIndex(partType).
    /// </summary>
    private static double LookupHeatConstant(int partType, int deviceType, int displayType)
    {
        // Rows must line up with the device and display branches below. There are 25 indexed rows,
        // and each holds 19 part-type columns.
        double[,] constants = new double[,]
        {
            {
                0.0012,
                0.0013,
                0.0021,
                0.0041,
                0.0051,
                0.0173,
                0.0055,
                0.0057,
                0.003,
                0.0078,
                0.0325,
                0.0119,
                0.0347,
                0.0085,
                0.026,
                0.0256,
                0.0012,
                0.0426,
                0.0256
            },

            {
                0.0003,
                0.0003,
                0.0005,
                0.0009,
                0.0011,
                0.0038,
                0.0012,
                0.0012,
                0.0007,
                0.0017,
                0.0071,
                0.0026,
                0.0076,
                0.0019,
                0.0057,
                0.0056,
                0.0003,
                0.0094,
                0.0056
            },

            {
                0.0043,
                0.0047,
                0.0075,
                0.015,
                0.0187,
                0.0634,
                0.02,
                0.0208,
                0.011,
                0.0287,
                0.1191,
                0.0437,
                0.127,
                0.0312,
                0.0953,
                0.0936,
                0.0043,
                0.156,
                0.0936
            },

            {
                0.0011,
                0.0012,
                0.002,
                0.004,
                0.005,
                0.0169,
                0.0053,
                0.0056,
                0.0029,
                0.0077,
                0.0318,
                0.0116,
                0.0339,
                0.0083,
                0.0254,
                0.025,
                0.0011,
                0.0416,
                0.025
            },

            {
                0.0014,
                0.0016,
                0.0025,
                0.005,
                0.0062,
                0.0211,
                0.0067,
                0.0069,
                0.0037,
                0.0096,
                0.0397,
                0.0146,
                0.0423,
                0.0104,
                0.0318,
                0.0312,
                0.0014,
                0.052,
                0.0312
            },

            {
                0.0021,
                0.0023,
                0.0038,
                0.0075,
                0.0094,
                0.0317,
                0.01,
                0.0104,
                0.0055,
                0.0143,
                0.0595,
                0.0218,
                0.0635,
                0.0156,
                0.0476,
                0.0468,
                0.0021,
                0.078,
                0.0468
            },

            {
                4.14,
                4.554,
                6.75,
                13.5,
                12.528,
                41.681,
                18.0,
                17.233,
                9.9,
                23.753,
                46.406,
                29.232,
                49.5,
                20.88,
                37.125,
                62.64,
                4.14,
                104.4,
                62.64
            },

            {
                4.05,
                4.455,
                6.75,
                13.5,
                13.5,
                39.488,
                18.0,
                17.649,
                9.9,
                24.327,
                56.531,
                31.5,
                60.3,
                22.5,
                45.225,
                67.5,
                4.05,
                112.5,
                67.5
            },

            {
                0.216,
                0.2376,
                0.36,
                0.72,
                0.7344,
                2.223,
                0.96,
                0.9546,
                0.528,
                1.3158,
                3.285,
                1.7136,
                3.504,
                1.224,
                2.628,
                3.672,
                0.216,
                6.12,
                3.672
            },

            {
                0.46,
                0.506,
                0.75,
                1.5,
                1.392,
                4.6313,
                2.0,
                1.9148,
                1.1,
                2.6393,
                5.1563,
                3.248,
                5.5,
                2.32,
                4.125,
                6.96,
                0.46,
                11.6,
                6.96
            },

            {
                0.0331,
                0.0364,
                0.054,
                0.108,
                0.1002,
                0.3335,
                0.144,
                0.1379,
                0.0792,
                0.19,
                0.3713,
                0.2339,
                0.396,
                0.167,
                0.297,
                0.5011,
                0.0331,
                0.8352,
                0.5011
            },

            {
                0.4675,
                0.5143,
                0.825,
                1.65,
                2.0592,
                6.9713,
                2.2,
                2.2894,
                1.21,
                3.1556,
                13.097,
                4.8048,
                13.97,
                3.432,
                10.478,
                10.296,
                0.4675,
                17.16,
                10.296
            },

            {
                0.00085,
                0.00094,
                0.0015,
                0.003,
                0.0037,
                0.0127,
                0.004,
                0.0042,
                0.0022,
                0.0057,
                0.0238,
                0.0087,
                0.0254,
                0.0062,
                0.0191,
                0.0187,
                0.0009,
                0.0312,
                0.0187
            },

            {
                0.00113,
                0.00125,
                0.002,
                0.004,
                0.005,
                0.0169,
                0.0053,
                0.0056,
                0.0029,
                0.0077,
                0.0318,
                0.0116,
                0.0339,
                0.0083,
                0.0254,
                0.0254,
                0.0011,
                0.0416,
                0.025
            },

            {
                0.00142,
                0.00156,
                0.0025,
                0.005,
                0.0062,
                0.0211,
                0.0067,
                0.0069,
                0.0037,
                0.0096,
                0.0397,
                0.0146,
                0.0423,
                0.0104,
                0.0318,
                0.0312,
                0.0014,
                0.052,
                0.0312
            },

            {
                0.00283,
                0.00312,
                0.005,
                0.01,
                0.0125,
                0.0423,
                0.0133,
                0.0139,
                0.0073,
                0.0191,
                0.0794,
                0.0291,
                0.0847,
                0.0208,
                0.0635,
                0.0624,
                0.0028,
                0.104,
                0.0624
            },

            {
                0.00425,
                0.00468,
                0.0075,
                0.015,
                0.0187,
                0.0634,
                0.02,
                0.0208,
                0.011,
                0.0287,
                0.1191,
                0.0437,
                0.127,
                0.0312,
                0.0953,
                0.0936,
                0.0043,
                0.156,
                0.0936
            },

            {
                0.00567,
                0.00623,
                0.01,
                0.02,
                0.025,
                0.0845,
                0.0267,
                0.0278,
                0.0147,
                0.0383,
                0.1588,
                0.0582,
                0.1693,
                0.0416,
                0.127,
                0.1248,
                0.0057,
                0.208,
                0.1248
            },

            {
                0.00496,
                0.00545,
                0.00875,
                0.0175,
                0.0218,
                0.0739,
                0.0233,
                0.0243,
                0.0128,
                0.0335,
                0.1389,
                0.051,
                0.1482,
                0.0364,
                0.1111,
                0.1092,
                0.005,
                0.182,
                0.1092
            },

            {
                0.00567,
                0.00623,
                0.01,
                0.02,
                0.025,
                0.0845,
                0.0267,
                0.0278,
                0.0147,
                0.0383,
                0.1588,
                0.0582,
                0.1693,
                0.0416,
                0.127,
                0.1248,
                0.0057,
                0.208,
                0.1248
            },

            {
                0.00567,
                0.00623,
                0.01,
                0.02,
                0.025,
                0.0845,
                0.0267,
                0.0278,
                0.0147,
                0.0383,
                0.1588,
                0.0582,
                0.1693,
                0.0416,
                0.127,
                0.1248,
                0.0057,
                0.208,
                0.1248
            },

            {
                0.00638,
                0.00701,
                0.01125,
                0.0225,
                0.0281,
                0.0951,
                0.03,
                0.0312,
                0.0165,
                0.043,
                0.1786,
                0.0655,
                0.1905,
                0.0468,
                0.1429,
                0.1404,
                0.0064,
                0.234,
                0.1404
            },

            {
                0.00708,
                0.00779,
                0.0125,
                0.025,
                0.0312,
                0.1056,
                0.0333,
                0.0347,
                0.0183,
                0.0478,
                0.1984,
                0.0728,
                0.2117,
                0.052,
                0.1588,
                0.156,
                0.0071,
                0.26,
                0.156
            },

            {
                0.00779,
                0.00857,
                0.01375,
                0.0275,
                0.0343,
                0.1162,
                0.0367,
                0.0382,
                0.0202,
                0.0526,
                0.2183,
                0.0801,
                0.2328,
                0.0572,
                0.1746,
                0.1716,
                0.0078,
                0.286,
                0.1716
            },

            {
                0.0085,
                0.00935,
                0.015,
                0.03,
                0.0374,
                0.1268,
                0.04,
                0.0416,
                0.022,
                0.0574,
                0.2381,
                0.0874,
                0.254,
                0.0624,
                0.1905,
                0.1872,
                0.0085,
                0.312,
                0.1872
            }
        };

        // The tests run in sequence and the first match returns. The display branch is entered
        // only when the device code is 2420.
        int code = deviceType;
        if (code == 2408)
        {
            // For 2408 through 2419 the row equals the code minus 2408. For example, 2413 reads
            // row 5.
            return constants[0, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2409)
        {
            return constants[1, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2410)
        {
            return constants[2, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2411)
        {
            return constants[3, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2412)
        {
            return constants[4, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2413)
        {
            return constants[5, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2414)
        {
            // Devices 2414 and 2415 read different rows here (6 and 7), even though the default
            // model gives both a base rate of 4.5.
            return constants[6, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2415)
        {
            return constants[7, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2416)
        {
            // Device 2416 reads row 8.
            return constants[8, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2417)
        {
            return constants[9, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2418)
        {
            return constants[10, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        if (code == 2419)
        {
            // 2419 reads row 11, the last row for a non-display device. The display rows start
            // right after it.
            return constants[11, EmissionFactorCalculator.MapPartIndex(partType)];
        }

        // Display type 2434 has no row here, so a multidigit display returns 0.0 under the
        // alternate model.
        if (code == 2420)
        {
            // For a display device the row equals the display code minus 2409. For example,
            // display 2421 reads row 12 and 2427 reads row 18.
            if (displayType == 2421)
            {
                return constants[12, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2422)
            {
                return constants[13, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2423)
            {
                return constants[14, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2424)
            {
                return constants[15, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2425)
            {
                return constants[16, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2426)
            {
                // Display 2426 reads row 17. Rows 17, 19 and 20 hold identical values, matching
                // the equal default rate of 0.04 for displays 2426, 2428 and 2429.
                return constants[17, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2427)
            {
                // Display 2427 reads row 18, whose values are below row 17, in line with the
                // default model giving 2427 a lower rate than 2426.
                return constants[18, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2428)
            {
                // Display 2428 reads row 19, which has the same values as rows 17 and 20.
                return constants[19, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2429)
            {
                // Display 2429 reads row 20.
                return constants[20, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2430)
            {
                return constants[21, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2431)
            {
                return constants[22, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2432)
            {
                return constants[23, EmissionFactorCalculator.MapPartIndex(partType)];
            }

            if (displayType == 2433)
            {
                // Display 2433 reads row 24, the last of the 25 rows. Any display code past it
                // falls out of this block to the final return.
                return constants[24, EmissionFactorCalculator.MapPartIndex(partType)];
            }
        }

        // An unmatched device type, or a display device with an unlisted display type, returns
        // 0.0. That zeros the result in CalculateHeatFlow.
        return 0.0;
    }
}
