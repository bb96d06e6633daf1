internal partial class ReliabilityCalculator
{
	/// <summary>
	/// Declared without an initializer, so it reads 0.0 until assigned. Being public and static,
	/// there is one copy shared by every caller, and any code that can see the class can change it.
	/// </summary>
	public static double ScaleFactor;

	/// <summary>
	/// Starts as false, the default for a static bool with no initializer. Like every static field
	/// here, it is one value shared across all instances of the class.
	/// </summary>
	public static bool Enabled;

	/// <summary>
	/// Status code of a rejected part, as in the other calculator families.
	/// </summary>
	private static int ErrorCode = 0;

	/// <summary>
	/// Pairs with ErrorCode: a handled part returns 1.
	/// </summary>
	private static int SuccessCode = 1;

	/// <summary>
	/// The first of ten CurvePoint[] fields, PrimaryCurve0 to PrimaryCurve9, declared in sequence.
	/// None has an initializer, so each holds its default until something assigns it.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve0;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve1;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve2;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve3;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve4;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve5;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve6;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve7;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve8;

	private static ReliabilityCalculator.CurvePoint[] PrimaryCurve9;

	/// <summary>
	/// A jagged array of CurvePoint arrays. Each element is a separate array with its own length,
	/// so the rows need not match in size, and an element may be null until it is set. The field
	/// itself starts null.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[][] PrimaryCurves;

	/// <summary>
	/// An int[] declared between the jagged curve array and the double[] of the same group. With no
	/// initializer it stays null until assigned.
	/// </summary>
	private static int[] Indices2;

	/// <summary>
	/// A double[] that closes the Primary group. The layout of ten curves, a jagged array, an int[]
	/// and a double[] repeats for most groups below.
	/// </summary>
	private static double[] PrimaryValueBuffer;

	/// <summary>
	/// Table1986 follows the same ten-curve layout as the Primary group. The groups are declared in
	/// the order 1986, 1988, then 1987.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Table1986Curve0;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve1;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve2;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve3;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve4;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve5;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve6;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve7;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve8;

	private static ReliabilityCalculator.CurvePoint[] Table1986Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Table1986Curves;

	private static int[] Indices3;

	private static double[] Table1986Values;

	/// <summary>
	/// Same layout as the Table1986 group. It ends with Indices4 and Table1988Values.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Table1988Curve0;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve1;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve2;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve3;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve4;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve5;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve6;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve7;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve8;

	private static ReliabilityCalculator.CurvePoint[] Table1988Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Table1988Curves;

	private static int[] Indices4;

	private static double[] Table1988Values;

	/// <summary>
	/// Same layout as the two groups above. It ends with Indices5 and Table1987Values.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Table1987Curve0;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve1;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve2;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve3;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve4;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve5;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve6;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve7;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve8;

	private static ReliabilityCalculator.CurvePoint[] Table1987Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Table1987Curves;

	private static int[] Indices5;

	private static double[] Table1987Values;

	/// <summary>
	/// Only one curve field comes before DerivedCurves here, unlike the ten-curve groups above. The
	/// jagged array's row count is still set by whatever array is assigned to it.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] DerivedCurve;

	private static ReliabilityCalculator.CurvePoint[][] DerivedCurves;

	private static int[] DerivedTableCounts;

	/// <summary>
	/// A plain double[] not tied to any curve group by its position in the declarations.
	/// </summary>
	private static double[] SharedAxisValues;

	/// <summary>
	/// The first of five double[] fields, RatioAxis1741 to RatioAxis1745, declared together.
	/// </summary>
	private static double[] RatioAxis1741;

	private static double[] RatioAxis1742;

	private static double[] RatioAxis1743;

	private static double[] RatioAxis1744;

	private static double[] RatioAxis1745;

	/// <summary>
	/// CoefficientGrid11 to CoefficientGrid21 are eleven rectangular double[,] arrays. Unlike the
	/// jagged curve arrays, every row has the same width; the two sizes are read with GetLength(0)
	/// and GetLength(1).
	/// </summary>
	private static double[,] CoefficientGrid11;

	private static double[,] CoefficientGrid12;

	private static double[,] CoefficientGrid13;

	private static double[,] CoefficientGrid14;

	private static double[,] CoefficientGrid15;

	private static double[,] CoefficientGrid16;

	private static double[,] CoefficientGrid17;

	private static double[,] CoefficientGrid18;

	private static double[,] CoefficientGrid19;

	private static double[,] CoefficientGrid20;

	private static double[,] CoefficientGrid21;

	/// <summary>
	/// Ten Ambient curves followed by their jagged array, an int[] and a double[], in the same
	/// layout as the Primary group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] AmbientCurve0;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve1;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve2;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve3;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve4;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve5;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve6;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve7;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve8;

	private static ReliabilityCalculator.CurvePoint[] AmbientCurve9;

	private static ReliabilityCalculator.CurvePoint[][] AmbientCurves;

	private static int[] AmbientCurveDimensions;

	private static double[] AmbientCurveValues;

	/// <summary>
	/// Two more rectangular arrays. The numbering skips from 21 to 23 in name only; nothing in the
	/// declarations links the numbers.
	/// </summary>
	private static double[,] CoefficientGrid23;

	private static double[,] CoefficientGrid24;

	/// <summary>
	/// This group has twelve curves, PinCurrentCurve0 to PinCurrentCurve11, rather than ten. It is
	/// still followed by a jagged array, an int[] and a double[].
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve0;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve1;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve2;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve3;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve4;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve5;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve6;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve7;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve8;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve9;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve10;

	private static ReliabilityCalculator.CurvePoint[] PinCurrentCurve11;

	/// <summary>
	/// A jagged array declared after twelve curve fields. Its length comes from the array assigned
	/// to it, not from how many curve fields are declared.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[][] PinCurrentCurves;

	private static int[] Indices8;

	private static double[] PinCurrentValues;

	/// <summary>
	/// Ten Stress curves in the standard layout, ending with Indices9 and StressTableValues.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] StressCurve0;

	private static ReliabilityCalculator.CurvePoint[] StressCurve1;

	private static ReliabilityCalculator.CurvePoint[] StressCurve2;

	private static ReliabilityCalculator.CurvePoint[] StressCurve3;

	private static ReliabilityCalculator.CurvePoint[] StressCurve4;

	private static ReliabilityCalculator.CurvePoint[] StressCurve5;

	private static ReliabilityCalculator.CurvePoint[] StressCurve6;

	private static ReliabilityCalculator.CurvePoint[] StressCurve7;

	private static ReliabilityCalculator.CurvePoint[] StressCurve8;

	private static ReliabilityCalculator.CurvePoint[] StressCurve9;

	private static ReliabilityCalculator.CurvePoint[][] StressCurves;

	private static int[] Indices9;

	private static double[] StressTableValues;

	/// <summary>
	/// A second ten-curve stress group, ending with Indices10 and SecondaryStressTableValues.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve0;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve1;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve2;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve3;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve4;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve5;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve6;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve7;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve8;

	private static ReliabilityCalculator.CurvePoint[] SecondaryStressCurve9;

	private static ReliabilityCalculator.CurvePoint[][] SecondaryStressCurves;

	private static int[] Indices10;

	private static double[] SecondaryStressTableValues;

	/// <summary>
	/// A rectangular array declared just before two one-dimensional arrays, CoefficientsA and
	/// CoefficientsB.
	/// </summary>
	private static double[,] Matrices28;

	private static double[] CoefficientsA;

	private static double[] CoefficientsB;

	/// <summary>
	/// A single curve, its jagged array and Indices11. No double[] follows this group, unlike most
	/// others.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] CoefficientCurve;

	private static ReliabilityCalculator.CurvePoint[][] CoefficientCurves;

	private static int[] Indices11;

	/// <summary>
	/// Eleven OutputPin curves, 0 to 10, followed by a jagged array, Indices12 and the
	/// OutputPinRates double[].
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve0;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve1;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve2;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve3;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve4;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve5;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve6;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve7;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve8;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve9;

	private static ReliabilityCalculator.CurvePoint[] OutputPinCurve10;

	private static ReliabilityCalculator.CurvePoint[][] OutputPinCurves;

	private static int[] Indices12;

	private static double[] OutputPinRates;

	/// <summary>
	/// From here to BitCountRatesG, rectangular arrays alternate with one-dimensional double[]
	/// fields in twelve pairs. Matrices32 is paired with GateCountRatesA, Matrices34 with
	/// GateCountRatesB, and so on through the Transistor and Bit groups.
	/// </summary>
	private static double[,] Matrices32;

	private static double[] GateCountRatesA;

	private static double[,] Matrices34;

	private static double[] GateCountRatesB;

	private static double[,] Matrices36;

	private static double[] TransistorCountRatesA;

	private static double[,] Matrices38;

	private static double[] TransistorCountRatesB;

	private static double[,] Matrices40;

	private static double[] TransistorCountRatesC;

	private static double[,] Matrices42;

	private static double[] BitCountRatesA;

	private static double[,] Matrices44;

	private static double[] BitCountRatesB;

	private static double[,] Matrices46;

	private static double[] BitCountRatesC;

	private static double[,] Matrices48;

	private static double[] BitCountRatesD;

	private static double[,] Matrices50;

	private static double[] BitCountRatesE;

	private static double[,] Matrices52;

	private static double[] BitCountRatesF;

	private static double[,] Matrices54;

	private static double[] BitCountRatesG;

	/// <summary>
	/// A standalone double[] that ends the alternating matrix and rate pairs.
	/// </summary>
	private static double[] ReferenceRates;

	/// <summary>
	/// A rectangular array followed by two double[] fields and a single CurvePoint[], all named for
	/// frequency.
	/// </summary>
	private static double[,] Matrices57;

	private static double[] FrequencyRates;

	private static double[] FrequencyScaleRates;

	private static ReliabilityCalculator.CurvePoint[] FrequencyCurve;

	/// <summary>
	/// GateRateTableA to D and then BitRateTableA to D are eight rectangular arrays declared in a
	/// row.
	/// </summary>
	private static double[,] GateRateTableA;

	private static double[,] GateRateTableB;

	private static double[,] GateRateTableC;

	private static double[,] GateRateTableD;

	private static double[,] BitRateTableA;

	private static double[,] BitRateTableB;

	private static double[,] BitRateTableC;

	private static double[,] BitRateTableD;

	/// <summary>
	/// Four rectangular arrays, Matrices68 to Matrices71, with no one-dimensional fields between
	/// them.
	/// </summary>
	private static double[,] Matrices68;

	private static double[,] Matrices69;

	private static double[,] Matrices70;

	private static double[,] Matrices71;

	/// <summary>
	/// Two interface rate tables, then Matrices74, then two environment rate tables. All five are
	/// rectangular double arrays.
	/// </summary>
	private static double[,] InterfaceRateTableA;

	private static double[,] InterfaceRateTableB;

	private static double[,] Matrices74;

	private static double[,] EnvironmentRateTableA;

	private static double[,] EnvironmentRateTableB;

	/// <summary>
	/// Matrices77 to Matrices82 are six more rectangular arrays declared back to back.
	/// </summary>
	private static double[,] Matrices77;

	private static double[,] Matrices78;

	private static double[,] Matrices79;

	private static double[,] Matrices80;

	private static double[,] Matrices81;

	private static double[,] Matrices82;

	/// <summary>
	/// Four rectangular tables, InterfaceFixedTableA to D.
	/// </summary>
	private static double[,] InterfaceFixedTableA;

	private static double[,] InterfaceFixedTableB;

	private static double[,] InterfaceFixedTableC;

	private static double[,] InterfaceFixedTableD;

	/// <summary>
	/// Ten RateCurve fields with no jagged array, int[] or double[] after them, unlike the other
	/// ten-curve groups. The next declaration is a rectangular array.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] RateCurve0;

	private static ReliabilityCalculator.CurvePoint[] RateCurve1;

	private static ReliabilityCalculator.CurvePoint[] RateCurve2;

	private static ReliabilityCalculator.CurvePoint[] RateCurve3;

	private static ReliabilityCalculator.CurvePoint[] RateCurve4;

	private static ReliabilityCalculator.CurvePoint[] RateCurve5;

	private static ReliabilityCalculator.CurvePoint[] RateCurve6;

	private static ReliabilityCalculator.CurvePoint[] RateCurve7;

	private static ReliabilityCalculator.CurvePoint[] RateCurve8;

	private static ReliabilityCalculator.CurvePoint[] RateCurve9;

	/// <summary>
	/// A rectangular array followed by two one-dimensional double arrays, Values88 and Values89.
	/// </summary>
	private static double[,] Matrices87;

	private static double[] Values88;

	private static double[] Values89;

	/// <summary>
	/// Ten BaseRate curves in the standard layout, ending with Indices13 and BaseRates.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve0;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve1;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve2;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve3;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve4;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve5;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve6;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve7;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve8;

	private static ReliabilityCalculator.CurvePoint[] BaseRateCurve9;

	private static ReliabilityCalculator.CurvePoint[][] BaseRateCurves;

	private static int[] Indices13;

	private static double[] BaseRates;

	/// <summary>
	/// Six FactorCurve fields. Here the double[] and int[] are declared before the jagged
	/// FactorCurves array, the reverse of the usual order.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] FactorCurve0;

	private static ReliabilityCalculator.CurvePoint[] FactorCurve1;

	private static ReliabilityCalculator.CurvePoint[] FactorCurve2;

	private static ReliabilityCalculator.CurvePoint[] FactorCurve3;

	private static ReliabilityCalculator.CurvePoint[] FactorCurve4;

	private static ReliabilityCalculator.CurvePoint[] FactorCurve5;

	private static double[] Values91;

	private static int[] Indices14;

	private static ReliabilityCalculator.CurvePoint[][] FactorCurves;

	/// <summary>
	/// Four ModifierCurve fields, again with the double[] and int[] declared ahead of the jagged
	/// array.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ModifierCurve0;

	private static ReliabilityCalculator.CurvePoint[] ModifierCurve1;

	private static ReliabilityCalculator.CurvePoint[] ModifierCurve2;

	private static ReliabilityCalculator.CurvePoint[] ModifierCurve3;

	private static double[] Values92;

	private static int[] Indices15;

	private static ReliabilityCalculator.CurvePoint[][] ModifierCurves;

	/// <summary>
	/// A single curve followed by a rectangular array and two double[] fields.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] MatrixCurve;

	private static double[,] Matrices93;

	private static double[] Values94;

	private static double[] Values95;

	/// <summary>
	/// A single curve with its own jagged array and int[]. No double[] follows it.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] AuxiliaryCurve;

	private static ReliabilityCalculator.CurvePoint[][] AuxiliaryCurves;

	private static int[] Indices16;

	/// <summary>
	/// A standalone rectangular array declared between two curve groups.
	/// </summary>
	private static double[,] Matrices96;

	/// <summary>
	/// Ten Grid curves with GridCurves, GridIndices and GridValues, in the standard layout.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] GridCurve0;

	private static ReliabilityCalculator.CurvePoint[] GridCurve1;

	private static ReliabilityCalculator.CurvePoint[] GridCurve2;

	private static ReliabilityCalculator.CurvePoint[] GridCurve3;

	private static ReliabilityCalculator.CurvePoint[] GridCurve4;

	private static ReliabilityCalculator.CurvePoint[] GridCurve5;

	private static ReliabilityCalculator.CurvePoint[] GridCurve6;

	private static ReliabilityCalculator.CurvePoint[] GridCurve7;

	private static ReliabilityCalculator.CurvePoint[] GridCurve8;

	private static ReliabilityCalculator.CurvePoint[] GridCurve9;

	private static ReliabilityCalculator.CurvePoint[][] GridCurves;

	private static int[] GridIndices;

	private static double[] GridValues;

	/// <summary>
	/// The first of three triples, each a rectangular array followed by an A and a B double[]:
	/// Matrices98 with the Primary axes, Matrices101 with the Secondary axes, and Matrices104 with
	/// the Third axes.
	/// </summary>
	private static double[,] Matrices98;

	private static double[] PrimaryAxisA;

	private static double[] PrimaryAxisB;

	private static double[,] Matrices101;

	private static double[] SecondaryAxisA;

	private static double[] SecondaryAxisB;

	private static double[,] Matrices104;

	private static double[] ThirdAxisA;

	private static double[] ThirdAxisB;

	/// <summary>
	/// Lookup1802 opens seven consecutive groups, 1802 to 1808. Each has ten curves, a jagged
	/// array, an int[] named CurveLengths and a double[] named CurveValues.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve0;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve1;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve2;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve3;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve4;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve5;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve6;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve7;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve8;

	private static ReliabilityCalculator.CurvePoint[] Lookup1802Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Lookup1802Curves;

	private static int[] CurveLengths1802;

	private static double[] CurveValues1802;

	/// <summary>
	/// Same layout as the Lookup1802 group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve0;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve1;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve2;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve3;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve4;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve5;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve6;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve7;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve8;

	private static ReliabilityCalculator.CurvePoint[] Lookup1803Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Lookup1803Curves;

	private static int[] CurveLengths1803;

	private static double[] CurveValues1803;

	/// <summary>
	/// Same layout as the Lookup1802 group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve0;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve1;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve2;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve3;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve4;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve5;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve6;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve7;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve8;

	private static ReliabilityCalculator.CurvePoint[] Lookup1804Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Lookup1804Curves;

	private static int[] CurveLengths1804;

	private static double[] CurveValues1804;

	/// <summary>
	/// Same layout as the Lookup1802 group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve0;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve1;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve2;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve3;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve4;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve5;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve6;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve7;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve8;

	private static ReliabilityCalculator.CurvePoint[] Lookup1805Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Lookup1805Curves;

	private static int[] CurveLengths1805;

	private static double[] CurveValues1805;

	/// <summary>
	/// Same layout as the Lookup1802 group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve0;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve1;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve2;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve3;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve4;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve5;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve6;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve7;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve8;

	private static ReliabilityCalculator.CurvePoint[] Lookup1806Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Lookup1806Curves;

	private static int[] CurveLengths1806;

	private static double[] CurveValues1806;

	/// <summary>
	/// Same layout as the Lookup1802 group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve0;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve1;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve2;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve3;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve4;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve5;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve6;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve7;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve8;

	private static ReliabilityCalculator.CurvePoint[] Lookup1807Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Lookup1807Curves;

	private static int[] CurveLengths1807;

	private static double[] CurveValues1807;

	/// <summary>
	/// The last of the seven Lookup groups, with the same layout as the rest.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve0;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve1;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve2;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve3;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve4;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve5;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve6;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve7;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve8;

	private static ReliabilityCalculator.CurvePoint[] Lookup1808Curve9;

	private static ReliabilityCalculator.CurvePoint[][] Lookup1808Curves;

	private static int[] CurveLengths1808;

	private static double[] CurveValues1808;

	/// <summary>
	/// Ten Chip curves, then ChipCurves, the ChipCurvePoints int[] and the ChipAxis double[].
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ChipCurve0;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve1;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve2;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve3;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve4;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve5;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve6;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve7;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve8;

	private static ReliabilityCalculator.CurvePoint[] ChipCurve9;

	private static ReliabilityCalculator.CurvePoint[][] ChipCurves;

	private static int[] ChipCurvePoints;

	private static double[] ChipAxis;

	/// <summary>
	/// The first of two resistor groups, each with ten curves, a jagged array, an int[] and a
	/// double[] axis.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA0;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA1;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA2;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA3;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA4;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA5;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA6;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA7;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA8;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveA9;

	private static ReliabilityCalculator.CurvePoint[][] ResistorCurvesA;

	private static int[] Indices26;

	private static double[] ResistorAxisA;

	/// <summary>
	/// The second resistor group, with the same shape as the A group above.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB0;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB1;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB2;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB3;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB4;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB5;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB6;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB7;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB8;

	private static ReliabilityCalculator.CurvePoint[] ResistorCurveB9;

	private static ReliabilityCalculator.CurvePoint[][] ResistorCurvesB;

	private static int[] Indices27;

	private static double[] ResistorAxisB;

	/// <summary>
	/// Ten Capacitor curves, the jagged array, CapacitorCurvePoints and CapacitorAxis.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve0;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve1;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve2;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve3;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve4;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve5;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve6;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve7;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve8;

	private static ReliabilityCalculator.CurvePoint[] CapacitorCurve9;

	private static ReliabilityCalculator.CurvePoint[][] CapacitorCurves;

	private static int[] CapacitorCurvePoints;

	private static double[] CapacitorAxis;

	/// <summary>
	/// Ten Inductor curves in the standard layout, ending with Indices29 and InductorAxis.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] InductorCurve0;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve1;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve2;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve3;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve4;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve5;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve6;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve7;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve8;

	private static ReliabilityCalculator.CurvePoint[] InductorCurve9;

	private static ReliabilityCalculator.CurvePoint[][] InductorCurves;

	private static int[] Indices29;

	private static double[] InductorAxis;

	/// <summary>
	/// Ten Thermistor curves in the standard layout, ending with Indices30 and ThermistorAxis.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve0;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve1;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve2;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve3;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve4;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve5;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve6;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve7;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve8;

	private static ReliabilityCalculator.CurvePoint[] ThermistorCurve9;

	private static ReliabilityCalculator.CurvePoint[][] ThermistorCurves;

	private static int[] Indices30;

	private static double[] ThermistorAxis;

	/// <summary>
	/// Ten Diode curves, the jagged array, DiodeCurvePoints and DiodeAxis.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] DiodeCurve0;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve1;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve2;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve3;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve4;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve5;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve6;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve7;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve8;

	private static ReliabilityCalculator.CurvePoint[] DiodeCurve9;

	private static ReliabilityCalculator.CurvePoint[][] DiodeCurves;

	private static int[] DiodeCurvePoints;

	private static double[] DiodeAxis;

	/// <summary>
	/// Three single curves, three double[] ratio fields and six rectangular tables, named A1 to A3
	/// and B1 to B3. No jagged array groups them.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ElementCurveA;

	private static ReliabilityCalculator.CurvePoint[] ElementCurveB;

	private static ReliabilityCalculator.CurvePoint[] ElementCurveC;

	private static double[] ElementRatioA;

	private static double[] ElementRatioB;

	private static double[] ElementRatioC;

	private static double[,] ElementTableA1;

	private static double[,] ElementTableA2;

	private static double[,] ElementTableA3;

	private static double[,] ElementTableB1;

	private static double[,] ElementTableB2;

	private static double[,] ElementTableB3;

	/// <summary>
	/// Thirteen LoadCurve fields, 0 to 12, the most of any group. They are followed by a double[],
	/// an int[] and then the jagged LoadCurves array.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] LoadCurve0;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve1;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve2;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve3;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve4;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve5;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve6;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve7;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve8;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve9;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve10;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve11;

	private static ReliabilityCalculator.CurvePoint[] LoadCurve12;

	private static double[] LoadCurveValues;

	private static int[] Indices32;

	private static ReliabilityCalculator.CurvePoint[][] LoadCurves;

	/// <summary>
	/// Ten StressLevel curves in the standard layout, ending with Indices33 and StressCurveValues.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve0;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve1;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve2;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve3;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve4;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve5;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve6;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve7;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve8;

	private static ReliabilityCalculator.CurvePoint[] StressLevelCurve9;

	private static ReliabilityCalculator.CurvePoint[][] StressLevelCurves;

	private static int[] Indices33;

	private static double[] StressCurveValues;

	/// <summary>
	/// Ten ForwardStress curves. The group's int[] is named ForwardStressKeys, and its double[] is
	/// ForwardStressAxis.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve0;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve1;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve2;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve3;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve4;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve5;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve6;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve7;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve8;

	private static ReliabilityCalculator.CurvePoint[] ForwardStressCurve9;

	private static ReliabilityCalculator.CurvePoint[][] ForwardStressCurves;

	private static int[] ForwardStressKeys;

	private static double[] ForwardStressAxis;

	/// <summary>
	/// Twelve PowerStress curves, 0 to 11, followed by the jagged array, Indices35 and
	/// PowerStressAxis.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve0;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve1;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve2;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve3;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve4;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve5;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve6;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve7;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve8;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve9;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve10;

	private static ReliabilityCalculator.CurvePoint[] PowerStressCurve11;

	private static ReliabilityCalculator.CurvePoint[][] PowerStressCurves;

	private static int[] Indices35;

	private static double[] PowerStressAxis;

	/// <summary>
	/// Ten TemperatureStress curves in the standard layout.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve0;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve1;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve2;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve3;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve4;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve5;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve6;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve7;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve8;

	private static ReliabilityCalculator.CurvePoint[] TemperatureStressCurve9;

	private static ReliabilityCalculator.CurvePoint[][] TemperatureStressCurves;

	private static int[] Indices36;

	private static double[] TemperatureStressAxis;

	/// <summary>
	/// Ten DerivedStress curves, ending with Indices37 and Values135.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve0;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve1;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve2;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve3;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve4;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve5;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve6;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve7;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve8;

	private static ReliabilityCalculator.CurvePoint[] DerivedStressCurve9;

	private static ReliabilityCalculator.CurvePoint[][] DerivedStressCurves;

	private static int[] Indices37;

	private static double[] Values135;

	/// <summary>
	/// Eleven AverageOutputPower curves, 0 to 10, with a jagged array, an int[] index and a
	/// double[] cache.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve0;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve1;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve2;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve3;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve4;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve5;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve6;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve7;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve8;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve9;

	private static ReliabilityCalculator.CurvePoint[] AverageOutputPowerCurve10;

	private static ReliabilityCalculator.CurvePoint[][] AverageOutputPowerCurves;

	private static int[] AverageOutputPowerIndex;

	private static double[] AverageOutputPowerCache;

	/// <summary>
	/// Twelve MaxOutputPower curves, 0 to 11, ending with Indices39 and MaxOutputPowerCache.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve0;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve1;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve2;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve3;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve4;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve5;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve6;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve7;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve8;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve9;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve10;

	private static ReliabilityCalculator.CurvePoint[] MaxOutputPowerCurve11;

	private static ReliabilityCalculator.CurvePoint[][] MaxOutputPowerCurves;

	private static int[] Indices39;

	private static double[] MaxOutputPowerCache;

	/// <summary>
	/// The first of four ElectricalStress groups, A to D. Each has ten curves, a jagged array, an
	/// int[] index and a double[] cache.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA0;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA1;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA2;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA3;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA4;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA5;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA6;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA7;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA8;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveA9;

	private static ReliabilityCalculator.CurvePoint[][] ElectricalStressCurvesA;

	private static int[] ElectricalStressIndexA;

	private static double[] ElectricalStressCacheA;

	/// <summary>
	/// Same layout as the A group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB0;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB1;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB2;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB3;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB4;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB5;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB6;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB7;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB8;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveB9;

	private static ReliabilityCalculator.CurvePoint[][] ElectricalStressCurvesB;

	private static int[] ElectricalStressIndexB;

	private static double[] ElectricalStressCacheB;

	/// <summary>
	/// Same layout as the A group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC0;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC1;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC2;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC3;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC4;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC5;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC6;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC7;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC8;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveC9;

	private static ReliabilityCalculator.CurvePoint[][] ElectricalStressCurvesC;

	private static int[] ElectricalStressIndexC;

	private static double[] ElectricalStressCacheC;

	/// <summary>
	/// The last ElectricalStress group, with the same layout as the A group.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD0;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD1;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD2;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD3;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD4;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD5;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD6;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD7;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD8;

	private static ReliabilityCalculator.CurvePoint[] ElectricalStressCurveD9;

	private static ReliabilityCalculator.CurvePoint[][] ElectricalStressCurvesD;

	private static int[] ElectricalStressIndexD;

	private static double[] ElectricalStressCacheD;

	/// <summary>
	/// Two one-dimensional rating tables declared before the rectangular Matrices144.
	/// </summary>
	private static double[] RatingTableA;

	private static double[] RatingTableB;

	private static double[,] Matrices144;

	/// <summary>
	/// Two double[] factor arrays followed by FactorTableA to C, all one-dimensional.
	/// </summary>
	private static double[] ThermalFactors;

	private static double[] CurrentFactors;

	private static double[] FactorTableA;

	private static double[] FactorTableB;

	private static double[] FactorTableC;

	/// <summary>
	/// The only instance field in this declaration; all the others are static. Each
	/// ReliabilityCalculator object has its own copy, starting at 0, so a static method can read it
	/// only through an instance.
	/// </summary>
	private int Offset;

	/// <summary>
	/// A run of one-dimensional double arrays, Values150 to Values156, with DieFactors and the
	/// rectangular Matrices152 between them.
	/// </summary>
	private static double[] Values150;

	private static double[] DieFactors;

	private static double[,] Matrices152;

	private static double[] Values153;

	private static double[] Values154;

	private static double[] Values155;

	private static double[] Values156;

	/// <summary>
	/// Five double[] factor and rate arrays declared together, from StyleFactors through
	/// SourceRates.
	/// </summary>
	private static double[] StyleFactors;

	private static double[] ShapeFactors;

	private static double[] PulseFactors;

	private static double[] CycleFactors;

	private static double[] SourceRates;

	/// <summary>
	/// A rectangular array among one-dimensional factor arrays; its two sizes are read separately
	/// with GetLength.
	/// </summary>
	private static double[,] EmissionFactors;

	/// <summary>
	/// Four one-dimensional arrays: ScaleFactors, LoadFactors and two ratio arrays.
	/// </summary>
	private static double[] ScaleFactors;

	private static double[] LoadFactors;

	private static double[] PrimaryRatios;

	private static double[] SecondaryRatios;

	/// <summary>
	/// Two rectangular arrays around a single curve, RateTableCurve, then Matrices169.
	/// </summary>
	private static double[,] Matrices167;

	private static double[,] BaseRateTable;

	private static ReliabilityCalculator.CurvePoint[] RateTableCurve;

	private static double[,] Matrices169;

	/// <summary>
	/// Six one-dimensional factor arrays, from CodeFactors through ContactFactors.
	/// </summary>
	private static double[] CodeFactors;

	private static double[] TypeFactors;

	private static double[] PackageFactors;

	private static double[] TemperatureFactors;

	private static double[] ApplicationFactors;

	private static double[] ContactFactors;

	/// <summary>
	/// Five one-dimensional coefficient arrays, CoefficientA to CoefficientE, separate from the
	/// CoefficientsA and CoefficientsB fields declared earlier.
	/// </summary>
	private static double[] CoefficientA;

	private static double[] CoefficientB;

	private static double[] CoefficientC;

	private static double[] CoefficientD;

	private static double[] CoefficientE;

	/// <summary>
	/// Three single environment curves, with no jagged array to group them.
	/// </summary>
	private static ReliabilityCalculator.CurvePoint[] EnvironmentCurveA;

	private static ReliabilityCalculator.CurvePoint[] EnvironmentCurveB;

	private static ReliabilityCalculator.CurvePoint[] EnvironmentCurveC;

	/// <summary>
	/// Three one-dimensional factor arrays close the declarations. The 2 in TemperatureFactors2
	/// keeps it a separate field from TemperatureFactors.
	/// </summary>
	private static double[] EnvironmentFactors;

	private static double[] TemperatureFactors2;

	private static double[] AltitudeFactors;
}
