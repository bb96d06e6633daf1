/*
 * Pastes the objects held in StartupManager.clipboard into this model under a target slot, and
 * copies across models when the clipboard's first target is another FaultTreeModel. PasteObjects
 * first checks every clipboard entry and refuses bad combinations with a message. It then either
 * hands specific pairs of target kind and source kind to dedicated import and build methods, or
 * runs a generic copy. The generic copy takes per-kind item counts, creates new items under a
 * temporary "$@*" label prefix, and records on each source item the index of its copy, which later
 * steps read back to rename and reparent the new items. A paste from another model also brings in
 * parent groups matched by name and remaps references between the new items. The last steps place
 * pasted diagram items, merge duplicate failure modes, rename hierarchies when a setting asks for
 * it, and refresh derived data.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Returns a default StateFlags on every refusal or abandon, and sets IsLocked only when the
	/// generic copy runs to its end; the delegated branches return whatever their called method
	/// returns. The clipboard's first target is taken as the source model for every entry, so slot
	/// indices are read as indices into that one model. StartupManager.hasPendingStartup is treated
	/// as the cut case: every message shown under it speaks of cut and paste.
	/// </summary>
	public StateFlags PasteObjects(ObjectSlot target)
	{
		// This default instance is what every early return hands back, so callers get no IsLocked
		// on a refused paste.
		StateFlags result = new StateFlags();
		// With no source model or an empty clipboard there is nothing to paste, and both cases
		// return quietly without a message.
		if (StartupManager.clipboard.GetFirstTarget() == null)
		{
			return result;
		}
		if (StartupManager.clipboard.GetCount() == 0)
		{
			return result;
		}
		// Every entry is resolved against this one model, even in the per-entry checks below.
		FaultTreeModel sourceModel = StartupManager.clipboard.GetFirstTarget();
		// All entries must pass before anything is changed. The first failing entry ends the call,
		// so a clipboard that is only partly valid pastes nothing.
		for (int i = 0; i < StartupManager.clipboard.GetCount(); i++)
		{
			if (!this.CanLinkTo(StartupManager.clipboard.GetAt(i), target))
			{
				MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
				return result;
			}
			// Unlike the checks around it, a false result from HasPdConflict returns without this
			// method showing a message.
			if (!this.HasPdConflict(StartupManager.clipboard.GetAt(i), target))
			{
				return result;
			}
			// For a pending cut, each entry must also pass IsNotAncestorOf against the target.
			if (StartupManager.hasPendingStartup)
			{
				if (!this.IsNotAncestorOf(StartupManager.clipboard.GetAt(i), target))
				{
					MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
					return result;
				}
			}
		}
		// A cut may only be pasted back into the model it came from.
		if (StartupManager.hasPendingStartup && sourceModel != this)
		{
			MessageHelper.ShowMessage(Translator.Translate("Cut and paste between a project and library is not permitted"));
			return result;
		}
		// Within one model, a cut is also refused when the target slot's item state is Element.
		if (StartupManager.hasPendingStartup && sourceModel == this && this.GetItemState(target.Kind, target.Index) == FaultTreeModel.ItemKind.Element)
		{
			MessageHelper.ShowMessage(Translator.Translate("Cut and paste within same structure is not permitted"));
			return result;
		}
		// A paste from another model led by a PD block first asks CodeRegistry for parts that
		// conflict between the two models. If any exist, they are listed in a modal dialog and
		// nothing is pasted.
		if (sourceModel != this && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.PDBLOCK)
		{
			List<TextTriple> conflicts = CodeRegistry.GetConflictingParts(sourceModel, this);
			if (conflicts.Count > 0)
			{
				PDConflictingPartsForm conflictsForm = new PDConflictingPartsForm(conflicts);
				conflictsForm.ShowDialog();
				return result;
			}
		}
		// Each of the following branches pairs a target kind with the kind of the first clipboard
		// entry and hands the paste to a dedicated method. Each branch refuses a pending cut and a
		// copy from another model with the same two messages. The GetCount() > 0 test always holds
		// here, because an empty clipboard returned earlier. Only the first entry's kind is looked
		// at, so a mixed clipboard follows whichever kind comes first.
		if (target.Kind == FaultTreeModel.ObjectType.FMBLOCK && StartupManager.clipboard.GetCount() > 0 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.PDBLOCK)
		{
			if (StartupManager.hasPendingStartup)
			{
				MessageHelper.ShowMessage(Translator.Translate("Cut and paste not permitted between different modules"));
				return result;
			}
			if (sourceModel != this)
			{
				MessageHelper.ShowMessage(Translator.Translate("Copy not permitted between different modules of a project and library"));
				return result;
			}
			// An FM block target with PD blocks on the clipboard is handled entirely by
			// ImportPdBlocks.
			return this.ImportPdBlocks(target);
		}
		else if (target.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK && StartupManager.clipboard.GetCount() > 0 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.PDBLOCK)
		{
			if (StartupManager.hasPendingStartup)
			{
				MessageHelper.ShowMessage(Translator.Translate("Cut and paste not permitted between different modules"));
				return result;
			}
			if (sourceModel != this)
			{
				MessageHelper.ShowMessage(Translator.Translate("Copy not permitted between different modules of a project and library"));
				return result;
			}
			return this.ImportAllocationBlocks(target);
		}
		else if (target.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK && StartupManager.clipboard.GetCount() > 0 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			if (StartupManager.hasPendingStartup)
			{
				MessageHelper.ShowMessage(Translator.Translate("Cut and paste not permitted between different modules"));
				return result;
			}
			if (sourceModel != this)
			{
				MessageHelper.ShowMessage(Translator.Translate("Copy not permitted between different modules of a project and library"));
				return result;
			}
			return this.ImportFailureModeAllocations(target);
		}
		else if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK && StartupManager.clipboard.GetCount() > 0 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.PDBLOCK)
		{
			if (StartupManager.hasPendingStartup)
			{
				MessageHelper.ShowMessage(Translator.Translate("Cut and paste not permitted between different modules"));
				return result;
			}
			if (sourceModel != this)
			{
				MessageHelper.ShowMessage(Translator.Translate("Copy not permitted between different modules of a project and library"));
				return result;
			}
			// On an RBD block target, PD blocks go to BuildRbdDiagram and FM blocks go to
			// BuildRbdBlocks. Gate targets below follow the same split between BuildGateDiagram
			// and BuildFaultTreeGates.
			return this.BuildRbdDiagram(target);
		}
		else if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK && StartupManager.clipboard.GetCount() > 0 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			if (StartupManager.hasPendingStartup)
			{
				MessageHelper.ShowMessage(Translator.Translate("Cut and paste not permitted between different modules"));
				return result;
			}
			if (sourceModel != this)
			{
				MessageHelper.ShowMessage(Translator.Translate("Copy not permitted between different modules of a project and library"));
				return result;
			}
			return this.BuildRbdBlocks(target);
		}
		else if (target.Kind == FaultTreeModel.ObjectType.GATE && StartupManager.clipboard.GetCount() > 0 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.PDBLOCK)
		{
			if (StartupManager.hasPendingStartup)
			{
				MessageHelper.ShowMessage(Translator.Translate("Cut and paste not permitted between different modules"));
				return result;
			}
			if (sourceModel != this)
			{
				MessageHelper.ShowMessage(Translator.Translate("Copy not permitted between different modules of a project and library"));
				return result;
			}
			return this.BuildGateDiagram(target);
		}
		else if (target.Kind == FaultTreeModel.ObjectType.GATE && StartupManager.clipboard.GetCount() > 0 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			if (StartupManager.hasPendingStartup)
			{
				MessageHelper.ShowMessage(Translator.Translate("Cut and paste not permitted between different modules"));
				return result;
			}
			if (sourceModel != this)
			{
				MessageHelper.ShowMessage(Translator.Translate("Copy not permitted between different modules of a project and library"));
				return result;
			}
			return this.BuildFaultTreeGates(target);
		}
		else
		{
			// A copy from another model into an RBD block, gate or event tree branch goes to
			// PasteItem. As a result, a gate target from another model never reaches AddGateInput
			// below.
			if (!StartupManager.hasPendingStartup)
			{
				if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK || target.Kind == FaultTreeModel.ObjectType.GATE || target.Kind == FaultTreeModel.ObjectType.ETBRANCH)
				{
					if (sourceModel != this)
					{
						return this.PasteItem(target);
					}
				}
			}
			// Within one model, an RBD block target whose index is -1 also goes to PasteItem.
			if (!StartupManager.hasPendingStartup && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK && sourceModel == this && target.Index == -1)
			{
				return this.PasteItem(target);
			}
			// Any pending cut that gets this far is handled by PasteObject, so everything after
			// this point is a copy.
			if (StartupManager.hasPendingStartup)
			{
				return this.PasteObject(target);
			}
			// Only the first entry's kind steers the remaining choices and the final clean-up
			// steps.
			ObjectSlot firstItem = StartupManager.clipboard.GetAt(0);
			// A gate from the same model that has an index, pasted onto a gate slot whose index is
			// -1, goes to PasteItem.
			if (sourceModel == this && firstItem.Kind == FaultTreeModel.ObjectType.GATE && firstItem.Index != -1 && target.Kind == FaultTreeModel.ObjectType.GATE && target.Index == -1)
			{
				return this.PasteItem(target);
			}
			// Otherwise, gates and primary events pasted onto a gate become inputs of that gate.
			// Gate targets from another model returned earlier, so this branch only runs within
			// one model.
			if ((firstItem.Kind == FaultTreeModel.ObjectType.GATE || firstItem.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT) && target.Kind == FaultTreeModel.ObjectType.GATE)
			{
				return this.AddGateInput(target);
			}
			// The generic copy starts here. For an RBD target, targetBounds holds the target
			// group's bounds before the paste. When both Left and Top are 0, the code falls back
			// to DiagramRenderer.originX and originY and sets usedOrigin, which later changes the
			// X offset and triggers CenterSelection.
			BoundsD targetBounds = new BoundsD();
			bool usedOrigin = false;
			if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				targetBounds = DiagramRenderer.GetGroupBounds(this, target.Index, false, false);
				if (targetBounds.Left == 0.0 && targetBounds.Top == 0.0)
				{
					targetBounds.Left = DiagramRenderer.originX;
					targetBounds.Top = DiagramRenderer.originY;
					usedOrigin = true;
				}
			}
			// For a gate target, gateBounds gives the anchor for new fault-tree labels. A corner
			// at 0,0 is replaced by 100,100.
			BoundsD gateBounds = new BoundsD();
			if (target.Kind == FaultTreeModel.ObjectType.GATE)
			{
				gateBounds = DiagramRenderer.GetDiagramBounds(false);
				if (gateBounds.Left == 0.0 && gateBounds.Top == 0.0)
				{
					gateBounds.Left = 100.0;
					gateBounds.Top = 100.0;
				}
			}
			// These are the per-kind item counts before anything is added. Every later loop treats
			// indices at or above startCounts[i] as items created by this paste. Fixed positions
			// such as startCounts[2] or startCounts[31] are read further down next to a matching
			// count method, such as RbdBlockCount or PdBlockCount.
			int[] startCounts = new int[FaultTreeModel.GetObjectKindCount()];
			for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
			{
				FaultTreeModel.ObjectType kind = (FaultTreeModel.ObjectType)i;
				startCounts[i] = this.CountItems(kind);
			}
			// RBD items are copied here, one clipboard entry at a time, because the per-kind loop
			// below skips the RBD kinds. Each new item gets the "$@*" name prefix. The new index
			// is written onto the source item (Margin, Flags, Rank or Priority), so that
			// connection endpoints can be redirected later.
			for (int i = 0; i < StartupManager.clipboard.GetCount(); i++)
			{
				ObjectSlot slot = StartupManager.clipboard.GetAt(i);
				// An RBD block is not copied as a block. A new repeat block is created that points
				// back to the source block index through ParentId and takes the block's position,
				// width and height. The source block's Margin records the repeat block's index,
				// and connections that ended on the block are later retargeted through it.
				if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					ComponentRecord block = sourceModel.GetRbdBlock(slot.Index);
					block.Margin = this.AddRbdRepeatBlock("");
					SeriesItem repeatBlock = this.GetRbdRepeatBlock(block.Margin);
					repeatBlock.ParentId = slot.Index;
					repeatBlock.Options.CopyFrom(block.StartRange);
					repeatBlock.Width = block.Width;
					repeatBlock.Height = block.Height;
					repeatBlock.Name = "$@*" + block.Name;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					// A repeat block is copied whole, and the source's Flags records the index of
					// the copy.
					SeriesItem sourceRepeatBlock = sourceModel.GetRbdRepeatBlock(slot.Index);
					sourceRepeatBlock.Flags = this.AddRbdRepeatBlock("");
					SeriesItem repeatBlock = this.GetRbdRepeatBlock(sourceRepeatBlock.Flags);
					repeatBlock.CopyFrom(sourceRepeatBlock);
					repeatBlock.Name = "$@*" + sourceRepeatBlock.Name;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					// A node is copied whole, and the source's Rank records the index of the copy.
					CurveItem sourceNode = sourceModel.GetRbdNode(slot.Index);
					sourceNode.Rank = this.AddRbdNode("");
					CurveItem node = this.GetRbdNode(sourceNode.Rank);
					node.CopyFrom(sourceNode);
					node.Name = "$@*" + sourceNode.Name;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.RBDLABEL)
				{
					// A label is copied only within one model or when AllowRelinkAll is set.
					// Otherwise the RBD label entry is skipped without a message.
					if (sourceModel == this || this.AllowRelinkAll)
					{
						TextAnnotation sourceLabel = sourceModel.GetRbdLabel(slot.Index);
						sourceLabel.Priority = this.AddRbdLabel("");
						TextAnnotation rbdLabel = this.GetRbdLabel(sourceLabel.Priority);
						rbdLabel.CopyFrom(sourceLabel);
						rbdLabel.Name = "$@*" + sourceLabel.Name;
					}
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.RBDCONNECTION)
				{
					// A connection is copied with its endpoint references unchanged, so they still
					// hold source indices until the renaming pass rewrites them.
					SectionLayout sourceConnection = sourceModel.GetRbdConnection(slot.Index);
					sourceConnection.Priority = this.AddRbdConnection("");
					SectionLayout connection = this.GetRbdConnection(sourceConnection.Priority);
					connection.CopyFrom(sourceConnection);
					connection.Name = "$@*" + sourceConnection.Name;
				}
			}
			// Within one model, when the first entry is an event tree branch, every gate and
			// primary event is set to Empty before the loop below, which copies only items in the
			// Element state.
			if (sourceModel == this && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.ETBRANCH)
			{
				for (int j = 0; j < this.GateCount(); j++)
				{
					this.GetGate(j).ItemKind = FaultTreeModel.ItemKind.Empty;
				}
				for (int k = 0; k < this.PrimaryEventCount(); k++)
				{
					this.GetPrimaryEvent(k).ItemKind = FaultTreeModel.ItemKind.Empty;
				}
			}
			// Copies every non-RBD item whose state in the source model is Element, in kind order
			// and not only the clipboard entries. ResolveId gives the new index for the name,
			// SetIntValue stores that index on the source item, and CopyObjectReference runs after
			// the copy. Items in any other state get -1. The remapping below reads a per-kind
			// field of a source item, such as Count, Group, MappedIndex or Order, and treats -1 as
			// an item that was not copied.
			for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
			{
				FaultTreeModel.ObjectType kind = (FaultTreeModel.ObjectType)i;
				if (kind != FaultTreeModel.ObjectType.RBDBLOCK && kind != FaultTreeModel.ObjectType.RBDREPEATBLOCK && kind != FaultTreeModel.ObjectType.RBDNODE && kind != FaultTreeModel.ObjectType.RBDCONNECTION && kind != FaultTreeModel.ObjectType.RBDLABEL)
				{
					for (int j = 0; j < sourceModel.CountItems(kind); j++)
					{
						if (sourceModel.GetItemState(kind, j) == FaultTreeModel.ItemKind.Element)
						{
							string name = sourceModel.GetLabel(kind, j);
							int newIndex = this.ResolveId(kind, name);
							sourceModel.SetIntValue(kind, j, newIndex);
							this.CopyObject(kind, newIndex, sourceModel, j);
							// Every new label must carry this three-character prefix, because the
							// renaming pass strips it with Substring(3) before checking for
							// clashes.
							string tempName = "$@*" + name;
							this.SetLabel(kind, newIndex, tempName);
							this.CopyObjectReference(sourceModel, kind, j, newIndex);
						}
						else
						{
							sourceModel.SetIntValue(kind, j, -1);
						}
					}
				}
			}
			// Hierarchical kinds (PD block, PD task, FM block, FM mode, SSA function, SSA failure
			// and allocation block) resolve name clashes through NameGenerator.GenerateName. All
			// other kinds use FormatObjectName.
			bool useHierarchyNames = false;
			if (firstItem.Kind == FaultTreeModel.ObjectType.PDBLOCK || firstItem.Kind == FaultTreeModel.ObjectType.PDTASK || firstItem.Kind == FaultTreeModel.ObjectType.FMBLOCK || firstItem.Kind == FaultTreeModel.ObjectType.FMMODE || firstItem.Kind == FaultTreeModel.ObjectType.SSAFUNCTION || firstItem.Kind == FaultTreeModel.ObjectType.SSAFAILURE || firstItem.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
			{
				useHierarchyNames = true;
			}
			// The renaming and reparenting pass covers every kind but touches only indices from
			// startCounts up to the current count. Each kind gets a fresh NameGenerator, and each
			// new name is registered at once. For example, if "Pump" already exists and is pasted
			// twice, label "$@*Pump" gives baseName "Pump" and GetNameIndex finds the existing
			// item, so a new name is produced and registered. The second copy is then looked up
			// after the first copy's name is known.
			for (int typeIndex = 0; typeIndex < FaultTreeModel.GetObjectKindCount(); typeIndex++)
			{
				FaultTreeModel.ObjectType kind = (FaultTreeModel.ObjectType)typeIndex;
				NameGenerator nameGenerator = new NameGenerator(this, kind);
				for (int j = startCounts[typeIndex]; j < this.CountItems(kind); j++)
				{
					string label = this.GetLabel(kind, j);
					string baseName = label.Substring(3);
					string newName = baseName;
					// A base name that is not yet known keeps its original text unchanged.
					if (nameGenerator.GetNameIndex(baseName) != -1)
					{
						if (useHierarchyNames)
						{
							newName = nameGenerator.GenerateName(baseName);
						}
						else
						{
							newName = this.FormatObjectName(kind, baseName);
						}
					}
					this.SetLabel(kind, j, newName);
					// Unit conversion runs for each pasted item with the source model as
					// reference, within one model too.
					FaultTreeModel.ApplyUnitConversion(sourceModel, kind, this, kind, j);
					nameGenerator.Register(newName, j);
					// Every pasted RBD item is moved into the target group by setting its group
					// field to target.Index, whatever group it had in the source.
					if (kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						this.GetRbdBlock(j).Depth = target.Index;
					}
					else if (kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
					{
						this.GetRbdRepeatBlock(j).SortOrder = target.Index;
					}
					else if (kind == FaultTreeModel.ObjectType.RBDNODE)
					{
						this.GetRbdNode(j).ParentId = target.Index;
					}
					else if (kind == FaultTreeModel.ObjectType.RBDLABEL)
					{
						this.GetRbdLabel(j).Index = target.Index;
					}
					else if (kind == FaultTreeModel.ObjectType.RBDCONNECTION)
					{
						// The connection's endpoints still hold source indices. A block endpoint
						// becomes a repeat-block endpoint through the block's Margin, which
						// matches how blocks were pasted above. Repeat-block and node endpoints
						// take the new index stored in Flags and Rank, and any other endpoint kind
						// is left as it is. For example, endpoint RBDBLOCK 3, whose block has
						// Margin 12, becomes RBDREPEATBLOCK 12.
						SectionLayout connection = this.GetRbdConnection(j);
						connection.GroupId = target.Index;
						if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
						{
							ComponentRecord block = this.GetRbdBlock(connection.PrimaryReference.Index);
							connection.PrimaryReference.Index = block.Margin;
							connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
						}
						else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
						{
							SeriesItem repeatBlock = this.GetRbdRepeatBlock(connection.PrimaryReference.Index);
							connection.PrimaryReference.Index = repeatBlock.Flags;
						}
						else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
						{
							CurveItem node = this.GetRbdNode(connection.PrimaryReference.Index);
							connection.PrimaryReference.Index = node.Rank;
						}
						if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
						{
							ComponentRecord block = this.GetRbdBlock(connection.SecondaryReference.Index);
							connection.SecondaryReference.Index = block.Margin;
							connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
						}
						else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
						{
							SeriesItem repeatBlock = this.GetRbdRepeatBlock(connection.SecondaryReference.Index);
							connection.SecondaryReference.Index = repeatBlock.Flags;
						}
						else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
						{
							CurveItem node = this.GetRbdNode(connection.SecondaryReference.Index);
							connection.SecondaryReference.Index = node.Rank;
						}
					}
					else if (kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
					{
						// The column header's branch index is remapped through the source branch's
						// Count. An index of -1 is left as it is.
						EventSequence item = this.GetEtColumnHeader(j);
						if (item.Index != -1)
						{
							EventNode sourceParent = sourceModel.GetEtBranch(item.Index);
							item.Index = sourceParent.Count;
						}
					}
					else if (kind == FaultTreeModel.ObjectType.ETBRANCH)
					{
						// A branch follows a copied parent through the index recorded on that
						// parent. A branch whose parent was not copied, or that had none, is hung
						// under the target when the target is a branch with an index. In that case
						// GroupIndex is also taken from the target branch; otherwise it is
						// remapped. TopIndex is replaced only when the top branch was copied, and
						// otherwise keeps its source index rather than -1.
						EventNode item = this.GetEtBranch(j);
						if (item.ParentIndex != -1)
						{
							EventNode sourceParent = sourceModel.GetEtBranch(item.ParentIndex);
							item.ParentIndex = sourceParent.Count;
						}
						if (item.ParentIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.ETBRANCH)
							{
								if (target.Index != -1)
								{
									item.ParentIndex = target.Index;
								}
							}
						}
						if (target.Kind == FaultTreeModel.ObjectType.ETBRANCH && target.Index != -1)
						{
							EventNode targetBranch = this.GetEtBranch(target.Index);
							item.GroupIndex = targetBranch.GroupIndex;
						}
						else if (item.GroupIndex != -1)
						{
							EventNode sourceGroup = sourceModel.GetEtBranch(item.GroupIndex);
							item.GroupIndex = sourceGroup.Count;
						}
						if (item.TopIndex != -1)
						{
							EventNode sourceTop = sourceModel.GetEtBranch(item.TopIndex);
							if (sourceTop.Count != -1)
							{
								item.TopIndex = sourceTop.Count;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.FTLABEL)
					{
						// A fault-tree label follows its copied gate through the gate's Offset. A
						// label whose gate was not copied is given to the target gate when the
						// target is a gate, otherwise it stays at -1.
						Annotation3 item = this.GetFtLabel(j);
						if (item.Index != -1)
						{
							LogicGate sourceGate = sourceModel.GetGate(item.Index);
							item.Index = sourceGate.Offset;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.GATE)
							{
								item.Index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.ETLABEL)
					{
						// Event tree labels use the same scheme. With a branch target, the parent
						// becomes target.Index, which may itself be -1.
						Annotation item = this.GetEtLabel(j);
						if (item.parentIndex != -1)
						{
							EventNode sourceParent = sourceModel.GetEtBranch(item.parentIndex);
							item.parentIndex = sourceParent.Count;
						}
						if (item.parentIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.ETBRANCH)
							{
								item.parentIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.CCFMODEL)
					{
						// The tree kinds from here on share one scheme. The parent or group index
						// is replaced by the index recorded on the source parent, so children stay
						// under their copied parent. A result of -1 (parent not copied, or no
						// parent) places the item under the target when the target has the
						// parent's kind, and leaves -1 otherwise. For example, a CCF model under
						// source group 2 whose copy became group 9 gets Index 9.
						ComponentSpec item = this.GetCcfModel(j);
						if (item.Index != -1)
						{
							ProjectItem sourceParent = sourceModel.GetCcfModelGroup(item.Index);
							item.Index = sourceParent.Version;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
							{
								item.Index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
					{
						ProjectItem item = this.GetCcfModelGroup(j);
						if (item.Position != -1)
						{
							ProjectItem sourceParent = sourceModel.GetCcfModelGroup(item.Position);
							item.Position = sourceParent.Version;
						}
						if (item.Position == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
							{
								item.Position = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.MARKOVMODEL)
					{
						MarkovModel item = this.GetMarkovModel(j);
						if (item.GroupIndex != -1)
						{
							TreeItemData2 sourceParent = sourceModel.GetMarkovModelGroup(item.GroupIndex);
							item.GroupIndex = sourceParent.Rank;
						}
						if (item.GroupIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
							{
								item.GroupIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
					{
						TreeItemData2 item = this.GetMarkovModelGroup(j);
						if (item.Position != -1)
						{
							TreeItemData2 sourceParent = sourceModel.GetMarkovModelGroup(item.Position);
							item.Position = sourceParent.Rank;
						}
						if (item.Position == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
							{
								item.Position = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.FAILUREMODEL)
					{
						RuleGroup item = this.GetFailureModel(j);
						if (item.Index != -1)
						{
							TreeEntry sourceParent = sourceModel.GetGenericDataGroup(item.Index);
							item.Index = sourceParent.ImageIndex;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
							{
								item.Index = target.Index;
							}
						}
						// In a paste from another model, RefreshIndex is called on Bounds once the
						// parent has been set.
						if (sourceModel != this)
						{
							item.Bounds.RefreshIndex();
						}
					}
					else if (kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
					{
						ReliabilityParameter item = this.GetGenericParameter(j);
						if (item.Index != -1)
						{
							TreeEntry sourceParent = sourceModel.GetGenericDataGroup(item.Index);
							item.Index = sourceParent.ImageIndex;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
							{
								item.Index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
					{
						TreeEntry item = this.GetGenericDataGroup(j);
						if (item.Index != -1)
						{
							TreeEntry sourceParent = sourceModel.GetGenericDataGroup(item.Index);
							item.Index = sourceParent.ImageIndex;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
							{
								item.Index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
					{
						// A primary event can belong to several groups through its child links.
						// Each link is remapped, and the first unmapped link met is given the
						// target group when the target is a primary event group; any link still at
						// -1 is removed. The loop runs from the end so that RemoveChildAt never
						// shifts links not yet visited. For example, with links to group 0 (not
						// copied) and group 1 (copied as 7) and target group 3, link 1 becomes 7
						// and then link 0 becomes 3.
						EventData item = this.GetPrimaryEvent(j);
						bool groupAssigned = false;
						for (int k = item.ChildCount() - 1; k >= 0; k--)
						{
							EventLink link = item.GetChild(k);
							if (link.Index != -1)
							{
								TreeItem2 sourceGroup = sourceModel.GetPrimaryEventGroup(link.Index);
								link.Index = sourceGroup.ImageIndex;
							}
							if (!groupAssigned && link.Index == -1 && target.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
							{
								link.Index = target.Index;
								groupAssigned = true;
							}
							if (link.Index == -1)
							{
								item.RemoveChildAt(k);
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
					{
						TreeItem2 item = this.GetPrimaryEventGroup(j);
						if (item.Index != -1)
						{
							TreeItem2 sourceParent = sourceModel.GetPrimaryEventGroup(item.Index);
							item.Index = sourceParent.ImageIndex;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
							{
								item.Index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.WEIBULLSET)
					{
						WeibullAnalysis item = this.GetWeibullSet(j);
						if (item.SelectedIndex != -1)
						{
							TreeEntry2 sourceParent = sourceModel.GetWeibullSetType(item.SelectedIndex);
							item.SelectedIndex = sourceParent.level;
						}
						if (item.SelectedIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
							{
								item.SelectedIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
					{
						TreeEntry2 item = this.GetWeibullSetType(j);
						if (item.index != -1)
						{
							TreeEntry2 sourceParent = sourceModel.GetWeibullSetType(item.index);
							item.index = sourceParent.level;
						}
						if (item.index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
							{
								item.index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.GROWTHSET)
					{
						ReliabilityAnalysis item = this.GetGrowthSet(j);
						if (item.SelectedRow != -1)
						{
							LabelItem sourceParent = sourceModel.GetGrowthSetType(item.SelectedRow);
							item.SelectedRow = sourceParent.Position;
						}
						if (item.SelectedRow == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
							{
								item.SelectedRow = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
					{
						LabelItem item = this.GetGrowthSetType(j);
						if (item.SortIndex != -1)
						{
							LabelItem sourceParent = sourceModel.GetGrowthSetType(item.SortIndex);
							item.SortIndex = sourceParent.Position;
						}
						if (item.SortIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
							{
								item.SortIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
					{
						ImageItem item = this.GetLibraryBitmap(j);
						if (item.Index != -1)
						{
							TreeItem sourceParent = sourceModel.GetLibraryBitmapType(item.Index);
							item.Index = sourceParent.Order;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
							{
								item.Index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
					{
						TreeItem item = this.GetLibraryBitmapType(j);
						if (item.Depth != -1)
						{
							TreeItem sourceParent = sourceModel.GetLibraryBitmapType(item.Depth);
							item.Depth = sourceParent.Order;
						}
						if (item.Depth == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
							{
								item.Depth = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
					{
						EventParameters item = this.GetAllocationBlock(j);
						if (item.Index != -1)
						{
							EventParameters sourceParent = sourceModel.GetAllocationBlock(item.Index);
							item.Index = sourceParent.SampleCount;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
							{
								item.Index = target.Index;
							}
						}
						// In a paste from another model, an enabled Distribution that refers into
						// this project is turned into an external reference. The referenced
						// object's label from the source model goes into Pattern. Text holds the
						// source project's ID with case-sensitive matching when
						// CanEditProjectDocument allows it, and the source file name without
						// case-sensitive matching otherwise. An empty label leaves the reference
						// unchanged, and RefreshIndex runs in every case from another model.
						if (sourceModel != this)
						{
							if (item.Distribution.Scope == ProjectSourceHelper.ProjectScope.ThisProject && item.Distribution.IsEnabled)
							{
								item.Distribution.Pattern = sourceModel.GetLabel(item.Distribution.Target, item.Distribution.Index);
								if (item.Distribution.Pattern.Length > 0)
								{
									if (EnterpriseProjectService.CanEditProjectDocument(sourceModel, true))
									{
										item.Distribution.Text = sourceModel.Project.ID.ToString();
										item.Distribution.IsCaseSensitive = true;
									}
									else
									{
										item.Distribution.Text = sourceModel.FileName;
										item.Distribution.IsCaseSensitive = false;
									}
									item.Distribution.Index = -1;
									item.Distribution.Scope = ProjectSourceHelper.ProjectScope.ExternalProject;
								}
							}
							item.Distribution.RefreshIndex();
						}
					}
					else if (kind == FaultTreeModel.ObjectType.PDBLOCK)
					{
						RbdBlock item = this.GetPdBlock(j);
						if (item.SourceIndex != -1)
						{
							RbdBlock sourceParent = sourceModel.GetPdBlock(item.SourceIndex);
							item.SourceIndex = sourceParent.Index;
						}
						if (item.SourceIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.PDBLOCK)
							{
								item.SourceIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.PDTASK)
					{
						PdTask item = this.GetPdTask(j);
						if (item.ParentIndex != -1)
						{
							PdTask sourceParent = sourceModel.GetPdTask(item.ParentIndex);
							item.ParentIndex = sourceParent.MappedIndex;
						}
						if (item.ParentIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.PDTASK)
							{
								item.ParentIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.FMBLOCK)
					{
						ModelData item = this.GetFmBlock(j);
						if (item.Index != -1)
						{
							ModelData sourceParent = sourceModel.GetFmBlock(item.Index);
							item.Index = sourceParent.Group;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.FMBLOCK)
							{
								item.Index = target.Index;
							}
						}
						// Links to other FM blocks are remapped through the linked block's Group
						// and dropped when that block was not copied. The backward loop keeps
						// RemoveAt from skipping entries. In a paste from another model,
						// Options.RefreshIndex is then called.
						for (int l = item.Links.Count - 1; l >= 0; l--)
						{
							LinkRecord link = item.Links[l];
							ModelData linkedBlock = sourceModel.GetFmBlock(link.TargetIndex);
							link.TargetIndex = linkedBlock.Group;
							if (link.TargetIndex == -1)
							{
								item.Links.RemoveAt(l);
							}
						}
						if (sourceModel != this)
						{
							item.Options.RefreshIndex();
						}
					}
					else if (kind == FaultTreeModel.ObjectType.FMMODE)
					{
						FmMode item = this.GetFmMode(j);
						if (item.ItemIndex != -1)
						{
							ModelData sourceParent = sourceModel.GetFmBlock(item.ItemIndex);
							item.ItemIndex = sourceParent.Group;
						}
						if (item.ItemIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.FMBLOCK)
							{
								item.ItemIndex = target.Index;
							}
						}
						// Alternatives are remapped through the source mode's MappedIndex and
						// dropped when unmapped. The loop walks backwards for the same reason as
						// the FM block links.
						for (int m = item.Alternatives.Count - 1; m >= 0; m--)
						{
							ItemValue cause = item.Alternatives[m];
							FmMode sourceCause = sourceModel.GetFmMode(cause.Index);
							cause.Index = sourceCause.MappedIndex;
							if (cause.Index == -1)
							{
								item.Alternatives.RemoveAt(m);
							}
						}
						if (item.ReportIndex != -1)
						{
							ReportNode sourceReport = sourceModel.GetFmSeverity(item.ReportIndex);
							item.ReportIndex = sourceReport.Index;
						}
						// ReportIndex above has no fallback to the target. The four cached lists
						// are cleared so that no cached entry from the source stays on the pasted
						// mode.
						item.CachedEffects.Clear();
						item.CachedDetections.Clear();
						item.CachedControls.Clear();
						item.CachedRates.Clear();
					}
					else if (kind == FaultTreeModel.ObjectType.SSADOCUMENT)
					{
						FolderItem item = this.GetSsaDocument(j);
						if (item.Position != -1)
						{
							TreeItemRecord sourceParent = sourceModel.GetSsaDocumentGroup(item.Position);
							item.Position = sourceParent.Depth;
						}
						if (item.Position == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
							{
								item.Position = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
					{
						TreeItemRecord item = this.GetSsaDocumentGroup(j);
						if (item.Index != -1)
						{
							TreeItemRecord sourceParent = sourceModel.GetSsaDocumentGroup(item.Index);
							item.Index = sourceParent.Depth;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
							{
								item.Index = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
					{
						ProjectTreeItem item = this.GetSsaDetectionMethod(j);
						if (item.ParentIndex != -1)
						{
							ItemRecord sourceParent = sourceModel.GetSsaDetectionMethodType(item.ParentIndex);
							item.ParentIndex = sourceParent.Version;
						}
						if (item.ParentIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
							{
								item.ParentIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
					{
						ItemRecord item = this.GetSsaDetectionMethodType(j);
						if (item.Position != -1)
						{
							ItemRecord sourceParent = sourceModel.GetSsaDetectionMethodType(item.Position);
							item.Position = sourceParent.Version;
						}
						if (item.Position == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
							{
								item.Position = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSAEFFECT)
					{
						IntervalItem item = this.GetSsaEffect(j);
						if (item.ParentId != -1)
						{
							SsaEffectType sourceParent = sourceModel.GetSsaEffectType(item.ParentId);
							item.ParentId = sourceParent.Order;
						}
						if (item.ParentId == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
							{
								item.ParentId = target.Index;
								// For an effect-type target whose index is -1, target.Row becomes
								// the Level, but only for rows 0 to
								// StartupManager.DefaultRetryCount - 1. Any other row leaves Level
								// as it was copied.
								if (target.Index == -1 && target.Row > -1 && target.Row < StartupManager.DefaultRetryCount)
								{
									item.Level = target.Row;
								}
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
					{
						SsaEffectType item = this.GetSsaEffectType(j);
						if (item.ParentIndex != -1)
						{
							SsaEffectType sourceParent = sourceModel.GetSsaEffectType(item.ParentIndex);
							item.ParentIndex = sourceParent.Order;
						}
						if (item.ParentIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
							{
								item.ParentIndex = target.Index;
								// Category takes target.Row under the same rule and bound as the
								// effect Level above.
								if (target.Index == -1 && target.Row > -1 && target.Row < StartupManager.DefaultRetryCount)
								{
									item.Category = target.Row;
								}
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSAFUNCTION)
					{
						ModelNodeData item = this.GetSsaFunction(j);
						if (item.ParentIndex != -1)
						{
							ModelNodeData sourceParent = sourceModel.GetSsaFunction(item.ParentIndex);
							item.ParentIndex = sourceParent.SortOrder;
						}
						if (item.ParentIndex == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
							{
								item.ParentIndex = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSAFAILURE)
					{
						EventNode2 item = this.GetSsaFailure(j);
						if (item.Index != -1)
						{
							ModelNodeData sourceParent = sourceModel.GetSsaFunction(item.Index);
							item.Index = sourceParent.SortOrder;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
							{
								item.Index = target.Index;
							}
						}
						// The parent of an SSA failure is an SSA function. In a paste from another
						// model, Attributes gets the same conversion to an external reference as
						// allocation block distributions.
						if (sourceModel != this)
						{
							if (item.Attributes.Scope == ProjectSourceHelper.ProjectScope.ThisProject && item.Attributes.IsEnabled)
							{
								item.Attributes.Pattern = sourceModel.GetLabel(item.Attributes.Target, item.Attributes.Index);
								if (item.Attributes.Pattern.Length > 0)
								{
									if (EnterpriseProjectService.CanEditProjectDocument(sourceModel, true))
									{
										item.Attributes.Text = sourceModel.Project.ID.ToString();
										item.Attributes.IsCaseSensitive = true;
									}
									else
									{
										item.Attributes.Text = sourceModel.FileName;
										item.Attributes.IsCaseSensitive = false;
									}
									item.Attributes.Index = -1;
									item.Attributes.Scope = ProjectSourceHelper.ProjectScope.ExternalProject;
								}
							}
							item.Attributes.RefreshIndex();
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSAPHRASE)
					{
						NodeData item = this.GetSsaPhrase(j);
						if (item.ParentId != -1)
						{
							TreeItemData sourceParent = sourceModel.GetSsaPhraseType(item.ParentId);
							item.ParentId = sourceParent.Depth;
						}
						if (item.ParentId == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
							{
								item.ParentId = target.Index;
							}
						}
					}
					else if (kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
					{
						TreeItemData item = this.GetSsaPhraseType(j);
						if (item.Index != -1)
						{
							TreeItemData sourceParent = sourceModel.GetSsaPhraseType(item.Index);
							item.Index = sourceParent.Depth;
						}
						if (item.Index == -1)
						{
							if (target.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
							{
								item.Index = target.Index;
							}
						}
					}
				}
				// The generator is reset after each kind, so the next kind starts with a generator
				// of its own.
				nameGenerator.Reset();
			}
			// Branch levels are recomputed using the count taken before the paste at position 21
			// of startCounts.
			DiagramRenderer.UpdateBranchLevels(this, startCounts[21]);
			// A paste from another model also needs the parent groups of the copied items, which
			// the element copy above did not bring over.
			if (sourceModel != this)
			{
				// These are the counts after the element copy. Items from startCounts up to
				// importedCounts are the pasted elements, and items above importedCounts are the
				// groups added by the next loop.
				int[] importedCounts = new int[FaultTreeModel.GetObjectKindCount()];
				for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
				{
					FaultTreeModel.ObjectType kind = (FaultTreeModel.ObjectType)i;
					importedCounts[i] = this.CountItems(kind);
				}
				for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
				{
					FaultTreeModel.ObjectType kind = (FaultTreeModel.ObjectType)i;
					if (kind != FaultTreeModel.ObjectType.RBDBLOCK && kind != FaultTreeModel.ObjectType.RBDREPEATBLOCK && kind != FaultTreeModel.ObjectType.RBDNODE && kind != FaultTreeModel.ObjectType.RBDCONNECTION && kind != FaultTreeModel.ObjectType.RBDLABEL)
					{
						NameGenerator groupNames = new NameGenerator(this, kind);
						for (int k = 0; k < sourceModel.CountItems(kind); k++)
						{
							// Every source group of the kind is handled here, not only those
							// linked to pasted items. groupNames is built over this model, so
							// matching is against this model's names plus those registered during
							// the loop.
							if (sourceModel.GetItemState(kind, k) == FaultTreeModel.ItemKind.Group)
							{
								string groupName = sourceModel.GetLabel(kind, k);
								// A group is matched by name. An existing group of the same name
								// is reused, unless this model reports it as a pending failure. In
								// that case a copy is made under a unique name instead.
								int groupIndex = groupNames.GetNameIndex(groupName);
								bool isPendingFailure = false;
								if (groupIndex != -1 && this.IsPendingFailure(kind, groupIndex))
								{
									isPendingFailure = true;
								}
								if (groupIndex == -1 || isPendingFailure)
								{
									groupIndex = this.ResolveId(kind, groupName);
									this.CopyObject(kind, groupIndex, sourceModel, k);
									if (isPendingFailure)
									{
										// The clashing group keeps its name, and the new copy
										// takes a name from FormatObjectName that is then
										// registered.
										string uniqueName = this.FormatObjectName(kind, groupName);
										this.SetLabel(kind, groupIndex, uniqueName);
										groupNames.Register(uniqueName, groupIndex);
									}
									else
									{
										groupNames.Register(groupName, groupIndex);
									}
									this.CopyObjectReference(sourceModel, kind, k, groupIndex);
								}
								// Each source group records the index of its match or its copy,
								// and every other source item records -1.
								sourceModel.SetIntValue(kind, k, groupIndex);
							}
							else
							{
								sourceModel.SetIntValue(kind, k, -1);
							}
						}
						groupNames.Reset();
					}
				}
				// This loop finishes the groups created above. It runs unit conversion, then
				// remaps their own parent and cross-reference indices through the source items,
				// and removes unmapped list entries as the first pass did. Unlike that pass, it
				// never places an item under the target.
				for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
				{
					FaultTreeModel.ObjectType kind = (FaultTreeModel.ObjectType)i;
					for (int k = importedCounts[i]; k < this.CountItems(kind); k++)
					{
						FaultTreeModel.ApplyUnitConversion(sourceModel, kind, this, kind, k);
						if (kind == FaultTreeModel.ObjectType.CCFMODEL)
						{
							ComponentSpec item = this.GetCcfModel(k);
							if (item.Index != -1)
							{
								ProjectItem sourceParent = sourceModel.GetCcfModelGroup(item.Index);
								item.Index = sourceParent.Version;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
						{
							ProjectItem item = this.GetCcfModelGroup(k);
							if (item.Position != -1)
							{
								ProjectItem sourceParent = sourceModel.GetCcfModelGroup(item.Position);
								item.Position = sourceParent.Version;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.FAILUREMODEL)
						{
							RuleGroup item = this.GetFailureModel(k);
							if (item.Index != -1)
							{
								TreeEntry sourceParent = sourceModel.GetGenericDataGroup(item.Index);
								item.Index = sourceParent.ImageIndex;
							}
							// The Weibull set reference is remapped through the source set's
							// Sequence, with no removal when it comes out -1.
							if (item.SourceIndex != -1)
							{
								WeibullAnalysis weibullSet = sourceModel.GetWeibullSet(item.SourceIndex);
								item.SourceIndex = weibullSet.Sequence;
							}
							// Parameter entries are remapped through the source parameter's
							// Decimals and removed at -1, walking backwards so that RemoveEntryAt
							// does not skip any.
							for (int l = item.EntryCount() - 1; l >= 0; l--)
							{
								RuleReference reference = item.GetEntry(l);
								ReliabilityParameter parameter = sourceModel.GetGenericParameter(reference.Index);
								reference.Index = parameter.Decimals;
								if (reference.Index == -1)
								{
									item.RemoveEntryAt(l);
								}
							}
							// A Bounds whose IsFound is false is Reset. IsFound is then cleared in
							// every case, so it is always false after this pass.
							if (!item.Bounds.IsFound)
							{
								item.Bounds.Reset();
							}
							item.Bounds.IsFound = false;
						}
						else if (kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
						{
							ReliabilityParameter item = this.GetGenericParameter(k);
							if (item.Index != -1)
							{
								TreeEntry sourceParent = sourceModel.GetGenericDataGroup(item.Index);
								item.Index = sourceParent.ImageIndex;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
						{
							TreeEntry item = this.GetGenericDataGroup(k);
							if (item.Index != -1)
							{
								TreeEntry sourceParent = sourceModel.GetGenericDataGroup(item.Index);
								item.Index = sourceParent.ImageIndex;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.MARKOVMODEL)
						{
							MarkovModel item = this.GetMarkovModel(k);
							if (item.GroupIndex != -1)
							{
								TreeItemData2 sourceParent = sourceModel.GetMarkovModelGroup(item.GroupIndex);
								item.GroupIndex = sourceParent.Rank;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
						{
							TreeItemData2 item = this.GetMarkovModelGroup(k);
							if (item.Position != -1)
							{
								TreeItemData2 sourceParent = sourceModel.GetMarkovModelGroup(item.Position);
								item.Position = sourceParent.Rank;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
						{
							// Failure, Markov and CCF model references are remapped through
							// Priority, MappedIndex and SortOrder. Group links with no mapping are
							// removed, and none is given to the target.
							EventData item = this.GetPrimaryEvent(k);
							if (item.ParentIndex != -1)
							{
								RuleGroup failureModel = sourceModel.GetFailureModel(item.ParentIndex);
								item.ParentIndex = failureModel.Priority;
							}
							if (item.TreeIndex != -1)
							{
								MarkovModel markovModel = sourceModel.GetMarkovModel(item.TreeIndex);
								item.TreeIndex = markovModel.MappedIndex;
							}
							if (item.Position != -1)
							{
								ComponentSpec ccfModel = sourceModel.GetCcfModel(item.Position);
								item.Position = ccfModel.SortOrder;
							}
							// Unlike the first pass, this loop does not test link.Index for -1
							// before the lookup.
							for (int l = item.ChildCount() - 1; l >= 0; l--)
							{
								EventLink link = item.GetChild(l);
								TreeItem2 sourceGroup = sourceModel.GetPrimaryEventGroup(link.Index);
								link.Index = sourceGroup.ImageIndex;
								if (link.Index == -1)
								{
									item.RemoveChildAt(l);
								}
							}
						}
						else if (kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
						{
							TreeItem2 item = this.GetPrimaryEventGroup(k);
							if (item.Index != -1)
							{
								TreeItem2 sourceParent = sourceModel.GetPrimaryEventGroup(item.Index);
								item.Index = sourceParent.ImageIndex;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.WEIBULLSET)
						{
							WeibullAnalysis item = this.GetWeibullSet(k);
							if (item.SelectedIndex != -1)
							{
								TreeEntry2 sourceParent = sourceModel.GetWeibullSetType(item.SelectedIndex);
								item.SelectedIndex = sourceParent.level;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
						{
							TreeEntry2 item = this.GetWeibullSetType(k);
							if (item.index != -1)
							{
								TreeEntry2 sourceParent = sourceModel.GetWeibullSetType(item.index);
								item.index = sourceParent.level;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.GROWTHSET)
						{
							ReliabilityAnalysis item = this.GetGrowthSet(k);
							if (item.SelectedRow != -1)
							{
								LabelItem sourceParent = sourceModel.GetGrowthSetType(item.SelectedRow);
								item.SelectedRow = sourceParent.Position;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
						{
							LabelItem item = this.GetGrowthSetType(k);
							if (item.SortIndex != -1)
							{
								LabelItem sourceParent = sourceModel.GetGrowthSetType(item.SortIndex);
								item.SortIndex = sourceParent.Position;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
						{
							ImageItem item = this.GetLibraryBitmap(k);
							if (item.Index != -1)
							{
								TreeItem sourceParent = sourceModel.GetLibraryBitmapType(item.Index);
								item.Index = sourceParent.Order;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
						{
							TreeItem item = this.GetLibraryBitmapType(k);
							if (item.Depth != -1)
							{
								TreeItem sourceParent = sourceModel.GetLibraryBitmapType(item.Depth);
								item.Depth = sourceParent.Order;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
						{
							EventParameters item = this.GetAllocationBlock(k);
							if (item.Index != -1)
							{
								EventParameters sourceParent = sourceModel.GetAllocationBlock(item.Index);
								item.Index = sourceParent.SampleCount;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.PDBLOCK)
						{
							RbdBlock item = this.GetPdBlock(k);
							if (item.SourceIndex != -1)
							{
								RbdBlock sourceParent = sourceModel.GetPdBlock(item.SourceIndex);
								item.SourceIndex = sourceParent.Index;
							}
							// Task links are remapped through the source task's MappedIndex and
							// dropped at -1.
							for (int l = item.Links.Count - 1; l >= 0; l--)
							{
								Link link = item.Links[l];
								PdTask task = sourceModel.GetPdTask(link.TaskIndex);
								link.TaskIndex = task.MappedIndex;
								if (link.TaskIndex == -1)
								{
									item.Links.RemoveAt(l);
								}
							}
						}
						else if (kind == FaultTreeModel.ObjectType.PDTASK)
						{
							PdTask item = this.GetPdTask(k);
							if (item.ParentIndex != -1)
							{
								PdTask sourceParent = sourceModel.GetPdTask(item.ParentIndex);
								item.ParentIndex = sourceParent.MappedIndex;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.FMBLOCK)
						{
							ModelData item = this.GetFmBlock(k);
							if (item.Index != -1)
							{
								ModelData sourceParent = sourceModel.GetFmBlock(item.Index);
								item.Index = sourceParent.Group;
							}
							for (int l = item.Links.Count - 1; l >= 0; l--)
							{
								LinkRecord link = item.Links[l];
								ModelData linkedBlock = sourceModel.GetFmBlock(link.TargetIndex);
								link.TargetIndex = linkedBlock.Group;
								if (link.TargetIndex == -1)
								{
									item.Links.RemoveAt(l);
								}
							}
						}
						else if (kind == FaultTreeModel.ObjectType.FMMODE)
						{
							FmMode item = this.GetFmMode(k);
							if (item.ItemIndex != -1)
							{
								ModelData sourceParent = sourceModel.GetFmBlock(item.ItemIndex);
								item.ItemIndex = sourceParent.Group;
							}
							for (int l = item.Alternatives.Count - 1; l >= 0; l--)
							{
								ItemValue cause = item.Alternatives[l];
								FmMode sourceCause = sourceModel.GetFmMode(cause.Index);
								cause.Index = sourceCause.MappedIndex;
								if (cause.Index == -1)
								{
									item.Alternatives.RemoveAt(l);
								}
							}
							if (item.ReportIndex != -1)
							{
								ReportNode sourceReport = sourceModel.GetFmSeverity(item.ReportIndex);
								item.ReportIndex = sourceReport.Index;
							}
							item.CachedEffects.Clear();
							item.CachedDetections.Clear();
							item.CachedControls.Clear();
							item.CachedRates.Clear();
						}
						else if (kind == FaultTreeModel.ObjectType.RBDBLOCK)
						{
							// In this pass, RBD blocks remap their failure model, Markov model and
							// CCF model references the same way as primary events.
							ComponentRecord item = this.GetRbdBlock(k);
							if (item.Index != -1)
							{
								RuleGroup failureModel = sourceModel.GetFailureModel(item.Index);
								item.Index = failureModel.Priority;
							}
							if (item.ParentIndex != -1)
							{
								MarkovModel markovModel = sourceModel.GetMarkovModel(item.ParentIndex);
								item.ParentIndex = markovModel.MappedIndex;
							}
							if (item.Level != -1)
							{
								ComponentSpec ccfModel = sourceModel.GetCcfModel(item.Level);
								item.Level = ccfModel.SortOrder;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSADOCUMENT)
						{
							FolderItem item = this.GetSsaDocument(k);
							if (item.Position != -1)
							{
								TreeItemRecord sourceParent = sourceModel.GetSsaDocumentGroup(item.Position);
								item.Position = sourceParent.Depth;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
						{
							TreeItemRecord item = this.GetSsaDocumentGroup(k);
							if (item.Index != -1)
							{
								TreeItemRecord sourceParent = sourceModel.GetSsaDocumentGroup(item.Index);
								item.Index = sourceParent.Depth;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
						{
							ProjectTreeItem item = this.GetSsaDetectionMethod(k);
							if (item.ParentIndex != -1)
							{
								ItemRecord sourceParent = sourceModel.GetSsaDetectionMethodType(item.ParentIndex);
								item.ParentIndex = sourceParent.Version;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
						{
							ItemRecord item = this.GetSsaDetectionMethodType(k);
							if (item.Position != -1)
							{
								ItemRecord sourceParent = sourceModel.GetSsaDetectionMethodType(item.Position);
								item.Position = sourceParent.Version;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSAEFFECT)
						{
							IntervalItem item = this.GetSsaEffect(k);
							if (item.ParentId != -1)
							{
								SsaEffectType sourceParent = sourceModel.GetSsaEffectType(item.ParentId);
								item.ParentId = sourceParent.Order;
							}
							// The classification reference is remapped through the source
							// classification's Version.
							if (item.SortOrder != -1)
							{
								CacheEntry sheet = sourceModel.GetSsaClassification(item.SortOrder);
								item.SortOrder = sheet.Version;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
						{
							SsaEffectType item = this.GetSsaEffectType(k);
							if (item.ParentIndex != -1)
							{
								SsaEffectType sourceParent = sourceModel.GetSsaEffectType(item.ParentIndex);
								item.ParentIndex = sourceParent.Order;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSAFUNCTION)
						{
							ModelNodeData item = this.GetSsaFunction(k);
							if (item.ParentIndex != -1)
							{
								ModelNodeData sourceParent = sourceModel.GetSsaFunction(item.ParentIndex);
								item.ParentIndex = sourceParent.SortOrder;
							}
							// Document entries whose source document has Level -1 are removed, and
							// the rest take that Level as their new index.
							for (int l = item.Entries.Count - 1; l >= 0; l--)
							{
								FolderItem document = sourceModel.GetSsaDocument(item.Entries[l].Index);
								if (document.Level == -1)
								{
									item.Entries.RemoveAt(l);
								}
								else
								{
									item.Entries[l].Index = document.Level;
								}
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSAFAILURE)
						{
							EventNode2 item = this.GetSsaFailure(k);
							// ColumnIndices is walked up to StartupManager.DefaultRetryCount
							// entries, the same bound used for effect rows above. A -1 slot stays
							// empty rather than being removed.
							for (int l = 0; l < StartupManager.DefaultRetryCount; l++)
							{
								if (item.ColumnIndices[l] != -1)
								{
									IntervalItem effect = sourceModel.GetSsaEffect(item.ColumnIndices[l]);
									item.ColumnIndices[l] = effect.Rank;
								}
							}
							// Detection, output, component and condition references all follow one
							// rule: an entry is removed when its source object's recorded index is
							// -1, and otherwise takes that index.
							for (int l = item.ChildRefs.Count - 1; l >= 0; l--)
							{
								ProjectTreeItem detection = sourceModel.GetSsaDetectionMethod(item.ChildRefs[l].Index);
								if (detection.Level == -1)
								{
									item.ChildRefs.RemoveAt(l);
								}
								else
								{
									item.ChildRefs[l].Index = detection.Level;
								}
							}
							for (int l = item.Outputs.Count - 1; l >= 0; l--)
							{
								FolderItem document = sourceModel.GetSsaDocument(item.Outputs[l].Index);
								if (document.Level == -1)
								{
									item.Outputs.RemoveAt(l);
								}
								else
								{
									item.Outputs[l].Index = document.Level;
								}
							}
							for (int l = item.ComponentRefs.Count - 1; l >= 0; l--)
							{
								ReportItem output = sourceModel.GetSsaPhase(item.ComponentRefs[l].Index);
								if (output.index == -1)
								{
									item.ComponentRefs.RemoveAt(l);
								}
								else
								{
									item.ComponentRefs[l].Index = output.index;
								}
							}
							for (int l = item.ConditionRefs.Count - 1; l >= 0; l--)
							{
								ScalarItem condition = sourceModel.GetSsaEnvironment(item.ConditionRefs[l].Index);
								if (condition.Rank == -1)
								{
									item.ConditionRefs.RemoveAt(l);
								}
								else
								{
									item.ConditionRefs[l].Index = condition.Rank;
								}
							}
							// Attributes gets the same IsFound handling as failure model Bounds
							// above.
							if (!item.Attributes.IsFound)
							{
								item.Attributes.Reset();
							}
							item.Attributes.IsFound = false;
						}
						else if (kind == FaultTreeModel.ObjectType.SSAPHRASE)
						{
							NodeData item = this.GetSsaPhrase(k);
							if (item.ParentId != -1)
							{
								TreeItemData sourceParent = sourceModel.GetSsaPhraseType(item.ParentId);
								item.ParentId = sourceParent.Depth;
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
						{
							TreeItemData item = this.GetSsaPhraseType(k);
							if (item.Index != -1)
							{
								TreeItemData sourceParent = sourceModel.GetSsaPhraseType(item.Index);
								item.Index = sourceParent.Depth;
							}
						}
					}
				}
				// Pasted elements, from startCounts up to importedCounts, now get the references
				// that point at kinds which may have been brought in as groups. These are primary
				// events to failure, Markov and CCF models; failure models to Weibull sets and
				// parameters; PD blocks to tasks; SSA failures to effects, detections, documents,
				// phases and environments; and SSA effects to classifications.
				for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
				{
					FaultTreeModel.ObjectType kind = (FaultTreeModel.ObjectType)i;
					for (int k = startCounts[i]; k < importedCounts[i]; k++)
					{
						if (kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
						{
							EventData item = this.GetPrimaryEvent(k);
							if (item.ParentIndex != -1)
							{
								RuleGroup failureModel = sourceModel.GetFailureModel(item.ParentIndex);
								item.ParentIndex = failureModel.Priority;
							}
							if (item.TreeIndex != -1)
							{
								MarkovModel markovModel = sourceModel.GetMarkovModel(item.TreeIndex);
								item.TreeIndex = markovModel.MappedIndex;
							}
							if (item.Position != -1)
							{
								ComponentSpec ccfModel = sourceModel.GetCcfModel(item.Position);
								item.Position = ccfModel.SortOrder;
							}
						}
						// Plain if rather than else-if: the kinds cannot overlap, so the order of
						// the result is the same either way.
						if (kind == FaultTreeModel.ObjectType.FAILUREMODEL)
						{
							RuleGroup item = this.GetFailureModel(k);
							if (item.SourceIndex != -1)
							{
								WeibullAnalysis weibullSet = sourceModel.GetWeibullSet(item.SourceIndex);
								item.SourceIndex = weibullSet.Sequence;
							}
							for (int l = item.EntryCount() - 1; l >= 0; l--)
							{
								RuleReference reference = item.GetEntry(l);
								ReliabilityParameter parameter = sourceModel.GetGenericParameter(reference.Index);
								reference.Index = parameter.Decimals;
								if (reference.Index == -1)
								{
									item.RemoveEntryAt(l);
								}
							}
						}
						else if (kind == FaultTreeModel.ObjectType.PDBLOCK)
						{
							RbdBlock item = this.GetPdBlock(k);
							for (int l = item.Links.Count - 1; l >= 0; l--)
							{
								Link link = item.Links[l];
								PdTask task = sourceModel.GetPdTask(link.TaskIndex);
								link.TaskIndex = task.MappedIndex;
								if (link.TaskIndex == -1)
								{
									item.Links.RemoveAt(l);
								}
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSAFAILURE)
						{
							EventNode2 item = this.GetSsaFailure(k);
							for (int l = 0; l < StartupManager.DefaultRetryCount; l++)
							{
								if (item.ColumnIndices[l] != -1)
								{
									IntervalItem effect = sourceModel.GetSsaEffect(item.ColumnIndices[l]);
									item.ColumnIndices[l] = effect.Rank;
								}
							}
							for (int l = item.ChildRefs.Count - 1; l >= 0; l--)
							{
								ProjectTreeItem detection = sourceModel.GetSsaDetectionMethod(item.ChildRefs[l].Index);
								if (detection.Level == -1)
								{
									item.ChildRefs.RemoveAt(l);
								}
								else
								{
									item.ChildRefs[l].Index = detection.Level;
								}
							}
							for (int l = item.Outputs.Count - 1; l >= 0; l--)
							{
								FolderItem document = sourceModel.GetSsaDocument(item.Outputs[l].Index);
								if (document.Level == -1)
								{
									item.Outputs.RemoveAt(l);
								}
								else
								{
									item.Outputs[l].Index = document.Level;
								}
							}
							for (int l = item.ComponentRefs.Count - 1; l >= 0; l--)
							{
								ReportItem output = sourceModel.GetSsaPhase(item.ComponentRefs[l].Index);
								if (output.index == -1)
								{
									item.ComponentRefs.RemoveAt(l);
								}
								else
								{
									item.ComponentRefs[l].Index = output.index;
								}
							}
							for (int l = item.ConditionRefs.Count - 1; l >= 0; l--)
							{
								ScalarItem condition = sourceModel.GetSsaEnvironment(item.ConditionRefs[l].Index);
								if (condition.Rank == -1)
								{
									item.ConditionRefs.RemoveAt(l);
								}
								else
								{
									item.ConditionRefs[l].Index = condition.Rank;
								}
							}
						}
						else if (kind == FaultTreeModel.ObjectType.SSAEFFECT)
						{
							IntervalItem item = this.GetSsaEffect(k);
							if (item.SortOrder != -1)
							{
								CacheEntry sheet = sourceModel.GetSsaClassification(item.SortOrder);
								item.SortOrder = sheet.Version;
							}
						}
					}
				}
			}
			// For an RBD target, if DiagramRenderer.FindLoopStart reports a loop, every RBD block,
			// repeat block, node, connection and label added by this paste is collected and passed
			// to CompactObjectLists. Depths are then reassigned and the message says the paste was
			// abandoned. The default result is returned, and items of other kinds added by this
			// call are not in that list.
			if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				int loopStart = DiagramRenderer.FindLoopStart();
				if (loopStart != -1)
				{
					SlotList pastedSlots = new SlotList();
					for (int j = startCounts[2]; j < this.RbdBlockCount(); j++)
					{
						ObjectSlot blockSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this, j, -1, -1);
						pastedSlots.Add(blockSlot);
					}
					for (int j = startCounts[3]; j < this.RbdRepeatBlockCount(); j++)
					{
						ObjectSlot repeatBlockSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDREPEATBLOCK, this, j, -1, -1);
						pastedSlots.Add(repeatBlockSlot);
					}
					for (int j = startCounts[4]; j < this.RbdNodeCount(); j++)
					{
						ObjectSlot nodeSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, this, j, -1, -1);
						pastedSlots.Add(nodeSlot);
					}
					for (int j = startCounts[5]; j < this.RbdConnectionCount(); j++)
					{
						ObjectSlot connectionSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDCONNECTION, this, j, -1, -1);
						pastedSlots.Add(connectionSlot);
					}
					for (int j = startCounts[6]; j < this.RbdLabelCount(); j++)
					{
						ObjectSlot labelSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDLABEL, this, j, -1, -1);
						pastedSlots.Add(labelSlot);
					}
					this.CompactObjectLists(pastedSlots);
					TreeViewBuilder.AssignDepths(this);
					MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - circular logic detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
					return result;
				}
			}
			// The per-item flags end up true only on items added by this paste that sit in the
			// target group, and false on all others. Blocks use IsHidden, repeat blocks and nodes
			// use IsEnabled, labels use IsVisible and connections use IsActive.
			if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				for (int j = 0; j < this.RbdBlockCount(); j++)
				{
					ComponentRecord block = this.GetRbdBlock(j);
					if (j >= startCounts[2] && block.Depth == target.Index)
					{
						block.IsHidden = true;
					}
					else
					{
						block.IsHidden = false;
					}
				}
				for (int j = 0; j < this.RbdRepeatBlockCount(); j++)
				{
					SeriesItem repeatBlock = this.GetRbdRepeatBlock(j);
					if (j >= startCounts[3] && repeatBlock.SortOrder == target.Index)
					{
						repeatBlock.IsEnabled = true;
					}
					else
					{
						repeatBlock.IsEnabled = false;
					}
				}
				for (int j = 0; j < this.RbdNodeCount(); j++)
				{
					CurveItem node = this.GetRbdNode(j);
					if (j >= startCounts[4] && node.ParentId == target.Index)
					{
						node.IsEnabled = true;
					}
					else
					{
						node.IsEnabled = false;
					}
				}
				for (int j = 0; j < this.RbdLabelCount(); j++)
				{
					TextAnnotation rbdLabel = this.GetRbdLabel(j);
					if (j >= startCounts[6] && rbdLabel.Index == target.Index)
					{
						rbdLabel.IsVisible = true;
					}
					else
					{
						rbdLabel.IsVisible = false;
					}
				}
				for (int j = 0; j < this.RbdConnectionCount(); j++)
				{
					SectionLayout connection = this.GetRbdConnection(j);
					if (j >= startCounts[5] && connection.GroupId == target.Index)
					{
						connection.IsActive = true;
					}
					else
					{
						connection.IsActive = false;
					}
				}
				// The target group's bounds are taken again, now with the first flag true. Only
				// when Right and Bottom are both positive are the pasted blocks, repeat blocks,
				// nodes and labels shifted by one offset and snapped; connections are not moved
				// here.
				BoundsD pastedBounds = DiagramRenderer.GetGroupBounds(this, target.Index, true, false);
				if (pastedBounds.Right > 0.0 && pastedBounds.Bottom > 0.0)
				{
					// For example, targetBounds with Left 50, Top 40, Right 300 and Bottom 200,
					// and pastedBounds with Left 20 and Top 10, give offsetX 30 and offsetY 40 +
					// 200 - 10 + originY = 230 + originY. With usedOrigin, offsetX becomes 50 +
					// 300 - 20 = 330.
					double offsetX = targetBounds.Left - pastedBounds.Left;
					if (usedOrigin)
					{
						offsetX = targetBounds.Left + targetBounds.Right - pastedBounds.Left;
					}
					double offsetY = targetBounds.Top + targetBounds.Bottom - pastedBounds.Top + DiagramRenderer.originY;
					for (int k = startCounts[2]; k < this.RbdBlockCount(); k++)
					{
						ComponentRecord block = this.GetRbdBlock(k);
						if (block.Depth == target.Index)
						{
							block.StartRange.X = block.StartRange.X + offsetX;
							block.StartRange.Y = block.StartRange.Y + offsetY;
							block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
						}
					}
					for (int k = startCounts[3]; k < this.RbdRepeatBlockCount(); k++)
					{
						SeriesItem repeatBlock = this.GetRbdRepeatBlock(k);
						if (repeatBlock.SortOrder == target.Index)
						{
							repeatBlock.Options.X = repeatBlock.Options.X + offsetX;
							repeatBlock.Options.Y = repeatBlock.Options.Y + offsetY;
							repeatBlock.Options = DiagramRenderer.SnapPoint(repeatBlock.Options);
						}
					}
					for (int k = startCounts[4]; k < this.RbdNodeCount(); k++)
					{
						CurveItem node = this.GetRbdNode(k);
						if (node.ParentId == target.Index)
						{
							node.Options.X = node.Options.X + offsetX;
							node.Options.Y = node.Options.Y + offsetY;
							node.Options = DiagramRenderer.SnapPoint(node.Options);
						}
					}
					for (int k = startCounts[6]; k < this.RbdLabelCount(); k++)
					{
						TextAnnotation rbdLabel = this.GetRbdLabel(k);
						if (rbdLabel.Index == target.Index)
						{
							rbdLabel.Format.X = rbdLabel.Format.X + offsetX;
							rbdLabel.Format.Y = rbdLabel.Format.Y + offsetY;
							rbdLabel.Format = DiagramRenderer.SnapPoint(rbdLabel.Format);
						}
					}
				}
				// After the fallback to the origin, the view is centred on the selection.
				if (usedOrigin)
				{
					DiagramRenderer.CenterSelection(false);
				}
				// Selection flags are reset except for a paste within one model onto the root
				// block.
				if (this != sourceModel || target.Index != this.RootBlockIndex)
				{
					DiagramRenderer.ResetSelectionFlags();
				}
			}
			// New fault-tree labels attached to the target gate all go to one point: the Left of
			// gateBounds, 60 below Top + Bottom, snapped to the fault-tree grid.
			if (target.Kind == FaultTreeModel.ObjectType.GATE && startCounts[11] < this.FtLabelCount())
			{
				for (int j = startCounts[11]; j < this.FtLabelCount(); j++)
				{
					Annotation3 gateLabel = this.GetFtLabel(j);
					if (gateLabel.Index == target.Index)
					{
						gateLabel.Style.X = gateBounds.Left;
						gateLabel.Style.Y = gateBounds.Top + gateBounds.Bottom + 60.0;
						gateLabel.Style = DiagramRenderer.SnapToGridFaultTree(gateLabel.Style);
					}
				}
			}
			// In a paste within one model of an event tree label onto a branch, pasted labels that
			// share the copied label's parent are nudged by 0.1 and 0.25 and scaled to the grid,
			// so they do not sit exactly on the original.
			if (sourceModel == this && target.Kind == FaultTreeModel.ObjectType.ETBRANCH && firstItem.Kind == FaultTreeModel.ObjectType.ETLABEL && firstItem.Index != -1)
			{
				Annotation copiedLabel = sourceModel.GetEtLabel(firstItem.Index);
				for (int j = startCounts[22]; j < this.EtLabelCount(); j++)
				{
					Annotation etLabel = this.GetEtLabel(j);
					if (etLabel.parentIndex == copiedLabel.parentIndex)
					{
						etLabel.format.X = etLabel.format.X + 0.1;
						etLabel.format.Y = etLabel.format.Y + 0.25;
						etLabel.format = DiagramRenderer.ScaleToGrid(etLabel.format);
					}
				}
			}
			// RepairOrphanedFailureModes runs on every generic paste that gets this far.
			this.RepairOrphanedFailureModes();
			// PD block codes are imported through CodeRegistry only for blocks that came from
			// another model.
			if (sourceModel != this)
			{
				for (int j = startCounts[31]; j < this.PdBlockCount(); j++)
				{
					CodeRegistry.ImportPdBlockCodes(this, j);
				}
			}
			// Pasted PD blocks directly under the target are renumbered in every case, within one
			// model too.
			for (int j = startCounts[31]; j < this.PdBlockCount(); j++)
			{
				RbdBlock pdBlock = this.GetPdBlock(j);
				if (pdBlock.SourceIndex == target.Index)
				{
					CodeRegistry.RenumberPdBlock(this, j);
				}
			}
			// Tree depths are recomputed before the optional hierarchy renames below.
			TreeViewBuilder.AssignDepths(this);
			// With renameHierarchyCopyAndPaste set, pasted PD blocks directly under the target
			// have their hierarchy renamed through the parent form. PD tasks, allocation blocks
			// and SSA functions or failures follow below under the same rule.
			if (StartupSettings.Settings.renameHierarchyCopyAndPaste && firstItem.Kind == FaultTreeModel.ObjectType.PDBLOCK && startCounts[31] < this.PdBlockCount())
			{
				for (int j = startCounts[31]; j < this.PdBlockCount(); j++)
				{
					RbdBlock pdBlock = this.GetPdBlock(j);
					if (pdBlock.SourceIndex == target.Index)
					{
						ObjectSlot pdBlockSlot = new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, this, j, -1, -1);
						DiagramRenderer.ParentForm.RenamePdBlockHierarchy(pdBlockSlot, true);
					}
				}
			}
			if (StartupSettings.Settings.renameHierarchyCopyAndPaste && firstItem.Kind == FaultTreeModel.ObjectType.PDTASK && startCounts[33] < this.PdTaskCount())
			{
				for (int j = startCounts[33]; j < this.PdTaskCount(); j++)
				{
					PdTask task = this.GetPdTask(j);
					if (task.ParentIndex == target.Index)
					{
						ObjectSlot taskSlot = new ObjectSlot(FaultTreeModel.ObjectType.PDTASK, this, j, -1, -1);
						DiagramRenderer.ParentForm.RenamePdTaskHierarchy(taskSlot, true);
					}
				}
			}
			// For pasted FM blocks, the optional rename covers those directly under the target,
			// and the duplicate-mode merge below runs whether or not the setting is on.
			if (firstItem.Kind == FaultTreeModel.ObjectType.FMBLOCK && startCounts[35] < this.FmBlockCount())
			{
				if (StartupSettings.Settings.renameHierarchyCopyAndPaste)
				{
					bool modesRenamed = false;
					for (int j = startCounts[35]; j < this.FmBlockCount(); j++)
					{
						ModelData fmBlock = this.GetFmBlock(j);
						if (fmBlock.Index == target.Index)
						{
							ObjectSlot fmBlockSlot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this, j, -1, -1);
							DiagramRenderer.ParentForm.RenameFmBlockHierarchy(fmBlockSlot, true, false);
							if (!modesRenamed)
							{
								// Through modesRenamed, the pasted modes of the target block are
								// renamed once, however many pasted blocks match.
								for (int n = startCounts[36]; n < this.FmModeCount(); n++)
								{
									FmMode mode = this.GetFmMode(n);
									if (mode.ItemIndex == target.Index)
									{
										mode.Name = this.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, mode.ItemIndex);
									}
								}
								modesRenamed = true;
							}
						}
					}
				}
				// Collects every mode of the target FM block, old and new, in ascending index
				// order, and clears MatchIndex on each.
				List<int> modeIndices = new List<int>();
				for (int j = 0; j < this.FmModeCount(); j++)
				{
					FmMode mode = this.GetFmMode(j);
					if (mode.ItemIndex == target.Index)
					{
						modeIndices.Add(j);
						mode.MatchIndex = -1;
					}
				}
				// A pasted mode takes the first mode from before the paste in the same block whose
				// Label matches, ignoring case. The list is ascending and only earlier positions
				// are checked, so pasted modes never match each other. For example, an existing
				// "Leak" at index 4 and a pasted "leak" at index 20 give MatchIndex 4 on mode 20.
				for (int p = 0; p < modeIndices.Count; p++)
				{
					if (modeIndices[p] >= startCounts[36])
					{
						FmMode pastedMode = this.GetFmMode(modeIndices[p]);
						for (int q = 0; q < p; q++)
						{
							if (modeIndices[q] < startCounts[36])
							{
								FmMode existingMode = this.GetFmMode(modeIndices[q]);
								if (ValueConverter.CompareIgnoreCase(existingMode.Label, pastedMode.Label) == 0)
								{
									pastedMode.MatchIndex = modeIndices[q];
									break;
								}
							}
						}
					}
				}
				// Cause links of pasted modes that point at a matched mode of the target block are
				// redirected to its match. In the example, a link to 20 becomes 4.
				for (int j = startCounts[36]; j < this.FmModeCount(); j++)
				{
					FmMode mode = this.GetFmMode(j);
					for (int c = 0; c < mode.Alternatives.Count; c++)
					{
						FmMode causeMode = this.GetFmMode(mode.Alternatives[c].Index);
						if (causeMode.ItemIndex == target.Index && causeMode.MatchIndex != -1)
						{
							mode.Alternatives[c].Index = causeMode.MatchIndex;
						}
					}
				}
				// The pasted modes that found a match are collected and, when there are any,
				// passed to CompactObjectLists.
				SlotList duplicateModes = new SlotList();
				for (int p = 0; p < modeIndices.Count; p++)
				{
					if (modeIndices[p] >= startCounts[36])
					{
						FmMode pastedMode = this.GetFmMode(modeIndices[p]);
						if (pastedMode.MatchIndex != -1)
						{
							duplicateModes.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, this, modeIndices[p], -1, -1));
						}
					}
				}
				if (duplicateModes.GetCount() > 0)
				{
					this.CompactObjectLists(duplicateModes);
				}
			}
			// With the setting on, pasted FM modes directly under the target take a name from
			// BuildObjectName.
			if (StartupSettings.Settings.renameHierarchyCopyAndPaste && firstItem.Kind == FaultTreeModel.ObjectType.FMMODE && startCounts[36] < this.FmModeCount())
			{
				for (int j = startCounts[36]; j < this.FmModeCount(); j++)
				{
					FmMode mode = this.GetFmMode(j);
					if (mode.ItemIndex == target.Index)
					{
						// The prefixed name is what the mode carries while BuildObjectName is
						// called, and the result then replaces it.
						mode.Name = "$@*" + mode.Name;
						mode.Name = this.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, mode.ItemIndex);
					}
				}
			}
			// With the setting on, pasted allocation blocks directly under the target have their
			// hierarchy renamed through the parent form.
			if (StartupSettings.Settings.renameHierarchyCopyAndPaste && firstItem.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK && startCounts[42] < this.AllocationBlockCount())
			{
				for (int j = startCounts[42]; j < this.AllocationBlockCount(); j++)
				{
					EventParameters allocationBlock = this.GetAllocationBlock(j);
					if (allocationBlock.Index == target.Index)
					{
						ObjectSlot allocationSlot = new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, this, j, -1, -1);
						DiagramRenderer.ParentForm.RenameAllocationBlockHierarchy(allocationSlot, true);
					}
				}
			}
			// Only one of the SSA function and SSA failure renames can run, chosen by the first
			// entry's kind.
			if (StartupSettings.Settings.renameHierarchyCopyAndPaste && firstItem.Kind == FaultTreeModel.ObjectType.SSAFUNCTION && startCounts[52] < this.SsaFunctionCount())
			{
				for (int j = startCounts[52]; j < this.SsaFunctionCount(); j++)
				{
					ModelNodeData function = this.GetSsaFunction(j);
					if (function.ParentIndex == target.Index)
					{
						ObjectSlot functionSlot = new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, this, j, -1, -1);
						DiagramRenderer.ParentForm.RenameSsaFunctionHierarchy(functionSlot, true, false);
					}
				}
			}
			else if (StartupSettings.Settings.renameHierarchyCopyAndPaste && firstItem.Kind == FaultTreeModel.ObjectType.SSAFAILURE && startCounts[51] < this.SsaFailureCount())
			{
				for (int j = startCounts[51]; j < this.SsaFailureCount(); j++)
				{
					EventNode2 failure = this.GetSsaFailure(j);
					if (failure.Index == target.Index)
					{
						ObjectSlot failureSlot = new ObjectSlot(FaultTreeModel.ObjectType.SSAFAILURE, this, j, -1, -1);
						DiagramRenderer.ParentForm.RenameSsaFailureHierarchy(failureSlot);
					}
				}
			}
			// Effect links are resolved again after pasting SSA effects or effect types.
			if (firstItem.Kind == FaultTreeModel.ObjectType.SSAEFFECT || firstItem.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
			{
				AnalysisHelpers.ResolveLinks(this);
			}
			// After pasting FM blocks or modes, caches are cleared before SortContributorLists is
			// called with -1.
			if (firstItem.Kind == FaultTreeModel.ObjectType.FMBLOCK && startCounts[35] < this.FmBlockCount())
			{
				this.ClearCaches();
				FmeaFileTransfer.SortContributorLists(this, -1);
			}
			if (firstItem.Kind == FaultTreeModel.ObjectType.FMMODE && startCounts[36] < this.FmModeCount())
			{
				this.ClearCaches();
				FmeaFileTransfer.SortContributorLists(this, -1);
			}
			// Pasting allocation blocks ends with a call to ClearDirtyFlag.
			if (firstItem.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK && startCounts[42] < this.AllocationBlockCount())
			{
				this.ClearDirtyFlag();
			}
			// Only the generic copy path marks the result IsLocked.
			result.IsLocked = true;
			return result;
		}
	}
}
