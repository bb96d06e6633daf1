/*
 * Holds the program-wide analysis settings and the one tracked analysis job as static fields, and
 * returns translated display labels for the analysis option enums. RunAnalysis prepares and
 * validates a FaultTreeModel, sets the run flags and starts an AnalysisWorker.
 * CheckAnalysisCompletion then has to be called again and again until it sees the worker in a
 * state it handles; at that point it clears CurrentJob, refreshes the UI and reports the outcome.
 * The two methods share isInitialized and DebugMode: RunAnalysis clears the first and sets the
 * second, and completion reverses both. Every label and description method returns an empty string
 * for a value it does not name.
 */
using System;
using System.Windows.Forms;

internal partial class AnalysisState
{
	/// <summary>
	/// True while there is no job to inspect. Initialize and both completion branches set it, and
	/// RunAnalysis clears it just before the worker starts. CheckAnalysisCompletion returns at once
	/// while it is true.
	/// </summary>
	private static bool isInitialized;

	/// <summary>
	/// Serves as the in-progress flag read by IsAnalysisRunning. RunAnalysis sets it only after
	/// validation passes, and CheckAnalysisCompletion clears it when it retires the job.
	/// </summary>
	public static bool DebugMode;

	public static bool UseSizeLimit;

	/// <summary>
	/// When true, the 'Analysis complete' message box is not shown after the summary branch of
	/// CheckAnalysisCompletion.
	/// </summary>
	public static bool closeOnComplete;

	/// <summary>
	/// When true, RunAnalysis skips the analysis-control update. The summary branch of
	/// CheckAnalysisCompletion then skips the notifications, chart, status and diagram refresh, and
	/// the completion message. The Completed/Errored/Cancelled branch refreshes regardless of this
	/// flag.
	/// </summary>
	public static bool IsConverged;

	public static int MaxIterations;

	/// <summary>
	/// The worker being tracked, or null when none. RunAnalysis assigns a new one, and
	/// CheckAnalysisCompletion nulls it once the worker reaches a state it handles.
	/// </summary>
	public static AnalysisWorker CurrentJob;

	public static string LastMessage;

	/// <summary>
	/// Initialize creates it without a fixed seed. SeedRandom replaces it with one seeded from the
	/// model, so the same FocusedIndex gives the same sequence of numbers.
	/// </summary>
	private static Random randomSource;

	public static bool HasPendingChanges;

	public static AnalysisState.GroupSnapshot[] GroupSnapshots;

	public static AnalysisState.CutSetRow[] CutSetRows;

	public static int BlockCount;

	private static int[] scratchIndices;

	/// <summary>
	/// Sets the defaults: MaxIterations becomes 10 and LastMessage empty, and the bit masks are set
	/// up. Setting isInitialized makes CheckAnalysisCompletion do nothing until RunAnalysis starts
	/// a job.
	/// </summary>
	public static void Initialize()
	{
		AnalysisState.isInitialized = true;
		AnalysisState.MaxIterations = 10;
		AnalysisState.LastMessage = "";
		AnalysisState.InitializeBitMasks();
		AnalysisState.randomSource = new Random();
	}

	public static void SeedRandom(FaultTreeModel model)
	{
		// A generator built from the same integer seed yields the same sequence, so seeding with
		// FocusedIndex makes runs on the same index repeatable.
		AnalysisState.randomSource = new Random(model.FocusedIndex);
	}

	public static int CountSolverMethods()
	{
		// Counted from the enum itself, so it follows LinkKind's declared values.
		// SolverMethodLabel names only FailureModel and MarkovModel and gives an empty string for
		// any other value.
		return Enum.GetValues(typeof(AnalysisState.LinkKind)).Length;
	}

	public static string SolverMethodLabel(AnalysisState.LinkKind kind)
	{
		if (kind == AnalysisState.LinkKind.FailureModel)
		{
			return Translator.Translate("Failure");
		}
		if (kind == AnalysisState.LinkKind.MarkovModel)
		{
			return Translator.Translate("Markov");
		}
		return "";
	}

	/// <summary>
	/// Hard-coded rather than counted from the enum, so it has to be changed by hand whenever
	/// OverrideModeLabel gains or loses a case. The same holds for the other constant Count methods
	/// and their label methods.
	/// </summary>
	public static int CountOverrideModes()
	{
		return 3;
	}

