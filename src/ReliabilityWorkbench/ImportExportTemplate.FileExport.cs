/*
 * Copies rows of the current project's tables out to four targets: values written into matching
 * rows of an existing Excel workbook, an XML data set with inline schema, one delimited text file
 * per table, and tab-separated text on the clipboard. All four follow one path: look up each
 * configured table, apply its tool-type filter to the project, walk every object type, object and
 * sub-object, pass each mapped column through ApplyFilter and drop the row when it returns null,
 * then format the value from the column's flags and data type. The three exports total the tables'
 * item counts for the progress bar and clear the status text when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
    /// <summary>
    /// Provides information about the export or import of a table in the database
    /// </summary>
    public partial class ImportExportTemplate
    {
        /// <summary>
        /// Writes project values into an existing workbook rather than reading them from it. For
        /// each table match it finds the sheet, works out which mapped columns act as keys, looks
        /// up the sheet row for every project sub-object by those keys, appends a blank styled row
        /// when none matches, and overwrites the mapped cells with the formatted project values.
        /// GetExcelSchema supplies the same rows as parsed text, and its row positions are used as
        /// indexes into the sheet's Row elements, so the two lists have to stay in the same order.
        /// </summary>
        private void ImportFromExcel()
        {
            FaultTreeModel kernel = StartupManager.GetCurrentProject();

            // An empty file name ends the method quietly, before anything is opened.
            if (this.databaseName.Length == 0) return;
            // The schema holds each sheet's column names and cell text; its tables and rows are
            // matched against the project before any cell is changed.
            ExcelSchema schema = GetExcelSchema(true);
            if (schema == null)
            {
                // A schema that can't be read is reported as an error rather than treated as an
                // empty sheet.
                throw new Exception(Translator.Translate("Error reading Excel data"));
            }

            SpreadsheetDocument spreadsheetDocument =null;
            WorkbookPart workbookPart;
            try
            {
                // The second argument opens the package for editing, so the cell changes made
                // below go back into the same file.
                spreadsheetDocument = SpreadsheetDocument.Open(this.databaseName, true);
                workbookPart = spreadsheetDocument.WorkbookPart;
            }
            catch (Exception ex)
            {   
               
                // Only a document that was actually opened is closed here; the failure is rethrown
                // as a plain Exception carrying just the original message.
                if (spreadsheetDocument != null)
                    spreadsheetDocument.Close();
                throw new Exception(ex.Message);
            }              
            
            // Each table match pairs one project table with one sheet; a match whose project
            // table, schema table, sheet or key column can't be found is skipped with continue.
            for (int tableMatchNo = 0; tableMatchNo < NoTableMatches(); tableMatchNo ++)
                {
                    // The context holds the current match so that its MatchesTableMatchSheet
                    // predicate can test the sheet elements below.
                    TableMatchContext context = new TableMatchContext();
                    context.targetTableMatch = GetTableMatch(tableMatchNo);
                    TableMatch tableMatch = context.targetTableMatch;

                    TableDefinition table;
                    ExcelSchemaTable externalTable = null;
                    table = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);

                    if (table == null) continue;

                    // Done before any count or cell of this table is read.
                    ReportDatabaseBuilder.ApplyTableFilter(kernel, table.toolTypeID);

                    int externalTableNo;
                    externalTableNo = -1;
                    // There is no break, so when several schema tables share the name ignoring
                    // case, the last one wins.
                    for (int i = 0; i < schema.tables.Count; i++)
                    {
                        if (ValueConverter.CompareIgnoreCase(schema.tables[i].TableID, tableMatch.externalTableID) == 0)
                            externalTableNo = i;
                    }
                    if (externalTableNo == -1) continue;
                    externalTable = schema.tables[externalTableNo];

                    // Each key role keeps a project column index (Appl) and a schema column index
                    // (Ext), with -1 meaning the role is not mapped. The roles come from the
                    // column flags: EnableRepair marks the identifier, RecalculateOnOpen at
                    // project index 0 the name, ValidateInputs the partner object number and
                    // CheckLoops the partner sub-object number.
                    int idColumnAppl = -1;
                    int nonIdColumnAppl = -1;
                    int nMColumnPartnerObjectIDAppl = -1;
                    int nMColumnPartnerSubObjectIDAppl = -1;
                    int idColumnExt = -1;
                    int nonIdColumnExt = -1;
                    int nMColumnPartnerObjectIDExt = -1;
                    int nMColumnPartnerSubObjectIDExt = -1;

                    //Using sheet name get the Excel Sheet
                    var sheets = (workbookPart.Workbook.GetFirstChild<
                                        DocumentFormat.OpenXml.Spreadsheet.Sheets>()).Elements<DocumentFormat.OpenXml.Spreadsheet.Sheet>().Where(context.MatchesTableMatchSheet);
                    
                    // Only the first sheet the predicate accepts is used; when none is accepted
                    // the whole match is skipped.
                    if (sheets.Count() > 0)
                    {
                        // The sheet's Id is a relationship id, which GetPartById resolves to the
                        // worksheet part holding the cells.
                        string relId = sheets.First().Id.Value;
                        
                        WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(relId);
                        Worksheet workSheet = worksheetPart.Worksheet;                       

                        SheetData sheetData = workSheet.GetFirstChild<SheetData>();

                    // A later mapping for the same role replaces an earlier one, and a mapped
                    // column with none of the four flags plays no key role but is still written
                    // further down.
                    for (int i=0; i<tableMatch.NoColumnMatches(); i++)
                    {
                        ColumnMatch columnMatch = tableMatch.GetColumnMatch(i);
                        AnalysisOptions refAppObjectinTable;
                        refAppObjectinTable = table.FindColumn(columnMatch.applicationColumnID);
                        int idCol = table.GetColumnIndex(columnMatch.applicationColumnID);
                        // The flags are checked in this order, so a column with several of them
                        // takes only the first role; a mapping to a column the project table lacks
                        // is skipped.
                        if (refAppObjectinTable != null && refAppObjectinTable.EnableRepair == true)
                        {
                            idColumnAppl = idCol;
                            for (int j = 0; j < externalTable.columns.Count; j++)
                            {
                                if (ValueConverter.CompareIgnoreCase(externalTable.columns[j].columnName, columnMatch.externalColumnID) == 0)
                                {
                                    idColumnExt = j;
                                }
                            }
                        }
                        else if (refAppObjectinTable == null)
                            continue;
                        else if (refAppObjectinTable.RecalculateOnOpen == true)
                        {
                            // The name role is only taken by a RecalculateOnOpen column at project
                            // index 0; at any other index such a column is not a key.
                            if (idCol == 0)
                            {
                                nonIdColumnAppl = idCol;
                                for (int j = 0; j < externalTable.columns.Count; j++)
                                {
                                    if (ValueConverter.CompareIgnoreCase(externalTable.columns[j].columnName, columnMatch.externalColumnID) == 0)
                                    {
                                        nonIdColumnExt = j;
                                    }
                                }
                            }
                        }
                        else if (refAppObjectinTable.ValidateInputs == true)
                        {
                            nMColumnPartnerObjectIDAppl = idCol;
                            for (int j = 0; j < externalTable.columns.Count; j++)
                            {
                                if (ValueConverter.CompareIgnoreCase(externalTable.columns[j].columnName, columnMatch.externalColumnID) == 0)
                                {
                                    nMColumnPartnerObjectIDExt = j;
                                }
                            }
                        }
                        else if (refAppObjectinTable.CheckLoops == true)
                        {
                            nMColumnPartnerSubObjectIDAppl = idCol;
                            for (int j = 0; j < externalTable.columns.Count; j++)
                            {
                                if (ValueConverter.CompareIgnoreCase(externalTable.columns[j].columnName, columnMatch.externalColumnID) == 0)
                                {
                                    nMColumnPartnerSubObjectIDExt = j;
                                }
                            }
                        }
                    }
                    // Without an identifier or a name column there is no way to find a sheet row,
                    // so this table's sheet is left unchanged.
                    if (idColumnExt == -1 && nonIdColumnExt == -1) continue;

                    // These flags look at every project column, not only the mapped ones: a
                    // ValidateInputs column anywhere means rows must also match on the partner
                    // object number, and a CheckLoops column anywhere on the sub-object number.
                    bool usingTextID = false;
                    bool nMObjUsingTextID = false;
                    for (int i=0; i<table.noColumns; i++)
                    {
                        AnalysisOptions refAppObjectinTable;
                        refAppObjectinTable = table.GetColumn(i);
                        if (refAppObjectinTable.ValidateInputs == true)
                        {
                            usingTextID = true;
                        }
                        if (refAppObjectinTable.CheckLoops == true)
                        {
                            nMObjUsingTextID = true;
                        }
                    }

                    // A table that needs partner numbers but has no identifier column is skipped
                    // unless those partner columns are mapped too.
                    if (idColumnExt == -1 && usingTextID == true && nMColumnPartnerObjectIDExt == -1) continue;
                    if (idColumnExt == -1 && nMObjUsingTextID == true && nMColumnPartnerSubObjectIDExt == -1) continue;

                    //Get rows here in Excel


                    List<Row> selectedRows = (from tableRow in sheetData.Elements<Row>() select tableRow).ToList();
                    
                    // The sheet's rows are collected once, just above, before this walk, so rows
                    // appended for unmatched objects are not in that list; with
                    // columnNamesInFirstRow set its entry 0 is the header. objectType, j and k
                    // walk object types, objects and sub-objects, and each triple is one table
                    // row.
                    for (int objectType = 0; objectType < kernel.CountItems(table.objectType); objectType++)
                    {
                        int noDec;
                        noDec = table.GetObjectCount(kernel, objectType);
                        for (int j = 0; j < noDec; j++)
                        {
                            int noObj;
                            noObj = table.GetSubObjectCount(kernel, objectType, j);
                            for (int k = 0; k < noObj; k++)
                            {
                                ExcelSchemaRow foundRow = null;
                                // Starts as a fresh row, which is only used when no sheet row
                                // matches.
                                Row foundWorkRow = new Row();
                                // The identifier lookup applies only when no ValidateInputs column
                                // exists; the cell text is compared with the project label
                                // ignoring case.
                                if (idColumnAppl != -1 && idColumnExt != -1 && usingTextID == false)
                                {                                    
                                    // There is no break, so with duplicate identifiers the last
                                    // matching row is used.
                                    for (int l = 0; l < externalTable.rows.Count; l++)
                                    {
                                        ExcelSchemaRow externalRow = externalTable.rows[l];                                        
                                        if (ValueConverter.CompareIgnoreCase(externalRow.values[idColumnExt], table.GetCellValue(kernel, objectType, j, k, idColumnAppl).Label) == 0)
                                        {
                                            foundRow = externalRow;
                                            
                                            // Schema row l sits one sheet row lower when a header
                                            // exists: schema row 0 is selectedRows[1] with a
                                            // header and selectedRows[0] without.
                                            if (columnNamesInFirstRow)
                                            {
                                                foundWorkRow = selectedRows[l + 1];
                                            }
                                            else
                                                foundWorkRow = selectedRows[l + 0];
                                        }
                                    }
                                }
                                else if (nonIdColumnAppl != -1 && nonIdColumnExt != -1 && nMColumnPartnerObjectIDExt != -1
                                    && (!nMObjUsingTextID || nMColumnPartnerSubObjectIDExt != -1))
                                {
                                    // This branch keys on the name plus the partner object number,
                                    // and also the sub-object number when a CheckLoops column
                                    // exists. Numbers are compared through ToString, so the cell
                                    // must hold the same text, for example "7" for 7. With no
                                    // ValidateInputs column this branch searches nothing and the
                                    // object gets a new row.
                                    if (usingTextID == true)
                                    {
                                        for (int l = 0; l < externalTable.rows.Count; l++)
                                        {
                                            ExcelSchemaRow externalRow = externalTable.rows[l];
                                            if (ValueConverter.CompareIgnoreCase(externalRow.values[nonIdColumnExt], table.GetCellValue(kernel, objectType, j, k, nonIdColumnAppl).Label) == 0
                                                && ValueConverter.CompareIgnoreCase(externalRow.values[nMColumnPartnerObjectIDExt], table.GetCellValue(kernel, objectType, j, k, nMColumnPartnerObjectIDAppl).Number.ToString()) == 0)
                                            {
                                                if (!nMObjUsingTextID || ValueConverter.CompareIgnoreCase(externalRow.values[nMColumnPartnerSubObjectIDExt], table.GetCellValue(kernel, objectType, j, k, nMColumnPartnerSubObjectIDAppl).Number.ToString()) == 0)
                                                {
                                                    foundRow = externalRow; 
                                                    
                                                    if (columnNamesInFirstRow)
                                                    {
                                                        foundWorkRow = selectedRows[l + 1];
                                                    }
                                                    else
                                                        foundWorkRow = selectedRows[l + 0];
                                                }
                                            }
                                        }
                                    }
                                 }
                                // No sheet row matched: a blank schema row is added to the schema
                                // table, and a new sheet row gets one empty string cell per schema
                                // column.
                                if (foundRow == null)
                                {
                                    foundRow = new ExcelSchemaRow();
                                    for (int l = 0; l < externalTable.columns.Count; l++)
                                    {
                                        foundRow.values.Add("");
                                    }
                                    externalTable.rows.Add(foundRow);
                                    
                                    for (int l1 = 0; l1 < externalTable.columns.Count; l1++)
                                    {                                       
                                        DocumentFormat.OpenXml.Spreadsheet.Cell theCell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                                        theCell.DataType = CellValues.String;
                                        // Styles are copied from the last collected row at the
                                        // same cell position, but only when a data row exists
                                        // beyond the header; otherwise the new cells keep the
                                        // default style.
                                        if (columnNamesInFirstRow && selectedRows.Count > 1 || !columnNamesInFirstRow && selectedRows.Count > 0)
                                        {
                                            var theElements = (from el in selectedRows[selectedRows.Count - 1].Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>()
                                                              select el).ToList();
                                            if(l1 < theElements.Count)
                                                theCell.StyleIndex = theElements[l1].StyleIndex;
                                        }
                                        theCell.CellValue = new CellValue("");
                                        foundWorkRow.Append(theCell);
                                        
                                    }
                                    // The row is appended without a row index, and its cells carry
                                    // no CellReference, so the write loop below places them by
                                    // position.
                                    sheetData.Append(foundWorkRow);  
                                }
                                
                                // If ApplyFilter returns null for any mapped column, none of this
                                // object's cells are written.
                                bool filteredOut = false;
                                for (int i = 0; i < tableMatch.NoColumnMatches(); i++)
                                {
                                    ColumnMatch columnMatch = tableMatch.GetColumnMatch(i);

                                    int externalColumnNo = table.GetColumnIndex(columnMatch.applicationColumnID);
                                    if (externalColumnNo == -1)
                                        continue;

                                    AnalysisOptions column;
                                    column = table.GetColumn(externalColumnNo);

                                    PropertyValue cellValue = ApplyFilter(kernel, objectType, j, k, table, externalColumnNo, columnMatch.multiplier, columnMatch.filterOperation, columnMatch.filterValue);
                                    if (cellValue == null)
                                    {
                                        filteredOut = true;
                                        break;
                                    }
                                }
                                if (filteredOut) continue;

                                // The cells are listed once so the write loop can find each one by
                                // its column position.
                                List<DocumentFormat.OpenXml.Spreadsheet.Cell> foundRowCells = (from selectRowCell in foundWorkRow.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>() select selectRowCell).ToList();                                

                                for (int i = 0; i < tableMatch.NoColumnMatches(); i++)
                                {
                                    ColumnMatch columnMatch = tableMatch.GetColumnMatch(i);

                                    int externalColumnNo = table.GetColumnIndex(columnMatch.applicationColumnID);
                                    // An unmapped project column leaves this text empty, so a
                                    // matching sheet cell is set to an empty string.
                                    string cellValueString = "";
                                    bool usesTextNotDouble = false;
                                    bool setCurrentCell = false;
                                    if (externalColumnNo != -1)
                                    {
                                        AnalysisOptions column = table.GetColumn(externalColumnNo);

                                        PropertyValue cellValue1 = table.GetCellValue(kernel, objectType, j, k, externalColumnNo); 
                                        
                                        // Identifier and text columns write the label. An INTEGER
                                        // column writes its number only when RecalculateOnOpen is
                                        // off and SampleSize is zero or less, else its label. A
                                        // DOUBLE column with ApplyDefaults writes date text,
                                        // otherwise the invariant number, and a BOOLEAN column
                                        // writes BooleanValue's text.
                                        if (column.EnableRepair || column.DataType == TableDefinition.ColumnDataType.TEXT)
                                            cellValueString = cellValue1.Label;
                                        else if (column.DataType == TableDefinition.ColumnDataType.INTEGER)
                                        {
                                            if (!column.RecalculateOnOpen && column.SampleSize <= 0)
                                            {
                                                cellValueString = ValueConverter.FormatInteger(cellValue1.Number);
                                                usesTextNotDouble = true;
                                            }
                                            else
                                                cellValueString = cellValue1.Label;
                                        }
                                        else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && column.ApplyDefaults)
                                        {
                                            cellValueString = ValueConverter.FormatDateTime(cellValue1.Amount);
                                        }
                                        else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && !column.ApplyDefaults)
                                        {
                                            cellValueString = ValueConverter.FormatInvariant(cellValue1.Amount);
                                            setCurrentCell = true;
                                        }
                                        else if (column.DataType == TableDefinition.ColumnDataType.BOOLEAN)
                                            cellValueString = BooleanValue(cellValue1.IsActive);
                                    }
                                    // Every schema column whose name matches the mapping ignoring
                                    // case is written, at the cell whose column position equals
                                    // that schema index l.
                                    for (int l = 0; l < externalTable.columns.Count; l++)
                                    {
                                        if (ValueConverter.CompareIgnoreCase(externalTable.columns[l].columnName, columnMatch.externalColumnID) == 0)
                                        {
                                            int previousColumn = -1;
                                            for (int col=0; col<foundRowCells.Count; col++)
                                            {
                                                // ExcelGetColumnIndex turns the reference into a
                                                // position compared with the zero-based schema
                                                // index; when it gives -1 the cell is taken to
                                                // follow the previous one, so a run of such cells at
                                                // the start of a row counts as 0, 1, 2 in turn.
                                                Int32 CellReference = ExcelGetColumnIndex(foundRowCells[col].CellReference);
                                                if (CellReference == -1)
                                                    CellReference = previousColumn+1;
                                                
                                                if (CellReference == l) 
                                                {
                                                    // Both numeric cases write a Number cell, integers
                                                    // from FormatInteger and plain doubles from
                                                    // FormatInvariant; labels, dates and booleans are
                                                    // written as String cells.
                                                    if (usesTextNotDouble)
                                                    {
                                                        foundRowCells[col].DataType = CellValues.Number;
                                                        foundRowCells[col].CellValue = new CellValue(cellValueString);
                                                    }
                                                    else if (setCurrentCell)
                                                    {
                                                        foundRowCells[col].DataType = CellValues.Number;
                                                        foundRowCells[col].CellValue = new CellValue(cellValueString);
                                                    }
                                                    else
                                                    {
                                                        foundRowCells[col].DataType = CellValues.String;
                                                        foundRowCells[col].CellValue = new CellValue(cellValueString);
                                                    }
                                                }
                                                previousColumn = CellReference;
                                            }                                              
                                        }
                                    }
                                }
                            }
                        }
                    }
                    externalTable = null;
                
                }
            }
                
          // Closing the document opened for editing saves the changed sheets, as the SDK
          // auto-saves by default.
          spreadsheetDocument.Close();                    
        }

        /// <summary>
        /// Builds a DataSet with one DataTable per export table found in the project and a typed
        /// column per mapped export column, adds one DataRow per sub-object that passes every
        /// filter, and writes the whole set with its schema to the target file.
        /// </summary>
        private void ExportToXml()
        {
            FaultTreeModel kernel = StartupManager.GetCurrentProject();

            if (this.databaseName.Length == 0) return;

            DataSet dataSet = new DataSet("XMLExport");

            StatusDisplay.SetStatus(Translator.Translate("Exporting"));
            // This first pass only sizes the progress bar; a table missing from the project counts
            // nothing.
            int noTotalObjects = 0;
            int i;
            for (i = 0; i < NoExportTables(); i++)
            {
                ExportTable exportTable = GetExportTable(i);

                TableDefinition table;
                table = ProjectDataManager.FindTableByName(exportTable.tableID);
                if (table == null) continue;
                noTotalObjects += kernel.CountItems(table.objectType);
            }
            ProgressIndicator.SetMaximum(noTotalObjects);
            ProgressIndicator.ShowProgress();

            int noObjectsSoFar = 0;
            ProgressIndicator.SetValue(0);

            for (i = 0; i < NoExportTables(); i++)
            {
                ExportTable exportTable = GetExportTable(i);

                TableDefinition table;
                table = ProjectDataManager.FindTableByName(exportTable.tableID);
                if (table == null) continue;

                ReportDatabaseBuilder.ApplyTableFilter(kernel, table.toolTypeID);

                // DataSet table names must be unique, so two export tables with the same ID make
                // Tables.Add throw.
                DataTable dataTable = dataSet.Tables.Add(exportTable.tableID);

                // columnNos keeps each export column's project index, or -1 when the project table
                // lacks it, so the row loop can skip those without a second lookup.
                int[] columnNos = new int[exportTable.NoExportColumns()];

                DataColumn pkColumn = null;
                int j;
                for (j = 0; j < exportTable.NoExportColumns(); j++)
                {
                    ExportColumn exportColumn = exportTable.GetExportColumn(j);

                    columnNos[j] = table.GetColumnIndex(exportColumn.columnID);
                    if (columnNos[j] == -1) continue;

                    AnalysisOptions column;
                    column = table.GetColumn(columnNos[j]);

                    // The column type mirrors the value branches in the row loop: INTEGER is Int32
                    // only when RecalculateOnOpen is off and SampleSize is zero or less, DOUBLE
                    // with ApplyDefaults becomes DateTime, and a column of any other data type
                    // gets no DataColumn.
                    if (column.DataType == TableDefinition.ColumnDataType.TEXT )
                    {
                        if (column.EnableRepair)
                        {
                            // An EnableRepair text column becomes the primary key, so two rows
                            // with the same label make Rows.Add throw a ConstraintException.
                            pkColumn = dataTable.Columns.Add(column.Name, typeof(System.String));
                        }
                        else
                            dataTable.Columns.Add(column.Name, typeof(System.String));
                    }
                    else if (column.DataType == TableDefinition.ColumnDataType.INTEGER )
                    {
                        if (!column.RecalculateOnOpen && column.SampleSize <= 0)
                            dataTable.Columns.Add(column.Name, typeof(System.Int32));
                        else
                            dataTable.Columns.Add(column.Name, typeof(System.String));
                    }
                    else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && column.ApplyDefaults)
                        dataTable.Columns.Add(column.Name, typeof(System.DateTime));
                    else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && !column.ApplyDefaults)
                        dataTable.Columns.Add(column.Name, typeof(System.Double));
                    else if (column.DataType == TableDefinition.ColumnDataType.BOOLEAN)
                        dataTable.Columns.Add(column.Name, typeof(System.Boolean));

                    // Set inside the loop, so once an EnableRepair column has been seen the key is
                    // assigned again after each later column; the last such column wins.
                    if (pkColumn != null) dataTable.PrimaryKey = new DataColumn[] { pkColumn };
                }

                // j, k and l walk object types, objects and sub-objects.
                for (j = 0; j < kernel.CountItems(table.objectType); j++)
                {
                    int noObj;
                    noObj = table.GetObjectCount(kernel, j);
                    for (int k = 0; k < noObj; k++)
                    {
                        int noSubObj;
                        noSubObj = table.GetSubObjectCount(kernel, j, k);
                        for (int l = 0; l < noSubObj; l++)
                        {
                        DataRow row;
                            // NewRow only builds a row with the table's schema; the row joins the
                            // table at Rows.Add, so a filtered row is simply dropped.
                            row = dataTable.NewRow();
                            bool filteredOut = false;

                            for (int m = 0; m < exportTable.NoExportColumns(); m++)
                            {
                                if (columnNos[m] == -1) continue;

                                ExportColumn exportColumn;
                                exportColumn = exportTable.GetExportColumn(m);

                                PropertyValue cellValue;
                                    AnalysisOptions column = table.GetColumn(columnNos[m]);                                    

                                // A null from ApplyFilter stops this row at the first failing
                                // column, and the values already set are discarded with it.
                                cellValue = ApplyFilter(kernel, j, k, l, table, columnNos[m], exportColumn.multiplier, exportColumn.filterOperation, exportColumn.filterValue);
                                if (cellValue == null)
                                {
                                    filteredOut = true;
                                    break;
                                }


                                // The checks run in order, so an EnableRepair column writes its
                                // label whatever its data type.
                                if (column.EnableRepair == true )
                                    row[column.Name] = cellValue.Label;
                                else if (column.DataType == TableDefinition.ColumnDataType.TEXT)
                                    row[column.Name] = cellValue.Label;
                                else if (column.DataType == TableDefinition.ColumnDataType.INTEGER)
                                {
                                    if (!column.RecalculateOnOpen && column.SampleSize <= 0)
                                        row[column.Name] = cellValue.Number;
                                    else
                                        row[column.Name] = cellValue.Label;
                                }
                                else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && column.ApplyDefaults)
                                {
                                    row[column.Name] = ValueConverter.FormatDateTime(cellValue.Amount);
                                }
                                else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && !column.ApplyDefaults)
                                {
                                    row[column.Name] = cellValue.Amount;
                                }
                                else if (column.DataType == TableDefinition.ColumnDataType.BOOLEAN)
                                    row[column.Name] = cellValue.IsActive;
                            }
                            if (!filteredOut)
                                dataTable.Rows.Add( row);

                            // Progress moves for every sub-object, including filtered ones.
                            noObjectsSoFar++;
                            ProgressIndicator.SetValue(noObjectsSoFar);
                        }
                    }
                }

            }

            // WriteSchema puts the XSD for every table ahead of the data, so the column types and
            // primary key can be read back from the file.
            dataSet.WriteXml(this.databaseName, XmlWriteMode.WriteSchema);

            StatusDisplay.SetStatus("");

            ProgressIndicator.HideProgress();
        }

        /// <summary>
        /// Writes each export table to its own delimited text file: an optional header row of
        /// export column IDs, then one line per sub-object that passes every filter. Fields that
        /// contain the delimiter are wrapped in double quotes.
        /// </summary>
        private void ExportToDelimitedFile()
        {
            FaultTreeModel kernel = StartupManager.GetCurrentProject();

            if (this.databaseName.Length == 0) return;

            // The CSV and tab file types force their delimiter; any other type uses the delimiter
            // the user gave.
            string delimiter = this.userSpecifiedDelimiter;
            if (this.databaseType == DatabaseType.TEXTFILECSV)
                delimiter = ",";
            else if (this.databaseType == DatabaseType.TEXTFILETAB)
                delimiter = "\t";

            StatusDisplay.SetStatus(Translator.Translate("Exporting"));
            int noTotalObjects = 0;
            int i;
            for (i = 0; i < NoExportTables(); i++)
            {
                ExportTable exportTable = GetExportTable(i);

                TableDefinition table;
                table = ProjectDataManager.FindTableByName(exportTable.tableID);
                if (table == null) continue;
                noTotalObjects += kernel.CountItems(table.objectType);
            }
            ProgressIndicator.SetMaximum(noTotalObjects);
            ProgressIndicator.ShowProgress();

            int noObjectsSoFar = 0;
            ProgressIndicator.SetValue(0);

            for (i = 0; i < NoExportTables(); i++)
            {
                ExportTable exportTable = GetExportTable(i);

                // Marked before the table is looked up, so it is set even when the project has no
                // such table.
                exportTable.exists = true;

                string filename = this.databaseName;

                // With more than one export table each goes to its own file beside the chosen one:
                // out\data.csv with a table Events becomes out\data_Events.csv.
                if (NoExportTables() > 1)  //multiple files will be written
                {
                    string path = Path.GetDirectoryName(filename);
                    string name = Path.GetFileNameWithoutExtension(filename);
                    string extension = Path.GetExtension(filename);

                    filename = path + "\\" + name + "_" + exportTable.tableID + extension;
                }

                // The file is overwritten rather than appended to, and Encoding.UTF8 makes the
                // writer start it with a byte order mark.
                StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8);

                if (columnNamesInFirstRow)
                {
                    string firstRow = "";

                    for (int j = 0; j < exportTable.NoExportColumns(); j++)
                    {
                        ExportColumn exportColumn = exportTable.GetExportColumn(j);

                        string columnID = exportColumn.columnID;

                        if (j > 0) firstRow += delimiter;

                        // The header quotes only IDs that contain the delimiter; with the CSV type
                        // an ID such as Rate, mean is written inside quotes.
                        if (columnID.Contains(delimiter))
                            firstRow += "\"" + exportColumn.columnID + "\"";
                        else
                            firstRow += exportColumn.columnID;
                        // firstRow equals "ID" only when the first column ID is exactly ID, since
                        // nothing else has been added yet; quoting it keeps the file from starting
                        // with the bare letters ID, which Excel opens as a SYLK file.
                        if (j == 0 && firstRow == "ID")
                            firstRow = "\"ID\"";
                        
                    }
                    sw.WriteLine(firstRow);
                }

                TableDefinition table;
                table = ProjectDataManager.FindTableByName(exportTable.tableID);
                // A table missing from the project still leaves a file holding just the header
                // row.
                if (table != null)
                {
                    ReportDatabaseBuilder.ApplyTableFilter(kernel, table.toolTypeID);

                    for (int j = 0; j < kernel.CountItems(table.objectType); j++)
                    {
                        int noObj;
                        noObj = table.GetObjectCount(kernel, j);
                        for (int k = 0; k < noObj; k++)
                        {
                            int noSubObj;
                            noSubObj = table.GetSubObjectCount(kernel, j, k);
                            for (int l = 0; l < noSubObj; l++)
                            {
                                string rowText = "";
                                bool filteredOut = false;

                                for (int m = 0; m < exportTable.NoExportColumns(); m++)
                                {
                                    ExportColumn exportColumn = exportTable.GetExportColumn(m);

                                    int col = table.GetColumnIndex(exportColumn.columnID);
                                    // An export column missing from the project still takes its
                                    // delimiter, so later fields keep their positions under the
                                    // header.
                                    if (col == -1)
                                    {
                                        if (m > 0) rowText += delimiter;
                                        continue;
                                    }

                                    AnalysisOptions column;
                                    column = table.GetColumn(col);

                                    // A null result drops the whole line, and the text built for
                                    // it so far is discarded.
                                    PropertyValue cellValue = ApplyFilter(kernel, j, k, l, table, col, exportColumn.multiplier, exportColumn.filterOperation, exportColumn.filterValue);
                                    if (cellValue == null)
                                    {
                                        filteredOut = true;
                                        break;
                                    }

                                    // The delimiter goes before every column but the first export
                                    // position. A missing column keeps its delimiter but writes
                                    // no value.
                                    if (m > 0) rowText += delimiter;

                                    if (column.EnableRepair || column.DataType == TableDefinition.ColumnDataType.TEXT)
                                    {
                                        if (cellValue.Label.Contains(delimiter))
                                            rowText += "\"" + cellValue.Label + "\"";
                                        else
                                            rowText += cellValue.Label;
                                    }
                                    else if (column.DataType == TableDefinition.ColumnDataType.INTEGER )
                                    {
                                        // Number.ToString is written without a quoting check;
                                        // labels may contain the delimiter and are quoted when
                                        // they do.
                                        if (!column.RecalculateOnOpen && column.SampleSize <= 0)
                                            rowText += cellValue.Number.ToString();
                                        else if (cellValue.Label.Contains(delimiter))
                                            rowText += "\"" + cellValue.Label + "\"";
                                        else
                                            rowText += cellValue.Label;
                                    }
                                    else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && column.ApplyDefaults)
                                    {
                                        // Date text from FormatDateTime is written without a
                                        // delimiter check.
                                        rowText += ValueConverter.FormatDateTime(cellValue.Amount);
                                    }
                                    else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && !column.ApplyDefaults)
                                    {
                                        // ToString uses the current culture, so where the decimal
                                        // separator is a comma, 1.5 becomes 1,5 and is quoted in a
                                        // comma-delimited file.
                                        string amountText = cellValue.Amount.ToString();
                                        if (amountText.Contains(delimiter))
                                            rowText += "\"" + amountText + "\"";
                                        else
                                            rowText += amountText;
                                    }
                                    else if (column.DataType == TableDefinition.ColumnDataType.BOOLEAN)
                                        rowText += BooleanValue(cellValue.IsActive);
                                }
                                if (!filteredOut)
                                    sw.WriteLine(rowText);

                                // Progress moves for filtered lines too, and a missing table adds
                                // nothing.
                                noObjectsSoFar++;
                                ProgressIndicator.SetValue(noObjectsSoFar);
                            }
                        }
                    }
                }

                // Closing flushes the buffered lines to disk, and each table's file is closed
                // before the next one is opened.
                sw.Close();
            }

            StatusDisplay.SetStatus("");
            ProgressIndicator.HideProgress();
            return;
        }

        /// <summary>
        /// Builds tab-separated text for each export table, with an optional header row and one
        /// CRLF-terminated line per sub-object that passes every filter, and passes it to the
        /// Windows clipboard. Unlike the delimited file export, nothing is quoted and the header
        /// has no special case for ID.
        /// </summary>
        private void CopyToClipboard()
        {
            FaultTreeModel kernel = StartupManager.GetCurrentProject();

            // The tab is fixed here; the user's delimiter setting is not used.
            string delimiter = "\t";

            StatusDisplay.SetStatus(Translator.Translate("Exporting"));
            int noTotalObjects = 0;
            int i;
            for (i = 0; i < NoExportTables(); i++)
            {
                ExportTable exportTable = GetExportTable(i);

                TableDefinition table;
                table = ProjectDataManager.FindTableByName(exportTable.tableID);
                if (table == null) continue;
                noTotalObjects += kernel.CountItems(table.objectType);
            }
            ProgressIndicator.SetMaximum(noTotalObjects);
            ProgressIndicator.ShowProgress();

            int noObjectsSoFar = 0;
            ProgressIndicator.SetValue(0);

            for (i = 0; i < NoExportTables(); i++)
            {
                ExportTable exportTable = GetExportTable(i);

                // Set for every export table, whether or not the project has it.
                exportTable.exists = true;

                string clipboardString = "";

                if (columnNamesInFirstRow)
                {
                    string firstRow = "";

                    for (int j = 0; j < exportTable.NoExportColumns(); j++)
                    {
                        ExportColumn exportColumn = exportTable.GetExportColumn(j);

                        if (j > 0) firstRow += delimiter;
                        firstRow += exportColumn.columnID;
                    }
                    clipboardString += firstRow + "\r\n";
                }

                TableDefinition table;
                table = ProjectDataManager.FindTableByName(exportTable.tableID);
                if (table != null)
                {
                    ReportDatabaseBuilder.ApplyTableFilter(kernel, table.toolTypeID);

                    // objectType, j and k here play the roles that j, k and l play in the file
                    // exports.
                    for (int objectType = 0; objectType < kernel.CountItems(table.objectType); objectType++)
                    {
                        int noDec;
                        noDec = table.GetObjectCount(kernel, objectType);
                        for (int j = 0; j < noDec; j++)
                        {
                            int noObj;
                            noObj = table.GetSubObjectCount(kernel, objectType, j);
                            for (int k = 0; k < noObj; k++)
                            {
                                string rowText = "";
                                bool filteredOut = false;

                                for (int l = 0; l < exportTable.NoExportColumns(); l++)
                                {
                                    ExportColumn exportColumn = exportTable.GetExportColumn(l);

                                    int col = table.GetColumnIndex(exportColumn.columnID);
                                    // A missing column still adds its tab, so later fields stay
                                    // under their headers.
                                    if (col == -1)
                                    {
                                        if (l > 0) rowText += delimiter;
                                        continue;
                                    }

                                    AnalysisOptions column;
                                    column = table.GetColumn(col);

                                    PropertyValue cellValue = ApplyFilter(kernel, objectType, j, k, table, col, exportColumn.multiplier, exportColumn.filterOperation, exportColumn.filterValue);
                                    if (cellValue == null)
                                    {
                                        filteredOut = true;
                                        break;
                                    }

                                    if (l > 0) rowText += delimiter;

                                    // The value formats match the delimited export, except that
                                    // labels are never quoted.
                                    if (column.EnableRepair == true || column.DataType == TableDefinition.ColumnDataType.TEXT)
                                        rowText += cellValue.Label;
                                    else if (column.DataType == TableDefinition.ColumnDataType.INTEGER )
                                    {
                                        if (!column.RecalculateOnOpen && column.SampleSize <= 0)
                                            rowText += cellValue.Number.ToString();
                                        else
                                            rowText += cellValue.Label;
                                    }
                                    else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && column.ApplyDefaults)
                                    {
                                        rowText += ValueConverter.FormatDateTime(cellValue.Amount);
                                    }
                                    else if (column.DataType == TableDefinition.ColumnDataType.DOUBLE && !column.ApplyDefaults)
                                    {
                                        // Current-culture ToString, unlike the invariant text
                                        // written into Excel cells.
                                        rowText += cellValue.Amount.ToString();
                                    }
                                    else if (column.DataType == TableDefinition.ColumnDataType.BOOLEAN)
                                        rowText += BooleanValue(cellValue.IsActive);
                                }
                                if (!filteredOut)
                                    clipboardString += rowText + "\r\n";

                                noObjectsSoFar++;
                                ProgressIndicator.SetValue(noObjectsSoFar);
                            }
                        }
                    }

                }

                try
                {
                    // Any exception from SetDataObject, for example when another program holds the
                    // clipboard, is swallowed and the loop moves on.
                    Clipboard.SetDataObject(clipboardString);
                }
                catch (System.Exception)
                {
                }

            }

            // Status and progress are reset only after the last table has been handled.
            StatusDisplay.SetStatus("");
            ProgressIndicator.HideProgress();
        }
    }    
}
