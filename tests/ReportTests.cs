using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

public class ReportTests
{
	// The Reports view of the main window, never shown: the designer asks for the report database
	// (DesignerHelpRequested), then the Markov Models template asks for its table (WriteDatabase) and runs its query.
	[Fact]
	public void A_standard_report_reads_the_project_rows_from_the_report_database()
	{
		Workbench.NewProject();
		string reports = System.AppDomain.CurrentDomain.BaseDirectory;
		while (!Directory.Exists(Path.Combine(reports, "data/Reports/Default")))
		{
			reports = Path.GetDirectoryName(reports);
		}
		reports = Path.Combine(reports, "data/Reports/Default");
		StartupSettings.Settings.reportLocation = reports;
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			FaultTreeModel project = Workbench.NewProject();
			project.AddMarkovModel("Pump");
			project.AddMarkovModel("Valve");
			Thread.Sleep(500); // ConfigureDesigner drops the session's database on a worker thread.
			ReportDatabaseBuilder.OnDesignerHelpRequested(System.EventArgs.Empty);
			ReportDatabaseBuilder.designer.RunReport(reports + "/Markov/Markov Models.rwb-repx");
			BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
			object pages = ReportDatabaseBuilder.designer.GetType().GetField("pages", hidden).GetValue(ReportDatabaseBuilder.designer);
			DataTable rows = (DataTable)pages.GetType().GetField("rows", hidden).GetValue(pages);
			Assert.Equal(2, rows.Rows.Count);
			Assert.Equal(new object[] { "Pump", "Valve" }, new object[] { rows.Rows[0]["Name"], rows.Rows[1]["Name"] });
		}
	}
}
