// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// the client object, its connection settings and the signed-in session.
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ProjectLibraryServer;

namespace ProjectLibraryClient
{
    /// <summary>Where a server is reached. The library this client serves is kept on this machine,
    /// so the host must name this machine (empty means this machine); the port tells one library
    /// from another.</summary>
    public class ServerConfiguration
    {
        public bool OverrideConfigFile { get; set; }
        public string Scheme { get; set; } = "net.tcp";
        public string Host { get; set; } = "";
        public int Port { get; set; }
        public string UserPrincipalName { get; set; } = "";
    }

    public class EnterpriseProjects
    {
        // The client created last is the one the static sign-in works with.
        internal static EnterpriseProjects Current;

        private LibraryServer server;
        internal string UserName;
        internal bool IsAdministrator;

        public ProjectOperations ProjectOperations { get; private set; }
        public PartOperations PartOperations { get; private set; }
        public LocalOperations LocalOperations { get; private set; }
        public ReportingOperations ReportingOperations { get; private set; }
        public ServerConfiguration ServerConfiguration { get; private set; }
        public ServerConfiguration DifferencingConfiguration { get; private set; }
        public string BindingName { get; set; } = "netTcpBinding";
        public string DifferencingBindingName { get; set; } = "netTcpBinding";
        public bool HTML5HelpSelected { get; set; }
        public string HTML5BrowserName { get; set; } = "";
        public int NumberOfLoginTries { get; set; } = 3;
        public string OpenApplicationExtension { get; set; } = "";
        public string AdministrationApplicationExtension { get; set; } = "";

        public EnterpriseProjects()
        {
            ProjectOperations = new ProjectOperations(this);
            PartOperations = new PartOperations(this);
            LocalOperations = new LocalOperations();
            ReportingOperations = new ReportingOperations(this);
            ServerConfiguration = new ServerConfiguration();
            DifferencingConfiguration = new ServerConfiguration();
            Current = this;
        }

        /// <summary>Drops the connection and the sign-in; the next call connects with the settings
        /// as they are then.</summary>
        public void ResetConnections()
        {
            server = null;
            UserName = null;
            IsAdministrator = false;
        }

        /// <summary>The folder of the library the settings point at.</summary>
        internal string ServerFolder()
        {
            string host = ServerConfiguration.Host.Trim();
            if (host.Length > 0 && !IsThisMachine(host))
            {
                throw new InvalidOperationException("The project library server " + host + " is not on this machine; this client reaches only a library kept on this machine.");
            }
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProjectLibraryServer"), "Port" + ServerConfiguration.Port);
        }

        private static bool IsThisMachine(string host)
        {
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) || host == "."
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            IPAddress[] local = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress address in Dns.GetHostAddresses(host))
            {
                if (IPAddress.IsLoopback(address) || Array.IndexOf(local, address) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        internal LibraryServer Server()
        {
            if (server == null)
            {
                server = new LibraryServer(ServerFolder());
            }
            return server;
        }

        /// <summary>The server of a signed-in session; signs in first when nobody is.</summary>
        internal LibraryServer SignedIn(IntPtr handle)
        {
            if (UserName == null && !Operations.AuthenticationOperations.Login(handle, NumberOfLoginTries, true))
            {
                throw new UnauthorizedAccessException("Not signed in to the project library.");
            }
            return Server();
        }

        internal static IWin32Window Owner(IntPtr handle)
        {
            return handle == IntPtr.Zero ? null : Control.FromHandle(handle);
        }
    }
}
