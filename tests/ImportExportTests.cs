/*
 * Round-trips gates and primary events through an Access file, a SQL Server database and CSV text
 * files. The test captures every cell of both tables and exports all their columns with the same
 * template settings. It then imports them into a new project, matching each column to its
 * namesake, and compares the captured rows. Export and import must each return an empty result.
 * Rows serves for both captures, so any cell that is lost or changed fails the comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ReliabilityWorkbench;
using Xunit;

public class ImportExportTests
{
	private static readonly string[] tables = { "Gates", "PrimaryEvents" };

	// As ImportExportForm runs it (RunExport, then RunImport into a new project), without the form:
	// every column of the tables exported ("Export no match" makes the database's tables), then
	// imported with each column matched to its namesake. A text file holds one table.
	[Theory]
	[InlineData(ImportExportTemplate.DatabaseType.ACCESS, ".accdb")]
	[InlineData(ImportExportTemplate.DatabaseType.SQLSERVER, "")]
	[InlineData(ImportExportTemplate.DatabaseType.TEXTFILECSV, ".csv")]
	public void Gates_and_events_exported_import_into_a_new_project_with_the_same_rows(ImportExportTemplate.DatabaseType type, string extension)
	{
		FaultTreeModel model = Workbench.NewProject();
		int e1 = model.AddMemory("Pump fails");
		model.GetMemory(e1).Description = "Main pump";
		// The comma in this name has to survive the CSV round trip.
		int e2 = model.AddMemory("Valve, stuck");
		int g = model.AddGate("TOP");
		model.GetGate(g).Logic = LogicGate.LogicType.And;
		model.GetGate(g).Description = "Loss of flow";
		List<string> before = Rows(model);

		bool text = type == ImportExportTemplate.DatabaseType.TEXTFILECSV;
		// A text file holds one table, so CSV uses two files with one table each, while a database
		// target uses one file holding both tables.
		string[][] files = text ? new[] { new[] { tables[0] }, new[] { tables[1] } } : new[] { tables };
		// The empty .mdf sits under the folder named for server "t1" and is named for database
		// "impex", the same values that Target writes into every template.
		string server = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SqlServer", "t1", "impex.mdf");
		Directory.CreateDirectory(Path.GetDirectoryName(server));
		File.WriteAllBytes(server, new byte[0]); // an empty database on the server
		for (int f = 0; f < files.Length; f++)
		{
			string file = Path.Combine(Path.GetTempPath(), "t1-impex" + f + extension);
			// Deleting first keeps a file from an earlier run from being read back.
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
			// The path is rebuilt the same way as in the export loop, so each import reads the
			// file its export wrote.
			string file = Path.Combine(Path.GetTempPath(), "t1-impex" + f + extension);
			ImportExportTemplate import = Target(ImportExportTemplate.ImportExportMode.IMPORT, type, file);
			foreach (string table in files[f])
			{
				// A text file's one table is named by its path.
				TableMatch match = import.GetTableMatch(import.AddTableMatch(text ? file : table, table));
				TableDefinition definition = ProjectDataManager.FindTableByName(table);
				for (int c = 0; c < definition.ColumnCount; c++)
				{
					match.AddColumnMatch(definition.GetColumn(c).Name, definition.GetColumn(c).Name);
				}
			}
			Assert.Empty(import.Import());
		}
		// The project is fresh, so the compared rows can only have come from the imported data.
		Assert.Equal(before, Rows(loaded));
	}

	/// <summary>
	/// Fills in the settings for every database type. The file name is used for Access and CSV, and
	/// the server and database names for SQL Server. Column names go in the first row, so imports
	/// can match on them.
	/// </summary>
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
		// Each row starts with its table name, followed by every column's label, number, amount
		// and active flag, so any field that differs makes the lists unequal.
		List<string> rows = new List<string>();
		foreach (string table in tables)
		{
			TableDefinition definition = ProjectDataManager.FindTableByName(table);
			// Rows are counted by the table's object type in the given model, so an empty project
			// yields no rows for that table.
			for (int i = 0; i < model.CountItems(definition.objectType); i++)
			{
				string row = table;
				for (int c = 0; c < definition.ColumnCount; c++)
				{
					PropertyValue v = definition.GetCellValue(model, i, 0, 0, c);
					row += " | " + v.Label + ";" + v.Number + ";" + v.Amount + ";" + v.IsActive;
				}
				rows.Add(row);
			}
		}
		return rows;
	}
}
