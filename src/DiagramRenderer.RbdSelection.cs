/*
 * Works on the Rbd objects of the project that StartupManager returns (blocks, repeat blocks,
 * nodes, connections and labels) for group bounds, selection lists, hit testing, collision checks,
 * loop detection, naming and drag-and-drop. Selection is kept in per-object boolean flags:
 * IsHidden on blocks, IsEnabled on repeat blocks and nodes, IsActive on connections and IsVisible
 * on labels. CollectObjectsOfType and the selectedOnly paths read these flags, and
 * ResetSelectionFlags clears them. The mouse methods share the renderer's static Canvas,
 * CurrentTarget, ResizeHandles and drag state. Drops from the tree depend on
 * TreeViewBuilder.CurrentTarget, and DropOntoObject repeats the checks of UpdateDragEffectRbd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Returns the box around every object whose group field equals groupIndex. Left and Top hold
	/// the corner, but Right and Bottom hold the width and height. For example, a block at X=10
	/// with width 40 and a node at X=70 with Scale 5 give Left=10, right edge 75 and Right=65.
	/// </summary>
	public static BoundsD GetGroupBounds(FaultTreeModel model, int groupIndex, bool selectedOnly, bool includeConnections)
	{
		BoundsD bounds = new BoundsD();
		// The right and bottom edges are kept as absolute coordinates here and only become a width
		// and height at the end.
		double right = 0.0;
		double bottom = 0.0;
		// Stays false until an object qualifies. The first object then sets all four edges
		// outright, whatever their starting values.
		bool found = false;
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			// Blocks belong to a group through Depth, repeat blocks through SortOrder, nodes
			// through ParentId, labels through Index and connections through GroupId.
			if (groupIndex != block.Depth)
			{
				continue;
			}
			// With selectedOnly set, only objects whose selection flag is raised count.
			if (selectedOnly && !block.IsHidden)
			{
				continue;
			}
			if (!found || block.StartRange.X < bounds.Left)
			{
				bounds.Left = block.StartRange.X;
			}
			if (!found || block.StartRange.X + block.Width > right)
			{
				right = block.StartRange.X + block.Width;
			}
			if (!found || block.StartRange.Y < bounds.Top)
			{
				bounds.Top = block.StartRange.Y;
			}
			if (!found || block.StartRange.Y + block.Height > bottom)
			{
				bottom = block.StartRange.Y + block.Height;
			}
			found = true;
		}
		for (int j = 0; j < model.RbdRepeatBlockCount(); j++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(j);
			if (groupIndex != repeatBlock.SortOrder)
			{
				continue;
			}
			if (selectedOnly && !repeatBlock.IsEnabled)
			{
				continue;
			}
			if (!found || repeatBlock.Options.X < bounds.Left)
			{
				bounds.Left = repeatBlock.Options.X;
			}
			if (!found || repeatBlock.Options.X + repeatBlock.Width > right)
			{
				right = repeatBlock.Options.X + repeatBlock.Width;
			}
			if (!found || repeatBlock.Options.Y < bounds.Top)
			{
				bounds.Top = repeatBlock.Options.Y;
			}
			if (!found || repeatBlock.Options.Y + repeatBlock.Height > bottom)
			{
				bottom = repeatBlock.Options.Y + repeatBlock.Height;
			}
			found = true;
		}
		for (int k = 0; k < model.RbdNodeCount(); k++)
		{
			CurveItem node = model.GetRbdNode(k);
			if (groupIndex != node.ParentId)
			{
				continue;
			}
			if (selectedOnly && !node.IsEnabled)
			{
				continue;
			}
			// A node is drawn around its centre, so Scale acts as a half-size and is applied on
			// both sides.
			if (!found || node.Options.X - node.Scale < bounds.Left)
			{
				bounds.Left = node.Options.X - node.Scale;
			}
			if (!found || node.Options.X + node.Scale > right)
			{
				right = node.Options.X + node.Scale;
			}
			if (!found || node.Options.Y - node.Scale < bounds.Top)
			{
				bounds.Top = node.Options.Y - node.Scale;
			}
			if (!found || node.Options.Y + node.Scale > bottom)
			{
				bottom = node.Options.Y + node.Scale;
			}
			found = true;
		}
		for (int l = 0; l < model.RbdLabelCount(); l++)
		{
			TextAnnotation label = model.GetRbdLabel(l);
			double labelWidth = label.Width;
			double labelHeight = label.Height;
			// Note and Hyperlink labels take a fixed 16 by 16 footprint in place of their stored
			// size. This is worked out before the group test but is only used for labels that pass
			// it.
			if (label.Kind == TextAnnotation.AnnotationKind.Note || label.Kind == TextAnnotation.AnnotationKind.Hyperlink)
			{
				labelWidth = 16.0;
				labelHeight = 16.0;
			}
			if (groupIndex != label.Index)
			{
				continue;
			}
			if (selectedOnly && !label.IsVisible)
			{
				continue;
			}
			if (!found || label.Format.X < bounds.Left)
			{
				bounds.Left = label.Format.X;
			}
			if (!found || label.Format.X + labelWidth > right)
			{
				right = label.Format.X + labelWidth;
			}
			if (!found || label.Format.Y < bounds.Top)
			{
				bounds.Top = label.Format.Y;
			}
			if (!found || label.Format.Y + labelHeight > bottom)
			{
				bottom = label.Format.Y + labelHeight;
			}
			found = true;
		}
		// Connections can only widen the box horizontally, and they never set found. A group that
		// holds nothing but connections therefore still returns empty bounds.
		if (includeConnections)
		{
			for (int m = 0; m < model.RbdConnectionCount(); m++)
			{
				SectionLayout connection = model.GetRbdConnection(m);
				if (groupIndex != connection.GroupId)
				{
					continue;
				}
				// Only horizontal connections are measured.
				if (!connection.Orientation.Equals(SectionLayout.Orientation2.Horizontal))
				{
					continue;
				}
				if (selectedOnly && !connection.IsActive)
				{
					continue;
				}
				double startX = 0.0;
				double endX = 0.0;
				// The start is taken as the right edge of the primary object, and the end further
				// down as the left edge of the secondary one. If a reference is of any other kind,
				// its value stays 0.
				if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					ComponentRecord startBlock = model.GetRbdBlock(connection.PrimaryReference.Index);
					startX = startBlock.StartRange.X + startBlock.Width;
				}
				else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					SeriesItem startRepeat = model.GetRbdRepeatBlock(connection.PrimaryReference.Index);
					startX = startRepeat.Options.X + startRepeat.Width;
				}
				else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem startNode = model.GetRbdNode(connection.PrimaryReference.Index);
					startX = startNode.Options.X + startNode.Scale;
				}
				if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					ComponentRecord endBlock = model.GetRbdBlock(connection.SecondaryReference.Index);
					endX = endBlock.StartRange.X;
				}
				else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					SeriesItem endRepeat = model.GetRbdRepeatBlock(connection.SecondaryReference.Index);
					endX = endRepeat.Options.X;
				}
				else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem endNode = model.GetRbdNode(connection.SecondaryReference.Index);
					endX = endNode.Options.X - endNode.Scale;
				}
				// A connection between two nodes that share an X or a Y coordinate is skipped.
				if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE && connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem firstNode = model.GetRbdNode(connection.PrimaryReference.Index);
					CurveItem secondNode = model.GetRbdNode(connection.SecondaryReference.Index);
					if (firstNode.Options.X == secondNode.Options.X || firstNode.Options.Y == secondNode.Options.Y)
					{
						continue;
					}
				}
				// Only a connection running backwards, with its start to the right of its end,
				// widens the box. It extends the box by originX past both ends.
				if (startX > endX)
				{
					if (endX - originX < bounds.Left)
					{
						bounds.Left = endX - originX;
					}
					if (startX + originX > right)
					{
						right = startX + originX;
					}
				}
			}
		}
		// With nothing found, the default BoundsD is returned unchanged.
		if (!found)
		{
			return bounds;
		}
		bounds.Right = right - bounds.Left;
		bounds.Bottom = bottom - bounds.Top;
		// For full bounds, 14 units of height are added for each of the model's ChildCount.
		if (!selectedOnly)
		{
			bounds.Bottom += model.ChildCount * 14.0;
		}
		return bounds;
	}

	/// <summary>
	/// Gives the visible region in diagram units, or a default BoundsD when RootBlockIndex is -1.
	/// The corner comes from the root block's EndRange. The size is the canvas client area without
	/// the scroll bars, scaled by the root's Factor. For example, Factor 2 with an 800-wide canvas
	/// and a 17-wide scroll bar gives Right=1566.
	/// </summary>
	public static BoundsD GetCurrentViewBounds()
	{
		BoundsD result = new BoundsD();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootBlockIndex == -1)
		{
			return result;
		}
		ComponentRecord root = model.GetRbdBlock(model.RootBlockIndex);
		result.Left = root.EndRange.X;
		result.Top = root.EndRange.Y;
		result.Right = root.Factor * (Canvas.Width - verticalScrollBar.Width);
		result.Bottom = root.Factor * (Canvas.Height - horizontalScrollBar.Height);
		return result;
	}

	public static SlotList GetAllObjects()
	{
		return CollectObjectsOfType(FaultTreeModel.ObjectType.NULLOBJECT);
	}

	public static SlotList GetObjectsOfType(FaultTreeModel.ObjectType objectType)
	{
		return CollectObjectsOfType(objectType);
	}

	/// <summary>
	/// NULLOBJECT works as a wildcard that gathers every kind. The list is built in a fixed order:
	/// blocks, repeat blocks, nodes, connections, labels. Each entry holds the kind, the model and
	/// the index within that kind's collection.
	/// </summary>
	public static SlotList CollectObjectsOfType(FaultTreeModel.ObjectType objectType)
	{
		SlotList result = new SlotList();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (objectType == FaultTreeModel.ObjectType.RBDBLOCK || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				if (block.IsHidden)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, i, 0, 0);
					result.Add(slot);
				}
			}
		}
		if (objectType == FaultTreeModel.ObjectType.RBDREPEATBLOCK || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			for (int j = 0; j < model.RbdRepeatBlockCount(); j++)
			{
				if (model.GetRbdRepeatBlock(j).IsEnabled)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDREPEATBLOCK, model, j, 0, 0);
					result.Add(slot);
				}
			}
		}
		if (objectType == FaultTreeModel.ObjectType.RBDNODE || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			for (int k = 0; k < model.RbdNodeCount(); k++)
			{
				if (model.GetRbdNode(k).IsEnabled)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, model, k, 0, 0);
					result.Add(slot);
				}
			}
		}
		if (objectType == FaultTreeModel.ObjectType.RBDCONNECTION || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			for (int l = 0; l < model.RbdConnectionCount(); l++)
			{
				SectionLayout connection = model.GetRbdConnection(l);
				if (connection.IsActive)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDCONNECTION, model, l, 0, 0);
					result.Add(slot);
				}
			}
		}
		if (objectType == FaultTreeModel.ObjectType.RBDLABEL || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			for (int m = 0; m < model.RbdLabelCount(); m++)
			{
				TextAnnotation label = model.GetRbdLabel(m);
				if (label.IsVisible)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDLABEL, model, m, 0, 0);
					result.Add(slot);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Lowers the selection flag on every Rbd object, which empties what CollectObjectsOfType and
	/// GetGroupBounds with selectedOnly see.
	/// </summary>
	public static void ResetSelectionFlags()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			block.IsHidden = false;
		}
		for (int j = 0; j < model.RbdRepeatBlockCount(); j++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(j);
			repeatBlock.IsEnabled = false;
		}
		for (int k = 0; k < model.RbdNodeCount(); k++)
		{
			CurveItem node = model.GetRbdNode(k);
			node.IsEnabled = false;
		}
		for (int l = 0; l < model.RbdConnectionCount(); l++)
		{
			SectionLayout connection = model.GetRbdConnection(l);
			connection.IsActive = false;
		}
		for (int m = 0; m < model.RbdLabelCount(); m++)
		{
			TextAnnotation label = model.GetRbdLabel(m);
			label.IsVisible = false;
		}
	}

	/// <summary>
	/// A block's Repeat and a label's GroupId hold a library bitmap index, and -1 means no bitmap.
	/// These are the same fields that DropOntoObject sets.
	/// </summary>
	public static void UpdateSizesFromImages()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			if (block.Repeat != -1)
			{
				ImageItem image = model.GetLibraryBitmap(block.Repeat);
				// The object takes the image's pixel size only when the bitmap is in Resize mode
				// and both dimensions are positive. Otherwise the stored size is left as it is.
				if (image.Mode == ImageItem.DisplayMode.Resize)
				{
					Size size = image.GetImageSize();
					if (size.Width > 0 && size.Height > 0)
					{
						block.Width = size.Width;
						block.Height = size.Height;
					}
				}
			}
		}
		for (int j = 0; j < model.RbdLabelCount(); j++)
		{
			TextAnnotation label = model.GetRbdLabel(j);
			if (label.GroupId != -1)
			{
				ImageItem labelImage = model.GetLibraryBitmap(label.GroupId);
				if (labelImage.Mode == ImageItem.DisplayMode.Resize)
				{
					Size labelSize = labelImage.GetImageSize();
					if (labelSize.Width > 0 && labelSize.Height > 0)
					{
						label.Width = labelSize.Width;
						label.Height = labelSize.Height;
					}
				}
			}
		}
	}

	/// <summary>
	/// Decides which part of the selection the mouse is over and sets the cursor to match. With
	/// Ctrl held, it returns None and leaves the cursor untouched.
	/// </summary>
	public static DragMode GetHitPart(MouseEventArgs e)
	{
		if (!IsCtrlDown())
		{
			if (HandlesVisible)
			{
				int i;
				// Each of the eight handles is hit within a 7 by 7 pixel square, 3 pixels either
				// side of its centre. Handles are tried in index order, and the first hit wins.
				for (i = 0; i < 8; i++)
				{
					if (!(e.X >= ResizeHandles[i].X - 3f) || !(e.X <= ResizeHandles[i].X + 3f) || !(e.Y >= ResizeHandles[i].Y - 3f) || !(e.Y <= ResizeHandles[i].Y + 3f))
					{
						continue;
					}
					// While a body drag is running, the cursor is not changed over a handle. The
					// handle is still returned.
					if (!IsDragInProgress || (IsDragInProgress && dragMode != DragMode.None && dragMode != DragMode.Body))
					{
						// Handles 0 and 4 are one diagonal pair, 2 and 6 the other, 1 and 5 are
						// the vertical-resize pair and 3 and 7 the horizontal-resize pair.
						switch (i)
						{
						case 0:
						case 4:
							Canvas.Cursor = Cursors.SizeNWSE;
							break;
						case 2:
						case 6:
							Canvas.Cursor = Cursors.SizeNESW;
							break;
						case 1:
						case 5:
							Canvas.Cursor = Cursors.SizeNS;
							break;
						case 3:
						case 7:
							Canvas.Cursor = Cursors.SizeWE;
							break;
						}
					}
					switch (i)
					{
					case 0:
						return DragMode.Handle0;
					case 1:
						return DragMode.Handle1;
					case 2:
						return DragMode.Handle2;
					case 3:
						return DragMode.Handle3;
					case 4:
						return DragMode.Handle4;
					case 5:
						return DragMode.Handle5;
					case 6:
						return DragMode.Handle6;
					case 7:
						return DragMode.Handle7;
					}
				}
				// The body test treats handle 0 as the top-left corner and handle 4 as the
				// bottom-right corner of the selection.
				if (!(e.X >= ResizeHandles[0].X) || !(e.X <= ResizeHandles[4].X) || !(e.Y >= ResizeHandles[0].Y) || !(e.Y <= ResizeHandles[4].Y))
				{
					Canvas.Cursor = Cursors.Default;
				}
				else
				{
					if (!IsDragInProgress || (IsDragInProgress && dragMode == DragMode.Body))
					{
						Canvas.Cursor = Cursors.SizeAll;
					}
					return DragMode.Body;
				}
			}
			else if (HasPivotHandle)
			{
				// The pivot handle has a larger hit square, 7 pixels either side of its centre.
				if (!(e.X >= PivotHandle.X - 7f) || !(e.X <= PivotHandle.X + 7f) || !(e.Y >= PivotHandle.Y - 7f) || !(e.Y <= PivotHandle.Y + 7f))
				{
					Canvas.Cursor = Cursors.Default;
				}
				else
				{
					if (!IsDragInProgress || (IsDragInProgress && dragMode == DragMode.Body))
					{
						Canvas.Cursor = Cursors.SizeAll;
					}
					return DragMode.Body;
				}
			}
			// This runs whenever no handle, body or pivot was hit. It overrides the Default cursor
			// set above, showing a hand when CurrentTarget.Column is 2.
			if (CurrentTarget.Column == 2)
			{
				Canvas.Cursor = Cursors.Hand;
			}
			else
			{
				Canvas.Cursor = Cursors.Default;
			}
			return DragMode.None;
		}
		return DragMode.None;
	}

	/// <summary>
	/// Hit-tests the point and copies the hit into CurrentTarget when its kind or index differs
	/// from the current one. It returns true only on such a change.
	/// </summary>
	public static bool UpdateHoverTarget(MouseEventArgs e)
	{
		StartupManager.GetCurrentProject();
		ObjectSlot hit = HitTestRbd(e.X, e.Y);
		if (hit.Kind != CurrentTarget.Kind || hit.Index != CurrentTarget.Index)
		{
			CurrentTarget.CopyFrom(hit);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns false if the area overlaps any object in the RootBlockIndex group. As in
	/// GetGroupBounds, Right and Bottom are taken as the width and height. With ignoreSelected,
	/// selected objects are skipped.
	/// </summary>
	public static bool IsAreaFree(BoundsD area, bool ignoreSelected)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			// The overlap tests are strict, so shared edges do not count. An area with Left 0 and
			// Right 10 next to a block at X=10 is free, because 0+10 <= 10.
			if (block.Depth == model.RootBlockIndex && (!ignoreSelected || !block.IsHidden) && !(area.Left + area.Right <= block.StartRange.X) && !(area.Left >= block.StartRange.X + block.Width) && !(area.Top + area.Bottom <= block.StartRange.Y) && !(area.Top >= block.StartRange.Y + block.Height))
			{
				return false;
			}
		}
		for (int j = 0; j < model.RbdRepeatBlockCount(); j++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(j);
			if (repeatBlock.SortOrder == model.RootBlockIndex && (!ignoreSelected || !repeatBlock.IsEnabled) && !(area.Left + area.Right <= repeatBlock.Options.X) && !(area.Left >= repeatBlock.Options.X + repeatBlock.Width) && !(area.Top + area.Bottom <= repeatBlock.Options.Y) && !(area.Top >= repeatBlock.Options.Y + repeatBlock.Height))
			{
				return false;
			}
		}
		for (int k = 0; k < model.RbdNodeCount(); k++)
		{
			CurveItem node = model.GetRbdNode(k);
			if (node.ParentId == model.RootBlockIndex && (!ignoreSelected || !node.IsEnabled) && !(area.Left + area.Right <= node.Options.X - node.Scale) && !(area.Left >= node.Options.X + node.Scale) && !(area.Top + area.Bottom <= node.Options.Y - node.Scale) && !(area.Top >= node.Options.Y + node.Scale))
			{
				return false;
			}
		}
		for (int l = 0; l < model.RbdLabelCount(); l++)
		{
			TextAnnotation label = model.GetRbdLabel(l);
			// Any label kind other than Text counts as 16 by 16 here.
			double labelWidth = 16.0;
			double labelHeight = 16.0;
			if (label.Kind == TextAnnotation.AnnotationKind.Text)
			{
				labelWidth = label.Width;
				labelHeight = label.Height;
			}
			if (label.Index == model.RootBlockIndex && (!ignoreSelected || !label.IsVisible) && !(area.Left + area.Right <= label.Format.X) && !(area.Left >= label.Format.X + labelWidth) && !(area.Top + area.Bottom <= label.Format.Y) && !(area.Top >= label.Format.Y + labelHeight))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Looks for a cycle in the parent chains and returns the first index that appears twice on a
	/// chain, or -1 if there is none. Depths are reassigned first. Each block's chain follows Depth
	/// until -1.
	/// </summary>
	public static int FindLoopStart()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		TreeViewBuilder.AssignDepths(model);
		ArrayList path = new ArrayList();
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			path.Clear();
			for (path.Add(i); block.Depth != -1; block = model.GetRbdBlock(block.Depth))
			{
				path.Add(block.Depth);
				// Every pair is compared after each step, so a cycle is caught as soon as it
				// closes and the walk cannot run forever. For example, block 3 with Depth 5 and
				// block 5 with Depth 3 give the path 3, 5, 3, and 3 is returned.
				for (int j = 0; j < path.Count - 1; j++)
				{
					for (int k = j + 1; k < path.Count; k++)
					{
						if ((int)path[j] == (int)path[k])
						{
							return (int)path[j];
						}
					}
				}
			}
		}
		for (int l = 0; l < model.RbdRepeatBlockCount(); l++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(l);
			path.Clear();
			// A repeat block's chain starts at its ParentId block, continues with its SortOrder
			// group, and then follows the Depth fields of the blocks after that.
			path.Add(repeatBlock.ParentId);
			ComponentRecord parent = model.GetRbdBlock(repeatBlock.ParentId);
			int current = repeatBlock.SortOrder;
			while (current != -1)
			{
				path.Add(current);
				for (int m = 0; m < path.Count - 1; m++)
				{
					for (int n = m + 1; n < path.Count; n++)
					{
						if ((int)path[m] == (int)path[n])
						{
							return (int)path[m];
						}
					}
				}
				parent = model.GetRbdBlock(current);
				current = parent.Depth;
			}
		}
		return -1;
	}

	/// <summary>
	/// Gives generated codes to blocks, or to nodes, that are marked for renaming. For blocks, a
	/// Margin of 1 marks a block to be renamed. With renameAll, every block is marked.
	/// </summary>
	public static void AssignBlockNames(FaultTreeModel.ObjectType objectType, SlotList selection, bool renameAll, bool includeSelection)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		SlotList blocks = new SlotList();
		if (!renameAll)
		{
			// An empty selection is filled with the tree's primary selection, and this adds to the
			// caller's list.
			if (selection.GetCount() == 0)
			{
				selection.Add(TreeViewBuilder.GetPrimarySelection());
			}
			for (int i = 0; i < selection.GetCount(); i++)
			{
				ObjectSlot slot = selection.GetAt(i);
				if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					blocks.Add(slot);
					continue;
				}
				// Repeat blocks stand in for their parent block. All kinds other than blocks and
				// repeat blocks are dropped.
				if (slot.Kind != FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					continue;
				}
				SeriesItem repeatBlock = model.GetRbdRepeatBlock(slot.Index);
				ObjectSlot blockSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, repeatBlock.ParentId, -1, -1);
				blocks.Add(blockSlot);
			}
			model.Validate(blocks);
		}
		else
		{
			for (int j = 0; j < model.RbdBlockCount(); j++)
			{
				ComponentRecord block = model.GetRbdBlock(j);
				block.Margin = 1;
			}
		}
		TreeViewBuilder.AssignDepths(model);
		if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			// When includeSelection is false, the chosen blocks are unmarked so that they keep
			// their names.
			if (!renameAll && !includeSelection)
			{
				for (int k = 0; k < blocks.GetCount(); k++)
				{
					ObjectSlot selected = blocks.GetAt(k);
					if (selected.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						ComponentRecord selectedBlock = model.GetRbdBlock(selected.Index);
						selectedBlock.Margin = 0;
					}
				}
			}
			// maxOrder starts at 0, so blocks with a negative Order are cleared but never get a
			// new name.
			int maxOrder = 0;
			for (int l = 0; l < model.RbdBlockCount(); l++)
			{
				ComponentRecord block = model.GetRbdBlock(l);
				if (block.Order > maxOrder)
				{
					maxOrder = block.Order;
				}
				if (block.Margin == 1)
				{
					block.Name = "";
				}
			}
			// All marked names are cleared first. Codes are then handed out in ascending Order,
			// and in index order within one Order value. A block with Depth -1 asks for the root
			// variant of the code.
			for (int m = 0; m <= maxOrder; m++)
			{
				for (int n = 0; n < model.RbdBlockCount(); n++)
				{
					ComponentRecord block = model.GetRbdBlock(n);
					if (block.Margin == 1 && block.Order == m)
					{
						bool isRoot = false;
						if (block.Depth == -1)
						{
							isRoot = true;
						}
						block.Name = model.GetObjectCodeVariant(FaultTreeModel.ObjectType.RBDBLOCK, isRoot);
					}
				}
			}
		}
		else
		{
			// Kinds other than blocks and nodes stop here, after depths have been reassigned.
			if (objectType != FaultTreeModel.ObjectType.RBDNODE)
			{
				return;
			}
			for (int index = 0; index < model.RbdNodeCount(); index++)
			{
				CurveItem node = model.GetRbdNode(index);
				// A node is renamed only when its Rank is 1.
				if (node.Rank == 1)
				{
					node.Name = model.GetObjectCode(FaultTreeModel.ObjectType.RBDNODE);
				}
			}
		}
	}

	/// <summary>
	/// Sets the drop effect for a drag from the tree onto the diagram. The screen coordinates are
	/// converted to canvas client coordinates before hit testing, and a repeat block is judged by
	/// its parent block.
	/// </summary>
	public static void UpdateDragEffectRbd(DragEventArgs e)
	{
		Point point = new Point(e.X, e.Y);
		point = Canvas.PointToClient(point);
		ObjectSlot slot = HitTestRbd(point.X, point.Y);
		if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK || slot.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
		{
			if (TreeViewBuilder.CurrentTarget.Index != -1)
			{
				// A failure, Markov or CCF model may be dropped only on a block whose IsVisible
				// flag is false.
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.FAILUREMODEL || TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.MARKOVMODEL || TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.CCFMODEL)
				{
					ComponentRecord block;
					if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						block = slot.Target.GetRbdBlock(slot.Index);
					}
					else
					{
						SeriesItem repeatBlock = slot.Target.GetRbdRepeatBlock(slot.Index);
						block = slot.Target.GetRbdBlock(repeatBlock.ParentId);
					}
					if (block.IsVisible)
					{
						e.Effect = DragDropEffects.None;
					}
					else
					{
						e.Effect = DragDropEffects.Move;
					}
					return;
				}
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
				{
					ComponentRecord targetBlock;
					if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
					{
						targetBlock = slot.Target.GetRbdBlock(slot.Index);
					}
					else
					{
						SeriesItem targetRepeat = slot.Target.GetRbdRepeatBlock(slot.Index);
						targetBlock = slot.Target.GetRbdBlock(targetRepeat.ParentId);
					}
					// A generic parameter is accepted only by a block linked to a failure model
					// whose rule group is conditional and applies to the parameter's measure.
					// Otherwise the method returns without touching e.Effect.
					if (targetBlock.LinkType == AnalysisState.LinkKind.FailureModel && targetBlock.Index != -1)
					{
						RuleGroup group = slot.Target.GetFailureModel(targetBlock.Index);
						ReliabilityParameter parameter = slot.Target.GetGenericParameter(TreeViewBuilder.CurrentTarget.Index);
						if (!group.IsUnconditional && RuleGroup.IsRuleApplicable(group.Settings.Kind, parameter.Measure))
						{
							e.Effect = DragDropEffects.Move;
							return;
						}
					}
					return;
				}
				else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP && TreeViewBuilder.CurrentTarget.Index != -1)
				{
					e.Effect = DragDropEffects.Move;
					return;
				}
				e.Effect = DragDropEffects.None;
				return;
			}
		}
		// Labels accept only library bitmaps. Everything else, including a block hit with no tree
		// selection, gets None.
		if (slot.Kind == FaultTreeModel.ObjectType.RBDLABEL && TreeViewBuilder.CurrentTarget.Index != -1)
		{
			if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}
		else
		{
			e.Effect = DragDropEffects.None;
		}
	}

	/// <summary>
	/// Applies the drop that UpdateDragEffectRbd allowed; it repeats the same checks, so the two must
	/// stay in step.
	/// </summary>
	public static void DropOntoObject(DragEventArgs e)
	{
		// The model is the current project, and the drop point is hit-tested in client coordinates
		// just as in UpdateDragEffectRbd.
		FaultTreeModel model = StartupManager.GetCurrentProject();
		Point point = new Point(e.X, e.Y);
		point = Canvas.PointToClient(point);
		ObjectSlot slot = HitTestRbd(point.X, point.Y);
		ComponentRecord block = null;
		TextAnnotation label = null;
		if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			block = model.GetRbdBlock(slot.Index);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(slot.Index);
			block = model.GetRbdBlock(repeatBlock.ParentId);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDLABEL)
		{
			label = model.GetRbdLabel(slot.Index);
		}
		if (block != null && TreeViewBuilder.CurrentTarget.Index != -1)
		{
			if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
			{
				// A failure model is stored in Index, and a Markov model further down in
				// ParentIndex, each with a matching LinkType. A CCF model only sets Level and
				// leaves LinkType as it was.
				block.Index = TreeViewBuilder.CurrentTarget.Index;
				block.LinkType = AnalysisState.LinkKind.FailureModel;
				model.ResetState(AnalysisState.SearchMode.Partial);
				RefreshDiagram();
			}
			else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
			{
				block.ParentIndex = TreeViewBuilder.CurrentTarget.Index;
				block.LinkType = AnalysisState.LinkKind.MarkovModel;
				model.ResetState(AnalysisState.SearchMode.Partial);
				RefreshDiagram();
			}
			else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.CCFMODEL)
			{
				block.Level = TreeViewBuilder.CurrentTarget.Index;
				model.ResetState(AnalysisState.SearchMode.Partial);
				RefreshDiagram();
			}
			else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
			{
				// A bitmap goes into Repeat, which UpdateSizesFromImages reads. No analysis state
				// is reset for it.
				block.Repeat = TreeViewBuilder.CurrentTarget.Index;
				RefreshDiagram();
			}
			else
			{
				if (TreeViewBuilder.CurrentTarget.Kind != FaultTreeModel.ObjectType.GENERICPARAMETER || block.LinkType != AnalysisState.LinkKind.FailureModel || block.Index == -1)
				{
					return;
				}
				RuleGroup group = model.GetFailureModel(block.Index);
				ReliabilityParameter parameter = model.GetGenericParameter(TreeViewBuilder.CurrentTarget.Index);
				if (!group.IsUnconditional && RuleGroup.IsRuleApplicable(group.Settings.Kind, parameter.Measure))
				{
					// The undo step is recorded before the group is changed, so the change can be
					// reverted.
					model.RecordUndoStep(UndoAction.UndoKind.DragAndDrop, Translator.Translate("Generic Parameter"));
					int i = 0;
					RuleReference entry = null;
					// Looks for an entry whose parameter has the same measure. If one is found, it
					// is pointed at the dropped parameter. If not, a new entry is added, so each
					// measure keeps at most one entry.
					for (; i < group.EntryCount(); i++)
					{
						entry = group.GetEntry(i);
						ReliabilityParameter existing = model.GetGenericParameter(entry.Index);
						if (existing.Measure == parameter.Measure)
						{
							break;
						}
					}
					if (i == group.EntryCount())
					{
						group.AddEntry(TreeViewBuilder.CurrentTarget.Index);
					}
					else
					{
						entry.Index = TreeViewBuilder.CurrentTarget.Index;
					}
					RuleGroup.UpdateGroup(model, group);
					// A parameter change resets the analysis fully, while model links only use a
					// partial reset.
					model.ResetState(AnalysisState.SearchMode.Full);
					RefreshDiagram();
				}
			}
		}
		else
		{
			if (label == null || TreeViewBuilder.CurrentTarget.Index == -1 || TreeViewBuilder.CurrentTarget.Kind != FaultTreeModel.ObjectType.LIBRARYBITMAP)
			{
				return;
			}
			// A bitmap dropped on a label is stored in GroupId, which UpdateSizesFromImages reads,
			// and the label is then locked.
			label.GroupId = TreeViewBuilder.CurrentTarget.Index;
			label.IsLocked = true;
			RefreshDiagram();
		}
	}
}
