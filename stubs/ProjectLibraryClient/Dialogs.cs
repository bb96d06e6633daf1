// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// the client's own dialogs (sign-in and other questions, project lists, administration).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProjectLibraryClient.ProjectLibraryServer;
using ProjectLibraryServer;

namespace ProjectLibraryClient
{
    /// <summary>A dialog of labelled text boxes (masked when the label says Password) and an
    /// optional list to choose from.</summary>
    internal class InputForm : Form
    {
        private readonly List<TextBox> boxes = new List<TextBox>();
        private ComboBox choice;

        private InputForm(string title, string message, string[] labels, string[] values, string choiceLabel, string[] choices)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            int y = 12;
            if (message.Length > 0)
            {
                Controls.Add(new Label { Text = message, Location = new Point(12, y), Size = new Size(360, 20) });
                y += 28;
            }
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, y + 3), Size = new Size(100, 20) });
                TextBox box = new TextBox { Text = values[i] ?? "", Location = new Point(120, y), Size = new Size(252, 20) };
                if (labels[i].Contains("Password"))
                {
                    box.UseSystemPasswordChar = true;
                }
                boxes.Add(box);
                Controls.Add(box);
                y += 28;
            }
            if (choices != null)
            {
                Controls.Add(new Label { Text = choiceLabel, Location = new Point(12, y + 3), Size = new Size(100, 20) });
                choice = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, y), Size = new Size(252, 20) };
                choice.Items.AddRange(choices);
                choice.SelectedIndex = 0;
                Controls.Add(choice);
                y += 28;
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, y + 8), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, y + 8), Size = new Size(75, 23) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(384, y + 43);
        }

        /// <summary>The texts entered, followed by the index of the choice when there is one; null
        /// when cancelled.</summary>
        public static string[] Ask(IntPtr handle, string title, string message, string[] labels, string[] values, string choiceLabel, string[] choices)
        {
            using (InputForm form = new InputForm(title, message, labels, values, choiceLabel, choices))
            {
                if (form.ShowDialog(EnterpriseProjects.Owner(handle)) != DialogResult.OK)
                {
                    return null;
                }
                List<string> result = form.boxes.ConvertAll(box => box.Text);
                if (form.choice != null)
                {
                    result.Add(form.choice.SelectedIndex.ToString());
                }
                return result.ToArray();
            }
        }

        public static string[] Ask(IntPtr handle, string title, string message, string[] labels, string[] values, string[] choices)
        {
            return Ask(handle, title, message, labels, values, "", choices);
        }
    }

    /// <summary>A list of library projects with their version and check-out state.</summary>
    internal class ProjectListForm : Form
    {
        internal readonly ListView List = new ListView();

        internal ProjectListForm()
        {
            List.View = View.Details;
            List.FullRowSelect = true;
            List.HideSelection = false;
            List.MultiSelect = false;
            List.Columns.Add("Name", 180);
            List.Columns.Add("Description", 220);
            List.Columns.Add("Version", 60);
            List.Columns.Add("Status", 160);
        }

        internal void Fill(List<Project> projects)
        {
            List.Items.Clear();
            foreach (Project project in projects)
            {
                ListViewItem item = new ListViewItem(new string[] { project.Name, project.Description,
                    project.Version_Mode == VersionModeOptions.None ? "" : project.Project_Version.Version_MajorMinor, project.Project_Version.Status_Text });
                item.Tag = project;
                List.Items.Add(item);
            }
        }

        internal Project Selected()
        {
            return List.SelectedItems.Count == 0 ? null : (Project)List.SelectedItems[0].Tag;
        }

        /// <summary>Shows the projects and gives the one chosen, or null.</summary>
        public static Project Choose(IntPtr handle, string title, List<Project> projects)
        {
            using (ProjectListForm form = new ProjectListForm())
            {
                form.Text = title;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(640, 360);
                form.List.Location = new Point(12, 12);
                form.List.Size = new Size(616, 303);
                form.List.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                form.Fill(projects);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(472, 325), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(553, 325), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
                form.List.DoubleClick += (sender, e) => form.DialogResult = DialogResult.OK;
                form.Controls.Add(form.List);
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(EnterpriseProjects.Owner(handle)) != DialogResult.OK)
                {
                    return null;
                }
                return form.Selected();
            }
        }
    }

    /// <summary>The library's administration: projects (upload, delete, release a check-out),
    /// users (add, remove, password, administrator) and each user's right on each project.</summary>
    internal class AdministrationForm : ProjectListForm
    {
        private readonly LibraryServer server;
        private readonly EnterpriseProjects client;
        private readonly ListView users = new ListView();
        private readonly ComboBox permission = new ComboBox();

        internal AdministrationForm(LibraryServer server, EnterpriseProjects client)
        {
            this.server = server;
            this.client = client;
            Text = "Project Library Administration";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(800, 480);
            List.Location = new Point(12, 12);
            List.Size = new Size(640, 250);
            users.View = View.Details;
            users.FullRowSelect = true;
            users.HideSelection = false;
            users.MultiSelect = false;
            users.Columns.Add("User", 200);
            users.Columns.Add("Administrator", 100);
            users.Location = new Point(12, 272);
            users.Size = new Size(320, 196);
            Controls.Add(List);
            Controls.Add(users);
            AddButton("Upload...", new Point(664, 12), UploadProject);
            AddButton("Delete", new Point(664, 41), DeleteProject);
            AddButton("Release check-out", new Point(664, 70), ReleaseCheckout);
            AddButton("Add user...", new Point(344, 272), AddUser);
            AddButton("Remove user", new Point(344, 301), RemoveUser);
            AddButton("Password...", new Point(344, 330), SetPassword);
            AddButton("Administrator", new Point(344, 359), ToggleAdministrator);
            Controls.Add(new Label { Text = "Right of the user on the project:", Location = new Point(480, 275), Size = new Size(300, 20) });
            permission.DropDownStyle = ComboBoxStyle.DropDownList;
            permission.Items.AddRange(Enum.GetNames(typeof(ACLPermissionOptions)));
            permission.Location = new Point(480, 298);
            permission.Size = new Size(150, 20);
            Controls.Add(permission);
            AddButton("Set right", new Point(640, 297), SetPermission);
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(664, 445), Size = new Size(124, 23) };
            Controls.Add(close);
            CancelButton = close;
            List.SelectedIndexChanged += (sender, e) => ShowPermission();
            users.SelectedIndexChanged += (sender, e) => ShowPermission();
            Reload();
        }

        private void AddButton(string text, Point location, Action action)
        {
            Button button = new Button { Text = text, Location = location, Size = new Size(124, 23) };
            button.Click += (sender, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Reload();
            };
            Controls.Add(button);
        }

        private string SelectedUser()
        {
            return users.SelectedItems.Count == 0 ? null : users.SelectedItems[0].Text;
        }

        private void Reload()
        {
            Guid selected = Selected() == null ? Guid.Empty : Selected().ID;
            string user = SelectedUser();
            Fill(server.ListProjects(client.UserName, true, ACLPermissionOptions.None));
            foreach (ListViewItem item in List.Items)
            {
                item.Selected = ((Project)item.Tag).ID == selected;
            }
            users.Items.Clear();
            foreach (KeyValuePair<string, bool> entry in server.ListUsers())
            {
                ListViewItem item = users.Items.Add(entry.Key);
                item.SubItems.Add(entry.Value ? "Yes" : "");
                item.Selected = entry.Key == user;
            }
            ShowPermission();
        }

        private void ShowPermission()
        {
            Project project = Selected();
            string user = SelectedUser();
            permission.SelectedIndex = (project == null || user == null) ? -1 : (int)server.GetPermission(project.ID, user, false);
        }

        private void UploadProject()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Upload Project";
                dialog.Filter = "Projects (*." + client.AdministrationApplicationExtension + ")|*." + client.AdministrationApplicationExtension + "|Projects in XML format (*.rwbx)|*.rwbx";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string[] values = InputForm.Ask(Handle, "Upload Project", "", new string[] { "Name", "Description" },
                    new string[] { Path.GetFileNameWithoutExtension(dialog.FileName), "" }, "Versions", new string[] { "Keep every version", "Keep no versions" });
                byte[] content = values != null && values[0].Trim().Length > 0 ? ProjectContent(dialog.FileName) : null;
                if (content != null)
                {
                    server.AddProject(values[0].Trim(), values[1].Trim(), values[2] == "0" ? VersionModeOptions.MajorMinor : VersionModeOptions.None,
                        content, client.UserName);
                }
            }
        }

        /// <summary>What the library keeps of a project file: the program reads a library project
        /// as its binary form, so a project saved as XML (.rwbx) is read by the program and kept in
        /// that form; null when the program cannot read it (it says why).</summary>
        internal static byte[] ProjectContent(string fileName)
        {
            if (Path.GetExtension(fileName).ToLower() != ".rwbx")
            {
                return File.ReadAllBytes(fileName);
            }
            FaultTreeModel project = new FaultTreeModel("");
            MemoryStream stream = new MemoryStream();
            return ProjectFile.LoadProject(project, fileName, ProjectFile.CatalogKind.Writable, false, null) && ProjectFile.SaveBinary(project, "", stream) ? stream.ToArray() : null;
        }

        private void DeleteProject()
        {
            Project project = Selected();
            if (project != null && MessageBox.Show(this, "Delete " + project.Name + " and all its versions from the library?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                server.DeleteProject(project.ID);
            }
        }

        private void ReleaseCheckout()
        {
            Project project = Selected();
            if (project != null)
            {
                server.CancelCheckout(project.ID, client.UserName, true);
            }
        }

        private void AddUser()
        {
            string[] values = InputForm.Ask(Handle, "Add User", "A user without a password signs in as the account of the same name.",
                new string[] { "User name", "Password" }, new string[] { "", "" }, "Administrator", new string[] { "No", "Yes" });
            if (values != null && values[0].Trim().Length > 0)
            {
                if (server.UserExists(values[0].Trim()))
                {
                    throw new InvalidOperationException("There is a user of this name.");
                }
                server.SaveUser(values[0].Trim(), values[1], values[2] == "1");
            }
        }

        private void RemoveUser()
        {
            string user = SelectedUser();
            if (user != null && !string.Equals(user, client.UserName, StringComparison.OrdinalIgnoreCase))
            {
                server.RemoveUser(user);
            }
        }

        private void SetPassword()
        {
            string user = SelectedUser();
            if (user == null)
            {
                return;
            }
            string[] values = InputForm.Ask(Handle, "Password", user, new string[] { "New Password" }, new string[] { "" }, null);
            if (values != null)
            {
                server.SaveUser(user, values[0], users.SelectedItems[0].SubItems[1].Text == "Yes");
            }
        }

        private void ToggleAdministrator()
        {
            string user = SelectedUser();
            if (user != null && !string.Equals(user, client.UserName, StringComparison.OrdinalIgnoreCase))
            {
                server.SetAdministrator(user, users.SelectedItems[0].SubItems[1].Text != "Yes");
            }
        }

        private void SetPermission()
        {
            Project project = Selected();
            string user = SelectedUser();
            if (project != null && user != null && permission.SelectedIndex >= 0)
            {
                server.SetPermission(project.ID, user, (ACLPermissionOptions)permission.SelectedIndex);
            }
        }
    }
}
