// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// signing in to the project library.
using System;
using System.Windows.Forms;
using ProjectLibraryServer;

namespace ProjectLibraryClient.Operations
{
    public class AuthenticationOperations
    {
        /// <summary>
        /// Signs in to the library of the client created last; true when a user is signed in.
        /// With useAccountName the account this program runs under signs in without a dialog when
        /// it is a user without a password; the first user of a new library becomes its
        /// administrator that way. Otherwise the name and password are asked for, at most
        /// numberOfLoginTries times.
        /// </summary>
        public static bool Login(IntPtr handle, int numberOfLoginTries, bool useAccountName)
        {
            EnterpriseProjects client = EnterpriseProjects.Current;
            if (client.UserName != null)
            {
                return true;
            }
            LibraryServer server = client.Server();
            string storedName;
            bool isAdministrator;
            if (useAccountName)
            {
                if (!server.HasUsers())
                {
                    server.SaveUser(Environment.UserName, "", true);
                }
                if (server.CheckPassword(Environment.UserName, "", out storedName, out isAdministrator))
                {
                    client.UserName = storedName;
                    client.IsAdministrator = isAdministrator;
                    return true;
                }
            }
            for (int attempt = 0; attempt < Math.Max(1, numberOfLoginTries); attempt++)
            {
                string[] values = InputForm.Ask(handle, "Project Library Login",
                    attempt == 0 ? "" : "The user name or password is wrong.",
                    new string[] { "User name", "Password" }, new string[] { Environment.UserName, "" }, null);
                if (values == null)
                {
                    return false;
                }
                if (server.CheckPassword(values[0].Trim(), values[1], out storedName, out isAdministrator))
                {
                    client.UserName = storedName;
                    client.IsAdministrator = isAdministrator;
                    return true;
                }
            }
            MessageBox.Show(EnterpriseProjects.Owner(handle), "Login failed.", "Project Library Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
