/*
 * Handles mouse input on the event-tree diagram: hit-testing column headers, labels and locked
 * branches, tracking hover, changing the selection, placing new labels, notes and hyperlinks, and
 * moving or resizing the selected label. Painting and input share static state. DrawSelection
 * records the handle squares (dragPorts) or the icon anchor (anchorRect) of the current selection
 * and sets isCompact or autoCompressEnabled, which GetHandleAt reads on later mouse events. A
 * press on a handle stores the press point, the selection bounds and the grab offset, and each
 * move replaces dragPoint2 and repaints so DrawDragFeedback can show a preview. Release runs
 * CommitDrag to write the result into the label, while leaving the canvas drops the drag. Hover
 * results live in ActiveSelection; the committed selection lives in SelectedObjectType, DragCount
 * and FillColorIndex.
 */
using ReliabilityWorkbench;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Rounds a point to the nearest multiple of a step taken from the cell size. The step depends
	/// on the model's ArrowHead2 setting. The result is a new Point2D, so the argument is left
	/// unchanged.
	/// </summary>
	private static Point2D SnapToGrid(Point2D point)
	{
		Point2D snapped = new Point2D(point.X, point.Y);
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// With ArrowHead2 set to None there is no grid, and the point comes back as an unchanged
		// copy.
		if (model.ArrowHead2 == DiagramRenderer.ArrowHead.None)
		{
			return snapped;
		}
		// The default grid is half a cell wide and one cell high. End gives a finer grid of 0.2 ×
		// 0.5 cells, and Start gives the finest, 0.1 × 0.25 cells.
		double stepX = DiagramRenderer.CellWidth * 0.5;
		double stepY = DiagramRenderer.CellHeight;
		if (model.ArrowHead2 == DiagramRenderer.ArrowHead.End)
		{
			stepX = DiagramRenderer.CellWidth * 0.2;
			stepY = DiagramRenderer.CellHeight * 0.5;
		}
		else if (model.ArrowHead2 == DiagramRenderer.ArrowHead.Start)
		{
			stepX = DiagramRenderer.CellWidth * 0.1;
			stepY = DiagramRenderer.CellHeight * 0.25;
		}
		int remainder;
		// DivRem works on truncated integers. A remainder beyond half a step rounds away from
		// zero. With stepX 20, X=37 gives 1 remainder 17, which is more than 10, so the result is
		// 40. X=-37 gives -1 remainder -17, which is less than -10, so the result is -40. Each
		// step must be at least 1 after truncation, because a step of 0 makes DivRem divide by
		// zero.
		int columns = Math.DivRem((int)point.X, (int)stepX, out remainder);
		int halfStepX = (int)stepX / 2;
		if (remainder > halfStepX)
		{
			columns++;
		}
		else if (remainder < -halfStepX)
		{
			columns--;
		}
		snapped.X = stepX * columns;
		int rows = Math.DivRem((int)point.Y, (int)stepY, out remainder);
		int halfStepY = (int)stepY / 2;
		if (remainder > halfStepY)
		{
			rows++;
		}
		else if (remainder < -halfStepY)
		{
			rows--;
		}
		snapped.Y = stepY * rows;
		return snapped;
	}

	/// <summary>
	/// Uses the same ArrowHead2 step choices as SnapToGrid, but as plain fractions without the
	/// CellWidth/CellHeight factors. The rounding itself is left to GridMath.RoundToGrid.
	/// CommitDrag applies it to label positions in model units. When ArrowHead2 is None it returns
	/// an unchanged copy.
	/// </summary>
	public static Point2D ScaleToGrid(Point2D point)
	{
		Point2D snapped = new Point2D(point.X, point.Y);
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.ArrowHead2 == DiagramRenderer.ArrowHead.None)
		{
			return snapped;
		}
		double stepX = 0.5;
		double stepY = 1.0;
		if (model.ArrowHead2 == DiagramRenderer.ArrowHead.End)
		{
			stepX = 0.2;
			stepY = 0.5;
		}
		else if (model.ArrowHead2 == DiagramRenderer.ArrowHead.Start)
		{
			stepX = 0.1;
			stepY = 0.25;
		}
		snapped.X = GridMath.RoundToGrid(stepX, point.X);
		snapped.Y = GridMath.RoundToGrid(stepY, point.Y);
		return snapped;
	}

	/// <summary>
	/// Returns true only when the hit under the cursor differs from the stored hover in Kind,
	/// Index, Row, Column or IsEnabled. Target is not part of the comparison. The caller repaints
	/// only on true, which avoids a redraw on every pixel of movement inside the same object.
	/// </summary>
	public static bool UpdateHover(MouseEventArgs e)
	{
		StartupManager.GetCurrentProject();
		ObjectSlot slot = DiagramRenderer.HitTest(e.X, e.Y);
		if (slot.Kind == DiagramRenderer.ActiveSelection.Kind && slot.Index == DiagramRenderer.ActiveSelection.Index && slot.Row == DiagramRenderer.ActiveSelection.Row && slot.Column == DiagramRenderer.ActiveSelection.Column && slot.IsEnabled == DiagramRenderer.ActiveSelection.IsEnabled)
		{
			return false;
		}
		// ActiveSelection is updated in place rather than replaced, so code that holds a reference
		// to it sees the new hover.
		DiagramRenderer.ActiveSelection.CopyFrom(slot);
		return true;
	}

	/// <summary>
	/// Finds what lies under a canvas pixel. It tries column headers, then text labels and icons,
	/// then locked branches. Header matches do not return and keep looping, but a label or branch
	/// match returns at once. A later match overwrites Index, Target and Kind, while fields it does
	/// not set, such as Row, Column and IsEnabled, keep any header values. With no match the
	/// default ObjectSlot is returned.
	/// </summary>
	public static ObjectSlot HitTest(int x, int y)
	{
		ObjectSlot slot = new ObjectSlot();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// A ScrollStep of -1 means there is nothing to test, so an empty slot is returned.
		if (model.ScrollStep == -1)
		{
			return slot;
		}
		// Points outside the canvas also yield an empty slot. The edges themselves count as
		// inside.
		if (x < 0 || x > DiagramRenderer.Canvas.Width || y < 0 || y > DiagramRenderer.Canvas.Height)
		{
			return slot;
		}
		Point2D modelPoint = DiagramRenderer.CreateDoublePoint(x, y);
		// columnCount and groupIndex both come from ScrollStep. The branch that sets the column
		// geometry is the current event tree (CharSpacing), or ScrollStep itself when
		// ReplaceOnImport is set.
		int columnCount = FaultTreeModel.GetNextChildIndex(model, model.ScrollStep);
		int groupIndex = FaultTreeModel.FindGroupIndex(model, model.ScrollStep);
		int branchIndex = model.CharSpacing;
		if (model.ReplaceOnImport)
		{
			branchIndex = model.ScrollStep;
		}
		if (branchIndex == -1)
		{
			return slot;
		}
		EventNode branch = model.GetEtBranch(branchIndex);
		int firstColumn = branch.PrimaryIndex;
		// Every column is as wide as the reference branch's PrimaryStats-to-SecondaryStats span.
		// Columns are placed relative to that branch's PrimaryIndex. With PrimaryIndex 2 and a
		// width of 50, column 0 spans -100 to -50 and column 2 spans 0 to 50.
		double columnWidth = branch.SecondaryStats.X - branch.PrimaryStats.X;
		for (int i = 0; i < columnCount; i++)
		{
			double left = (i - firstColumn) * columnWidth;
			double right = (i - firstColumn + 1) * columnWidth;
			double top = 0.0;
			double bottom = DiagramRenderer.headerHeight;
			// The upper 75% of the header band counts as a plain header hit. The bounds are
			// strict, so a point exactly on a column edge hits neither neighbour.
			if (modelPoint.X > left && modelPoint.X < right && modelPoint.Y > top && modelPoint.Y < 0.75 * bottom)
			{
				slot.Index = groupIndex;
				slot.Row = i;
				slot.Target = model;
				slot.Kind = FaultTreeModel.ObjectType.ETCOLUMNHEADER;
			}
			// The lower quarter of the header band, within 16 units of the column's left edge, is
			// the icon strip. It is active only when a group exists and DashStyle is not Value0.
			if (modelPoint.X > left && modelPoint.X < left + 16.0 && modelPoint.Y > 0.75 * bottom && modelPoint.Y < bottom && groupIndex != -1 && model.DashStyle != DiagramRenderer.DashStyle2.Value0)
			{
				EventSequence sequence = model.GetEtColumnHeader(groupIndex);
				SequenceItem item = sequence.GetItem(i);
				if (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
				{
					EventData eventData = model.GetPrimaryEvent(item.EventIndex);
					if (model.DashStyle == DiagramRenderer.DashStyle2.Value1 && eventData.Code.Length > 0)
					{
						slot.Column = 2;
					}
				}
				else if (item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex != -1)
				{
					LogicGate gate = model.GetGate(item.GateIndex);
					if (model.DashStyle == DiagramRenderer.DashStyle2.Value1 && gate.Caption.Length > 0)
					{
						slot.Column = 2;
					}
				}
				slot.Index = groupIndex;
				slot.Row = i;
				slot.Target = model;
				slot.Kind = FaultTreeModel.ObjectType.ETCOLUMNHEADER;
				// IsEnabled marks a hit in the icon strip. HandleMouseDown uses it to keep the
				// current selection when such an icon is clicked.
				slot.IsEnabled = true;
			}
		}
		// Label tests use the raw screen x and y, not modelPoint, because label positions are
		// converted with ModelToScreen. Only labels of the current tree (CharSpacing) are
		// considered, and the lowest-indexed match wins.
		for (int j = 0; j < model.EtLabelCount(); j++)
		{
			Annotation annotation = model.GetEtLabel(j);
			Point2D screenPoint = DiagramRenderer.ModelToScreen(annotation.format);
			PointF2D corner = DiagramRenderer.ToFloatPoint(screenPoint);
			if (model.CharSpacing == annotation.parentIndex && annotation.kind == Annotation.AnnotationKind.Text)
			{
				// A text label is hit anywhere inside its lineWidth × lineSpacing box after
				// conversion to screen units. Both edges count as inside.
				if (x >= corner.X && x <= corner.X + DiagramRenderer.ToFloat(DiagramRenderer.ToScreenX(annotation.lineWidth)) && y >= corner.Y && y <= corner.Y + DiagramRenderer.ToFloat(DiagramRenderer.ToScreenY(annotation.lineSpacing)))
				{
					slot.Index = j;
					slot.Target = model;
					slot.Kind = FaultTreeModel.ObjectType.ETLABEL;
					return slot;
				}
			}
			if (model.CharSpacing == annotation.parentIndex && annotation.kind != Annotation.AnnotationKind.Text)
			{
				// A note, hyperlink or other non-text label is a fixed 16 × 16 pixel icon. Column
				// 1 marks a note. Column 2 marks a clickable icon, which gives the hand cursor
				// and, for hyperlinks, opens the link. In read-only mode, Column 0 is used
				// instead.
				if (x >= corner.X && x <= corner.X + 16f && y >= corner.Y && y <= corner.Y + 16f)
				{
					slot.Index = j;
					if (annotation.kind == Annotation.AnnotationKind.Note)
					{
						slot.Column = 1;
					}
					else if (DiagramRenderer.IsReadOnly)
					{
						slot.Column = 0;
					}
					else
					{
						slot.Column = 2;
					}
					slot.Target = model;
					slot.Kind = FaultTreeModel.ObjectType.ETLABEL;
					return slot;
				}
			}
		}
		// Only locked branches can be hit. The hit box spans the branch horizontally and is one
		// cell high, centred on SecondaryStats.Y. Row -1 separates a branch hit from a header row.
		for (int k = 0; k < model.EtBranchCount(); k++)
		{
			EventNode node = model.GetEtBranch(k);
			if (node.IsLocked)
			{
				double left = node.PrimaryStats.X;
				double top = node.SecondaryStats.Y - 0.5 * DiagramRenderer.CellHeight;
				double right = node.SecondaryStats.X;
				double bottom = node.SecondaryStats.Y + 0.5 * DiagramRenderer.CellHeight;
				// A branch in the last column gets two extra cell widths to the right, so it can
				// be grabbed past its drawn end.
				if (node.PrimaryIndex == columnCount - 1)
				{
					right += 2.0 * DiagramRenderer.CellWidth;
				}
				if (modelPoint.X > left && modelPoint.X < right && modelPoint.Y > top && modelPoint.Y < bottom)
				{
					slot.Index = k;
					slot.Row = -1;
					slot.Target = model;
					slot.Kind = FaultTreeModel.ObjectType.ETBRANCH;
					return slot;
				}
			}
		}
		return slot;
	}

	public static SlotList CreateEmptySelection()
	{
		return DiagramRenderer.CreateSelection(FaultTreeModel.ObjectType.NULLOBJECT);
	}

	public static SlotList CreateSelectionOf(FaultTreeModel.ObjectType kind)
	{
		return DiagramRenderer.CreateSelection(kind);
	}

	/// <summary>
	/// NULLOBJECT works as a wildcard that accepts every kind. SelectedObjectType can equal only
	/// one kind, so the list holds at most one slot, and none when nothing matching is selected.
	/// </summary>
	public static SlotList CreateSelection(FaultTreeModel.ObjectType kind)
	{
		SlotList slots = new SlotList();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (kind == FaultTreeModel.ObjectType.ETBRANCH || kind == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETBRANCH)
			{
				ObjectSlot branchSlot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, DiagramRenderer.DragCount, 0, 0);
				slots.Add(branchSlot);
			}
		}
		if (kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER || kind == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
			{
				// Header slots also carry the selected row (FillColorIndex) and a true flag, which
				// the branch and label slots do not carry.
				ObjectSlot headerSlot = new ObjectSlot(FaultTreeModel.ObjectType.ETCOLUMNHEADER, model, DiagramRenderer.DragCount, DiagramRenderer.FillColorIndex, 0, true, TableDefinition.TableKind.const_69);
				slots.Add(headerSlot);
			}
		}
		if (kind == FaultTreeModel.ObjectType.ETLABEL || kind == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETLABEL)
			{
				ObjectSlot labelSlot = new ObjectSlot(FaultTreeModel.ObjectType.ETLABEL, model, DiagramRenderer.DragCount, 0, 0);
				slots.Add(labelSlot);
			}
		}
		return slots;
	}

	/// <summary>
	/// Presses are ignored while an analysis runs. Select mode handles handles, links and selection
	/// changes. Label, Note and Hyperlink modes place a new annotation at the click point. All
	/// other modes do nothing.
	/// </summary>
	public static void HandleMouseDown(MouseEventArgs e)
	{
		if (AnalysisState.IsAnalysisRunning())
		{
			return;
		}
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// In pointer mode the order matters. A resize or move handle wins first, then a clickable
		// hyperlink icon, then a header link icon. Only after those does the click change the
		// selection. A click on an enabled header icon while the model's DashStyle is not Value1 leaves the
		// selection as it was.
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Select)
		{
			// The hit is taken before GetHandleAt. It is used only if no handle, hyperlink or
			// header icon claims the press.
			ObjectSlot hit = DiagramRenderer.HitTest(e.X, e.Y);
			DiagramRenderer.DragMode dragMode = DiagramRenderer.GetHandleAt(e);
			if (dragMode != DiagramRenderer.DragMode.None)
			{
				// Records the drag start in screen units. dragBounds2 is the selected label's box.
				// dragOffset3 is where the press lay inside that box, so the grab point stays
				// under the cursor during a move.
				DiagramRenderer.anchorDragMode = dragMode;
				PointF2D point = new PointF2D((float)e.X, (float)e.Y);
				DiagramRenderer.dragPoint2.CopyFrom(DiagramRenderer.FromFloatPoint(point));
				DiagramRenderer.dragBounds2 = DiagramRenderer.GetSelectionBounds(true);
				DiagramRenderer.dragOffset3.X = DiagramRenderer.dragPoint2.X - DiagramRenderer.dragBounds2.Left;
				DiagramRenderer.dragOffset3.Y = DiagramRenderer.dragPoint2.Y - DiagramRenderer.dragBounds2.Top;
			}
			else if (!DiagramRenderer.IsReadOnly && DiagramRenderer.ActiveSelection.Column == 2 && DiagramRenderer.ActiveSelection.Kind == FaultTreeModel.ObjectType.ETLABEL)
			{
				Annotation annotation = model.GetEtLabel(DiagramRenderer.ActiveSelection.Index);
				if (annotation.kind == Annotation.AnnotationKind.Hyperlink && annotation.comment.Length > 0)
				{
					DiagramRenderer.OpenHyperlink(annotation.comment);
				}
			}
			else if (model.DashStyle == DiagramRenderer.DashStyle2.Value1 && DiagramRenderer.ActiveSelection.Kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER && DiagramRenderer.ActiveSelection.IsEnabled)
			{
				EventSequence sequence = model.GetEtColumnHeader(DiagramRenderer.ActiveSelection.Index);
				int itemCount = sequence.GetItemCount();
				// The Row bounds check guards against a header whose item count has changed since
				// the hover was recorded.
				if (DiagramRenderer.ActiveSelection.Row > -1 && DiagramRenderer.ActiveSelection.Row < itemCount)
				{
					SequenceItem item = sequence.GetItem(DiagramRenderer.ActiveSelection.Row);
					if (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
					{
						EventData eventData = model.GetPrimaryEvent(item.EventIndex);
						if (eventData.Code.Length > 0)
						{
							DiagramRenderer.OpenHyperlink(eventData.Code);
						}
					}
					else if (item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex != -1)
					{
						LogicGate gate = model.GetGate(item.GateIndex);
						if (gate.Caption.Length > 0)
						{
							DiagramRenderer.OpenHyperlink(gate.Caption);
						}
					}
				}
			}
			else if (DiagramRenderer.ActiveSelection.Kind != FaultTreeModel.ObjectType.ETCOLUMNHEADER || !DiagramRenderer.ActiveSelection.IsEnabled)
			{
				DiagramRenderer.SelectedObjectType = hit.Kind;
				DiagramRenderer.DragCount = hit.Index;
				DiagramRenderer.FillColorIndex = hit.Row;
				DiagramRenderer.RefreshDiagram();
			}
			// Menus are refreshed on every Select-mode press, including handle grabs and link
			// opens.
			DiagramRenderer.ParentForm.RefreshMenus();
			return;
		}
		if (DiagramRenderer.cursorMode != DiagramRenderer.CursorMode.Label && DiagramRenderer.cursorMode != DiagramRenderer.CursorMode.Note && DiagramRenderer.cursorMode != DiagramRenderer.CursorMode.Hyperlink)
		{
			return;
		}
		// Placing annotations works only while the Event_Tree module is active.
		if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
		{
			return;
		}
		// With no current event tree the user is told so, and the tool falls back to Select mode,
		// so later clicks do not repeat the message.
		if (model.CharSpacing == -1)
		{
			MessageHelper.ShowMessage(Translator.Translate("You must first add an event tree to the project"));
			DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
			StatusDisplay.SetStatus("");
			return;
		}
		// The undo step is recorded before the label is added, and its caption names the kind
		// being placed.
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Note)
		{
			model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Note"));
		}
		else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Hyperlink)
		{
			model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Hyperlink"));
		}
		else
		{
			model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Label"));
		}
		// A new code for an ETLABEL is requested and passed to AddEtLabel. A return of -1 skips
		// the setup that follows.
		string code = model.GetObjectCode(FaultTreeModel.ObjectType.ETLABEL);
		int labelIndex = model.AddEtLabel(code);
		if (labelIndex != -1)
		{
			Annotation label = model.GetEtLabel(labelIndex);
			// Binding the label to the current tree makes HitTest, GetSelectionBounds and painting
			// treat it as part of this tree.
			label.parentIndex = model.CharSpacing;
			PointF2D clickPoint = new PointF2D((float)e.X, (float)e.Y);
			// The click point is normalised and then stored in model units, so the label keeps its
			// place when the view changes.
			Point2D position = DiagramRenderer.FromFloatPoint(clickPoint);
			position = DiagramRenderer.NormalizePoint(position);
			label.format = DiagramRenderer.ScreenToModel(position);
			if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Label)
			{
				label.kind = Annotation.AnnotationKind.Text;
			}
			else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Note)
			{
				label.kind = Annotation.AnnotationKind.Note;
			}
			else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Hyperlink)
			{
				label.kind = Annotation.AnnotationKind.Hyperlink;
			}
			ChangeNotifier.NotifyObjectAdded(FaultTreeModel.ObjectType.ETLABEL);
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// CommitDrag reads anchorDragMode, so the mode may only be reset after the commit.
	/// </summary>
	public static void HandleMouseUp(MouseEventArgs e)
	{
		if (DiagramRenderer.anchorDragMode != DiagramRenderer.DragMode.None)
		{
			DiagramRenderer.CommitDrag();
			DiagramRenderer.anchorDragMode = DiagramRenderer.DragMode.None;
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// During a drag, each move only updates dragPoint2 and repaints, which lets DrawDragFeedback
	/// show the preview. Outside a drag and in Select mode, the move updates the cursor and hover.
	/// </summary>
	public static void HandleMouseMove(MouseEventArgs e)
	{
		if (AnalysisState.IsAnalysisRunning())
		{
			return;
		}
		if (DiagramRenderer.anchorDragMode != DiagramRenderer.DragMode.None)
		{
			PointF2D point = new PointF2D((float)e.X, (float)e.Y);
			DiagramRenderer.dragPoint2 = DiagramRenderer.FromFloatPoint(point);
			// Clearing the hover kind removes the hover highlight while dragging. The next hover
			// comparison then sees a change.
			DiagramRenderer.ActiveSelection.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
			DiagramRenderer.RefreshDiagram();
			return;
		}
		if (DiagramRenderer.cursorMode != DiagramRenderer.CursorMode.Select)
		{
			return;
		}
		// The return value is ignored here, because the call is made only to set the cursor shape.
		DiagramRenderer.GetHandleAt(e);
		if (!DiagramRenderer.IsDragInProgress && DiagramRenderer.UpdateHover(e))
		{
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// Leaving the canvas abandons a drag without calling CommitDrag, so the label keeps its old
	/// position and size.
	/// </summary>
	public static void HandleMouseLeave(EventArgs e)
	{
		if (DiagramRenderer.anchorDragMode != DiagramRenderer.DragMode.None)
		{
			DiagramRenderer.anchorDragMode = DiagramRenderer.DragMode.None;
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// Maps a mouse position to a drag mode and sets the cursor to match. It uses only the state
	/// from the last DrawSelection call. isCompact means eight resize handles are present, and
	/// autoCompressEnabled means a move-only icon anchor is present. When neither applies, the
	/// result is None.
	/// </summary>
	public static DiagramRenderer.DragMode GetHandleAt(MouseEventArgs e)
	{
		if (DiagramRenderer.isCompact)
		{
			for (int i = 0; i < 8; i++)
			{
				// Each handle reacts within ±3 pixels, which matches the 6 × 6 square drawn for
				// it. Ports are numbered clockwise from the top-left: 0 TL, 1 top, 2 TR, 3 right,
				// 4 BR, 5 bottom, 6 BL, 7 left.
				if ((float)e.X >= DiagramRenderer.dragPorts[i].X - 3f && (float)e.X <= DiagramRenderer.dragPorts[i].X + 3f && (float)e.Y >= DiagramRenderer.dragPorts[i].Y - 3f && (float)e.Y <= DiagramRenderer.dragPorts[i].Y + 3f)
				{
					// During a drag, the resize cursor is shown only when the drag itself is a
					// resize. A body move keeps its SizeAll cursor even when it passes over a
					// handle.
					if (!DiagramRenderer.IsDragInProgress || (DiagramRenderer.IsDragInProgress && DiagramRenderer.anchorDragMode != DiagramRenderer.DragMode.None && DiagramRenderer.anchorDragMode != DiagramRenderer.DragMode.Body))
					{
						if (i == 0 || i == 4)
						{
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNWSE;
						}
						else if (i == 2 || i == 6)
						{
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNESW;
						}
						else if (i == 1 || i == 5)
						{
							DiagramRenderer.Canvas.Cursor = Cursors.SizeNS;
						}
						else if (i == 3 || i == 7)
						{
							DiagramRenderer.Canvas.Cursor = Cursors.SizeWE;
						}
					}
					// Port i maps to DragMode Handle i. Port 0 falls through to Handle0. When
					// ports overlap on a tiny box, the lowest index wins.
					if (i != 0)
					{
						if (i == 1)
						{
							return DiagramRenderer.DragMode.Handle1;
						}
						if (i == 2)
						{
							return DiagramRenderer.DragMode.Handle2;
						}
						if (i == 3)
						{
							return DiagramRenderer.DragMode.Handle3;
						}
						if (i == 4)
						{
							return DiagramRenderer.DragMode.Handle4;
						}
						if (i == 5)
						{
							return DiagramRenderer.DragMode.Handle5;
						}
						if (i == 6)
						{
							return DiagramRenderer.DragMode.Handle6;
						}
						if (i == 7)
						{
							return DiagramRenderer.DragMode.Handle7;
						}
					}
					return DiagramRenderer.DragMode.Handle0;
				}
			}
			// Inside the box from port 0 to port 4, away from any handle, the whole label is moved
			// (Body).
			if ((float)e.X >= DiagramRenderer.dragPorts[0].X && (float)e.X <= DiagramRenderer.dragPorts[4].X && (float)e.Y >= DiagramRenderer.dragPorts[0].Y && (float)e.Y <= DiagramRenderer.dragPorts[4].Y)
			{
				if (!DiagramRenderer.IsDragInProgress || (DiagramRenderer.IsDragInProgress && DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Body))
				{
					DiagramRenderer.Canvas.Cursor = Cursors.SizeAll;
				}
				return DiagramRenderer.DragMode.Body;
			}
			DiagramRenderer.Canvas.Cursor = Cursors.Default;
		}
		else if (DiagramRenderer.autoCompressEnabled)
		{
			// A note or hyperlink icon can only be moved. It is grabbed within ±7 pixels of its
			// top-left corner, where the anchor image is drawn.
			if ((float)e.X >= DiagramRenderer.anchorRect.X - 7f && (float)e.X <= DiagramRenderer.anchorRect.X + 7f && (float)e.Y >= DiagramRenderer.anchorRect.Y - 7f && (float)e.Y <= DiagramRenderer.anchorRect.Y + 7f)
			{
				if (!DiagramRenderer.IsDragInProgress || (DiagramRenderer.IsDragInProgress && DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Body))
				{
					DiagramRenderer.Canvas.Cursor = Cursors.SizeAll;
				}
				return DiagramRenderer.DragMode.Body;
			}
			DiagramRenderer.Canvas.Cursor = Cursors.Default;
		}
		// Whenever no handle or body is hit, the cursor is finally set here. A Column 2 hover
		// shows the hand, and anything else gets the default cursor.
		if (DiagramRenderer.ActiveSelection.Column == 2)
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
	/// Computes the screen-pixel box around labels of the current tree: every such label, or with
	/// selectedOnly just the selected label. Right and Bottom hold the width and height, not edge
	/// positions. Labels at (10,20) sized 30×5 and at (50,10) as an icon give Left 10, Top 10,
	/// Right 56, Bottom 16. With no match, all four fields are zero.
	/// </summary>
	public static BoundsD GetSelectionBounds(bool selectedOnly)
	{
		BoundsD bounds = new BoundsD();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.CharSpacing == -1)
		{
			return bounds;
		}
		double left = 0.0;
		double top = 0.0;
		double right = 0.0;
		double bottom = 0.0;
		bool first = true;
		for (int i = 0; i < model.EtLabelCount(); i++)
		{
			Annotation annotation = model.GetEtLabel(i);
			double width = DiagramRenderer.ToScreenX(annotation.lineWidth);
			double height = DiagramRenderer.ToScreenY(annotation.lineSpacing);
			// Notes and hyperlinks are measured as their 16 × 16 pixel icon, whatever lineWidth
			// and lineSpacing they store.
			if (annotation.kind == Annotation.AnnotationKind.Note || annotation.kind == Annotation.AnnotationKind.Hyperlink)
			{
				width = 16.0;
				height = 16.0;
			}
			// With selectedOnly, a label counts only when the selection kind is ETLABEL and the
			// label is the one at DragCount. A branch or header selection therefore yields an
			// all-zero box.
			if (annotation.parentIndex == model.CharSpacing && (!selectedOnly || (selectedOnly && DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETLABEL && i == DiagramRenderer.DragCount)))
			{
				Point2D screenPoint = DiagramRenderer.ModelToScreen(annotation.format);
				// The first qualifying label seeds all four extremes. The flag is needed because
				// the starting values of zero would otherwise win against any positive coordinate.
				if (first || screenPoint.X < left)
				{
					left = screenPoint.X;
				}
				if (first || screenPoint.X + width > right)
				{
					right = screenPoint.X + width;
				}
				if (first || screenPoint.Y < top)
				{
					top = screenPoint.Y;
				}
				if (first || screenPoint.Y + height > bottom)
				{
					bottom = screenPoint.Y + height;
				}
				first = false;
			}
		}
		bounds.Left = left;
		bounds.Top = top;
		bounds.Right = right - left;
		bounds.Bottom = bottom - top;
		return bounds;
	}

	/// <summary>
	/// Applies a finished drag to the selected label. The calculation is done in screen pixels and
	/// then converted to model units. Only ETLABEL selections change, so a drag with any other kind
	/// selected has no effect.
	/// </summary>
	public static void CommitDrag()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			return;
		}
		if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Body)
		{
			Point2D offset = new Point2D();
			// This offset is the movement of the grab point. With bounds Left 100 and a press at
			// 110, dragOffset3.X is 10. A release at 150 gives 150 - 100 - 10 = 40 pixels.
			offset.X = DiagramRenderer.dragPoint2.X - DiagramRenderer.dragBounds2.Left - DiagramRenderer.dragOffset3.X;
			offset.Y = DiagramRenderer.dragPoint2.Y - DiagramRenderer.dragBounds2.Top - DiagramRenderer.dragOffset3.Y;
			if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETLABEL)
			{
				Annotation annotation = model.GetEtLabel(DiagramRenderer.DragCount);
				annotation.format.X += DiagramRenderer.ToModelX(offset.X);
				annotation.format.Y += DiagramRenderer.ToModelY(offset.Y);
				annotation.format = DiagramRenderer.ScaleToGrid(annotation.format);
				return;
			}
		}
		else if (DiagramRenderer.anchorDragMode != DiagramRenderer.DragMode.None)
		{
			Point2D topLeft = new Point2D();
			Point2D bottomRight = new Point2D();
			// Each handle moves only the edges it touches. The other edges come from the original
			// bounds, where Left+Right and Top+Bottom give the far edges because Right and Bottom
			// hold sizes. Handle0 moves top and left, Handle1 top, Handle2 top and right, Handle3
			// right, Handle4 bottom and right, Handle5 bottom, Handle6 bottom and left, and
			// Handle7 left.
			if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle0)
			{
				topLeft.CopyFrom(DiagramRenderer.dragPoint2);
				bottomRight.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
				bottomRight.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			}
			else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle1)
			{
				topLeft.X = DiagramRenderer.dragBounds2.Left;
				topLeft.Y = DiagramRenderer.dragPoint2.Y;
				bottomRight.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
				bottomRight.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			}
			else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle2)
			{
				topLeft.X = DiagramRenderer.dragBounds2.Left;
				topLeft.Y = DiagramRenderer.dragPoint2.Y;
				bottomRight.X = DiagramRenderer.dragPoint2.X;
				bottomRight.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			}
			else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle3)
			{
				topLeft.X = DiagramRenderer.dragBounds2.Left;
				topLeft.Y = DiagramRenderer.dragBounds2.Top;
				bottomRight.X = DiagramRenderer.dragPoint2.X;
				bottomRight.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			}
			else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle4)
			{
				topLeft.X = DiagramRenderer.dragBounds2.Left;
				topLeft.Y = DiagramRenderer.dragBounds2.Top;
				bottomRight.X = DiagramRenderer.dragPoint2.X;
				bottomRight.Y = DiagramRenderer.dragPoint2.Y;
			}
			else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle5)
			{
				topLeft.X = DiagramRenderer.dragBounds2.Left;
				topLeft.Y = DiagramRenderer.dragBounds2.Top;
				bottomRight.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
				bottomRight.Y = DiagramRenderer.dragPoint2.Y;
			}
			else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle6)
			{
				topLeft.X = DiagramRenderer.dragPoint2.X;
				topLeft.Y = DiagramRenderer.dragBounds2.Top;
				bottomRight.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
				bottomRight.Y = DiagramRenderer.dragPoint2.Y;
			}
			else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle7)
			{
				topLeft.X = DiagramRenderer.dragPoint2.X;
				topLeft.Y = DiagramRenderer.dragBounds2.Top;
				bottomRight.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
				bottomRight.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			}
			// A drag that flips the box or reduces it to zero width or height is dropped, and the
			// label stays as it was.
			if (topLeft.X >= bottomRight.X)
			{
				return;
			}
			if (topLeft.Y >= bottomRight.Y)
			{
				return;
			}
			if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETLABEL)
			{
				Annotation label = model.GetEtLabel(DiagramRenderer.DragCount);
				label.format = DiagramRenderer.ScreenToModel(topLeft);
				label.lineWidth = DiagramRenderer.ToModelX(bottomRight.X - topLeft.X);
				label.lineSpacing = DiagramRenderer.ToModelY(bottomRight.Y - topLeft.Y);
				// On a grid, both corners are snapped on their own and the size is taken from the
				// difference. This can round the size to zero, so minimums of 0.1 and 0.25 are
				// applied, matching the finest grid step.
				if (model.ArrowHead2 != DiagramRenderer.ArrowHead.None)
				{
					Point2D farCorner = new Point2D(label.format.X + label.lineWidth, label.format.Y + label.lineSpacing);
					label.format = DiagramRenderer.ScaleToGrid(label.format);
					farCorner = DiagramRenderer.ScaleToGrid(farCorner);
					label.lineWidth = farCorner.X - label.format.X;
					if (label.lineWidth < 0.1)
					{
						label.lineWidth = 0.1;
					}
					label.lineSpacing = farCorner.Y - label.format.Y;
					if (label.lineSpacing < 0.25)
					{
						label.lineSpacing = 0.25;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reports whether fromIndex gets marked when marks spread from toIndex. A node is marked once
	/// its ParentIndex branch is marked, and a marked node marks its TopIndex branch. For branches
	/// 0, 1 (parent 0) and 2 (parent 1), IsReachable(2,0) is true. IsReachable(0,2) is false unless
	/// a TopIndex link leads back to 0. A toIndex of -1 returns false.
	/// </summary>
	public static bool IsReachable(int fromIndex, int toIndex)
	{
		if (toIndex == -1)
		{
			return false;
		}
		FaultTreeModel model = StartupManager.GetCurrentProject();
		EventNode fromNode = model.GetEtBranch(fromIndex);
		EventNode toNode = model.GetEtBranch(toIndex);
		// Every branch's Count field is overwritten and used as the mark, so any earlier value of
		// Count is lost.
		for (int i = 0; i < model.EtBranchCount(); i++)
		{
			model.GetEtBranch(i).Count = 0;
		}
		toNode.Count = 1;
		bool changed;
		// Passes repeat until one adds no mark. Marks only change from 0 to 1, so the loop stops
		// after at most one pass more than there are branches. Ascending order can spread marks
		// several levels in a single pass.
		do
		{
			changed = false;
			for (int j = 0; j < model.EtBranchCount(); j++)
			{
				EventNode node = model.GetEtBranch(j);
				if (node.ParentIndex != -1 && node.Count == 0)
				{
					EventNode parent = model.GetEtBranch(node.ParentIndex);
					if (parent.Count == 1)
					{
						node.Count = 1;
						changed = true;
					}
				}
				if (node.Count == 1 && node.TopIndex != -1)
				{
					EventNode top = model.GetEtBranch(node.TopIndex);
					if (top.Count == 0)
					{
						top.Count = 1;
						changed = true;
					}
				}
			}
		}
		while (changed);
		return fromNode.Count == 1;
	}

	/// <summary>
	/// Draws the dashed box around the selected label and records where its handles or icon anchor
	/// lie for GetHandleAt. It must run on each paint before mouse events that depend on that
	/// state.
	/// </summary>
	public static void DrawSelection(Graphics graphics)
	{
		// Both flags are cleared on every paint, so GetHandleAt never reacts to handles from a
		// previous selection.
		DiagramRenderer.isCompact = false;
		DiagramRenderer.autoCompressEnabled = false;
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			return;
		}
		BoundsD bounds = DiagramRenderer.GetSelectionBounds(true);
		// A zero width or height, including the all-zero box for non-label selections, means there
		// is nothing to outline.
		if (bounds.Right == 0.0 || bounds.Bottom == 0.0)
		{
			return;
		}
		Pen pen = DiagramRenderer.CreatePen(Color.Black, 1f);
		pen.DashStyle = DashStyle.Dash;
		Point2D origin = new Point2D(bounds.Left, bounds.Top);
		PointF2D corner = DiagramRenderer.ToFloatPoint(origin);
		// The outline is padded by one pixel on each side, so it does not cover the label's own
		// edge.
		corner.X -= 1f;
		corner.Y -= 1f;
		float width = DiagramRenderer.ToFloat(bounds.Right) + 2f;
		float height = DiagramRenderer.ToFloat(bounds.Bottom) + 2f;
		graphics.DrawRectangle(pen, corner.X, corner.Y, width, height);
		bool showHandles = false;
		// Only text labels get resize handles. Notes and hyperlinks have a fixed icon size.
		if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETLABEL && DiagramRenderer.DragCount != -1)
		{
			Annotation selected = model.GetEtLabel(DiagramRenderer.DragCount);
			if (selected.kind == Annotation.AnnotationKind.Text)
			{
				showHandles = true;
			}
		}
		SolidBrush brush = new SolidBrush(Color.White);
		Pen handlePen = DiagramRenderer.CreatePen(Color.SteelBlue, 1f);
		if (showHandles)
		{
			DiagramRenderer.isCompact = true;
			DiagramRenderer.anchorTarget.Kind = FaultTreeModel.ObjectType.ETLABEL;
			DiagramRenderer.anchorTarget.Index = DiagramRenderer.DragCount;
			// Port positions follow the clockwise numbering that GetHandleAt uses to choose a
			// cursor and a DragMode.
			DiagramRenderer.dragPorts[0].X = corner.X;
			DiagramRenderer.dragPorts[0].Y = corner.Y;
			DiagramRenderer.dragPorts[1].X = corner.X + width / 2f;
			DiagramRenderer.dragPorts[1].Y = corner.Y;
			DiagramRenderer.dragPorts[2].X = corner.X + width;
			DiagramRenderer.dragPorts[2].Y = corner.Y;
			DiagramRenderer.dragPorts[3].X = corner.X + width;
			DiagramRenderer.dragPorts[3].Y = corner.Y + height / 2f;
			DiagramRenderer.dragPorts[4].X = corner.X + width;
			DiagramRenderer.dragPorts[4].Y = corner.Y + height;
			DiagramRenderer.dragPorts[5].X = corner.X + width / 2f;
			DiagramRenderer.dragPorts[5].Y = corner.Y + height;
			DiagramRenderer.dragPorts[6].X = corner.X;
			DiagramRenderer.dragPorts[6].Y = corner.Y + height;
			DiagramRenderer.dragPorts[7].X = corner.X;
			DiagramRenderer.dragPorts[7].Y = corner.Y + height / 2f;
			for (int i = 0; i < 8; i++)
			{
				graphics.FillRectangle(brush, DiagramRenderer.dragPorts[i].X - 3f, DiagramRenderer.dragPorts[i].Y - 3f, 6f, 6f);
				graphics.DrawRectangle(handlePen, DiagramRenderer.dragPorts[i].X - 3f, DiagramRenderer.dragPorts[i].Y - 3f, 6f, 6f);
			}
		}
		if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETLABEL)
		{
			Annotation annotation = model.GetEtLabel(DiagramRenderer.DragCount);
			// Notes and hyperlinks get the move anchor instead. Its image is drawn 7 pixels up and
			// left of the corner, centring it on the ±7 grab area.
			if (annotation.kind == Annotation.AnnotationKind.Note || annotation.kind == Annotation.AnnotationKind.Hyperlink)
			{
				DiagramRenderer.autoCompressEnabled = true;
			}
		}
		if (DiagramRenderer.autoCompressEnabled)
		{
			DiagramRenderer.anchorRect.X = corner.X;
			DiagramRenderer.anchorRect.Y = corner.Y;
			graphics.DrawImage(DiagramRenderer.anchorImage, corner.X - 7f, corner.Y - 7f);
		}
	}

	/// <summary>
	/// Draws a grey preview of the box being dragged, in screen pixels. The edge rules are the same
	/// per mode as in CommitDrag, so the preview matches what release will apply.
	/// </summary>
	public static void DrawDragFeedback(Graphics graphics)
	{
		if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.None)
		{
			return;
		}
		StartupManager.GetCurrentProject();
		Pen pen = DiagramRenderer.CreatePen(Color.DarkGray, 1f);
		Point2D point = new Point2D();
		point.X = DiagramRenderer.dragBounds2.Left;
		point.Y = DiagramRenderer.dragBounds2.Top;
		PointF2D start = new PointF2D();
		PointF2D end = new PointF2D();
		if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Body)
		{
			// For a move, the preview keeps the original size and puts its top-left at the cursor
			// minus the grab offset.
			point.X = DiagramRenderer.dragPoint2.X - DiagramRenderer.dragOffset3.X;
			point.Y = DiagramRenderer.dragPoint2.Y - DiagramRenderer.dragOffset3.Y;
			start = DiagramRenderer.ToFloatPoint(point);
			end.X = start.X + DiagramRenderer.ToFloat(DiagramRenderer.dragBounds2.Right);
			end.Y = start.Y + DiagramRenderer.ToFloat(DiagramRenderer.dragBounds2.Bottom);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle0)
		{
			start = DiagramRenderer.ToFloatPoint(DiagramRenderer.dragPoint2);
			point.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
			point.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle1)
		{
			point.X = DiagramRenderer.dragBounds2.Left;
			point.Y = DiagramRenderer.dragPoint2.Y;
			start = DiagramRenderer.ToFloatPoint(point);
			point.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
			point.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle2)
		{
			point.X = DiagramRenderer.dragBounds2.Left;
			point.Y = DiagramRenderer.dragPoint2.Y;
			start = DiagramRenderer.ToFloatPoint(point);
			point.X = DiagramRenderer.dragPoint2.X;
			point.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle3)
		{
			point.X = DiagramRenderer.dragBounds2.Left;
			point.Y = DiagramRenderer.dragBounds2.Top;
			start = DiagramRenderer.ToFloatPoint(point);
			point.X = DiagramRenderer.dragPoint2.X;
			point.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle4)
		{
			point.X = DiagramRenderer.dragBounds2.Left;
			point.Y = DiagramRenderer.dragBounds2.Top;
			start = DiagramRenderer.ToFloatPoint(point);
			point.X = DiagramRenderer.dragPoint2.X;
			point.Y = DiagramRenderer.dragPoint2.Y;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle5)
		{
			point.X = DiagramRenderer.dragBounds2.Left;
			point.Y = DiagramRenderer.dragBounds2.Top;
			start = DiagramRenderer.ToFloatPoint(point);
			point.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
			point.Y = DiagramRenderer.dragPoint2.Y;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle6)
		{
			point.X = DiagramRenderer.dragPoint2.X;
			point.Y = DiagramRenderer.dragBounds2.Top;
			start = DiagramRenderer.ToFloatPoint(point);
			point.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
			point.Y = DiagramRenderer.dragPoint2.Y;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		else if (DiagramRenderer.anchorDragMode == DiagramRenderer.DragMode.Handle7)
		{
			point.X = DiagramRenderer.dragPoint2.X;
			point.Y = DiagramRenderer.dragBounds2.Top;
			start = DiagramRenderer.ToFloatPoint(point);
			point.X = DiagramRenderer.dragBounds2.Left + DiagramRenderer.dragBounds2.Right;
			point.Y = DiagramRenderer.dragBounds2.Top + DiagramRenderer.dragBounds2.Bottom;
			end = DiagramRenderer.ToFloatPoint(point);
		}
		// The box is drawn from start to end. For a flipped box the width or height is negative.
		graphics.DrawRectangle(pen, start.X, start.Y, end.X - start.X, end.Y - start.Y);
	}
}
