using DocumentFormat.OpenXml.Spreadsheet;

namespace ReliabilityWorkbench
{
    /// <summary>
    /// Finds the workbook sheet of an export table: the sheet is named after the table's tableID.
    /// </summary>
    internal class ExportTableSheetFilter
    {
        public ExportTable targetExportTable;

        public bool MatchesExportTableSheet(Sheet sheet)
        {
            return sheet.Name != null && sheet.Name.Value == targetExportTable.tableID;
        }
    }

    /// <summary>
    /// Same test as ExportTableSheetFilter, used when the export pass writes the rows.
    /// </summary>
    internal class ExportTableNameFilter
    {
        public ExportTable targetExportTable;

        public bool MatchesExportTableName(Sheet sheet)
        {
            return sheet.Name != null && sheet.Name.Value == targetExportTable.tableID;
        }
    }

    /// <summary>
    /// Finds the workbook sheet of a table match: the sheet is named after its externalTableID.
    /// </summary>
    internal class TableMatchContext
    {
        public TableMatch targetTableMatch;

        public bool MatchesTableMatchSheet(Sheet sheet)
        {
            return sheet.Name != null && sheet.Name.Value == targetTableMatch.externalTableID;
        }
    }
}
