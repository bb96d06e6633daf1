using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// The columns' captions (the grid's headings, the forms' field labels, the report headings) and
/// the failure mode worksheet's default layout for each FMECA standard.
/// </summary>
internal partial class TableDefinition
{
	/// <summary>Words of a member's name written in capitals in its caption.</summary>
	private static readonly Dictionary<string, string> abbreviations = new Dictionary<string, string>
	{
		{ "Id", "ID" }, { "Mttf", "MTTF" }, { "Mttr", "MTTR" }, { "Mtbf", "MTBF" }, { "Mttff", "MTTFF" }, { "Rpn", "RPN" },
		{ "Cfi", "CFI" }, { "Ccf", "CCF" }, { "Fmea", "FMEA" }, { "Fmeca", "FMECA" }, { "Rbd", "RBD" }, { "Ssa", "SSA" },
		{ "Mpf", "MPF" }, { "Spf", "SPF" }, { "Url", "URL" }, { "Lcn", "LCN" }
	};

	/// <summary>A failure mode's fields whose member does not name them, as the failure mode form (FMModeForm) labels them.</summary>
	private static readonly Dictionary<string, string> modeCaptions = new Dictionary<string, string>
	{
		{ "Parent", "Block" }, { "Label", "Description" }, { "Title", "Causes" }, { "Note", "Hyperlink" },
		{ "Maximum", "Apportionment (%)" }, { "Scale", "Beta" }, { "Multiplier", "Severity" }, { "Quantity", "Occurrence" },
		{ "Batch", "RPN" }, { "Divisor", "Revised severity" }, { "Step", "Revised occurrence" },
		{ "Sequence", "Revised detection" }, { "Copies", "Revised RPN" }, { "DangerousPercent", "Dangerous (%)" },
		{ "SafeCoverage", "Safe coverage (%)" }, { "DangerousCoverage", "Dangerous coverage (%)" },
		{ "ViolationPercent", "Potential to violate safety goal (%)" }, { "PreventionPercent", "Prevention by safety mechanism (%)" },
		{ "MpfDetectedPercent", "Detected (%)" }, { "PerceivedPercent", "Perceived (%)" }, { "SafeFailurePercent", "Safe failure (%)" }
	};

