/*
 * Builds the main window's analysis commands for the Weibull, growth, allocation, FMECA,
 * prediction, safety, Markov and diagram modules, and keeps them in step with the active module
 * and project. InitializeModuleAnalysisCommands must run first: it creates the menu items, the
 * toolbar button and the plot-type combo box, and wires their handlers and the tree's AfterSelect.
 * RefreshModuleAnalysisCommands then sets each command's text, visibility and enabled state,
 * rebuilds the model submenu and refills the plot types. The handlers act on the current project
 * and its selected set, and most finish by refreshing the views, the chart and the menus.
 */
using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The analysis commands of the main window for the Weibull, reliability growth, allocation,
	/// FMECA, prediction and safety assessment modules: calculate, the distribution or growth
	/// model of a set, the results forms, the plot options (Markov's too) and the plot type shown
	/// in the plot view. The Weibull and growth set selected in the project tree is the one
	/// plotted and calculated.
	/// </summary>
	public partial class mainForm
	{
		/// <summary>
		/// These stay null until InitializeModuleAnalysisCommands runs, and
		/// RefreshModuleAnalysisCommands checks moduleCalculateMenuItem to tell whether that has
		/// happened.
		/// </summary>
		private ToolStripMenuItem moduleCalculateMenuItem;
		private ToolStripMenuItem moduleCalculateAllMenuItem;
		private ToolStripMenuItem manualFitMenuItem;
		private ToolStripMenuItem setModelMenuItem;
		private ToolStripMenuItem moduleResultsMenuItem;
		private ToolStripMenuItem rpnHistoryMenuItem;
		private ToolStripMenuItem plotOptionsMenuItem;
		private ToolStripButton moduleCalculateToolButton;
		private ToolStripComboBox plotTypeComboBox;
		/// <summary>
		/// True only while FillPlotTypes rebuilds the combo box, so that the filling does not write
		/// a plot type back into the project.
		/// </summary>
		private bool fillingPlotTypes;

		/// <summary>
		/// Both are enabled only while the plot panel is visible.
		/// </summary>
		private ToolStripMenuItem copyPlotMenuItem;
		private ToolStripMenuItem printPlotMenuItem;

		/// <summary>
		/// Prints the plot through plotPrintDocument, and only if the user confirms the print
		/// dialog.
		/// </summary>
		private void printPlotMenuItem_Click(object sender, EventArgs e)
		{
			PrintDialog dialog = new PrintDialog();
			// The dialog is bound to the same document that is printed, so the printer and
			// settings chosen in it apply to that print.
			dialog.Document = this.plotPrintDocument;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.plotPrintDocument.Print();
			}
		}

		/// <summary>
		/// Creates the module commands once, appends them to the Analysis menu and the toolbars,
		/// and hooks the project tree so that selecting a set changes the plotted one.
		/// </summary>
		partial void InitializeModuleAnalysisCommands()
		{
			this.moduleCalculateMenuItem = new ToolStripMenuItem(Translator.Translate("Calculate"), null, new EventHandler(this.moduleCalculateMenuItem_Click));
			this.moduleCalculateAllMenuItem = new ToolStripMenuItem(Translator.Translate("Calculate All"), null, new EventHandler(this.moduleCalculateAllMenuItem_Click));
			this.manualFitMenuItem = new ToolStripMenuItem(Translator.Translate("Manual Parameters..."), null, new EventHandler(this.manualFitMenuItem_Click));
			this.setModelMenuItem = new ToolStripMenuItem(Translator.Translate("Distribution"));
			this.moduleResultsMenuItem = new ToolStripMenuItem(Translator.Translate("Results Summary..."), null, new EventHandler(this.moduleResultsMenuItem_Click));
			this.rpnHistoryMenuItem = new ToolStripMenuItem(Translator.Translate("RPN History..."), null, new EventHandler(this.rpnHistoryMenuItem_Click));
			this.plotOptionsMenuItem = new ToolStripMenuItem(Translator.Translate("Plot Options..."), null, new EventHandler(this.plotOptionsMenuItem_Click));
			// The items are appended in this order after whatever analysisMenu already holds, and
			// Copy Plot and Print Plot follow after them.
			this.analysisMenu.DropDownItems.AddRange(new ToolStripItem[] { this.moduleCalculateMenuItem, this.moduleCalculateAllMenuItem, this.manualFitMenuItem, this.setModelMenuItem, this.moduleResultsMenuItem, this.rpnHistoryMenuItem, this.plotOptionsMenuItem });
			this.copyPlotMenuItem = new ToolStripMenuItem(Translator.Translate("Copy Plot"), null, (sender, e) => ChartPlotter.CopyGraph());
			this.printPlotMenuItem = new ToolStripMenuItem(Translator.Translate("Print Plot..."), null, new EventHandler(this.printPlotMenuItem_Click));
			this.analysisMenu.DropDownItems.AddRange(new ToolStripItem[] { this.copyPlotMenuItem, this.printPlotMenuItem });
			// The toolbar button uses the same handler as the Calculate menu item, so both do the
			// same work for every module.
			this.moduleCalculateToolButton = new ToolStripButton(Translator.Translate("Calculate"), null, new EventHandler(this.moduleCalculateMenuItem_Click));
			this.mainToolStrip.Items.Add(this.moduleCalculateToolButton);
			this.plotTypeComboBox = new ToolStripComboBox();
			// DropDownList blocks typed text, so SelectedIndex is always an item index or -1,
			// which the change handler can cast directly.
			this.plotTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.plotTypeComboBox.Size = new System.Drawing.Size(200, 23);
			this.plotTypeComboBox.SelectedIndexChanged += new EventHandler(this.plotTypeComboBox_SelectedIndexChanged);
			this.secondaryToolStrip.Items.Add(this.plotTypeComboBox);
			this.primaryTreeView.AfterSelect += new TreeViewEventHandler(this.moduleAnalysisTree_AfterSelect);
		}

		/// <summary>
		/// Sets the text, visibility and enabled state of each module command from the active
		/// module, the selected set and whether an analysis is running, then rebuilds the model
		/// submenu and the plot-type list.
		/// </summary>
		partial void RefreshModuleAnalysisCommands()
		{
			// Returns early when called before InitializeModuleAnalysisCommands, while the items
			// are still null.
			if (this.moduleCalculateMenuItem == null)
			{
				return;
			}
			this.copyPlotMenuItem.Enabled = this.plotPanel.Visible;
			this.printPlotMenuItem.Enabled = this.plotPanel.Visible;
			ModuleLicense.ModuleKind module = ModuleLicense.GetActiveModule();
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// A running fault tree style analysis or a running Markov calculation disables the
			// same commands.
			bool running = AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning();
			bool weibull = module == ModuleLicense.ModuleKind.Weibull;
			bool growth = module == ModuleLicense.ModuleKind.Reliability_Growth;
			bool allocation = module == ModuleLicense.ModuleKind.Reliability_Allocation;
			bool fmeca = module == ModuleLicense.ModuleKind.FMECA;
			bool prediction = module == ModuleLicense.ModuleKind.Prediction;
			bool safety = module == ModuleLicense.ModuleKind.Safety_Assessment;
			bool diagram = module == ModuleLicense.ModuleKind.RBD || module == ModuleLicense.ModuleKind.Fault_Tree || module == ModuleLicense.ModuleKind.Event_Tree;
			// && binds tighter than ||, so this is true for Weibull with a set index other than -1
			// or for growth with one. For example, Weibull with TemplateRevision 2 gives true, and
			// growth with SyncGeneration -1 gives false.
			bool selectedSet = weibull && project.TemplateRevision != -1 || growth && project.SyncGeneration != -1;
			this.moduleCalculateMenuItem.Text = weibull ? Translator.Translate("Calculate Selected Weibull Set") : growth ? Translator.Translate("Calculate Selected Growth Set") : allocation ? Translator.Translate("Perform Allocation") : prediction ? Translator.Translate("Calculate Predictions") : Translator.Translate("Perform Analysis");
			bool calculate = weibull || growth || allocation || fmeca || prediction;
			this.moduleCalculateMenuItem.Visible = calculate;
			// Weibull and growth need a selected set, while allocation, FMECA and prediction need
			// only that nothing is running.
			this.moduleCalculateMenuItem.Enabled = !running && (weibull || growth ? selectedSet : true);
			this.moduleCalculateAllMenuItem.Text = weibull ? Translator.Translate("Calculate All Weibull Sets") : Translator.Translate("Calculate All Growth Sets");
			this.moduleCalculateAllMenuItem.Visible = weibull || growth;
			// Outside Weibull this counts growth sets, and the item is hidden anyway unless the
			// module is Weibull or growth.
			this.moduleCalculateAllMenuItem.Enabled = !running && (weibull ? project.WeibullSetCount() > 0 : project.GrowthSetCount() > 0);
			this.manualFitMenuItem.Visible = weibull || growth;
			this.manualFitMenuItem.Enabled = !running && selectedSet;
			this.setModelMenuItem.Text = weibull ? Translator.Translate("Distribution") : Translator.Translate("Growth Model");
			this.setModelMenuItem.Visible = weibull || growth;
			this.setModelMenuItem.Enabled = !running && selectedSet;
			// This must follow the Enabled assignment above, because FillSetModels leaves the
			// submenu empty when the item is disabled.
			this.FillSetModels(weibull, project);
			this.moduleResultsMenuItem.Text = prediction ? Translator.Translate("Derating Results...") : safety ? Translator.Translate("DAL Verification...") : Translator.Translate("Results Summary...");
			this.moduleResultsMenuItem.Visible = fmeca || prediction || safety;
			this.moduleResultsMenuItem.Enabled = !running;
			this.rpnHistoryMenuItem.Visible = fmeca;
			this.rpnHistoryMenuItem.Enabled = !running;
			// Allocation is the only module with its own calculate command that has no plot
			// options entry.
			this.plotOptionsMenuItem.Visible = weibull || growth || fmeca || prediction || safety || diagram || module == ModuleLicense.ModuleKind.Markov;
			this.plotOptionsMenuItem.Enabled = !running && (weibull || growth ? selectedSet : true);
			this.moduleCalculateToolButton.Text = this.moduleCalculateMenuItem.Text;
			// An item's Visible reads false while its menu is closed, so the button takes the flag.
			this.moduleCalculateToolButton.Visible = calculate;
			this.moduleCalculateToolButton.Enabled = this.moduleCalculateMenuItem.Enabled;
			// The plot-type list is refilled on every refresh, so it always follows the module and
			// view.
			this.FillPlotTypes(module, project);
		}

		/// <summary>Lists the distributions (Weibull) or growth models of the selected set, checked on its own.</summary>
		private void FillSetModels(bool weibull, FaultTreeModel project)
		{
			// The old entries are cleared before the enabled check, so a disabled submenu is left
			// empty rather than holding a previous set's entries.
			this.setModelMenuItem.DropDownItems.Clear();
			if (!this.setModelMenuItem.Enabled)
			{
				return;
			}
			// Reads the selected set's current distribution or model as an integer, so that the
			// matching entry can be checked.
			int current = weibull ? (int)project.GetWeibullSet(project.TemplateRevision).Distribution : (int)project.GetGrowthSet(project.SyncGeneration).Model;
			for (int i = 0; i < (weibull ? WeibullAnalysis.GetDistributionCount() : ReliabilityAnalysis.GetModelCount()); i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(weibull ? WeibullAnalysis.GetDistributionName((WeibullAnalysis.DistributionType)i) : ReliabilityAnalysis.GetModelName((ReliabilityAnalysis.ModelKind)i), null, new EventHandler(this.setModelMenuItem_Click));
				// The Tag holds the entry's position, and setModelMenuItem_Click casts it back to
				// the distribution or model type. This means position i must be that type's value
				// i.
				item.Tag = i;
				item.Checked = i == current;
				this.setModelMenuItem.DropDownItems.Add(item);
			}
		}

		/// <summary>The selected set takes the chosen distribution or model; its last fit no longer holds.</summary>
		private void setModelMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			int index = (int)((ToolStripItem)sender).Tag;
			// The undo step is recorded before the set changes, and it is labelled with the
			// submenu's current text, either Distribution or Growth Model.
			project.RecordUndoStep(UndoAction.UndoKind.Edit, this.setModelMenuItem.Text);
			// Every module other than Weibull takes the growth branch; the submenu is visible only
			// for these two modules.
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Weibull)
			{
				project.GetWeibullSet(project.TemplateRevision).Distribution = (WeibullAnalysis.DistributionType)index;
				project.GetWeibullSet(project.TemplateRevision).IsFitted = false;
			}
			else
			{
				project.GetGrowthSet(project.SyncGeneration).Model = (ReliabilityAnalysis.ModelKind)index;
				project.GetGrowthSet(project.SyncGeneration).IsValid = false;
			}
			project.FlagOne = true;
			this.AfterModuleCalculation();
		}

		/// <summary>Lists the plot types of the active module and shows the project's choice.</summary>
		private void FillPlotTypes(ModuleLicense.ModuleKind module, FaultTreeModel project)
		{
			ModuleLicense.ViewKind view = ModuleLicense.GetActiveView();
			bool plotView = view == ModuleLicense.ViewKind.Plot || view == ModuleLicense.ViewKind.Plot_and_Grid;
			// Clearing the items and setting SelectedIndex below can raise SelectedIndexChanged,
			// and this flag makes that handler ignore those events.
			this.fillingPlotTypes = true;
			this.plotTypeComboBox.Items.Clear();
			// This stays -1 for Markov and any module without plot types, and that leaves the
			// combo box with no selection.
			int selected = -1;
			if (module == ModuleLicense.ModuleKind.Weibull)
			{
				for (int i = 0; i < ChartPlotter.GetDefaultPageCount(); i++)
				{
					// Each entry's position is its enum value. The change handler relies on this
					// when it casts SelectedIndex back to the same enum.
					this.plotTypeComboBox.Items.Add(ChartPlotter.ProbabilityPlotTypeName((ChartPlotter.ChoiceSet192)i));
				}
				selected = (int)project.ChoiceSet192;
			}
			else if (module == ModuleLicense.ModuleKind.Reliability_Growth)
			{
				for (int i = 0; i < ChartPlotter.GetMaxPlotLines(); i++)
				{
					this.plotTypeComboBox.Items.Add(ChartPlotter.PlotTypeName((ChartPlotter.ChoiceSet191)i));
				}
				selected = (int)project.ChoiceSet191;
			}
			else if (module == ModuleLicense.ModuleKind.FMECA)
			{
				for (int i = 0; i < ChartPlotter.GetChartTypeCount(); i++)
				{
					this.plotTypeComboBox.Items.Add(ChartPlotter.GetChartTypeName((ChartPlotter.ChartType)i));
				}
				selected = (int)project.ChartType;
			}
			else if (module == ModuleLicense.ModuleKind.Prediction)
			{
				for (int i = 0; i < ChartPlotter.GetProfileKindCount(); i++)
				{
					this.plotTypeComboBox.Items.Add(ChartPlotter.GetProfileKindName((ChartPlotter.ChoiceSet194)i));
				}
				selected = (int)project.ChoiceSet194;
			}
			else if (module == ModuleLicense.ModuleKind.Safety_Assessment)
			{
				for (int i = 0; i < ChartPlotter.GetImportancePlotTypeCount(); i++)
				{
					this.plotTypeComboBox.Items.Add(ChartPlotter.GetImportancePlotTypeName((ChartPlotter.ChoiceSet182)i));
				}
				selected = (int)project.ChoiceSet182;
			}
			else if (module == ModuleLicense.ModuleKind.Fault_Tree)
			{
				for (int i = 0; i < ChartPlotter.GetTimePlotTypeCount(); i++)
				{
					this.plotTypeComboBox.Items.Add(ChartPlotter.GetTimePlotTypeName((ChartPlotter.ChoiceSet184)i));
				}
				selected = (int)project.ChoiceSet184;
			}
			else if (module == ModuleLicense.ModuleKind.Event_Tree)
			{
				for (int i = 0; i < ChartPlotter.GetConsequencePlotTypeCount(); i++)
				{
					this.plotTypeComboBox.Items.Add(ChartPlotter.GetConsequencePlotTypeName((ChartPlotter.ChoiceSet185)i));
				}
				selected = (int)project.ChoiceSet185;
			}
			else if (module == ModuleLicense.ModuleKind.RBD)
			{
				for (int i = 0; i < ChartPlotter.GetBlockPlotTypeCount(); i++)
				{
					this.plotTypeComboBox.Items.Add(ChartPlotter.GetBlockPlotTypeName((ChartPlotter.BlockPlotType)i));
				}
				selected = (int)project.BlockPlotType;
			}
			// A stored choice outside the list, for example 5 when only 4 types are listed, is not
			// selected, so the combo box shows no selection.
			if (selected >= 0 && selected < this.plotTypeComboBox.Items.Count)
			{
				this.plotTypeComboBox.SelectedIndex = selected;
			}
			// The combo box is shown only in the Plot or Plot and Grid view, and only when the
			// module lists at least one plot type.
			this.plotTypeComboBox.Visible = plotView && this.plotTypeComboBox.Items.Count > 0;
			this.fillingPlotTypes = false;
		}

		private void plotTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also ignores -1, which the combo box reports when it is cleared.
			if (this.fillingPlotTypes || this.plotTypeComboBox.SelectedIndex == -1)
			{
				return;
			}
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// The index is stored in the project field of the active module through the same enum
			// that FillPlotTypes used to list it.
			int index = this.plotTypeComboBox.SelectedIndex;
			switch (ModuleLicense.GetActiveModule())
			{
			case ModuleLicense.ModuleKind.Weibull:
				project.ChoiceSet192 = (ChartPlotter.ChoiceSet192)index;
				break;
			case ModuleLicense.ModuleKind.Reliability_Growth:
				project.ChoiceSet191 = (ChartPlotter.ChoiceSet191)index;
				break;
			case ModuleLicense.ModuleKind.FMECA:
				project.ChartType = (ChartPlotter.ChartType)index;
				break;
			case ModuleLicense.ModuleKind.Prediction:
				project.ChoiceSet194 = (ChartPlotter.ChoiceSet194)index;
				break;
			case ModuleLicense.ModuleKind.Safety_Assessment:
				project.ChoiceSet182 = (ChartPlotter.ChoiceSet182)index;
				break;
			case ModuleLicense.ModuleKind.Fault_Tree:
				project.ChoiceSet184 = (ChartPlotter.ChoiceSet184)index;
				break;
			case ModuleLicense.ModuleKind.Event_Tree:
				project.ChoiceSet185 = (ChartPlotter.ChoiceSet185)index;
				break;
			case ModuleLicense.ModuleKind.RBD:
				project.BlockPlotType = (ChartPlotter.BlockPlotType)index;
				break;
			// Modules without plot types return here, without updating the chart.
			default:
				return;
			}
			ChartPlotter.UpdateChart2();
		}

		/// <summary>A Weibull or growth set (or prediction block or derating) selected in the project tree becomes the plotted one.</summary>
		private void moduleAnalysisTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Only nodes tagged with an ObjectSlot that belongs to the current project can change
			// the plotted item.
			if (e.Node == null || !(e.Node.Tag is ObjectSlot))
			{
				return;
			}
			ObjectSlot slot = (ObjectSlot)e.Node.Tag;
			FaultTreeModel project = StartupManager.GetCurrentProject();
			if (slot.Target != project)
			{
				return;
			}
			// Each branch applies only when the index actually changes. Selecting the same node
			// again falls through to the final return and skips the refresh.
			if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSET && project.TemplateRevision != slot.Index)
			{
				project.TemplateRevision = slot.Index;
			}
			else if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSET && project.SyncGeneration != slot.Index)
			{
				project.SyncGeneration = slot.Index;
			}
			else if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK && project.SyncParallel && project.SyncChunkSize != slot.Index)
			{
				// The prediction plot follows the tree when its options say "set block by tree control selection".
				project.SyncChunkSize = slot.Index;
			}
			else if (slot.Kind == FaultTreeModel.ObjectType.PDDERATING && project.SyncStrict && project.SyncPriorityLevel != slot.Index)
			{
				project.SyncPriorityLevel = slot.Index;
			}
			else
			{
				return;
			}
			// The views are refreshed first, then the chart is redrawn for the new selection, and
			// the menus are refreshed last.
			ChangeNotifier.RefreshAll();
			ChartPlotter.UpdateChart2();
			this.RefreshMenus();
		}

		/// <summary>After a calculation: the trees, grids, diagram and plot show the new values.</summary>
		private void AfterModuleCalculation()
		{
			// Used after any change to a set or to results: the views, the chart, the menus and
			// the window title are all updated.
			this.RefreshView();
			ChartPlotter.UpdateChart2();
			this.RefreshMenus();
			this.UpdateTitle();
		}

		private void moduleCalculateMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// The wait cursor is shown for the length of the synchronous calculation below and is
			// reset before the refresh.
			CursorManager.SetWaitCursors();
			switch (ModuleLicense.GetActiveModule())
			{
			case ModuleLicense.ModuleKind.Weibull:
				// The -1 check comes first, so GetWeibullSet is never called without a selected
				// set. FlagOne is set and linked items are updated only when Calculate returns
				// true.
				if (project.TemplateRevision != -1 && project.GetWeibullSet(project.TemplateRevision).Calculate(false))
				{
					project.FlagOne = true;
					ProbabilityMath.UpdateLinkedItems();
				}
				break;
			case ModuleLicense.ModuleKind.Reliability_Growth:
				if (project.SyncGeneration != -1 && project.GetGrowthSet(project.SyncGeneration).TryCalculate(false))
				{
					project.FlagOne = true;
				}
				break;
			case ModuleLicense.ModuleKind.Reliability_Allocation:
				// Allocation, FMECA and prediction work on the whole project. Any other module
				// falls through with nothing calculated, but the views are still refreshed.
				ModelSolver.Solve(project);
				break;
			case ModuleLicense.ModuleKind.FMECA:
				FmeaFileTransfer.RecalculateAll();
				break;
			case ModuleLicense.ModuleKind.Prediction:
				CodeRegistry.CalculatePredictions();
				break;
			}
			CursorManager.ResetCursors();
			this.AfterModuleCalculation();
		}

		private void moduleCalculateAllMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			CursorManager.SetWaitCursors();
			// Weibull recalculates through ProbabilityMath and every other module goes through
			// NormalMath. In both cases FlagOne is set only if the summary reports at least one
			// success.
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Weibull)
			{
				if (ProbabilityMath.ComputeComponentFlags(project).HasSuccesses)
				{
					project.FlagOne = true;
					ProbabilityMath.UpdateLinkedItems();
				}
			}
			else if (NormalMath.SummarizeStates(project).HasSuccesses)
			{
				project.FlagOne = true;
			}
			CursorManager.ResetCursors();
			this.AfterModuleCalculation();
		}

		private void manualFitMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Weibull)
			{
				// Returns without refreshing when no set is selected.
				if (project.TemplateRevision == -1)
				{
					return;
				}
				new WeibullManualForm(project.GetWeibullSet(project.TemplateRevision)).ShowDialog(this);
				// Items linked to Weibull sets are updated after the manual parameters dialog
				// closes. The growth branch has no such step.
				ProbabilityMath.UpdateLinkedItems();
			}
			else
			{
				if (project.SyncGeneration == -1)
				{
					return;
				}
				new GrowthManualForm(project.GetGrowthSet(project.SyncGeneration)).ShowDialog(this);
			}
			// This runs whatever the dialog returned, so FlagOne is set and the views refresh even
			// if the user cancels.
			project.FlagOne = true;
			this.AfterModuleCalculation();
		}

		private void moduleResultsMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			switch (ModuleLicense.GetActiveModule())
			{
			case ModuleLicense.ModuleKind.FMECA:
				// Each results form gets the whole project, and afterwards only the views are
				// refreshed; the chart and the menus are left as they are.
				new FMResultsForm(project).ShowDialog(this);
				break;
			case ModuleLicense.ModuleKind.Prediction:
				new PDDeratingResultsForm(project).ShowDialog(this);
				break;
			case ModuleLicense.ModuleKind.Safety_Assessment:
				new SSADALVerificationForm(project).ShowDialog(this);
				break;
			}
			this.RefreshView();
		}

		private void rpnHistoryMenuItem_Click(object sender, EventArgs e)
		{
			new FMRpnHistoryForm(StartupManager.GetCurrentProject()).ShowDialog(this);
			// The RPN history dialog is followed by a full refresh, as after a calculation.
			this.AfterModuleCalculation();
		}

		private void plotOptionsMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			switch (ModuleLicense.GetActiveModule())
			{
			case ModuleLicense.ModuleKind.Weibull:
				// The Weibull and growth plot dialogs open only when a set is selected. The chart
				// and the menus below are refreshed in any case.
				if (project.TemplateRevision != -1)
				{
					new WeibullPlotForm(project.GetWeibullSet(project.TemplateRevision)).ShowDialog(this);
				}
				break;
			case ModuleLicense.ModuleKind.Reliability_Growth:
				if (project.SyncGeneration != -1)
				{
					new GrowthPlotForm(project.GetGrowthSet(project.SyncGeneration)).ShowDialog(this);
				}
				break;
			case ModuleLicense.ModuleKind.FMECA:
				new FMPlotForm(project, (FMPlotForm.TabSelection)project.ChartType).ShowDialog(this);
				break;
			case ModuleLicense.ModuleKind.Prediction:
				new PDPlotForm(project, (PDPlotForm.PlotTab)project.ChoiceSet194).ShowDialog(this);
				break;
			case ModuleLicense.ModuleKind.Safety_Assessment:
				new SSAPlotForm(project, (SSAPlotForm.PlotTab)project.ChoiceSet182).ShowDialog(this);
				break;
			case ModuleLicense.ModuleKind.Markov:
				new MarkovPlotForm(project).ShowDialog(this);
				break;
			// The dialog opens on the page of the plot shown: the fault tree's, event tree's, then RBD's pages in turn.
			case ModuleLicense.ModuleKind.Fault_Tree:
				new RBDFTETPlotForm(project, (RBDFTETPlotForm.PlotTab)project.ChoiceSet184).ShowDialog(this);
				break;
			case ModuleLicense.ModuleKind.Event_Tree:
				// The event tree's plot type is added as an offset from FnCurve. For example,
				// ChoiceSet185 value 1 opens the page after FnCurve.
				new RBDFTETPlotForm(project, RBDFTETPlotForm.PlotTab.FnCurve + (int)project.ChoiceSet185).ShowDialog(this);
				break;
			case ModuleLicense.ModuleKind.RBD:
				new RBDFTETPlotForm(project, RBDFTETPlotForm.PlotTab.RbdTimeProfile + (int)project.BlockPlotType).ShowDialog(this);
				break;
			}
			// The chart is redrawn after every module's dialog, including when no dialog was
			// opened.
			ChartPlotter.UpdateChart2();
			this.RefreshMenus();
		}
	}
}
