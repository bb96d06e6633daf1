/*
 * Pastes the event-tree branches held on the clipboard into this model, together with the column
 * headers, gates, primary events, labels and, across models, the other objects they reference.
 * Items in the source are first marked as needed, reused or skipped, then the needed ones are
 * appended to this model under a temporary "$@*" name prefix, while their index into this model is
 * stored back on the source item. A second pass walks only the appended items, rewrites their
 * stored source indices into target indices and strips the prefix, making clashing names unique.
 * If the result holds circular gate logic, the appended items are removed and the undo batch is
 * reverted; otherwise the model is repaired, re-ranked and laid out again.
 */
using System;
using System.Windows.Forms;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Returns default flags on every early exit, on a cancelled dialog and on an abandoned paste,
	/// and returns IsLocked set on success. Source fields such as Count, Order, Offset, Weight and
	/// sortIndex are overwritten as scratch slots holding target indices, so the clipboard model is
	/// altered by each call.
	/// </summary>
	public StateFlags PasteBranch(ObjectSlot targetSlot)
	{
		StateFlags result = new StateFlags();
		bool listsCompacted = false;
		// A paste goes ahead only when the target and the first clipboard entry are both
		// event-tree branches and the clipboard names a source model and holds at least one entry.
		if (targetSlot.Kind != FaultTreeModel.ObjectType.ETBRANCH)
		{
			return result;
		}
		if (StartupManager.clipboard.GetFirstTarget() == null)
		{
			return result;
		}
		if (StartupManager.clipboard.GetCount() == 0)
		{
			return result;
		}
		ObjectSlot firstSlot = StartupManager.clipboard.GetAt(0);
		if (firstSlot.Kind != FaultTreeModel.ObjectType.ETBRANCH)
		{
			return result;
		}
		FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
		FaultTreeModel targetModel = targetSlot.Target;
		// These generators are built from this model's names. The early passes use them to find
		// same-name items in the target, and the renaming passes use them to make new names
		// unique.
		NameGenerator gateNames = new NameGenerator(this, FaultTreeModel.ObjectType.GATE);
		NameGenerator eventNames = new NameGenerator(this, FaultTreeModel.ObjectType.PRIMARYEVENT);
		NameGenerator branchNames = new NameGenerator(this, FaultTreeModel.ObjectType.ETBRANCH);
		// The batch records the state before anything is removed or added, so Revert can undo the
		// replaced branches and the additions if circular logic is found.
		UndoBatch undoBatch = new UndoBatch(this);
		if (source != targetModel)
		{
			if (this.AutoCreateTargets)
			{
				// Each root Element branch of the source whose name matches a root branch already
				// here causes that existing branch to be removed before the paste. Its position is
				// recorded by the undo batch that was created above.
				SlotList orphanSlots = new SlotList();
				for (int i = 0; i < source.EtBranchCount(); i++)
				{
					EventNode sourceBranch = source.GetEtBranch(i);
					if (sourceBranch.ParentIndex == -1 && sourceBranch.ItemKind == FaultTreeModel.ItemKind.Element)
					{
						int existingIndex = branchNames.GetNameIndex(sourceBranch.Name);
						if (existingIndex != -1)
						{
							EventNode existingBranch = this.GetEtBranch(existingIndex);
							if (existingBranch.ParentIndex == -1)
							{
								orphanSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, this, existingIndex, -1, -1));
							}
						}
					}
				}
				if (orphanSlots.GetCount() > 0)
				{
					// Compaction shifts branch indices, so the branch name generator is rebuilt;
					// without that, name lookups would return stale indices. IsDirty in the result
					// reports that this happened.
					this.CompactObjectLists(orphanSlots);
					branchNames = new NameGenerator(this, FaultTreeModel.ObjectType.ETBRANCH);
					listsCompacted = true;
				}
			}
			// In a cross-model paste, IsExpanded on a source gate and IsVisible on a source event
			// mean "reuse the same-name item already in the target instead of copying it". Both
			// flags are cleared here and set again only by the checks below.
			for (int i = 0; i < source.GateCount(); i++)
			{
				LogicGate gate = source.GetGate(i);
				gate.IsExpanded = false;
			}
			for (int i = 0; i < source.PrimaryEventCount(); i++)
			{
				EventData primaryEvent = source.GetPrimaryEvent(i);
				primaryEvent.IsVisible = false;
			}
			// A source gate is reused when a gate of the same name exists in the target and that
			// gate is not a transfer gate. A same-name transfer gate is left unreused so that the
			// copy can later be written into it.
			if (!this.AllowGates)
			{
				for (int i = 0; i < source.GateCount(); i++)
				{
					LogicGate gate = source.GetGate(i);
					int existingIndex = gateNames.GetNameIndex(gate.Name);
					if (existingIndex != -1)
					{
						LogicGate existingGate = targetModel.GetGate(existingIndex);
						if (existingGate.Logic != LogicGate.LogicType.Transfer)
						{
							gate.IsExpanded = true;
						}
					}
				}
			}
			// A source event is reused whenever an event of the same name already exists in the
			// target.
			if (!this.AllowPrimaryEvents)
			{
				for (int i = 0; i < source.PrimaryEventCount(); i++)
				{
					EventData primaryEvent = source.GetPrimaryEvent(i);
					int existingIndex = eventNames.GetNameIndex(primaryEvent.Name);
					if (existingIndex != -1)
					{
						primaryEvent.IsVisible = true;
					}
				}
			}
		}
		else if (PasteSpecialForm.CanPasteSpecial(source))
		{
			// Within one model a paste-special dialog may be shown. Cancelling it returns before
			// anything has been changed, so there is nothing to revert.
			PasteSpecialForm pasteSpecialForm = new PasteSpecialForm(source);
			if (pasteSpecialForm.ShowDialog() != DialogResult.OK)
			{
				return result;
			}
		}
		// Each clipboard entry must be linkable to the target. When hasPendingStartup is set, the
		// target must also not lie below the entry. Either failure reverts the undo batch, which
		// undoes any branch compaction done above.
		for (int n = 0; n < StartupManager.clipboard.GetCount(); n++)
		{
			if (!this.CanLinkTo(StartupManager.clipboard.GetAt(n), targetSlot))
			{
				undoBatch.Revert();
				MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
				return result;
			}
			if (StartupManager.hasPendingStartup && !this.IsNotAncestorOf(StartupManager.clipboard.GetAt(n), targetSlot))
			{
				undoBatch.Revert();
				MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
				return result;
			}
		}
		// Every source item's int value is set to -1 first, so any item that the cross-model pass
		// later skips maps to "none".
		for (int kindIndex = 0; kindIndex < FaultTreeModel.GetObjectKindCount(); kindIndex++)
		{
			FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)kindIndex;
			for (int itemIndex = 0; itemIndex < source.CountItems(objectType); itemIndex++)
			{
				source.SetIntValue(objectType, itemIndex, -1);
			}
		}
		// These counts mark where the appended items will start in each list. Every later
		// remapping, renaming and rollback loop starts at one of these counts, so it touches only
		// the pasted items.
		int[] initialCounts = new int[FaultTreeModel.GetObjectKindCount()];
		for (int kindIndex = 0; kindIndex < FaultTreeModel.GetObjectKindCount(); kindIndex++)
		{
			FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)kindIndex;
			initialCounts[kindIndex] = this.CountItems(objectType);
		}
		// Value now serves as a mark: 0 means not needed, 1 means copy, and 2 means reuse the
		// existing gate while still following its inputs. Everything starts at 0.
		for (int i = 0; i < source.GateCount(); i++)
		{
			LogicGate gate = source.GetGate(i);
			gate.Value = 0.0;
		}
		for (int i = 0; i < source.PrimaryEventCount(); i++)
		{
			EventData primaryEvent = source.GetPrimaryEvent(i);
			primaryEvent.Value = 0.0;
		}
		// Gates and events named directly by column-header items are seeded for copying, unless
		// they are being reused.
		for (int i = 0; i < source.EtColumnHeaderCount(); i++)
		{
			EventSequence header = source.GetEtColumnHeader(i);
			if (header.Kind != FaultTreeModel.ItemKind.Empty)
			{
				for (int j = 0; j < header.GetItemCount(); j++)
				{
					SequenceItem item = header.GetItem(j);
					if (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
					{
						EventData primaryEvent = source.GetPrimaryEvent(item.EventIndex);
						if (!primaryEvent.IsVisible)
						{
							primaryEvent.Value = 1.0;
						}
					}
					else if (item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex != -1)
					{
						LogicGate gate = source.GetGate(item.GateIndex);
						if (!gate.IsExpanded)
						{
							gate.Value = 1.0;
						}
					}
				}
			}
		}
		// Branches seed the event on the right side of a partial event failure and the gate on the
		// left side of a partial gate failure in the same way.
		for (int i = 0; i < source.EtBranchCount(); i++)
		{
			EventNode branch = source.GetEtBranch(i);
			if (branch.ItemKind != FaultTreeModel.ItemKind.Empty)
			{
				if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex != -1)
				{
					EventData primaryEvent = source.GetPrimaryEvent(branch.RightIndex);
					if (!primaryEvent.IsVisible)
					{
						primaryEvent.Value = 1.0;
					}
				}
				else if (branch.Kind == EventNode.EventKind.PartialGateFailure && branch.LeftIndex != -1)
				{
					LogicGate gate = source.GetGate(branch.LeftIndex);
					if (!gate.IsExpanded)
					{
						gate.Value = 1.0;
					}
				}
			}
		}
		// This propagates the marks down the gate inputs until a full pass changes nothing. For
		// example, if gate A is 1 and its input gate B is 0 and not reused, B becomes 1 and
		// another pass runs to visit B's inputs. It ends because marks only ever move up from 0.
		bool changed;
		do
		{
			changed = false;
			for (int i = 0; i < source.GateCount(); i++)
			{
				LogicGate gate = source.GetGate(i);
				if (gate.Value == 1.0 || gate.Value == 2.0)
				{
					for (int j = 0; j < gate.GetEntryCount(); j++)
					{
						GateNode input = gate.GetEntry(j);
						if (input.Kind == LogicGate.EntryKind.Gate)
						{
							LogicGate childGate = source.GetGate(input.Index);
							if (childGate.Value == 0.0 && !childGate.IsExpanded)
							{
								childGate.Value = 1.0;
								changed = true;
							}
							else if (childGate.Value == 0.0 && childGate.IsExpanded)
							{
								childGate.Value = 2.0;
								changed = true;
							}
						}
						else if (input.Kind == LogicGate.EntryKind.PrimaryEvent)
						{
							EventData primaryEvent = source.GetPrimaryEvent(input.Index);
							// Events have no inputs, so marking one never requires another pass
							// and does not set changed.
							if (primaryEvent.Value == 0.0 && !primaryEvent.IsVisible)
							{
								primaryEvent.Value = 1.0;
							}
						}
					}
				}
			}
		}
		while (changed);
		// Each non-empty header is appended as a copy, and its new index is kept in the source
		// header's Order. The "$@*" prefix marks the copy as not yet renamed, and the renaming
		// loop below strips exactly three characters.
		NameGenerator columnNames = new NameGenerator(this, FaultTreeModel.ObjectType.ETCOLUMNHEADER);
		for (int i = 0; i < source.EtColumnHeaderCount(); i++)
		{
			EventSequence header = source.GetEtColumnHeader(i);
			if (header.Kind != FaultTreeModel.ItemKind.Empty)
			{
				header.Order = this.AddEtColumnHeader("");
				EventSequence copy = this.GetEtColumnHeader(header.Order);
				copy.CopyFrom(header);
				copy.Name = "$@*" + header.Name;
			}
		}
		// Each non-empty branch's new index is kept in the source branch's Count, which the
		// remapping loops read back to translate branch references.
		for (int i = 0; i < source.EtBranchCount(); i++)
		{
			EventNode branch = source.GetEtBranch(i);
			if (branch.ItemKind != FaultTreeModel.ItemKind.Empty)
			{
				branch.Count = this.AddEtBranch("");
				EventNode copy = this.GetEtBranch(branch.Count);
				copy.CopyFrom(branch);
				copy.Name = "$@*" + branch.Name;
			}
		}
		// Event-tree labels are copied only within one model or when AllowRelinkAll is set;
		// otherwise no label is appended and the label loop below has nothing to visit. Labels
		// that are not Elements map to -1.
		if (source == this || this.AllowRelinkAll)
		{
			for (int i = 0; i < source.EtLabelCount(); i++)
			{
				Annotation label = source.GetEtLabel(i);
				if (label.itemKind == FaultTreeModel.ItemKind.Element)
				{
					label.sortIndex = this.AddEtLabel("");
					Annotation copy = this.GetEtLabel(label.sortIndex);
					copy.CopyFrom(label);
					copy.name = "$@*" + label.name;
				}
				else
				{
					label.sortIndex = -1;
				}
			}
		}
		// The flags mark which gates of this model received copied content, both appended gates
		// and replaced transfer gates. Only those gates have their inputs remapped later, and only
		// in a cross-model paste are their entries cleared.
		bool[] gateCopied = new bool[targetModel.GateCount() + source.GateCount()];
		for (int i = 0; i < targetModel.GateCount(); i++)
		{
			LogicGate gate = targetModel.GetGate(i);
			gateCopied[i] = false;
		}
		for (int i = 0; i < source.GateCount(); i++)
		{
			LogicGate gate = source.GetGate(i);
			if (gate.Value == 1.0)
			{
				// In a cross-model paste, a non-transfer gate whose name matches a transfer gate
				// in the target overwrites that transfer gate in place. The existing index becomes
				// the gate's Offset, and the gate keeps its target name because it lies below the
				// recorded gate count.
				if (targetModel != source && gate.Logic != LogicGate.LogicType.Transfer)
				{
					int existingIndex = gateNames.GetNameIndex(gate.Name);
					if (existingIndex != -1)
					{
						LogicGate existingGate = targetModel.GetGate(existingIndex);
						if (existingGate.Logic == LogicGate.LogicType.Transfer)
						{
							existingGate.CopyFrom(gate);
							gateCopied[existingIndex] = true;
							gate.Offset = existingIndex;
							continue;
						}
					}
				}
				// Otherwise the gate is appended, and its new index is kept in Offset.
				gate.Offset = this.AddGate("");
				LogicGate copy = this.GetGate(gate.Offset);
				copy.CopyFrom(gate);
				gateCopied[gate.Offset] = true;
				copy.Name = "$@*" + gate.Name;
			}
			else if (targetModel == source && gate.ItemKind == FaultTreeModel.ItemKind.Element && gate.IsExpanded)
			{
				// A gate that is not copied maps to itself within one model, to its same-name
				// target gate across models when reused, and to -1 otherwise.
				gate.Offset = i;
			}
			else if (targetModel != source && gate.ItemKind == FaultTreeModel.ItemKind.Element && gate.IsExpanded)
			{
				gate.Offset = gateNames.GetNameIndex(gate.Name);
			}
			else
			{
				gate.Offset = -1;
			}
		}
		// Events follow the same scheme as gates, with the target index kept in Weight. Events
		// have no transfer replacement.
		for (int i = 0; i < source.PrimaryEventCount(); i++)
		{
			EventData primaryEvent = source.GetPrimaryEvent(i);
			if (primaryEvent.Value == 1.0)
			{
				primaryEvent.Weight = this.AddPrimaryEvent("");
				EventData copy = this.GetPrimaryEvent(primaryEvent.Weight);
				copy.CopyFrom(primaryEvent);
				copy.Name = "$@*" + primaryEvent.Name;
			}
			else if (targetModel == source && primaryEvent.ItemKind == FaultTreeModel.ItemKind.Element && primaryEvent.IsVisible)
			{
				primaryEvent.Weight = i;
			}
			else if (targetModel != source && primaryEvent.ItemKind == FaultTreeModel.ItemKind.Element && primaryEvent.IsVisible)
			{
				primaryEvent.Weight = eventNames.GetNameIndex(primaryEvent.Name);
			}
			else
			{
				primaryEvent.Weight = -1;
			}
		}
		// Fault-tree labels follow the same copy rule as event-tree labels, with the new index
		// kept in Layer.
		if (source == this || this.AllowRelinkAll)
		{
			for (int i = 0; i < source.FtLabelCount(); i++)
			{
				Annotation3 note = source.GetFtLabel(i);
				if (note.ItemType == FaultTreeModel.ItemKind.Element)
				{
					note.Layer = this.AddFtLabel("");
					Annotation3 copy = this.GetFtLabel(note.Layer);
					copy.CopyFrom(note);
					copy.Name = "$@*" + note.Name;
				}
				else
				{
					note.Layer = -1;
				}
			}
		}
		// For each pasted header, the branch index is translated through the source branch's
		// Count, event items through Weight and gate items through Offset. Items that were neither
		// copied nor reused therefore become -1.
		for (int i = initialCounts[20]; i < this.EtColumnHeaderCount(); i++)
		{
			EventSequence header = this.GetEtColumnHeader(i);
			if (header.Index != -1)
			{
				EventNode sourceBranch = source.GetEtBranch(header.Index);
				header.Index = sourceBranch.Count;
			}
			for (int j = 0; j < header.GetItemCount(); j++)
			{
				SequenceItem item = header.GetItem(j);
				if (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
				{
					EventData sourceEvent = source.GetPrimaryEvent(item.EventIndex);
					item.EventIndex = sourceEvent.Weight;
				}
				else if (item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex != -1)
				{
					LogicGate sourceGate = source.GetGate(item.GateIndex);
					item.GateIndex = sourceGate.Offset;
				}
			}
			// Removes the "$@*" marker. For example, "$@*H1" becomes "H1", or a generated unique
			// name if "H1" is already taken. Registering each result stops two pasted items from
			// receiving the same name.
			string baseName = header.Name.Substring(3);
			if (columnNames.GetNameIndex(baseName) != -1)
			{
				header.Name = columnNames.GenerateName(baseName);
			}
			else
			{
				header.Name = baseName;
			}
			columnNames.Register(header.Name, i);
		}
		columnNames.Reset();
		// Group, parent and top references of each pasted branch are translated through source
		// branch Count, the right reference through event Weight and the left reference through
		// gate Offset, and then the branch is renamed as the headers were.
		for (int i = initialCounts[21]; i < this.EtBranchCount(); i++)
		{
			EventNode branch = this.GetEtBranch(i);
			if (branch.GroupIndex != -1)
			{
				EventNode sourceBranch = source.GetEtBranch(branch.GroupIndex);
				branch.GroupIndex = sourceBranch.Count;
			}
			if (branch.ParentIndex != -1)
			{
				EventNode sourceBranch = source.GetEtBranch(branch.ParentIndex);
				branch.ParentIndex = sourceBranch.Count;
			}
			if (branch.TopIndex != -1)
			{
				EventNode sourceBranch = source.GetEtBranch(branch.TopIndex);
				branch.TopIndex = sourceBranch.Count;
			}
			if (branch.RightIndex != -1)
			{
				EventData sourceEvent = source.GetPrimaryEvent(branch.RightIndex);
				branch.RightIndex = sourceEvent.Weight;
			}
			if (branch.LeftIndex != -1)
			{
				LogicGate sourceGate = source.GetGate(branch.LeftIndex);
				branch.LeftIndex = sourceGate.Offset;
			}
			string baseName = branch.Name.Substring(3);
			if (branchNames.GetNameIndex(baseName) != -1)
			{
				branch.Name = branchNames.GenerateName(baseName);
			}
			else
			{
				branch.Name = baseName;
			}
			branchNames.Register(branch.Name, i);
		}
		branchNames.Reset();
		NameGenerator labelNames = new NameGenerator(this, FaultTreeModel.ObjectType.ETLABEL);
		// A pasted label's parent branch is translated through the source branch's Count.
		for (int i = initialCounts[22]; i < this.EtLabelCount(); i++)
		{
			Annotation label = this.GetEtLabel(i);
			if (label.parentIndex != -1)
			{
				EventNode sourceBranch = source.GetEtBranch(label.parentIndex);
				label.parentIndex = sourceBranch.Count;
			}
			string baseName = label.name.Substring(3);
			if (labelNames.GetNameIndex(baseName) != -1)
			{
				label.name = labelNames.GenerateName(baseName);
			}
			else
			{
				label.name = baseName;
			}
			labelNames.Register(label.name, i);
		}
		labelNames.Reset();
		// Inputs of every gate that received copied content are translated through source Offset
		// and Weight. Those indices still refer to the source because CopyFrom brought them over
		// unchanged.
		for (int i = 0; i < this.GateCount(); i++)
		{
			LogicGate gate = this.GetGate(i);
			if (gateCopied[i])
			{
				for (int j = 0; j < gate.GetEntryCount(); j++)
				{
					GateNode input = gate.GetEntry(j);
					if (input.Kind == LogicGate.EntryKind.Gate)
					{
						LogicGate sourceGate = source.GetGate(input.Index);
						input.Index = sourceGate.Offset;
					}
					else if (input.Kind == LogicGate.EntryKind.PrimaryEvent)
					{
						EventData sourceEvent = source.GetPrimaryEvent(input.Index);
						input.Index = sourceEvent.Weight;
					}
				}
				// Only appended gates are renamed; a replaced transfer gate lies below the
				// recorded count and keeps its existing name.
				if (i >= initialCounts[9])
				{
					string baseName = gate.Name.Substring(3);
					if (gateNames.GetNameIndex(baseName) != -1)
					{
						gate.Name = gateNames.GenerateName(baseName);
					}
					else
					{
						gate.Name = baseName;
					}
					gateNames.Register(gate.Name, i);
				}
			}
		}
		gateNames.Reset();
		// Pasted events only need renaming here. Their references to other object kinds are
		// translated in the cross-model pass further down.
		for (int i = initialCounts[10]; i < this.PrimaryEventCount(); i++)
		{
			EventData primaryEvent = this.GetPrimaryEvent(i);
			string baseName = primaryEvent.Name.Substring(3);
			if (eventNames.GetNameIndex(baseName) != -1)
			{
				primaryEvent.Name = eventNames.GenerateName(baseName);
			}
			else
			{
				primaryEvent.Name = baseName;
			}
			eventNames.Register(primaryEvent.Name, i);
		}
		eventNames.Reset();
		NameGenerator noteNames = new NameGenerator(this, FaultTreeModel.ObjectType.FTLABEL);
		for (int i = initialCounts[11]; i < this.FtLabelCount(); i++)
		{
			Annotation3 note = this.GetFtLabel(i);
			// A label attached to a gate that was not carried over is reattached to the index of
			// the target slot.
			if (note.Index != -1)
			{
				LogicGate sourceGate = source.GetGate(note.Index);
				if (sourceGate.Offset != -1)
				{
					note.Index = sourceGate.Offset;
				}
				else
				{
					note.Index = targetSlot.Index;
				}
			}
			string baseName = note.Name.Substring(3);
			if (noteNames.GetNameIndex(baseName) != -1)
			{
				note.Name = noteNames.GenerateName(baseName);
			}
			else
			{
				note.Name = baseName;
			}
			noteNames.Register(note.Name, i);
		}
		noteNames.Reset();
		if (firstSlot.Kind == FaultTreeModel.ObjectType.GATE && targetSlot.Index != -1)
		{
			LogicGate copiedGate = firstSlot.Target.GetGate(firstSlot.Index);
			LogicGate parentGate = targetSlot.Target.GetGate(targetSlot.Index);
			parentGate.AddEntry(LogicGate.EntryKind.Gate, copiedGate.Offset);
			DiagramRenderer.NormalizeGateType(parentGate);
		}
		else if (firstSlot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			EventData copiedEvent = firstSlot.Target.GetPrimaryEvent(firstSlot.Index);
			LogicGate parentGate = targetSlot.Target.GetGate(targetSlot.Index);
			parentGate.AddEntry(LogicGate.EntryKind.PrimaryEvent, copiedEvent.Weight);
			DiagramRenderer.NormalizeGateType(parentGate);
		}
		// The cycle check runs on the model that owns the target slot, after all links have been
		// rewritten.
		SlotList circularSlots = DiagramRenderer.FindCyclicGates(targetSlot.Target);
		if (circularSlots.GetCount() > 0)
		{
			// Every appended item of each pasted list is collected and removed before the undo
			// batch is reverted, so no pasted item remains in the lists.
			SlotList pastedSlots = new SlotList();
			for (int i = initialCounts[20]; i < this.EtColumnHeaderCount(); i++)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETCOLUMNHEADER, this, i, -1, -1);
				pastedSlots.Add(slot);
			}
			for (int i = initialCounts[21]; i < this.EtBranchCount(); i++)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, this, i, -1, -1);
				pastedSlots.Add(slot);
			}
			for (int i = initialCounts[9]; i < this.GateCount(); i++)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, this, i, -1, -1);
				pastedSlots.Add(slot);
			}
			for (int i = initialCounts[10]; i < this.PrimaryEventCount(); i++)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, this, i, -1, -1);
				pastedSlots.Add(slot);
			}
			for (int i = initialCounts[11]; i < this.FtLabelCount(); i++)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FTLABEL, this, i, -1, -1);
				pastedSlots.Add(slot);
			}
			for (int i = initialCounts[22]; i < this.EtLabelCount(); i++)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETLABEL, this, i, -1, -1);
				pastedSlots.Add(slot);
			}
			this.CompactObjectLists(pastedSlots);
			undoBatch.Revert();
			MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - circular logic detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return result;
		}
		// In a cross-model paste, ClearInputs is called on every entry of each gate that received
		// copied content.
		if (source != this)
		{
			for (int i = 0; i < this.GateCount(); i++)
			{
				LogicGate gate = this.GetGate(i);
				if (gateCopied[i])
				{
					for (int j = 0; j < gate.GetEntryCount(); j++)
					{
						gate.GetEntry(j).ClearInputs();
					}
				}
			}
		}
		// The remaining object kinds are resolved by name. A source item in Group state is copied
		// when no target item has its name, or when a same-name item exists but HasTypeOverride or
		// IsPendingFailure holds. In the second case the copy gets a formatted new name; otherwise
		// the existing target item is reused.
		if (source != this)
		{
			for (int kindIndex = 0; kindIndex < FaultTreeModel.GetObjectKindCount(); kindIndex++)
			{
				FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)kindIndex;
				if (objectType != FaultTreeModel.ObjectType.GATE && objectType != FaultTreeModel.ObjectType.PRIMARYEVENT && objectType != FaultTreeModel.ObjectType.FTLABEL && objectType != FaultTreeModel.ObjectType.ETCOLUMNHEADER && objectType != FaultTreeModel.ObjectType.ETBRANCH && objectType != FaultTreeModel.ObjectType.ETLABEL)
				{
					NameGenerator typeNames = new NameGenerator(this, objectType);
					for (int itemIndex = 0; itemIndex < source.CountItems(objectType); itemIndex++)
					{
						if (source.GetItemState(objectType, itemIndex) == FaultTreeModel.ItemKind.Group)
						{
							string text = source.GetLabel(objectType, itemIndex);
							int newIndex = typeNames.GetNameIndex(text);
							bool rename = false;
							if (newIndex != -1)
							{
								if (this.HasTypeOverride(objectType) || this.IsPendingFailure(objectType, newIndex))
								{
									rename = true;
								}
							}
							if (newIndex == -1 || rename)
							{
								newIndex = this.ResolveId(objectType, text);
								this.CopyObject(objectType, newIndex, source, itemIndex);
								if (rename)
								{
									string newName = this.FormatObjectName(objectType, text);
									this.SetLabel(objectType, newIndex, newName);
									typeNames.Register(newName, newIndex);
								}
								else
								{
									typeNames.Register(text, newIndex);
								}
								this.CopyObjectReference(source, objectType, itemIndex, newIndex);
							}
							// The target index, whether new or reused, is stored on the source
							// item. Non-group items get -1, which drops any reference to them.
							source.SetIntValue(objectType, itemIndex, newIndex);
						}
						else
						{
							source.SetIntValue(objectType, itemIndex, -1);
						}
					}
					typeNames.Reset();
				}
			}
			// Covers every pasted item of each kind, including those appended by the by-name pass
			// above. Each reference still holding a source index is read through the source item
			// at that index, whose field now holds the target index.
			for (int kindIndex = 0; kindIndex < FaultTreeModel.GetObjectKindCount(); kindIndex++)
			{
				FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)kindIndex;
				for (int itemIndex = initialCounts[kindIndex]; itemIndex < this.CountItems(objectType); itemIndex++)
				{
					// Unit conversion is applied to each pasted item before its references are
					// rewritten.
					FaultTreeModel.ApplyUnitConversion(source, objectType, this, objectType, itemIndex);
					if (objectType == FaultTreeModel.ObjectType.CCFMODEL)
					{
						ComponentSpec ccfModel = this.GetCcfModel(itemIndex);
						if (ccfModel.Index != -1)
						{
							ProjectItem sourceGroup = source.GetCcfModelGroup(ccfModel.Index);
							ccfModel.Index = sourceGroup.Version;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP)
					{
						ProjectItem ccfGroup = this.GetCcfModelGroup(itemIndex);
						if (ccfGroup.Position != -1)
						{
							ProjectItem sourceGroup = source.GetCcfModelGroup(ccfGroup.Position);
							ccfGroup.Position = sourceGroup.Version;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
					{
						RuleGroup failureModel = this.GetFailureModel(itemIndex);
						if (failureModel.Index != -1)
						{
							TreeEntry sourceGroup = source.GetGenericDataGroup(failureModel.Index);
							failureModel.Index = sourceGroup.ImageIndex;
						}
						if (failureModel.SourceIndex != -1)
						{
							WeibullAnalysis sourceSet = source.GetWeibullSet(failureModel.SourceIndex);
							failureModel.SourceIndex = sourceSet.Sequence;
						}
						// Entries are walked from the end, so removing an entry whose reference
						// maps to -1 does not shift entries that have not yet been visited.
						for (int j = failureModel.EntryCount() - 1; j >= 0; j--)
						{
							RuleReference reference = failureModel.GetEntry(j);
							ReliabilityParameter sourceParameter = source.GetGenericParameter(reference.Index);
							reference.Index = sourceParameter.Decimals;
							if (reference.Index == -1)
							{
								failureModel.RemoveEntryAt(j);
							}
						}
						if (!failureModel.Bounds.IsFound)
						{
							failureModel.Bounds.Reset();
						}
						// Bounds are reset unless marked to be kept, and the mark is cleared so it
						// holds for this paste only.
						failureModel.Bounds.IsFound = false;
					}
					else if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
					{
						ReliabilityParameter parameter = this.GetGenericParameter(itemIndex);
						if (parameter.Index != -1)
						{
							TreeEntry sourceGroup = source.GetGenericDataGroup(parameter.Index);
							parameter.Index = sourceGroup.ImageIndex;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP)
					{
						TreeEntry dataGroup = this.GetGenericDataGroup(itemIndex);
						if (dataGroup.Index != -1)
						{
							TreeEntry sourceGroup = source.GetGenericDataGroup(dataGroup.Index);
							dataGroup.Index = sourceGroup.ImageIndex;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
					{
						MarkovModel markovModel = this.GetMarkovModel(itemIndex);
						if (markovModel.GroupIndex != -1)
						{
							TreeItemData2 sourceGroup = source.GetMarkovModelGroup(markovModel.GroupIndex);
							markovModel.GroupIndex = sourceGroup.Rank;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
					{
						TreeItemData2 markovGroup = this.GetMarkovModelGroup(itemIndex);
						if (markovGroup.Position != -1)
						{
							TreeItemData2 sourceGroup = source.GetMarkovModelGroup(markovGroup.Position);
							markovGroup.Position = sourceGroup.Rank;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
					{
						EventData primaryEvent = this.GetPrimaryEvent(itemIndex);
						if (primaryEvent.ParentIndex != -1)
						{
							RuleGroup sourceModel = source.GetFailureModel(primaryEvent.ParentIndex);
							primaryEvent.ParentIndex = sourceModel.Priority;
						}
						if (primaryEvent.TreeIndex != -1)
						{
							MarkovModel sourceMarkov = source.GetMarkovModel(primaryEvent.TreeIndex);
							primaryEvent.TreeIndex = sourceMarkov.MappedIndex;
						}
						if (primaryEvent.Position != -1)
						{
							ComponentSpec sourceCcf = source.GetCcfModel(primaryEvent.Position);
							primaryEvent.Position = sourceCcf.SortOrder;
						}
						// Event group links are translated and pruned in the same backward way.
						for (int j = primaryEvent.ChildCount() - 1; j >= 0; j--)
						{
							EventLink link = primaryEvent.GetChild(j);
							TreeItem2 sourceGroup = source.GetPrimaryEventGroup(link.Index);
							link.Index = sourceGroup.ImageIndex;
							if (link.Index == -1)
							{
								primaryEvent.RemoveChildAt(j);
							}
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
					{
						TreeItem2 eventGroup = this.GetPrimaryEventGroup(itemIndex);
						if (eventGroup.Index != -1)
						{
							TreeItem2 sourceGroup = source.GetPrimaryEventGroup(eventGroup.Index);
							eventGroup.Index = sourceGroup.ImageIndex;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.WEIBULLSET)
					{
						WeibullAnalysis weibullSet = this.GetWeibullSet(itemIndex);
						if (weibullSet.SelectedIndex != -1)
						{
							TreeEntry2 sourceType = source.GetWeibullSetType(weibullSet.SelectedIndex);
							weibullSet.SelectedIndex = sourceType.level;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
					{
						TreeEntry2 weibullType = this.GetWeibullSetType(itemIndex);
						if (weibullType.index != -1)
						{
							TreeEntry2 sourceType = source.GetWeibullSetType(weibullType.index);
							weibullType.index = sourceType.level;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP)
					{
						ImageItem bitmap = this.GetLibraryBitmap(itemIndex);
						if (bitmap.Index != -1)
						{
							TreeItem sourceType = source.GetLibraryBitmapType(bitmap.Index);
							bitmap.Index = sourceType.Order;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
					{
						TreeItem bitmapType = this.GetLibraryBitmapType(itemIndex);
						if (bitmapType.Depth != -1)
						{
							TreeItem sourceType = source.GetLibraryBitmapType(bitmapType.Depth);
							bitmapType.Depth = sourceType.Order;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.FTLABEL)
					{
						Annotation3 note = this.GetFtLabel(itemIndex);
						if (note.ZOrder != -1)
						{
							ImageItem sourceBitmap = source.GetLibraryBitmap(note.ZOrder);
							note.ZOrder = sourceBitmap.Sequence;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.ETLABEL)
					{
						Annotation label = this.GetEtLabel(itemIndex);
						if (label.groupIndex != -1)
						{
							ImageItem sourceBitmap = source.GetLibraryBitmap(label.groupIndex);
							label.groupIndex = sourceBitmap.Sequence;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.ETBRANCH)
					{
						EventNode branch = this.GetEtBranch(itemIndex);
						// Only the first DefaultPrecision state values are translated through the
						// source consequence's Count; -1 entries stay empty.
						for (int j = 0; j < StartupManager.DefaultPrecision; j++)
						{
							if (branch.StateValues[j] != -1)
							{
								ItemSettings consequence = source.GetConsequence(branch.StateValues[j]);
								branch.StateValues[j] = consequence.Count;
							}
						}
					}
				}
			}
		}
		// Runs only on success: failure modes are repaired, group ranks assigned and the diagram
		// laid out again while keeping the current view.
		this.RepairOrphanedFailureModes();
		AnalysisState.AssignGroupRanks(this);
		DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
		result.IsLocked = true;
		result.IsDirty = listsCompacted;
		return result;
	}

	/// <summary>
	/// Returns true when the given kind has its matching Allow setting enabled on this model, and
	/// false for kinds with no setting, such as branches, column headers and labels. PasteBranch
	/// uses this to copy a same-name item under a new name instead of reusing the existing one.
	/// </summary>
	public bool HasTypeOverride(FaultTreeModel.ObjectType objectType)
	{
		if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP && this.AllowLibraryBitmaps)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE && this.AllowLibraryBitmapTypes)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.CCFMODEL && this.AllowCcfModels)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP && this.AllowCcfModelGroups)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.CONSEQUENCE && this.AllowConsequences)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.GATE && this.AllowGates)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL && this.AllowFailureModels)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER && this.AllowFailureModels)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP && this.AllowGenericDataGroups)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL && this.AllowMarkovModels)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP && this.AllowMarkovModelGroups)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT && this.AllowPrimaryEvents)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP && this.AllowPrimaryEventGroups)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.WEIBULLSET && this.AllowWeibullSets)
		{
			return true;
		}
		if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE && this.AllowWeibullSetTypes)
		{
			return true;
		}
		return false;
	}
}
