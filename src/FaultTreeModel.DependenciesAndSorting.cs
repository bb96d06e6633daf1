/*
 * Propagates "marked" flags (fields set to 1) between related records of the model, and reorders
 * one record collection to match a Sorter. MarkDependencies first pushes marks forward from RBD
 * blocks and primary events to the failure models, Weibull sets, generic parameters, Markov
 * models, CCF models and bitmaps they reference. Depending on slot.Kind, it then pulls marks back
 * onto primary events, SSA failures or SSA functions whose referenced items are marked, or clears
 * marks outside a selected row. ApplySortOrder rebuilds the chosen collection in the Sorter's
 * order. It then builds an old-to-new position map and passes it to RemapIndices.
 */
using System;
using System.Collections;
using ReliabilityWorkbench;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Treats the value 1 as a mark and mostly only sets marks: the consequence and SSA effect-type
	/// row filters are the only steps that set flags back to 0. Steps run in a fixed order: the RBD
	/// block pass, then the primary event pass, then the slot-kind branches for SSA records. A
	/// later step sees every mark an earlier step has set.
	/// </summary>
	public void MarkDependencies(ObjectSlot slot)
	{
		for (int i = 0; i < RbdBlocks.Count; i++)
		{
			ComponentRecord block = GetRbdBlock(i);
			// A block with Margin 1 marks its failure model (Priority), that model's Weibull set
			// (Sequence) and each generic parameter named by the model's entries (Decimals). An
			// index of -1 means no link and is skipped.
			if (block.Margin == 1 && block.Index != -1)
			{
				RuleGroup failureModel = GetFailureModel(block.Index);
				failureModel.Priority = 1;
				if (failureModel.SourceIndex != -1)
				{
					WeibullAnalysis weibullSet = GetWeibullSet(failureModel.SourceIndex);
					weibullSet.Sequence = 1;
				}
				// Entry indices are passed to GetGenericParameter without a -1 check, so each
				// entry must name an existing generic parameter.
				for (int j = 0; j < failureModel.EntryCount(); j++)
				{
					RuleReference reference = failureModel.GetEntry(j);
					ReliabilityParameter parameter = GetGenericParameter(reference.Index);
					parameter.Decimals = 1;
				}
			}
			// The same Margin gate marks the Markov model at ParentIndex, the CCF model at Level
			// and the library bitmap at Repeat.
			if (block.Margin == 1 && block.ParentIndex != -1)
			{
				MarkovModel markovModel = GetMarkovModel(block.ParentIndex);
				markovModel.Marked = 1;
			}
			if (block.Margin == 1 && block.Level != -1)
			{
				ComponentSpec ccfModel = GetCcfModel(block.Level);
				ccfModel.SortOrder = 1;
			}
			if (block.Margin == 1 && block.Repeat != -1)
			{
				ImageItem bitmap = GetLibraryBitmap(block.Repeat);
				bitmap.Sequence = 1;
			}
		}
		// For each primary event the order is: optional marking from its groups, then the forward
		// push, then the pull-back branches chosen by slot.Kind.
		for (int k = 0; k < Cells.Count; k++)
		{
			EventData primaryEvent = GetPrimaryEvent(k);
			// An event is marked if any group it belongs to has ImageIndex 1. This runs before the
			// forward push below, so that event's failure model, Markov model and CCF model are
			// marked in the same iteration.
			if (slot.Kind == ObjectType.PRIMARYEVENTGROUP)
			{
				for (int l = 0; l < primaryEvent.ChildCount(); l++)
				{
					EventLink link = primaryEvent.GetChild(l);
					TreeItem2 group = GetPrimaryEventGroup(link.Index);
					if (group.ImageIndex == 1)
					{
						primaryEvent.Weight = 1;
					}
				}
			}
			// The forward push mirrors the block pass: failure model via ParentIndex, Markov model
			// via TreeIndex, CCF model via Position. It has no bitmap link.
			if (primaryEvent.Weight == 1 && primaryEvent.ParentIndex != -1)
			{
				RuleGroup failureModel = GetFailureModel(primaryEvent.ParentIndex);
				failureModel.Priority = 1;
				if (failureModel.SourceIndex != -1)
				{
					WeibullAnalysis weibullSet = GetWeibullSet(failureModel.SourceIndex);
					weibullSet.Sequence = 1;
				}
				for (int m = 0; m < failureModel.EntryCount(); m++)
				{
					RuleReference reference = failureModel.GetEntry(m);
					ReliabilityParameter parameter = GetGenericParameter(reference.Index);
					parameter.Decimals = 1;
				}
			}
			if (primaryEvent.Weight == 1 && primaryEvent.TreeIndex != -1)
			{
				MarkovModel markovModel = GetMarkovModel(primaryEvent.TreeIndex);
				markovModel.Marked = 1;
			}
			if (primaryEvent.Weight == 1 && primaryEvent.Position != -1)
			{
				ComponentSpec ccfModel = GetCcfModel(primaryEvent.Position);
				ccfModel.SortOrder = 1;
			}
			// Pull-back steps mark the event when the item it links to is already marked, whether
			// by the caller or by the passes above. The block pass has fully finished by now. A
			// Weight set here comes after this event's own forward push, so it marks nothing
			// further in this call. Example: a block with Margin 1 and Index 5 set Priority on
			// failure model 5; with slot.Kind FAILUREMODEL, an event with LinkMode FailureModel
			// and ParentIndex 5 gets Weight 1.
			if (slot.Kind == ObjectType.FAILUREMODEL || slot.Kind == ObjectType.GENERICDATAGROUP)
			{
				if (primaryEvent.LinkMode == AnalysisState.LinkKind.FailureModel && primaryEvent.ParentIndex != -1)
				{
					RuleGroup failureModel = GetFailureModel(primaryEvent.ParentIndex);
					if (failureModel.Priority == 1)
					{
						primaryEvent.Weight = 1;
					}
				}
			}
			if (slot.Kind == ObjectType.MARKOVMODEL || slot.Kind == ObjectType.MARKOVMODELGROUP)
			{
				if (primaryEvent.LinkMode == AnalysisState.LinkKind.MarkovModel && primaryEvent.TreeIndex != -1)
				{
					MarkovModel markovModel = GetMarkovModel(primaryEvent.TreeIndex);
					if (markovModel.Marked == 1)
					{
						primaryEvent.Weight = 1;
					}
				}
			}
			// Unlike the failure-model and Markov branches, the CCF pull-back checks only
			// Position, not LinkMode.
			if (slot.Kind == ObjectType.CCFMODEL || slot.Kind == ObjectType.CCFMODELGROUP)
			{
				if (primaryEvent.Position != -1)
				{
					ComponentSpec ccfModel = GetCcfModel(primaryEvent.Position);
					if (ccfModel.SortOrder == 1)
					{
						primaryEvent.Weight = 1;
					}
				}
			}
			// All three conditions must hold: the event links by failure model, that model's
			// Settings.Kind is Weibull, and its Weibull set has Sequence 1.
			if (slot.Kind == ObjectType.WEIBULLSET || slot.Kind == ObjectType.WEIBULLSETTYPE)
			{
				if (primaryEvent.LinkMode == AnalysisState.LinkKind.FailureModel && primaryEvent.ParentIndex != -1)
				{
					RuleGroup failureModel = GetFailureModel(primaryEvent.ParentIndex);
					if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull && failureModel.SourceIndex != -1)
					{
						WeibullAnalysis weibullSet = GetWeibullSet(failureModel.SourceIndex);
						if (weibullSet.Sequence == 1)
						{
							primaryEvent.Weight = 1;
						}
					}
				}
			}
		}
		// Applies only when the slot names no single item (Index -1) and Row is 0 to 9. Every
		// consequence whose Index differs from Row has its Count cleared. Example: Row 3 leaves
		// Count untouched on consequences with Index 3 and sets it to 0 on all others.
		if (slot.Kind == ObjectType.CONSEQUENCE && slot.Index == -1 && slot.Row > -1 && slot.Row < 10)
		{
			for (int n = 0; n < ConsequenceCount(); n++)
			{
				ItemSettings consequence = GetConsequence(n);
				if (consequence.Index != slot.Row)
				{
					consequence.Count = 0;
				}
			}
		}
		// Same row filter for effect types with Row 0 to 2: effects whose Level differs from Row
		// lose Rank, and effect types whose Category differs lose Marked. It runs before the
		// SSAEFFECTTYPE pull-back further down, so only effects still ranked can mark failures
		// there.
		if (slot.Kind == ObjectType.SSAEFFECTTYPE && slot.Index == -1 && slot.Row > -1 && slot.Row < 3)
		{
			for (int i = 0; i < SsaEffectCount(); i++)
			{
				IntervalItem effect = GetSsaEffect(i);
				if (effect.Level != slot.Row)
				{
					effect.Rank = 0;
				}
			}
			for (int i = 0; i < SsaEffectTypeCount(); i++)
			{
				SsaEffectType effectType = GetSsaEffectType(i);
				if (effectType.Category != slot.Row)
				{
					effectType.Marked = 0;
				}
			}
		}
		// Forward push for SSA records. Functions with SortOrder 1 mark the documents in their
		// Entries. Failures with Level 1 mark the effects named in ColumnIndices and the documents
		// in Outputs.
		if (slot.Kind == ObjectType.SSAFUNCTION || slot.Kind == ObjectType.SSAFAILURE)
		{
			for (int i = 0; i < Collection50.Count; i++)
			{
				ModelNodeData function = GetSsaFunction(i);
				if (function.SortOrder == 1)
				{
					for (int j = 0; j < function.Entries.Count; j++)
					{
						if (function.Entries[j].Index != -1)
						{
							GetSsaDocument(function.Entries[j].Index).Level = 1;
						}
					}
				}
			}
			for (int i = 0; i < Collection49.Count; i++)
			{
				EventNode2 failure = GetSsaFailure(i);
				if (failure.Level == 1)
				{
					// Reads a fixed StartupManager.DefaultRetryCount slots of ColumnIndices, so
					// each failure's array must be at least that long. Slots holding -1 are
					// skipped.
					for (int j = 0; j < StartupManager.DefaultRetryCount; j++)
					{
						if (failure.ColumnIndices[j] != -1)
						{
							IntervalItem effect = GetSsaEffect(failure.ColumnIndices[j]);
							effect.Rank = 1;
						}
					}
					for (int j = 0; j < failure.Outputs.Count; j++)
					{
						if (failure.Outputs[j].Index != -1)
						{
							GetSsaDocument(failure.Outputs[j].Index).Level = 1;
						}
					}
				}
			}
		}
		// A failure gets Level 1 if any effect named in its ColumnIndices has Rank 1.
		if (slot.Kind == ObjectType.SSAEFFECT || slot.Kind == ObjectType.SSAEFFECTTYPE)
		{
			for (int i = 0; i < Collection49.Count; i++)
			{
				EventNode2 failure = GetSsaFailure(i);
				for (int j = 0; j < StartupManager.DefaultRetryCount; j++)
				{
					if (failure.ColumnIndices[j] != -1)
					{
						IntervalItem effect = GetSsaEffect(failure.ColumnIndices[j]);
						if (effect.Rank == 1)
						{
							failure.Level = 1;
						}
					}
				}
			}
		}
		// An effect's SortOrder holds a classification index, and classifications with Version 1
		// count as marked. Failures are checked first, directly through their effects'
		// classifications. The effects themselves get Rank 1 in the loop that follows.
		if (slot.Kind == ObjectType.SSACLASSIFICATION)
		{
			for (int i = 0; i < Collection49.Count; i++)
			{
				EventNode2 failure = GetSsaFailure(i);
				for (int j = 0; j < StartupManager.DefaultRetryCount; j++)
				{
					if (failure.ColumnIndices[j] != -1)
					{
						IntervalItem effect = GetSsaEffect(failure.ColumnIndices[j]);
						if (effect.SortOrder != -1)
						{
							CacheEntry classification = GetSsaClassification(effect.SortOrder);
							if (classification.Version == 1)
							{
								failure.Level = 1;
							}
						}
					}
				}
			}
			// Branches.Count bounds this loop, and GetSsaEffect reads effects by position, so Branches
			// is taken as the effect collection, as in the SSAEFFECT sort branch.
			for (int i = 0; i < Branches.Count; i++)
			{
				IntervalItem effect = GetSsaEffect(i);
				if (effect.SortOrder != -1)
				{
					CacheEntry classification = GetSsaClassification(effect.SortOrder);
					if (classification.Version == 1)
					{
						effect.Rank = 1;
					}
				}
			}
		}
		// Each ChildRefs index is passed to GetSsaDetectionMethod without a -1 check, so every
		// reference must name an existing detection method. One referenced method with Level 1 is
		// enough to mark the failure.
		if (slot.Kind == ObjectType.SSADETECTIONMETHOD || slot.Kind == ObjectType.SSADETECTIONMETHODTYPE)
		{
			for (int i = 0; i < Collection49.Count; i++)
			{
				EventNode2 failure = GetSsaFailure(i);
				for (int j = 0; j < failure.ChildRefs.Count; j++)
				{
					ProjectTreeItem detectionMethod = GetSsaDetectionMethod(failure.ChildRefs[j].Index);
					if (detectionMethod.Level == 1)
					{
						failure.Level = 1;
					}
				}
			}
		}
		// A document with Level 1 marks each failure that lists it in Outputs and each function
		// that lists it in Entries (SortOrder 1). Indices here are used without the -1 skip
		// applied in the forward push.
		if (slot.Kind == ObjectType.SSADOCUMENT || slot.Kind == ObjectType.SSADOCUMENTGROUP)
		{
			for (int i = 0; i < Collection49.Count; i++)
			{
				EventNode2 failure = GetSsaFailure(i);
				for (int j = 0; j < failure.Outputs.Count; j++)
				{
					FolderItem document = GetSsaDocument(failure.Outputs[j].Index);
					if (document.Level == 1)
					{
						failure.Level = 1;
					}
				}
			}
			for (int i = 0; i < Collection50.Count; i++)
			{
				ModelNodeData function = GetSsaFunction(i);
				for (int j = 0; j < function.Entries.Count; j++)
				{
					FolderItem document = GetSsaDocument(function.Entries[j].Index);
					if (document.Level == 1)
					{
						function.SortOrder = 1;
					}
				}
			}
		}
		// A failure gets Level 1 if any environment named in its ConditionRefs has Rank 1.
		if (slot.Kind == ObjectType.SSAENVIRONMENT)
		{
			for (int i = 0; i < Collection49.Count; i++)
			{
				EventNode2 failure = GetSsaFailure(i);
				for (int j = 0; j < failure.ConditionRefs.Count; j++)
				{
					ScalarItem environment = GetSsaEnvironment(failure.ConditionRefs[j].Index);
					if (environment.Rank == 1)
					{
						failure.Level = 1;
					}
				}
			}
		}
		// A failure gets Level 1 if any phase named in its ComponentRefs has its index field equal
		// to 1.
		if (slot.Kind == ObjectType.SSAPHASE)
		{
			for (int i = 0; i < Collection49.Count; i++)
			{
				EventNode2 failure = GetSsaFailure(i);
				for (int j = 0; j < failure.ComponentRefs.Count; j++)
				{
					ReportItem phase = GetSsaPhase(failure.ComponentRefs[j].Index);
					if (phase.index == 1)
					{
						failure.Level = 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reorders the single collection selected by objectType, then remaps stored positions for that
	/// type. Returns false for any other type, with no collection replaced and RemapIndices not
	/// called.
	/// </summary>
	public bool ApplySortOrder(ObjectType objectType, Sorter sorter)
	{
		if (objectType == ObjectType.RBDBLOCK)
		{
			// Tag i gives the old position of the item that moves to new position i. Example: tags
			// with Index 2, 0, 1 produce the list [old 2, old 0, old 1]. The loop runs to the
			// collection's Count and expects one tag per item, naming each old position once.
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < RbdBlocks.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ComponentRecord item = GetRbdBlock(tag.Index);
				sorted.Add(item);
			}
			// The property is given a new ArrayList; code still holding the previous list object
			// keeps the old order.
			RbdBlocks = sorted;
		}
		else if (objectType == ObjectType.GATE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Gates.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				LogicGate item = GetGate(tag.Index);
				sorted.Add(item);
			}
			Gates = sorted;
		}
		else if (objectType == ObjectType.PRIMARYEVENT)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Cells.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				EventData item = GetPrimaryEvent(tag.Index);
				sorted.Add(item);
			}
			Cells = sorted;
		}
		else if (objectType == ObjectType.PRIMARYEVENTGROUP)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < BranchRecords.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				TreeItem2 item = GetPrimaryEventGroup(tag.Index);
				sorted.Add(item);
			}
			BranchRecords = sorted;
		}
		else if (objectType == ObjectType.CCFMODELGROUP)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < CcfModelGroups.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ProjectItem item = GetCcfModelGroup(tag.Index);
				sorted.Add(item);
			}
			CcfModelGroups = sorted;
		}
		else if (objectType == ObjectType.CCFMODEL)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < CcfModels.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ComponentSpec item = GetCcfModel(tag.Index);
				sorted.Add(item);
			}
			CcfModels = sorted;
		}
		else if (objectType == ObjectType.ETCOLUMNHEADER)
		{
			ArrayList sorted = new ArrayList();
			// Column headers live in Collection28, so ETCOLUMNHEADER reorders that collection.
			for (int i = 0; i < Collection28.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				EventSequence item = GetEtColumnHeader(tag.Index);
				sorted.Add(item);
			}
			Collection28 = sorted;
		}
		else if (objectType == ObjectType.ETBRANCH)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Blocks.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				EventNode item = GetEtBranch(tag.Index);
				sorted.Add(item);
			}
			Blocks = sorted;
		}
		else if (objectType == ObjectType.CONSEQUENCE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection30.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ItemSettings item = GetConsequence(tag.Index);
				sorted.Add(item);
			}
			Collection30 = sorted;
		}
		else if (objectType == ObjectType.MARKOVMODELGROUP)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection31.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				TreeItemData2 item = GetMarkovModelGroup(tag.Index);
				sorted.Add(item);
			}
			Collection31 = sorted;
		}
		else if (objectType == ObjectType.MARKOVMODEL)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < MarkovModels.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				MarkovModel item = GetMarkovModel(tag.Index);
				sorted.Add(item);
			}
			MarkovModels = sorted;
		}
		else if (objectType == ObjectType.FAILUREMODEL)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < FailureModels.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				RuleGroup item = GetFailureModel(tag.Index);
				sorted.Add(item);
			}
			FailureModels = sorted;
		}
		else if (objectType == ObjectType.GENERICPARAMETER)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < GenericParameters.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ReliabilityParameter item = GetGenericParameter(tag.Index);
				sorted.Add(item);
			}
			GenericParameters = sorted;
		}
		else if (objectType == ObjectType.GENERICDATAGROUP)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection2.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				TreeEntry item = GetGenericDataGroup(tag.Index);
				sorted.Add(item);
			}
			Collection2 = sorted;
		}
		else if (objectType == ObjectType.LIBRARYBITMAP)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection8.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ImageItem item = GetLibraryBitmap(tag.Index);
				sorted.Add(item);
			}
			Collection8 = sorted;
		}
		else if (objectType == ObjectType.LIBRARYBITMAPTYPE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection9.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				TreeItem item = GetLibraryBitmapType(tag.Index);
				sorted.Add(item);
			}
			Collection9 = sorted;
		}
		else if (objectType == ObjectType.PDBLOCK)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection10.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				RbdBlock item = GetPdBlock(tag.Index);
				sorted.Add(item);
			}
			Collection10 = sorted;
		}
		else if (objectType == ObjectType.FMBLOCK)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < FmBlocks.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ModelData item = GetFmBlock(tag.Index);
				sorted.Add(item);
			}
			FmBlocks = sorted;
		}
		else if (objectType == ObjectType.FMMODE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < FmModes.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				FmMode item = GetFmMode(tag.Index);
				sorted.Add(item);
			}
			FmModes = sorted;
		}
		else if (objectType == ObjectType.FMAPPORT)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection17.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ItemGroup item = GetFmApPort(tag.Index);
				sorted.Add(item);
			}
			Collection17 = sorted;
		}
		else if (objectType == ObjectType.FMPHRASE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection18.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				DescriptionEntry item = GetFmPhrase(tag.Index);
				sorted.Add(item);
			}
			Collection18 = sorted;
		}
		else if (objectType == ObjectType.FMSEVERITY)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection16.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ReportNode item = GetFmSeverity(tag.Index);
				sorted.Add(item);
			}
			Collection16 = sorted;
		}
		else if (objectType == ObjectType.PDDERATING)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection12.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				StressItem item = GetPdDerating(tag.Index);
				sorted.Add(item);
			}
			Collection12 = sorted;
		}
		else if (objectType == ObjectType.PDTASK)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection13.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				PdTask item = GetPdTask(tag.Index);
				sorted.Add(item);
			}
			Collection13 = sorted;
		}
		else if (objectType == ObjectType.PDUSERDEFAULT)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection11.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				PdUserDefault item = GetPdUserDefault(tag.Index);
				sorted.Add(item);
			}
			Collection11 = sorted;
		}
		else if (objectType == ObjectType.WEIBULLSET)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection23.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				WeibullAnalysis item = GetWeibullSet(tag.Index);
				sorted.Add(item);
			}
			Collection23 = sorted;
		}
		else if (objectType == ObjectType.WEIBULLSETTYPE)
		{
			ArrayList sorted = new ArrayList();
			// Weibull set types live in Bundles, while the Weibull sets themselves are in
			// Collection23 above.
			for (int i = 0; i < Bundles.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				TreeEntry2 item = GetWeibullSetType(tag.Index);
				sorted.Add(item);
			}
			Bundles = sorted;
		}
		else if (objectType == ObjectType.GROWTHSET)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection38.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ReliabilityAnalysis item = GetGrowthSet(tag.Index);
				sorted.Add(item);
			}
			Collection38 = sorted;
		}
		else if (objectType == ObjectType.GROWTHSETTYPE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection39.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				LabelItem item = GetGrowthSetType(tag.Index);
				sorted.Add(item);
			}
			Collection39 = sorted;
		}
		else if (objectType == ObjectType.ALLOCATIONBLOCK)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < AllocationBlocks.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				EventParameters item = GetAllocationBlock(tag.Index);
				sorted.Add(item);
			}
			AllocationBlocks = sorted;
		}
		else if (objectType == ObjectType.PSEUDOGATE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection33.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				EventTreeBranch item = GetPseudoGate(tag.Index);
				sorted.Add(item);
			}
			Collection33 = sorted;
		}
		else if (objectType == ObjectType.PSEUDOEVENT)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection34.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				FaultTreeNode item = GetPseudoEvent(tag.Index);
				sorted.Add(item);
			}
			Collection34 = sorted;
		}
		else if (objectType == ObjectType.PSEUDOMODEL)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection35.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				Channel item = GetPseudoModel(tag.Index);
				sorted.Add(item);
			}
			Collection35 = sorted;
		}
		else if (objectType == ObjectType.RBDPSEUDOGATE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection36.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				Block item = GetRbdPseudoGate(tag.Index);
				sorted.Add(item);
			}
			Collection36 = sorted;
		}
		else if (objectType == ObjectType.RBDPSEUDOEVENT)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection37.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				BlockGroup item = GetRbdPseudoEvent(tag.Index);
				sorted.Add(item);
			}
			Collection37 = sorted;
		}
		else if (objectType == ObjectType.SSADOCUMENTGROUP)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection45.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				TreeItemRecord item = GetSsaDocumentGroup(tag.Index);
				sorted.Add(item);
			}
			Collection45 = sorted;
		}
		else if (objectType == ObjectType.SSADETECTIONMETHODTYPE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection43.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ItemRecord item = GetSsaDetectionMethodType(tag.Index);
				sorted.Add(item);
			}
			Collection43 = sorted;
		}
		else if (objectType == ObjectType.SSAEFFECTTYPE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection47.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				SsaEffectType item = GetSsaEffectType(tag.Index);
				sorted.Add(item);
			}
			Collection47 = sorted;
		}
		else if (objectType == ObjectType.SSAPHRASETYPE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection53.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				TreeItemData item = GetSsaPhraseType(tag.Index);
				sorted.Add(item);
			}
			Collection53 = sorted;
		}
		else if (objectType == ObjectType.SSACLASSIFICATION)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection41.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				CacheEntry item = GetSsaClassification(tag.Index);
				sorted.Add(item);
			}
			Collection41 = sorted;
		}
		else if (objectType == ObjectType.SSADETECTIONMETHOD)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Bridges.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ProjectTreeItem item = GetSsaDetectionMethod(tag.Index);
				sorted.Add(item);
			}
			Bridges = sorted;
		}
		else if (objectType == ObjectType.SSADOCUMENT)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection44.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				FolderItem item = GetSsaDocument(tag.Index);
				sorted.Add(item);
			}
			Collection44 = sorted;
		}
		else if (objectType == ObjectType.SSAEFFECT)
		{
			ArrayList sorted = new ArrayList();
			// SSAEFFECT reorders Branches, the same collection MarkDependencies walks as effects.
			for (int i = 0; i < Branches.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				IntervalItem item = GetSsaEffect(tag.Index);
				sorted.Add(item);
			}
			Branches = sorted;
		}
		else if (objectType == ObjectType.SSAENVIRONMENT)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection48.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ScalarItem item = GetSsaEnvironment(tag.Index);
				sorted.Add(item);
			}
			Collection48 = sorted;
		}
		else if (objectType == ObjectType.SSAFAILURE)
		{
			ArrayList sorted = new ArrayList();
			// Collection49 holds the SSA failures that MarkDependencies iterates over.
			for (int i = 0; i < Collection49.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				EventNode2 item = GetSsaFailure(tag.Index);
				sorted.Add(item);
			}
			Collection49 = sorted;
		}
		else if (objectType == ObjectType.SSAFUNCTION)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection50.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ModelNodeData item = GetSsaFunction(tag.Index);
				sorted.Add(item);
			}
			Collection50 = sorted;
		}
		else if (objectType == ObjectType.SSAPHASE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection51.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				ReportItem item = GetSsaPhase(tag.Index);
				sorted.Add(item);
			}
			Collection51 = sorted;
		}
		else if (objectType == ObjectType.SSAPHRASE)
		{
			ArrayList sorted = new ArrayList();
			for (int i = 0; i < Collection52.Count; i++)
			{
				ObjectSlot tag = sorter.GetTag(i);
				NodeData item = GetSsaPhrase(tag.Index);
				sorted.Add(item);
			}
			Collection52 = sorted;
		}
		else
		{
			return false;
		}
		// Inverts the tag order into an old-to-new map. Continuing the example, tags 2, 0, 1 give
		// newPositions[2] = 0, [0] = 1, [1] = 2. The array is sized by sorter.ItemCount, so each
		// tag.Index must be below it.
		int[] newPositions = new int[sorter.ItemCount];
		for (int i = 0; i < sorter.ItemCount; i++)
		{
			ObjectSlot tag = sorter.GetTag(i);
			newPositions[tag.Index] = i;
		}
		// Reached only for a handled type, since the else branch has already returned false.
		RemapIndices(objectType, newPositions);
		return true;
	}
}
