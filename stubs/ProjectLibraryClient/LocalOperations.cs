// Stand-in for the maker's project library client (ProjectLibraryClient), written from its callers:
// library projects kept in local folders (drafts saved by the user, automatic backups), and the
// reporting database on the library.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ProjectLibraryClient.ProjectLibraryServer;

namespace ProjectLibraryClient
{
    /// <summary>
    /// A local copy is the project file itself (name.rwb, openable as any project file) and,
    /// beside it, name.rwb.xml with the library record it belongs to.
    /// </summary>
    public class LocalOperations
    {
        public enum TargetOptions
        {
            Drafts = 0,
            Backups = 1
        }

        public string DraftsPath { get; set; } = "";
        public string BackupPath { get; set; } = "";

        private static string FileNameOf(Project project)
        {
            string name = project.Name;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name + " (" + project.ID + ").rwb";
        }

        public void Save(TargetOptions target, Project project, byte[] content)
        {
            string folder = target == TargetOptions.Backups ? BackupPath : DraftsPath;
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, FileNameOf(project));
            File.WriteAllBytes(file, content);
            byte[] kept = project.Project_Version.Content;
            project.Project_Version.Content = null;
            try
            {
                using (StreamWriter writer = new StreamWriter(file + ".xml"))
                {
                    new XmlSerializer(typeof(Project)).Serialize(writer, project);
                }
            }
            finally
            {
                project.Project_Version.Content = kept;
            }
        }

        /// <summary>Lets the user choose a local copy from the drafts (or backups) folder.</summary>
        public ProjectResult Open(IntPtr handle)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Open Local Project";
                dialog.InitialDirectory = DraftsPath;
                dialog.Filter = "Projects (*.rwb)|*.rwb";
                if (dialog.ShowDialog(EnterpriseProjects.Owner(handle)) != DialogResult.OK)
                {
                    return new ProjectResult(ProjectResult.ResultOptions.Cancelled, null);
                }
                if (!File.Exists(dialog.FileName + ".xml"))
                {
                    MessageBox.Show(EnterpriseProjects.Owner(handle), "This file is not a local copy of a library project.", "Open Local Project", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return new ProjectResult(ProjectResult.ResultOptions.Failed, null);
                }
                Project project;
                using (StreamReader reader = new StreamReader(dialog.FileName + ".xml"))
                {
                    project = (Project)new XmlSerializer(typeof(Project)).Deserialize(reader);
                }
                project.Project_Version.Content = File.ReadAllBytes(dialog.FileName);
                return new ProjectResult(ProjectResult.ResultOptions.OpenedLocally, project);
            }
        }
    }

    public class ReportingOperations
    {
        private const string FileName = "ProjectLibraryReporting.db";
        private readonly EnterpriseProjects client;

        public string InitialDirectory { get; set; } = "";

        internal ReportingOperations(EnterpriseProjects client)
        {
            this.client = client;
        }

        /// <summary>Writes the library's projects, versions, users and rights into
        /// ProjectLibraryReporting.db in InitialDirectory, for the reports there. Nothing is
        /// written while this machine holds no library yet. SQLite is handed the full path, in
        /// which Mono's file calls read the folder as they do the program's own paths (a
        /// Windows path's backslashes with MONO_IOMAP).</summary>
        public void CreateDatabase()
        {
            if (File.Exists(Path.Combine(client.ServerFolder(), global::ProjectLibraryServer.LibraryServer.FileName)))
            {
                Directory.CreateDirectory(InitialDirectory);
                client.Server().CopyCatalogue(Path.GetFullPath(Path.Combine(InitialDirectory, FileName)));
            }
        }

        public void DeleteDatabase()
        {
            string file = Path.Combine(InitialDirectory, FileName);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }
    }
}
