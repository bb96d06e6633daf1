// Stand-in for System.Data.SqlClient (no SQL Server or LocalDB runs on this machine), written from
// its callers in ReportDatabaseBuilder.cs, PartsLibrary.cs, ImportExportTemplate*.cs,
// ImportExportForm.cs, SqlServerBrowser.cs and the Calbezo.DatabaseServices stand-in. Compiled into
// the program, these types take the place of the framework's. Each database of a server is an
// SQLite file on this machine: <folder>/<server>/<catalogue>.mdf, where <folder> is the setting
// SqlServerDataFolder (appSettings; default: SqlServer under the local application data folder).
// A connection string's AttachDbFilename names the SQLite file itself. The statements the callers
// send to a server (CREATE/DROP DATABASE, sp_attach_db, sp_detach_db) act on those files, and the
// catalogue views they read (sys.databases, sys.tables, sys.schemas) are filled from the folder and
// from SQLite's own catalogue. The work is handed on to Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlConnectionStringBuilder()
        {
        }

        public SqlConnectionStringBuilder(string connectionString)
        {
            // Any keyword is kept as written, synonyms included, and Get then looks them up. The
            // framework's builder throws ArgumentException on an unknown keyword and stores
            // synonyms under their canonical names.
            ConnectionString = connectionString;
        }

        /// <summary>The value of a key or of one of its synonyms (Server, Database, UID...).</summary>
        private string Get(string key)
        {
            string[] names;
            switch (key)
            {
                case "Data Source": names = new string[] { key, "Server", "Address", "Addr", "Network Address" }; break;
                case "Initial Catalog": names = new string[] { key, "Database" }; break;
                case "AttachDbFilename": names = new string[] { key, "Initial File Name", "Extended Properties" }; break;
                case "Integrated Security": names = new string[] { key, "Trusted_Connection" }; break;
                case "User ID": names = new string[] { key, "UID", "User" }; break;
                case "Password": names = new string[] { key, "PWD" }; break;
                default: names = new string[] { key }; break;
            }
            foreach (string name in names)
            {
                object value;
                if (TryGetValue(name, out value))
                {
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
            return "";
        }

        public string DataSource
        {
            get { return Get("Data Source"); }
            set { this["Data Source"] = value; }
        }

        public string InitialCatalog
        {
            get { return Get("Initial Catalog"); }
            set { this["Initial Catalog"] = value; }
        }

        public string AttachDBFilename
        {
            get { return Get("AttachDbFilename"); }
            set { this["AttachDbFilename"] = value; }
        }

        public bool IntegratedSecurity
        {
            // Only SSPI and true/false are read here; "yes" or "no" makes bool.Parse throw, where
            // the framework's builder takes them as true and false.
            get { string value = Get("Integrated Security"); return value.Length > 0 && (string.Equals(value, "SSPI", StringComparison.OrdinalIgnoreCase) || bool.Parse(value)); }
            set { this["Integrated Security"] = value; }
        }

        public string UserID
        {
            get { return Get("User ID"); }
            set { this["User ID"] = value; }
        }

        public string Password
        {
            get { return Get("Password"); }
            set { this["Password"] = value; }
        }

        public bool PersistSecurityInfo
        {
            get { string value = Get("Persist Security Info"); return value.Length > 0 && bool.Parse(value); }
            set { this["Persist Security Info"] = value; }
        }

        public int ConnectTimeout
        {
            get { string value = Get("Connect Timeout"); return value.Length > 0 ? int.Parse(value, CultureInfo.InvariantCulture) : 15; }
            set { this["Connect Timeout"] = value; }
        }
    }

    public class SqlConnection : IDisposable
    {
        internal SqliteConnection sqlite;
        /// <summary>Databases attached by sp_attach_db in this process: server|name to file.</summary>
        private static readonly Dictionary<string, string> attached = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string ConnectionString { get; set; } = "";

        public SqlConnection()
        {
        }

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return sqlite != null ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public string DataSource
        {
            get { return new SqlConnectionStringBuilder(ConnectionString).DataSource; }
        }

        public string Database
        {
            get { return Catalog(new SqlConnectionStringBuilder(ConnectionString)); }
        }

        private static string Catalog(SqlConnectionStringBuilder builder)
        {
            return builder.InitialCatalog.Length > 0 ? builder.InitialCatalog : "master";
        }

        /// <summary>Opens the SQLite file of the connection's database; a database that does not exist is an error, as on a server.</summary>
        public void Open()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionString);
            string file = builder.AttachDBFilename.Length > 0 ? builder.AttachDBFilename : DatabaseFile(builder.DataSource, Catalog(builder));
            // The callers join paths with a backslash, which SQLite would take as part of a file name here.
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            bool master = builder.AttachDBFilename.Length == 0 && string.Equals(Catalog(builder), "master", StringComparison.OrdinalIgnoreCase);
            if (!master && !File.Exists(file))
            {
                throw new InvalidOperationException("Cannot open database \"" + Catalog(builder) + "\" requested by the login. The login failed.");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            SqliteConnectionStringBuilder sqliteBuilder = new SqliteConnectionStringBuilder();
            sqliteBuilder.DataSource = file;
            sqliteBuilder.Mode = SqliteOpenMode.ReadWriteCreate;
            sqlite = new SqliteConnection(sqliteBuilder.ToString());
            // Opening a connection that is already open makes a new SQLite connection in place of
            // the one held, where SqlClient throws InvalidOperationException.
            sqlite.Open();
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
        /// "Tables": one row per table or view, with the columns TABLE_CATALOG, TABLE_SCHEMA (dbo),
        /// TABLE_NAME and TABLE_TYPE (BASE TABLE or VIEW), as SQL Server reports them.
        /// </summary>
        public DataTable GetSchema(string collectionName)
        {
            // Only the Tables collection is known here. Any other, such as Columns or
            // MetaDataCollections, throws, while SqlClient supports them.
            if (string.Compare(collectionName, "Tables", true, CultureInfo.InvariantCulture) != 0)
            {
                throw new ArgumentException("The requested collection (" + collectionName + ") is not defined.");
            }
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            using (SqliteCommand command = sqlite.CreateCommand())
            {
                command.CommandText = "SELECT name, type FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite[_]%' ESCAPE '[' ORDER BY name";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        table.Rows.Add(Database, "dbo", reader.GetString(0), reader.GetString(1) == "view" ? "VIEW" : "BASE TABLE");
                    }
                }
            }
            return table;
        }

        public SqlCommand CreateCommand()
        {
            return new SqlCommand("", this);
        }

        public static void ClearAllPools()
        {
            SqliteConnection.ClearAllPools();
        }

        /// <summary>The folder of a server's database files (setting SqlServerDataFolder).</summary>
        internal static string ServerFolder(string server)
        {
            string folder = ConfigurationManager.AppSettings["SqlServerDataFolder"];
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SqlServer");
            }
            string name = server.Trim().Length > 0 ? server.Trim() : "(local)";
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return Path.Combine(folder, name.Replace('\\', '_').Replace('/', '_').ToLowerInvariant());
        }

        internal static string DatabaseFile(string server, string catalog)
        {
            string file;
            if (attached.TryGetValue(server + "|" + catalog, out file))
            {
                return file;
            }
            return Path.Combine(ServerFolder(server), catalog + ".mdf");
        }

        /// <summary>Names of the server's databases: master, the files of its folder and the attached files.</summary>
        internal static List<string> DatabaseNames(string server)
        {
            List<string> names = new List<string>();
            names.Add("master");
            string folder = ServerFolder(server);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.mdf"))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (!names.Contains(name))
                    {
                        names.Add(name);
                    }
                }
            }
            foreach (string key in attached.Keys)
            {
                string[] parts = key.Split('|');
                if (string.Equals(parts[0], server, StringComparison.OrdinalIgnoreCase) && !names.Contains(parts[1]))
                {
                    names.Add(parts[1]);
                }
            }
            return names;
        }

        internal static void Attach(string server, string name, string file)
        {
            if (!File.Exists(file))
            {
                throw new InvalidOperationException("Unable to open the physical file \"" + file + "\".");
            }
            attached[server + "|" + name] = file;
        }

        internal static void Detach(string server, string name)
        {
            attached.Remove(server + "|" + name);
        }
    }

    public class SqlParameter
    {
        public string ParameterName;
        public object Value;

        public SqlParameter()
        {
        }

        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }
    }

    public class SqlParameterCollection : List<SqlParameter>
    {
        public SqlParameter AddWithValue(string parameterName, object value)
        {
            SqlParameter parameter = new SqlParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    public class SqlCommand : IDisposable
    {
        public string CommandText = "";
        public SqlConnection Connection;
        /// <summary>
        /// CommandTimeout and CommandType are never read in this stub, so a StoredProcedure command
        /// is sent as its text. SqlClient applies the timeout and calls the named procedure.
        /// </summary>
        public int CommandTimeout = 30;
        public CommandType CommandType = CommandType.Text;
        public SqlParameterCollection Parameters = new SqlParameterCollection();

        public SqlCommand()
        {
        }

        public SqlCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public int ExecuteNonQuery()
        {
            if (ExecuteServerStatement())
            {
                return -1;
            }
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        public SqlDataReader ExecuteReader()
        {
            SqliteCommand command = CreateSqliteCommand();
            return new SqlDataReader(command, command.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            using (SqlDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public void Dispose()
        {
        }

        private string Server
        {
            get { return new SqlConnectionStringBuilder(Connection.ConnectionString).DataSource; }
        }

        private object ParameterValue(string name)
        {
            foreach (SqlParameter parameter in Parameters)
            {
                if (string.Equals(parameter.ParameterName.TrimStart('@'), name.TrimStart('@'), StringComparison.OrdinalIgnoreCase))
                {
                    return parameter.Value;
                }
            }
            return null;
        }

        /// <summary>A name given as [name], 'name', name or a @parameter.</summary>
        private string NameArgument(string text)
        {
            text = text.Trim();
            if (text.StartsWith("@"))
            {
                return Convert.ToString(ParameterValue(text), CultureInfo.InvariantCulture);
            }
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                return text.Substring(1, text.Length - 2).Replace("]]", "]");
            }
            if (text.StartsWith("N'"))
            {
                text = text.Substring(1);
            }
            if (text.StartsWith("'") && text.EndsWith("'"))
            {
                return text.Substring(1, text.Length - 2).Replace("''", "'");
            }
            return text;
        }

        /// <summary>The server-level statements: database files are created, dropped, attached and detached.</summary>
        private bool ExecuteServerStatement()
        {
            string text = CommandText.Trim().TrimEnd(';');
            Match match = Regex.Match(text, @"^CREATE\s+DATABASE\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (match.Success)
            {
                // Everything after DATABASE is taken as the name, so an ON, LOG ON or COLLATE
                // clause ends up in the file name instead of shaping the database.
                string file = SqlConnection.DatabaseFile(Server, NameArgument(match.Groups[1].Value));
                if (File.Exists(file))
                {
                    throw new InvalidOperationException("Database '" + NameArgument(match.Groups[1].Value) + "' already exists. Choose a different database name.");
                }
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
                {
                    connection.Open();
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        // An empty SQLite file is written only with its first page.
                        command.CommandText = "PRAGMA user_version = 1";
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            match = Regex.Match(text, @"^DROP\s+DATABASE\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (match.Success)
            {
                string file = SqlConnection.DatabaseFile(Server, NameArgument(match.Groups[1].Value));
                if (!File.Exists(file))
                {
                    throw new InvalidOperationException("Cannot drop the database '" + NameArgument(match.Groups[1].Value) + "', because it does not exist.");
                }
                SqliteConnection.ClearAllPools();
                File.Delete(file);
                return true;
            }
            match = Regex.Match(text, @"^EXEC(UTE)?\s+sp_attach_db\s+(@dbname\s*=\s*)?([^,]+),\s*(@filename1\s*=\s*)?(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (match.Success)
            {
                // The attachment lives only in the static dictionary of this process, so it is
                // gone once the process ends. SQL Server records it in master, where it outlasts a
                // restart.
                SqlConnection.Attach(Server, NameArgument(match.Groups[3].Value), NameArgument(match.Groups[5].Value));
                return true;
            }
            match = Regex.Match(text, @"^EXEC(UTE)?\s+sp_detach_db\s+(@dbname\s*=\s*)?(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (match.Success)
            {
                // Only an attachment is removed. A database whose file lies in the server folder
                // stays listed and openable, while SQL Server takes a detached database off the
                // server.
                SqlConnection.Detach(Server, NameArgument(match.Groups[3].Value));
                return true;
            }
            return false;
        }

        private SqliteCommand CreateSqliteCommand()
        {
            if (Connection == null || Connection.sqlite == null)
            {
                throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");
            }
            string text = CommandText;
            // SQLite takes no length "max": nvarchar(max) is nvarchar, of any length.
            text = Regex.Replace(text, @"\(\s*max\s*\)", "", RegexOptions.IgnoreCase);
            // SQLite has no SELECT TOP n: the row count goes to a LIMIT at the end of the statement.
            text = Regex.Replace(text, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // One SQLite file is one database with one schema: the owner dbo ([dbo].Parts) names its main one.
            text = Regex.Replace(text, @"(\[dbo\]|\bdbo)\s*\.", "main.", RegexOptions.IgnoreCase);
            if (Regex.IsMatch(text, @"\bsys\s*\.", RegexOptions.IgnoreCase))
            {
                FillCatalogue();
            }
            SqliteCommand command = Connection.sqlite.CreateCommand();
            command.CommandText = text;
            foreach (SqlParameter parameter in Parameters)
            {
                string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                // A null Value is sent as NULL here. SqlClient treats such a parameter as not
                // supplied, and the server rejects the query.
                command.Parameters.AddWithValue(name, parameter.Value ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>The catalogue views, in an in-memory schema "sys": databases from the server folder, tables and schemas from sqlite_master.</summary>
        private void FillCatalogue()
        {
            List<string> tables = new List<string>();
            using (SqliteCommand command = Connection.sqlite.CreateCommand())
            {
                command.CommandText = "SELECT name FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite[_]%' ESCAPE '[' ORDER BY name";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Add(reader.GetString(0));
                    }
                }
            }
            using (SqliteCommand command = Connection.sqlite.CreateCommand())
            {
                command.CommandText = "SELECT count(*) FROM pragma_database_list WHERE name = 'sys'";
                if (Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture) == 0)
                {
                    command.CommandText = "ATTACH DATABASE ':memory:' AS sys";
                    command.ExecuteNonQuery();
                }
                command.CommandText = "DROP TABLE IF EXISTS sys.databases; DROP TABLE IF EXISTS sys.tables; DROP TABLE IF EXISTS sys.schemas; " +
                    "CREATE TABLE sys.databases (name nvarchar, database_id int); " +
                    "CREATE TABLE sys.tables (name nvarchar, object_id int, schema_id int, type nvarchar, type_desc nvarchar); " +
                    "CREATE TABLE sys.schemas (name nvarchar, schema_id int); " +
                    "INSERT INTO sys.schemas VALUES ('dbo', 1)";
                command.ExecuteNonQuery();
            }
            List<string> databases = SqlConnection.DatabaseNames(Server);
            // Only master and this server's files and attachments are listed, so a server's
            // tempdb, model and msdb are missing. Past master, which is 1 in both, database_id
            // differs from a server's.
            for (int i = 0; i < databases.Count; i++)
            {
                using (SqliteCommand command = Connection.sqlite.CreateCommand())
                {
                    command.CommandText = "INSERT INTO sys.databases VALUES (@name, @id)";
                    command.Parameters.AddWithValue("@name", databases[i]);
                    command.Parameters.AddWithValue("@id", i + 1);
                    command.ExecuteNonQuery();
                }
            }
            for (int i = 0; i < tables.Count; i++)
            {
                using (SqliteCommand command = Connection.sqlite.CreateCommand())
                {
                    // Every table gets schema_id 1 (dbo), type U and object ids 1, 2, ... in name
                    // order. On a server, sys.tables has many more columns than these five.
                    command.CommandText = "INSERT INTO sys.tables VALUES (@name, @id, 1, 'U', 'USER_TABLE')";
                    command.Parameters.AddWithValue("@name", tables[i]);
                    command.Parameters.AddWithValue("@id", i + 1);
                    command.ExecuteNonQuery();
                }
            }
        }
    }

    /// <summary>
    /// Reads rows as SQL Server types them: the CLR type of a column follows its declared type
    /// (int, float, bit, datetime, nvarchar, image...), not the storage class SQLite gives each value.
    /// </summary>
    public class SqlDataReader : IDisposable
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;

        internal SqlDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public bool HasRows
        {
            get { return reader.HasRows; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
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

        public DataTable GetSchemaTable()
        {
            return reader.GetSchemaTable();
        }

        public int GetOrdinal(string name)
        {
            return reader.GetOrdinal(name);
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
            if (type == typeof(long)) return GetInt64(i);
            if (type == typeof(byte)) return reader.GetByte(i);
            if (type == typeof(bool)) return GetBoolean(i);
            if (type == typeof(double)) return GetDouble(i);
            if (type == typeof(float)) return reader.GetFloat(i);
            if (type == typeof(decimal)) return GetDecimal(i);
            if (type == typeof(DateTime)) return GetDateTime(i);
            if (type == typeof(byte[])) return reader.GetValue(i) as byte[] ?? reader.GetFieldValue<byte[]>(i);
            if (type == typeof(string)) return GetString(i);
            return reader.GetValue(i);
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get { return GetValue(reader.GetOrdinal(name)); }
        }

        public string GetString(int i)
        {
            // GetString and the Get methods below convert whatever value is stored. SqlClient
            // throws InvalidCastException when the column is not of the type asked for.
            return Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public short GetInt16(int i)
        {
            return Convert.ToInt16(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public long GetInt64(int i)
        {
            return Convert.ToInt64(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public double GetDouble(int i)
        {
            return Convert.ToDouble(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public decimal GetDecimal(int i)
        {
            return Convert.ToDecimal(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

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

        /// <summary>Dates are written by Microsoft.Data.Sqlite as ISO text.</summary>
        public DateTime GetDateTime(int i)
        {
            object value = reader.GetValue(i);
            if (value is string)
            {
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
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
            switch (type.Trim())
            {
                // A computed column has no declared type, so GetFieldType falls back to SQLite's
                // type: count(*) reads as long here, where SQL Server gives int.
                case "":
                    return null;
                case "INT":
                case "INTEGER":
                    return typeof(int);
                case "SMALLINT":
                    return typeof(short);
                case "TINYINT":
                    return typeof(byte);
                case "BIGINT":
                    return typeof(long);
                case "BIT":
                    return typeof(bool);
                case "FLOAT":
                case "DOUBLE PRECISION":
                    return typeof(double);
                case "REAL":
                    return typeof(float);
                case "DECIMAL":
                case "NUMERIC":
                case "MONEY":
                case "SMALLMONEY":
                    return typeof(decimal);
                case "DATETIME":
                case "DATETIME2":
                case "SMALLDATETIME":
                case "DATE":
                    return typeof(DateTime);
                case "IMAGE":
                case "VARBINARY":
                case "BINARY":
                case "BLOB":
                    return typeof(byte[]);
                // Any other declared type gives string, uniqueidentifier included, which SqlClient
                // reads as a Guid.
                default:
                    return typeof(string);
            }
        }
    }
}
