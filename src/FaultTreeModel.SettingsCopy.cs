internal partial class FaultTreeModel
{
	/// <summary>
	/// Overwrites this model's settings with those of source, in one pass that runs top to bottom.
	/// Single properties are assigned directly. Arrays are filled slot by slot into the arrays this
	/// instance already holds, so other holders of those arrays see the new values. Two nested
	/// objects copy themselves through their own CopyFrom. Two lists are emptied and refilled with
	/// newly built entries. Nothing is rolled back on failure: if a later step throws, every
	/// assignment made before it stays in place. A null source throws on the first read of source,
	/// before this instance is changed.
	/// </summary>
	public void CopyFrom(FaultTreeModel source)
	{
		// Each plain assignment follows ordinary C# rules: a value-type property gets its own copy
		// of the value, while a reference-type property ends up pointing at the same object as the
		// source's property. This holds for every single-property line below.
		Title = source.Title;
		FileName = source.FileName;
		// LastError is taken over from the source like any other field. After the copy, this
		// instance reports whatever error text or state the source last held, not its own.
		LastError = source.LastError;
		Author = source.Author;
		Comment = source.Comment;
		Author2 = source.Author2;
		FilterText = source.FilterText;
		SelectedPath = source.SelectedPath;
		OutputPath = source.OutputPath;
		Category = source.Category;
		DocumentMode = source.DocumentMode;
		DocumentKind = source.DocumentKind;
		ViewStyle = source.ViewStyle;
		UseCustomPalette = source.UseCustomPalette;
		// The ten column styles, and the ten column kinds after them, are separate numbered
		// properties rather than an array. A column added to the model needs its own line here, or
		// it keeps its old value after a copy.
		FirstColumnStyle = source.FirstColumnStyle;
		SecondColumnStyle = source.SecondColumnStyle;
		ThirdColumnStyle = source.ThirdColumnStyle;
		FourthColumnStyle = source.FourthColumnStyle;
		FifthColumnStyle = source.FifthColumnStyle;
		SixthColumnStyle = source.SixthColumnStyle;
		SeventhColumnStyle = source.SeventhColumnStyle;
		EighthColumnStyle = source.EighthColumnStyle;
		NinthColumnStyle = source.NinthColumnStyle;
		TenthColumnStyle = source.TenthColumnStyle;
		FirstColumnKind = source.FirstColumnKind;
		SecondColumnKind = source.SecondColumnKind;
		ThirdColumnKind = source.ThirdColumnKind;
		FourthColumnKind = source.FourthColumnKind;
		FifthColumnKind = source.FifthColumnKind;
		SixthColumnKind = source.SixthColumnKind;
		SeventhColumnKind = source.SeventhColumnKind;
		EighthColumnKind = source.EighthColumnKind;
		NinthColumnKind = source.NinthColumnKind;
		TenthColumnKind = source.TenthColumnKind;
		// This uses a fixed count of 16 slots. Both this instance's Indices and the source's must
		// hold at least 16 elements, or the loop throws IndexOutOfRangeException partway through.
		// If either array is longer, slots 16 and up are left as they were. For example, with
		// 20-slot arrays, slots 0 to 15 are copied and slots 16 to 19 keep this instance's values.
		for (int i = 0; i < 16; i++)
		{
			Indices[i] = source.Indices[i];
		}
		// One loop of eight passes fills fourteen parallel arrays: reference, import, alias,
		// export, resource, asset, script and module names and paths. Each of those arrays, in
		// both models, needs at least eight slots. Only the first eight entries of each are taken.
		for (int j = 0; j < 8; j++)
		{
			ReferenceNames[j] = source.ReferenceNames[j];
			ReferencePaths[j] = source.ReferencePaths[j];
			ImportNames[j] = source.ImportNames[j];
			Aliases[j] = source.Aliases[j];
			ExportNames[j] = source.ExportNames[j];
			ExportPaths[j] = source.ExportPaths[j];
			ResourceNames[j] = source.ResourceNames[j];
			ResourcePaths[j] = source.ResourcePaths[j];
			AssetNames[j] = source.AssetNames[j];
			AssetPaths[j] = source.AssetPaths[j];
			ScriptNames[j] = source.ScriptNames[j];
			ModulePaths[j] = source.ModulePaths[j];
			ScriptPaths[j] = source.ScriptPaths[j];
			ModuleNames[j] = source.ModuleNames[j];
		}
		// Package names, package paths and tag names share a bound of 60 slots. Tag values,
		// keywords, aliases and notes in the next loop use 24. The two tag arrays are therefore
		// copied to different depths, and each array must be at least as long as its own bound.
		for (int k = 0; k < 60; k++)
		{
			PackageNames[k] = source.PackageNames[k];
			PackagePaths[k] = source.PackagePaths[k];
			TagNames[k] = source.TagNames[k];
		}
		// The 24-slot bound covers TagValues, KeywordList, AliasList and NoteList. The index name
		// l is reused by a later loop, which is legal because each for loop scopes its own
		// counter.
		for (int l = 0; l < 24; l++)
		{
			TagValues[l] = source.TagValues[l];
			KeywordList[l] = source.KeywordList[l];
			AliasList[l] = source.AliasList[l];
			NoteList[l] = source.NoteList[l];
		}
		// Single keyword, author, version and template settings follow the list copies. The
		// template mode and revision are copied as plain values, with no check that they agree
		// with the lists just copied.
		PrimaryKeyword = source.PrimaryKeyword;
		AuthorName = source.AuthorName;
		VersionText = source.VersionText;
		TemplateMode = source.TemplateMode;
		PrimaryTimeUnit = source.PrimaryTimeUnit;
		FeatureEnabled = source.FeatureEnabled;
		TemplateRevision = source.TemplateRevision;
		EditMode = source.EditMode;
		// IsModified, IsLoaded and, further down, IsDirty are copied as they stand. The target
		// therefore ends up with the source's modified and loaded state. Nothing in this method
		// marks the target as changed because of the copy itself.
		IsModified = source.IsModified;
		IsLoaded = source.IsLoaded;
		IsChecked = source.IsChecked;
		IsPending = source.IsPending;
		ShowToolbar = source.ShowToolbar;
		ShowStatusBar = source.ShowStatusBar;
		ShowLineNumbers = source.ShowLineNumbers;
		WrapText = source.WrapText;
		AutoSave = source.AutoSave;
		AutoRefresh = source.AutoRefresh;
		IsEnabled = source.IsEnabled;
		IsLinked = source.IsLinked;
		IsCollapsed = source.IsCollapsed;
		IsExpanded = source.IsExpanded;
		// The bound is StartupManager.DefaultPrecision, read from that class each time the loop
		// test runs. The same bound is used for ItemFlags here and later for FlagSet, ExportFlags,
		// Names and Descriptions. All of those arrays must hold at least that many slots. If the
		// value is zero or negative, the loop copies nothing.
		for (int l = 0; l < StartupManager.DefaultPrecision; l++)
		{
			ItemFlags[l] = source.ItemFlags[l];
		}
		// FlagStates uses StartupManager.DefaultRetryCount as its bound. So do FlagSetAlternate
		// and Categories further down. Each array must be at least that long in both models.
		for (int m = 0; m < StartupManager.DefaultRetryCount; m++)
		{
			FlagStates[m] = source.FlagStates[m];
		}
		IsDirty = source.IsDirty;
		ConfirmDelete = source.ConfirmDelete;
		ConfirmOverwrite = source.ConfirmOverwrite;
		AllowRename = source.AllowRename;
		UseDefaultTheme = source.UseDefaultTheme;
		ShowTooltips = source.ShowTooltips;
		AllowMultiSelect = source.AllowMultiSelect;
		AllowCollapse = source.AllowCollapse;
		AllowDragDrop = source.AllowDragDrop;
		HighlightChanges = source.HighlightChanges;
		ShowGridLines = source.ShowGridLines;
		// The numbered flags are assigned out of numeric order: Fifteen and Sixteen come before
		// Fourteen, and Twelve and Thirteen come further down. Order does not matter for
		// independent plain assignments. When adding a flag, search by name rather than relying on
		// position.
		FlagTwo = source.FlagTwo;
		FlagThree = source.FlagThree;
		FlagFour = source.FlagFour;
		FlagFive = source.FlagFive;
		FlagSix = source.FlagSix;
		FlagSeven = source.FlagSeven;
		FlagEight = source.FlagEight;
		FlagNine = source.FlagNine;
		FlagTen = source.FlagTen;
		FlagEleven = source.FlagEleven;
		FlagFifteen = source.FlagFifteen;
		FlagSixteen = source.FlagSixteen;
		FlagFourteen = source.FlagFourteen;
		FlagSeventeen = source.FlagSeventeen;
		// FlagSet is filled to the DefaultPrecision bound, matching ItemFlags. The next loop fills
		// FlagSetAlternate to the DefaultRetryCount bound, matching FlagStates.
		for (int n = 0; n < StartupManager.DefaultPrecision; n++)
		{
			FlagSet[n] = source.FlagSet[n];
		}
		for (int i = 0; i < StartupManager.DefaultRetryCount; i++)
		{
			FlagSetAlternate[i] = source.FlagSetAlternate[i];
		}
		OptionAlpha = source.OptionAlpha;
		FlagTwelve = source.FlagTwelve;
		FlagThirteen = source.FlagThirteen;
		OptionDelta = source.OptionDelta;
		OptionIota = source.OptionIota;
		OptionTheta = source.OptionTheta;
		OptionGamma = source.OptionGamma;
		OptionEpsilon = source.OptionEpsilon;
		OptionBeta = source.OptionBeta;
		OptionZeta = source.OptionZeta;
		OptionEta = source.OptionEta;
		DisplayMode = source.DisplayMode;
		LayoutMode = source.LayoutMode;
		ConnectorStyle = source.ConnectorStyle;
		SecondaryFontStyle = source.SecondaryFontStyle;
		SnapToGuides = source.SnapToGuides;
		PageHorizontalAlign = source.PageHorizontalAlign;
		PageVerticalAlign = source.PageVerticalAlign;
		// RootBlockIndex, BlockCount and RootGateIndex are stored numbers copied directly. They
		// are not recomputed from any collection here, so after the copy they equal the source's
		// values exactly.
		RootBlockIndex = source.RootBlockIndex;
		BlockCount = source.BlockCount;
		RootGateIndex = source.RootGateIndex;
		CharSpacing = source.CharSpacing;
		ScrollStep = source.ScrollStep;
		Scale = source.Scale;
		Layout = source.Layout;
		// Thirteen label, weight, min and max groups are spelled out one by one. Each group is
		// four separate properties, and nothing here checks that a min is below its max. A range
		// that is out of order in the source arrives unchanged.
		FirstLabel = source.FirstLabel;
		FirstWeight = source.FirstWeight;
		FirstMin = source.FirstMin;
		FirstMax = source.FirstMax;
		SecondLabel = source.SecondLabel;
		SecondWeight = source.SecondWeight;
		SecondMin = source.SecondMin;
		SecondMax = source.SecondMax;
		ThirdLabel = source.ThirdLabel;
		ThirdWeight = source.ThirdWeight;
		ThirdMin = source.ThirdMin;
		ThirdMax = source.ThirdMax;
		FourthLabel = source.FourthLabel;
		FourthWeight = source.FourthWeight;
		FourthMin = source.FourthMin;
		FourthMax = source.FourthMax;
		FifthLabel = source.FifthLabel;
		FifthWeight = source.FifthWeight;
		FifthMin = source.FifthMin;
		FifthMax = source.FifthMax;
		SixthLabel = source.SixthLabel;
		SixthWeight = source.SixthWeight;
		SixthMin = source.SixthMin;
		SixthMax = source.SixthMax;
		SeventhLabel = source.SeventhLabel;
		SeventhWeight = source.SeventhWeight;
		SeventhMin = source.SeventhMin;
		SeventhMax = source.SeventhMax;
		EighthLabel = source.EighthLabel;
		EighthWeight = source.EighthWeight;
		EighthMin = source.EighthMin;
		EighthMax = source.EighthMax;
		NinthLabel = source.NinthLabel;
		NinthWeight = source.NinthWeight;
		NinthMin = source.NinthMin;
		NinthMax = source.NinthMax;
		TenthLabel = source.TenthLabel;
		TenthWeight = source.TenthWeight;
		TenthMin = source.TenthMin;
		TenthMax = source.TenthMax;
		EleventhLabel = source.EleventhLabel;
		EleventhWeight = source.EleventhWeight;
		EleventhMin = source.EleventhMin;
		EleventhMax = source.EleventhMax;
		TwelfthLabel = source.TwelfthLabel;
		TwelfthWeight = source.TwelfthWeight;
		TwelfthMin = source.TwelfthMin;
		TwelfthMax = source.TwelfthMax;
		ThirteenthLabel = source.ThirteenthLabel;
		ThirteenthWeight = source.ThirteenthWeight;
		ThirteenthMin = source.ThirteenthMin;
		ThirteenthMax = source.ThirteenthMax;
		// The counters in this run are copied as stored values and not derived from the lists or
		// arrays they may describe. ImportCountTotal and ExportCountTotal are distinct from the
		// ImportCount assigned further down, and each is copied on its own line.
		ImportCountTotal = source.ImportCountTotal;
		KeywordCount = source.KeywordCount;
		CheckedCount = source.CheckedCount;
		NoteCount = source.NoteCount;
		UndoCount = source.UndoCount;
		DepthLimit = source.DepthLimit;
		ErrorCount = source.ErrorCount;
		VisibleCount = source.VisibleCount;
		SelectedCount = source.SelectedCount;
		ChildCount2 = source.ChildCount2;
		NodeCount = source.NodeCount;
		WarningCount = source.WarningCount;
		ResourceCount = source.ResourceCount;
		AssetCount = source.AssetCount;
		ModuleCount = source.ModuleCount;
		ScriptCount = source.ScriptCount;
		TagCount = source.TagCount;
		ReferenceCount = source.ReferenceCount;
		RedoCount = source.RedoCount;
		PackageCount = source.PackageCount;
		ModifiedCount = source.ModifiedCount;
		AliasCount = source.AliasCount;
		ExportCountTotal = source.ExportCountTotal;
		InfoCount = source.InfoCount;
		HistoryLimit = source.HistoryLimit;
		ChangeCount = source.ChangeCount;
		NodeDropEnabled = source.NodeDropEnabled;
		LinkSecure = source.LinkSecure;
		LinkFollow = source.LinkFollow;
		LinkOpenNew = source.LinkOpenNew;
		LinkPreview = source.LinkPreview;
		LinkUnderline = source.LinkUnderline;
		LinkHover = source.LinkHover;
		FilterRegex = source.FilterRegex;
		LinkStyle = source.LinkStyle;
		ReferenceResolved = source.ReferenceResolved;
		ReferenceBroken = source.ReferenceBroken;
		NodeShape = source.NodeShape;
		NodeLabelPosition = source.NodeLabelPosition;
		NodeBorderStyle = source.NodeBorderStyle;
		NodeFillStyle = source.NodeFillStyle;
		FocusedIndex = source.FocusedIndex;
		NodeDragEnabled = source.NodeDragEnabled;
		ShowRowNumbers = source.ShowRowNumbers;
		GridStyle = source.GridStyle;
		GridLineStyle = source.GridLineStyle;
		FilterWholeWord = source.FilterWholeWord;
		NodeVirtualized = source.NodeVirtualized;
		SearchWrap = source.SearchWrap;
		LinkInternal = source.LinkInternal;
		NodeEditOnDoubleClick = source.NodeEditOnDoubleClick;
		GroupDepth = source.GroupDepth;
		NodeLazyLoad = source.NodeLazyLoad;
		SelectionMode = source.SelectionMode;
		SelectedIndex = source.SelectedIndex;
		SearchLimit = source.SearchLimit;
		ShowColumnHeaders = source.ShowColumnHeaders;
		ShowRowHeaders = source.ShowRowHeaders;
		ShowGroupHeaders = source.ShowGroupHeaders;
		HeaderStyle = source.HeaderStyle;
		NodeSelectOnClick = source.NodeSelectOnClick;
		NodeSortable = source.NodeSortable;
		NodeCheckable = source.NodeCheckable;
		NodeHighlightScheme = source.NodeHighlightScheme;
		LinkVisited = source.LinkVisited;
		IsTraceEnabled = source.IsTraceEnabled;
		NodeExpandOnClick = source.NodeExpandOnClick;
		ShowNodeLines = source.ShowNodeLines;
		ExpandGroups = source.ExpandGroups;
		ShowNodeCounts = source.ShowNodeCounts;
		ShowNodeIcons = source.ShowNodeIcons;
		NodeColorScheme = source.NodeColorScheme;
		FilterEnabled = source.FilterEnabled;
		SearchHistory = source.SearchHistory;
		SearchSuggest = source.SearchSuggest;
		SearchAnchored = source.SearchAnchored;
		SearchIncremental = source.SearchIncremental;
		SearchHighlight = source.SearchHighlight;
		FilterInverted = source.FilterInverted;
		CollapseGroups = source.CollapseGroups;
		FilterCaseSensitive = source.FilterCaseSensitive;
		LinkRotation = source.LinkRotation;
		// Height sits between the link offsets but is an ordinary property copied like the rest.
		// Its place in the sequence has no effect on the result.
		LinkOffsetX = source.LinkOffsetX;
		Height = source.Height;
		LinkOffsetY = source.LinkOffsetY;
		LinkScale = source.LinkScale;
		LinkAlpha = source.LinkAlpha;
		LinkTimeout = source.LinkTimeout;
		LinkRetries = source.LinkRetries;
		BuildOnSave = source.BuildOnSave;
		FilterIncludeHidden = source.FilterIncludeHidden;
		FilterRecursive = source.FilterRecursive;
		SnapToGrid = source.SnapToGrid;
		HighlightSyntax = source.HighlightSyntax;
		HighlightMatches = source.HighlightMatches;
		HighlightErrors = source.HighlightErrors;
		HighlightWarnings = source.HighlightWarnings;
		AutoComplete = source.AutoComplete;
		ShowWhitespace = source.ShowWhitespace;
		ShowEndOfLine = source.ShowEndOfLine;
		DockVisible = source.DockVisible;
		AllowStack = source.AllowStack;
		AllowTabs = source.AllowTabs;
		DockAutoHide = source.DockAutoHide;
		// ExportFlags is copied up to the DefaultPrecision bound, the same count used for
		// ItemFlags and FlagSet.
		for (int n = 0; n < StartupManager.DefaultPrecision; n++)
		{
			ExportFlags[n] = source.ExportFlags[n];
		}
		Category2 = source.Category2;
		DockCollapsed = source.DockCollapsed;
		AutoIndent = source.AutoIndent;
		AutoClose = source.AutoClose;
		AutoFormat = source.AutoFormat;
		SpellCheck = source.SpellCheck;
		DockPosition = source.DockPosition;
		DockOrientation = source.DockOrientation;
		FloatPosition = source.FloatPosition;
		FloatOrientation = source.FloatOrientation;
		DockFloating = source.DockFloating;
		DockLocked = source.DockLocked;
		DockPinned = source.DockPinned;
		DockResizable = source.DockResizable;
		AllowSplit = source.AllowSplit;
		DockMovable = source.DockMovable;
		AllowFloat = source.AllowFloat;
		AllowNesting = source.AllowNesting;
		AllowReorder = source.AllowReorder;
		AllowHiding = source.AllowHiding;
		AllowResizing = source.AllowResizing;
		ExportHeaders = source.ExportHeaders;
		ExportFooters = source.ExportFooters;
		ExportFormat = source.ExportFormat;
		ExportEncoding = source.ExportEncoding;
		ConfirmExport = source.ConfirmExport;
		ImportHeaders = source.ImportHeaders;
		ImportFooters = source.ImportFooters;
		OpenAfterExport = source.OpenAfterExport;
		ImportFormat = source.ImportFormat;
		ImportEncoding = source.ImportEncoding;
		ExportComments = source.ExportComments;
		ExportHidden = source.ExportHidden;
		ExportSelectedOnly = source.ExportSelectedOnly;
		ExportCompressed = source.ExportCompressed;
		ExportEncrypted = source.ExportEncrypted;
		ExportImages = source.ExportImages;
		ExportMetadata = source.ExportMetadata;
		MergeOnImport = source.MergeOnImport;
		ReplaceOnImport = source.ReplaceOnImport;
		ImportComments = source.ImportComments;
		ImportHidden = source.ImportHidden;
		ImportSelectedOnly = source.ImportSelectedOnly;
		ImportCompressed = source.ImportCompressed;
		ImportImages = source.ImportImages;
		ImportEncrypted = source.ImportEncrypted;
		ImportMetadata = source.ImportMetadata;
		SkipOnImport = source.SkipOnImport;
		ImportCount = source.ImportCount;
		// GateWeights and IsFixed are copied together over a fixed count of 10. Each of the four
		// arrays involved, two per model, needs at least ten slots. Slots past ten are untouched.
		for (int i = 0; i < 10; i++)
		{
			GateWeights[i] = source.GateWeights[i];
			IsFixed[i] = source.IsFixed[i];
		}
		ResolveConflicts = source.ResolveConflicts;
		LastChildIndex = source.LastChildIndex;
		ColumnCount = source.ColumnCount;
		RowHeight = source.RowHeight;
		ColumnWidth = source.ColumnWidth;
		HeaderHeight = source.HeaderHeight;
		FooterHeight = source.FooterHeight;
		MinWidth = source.MinWidth;
		MaxWidth = source.MaxWidth;
		MaxRows = source.MaxRows;
		// The catalog is not replaced with the source's object. This instance's own
		// NodeCatalogValue copies the source's contents through its CopyFrom, so the target keeps
		// its own object. The next line does the same for NodeTemplatesValue. A null target or
		// source object here throws at this step, after everything above has already been copied.
		NodeCatalogValue.CopyFrom(source.NodeCatalogValue);
		NodeTemplatesValue.CopyFrom(source.NodeTemplatesValue);
		ValidateOnImport = source.ValidateOnImport;
		ChildCount = source.ChildCount;
		CachedCount2 = source.CachedCount2;
		ActiveIndex = source.ActiveIndex;
		CachedCount3 = source.CachedCount3;
		CachedCount4 = source.CachedCount4;
		ParentIndex = source.ParentIndex;
		CachedCount6 = source.CachedCount6;
		NodeKind = source.NodeKind;
		ReportSection = source.ReportSection;
		CutSetLimit = source.CutSetLimit;
		EnableLogging = source.EnableLogging;
		EnableCaching = source.EnableCaching;
		EnableTracing = source.EnableTracing;
		EnableCompression = source.EnableCompression;
		EnableValidation = source.EnableValidation;
		CachedCount7 = source.CachedCount7;
		// Coefficients are copied up to StartupManager.DefaultMarginSize. This is a third shared
		// bound, distinct from DefaultPrecision and DefaultRetryCount, and both Coefficients
		// arrays must reach it.
		for (int i = 0; i < StartupManager.DefaultMarginSize; i++)
		{
			Coefficients[i] = source.Coefficients[i];
		}
		IconHeight = source.IconHeight;
		PrimaryFontStyle = source.PrimaryFontStyle;
		ShowIcons = source.ShowIcons;
		ShowBadges = source.ShowBadges;
		ShowOverlays = source.ShowOverlays;
		IconPadding = source.IconPadding;
		IconSize = source.IconSize;
		IconSpacing = source.IconSpacing;
		IconPosition = source.IconPosition;
		PreviewMode = source.PreviewMode;
		ShowPreview = source.ShowPreview;
		ShowThumbnails = source.ShowThumbnails;
		ShowDetails = source.ShowDetails;
		MaxItems = source.MaxItems;
		TraceLevel = source.TraceLevel;
		TraceTarget = source.TraceTarget;
		// These lines carry four link modes and a set of Allow switches, one per kind of library
		// item. Every switch is copied on its own line. A new item kind needs a new line, or the
		// target keeps its previous permission.
		FailureModelLinkMode = source.FailureModelLinkMode;
		PrimaryEventLinkMode = source.PrimaryEventLinkMode;
		CcfLinkMode = source.CcfLinkMode;
		MarkovLinkMode = source.MarkovLinkMode;
		AllowFailureModels = source.AllowFailureModels;
		AllowGenericDataGroups = source.AllowGenericDataGroups;
		AllowPrimaryEvents = source.AllowPrimaryEvents;
		AllowPrimaryEventGroups = source.AllowPrimaryEventGroups;
		AllowGates = source.AllowGates;
		AllowCcfModels = source.AllowCcfModels;
		AllowCcfModelGroups = source.AllowCcfModelGroups;
		AllowMarkovModels = source.AllowMarkovModels;
		AllowMarkovModelGroups = source.AllowMarkovModelGroups;
		AllowWeibullSets = source.AllowWeibullSets;
		AllowWeibullSetTypes = source.AllowWeibullSetTypes;
		AllowLibraryBitmaps = source.AllowLibraryBitmaps;
		AllowLibraryBitmapTypes = source.AllowLibraryBitmapTypes;
		AllowConsequences = source.AllowConsequences;
		AutoCreateTargets = source.AutoCreateTargets;
		AllowRelinkAll = source.AllowRelinkAll;
		BuildHighlightScheme = source.BuildHighlightScheme;
		BuildIncremental = source.BuildIncremental;
		VerboseBuild = source.VerboseBuild;
		OptimizeBuild = source.OptimizeBuild;
		DebugSymbols = source.DebugSymbols;
		CleanBeforeBuild = source.CleanBeforeBuild;
		BuildParallel = source.BuildParallel;
		BuildColorScheme = source.BuildColorScheme;
		SignAssembly = source.SignAssembly;
		EmbedResources = source.EmbedResources;
		WarnAsError = source.WarnAsError;
		RunAfterBuild = source.RunAfterBuild;
		BuildOnChange = source.BuildOnChange;
		BuildPriority = source.BuildPriority;
		ShowSplash = source.ShowSplash;
		IsIndexed = source.IsIndexed;
		OptionColorScheme = source.OptionColorScheme;
		OptionXi = source.OptionXi;
		OptionLambda = source.OptionLambda;
		OptionOmicron = source.OptionOmicron;
		OptionKappa = source.OptionKappa;
		OptionLimit = source.OptionLimit;
		BoundMethod6 = source.BoundMethod6;
		OptionNu = source.OptionNu;
		OptionMu = source.OptionMu;
		OptionCount = source.OptionCount;
		OptionIndex = source.OptionIndex;
		OptionPi = source.OptionPi;
		OptionRho = source.OptionRho;
		OptionWeight = source.OptionWeight;
		// Names and Descriptions share the DefaultPrecision bound in one loop, so the two parallel
		// arrays stay matched slot for slot up to that count.
		for (int n = 0; n < StartupManager.DefaultPrecision; n++)
		{
			Names[n] = source.Names[n];
			Descriptions[n] = source.Descriptions[n];
		}
		// Categories uses the DefaultRetryCount bound, not the one used for Names and Descriptions
		// just above.
		for (int i = 0; i < StartupManager.DefaultRetryCount; i++)
		{
			Categories[i] = source.Categories[i];
		}
		OptionScope = source.OptionScope;
		OptionTarget = source.OptionTarget;
		OptionSource = source.OptionSource;
		// The numbered Option properties are assigned in mixed order, with measure, format,
		// precision and time-unit settings placed among them. Each is an independent plain
		// assignment, so the order has no effect.
		FirstOptionMethod = source.FirstOptionMethod;
		OptionOne = source.OptionOne;
		OptionTwo = source.OptionTwo;
		ImportanceMeasure = source.ImportanceMeasure;
		OptionEight = source.OptionEight;
		OptionThree = source.OptionThree;
		OptionFour = source.OptionFour;
		OptionFive = source.OptionFive;
		OptionSix = source.OptionSix;
		OptionSeven = source.OptionSeven;
		FirstOptionFormat = source.FirstOptionFormat;
		OptionNine = source.OptionNine;
		OptionTen = source.OptionTen;
		LabelPosition = source.LabelPosition;
		ZendelorMeasureType = source.ZendelorMeasureType;
		PlotKind3 = source.PlotKind3;
		OptionTwelve = source.OptionTwelve;
		OptionEleven = source.OptionEleven;
		OptionFourteen = source.OptionFourteen;
		OptionThirteen = source.OptionThirteen;
		FourthTimeUnit = source.FourthTimeUnit;
		OptionSolver = source.OptionSolver;
		OptionFifteen = source.OptionFifteen;
		OptionSixteen = source.OptionSixteen;
		FifthTimeUnit = source.FifthTimeUnit;
		OptionSeventeen = source.OptionSeventeen;
		OptionTwentyFive = source.OptionTwentyFive;
		OptionTwentySix = source.OptionTwentySix;
		OptionTwentyOne = source.OptionTwentyOne;
		OptionNineteen = source.OptionNineteen;
		OptionTwenty = source.OptionTwenty;
		OptionTwentyFour = source.OptionTwentyFour;
		OptionTwentyTwo = source.OptionTwentyTwo;
		SecondOptionPrecision = source.SecondOptionPrecision;
		OptionTwentyThree = source.OptionTwentyThree;
		OptionEighteen = source.OptionEighteen;
		OptionTwentySeven = source.OptionTwentySeven;
		SecondOptionFormat = source.SecondOptionFormat;
		OptionTwentyNine = source.OptionTwentyNine;
		OptionThirty = source.OptionThirty;
		OptionTwentyEight = source.OptionTwentyEight;
		ChartMeasureType2 = source.ChartMeasureType2;
		PlotKind7 = source.PlotKind7;
		OptionThirtyOne = source.OptionThirtyOne;
		OptionThirtyTwo = source.OptionThirtyTwo;
		ImportanceMeasure3 = source.ImportanceMeasure3;
		OptionThirtySeven = source.OptionThirtySeven;
		OptionThirtyThree = source.OptionThirtyThree;
		OptionThirtyFour = source.OptionThirtyFour;
		OptionThirtyFive = source.OptionThirtyFive;
		OptionThirtySix = source.OptionThirtySix;
		ThirdOptionFormat = source.ThirdOptionFormat;
		OptionThirtyEight = source.OptionThirtyEight;
		OptionThirtyNine = source.OptionThirtyNine;
		ThirdOptionPrecision = source.ThirdOptionPrecision;
		ReportPaperSize = source.ReportPaperSize;
		ReportLandscape = source.ReportLandscape;
		ReportColor = source.ReportColor;
		ReportShowPageNumbers = source.ReportShowPageNumbers;
		ReportHorizontalAlign = source.ReportHorizontalAlign;
		ReportVerticalAlign = source.ReportVerticalAlign;
		ReportShowFooter = source.ReportShowFooter;
		RegistryCatalogKind = source.RegistryCatalogKind;
		// The bound comes from this instance's ComponentKinds.Length, not from the source. The
		// source's array must be at least as long, or the loop throws. If the source is longer,
		// its extra tail is ignored. For example, with four slots here and six in the source,
		// slots 0 to 3 are copied and source slots 4 and 5 are not read.
		for (int i = 0; i < ComponentKinds.Length; i++)
		{
			ComponentKinds[i] = source.ComponentKinds[i];
		}
		ReportMarginTop = source.ReportMarginTop;
		Dispersion = source.Dispersion;
		Mode = source.Mode;
		SearchInReferences = source.SearchInReferences;
		SearchInStrings = source.SearchInStrings;
		SearchRegex = source.SearchRegex;
		SearchWholeWord = source.SearchWholeWord;
		SearchInFiles = source.SearchInFiles;
		SearchInResources = source.SearchInResources;
		SearchInAssets = source.SearchInAssets;
		SearchInFolders = source.SearchInFolders;
		SearchInTags = source.SearchInTags;
		SearchInNotes = source.SearchInNotes;
		SearchInHistory = source.SearchInHistory;
		SearchInNames = source.SearchInNames;
		SearchInValues = source.SearchInValues;
		SearchInComments = source.SearchInComments;
		SearchInScripts = source.SearchInScripts;
		SearchCaseSensitive = source.SearchCaseSensitive;
		SearchInModules = source.SearchInModules;
		SearchInPackages = source.SearchInPackages;
		SearchInImports = source.SearchInImports;
		SearchInExports = source.SearchInExports;
		SearchInSettings = source.SearchInSettings;
		ReportZoom = source.ReportZoom;
		ReportColumnGap = source.ReportColumnGap;
		// ReportSpacing is also bounded by this instance's own length, with the same rule: the
		// source array must be at least that long, and any longer tail is skipped.
		for (int i = 0; i < ReportSpacing.Length; i++)
		{
			ReportSpacing[i] = source.ReportSpacing[i];
		}
		ReportRowGap = source.ReportRowGap;
		ReportTextStyle = source.ReportTextStyle;
		ReportPageWidth = source.ReportPageWidth;
		ReportPageHeight = source.ReportPageHeight;
		Frequency = source.Frequency;
		ReportLineHeight = source.ReportLineHeight;
		ReportShowHeader = source.ReportShowHeader;
		Probability = source.Probability;
		ReportOrientation = source.ReportOrientation;
		ReportScaling = source.ReportScaling;
		ReportPageCount = source.ReportPageCount;
		// Seven arrays share one loop over 10 slots: column visibility, four duration-kind arrays,
		// column widths and row heights. All fourteen arrays across the two models need at least
		// ten entries.
		for (int i = 0; i < 10; i++)
		{
			ReportColumnVisible[i] = source.ReportColumnVisible[i];
			DurationKinds[i] = source.DurationKinds[i];
			DurationKinds2[i] = source.DurationKinds2[i];
			DurationKinds3[i] = source.DurationKinds3[i];
			DurationKinds4[i] = source.DurationKinds4[i];
			ReportColumnWidths[i] = source.ReportColumnWidths[i];
			ReportRowHeights[i] = source.ReportRowHeights[i];
		}
		// Quantiles and ReportLabels get a second fixed loop of 10, separate from the loop above
		// but with the same length rule.
		for (int i = 0; i < 10; i++)
		{
			Quantiles[i] = source.Quantiles[i];
			ReportLabels[i] = source.ReportLabels[i];
		}
		SyncParallel = source.SyncParallel;
		SyncChunkSize = source.SyncChunkSize;
		SyncArchive = source.SyncArchive;
		SyncQueueLimit = source.SyncQueueLimit;
		SyncRestore = source.SyncRestore;
		SyncPrecisionAlt = source.SyncPrecisionAlt;
		SyncRollback = source.SyncRollback;
		SyncBackup = source.SyncBackup;
		SyncSnapshot = source.SyncSnapshot;
		SyncIncremental = source.SyncIncremental;
		SyncDedupe = source.SyncDedupe;
		SyncQueue = source.SyncQueue;
		SyncMirror = source.SyncMirror;
		SyncThrottle = source.SyncThrottle;
		SyncPrioritize = source.SyncPrioritize;
		SyncPull = source.SyncPull;
		SyncNotify = source.SyncNotify;
		SyncCancel = source.SyncCancel;
		SyncLog = source.SyncLog;
		SyncPause = source.SyncPause;
		SyncResume = source.SyncResume;
		SyncRetry = source.SyncRetry;
		SyncMerge = source.SyncMerge;
		SyncPrecision = source.SyncPrecision;
		SyncDelete = source.SyncDelete;
		SyncPush = source.SyncPush;
		SyncOverwrite = source.SyncOverwrite;
		SyncEncrypt = source.SyncEncrypt;
		SyncCompress = source.SyncCompress;
		SyncVerify = source.SyncVerify;
		SyncDirection = source.SyncDirection;
		SyncOnStartup = source.SyncOnStartup;
		SyncBatchSize = source.SyncBatchSize;
		SyncRetryCount = source.SyncRetryCount;
		SyncEnabled = source.SyncEnabled;
		Stress = source.Stress;
		SyncThresholdX = source.SyncThresholdX;
		RateTimeUnit = source.RateTimeUnit;
		RateUpper = source.RateUpper;
		RateLower = source.RateLower;
		SyncConflictPolicy = source.SyncConflictPolicy;
		SyncSchedule = source.SyncSchedule;
		SyncMode = source.SyncMode;
		SyncStrict = source.SyncStrict;
		SyncPriorityLevel = source.SyncPriorityLevel;
		SyncSecure = source.SyncSecure;
		SyncVerbose = source.SyncVerbose;
		MaxCost = source.MaxCost;
		MinCost = source.MinCost;
		ModelDescription = source.ModelDescription;
		ModelName = source.ModelName;
		SyncAutoResolve = source.SyncAutoResolve;
		SyncManualResolve = source.SyncManualResolve;
		// The list is emptied first, so the result has exactly as many records as the source,
		// whatever this instance held before. For example, with five records here and two in the
		// source, the list ends with two. Each record is a new RiskAssessment filled through its
		// own CopyFrom. Later edits to the target's records do not reach the source's records, and
		// the reverse holds too.
		ComponentRecords.Clear();
		for (int i = 0; i < source.ComponentRecords.Count; i++)
		{
			RiskAssessment assessment = new RiskAssessment();
			assessment.CopyFrom(source.ComponentRecords[i]);
			ComponentRecords.Add(assessment);
		}
		// ImplementationStatuses is bounded by this instance's own length. The source array must
		// be at least as long.
		for (int i = 0; i < ImplementationStatuses.Length; i++)
		{
			ImplementationStatuses[i] = source.ImplementationStatuses[i];
		}
		SyncRateX = source.SyncRateX;
		SyncRateY = source.SyncRateY;
		SyncRateZ = source.SyncRateZ;
		SyncEnabledAlt = source.SyncEnabledAlt;
		SearchHorizontalAlign = source.SearchHorizontalAlign;
		SearchFuzzy = source.SearchFuzzy;
		SearchStemming = source.SearchStemming;
		SearchExact = source.SearchExact;
		SearchStreamed = source.SearchStreamed;
		DisplayFadeTime = source.DisplayFadeTime;
		DisplayLayer = source.DisplayLayer;
		DisplayOrder = source.DisplayOrder;
		// SearchSorts and, in the next loop, SearchBoosts are each copied over 10 slots in
		// separate loops. Both models need at least ten entries in each array.
		for (int i = 0; i < 10; i++)
		{
			SearchSorts[i] = source.SearchSorts[i];
		}
		for (int i = 0; i < 10; i++)
		{
			SearchBoosts[i] = source.SearchBoosts[i];
		}
		DisplayOffsetX = source.DisplayOffsetX;
		DisplayOffsetY = source.DisplayOffsetY;
		SearchAsync = source.SearchAsync;
		DisplayHeight = source.DisplayHeight;
		DisplayMarginY = source.DisplayMarginY;
		DisplayWidth = source.DisplayWidth;
		DisplayMarginX = source.DisplayMarginX;
		DisplayPaddingX = source.DisplayPaddingX;
		DisplayDepth = source.DisplayDepth;
		DisplayTilt = source.DisplayTilt;
		DisplayPaddingY = source.DisplayPaddingY;
		SearchScoreMin = source.SearchScoreMin;
		DisplayAnchorY = source.DisplayAnchorY;
		DisplayAnchorZ = source.DisplayAnchorZ;
		DisplayFontSize = source.DisplayFontSize;
		DisplayLineWidth = source.DisplayLineWidth;
		DisplayLineHeight = source.DisplayLineHeight;
		DisplayCornerRadius = source.DisplayCornerRadius;
		SearchSynonyms = source.SearchSynonyms;
		SearchPageSize = source.SearchPageSize;
		DisplayFrameCount = source.DisplayFrameCount;
		// SearchFilters and SearchWeights likewise use two separate ten-slot loops with the same
		// length rule.
		for (int i = 0; i < 10; i++)
		{
			SearchFilters[i] = source.SearchFilters[i];
		}
		for (int i = 0; i < 10; i++)
		{
			SearchWeights[i] = source.SearchWeights[i];
		}
		DisplayFrameRate = source.DisplayFrameRate;
		SearchPhonetic = source.SearchPhonetic;
		FmeaStandard = source.FmeaStandard;
		DisplayScaleX = source.DisplayScaleX;
		DisplayScaleY = source.DisplayScaleY;
		SearchPaged = source.SearchPaged;
		SearchCached = source.SearchCached;
		DisplayShadowOffset = source.DisplayShadowOffset;
		SearchScoreMax = source.SearchScoreMax;
		// The list is cleared and rebuilt. Each new IndexedValue is built only from the source
		// entry's RpnValue and RpnrValue, so the target gets new entry objects rather than the
		// source's. Whatever else an entry may carry is not taken from the source. A source list
		// of three entries yields exactly three new entries here.
		ItemRecords.Clear();
		for (int i = 0; i < source.ItemRecords.Count; i++)
		{
			ItemRecords.Add(new IndexedValue(source.ItemRecords[i].RpnValue, source.ItemRecords[i].RpnrValue));
		}
		// SearchFields is copied over a fixed 10 slots, and both arrays must be at least that
		// long.
		for (int i = 0; i < 10; i++)
		{
			SearchFields[i] = source.SearchFields[i];
		}
		DisplayShadowed = source.DisplayShadowed;
		DisplayFlipped = source.DisplayFlipped;
		DisplayMirrored = source.DisplayMirrored;
		DisplayTransparent = source.DisplayTransparent;
		DisplayAnimated = source.DisplayAnimated;
		DisplayGlowing = source.DisplayGlowing;
		DisplayPulsing = source.DisplayPulsing;
		DisplayBordered = source.DisplayBordered;
		DisplayRotated = source.DisplayRotated;
		DisplayCentered = source.DisplayCentered;
		DisplayScaled = source.DisplayScaled;
		DisplayClipped = source.DisplayClipped;
		DisplayBlinking = source.DisplayBlinking;
		DisplayTheme = source.DisplayTheme;
		RootDescription = source.RootDescription;
		RootBlockName = source.RootBlockName;
		SearchRanked = source.SearchRanked;
		// SearchTerms uses a fixed 60-slot bound, the same count as the package and tag-name
		// arrays near the top. Both arrays need at least sixty entries.
		for (int i = 0; i < 60; i++)
		{
			SearchTerms[i] = source.SearchTerms[i];
		}
		DisplayArrangement = source.DisplayArrangement;
		DisplayRows = source.DisplayRows;
		DisplayCompact = source.DisplayCompact;
		DisplayOutlined = source.DisplayOutlined;
		DisplayColumns = source.DisplayColumns;
		DisplayFilled = source.DisplayFilled;
		DisplayPrecision = source.DisplayPrecision;
		DisplayDashed = source.DisplayDashed;
		DisplayInverted = source.DisplayInverted;
		DisplayOrientation = source.DisplayOrientation;
		DisplayFocusRing = source.DisplayFocusRing;
		DisplayKeyboardNav = source.DisplayKeyboardNav;
		DisplayScreenReader = source.DisplayScreenReader;
		DisplayTouchTargets = source.DisplayTouchTargets;
		DisplayAccessibleLabels = source.DisplayAccessibleLabels;
		DisplayReducedMotion = source.DisplayReducedMotion;
		DisplayHighContrast = source.DisplayHighContrast;
		DisplayLargeText = source.DisplayLargeText;
		DisplayHover = source.DisplayHover;
		DisplayStriped = source.DisplayStriped;
		DisplayHatched = source.DisplayHatched;
		DisplayGrouped = source.DisplayGrouped;
		DisplayFocusHighlight = source.DisplayFocusHighlight;
		DisplayDotted = source.DisplayDotted;
		SyncRemoteOnly = source.SyncRemoteOnly;
		SyncNeedsReview = source.SyncNeedsReview;
		SyncReviewed = source.SyncReviewed;
		SyncHasConflicts = source.SyncHasConflicts;
		SyncFailures = source.SyncFailures;
		SyncStalled = source.SyncStalled;
		SyncRejected = source.SyncRejected;
		SyncAttempts = source.SyncAttempts;
		SyncApproved = source.SyncApproved;
		SyncStatus = source.SyncStatus;
		SyncGeneration = source.SyncGeneration;
		SyncPolicy = source.SyncPolicy;
		SyncScaleMode = source.SyncScaleMode;
		SyncHorizontalAlign = source.SyncHorizontalAlign;
		SyncScaleUnit = source.SyncScaleUnit;
		SyncScaleOrigin = source.SyncScaleOrigin;
		SyncScaleX = source.SyncScaleX;
		SyncScaleY = source.SyncScaleY;
		SyncScaleZ = source.SyncScaleZ;
		SyncScaleW = source.SyncScaleW;
		SyncSlots = source.SyncSlots;
		SyncMaxSlots = source.SyncMaxSlots;
		// SyncNames, SyncValues and SyncTags are each bounded by this instance's own array length.
		// Each source array must be at least as long as its counterpart here. Any extra source
		// entries are left unread.
		for (int i = 0; i < SyncNames.Length; i++)
		{
			SyncNames[i] = source.SyncNames[i];
		}
		for (int i = 0; i < SyncValues.Length; i++)
		{
			SyncValues[i] = source.SyncValues[i];
		}
		for (int i = 0; i < SyncTags.Length; i++)
		{
			SyncTags[i] = source.SyncTags[i];
		}
		SyncTotal = source.SyncTotal;
		SyncAllowed = source.SyncAllowed;
		SyncDenied = source.SyncDenied;
		SyncDeferred = source.SyncDeferred;
		SyncScheduled = source.SyncScheduled;
		SyncImmediate = source.SyncImmediate;
		SyncSilent = source.SyncSilent;
		SyncTargetName = source.SyncTargetName;
		SyncSourceName = source.SyncSourceName;
		SyncUserName = source.SyncUserName;
		SyncHostName = source.SyncHostName;
		SyncLocalOnly = source.SyncLocalOnly;
		SyncOffline = source.SyncOffline;
		SyncOnline = source.SyncOnline;
		SyncMetered = source.SyncMetered;
		RateUnit5 = source.RateUnit5;
		SyncLatency = source.SyncLatency;
		SyncHeadless = source.SyncHeadless;
		AllowExport = source.AllowExport;
		DeferValidation = source.DeferValidation;
		IncludeNonPdEntries = source.IncludeNonPdEntries;
		IncludePdEntries = source.IncludePdEntries;
		RebuildFailureModelIndex = source.RebuildFailureModelIndex;
		IncludeFmEntries = source.IncludeFmEntries;
		IncludeAllocationEntries = source.IncludeAllocationEntries;
		RebuildAllocationIndex = source.RebuildAllocationIndex;
		IncludeAll = source.IncludeAll;
		SyncUpgrading = source.SyncUpgrading;
		IncludeHidden = source.IncludeHidden;
		SyncLocked = source.SyncLocked;
		IncludeModules = source.IncludeModules;
		IncludeAllFmEntries = source.IncludeAllFmEntries;
		RebuildFmAllocationIndex = source.RebuildFmAllocationIndex;
		// The choices of the project options' lists (methods, units, displayed results).
		AggregationMethod = source.AggregationMethod;
		// These list choices are copied as plain values. Nothing here checks that, for example, a
		// rate unit fits the chosen rate mode, so any combination held by the source is carried
		// over as is.
		AllocationMethod = source.AllocationMethod;
		ApproximationMethod = source.ApproximationMethod;
		ApproximationMode = source.ApproximationMode;
		AverageType = source.AverageType;
		ConfidenceLevel = source.ConfidenceLevel;
		DigitPrecision = source.DigitPrecision;
		NumberFormatMode = source.NumberFormatMode;
		ExpansionLevel = source.ExpansionLevel;
		Mil217PlusVersion = source.Mil217PlusVersion;
		ModelType = source.ModelType;
		MttfOrFailureRate = source.MttfOrFailureRate;
		RateMode = source.RateMode;
		RateMode2 = source.RateMode2;
		RateUnit = source.RateUnit;
		RateUnit2 = source.RateUnit2;
		RateUnit3 = source.RateUnit3;
		RateUnit4 = source.RateUnit4;
		RecordTypeKind = source.RecordTypeKind;
		ReliabilityMeasure = source.ReliabilityMeasure;
		RepairMode = source.RepairMode;
		SidedMode = source.SidedMode;
		UncertaintyLevel = source.UncertaintyLevel;
		ArrowHead2 = source.ArrowHead2;
		EventMeasure = source.EventMeasure;
		GateMeasure = source.GateMeasure;
		DashStyle = source.DashStyle;
		ImportanceDisplay = source.ImportanceDisplay;
		ResultDisplay = source.ResultDisplay;
		BlockSymbolStyle = source.BlockSymbolStyle;
		// Tags is the last step, copied over ten slots, and both arrays need at least ten entries.
		// If this loop throws, every other setting above has already been overwritten with the
		// source's values.
		for (int i = 0; i < 10; i++)
		{
			Tags[i] = source.Tags[i];
		}
	}
}
