/*
 * Helpers on the fault tree model that work over its many indexed object lists through paired
 * Count/Get accessors. They blank descriptive text across every list, map object kinds to
 * translated display names, and compare two models' settings so that only the caches and results a
 * difference affects are dropped on both sides. They also find event tree branch and header
 * positions, pick digit counts from a chosen branch, and keep a growable list of doubles addressed
 * by index. RepairOrphanedFailureModes uses each failure model's Priority as a temporary use mark
 * to give each conditional model a single user and remove the ones nobody uses.
 */
using System;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Overwrites the free-text properties of every object in every list with empty strings,
	/// walking each list by index from 0 to its current count. Only the properties written below
	/// change; index links between objects, the failure model Name and numeric data are left as
	/// they are.
	/// </summary>
	public void ClearNames()
	{
		// Model-level texts are blanked first, before the loops over the object lists.
		ModelDescription = "";
		RootDescription = "";
		SyncTargetName = "";
		for (int i = 0; i < PrimaryEventGroupCount(); i++)
		{
			TreeItem2 eventGroup = GetPrimaryEventGroup(i);
			eventGroup.Description = "";
		}
		for (int i = 0; i < CcfModelGroupCount(); i++)
		{
			ProjectItem ccfGroup = GetCcfModelGroup(i);
			ccfGroup.Notes = "";
		}
		for (int i = 0; i < CcfModelCount(); i++)
		{
			ComponentSpec ccfModel = GetCcfModel(i);
			ccfModel.Notes = "";
			ccfModel.Caption = "";
			ccfModel.Material = "";
			ccfModel.Standard = "";
			ccfModel.Finish = "";
			ccfModel.Grade = "";
			ccfModel.Coating = "";
			ccfModel.Connection = "";
			ccfModel.Location = "";
		}
		for (int i = 0; i < EtBranchCount(); i++)
		{
			EventNode branch = GetEtBranch(i);
			branch.Description = "";
		}
		for (int i = 0; i < EtColumnHeaderCount(); i++)
		{
			EventSequence header = GetEtColumnHeader(i);
			// Column headers hold their own item list, so each header's items are visited and
			// their labels blanked one by one.
			for (int j = 0; j < header.GetItemCount(); j++)
			{
				SequenceItem item = header.GetItem(j);
				item.Label = "";
			}
		}
		for (int i = 0; i < ConsequenceCount(); i++)
		{
			ItemSettings consequence = GetConsequence(i);
			consequence.Title = "";
			consequence.Unit = "";
			consequence.Prefix = "";
			consequence.Suffix = "";
			consequence.Source = "";
			consequence.Notes = "";
			consequence.Code = "";
			consequence.Family = "";
			consequence.Group = "";
		}
		for (int i = 0; i < MarkovModelGroupCount(); i++)
		{
			TreeItemData2 markovGroup = GetMarkovModelGroup(i);
			markovGroup.Notes = "";
		}
		for (int i = 0; i < MarkovModelCount(); i++)
		{
			MarkovModel markovModel = GetMarkovModel(i);
			markovModel.Description = "";
			markovModel.Notes = "";
			markovModel.Author = "";
			markovModel.Reference = "";
			markovModel.Source = "";
			markovModel.Category = "";
			markovModel.Keywords = "";
			markovModel.Comment = "";
			markovModel.Remarks = "";
		}
		for (int i = 0; i < FailureModelCount(); i++)
		{
			RuleGroup failureModel = GetFailureModel(i);
			failureModel.Comment = "";
			failureModel.Title = "";
			failureModel.Subtitle = "";
			failureModel.Footer = "";
			failureModel.Header = "";
			failureModel.Notes = "";
			failureModel.Remarks = "";
			failureModel.Reference = "";
			failureModel.Code = "";
		}
		for (int i = 0; i < GenericParameterCount(); i++)
		{
			ReliabilityParameter parameter = GetGenericParameter(i);
			parameter.Title = "";
			parameter.Caption = "";
			parameter.Description = "";
			parameter.Formula = "";
			parameter.Unit = "";
			parameter.Symbol = "";
			parameter.Source = "";
			parameter.Comment = "";
			parameter.Reference = "";
		}
		for (int i = 0; i < GenericDataGroupCount(); i++)
		{
			TreeEntry dataGroup = GetGenericDataGroup(i);
			dataGroup.Note = "";
		}
		for (int i = 0; i < WeibullSetCount(); i++)
		{
			WeibullAnalysis weibullSet = GetWeibullSet(i);
			weibullSet.Notes = "";
			weibullSet.ReferenceNumber = "";
			weibullSet.Customer = "";
			weibullSet.Project = "";
			weibullSet.Operator = "";
			weibullSet.Location = "";
			weibullSet.Equipment = "";
			weibullSet.Comments = "";
			weibullSet.Description = "";
		}
		for (int i = 0; i < WeibullSetTypeCount(); i++)
		{
			TreeEntry2 weibullType = GetWeibullSetType(i);
			weibullType.description = "";
		}
		for (int i = 0; i < GrowthSetCount(); i++)
		{
			ReliabilityAnalysis growthSet = GetGrowthSet(i);
			growthSet.Notes = "";
			growthSet.Units = "";
			growthSet.TimeUnits = "";
			growthSet.Source = "";
			growthSet.Reference = "";
			growthSet.Analyst = "";
			growthSet.Contact = "";
			growthSet.Organization = "";
			growthSet.Keywords = "";
		}
		for (int i = 0; i < GrowthSetTypeCount(); i++)
		{
			LabelItem growthType = GetGrowthSetType(i);
			growthType.Text = "";
		}
		for (int i = 0; i < AllocationBlockCount(); i++)
		{
			EventParameters allocationBlock = GetAllocationBlock(i);
			allocationBlock.Description = "";
		}
		for (int i = 0; i < RbdBlockCount(); i++)
		{
			ComponentRecord rbdBlock = GetRbdBlock(i);
			rbdBlock.Title = "";
			rbdBlock.Caption = "";
			rbdBlock.Header = "";
			rbdBlock.Footer = "";
			rbdBlock.Prefix = "";
			rbdBlock.Suffix = "";
			rbdBlock.Unit = "";
			rbdBlock.Formula = "";
			rbdBlock.Label = "";
		}
		for (int i = 0; i < PrimaryEventCount(); i++)
		{
			EventData primaryEvent = GetPrimaryEvent(i);
			primaryEvent.Description = "";
			primaryEvent.Source = "";
			primaryEvent.Tag = "";
			primaryEvent.Comment = "";
			primaryEvent.Unit = "";
			primaryEvent.Group = "";
			primaryEvent.Owner = "";
			primaryEvent.Reference = "";
			primaryEvent.Label = "";
		}
		for (int i = 0; i < GateCount(); i++)
		{
			LogicGate gate = GetGate(i);
			gate.Description = "";
			gate.ShortName = "";
			gate.Location = "";
			gate.Reference = "";
			gate.Source = "";
			gate.Unit = "";
			gate.Category = "";
			gate.Code = "";
			gate.Formula = "";
		}
		for (int i = 0; i < RbdLabelCount(); i++)
		{
			TextAnnotation rbdLabel = GetRbdLabel(i);
			rbdLabel.Content = "";
		}
		for (int i = 0; i < FtLabelCount(); i++)
		{
			Annotation3 ftLabel = GetFtLabel(i);
			ftLabel.Content = "";
		}
		for (int i = 0; i < EtLabelCount(); i++)
		{
			Annotation etLabel = GetEtLabel(i);
			etLabel.comment = "";
		}
		for (int i = 0; i < PdBlockCount(); i++)
		{
			RbdBlock pdBlock = GetPdBlock(i);
			pdBlock.Label = "";
			pdBlock.Caption = "";
			pdBlock.Prefix = "";
			pdBlock.Suffix = "";
			pdBlock.Source = "";
			pdBlock.Target = "";
			pdBlock.Owner = "";
			pdBlock.Reference = "";
			pdBlock.Alias = "";
		}
		for (int i = 0; i < PdDeratingCount(); i++)
		{
			StressItem derating = GetPdDerating(i);
			derating.Designation = "";
			derating.Manufacturer = "";
			derating.PartNumber = "";
			derating.Description = "";
			derating.Location = "";
			derating.Supplier = "";
			derating.Model = "";
			derating.SerialNumber = "";
			derating.Remarks = "";
		}
		for (int i = 0; i < PdTaskCount(); i++)
		{
			PdTask task = GetPdTask(i);
			task.Description = "";
			task.Procedure = "";
			task.Personnel = "";
			task.Equipment = "";
			task.Skills = "";
			task.Location = "";
			task.Remarks = "";
		}
		for (int i = 0; i < FmBlockCount(); i++)
		{
			ModelData layer = GetFmBlock(i);
			layer.Title = "";
			// The bound is the fixed value 60, not the array length, so every FMECA block's Labels
			// array must hold at least 60 entries or indexing throws.
			for (int j = 0; j < 60; j++)
			{
				layer.Labels[j] = "";
			}
		}
		for (int i = 0; i < FmModeCount(); i++)
		{
			FmMode mode = GetFmMode(i);
			// Unlike the other fields, a failure mode's label is not left empty; it gets the
			// translated "<Null>" text.
			mode.Label = Translator.Translate("<Null>");
			for (int j = 0; j < 60; j++)
			{
				// Notes is also walked for exactly 60 entries, so it needs at least that many
				// slots.
				mode.Notes[j] = "";
			}
		}
		for (int i = 0; i < SsaClassificationCount(); i++)
		{
			CacheEntry sheet = GetSsaClassification(i);
			sheet.Notes = "";
		}
		for (int i = 0; i < SsaDetectionMethodCount(); i++)
		{
			ProjectTreeItem pin = GetSsaDetectionMethod(i);
			pin.Description = "";
		}
		for (int i = 0; i < SsaDetectionMethodTypeCount(); i++)
		{
			ItemRecord bus = GetSsaDetectionMethodType(i);
			bus.Notes = "";
		}
		for (int i = 0; i < SsaDocumentCount(); i++)
		{
			FolderItem caption = GetSsaDocument(i);
			caption.Description = "";
		}
		for (int i = 0; i < SsaDocumentGroupCount(); i++)
		{
			TreeItemRecord marker = GetSsaDocumentGroup(i);
			marker.Note = "";
		}
		for (int i = 0; i < SsaEffectCount(); i++)
		{
			IntervalItem probe = GetSsaEffect(i);
			probe.Description = "";
		}
		for (int i = 0; i < SsaEffectTypeCount(); i++)
		{
			SsaEffectType signal = GetSsaEffectType(i);
			signal.Description = "";
		}
		for (int i = 0; i < SsaEnvironmentCount(); i++)
		{
			ScalarItem source = GetSsaEnvironment(i);
			source.Description = "";
		}
		for (int i = 0; i < SsaFailureCount(); i++)
		{
			EventNode2 module = GetSsaFailure(i);
			module.Comment = "";
			// SSA failure texts are cleared over a fixed 24 entries, so Texts must hold at least
			// 24 elements.
			for (int j = 0; j < 24; j++)
			{
				module.Texts[j] = "";
			}
		}
		for (int i = 0; i < SsaFunctionCount(); i++)
		{
			ModelNodeData input = GetSsaFunction(i);
			input.Comment = "";
		}
		for (int i = 0; i < SsaPhaseCount(); i++)
		{
			ReportItem output = GetSsaPhase(i);
			output.text = "";
		}
		for (int i = 0; i < SsaPhraseCount(); i++)
		{
			NodeData timer = GetSsaPhrase(i);
			timer.Description = "";
		}
		for (int i = 0; i < SsaPhraseTypeCount(); i++)
		{
			TreeItemData counter = GetSsaPhraseType(i);
			counter.Note = "";
		}
	}

	/// <summary>
	/// Counts the declared names of ObjectType, so two names sharing one numeric value both count.
	/// </summary>
	public static int GetObjectKindCount()
	{
		return Enum.GetNames(typeof(FaultTreeModel.ObjectType)).Length;
	}

	/// <summary>
	/// Returns the translated display name for an object kind by testing the kinds one after
	/// another; the first match returns.
	/// </summary>
	public static string GetObjectKindName(FaultTreeModel.ObjectType objectType)
	{
		if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			return Translator.Translate("Failure Model");
		}
		if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
		{
			return Translator.Translate("Generic Parameter");
		}
		if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP)
		{
			return Translator.Translate("Generic Data Group");
		}
		if (objectType == FaultTreeModel.ObjectType.FTLABEL)
		{
			return Translator.Translate("FT Label");
		}
		if (objectType == FaultTreeModel.ObjectType.ETLABEL)
		{
			return Translator.Translate("ET Label");
		}
		if (objectType == FaultTreeModel.ObjectType.GATE)
		{
			return Translator.Translate("Gate");
		}
		if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP)
		{
			return Translator.Translate("Bitmap");
		}
		if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
		{
			return Translator.Translate("Bitmap Type");
		}
		if (objectType == FaultTreeModel.ObjectType.PDBLOCK)
		{
			return Translator.Translate("Prediction Block");
		}
		if (objectType == FaultTreeModel.ObjectType.PDDERATING)
		{
			return Translator.Translate("Prediction Derating");
		}
		if (objectType == FaultTreeModel.ObjectType.PDTASK)
		{
			return Translator.Translate("Prediction Task");
		}
		if (objectType == FaultTreeModel.ObjectType.PDUSERDEFAULT)
		{
			return Translator.Translate("Prediction User Default");
		}
		if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
		{
			return Translator.Translate("FMECA Block");
		}
		if (objectType == FaultTreeModel.ObjectType.FMMODE)
		{
			return Translator.Translate("Failure Mode");
		}
		if (objectType == FaultTreeModel.ObjectType.FMSEVERITY)
		{
			return Translator.Translate("Severity");
		}
		if (objectType == FaultTreeModel.ObjectType.FMAPPORT)
		{
			return Translator.Translate("Apportionment");
		}
		// FMPHRASE and SSAPHRASE both map to the same "Phrase" text, so the name alone does not
		// tell the two kinds apart.
		if (objectType == FaultTreeModel.ObjectType.FMPHRASE)
		{
			return Translator.Translate("Phrase");
		}
		if (objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			return Translator.Translate("Null");
		}
		if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			return Translator.Translate("Primary Event");
		}
		if (objectType == FaultTreeModel.ObjectType.PROJECT)
		{
			return Translator.Translate("Project");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			return Translator.Translate("RBD Block");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDCONNECTION)
		{
			return Translator.Translate("RBD Connection");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDLABEL)
		{
			return Translator.Translate("RBD Label");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDNODE)
		{
			return Translator.Translate("RBD Node");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
		{
			return Translator.Translate("RBD Repeat Block");
		}
		if (objectType == FaultTreeModel.ObjectType.WEIBULLSET)
		{
			return Translator.Translate("Weibull Set");
		}
		if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
		{
			return Translator.Translate("Weibull Set Type");
		}
		if (objectType == FaultTreeModel.ObjectType.CCFMODEL)
		{
			return Translator.Translate("CCF Model");
		}
		if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP)
		{
			return Translator.Translate("CCF Model Group");
		}
		if (objectType == FaultTreeModel.ObjectType.CONSEQUENCE)
		{
			return Translator.Translate("Consequence");
		}
		if (objectType == FaultTreeModel.ObjectType.ETBRANCH)
		{
			return Translator.Translate("ET Branch");
		}
		if (objectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
		{
			return Translator.Translate("ET Column Header");
		}
		if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
		{
			return Translator.Translate("Markov Model");
		}
		if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
		{
			return Translator.Translate("Markov Model Group");
		}
		if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
		{
			return Translator.Translate("Primary Event Group");
		}
		if (objectType == FaultTreeModel.ObjectType.PSEUDOGATE)
		{
			return Translator.Translate("FTET Pseudo Gate");
		}
		if (objectType == FaultTreeModel.ObjectType.PSEUDOEVENT)
		{
			return Translator.Translate("FTET Pseudo Event");
		}
		if (objectType == FaultTreeModel.ObjectType.PSEUDOMODEL)
		{
			return Translator.Translate("FTET Pseudo Model");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOGATE)
		{
			return Translator.Translate("RBD Pseudo Gate");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOEVENT)
		{
			return Translator.Translate("RBD Pseudo Event");
		}
		if (objectType == FaultTreeModel.ObjectType.GROWTHSET)
		{
			return Translator.Translate("Growth Set");
		}
		if (objectType == FaultTreeModel.ObjectType.GROWTHSETTYPE)
		{
			return Translator.Translate("Growth Set Type");
		}
		if (objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
		{
			return Translator.Translate("Allocation Block");
		}
		if (objectType == FaultTreeModel.ObjectType.SSACLASSIFICATION)
		{
			return Translator.Translate("Classification");
		}
		if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
		{
			return Translator.Translate("Detection Method");
		}
		if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
		{
			return Translator.Translate("Detection Method Type");
		}
		if (objectType == FaultTreeModel.ObjectType.SSADOCUMENT)
		{
			return Translator.Translate("Document");
		}
		if (objectType == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
		{
			return Translator.Translate("Document Group");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAEFFECT)
		{
			return Translator.Translate("Effect");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
		{
			return Translator.Translate("Effect Type");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAENVIRONMENT)
		{
			return Translator.Translate("Environment");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAFAILURE)
		{
			return Translator.Translate("Failure");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAFUNCTION)
		{
			return Translator.Translate("Function");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAPHASE)
		{
			return Translator.Translate("Phase");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAPHRASE)
		{
			return Translator.Translate("Phrase");
		}
		if (objectType == FaultTreeModel.ObjectType.SSAPHRASETYPE)
		{
			return Translator.Translate("Phrase Type");
		}
		// A kind with no branch above gets an empty, untranslated string rather than an exception.
		return "";
	}

	/// <summary>
	/// Compares the settings of two models and, for each group of settings that differs,
	/// invalidates the matching derived state on both models alike. The steps are independent, so
	/// several resets can run in one call, and each ResetState call also forces a garbage
	/// collection.
	/// </summary>
	public static void SyncChangeFlags(FaultTreeModel model, FaultTreeModel other)
	{
		// Any difference in the search options drops the search and FMECA caches of both models
		// through ClearCaches.
		if (model.SearchFuzzy != other.SearchFuzzy || model.SearchStemming != other.SearchStemming || model.SearchScoreMin != other.SearchScoreMin || model.SearchSynonyms != other.SearchSynonyms || model.SearchPhonetic != other.SearchPhonetic)
		{
			model.ClearCaches();
			other.ClearCaches();
		}
		// Builds the "secondary" settings comparison in stages: the scalar fields, then the ten
		// IsFixed and GateWeights entries, then more scalar fields.
		bool secondaryUnchanged = model.Height == other.Height && model.ReportUnit == other.ReportUnit && model.OptionXi == other.OptionXi && model.OptionLambda == other.OptionLambda && model.LinkFollow == other.LinkFollow && model.FilterRegex == other.FilterRegex && model.CalculationMethod == other.CalculationMethod && model.CutsetMode == other.CutsetMode && model.TruncationMode == other.TruncationMode && model.AnalysisType == other.AnalysisType && model.LinkPreview == other.LinkPreview && model.LinkUnderline == other.LinkUnderline && model.LinkHover == other.LinkHover && model.LinkOpenNew == other.LinkOpenNew && model.LinkTimeout == other.LinkTimeout && model.ImportanceMode == other.ImportanceMode && model.ImportCount == other.ImportCount && model.SearchLimit == other.SearchLimit;
		// The loop condition stops at the first mismatch; both arrays must have at least 10
		// entries in each model.
		for (int i = 0; secondaryUnchanged && i < 10; i++)
		{
			if (model.IsFixed[i] != other.IsFixed[i] || model.GateWeights[i] != other.GateWeights[i])
			{
				secondaryUnchanged = false;
			}
		}
		// The && chain keeps the result false once any earlier comparison has failed.
		secondaryUnchanged = secondaryUnchanged && model.QuantificationMode == other.QuantificationMode && model.SnapToGrid == other.SnapToGrid && model.ApproximationMode == other.ApproximationMode && model.NodeCheckable == other.NodeCheckable && model.ResolveConflicts == other.ResolveConflicts && model.SnapToGuides == other.SnapToGuides && model.ValidateOnImport == other.ValidateOnImport && model.OptionOmicron == other.OptionOmicron && model.OptionKappa == other.OptionKappa && model.OptionIndex == other.OptionIndex && model.OptionLimit == other.OptionLimit && model.OptionPi == other.OptionPi && model.OptionRho == other.OptionRho && model.OptionWeight == other.OptionWeight;
		if (!secondaryUnchanged)
		{
			model.ResetState(AnalysisState.SearchMode.Secondary);
			other.ResetState(AnalysisState.SearchMode.Secondary);
		}
		// The "primary" comparison covers a larger field set than the secondary one, partly
		// overlapping it, so a change to a field in both sets, for example Height, resets both
		// kinds.
		bool primaryUnchanged = model.Height == other.Height && model.LinkFollow == other.LinkFollow && model.FilterRegex == other.FilterRegex && model.CalculationMethod == other.CalculationMethod && model.NodeDragEnabled == other.NodeDragEnabled && model.LinkRotation == other.LinkRotation && model.CutsetMode == other.CutsetMode && model.TruncationMode == other.TruncationMode && model.NodeVirtualized == other.NodeVirtualized && model.AnalysisType == other.AnalysisType && model.LinkPreview == other.LinkPreview && model.LinkOpenNew == other.LinkOpenNew && model.LinkHover == other.LinkHover && model.LinkUnderline == other.LinkUnderline && model.LinkTimeout == other.LinkTimeout && model.ImportanceMode == other.ImportanceMode && model.ImportCount == other.ImportCount && model.SearchLimit == other.SearchLimit;
		for (int j = 0; primaryUnchanged && j < 10; j++)
		{
			if (model.IsFixed[j] != other.IsFixed[j] || model.GateWeights[j] != other.GateWeights[j])
			{
				primaryUnchanged = false;
			}
		}
		// The primary set adds many display and filter options, so a primary reset can happen when
		// no secondary field changed.
		primaryUnchanged = primaryUnchanged && model.QuantificationMode == other.QuantificationMode && model.SnapToGrid == other.SnapToGrid && model.ApproximationMode == other.ApproximationMode && model.LinkAlpha == other.LinkAlpha && model.NodeSortable == other.NodeSortable && model.NodeCheckable == other.NodeCheckable && model.ResolveConflicts == other.ResolveConflicts && model.SnapToGuides == other.SnapToGuides && model.ValidateOnImport == other.ValidateOnImport && model.BuildOnSave == other.BuildOnSave && model.PrimaryUnit == other.PrimaryUnit && model.FilterRecursive == other.FilterRecursive && model.ReferenceBroken == other.ReferenceBroken && model.SimulationMode == other.SimulationMode && model.ConfidenceLevel == other.ConfidenceLevel && model.SamplingMode == other.SamplingMode && model.UncertaintyLevel == other.UncertaintyLevel && model.FocusedIndex == other.FocusedIndex && model.ShowRowNumbers == other.ShowRowNumbers && model.ReferenceResolved == other.ReferenceResolved && model.SearchWrap == other.SearchWrap && model.NodeEditOnDoubleClick == other.NodeEditOnDoubleClick && model.GroupDepth == other.GroupDepth && model.SelectedIndex == other.SelectedIndex && model.LinkRetries == other.LinkRetries && model.ShowColumnHeaders == other.ShowColumnHeaders && model.ShowRowHeaders == other.ShowRowHeaders && model.ShowGroupHeaders == other.ShowGroupHeaders && model.LinkOffsetY == other.LinkOffsetY && model.LinkOffsetX == other.LinkOffsetX && model.FilterEnabled == other.FilterEnabled && model.FilterInverted == other.FilterInverted && model.CollapseGroups == other.CollapseGroups && model.FilterCaseSensitive == other.FilterCaseSensitive && model.SecondaryUnit == other.SecondaryUnit && model.FilterWholeWord == other.FilterWholeWord && model.NodeExpandOnClick == other.NodeExpandOnClick && model.ShowNodeLines == other.ShowNodeLines && model.NodeLazyLoad == other.NodeLazyLoad && model.ExpandGroups == other.ExpandGroups && model.ShowNodeCounts == other.ShowNodeCounts;
		if (!primaryUnchanged)
		{
			model.ResetState(AnalysisState.SearchMode.Primary);
			other.ResetState(AnalysisState.SearchMode.Primary);
		}
		// A LinkInternal difference only invalidates the cached importance selections, by setting
		// each Index to -1, which is the same marker ResetStateKind writes, without a full reset.
		if (model.LinkInternal != other.LinkInternal)
		{
			model.NodeCatalogValue.GateImportance.Index = -1;
			model.NodeCatalogValue.ConsequenceImportance.Index = -1;
			model.NodeCatalogValue.RiskImportance.Index = -1;
			model.NodeCatalogValue.GateGroupImportance.Index = -1;
			model.NodeCatalogValue.ConsequenceGroupImportance.Index = -1;
			model.NodeCatalogValue.RiskGroupImportance.Index = -1;
			model.NodeTemplatesValue.BlockImportance.Index = -1;
			other.NodeCatalogValue.GateImportance.Index = -1;
			other.NodeCatalogValue.ConsequenceImportance.Index = -1;
			other.NodeCatalogValue.RiskImportance.Index = -1;
			other.NodeCatalogValue.GateGroupImportance.Index = -1;
			other.NodeCatalogValue.ConsequenceGroupImportance.Index = -1;
			other.NodeCatalogValue.RiskGroupImportance.Index = -1;
			other.NodeTemplatesValue.BlockImportance.Index = -1;
		}
		// When Height differs, every Markov model already calculated is marked stale and
		// recalculated against its own owning model, first for model and then for other.
		if (model.Height != other.Height)
		{
			for (int k = 0; k < model.MarkovModelCount(); k++)
			{
				MarkovModel markovModel = model.GetMarkovModel(k);
				// Models not yet calculated are skipped, so a Height change never triggers a first
				// calculation.
				if (markovModel.IsCalculated)
				{
					markovModel.Results.IsCurrent = false;
					markovModel.Recalculate(model);
				}
			}
			for (int l = 0; l < other.MarkovModelCount(); l++)
			{
				MarkovModel otherMarkovModel = other.GetMarkovModel(l);
				if (otherMarkovModel.IsCalculated)
				{
					otherMarkovModel.Results.IsCurrent = false;
					otherMarkovModel.Recalculate(other);
				}
			}
		}
		// Collects whether any sync setting differs; the loops do not stop early, but the result
		// only decides whether the flag is cleared.
		bool flag = false;
		if (model.SyncMode != other.SyncMode)
		{
			flag = true;
		}
		if (model.SyncScaleY != other.SyncScaleY)
		{
			flag = true;
		}
		// SyncTags, SyncValues and SyncNames are walked using model's array lengths, so other's
		// arrays must be at least as long as model's or indexing throws.
		for (int i2 = 0; i2 < model.SyncTags.Length; i2++)
		{
			if (model.SyncTags[i2] != other.SyncTags[i2])
			{
				flag = true;
			}
		}
		if (model.SyncScaleW != other.SyncScaleW)
		{
			flag = true;
		}
		if (model.SyncKind != other.SyncKind)
		{
			flag = true;
		}
		if (model.SyncScaleZ != other.SyncScaleZ)
		{
			flag = true;
		}
		if (model.SyncMaxSlots != other.SyncMaxSlots)
		{
			flag = true;
		}
		if (model.SyncSlots != other.SyncSlots)
		{
			flag = true;
		}
		if (model.SyncScaleX != other.SyncScaleX)
		{
			flag = true;
		}
		if (model.SyncTotal != other.SyncTotal)
		{
			flag = true;
		}
		for (int i3 = 0; i3 < model.SyncValues.Length; i3++)
		{
			if (model.SyncValues[i3] != other.SyncValues[i3])
			{
				flag = true;
			}
		}
		for (int i4 = 0; i4 < model.SyncNames.Length; i4++)
		{
			if (model.SyncNames[i4] != other.SyncNames[i4])
			{
				flag = true;
			}
		}
		// A sync difference sets SyncAllowed to false on both models through ClearDirtyFlag.
		if (flag)
		{
			model.ClearDirtyFlag();
			other.ClearDirtyFlag();
		}
	}

	/// <summary>
	/// Reports whether two models differ in the three display flags or in the leading Categories
	/// and Names entries, returning true at the first difference and false when all match.
	/// </summary>
	public static bool HasStringChanges(FaultTreeModel model, FaultTreeModel other)
	{
		if (model.DisplayCentered != other.DisplayCentered)
		{
			return true;
		}
		if (model.DisplayScaled != other.DisplayScaled)
		{
			return true;
		}
		if (model.DisplayClipped != other.DisplayClipped)
		{
			return true;
		}
		// The number of Categories entries compared is taken from
		// StartupManager.DefaultRetryCount, so both arrays must be at least that long.
		for (int i = 0; i < StartupManager.DefaultRetryCount; i++)
		{
			if (model.Categories[i] != other.Categories[i])
			{
				return true;
			}
		}
		// Names entries are compared up to StartupManager.DefaultPrecision, with the same length
		// requirement on both models.
		for (int j = 0; j < StartupManager.DefaultPrecision; j++)
		{
			if (model.Names[j] != other.Names[j])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns one past the highest PrimaryIndex among the event tree branches in the given group,
	/// or 0 when the group has no branches. For example, branches in the group with PrimaryIndex 0
	/// and 3 give 4.
	/// </summary>
	public static int GetNextChildIndex(FaultTreeModel model, int groupIndex)
	{
		int num = 0;
		for (int i = 0; i < model.EtBranchCount(); i++)
		{
			EventNode branch = model.GetEtBranch(i);
			if (branch.GroupIndex == groupIndex && branch.PrimaryIndex + 1 > num)
			{
				num = branch.PrimaryIndex + 1;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns the position in the column header list of the first header whose Index equals the
	/// argument, or -1 when none matches. The value returned is a list position, not the header's
	/// Index.
	/// </summary>
	public static int FindGroupIndex(FaultTreeModel model, int index)
	{
		for (int num = 0; num < model.EtColumnHeaderCount(); num++)
		{
			EventSequence header = model.GetEtColumnHeader(num);
			if (header.Index == index)
			{
				return num;
			}
		}
		return -1;
	}

	/// <summary>
	/// Primary digit count; see GetDigitCount.
	/// </summary>
	public static int GetPrimaryDigits(FaultTreeModel model)
	{
		return FaultTreeModel.GetDigitCount(model, false);
	}

	/// <summary>
	/// Secondary digit count; see GetDigitCount.
	/// </summary>
	public static int GetSecondaryDigits(FaultTreeModel model)
	{
		return FaultTreeModel.GetDigitCount(model, true);
	}

	/// <summary>
	/// Picks a branch and returns its RowHeight (primary) or ColumnWidth (secondary), falling back
	/// to 6 and 10 when no valid branch is chosen or the value is not positive.
	/// </summary>
	public static int GetDigitCount(FaultTreeModel model, bool secondary)
	{
		int num = 6;
		int num2 = 10;
		int num3 = model.ScrollStep;
		// CharSpacing overrides ScrollStep only if it is set (not -1), differs from ScrollStep, is
		// below the branch count and ReplaceOnImport is off. A negative CharSpacing other than -1
		// would pass this test but then fail the range check below.
		if (model.CharSpacing != -1 && model.CharSpacing != model.ScrollStep && model.CharSpacing < model.EtBranchCount() && !model.ReplaceOnImport)
		{
			num3 = model.CharSpacing;
		}
		// The chosen index must be a valid branch position; otherwise both defaults stand.
		if (num3 > -1 && num3 < model.EtBranchCount())
		{
			EventNode branch = model.GetEtBranch(num3);
			// Each dimension falls back on its own: with ScrollStep 2, CharSpacing -1 and branch 2
			// having RowHeight 8 and ColumnWidth 0, the primary count is 8 and the secondary count
			// is 10.
			if (branch.RowHeight > 0)
			{
				num = branch.RowHeight;
			}
			if (branch.ColumnWidth > 0)
			{
				num2 = branch.ColumnWidth;
			}
		}
		if (secondary)
		{
			return num2;
		}
		return num;
	}

	/// <summary>
	/// Resets both state kinds, then runs a single garbage collection for both.
	/// </summary>
	public void ResetAll()
	{
		ResetStateKind(AnalysisState.SearchMode.Primary);
		ResetStateKind(AnalysisState.SearchMode.Secondary);
		GC.Collect();
	}

	/// <summary>
	/// Resets one state kind and then forces a full garbage collection, so each call has that cost.
	/// </summary>
	public void ResetState(AnalysisState.SearchMode mode)
	{
		ResetStateKind(mode);
		GC.Collect();
	}

	/// <summary>
	/// Does the reset work without the garbage collection; a mode other than Primary or Secondary
	/// changes nothing.
	/// </summary>
	public void ResetStateKind(AnalysisState.SearchMode mode)
	{
		if (mode == AnalysisState.SearchMode.Secondary)
		{
			// A secondary reset hides the splash, clears the secondary caches and drops only the
			// block importance selection, then returns.
			this.ShowSplash = false;
			ResetSecondaryCaches();
			this.NodeTemplatesValue.BlockImportance.Index = -1;
			return;
		}
		if (mode == AnalysisState.SearchMode.Primary)
		{
			// A primary reset marks the model as not indexed, resets the analysis states and the
			// general caches, and invalidates the gate, consequence and risk importance
			// selections.
			this.IsIndexed = false;
			AnalysisState.ResetStates(this);
			ResetCaches();
			this.NodeCatalogValue.GateImportance.Index = -1;
			this.NodeCatalogValue.ConsequenceImportance.Index = -1;
			this.NodeCatalogValue.RiskImportance.Index = -1;
			this.NodeCatalogValue.GateGroupImportance.Index = -1;
			this.NodeCatalogValue.ConsequenceGroupImportance.Index = -1;
			this.NodeCatalogValue.RiskGroupImportance.Index = -1;
			// These cached counts and ParentIndex are set to -1, the same marker used for the
			// importance indices.
			this.CachedCount4 = -1;
			this.ParentIndex = -1;
			this.CachedCount6 = -1;
		}
	}

	/// <summary>
	/// Only sets SyncAllowed to false; SyncChangeFlags calls it on both models when their sync
	/// settings differ.
	/// </summary>
	public void ClearDirtyFlag()
	{
		SyncAllowed = false;
	}

	public int GetValueCount()
	{
		return this.DoubleValues.Count;
	}

	public void ClearValues()
	{
		this.DoubleValues.Clear();
	}

	/// <summary>
	/// Appends the value and returns its index, which is the count minus one, so the first value
	/// added gets 0.
	/// </summary>
	public int AddValue(double value)
	{
		this.DoubleValues.Add(value);
		return this.DoubleValues.Count - 1;
	}

	/// <summary>
	/// An index outside 0..Count-1 returns 0.0 instead of throwing, so callers cannot tell a stored
	/// zero from a missing entry.
	/// </summary>
	public double GetValue(int index)
	{
		double result;
		if (index >= 0 && index < this.DoubleValues.Count)
		{
			result = this.DoubleValues[index];
		}
		else
		{
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// An index out of range is ignored with no error; the list only grows through AddValue.
	/// </summary>
	public void SetValue(int index, double value)
	{
		if (index >= 0 && index < this.DoubleValues.Count)
		{
			this.DoubleValues[index] = value;
		}
	}

	/// <summary>
	/// Empties the counters, each severity's items, each FMECA block's indices and markers and each
	/// failure mode's effect and cause caches, then clears SearchExact.
	/// </summary>
	public void ClearCaches()
	{
		this.Counters.Clear();
		for (int i = 0; i < FmSeverityCount(); i++)
		{
			ReportNode node = GetFmSeverity(i);
			node.Items.Clear();
		}
		for (int j = 0; j < FmBlockCount(); j++)
		{
			ModelData layer = GetFmBlock(j);
			layer.Indices.Clear();
			layer.Markers.Clear();
		}
		for (int k = 0; k < FmModeCount(); k++)
		{
			FmMode mode = GetFmMode(k);
			mode.EffectCache.Clear();
			mode.CauseCache.Clear();
		}
		this.SearchExact = false;
	}

	/// <summary>
	/// Makes sure each conditional failure model is used by at most one RBD block or primary event,
	/// and removes conditional models nobody uses. Priority serves as a use mark: 0 means unseen, 1
	/// means claimed. Returns true if any copy was made or any unused model was found.
	/// </summary>
	public bool RepairOrphanedFailureModes()
	{
		bool flag = false;
		// All marks are cleared first so that only the uses found in this pass count.
		for (int i = 0; i < FailureModelCount(); i++)
		{
			GetFailureModel(i).Priority = 0;
		}
		for (int j = 0; j < RbdBlockCount(); j++)
		{
			ComponentRecord block = GetRbdBlock(j);
			// An Index of -1 means the block has no failure model.
			if (block.Index != -1)
			{
				RuleGroup failureModel = GetFailureModel(block.Index);
				// A conditional model already claimed by an earlier user is cloned and this block
				// is repointed to the clone. Unconditional models may be shared and are simply
				// marked.
				if (!failureModel.IsUnconditional && failureModel.Priority == 1)
				{
					// The copy is appended, so FailureModelCount grows during the pass; for
					// example, if two blocks use conditional model 3, the first marks it and the
					// second gets a copy at the new last index.
					int copyIndex = AddFailureModel("");
					RuleGroup copy = GetFailureModel(copyIndex);
					copy.CopyFrom(failureModel);
					copy.Name = GetObjectCodeVariant(FaultTreeModel.ObjectType.FAILUREMODEL, true);
					// The copy is marked as used at once, so the sweep for unused models below
					// never removes it.
					copy.Priority = 1;
					block.Index = copyIndex;
					flag = true;
				}
				else
				{
					failureModel.Priority = 1;
				}
			}
		}
		// Primary events link to failure models through ParentIndex and go through the same
		// claim-or-copy rule, continuing from the marks left by the RBD blocks.
		for (int k = 0; k < PrimaryEventCount(); k++)
		{
			EventData primaryEvent = GetPrimaryEvent(k);
			if (primaryEvent.ParentIndex != -1)
			{
				RuleGroup eventFailureModel = GetFailureModel(primaryEvent.ParentIndex);
				if (!eventFailureModel.IsUnconditional && eventFailureModel.Priority == 1)
				{
					int eventCopyIndex = AddFailureModel("");
					RuleGroup eventCopy = GetFailureModel(eventCopyIndex);
					eventCopy.CopyFrom(eventFailureModel);
					eventCopy.Name = GetObjectCodeVariant(FaultTreeModel.ObjectType.FAILUREMODEL, true);
					eventCopy.Priority = 1;
					primaryEvent.ParentIndex = eventCopyIndex;
					flag = true;
				}
				else
				{
					eventFailureModel.Priority = 1;
				}
			}
		}
		// Each conditional model still unmarked after both passes has no user and is queued for
		// removal.
		SlotList unusedModels = new SlotList();
		for (int l = 0; l < FailureModelCount(); l++)
		{
			RuleGroup candidate = GetFailureModel(l);
			if (candidate.Priority == 0 && !candidate.IsUnconditional)
			{
				unusedModels.Add(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, this, l, -1, -1));
				flag = true;
			}
		}
		// flag2 also decides whether views are refreshed, while the method's return value is flag.
		bool flag2 = flag;
		if (unusedModels.GetCount() > 0)
		{
			// Unused models are removed together in one CompactObjectLists call rather than one by
			// one inside the loop.
			CompactObjectLists(unusedModels);
			flag2 = true;
		}
		if (flag2)
		{
			// For the current project the trees are refreshed only if models were removed, the
			// failure model change is announced and the chart is updated; for any other project
			// only a full tree refresh runs, and only after a removal.
			if (this == StartupManager.GetCurrentProject())
			{
				if (unusedModels.GetCount() > 0)
				{
					TreeViewBuilder.RefreshTrees();
				}
				ChangeNotifier.NotifyObjectChanged(FaultTreeModel.ObjectType.FAILUREMODEL);
				ChartPlotter.UpdateChart2();
			}
			else if (unusedModels.GetCount() > 0)
			{
				TreeViewBuilder.RefreshTreesFull();
			}
		}
		return flag;
	}
}
