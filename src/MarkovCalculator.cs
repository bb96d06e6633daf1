/*
 * Static coordinator for Markov model calculations, with its state shared by all callers.
 * StartCalculation validates the chosen models and shows any blocking problems in a dialog.
 * Otherwise it queues one SolverWorker2 per model in workers and starts them. ReportProgress
 * inspects the workers on each call: when all have succeeded or any has failed, it clears the list
 * and resets the flags; otherwise it posts a percentage. batchMode suppresses the menu refresh on
 * start and, on success, the display refresh, results dialog and completion message.
 */
using Calbezo;
using System;
using System.Collections;

internal class MarkovCalculator
{
	/// <summary>
	/// Pending workers, filled by AddModel and emptied only by ClearModels.
	/// </summary>
	private static ArrayList workers = new ArrayList();

	/// <summary>
	/// Set once the current run has finished; ReportProgress does nothing while it is true.
	/// </summary>
	private static bool complete;

	public static bool running;

	/// <summary>
	/// -1 for all models, otherwise the index of the one model requested.
	/// </summary>
	private static int selectedModelIndex;

	/// <summary>
	/// Highest percentage already shown, so the status text only moves forward.
	/// </summary>
	private static int lastReportedPercent;

	public static bool batchMode;

	public static void MarkComplete()
	{
		MarkovCalculator.complete = true;
	}

	/// <summary>
	/// Returns true only when at least one worker was started, and false when validation blocked
	/// the run or nothing needed computing.
	/// </summary>
	public static bool StartCalculation(int modelIndex)
	{
		MarkovCalculator.selectedModelIndex = modelIndex;
		MarkovCalculator.lastReportedPercent = 0;
		FaultTreeModel project = StartupManager.GetCurrentProject();
		StatusDisplay.SetStatus(Translator.Translate("Verifying data"));
		ValidationResult validation = MarkovCalculator.ValidateModels(modelIndex);
		bool result;
		if (validation.HasBlockingErrors)
		{
			StatusDisplay.SetStatus("");
			ValidateAnalysisForm validateAnalysisForm = new ValidateAnalysisForm(project, validation, true);
			validateAnalysisForm.ShowDialog();
			result = false;
		}
		else
		{
			for (int i = 0; i < project.MarkovModelCount(); i++)
			{
				if (MarkovCalculator.selectedModelIndex == -1 || MarkovCalculator.selectedModelIndex == i)
				{
					MarkovModel markovModel = project.GetMarkovModel(i);
					// In all-models mode, only models whose results are not current are queued; a
					// model requested by index is always recomputed.
					if (!markovModel.Results.IsCurrent || MarkovCalculator.selectedModelIndex == i)
					{
						MarkovCalculator.AddModel(project, markovModel);
					}
				}
			}
			if (MarkovCalculator.ModelCount() == 0)
			{
				StatusDisplay.SetStatus("");
				result = false;
			}
			else
			{
				MarkovCalculator.running = true;
				if (!MarkovCalculator.batchMode)
				{
					DiagramRenderer.ParentForm.UpdateMenus();
				}
				StatusDisplay.SetStatus(Translator.Translate("Starting Markov calculation"));
				// complete is reset before the workers start, so ReportProgress calls made while
				// they run are not ignored.
				MarkovCalculator.complete = false;
				for (int j = 0; j < MarkovCalculator.ModelCount(); j++)
				{
					SolverWorker2 worker = MarkovCalculator.GetModel(j);
					worker.Start();
				}
				result = true;
			}
		}
		return result;
	}

	public static bool IsRunning()
	{
		return MarkovCalculator.running;
	}

	/// <summary>
	/// Sets StopRequested on each queued worker; the list and the running flag are left as they
	/// are.
	/// </summary>
	public static void MarkAllStale()
	{
		for (int i = 0; i < MarkovCalculator.ModelCount(); i++)
		{
			SolverWorker2 worker = MarkovCalculator.GetModel(i);
			worker.StopRequested = true;
		}
	}

