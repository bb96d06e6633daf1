using System.Collections.Generic;

/// <summary>
/// The Safety Assessment grid's default layouts: the fields the failure and function forms
/// (SSAFailureForm, SSAFunctionForm) edit, in the order of their tabs, shown from the start.
/// </summary>
internal partial class TableDefinition
{
	private static readonly Dictionary<TableKind, string[]> ssaLayouts = new Dictionary<TableKind, string[]>
	{
		{ TableKind.FunctionalHazard, SsaFields(new[] { "ID", "Function", "Comment", "Effect1", "Effect2", "Effect3" }, "Texts", new[] { "Value", "ApplyScaling", "ApplyInverseScaling" }) },
		{ TableKind.const_112, SsaFields(new[] { "ID", "Parent", "Comment", "IntegrityLevel" }, "Labels", new[] { "IsSelected", "Notes", "IsLocked" }) }
	};

	/// <summary>The form's fields, its 24 text fields between the general and the last tab's.</summary>
	private static string[] SsaFields(string[] general, string texts, string[] last)
	{
		List<string> fields = new List<string>(general);
		for (int i = 0; i < 24; i++)
			fields.Add(texts + i);
		fields.AddRange(last);
		return fields.ToArray();
	}

	/// <summary>Adds the Safety Assessment table's layout of its form's fields after "Default" and shows it.</summary>
	private void AddSafetyAssessmentLayout()
	{
		string[] fields;
		if (!ssaLayouts.TryGetValue(Kind, out fields))
			return;
		ReliabilityWorkbench.GridLayout layout = new ReliabilityWorkbench.GridLayout(Name, "Safety Assessment", fields.Length, true, "");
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
