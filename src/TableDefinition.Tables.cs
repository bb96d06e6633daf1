using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// The tables of the schema and the code that reaches their values. The columns of a table are
/// the stored fields of its object: every public field (or automatic property) of text, whole
/// number, enumeration, real number, date or flag type, in declaration order, named as the field.
/// </summary>
internal partial class TableDefinition
{
	private enum ColumnRole
	{
		Member,
		Key,
		ObjectIndex,
		GroupIndex,
		ItemIndex,
		Link,
		HexRow,
		Result
	}

	private class Column
	{
		public AnalysisOptions Options = new AnalysisOptions();
		public ColumnRole Role;
		public MemberInfo[] Path;
		public Type ValueType;
		/// <summary>The position in the member's array (a whole-number list stored one column per element), or -1.</summary>
		public int Element = -1;
		/// <summary>For a link column, whether the row's index refers to the linked table (null: always).</summary>
		public Func<object, bool> Linked;
		/// <summary>For a link column with no index member, the linked index from the model and the row's object index.</summary>
		public Func<FaultTreeModel, int, int> Find;
		/// <summary>For a column of results worked out for the row (a cut set's Q, an event's importance), its value.</summary>
		public Func<FaultTreeModel, object, object> Compute;
	}

	private readonly List<Column> columns = new List<Column>();
	private Type rowType;
	private Func<object, int> childCount;
	private Func<object, int, object> childGet;
	private Func<object, int> childAdd;
	private Func<object, int> itemCount;
	private Func<object, int, object> itemGet;
	private Func<object, int> itemAdd;

	/// <summary>The model's getter for the objects of each type (the project itself has none).</summary>
	private static readonly Dictionary<FaultTreeModel.ObjectType, string> getters = new Dictionary<FaultTreeModel.ObjectType, string>
	{
		{ FaultTreeModel.ObjectType.RBDBLOCK, "GetRbdBlock" }, { FaultTreeModel.ObjectType.RBDREPEATBLOCK, "GetRbdRepeatBlock" },
		{ FaultTreeModel.ObjectType.RBDNODE, "GetRbdNode" }, { FaultTreeModel.ObjectType.RBDCONNECTION, "GetRbdConnection" },
		{ FaultTreeModel.ObjectType.RBDLABEL, "GetRbdLabel" }, { FaultTreeModel.ObjectType.LIBRARYBITMAP, "GetLibraryBitmap" },
		{ FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE, "GetLibraryBitmapType" }, { FaultTreeModel.ObjectType.GATE, "GetGate" },
		{ FaultTreeModel.ObjectType.PRIMARYEVENT, "GetPrimaryEvent" }, { FaultTreeModel.ObjectType.FTLABEL, "GetFtLabel" },
		{ FaultTreeModel.ObjectType.FAILUREMODEL, "GetFailureModel" }, { FaultTreeModel.ObjectType.GENERICPARAMETER, "GetGenericParameter" },
		{ FaultTreeModel.ObjectType.GENERICDATAGROUP, "GetGenericDataGroup" }, { FaultTreeModel.ObjectType.WEIBULLSET, "GetWeibullSet" },
		{ FaultTreeModel.ObjectType.WEIBULLSETTYPE, "GetWeibullSetType" }, { FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, "GetPrimaryEventGroup" },
		{ FaultTreeModel.ObjectType.CCFMODELGROUP, "GetCcfModelGroup" }, { FaultTreeModel.ObjectType.CCFMODEL, "GetCcfModel" },
		{ FaultTreeModel.ObjectType.ETCOLUMNHEADER, "GetEtColumnHeader" }, { FaultTreeModel.ObjectType.ETBRANCH, "GetEtBranch" },
		{ FaultTreeModel.ObjectType.ETLABEL, "GetEtLabel" }, { FaultTreeModel.ObjectType.CONSEQUENCE, "GetConsequence" },
		{ FaultTreeModel.ObjectType.MARKOVMODELGROUP, "GetMarkovModelGroup" }, { FaultTreeModel.ObjectType.MARKOVMODEL, "GetMarkovModel" },
		{ FaultTreeModel.ObjectType.PSEUDOGATE, "GetPseudoGate" }, { FaultTreeModel.ObjectType.PSEUDOEVENT, "GetPseudoEvent" },
		{ FaultTreeModel.ObjectType.PSEUDOMODEL, "GetPseudoModel" }, { FaultTreeModel.ObjectType.RBDPSEUDOGATE, "GetRbdPseudoGate" },
		{ FaultTreeModel.ObjectType.RBDPSEUDOEVENT, "GetRbdPseudoEvent" }, { FaultTreeModel.ObjectType.PDBLOCK, "GetPdBlock" },
		{ FaultTreeModel.ObjectType.PDDERATING, "GetPdDerating" }, { FaultTreeModel.ObjectType.PDTASK, "GetPdTask" },
		{ FaultTreeModel.ObjectType.PDUSERDEFAULT, "GetPdUserDefault" }, { FaultTreeModel.ObjectType.FMBLOCK, "GetFmBlock" },
		{ FaultTreeModel.ObjectType.FMMODE, "GetFmMode" }, { FaultTreeModel.ObjectType.FMSEVERITY, "GetFmSeverity" },
		{ FaultTreeModel.ObjectType.FMAPPORT, "GetFmApPort" }, { FaultTreeModel.ObjectType.FMPHRASE, "GetFmPhrase" },
		{ FaultTreeModel.ObjectType.GROWTHSET, "GetGrowthSet" }, { FaultTreeModel.ObjectType.GROWTHSETTYPE, "GetGrowthSetType" },
		{ FaultTreeModel.ObjectType.ALLOCATIONBLOCK, "GetAllocationBlock" }, { FaultTreeModel.ObjectType.SSACLASSIFICATION, "GetSsaClassification" },
		{ FaultTreeModel.ObjectType.SSADETECTIONMETHOD, "GetSsaDetectionMethod" }, { FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE, "GetSsaDetectionMethodType" },
		{ FaultTreeModel.ObjectType.SSADOCUMENT, "GetSsaDocument" }, { FaultTreeModel.ObjectType.SSADOCUMENTGROUP, "GetSsaDocumentGroup" },
		{ FaultTreeModel.ObjectType.SSAEFFECT, "GetSsaEffect" }, { FaultTreeModel.ObjectType.SSAEFFECTTYPE, "GetSsaEffectType" },
		{ FaultTreeModel.ObjectType.SSAENVIRONMENT, "GetSsaEnvironment" }, { FaultTreeModel.ObjectType.SSAFAILURE, "GetSsaFailure" },
		{ FaultTreeModel.ObjectType.SSAFUNCTION, "GetSsaFunction" }, { FaultTreeModel.ObjectType.SSAPHASE, "GetSsaPhase" },
		{ FaultTreeModel.ObjectType.SSAPHRASE, "GetSsaPhrase" }, { FaultTreeModel.ObjectType.SSAPHRASETYPE, "GetSsaPhraseType" }
	};

	/// <summary>The table of the objects that hold the entries of each table of entries (its ObjectIndex refers to it).</summary>
	private static readonly Dictionary<FaultTreeModel.ObjectType, TableKind> owners = new Dictionary<FaultTreeModel.ObjectType, TableKind>
	{
		{ FaultTreeModel.ObjectType.PDBLOCK, TableKind.const_20 }, { FaultTreeModel.ObjectType.FMAPPORT, TableKind.const_31 },
		{ FaultTreeModel.ObjectType.PROJECT, TableKind.const_0 }, { FaultTreeModel.ObjectType.LIBRARYBITMAP, TableKind.const_54 },
		{ FaultTreeModel.ObjectType.FMBLOCK, TableKind.const_27 }, { FaultTreeModel.ObjectType.FMMODE, TableKind.const_28 },
		{ FaultTreeModel.ObjectType.MARKOVMODEL, TableKind.const_44 }, { FaultTreeModel.ObjectType.FAILUREMODEL, TableKind.const_51 },
		{ FaultTreeModel.ObjectType.GATE, TableKind.const_61 }, { FaultTreeModel.ObjectType.PRIMARYEVENT, TableKind.const_64 },
		{ FaultTreeModel.ObjectType.PSEUDOGATE, TableKind.const_75 }, { FaultTreeModel.ObjectType.RBDPSEUDOGATE, TableKind.const_78 },
		{ FaultTreeModel.ObjectType.ETCOLUMNHEADER, TableKind.const_68 }, { FaultTreeModel.ObjectType.WEIBULLSET, TableKind.const_73 },
		{ FaultTreeModel.ObjectType.GROWTHSET, TableKind.const_102 }, { FaultTreeModel.ObjectType.SSAFUNCTION, TableKind.const_112 },
		{ FaultTreeModel.ObjectType.SSAFAILURE, TableKind.const_113 }
	};

