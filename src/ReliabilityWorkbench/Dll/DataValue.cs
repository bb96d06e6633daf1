/*
 * Stores one cell's value in four typed fields tied to a column definition; each setter checks the
 * value against that definition and returns false without changing anything when it is rejected,
 * while each getter returns its stored field whatever the column type and whether or not a value
 * was ever set.
 */
using System;

namespace ReliabilityWorkbench.Dll
{
    public partial class DataValue
    {
        internal String StringValue;
        internal int Int32Value;
        internal double DoubleValue;
        internal bool BoolValue;
        internal AnalysisOptions ColumnDefinition;

        /// <summary>
        /// Starts false and becomes true only after a setter accepts a value.
        /// </summary>
        internal bool HasValue;

        internal DataValue(AnalysisOptions column)
        {
            this.StringValue = "";
            this.Int32Value = 0;
            this.DoubleValue = 0;
            this.BoolValue = false;
            this.ColumnDefinition = column;
        }

        public bool SetString(string stringValue)
        {
            // A string is refused only when all four tests fail, so a foreign key column, a column
            // with options or one that accepts text takes a string even if its type is not String.
            if (ColumnDefinition.DataType != TableDefinition.ColumnDataType.String && !ColumnDefinition.ForeignKey && ColumnDefinition.OptionCount == 0 && !ColumnDefinition.AcceptsText)
                return false;
            this.StringValue = stringValue;
            this.HasValue = true;
            return true;
        }

        public bool SetInt32(int int32Value)
        {
            if (ColumnDefinition.DataType != TableDefinition.ColumnDataType.Int32)
                return false;
            
            if (int32Value >= ColumnDefinition.IntegerMinimum && int32Value <= ColumnDefinition.IntegerMaximum)
            {
                // For option columns the value must also be an option index: with minimum 0,
                // maximum 10 and three options, 2 is stored but 5 returns false.
                if (ColumnDefinition.OptionCount > 0 && (int32Value < 0 || int32Value >= ColumnDefinition.OptionCount))
                    return false;
                this.Int32Value = int32Value;
                this.HasValue = true;
                return true;
            }
            return false;
        }

        public bool SetDouble(double doubleValue)
        {
            if (ColumnDefinition.DataType != TableDefinition.ColumnDataType.Double)
                return false;
            if (doubleValue >= ColumnDefinition.DoubleMinimum && doubleValue <= ColumnDefinition.DoubleMaximum)
            {
                this.DoubleValue = doubleValue;
                this.HasValue = true;
                return true;
            }
            return false;
        }

        public bool SetBool(bool boolValue)
        {
            if (ColumnDefinition.DataType != TableDefinition.ColumnDataType.Bool)
                return false;
            this.BoolValue = boolValue;
            this.HasValue = true;
            return true;
        }


        public string GetString()
        {
            return this.StringValue;
        }

        public int GetInt32()
        {
            return this.Int32Value;
        }

        public double GetDouble()
        {
            return this.DoubleValue;
        }

        public bool GetBool()
        {
            return this.BoolValue;
        }
    }
}
