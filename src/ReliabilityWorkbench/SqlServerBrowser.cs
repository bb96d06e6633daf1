/*
 * Finds SQL Server instances and lists their user databases and tables. GetServers merges a UDP
 * broadcast on the local network with instance names read from this machine's registry, in both
 * the 64-bit and 32-bit views, and drops any instance whose display name is already in the list,
 * ignoring case. Each SqlServerInstance it returns can then be passed to GetDatabases or
 * GetTables. Both open a fresh SqlConnection whose string is built from the credentials and
 * timeout stored in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Data.SqlClient;

using System.Linq;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace ReliabilityWorkbench
{
    public class SqlServerBrowser
    {
        /// <summary>
        /// Receive timeout in milliseconds for the first broadcast reply; it is applied before
        /// anything is sent.
        /// </summary>
        public int initialDiscoveryTimeout;
        /// <summary>
        /// Receive timeout for each reply after the first, so the wait for late replies can be
        /// shorter than the first wait.
        /// </summary>
        public int repeatDiscoveryTimeout;
        /// <summary>
        /// Code page used to decode broadcast replies; any value below zero falls back to the
        /// current culture's ANSI code page.
        /// </summary>
        public int discoveryCodePage;
        /// <summary>
        /// When true, the connection uses integrated security and userName and password are
        /// ignored.
        /// </summary>
        public bool windowsAuthentication;
        public string userName;
        public string password;
        /// <summary>
        /// Passed to SqlConnectionStringBuilder.ConnectTimeout, which is in seconds, unlike the two
        /// discovery timeouts.
        /// </summary>
        public int connectionTimeout;

        public SqlServerBrowser(int initialDiscoveryTimeoutTmp, int repeatDiscoveryTimeoutTmp, int codePageTmp, bool windowsAuthenticationTmp, string userNameTmp, string passwordTmp, int connectionTimeoutTmp)
        {
            this.initialDiscoveryTimeout = initialDiscoveryTimeoutTmp;
            this.repeatDiscoveryTimeout = repeatDiscoveryTimeoutTmp;
            this.discoveryCodePage = codePageTmp;
            this.windowsAuthentication = windowsAuthenticationTmp;
            this.userName = userNameTmp;
            this.password = passwordTmp;
            this.connectionTimeout = connectionTimeoutTmp;
        }

        /// <summary>
        /// Network results go in first, so when the same instance is both broadcast and in the
        /// registry, the broadcast entry wins and keeps its Version and IsClustered values.
        /// </summary>
        public List<SqlServerInstance> GetServers()
        {
            List<SqlServerInstance> returnValue = new List<SqlServerInstance>();

            foreach (var sqlServerInstance in DiscoverServers32Bit())
            {
                // Compares ToString forms, so "HOST\SQLEXPRESS" and "host\sqlexpress" count as one
                // instance, and a default instance matches its bare server name.
                if (returnValue.SingleOrDefault(s => s.ToString().ToLower() == sqlServerInstance.ToString().ToLower()) == null)
                {
                    returnValue.Add(sqlServerInstance);
                }
            }

            foreach (var sqlServerInstance in GetLocalServersFromRegistry(false))
            {
                // SingleOrDefault throws if two entries already match, so the list must never hold
                // duplicates; the check in each loop keeps that true.
                if (returnValue.SingleOrDefault(s => s.ToString().ToLower() == sqlServerInstance.ToString().ToLower()) == null)
                {
                    returnValue.Add(sqlServerInstance);
                }
            }

            foreach (var sqlServerInstance in GetLocalServersFromRegistry(true))
            {
                if (returnValue.SingleOrDefault(s => s.ToString().ToLower() == sqlServerInstance.ToString().ToLower()) == null)
                {
                    returnValue.Add(sqlServerInstance);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns an empty list if the send fails or no reply arrives in time, because every
        /// exception is swallowed.
        /// </summary>
        private List<SqlServerInstance> DiscoverServers32Bit()
        {
            List<SqlServerInstance> returnValue = new List<SqlServerInstance>();

            using (Socket theSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                theSocket.ReceiveTimeout = this.initialDiscoveryTimeout;
                theSocket.EnableBroadcast = true;
                try
                {
                    // Sends a one-byte request to the broadcast address on UDP port 1434 and
                    // collects every reply that follows.
                    byte[] sendData = new byte[] { 3 };
                    IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Broadcast, 1434);
                    theSocket.SendTo(sendData, ipEndPoint);

                    int length = 0;
                    byte[] buffer = new byte[65535];

                    // Ends when Receive throws on timeout, caught below, or returns zero bytes.
                    // Instances parsed before the timeout are kept.
                    do
                    {
                        length = theSocket.Receive(buffer);
                        // The parser takes its length from the buffer's header, so bytes left over
                        // from a longer earlier reply are not read.
                        returnValue.AddRange(SqlServerInstance.ParseBrowserResponse(buffer, this.discoveryCodePage));

                        theSocket.ReceiveTimeout = repeatDiscoveryTimeout;
                    } while (length != 0);
                }
                catch (Exception)
                {

                }
            }
            return returnValue;
        }

        /// <summary>
        /// Each value name under the Instance Names\SQL key becomes one instance on
        /// Environment.MachineName. A missing key gives an empty list.
        /// </summary>
        private List<SqlServerInstance> GetLocalServersFromRegistry(bool use32BitView)
        {
            List<SqlServerInstance> returnValue = new List<SqlServerInstance>();

            RegistryKey regKey = null;
            if (use32BitView)
            {
                var registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                // Opened read-only for querying values; the 32-bit view finds instances that the
                // 64-bit view does not show.
                regKey = registryKey.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server\\Instance Names\\SQL", RegistryKeyPermissionCheck.Default, RegistryRights.QueryValues);
            }
            else
            {
                var registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                regKey = registryKey.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server\\Instance Names\\SQL", RegistryKeyPermissionCheck.Default, RegistryRights.QueryValues);
            }

            if (regKey != null)
            {
                try
                {
                    foreach (string k in regKey.GetValueNames())
                    {
                        SqlServerInstance instance = new SqlServerInstance();
                        instance.InstanceName = k;
                        instance.ServerName = Environment.MachineName;
                        returnValue.Add(instance);
                    }
                }
                finally
                {
                    regKey.Close();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Connects to master and returns every database name except the four system databases,
        /// matched ignoring case.
        /// </summary>
        public List<string> GetDatabases(SqlServerInstance instance)
        {
            string[] array = new string[]
		    {
			    "master",
			    "msdb",
			    "model",
			    "tempdb"
		    };

            List<string> returnValue = new List<string>();
            using (SqlConnection sqlConnection = new SqlConnection(BuildConnectionString(instance, "master")))
            {
                var sqlCommand = new SqlCommand("SELECT * FROM Sys.Databases", sqlConnection);
                sqlConnection.Open();
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                while (sqlDataReader.Read())
                {
                    string database = sqlDataReader.GetString(sqlDataReader.GetOrdinal("name"));
                    if (array.SingleOrDefault(f => f.ToLower() == database.ToLower()) == null)
                    {
                        returnValue.Add(database);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Null arguments or credentials become empty strings. PersistSecurityInfo false keeps the
        /// password out of the connection's ConnectionString after it opens.
        /// </summary>
        private string BuildConnectionString(SqlServerInstance instance, string databaseName)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.PersistSecurityInfo = false;
            builder.DataSource = instance.ToString() ?? string.Empty;
            builder.InitialCatalog = databaseName ?? string.Empty;
            if (this.windowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = this.userName ?? string.Empty;
                builder.Password = this.password ?? string.Empty;
            }
            builder.ConnectTimeout = this.connectionTimeout;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns one entry per user table in the given database, with the table's schema name and
        /// type description joined in from sys.schemas.
        /// </summary>
        public List<SqlServerServicesTable> GetTables(SqlServerInstance instance, string databaseName)
        {
            List<SqlServerServicesTable> returnValue = new List<SqlServerServicesTable>();
            using (SqlConnection basicConnection = new SqlConnection(BuildConnectionString(instance, databaseName)))
            {
                var command = new SqlCommand("SELECT sys.tables.name AS TableName, sys.tables.type_desc As Type, sys.schemas.name as SchemaName FROM sys.tables INNER JOIN sys.schemas ON sys.schemas.Schema_id = sys.tables.Schema_id", basicConnection);
                basicConnection.Open();
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    SqlServerServicesTable sst = new SqlServerServicesTable();
                    sst.TableName = reader.GetString(reader.GetOrdinal("TableName"));
                    sst.schemaName = reader.GetString(reader.GetOrdinal("SchemaName"));
                    sst.TypeDescription = reader.GetString(reader.GetOrdinal("Type"));

                    returnValue.Add(sst);
                }
            }
            return returnValue;
        }
    }
}
