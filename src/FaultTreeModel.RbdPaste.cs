partial class FaultTreeModel
{
	/// <summary>
	/// Dispatches on the kind of the target slot: RBD blocks go to PasteBlock, gates to
	/// PasteObject2 and event tree branches to PasteBranch. Any other kind returns a default
	/// StateFlags and nothing is pasted.
	/// </summary>
	public StateFlags PasteItem(ObjectSlot target)
	{
		StateFlags result = new StateFlags();
		if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			return this.PasteBlock(target);
		}
		if (target.Kind == FaultTreeModel.ObjectType.GATE)
		{
			return this.PasteObject2(target);
		}
		if (target.Kind == FaultTreeModel.ObjectType.ETBRANCH)
		{
			return this.PasteBranch(target);
		}
		return result;
	}

	/// <summary>
	/// Copies the clipboard's RBD content from its source model into this model, under the target
	/// block. Each copied source item gets a spare field overwritten with the index of its copy
	/// here, or -1 if it was left out: Margin for blocks, Flags or Rank for repeats, Rank for
	/// nodes, and Priority for labels and connections. Later passes read those fields to remap
	/// parent and endpoint indexes, so every copy pass must finish before any remap pass. Only a
	/// completed paste sets IsLocked; every early return gives a default StateFlags.
	/// </summary>
	public StateFlags PasteBlock(ObjectSlot target)
	{
		StateFlags result = new StateFlags();
		// Guards direct callers, since PasteItem already routes only RBD blocks here.
		if (target.Kind != FaultTreeModel.ObjectType.RBDBLOCK)
		{
			return result;
		}
		// A clipboard with no first target or no items ends the paste without a message.
		if (StartupManager.clipboard.GetFirstTarget() == null)
		{
			return result;
		}
		if (StartupManager.clipboard.GetCount() == 0)
		{
			return result;
		}
		// All copying reads from the first clipboard target's model, whatever the other clipboard
		// entries hold.
		FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
		// Every clipboard item must pass CanLinkTo for the target. While a startup is pending it
		// must also pass IsNotAncestorOf. The first failing item aborts the whole paste before
		// anything is copied.
		for (int i = 0; i < StartupManager.clipboard.GetCount(); i++)
		{
			if (!this.CanLinkTo(StartupManager.clipboard.GetAt(i), target))
			{
				MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
				return result;
			}
			if (StartupManager.hasPendingStartup && !this.IsNotAncestorOf(StartupManager.clipboard.GetAt(i), target))
			{
				MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
				return result;
			}
		}
		bool convertToRepeats = false;
		// The paste-special dialog is offered only when the clipboard source is the target's own
		// model and the form allows it. Cancelling the dialog aborts the paste.
		if (source == target.Target && RBDPasteSpecialForm.CanPasteSpecial(source))
		{
			RBDPasteSpecialForm pasteSpecialForm = new RBDPasteSpecialForm(source);
			if (pasteSpecialForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return result;
			}
			convertToRepeats = pasteSpecialForm.ConvertToRepeatBlocks;
			// Weight is cleared on every block here. When conversion to repeat blocks is chosen,
			// only blocks given a Weight during copying below are then converted.
			for (int j = 0; j < this.RbdBlockCount(); j++)
			{
				this.GetRbdBlock(j).Weight = -1;
			}
		}
		BoundsD targetBounds = new BoundsD();
		bool emptyTarget = false;
		if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			// These are the target group's bounds before the paste and are used later to place the
			// pasted items. A result with Left and Top both 0 is taken as an empty group: it is
			// anchored at the diagram origin and centred at the end instead of being offset.
			targetBounds = DiagramRenderer.GetGroupBounds(this, target.Index, false, false);
			if (targetBounds.Left == 0.0 && targetBounds.Top == 0.0)
			{
				targetBounds.Left = DiagramRenderer.originX;
				targetBounds.Top = DiagramRenderer.originY;
				emptyTarget = true;
			}
		}
		// Recomputes depth data on the source so the Order values read in the block-naming pass
		// are current.
		TreeViewBuilder.AssignDepths(source);
		// Per-kind item counts taken before anything is added. Every later pass uses them as the
		// first index of the new items; slot 2 is read as blocks, 3 as repeat blocks, 4 as nodes,
		// 5 as connections and 6 as labels.
		int[] initialCounts = new int[FaultTreeModel.GetObjectKindCount()];
		for (int k = 0; k < FaultTreeModel.GetObjectKindCount(); k++)
		{
			FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)k;
			initialCounts[k] = this.CountItems(objectType);
		}
		// Copies each block whose state is Element. The copy's index goes into the source block's
		// Margin, and -1 there marks a block that was not copied.
		for (int l = 0; l < source.RbdBlockCount(); l++)
		{
			ComponentRecord sourceBlock = source.GetRbdBlock(l);
			if (sourceBlock.Kind == FaultTreeModel.ItemKind.Element)
			{
				sourceBlock.Margin = this.AddRbdBlock("");
				ComponentRecord newBlock = this.GetRbdBlock(sourceBlock.Margin);
				newBlock.CopyFrom(sourceBlock);
				// The "$@*" prefix is three characters long. The naming passes strip it with
				// Substring(3) before choosing a final unique name.
				newBlock.Name = "$@*" + sourceBlock.Name;
				// For a read-only block, Weight records the source index l. ConvertBlocksToRepeats
				// reads it when conversion is chosen.
				if (sourceBlock.IsReadOnly)
				{
					newBlock.Weight = l;
				}
			}
			else
			{
				sourceBlock.Margin = -1;
			}
		}
		// Repeat blocks are copied after blocks because they read the Margin of the block they
		// repeat.
		for (int m = 0; m < source.RbdRepeatBlockCount(); m++)
		{
			SeriesItem sourceRepeat = source.GetRbdRepeatBlock(m);
			if (sourceRepeat.State == FaultTreeModel.ItemKind.Element)
			{
				ComponentRecord repeatedBlock = source.GetRbdBlock(sourceRepeat.ParentId);
				// If the repeated block has no copy yet, this repeat is promoted to a full copy of
				// that block, taking the repeat's parent, position and size. Flags -1 together
				// with Rank holding the new block index tells the connection pass to point at a
				// block. A later repeat of the same block then finds Margin set and is copied as
				// an ordinary repeat of the promoted block. Example: a clipboard holding two
				// repeats of unselected source block 7 yields one new block and one new repeat of
				// it.
				if (repeatedBlock.Margin == -1)
				{
					repeatedBlock.Margin = this.AddRbdBlock("");
					ComponentRecord newBlock = this.GetRbdBlock(repeatedBlock.Margin);
					newBlock.CopyFrom(repeatedBlock);
					newBlock.Depth = sourceRepeat.SortOrder;
					newBlock.StartRange.CopyFrom(sourceRepeat.Options);
					newBlock.Width = sourceRepeat.Width;
					newBlock.Height = sourceRepeat.Height;
					newBlock.Name = "$@*" + repeatedBlock.Name;
					sourceRepeat.Flags = -1;
					sourceRepeat.Rank = repeatedBlock.Margin;
					if (repeatedBlock.IsReadOnly)
					{
						newBlock.Weight = sourceRepeat.ParentId;
					}
				}
				else
				{
					// The ordinary case: the repeat stays a repeat, and its new index goes into
					// Flags for the connection pass.
					sourceRepeat.Flags = this.AddRbdRepeatBlock("");
					SeriesItem newRepeat = this.GetRbdRepeatBlock(sourceRepeat.Flags);
					newRepeat.CopyFrom(sourceRepeat);
					newRepeat.Name = "$@*" + sourceRepeat.Name;
				}
			}
			else
			{
				sourceRepeat.Flags = -1;
			}
		}
		// Nodes map through Rank, the same way blocks map through Margin.
		for (int n = 0; n < source.RbdNodeCount(); n++)
		{
			CurveItem sourceNode = source.GetRbdNode(n);
			if (sourceNode.State == FaultTreeModel.ItemKind.Element)
			{
				sourceNode.Rank = this.AddRbdNode("");
				CurveItem newNode = this.GetRbdNode(sourceNode.Rank);
				newNode.CopyFrom(sourceNode);
				newNode.Name = "$@*" + sourceNode.Name;
			}
			else
			{
				sourceNode.Rank = -1;
			}
		}
		// Labels are copied only within one model or when AllowRelinkAll is set. Otherwise no
		// label is added, so the label pass below finds no new labels.
		if (source == this || this.AllowRelinkAll)
		{
			for (int labelIndex = 0; labelIndex < source.RbdLabelCount(); labelIndex++)
			{
				TextAnnotation sourceLabel = source.GetRbdLabel(labelIndex);
				if (sourceLabel.ItemKind == FaultTreeModel.ItemKind.Element)
				{
					sourceLabel.Priority = this.AddRbdLabel("");
					TextAnnotation newLabel = this.GetRbdLabel(sourceLabel.Priority);
					newLabel.CopyFrom(sourceLabel);
					newLabel.Name = "$@*" + sourceLabel.Name;
				}
				else
				{
					sourceLabel.Priority = -1;
				}
			}
		}
		// Connections are always copied. Their endpoint indexes still refer to source items until
		// the connection pass remaps them.
		for (int connectionIndex = 0; connectionIndex < source.RbdConnectionCount(); connectionIndex++)
		{
			SectionLayout sourceConnection = source.GetRbdConnection(connectionIndex);
			if (sourceConnection.Kind == FaultTreeModel.ItemKind.Element)
			{
				sourceConnection.Priority = this.AddRbdConnection("");
				SectionLayout newConnection = this.GetRbdConnection(sourceConnection.Priority);
				newConnection.CopyFrom(sourceConnection);
				newConnection.Name = "$@*" + sourceConnection.Name;
			}
			else
			{
				sourceConnection.Priority = -1;
			}
		}
		// New blocks are named one Order level at a time, lowest first. Example: new blocks with
		// Order 2, 0 and 1 give minOrder 0 and maxOrder 2, so the Order 0 block claims its name
		// first and a later clash gets a generated name.
		NameGenerator blockNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDBLOCK);
		int maxOrder = 0;
		int minOrder = 0;
		for (int blockIndex = initialCounts[2]; blockIndex < this.RbdBlockCount(); blockIndex++)
		{
			ComponentRecord block = this.GetRbdBlock(blockIndex);
			// The first new block seeds both bounds, so the range is right even when all Order
			// values are above zero or all are below.
			if (blockIndex == initialCounts[2] || block.Order < minOrder)
			{
				minOrder = block.Order;
			}
			if (blockIndex == initialCounts[2] || block.Order > maxOrder)
			{
				maxOrder = block.Order;
			}
		}
		for (int order = minOrder; order <= maxOrder; order++)
		{
			for (int blockIndex = initialCounts[2]; blockIndex < this.RbdBlockCount(); blockIndex++)
			{
				ComponentRecord block = this.GetRbdBlock(blockIndex);
				if (block.Order == order)
				{
					// Depth still holds the source parent's index. It is remapped to the parent's
					// copy, or to the target block when the parent was not copied or there was
					// none, so every pasted top-level block lands in the target.
					if (block.Depth != -1)
					{
						ComponentRecord parentBlock = source.GetRbdBlock(block.Depth);
						if (parentBlock.Margin != -1)
						{
							block.Depth = parentBlock.Margin;
						}
						else
						{
							block.Depth = target.Index;
						}
					}
					else
					{
						block.Depth = target.Index;
					}
					// A name the generator does not know is kept as it is. Registering each final
					// name makes later items in the pass see it as taken.
					string baseName = block.Name.Substring(3);
					if (blockNames.GetNameIndex(baseName) != -1)
					{
						block.Name = blockNames.GenerateName(baseName);
					}
					else
					{
						block.Name = baseName;
					}
					blockNames.Register(block.Name, blockIndex);
				}
			}
		}
		blockNames.Reset();
		NameGenerator repeatNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDREPEATBLOCK);
		// New repeats follow the same parent rule through SortOrder. ParentId then moves to the
		// copy of the repeated block; new repeats were only created when that block had a copy, so
		// its Margin is set.
		for (int repeatIndex = initialCounts[3]; repeatIndex < this.RbdRepeatBlockCount(); repeatIndex++)
		{
			SeriesItem repeat = this.GetRbdRepeatBlock(repeatIndex);
			if (repeat.SortOrder != -1)
			{
				ComponentRecord parentBlock = source.GetRbdBlock(repeat.SortOrder);
				if (parentBlock.Margin != -1)
				{
					repeat.SortOrder = parentBlock.Margin;
				}
				else
				{
					repeat.SortOrder = target.Index;
				}
			}
			ComponentRecord repeatedBlock = source.GetRbdBlock(repeat.ParentId);
			repeat.ParentId = repeatedBlock.Margin;
			string baseName = repeat.Name.Substring(3);
			if (repeatNames.GetNameIndex(baseName) != -1)
			{
				repeat.Name = repeatNames.GenerateName(baseName);
			}
			else
			{
				repeat.Name = baseName;
			}
			repeatNames.Register(repeat.Name, repeatIndex);
		}
		repeatNames.Reset();
		NameGenerator nodeNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDNODE);
		// Nodes keep their parent block in ParentId and follow the same parent and naming rules as
		// blocks.
		for (int nodeIndex = initialCounts[4]; nodeIndex < this.RbdNodeCount(); nodeIndex++)
		{
			CurveItem node = this.GetRbdNode(nodeIndex);
			if (node.ParentId != -1)
			{
				ComponentRecord parentBlock = source.GetRbdBlock(node.ParentId);
				if (parentBlock.Margin != -1)
				{
					node.ParentId = parentBlock.Margin;
				}
				else
				{
					node.ParentId = target.Index;
				}
			}
			string baseName = node.Name.Substring(3);
			if (nodeNames.GetNameIndex(baseName) != -1)
			{
				node.Name = nodeNames.GenerateName(baseName);
			}
			else
			{
				node.Name = baseName;
			}
			nodeNames.Register(node.Name, nodeIndex);
		}
		nodeNames.Reset();
		NameGenerator labelNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDLABEL);
		// Labels keep their parent block in Index and follow the same rules.
		for (int labelIndex = initialCounts[6]; labelIndex < this.RbdLabelCount(); labelIndex++)
		{
			TextAnnotation label = this.GetRbdLabel(labelIndex);
			if (label.Index != -1)
			{
				ComponentRecord parentBlock = source.GetRbdBlock(label.Index);
				if (parentBlock.Margin != -1)
				{
					label.Index = parentBlock.Margin;
				}
				else
				{
					label.Index = target.Index;
				}
			}
			string baseName = label.Name.Substring(3);
			if (labelNames.GetNameIndex(baseName) != -1)
			{
				label.Name = labelNames.GenerateName(baseName);
			}
			else
			{
				label.Name = baseName;
			}
			labelNames.Register(label.Name, labelIndex);
		}
		labelNames.Reset();
		NameGenerator connectionNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDCONNECTION);
		// Connections keep their parent in GroupId and follow the same parent and naming rules.
		// Both endpoints are then remapped.
		for (int connectionIndex = initialCounts[5]; connectionIndex < this.RbdConnectionCount(); connectionIndex++)
		{
			SectionLayout connection = this.GetRbdConnection(connectionIndex);
			if (connection.GroupId != -1)
			{
				ComponentRecord parentBlock = source.GetRbdBlock(connection.GroupId);
				if (parentBlock.Margin != -1)
				{
					connection.GroupId = parentBlock.Margin;
				}
				else
				{
					connection.GroupId = target.Index;
				}
			}
			string baseName = connection.Name.Substring(3);
			if (connectionNames.GetNameIndex(baseName) != -1)
			{
				connection.Name = connectionNames.GenerateName(baseName);
			}
			else
			{
				connection.Name = baseName;
			}
			connectionNames.Register(connection.Name, connectionIndex);
			// An endpoint at a block takes that block's Margin, and an endpoint at a node takes
			// the node's Rank.
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord startBlock = source.GetRbdBlock(connection.PrimaryReference.Index);
				connection.PrimaryReference.Index = startBlock.Margin;
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				// For a repeat endpoint, Flags -1 means the repeat was promoted to a block. The
				// endpoint's kind then switches to RBDBLOCK and its index to Rank.
				SeriesItem startRepeat = source.GetRbdRepeatBlock(connection.PrimaryReference.Index);
				if (startRepeat.Flags != -1)
				{
					connection.PrimaryReference.Index = startRepeat.Flags;
				}
				else
				{
					connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
					connection.PrimaryReference.Index = startRepeat.Rank;
				}
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem startNode = source.GetRbdNode(connection.PrimaryReference.Index);
				connection.PrimaryReference.Index = startNode.Rank;
			}
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord endBlock = source.GetRbdBlock(connection.SecondaryReference.Index);
				connection.SecondaryReference.Index = endBlock.Margin;
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem endRepeat = source.GetRbdRepeatBlock(connection.SecondaryReference.Index);
				if (endRepeat.Flags != -1)
				{
					connection.SecondaryReference.Index = endRepeat.Flags;
				}
				else
				{
					connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
					connection.SecondaryReference.Index = endRepeat.Rank;
				}
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem endNode = source.GetRbdNode(connection.SecondaryReference.Index);
				connection.SecondaryReference.Index = endNode.Rank;
			}
		}
		connectionNames.Reset();
		// Pasting from another model also brings over the source's non-RBD objects. Each source
		// item in the Group state is matched by label against this model. A missing name, or a
		// match where HasTypeOverride or IsPendingFailure holds, gets a new copy; in the second
		// case the copy is renamed with FormatObjectName. Otherwise the existing item is reused.
		if (source != this)
		{
			for (int kind = 0; kind < FaultTreeModel.GetObjectKindCount(); kind++)
			{
				FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)kind;
				if (objectType != FaultTreeModel.ObjectType.RBDBLOCK && objectType != FaultTreeModel.ObjectType.RBDREPEATBLOCK && objectType != FaultTreeModel.ObjectType.RBDNODE && objectType != FaultTreeModel.ObjectType.RBDCONNECTION && objectType != FaultTreeModel.ObjectType.RBDLABEL)
				{
					NameGenerator names = new NameGenerator(this, objectType);
					for (int index = 0; index < source.CountItems(objectType); index++)
					{
						if (source.GetItemState(objectType, index) == FaultTreeModel.ItemKind.Group)
						{
							string label = source.GetLabel(objectType, index);
							int newIndex = names.GetNameIndex(label);
							bool rename = false;
							if (newIndex != -1 && (this.HasTypeOverride(objectType) || this.IsPendingFailure(objectType, newIndex)))
							{
								rename = true;
							}
							if (newIndex == -1 || rename)
							{
								newIndex = this.ResolveId(objectType, label);
								this.CopyObject(objectType, newIndex, source, index);
								if (rename)
								{
									string newLabel = this.FormatObjectName(objectType, label);
									this.SetLabel(objectType, newIndex, newLabel);
									names.Register(newLabel, newIndex);
								}
								else
								{
									names.Register(label, newIndex);
								}
								CopyObjectReference(source, objectType, index, newIndex);
							}
							// The chosen index is written back onto the source item, and -1 is
							// written for items not in the Group state.
							source.SetIntValue(objectType, index, newIndex);
						}
						else
						{
							source.SetIntValue(objectType, index, -1);
						}
					}
					names.Reset();
				}
			}
			// Second pass over every item added by this paste, of every kind. It first applies
			// unit conversion. It then replaces each source index held by a new item with a field
			// read from the referenced source item; which field is read depends on the kind.
			for (int kind = 0; kind < FaultTreeModel.GetObjectKindCount(); kind++)
			{
				FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)kind;
				for (int index = initialCounts[kind]; index < this.CountItems(objectType); index++)
				{
					FaultTreeModel.ApplyUnitConversion(source, objectType, this, objectType, index);
					if (objectType == FaultTreeModel.ObjectType.CCFMODEL)
					{
						ComponentSpec ccfModel = this.GetCcfModel(index);
						if (ccfModel.Index != -1)
						{
							ProjectItem group = source.GetCcfModelGroup(ccfModel.Index);
							ccfModel.Index = group.Version;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP)
					{
						ProjectItem group = this.GetCcfModelGroup(index);
						if (group.Position != -1)
						{
							ProjectItem parent = source.GetCcfModelGroup(group.Position);
							group.Position = parent.Version;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
					{
						RuleGroup failureModel = this.GetFailureModel(index);
						if (failureModel.Index != -1)
						{
							TreeEntry dataGroup = source.GetGenericDataGroup(failureModel.Index);
							failureModel.Index = dataGroup.ImageIndex;
						}
						if (failureModel.SourceIndex != -1)
						{
							WeibullAnalysis weibullSet = source.GetWeibullSet(failureModel.SourceIndex);
							failureModel.SourceIndex = weibullSet.Sequence;
						}
						// Entries are walked from the end so that RemoveEntryAt never shifts an
						// entry still to be visited. An entry whose parameter maps to -1 is
						// dropped.
						for (int entry = failureModel.EntryCount() - 1; entry >= 0; entry--)
						{
							RuleReference reference = failureModel.GetEntry(entry);
							ReliabilityParameter parameter = source.GetGenericParameter(reference.Index);
							reference.Index = parameter.Decimals;
							if (reference.Index == -1)
							{
								failureModel.RemoveEntryAt(entry);
							}
						}
						if (!failureModel.Bounds.IsFound)
						{
							failureModel.Bounds.Reset();
						}
						failureModel.Bounds.IsFound = false;
					}
					else if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
					{
						ReliabilityParameter parameter = this.GetGenericParameter(index);
						if (parameter.Index != -1)
						{
							TreeEntry dataGroup = source.GetGenericDataGroup(parameter.Index);
							parameter.Index = dataGroup.ImageIndex;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP)
					{
						TreeEntry dataGroup = this.GetGenericDataGroup(index);
						if (dataGroup.Index != -1)
						{
							TreeEntry parent = source.GetGenericDataGroup(dataGroup.Index);
							dataGroup.Index = parent.ImageIndex;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
					{
						MarkovModel markovModel = this.GetMarkovModel(index);
						if (markovModel.GroupIndex != -1)
						{
							TreeItemData2 group = source.GetMarkovModelGroup(markovModel.GroupIndex);
							markovModel.GroupIndex = group.Rank;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
					{
						TreeItemData2 group = this.GetMarkovModelGroup(index);
						if (group.Position != -1)
						{
							TreeItemData2 parent = source.GetMarkovModelGroup(group.Position);
							group.Position = parent.Rank;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
					{
						EventData primaryEvent = this.GetPrimaryEvent(index);
						// Group links are walked backwards in the same way, and links whose group
						// maps to -1 are removed.
						for (int child = primaryEvent.ChildCount() - 1; child >= 0; child--)
						{
							EventLink link = primaryEvent.GetChild(child);
							TreeItem2 group = source.GetPrimaryEventGroup(link.Index);
							link.Index = group.ImageIndex;
							if (link.Index == -1)
							{
								primaryEvent.RemoveChildAt(child);
							}
						}
						if (primaryEvent.ParentIndex != -1)
						{
							RuleGroup failureModel = source.GetFailureModel(primaryEvent.ParentIndex);
							primaryEvent.ParentIndex = failureModel.Priority;
						}
						if (primaryEvent.TreeIndex != -1)
						{
							MarkovModel markovModel = source.GetMarkovModel(primaryEvent.TreeIndex);
							primaryEvent.TreeIndex = markovModel.MappedIndex;
						}
						if (primaryEvent.Position != -1)
						{
							ComponentSpec ccfModel = source.GetCcfModel(primaryEvent.Position);
							primaryEvent.Position = ccfModel.SortOrder;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
					{
						TreeItem2 group = this.GetPrimaryEventGroup(index);
						if (group.Index != -1)
						{
							TreeItem2 parent = source.GetPrimaryEventGroup(group.Index);
							group.Index = parent.ImageIndex;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.WEIBULLSET)
					{
						WeibullAnalysis weibullSet = this.GetWeibullSet(index);
						if (weibullSet.SelectedIndex != -1)
						{
							TreeEntry2 setType = source.GetWeibullSetType(weibullSet.SelectedIndex);
							weibullSet.SelectedIndex = setType.level;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
					{
						TreeEntry2 setType = this.GetWeibullSetType(index);
						if (setType.index != -1)
						{
							TreeEntry2 parent = source.GetWeibullSetType(setType.index);
							setType.index = parent.level;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP)
					{
						ImageItem bitmap = this.GetLibraryBitmap(index);
						if (bitmap.Index != -1)
						{
							TreeItem bitmapType = source.GetLibraryBitmapType(bitmap.Index);
							bitmap.Index = bitmapType.Order;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
					{
						TreeItem bitmapType = this.GetLibraryBitmapType(index);
						if (bitmapType.Depth != -1)
						{
							TreeItem parent = source.GetLibraryBitmapType(bitmapType.Depth);
							bitmapType.Depth = parent.Order;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						// On a pasted block these four fields refer to non-RBD objects (failure
						// model, Markov model, CCF model and bitmap), not to the block tree, so
						// they are remapped here rather than in the block pass.
						ComponentRecord block = this.GetRbdBlock(index);
						if (block.Index != -1)
						{
							RuleGroup failureModel = source.GetFailureModel(block.Index);
							block.Index = failureModel.Priority;
						}
						if (block.ParentIndex != -1)
						{
							MarkovModel markovModel = source.GetMarkovModel(block.ParentIndex);
							block.ParentIndex = markovModel.MappedIndex;
						}
						if (block.Level != -1)
						{
							ComponentSpec ccfModel = source.GetCcfModel(block.Level);
							block.Level = ccfModel.SortOrder;
						}
						if (block.Repeat != -1)
						{
							ImageItem bitmap = source.GetLibraryBitmap(block.Repeat);
							block.Repeat = bitmap.Sequence;
						}
					}
					else if (objectType == FaultTreeModel.ObjectType.RBDLABEL)
					{
						TextAnnotation label = this.GetRbdLabel(index);
						if (label.GroupId != -1)
						{
							ImageItem bitmap = source.GetLibraryBitmap(label.GroupId);
							label.GroupId = bitmap.Sequence;
						}
					}
				}
			}
		}
		// Sets a per-kind flag on every RBD item in this model. It is true only for items added by
		// this paste whose parent is the target block, and false for all others.
		// ConvertBlocksToRepeats copies the block flag onto the repeats it creates.
		if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			for (int blockIndex = 0; blockIndex < this.RbdBlockCount(); blockIndex++)
			{
				ComponentRecord block = this.GetRbdBlock(blockIndex);
				if (blockIndex >= initialCounts[2] && block.Depth == target.Index)
				{
					block.IsHidden = true;
				}
				else
				{
					block.IsHidden = false;
				}
			}
			for (int repeatIndex = 0; repeatIndex < this.RbdRepeatBlockCount(); repeatIndex++)
			{
				SeriesItem repeat = this.GetRbdRepeatBlock(repeatIndex);
				if (repeatIndex >= initialCounts[3] && repeat.SortOrder == target.Index)
				{
					repeat.IsEnabled = true;
				}
				else
				{
					repeat.IsEnabled = false;
				}
			}
			for (int nodeIndex = 0; nodeIndex < this.RbdNodeCount(); nodeIndex++)
			{
				CurveItem node = this.GetRbdNode(nodeIndex);
				if (nodeIndex >= initialCounts[4] && node.ParentId == target.Index)
				{
					node.IsEnabled = true;
				}
				else
				{
					node.IsEnabled = false;
				}
			}
			for (int labelIndex = 0; labelIndex < this.RbdLabelCount(); labelIndex++)
			{
				TextAnnotation label = this.GetRbdLabel(labelIndex);
				if (labelIndex >= initialCounts[6] && label.Index == target.Index)
				{
					label.IsVisible = true;
				}
				else
				{
					label.IsVisible = false;
				}
			}
			for (int connectionIndex = 0; connectionIndex < this.RbdConnectionCount(); connectionIndex++)
			{
				SectionLayout connection = this.GetRbdConnection(connectionIndex);
				if (connectionIndex >= initialCounts[5] && connection.GroupId == target.Index)
				{
					connection.IsActive = true;
				}
				else
				{
					connection.IsActive = false;
				}
			}
			if (emptyTarget)
			{
				DiagramRenderer.CenterSelection(false);
			}
			else
			{
				// Moves the pasted top-level blocks, repeats, nodes and labels by one offset and
				// snaps each new position. Nothing moves unless the pasted group's Right and
				// Bottom are both positive. Example: target Left 100, Top 50 and Bottom 200,
				// pasted Left 40 and Top 30, and originY 10 give offsetX 60 and offsetY 50 + 200 -
				// 30 + 10 = 230.
				BoundsD pastedBounds = DiagramRenderer.GetGroupBounds(this, target.Index, true, false);
				if (pastedBounds.Right > 0.0 && pastedBounds.Bottom > 0.0)
				{
					double offsetX = targetBounds.Left - pastedBounds.Left;
					double offsetY = targetBounds.Top + targetBounds.Bottom - pastedBounds.Top + DiagramRenderer.originY;
					for (int blockIndex = initialCounts[2]; blockIndex < this.RbdBlockCount(); blockIndex++)
					{
						ComponentRecord block = this.GetRbdBlock(blockIndex);
						if (block.Depth == target.Index)
						{
							block.StartRange.X += offsetX;
							block.StartRange.Y += offsetY;
							block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
						}
					}
					for (int repeatIndex = initialCounts[3]; repeatIndex < this.RbdRepeatBlockCount(); repeatIndex++)
					{
						SeriesItem repeat = this.GetRbdRepeatBlock(repeatIndex);
						if (repeat.SortOrder == target.Index)
						{
							repeat.Options.X += offsetX;
							repeat.Options.Y += offsetY;
							repeat.Options = DiagramRenderer.SnapPoint(repeat.Options);
						}
					}
					for (int nodeIndex = initialCounts[4]; nodeIndex < this.RbdNodeCount(); nodeIndex++)
					{
						CurveItem node = this.GetRbdNode(nodeIndex);
						if (node.ParentId == target.Index)
						{
							node.Options.X += offsetX;
							node.Options.Y += offsetY;
							node.Options = DiagramRenderer.SnapPoint(node.Options);
						}
					}
					for (int labelIndex = initialCounts[6]; labelIndex < this.RbdLabelCount(); labelIndex++)
					{
						TextAnnotation label = this.GetRbdLabel(labelIndex);
						if (label.Index == target.Index)
						{
							label.Format.X += offsetX;
							label.Format.Y += offsetY;
							label.Format = DiagramRenderer.SnapPoint(label.Format);
						}
					}
				}
			}
			// This is skipped only when a model pastes into its own root block.
			if (this != source || target.Index != this.RootBlockIndex)
			{
				DiagramRenderer.ResetSelectionFlags();
			}
		}
		// Converts the blocks marked by Weight into repeat blocks. If FindLoopStart then reports a
		// loop, every item added by this paste is collected and handed to CompactObjectLists,
		// depths are recomputed, and the paste is abandoned with an error; the result stays a
		// default StateFlags.
		if (convertToRepeats)
		{
			this.ConvertBlocksToRepeats();
			int loopStart = DiagramRenderer.FindLoopStart();
			if (loopStart != -1)
			{
				SlotList pastedSlots = new SlotList();
				for (int blockIndex = initialCounts[2]; blockIndex < this.RbdBlockCount(); blockIndex++)
				{
					ObjectSlot item = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this, blockIndex, -1, -1);
					pastedSlots.Add(item);
				}
				for (int repeatIndex = initialCounts[3]; repeatIndex < this.RbdRepeatBlockCount(); repeatIndex++)
				{
					ObjectSlot item = new ObjectSlot(FaultTreeModel.ObjectType.RBDREPEATBLOCK, this, repeatIndex, -1, -1);
					pastedSlots.Add(item);
				}
				for (int nodeIndex = initialCounts[4]; nodeIndex < this.RbdNodeCount(); nodeIndex++)
				{
					ObjectSlot item = new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, this, nodeIndex, -1, -1);
					pastedSlots.Add(item);
				}
				for (int connectionIndex = initialCounts[5]; connectionIndex < this.RbdConnectionCount(); connectionIndex++)
				{
					ObjectSlot item = new ObjectSlot(FaultTreeModel.ObjectType.RBDCONNECTION, this, connectionIndex, -1, -1);
					pastedSlots.Add(item);
				}
				for (int labelIndex = initialCounts[6]; labelIndex < this.RbdLabelCount(); labelIndex++)
				{
					ObjectSlot item = new ObjectSlot(FaultTreeModel.ObjectType.RBDLABEL, this, labelIndex, -1, -1);
					pastedSlots.Add(item);
				}
				this.CompactObjectLists(pastedSlots);
				TreeViewBuilder.AssignDepths(this);
				MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - circular logic detected"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
				return result;
			}
		}
		// Reached only by a completed paste, which is the only path that sets IsLocked.
		this.RepairOrphanedFailureModes();
		result.IsLocked = true;
		return result;
	}

	/// <summary>
	/// Replaces every block whose Weight is not -1 with a repeat block of the block whose index
	/// Weight holds. It reads Weight as set beforehand, as PasteBlock does. Margin is cleared on
	/// all blocks first and then holds each new repeat's index, so the connection pass can tell
	/// converted blocks apart. The converted blocks are finally passed to CompactObjectLists.
	/// </summary>
	public void ConvertBlocksToRepeats()
	{
		NameGenerator repeatNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDREPEATBLOCK);
		for (int i = 0; i < this.RbdBlockCount(); i++)
		{
			ComponentRecord block = this.GetRbdBlock(i);
			block.Margin = -1;
		}
		for (int j = 0; j < this.RbdBlockCount(); j++)
		{
			ComponentRecord block = this.GetRbdBlock(j);
			if (block.Weight != -1)
			{
				// The repeat takes the block's parent, position, size and flag. It keeps the
				// block's name unless a repeat block already uses it, in which case a generated
				// name is used.
				block.Margin = this.AddRbdRepeatBlock("");
				SeriesItem repeat = this.GetRbdRepeatBlock(block.Margin);
				repeat.ParentId = block.Weight;
				repeat.SortOrder = block.Depth;
				repeat.Options.CopyFrom(block.StartRange);
				repeat.Width = block.Width;
				repeat.Height = block.Height;
				if (repeatNames.GetNameIndex(block.Name) != -1)
				{
					repeat.Name = repeatNames.GenerateName(block.Name);
				}
				else
				{
					repeat.Name = block.Name;
				}
				repeatNames.Register(repeat.Name, block.Margin);
				repeat.IsEnabled = block.IsHidden;
			}
		}
		repeatNames.Reset();
		// This runs over all repeats, old and new. A repeat of a block being converted is pointed
		// at the block that block's Weight names, so it repeats the same block as the new repeat
		// does.
		for (int k = 0; k < this.RbdRepeatBlockCount(); k++)
		{
			SeriesItem repeat = this.GetRbdRepeatBlock(k);
			ComponentRecord repeatedBlock = this.GetRbdBlock(repeat.ParentId);
			if (repeatedBlock.Weight != -1)
			{
				repeat.ParentId = repeatedBlock.Weight;
			}
		}
		// A connection endpoint at a converted block, identified by a Margin other than -1,
		// switches to the new repeat.
		for (int l = 0; l < this.RbdConnectionCount(); l++)
		{
			SectionLayout connection = this.GetRbdConnection(l);
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord startBlock = this.GetRbdBlock(connection.PrimaryReference.Index);
				if (startBlock.Margin != -1)
				{
					connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
					connection.PrimaryReference.Index = startBlock.Margin;
				}
			}
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord endBlock = this.GetRbdBlock(connection.SecondaryReference.Index);
				if (endBlock.Margin != -1)
				{
					connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
					connection.SecondaryReference.Index = endBlock.Margin;
				}
			}
		}
		// The converted blocks are collected only after every reference to them has been
		// redirected, because nothing above may read them by index once they are passed to
		// CompactObjectLists.
		SlotList convertedSlots = new SlotList();
		for (int m = 0; m < this.RbdBlockCount(); m++)
		{
			ComponentRecord block = this.GetRbdBlock(m);
			if (block.Weight != -1)
			{
				ObjectSlot item = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this, m, -1, -1);
				convertedSlots.Add(item);
			}
		}
		this.CompactObjectLists(convertedSlots);
	}
}
