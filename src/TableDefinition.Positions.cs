using System.Collections.Generic;

/// <summary>
/// The FMECA columns at the positions the report layouts (ReportCatalog) read them by: a failure
/// mode's 1 "Failure mode", 5 its block (End Effects keeps the modes of none), 6 "Failure causes",
/// 7 "Apport. (%)", 8 the beta and 14 "Mode failure rate" of the criticality tables, 31 to 38
/// severity, occurrence, detection and RPN ("Sv", "Oc", "Dt", "RPN") and their revised values, from
/// 63 the text fields (GJB's "Local effect", Process FMEA's "Cl": Text01), 43 "Higher effect", 123
/// the next level's effects, 127 "End effect", 129 and 130 the immediate and root contributors, 132
/// the severity, 133 "Mode criticality";
/// a block's 18 operating time, 20 failure rate, 23 whether it is a component (the component reports
/// keep the rows where it is true), 45 the flag the partial reports keep the rows of (IsReversed,
/// which ReportDatabaseBuilder.ApplyTableFilter sets before the table is written), 120 "Desc, part,
/// ref, LCN", 122 "Block criticality" and 123 "Item function". The IEC 61508 reports read the percentages the mode form enters at 21 to 23 and the
/// rates from 46 for a mode, from 25 for a block, in the order of the block's sums of them
/// (FmeaFileTransfer: Coefficient5 to 12, safe detected, safe undetected, safe, dangerous detected,
/// dangerous undetected, dangerous, safe or detected, safe failure fraction). The Safety Assessment
/// reports read a functional hazard's description at 1, its function at 4, effects 5, classification 6 (7 as the form shows it),
/// phases 9 (10 by description), environments 11, detection 13, documents 15 (16 by description),
/// its rank in the function hierarchy 17 (their order), verified probability 18, verification
/// object 19 and method 20, requirement 21 and its status 22, the first text fields from 27 and
/// whether its data link is active 54.
/// </summary>
internal partial class TableDefinition
{
	private static readonly Dictionary<TableKind, Dictionary<int, string>> positions = new Dictionary<TableKind, Dictionary<int, string>>
	{
		{ TableKind.FailureMode, ModePositions() },
		{ TableKind.FunctionalHazard, new Dictionary<int, string> { { 1, "Comment" }, { 4, "Function" }, { 5, "Effect" }, { 6, "Classification" }, { 7, "ClassificationDescription" },
			{ 9, "Phases" }, { 10, "PhaseDescriptions" }, { 11, "Environments" }, { 13, "Detection" }, { 15, "Documents" }, { 16, "SupportingDocuments" }, { 17, "Sequence" },
			{ 18, "Value" }, { 19, "Object" }, { 20, "Method" }, { 21, "Requirement" }, { 22, "RequirementStatus" }, { 27, "Texts0" }, { 28, "Texts1" }, { 29, "Texts2" },
			{ 30, "Texts3" }, { 54, "AttributesIsEnabled" } } },
		{ TableKind.FMBlock, new Dictionary<int, string> { { 18, "Multiplier" }, { 20, "Baseline" }, { 23, "IsEnabled" }, { 25, "Coefficient5" }, { 26, "Coefficient6" },
			{ 27, "Coefficient7" }, { 28, "Coefficient8" }, { 29, "Coefficient9" }, { 30, "Coefficient10" }, { 31, "Coefficient11" }, { 32, "Coefficient12" }, { 45, "IsReversed" },
			{ 120, "Identification" }, { 122, "MaxValue" }, { 123, "ItemFunction" } } },
		// The fault tree, event tree and RBD objects at the positions their reports (ReportCatalog) read: 1 the
		// description each form edits (the object table's description, FaultTreeModel.GetText), a failure
		// model's 94 and 95 its unavailability and frequency at the lifetime (Event Data, Block Data), a CCF
		// model's 3 its type and 4 to 13 its factors where CCFModelForm reads their labels.
		{ TableKind.Event, new Dictionary<int, string> { { 1, "Description" } } },
		{ TableKind.Block, new Dictionary<int, string> { { 1, "Title" } } },
		{ TableKind.Gate, new Dictionary<int, string> { { 1, "Description" } } },
		{ TableKind.Consequence, new Dictionary<int, string> { { 1, "Title" } } },
		{ TableKind.FailureModel, new Dictionary<int, string> { { 94, "Q" }, { 95, "W" } } },
		{ TableKind.CcfModel, new Dictionary<int, string> { { 1, "Notes" }, { 3, "Kind" }, { 4, "PrimaryValue" }, { 5, "MglSecondary" }, { 6, "MglTertiary" },
			{ 7, "AlphaPrimary" }, { 8, "AlphaSecondary" }, { 9, "AlphaTertiary" }, { 10, "AlphaQuaternary" }, { 11, "BfrPrimary" }, { 12, "BfrSecondary" }, { 13, "BfrTertiary" } } },
		// The other modules' reports: the description at 1; a Weibull set's eta, beta and gamma at 11 to 13, a
		// growth set's lambda and beta at 11 and 12; the items' time, suspended, disabled, quantity and reference
		// where WeibullSetForm and GrowthSetForm take their columns (2 to 6); an allocation block's reliability,
		// failure rate and MTTF allocation at 27 to 29, and its level and place in the tree
		// (AnalysisHelpers2.ComputeAllocationWeights), by which the report pages and sorts, at 31 and 32; a task's
		// duration beside its quantity (13), the two numbers PDTaskForm enters, at 12; the task of an assignment at 2.
		{ TableKind.MarkovModel, new Dictionary<int, string> { { 1, "Description" } } },
		{ TableKind.WeibullSet, new Dictionary<int, string> { { 1, "Notes" }, { 11, "CharacteristicLife" }, { 12, "ShapeParameter" }, { 13, "LocationParameter" } } },
		{ TableKind.ItemColumns, new Dictionary<int, string> { { 2, "Offset" }, { 3, "IsActive" }, { 4, "IsInclusive" }, { 5, "Scale" }, { 6, "Format" } } },
		{ TableKind.GrowthSet, new Dictionary<int, string> { { 1, "Notes" }, { 11, "Scale" }, { 12, "Shape" } } },
		{ TableKind.GrowthSetItems, new Dictionary<int, string> { { 2, "MinValue" }, { 4, "IsEnabled" }, { 5, "Version" }, { 6, "Name" } } },
		{ TableKind.AllocationBlock, new Dictionary<int, string> { { 1, "Description" }, { 27, "Shift" }, { 28, "Bias" }, { 29, "Multiplier" }, { 31, "LastIndex" }, { 32, "Slot" } } },
		{ TableKind.TaskLibrary, new Dictionary<int, string> { { 1, "Description" }, { 12, "Duration" } } },
		{ TableKind.TaskInstance, new Dictionary<int, string> { { 2, "Task" } } },
	};

	private static Dictionary<int, string> ModePositions()
	{
		Dictionary<int, string> places = new Dictionary<int, string>
		{
			{ 1, "Label" }, { 5, "Parent" }, { 6, "Title" }, { 7, "Maximum" }, { 8, "Scale" }, { 14, "FailureRate" },
			{ 31, "Multiplier" }, { 32, "Quantity" }, { 33, "Detection" }, { 34, "Batch" },
			{ 35, "Divisor" }, { 36, "Step" }, { 37, "Sequence" }, { 38, "Copies" }, { 21, "DangerousPercent" }, { 22, "SafeCoverage" },
			{ 23, "DangerousCoverage" }, { 46, "SafeDetectedRate" }, { 47, "SafeUndetectedRate" }, { 48, "SafeRate" }, { 49, "DangerousDetectedRate" },
			{ 50, "DangerousUndetectedRate" }, { 51, "DangerousRate" }, { 52, "SafeOrDetectedRate" }, { 133, "Criticality" },
			{ 43, "ImmediateEffects" }, { 123, "NextLevelEffects" }, { 127, "EndEffects" }, { 129, "ImmediateContributors" }, { 130, "RootContributors" }, { 132, "Severity" }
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