	private void Define()
	{
		switch (Kind)
		{
			case TableKind.const_0: Settings("Project", "Project"); break;
			case TableKind.const_1: Settings("FMECAProject", "FMECA project"); IsHidden = true; break;
			case TableKind.const_10:
				Selections("RBDFTETProjectOptions", "Fault tree and RBD results");
				Result<FaultTreeModel, string>("FTETResultsRiskCategoryDesc", "FTETResultsRiskCategoryDesc", (m, p) => RiskCategory(m, m.CachedCount3));
				Result<FaultTreeModel, string>("CorrelationRiskCategoryDesc", "CorrelationRiskCategoryDesc", (m, p) => RiskCategory(m, m.CachedCount6));
				Link("CorrelationGate", TableKind.const_61, (m, i) => m.CachedCount4);
				Link("CorrelationConsequence", TableKind.const_42, (m, i) => m.ParentIndex);
				Link("FTETResultsGateIndex", TableKind.const_61, (m, i) => m.ActiveIndex);
				Link("FTETResultsConsIndex", TableKind.const_42, (m, i) => m.CachedCount2);
				Link("RBDResultsBlockIndex", TableKind.const_56, (m, i) => m.MaxItems);
				break;
			case TableKind.const_13:
				Selections("RBDFTETProjectResults", "Importance results");
				Result<FaultTreeModel, string>("EventImportanceRiskCatDesc", "EventImportanceRiskCatDesc", (m, p) => RiskCategory(m, m.NodeCatalogValue.RiskImportance.Index));
				Result<FaultTreeModel, string>("GroupImportanceRiskCatDesc", "GroupImportanceRiskCatDesc", (m, p) => RiskCategory(m, m.NodeCatalogValue.RiskGroupImportance.Index));
				Link("EventImportanceGate", TableKind.const_61, (m, i) => m.NodeCatalogValue.GateImportance.Index);
				Link("EventImportanceCons", TableKind.const_42, (m, i) => m.NodeCatalogValue.ConsequenceImportance.Index);
				Link("GroupImportanceGate", TableKind.const_61, (m, i) => m.NodeCatalogValue.GateGroupImportance.Index);
				Link("GroupImportanceCons", TableKind.const_42, (m, i) => m.NodeCatalogValue.ConsequenceGroupImportance.Index);
				Link("ImportanceBlock", TableKind.const_56, (m, i) => m.NodeTemplatesValue.BlockImportance.Index);
				break;
			case TableKind.const_17: Objects("PrimaryEventGroups", "Primary event groups", FaultTreeModel.ObjectType.PRIMARYEVENTGROUP); break;
			case TableKind.const_18: Objects("CCFModelGroups", "CCF model groups", FaultTreeModel.ObjectType.CCFMODELGROUP); break;
			case TableKind.const_19:
				Objects("CCFModels", "CCF models", FaultTreeModel.ObjectType.CCFMODEL);
				Labels("Kind", k => ComponentSpec.GetKindName((ComponentSpec.ItemKind)k));
				break;
			case TableKind.const_20: Objects("PDBlocks", "Prediction blocks", FaultTreeModel.ObjectType.PDBLOCK); PdBlocks(); break;
			case TableKind.const_21:
				Objects("PDDeratings", "Derating", FaultTreeModel.ObjectType.PDDERATING);
				Labels("ComponentKind", CategoryName);
				Labels("Stress", k => StressItem.GetStressTypeLabel((StressItem.StressType)k));
				break;
			case TableKind.const_22:
				Objects("PDTasks", "Tasks", FaultTreeModel.ObjectType.PDTASK);
				Labels("Phase", k => PdTask.GetPhaseLabel((PdTask.ComponentType)k));
				break;
			case TableKind.const_23: Objects("PDUserDefaults", "User defaults", FaultTreeModel.ObjectType.PDUSERDEFAULT); break;
			case TableKind.const_26: PredictionReport(); break;
			case TableKind.const_24:
				Entries<RbdBlock, Reading>("PDBlockParameters", "Block parameters", FaultTreeModel.ObjectType.PDBLOCK, b => b.Entries.Length, (b, i) => b.Entries[i], b => b.Entries.Length);
				break;
			case TableKind.const_126:
				Entries<FaultTreeModel, RiskAssessment>("PDFidesPhases", "FIDES phases", FaultTreeModel.ObjectType.PROJECT, m => m.ComponentRecords.Count, (m, i) => m.ComponentRecords[i], m => { m.ComponentRecords.Add(new RiskAssessment()); return m.ComponentRecords.Count - 1; });
				break;
			case TableKind.const_25:
				Entries<RbdBlock, Link>("PDBlockTasks", "Block tasks", FaultTreeModel.ObjectType.PDBLOCK, b => b.Links.Count, (b, i) => b.Links[i], b => b.AddLink());
				// The assigned task by its ID, as the assignment form (PDTaskInstanceForm) shows it.
				Link("Task", "TaskIndex", TableKind.const_22);
				break;
			case TableKind.const_27: Objects("FMBlocks", "FMECA blocks", FaultTreeModel.ObjectType.FMBLOCK); FmBlocks(); break;
			case TableKind.const_28:
				Objects("FMModes", "Failure modes", FaultTreeModel.ObjectType.FMMODE);
				Link("Parent", "ItemIndex", TableKind.const_27);
				FmModes();
				// The mode's rate (Offset, FMModeForm's rate) under the name the AWB import gives it.
				columns.Find(c => c.Options.Name == "Offset").Options.Name = "FailureRate";
				break;
			case TableKind.const_29: Objects("FMSeverities", "Severities", FaultTreeModel.ObjectType.FMSEVERITY); break;
			case TableKind.const_30: Objects("FMPhrases", "Phrases", FaultTreeModel.ObjectType.FMPHRASE); break;
			case TableKind.const_31: Objects("FMApportionments", "Apportionments", FaultTreeModel.ObjectType.FMAPPORT); break;
			case TableKind.const_32:
				Entries<ItemGroup, GroupItem2>("FMApportionmentModes", "Apportionment modes", FaultTreeModel.ObjectType.FMAPPORT, g => g.Items.Count, (g, i) => g.Items[i], g => g.AddEmptyItem());
				break;
			case TableKind.const_33:
				Entries<ModelData, LinkRecord>("FMBlockLinks", "Linked functions", FaultTreeModel.ObjectType.FMBLOCK, b => b.Links.Count, (b, i) => b.Links[i], b => b.AddLink());
				break;
			case TableKind.const_34:
				Entries<FaultTreeModel, IndexedValue>("FMRPNHistory", "RPN history", FaultTreeModel.ObjectType.PROJECT, m => m.ItemRecords.Count, (m, i) => m.ItemRecords[i], m => { m.ItemRecords.Add(new IndexedValue(0, 0)); return m.ItemRecords.Count - 1; });
				break;
			case TableKind.const_36:
				// A mode's effects (the modes it leads to and their factor), under the names the AWB
				// import gives them (RcmCauseEffectAssignments: Mode, Effect, Beta).
				Entries<FmMode, ItemValue>("FMModeEffects", "Failure mode effects", FaultTreeModel.ObjectType.FMMODE, m => m.Items.Count, (m, i) => m.Items[i], m => m.AddEmptyItem());
				columns[0].Options.Name = "Mode";
				columns.Find(c => c.Options.Name == "Index").Options.Name = "Effect";
				columns.Find(c => c.Options.Name == "Value").Options.Name = "Beta";
				break;
			case TableKind.const_42:
				Objects("Consequences", "Consequences", FaultTreeModel.ObjectType.CONSEQUENCE); Link("RESULTSPSEUDOGATEID", TableKind.const_75, (m, i) => m.ResolveGateIndex(i));
				// The category as ConsequenceForm lists it: the project's name for it.
				Result<ItemSettings, string>("CategoryName", "Category", (m, c) => m.Names[c.Index]);
				break;
			case TableKind.const_43: Objects("MarkovModelGroups", "Markov model groups", FaultTreeModel.ObjectType.MARKOVMODELGROUP); break;
			case TableKind.const_44: Objects("MarkovModels", "Markov models", FaultTreeModel.ObjectType.MARKOVMODEL); MarkovModels(); Link("Group", "GroupIndex", TableKind.const_43); break;
			case TableKind.NodeHit:
				Entries<MarkovModel, Box>("MarkovStates", "Markov states", FaultTreeModel.ObjectType.MARKOVMODEL, m => ((dynamic)m).BoxCount(), (m, i) => ((dynamic)m).GetState(i), m => ((dynamic)m).AddState());
				break;
			case TableKind.LinkHit:
				Entries<MarkovModel, SimulationSettings>("MarkovTransitions", "Markov transitions", FaultTreeModel.ObjectType.MARKOVMODEL, m => ((dynamic)m).SimulationSettingsCount(), (m, i) => ((dynamic)m).GetTransition(i), m => ((dynamic)m).AddTransition());
				break;
			case TableKind.const_47:
				Entries<MarkovModel, Placement2>("MarkovPlacements", "Markov placements", FaultTreeModel.ObjectType.MARKOVMODEL, m => ((dynamic)m).PlacementCount(), (m, i) => ((dynamic)m).GetParameter(i), m => ((dynamic)m).AddParameter());
				break;
			case TableKind.const_48:
				Entries<MarkovModel, ViewSettings>("MarkovPhases", "Markov phases", FaultTreeModel.ObjectType.MARKOVMODEL, m => ((dynamic)m).ViewSettingsCount(), (m, i) => ((dynamic)m).GetPhase(i), m => ((dynamic)m).AddPhase());
				break;
			case TableKind.const_50: Objects("GenericDataGroups", "Generic data groups", FaultTreeModel.ObjectType.GENERICDATAGROUP); break;
			case TableKind.const_51: FailureModels(); break;
			case TableKind.const_52: Objects("GenericParameters", "Generic parameters", FaultTreeModel.ObjectType.GENERICPARAMETER); break;
			case TableKind.const_53: Objects("LibraryBitmapTypes", "Bitmap types", FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE); break;
			case TableKind.const_54: Objects("LibraryBitmaps", "Bitmaps", FaultTreeModel.ObjectType.LIBRARYBITMAP); break;
			case TableKind.const_55:
				Entries<MarkovModel, Dimensions>("MarkovResults", "Markov results", FaultTreeModel.ObjectType.MARKOVMODEL, m => m.ResultCount(), (m, i) => m.GetResult(i), m => m.AddResult());
				MarkovResults();
				break;
			case TableKind.const_105:
				// A bitmap stored in the project: its content as rows of hex text (ImageItem.ReadHexRow,
				// WriteHexRow), a new row holding one byte until its text is written.
				Entries<ImageItem, ImageItem>("LibraryBitmapData", "Bitmap data", FaultTreeModel.ObjectType.LIBRARYBITMAP, b => b.GetRowCount(), (b, i) => b, b => { b.WriteHexRow(b.GetRowCount(), "00"); return b.GetRowCount() - 1; });
				columns.RemoveRange(2, columns.Count - 2);
				arrays.Clear();
				nested.Clear();
				Add("Data", ColumnRole.HexRow, ColumnDataType.String).Options.LengthLimit = LengthLimit.Memo;
				break;
			case TableKind.const_56:
				Objects("RBDBlocks", "RBD blocks", FaultTreeModel.ObjectType.RBDBLOCK); Link("FailureModel", "Index", TableKind.const_51, row => ((ComponentRecord)row).LinkType == AnalysisState.LinkKind.FailureModel);
				// The logic mode, model, modularization, SIL and DAL requirements as RBDBlockForm lists them.
				Labels("State", k => AnalysisState.ProbabilityModeLabel((AnalysisState.EventState)k));
				Labels("LinkType", k => AnalysisState.SolverMethodLabel((AnalysisState.LinkKind)k));
				Labels("EventType", k => AnalysisState.OverrideModeLabel((AnalysisState.EventKind)k));
				Labels("Band", k => AnalysisState.SafetyLevelLabel((AnalysisState.ProbabilityBand)k));
				Labels("IntegrityLevel", k => AnalysisHelpers.GetLevelName((AnalysisHelpers.SafetyIntegrityLevel)k));
				break;
			case TableKind.const_57: Objects("RBDLabels", "RBD labels", FaultTreeModel.ObjectType.RBDLABEL); break;
			case TableKind.const_58: Objects("RBDRepeatBlocks", "RBD repeat blocks", FaultTreeModel.ObjectType.RBDREPEATBLOCK); break;
			case TableKind.const_59: Objects("RBDNodes", "RBD nodes", FaultTreeModel.ObjectType.RBDNODE); break;
			case TableKind.const_60: Objects("RBDConnections", "RBD connections", FaultTreeModel.ObjectType.RBDCONNECTION); break;
			case TableKind.const_61:
				Objects("Gates", "Gates", FaultTreeModel.ObjectType.GATE); Link("RESULTSPSEUDOGATEID", TableKind.const_75, (m, i) => m.IsIndexed && i < m.PseudoGateCount() ? i : -1);
				// The type, tag, modularization and SIL requirement as GateForm lists them.
				Labels("Logic", k => LogicGate.GetLogicName((LogicGate.LogicType)k));
				Labels("Mode", k => LogicGate.GetModeName((LogicGate.ModeSetting)k));
				Labels("EventKind", k => AnalysisState.OverrideModeLabel((AnalysisState.EventKind)k));
				Labels("Band", k => AnalysisState.SafetyLevelLabel((AnalysisState.ProbabilityBand)k));
				break;
			case TableKind.const_62:
				Entries<LogicGate, GateNode>("GateInputs", "Gate inputs", FaultTreeModel.ObjectType.GATE, g => g.GetEntryCount(), (g, i) => g.GetEntry(i), g => g.AddEntry(LogicGate.EntryKind.Gate, -1));
				break;
			case TableKind.const_63:
				Items<LogicGate, GateNode, GateInput>("GateInputPositions", "Gate input positions", FaultTreeModel.ObjectType.GATE, g => g.GetEntryCount(), (g, i) => g.GetEntry(i), g => g.AddEntry(LogicGate.EntryKind.Gate, -1), n => n.GetInputCount(), (n, i) => n.GetInput(i), n => n.AddInput(-1, 0, 0));
				break;
			case TableKind.const_64:
				Objects("PrimaryEvents", "Events", FaultTreeModel.ObjectType.PRIMARYEVENT); Link("FailureModel", "ParentIndex", TableKind.const_51, row => ((EventData)row).LinkMode == AnalysisState.LinkKind.FailureModel);
				// The type as PrimaryEventForm lists it.
				Labels("EventKind", k => EventData.GetEventTypeName((EventData.EventType)k));
				break;
			case TableKind.const_65:
				Entries<EventData, EventLink>("PrimaryEventGroupLinks", "Event group links", FaultTreeModel.ObjectType.PRIMARYEVENT, e => e.ChildCount(), (e, i) => e.GetChild(i), e => e.AddChild());
				break;
			case TableKind.const_66:
				Entries<RuleGroup, RuleReference>("FailureModelParameterLinks", "Failure model parameters", FaultTreeModel.ObjectType.FAILUREMODEL, g => g.EntryCount(), (g, i) => g.GetEntry(i), g => g.AddEntry(-1));
				break;
			case TableKind.const_67: Objects("ETBranches", "Event tree branches", FaultTreeModel.ObjectType.ETBRANCH); break;
			case TableKind.const_68: Objects("ETColumnHeaders", "Event tree columns", FaultTreeModel.ObjectType.ETCOLUMNHEADER); EventTrees(); break;
			case TableKind.const_69:
				Entries<EventSequence, SequenceItem>("ETColumnItems", "Event tree column items", FaultTreeModel.ObjectType.ETCOLUMNHEADER, h => h.GetItemCount(), (h, i) => h.GetItem(i), h => h.AddItem());
				break;
			case TableKind.const_70: Objects("FTLabels", "Fault tree labels", FaultTreeModel.ObjectType.FTLABEL); break;
			case TableKind.const_71: Objects("ETLabels", "Event tree labels", FaultTreeModel.ObjectType.ETLABEL); break;
			case TableKind.const_72: Objects("WeibullSetTypes", "Weibull set types", FaultTreeModel.ObjectType.WEIBULLSETTYPE); break;
			case TableKind.const_73:
				Objects("WeibullSets", "Weibull sets", FaultTreeModel.ObjectType.WEIBULLSET);
				// The set's type by its ID and its choices as WeibullSetForm and the Set Model menu name them.
				Link("Type", "SelectedIndex", TableKind.const_72);
				Labels("Distribution", k => WeibullAnalysis.GetDistributionName((WeibullAnalysis.DistributionType)k));
				Labels("Ranking", k => WeibullAnalysis.GetRankingName((WeibullAnalysis.RankingMethod)k));
				Labels("Basis", k => new[] { "Method 1 - user specified life", "Method 2 - F/S date (n) - install date (n)" }[k]);
				Labels("Precision", k => new[] { "2", "3", "4", "6", "9" }[k]);
				break;
			case TableKind.ItemColumns:
				Entries<WeibullAnalysis, SampleSettings>("WeibullSetItems", "Weibull set items", FaultTreeModel.ObjectType.WEIBULLSET, a => a.GetItemCount(), (a, i) => a.GetItem(i), a => a.AddItem());
				// The install and failure dates, which the item holds as ticks: dates to the grid, its filter and the reports.
				columns.FindAll(c => c.Options.Name == "MinDate" || c.Options.Name == "MaxDate").ForEach(c => c.Options.ApplyDefaults = true);
				break;
			case TableKind.const_75: Objects("FTETPseudoGates", "Fault tree results", FaultTreeModel.ObjectType.PSEUDOGATE); FaultTreeResults(); break;
			case TableKind.const_80: Objects("FTETResults", "Fault tree results", FaultTreeModel.ObjectType.PSEUDOGATE); FaultTreeResults(); RepeatOf(TableKind.const_75); break;
			case TableKind.const_76: Objects("FTETPseudoEvents", "Event results", FaultTreeModel.ObjectType.PSEUDOEVENT); break;
			case TableKind.const_77: Objects("FTETPseudoModels", "Failure model results", FaultTreeModel.ObjectType.PSEUDOMODEL); break;
			case TableKind.const_78: Objects("RBDPseudoGates", "RBD results", FaultTreeModel.ObjectType.RBDPSEUDOGATE); RbdResults(); break;
			case TableKind.const_83: Objects("RBDResults", "RBD results", FaultTreeModel.ObjectType.RBDPSEUDOGATE); RbdResults(); RepeatOf(TableKind.const_78); break;
			case TableKind.const_79: Objects("RBDPseudoEvents", "RBD block results", FaultTreeModel.ObjectType.RBDPSEUDOEVENT); break;
			case TableKind.const_90:
				Entries<EventTreeBranch, BranchTiming>("FTETPseudoGateProfiles", "Fault tree time profiles", FaultTreeModel.ObjectType.PSEUDOGATE, b => b.GetItemCount(), (b, i) => b.GetItem(i), b => b.AddItem());
				TimeProfile("Maximum", "Start", "End", "Duration", "Minimum");
				break;
			case TableKind.const_91:
				Entries<Block, Extent>("RBDPseudoGateProfiles", "RBD time profiles", FaultTreeModel.ObjectType.RBDPSEUDOGATE, b => b.GetChildCount(), (b, i) => b.GetChild(i), b => b.AddChild());
				TimeProfile("Weight", "Left", "Top", "Right", "Bottom");
				break;
			case TableKind.const_92: CutSets("GateCutSets", "Gate cut sets", GateCutSets); break;
			case TableKind.const_93: CutSets("ConsequenceCutSets", "Consequence cut sets", ConsequenceCutSets); break;
			case TableKind.const_94: CutSets("RiskCutSets", "Risk cut sets", RiskCutSets); break;
			case TableKind.const_95: CutSets("BlockCutSets", "Block cut sets", BlockCutSets); break;
			case TableKind.const_84: Importance("GateEventImportance", "Gate event importance", m => m.NodeCatalogValue.GateImportance, false); break;
			case TableKind.const_85: Importance("ConsequenceEventImportance", "Consequence event importance", m => m.NodeCatalogValue.ConsequenceImportance, false); break;
			case TableKind.const_86: Importance("RiskEventImportance", "Risk event importance", m => m.NodeCatalogValue.RiskImportance, false); break;
			case TableKind.const_87: Importance("GateGroupImportance", "Gate group importance", m => m.NodeCatalogValue.GateGroupImportance, true); break;
			case TableKind.const_88: Importance("ConsequenceGroupImportance", "Consequence group importance", m => m.NodeCatalogValue.ConsequenceGroupImportance, true); break;
			case TableKind.const_89: Importance("RiskGroupImportance", "Risk group importance", m => m.NodeCatalogValue.RiskGroupImportance, true); break;
			case TableKind.const_100: Importance("BlockImportance", "Block importance", m => m.NodeTemplatesValue.BlockImportance, false); break;
			case TableKind.const_96: Correlations(); break;
			case TableKind.const_101: Objects("GrowthSetTypes", "Growth set types", FaultTreeModel.ObjectType.GROWTHSETTYPE); break;
			case TableKind.const_102:
				Objects("GrowthSets", "Growth sets", FaultTreeModel.ObjectType.GROWTHSET);
				// The set's type by its ID and its choices as GrowthSetForm and the Set Model menu name them.
				Link("Type", "SelectedRow", TableKind.const_101);
				Labels("Model", k => ReliabilityAnalysis.GetModelName((ReliabilityAnalysis.ModelKind)k));
				Labels("Termination", k => new[] { "Failure", "Time" }[k]);
				Labels("Counting", k => ReliabilityAnalysis.GetCountingModeName((ReliabilityAnalysis.CountingMode)k));
				break;
			case TableKind.const_103:
				Entries<ReliabilityAnalysis, ApportionmentState>("GrowthSetItems", "Growth set items", FaultTreeModel.ObjectType.GROWTHSET, g => g.GetPointCount(), (g, i) => g.GetPoint(i), g => g.AddPoint());
				break;
			case TableKind.const_104: Objects("AllocationBlocks", "Allocation blocks", FaultTreeModel.ObjectType.ALLOCATIONBLOCK); break;
			case TableKind.const_108: Objects("SSADetectionMethodTypes", "Detection method types", FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE); break;
			case TableKind.const_109: Objects("SSADocumentGroups", "Document groups", FaultTreeModel.ObjectType.SSADOCUMENTGROUP); break;
			case TableKind.const_110: Objects("SSAPhraseTypes", "Phrase types", FaultTreeModel.ObjectType.SSAPHRASETYPE); break;
			case TableKind.const_111: Objects("SSAEffectTypes", "Effect types", FaultTreeModel.ObjectType.SSAEFFECTTYPE); break;
			case TableKind.const_112: Objects("SSAFunctions", "Functions", FaultTreeModel.ObjectType.SSAFUNCTION); Link("Parent", "ParentIndex", TableKind.const_112); break;
			case TableKind.const_113: FunctionalHazards(); break;
			case TableKind.const_114: Objects("SSAClassifications", "Classifications", FaultTreeModel.ObjectType.SSACLASSIFICATION); break;
			case TableKind.const_115: Objects("SSADetectionMethods", "Detection methods", FaultTreeModel.ObjectType.SSADETECTIONMETHOD); break;
			case TableKind.const_116: Objects("SSADocuments", "Documents", FaultTreeModel.ObjectType.SSADOCUMENT); break;
			case TableKind.const_117: Objects("SSAEffects", "Effects", FaultTreeModel.ObjectType.SSAEFFECT); break;
			case TableKind.const_118: Objects("SSAEnvironments", "Environments", FaultTreeModel.ObjectType.SSAENVIRONMENT); break;
			case TableKind.const_119: Objects("SSAPhases", "Phases", FaultTreeModel.ObjectType.SSAPHASE); break;
			case TableKind.const_120: Objects("SSAPhrases", "Phrases", FaultTreeModel.ObjectType.SSAPHRASE); break;
			case TableKind.const_121:
				Entries<ModelNodeData, ModelItemData>("SSAFunctionDocuments", "Function documents", FaultTreeModel.ObjectType.SSAFUNCTION, d => d.Entries.Count, (d, i) => d.Entries[i], d => d.AddEntry());
				break;
			case TableKind.const_122:
				Entries<EventNode2, NodeOutput>("SSAFailureDocuments", "Failure documents", FaultTreeModel.ObjectType.SSAFAILURE, n => n.Outputs.Count, (n, i) => n.Outputs[i], n => n.AddOutput());
				break;
			case TableKind.const_123:
				Entries<EventNode2, ComponentRef>("SSAFailurePhases", "Failure phases", FaultTreeModel.ObjectType.SSAFAILURE, n => n.ComponentRefs.Count, (n, i) => n.ComponentRefs[i], n => n.AddComponentRef());
				break;
			case TableKind.const_124:
				Entries<EventNode2, ConditionRef>("SSAFailureEnvironments", "Failure environments", FaultTreeModel.ObjectType.SSAFAILURE, n => n.ConditionRefs.Count, (n, i) => n.ConditionRefs[i], n => n.AddConditionRef());
				break;
			case TableKind.const_125:
				Entries<EventNode2, ChildRef>("SSAFailureDetectionMethods", "Failure detection methods", FaultTreeModel.ObjectType.SSAFAILURE, n => n.ChildRefs.Count, (n, i) => n.ChildRefs[i], n => n.AddChildRef());
				break;
			default:
				// No object of the model is known to fill this table: it has no rows and is
				// neither saved nor checked.
				Category = TableCategory.Results;
				ObjectKind = FaultTreeModel.ObjectType.NULLOBJECT;
				IsHidden = true;
				break;
		}
		int width;
		if (reportColumns.TryGetValue(Kind, out width))
			Reserve(width);
		AddArrays();
		// An object's data link (SearchState) or text box format (TextStyle): stored as its own
		// fields, named after the member (BoundsScope, TextFormatOffsetX...), after the arrays.
		foreach (MemberInfo[] path in nested)
			AddMembers(MemberType(path[0]), path);
		if (positions.ContainsKey(Kind))
			Position(positions[Kind]);
	}

