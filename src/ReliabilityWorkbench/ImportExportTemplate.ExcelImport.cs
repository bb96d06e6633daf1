/*
 * Reads an .xlsx workbook into an in-memory schema of sheets, columns, rows and guessed column
 * types, then copies that data into a DataSet and finally writes it into the model.
 * GetExcelSchemaBase parses each sheet with the OpenXML SDK and caches the result in the
 * excelSchema field, keyed by databaseName. PopulateDataSetFromExcelFile rebuilds that schema and,
 * for each table match, builds a typed DataTable whose columns follow the application table
 * definition. UpdateApplicationTables then walks the DataSet in project table order, resolves keys
 * for each row and writes every mapped cell through TableDefinition.SetValue, returning the error
 * messages it gathered instead of throwing.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using DocumentFormat.OpenXml.Office2010.ExcelAc;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ProjectLibrary;

namespace ReliabilityWorkbench
{
    public partial class ImportExportTemplate
    {
        /// <summary>
        /// Builds or reuses the schema for the workbook named by databaseName. It returns null when
        /// there is no name, the file does not exist, or opening or parsing fails; in the last two
        /// cases the exception text is stored in exceptionMessage. With repopulate false, a cached
        /// schema for the same file name (compared case-insensitively) is returned without
        /// reopening the file.
        /// </summary>
        public ExcelSchema GetExcelSchemaBase( bool repopulate )
        {
            // Called before databaseName is read, so every check below uses the value current at
            // that point.
            StartupManager.GetCurrentProject();
            if (databaseName.Length == 0) return null;
            if (!repopulate && databaseName.Length > 0 && excelSchema != null && ValueConverter.CompareIgnoreCase(databaseName, excelSchema.databaseName) == 0)
            {
                return excelSchema;
            }
            FileInfo fileInfo = new FileInfo(databaseName);
            if (!fileInfo.Exists) return null;
            SpreadsheetDocument spreadsheetDocument = null;
            WorkbookPart workbookPart = null;
            try
            {
                // Opens the package read-only (the false argument); the document must be closed on
                // every exit path, which the two catch blocks and the final Close handle.
                spreadsheetDocument = SpreadsheetDocument.Open(databaseName, false);
                workbookPart = spreadsheetDocument.WorkbookPart;
            }
            catch (Exception ex)
            {
                if (spreadsheetDocument != null)
                {
                    spreadsheetDocument.Close();
                }
                exceptionMessage = ex.Message;
                return (null);
            }
            try
            {
                // The cached field is replaced before parsing, so each call with repopulate true
                // starts from an empty table list.
                excelSchema = new ExcelSchema();
                excelSchema.databaseName = databaseName;

                IEnumerable<Sheet> workbookSheets = workbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>();

                // select * from xl/sharedStrings.xml
                IEnumerable<SharedStringTablePart> sharedStringtablePart = workbookPart.GetPartsOfType<SharedStringTablePart>();
                SharedStringTablePart tablePart = null;
                // First throws when the workbook has no shared string part. That is caught here
                // and leaves tablePart null, so shared-string cells later keep their raw index
                // text.
                try
                {
                    tablePart = sharedStringtablePart.First();
                }
                catch(Exception)
                {
                    tablePart = null;
                }
                // Every sheet in the workbook becomes one ExcelSchemaTable, named after the sheet
                // tab, including sheets without SheetData.
                foreach (Sheet sheet in workbookSheets)
                {
                    string wsrid = sheet.Id;
                    WorksheetPart wsPart = (WorksheetPart)workbookPart.GetPartById(wsrid);
                    Worksheet ws = wsPart.Worksheet;
                    ExcelSchemaTable table = new ExcelSchemaTable(sheet.Name);
                    excelSchema.tables.Add(table);
                    SheetData sheetData = ws.GetFirstChild<SheetData>();
                    if (sheetData != null)
                    {
                        int rowCount = 0;
                        int maxNoColumns = 0;
                        // rowCount counts physical Row elements rather than the row numbers in the
                        // sheet, so the first Row present is treated as the header even if it is
                        // not sheet row 1.
                        foreach (Row r in sheetData.Elements<Row>())
                        {
                            int colCount = 0;
                            ExcelSchemaRow row = new ExcelSchemaRow();
                            // When the first row holds the column names, it adds no data row; any
                            // other row is appended before its cells are read, so rows with no
                            // cells still appear as rows without values.
                            if (!columnNamesInFirstRow || rowCount > 0)
                            {
                                table.rows.Add(row);
                            }
                            foreach (Cell c in r.Elements<Cell>())
                            {
                                // The column position comes from the cell reference, such as "C5".
                                // When that cannot be read (-1), the cell's ordinal position in
                                // the row is used instead.
                                int colIndex = ExcelGetColumnIndex(c.CellReference);
                                if (colIndex == -1) colIndex = colCount;
                                // Header row: each cell supplies a column name. Columns skipped by
                                // the sparse XML get an empty name first, so the column list index
                                // keeps matching the spreadsheet column. For example, headers in A
                                // and C give names at indices 0 and 2, with "" at 1.
                                if (columnNamesInFirstRow && rowCount == 0)
                                {
                                    for (int i = table.columns.Count; i < colIndex; i++)
                                    {
                                        table.columns.Add(new ExcelSchemaColumn(""));
                                    }
                                    if (c.CellValue != null && c.CellValue.InnerText != null)
                                    {
                                        string text = c.CellValue.InnerText;
                                        // For a shared string, the stored text is an index into
                                        // the table and is swapped for that entry's text.
                                        // InnerText joins all descendant text, phonetic runs
                                        // included, so with importRemovePhonetics set only the
                                        // first child's text is kept.
                                        if (c.DataType != null && c.DataType == CellValues.SharedString && tablePart != null)
                                        {
                                            text = tablePart.SharedStringTable.ElementAt(int.Parse(c.CellValue.InnerText)).InnerText;
                                            if (StartupSettings.Settings.importRemovePhonetics && tablePart.SharedStringTable.ElementAt(int.Parse(c.CellValue.InnerText)).FirstChild != null)
                                            {
                                                text = tablePart.SharedStringTable.ElementAt(int.Parse(c.CellValue.InnerText)).FirstChild.InnerText;
                                            }
                                        }
                                        else
                                        {
                                            if (StartupSettings.Settings.importRemovePhonetics && c.CellValue.FirstChild != null)
                                            {
                                                text = c.CellValue.FirstChild.InnerText;
                                            }
                                        }

                                        table.columns.Add(new ExcelSchemaColumn(text));
                                    }
                                    else
                                    {
                                        table.columns.Add(new ExcelSchemaColumn(""));
                                    }
                                }
                                else
                                {
                                    // Without a header row, the first data row alone decides how
                                    // many columns exist. It creates columns up to and including
                                    // this cell, named by ExcelGetColumnName from their position,
                                    // and later rows add no further columns.
                                    if (!columnNamesInFirstRow && rowCount == 0)
                                    {
                                        for (int i = table.columns.Count; i <= colIndex; i++)
                                        {
                                            table.columns.Add(new ExcelSchemaColumn(ExcelGetColumnName(i)));
                                        }
                                    }
                                    // Empty cells are left out of the XML, so the gap before this
                                    // cell is padded with "" values. For example, a row holding A
                                    // and D gets "" at indices 1 and 2 before D's value at index
                                    // 3.
                                    for (int i = row.values.Count; i < colIndex; i++)
                                    {
                                        row.values.Add("");
                                    }

                                    if (c.CellValue != null && c.CellValue.InnerText != null)
                                    {
                                        string text = c.CellValue.InnerText;
                                        if (c.DataType != null && c.DataType == CellValues.SharedString && tablePart != null)
                                        {
                                            text = tablePart.SharedStringTable.ElementAt(int.Parse(c.CellValue.InnerText)).InnerText;
                                            if (StartupSettings.Settings.importRemovePhonetics && tablePart.SharedStringTable.ElementAt(int.Parse(c.CellValue.InnerText)).FirstChild != null)
                                            {
                                                text = tablePart.SharedStringTable.ElementAt(int.Parse(c.CellValue.InnerText)).FirstChild.InnerText;
                                            }
                                        }
                                        else
                                        {
                                            if (StartupSettings.Settings.importRemovePhonetics && c.CellValue.FirstChild != null)
                                            {
                                                text = c.CellValue.FirstChild.InnerText;
                                            }
                                        }
                                        row.values.Add(text);
                                        // Values past the known column count are kept in the row,
                                        // but they play no part in type inference.
                                        if (row.values.Count <= table.columns.Count)
                                        {
                                            ExcelSchemaColumn column = table.columns[row.values.Count - 1];
                                            ColumnTypeData columnTypeData = ColumnTypeFromExcelCell(tablePart, c);
                                            // Type inference widens across rows. The first typed
                                            // value sets the column type, a non-date Number
                                            // replaces Integer, and any Text replaces whatever was
                                            // there. For example, cells 3, 4.5 and "n/a" move the
                                            // column from Integer to Number to Text.
                                            if(column.type.DataType == TableDefinition.ColumnDataType.Unknown)
                                            {
                                                column.type = columnTypeData;
                                            }
                                            else if (column.type.DataType == TableDefinition.ColumnDataType.Integer && columnTypeData.DataType == TableDefinition.ColumnDataType.Number && !columnTypeData.isDate)
                                            {
                                                column.type = columnTypeData;
                                            }
                                            else if (columnTypeData.DataType == TableDefinition.ColumnDataType.Text)
                                            {
                                                column.type = columnTypeData;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        row.values.Add("");
                                    }
                                }
                                // colCount counts only the cells present in the row, so it is the
                                // fallback position used when a cell reference cannot be read.
                                colCount++;
                            }
                            rowCount++;
                            if (colCount > maxNoColumns) maxNoColumns = colCount;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parsing failure closes the document and reports null. The caller sees only
                // the stored message.
                if (spreadsheetDocument != null)
                {
                    spreadsheetDocument.Close();
                }
                exceptionMessage = ex.Message;
                return (null);
            }
            spreadsheetDocument.Close();
            return excelSchema;
        }

        /// <summary>
        /// Fills dataSet with one DataTable per table match, typed from the application table
        /// definitions, using rows from the matching sheet. .xls files and schema read failures
        /// throw, while a missing or unnamed file returns without adding anything.
        /// </summary>
        public void PopulateDataSetFromExcelFile(DataSet dataSet)
        {
            if (IsXLS())
            {
                throw new System.Exception(Translator.Translate("XLS spreadsheets not supported"));
            }
            StartupManager.GetCurrentProject();
            if (databaseName.Length == 0) return;
            FileInfo fileInfo = new FileInfo(databaseName);
            if (!fileInfo.Exists) return;

            // Passing true forces the workbook to be re-read, so edits made to the file since the
            // last schema read are picked up.
            ExcelSchema excelSchema = GetExcelSchema(true);
            if (excelSchema == null)
            {
                throw new System.Exception(Translator.Translate("Error reading Excel data"));
            }
            try
            {
                StatusDisplay.SetStatus(Translator.Translate("Importing"));
                ProgressIndicator.SetMaximum(100);
                ProgressIndicator.ShowProgress();
                ProgressIndicator.SetValue(0);
                // Each table match adds a DataTable named after the application table, even when
                // no definition or sheet is found, in which case the table stays empty.
                for (int i = 0; i < NoTableMatches(); i++)
                {
                    TableMatch tableMatch = GetTableMatch(i);
                    StatusDisplay.SetStatus(Translator.Translate("Importing table") + " " + tableMatch.externalTableID);
                    DataColumn dataColumnPrimaryKey = null;
                    DataColumn lastColumn = null;
                    DataTable dataTable = dataSet.Tables.Add(tableMatch.applicationTableID);
                    TableDefinition tableDefinition = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);
                    if (tableDefinition != null)
                    {
                        AnalysisOptions[] columnDefinitions = new AnalysisOptions[tableMatch.NoColumnMatches()];
                        double[] multipliers = new double[tableMatch.NoColumnMatches()];
                        int[] sourceColumnIndices = new int[tableMatch.NoColumnMatches()];
                        int sheetIndex = -1;
                        // The sheet is found by name, case-insensitively. If several sheets match,
                        // the last one wins.
                        for (int j = 0; j < excelSchema.tables.Count; j++)
                        {
                            if (ValueConverter.CompareIgnoreCase(excelSchema.tables[j].TableID, tableMatch.externalTableID) == 0)
                            {
                                sheetIndex = j;
                            }
                        }
                        if (sheetIndex != -1)
                        {
                            ProgressIndicator.SetValue(0);
                            // A sheet with no rows still gets a maximum of 1, so the progress bar
                            // always has a valid range.
                            if (excelSchema.tables[sheetIndex].rows.Count > 0)
                            {
                                ProgressIndicator.SetMaximum(excelSchema.tables[sheetIndex].rows.Count);
                            }
                            else
                            {
                                ProgressIndicator.SetMaximum(1);
                            }

                            // The three arrays are filled only up to matchedColumnCount. Entry n
                            // describes the n-th column added to the DataTable, and the row loop
                            // indexes dataRow by that same n.
                            int matchedColumnCount = 0;
                            for (int k = 0; k < tableMatch.NoColumnMatches(); k++)
                            {
                                ColumnMatch columnMatch = tableMatch.GetColumnMatch(k);
                                AnalysisOptions columnDefinition = tableDefinition.FindColumn(columnMatch.applicationColumnID);
                                if (columnDefinition != null)
                                {
                                    // Integer columns with RecalculateOnOpen or a positive
                                    // SampleSize are held as strings. Their text is resolved later
                                    // into an object index or a label position, not parsed here.
                                    // Number columns with ApplyDefaults become DateTime.
                                    if (columnDefinition.DataType == TableDefinition.ColumnDataType.Text)
                                    {
                                        lastColumn = dataTable.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                                    }
                                    else if (columnDefinition.DataType == TableDefinition.ColumnDataType.Integer && columnDefinition.RecalculateOnOpen)
                                    {
                                        lastColumn = dataTable.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                                    }
                                    else if (columnDefinition.DataType == TableDefinition.ColumnDataType.Integer && columnDefinition.SampleSize > 0)
                                    {
                                        lastColumn = dataTable.Columns.Add(columnMatch.applicationColumnID, typeof(string));
                                    }
                                    else if (columnDefinition.DataType == TableDefinition.ColumnDataType.Integer)
                                    {
                                        lastColumn = dataTable.Columns.Add(columnMatch.applicationColumnID, typeof(int));
                                    }
                                    else if (columnDefinition.DataType == TableDefinition.ColumnDataType.Number && columnDefinition.ApplyDefaults)
                                    {
                                        lastColumn = dataTable.Columns.Add(columnMatch.applicationColumnID, typeof(DateTime));
                                    }
                                    else if (columnDefinition.DataType == TableDefinition.ColumnDataType.Number && !columnDefinition.ApplyDefaults)
                                    {
                                        lastColumn = dataTable.Columns.Add(columnMatch.applicationColumnID, typeof(double));
                                    }
                                    else if (columnDefinition.DataType == TableDefinition.ColumnDataType.Boolean)
                                    {
                                        lastColumn = dataTable.Columns.Add(columnMatch.applicationColumnID, typeof(bool));
                                    }
                                    // A column whose definition has EnableRepair becomes the
                                    // DataTable primary key. If several have it, the last one
                                    // wins.
                                    if (columnDefinition.EnableRepair)
                                    {
                                        dataColumnPrimaryKey = lastColumn;
                                    }
                                    columnDefinitions[matchedColumnCount] = columnDefinition;
                                    multipliers[matchedColumnCount] = columnMatch.multiplier;
                                    // -1 marks a matched definition with no sheet column of that
                                    // name, and such a column reads as "" in every row. Names are
                                    // compared case-insensitively in the current culture, blank
                                    // header names never match, and the last matching column wins.
                                    sourceColumnIndices[matchedColumnCount] = -1;
                                    for (int l = 0; l < excelSchema.tables[sheetIndex].columns.Count; l++)
                                    {
                                        string columnName = excelSchema.tables[sheetIndex].columns[l].ColumnID;
                                        if (columnName.Length > 0 && String.Compare(columnName, columnMatch.externalColumnID, true, CultureInfo.CurrentCulture) == 0)
                                        {
                                            sourceColumnIndices[matchedColumnCount] = l;
                                        }
                                    }
                                    matchedColumnCount++;
                                }
                            }
                            if (matchedColumnCount != 0)
                            {
                                if (dataColumnPrimaryKey != null)
                                {
                                    // With a primary key set, DataTable rejects a duplicate key on
                                    // Rows.Add by throwing, and the catch below turns that into an
                                    // exception for the whole import.
                                    dataTable.PrimaryKey = new DataColumn[]
                                    {
                                        dataColumnPrimaryKey
                                    };
                                }
                                for (int m = 0; m < excelSchema.tables[sheetIndex].rows.Count; m++)
                                {
                                    DataRow dataRow = dataTable.NewRow();
                                    bool skipRow = false;
                                    for (int n = 0; n < matchedColumnCount; n++)
                                    {
                                        string text = "";
                                        if (sourceColumnIndices[n] != -1)
                                        {
                                            // Rows shorter than the source column index read as
                                            // "", and all values are trimmed before conversion.
                                            if (sourceColumnIndices[n] < excelSchema.tables[sheetIndex].rows[m].values.Count)
                                            {
                                                text = excelSchema.tables[sheetIndex].rows[m].values[sourceColumnIndices[n]].Trim();
                                            }
                                        }
                                        // A row whose key column is empty is dropped whole. The
                                        // break leaves its remaining columns unfilled, and skipRow
                                        // keeps it out of the table.
                                        if (columnDefinitions[n].EnableRepair && text.Length == 0)
                                        {
                                            skipRow = true;
                                            break;
                                        }
                                        if (columnDefinitions[n].DataType == TableDefinition.ColumnDataType.Text)
                                        {
                                            dataRow[n] = ExcelConvertCROnImport(text);
                                        }
                                        else if (columnDefinitions[n].DataType == TableDefinition.ColumnDataType.Integer)
                                        {
                                            // Text kept for columns with RecalculateOnOpen or
                                            // SampleSize matches the string column type chosen
                                            // above. A plain Integer is parsed through
                                            // ValueConverter.ParseInt.
                                            if (columnDefinitions[n].RecalculateOnOpen)
                                            {
                                                dataRow[n] = text;
                                            }
                                            else if (columnDefinitions[n].SampleSize > 0)
                                            {
                                                dataRow[n] = text;
                                            }
                                            else
                                            {
                                                dataRow[n] = ValueConverter.ParseInt(text);
                                            }
                                        }
                                        else if (columnDefinitions[n].DataType == TableDefinition.ColumnDataType.Number && columnDefinitions[n].ApplyDefaults)
                                        {
                                            // Dates stored as text are parsed into ticks. Numeric
                                            // cells are OLE automation serial dates, so, for
                                            // example, 45000.5 is noon on the 45000th day after
                                            // 1899-12-30. This test indexes the schema columns
                                            // with sourceColumnIndices[n] only when that column
                                            // has a match.
                                            if(sourceColumnIndices[n] != -1 && excelSchema.tables[sheetIndex].columns[sourceColumnIndices[n]].type.DataType == TableDefinition.ColumnDataType.Text)
                                            {
                                                DateTime dt = new DateTime((long)ValueConverter.ParseDateTicks(text));
                                                dataRow[n] = dt;
                                            }
                                            else
                                            {
                                                DateTime dt = DateTime.FromOADate(ValueConverter.ParseDouble(text));
                                                dataRow[n] = dt;
                                            }
                                        }
                                        else if (columnDefinitions[n].DataType == TableDefinition.ColumnDataType.Number && !columnDefinitions[n].ApplyDefaults)
                                        {
                                            // Plain numbers are parsed with invariant culture, so
                                            // "1.5" means one and a half whatever the user's
                                            // locale.
                                            dataRow[n] = ValueConverter.ParseInvariantDouble(text);
                                        }
                                        else if (columnDefinitions[n].DataType == TableDefinition.ColumnDataType.Boolean)
                                        {
                                            // Excel stores booleans as "0" or "1", which are
                                            // mapped directly. Any other text is left to
                                            // ValueConverter.IsTrueText.
                                            if (text.Length > 0 && text == "0")
                                            {
                                                dataRow[n] = false;
                                            }
                                            else if (text.Length > 0 && text == "1")
                                            {
                                                dataRow[n] = true;
                                            }
                                            else
                                            {
                                                dataRow[n] = ValueConverter.IsTrueText(text);
                                            }
                                        }
                                    }
                                    if (!skipRow)
                                    {
                                        dataTable.Rows.Add(dataRow);
                                    }
                                    // Progress is measured in rows of the current sheet, and the
                                    // maximum was set per sheet above.
                                    ProgressIndicator.SetValue(m);
                                }

                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The status and progress display are cleared before the error is raised again, so
                // a failed import does not leave the progress bar showing.
                StatusDisplay.SetStatus("");
                ProgressIndicator.HideProgress();
                throw new System.Exception(ex.Message);
            }
            StatusDisplay.SetStatus("");
            ProgressIndicator.HideProgress();
        }

        /// <summary>
        /// Writes every DataSet table that names a project table into the model and returns the
        /// list of translated error messages. A table whose key columns cannot be mapped is skipped
        /// whole, and a bad row is abandoned at the first failing column.
        /// </summary>
        internal ArrayList UpdateApplicationTables(FaultTreeModel model, DataSet dataSet)
        {
            ArrayList errors = new ArrayList();
            int count = dataSet.Tables.Count;
            StatusDisplay.SetStatus(Translator.Translate("Updating application tables"));

            // arrayListIndex holds project table indices and arrayListF holds the matching DataSet
            // table positions, kept as parallel lists.
            ArrayList arrayListIndex = new ArrayList();
            ArrayList arrayListF = new ArrayList();
            for (int i = 0; i < count; i++)
            {
                string tableName = dataSet.Tables[i].TableName;
                int tableIndex = ProjectDataManager.IndexOfTableByName(tableName);
                if (tableIndex != -1)
                {
                    arrayListIndex.Add(tableIndex);
                    arrayListF.Add(i);
                }
            }
            // Swap sort on the project index, moving the parallel entry along with it, so tables
            // are applied in project table order whatever order the DataSet holds them in. For
            // example, indices [5, 2] with positions [0, 1] become [2, 5] and [1, 0].
            for (int j = 0; j < arrayListIndex.Count - 1; j++)
            {
                for (int k = j + 1; k < arrayListIndex.Count; k++)
                {
                    if ((int)arrayListIndex[k] < (int)arrayListIndex[j])
                    {
                        int temp = (int)arrayListIndex[j];
                        int temp2 = (int)arrayListF[j];
                        arrayListIndex[j] = arrayListIndex[k];
                        arrayListIndex[k] = temp;
                        arrayListF[j] = arrayListF[k];
                        arrayListF[k] = temp2;
                    }
                }
            }
            for (int l = 0; l < arrayListF.Count; l++)
            {
                int i = (int)arrayListF[l];
                string tableName = dataSet.Tables[i].TableName;

                TableDefinition table = ProjectDataManager.FindTableByName(tableName);
                int parentIndex = -1;
                int firstSubIndex = -1;
                if (table != null)
                {
                    int columnCount = dataSet.Tables[i].Columns.Count;
                    // columnMap[j] holds the DataSet column for definition column j. -1 means
                    // unmapped, and -2 means the value comes from the model rather than from the
                    // sheet. Names are compared case-insensitively, and the last match wins.
                    int[] columnMap = new int[table.ColumnCount];
                    bool keyMissing = false;
                    for (int j = 0; j < table.ColumnCount; j++)
                    {
                        columnMap[j] = -1;
                        AnalysisOptions columnDefinition = table.GetColumn(j);
                        for (int k = 0; k < columnCount; k++)
                        {
                            if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[k].ColumnName, table.GetColumnName(j)) == 0)
                            {
                                columnMap[j] = k;
                            }
                        }
                        // An unmapped column 0 with RecalculateOnOpen can take its object from
                        // SelectColumnIndexByKind. Only after that succeeds can an unmapped column
                        // 1 with ValidateInputs take a starting sub-index from ResolveIndexByKind.
                        if (j == 0 && columnMap[j] == -1 && columnDefinition.RecalculateOnOpen)
                        {
                            parentIndex = SelectColumnIndexByKind(model, table);
                            if (parentIndex != -1)
                            {
                                columnMap[j] = -2;
                            }
                        }
                        else if (j == 1 && columnMap[j] == -1 && columnDefinition.ValidateInputs && parentIndex != -1)
                        {
                            firstSubIndex = ResolveIndexByKind(model, table, parentIndex);
                            if (firstSubIndex != -1)
                            {
                                columnMap[j] = -2;
                            }
                        }
                        // The key checks run after the fallbacks above, so a column set to -2
                        // passes. Any required key column left unmapped records one error and
                        // skips the table.
                        if (j == 0 && columnMap[0] == -1 && columnDefinition.EnableRepair)
                        {
                            errors.Add(Translator.Translate("No primary key specified for import to table") + " " + table.Name);
                            keyMissing = true;
                            break;
                        }
                        if (j == 0 && columnMap[0] == -1 && columnDefinition.RecalculateOnOpen)
                        {
                            errors.Add(Translator.Translate("No foreign key specified for import to table") + " " + table.Name);
                            keyMissing = true;
                            break;
                        }
                        if (columnMap[j] == -1 && columnDefinition.ValidateInputs)
                        {
                            errors.Add(Translator.Translate("No sub-index specified for import to table") + " " + table.Name);
                            keyMissing = true;
                            break;
                        }
                        if (columnMap[j] == -1 && columnDefinition.CheckLoops)
                        {
                            errors.Add(Translator.Translate("No secondary sub-index specified for import to table") + " " + table.Name);
                            keyMissing = true;
                            break;
                        }
                    }
                    if (keyMissing)
                    {
                        continue;
                    }
                    // One PropertyValue instance is reused for every write. Each branch sets only
                    // the field it needs before calling SetValue.
                    PropertyValue cellValue = new PropertyValue();
                    int rowCount = dataSet.Tables[i].Rows.Count;
                    int foreignKeyErrorColumnIndex = -1;
                    // The per-row arrays record references that failed to resolve, so they can be
                    // retried in the second pass after all rows are written.
                    string[] lastErrorForeignKeys = new string[rowCount];
                    int[] lastErrorPrimaryKeys = new int[rowCount];
                    int[] lastErrorSubIndices = new int[rowCount];
                    int[] lastErrorSecondarySubIndices = new int[rowCount];
                    AnalysisOptions foreignKeyClass = null;
                    TableDefinition foreignKeyObject = null;

                    for (int j = 0; j < rowCount; j++)
                    {
                        // rowNumber is one-based for error messages and counts DataSet rows, not
                        // sheet rows.
                        int rowNumber = j + 1;
                        DataRow dataRow = dataSet.Tables[i].Rows[j];
                        int objectIndex = -1;
                        int subIndex = -1;
                        int secondarySubIndex = -1;
                        for (int k = 0; k < table.ColumnCount; k++)
                        {
                            if (columnMap[k] != -1)
                            {
                                // Values from the model: column 0 gets the selected parent object,
                                // and other columns get consecutive sub-indices starting at
                                // firstSubIndex. For example, firstSubIndex 3 gives the third row
                                // (j = 2) the sub-index 5.
                                if (columnMap[k] == -2)
                                {
                                    if (k == 0)
                                    {
                                        objectIndex = parentIndex;
                                    }
                                    else
                                    {
                                        subIndex = firstSubIndex + j;
                                    }
                                }
                                else
                                {
                                    // Null cells are skipped, which leaves that property unchanged
                                    // in the model. Columns whose definition has ShowSummary are
                                    // never written.
                                    if (dataRow[columnMap[k]] != DBNull.Value)
                                    {
                                        ColumnTypeData columnTypeData = ColumnTypeFromClrType(dataSet.Tables[i].Columns[columnMap[k]].DataType);
                                        AnalysisOptions column = table.GetColumn(k);
                                        if (!column.ShowSummary)
                                        {
                                            // Primary key column: it must be non-empty and no
                                            // longer than DefaultWidth. The break ends this row's
                                            // column loop, so none of its later columns are
                                            // written.
                                            if (k == 0 && column.EnableRepair)
                                            {
                                                string text = (string)dataRow[columnMap[k]];

                                                if (text.Length == 0)
                                                {
                                                    errors.Add(Translator.Translate("Null primary key encountered in row") + " " + (rowNumber).ToString() + " " + Translator.Translate("whilst importing to table") + " " + table.Name);
                                                    break;
                                                }
                                                if (text.Length > ProjectDataManager.DefaultWidth)
                                                {
                                                    errors.Add(Translator.Translate("Primary key with too many characters encountered in row") + " " + (rowNumber).ToString() + " " + Translator.Translate("whilst importing to table") + " " + table.Name);
                                                    break;
                                                }
                                                // Replace-and-append mode updates the object found
                                                // by ResolveSecondaryId. When there is no match,
                                                // ResolveId supplies the index and continue moves to
                                                // the next column. On a match it falls through, so
                                                // the key text is also written by the general text
                                                // path below.
                                                if (replaceMode == ReplaceMode.REPLACEMATCHINDAPPENDNONMATCHING)
                                                {
                                                    objectIndex = model.ResolveSecondaryId(table.ObjectType, text);
                                                    if (objectIndex == -1)
                                                    {
                                                        objectIndex = model.ResolveId(table.ObjectType, text);
                                                        continue;
                                                    }
                                                }
                                                else if (replaceMode == ReplaceMode.REPLACEMATCHINGONLY)
                                                {
                                                    objectIndex = model.ResolveSecondaryId(table.ObjectType, text);
                                                    if (objectIndex == -1)
                                                    {
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    objectIndex = model.ResolveSecondaryId(table.ObjectType, text);
                                                    if (objectIndex != -1)
                                                    {
                                                        break;
                                                    }
                                                    objectIndex = model.ResolveId(table.ObjectType, text);
                                                    continue;
                                                }
                                            }
                                            else if (k == 0 && column.RecalculateOnOpen)
                                            {
                                                if (columnTypeData.DataType == TableDefinition.ColumnDataType.Text)
                                                {
                                                    string text = (string)dataRow[columnMap[k]];
                                                    TableDefinition foreignTable = ProjectDataManager.FindTableByKind(column.ForeignTableKind);
                                                    objectIndex = model.ResolveSecondaryId(foreignTable.ObjectType, text);
                                                }
                                                else if (columnTypeData.DataType == TableDefinition.ColumnDataType.Integer)
                                                {
                                                    objectIndex = (int)dataRow[columnMap[k]];
                                                }
                                                if (objectIndex == -1)
                                                {
                                                    errors.Add(Translator.Translate("Invalid foreign key encountered in row") + " " + (rowNumber).ToString() + " " + Translator.Translate("whilst importing to table") + " " + table.Name);
                                                    break;
                                                }
                                                continue;
                                            }
                                            else if (k == 1 && column.ValidateInputs && columnTypeData.DataType == TableDefinition.ColumnDataType.Integer)
                                            {
                                                subIndex = (int)dataRow[columnMap[k]];
                                                if (subIndex < 0)
                                                {
                                                    errors.Add(Translator.Translate("Invalid sub-index encountered in row") + " " + (rowNumber).ToString() + " " + Translator.Translate("whilst importing to table") + " " + table.Name);
                                                    break;
                                                }
                                                continue;
                                            }
                                            else if (k == 2 && column.CheckLoops && columnTypeData.DataType == TableDefinition.ColumnDataType.Integer)
                                            {
                                                secondarySubIndex = (int)dataRow[columnMap[k]];
                                                if (secondarySubIndex < 0)
                                                {
                                                    errors.Add(Translator.Translate("Invalid secondary sub-index encountered in row") + " " + (rowNumber).ToString() + " " + Translator.Translate("whilst importing to table") + " " + table.Name);
                                                    break;
                                                }
                                                if (subIndex >= table.GetSubIndexCount(model, objectIndex))
                                                {
                                                    errors.Add(Translator.Translate("Invalid sub-index encountered in row") + " " + (rowNumber).ToString() + " " + Translator.Translate("whilst importing to table") + " " + table.Name);
                                                    break;
                                                }
                                                continue;
                                            }
                                            else if (column.DataType == TableDefinition.ColumnDataType.Text && columnTypeData.DataType == TableDefinition.ColumnDataType.Text)
                                            {
                                                string text = (string)dataRow[columnMap[k]];
                                                if ((column.MaxLength == TableDefinition.LengthLimit.Short && text.Length > ProjectDataManager.DefaultWidth) ||
                                                   (column.MaxLength == TableDefinition.LengthLimit.Medium && text.Length > ProjectDataManager.MaxStringLength) ||
                                                   (column.MaxLength == TableDefinition.LengthLimit.Long && text.Length > ProjectDataManager.RowLimit))
                                                {
                                                    errors.Add(Translator.Translate("Text string with too many characters encountered in row") + " " + (rowNumber).ToString() + " " + Translator.Translate("whilst importing to table") + " " + table.Name);
                                                    break;
                                                }
                                            }

                                            if (column.DataType == TableDefinition.ColumnDataType.Text)
                                            {
                                                if (columnTypeData.DataType == TableDefinition.ColumnDataType.Text)
                                                {
                                                    cellValue.Label = (string)dataRow[columnMap[k]];
                                                    table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);
                                                }
                                            }
                                            else
                                            {
                                                if (column.DataType == TableDefinition.ColumnDataType.Integer)
                                                {
                                                    // An integer reference given as text is resolved by
                                                    // secondary id in the foreign table, and the result,
                                                    // -1 included, is written at once. If the foreign
                                                    // table holds this table's own object type, the text
                                                    // may name an object from a later row, so the
                                                    // reference is recorded for the retry pass.
                                                    if (column.RecalculateOnOpen && columnTypeData.DataType == TableDefinition.ColumnDataType.Text)
                                                    {
                                                        string text = (string)dataRow[columnMap[k]];
                                                        TableDefinition foreignTable = ProjectDataManager.FindTableByKind(column.ForeignTableKind);
                                                        cellValue.Number = model.ResolveSecondaryId(foreignTable.ObjectType, text);
                                                        table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);

                                                        if (cellValue.Number == -1 && foreignTable.ObjectType == table.ObjectType)
                                                        {
                                                            foreignKeyErrorColumnIndex = k;
                                                            lastErrorForeignKeys[j] = text;
                                                            lastErrorPrimaryKeys[j] = objectIndex;
                                                            lastErrorSubIndices[j] = subIndex;
                                                            lastErrorSecondarySubIndices[j] = secondarySubIndex;
                                                        }
                                                    }
                                                    else if (column.SampleSize > 0 && columnTypeData.DataType == TableDefinition.ColumnDataType.Text)
                                                    {
                                                        // Text for a labelled column becomes the position of
                                                        // the matching entry in column.Labels, compared
                                                        // case-insensitively, and the last match wins. For
                                                        // example, "high" against labels [Low, High] gives
                                                        // 1. Unmatched text leaves the cell unwritten.
                                                        string text = (string)dataRow[columnMap[k]];
                                                        cellValue.Number = -1;
                                                        for (int labelIndex = 0; labelIndex < column.SampleSize; labelIndex++)
                                                        {
                                                            if (String.Compare(column.Labels[labelIndex], text, true, CultureInfo.CurrentCulture) == 0)
                                                            {
                                                                cellValue.Number = labelIndex;
                                                            }
                                                        }
                                                        if (cellValue.Number != -1)
                                                        {
                                                            table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);
                                                        }
                                                    }
                                                    else if (columnTypeData.DataType == TableDefinition.ColumnDataType.Integer)
                                                    {
                                                        cellValue.Number = (int)dataRow[columnMap[k]];
                                                        table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);
                                                    }
                                                }
                                                else if (column.DataType == TableDefinition.ColumnDataType.Number && columnTypeData.DataType == TableDefinition.ColumnDataType.Number && column.ApplyDefaults && columnTypeData.isDate)
                                                {
                                                    DateTime dt = (DateTime)dataRow[columnMap[k]];
                                                    cellValue.Amount = dt.Ticks;
                                                    table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);
                                                }
                                                else if (column.DataType == TableDefinition.ColumnDataType.Number && columnTypeData.DataType == TableDefinition.ColumnDataType.Number && !column.ApplyDefaults && !columnTypeData.isDate)
                                                {
                                                    cellValue.Amount = (double)dataRow[columnMap[k]];
                                                    table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);
                                                }
                                                else if (column.DataType == TableDefinition.ColumnDataType.Boolean)
                                                {
                                                    if (columnTypeData.DataType == TableDefinition.ColumnDataType.Boolean)
                                                    {
                                                        cellValue.IsActive = (bool)dataRow[columnMap[k]];
                                                        table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);
                                                    }
                                                    else if (columnTypeData.DataType == TableDefinition.ColumnDataType.Text)
                                                    {
                                                        string text = (string)dataRow[columnMap[k]];
                                                        // Boolean text accepts YES, Y, TRUE or T in any case
                                                        // as true, and any other text as false.
                                                        if (text.ToUpper() == "YES" || text.ToUpper() == "Y" || text.ToUpper() == "TRUE" || text.ToUpper() == "T")
                                                        {
                                                            cellValue.IsActive = true;
                                                        }
                                                        else
                                                        {
                                                            cellValue.IsActive = false;
                                                        }
                                                        table.SetValue(model, objectIndex, subIndex, secondarySubIndex, k, cellValue);
                                                    }
                                                }
                                            }
                                            // After any write to the Template column of an RBD
                                            // block table, the block reloads its template so that
                                            // it reflects the new value.
                                            if (table.Kind == TableDefinition.TableKind.RbdBlocks && objectIndex != -1)
                                            {
                                                TableDefinition.ColumnPosition position = (TableDefinition.ColumnPosition)k;
                                                if (position == TableDefinition.ColumnPosition.Template)
                                                {
                                                    RbdBlock block = model.GetPdBlock(objectIndex);
                                                    block.LoadTemplate();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Second pass: with all rows now written, recorded self-references are
                    // resolved again and written back. Only the last column index that failed is
                    // kept, so retries are all applied to that column.
                    if(foreignKeyErrorColumnIndex != -1)
                    {
                        foreignKeyClass = table.GetColumn(foreignKeyErrorColumnIndex);
                        foreignKeyObject = ProjectDataManager.FindTableByKind(foreignKeyClass.ForeignTableKind);

                        for (int j = 0; j < rowCount; j++)
                        {
                            if (lastErrorForeignKeys[j] != null)
                            {
                                cellValue.Number = model.ResolveSecondaryId(foreignKeyObject.ObjectType, lastErrorForeignKeys[j]);
                                table.SetValue(model, lastErrorPrimaryKeys[j], lastErrorSubIndices[j], lastErrorSecondarySubIndices[j], foreignKeyErrorColumnIndex, cellValue);
                            }
                        }
                    }
                }
            }
            // The status is cleared only here. Errors are returned rather than thrown, so the
            // caller decides how to report them.
            StatusDisplay.SetStatus("");
            return errors;
        }
    }
}
