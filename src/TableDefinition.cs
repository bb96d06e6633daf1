using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// One table of the project's schema: its name, the object type whose items are its rows, and its
/// columns (AnalysisOptions). ProjectFile (.rwb and .rwbx), ProjectDataManager, the grid view, the
/// report database and import/export read and write the project through these definitions. A row
/// is addressed by object index, group index and item index: a table of the objects themselves has
/// one group of one item per object; a table of an object's child entries has one group per entry.
/// </summary>
internal partial class TableDefinition
{
	/// <summary>
	/// One value per table, numbered 0 to 128; ProjectDataManager stores each table at the slot of
	/// its kind. The readable names are other names of the same tables.
	/// </summary>
	public enum TableKind
	{
		const_0, const_1, const_2, const_3, const_4, const_5, const_6, const_7, const_8, const_9,
		const_10, const_11, const_12, const_13, const_14, const_15, const_16, const_17, const_18, const_19,
		const_20, const_21, const_22, const_23, const_24, const_25, const_26, const_27, const_28, const_29,
		const_30, const_31, const_32, const_33, const_34, const_35, const_36, const_37, const_38, const_39,
		const_40, const_41, const_42, const_43, const_44, NodeHit, LinkHit, const_47, const_48, const_49,
		const_50, const_51, const_52, const_53, const_54, const_55, const_56, const_57, const_58, const_59,
		const_60, const_61, const_62, const_63, const_64, const_65, const_66, const_67, const_68, const_69,
		const_70, const_71, const_72, const_73, ItemColumns, const_75, const_76, const_77, const_78, const_79,
		const_80, const_81, const_82, const_83, const_84, const_85, const_86, const_87, const_88, const_89,
		const_90, const_91, const_92, const_93, const_94, const_95, const_96, const_97, const_98, const_99,
		const_100, const_101, const_102, const_103, const_104, const_105, const_106, const_107, const_108, const_109,
		const_110, const_111, const_112, const_113, const_114, const_115, const_116, const_117, const_118, const_119,
		const_120, const_121, const_122, const_123, const_124, const_125, const_126, const_127, const_128,
		Unassigned = -1,
		Project = const_0, ProjectSettings = const_0, FmeaProject = const_1, FmecaProject = const_1,
		PdBlocks = const_20, PredictionBlocks = const_20, Value20 = const_20, TaskLibrary = const_22,
		BlockLink = const_25, BlockTasks = const_25, TaskInstance = const_25, Standard = const_26,
		FMBlock = const_27, FmBlocks = const_27, Value27 = const_27,
		FailureMode = const_28, FmModes = const_28, EFFECT = const_28, Value28 = const_28,
		ApportionmentModes = const_32, CAUSE = const_47, FMMODE = const_48, VULNERABILITY = const_55, ModeLinks = const_36,
		CcfModel = const_19, CCFModel = const_19, Consequence = const_42, MarkovModel = const_44,
		MarkovPhase = const_48, Phase = const_48, Value48 = const_48, MarkovResult = const_55, MarkovProfile = const_55,
		FailureModel = const_51, FailureModels = const_51, FailureModelParameters = const_51, Value51 = const_51,
		GenericParameters = const_52, Block = const_56, RbdBlocks = const_56, Gate = const_61, Gates = const_61,
		Event = const_64, Events = const_64, EventTrees = const_68, WeibullSet = const_73,
		PseudoGate = const_75, Value77 = const_77, RBDPseudoGate = const_78,
		ResultLabels = const_80, Value80 = const_80, Value81 = const_81, FTETResultsCons = const_81, Value82 = const_82, FTETResultsRisk = const_82, RbdResults = const_83, Value83 = const_83,
		ImportanceEvent_Gate = const_84, Value84 = const_84, ImportanceEvent_Cons = const_85, Value85 = const_85,
		ImportanceEvent_Risk = const_86, Value86 = const_86, ImportanceGroup_Gate = const_87, Value87 = const_87,
		ImportanceGroup_Cons = const_88, Value88 = const_88, ImportanceGroup_Risk = const_89, Value89 = const_89,
		Profile_FT = const_90, Profile_RBD = const_91, FTCut_Gate = const_92, Cut_Cons = const_93, Cut_Risk = const_94,
		RBDCut_Block = const_95, Correlation = const_96, ImportanceBlock = const_100, Value100 = const_100,
		GrowthSet = const_102, GrowthSetItems = const_103, EVENT = const_103, GrowthColumns = const_103, Value103 = const_103,
		AllocationBlock = const_104, AllocationBlocks = const_104,
		FunctionalHazard = const_113, Modules = const_113, Value113 = const_113
	}

