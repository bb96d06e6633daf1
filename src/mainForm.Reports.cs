using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The report commands of the main window: the Reports view (the report designer, which fills
	/// the report database through ReportDatabaseBuilder and runs, prints and exports the reports)
	/// and the generation of the standard, custom-query and plot report templates (ReportCatalog)
	/// into the common reports folder.
	/// </summary>
	public partial class mainForm
	{
		private ToolStripMenuItem reportDesignerMenuItem;
		private ToolStripMenuItem generateReportsMenu;
		private bool reportDefinitionsBuilt;

		partial void InitializeReportCommands()
		{
			this.reportDesignerMenuItem = new ToolStripMenuItem(Translator.Translate("Report Designer"), null, this.reportDesignerMenuItem_Click);
			this.generateReportsMenu = new ToolStripMenuItem(Translator.Translate("Generate Report Templates"));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Standard Reports (A4)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GenerateStandardReports, false));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Standard Reports (Letter)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GenerateStandardReports, true));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Custom Query Reports (A4)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GenerateCustomQueryReports, false));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Custom Query Reports (Letter)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GenerateCustomQueryReports, true));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Custom Query Reports, Joined Columns (A4)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GenerateCustomQueryReportsNoTable, false));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Custom Query Reports, Joined Columns (Letter)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GenerateCustomQueryReportsNoTable, true));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Plot Reports (A4)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GeneratePlotReports, false));
			this.generateReportsMenu.DropDownItems.Add(Translator.Translate("Plot Reports (Letter)"), null, (sender, e) => this.GenerateReports(ReportCatalog.GeneratePlotReports, true));
			this.reportsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.reportDesignerMenuItem, new ToolStripSeparator(), this.generateReportsMenu });
		}

		partial void RefreshReportCommands()
		{
			if (this.reportDesignerMenuItem == null)
			{
				return;
			}
			bool idle = !AnalysisState.IsAnalysisRunning() && !MarkovCalculator.IsRunning();
			this.reportDesignerMenuItem.Enabled = idle;
			this.reportDesignerMenuItem.Checked = ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Reports;
			this.generateReportsMenu.Enabled = idle;
		}

		private void reportDesignerMenuItem_Click(object sender, EventArgs e)
		{
			ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Reports);
			this.RefreshModuleViews();
		}

		/// <summary>
		/// Writes one set of report templates into the common reports folder, from which the
		/// designer's report folder is filled (ReportDatabaseBuilder.ConfigureDesigner).
		/// </summary>
		private void GenerateReports(Action<bool> generate, bool letter)
		{
			CursorManager.SetWaitCursors();
			StatusDisplay.SetStatus(Translator.Translate("Generating reports"));
			try
			{
				// BuildDefinitions appends to the catalogue, so it runs once.
				if (!this.reportDefinitionsBuilt)
				{
					this.reportDefinitionsBuilt = true;
					ReportCatalog.BuildDefinitions();
				}
				generate(letter);
			}
			catch (Exception ex)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error generating reports"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			StatusDisplay.SetStatus("");
			CursorManager.ResetCursors();
		}
	}
}
