using System.Collections.Generic;

/// <summary>
/// The grids' default layouts of the fields the objects' forms edit, shown from the start: the
/// Safety Assessment's failure and function forms (SSAFailureForm, SSAFunctionForm) in the order of their tabs,
/// the prediction block and task forms' (PDBlockForm, with the MTTF and contribution the reports and tree add; PDTaskForm).
/// </summary>
internal partial class TableDefinition
{
	/// <summary>For each table, its layout's name and fields (the table's columns, by member name).</summary>
	private static readonly Dictionary<TableKind, KeyValuePair<string, string[]>> formLayouts = new Dictionary<TableKind, KeyValuePair<string, string[]>>
	{
		{ TableKind.FunctionalHazard, FormLayout("Safety Assessment", SsaFields(new[] { "ID", "Function", "Comment", "Effect1", "Effect2", "Effect3" }, "Texts", new[] { "Value", "ApplyScaling", "ApplyInverseScaling" })) },
		{ TableKind.const_112, FormLayout("Safety Assessment", SsaFields(new[] { "ID", "Parent", "Comment", "IntegrityLevel" }, "Labels", new[] { "IsSelected", "Notes", "IsLocked" })) },
		{ TableKind.PdBlocks, FormLayout("Prediction", new[] { "ID", "Label", "Notes", "Standard", "Kind", "Quantity", "Minimum", "Offset", "Weight" }) },
		{ TableKind.TaskLibrary, FormLayout("Prediction", new[] { "ID", "Description", "Phase", "Duration", "Quantity", "Notes1", "Notes2", "Notes3", "Notes4", "Notes5", "Notes6", "Notes7", "Notes8", "Hyperlink" }) }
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
