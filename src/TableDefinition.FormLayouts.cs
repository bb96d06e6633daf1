using System.Collections.Generic;

/// <summary>
/// The grids' default layouts of the fields the objects' forms edit, shown from the start: the
/// Safety Assessment's failure and function forms (SSAFailureForm, SSAFunctionForm) in the order of their tabs,
/// the prediction block and task forms' (PDBlockForm, with the MTTF and contribution the reports and tree add; PDTaskForm);
/// RBDBlockForm, PrimaryEventForm, GateForm, CCFModelForm, ConsequenceForm and FailureModelForm in the order of
/// their tabs, without the appearance tabs' fonts, colours and sizes.
/// </summary>
internal partial class TableDefinition
{
	/// <summary>
	/// The notes of RBD blocks, gates, consequences and failure models in the order of their forms' Notes
	/// tabs, which take the names the project gives them (Options).
	/// </summary>
	private static readonly Dictionary<TableKind, string[]> notesFields = new Dictionary<TableKind, string[]>
	{
		{ TableKind.RbdBlocks, new[] { "Caption", "Header", "Footer", "Prefix", "Suffix", "Unit", "Formula", "Label" } },
		{ TableKind.Gates, new[] { "ShortName", "Location", "Reference", "Source", "Unit", "Category", "Code", "Formula" } },
		{ TableKind.Consequence, new[] { "Unit", "Prefix", "Suffix", "Source", "Notes", "Code", "Family", "Group" } },
		{ TableKind.FailureModels, new[] { "Title", "Subtitle", "Footer", "Header", "Notes", "Remarks", "Reference", "Code" } }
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
		{ TableKind.Consequence, FormLayout("Event Tree", NotesFields(TableKind.Consequence, new[] { "ID", "Title", "Index", "Weight", "IsEnabled" }, new[] { "Tag" })) },
		{ TableKind.FailureModels, FormLayout("RBD-FT-ET", NotesFields(TableKind.FailureModels, FailureModelFields(), new[] { "Tag" })) }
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
