/*
 * Declares the list stores of a fault tree model and builds a fresh model in which each store
 * declared here is an empty, non-null list and a long run of settings gets its starting value. The
 * constructor runs top to bottom with one branch, the empty-title check, and otherwise only fill
 * loops. Three helpers, FmeaFileTransfer.SetDefaultLabels, AnalysisHelpers.FillDefaultTexts and
 * AnalysisState.FillDecadeTable, receive the half-built object partway through. During each of
 * those calls, fields assigned further down still hold their type defaults, so moving a call or an
 * assignment changes what the helper sees. Label text is run through Translator once and stored as
 * translated strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Untyped ArrayList stores: nothing limits what goes into them, so code reading them must cast
	/// each element and fails at run time on an unexpected type. The constructor gives each one its
	/// own empty list.
	/// </summary>
	private ArrayList FailureModels;
	private ArrayList GenericParameters;
	private ArrayList Collection2;
	private ArrayList RbdBlocks;
	private ArrayList CategoryLinkRecords;
	private ArrayList Collection5;
	private ArrayList Collection6;
	private ArrayList Collection7;
	private ArrayList Collection8;
	private ArrayList Collection9;
	private ArrayList Collection10;
	private ArrayList Collection11;
	private ArrayList Collection12;
	private ArrayList Collection13;
	private ArrayList FmBlocks;
	private ArrayList FmModes;
	private ArrayList Collection16;
	private ArrayList Collection17;
	private ArrayList Collection18;
	private ArrayList Gates;
	private ArrayList Cells;
	private ArrayList Collection21;
	private ArrayList Anchors;
	private ArrayList Collection23;
	private ArrayList Bundles;
	private ArrayList BranchRecords;
	private ArrayList CcfModelGroups;
	private ArrayList CcfModels;
	private ArrayList Collection28;
	private ArrayList Blocks;
	private ArrayList Collection30;
	private ArrayList Collection31;
	private ArrayList MarkovModels;
	private ArrayList Collection33;
	private ArrayList Collection34;
	private ArrayList Collection35;
	private ArrayList Collection36;
	private ArrayList Collection37;
	private ArrayList Collection38;
	private ArrayList Collection39;
	private ArrayList AllocationBlocks;
	private ArrayList Collection41;
	private ArrayList Bridges;
	private ArrayList Collection43;
	private ArrayList Collection44;
	private ArrayList Collection45;
	private ArrayList Branches;
	private ArrayList Collection47;
	private ArrayList Collection48;
	private ArrayList Collection49;
	private ArrayList Collection50;
	private ArrayList Collection51;
	private ArrayList Collection52;
	private ArrayList Collection53;
	private ArrayList Collection54;
	private ArrayList Collection55;
	/// <summary>
	/// PublicCollection and the typed lists below are public fields, so other classes can add to
	/// them or replace them outright; the constructor only guarantees that each starts empty and
	/// non-null.
	/// </summary>
	public ArrayList PublicCollection;
	public List<int> Children;
	public List<int> ContributorIndices;
	public List<RiskAssessment> ComponentRecords;
	/// <summary>
	/// A fixed-size array rather than a list: the constructor allocates 16 slots, each at the
	/// enum's zero value, and the length does not change when items are added elsewhere.
	/// </summary>
	public RiskAssessment.ImplementationStatus[] ImplementationStatuses;
	public List<int> Counters;
	public List<IndexedValue> ItemRecords;
	private List<double> DoubleValues;
	public List<GridCell> EventRecords;
	public List<WeightedItem> ActionRecords;

	/// <summary>
	/// Builds a model for the given title; a title with no characters is replaced by the translated
	/// placeholder. Apart from the title check and the helper calls that receive this, the order of
	/// the assignments has no effect on the result.
	/// </summary>
	public FaultTreeModel(string title)
	{
		// Each store gets a new list, so two models never share a list instance after
		// construction.
		FailureModels = new ArrayList();
		GenericParameters = new ArrayList();
		Collection2 = new ArrayList();
		RbdBlocks = new ArrayList();
		CategoryLinkRecords = new ArrayList();
		Collection5 = new ArrayList();
		Collection6 = new ArrayList();
		Collection7 = new ArrayList();
		Collection8 = new ArrayList();
		Collection9 = new ArrayList();
		Collection10 = new ArrayList();
		Collection11 = new ArrayList();
		Collection12 = new ArrayList();
		Collection13 = new ArrayList();
		FmBlocks = new ArrayList();
		FmModes = new ArrayList();
		Collection16 = new ArrayList();
		Collection17 = new ArrayList();
		Collection18 = new ArrayList();
		Gates = new ArrayList();
		Cells = new ArrayList();
		Collection21 = new ArrayList();
		Anchors = new ArrayList();
		Collection23 = new ArrayList();
		Bundles = new ArrayList();
		BranchRecords = new ArrayList();
		CcfModelGroups = new ArrayList();
		CcfModels = new ArrayList();
		Collection28 = new ArrayList();
		Blocks = new ArrayList();
		Collection30 = new ArrayList();
		Collection31 = new ArrayList();
		MarkovModels = new ArrayList();
		Collection33 = new ArrayList();
		Collection34 = new ArrayList();
		Collection35 = new ArrayList();
		Collection36 = new ArrayList();
		Collection37 = new ArrayList();
		Collection38 = new ArrayList();
		Collection39 = new ArrayList();
		AllocationBlocks = new ArrayList();
		Collection41 = new ArrayList();
		Bridges = new ArrayList();
		Collection43 = new ArrayList();
		Collection44 = new ArrayList();
		Collection45 = new ArrayList();
		Branches = new ArrayList();
		Collection47 = new ArrayList();
		Collection48 = new ArrayList();
		Collection49 = new ArrayList();
		Collection50 = new ArrayList();
		Collection51 = new ArrayList();
		Collection52 = new ArrayList();
		Collection53 = new ArrayList();
		Collection54 = new ArrayList();
		Collection55 = new ArrayList();
		PublicCollection = new ArrayList();
		Children = new List<int>();
		ContributorIndices = new List<int>();
		ComponentRecords = new List<RiskAssessment>();
		// Sixteen slots, each left at the enum's zero value.
		ImplementationStatuses = new RiskAssessment.ImplementationStatus[16];
		Counters = new List<int>();
		ItemRecords = new List<IndexedValue>();
		DoubleValues = new List<double>();
		EventRecords = new List<GridCell>();
		ActionRecords = new List<WeightedItem>();
		AllocationMethod = AnalysisHelpers2.AllocationMethod.NonRestrictedEqual;
		ReliabilityMeasure = AnalysisHelpers2.ReliabilityMeasure.Reliability;
		MttfOrFailureRate = AnalysisHelpers2.MttfOrFailureRate.FailureRate;
		SyncScaleX = 0.9999;
		SyncScaleY = 1.0;
		SyncScaleZ = 1.0;
		SyncScaleW = 1.0;
		SyncSlots = 3;
		// Six name slots match the six SyncValues below; the first three get specific translated
		// names and the last three numbered placeholders.
		SyncNames = new string[6];
		SyncNames[0] = Translator.Translate("Cost");
		SyncNames[1] = Translator.Translate("Weight");
		SyncNames[2] = Translator.Translate("Volume");
		SyncNames[3] = Translator.Translate("Parameter 4");
		SyncNames[4] = Translator.Translate("Parameter 5");
		SyncNames[5] = Translator.Translate("Parameter 6");
		// All six values start at 0.0 while SyncTotal starts at 1.0.
		SyncValues = new double[6];
		SyncTotal = 1.0;
		int index;
		for (index = 0; index < SyncValues.Length; index++)
		{
			SyncValues[index] = 0.0;
		}
		SyncMaxSlots = 4;
		// Six factor names, four specific and two numbered placeholders; SyncMaxSlots, set just
		// above, is 4.
		SyncTags = new string[6];
		SyncTags[0] = Translator.Translate("Complexity");
		SyncTags[1] = Translator.Translate("Technical Level");
		SyncTags[2] = Translator.Translate("Operating Time");
		SyncTags[3] = Translator.Translate("Environment");
		SyncTags[4] = Translator.Translate("Factor 5");
		SyncTags[5] = Translator.Translate("Factor 6");
		// Of these six flags only SyncImmediate starts true.
		SyncAllowed = false;
		SyncDenied = false;
		SyncDeferred = false;
		SyncScheduled = false;
		SyncImmediate = true;
		SyncSilent = false;
		// SyncSourceName and SyncHostName start as the string "0" while SyncTargetName and
		// SyncUserName start empty, so a test for an empty name treats the two pairs differently.
		SyncSourceName = "0";
		SyncTargetName = "";
		SyncHostName = "0";
		SyncUserName = "";
		SecondaryRateUnit = AnalysisState.RateUnit.Value3;
		SyncLatency = 1.0;
		SyncHasConflicts = true;
		SyncNeedsReview = true;
		SyncApproved = true;
		SyncRejected = true;
		SyncAttempts = 10;
		SyncFailures = -1;
		SyncStalled = true;
		SyncGeneration = -1;
		ChoiceSet191 = ChartPlotter.ChoiceSet191.Option0;
		SearchScoreMin = 1.0;
		SearchPaged = true;
		SearchCached = true;
		SearchPageSize = 1;
		SearchFuzzy = true;
		// Ten Display flags start true; DisplayScaled and DisplayClipped below start false.
		DisplayAnimated = true;
		DisplayTransparent = true;
		DisplayBordered = true;
		DisplayShadowed = true;
		DisplayGlowing = true;
		DisplayPulsing = true;
		DisplayBlinking = true;
		DisplayFlipped = true;
		DisplayMirrored = true;
		DisplayRotated = true;
		DisplayScaled = false;
		DisplayClipped = false;
		// SearchFields, SearchFilters and SearchSorts are ordered lists of ten literal English
		// strings that bypass Translator, unlike most labels in this constructor, so they keep
		// this wording whatever the interface language.
		SearchFields = new string[10];
		SearchFields[0] = "No effect";
		SearchFields[1] = "Very minor";
		SearchFields[2] = "Minor";
		SearchFields[3] = "Very low";
		SearchFields[4] = "Low";
		SearchFields[5] = "Moderate";
		SearchFields[6] = "High";
		SearchFields[7] = "Very high";
		SearchFields[8] = "Hazardous - warning";
		SearchFields[9] = "Hazardous no warning";
		SearchFilters = new string[10];
		SearchFilters[0] = "Remote";
		SearchFilters[1] = "Very low";
		SearchFilters[2] = "Low";
		SearchFilters[3] = "Moderate: 1 in 2000";
		SearchFilters[4] = "Moderate: 1 in 400";
		SearchFilters[5] = "Moderate: 1 in 80";
		SearchFilters[6] = "High: 1 in 20";
		SearchFilters[7] = "High: 1 in 8";
		SearchFilters[8] = "Very high: 1 in 3";
		SearchFilters[9] = "Very high: 1 in 2";
		SearchSorts = new string[10];
		SearchSorts[0] = "Almost certain";
		SearchSorts[1] = "Very high";
		SearchSorts[2] = "High";
		SearchSorts[3] = "Moderately high";
		SearchSorts[4] = "Moderate";
		SearchSorts[5] = "Low";
		SearchSorts[6] = "Very low";
		SearchSorts[7] = "Remote";
		SearchSorts[8] = "Very remote";
		SearchSorts[9] = "Absolute uncertainty";
		// SearchWeights lines up with SearchFilters by index, and several ratios match their
		// labels: index 3 is 0.0005 = 1/2000 beside "Moderate: 1 in 2000", index 4 is 0.0025 =
		// 1/400 and index 6 is 0.05 = 1/20. Values rise from 1E-06 at index 0 to 0.5 at index 9.
		SearchWeights = new double[10];
		SearchWeights[0] = 1E-06;
		SearchWeights[1] = 1E-05;
		SearchWeights[2] = 0.0001;
		SearchWeights[3] = 0.0005;
		SearchWeights[4] = 0.0025;
		SearchWeights[5] = 0.0125;
		SearchWeights[6] = 0.05;
		SearchWeights[7] = 0.125;
		SearchWeights[8] = 0.25;
		SearchWeights[9] = 0.5;
		// SearchBoosts falls from 1.0 to 0.0 across the ten SearchSorts labels. Entries 1 to 8 are
		// SearchWeights in reverse, boosts[i] = weights[10 - i]; for example boosts[2] =
		// weights[8] = 0.25, with 1.0 and 0.0 at the two ends.
		SearchBoosts = new double[10];
		SearchBoosts[0] = 1.0;
		SearchBoosts[1] = 0.5;
		SearchBoosts[2] = 0.25;
		SearchBoosts[3] = 0.125;
		SearchBoosts[4] = 0.05;
		SearchBoosts[5] = 0.0125;
		SearchBoosts[6] = 0.0025;
		SearchBoosts[7] = 0.0005;
		SearchBoosts[8] = 0.0001;
		SearchBoosts[9] = 0.0;
		// A new string array holds nulls; this loop and the three after it turn each of the 60
		// slots in SearchTerms, PackageNames, PackagePaths and TagNames into an empty string, so
		// callers can read Length or call string methods on any slot without a null check.
		SearchTerms = new string[60];
		for (int i = 0; i < 60; i++)
		{
			SearchTerms[i] = "";
		}
		// RootBlockName starts as "0", like ModelName further down, not as an empty string.
		RootBlockName = "0";
		RootDescription = "";
		PackageNames = new string[60];
		for (int i = 0; i < 60; i++)
		{
			PackageNames[i] = "";
		}
		PackagePaths = new string[60];
		for (int i = 0; i < 60; i++)
		{
			PackagePaths[i] = "";
		}
		TagNames = new string[60];
		for (int i = 0; i < 60; i++)
		{
			TagNames[i] = "";
		}
		// SetDefaultLabels receives this right after the standard is set to MilStd1629; every
		// field assigned below this line still holds its type default during the call.
		FmeaStandard = FmeaFileTransfer.FmeaStandard.MilStd1629;
		FmeaFileTransfer.SetDefaultLabels(this);
		DisplayGrouped = true;
		DisplayStriped = true;
		DisplayDotted = true;
		DisplayDashed = true;
		DisplayOutlined = true;
		// DisplayColumns starts at 10 and DisplayRows at -1.
		DisplayColumns = 10;
		DisplayRows = -1;
		DisplayCompact = true;
		LabelPosition6 = ChartPlotter.LabelPosition.Option3;
		DisplayKeyboardNav = true;
		DisplayScreenReader = true;
		DisplayTouchTargets = true;
		DisplayAccessibleLabels = true;
		DisplayReducedMotion = true;
		DisplayHighContrast = true;
		DisplayLargeText = true;
		DisplayHover = true;
		DisplayFocusHighlight = true;
		RegistryCatalogKind = CodeRegistry.CatalogKind.Value1;
		// The array length is the number of CatalogKind values, yet indices 0 to 9 are written, so
		// CatalogKind must have at least ten values or this throws IndexOutOfRangeException. The
		// writes come out of numeric order, 8 between 0 and 1, but each index from 0 to 9 gets
		// exactly one default kind, and any slot past 9 keeps the enum's zero value.
		ComponentKinds = new CodeRegistry.ComponentKind[Enum.GetValues(typeof(CodeRegistry.CatalogKind)).Length];
		ComponentKinds[0] = CodeRegistry.ComponentKind.TelcordiaDefault;
		ComponentKinds[8] = CodeRegistry.ComponentKind.Sn29500Default;
		ComponentKinds[1] = CodeRegistry.ComponentKind.Mil217Default;
		ComponentKinds[2] = CodeRegistry.ComponentKind.NswcDefault;
		ComponentKinds[3] = CodeRegistry.ComponentKind.Rdf2000Default;
		ComponentKinds[4] = CodeRegistry.ComponentKind.Gjb299BDefault;
		ComponentKinds[6] = CodeRegistry.ComponentKind.Gjb299CDefault;
		ComponentKinds[7] = CodeRegistry.ComponentKind.Gjb299DDefault;
		ComponentKinds[5] = CodeRegistry.ComponentKind.Plus217Default;
		ComponentKinds[9] = CodeRegistry.ComponentKind.FidesDefault;
		Dispersion = 40.0;
		DurationKind = CodeRegistry.DurationKind.Value758;
		ReportZoom = 1.0;
		ModelName = "0";
		ModelDescription = "";
		RecordTypeKind = CodeRegistry.RecordTypeKind.Value4;
		Mil217PlusVersion = CodeRegistry.Mil217PlusVersion.Value1;
		// Quantiles, ReportSpacing with its 8 slots, ReportColumnWidths and ReportRowHeights stay
		// at 0.0 and ReportColumnVisible stays all false; of the arrays made here only the labels
		// and the four duration-kind arrays are filled.
		Quantiles = new double[10];
		ReportLabels = new string[10];
		ReportSpacing = new double[8];
		// Labels are numbered from 1, not 0: i = 0 gives number 1 and the text translated "User
		// defined" plus " 1", up to i = 9 giving " 10".
		for (int i = 0; i < 10; i++)
		{
			int number = i + 1;
			ReportLabels[i] = Translator.Translate("User defined") + " " + number.ToString();
		}
		ReportColumnWidths = new double[10];
		ReportRowHeights = new double[10];
		DurationKinds = new CodeRegistry.DurationKind[10];
		DurationKinds2 = new CodeRegistry.DurationKind[10];
		DurationKinds3 = new CodeRegistry.DurationKind[10];
		DurationKinds4 = new CodeRegistry.DurationKind[10];
		ReportColumnVisible = new bool[10];
		// All ten slots of each duration-kind array get the same kind, one fixed kind per array.
		for (int i = 0; i < 10; i++)
		{
			DurationKinds[i] = CodeRegistry.DurationKind.Value11;
			DurationKinds2[i] = CodeRegistry.DurationKind.Value236;
			DurationKinds3[i] = CodeRegistry.DurationKind.Value1746;
			DurationKinds4[i] = CodeRegistry.DurationKind.Value758;
		}
		SearchInValues = true;
		SearchInScripts = true;
		SyncManualResolve = true;
		SearchInImports = true;
		SearchInExports = true;
		SyncEnabled = true;
		// RateLower and RateUpper span 0.0 to 100.0, as MinCost and MaxCost do further down.
		RateLower = 0.0;
		RateUpper = 100.0;
		SyncThresholdX = 0.0;
		Stress = 100.0;
		SyncRetryCount = 11;
		SyncBatchSize = 11;
		SyncPush = true;
		SyncCompress = true;
		SyncEncrypt = true;
		SyncVerify = true;
		SyncLog = true;
		SyncNotify = true;
		SyncRetry = true;
		SyncResume = true;
		SyncPause = true;
		SyncCancel = true;
		SyncQueue = true;
		SyncDedupe = true;
		SyncPrioritize = true;
		SyncThrottle = true;
		SyncMirror = true;
		LabelPosition4 = ChartPlotter.LabelPosition.Option3;
		SyncBackup = true;
		SyncQueueLimit = 10;
		SyncIncremental = true;
		SyncChunkSize = -1;
		SyncParallel = true;
		LabelPosition5 = ChartPlotter.LabelPosition.Option3;
		PlotKind8 = ChartPlotter.PlotKind.Reliability;
		SyncSecure = true;
		SyncVerbose = true;
		MinCost = 0.0;
		MaxCost = 100.0;
		SyncPriorityLevel = -1;
		SyncStrict = true;
		// Same null-to-empty fill for the four 24-slot arrays, two per loop.
		TagValues = new string[24];
		KeywordList = new string[24];
		for (int i = 0; i < 24; i++)
		{
			TagValues[i] = "";
			KeywordList[i] = "";
		}
		PrimaryKeyword = "";
		AliasList = new string[24];
		NoteList = new string[24];
		for (int i = 0; i < 24; i++)
		{
			AliasList[i] = "";
			NoteList[i] = "";
		}
		AuthorName = "";
		VersionText = "";
		// FillDefaultTexts receives this after the 24-slot arrays are emptied but before Title,
		// Comment and every field below are assigned, so those still hold their type defaults
		// during the call.
		AnalysisHelpers.FillDefaultTexts(this);
		Title = title;
		// Only a title with no characters is replaced; any other string, even one of spaces, is
		// kept as given.
		if (Title.Length == 0)
		{
			Title = Translator.Translate("<ProjectID>");
		}
		Comment = "";
		Author = "";
		FileName = "";
		// LastError and Author2 take the product and data version values that StartupSettings
		// reports when the model is built.
		LastError = StartupSettings.GetProductVersion();
		Author2 = StartupSettings.GetDataVersion();
		FilterText = "";
		SelectedPath = "";
		OutputPath = "";
		Category = "";
		DigitPrecision = ValueConverter.DigitPrecision.Digits4;
		// Sixteen slots, all zero.
		Indices = new int[16];
		IsModified = true;
		IsLoaded = true;
		UseCustomPalette = true;
		// The model kind is Fault_Tree; the ten view kinds mix Grid, Diagram and Plot_and_Grid,
		// and the table kinds are Value51 except the eighth, ninth and tenth.
		ModuleKind = ModuleLicense.ModuleKind.Fault_Tree;
		ViewKind = ModuleLicense.ViewKind.Grid;
		ViewKind2 = ModuleLicense.ViewKind.Grid;
		ViewKind3 = ModuleLicense.ViewKind.Diagram;
		ViewKind4 = ModuleLicense.ViewKind.Diagram;
		ViewKind5 = ModuleLicense.ViewKind.Diagram;
		ViewKind6 = ModuleLicense.ViewKind.Diagram;
		ViewKind7 = ModuleLicense.ViewKind.Grid;
		ViewKind8 = ModuleLicense.ViewKind.Plot_and_Grid;
		ViewKind9 = ModuleLicense.ViewKind.Plot_and_Grid;
		ViewKind10 = ModuleLicense.ViewKind.Grid;
		TableKind = TableDefinition.TableKind.Value51;
		TableKind2 = TableDefinition.TableKind.Value51;
		TableKind3 = TableDefinition.TableKind.Value51;
		TableKind4 = TableDefinition.TableKind.Value51;
		TableKind5 = TableDefinition.TableKind.Value51;
		TableKind6 = TableDefinition.TableKind.Value51;
		TableKind7 = TableDefinition.TableKind.Value51;
		TableKind9 = TableDefinition.TableKind.Value103;
		TableKind8 = TableDefinition.TableKind.ItemColumns;
		TableKind10 = TableDefinition.TableKind.Value113;
		TemplateRevision = -1;
		ChoiceSet192 = ChartPlotter.ChoiceSet192.Option0;
		ModelType = ReliabilityModel.ModelType.Rate;
		ParameterMeasureType = ReliabilityParameter.MeasureType.FailureRate;
		LinkPreview = true;
		LinkHover = true;
		SearchAnchored = true;
		// Though named as counts, these int fields receive packed ARGB colours from Color.ToArgb,
		// so Color.FromArgb turns them back into colours. Most are light blue; VisibleCount,
		// SelectedCount and RedoCount are white, UndoCount and ChangeCount dark blue.
		ReferenceCount = Color.LightBlue.ToArgb();
		ImportCountTotal = Color.LightBlue.ToArgb();
		ExportCountTotal = Color.LightBlue.ToArgb();
		ResourceCount = Color.LightBlue.ToArgb();
		AssetCount = Color.LightBlue.ToArgb();
		ModuleCount = Color.LightBlue.ToArgb();
		ScriptCount = Color.LightBlue.ToArgb();
		PackageCount = Color.LightBlue.ToArgb();
		TagCount = Color.LightBlue.ToArgb();
		KeywordCount = Color.LightBlue.ToArgb();
		AliasCount = Color.LightBlue.ToArgb();
		NoteCount = Color.LightBlue.ToArgb();
		NodeCount = Color.LightBlue.ToArgb();
		ChildCount2 = Color.LightBlue.ToArgb();
		DepthLimit = Color.LightBlue.ToArgb();
		VisibleCount = Color.White.ToArgb();
		SelectedCount = Color.White.ToArgb();
		CheckedCount = Color.LightBlue.ToArgb();
		ModifiedCount = Color.LightBlue.ToArgb();
		ErrorCount = Color.LightBlue.ToArgb();
		WarningCount = Color.LightBlue.ToArgb();
		InfoCount = Color.LightBlue.ToArgb();
		UndoCount = Color.DarkBlue.ToArgb();
		RedoCount = Color.White.ToArgb();
		HistoryLimit = Color.LightBlue.ToArgb();
		ChangeCount = Color.DarkBlue.ToArgb();
		SyncRemoteOnly = false;
		// Thirteen groups of four fields follow, each holding a font family name, a float size, a
		// 0 and black as ARGB. The first twelve groups use Arial at 8.25; the thirteenth uses
		// Symbol at 12.
		FirstLabel = "Arial";
		FirstWeight = 8.25f;
		FirstMin = 0;
		FirstMax = Color.Black.ToArgb();
		SecondLabel = "Arial";
		SecondWeight = 8.25f;
		SecondMin = 0;
		SecondMax = Color.Black.ToArgb();
		ThirdLabel = "Arial";
		ThirdWeight = 8.25f;
		ThirdMin = 0;
		ThirdMax = Color.Black.ToArgb();
		FourthLabel = "Arial";
		FourthWeight = 8.25f;
		FourthMin = 0;
		FourthMax = Color.Black.ToArgb();
		FifthLabel = "Arial";
		FifthWeight = 8.25f;
		FifthMin = 0;
		FifthMax = Color.Black.ToArgb();
		SixthLabel = "Arial";
		SixthWeight = 8.25f;
		SixthMin = 0;
		SixthMax = Color.Black.ToArgb();
		SeventhLabel = "Arial";
		SeventhWeight = 8.25f;
		SeventhMin = 0;
		SeventhMax = Color.Black.ToArgb();
		EighthLabel = "Arial";
		EighthWeight = 8.25f;
		EighthMin = 0;
		EighthMax = Color.Black.ToArgb();
		NinthLabel = "Arial";
		NinthWeight = 8.25f;
		NinthMin = 0;
		NinthMax = Color.Black.ToArgb();
		TenthLabel = "Arial";
		TenthWeight = 8.25f;
		TenthMin = 0;
		TenthMax = Color.Black.ToArgb();
		EleventhLabel = "Arial";
		EleventhWeight = 8.25f;
		EleventhMin = 0;
		EleventhMax = Color.Black.ToArgb();
		TwelfthLabel = "Arial";
		TwelfthWeight = 8.25f;
		TwelfthMin = 0;
		TwelfthMax = Color.Black.ToArgb();
		ThirteenthLabel = "Symbol";
		ThirteenthWeight = 12f;
		ThirteenthMin = 0;
		ThirteenthMax = Color.Black.ToArgb();
		SnapToGuides = true;
		RateMode = AnalysisState.RateMode.Value0;
		RateUnit = AnalysisState.RateUnit.Value3;
		BuildOnSave = true;
		SearchHistory = true;
		Category2 = ".";
		// RootBlockIndex, BlockCount and RootGateIndex start at -1, a value no zero-based position
		// can take.
		RootBlockIndex = -1;
		BlockCount = -1;
		RootGateIndex = -1;
		CharSpacing = -1;
		ScrollStep = -1;
		Layout = new Point2D();
		Scale = 1.0;
		ShowWhitespace = true;
		ShowEndOfLine = true;
		AllowNesting = true;
		AllowHiding = true;
		ExportEncrypted = true;
		DockAutoHide = true;
		DockCollapsed = true;
		DockFloating = true;
		DockLocked = true;
		AutoIndent = true;
		DockMovable = true;
		DiagramGridMode = DiagramRenderer.GridMode.Value1;
		DiagramGridMode2 = DiagramRenderer.GridMode.Value1;
		ImportSelectedOnly = true;
		ImportCompressed = true;
		ConfirmExport = true;
		// Row, column, header, footer and width settings start at small whole numbers between 1
		// and 6.
		RowHeight = 2;
		ColumnWidth = 2;
		HeaderHeight = 1;
		FooterHeight = 1;
		MinWidth = 1;
		MaxWidth = 2;
		MaxRows = 6;
		LastChildIndex = 1;
		ColumnCount = 1;
		ImportEncrypted = true;
		// FileNodes, FlagStates and FlagSetAlternate are sized by
		// StartupManager.DefaultRetryCount, the four arrays after them by DefaultPrecision.
		// TreeNode slots start null and bool slots false, except ExportFlags, which the loop sets
		// to true in every slot.
		FileNodes = new TreeNode[StartupManager.DefaultRetryCount];
		FlagStates = new bool[StartupManager.DefaultRetryCount];
		FlagSetAlternate = new bool[StartupManager.DefaultRetryCount];
		FolderNodes = new TreeNode[StartupManager.DefaultPrecision];
		ItemFlags = new bool[StartupManager.DefaultPrecision];
		FlagSet = new bool[StartupManager.DefaultPrecision];
		ExportFlags = new bool[StartupManager.DefaultPrecision];
		for (int i = 0; i < StartupManager.DefaultPrecision; i++)
		{
			ExportFlags[i] = true;
		}
		HighlightSyntax = true;
		NodeCatalogValue = new SimulationResults();
		NodeTemplatesValue = new ResultHolder();
		GroupDepth = 4;
		LinkOffsetY = 0.0001;
		LinkOffsetX = 1E-06;
		OptionIndex = 4;
		OptionWeight = 0.0001;
		LinkAlpha = 0.01;
		LinkRotation = 0.001;
		SearchLimit = 20;
		Height = 1.0;
		LinkTimeout = 100000;
		ChildCount = 2;
		FilterRegex = true;
		LinkFollow = true;
		CutSetLimit = AnalysisState.CutSetLimit.Value2;
		CutSetLimit2 = AnalysisState.CutSetLimit.Value2;
		ShowIcons = true;
		ShowBadges = true;
		ShowOverlays = true;
		CachedCount7 = -1;
		IconHeight = -1;
		ActiveIndex = -1;
		CachedCount2 = -1;
		CachedCount4 = -1;
		ParentIndex = -1;
		CachedCount6 = -1;
		EnableLogging = true;
		// Coefficients and IconPadding both take DefaultMarginSize, so the padding value equals
		// the coefficient array's length.
		Coefficients = new double[StartupManager.DefaultMarginSize];
		IconPadding = StartupManager.DefaultMarginSize;
		// FillDecadeTable receives this once Coefficients is allocated; the Allow flags and
		// everything after them are still unset during the call.
		AnalysisState.FillDecadeTable(this);
		// Each Allow flag starts true; AutoCreateTargets is the one false flag in this run, and
		// MaxItems starts at -1.
		AllowFailureModels = true;
		AllowGenericDataGroups = true;
		AllowPrimaryEvents = true;
		AllowPrimaryEventGroups = true;
		AllowGates = true;
		AllowCcfModels = true;
		AllowCcfModelGroups = true;
		AllowMarkovModels = true;
		AllowMarkovModelGroups = true;
		AllowWeibullSets = true;
		AllowWeibullSetTypes = true;
		AllowLibraryBitmaps = true;
		AllowLibraryBitmapTypes = true;
		AllowConsequences = true;
		AutoCreateTargets = false;
		AllowRelinkAll = true;
		MaxItems = -1;
		ShowPreview = true;
		// Fourteen eight-slot label arrays follow, each a separate array, so editing one never
		// changes another. All share Remarks, Author and Reference at indices 0 to 2.
		// ReferenceNames, ReferencePaths and ImportNames have Detection at index 3, while Aliases
		// and the arrays after it have Part. ReferencePaths has System and Sub-System at 4 and 5
		// and Date last, and ModulePaths has Condition at index 6.
		ReferenceNames = new string[8];
		ReferenceNames[0] = Translator.Translate("Remarks");
		ReferenceNames[1] = Translator.Translate("Author");
		ReferenceNames[2] = Translator.Translate("Reference");
		ReferenceNames[3] = Translator.Translate("Detection");
		ReferenceNames[4] = Translator.Translate("Source");
		ReferenceNames[5] = Translator.Translate("Date");
		ReferenceNames[6] = Translator.Translate("Environment");
		ReferenceNames[7] = Translator.Translate("PM");
		ReferencePaths = new string[8];
		ReferencePaths[0] = Translator.Translate("Remarks");
		ReferencePaths[1] = Translator.Translate("Author");
		ReferencePaths[2] = Translator.Translate("Reference");
		ReferencePaths[3] = Translator.Translate("Detection");
		ReferencePaths[4] = Translator.Translate("System");
		ReferencePaths[5] = Translator.Translate("Sub-System");
		ReferencePaths[6] = Translator.Translate("Environment");
		ReferencePaths[7] = Translator.Translate("Date");
		ImportNames = new string[8];
		ImportNames[0] = Translator.Translate("Remarks");
		ImportNames[1] = Translator.Translate("Author");
		ImportNames[2] = Translator.Translate("Reference");
		ImportNames[3] = Translator.Translate("Detection");
		ImportNames[4] = Translator.Translate("Source");
		ImportNames[5] = Translator.Translate("Date");
		ImportNames[6] = Translator.Translate("Environment");
		ImportNames[7] = Translator.Translate("PM");
		Aliases = new string[8];
		Aliases[0] = Translator.Translate("Remarks");
		Aliases[1] = Translator.Translate("Author");
		Aliases[2] = Translator.Translate("Reference");
		Aliases[3] = Translator.Translate("Part");
		Aliases[4] = Translator.Translate("Source");
		Aliases[5] = Translator.Translate("Date");
		Aliases[6] = Translator.Translate("Environment");
		Aliases[7] = Translator.Translate("PM");
		ExportNames = new string[8];
		ExportNames[0] = Translator.Translate("Remarks");
		ExportNames[1] = Translator.Translate("Author");
		ExportNames[2] = Translator.Translate("Reference");
		ExportNames[3] = Translator.Translate("Part");
		ExportNames[4] = Translator.Translate("Source");
		ExportNames[5] = Translator.Translate("Date");
		ExportNames[6] = Translator.Translate("Environment");
		ExportNames[7] = Translator.Translate("PM");
		ExportPaths = new string[8];
		ExportPaths[0] = Translator.Translate("Remarks");
		ExportPaths[1] = Translator.Translate("Author");
		ExportPaths[2] = Translator.Translate("Reference");
		ExportPaths[3] = Translator.Translate("Part");
		ExportPaths[4] = Translator.Translate("Source");
		ExportPaths[5] = Translator.Translate("Date");
		ExportPaths[6] = Translator.Translate("Environment");
		ExportPaths[7] = Translator.Translate("PM");
		ResourceNames = new string[8];
		ResourceNames[0] = Translator.Translate("Remarks");
		ResourceNames[1] = Translator.Translate("Author");
		ResourceNames[2] = Translator.Translate("Reference");
		ResourceNames[3] = Translator.Translate("Part");
		ResourceNames[4] = Translator.Translate("Source");
		ResourceNames[5] = Translator.Translate("Date");
		ResourceNames[6] = Translator.Translate("Environment");
		ResourceNames[7] = Translator.Translate("PM");
		ResourcePaths = new string[8];
		ResourcePaths[0] = Translator.Translate("Remarks");
		ResourcePaths[1] = Translator.Translate("Author");
		ResourcePaths[2] = Translator.Translate("Reference");
		ResourcePaths[3] = Translator.Translate("Part");
		ResourcePaths[4] = Translator.Translate("Source");
		ResourcePaths[5] = Translator.Translate("Date");
		ResourcePaths[6] = Translator.Translate("Environment");
		ResourcePaths[7] = Translator.Translate("PM");
		AssetNames = new string[8];
		AssetNames[0] = Translator.Translate("Remarks");
		AssetNames[1] = Translator.Translate("Author");
		AssetNames[2] = Translator.Translate("Reference");
		AssetNames[3] = Translator.Translate("Part");
		AssetNames[4] = Translator.Translate("Source");
		AssetNames[5] = Translator.Translate("Date");
		AssetNames[6] = Translator.Translate("Environment");
		AssetNames[7] = Translator.Translate("PM");
		AssetPaths = new string[8];
		AssetPaths[0] = Translator.Translate("Remarks");
		AssetPaths[1] = Translator.Translate("Author");
		AssetPaths[2] = Translator.Translate("Reference");
		AssetPaths[3] = Translator.Translate("Part");
		AssetPaths[4] = Translator.Translate("Source");
		AssetPaths[5] = Translator.Translate("Date");
		AssetPaths[6] = Translator.Translate("Environment");
		AssetPaths[7] = Translator.Translate("PM");
		ScriptNames = new string[8];
		ScriptNames[0] = Translator.Translate("Remarks");
		ScriptNames[1] = Translator.Translate("Author");
		ScriptNames[2] = Translator.Translate("Reference");
		ScriptNames[3] = Translator.Translate("Part");
		ScriptNames[4] = Translator.Translate("Source");
		ScriptNames[5] = Translator.Translate("Date");
		ScriptNames[6] = Translator.Translate("Environment");
		ScriptNames[7] = Translator.Translate("PM");
		ScriptPaths = new string[8];
		ScriptPaths[0] = Translator.Translate("Remarks");
		ScriptPaths[1] = Translator.Translate("Author");
		ScriptPaths[2] = Translator.Translate("Reference");
		ScriptPaths[3] = Translator.Translate("Part");
		ScriptPaths[4] = Translator.Translate("Source");
		ScriptPaths[5] = Translator.Translate("Date");
		ScriptPaths[6] = Translator.Translate("Environment");
		ScriptPaths[7] = Translator.Translate("PM");
		ModuleNames = new string[8];
		ModuleNames[0] = Translator.Translate("Remarks");
		ModuleNames[1] = Translator.Translate("Author");
		ModuleNames[2] = Translator.Translate("Reference");
		ModuleNames[3] = Translator.Translate("Part");
		ModuleNames[4] = Translator.Translate("Source");
		ModuleNames[5] = Translator.Translate("Date");
		ModuleNames[6] = Translator.Translate("Environment");
		ModuleNames[7] = Translator.Translate("PM");
		ModulePaths = new string[8];
		ModulePaths[0] = Translator.Translate("Remarks");
		ModulePaths[1] = Translator.Translate("Author");
		ModulePaths[2] = Translator.Translate("Reference");
		ModulePaths[3] = Translator.Translate("Part");
		ModulePaths[4] = Translator.Translate("Source");
		ModulePaths[5] = Translator.Translate("Date");
		ModulePaths[6] = Translator.Translate("Condition");
		ModulePaths[7] = Translator.Translate("PM");
		SyncRateX = 4.0;
		SyncRateY = 1.0;
		SyncRateZ = 1.5;
		SyncEnabledAlt = true;
		// Categories is sized by DefaultRetryCount but only indices 0 to 2 are named, so
		// DefaultRetryCount must be at least 3 or this throws; any slots past 2 stay null.
		Categories = new string[StartupManager.DefaultRetryCount];
		Categories[0] = Translator.Translate("Safety");
		Categories[1] = Translator.Translate("Operational");
		Categories[2] = Translator.Translate("Passengers");
		// Names writes indices 0 to 9, so DefaultPrecision must be at least 10 or this throws; the
		// loop below then gives every Descriptions slot the same translated "Weight".
		Names = new string[StartupManager.DefaultPrecision];
		Names[0] = Translator.Translate("Safety");
		Names[1] = Translator.Translate("Financial");
		Names[2] = Translator.Translate("Environmental");
		Names[3] = Translator.Translate("Operational1");
		Names[4] = Translator.Translate("Operational2");
		Names[5] = Translator.Translate("Operational3");
		Names[6] = Translator.Translate("Operational4");
		Names[7] = Translator.Translate("Operational5");
		Names[8] = Translator.Translate("Operational6");
		Names[9] = Translator.Translate("Operational7");
		Descriptions = new string[StartupManager.DefaultPrecision];
		for (int i = 0; i < StartupManager.DefaultPrecision; i++)
		{
			Descriptions[i] = Translator.Translate("Weight");
		}
		// Ten translated tag names; ImportCount is set to 10, the same length as Tags, GateWeights
		// and IsFixed, which start at 0.0 and false.
		Tags = new string[10];
		Tags[0] = Translator.Translate("General");
		Tags[1] = Translator.Translate("Type");
		Tags[2] = Translator.Translate("System");
		Tags[3] = Translator.Translate("Location");
		Tags[4] = Translator.Translate("Function");
		Tags[5] = Translator.Translate("Mechanical");
		Tags[6] = Translator.Translate("Electrical");
		Tags[7] = Translator.Translate("Human");
		Tags[8] = Translator.Translate("Environment");
		Tags[9] = Translator.Translate("Operational");
		ImportCount = 10;
		GateWeights = new double[10];
		IsFixed = new bool[10];
		// Three of the bound methods start at OptimumUpperBound.
		BoundMethod = AnalysisState.BoundMethod.OptimumUpperBound;
		BoundMethod2 = AnalysisState.BoundMethod.OptimumUpperBound;
		BoundMethod5 = AnalysisState.BoundMethod.OptimumUpperBound;
		CollapseGroups = true;
		ExpandGroups = true;
		NodeLazyLoad = true;
		ShowNodeLines = true;
		// LinkRetries and OptionLimit both start at 1000.
		LinkRetries = 1000;
		OptionLimit = 1000;
		LinkInternal = true;
		IsTraceEnabled = true;
		OptionOne = true;
		// The option settings run in three similar groups: OptionEight, OptionTwentyFour and
		// OptionThirtySeven each start at 20, followed by a -1 (OptionNine, OptionTwentySix,
		// OptionThirtyEight), and each group sets a LabelPosition field to Option3.
		OptionEight = 20;
		OptionNine = -1;
		LabelPosition = ChartPlotter.LabelPosition.Option3;
		OptionThree = true;
		PlotKind3 = ChartPlotter.PlotKind.Option3;
		OptionTwelve = -1;
		OptionEleven = true;
		PlotKind4 = ChartPlotter.PlotKind.Option4;
		OptionFourteen = 0;
		OptionThirteen = true;
		OptionFifteen = true;
		OptionSixteen = true;
		OptionSeventeen = 0;
		OptionTwentyFour = 20;
		OptionTwentyFive = 0;
		OptionTwentySix = -1;
		LabelPosition2 = ChartPlotter.LabelPosition.Option3;
		OptionEighteen = true;
		OptionTwentyNine = 0;
		OptionThirty = -1;
		PlotKind6 = ChartPlotter.PlotKind.Option3;
		OptionTwentyEight = true;
		OptionThirtyOne = true;
		OptionThirtySeven = 20;
		OptionThirtyEight = -1;
		LabelPosition3 = ChartPlotter.LabelPosition.Option3;
		OptionThirtyThree = true;
		// Every Include flag starts true except IncludeModules, which starts false.
		IncludeNonPdEntries = true;
		IncludePdEntries = true;
		IncludeFmEntries = true;
		IncludeAll = true;
		SyncUpgrading = true;
		IncludeHidden = true;
		SyncLocked = true;
		IncludeModules = false;
		IncludeAllFmEntries = true;
	}
}