	public static string OverrideModeLabel(AnalysisState.EventKind kind)
	{
		if (kind == AnalysisState.EventKind.Automatic)
		{
			return Translator.Translate("Automatic");
		}
		if (kind == AnalysisState.EventKind.ForcedOff)
		{
			return Translator.Translate("Forced off");
		}
		// EventKind.Voting is shown to the user with the text 'Forced on'.
		if (kind == AnalysisState.EventKind.Voting)
		{
			return Translator.Translate("Forced on");
		}
		return "";
	}

	public static int CountProbabilityModes()
	{
		return 3;
	}

	public static string ProbabilityModeLabel(AnalysisState.EventState state)
	{
		if (state == AnalysisState.EventState.Probabilistic)
		{
			return Translator.Translate("Probabilistic");
		}
		// Parallel and Standby are displayed as the translated words 'True' and 'False'.
		if (state == AnalysisState.EventState.Parallel)
		{
			return Translator.Translate("True");
		}
		if (state == AnalysisState.EventState.Standby)
		{
			return Translator.Translate("False");
		}
		return "";
	}

	public static int CountSafetyLevels()
	{
		return 4;
	}

	public static string SafetyLevelLabel(AnalysisState.ProbabilityBand band)
	{
		if (band == AnalysisState.ProbabilityBand.Level1)
		{
			return Translator.Translate("Level 1");
		}
		if (band == AnalysisState.ProbabilityBand.Level2)
		{
			return Translator.Translate("Level 2");
		}
		if (band == AnalysisState.ProbabilityBand.Level3)
		{
			return Translator.Translate("Level 3");
		}
		if (band == AnalysisState.ProbabilityBand.Level4)
		{
			return Translator.Translate("Level 4");
		}
		return "";
	}

	public static int CountComponentTypes()
	{
		return 2;
	}

	public static string ComponentTypeLabel(AnalysisState.ApproximationMethod method)
	{
		if (method == AnalysisState.ApproximationMethod.TypeA)
		{
			return Translator.Translate("Type A");
		}
		if (method == AnalysisState.ApproximationMethod.TypeB)
		{
			return Translator.Translate("Type B");
		}
		return "";
	}

	public static int CountClassCounts()
	{
		return 6;
	}

	public static string ClassCountLabel(AnalysisState.ClassCount count)
	{
		if (count == AnalysisState.ClassCount.NotSet)
		{
			return Translator.Translate("Not set");
		}
		// Only NotSet goes through the translator. The numeric counts are returned as literal
		// digits, e.g. ClassCount.Three gives "3" in every language.
		if (count == AnalysisState.ClassCount.Zero)
		{
			return "0";
		}
		if (count == AnalysisState.ClassCount.One)
		{
			return "1";
		}
		if (count == AnalysisState.ClassCount.Two)
		{
			return "2";
		}
		if (count == AnalysisState.ClassCount.Three)
		{
			return "3";
		}
		if (count == AnalysisState.ClassCount.Four)
		{
			return "4";
		}
		return "";
	}

	public static int CountAverageTypes()
	{
		return 3;
	}

	public static string AverageTypeLabel(AnalysisState.AverageType type)
	{
		if (type == AnalysisState.AverageType.Mean)
		{
			return Translator.Translate("Mean");
		}
		if (type == AnalysisState.AverageType.Median)
		{
			return Translator.Translate("Median");
		}
		if (type == AnalysisState.AverageType.Mode)
		{
			return Translator.Translate("Mode");
		}
		return "";
	}

	public static int CountBoundMethods()
	{
		return 3;
	}

	public static string BoundMethodLabel(AnalysisState.BoundMethod method)
	{
		if (method == AnalysisState.BoundMethod.Rare)
		{
			return Translator.Translate("Rare");
		}
		if (method == AnalysisState.BoundMethod.EsaryProschan)
		{
			return Translator.Translate("Esary-Proschan");
		}
		if (method == AnalysisState.BoundMethod.OptimumUpperBound)
		{
			return Translator.Translate("Optimum upper bound");
		}
		return "";
	}

	public static int CountConfidenceLevels()
	{
		return 4;
	}

