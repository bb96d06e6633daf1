/*
 * Runs a cut set analysis of a fault tree model or a block diagram on its own thread and reports
 * the outcome through State. Run resets the model catalogs, plans the layout, snapshots the graph
 * and then hands control to one of two pipelines chosen by Mode. Both pipelines start SolverWorker
 * threads on pseudo gates whose inputs are finished, up to a thread cap, and poll them until each
 * completes. When memory use climbs they free cut set lists that are no longer needed, and at the
 * end they run a fixed chain of AnalysisState steps, any of which can stop the run. In fault tree
 * mode with EmbedResources set, AnalyzeGates first solves gates directly by enumerating event
 * combinations up to order six through AssessCombinations and EvaluateCombination. The Model is
 * shared with every SolverWorker, and AbortRequested is polled throughout and settled with the
 * user by ConfirmAbort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ReliabilityWorkbench;

internal class AnalysisWorker
{
	/// <summary>
	/// The thread is created here but not started. Start must be called once after construction,
	/// because starting the same Thread twice throws. TargetIndex starts at -1, the same value
	/// SelectEventTreeTarget uses for no target.
	/// </summary>
	public AnalysisWorker(FaultTreeModel model, AnalysisState.SearchMode mode)
	{
		this.workerThread = new Thread(new ThreadStart(this.Run));
		this.Model = model;
		this.Mode = mode;
		this.TargetIndex = -1;
	}

	/// <summary>
	/// Returns at once. The outcome is read later from State, LastException and the Model.
	/// </summary>
	public void Start()
	{
		this.workerThread.Start();
	}

	/// <summary>
	/// Thread body. It prepares the layout, copies the graph, runs the fault-tree or RBD cut set
	/// analysis, and then maps the result onto State. Failed maps to Completed, including when an
	/// abort was confirmed. NotConverged and InvalidModel map to Errored, and Cancelled maps to
	/// Cancelled. An exception is kept in LastException.
	/// </summary>
	private void Run()
	{
		this.State = AnalysisWorker.WorkerState.Running;
		try
		{
			if (this.Mode == AnalysisState.SearchMode.FaultTree)
			{
				EventSequence.SyncItemCounts(this.Model, -1);
			}
			// Fault tree mode calls Reset on the node catalog and block diagram mode calls it on
			// the node templates, so each pipeline begins after a reset of its own collection.
			if (this.Mode == AnalysisState.SearchMode.FaultTree)
			{
				this.Model.NodeCatalogValue.Reset();
			}
			else
			{
				this.Model.NodeTemplatesValue.Reset();
			}
			StatusDisplay.SetStatusSafe(Translator.Translate("Creating pseudo objects"));
			AnalysisState.SolveStatus status;
			if (this.Mode == AnalysisState.SearchMode.FaultTree)
			{
				status = AnalysisState.PlanLayout(this.Model);
			}
			else
			{
				status = AnalysisState.PlanFlagLayout(this.Model);
			}
			// An early Failed from layout planning ends the run as Completed without analysing
			// anything.
			if (status == AnalysisState.SolveStatus.Failed)
			{
				this.State = AnalysisWorker.WorkerState.Completed;
				return;
			}
			// A Cancelled result from layout planning sets Errored here, while a Cancelled result
			// from the analysis pipeline further down sets Cancelled.
			if (status == AnalysisState.SolveStatus.Cancelled || status == AnalysisState.SolveStatus.NotConverged || status == AnalysisState.SolveStatus.InvalidModel)
			{
				this.State = AnalysisWorker.WorkerState.Errored;
				return;
			}
			// The snapshot is taken only after layout planning returned none of the statuses
			// tested above, so the pipeline called next works on the planned layout.
			AnalysisState.SnapshotGraph(this.Model, this.Mode, false, true);
			if (this.Mode == AnalysisState.SearchMode.FaultTree)
			{
				status = this.RunFaultTreeAnalysis();
			}
			else
			{
				status = this.RunRbdAnalysis();
			}
			// Any status not tested below, Success included, falls to the last branch and sets
			// State to Failed.
			if (status == AnalysisState.SolveStatus.Failed)
			{
				this.State = AnalysisWorker.WorkerState.Completed;
			}
			else if (status == AnalysisState.SolveStatus.NotConverged || status == AnalysisState.SolveStatus.InvalidModel)
			{
				this.State = AnalysisWorker.WorkerState.Errored;
			}
			else if (status == AnalysisState.SolveStatus.Cancelled)
			{
				this.State = AnalysisWorker.WorkerState.Cancelled;
			}
			else
			{
				this.State = AnalysisWorker.WorkerState.Failed;
			}
		}
		catch (Exception exception)
		{
			// Any exception from preparation or from either pipeline ends the run as Errored.
			// LastException is assigned only here.
			this.LastException = exception;
			this.State = AnalysisWorker.WorkerState.Errored;
		}
	}

	/// <summary>
	/// Sets flags that RunFaultTreeAnalysis and RunRbdAnalysis branch on, for example
	/// EmbedResources, BuildIncremental, SignAssembly and OptionNu, so it only has effect when
	/// called before those pipelines read them. In fault tree mode ShowRowNumbers picks the source
	/// of the values, and in block diagram mode OptionXi does.
	/// </summary>
	public void ResetModelFlags()
	{
		if (this.Mode == AnalysisState.SearchMode.FaultTree)
		{
			// When ShowRowNumbers is set, fourteen values are copied from the model's own
			// companion settings. Otherwise the same fourteen come from a newly constructed model,
			// which supplies defaults.
			if (this.Model.ShowRowNumbers)
			{
				this.Model.BuildOnChange = this.Model.FilterCaseSensitive;
				this.Model.BuildParallel = this.Model.ShowNodeCounts;
				this.Model.BuildIncremental = this.Model.FilterWholeWord;
				this.Model.enum155_2 = this.Model.enum155_0;
				this.Model.enum155_3 = this.Model.enum155_1;
				this.Model.RunAfterBuild = this.Model.CollapseGroups;
				this.Model.CleanBeforeBuild = this.Model.ExpandGroups;
				this.Model.WarnAsError = this.Model.FilterInverted;
				this.Model.VerboseBuild = this.Model.NodeExpandOnClick;
				this.Model.BuildPriority = this.Model.LinkRetries;
				this.Model.DebugSymbols = this.Model.ShowNodeLines;
				this.Model.OptimizeBuild = this.Model.NodeLazyLoad;
				this.Model.SignAssembly = this.Model.FilterEnabled;
				this.Model.EmbedResources = this.Model.FilterRecursive;
				return;
			}
			// This model is built only to read default values from and is not kept.
			FaultTreeModel defaults = new FaultTreeModel("");
			this.Model.BuildOnChange = defaults.FilterCaseSensitive;
			this.Model.BuildParallel = defaults.ShowNodeCounts;
			this.Model.BuildIncremental = defaults.FilterWholeWord;
			this.Model.enum155_2 = defaults.enum155_0;
			this.Model.enum155_3 = defaults.enum155_1;
			this.Model.RunAfterBuild = defaults.CollapseGroups;
			this.Model.CleanBeforeBuild = defaults.ExpandGroups;
			this.Model.WarnAsError = defaults.FilterInverted;
			this.Model.VerboseBuild = defaults.NodeExpandOnClick;
			this.Model.BuildPriority = defaults.LinkRetries;
			this.Model.DebugSymbols = defaults.ShowNodeLines;
			this.Model.OptimizeBuild = defaults.NodeLazyLoad;
			this.Model.SignAssembly = defaults.FilterEnabled;
			this.Model.EmbedResources = defaults.FilterRecursive;
			return;
		}
		else
		{
			// Block diagram mode copies four values the same way, taking them from the model or
			// from a new default model according to OptionXi.
			if (this.Model.OptionXi)
			{
				this.Model.enum155_5 = this.Model.enum155_4;
				this.Model.OptionMu = this.Model.OptionKappa;
				this.Model.OptionCount = this.Model.OptionLimit;
				this.Model.OptionNu = this.Model.OptionLambda;
				return;
			}
			FaultTreeModel defaults = new FaultTreeModel("");
			this.Model.enum155_5 = defaults.enum155_4;
			this.Model.OptionMu = defaults.OptionKappa;
			this.Model.OptionCount = defaults.OptionLimit;
			this.Model.OptionNu = defaults.OptionLambda;
			return;
		}
	}

	/// <summary>
	/// Sets HasSuccessItems to true when at least one primary event group reports IsChecked, and to
	/// false otherwise, including when there are no groups. The loop reads every group without
	/// stopping at the first hit. HasSuccessItems is later passed to each fault tree SolverWorker
	/// and decides whether ReduceAllGroups runs.
	/// </summary>
	public void UpdateSuccessFlag()
	{
		bool found = false;
		for (int i = 0; i < this.Model.PrimaryEventGroupCount(); i++)
		{
			TreeItem2 item = this.Model.GetPrimaryEventGroup(i);
			if (item.IsChecked)
			{
				found = true;
			}
		}
		if (found)
		{
			this.HasSuccessItems = true;
			return;
		}
		this.HasSuccessItems = false;
	}

	/// <summary>
	/// Picks TargetIndex from the event sequence of the group found for ScrollStep. This happens
	/// only when ShowNodeIcons is on, the active module is Event_Tree and ScrollStep is not -1;
	/// every other path leaves -1. Only the first item of that sequence is examined. An event gives
	/// its EventIndex, and a gate gives the Column of the first Gate-kind pseudo gate whose Target
	/// equals the item's GateIndex.
	/// </summary>
	public void SelectEventTreeTarget()
	{
		// Reset first so that a target from an earlier call never survives a call whose conditions
		// fail.
		this.TargetIndex = -1;
		if (this.Model.ShowNodeIcons && ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree && this.Model.ScrollStep != -1)
		{
			int groupIndex = FaultTreeModel.FindGroupIndex(this.Model, this.Model.ScrollStep);
			if (groupIndex != -1)
			{
				EventSequence sequence = this.Model.GetEtColumnHeader(groupIndex);
				if (sequence.GetItemCount() > 0)
				{
					SequenceItem first = sequence.GetItem(0);
					if (first.Kind == SequenceItem.NodeKind.Event)
					{
						this.TargetIndex = first.EventIndex;
						return;
					}
					if (first.Kind == SequenceItem.NodeKind.Gate)
					{
						// Linear scan in which the first match wins. If nothing matches,
						// TargetIndex stays -1.
						for (int i = 0; i < this.Model.PseudoGateCount(); i++)
						{
							EventTreeBranch branch = this.Model.GetPseudoGate(i);
							if (branch.Kind == EventTreeBranch.EventKind.Gate && branch.Target == first.GateIndex)
							{
								this.TargetIndex = branch.Column;
								return;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Fault-tree pipeline. Gate cut sets are solved in parallel, in dependency order, and then the
	/// post-processing steps run in a fixed order. Any step that returns other than Success stops
	/// the pipeline and passes its status back.
	/// </summary>
	public AnalysisState.SolveStatus RunFaultTreeAnalysis()
	{
		AnalysisState.SolveStatus status;
		// With EmbedResources set, gates are solved first by direct enumeration in AnalyzeGates.
		// Pseudo gates of kind Gate or Ccf are then marked done below instead of being given to a
		// SolverWorker.
		if (this.Model.EmbedResources)
		{
			status = this.AnalyzeGates();
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		// Both calls must finish before any SolverWorker starts, because HasSuccessItems is passed
		// into each worker's constructor.
		this.SelectEventTreeTarget();
		this.UpdateSuccessFlag();
		int lastPercent = -1;
		// These flags are indexed by pseudo gate index, not by position in Children. done means
		// the cut sets are available to dependants, started means a worker was launched, and
		// cleared marks finished branches whose cut sets may be dropped under memory pressure.
		bool[] done = new bool[this.Model.PseudoGateCount()];
		bool[] started = new bool[this.Model.PseudoGateCount()];
		bool[] cleared = new bool[this.Model.PseudoGateCount()];
		// pending keeps the indices in Children order, and the launch loop scans it in that order,
		// so earlier entries get threads first.
		List<int> pending = new List<int>();
		for (int i = 0; i < this.Model.PseudoGateCount(); i++)
		{
			int index = this.Model.Children[i];
			done[index] = false;
			started[index] = false;
			EventTreeBranch branch = this.Model.GetPseudoGate(index);
			if (!this.Model.EmbedResources || (branch.Kind != EventTreeBranch.EventKind.Gate && branch.Kind != EventTreeBranch.EventKind.Ccf))
			{
				// With the size limit on, branches at stage First are marked done without being
				// solved, so the branches that depend on them are not held back.
				if (AnalysisState.UseSizeLimit && branch.CurrentStage == EventTreeBranch.Stage.First)
				{
					done[index] = true;
				}
				else
				{
					pending.Add(index);
				}
			}
			else
			{
				// Kinds handled by AnalyzeGates count as done from the start, so branches that
				// take them as sources can launch in the first round.
				done[index] = true;
			}
		}
		int completed = 0;
		// The thread cap is the processor count, or the configured count when automatic setting is
		// off. A configured value of 0 or less is raised to 1.
		int threadCount = StartupSettings.ProcessorCount;
		if (!StartupSettings.Settings.autoSetCalculationThreads)
		{
			threadCount = StartupSettings.Settings.noCalculationThreads;
		}
		if (threadCount < 1)
		{
			threadCount = 1;
		}
		List<SolverWorker> workers = new List<SolverWorker>();
		int percent = 0;
		// Each round checks for an abort, updates progress, launches every ready branch up to the
		// cap, then blocks until one worker completes and marks it done. The loop ends when no
		// worker is running after a launch pass. That happens when all pending branches are done,
		// or when none of the rest can start because one of their sources never became done.
		while (true)
		{
			// With true, ConfirmAbort asks a Yes/No question. Declining clears AbortRequested and
			// the loop goes on.
			if (this.AbortRequested && this.ConfirmAbort(true))
			{
				return AnalysisState.SolveStatus.Failed;
			}
			bool memoryHigh = false;
			if (pending.Count > 0)
			{
				// Integer percentage of pending branches finished; for example 3 of 8 gives 37.
				// With no pending branches it stays 0.
				percent = completed * 100 / pending.Count;
			}
			// The status text and the memory reading are refreshed only when the percentage
			// changes. memoryHigh can therefore be true only in such rounds, and the clean-up
			// below runs only then.
			if (percent != lastPercent)
			{
				// The private memory figure is scaled by 1E-06 and shown as Mb. A reading above
				// 200 triggers the clean-up after this round's completion.
				double memory = (double)MemoryMonitor.GetPrivateMemory() * 1E-06;
				StatusDisplay.SetStatusSafe(string.Concat(new string[]
				{
					Translator.Translate("Gate cut set analysis"),
					" - ",
					percent.ToString(),
					" ",
					Translator.Translate("per cent complete"),
					" - ",
					Translator.Translate("Current memory usage"),
					": ",
					memory.ToString("G3"),
					" ",
					Translator.Translate("Mb")
				}));
				lastPercent = percent;
				if (memory > 200.0)
				{
					memoryHigh = true;
				}
			}
			// A branch is ready when every index in its Sources is done. Unready branches are
			// skipped rather than waited on, and they are tried again next round.
			for (int j = 0; j < pending.Count; j++)
			{
				if (workers.Count >= threadCount)
				{
					break;
				}
				int index = pending[j];
				if (!done[index] && !started[index])
				{
					EventTreeBranch branch = this.Model.GetPseudoGate(index);
					bool ready = true;
					for (int k = 0; k < branch.Sources.Count; k++)
					{
						if (!done[branch.Sources[k]])
						{
							ready = false;
							break;
						}
					}
					if (ready)
					{
						SolverWorker worker = new SolverWorker(this.Model, this, AnalysisState.SearchMode.FaultTree, index, this.HasSuccessItems);
						worker.Start();
						workers.Add(worker);
						started[index] = true;
					}
				}
			}
			int finished = -1;
			// Scans workers from last to first. A Failed worker ends the whole analysis as
			// InvalidModel and a Cancelled one as Cancelled, without waiting for the other running
			// workers.
			while (workers.Count > 0 && finished == -1)
			{
				for (int w = workers.Count - 1; w >= 0; w--)
				{
					if (workers[w].state == SolverWorker.WorkerState.Failed)
					{
						return AnalysisState.SolveStatus.InvalidModel;
					}
					if (workers[w].state == SolverWorker.WorkerState.Cancelled)
					{
						return AnalysisState.SolveStatus.Cancelled;
					}
					if (workers[w].state == SolverWorker.WorkerState.Completed)
					{
						finished = w;
						break;
					}
				}
				if (finished == -1)
				{
					// TimeSpan(100L) is 100 ticks, that is 10 microseconds, so this polling loop
					// wakes very often.
					Thread.Sleep(new TimeSpan(100L));
				}
			}
			// The value is still -1 here only when the workers list was empty after the launch
			// pass.
			if (finished == -1)
			{
				break;
			}
			// Only one completed worker is retired per round. Others that finished meanwhile are
			// picked up in later rounds.
			done[workers[finished].index] = true;
			workers.RemoveAt(finished);
			completed++;
			// Memory clean-up starts from finished branches that are not IsActive. Any of these
			// still listed as a source of an unfinished branch is kept, and the rest lose their
			// TrueBranch entries. For example, if branch 4 is done and inactive but unfinished
			// branch 9 lists 4 in Sources, branch 4 keeps its cut sets.
			if (memoryHigh)
			{
				for (int m = 0; m < pending.Count; m++)
				{
					int index = pending[m];
					EventTreeBranch branch = this.Model.GetPseudoGate(index);
					cleared[index] = done[index] && !branch.IsActive;
				}
				bool changed;
				do
				{
					changed = false;
					for (int n = 0; n < pending.Count; n++)
					{
						int index = pending[n];
						if (!done[index])
						{
							EventTreeBranch branch = this.Model.GetPseudoGate(index);
							for (int s = 0; s < branch.Sources.Count; s++)
							{
								if (cleared[branch.Sources[s]])
								{
									cleared[branch.Sources[s]] = false;
									changed = true;
								}
							}
						}
					}
				}
				while (changed);
				for (int c = 0; c < pending.Count; c++)
				{
					int index = pending[c];
					if (cleared[index])
					{
						EventTreeBranch branch = this.Model.GetPseudoGate(index);
						branch.TrueBranch.Entries.Clear();
					}
				}
			}
		}
		// Each post-processing step below runs only after the previous one returned Success.
		status = AnalysisState.ClearUnmarkedNodes(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		// PruneDominatedEntries runs once per level, from 0 up to DefaultPrecision minus 1, and
		// stops at the first level that does not succeed.
		if (this.Model.BuildIncremental)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Enforcing exclusivity"));
			for (int level = 0; level < StartupManager.DefaultPrecision; level++)
			{
				status = AnalysisState.PruneDominatedEntries(this.Model, level);
				if (status != AnalysisState.SolveStatus.Success)
				{
					return status;
				}
			}
		}
		status = AnalysisState.FilterNodesByCost(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		if (this.HasSuccessItems)
		{
			status = AnalysisState.ReduceAllGroups(this.Model);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		// ValidateGroups runs if either flag is set, and FilterSetsByStatus runs if either flag is
		// clear and NodeSortable is set. With exactly one flag set both steps can run. With both
		// set only ValidateGroups runs, and with neither only FilterSetsByStatus can.
		if (this.Model.BuildOnChange || this.Model.BuildParallel)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Processing success States"));
			status = AnalysisState.ValidateGroups(this.Model);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		if (!this.Model.BuildOnChange || !this.Model.BuildParallel)
		{
			if (this.Model.NodeSortable)
			{
				StatusDisplay.SetStatusSafe(Translator.Translate("Processing success States"));
				status = AnalysisState.FilterSetsByStatus(this.Model);
				if (status != AnalysisState.SolveStatus.Success)
				{
					return status;
				}
			}
		}
		if (this.Model.SignAssembly)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Expanding cut sets"));
			status = AnalysisState.ProcessNodeCandidates(this.Model);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		// LinkScale here, and SelectedIndex below, only decide whether a status message appears.
		// RunTwoPassAnalysis and ComputeSampleStatistics run in every case.
		if (this.Model.LinkScale > 0.0)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Performing sensitivity analysis"));
		}
		status = AnalysisState.RunTwoPassAnalysis(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		if (this.Model.SelectedIndex > 0)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Performing confidence analysis"));
		}
		status = AnalysisState.ComputeSampleStatistics(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		// When NodeCheckable is set, the time-dependent step runs here and UpdateDerivedValues is
		// skipped after the quantitative step. When it is clear, the reverse holds.
		if (this.Model.NodeCheckable)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Performing time-dependent analysis"));
			status = AnalysisState.ComputeIntegratedSensitivity(this.Model);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		StatusDisplay.SetStatusSafe(Translator.Translate("Calculating MTTF/MTBF/MTTR"));
		status = AnalysisState.SolveStepResponse(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		StatusDisplay.SetStatusSafe(Translator.Translate("Performing quantitative analysis"));
		status = AnalysisState.UpdateBranchResults(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		if (!this.Model.NodeCheckable)
		{
			AnalysisState.UpdateDerivedValues(this.Model);
		}
		// The results of these two final steps are not checked, so they cannot stop the run.
		StatusDisplay.SetStatusSafe(Translator.Translate("Sorting cut sets"));
		AnalysisState.ApplyLevelToSets(this.Model);
		StatusDisplay.SetStatusSafe(Translator.Translate("Assigning category risk"));
		AnalysisState.AccumulateConsequenceTotals(this.Model);
		// IsIndexed is set, and UseSizeLimit is recorded in LinkSecure, only when every checked
		// step succeeded.
		this.Model.IsIndexed = true;
		this.Model.LinkSecure = AnalysisState.UseSizeLimit;
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Uses the same scheduling as the fault tree pipeline, over the block diagram pseudo gates in
	/// ContributorIndices order. Each block gets a SolverWorker in BlockDiagram mode with the
	/// success flag false. After the loop come leaf clean-up, cost filtering, optional expansion,
	/// time-dependent and step-response steps and quantitative results, any of which can stop the
	/// pipeline.
	/// </summary>
	public AnalysisState.SolveStatus RunRbdAnalysis()
	{
		AnalysisState.SolveStatus status;
		int lastPercent = -1;
		bool[] done = new bool[this.Model.RbdPseudoGateCount()];
		bool[] started = new bool[this.Model.RbdPseudoGateCount()];
		bool[] cleared = new bool[this.Model.RbdPseudoGateCount()];
		List<int> pending = new List<int>();
		// Every block is pending, and no block starts as done.
		for (int i = 0; i < this.Model.RbdPseudoGateCount(); i++)
		{
			int index = this.Model.ContributorIndices[i];
			done[index] = false;
			started[index] = false;
			this.Model.GetRbdPseudoGate(index);
			pending.Add(index);
		}
		int completed = 0;
		int threadCount = StartupSettings.ProcessorCount;
		if (!StartupSettings.Settings.autoSetCalculationThreads)
		{
			threadCount = StartupSettings.Settings.noCalculationThreads;
		}
		if (threadCount < 1)
		{
			threadCount = 1;
		}
		List<SolverWorker> workers = new List<SolverWorker>();
		int percent = 0;
		while (true)
		{
			if (this.AbortRequested && this.ConfirmAbort(true))
			{
				return AnalysisState.SolveStatus.Failed;
			}
			bool memoryHigh = false;
			if (pending.Count > 0)
			{
				percent = completed * 100 / pending.Count;
			}
			if (percent != lastPercent)
			{
				double memory = (double)MemoryMonitor.GetPrivateMemory() * 1E-06;
				StatusDisplay.SetStatusSafe(string.Concat(new string[]
				{
					Translator.Translate("RBD cut set analysis"),
					" - ",
					percent.ToString(),
					" ",
					Translator.Translate("per cent complete"),
					" - ",
					Translator.Translate("Current memory usage"),
					": ",
					memory.ToString("G3"),
					" ",
					Translator.Translate("Mb")
				}));
				lastPercent = percent;
				if (memory > 200.0)
				{
					memoryHigh = true;
				}
			}
			for (int j = 0; j < pending.Count; j++)
			{
				if (workers.Count >= threadCount)
				{
					break;
				}
				int index = pending[j];
				if (!done[index] && !started[index])
				{
					Block block = this.Model.GetRbdPseudoGate(index);
					// Level is a further dependency beside Indices. A block whose Level names
					// another block waits until that block is done.
					if (block.Level == -1 || done[block.Level])
					{
						bool ready = true;
						for (int k = 0; k < block.Indices.Count; k++)
						{
							if (!done[block.Indices[k]])
							{
								ready = false;
								break;
							}
						}
						if (ready)
						{
							SolverWorker worker = new SolverWorker(this.Model, this, AnalysisState.SearchMode.BlockDiagram, index, false);
							worker.Start();
							workers.Add(worker);
							started[index] = true;
						}
					}
				}
			}
			int finished = -1;
			while (workers.Count > 0 && finished == -1)
			{
				for (int w = workers.Count - 1; w >= 0; w--)
				{
					if (workers[w].state == SolverWorker.WorkerState.Failed)
					{
						return AnalysisState.SolveStatus.InvalidModel;
					}
					if (workers[w].state == SolverWorker.WorkerState.Cancelled)
					{
						return AnalysisState.SolveStatus.Cancelled;
					}
					if (workers[w].state == SolverWorker.WorkerState.Completed)
					{
						finished = w;
						break;
					}
				}
				if (finished == -1)
				{
					Thread.Sleep(new TimeSpan(100L));
				}
			}
			if (finished == -1)
			{
				break;
			}
			done[workers[finished].index] = true;
			workers.RemoveAt(finished);
			completed++;
			// Clean-up follows the fault tree rule with blocks that are not IsCollapsed as
			// candidates. It also keeps a finished block that an unfinished block names as its
			// Level, and it clears Start entries.
			if (memoryHigh)
			{
				for (int m = 0; m < pending.Count; m++)
				{
					int index = pending[m];
					Block block = this.Model.GetRbdPseudoGate(index);
					cleared[index] = done[index] && !block.IsCollapsed;
				}
				bool changed;
				do
				{
					changed = false;
					for (int n = 0; n < pending.Count; n++)
					{
						int index = pending[n];
						if (!done[index])
						{
							Block block = this.Model.GetRbdPseudoGate(index);
							for (int s = 0; s < block.Indices.Count; s++)
							{
								if (cleared[block.Indices[s]])
								{
									cleared[block.Indices[s]] = false;
									changed = true;
								}
							}
							if (block.Level != -1 && cleared[block.Level])
							{
								cleared[block.Level] = false;
								changed = true;
							}
						}
					}
				}
				while (changed);
				for (int c = 0; c < pending.Count; c++)
				{
					int index = pending[c];
					if (cleared[index])
					{
						Block block = this.Model.GetRbdPseudoGate(index);
						block.Start.Entries.Clear();
					}
				}
			}
		}
		status = AnalysisState.ClearUnmarkedLeaves(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		status = AnalysisState.FilterLeavesByCost(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		// OptionNu is one of the values ResetModelFlags sets.
		if (this.Model.OptionNu)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Expanding cut sets"));
			status = AnalysisState.ProcessLeafCandidates(this.Model);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		// NodeCheckable chooses between SolveProfile here and InitializeSegments after the
		// quantitative step.
		if (this.Model.NodeCheckable)
		{
			StatusDisplay.SetStatusSafe(Translator.Translate("Performing time-dependent analysis"));
			status = AnalysisState.SolveProfile(this.Model);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		StatusDisplay.SetStatusSafe(Translator.Translate("Calculating MTTF/MTBF/MTTR"));
		status = AnalysisState.SolveLinkStepResponse(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		StatusDisplay.SetStatusSafe(Translator.Translate("Performing quantitative analysis"));
		status = AnalysisState.UpdateLinkResults(this.Model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		if (!this.Model.NodeCheckable)
		{
			AnalysisState.InitializeSegments(this.Model);
		}
		// The result of ApplyLevelToGates is not checked. ShowSplash is set only after every
		// checked step succeeded.
		StatusDisplay.SetStatusSafe(Translator.Translate("Sorting cut sets"));
		AnalysisState.ApplyLevelToGates(this.Model);
		this.Model.ShowSplash = true;
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Solves each selected gate by brute force. It gathers the branches and basic events below the
	/// gate, sorts the events by FirstParameter from high to low, and has AssessCombinations test
	/// event combinations from order 0 up to the order limit. Cut sets are stored on each member's
	/// TrueBranch, and a gate with an event column gets probabilities set from its result.
	/// </summary>
	public AnalysisState.SolveStatus AnalyzeGates()
	{
		// The order limit defaults to 6. With ShowColumnHeaders set it follows GroupDepth, but
		// never above 6, because AssessCombinations handles orders 0 to 6 and its buffers hold six
		// events. For example, GroupDepth 9 gives 6 and GroupDepth 3 gives 3.
		int maxOrder = 6;
		if (this.Model.ShowColumnHeaders)
		{
			maxOrder = this.Model.GroupDepth;
		}
		if (maxOrder > 6)
		{
			maxOrder = 6;
		}
		// inputStates must hold every input of any one branch, so it is sized to the largest
		// Sources plus Targets count, and at least 1.
		int maxInputs = 1;
		for (int i = 0; i < this.Model.PseudoGateCount(); i++)
		{
			EventTreeBranch branch = this.Model.GetPseudoGate(i);
			if (branch.Sources.Count + branch.Targets.Count > maxInputs)
			{
				maxInputs = branch.Sources.Count + branch.Targets.Count;
			}
		}
		int[] events = new int[this.Model.PseudoEventCount()];
		int[] gates = new int[this.Model.PseudoGateCount()];
		int[] eventMarks = new int[this.Model.PseudoEventCount()];
		int[] gateMarks = new int[this.Model.PseudoGateCount()];
		int[] inputStates = new int[maxInputs];
		// These two passes leave IsInverted true only on Gate-kind branches that no Gate-kind
		// branch lists among its Sources.
		for (int j = 0; j < this.Model.PseudoGateCount(); j++)
		{
			EventTreeBranch branch = this.Model.GetPseudoGate(j);
			if (branch.Kind == EventTreeBranch.EventKind.Gate)
			{
				branch.IsInverted = true;
			}
			else
			{
				branch.IsInverted = false;
			}
		}
		for (int k = 0; k < this.Model.PseudoGateCount(); k++)
		{
			EventTreeBranch branch = this.Model.GetPseudoGate(k);
			if (branch.Kind == EventTreeBranch.EventKind.Gate)
			{
				for (int l = 0; l < branch.Sources.Count; l++)
				{
					EventTreeBranch source = this.Model.GetPseudoGate(branch.Sources[l]);
					source.IsInverted = false;
				}
			}
		}
		for (int m = 0; m < this.Model.PseudoGateCount(); m++)
		{
			int gateIndex = this.Model.Children[m];
			EventTreeBranch branch = this.Model.GetPseudoGate(gateIndex);
			// A branch is analysed when it is not an event tree branch or consequence, is not
			// skipped at stage First under the size limit, and either has an event column or has
			// IsInverted set.
			if (branch.Kind != EventTreeBranch.EventKind.EtBranch && branch.Kind != EventTreeBranch.EventKind.Consequence && (!AnalysisState.UseSizeLimit || branch.CurrentStage != EventTreeBranch.Stage.First) && (branch.Column != -1 || branch.IsInverted))
			{
				LogicGate gate = this.Model.GetGate(branch.Target);
				string label = Translator.Translate("Analyzing gate") + " " + gate.Name;
				StatusDisplay.SetStatusSafe(label);
				// Marks restart at zero for each analysed gate. In gateMarks, 0 means unseen, 1
				// means queued for expansion, and 2 means expanded or recorded as an event input.
				for (int n = 0; n < this.Model.PseudoGateCount(); n++)
				{
					gateMarks[n] = 0;
				}
				for (int e = 0; e < this.Model.PseudoEventCount(); e++)
				{
					eventMarks[e] = 0;
				}
				gateMarks[gateIndex] = 1;
				int gateCount = 0;
				int eventCount = 0;
				bool expanded;
				// A queued branch queues its sources that have Column -1 and records sources with
				// an event column as events. Each Target is recorded once through eventMarks.
				// Passes walk Children from the end and repeat until one queues nothing new.
				do
				{
					expanded = false;
					for (int p = this.Model.PseudoGateCount() - 1; p >= 0; p--)
					{
						int current = this.Model.Children[p];
						if (gateMarks[current] == 1)
						{
							EventTreeBranch parent = this.Model.GetPseudoGate(current);
							for (int s = 0; s < parent.Sources.Count; s++)
							{
								int source = parent.Sources[s];
								EventTreeBranch child = this.Model.GetPseudoGate(source);
								if (gateMarks[source] == 0 && child.Column == -1)
								{
									expanded = true;
									gateMarks[source] = 1;
								}
								else if (gateMarks[source] == 0 && child.Column != -1)
								{
									events[eventCount] = child.Column;
									eventCount++;
									gateMarks[source] = 2;
								}
							}
							for (int t = 0; t < parent.Targets.Count; t++)
							{
								int eventIndex = parent.Targets[t];
								FaultTreeNode node = this.Model.GetPseudoEvent(eventIndex);
								// A Success outcome stands for the event at LeftIndex, so that
								// event enters the list, and EvaluateCombination later negates it.
								if (node.Outcome == FaultTreeNode.OutcomeKind.Success)
								{
									eventIndex = node.LeftIndex;
								}
								if (eventMarks[eventIndex] == 0)
								{
									events[eventCount] = eventIndex;
									eventCount++;
									eventMarks[eventIndex] = 1;
								}
							}
							gateMarks[current] = 2;
						}
					}
				}
				while (expanded);
				// gates lists the expanded internal branches and the gate itself in Children
				// order. EvaluateCombination evaluates them in that order and reads a source's
				// state from gateStates, so each source must come before the branches it feeds.
				for (int q = 0; q < this.Model.PseudoGateCount(); q++)
				{
					int index = this.Model.Children[q];
					EventTreeBranch member = this.Model.GetPseudoGate(index);
					if (gateMarks[index] == 2 && (member.Column == -1 || index == gateIndex))
					{
						gates[gateCount] = index;
						gateCount++;
					}
				}
				// The descending order lets AssessCombinations end a loop once a running product
				// falls below LinkOffsetY, because with non-negative values the later events can
				// only give smaller products.
				ReliabilityWorkbench.Sorter sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, eventCount);
				for (int r = 0; r < eventCount; r++)
				{
					FaultTreeNode node = this.Model.GetPseudoEvent(events[r]);
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT, null, events[r], -1, -1);
					sorter.SetValue(r, slot, node.FirstParameter);
				}
				sorter.SortValues();
				for (int u = 0; u < eventCount; u++)
				{
					events[u] = sorter.GetTag(u).Index;
				}
				// Each member's TrueBranch is reset before enumeration, because
				// EvaluateCombination appends cut sets to it and reads IsEnabled from it.
				for (int v = 0; v < gateCount; v++)
				{
					EventTreeBranch member = this.Model.GetPseudoGate(gates[v]);
					member.TrueBranch.Reset();
				}
				// limit is the smaller of maxOrder and eventCount, so 4 events with maxOrder 6
				// give orders 0 to 4. Orders run upward, which the minimality check in
				// EvaluateCombination relies on.
				int limit = maxOrder;
				if (eventCount < maxOrder)
				{
					limit = eventCount;
				}
				for (int order = 0; order <= limit; order++)
				{
					AnalysisState.SolveStatus status = this.AssessCombinations(order, gateCount, gates, eventCount, events, gateMarks, eventMarks, inputStates, label);
					if (status != AnalysisState.SolveStatus.Success)
					{
						return status;
					}
				}
				// Only branches with an event column get probabilities written. Other analysed
				// gates keep just their cut sets.
				if (branch.Column != -1)
				{
					bool isBranch = false;
					if (branch.Kind == EventTreeBranch.EventKind.EtBranch || branch.Kind == EventTreeBranch.EventKind.Consequence)
					{
						isBranch = true;
					}
					DistributionParameters result = AnalysisState.ComputeResult(this.Model, isBranch, branch.TrueBranch);
					if (result.Status != AnalysisState.SolveStatus.Success)
					{
						return result.Status;
					}
					AnalysisState.SetGateProbabilities(this.Model, branch.Column, branch.Row, result.Mean, result.Variance, branch.Weight, branch.Multiplicity);
				}
			}
		}
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Enumerates every set of order distinct positions in the sorted events array, with i0 &lt; i1
	/// &lt; ..., and calls EvaluateCombination for each. Order 0 makes one call with nothing
	/// chosen, and orders above 6 do nothing and return Success. Bounds such as eventCount - 2
	/// leave room for the remaining positions, and a status other than Success ends the
	/// enumeration.
	/// </summary>
	public AnalysisState.SolveStatus AssessCombinations(int order, int gateCount, int[] gates, int eventCount, int[] events, int[] gateStates, int[] eventStates, int[] inputStates, string gateLabel)
	{
		int[] combination = new int[6];
		double[] products = new double[6];
		AnalysisState.SolveStatus status;
		double reportInterval = 1000.0;
		if (order == 0)
		{
			status = this.EvaluateCombination(order, combination, gateCount, gates, eventCount, events, gateStates, eventStates, inputStates);
			if (status != AnalysisState.SolveStatus.Success)
			{
				return status;
			}
		}
		if (order == 1)
		{
			for (int i0 = 0; i0 < eventCount; i0++)
			{
				// With ShowRowHeaders set, products[k] holds the running product of the chosen
				// FirstParameter values, and a loop breaks once it drops below LinkOffsetY. For
				// example, with values 0.5, 0.1 and 0.01 and a threshold of 0.01, the pair 0.5 and
				// 0.1 gives 0.05 and is kept, while 0.5 and 0.01 gives 0.005 and ends that inner
				// loop.
				if (this.Model.ShowRowHeaders)
				{
					products[0] = this.Model.GetPseudoEvent(events[i0]).FirstParameter;
					if (products[0] < this.Model.LinkOffsetY)
					{
						break;
					}
				}
				combination[0] = i0;
				status = this.EvaluateCombination(order, combination, gateCount, gates, eventCount, events, gateStates, eventStates, inputStates);
				if (status != AnalysisState.SolveStatus.Success)
				{
					return status;
				}
			}
		}
		if (order == 2)
		{
			// total is the binomial count, here n(n-1)/2, which is 45 for ten events, and it is
			// only shown in the progress text. count includes only evaluated combinations, so
			// after pruning it can end below total.
			double total = (double)eventCount * (double)(eventCount - 1) / 2.0;
			double count = 0.0;
			double reported = 0.0;
			for (int i0 = 0; i0 < eventCount - 1; i0++)
			{
				if (this.Model.ShowRowHeaders)
				{
					products[0] = this.Model.GetPseudoEvent(events[i0]).FirstParameter;
					if (products[0] < this.Model.LinkOffsetY)
					{
						break;
					}
				}
				combination[0] = i0;
				for (int i1 = i0 + 1; i1 < eventCount; i1++)
				{
					if (this.Model.ShowRowHeaders)
					{
						products[1] = products[0] * this.Model.GetPseudoEvent(events[i1]).FirstParameter;
						if (products[1] < this.Model.LinkOffsetY)
						{
							break;
						}
					}
					combination[1] = i1;
					status = this.EvaluateCombination(order, combination, gateCount, gates, eventCount, events, gateStates, eventStates, inputStates);
					if (status != AnalysisState.SolveStatus.Success)
					{
						return status;
					}
					count += 1.0;
				}
				// Progress is written after an inner loop finishes, and only once count has passed
				// the last reported value by more than 1000.
				if (count > reported + reportInterval)
				{
					StatusDisplay.SetStatusSafe(string.Concat(new string[]
					{
						gateLabel,
						" ",
						Translator.Translate("Assessing 2nd order combination"),
						" ",
						count.ToString(),
						" ",
						Translator.Translate("of"),
						" ",
						total.ToString()
					}));
					reported = count;
				}
			}
		}
		if (order == 3)
		{
			// Same pattern as order 2 with one more level. total is n(n-1)(n-2)/6, which is 120
			// for ten events.
			double total = (double)eventCount * (double)(eventCount - 1) * (double)(eventCount - 2) / 6.0;
			double count = 0.0;
			double reported = 0.0;
			for (int i0 = 0; i0 < eventCount - 2; i0++)
			{
				if (this.Model.ShowRowHeaders)
				{
					products[0] = this.Model.GetPseudoEvent(events[i0]).FirstParameter;
					if (products[0] < this.Model.LinkOffsetY)
					{
						break;
					}
				}
				combination[0] = i0;
				for (int i1 = i0 + 1; i1 < eventCount - 1; i1++)
				{
					if (this.Model.ShowRowHeaders)
					{
						products[1] = products[0] * this.Model.GetPseudoEvent(events[i1]).FirstParameter;
						if (products[1] < this.Model.LinkOffsetY)
						{
							break;
						}
					}
					combination[1] = i1;
					for (int i2 = i1 + 1; i2 < eventCount; i2++)
					{
						if (this.Model.ShowRowHeaders)
						{
							products[2] = products[1] * this.Model.GetPseudoEvent(events[i2]).FirstParameter;
							if (products[2] < this.Model.LinkOffsetY)
							{
								break;
							}
						}
						combination[2] = i2;
						status = this.EvaluateCombination(order, combination, gateCount, gates, eventCount, events, gateStates, eventStates, inputStates);
						if (status != AnalysisState.SolveStatus.Success)
						{
							return status;
						}
						count += 1.0;
					}
					if (count > reported + reportInterval)
					{
						StatusDisplay.SetStatusSafe(string.Concat(new string[]
						{
							gateLabel,
							" ",
							Translator.Translate("Assessing 3rd order combination"),
							" ",
							count.ToString(),
							" ",
							Translator.Translate("of"),
							" ",
							total.ToString()
						}));
						reported = count;
					}
				}
			}
		}
		if (order == 4)
		{
			// total is n(n-1)(n-2)(n-3)/24, which is 210 for ten events.
			double total = (double)eventCount * (double)(eventCount - 1) * (double)(eventCount - 2) * (double)(eventCount - 3) / 24.0;
			double count = 0.0;
			double reported = 0.0;
			for (int i0 = 0; i0 < eventCount - 3; i0++)
			{
				if (this.Model.ShowRowHeaders)
				{
					products[0] = this.Model.GetPseudoEvent(events[i0]).FirstParameter;
					if (products[0] < this.Model.LinkOffsetY)
					{
						break;
					}
				}
				combination[0] = i0;
				for (int i1 = i0 + 1; i1 < eventCount - 2; i1++)
				{
					if (this.Model.ShowRowHeaders)
					{
						products[1] = products[0] * this.Model.GetPseudoEvent(events[i1]).FirstParameter;
						if (products[1] < this.Model.LinkOffsetY)
						{
							break;
						}
					}
					combination[1] = i1;
					for (int i2 = i1 + 1; i2 < eventCount - 1; i2++)
					{
						if (this.Model.ShowRowHeaders)
						{
							products[2] = products[1] * this.Model.GetPseudoEvent(events[i2]).FirstParameter;
							if (products[2] < this.Model.LinkOffsetY)
							{
								break;
							}
						}
						combination[2] = i2;
						for (int i3 = i2 + 1; i3 < eventCount; i3++)
						{
							if (this.Model.ShowRowHeaders)
							{
								products[3] = products[2] * this.Model.GetPseudoEvent(events[i3]).FirstParameter;
								if (products[3] < this.Model.LinkOffsetY)
								{
									break;
								}
							}
							combination[3] = i3;
							status = this.EvaluateCombination(order, combination, gateCount, gates, eventCount, events, gateStates, eventStates, inputStates);
							if (status != AnalysisState.SolveStatus.Success)
							{
								return status;
							}
							count += 1.0;
						}
						if (count > reported + reportInterval)
						{
							StatusDisplay.SetStatusSafe(string.Concat(new string[]
							{
								gateLabel,
								" ",
								Translator.Translate("Assessing 4th order combination"),
								" ",
								count.ToString(),
								" ",
								Translator.Translate("of"),
								" ",
								total.ToString()
							}));
							reported = count;
						}
					}
				}
			}
		}
		if (order == 5)
		{
			// total divides the falling product by 120, giving 252 for ten events.
			double total = (double)eventCount * (double)(eventCount - 1) * (double)(eventCount - 2) * (double)(eventCount - 3) * (double)(eventCount - 4) / 120.0;
			double count = 0.0;
			double reported = 0.0;
			for (int i0 = 0; i0 < eventCount - 4; i0++)
			{
				if (this.Model.ShowRowHeaders)
				{
					products[0] = this.Model.GetPseudoEvent(events[i0]).FirstParameter;
					if (products[0] < this.Model.LinkOffsetY)
					{
						break;
					}
				}
				combination[0] = i0;
				for (int i1 = i0 + 1; i1 < eventCount - 3; i1++)
				{
					if (this.Model.ShowRowHeaders)
					{
						products[1] = products[0] * this.Model.GetPseudoEvent(events[i1]).FirstParameter;
						if (products[1] < this.Model.LinkOffsetY)
						{
							break;
						}
					}
					combination[1] = i1;
					for (int i2 = i1 + 1; i2 < eventCount - 2; i2++)
					{
						if (this.Model.ShowRowHeaders)
						{
							products[2] = products[1] * this.Model.GetPseudoEvent(events[i2]).FirstParameter;
							if (products[2] < this.Model.LinkOffsetY)
							{
								break;
							}
						}
						combination[2] = i2;
						for (int i3 = i2 + 1; i3 < eventCount - 1; i3++)
						{
							if (this.Model.ShowRowHeaders)
							{
								products[3] = products[2] * this.Model.GetPseudoEvent(events[i3]).FirstParameter;
								if (products[3] < this.Model.LinkOffsetY)
								{
									break;
								}
							}
							combination[3] = i3;
							for (int i4 = i3 + 1; i4 < eventCount; i4++)
							{
								if (this.Model.ShowRowHeaders)
								{
									products[4] = products[3] * this.Model.GetPseudoEvent(events[i4]).FirstParameter;
									if (products[4] < this.Model.LinkOffsetY)
									{
										break;
									}
								}
								combination[4] = i4;
								status = this.EvaluateCombination(order, combination, gateCount, gates, eventCount, events, gateStates, eventStates, inputStates);
								if (status != AnalysisState.SolveStatus.Success)
								{
									return status;
								}
								count += 1.0;
							}
							if (count > reported + reportInterval)
							{
								StatusDisplay.SetStatusSafe(string.Concat(new string[]
								{
									gateLabel,
									" ",
									Translator.Translate("Assessing 5th order combination"),
									" ",
									count.ToString(),
									" ",
									Translator.Translate("of"),
									" ",
									total.ToString()
								}));
								reported = count;
							}
						}
					}
				}
			}
		}
		if (order == 6)
		{
			// total divides the falling product by 720, giving 210 for ten events.
			double total = (double)eventCount * (double)(eventCount - 1) * (double)(eventCount - 2) * (double)(eventCount - 3) * (double)(eventCount - 4) * (double)(eventCount - 5) / 720.0;
			double count = 0.0;
			double reported = 0.0;
			for (int i0 = 0; i0 < eventCount - 5; i0++)
			{
				if (this.Model.ShowRowHeaders)
				{
					products[0] = this.Model.GetPseudoEvent(events[i0]).FirstParameter;
					if (products[0] < this.Model.LinkOffsetY)
					{
						break;
					}
				}
				combination[0] = i0;
				for (int i1 = i0 + 1; i1 < eventCount - 4; i1++)
				{
					if (this.Model.ShowRowHeaders)
					{
						products[1] = products[0] * this.Model.GetPseudoEvent(events[i1]).FirstParameter;
						if (products[1] < this.Model.LinkOffsetY)
						{
							break;
						}
					}
					combination[1] = i1;
					for (int i2 = i1 + 1; i2 < eventCount - 3; i2++)
					{
						if (this.Model.ShowRowHeaders)
						{
							products[2] = products[1] * this.Model.GetPseudoEvent(events[i2]).FirstParameter;
							if (products[2] < this.Model.LinkOffsetY)
							{
								break;
							}
						}
						combination[2] = i2;
						for (int i3 = i2 + 1; i3 < eventCount - 2; i3++)
						{
							if (this.Model.ShowRowHeaders)
							{
								products[3] = products[2] * this.Model.GetPseudoEvent(events[i3]).FirstParameter;
								if (products[3] < this.Model.LinkOffsetY)
								{
									break;
								}
							}
							combination[3] = i3;
							for (int i4 = i3 + 1; i4 < eventCount - 1; i4++)
							{
								if (this.Model.ShowRowHeaders)
								{
									products[4] = products[3] * this.Model.GetPseudoEvent(events[i4]).FirstParameter;
									if (products[4] < this.Model.LinkOffsetY)
									{
										break;
									}
								}
								combination[4] = i4;
								for (int i5 = i4 + 1; i5 < eventCount; i5++)
								{
									if (this.Model.ShowRowHeaders)
									{
										products[5] = products[4] * this.Model.GetPseudoEvent(events[i5]).FirstParameter;
										if (products[5] < this.Model.LinkOffsetY)
										{
											break;
										}
									}
									combination[5] = i5;
									status = this.EvaluateCombination(order, combination, gateCount, gates, eventCount, events, gateStates, eventStates, inputStates);
									if (status != AnalysisState.SolveStatus.Success)
									{
										return status;
									}
									count += 1.0;
								}
								if (count > reported + reportInterval)
								{
									StatusDisplay.SetStatusSafe(string.Concat(new string[]
									{
										gateLabel,
										" ",
										Translator.Translate("Assessing 6th order combination"),
										" ",
										count.ToString(),
										" ",
										Translator.Translate("of"),
										" ",
										total.ToString()
									}));
									reported = count;
								}
							}
						}
					}
				}
			}
		}
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Decides which gates fail for one chosen set of failed events and records that set as a cut
	/// set on each failed gate where it is minimal. -1 means failed and 0 means working.
	/// eventStates is indexed by pseudo event index and gateStates by pseudo gate index, and both
	/// arrays are shared across calls and rewritten here.
	/// </summary>
	public AnalysisState.SolveStatus EvaluateCombination(int order, int[] combination, int gateCount, int[] gates, int eventCount, int[] events, int[] gateStates, int[] eventStates, int[] inputStates)
	{
		// A combination that contains any event whose EventState is not Independent is dropped quietly.
		// It returns Success so that the enumeration carries on.
		for (int i = 0; i < order; i++)
		{
			FaultTreeNode node = this.Model.GetPseudoEvent(events[combination[i]]);
			if (node.EventState != AnalysisState.EventState.Independent)
			{
				return AnalysisState.SolveStatus.Success;
			}
		}
		// As a baseline, every event works except gate-kind events whose owning branch already
		// fails with nothing failed (TrueBranch.IsEnabled) and Parallel events. Those are failed
		// in every combination.
		for (int j = 0; j < eventCount; j++)
		{
			FaultTreeNode node = this.Model.GetPseudoEvent(events[j]);
			if (node.Kind == FaultTreeNode.NodeKind.Gate && this.Model.GetPseudoGate(node.OwnerIndex).TrueBranch.IsEnabled)
			{
				eventStates[events[j]] = -1;
			}
			else if (node.EventState == AnalysisState.EventState.Parallel)
			{
				eventStates[events[j]] = -1;
			}
			else
			{
				eventStates[events[j]] = 0;
			}
		}
		for (int k = 0; k < order; k++)
		{
			eventStates[events[combination[k]]] = -1;
		}
		// The abort check runs once per combination, so a long enumeration can be stopped between
		// combinations.
		if (this.AbortRequested && this.ConfirmAbort(true))
		{
			return AnalysisState.SolveStatus.Failed;
		}
		for (int g = 0; g < gateCount; g++)
		{
			int gateIndex = gates[g];
			EventTreeBranch branch = this.Model.GetPseudoGate(gateIndex);
			// Each gate starts at 0 and becomes -1 only through its logic below. Logic types not
			// handled leave it working.
			gateStates[gateIndex] = 0;
			bool invertGates = branch.IsShared;
			int inputCount = 0;
			for (int s = 0; s < branch.Sources.Count; s++)
			{
				EventTreeBranch source = this.Model.GetPseudoGate(branch.Sources[s]);
				// With IsShared set on this branch, inputs from Gate-kind sources are read
				// negated.
				bool negate = source.Kind == EventTreeBranch.EventKind.Gate && invertGates;
				// An internal source reads the state computed for it earlier in this call, and an
				// event-column source reads eventStates at its Column.
				if (source.Column == -1)
				{
					inputStates[inputCount] = gateStates[branch.Sources[s]];
				}
				else
				{
					inputStates[inputCount] = eventStates[source.Column];
				}
				if (negate)
				{
					if (inputStates[inputCount] == -1)
					{
						inputStates[inputCount] = 0;
					}
					else
					{
						inputStates[inputCount] = -1;
					}
				}
				inputCount++;
			}
			for (int t = 0; t < branch.Targets.Count; t++)
			{
				int eventIndex = branch.Targets[t];
				FaultTreeNode node = this.Model.GetPseudoEvent(eventIndex);
				bool negate = false;
				// A Success outcome reads the event at LeftIndex and negates it, so a failed event
				// makes this input work.
				if (node.Outcome == FaultTreeNode.OutcomeKind.Success)
				{
					negate = true;
					eventIndex = node.LeftIndex;
				}
				inputStates[inputCount] = eventStates[eventIndex];
				if (negate)
				{
					if (inputStates[inputCount] == -1)
					{
						inputStates[inputCount] = 0;
					}
					else
					{
						inputStates[inputCount] = -1;
					}
				}
				inputCount++;
			}
			if (branch.Logic == LogicGate.LogicType.Or || branch.Logic == LogicGate.LogicType.Null)
			{
				for (int a = 0; a < inputCount; a++)
				{
					if (inputStates[a] == -1)
					{
						gateStates[gateIndex] = -1;
						break;
					}
				}
			}
			else if (branch.Logic == LogicGate.LogicType.Vote)
			{
				// Vote fails once the failed inputs reach branch.Index. For example, with Index 2
				// and inputs failed, working, failed, it fails at the third input. With no failed
				// input it stays working whatever Index holds.
				int failed = 0;
				for (int a = 0; a < inputCount; a++)
				{
					if (inputStates[a] == -1)
					{
						failed++;
						if (failed >= branch.Index)
						{
							gateStates[gateIndex] = -1;
							break;
						}
					}
				}
			}
			else if (branch.Logic == LogicGate.LogicType.Not && inputCount == 1)
			{
				// Not applies only with exactly one input and fails when that input works. With
				// any other input count it stays working.
				if (inputStates[0] == 0)
				{
					gateStates[gateIndex] = -1;
				}
			}
			else if (branch.Logic == LogicGate.LogicType.Xor)
			{
				// Xor fails only with exactly one failed input. Two or more leave it working.
				int failed = 0;
				for (int a = 0; a < inputCount; a++)
				{
					if (inputStates[a] == -1)
					{
						failed++;
					}
				}
				if (failed == 1)
				{
					gateStates[gateIndex] = -1;
				}
			}
			else if (branch.Logic == LogicGate.LogicType.And || branch.Logic == LogicGate.LogicType.Inhibit || branch.Logic == LogicGate.LogicType.Priority)
			{
				// And, Inhibit and Priority fail when no input is working, so a branch with no
				// inputs fails.
				bool allFailed = true;
				for (int a = 0; a < inputCount; a++)
				{
					if (inputStates[a] == 0)
					{
						allFailed = false;
						break;
					}
				}
				if (allFailed)
				{
					gateStates[gateIndex] = -1;
				}
			}
			if (gateStates[gateIndex] == -1)
			{
				// At order 0 a failing gate fails with nothing failed, and IsEnabled records this
				// without storing an empty cut set. Afterwards this gate adds no cut sets, and the
				// gate-kind events it owns count as failed in the baseline.
				if (order == 0)
				{
					branch.TrueBranch.IsEnabled = true;
				}
				if (!branch.TrueBranch.IsEnabled)
				{
					bool covered = false;
					// Stored entries are in ascending size because orders run upward, so the scan
					// stops at the first entry of the current size. A smaller entry whose indices
					// all appear in this combination covers it; for example, a stored {4} covers
					// {4, 7}, which is then not stored.
					for (int y = 0; y < branch.TrueBranch.Entries.Count; y++)
					{
						int size = branch.TrueBranch.Entries[y].Indices.Count;
						if (size == order)
						{
							break;
						}
						bool contained = true;
						for (int e = 0; e < size; e++)
						{
							bool found = false;
							for (int c = 0; c < order; c++)
							{
								if (branch.TrueBranch.Entries[y].Indices[e] == events[combination[c]])
								{
									found = true;
									break;
								}
							}
							if (!found)
							{
								contained = false;
								break;
							}
						}
						if (contained)
						{
							covered = true;
							break;
						}
					}
					// Uncovered combinations are stored only when the branch is IsActive. The
					// stored values are pseudo event indices, not positions in events.
					if (!covered && branch.IsActive)
					{
						GroupItem cutSet = new GroupItem();
						for (int c = 0; c < order; c++)
						{
							cutSet.Indices.Add(events[combination[c]]);
						}
						branch.TrueBranch.Entries.Add(cutSet);
					}
				}
			}
		}
		return AnalysisState.SolveStatus.Success;
	}

	/// <summary>
	/// Returns true to abort and false to go on. With askToAbort false it shows the pause form on a
	/// copy of the model; only OK copies the values back, sets FlagOne and clears AbortRequested,
	/// and any other result aborts. With askToAbort true only a No answer clears AbortRequested and
	/// continues. Every caller in this class passes true and returns Failed on true.
	/// </summary>
	public bool ConfirmAbort(bool askToAbort)
	{
		bool result;
		if (!askToAbort)
		{
			// Edits go to a copy, so a dialog closed without OK leaves the running model
			// unchanged.
			FaultTreeModel copy = new FaultTreeModel("");
			copy.CopyFrom(this.Model);
			RBDFTETPauseForm pauseForm = new RBDFTETPauseForm(copy);
			pauseForm.ShowDialog();
			if (pauseForm.DialogResult == DialogResult.OK)
			{
				this.Model.CopyFrom(copy);
				this.Model.FlagOne = true;
				this.AbortRequested = false;
				result = false;
			}
			else
			{
				result = true;
			}
		}
		else
		{
			DialogResult answer = MessageHelper.ShowMessage(Translator.Translate("Are you sure you wish to abort the current calculation ?"), Translator.Translate("Query"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (answer == DialogResult.No)
			{
				this.AbortRequested = false;
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Written by Run on the analysis thread. Before Start it holds Idle, the enum's default value.
	/// </summary>
	public AnalysisWorker.WorkerState State;

	/// <summary>
	/// Shared with every SolverWorker that the pipelines create, and changed in place by the
	/// analysis steps.
	/// </summary>
	public FaultTreeModel Model;

	/// <summary>
	/// Created in the constructor and started by Start, with Run as its body.
	/// </summary>
	private Thread workerThread;

	public AnalysisState.SearchMode Mode;

	public Exception LastException;

	/// <summary>
	/// -1 means no target was selected.
	/// </summary>
	public int TargetIndex;

	/// <summary>
	/// Polled between scheduling rounds and before each combination. ConfirmAbort clears it when
	/// the user chooses to continue.
	/// </summary>
	public bool AbortRequested;

	/// <summary>
	/// Set by UpdateSuccessFlag and read by RunFaultTreeAnalysis for its workers and for
	/// ReduceAllGroups.
	/// </summary>
	public bool HasSuccessItems;

	/// <summary>
	/// Run never assigns Idle. It sets Running on entry and one of the other four values on exit.
	/// </summary>
	public enum WorkerState
	{
		Idle,
		Running,
		Failed,
		Completed,
		Errored,
		Cancelled
	}
}
