// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// choosing, viewing, checking out and checking in projects of the library, and its administration.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProjectLibraryClient.ProjectLibraryServer;
using ProjectLibraryServer;

namespace ProjectLibraryClient
{
    public class ProjectOperations
    {
        private readonly EnterpriseProjects client;

        internal ProjectOperations(EnterpriseProjects client)
        {
            this.client = client;
        }

        /// <summary>Lets the user choose a project he may see; withContent also fetches its
        /// latest version's content.</summary>
        public ProjectResult SelectProject(IntPtr handle, bool withContent)
        {
            LibraryServer server = client.SignedIn(handle);
            Project project = ProjectListForm.Choose(handle, "Select Project", server.ListProjects(client.UserName, client.IsAdministrator, ACLPermissionOptions.List));
            if (project == null)
            {
                return new ProjectResult(ProjectResult.ResultOptions.Cancelled, null);
            }
            if (withContent)
            {
                project = server.GetProject(project.ID, client.UserName, true);
            }
            return new ProjectResult(ProjectResult.ResultOptions.Selected, project);
        }

        /// <summary>Lets the user choose a project he may read and fetches it read-only.</summary>
        public ProjectResult ViewProject(IntPtr handle, bool intoNewLibrary)
        {
            LibraryServer server = client.SignedIn(handle);
            Project project = ProjectListForm.Choose(handle, intoNewLibrary ? "View Project in New Library" : "View Project",
                server.ListProjects(client.UserName, client.IsAdministrator, ACLPermissionOptions.Read));
            if (project == null)
            {
                return new ProjectResult(ProjectResult.ResultOptions.Cancelled, null);
            }
            return ViewProjectAuto(handle, project.ID);
        }

        public ProjectResult ViewProjectAuto(IntPtr handle, Guid id)
        {
            LibraryServer server = client.SignedIn(handle);
            if (server.GetPermission(id, client.UserName, client.IsAdministrator) < ACLPermissionOptions.Read)
            {
                return new ProjectResult(ProjectResult.ResultOptions.Denied, null);
            }
            Project project = server.GetProject(id, client.UserName, true);
            return new ProjectResult(project == null ? ProjectResult.ResultOptions.Failed : ProjectResult.ResultOptions.Viewed, project);
        }

        /// <summary>Lets the user choose a project he may write and checks it out to him.</summary>
        public ProjectResult CheckoutProject(IntPtr handle, bool intoNewLibrary)
        {
            LibraryServer server = client.SignedIn(handle);
            Project project = ProjectListForm.Choose(handle, intoNewLibrary ? "Check Out Project into New Library" : "Check Out Project",
                server.ListProjects(client.UserName, client.IsAdministrator, ACLPermissionOptions.Write));
            if (project == null)
            {
                return new ProjectResult(ProjectResult.ResultOptions.Cancelled, null);
            }
            return CheckoutProjectAuto(handle, project.ID, true);
        }

        /// <summary>Checks the project out to the signed-in user and fetches its latest version. A
        /// project already checked out to him is fetched again; one checked out to another user is
        /// refused.</summary>
        public ProjectResult CheckoutProjectAuto(IntPtr handle, Guid id, bool showMessages)
        {
            LibraryServer server = client.SignedIn(handle);
            if (server.GetPermission(id, client.UserName, client.IsAdministrator) < ACLPermissionOptions.Write)
            {
                return new ProjectResult(ProjectResult.ResultOptions.Denied, null);
            }
            string holder = server.Checkout(id, client.UserName);
            if (holder == null)
            {
                return new ProjectResult(ProjectResult.ResultOptions.Failed, null);
            }
            if (!string.Equals(holder, client.UserName, StringComparison.OrdinalIgnoreCase))
            {
                if (showMessages)
                {
                    MessageBox.Show(EnterpriseProjects.Owner(handle), "The project is checked out by " + holder + ".", "Check Out Project", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return new ProjectResult(ProjectResult.ResultOptions.Denied, null);
            }
            return new ProjectResult(ProjectResult.ResultOptions.CheckedOut, server.GetProject(id, client.UserName, true));
        }

        /// <summary>Asks for a comment and whether to make a new version, then checks the content
        /// in. False when cancelled or refused (the reason is shown).</summary>
        public bool CheckinProject(IntPtr handle, Project project, string comment, byte[] content)
        {
            LibraryServer server = client.SignedIn(handle);
            string[] choices = project.Version_Mode == VersionModeOptions.None
                ? null
                : new string[] { "New minor version", "New major version", "Replace version " + project.Project_Version.Version_MajorMinor };
            string[] values = InputForm.Ask(handle, "Check In Project", project.Name, new string[] { "Comment" }, new string[] { comment }, "Version", choices);
            if (values == null)
            {
                return false;
            }
            CheckinKind kind = choices == null ? CheckinKind.ReplaceCurrentVersion : (CheckinKind)int.Parse(values[1]);
            try
            {
                server.Checkin(project.ID, client.UserName, values[0], content, kind);
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(EnterpriseProjects.Owner(handle), ex.Message, "Check In Project", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>Checks the content in without asking; newVersion makes a new minor version of a
        /// versioned project, else its current version is replaced. Throws when refused.</summary>
        public bool CheckinProjectAuto(IntPtr handle, Project project, string comment, bool newVersion, byte[] content)
        {
            LibraryServer server = client.SignedIn(handle);
            server.Checkin(project.ID, client.UserName, comment, content, newVersion ? CheckinKind.NewMinorVersion : CheckinKind.ReplaceCurrentVersion);
            return true;
        }

        /// <summary>Releases the user's check-out, keeping the library's version as it was.</summary>
        public bool CancelCurrentUserCheckoutAuto(IntPtr handle, Guid id, bool showMessages)
        {
            LibraryServer server = client.SignedIn(handle);
            if (server.CancelCheckout(id, client.UserName, false))
            {
                return true;
            }
            if (showMessages)
            {
                MessageBox.Show(EnterpriseProjects.Owner(handle), "The project is not checked out to you.", "Cancel Check Out", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }

        public PermissionResult IsProjectPermissionAuto(Guid id, ACLPermissionOptions requiredPermission)
        {
            LibraryServer server = client.SignedIn(IntPtr.Zero);
            PermissionResult result = new PermissionResult();
            if (server.GetProject(id, client.UserName, false) != null && server.GetPermission(id, client.UserName, client.IsAdministrator) >= requiredPermission)
            {
                result.ResultValue = PermissionResult.ResultOptions.Granted;
            }
            else
            {
                result.ResultValue = PermissionResult.ResultOptions.Denied;
            }
            return result;
        }

        /// <summary>The library's administration: projects, users and their rights. Only for
        /// administrators.</summary>
        public void Administration(IntPtr handle)
        {
            LibraryServer server = client.SignedIn(handle);
            if (!client.IsAdministrator)
            {
                MessageBox.Show(EnterpriseProjects.Owner(handle), "Administration needs an administrator of the project library.", "Project Library Administration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (AdministrationForm form = new AdministrationForm(server, client))
            {
                form.ShowDialog(EnterpriseProjects.Owner(handle));
            }
        }
    }
}