	public static string ConfidenceLevelLabel(AnalysisState.ConfidenceLevel level)
	{
		if (level == AnalysisState.ConfidenceLevel.Percent84)
		{
			return Translator.Translate("84%");
		}
		if (level == AnalysisState.ConfidenceLevel.Percent90)
		{
			return Translator.Translate("90%");
		}
		if (level == AnalysisState.ConfidenceLevel.Percent95)
		{
			return Translator.Translate("95%");
		}
		if (level == AnalysisState.ConfidenceLevel.Percent99)
		{
			return Translator.Translate("99%");
		}
		return "";
	}

	public static int CountUncertaintyLevels()
	{
		return 3;
	}

	public static string UncertaintyLevelLabel(AnalysisState.UncertaintyLevel level)
	{
		if (level == AnalysisState.UncertaintyLevel.Percent90)
		{
			return Translator.Translate("90%");
		}
		if (level == AnalysisState.UncertaintyLevel.Percent95)
		{
			return Translator.Translate("95%");
		}
		if (level == AnalysisState.UncertaintyLevel.Percent99)
		{
			return Translator.Translate("99%");
		}
		return "";
	}

	public static int CountSidedModes()
	{
		return 2;
	}

	public static string SidedModeLabel(AnalysisState.SidedMode mode)
	{
		if (mode == AnalysisState.SidedMode.SingleSided)
		{
			return Translator.Translate("Single sided");
		}
		if (mode == AnalysisState.SidedMode.DoubleSided)
		{
			return Translator.Translate("Double sided");
		}
		return "";
	}

	public static int CountGroupQuantifiers()
	{
		return 4;
	}

	public static string GroupQuantifierLabel(AnalysisState.AggregationMethod method)
	{
		if (method == AnalysisState.AggregationMethod.MinimumQ)
		{
			return Translator.Translate("Use minimum Q in group");
		}
		if (method == AnalysisState.AggregationMethod.MaximumQ)
		{
			return Translator.Translate("Use maximum Q in group");
		}
		if (method == AnalysisState.AggregationMethod.MeanQ)
		{
			return Translator.Translate("Use mean Q in group");
		}
		if (method == AnalysisState.AggregationMethod.GeometricMeanQ)
		{
			return Translator.Translate("Use geometric mean Q in group");
		}
		return "";
	}

	public static int CountTriggerPositions()
	{
		// Counted from the enum, like CountSolverMethods. TriggerPositionLabel names ten ClampMode
		// values, and any other value gets an empty label.
		return Enum.GetValues(typeof(AnalysisState.ClampMode)).Length;
	}

	public static string TriggerPositionLabel(AnalysisState.ClampMode mode)
	{
		if (mode == AnalysisState.ClampMode.EnablerOnly)
		{
			return Translator.Translate("Enabler only");
		}
		if (mode == AnalysisState.ClampMode.Fifth)
		{
			return Translator.Translate("Fifth");
		}
		if (mode == AnalysisState.ClampMode.First)
		{
			return Translator.Translate("First");
		}
		if (mode == AnalysisState.ClampMode.Fourth)
		{
			return Translator.Translate("Fourth");
		}
		if (mode == AnalysisState.ClampMode.InitiatorOnly)
		{
			return Translator.Translate("Initiator only");
		}
		if (mode == AnalysisState.ClampMode.Last)
		{
			return Translator.Translate("Last");
		}
		if (mode == AnalysisState.ClampMode.Off)
		{
			return Translator.Translate("Off");
		}
		if (mode == AnalysisState.ClampMode.Second)
		{
			return Translator.Translate("Second");
		}
		if (mode == AnalysisState.ClampMode.Third)
		{
			return Translator.Translate("Third");
		}
		if (mode == AnalysisState.ClampMode.Exclude)
		{
			return Translator.Translate("Exclude");
		}
		return "";
	}

	public static int CountRepairModes()
	{
		return 3;
	}

	public static string RepairModeLabel(AnalysisState.RepairMode mode)
	{
		if (mode == AnalysisState.RepairMode.Off)
		{
			return Translator.Translate("Off");
		}
		if (mode == AnalysisState.RepairMode.Standard)
		{
			return Translator.Translate("Standard");
		}
		if (mode == AnalysisState.RepairMode.MissionRepairable)
		{
			return Translator.Translate("Mission repairable");
		}
		return "";
	}

