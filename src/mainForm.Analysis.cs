/*
 * Adds the run, stop, verify, results and sensitivity commands to the Analysis menu and the main
 * tool strip. It keeps their visibility and enabled state in step with the active module and with
 * whether a cut-set analysis or a Markov calculation is running. RefreshAnalysisCommands
 * recomputes that state each time the menu opens. Runs go either to MarkovCalculator, for all
 * models or for one model index, or to AnalysisState.RunAnalysis with a search mode chosen by
 * module, and each start is followed by RefreshMenus. Verify and results pick a validator or a
 * results form by module.
 */
using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The analysis commands of the main window for the RBD, fault tree, event tree and Markov
	/// modules: run and stop the analysis, verify the model (FMECA's too), and show the results and the
	/// sensitivity analysis. The end of a run is picked up by pollTimer.
	/// </summary>
	public partial class mainForm
	{
		/// <summary>
		/// Created in InitializeAnalysisCommands and null until then, which RefreshAnalysisCommands
		/// tests through runAnalysisMenuItem.
		/// </summary>
		private ToolStripMenuItem runAnalysisMenuItem;
		private ToolStripMenuItem runSelectedMarkovMenuItem;
		private ToolStripMenuItem stopAnalysisMenuItem;
		private ToolStripMenuItem verifyAnalysisMenuItem;
		private ToolStripMenuItem analysisResultsMenuItem;
		private ToolStripMenuItem sensitivityMenuItem;
		private ToolStripButton runAnalysisToolButton;
		private ToolStripButton stopAnalysisToolButton;

		partial void InitializeAnalysisCommands()
		{
			// The tool buttons made below reuse these click handlers, so the menu and the tool
			// strip go through the same checks.
			this.runAnalysisMenuItem = new ToolStripMenuItem(Translator.Translate("Perform Analysis"), null, new EventHandler(this.runAnalysisMenuItem_Click));
			this.runSelectedMarkovMenuItem = new ToolStripMenuItem(Translator.Translate("Calculate Selected Markov Model"), null, new EventHandler(this.runSelectedMarkovMenuItem_Click));
			this.stopAnalysisMenuItem = new ToolStripMenuItem(Translator.Translate("Stop Analysis"), null, new EventHandler(this.stopAnalysisMenuItem_Click));
			this.verifyAnalysisMenuItem = new ToolStripMenuItem(Translator.Translate("Verify Model Integrity..."), null, new EventHandler(this.verifyAnalysisMenuItem_Click));
			this.analysisResultsMenuItem = new ToolStripMenuItem(Translator.Translate("Results Summary..."), null, new EventHandler(this.analysisResultsMenuItem_Click));
			this.sensitivityMenuItem = new ToolStripMenuItem(Translator.Translate("Special Sensitivity Analysis..."), null, new EventHandler(this.sensitivityMenuItem_Click));
			this.analysisMenu.DropDownItems.AddRange(new ToolStripItem[] { this.runAnalysisMenuItem, this.runSelectedMarkovMenuItem, this.stopAnalysisMenuItem, new ToolStripSeparator(), this.verifyAnalysisMenuItem, this.analysisResultsMenuItem, this.sensitivityMenuItem });
			// Enabled and visible states are recomputed whenever the drop-down opens, so they
			// follow the module and the run state at that moment.
			this.analysisMenu.DropDownOpening += (sender, e) => this.RefreshAnalysisCommands();
			this.runAnalysisToolButton = new ToolStripButton(Translator.Translate("Analyse"), null, new EventHandler(this.runAnalysisMenuItem_Click));
			this.stopAnalysisToolButton = new ToolStripButton(Translator.Translate("Stop"), null, new EventHandler(this.stopAnalysisMenuItem_Click));
			this.mainToolStrip.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), this.runAnalysisToolButton, this.stopAnalysisToolButton });
		}

		partial void RefreshAnalysisCommands()
		{
			// Guards calls made before InitializeAnalysisCommands has built the items.
			if (this.runAnalysisMenuItem == null)
			{
				return;
			}
			ModuleLicense.ModuleKind module = ModuleLicense.GetActiveModule();
			bool cutSetModule = module == ModuleLicense.ModuleKind.RBD || module == ModuleLicense.ModuleKind.Fault_Tree || module == ModuleLicense.ModuleKind.Event_Tree;
			bool markov = module == ModuleLicense.ModuleKind.Markov;
			// Either engine running counts, so while one runs neither can be started and only stop
			// is enabled.
			bool running = AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning();
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// In the Markov module the main run item is titled for all models, and its handler
			// passes -1 where the selected-model item passes one model index.
			this.runAnalysisMenuItem.Text = markov ? Translator.Translate("Calculate All Markov Models") : Translator.Translate("Perform Analysis");
			this.runAnalysisMenuItem.Visible = cutSetModule || markov;
			this.runAnalysisMenuItem.Enabled = !running;
			this.runSelectedMarkovMenuItem.Visible = markov;
			this.runSelectedMarkovMenuItem.Enabled = !running && this.GetSelectedMarkovModelIndex() != -1;
			this.stopAnalysisMenuItem.Visible = cutSetModule || markov;
			this.stopAnalysisMenuItem.Enabled = running;
			this.verifyAnalysisMenuItem.Visible = cutSetModule || markov || module == ModuleLicense.ModuleKind.FMECA;
			this.verifyAnalysisMenuItem.Enabled = !running;
			this.analysisResultsMenuItem.Visible = cutSetModule || markov;
			// The results item needs something to show: RBD needs RBD pseudo gates and ShowSplash
			// set, Markov needs a selected model, and fault and event trees need pseudo gates and
			// IsIndexed. For example, a fault tree with three pseudo gates but IsIndexed false
			// leaves the item disabled.
			this.analysisResultsMenuItem.Enabled = !running && (module == ModuleLicense.ModuleKind.RBD ? project.RbdPseudoGateCount() > 0 && project.ShowSplash : markov ? this.GetSelectedMarkovModelIndex() != -1 : project.PseudoGateCount() > 0 && project.IsIndexed);
			this.sensitivityMenuItem.Visible = module == ModuleLicense.ModuleKind.Fault_Tree || module == ModuleLicense.ModuleKind.Event_Tree;
			// Unlike the results item, sensitivity needs only pseudo gates, not IsIndexed.
			this.sensitivityMenuItem.Enabled = !running && project.PseudoGateCount() > 0;
			this.runAnalysisToolButton.Visible = cutSetModule || markov;
			this.runAnalysisToolButton.Enabled = !running;
			this.stopAnalysisToolButton.Visible = cutSetModule || markov;
			this.stopAnalysisToolButton.Enabled = running;
		}

		/// <summary>RBD runs search the block diagram; fault and event trees the fault trees.</summary>
		private static AnalysisState.SearchMode GetAnalysisSearchMode()
		{
			return ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD ? AnalysisState.SearchMode.Rbd : AnalysisState.SearchMode.FaultTree;
		}

		/// <summary>
		/// Returns the index of the Markov model that is the single selected object, or of the one
		/// tagged on the project tree node when nothing is selected; returns -1 when neither is a
		/// Markov model.
		/// </summary>
		private int GetSelectedMarkovModelIndex()
		{
			ObjectSlot selected = StartupManager.GetSingleSelectedObject();
			// With the menu focused, the model selected in the project tree.
			if (selected.Kind == FaultTreeModel.ObjectType.NULLOBJECT && this.primaryTreeView.SelectedNode != null && this.primaryTreeView.SelectedNode.Tag is ObjectSlot)
			{
				selected = (ObjectSlot)this.primaryTreeView.SelectedNode.Tag;
			}
			if (selected.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
			{
				return selected.Index;
			}
			return -1;
		}

		private void runAnalysisMenuItem_Click(object sender, EventArgs e)
		{
			// The running check is repeated here, so a click never starts a second run, whatever
			// state the item was left in.
			if (AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning())
			{
				return;
			}
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
			{
				MarkovCalculator.StartCalculation(-1);
			}
			else
			{
				AnalysisState.RunAnalysis(StartupManager.GetCurrentProject(), false, false, mainForm.GetAnalysisSearchMode());
			}
			// Refreshes the menus after the start, since the run and stop states depend on the
			// running flags.
			this.RefreshMenus();
		}

		private void runSelectedMarkovMenuItem_Click(object sender, EventArgs e)
		{
			int index = this.GetSelectedMarkovModelIndex();
			if (index != -1 && !AnalysisState.IsAnalysisRunning() && !MarkovCalculator.IsRunning())
			{
				MarkovCalculator.StartCalculation(index);
				this.RefreshMenus();
			}
		}

		private void stopAnalysisMenuItem_Click(object sender, EventArgs e)
		{
			// The two checks are independent: a cut-set job is asked to stop only when one exists,
			// and a running Markov calculation has all its models marked stale.
			if (AnalysisState.IsAnalysisRunning() && AnalysisState.CurrentJob != null)
			{
				AnalysisState.RequestStop();
			}
			if (MarkovCalculator.IsRunning())
			{
				MarkovCalculator.MarkAllStale();
			}
		}

		private void verifyAnalysisMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			ValidationResult result;
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
			{
				result = MarkovCalculator.ValidateModels(-1);
			}
			else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.FMECA)
			{
				result = FmeaFileTransfer.RunModelVerification();
			}
			else
			{
				result = AnalysisState.ValidateModel(project, mainForm.GetAnalysisSearchMode());
			}
			// An empty message list ends with a short notice; the dialog appears only when there
			// are errors or warnings to list.
			if (result.messages.Count == 0)
			{
				MessageHelper.ShowMessage(Translator.Translate("No errors or warnings found"), MessageBoxIcon.Asterisk);
				return;
			}
			new ValidateAnalysisForm(project, result, false).ShowDialog(this);
		}

		private void analysisResultsMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			ModuleLicense.ModuleKind module = ModuleLicense.GetActiveModule();
			if (module == ModuleLicense.ModuleKind.Markov)
			{
				int index = this.GetSelectedMarkovModelIndex();
				if (index != -1)
				{
					// The results form gets a copy made with CopyFrom, not the model stored in the
					// project.
					MarkovModel copy = new MarkovModel("");
					copy.CopyFrom(project.GetMarkovModel(index));
					new MarkovModelForm(project, index, copy, MarkovModelForm.MarkovFormMode.Results).ShowDialog(this);
				}
				// The Markov branch returns without RefreshView, whether or not a model was
				// selected.
				return;
			}
			if (module == ModuleLicense.ModuleKind.RBD)
			{
				new RBDResultsForm(project).ShowDialog(this);
			}
			else
			{
				// NodeKind is set before the form opens: consequences for an event tree, gates for
				// a fault tree.
				project.NodeKind = module == ModuleLicense.ModuleKind.Event_Tree ? AnalysisState.NodeKind.Consequence : AnalysisState.NodeKind.Gate;
				new FTETResultsForm(project).ShowDialog(this);
			}
			// Redraws once the modal results form has closed.
			this.RefreshView();
		}

		private void sensitivityMenuItem_Click(object sender, EventArgs e)
		{
			new FTETSensitivityForm(StartupManager.GetCurrentProject()).ShowDialog(this);
			this.RefreshView();
		}
	}
}
