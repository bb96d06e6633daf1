/*
 * Writes the current project's table data into an Access or SQL Server database, reshaping the
 * target schema first. ExportToDatabase2 reads the database catalog through ADOX to flag which
 * export tables and columns already exist, and collects database columns that the export
 * definition no longer names. It then opens a connection of the matching kind. For each export
 * table tied to a project table definition, it creates or empties the table, drops the stale
 * columns and adds the missing ones. Each record is then written either as an UPDATE on the key
 * column with an INSERT fallback, or as a plain INSERT. PrepareImport and PrepareExport reject XLS
 * files before passing to the spreadsheet routines.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace ReliabilityWorkbench
{

  public partial class ImportExportTemplate
  {
    /// <summary>
    /// Returns a list of warnings. It is empty both on success and when a required connection
    /// setting is blank, and holds only exceptionMessage when the catalog can't be opened. Errors
    /// raised by the ADO.NET calls are not caught here.
    /// </summary>
    private ArrayList ExportToDatabase2()
    {
      ArrayList warning = new ArrayList();

      // The project model supplies both the item counts used for progress and the values read for
      // every record.
      FaultTreeModel barManager = StartupManager.GetCurrentProject();

      // SQL Server needs both a server and a database name, and every other type needs
      // databaseName. A missing one ends the export with no warning added.
      if ((databaseType == DatabaseType.SQLSERVER) && (sqlServerName.Length == 0))
      {
        return warning;
      }

      if ((databaseType == DatabaseType.SQLSERVER) && (sqlDatabaseName.Length == 0))
      {
        return warning;
      }

      if ((databaseType != DatabaseType.SQLSERVER) && (databaseName.Length == 0))
      {
        return warning;
      }

      // These are parallel lists: entry k pairs a database table name with one of its columns that
      // the table's export definition does not name. The drop step later reads both lists at the
      // same index.
      ArrayList bodyTable            = new ArrayList();
      ArrayList bodyColumn           = new ArrayList();  

      // A null catalog means it could not be opened, and the message left in exceptionMessage
      // becomes the only warning.
      ADOX.Catalog   cat = GetADOXCatalog(true);
      if (cat == null)
      {
        warning.Add(exceptionMessage);
        return warning;
      }
      
      // Read once here and used by AddObjectOwner to qualify the table name in DELETE, ALTER,
      // UPDATE and INSERT statements. CREATE TABLE uses the bare name.
      DataTable tableSchema = GetTableSchema();

      // This first pass touches only the catalog and sets the exists flags on export tables and
      // columns. Names match case-insensitively under the current culture, so "Events" matches
      // "EVENTS".
      for (int tableIndex = 0; tableIndex < NoExportTables(); tableIndex++)
      {
        ExportTable exportTable = GetExportTable(tableIndex);
        // The flag is reset before searching so that a value from an earlier run can't survive.
        exportTable.exists = false;  

        for (int i = 0; i < cat.Tables.Count; i++)
        {
          String tableName = cat.Tables[i].Name;
          // FilterSystemTable decides by name and type which catalog tables to skip, and a skipped
          // table never counts as a match.
          if (FilterSystemTable(tableName, cat.Tables[i].Type))
          {
            continue;
          }

          if (String.Compare(tableName, exportTable.tableID, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
          {
            continue;
          }
          exportTable.exists = true;

          // Each export column the database table already has is flagged. Columns left false are
          // added later with ALTER TABLE ADD.
          for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
          {
            ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);

            exportColumn.exists = false;
            for (int column = 0; column < cat.Tables[i].Columns.Count; column++)
            {
              if (String.Compare(cat.Tables[i].Columns[column].Name, exportColumn.columnID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
              {
                exportColumn.exists = true;
              }
            }
          }

          // The reverse check queues every database column that no export column names, so it can
          // be dropped later.
          for (int column = 0; column < cat.Tables[i].Columns.Count; column++)
          {
            bool fieldFound = false;
            for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
            {
              ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);

              if (String.Compare(cat.Tables[i].Columns[column].Name, exportColumn.columnID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
              {
                fieldFound = true;
              }
            }

            if (!fieldFound)
            {
              String newTable = cat.Tables[i].Name;
              bodyTable.Add(newTable);

              String newColumn = cat.Tables[i].Columns[column].Name;
              bodyColumn.Add(newColumn);
            }
          }
        }

        // A table that is not in the database gets all its columns in CREATE TABLE, so none of
        // them is left flagged as missing.
        if (!exportTable.exists)
        {
          for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
          {
            ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);

            exportColumn.exists = true;
          }
        }
      }

      // The schema work is finished, so the catalog is closed before the ADO.NET connection is
      // opened.
      CloseADOXCatalog(cat);

      OleDbConnection accessConnection = null;
      SqlConnection   sqlConnection = null;

      // Only ACCESS and SQLSERVER open a connection, and every statement below is run only under
      // one of those two branches.
      if (databaseType == DatabaseType.ACCESS)
      {
        accessConnection = new OleDbConnection();
        accessConnection.ConnectionString = "Provider=" + GetProvider() + "; Data Source=" + databaseName;
        accessConnection.Open();
      }
      else if (databaseType == DatabaseType.SQLSERVER)
      {
        sqlConnection = new SqlConnection();
        // Windows authentication uses integrated security. Otherwise userName and password are
        // placed in the connection string.
        if (windowsAuthentication)
        {
          sqlConnection.ConnectionString = "Integrated Security=true;Data Source=" + sqlServerName + ";Database=" + sqlDatabaseName;
        }  
        else
        {
          sqlConnection.ConnectionString = "User Id=" + userName + ";Password=" + password + ";Data Source=" + sqlServerName + ";Database=" + sqlDatabaseName;
        }
        sqlConnection.Open();
      }

      StatusDisplay.SetStatus(Translator.Translate("Exporting"));

      // The progress maximum is the sum of CountItems over the export tables that have a project
      // table definition.
      int totalRows = 0;
      for (int tableIndex = 0; tableIndex < NoExportTables(); tableIndex++)
      {
        ExportTable exportTable = this.GetExportTable(tableIndex); 
        
        // FindTableByName links the export table ID to a project table definition. Export tables
        // without one are skipped here and in the write loop.
        TableDefinition importTableObject = ProjectDataManager.FindTableByName(exportTable.tableID);
        if (importTableObject != null)
        {
          totalRows += barManager.CountItems(importTableObject.objectType);
        }
      }

      ProgressIndicator.SetMaximum(totalRows);
      ProgressIndicator.ShowProgress();

      int actualRow = 0;
      ProgressIndicator.SetValue(0);  

      for (int tableIndex = 0; tableIndex < NoExportTables(); tableIndex++)
      {
        ExportTable exportTable = GetExportTable(tableIndex);

        TableDefinition importObject = ProjectDataManager.FindTableByName(exportTable.tableID);
        if (importObject != null)
        {
          // The filter is applied to the model before the record loop below calls CountItems and
          // reads values for this table kind.
          ReportDatabaseBuilder.ApplyTableFilter(barManager, importObject.tableKind);

          // For a new table, the CREATE TABLE lists only export columns that the definition knows,
          // and first controls where commas go. Two known columns A and B give "CREATE TABLE t (A
          // type, B type)".
          if (!exportTable.exists)
          {
            // Create a new table
            String sql = "";
            sql = "CREATE TABLE " + AddBracket(exportTable.tableID) + " (";

            bool first = true;
            for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
            {
              ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);

              AnalysisOptions importColumn = importObject.FindColumn(exportColumn.columnID);
              if (importColumn != null)
              {
                if (!first)
                {
                  sql += ", ";
                }

                sql += AddBracket(exportColumn.columnID) + " ";

                // This type mapping must stay in step with the ALTER TABLE ADD step and with the
                // value formatting below. Otherwise the literal written for a value won't fit its
                // column. Text, and Integer with RecalculateOnOpen or SampleSize > 0, become text
                // of importColumn.textType. Other Integer becomes INTEGER, Real with ApplyDefaults
                // uses DateKeyWord, other Real uses DoubleKeyWord, and Boolean uses
                // BooleanKeyWord.
                bool  textField = false;
                if (importColumn.dataType == TableDefinition.ColumnDataType.Text)
                {
                  // Text
                  textField = true;
                }
                if (importColumn.dataType == TableDefinition.ColumnDataType.Integer)
                {
                  if (importColumn.RecalculateOnOpen || (importColumn.SampleSize > 0))
                  {
                    textField = true;
                  }
                }

                if (textField)
                {
                  sql += GetTextColumnType(importColumn.textType);
                }
                else if (importColumn.dataType == TableDefinition.ColumnDataType.Integer)
                {
                  sql += "INTEGER";
                }
                else if ((importColumn.dataType == TableDefinition.ColumnDataType.Real) && (importColumn.ApplyDefaults))
                {
                  sql += DateKeyWord();
                }
                else if ((importColumn.dataType == TableDefinition.ColumnDataType.Real) && (!importColumn.ApplyDefaults))
                {
                  sql += DoubleKeyWord();
                }
                else if (importColumn.dataType == TableDefinition.ColumnDataType.Boolean)
                {
                  sql += BooleanKeyWord();
                }

                // An EnableRepair column is the key. It is declared as the primary key here and
                // later selects rows in the UPDATE's WHERE clause.
                if (importColumn.EnableRepair)
                {
                  sql += " NOT NULL PRIMARY KEY";
                }

                first = false;
              }
            }

            sql += ")";

            // The statement runs on whichever connection was opened for the database type.
            if (databaseType == DatabaseType.ACCESS)
            {
              OleDbCommand command = new OleDbCommand(sql, accessConnection);
              command.ExecuteNonQuery();
            }
            else if (databaseType == DatabaseType.SQLSERVER)
            {
              SqlCommand command = new SqlCommand(sql, sqlConnection);
              command.ExecuteNonQuery();
            }
          }

          // Delete all rows
          if (exportTable.exists)
          {
            // Existing rows are removed so each export replaces the table's contents. As a result,
            // the UPDATEs below can only meet rows inserted earlier in this same run.
            String sql = "DELETE FROM " + AddBracket(AddObjectOwner(exportTable.tableID, tableSchema));

            if (databaseType == DatabaseType.ACCESS)
            {
              OleDbCommand command = new OleDbCommand(sql, accessConnection);
              command.ExecuteNonQuery();
            }
            else if (databaseType == DatabaseType.SQLSERVER)
            {
              SqlCommand command = new SqlCommand(sql, sqlConnection);
              command.ExecuteNonQuery();
            }
          }

          // Delete removed fields
          if (exportTable.exists)
          {
            // This walks the parallel lists, keeps entries whose table matches this export table
            // case-insensitively, and drops each listed column.
            for (int record = 0; record < bodyColumn.Count; record++)
            {
              String recordTable = (String)bodyTable[record];
              String recordColumn = (String)bodyColumn[record];

              if (String.Compare(recordTable, exportTable.tableID, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
              {
                continue;
              }

              String sql = "ALTER TABLE " + AddBracket(AddObjectOwner(exportTable.tableID, tableSchema)) + " DROP COLUMN " + AddBracket(recordColumn);

              if (databaseType == DatabaseType.ACCESS)
              {
                OleDbCommand command = new OleDbCommand(sql, accessConnection);
                command.ExecuteNonQuery();
              }
              else if (databaseType == DatabaseType.SQLSERVER)
              {
                SqlCommand command = new SqlCommand(sql, sqlConnection);
                command.ExecuteNonQuery();
              }
            }
          }

          // Create new fields
          if (exportTable.exists)
          {
            // Columns flagged missing in the first pass are added, but only if the table
            // definition knows them. The same type mapping as CREATE TABLE is used.
            for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
            {
              ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);

              AnalysisOptions importColumn = importObject.FindColumn(exportColumn.columnID);
              if ((importColumn != null) && (!exportColumn.exists))
              {
                String sql = "";
                sql = "ALTER TABLE " + AddBracket(AddObjectOwner(exportTable.tableID, tableSchema)) + " ADD " + AddBracket(exportColumn.columnID) + " ";

                bool textField = false;
                if (importColumn.dataType == TableDefinition.ColumnDataType.Text)
                {
                  textField = true;
                }
                if (importColumn.dataType == TableDefinition.ColumnDataType.Integer)
                {
                  if (importColumn.RecalculateOnOpen || (importColumn.SampleSize > 0))
                  {
                    textField = true;
                  }
                }

                if (textField)
                {
                  sql += GetTextColumnType(importColumn.textType);
                }
                else if (importColumn.dataType == TableDefinition.ColumnDataType.Integer)
                {
                  sql += "INTEGER";
                }
                else if ((importColumn.dataType == TableDefinition.ColumnDataType.Real) && (importColumn.ApplyDefaults))
                {
                  sql += DateKeyWord();
                }
                else if ((importColumn.dataType == TableDefinition.ColumnDataType.Real) && (!importColumn.ApplyDefaults))
                {
                  sql += DoubleKeyWord();
                }
                else if (importColumn.dataType == TableDefinition.ColumnDataType.Boolean)
                {
                  sql += BooleanKeyWord();
                }

                if (importColumn.EnableRepair)
                {
                  sql += " NOT NULL PRIMARY KEY";
                }

                if (databaseType == DatabaseType.ACCESS)
                {
                  OleDbCommand command = new OleDbCommand(sql, accessConnection);
                  command.ExecuteNonQuery();
                }
                else if (databaseType == DatabaseType.SQLSERVER)
                {
                  SqlCommand command = new SqlCommand(sql, sqlConnection);
                  command.ExecuteNonQuery();
                }
              }
            }
          }

          // The key is used for selecting the correct row
          String keyColumn = "";
          // If several export columns are EnableRepair, the last one in export order becomes the
          // key. With none, keyColumn stays empty and records are written by plain INSERT.
          for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
          {
            ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);

            AnalysisOptions importColumn = importObject.FindColumn(exportColumn.columnID);
            if ((importColumn != null) && (importColumn.EnableRepair))
            {
              keyColumn = exportColumn.columnID;
            }
          }

          // One record is written for each (item, sub-item, entry) triple. Sub-item and entry
          // counts come from the table definition for item j.
          for (int j = 0; j < barManager.CountItems(importObject.objectType); j++)
          {
            int numberOfComponents = importObject.GetSubItemCount(barManager, j);
            for (int componentIndex = 0; componentIndex < numberOfComponents; componentIndex++)
            {
              int numberOfRecords = importObject.GetEntryCount(barManager, j, componentIndex);
              for (int recordIndex = 0; recordIndex < numberOfRecords; recordIndex++)
              {
                // Three statements grow side by side: the UPDATE SET list, the INSERT column list
                // sqlInsert1 and the INSERT value list sqlInsert2. Each fragment in the INSERT
                // lists starts with ", ", which is later either kept after the key or cut off.
                String sql = "UPDATE " + AddBracket(AddObjectOwner(exportTable.tableID, tableSchema)) + " SET ";
                String sqlInsert = "INSERT INTO " + AddBracket(AddObjectOwner(exportTable.tableID, tableSchema)) + " ";
                String sqlInsert1 = "";
                String sqlInsert2 = "";
                String keyValue = "";

                bool   first = true;
                bool   skipRecord = false;
                for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
                {
                  ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);
                  int importColumnIndex = importObject.IndexOfColumn(exportColumn.columnID);
                  // An export column that the table definition lacks adds nothing to any
                  // statement.
                  if (importColumnIndex == -1)
                  {
                    continue;
                  }

                  AnalysisOptions importColumn = importObject.GetColumn(importColumnIndex);

                  // ApplyFilter gets the value using the column's multiplier and filter settings.
                  // A null result drops the whole record: no statement is built, but progress
                  // still advances.
                  PropertyValue columnItem = ApplyFilter(barManager, j, componentIndex, recordIndex, importObject, importColumnIndex, exportColumn.multiplier, exportColumn.filterOperation, exportColumn.filterValue);
                  if (columnItem == null)
                  {
                    skipRecord = true;
                    break;
                  }

                  // The key column never enters the SET list. first turns false at the first
                  // non-key column, so commas go only between non-key assignments.
                  if (!first && !importColumn.EnableRepair)
                  {
                    sql += ", ";
                  }
                  else if (!importColumn.EnableRepair)
                  {
                    first = false;
                  }

                  if (!importColumn.EnableRepair)
                  {
                    sql += AddBracket(exportColumn.columnID) + " = ";
                    sqlInsert1 += ", " + AddBracket(exportColumn.columnID);
                  }

                  // The key's label is held aside for the WHERE clause and as the first INSERT
                  // value.
                  if (importColumn.EnableRepair)
                  {
                    keyValue = columnItem.Label;
                  }
                  else if (importColumn.dataType == TableDefinition.ColumnDataType.Text)
                  {
                    // Text
                    if (columnItem.Label.Length > 0)
                    {
                      // An empty text label becomes NULL in the UPDATE, while the INSERT value
                      // list gets the quoted empty label.
                      sql += AddSingleQuote(columnItem.Label);
                    }
                    else
                    {
                      sql += "NULL";
                    }

                    sqlInsert2 += ", " + AddSingleQuote(columnItem.Label);
                  }
                  else if (importColumn.dataType == TableDefinition.ColumnDataType.Integer)
                  {
                    // Integer
                    if (((importColumn.RecalculateOnOpen) || (importColumn.SampleSize > 0)) && (columnItem.Label.Length > 0))
                    {
                      // Integers stored as text, because of RecalculateOnOpen or SampleSize > 0,
                      // use the quoted label, or NULL when it is empty. Other integers use Number.
                      sql += AddSingleQuote(columnItem.Label);
                    }
                    else if (((importColumn.RecalculateOnOpen) || (importColumn.SampleSize > 0)) && (columnItem.Label.Length == 0))
                    {
                      sql += "NULL";
                    }
                    else
                    {
                      sql += columnItem.Number.ToString();
                    }

                    if (((importColumn.RecalculateOnOpen) || (importColumn.SampleSize > 0)) && (columnItem.Label.Length > 0))
                    {
                      sqlInsert2 += ", " + AddSingleQuote(columnItem.Label);
                    }
                    else if (((importColumn.RecalculateOnOpen) || (importColumn.SampleSize > 0)) && (columnItem.Label.Length == 0))
                    {
                      sqlInsert2 += ", NULL";
                    }
                    else
                    {
                      sqlInsert2 += ", " + columnItem.Number.ToString();
                    }
                  }
                  else if ((importColumn.dataType == TableDefinition.ColumnDataType.Real) && (importColumn.ApplyDefaults))
                  {
                    // Date
                    sql += AddSingleQuote(ValueConverter.FormatDateTime(columnItem.Amount, true));
                    // Dates are written as the quoted result of ValueConverter.FormatDateTime on
                    // Amount.
                    sqlInsert2 += ", " + AddSingleQuote(ValueConverter.FormatDateTime(columnItem.Amount, true));
                  }
                  else if ((importColumn.dataType == TableDefinition.ColumnDataType.Real) && (!importColumn.ApplyDefaults))
                  {
                    // double
                    sql += columnItem.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // Invariant culture keeps the decimal point fixed whatever the locale, so 0.5
                    // is written "0.5" and never "0,5".
                    sqlInsert2 += ", " + columnItem.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                  }
                  else if (importColumn.dataType == TableDefinition.ColumnDataType.Boolean)
                  {
                    // Boolean
                    sql += BooleanValue(columnItem.IsActive);
                    // Booleans are written through BooleanValue of IsActive, in both the UPDATE
                    // and the INSERT.
                    sqlInsert2 += ", " + BooleanValue(columnItem.IsActive);
                  }
                }

                if (!skipRecord)
                {
                  // The WHERE clause is always appended, but the UPDATE runs only when a key
                  // column exists.
                  sql += " WHERE " + AddBracket(keyColumn) + " = " + AddSingleQuote(keyValue);

                  int rows = 0;

                  if (keyColumn.Length > 0)
                  {
                    if (databaseType == DatabaseType.ACCESS)
                    {
                      OleDbCommand command = new OleDbCommand(sql, accessConnection);
                      rows = command.ExecuteNonQuery();
                    }
                    else if (databaseType == DatabaseType.SQLSERVER)
                    {
                      SqlCommand command = new SqlCommand(sql, sqlConnection);
                      rows = command.ExecuteNonQuery();
                    }

                    // If no row was updated, the record is inserted. Since the table was emptied
                    // or just created, an UPDATE hits only a row inserted earlier in this run with
                    // the same key. Keys A, B, A give INSERT A, INSERT B, then UPDATE A, with the
                    // second A's values.
                    if (rows == 0)
                    {
                      // try add new record to the table
                      sqlInsert += "(" + AddBracket(keyColumn) + " " + sqlInsert1 + ") VALUES (" + AddSingleQuote(keyValue) + sqlInsert2 + ")";

                      if (databaseType == DatabaseType.ACCESS)
                      {
                        OleDbCommand command = new OleDbCommand(sqlInsert, accessConnection);
                        rows = command.ExecuteNonQuery();
                      }
                      else if (databaseType == DatabaseType.SQLSERVER)
                      {
                        SqlCommand command = new SqlCommand(sqlInsert, sqlConnection);
                        rows = command.ExecuteNonQuery();
                      }
                    }
                  }
                  else
                  {
                    // Length > 2 means at least one column fragment follows the leading ", ", and
                    // Substring(2) removes that separator, turning ", a, b" into "a, b". A record
                    // with no exported columns is not written.
                    if ((sqlInsert1.Length > 2) && (sqlInsert2.Length > 2))
                    {
                      // try add new record to the table
                      sqlInsert += "(" + sqlInsert1.Substring(2) + ") VALUES (" + sqlInsert2.Substring(2) + ")";

                      if (databaseType == DatabaseType.ACCESS)
                      {
                        OleDbCommand command = new OleDbCommand(sqlInsert, accessConnection);
                        rows = command.ExecuteNonQuery();
                      }
                      else if (databaseType == DatabaseType.SQLSERVER)
                      {
                        SqlCommand command = new SqlCommand(sqlInsert, sqlConnection);
                        rows = command.ExecuteNonQuery();
                      }
                    }
                  }
                }

                // Progress advances once per record, whether it was written or skipped.
                actualRow++;
                ProgressIndicator.SetValue(actualRow);
              }
            }
          }
        }
      }

      // The status is cleared, the progress display hidden and the connection opened above closed,
      // before returning the warnings.
      StatusDisplay.SetStatus("");
      ProgressIndicator.HideProgress();

      if (databaseType == DatabaseType.ACCESS)
      {
        accessConnection.Close();
      }
      else if (databaseType == DatabaseType.SQLSERVER)
      {
        sqlConnection.Close();
      }


      return warning;
    }

    /// <summary>
    /// XLS files are refused with a translated message. Any other file is handed to ExportToExcel.
    /// </summary>
    private void  PrepareImport()
    {
      if (IsXLS())
      {
        throw new Exception(Translator.Translate("XLS spreadsheets not supported"));
      }

      ExportToExcel();
    }

    /// <summary>
    /// XLS files are refused with a translated message. Any other file is handed to
    /// ImportFromExcel.
    /// </summary>
    private void  PrepareExport()
    {
      if (IsXLS())
      {
        throw new Exception(Translator.Translate("XLS spreadsheets not supported"));
      }

      ImportFromExcel();
    }
  }
}
