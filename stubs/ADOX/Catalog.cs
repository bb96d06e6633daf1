// Stand-in for the ADOX COM library (ADO extensions for DDL, not on this machine), written from
// its callers in ImportExportForm*.cs, ImportExportTemplate*.cs and ReliabilityToolkit.cs: the
// catalogue of tables, columns and primary keys of a database, read from the SQLite file that
// the ADODB connection opened.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Microsoft.Data.Sqlite;

namespace ADOX
{
    public enum DataTypeEnum
    {
        adBSTR, adBigInt, adBoolean, adChar, adDBDate, adDBTime, adDBTimeStamp, adDate, adDecimal, adDouble,
        adInteger, adLongVarChar, adLongVarWChar, adNumeric, adSingle, adSmallInt, adTinyInt, adUnsignedBigInt,
        adUnsignedInt, adUnsignedSmallInt, adUnsignedTinyInt, adVarChar, adVarNumeric, adVarWChar, adWChar
    }

    public class Column
    {
        public string Name;
        public DataTypeEnum Type;
    }

    public class Index
    {
        public bool PrimaryKey;
        public List<Column> Columns = new List<Column>();
    }

    public class Table
    {
        public string Name;
        /// <summary>TABLE, VIEW or SYSTEM TABLE.</summary>
        public string Type;
        public List<Column> Columns = new List<Column>();
        public List<Index> Indexes = new List<Index>();
    }

    public class Catalog
    {
        private object activeConnection;

        public List<Table> Tables = new List<Table>();

        /// <summary>Setting the connection reads the catalogue of its database.</summary>
        public object ActiveConnection
        {
            get { return activeConnection; }
            set
            {
                activeConnection = value;
                // Unlike ADOX, which also accepts a connection string here, this stub casts the
                // value to ADODB.Connection, so a string throws InvalidCastException; it also
                // reads the whole catalogue at once into a plain list.
                Tables = ReadTables(((ADODB.Connection)value).sqlite);
            }
        }

        /// <summary>Creates the (empty) database file that the connection string names.</summary>
        public void Create(string connectionString)
        {
            // ADOX Create also opens the new database, sets it as ActiveConnection and returns
            // that connection; this stub only creates the file and leaves ActiveConnection
            // unchanged.
            using (SqliteConnection connection = OleDbConnection.OpenFile(connectionString, true))
            {
                connection.Close();
            }
        }

        private static List<Table> ReadTables(SqliteConnection connection)
        {
            List<Table> tables = new List<Table>();
            foreach (KeyValuePair<string, string> entry in OleDbConnection.ListTables(connection))
            {
                Table table = new Table();
                table.Name = entry.Key;
                table.Type = entry.Value;
                Index primaryKey = new Index();
                primaryKey.PrimaryKey = true;
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "PRAGMA table_info(\"" + entry.Key.Replace("\"", "\"\"") + "\")";
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Column column = new Column();
                            column.Name = reader.GetString(1);
                            column.Type = TypeOf(reader.IsDBNull(2) ? "" : reader.GetString(2));
                            table.Columns.Add(column);
                            if (reader.GetInt32(5) > 0)
                            {
                                // Key columns are added in table column order, not in their order
                                // within the key as this field numbers them, so a composite key
                                // may list its columns differently from ADOX.
                                primaryKey.Columns.Add(column);
                            }
                        }
                    }
                }
                if (primaryKey.Columns.Count > 0)
                {
                    table.Indexes.Add(primaryKey);
                }
                tables.Add(table);
            }
            return tables;
        }

        /// <summary>The ADO type of a declared column type, as Access reports its own types.</summary>
        private static DataTypeEnum TypeOf(string declaredType)
        {
            string type = declaredType.ToUpperInvariant();
            int bracket = type.IndexOf('(');
            if (bracket >= 0)
            {
                type = type.Substring(0, bracket);
            }
            switch (type.Trim())
            {
                case "INTEGER":
                case "INT":
                case "LONG":
                case "COUNTER":
                case "AUTOINCREMENT":
                    return DataTypeEnum.adInteger;
                case "SMALLINT":
                case "SHORT":
                    return DataTypeEnum.adSmallInt;
                case "BYTE":
                case "TINYINT":
                    return DataTypeEnum.adUnsignedTinyInt;
                case "BIGINT":
                    return DataTypeEnum.adBigInt;
                case "BIT":
                case "YESNO":
                case "BOOLEAN":
                case "LOGICAL":
                    return DataTypeEnum.adBoolean;
                case "DOUBLE":
                case "DOUBLE PRECISION":
                case "FLOAT":
                case "NUMBER":
                    return DataTypeEnum.adDouble;
                case "REAL":
                case "SINGLE":
                    return DataTypeEnum.adSingle;
                case "DECIMAL":
                case "NUMERIC":
                case "CURRENCY":
                case "MONEY":
                    return DataTypeEnum.adNumeric;
                case "DATETIME":
                case "DATE":
                case "TIME":
                    return DataTypeEnum.adDate;
                case "TEXT":
                case "MEMO":
                case "LONGTEXT":
                case "NTEXT":
                    return DataTypeEnum.adLongVarWChar;
                default:
                    return DataTypeEnum.adVarWChar;
            }
        }
    }
}
