/// <summary>
/// The handbook tables the GJB/Z 299B calculations read. Their values are not part of the source:
/// each table stays null until it is filled, and a calculation that reads one before then throws
/// NullReferenceException.
/// </summary>
internal partial class FailureRateCalculator
{
	/// <summary>
	/// Every table is static and not readonly. One assignment from any FailureRateCalculator member
	/// replaces the table for every later calculation in the process. A [,] table is indexed by
	/// row, then column, and GetLength(0) gives its row count.
	/// </summary>
	private static double[,] BaseRateMatrix;

	private static double[] BaseRateVector;

	private static double[,] BaseValueTable;

	private static double[,] CategoryRateTable;

	private static double[,] ClassAAltStressTable;

	private static double[,] ClassAStressTable;

	private static double[,] ClassBAltStressTable;

	private static double[,] ClassBStressTable;

	private static double[,] ClassCAltStressTable;

	private static double[,] ClassCStressTable;

	private static double[,] ClassDAltStressTable;

	private static double[,] ClassDStressTable;

	private static double[,] ConductionLossByRatingTable;

	/// <summary>
	/// This one-dimensional table and the two-dimensional ConductionLossByRatingTable above are
	/// separate fields. The same holds for each single-array and matrix pair below that share a
	/// stem, such as RecoveryLossTable and RecoveryLossFactorTable, or SwitchingLossTable and
	/// SwitchingLossFactorTable.
	/// </summary>
	private static double[] ConductionLossTable;

	/// <summary>
	/// CurrentCurve1 to CurrentCurve8 are separate fields, so filling one leaves the others null.
	/// </summary>
	private static double[,] CurrentCurve1;

	private static double[,] CurrentCurve2;

	private static double[,] CurrentCurve3;

	private static double[,] CurrentCurve4;

	private static double[,] CurrentCurve5;

	private static double[,] CurrentCurve6;

	private static double[,] CurrentCurve7;

	private static double[,] CurrentCurve8;

	private static double[,] DerateTable;

	private static double[,] FactorTable;

	private static double[] GateLossTable;

	private static double[,] KlystronRatingTable;

	private static double[] LifeScaleTable;

	private static double[,] ModuleLossTable;

	private static double[] ParameterTable;

	private static double[,] PrimaryRatingTable;

	private static double[] PrimaryRatings;

	private static double[] QualityFactorTable;

	private static double[] QuaternaryRatings;

	private static double[,] QuinaryRatingTable;

	private static double[] RatingTable;

	private static double[,] RecoveryLossFactorTable;

	private static double[] RecoveryLossTable;

	private static double[] ResistorValueTable;

	private static double[] ReverseLossTable;

	private static double[,] RippleFactorTable;

	/// <summary>
	/// The nine screened tables and the nine standard tables below are eighteen separate fields.
	/// Each is null until it is assigned on its own.
	/// </summary>
	private static double[,] ScreenedTableA;

	private static double[,] ScreenedTableB;

	private static double[,] ScreenedTableC;

	private static double[,] ScreenedTableD;

	private static double[,] ScreenedTableE;

	private static double[,] ScreenedTableF;

	private static double[,] ScreenedTableG;

	private static double[,] ScreenedTableH;

	private static double[,] ScreenedTableI;

	private static double[,] SecondaryRatingTable;

	private static double[] SecondaryRatings;

	private static double[] SenaryRatings;

	private static double[] SeptenaryRatings;

	private static double[,] ShapeFactorTable;

	private static double[,] StandardTableA;

	private static double[,] StandardTableB;

	private static double[,] StandardTableC;

	private static double[,] StandardTableD;

	private static double[,] StandardTableE;

	private static double[,] StandardTableF;

	private static double[,] StandardTableG;

	private static double[,] StandardTableH;

	private static double[,] StandardTableI;

	private static double[,] SwitchingLossFactorTable;

	private static double[] SwitchingLossTable;

	private static double[] TemperatureClassTable;

	private static double[,] TertiaryRatingTable;

	private static double[] TertiaryRatings;

	private static double[,] ThermalRateTable;

	private static double[,] TurnOffLossTable;

	/// <summary>
	/// The numbered ValueMatrix and ValueVector fields are separate arrays. Matching numbers do not
	/// link them, and each one needs its own assignment.
	/// </summary>
	private static double[,] ValueMatrix2;

	private static double[,] ValueMatrix20;

	private static double[,] ValueMatrix22;

	private static double[,] ValueMatrix24;

	private static double[,] ValueMatrix25;

	private static double[,] ValueMatrix6;

	private static double[,] ValueMatrix70;

	private static double[,] ValueMatrix73;

	private static double[,] ValueMatrix74;

	private static double[,] ValueMatrix75;

	private static double[,] ValueMatrix76;

	private static double[,] ValueMatrix77;

	private static double[,] ValueMatrix81;

	private static double[,] ValueMatrix85;

	private static double[,] ValueMatrix87;

	private static double[,] ValueMatrix88;

	private static double[,] ValueMatrix89;

	private static double[,] ValueMatrix90;

	private static double[] ValueVector1;

	private static double[] ValueVector21;

	private static double[] ValueVector23;

	private static double[] ValueVector26;

	private static double[] ValueVector27;

	private static double[] ValueVector3;

	private static double[] ValueVector71;

	private static double[] ValueVector72;

	private static double[] ValueVector78;

	private static double[] ValueVector79;

	private static double[] ValueVector80;

	private static double[] ValueVector82;

	private static double[] ValueVector83;

	private static double[] ValueVector84;

	private static double[] ValueVector86;
}
