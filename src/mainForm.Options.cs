/*
 * Builds the Options menu and the Tools menu entries, keeps their enabled and visible states in
 * line with the active module and any running calculation, and handles their commands.
 * InitializeOptionsCommands must run first: it creates every field used here, and until then
 * RefreshOptionsCommands returns at once. Most handlers open a modal dialog on the current
 * project, or on a copy of it or of the settings, then refresh the views and the title.
 * RefreshPlugins rebuilds the plug-in entries from the settings, and a one-second timer runs those
 * set to execute by timer, through the same RunPlugin path that clicks use.
 */
using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The options and tools commands of the main window: the project options of the active module
	/// (ProjectForm), the report and application settings, data links, project validation and
	/// statistics, append from other projects, global modify, the fault tree conversions, and the
	/// plug-ins (menu items, tool buttons and the timer of those run by timer).
	/// </summary>
	public partial class mainForm
	{
		/// <summary>
		/// These fields are null until InitializeOptionsCommands fills them. RefreshOptionsCommands
		/// tests optionsMenu alone as the sign that all of them exist.
		/// </summary>
		private ToolStripMenuItem optionsMenu;
		private ToolStripSeparator moduleOptionsSeparator;
		private ToolStripMenuItem reportOptionsMenuItem;
		private ToolStripMenuItem applicationSettingsMenuItem;
		private ToolStripMenuItem dataLinksMenuItem;
		private ToolStripMenuItem validateProjectMenuItem;
		private ToolStripMenuItem projectStatisticsMenuItem;
		private ToolStripMenuItem appendMenuItem;
		private ToolStripMenuItem globalModifyMenu;
		private ToolStripMenuItem dualTreeMenuItem;
		private ToolStripMenuItem rbdToFaultTreeMenuItem;
		private ToolStripMenuItem gateEventMenuItem;
		private ToolStripMenuItem pluginsMenu;
		private Timer pluginTimer;

		/// <summary>
		/// The Options menu goes straight after toolsMenu, so toolsMenu must already be on
		/// menuStrip. For example, if toolsMenu is at index 3, Options is inserted at 4.
		/// </summary>
		partial void InitializeOptionsCommands()
		{
			this.optionsMenu = new ToolStripMenuItem(Translator.Translate("&Options"));
			// A null Tag fails the "is ModuleKind" test in RefreshOptionsCommands, so these three
			// items are never hidden, only disabled.
			this.AddProjectOptionsItem(null, "Project...", ProjectForm.ProjectKind.Project);
			this.AddProjectOptionsItem(null, "Notes...", ProjectForm.ProjectKind.Notes);
			this.AddProjectOptionsItem(null, "Precision...", ProjectForm.ProjectKind.Precision);
			// The separator is kept in a field so that RefreshOptionsCommands can hide it when no
			// module page is visible.
			this.moduleOptionsSeparator = new ToolStripSeparator();
			this.optionsMenu.DropDownItems.Add(this.moduleOptionsSeparator);
			// The pages ProjectForm keeps for each module; only those of the active module show.
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Prediction, "General...", ProjectForm.ProjectKind.PDGeneral);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Prediction, "View...", ProjectForm.ProjectKind.PDView);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.FMECA, "General...", ProjectForm.ProjectKind.FMGeneral);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.FMECA, "View...", ProjectForm.ProjectKind.FMView);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.RBD, "View...", ProjectForm.ProjectKind.RBDView);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.RBD, "Sets Generation...", ProjectForm.ProjectKind.RBDSetsGeneration);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Fault_Tree, "View...", ProjectForm.ProjectKind.FTView);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Fault_Tree, "Sets Generation...", ProjectForm.ProjectKind.FTSetsGeneration);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Event_Tree, "View...", ProjectForm.ProjectKind.ETView);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Event_Tree, "Sets Generation...", ProjectForm.ProjectKind.FTSetsGeneration);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Markov, "View...", ProjectForm.ProjectKind.MarkovView);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Reliability_Allocation, "General...", ProjectForm.ProjectKind.Allocation);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Reliability_Allocation, "View...", ProjectForm.ProjectKind.AllocationView);
			this.AddProjectOptionsItem(ModuleLicense.ModuleKind.Safety_Assessment, "General...", ProjectForm.ProjectKind.SSAGeneral);
			// Each of the four modules gets its own Colors and Fonts pair, and all four pairs open
			// the same FTColors and FTFonts pages. Since only items whose tag equals the active
			// module show, at most one pair is visible at a time.
			foreach (ModuleLicense.ModuleKind module in new ModuleLicense.ModuleKind[] { ModuleLicense.ModuleKind.RBD, ModuleLicense.ModuleKind.Fault_Tree, ModuleLicense.ModuleKind.Event_Tree, ModuleLicense.ModuleKind.Markov })
			{
				this.AddProjectOptionsItem(module, "Colors...", ProjectForm.ProjectKind.FTColors);
				this.AddProjectOptionsItem(module, "Fonts...", ProjectForm.ProjectKind.FTFonts);
			}
			// The report and application items have no tag, so like the first three they only ever
			// change their Enabled state.
			this.optionsMenu.DropDownItems.Add(new ToolStripSeparator());
			this.reportOptionsMenuItem = new ToolStripMenuItem(Translator.Translate("Report Options..."), null, this.reportOptionsMenuItem_Click);
			this.applicationSettingsMenuItem = new ToolStripMenuItem(Translator.Translate("Application Settings..."), null, this.applicationSettingsMenuItem_Click);
			this.optionsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.reportOptionsMenuItem, this.applicationSettingsMenuItem });
			this.menuStrip.Items.Insert(this.menuStrip.Items.IndexOf(this.toolsMenu) + 1, this.optionsMenu);

			this.dataLinksMenuItem = new ToolStripMenuItem(Translator.Translate("Data Links..."), null, this.dataLinksMenuItem_Click);
			this.validateProjectMenuItem = new ToolStripMenuItem(Translator.Translate("Validate Project..."), null, this.validateProjectMenuItem_Click);
			this.projectStatisticsMenuItem = new ToolStripMenuItem(Translator.Translate("Project Statistics..."), null, (sender, e) => new ProjectStatisticsForm().ShowDialog(this));
			this.appendMenuItem = new ToolStripMenuItem(Translator.Translate("Append from Other Projects..."), null, this.appendMenuItem_Click);
			this.globalModifyMenu = new ToolStripMenuItem(Translator.Translate("Global Modify"));
			// The four Global Modify entries differ only in the ModifyMode they pass to
			// GlobalModify.
			this.globalModifyMenu.DropDownItems.Add(Translator.Translate("Test Intervals..."), null, (sender, e) => this.GlobalModify(RBDFTETModifyForm.ModifyMode.TestInterval));
			this.globalModifyMenu.DropDownItems.Add(Translator.Translate("Time at Risk..."), null, (sender, e) => this.GlobalModify(RBDFTETModifyForm.ModifyMode.TimeAtRisk));
			this.globalModifyMenu.DropDownItems.Add(Translator.Translate("Overhaul Intervals..."), null, (sender, e) => this.GlobalModify(RBDFTETModifyForm.ModifyMode.OverhaulInterval));
			this.globalModifyMenu.DropDownItems.Add(Translator.Translate("Function Test Intervals..."), null, (sender, e) => this.GlobalModify(RBDFTETModifyForm.ModifyMode.FunctionTestInterval));
			this.dualTreeMenuItem = new ToolStripMenuItem(Translator.Translate("Convert to Dual Tree"), null, this.dualTreeMenuItem_Click);
			this.rbdToFaultTreeMenuItem = new ToolStripMenuItem(Translator.Translate("Convert RBD to Fault Tree"), null, this.rbdToFaultTreeMenuItem_Click);
			this.gateEventMenuItem = new ToolStripMenuItem(Translator.Translate("Convert Gate to Event / Event to Gate"), null, (sender, e) => FaultTreeConverter.ConvertGateEvent());
			this.pluginsMenu = new ToolStripMenuItem(Translator.Translate("Plug-ins"));
			this.toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.dataLinksMenuItem, this.validateProjectMenuItem, this.projectStatisticsMenuItem, new ToolStripSeparator(), this.appendMenuItem, this.globalModifyMenu, new ToolStripSeparator(), this.dualTreeMenuItem, this.rbdToFaultTreeMenuItem, this.gateEventMenuItem, new ToolStripSeparator(), this.pluginsMenu });

			// Plug-ins run by timer are counted in seconds, the unit PluginForm asks for.
			this.pluginTimer = new Timer(this.components);
			// At 1000 ms, each tick adds 1000 / 1000.0 = 1.0 to a timed plug-in's counter in
			// pluginTimer_Tick.
			this.pluginTimer.Interval = 1000;
			this.pluginTimer.Tick += new EventHandler(this.pluginTimer_Tick);
			// This call must come after pluginsMenu and pluginTimer are created, because
			// RefreshPlugins clears the first and enables the second.
			this.RefreshPlugins();

			// Errors in the window's own handlers go to the program's error report, not Windows
			// Forms' own dialog.
			Application.ThreadException += (sender, e) => ExceptionReporter.ShowException("Main Unhandled", e.Exception);
		}

		partial void RefreshOptionsCommands()
		{
			if (this.optionsMenu == null)
			{
				return;
			}
			// While an analysis or the Markov calculator runs, idle is false, and every Options
			// item and every Tools item handled below is disabled.
			bool idle = !AnalysisState.IsAnalysisRunning() && !MarkovCalculator.IsRunning();
			ModuleLicense.ModuleKind module = ModuleLicense.GetActiveModule();
			bool rbd = module == ModuleLicense.ModuleKind.RBD;
			bool faultTree = module == ModuleLicense.ModuleKind.Fault_Tree;
			bool eventTree = module == ModuleLicense.ModuleKind.Event_Tree;
			bool moduleOptions = false;
			// Separators pass through this loop as well. If FMECA is active, for example, only its
			// General and View items stay visible among the tagged ones.
			foreach (ToolStripItem item in this.optionsMenu.DropDownItems)
			{
				item.Enabled = idle;
				if (item.Tag is ModuleLicense.ModuleKind)
				{
					bool show = (ModuleLicense.ModuleKind)item.Tag == module;
					item.Visible = show;
					moduleOptions |= show;
				}
			}
			// If no tagged item matches the active module, the separator is hidden so no bare
			// divider is left under the common items.
			this.moduleOptionsSeparator.Visible = moduleOptions;
			this.dataLinksMenuItem.Enabled = idle;
			this.validateProjectMenuItem.Enabled = idle;
			// Append and Global Modify are enabled only in the RBD, fault tree and event tree
			// modules.
			this.appendMenuItem.Enabled = idle && (rbd || faultTree || eventTree);
			this.globalModifyMenu.Enabled = idle && (rbd || faultTree || eventTree);
			this.dualTreeMenuItem.Enabled = idle && faultTree;
			this.rbdToFaultTreeMenuItem.Enabled = idle && rbd;
			this.gateEventMenuItem.Enabled = idle && faultTree;
			// RefreshPlugins sets this from the item count alone; this line adds the idle
			// condition on each refresh.
			this.pluginsMenu.Enabled = idle && this.pluginsMenu.DropDownItems.Count > 0;
		}

		// ---- Options ----

		/// <summary>Adds an item opening ProjectForm on one page; a module shows it only while active.</summary>
		private void AddProjectOptionsItem(object module, string text, ProjectForm.ProjectKind kind)
		{
			// The lambda captures kind from this call, so each item opens its own page.
			ToolStripMenuItem item = new ToolStripMenuItem(Translator.Translate(text), null, (sender, e) => this.ShowProjectOptions(kind));
			// Tag is null for common items and a boxed ModuleKind for module items;
			// RefreshOptionsCommands relies on that difference.
			item.Tag = module;
			this.optionsMenu.DropDownItems.Add(item);
		}

		private void ShowProjectOptions(ProjectForm.ProjectKind kind)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// The form writes its fields before its checks: it is handed a copy, which the project takes on OK alone.
			FaultTreeModel settings = new FaultTreeModel("");
			settings.CopyFrom(project);
			if (new ProjectForm(settings, kind).ShowDialog(this) == DialogResult.OK)
			{
				// On OK the project takes the edited copy, FlagOne is set and the module views are
				// redrawn. On cancel the copy is dropped and the project stays as it was.
				project.CopyFrom(settings);
				project.FlagOne = true;
				this.RefreshModuleViews();
			}
		}

		private void reportOptionsMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// ReportForm is handed StartupSettings.Settings and the project themselves, with no
			// copy made here. On OK only FlagOne and the title are updated.
			if (new ReportForm(StartupSettings.Settings, project).ShowDialog(this) == DialogResult.OK)
			{
				project.FlagOne = true;
				this.UpdateTitle();
			}
		}

		private void applicationSettingsMenuItem_Click(object sender, EventArgs e)
		{
			// The form edits the settings in place: it is handed a copy, which replaces the settings on OK alone.
			ApplicationSettings settings = new ApplicationSettings();
			settings.Set(StartupSettings.Settings);
			if (new ApplicationSettingsForm(settings).ShowDialog(this) == DialogResult.OK)
			{
				// The enterprise server configuration and the local folders are reapplied only
				// when the settings were actually replaced.
				StartupSettings.Settings.Set(settings);
				EnterpriseProjectService.ApplyServerConfiguration();
				EnterpriseProjectService.ApplyLocalFolders();
			}
			// These steps run after cancel as well as after OK. They recache the locations, reset
			// the backup timer from the current settings, rebuild the plug-ins from the current
			// plug-in list, and redraw the views.
			StartupSettings.CacheLocations();
			StartupSettings.ConfigureBackupTimer(StartupSettings.Settings.backupEnabled, StartupSettings.Settings.backupInterval);
			this.RefreshPlugins();
			this.RefreshModuleViews();
		}

		// ---- Tools ----

		private void dataLinksMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog result is ignored; the view and the title are refreshed however the
			// dialog closes.
			new DataLinksForm(StartupManager.GetCurrentProject()).ShowDialog(this);
			this.RefreshView();
			this.UpdateTitle();
		}

		/// <summary>
		/// Checks the project's data, then its object references (repairing those out of range),
		/// and lists what both found.
		/// </summary>
		private void validateProjectMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// The wait cursor covers both checks and is reset before the results are merged and
			// the list is shown.
			CursorManager.SetWaitCursors();
			ResultList results = ProjectDataManager.ValidateProjectData(project, false);
			ResultList repairs = project.ValidateModel();
			CursorManager.ResetCursors();
			// The repair results are appended after the data results, so the list shows the data
			// findings first.
			results.Items.AddRange(repairs.Items);
			if (!repairs.IsDirty)
			{
				project.FlagOne = true;
				this.RefreshView();
				this.UpdateTitle();
			}
			new ValidateProjectForm(project, results).ShowDialog(this);
		}

		private void appendMenuItem_Click(object sender, EventArgs e)
		{
			// Any module other than RBD searches in FaultTree mode. The item is enabled only for
			// RBD and the fault and event trees, so this covers the two tree modules.
			AnalysisState.SearchMode mode = ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD ? AnalysisState.SearchMode.Rbd : AnalysisState.SearchMode.FaultTree;
			new FTETAppendForm(StartupManager.GetCurrentProject(), mode).ShowDialog(this);
			this.RefreshModuleViews();
		}

		/// <summary>
		/// Opens the global modify list on the generic data or the event group selected in the
		/// project tree, or else on all blocks (RBD) or all events (fault and event trees).
		/// </summary>
		private void GlobalModify(RBDFTETModifyForm.ModifyMode mode)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			ObjectSlot selected = TreeViewBuilder.GetPrimarySelection();
			ObjectSlot scope;
			// A generic data group selection scopes to all generic data, with index -1, whichever
			// group is picked. A primary event group passes selected.Index, so the list covers
			// that group only.
			if (selected.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
			{
				scope = new ObjectSlot(FaultTreeModel.ObjectType.GENERICDATAGROUP, project, -1, -1, -1);
			}
			else if (selected.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
			{
				scope = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, project, selected.Index, -1, -1);
			}
			else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
			{
				scope = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, -1, -1, -1);
			}
			else
			{
				// In the fault and event trees with no group selected, the scope is
				// PRIMARYEVENTGROUP with index -1, unlike the selected-group case, which passes
				// the group's index.
				scope = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, project, -1, -1, -1);
			}
			new RBDFTETModifyForm(project, scope, mode).ShowDialog(this);
			this.RefreshView();
			this.UpdateTitle();
		}

		private void dualTreeMenuItem_Click(object sender, EventArgs e)
		{
			// The view and the title are refreshed only when PrepareDualTreeConversion returns
			// true.
			if (FaultTreeConverter.PrepareDualTreeConversion())
			{
				this.RefreshView();
				this.UpdateTitle();
			}
		}

		private void rbdToFaultTreeMenuItem_Click(object sender, EventArgs e)
		{
			// The undo step is recorded before the conversion changes the project.
			StartupManager.GetCurrentProject().RecordUndoStep(UndoAction.UndoKind.Convert, Translator.Translate("To Fault Tree"));
			CursorManager.SetWaitCursors();
			FaultTreeConverter.ConvertToDualTree();
			CursorManager.ResetCursors();
			this.RefreshModuleViews();
		}

		// ---- Plug-ins ----

		/// <summary>
		/// Rebuilds the plug-in menu items and tool buttons from the settings, and runs the timer
		/// while a plug-in is run by timer. Plug-ins need their licence.
		/// </summary>
		private void RefreshPlugins()
		{
			// Clearing the old entries first keeps repeated calls, such as the one after the
			// settings dialog, from adding duplicates. The loop runs backwards because RemoveAt
			// shifts later items down. Going forwards with plug-in buttons at 3 and 4, removing 3
			// would move the other button to 3, and i = 4 would then skip it.
			this.pluginsMenu.DropDownItems.Clear();
			for (int i = this.secondaryToolStrip.Items.Count - 1; i >= 0; i--)
			{
				if (this.secondaryToolStrip.Items[i].Tag is Plugin)
				{
					this.secondaryToolStrip.Items.RemoveAt(i);
				}
			}
			bool timed = false;
			// Without this licence no plug-in entries are built, the timer stays off and the menu
			// is disabled.
			if (ModuleLicense.GetLicenseLevel16() != ModuleLicense.LicenseLevel.None)
			{
				foreach (Plugin plugin in StartupSettings.Settings.plugins)
				{
					// A plug-in with empty menu text gets no menu item, but it still gets a tool
					// button if it has a bitmap, and the button's tooltip then falls back to its
					// Name.
					if (plugin.menuText.Length > 0)
					{
						ToolStripMenuItem item = new ToolStripMenuItem(plugin.menuText, plugin.GetBitmap(), this.pluginItem_Click);
						item.Tag = plugin;
						this.pluginsMenu.DropDownItems.Add(item);
					}
					if (plugin.GetBitmap() != null)
					{
						ToolStripButton button = new ToolStripButton(plugin.GetBitmap());
						button.ToolTipText = plugin.menuText.Length > 0 ? plugin.menuText : plugin.Name;
						button.Tag = plugin;
						button.Click += new EventHandler(this.pluginItem_Click);
						this.secondaryToolStrip.Items.Add(button);
					}
					// Resetting the counter makes each timed plug-in wait its full interval again
					// after every rebuild.
					plugin.timeSinceLastExecution = 0;
					timed |= plugin.executeByTimer;
				}
			}
			// The timer runs only while at least one listed plug-in has executeByTimer set.
			this.pluginTimer.Enabled = timed;
			this.pluginsMenu.Enabled = this.pluginsMenu.DropDownItems.Count > 0;
		}

		private void pluginItem_Click(object sender, EventArgs e)
		{
			// Menu items and tool buttons share this handler, and both carry their Plugin in Tag.
			this.RunPlugin((Plugin)((ToolStripItem)sender).Tag);
		}

		private void pluginTimer_Tick(object sender, EventArgs e)
		{
			// During an analysis or a Markov run, the whole tick is skipped and no counter
			// advances, so the countdown pauses rather than catching up.
			if (AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning())
			{
				return;
			}
			foreach (Plugin plugin in StartupSettings.Settings.plugins)
			{
				if (plugin.executeByTimer && !plugin.inExecution)
				{
					// With timerInterval 5, for example, the counter reaches 5.0 after five idle
					// ticks; the plug-in then runs and the counter restarts at 0. A plug-in whose
					// inExecution is set does not accumulate time.
					plugin.timeSinceLastExecution += this.pluginTimer.Interval / 1000.0;
					if (plugin.timeSinceLastExecution >= plugin.timerInterval)
					{
						plugin.timeSinceLastExecution = 0;
						this.RunPlugin(plugin);
					}
				}
			}
		}

		private void RunPlugin(Plugin plugin)
		{
			// A second request for the same plug-in, from a click or a tick, returns at once while
			// its Execute call is in progress.
			if (plugin.inExecution)
			{
				return;
			}
			plugin.inExecution = true;
			CursorManager.SetWaitCursors();
			string[] errors = plugin.Execute(false);
			CursorManager.ResetCursors();
			plugin.inExecution = false;
			// The title is updated after every run. Any errors returned by Execute are joined one
			// per line into a single message, captioned with the plug-in's name.
			this.UpdateTitle();
			if (errors.Length > 0)
			{
				MessageHelper.ShowMessage(string.Join("\r\n", errors), plugin.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
