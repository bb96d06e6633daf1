// Stand-in for the maker's database services library (Calbezo.DatabaseServices.Data.SqlServer),
// written from its callers in ReportDatabaseBuilder.cs and PartsLibrary.cs: a SQL Server database
// on a server (LocalDB), its tables, columns, rows and values. The work is sent through
// System.Data.SqlClient as plain T-SQL; names are bracket-quoted, values go as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Calbezo.DatabaseServices.Data.SqlServer
{
    public class SqlServerDatabase
    {
        public string Server;
        public string Name;
        public string Folder;
        public List<SqlServerTable> Tables = new List<SqlServerTable>();
        private bool attached;

        /// <param name="folder">Folder of the database file, ending with a separator.</param>
        public SqlServerDatabase(string server, string name, string folder)
        {
            Server = server;
            Name = name;
            Folder = folder;
        }

        public string FileName
        {
            get { return Folder + Name + ".mdf"; }
        }

        public SqlConnection CreateConnection()
        {
            string connectionString = ConnectionString(Name);
            if (attached)
            {
                connectionString += ";AttachDbFilename=" + FileName;
            }
            return new SqlConnection(connectionString);
        }

        private string ConnectionString(string catalog)
        {
            return "Data Source=" + Server + ";Initial Catalog=" + catalog + ";Integrated Security=True";
        }

        private static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private void ExecuteOnServer(string commandText, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString("master")))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(commandText, connection);
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        public bool DatabaseExists()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString("master")))
            {
                connection.Open();
                SqlCommand command = new SqlCommand("SELECT name FROM sys.databases WHERE name = @name", connection);
                command.Parameters.AddRange(new SqlParameter[] { new SqlParameter("@name", Name) });
                SqlDataReader reader = command.ExecuteReader();
                bool exists = reader.Read();
                reader.Close();
                return exists;
            }
        }

        public void ClearAllPools()
        {
            SqlConnection.ClearAllPools();
        }

        public void CreateDatabase()
        {
            ExecuteOnServer("CREATE DATABASE " + Quote(Name));
        }

        public void DropDatabase()
        {
            ExecuteOnServer("DROP DATABASE " + Quote(Name));
        }

        public void AttachDatabase()
        {
            ExecuteOnServer("EXEC sp_attach_db @dbname = @name, @filename1 = @file", new SqlParameter("@name", Name), new SqlParameter("@file", FileName));
            attached = true;
        }

        public void DetachDatabase()
        {
            ExecuteOnServer("EXEC sp_detach_db @dbname = @name", new SqlParameter("@name", Name));
            attached = false;
        }

        public void CreateTables()
        {
            using (SqlConnection connection = CreateConnection())
            {
                connection.Open();
                for (int i = 0; i < Tables.Count; i++)
                {
                    // A table with no columns can hold nothing and has no CREATE TABLE: it is left out.
                    if (Tables[i].Columns.Count == 0)
                    {
                        continue;
                    }
                    SqlCommand command = new SqlCommand(Tables[i].CreateStatement(), connection);
                    command.ExecuteNonQuery();
                }
            }
        }
    }

    public class SqlServerTable
    {
        public string Name;
        public List<SqlServerColumn> Columns = new List<SqlServerColumn>();
        public List<SqlServerRow> Rows = new List<SqlServerRow>();

        public SqlServerTable(string name)
        {
            Name = name;
        }

        public string CreateStatement()
        {
            StringBuilder text = new StringBuilder("CREATE TABLE [" + Name.Replace("]", "]]") + "] (");
            for (int i = 0; i < Columns.Count; i++)
            {
                if (i > 0)
                {
                    text.Append(", ");
                }
                text.Append(Columns[i].Definition());
            }
            text.Append(")");
            return text.ToString();
        }

        /// <summary>Inserts every row of Rows, one INSERT each, with the values as parameters.</summary>
        public void InsertRows(SqlConnection connection)
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                List<SqlServerValue> values = Rows[i].Values;
                StringBuilder names = new StringBuilder();
                StringBuilder markers = new StringBuilder();
                SqlParameter[] parameters = new SqlParameter[values.Count];
                for (int j = 0; j < values.Count; j++)
                {
                    if (j > 0)
                    {
                        names.Append(", ");
                        markers.Append(", ");
                    }
                    names.Append("[" + values[j].Name.Replace("]", "]]") + "]");
                    markers.Append("@p" + j.ToString());
                    parameters[j] = new SqlParameter("@p" + j.ToString(), values[j].DataValue ?? DBNull.Value);
                }
                SqlCommand command = new SqlCommand("INSERT INTO [" + Name.Replace("]", "]]") + "] (" + names + ") VALUES (" + markers + ")", connection);
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }
    }

    public class SqlServerColumn
    {
        public string Name;
        public SqlDbType Type;
        /// <summary>Length of a character column; -1 asks for (max).</summary>
        public int Size;
        public bool IsKey;
        public bool AllowNull;

        public SqlServerColumn(string name, SqlDbType type, int size, bool isKey, bool allowNull)
        {
            Name = name;
            Type = type;
            Size = size;
            IsKey = isKey;
            AllowNull = allowNull;
        }

        public SqlServerColumn(string name, SqlDbType type, bool isKey, bool allowNull)
            : this(name, type, 0, isKey, allowNull)
        {
        }

        public string Definition()
        {
            string type = Type.ToString().ToLowerInvariant();
            if (Type == SqlDbType.NVarChar || Type == SqlDbType.VarChar || Type == SqlDbType.NChar || Type == SqlDbType.Char)
            {
                type += Size < 0 ? "(max)" : "(" + Size.ToString() + ")";
            }
            return "[" + Name.Replace("]", "]]") + "] " + type + (AllowNull ? " NULL" : " NOT NULL");
        }
    }

    public class SqlServerRow
    {
        public List<SqlServerValue> Values;

        public SqlServerRow(List<SqlServerValue> values)
        {
            Values = values;
        }
    }

    public class SqlServerValue
    {
        public string Name;
        /// <summary>The value written to the column: text, number, date, flag or bytes.</summary>
        public object DataValue;

        public SqlServerValue(string name)
        {
            Name = name;
        }
    }
}