	/// <summary>
	/// Fields whose member does not name them, as their forms label them (the table checks' messages
	/// name them so): the project's options as Options (ProjectForm) shows them, an FMECA block's as
	/// FMBlockForm does (its IEC 61508 failure rates, the sums of its modes' rates, as the IEC 61508
	/// component summary report heads them); the descriptions of RBD blocks, consequences, failure and CCF
	/// models as their forms label them, a Weibull model's location parameter (ShapeDeviation, the time
	/// before which the analysis gives no failure), and a CCF model's type and factors as CCFModelForm
	/// and the diagram (ComponentSpec.GetDisplayText) name them; the fields of RBD blocks, events, gates and
	/// consequences as RBDBlockForm, PrimaryEventForm, GateForm and ConsequenceForm label them; the Safety Assessment's failures and functions as
	/// SSAFailureForm and SSAFunctionForm do; a Markov model's as MarkovModelForm, a Weibull or
	/// growth set's and their items' as their forms (WeibullSetForm, GrowthSetForm, the distribution parameter forms), an allocation
	/// block's results as AllocationBlockForm and a task's element as PDTaskForm do, a prediction block's as
	/// PDBlockForm and the Failure Rates report (its MTTF as the block's tree label).
	/// </summary>
	private static readonly Dictionary<TableKind, Dictionary<string, string>> formCaptions = new Dictionary<TableKind, Dictionary<string, string>>
	{
		{ TableKind.Project, new Dictionary<string, string> {
			{ "Height", "Lifetime" }, { "GroupDepth", "Order cut off" }, { "OptionIndex", "Order cut off" }, { "LinkOffsetY", "Unavailability cut off" },
			{ "OptionWeight", "Q cut off" }, { "LinkOffsetX", "Frequency cut off" }, { "LinkRotation", "Frequency factor" }, { "LinkAlpha", "Probability factor" },
			{ "LinkTimeout", "Maximum sorted sets" }, { "LinkScale", "Sensitivity PC" }, { "SearchLimit", "No intermediate points" }, { "SelectedIndex", "No simulations" },
			{ "FocusedIndex", "Random number" }, { "ReportMarginTop", "Lifetime" }, { "Mode", "System burnin time" }, { "Dispersion", "System burnin temperature" },
			{ "Probability", "Target rate" }, { "SyncRateX", "FIDES pi process" }, { "SyncRateY", "FIDES pi LF" }, { "SyncRateZ", "FIDES pi RF HF" },
			{ "SearchScoreMin", "Lifetime" }, { "SearchScoreMax", "Risk target" }, { "SyncLatency", "Lifetime" }, { "SyncScaleX", "Reliability target" },
			{ "SyncScaleY", "Failure rate target" }, { "SyncScaleZ", "MTTF target" }, { "SyncScaleW", "Lifetime" }, { "SyncTotal", "Extended grading exponent" } } },
		{ TableKind.FmBlocks, new Dictionary<string, string> { { "Baseline", "Failure rate" }, { "Multiplier", "Op. time factor" }, { "Scale", "Quantity" },
			{ "Title", "Description" }, { "Label", "Function" },
			{ "Coefficient5", "Detected safe" }, { "Coefficient6", "Undetected safe" }, { "Coefficient7", "Safe" }, { "Coefficient8", "Detected dangerous" },
			{ "Coefficient9", "Undetected dangerous" }, { "Coefficient10", "Dangerous" }, { "Coefficient11", "Safe or detected" }, { "Coefficient12", "Safe failure fraction" } } },
		{ TableKind.RbdBlocks, new Dictionary<string, string> { { "Title", "Description" }, { "State", "Logic mode" }, { "LinkType", "Model" }, { "EventType", "Modularization" },
			{ "Step", "Quantity" }, { "Divisor", "Vote no" }, { "Group", "Hyperlink" }, { "Note", "Part number" }, { "Comment", "Alternate part number" }, { "Code", "LCN" },
			{ "Tag", "Reference ID" }, { "Family", "Analyst" }, { "Scale", "Required risk reduction factor" }, { "Band", "IEC 61508 SIL requirement" }, { "IsLocked", "DAL enabled" },
			{ "IntegrityLevel", "Development assurance level (DAL) requirement" } } },
		{ TableKind.Events, new Dictionary<string, string> { { "EventKind", "Type" } } },
		{ TableKind.Gates, new Dictionary<string, string> { { "Logic", "Type" }, { "Mode", "Tag" }, { "InputCount", "Vote number" }, { "IsActive", "Page" }, { "EventKind", "Modularization" },
			{ "Priority", "Quantity" }, { "Multiplicity", "Quantity vote no" }, { "IsRepairable", "Retain results" }, { "IsInverted", "Include in partial analysis" }, { "Caption", "Hyperlink" },
			{ "Percentage", "Required risk reduction factor" }, { "Band", "IEC 61508 SIL requirement" } } },
		{ TableKind.Consequence, new Dictionary<string, string> { { "Title", "Description" }, { "Index", "Category" }, { "IsEnabled", "Include in partial analysis" }, { "Tag", "Hyperlink" } } },
		{ TableKind.FailureModels, new Dictionary<string, string> { { "Comment", "Description" }, { "ShapeDeviation", "Location parameter" }, { "Tag", "Hyperlink" } } },
		{ TableKind.CcfModel, new Dictionary<string, string> { { "Notes", "Description" }, { "Kind", "CCF model type" }, { "PrimaryValue", "Beta" }, { "MglSecondary", "Gamma" },
			{ "MglTertiary", "Delta" }, { "AlphaPrimary", "Alpha1" }, { "AlphaSecondary", "Alpha2" }, { "AlphaTertiary", "Alpha3" }, { "AlphaQuaternary", "Alpha4" },
			{ "BfrPrimary", "Lambda" }, { "BfrSecondary", "Mu" }, { "BfrTertiary", "p" } } },
		{ TableKind.FunctionalHazard, new Dictionary<string, string> { { "Comment", "Description" }, { "Effect1", "Category 1 effect" }, { "Effect2", "Category 2 effect" },
			{ "Effect3", "Category 3 effect" }, { "Value", "Probability verification" }, { "ApplyScaling", "Factor requirement based on phase duration" },
			{ "ApplyInverseScaling", "Factor requirement based on environment probability" }, { "AttributesIsEnabled", "Data link active" } } },
		{ TableKind.const_112, new Dictionary<string, string> { { "Comment", "Description" }, { "IntegrityLevel", "DAL" }, { "IsSelected", "Link to sub-project" },
			{ "Notes", "Sub-project" }, { "IsLocked", "Enterprise" } } },
		{ TableKind.MarkovModel, new Dictionary<string, string> { { "Group", "Markov model group" }, { "UseMean", "Use mean result" }, { "UseSystemLifetime", "Use RBDFTET lifetime" },
			{ "MinTimeStep", "Minimum time step" }, { "MaxTimeStep", "Maximum time step" }, { "TimeIntervalCount", "Number of profile intervals" } } },
		{ TableKind.WeibullSet, new Dictionary<string, string> { { "Notes", "Description" }, { "Description", "Notes 8" }, { "CharacteristicLife", "Eta" }, { "ShapeParameter", "Beta" },
			{ "LocationParameter", "Gamma" }, { "DecimalPlaces", "Number of regions in rate plot" }, { "BPercentage", "B" }, { "EvaluationTime", "P" },
			{ "Ranking", "Reliability estimation" }, { "Basis", "Life calculation method" }, { "Precision", "Parameter precision" } } },
		{ TableKind.ItemColumns, new Dictionary<string, string> { { "Offset", "Time" }, { "IsActive", "Suspended" }, { "IsInclusive", "Disabled" }, { "Scale", "Quantity" },
			{ "Format", "Reference ID" }, { "MinDate", "Install date" }, { "MaxDate", "Failure date" } } },
		{ TableKind.GrowthSet, new Dictionary<string, string> { { "Notes", "Description" }, { "Scale", "Lambda" }, { "Shape", "Beta" }, { "Counting", "Cumulative time/trials" },
			{ "MaxIterations", "Number of iterations" }, { "Termination", "Test terminator" }, { "SignificancePercent", "Significance level" } } },
		{ TableKind.GrowthSetItems, new Dictionary<string, string> { { "MinValue", "Time/Trials" }, { "IsEnabled", "Disabled" }, { "Version", "Quantity" }, { "Name", "Reference ID" } } },
		{ TableKind.AllocationBlock, AllocationCaptions() },
		{ TableKind.TaskLibrary, new Dictionary<string, string> { { "Phase", "Element" } } },
		{ TableKind.PdBlocks, new Dictionary<string, string> { { "Label", "Description" }, { "Notes", "Part number" }, { "Kind", "Category" }, { "Minimum", "Failure rate" },
			{ "Offset", "MTTF" }, { "Weight", "Contribution (%)" } } },
	};