	/// <summary>The project's own settings: one row, the project itself.</summary>
	private void Settings(string name, string description)
	{
		Name = name;
		Description = description;
		ObjectKind = FaultTreeModel.ObjectType.PROJECT;
		Category = TableCategory.Settings;
		AddMembers(typeof(FaultTreeModel), new MemberInfo[0]);
		// Positions the project settings form reads its limits from.
		Pin(10, "SearchPageSize", 1, 100);
		Pin(81, "RowHeight", 0, 1000);
		Pin(82, "ColumnWidth", 0, 1000);
		Pin(85, "MinWidth", 0, 1000);
		Pin(86, "MaxWidth", 0, 1000);
		Pin(87, "MaxRows", 0, 1000);
		Pin(115, "ChildCount", 0, 1000);
	}

	/// <summary>
	/// The objects whose results the results tables hold (the gate, consequence, block or risk
	/// category the results forms were last shown for), by name, as the report titles read them: one row, the
	/// project; not saved (the project's own fields hold them). The risk categories come first: a first
	/// column naming an object is read by the import as the row's owner.
	/// </summary>
	private void Selections(string name, string description)
	{
		Name = name;
		Description = description;
		ObjectKind = FaultTreeModel.ObjectType.PROJECT;
		Category = TableCategory.Settings;
		IsHidden = true;
	}

	/// <summary>The description of a risk category (the results form's list of categories), or none.</summary>
	private static string RiskCategory(FaultTreeModel model, int index)
	{
		return index >= 0 && index < model.Names.Length ? model.Names[index] : "";
	}

	/// <summary>A table of the objects of one type: its ID (the object's name) then its fields.</summary>
	private void Objects(string name, string description, FaultTreeModel.ObjectType type)
	{
		Name = name;
		Description = description;
		ObjectKind = type;
		Category = (type >= FaultTreeModel.ObjectType.PSEUDOGATE && type <= FaultTreeModel.ObjectType.RBDPSEUDOEVENT) ? TableCategory.Results : TableCategory.Objects;
		SupportsLinks = Category == TableCategory.Objects;
		IsSortable = Category == TableCategory.Objects;
		Column key = Add("ID", ColumnRole.Key, ColumnDataType.String);
		key.Options.EnableRepair = true;
		key.Options.LengthLimit = LengthLimit.Long;
		key.Options.Description = "ID";
		rowType = typeof(FaultTreeModel).GetMethod(getters[type], new Type[] { typeof(int) }).ReturnType;
		AddMembers(rowType, new MemberInfo[0]);
	}