	/// <summary>
	/// The stored type of a column; the project file writes 0 string, 1 int32, 2 double, 3 bool.
	/// </summary>
	public enum ColumnDataType
	{
		const_0, const_1, const_2, const_3,
		Unknown = -1,
		Default = const_0, String = const_0, STRING = const_0, Text = const_0, TEXT = const_0, MEMO = const_0,
		Integer = const_1, INT = const_1, INTEGER = const_1, Int32 = const_1, Choice = const_1,
		Double = const_2, DOUBLE = const_2, Real = const_2, REAL = const_2, FLOAT = const_2, Number = const_2,
		Boolean = const_3, BOOL = const_3, BOOLEAN = const_3, Bool = const_3, Checkmark = const_3
	}

	/// <summary>
	/// Text length classes: Standard is ProjectDataManager.DefaultWidth (40), Long is
	/// MaxStringLength (255), Memo is RowLimit (2000); Unlimited is never cut.
	/// </summary>
	public enum LengthLimit
	{
		Standard, Long, Memo, Unlimited,
		DefaultWidth = Standard, Short = Standard, Default = Standard, String = Standard,
		MaxStringLength = Long, Medium = Long, Maximum = Long, Description = Long, Truncated = Long,
		RowLimit = Memo, Limited = Memo
	}

	public enum ColumnPosition
	{
		Template,
		TemplateKey
	}

	/// <summary>
	/// The parameter columns of the failure model table, each at its column index (the positions the
	/// failure model form and the report layouts read): the external application's parameters are
	/// matched to these columns by name and cast from the column index.
	/// </summary>
	public enum ParameterKey
	{
		ModelType = 14, Unconditional, Tag,
		FailureRate, FailureRateDeviation, FailureRateDistribution, RepairRate, RepairRateDeviation, RepairRateDistribution,
		Mttf, MttfDeviation, MttfDistribution, Mttr, MttrDeviation, MttrDistribution,
		Unavailability, UnavailabilityDeviation, UnavailabilityDistribution, WeightFactor, WeightFactorDeviation, WeightFactorDistribution,
		Sigma, SigmaDeviation, SigmaDistribution, ScaleParameter, ScaleDeviation, ScaleDistribution, ShapeParameter, ShapeDeviation,
		MissionTime, MinValue, MaxValue, Confidence,
		Coefficient0, CoefficientMin0, CoefficientMax0, Coefficient1, CoefficientMin1, CoefficientMax1,
		Coefficient2, CoefficientMin2, CoefficientMax2, Coefficient3, CoefficientMin3, CoefficientMax3,
		Coefficient4, CoefficientMin4, CoefficientMax4, Coefficient5, CoefficientMin5, CoefficientMax5,
		Coefficient6, CoefficientMin6, CoefficientMax6, Coefficient7, CoefficientMin7, CoefficientMax7,
		Coefficient8, CoefficientMin8, CoefficientMax8, Coefficient9, CoefficientMin9, CoefficientMax9,
		Tau, SequenceStart, SequenceMiddle, SequenceEnd, Cycles, Phases, Stages, Groups, TestInterval,
		ParallelCount, ComponentCount, SpareCount, Duration, ApproximationMethod, FaultTauFactor, FaultTau, StdDeviation
	}

	/// <summary>
	/// What a table holds: project settings, the objects of a module, their child entries, or
	/// results that are only shown and reported.
	/// </summary>
	public enum TableCategory
	{
		Settings,
		Objects,
		Entries,
		Results
	}

	public string Name;
	public string AlternateName = "";
	public string Description;
	public TableKind Kind;
	public FaultTreeModel.ObjectType ObjectKind;
	public TableCategory Category;
	/// <summary>Set for tables that are not saved, validated or imported (results).</summary>
	public bool IsHidden;
	public bool SupportsLinks;
	public bool IsSortable;
	public bool ScientificFormat;
	public AnalysisOptions[] Columns = new AnalysisOptions[0];
	public ReliabilityWorkbench.SortProperties SortSettings = new ReliabilityWorkbench.SortProperties();
	public int SelectedLayoutIndex;

