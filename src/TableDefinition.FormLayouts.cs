using System.Collections.Generic;

/// <summary>
/// The grids' default layouts of the fields the objects' forms edit, shown from the start: the
/// Safety Assessment's failure and function forms (SSAFailureForm, SSAFunctionForm) in the order of their tabs;
/// the Markov model, Weibull set, growth set and allocation block forms' (MarkovModelForm, WeibullSetForm, GrowthSetForm,
/// AllocationBlockForm) in the order of theirs, with the set items as the sets' Items tabs list them.
/// </summary>
internal partial class TableDefinition
{
	/// <summary>For each table, its layout's name and fields (the table's columns, by member name).</summary>
	private static readonly Dictionary<TableKind, KeyValuePair<string, string[]>> formLayouts = new Dictionary<TableKind, KeyValuePair<string, string[]>>
	{
		{ TableKind.FunctionalHazard, FormLayout("Safety Assessment", SsaFields(new[] { "ID", "Function", "Comment", "Effect1", "Effect2", "Effect3" }, "Texts", new[] { "Value", "ApplyScaling", "ApplyInverseScaling" })) },
		{ TableKind.const_112, FormLayout("Safety Assessment", SsaFields(new[] { "ID", "Parent", "Comment", "IntegrityLevel" }, "Labels", new[] { "IsSelected", "Notes", "IsLocked" })) },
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
