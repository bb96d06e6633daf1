/*
 * Holds project options as public fields, plus properties that forward to another member so that
 * two or more names read and write one stored value. Members typed as enums are also exposed as
 * int, and two as decimal, by casting in both directions. Several aliases chain, such as
 * FtGridAlignment through intFtGridAlignment to ArrowHead, which ArrowHeadMode and GridStyle also
 * reach, so writing any of them changes what all of them read. Three get-only properties report a
 * bound method held by another member. No order of calls is needed, and fields with no initializer
 * start at their type's default.
 */
using System;

/// <summary>
/// Project options that the options dialog, the reports and the analyses read and write under
/// these names and that the older declarations of this class do not hold. A name the dialog shows
/// a setting under while its handler stores it under another is a property over that one.
/// </summary>
internal partial class FaultTreeModel
{
	/// <summary>
	/// Any int is cast straight to the enum with no range check, so a number with no named member
	/// is stored as it is and read back unchanged. Writing 3 reads back as 3.
	/// </summary>
	public int AllocationBlockPreference { get { return (int)MttfOrFailureRate; } set { MttfOrFailureRate = (AnalysisHelpers2.MttfOrFailureRate)value; } }
	/// <summary>
	/// The decimal setter stores into the int SyncMaxSlots. The explicit conversion truncates
	/// toward zero, so 4.9 is stored and read back as 4, and a value beyond the int range throws
	/// OverflowException rather than wrapping.
	/// </summary>
	public decimal AllocationFactorCount { get { return (decimal)SyncMaxSlots; } set { SyncMaxSlots = (int)value; } }
	/// <summary>
	/// Converts the same way as AllocationFactorCount, into SyncSlots. -2.5 becomes -2 because
	/// truncation is toward zero.
	/// </summary>
	public decimal AllocationParameterCount { get { return (decimal)SyncSlots; } set { SyncSlots = (int)value; } }
	/// <summary>
	/// Fields like this one start at the type default until assigned: false for bool and 0 for int
	/// and enum fields.
	/// </summary>
	public bool AlternateStandard;
	public int AnalysisType;
	/// <summary>
	/// A separate field from ApproximationMethod (behind DormantFailureModel), TestApproximation
	/// and UnavailabilityApproximation, so writing one leaves the others unchanged.
	/// </summary>
	public AnalysisState.ApproximationMethod2 Approximation;
	/// <summary>
	/// ArrowHead backs this name, GridStyle and intFtGridAlignment, and through that
	/// FtGridAlignment, so setting any of the four changes what all of them read.
	/// </summary>
	public DiagramRenderer.ArrowHead ArrowHeadMode { get { return ArrowHead; } set { ArrowHead = value; } }
	// The importance measures are worked out by the bound the results are calculated by.
	public AnalysisState.BoundMethod BasicBoundMethod { get { return CalculationMethod; } }
	public ChartPlotter.ImportanceMeasure BlockImportanceMeasure;
	public ChartPlotter.LabelPosition BlockLabelPosition;
	public ChartPlotter.LabelPosition BlockPieLabelPosition;
	/// <summary>
	/// Also the store behind intMaximumPopUpSymbolRBDView and, through it, RbdPopUpSymbol.
	/// </summary>
	public DiagramRenderer.DashStyle2 BlockSymbolStyle;
	public ChartPlotter.MeasureType BlockTimeMeasure;
	public ChartPlotter.PlotKind BlockTimePlotKind;
	public int BuildColorScheme;
	public int BuildHighlightScheme;
	/// <summary>
	/// BasicBoundMethod has no setter and returns this field, so a change to that value is made
	/// here.
	/// </summary>
	public AnalysisState.BoundMethod CalculationMethod;
	public int CalculationMode;
	public int CalculationType;
	/// <summary>
	/// The same unchecked int-to-enum cast as AllocationBlockPreference, stored in
	/// AggregationMethod.
	/// </summary>
	public int CcfAnalysisMethod { get { return (int)AggregationMethod; } set { AggregationMethod = (AnalysisState.AggregationMethod)value; } }
	public int CcfLinkMode;
	public int ConnectionKind;
	public int ConnectorStyle;
	/// <summary>
	/// Holds no value of its own: it reads and writes NodeDragEnabled, so the two always agree.
	/// </summary>
	public bool ConsequenceCutOffOn { get { return NodeDragEnabled; } set { NodeDragEnabled = value; } }
	public ChartPlotter.PlotKind ConsequencePlotKind;
	/// <summary>
	/// Stores into ShowRowNumbers and keeps no separate state.
	/// </summary>
	public bool CustomApproximationMethod { get { return ShowRowNumbers; } set { ShowRowNumbers = value; } }
	public AnalysisState.CutSetLimit CutSetDisplayLimit;
	public int CutsetMode;
	public int DisplayArrangement;
	public int DisplayMode;
	public int DisplayOrientation;
	public int DisplayPrecision;
	public int DisplayRateUnit;
	public int DisplayTheme;
	public int DisplayTimeUnit;
	/// <summary>
	/// DashStyle is shared with intMaximumPopUpSymbolFTView, so this name, that one and
	/// FtPopUpSymbol all read a single value.
	/// </summary>
	public DiagramRenderer.DashStyle2 DisplayedNoteField { get { return DashStyle; } set { DashStyle = value; } }
	public AnalysisState.CutSetLimit DisplayedSetsLimit;
	public int DockOrientation;
	public int DockPosition;
	public int DocumentKind;
	public int DocumentMode;
	/// <summary>
	/// An int view of ApproximationMethod, cast in both directions without a range check.
	/// </summary>
	public int DormantFailureModel { get { return (int)ApproximationMethod; } set { ApproximationMethod = (AnalysisState.ApproximationMethod2)value; } }
	public AnalysisState.RateUnit DurationUnit;
	public int EditMode;
	public int EighthColumnKind;
	public int EighthColumnStyle;
	public ChartPlotter.PlotKind EtConfidencePlotKind;
	public ChartPlotter.PlotKind EtFnPlotKind;
	/// <summary>
	/// Takes two hops: the int is cast to ArrowHead and passed to intEtGridAlignment, which stores
	/// it in ArrowHead2, the same member GridDensity reads. Setting this to 2 makes GridDensity
	/// read the ArrowHead value numbered 2.
	/// </summary>
	public int EtGridAlignment { get { return (int)intEtGridAlignment; } set { intEtGridAlignment = (DiagramRenderer.ArrowHead)value; } }
	/// <summary>
	/// Forwards to EventLabelPosition, and the next property forwards to EventImportanceMeasure, so
	/// writes under either name show under the other.
	/// </summary>
	public ChartPlotter.LabelPosition EtImportanceLabelPosition { get { return EventLabelPosition; } set { EventLabelPosition = value; } }
	public ChartPlotter.ImportanceMeasure EtImportanceMeasure { get { return EventImportanceMeasure; } set { EventImportanceMeasure = value; } }
	public ReportDatabaseBuilder.ReportOrdering EtPageOrdering;
	public ChartPlotter.PlotKind EtProfilePlotKind;
	public ChartPlotter.ImportanceMeasure EventImportanceMeasure;
	public ChartPlotter.LabelPosition EventLabelPosition;
	/// <summary>
	/// The store behind intFTViewDisplayedEventResults and therefore behind
	/// FtDisplayedEventResults.
	/// </summary>
	public DiagramRenderer.ImportanceMeasure EventMeasure;
	public AnalysisState.BoundMethod EventTreeCalculationMethod;
	public ReportDatabaseBuilder.ReportOrdering EventTreeOrdering;
	public int ExportEncoding;
	public int ExportFormat;
	public int FailureModelLinkMode;
	public AnalysisState.RateUnit FailureModelRateUnit;
	public AnalysisState.RateMode FailureModelTimeUnit;
	public AnalysisState.RateUnit FailureRateUnit;
	/// <summary>
	/// Stores into BoundMethod. UnavailabilityBoundMethod reads through this property, so it
	/// follows BoundMethod as well.
	/// </summary>
	public AnalysisState.BoundMethod FaultTreeCalculationMethod { get { return this.BoundMethod; } set { this.BoundMethod = value; } }
	public int FifthColumnKind;
	public int FifthColumnStyle;
	public int FifthTimeUnit;
	public int FirstColumnKind;
	public int FirstColumnStyle;
	public int FirstOptionFormat;
	public int FirstOptionMethod;
	public int FloatOrientation;
	public int FloatPosition;
	public int FmStandard;
	public int FourthColumnKind;
	public int FourthColumnStyle;
	public int FourthTimeUnit;
	/// <summary>
	/// Get-only and mirrors EventTreeCalculationMethod, so this value changes only through that
	/// field.
	/// </summary>
	public AnalysisState.BoundMethod FrequencyBoundMethod { get { return EventTreeCalculationMethod; } }
	public AnalysisState.RateUnit FrequencyUnit;
	public ChartPlotter.PlotKind FtConfidencePlotKind;
	/// <summary>
	/// The int is cast to DiagramRenderer.ImportanceMeasure and passed through
	/// intFTViewDisplayedEventResults to EventMeasure.
	/// </summary>
	public int FtDisplayedEventResults { get { return (int)intFTViewDisplayedEventResults; } set { intFTViewDisplayedEventResults = (DiagramRenderer.ImportanceMeasure)value; } }
	/// <summary>
	/// Cast to GridMode and stored, through intFTViewDisplayedGateResults, in GateMeasure.
	/// </summary>
	public int FtDisplayedGateResults { get { return (int)intFTViewDisplayedGateResults; } set { intFTViewDisplayedGateResults = (DiagramRenderer.GridMode)value; } }
	/// <summary>
	/// Reaches ArrowHead through intFtGridAlignment, the same member ArrowHeadMode and GridStyle
	/// use.
	/// </summary>
	public int FtGridAlignment { get { return (int)intFtGridAlignment; } set { intFtGridAlignment = (DiagramRenderer.ArrowHead)value; } }
	/// <summary>
	/// Forwards to ImportanceLabelPosition, and the next property forwards to
	/// SelectedImportanceMeasure.
	/// </summary>
	public ChartPlotter.LabelPosition FtImportanceLabelPosition { get { return ImportanceLabelPosition; } set { ImportanceLabelPosition = value; } }
	public ChartPlotter.ImportanceMeasure FtImportanceMeasure { get { return SelectedImportanceMeasure; } set { SelectedImportanceMeasure = value; } }
	public ReportDatabaseBuilder.ReportOrdering FtPageOrdering;
	/// <summary>
	/// Cast to DashStyle2 and stored, through intMaximumPopUpSymbolFTView, in DashStyle.
	/// </summary>
	public int FtPopUpSymbol { get { return (int)intMaximumPopUpSymbolFTView; } set { intMaximumPopUpSymbolFTView = (DiagramRenderer.DashStyle2)value; } }
	public ChartPlotter.MeasureType FtProfileMeasure;
	public ChartPlotter.PlotKind FtProfilePlotKind;
	public AnalysisState.BoundMethod GateBound;
	public DiagramRenderer.GridMode GateMeasure;
	public ReportDatabaseBuilder.ReportOrdering GateOrdering;
	public DiagramRenderer.ArrowHead GridDensity { get { return ArrowHead2; } set { ArrowHead2 = value; } }
	public int GridLineStyle;
	public DiagramRenderer.ArrowHead GridStyle { get { return ArrowHead; } set { ArrowHead = value; } }
	public int GroupMode;
	public int HeaderStyle;
	public int IconPosition;
	public int IconSize;
	public int ImportEncoding;
	public int ImportFormat;
	public DiagramRenderer.ImportanceMeasure ImportanceDisplay;
	public ChartPlotter.LabelPosition ImportanceLabelPosition;
	public int ImportanceMode;
	public bool IncludeStressParameters;
	public bool IsPartsCount;
	public bool IsPartsCountAnalysis;
	public int LayoutMode;
	public int LayoutStyle;
	public int LinkStyle;
	/// <summary>
	/// Its own field. It is not linked to LognormalPoint, which stores into AverageType instead.
	/// </summary>
	public AnalysisState.AverageType LognormalAverage;
	/// <summary>
	/// An int view of ConfidenceLevel, and the next property is an int view of AverageType, both
	/// cast without a range check.
	/// </summary>
	public int LognormalError { get { return (int)ConfidenceLevel; } set { ConfidenceLevel = (AnalysisState.ConfidenceLevel)value; } }
	public int LognormalPoint { get { return (int)AverageType; } set { AverageType = (AnalysisState.AverageType)value; } }
	public int MarkovLinkMode;
	public ReportDatabaseBuilder.ReportOrdering MarkovOrdering;
	public ReportDatabaseBuilder.ReportOrdering MarkovPageOrdering;
	public ChartPlotter.PlotKind MarkovPlotKind;
	public ChartPlotter.LabelPosition MissionPieLabelPosition;
	/// <summary>
	/// An int view of RepairMode.
	/// </summary>
	public int MttfCalculation { get { return (int)RepairMode; } set { RepairMode = (AnalysisState.RepairMode)value; } }
	public int NinthColumnKind;
	public int NinthColumnStyle;
	public int NodeBorderStyle;
	public int NodeColorScheme;
	public int NodeFillStyle;
	public int NodeHighlightScheme;
	public int NodeLabelPosition;
	public int NodeShape;
	public DiagramRenderer.DashStyle2 NoteSymbolStyle;
	public int OptionColorScheme;
	public int OptionScope;
	public int OptionSolver;
	public int OptionSource;
	public int OptionTarget;
	/// <summary>
	/// Stores into ShowColumnHeaders.
	/// </summary>
	public bool OrderCutOffOn { get { return ShowColumnHeaders; } set { ShowColumnHeaders = value; } }
	public int OutputFormat;
	public int PageHorizontalAlign;
	public int PageLayout;
	public int PageVerticalAlign;
	public ChartPlotter.PlotKind ParameterPlotKind;
	public bool PartsCountMode;
	/// <summary>
	/// A plain int pass-through to ReportPageCount, with no conversion or bounds check.
	/// </summary>
	public int PdPhaseCount { get { return ReportPageCount; } set { ReportPageCount = value; } }
	public AnalysisState.RateMode PdTimeUnit;
	public ChartPlotter.PlotKind PdfPlotKind;
	/// <summary>
	/// Stores into FilterRegex.
	/// </summary>
	public bool PerformCcfAnalysis { get { return FilterRegex; } set { FilterRegex = value; } }
	/// <summary>
	/// A plain int pass-through to ImportCount.
	/// </summary>
	public int PhaseCount { get { return ImportCount; } set { ImportCount = value; } }
	public ChartPlotter.LabelPosition PieLabelPosition;
	public DiagramRenderer.DashStyle2 PopUpTextField;
	public int PreviewMode;
	public int PrimaryEventLinkMode;
	public int PrimaryFontStyle;
	public AnalysisState.RateUnit PrimaryRateUnit;
	public int PrimaryTimeUnit;
	public int PrimaryUnit;
	/// <summary>
	/// Backed by ShowGroupHeaders, while ProbabilityCutOffOn below is backed by ShowRowHeaders, so
	/// the two flags stay independent.
	/// </summary>
	public bool ProbabilityCutOffBoth { get { return ShowGroupHeaders; } set { ShowGroupHeaders = value; } }
	public bool ProbabilityCutOffOn { get { return ShowRowHeaders; } set { ShowRowHeaders = value; } }
	public int QuantificationMode;
	public int RateTimeUnit;
	public AnalysisState.RateUnit RateUnits;
	/// <summary>
	/// Stores into OptionXi. RbdOrderCutOffOn and RbdProbabilityCutOffOn below use OptionPi and
	/// OptionRho in the same way.
	/// </summary>
	public bool RbdCustomMethod { get { return OptionXi; } set { OptionXi = value; } }
	/// <summary>
	/// Cast to DiagramRenderer.ImportanceMeasure and stored, through
	/// intRBDViewDisplayedComponentResults, in ImportanceDisplay.
	/// </summary>
	public int RbdDisplayedComponentResults { get { return (int)intRBDViewDisplayedComponentResults; } set { intRBDViewDisplayedComponentResults = (DiagramRenderer.ImportanceMeasure)value; } }
	/// <summary>
	/// Cast to GridMode and stored, through intRBDViewDisplayedSystemResults, in ResultDisplay.
	/// </summary>
	public int RbdDisplayedSystemResults { get { return (int)intRBDViewDisplayedSystemResults; } set { intRBDViewDisplayedSystemResults = (DiagramRenderer.GridMode)value; } }
	/// <summary>
	/// Forwards to BlockLabelPosition, and the next property forwards to BlockImportanceMeasure.
	/// </summary>
	public ChartPlotter.LabelPosition RbdImportanceLabelPosition { get { return BlockLabelPosition; } set { BlockLabelPosition = value; } }
	public ChartPlotter.ImportanceMeasure RbdImportanceMeasure { get { return BlockImportanceMeasure; } set { BlockImportanceMeasure = value; } }
	public bool RbdOrderCutOffOn { get { return OptionPi; } set { OptionPi = value; } }
	public ReportDatabaseBuilder.ReportOrdering RbdOrdering;
	public ReportDatabaseBuilder.ReportOrdering RbdPageOrdering;
	/// <summary>
	/// Cast to DashStyle2 and stored, through intMaximumPopUpSymbolRBDView, in BlockSymbolStyle.
	/// </summary>
	public int RbdPopUpSymbol { get { return (int)intMaximumPopUpSymbolRBDView; } set { intMaximumPopUpSymbolRBDView = (DiagramRenderer.DashStyle2)value; } }
	public bool RbdProbabilityCutOffOn { get { return OptionRho; } set { OptionRho = value; } }
	public ChartPlotter.MeasureType RbdProfileMeasure;
	public ChartPlotter.PlotKind RbdProfilePlotKind;
	public AnalysisState.ReportSection RbdResultsSection;
	public AnalysisState.SystemLevel RbdSystemLevel;
	public AnalysisState.BoundMethod ReportBoundMethod;
	public int ReportHorizontalAlign;
	public int ReportOrientation;
	public int ReportPaperSize;
	public AnalysisState.RateUnit ReportRateUnit;
	public int ReportScaling;
	public int ReportTextStyle;
	public int ReportUnit;
	public int ReportVerticalAlign;
	public AnalysisState.RateUnit RequirementRateUnit;
	public DiagramRenderer.GridMode ResultDisplay;
	/// <summary>
	/// An int view of SidedMode, and ResultsPercentile below is an int view of UncertaintyLevel.
	/// </summary>
	public int ResultsBounds { get { return (int)SidedMode; } set { SidedMode = (AnalysisState.SidedMode)value; } }
	public AnalysisState.NodeKind ResultsNodeKind;
	public int ResultsPercentile { get { return (int)UncertaintyLevel; } set { UncertaintyLevel = (AnalysisState.UncertaintyLevel)value; } }
	public AnalysisState.ReportSection ResultsSection;
	public AnalysisState.ReportSection ResultsView;
	public ChartPlotter.PlotKind RiskPlotKind;
	public int SamplingMode;
	public int SearchHorizontalAlign;
	public int SecondColumnKind;
	public int SecondColumnStyle;
	public int SecondOptionFormat;
	public int SecondOptionPrecision;
	public AnalysisState.BoundMethod SecondaryBoundMethod;
	public int SecondaryFontStyle;
	public AnalysisState.RateUnit SecondaryRateUnit;
	public int SecondaryUnit;
	public ChartPlotter.ImportanceMeasure SelectedImportanceMeasure;
	public int SelectionMode;
	public ReliabilityParameter.MeasureType SensitivityMeasure;
	public ReliabilityParameter.MeasureType SensitivityParameter;
	public AnalysisState.ApproximationMode SequentialApproximation;
	/// <summary>
	/// An int view of ApproximationMode. SequentialApproximation above is a separate field that
	/// this property does not touch.
	/// </summary>
	public int SequentialFailureModel { get { return (int)ApproximationMode; } set { ApproximationMode = (AnalysisState.ApproximationMode)value; } }
	public int SeventhColumnKind;
	public int SeventhColumnStyle;
	public AnalysisState.BoundMethod SimulationBound;
	public int SimulationMode;
	public int SixthColumnKind;
	public int SixthColumnStyle;
	public int SortOrder;
	public int StorageMode;
	/// <summary>
	/// Stores into NodeSortable.
	/// </summary>
	public bool SuccessStateCutOffOn { get { return NodeSortable; } set { NodeSortable = value; } }
	public DiagramRenderer.DashStyle2 SymbolMode;
	public int SyncConflictPolicy;
	public int SyncDirection;
	public int SyncHorizontalAlign;
	public int SyncKind;
	public int SyncMode;
	public int SyncPolicy;
	public int SyncPrecision;
	public int SyncPrecisionAlt;
	public int SyncScaleMode;
	public int SyncScaleOrigin;
	public int SyncScaleUnit;
	public int SyncSchedule;
	public int SyncStatus;
	public int SyncTimeUnit;
	public int TemplateMode;
	public int TenthColumnKind;
	public int TenthColumnStyle;
	public AnalysisState.RateUnit TertiaryRateUnit;
	public AnalysisState.ApproximationMethod2 TestApproximation;
	public int ThirdColumnKind;
	public int ThirdColumnStyle;
	public int ThirdOptionFormat;
	public int ThirdOptionPrecision;
	public ChartPlotter.PlotKind TimePlotKind;
	public AnalysisState.RateMode TimeUnit;
	public AnalysisState.RateMode TimeUnits;
	public AnalysisState.BoundMethod TopEventBound;
	public int TraceLevel;
	public int TraceTarget;
	public int TruncationMode;
	public AnalysisState.ApproximationMethod2 UnavailabilityApproximation;
	/// <summary>
	/// Get-only and takes two hops: FaultTreeCalculationMethod, then BoundMethod.
	/// </summary>
	public AnalysisState.BoundMethod UnavailabilityBoundMethod { get { return FaultTreeCalculationMethod; } }
	public bool UseAlternateModel;
	public bool UseLookupRates;
	public bool UseReferenceTables;
	/// <summary>
	/// Stores into ValidateOnImport.
	/// </summary>
	public bool UseRrf { get { return ValidateOnImport; } set { ValidateOnImport = value; } }
	public bool UseSimplifiedModel;
	public bool UseSimplifiedRates;
	/// <summary>
	/// Stays null until assigned, so indexing it before then throws NullReferenceException. Its
	/// length is not fixed here.
	/// </summary>
	public double[] UserDefinedRates;
	public int ViewStyle;
	/// <summary>
	/// Six int fields of the same shape, each starting at 0. No property in this declaration reads
	/// or writes them.
	/// </summary>
	public int enum155_0;
	public int enum155_1;
	public int enum155_2;
	public int enum155_3;
	public int enum155_4;
	public int enum155_5;
	/// <summary>
	/// The enum-typed middle step of EtGridAlignment. It stores in ArrowHead2, as GridDensity does.
	/// </summary>
	public DiagramRenderer.ArrowHead intEtGridAlignment { get { return ArrowHead2; } set { ArrowHead2 = value; } }
	/// <summary>
	/// The middle step of FtDisplayedEventResults, and the next property is the middle step of
	/// FtDisplayedGateResults.
	/// </summary>
	public DiagramRenderer.ImportanceMeasure intFTViewDisplayedEventResults { get { return EventMeasure; } set { EventMeasure = value; } }
	public DiagramRenderer.GridMode intFTViewDisplayedGateResults { get { return GateMeasure; } set { GateMeasure = value; } }
	/// <summary>
	/// The middle step of FtGridAlignment. It shares ArrowHead with ArrowHeadMode and GridStyle.
	/// </summary>
	public DiagramRenderer.ArrowHead intFtGridAlignment { get { return ArrowHead; } set { ArrowHead = value; } }
	/// <summary>
	/// The middle step of FtPopUpSymbol, and the next property is the middle step of
	/// RbdPopUpSymbol.
	/// </summary>
	public DiagramRenderer.DashStyle2 intMaximumPopUpSymbolFTView { get { return DashStyle; } set { DashStyle = value; } }
	public DiagramRenderer.DashStyle2 intMaximumPopUpSymbolRBDView { get { return BlockSymbolStyle; } set { BlockSymbolStyle = value; } }
	/// <summary>
	/// The middle step of RbdDisplayedComponentResults, and the next property is the middle step of
	/// RbdDisplayedSystemResults.
	/// </summary>
	public DiagramRenderer.ImportanceMeasure intRBDViewDisplayedComponentResults { get { return ImportanceDisplay; } set { ImportanceDisplay = value; } }
	public DiagramRenderer.GridMode intRBDViewDisplayedSystemResults { get { return ResultDisplay; } set { ResultDisplay = value; } }
}