	public static int CountSortKeys()
	{
		return 4;
	}

	public static string SortKeyLabel(AnalysisState.ExpansionLevel level)
	{
		if (level == AnalysisState.ExpansionLevel.NoSort)
		{
			return Translator.Translate("No sort");
		}
		if (level == AnalysisState.ExpansionLevel.Order)
		{
			return Translator.Translate("Order");
		}
		if (level == AnalysisState.ExpansionLevel.Probability)
		{
			return Translator.Translate("Probability");
		}
		if (level == AnalysisState.ExpansionLevel.Frequency)
		{
			return Translator.Translate("Frequency");
		}
		return "";
	}

	public static int CountApproximationMethods()
	{
		return 4;
	}

	public static string ApproximationMethodLabel(AnalysisState.ApproximationMethod2 method)
	{
		if (method == AnalysisState.ApproximationMethod2.Mean)
		{
			return Translator.Translate("Mean");
		}
		if (method == AnalysisState.ApproximationMethod2.Maximum)
		{
			return Translator.Translate("Maximum");
		}
		if (method == AnalysisState.ApproximationMethod2.Iec61508)
		{
			return Translator.Translate("IEC 61508");
		}
		if (method == AnalysisState.ApproximationMethod2.Iec61508Extended)
		{
			return Translator.Translate("IEC 61508 Ext");
		}
		return "";
	}

	public static int CountExtensionModes()
	{
		return 2;
	}

	public static string ExtensionModeLabel(AnalysisState.ApproximationMode mode)
	{
		if (mode == AnalysisState.ApproximationMode.Standard)
		{
			return Translator.Translate("Standard");
		}
		if (mode == AnalysisState.ApproximationMode.Extended)
		{
			return Translator.Translate("Extended");
		}
		return "";
	}

	public static int CountImportanceMeasures()
	{
		return 6;
	}

	public static string ImportanceMeasureLabel(AnalysisState.ImportanceMeasure measure)
	{
		if (measure == AnalysisState.ImportanceMeasure.FussellVesely)
		{
			return Translator.Translate("Fussell-Vesely");
		}
		if (measure == AnalysisState.ImportanceMeasure.Birnbaum)
		{
			return Translator.Translate("Birnbaum");
		}
		if (measure == AnalysisState.ImportanceMeasure.BarlowProschan)
		{
			return Translator.Translate("Barlow-Proschan");
		}
		if (measure == AnalysisState.ImportanceMeasure.Criticality)
		{
			return Translator.Translate("Criticality");
		}
		if (measure == AnalysisState.ImportanceMeasure.RiskReductionWorth)
		{
			return Translator.Translate("Risk Reduction Worth");
		}
		if (measure == AnalysisState.ImportanceMeasure.RiskAchievementWorth)
		{
			return Translator.Translate("Risk Achievement Worth");
		}
		return "";
	}

	public static int CountMeasureKinds()
	{
		return 5;
	}

	public static string MeasureKindLabel(AnalysisState.CorrelationKind kind)
	{
		if (kind == AnalysisState.CorrelationKind.Unavailability)
		{
			return Translator.Translate("Unavailability");
		}
		if (kind == AnalysisState.CorrelationKind.Frequency)
		{
			return Translator.Translate("Frequency");
		}
		if (kind == AnalysisState.CorrelationKind.Zendelor)
		{
			return Translator.Translate("ZENDELOR");
		}
		// ExpectedFrequency gets the same 'Frequency' text as CorrelationKind.Frequency, so the
		// two show the same text in any list built from these labels.
		if (kind == AnalysisState.CorrelationKind.ExpectedFrequency)
		{
			return Translator.Translate("Frequency");
		}
		if (kind == AnalysisState.CorrelationKind.Risk)
		{
			return Translator.Translate("Risk");
		}
		return "";
	}

	public static int CountReportSections()
	{
		return 5;
	}

