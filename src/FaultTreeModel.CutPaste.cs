/*
 * Pastes the objects held in the shared clipboard onto a target object by rewriting each pasted
 * object's parent or group index. PasteObject handles every kind except gates. It reparents each
 * clipboard item, checks reliability-block-diagram pastes for loops and rolls them back if one is
 * found, then shifts the pasted diagram items into place. After that it prunes connections whose
 * endpoints no longer share their group, and runs renaming and cache steps chosen by the first
 * clipboard item. Gate targets go to PasteGateOntoObject, which moves a fault-tree label or moves
 * a gate or primary event under the target gate. AddGateInput adds the same kinds of input without
 * detaching them from their previous parent. Guard exits return a fresh StateFlags; IsLocked is
 * set only on paths that reach the end of a method.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using ProjectLibraryClient;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Reparents every clipboard item onto target. The RBD kinds are handled only when target is an
	/// RBDBLOCK. Every other kind takes target.Index when target is its matching container kind,
	/// and -1 otherwise. Returns with IsLocked unset when a diagram loop forces the paste to be
	/// undone.
	/// </summary>
	public StateFlags PasteObject(ObjectSlot target)
	{
		StateFlags result = new StateFlags();
		BoundsD pasteBounds = new BoundsD();
		// Set when the target group has no measurable bounds. The pasted items are then placed
		// relative to the renderer origin and centred afterwards.
		bool useOrigin = false;
		// Gates take a separate path entirely; none of the reparenting, pruning or renaming below
		// runs for them.
		if (target.Kind == FaultTreeModel.ObjectType.GATE)
		{
			return PasteGateOntoObject(target);
		}
		if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			// Measured before any clipboard item is moved into the group, so these bounds do not
			// yet include the pasted items.
			pasteBounds = DiagramRenderer.GetGroupBounds(this, target.Index, false, false);
			// Right and Bottom both zero is treated as no existing extent. Only Left and Top are
			// replaced with the origin, so Right and Bottom stay 0 for the offset arithmetic
			// later.
			if (pasteBounds.Right == 0.0 && pasteBounds.Bottom == 0.0)
			{
				pasteBounds.Left = DiagramRenderer.originX;
				pasteBounds.Top = DiagramRenderer.originY;
				useOrigin = true;
			}
			DiagramRenderer.ResetSelectionFlags();
		}
		// The first clipboard item alone decides which renaming and cache steps run after the
		// loop.
		ObjectSlot firstItem;
		if (StartupManager.clipboard.GetCount() > 0)
		{
			firstItem = StartupManager.clipboard.GetAt(0);
		}
		else
		{
			firstItem = null;
		}
		for (int i = 0; i < StartupManager.clipboard.GetCount(); i++)
		{
			ObjectSlot item = StartupManager.clipboard.GetAt(i);
			// Each RBD branch saves the old parent index into a second field before overwriting
			// it: Margin, Flags, Rank, or Priority for connections and labels. The loop rollback
			// below restores the parent from that field. An RBD item pasted onto a target that is
			// not an RBDBLOCK matches no branch and is left unchanged.
			if (item.Kind == FaultTreeModel.ObjectType.RBDBLOCK && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord block = GetRbdBlock(item.Index);
				block.Margin = block.Depth;
				block.Depth = target.Index;
				block.IsHidden = true;
			}
			else if (item.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				SeriesItem repeatBlock = GetRbdRepeatBlock(item.Index);
				repeatBlock.Flags = repeatBlock.SortOrder;
				repeatBlock.SortOrder = target.Index;
				repeatBlock.IsEnabled = true;
			}
			else if (item.Kind == FaultTreeModel.ObjectType.RBDNODE && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				CurveItem node = GetRbdNode(item.Index);
				node.Rank = node.ParentId;
				node.ParentId = target.Index;
				node.IsEnabled = true;
			}
			else if (item.Kind == FaultTreeModel.ObjectType.RBDCONNECTION && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				SectionLayout connection = GetRbdConnection(item.Index);
				connection.Priority = connection.GroupId;
				connection.GroupId = target.Index;
				connection.IsActive = true;
			}
			else if (item.Kind == FaultTreeModel.ObjectType.RBDLABEL && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				TextAnnotation label = GetRbdLabel(item.Index);
				label.Priority = label.Index;
				label.Index = target.Index;
				label.IsVisible = true;
			}
			else if (item.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
			{
				MarkovModel markovModel = GetMarkovModel(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
				{
					markovModel.GroupIndex = target.Index;
				}
				else
				{
					markovModel.GroupIndex = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
			{
				TreeItemData2 markovGroup = GetMarkovModelGroup(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
				{
					markovGroup.Position = target.Index;
				}
				else
				{
					markovGroup.Position = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.CCFMODEL)
			{
				ComponentSpec ccfModel = GetCcfModel(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
				{
					ccfModel.Index = target.Index;
				}
				else
				{
					ccfModel.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
			{
				ProjectItem ccfGroup = GetCcfModelGroup(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
				{
					ccfGroup.Position = target.Index;
				}
				else
				{
					ccfGroup.Position = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
			{
				RuleGroup failureModel = GetFailureModel(item.Index);
				// Failure models, generic parameters and generic data groups all nest under
				// GENERICDATAGROUP targets.
				if (target.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
				{
					failureModel.Index = target.Index;
				}
				else
				{
					failureModel.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
			{
				ReliabilityParameter parameter = GetGenericParameter(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
				{
					parameter.Index = target.Index;
				}
				else
				{
					parameter.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
			{
				TreeEntry dataGroup = GetGenericDataGroup(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
				{
					dataGroup.Index = target.Index;
				}
				else
				{
					dataGroup.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				EventData primaryEvent = GetPrimaryEvent(item.Index);
				// A primary event can be linked to several groups through its child links, so it
				// is relinked rather than given a single parent index. Pasting onto anything that
				// is not a group drops all of its links.
				if (target.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
				{
					// When the slot is enabled and Row is a valid link position, the link at Row
					// is removed first, turning the paste into a move. Row is range-checked so an
					// out-of-range value is ignored.
					if (item.IsEnabled && item.Row > -1 && item.Row < primaryEvent.ChildCount())
					{
						primaryEvent.RemoveChildAt(item.Row);
					}
					bool alreadyLinked = false;
					// The scan stops adding a second link to the same group. For example, links
					// [2,5] with Row 0 and target 7 become [5], then [5,7]. Pasting again onto 5
					// adds nothing.
					for (int j = 0; j < primaryEvent.ChildCount(); j++)
					{
						if (primaryEvent.GetChild(j).Index == target.Index)
						{
							alreadyLinked = true;
						}
					}
					// A target index of -1 removes the Row link (if any) but adds no new one.
					if (!alreadyLinked && target.Index != -1)
					{
						int num = primaryEvent.AddChild();
						EventLink link = primaryEvent.GetChild(num);
						link.Index = target.Index;
					}
				}
				else
				{
					primaryEvent.ClearChildren();
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
			{
				TreeItem2 eventGroup = GetPrimaryEventGroup(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
				{
					eventGroup.Index = target.Index;
				}
				else
				{
					eventGroup.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
			{
				ImageItem bitmap = GetLibraryBitmap(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
				{
					bitmap.Index = target.Index;
				}
				else
				{
					bitmap.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
			{
				TreeItem bitmapType = GetLibraryBitmapType(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
				{
					bitmapType.Depth = target.Index;
				}
				else
				{
					bitmapType.Depth = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.WEIBULLSET)
			{
				WeibullAnalysis weibullSet = GetWeibullSet(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
				{
					weibullSet.SelectedIndex = target.Index;
				}
				else
				{
					weibullSet.SelectedIndex = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
			{
				TreeEntry2 weibullType = GetWeibullSetType(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
				{
					weibullType.index = target.Index;
				}
				else
				{
					weibullType.index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.GROWTHSET)
			{
				ReliabilityAnalysis growthSet = GetGrowthSet(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
				{
					growthSet.SelectedRow = target.Index;
				}
				else
				{
					growthSet.SelectedRow = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
			{
				LabelItem growthType = GetGrowthSetType(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
				{
					growthType.SortIndex = target.Index;
				}
				else
				{
					growthType.SortIndex = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.PDBLOCK)
			{
				RbdBlock pdBlock = GetPdBlock(item.Index);
				// PD blocks nest under other PD blocks. RefreshPdBlock runs after every PD block
				// paste, whichever parent it got.
				if (target.Kind == FaultTreeModel.ObjectType.PDBLOCK)
				{
					pdBlock.SourceIndex = target.Index;
				}
				else
				{
					pdBlock.SourceIndex = -1;
				}
				CodeRegistry.RefreshPdBlock(this, item.Index);
			}
			else if (item.Kind == FaultTreeModel.ObjectType.PDTASK && !item.IsEnabled)
			{
				PdTask pdTask = GetPdTask(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.PDTASK)
				{
					pdTask.ParentIndex = target.Index;
				}
				else
				{
					pdTask.ParentIndex = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.FMBLOCK)
			{
				ModelData fmBlock = GetFmBlock(item.Index);
				// The old index is kept so Links are cleared only when the parent really changes.
				// Pasting back onto the same block keeps them.
				int oldBlockIndex = fmBlock.Index;
				if (target.Kind == FaultTreeModel.ObjectType.FMBLOCK)
				{
					fmBlock.Index = target.Index;
				}
				else
				{
					fmBlock.Index = -1;
				}
				if (fmBlock.Index != oldBlockIndex)
				{
					fmBlock.Links.Clear();
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.FMMODE)
			{
				FmMode fmMode = GetFmMode(item.Index);
				// Failure modes attach to FMBLOCK targets and follow the same rule: links survive
				// only when the parent block is unchanged.
				int oldModeBlock = fmMode.ItemIndex;
				if (target.Kind == FaultTreeModel.ObjectType.FMBLOCK)
				{
					fmMode.ItemIndex = target.Index;
				}
				else
				{
					fmMode.ItemIndex = -1;
				}
				if (fmMode.ItemIndex != oldModeBlock)
				{
					fmMode.Links.Clear();
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
			{
				EventParameters allocationBlock = GetAllocationBlock(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
				{
					allocationBlock.Index = target.Index;
				}
				else
				{
					allocationBlock.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
			{
				ModelNodeData ssaFunction = GetSsaFunction(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
				{
					ssaFunction.ParentIndex = target.Index;
				}
				else
				{
					ssaFunction.ParentIndex = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSAFAILURE)
			{
				EventNode2 ssaFailure = GetSsaFailure(item.Index);
				// SSA failures nest under SSA function targets.
				if (target.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
				{
					ssaFailure.Index = target.Index;
				}
				else
				{
					ssaFailure.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSADOCUMENT)
			{
				FolderItem document = GetSsaDocument(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
				{
					document.Position = target.Index;
				}
				else
				{
					document.Position = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
			{
				TreeItemRecord documentGroup = GetSsaDocumentGroup(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
				{
					documentGroup.Index = target.Index;
				}
				else
				{
					documentGroup.Index = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
			{
				ProjectTreeItem detectionMethod = GetSsaDetectionMethod(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
				{
					detectionMethod.ParentIndex = target.Index;
				}
				else
				{
					detectionMethod.ParentIndex = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
			{
				ItemRecord detectionType = GetSsaDetectionMethodType(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
				{
					detectionType.Position = target.Index;
				}
				else
				{
					detectionType.Position = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSAEFFECT)
			{
				IntervalItem effect = GetSsaEffect(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
				{
					effect.ParentId = target.Index;
					// With target.Index -1 and Row between 0 and DefaultRetryCount - 1, Row is
					// also copied into Level. For example, Index -1, Row 2 and DefaultRetryCount 5
					// give ParentId -1 and Level 2; Row 5 would leave Level unchanged.
					if (target.Index == -1 && target.Row > -1 && target.Row < StartupManager.DefaultRetryCount)
					{
						effect.Level = target.Row;
					}
				}
				else
				{
					effect.ParentId = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
			{
				SsaEffectType effectType = GetSsaEffectType(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
				{
					effectType.ParentIndex = target.Index;
					// Same Row rule as for effects, stored into Category instead of Level.
					if (target.Index == -1 && target.Row > -1 && target.Row < StartupManager.DefaultRetryCount)
					{
						effectType.Category = target.Row;
					}
				}
				else
				{
					effectType.ParentIndex = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSAPHRASE)
			{
				NodeData phrase = GetSsaPhrase(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
				{
					phrase.ParentId = target.Index;
				}
				else
				{
					phrase.ParentId = -1;
				}
			}
			else if (item.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
			{
				TreeItemData phraseType = GetSsaPhraseType(item.Index);
				if (target.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
				{
					phraseType.Index = target.Index;
				}
				else
				{
					phraseType.Index = -1;
				}
			}
		}
		// FindLoopStart is checked only after all items have been reparented, because a loop can
		// come from the combination of pasted items. -1 means no loop was found.
		if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			int loopStart = DiagramRenderer.FindLoopStart();
			if (loopStart != -1)
			{
				// Each RBD item's parent is restored from the field saved in the first loop. The
				// method then returns without moving anything or setting IsLocked.
				DiagramRenderer.ResetSelectionFlags();
				for (int i = 0; i < StartupManager.clipboard.GetCount(); i++)
				{
					ObjectSlot item = StartupManager.clipboard.GetAt(i);
					if (item.Kind == FaultTreeModel.ObjectType.RBDBLOCK && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						ComponentRecord block = GetRbdBlock(item.Index);
						block.Depth = block.Margin;
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						SeriesItem repeatBlock = GetRbdRepeatBlock(item.Index);
						repeatBlock.SortOrder = repeatBlock.Flags;
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDNODE && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						CurveItem node = GetRbdNode(item.Index);
						node.ParentId = node.Rank;
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDCONNECTION && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						SectionLayout connection = GetRbdConnection(item.Index);
						connection.GroupId = connection.Priority;
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDLABEL && target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						TextAnnotation label = GetRbdLabel(item.Index);
						label.Index = label.Priority;
					}
				}
				MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - circular logic detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				return result;
			}
		}
		if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			// Measured again after reparenting, now with the first flag true. The difference from
			// pasteBounds gives the shift applied to every pasted block, repeat block, node and
			// label.
			BoundsD groupBounds = DiagramRenderer.GetGroupBounds(this, target.Index, true, false);
			// If the remeasured group has no positive extent, no item is shifted.
			if (groupBounds.Right > 0.0 && groupBounds.Bottom > 0.0)
			{
				// For example, pasteBounds Left 100, Top 50, Bottom 200 and groupBounds Left 40,
				// Top 10 with originY 20 give offsetX 60 and offsetY 50 + 200 - 10 + 20 = 260.
				// With useOrigin, offsetX also adds pasteBounds.Right.
				double offsetX = pasteBounds.Left - groupBounds.Left;
				if (useOrigin)
				{
					offsetX = pasteBounds.Left + pasteBounds.Right - groupBounds.Left;
				}
				double offsetY = pasteBounds.Top + pasteBounds.Bottom - groupBounds.Top + DiagramRenderer.originY;
				for (int i = 0; i < StartupManager.clipboard.GetCount(); i++)
				{
					ObjectSlot item = StartupManager.clipboard.GetAt(i);
					if (item.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						ComponentRecord block = GetRbdBlock(item.Index);
						block.StartRange.X += offsetX;
						block.StartRange.Y += offsetY;
						// Each shifted position is snapped after the offset is added, so pasted
						// items land on the renderer's snap positions.
						block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
					{
						SeriesItem repeatBlock = GetRbdRepeatBlock(item.Index);
						repeatBlock.Options.X += offsetX;
						repeatBlock.Options.Y += offsetY;
						repeatBlock.Options = DiagramRenderer.SnapPoint(repeatBlock.Options);
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDNODE)
					{
						CurveItem node = GetRbdNode(item.Index);
						node.Options.X += offsetX;
						node.Options.Y += offsetY;
						node.Options = DiagramRenderer.SnapPoint(node.Options);
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDCONNECTION)
					{
						SectionLayout connection = GetRbdConnection(item.Index);
						// Connections are not moved. They are reassigned to the target group and
						// activated, because their geometry comes from their endpoints.
						connection.GroupId = target.Index;
						connection.IsActive = true;
					}
					else if (item.Kind == FaultTreeModel.ObjectType.RBDLABEL)
					{
						TextAnnotation label = GetRbdLabel(item.Index);
						label.Format.X += offsetX;
						label.Format.Y += offsetY;
						label.Format = DiagramRenderer.SnapPoint(label.Format);
					}
				}
			}
			// An empty target group had its paste anchored at the origin, so the result is
			// recentred.
			if (useOrigin)
			{
				DiagramRenderer.CenterSelection(false);
			}
		}
		// Scans every RBD connection in the model, not only pasted ones. A connection is stale if
		// an endpoint's parent index differs from its GroupId, or if an endpoint is an Element
		// while the connection's Kind is Empty.
		SlotList staleConnections = new SlotList();
		for (int i = 0; i < RbdConnectionCount(); i++)
		{
			SectionLayout connection = GetRbdConnection(i);
			bool isStale = false;
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord block = GetRbdBlock(connection.PrimaryReference.Index);
				if (block.Depth != connection.GroupId)
				{
					isStale = true;
				}
				if (block.Kind == FaultTreeModel.ItemKind.Element && connection.Kind == FaultTreeModel.ItemKind.Empty)
				{
					isStale = true;
				}
			}
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem repeatBlock = GetRbdRepeatBlock(connection.PrimaryReference.Index);
				if (repeatBlock.SortOrder != connection.GroupId)
				{
					isStale = true;
				}
				if (repeatBlock.State == FaultTreeModel.ItemKind.Element && connection.Kind == FaultTreeModel.ItemKind.Empty)
				{
					isStale = true;
				}
			}
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem node = GetRbdNode(connection.PrimaryReference.Index);
				if (node.ParentId != connection.GroupId)
				{
					isStale = true;
				}
				if (node.State == FaultTreeModel.ItemKind.Element && connection.Kind == FaultTreeModel.ItemKind.Empty)
				{
					isStale = true;
				}
			}
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord block = GetRbdBlock(connection.SecondaryReference.Index);
				if (block.Depth != connection.GroupId)
				{
					isStale = true;
				}
				if (block.Kind == FaultTreeModel.ItemKind.Element && connection.Kind == FaultTreeModel.ItemKind.Empty)
				{
					isStale = true;
				}
			}
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem repeatBlock = GetRbdRepeatBlock(connection.SecondaryReference.Index);
				if (repeatBlock.SortOrder != connection.GroupId)
				{
					isStale = true;
				}
				if (repeatBlock.State == FaultTreeModel.ItemKind.Element && connection.Kind == FaultTreeModel.ItemKind.Empty)
				{
					isStale = true;
				}
			}
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem node = GetRbdNode(connection.SecondaryReference.Index);
				if (node.ParentId != connection.GroupId)
				{
					isStale = true;
				}
				if (node.State == FaultTreeModel.ItemKind.Element && connection.Kind == FaultTreeModel.ItemKind.Empty)
				{
					isStale = true;
				}
			}
			if (isStale)
			{
				// Stale slots are collected and handed over only after the scan. This way the
				// index i used to read each connection is not changed by CompactObjectLists while
				// the loop is still running.
				ObjectSlot staleSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDCONNECTION, this, i, -1, -1);
				staleConnections.Add(staleSlot);
			}
		}
		CompactObjectLists(staleConnections);
		// Hierarchy renaming runs only when this setting is on, and only for the kind of the first
		// clipboard item.
		if (StartupSettings.Settings.renameHierarchyCutAndPaste)
		{
			if (firstItem.Kind == FaultTreeModel.ObjectType.PDBLOCK)
			{
				DiagramRenderer.ParentForm.RenamePdBlockHierarchy(firstItem, true);
			}
			if (firstItem.Kind == FaultTreeModel.ObjectType.PDTASK)
			{
				DiagramRenderer.ParentForm.RenamePdTaskHierarchy(firstItem, true);
			}
			if (firstItem.Kind == FaultTreeModel.ObjectType.FMBLOCK)
			{
				DiagramRenderer.ParentForm.RenameFmBlockHierarchy(firstItem, true, false);
			}
			if (firstItem.Kind == FaultTreeModel.ObjectType.FMMODE)
			{
				FmMode mode = GetFmMode(firstItem.Index);
				// A failure mode is renamed directly from its new parent block index rather than
				// through a form-level hierarchy rename.
				mode.Name = BuildObjectName(FaultTreeModel.ObjectType.FMMODE, mode.ItemIndex);
			}
			if (firstItem.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
			{
				DiagramRenderer.ParentForm.RenameAllocationBlockHierarchy(firstItem, true);
			}
			if (firstItem.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
			{
				DiagramRenderer.ParentForm.RenameSsaFunctionHierarchy(firstItem, true, false);
			}
			else if (firstItem.Kind == FaultTreeModel.ObjectType.SSAFAILURE)
			{
				DiagramRenderer.ParentForm.RenameSsaFailure(firstItem);
			}
		}
		// Effect links are resolved whether or not renaming is enabled, since effect and effect
		// type parents may have just changed.
		if (firstItem.Kind == FaultTreeModel.ObjectType.SSAEFFECT || firstItem.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
		{
			AnalysisHelpers.ResolveLinks(this);
		}
		// Pasting FM blocks or FM modes clears the model caches after all reparenting and renaming
		// is done.
		if (firstItem.Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			ClearCaches();
		}
		if (firstItem.Kind == FaultTreeModel.ObjectType.FMMODE)
		{
			ClearCaches();
		}
		if (firstItem.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
		{
			ClearDirtyFlag();
		}
		// Reached only when no loop was found, so IsLocked marks a paste that went through.
		result.IsLocked = true;
		return result;
	}
	/// <summary>
	/// Adds the first clipboard item, which must be a gate or primary event, as a new input of the
	/// target gate. The item stays an input of any gate it already feeds. Each guard returns an
	/// unset StateFlags.
	/// </summary>
	public StateFlags AddGateInput(ObjectSlot target)
	{
		StateFlags result = new StateFlags();
		if (target.Kind != FaultTreeModel.ObjectType.GATE)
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
		ObjectSlot source = StartupManager.clipboard.GetAt(0);
		if (source.Kind != FaultTreeModel.ObjectType.GATE && source.Kind != FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			return result;
		}
		if (target.Index == -1)
		{
			return result;
		}
		LogicGate gate = target.Target.GetGate(target.Index);
		StartupManager.clipboard.GetFirstTarget();
		// An input of the same kind and index already on the gate aborts the paste with a message
		// before anything changes.
		for (int i = 0; i < gate.GetEntryCount(); i++)
		{
			GateNode input = gate.GetEntry(i);
			if (input.Kind == LogicGate.EntryKind.Gate && source.Kind == FaultTreeModel.ObjectType.GATE && input.Index == source.Index)
			{
				MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - input already there"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				return result;
			}
			if (input.Kind == LogicGate.EntryKind.PrimaryEvent && source.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && input.Index == source.Index)
			{
				MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - input already there"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				return result;
			}
		}
		// Gates for which IsRemovable returns false refuse any extra input.
		if (!DiagramRenderer.IsRemovable(gate))
		{
			MessageHelper.ShowMessage(Translator.Translate("Additional input not allowed for target gate type"));
			return result;
		}
		int inputIndex = -1;
		if (source.Kind == FaultTreeModel.ObjectType.GATE)
		{
			inputIndex = gate.AddEntry(LogicGate.EntryKind.Gate, source.Index);
		}
		else if (source.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			inputIndex = gate.AddEntry(LogicGate.EntryKind.PrimaryEvent, source.Index);
		}
		// The cycle search covers the whole tree of the target. On a cycle, the entry is removed
		// at the index AddEntry returned. The method still carries on to the repair, rank and
		// layout steps and sets IsLocked.
		SlotList circular = DiagramRenderer.FindCyclicGates(target.Target);
		if (circular.GetCount() > 0)
		{
			gate.RemoveEntryAt(inputIndex);
			MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - circular logic detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		// Runs on both the added and the rolled-back path, after which the gate type is normalized
		// for its new input count and the tree is ranked and laid out again.
		RepairOrphanedFailureModes();
		DiagramRenderer.NormalizeGateType(gate);
		AnalysisState.AssignGroupRanks(this);
		DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
		result.IsLocked = true;
		return result;
	}
	/// <summary>
	/// Moves the first clipboard item onto the target gate. A fault-tree label is reattached to the
	/// gate. A gate or primary event is appended as an input and detached from the gate given by
	/// the source slot's Row. Label moves across different trees change nothing but still relayout
	/// and set IsLocked.
	/// </summary>
	public StateFlags PasteGateOntoObject(ObjectSlot target)
	{
		StateFlags result = new StateFlags();
		if (target.Kind != FaultTreeModel.ObjectType.GATE)
		{
			return result;
		}
		if (target.Index == -1)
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
		ObjectSlot source = StartupManager.clipboard.GetAt(0);
		if (source.Kind == FaultTreeModel.ObjectType.FTLABEL)
		{
			Annotation3 label = GetFtLabel(source.Index);
			// A label's Index is the gate it hangs under, so pasting it onto that same gate is a
			// no-op.
			if (source.Target == target.Target && target.Index == label.Index)
			{
				return result;
			}
			if (source.Target == target.Target)
			{
				BoundsD labelBounds = new BoundsD();
				if (target.Kind == FaultTreeModel.ObjectType.GATE)
				{
					labelBounds = DiagramRenderer.GetSelectionBounds(false);
					// A selection measured at 0,0 falls back to a position of 100,100.
					if (labelBounds.Left == 0.0 && labelBounds.Top == 0.0)
					{
						labelBounds.Left = 100.0;
						labelBounds.Top = 100.0;
					}
				}
				label.Index = target.Index;
				label.Style.X = labelBounds.Left;
				// The label is placed 60 units past Top plus Bottom of the selection bounds, then
				// snapped to the fault-tree grid.
				label.Style.Y = labelBounds.Top + labelBounds.Bottom + 60.0;
				label.Style = DiagramRenderer.SnapToGridFaultTree(label.Style);
				label.ItemType = FaultTreeModel.ItemKind.Empty;
			}
			AnalysisState.AssignGroupRanks(this);
			DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
			result.IsLocked = true;
			return result;
		}
		else
		{
			if (source.Kind != FaultTreeModel.ObjectType.GATE && source.Kind != FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				return result;
			}
			LogicGate gate = target.Target.GetGate(target.Index);
			StartupManager.clipboard.GetFirstTarget();
			// Same duplicate check as AddGateInput: an identical input already on the target
			// aborts before any change.
			for (int i = 0; i < gate.GetEntryCount(); i++)
			{
				GateNode input = gate.GetEntry(i);
				if (input.Kind == LogicGate.EntryKind.Gate && source.Kind == FaultTreeModel.ObjectType.GATE && input.Index == source.Index)
				{
					MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - input already there"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
					return result;
				}
				if (input.Kind == LogicGate.EntryKind.PrimaryEvent && source.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && input.Index == source.Index)
				{
					MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - input already there"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
					return result;
				}
			}
			if (source.Kind == FaultTreeModel.ObjectType.GATE)
			{
				gate.AddEntry(LogicGate.EntryKind.Gate, source.Index);
			}
			else if (source.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				gate.AddEntry(LogicGate.EntryKind.PrimaryEvent, source.Index);
			}
			int removedIndex = -1;
			LogicGate previousParent = null;
			// Row holds the index of the gate the source was cut from; -1 means it had no previous
			// parent. Only the first matching input is removed, and its position is kept in
			// removedIndex for rollback.
			if (source.Row != -1)
			{
				previousParent = source.Target.GetGate(source.Row);
				for (int j = 0; j < previousParent.GetEntryCount(); j++)
				{
					GateNode input = previousParent.GetEntry(j);
					if (((input.Kind == LogicGate.EntryKind.Gate && source.Kind == FaultTreeModel.ObjectType.GATE) || (input.Kind == LogicGate.EntryKind.PrimaryEvent && source.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)) && source.Index == input.Index)
					{
						previousParent.RemoveEntryAt(j);
						removedIndex = j;
						break;
					}
				}
			}
			// The cycle check runs only when a gate was moved. On a cycle, the entry appended to
			// the target is removed from the end, and the source is reinserted into its previous
			// parent at its old position.
			if (source.Kind == FaultTreeModel.ObjectType.GATE)
			{
				SlotList circular = DiagramRenderer.FindCyclicGates(target.Target);
				if (circular.GetCount() > 0)
				{
					gate.RemoveEntryAt(gate.GetEntryCount() - 1);
					if (previousParent != null)
					{
						previousParent.InsertEntry(LogicGate.EntryKind.Gate, source.Index, removedIndex);
					}
					MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - circular logic detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				}
			}
			// Clipboard entries for the source tree are cleared after every move attempt,
			// including one undone by the cycle check, since Row may no longer describe the
			// source's parent.
			StartupManager.ClearClipboardFor(source.Target);
			if (previousParent != null)
			{
				// Both gates are normalized because one lost an input and the other gained one.
				DiagramRenderer.NormalizeGateType(previousParent);
			}
			DiagramRenderer.NormalizeGateType(gate);
			AnalysisState.AssignGroupRanks(this);
			DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
			result.IsLocked = true;
			return result;
		}
	}
}
