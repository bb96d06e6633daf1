using System;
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
		DataTable rows = Run("Markov/Markov Models.rwb-repx", project =>
		{
			project.AddMarkovModel("Pump");
			project.AddMarkovModel("Valve");
		});
		Assert.Equal(2, rows.Rows.Count);
		Assert.Equal(new object[] { "Pump", "Valve" }, new object[] { rows.Rows[0]["Name"], rows.Rows[1]["Name"] });
	}

	// The FMEA report's query joins each failure mode to its block (FMModes.Parent = FMBlocks.ID);
	// its design names the joined columns Table.Field, the query TableField (the stand-in finds both).
	[Fact]
	public void The_FMEA_report_joins_each_mode_to_its_block()
	{
		DataTable rows = Run("FMECA (Full)/FMEA.rwb-repx", project =>
		{
			int block = project.AddLayer("Pump");
			project.GetWire(project.AddWire("Seal leak")).ItemIndex = block;
		});
		Assert.Equal(1, rows.Rows.Count);
		Assert.Equal("Seal leak", rows.Rows[0]["FMModesID"]);
	}

	/// <summary>Fills a new project and runs a template of data/Reports/Default on it; returns the rows of its query.</summary>
	private static DataTable Run(string template, Action<FaultTreeModel> fill)
	{
		Workbench.NewProject();
		string reports = AppDomain.CurrentDomain.BaseDirectory;
		while (!Directory.Exists(Path.Combine(reports, "data/Reports/Default")))
		{
			reports = Path.GetDirectoryName(reports);
		}
		reports = Path.Combine(reports, "data/Reports/Default");
		StartupSettings.Settings.reportLocation = reports;
		using (ReliabilityWorkbench.mainForm form = new ReliabilityWorkbench.mainForm())
		{
			fill(Workbench.NewProject());
			Thread.Sleep(500); // ConfigureDesigner drops the session's database on a worker thread.
			ReportDatabaseBuilder.OnDesignerHelpRequested(EventArgs.Empty);
			ReportDatabaseBuilder.designer.RunReport(reports + "/" + template);
			BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
			object pages = ReportDatabaseBuilder.designer.GetType().GetField("pages", hidden).GetValue(ReportDatabaseBuilder.designer);
			return (DataTable)pages.GetType().GetField("rows", hidden).GetValue(pages);
		}
	}
}