	public static string ReportSectionLabel(AnalysisState.ReportSection section)
	{
		if (section == AnalysisState.ReportSection.Summary)
		{
			return Translator.Translate("Summary");
		}
		if (section == AnalysisState.ReportSection.Importance)
		{
			return Translator.Translate("Importance");
		}
		if (section == AnalysisState.ReportSection.CutSets)
		{
			return Translator.Translate("Cut sets");
		}
		if (section == AnalysisState.ReportSection.Appearance)
		{
			return Translator.Translate("Appearance");
		}
		if (section == AnalysisState.ReportSection.Correlation)
		{
			return Translator.Translate("Correlation");
		}
		return "";
	}

	public static int CountCutSetLimits()
	{
		return 4;
	}

	public static string CutSetLimitLabel(AnalysisState.CutSetLimit limit)
	{
		if (limit == AnalysisState.CutSetLimit.All)
		{
			return Translator.Translate("All");
		}
		if (limit == AnalysisState.CutSetLimit.Top1000)
		{
			return Translator.Translate("Top 1000");
		}
		if (limit == AnalysisState.CutSetLimit.Top10000)
		{
			return Translator.Translate("Top 10000");
		}
		if (limit == AnalysisState.CutSetLimit.Top100000)
		{
			return Translator.Translate("Top 100000");
		}
		return "";
	}

	public static int CountRateUnits()
	{
		return 4;
	}

	public static string RateUnitLabel(AnalysisState.RateUnit unit)
	{
		if (unit == AnalysisState.RateUnit.Fits)
		{
			return Translator.Translate("FITS");
		}
		if (unit == AnalysisState.RateUnit.PerHour)
		{
			return Translator.Translate("per hr");
		}
		if (unit == AnalysisState.RateUnit.PerMillionHours)
		{
			return Translator.Translate("fpmh");
		}
		if (unit == AnalysisState.RateUnit.PerYear)
		{
			return Translator.Translate("per yr");
		}
		return "";
	}

	/// <summary>
	/// Spelled-out form of RateUnitLabel for the same four units; FITS is described as failures per
	/// 10**9 hours.
	/// </summary>
	public static string FailureRateDescription(AnalysisState.RateUnit unit)
	{
		if (unit == AnalysisState.RateUnit.Fits)
		{
			return Translator.Translate("Failures per 10**9 hours");
		}
		if (unit == AnalysisState.RateUnit.PerHour)
		{
			return Translator.Translate("Failures per hour");
		}
		if (unit == AnalysisState.RateUnit.PerMillionHours)
		{
			return Translator.Translate("Failures per million hours");
		}
		if (unit == AnalysisState.RateUnit.PerYear)
		{
			return Translator.Translate("Failures per year");
		}
		return "";
	}

	/// <summary>
	/// Reliability counterpart of RateUnitLabel. Only FITS and per-million-hours change text (RITS,
	/// rpmh); the hourly and yearly labels are the same as the failure-rate ones.
	/// </summary>
	public static string ReliabilityRateLabel(AnalysisState.RateUnit unit)
	{
		if (unit == AnalysisState.RateUnit.Fits)
		{
			return Translator.Translate("RITS");
		}
		if (unit == AnalysisState.RateUnit.PerHour)
		{
			return Translator.Translate("per hr");
		}
		if (unit == AnalysisState.RateUnit.PerMillionHours)
		{
			return Translator.Translate("rpmh");
		}
		if (unit == AnalysisState.RateUnit.PerYear)
		{
			return Translator.Translate("per yr");
		}
		return "";
	}

	/// <summary>
	/// Abbreviated time base for each rate unit, e.g. FITS pairs with Ghrs and per-million-hours
	/// with Mhrs, matching the spelled-out forms in TimeBaseDescription.
	/// </summary>
	public static string TimeBaseLabel(AnalysisState.RateUnit unit)
	{
		if (unit == AnalysisState.RateUnit.Fits)
		{
			return Translator.Translate("Ghrs");
		}
		if (unit == AnalysisState.RateUnit.PerHour)
		{
			return Translator.Translate("hrs");
		}
		if (unit == AnalysisState.RateUnit.PerMillionHours)
		{
			return Translator.Translate("Mhrs");
		}
		if (unit == AnalysisState.RateUnit.PerYear)
		{
			return Translator.Translate("yrs");
		}
		return "";
	}

