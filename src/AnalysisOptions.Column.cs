/// <summary>
/// AnalysisOptions is the column definition of a TableDefinition; these are the other names its
/// members are read under.
/// </summary>
internal partial class AnalysisOptions
{
	public TableDefinition.ColumnDataType type => DataType;
	public TableDefinition.ColumnDataType dataType => DataType;
	/// <summary>
	/// Limit, LengthKind, MaxLength and textType all return LengthLimit, so changing LengthLimit
	/// changes each of them.
	/// </summary>
	public TableDefinition.LengthLimit Limit => LengthLimit;
	public TableDefinition.LengthLimit LengthKind => LengthLimit;
	public TableDefinition.LengthLimit MaxLength => LengthLimit;
	public TableDefinition.TableKind ReferencedTable => TableKind;
	public TableDefinition.TableKind ForeignTableKind => TableKind;
	public TableDefinition.TableKind ForeignTable => TableKind;
	public TableDefinition.LengthLimit textType => LengthLimit;
	/// <summary>
	/// PrimaryKey reads EnableRepair; no separate key flag is kept.
	/// </summary>
	public bool PrimaryKey => EnableRepair;
	/// <summary>
	/// ForeignKey is computed, not stored: any TableKind other than Unassigned makes it true, so
	/// clearing the referenced table also clears the flag.
	/// </summary>
	public bool ForeignKey => TableKind != TableDefinition.TableKind.Unassigned;
	public bool AcceptsText => RecalculateOnOpen;
	/// <summary>
	/// Integer bounds come from MaxIterations and TimeLimit. The double bounds, each under two
	/// names, come from Tolerance and Threshold.
	/// </summary>
	public int IntegerMinimum => MaxIterations;
	public int IntegerMaximum => TimeLimit;
	public double DoubleMinimum => Tolerance;
	public double DoubleMaximum => Threshold;
	public double Minimum => Tolerance;
	public double Maximum => Threshold;
	public int OptionCount => SampleSize;
	public string[] OptionText => Labels;
}
