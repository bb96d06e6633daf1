/*
 * Marks every object held by the model as Element, Group or Empty, so that a selection carries
 * along the objects it depends on, and stores that selection as StartupManager.clipboard. Validate
 * runs first; items whose int value then reads 1 become Element and all others Empty, after which
 * primary events and RBD connections take their state from the items they link to. Connections
 * left Empty are removed from the selection. A long run of passes then follows the kept items'
 * references to models, parameters, bitmaps, consequences, tasks and SSA data, turning Empty
 * targets into Group. Do-while loops repeat until a pass changes nothing, so parent chains of
 * group folders are climbed to the top, and the pass order matters because later passes read
 * states set by earlier ones.
 */
using System;

partial class FaultTreeModel {
	/// <summary>
	/// Changes the state fields of objects in this model and may remove entries from selection, so
	/// nothing here is read-only.
	/// </summary>
	public void PruneUnreachable(SlotList selection,	bool pending) {
		// An empty selection returns before any state or global is touched, so the previous
		// clipboard stays in place.
		if(selection.GetCount()==0) {
			return;
		}
		// Only the first entry's kind is tested; a selection headed by a project object is left
		// alone.
		if(selection.GetAt(0).Kind==ObjectType.PROJECT) {
			return;
		}
		// A first entry with index -1 aborts only when pending is true; with pending false the
		// method carries on.
		if((int)selection.GetAt(0).Index==-1) {
			if(pending)

			{
				return;
			}
		}
		// Both globals are written only once the early exits are passed, so a rejected selection
		// leaves their old values.
		StartupManager.hasPendingStartup=pending;
		StartupManager.clipboard=selection;
		Validate(selection, false, false, true, StartupManager.GetCurrentProject().IsTraceEnabled);
		// Kinds are walked as ObjectType values 0 to count-1, so every kind's items are reset
		// below.
		int INumberOfObjects=(int)GetObjectKindCount();
		for(int ti=0; ti<INumberOfObjects; ti++) {
			ObjectType object1=(ObjectType)ti;
			for(int tj=0; tj<CountItems(object1); tj++) {
				int tk=GetIntValue(object1, tj);
				// Any value other than 1 leaves the item Empty, so this pass sets every item's
				// state afresh before propagation.
				if(tk==1) {
					SetItemState(object1, tj, ItemKind.Element);
				}
				else {
					SetItemState(object1, tj, ItemKind.Empty);
				}
			}
		}
		// An event becomes Element as soon as any one child group is Element; otherwise it keeps
		// the state the previous pass gave it.
		for(int ti=0; ti<Cells.Count; ti++) {
			EventData object2=GetPrimaryEvent(ti);
			for(int tj=0; tj<object2.ChildCount(); tj++) {
				EventLink object3=object2.GetChild(tj);
				TreeItem2 object4=GetPrimaryEventGroup(object3.Index);
				if(object4.ItemKind==ItemKind.Element) {
					object2.ItemKind=ItemKind.Element;
				}
			}
		}
		for(int ti=0; ti<Collection6.Count; ti++) {
			SectionLayout object2=GetRbdConnection(ti);
			// Only connections with Priority 1 can survive; every other connection is set Empty.
			if(object2.Priority==1) {
				// Each end is checked against the value 1 of the field that matches its kind; an
				// end of any other kind never marks the connection unwanted. Example: a primary
				// end on a block with Margin 1 and a secondary end on a node with Rank 0 sets
				// bool12, so the connection becomes Empty.
				bool bool12=false;
				if(object2.PrimaryReference.Kind==ObjectType.RBDBLOCK) {
					ComponentRecord object3=GetRbdBlock(object2.PrimaryReference.Index);
					if(object3.Margin!=1) {
						bool12=true;
					}
				}
				else if(object2.PrimaryReference.Kind==ObjectType.RBDREPEATBLOCK) {
					SeriesItem object3=GetRbdRepeatBlock(object2.PrimaryReference.Index);
					if(object3.Flags!=1) {
						bool12 = true;
					}
				}
				else if(object2.PrimaryReference.Kind==ObjectType.RBDNODE) {
					CurveItem object3=GetRbdNode(object2.PrimaryReference.Index);
					if(object3.Rank!=1) {
						bool12 = true;
					}
				}
				if(object2.SecondaryReference.Kind==ObjectType.RBDBLOCK) {
					ComponentRecord object3=GetRbdBlock(object2.SecondaryReference.Index);
					if(object3.Margin!=1) {
						bool12=true;
					}
				}
				else if(object2.SecondaryReference.Kind==ObjectType.RBDREPEATBLOCK) {
					SeriesItem object3=GetRbdRepeatBlock(object2.SecondaryReference.Index);
					if(object3.Flags!=1) {
						bool12 = true;
					}
				}
				else if(object2.SecondaryReference.Kind==ObjectType.RBDNODE) {
					CurveItem object3=GetRbdNode(object2.SecondaryReference.Index);
					if(object3.Rank!=1) {
						bool12 = true;
					}
				}
				if(bool12) {
					object2.Kind=ItemKind.Empty;
				} 
				else {
					object2.Kind=ItemKind.Element;
				}
			}
			else {
				object2.Kind=ItemKind.Empty;
			}
		}
		// Delete connections whose input or output block is not selected
		for(int ti=selection.GetCount()-1; ti>=0; ti--) {
			if(selection.GetAt(ti).Kind==ObjectType.RBDCONNECTION) {
				SectionLayout object2=GetRbdConnection(selection.GetAt(ti).Index);
				if(object2.Kind==ItemKind.Empty) {
					selection.RemoveAt(ti);
				}
			}
		}
		// If every selected entry was an unwanted connection, nothing is left to propagate from.
		if(selection.GetCount()==0) {
			return;
		}
		// From here on, targets change only while they are Empty, so Element items stay Element
		// and Group marks objects pulled in by reference. An index of -1 means no link and is
		// skipped throughout.
		for(int ti=0; ti<RbdBlocks.Count; ti++) {
			ComponentRecord object1=GetRbdBlock(ti);
			if(object1.Kind!=ItemKind.Empty) {
				if(object1.LinkType==AnalysisState.LinkKind.FailureModel && object1.Index!=-1) {
					RuleGroup object2=GetFailureModel(object1.Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
				if(object1.LinkType==AnalysisState.LinkKind.MarkovModel && object1.ParentIndex!=-1) {
					MarkovModel object2=GetMarkovModel(object1.ParentIndex);
					if(object2.ItemState==ItemKind.Empty) {
						object2.ItemState=ItemKind.Group;
					}
				}
				if(object1.Level!=-1) {
					ComponentSpec object2=GetCcfModel(object1.Level);
					if(object2.ItemState==ItemKind.Empty) {
						object2.ItemState=ItemKind.Group;
					}
				}
				if(object1.Repeat!=-1) {
					ImageItem object2=GetLibraryBitmap(object1.Repeat);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
		}
		// A repeat block is tested on its own State, but the model, CCF and bitmap links come from
		// its parent block found through ParentId.
		for(int ti=0; ti<CategoryLinkRecords.Count; ti++) {
			SeriesItem object1=GetRbdRepeatBlock(ti);
			ComponentRecord object2=GetRbdBlock(object1.ParentId);
			if(object1.State!=ItemKind.Empty) {
				if(object2.LinkType==AnalysisState.LinkKind.FailureModel && object2.Index!=-1) {
					RuleGroup object3=GetFailureModel(object2.Index);
					if(object3.Kind==ItemKind.Empty) {
						object3.Kind=ItemKind.Group;
					}
				}
				if(object2.LinkType==AnalysisState.LinkKind.MarkovModel && object2.ParentIndex!=-1) {
					MarkovModel object3=GetMarkovModel(object2.ParentIndex);
					if(object3.ItemState==ItemKind.Empty) {
						object3.ItemState=ItemKind.Group;
					}
				}
				if(object2.Level!=-1) {
					ComponentSpec object3=GetCcfModel(object2.Level);
					if(object3.ItemState==ItemKind.Empty) {
						object3.ItemState=ItemKind.Group;
					}
				}
				if(object2.Repeat!=-1) {
					ImageItem object3=GetLibraryBitmap(object2.Repeat);
					if(object3.Kind==ItemKind.Empty) {
						object3.Kind=ItemKind.Group;
					}
				}
			}
		}
		for(int ti=0; ti < Blocks.Count; ti++) {
			EventNode object1=GetEtBranch(ti);
			if(object1.ItemKind!=ItemKind.Empty) {
				// DefaultPrecision sets how many StateValues slots are scanned; a slot holding -1
				// has no consequence.
				for(int tj=0; tj < StartupManager.DefaultPrecision; tj++) {
					if(object1.StateValues[tj]!=-1) {
						ItemSettings object2=GetConsequence(object1.StateValues[tj]);
						if(object2.Kind==ItemKind.Empty) {
							object2.Kind=ItemKind.Group;
						}
					}
				}
			}
		}
		for (int ti=0; ti<Cells.Count; ti++) {
			EventData object1=GetPrimaryEvent(ti);
			if(object1.ItemKind!=ItemKind.Empty) {
				if(object1.LinkMode==AnalysisState.LinkKind.FailureModel && object1.ParentIndex!=-1) {
					RuleGroup object2=GetFailureModel(object1.ParentIndex);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
				if(object1.LinkMode==AnalysisState.LinkKind.MarkovModel && object1.TreeIndex!=-1) {
					MarkovModel object2=GetMarkovModel(object1.TreeIndex);
					if(object2.ItemState==ItemKind.Empty) {
						object2.ItemState=ItemKind.Group;
					}
				}
				if(object1.Position!=-1) {
					ComponentSpec object2=GetCcfModel(object1.Position);
					if(object2.ItemState==ItemKind.Empty) {
						object2.ItemState=ItemKind.Group;
					}
				}
				// Child groups are pulled in when the event is itself only a Group, or whenever
				// the selection is headed by a gate or event tree branch; otherwise an Element
				// event does not pull its groups here.
				if(object1.ItemKind==ItemKind.Group || selection.GetAt(0).Kind==ObjectType.GATE || 
					selection.GetAt(0).Kind==ObjectType.ETBRANCH) {
					for(int tj=0; tj < object1.ChildCount(); tj++) {
						EventLink object2=object1.GetChild(tj);
						TreeItem2 object3=GetPrimaryEventGroup(object2.Index);
						if(object3.ItemKind==ItemKind.Empty) {
							object3.ItemKind=ItemKind.Group;
						}
					}
				}
			}
		}
		// Labels of each of the three kinds pull in the library bitmap they reference.
		for(int ti=0; ti<Collection7.Count; ti++) {
			TextAnnotation object1=GetRbdLabel(ti);
			if(object1.ItemKind!=ItemKind.Empty && object1.GroupId!=-1) {
				ImageItem object2=GetLibraryBitmap(object1.GroupId);
				if(object2.Kind==ItemKind.Empty) {
					object2.Kind=ItemKind.Group;
				}
			}
		}
		for(int ti=0; ti<Collection21.Count; ti++) {
			Annotation3 object1=GetFtLabel(ti);
			if(object1.ItemType!=ItemKind.Empty && object1.ZOrder!=-1) {
				ImageItem object2=GetLibraryBitmap(object1.ZOrder);
				if(object2.Kind==ItemKind.Empty) {
					object2.Kind=ItemKind.Group;
				}
			}
		}
		for(int ti=0; ti<Anchors.Count; ti++) {
			Annotation object1=GetEtLabel(ti);
			if(object1.itemKind!=ItemKind.Empty && object1.groupIndex!=-1) {
				ImageItem object2=GetLibraryBitmap(object1.groupIndex);
				if(object2.Kind==ItemKind.Empty) {
					object2.Kind=ItemKind.Group;
				}
			}
		}
		// This runs after the block and event passes, so failure models they just marked Group
		// also pull in their Weibull set and their generic parameters.
		for(int ti=0; ti<FailureModels.Count; ti++) {
			RuleGroup object1=GetFailureModel(ti);
			if(object1.Kind!=ItemKind.Empty) {
				if(object1.SourceIndex!=-1) {
					WeibullAnalysis object2=GetWeibullSet(object1.SourceIndex);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
				for(int tj=0; tj < object1.EntryCount(); tj++) {
					RuleReference object2=object1.GetEntry(tj);
					ReliabilityParameter object3=GetGenericParameter(object2.Index);
					if(object3.Kind==ItemKind.Empty) {
						object3.Kind=ItemKind.Group;
					}
				}
			}
		}
		// Each kept block pulls in every task its links point to.
		for(int ti=0; ti<Collection10.Count; ti++) {
			RbdBlock object1=GetPdBlock(ti);
			if(object1.ItemType!=ItemKind.Empty) {
				for(int tj=0; tj < object1.Links.Count; tj++) {
					Link object2=object1.Links[tj];
					PdTask object3=GetPdTask(object2.TaskIndex);
					if(object3.ItemState==ItemKind.Empty) {
						object3.ItemState=ItemKind.Group;
					}
				}
			}
		}
		// Group events pull in their child groups, whatever kind heads the selection.
		for(int ti=0; ti<Cells.Count; ti++) {
			EventData object1=GetPrimaryEvent(ti);
			if(object1.ItemKind==ItemKind.Group) {
				for(int tj=0; tj < object1.ChildCount(); tj++) {
					TreeItem2 object2=GetPrimaryEventGroup(object1.GetChild(tj).Index);
					if(object2.ItemKind==ItemKind.Empty) {
						object2.ItemKind=ItemKind.Group;
					}
				}
			}
		}
		// Climbs the event group parent chain until a pass marks nothing. Example: group 5 is
		// Group with Index 3 and group 3 is Empty with Index -1; the first pass marks 3 and sets
		// done, and the second pass changes nothing and ends the loop. Each repeat marks at least
		// one Empty item, so the loop stops.
		bool done=false;
		do {
			done=false;
			for(int ti=0; ti<BranchRecords.Count; ti++) {
				TreeItem2 object1=GetPrimaryEventGroup(ti);
				if(object1.ItemKind!=ItemKind.Empty && object1.Index!=-1) {
					TreeItem2 object2=GetPrimaryEventGroup(object1.Index);
					if(object2.ItemKind==ItemKind.Empty) {
						object2.ItemKind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Only CCF models in Group state pull in their group; done is set only by the
		// group-to-group step, and the model step simply reruns each round.
		do {
			done=false;
			for(int ti=0; ti<CcfModels.Count; ti++) {
				ComponentSpec object1=GetCcfModel(ti);
				if(object1.ItemState==ItemKind.Group && object1.Index!=-1) {
					ProjectItem object2=GetCcfModelGroup(object1.Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
			for(int ti=0; ti<CcfModelGroups.Count; ti++) {
				ProjectItem object1=GetCcfModelGroup(ti);
				if(object1.Kind!=ItemKind.Empty && object1.Position!=-1) {
					ProjectItem object2=GetCcfModelGroup(object1.Position);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Same scheme for Markov models: Group models pull their group, then groups climb through
		// Position.
		do {
			done=false;
			for(int ti=0; ti<MarkovModels.Count; ti++) {
				MarkovModel object1=GetMarkovModel(ti);
				if(object1.ItemState==ItemKind.Group && object1.GroupIndex!=-1) {
					TreeItemData2 object2=GetMarkovModelGroup(object1.GroupIndex);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
			for(int ti=0; ti<Collection31.Count; ti++) {
				TreeItemData2 object1=GetMarkovModelGroup(ti);
				if(object1.Kind!=ItemKind.Empty && object1.Position!=-1) {
					TreeItemData2 object2=GetMarkovModelGroup(object1.Position);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Group failure models and Group generic parameters both point into the generic data
		// groups, which then climb through Index.
		do {
			done=false;
			for(int ti=0; ti<FailureModels.Count; ti++) {
				RuleGroup object1=GetFailureModel(ti);
				if(object1.Kind==ItemKind.Group && object1.Index!=-1) {
					TreeEntry object2=GetGenericDataGroup(object1.Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
			for(int ti=0; ti<GenericParameters.Count; ti++) {
				ReliabilityParameter object1=GetGenericParameter(ti);
				if(object1.Kind==ItemKind.Group && object1.Index!=-1) {
					TreeEntry object2=GetGenericDataGroup(object1.Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
			for(int ti=0; ti<Collection2.Count; ti++) {
				TreeEntry object1=GetGenericDataGroup(ti);
				if(object1.Kind!=ItemKind.Empty && object1.Index!=-1) {
					TreeEntry object2=GetGenericDataGroup(object1.Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Weibull sets in Group state pull their type, and types in Group state pull their parent
		// type through index.
		do {
			done=false;
			for(int ti=0; ti<Collection23.Count; ti++) {
				WeibullAnalysis object1=GetWeibullSet(ti);
				if(object1.Kind==ItemKind.Group && object1.SelectedIndex!=-1) {
					TreeEntry2 object2=GetWeibullSetType(object1.SelectedIndex);
					if(object2.itemKind==ItemKind.Empty) {
						object2.itemKind=ItemKind.Group;
					}
				}
			}
			for(int ti=0; ti<Bundles.Count; ti++) {
				TreeEntry2 object1=GetWeibullSetType(ti);
				if(object1.itemKind==ItemKind.Group && object1.index!=-1) {
					TreeEntry2 object2=GetWeibullSetType(object1.index);
					if(object2.itemKind==ItemKind.Empty) {
						object2.itemKind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Growth sets follow the same pattern, with types climbing through SortIndex.
		do {
			done=false;
			for(int ti=0; ti<Collection38.Count; ti++) {
				ReliabilityAnalysis object1=GetGrowthSet(ti);
				if(object1.Kind==ItemKind.Group && object1.SelectedRow!=-1) {
					LabelItem object2=GetGrowthSetType(object1.SelectedRow);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
			for(int ti=0; ti<Collection39.Count; ti++) {
				LabelItem object1=GetGrowthSetType(ti);
				if(object1.Kind==ItemKind.Group && object1.SortIndex!=-1) {
					LabelItem object2=GetGrowthSetType(object1.SortIndex);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Group bitmaps pull their type, and only types already in Group state climb further
		// through Depth.
		do {
			done=false;
			for(int ti=0; ti<Collection8.Count; ti++) {
				ImageItem object1=GetLibraryBitmap(ti);
				if(object1.Kind==ItemKind.Group && object1.Index!=-1) {
					TreeItem object2=GetLibraryBitmapType(object1.Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
			for(int ti=0; ti<Collection9.Count; ti++) {
				TreeItem object1=GetLibraryBitmapType(ti);
				if(object1.Kind==ItemKind.Group && object1.Depth!=-1) {
					TreeItem object2=GetLibraryBitmapType(object1.Depth);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// This chain runs downward: an Empty task joins when its parent is Group, so subtasks of
		// pulled-in tasks follow. Repeating covers tasks whose parent is marked later in the same
		// pass.
		do {
			done=false;
			for(int ti=0; ti<Collection13.Count; ti++) {
				PdTask object1=GetPdTask(ti);
				if(object1.ItemState==ItemKind.Empty && object1.ParentIndex!=-1) {
					PdTask object2=GetPdTask(object1.ParentIndex);
					if(object2.ItemState==ItemKind.Group) {
						object1.ItemState=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Mode linking is skipped entirely when the selection is headed by a failure mode.
		if(selection.GetAt(0).Kind!=ObjectType.FMMODE) {
			// SelectedFlag records which modes were Element before linking starts, so the next
			// loop goes only one hop. Example: Element mode A links B and B links C; B becomes
			// Element, but B's flag is 0, so C joins only if A links it directly.
			for(int ti=0; ti < FmModeCount(); ti++) {
				FmMode object1=GetFmMode(ti);
				if(object1.Kind==ItemKind.Element) {
					object1.SelectedFlag=1;
				}
				else {
					object1.SelectedFlag=0;
				}
			}
			for(int ti=0; ti < FmModeCount(); ti++) {
				FmMode object1=GetFmMode(ti);
				if(object1.LayerIndex!=-1) {
					ModelData object2=GetFmBlock(object1.LayerIndex);
					if(object1.SelectedFlag==1) {
						for(int tj=0; tj < object1.Links.Count; tj++) {
							FmMode object3=GetFmMode(object1.Links[tj].Index);
							// A linked mode joins only if it is Empty and its LayerIndex equals
							// the Index of the block that the source mode's LayerIndex points to.
							if(object3.Kind==ItemKind.Empty && object3.LayerIndex==object2.Index) {
								object3.Kind=ItemKind.Element;
							}
						}
					}
				}
			}
		}
		for(int ti=0; ti<Collection49.Count; ti++) {
			EventNode2 object1=GetSsaFailure(ti);
			if(object1.Kind!=ItemKind.Empty) {
				// DefaultRetryCount sets how many ColumnIndices slots are read; -1 slots hold no
				// effect.
				for(int tj=0; tj < StartupManager.DefaultRetryCount; tj++) {
					if(object1.ColumnIndices[tj]!=-1) {
						IntervalItem object2=GetSsaEffect(object1.ColumnIndices[tj]);
						if(object2.State==ItemKind.Empty) {
							object2.State=ItemKind.Group;
						}
					}
				}
				// Each kept failure also pulls its detection methods, documents, environments and
				// phases through their reference lists.
				for(int tj=0; tj < object1.ChildRefs.Count; tj++) {
					ProjectTreeItem object2=GetSsaDetectionMethod(object1.ChildRefs[tj].Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
				for(int tj=0; tj < object1.Outputs.Count; tj++) {
					FolderItem object2=GetSsaDocument(object1.Outputs[tj].Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
				for(int tj=0; tj < object1.ConditionRefs.Count; tj++) {
					ScalarItem object2=GetSsaEnvironment(object1.ConditionRefs[tj].Index);
					if(object2.State==ItemKind.Empty) {
						object2.State=ItemKind.Group;
					}
				}
				for(int tj=0; tj < object1.ComponentRefs.Count; tj++) {
					ReportItem object2=GetSsaPhase(object1.ComponentRefs[tj].Index);
					if(object2.itemKind==ItemKind.Empty) {
						object2.itemKind=ItemKind.Group;
					}
				}
			}
		}
		// Kept functions pull in the documents listed in their entries.
		for(int ti=0; ti<Collection50.Count; ti++) {
			ModelNodeData object1=GetSsaFunction(ti);
			if(object1.Kind!=ItemKind.Empty) {
				for(int tj=0; tj < object1.Entries.Count; tj++) {
					FolderItem object2=GetSsaDocument(object1.Entries[tj].Index);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
					}
				}
			}
		}
		// Detection methods in Group state pull their type; the next loop climbs type parents
		// through Position.
		for(int ti=0; ti<Bridges.Count; ti++) {
			ProjectTreeItem object1=GetSsaDetectionMethod(ti);
			if(object1.Kind==ItemKind.Group && object1.ParentIndex!=-1) {
				ItemRecord object2=GetSsaDetectionMethodType(object1.ParentIndex);
				if(object2.Kind==ItemKind.Empty) {
					object2.Kind=ItemKind.Group;
				}
			}
		}
		do {
			done=false;
			for(int ti=0; ti<Collection43.Count; ti++) {
				ItemRecord object1=GetSsaDetectionMethodType(ti);
				if(object1.Kind!=ItemKind.Empty && object1.Position!=-1) {
					ItemRecord object2=GetSsaDetectionMethodType(object1.Position);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Group documents pull their document group, whose ancestors are then climbed through
		// Index.
		for(int ti=0; ti<Collection44.Count; ti++) {
			FolderItem object1=GetSsaDocument(ti);
			if(object1.Kind==ItemKind.Group && object1.Position!=-1) {
				TreeItemRecord object2=GetSsaDocumentGroup(object1.Position);
				if(object2.ItemKind==ItemKind.Empty) {
					object2.ItemKind=ItemKind.Group;
				}
			}
		}
		do {
			done=false;
			for(int ti=0; ti<Collection45.Count; ti++) {
				TreeItemRecord object1=GetSsaDocumentGroup(ti);
				if(object1.ItemKind!=ItemKind.Empty && object1.Index!=-1) {
					TreeItemRecord object2=GetSsaDocumentGroup(object1.Index);
					if(object2.ItemKind==ItemKind.Empty) {
						object2.ItemKind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Only Group effects pull their type here, and the loop after climbs type parents through
		// ParentIndex.
		for(int ti=0; ti<Branches.Count; ti++) {
			IntervalItem object1=GetSsaEffect(ti);
			if(object1.State==ItemKind.Group && object1.ParentId!=-1) {
				SsaEffectType object2=GetSsaEffectType(object1.ParentId);
				if(object2.Kind==ItemKind.Empty) {
					object2.Kind=ItemKind.Group;
				}
			}
		}
		do {
			done=false;
			for(int ti=0; ti<Collection47.Count; ti++) {
				SsaEffectType object1=GetSsaEffectType(ti);
				if(object1.Kind!=ItemKind.Empty && object1.ParentIndex!=-1) {
					SsaEffectType object2=GetSsaEffectType(object1.ParentIndex);
					if(object2.Kind==ItemKind.Empty) {
						object2.Kind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Group phrases pull their phrase type, then phrase types climb through Index.
		for(int ti=0; ti<Collection52.Count; ti++) {
			NodeData object1=GetSsaPhrase(ti);
			if(object1.State==ItemKind.Group && object1.ParentId!=-1) {
				TreeItemData object2=GetSsaPhraseType(object1.ParentId);
				if(object2.ItemKind==ItemKind.Empty) {
					object2.ItemKind=ItemKind.Group;
				}
			}
		}
		do {
			done=false;
			for(int ti=0; ti<Collection53.Count; ti++) {
				TreeItemData object1=GetSsaPhraseType(ti);
				if(object1.ItemKind!=ItemKind.Empty && object1.Index!=-1) {
					TreeItemData object2=GetSsaPhraseType(object1.Index);
					if(object2.ItemKind==ItemKind.Empty) {
						object2.ItemKind=ItemKind.Group;
						done=true;
					}
				}
			}
		} while(done);
		// Unlike the effect type pass, any non-Empty effect, Element included, pulls in its
		// classification through SortOrder.
		for(int ti=0; ti<Branches.Count; ti++) {
			IntervalItem object1=GetSsaEffect(ti);
			if(object1.State!=ItemKind.Empty && object1.SortOrder!=-1) {
				CacheEntry object2=GetSsaClassification(object1.SortOrder);
				if(object2.Kind==ItemKind.Empty) {
					object2.Kind=ItemKind.Group;
				}
			}
		}
	}
}