	public static string TimeBaseDescription(AnalysisState.RateUnit unit)
	{
		if (unit == AnalysisState.RateUnit.Fits)
		{
			return Translator.Translate("10**9 hours");
		}
		if (unit == AnalysisState.RateUnit.PerHour)
		{
			return Translator.Translate("Hours");
		}
		if (unit == AnalysisState.RateUnit.PerMillionHours)
		{
			return Translator.Translate("Million hours");
		}
		if (unit == AnalysisState.RateUnit.PerYear)
		{
			return Translator.Translate("Years");
		}
		return "";
	}

	public static int CountTimeUnits()
	{
		return 2;
	}

	public static string TimeUnitLabel(AnalysisState.RateMode mode)
	{
		if (mode == AnalysisState.RateMode.Hours)
		{
			return Translator.Translate("hrs");
		}
		if (mode == AnalysisState.RateMode.Minutes)
		{
			return Translator.Translate("mins");
		}
		return "";
	}

	public static string TimeUnitDescription(AnalysisState.RateMode mode)
	{
		if (mode == AnalysisState.RateMode.Hours)
		{
			return Translator.Translate("Hours");
		}
		if (mode == AnalysisState.RateMode.Minutes)
		{
			return Translator.Translate("Minutes");
		}
		return "";
	}

	/// <summary>
	/// Returns DebugMode. A run stopped by the validation dialog never sets it, so this stays false
	/// in that case.
	/// </summary>
	public static bool IsAnalysisRunning()
	{
		return AnalysisState.DebugMode;
	}