	/// <summary>
	/// An allocation block's fields as AllocationBlockForm labels them: its results (the verifications the block's
	/// data link gives, ModelSolver.UpdateRates), its grading factors and restriction parameters numbered from 1.
	/// </summary>
	private static Dictionary<string, string> AllocationCaptions()
	{
		Dictionary<string, string> captions = new Dictionary<string, string> { { "Shift", "Reliability allocation" }, { "Bias", "Failure rate allocation" }, { "Multiplier", "MTTF allocation" },
			{ "Mean", "Reliability verification" }, { "Deviation", "Failure rate verification" }, { "Variance", "MTTF verification" }, { "Unit", "Part number" }, { "Source", "LCN" },
			{ "Note", "Analyst" }, { "Category", "Reference ID" }, { "Type", "Quantity" }, { "Subtype", "Vote" }, { "IsFixed", "Fix MTTF/Rate" }, { "Maximum", "MTTF" },
			{ "Minimum", "Failure rate" }, { "Formula", "Hyperlink" }, { "DistributionIsEnabled", "Data link active" } };
		for (int i = 0; i < 6; i++)
		{
			captions.Add("Weights" + i, "Grading factor " + (i + 1));
			captions.Add("Scales" + i, "Extended grading factor " + (i + 1));
			captions.Add("Offsets" + i, "Restriction parameter value " + (i + 1));
		}
		return captions;
	}

