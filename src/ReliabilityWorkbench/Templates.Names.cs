/*
 * Exposes each backing field under extra property names. Every getter and setter here goes
 * straight to one field with no checks or conversion, so writing through any alias changes what
 * the other names read.
 */
namespace ReliabilityWorkbench
{
    // The other names the import/export code reads these fields under.
    public partial class ColumnTypeData
    {
        internal TableDefinition.ColumnDataType DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>
        /// Same field as DataType, so setting either one changes both.
        /// </summary>
        internal TableDefinition.ColumnDataType type
        {
            get { return dataType; }
            set { dataType = value; }
        }
    }

    public partial class ExcelSchemaTable
    {
        public string name
        {
            get { return TableID; }
            set { TableID = value; }
        }
    }

    public partial class ExcelSchemaColumn
    {
        public string name
        {
            get { return ColumnID; }
            set { ColumnID = value; }
        }

        /// <summary>
        /// Shares ColumnID with name, so the last write through either wins.
        /// </summary>
        public string columnName
        {
            get { return ColumnID; }
            set { ColumnID = value; }
        }
    }
}
