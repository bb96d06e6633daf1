using System.Collections.Generic;

/// <summary>
/// The grids' default layouts of the fields the objects' forms edit, shown from the start: the
/// Safety Assessment's failure and function forms (SSAFailureForm, SSAFunctionForm) in the order of their tabs,
/// the prediction block and task forms' (PDBlockForm, with the MTTF and contribution the reports and tree add; PDTaskForm);
/// RBDBlockForm, PrimaryEventForm, GateForm, CCFModelForm, ConsequenceForm and FailureModelForm in the order of
/// their tabs, without the appearance tabs' fonts, colours and sizes; the Markov model, Weibull set, growth set and
/// allocation block forms' (MarkovModelForm, WeibullSetForm, GrowthSetForm, AllocationBlockForm) in the order of theirs,
/// with the set items as the sets' Items tabs list them.
/// </summary>
internal partial class TableDefinition
{
	/// <summary>
	/// The notes of RBD blocks, gates, consequences, failure models, tasks, Markov models, Weibull and growth sets
	/// and allocation blocks in the order of their forms' Notes tabs, which take the names the project gives them (Options).
	/// </summary>
	private static readonly Dictionary<TableKind, string[]> notesFields = new Dictionary<TableKind, string[]>
	{
		{ TableKind.RbdBlocks, new[] { "Caption", "Header", "Footer", "Prefix", "Suffix", "Unit", "Formula", "Label" } },
		{ TableKind.Gates, new[] { "ShortName", "Location", "Reference", "Source", "Unit", "Category", "Code", "Formula" } },
		{ TableKind.Consequence, new[] { "Unit", "Prefix", "Suffix", "Source", "Notes", "Code", "Family", "Group" } },
		{ TableKind.FailureModels, new[] { "Title", "Subtitle", "Footer", "Header", "Notes", "Remarks", "Reference", "Code" } },
		{ TableKind.TaskLibrary, new[] { "Notes1", "Notes2", "Notes3", "Notes4", "Notes5", "Notes6", "Notes7", "Notes8" } },
		{ TableKind.MarkovModel, new[] { "Notes1", "Notes2", "Notes3", "Notes4", "Notes5", "Notes6", "Notes7", "Notes8" } },
		{ TableKind.WeibullSet, new[] { "ReferenceNumber", "Customer", "Project", "Operator", "Location", "Equipment", "Comments", "Description" } },
		{ TableKind.GrowthSet, new[] { "Units", "TimeUnits", "Source", "Reference", "Analyst", "Contact", "Organization", "Keywords" } },
		{ TableKind.AllocationBlock, new[] { "Label", "Prefix", "Suffix", "Pattern", "Group", "Code", "Reference", "Tag" } }
	};

