/*
 * Builds a read-only description of one table column from an AnalysisOptions definition,
 * translating its data type into the local DataType enum and copying its key, range and option
 * settings into public readonly fields that cannot change after construction.
 */
using System;

namespace ReliabilityWorkbench.Dll
{
    public class DataColumn
    {
        public readonly string Name;
        public readonly string description;
        public readonly DataType dataType;
        public readonly bool primaryKey;
        public readonly bool foreignKey;
        public readonly int foreignTableIndex;
        public readonly int integerMinimum, integerMaximum;
        public readonly double doubleMinimum, doubleMaximum;
        public readonly int noOptions;
        public readonly string[] optionText;

        public enum DataType { String, Int32, Double, Bool };

        internal DataColumn(AnalysisOptions column)
        {
            this.Name = column.Name;
            this.description = column.Description;
            // Int32, Double and Bool map to their matching members; any other column type, String
            // included, becomes DataType.String.
            if (column.DataType == TableDefinition.ColumnDataType.Int32)
                this.dataType = DataColumn.DataType.Int32;
            else if (column.DataType == TableDefinition.ColumnDataType.Double)
                this.dataType = DataColumn.DataType.Double;
            else if (column.DataType == TableDefinition.ColumnDataType.Bool)
                this.dataType = DataColumn.DataType.Bool;
            else
                this.dataType = DataColumn.DataType.String;
            this.primaryKey = column.PrimaryKey;
            this.foreignKey = column.ForeignKey;
            this.foreignTableIndex = (int)column.ForeignTable;
            this.integerMinimum = column.IntegerMinimum;
            this.integerMaximum = column.IntegerMaximum;
            this.doubleMinimum = column.DoubleMinimum;
            this.doubleMaximum = column.DoubleMaximum;
            this.noOptions = column.OptionCount;
            // A new array sized by OptionCount is filled from the first OptionCount entries of
            // OptionText, so noOptions always equals optionText.Length.
            this.optionText = new string[column.OptionCount];
            for (int i = 0; i < column.OptionCount; i++)
                this.optionText[i] = column.OptionText[i];
        }
    }
}