	public static void ReportProgress()
	{
		// Returns at once when the run is complete or no workers are queued.
		if (!MarkovCalculator.complete)
		{
			if (MarkovCalculator.ModelCount() != 0)
			{
				FaultTreeModel project = StartupManager.GetCurrentProject();
				bool allSucceeded = true;
				bool anyFailed = false;
				for (int i = 0; i < MarkovCalculator.ModelCount(); i++)
				{
					SolverWorker2 worker = MarkovCalculator.GetModel(i);
					if (worker.State != SolverWorker2.WorkerState.Succeeded)
					{
						allSucceeded = false;
					}
					if (worker.State == SolverWorker2.WorkerState.Failed)
					{
						anyFailed = true;
					}
				}
				// Success needs every worker to have Succeeded; a single Failed worker ends the
				// run even while others are still running.
				if (allSucceeded)
				{
					MarkovCalculator.ClearModels();
					MarkovCalculator.complete = true;
					MarkovCalculator.running = false;
					if (!MarkovCalculator.batchMode)
					{
						ChangeNotifier.NotifyResultsChanged();
						ChartPlotter.UpdateChart2();
						StatusDisplay.SetStatus("");
						DiagramRenderer.ParentForm.UpdateMenus();
						DiagramRenderer.RefreshDiagram();
						// When a single model was requested, its results open in a dialog on a
						// copy of the model, and the completion message is skipped.
						if (MarkovCalculator.selectedModelIndex != -1)
						{
							MarkovModel calculatedModel = project.GetMarkovModel(MarkovCalculator.selectedModelIndex);
							MarkovModel modelCopy = new MarkovModel("");
							modelCopy.CopyFrom(calculatedModel);
							MarkovModelForm markovModelForm = new MarkovModelForm(project, project.BlockCount, modelCopy, MarkovModelForm.MarkovFormMode.Results);
							markovModelForm.ShowDialog();
							return;
						}
						MessageHelper.ShowMessage(Translator.Translate("Markov model calculation complete"), System.Windows.Forms.MessageBoxIcon.Asterisk);
					}
				}
				else if (anyFailed)
				{
					// The failure path refreshes the display regardless of batchMode and shows no
					// message.
					MarkovCalculator.ClearModels();
					MarkovCalculator.complete = true;
					MarkovCalculator.running = false;
					ChangeNotifier.NotifyResultsChanged();
					ChartPlotter.UpdateChart2();
					StatusDisplay.SetStatus("");
					DiagramRenderer.ParentForm.UpdateMenus();
					DiagramRenderer.RefreshDiagram();
				}
				else
				{
					// Each worker adds an equal share: a whole share when Succeeded, Progress
					// times the share when Running, and nothing otherwise. With four workers, one
					// done and one at 0.5, fraction is 0.25 + 0.125 = 0.375, shown as 37.
					double fraction = 0.0;
					for (int j = 0; j < MarkovCalculator.ModelCount(); j++)
					{
						SolverWorker2 worker = MarkovCalculator.GetModel(j);
						if (worker.State == SolverWorker2.WorkerState.Succeeded)
						{
							fraction += 1.0 / (double)MarkovCalculator.ModelCount();
						}
						else if (worker.State == SolverWorker2.WorkerState.Running)
						{
							fraction += worker.Progress / (double)MarkovCalculator.ModelCount();
						}
					}
					int percent = (int)(fraction * 100.0);
					// Zero, and any percentage not above the last one shown, is skipped, so
					// repeated calls do not rewrite the status line.
					if (percent > 0 && percent > MarkovCalculator.lastReportedPercent)
					{
						string[] parts = new string[5];
						parts[0] = Translator.Translate("Markov calculation");
						parts[1] = " ";
						parts[2] = percent.ToString();
						parts[3] = " ";
						parts[4] = Translator.Translate("per cent complete");
						StatusDisplay.SetStatus(string.Concat(parts));
						MarkovCalculator.lastReportedPercent = percent;
					}
				}
			}
		}
	}