	/// <summary>
	/// A hidden table of the same objects as another (its labels are read by the results forms): its
	/// ID refers to the other table's object, so rows written back (the automation DataSet) find that
	/// object instead of adding it again.
	/// </summary>
	private void RepeatOf(TableKind table)
	{
		IsHidden = true;
		columns[0].Role = ColumnRole.ObjectIndex;
		columns[0].Options.DataType = ColumnDataType.Integer;
		columns[0].Options.EnableRepair = false;
		columns[0].Options.RecalculateOnOpen = true;
		columns[0].Options.TableKind = table;
	}

	/// <summary>
	/// A column naming the object that an index member of the row refers to (the failure mode's
	/// block, the failure model of a block or event), as text: the report queries join on it
	/// (FMModes.Parent = FMBlocks.ID), and the AWB import sets the mode's block through it. No
	/// object (-1) is a value, not a stop of the row.
	/// </summary>
	private void Link(string name, string member, TableKind target, Func<object, bool> linked = null)
	{
		Column column = Add(name, ColumnRole.Link, ColumnDataType.Integer);
		column.Path = new MemberInfo[] { Member(rowType, member) };
		column.ValueType = typeof(int);
		column.Options.RecalculateOnOpen = true;
		column.Options.TableKind = target;
		column.Options.MaxIterations = -1;
		column.Linked = linked;
	}

	/// <summary>A link column whose index the model gives for the row's object (a gate's or consequence's results).</summary>
	private void Link(string name, TableKind target, Func<FaultTreeModel, int, int> find)
	{
		Column column = Add(name, ColumnRole.Link, ColumnDataType.Integer);
		column.ValueType = typeof(int);
		column.Options.RecalculateOnOpen = true;
		column.Options.TableKind = target;
		column.Options.MaxIterations = -1;
		column.Find = find;
	}

	/// <summary>
	/// A table of the entries an object holds: the object's position, the entry's position, then
	/// the entry's fields.
	/// </summary>
	private void Entries<TOwner, TEntry>(string name, string description, FaultTreeModel.ObjectType type, Func<TOwner, int> count, Func<TOwner, int, TEntry> get, Func<TOwner, int> add)
	{
		Name = name;
		Description = description;
		ObjectKind = type;
		Category = TableCategory.Entries;
		childCount = o => count((TOwner)o);
		childGet = (o, i) => get((TOwner)o, i);
		childAdd = o => add((TOwner)o);
		Column owner = Add("ObjectIndex", ColumnRole.ObjectIndex, ColumnDataType.Integer);
		owner.Options.RecalculateOnOpen = true;
		owner.Options.Description = "ID";
		owner.Options.TableKind = owners[type];
		Add("EntryIndex", ColumnRole.GroupIndex, ColumnDataType.Integer).Options.ValidateInputs = true;
		rowType = typeof(TEntry);
		AddMembers(typeof(TEntry), new MemberInfo[0]);
	}

	/// <summary>
	/// A table of the items of an object's entries (the positions of a gate's input under each of
	/// its roots): the object's, the entry's and the item's positions, then the item's fields.
	/// </summary>
	private void Items<TOwner, TEntry, TItem>(string name, string description, FaultTreeModel.ObjectType type, Func<TOwner, int> count, Func<TOwner, int, TEntry> get, Func<TOwner, int> add, Func<TEntry, int> itemCount, Func<TEntry, int, TItem> itemGet, Func<TEntry, int> itemAdd)
	{
		Entries<TOwner, TEntry>(name, description, type, count, get, add);
		columns.RemoveRange(2, columns.Count - 2);
		arrays.Clear();
		nested.Clear();
		this.itemCount = e => itemCount((TEntry)e);
		this.itemGet = (e, i) => itemGet((TEntry)e, i);
		this.itemAdd = e => itemAdd((TEntry)e);
		Add("ItemIndex", ColumnRole.ItemIndex, ColumnDataType.Integer).Options.CheckLoops = true;
		rowType = typeof(TItem);
		AddMembers(typeof(TItem), new MemberInfo[0]);
	}

	/// <summary>
	/// Failure models: the ID, the description, then the model's parameters at their ParameterKey
	/// (so that column index and key agree), the failure model's own fields filling the places
	/// between.
	/// </summary>
	private void FailureModels()
	{
		Objects("FailureModels", "Failure models", FaultTreeModel.ObjectType.FAILUREMODEL);
		List<Column> own = columns.GetRange(1, columns.Count - 1);
		columns.RemoveRange(1, columns.Count - 1);
		// The description comes first; the model's other fields fill the places before and
		// between the parameters.
		Column comment = own.Find(c => c.Options.Name == "Comment");
		own.Remove(comment);
		own.Insert(0, comment);
		MemberInfo settings = Member(typeof(RuleGroup), "Settings");
		// A parameter of the failure model itself (its Tag) is its own column, at the key's place.
		List<Column> keyed = own.FindAll(c => Enum.IsDefined(typeof(ParameterKey), c.Options.Name));
		own.RemoveAll(keyed.Contains);
		foreach (ParameterKey key in Enum.GetValues(typeof(ParameterKey)))
		{
			while (columns.Count < (int)key && own.Count > 0)
			{
				columns.Add(own[0]);
				own.RemoveAt(0);
			}
			Reserve((int)key);
			string member = key == ParameterKey.ModelType ? "Kind" : key == ParameterKey.ApproximationMethod ? "Approximation" : key.ToString();
			MemberInfo info = settings == null ? null : Member(MemberType(settings), member);
			Column column = info != null ? AddMember(new MemberInfo[] { settings, info }) : keyed.Find(c => c.Options.Name == member);
			if (info == null && column != null)
				columns.Add(column);
			// Coefficient0, CoefficientMin0, CoefficientMax0... are the elements of the model's three
			// coefficient arrays.
			int element;
			string name = key.ToString();
			if (column == null && settings != null && name.StartsWith("Coefficient") && int.TryParse(name.Substring(name.Length - 1), out element))
			{
				MemberInfo array = Member(MemberType(settings), name.StartsWith("CoefficientMin") ? "CoefficientMins" : name.StartsWith("CoefficientMax") ? "CoefficientMaxes" : "Coefficients");
				column = AddMember(new MemberInfo[] { settings, array }, typeof(double));
				column.Element = element;
			}
			if (column == null)
			{
				// A parameter the model does not hold keeps its place, so later keys still match
				// their columns; it is not saved.
				column = Add(key.ToString(), ColumnRole.Member, ColumnDataType.Double);
				column.Options.ShowDetails = true;
				column.Options.LogWarnings = true;
			}
			column.Options.Name = key.ToString();
		}
		columns.AddRange(own);
		// The model's unavailability and frequency at the lifetime, as the analysis works them out for
		// the events and blocks it is linked to (the Event Data and Block Data reports show them).
		Result<RuleGroup, double>("Q", "Q", (m, f) => AnalysisState.ComputeComponentResult(m, f.Settings, false, FaultTreeNode.OutcomeKind.Failure, m.Height, null).Numerator);
		Result<RuleGroup, double>("W", "w", (m, f) => AnalysisState.ComputeComponentResult(m, f.Settings, false, FaultTreeNode.OutcomeKind.Failure, m.Height, null).Value);
		Labels("ModelType", k => ReliabilityModel.GetModelTypeLabel((ReliabilityModel.ModelType)k));
	}

	/// <summary>
	/// The values of a choice column as its form lists them (the type of a failure model or CCF model,
	/// which their reports keep the rows of a type by), not as the enumeration names them.
	/// </summary>
	private void Labels(string name, Func<int, string> label)
	{
		string[] labels = columns.Find(c => c.Options.Name == name).Options.Labels;
		for (int i = 0; i < labels.Length; i++)
			labels[i] = label(i);
	}

	/// <summary>
	/// The results of a fault tree or event tree gate (its calculation), at the positions the
	/// results form and the report layouts read; the branch's own fields follow.
	/// </summary>
	private void FaultTreeResults()
	{
		Place(4, "OriginObjectType", "Kind", "Origin object type");
		Place(12, "Unavailability", "Calculation.Unavailability", "Unavailability");
		Place(13, "Frequency", "Calculation.FailureFrequency", "Frequency");
		Place(14, "CFI", "Calculation.Intensity", "Conditional failure intensity");
		Place(15, "ExpectedFailures", "Calculation.ExpectedFailures", "Expected number of failures");
		Place(18, "Unreliability", "Calculation.Unreliability", "Unreliability");
		Place(19, "MeanUnavailability", "Calculation.MeanUnavailability", "Mean unavailability");
		Place(20, "MTBF", "Calculation.Mtbf", "MTBF");
		Place(21, "MTTR", "Calculation.Mttr", "MTTR");
		Place(22, "MTTF", "Calculation.Mttf", "MTTF");
		Place(23, "TotalDownTime", "Calculation.ExpectedDowntime", "Total down time");
		Place(25, "Importance", "Calculation.ImportanceValue", "Importance");
		Place(26, "ConsequenceImportance", "Calculation.ImportanceValue", "Importance");
		string[] measures = { "Unavailability", "Frequency", "Intensity" };
		string[] titles = { "unavailability", "frequency", "CFI" };
		for (int m = 0; m < 3; m++)
		{
			Place(30 + 4 * m, measures[m] + "Upper", "Calculation." + measures[m] + "Upper", "Upper bound " + titles[m]);
			Place(31 + 4 * m, measures[m] + "Lower", "Calculation." + measures[m] + "Lower", "Lower bound " + titles[m]);
			Place(32 + 4 * m, measures[m] + "Mean", "Calculation." + measures[m] + "Mean", "Mean " + titles[m]);
			Place(33 + 4 * m, measures[m] + "StdDev", "Calculation." + measures[m] + "StdDev", "Standard deviation " + titles[m]);
		}
		string[] levels = { "90", "95", "99" };
		// Placed in order of position, so that each insertion leaves the earlier ones in place.
		for (int m = 0; m < 3; m++)
		{
			for (int l = 0; l < 3; l++)
				Place(42 + 6 * m + l, measures[m] + "TwoSidedLower" + levels[l], "Calculation." + measures[m] + "TwoSidedLower" + levels[l], levels[l] + "% two-sided lower bound for " + titles[m]);
			for (int l = 0; l < 3; l++)
				Place(45 + 6 * m + l, measures[m] + "TwoSidedUpper" + levels[l], "Calculation." + measures[m] + "TwoSidedUpper" + levels[l], levels[l] + "% two-sided upper bound for " + titles[m]);
		}
		for (int m = 0; m < 3; m++)
		{
			for (int l = 0; l < 3; l++)
				Place(60 + 3 * m + l, measures[m] + "Upper" + levels[l], "Calculation." + measures[m] + "Upper" + levels[l], levels[l] + "% upper bound for " + titles[m]);
		}
		Place(69, "CumulativeFrequency", "Calculation.CumulativeFrequency", "Cumulative frequency");
		// A consequence's risk (its frequency times its weight), after its cumulative frequency as CalculationSettings keeps them.
		Place(70, "Risk", "Calculation.Risk", "Risk");
		Place(71, "UnavailabilityPerTime", "Calculation.UnavailabilityPerTime", "Unavailability per unit time");
		Place(72, "UnavailabilityReciprocal", "Calculation.UnavailabilityReciprocal", "Reciprocal of unavailability");
		// The branch's Column (its place in the results layout), which the risk displaced, goes last; the fields after it keep their places.
		Column column = columns.Find(c => c.Options.Name == "Column");
		columns.Remove(column);
		columns.Add(column);
		// The gate a pseudo gate stands for (PlanLayout: Target, of kind Gate), where the time profile report reads it.
		Link("OriginObjectID", "Target", TableKind.const_61, row => ((EventTreeBranch)row).Kind == EventTreeBranch.EventKind.Gate);
		Move(74);
	}

	/// <summary>The results of an RBD block (its layout's results), at the positions the results form reads.</summary>
	private void RbdResults()
	{
		// The block whose results the pseudo gate holds, where the time profile report reads it.
		Link("OriginObjectID", TableKind.const_56, ResultsBlock);
		Move(4);
		Place(7, "Unavailability", "Layout.Unavailability", "Unavailability");
		Place(8, "Frequency", "Layout.FailureFrequency", "Frequency");
		Place(9, "CFI", "Layout.ConditionalFailureIntensity", "Conditional failure intensity");
		Place(10, "Unreliability", "Layout.Unreliability", "Unreliability");
		Place(14, "Availability", "Layout.Availability", "Availability");
		Place(15, "SteadyStateUnavailability", "Layout.SteadyStateUnavailability", "Steady state unavailability");
		Place(16, "MTTF", "Layout.Mttf", "MTTF");
		Place(17, "MTTR", "Layout.Mttr", "MTTR");
		Place(18, "MTBF", "Layout.Mtbf", "MTBF");
		Place(19, "MTTFF", "Layout.MeanTimeToFirstFailure", "Mean time to first failure");
		Place(21, "Importance", "Layout.ImportanceValue", "Importance");
		Place(26, "CFIBound", "Layout.ConditionalFailureIntensity", "Conditional failure intensity");
		Place(27, "ExpectedFailures", "Layout.ExpectedFailures", "Expected number of failures");
	}

