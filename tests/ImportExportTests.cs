using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using ReliabilityWorkbench;
using Xunit;

public class ImportExportTests
{
	// In the order a text file at a time is imported: models before the events linked to them,
	// events and gates before the gate inputs naming them; then the project's one-row tables of
	// the results forms' selections (none shown: no gate named), as every table's export has them.
	private static readonly string[] tables = { "FailureModels", "PrimaryEvents", "Gates", "GateInputs", "RBDFTETProjectOptions", "RBDFTETProjectResults" };

	// As ImportExportForm runs it (RunExport, then RunImport into a new project), without the form:
	// every column of the tables exported ("Export no match" makes the database's tables and the
	// workbook's sheets), then imported with each column matched to its namesake. A text file holds
	// one table and is named as the export names it (name_Table.csv). The failure models hold a
	// Tag (one column), real numbers and the events' links.
	[Theory]
	[InlineData(ImportExportTemplate.DatabaseType.XML, ".xml")]
	[InlineData(ImportExportTemplate.DatabaseType.ACCESS, ".accdb")]
	[InlineData(ImportExportTemplate.DatabaseType.SQLSERVER, "")]
	[InlineData(ImportExportTemplate.DatabaseType.EXCEL, ".xlsx")]
	[InlineData(ImportExportTemplate.DatabaseType.TEXTFILECSV, ".csv")]
	public void A_fault_tree_exported_imports_into_a_new_project_with_the_same_rows(ImportExportTemplate.DatabaseType type, string extension)
	{
		FaultTreeModel model = Workbench.NewProject();
		int e1 = Workbench.AddEvent(model, "Pump fails", 0.01);
		model.GetPrimaryEvent(e1).Description = "Main pump";
		model.GetFailureModel(0).Tag = "P-1";
		int e2 = Workbench.AddEvent(model, "Valve, stuck", 0.02);
		int g = model.AddGate("TOP");
		model.GetGate(g).Logic = LogicGate.LogicType.And;
		model.GetGate(g).Description = "Loss of flow";
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, e1);
		model.GetGate(g).AddEntry(LogicGate.EntryKind.PrimaryEvent, e2);
		model.RebuildLinkLabels(); // the models' user lists, as the import leaves them
		List<string> before = Rows(model);

		bool text = type == ImportExportTemplate.DatabaseType.TEXTFILECSV;
		string[][] files = text ? Array.ConvertAll(tables, t => new[] { t }) : new[] { tables };
		string server = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SqlServer", "t1", "impex.mdf");
		Directory.CreateDirectory(Path.GetDirectoryName(server));
		File.WriteAllBytes(server, new byte[0]); // an empty database on the server
		for (int f = 0; f < files.Length; f++)
		{
			string file = Path.Combine(Path.GetTempPath(), "t1-impex_" + files[f][0] + extension);
			File.Delete(file);
			ImportExportTemplate export = Target(ImportExportTemplate.ImportExportMode.EXPORT, type, file);
			export.exportNoMatch = true;
			foreach (string table in files[f])
			{
				ExportTable exportTable = export.GetExportTable(export.AddExportTable(table));
				TableDefinition definition = ProjectDataManager.FindTableByName(table);
				for (int c = 0; c < definition.ColumnCount; c++)
				{
					exportTable.AddExportColumn(definition.GetColumn(c).Name);
				}
			}
			Assert.Empty(export.Export());
		}

