/*
 * Runs the program's main window. The constructor hands its controls to static helper classes that
 * draw, fill and lay them out, builds the module and view menus from ModuleLicense's counts, and
 * lets each partial command group add its own items. RefreshModuleViews is the central refresh: it
 * shows the panels for the active view, rebuilds trees, grids and diagram, then updates menus,
 * tool bars and title. Many other public methods only forward to it or to part of it. The File
 * commands share one flow: SaveProjectChanges may stop the command, the current project object is
 * filled in place, and AfterProjectChanged redraws everything.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Calbezo.Reporting;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The main window: the project trees on the left; the diagram, plot, grids or report designer of
	/// the active module on the right. It hands its controls to the static classes that draw and
	/// fill them, runs the start-up pages and the File commands, and is the owner the other forms
	/// call back through DiagramRenderer.ParentForm.
	/// </summary>
	public partial class mainForm : Form
	{
		/// <summary>
		/// InitializeComponent must run first so that the controls exist before they are handed to
		/// the static helpers. The command groups are initialised last, once the module and view
		/// menus are in place.
		/// </summary>
		public mainForm()
		{
			this.InitializeComponent();
			Service.SetFormLanguage(this, IsTranslate: true, bWithControls: true);
			DiagramRenderer.LoadResources(this, this.diagramPictureBox, this.diagramHScrollBar, this.diagramVScrollBar);
			TreeViewBuilder.SetTreeViews(this.primaryTreeView, this.secondaryTreeView, this.netTreeView, this.libraryTreeView, this.faultTreeContextMenu, this.eventTreeContextMenu, this.netTreeContextMenu, this.libraryTreeContextMenu, this.nodeImageList);
			ChartPlotter.Attach(this.plotPictureBox, this.plotHScrollBar, this.plotVScrollBar, this.plotPrintDocument);
			WorkspaceLayout.Attach(this.outerSplitter, this.innerSplitter, this.reportDesigner, this.menuStrip, this.mainToolStrip, this.secondaryToolStrip);
			ReportDatabaseBuilder.ConfigureDesigner(this.reportDesigner);
			this.reportDesigner.DesignerHelpRequested += (sender, e) => ReportDatabaseBuilder.OnDesignerHelpRequested(e);
			this.reportDesigner.DesignerDataRefresh += (sender, e) => ReportDatabaseBuilder.OnDesignerDataRefresh(e);
			this.reportDesigner.WriteDatabase += (sender, e) => ReportDatabaseBuilder.OnWriteDatabase(e);
			StatusDisplay.Attach(this.statusStrip, this.statusLabel);
			ProgressIndicator.Attach(this.statusStrip, this.progressBar, this.progressSeparator);
			ChangeNotifier.PrimaryGrid = this.primaryDataGridView;
			ChangeNotifier.SecondaryGrid = this.secondaryDataGridView;
			StartupSettings.StartBackupTimer(this.backupTimer);
			// The plot resizes with the window only once ChartPlotter holds it.
			this.plotPictureBox.Resize += new EventHandler(this.plotPictureBox_Resize);
			// Items are added in enum order, so a combo-box index equals the ModuleKind value;
			// moduleComboBox_SelectedIndexChanged and RefreshModuleViews cast between the two.
			// Each menu item keeps its ModuleKind in Tag for its click handler.
			for (int i = 0; i < ModuleLicense.GetModuleCount(); i++)
			{
				ModuleLicense.ModuleKind module = (ModuleLicense.ModuleKind)i;
				this.moduleComboBox.Items.Add(ModuleLicense.GetModuleName(module));
				ToolStripMenuItem item = new ToolStripMenuItem(ModuleLicense.GetModuleName(module));
				item.Tag = module;
				item.Click += new EventHandler(this.moduleMenuItem_Click);
				this.moduleMenu.DropDownItems.Add(item);
			}
			// Each view item keeps its ViewKind in Tag. The Checked loop in RefreshModuleViews
			// casts the Tag of every item in this menu, so any item added here without a ViewKind
			// tag would throw there.
			for (int i = 0; i < ModuleLicense.GetViewKindCount(); i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(ModuleLicense.GetViewKindName((ModuleLicense.ViewKind)i));
				item.Tag = (ModuleLicense.ViewKind)i;
				item.Click += new EventHandler(this.viewMenuItem_Click);
				this.viewMenu.DropDownItems.Add(item);
			}
			// Each group adds its own items. The transfer group inserts before exitMenuItem, so
			// that item must already be in the File menu.
			this.InitializeEditCommands();
			this.InitializeAnalysisCommands();
			this.InitializeModuleAnalysisCommands();
			this.InitializeOptionsCommands();
			this.InitializeTransferCommands();
			this.InitializeReportCommands();
			this.InitializeEnterpriseCommands();
			this.InitializeDiagramCommands();
		}

		// Each group of commands adds its menu items and keeps their states in a file of its own.
		partial void InitializeEditCommands();
		/// <summary>
		/// Any of these that has no implementing declaration in another part is removed together
		/// with its calls, as C# does for partial methods.
		/// </summary>
		partial void RefreshEditCommands();
		partial void InitializeAnalysisCommands();
		partial void RefreshAnalysisCommands();
		partial void InitializeModuleAnalysisCommands();
		partial void RefreshModuleAnalysisCommands();
		partial void InitializeOptionsCommands();
		partial void RefreshOptionsCommands();
		partial void InitializeTransferCommands();
		partial void RefreshTransferCommands();
		partial void InitializeReportCommands();
		partial void RefreshReportCommands();
		partial void InitializeEnterpriseCommands();
		partial void RefreshEnterpriseCommands();

		private void mainForm_Load(object sender, EventArgs e)
		{
			// A stored distance below the floor is raised to it. Example: a saved inner distance
			// of 30, or an unset 0, becomes 50, so neither pane opens collapsed to nothing.
			this.outerSplitter.SplitterDistance = Math.Max(100, StartupSettings.Settings.lastVerticalSplitterDistance);
			this.innerSplitter.SplitterDistance = Math.Max(50, StartupSettings.Settings.lastHorizontalSplitterDistance);
			this.RefreshModuleViews();
			this.UpdateTitle();
			// Polling starts only once the views have been built for the first time.
			this.pollTimer.Start();
		}

		private void mainForm_Shown(object sender, EventArgs e)
		{
			// The splash screen is closed once the main window is on screen, and the reference is
			// cleared so it is never closed twice.
			if (StartupSettings.Splash != null)
			{
				StartupSettings.Splash.Close();
				StartupSettings.Splash = null;
			}
			// Without a licence the program runs in demonstration mode: its getting-started page
			// comes first, and OK there means the user chose to configure a licence.
			if (LicenseManager.IsDemoVersion())
			{
				DemonstrationForm demonstrationForm = new DemonstrationForm();
				if (demonstrationForm.ShowDialog(this) == DialogResult.OK)
				{
					new LicenseManagerForm().ShowDialog(this);
				}
			}
		}

		private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// If the user declines, the close is cancelled and timers, settings and reporting are
			// left running.
			if (!StartupManager.ConfirmExit(this))
			{
				e.Cancel = true;
				return;
			}
			// Polling stops first, then settings are saved and the report designer and reporting
			// database are shut down.
			this.pollTimer.Stop();
			StartupSettings.SaveSettings();
			ReportDatabaseBuilder.TerminateDesigner();
			EnterpriseProjectService.RemoveReportingDatabase();
		}

		private void backupTimer_Tick(object sender, EventArgs e)
		{
			StartupSettings.RunAutomaticBackup();
		}

		private void pollTimer_Tick(object sender, EventArgs e)
		{
			// On each tick, completion of a running analysis is checked and Markov progress is
			// reported.
			AnalysisState.CheckAnalysisCompletion();
			MarkovCalculator.ReportProgress();
		}

		// ---- module and view selection ----

		private void moduleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// RefreshModuleViews also sets SelectedIndex, which raises this event again.
			// SelectModule returns early for the module already active, which ends that loop.
			this.SelectModule((ModuleLicense.ModuleKind)this.moduleComboBox.SelectedIndex);
		}

		private void moduleMenuItem_Click(object sender, EventArgs e)
		{
			this.SelectModule((ModuleLicense.ModuleKind)((ToolStripMenuItem)sender).Tag);
		}

		private void viewMenuItem_Click(object sender, EventArgs e)
		{
			ModuleLicense.SetActiveView((ModuleLicense.ViewKind)((ToolStripMenuItem)sender).Tag);
			// The parts library is made sure to be loaded before views are rebuilt, as the parts
			// view may need it.
			PartsLibrary.EnsurePartsLoaded();
			this.RefreshModuleViews();
		}

		private void SelectModule(ModuleLicense.ModuleKind module)
		{
			if (module == ModuleLicense.GetActiveModule())
			{
				return;
			}
			ModuleLicense.SetActiveModule(module, true);
			this.RefreshModuleViews();
		}

		/// <summary>
		/// Shows the views of the active module (diagram, plot, grids, report designer), rebuilds its
		/// trees and grids, and brings the menus and title in line.
		/// </summary>
		public void RefreshModuleViews()
		{
			// Example: Diagram_and_Grid gives diagram and grid true, so both panes show. Tasks
			// matches neither diagram nor plot, so grid is true and the upper pane collapses.
			// Reports also yields grid true, but the whole splitter is hidden behind the report
			// designer.
			ModuleLicense.ViewKind view = ModuleLicense.GetActiveView();
			bool reports = view == ModuleLicense.ViewKind.Reports;
			bool diagram = view == ModuleLicense.ViewKind.Diagram || view == ModuleLicense.ViewKind.Diagram_and_Grid;
			bool plot = view == ModuleLicense.ViewKind.Plot || view == ModuleLicense.ViewKind.Plot_and_Grid;
			bool grid = !diagram && !plot || view == ModuleLicense.ViewKind.Diagram_and_Grid || view == ModuleLicense.ViewKind.Plot_and_Grid;
			this.reportDesigner.Visible = reports;
			this.innerSplitter.Visible = !reports;
			this.diagramPanel.Visible = diagram;
			this.plotPanel.Visible = plot;
			this.innerSplitter.Panel1Collapsed = !diagram && !plot;
			this.innerSplitter.Panel2Collapsed = !grid;
			// Only these two views switch the tree tab; for other views the tab stays where the
			// user left it.
			if (view == ModuleLicense.ViewKind.Parts_Library)
			{
				this.treeTabControl.SelectedTab = this.partsTreePage;
			}
			else if (view == ModuleLicense.ViewKind.Tasks)
			{
				this.treeTabControl.SelectedTab = this.netTreePage;
			}
			int index = (int)ModuleLicense.GetActiveModule();
			// The index is set only when it differs, because setting it raises
			// SelectedIndexChanged.
			if (this.moduleComboBox.SelectedIndex != index)
			{
				this.moduleComboBox.SelectedIndex = index;
			}
			foreach (ToolStripItem item in this.viewMenu.DropDownItems)
			{
				((ToolStripMenuItem)item).Checked = (ModuleLicense.ViewKind)item.Tag == view;
			}
			TreeViewBuilder.RefreshTrees(); TreeViewBuilder.RefreshTreesFull();
			ChangeNotifier.RefreshAll();
			// The chart is recomputed only when a plot is on screen.
			if (plot)
			{
				ChartPlotter.UpdateChart2();
			}
			DiagramRenderer.RefreshDiagram();
			this.RefreshMenus();
			this.RefreshToolbars();
			this.UpdateTitle();
		}

		/// <summary>
		/// This and several public methods below only forward to another refresh, so each does
		/// exactly the work of its target.
		/// </summary>
		public void UpdateModuleViews()
		{
			this.RefreshModuleViews();
		}

		public void RefreshModelViews()
		{
			this.RefreshModuleViews();
		}

		/// <summary>
		/// A lighter refresh than RefreshModuleViews: trees, grids and diagram only, with panels,
		/// menus, tool bars and title left as they are.
		/// </summary>
		public void RefreshView()
		{
			TreeViewBuilder.RefreshTrees();
			ChangeNotifier.RefreshAll();
			DiagramRenderer.RefreshDiagram();
		}

		public void RefreshDisplay()
		{
			this.RefreshView();
		}

		public void RefreshGrid()
		{
			ChangeNotifier.RefreshGrids();
		}

		// ---- title, menus, tool bars and status ----

		public void UpdateTitle()
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// Example: with a product name "Workbench", an empty suffix, demonstration mode and a
			// modified project saved as "C:\p\a.rwb", the title reads "Workbench - Demonstration
			// Mode - [a.rwb *]".
			string title = Application.ProductName + StartupSettings.GetProductNameSuffix();
			if (LicenseManager.IsDemoVersion())
			{
				title += " - " + Translator.Translate("Demonstration Mode");
			}
			if (project != null)
			{
				string name = project.FileName.Length > 0 ? Path.GetFileName(project.FileName) : Translator.Translate("Untitled");
				// FlagOne is cleared after open, new and save and read by SaveProjectChanges; it
				// is what adds the " *".
				title += " - [" + name + (project.FlagOne ? " *" : "") + "]";
			}
			this.Text = title;
		}

		public void UpdateCaption()
		{
			this.UpdateTitle();
		}

		public void RefreshTitle()
		{
			this.UpdateTitle();
		}

		public void RefreshMenus()
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// While an analysis or Markov calculation runs, project-level File commands and module
			// switching are disabled.
			bool running = AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning();
			this.newMenuItem.Enabled = !running;
			this.openMenuItem.Enabled = !running;
			this.saveMenuItem.Enabled = !running && project != null;
			this.saveAsMenuItem.Enabled = !running && project != null;
			// The tool buttons copy the menu items' states, so these lines must follow the ones
			// above.
			this.newToolButton.Enabled = this.newMenuItem.Enabled;
			this.openToolButton.Enabled = this.openMenuItem.Enabled;
			this.saveToolButton.Enabled = this.saveMenuItem.Enabled;
			this.moduleComboBox.Enabled = !running;
			this.moduleMenu.Enabled = !running;
			// Each command group then sets its own items; the transfer group returns early until
			// its items exist.
			this.RefreshEditCommands();
			this.RefreshAnalysisCommands();
			this.RefreshModuleAnalysisCommands();
			this.RefreshOptionsCommands();
			this.RefreshTransferCommands();
			this.RefreshReportCommands();
			this.RefreshEnterpriseCommands();
		}

		public void UpdateMenus()
		{
			this.RefreshMenus();
			this.UpdateTitle();
		}

		public void RefreshToolbars()
		{
			WorkspaceLayout.RefreshLayout();
		}

		public void RefreshToolbar()
		{
			this.RefreshToolbars();
		}

		public void UpdateControls()
		{
			this.RefreshMenus();
			this.RefreshToolbars();
		}

		public void UpdateControlStates()
		{
			this.UpdateControls();
		}

		public void UpdateAnalysisControls()
		{
			this.RefreshMenus();
		}

		public void UpdateUndoState()
		{
			this.RefreshMenus();
			this.UpdateTitle();
		}

		public void UpdateStatus()
		{
			this.UpdateTitle();
		}

		public void RefreshStatus()
		{
			this.UpdateTitle();
		}

		public void RefreshSelectionInfo()
		{
			this.RefreshMenus();
		}

		public void UpdateDependingComponents()
		{
			this.RefreshView();
		}

		// ---- diagram and plot ----

		private void diagramPictureBox_Paint(object sender, PaintEventArgs e)
		{
			// The box size is passed each time so the renderer can fit scroll bars and drawing to
			// the current window.
			DiagramRenderer.PaintDiagram(this.diagramPictureBox.Width, this.diagramPictureBox.Height, e.Graphics);
		}

		private void diagramPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			DiagramRenderer.HandleCanvasMouseDown(e);
		}

		private void diagramPictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			DiagramRenderer.HandleCanvasMouseUp(e);
		}

		private void plotPictureBox_Paint(object sender, PaintEventArgs e)
		{
			ChartPlotter.RenderGraph(e.Graphics);
		}

		private void plotPictureBox_Resize(object sender, EventArgs e)
		{
			ChartPlotter.Redraw();
		}

		private void plotScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			ChartPlotter.OnScrollChanged();
		}

		private void plotPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			ChartPlotter.PrintGraph(e.Graphics);
		}

		// ---- File commands ----

		private void newMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.SaveProjectChanges())
			{
				return;
			}
			FaultTreeModel project = StartupManager.GetCurrentProject();
			StartupManager.ClearClipboardFor(project);
			// The current project object is reset and overwritten in place with an empty model's
			// contents rather than replaced, so all code reaching it through StartupManager sees
			// the new project.
			project.ResetState();
			project.CopyFrom(new FaultTreeModel(""));
			// Cleared so that the fresh project is not shown or prompted for as modified.
			project.FlagOne = false;
			this.AfterProjectChanged();
		}

		private void openMenuItem_Click(object sender, EventArgs e)
		{
			if (!this.SaveProjectChanges())
			{
				return;
			}
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = StartupManager.BuildFileDialogFilter(false);
			dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.OpenProject(dialog.FileName);
			}
		}

		private void recentMenuItem_Click(object sender, EventArgs e)
		{
			// A file gone since it was listed is reported and the open project kept, as File > Open does.
			string fileName = (string)((ToolStripMenuItem)sender).Tag;
			if (!File.Exists(fileName))
			{
				MessageHelper.ShowMessage(Translator.Translate("Could not locate file") + " " + fileName, Translator.Translate("Message"), MessageBoxButtons.OK);
			}
			else if (this.SaveProjectChanges())
			{
				this.OpenProject(fileName);
			}
		}

		private void fileMenu_DropDownOpening(object sender, EventArgs e)
		{
			// The list is rebuilt from settings every time File opens. Null or empty entries are
			// skipped, and the submenu is disabled when no entry is left.
			this.recentMenuItem.DropDownItems.Clear();
			foreach (string name in StartupSettings.Settings.recentProjectName)
			{
				if (name != null && name.Length > 0)
				{
					ToolStripMenuItem item = new ToolStripMenuItem(name);
					item.Tag = name;
					item.Click += new EventHandler(this.recentMenuItem_Click);
					this.recentMenuItem.DropDownItems.Add(item);
				}
			}
			this.recentMenuItem.Enabled = this.recentMenuItem.DropDownItems.Count > 0;
		}

		/// <summary>
		/// Opens a project file into the current project, as the demonstration page does, then
		/// restores the modules' views and options saved with it.
		/// </summary>
		public bool OpenProject(string fileName)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// The access mode is read before loading. Answering No to the read-only prompt returns
			// false with the project untouched.
			ProjectFile.CatalogKind kind = ProjectFile.GetAccessMode(fileName);
			if (kind == ProjectFile.CatalogKind.ReadOnly && MessageHelper.ShowMessage(Translator.Translate("This project is a read-only file - do you wish to continue in read-only mode ?"), Translator.Translate("Project Open Query"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return false;
			}
			CursorManager.SetWaitCursors();
			StatusDisplay.SetStatus(Translator.Translate("Opening project"));
			// The clipboard is cleared for this project before it is overwritten by the load.
			StartupManager.ClearClipboardFor(project);
			bool opened = ProjectFile.LoadProject(project, fileName, kind, true, null);
			StatusDisplay.SetStatus("");
			CursorManager.ResetCursors();
			// On a failed load, module and views are not restored, but the views are still rebuilt
			// below and false is returned.
			if (opened)
			{
				project.FlagOne = false;
				StartupSettings.AddRecentProject(fileName);
				ModuleLicense.SetActiveModule(project.ModuleKind, false);
				// The stored view fields do not follow module order by number: ViewKind7 belongs
				// to Reliability_Allocation, ViewKind8 to Weibull and ViewKind9 to
				// Reliability_Growth.
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Prediction, project.ViewKind);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.FMECA, project.ViewKind2);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.RBD, project.ViewKind3);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Fault_Tree, project.ViewKind4);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Event_Tree, project.ViewKind5);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Markov, project.ViewKind6);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Weibull, project.ViewKind8);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Growth, project.ViewKind9);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Allocation, project.ViewKind7);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Safety_Assessment, project.ViewKind10);
			}
			this.AfterProjectChanged();
			PartsLibrary.EnsurePartsLoaded();
			return opened;
		}

		private void AfterProjectChanged()
		{
			// Trees, grids, chart and diagram are rebuilt for the new contents before
			// RefreshModuleViews sets panels, menus, tool bars and title.
			TreeViewBuilder.RefreshTreesWithFlag(false);
			TreeViewBuilder.RefreshTreesFullWithFlag(false);
			ChangeNotifier.NotifyProjectChanged();
			ChartPlotter.UpdateChart2();
			DiagramRenderer.RefreshDiagram();
			this.RefreshModuleViews();
		}

		private void saveMenuItem_Click(object sender, EventArgs e)
		{
			this.SaveProject();
		}

		private void saveAsMenuItem_Click(object sender, EventArgs e)
		{
			this.SaveProjectAs();
		}

		/// <summary>
		/// Saves the project under its file name, asking for one when it has none; true when saved.
		/// </summary>
		public bool SaveProject()
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// Both a project with no file name and one whose file is read-only go to Save As, so a
			// read-only file is never written over.
			if (project.FileName.Length == 0 || ProjectFile.GetAccessMode(project.FileName) == ProjectFile.CatalogKind.ReadOnly)
			{
				return this.SaveProjectAs();
			}
			return this.SaveProjectTo(project.FileName);
		}

		private bool SaveProjectAs()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = StartupManager.BuildFileDialogFilter(false);
			dialog.DefaultExt = StartupManager.GetProjectFileExtension();
			dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			return this.SaveProjectTo(dialog.FileName);
		}

		private bool SaveProjectTo(string fileName)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			CursorManager.SetWaitCursors();
			StatusDisplay.SetStatus(Translator.Translate("Saving project"));
			bool saved = ProjectFile.SaveProject(project, fileName, null);
			StatusDisplay.SetStatus("");
			CursorManager.ResetCursors();
			// Only a successful save records the file name, clears the modified flag and adds the
			// file to the recent list. The title is updated either way, so the marker reflects the
			// result.
			if (saved)
			{
				project.FileName = fileName;
				project.FlagOne = false;
				StartupSettings.AddRecentProject(fileName);
			}
			this.UpdateTitle();
			return saved;
		}

		/// <summary>
		/// Asks whether to save a changed project; false when the user cancels or the save fails.
		/// </summary>
		public bool SaveProjectChanges()
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// An unmodified project needs no question and lets the caller proceed.
			if (!project.FlagOne)
			{
				return true;
			}
			DialogResult result = MessageHelper.ShowMessage(Translator.Translate("Would you like to save project changes ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (result == DialogResult.Cancel)
			{
				return false;
			}
			// No proceeds without saving. Yes proceeds only if the save succeeds. Example: Yes,
			// then cancelling the Save As dialog, makes SaveProject false, so New or Open stops.
			return result == DialogResult.No || this.SaveProject();
		}

		private void exitMenuItem_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, where the exit can still be cancelled.
			this.Close();
		}

		// ---- Help ----

		private void helpContentsMenuItem_Click(object sender, EventArgs e)
		{
			HelpLauncher.ShowHelp("Overview.htm");
		}

		private void licenseMenuItem_Click(object sender, EventArgs e)
		{
			new LicenseManagerForm().ShowDialog(this);
			// The title is refreshed because its demonstration-mode text depends on the licence
			// just configured.
			this.UpdateTitle();
		}

		private void aboutMenuItem_Click(object sender, EventArgs e)
		{
			MessageHelper.ShowMessage(Application.ProductName + StartupSettings.GetProductNameSuffix() + "\n" + Translator.Translate("Version") + " " + StartupSettings.GetProductVersion(), Translator.Translate("About"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