	/// <summary>
	/// The time profile points of a pseudo gate (AnalysisState.SolveProfile, UpdateDerivedValues), at
	/// the positions the report layouts read; the pseudo gate's ID joins them to the results.
	/// </summary>
	private void TimeProfile(string time, string unavailability, string frequency, string unreliability, string intensity)
	{
		Category = TableCategory.Results;
		IsHidden = true;
		columns[0].Options.Name = "PseudoGate";
		Place(2, "Time", time, "Time");
		Place(3, "Unavailability", unavailability, "Unavailability");
		Place(4, "Frequency", frequency, "Frequency");
		Place(5, "Unreliability", unreliability, "Unreliability");
		Place(6, "CFI", intensity, "Conditional failure intensity");
	}

	/// <summary>The Markov model's totals and lifetime, at the positions the model form reads.</summary>
	private void MarkovModels()
	{
		Place(19, "MeanUnavailability", "Results.MeanUnavailability", "Mean unavailability");
		Place(20, "MeanAvailability", "Results.MeanAvailability", "Mean availability");
		Place(21, "DownTime", "Results.DownTime", "Total down time");
		Place(22, "UpTime", "Results.UpTime", "Total up time");
		Place(23, "MaxError", "Results.MaxError", "Maximum error");
		Place(24, "FinalError", "Results.FinalError", "Final error");
		Place(25, "ProbabilityDrift", "Results.ProbabilityDrift", "Probability drift");
		Place(26, "MinStepUsed", "Results.MinStepUsed", "Minimum time step used");
		Place(27, "MaxStepUsed", "Results.MaxStepUsed", "Maximum time step used");
		Place(28, "Lifetime", "Lifetime", "Lifetime");
	}

	/// <summary>
	/// An FMECA block's identification as the FMECA reports head it ("Desc, part, ref, LCN": its
	/// description, part number, reference ID and LCN as FMBlockForm enters them, those given) and its
	/// function again for the Design-Process FMEA ("Item function"). Worked out for the row, not saved.
	/// </summary>
	private void FmBlocks()
	{
		Result<ModelData, string>("Identification", "Desc, part, ref, LCN",
			(m, b) => string.Join(", ", Array.FindAll(new[] { b.Title, b.Author, b.Source, b.Reference }, text => !string.IsNullOrEmpty(text))));
		Result<ModelData, string>("ItemFunction", "Item function", (m, b) => b.Label);
	}

	/// <summary>
	/// A failure mode's effects, contributors and severity as the FMECA reports read them: its
	/// immediate effects (the modes it leads to, "Higher effect"), the next level's (theirs), its end
	/// effects, the modes that lead to it (immediate contributors: its contributor list, which
	/// FmeaFileTransfer.SortContributorLists keeps) and the lowest of those (root contributors), each
	/// named as Report Options' FMECA page asks (ID, description or both, the IDs delimited by its ID
	/// delimiter, NONE where there is none if "Print NONE" is ticked), and its severity. Worked out for the row, not saved.
	/// </summary>
	private void FmModes()
	{
		Result<FmMode, string>("ImmediateEffects", "Immediate effects", (m, f) => ModeList(m, Effects(f), StartupSettings.Settings.fmReportImmediateEffectsIdenticationMode));
		Result<FmMode, string>("NextLevelEffects", "Next level effects",
			(m, f) => ModeList(m, Effects(f).SelectMany(e => Effects(m.GetFmMode(e))).Distinct().ToList(), StartupSettings.Settings.fmReportNextLevelEffectsIdenticationMode));
		Result<FmMode, string>("EndEffects", "End effects",
			(m, f) => ModeList(m, Reach(m, f, Effects).Where(e => FmeaFileTransfer.IsEndEffect(m, m.GetFmMode(e))).ToList(), StartupSettings.Settings.fmReportEndEffectsIdenticationMode));
		Result<FmMode, string>("ImmediateContributors", "Immediate contributors", (m, f) => ModeList(m, f.Selections, StartupSettings.Settings.fmReportImmediateContributorsIdenticationMode));
		Result<FmMode, string>("RootContributors", "Root contributors",
			(m, f) => ModeList(m, Reach(m, f, c => c.Selections).Where(c => m.GetFmMode(c).Selections.Count == 0).ToList(), StartupSettings.Settings.fmReportRootContributorsIdenticationMode));
		Result<FmMode, string>("Severity", "Severity", (m, f) => f.GroupIndex < 0 ? "" : Identify(m.GetFmSeverity(f.GroupIndex).Name, m.GetFmSeverity(f.GroupIndex).Description, StartupSettings.Settings.fmReportSeverityIdenticationMode));
	}

	private static List<int> Effects(FmMode mode)
	{
		return mode.Items.Select(item => item.Index).Where(index => index >= 0).ToList();
	}

	/// <summary>The modes reached from a mode by following a step (its effects or its causes), in the order reached.</summary>
	private static List<int> Reach(FaultTreeModel model, FmMode mode, Func<FmMode, List<int>> step)
	{
		List<int> reached = new List<int>();
		for (List<int> next = step(mode); next.Count > 0; next = next.SelectMany(i => step(model.GetFmMode(i))).Where(i => !reached.Contains(i)).Distinct().ToList())
			reached.AddRange(next.Where(i => !reached.Contains(i)));
		return reached;
	}

	private static string ModeList(FaultTreeModel model, List<int> modes, ReliabilityWorkbench.ApplicationSettings.ReportIdentificationMode identification)
	{
		if (modes.Count == 0)
			return StartupSettings.Settings.fmReportPrintNone ? "NONE" : "";
		return string.Join(StartupSettings.Settings.fmReportIdDelimiter + " ", modes.Select(i => Identify(model.GetFmMode(i).Name, model.GetFmMode(i).Label, identification)));
	}

	private static string Identify(string id, string description, ReliabilityWorkbench.ApplicationSettings.ReportIdentificationMode identification)
	{
		switch (identification)
		{
			case ReliabilityWorkbench.ApplicationSettings.ReportIdentificationMode.ID: return id;
			case ReliabilityWorkbench.ApplicationSettings.ReportIdentificationMode.DESCRIPTION: return description;
			default: return string.IsNullOrEmpty(description) ? id : id + ": " + description;
		}
	}

	/// <summary>The output points of a Markov model (MarkovModel.GetResult), at the positions the model form reads.</summary>
	private void MarkovResults()
	{
		Category = TableCategory.Results;
		IsHidden = true;
		Place(2, "Time", "Depth", "Time");
		Place(3, "Unavailability", "Width", "Unavailability");
		Place(4, "Availability", "Height", "Availability");
		Place(5, "Unreliability", "Left", "Unreliability");
		Place(6, "Reliability", "Top", "Reliability");
		Place(7, "FailureFrequency", "Right", "Failure frequency");
		Place(8, "RepairFrequency", "Bottom", "Repair frequency");
		Place(9, "FailureRate", "Radius", "Failure rate");
		Place(10, "RepairRate", "Angle", "Repair rate");
		Place(11, "CumulativeFailures", "Offset", "Number of failures");
		Place(12, "CumulativeRepairs", "Spacing", "Number of repairs");
	}

	/// <summary>
	/// The event trees, one row each (an event tree's column headers, whose Index is its root
	/// branch), as the Event Trees report reads them (ReportCatalog): 2 its ID and 3 its description
	/// (NewEventTreeForm), 4 its type (primary or secondary), 5 its frequency as the analysis left it
	/// on the root branch (the initiator's, or the sum of the branches transferring to a secondary
	/// tree), 8 the trees whose branches transfer to it and 9 the secondary trees its branches
	/// transfer to (ETBranchForm: TopIndex). Worked out for the row, not saved; the headers' own
	/// fields fill the places between.
	/// </summary>
	private void EventTrees()
	{
		Result<EventSequence, string>("EventTreeID", "ID", (m, h) => Root(m, h.Index).Name);
		Result<EventSequence, string>("Description", "Description", (m, h) => Root(m, h.Index).Description);
		Result<EventSequence, string>("Type", "Type", (m, h) => Translator.Translate(Root(m, h.Index).Kind == EventNode.EventKind.SecondaryEventTree ? "Secondary event tree" : "Primary event tree"));
		Result<EventSequence, double>("Frequency", "Frequency", (m, h) => Root(m, h.Index).Frequency);
		Result<EventSequence, string>("TransfersIn", "Transfers in", (m, h) => Transfers(m, b => b.TopIndex == h.Index, b => b.GroupIndex));
		Result<EventSequence, string>("TransfersOut", "Transfers out", (m, h) => Transfers(m, b => b.GroupIndex == h.Index && b.TopIndex != -1, b => b.TopIndex));
		Position(new Dictionary<int, string> { { 2, "EventTreeID" }, { 3, "Description" }, { 4, "Type" }, { 5, "Frequency" }, { 8, "TransfersIn" }, { 9, "TransfersOut" } });
	}

	/// <summary>The root branch of an event tree, or a blank branch where the index names none.</summary>
	private static EventNode Root(FaultTreeModel model, int index)
	{
		return index >= 0 && index < model.EtBranchCount() ? model.GetEtBranch(index) : new EventNode("");
	}

	/// <summary>The IDs of the event trees (root branches) that the branches chosen lead to, each once, as text.</summary>
	private static string Transfers(FaultTreeModel model, Func<EventNode, bool> chosen, Func<EventNode, int> tree)
	{
		List<string> trees = new List<string>();
		for (int i = 0; i < model.EtBranchCount(); i++)
		{
			EventNode branch = model.GetEtBranch(i);
			if (chosen(branch) && tree(branch) >= 0 && tree(branch) < model.EtBranchCount() && !trees.Contains(model.GetEtBranch(tree(branch)).Name))
				trees.Add(model.GetEtBranch(tree(branch)).Name);
		}
		return string.Join(", ", trees.ToArray());
	}

	/// <summary>
	/// The prediction reports' table (ReportCatalog: Parts List, Parameters, Pi Factors, Failure Rates
	/// and the significant component failure rates plot), one row per prediction block, at the
	/// positions the layouts read, named as the block form (PDBlockForm) labels them: 1 the
	/// description, 4 the category, 5 the part number, 16 the ID (the reports' order, the plot's
	/// axis), 18 the standard, 37 the quantity ("N"), 42 the failure rate (of the quantity), 43 the
	/// failure rate of one part, 48 the contribution (%), 62 the factors the calculation gave and 64
	/// the parameters, as text. The block's other fields fill the places between. Not saved, nor
	/// written back by the automation DataSet: its first column is the block's position.
	/// </summary>
	private void PredictionReport()
	{
		Objects("Standard", "Standard", FaultTreeModel.ObjectType.PDBLOCK);
		Category = TableCategory.Results;
		SupportsLinks = IsSortable = false;
		RepeatOf(TableKind.const_20);
		columns[0].Options.Name = columns[0].Options.Description = "ObjectIndex";
		columns.Find(c => c.Options.Name == "Name").Options.Name = "ID";
		columns.RemoveAll(c => c.Options.Name == "Kind");
		Result<RbdBlock, string>("Kind", "Category", (m, b) => CodeRegistry.Components[(int)b.Kind].Notes);
		Result<RbdBlock, string>("Standard", "Standard", (m, b) => Standard(b));
		Result<RbdBlock, int>("Quantity", "Quantity", (m, b) => Quantity(b));
		Result<RbdBlock, double>("PartFailureRate", "Part failure rate", (m, b) => b.Minimum / Math.Max(1, Quantity(b)));
		Result<RbdBlock, string>("PiFactors", "Pi factors", (m, b) => Factors(b));
		Result<RbdBlock, string>("Parameters", "Parameters", (m, b) => Parameters(b));
		columns.Find(c => c.Options.Name == "Label").Options.Description = "Description";
		columns.Find(c => c.Options.Name == "Notes").Options.Description = "Part number";
		columns.Find(c => c.Options.Name == "Minimum").Options.Description = "Failure rate";
		columns.Find(c => c.Options.Name == "Weight").Options.Description = "Contribution (%)";
		AddArrays();
		arrays.Clear();
		columns.ForEach(c => c.Options.ShowDetails = true);
		Position(new Dictionary<int, string> { { 16, "ID" }, { 1, "Label" }, { 4, "Kind" }, { 5, "Notes" }, { 18, "Standard" }, { 37, "Quantity" },
			{ 42, "Minimum" }, { 43, "PartFailureRate" }, { 48, "Weight" }, { 62, "PiFactors" }, { 64, "Parameters" } });
	}

