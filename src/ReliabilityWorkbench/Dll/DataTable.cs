/*
 * Keeps a named table's column list and row list, finding columns by position or by
 * case-insensitive name, and adding rows whose values are built from the table definition matched
 * by the table's id rather than from its own column list.
 */
using System;
using System.Collections.Generic;

namespace ReliabilityWorkbench.Dll
{
    public class DataTable
    {
        public readonly string Name;
        public readonly string description;
        internal int TableId;
        internal List<DataColumn> Columns = new List<DataColumn>();
        internal List<DataRow> Rows = new List<DataRow>();

        internal DataTable(string tableName, string description, int tableIndex)
        {
            this.Name = tableName;
            this.description = description;
            this.TableId = tableIndex;
        }

        public DataColumn GetColumn(int columnIndex)
        {
            if (columnIndex > -1 && columnIndex < Columns.Count)
                return (Columns[columnIndex] as DataColumn);
            else return null;
        }

        public DataColumn GetColumn(string columnID)
        {
            int i;
            for (i = 0; i < Columns.Count; i++)
                if (String.Compare(Columns[i].Name, columnID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                    break;
            if (i >= Columns.Count)
                return null;
            return (Columns[i] as DataColumn);
        }

        public int GetColumnIndex(string columnID)
        {
            int i;
            for (i = 0; i < Columns.Count; i++)
                if (String.Compare(Columns[i].Name, columnID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                    break;
            // Uses the same match rule as GetColumn(string), returning -1 when no name matches.
            if (i >= Columns.Count)
                return -1;
            return i;
        }

        public int ColumnCount()
        {
            return Columns.Count;
        }

        public int AddRow()
        {
            DataRow row = new DataRow(this.TableId);
            Rows.Add(row);
            // The new row is appended, so its index is the old count: with three rows present,
            // AddRow returns 3.
            return Rows.Count - 1;
        }

        public DataRow GetRow(int rowIndex)
        {
            if (rowIndex > -1 && rowIndex < Rows.Count)
                return (Rows[rowIndex] as DataRow);
            else return null;
        }

        public int RowCount()
        {
            return Rows.Count;
        }

        internal void ClearRows()
        {
            Rows.Clear();
        }
    }
}