	/// <summary>For each table, its layout's name and fields (the table's columns, by member name).</summary>
	private static readonly Dictionary<TableKind, KeyValuePair<string, string[]>> formLayouts = new Dictionary<TableKind, KeyValuePair<string, string[]>>
	{
		{ TableKind.FunctionalHazard, FormLayout("Safety Assessment", SsaFields(new[] { "ID", "Function", "Comment", "Effect1", "Effect2", "Effect3" }, "Texts", new[] { "Value", "ApplyScaling", "ApplyInverseScaling" })) },
		{ TableKind.const_112, FormLayout("Safety Assessment", SsaFields(new[] { "ID", "Parent", "Comment", "IntegrityLevel" }, "Labels", new[] { "IsSelected", "Notes", "IsLocked" })) },
		{ TableKind.PdBlocks, FormLayout("Prediction", new[] { "ID", "Label", "Notes", "Standard", "Kind", "Quantity", "Minimum", "Offset", "Weight" }) },
		{ TableKind.TaskLibrary, FormLayout("Prediction", new[] { "ID", "Description", "Phase", "Duration", "Quantity", "Notes1", "Notes2", "Notes3", "Notes4", "Notes5", "Notes6", "Notes7", "Notes8", "Hyperlink" }) },
		{ TableKind.RbdBlocks, FormLayout("RBD", NotesFields(TableKind.RbdBlocks, new[] { "ID", "Title", "State", "LinkType", "FailureModel", "EventType", "Step", "Divisor" },
			new[] { "Group", "Note", "Comment", "Code", "Tag", "Family", "Scale", "Band", "IsLocked", "IntegrityLevel" })) },
		{ TableKind.Events, FormLayout("Fault Tree", new[] { "ID", "Description", "EventKind", "FailureModel" }) },
		{ TableKind.Gates, FormLayout("Fault Tree", NotesFields(TableKind.Gates, new[] { "ID", "Description", "Logic", "Mode", "InputCount", "IsActive", "EventKind", "Priority", "Multiplicity",
			"IsRepairable", "IsInverted" }, new[] { "Caption", "Percentage", "Band" })) },
		{ TableKind.CcfModel, FormLayout("Fault Tree", new[] { "ID", "Notes", "Kind", "PrimaryValue", "MglSecondary", "MglTertiary", "AlphaPrimary", "AlphaSecondary", "AlphaTertiary",
			"AlphaQuaternary", "BfrPrimary", "BfrSecondary", "BfrTertiary" }) },
		{ TableKind.Consequence, FormLayout("Event Tree", NotesFields(TableKind.Consequence, new[] { "ID", "Title", "CategoryName", "Weight", "IsEnabled" }, new[] { "Tag" })) },
		{ TableKind.FailureModels, FormLayout("RBD-FT-ET", NotesFields(TableKind.FailureModels, FailureModelFields(), new[] { "Tag" })) },
		{ TableKind.MarkovModel, FormLayout("Markov", new[] { "ID", "Description", "Group", "UseMean", "Lifetime", "UseSystemLifetime", "MinTimeStep", "MaxTimeStep", "AccuracyIndicator",
			"TimeIntervalCount", "DownTime", "UpTime", "MeanUnavailability", "MeanAvailability", "MaxError", "FinalError", "ProbabilityDrift",
			"Notes1", "Notes2", "Notes3", "Notes4", "Notes5", "Notes6", "Notes7", "Notes8", "Hyperlink" }) },
		{ TableKind.WeibullSet, FormLayout("Weibull", new[] { "ID", "Notes", "Type", "DecimalPlaces", "BPercentage", "EvaluationTime", "Ranking", "Basis", "Precision",
			"ReferenceNumber", "Customer", "Project", "Operator", "Location", "Equipment", "Comments", "Description", "Distribution", "CharacteristicLife", "ShapeParameter", "LocationParameter" }) },
		{ TableKind.ItemColumns, FormLayout("Weibull", new[] { "Offset", "IsActive", "IsInclusive", "Scale", "Format", "MinDate", "MaxDate" }) },
		{ TableKind.GrowthSet, FormLayout("Reliability Growth", new[] { "ID", "Notes", "Type", "Counting", "MaxIterations", "Termination", "TerminationTime", "SignificancePercent",
			"Units", "TimeUnits", "Source", "Reference", "Analyst", "Contact", "Organization", "Keywords", "Model", "Scale", "Shape" }) },
		{ TableKind.GrowthSetItems, FormLayout("Reliability Growth", new[] { "MinValue", "IsEnabled", "Version", "Name" }) },
		{ TableKind.AllocationBlock, FormLayout("Reliability Allocation", new[] { "ID", "Description", "Unit", "Source", "Note", "Category", "Type", "Subtype", "IsFixed", "Maximum", "Minimum",
			"Weights0", "Weights1", "Weights2", "Weights3", "Weights4", "Weights5", "Scales0", "Scales1", "Scales2", "Scales3", "Scales4", "Scales5",
			"Offsets0", "Offsets1", "Offsets2", "Offsets3", "Offsets4", "Offsets5", "DistributionIsEnabled", "Shift", "Bias", "Multiplier", "Mean", "Deviation", "Variance",
			"Formula", "Label", "Prefix", "Suffix", "Pattern", "Group", "Code", "Reference", "Tag" }) }
	};

	private static KeyValuePair<string, string[]> FormLayout(string name, string[] fields) => new KeyValuePair<string, string[]>(name, fields);

	/// <summary>The form's fields, its 24 text fields between the general and the last tab's.</summary>
	private static string[] SsaFields(string[] general, string texts, string[] last)
	{
		List<string> fields = new List<string>(general);
		for (int i = 0; i < 24; i++)
			fields.Add(texts + i);
		fields.AddRange(last);
		return fields.ToArray();
	}

	/// <summary>The form's fields, its Notes tabs' (notesFields) between the general and the last tabs'.</summary>
	private static string[] NotesFields(TableKind kind, string[] general, string[] last)
	{
		List<string> fields = new List<string>(general);
		fields.AddRange(notesFields[kind]);
		fields.AddRange(last);
		return fields.ToArray();
	}

	/// <summary>
	/// The failure model form's ID, description, model type and the parameters its model types show
	/// (FailureModelForm): not the distributions nor the approximation method, which it does not show,
	/// but for the standby model's failure rate distribution.
	/// </summary>
	private static string[] FailureModelFields()
	{
		List<string> fields = new List<string> { "ID", "Comment", "ModelType" };
		for (ParameterKey key = ParameterKey.FailureRate; key <= ParameterKey.StdDeviation; key++)
			if (key == ParameterKey.FailureRateDistribution || (!key.ToString().EndsWith("Distribution") && key != ParameterKey.ApproximationMethod))
				fields.Add(key.ToString());
		return fields.ToArray();
	}

	/// <summary>Adds the table's layout of its form's fields after "Default" and shows it.</summary>
	private void AddFormLayout()
	{
		KeyValuePair<string, string[]> form;
		if (!formLayouts.TryGetValue(Kind, out form))
			return;
		string[] fields = form.Value;
		ReliabilityWorkbench.GridLayout layout = new ReliabilityWorkbench.GridLayout(Name, form.Key, fields.Length, true, "");
		for (int i = 0; i < fields.Length; i++)
		{
			layout.visibleColumns[i].index = GetColumnIndex(fields[i]);
			if (fields[i] == "Comment")
				layout.visibleColumns[i].width = 200;
		}
		AddDefaultLayout(layout);
		SelectedLayoutIndex = layouts.Count - 1;
	}
}
