// Stand-in for the ADODB COM library (not on this machine), written from its callers in
// ImportExportTemplate.TextImport.cs and ReliabilityToolkit.cs: a connection that ADOX.Catalog reads its
// schema through. The database file of the connection string ("Data Source=...") is an SQLite
// file, opened through Microsoft.Data.Sqlite; a SQL Server database (Provider=sqloledb) is the
// SqlClient stand-in's file of that server and catalogue.
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.Data.Sqlite;

namespace ADODB
{
    public class Connection
    {
        internal SqliteConnection sqlite;

        /// <summary>User name, password and options are not used by an Access file.</summary>
        public void Open(string connectionString, string userID, string password, int options)
        {
            if (connectionString.StartsWith("Provider=sqloledb", StringComparison.OrdinalIgnoreCase))
            {
                SqlConnection server = new SqlConnection(connectionString);
                server.Open();
                sqlite = server.sqlite;
                return;
            }
            sqlite = OleDbConnection.OpenFile(connectionString, false);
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
    }
}