	/// <summary>
	/// The failure mode worksheet of each FMECA standard (in FmeaStandard order), in the order of the
	/// standard's worksheet report (ReportCatalog: FMEA and Criticality Analysis, Design-Process FMEA,
	/// GJB FMEA Table, IEC61508 Diagnostic Coverage FMEA) and of the mode form's fields; Text01...
	/// are the text fields the standard names (FmeaFileTransfer.SetDefaultLabels).
	/// </summary>
	private static readonly string[][] worksheets =
	{
		new[] { "ID", "Parent", "Label", "Title", "Text01", "Text02", "Text03", "FailureRate", "Maximum", "Scale", "Criticality", "Text04", "Text05", "Text06", "Text07", "Text08" },
		new[] { "ID", "Parent", "Label", "Title", "Text01", "Text02", "Text03", "FailureRate", "Maximum", "Scale", "Criticality", "Text04", "Text05", "Text06", "Text07", "Text08" },
		new[] { "ID", "Parent", "Label", "Multiplier", "Text01", "Title", "Quantity", "Text02", "Detection", "Batch", "Text03", "Text04", "Text05", "Divisor", "Step", "Sequence", "Copies", "Text06", "Text07", "Text08" },
		new[] { "ID", "Parent", "Label", "Multiplier", "Text01", "Title", "Quantity", "Text02", "Detection", "Batch", "Text03", "Text04", "Text05", "Divisor", "Step", "Sequence", "Copies", "Text06", "Text07", "Text08" },
		new[] { "ID", "Parent", "Label", "FailureRate", "Maximum", "Text01", "Text02", "Text03", "Text04", "Text05", "Text06", "Text07", "Text08", "Text09", "Text10", "Text11", "Text12" },
		new[] { "ID", "Parent", "Label", "Title", "Text02", "Text01", "Text03", "Text04", "FailureRate", "Maximum", "Scale", "Criticality", "Text05", "Text06", "Text07", "Text08", "Text09" },
		new[] { "ID", "Parent", "Label", "Title", "FailureRate", "DangerousPercent", "SafeCoverage", "DangerousCoverage", "SafeDetectedRate", "SafeUndetectedRate", "DangerousDetectedRate", "DangerousUndetectedRate", "Text01", "Text02", "Text03", "Text04", "Text05", "Text06", "Text07", "Text08" },
		new[] { "ID", "Parent", "Label", "Title", "FailureRate", "ViolationPercent", "PreventionPercent", "SafeFailurePercent", "MpfDetectedPercent", "PerceivedPercent", "SinglePointRate", "ResidualRate", "LatentRate", "Text01", "Text02", "Text03", "Text04", "Text05", "Text06", "Text07", "Text08", "Text09" }
	};

	/// <summary>The FMECA standard the failure mode grid's layout was last chosen for (null: none yet).</summary>
	private FmeaFileTransfer.FmeaStandard? layoutStandard;

	/// <summary>
	/// A member's name as words: "RepairRateDeviation" reads "Repair rate deviation", "Mttf" "MTTF",
	/// "RBDResultsBlockIndex" "RBD results block index", "CoefficientMin0" "Coefficient min 0".
	/// </summary>
	public static string Readable(string name)
	{
		List<string> words = new List<string>();
		foreach (Match word in Regex.Matches(name, "[A-Z]+(?![a-z])|[A-Z]?[a-z]+|[0-9]+"))
		{
			string text = word.Value;
			if (abbreviations.ContainsKey(text))
				text = abbreviations[text];
			else if (words.Count == 0)
				text = char.ToUpper(text[0]) + text.Substring(1);
			else if (text != text.ToUpper())
				text = text.ToLower();
			words.Add(text);
		}
		return words.Count == 0 ? name : string.Join(" ", words.ToArray());
	}

	/// <summary>Columns captioned by their member's name (or their own) take it as words; a failure mode's, the project's and an FMECA block's fields as their forms label them.</summary>
	private void SetCaptions()
	{
		foreach (Column column in columns)
		{
			AnalysisOptions options = column.Options;
			if (options.Description != options.Name && (column.Path == null || options.Description != column.Path[column.Path.Length - 1].Name))
				continue;
			string caption;
			options.Description = Kind == TableKind.FmModes && modeCaptions.TryGetValue(options.Name, out caption) ? caption : formCaptions.ContainsKey(Kind) && formCaptions[Kind].TryGetValue(options.Name, out caption) ? caption : Readable(options.Name);
		}
	}

