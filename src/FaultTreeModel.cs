/*
 * Keeps a fault-tree model's state as a flat set of public fields with no methods: Windows Forms
 * tree nodes, boolean switches, counters, text values, arrays, and values of enum types nested in
 * other classes. Code that holds an instance reads and writes the fields directly, so nothing runs
 * when a field is assigned and no field limits or updates another. Until a field is assigned, it
 * holds its C# default: null for nodes, strings and arrays, false for flags, zero for numbers, and
 * the zero value for enums.
 */
using System.Windows.Forms;

internal partial class FaultTreeModel
{
    // Fields
    public TreeNode ItemNode;
    /// <summary>
    /// TreeNode is a class, so these fields hold references to nodes, not copies. A node stored
    /// here and also placed in a TreeView is one object, and a change to its Text or child Nodes
    /// made through either path shows through both. A node can sit in only one Nodes collection at
    /// a time. Adding a node that already has a parent throws ArgumentException, so the node must
    /// be removed from its old place first.
    /// </summary>
    public TreeNode ProjectsNode;
    public TreeNode ViewNode;
    public TreeNode ControllerNode;
    public TreeNode ServiceNode;
    public TreeNode DataNode;
    public TreeNode ConfigNode;
    public TreeNode FmModeNode;
    public TreeNode TestsNode;
    public TreeNode DocsNode;
    public TreeNode AssetsNode;
    public TreeNode ScriptsNode;
    public TreeNode ReferencesNode;
    public TreeNode BuildNode;
    public TreeNode OutputNode;
    public TreeNode PackagesNode;
    public TreeNode ModulesNode;
    public TreeNode ImportsNode;
    public TreeNode ExportsNode;
    public TreeNode HistoryNode;
    public TreeNode TempNode;
    public TreeNode ClassesNode;
    public TreeNode ResourcesNode;
    public TreeNode SettingsNode;
    public TreeNode ToolsNode;
    /// <summary>
    /// Both arrays are null until assigned, and once created they have a fixed length. Each element
    /// of new TreeNode[n] is null until a node is stored in it. Growing an array means making a new
    /// one, for example with Array.Resize, which copies the references and leaves the added slots
    /// null.
    /// </summary>
    public TreeNode[] FolderNodes;
    public TreeNode[] FileNodes;
    /// <summary>
    /// ModelNode is a separate field, but it may refer to the same TreeNode object as an element of
    /// FolderNodes or FileNodes. Only the assigning code decides that.
    /// </summary>
    public TreeNode ModelNode;
    /// <summary>
    /// These are plain fields, so setting IsModified or IsLoaded raises no event. A display built
    /// from them changes only when code reads them again.
    /// </summary>
    public bool IsModified;
    public bool IsLoaded;
    public bool IsChecked;
    public bool IsCollapsed;
    public bool IsEnabled;
    public bool IsLinked;
    public bool IsExpanded;
    /// <summary>
    /// Creating a bool array sets every element to false. For example, new bool[4] gives four false
    /// entries until code assigns them.
    /// </summary>
    public bool[] ItemFlags;
    /// <summary>
    /// In new string[n], each element is null, not empty. For example, Names[0].Length throws
    /// NullReferenceException until Names[0] is assigned.
    /// </summary>
    public string[] Names;
    public string[] Descriptions;
    public string[] Tags;
    public bool[] FlagStates;
    public string[] Categories;
    /// <summary>
    /// IsDirty and IsPending are separate from IsModified, so setting one leaves the others
    /// unchanged.
    /// </summary>
    public bool IsDirty;
    public bool IsPending;
    public bool ShowToolbar;
    public bool ShowStatusBar;
    public bool ShowLineNumbers;
    public bool WrapText;
    public bool AutoSave;
    public bool AutoRefresh;
    public bool ConfirmDelete;
    public bool ConfirmOverwrite;
    public bool AllowDragDrop;
    public bool AllowMultiSelect;
    public bool AllowRename;
    public bool AllowCollapse;
    public bool HighlightChanges;
    public bool ShowGridLines;
    public bool ShowTooltips;
    public bool UseDefaultTheme;
    /// <summary>
    /// These string fields start as null. Strings are immutable, so editing Title produces a new
    /// string that must be assigned back to the field.
    /// </summary>
    public string Title;
    public string Author;
    /// <summary>
    /// This enum is nested in ProjectFile. It is a different type from the CatalogKind nested in
    /// CodeRegistry at RegistryCatalogKind, so one cannot be assigned to the other without a cast.
    /// </summary>
    public ProjectFile.CatalogKind ProjectCatalogKind;
    public string Comment;
    public string Author2;
    public string FilterText;
    public string SelectedPath;
    public string OutputPath;
    public string Category;
    public ValueConverter.DigitPrecision DigitPrecision;
    public ValueConverter.NumberFormatMode NumberFormatMode;
    /// <summary>
    /// Indices is an int array that starts as null, and its elements are 0 once it is created. An
    /// element value of 0 is indistinguishable from a valid first position.
    /// </summary>
    public int[] Indices;
    public string FileName;
    public string LastError;
    /// <summary>
    /// ViewKind through ViewKind10 are ten separate fields, not an array, so code cannot loop over
    /// them by index and must name each one.
    /// </summary>
    public ModuleLicense.ModuleKind ModuleKind;
    public ModuleLicense.ViewKind ViewKind;
    public ModuleLicense.ViewKind ViewKind2;
    public ModuleLicense.ViewKind ViewKind3;
    public ModuleLicense.ViewKind ViewKind4;
    public ModuleLicense.ViewKind ViewKind5;
    public ModuleLicense.ViewKind ViewKind6;
    public ModuleLicense.ViewKind ViewKind7;
    public ModuleLicense.ViewKind ViewKind8;
    public ModuleLicense.ViewKind ViewKind9;
    public ModuleLicense.ViewKind ViewKind10;
    /// <summary>
    /// TableKind through TableKind10 are likewise ten separate fields of one enum type, each
    /// starting at that enum's zero value.
    /// </summary>
    public TableDefinition.TableKind TableKind;
    public TableDefinition.TableKind TableKind2;
    public TableDefinition.TableKind TableKind3;
    public TableDefinition.TableKind TableKind4;
    public TableDefinition.TableKind TableKind5;
    public TableDefinition.TableKind TableKind6;
    public TableDefinition.TableKind TableKind7;
    public TableDefinition.TableKind TableKind8;
    public TableDefinition.TableKind TableKind9;
    public TableDefinition.TableKind TableKind10;
    public bool UseCustomPalette;
    /// <summary>
    /// Both fields use the DashStyle2 type nested in DiagramRenderer, not the
    /// System.Drawing.Drawing2D DashStyle.
    /// </summary>
    public DiagramRenderer.DashStyle2 DashStyle;
    public DiagramRenderer.DashStyle2 DashStyle2;
    /// <summary>
    /// These int fields default to 0, which is also a valid first index. An unset ActiveIndex or
    /// ParentIndex therefore reads the same as one pointing at the first item.
    /// </summary>
    public int ActiveIndex;
    public int CachedCount2;
    public int CachedCount3;
    public int CachedCount4;
    public int ParentIndex;
    public int CachedCount6;
    public AnalysisState.NodeKind NodeKind;
    public AnalysisState.ReportSection ReportSection;
    public AnalysisState.CutSetLimit CutSetLimit;
    /// <summary>
    /// Each Enable flag is independent and starts false.
    /// </summary>
    public bool EnableLogging;
    public bool EnableCaching;
    public bool EnableCompression;
    public bool EnableValidation;
    public bool EnableTracing;
    /// <summary>
    /// AnalysisMeasureKind and ParameterMeasureType are enums from different classes. They cannot
    /// be compared or assigned to each other without a cast.
    /// </summary>
    public AnalysisState.NodeCategory NodeCategory;
    public AnalysisState.MeasureKind AnalysisMeasureKind;
    public ReliabilityParameter.MeasureType ParameterMeasureType;
    public bool ShowIcons;
    public bool ShowBadges;
    public bool ShowOverlays;
    public int CachedCount7;
    /// <summary>
    /// These are integer sizes, so dividing one of them truncates. For example, IconHeight 15
    /// divided by 2 gives 7, not 7.5.
    /// </summary>
    public int IconHeight;
    public int IconSpacing;
    public int IconPadding;
    /// <summary>
    /// Coefficients starts as null. Each element of a newly created double array is 0.0.
    /// </summary>
    public double[] Coefficients;
    public int MaxItems;
    public AnalysisState.SystemLevel SystemLevel;
    public AnalysisState.ReportSection ReportSection2;
    public AnalysisState.CutSetLimit CutSetLimit2;
    public bool ShowPreview;
    public bool ShowThumbnails;
    public bool ShowDetails;
    /// <summary>
    /// The four ReportOrdering fields are separate values of one enum type and share no state.
    /// </summary>
    public ReportDatabaseBuilder.ReportOrdering ReportOrdering;
    public ReportDatabaseBuilder.ReportOrdering ReportOrdering2;
    public ReportDatabaseBuilder.ReportOrdering ReportOrdering3;
    public ReportDatabaseBuilder.ReportOrdering ReportOrdering4;
    /// <summary>
    /// RootBlockIndex and RootGateIndex default to 0, like every index here. BlockCount is an
    /// independent count that the index fields do not check against.
    /// </summary>
    public int RootBlockIndex;
    public int BlockCount;
    public int RootGateIndex;
    public int CharSpacing;
    public int ScrollStep;
    public bool ShowWhitespace;
    public bool ShowEndOfLine;
    public bool HighlightSyntax;
    public bool HighlightMatches;
    public bool HighlightErrors;
    public bool HighlightWarnings;
    public bool AutoComplete;
    public bool AutoIndent;
    public bool AutoClose;
    public bool AutoFormat;
    public bool SpellCheck;
    /// <summary>
    /// DiagramGridMode and DiagramImportanceMeasure are distinct from the second pair declared
    /// later with the suffix 2. Assigning one pair leaves the other unchanged.
    /// </summary>
    public DiagramRenderer.GridMode DiagramGridMode;
    public DiagramRenderer.ImportanceMeasure DiagramImportanceMeasure;
    /// <summary>
    /// The Dock flags are independent bools, so combinations such as DockLocked and DockFloating
    /// both true can be stored. Any precedence between them belongs to the code that reads them.
    /// </summary>
    public bool DockLocked;
    public bool DockFloating;
    public bool DockVisible;
    public bool DockAutoHide;
    public bool DockPinned;
    public bool DockResizable;
    public bool DockMovable;
    public bool DockCollapsed;
    /// <summary>
    /// ArrowHead and ArrowHead2 are two separate fields of the ArrowHead type nested in
    /// DiagramRenderer.
    /// </summary>
    public DiagramRenderer.ArrowHead ArrowHead;
    public DiagramRenderer.ArrowHead ArrowHead2;
    public bool AllowSplit;
    public bool AllowTabs;
    public bool AllowStack;
    public bool AllowFloat;
    public bool AllowNesting;
    public bool AllowReorder;
    public bool AllowHiding;
    public bool AllowResizing;
    public DiagramRenderer.GridMode DiagramGridMode2;
    public DiagramRenderer.ImportanceMeasure DiagramImportanceMeasure2;
    /// <summary>
    /// The individual Export flags and the ExportFlags array are separate storage. Setting
    /// ExportFlags[0] does not change ExportHeaders or any other named flag.
    /// </summary>
    public bool ExportHeaders;
    public bool ExportFooters;
    public bool ExportImages;
    public bool ExportComments;
    public bool ExportHidden;
    public bool ExportSelectedOnly;
    public bool ExportCompressed;
    public bool ExportEncrypted;
    public bool ExportMetadata;
    public string Category2;
    public bool ConfirmExport;
    public bool OpenAfterExport;
    public bool[] ExportFlags;
    /// <summary>
    /// MergeOnImport, ReplaceOnImport and SkipOnImport can all be true at once because nothing here
    /// links them. Whatever code reads them decides which one takes effect.
    /// </summary>
    public bool ImportHeaders;
    public bool ImportFooters;
    public bool ImportImages;
    public bool ImportComments;
    public bool ImportHidden;
    public bool ImportSelectedOnly;
    public bool ImportCompressed;
    public bool ImportEncrypted;
    public bool ImportMetadata;
    public bool MergeOnImport;
    public bool ReplaceOnImport;
    public bool SkipOnImport;
    public bool ValidateOnImport;
    /// <summary>
    /// ImportCount and the later ImportCountTotal are two unrelated ints. Updating one leaves the
    /// other as it was.
    /// </summary>
    public int ImportCount;
    public bool ResolveConflicts;
    /// <summary>
    /// GateWeights and IsFixed are separate arrays, each with its own length, so an index valid in
    /// one may be out of range in the other.
    /// </summary>
    public double[] GateWeights;
    public bool[] IsFixed;
    public bool SnapToGrid;
    public bool SnapToGuides;
    /// <summary>
    /// ChildCount and the later ChildCount2 are separate fields, and LastChildIndex is not derived
    /// from either.
    /// </summary>
    public int ChildCount;
    public AnalysisState.RateUnit RateUnit;
    public AnalysisState.RateMode RateMode;
    /// <summary>
    /// Scale defaults to 0.0. Double division by zero does not throw: 5.0 / Scale gives positive
    /// infinity and 0.0 / Scale gives NaN, and either one carries silently into later arithmetic.
    /// </summary>
    public double Scale;
    public Point2D Layout;
    public int LastChildIndex;
    public int ColumnCount;
    public int RowHeight;
    public int ColumnWidth;
    public int HeaderHeight;
    public int FooterHeight;
    public int MinWidth;
    public int MaxWidth;
    public int MaxRows;
    public bool ShowRowNumbers;
    public bool ShowColumnHeaders;
    public bool ShowRowHeaders;
    public bool ShowGroupHeaders;
    public int GroupDepth;
    public bool CollapseGroups;
    public bool ExpandGroups;
    /// <summary>
    /// SelectedIndex and FocusedIndex both start at 0 and are not kept equal.
    /// </summary>
    public int SelectedIndex;
    public int FocusedIndex;
    public AnalysisState.AverageType AverageType;
    public bool FilterEnabled;
    public bool FilterCaseSensitive;
    public bool FilterWholeWord;
    public bool FilterInverted;
    public bool FilterRegex;
    public bool FilterIncludeHidden;
    public bool FilterRecursive;
    public AnalysisState.ExpansionLevel ExpansionLevel;
    public AnalysisState.ApproximationMethod2 ApproximationMethod;
    public AnalysisState.ApproximationMode ApproximationMode;
    /// <summary>
    /// SearchLimit is an int that starts at 0, while the search flags next to it start false.
    /// </summary>
    public bool SearchWrap;
    public int SearchLimit;
    public bool SearchHighlight;
    public bool SearchIncremental;
    public bool SearchHistory;
    public bool SearchSuggest;
    public bool SearchAnchored;
    /// <summary>
    /// BoundMethod and the later BoundMethod2 to BoundMethod6 are six separate fields of the same
    /// enum.
    /// </summary>
    public AnalysisState.BoundMethod BoundMethod;
    public AnalysisState.ConfidenceLevel ConfidenceLevel;
    public bool ShowNodeIcons;
    public bool ShowNodeLines;
    public bool ShowNodeCounts;
    public AnalysisState.BoundMethod BoundMethod2;
    public bool NodeExpandOnClick;
    public bool NodeSelectOnClick;
    public bool NodeEditOnDoubleClick;
    public bool NodeDragEnabled;
    public bool NodeDropEnabled;
    public bool NodeCheckable;
    public bool NodeSortable;
    public bool NodeLazyLoad;
    public bool NodeVirtualized;
    public AnalysisState.RepairMode RepairMode;
    public AnalysisState.UncertaintyLevel UncertaintyLevel;
    public AnalysisState.SidedMode SidedMode;
    /// <summary>
    /// ReferenceResolved and ReferenceBroken are independent, so both can be true or both false at
    /// the same time.
    /// </summary>
    public bool ReferenceResolved;
    public bool ReferenceBroken;
    public AnalysisState.AggregationMethod AggregationMethod;
    public bool LinkFollow;
    public bool LinkOpenNew;
    public bool LinkPreview;
    public bool LinkUnderline;
    public bool LinkHover;
    public bool LinkVisited;
    public bool IsTraceEnabled;
    public bool LinkInternal;
    public bool LinkSecure;
    public int LinkTimeout;
    public int LinkRetries;
    /// <summary>
    /// These are doubles, so exact equality tests can fail on values that look equal. For example,
    /// 0.1 + 0.2 == 0.3 is false.
    /// </summary>
    public double Height;
    public double LinkOffsetX;
    public double LinkOffsetY;
    public double LinkScale;
    public double LinkRotation;
    public double LinkAlpha;
    public bool BuildOnSave;
    public bool BuildOnChange;
    public bool BuildParallel;
    public bool BuildIncremental;
    public AnalysisState.BoundMethod BoundMethod3;
    public AnalysisState.BoundMethod BoundMethod4;
    public bool RunAfterBuild;
    public bool CleanBeforeBuild;
    public bool WarnAsError;
    public bool VerboseBuild;
    /// <summary>
    /// BuildPriority is a plain int with no range applied by the field, so negative values can be
    /// stored.
    /// </summary>
    public int BuildPriority;
    public bool DebugSymbols;
    public bool OptimizeBuild;
    public bool SignAssembly;
    public bool EmbedResources;
    /// <summary>
    /// Each name array and its matching path array are separate objects whose lengths can differ.
    /// Code pairing them by index must check both lengths. For example, with 3 ReferenceNames and 2
    /// ReferencePaths, index 2 throws IndexOutOfRangeException on ReferencePaths.
    /// </summary>
    public string[] ReferenceNames;
    public string[] ReferencePaths;
    public string[] ImportNames;
    public string[] Aliases;
    public string[] ExportNames;
    public string[] ExportPaths;
    public string[] ResourceNames;
    public string[] ResourcePaths;
    public string[] AssetNames;
    public string[] AssetPaths;
    public string[] ScriptNames;
    public string[] ScriptPaths;
    public string[] ModuleNames;
    public string[] ModulePaths;
    public string[] PackageNames;
    public string[] PackagePaths;
    public string[] TagNames;
    public string[] TagValues;
    /// <summary>
    /// PrimaryKeyword is a single string held apart from KeywordList. Changing the list does not
    /// change it.
    /// </summary>
    public string[] KeywordList;
    public string PrimaryKeyword;
    public string[] AliasList;
    public string[] NoteList;
    public string AuthorName;
    public string VersionText;
    /// <summary>
    /// These counts are separate ints, not array lengths. ReferenceCount keeps its value when
    /// ReferenceNames is replaced, so the two can disagree unless the writing code updates both.
    /// </summary>
    public int ReferenceCount;
    public int ImportCountTotal;
    public int ExportCountTotal;
    public int ResourceCount;
    public int AssetCount;
    public int ScriptCount;
    public int ModuleCount;
    public int PackageCount;
    public int TagCount;
    public int KeywordCount;
    public int AliasCount;
    public int NoteCount;
    public int NodeCount;
    public int ChildCount2;
    public int DepthLimit;
    public int VisibleCount;
    public int SelectedCount;
    public int CheckedCount;
    public int ModifiedCount;
    public int ErrorCount;
    public int WarningCount;
    public int InfoCount;
    public int UndoCount;
    public int RedoCount;
    public int HistoryLimit;
    /// <summary>
    /// An int counter incremented past int.MaxValue wraps in C#'s default unchecked context. For
    /// example, 2147483647 + 1 becomes -2147483648.
    /// </summary>
    public int ChangeCount;
    /// <summary>
    /// Thirteen groups follow, each with a label, a float weight, and an int minimum and maximum. A
    /// float keeps about seven significant digits, and a double must be cast to assign it:
    /// (float)0.1 read back as a double is 0.100000001490116. The Min and Max fields are not
    /// ordered, so a Min above its Max can be stored.
    /// </summary>
    public string FirstLabel;
    public float FirstWeight;
    public int FirstMin;
    public int FirstMax;
    public string SecondLabel;
    public float SecondWeight;
    public int SecondMin;
    public int SecondMax;
    public string ThirdLabel;
    public float ThirdWeight;
    public int ThirdMin;
    public int ThirdMax;
    public string FourthLabel;
    public float FourthWeight;
    public int FourthMin;
    public int FourthMax;
    public string FifthLabel;
    public float FifthWeight;
    public int FifthMin;
    public int FifthMax;
    public string SixthLabel;
    public float SixthWeight;
    public int SixthMin;
    public int SixthMax;
    public string SeventhLabel;
    public float SeventhWeight;
    public int SeventhMin;
    public int SeventhMax;
    public string EighthLabel;
    public float EighthWeight;
    public int EighthMin;
    public int EighthMax;
    public string NinthLabel;
    public float NinthWeight;
    public int NinthMin;
    public int NinthMax;
    public string TenthLabel;
    public float TenthWeight;
    public int TenthMin;
    public int TenthMax;
    public string EleventhLabel;
    public float EleventhWeight;
    public int EleventhMin;
    public int EleventhMax;
    public string TwelfthLabel;
    public float TwelfthWeight;
    public int TwelfthMin;
    public int TwelfthMax;
    public string ThirteenthLabel;
    public float ThirteenthWeight;
    public int ThirteenthMin;
    public int ThirteenthMax;
    /// <summary>
    /// ParameterMeasureType2 has the same type as ParameterMeasureType but is a separate field.
    /// </summary>
    public ReliabilityModel.ModelType ModelType;
    public ReliabilityParameter.MeasureType ParameterMeasureType2;
    public bool ShowSplash;
    public bool IsIndexed;
    public ChartPlotter.MeasureKind ChartMeasureKind;
    public ChartPlotter.PlotKind PlotKind;
    public bool FeatureEnabled;
    /// <summary>
    /// The field names do not match the declared types. NodeCatalogValue holds a SimulationResults
    /// and NodeTemplatesValue holds a ResultHolder, and each is used through its declared type.
    /// </summary>
    public SimulationResults NodeCatalogValue;
    public ResultHolder NodeTemplatesValue;
    /// <summary>
    /// Each Allow flag is independent and starts false until assigned.
    /// </summary>
    public bool AllowFailureModels;
    public bool AllowGenericDataGroups;
    public bool AllowPrimaryEvents;
    public bool AllowPrimaryEventGroups;
    public bool AllowGates;
    public bool AllowCcfModels;
    public bool AllowCcfModelGroups;
    public bool AllowMarkovModels;
    public bool AllowMarkovModelGroups;
    public bool AllowWeibullSets;
    public bool AllowWeibullSetTypes;
    public bool AllowLibraryBitmaps;
    public bool AllowLibraryBitmapTypes;
    public bool AllowConsequences;
    public bool AutoCreateTargets;
    public bool AllowRelinkAll;
    /// <summary>
    /// TemplateRevision is an int that starts at 0.
    /// </summary>
    public int TemplateRevision;
    public ChartPlotter.ChoiceSet192 ChoiceSet192;
    /// <summary>
    /// FlagOne through FlagSeventeen are seventeen separate bools. They are not backed by FlagSet
    /// or FlagSetAlternate, so writing to an array element leaves the named flags unchanged.
    /// </summary>
    public bool FlagOne;
    public bool FlagTwo;
    public bool FlagThree;
    public bool FlagFour;
    public bool FlagFive;
    public bool FlagSix;
    public bool FlagSeven;
    public bool FlagEight;
    public bool FlagNine;
    public bool FlagTen;
    public bool FlagEleven;
    public bool FlagTwelve;
    public bool FlagThirteen;
    public bool FlagFourteen;
    public bool FlagFifteen;
    public bool FlagSixteen;
    public bool FlagSeventeen;
    public bool[] FlagSet;
    public bool[] FlagSetAlternate;
    /// <summary>
    /// The Option fields in this run are mostly bools. OptionLimit, OptionCount and OptionIndex are
    /// ints, OptionWeight is a double, and BoundMethod5 and BoundMethod6 sit between them.
    /// </summary>
    public bool OptionAlpha;
    public bool OptionBeta;
    public bool OptionGamma;
    public bool OptionDelta;
    public bool OptionEpsilon;
    public bool OptionZeta;
    public bool OptionEta;
    public bool OptionTheta;
    public bool OptionIota;
    public AnalysisState.BoundMethod BoundMethod5;
    public bool OptionKappa;
    public int OptionLimit;
    public bool OptionLambda;
    public AnalysisState.BoundMethod BoundMethod6;
    public bool OptionMu;
    public int OptionCount;
    public bool OptionNu;
    public bool OptionXi;
    public bool OptionOmicron;
    public bool OptionPi;
    public bool OptionRho;
    public int OptionIndex;
    public double OptionWeight;
    public ChartPlotter.ChoiceSet184 ChoiceSet184;
    public ChartPlotter.ChoiceSet185 ChoiceSet185;
    public ChartPlotter.BlockPlotType BlockPlotType;
    public ChartPlotter.MeasureType ChartMeasureType;
    public ChartPlotter.PlotKind PlotKind2;
    /// <summary>
    /// This numbered Option run mixes types. OptionEight, OptionNine, OptionTwelve, OptionFourteen,
    /// OptionSeventeen, OptionTwentyFour to OptionTwentySix, OptionTwentyNine, OptionThirty,
    /// OptionThirtySeven and OptionThirtyEight are ints, and the rest are bools.
    /// </summary>
    public bool OptionOne;
    public bool OptionTwo;
    public ChartPlotter.ImportanceMeasure ImportanceMeasure;
    public bool OptionThree;
    public bool OptionFour;
    public bool OptionFive;
    public bool OptionSix;
    public bool OptionSeven;
    public int OptionEight;
    public int OptionNine;
    public bool OptionTen;
    public ChartPlotter.LabelPosition LabelPosition;
    public ChartPlotter.ZendelorMeasureType ZendelorMeasureType;
    public ChartPlotter.PlotKind PlotKind3;
    public bool OptionEleven;
    public int OptionTwelve;
    public ChartPlotter.ChoiceSet190 ChoiceSet190;
    public ChartPlotter.PlotKind PlotKind4;
    public bool OptionThirteen;
    public int OptionFourteen;
    public ChartPlotter.PlotKind PlotKind5;
    public bool OptionFifteen;
    public bool OptionSixteen;
    public int OptionSeventeen;
    public ChartPlotter.ImportanceMeasure ImportanceMeasure2;
    public bool OptionEighteen;
    public bool OptionNineteen;
    public bool OptionTwenty;
    public bool OptionTwentyOne;
    public bool OptionTwentyTwo;
    public bool OptionTwentyThree;
    public int OptionTwentyFour;
    public int OptionTwentyFive;
    public int OptionTwentySix;
    public bool OptionTwentySeven;
    public ChartPlotter.LabelPosition LabelPosition2;
    public ChartPlotter.PlotKind PlotKind6;
    public bool OptionTwentyEight;
    public int OptionTwentyNine;
    public int OptionThirty;
    public ChartPlotter.MeasureType ChartMeasureType2;
    public ChartPlotter.PlotKind PlotKind7;
    public bool OptionThirtyOne;
    public bool OptionThirtyTwo;
    public ChartPlotter.ImportanceMeasure ImportanceMeasure3;
    public bool OptionThirtyThree;
    public bool OptionThirtyFour;
    public bool OptionThirtyFive;
    public bool OptionThirtySix;
    public int OptionThirtySeven;
    public int OptionThirtyEight;
    public bool OptionThirtyNine;
    public ChartPlotter.LabelPosition LabelPosition3;
    /// <summary>
    /// RegistryCatalogKind uses the CatalogKind nested in CodeRegistry, a different type from
    /// ProjectCatalogKind's.
    /// </summary>
    public CodeRegistry.CatalogKind RegistryCatalogKind;
    public CodeRegistry.ComponentKind[] ComponentKinds;
    public double ReportMarginTop;
    public string ModelName;
    public string ModelDescription;
    /// <summary>
    /// Doubles accept any value, including NaN and the infinities. The Probability field itself
    /// does not limit values to between 0 and 1.
    /// </summary>
    public double Mode;
    public double Dispersion;
    public double Probability;
    public double Frequency;
    public double ReportLineHeight;
    public double ReportColumnGap;
    public double ReportRowGap;
    public double ReportPageWidth;
    public double ReportPageHeight;
    public bool ReportShowHeader;
    public bool ReportShowFooter;
    public bool ReportShowPageNumbers;
    public int ReportPageCount;
    /// <summary>
    /// DurationKind holds one value, while DurationKinds to DurationKinds4 are four separate arrays
    /// of the same enum, each starting as null.
    /// </summary>
    public CodeRegistry.DurationKind DurationKind;
    public bool[] ReportColumnVisible;
    public CodeRegistry.DurationKind[] DurationKinds;
    public CodeRegistry.DurationKind[] DurationKinds2;
    public CodeRegistry.DurationKind[] DurationKinds3;
    public CodeRegistry.DurationKind[] DurationKinds4;
    /// <summary>
    /// ReportColumnWidths and ReportColumnVisible are separate arrays, so their lengths can differ.
    /// </summary>
    public double[] ReportColumnWidths;
    public double[] ReportRowHeights;
    public double ReportZoom;
    public CodeRegistry.RecordTypeKind RecordTypeKind;
    public CodeRegistry.Mil217PlusVersion Mil217PlusVersion;
    public bool ReportLandscape;
    public bool ReportColor;
    /// <summary>
    /// Quantiles starts as null. Its element order is whatever the assigning code stores, since the
    /// field does not sort it.
    /// </summary>
    public double[] Quantiles;
    public string[] ReportLabels;
    public double[] ReportSpacing;
    /// <summary>
    /// The SearchIn flags are independent bools, each starting false.
    /// </summary>
    public bool SearchCaseSensitive;
    public bool SearchWholeWord;
    public bool SearchRegex;
    public bool SearchInFiles;
    public bool SearchInFolders;
    public bool SearchInComments;
    public bool SearchInStrings;
    public bool SearchInNames;
    public bool SearchInValues;
    public bool SearchInTags;
    public bool SearchInNotes;
    public bool SearchInHistory;
    public bool SearchInReferences;
    public bool SearchInResources;
    public bool SearchInAssets;
    public bool SearchInScripts;
    public bool SearchInModules;
    public bool SearchInPackages;
    public bool SearchInImports;
    public bool SearchInExports;
    public bool SearchInSettings;
    public AnalysisState.RateUnit RateUnit2;
    public AnalysisState.RateMode RateMode2;
    public bool SyncEnabled;
    public bool SyncOnStartup;
    /// <summary>
    /// RateLower and RateUpper are independent doubles, so a lower value above the upper one can be
    /// stored.
    /// </summary>
    public double RateLower;
    public double RateUpper;
    public double SyncThresholdX;
    public double Stress;
    public int SyncRetryCount;
    public int SyncBatchSize;
    public ChartPlotter.AxisKind AxisKind;
    public ChartPlotter.PlotKind PlotKind8;
    public bool SyncPush;
    public bool SyncPull;
    public bool SyncMerge;
    public bool SyncOverwrite;
    public bool SyncDelete;
    public ChartPlotter.LabelPosition LabelPosition4;
    public ChartPlotter.ChoiceSet197 ChoiceSet197;
    public bool SyncCompress;
    public bool SyncEncrypt;
    public bool SyncVerify;
    public bool SyncLog;
    public bool SyncNotify;
    public bool SyncRetry;
    public bool SyncResume;
    public bool SyncPause;
    public bool SyncCancel;
    public bool SyncQueue;
    public bool SyncDedupe;
    public bool SyncPrioritize;
    public bool SyncThrottle;
    public bool SyncMirror;
    public bool SyncBackup;
    public bool SyncArchive;
    public bool SyncRestore;
    public bool SyncSnapshot;
    public bool SyncRollback;
    public ChartPlotter.LabelPosition LabelPosition5;
    public int SyncQueueLimit;
    public ChartPlotter.ChoiceSet195 ChoiceSet195;
    public bool SyncIncremental;
    public int SyncChunkSize;
    public bool SyncParallel;
    public ChartPlotter.ChoiceSet194 ChoiceSet194;
    public bool SyncSecure;
    public bool SyncVerbose;
    /// <summary>
    /// MinCost and MaxCost likewise carry no ordering between them.
    /// </summary>
    public double MinCost;
    public double MaxCost;
    public bool SyncStrict;
    public int SyncPriorityLevel;
    public bool SyncAutoResolve;
    public bool SyncManualResolve;
    public double SyncRateX;
    public double SyncRateY;
    public double SyncRateZ;
    public bool SyncEnabledAlt;
    public FmeaFileTransfer.FmeaStandard FmeaStandard;
    public AnalysisState.RateUnit RateUnit3;
    public bool SearchFuzzy;
    public bool SearchStemming;
    public bool SearchSynonyms;
    public bool SearchPhonetic;
    public bool SearchRanked;
    public bool SearchPaged;
    public bool SearchCached;
    public bool SearchStreamed;
    public bool SearchAsync;
    /// <summary>
    /// SearchPageSize defaults to 0, so code that divides a result count by it as an int throws
    /// DivideByZeroException until it is set.
    /// </summary>
    public int SearchPageSize;
    public double SearchScoreMin;
    public double SearchScoreMax;
    public string RootBlockName;
    public string RootDescription;
    /// <summary>
    /// The search arrays are independent. SearchWeights[i] matches SearchTerms[i] only if the
    /// assigning code keeps them aligned.
    /// </summary>
    public string[] SearchTerms;
    public double[] SearchWeights;
    public double[] SearchBoosts;
    public string[] SearchFields;
    public string[] SearchFilters;
    public string[] SearchSorts;
    public bool SearchExact;
    public double DisplayScaleX;
    public double DisplayScaleY;
    public double DisplayOffsetX;
    public double DisplayOffsetY;
    public double DisplayPaddingX;
    public double DisplayPaddingY;
    public double DisplayMarginX;
    public double DisplayMarginY;
    public double DisplayWidth;
    public double DisplayHeight;
    public double DisplayDepth;
    public double DisplayTilt;
    public double DisplayPan;
    public double DisplayZoom;
    public double DisplayRotationX;
    public double DisplayRotationY;
    public double DisplayRotationZ;
    public double DisplayTranslateX;
    public double DisplayTranslateY;
    public double DisplayTranslateZ;
    public double DisplayAnchorX;
    public double DisplayAnchorY;
    public double DisplayAnchorZ;
    public double DisplayFontSize;
    public double DisplayLineWidth;
    public double DisplayLineHeight;
    public double DisplayCornerRadius;
    public double DisplayShadowOffset;
    /// <summary>
    /// DisplayLayer and DisplayOrder are ints, while the surrounding display measures are doubles.
    /// </summary>
    public int DisplayLayer;
    public int DisplayOrder;
    /// <summary>
    /// DisplayFrameCount is an int and DisplayFrameRate is a double. Dividing the count by a zero
    /// rate gives infinity, not an exception.
    /// </summary>
    public double DisplayFadeTime;
    public int DisplayFrameCount;
    public double DisplayFrameRate;
    public bool DisplayAnimated;
    public bool DisplayTransparent;
    public bool DisplayBordered;
    public bool DisplayShadowed;
    public bool DisplayGlowing;
    public bool DisplayPulsing;
    public bool DisplayBlinking;
    public bool DisplayFlipped;
    public bool DisplayMirrored;
    public bool DisplayRotated;
    public bool DisplayScaled;
    public bool DisplayClipped;
    public bool DisplayCentered;
    public ChartPlotter.ChartType ChartType;
    public bool DisplayGrouped;
    public bool DisplayStriped;
    public bool DisplayHatched;
    public bool DisplayDotted;
    public bool DisplayDashed;
    public bool DisplayOutlined;
    public bool DisplayFilled;
    public bool DisplayInverted;
    public ChartPlotter.LabelPosition LabelPosition6;
    public int DisplayColumns;
    public int DisplayRows;
    public bool DisplayCompact;
    public ChartPlotter.BlockGrouping BlockGrouping;
    public bool DisplayFocusRing;
    public bool DisplayAccessibleLabels;
    public bool DisplayHighContrast;
    public bool DisplayLargeText;
    public bool DisplayReducedMotion;
    public bool DisplayScreenReader;
    public bool DisplayKeyboardNav;
    public bool DisplayTouchTargets;
    public bool DisplayHover;
    public bool DisplayFocusHighlight;
    /// <summary>
    /// These three enums are nested in AnalysisHelpers2, and RateUnit4 between them comes from
    /// AnalysisState.
    /// </summary>
    public AnalysisHelpers2.AllocationMethod AllocationMethod;
    public AnalysisState.RateUnit RateUnit4;
    public AnalysisHelpers2.ReliabilityMeasure ReliabilityMeasure;
    public AnalysisHelpers2.MttfOrFailureRate MttfOrFailureRate;
    public double SyncScaleX;
    public double SyncScaleY;
    public double SyncScaleZ;
    public double SyncScaleW;
    /// <summary>
    /// SyncSlots and SyncMaxSlots are plain ints, and SyncTotal is a separate double. Storing
    /// values in SyncValues does not update SyncTotal.
    /// </summary>
    public int SyncSlots;
    public string[] SyncNames;
    public double[] SyncValues;
    public double SyncTotal;
    public int SyncMaxSlots;
    public string[] SyncTags;
    /// <summary>
    /// SyncAllowed and SyncDenied are independent bools, so both can be true at once.
    /// </summary>
    public bool SyncAllowed;
    public bool SyncDenied;
    public bool SyncDeferred;
    public bool SyncScheduled;
    public bool SyncImmediate;
    public bool SyncSilent;
    public string SyncSourceName;
    public string SyncTargetName;
    /// <summary>
    /// SyncGeneration is an int and wraps past int.MaxValue under default unchecked arithmetic.
    /// </summary>
    public int SyncGeneration;
    public ChartPlotter.ChoiceSet191 ChoiceSet191;
    public bool SyncHeadless;
    /// <summary>
    /// The Include and Rebuild flags are separate bools. IncludeAll being true leaves
    /// IncludeHidden, IncludeModules and the others unchanged.
    /// </summary>
    public bool AllowExport;
    public bool DeferValidation;
    public bool IncludeNonPdEntries;
    public bool IncludePdEntries;
    public bool RebuildFailureModelIndex;
    public bool IncludeFmEntries;
    public bool IncludeAllocationEntries;
    public bool RebuildAllocationIndex;
    public bool IncludeAll;
    public bool SyncUpgrading;
    public bool IncludeHidden;
    public bool SyncLocked;
    public bool IncludeModules;
    public bool IncludeAllFmEntries;
    public bool RebuildFmAllocationIndex;
    public string SyncHostName;
    public string SyncUserName;
    /// <summary>
    /// SyncRemoteOnly and SyncLocalOnly, like SyncOffline and SyncOnline, are independent, so
    /// contradictory pairs can both be stored as true.
    /// </summary>
    public bool SyncRemoteOnly;
    public bool SyncLocalOnly;
    public bool SyncOffline;
    public bool SyncOnline;
    public bool SyncMetered;
    public AnalysisState.RateUnit RateUnit5;
    public double SyncLatency;
    public ChartPlotter.ChoiceSet182 ChoiceSet182;
    public bool SyncHasConflicts;
    public bool SyncNeedsReview;
    public bool SyncReviewed;
    public bool SyncApproved;
    public bool SyncRejected;
    /// <summary>
    /// SyncAttempts and SyncFailures are separate counters. SyncFailures is not limited to at most
    /// SyncAttempts.
    /// </summary>
    public int SyncAttempts;
    public int SyncFailures;
    public bool SyncStalled;
    public ChartPlotter.ChoiceSet183 ChoiceSet183;
    public bool SyncFinished;
    /// <summary>
    /// Project holds a value of the Project type nested in ProjectLibraryServer within
    /// ProjectLibraryClient.
    /// </summary>
    public ProjectLibraryClient.ProjectLibraryServer.Project Project;
}
