/*
 * Holds the static numeric data of EmissionFactorCalculator and contains no methods. The data
 * takes several forms: ascending axes of breakpoints; value arrays or one-column grids whose
 * lengths match those axes; nine-by-nine grids; matrices with 19 columns; and curves built from
 * InterpolationTable points that each take two numbers. Static field initializers in this part run
 * once, in the order written, so a field that names another, as PinCountCurves does, must stay
 * below the fields it names. None of the arrays is readonly, so a write to any entry changes it
 * for every later reader in the process.
 */
using System.Data.Odbc;

using System.Windows.Forms;

using Microsoft.Win32;

  partial class EmissionFactorCalculator
  {
    /// <summary>
    /// Public and static, so any code can assign it and the new value is shared by every reader for
    /// the rest of the process; it holds 0.0 until something assigns it.
    /// </summary>
    public static double ScaleFactor = 0.0;
    /// <summary>
    /// Status value 0, distinct from SuccessCode's 1. It is a static field rather than a const, so
    /// its value is read at run time and code in the class could assign it.
    /// </summary>
    private static int InvalidResult = 0;
    /// <summary>
    /// Status value 1. Like InvalidResult it is a plain static field, so the two stay
    /// distinguishable only while they hold different numbers.
    /// </summary>
    private static int SuccessCode = 1;
    /// <summary>
    /// One-entry axis holding 1.0. FactorTable and the other one-column grids have exactly one
    /// column, the same count as this axis, so the only valid index here is 0.
    /// </summary>
    private static double[] ScaleAxis = new double[] { 1.0 };
    /// <summary>
    /// 22 ascending breakpoints from 50 to 5000: steps of 50, then 100 up to 1000, 200 up to 2000
    /// and 500 up to 5000. FactorTable has 22 rows, so row i lines up with entry i; for example,
    /// 1000 at index 10 sits beside 0.0324. Changing the length here without changing FactorTable
    /// breaks that alignment.
    /// </summary>
    private static double[] AmountSteps = new double[]
    {
      50,
      100,
      200,
      300,
      400,
      500,
      600,
      700,
      800,
      900,
      1000,
      1200,
      1400,
      1600,
      1800,
      2000,
      2500,
      3000,
      3500,
      4000,
      4500,
      5000
    };
    /// <summary>
    /// 22 rows by one column; the row count matches AmountSteps and the column count matches
    /// ScaleAxis. Values rise steadily from 0.0122 in the first row to 0.0547 in the last, about
    /// 4.5 times across the hundredfold span of AmountSteps (50 to 5000).
    /// </summary>
    private static double[,] FactorTable = new double[,]
    {
      { 0.0122 },
      { 0.0153 },
      { 0.0191 },
      { 0.0218 },
      { 0.024 },
      { 0.0258 },
      { 0.0274 },
      { 0.0288 },
      { 0.0301 },
      { 0.0313 },
      { 0.0324 },
      { 0.0343 },
      { 0.0361 },
      { 0.0377 },
      { 0.0392 },
      { 0.0406 },
      { 0.0437 },
      { 0.0463 },
      { 0.0487 },
      { 0.0509 },
      { 0.0529 },
      { 0.0547 }
    };
    /// <summary>
    /// 46 InterpolationTable points, each built from a first and a second number. First numbers
    /// rise by 2 from 25 to 95, then by 5 from 130 to 175. There is no point between 95 and 130,
    /// where the second number jumps from 4.813 to 20.159. Over the 2-unit steps the second number
    /// grows by about 15 percent per step near 25 and about 9 percent near 95, reaching 91.499 at
    /// 175.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve0 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.115),
      new InterpolationTable(29.0, 0.131),
      new InterpolationTable(31.0, 0.149),
      new InterpolationTable(33.0, 0.17),
      new InterpolationTable(35.0, 0.194),
      new InterpolationTable(37.0, 0.22),
      new InterpolationTable(39.0, 0.249),
      new InterpolationTable(41.0, 0.282),
      new InterpolationTable(43.0, 0.319),
      new InterpolationTable(45.0, 0.36),
      new InterpolationTable(47.0, 0.406),
      new InterpolationTable(49.0, 0.456),
      new InterpolationTable(51.0, 0.513),
      new InterpolationTable(53.0, 0.575),
      new InterpolationTable(55.0, 0.644),
      new InterpolationTable(57.0, 0.721),
      new InterpolationTable(59.0, 0.805),
      new InterpolationTable(61.0, 0.898),
      new InterpolationTable(63.0, 1.001),
      new InterpolationTable(65.0, 1.114),
      new InterpolationTable(67.0, 1.238),
      new InterpolationTable(69.0, 1.374),
      new InterpolationTable(71.0, 1.523),
      new InterpolationTable(73.0, 1.687),
      new InterpolationTable(75.0, 1.866),
      new InterpolationTable(77.0, 2.061),
      new InterpolationTable(79.0, 2.274),
      new InterpolationTable(81.0, 2.507),
      new InterpolationTable(83.0, 2.761),
      new InterpolationTable(85.0, 3.036),
      new InterpolationTable(87.0, 3.336),
      new InterpolationTable(89.0, 3.662),
      new InterpolationTable(91.0, 4.015),
      new InterpolationTable(93.0, 4.398),
      new InterpolationTable(95.0, 4.813),
      new InterpolationTable(130.0, 20.159),
      new InterpolationTable(135.0, 24.245),
      new InterpolationTable(140.0, 29.029),
      new InterpolationTable(145.0, 34.607),
      new InterpolationTable(150.0, 41.087),
      new InterpolationTable(155.0, 48.584),
      new InterpolationTable(160.0, 57.228),
      new InterpolationTable(165.0, 67.158),
      new InterpolationTable(170.0, 78.526),
      new InterpolationTable(175.0, 91.499)
    };
    /// <summary>
    /// 19 points with first numbers every 5 from 30 to 120 and a second number of 1.0 at 40. Values
    /// climb in flat pairs, such as 0.95 at both 30 and 35 and 1.5 at both 110 and 115, ending at
    /// 1.55. TemperatureCurve37 holds the same 19 pairs.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve1 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.1),
      new InterpolationTable(60.0, 1.1),
      new InterpolationTable(65.0, 1.15),
      new InterpolationTable(70.0, 1.2),
      new InterpolationTable(75.0, 1.25),
      new InterpolationTable(80.0, 1.25),
      new InterpolationTable(85.0, 1.3),
      new InterpolationTable(90.0, 1.35),
      new InterpolationTable(95.0, 1.35),
      new InterpolationTable(100.0, 1.4),
      new InterpolationTable(105.0, 1.45),
      new InterpolationTable(110.0, 1.5),
      new InterpolationTable(115.0, 1.5),
      new InterpolationTable(120.0, 1.55)
    };
    /// <summary>
    /// 19 points from 30 to 120 in steps of 5, passing 1.0 at 40 and ending at 2.05. Steps of 0.05
    /// up to 75 widen to 0.1 in places, e.g. 1.35 at 75 to 1.45 at 80. TemperatureCurve35,
    /// TemperatureCurve41, TemperatureCurve44 and TemperatureCurve46 repeat these pairs exactly in
    /// separate arrays, so an edit here does not carry over to them.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve2 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.1),
      new InterpolationTable(55.0, 1.15),
      new InterpolationTable(60.0, 1.2),
      new InterpolationTable(65.0, 1.25),
      new InterpolationTable(70.0, 1.3),
      new InterpolationTable(75.0, 1.35),
      new InterpolationTable(80.0, 1.45),
      new InterpolationTable(85.0, 1.5),
      new InterpolationTable(90.0, 1.6),
      new InterpolationTable(95.0, 1.65),
      new InterpolationTable(100.0, 1.7),
      new InterpolationTable(105.0, 1.8),
      new InterpolationTable(110.0, 1.9),
      new InterpolationTable(115.0, 1.95),
      new InterpolationTable(120.0, 2.05)
    };
    /// <summary>
    /// 19 points from 30 to 120 with 1.0 at 40. Below 40 it falls to 0.8 at 30; above 40 it climbs
    /// faster, reaching 10.7 at 120. TemperatureCurve45 shares its first numbers and most second
    /// numbers but holds 1.7, 8.0 and 9.3 at 60, 110 and 115, where this curve has 1.6, 7.0 and
    /// 8.3.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve3 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.8),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.15),
      new InterpolationTable(50.0, 1.3),
      new InterpolationTable(55.0, 1.5),
      new InterpolationTable(60.0, 1.6),
      new InterpolationTable(65.0, 2.0),
      new InterpolationTable(70.0, 2.35),
      new InterpolationTable(75.0, 2.7),
      new InterpolationTable(80.0, 3.2),
      new InterpolationTable(85.0, 3.7),
      new InterpolationTable(90.0, 4.35),
      new InterpolationTable(95.0, 5.1),
      new InterpolationTable(100.0, 5.95),
      new InterpolationTable(105.0, 6.9),
      new InterpolationTable(110.0, 7.0),
      new InterpolationTable(115.0, 8.3),
      new InterpolationTable(120.0, 10.7)
    };
    /// <summary>
    /// 19 points from 30 to 120 whose second numbers move in plateaus rather than at every step:
    /// 1.0 from 35 to 45, 1.1 from 50 to 65, 1.2 from 70 to 80, 1.3 from 85 to 100, 1.4 from 105 to
    /// 115, then 1.5 at 120. Only the first point, 0.9 at 30, lies below 1.0.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve4 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 1.0),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.0),
      new InterpolationTable(50.0, 1.1),
      new InterpolationTable(55.0, 1.1),
      new InterpolationTable(60.0, 1.1),
      new InterpolationTable(65.0, 1.1),
      new InterpolationTable(70.0, 1.2),
      new InterpolationTable(75.0, 1.2),
      new InterpolationTable(80.0, 1.2),
      new InterpolationTable(85.0, 1.3),
      new InterpolationTable(90.0, 1.3),
      new InterpolationTable(95.0, 1.3),
      new InterpolationTable(100.0, 1.3),
      new InterpolationTable(105.0, 1.4),
      new InterpolationTable(110.0, 1.4),
      new InterpolationTable(115.0, 1.4),
      new InterpolationTable(120.0, 1.5)
    };
    /// <summary>
    /// 19 points from 30 to 120, with 1.0 at 40 rising to 4.65 at 120. The increments widen from
    /// 0.1 per 5 units near 40 to between 0.35 and 0.45 near the top, e.g. 3.5 at 105, 3.85 at 110,
    /// 4.2 at 115 and 4.65 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve5 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.8),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.1),
      new InterpolationTable(50.0, 1.2),
      new InterpolationTable(55.0, 1.3),
      new InterpolationTable(60.0, 1.45),
      new InterpolationTable(65.0, 1.6),
      new InterpolationTable(70.0, 1.65),
      new InterpolationTable(75.0, 1.9),
      new InterpolationTable(80.0, 2.1),
      new InterpolationTable(85.0, 2.35),
      new InterpolationTable(90.0, 2.6),
      new InterpolationTable(95.0, 2.85),
      new InterpolationTable(100.0, 3.15),
      new InterpolationTable(105.0, 3.5),
      new InterpolationTable(110.0, 3.85),
      new InterpolationTable(115.0, 4.2),
      new InterpolationTable(120.0, 4.65)
    };
    /// <summary>
    /// Nine breakpoints from 0.1 to 0.9 in steps of 0.1. ShellLossFactors, CoreLossFactors,
    /// ValueSeries07, RotorLossFactors and StatorLossFactors follow with nine entries each, and
    /// each of them holds 1.0 at index 4, the position of 0.5 here.
    /// </summary>
    private static double[] LossBreakpoints = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine values aligned with LossBreakpoints, with 1.0 at 0.5. Above that point each value is
    /// about 1.8 times the one before (1.0, 1.8, 3.3, 5.9, 10.6). Below it the values shrink to 0.1
    /// at breakpoint 0.1, so the top entry is 106 times the bottom one.
    /// </summary>
    private static double[] ShellLossFactors = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.6,
      1.0,
      1.8,
      3.3,
      5.9,
      10.6
    };
    /// <summary>
    /// Nine values aligned with LossBreakpoints, with 1.0 at 0.5. Above that point each step
    /// multiplies by roughly 1.4 (1.0, 1.4, 2.0, 2.9, 4.1), a gentler slope than ShellLossFactors;
    /// the lowest entry is 0.2.
    /// </summary>
    private static double[] CoreLossFactors = new double[]
    {
      0.2,
      0.3,
      0.5,
      0.7,
      1.0,
      1.4,
      2.0,
      2.9,
      4.1
    };
    /// <summary>
    /// Nine values aligned with LossBreakpoints, with 1.0 at 0.5 and a factor of roughly 1.5
    /// between neighbours above it (1.0, 1.5, 2.3, 3.4, 5.2). Below it they fall through 0.7 and
    /// 0.4 to 0.3 and 0.2. ModeThreeValues and ValueSeries67 hold the same nine numbers.
    /// </summary>
    private static double[] ValueSeries07 = new double[]
    {
      0.2,
      0.3,
      0.4,
      0.7,
      1.0,
      1.5,
      2.3,
      3.4,
      5.2
    };
    /// <summary>
    /// Nine values aligned with LossBreakpoints, with 1.0 at 0.5; this is the flattest list of its
    /// group, running from 0.4 at the bottom to 2.6 at the top. ModeTwoValues and LowValues hold
    /// the same numbers, and FactorGrid63 holds their pairwise products.
    /// </summary>
    private static double[] RotorLossFactors = new double[]
    {
      0.4,
      0.5,
      0.6,
      0.8,
      1.0,
      1.3,
      1.6,
      2.1,
      2.6
    };
    /// <summary>
    /// Nine values aligned with LossBreakpoints: 1.0 at 0.5, then 1.6, 2.5, 4.0 and 6.3. Each upper
    /// step is close to a factor of 1.58, so two steps give about 2.5 and four give about 6.3.
    /// Below 0.5 the values fall through 0.6 and 0.4 to 0.3 and 0.2.
    /// </summary>
    private static double[] StatorLossFactors = new double[]
    {
      0.2,
      0.3,
      0.4,
      0.6,
      1.0,
      1.6,
      2.5,
      4.0,
      6.3
    };
    /// <summary>
    /// 17 points every 5 from 30 to 100, then at 110 and 120, so the last two gaps are 10 units
    /// wide. Second numbers rise by 0.025 per step from 0.95 at 30 to 1.25 at 90, with 1.0 at 40,
    /// then faster to 1.5 at 120. TemperatureCurve49 holds the same 17 pairs.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve6 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.025),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.075),
      new InterpolationTable(60.0, 1.1),
      new InterpolationTable(65.0, 1.125),
      new InterpolationTable(70.0, 1.15),
      new InterpolationTable(75.0, 1.175),
      new InterpolationTable(80.0, 1.2),
      new InterpolationTable(85.0, 1.225),
      new InterpolationTable(90.0, 1.25),
      new InterpolationTable(95.0, 1.3),
      new InterpolationTable(100.0, 1.35),
      new InterpolationTable(110.0, 1.4),
      new InterpolationTable(120.0, 1.5)
    };
    /// <summary>
    /// 25 points from 30 to 150 in steps of 5, reaching further than most 30-based curves here,
    /// which stop at 120. From 0.8 at 30 and 1.0 at 40 it rises to 11.0 at 120 and 24.5 at 150. The
    /// increments above 120 range from 1.0 to 3.0 per step.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve7 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.8),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.15),
      new InterpolationTable(50.0, 1.3),
      new InterpolationTable(55.0, 1.5),
      new InterpolationTable(60.0, 1.7),
      new InterpolationTable(65.0, 2.0),
      new InterpolationTable(70.0, 2.35),
      new InterpolationTable(75.0, 2.75),
      new InterpolationTable(80.0, 3.2),
      new InterpolationTable(85.0, 3.75),
      new InterpolationTable(90.0, 4.85),
      new InterpolationTable(95.0, 5.1),
      new InterpolationTable(100.0, 6.0),
      new InterpolationTable(105.0, 7.0),
      new InterpolationTable(110.0, 8.0),
      new InterpolationTable(115.0, 9.5),
      new InterpolationTable(120.0, 11.0),
      new InterpolationTable(125.0, 13.5),
      new InterpolationTable(130.0, 14.5),
      new InterpolationTable(135.0, 16.5),
      new InterpolationTable(140.0, 18.5),
      new InterpolationTable(145.0, 21.5),
      new InterpolationTable(150.0, 24.5)
    };
    /// <summary>
    /// 36 ascending breakpoints: every whole number from 1 to 20, then every 5 from 25 to 100.
    /// SpeedFactors has the same 36 entries, so entry i of each belongs together; for example, 20
    /// at index 19 pairs with 2.94, and 100 at index 35 pairs with 11.1.
    /// </summary>
    private static double[] SpeedBreakpoints = new double[]
    {
      1.0,
      2.0,
      3.0,
      4.0,
      5.0,
      6.0,
      7.0,
      8.0,
      9.0,
      10.0,
      11.0,
      12.0,
      13.0,
      14.0,
      15.0,
      16.0,
      17.0,
      18.0,
      19.0,
      20.0,
      25.0,
      30.0,
      35.0,
      40.0,
      45.0,
      50.0,
      55.0,
      60.0,
      65.0,
      70.0,
      75.0,
      80.0,
      85.0,
      90.0,
      95.0,
      100.0
    };
    /// <summary>
    /// 36 values aligned with SpeedBreakpoints, starting at 1.0 for breakpoint 1. They grow nearly
    /// in a straight line: about 0.102 per unit up to 20 (2.94 at 20), then 0.51 per 5 units (3.45
    /// at 25), which is the same slope. So 1 + 0.102 × 99 ≈ 11.1, the value at 100.
    /// </summary>
    private static double[] SpeedFactors = new double[]
    {
      1.0,
      1.11,
      1.21,
      1.31,
      1.41,
      1.51,
      1.62,
      1.72,
      1.82,
      1.92,
      2.02,
      2.13,
      2.23,
      2.33,
      2.43,
      2.53,
      2.64,
      2.74,
      2.84,
      2.94,
      3.45,
      3.96,
      4.47,
      4.98,
      5.49,
      6.0,
      6.51,
      7.02,
      7.53,
      8.04,
      8.55,
      9.06,
      9.57,
      10.08,
      10.59,
      11.1
    };
    /// <summary>
    /// One-entry list holding 1.0. BipolarWeights and GridRates16, declared after it, have one
    /// column each, matching this length.
    /// </summary>
    private static double[] BaseValues12 = new double[]
    {
      1.0
    };
    /// <summary>
    /// 21 ascending breakpoints from 50 to 60000: steps of 50, then 100 up to 1000, 2000 up to
    /// 9000, then 10000 and steps of 10000 up to 60000. BipolarWeights has 21 rows to match, so
    /// 1000 at index 10 lines up with 0.0215 there.
    /// </summary>
    private static double[] BipolarGateCounts = new double[]
    {
      50,
      100,
      200,
      300,
      400,
      500,
      600,
      700,
      800,
      900,
      1000,
      3000,
      5000,
      7000,
      9000,
      10000,
      20000,
      30000,
      40000,
      50000,
      60000
    };
    /// <summary>
    /// 37 ascending breakpoints. The first 21 match BipolarGateCounts exactly; the list then
    /// continues through 80000 and 100000, in steps of 200000 to 900000, and in steps of one
    /// million from 1000000 to 10000000. GridRates16, ClassOneRates and ClassFourRates each have 37
    /// rows, the same count.
    /// </summary>
    private static double[] MosGateCounts = new double[]
    {
      50,
      100,
      200,
      300,
      400,
      500,
      600,
      700,
      800,
      900,
      1000,
      3000,
      5000,
      7000,
      9000,
      10000,
      20000,
      30000,
      40000,
      50000,
      60000,
      80000,
      100000,
      300000,
      500000,
      700000,
      900000,
      1000000.0,
      2000000.0,
      3000000.0,
      4000000.0,
      5000000.0,
      6000000.0,
      7000000.0,
      8000000.0,
      9000000.0,
      10000000.0
    };
    /// <summary>
    /// 21 rows by one column, with row i matched to BipolarGateCounts[i]; values rise from 0.0098
    /// at 50 to 0.0629 at 60000. The rise per row slows as the breakpoints spread: +0.002 between
    /// 50 and 100, but only +0.0029 between 50000 and 60000 despite a 10000-unit step.
    /// </summary>
    private static double[,] BipolarWeights = new double[,]
    {
      { 0.0098 },
      { 0.0118 },
      { 0.0141 },
      { 0.0157 },
      { 0.0169 },
      { 0.018 },
      { 0.0188 },
      { 0.0196 },
      { 0.0203 },
      { 0.021 },
      { 0.0215 },
      { 0.0287 },
      { 0.0328 },
      { 0.0359 },
      { 0.0383 },
      { 0.0394 },
      { 0.0472 },
      { 0.0525 },
      { 0.0566 },
      { 0.06 },
      { 0.0629 }
    };
    /// <summary>
    /// 37 rows by one column, one per MosGateCounts entry, rising from 0.0021 at 50 to 0.0212 at
    /// 10000000. Across the last ten rows, each a further million, the value moves only from 0.0137
    /// to 0.0212.
    /// </summary>
    private static double[,] GridRates16 = new double[,]
    {
      { 0.0021 },
      { 0.0024 },
      { 0.0027 },
      { 0.0029 },
      { 0.0031 },
      { 0.0032 },
      { 0.0033 },
      { 0.0034 },
      { 0.0035 },
      { 0.0036 },
      { 0.0037 },
      { 0.0045 },
      { 0.005 },
      { 0.0053 },
      { 0.0056 },
      { 0.0057 },
      { 0.0065 },
      { 0.007 },
      { 0.0074 },
      { 0.0077 },
      { 0.008 },
      { 0.0085 },
      { 0.0088 },
      { 0.0109 },
      { 0.012 },
      { 0.0128 },
      { 0.0134 },
      { 0.0137 },
      { 0.0156 },
      { 0.0168 },
      { 0.0178 },
      { 0.0185 },
      { 0.0192 },
      { 0.0198 },
      { 0.0203 },
      { 0.0207 },
      { 0.0212 }
    };
    /// <summary>
    /// 55 points with first numbers every 2 from 25 to 105, then every 5 to 175. Second numbers
    /// start at 0.1 and grow by about 7 percent per 2-unit step near the start (0.1, 0.107, 0.115),
    /// reaching 0.971 at 105 and 3.643 at 175. This is the lowest end value of the 25-to-175 curves
    /// here.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve8 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.107),
      new InterpolationTable(29.0, 0.115),
      new InterpolationTable(31.0, 0.124),
      new InterpolationTable(33.0, 0.132),
      new InterpolationTable(35.0, 0.142),
      new InterpolationTable(37.0, 0.152),
      new InterpolationTable(39.0, 0.162),
      new InterpolationTable(41.0, 0.173),
      new InterpolationTable(43.0, 0.184),
      new InterpolationTable(45.0, 0.196),
      new InterpolationTable(47.0, 0.209),
      new InterpolationTable(49.0, 0.223),
      new InterpolationTable(51.0, 0.237),
      new InterpolationTable(53.0, 0.252),
      new InterpolationTable(55.0, 0.267),
      new InterpolationTable(57.0, 0.283),
      new InterpolationTable(59.0, 0.3),
      new InterpolationTable(61.0, 0.318),
      new InterpolationTable(63.0, 0.337),
      new InterpolationTable(65.0, 0.356),
      new InterpolationTable(67.0, 0.377),
      new InterpolationTable(69.0, 0.398),
      new InterpolationTable(71.0, 0.42),
      new InterpolationTable(73.0, 0.444),
      new InterpolationTable(75.0, 0.468),
      new InterpolationTable(77.0, 0.493),
      new InterpolationTable(79.0, 0.519),
      new InterpolationTable(81.0, 0.547),
      new InterpolationTable(83.0, 0.575),
      new InterpolationTable(85.0, 0.605),
      new InterpolationTable(87.0, 0.636),
      new InterpolationTable(89.0, 0.668),
      new InterpolationTable(91.0, 0.701),
      new InterpolationTable(93.0, 0.735),
      new InterpolationTable(95.0, 0.771),
      new InterpolationTable(97.0, 0.808),
      new InterpolationTable(99.0, 0.847),
      new InterpolationTable(101.0, 0.887),
      new InterpolationTable(103.0, 0.928),
      new InterpolationTable(105.0, 0.971),
      new InterpolationTable(110.0, 1.084),
      new InterpolationTable(115.0, 1.207),
      new InterpolationTable(120.0, 1.341),
      new InterpolationTable(125.0, 1.485),
      new InterpolationTable(130.0, 1.641),
      new InterpolationTable(135.0, 1.809),
      new InterpolationTable(140.0, 1.989),
      new InterpolationTable(145.0, 2.182),
      new InterpolationTable(150.0, 2.389),
      new InterpolationTable(155.0, 2.609),
      new InterpolationTable(160.0, 2.845),
      new InterpolationTable(165.0, 3.095),
      new InterpolationTable(170.0, 3.361),
      new InterpolationTable(175.0, 3.643)
    };
    /// <summary>
    /// The same 55 first numbers as TemperatureCurve8, but with a steeper rise: about 10 percent
    /// per 2-unit step at the start (0.1, 0.11, 0.122), 2.217 at 105 and 13.445 at 175. At 175 it
    /// stands at about 134 times its value at 25.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve9 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.11),
      new InterpolationTable(29.0, 0.122),
      new InterpolationTable(31.0, 0.134),
      new InterpolationTable(33.0, 0.147),
      new InterpolationTable(35.0, 0.161),
      new InterpolationTable(37.0, 0.176),
      new InterpolationTable(39.0, 0.193),
      new InterpolationTable(41.0, 0.211),
      new InterpolationTable(43.0, 0.23),
      new InterpolationTable(45.0, 0.251),
      new InterpolationTable(47.0, 0.274),
      new InterpolationTable(49.0, 0.298),
      new InterpolationTable(51.0, 0.324),
      new InterpolationTable(53.0, 0.352),
      new InterpolationTable(55.0, 0.382),
      new InterpolationTable(57.0, 0.414),
      new InterpolationTable(59.0, 0.448),
      new InterpolationTable(61.0, 0.485),
      new InterpolationTable(63.0, 0.524),
      new InterpolationTable(65.0, 0.566),
      new InterpolationTable(67.0, 0.611),
      new InterpolationTable(69.0, 0.658),
      new InterpolationTable(71.0, 0.709),
      new InterpolationTable(73.0, 0.763),
      new InterpolationTable(75.0, 0.82),
      new InterpolationTable(77.0, 0.881),
      new InterpolationTable(79.0, 0.945),
      new InterpolationTable(81.0, 1.014),
      new InterpolationTable(83.0, 1.087),
      new InterpolationTable(85.0, 1.164),
      new InterpolationTable(87.0, 1.245),
      new InterpolationTable(89.0, 1.331),
      new InterpolationTable(91.0, 1.422),
      new InterpolationTable(93.0, 1.518),
      new InterpolationTable(95.0, 1.62),
      new InterpolationTable(97.0, 1.727),
      new InterpolationTable(99.0, 1.84),
      new InterpolationTable(101.0, 1.959),
      new InterpolationTable(103.0, 2.085),
      new InterpolationTable(105.0, 2.217),
      new InterpolationTable(110.0, 2.577),
      new InterpolationTable(115.0, 2.984),
      new InterpolationTable(120.0, 3.443),
      new InterpolationTable(125.0, 3.958),
      new InterpolationTable(130.0, 4.534),
      new InterpolationTable(135.0, 5.177),
      new InterpolationTable(140.0, 5.892),
      new InterpolationTable(145.0, 6.686),
      new InterpolationTable(150.0, 7.563),
      new InterpolationTable(155.0, 8.531),
      new InterpolationTable(160.0, 9.597),
      new InterpolationTable(165.0, 10.766),
      new InterpolationTable(170.0, 12.046),
      new InterpolationTable(175.0, 13.445)
    };
    /// <summary>
    /// 19 points from 30 to 120, with 1.0 at 40 and 3.15 at 120. Increments are 0.05 at first and
    /// grow to between 0.15 and 0.25 per step near the top, e.g. 2.35 at 100 and 2.55 at 105.
    /// TemperatureCurve36, TemperatureCurve40 and TemperatureCurve50 repeat these 19 pairs exactly.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve10 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.15),
      new InterpolationTable(55.0, 1.25),
      new InterpolationTable(60.0, 1.3),
      new InterpolationTable(65.0, 1.4),
      new InterpolationTable(70.0, 1.5),
      new InterpolationTable(75.0, 1.65),
      new InterpolationTable(80.0, 1.75),
      new InterpolationTable(85.0, 1.9),
      new InterpolationTable(90.0, 2.05),
      new InterpolationTable(95.0, 2.2),
      new InterpolationTable(100.0, 2.35),
      new InterpolationTable(105.0, 2.55),
      new InterpolationTable(110.0, 2.7),
      new InterpolationTable(115.0, 2.9),
      new InterpolationTable(120.0, 3.15)
    };
    /// <summary>
    /// 19 points from 30 to 120 with 1.0 at 40, reaching the highest value at 120 of the 30-to-120
    /// curves here: 1.85 at 60, 3.8 at 80, 7.8 at 100 and 15.4 at 120, roughly doubling every 20
    /// units.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve11 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.8),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.15),
      new InterpolationTable(50.0, 1.35),
      new InterpolationTable(55.0, 1.55),
      new InterpolationTable(60.0, 1.85),
      new InterpolationTable(65.0, 2.2),
      new InterpolationTable(70.0, 2.65),
      new InterpolationTable(75.0, 3.2),
      new InterpolationTable(80.0, 3.8),
      new InterpolationTable(85.0, 4.55),
      new InterpolationTable(90.0, 5.45),
      new InterpolationTable(95.0, 6.55),
      new InterpolationTable(100.0, 7.8),
      new InterpolationTable(105.0, 9.3),
      new InterpolationTable(110.0, 11.05),
      new InterpolationTable(115.0, 13.05),
      new InterpolationTable(120.0, 15.4)
    };
    /// <summary>
    /// 19 points from 30 to 120 with 1.0 at 40. Second numbers climb mostly by 0.025 per step, with
    /// 0.05 steps in places such as 1.175 at 75 to 1.225 at 80, ending at 1.525. It covers the same
    /// range as TemperatureCurve6 but includes 105 and 115, so every gap is 5 units.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve12 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.025),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.075),
      new InterpolationTable(60.0, 1.1),
      new InterpolationTable(65.0, 1.125),
      new InterpolationTable(70.0, 1.15),
      new InterpolationTable(75.0, 1.175),
      new InterpolationTable(80.0, 1.225),
      new InterpolationTable(85.0, 1.25),
      new InterpolationTable(90.0, 1.3),
      new InterpolationTable(95.0, 1.325),
      new InterpolationTable(100.0, 1.35),
      new InterpolationTable(105.0, 1.4),
      new InterpolationTable(110.0, 1.45),
      new InterpolationTable(115.0, 1.475),
      new InterpolationTable(120.0, 1.525)
    };
    /// <summary>
    /// 19 points from 30 to 120 ending at 2.05. From 40 upward it matches TemperatureCurve2 pair
    /// for pair, but it starts with 0.95 at both 30 and 35, where TemperatureCurve2 has 0.9 and
    /// 0.95.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve13 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.1),
      new InterpolationTable(55.0, 1.15),
      new InterpolationTable(60.0, 1.2),
      new InterpolationTable(65.0, 1.25),
      new InterpolationTable(70.0, 1.3),
      new InterpolationTable(75.0, 1.35),
      new InterpolationTable(80.0, 1.45),
      new InterpolationTable(85.0, 1.5),
      new InterpolationTable(90.0, 1.6),
      new InterpolationTable(95.0, 1.65),
      new InterpolationTable(100.0, 1.7),
      new InterpolationTable(105.0, 1.8),
      new InterpolationTable(110.0, 1.9),
      new InterpolationTable(115.0, 1.95),
      new InterpolationTable(120.0, 2.05)
    };
    /// <summary>
    /// Nine weights from 0.1 to 0.9 in steps of 0.1. ReverseWeights holds the same nine numbers,
    /// and FactorGrid19 has nine rows and nine columns, matching both lists in count.
    /// </summary>
    private static double[] ForwardWeights = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// The same nine numbers as ForwardWeights, 0.1 to 0.9. The two are separate arrays, so
    /// changing an entry in one leaves the other unchanged.
    /// </summary>
    private static double[] ReverseWeights = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine-by-nine grid in which every row is its first entry times the same column multipliers:
    /// 1, 1, 1, 1, 1, 1.1, 1.1, 1.2 and 1.3. The first column equals ModeOneValues (0.3 up to 3.2).
    /// For instance, row 8, column 8 is 3.2 × 1.3 = 4.16, row 1, column 7 is 0.4 × 1.2 = 0.48, and
    /// row 4, column 4 is 1.0.
    /// </summary>
    private static double[,] FactorGrid19 = new double[,]
    {
      { 0.3, 0.3, 0.3, 0.3, 0.3, 0.33, 0.33, 0.36, 0.39 },
      { 0.4, 0.4, 0.4, 0.4, 0.4, 0.44, 0.44, 0.48, 0.52 },
      { 0.6, 0.6, 0.6, 0.6, 0.6, 0.66, 0.66, 0.72, 0.78 },
      { 0.7, 0.7, 0.7, 0.7, 0.7, 0.77, 0.77, 0.84, 0.91 },
      { 1.0, 1.0, 1.0, 1.0, 1.0, 1.1, 1.1, 1.2, 1.3 },
      { 1.3, 1.3, 1.3, 1.3, 1.3, 1.43, 1.43, 1.56, 1.69 },
      { 1.8, 1.8, 1.8, 1.8, 1.8, 1.98, 1.98, 2.16, 2.34 },
      { 2.4, 2.4, 2.4, 2.4, 2.4, 2.64, 2.64, 2.88, 3.12 },
      { 3.2, 3.2, 3.2, 3.2, 3.2, 3.52, 3.52, 3.84, 4.16 }
    };
    /// <summary>
    /// Nine breakpoints from 0.1 to 0.9. ModeOneValues, ModeTwoValues and ModeThreeValues each hold
    /// nine values with 1.0 at index 4, the position of 0.5 here.
    /// </summary>
    private static double[] Breakpoints = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, identical to the first column of FactorGrid19 and to
    /// HighValues. They run from 0.3 up to 3.2, with 1.3, 1.8 and 2.4 between 1.0 and the top.
    /// </summary>
    private static double[] ModeOneValues = new double[]
    {
      0.3,
      0.4,
      0.6,
      0.7,
      1.0,
      1.3,
      1.8,
      2.4,
      3.2
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, identical to RotorLossFactors and LowValues: 0.4, 0.5, 0.6
    /// and 0.8 below 1.0, and 1.3, 1.6, 2.1 and 2.6 above it.
    /// </summary>
    private static double[] ModeTwoValues = new double[]
    {
      0.4,
      0.5,
      0.6,
      0.8,
      1.0,
      1.3,
      1.6,
      2.1,
      2.6
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, identical to ValueSeries07 and ValueSeries67. This is the
    /// widest spread of the three mode lists, from 0.2 to 5.2, a ratio of 26.
    /// </summary>
    private static double[] ModeThreeValues = new double[]
    {
      0.2,
      0.3,
      0.4,
      0.7,
      1.0,
      1.5,
      2.3,
      3.4,
      5.2
    };
    /// <summary>
    /// 55 points from 25 to 175 on the same first numbers as TemperatureCurve8. After a first step
    /// of 11 percent, second numbers grow by about 17 to 23 percent per step up to 73. From 73 to
    /// 120 they grow by exactly 10 percent per step (6.78, 7.458, 8.204 … 41.468), and from 120 on
    /// by 15 percent per step (47.688, 54.842 … 192.927).
    /// </summary>
    private static InterpolationTable[] TemperatureCurve14 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.111),
      new InterpolationTable(29.0, 0.136),
      new InterpolationTable(31.0, 0.166),
      new InterpolationTable(33.0, 0.203),
      new InterpolationTable(35.0, 0.247),
      new InterpolationTable(37.0, 0.301),
      new InterpolationTable(39.0, 0.364),
      new InterpolationTable(41.0, 0.44),
      new InterpolationTable(43.0, 0.531),
      new InterpolationTable(45.0, 0.639),
      new InterpolationTable(47.0, 0.766),
      new InterpolationTable(49.0, 0.918),
      new InterpolationTable(51.0, 1.096),
      new InterpolationTable(53.0, 1.307),
      new InterpolationTable(55.0, 1.555),
      new InterpolationTable(57.0, 1.846),
      new InterpolationTable(59.0, 2.187),
      new InterpolationTable(61.0, 2.586),
      new InterpolationTable(63.0, 3.051),
      new InterpolationTable(65.0, 3.593),
      new InterpolationTable(67.0, 4.223),
      new InterpolationTable(69.0, 4.954),
      new InterpolationTable(71.0, 5.801),
      new InterpolationTable(73.0, 6.78),
      new InterpolationTable(75.0, 7.458),
      new InterpolationTable(77.0, 8.204),
      new InterpolationTable(79.0, 9.025),
      new InterpolationTable(81.0, 9.927),
      new InterpolationTable(83.0, 10.920),
      new InterpolationTable(85.0, 12.012),
      new InterpolationTable(87.0, 13.213),
      new InterpolationTable(89.0, 14.534),
      new InterpolationTable(91.0, 15.988),
      new InterpolationTable(93.0, 17.587),
      new InterpolationTable(95.0, 19.345),
      new InterpolationTable(97.0, 21.28),
      new InterpolationTable(99.0, 23.408),
      new InterpolationTable(101.0, 25.749),
      new InterpolationTable(103.0, 28.323),
      new InterpolationTable(105.0, 31.156),
      new InterpolationTable(110.0, 34.271),
      new InterpolationTable(115.0, 37.698),
      new InterpolationTable(120.0, 41.468),
      new InterpolationTable(125.0, 47.688),
      new InterpolationTable(130.0, 54.842),
      new InterpolationTable(135.0, 63.068),
      new InterpolationTable(140.0, 72.528),
      new InterpolationTable(145.0, 83.407),
      new InterpolationTable(150.0, 95.919),
      new InterpolationTable(155.0, 110.306),
      new InterpolationTable(160.0, 126.852),
      new InterpolationTable(165.0, 145.880),
      new InterpolationTable(170.0, 167.762),
      new InterpolationTable(175.0, 192.927)
    };
    /// <summary>
    /// 19 points from 35 to 125 in steps of 5, with 1.0 at 45 rather than at 40 as in the 30-based
    /// curves. Each step multiplies by about 1.12 to 1.19: 0.71 at 35, 1.19 at 50, 5.0 at 100 and
    /// 8.95 at 125.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve15 = new InterpolationTable[]
    {
      new InterpolationTable(35.0, 0.71),
      new InterpolationTable(40.0, 0.84),
      new InterpolationTable(45.0, 1.0),
      new InterpolationTable(50.0, 1.19),
      new InterpolationTable(55.0, 1.40),
      new InterpolationTable(60.0, 1.64),
      new InterpolationTable(65.0, 1.91),
      new InterpolationTable(70.0, 2.22),
      new InterpolationTable(75.0, 2.57),
      new InterpolationTable(80.0, 2.95),
      new InterpolationTable(85.0, 3.39),
      new InterpolationTable(90.0, 3.87),
      new InterpolationTable(95.0, 4.4),
      new InterpolationTable(100.0, 5.0),
      new InterpolationTable(105.0, 5.65),
      new InterpolationTable(110.0, 6.36),
      new InterpolationTable(115.0, 7.15),
      new InterpolationTable(120.0, 8.01),
      new InterpolationTable(125.0, 8.95)
    };
    /// <summary>
    /// 29 points from 35 to 175 in steps of 5, starting below one at 0.24 and crossing 1.0 between
    /// 70 (0.87) and 75 (1.02); no point carries exactly 1.0. The value at 175, 11.69, is about 49
    /// times the value at 35.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve16 = new InterpolationTable[]
    {
      new InterpolationTable(35.0, 0.24),
      new InterpolationTable(40.0, 0.3),
      new InterpolationTable(45.0, 0.36),
      new InterpolationTable(50.0, 0.44),
      new InterpolationTable(55.0, 0.52),
      new InterpolationTable(60.0, 0.62),
      new InterpolationTable(65.0, 0.73),
      new InterpolationTable(70.0, 0.87),
      new InterpolationTable(75.0, 1.02),
      new InterpolationTable(80.0, 1.19),
      new InterpolationTable(85.0, 1.38),
      new InterpolationTable(90.0, 1.6),
      new InterpolationTable(95.0, 1.84),
      new InterpolationTable(100.0, 2.11),
      new InterpolationTable(105.0, 2.42),
      new InterpolationTable(110.0, 2.76),
      new InterpolationTable(115.0, 3.14),
      new InterpolationTable(120.0, 3.56),
      new InterpolationTable(125.0, 4.02),
      new InterpolationTable(130.0, 4.52),
      new InterpolationTable(135.0, 5.08),
      new InterpolationTable(140.0, 5.69),
      new InterpolationTable(145.0, 6.35),
      new InterpolationTable(150.0, 7.07),
      new InterpolationTable(155.0, 7.86),
      new InterpolationTable(160.0, 8.71),
      new InterpolationTable(165.0, 9.63),
      new InterpolationTable(170.0, 10.62),
      new InterpolationTable(175.0, 11.69)
    };
    /// <summary>
    /// 19 values, the same count as the columns of the 19-column matrices such as ClassOneRates and
    /// MatrixRates48. Entry 0 is 1.0 and the largest is 18 at index 17. It agrees with ScaleValues
    /// at indexes 0, 1, 3 and 5 and at every index from 9 on.
    /// </summary>
    private static double[] BaseFailureRates = new double[]
    {
      1.0,
      1.2,
      1.8,
      4.2,
      4.1,
      7.0,
      4.6,
      4.5,
      3.0,
      6.0,
      10.0,
      9.5,
      13.0,
      5.8,
      10.0,
      11.0,
      1.0,
      18,
      9.0
    };
    /// <summary>
    /// 18 points with ascending first numbers from 4 to 100, with gaps that widen from 2 to 20.
    /// Second numbers climb from 0.0001 to 0.0055, staying level only between 12 and 14 (both
    /// 0.0005). This is entry 0 of PinCountCurves, and GroupSizes[0] is 18 to match its length.
    /// </summary>
    private static InterpolationTable[] PinCountCurve17 = new InterpolationTable[]
    {
      new InterpolationTable(4.0, 0.0001),
      new InterpolationTable(6.0, 0.0002),
      new InterpolationTable(8.0, 0.0003),
      new InterpolationTable(10.0, 0.0004),
      new InterpolationTable(12.0, 0.0005),
      new InterpolationTable(14.0, 0.0005),
      new InterpolationTable(16.0, 0.0006),
      new InterpolationTable(18.0, 0.0007),
      new InterpolationTable(20.0, 0.0008),
      new InterpolationTable(22.0, 0.0009),
      new InterpolationTable(24.0, 0.001),
      new InterpolationTable(28.0, 0.0012),
      new InterpolationTable(36.0, 0.0017),
      new InterpolationTable(40.0, 0.0019),
      new InterpolationTable(48.0, 0.0023),
      new InterpolationTable(64.0, 0.0032),
      new InterpolationTable(80.0, 0.0042),
      new InterpolationTable(100.0, 0.0055)
    };
    /// <summary>
    /// 22 points from 3 to 280. The gap from 140 to 280 is the widest, and second numbers go from
    /// 0.00004 to 0.01486. This is entry 1 of PinCountCurves, with GroupSizes[1] = 22.
    /// </summary>
    private static InterpolationTable[] PinCountCurve18 = new InterpolationTable[]
    {
      new InterpolationTable(3.0, 0.00004),
      new InterpolationTable(4.0, 0.00005),
      new InterpolationTable(6.0, 0.00009),
      new InterpolationTable(8.0, 0.00013),
      new InterpolationTable(10.0, 0.00018),
      new InterpolationTable(12.0, 0.00023),
      new InterpolationTable(14.0, 0.00028),
      new InterpolationTable(16.0, 0.00033),
      new InterpolationTable(18.0, 0.00039),
      new InterpolationTable(20.0, 0.00045),
      new InterpolationTable(22.0, 0.00051),
      new InterpolationTable(24.0, 0.00057),
      new InterpolationTable(28.0, 0.0007),
      new InterpolationTable(36.0, 0.00097),
      new InterpolationTable(40.0, 0.00112),
      new InterpolationTable(48.0, 0.00143),
      new InterpolationTable(64.0, 0.00209),
      new InterpolationTable(80.0, 0.00281),
      new InterpolationTable(100.0, 0.00378),
      new InterpolationTable(120.0, 0.00482),
      new InterpolationTable(140.0, 0.00592),
      new InterpolationTable(280.0, 0.01486)
    };
    /// <summary>
    /// 33 points from 4 to 1500, one of the two 33-point lists alongside PinCountCurve24, ending
    /// with 0.0569 at 1500. The points are dense between 650 and 700 (650, 670, 700). This is entry
    /// 2 of PinCountCurves, matched by GroupSizes[2] = 33.
    /// </summary>
    private static InterpolationTable[] PinCountCurve19 = new InterpolationTable[]
    {
      new InterpolationTable(4.0, 0.0002),
      new InterpolationTable(6.0, 0.0003),
      new InterpolationTable(8.0, 0.0004),
      new InterpolationTable(10.0, 0.0006),
      new InterpolationTable(12.0, 0.0007),
      new InterpolationTable(14.0, 0.0008),
      new InterpolationTable(16.0, 0.0009),
      new InterpolationTable(18.0, 0.001),
      new InterpolationTable(20.0, 0.0011),
      new InterpolationTable(22.0, 0.0012),
      new InterpolationTable(24.0, 0.0014),
      new InterpolationTable(28.0, 0.0016),
      new InterpolationTable(36.0, 0.0021),
      new InterpolationTable(40.0, 0.0023),
      new InterpolationTable(48.0, 0.0027),
      new InterpolationTable(64.0, 0.0037),
      new InterpolationTable(80.0, 0.0046),
      new InterpolationTable(100.0, 0.0058),
      new InterpolationTable(120.0, 0.0069),
      new InterpolationTable(140.0, 0.0081),
      new InterpolationTable(280.0, 0.0156),
      new InterpolationTable(320.0, 0.0175),
      new InterpolationTable(400.0, 0.0213),
      new InterpolationTable(500.0, 0.0259),
      new InterpolationTable(600.0, 0.0299),
      new InterpolationTable(650.0, 0.0321),
      new InterpolationTable(670.0, 0.0327),
      new InterpolationTable(700.0, 0.0338),
      new InterpolationTable(800.0, 0.0374),
      new InterpolationTable(900.0, 0.0409),
      new InterpolationTable(950.0, 0.0427),
      new InterpolationTable(1000.0, 0.0441),
      new InterpolationTable(1500.0, 0.0569)
    };
    /// <summary>
    /// 22 points from 4 to 320, with second numbers from 0.0005 to 0.0398. At shared first numbers
    /// it sits above PinCountCurve17, e.g. 0.0123 against 0.0055 at 100. This is entry 3 of
    /// PinCountCurves, with GroupSizes[3] = 22.
    /// </summary>
    private static InterpolationTable[] PinCountCurve20 = new InterpolationTable[]
    {
      new InterpolationTable(4.0, 0.0005),
      new InterpolationTable(6.0, 0.0007),
      new InterpolationTable(8.0, 0.001),
      new InterpolationTable(10.0, 0.0012),
      new InterpolationTable(12.0, 0.0014),
      new InterpolationTable(14.0, 0.0017),
      new InterpolationTable(16.0, 0.0019),
      new InterpolationTable(18.0, 0.0022),
      new InterpolationTable(20.0, 0.0024),
      new InterpolationTable(22.0, 0.0027),
      new InterpolationTable(24.0, 0.0029),
      new InterpolationTable(28.0, 0.0034),
      new InterpolationTable(36.0, 0.0044),
      new InterpolationTable(40.0, 0.0049),
      new InterpolationTable(48.0, 0.0059),
      new InterpolationTable(64.0, 0.0078),
      new InterpolationTable(80.0, 0.0098),
      new InterpolationTable(100.0, 0.0123),
      new InterpolationTable(120.0, 0.0148),
      new InterpolationTable(140.0, 0.0173),
      new InterpolationTable(280.0, 0.0348),
      new InterpolationTable(320.0, 0.0398)
    };
    /// <summary>
    /// 20 points starting at 2, lower than any other pin-count curve, and running to 100, with
    /// second numbers from 0.00002 to 0.0046. This is entry 4 of PinCountCurves, with GroupSizes[4]
    /// = 20.
    /// </summary>
    private static InterpolationTable[] PinCountCurve21 = new InterpolationTable[]
    {
      new InterpolationTable(2.0, 0.00002),
      new InterpolationTable(3.0, 0.00004),
      new InterpolationTable(4.0, 0.00006),
      new InterpolationTable(6.0, 0.0001),
      new InterpolationTable(8.0, 0.00014),
      new InterpolationTable(10.0, 0.0002),
      new InterpolationTable(12.0, 0.00025),
      new InterpolationTable(14.0, 0.00031),
      new InterpolationTable(16.0, 0.00037),
      new InterpolationTable(18.0, 0.00044),
      new InterpolationTable(20.0, 0.0005),
      new InterpolationTable(22.0, 0.00058),
      new InterpolationTable(24.0, 0.00065),
      new InterpolationTable(28.0, 0.0008),
      new InterpolationTable(36.0, 0.00113),
      new InterpolationTable(40.0, 0.00131),
      new InterpolationTable(48.0, 0.00168),
      new InterpolationTable(64.0, 0.00248),
      new InterpolationTable(80.0, 0.00337),
      new InterpolationTable(100.0, 0.0046)
    };
    /// <summary>
    /// 18 points on the same first numbers as PinCountCurve17, from 4 to 100, with second numbers
    /// from 0.00016 to 0.00711. This is entry 5 of PinCountCurves, with GroupSizes[5] = 18.
    /// </summary>
    private static InterpolationTable[] PinCountCurve22 = new InterpolationTable[]
    {
      new InterpolationTable(4.0, 0.00016),
      new InterpolationTable(6.0, 0.00026),
      new InterpolationTable(8.0, 0.00037),
      new InterpolationTable(10.0, 0.00048),
      new InterpolationTable(12.0, 0.0006),
      new InterpolationTable(14.0, 0.00071),
      new InterpolationTable(16.0, 0.00083),
      new InterpolationTable(18.0, 0.00096),
      new InterpolationTable(20.0, 0.00108),
      new InterpolationTable(22.0, 0.00121),
      new InterpolationTable(24.0, 0.00134),
      new InterpolationTable(28.0, 0.0016),
      new InterpolationTable(36.0, 0.00215),
      new InterpolationTable(40.0, 0.00243),
      new InterpolationTable(48.0, 0.00301),
      new InterpolationTable(64.0, 0.00422),
      new InterpolationTable(80.0, 0.00548),
      new InterpolationTable(100.0, 0.00711)
    };
    /// <summary>
    /// 22 points on the same first numbers as PinCountCurve18 (3 to 280), with second numbers from
    /// 0.00005 to 0.02229. This is entry 6 of PinCountCurves, with GroupSizes[6] = 22.
    /// </summary>
    private static InterpolationTable[] PinCountCurve23 = new InterpolationTable[]
    {
      new InterpolationTable(3.0, 0.00005),
      new InterpolationTable(4.0, 0.00008),
      new InterpolationTable(6.0, 0.00014),
      new InterpolationTable(8.0, 0.0002),
      new InterpolationTable(10.0, 0.00027),
      new InterpolationTable(12.0, 0.00034),
      new InterpolationTable(14.0, 0.00042),
      new InterpolationTable(16.0, 0.0005),
      new InterpolationTable(18.0, 0.00058),
      new InterpolationTable(20.0, 0.00067),
      new InterpolationTable(22.0, 0.00076),
      new InterpolationTable(24.0, 0.00085),
      new InterpolationTable(28.0, 0.00105),
      new InterpolationTable(36.0, 0.00146),
      new InterpolationTable(40.0, 0.00168),
      new InterpolationTable(48.0, 0.00214),
      new InterpolationTable(64.0, 0.00314),
      new InterpolationTable(80.0, 0.00422),
      new InterpolationTable(100.0, 0.00568),
      new InterpolationTable(120.0, 0.00723),
      new InterpolationTable(140.0, 0.00888),
      new InterpolationTable(280.0, 0.02229)
    };
    /// <summary>
    /// 33 points on the same first numbers as PinCountCurve19 (4 to 1500), with second numbers from
    /// 0.0003 to 0.0952. At 1000 it gives 0.0736, against 0.0441 in PinCountCurve19. This is entry
    /// 7 of PinCountCurves, with GroupSizes[7] = 33.
    /// </summary>
    private static InterpolationTable[] PinCountCurve24 = new InterpolationTable[]
    {
      new InterpolationTable(4.0, 0.0003),
      new InterpolationTable(6.0, 0.0004),
      new InterpolationTable(8.0, 0.0006),
      new InterpolationTable(10.0, 0.0007),
      new InterpolationTable(12.0, 0.0009),
      new InterpolationTable(14.0, 0.001),
      new InterpolationTable(16.0, 0.0012),
      new InterpolationTable(18.0, 0.0013),
      new InterpolationTable(20.0, 0.0015),
      new InterpolationTable(22.0, 0.0016),
      new InterpolationTable(24.0, 0.0018),
      new InterpolationTable(28.0, 0.0021),
      new InterpolationTable(36.0, 0.0027),
      new InterpolationTable(40.0, 0.003),
      new InterpolationTable(48.0, 0.0036),
      new InterpolationTable(64.0, 0.0048),
      new InterpolationTable(80.0, 0.0061),
      new InterpolationTable(100.0, 0.0076),
      new InterpolationTable(120.0, 0.0091),
      new InterpolationTable(140.0, 0.0107),
      new InterpolationTable(280.0, 0.0215),
      new InterpolationTable(320.0, 0.0246),
      new InterpolationTable(400.0, 0.0308),
      new InterpolationTable(500.0, 0.0386),
      new InterpolationTable(600.0, 0.0461),
      new InterpolationTable(650.0, 0.0499),
      new InterpolationTable(670.0, 0.0515),
      new InterpolationTable(700.0, 0.0535),
      new InterpolationTable(800.0, 0.0608),
      new InterpolationTable(900.0, 0.0677),
      new InterpolationTable(950.0, 0.0715),
      new InterpolationTable(1000.0, 0.0736),
      new InterpolationTable(1500.0, 0.0952)
    };
    /// <summary>
    /// 22 points on the same first numbers as PinCountCurve20 (4 to 320), with second numbers from
    /// 0.0006 to 0.0517. This is entry 8, the last of PinCountCurves, with GroupSizes[8] = 22.
    /// </summary>
    private static InterpolationTable[] PinCountCurve25 = new InterpolationTable[]
    {
      new InterpolationTable(4.0, 0.0006),
      new InterpolationTable(6.0, 0.0009),
      new InterpolationTable(8.0, 0.0012),
      new InterpolationTable(10.0, 0.0016),
      new InterpolationTable(12.0, 0.0019),
      new InterpolationTable(14.0, 0.0022),
      new InterpolationTable(16.0, 0.0025),
      new InterpolationTable(18.0, 0.0028),
      new InterpolationTable(20.0, 0.0031),
      new InterpolationTable(22.0, 0.0035),
      new InterpolationTable(24.0, 0.0038),
      new InterpolationTable(28.0, 0.0044),
      new InterpolationTable(36.0, 0.0057),
      new InterpolationTable(40.0, 0.0063),
      new InterpolationTable(48.0, 0.0076),
      new InterpolationTable(64.0, 0.0102),
      new InterpolationTable(80.0, 0.0127),
      new InterpolationTable(100.0, 0.016),
      new InterpolationTable(120.0, 0.0192),
      new InterpolationTable(140.0, 0.0224),
      new InterpolationTable(280.0, 0.0452),
      new InterpolationTable(320.0, 0.0517)
    };
    /// <summary>
    /// Jagged array of the nine pin-count curves in order, so entry k is the field whose name ends
    /// in 17 + k; for example, k = 2 gives the 33-point list. It holds references to those arrays,
    /// not copies, so an entry replaced through it is replaced in the named field too. It must stay
    /// below all nine fields: initializers in this part run in the order written, and placed above
    /// them it would capture nine null references.
    /// </summary>
    private static InterpolationTable[][] PinCountCurves = new InterpolationTable[][]
    {
      PinCountCurve17,
      PinCountCurve18,
      PinCountCurve19,
      PinCountCurve20,
      PinCountCurve21,
      PinCountCurve22,
      PinCountCurve23,
      PinCountCurve24,
      PinCountCurve25
    };
    /// <summary>
    /// Nine counts equal to the lengths of the PinCountCurves entries in order: 18, 22, 33, 22, 20,
    /// 18, 22, 33, 22. The numbers are written out rather than read from the arrays, so adding or
    /// removing a point in a curve leaves the matching count unchanged until it is edited by hand.
    /// The declared size of 9 must match the nine initializers, or the code does not compile.
    /// </summary>
    private static int[] GroupSizes = new int[9]
    {
      18, 22, 33, 22, 20, 18, 22, 33, 22
    };
    /// <summary>
    /// Nine axis values from 1 to 9, the same count as PinCountCurves and GroupSizes.
    /// </summary>
    private static double[] LevelAxis = new double[]
    {
      1.0,
      2.0,
      3.0,
      4.0,
      5.0,
      6.0,
      7.0,
      8.0,
      9.0
    };
    /// <summary>
    /// One-entry list holding 1.0, placed ahead of the power-of-two series. GridRates33 to
    /// GridRates38 each have a single column, the same count.
    /// </summary>
    private static double[] BaseValues26 = new double[]
    {
      1.0
    };
    /// <summary>
    /// 19 powers of two from 16 (2^4) to 4194304 (2^22), each double the one before. GridRates33
    /// has 19 rows, the same count, and its values grow about 20 percent per row as this series
    /// doubles.
    /// </summary>
    private static double[] PowerSeries27 = new double[]
    {
      16.0,
      32.0,
      64.0,
      128.0,
      256.0,
      512.0,
      1024.0,
      2048.0,
      4096.0,
      8192.0,
      16384.0,
      32768.0,
      65536.0,
      131072.0,
      262144.0,
      524288.0,
      1048576.0,
      2097152.0,
      4194304.0
    };
    /// <summary>
    /// 26 powers of two from 16 (2^4) to 536870912 (2^29). GridRates34 has 26 rows to match.
    /// PowerSeries29 and PowerSeries32 repeat the same 26 numbers as separate arrays.
    /// </summary>
    private static double[] PowerSeries28 = new double[]
    {
      16.0,
      32.0,
      64.0,
      128.0,
      256.0,
      512.0,
      1024.0,
      2048.0,
      4096.0,
      8192.0,
      16384.0,
      32768.0,
      65536.0,
      131072.0,
      262144.0,
      524288.0,
      1048576.0,
      2097152.0,
      4194304.0,
      8388608.0,
      16777216.0,
      33554432.0,
      67108864.0,
      134217728.0,
      268435456.0,
      536870912.0
    };
    /// <summary>
    /// The same 26 powers of two as PowerSeries28, from 2^4 to 2^29, matching the 26 rows of
    /// GridRates35.
    /// </summary>
    private static double[] PowerSeries29 = new double[]
    {
      16.0,
      32.0,
      64.0,
      128.0,
      256.0,
      512.0,
      1024.0,
      2048.0,
      4096.0,
      8192.0,
      16384.0,
      32768.0,
      65536.0,
      131072.0,
      262144.0,
      524288.0,
      1048576.0,
      2097152.0,
      4194304.0,
      8388608.0,
      16777216.0,
      33554432.0,
      67108864.0,
      134217728.0,
      268435456.0,
      536870912.0
    };
    /// <summary>
    /// 20 powers of two from 16 (2^4) to 8388608 (2^23), matching the 20 rows of GridRates36. It
    /// stops six doublings short of PowerSeries28.
    /// </summary>
    private static double[] PowerSeries30 = new double[]
  {
    16.0,
    32.0,
    64.0,
    128.0,
    256.0,
    512.0,
    1024.0,
    2048.0,
    4096.0,
    8192.0,
    16384.0,
    32768.0,
    65536.0,
    131072.0,
    262144.0,
    524288.0,
    1048576.0,
    2097152.0,
    4194304.0,
    8388608.0
  };
    /// <summary>
    /// 19 powers of two from 2^4 to 2^22, the same numbers as PowerSeries27, matching the 19 rows
    /// of GridRates37.
    /// </summary>
    private static double[] PowerSeries31 = new double[]
    {
      16.0,
      32.0,
      64.0,
      128.0,
      256.0,
      512.0,
      1024.0,
      2048.0,
      4096.0,
      8192.0,
      16384.0,
      32768.0,
      65536.0,
      131072.0,
      262144.0,
      524288.0,
      1048576.0,
      2097152.0,
      4194304.0
    };
    /// <summary>
    /// 26 powers of two from 2^4 to 2^29, the same numbers as PowerSeries28, matching the 26 rows
    /// of GridRates38.
    /// </summary>
    private static double[] PowerSeries32 = new double[]
    {
      16.0,
      32.0,
      64.0,
      128.0,
      256.0,
      512.0,
      1024.0,
      2048.0,
      4096.0,
      8192.0,
      16384.0,
      32768.0,
      65536.0,
      131072.0,
      262144.0,
      524288.0,
      1048576.0,
      2097152.0,
      4194304.0,
      8388608.0,
      16777216.0,
      33554432.0,
      67108864.0,
      134217728.0,
      268435456.0,
      536870912.0
    };
    /// <summary>
    /// 19 rows by one column, one row per PowerSeries27 entry. Each row is about 1.2 times the one
    /// above (0.0126, 0.0151, 0.0181 … 0.3399), so 18 doublings of the series multiply the value by
    /// about 27.
    /// </summary>
    private static double[,] GridRates33 = new double[,]
    {
      { 0.0126 },
      { 0.0151 },
      { 0.0181 },
      { 0.0218 },
      { 0.0262 },
      { 0.0314 },
      { 0.0378 },
      { 0.0453 },
      { 0.0544 },
      { 0.0654 },
      { 0.0785 },
      { 0.0943 },
      { 0.1133 },
      { 0.136 },
      { 0.1634 },
      { 0.1962 },
      { 0.2356 },
      { 0.283 },
      { 0.3399 }
    };
    /// <summary>
    /// 26 rows by one column, one per PowerSeries28 entry, growing about 20 percent per row from
    /// 0.0011 to 0.1044, close to 95 times over 25 doublings.
    /// </summary>
    private static double[,] GridRates34 = new double[,]
    {
      { 0.0011 },
      { 0.0014 },
      { 0.0016 },
      { 0.0019 },
      { 0.0023 },
      { 0.0028 },
      { 0.0034 },
      { 0.004 },
      { 0.0048 },
      { 0.0058 },
      { 0.0069 },
      { 0.0083 },
      { 0.0099 },
      { 0.0119 },
      { 0.0143 },
      { 0.0171 },
      { 0.0205 },
      { 0.0245 },
      { 0.0294 },
      { 0.0352 },
      { 0.0422 },
      { 0.0506 },
      { 0.0606 },
      { 0.0727 },
      { 0.0871 },
      { 0.1044 }
    };
    /// <summary>
    /// 26 rows by one column, one per PowerSeries29 entry. It grows more slowly than GridRates34,
    /// about 11 percent per row, from 0.0013 to 0.0192, under 15 times across the list.
    /// </summary>
    private static double[,] GridRates35 = new double[,]
    {
      { 0.0013 },
      { 0.0014 },
      { 0.0016 },
      { 0.0018 },
      { 0.002 },
      { 0.0022 },
      { 0.0025 },
      { 0.0027 },
      { 0.0031 },
      { 0.0034 },
      { 0.0038 },
      { 0.0042 },
      { 0.0047 },
      { 0.0052 },
      { 0.0058 },
      { 0.0065 },
      { 0.0073 },
      { 0.0081 },
      { 0.009 },
      { 0.01 },
      { 0.0112 },
      { 0.0125 },
      { 0.0139 },
      { 0.0155 },
      { 0.0172 },
      { 0.0192 }
    };
    /// <summary>
    /// 20 rows by one column, one per PowerSeries30 entry. Values rise from 0.0007 to 0.0263, about
    /// 21 percent per row on average, so the last row is roughly 38 times the first.
    /// </summary>
    private static double[,] GridRates36 = new double[,]
    {
      { 0.0007 },
      { 0.0008 },
      { 0.001 },
      { 0.0012 },
      { 0.0014 },
      { 0.0017 },
      { 0.0021 },
      { 0.0026 },
      { 0.0031 },
      { 0.0038 },
      { 0.0046 },
      { 0.0056 },
      { 0.0068 },
      { 0.0082 },
      { 0.01 },
      { 0.0121 },
      { 0.0147 },
      { 0.0179 },
      { 0.0217 },
      { 0.0263 }
    };
    /// <summary>
    /// 19 rows by one column, one per PowerSeries31 entry, from 0.0039 to 0.0641. That is about 17
    /// percent per row and roughly 16 times end to end.
    /// </summary>
    private static double[,] GridRates37 = new double[,]
    {
      { 0.0039 },
      { 0.0045 },
      { 0.0053 },
      { 0.0062 },
      { 0.0072 },
      { 0.0084 },
      { 0.0099 },
      { 0.0115 },
      { 0.0138 },
      { 0.0158 },
      { 0.0184 },
      { 0.0215 },
      { 0.0252 },
      { 0.0294 },
      { 0.0344 },
      { 0.0402 },
      { 0.0469 },
      { 0.0549 },
      { 0.0641 }
    };
    /// <summary>
    /// 26 rows by one column, one per PowerSeries32 entry. It has the smallest start of these grids
    /// at 0.00033 and reaches 0.0227, about 18 percent per row and nearly 69 times overall.
    /// </summary>
    private static double[,] GridRates38 = new double[,]
    {
      { 0.00033 },
      { 0.00039 },
      { 0.00046 },
      { 0.00055 },
      { 0.00065 },
      { 0.00077 },
      { 0.00091 },
      { 0.0011 },
      { 0.0013 },
      { 0.0015 },
      { 0.0018 },
      { 0.0021 },
      { 0.0025 },
      { 0.003 },
      { 0.0035 },
      { 0.0042 },
      { 0.0049 },
      { 0.0059 },
      { 0.0069 },
      { 0.0082 },
      { 0.0097 },
      { 0.0115 },
      { 0.0136 },
      { 0.0162 },
      { 0.0191 },
      { 0.0227 }
    };
    /// <summary>
    /// 55 points from 25 to 175 on the same first numbers as TemperatureCurve8, passing 1.000 at 91
    /// and ending at 7.010. TemperatureCurve29 stays within about a hundredth of it at every point
    /// (7.000 against 7.010 at 175).
    /// </summary>
    private static InterpolationTable[] TemperatureCurve27 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.109),
      new InterpolationTable(29.0, 0.118),
      new InterpolationTable(31.0, 0.129),
      new InterpolationTable(33.0, 0.14),
      new InterpolationTable(35.0, 0.151),
      new InterpolationTable(37.0, 0.164),
      new InterpolationTable(39.0, 0.177),
      new InterpolationTable(41.0, 0.191),
      new InterpolationTable(43.0, 0.206),
      new InterpolationTable(45.0, 0.222),
      new InterpolationTable(47.0, 0.24),
      new InterpolationTable(49.0, 0.258),
      new InterpolationTable(51.0, 0.277),
      new InterpolationTable(53.0, 0.298),
      new InterpolationTable(55.0, 0.32),
      new InterpolationTable(57.0, 0.343),
      new InterpolationTable(59.0, 0.367),
      new InterpolationTable(61.0, 0.393),
      new InterpolationTable(63.0, 0.421),
      new InterpolationTable(65.0, 0.45),
      new InterpolationTable(67.0, 0.48),
      new InterpolationTable(69.0, 0.512),
      new InterpolationTable(71.0, 0.546),
      new InterpolationTable(73.0, 0.582),
      new InterpolationTable(75.0, 0.62),
      new InterpolationTable(77.0, 0.66),
      new InterpolationTable(79.0, 0.702),
      new InterpolationTable(81.0, 0.745),
      new InterpolationTable(83.0, 0.792),
      new InterpolationTable(85.0, 0.84),
      new InterpolationTable(87.0, 0.891),
      new InterpolationTable(89.0, 0.944),
      new InterpolationTable(91.0, 1.000),
      new InterpolationTable(93.0, 1.058),
      new InterpolationTable(95.0, 1.119),
      new InterpolationTable(97.0, 1.183),
      new InterpolationTable(99.0, 1.250),
      new InterpolationTable(101.0, 1.320),
      new InterpolationTable(103.0, 1.393),
      new InterpolationTable(105.0, 1.469),
      new InterpolationTable(110.0, 1.674),
      new InterpolationTable(115.0, 1.901),
      new InterpolationTable(120.0, 2.151),
      new InterpolationTable(125.0, 2.428),
      new InterpolationTable(130.0, 2.732),
      new InterpolationTable(135.0, 3.064),
      new InterpolationTable(140.0, 3.428),
      new InterpolationTable(145.0, 3.825),
      new InterpolationTable(150.0, 4.257),
      new InterpolationTable(155.0, 4.725),
      new InterpolationTable(160.0, 5.233),
      new InterpolationTable(165.0, 5.781),
      new InterpolationTable(170.0, 6.373),
      new InterpolationTable(175.0, 7.010)
    };
    /// <summary>
    /// 55 points from 25 to 175, steeper than TemperatureCurve27: second numbers reach 0.999 at 73,
    /// 3.344 at 105 and 25.770 at 175. TemperatureCurve30 lies close to it, e.g. 25.736 at 175.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve28 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.112),
      new InterpolationTable(29.0, 0.125),
      new InterpolationTable(31.0, 0.139),
      new InterpolationTable(33.0, 0.154),
      new InterpolationTable(35.0, 0.172),
      new InterpolationTable(37.0, 0.19),
      new InterpolationTable(39.0, 0.211),
      new InterpolationTable(41.0, 0.233),
      new InterpolationTable(43.0, 0.257),
      new InterpolationTable(45.0, 0.284),
      new InterpolationTable(47.0, 0.313),
      new InterpolationTable(49.0, 0.345),
      new InterpolationTable(51.0, 0.379),
      new InterpolationTable(53.0, 0.416),
      new InterpolationTable(55.0, 0.456),
      new InterpolationTable(57.0, 0.500),
      new InterpolationTable(59.0, 0.547),
      new InterpolationTable(61.0, 0.598),
      new InterpolationTable(63.0, 0.653),
      new InterpolationTable(65.0, 0.712),
      new InterpolationTable(67.0, 0.776),
      new InterpolationTable(69.0, 0.845),
      new InterpolationTable(71.0, 0.919),
      new InterpolationTable(73.0, 0.999),
      new InterpolationTable(75.0, 1.084),
      new InterpolationTable(77.0, 1.176),
      new InterpolationTable(79.0, 1.274),
      new InterpolationTable(81.0, 1.379),
      new InterpolationTable(83.0, 1.491),
      new InterpolationTable(85.0, 1.611),
      new InterpolationTable(87.0, 1.740),
      new InterpolationTable(89.0, 1.877),
      new InterpolationTable(91.0, 2.023),
      new InterpolationTable(93.0, 2.179),
      new InterpolationTable(95.0, 2.345),
      new InterpolationTable(97.0, 2.521),
      new InterpolationTable(99.0, 2.709),
      new InterpolationTable(101.0, 2.908),
      new InterpolationTable(103.0, 3.120),
      new InterpolationTable(105.0, 3.344),
      new InterpolationTable(110.0, 3.966),
      new InterpolationTable(115.0, 4.683),
      new InterpolationTable(120.0, 5.507),
      new InterpolationTable(125.0, 6.449),
      new InterpolationTable(130.0, 7.523),
      new InterpolationTable(135.0, 8.742),
      new InterpolationTable(140.0, 10.122),
      new InterpolationTable(145.0, 11.679),
      new InterpolationTable(150.0, 13.43),
      new InterpolationTable(155.0, 15.393),
      new InterpolationTable(160.0, 17.588),
      new InterpolationTable(165.0, 20.035),
      new InterpolationTable(170.0, 22.754),
      new InterpolationTable(175.0, 25.770)
    };
    /// <summary>
    /// 37 rows by 19 columns; the row count matches MosGateCounts and the column count matches the
    /// 19-entry lists such as BaseFailureRates. In every row the first and seventeenth columns hold
    /// the same number (0.0065 in row 0, 0.0776 in row 36). Rows 0 to 29 alternate large and small,
    /// e.g. 0.0065 then 0.0012. From row 30 on, the first column rises steadily from 0.0225 to
    /// 0.0776.
    /// </summary>
    private static double[,] ClassOneRates = new double[,]
    {
      { 0.0065, 0.0066, 0.0095, 0.0111, 0.0165, 0.0207, 0.0112, 0.0128, 0.0103, 0.0138, 0.0284, 0.0196, 0.0338, 0.0176, 0.0318, 0.0209, 0.0065, 0.0254, 0.0198 },
      { 0.0012, 0.0013, 0.0020, 0.0035, 0.0043, 0.0065, 0.0037, 0.0039, 0.0028, 0.0049, 0.0095, 0.0074, 0.0121, 0.0054, 0.0102, 0.0087, 0.0012, 0.0132, 0.0076 },
      { 0.0076, 0.0078, 0.0112, 0.0127, 0.0193, 0.0240, 0.0129, 0.0148, 0.0120, 0.0158, 0.0328, 0.0224, 0.0389, 0.0204, 0.0369, 0.0237, 0.0076, 0.0282, 0.0226 },
      { 0.0013, 0.0014, 0.0022, 0.0037, 0.0046, 0.0070, 0.0038, 0.0042, 0.0029, 0.0051, 0.0101, 0.0078, 0.0128, 0.0057, 0.0109, 0.0090, 0.0013, 0.0135, 0.0080 },
      { 0.0090, 0.0092, 0.0132, 0.0148, 0.0226, 0.0279, 0.0149, 0.0172, 0.0140, 0.0182, 0.0381, 0.0257, 0.0450, 0.0237, 0.0431, 0.0270, 0.0090, 0.0315, 0.0259 },
      { 0.0014, 0.0015, 0.0024, 0.0039, 0.0050, 0.0074, 0.0040, 0.0044, 0.0031, 0.0054, 0.0108, 0.0082, 0.0137, 0.0061, 0.0118, 0.0094, 0.0014, 0.0139, 0.0083 },
      { 0.0129, 0.0130, 0.0186, 0.0203, 0.0311, 0.0379, 0.0205, 0.0237, 0.0194, 0.0248, 0.0514, 0.0347, 0.0603, 0.0324, 0.0581, 0.0362, 0.0129, 0.0414, 0.0350 },
      { 0.0019, 0.0020, 0.0032, 0.0049, 0.0066, 0.0095, 0.0051, 0.0056, 0.0040, 0.0067, 0.0138, 0.0102, 0.0174, 0.0078, 0.0152, 0.0116, 0.0019, 0.0168, 0.0104 },
      { 0.0153, 0.0154, 0.0220, 0.0238, 0.0368, 0.0445, 0.0239, 0.0278, 0.0229, 0.0289, 0.0602, 0.0404, 0.0705, 0.0380, 0.0683, 0.0419, 0.0153, 0.0470, 0.0406 },
      { 0.0021, 0.0022, 0.0035, 0.0053, 0.0073, 0.0104, 0.0054, 0.0061, 0.0044, 0.0072, 0.0151, 0.0109, 0.0189, 0.0085, 0.0167, 0.0123, 0.0021, 0.0175, 0.0111 },
      { 0.0182, 0.0184, 0.0262, 0.0279, 0.0436, 0.0524, 0.0281, 0.0327, 0.0271, 0.0338, 0.0709, 0.0472, 0.0827, 0.0448, 0.0805, 0.0486, 0.0182, 0.0538, 0.0474 },
      { 0.0024, 0.0025, 0.0040, 0.0057, 0.0081, 0.0114, 0.0059, 0.0066, 0.0048, 0.0077, 0.0166, 0.0117, 0.0208, 0.0093, 0.0186, 0.0132, 0.0024, 0.0183, 0.0119 },
      { 0.0260, 0.0262, 0.0370, 0.0392, 0.0606, 0.0725, 0.0394, 0.0457, 0.0381, 0.0471, 0.0972, 0.0652, 0.1130, 0.0622, 0.1102, 0.0670, 0.0260, 0.0735, 0.0654 },
      { 0.0034, 0.0036, 0.0056, 0.0079, 0.0113, 0.0157, 0.0080, 0.0091, 0.0067, 0.0105, 0.0228, 0.0159, 0.0283, 0.0129, 0.0255, 0.0177, 0.0034, 0.0242, 0.0161 },
      { 0.0311, 0.0313, 0.0441, 0.0463, 0.0720, 0.0857, 0.0465, 0.0541, 0.0452, 0.0555, 0.1149, 0.0766, 0.1332, 0.0736, 0.1304, 0.0784, 0.0311, 0.0850, 0.0769 },
      { 0.0039, 0.0041, 0.0064, 0.0086, 0.0128, 0.0175, 0.0088, 0.0101, 0.0075, 0.0115, 0.0254, 0.0173, 0.0315, 0.0144, 0.0287, 0.0192, 0.0039, 0.0257, 0.0176 },
      { 0.0441, 0.0443, 0.0618, 0.0643, 0.0994, 0.1172, 0.0645, 0.0749, 0.0630, 0.0764, 0.1558, 0.1044, 0.1797, 0.1011, 0.1767, 0.1065, 0.0441, 0.1137, 0.1047 },
      { 0.0056, 0.0058, 0.0089, 0.0114, 0.0174, 0.0232, 0.0116, 0.0134, 0.0102, 0.0149, 0.0336, 0.0224, 0.0412, 0.0191, 0.0382, 0.0245, 0.0056, 0.0317, 0.0227 },
      { 0.0529, 0.0532, 0.0742, 0.0772, 0.1193, 0.1408, 0.0774, 0.0899, 0.0757, 0.0917, 0.1871, 0.1254, 0.2158, 0.1214, 0.2121, 0.1278, 0.0529, 0.1365, 0.1257 },
      { 0.0067, 0.0069, 0.0107, 0.0137, 0.0208, 0.0278, 0.0139, 0.0160, 0.0122, 0.0179, 0.0402, 0.0269, 0.0494, 0.0229, 0.0457, 0.0293, 0.0067, 0.0380, 0.0272 },
      { 0.0747, 0.0749, 0.1035, 0.1065, 0.1638, 0.1915, 0.1067, 0.1237, 0.1050, 0.1256, 0.2523, 0.1698, 0.2894, 0.1659, 0.2857, 0.1723, 0.0747, 0.1809, 0.1702 },
      { 0.0094, 0.0096, 0.0148, 0.0177, 0.0280, 0.0364, 0.0180, 0.0210, 0.0163, 0.0228, 0.0523, 0.0341, 0.0637, 0.0301, 0.0600, 0.0365, 0.0094, 0.0452, 0.0344 },
      { 0.0894, 0.0897, 0.1239, 0.1268, 0.1957, 0.2282, 0.1271, 0.1474, 0.1254, 0.1493, 0.3005, 0.2017, 0.3444, 0.1978, 0.3407, 0.2042, 0.0894, 0.2128, 0.2021 },
      { 0.0110, 0.0112, 0.0173, 0.0202, 0.0326, 0.0419, 0.0205, 0.0241, 0.0188, 0.0259, 0.0603, 0.0386, 0.0732, 0.0347, 0.0695, 0.0411, 0.0110, 0.0497, 0.0390 },
      { 0.1083, 0.1087, 0.1503, 0.1558, 0.2384, 0.2799, 0.1563, 0.1808, 0.1531, 0.1843, 0.3692, 0.2498, 0.4245, 0.2423, 0.4175, 0.2544, 0.1083, 0.2706, 0.2505 },
      { 0.0140, 0.0145, 0.0222, 0.0278, 0.0425, 0.0561, 0.0282, 0.0326, 0.0250, 0.0361, 0.0806, 0.0538, 0.0986, 0.0464, 0.0916, 0.0585, 0.0140, 0.0747, 0.0545 },
      { 0.1296, 0.1300, 0.1796, 0.1852, 0.2844, 0.3329, 0.1857, 0.2151, 0.1824, 0.2186, 0.4388, 0.2958, 0.5037, 0.2883, 0.4968, 0.3004, 0.1296, 0.3166, 0.2965 },
      { 0.0163, 0.0168, 0.0258, 0.0314, 0.0490, 0.0640, 0.0318, 0.0370, 0.0286, 0.0405, 0.0920, 0.0604, 0.1122, 0.0530, 0.1052, 0.0650, 0.0163, 0.0812, 0.0611 },
      { 0.1551, 0.1556, 0.2149, 0.2205, 0.3397, 0.3966, 0.2209, 0.2562, 0.2171, 0.2597, 0.5223, 0.3510, 0.5989, 0.3436, 0.5919, 0.3556, 0.1551, 0.3719, 0.3517 },
      { 0.0191, 0.0196, 0.0301, 0.0356, 0.0569, 0.0735, 0.0361, 0.0423, 0.0329, 0.0458, 0.1057, 0.0682, 0.1284, 0.0608, 0.1215, 0.0729, 0.0191, 0.0891, 0.0689 },
      { 0.0225, 0.0229, 0.0352, 0.0408, 0.0663, 0.0849, 0.0412, 0.0486, 0.0380, 0.0521, 0.1221, 0.0776, 0.1479, 0.0702, 0.1410, 0.0823, 0.0225, 0.0985, 0.0783 },
      { 0.0265, 0.0269, 0.0414, 0.0469, 0.0775, 0.0985, 0.0474, 0.0562, 0.0442, 0.0597, 0.1417, 0.0889, 0.1713, 0.0815, 0.1644, 0.0935, 0.0265, 0.1097, 0.0896 },
      { 0.0313, 0.0317, 0.0488, 0.0543, 0.0910, 0.1148, 0.0548, 0.0653, 0.0515, 0.0687, 0.1652, 0.1024, 0.1993, 0.0950, 0.1924, 0.1070, 0.0313, 0.1232, 0.1031 },
      { 0.0370, 0.0375, 0.0576, 0.0632, 0.1072, 0.1344, 0.0636, 0.0761, 0.0604, 0.0796, 0.1934, 0.1186, 0.2329, 0.1111, 0.2259, 0.1232, 0.0370, 0.1394, 0.1193 },
      { 0.0550, 0.0556, 0.0846, 0.0924, 0.1549, 0.1931, 0.0930, 0.1109, 0.0885, 0.1158, 0.2754, 0.1708, 0.3304, 0.1604, 0.3206, 0.1773, 0.0550, 0.2000, 0.1718 },
      { 0.0653, 0.0659, 0.1002, 0.1080, 0.1830, 0.2269, 0.1087, 0.1300, 0.1041, 0.1349, 0.3236, 0.1989, 0.3875, 0.1885, 0.3778, 0.2054, 0.0653, 0.2281, 0.1999 },
      { 0.0776, 0.0782, 0.1189, 0.1267, 0.2167, 0.2674, 0.1274, 0.1529, 0.1228, 0.1578, 0.3814, 0.2326, 0.4561, 0.2222, 0.4463, 0.2390, 0.0776, 0.2618, 0.2335 }
    };
    /// <summary>
    /// 22 rows by 19 columns; the row count equals that of AmountSteps and FactorTable. The first
    /// column rises in every row, from 0.0014 to 0.0715, and in every row the first and seventeenth
    /// columns hold the same number.
    /// </summary>
    private static double[,] ClassTwoRates = new double[,]
    {
      { 0.0014, 0.0015, 0.0026, 0.0041, 0.0059, 0.0088, 0.0042, 0.0048, 0.0033, 0.0057, 0.0135, 0.0090, 0.0175, 0.0070, 0.0155, 0.0103, 0.0014, 0.0148, 0.0092 },
      { 0.0015, 0.0016, 0.0027, 0.0043, 0.0063, 0.0093, 0.0044, 0.0050, 0.0035, 0.0059, 0.0144, 0.0094, 0.0185, 0.0074, 0.0166, 0.0107, 0.0015, 0.0152, 0.0096 },
      { 0.0016, 0.0017, 0.0029, 0.0044, 0.0067, 0.0098, 0.0046, 0.0052, 0.0037, 0.0062, 0.0153, 0.0098, 0.0197, 0.0078, 0.0177, 0.0110, 0.0016, 0.0156, 0.0100 },
      { 0.0027, 0.0028, 0.0048, 0.0065, 0.0107, 0.0150, 0.0067, 0.0078, 0.0057, 0.0089, 0.0234, 0.0143, 0.0298, 0.0119, 0.0276, 0.0158, 0.0027, 0.0209, 0.0145 },
      { 0.0029, 0.0030, 0.0052, 0.0069, 0.0116, 0.0162, 0.0071, 0.0084, 0.0060, 0.0095, 0.0252, 0.0152, 0.0321, 0.0128, 0.0299, 0.0166, 0.0029, 0.0218, 0.0154 },
      { 0.0031, 0.0033, 0.0056, 0.0074, 0.0125, 0.0174, 0.0075, 0.0089, 0.0065, 0.0100, 0.0272, 0.0161, 0.0346, 0.0138, 0.0324, 0.0176, 0.0031, 0.0228, 0.0164 },
      { 0.0057, 0.0059, 0.0099, 0.0121, 0.0213, 0.0287, 0.0123, 0.0148, 0.0110, 0.0162, 0.0443, 0.0258, 0.0558, 0.0229, 0.0530, 0.0277, 0.0057, 0.0342, 0.0261 },
      { 0.0062, 0.0064, 0.0108, 0.0130, 0.0233, 0.0312, 0.0132, 0.0160, 0.0119, 0.0174, 0.0483, 0.0278, 0.0607, 0.0248, 0.0579, 0.0297, 0.0062, 0.0362, 0.0281 },
      { 0.0112, 0.0114, 0.0188, 0.0213, 0.0389, 0.0507, 0.0215, 0.0263, 0.0200, 0.0278, 0.0775, 0.0440, 0.0962, 0.0407, 0.0931, 0.0460, 0.0112, 0.0532, 0.0443 },
      { 0.0201, 0.0204, 0.0329, 0.0358, 0.0654, 0.0835, 0.0361, 0.0442, 0.0343, 0.0461, 0.1254, 0.0715, 0.1539, 0.0675, 0.1502, 0.0740, 0.0201, 0.0826, 0.0719 },
      { 0.0223, 0.0225, 0.0364, 0.0393, 0.0723, 0.0920, 0.0396, 0.0486, 0.0378, 0.0505, 0.1383, 0.0784, 0.1697, 0.0744, 0.1660, 0.0809, 0.0223, 0.0895, 0.0788 },
      { 0.0253, 0.0257, 0.0414, 0.0459, 0.0826, 0.1060, 0.0463, 0.0564, 0.0437, 0.0592, 0.1591, 0.0918, 0.1955, 0.0858, 0.1899, 0.0956, 0.0253, 0.1087, 0.0924 },
      { 0.0280, 0.0284, 0.0458, 0.0503, 0.0912, 0.1166, 0.0506, 0.0619, 0.0480, 0.0647, 0.1750, 0.1004, 0.2151, 0.0944, 0.2095, 0.1041, 0.0280, 0.1172, 0.1009 },
      { 0.0314, 0.0319, 0.0514, 0.0570, 0.1026, 0.1315, 0.0574, 0.0700, 0.0542, 0.0735, 0.1974, 0.1139, 0.2427, 0.1065, 0.2357, 0.1186, 0.0314, 0.1348, 0.1146 },
      { 0.0348, 0.0352, 0.0568, 0.0624, 0.1132, 0.1447, 0.0628, 0.0768, 0.0596, 0.0803, 0.2173, 0.1246, 0.2669, 0.1171, 0.2600, 0.1292, 0.0348, 0.1454, 0.1252 },
      { 0.0385, 0.0389, 0.0628, 0.0684, 0.1250, 0.1594, 0.0688, 0.0844, 0.0656, 0.0879, 0.2395, 0.1364, 0.2940, 0.1290, 0.2870, 0.1410, 0.0385, 0.1573, 0.1371 },
      { 0.0426, 0.0431, 0.0695, 0.0751, 0.1382, 0.1757, 0.0755, 0.0928, 0.0723, 0.0963, 0.2642, 0.1496, 0.3241, 0.1422, 0.3172, 0.1542, 0.0426, 0.1704, 0.1503 },
      { 0.0472, 0.0477, 0.0770, 0.0825, 0.1529, 0.1940, 0.0830, 0.1022, 0.0797, 0.1057, 0.2917, 0.1643, 0.3577, 0.1569, 0.3507, 0.1689, 0.0472, 0.1851, 0.1650 },
      { 0.0523, 0.0528, 0.0853, 0.0908, 0.1693, 0.2143, 0.0913, 0.1127, 0.0881, 0.1162, 0.3224, 0.1807, 0.3951, 0.1733, 0.3881, 0.1853, 0.0523, 0.2015, 0.1814 },
      { 0.0580, 0.0585, 0.0945, 0.1001, 0.1876, 0.2369, 0.1006, 0.1244, 0.0973, 0.1279, 0.3565, 0.1989, 0.4368, 0.1915, 0.4298, 0.2036, 0.0580, 0.2198, 0.1996 },
      { 0.0644, 0.0649, 0.1049, 0.1104, 0.2079, 0.2621, 0.1109, 0.1374, 0.1076, 0.1409, 0.3946, 0.2193, 0.4832, 0.2118, 0.4762, 0.2239, 0.0644, 0.2401, 0.2199 },
      { 0.0715, 0.0719, 0.1164, 0.1219, 0.2306, 0.2901, 0.1224, 0.1519, 0.1191, 0.1554, 0.4370, 0.2419, 0.5349, 0.2345, 0.5280, 0.2465, 0.0715, 0.2628, 0.2426 }
    };
    /// <summary>
    /// 16 rows by 19 columns, with a first column that never decreases: 0.0010, 0.0010, 0.0011, up
    /// to 0.0174, so the first two rows share it. In every row the seventeenth column repeats the
    /// first.
    /// </summary>
    private static double[,] ClassThreeRates = new double[,]
    {
      { 0.0010, 0.0011, 0.0017, 0.0032, 0.0036, 0.0057, 0.0033, 0.0035, 0.0024, 0.0045, 0.0083, 0.0068, 0.0106, 0.0047, 0.0087, 0.0081, 0.0010, 0.0126, 0.0070 },
      { 0.0010, 0.0012, 0.0018, 0.0033, 0.0039, 0.0060, 0.0034, 0.0037, 0.0026, 0.0046, 0.0087, 0.0070, 0.0111, 0.0050, 0.0092, 0.0083, 0.0010, 0.0128, 0.0072 },
      { 0.0011, 0.0012, 0.0019, 0.0035, 0.0041, 0.0063, 0.0036, 0.0038, 0.0027, 0.0048, 0.0092, 0.0073, 0.0117, 0.0052, 0.0098, 0.0086, 0.0011, 0.0130, 0.0075 },
      { 0.0015, 0.0016, 0.0025, 0.0043, 0.0053, 0.0079, 0.0044, 0.0048, 0.0034, 0.0059, 0.0115, 0.0089, 0.0146, 0.0065, 0.0124, 0.0104, 0.0015, 0.0155, 0.0091 },
      { 0.0016, 0.0018, 0.0027, 0.0045, 0.0058, 0.0085, 0.0047, 0.0051, 0.0036, 0.0062, 0.0124, 0.0094, 0.0156, 0.0070, 0.0134, 0.0108, 0.0016, 0.0160, 0.0096 },
      { 0.0018, 0.0020, 0.0030, 0.0048, 0.0063, 0.0092, 0.0050, 0.0055, 0.0039, 0.0066, 0.0134, 0.0100, 0.0169, 0.0076, 0.0147, 0.0114, 0.0018, 0.0166, 0.0102 },
      { 0.0026, 0.0028, 0.0043, 0.0065, 0.0088, 0.0126, 0.0067, 0.0075, 0.0054, 0.0089, 0.0182, 0.0133, 0.0229, 0.0104, 0.0201, 0.0152, 0.0026, 0.0217, 0.0136 },
      { 0.0029, 0.0031, 0.0049, 0.0071, 0.0099, 0.0138, 0.0073, 0.0082, 0.0060, 0.0096, 0.0202, 0.0144, 0.0252, 0.0114, 0.0224, 0.0163, 0.0029, 0.0228, 0.0147 },
      { 0.0041, 0.0043, 0.0067, 0.0091, 0.0132, 0.0181, 0.0094, 0.0106, 0.0079, 0.0121, 0.0262, 0.0182, 0.0324, 0.0149, 0.0293, 0.0203, 0.0041, 0.0280, 0.0190 },
      { 0.0050, 0.0052, 0.0081, 0.0110, 0.0160, 0.0219, 0.0113, 0.0128, 0.0096, 0.0146, 0.0316, 0.0220, 0.0391, 0.0180, 0.0354, 0.0245, 0.0050, 0.0330, 0.0220 },
      { 0.0069, 0.0072, 0.0110, 0.0140, 0.0211, 0.0281, 0.0142, 0.0164, 0.0125, 0.0182, 0.0403, 0.0272, 0.0494, 0.0232, 0.0457, 0.0296, 0.0069, 0.0380, 0.0280 },
      { 0.0088, 0.0092, 0.0140, 0.0185, 0.0272, 0.0367, 0.0189, 0.0216, 0.0163, 0.0244, 0.0527, 0.0364, 0.0649, 0.0304, 0.0592, 0.0401, 0.0088, 0.0530, 0.0370 },
      { 0.0103, 0.0107, 0.0163, 0.0208, 0.0314, 0.0418, 0.0212, 0.0244, 0.0186, 0.0272, 0.0600, 0.0406, 0.0735, 0.0346, 0.0679, 0.0443, 0.0103, 0.0570, 0.0410 },
      { 0.0125, 0.0130, 0.0199, 0.0255, 0.0383, 0.0510, 0.0259, 0.0298, 0.0227, 0.0333, 0.0733, 0.0496, 0.0899, 0.0422, 0.0829, 0.0543, 0.0125, 0.0700, 0.0500 },
      { 0.0147, 0.0152, 0.0233, 0.0288, 0.0445, 0.0585, 0.0293, 0.0339, 0.0261, 0.0374, 0.0841, 0.0558, 0.1027, 0.0484, 0.0957, 0.0604, 0.0147, 0.0770, 0.0570 },
      { 0.0174, 0.0178, 0.0274, 0.0329, 0.0519, 0.0675, 0.0334, 0.0390, 0.0302, 0.0425, 0.0971, 0.0633, 0.1182, 0.0559, 0.1112, 0.0679, 0.0174, 0.0840, 0.0640 }
    };
    /// <summary>
    /// 37 rows by 19 columns, the same shape as ClassOneRates, with the seventeenth column equal to
    /// the first in every row. Rows 0 to 29 likewise alternate large and small (0.0022 then
    /// 0.0008); after that the first column climbs from 0.0070 to 0.0153.
    /// </summary>
    private static double[,] ClassFourRates = new double[,]
    {
      { 0.0022, 0.0024, 0.0035, 0.0050, 0.0065, 0.0090, 0.0051, 0.0056, 0.0042, 0.0066, 0.0125, 0.0096, 0.0153, 0.0075, 0.0134, 0.0109, 0.0022, 0.0154, 0.0098 },
      { 0.0008, 0.0009, 0.0014, 0.0029, 0.0031, 0.0051, 0.0031, 0.0032, 0.0022, 0.0041, 0.0073, 0.0062, 0.0094, 0.0042, 0.0075, 0.0075, 0.0008, 0.0120, 0.0064 },
      { 0.0025, 0.0026, 0.0039, 0.0054, 0.0071, 0.0097, 0.0055, 0.0061, 0.0046, 0.0071, 0.0135, 0.0102, 0.0165, 0.0082, 0.0146, 0.0115, 0.0025, 0.0160, 0.0104 },
      { 0.0008, 0.0009, 0.0014, 0.0030, 0.0032, 0.0052, 0.0031, 0.0032, 0.0022, 0.0042, 0.0074, 0.0063, 0.0096, 0.0043, 0.0076, 0.0076, 0.0008, 0.0121, 0.0065 },
      { 0.0028, 0.0030, 0.0043, 0.0058, 0.0078, 0.0106, 0.0060, 0.0066, 0.0051, 0.0076, 0.0147, 0.0110, 0.0179, 0.0089, 0.0160, 0.0123, 0.0028, 0.0168, 0.0112 },
      { 0.0008, 0.0010, 0.0015, 0.0030, 0.0033, 0.0053, 0.0031, 0.0033, 0.0023, 0.0043, 0.0076, 0.0064, 0.0098, 0.0044, 0.0079, 0.0077, 0.0008, 0.0122, 0.0066 },
      { 0.0038, 0.0040, 0.0057, 0.0075, 0.0102, 0.0135, 0.0076, 0.0085, 0.0066, 0.0096, 0.0186, 0.0138, 0.0225, 0.0114, 0.0203, 0.0152, 0.0038, 0.0204, 0.0140 },
      { 0.0010, 0.0012, 0.0018, 0.0036, 0.0040, 0.0063, 0.0037, 0.0039, 0.0027, 0.0050, 0.0091, 0.0076, 0.0117, 0.0052, 0.0095, 0.0090, 0.0010, 0.0142, 0.0078 },
      { 0.0043, 0.0045, 0.0064, 0.0082, 0.0114, 0.0149, 0.0084, 0.0094, 0.0073, 0.0105, 0.0205, 0.0150, 0.0246, 0.0126, 0.0224, 0.0164, 0.0043, 0.0216, 0.0152 },
      { 0.0011, 0.0012, 0.0019, 0.0037, 0.0041, 0.0065, 0.0038, 0.0040, 0.0028, 0.0051, 0.0094, 0.0077, 0.0121, 0.0054, 0.0098, 0.0092, 0.0011, 0.0144, 0.0080 },
      { 0.0049, 0.0051, 0.0073, 0.0091, 0.0128, 0.0165, 0.0092, 0.0104, 0.0082, 0.0115, 0.0227, 0.0164, 0.0272, 0.0140, 0.0250, 0.0179, 0.0049, 0.0230, 0.0166 },
      { 0.0012, 0.0013, 0.0020, 0.0038, 0.0043, 0.0068, 0.0039, 0.0042, 0.0029, 0.0053, 0.0098, 0.0080, 0.0125, 0.0056, 0.0103, 0.0094, 0.0012, 0.0146, 0.0082 },
      { 0.0068, 0.0070, 0.0100, 0.0122, 0.0171, 0.0220, 0.0124, 0.0139, 0.0111, 0.0153, 0.0299, 0.0217, 0.0357, 0.0187, 0.0330, 0.0235, 0.0068, 0.0301, 0.0220 },
      { 0.0016, 0.0018, 0.0027, 0.0049, 0.0058, 0.0089, 0.0051, 0.0055, 0.0038, 0.0069, 0.0128, 0.0103, 0.0163, 0.0073, 0.0135, 0.0122, 0.0016, 0.0187, 0.0106 },
      { 0.0078, 0.0080, 0.0114, 0.0136, 0.0194, 0.0246, 0.0138, 0.0156, 0.0125, 0.0170, 0.0334, 0.0239, 0.0397, 0.0210, 0.0369, 0.0258, 0.0078, 0.0323, 0.0242 },
      { 0.0017, 0.0019, 0.0029, 0.0051, 0.0061, 0.0093, 0.0053, 0.0057, 0.0040, 0.0071, 0.0134, 0.0107, 0.0171, 0.0077, 0.0143, 0.0125, 0.0017, 0.0190, 0.0110 },
      { 0.0106, 0.0108, 0.0152, 0.0176, 0.0253, 0.0316, 0.0178, 0.0202, 0.0164, 0.0218, 0.0426, 0.0304, 0.0503, 0.0271, 0.0472, 0.0325, 0.0106, 0.0397, 0.0307 },
      { 0.0022, 0.0024, 0.0036, 0.0061, 0.0076, 0.0113, 0.0063, 0.0068, 0.0049, 0.0084, 0.0162, 0.0126, 0.0204, 0.0093, 0.0174, 0.0147, 0.0022, 0.0219, 0.0129 },
      { 0.0124, 0.0127, 0.0178, 0.0207, 0.0298, 0.0372, 0.0210, 0.0238, 0.0193, 0.0256, 0.0501, 0.0358, 0.0592, 0.0318, 0.0555, 0.0383, 0.0124, 0.0469, 0.0362 },
      { 0.0026, 0.0028, 0.0043, 0.0073, 0.0090, 0.0134, 0.0075, 0.0082, 0.0058, 0.0100, 0.0193, 0.0150, 0.0244, 0.0111, 0.0207, 0.0175, 0.0026, 0.0261, 0.0154 },
      { 0.0167, 0.0169, 0.0235, 0.0265, 0.0384, 0.0471, 0.0267, 0.0304, 0.0250, 0.0323, 0.0628, 0.0445, 0.0735, 0.0405, 0.0698, 0.0469, 0.0167, 0.0556, 0.0449 },
      { 0.0032, 0.0035, 0.0053, 0.0083, 0.0107, 0.0155, 0.0085, 0.0094, 0.0068, 0.0112, 0.0222, 0.0168, 0.0278, 0.0128, 0.0241, 0.0192, 0.0032, 0.0279, 0.0172 },
      { 0.0199, 0.0203, 0.0283, 0.0328, 0.0467, 0.0580, 0.0331, 0.0375, 0.0305, 0.0403, 0.0777, 0.0559, 0.0915, 0.0499, 0.0859, 0.0596, 0.0199, 0.0727, 0.0564 },
      { 0.0043, 0.0046, 0.0070, 0.0115, 0.0144, 0.0212, 0.0119, 0.0130, 0.0093, 0.0158, 0.0304, 0.0236, 0.0383, 0.0176, 0.0327, 0.0273, 0.0043, 0.0404, 0.0241 },
      { 0.0230, 0.0234, 0.0325, 0.0370, 0.0533, 0.0656, 0.0373, 0.0424, 0.0347, 0.0452, 0.0877, 0.0624, 0.1029, 0.0565, 0.0973, 0.0662, 0.0230, 0.0793, 0.0630 },
      { 0.0047, 0.0051, 0.0077, 0.0122, 0.0156, 0.0227, 0.0126, 0.0138, 0.0100, 0.0166, 0.0326, 0.0248, 0.0409, 0.0188, 0.0353, 0.0286, 0.0047, 0.0417, 0.0254 },
      { 0.0409, 0.0413, 0.0628, 0.0673, 0.1146, 0.1417, 0.0677, 0.0811, 0.0651, 0.0839, 0.2022, 0.1238, 0.2419, 0.1178, 0.2363, 0.1275, 0.0409, 0.1406, 0.1243 },
      { 0.0057, 0.0061, 0.0093, 0.0149, 0.0189, 0.0276, 0.0154, 0.0168, 0.0121, 0.0203, 0.0396, 0.0303, 0.0497, 0.0229, 0.0428, 0.0349, 0.0057, 0.0511, 0.0310 },
      { 0.0475, 0.0479, 0.0729, 0.0774, 0.1326, 0.1634, 0.0777, 0.0934, 0.0751, 0.0962, 0.2332, 0.1418, 0.2787, 0.1358, 0.2730, 0.1455, 0.0475, 0.1587, 0.1424 },
      { 0.0063, 0.0067, 0.0103, 0.0158, 0.0207, 0.0297, 0.0163, 0.0179, 0.0131, 0.0214, 0.0426, 0.0320, 0.0533, 0.0246, 0.0464, 0.0367, 0.0063, 0.0529, 0.0327 },
      { 0.0070, 0.0075, 0.0114, 0.0170, 0.0227, 0.0322, 0.0174, 0.0193, 0.0142, 0.0228, 0.0462, 0.0341, 0.0576, 0.0267, 0.0506, 0.0387, 0.0070, 0.0549, 0.0348 },
      { 0.0079, 0.0083, 0.0127, 0.0183, 0.0252, 0.0352, 0.0188, 0.0210, 0.0155, 0.0244, 0.0505, 0.0365, 0.0627, 0.0291, 0.0557, 0.0412, 0.0079, 0.0574, 0.0372 },
      { 0.0089, 0.0094, 0.0143, 0.0199, 0.0281, 0.0387, 0.0203, 0.0229, 0.0171, 0.0264, 0.0555, 0.0394, 0.0686, 0.0320, 0.0617, 0.0441, 0.0089, 0.0603, 0.0401 },
      { 0.0101, 0.0106, 0.0162, 0.0218, 0.0315, 0.0428, 0.0222, 0.0252, 0.0190, 0.0287, 0.0615, 0.0428, 0.0757, 0.0354, 0.0688, 0.0475, 0.0101, 0.0637, 0.0435 },
      { 0.0116, 0.0120, 0.0184, 0.0240, 0.0355, 0.0477, 0.0244, 0.0279, 0.0212, 0.0314, 0.0685, 0.0469, 0.0841, 0.0395, 0.0772, 0.0515, 0.0116, 0.0677, 0.0476 },
      { 0.0133, 0.0137, 0.0210, 0.0266, 0.0403, 0.0535, 0.0271, 0.0312, 0.0238, 0.0346, 0.0769, 0.0517, 0.0941, 0.0443, 0.0871, 0.0563, 0.0133, 0.0725, 0.0524 },
      { 0.0153, 0.0157, 0.0241, 0.0297, 0.0460, 0.0604, 0.0302, 0.0350, 0.0269, 0.0385, 0.0868, 0.0574, 0.1059, 0.0499, 0.0989, 0.0620, 0.0153, 0.0782, 0.0581 }
    };
    /// <summary>
    /// One-entry list holding 1.0, placed before the CurveA and CurveB tables, whose value grids
    /// have one column each.
    /// </summary>
    private static double[] BaseValues43 = new double[]
    {
      1.0
    };
    /// <summary>
    /// Seven ascending breakpoints from 1000 to 90000, the same count as the rows of CurveAValues;
    /// 30000 at index 3 lines up with 0.0415.
    /// </summary>
    private static double[] CurveAFactors = new double[]
    {
      1000.0,
      5000.0,
      10000.0,
      30000.0,
      50000.0,
      70000.0,
      90000.0
    };
    /// <summary>
    /// 31 ascending breakpoints from 1000 to 220000000. The first seven repeat CurveAFactors; after
    /// them the gaps vary from 10000 up to steps of a million and finally 20 million. CurveBValues
    /// has 31 rows to match.
    /// </summary>
    private static double[] CurveBFactors = new double[]
    {
      1000.0,
      5000.0,
      10000.0,
      30000.0,
      50000.0,
      70000.0,
      90000.0,
      100000.0,
      500000.0,
      900000.0,
      1000000.0,
      2000000.0,
      3000000.0,
      4000000.0,
      5000000.0,
      6000000.0,
      7000000.0,
      8000000.0,
      9000000.0,
      10000000.0,
      20000000.0,
      40000000.0,
      60000000.0,
      80000000.0,
      100000000.0,
      120000000.0,
      140000000.0,
      160000000.0,
      180000000.0,
      200000000.0,
      220000000.0
    };
    /// <summary>
    /// Seven rows by one column, one per CurveAFactors entry, from 0.0147 at 1000 to 0.0580 at
    /// 90000. The gains shrink as the breakpoints spread: +0.0093 from 1000 to 5000, but +0.0043
    /// from 70000 to 90000.
    /// </summary>
    private static double[,] CurveAValues = new double[,]
    {
      { 0.0147 },
      { 0.0240 },
      { 0.0296 },
      { 0.0415 },
      { 0.0485 },
      { 0.0537 },
      { 0.0580 }
    };
    /// <summary>
    /// 31 rows by one column, one per CurveBFactors entry, never decreasing from 0.0056 to 0.01164.
    /// Several neighbours are equal, such as 0.0073 at 90000 and 100000 and 0.0084 at 900000 and
    /// 1000000, and the last rows carry a fifth decimal place.
    /// </summary>
    private static double[,] CurveBValues = new double[,]
    {
      { 0.0056 },
      { 0.0061 },
      { 0.0064 },
      { 0.0068 },
      { 0.0070 },
      { 0.0072 },
      { 0.0073 },
      { 0.0073 },
      { 0.0081 },
      { 0.0084 },
      { 0.0084 },
      { 0.0088 },
      { 0.0090 },
      { 0.0091 },
      { 0.0093 },
      { 0.0094 },
      { 0.0095 },
      { 0.0095 },
      { 0.0096 },
      { 0.0097 },
      { 0.0101 },
      { 0.0105 },
      { 0.0108 },
      { 0.0110 },
      { 0.0111 },
      { 0.01123 },
      { 0.01133 },
      { 0.01142 },
      { 0.0115 },
      { 0.01158 },
      { 0.01164 }
    };
    /// <summary>
    /// 55 points from 25 to 175 that track TemperatureCurve27 closely, mostly a few thousandths
    /// lower, ending at 7.000 at 175. The value crosses 1.0 between 91 (0.998) and 93 (1.056).
    /// </summary>
    private static InterpolationTable[] TemperatureCurve29 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.109),
      new InterpolationTable(29.0, 0.118),
      new InterpolationTable(31.0, 0.128),
      new InterpolationTable(33.0, 0.139),
      new InterpolationTable(35.0, 0.151),
      new InterpolationTable(37.0, 0.163),
      new InterpolationTable(39.0, 0.177),
      new InterpolationTable(41.0, 0.191),
      new InterpolationTable(43.0, 0.206),
      new InterpolationTable(45.0, 0.222),
      new InterpolationTable(47.0, 0.239),
      new InterpolationTable(49.0, 0.257),
      new InterpolationTable(51.0, 0.277),
      new InterpolationTable(53.0, 0.297),
      new InterpolationTable(55.0, 0.319),
      new InterpolationTable(57.0, 0.342),
      new InterpolationTable(59.0, 0.367),
      new InterpolationTable(61.0, 0.393),
      new InterpolationTable(63.0, 0.420),
      new InterpolationTable(65.0, 0.449),
      new InterpolationTable(67.0, 0.479),
      new InterpolationTable(69.0, 0.512),
      new InterpolationTable(71.0, 0.546),
      new InterpolationTable(73.0, 0.581),
      new InterpolationTable(75.0, 0.619),
      new InterpolationTable(77.0, 0.659),
      new InterpolationTable(79.0, 0.700),
      new InterpolationTable(81.0, 0.744),
      new InterpolationTable(83.0, 0.790),
      new InterpolationTable(85.0, 0.839),
      new InterpolationTable(87.0, 0.889),
      new InterpolationTable(89.0, 0.942),
      new InterpolationTable(91.0, 0.998),
      new InterpolationTable(93.0, 1.056),
      new InterpolationTable(95.0, 1.117),
      new InterpolationTable(97.0, 1.181),
      new InterpolationTable(99.0, 1.248),
      new InterpolationTable(101.0, 1.318),
      new InterpolationTable(103.0, 1.390),
      new InterpolationTable(105.0, 1.466),
      new InterpolationTable(110.0, 1.671),
      new InterpolationTable(115.0, 1.898),
      new InterpolationTable(120.0, 2.148),
      new InterpolationTable(125.0, 2.424),
      new InterpolationTable(130.0, 2.727),
      new InterpolationTable(135.0, 3.060),
      new InterpolationTable(140.0, 3.423),
      new InterpolationTable(145.0, 3.819),
      new InterpolationTable(150.0, 4.251),
      new InterpolationTable(155.0, 4.718),
      new InterpolationTable(160.0, 5.225),
      new InterpolationTable(165.0, 5.773),
      new InterpolationTable(170.0, 6.364),
      new InterpolationTable(175.0, 7.000)
    };
    /// <summary>
    /// 55 points from 25 to 175 that track TemperatureCurve28, usually a few thousandths lower,
    /// ending at 25.736 against 25.770. At 120 the gap is wider: 5.449 against 5.507.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve30 = new InterpolationTable[]
    {
      new InterpolationTable(25.0, 0.1),
      new InterpolationTable(27.0, 0.112),
      new InterpolationTable(29.0, 0.124),
      new InterpolationTable(31.0, 0.139),
      new InterpolationTable(33.0, 0.154),
      new InterpolationTable(35.0, 0.171),
      new InterpolationTable(37.0, 0.190),
      new InterpolationTable(39.0, 0.21),
      new InterpolationTable(41.0, 0.233),
      new InterpolationTable(43.0, 0.257),
      new InterpolationTable(45.0, 0.284),
      new InterpolationTable(47.0, 0.312),
      new InterpolationTable(49.0, 0.344),
      new InterpolationTable(51.0, 0.378),
      new InterpolationTable(53.0, 0.415),
      new InterpolationTable(55.0, 0.455),
      new InterpolationTable(57.0, 0.499),
      new InterpolationTable(59.0, 0.546),
      new InterpolationTable(61.0, 0.597),
      new InterpolationTable(63.0, 0.652),
      new InterpolationTable(65.0, 0.711),
      new InterpolationTable(67.0, 0.775),
      new InterpolationTable(69.0, 0.843),
      new InterpolationTable(71.0, 0.917),
      new InterpolationTable(73.0, 0.997),
      new InterpolationTable(75.0, 1.082),
      new InterpolationTable(77.0, 1.174),
      new InterpolationTable(79.0, 1.272),
      new InterpolationTable(81.0, 1.376),
      new InterpolationTable(83.0, 1.489),
      new InterpolationTable(85.0, 1.609),
      new InterpolationTable(87.0, 1.737),
      new InterpolationTable(89.0, 1.874),
      new InterpolationTable(91.0, 2.020),
      new InterpolationTable(93.0, 2.175),
      new InterpolationTable(95.0, 2.341),
      new InterpolationTable(97.0, 2.517),
      new InterpolationTable(99.0, 2.704),
      new InterpolationTable(101.0, 2.903),
      new InterpolationTable(103.0, 3.115),
      new InterpolationTable(105.0, 3.339),
      new InterpolationTable(110.0, 3.960),
      new InterpolationTable(115.0, 4.676),
      new InterpolationTable(120.0, 5.449),
      new InterpolationTable(125.0, 6.439),
      new InterpolationTable(130.0, 7.512),
      new InterpolationTable(135.0, 8.729),
      new InterpolationTable(140.0, 10.108),
      new InterpolationTable(145.0, 11.663),
      new InterpolationTable(150.0, 13.411),
      new InterpolationTable(155.0, 15.372),
      new InterpolationTable(160.0, 17.564),
      new InterpolationTable(165.0, 20.007),
      new InterpolationTable(170.0, 22.724),
      new InterpolationTable(175.0, 25.736)
    };
    /// <summary>
    /// 26 rows by 19 columns whose magnitudes differ widely by row, from 0.003 to 2320. Several
    /// rows are exact multiples of others: row 3 is twice row 2, row 1 is 0.75 times row 2, row 11
    /// is 21 times row 9, row 18 is ten times row 17, and row 20 is twice row 18. Rows 18, 19 and
    /// 21 are identical, as are rows 16 and 17.
    /// </summary>
    private static double[,] MatrixRates48 = new double[,]
    {
      { 0.45, 0.54, 0.81, 2.03, 2.48, 4.50, 3.83, 2.25, 1.08, 2.93, 2.93, 6.75, 6.30, 9.0, 3.15, 4.95, 14.85, 27.0, 12.15 },
      { 15, 18, 25.5, 64.5, 82.5, 142.5, 127.5, 75, 36, 97.5, 210, 195, 285, 105, 165, 495, 7.5, 870, 405 },
      { 20, 24, 34, 86, 110, 190, 170, 100, 48, 130, 280, 260, 380, 140, 220, 660, 10, 1160, 540 },
      { 40, 48, 68, 172, 220, 380, 340, 200, 96, 260, 560, 520, 760, 280, 440, 1320, 20, 2320, 1080 },
      { 0.03, 0.03, 0.03, 0.08, 0.09, 0.25, 0.19, 0.11, 0.05, 0.15, 0.30, 0.33, 0.50, 0.20, 0.35, 0.40, 0.02, 0.65, 0.33 },
      { 0.17, 0.19, 0.26, 0.51, 0.68, 1.45, 1.02, 0.85, 0.51, 1.02, 1.87, 1.02, 1.87, 0.68, 1.36, 2.21, 0.12, 4.25, 2.13 },
      { 1.70, 1.87, 2.55, 5.1, 6.8, 14.45, 10.2, 8.5, 5.1, 10.2, 18.7, 10.2, 18.7, 6.8, 13.6, 22.1, 1.19, 42.5, 21.25 },
      { 0.005, 0.006, 0.007, 0.014, 0.016, 0.023, 0.022, 0.017, 0.010, 0.020, 0.042, 0.020, 0.042, 0.013, 0.023, 0.048, 0.003, 0.085, 0.045 },
      { 0.010, 0.011, 0.014, 0.028, 0.031, 0.045, 0.043, 0.033, 0.020, 0.039, 0.083, 0.040, 0.084, 0.026, 0.046, 0.095, 0.005, 0.170, 0.090 },
      { 0.2, 0.22, 0.24, 0.4, 0.44, 0.72, 0.64, 0.48, 0.26, 0.56, 0.8, 0.82, 1.0, 0.6, 0.84, 1.0, 0.2, 1.2, 0.8 },
      { 1.4, 1.54, 1.68, 2.8, 3.08, 5.04, 4.48, 3.36, 1.82, 3.92, 5.6, 5.74, 7.0, 4.2, 7.0, 7.0, 1.4, 8.4, 5.6 },
      { 4.2, 4.62, 5.04, 8.4, 9.24, 15.12, 13.44, 10.08, 5.46, 11.76, 16.8, 17.22, 21.0, 12.6, 17.64, 21.0, 4.2, 25.2, 16.8 },
      { 4.3, 4.73, 5.16, 8.6, 9.46, 15.48, 13.76, 10.32, 5.59, 12.04, 17.2, 17.63, 21.5, 12.9, 18.06, 21.5, 4.3, 25.8, 17.2 },
      { 4.3, 4.73, 5.16, 8.6, 9.46, 15.48, 13.76, 10.32, 5.59, 1.62, 2.4, 3.9, 4.5, 3.3, 5.4, 6.0, 0.3, 8.4, 3.9 },
      { 1.0, 1.1, 2.0, 3.0, 4.0, 7.5, 7.0, 4.0, 2.5, 4.8, 10.0, 5.5, 11.0, 5.0, 9.5, 14.0, 1.0, 30.0, 14.0 },
      { 0.015, 0.017, 0.021, 0.048, 0.057, 0.105, 0.068, 0.060, 0.038, 0.075, 0.165, 0.090, 0.150, 0.053, 0.083, 0.195, 0.015, 0.300, 0.150 },
      { 0.010, 0.011, 0.014, 0.032, 0.038, 0.070, 0.045, 0.040, 0.025, 0.050, 0.110, 0.060, 0.100, 0.035, 0.055, 0.130, 0.010, 0.200, 0.100 },
      { 0.01, 0.011, 0.014, 0.032, 0.038, 0.07, 0.045, 0.04, 0.025, 0.05, 0.11, 0.06, 0.1, 0.035, 0.055, 0.13, 0.01, 0.20, 0.10 },
      { 0.1, 0.11, 0.14, 0.32, 0.38, 0.70, 0.45, 0.40, 0.25, 0.50, 1.10, 0.60, 1.00, 0.35, 0.55, 1.30, 0.10, 2.00, 1.00 },
      { 0.1, 0.11, 0.14, 0.32, 0.38, 0.70, 0.45, 0.40, 0.25, 0.50, 1.10, 0.60, 1.00, 0.35, 0.55, 1.30, 0.10, 2.00, 1.00 },
      { 0.2, 0.22, 0.28, 0.64, 0.76, 1.40, 0.90, 0.80, 0.50, 1.00, 2.20, 1.20, 2.00, 0.70, 1.10, 2.60, 0.20, 4.00, 2.00 },
      { 0.1, 0.11, 0.14, 0.32, 0.38, 0.70, 0.45, 0.40, 0.25, 0.50, 1.10, 0.60, 1.00, 0.35, 0.55, 1.30, 0.10, 2.00, 1.00 },
      { 0.5, 0.65, 0.75, 2.25, 2.5, 7.5, 5.0, 4.5, 1.75, 5.5, 7.5, 8.0, 11.5, 4.5, 6.0, 8.5, 0.3, 12.5, 10.0 },
      { 0.1, 0.14, 0.15, 0.40, 0.50, 0.80, 0.75, 0.40, 0.30, 0.75, 1.00, 0.90, 1.30, 0.70, 0.95, 1.60, 0.10, 0.0, 0.0 },
      { 0.1, 0.11, 0.12, 0.18, 0.20, 0.35, 0.30, 0.20, 0.15, 0.25, 0.40, 0.42, 0.50, 0.30, 0.43, 0.50, 0.10, 0.65, 0.30 },
      { 0.15, 0.17, 0.18, 0.27, 0.30, 0.53, 0.45, 0.30, 0.23, 0.38, 0.60, 0.63, 0.75, 0.45, 0.65, 0.75, 0.15, 0.98, 0.45 }
    };
    /// <summary>
    /// 31 points on a grid that is finer at the low end: every 2 from 30 to 60, every 5 to 120,
    /// then every 10 to 150. Second numbers go from 0.92 at 30 through 1.0 at 40 to 4.225 at 150,
    /// with some pairs held level, such as 0.95 at 32 and 34.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve31 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.92),
      new InterpolationTable(32.0, 0.95),
      new InterpolationTable(34.0, 0.95),
      new InterpolationTable(36.0, 0.975),
      new InterpolationTable(38.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(42.0, 1.025),
      new InterpolationTable(44.0, 1.025),
      new InterpolationTable(46.0, 1.05),
      new InterpolationTable(48.0, 1.075),
      new InterpolationTable(50.0, 1.1),
      new InterpolationTable(52.0, 1.125),
      new InterpolationTable(54.0, 1.15),
      new InterpolationTable(56.0, 1.175),
      new InterpolationTable(58.0, 1.2),
      new InterpolationTable(60.0, 1.225),
      new InterpolationTable(65.0, 1.3),
      new InterpolationTable(70.0, 1.375),
      new InterpolationTable(75.0, 1.45),
      new InterpolationTable(80.0, 1.55),
      new InterpolationTable(85.0, 1.675),
      new InterpolationTable(90.0, 1.80),
      new InterpolationTable(95.0, 1.925),
      new InterpolationTable(100.0, 2.075),
      new InterpolationTable(105.0, 2.25),
      new InterpolationTable(110.0, 2.425),
      new InterpolationTable(115.0, 2.6),
      new InterpolationTable(120.0, 2.825),
      new InterpolationTable(130.0, 3.3),
      new InterpolationTable(140.0, 3.575),
      new InterpolationTable(150.0, 4.225)
    };
    /// <summary>
    /// 31 points on the same first numbers as TemperatureCurve31, from 0.9 at 30 through 1.0 at 40
    /// to 12.55 at 150, about three times the top value of TemperatureCurve31.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve32 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(32.0, 0.925),
      new InterpolationTable(34.0, 0.925),
      new InterpolationTable(36.0, 0.95),
      new InterpolationTable(38.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(42.0, 1.025),
      new InterpolationTable(44.0, 1.05),
      new InterpolationTable(46.0, 1.075),
      new InterpolationTable(48.0, 1.100),
      new InterpolationTable(50.0, 1.15),
      new InterpolationTable(52.0, 1.175),
      new InterpolationTable(54.0, 1.225),
      new InterpolationTable(56.0, 1.275),
      new InterpolationTable(58.0, 1.3),
      new InterpolationTable(60.0, 1.35),
      new InterpolationTable(65.0, 1.50),
      new InterpolationTable(70.0, 1.675),
      new InterpolationTable(75.0, 1.85),
      new InterpolationTable(80.0, 2.100),
      new InterpolationTable(85.0, 2.35),
      new InterpolationTable(90.0, 2.675),
      new InterpolationTable(95.0, 3.050),
      new InterpolationTable(100.0, 3.475),
      new InterpolationTable(105.0, 3.95),
      new InterpolationTable(110.0, 4.5),
      new InterpolationTable(115.0, 5.15),
      new InterpolationTable(120.0, 5.85),
      new InterpolationTable(130.0, 7.600),
      new InterpolationTable(140.0, 9.800),
      new InterpolationTable(150.0, 12.550)
    };
    /// <summary>
    /// 31 points on the same first numbers as TemperatureCurve31: 0.9 at 30, 1.0 at 40 and 19.875
    /// at 150. From 40 upward each value is at or above TemperatureCurve32's at the same first
    /// number, e.g. 8.2 against 5.85 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve33 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(32.0, 0.9),
      new InterpolationTable(34.0, 0.7),
      new InterpolationTable(36.0, 0.8),
      new InterpolationTable(38.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(42.0, 1.025),
      new InterpolationTable(44.0, 1.05),
      new InterpolationTable(46.0, 1.100),
      new InterpolationTable(48.0, 1.125),
      new InterpolationTable(50.0, 1.175),
      new InterpolationTable(52.0, 1.225),
      new InterpolationTable(54.0, 1.25),
      new InterpolationTable(56.0, 1.325),
      new InterpolationTable(58.0, 1.375),
      new InterpolationTable(60.0, 1.425),
      new InterpolationTable(65.0, 1.6),
      new InterpolationTable(70.0, 1.825),
      new InterpolationTable(75.0, 2.100),
      new InterpolationTable(80.0, 2.4),
      new InterpolationTable(85.0, 2.775),
      new InterpolationTable(90.0, 3.225),
      new InterpolationTable(95.0, 3.775),
      new InterpolationTable(100.0, 4.400),
      new InterpolationTable(105.0, 5.150),
      new InterpolationTable(110.0, 6.025),
      new InterpolationTable(115.0, 7.025),
      new InterpolationTable(120.0, 8.200),
      new InterpolationTable(130.0, 11.125),
      new InterpolationTable(140.0, 14.925),
      new InterpolationTable(150.0, 19.875)
    };
    /// <summary>
    /// 31 points on the same first numbers as TemperatureCurve31, the steepest of those four
    /// curves: 0.85 at 30, 1.0 at 40, 50.15 at 120 and 211.075 at 150.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve34 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.850),
      new InterpolationTable(32.0, 0.875),
      new InterpolationTable(34.0, 0.9),
      new InterpolationTable(36.0, 0.920),
      new InterpolationTable(38.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(42.0, 1.050),
      new InterpolationTable(44.0, 1.1),
      new InterpolationTable(46.0, 1.15),
      new InterpolationTable(48.0, 1.225),
      new InterpolationTable(50.0, 1.3),
      new InterpolationTable(52.0, 1.4),
      new InterpolationTable(54.0, 1.5),
      new InterpolationTable(56.0, 1.625),
      new InterpolationTable(58.0, 1.775),
      new InterpolationTable(60.0, 1.95),
      new InterpolationTable(65.0, 2.45),
      new InterpolationTable(70.0, 3.175),
      new InterpolationTable(75.0, 4.15),
      new InterpolationTable(80.0, 4.475),
      new InterpolationTable(85.0, 6.275),
      new InterpolationTable(90.0, 8.75),
      new InterpolationTable(95.0, 12.825),
      new InterpolationTable(100.0, 16.975),
      new InterpolationTable(105.0, 22.4),
      new InterpolationTable(110.0, 29.4),
      new InterpolationTable(115.0, 38.425),
      new InterpolationTable(120.0, 50.15),
      new InterpolationTable(130.0, 82.825),
      new InterpolationTable(140.0, 109.45),
      new InterpolationTable(150.0, 211.075)
     };
    /// <summary>
    /// 19 points from 30 to 120 with the same pairs as TemperatureCurve2: 0.9 at 30, 1.0 at 40,
    /// rising to 2.05 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve35 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.1),
      new InterpolationTable(55.0, 1.15),
      new InterpolationTable(60.0, 1.2),
      new InterpolationTable(65.0, 1.25),
      new InterpolationTable(70.0, 1.3),
      new InterpolationTable(75.0, 1.35),
      new InterpolationTable(80.0, 1.45),
      new InterpolationTable(85.0, 1.5),
      new InterpolationTable(90.0, 1.6),
      new InterpolationTable(95.0, 1.65),
      new InterpolationTable(100.0, 1.7),
      new InterpolationTable(105.0, 1.8),
      new InterpolationTable(110.0, 1.9),
      new InterpolationTable(115.0, 1.95),
      new InterpolationTable(120.0, 2.05)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve10: 1.0 at 40, 2.35 at 100 and 3.15 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve36 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.15),
      new InterpolationTable(55.0, 1.25),
      new InterpolationTable(60.0, 1.3),
      new InterpolationTable(65.0, 1.4),
      new InterpolationTable(70.0, 1.5),
      new InterpolationTable(75.0, 1.65),
      new InterpolationTable(80.0, 1.75),
      new InterpolationTable(85.0, 1.90),
      new InterpolationTable(90.0, 2.05),
      new InterpolationTable(95.0, 2.20),
      new InterpolationTable(100.0, 2.35),
      new InterpolationTable(105.0, 2.55),
      new InterpolationTable(110.0, 2.7),
      new InterpolationTable(115.0, 2.9),
      new InterpolationTable(120.0, 3.15)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve1, moving in flat pairs from 0.95 to 1.55,
    /// with 1.0 at 40.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve37 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.1),
      new InterpolationTable(60.0, 1.1),
      new InterpolationTable(65.0, 1.15),
      new InterpolationTable(70.0, 1.2),
      new InterpolationTable(75.0, 1.25),
      new InterpolationTable(80.0, 1.25),
      new InterpolationTable(85.0, 1.3),
      new InterpolationTable(90.0, 1.35),
      new InterpolationTable(95.0, 1.35),
      new InterpolationTable(100.0, 1.4),
      new InterpolationTable(105.0, 1.45),
      new InterpolationTable(110.0, 1.5),
      new InterpolationTable(115.0, 1.50),
      new InterpolationTable(120.0, 1.55)
     };
    /// <summary>
    /// Nine breakpoints from 0.1 to 0.9. ValueSeries50, ValueSeries51 and ValueSeries52, which
    /// follow, each hold nine values with 1.0 at index 4, the position of 0.5.
    /// </summary>
    private static double[] ValueSeries49 = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, ranging only from 0.7 to 1.4. The value 0.8 appears at both
    /// index 1 and index 2, so those two positions give the same number.
    /// </summary>
    private static double[] ValueSeries50 = new double[]
    {
      0.7,
      0.8,
      0.8,
      0.9,
      1.0,
      1.1,
      1.2,
      1.3,
      1.4
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, spanning 0.8 to 1.3, the narrowest of this group. Indexes 0
    /// and 1 both hold 0.8, indexes 2 and 3 both hold 0.9, and indexes 5 and 6 both hold 1.1.
    /// </summary>
    private static double[] ValueSeries51 = new double[]
    {
      0.8,
      0.8,
      0.9,
      0.9,
      1.0,
      1.1,
      1.1,
      1.2,
      1.3
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, rising in steps of 0.1 from 0.6 to 1.1, then in steps of
    /// 0.2 to 1.7. LoadFactorValues and ValueSeries57 hold the same numbers.
    /// </summary>
    private static double[] ValueSeries52 = new double[]
    {
      0.6,
      0.7,
      0.8,
      0.9,
      1.0,
      1.1,
      1.3,
      1.5,
      1.7
    };
    /// <summary>
    /// 17 points every 5 from 30 to 100, then at 110 and 120, with 1.0 at 40 and 1.575 at 120.
    /// Unlike TemperatureCurve6, it steps by 0.075 between 50 and 55 (1.05 to 1.125).
    /// </summary>
    private static InterpolationTable[] TemperatureCurve38 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.950),
      new InterpolationTable(35.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.025),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.125),
      new InterpolationTable(60.0, 1.150),
      new InterpolationTable(65.0, 1.175),
      new InterpolationTable(70.0, 1.2),
      new InterpolationTable(75.0, 1.225),
      new InterpolationTable(80.0, 1.275),
      new InterpolationTable(85.0, 1.3),
      new InterpolationTable(90.0, 1.35),
      new InterpolationTable(95.0, 1.375),
      new InterpolationTable(100.0, 1.4),
      new InterpolationTable(110.0, 1.5),
      new InterpolationTable(120.0, 1.575)
    };
    /// <summary>
    /// Eight breakpoints from 0.1 to 0.8, one fewer than the other 0.1-step axes here;
    /// ValueSeries54 has the same length of eight.
    /// </summary>
    private static double[] ValueSeries53 = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8
    };
    /// <summary>
    /// Eight values aligned with ValueSeries53, with 1.0 at index 4, where that axis holds 0.5.
    /// They are the first eight entries of ValueSeries52, stopping at 1.5.
    /// </summary>
    private static double[] ValueSeries54 = new double[]
    {
      0.6,
      0.7,
      0.8,
      0.9,
      1.0,
      1.1,
      1.3,
      1.5
    };
    /// <summary>
    /// 19 points from 30 to 120: 0.85 at 30, 1.0 at 40, 7.5 at 120. The increments grow from 0.05
    /// to 0.85 per step. TemperatureCurve47 holds the same pairs.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve39 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.850),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.1),
      new InterpolationTable(50.0, 1.25),
      new InterpolationTable(55.0, 1.4),
      new InterpolationTable(60.0, 1.6),
      new InterpolationTable(65.0, 1.8),
      new InterpolationTable(70.0, 2.050),
      new InterpolationTable(75.0, 2.35),
      new InterpolationTable(80.0, 2.65),
      new InterpolationTable(85.0, 3.05),
      new InterpolationTable(90.0, 3.5),
      new InterpolationTable(95.0, 4.0),
      new InterpolationTable(100.0, 4.55),
      new InterpolationTable(105.0, 5.15),
      new InterpolationTable(110.0, 5.85),
      new InterpolationTable(115.0, 6.65),
      new InterpolationTable(120.0, 7.5)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve10, from 0.9 at 30 to 3.15 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve40 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.15),
      new InterpolationTable(55.0, 1.25),
      new InterpolationTable(60.0, 1.3),
      new InterpolationTable(65.0, 1.4),
      new InterpolationTable(70.0, 1.5),
      new InterpolationTable(75.0, 1.65),
      new InterpolationTable(80.0, 1.75),
      new InterpolationTable(85.0, 1.90),
      new InterpolationTable(90.0, 2.05),
      new InterpolationTable(95.0, 2.20),
      new InterpolationTable(100.0, 2.35),
      new InterpolationTable(105.0, 2.55),
      new InterpolationTable(110.0, 2.7),
      new InterpolationTable(115.0, 2.9),
      new InterpolationTable(120.0, 3.15)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve2, from 0.9 at 30 through 1.0 at 40 to 2.05
    /// at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve41 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.10),
      new InterpolationTable(55.0, 1.15),
      new InterpolationTable(60.0, 1.2),
      new InterpolationTable(65.0, 1.25),
      new InterpolationTable(70.0, 1.3),
      new InterpolationTable(75.0, 1.35),
      new InterpolationTable(80.0, 1.45),
      new InterpolationTable(85.0, 1.5),
      new InterpolationTable(90.0, 1.6),
      new InterpolationTable(95.0, 1.65),
      new InterpolationTable(100.0, 1.7),
      new InterpolationTable(105.0, 1.8),
      new InterpolationTable(110.0, 1.9),
      new InterpolationTable(115.0, 1.95),
      new InterpolationTable(120.0, 2.05)
    };
    /// <summary>
    /// 19 points that move in plateaus of 0.05: 1.00 from 35 to 45, 1.05 from 50 to 65, 1.10 from
    /// 70 to 80, 1.15 from 85 to 95, 1.2 from 100 to 115, and 1.25 at 120. It has the lowest top
    /// value of the 30-to-120 curves here, and only the point at 30, with 0.95, lies below 1.0.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve42 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 1.00),
      new InterpolationTable(40.0, 1.00),
      new InterpolationTable(45.0, 1.00),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.05),
      new InterpolationTable(60.0, 1.05),
      new InterpolationTable(65.0, 1.05),
      new InterpolationTable(70.0, 1.10),
      new InterpolationTable(75.0, 1.10),
      new InterpolationTable(80.0, 1.10),
      new InterpolationTable(85.0, 1.15),
      new InterpolationTable(90.0, 1.15),
      new InterpolationTable(95.0, 1.15),
      new InterpolationTable(100.0, 1.2),
      new InterpolationTable(105.0, 1.2),
      new InterpolationTable(110.0, 1.2),
      new InterpolationTable(115.0, 1.20),
      new InterpolationTable(120.0, 1.25)
    };
    /// <summary>
    /// 19 points from 30 to 120 ending at 1.55. It matches TemperatureCurve1 except at 55, where it
    /// holds 1.05 against 1.1.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve43 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.00),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.05),
      new InterpolationTable(60.0, 1.1),
      new InterpolationTable(65.0, 1.15),
      new InterpolationTable(70.0, 1.20),
      new InterpolationTable(75.0, 1.25),
      new InterpolationTable(80.0, 1.25),
      new InterpolationTable(85.0, 1.3),
      new InterpolationTable(90.0, 1.35),
      new InterpolationTable(95.0, 1.35),
      new InterpolationTable(100.0, 1.4),
      new InterpolationTable(105.0, 1.45),
      new InterpolationTable(110.0, 1.50),
      new InterpolationTable(115.0, 1.50),
      new InterpolationTable(120.0, 1.55)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve2, with 1.0 at 40 and 2.05 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve44 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.1),
      new InterpolationTable(55.0, 1.15),
      new InterpolationTable(60.0, 1.2),
      new InterpolationTable(65.0, 1.25),
      new InterpolationTable(70.0, 1.3),
      new InterpolationTable(75.0, 1.35),
      new InterpolationTable(80.0, 1.45),
      new InterpolationTable(85.0, 1.50),
      new InterpolationTable(90.0, 1.60),
      new InterpolationTable(95.0, 1.65),
      new InterpolationTable(100.0, 1.7),
      new InterpolationTable(105.0, 1.8),
      new InterpolationTable(110.0, 1.9),
      new InterpolationTable(115.0, 1.95),
      new InterpolationTable(120.0, 2.05)
    };
    /// <summary>
    /// 19 points from 0.8 at 30 through 1.0 at 40 to 10.7 at 120. TemperatureCurve51 differs from
    /// it only at 100, with 6.05 against 5.95.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve45 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.8),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.15),
      new InterpolationTable(50.0, 1.30),
      new InterpolationTable(55.0, 1.50),
      new InterpolationTable(60.0, 1.70),
      new InterpolationTable(65.0, 2.00),
      new InterpolationTable(70.0, 2.35),
      new InterpolationTable(75.0, 2.70),
      new InterpolationTable(80.0, 3.20),
      new InterpolationTable(85.0, 3.70),
      new InterpolationTable(90.0, 4.35),
      new InterpolationTable(95.0, 5.10),
      new InterpolationTable(100.0, 5.95),
      new InterpolationTable(105.0, 6.90),
      new InterpolationTable(110.0, 8.00),
      new InterpolationTable(115.0, 9.30),
      new InterpolationTable(120.0, 10.70)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve2, from 0.9 at 30 to 2.05 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve46 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.10),
      new InterpolationTable(55.0, 1.15),
      new InterpolationTable(60.0, 1.2),
      new InterpolationTable(65.0, 1.25),
      new InterpolationTable(70.0, 1.3),
      new InterpolationTable(75.0, 1.35),
      new InterpolationTable(80.0, 1.45),
      new InterpolationTable(85.0, 1.50),
      new InterpolationTable(90.0, 1.6),
      new InterpolationTable(95.0, 1.65),
      new InterpolationTable(100.0, 1.7),
      new InterpolationTable(105.0, 1.8),
      new InterpolationTable(110.0, 1.9),
      new InterpolationTable(115.0, 1.95),
      new InterpolationTable(120.0, 2.05)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve39, from 0.85 at 30 to 7.5 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve47 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.85),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.1),
      new InterpolationTable(50.0, 1.25),
      new InterpolationTable(55.0, 1.40),
      new InterpolationTable(60.0, 1.60),
      new InterpolationTable(65.0, 1.8),
      new InterpolationTable(70.0, 2.05),
      new InterpolationTable(75.0, 2.35),
      new InterpolationTable(80.0, 2.65),
      new InterpolationTable(85.0, 3.05),
      new InterpolationTable(90.0, 3.50),
      new InterpolationTable(95.0, 4.00),
      new InterpolationTable(100.0, 4.55),
      new InterpolationTable(105.0, 5.15),
      new InterpolationTable(110.0, 5.85),
      new InterpolationTable(115.0, 6.65),
      new InterpolationTable(120.0, 7.5)
    };
    /// <summary>
    /// Nine breakpoints from 0.1 to 0.9. ValueSeries56, ValueSeries57 and ValueSeries58, which
    /// follow, each hold nine values with 1.0 at index 4.
    /// </summary>
    private static double[] ValueSeries55 = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, from 0.5 to 2.1. Steps are 0.1 below 1.0 and 0.2 or 0.3
    /// above it (1.2, 1.5, 1.8, 2.1).
    /// </summary>
    private static double[] ValueSeries56 = new double[]
    {
      0.5,
      0.6,
      0.7,
      0.8,
      1.0,
      1.2,
      1.5,
      1.8,
      2.1
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, identical to ValueSeries52 and LoadFactorValues, running
    /// from 0.6 to 1.7.
    /// </summary>
    private static double[] ValueSeries57 = new double[]
    {
      0.6,
      0.7,
      0.8,
      0.9,
      1.0,
      1.1,
      1.3,
      1.5,
      1.7
    };
    /// <summary>
    /// Nine values with 1.0 at index 4. The upper part (1.1, 1.3, 1.5, 1.7) matches ValueSeries57,
    /// while the lower part is flatter: 0.8, 0.8, 0.9, 0.9.
    /// </summary>
    private static double[] ValueSeries58 = new double[]
    {
      0.8,
      0.8,
      0.9,
      0.9,
      1.0,
      1.1,
      1.3,
      1.5,
      1.7
    };
    /// <summary>
    /// 20 points every 5 from 30 to 125, with 1.0 at 40 and 4.125 at 125. The gaps between second
    /// numbers range from 0.025 near the start to 0.625 at the end (3.5 at 120 to 4.125 at 125).
    /// </summary>
    private static InterpolationTable[] TemperatureCurve48 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.04),
      new InterpolationTable(50.0, 1.075),
      new InterpolationTable(55.0, 1.125),
      new InterpolationTable(60.0, 1.175),
      new InterpolationTable(65.0, 1.25),
      new InterpolationTable(70.0, 1.375),
      new InterpolationTable(75.0, 1.475),
      new InterpolationTable(80.0, 1.55),
      new InterpolationTable(85.0, 1.69),
      new InterpolationTable(90.0, 1.838),
      new InterpolationTable(95.0, 2.025),
      new InterpolationTable(100.0, 2.25),
      new InterpolationTable(105.0, 2.5),
      new InterpolationTable(110.0, 2.75),
      new InterpolationTable(115.0, 3.125),
      new InterpolationTable(120.0, 3.5),
      new InterpolationTable(125.0, 4.125)
    };
    /// <summary>
    /// Nine breakpoints from 0.1 to 0.9, matched in count by LoadFactorValues.
    /// </summary>
    private static double[] LoadFactorAxis = new double[]
   {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine values aligned with LoadFactorAxis, with 1.0 at index 4 (breakpoint 0.5). They are the
    /// same numbers as ValueSeries52, so 0.9 on the axis lines up with 1.7.
    /// </summary>
    private static double[] LoadFactorValues = new double[]
    {
      0.6,
      0.7,
      0.8,
      0.9,
      1.0,
      1.1,
      1.3,
      1.5,
      1.7
    };
    /// <summary>
    /// 17 points with the same pairs as TemperatureCurve6: 0.95 at 30, 1.0 at 40, rising to 1.5 at
    /// 120, with 10-unit gaps after 100.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve49 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.95),
      new InterpolationTable(35.0, 0.975),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.025),
      new InterpolationTable(50.0, 1.05),
      new InterpolationTable(55.0, 1.075),
      new InterpolationTable(60.0, 1.100),
      new InterpolationTable(65.0, 1.125),
      new InterpolationTable(70.0, 1.15),
      new InterpolationTable(75.0, 1.175),
      new InterpolationTable(80.0, 1.2),
      new InterpolationTable(85.0, 1.225),
      new InterpolationTable(90.0, 1.25),
      new InterpolationTable(95.0, 1.3),
      new InterpolationTable(100.0, 1.35),
      new InterpolationTable(110.0, 1.4),
      new InterpolationTable(120.0, 1.50)
    };
    /// <summary>
    /// 19 points with the same pairs as TemperatureCurve10, from 0.9 at 30 to 3.15 at 120.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve50 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.9),
      new InterpolationTable(35.0, 0.95),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.05),
      new InterpolationTable(50.0, 1.15),
      new InterpolationTable(55.0, 1.25),
      new InterpolationTable(60.0, 1.3),
      new InterpolationTable(65.0, 1.4),
      new InterpolationTable(70.0, 1.50),
      new InterpolationTable(75.0, 1.65),
      new InterpolationTable(80.0, 1.75),
      new InterpolationTable(85.0, 1.90),
      new InterpolationTable(90.0, 2.05),
      new InterpolationTable(95.0, 2.20),
      new InterpolationTable(100.0, 2.35),
      new InterpolationTable(105.0, 2.55),
      new InterpolationTable(110.0, 2.7),
      new InterpolationTable(115.0, 2.90),
      new InterpolationTable(120.0, 3.15)
    };
    /// <summary>
    /// 19 points from 0.8 at 30 to 10.7 at 120, the same as TemperatureCurve45 apart from 6.05 at
    /// 100.
    /// </summary>
    private static InterpolationTable[] TemperatureCurve51 = new InterpolationTable[]
    {
      new InterpolationTable(30.0, 0.8),
      new InterpolationTable(35.0, 0.9),
      new InterpolationTable(40.0, 1.0),
      new InterpolationTable(45.0, 1.15),
      new InterpolationTable(50.0, 1.30),
      new InterpolationTable(55.0, 1.50),
      new InterpolationTable(60.0, 1.70),
      new InterpolationTable(65.0, 2.00),
      new InterpolationTable(70.0, 2.35),
      new InterpolationTable(75.0, 2.70),
      new InterpolationTable(80.0, 3.20),
      new InterpolationTable(85.0, 3.70),
      new InterpolationTable(90.0, 4.35),
      new InterpolationTable(95.0, 5.10),
      new InterpolationTable(100.0, 6.05),
      new InterpolationTable(105.0, 6.90),
      new InterpolationTable(110.0, 8.00),
      new InterpolationTable(115.0, 9.30),
      new InterpolationTable(120.0, 10.70)
    };
    /// <summary>
    /// Nine coefficients from 0.1 to 0.9. DenominatorCoefficients holds the same numbers, and
    /// FactorGrid63 has nine rows and nine columns, matching both lists in count.
    /// </summary>
    private static double[] NumeratorCoefficients = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// The same nine numbers as NumeratorCoefficients, held in a separate array, so an edit to one
    /// does not reach the other.
    /// </summary>
    private static double[] DenominatorCoefficients = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine-by-nine grid in which every cell is a product of two LowValues entries: row i, column j
    /// holds LowValues[i] × LowValues[j]. The grid is therefore symmetric and has 1.0 at row 4,
    /// column 4. For example, row 7, column 8 is 2.1 × 2.6 = 5.46, and row 0, column 0 is 0.4 × 0.4
    /// = 0.16.
    /// </summary>
    private static double[,] FactorGrid63 = new double[,]
    {
      { 0.16, 0.2, 0.24, 0.32, 0.4, 0.52, 0.64, 0.84, 1.04 },
      { 0.2, 0.25, 0.3, 0.4, 0.5, 0.65, 0.8, 1.05, 1.3 },
      { 0.24, 0.3, 0.36, 0.48, 0.6, 0.78, 0.96, 1.26, 1.56 },
      { 0.32, 0.4, 0.48, 0.64, 0.8, 1.04, 1.28, 1.68, 2.08 },
      { 0.4, 0.5, 0.6, 0.8, 1.0, 1.3, 1.6, 2.1, 2.6 },
      { 0.52, 0.65, 0.78, 1.04, 1.3, 1.69, 2.08, 2.73, 3.38 },
      { 0.64, 0.8, 0.96, 1.28, 1.6, 2.08, 2.56, 3.36, 4.16 },
      { 0.84, 1.05, 1.26, 1.68, 2.1, 2.73, 3.36, 4.41, 5.46 },
      { 1.04, 1.3, 1.56, 2.08, 2.6, 3.38, 4.16, 5.46, 6.76 }
    };
    /// <summary>
    /// Nine breakpoints from 0.1 to 0.9. LowValues, HighValues and ValueSeries67, which follow,
    /// each hold nine values with 1.0 at index 4.
    /// </summary>
    private static double[] BreakpointFrequencies = new double[]
    {
      0.1,
      0.2,
      0.3,
      0.4,
      0.5,
      0.6,
      0.7,
      0.8,
      0.9
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, the same numbers as RotorLossFactors and ModeTwoValues, and
    /// the factors whose pairwise products fill FactorGrid63.
    /// </summary>
    private static double[] LowValues = new double[]
    {
      0.4,
      0.5,
      0.6,
      0.8,
      1.0,
      1.3,
      1.6,
      2.1,
      2.6
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, the same numbers as ModeOneValues and the first column of
    /// FactorGrid19, from 0.3 to 3.2. Against LowValues they are lower at indexes 0, 1 and 3, equal
    /// at 2, 4 and 5, and higher at 6, 7 and 8.
    /// </summary>
    private static double[] HighValues = new double[]
    {
      0.3,
      0.4,
      0.6,
      0.7,
      1.0,
      1.3,
      1.8,
      2.4,
      3.2
    };
    /// <summary>
    /// Nine values with 1.0 at index 4, the same as ValueSeries07 and ModeThreeValues, running from
    /// 0.2 to 5.2.
    /// </summary>
    private static double[] ValueSeries67 = new double[]
    {
      0.2,
      0.3,
      0.4,
      0.7,
      1.0,
      1.5,
      2.3,
      3.4,
      5.2
    };
    /// <summary>
    /// 19 values with 1 at index 0, the same count as the columns of the 19-column matrices. The
    /// largest, 11, is at index 17, and index 16 returns to 1.0.
    /// </summary>
    private static double[] LoadFactorTable = new double[]
    {
      1,
      1.08,
      1.5,
      2.5,
      2.8,
      4.6,
      4.2,
      2.8,
      1.9,
      3.7,
      5.5,
      4.0,
      8.0,
      3.1,
      4.8,
      7.0,
      1.0,
      11,
      6.0
    };
    /// <summary>
    /// 19 values starting at 1.0, with 20 at index 17 as the largest. The first nine match
    /// AshFactors, which departs from it at index 9 with 4.5 against 4.0.
    /// </summary>
    private static double[] ResistanceTable = new double[]
    {
      1.0,
      1.2,
      1.5,
      4.0,
      3.8,
      8.0,
      5.0,
      3.5,
      2.2,
      4.0,
      13,
      7.5,
      15,
      6.0,
      8.0,
      14,
      1.0,
      20,
      12
    };
    /// <summary>
    /// 19 values starting at 1.0, with 20 at index 17 as the largest. It equals ResistanceTable at
    /// indexes 0, 2, 3, 7, 8, 9, 11, 16, 17 and 18 and differs elsewhere, e.g. 3.0 against 3.8 at
    /// index 4.
    /// </summary>
    private static double[] ReactanceTable = new double[]
    {
      1.0,
      1.1,
      1.5,
      4.0,
      3.0,
      6.0,
      4.0,
      3.5,
      2.2,
      4.0,
      12.5,
      7.5,
      16,
      5.5,
      7.0,
      13,
      1.0,
      20,
      12
    };
    /// <summary>
    /// 19 values starting at 1.0. Unlike most of these lists, its largest value, 14, sits at index
    /// 15 rather than index 17, which holds 12.
    /// </summary>
    private static double[] FrequencyTable = new double[]
    {
      1.0,
      1.2,
      1.4,
      2.8,
      3.0,
      2.6,
      4.2,
      2.0,
      1.8,
      3.0,
      8.0,
      3.2,
      6.0,
      2.1,
      5.0,
      14,
      1.0,
      12,
      5.5
    };
    /// <summary>
    /// 19 values starting at 1.0, with 20 at index 17. Index 16 holds 0.45, below entry 0.
    /// ChlorineFactors holds the same 19 numbers in its own array.
    /// </summary>
    private static double[] PinFactors = new double[]
    {
      1.0,
      1.1,
      1.6,
      3.8,
      4.0,
      8.5,
      6.0,
      4.0,
      2.7,
      5.4,
      11.5,
      10.5,
      18,
      5.8,
      9.0,
      15,
      0.45,
      20,
      10
    };
    /// <summary>
    /// 19 values starting at 1.0, with 18 at index 17. It matches BaseFailureRates except at
    /// indexes 2, 4, 6, 7 and 8, where it is higher, e.g. 1.9 against 1.8 at index 2.
    /// </summary>
    private static double[] ScaleValues = new double[]
    {
      1.0,
      1.2,
      1.9,
      4.2,
      4.5,
      7.0,
      4.8,
      5.0,
      3.2,
      6.0,
      10.0,
      9.5,
      13.0,
      5.8,
      10.0,
      11.0,
      1.0,
      18,
      9.0
    };
    /// <summary>
    /// 19 values starting at 1.0, with 20 at index 17 and 13.0 at index 12. Index 4 holds 2.4,
    /// below index 3's 3.0.
    /// </summary>
    private static double[] FactorTable2 = new double[]
    {
      1.0,
      1.1,
      1.5,
      3.0,
      2.4,
      6.5,
      4.0,
      3.7,
      2.2,
      5.1,
      7.5,
      5.6,
      13.0,
      4.0,
      6.0,
      12,
      1.0,
      20,
      12
    };
    /// <summary>
    /// 19 values starting at 1.0. Its largest value, 16.4, is at index 15, and index 16 holds 1.0
    /// like index 0.
    /// </summary>
    private static double[] WeightSeries75 = new double[]
    {
      1.0,
      1.1,
      1.5,
      3.0,
      3.3,
      6.5,
      5.5,
      3.2,
      1.8,
      3.3,
      7.0,
      6.0,
      11,
      3.0,
      7.8,
      16.4,
      1.0,
      0.0,
      0.0
    };
    /// <summary>
    /// 19 values starting at 1.0, with the largest, 25, at index 17. Index 16 holds 0.7, and index
    /// 18 holds 12.5, half of index 17.
    /// </summary>
    private static double[] WeightSeries76 = new double[]
    {
      1.0,
      1.1,
      1.5,
      3.0,
      4.0,
      8.5,
      6.0,
      5.0,
      3,
      6.0,
      11,
      6.0,
      11,
      4.0,
      8.0,
      13,
      0.7,
      25,
      12.5
    };
    /// <summary>
    /// 19 values starting at 1.0, with the largest, 17, at index 17. Index 16 holds 0.5, the only
    /// entry below 1.0.
    /// </summary>
    private static double[] WeightSeries77 = new double[]
    {
      1.0,
      1.1,
      1.4,
      2.8,
      3.1,
      4.5,
      4.5,
      3.3,
      2.0,
      3.9,
      8.3,
      4.0,
      8.4,
      2.6,
      4.6,
      9.5,
      0.5,
      17,
      9.0
    };
    /// <summary>
    /// 19 values starting at 1, with the largest, 26, at index 17. Index 16 holds 0.6, and index 18
    /// holds 13, half of index 17.
    /// </summary>
    private static double[] ComponentFactorsA = new double[]
    {
      1,
      1.1,
      1.3,
      3.3,
      3.5,
      10,
      7.5,
      5,
      2,
      6,
      12,
      13,
      20,
      8,
      14,
      17,
      0.6,
      26,
      13
    };
    /// <summary>
    /// 19 values starting at 1.0, with the largest, 21.6, at index 17, and 1.0 again at index 16.
    /// </summary>
    private static double[] ComponentFactorsB = new double[]
    {
      1.0,
      1.2,
      1.5,
      3.5,
      3.0,
      8.0,
      4.0,
      3.5,
      1.8,
      4.5,
      10.0,
      4.0,
      12,
      2.5,
      7.4,
      13,
      1.0,
      21.6,
      11.0
    };
    /// <summary>
    /// 19 values starting at 1.0, with 33 at index 17 as the largest and 17 at index 18. Apart from
    /// those two, no entry exceeds 12, found at index 15.
    /// </summary>
    private static double[] MoistureFactors = new double[]
    {
      1.0,
      1.1,
      1.6,
      3.1,
      4.9,
      6.0,
      5.5,
      3.5,
      2.3,
      4.0,
      7.5,
      4.6,
      6.0,
      2.5,
      3.6,
      12,
      1.0,
      33,
      17
    };
    /// <summary>
    /// 19 values starting at 1.0, with 22 at index 17. The first nine entries equal
    /// ResistanceTable's; the two lists differ at indexes 9, 10, 12, 15 and 17.
    /// </summary>
    private static double[] AshFactors = new double[]
    {
      1.0,
      1.2,
      1.5,
      4.0,
      3.8,
      8.0,
      5.0,
      3.5,
      2.2,
      4.5,
      14.5,
      7.5,
      16,
      6.0,
      8.0,
      15,
      1.0,
      22,
      12
    };
    /// <summary>
    /// 19 values identical to PinFactors, including 0.45 at index 16 and 20 at index 17. The two
    /// arrays are separate, so an edit to one does not reach the other.
    /// </summary>
    private static double[] ChlorineFactors = new double[]
    {
      1.0,
      1.1,
      1.6,
      3.8,
      4.0,
      8.5,
      6.0,
      4.0,
      2.7,
      5.4,
      11.5,
      10.5,
      18,
      5.8,
      9.0,
      15,
      0.45,
      20,
      10
    };
  }
