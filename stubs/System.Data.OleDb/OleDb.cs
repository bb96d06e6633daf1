// Stand-in for System.Data.OleDb (not implemented in Mono; the Access engine is not on this
// machine), written from its callers in ImportExportTemplate*.cs. Compiled into the program, these
// types take the place of the framework's. The database file that a connection string names
// ("Data Source=...") is an SQLite file; the work is handed on to Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        public string ConnectionString { get; set; } = "";

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>Opens the SQLite file named by Data Source; like the Access engine, a missing file is an error.</summary>
        public void Open()
        {
            // Only the Data Source key is read and the Provider key is ignored, whereas the
            // framework's OleDbConnection requires a Provider in its connection string.
            sqlite = OpenFile(ConnectionString, false);
        }

        public void Close()
        {
            if (sqlite != null)
            {
                sqlite.Close();
                sqlite.Dispose();
                sqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// "Tables": one row per table or view, with the columns TABLE_CATALOG, TABLE_SCHEMA,
        /// TABLE_NAME and TABLE_TYPE (TABLE, VIEW or SYSTEM TABLE).
        /// </summary>
        public DataTable GetSchema(string collectionName)
        {
            if (string.Compare(collectionName, "Tables", true, CultureInfo.InvariantCulture) != 0)
            {
                throw new ArgumentException("The requested collection (" + collectionName + ") is not defined.");
            }
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            // On a closed connection, sqlite is null here, so this throws NullReferenceException,
            // whereas the framework's GetSchema throws InvalidOperationException. Any collection
            // other than Tables is refused, while the framework serves many.
            foreach (KeyValuePair<string, string> entry in ListTables(sqlite))
            {
                table.Rows.Add(DBNull.Value, DBNull.Value, entry.Key, entry.Value);
            }
            return table;
        }

        /// <summary>The file named by the connection string's Data Source, opened as SQLite.</summary>
        internal static SqliteConnection OpenFile(string connectionString, bool create)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object dataSource;
            if (!builder.TryGetValue("Data Source", out dataSource) || Convert.ToString(dataSource).Length == 0)
            {
                throw new InvalidOperationException("The connection string names no Data Source.");
            }
            SqliteConnectionStringBuilder sqliteBuilder = new SqliteConnectionStringBuilder();
            sqliteBuilder.DataSource = Convert.ToString(dataSource);
            sqliteBuilder.Mode = create ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite;
            SqliteConnection connection = new SqliteConnection(sqliteBuilder.ToString());
            connection.Open();
            return connection;
        }

        /// <summary>Table and view names with their type as the Access catalogue reports it.</summary>
        internal static List<KeyValuePair<string, string>> ListTables(SqliteConnection connection)
        {
            List<KeyValuePair<string, string>> tables = new List<KeyValuePair<string, string>>();
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT name, type FROM sqlite_master WHERE type IN ('table', 'view') ORDER BY name";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);
                        string type = reader.GetString(1) == "view" ? "VIEW" : "TABLE";
                        if (name.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase))
                        {
                            type = "SYSTEM TABLE";
                        }
                        tables.Add(new KeyValuePair<string, string>(name, type));
                    }
                }
            }
            return tables;
        }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public object Value;

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
    }

    /// <summary>Parameters are positional, as in OLE DB: the n-th one fills the n-th "?" of the command text.</summary>
    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand : IDisposable
    {
        public string CommandText;
        public OleDbConnection Connection;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = CreateSqliteCommand();
            return new OleDbDataReader(command, command.ExecuteReader());
        }

        /// <summary>
        /// The body is empty in this stub. Each SqliteCommand made for this command is disposed by
        /// ExecuteNonQuery or by the reader's Close, so none is held here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>Each "?" outside quotes and brackets becomes the named parameter @pN.</summary>
        private SqliteCommand CreateSqliteCommand()
        {
            if (Connection == null || Connection.sqlite == null)
            {
                throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");
            }
            StringBuilder text = new StringBuilder();
            char quote = '\0';
            int parameterIndex = 0;
            foreach (char c in CommandText)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '[')
                {
                    quote = ']';
                }
                else if (c == '?')
                {
                    text.Append("@p" + parameterIndex.ToString(CultureInfo.InvariantCulture));
                    parameterIndex++;
                    continue;
                }
                text.Append(c);
            }
            SqliteCommand command = Connection.sqlite.CreateCommand();
            command.CommandText = text.ToString();
            for (int i = 0; i < Parameters.Count; i++)
            {
                command.Parameters.AddWithValue("@p" + i.ToString(CultureInfo.InvariantCulture), Parameters[i].Value ?? DBNull.Value);
            }
            return command;
        }
    }

    /// <summary>
    /// Reads rows as the Access engine types them: the CLR type of a column follows its declared
    /// type (INTEGER is int, DOUBLE double, DATETIME DateTime, BIT bool, TEXT string...), not the
    /// storage class SQLite gives each value.
    /// </summary>
    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
            // Closing the reader also disposes the SqliteCommand made for it, which the
            // framework's reader does not do to its command.
            command.Dispose();
        }

        public void Dispose()
        {
            Close();
        }

        public bool IsDBNull(int i)
        {
            return reader.IsDBNull(i);
        }

        public string GetName(int i)
        {
            return reader.GetName(i);
        }

        public Type GetFieldType(int i)
        {
            Type declared = DeclaredType(reader.GetDataTypeName(i));
            return declared ?? reader.GetFieldType(i);
        }

        public object GetValue(int i)
        {
            if (reader.IsDBNull(i))
            {
                return DBNull.Value;
            }
            Type type = GetFieldType(i);
            if (type == typeof(int)) return GetInt32(i);
            if (type == typeof(short)) return GetInt16(i);
            if (type == typeof(byte)) return reader.GetByte(i);
            if (type == typeof(bool)) return GetBoolean(i);
            if (type == typeof(double)) return GetDouble(i);
            if (type == typeof(float)) return reader.GetFloat(i);
            if (type == typeof(decimal)) return GetDecimal(i);
            if (type == typeof(DateTime)) return GetDateTime(i);
            if (type == typeof(string)) return GetString(i);
            return reader.GetValue(i);
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public string GetString(int i)
        {
            return reader.GetString(i);
        }

        public short GetInt16(int i)
        {
            return Convert.ToInt16(reader.GetValue(i), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// These getters convert the stored value with Convert in the current culture, so the text
        /// "12" reads as 12. The framework's OleDbDataReader performs no conversion and throws
        /// InvalidCastException when the column is not of the requested type.
        /// </summary>
        public int GetInt32(int i)
        {
            return Convert.ToInt32(reader.GetValue(i), CultureInfo.CurrentCulture);
        }

        public long GetInt64(int i)
        {
            return Convert.ToInt64(reader.GetValue(i), CultureInfo.CurrentCulture);
        }

        public double GetDouble(int i)
        {
            return Convert.ToDouble(reader.GetValue(i), CultureInfo.CurrentCulture);
        }

        public decimal GetDecimal(int i)
        {
            return Convert.ToDecimal(reader.GetValue(i), CultureInfo.CurrentCulture);
        }

        /// <summary>True, False, -1, 1 and 0 all read as the Access Yes/No they were written as.</summary>
        public bool GetBoolean(int i)
        {
            object value = reader.GetValue(i);
            if (value is string)
            {
                string text = ((string)value).Trim();
                long number;
                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    return number != 0;
                }
                return bool.Parse(text);
            }
            return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>A date written as text is read in the current culture, as Access converts it on insert; a number is an OLE date.</summary>
        public DateTime GetDateTime(int i)
        {
            object value = reader.GetValue(i);
            if (value is string)
            {
                return DateTime.Parse((string)value, CultureInfo.CurrentCulture);
            }
            return DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
        }

        internal static Type DeclaredType(string declaredType)
        {
            string type = (declaredType ?? "").ToUpperInvariant();
            int bracket = type.IndexOf('(');
            if (bracket >= 0)
            {
                type = type.Substring(0, bracket);
            }
            type = type.Trim();
            switch (type)
            {
                case "":
                    return null;
                case "INTEGER":
                case "INT":
                case "LONG":
                case "COUNTER":
                case "AUTOINCREMENT":
                    return typeof(int);
                case "SMALLINT":
                case "SHORT":
                    return typeof(short);
                case "BYTE":
                case "TINYINT":
                    return typeof(byte);
                case "BIGINT":
                    return typeof(long);
                case "BIT":
                case "YESNO":
                case "BOOLEAN":
                case "LOGICAL":
                    return typeof(bool);
                case "DOUBLE":
                case "DOUBLE PRECISION":
                case "FLOAT":
                case "NUMBER":
                    return typeof(double);
                case "REAL":
                case "SINGLE":
                    return typeof(float);
                case "DECIMAL":
                case "NUMERIC":
                case "CURRENCY":
                case "MONEY":
                    return typeof(decimal);
                case "DATETIME":
                case "DATE":
                case "TIME":
                    return typeof(DateTime);
                default:
                    return typeof(string);
            }
        }
    }
}