	/// <summary>
	/// Checks the models selected by modelIndex (-1 for all) and returns every finding. Blocking
	/// findings (second Add argument true) stop StartCalculation; the rest are only warnings.
	/// HasBlockingErrors is derived from the collected messages at the end.
	/// </summary>
	public static ValidationResult ValidateModels(int modelIndex)
	{
		ValidationResult result = new ValidationResult();
		FaultTreeModel project = StartupManager.GetCurrentProject();
		for (int i = 0; i < project.MarkovModelCount(); i++)
		{
			if (modelIndex == -1 || modelIndex == i)
			{
				MarkovModel markovModel = project.GetMarkovModel(i);
				if (markovModel.StateCount() == 0)
				{
					ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, -1, -1);
					result.Add(subject, true, Translator.Translate("No states defined"));
				}
				if (markovModel.PhaseCount() > 0)
				{
					bool hasContinuousPhase = false;
					for (int j = 0; j < markovModel.PhaseCount(); j++)
					{
						ViewSettings phase = markovModel.GetPhase(j);
						// A phase whose ShowGrid is false counts as continuous.
						if (!phase.ShowGrid)
						{
							hasContinuousPhase = true;
						}
					}
					if (!hasContinuousPhase)
					{
						ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, -1, -1);
						result.Add(subject, true, Translator.Translate("At least one phase must be continuous"));
					}
				}
				if (markovModel.PhaseCount() > 0)
				{
					ViewSettings firstPhase = markovModel.GetPhase(0);
					if (firstPhase.Rows != 1)
					{
						ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, 0, -1, true, TableDefinition.TableKind.Phase);
						result.Add(subject, true, Translator.Translate("The first phase must have an application frequency of 1"));
					}
				}
				double probabilitySum = 0.0;
				for (int k = 0; k < markovModel.StateCount(); k++)
				{
					Box state = markovModel.GetState(k);
					probabilitySum += state.InitialProbability;
				}
				// The tolerance is 1e-6 either side, so a sum of 0.9999995 passes while 0.99 or
				// 1.01 is a blocking error. Models without states skip this check, since they
				// already received the no-states error.
				if (markovModel.StateCount() > 0 && (probabilitySum < 0.999999 || probabilitySum > 1.000001))
				{
					ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, -1, -1);
					result.Add(subject, true, Translator.Translate("Initial state probability values do not summate to 1"));
				}
				int unavailableCount = 0;
				int availableCount = 0;
				for (int l = 0; l < markovModel.StateCount(); l++)
				{
					Box state = markovModel.GetState(l);
					if (state.IsUnavailable)
					{
						unavailableCount++;
					}
					else
					{
						availableCount++;
					}
				}
				// Having no unavailable state blocks the run, whereas having no available state is
				// only a warning.
				if (markovModel.StateCount() > 0 && unavailableCount == 0)
				{
					ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, -1, -1);
					result.Add(subject, true, Translator.Translate("No unavailability states defined"));
				}
				if (markovModel.StateCount() > 0 && availableCount == 0)
				{
					ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, -1, -1);
					result.Add(subject, false, Translator.Translate("All states are unavailability states"));
				}
				if (markovModel.StateCount() > 0 && markovModel.TransitionCount() == 0)
				{
					ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, -1, -1);
					result.Add(subject, true, Translator.Translate("No transitions defined"));
				}
				else if (markovModel.PhaseCount() > 0)
				{
					bool[] phaseHasTransition = new bool[markovModel.PhaseCount()];
					for (int m = 0; m < markovModel.PhaseCount(); m++)
					{
						phaseHasTransition[m] = false;
					}
					for (int n = 0; n < markovModel.TransitionCount(); n++)
					{
						SimulationSettings transition = markovModel.GetTransition(n);
						if (transition.StartIndex != -1)
						{
							phaseHasTransition[transition.StartIndex] = true;
						}
					}
					for (int phaseIndex = 0; phaseIndex < markovModel.PhaseCount(); phaseIndex++)
					{
						if (!phaseHasTransition[phaseIndex])
						{
							ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, phaseIndex, -1, true, TableDefinition.TableKind.Phase);
							result.Add(subject, false, Translator.Translate("No transitions defined for phase"));
						}
					}
				}
				bool[] stateConnected = new bool[markovModel.StateCount()];
				for (int stateIndex = 0; stateIndex < markovModel.StateCount(); stateIndex++)
				{
					stateConnected[stateIndex] = false;
				}
				for (int transitionIndex = 0; transitionIndex < markovModel.TransitionCount(); transitionIndex++)
				{
					SimulationSettings transition = markovModel.GetTransition(transitionIndex);
					// A state counts as connected if it is the source or the end of any
					// transition.
					stateConnected[transition.EndIndex] = true;
					stateConnected[transition.SourceIndex] = true;
				}
				for (int stateIndex = 0; stateIndex < markovModel.StateCount(); stateIndex++)
				{
					if (!stateConnected[stateIndex])
					{
						ObjectSlot subject = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, i, stateIndex, -1, true, TableDefinition.TableKind.NodeHit);
						result.Add(subject, false, Translator.Translate("No transitions connected to state"));
					}
				}
			}
		}
		// Any single blocking message sets the flag; a result with only warnings leaves it false.
		for (int messageIndex = 0; messageIndex < result.messages.Count; messageIndex++)
		{
			ValidationMessage message = (ValidationMessage)result.messages[messageIndex];
			if (message.IsBlocking)
			{
				result.HasBlockingErrors = true;
			}
		}
		return result;
	}

	public static void ClearModels()
	{
		MarkovCalculator.workers.Clear();
	}

	/// <summary>
	/// Wraps the model in a new worker without starting it and returns its position in the list.
	/// </summary>
	public static int AddModel(FaultTreeModel project, MarkovModel markovModel)
	{
		SolverWorker2 worker = new SolverWorker2(project, markovModel);
		MarkovCalculator.workers.Add(worker);
		return MarkovCalculator.workers.Count - 1;
	}

	public static int ModelCount()
	{
		return MarkovCalculator.workers.Count;
	}

	public static SolverWorker2 GetModel(int index)
	{
		return (SolverWorker2)MarkovCalculator.workers[index];
	}
}