		FaultTreeModel loaded = Workbench.NewProject();
		for (int f = 0; f < files.Length; f++)
		{
			string file = Path.Combine(Path.GetTempPath(), "t1-impex_" + files[f][0] + extension);
			ImportExportTemplate import = Target(ImportExportTemplate.ImportExportMode.IMPORT, type, file);
			foreach (string table in files[f])
			{
				TableMatch match = import.GetTableMatch(import.AddTableMatch(table, table));
				TableDefinition definition = ProjectDataManager.FindTableByName(table);
				for (int c = 0; c < definition.ColumnCount; c++)
				{
					match.AddColumnMatch(definition.GetColumn(c).Name, definition.GetColumn(c).Name);
				}
			}
			Assert.Empty(import.Import());
		}
		Assert.Equal(before, Rows(loaded));
	}

	// The same export and import on a machine whose culture writes a decimal comma (0,01): the real
	// numbers reach the database as numbers, and a text file keeps each one in its own field.
	[Theory]
	[InlineData(ImportExportTemplate.DatabaseType.SQLSERVER, "")]
	[InlineData(ImportExportTemplate.DatabaseType.TEXTFILECSV, ".csv")]
	public void A_fault_tree_exported_under_a_decimal_comma_imports_with_the_same_rows(ImportExportTemplate.DatabaseType type, string extension)
	{
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			A_fault_tree_exported_imports_into_a_new_project_with_the_same_rows(type, extension);
		}
		finally
		{
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	// A fixed-width text file, its columns split at position 8: the last field keeps its last
	// character, in the header (the column's name) as in the rows.
	[Fact]
	public void A_fixed_width_file_imports_its_last_column_whole()
	{
		FaultTreeModel loaded = Workbench.NewProject();
		string file = Path.Combine(Path.GetTempPath(), "t1-fixed_Gates.txt");
		File.WriteAllLines(file, new[] { "ID      Description", "TOP     Loss of flow" });
		ImportExportTemplate import = Target(ImportExportTemplate.ImportExportMode.IMPORT, ImportExportTemplate.DatabaseType.TEXTFILEFIXED, file);
		import.AddFixedColumnPosition(8);
		TableMatch match = import.GetTableMatch(import.AddTableMatch("Gates", "Gates"));
		match.AddColumnMatch("ID", "ID");
		match.AddColumnMatch("Description", "Description");
		Assert.Empty(import.Import());
		File.Delete(file);
		Assert.Equal("Loss of flow", loaded.GetGate(0).Description);
	}

	// The events alone, without the failure models they link to: the validation after the import
	// reads each event's link to a model that is not there, and finds no object (no label).
	[Fact]
	public void Events_imported_without_their_failure_models_keep_a_link_to_no_model()
	{
		FaultTreeModel model = Workbench.NewProject();
		Workbench.AddEvent(model, "Pump fails", 0.01);
		string file = Path.Combine(Path.GetTempPath(), "t1-events.xml");
		ImportExportTemplate export = Target(ImportExportTemplate.ImportExportMode.EXPORT, ImportExportTemplate.DatabaseType.XML, file);
		ExportTable events = export.GetExportTable(export.AddExportTable("PrimaryEvents"));
		events.AddExportColumn("ID");
		events.AddExportColumn("LinkMode");
		events.AddExportColumn("ParentIndex");
		Assert.Empty(export.Export());

		FaultTreeModel loaded = Workbench.NewProject();
		Assert.Empty(Target(ImportExportTemplate.ImportExportMode.IMPORT, ImportExportTemplate.DatabaseType.XML, file).Import());
		TableDefinition table = ProjectDataManager.FindTableByName("PrimaryEvents");
		Assert.Equal("", table.GetCellValue(loaded, 0, 0, 0, table.GetColumnIndex("FailureModel")).Label);
	}

	private static ImportExportTemplate Target(ImportExportTemplate.ImportExportMode mode, ImportExportTemplate.DatabaseType type, string file)
	{
		ImportExportTemplate template = new ImportExportTemplate(mode);
		template.databaseType = type;
		template.databaseName = file;
		template.sqlServerName = "t1";
		template.sqlDatabaseName = "impex";
		template.columnNamesInFirstRow = true;
		return template;
	}

	/// <summary>Every cell of the tables' rows, as text.</summary>
	private static List<string> Rows(FaultTreeModel model)
	{
		List<string> rows = new List<string>();
		foreach (string table in tables)
		{
			TableDefinition definition = ProjectDataManager.FindTableByName(table);
			for (int i = 0; i < model.CountItems(definition.objectType); i++)
			{
				for (int g = 0; g < definition.GetGroupCount(model, i); g++)
				{
					string row = table;
					for (int c = 0; c < definition.ColumnCount; c++)
					{
						PropertyValue v = definition.GetCellValue(model, i, g, 0, c);
						row += " | " + definition.GetColumnName(c) + "=" + v.Label + ";" + v.Number + ";" + v.Amount + ";" + v.IsActive;
					}
					rows.Add(row);
				}
			}
		}
		return rows;
	}
}