	/// <summary>
	/// Refreshes derived model data in a fixed order before validating: mismatched branches,
	/// weighted total, group ranks (fault trees only), risk levels, linked items and rule groups.
	/// Validation therefore checks the updated values.
	/// </summary>
	public static void RunAnalysis(FaultTreeModel model, bool useSizeLimit, bool closeWhenDone, AnalysisState.SearchMode mode)
	{
		AnalysisState.ResetMismatchedBranches(model, mode);
		model.UpdateWeightedTotal();
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			AnalysisState.AssignGroupRanks(model);
		}
		AnalysisState.PropagateRiskLevels(model, mode);
		ProbabilityMath.UpdateLinkedItems();
		RuleGroup.UpdateAllGroups(model);
		ValidationResult result = AnalysisState.ValidateModel(model, mode);
		// On blocking errors the validation dialog opens modally and the method returns before any
		// flag, model state or job is changed, so no worker exists afterwards.
		if (result.HasBlockingErrors)
		{
			new ValidateAnalysisForm(model, result, true).ShowDialog();
			return;
		}
		// These settings are stored only after validation passes. closeOnComplete is read later by
		// CheckAnalysisCompletion when it decides whether to show the completion message.
		AnalysisState.UseSizeLimit = useSizeLimit;
		AnalysisState.closeOnComplete = closeWhenDone;
		AnalysisState.DebugMode = true;
		if (!AnalysisState.IsConverged)
		{
			DiagramRenderer.ParentForm.UpdateAnalysisControls();
		}
		// The model state is reset for the chosen mode before the worker is created.
		model.ResetState(mode);
		// Fault trees without FilterEnabled have logging turned off, and block diagrams without
		// OptionLambda have the preview turned off. Any other mode changes neither setting.
		if (mode == AnalysisState.SearchMode.FaultTree && !model.FilterEnabled)
		{
			model.EnableLogging = false;
		}
		else if (mode == AnalysisState.SearchMode.BlockDiagram && !model.OptionLambda)
		{
			model.ShowPreview = false;
		}
		AnalysisState.CurrentJob = new AnalysisWorker(model, mode);
		AnalysisState.CurrentJob.ResetModelFlags();
		// Clearing this flag lets CheckAnalysisCompletion start inspecting CurrentJob. It is
		// cleared before Start, so the job can be inspected from the moment the worker begins.
		AnalysisState.isInitialized = false;
		AnalysisState.CurrentJob.Start();
	}

	public static void RequestStop()
	{
		// Only raises AbortRequested; nothing here waits for the worker or clears CurrentJob,
		// which is left to CheckAnalysisCompletion. CurrentJob must not be null when this is
		// called, or the member access throws.
		AnalysisState.CurrentJob.AbortRequested = true;
	}

	/// <summary>
	/// Inspects the worker once per call. If its state is none of Failed, Completed, Errored or
	/// Cancelled, nothing changes and the job stays tracked, so the method has to be called again
	/// later.
	/// </summary>
	public static void CheckAnalysisCompletion()
	{
		if (AnalysisState.isInitialized)
		{
			return;
		}
		if (AnalysisState.CurrentJob == null)
		{
			return;
		}
		// flag ends true only when State equals WorkerState.Failed. flag2, flag3 and flag4 mark
		// Completed, Errored and Cancelled.
		bool flag = true;
		bool flag2 = false;
		bool flag3 = false;
		bool flag4 = false;
		if (AnalysisState.CurrentJob.State != AnalysisWorker.WorkerState.Failed)
		{
			flag = false;
		}
		if (AnalysisState.CurrentJob.State == AnalysisWorker.WorkerState.Completed)
		{
			flag2 = true;
		}
		if (AnalysisState.CurrentJob.State == AnalysisWorker.WorkerState.Errored)
		{
			flag3 = true;
		}
		if (AnalysisState.CurrentJob.State == AnalysisWorker.WorkerState.Cancelled)
		{
			flag4 = true;
		}
		// The Failed state leads here, and this is the branch that calls SummarizeReport and can
		// announce 'Analysis complete'.
		if (flag)
		{
			// Model and mode are read before CurrentJob is nulled, because the notifications and
			// the summary need them afterwards.
			FaultTreeModel model = AnalysisState.CurrentJob.Model;
			AnalysisState.SearchMode mode = AnalysisState.CurrentJob.Mode;
			AnalysisState.CurrentJob = null;
			AnalysisState.isInitialized = true;
			AnalysisState.DebugMode = false;
			if (!AnalysisState.IsConverged)
			{
				ChangeNotifier.NotifyAll();
				// The pseudo-object notifications follow the mode: the fault-tree pseudo types for
				// FaultTree, and the RBD pseudo types for every other mode.
				if (mode == AnalysisState.SearchMode.FaultTree)
				{
					ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.PSEUDOGATE);
					ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.PSEUDOEVENT);
				}
				else
				{
					ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.RBDPSEUDOGATE);
					ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.RBDPSEUDOEVENT);
				}
				ChartPlotter.UpdateChart2();
				StatusDisplay.SetStatus("");
				DiagramRenderer.ParentForm.UpdateAnalysisControls();
				DiagramRenderer.RefreshDiagram();
			}
			// Forces a garbage collection after the worker reference is dropped and before the
			// summary is built; this runs even when IsConverged is set.
			GC.Collect();
			AnalysisState.SummarizeReport(model, mode);
			// The message box appears only when both closeOnComplete and IsConverged are false.
			if (!AnalysisState.closeOnComplete && !AnalysisState.IsConverged)
			{
				MessageHelper.ShowMessage(Translator.Translate("Analysis complete"), MessageBoxIcon.Asterisk);
				return;
			}
		}
		else if (flag2 || flag3 || flag4)
		{
			// The exception is captured before the job reference is dropped. Unlike the summary
			// branch, this one refreshes the UI even when IsConverged is set, and it never calls
			// SummarizeReport.
			Exception ex = AnalysisState.CurrentJob.LastException;
			AnalysisState.CurrentJob = null;
			AnalysisState.isInitialized = true;
			AnalysisState.DebugMode = false;
			ChangeNotifier.NotifyAll();
			ChartPlotter.UpdateChart2();
			StatusDisplay.SetStatus("");
			DiagramRenderer.ParentForm.UpdateAnalysisControls();
			DiagramRenderer.RefreshDiagram();
			// An Errored job shows the exception dialog only when LastException is set. Errored
			// with no exception shows nothing, and a Completed job ends silently after the
			// refresh.
			if (flag3 && ex != null)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Calculation error"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// A Cancelled job is reported as reaching the memory limit, and the user is told to
			// reset the cut-offs and run the analysis again.
			if (flag4)
			{
				MessageHelper.ShowMessage(Translator.Translate("Memory limit reached - reset cut-offs and repeat analysis"), MessageBoxIcon.Exclamation);
			}
		}
	}
}
