/*
 * Holds one row of values, one DataValue per column of the TableDefinition found by table kind,
 * readable by position or by column name.
 */
using System;
using System.Collections.Generic;

namespace ReliabilityWorkbench.Dll
{
    public class DataRow
    {
        internal List<DataValue> Values = new List<DataValue>();
        TableDefinition relationalTable;

        internal DataRow(int tableIndex)
        {
            // With no matching table, Values stays empty, so every lookup returns null.
            relationalTable = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)tableIndex);
            if (relationalTable != null)
            {
                for (int i = 0; i < relationalTable.ColumnCount; i++)
                    Values.Add(new DataValue(relationalTable.GetColumn(i)));
            }
        }

        public DataValue GetValue(int columnIndex)
        {
            if (columnIndex > -1 && columnIndex < Values.Count)
                return (Values[columnIndex] as DataValue);
            return null;
        }

        public DataValue GetValue(string columnID)
        {
            // An unknown name yields an index outside the range and so a null result.
            int columnIndex = relationalTable.GetColumnIndex(columnID);
            if (columnIndex > -1 && columnIndex < Values.Count)
                return (Values[columnIndex] as DataValue);
            else return null;
        }

    }
}