	/// <summary>
	/// A column's caption in the project: the text fields of failure modes and FMECA blocks (Text01...)
	/// under the field headers the project gives them (its standard's, Options > FMECA), the Safety
	/// Assessment's text fields and effects under its headers and categories, the notes of RBD blocks, gates,
	/// consequences, failure models, tasks, Markov models, Weibull and growth sets and allocation blocks under
	/// the project's names for them; other columns under
	/// their caption.
	/// </summary>
	public string GetColumnCaption(FaultTreeModel model, int index)
	{
		string name = Columns[index].Name;
		int field;
		if (model != null && (Kind == TableKind.FmModes || Kind == TableKind.FmBlocks) && name.StartsWith("Text") && int.TryParse(name.Substring(4), out field) && field >= 1 && field <= 60)
		{
			int level = Kind == TableKind.FmBlocks ? 1 : model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft ? 3 : 0;
			string header = FmeaFileTransfer.StripMarkers(FmeaFileTransfer.GetFieldDefinition(model, ObjectKind, level, field - 1).Name).Trim();
			if (header.Length > 0)
				return header;
		}
		if (model != null && Kind == TableKind.FunctionalHazard && name.StartsWith("Texts") && int.TryParse(name.Substring(5), out field))
			return AnalysisHelpers.GetSecondaryDisplayText(model, field);
		if (model != null && Kind == TableKind.FunctionalHazard && name.StartsWith("Effect") && int.TryParse(name.Substring(6), out field))
			return model.Categories[field - 1];
		if (model != null && Kind == TableKind.const_112 && name.StartsWith("Labels") && int.TryParse(name.Substring(6), out field))
			return AnalysisHelpers.GetPrimaryDisplayText(model, field);
		string[] notes;
		if (model != null && notesFields.TryGetValue(Kind, out notes) && Array.IndexOf(notes, name) >= 0)
			return (Kind == TableKind.RbdBlocks ? model.ReferenceNames : Kind == TableKind.Gates ? model.ReferencePaths : Kind == TableKind.Consequence ? model.AssetNames
				: Kind == TableKind.FailureModels ? model.Aliases : Kind == TableKind.TaskLibrary ? model.ScriptPaths : Kind == TableKind.MarkovModel ? model.AssetPaths
				: Kind == TableKind.WeibullSet ? model.ExportPaths : Kind == TableKind.GrowthSet ? model.ResourceNames : model.ModulePaths)[Array.IndexOf(notes, name)];
		return GetColumnCaption(index);
	}

	/// <summary>The failure mode table's default layouts after "Default": one per FMECA standard, named as the standard.</summary>
	private void AddWorksheetLayouts()
	{
		for (int standard = 0; Kind == TableKind.FmModes && standard < worksheets.Length; standard++)
		{
			ReliabilityWorkbench.GridLayout layout = new ReliabilityWorkbench.GridLayout(Name, FmeaFileTransfer.GetStandardName((FmeaFileTransfer.FmeaStandard)standard), worksheets[standard].Length, true, "");
			for (int i = 0; i < worksheets[standard].Length; i++)
			{
				layout.visibleColumns[i].index = GetColumnIndex(worksheets[standard][i]);
				if (worksheets[standard][i] == "Label" || worksheets[standard][i] == "Title")
					layout.visibleColumns[i].width = 200;
			}
			AddDefaultLayout(layout);
		}
	}

	/// <summary>
	/// The layout the grid shows for the project: the chosen one, but where the table has a default
	/// layout named as the project's FMECA standard, that one whenever the standard shown changes
	/// (a new or opened project, the standard chosen in Options > FMECA).
	/// </summary>
	public int GetLayoutIndex(FaultTreeModel project)
	{
		if (project != null && layoutStandard != project.FmeaStandard)
		{
			int index = FindGridLayout(FmeaFileTransfer.GetStandardName(project.FmeaStandard));
			if (index >= 0 && layouts[index].defaultLayout)
				SelectedLayoutIndex = index;
			layoutStandard = project.FmeaStandard;
		}
		return Math.Max(0, Math.Min(SelectedLayoutIndex, layouts.Count - 1));
	}
}
