using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using ProjectLibraryClient;
using ProjectLibraryServer;
using Xunit;

// The enterprise commands are behind licence level 1 (not reachable in the demonstration mode):
// these tests call the code behind the gate, the library being the stand-in's file on this machine.
public class EnterpriseTests
{
	// Administration > Upload of a project saved as XML (.rwbx), then Check Out
	// (CheckoutProjectById, as the DataSet's EnterpriseCheckout): the program reads a library
	// project as its binary form, so the upload keeps it in that form and it checks out with its tree.
	[Fact]
	public void A_project_uploaded_from_an_xml_file_checks_out()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.GetGate(model.AddGate("TOP")).Description = "Loss of flow";
		string file = Path.Combine(Path.GetTempPath(), "enterprise-upload.rwbx");
		Assert.True(ProjectFile.SaveProject(model, file, null));
		LibraryServer server = EnterpriseProjects.Current.SignedIn(IntPtr.Zero);
		FaultTreeModel checkedOut = Workbench.NewProject();
		Guid id = Guid.Empty;
		bool opened = false;
		Assert.Empty(LegacyProjectFileTests.WithDialogsClosed(() =>
		{
			id = server.AddProject("Upload", "", VersionModeOptions.None, AdministrationForm.ProjectContent(file), EnterpriseProjects.Current.UserName);
			opened = EnterpriseProjectService.CheckoutProjectById(new Form(), id.ToString(), checkedOut, false, true);
		}));
		server.DeleteProject(id);
		File.Delete(file);
		Assert.True(opened);
		Assert.Equal("Loss of flow", checkedOut.GetGate(0).Description);
	}

	// The start's enterprise step (EnterpriseProjectService.Initialize) writes the library's
	// catalogue into Enterprise Reports of the user's folder, a path it writes with "\" as on
	// Windows: SQLite is handed it as Mono's file calls read it.
	[Fact]
	public void The_start_writes_the_library_projects_into_the_reporting_database()
	{
		Workbench.NewProject();
		Guid id = EnterpriseProjects.Current.SignedIn(IntPtr.Zero).AddProject("Reported", "", VersionModeOptions.None, new byte[0], EnterpriseProjects.Current.UserName);
		LegacyProjectFileTests.WithDialogsClosed(() => EnterpriseProjectService.Initialize(false));
		string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), StartupSettings.GetProductFolderName(),
			StartupSettings.GetDataVersion(), "Enterprise Reports", "ProjectLibraryReporting.db");
		Assert.True(File.Exists(file));
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
		using (SqliteCommand command = connection.CreateCommand())
		{
			connection.Open();
			command.CommandText = "SELECT Name FROM Projects WHERE ID=@id";
			command.Parameters.AddWithValue("@id", id.ToString());
			Assert.Equal("Reported", command.ExecuteScalar());
		}
		EnterpriseProjects.Current.SignedIn(IntPtr.Zero).DeleteProject(id);
	}
}
