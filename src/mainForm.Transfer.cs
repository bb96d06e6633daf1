/*
 * Adds the data, project, FMECA, parts-library, grid-layout, linked-reload and spelling commands
 * to the main window's File and Tools menus, and enables each one only when it applies.
 * InitializeTransferCommands builds the items once, from the constructor. Import handlers run a
 * dialog or a static transfer routine and pass its result to AfterTransfer, which redraws trees,
 * grids and diagram only when something changed and always refreshes menus and title.
 * Whole-project imports go through ImportProject, which first asks to save pending changes and
 * ends with AfterProjectChanged. RefreshTransferCommands runs from RefreshMenus and disables most
 * items while an analysis or Markov calculation is running.
 */
using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The transfer commands of the main window: data import and export (ImportExportForm and its
	/// templates), other and older project formats, FMECA and parts library files, grid layouts,
	/// the reload of linked FMEA blocks and SSA functions, and the spelling check.
	/// </summary>
	public partial class mainForm
	{
		/// <summary>
		/// These items are created once by InitializeTransferCommands and switched on and off by
		/// RefreshTransferCommands. They stay null until InitializeTransferCommands has run.
		/// </summary>
		private ToolStripMenuItem importMenu;
		private ToolStripMenuItem exportMenu;
		private ToolStripMenuItem fmecaTransferMenu;
		private ToolStripItem[] caFormatItems;
		private ToolStripMenuItem partsTransferMenu;
		private ToolStripMenuItem gridLayoutsMenu;
		private ToolStripMenuItem reloadLinkedBlocksMenuItem;
		private ToolStripMenuItem reloadLinkedFunctionsMenuItem;
		private ToolStripMenuItem spellingMenuItem;

		/// <summary>
		/// Builds the Import and Export submenus of File and the transfer entries of Tools. Every
		/// label passes through Translator.Translate, and each handler is a lambda bound to its
		/// static routine.
		/// </summary>
		partial void InitializeTransferCommands()
		{
			this.importMenu = new ToolStripMenuItem(Translator.Translate("Import"));
			// Data import and export share one form; the mode passed in decides which way the data
			// goes.
			this.importMenu.DropDownItems.Add(Translator.Translate("Data..."), null, (sender, e) => this.RunImportExport(ImportExportTemplate.ImportExportMode.IMPORT));
			this.importMenu.DropDownItems.Add(new ToolStripSeparator());
			// A null filter and reader selects the fault tree XML path in ImportProject, which
			// opens its own file dialog.
			this.importMenu.DropDownItems.Add(Translator.Translate("Fault tree (XML)..."), null, (sender, e) => this.ImportProject(null, null));
			// Each project format supplies a file-dialog filter and a reader of the form (project,
			// fileName) → bool, which ImportProject calls on the chosen file.
			this.importMenu.DropDownItems.Add(Translator.Translate("AWB project (XML)..."), null, (sender, e) => this.ImportProject("AWB project files (*.awbx)|*.awbx|All files (*.*)|*.*", ProjectImporter.ImportProjectFile));
			this.importMenu.DropDownItems.Add(Translator.Translate("Project version 10..."), null, (sender, e) => this.ImportProject("Version 10 projects (*.wkb)|*.wkb|All files (*.*)|*.*", BinaryDiagramReader.ImportLegacyProject));
			this.importMenu.DropDownItems.Add(Translator.Translate("Project version 11..."), null, (sender, e) => this.ImportProject("Version 11 projects (*.psa)|*.psa|All files (*.*)|*.*", BinaryDiagramReader.ImportProjectFile));
			this.exportMenu = new ToolStripMenuItem(Translator.Translate("Export"));
			this.exportMenu.DropDownItems.Add(Translator.Translate("Data..."), null, (sender, e) => this.RunImportExport(ImportExportTemplate.ImportExportMode.EXPORT));
			this.exportMenu.DropDownItems.Add(new ToolStripSeparator());
			this.exportMenu.DropDownItems.Add(Translator.Translate("Project version 10..."), null, (sender, e) => this.ExportProject("Version 10 projects (*.wkb)|*.wkb|All files (*.*)|*.*", BinaryDiagramReader.SaveProject));
			this.exportMenu.DropDownItems.Add(Translator.Translate("Project version 11..."), null, (sender, e) => this.ExportProject("Version 11 projects (*.psa)|*.psa|All files (*.*)|*.*", BinaryDiagramReader.SaveProjectWithLegacyWriter));
			// The three items are inserted at the same index in reverse order, so each one pushes
			// the previous ones down. Example: with Exit at index 7, the order ends as Import 7,
			// Export 8, separator 9, Exit 10. Exit must already be in the File menu, or IndexOf
			// returns -1 and Insert throws.
			int position = this.fileMenu.DropDownItems.IndexOf(this.exitMenuItem);
			this.fileMenu.DropDownItems.Insert(position, new ToolStripSeparator());
			this.fileMenu.DropDownItems.Insert(position, this.exportMenu);
			this.fileMenu.DropDownItems.Insert(position, this.importMenu);

			this.fmecaTransferMenu = new ToolStripMenuItem(Translator.Translate("FMECA Import/Export"));
			// The FMECA import routines return a bool that AfterTransfer uses as its "changed"
			// flag, so a cancelled or empty import skips the redraw.
			this.fmecaTransferMenu.DropDownItems.Add(Translator.Translate("Import Free Format FMEA..."), null, (sender, e) => this.AfterTransfer(FmeaFileTransfer.ImportFreeFormatFmea()));
			this.fmecaTransferMenu.DropDownItems.Add(Translator.Translate("Import CA Supplier FMEA..."), null, (sender, e) => this.AfterTransfer(FmeaFileTransfer.ImportCaSupplierFmea()));
			this.fmecaTransferMenu.DropDownItems.Add(Translator.Translate("Import CA System FMEA..."), null, (sender, e) => this.AfterTransfer(FmeaFileTransfer.ImportCaSystemFmea()));
			this.fmecaTransferMenu.DropDownItems.Add(Translator.Translate("Import Libraries"), null, (sender, e) => this.AfterTransfer(FmeaFileTransfer.ImportLibraries()));
			this.fmecaTransferMenu.DropDownItems.Add(new ToolStripSeparator());
			// Exports do not alter the project, so they skip AfterTransfer and leave views and
			// menus as they were.
			this.fmecaTransferMenu.DropDownItems.Add(Translator.Translate("Export FMEA Report..."), null, (sender, e) => FmeaFileTransfer.ExportFmeaReport());
			this.fmecaTransferMenu.DropDownItems.Add(Translator.Translate("Export Severity Matrix..."), null, (sender, e) => FmeaFileTransfer.ExportSeverityMatrix());
			this.fmecaTransferMenu.DropDownItems.Add(Translator.Translate("Export Criticality Matrix..."), null, (sender, e) => FmeaFileTransfer.ExportCriticalityMatrix());
			// The Commercial Aircraft formats (supplier and system FMEA imports, the unit/system/engine
			// FMEA report in fpmh) are that standard's layout: offered in a project of that standard only.
			this.caFormatItems = new ToolStripItem[] { this.fmecaTransferMenu.DropDownItems[1], this.fmecaTransferMenu.DropDownItems[2], this.fmecaTransferMenu.DropDownItems[5] };
			// The IsLocked value of the object returned by the reload is passed on as the flag
			// that decides whether trees, grids and diagram are redrawn.
			this.reloadLinkedBlocksMenuItem = new ToolStripMenuItem(Translator.Translate("Reload Linked Blocks"), null, (sender, e) => this.AfterTransfer(StartupManager.GetCurrentProject().LoadFaultModels(true).IsLocked));
			this.reloadLinkedFunctionsMenuItem = new ToolStripMenuItem(Translator.Translate("Reload Linked Functions"), null, (sender, e) => this.AfterTransfer(StartupManager.GetCurrentProject().LoadSsaFunctions(true).IsLocked));
			this.partsTransferMenu = new ToolStripMenuItem(Translator.Translate("Parts Library Import"));
			this.partsTransferMenu.DropDownItems.Add(Translator.Translate("Part Groups (CSV)..."), null, (sender, e) => this.AfterTransfer(PartsLibrary.ImportPartGroupsFromCsv()));
			this.partsTransferMenu.DropDownItems.Add(Translator.Translate("Parts (CSV)..."), null, (sender, e) => this.AfterTransfer(PartsLibrary.ImportPartsFromCsv()));
			this.gridLayoutsMenu = new ToolStripMenuItem(Translator.Translate("Grid Layouts"));
			// After a layout import, every view is refreshed through ChangeNotifier rather than
			// AfterTransfer, so menus and title are left as they were.
			this.gridLayoutsMenu.DropDownItems.Add(Translator.Translate("Import..."), null, (sender, e) => { GridLayoutForm.ImportLayouts(); ChangeNotifier.RefreshAll(); });
			this.gridLayoutsMenu.DropDownItems.Add(Translator.Translate("Export..."), null, (sender, e) => GridLayoutForm.ExportLayouts());
			this.spellingMenuItem = new ToolStripMenuItem(Translator.Translate("Spelling..."), null, this.spellingMenuItem_Click);
			// The group is appended after whatever the Tools menu already holds, opened by a
			// separator and with Spelling set apart by a second one.
			this.toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { new ToolStripSeparator(), this.fmecaTransferMenu, this.reloadLinkedBlocksMenuItem, this.reloadLinkedFunctionsMenuItem, this.partsTransferMenu, this.gridLayoutsMenu, new ToolStripSeparator(), this.spellingMenuItem });
		}

		/// <summary>
		/// Called from RefreshMenus. It combines the running state of calculations with the active
		/// module so that each command appears only in the module it belongs to.
		/// </summary>
		partial void RefreshTransferCommands()
		{
			// RefreshMenus can run before InitializeTransferCommands has built the items.
			// importMenu is the first one created, so a null here means nothing has been built
			// yet.
			if (this.importMenu == null)
			{
				return;
			}
			// Example: with no fault tree analysis running and a Markov calculation in progress,
			// idle is false, and every item below except the Commercial Aircraft entries is
			// disabled.
			bool idle = !AnalysisState.IsAnalysisRunning() && !MarkovCalculator.IsRunning();
			ModuleLicense.ModuleKind module = ModuleLicense.GetActiveModule();
			this.importMenu.Enabled = idle;
			this.exportMenu.Enabled = idle;
			this.fmecaTransferMenu.Enabled = idle && module == ModuleLicense.ModuleKind.FMECA;
			foreach (ToolStripItem item in this.caFormatItems)
			{
				// These entries depend only on the project's FMEA standard and not on idle. They
				// sit inside fmecaTransferMenu, which is disabled when not idle or outside the
				// FMECA module.
				item.Enabled = StartupManager.GetCurrentProject().FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft;
			}
			this.reloadLinkedBlocksMenuItem.Enabled = idle && module == ModuleLicense.ModuleKind.FMECA;
			this.reloadLinkedFunctionsMenuItem.Enabled = idle && module == ModuleLicense.ModuleKind.Safety_Assessment;
			this.partsTransferMenu.Enabled = idle && module == ModuleLicense.ModuleKind.Prediction;
			this.gridLayoutsMenu.Enabled = idle;
			this.spellingMenuItem.Enabled = idle;
		}

		private void RunImportExport(ImportExportTemplate.ImportExportMode mode)
		{
			// The form is modal, so AfterTransfer below runs only after the user closes it.
			new ImportExportForm(new ImportExportTemplate(mode), false).ShowDialog(this);
			// Only an import counts as a change. An export still refreshes menus and title.
			this.AfterTransfer(mode == ImportExportTemplate.ImportExportMode.IMPORT);
		}

		/// <summary>
		/// Replaces the project with one read from another format. With no reader, the fault tree
		/// XML import asks for its own file and adds to the project.
		/// </summary>
		private void ImportProject(string filter, Func<FaultTreeModel, string, bool> reader)
		{
			// If the user cancels the save prompt, or the save fails, nothing else is touched.
			if (!this.SaveProjectChanges())
			{
				return;
			}
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// The clipboard is cleared for this project before its contents are replaced.
			StartupManager.ClearClipboardFor(project);
			if (reader == null)
			{
				BinaryDiagramReader.ImportFaultTree();
			}
			else
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = filter;
				dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
				// Cancelling the file dialog returns without AfterProjectChanged, so no refresh is
				// done.
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				CursorManager.SetWaitCursors();
				// The reader fills the current project object in place. Its bool result is not
				// checked, and AfterProjectChanged runs whether or not the reader succeeded.
				reader(project, dialog.FileName);
				CursorManager.ResetCursors();
			}
			this.AfterProjectChanged();
		}

		/// <summary>
		/// Writes the project as it is in memory, unsaved edits included, with no save prompt and
		/// no refresh afterwards, because the project itself does not change.
		/// </summary>
		private void ExportProject(string filter, Func<FaultTreeModel, string, bool> writer)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = filter;
			dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			CursorManager.SetWaitCursors();
			writer(StartupManager.GetCurrentProject(), dialog.FileName);
			CursorManager.ResetCursors();
		}

		/// <summary>
		/// When changed is true, the trees are rebuilt, change listeners are notified and the
		/// diagram is redrawn. Menus and title are refreshed in either case, so the modified marker
		/// and item states follow the transfer.
		/// </summary>
		private void AfterTransfer(bool changed)
		{
			if (changed)
			{
				TreeViewBuilder.RefreshTrees();
				ChangeNotifier.NotifyAll();
				DiagramRenderer.RefreshDiagram();
			}
			this.RefreshMenus();
			this.UpdateTitle();
		}

		private void spellingMenuItem_Click(object sender, EventArgs e)
		{
			new SpellingForm(StartupManager.GetCurrentProject(), new SpellingTemplate()).ShowDialog(this);
			// The project is always treated as changed once the spelling dialog closes, whatever
			// the user did in it.
			this.AfterTransfer(true);
		}
	}
}
