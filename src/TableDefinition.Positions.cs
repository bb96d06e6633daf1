using System.Collections.Generic;

/// <summary>
/// The FMECA columns at the positions the report layouts (ReportCatalog) read them by: a failure
/// mode's 1 "Failure mode", 5 its block (End Effects keeps the modes of none), 6 "Failure causes",
/// 7 "Apport. (%)", 8 the beta and 14 "Mode failure rate" of the criticality tables, 31 to 38
/// severity, occurrence, detection and RPN ("Sv", "Oc", "Dt", "RPN") and their revised values, from
/// 63 the text fields (GJB's "Local effect", Process FMEA's "Cl": Text01), 133 "Mode criticality";
/// a block's 18 operating time, 20 failure rate and 122 "Block criticality".
/// </summary>
internal partial class TableDefinition
{
	private static readonly Dictionary<TableKind, Dictionary<int, string>> positions = new Dictionary<TableKind, Dictionary<int, string>>
	{
		{ TableKind.FailureMode, ModePositions() },
		{ TableKind.FMBlock, new Dictionary<int, string> { { 18, "Multiplier" }, { 20, "Baseline" }, { 122, "MaxValue" } } }
	};

	private static Dictionary<int, string> ModePositions()
	{
		Dictionary<int, string> places = new Dictionary<int, string>
		{
			{ 1, "Label" }, { 5, "Parent" }, { 6, "Title" }, { 7, "Maximum" }, { 8, "Scale" }, { 14, "FailureRate" },
			{ 31, "Multiplier" }, { 32, "Quantity" }, { 33, "Level" }, { 34, "Batch" },
			{ 35, "Divisor" }, { 36, "Step" }, { 37, "Sequence" }, { 38, "Copies" }, { 133, "Criticality" }
		};
		for (int i = 1; i <= 60; i++)
			places.Add(62 + i, "Text" + i.ToString("00"));
		return places;
	}

	/// <summary>Puts each named column at its position, the column that stood there taking its place.</summary>
	private void Position(Dictionary<int, string> places)
	{
		foreach (KeyValuePair<int, string> place in places)
		{
			int from = columns.FindIndex(c => c.Options.Name == place.Value);
			Column column = columns[from];
			columns[from] = columns[place.Key];
			columns[place.Key] = column;
		}
	}
}
