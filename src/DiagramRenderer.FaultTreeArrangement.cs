/*
 * Arranges the fault-tree diagram. It covers grid snapping, bounding boxes of the whole tree or of
 * the current selection, resize-handle hit testing, dragging, nudging and aligning, and automatic
 * spreading of overlapping entries. Every method reads the current project from StartupManager.
 * They share the static selection state: selectedObjectType, SelectedIndex, and HoverIndex, which
 * holds the containing gate's index for a gate or event entry. Manual placement is stored as
 * GateInput offset records on each GateNode, found by the root gate index and created with a zero
 * offset when missing. After an edit, CleanupGateInputs prunes these records and LayoutNodes
 * recomputes positions from them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Returns a copy of the point, rounded per axis by GridMath.RoundToGrid. The step comes from
	/// the project's ArrowHeadMode. None means no rounding at all.
	/// </summary>
	private static Point2D SnapPointToGrid(Point2D point)
	{
		Point2D result;
		Point2D snapped = new Point2D(point.X, point.Y);
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.ArrowHeadMode == DiagramRenderer.ArrowHead.None)
		{
			result = snapped;
		}
		else
		{
			double stepX;
			double stepY;
			// End snaps to the default event size and Start to the default label size. Any other
			// non-None mode uses DefaultScaleX horizontally and ArrowSize vertically.
			if (model.ArrowHeadMode == DiagramRenderer.ArrowHead.End)
			{
				stepX = DiagramRenderer.DefaultEventWidth;
				stepY = DiagramRenderer.DefaultEventHeight;
			}
			else if (model.ArrowHeadMode == DiagramRenderer.ArrowHead.Start)
			{
				stepX = DiagramRenderer.DefaultLabelWidth;
				stepY = DiagramRenderer.DefaultLabelHeight;
			}
			else
			{
				stepX = DiagramRenderer.DefaultScaleX;
				stepY = DiagramRenderer.ArrowSize;
			}
			snapped.X = GridMath.RoundToGrid(stepX, point.X);
			snapped.Y = GridMath.RoundToGrid(stepY, point.Y);
			result = snapped;
		}
		return result;
	}

	/// <summary>
	/// Builds a BoundsD whose Left and Top hold the top-left corner, while Right and Bottom hold
	/// the width and height, not the far edges. With selectedOnly it covers only the item matching
	/// the current selection. Otherwise it covers the root gate, every entry of gates whose Weight
	/// is not -1, and the labels attached to the root.
	/// </summary>
	public static BoundsD GetDiagramBounds(bool selectedOnly)
	{
		BoundsD result;
		BoundsD bounds = new BoundsD();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// With no root or no gates, an all-zero BoundsD is returned.
		if (model.RootGateIndex == -1)
		{
			result = bounds;
		}
		else if (model.GateCount() == 0)
		{
			result = bounds;
		}
		else
		{
			LogicGate root = model.GetGate(model.RootGateIndex);
			double left = 0.0;
			double top = 0.0;
			double right = 0.0;
			double bottom = 0.0;
			// The first contributing box seeds all four extents, so the 0.0 starting values never
			// widen the result. If nothing matches under selectedOnly, the bounds stay all zero.
			bool first = true;
			// The root counts in selection mode only when it is itself the selected gate and has
			// no containing gate (HoverIndex -1). Its box is centred on X, so with a GateWidth of
			// 100 a root at X=200 spans 150 to 250.
			if (!selectedOnly || (selectedOnly && DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && model.RootGateIndex == DiagramRenderer.SelectedIndex && DiagramRenderer.HoverIndex == -1))
			{
				left = root.Parameters.X - 0.5 * DiagramRenderer.GateWidth;
				top = root.Parameters.Y;
				right = root.Parameters.X + 0.5 * DiagramRenderer.GateWidth;
				bottom = root.Parameters.Y + DiagramRenderer.GateHeight;
				// When docking is locked and a font family is set, the gate's text box extends the
				// box to the right. The text box raises the height only if it is taller than the
				// gate.
				if (model.DockLocked && root.TextFormat.FontFamily.Length > 0)
				{
					right += root.TextFormat.OffsetX + root.TextFormat.BoxWidth;
					if (root.TextFormat.BoxHeight > bottom - top)
					{
						bottom = top + root.TextFormat.BoxHeight;
					}
				}
				first = false;
			}
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.Weight != -1)
				{
					for (int j = 0; j < gate.GetEntryCount(); j++)
					{
						GateNode node = gate.GetEntry(j);
						// In selection mode an entry counts only if its kind matches the selected
						// object type, its index equals SelectedIndex, and the gate holding it is
						// the one in HoverIndex.
						if (!selectedOnly || (selectedOnly && ((DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && node.Kind == LogicGate.EntryKind.Gate) || (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT && node.Kind == LogicGate.EntryKind.PrimaryEvent)) && (node.Index == DiagramRenderer.SelectedIndex && DiagramRenderer.HoverIndex == i)))
						{
							double nodeLeft = node.Parameters.X - 0.5 * DiagramRenderer.GateWidth;
							double nodeTop = node.Parameters.Y;
							double nodeRight = node.Parameters.X + 0.5 * DiagramRenderer.GateWidth;
							double nodeBottom = node.Parameters.Y + DiagramRenderer.GateHeight;
							if (node.Kind == LogicGate.EntryKind.Gate)
							{
								LogicGate child = model.GetGate(node.Index);
								TextStyle style = child.TextFormat;
								// The docked text box is added only when the child gate's Weight
								// equals the index of the gate being scanned.
								if (model.DockLocked && style.FontFamily.Length > 0 && child.Weight == i)
								{
									nodeRight += style.OffsetX + style.BoxWidth;
									if (style.BoxHeight > nodeBottom - nodeTop)
									{
										nodeBottom = nodeTop + style.BoxHeight;
									}
								}
							}
							if (first || nodeLeft < left)
							{
								left = nodeLeft;
							}
							if (first || nodeRight > right)
							{
								right = nodeRight;
							}
							if (first || nodeTop < top)
							{
								top = nodeTop;
							}
							if (first || nodeBottom > bottom)
							{
								bottom = nodeBottom;
							}
							first = false;
						}
					}
				}
			}
			for (int k = 0; k < model.FtLabelCount(); k++)
			{
				Annotation3 label = model.GetFtLabel(k);
				double width = label.Width;
				double height = label.Height;
				// Note and hyperlink labels are measured as 16 by 16 icons, whatever their stored
				// Width and Height.
				if (label.Kind == Annotation3.AnnotationKind.Note)
				{
					width = (height = 16.0);
				}
				if (label.Kind == Annotation3.AnnotationKind.Hyperlink)
				{
					width = (height = 16.0);
				}
				// Only labels whose Index is the root gate index are included. In selection mode
				// the label must also be the selected one.
				if (label.Index == model.RootGateIndex && (!selectedOnly || (selectedOnly && DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL && k == DiagramRenderer.SelectedIndex)))
				{
					if (first || label.Style.X < left)
					{
						left = label.Style.X;
					}
					if (first || label.Style.X + width > right)
					{
						right = label.Style.X + width;
					}
					if (first || label.Style.Y < top)
					{
						top = label.Style.Y;
					}
					if (first || label.Style.Y + height > bottom)
					{
						bottom = label.Style.Y + height;
					}
					first = false;
				}
			}
			bounds.Left = left;
			bounds.Top = top;
			// Converts edges to sizes. For example, left 150 and right 400 store a Right of 250.
			bounds.Right = right - left;
			bounds.Bottom = bottom - top;
			// For the whole tree, the height is padded by 14 units per unit of the project's
			// MaxWidth.
			if (!selectedOnly)
			{
				bounds.Bottom += model.MaxWidth * 14.0;
			}
			result = bounds;
		}
		return result;
	}

	/// <summary>
	/// Returns the visible world area. The top-left corner comes from the project's Layout. The
	/// size is the canvas size, or the printed page size while printing, times the project Scale.
	/// For example, Scale 2 with an 800-pixel canvas gives a width of 1600. In the Markov module
	/// the Markov version is used instead.
	/// </summary>
	public static BoundsD GetViewBounds()
	{
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
			return GetMarkovViewBounds();
		BoundsD bounds = new BoundsD();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		bounds.Left = model.Layout.X;
		bounds.Top = model.Layout.Y;
		if (!DiagramRenderer.isPrinting)
		{
			bounds.Right = model.Scale * DiagramRenderer.Canvas.Width;
			bounds.Bottom = model.Scale * DiagramRenderer.Canvas.Height;
		}
		else
		{
			SizeF pageSize = ReportDatabaseBuilder.GetPageSize();
			bounds.Right = model.Scale * pageSize.Width;
			bounds.Bottom = model.Scale * pageSize.Height;
		}
		return bounds;
	}

	/// <summary>
	/// Maps a mouse position to a drag mode and updates the canvas cursor to match. When handles
	/// are drawn, it tests the eight handle points in gridCells, then the rectangle between cells 0
	/// and 4. Otherwise it tests only a square around the focus rectangle's corner. Anything else
	/// yields None.
	/// </summary>
	public static DiagramRenderer.DragMode HitTestHandles(MouseEventArgs e)
	{
		if (DiagramRenderer.drawHandles)
		{
			// Each handle is hit within 3 pixels on both axes. The numbering follows ApplyDrag: 0
			// is top-left, then clockwise through 1 top, 2 top-right, 3 right, 4 bottom-right, 5
			// bottom, 6 bottom-left and 7 left.
			for (int i = 0; i < 8; i++)
			{
				if (e.X >= DiagramRenderer.gridCells[i].X - 3f && e.X <= DiagramRenderer.gridCells[i].X + 3f && e.Y >= DiagramRenderer.gridCells[i].Y - 3f && e.Y <= DiagramRenderer.gridCells[i].Y + 3f)
				{
					// The cursor changes only when no drag is under way, or when the active drag
					// is itself a handle resize. A body drag therefore keeps its move cursor while
					// passing over handles.
					if (!DiagramRenderer.IsDragInProgress || (DiagramRenderer.IsDragInProgress && DiagramRenderer.focusDragMode != DiagramRenderer.DragMode.None && DiagramRenderer.focusDragMode != DiagramRenderer.DragMode.Body))
					{
						switch (i)
						{
						case 0:
						case 4:
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNWSE;
							break;
						case 1:
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNS;
							break;
						case 2:
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNESW;
							break;
						case 3:
						case 7:
							DiagramRenderer.Canvas.Cursor = Cursors.SizeWE;
							break;
						case 5:
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNS;
							break;
						case 6:
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNESW;
							break;
						}
					}
					// The handle's mode is returned even when the cursor was left unchanged.
					switch (i)
					{
					case 0:
						return DiagramRenderer.DragMode.Handle0;
					case 1:
						return DiagramRenderer.DragMode.Handle1;
					case 2:
						return DiagramRenderer.DragMode.Handle2;
					case 3:
						return DiagramRenderer.DragMode.Handle3;
					case 4:
						return DiagramRenderer.DragMode.Handle4;
					case 5:
						return DiagramRenderer.DragMode.Handle5;
					case 6:
						return DiagramRenderer.DragMode.Handle6;
					case 7:
						return DiagramRenderer.DragMode.Handle7;
					}
				}
			}
			// Cell 0 is the top-left and cell 4 the bottom-right corner, so any point between them
			// inside the frame is a Body hit.
			if (e.X >= DiagramRenderer.gridCells[0].X && e.X <= DiagramRenderer.gridCells[4].X && e.Y >= DiagramRenderer.gridCells[0].Y && e.Y <= DiagramRenderer.gridCells[4].Y)
			{
				if (!DiagramRenderer.IsDragInProgress || (DiagramRenderer.IsDragInProgress && DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Body))
				{
					DiagramRenderer.Canvas.Cursor = Cursors.SizeAll;
				}
				return DiagramRenderer.DragMode.Body;
			}
			// After this reset, control falls through to the final check below, which may switch
			// the cursor to Hand.
			DiagramRenderer.Canvas.Cursor = Cursors.Default;
		}
		else if (DiagramRenderer.IsInitialized && e.X >= DiagramRenderer.focusRect.X - 7f && e.X <= DiagramRenderer.focusRect.X + 7f && e.Y >= DiagramRenderer.focusRect.Y - 7f && e.Y <= DiagramRenderer.focusRect.Y + 7f)
		{
			// Without handles, a press within 7 pixels of focusRect's X,Y corner also starts a
			// body drag, provided IsInitialized is set.
			if (!DiagramRenderer.IsDragInProgress || (DiagramRenderer.IsDragInProgress && DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Body))
			{
				DiagramRenderer.Canvas.Cursor = Cursors.SizeAll;
			}
			return DiagramRenderer.DragMode.Body;
		}
		// A Hand cursor is shown when the drag-start hit recorded column 2. Otherwise the Default
		// cursor is shown.
		if (DiagramRenderer.dragStartHit.Column == 2)
		{
			DiagramRenderer.Canvas.Cursor = Cursors.Hand;
		}
		else
		{
			DiagramRenderer.Canvas.Cursor = Cursors.Default;
		}
		return DiagramRenderer.DragMode.None;
	}

	/// <summary>
	/// Drops the fault-tree selection and empties the renderer's item list. In the Markov module
	/// the Markov selection is cleared instead.
	/// </summary>
	public static void ClearSelection()
	{
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
		{
			ClearMarkovSelection();
			return;
		}
		StartupManager.GetCurrentProject();
		DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.NULLOBJECT;
		DiagramRenderer.SelectedIndex = -1;
		DiagramRenderer.HoverIndex = -1;
		DiagramRenderer.ClearItems();
	}

	/// <summary>
	/// Commits the current drag to the model. A body drag moves the selected entry or label to the
	/// snapped drop point. A handle drag resizes a label between two snapped corners. It returns
	/// true only when a gate or event entry's offset was changed, and false for label moves,
	/// resizes, rejected resizes, and empty selections.
	/// </summary>
	public static bool ApplyDrag()
	{
		bool result;
		bool moved = false;
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			result = false;
		}
		else
		{
			if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Body)
			{
				model.RecordUndoStep(UndoAction.UndoKind.ShiftOperation, "");
				// dragOffset2 is subtracted so the item keeps the same position relative to the
				// pointer as when it was grabbed.
				Point2D target = new Point2D(DiagramRenderer.dragCurrentWorld.X - DiagramRenderer.dragOffset2.X, DiagramRenderer.dragCurrentWorld.Y - DiagramRenderer.dragOffset2.Y);
				Point2D snapped = DiagramRenderer.SnapToGridFaultTree(target);
				if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE || DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
				{
					if (DiagramRenderer.HoverIndex != -1)
					{
						// HoverIndex is the gate holding the selected entry. A top-level gate with
						// HoverIndex -1 is not moved here.
						LogicGate parent = model.GetGate(DiagramRenderer.HoverIndex);
						GateNode node = null;
						for (int i = 0; i < parent.GetEntryCount(); i++)
						{
							GateNode entry = parent.GetEntry(i);
							if (((DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && entry.Kind == LogicGate.EntryKind.Gate) || (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT && entry.Kind == LogicGate.EntryKind.PrimaryEvent)) && entry.Index == DiagramRenderer.SelectedIndex)
							{
								node = entry;
								break;
							}
						}
						if (node == null)
						{
							return false;
						}
						GateInput input = null;
						// If several records share the root as source, the last one wins. After
						// CleanupGateInputs there is at most one per source.
						for (int j = 0; j < node.GetInputCount(); j++)
						{
							if (node.GetInput(j).Source == model.RootGateIndex)
							{
								input = node.GetInput(j);
							}
						}
						if (input == null)
						{
							int added = node.AddInput(model.RootGateIndex, 0.0, 0.0);
							input = node.GetInput(added);
						}
						// The snapped target is a left edge while the node's X is its centre,
						// hence the half width. For example, node X 300, GateWidth 100 and snapped
						// 260 add 260 - 300 + 50 = 10 to the offset.
						input.Parameters.X += snapped.X - node.Parameters.X + DiagramRenderer.GateWidth * 0.5;
						input.Parameters.Y += snapped.Y - node.Parameters.Y;
						// Pruning runs right after the edit, so an offset brought back to zero is
						// removed.
						DiagramRenderer.CleanupGateInputs();
						moved = true;
					}
				}
				if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL)
				{
					Annotation3 label = model.GetFtLabel(DiagramRenderer.SelectedIndex);
					// Labels are placed directly at the snapped point. moved stays false, so the
					// caller gets false.
					label.Style.X = snapped.X;
					label.Style.Y = snapped.Y;
				}
			}
			else if (DiagramRenderer.focusDragMode != DiagramRenderer.DragMode.None)
			{
				// Starts from the rectangle captured in dragBounds and replaces only the edges the
				// grabbed handle controls with the pointer's world position.
				Point2D topLeft = new Point2D();
				Point2D bottomRight = new Point2D();
				if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle0)
				{
					topLeft.CopyFrom(DiagramRenderer.dragCurrentWorld);
					// dragBounds stores a width and height, so the right and bottom edges are
					// Left+Right and Top+Bottom.
					bottomRight.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
					bottomRight.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
				}
				else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle1)
				{
					topLeft.X = DiagramRenderer.dragBounds.Left;
					topLeft.Y = DiagramRenderer.dragCurrentWorld.Y;
					bottomRight.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
					bottomRight.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
				}
				else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle2)
				{
					topLeft.X = DiagramRenderer.dragBounds.Left;
					topLeft.Y = DiagramRenderer.dragCurrentWorld.Y;
					bottomRight.X = DiagramRenderer.dragCurrentWorld.X;
					bottomRight.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
				}
				else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle3)
				{
					topLeft.X = DiagramRenderer.dragBounds.Left;
					topLeft.Y = DiagramRenderer.dragBounds.Top;
					bottomRight.X = DiagramRenderer.dragCurrentWorld.X;
					bottomRight.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
				}
				else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle4)
				{
					topLeft.X = DiagramRenderer.dragBounds.Left;
					topLeft.Y = DiagramRenderer.dragBounds.Top;
					bottomRight.X = DiagramRenderer.dragCurrentWorld.X;
					bottomRight.Y = DiagramRenderer.dragCurrentWorld.Y;
				}
				else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle5)
				{
					topLeft.X = DiagramRenderer.dragBounds.Left;
					topLeft.Y = DiagramRenderer.dragBounds.Top;
					bottomRight.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
					bottomRight.Y = DiagramRenderer.dragCurrentWorld.Y;
				}
				else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle6)
				{
					topLeft.X = DiagramRenderer.dragCurrentWorld.X;
					topLeft.Y = DiagramRenderer.dragBounds.Top;
					bottomRight.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
					bottomRight.Y = DiagramRenderer.dragCurrentWorld.Y;
				}
				else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle7)
				{
					topLeft.X = DiagramRenderer.dragCurrentWorld.X;
					topLeft.Y = DiagramRenderer.dragBounds.Top;
					bottomRight.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
					bottomRight.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
				}
				// Both corners are snapped independently, so the size becomes a difference of grid
				// positions.
				topLeft = DiagramRenderer.SnapToGridFaultTree(topLeft);
				bottomRight = DiagramRenderer.SnapToGridFaultTree(bottomRight);
				// A resize that would collapse or invert the rectangle is refused before anything
				// changes, including the undo history.
				if (topLeft.X >= bottomRight.X)
				{
					result = false;
					return result;
				}
				if (topLeft.Y >= bottomRight.Y)
				{
					result = false;
					return result;
				}
				// Only labels are resized. For a gate or event the corners are computed and then
				// discarded.
				if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL)
				{
					model.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
					Annotation3 label = model.GetFtLabel(DiagramRenderer.SelectedIndex);
					label.Style.CopyFrom(topLeft);
					label.Width = bottomRight.X - topLeft.X;
					label.Height = bottomRight.Y - topLeft.Y;
				}
			}
			result = moved;
		}
		return result;
	}

	/// <summary>
	/// Moves the selection by one world unit in the given direction and records an undo step first.
	/// In the RBD module the RBD version is used instead.
	/// </summary>
	public static void NudgeSelection(DiagramRenderer.NudgeDirection direction)
	{
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			NudgeRbdSelection(direction);
			return;
		}
		bool moved = false;
		FaultTreeModel model = StartupManager.GetCurrentProject();
		model.RecordUndoStep(UndoAction.UndoKind.ShiftOperation, "");
		DiagramRenderer.GetAllObjects();
		// These origin values are used only if the direction matches none of the four cases below.
		double dx = DiagramRenderer.originX;
		double dy = DiagramRenderer.originY;
		if (direction == DiagramRenderer.NudgeDirection.Left)
		{
			dx = -1.0;
			dy = 0.0;
		}
		else if (direction == DiagramRenderer.NudgeDirection.Right)
		{
			dx = 1.0;
			dy = 0.0;
		}
		else if (direction == DiagramRenderer.NudgeDirection.Up)
		{
			dx = 0.0;
			dy = -1.0;
		}
		else if (direction == DiagramRenderer.NudgeDirection.Down)
		{
			dx = 0.0;
			dy = 1.0;
		}
		// Same lookup as ApplyDrag: find the selected entry inside its containing gate, then get
		// or create its root-keyed offset record.
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE || DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			if (DiagramRenderer.HoverIndex != -1)
			{
				LogicGate parent = model.GetGate(DiagramRenderer.HoverIndex);
				GateNode node = null;
				for (int i = 0; i < parent.GetEntryCount(); i++)
				{
					GateNode entry = parent.GetEntry(i);
					if (((DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && entry.Kind == LogicGate.EntryKind.Gate) || (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT && entry.Kind == LogicGate.EntryKind.PrimaryEvent)) && entry.Index == DiagramRenderer.SelectedIndex)
					{
						node = entry;
						break;
					}
				}
				if (node != null)
				{
					GateInput input = null;
					for (int j = 0; j < node.GetInputCount(); j++)
					{
						if (node.GetInput(j).Source == model.RootGateIndex)
						{
							input = node.GetInput(j);
						}
					}
					if (input == null)
					{
						int added = node.AddInput(model.RootGateIndex, 0.0, 0.0);
						input = node.GetInput(added);
					}
					input.Parameters.X += dx;
					input.Parameters.Y += dy;
					DiagramRenderer.CleanupGateInputs();
					moved = true;
				}
			}
		}
		// A label's own position is shifted directly. This does not set moved, so no relayout or
		// refresh follows from it.
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL)
		{
			Annotation3 label = model.GetFtLabel(DiagramRenderer.SelectedIndex);
			label.Style.X += dx;
			label.Style.Y += dy;
		}
		// Relayout and redraw happen only when an entry's offset changed.
		if (moved)
		{
			if (moved)
			{
				DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
			}
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// Prunes offset records on every entry of every gate. It removes records that are zero within
	/// 0.001 on both axes, records with source -1, records whose source gate is neither IsExcluded
	/// nor IsCollapsed, and records repeating an earlier source. Gate states are recomputed before
	/// the scan.
	/// </summary>
	public static void CleanupGateInputs()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		model.RecomputeGateStates();
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			for (int j = 0; j < gate.GetEntryCount(); j++)
			{
				GateNode node = gate.GetEntry(j);
				// Walking backwards means RemoveInputAt shifts only records that have already been
				// visited.
				for (int k = node.GetInputCount() - 1; k >= 0; k--)
				{
					GateInput input = node.GetInput(k);
					if (input.Parameters.X > -0.001 && input.Parameters.X < 0.001 && input.Parameters.Y > -0.001 && input.Parameters.Y < 0.001)
					{
						node.RemoveInputAt(k);
					}
					else if (input.Source == -1)
					{
						node.RemoveInputAt(k);
					}
					else
					{
						if (input.Source != -1)
						{
							LogicGate source = model.GetGate(input.Source);
							// A record survives only while its source gate is flagged IsExcluded
							// or IsCollapsed.
							if (!source.IsExcluded && !source.IsCollapsed)
							{
								node.RemoveInputAt(k);
								continue;
							}
						}
						// Keeps the first record per source. For example, with [root:(5,0),
						// root:(3,0)], index 1 is removed because index 0 has the same source.
						for (int l = 0; l < k; l++)
						{
							GateInput earlier = node.GetInput(l);
							if (earlier.Source == input.Source)
							{
								node.RemoveInputAt(k);
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Repeatedly pulls entries toward their gate in 10-unit steps. Each trial step is kept only if
	/// the whole diagram then has no overlaps. Passes continue until one moves nothing or 60
	/// seconds have passed. If the diagram overlaps before any step, every trial is undone and the
	/// loop ends after one pass.
	/// </summary>
	public static void SpreadOverlappingNodes()
	{
		DateTime start = DateTime.Now;
		for (;;)
		{
			bool moved = false;
			FaultTreeModel model = StartupManager.GetCurrentProject();
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.Weight != -1)
				{
					for (int j = 0; j < gate.GetEntryCount(); j++)
					{
						GateNode node = gate.GetEntry(j);
						double shift;
						// Entries within 50 units of the gate's X are left alone. For example,
						// gate X 400 and entry X 470 exceeds 450 and gets shift -10, while entry X
						// 320 is below 350 and gets +10.
						if (node.Parameters.X > gate.Parameters.X + 50.0)
						{
							shift = -10.0;
						}
						else
						{
							if (node.Parameters.X >= gate.Parameters.X - 50.0)
							{
								continue;
							}
							shift = 10.0;
						}
						GateInput input = null;
						for (int k = 0; k < node.GetInputCount(); k++)
						{
							if (node.GetInput(k).Source == model.RootGateIndex)
							{
								input = node.GetInput(k);
							}
						}
						if (input == null)
						{
							int added = node.AddInput(model.RootGateIndex, 0.0, 0.0);
							input = node.GetInput(added);
						}
						input.Parameters.X += shift;
						// A full relayout follows each single trial step, so the overlap test sees
						// the effect of just that step.
						DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
						if (!DiagramRenderer.HasNoOverlaps())
						{
							// The reverted offset is not laid out again here. The next trial, or
							// the final LayoutNodes, brings positions back in line.
							input.Parameters.X -= shift;
						}
						else
						{
							moved = true;
						}
					}
				}
			}
			DateTime now = DateTime.Now;
			// DateTime ticks are 100 nanoseconds, so multiplying by 1E-07 yields seconds.
			double elapsedSeconds = 1E-07 * (now.Ticks - start.Ticks);
			if (!moved || elapsedSeconds > 60.0)
			{
				break;
			}
		}
		// Removes the zero offsets left by reverted trials before the final layout.
		DiagramRenderer.CleanupGateInputs();
		DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
	}

	/// <summary>
	/// Discards all manual offsets and relays out. With rootedOnly, only entries of gates whose
	/// Weight is not -1 are reset.
	/// </summary>
	public static void ResetNodeOffsets(bool rootedOnly)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			if (!rootedOnly || gate.Weight != -1)
			{
				for (int j = 0; j < gate.GetEntryCount(); j++)
				{
					GateNode node = gate.GetEntry(j);
					node.ClearInputs();
				}
			}
		}
		DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
	}

	/// <summary>
	/// Returns false as soon as any two entries of gates whose Weight is not -1 have intersecting
	/// boxes, and true otherwise. Every pair is compared in both orders, so the cost grows with the
	/// square of the entry count.
	/// </summary>
	public static bool HasNoOverlaps()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			if (gate.Weight != -1)
			{
				for (int j = 0; j < gate.GetEntryCount(); j++)
				{
					GateNode node = gate.GetEntry(j);
					double left = node.Parameters.X;
					// Each entry is taken as a 100 by 160 box starting at its X,Y. It is widened
					// to the right by a docked text box under the same Weight rule as
					// GetDiagramBounds.
					double right = left + 100.0;
					if (node.Kind == LogicGate.EntryKind.Gate)
					{
						TextStyle style = model.GetGate(node.Index).TextFormat;
						if (model.DockLocked && style.FontFamily.Length > 0 && model.GetGate(node.Index).Weight == i)
						{
							right += style.BoxWidth + style.OffsetX + style.OffsetY;
						}
					}
					double top = node.Parameters.Y;
					double bottom = top + 160.0;
					for (int k = 0; k < model.GateCount(); k++)
					{
						LogicGate otherGate = model.GetGate(k);
						if (otherGate.Weight != -1)
						{
							for (int l = 0; l < otherGate.GetEntryCount(); l++)
							{
								GateNode other = otherGate.GetEntry(l);
								// An entry is skipped only when compared with itself, identified
								// by gate index and position in that gate.
								if (i != k || j != l)
								{
									double otherLeft = other.Parameters.X;
									double otherRight = otherLeft + 100.0;
									if (other.Kind == LogicGate.EntryKind.Gate)
									{
										TextStyle otherStyle = model.GetGate(other.Index).TextFormat;
										if (model.DockLocked && otherStyle.FontFamily.Length > 0 && model.GetGate(other.Index).Weight == k)
										{
											otherRight += otherStyle.BoxWidth + otherStyle.OffsetX + otherStyle.OffsetY;
										}
									}
									double otherTop = other.Parameters.Y;
									double otherBottom = otherTop + 160.0;
									// Boxes must overlap by more than 0.001 on both axes. For
									// example, A spanning 0 to 100 and B starting at 100 gives 100
									// >= 100.001, which is false, so edges that touch do not
									// count.
									if (left <= otherRight - 0.001 && right >= otherLeft + 0.001 && top <= otherBottom - 0.001 && bottom >= otherTop + 0.001)
									{
										return false;
									}
								}
							}
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Sets IsActive on gates whose depth below an active ancestor, or below the top, reaches
	/// levelCount - 1. First it orders gates children-first, stopping if a cycle prevents a full
	/// order. Then it propagates depths into Span, restarting at each active gate, until no new
	/// gate is marked. For example, with levelCount 3 and a chain A-B-C-D-E, C is marked in the
	/// first pass and E in the second.
	/// </summary>
	public static void MarkLevels(int levelCount)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int[] order = new int[model.GateCount()];
		int count = 0;
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			// Offset serves as a 0 or 1 "ordered" flag here. Any value previously stored in it is
			// overwritten.
			gate.Offset = 0;
			gate.IsActive = false;
		}
		bool changed;
		do
		{
			changed = false;
			for (int j = 0; j < model.GateCount(); j++)
			{
				LogicGate gate = model.GetGate(j);
				// A gate joins the order once all its child gates are ordered. Leaves enter first,
				// and a gate that is its own child never does.
				if (gate.Offset != 1)
				{
					bool ready = true;
					for (int k = 0; k < gate.GetEntryCount(); k++)
					{
						GateNode node = gate.GetEntry(k);
						if (node.Kind == LogicGate.EntryKind.Gate)
						{
							LogicGate child = model.GetGate(node.Index);
							if (child.Offset == 0)
							{
								ready = false;
								break;
							}
						}
					}
					if (ready)
					{
						order[count] = j;
						count++;
						changed = true;
						gate.Offset = 1;
					}
				}
			}
		}
		while (changed);
		// If a cycle blocked some gates, the method returns with IsActive all false and Offset set
		// only on the gates it ordered.
		if (count != model.GateCount())
		{
			return;
		}
		do
		{
			changed = false;
			for (int l = 0; l < model.GateCount(); l++)
			{
				LogicGate gate = model.GetGate(l);
				gate.Span = 0;
			}
			// Walking the order backwards visits parents before children, so a parent's Span is
			// final before it is pushed down. Each child takes the largest parent Span + 1.
			for (int m = model.GateCount() - 1; m >= 0; m--)
			{
				int gateIndex = order[m];
				LogicGate parent = model.GetGate(gateIndex);
				for (int n = 0; n < parent.GetEntryCount(); n++)
				{
					GateNode node = parent.GetEntry(n);
					if (node.Kind == LogicGate.EntryKind.Gate)
					{
						LogicGate child = model.GetGate(node.Index);
						if (parent.Span + 1 > child.Span)
						{
							child.Span = parent.Span + 1;
						}
						// An active gate restarts the count at 0, so the gates below it are
						// measured from it.
						if (child.IsActive)
						{
							child.Span = 0;
						}
						else if (child.Span == levelCount - 1)
						{
							child.IsActive = true;
							changed = true;
						}
					}
				}
			}
		}
		while (changed);
	}

	/// <summary>
	/// Returns a slot for every gate that can never be ordered children-first: gates on a cycle and
	/// gates whose child gates lead into one. The list is empty for an acyclic tree.
	/// </summary>
	public static SlotList FindCyclicGates(FaultTreeModel model)
	{
		int[] resolved = new int[model.GateCount()];
		for (int i = 0; i < model.GateCount(); i++)
		{
			resolved[i] = 0;
		}
		bool changed;
		do
		{
			changed = false;
			for (int j = 0; j < model.GateCount(); j++)
			{
				if (resolved[j] == 0)
				{
					LogicGate gate = model.GetGate(j);
					bool ready = true;
					for (int k = 0; k < gate.GetEntryCount(); k++)
					{
						GateNode node = gate.GetEntry(k);
						if (node.Kind == LogicGate.EntryKind.Gate && resolved[node.Index] == 0)
						{
							ready = false;
							break;
						}
					}
					if (ready)
					{
						changed = true;
						resolved[j] = 1;
					}
				}
			}
		}
		while (changed);
		SlotList slots = new SlotList();
		for (int l = 0; l < model.GateCount(); l++)
		{
			// A gate still at 0 after the fixed point has some child gate that was never resolved.
			if (resolved[l] == 0)
			{
				slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, l, -1, -1));
			}
		}
		return slots;
	}

	/// <summary>
	/// Moves the selected entry and the entries in the item list to a common Y. That Y is the
	/// selected item's current Y. The work goes level by level from the root, and after each level
	/// the offsets are pruned and the tree is laid out again.
	/// </summary>
	public static void AlignSelectionLevel()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		double targetY = 0.0;
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE || DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			// A gate without a containing gate uses its own Y. A contained gate or event uses its
			// entry's Y. A primary event with HoverIndex -1 ends the method, and other object
			// types do nothing.
			if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && DiagramRenderer.HoverIndex == -1)
			{
				LogicGate selected = model.GetGate(DiagramRenderer.SelectedIndex);
				targetY = selected.Parameters.Y;
			}
			else if ((DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE || DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT) && DiagramRenderer.HoverIndex != -1)
			{
				LogicGate parent = model.GetGate(DiagramRenderer.HoverIndex);
				for (int i = 0; i < parent.GetEntryCount(); i++)
				{
					GateNode entry = parent.GetEntry(i);
					if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && entry.Kind == LogicGate.EntryKind.Gate && entry.Index == DiagramRenderer.SelectedIndex)
					{
						targetY = entry.Parameters.Y;
					}
					else if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT && entry.Kind == LogicGate.EntryKind.PrimaryEvent && entry.Index == DiagramRenderer.SelectedIndex)
					{
						targetY = entry.Parameters.Y;
					}
				}
			}
			else
			{
				return;
			}
			// Assigns gate depths from the root by repeated sweeps over gates whose Weight is not
			// -1. A depth is set the first time a gate is reached, and unreached gates stay at -1.
			int[] levels = new int[model.GateCount()];
			for (int j = 0; j < model.GateCount(); j++)
			{
				levels[j] = -1;
			}
			// Without a root nothing is aligned and no undo step is recorded.
			if (model.RootGateIndex != -1)
			{
				levels[model.RootGateIndex] = 0;
				model.RecordUndoStep(UndoAction.UndoKind.Align, "");
				int maxLevel = 0;
				bool changed;
				do
				{
					changed = false;
					for (int k = 0; k < model.GateCount(); k++)
					{
						LogicGate gate = model.GetGate(k);
						if (levels[k] != -1 && gate.Weight != -1)
						{
							for (int l = 0; l < gate.GetEntryCount(); l++)
							{
								GateNode node = gate.GetEntry(l);
								if (node.Kind == LogicGate.EntryKind.Gate && levels[node.Index] == -1)
								{
									levels[node.Index] = levels[k] + 1;
									if (levels[node.Index] > maxLevel)
									{
										maxLevel = levels[node.Index];
									}
									changed = true;
								}
							}
						}
					}
				}
				while (changed);
				// Raised by one so the loop also reaches entries held by the deepest gates.
				maxLevel++;
				for (int level = 0; level <= maxLevel; level++)
				{
					// The selected entry is handled at the level just below its containing gate.
					// Its offset gains the gap between the target Y and its current Y, which is
					// zero when it defines the target.
					if ((DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE || DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT) && DiagramRenderer.HoverIndex != -1 && levels[DiagramRenderer.HoverIndex] == level - 1)
					{
						LogicGate parent = model.GetGate(DiagramRenderer.HoverIndex);
						for (int n = 0; n < parent.GetEntryCount(); n++)
						{
							GateNode node = parent.GetEntry(n);
							if ((DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && node.Kind == LogicGate.EntryKind.Gate && node.Index == DiagramRenderer.SelectedIndex) || (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT && node.Kind == LogicGate.EntryKind.PrimaryEvent && node.Index == DiagramRenderer.SelectedIndex))
							{
								GateInput input = null;
								for (int p = 0; p < node.GetInputCount(); p++)
								{
									if (node.GetInput(p).Source == model.RootGateIndex)
									{
										input = node.GetInput(p);
									}
								}
								if (input == null)
								{
									int added = node.AddInput(model.RootGateIndex, 0.0, 0.0);
									input = node.GetInput(added);
								}
								input.Parameters.Y += targetY - node.Parameters.Y;
							}
						}
					}
					// Each listed gate or event is matched to its entry by ParentId and SortOrder.
					// It is shifted the same way when its parent sits at the level above.
					for (int itemIndex = 0; itemIndex < DiagramRenderer.GetItemCount(); itemIndex++)
					{
						ObjectTypeInfo item = DiagramRenderer.GetItem(itemIndex);
						if (item.ObjectKind == FaultTreeModel.ObjectType.GATE || item.ObjectKind == FaultTreeModel.ObjectType.PRIMARYEVENT)
						{
							if (item.ParentId != -1 && levels[item.ParentId] == level - 1)
							{
								LogicGate itemParent = model.GetGate(item.ParentId);
								for (int q = 0; q < itemParent.GetEntryCount(); q++)
								{
									GateNode itemNode = itemParent.GetEntry(q);
									if (((item.ObjectKind == FaultTreeModel.ObjectType.GATE && itemNode.Kind == LogicGate.EntryKind.Gate) || (item.ObjectKind == FaultTreeModel.ObjectType.PRIMARYEVENT && itemNode.Kind == LogicGate.EntryKind.PrimaryEvent)) && itemNode.Index == item.SortOrder)
									{
										GateInput itemInput = null;
										for (int r = 0; r < itemNode.GetInputCount(); r++)
										{
											if (itemNode.GetInput(r).Source == model.RootGateIndex)
											{
												itemInput = itemNode.GetInput(r);
											}
										}
										if (itemInput == null)
										{
											int added = itemNode.AddInput(model.RootGateIndex, 0.0, 0.0);
											itemInput = itemNode.GetInput(added);
										}
										itemInput.Parameters.Y += targetY - itemNode.Parameters.Y;
									}
								}
							}
						}
					}
					// Relaying out before the next level means deeper entries are measured after
					// their ancestors have moved.
					DiagramRenderer.CleanupGateInputs();
					DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
				}
			}
		}
	}
}