	public string TableName => Name;
	public string Id => Name;
	public string Caption => Description;
	public string DefaultText => Description;
	public string DisplayName => Description;
	public TableKind kind => Kind;
	public TableKind tableKind => Kind;
	public TableKind toolTypeID => Kind;
	public TableKind MainObjectType => Kind;
	public FaultTreeModel.ObjectType objectType => ObjectKind;
	public FaultTreeModel.ObjectType ObjectType => ObjectKind;
	public bool IsReportOnly => IsHidden;
	public bool IsReadOnly => IsHidden;
	public bool IsSystem => IsHidden;
	public bool ExcludeFromImport => IsHidden;
	public bool IsLinkSource => SupportsLinks;
	public bool IsLinkTarget => SupportsLinks;
	public bool isLinkObject => SupportsLinks;
	public bool IsSpellCheckable => !IsHidden;
	public bool HasRowRestriction => Category == TableCategory.Entries;
	public AnalysisOptions[] Fields => Columns;
	public int ColumnCount => Columns.Length;
	public int FieldCount => ColumnCount;
	public int noColumns => ColumnCount;
	public int numberOfTableColumns => ColumnCount;
	public int CurrentLayoutIndex => SelectedLayoutIndex;

	public TableDefinition(TableKind kind)
	{
		Kind = kind;
		Name = ValueName(typeof(TableKind), kind);
		Description = Name;
		Define();
		SetCaptions();
		Columns = columns.ConvertAll(c => c.Options).ToArray();
		AddDefaultLayout();
	}

	// ---------------------------------------------------------------- columns

	public AnalysisOptions GetColumn(int index) => Columns[index];
	public AnalysisOptions GetField(int index) => GetColumn(index);
	public AnalysisOptions GetColumnOptions(int index) => GetColumn(index);
	public AnalysisOptions GetColumnSettings(int index) => GetColumn(index);
	public AnalysisOptions SelectColumn(int index) => GetColumn(index);
	public AnalysisOptions IncludeColumn(int index) => GetColumn(index);

	public string GetColumnName(int index) => Columns[index].Name;

	public string GetColumnCaption(int index) => Translator.Translate(Columns[index].Description);
	public string GetFieldLabel(int index) => GetColumnCaption(index);
	public string GetFieldCaption(int index) => GetColumnCaption(index);
	public string GetText(int index) => GetColumnCaption(index);
	public string GetColumnTooltip(int index) => GetColumnCaption(index);
	public string GetColumnName(FaultTreeModel model, int index) => GetColumnCaption(model, index);
	public string GetFieldDescription(FaultTreeModel model, int index) => GetColumnCaption(model, index);

	public ColumnDataType GetColumnType(int index) => Columns[index].DataType;