	/// <summary>
	/// The functional hazards (SSAFailureForm's failures): their function and the effect of each
	/// category by name, and the columns the Safety Assessment reports read (ReportCatalog: FHA
	/// Summary, FHA Detailed, Verification, SSA) as the Safety Assessment helpers give them: the
	/// effects, the classification (by ID, and as the form shows it), the phases, environments,
	/// detection methods and documents (by ID, and by description), the verification object and
	/// method, the probability requirement and whether it is achieved. Those worked out are not saved.
	/// </summary>
	private void FunctionalHazards()
	{
		Objects("SSAFailures", "Functional hazards", FaultTreeModel.ObjectType.SSAFAILURE);
		Link("Function", "Index", TableKind.const_112);
		for (int category = 0; category < StartupManager.DefaultRetryCount; category++)
		{
			int column = category;
			Link("Effect" + (category + 1), TableKind.const_117, (m, i) => m.GetSsaFailure(i).ColumnIndices[column]);
		}
		FaultTreeModel.ObjectType failure = FaultTreeModel.ObjectType.SSAFAILURE;
		Func<FaultTreeModel.ObjectType, bool, Func<FaultTreeModel, EventNode2, string>> items = (type, described) => (m, f) => AnalysisHelpers.GetLinkedItemsText(failure, type, m, m.FindSsaFailureIndex(f.Label), described);
		Result<EventNode2, string>("Effect", "Effect", (m, f) => Effects(m, m.FindSsaFailureIndex(f.Label)));
		Result<EventNode2, string>("Classification", "Classification", (m, f) => AnalysisHelpers.GetBestMatchDescription(failure, m, m.FindSsaFailureIndex(f.Label), false));
		Result<EventNode2, string>("ClassificationDescription", "Classification", (m, f) => AnalysisHelpers.GetBestMatchDescription(failure, m, m.FindSsaFailureIndex(f.Label), true));
		Result("Phases", "Phases", items(FaultTreeModel.ObjectType.SSAPHASE, false));
		Result("PhaseDescriptions", "Phases", items(FaultTreeModel.ObjectType.SSAPHASE, true));
		Result("Environments", "Environments", items(FaultTreeModel.ObjectType.SSAENVIRONMENT, false));
		Result("Detection", "Detection", items(FaultTreeModel.ObjectType.SSADETECTIONMETHOD, false));
		Result("Documents", "Documents", items(FaultTreeModel.ObjectType.SSADOCUMENT, false));
		Result("SupportingDocuments", "Supporting documents", items(FaultTreeModel.ObjectType.SSADOCUMENT, true));
		Result<EventNode2, string>("Object", "Probability verification object", (m, f) => AnalysisHelpers.GetObjectLabel(m, f.Attributes));
		Result<EventNode2, string>("Method", "Probability verification method", (m, f) => AnalysisHelpers.GetObjectTypeLabel(f.Attributes));
		Result<EventNode2, double>("Requirement", "Probability requirement", (m, f) => AnalysisHelpers.GetMinimumRequiredValue(f, m));
		Result<EventNode2, string>("RequirementStatus", "Requirement status", (m, f) => AnalysisHelpers.GetAchievementStatus(failure, m, m.FindSsaFailureIndex(f.Label)));
	}

	/// <summary>A functional hazard's effects, one line for each category that has one (its description, else its ID).</summary>
	private static string Effects(FaultTreeModel model, int index)
	{
		List<string> effects = new List<string>();
		for (int category = 0; category < StartupManager.DefaultRetryCount; category++)
		{
			string effect = AnalysisHelpers.GetItemName(FaultTreeModel.ObjectType.SSAFAILURE, model, index, false, category);
			if (effect.Length > 0)
				effects.Add(effect);
		}
		return string.Join("\n", effects.ToArray());
	}

	/// <summary>
	/// A prediction block's category as its form (PDBlockForm) and the reports name it, and the standard and
	/// quantity the form shows, which no member holds: worked out for the row, not saved.
	/// </summary>
	private void PdBlocks()
	{
		Labels("Kind", CategoryName);
		Result<RbdBlock, string>("Standard", "Standard", (m, b) => Standard(b));
		Result<RbdBlock, int>("Quantity", "Quantity", (m, b) => Quantity(b));
	}

	/// <summary>A prediction category as the block and derating forms and the reports name it.</summary>
	private static string CategoryName(int kind)
	{
		return kind < CodeRegistry.Components.Count ? CodeRegistry.Components[kind].Notes : ValueName(typeof(CodeRegistry.ComponentKind), kind);
	}

	/// <summary>The standard of a prediction block's category; none for a block with no category (a system or sub-system).</summary>
	private static string Standard(RbdBlock block)
	{
		return CodeRegistry.IsNonPdComponent(block.Kind) ? "" : CodeRegistry.GetCatalogName((CodeRegistry.CatalogKind)CodeRegistry.Components[(int)block.Kind].MinIndex);
	}

