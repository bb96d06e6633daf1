internal partial class DiagramRenderer
{
	/// <summary>
	/// Splits an event tree at a column. It builds a full copy of the tree under the header's root
	/// branch and adds a new level after column in the copy. Each branch at column gets a new
	/// Success child and a new Failure child. Branches deeper than column are copied under both new
	/// children, one level lower. The old root is then passed to ImportFromSource, and the new root
	/// takes the old root's name. Unless branches is FailureSuccessBranches, only one new child per
	/// branch is kept.
	/// </summary>
	public static void InsertColumnBranch(FaultTreeModel model, int headerIndex, int column, ETAddColumnForm.ConnectionBranch branches)
	{
		EventSequence header = model.GetEtColumnHeader(headerIndex);
		header.GetItemCount();
		// Branch count before anything is added. The loops below use it so they visit only the
		// original branches; indices from branchCount upward are the new copies.
		int branchCount = model.EtBranchCount();
		int rootIndex = header.Index;
		EventNode root = model.GetEtBranch(rootIndex);
		// The new root copies the old root but keeps its own generated name. Its GroupIndex points
		// to itself, which makes it the group of the new tree.
		int newRootIndex = model.AddEtBranch(model.GetObjectCodeVariant(FaultTreeModel.ObjectType.ETBRANCH, true));
		EventNode newRoot = model.GetEtBranch(newRootIndex);
		string name = newRoot.Name;
		newRoot.CopyFrom(root);
		newRoot.Name = name;
		newRoot.GroupIndex = newRootIndex;
		// Both maps turn an original branch index into the index of its copy. successMap doubles
		// as the plain copy map, and failureMap is filled only where a subtree is copied twice.
		// Entries for branches outside this tree stay at the array default of 0.
		int[] successMap = new int[branchCount];
		int[] failureMap = new int[branchCount];
		successMap[rootIndex] = newRootIndex;
		failureMap[rootIndex] = -1;
		int newHeaderIndex = model.AddEtColumnHeader(model.GetObjectCode(FaultTreeModel.ObjectType.ETCOLUMNHEADER));
		EventSequence newHeader = model.GetEtColumnHeader(newHeaderIndex);
		newHeader.CopyFrom(header);
		newHeader.Index = newRootIndex;
		int selectedCopyIndex = -1;
		// Copies every branch of the tree at levels up to and including column, once each, in
		// index order. PrimaryIndex is the branch's level: the root is 0 and a child is its parent
		// plus 1, as UpdateBranchLevels sets it.
		for (int i = 0; i < branchCount; i++)
		{
			if (i == rootIndex)
			{
				continue;
			}
			EventNode branch = model.GetEtBranch(i);
			if (branch.GroupIndex == rootIndex && branch.PrimaryIndex <= column)
			{
				int copyIndex = model.AddEtBranch(model.GetObjectCode(FaultTreeModel.ObjectType.ETBRANCH));
				EventNode copy = model.GetEtBranch(copyIndex);
				name = copy.Name;
				copy.CopyFrom(branch);
				copy.Name = name;
				copy.GroupIndex = newRootIndex;
				successMap[i] = copyIndex;
				failureMap[i] = -1;
				// Remembers the copy of the branch whose index CharSpacing holds, so that
				// CharSpacing can be pointed at the copy at the end.
				if (i == model.CharSpacing)
				{
					selectedCopyIndex = copyIndex;
				}
			}
		}
		// Copies still hold their originals' parent indices, and this pass maps them onto the
		// copies. A level n parent sits at level n - 1, so it was copied above, or it is the root
		// and maps to newRootIndex. Either way its successMap entry is already set.
		for (int j = branchCount; j < model.EtBranchCount(); j++)
		{
			if (j == newRootIndex)
			{
				continue;
			}
			EventNode copy = model.GetEtBranch(j);
			copy.ParentIndex = successMap[copy.ParentIndex];
		}
		// For each original branch at exactly column, adds a Success child and a Failure child at
		// column + 1 under its copy. That branch's two map entries are then pointed at these
		// children, so the next pass hangs the deeper subtrees from them.
		for (int k = 0; k < branchCount; k++)
		{
			EventNode branch = model.GetEtBranch(k);
			if (branch.GroupIndex == rootIndex && branch.PrimaryIndex == column)
			{
				int parentIndex = successMap[k];
				int newIndex = model.AddEtBranch(model.GetObjectCode(FaultTreeModel.ObjectType.ETBRANCH));
				EventNode newBranch = model.GetEtBranch(newIndex);
				newBranch.GroupIndex = newRootIndex;
				newBranch.ParentIndex = parentIndex;
				newBranch.PrimaryIndex = column + 1;
				newBranch.Kind = EventNode.EventKind.Success;
				successMap[k] = newIndex;
				newIndex = model.AddEtBranch(model.GetObjectCode(FaultTreeModel.ObjectType.ETBRANCH));
				newBranch = model.GetEtBranch(newIndex);
				newBranch.GroupIndex = newRootIndex;
				newBranch.ParentIndex = parentIndex;
				newBranch.PrimaryIndex = column + 1;
				newBranch.Kind = EventNode.EventKind.Failure;
				failureMap[k] = newIndex;
			}
		}
		// Each branch below column is copied twice, one level deeper: once under the Success side
		// and once under the Failure side. Example with column 1: X at level 1 with child Y at
		// level 2 becomes X' with new S and F at level 2, plus Ys under S and Yf under F, both at
		// level 3. A parent's map entries change only when the loop reaches it, so a parent is
		// expected at a lower index than its children.
		for (int l = 0; l < branchCount; l++)
		{
			if (l == rootIndex)
			{
				continue;
			}
			EventNode branch = model.GetEtBranch(l);
			if (branch.GroupIndex == rootIndex && branch.PrimaryIndex > column)
			{
				int copyIndex = model.AddEtBranch(model.GetObjectCode(FaultTreeModel.ObjectType.ETBRANCH));
				EventNode copy = model.GetEtBranch(copyIndex);
				name = copy.Name;
				copy.CopyFrom(branch);
				copy.Name = name;
				copy.GroupIndex = newRootIndex;
				copy.ParentIndex = successMap[branch.ParentIndex];
				copy.PrimaryIndex = branch.PrimaryIndex + 1;
				successMap[l] = copyIndex;
				copyIndex = model.AddEtBranch(model.GetObjectCode(FaultTreeModel.ObjectType.ETBRANCH));
				copy = model.GetEtBranch(copyIndex);
				name = copy.Name;
				copy.CopyFrom(branch);
				copy.Name = name;
				copy.GroupIndex = newRootIndex;
				copy.ParentIndex = failureMap[branch.ParentIndex];
				copy.PrimaryIndex = branch.PrimaryIndex + 1;
				failureMap[l] = copyIndex;
			}
		}
		// Original branches whose TopIndex names the old root now name the new root. Labels
		// attached to the old root are moved the same way.
		for (int m = 0; m < branchCount; m++)
		{
			EventNode branch = model.GetEtBranch(m);
			if (branch.TopIndex == rootIndex)
			{
				branch.TopIndex = newRootIndex;
			}
		}
		for (int n = 0; n < model.EtLabelCount(); n++)
		{
			Annotation annotation = model.GetEtLabel(n);
			if (annotation.parentIndex == rootIndex)
			{
				annotation.parentIndex = newRootIndex;
			}
		}
		EventSequence.SyncItemCounts(model, newHeaderIndex);
		// Items from column + 1 on are shifted one place right, working back from the last item so
		// each one is copied before it is overwritten. Example with 5 items and column 1: item 4
		// takes item 3, item 3 takes item 2, and item 2 is then cleared to a blank SequenceItem.
		for (int itemIndex = newHeader.GetItemCount() - 1; itemIndex > column + 1; itemIndex--)
		{
			SequenceItem previousItem = newHeader.GetItem(itemIndex - 1);
			SequenceItem item = newHeader.GetItem(itemIndex);
			item.CopyFrom(previousItem);
		}
		SequenceItem emptyItem = new SequenceItem();
		SequenceItem insertedItem = newHeader.GetItem(column + 1);
		insertedItem.CopyFrom(emptyItem);
		// Names are captured before ImportFromSource. Afterwards the new root, the remembered copy
		// and the new header are found again by name rather than by the indices held here.
		string rootName = root.Name;
		string newRootName = newRoot.Name;
		string headerName = newHeader.Name;
		string selectedName = "";
		if (selectedCopyIndex != -1)
		{
			selectedName = model.GetEtBranch(selectedCopyIndex).Name;
		}
		model.ImportFromSource(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, rootIndex, -1, -1));
		// ScrollStep becomes the new root's index. CharSpacing becomes the remembered copy, or the
		// new root when there was none. When the new root is found, it takes the old root's name.
		model.ScrollStep = model.FindEtBranch(newRootName);
		model.CharSpacing = model.ScrollStep;
		if (selectedName.Length > 0)
		{
			model.CharSpacing = model.FindEtBranch(selectedName);
		}
		if (model.ScrollStep != -1)
		{
			EventNode movedRoot = model.GetEtBranch(model.ScrollStep);
			movedRoot.Name = rootName;
		}
		DragCount = model.FindEtColumnHeader(headerName);
		// FailureSuccessBranches keeps both new children. The other options keep one child per
		// branch.
		if (branches == ETAddColumnForm.ConnectionBranch.FailureSuccessBranches)
		{
			return;
		}
		SlotList removals = new SlotList();
		// Scans the new tree's column + 1 level, which holds only the Success and Failure children
		// added above. Each Success child becomes Failure for FailureBranch or Null for
		// NullBranch, and every other child there is queued for removal.
		for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
		{
			if (branchIndex == model.ScrollStep)
			{
				continue;
			}
			EventNode branch = model.GetEtBranch(branchIndex);
			if (branch.GroupIndex == model.ScrollStep && branch.PrimaryIndex == column + 1)
			{
				if (branch.Kind == EventNode.EventKind.Success)
				{
					if (branches == ETAddColumnForm.ConnectionBranch.FailureBranch)
					{
						branch.Kind = EventNode.EventKind.Failure;
					}
					else if (branches == ETAddColumnForm.ConnectionBranch.NullBranch)
					{
						branch.Kind = EventNode.EventKind.Null;
					}
				}
				else
				{
					removals.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, branchIndex, -1, -1));
				}
			}
		}
		// Removals are applied in one call after the scan, so the indices queued during the loop
		// keep pointing at the branches they named.
		model.CompactObjectLists(removals);
	}

	/// <summary>
	/// Removes level column from the header's tree and returns true. It returns false for column 0,
	/// the root level, or for a column past the header's items. Under each parent only the
	/// highest-indexed branch at column survives, and its children move up to that parent. The
	/// other branches at that level, and the header item for the column, are removed.
	/// </summary>
	public static bool RemoveColumnBranch(int headerIndex, int column)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		EventSequence header = model.GetEtColumnHeader(headerIndex);
		int itemCount = header.GetItemCount();
		if (column < 1 || column >= itemCount)
		{
			return false;
		}
		model.ResetAll();
		int branchCount = model.EtBranchCount();
		// keptChild records, per parent index, the last child at column seen so far. OrderIndex is
		// cleared on every branch and reused as a mark, where 99 means kept for now.
		int[] keptChild = new int[branchCount];
		for (int i = 0; i < branchCount; i++)
		{
			EventNode branch = model.GetEtBranch(i);
			keptChild[i] = -1;
			branch.OrderIndex = 0;
		}
		// Index order picks the survivor: when a later child of the same parent is found, the
		// earlier one is unmarked. Example: parent P with children at indices 5 and 7 keeps 7 and
		// unmarks 5.
		for (int j = 0; j < branchCount; j++)
		{
			EventNode branch = model.GetEtBranch(j);
			if (branch.GroupIndex != header.Index || branch.PrimaryIndex != column || branch.ParentIndex == -1)
			{
				continue;
			}
			if (keptChild[branch.ParentIndex] != -1)
			{
				EventNode previous = model.GetEtBranch(keptChild[branch.ParentIndex]);
				previous.OrderIndex = 0;
			}
			keptChild[branch.ParentIndex] = j;
			branch.OrderIndex = 99;
		}
		// First removal: every unmarked branch at column in this tree. The marks live on the
		// branch objects, so they can still be read after CompactObjectLists, and the loops from
		// here on use the current EtBranchCount.
		SlotList removals = new SlotList();
		for (int k = 0; k < branchCount; k++)
		{
			EventNode branch = model.GetEtBranch(k);
			if (branch.GroupIndex == header.Index && branch.PrimaryIndex == column && branch.OrderIndex != 99)
			{
				removals.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, k, -1, -1));
			}
		}
		if (removals.GetCount() > 0)
		{
			model.CompactObjectLists(removals);
		}
		// Children of the kept branches are reattached to their grandparent. Then every level
		// deeper than column drops by one, so the subtree takes the removed level's place.
		for (int l = 0; l < model.EtBranchCount(); l++)
		{
			EventNode branch = model.GetEtBranch(l);
			if (branch.GroupIndex == header.Index && branch.PrimaryIndex == column + 1)
			{
				EventNode parent = model.GetEtBranch(branch.ParentIndex);
				branch.ParentIndex = parent.ParentIndex;
			}
		}
		for (int m = 0; m < model.EtBranchCount(); m++)
		{
			EventNode branch = model.GetEtBranch(m);
			if (branch.GroupIndex == header.Index && branch.PrimaryIndex > column)
			{
				branch.PrimaryIndex--;
			}
		}
		// Second removal: the kept branches themselves, still at level column, now that no
		// children point at them.
		removals = new SlotList();
		for (int n = 0; n < model.EtBranchCount(); n++)
		{
			EventNode branch = model.GetEtBranch(n);
			if (branch.GroupIndex == header.Index && branch.OrderIndex == 99)
			{
				removals.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, n, -1, -1));
			}
		}
		if (removals.GetCount() > 0)
		{
			model.CompactObjectLists(removals);
		}
		// The header item for the column is removed last, and then the selection is reset.
		header.RemoveItemAt(column);
		DiagramRenderer.ResetSelection();
		return true;
	}

	/// <summary>
	/// Recomputes PrimaryIndex as tree depth for branches from startIndex on, with the root at 0
	/// and each child one more than its parent. It then syncs the header item counts of every group
	/// it touched. Branches before startIndex keep their levels and can still serve as parents.
	/// </summary>
	public static void UpdateBranchLevels(FaultTreeModel model, int startIndex)
	{
		System.Collections.Generic.List<int> groups = new System.Collections.Generic.List<int>();
		for (int i = startIndex; i < model.EtBranchCount(); i++)
		{
			EventNode branch = model.GetEtBranch(i);
			// -1 marks a level not yet known. The distinct GroupIndex values collected here decide
			// which headers get synced.
			branch.PrimaryIndex = -1;
			if (!groups.Contains(branch.GroupIndex))
			{
				groups.Add(branch.GroupIndex);
			}
		}
		bool changed;
		// Sweeps repeat until one changes nothing, because a sweep can only fill in a branch whose
		// parent's level is already known. Example: a child at 2, its parent at 5 and the root at
		// 8. Sweep 1 sets 8 to 0, sweep 2 sets 5 to 1, sweep 3 sets 2 to 2, and sweep 4 stops. A
		// branch whose parent never resolves stays at -1.
		do
		{
			changed = false;
			for (int k = startIndex; k < model.EtBranchCount(); k++)
			{
				EventNode branch = model.GetEtBranch(k);
				if (branch.PrimaryIndex != -1)
				{
					continue;
				}
				if (branch.ParentIndex == -1)
				{
					branch.PrimaryIndex = 0;
					changed = true;
					continue;
				}
				EventNode parent = model.GetEtBranch(branch.ParentIndex);
				if (parent.PrimaryIndex == -1)
				{
					continue;
				}
				branch.PrimaryIndex = parent.PrimaryIndex + 1;
				changed = true;
			}
		}
		while (changed);
		for (int l = 0; l < groups.Count; l++)
		{
			// Groups with no header, where FindGroupIndex returns -1, are skipped.
			int headerIndex = FaultTreeModel.FindGroupIndex(model, groups[l]);
			if (headerIndex != -1)
			{
				EventSequence.SyncItemCounts(model, headerIndex);
			}
		}
	}

	/// <summary>
	/// Sets drag-over feedback from the hit object and the tree-view item being dragged
	/// (TreeViewBuilder.CurrentTarget). A consequence may land on a branch whose level is one less
	/// than GetNextChildIndex for its group. A gate or primary event may land on a column header,
	/// and a library bitmap on a label. Everything else shows None.
	/// </summary>
	public static void UpdateDragEffectEventTree(System.Windows.Forms.DragEventArgs e)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
		point = Canvas.PointToClient(point);
		ObjectSlot hit = HitTest(point.X, point.Y);
		if (hit.Kind == FaultTreeModel.ObjectType.ETBRANCH)
		{
			if (TreeViewBuilder.CurrentTarget.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || TreeViewBuilder.CurrentTarget.Index == -1)
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}
			EventNode branch = model.GetEtBranch(hit.Index);
			int nextChild = FaultTreeModel.GetNextChildIndex(model, branch.GroupIndex);
			if (branch.PrimaryIndex == nextChild - 1)
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}
			else
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
			}
		}
		else if (hit.Kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
		{
			if (TreeViewBuilder.CurrentTarget.Index == -1 || (TreeViewBuilder.CurrentTarget.Kind != FaultTreeModel.ObjectType.GATE && TreeViewBuilder.CurrentTarget.Kind != FaultTreeModel.ObjectType.PRIMARYEVENT))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
			}
			else
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}
		}
		else if (hit.Kind == FaultTreeModel.ObjectType.ETLABEL)
		{
			if (TreeViewBuilder.CurrentTarget.Index == -1 || TreeViewBuilder.CurrentTarget.Kind != FaultTreeModel.ObjectType.LIBRARYBITMAP)
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
			}
			else
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}
		}
		else
		{
			e.Effect = System.Windows.Forms.DragDropEffects.None;
		}
	}

	/// <summary>
	/// Repeats the checks of UpdateDragEffectEventTree and applies the drop. A consequence is
	/// stored in branch.StateValues at the slot given by the consequence's own Index. A gate or
	/// event sets the header item under hit.Row. These two reset the fault tree analysis state,
	/// while a bitmap on a label only sets groupIndex and locks the label.
	/// </summary>
	public static void DropItem(System.Windows.Forms.DragEventArgs e)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
		point = Canvas.PointToClient(point);
		ObjectSlot hit = HitTest(point.X, point.Y);
		if (hit.Kind == FaultTreeModel.ObjectType.ETBRANCH)
		{
			if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.CONSEQUENCE && TreeViewBuilder.CurrentTarget.Index != -1)
			{
				EventNode branch = model.GetEtBranch(hit.Index);
				int nextChild = FaultTreeModel.GetNextChildIndex(model, branch.GroupIndex);
				if (branch.PrimaryIndex == nextChild - 1)
				{
					ItemSettings consequence = model.GetConsequence(TreeViewBuilder.CurrentTarget.Index);
					branch.StateValues[consequence.Index] = TreeViewBuilder.CurrentTarget.Index;
					model.ResetState(AnalysisState.SearchMode.FaultTree);
					DiagramRenderer.RefreshDiagram();
				}
			}
		}
		else if (hit.Kind == FaultTreeModel.ObjectType.ETLABEL)
		{
			if (TreeViewBuilder.CurrentTarget.Index != -1)
			{
				Annotation annotation = model.GetEtLabel(hit.Index);
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
				{
					annotation.groupIndex = TreeViewBuilder.CurrentTarget.Index;
					annotation.locked = true;
					DiagramRenderer.RefreshDiagram();
				}
			}
		}
		else if (hit.Kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER && TreeViewBuilder.CurrentTarget.Index != -1)
		{
			EventSequence header = model.GetEtColumnHeader(hit.Index);
			// hit.Row picks the header item, and rows outside the header's items are ignored.
			if (hit.Row >= 0 && hit.Row < header.GetItemCount())
			{
				SequenceItem item = header.GetItem(hit.Row);
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.GATE)
				{
					item.GateIndex = TreeViewBuilder.CurrentTarget.Index;
					item.Kind = SequenceItem.NodeKind.Gate;
					model.ResetState(AnalysisState.SearchMode.FaultTree);
					DiagramRenderer.RefreshDiagram();
				}
				else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
				{
					item.EventIndex = TreeViewBuilder.CurrentTarget.Index;
					item.Kind = SequenceItem.NodeKind.Event;
					model.ResetState(AnalysisState.SearchMode.FaultTree);
					DiagramRenderer.RefreshDiagram();
				}
			}
		}
	}

	/// <summary>
	/// Must run before any other member uses Canvas, the scrollbars, the cursors, the bitmaps or
	/// the point arrays. owner is cast to mainForm, so any other type throws InvalidCastException.
	/// Cursors and bitmaps are loaded from resources embedded with owner's type.
	/// </summary>
	public static void LoadResources(object owner, System.Windows.Forms.PictureBox canvas, System.Windows.Forms.ScrollBar horizontal, System.Windows.Forms.ScrollBar vertical)
	{
		ParentForm = (ReliabilityWorkbench.mainForm)owner;
		Canvas = canvas;
		// The canvas raises drag-and-drop events only while AllowDrop is set.
		Canvas.AllowDrop = true;
		horizontalScrollBar = horizontal;
		verticalScrollBar = vertical;
		cursorMode = CursorMode.Select;
		addBlockCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddBlock.cur");
		addNodeCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddNode.cur");
		addHVConnectionCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddHVConnection.cur");
		addDiagonalConnectionCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddDiagonalConnection.cur");
		addGateCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddGate.cur");
		addPrimaryEventCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddPrimaryEvent.cur");
		addTextLabelCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddTextLabel.cur");
		addNoteLabelCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddNoteLabel.cur");
		addHyperlinkLabelCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddHyperlinkLabel.cur");
		addStateCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddState.cur");
		addTransitionCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddTransition.cur");
		addTransitionBCCursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddTransitionBC.cur");
		addTransitionBACursor = new System.Windows.Forms.Cursor(owner.GetType(), "ResourceLibrary.AddTransitionBA.cur");
		anchorImage = new System.Drawing.Bitmap(owner.GetType(), "ResourceLibrary.Shift.bmp");
		noteBitmap = new System.Drawing.Bitmap(owner.GetType(), "ResourceLibrary.Note.bmp");
		hyperlinkBitmap = new System.Drawing.Bitmap(owner.GetType(), "ResourceLibrary.Hyperlink.bmp");
		ccfSymbolBitmap = new System.Drawing.Bitmap(owner.GetType(), "ResourceLibrary.CCFSymbol.bmp");
		noteSelectedBitmap = new System.Drawing.Bitmap(owner.GetType(), "ResourceLibrary.NoteSelected.bmp");
		hyperlinkSelectedBitmap = new System.Drawing.Bitmap(owner.GetType(), "ResourceLibrary.HyperlinkSelected.bmp");
		ccfSymbolSelectedBitmap = new System.Drawing.Bitmap(owner.GetType(), "ResourceLibrary.CCFSymbolSelected.bmp");
		DragItem = new ObjectSlot();
		lastPoint = new Point2D();
		selectionEnd = new Point2D();
		// Each eight-slot point array gets its own instance per slot. handlePoints is read at
		// indices 0 to 7 by the handle hit test in UpdateCursor(MouseEventArgs).
		ResizeHandles = new PointF2D[8];
		for (int i = 0; i < 8; i++)
		{
			ResizeHandles[i] = new PointF2D();
		}
		pendingTarget = new ObjectSlot();
		connectorPath = new BoundsD();
		dragAnchor = new Point2D();
		dragOffset = new Point2D();
		PivotHandle = new PointF2D();
		CurrentTarget = new ObjectSlot();
		// -1 indices and NULLOBJECT mean nothing is selected, hovered or set.
		selectedObjectType = FaultTreeModel.ObjectType.NULLOBJECT;
		SelectedIndex = -1;
		HoverIndex = -1;
		focusRect = new PointF2D();
		focusTarget = new ObjectSlot();
		gridCells = new PointF2D[8];
		for (int j = 0; j < 8; j++)
		{
			gridCells[j] = new PointF2D();
		}
		dragBounds = new BoundsD();
		dragCurrentWorld = new Point2D();
		dragOffset2 = new Point2D();
		dragStartHit = new ObjectSlot();
		anchorRect = new PointF2D();
		anchorTarget = new ObjectSlot();
		dragPorts = new PointF2D[8];
		for (int k = 0; k < 8; k++)
		{
			dragPorts[k] = new PointF2D();
		}
		dragBounds2 = new BoundsD();
		dragPoint2 = new Point2D();
		dragOffset3 = new Point2D();
		ActiveSelection = new ObjectSlot();
		LoadCurveTables();
		SelectedObjectType = FaultTreeModel.ObjectType.NULLOBJECT;
		DragCount = -1;
		FillColorIndex = -1;
		handlePoints = new PointF2D[8];
		for (int l = 0; l < 8; l++)
		{
			handlePoints[l] = new PointF2D();
		}
		candidateTarget = new ObjectSlot();
		dragBounds3 = new BoundsD();
		dragPoint = new Point2D();
		dragGrabOffset = new Point2D();
		badgeAnchor = new PointF2D();
		BorderColorIndex = -1;
		cachedTarget = new ObjectSlot();
	}

	/// <summary>
	/// SnapToGridCore truncates GridStepX and GridHeight to int, so both must stay at 1 or above.
	/// With GridHeight 15 the half step is 7: y = 22 gives 1 row with remainder 7, which is not
	/// over 7, so it snaps to 15, while y = 23 snaps to 30.
	/// </summary>
	public static void InitializeDefaultSizes()
	{
		LoopOffsetY = 0.25;
		DefaultGridSize = 32.0;
		originX = 25.0;
		originY = 15.0;
		MinZoom = 0.1;
		MaxZoom = 100.0;
		DefaultScaleX = 50.0;
		ArrowSize = 80.0;
		DefaultEventWidth = 25.0;
		DefaultEventHeight = 40.0;
		DefaultLabelWidth = 10.0;
		DefaultLabelHeight = 16.0;
		GateWidth = 100.0;
		GateHeight = 120.0;
		CellWidth = 1.0;
		CellHeight = 1.0;
		MinZoom2 = 0.25;
		MaxZoom2 = 32.0;
		GridStepX = 25.0;
		GridHeight = 15.0;
	}

	/// <summary>
	/// Invalidate only queues a repaint, and drawing happens in the canvas's next Paint.
	/// </summary>
	public static void RefreshDiagram()
	{
		Canvas.Invalidate();
	}

	/// <summary>
	/// Picks the painter for the active module. The RBD branch calls the float overload, which is a
	/// different method from this one. For any other module nothing is drawn.
	/// </summary>
	public static void PaintDiagram(int x, int y, System.Drawing.Graphics graphics)
	{
		StartupManager.GetCurrentProject();
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			DiagramRenderer.PaintDiagram((float)x, (float)y, graphics);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			DiagramRenderer.RenderDiagram(x, y, graphics);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
		{
			DiagramRenderer.DrawDiagram(x, y, graphics);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
		{
			DiagramRenderer.DrawDiagramMarkov(x, y, graphics);
		}
	}

	/// <summary>
	/// The note box is sized to the measured text, not to the given rectangle. The width, raised to
	/// at least 10, only sets the wrap width, and the clamped height does not affect the box.
	/// Colours and fonts come from the pop-up settings, with separate sets for notes and
	/// hyperlinks.
	/// </summary>
	public static void DrawPopUpNote(float right, float bottom, System.Drawing.Graphics graphics, string text, float left, float top, bool isHyperlink)
	{
		float width = right - left;
		float height = bottom - top;
		if (width < 10f)
		{
			width = 10f;
		}
		if (height < 10f)
		{
			height = 10f;
		}
		System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
		System.Drawing.SolidBrush textBrush;
		if (!isHyperlink)
		{
			textBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(StartupSettings.Settings.fontPopUpNotesColor));
		}
		else
		{
			textBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(StartupSettings.Settings.fontPopUpHyperlinkColor));
		}
		System.Drawing.SizeF maxSize = new System.Drawing.SizeF(width, height);
		System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
		stringFormat.LineAlignment = System.Drawing.StringAlignment.Near;
		stringFormat.Trimming = System.Drawing.StringTrimming.None;
		System.Drawing.Font font = null;
		if (!isHyperlink)
		{
			font = new System.Drawing.Font(StartupSettings.Settings.fontPopUpNotesName, StartupSettings.Settings.fontPopUpNotesSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontPopUpNotesStyle);
		}
		else
		{
			font = new System.Drawing.Font(StartupSettings.Settings.fontPopUpHyperlinkName, StartupSettings.Settings.fontPopUpHyperlinkSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontPopUpHyperlinkStyle);
		}
		// MeasureString wraps at the given width, so long text makes the box taller rather than
		// wider.
		System.Drawing.SizeF textSize = graphics.MeasureString(text, font, (int)maxSize.Width, stringFormat);
		System.Drawing.RectangleF layoutRectangle = new System.Drawing.RectangleF(left, top, textSize.Width, textSize.Height);
		System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.LightYellow);
		graphics.FillRectangle(brush, left, top, textSize.Width, textSize.Height);
		graphics.DrawRectangle(pen, left, top, textSize.Width, textSize.Height);
		graphics.DrawString(text, font, textBrush, layoutRectangle, stringFormat);
	}

	public static bool HasFocus()
	{
		return Canvas.Focused;
	}

	/// <summary>
	/// Returns the current selection for the active module. For the event tree it returns
	/// CreateEmptySelection's list. For Markov with no model open (BlockCount -1) it returns an
	/// empty list instead of calling GetAllHitObjects.
	/// </summary>
	public static SlotList GetSelectionList()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			return DiagramRenderer.GetAllObjects();
		}
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			return DiagramRenderer.GetHitTargets();
		}
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
		{
			return DiagramRenderer.CreateEmptySelection();
		}
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov && model.BlockCount != -1)
		{
			return DiagramRenderer.GetAllHitObjects();
		}
		return new SlotList();
	}

	/// <summary>
	/// Sets the tool cursor for cursorMode from the cursors loaded in LoadResources. Select falls
	/// back to the default cursor. The resize and move cursors come from the overload that takes
	/// MouseEventArgs.
	/// </summary>
	public static void UpdateCursor(System.EventArgs e)
	{
		if (cursorMode == CursorMode.Block)
		{
			Canvas.Cursor = addBlockCursor;
		}
		else if (cursorMode == CursorMode.Node)
		{
			Canvas.Cursor = addNodeCursor;
		}
		else if (cursorMode == CursorMode.Connection)
		{
			Canvas.Cursor = addHVConnectionCursor;
		}
		else if (cursorMode == CursorMode.DiagonalConnection)
		{
			Canvas.Cursor = addDiagonalConnectionCursor;
		}
		else if (cursorMode == CursorMode.Gate)
		{
			Canvas.Cursor = addGateCursor;
		}
		else if (cursorMode == CursorMode.Event)
		{
			Canvas.Cursor = addPrimaryEventCursor;
		}
		else if (cursorMode == CursorMode.Label)
		{
			Canvas.Cursor = addTextLabelCursor;
		}
		else if (cursorMode == CursorMode.Note)
		{
			Canvas.Cursor = addNoteLabelCursor;
		}
		else if (cursorMode == CursorMode.Hyperlink)
		{
			Canvas.Cursor = addHyperlinkLabelCursor;
		}
		else if (cursorMode == CursorMode.State)
		{
			Canvas.Cursor = addStateCursor;
		}
		else if (cursorMode == CursorMode.Transition)
		{
			Canvas.Cursor = addTransitionCursor;
		}
		else if (cursorMode == CursorMode.TransitionBC)
		{
			Canvas.Cursor = addTransitionBCCursor;
		}
		else if (cursorMode == CursorMode.TransitionBA)
		{
			Canvas.Cursor = addTransitionBACursor;
		}
		else
		{
			Canvas.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	public static void HandleCanvasMouseLeave(System.EventArgs e)
	{
		StartupManager.GetCurrentProject();
		// The cursor is reset before the module handler runs, so the handler can still set its
		// own.
		Canvas.Cursor = System.Windows.Forms.Cursors.Default;
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			DiagramRenderer.HandleMouseLeaveRbd(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			DiagramRenderer.HandleMouseLeaveFaultTree(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
		{
			DiagramRenderer.HandleMouseLeave(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
		{
			DiagramRenderer.ResetDragState(e);
		}
	}

	public static void HandleCanvasMouseDown(System.Windows.Forms.MouseEventArgs e)
	{
		// Set before the module handler runs, so the handler and UpdateCursor(MouseEventArgs)
		// already see a drag in progress. Mouse-up and ClearHoverState clear it.
		IsDragInProgress = true;
		StartupManager.GetCurrentProject();
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			DiagramRenderer.HandleMouseDownRbd(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			DiagramRenderer.HandleMouseDownFaultTree(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
		{
			DiagramRenderer.HandleMouseDown(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
		{
			DiagramRenderer.OnMouseDown(e);
		}
	}

	public static void HandleCanvasMouseUp(System.Windows.Forms.MouseEventArgs e)
	{
		// Cleared before the module handler runs, so the handler sees no drag. The other views are
		// refreshed only after the handler has finished.
		IsDragInProgress = false;
		StartupManager.GetCurrentProject();
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			DiagramRenderer.HandleMouseUpRbd(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			DiagramRenderer.HandleMouseUpFaultTree(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
		{
			DiagramRenderer.HandleMouseUp(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
		{
			DiagramRenderer.OnMouseUp(e);
		}
		StartupManager.RefreshViews(true, false);
	}

	public static void HandleCanvasMouseMove(System.Windows.Forms.MouseEventArgs e)
	{
		StartupManager.GetCurrentProject();
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			DiagramRenderer.HandleMouseMoveRbd(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			DiagramRenderer.HandleMouseMoveFaultTree(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
		{
			DiagramRenderer.HandleMouseMove(e);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
		{
			DiagramRenderer.OnMouseMove(e);
		}
	}

	public static void SetCursorMode(CursorMode mode)
	{
		cursorMode = mode;
	}

	public static bool IsCtrlDown()
	{
		return Calbezo.Reporting.Service.IsCtrlKeyDown();
	}

	public static bool IsShiftDown()
	{
		return Calbezo.Reporting.Service.IsShiftKeyDown();
	}

	public static CursorMode GetCursorMode()
	{
		return cursorMode;
	}

	/// <summary>
	/// On screen a selected item uses the selected bitmap, but while printing the plain bitmap is
	/// always drawn. DrawHyperlink and DrawCcfSymbol follow the same rule.
	/// </summary>
	public static void DrawNote(System.Drawing.Graphics graphics, float x, float y, float size, bool selected)
	{
		if (selected && !isPrinting)
		{
			graphics.DrawImage(noteSelectedBitmap, x, y, size, size);
		}
		else
		{
			graphics.DrawImage(noteBitmap, x, y, size, size);
		}
	}

	public static void DrawHyperlink(System.Drawing.Graphics graphics, float x, float y, float size, bool selected)
	{
		if (selected && !isPrinting)
		{
			graphics.DrawImage(hyperlinkSelectedBitmap, x, y, size, size);
		}
		else
		{
			graphics.DrawImage(hyperlinkBitmap, x, y, size, size);
		}
	}

	public static void DrawCcfSymbol(System.Drawing.Graphics graphics, float x, float y, float size, bool selected)
	{
		if (selected && !isPrinting)
		{
			graphics.DrawImage(ccfSymbolSelectedBitmap, x, y, size, size);
		}
		else
		{
			graphics.DrawImage(ccfSymbolBitmap, x, y, size, size);
		}
	}

	public static void OpenHyperlink(string target)
	{
		try
		{
			// Hover and drag state are cleared before the process starts. target goes to Process
			// as a file name, and any exception thrown while starting is shown in a dialog instead
			// of propagating.
			DiagramRenderer.ClearHoverState();
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			process.StartInfo.FileName = target;
			process.Start();
		}
		catch (System.Exception exception)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), exception, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}
	}

	public static void ClearHoverState()
	{
		// The four slots are reset in place with CopyFrom rather than replaced, and then the
		// canvas is repainted.
		IsDragInProgress = false;
		ObjectSlot empty = new ObjectSlot();
		CurrentTarget.CopyFrom(empty);
		dragStartHit.CopyFrom(empty);
		ActiveSelection.CopyFrom(empty);
		cachedTarget.CopyFrom(empty);
		DiagramRenderer.RefreshDiagram();
	}

	public static System.Drawing.Pen CreatePen(System.Drawing.Color color, float width)
	{
		// When printing, line widths are scaled by diagramReportLineWidth / 72. For example, width
		// 2 with a setting of 36 gives a pen of width 1. On screen the width is used as given.
		if (isPrinting)
		{
			return new System.Drawing.Pen(color, width * (float)StartupSettings.Settings.diagramReportLineWidth / 72f);
		}
		return new System.Drawing.Pen(color, width);
	}
}