	/// <summary>The column with this name, ignoring case, or -1.</summary>
	public int GetColumnIndex(string name)
	{
		for (int i = 0; i < Columns.Length; i++)
		{
			if (string.Compare(Columns[i].Name, name, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				return i;
		}
		return -1;
	}
	public int IndexOfColumn(string name) => GetColumnIndex(name);

	public AnalysisOptions FindColumn(string name)
	{
		int index = GetColumnIndex(name);
		return index == -1 ? null : Columns[index];
	}

	// ---------------------------------------------------------------- rows

	/// <summary>Groups of an object: 1 for a table of objects, the number of entries for a table of entries.</summary>
	public int GetGroupCount(FaultTreeModel model, int objectIndex)
	{
		if (childCount == null)
			return 1;
		return childCount(GetObject(model, objectIndex));
	}
	public int GetSubItemCount(FaultTreeModel model, int objectIndex) => GetGroupCount(model, objectIndex);
	public int GetObjectCount(FaultTreeModel model, int objectIndex) => GetGroupCount(model, objectIndex);
	public int GetSubTableCount(FaultTreeModel model, int objectIndex) => GetGroupCount(model, objectIndex);
	public int GetSubIndexCount(FaultTreeModel model, int objectIndex) => GetGroupCount(model, objectIndex);
	public int GetValueCount(FaultTreeModel model, int objectIndex) => GetGroupCount(model, objectIndex);
	public int NoDatasets(FaultTreeModel model, int objectIndex) => GetGroupCount(model, objectIndex);

	/// <summary>Items of a group: one row each in a table of items, else the group is one row.</summary>
	public int GetRowCount(FaultTreeModel model, int objectIndex, int groupIndex)
	{
		object entry = itemCount == null ? null : GetRow(model, objectIndex, groupIndex, false);
		return itemCount == null ? 1 : entry == null ? 0 : itemCount(entry);
	}
	public int GetEntryCount(FaultTreeModel model, int objectIndex, int groupIndex) => GetRowCount(model, objectIndex, groupIndex);
	public int GetSubObjectCount(FaultTreeModel model, int objectIndex, int groupIndex) => GetRowCount(model, objectIndex, groupIndex);
	public int NoRows(FaultTreeModel model, int objectIndex, int groupIndex) => GetRowCount(model, objectIndex, groupIndex);

	public PropertyValue GetValue(FaultTreeModel model, int objectIndex, int groupIndex, int itemIndex, int column)
	{
		PropertyValue value = new PropertyValue();
		Column c = columns[column];
		if (c.Role == ColumnRole.Key)
		{
			value.Label = model.GetLabel(ObjectKind, objectIndex);
		}
		else if (c.Role == ColumnRole.ObjectIndex)
		{
			value.Number = objectIndex;
			value.Label = model.GetLabel(ObjectKind, objectIndex);
		}
		else if (c.Role == ColumnRole.GroupIndex)
		{
			value.Number = groupIndex;
			value.Label = groupIndex.ToString();
		}
		else if (c.Role == ColumnRole.ItemIndex)
		{
			value.Number = itemIndex;
			value.Label = itemIndex.ToString();
		}
		else if (c.Role == ColumnRole.HexRow)
		{
			ImageItem image = (ImageItem)GetRow(model, objectIndex, groupIndex, false);
			value.Label = image == null ? "" : image.ReadHexRow(groupIndex);
		}
		else if (c.Role == ColumnRole.Result)
		{
			object row = GetRow(model, objectIndex, groupIndex, itemIndex, false);
			if (row != null)
				ToValue(c, c.Compute(model, row), value);
		}
		else if (c.Role == ColumnRole.Link)
		{
			object row = GetRow(model, objectIndex, groupIndex, itemIndex, false);
			value.Number = c.Find != null ? c.Find(model, objectIndex) : row == null || (c.Linked != null && !c.Linked(row)) ? -1 : (int)Read(c.Path[0], row);
			// A link to an object that is not there (an import without the linked table) has no label.
			FaultTreeModel.ObjectType linked = ProjectDataManager.FindTableByKind(c.Options.TableKind).ObjectKind;
			value.Label = value.Number < 0 || value.Number >= model.CountItems(linked) ? "" : model.GetLabel(linked, value.Number);
		}
		else if (c.Path != null)
		{
			object owner = GetRow(model, objectIndex, groupIndex, itemIndex, false);
			for (int i = 0; i < c.Path.Length - 1 && owner != null; i++)
				owner = Read(c.Path[i], owner);
			if (owner != null)
				ToValue(c, c.Element >= 0 ? ((Array)Read(c.Path[c.Path.Length - 1], owner)).GetValue(c.Element) : Read(c.Path[c.Path.Length - 1], owner), value);
		}
		return value;
	}
	public PropertyValue GetCellValue(FaultTreeModel model, int objectIndex, int groupIndex, int itemIndex, int column) => GetValue(model, objectIndex, groupIndex, itemIndex, column);

	/// <summary>
	/// Writes the value member of the column's type into the row's object; a missing entry of a
	/// table of entries is added first. Returns false when the column is an index column or the
	/// row cannot be reached.
	/// </summary>
	public bool SetValue(FaultTreeModel model, int objectIndex, int groupIndex, int itemIndex, int column, PropertyValue value)
	{
		Column c = columns[column];
		if (c.Role == ColumnRole.Key)
		{
			model.SetLabel(ObjectKind, objectIndex, value.Label);
			return true;
		}
		if (c.Role == ColumnRole.HexRow)
		{
			ImageItem image = (ImageItem)GetRow(model, objectIndex, groupIndex, true);
			if (image != null)
				image.WriteHexRow(groupIndex, value.Label);
			return image != null;
		}
		if (c.Role == ColumnRole.Link && c.Path != null && value.Number >= 0)
		{
			// A link names the linked object by its position, kept in the row's index member.
			object row = GetRow(model, objectIndex, groupIndex, itemIndex, true);
			if (row != null)
				Write(c.Path[0], row, value.Number);
			return row != null;
		}
		// A column not saved (a result worked out from others, a parameter the model does not hold) is not set.
		if (c.Role != ColumnRole.Member || c.Path == null || c.Options.ShowDetails)
			return false;
		object owner = GetRow(model, objectIndex, groupIndex, itemIndex, true);
		for (int i = 0; i < c.Path.Length - 1 && owner != null; i++)
			owner = Read(c.Path[i], owner);
		if (owner == null)
			return false;
		if (c.Element >= 0)
			((Array)Read(c.Path[c.Path.Length - 1], owner)).SetValue(FromValue(c, value), c.Element);
		else
			Write(c.Path[c.Path.Length - 1], owner, FromValue(c, value));
		return true;
	}

	/// <summary>
	/// Checks one value against its column: text within its length class, numbers within the
	/// column's limits, choices within their options, and a non-empty ID. A failed check returns
	/// IsActive false with a message in Name and, where one exists, the corrected value in Style
	/// (IsDefault false).
	/// </summary>
	public RecentFile CheckValue(FaultTreeModel model, int column, PropertyValue value, bool checkText, bool checkNumbers, bool checkEmpty, bool editing)
	{
		RecentFile result = new RecentFile();
		result.IsActive = true;
		result.IsDefault = true;
		result.Style.CopyFrom(value);
		AnalysisOptions field = Columns[column];
		string caption = GetColumnCaption(column);
		if (field.EnableRepair && column == 0 && value.Label.Length == 0)
		{
			result.Name = caption + " " + Translator.Translate("must not be empty");
		}
		else if (checkText && field.DataType == ColumnDataType.String && value.Label.Length > MaximumLength(field.LengthLimit))
		{
			result.Style.Label = Truncate(value.Label, field.LengthLimit);
			result.Name = caption + " " + Translator.Translate("has too many characters");
			result.IsDefault = false;
		}
		else if (checkNumbers && columns[column].ValueType != null && columns[column].ValueType.IsEnum && !columns[column].ValueType.IsDefined(typeof(FlagsAttribute), false) && !Enum.IsDefined(columns[column].ValueType, Enum.ToObject(columns[column].ValueType, value.Number)))
		{
			result.Style.Number = Convert.ToInt32(Enum.GetValues(columns[column].ValueType).GetValue(0));
			result.Name = caption + " " + Translator.Translate("has an invalid option");
			result.IsDefault = false;
		}
		else if (checkNumbers && field.DataType == ColumnDataType.Integer && (value.Number < field.MaxIterations || value.Number > field.TimeLimit))
		{
			result.Style.Number = Math.Max(field.MaxIterations, Math.Min(field.TimeLimit, value.Number));
			result.Name = caption + " " + Translator.Translate("is out of range");
			result.IsDefault = false;
		}
		else if (checkNumbers && field.DataType == ColumnDataType.Double && (value.Amount < field.Tolerance || value.Amount > field.Threshold))
		{
			result.Style.Amount = Math.Max(field.Tolerance, Math.Min(field.Threshold, value.Amount));
			result.Name = caption + " " + Translator.Translate("is out of range");
			result.IsDefault = false;
		}
		else
		{
			return result;
		}
		result.IsActive = false;
		return result;
	}

	/// <summary>True when the table's object type belongs to the module.</summary>
	public bool BelongsToModule(ModuleLicense.ModuleKind module)
	{
		return Array.IndexOf(ModuleObjects(module), ObjectKind) >= 0;
	}

	/// <summary>
	/// Reorders the table's objects by the sort settings' first column, through the model's own
	/// reordering (which also remaps stored references).
	/// </summary>
	public void ApplySort(FaultTreeModel project)
	{
		int column = SortSettings.columnIndex1;
		if (column < 0 || column >= Columns.Length || childCount != null)
			return;
		int count = project.CountItems(ObjectKind);
		AnalysisOptions field = Columns[column];
		ReliabilityWorkbench.Sorter.SortCriteria criteria = ReliabilityWorkbench.Sorter.SortCriteria.STRING;
		if (field.DataType == ColumnDataType.Integer && field.SampleSize == 0 && !field.RecalculateOnOpen)
			criteria = ReliabilityWorkbench.Sorter.SortCriteria.INT;
		else if (field.DataType == ColumnDataType.Double)
			criteria = ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE;
		else if (field.DataType == ColumnDataType.Boolean)
			criteria = ReliabilityWorkbench.Sorter.SortCriteria.BOOL;
		else if (SortSettings.alphaNumeric1)
			criteria = ReliabilityWorkbench.Sorter.SortCriteria.ALPHANUMERIC;
		ReliabilityWorkbench.Sorter sorter = new ReliabilityWorkbench.Sorter(criteria, SortSettings.method1, count);
		for (int i = 0; i < count; i++)
		{
			PropertyValue value = GetValue(project, i, 0, 0, column);
			ObjectSlot slot = new ObjectSlot(ObjectKind, project, i, 0, 0);
			if (criteria == ReliabilityWorkbench.Sorter.SortCriteria.INT)
				sorter.SetValue(i, slot, value.Number);
			else if (criteria == ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE)
				sorter.SetValue(i, slot, value.Amount);
			else if (criteria == ReliabilityWorkbench.Sorter.SortCriteria.BOOL)
				sorter.SetValue(i, slot, value.IsActive);
			else
				sorter.SetValue(i, slot, value.Label);
		}
		sorter.SortValues();
		project.ApplySortOrder(ObjectKind, sorter);
	}

	// ---------------------------------------------------------------- grid layouts

	private readonly List<ReliabilityWorkbench.GridLayout> layouts = new List<ReliabilityWorkbench.GridLayout>();
	private readonly List<ReliabilityWorkbench.GridLayout> defaultLayouts = new List<ReliabilityWorkbench.GridLayout>();

	public int GetLayoutCount() => layouts.Count;
	public int GridLayoutCount() => GetLayoutCount();
	public ReliabilityWorkbench.GridLayout GetLayout(int index) => layouts[index];
	public ReliabilityWorkbench.GridLayout GetGridLayout(int index) => GetLayout(index);
	public int DefaultGridLayoutCount() => defaultLayouts.Count;
	public ReliabilityWorkbench.GridLayout GetDefaultGridLayout(int index) => defaultLayouts[index];

	/// <summary>Adds a layout of this table and returns its index.</summary>
	public int AddLayout(string layoutId, int columnCount, bool isDefault, string moduleId)
	{
		layouts.Add(new ReliabilityWorkbench.GridLayout(Name, layoutId, columnCount, isDefault, moduleId));
		return layouts.Count - 1;
	}
	public int AddGridLayout(string layoutId, int columnCount, bool isDefault, string moduleId) => AddLayout(layoutId, columnCount, isDefault, moduleId);

	public void RemoveGridLayout(int index)
	{
		layouts.RemoveAt(index);
		if (SelectedLayoutIndex >= layouts.Count)
			SelectedLayoutIndex = layouts.Count - 1;
	}

	public int FindGridLayout(string layoutId)
	{
		return layouts.FindIndex(l => string.Compare(l.LayoutId, layoutId, true, System.Globalization.CultureInfo.CurrentCulture) == 0);
	}

	/// <summary>
	/// The built-in layout every table has: all its columns, 100 pixels wide; then the table's own
	/// default layouts (the failure mode worksheet of each FMECA standard, the Safety Assessment forms' fields).
	/// </summary>
	private void AddDefaultLayout()
	{
		ReliabilityWorkbench.GridLayout layout = new ReliabilityWorkbench.GridLayout(Name, "Default", Columns.Length, true, "");
		for (int i = 0; i < Columns.Length; i++)
			layout.visibleColumns[i].index = i;
		AddDefaultLayout(layout);
		AddWorksheetLayouts();
		AddFormLayout();
	}

	/// <summary>Adds a default layout and its copy that the user edits.</summary>
	private void AddDefaultLayout(ReliabilityWorkbench.GridLayout layout)
	{
		defaultLayouts.Add(layout);
		ReliabilityWorkbench.GridLayout copy = new ReliabilityWorkbench.GridLayout();
		copy.Set(layout);
		copy.defaultLayout = true;
		layouts.Add(copy);
	}

	// ---------------------------------------------------------------- text limits

	public static int MaximumLength(LengthLimit limit)
	{
		if (limit == LengthLimit.Standard)
			return ProjectDataManager.DefaultWidth;
		if (limit == LengthLimit.Long)
			return ProjectDataManager.MaxStringLength;
		if (limit == LengthLimit.Memo)
			return ProjectDataManager.RowLimit;
		return int.MaxValue;
	}

	/// <summary>Cuts the text to the length of its class.</summary>
	public static string Truncate(string text, LengthLimit limit)
	{
		int length = MaximumLength(limit);
		if (text == null || text.Length <= length)
			return text;
		return text.Substring(0, length);
	}
	public static string TruncateText(string text, LengthLimit limit) => Truncate(text, limit);
	public static string LimitLength(string text, LengthLimit limit) => Truncate(text, limit);
}
