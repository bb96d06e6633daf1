/*
 * Keeps the model's many named lists, two short most-recent-first history lists for stepping
 * through blocks and gates, and a stack of whole-model undo snapshots. Each Add method builds a
 * new object from the name, appends it, and returns its position. Each Find method scans from the
 * start with a case-insensitive current-culture compare and returns the first match or -1.
 * Duplicate names are not rejected, so only the earliest one is ever found. ConsumeBlockResult and
 * AdvanceGate read and trim the history lists. RecordUndoStep pushes a full clone of this model,
 * and Undo copies the newest clone back into the current project and pops it.
 */
using System;
using System.Globalization;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Matches on Name ignoring case under the current culture, so "Pump" and "PUMP" are the same
	/// tag. Returns -1 for an empty list or no match.
	/// </summary>
	public int FindTagIndex(string name)
	{
		for (int i = 0; i < Collection11.Count; i++)
		{
			if (string.Compare(((PdUserDefault)Collection11[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// No duplicate check is made, so adding "A" twice gives two entries. When two blocks already
	/// exist, the new one is returned as 2.
	/// </summary>
	public int AddFmBlock(string name)
	{
		ModelData value = new ModelData(name);
		FmBlocks.Add(value);
		return FmBlocks.Count - 1;
	}

	public int FmBlockCount()
	{
		return FmBlocks.Count;
	}

	/// <summary>
	/// The index must lie in 0..FmBlockCount()-1, and the stored item must be a ModelData or the
	/// cast throws.
	/// </summary>
	public ModelData GetFmBlock(int index)
	{
		return (ModelData)FmBlocks[index];
	}

	public int FindFmBlockIndex(string name)
	{
		for (int i = 0; i < FmBlocks.Count; i++)
		{
			if (string.Compare(((ModelData)FmBlocks[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddFmMode(string name)
	{
		FmMode value = new FmMode(name);
		FmModes.Add(value);
		return FmModes.Count - 1;
	}

	public int FmModeCount()
	{
		return FmModes.Count;
	}

	public FmMode GetFmMode(int index)
	{
		return (FmMode)FmModes[index];
	}

	public int FindFmModeIndex(string name)
	{
		for (int i = 0; i < FmModes.Count; i++)
		{
			if (string.Compare(((FmMode)FmModes[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddFmSeverity(string name)
	{
		ReportNode value = new ReportNode(name);
		Collection16.Add(value);
		return Collection16.Count - 1;
	}

	public int FmSeverityCount()
	{
		return Collection16.Count;
	}

	public ReportNode GetFmSeverity(int index)
	{
		return (ReportNode)Collection16[index];
	}

	public int FindFmSeverityIndex(string name)
	{
		for (int i = 0; i < Collection16.Count; i++)
		{
			if (string.Compare(((ReportNode)Collection16[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddFmApPort(string name)
	{
		ItemGroup value = new ItemGroup(name);
		Collection17.Add(value);
		return Collection17.Count - 1;
	}

	public int FmApPortCount()
	{
		return Collection17.Count;
	}

	public ItemGroup GetFmApPort(int index)
	{
		return (ItemGroup)Collection17[index];
	}

	public int FindFmApPortIndex(string name)
	{
		for (int i = 0; i < Collection17.Count; i++)
		{
			// Failure-mode ports are looked up by Id, not by a Name property.
			if (string.Compare(((ItemGroup)Collection17[i]).Id, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddFmPhrase(string name)
	{
		DescriptionEntry value = new DescriptionEntry(name);
		Collection18.Add(value);
		return Collection18.Count - 1;
	}

	public int FmPhraseCount()
	{
		return Collection18.Count;
	}

	public DescriptionEntry GetFmPhrase(int index)
	{
		return (DescriptionEntry)Collection18[index];
	}

	public int FindFmPhraseIndex(string name)
	{
		for (int i = 0; i < Collection18.Count; i++)
		{
			// Phrases are matched on Id here, while FindMatchingConnectionIndex below compares
			// their Text.
			if (string.Compare(((DescriptionEntry)Collection18[i]).Id, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Looks for another phrase with the same text and section, and skips excludedIndex so an entry
	/// being edited does not match itself (pass -1 to skip nothing). Level only has to match for
	/// block and failure-mode text. A parent of -1 on either side acts as a wildcard.
	/// </summary>
	public int FindMatchingConnectionIndex(string text, DescriptionEntry.EntrySection section, int level, int parentIndex, int excludedIndex)
	{
		bool flag = false;
		// For any other section the level test is dropped, so a phrase at level 2 can match one at
		// level 0.
		if (section == DescriptionEntry.EntrySection.BlockText || section == DescriptionEntry.EntrySection.FailureModeText)
		{
			flag = true;
		}
		for (int i = 0; i < Collection18.Count; i++)
		{
			DescriptionEntry entry = (DescriptionEntry)Collection18[i];
			// Example: with parentIndex -1, every entry passes the parent test. With parentIndex
			// 4, entries whose ParentIndex is 4 or -1 pass and an entry with ParentIndex 3 does
			// not. The first entry that passes every test wins.
			if (i != excludedIndex && string.Compare(entry.Text, text, true, CultureInfo.CurrentCulture) == 0 && entry.Section == section && (entry.Level == level || !flag) && (entry.ParentIndex == parentIndex || entry.ParentIndex == -1 || parentIndex == -1))
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaClassification(string name)
	{
		CacheEntry value = new CacheEntry(name);
		Collection41.Add(value);
		return Collection41.Count - 1;
	}

	public int SsaClassificationCount()
	{
		return Collection41.Count;
	}

	public CacheEntry GetSsaClassification(int index)
	{
		return (CacheEntry)Collection41[index];
	}

	public int FindSsaClassificationIndex(string name)
	{
		for (int i = 0; i < Collection41.Count; i++)
		{
			if (string.Compare(((CacheEntry)Collection41[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaDetectionMethod(string name)
	{
		ProjectTreeItem value = new ProjectTreeItem(name);
		Bridges.Add(value);
		return Bridges.Count - 1;
	}

	public int SsaDetectionMethodCount()
	{
		return Bridges.Count;
	}

	public ProjectTreeItem GetSsaDetectionMethod(int index)
	{
		return (ProjectTreeItem)Bridges[index];
	}

	public int FindSsaDetectionMethodIndex(string name)
	{
		for (int i = 0; i < Bridges.Count; i++)
		{
			if (string.Compare(((ProjectTreeItem)Bridges[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaDetectionMethodType(string name)
	{
		ItemRecord value = new ItemRecord(name);
		Collection43.Add(value);
		return Collection43.Count - 1;
	}

	public int SsaDetectionMethodTypeCount()
	{
		return Collection43.Count;
	}

	public ItemRecord GetSsaDetectionMethodType(int index)
	{
		return (ItemRecord)Collection43[index];
	}

	public int FindSsaDetectionMethodTypeIndex(string name)
	{
		for (int i = 0; i < Collection43.Count; i++)
		{
			if (string.Compare(((ItemRecord)Collection43[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaDocument(string name)
	{
		FolderItem value = new FolderItem(name);
		Collection44.Add(value);
		return Collection44.Count - 1;
	}

	public int SsaDocumentCount()
	{
		return Collection44.Count;
	}

	public FolderItem GetSsaDocument(int index)
	{
		return (FolderItem)Collection44[index];
	}

	public int FindSsaDocumentIndex(string name)
	{
		for (int i = 0; i < Collection44.Count; i++)
		{
			if (string.Compare(((FolderItem)Collection44[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaDocumentGroup(string name)
	{
		TreeItemRecord value = new TreeItemRecord(name);
		Collection45.Add(value);
		return Collection45.Count - 1;
	}

	public int SsaDocumentGroupCount()
	{
		return Collection45.Count;
	}

	public TreeItemRecord GetSsaDocumentGroup(int index)
	{
		return (TreeItemRecord)Collection45[index];
	}

	public int FindSsaDocumentGroupIndex(string name)
	{
		for (int i = 0; i < Collection45.Count; i++)
		{
			// Document groups are matched on Label.
			if (string.Compare(((TreeItemRecord)Collection45[i]).Label, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaEffect(string name)
	{
		IntervalItem value = new IntervalItem(name);
		Branches.Add(value);
		return Branches.Count - 1;
	}

	public int SsaEffectCount()
	{
		return Branches.Count;
	}

	public IntervalItem GetSsaEffect(int index)
	{
		return (IntervalItem)Branches[index];
	}

	public int FindSsaEffectIndex(string name)
	{
		for (int i = 0; i < Branches.Count; i++)
		{
			if (string.Compare(((IntervalItem)Branches[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaEffectType(string name)
	{
		SsaEffectType value = new SsaEffectType(name);
		Collection47.Add(value);
		return Collection47.Count - 1;
	}

	public int SsaEffectTypeCount()
	{
		return Collection47.Count;
	}

	public SsaEffectType GetSsaEffectType(int index)
	{
		return (SsaEffectType)Collection47[index];
	}

	public int FindSsaEffectTypeIndex(string name)
	{
		for (int i = 0; i < Collection47.Count; i++)
		{
			if (string.Compare(((SsaEffectType)Collection47[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaEnvironment(string name)
	{
		ScalarItem value = new ScalarItem(name);
		Collection48.Add(value);
		return Collection48.Count - 1;
	}

	public int SsaEnvironmentCount()
	{
		return Collection48.Count;
	}

	public ScalarItem GetSsaEnvironment(int index)
	{
		return (ScalarItem)Collection48[index];
	}

	public int FindSsaEnvironmentIndex(string name)
	{
		for (int i = 0; i < Collection48.Count; i++)
		{
			if (string.Compare(((ScalarItem)Collection48[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaFailure(string name)
	{
		EventNode2 value = new EventNode2(name);
		Collection49.Add(value);
		return Collection49.Count - 1;
	}

	public int SsaFailureCount()
	{
		return Collection49.Count;
	}

	public EventNode2 GetSsaFailure(int index)
	{
		return (EventNode2)Collection49[index];
	}

	public int FindSsaFailureIndex(string name)
	{
		for (int i = 0; i < Collection49.Count; i++)
		{
			// Failures are matched on Label.
			if (string.Compare(((EventNode2)Collection49[i]).Label, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaFunction(string name)
	{
		ModelNodeData value = new ModelNodeData(name);
		Collection50.Add(value);
		return Collection50.Count - 1;
	}

	public int SsaFunctionCount()
	{
		return Collection50.Count;
	}

	public ModelNodeData GetSsaFunction(int index)
	{
		return (ModelNodeData)Collection50[index];
	}

	public int FindSsaFunctionIndex(string name)
	{
		for (int i = 0; i < Collection50.Count; i++)
		{
			// Functions are matched on ModelName.
			if (string.Compare(((ModelNodeData)Collection50[i]).ModelName, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaPhase(string name)
	{
		ReportItem value = new ReportItem(name);
		Collection51.Add(value);
		return Collection51.Count - 1;
	}

	public int SsaPhaseCount()
	{
		return Collection51.Count;
	}

	public ReportItem GetSsaPhase(int index)
	{
		return (ReportItem)Collection51[index];
	}

	public int FindSsaPhaseIndex(string name)
	{
		for (int i = 0; i < Collection51.Count; i++)
		{
			// Phases are matched through the lowercase name member of ReportItem.
			if (string.Compare(((ReportItem)Collection51[i]).name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaPhrase(string name)
	{
		NodeData value = new NodeData(name);
		Collection52.Add(value);
		return Collection52.Count - 1;
	}

	public int SsaPhraseCount()
	{
		return Collection52.Count;
	}

	public NodeData GetSsaPhrase(int index)
	{
		return (NodeData)Collection52[index];
	}

	public int FindSsaPhraseIndex(string name)
	{
		for (int i = 0; i < Collection52.Count; i++)
		{
			if (string.Compare(((NodeData)Collection52[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddSsaPhraseType(string name)
	{
		TreeItemData value = new TreeItemData(name);
		Collection53.Add(value);
		return Collection53.Count - 1;
	}

	public int SsaPhraseTypeCount()
	{
		return Collection53.Count;
	}

	public TreeItemData GetSsaPhraseType(int index)
	{
		return (TreeItemData)Collection53[index];
	}

	public int FindSsaPhraseTypeIndex(string name)
	{
		for (int i = 0; i < Collection53.Count; i++)
		{
			// Phrase types are matched on Label.
			if (string.Compare(((TreeItemData)Collection53[i]).Label, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddGate(string name)
	{
		LogicGate value = new LogicGate(name);
		Gates.Add(value);
		return Gates.Count - 1;
	}

	public int GateCount()
	{
		return Gates.Count;
	}

	public LogicGate GetGate(int index)
	{
		return (LogicGate)Gates[index];
	}

	public int FindGateIndex(string name)
	{
		for (int i = 0; i < Gates.Count; i++)
		{
			if (string.Compare(((LogicGate)Gates[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddPrimaryEvent(string name)
	{
		EventData value = new EventData(name);
		Cells.Add(value);
		return Cells.Count - 1;
	}

	public int PrimaryEventCount()
	{
		return Cells.Count;
	}

	public EventData GetPrimaryEvent(int index)
	{
		return (EventData)Cells[index];
	}

	public int FindPrimaryEventIndex(string name)
	{
		for (int i = 0; i < Cells.Count; i++)
		{
			if (string.Compare(((EventData)Cells[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddFtLabel(string name)
	{
		Annotation3 value = new Annotation3(name);
		Collection21.Add(value);
		return Collection21.Count - 1;
	}

	public int FtLabelCount()
	{
		return Collection21.Count;
	}

	public Annotation3 GetFtLabel(int index)
	{
		return (Annotation3)Collection21[index];
	}

	public int FindFtLabelIndex(string name)
	{
		for (int i = 0; i < Collection21.Count; i++)
		{
			if (string.Compare(((Annotation3)Collection21[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddEtLabel(string name)
	{
		Annotation value = new Annotation(name);
		Anchors.Add(value);
		return Anchors.Count - 1;
	}

	public int EtLabelCount()
	{
		return Anchors.Count;
	}

	public Annotation GetEtLabel(int index)
	{
		return (Annotation)Anchors[index];
	}

	public int FindEtLabelIndex(string name)
	{
		for (int i = 0; i < Anchors.Count; i++)
		{
			// Event-tree labels are matched through the lowercase name member of Annotation.
			if (string.Compare(((Annotation)Anchors[i]).name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddPseudoGate(string name)
	{
		EventTreeBranch value = new EventTreeBranch(name);
		Collection33.Add(value);
		return Collection33.Count - 1;
	}

	public int PseudoGateCount()
	{
		return Collection33.Count;
	}

	public EventTreeBranch GetPseudoGate(int index)
	{
		return (EventTreeBranch)Collection33[index];
	}

	public int FindPseudoGateIndex(string name)
	{
		for (int i = 0; i < Collection33.Count; i++)
		{
			if (string.Compare(((EventTreeBranch)Collection33[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddPseudoEvent(string name)
	{
		FaultTreeNode value = new FaultTreeNode(name);
		Collection34.Add(value);
		return Collection34.Count - 1;
	}

	public int PseudoEventCount()
	{
		return Collection34.Count;
	}

	public FaultTreeNode GetPseudoEvent(int index)
	{
		return (FaultTreeNode)Collection34[index];
	}

	public int FindPseudoEventIndex(string name)
	{
		for (int i = 0; i < Collection34.Count; i++)
		{
			if (string.Compare(((FaultTreeNode)Collection34[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddPseudoModel(string name)
	{
		Channel value = new Channel(name);
		Collection35.Add(value);
		return Collection35.Count - 1;
	}

	public int PseudoModelCount()
	{
		return Collection35.Count;
	}

	public Channel GetPseudoModel(int index)
	{
		return (Channel)Collection35[index];
	}

	public int FindPseudoModelIndex(string name)
	{
		for (int i = 0; i < Collection35.Count; i++)
		{
			// Pseudo models are matched on Label.
			if (string.Compare(((Channel)Collection35[i]).Label, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddRbdPseudoGate(string name)
	{
		Block value = new Block(name);
		Collection36.Add(value);
		return Collection36.Count - 1;
	}

	public int RbdPseudoGateCount()
	{
		return Collection36.Count;
	}

	public Block GetRbdPseudoGate(int index)
	{
		return (Block)Collection36[index];
	}

	public int FindRbdPseudoGateIndex(string name)
	{
		for (int i = 0; i < Collection36.Count; i++)
		{
			// RBD pseudo gates are matched on Title.
			if (string.Compare(((Block)Collection36[i]).Title, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public int AddRbdPseudoEvent(string name)
	{
		BlockGroup value = new BlockGroup(name);
		Collection37.Add(value);
		return Collection37.Count - 1;
	}

	public int RbdPseudoEventCount()
	{
		return Collection37.Count;
	}

	public BlockGroup GetRbdPseudoEvent(int index)
	{
		return (BlockGroup)Collection37[index];
	}

	public int FindRbdPseudoEventIndex(string name)
	{
		for (int i = 0; i < Collection37.Count; i++)
		{
			if (string.Compare(((BlockGroup)Collection37[i]).Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Maps an index into the pseudo-gate list by skipping the first GateCount() + EtBranchCount()
	/// entries. Example: 5 gates, 2 branches and index 3 give 10, which is returned only if at
	/// least 11 pseudo gates exist. Returns -1 when the model is not indexed or the result runs
	/// past the list.
	/// </summary>
	public int ResolveGateIndex(int index)
	{
		if (!IsIndexed)
		{
			return -1;
		}
		int num = GateCount() + EtBranchCount() + index;
		if (num < PseudoGateCount())
		{
			return num;
		}
		return -1;
	}

	public int RecentObjectCount()
	{
		return Collection54.Count;
	}

	public ObjectSlot GetRecentObject(int index)
	{
		return (ObjectSlot)Collection54[index];
	}

	/// <summary>
	/// The newest slot goes to position 0, so index 0 is always the latest push. The list is capped
	/// at 20 entries and the oldest ones are dropped from the end.
	/// </summary>
	public int PushRecentObject(ObjectSlot slot)
	{
		Collection54.Insert(0, slot);
		if (Collection54.Count > 20)
		{
			// Example: a push onto 20 entries makes 21, and RemoveRange(20, 1) brings it back to
			// 20.
			Collection54.RemoveRange(20, Collection54.Count - 20);
		}
		// This is the index of the last (oldest) entry, not of the slot just pushed, which sits at
		// 0. With 20 entries it is 19.
		return Collection54.Count - 1;
	}

	public void RemoveRecentObject(int index)
	{
		Collection54.RemoveAt(index);
	}

	public int RecentGateCount()
	{
		return Collection55.Count;
	}

	public ObjectSlot GetRecentGate(int index)
	{
		return (ObjectSlot)Collection55[index];
	}

	/// <summary>
	/// Works the same as PushRecentObject but on the gate history, with the same cap of 20 and the
	/// same Count - 1 return.
	/// </summary>
	public int PushRecentGate(ObjectSlot slot)
	{
		Collection55.Insert(0, slot);
		if (Collection55.Count > 20)
		{
			Collection55.RemoveRange(20, Collection55.Count - 20);
		}
		return Collection55.Count - 1;
	}

	public void RemoveRecentGate(int index)
	{
		Collection55.RemoveAt(index);
	}

	/// <summary>
	/// Walks the object history from newest to oldest and stops at the first entry tied to
	/// RootBlockIndex. That is either that RBD block itself or a repeat block whose ParentId is the
	/// root. Returns -1 when there is no root block. When no entry ties, the history is left alone
	/// and the root block's Depth is returned.
	/// </summary>
	public int ConsumeBlockResult()
	{
		if (RootBlockIndex == -1)
		{
			return -1;
		}
		for (int i = 0; i < Collection54.Count; i++)
		{
			ObjectSlot slot = GetRecentObject(i);
			if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && slot.Index == RootBlockIndex)
			{
				ComponentRecord block = GetRbdBlock(slot.Index);
				// Drops the match and everything newer. A match at i = 2 removes three entries, so
				// repeated calls walk further back.
				Collection54.RemoveRange(0, i + 1);
				return block.Depth;
			}
			// Entries of any other kind are passed over without being removed.
			if (slot.Kind != FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				continue;
			}
			SeriesItem repeatBlock = GetRbdRepeatBlock(slot.Index);
			if (repeatBlock.ParentId == RootBlockIndex)
			{
				Collection54.RemoveRange(0, i + 1);
				// For a repeat block the result is its SortOrder rather than a Depth.
				return repeatBlock.SortOrder;
			}
		}
		ComponentRecord rootBlock = GetRbdBlock(RootBlockIndex);
		return rootBlock.Depth;
	}

	/// <summary>
	/// Moves RootGateIndex up one step and sets the renderer's selection to the gate being left. It
	/// first tries the gate history and otherwise searches the gate graph for a gate that uses the
	/// root. Returns true when the root changed and false when there is no root or nothing above it
	/// qualifies.
	/// </summary>
	public bool AdvanceGate()
	{
		if (RootGateIndex == -1)
		{
			return false;
		}
		LogicGate rootGate = GetGate(RootGateIndex);
		for (int i = 0; i < Collection55.Count; i++)
		{
			ObjectSlot slot = GetRecentGate(i);
			// A history hit restores the saved position: Row becomes the new root and Column
			// becomes the hover index. The hit and all newer entries are discarded.
			if (slot.Index == RootGateIndex)
			{
				Collection55.RemoveRange(0, i + 1);
				DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.GATE;
				DiagramRenderer.SelectedIndex = RootGateIndex;
				DiagramRenderer.HoverIndex = slot.Column;
				RootGateIndex = slot.Row;
				return true;
			}
		}
		// The refresh sets IsCollapsed, which marks gates that no other gate uses as an input. The
		// loop below relies on that flag.
		RecomputeGateStates();
		// Offset is used as a visited mark. Every gate is cleared to 0 and only the start gate is
		// set to 1.
		for (int j = 0; j < GateCount(); j++)
		{
			LogicGate gate = GetGate(j);
			gate.Offset = 0;
		}
		rootGate.Offset = 1;
		int num = -1;
		bool flag;
		// Marks unmarked gates that have a marked gate among their inputs, pass after pass. Each
		// pass that sets flag marks at least one new gate, so the loop ends within GateCount()
		// passes.
		do
		{
			flag = false;
			for (int k = 0; k < GateCount(); k++)
			{
				LogicGate gate2 = GetGate(k);
				if (gate2.Offset != 0)
				{
					continue;
				}
				for (int l = 0; l < gate2.GetEntryCount(); l++)
				{
					GateNode input = gate2.GetEntry(l);
					if (input.Kind != LogicGate.EntryKind.Gate)
					{
						continue;
					}
					LogicGate inputGate = GetGate(input.Index);
					if (inputGate.Offset == 1)
					{
						// num is set only when the marked input is the start gate itself, so it
						// names a direct parent for the hover index.
						if (input.Index == RootGateIndex)
						{
							num = k;
						}
						gate2.Offset = 1;
						// The climb stops at the first marked gate that is active or has no
						// parent. That gate becomes the new root even when it lies several levels
						// above the start.
						if (gate2.IsActive || gate2.IsCollapsed)
						{
							DiagramRenderer.ClearSelection();
							if (num != -1)
							{
								DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.GATE;
								DiagramRenderer.SelectedIndex = RootGateIndex;
								DiagramRenderer.HoverIndex = num;
							}
							RootGateIndex = k;
							return true;
						}
						flag = true;
					}
				}
			}
		}
		while (flag);
		// Reached when no gate above the root is active or top-level. RootGateIndex is left
		// unchanged, but Offset marks stay set on the visited gates.
		return false;
	}

	/// <summary>
	/// Three passes in a fixed order. First every gate is reset to not excluded and collapsed. Then
	/// every gate that appears as an input of another gate is uncollapsed. Finally gates still
	/// collapsed (top-level) or active are marked excluded. Running the passes out of order would
	/// leave stale flags.
	/// </summary>
	public void RecomputeGateStates()
	{
		for (int i = 0; i < GateCount(); i++)
		{
			LogicGate gate = GetGate(i);
			gate.IsExcluded = false;
			gate.IsCollapsed = true;
		}
		for (int j = 0; j < GateCount(); j++)
		{
			LogicGate gate2 = GetGate(j);
			for (int k = 0; k < gate2.GetEntryCount(); k++)
			{
				GateNode input = gate2.GetEntry(k);
				if (input.Kind == LogicGate.EntryKind.Gate)
				{
					LogicGate inputGate = GetGate(input.Index);
					inputGate.IsCollapsed = false;
				}
			}
		}
		for (int l = 0; l < GateCount(); l++)
		{
			LogicGate gate3 = GetGate(l);
			if (gate3.IsCollapsed || gate3.IsActive)
			{
				gate3.IsExcluded = true;
			}
		}
	}

	/// <summary>
	/// Trims the stack before the kind filters run, so a filtered-out kind still loses old steps.
	/// Returns false when nothing was recorded.
	/// </summary>
	public bool RecordUndoStep(UndoAction.UndoKind kind, string detail)
	{
		FlagOne = true;
		if (StartupSettings.Settings.numberUndos == 0)
		{
			if (PublicCollection.Count > 0)
			{
				PublicCollection.Clear();
			}
		}
		else if (PublicCollection.Count >= StartupSettings.Settings.numberUndos)
		{
			// Makes room so the stack holds exactly numberUndos after the add. Example: a limit of
			// 10 with 10 stored removes 1 step (10 - 10 + 1), leaving 9, and the push below brings
			// it back to 10.
			PublicCollection.RemoveRange(0, PublicCollection.Count - StartupSettings.Settings.numberUndos + 1);
			GC.Collect();
		}
		// A limit of 0 turns undo off entirely: the stack has just been cleared and nothing is
		// pushed.
		if (StartupSettings.Settings.numberUndos == 0)
		{
			return false;
		}
		if (StartupSettings.Settings.undoDisableScaleShift && (kind == UndoAction.UndoKind.ScaleOperation || kind == UndoAction.UndoKind.ShiftOperation || kind == UndoAction.UndoKind.Align))
		{
			return false;
		}
		if (StartupSettings.Settings.undoDisableObjectAdd && kind == UndoAction.UndoKind.Add)
		{
			return false;
		}
		if (StartupSettings.Settings.undoDisableObjectEdit && kind == UndoAction.UndoKind.Edit)
		{
			return false;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// The tree-view state is captured on the current project, which may be a different object
		// from this one, before the clone is taken.
		TreeViewBuilder.CaptureNodeStates(project, TreeViewBuilder.PrimaryTreeView);
		TreeViewBuilder.SaveExpansionState(project, TreeViewBuilder.NetTreeView);
		// The snapshot is a separate FaultTreeModel filled by CopyFrom2, so later edits to this
		// model do not change it.
		FaultTreeModel snapshot = new FaultTreeModel("Clone");
		snapshot.CopyFrom2(this);
		UndoAction value = new UndoAction(kind, snapshot, detail);
		PublicCollection.Add(value);
		StatusDisplay.SetStatus("");
		DiagramRenderer.ParentForm.UpdateUndoState();
		return true;
	}

	/// <summary>
	/// Restores the newest snapshot into StartupManager's current project rather than into this
	/// object, then pops it. Returns false and changes nothing when the stack is empty. The report
	/// state is reset before the copy, and the clipboard is cleared for this model afterwards.
	/// </summary>
	public bool Undo()
	{
		if (PublicCollection.Count == 0)
		{
			return false;
		}
		FlagOne = true;
		FaultTreeModel project = StartupManager.GetCurrentProject();
		UndoAction action = (UndoAction)PublicCollection[PublicCollection.Count - 1];
		DiagramRenderer.ResetReportState();
		project.CopyFrom2(action.document);
		PublicCollection.RemoveAt(PublicCollection.Count - 1);
		StartupManager.ClearClipboardFor(this);
		GC.Collect();
		return true;
	}

	public void ClearUndoSteps()
	{
		PublicCollection.Clear();
		GC.Collect();
	}

	public int UndoStepCount()
	{
		return PublicCollection.Count;
	}

	public UndoAction GetUndoStep(int index)
	{
		return (UndoAction)PublicCollection[index];
	}

	/// <summary>
	/// Only runs when SnapToGrid is on. It sums GateWeights over the first ImportCount entries
	/// whose IsFixed flag is false. Example: weights 2, 3 and 5 with the second one fixed give 7.
	/// Height is updated only when the sum is above zero, so all-fixed or zero weights keep the old
	/// value.
	/// </summary>
	public void UpdateWeightedTotal()
	{
		if (SnapToGrid)
		{
			double num = 0.0;
			for (int i = 0; i < ImportCount; i++)
			{
				if (!IsFixed[i])
				{
					num += GateWeights[i];
				}
			}
			if (num > 0.0)
			{
				Height = num;
			}
		}
	}

	/// <summary>
	/// Writes straight into Tags, so the index must already lie inside it. Nothing here grows the
	/// array or list.
	/// </summary>
	public void SetLabel(int index, string label)
	{
		Tags[index] = label;
	}

	public string GetLabel(int index)
	{
		return Tags[index];
	}
}