	/// <summary>A prediction block's quantity (its part count), where its category takes one.</summary>
	private static int Quantity(RbdBlock block)
	{
		RankedEntry quantity = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.Quantity);
		return quantity.IsSelected ? quantity.Rank : 1;
	}

	/// <summary>The factors the last calculation gave a prediction block (Values, in the order of its category's results), as "result code=value" text.</summary>
	private static string Factors(RbdBlock block)
	{
		List<int> codes = CodeRegistry.Components[(int)block.Kind].Offsets;
		List<string> factors = new List<string>();
		for (int i = 0; i < codes.Count && i < block.Values.Length; i++)
			factors.Add(codes[i] + "=" + ValueConverter.FormatNumber(block.Values[i]));
		return string.Join(", ", factors.ToArray());
	}

	/// <summary>A prediction block's parameters but its quantity, as its form's parameter page shows them, as "name=value" text.</summary>
	private static string Parameters(RbdBlock block)
	{
		List<int> ids = CodeRegistry.Components[(int)block.Kind].Indices;
		List<string> parameters = new List<string>();
		for (int i = 0; i < ids.Count && i < block.Entries.Length; i++)
		{
			ScenarioSummary parameter = CodeRegistry.Parameters[ids[i]];
			Reading reading = block.Entries[i];
			LabelPair choice = parameter.CurrentStage == ScenarioSummary.Stage.Third && parameter.Selections.Contains(reading.Level) ? CodeRegistry.Choices[reading.Level] : null;
			string value = choice != null ? (choice.Description.Length > 0 ? choice.Description : choice.Title) : parameter.CurrentStage == ScenarioSummary.Stage.Second ? ValueConverter.FormatNumber(reading.Weight) : reading.Level.ToString();
			if (ids[i] != (int)CodeRegistry.ParameterId.Quantity)
				parameters.Add((parameter.Description.Length > 0 ? parameter.Description : parameter.Name) + "=" + value);
		}
		return string.Join(", ", parameters.ToArray());
	}

	/// <summary>
	/// A cut set of the results a table lists: the set, its number in the list, the totals its
	/// importance is a share of (Q, w) and, for a risk category, its consequence.
	/// </summary>
	private class CutSetRow
	{
		public GroupItem Set;
		public int Number;
		public double TotalQ, TotalW;
		public ItemSettings Consequence;
		public AnalysisState.SearchMode Mode;
	}

	/// <summary>
	/// The minimal cut sets of the gate, consequence, risk category or block whose results are
	/// chosen (FTETResultsForm, RBDResultsForm, the DataSet's update methods), one row each, under
	/// the headings of the results forms: No., Q, w, the minimal cut set (by ID and by
	/// description), the set's share of the total (Q and w importance) and, for a risk category,
	/// the consequence, the risk and its importance.
	/// </summary>
	private void CutSets(string name, string description, Func<FaultTreeModel, List<CutSetRow>> rows)
	{
		Results(name, description, rows);
		Result<CutSetRow, int>("Number", "No.", (m, r) => r.Number);
		Result<CutSetRow, string>("CutSet", "Minimal cut set", (m, r) => AnalysisState.BuildJoinedText(m, r.Set, false, r.Mode, LengthLimit.Limited));
		Result<CutSetRow, string>("CutSetDescription", "Minimal cut set", (m, r) => AnalysisState.BuildJoinedText(m, r.Set, true, r.Mode, LengthLimit.Limited));
		Result<CutSetRow, int>("Order", "Order", (m, r) => r.Set.Indices.Count);
		Result<CutSetRow, double>("Unavailability", "Q", (m, r) => Totals(m, r).Numerator);
		Result<CutSetRow, double>("Frequency", "w", (m, r) => Totals(m, r).Value);
		Result<CutSetRow, double>("UnavailabilityImportance", "Q Importance", (m, r) => r.TotalQ == 0.0 ? 0.0 : Totals(m, r).Numerator / r.TotalQ);
		Result<CutSetRow, double>("FrequencyImportance", "w Importance", (m, r) => r.TotalW == 0.0 ? 0.0 : Totals(m, r).Value / r.TotalW);
		if (Kind != TableKind.Cut_Risk)
			return;
		// A risk category's sets are its consequences' sequences, which have a frequency: w before Q, as the risk report reads it (6).
		columns.Reverse(6, 2);
		columns.Reverse(8, 2);
		Result<CutSetRow, string>("Consequence", "Consequence", (m, r) => r.Consequence.Name);
		Result<CutSetRow, double>("RiskImportance", "Risk Importance", (m, r) => m.NodeCatalogValue.Totals[r.Consequence.Index] == 0.0 ? 0.0 : Totals(m, r).Value * r.Consequence.Weight / m.NodeCatalogValue.Totals[r.Consequence.Index]);
		Result<CutSetRow, double>("Risk", "Risk", (m, r) => Totals(m, r).Value * r.Consequence.Weight);
	}

	private static MarkovRate Totals(FaultTreeModel model, CutSetRow row)
	{
		return row.Mode == AnalysisState.SearchMode.Rbd ? AnalysisState.ComputeGroupedTotalsAlt(model, row.Set) : AnalysisState.ComputeGroupedTotals(model, row.Set);
	}

	/// <summary>The sets of a results branch, expanded when they were asked for and made, as the results form shows them.</summary>
	private static void AddSets(List<CutSetRow> rows, FaultTreeModel model, EventTreeBranch branch, ItemSettings consequence)
	{
		ElementGroup sets = model.EnableLogging && model.SignAssembly ? branch.FalseBranch : branch.TrueBranch;
		for (int i = 0; i < sets.Entries.Count; i++)
			rows.Add(new CutSetRow { Set = sets.Entries[i], Number = i + 1, TotalQ = branch.Calculation.UpperBound, TotalW = branch.Calculation.Shape, Consequence = consequence, Mode = AnalysisState.SearchMode.Default });
	}

	/// <summary>The cut sets of the gate whose results are chosen (ActiveIndex, the results pseudo gate).</summary>
	private static List<CutSetRow> GateCutSets(FaultTreeModel model)
	{
		List<CutSetRow> rows = new List<CutSetRow>();
		if (model.ActiveIndex >= 0 && model.ActiveIndex < model.PseudoGateCount() && model.GetPseudoGate(model.ActiveIndex).Kind == EventTreeBranch.EventKind.Gate)
			AddSets(rows, model, model.GetPseudoGate(model.ActiveIndex), null);
		return rows;
	}

	/// <summary>The cut sets of the consequence whose results are chosen (CachedCount2).</summary>
	private static List<CutSetRow> ConsequenceCutSets(FaultTreeModel model)
	{
		List<CutSetRow> rows = new List<CutSetRow>();
		int terminal = model.CachedCount2 >= 0 && model.CachedCount2 < model.ConsequenceCount() ? model.ResolveGateIndex(model.CachedCount2) : -1;
		if (terminal >= 0 && terminal < model.PseudoGateCount() && model.GetPseudoGate(terminal).Kind == EventTreeBranch.EventKind.Consequence)
			AddSets(rows, model, model.GetPseudoGate(terminal), null);
		return rows;
	}

	/// <summary>The cut sets of every consequence in the risk category whose results are chosen (CachedCount3).</summary>
	private static List<CutSetRow> RiskCutSets(FaultTreeModel model)
	{
		List<CutSetRow> rows = new List<CutSetRow>();
		for (int i = 0; model.CachedCount3 >= 0 && i < model.PseudoGateCount(); i++)
		{
			EventTreeBranch branch = model.GetPseudoGate(i);
			if (branch.Kind == EventTreeBranch.EventKind.Consequence && model.GetConsequence(branch.Target).Index == model.CachedCount3)
				AddSets(rows, model, branch, model.GetConsequence(branch.Target));
		}
		return rows;
	}

	/// <summary>The cut sets of the block whose results are chosen (MaxItems; its results block is its Level).</summary>
	private static List<CutSetRow> BlockCutSets(FaultTreeModel model)
	{
		List<CutSetRow> rows = new List<CutSetRow>();
		int index = model.MaxItems >= 0 && model.MaxItems < model.RbdPseudoGateCount() ? model.GetRbdPseudoGate(model.MaxItems).Level : -1;
		if (index < 0 || index >= model.RbdPseudoGateCount())
			return rows;
		Block block = model.GetRbdPseudoGate(index);
		ElementGroup sets = model.ShowPreview && model.OptionNu ? block.End : block.Start;
		for (int i = 0; i < sets.Entries.Count; i++)
			rows.Add(new CutSetRow { Set = sets.Entries[i], Number = i + 1, TotalQ = block.Layout.Unavailability, TotalW = block.Layout.FailureFrequency, Mode = AnalysisState.SearchMode.Rbd });
		return rows;
	}

	/// <summary>
	/// The importance measures of the events (or event groups) of the chosen gate, consequence,
	/// risk category or block, as the results forms last worked them out (the model's importance
	/// lists), under the forms' headings: the measures in the order of their members (Metric1
	/// Fussell-Vesely, Metric2 Birnbaum, Metric3 Barlow-Proschan, Metric5 Sequential, Metric7 Risk
	/// Reduction Worth, Metric8 Risk Achievement Worth; Metric4 and Metric6 after them).
	/// </summary>
	private void Importance(string name, string description, Func<FaultTreeModel, ChannelGroup> list, bool groups)
	{
		Results<ExtendedItem>(name, description, m => list(m).Children);
		bool rbd = Kind == TableKind.ImportanceBlock;
		if (groups)
			Result<ExtendedItem, string>("GroupID", "Group ID", (m, e) => m.GetPrimaryEventGroup(e.Index).Name);
		else
		{
			Result<ExtendedItem, int>("EventIndex", "Event index", (m, e) => e.Index);
			Result<ExtendedItem, string>("EventID", "Event ID", (m, e) => rbd ? AnalysisState.FormatAlternateOperandLabel(m, e.Index, false) : AnalysisState.FormatOperandLabel(m, e.Index, false));
			Result<ExtendedItem, string>("Description", "Description", (m, e) => rbd ? AnalysisState.FormatAlternateOperandLabel(m, e.Index, true) : AnalysisState.FormatOperandLabel(m, e.Index, true));
		}
		Result<ExtendedItem, double>("FussellVesely", AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.FussellVesely), (m, e) => e.Metric1);
		Result<ExtendedItem, double>("Birnbaum", AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Birnbaum), (m, e) => e.Metric2);
		Result<ExtendedItem, double>("BarlowProschan", AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.BarlowProschan), (m, e) => e.Metric3);
		Result<ExtendedItem, double>("Sequential", AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Sequential), (m, e) => e.Metric5);
		Result<ExtendedItem, double>("Metric4", "Metric 4", (m, e) => e.Metric4);
		Result<ExtendedItem, double>("Metric6", "Metric 6", (m, e) => e.Metric6);
		Result<ExtendedItem, double>("RiskReductionWorth", AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskReductionWorth), (m, e) => e.Metric7);
		Result<ExtendedItem, double>("RiskAchievementWorth", AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskAchievementWorth), (m, e) => e.Metric8);
	}

	/// <summary>
	/// The confidence correlation of each failure model (the pseudo models, FTETResultsForm's
	/// correlation view) with the chosen gate's unavailability, frequency and CFI, the chosen
	/// consequence's frequency and the chosen risk category's risk.
	/// </summary>
	private void Correlations()
	{
		Objects("Correlation", "Confidence correlation", FaultTreeModel.ObjectType.PSEUDOMODEL);
		columns.RemoveRange(1, columns.Count - 1);
		Category = TableCategory.Results;
		SupportsLinks = IsSortable = false;
		RepeatOf(TableKind.const_77);
		Result<Channel, string>("FailureModelID", "Failure Model ID", (m, c) => CorrelatedModel(m, c).Name);
		Result<Channel, string>("Description", "Description", (m, c) => CorrelatedModel(m, c).Comment);
		Result<Channel, double>("GateUnavailability", AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.Unavailability), (m, c) => c.Maximum);
		Result<Channel, double>("GateFrequency", AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.Frequency), (m, c) => c.Offset);
		Result<Channel, double>("GateCFI", "Conditional failure intensity", (m, c) => c.Scale);
		Result<Channel, double>("ConsequenceFrequency", AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.Frequency), (m, c) => c.Gain);
		Result<Channel, double>("Risk", AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.Risk), (m, c) => c.Threshold);
	}

	/// <summary>The failure model whose correlation a pseudo model holds: the one at its position.</summary>
	private static RuleGroup CorrelatedModel(FaultTreeModel model, Channel correlation)
	{
		for (int i = 0; i < model.PseudoModelCount() && i < model.FailureModelCount(); i++)
		{
			if (model.GetPseudoModel(i) == correlation)
				return model.GetFailureModel(i);
		}
		return new RuleGroup("");
	}

	/// <summary>A hidden table of results, one row per item of a list the model gives (the project owns them).</summary>
	private void Results<TRow>(string name, string description, Func<FaultTreeModel, List<TRow>> rows)
	{
		Entries<FaultTreeModel, TRow>(name, description, FaultTreeModel.ObjectType.PROJECT, m => rows(m).Count, (m, i) => rows(m)[i], m => rows(m).Count);
		columns.RemoveRange(2, columns.Count - 2);
		Category = TableCategory.Results;
		IsHidden = true;
	}

	/// <summary>A column of results worked out for the row, not saved, under the caption the results form gives it.</summary>
	private void Result<TRow, TValue>(string name, string caption, Func<FaultTreeModel, TRow, TValue> compute)
	{
		Column column = Add(name, ColumnRole.Result, typeof(TValue) == typeof(string) ? ColumnDataType.String : typeof(TValue) == typeof(int) ? ColumnDataType.Integer : ColumnDataType.Double);
		column.ValueType = typeof(TValue);
		column.Options.Description = caption;
		column.Options.ShowDetails = true;
		if (typeof(TValue) == typeof(string))
			column.Options.LengthLimit = LengthLimit.Memo;
		column.Compute = (m, row) => compute(m, (TRow)row);
	}

	/// <summary>
	/// Puts the column of a member (a dotted path from the row's object) at the position its
	/// callers read, under the name and caption they use; positions the table does not reach yet
	/// are filled by Reserve.
	/// </summary>
	private void Place(int index, string name, string path, string caption)
	{
		Column column = columns.Find(c => c.Path != null && c.Path.Length == 1 && c.Path[0].Name == path);
		if (column != null)
			columns.Remove(column);
		else
		{
			List<MemberInfo> members = new List<MemberInfo>();
			Type type = rowType;
			foreach (string part in path.Split('.'))
			{
				MemberInfo info = Member(type, part);
				members.Add(info);
				type = MemberType(info);
			}
			column = AddMember(members.ToArray());
			columns.Remove(column);
		}
		Reserve(index);
		columns.Insert(index, column);
		column.Options.Name = name;
		column.Options.Description = caption;
		PropertyInfo property = column.Path[column.Path.Length - 1] as PropertyInfo;
		if (property != null && !property.CanWrite)
			column.Options.ShowDetails = true;
	}

	/// <summary>
	/// The block whose results (and time profile) an RBD pseudo gate holds: a selected block's
	/// button names that pseudo gate by its Order (PlanFlagLayout, MarkSelectedTargets); or -1.
	/// </summary>
	private static int ResultsBlock(FaultTreeModel model, int index)
	{
		for (int i = 0; i < model.RbdPseudoEventCount(); i++)
		{
			BlockGroup group = model.GetRbdPseudoEvent(i);
			if (group.IsSelected && group.Order == index)
				return group.Index;
		}
		return -1;
	}

	/// <summary>Moves the column added last to the position its callers read.</summary>
	private void Move(int index)
	{
		Column column = columns[columns.Count - 1];
		columns.RemoveAt(columns.Count - 1);
		columns.Insert(index, column);
	}

	/// <summary>
	/// Widens the table to this many columns with empty columns that are not saved: positions the
	/// report layouts (ReportCatalog) or a form read for which no member of the model is known.
	/// </summary>
	private void Reserve(int count)
	{
		while (columns.Count < count)
			Add("Column" + columns.Count, ColumnRole.Member, ColumnDataType.Double).Options.ShowDetails = true;
	}

	/// <summary>The number of columns the report layouts of ReportCatalog read, per table.</summary>
	private static readonly Dictionary<TableKind, int> reportColumns = new Dictionary<TableKind, int>
	{
		{ TableKind.FunctionalHazard, 55 },
		{ TableKind.Profile_RBD, 6 }, { TableKind.Profile_FT, 6 }, { TableKind.FMBlock, 126 }
	};

	private Column Add(string name, ColumnRole role, ColumnDataType type)
	{
		Column column = new Column();
		column.Role = role;
		column.Options.Name = name;
		column.Options.Description = name;
		column.Options.DataType = type;
		columns.Add(column);
		return column;
	}

	private void AddMembers(Type type, MemberInfo[] parent)
	{
		foreach (MemberInfo info in type.GetMembers(BindingFlags.Public | BindingFlags.Instance))
		{
			MemberInfo[] path = new MemberInfo[parent.Length + 1];
			parent.CopyTo(path, 0);
			path[parent.Length] = info;
			string name = parent.Length > 0 ? parent[parent.Length - 1].Name + info.Name : info.Name;
			// A field named like the key column but for case (LogicGate.Id beside ID) is one name to a
			// database: its column is named ObjectId.
			if (name != "ID" && string.Equals(name, "ID", StringComparison.OrdinalIgnoreCase))
				name = "ObjectId";
			if (!Stored(info) || columns.Find(c => string.Equals(c.Options.Name, name, StringComparison.OrdinalIgnoreCase)) != null)
				continue;
			// A diagram position (Point2D) or a connection end (ObjectSlot) is stored as its own
			// fields, named after the member (StartRangeX, PrimaryReferenceIndex...).
			if (parent.Length == 0 && (MemberType(info) == typeof(Point2D) || MemberType(info) == typeof(ObjectSlot)))
				AddMembers(MemberType(info), path);
			else if (type == typeof(EventNode) && MemberType(info) == typeof(int[]))
			{
				// A list of whole numbers (EventNode.StateValues) is stored one column per element.
				for (int i = 0; i < StartupManager.DefaultPrecision; i++)
				{
					Column element = Add(name + i, ColumnRole.Member, ColumnDataType.Integer);
					element.Path = path;
					element.ValueType = typeof(int);
					element.Element = i;
				}
			}
			else if (parent.Length == 0 && MemberType(info).IsArray && Prototype(type) != null && Read(info, Prototype(type)) != null)
				arrays.Add(path);
			else if (parent.Length == 0 && (MemberType(info) == typeof(SearchState) || MemberType(info) == typeof(TextStyle)))
				nested.Add(path);
			else if (AddMember(path) != null)
			{
				columns[columns.Count - 1].Options.Name = name;
				columns[columns.Count - 1].Options.Description = name;
			}
		}
	}

	/// <summary>
	/// Arrays of values (a failure mode's texts, the project's labels...): stored one column per
	/// element after all other columns, so that the columns read by position keep their places. The
	/// texts of FMECA blocks and modes are named as the AWB import names them (Text01...).
	/// </summary>
	private void AddArrays()
	{
		foreach (MemberInfo[] path in arrays)
		{
			MemberInfo info = path[0];
			Array prototype = (Array)Read(info, Prototype(info.ReflectedType));
			for (int i = 0; i < prototype.Length && AddMember(path, MemberType(info).GetElementType()) != null; i++)
			{
				Column element = columns[columns.Count - 1];
				element.Element = i;
				element.Options.Name = (info.ReflectedType == typeof(FmMode) && info.Name == "Notes") || (info.ReflectedType == typeof(ModelData) && info.Name == "Labels") ? "Text" + (i + 1).ToString("00") : info.Name + i;
				element.Options.Description = element.Options.Name;
			}
		}
	}

	private readonly List<MemberInfo[]> arrays = new List<MemberInfo[]>();

	private readonly List<MemberInfo[]> nested = new List<MemberInfo[]>();

	private static readonly Dictionary<Type, object> prototypes = new Dictionary<Type, object>();

	/// <summary>A new object of the type (made with no name), whose arrays give their lengths; null if it has no such constructor.</summary>
	private static object Prototype(Type type)
	{
		object prototype;
		if (!prototypes.TryGetValue(type, out prototype))
		{
			ConstructorInfo named = type.GetConstructor(new Type[] { typeof(string) });
			ConstructorInfo plain = type.GetConstructor(Type.EmptyTypes);
			prototype = named != null ? named.Invoke(new object[] { "" }) : plain != null ? plain.Invoke(new object[0]) : null;
			prototypes[type] = prototype;
		}
		return prototype;
	}

	private Column AddMember(MemberInfo[] path, Type type = null)
	{
		MemberInfo info = path[path.Length - 1];
		type = type ?? MemberType(info);
		ColumnDataType dataType;
		if (type == typeof(string))
			dataType = ColumnDataType.String;
		else if (type == typeof(int) || type == typeof(short) || type == typeof(byte) || type.IsEnum)
			dataType = ColumnDataType.Integer;
		else if (type == typeof(double) || type == typeof(float) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(long))
			dataType = ColumnDataType.Double;
		else if (type == typeof(bool))
			dataType = ColumnDataType.Boolean;
		else
			return null;
		Column column = Add(info.Name, ColumnRole.Member, dataType);
		column.Path = path;
		column.ValueType = type;
		if (type == typeof(string))
		{
			column.Options.LengthLimit = LengthLimit.Memo;
			// A text column is offered to the spelling check (SpellingTemplate.SetAllTablesAndColumns).
			column.Options.IncludeTimeline = true;
		}
		if (type == typeof(DateTime))
			column.Options.ApplyDefaults = true;
		if (type.IsEnum)
		{
			// One label per value, at the value's position (import stores the label's position as
			// the number), named as the value prints (export writes the value's text).
			int size = 0;
			foreach (object v in Enum.GetValues(type))
				size = Math.Max(size, Convert.ToInt32(v) + 1);
			column.Options.Labels = new string[size];
			for (int i = 0; i < size; i++)
				column.Options.Labels[i] = ValueName(type, i);
			column.Options.SampleSize = size;
		}
		return column;
	}

	/// <summary>
	/// The name of an enumeration value (or table kind) as its callers write it: where the value
	/// prints as a numbered placeholder (const_0, Value84), another name of the same value.
	/// </summary>
	private static string ValueName(Type type, object value)
	{
		object member = Enum.ToObject(type, value);
		System.Text.RegularExpressions.Regex placeholder = new System.Text.RegularExpressions.Regex(@"^(const_|Value)\d+$");
		if (placeholder.IsMatch(member.ToString()))
		{
			foreach (string name in Enum.GetNames(type))
			{
				if (!placeholder.IsMatch(name) && Enum.Parse(type, name).Equals(member))
					return name;
			}
		}
		return member.ToString();
	}

	/// <summary>Moves the column of this member to the given position and sets its limits.</summary>
	private void Pin(int index, string member, double minimum, double maximum)
	{
		Column column = columns.Find(c => c.Options.Name == member);
		if (column == null || index >= columns.Count)
			return;
		columns.Remove(column);
		columns.Insert(index, column);
		column.Options.Tolerance = minimum;
		column.Options.Threshold = maximum;
		column.Options.MaxIterations = (int)minimum;
		column.Options.TimeLimit = (int)maximum;
	}

	/// <summary>Public fields and automatic properties of a stored type; not statics, constants or read-only fields.</summary>
	private static bool Stored(MemberInfo info)
	{
		System.Reflection.FieldInfo field = info as System.Reflection.FieldInfo;
		if (field != null)
			return !field.IsInitOnly && !field.IsLiteral;
		PropertyInfo property = info as PropertyInfo;
		if (property == null || !property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
			return false;
		return property.DeclaringType.GetField("<" + property.Name + ">k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance) != null;
	}

	private static MemberInfo Member(Type type, string name)
	{
		MemberInfo[] found = type.GetMember(name, MemberTypes.Field | MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance);
		return found.Length > 0 ? found[0] : null;
	}

	private static Type MemberType(MemberInfo info)
	{
		if (info is System.Reflection.FieldInfo)
			return ((System.Reflection.FieldInfo)info).FieldType;
		if (info is PropertyInfo)
			return ((PropertyInfo)info).PropertyType;
		return null;
	}

	private static object Read(MemberInfo info, object owner)
	{
		if (info is System.Reflection.FieldInfo)
			return ((System.Reflection.FieldInfo)info).GetValue(owner);
		return ((PropertyInfo)info).GetValue(owner, null);
	}

	private static void Write(MemberInfo info, object owner, object value)
	{
		if (info is System.Reflection.FieldInfo)
			((System.Reflection.FieldInfo)info).SetValue(owner, value);
		else
			((PropertyInfo)info).SetValue(owner, value, null);
	}

	private static void ToValue(Column column, object data, PropertyValue value)
	{
		Type type = column.ValueType;
		if (data == null)
			return;
		if (type == typeof(string))
			value.Label = (string)data;
		else if (type.IsEnum)
		{
			value.Number = Convert.ToInt32(data);
			value.Label = value.Number >= 0 && value.Number < column.Options.Labels.Length ? column.Options.Labels[value.Number] : ValueName(type, data);
		}
		else if (type == typeof(int) || type == typeof(short) || type == typeof(byte))
		{
			value.Number = Convert.ToInt32(data);
			value.Label = value.Number.ToString();
		}
		else if (type == typeof(DateTime))
			value.Amount = ((DateTime)data).Ticks;
		else if (type == typeof(bool))
			value.IsActive = (bool)data;
		else
			value.Amount = Convert.ToDouble(data);
	}

	private static object FromValue(Column column, PropertyValue value)
	{
		Type type = column.ValueType;
		if (type == typeof(string))
			return value.Label ?? "";
		if (type.IsEnum)
			return Enum.ToObject(type, value.Number);
		if (type == typeof(int) || type == typeof(short) || type == typeof(byte))
			return Convert.ChangeType(value.Number, type);
		if (type == typeof(DateTime))
			return new DateTime((long)value.Amount);
		if (type == typeof(bool))
			return value.IsActive;
		return Convert.ChangeType(value.Amount, type);
	}

	/// <summary>The object of this table's type at the index (the project for project tables).</summary>
	private object GetObject(FaultTreeModel model, int objectIndex)
	{
		if (ObjectKind == FaultTreeModel.ObjectType.PROJECT)
			return model;
		return typeof(FaultTreeModel).GetMethod(getters[ObjectKind], new Type[] { typeof(int) }).Invoke(model, new object[] { objectIndex });
	}

	/// <summary>The item a row's values belong to in a table of items, else its entry or object.</summary>
	private object GetRow(FaultTreeModel model, int objectIndex, int groupIndex, int itemIndex, bool add)
	{
		object entry = GetRow(model, objectIndex, groupIndex, add);
		if (itemCount == null || entry == null)
			return entry;
		if (itemIndex < 0)
			return null;
		while (add && itemCount(entry) <= itemIndex)
			itemAdd(entry);
		return itemIndex < itemCount(entry) ? itemGet(entry, itemIndex) : null;
	}

	/// <summary>The object a row's values belong to; when adding, missing entries are added up to the group index.</summary>
	private object GetRow(FaultTreeModel model, int objectIndex, int groupIndex, bool add)
	{
		object owner = GetObject(model, objectIndex);
		if (childCount == null)
			return owner;
		if (groupIndex < 0)
			return null;
		while (add && childCount(owner) <= groupIndex)
			childAdd(owner);
		return groupIndex < childCount(owner) ? childGet(owner, groupIndex) : null;
	}

	/// <summary>The object types each module works on.</summary>
	private static FaultTreeModel.ObjectType[] ModuleObjects(ModuleLicense.ModuleKind module)
	{
		switch (module)
		{
			case ModuleLicense.ModuleKind.Prediction:
				return new[] { FaultTreeModel.ObjectType.PDBLOCK, FaultTreeModel.ObjectType.PDDERATING, FaultTreeModel.ObjectType.PDTASK, FaultTreeModel.ObjectType.PDUSERDEFAULT };
			case ModuleLicense.ModuleKind.FMECA:
				return new[] { FaultTreeModel.ObjectType.FMBLOCK, FaultTreeModel.ObjectType.FMMODE, FaultTreeModel.ObjectType.FMSEVERITY, FaultTreeModel.ObjectType.FMAPPORT, FaultTreeModel.ObjectType.FMPHRASE };
			case ModuleLicense.ModuleKind.RBD:
				return new[] { FaultTreeModel.ObjectType.RBDBLOCK, FaultTreeModel.ObjectType.RBDREPEATBLOCK, FaultTreeModel.ObjectType.RBDNODE, FaultTreeModel.ObjectType.RBDCONNECTION, FaultTreeModel.ObjectType.RBDLABEL, FaultTreeModel.ObjectType.RBDPSEUDOGATE, FaultTreeModel.ObjectType.RBDPSEUDOEVENT, FaultTreeModel.ObjectType.FAILUREMODEL, FaultTreeModel.ObjectType.GENERICPARAMETER, FaultTreeModel.ObjectType.GENERICDATAGROUP, FaultTreeModel.ObjectType.LIBRARYBITMAP, FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE };
			case ModuleLicense.ModuleKind.Fault_Tree:
				return new[] { FaultTreeModel.ObjectType.GATE, FaultTreeModel.ObjectType.PRIMARYEVENT, FaultTreeModel.ObjectType.FTLABEL, FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, FaultTreeModel.ObjectType.CCFMODELGROUP, FaultTreeModel.ObjectType.CCFMODEL, FaultTreeModel.ObjectType.PSEUDOGATE, FaultTreeModel.ObjectType.PSEUDOEVENT, FaultTreeModel.ObjectType.PSEUDOMODEL, FaultTreeModel.ObjectType.FAILUREMODEL, FaultTreeModel.ObjectType.GENERICPARAMETER, FaultTreeModel.ObjectType.GENERICDATAGROUP, FaultTreeModel.ObjectType.LIBRARYBITMAP, FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE };
			case ModuleLicense.ModuleKind.Event_Tree:
				return new[] { FaultTreeModel.ObjectType.ETCOLUMNHEADER, FaultTreeModel.ObjectType.ETBRANCH, FaultTreeModel.ObjectType.ETLABEL, FaultTreeModel.ObjectType.CONSEQUENCE, FaultTreeModel.ObjectType.PSEUDOGATE, FaultTreeModel.ObjectType.FAILUREMODEL };
			case ModuleLicense.ModuleKind.Markov:
				return new[] { FaultTreeModel.ObjectType.MARKOVMODELGROUP, FaultTreeModel.ObjectType.MARKOVMODEL };
			case ModuleLicense.ModuleKind.Weibull:
				return new[] { FaultTreeModel.ObjectType.WEIBULLSET, FaultTreeModel.ObjectType.WEIBULLSETTYPE };
			case ModuleLicense.ModuleKind.Reliability_Growth:
				return new[] { FaultTreeModel.ObjectType.GROWTHSET, FaultTreeModel.ObjectType.GROWTHSETTYPE };
			case ModuleLicense.ModuleKind.Reliability_Allocation:
				return new[] { FaultTreeModel.ObjectType.ALLOCATIONBLOCK };
			default:
				return new[] { FaultTreeModel.ObjectType.SSACLASSIFICATION, FaultTreeModel.ObjectType.SSADETECTIONMETHOD, FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE, FaultTreeModel.ObjectType.SSADOCUMENT, FaultTreeModel.ObjectType.SSADOCUMENTGROUP, FaultTreeModel.ObjectType.SSAEFFECT, FaultTreeModel.ObjectType.SSAEFFECTTYPE, FaultTreeModel.ObjectType.SSAENVIRONMENT, FaultTreeModel.ObjectType.SSAFAILURE, FaultTreeModel.ObjectType.SSAFUNCTION, FaultTreeModel.ObjectType.SSAPHASE, FaultTreeModel.ObjectType.SSAPHRASE, FaultTreeModel.ObjectType.SSAPHRASETYPE };
		}
	}
}
