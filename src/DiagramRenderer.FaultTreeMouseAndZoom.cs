/*
 * Handles mouse input, zooming, scrolling and coordinate conversion for the fault tree diagram,
 * and paints the selection outline, resize handles and drag preview. World coordinates map to
 * screen pixels through the model's Layout origin and Scale, and the hit tests, zoom steps and
 * drags go through ScreenToWorld and WorldToScreen. Mouse moves store the hovered object in
 * dragStartHit, and a later mouse press reads it to open hyperlinks. A press where HitTestHandles
 * reports a drag mode starts a drag that DrawDragRectangle previews from dragBounds, dragOffset2
 * and dragCurrentWorld, until mouse-up commits it through ApplyDrag or mouse-leave drops it. Zoom
 * methods keep the view centre fixed by reading the view bounds before and after Scale changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ReliabilityWorkbench;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Paints a dashed outline around the current selection and, for a Text label, eight resize
	/// handles, then decides whether the anchor image is drawn. drawHandles and IsInitialized are
	/// reset at the start of every call, so they describe only what the latest paint drew.
	/// gridCells, focusTarget and focusRect keep the handle and anchor positions in screen pixels
	/// after the paint.
	/// </summary>
	public static void DrawSelectionFaultTree(Graphics graphics)
	{
		DiagramRenderer.drawHandles = false;
		DiagramRenderer.IsInitialized = false;
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// With nothing selected, both flags stay false, so no handles or anchor count as drawn.
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			return;
		}
		// GetDiagramBounds(true) returns the selection's bounds. Right and Bottom are used as
		// width and height throughout this file, not as edge coordinates, and a zero width or
		// height ends the paint here.
		BoundsD bounds = DiagramRenderer.GetDiagramBounds(true);
		if (bounds.Right == 0.0)
		{
			return;
		}
		if (bounds.Bottom == 0.0)
		{
			return;
		}
		Pen pen = DiagramRenderer.CreatePen(Color.Black, 1f);
		pen.DashStyle = DashStyle.Dash;
		// The outline sits one pixel outside the selection on every side: the corner moves up and
		// left by 1, and the width and height grow by 2. Example: a selection at screen (40,60)
		// sized 100×50 gives a rectangle at (39,59) sized 102×52.
		Point2D corner = new Point2D(bounds.Left, bounds.Top);
		PointF2D screenCorner = DiagramRenderer.WorldToScreen(corner);
		screenCorner.X -= 1f;
		screenCorner.Y -= 1f;
		float width = DiagramRenderer.WorldLengthToScreen(bounds.Right) + 2f;
		float height = DiagramRenderer.WorldLengthToScreen(bounds.Bottom) + 2f;
		graphics.DrawRectangle(pen, screenCorner.X, screenCorner.Y, width, height);
		bool showHandles = false;
		Annotation3 annotation;
		// Only a Text label gets resize handles; Note and Hyperlink labels, gates and events never
		// do.
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL && DiagramRenderer.SelectedIndex != -1)
		{
			annotation = model.GetFtLabel(DiagramRenderer.SelectedIndex);
			if (annotation.Kind == Annotation3.AnnotationKind.Text)
			{
				showHandles = true;
			}
		}
		SolidBrush brush = new SolidBrush(Color.White);
		Pen handlePen = DiagramRenderer.CreatePen(Color.SteelBlue, 1f);
		if (showHandles)
		{
			DiagramRenderer.drawHandles = true;
			DiagramRenderer.focusTarget.Kind = FaultTreeModel.ObjectType.FTLABEL;
			DiagramRenderer.focusTarget.Index = DiagramRenderer.SelectedIndex;
			// Handle points run clockwise from the top-left corner: 0 top-left, 1 top middle, 2
			// top-right, 3 right middle, 4 bottom-right, 5 bottom middle, 6 bottom-left, 7 left
			// middle. The Handle0 to Handle7 cases in DrawDragRectangle move the matching edges.
			DiagramRenderer.gridCells[0].X = screenCorner.X;
			DiagramRenderer.gridCells[0].Y = screenCorner.Y;
			DiagramRenderer.gridCells[1].X = screenCorner.X + width / 2f;
			DiagramRenderer.gridCells[1].Y = screenCorner.Y;
			DiagramRenderer.gridCells[2].X = screenCorner.X + width;
			DiagramRenderer.gridCells[2].Y = screenCorner.Y;
			DiagramRenderer.gridCells[3].X = screenCorner.X + width;
			DiagramRenderer.gridCells[3].Y = screenCorner.Y + height / 2f;
			DiagramRenderer.gridCells[4].X = screenCorner.X + width;
			DiagramRenderer.gridCells[4].Y = screenCorner.Y + height;
			DiagramRenderer.gridCells[5].X = screenCorner.X + width / 2f;
			DiagramRenderer.gridCells[5].Y = screenCorner.Y + height;
			DiagramRenderer.gridCells[6].X = screenCorner.X;
			DiagramRenderer.gridCells[6].Y = screenCorner.Y + height;
			DiagramRenderer.gridCells[7].X = screenCorner.X;
			DiagramRenderer.gridCells[7].Y = screenCorner.Y + height / 2f;
			// Each handle is a 6×6 white square with a steel blue border, centred on its point by
			// the 3-pixel offset.
			for (int i = 0; i < 8; i++)
			{
				graphics.FillRectangle(brush, DiagramRenderer.gridCells[i].X - 3f, DiagramRenderer.gridCells[i].Y - 3f, 6f, 6f);
				graphics.DrawRectangle(handlePen, DiagramRenderer.gridCells[i].X - 3f, DiagramRenderer.gridCells[i].Y - 3f, 6f, 6f);
			}
		}
		// The anchor is shown for Note and Hyperlink labels, for primary events, and for gates
		// whose HoverIndex is not -1. HoverIndex takes the hit's Row, which HitTestFaultTree sets
		// to -1 for the top gate and to the parent gate's index for an entry, so the top gate gets
		// no anchor.
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL)
		{
			annotation = model.GetFtLabel(DiagramRenderer.SelectedIndex);
			if (annotation.Kind == Annotation3.AnnotationKind.Note || annotation.Kind == Annotation3.AnnotationKind.Hyperlink)
			{
				DiagramRenderer.IsInitialized = true;
			}
		}
		else if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE)
		{
			if (DiagramRenderer.HoverIndex != -1)
			{
				DiagramRenderer.IsInitialized = true;
			}
		}
		else
		{
			if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				DiagramRenderer.IsInitialized = true;
			}
		}
		if (DiagramRenderer.IsInitialized)
		{
			// focusRect keeps the anchor's screen corner, and the image is drawn 7 pixels up and
			// left of it.
			DiagramRenderer.focusRect.X = screenCorner.X;
			DiagramRenderer.focusRect.Y = screenCorner.Y;
			graphics.DrawImage(DiagramRenderer.anchorImage, screenCorner.X - 7f, screenCorner.Y - 7f);
		}
	}

	/// <summary>
	/// Paints the gray rubber-band rectangle that previews a move or resize while focusDragMode is
	/// set. dragBounds holds the selection bounds taken at mouse-down, and dragCurrentWorld holds
	/// the latest mouse point in world units. Each case keeps the edges that the grabbed handle
	/// does not own at dragBounds and moves the other edges to the mouse.
	/// </summary>
	public static void DrawDragRectangle(Graphics graphics)
	{
		if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.None)
		{
			return;
		}
		StartupManager.GetCurrentProject();
		Pen pen = DiagramRenderer.CreatePen(Color.DarkGray, 1f);
		Point2D corner = new Point2D();
		corner.X = DiagramRenderer.dragBounds.Left;
		corner.Y = DiagramRenderer.dragBounds.Top;
		PointF2D topLeft = new PointF2D();
		PointF2D bottomRight = new PointF2D();
		// Body move: the rectangle keeps its size and its offset from the mouse. Example: with
		// bounds left-top (100,50) grabbed at world (130,70), dragOffset2 is (30,20), so with the
		// mouse at (200,90) the corner is drawn at (170,70).
		if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Body)
		{
			corner.X = DiagramRenderer.dragCurrentWorld.X - DiagramRenderer.dragOffset2.X;
			corner.Y = DiagramRenderer.dragCurrentWorld.Y - DiagramRenderer.dragOffset2.Y;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			bottomRight.X = topLeft.X + DiagramRenderer.WorldLengthToScreen(DiagramRenderer.dragBounds.Right);
			bottomRight.Y = topLeft.Y + DiagramRenderer.WorldLengthToScreen(DiagramRenderer.dragBounds.Bottom);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle0)
		{
			// Top-left handle: the mouse sets the top-left corner, and the bottom-right corner
			// stays at Left+Right, Top+Bottom.
			topLeft = DiagramRenderer.WorldToScreen(DiagramRenderer.dragCurrentWorld);
			corner.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
			corner.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle1)
		{
			// Top middle: only the top edge follows the mouse.
			corner.X = DiagramRenderer.dragBounds.Left;
			corner.Y = DiagramRenderer.dragCurrentWorld.Y;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			corner.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
			corner.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle2)
		{
			// Top-right: the top and right edges follow the mouse, while the left and bottom edges
			// stay.
			corner.X = DiagramRenderer.dragBounds.Left;
			corner.Y = DiagramRenderer.dragCurrentWorld.Y;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			corner.X = DiagramRenderer.dragCurrentWorld.X;
			corner.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle3)
		{
			// Right middle: only the right edge moves.
			corner.X = DiagramRenderer.dragBounds.Left;
			corner.Y = DiagramRenderer.dragBounds.Top;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			corner.X = DiagramRenderer.dragCurrentWorld.X;
			corner.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle4)
		{
			// Bottom-right: the mouse point becomes the bottom-right corner.
			corner.X = DiagramRenderer.dragBounds.Left;
			corner.Y = DiagramRenderer.dragBounds.Top;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			corner.X = DiagramRenderer.dragCurrentWorld.X;
			corner.Y = DiagramRenderer.dragCurrentWorld.Y;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle5)
		{
			// Bottom middle: only the bottom edge moves.
			corner.X = DiagramRenderer.dragBounds.Left;
			corner.Y = DiagramRenderer.dragBounds.Top;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			corner.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
			corner.Y = DiagramRenderer.dragCurrentWorld.Y;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle6)
		{
			// Bottom-left: the left and bottom edges follow the mouse.
			corner.X = DiagramRenderer.dragCurrentWorld.X;
			corner.Y = DiagramRenderer.dragBounds.Top;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			corner.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
			corner.Y = DiagramRenderer.dragCurrentWorld.Y;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		else if (DiagramRenderer.focusDragMode == DiagramRenderer.DragMode.Handle7)
		{
			// Left middle: only the left edge moves.
			corner.X = DiagramRenderer.dragCurrentWorld.X;
			corner.Y = DiagramRenderer.dragBounds.Top;
			topLeft = DiagramRenderer.WorldToScreen(corner);
			corner.X = DiagramRenderer.dragBounds.Left + DiagramRenderer.dragBounds.Right;
			corner.Y = DiagramRenderer.dragBounds.Top + DiagramRenderer.dragBounds.Bottom;
			bottomRight = DiagramRenderer.WorldToScreen(corner);
		}
		// Width and height are the differences between the two screen corners, so they turn
		// negative when a handle is dragged past the opposite edge.
		graphics.DrawRectangle(pen, topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
	}

	/// <summary>
	/// Hit-tests the mouse point and stores the result in dragStartHit, which acts as the hover
	/// record that HandleMouseDownFaultTree reads for icon clicks. Returns false when Kind, Index,
	/// Row and Column all match the stored hit, so the caller repaints only when the hovered object
	/// or icon column changes.
	/// </summary>
	public static bool UpdateHoverState(MouseEventArgs e)
	{
		StartupManager.GetCurrentProject();
		ObjectSlot hit = DiagramRenderer.HitTestFaultTree(e.X, e.Y);
		if (hit.Kind == DiagramRenderer.dragStartHit.Kind && hit.Index == DiagramRenderer.dragStartHit.Index && hit.Row == DiagramRenderer.dragStartHit.Row)
		{
			if (hit.Column == DiagramRenderer.dragStartHit.Column)
			{
				return false;
			}
		}
		DiagramRenderer.dragStartHit.CopyFrom(hit);
		return true;
	}

	/// <summary>
	/// Recomputes scroll bar ranges from the whole diagram's extent plus a margin. IsRefreshPending
	/// stays true while the bars are changed, so the ValueChanged handling in ApplyScrollPositionFaultTree
	/// ignores the events these assignments raise and leaves Layout alone.
	/// </summary>
	public static void UpdateScrollBarsFaultTree()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		DiagramRenderer.IsRefreshPending = true;
		BoundsD view = DiagramRenderer.GetViewBounds();
		BoundsD extent = DiagramRenderer.GetDiagramBounds(false);
		// The margin is 8 gate sizes, scaled by Scale and truncated to int: Scale 0.5 gives 4,
		// Scale 2 gives 16, and any Scale below 0.125 gives 0. A Scale of zero or less keeps 8.
		int marginX = 8;
		int marginY = 8;
		if (model.Scale > 0.0)
		{
			marginX = (int)((double)marginX * model.Scale);
			marginY = (int)((double)marginY * model.Scale);
		}
		// Left and Top move out by one margin while the width and height grow by two, so the
		// margin is added on both sides. Example: with margin 8, GateWidth 100, left 0 and width
		// 1000, the result is left -800 and width 2600.
		extent.Left -= (double)marginX * DiagramRenderer.GateWidth;
		extent.Top -= (double)marginY * DiagramRenderer.GateHeight;
		extent.Right += (double)(2 * marginX) * DiagramRenderer.GateWidth;
		extent.Bottom += (double)(2 * marginY) * DiagramRenderer.GateHeight;
		DiagramRenderer.horizontalScrollBar.Minimum = (int)extent.Left;
		// Maximum is the extent's right edge minus the view width, plus one LargeChange. A
		// WinForms scroll bar can only reach Maximum - LargeChange + 1, so adding GateWidth lets
		// Value reach the point where the view's right edge meets the extent's.
		DiagramRenderer.horizontalScrollBar.Maximum = (int)(extent.Left + extent.Right - view.Right) + (int)DiagramRenderer.GateWidth;
		DiagramRenderer.horizontalScrollBar.LargeChange = (int)DiagramRenderer.GateWidth;
		DiagramRenderer.horizontalScrollBar.SmallChange = 10;
		// The current view origin is clamped into the new range before assignment, because a
		// WinForms scroll bar throws when Value falls outside Minimum..Maximum.
		int position = (int)view.Left;
		if (position < DiagramRenderer.horizontalScrollBar.Minimum)
		{
			position = DiagramRenderer.horizontalScrollBar.Minimum;
		}
		if (position > DiagramRenderer.horizontalScrollBar.Maximum)
		{
			position = DiagramRenderer.horizontalScrollBar.Maximum;
		}
		DiagramRenderer.horizontalScrollBar.Value = position;
		// The vertical bar follows the same rules, using Top, Bottom and GateHeight.
		DiagramRenderer.verticalScrollBar.Minimum = (int)extent.Top;
		DiagramRenderer.verticalScrollBar.Maximum = (int)(extent.Top + extent.Bottom - view.Bottom) + (int)DiagramRenderer.GateHeight;
		DiagramRenderer.verticalScrollBar.LargeChange = (int)DiagramRenderer.GateHeight;
		DiagramRenderer.verticalScrollBar.SmallChange = 10;
		position = (int)view.Top;
		if (position < DiagramRenderer.verticalScrollBar.Minimum)
		{
			position = DiagramRenderer.verticalScrollBar.Minimum;
		}
		if (position > DiagramRenderer.verticalScrollBar.Maximum)
		{
			position = DiagramRenderer.verticalScrollBar.Maximum;
		}
		DiagramRenderer.verticalScrollBar.Value = position;
		DiagramRenderer.IsRefreshPending = false;
	}

	/// <summary>
	/// Copies the scroll bar positions into the view origin. This does nothing while
	/// UpdateScrollBarsFaultTree is rewriting the bars, and nothing when there is no top gate.
	/// </summary>
	public static void ApplyScrollPositionFaultTree()
	{
		if (DiagramRenderer.IsRefreshPending)
		{
			return;
		}
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return;
		}
		// The scroll values are already in world units, because UpdateScrollBarsFaultTree builds
		// the ranges from world bounds, so they go into Layout without conversion.
		model.Layout.X = (double)DiagramRenderer.horizontalScrollBar.Value;
		model.Layout.Y = (double)DiagramRenderer.verticalScrollBar.Value;
		DiagramRenderer.RefreshDiagram();
	}

	/// <summary>
	/// Doubles Scale, the world units covered by one screen pixel, so the same window shows twice
	/// the world width, and keeps the view centre fixed. Does nothing without a top gate or when
	/// doubling would exceed MaxZoom. An undo step is recorded before the change.
	/// </summary>
	public static void ZoomInFaultTree()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return;
		}
		if (model.Scale * 2.0 > DiagramRenderer.MaxZoom)
		{
			return;
		}
		model.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
		// The centre is read from the view bounds before Scale changes, and the bounds are read
		// again afterwards, because the view's size in world units depends on Scale. Example: view
		// left 0 and width 800 give centre 400; if the new width is 1600, Layout.X becomes 400 -
		// 800 = -400.
		BoundsD view = DiagramRenderer.GetViewBounds();
		double centerX = view.Left + 0.5 * view.Right;
		double centerY = view.Top + 0.5 * view.Bottom;
		model.Scale *= 2.0;
		view = DiagramRenderer.GetViewBounds();
		model.Layout.X = centerX - 0.5 * view.Right;
		model.Layout.Y = centerY - 0.5 * view.Bottom;
		DiagramRenderer.RefreshDiagram();
	}

	/// <summary>
	/// Halves Scale, refusing when the result would fall below MinZoom, and recentres the same way
	/// as ZoomInFaultTree.
	/// </summary>
	public static void ZoomOutFaultTree()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return;
		}
		if (model.Scale * 0.5 < DiagramRenderer.MinZoom)
		{
			return;
		}
		model.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
		BoundsD view = DiagramRenderer.GetViewBounds();
		double centerX = view.Left + 0.5 * view.Right;
		double centerY = view.Top + 0.5 * view.Bottom;
		model.Scale *= 0.5;
		view = DiagramRenderer.GetViewBounds();
		model.Layout.X = centerX - 0.5 * view.Right;
		model.Layout.Y = centerY - 0.5 * view.Bottom;
		DiagramRenderer.RefreshDiagram();
	}

	/// <summary>
	/// Sets Scale to the given value without clamping to MinZoom or MaxZoom, then recentres like
	/// the other zoom methods. A zoom of 0 makes WorldToScreen and WorldLengthToScreen return
	/// zeros.
	/// </summary>
	public static void SetZoomFaultTree(double zoom)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return;
		}
		model.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
		BoundsD view = DiagramRenderer.GetViewBounds();
		double centerX = view.Left + 0.5 * view.Right;
		double centerY = view.Top + 0.5 * view.Bottom;
		model.Scale = zoom;
		view = DiagramRenderer.GetViewBounds();
		model.Layout.X = centerX - 0.5 * view.Right;
		model.Layout.Y = centerY - 0.5 * view.Bottom;
		DiagramRenderer.RefreshDiagram();
	}

	/// <summary>
	/// Returns the model's Scale, or 1.0 when there is no top gate.
	/// </summary>
	public static double GetZoomFaultTree()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return 1.0;
		}
		DiagramRenderer.GetViewBounds();
		return model.Scale;
	}

	/// <summary>
	/// Picks the Scale at which the whole diagram fits the window with 5% to spare, then centres
	/// the view on the diagram. Zero diagram width or height leaves everything unchanged.
	/// </summary>
	public static void ZoomToFitFaultTree()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return;
		}
		BoundsD view = DiagramRenderer.GetViewBounds();
		BoundsD extent = DiagramRenderer.GetDiagramBounds(false);
		if (extent.Right == 0.0)
		{
			return;
		}
		if (extent.Bottom == 0.0)
		{
			return;
		}
		// Each ratio is the view size over the diagram size at the current Scale, and the smaller
		// ratio wins, so the tighter direction fits. Example: a view of 1000×800 and a diagram of
		// 2000×400 give ratios 0.5 and 2, so the factor is 0.5 × 0.95 = 0.475 and Scale 1.0
		// becomes about 2.105.
		double scaleX = view.Right / extent.Right;
		double scaleY = view.Bottom / extent.Bottom;
		double factor = scaleX;
		if (scaleX > scaleY)
		{
			factor = scaleY;
		}
		factor *= 0.95;
		// The new centre is the diagram's centre, read before Scale changes, since world
		// coordinates do not depend on Scale.
		double centerX = extent.Left + 0.5 * extent.Right;
		double centerY = extent.Top + 0.5 * extent.Bottom;
		// Dividing by the factor works because screen size equals world size divided by Scale. The
		// result is then clamped to MinZoom..MaxZoom, so a very large or very small diagram may
		// not fill the window exactly.
		model.Scale /= factor;
		if (model.Scale > DiagramRenderer.MaxZoom)
		{
			model.Scale = DiagramRenderer.MaxZoom;
		}
		if (model.Scale < DiagramRenderer.MinZoom)
		{
			model.Scale = DiagramRenderer.MinZoom;
		}
		view = DiagramRenderer.GetViewBounds();
		model.Layout.X = centerX - 0.5 * view.Right;
		model.Layout.Y = centerY - 0.5 * view.Bottom;
		DiagramRenderer.RefreshDiagram();
	}

	/// <summary>
	/// Moves Layout so that the selection (when selectionOnly is true) or the whole diagram sits in
	/// the middle of the view, keeping Scale. Zero width or height of those bounds leaves the view
	/// unchanged.
	/// </summary>
	public static void CenterOnObject(bool selectionOnly)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return;
		}
		BoundsD view = DiagramRenderer.GetViewBounds();
		BoundsD extent = DiagramRenderer.GetDiagramBounds(selectionOnly);
		if (extent.Right == 0.0)
		{
			return;
		}
		if (extent.Bottom == 0.0)
		{
			return;
		}
		double centerX = extent.Left + 0.5 * extent.Right;
		double centerY = extent.Top + 0.5 * extent.Bottom;
		model.Layout.X = centerX - 0.5 * view.Right;
		model.Layout.Y = centerY - 0.5 * view.Bottom;
		DiagramRenderer.RefreshDiagram();
	}

	/// <summary>
	/// Same as passing NULLOBJECT, which accepts every kind.
	/// </summary>
	public static SlotList GetHitTargets()
	{
		return DiagramRenderer.GetHitTargetsFaultTree(FaultTreeModel.ObjectType.NULLOBJECT);
	}

	public static SlotList GetHitTargets(FaultTreeModel.ObjectType objectType)
	{
		return DiagramRenderer.GetHitTargetsFaultTree(objectType);
	}

	/// <summary>
	/// Builds a list from the primary selection only, so it holds at most one slot, because
	/// selectedObjectType can match at most one of the three checks. objectType filters by kind,
	/// and NULLOBJECT lets any kind through. Gates and events carry HoverIndex, the parent gate, as
	/// their row, while labels get 0. Objects added with AddItem are not included.
	/// </summary>
	public static SlotList GetHitTargetsFaultTree(FaultTreeModel.ObjectType objectType)
	{
		SlotList targets = new SlotList();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (objectType == FaultTreeModel.ObjectType.GATE || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE)
			{
				ObjectSlot item = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, DiagramRenderer.SelectedIndex, DiagramRenderer.HoverIndex, 0);
				targets.Add(item);
			}
		}
		if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				ObjectSlot item2 = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, DiagramRenderer.SelectedIndex, DiagramRenderer.HoverIndex, 0);
				targets.Add(item2);
			}
		}
		if (objectType == FaultTreeModel.ObjectType.FTLABEL || objectType == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL)
			{
				ObjectSlot item3 = new ObjectSlot(FaultTreeModel.ObjectType.FTLABEL, model, DiagramRenderer.SelectedIndex, 0, 0);
				targets.Add(item3);
			}
		}
		return targets;
	}

	/// <summary>
	/// Applies a mouse press according to cursorMode. In Select mode it starts a drag, changes the
	/// selection or opens a link. In Gate or Event mode it adds or links a gate or event under the
	/// clicked gate. In the annotation modes it places a new annotation. Nothing happens while an
	/// analysis runs.
	/// </summary>
	public static void HandleMouseDownFaultTree(MouseEventArgs e)
	{
		if (AnalysisState.IsAnalysisRunning())
		{
			return;
		}
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Select)
		{
			ObjectSlot hit = DiagramRenderer.HitTestFaultTree(e.X, e.Y);
			// A drag-mode hit starts a drag and leaves the selection unchanged. The press point in
			// world units, the selection bounds and the grab offset are saved for
			// DrawDragRectangle and ApplyDrag.
			DiagramRenderer.DragMode dragMode = DiagramRenderer.HitTestHandles(e);
			if (dragMode != DiagramRenderer.DragMode.None)
			{
				DiagramRenderer.focusDragMode = dragMode;
				PointF2D point = new PointF2D((float)e.X, (float)e.Y);
				DiagramRenderer.dragCurrentWorld.CopyFrom(DiagramRenderer.ScreenToWorld(point));
				DiagramRenderer.dragBounds = DiagramRenderer.GetDiagramBounds(true);
				DiagramRenderer.dragOffset2.X = DiagramRenderer.dragCurrentWorld.X - DiagramRenderer.dragBounds.Left;
				DiagramRenderer.dragOffset2.Y = DiagramRenderer.dragCurrentWorld.Y - DiagramRenderer.dragBounds.Top;
			}
			else if (DiagramRenderer.IsCtrlDown() && (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE || DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT))
			{
				// A Ctrl-click with a gate or event selected toggles the clicked object in the
				// extra item list. A matching entry (same kind, index and parent) is removed;
				// otherwise the object is added, unless it is the primary selection.
				bool found = false;
				int i;
				for (i = 0; i < DiagramRenderer.GetItemCount(); i++)
				{
					ObjectTypeInfo item = DiagramRenderer.GetItem(i);
					if (item.ObjectKind == hit.Kind && item.SortOrder == hit.Index && item.ParentId == hit.Row)
					{
						DiagramRenderer.RemoveItemAt(i);
						found = true;
						break;
					}
				}
				if (!found)
				{
					if (hit.Kind != DiagramRenderer.selectedObjectType || hit.Index != DiagramRenderer.SelectedIndex || hit.Row != DiagramRenderer.HoverIndex)
					{
						DiagramRenderer.AddItem(hit.Kind, hit.Index, hit.Row);
					}
				}
				DiagramRenderer.RefreshDiagram();
			}
			else if (!DiagramRenderer.IsReadOnly && DiagramRenderer.dragStartHit.Column == 2 && DiagramRenderer.dragStartHit.Kind == FaultTreeModel.ObjectType.FTLABEL)
			{
				// Column 2 means the pointer was over an annotation's link icon at the last mouse
				// move, because dragStartHit is the hover record from UpdateHoverState, not this
				// press's hit. Empty content opens nothing.
				Annotation3 annotation = model.GetFtLabel(DiagramRenderer.dragStartHit.Index);
				if (annotation.Kind == Annotation3.AnnotationKind.Hyperlink && annotation.Content.Length > 0)
				{
					DiagramRenderer.OpenHyperlink(annotation.Content);
				}
			}
			else if (!DiagramRenderer.IsReadOnly && model.SymbolMode == DiagramRenderer.DashStyle2.Value1 && DiagramRenderer.dragStartHit.Column == 2 && DiagramRenderer.dragStartHit.Kind == FaultTreeModel.ObjectType.GATE)
			{
				// In SymbolMode Value1, a gate's Caption is opened as a link from its icon.
				// HitTestFaultTree sets Column 2 in that mode only when the Caption is not empty.
				LogicGate gate = model.GetGate(DiagramRenderer.dragStartHit.Index);
				if (gate.Caption.Length > 0)
				{
					DiagramRenderer.OpenHyperlink(gate.Caption);
				}
			}
			else if (!DiagramRenderer.IsReadOnly && model.SymbolMode == DiagramRenderer.DashStyle2.Value1 && DiagramRenderer.dragStartHit.Column == 2 && DiagramRenderer.dragStartHit.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				// Same as above for a primary event, using its Code.
				EventData primaryEvent = model.GetPrimaryEvent(DiagramRenderer.dragStartHit.Index);
				if (primaryEvent.Code.Length > 0)
				{
					DiagramRenderer.OpenHyperlink(primaryEvent.Code);
				}
			}
			else
			{
				// A plain click selects whatever was hit, including NULLOBJECT for empty space,
				// which clears the selection. The hit's Row becomes HoverIndex, and the extra item
				// list is emptied.
				DiagramRenderer.selectedObjectType = hit.Kind;
				DiagramRenderer.SelectedIndex = hit.Index;
				DiagramRenderer.HoverIndex = hit.Row;
				DiagramRenderer.ClearItems();
				DiagramRenderer.RefreshDiagram();
			}
			// Every Select-mode press refreshes the toolbar, whichever branch ran.
			DiagramRenderer.ParentForm.RefreshToolbar();
			return;
		}
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Gate || DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Event)
		{
			// Without a top gate nothing can be attached, so the mode falls back to Select and the
			// status text is cleared.
			if (model.RootGateIndex == -1)
			{
				MessageHelper.ShowMessage(Translator.Translate("You must first add a top event to the project"));
				DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
				StatusDisplay.SetStatus("");
				return;
			}
			ObjectSlot hit = DiagramRenderer.HitTestFaultTree(e.X, e.Y);
			// Only a press on a gate (the top gate or a gate entry) that IsRemovable accepts adds
			// anything; a press anywhere else changes nothing.
			if (hit.Kind == FaultTreeModel.ObjectType.GATE)
			{
				LogicGate gate = model.GetGate(hit.Index);
				if (!DiagramRenderer.IsRemovable(gate))
				{
					return;
				}
				if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Gate)
				{
					// A right-click links an existing gate chosen through SelectObject, and an
					// Index of -1 from that choice adds nothing. The undo step is recorded before
					// the model changes.
					if (e.Button == MouseButtons.Right)
					{
						ObjectSlot selectedGate = model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, -1, -1, -1));
						if (selectedGate.Kind == FaultTreeModel.ObjectType.GATE && selectedGate.Index != -1)
						{
							model.RecordUndoStep(UndoAction.UndoKind.AddItem, Translator.Translate("Gate Input"));
							model.AddReference(selectedGate, false);
							model.AddGateInput(hit);
							TreeViewBuilder.RefreshTrees();
						}
					}
					else
					{
						// A left-click creates a new gate with the next code from GetObjectCode,
						// sets its logic to Transfer and adds it as an entry of the clicked gate.
						model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Gate"));
						model.ResetState(AnalysisState.SearchMode.Default);
						string gateCode = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
						int gateIndex = model.AddGate(gateCode);
						LogicGate newGate = model.GetGate(gateIndex);
						newGate.Logic = LogicGate.LogicType.Transfer;
						gate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
					}
				}
				else if (e.Button == MouseButtons.Right)
				{
					// In Event mode, a right-click links an existing primary event picked through
					// SelectObject, and -1 adds nothing.
					ObjectSlot selectedEvent = model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, -1, -1, -1));
					if (selectedEvent.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && selectedEvent.Index != -1)
					{
						model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Gate Input"));
						model.AddReference(selectedEvent, false);
						model.AddGateInput(hit);
					}
				}
				else
				{
					// A left-click creates a Basic primary event as an entry of the clicked gate
					// and refreshes its tree node.
					model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Primary Event"));
					model.ResetState(AnalysisState.SearchMode.Default);
					string eventCode = model.GetObjectCode(FaultTreeModel.ObjectType.PRIMARYEVENT);
					int eventIndex = model.AddPrimaryEvent(eventCode);
					EventData newEvent = model.GetPrimaryEvent(eventIndex);
					newEvent.EventKind = EventData.EventType.Basic;
					gate.AddEntry(LogicGate.EntryKind.PrimaryEvent, eventIndex);
					TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, eventIndex, -1, -1));
				}
				// These steps run after each of the four cases, including a right-click where
				// nothing was chosen. The gate type is normalised, group ranks are reassigned and
				// nodes are laid out keeping the view. Then gate and event listeners, the chart
				// and the diagram are updated.
				DiagramRenderer.NormalizeGateType(gate);
				AnalysisState.AssignGroupRanks(model);
				DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
				ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.GATE);
				ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.PRIMARYEVENT);
				ChartPlotter.UpdateChart2();
				DiagramRenderer.RefreshDiagram();
			}
		}
		else if ((DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Label || DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Note || DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Hyperlink) && ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			// The annotation modes act only when the active module is Fault_Tree, and, like the
			// gate modes, they need a top gate.
			if (model.RootGateIndex == -1)
			{
				MessageHelper.ShowMessage(Translator.Translate("You must first add a top event to the project"));
				DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
				StatusDisplay.SetStatus("");
				return;
			}
			// The undo step is named after the annotation kind and is recorded before the label is
			// created.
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
			string labelCode = model.GetObjectCode(FaultTreeModel.ObjectType.FTLABEL);
			int labelIndex = model.AddFtLabel(labelCode);
			// A return of -1 skips all label setup and the repaint.
			if (labelIndex != -1)
			{
				Annotation3 label = model.GetFtLabel(labelIndex);
				// The label belongs to the current top gate, and HitTestFaultTree finds only labels whose
				// Index matches RootGateIndex. Its position is the snapped world point under the
				// mouse.
				label.Index = model.RootGateIndex;
				PointF2D labelPoint = new PointF2D((float)e.X, (float)e.Y);
				label.Style = DiagramRenderer.ScreenToSnappedWorld(labelPoint);
				// Kind follows the cursor mode. Text labels get resize handles and a full-size hit
				// box, while the other two kinds get a 16-pixel icon.
				if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Label)
				{
					label.Kind = Annotation3.AnnotationKind.Text;
				}
				else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Note)
				{
					label.Kind = Annotation3.AnnotationKind.Note;
				}
				else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Hyperlink)
				{
					label.Kind = Annotation3.AnnotationKind.Hyperlink;
				}
				ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.FTLABEL);
				DiagramRenderer.RefreshDiagram();
			}
		}
	}

	/// <summary>
	/// Ends a drag. ApplyDrag commits the change and reports whether anything changed, and the drag
	/// mode is cleared either way. Layout runs only on a change, but the diagram is always
	/// repainted to remove the preview.
	/// </summary>
	public static void HandleMouseUpFaultTree(MouseEventArgs e)
	{
		if (DiagramRenderer.focusDragMode != DiagramRenderer.DragMode.None)
		{
			bool changed = DiagramRenderer.ApplyDrag();
			DiagramRenderer.focusDragMode = DiagramRenderer.DragMode.None;
			if (changed)
			{
				DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
			}
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// Updates the state of the current gesture and repaints. A rubber-band selection moves
	/// selectionEnd, a drag moves dragCurrentWorld, and otherwise, in Select mode, the hover record
	/// is refreshed. Ignored while an analysis runs.
	/// </summary>
	public static void HandleMouseMoveFaultTree(MouseEventArgs e)
	{
		if (AnalysisState.IsAnalysisRunning())
		{
			return;
		}
		if (DiagramRenderer.isSelecting)
		{
			PointF2D point = new PointF2D((float)e.X, (float)e.Y);
			DiagramRenderer.selectionEnd = DiagramRenderer.ScreenToWorld(point);
			// Clearing the hover kind stops the next press from opening a link icon, and makes the
			// next UpdateHoverState report a change.
			DiagramRenderer.dragStartHit.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
			DiagramRenderer.RefreshDiagram();
			return;
		}
		if (DiagramRenderer.focusDragMode != DiagramRenderer.DragMode.None)
		{
			PointF2D dragPoint = new PointF2D((float)e.X, (float)e.Y);
			DiagramRenderer.dragCurrentWorld = DiagramRenderer.ScreenToWorld(dragPoint);
			DiagramRenderer.dragStartHit.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
			DiagramRenderer.RefreshDiagram();
			return;
		}
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Select)
		{
			// The drag mode returned here is discarded.
			DiagramRenderer.HitTestHandles(e);
			// Hover updates are skipped while IsDragInProgress is set, and a repaint happens only
			// when UpdateHoverState reports a different hit.
			if (!DiagramRenderer.IsDragInProgress)
			{
				if (DiagramRenderer.UpdateHoverState(e))
				{
					DiagramRenderer.RefreshDiagram();
				}
			}
		}
	}

	/// <summary>
	/// Leaving the control drops an active drag without calling ApplyDrag, so the dragged change is
	/// discarded and only the preview is erased.
	/// </summary>
	public static void HandleMouseLeaveFaultTree(EventArgs e)
	{
		if (DiagramRenderer.focusDragMode != DiagramRenderer.DragMode.None)
		{
			DiagramRenderer.focusDragMode = DiagramRenderer.DragMode.None;
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// World equals the Layout origin plus pixel × Scale. Example: Layout (100,50), Scale 2 and
	/// pixel (10,20) give world (120,90); WorldToScreen is the inverse.
	/// </summary>
	public static Point2D ScreenToWorld(PointF2D point)
	{
		Point2D result = new Point2D();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		result.X = model.Layout.X + (double)point.X * model.Scale;
		result.Y = model.Layout.Y + (double)point.Y * model.Scale;
		return result;
	}

	/// <summary>
	/// Same conversion, taking separate coordinates.
	/// </summary>
	public static Point2D ScreenToWorld(float x, float y)
	{
		Point2D result = new Point2D();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		result.X = model.Layout.X + (double)x * model.Scale;
		result.Y = model.Layout.Y + (double)y * model.Scale;
		return result;
	}

	/// <summary>
	/// Lengths scale by Scale only; the Layout origin does not apply.
	/// </summary>
	public static double ScreenLengthToWorld(float length)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		return (double)length * model.Scale;
	}

	/// <summary>
	/// Inverse of ScreenToWorld, computed as (world - Layout) / Scale, so (120,90) with Layout
	/// (100,50) and Scale 2 gives pixel (10,20). A Scale of 0 returns a newly constructed point
	/// instead of dividing.
	/// </summary>
	public static PointF2D WorldToScreen(Point2D point)
	{
		PointF2D result = new PointF2D();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.Scale == 0.0)
		{
			return result;
		}
		result.X = (float)((point.X - model.Layout.X) / model.Scale);
		result.Y = (float)((point.Y - model.Layout.Y) / model.Scale);
		return result;
	}

	/// <summary>
	/// Same conversion, taking separate coordinates.
	/// </summary>
	public static PointF2D WorldToScreen(double x, double y)
	{
		PointF2D result = new PointF2D();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.Scale == 0.0)
		{
			return result;
		}
		result.X = (float)((x - model.Layout.X) / model.Scale);
		result.Y = (float)((y - model.Layout.Y) / model.Scale);
		return result;
	}

	/// <summary>
	/// Returns the world length divided by Scale, or 0 when Scale is 0.
	/// </summary>
	public static float WorldLengthToScreen(double length)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.Scale == 0.0)
		{
			return 0f;
		}
		return (float)(length / model.Scale);
	}

	/// <summary>
	/// Finds the object under a screen point and returns the first match. It checks the current top
	/// gate's annotations from the last added down, then the top gate itself, then every gate's
	/// entries from the last gate and last entry down. Row holds the parent gate index (-1 for the
	/// top gate), and Column tells which icon area was hit. Returns an empty slot when there is no
	/// top gate or nothing is hit.
	/// </summary>
	public static ObjectSlot HitTestFaultTree(int x, int y)
	{
		ObjectSlot result = new ObjectSlot();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return result;
		}
		Point2D worldPoint = DiagramRenderer.ScreenToWorld((float)x, (float)y);
		// Text labels are tested over their full size converted to pixels. Note and Hyperlink
		// annotations are tested over a fixed 16×16-pixel icon at their corner, whatever the
		// Scale.
		for (int i = model.FtLabelCount() - 1; i >= 0; i--)
		{
			Annotation3 label = model.GetFtLabel(i);
			PointF2D labelCorner = DiagramRenderer.WorldToScreen(label.Style);
			if (model.RootGateIndex == label.Index && label.Kind == Annotation3.AnnotationKind.Text && (float)x >= labelCorner.X && (float)x <= labelCorner.X + DiagramRenderer.WorldLengthToScreen(label.Width) && (float)y >= labelCorner.Y && (float)y <= labelCorner.Y + DiagramRenderer.WorldLengthToScreen(label.Height))
			{
				result.Index = i;
				result.Target = model;
				result.Kind = FaultTreeModel.ObjectType.FTLABEL;
				return result;
			}
			if (model.RootGateIndex == label.Index && label.Kind != Annotation3.AnnotationKind.Text && (float)x >= labelCorner.X && (float)x <= labelCorner.X + 16f && (float)y >= labelCorner.Y && (float)y <= labelCorner.Y + 16f)
			{
				result.Index = i;
				// Column 1 marks a note icon, 2 a link icon in an editable diagram, and 0 a link
				// when read-only. HandleMouseDownFaultTree opens links only for Column 2.
				if (label.Kind == Annotation3.AnnotationKind.Note)
				{
					result.Column = 1;
				}
				else if (!DiagramRenderer.IsReadOnly)
				{
					result.Column = 2;
				}
				else
				{
					result.Column = 0;
				}
				result.Target = model;
				result.Kind = FaultTreeModel.ObjectType.FTLABEL;
				return result;
			}
		}
		LogicGate rootGate = model.GetGate(model.RootGateIndex);
		// A Weight of -1 skips the top gate's test, and the same check skips gates in the loop
		// below.
		if (rootGate.Weight != -1)
		{
			// The gate box, in world units, is GateWidth wide and centred on Parameters.X, and
			// GateHeight tall starting at Parameters.Y.
			double left = rootGate.Parameters.X - 0.5 * DiagramRenderer.GateWidth;
			double right = rootGate.Parameters.X + 0.5 * DiagramRenderer.GateWidth;
			double top = rootGate.Parameters.Y;
			double bottom = rootGate.Parameters.Y + DiagramRenderer.GateHeight;
			// With DockLocked set and a font family present, the box extends right by the text box
			// offset and width, and down to the text box height if that is taller.
			if (model.DockLocked && rootGate.TextFormat.FontFamily.Length > 0)
			{
				right += rootGate.TextFormat.OffsetX + rootGate.TextFormat.BoxWidth;
				if (rootGate.TextFormat.BoxHeight > bottom - top)
				{
					bottom = top + rootGate.TextFormat.BoxHeight;
				}
			}
			// The icon area runs from 83 to 100 world units right of the box's left edge and from
			// 60 to 76 below its top, shifted 14 further right when IsFrozen is set. Example: with
			// left 0 and frozen, X runs from 97 to 114.
			double iconOffset = 0.0;
			if (rootGate.IsFrozen)
			{
				iconOffset = 14.0;
			}
			// The body test uses strict bounds and the icon test inclusive ones, so a point inside
			// both gets the icon's Column.
			if (worldPoint.X > left && worldPoint.X < right && worldPoint.Y > top && worldPoint.Y < bottom)
			{
				result.Index = model.RootGateIndex;
				result.Row = -1;
				result.Target = model;
				result.Kind = FaultTreeModel.ObjectType.GATE;
			}
			if (worldPoint.X >= left + 83.0 + iconOffset && worldPoint.X <= left + 100.0 + iconOffset && worldPoint.Y >= top + 60.0 && worldPoint.Y <= top + 76.0)
			{
				result.Index = model.RootGateIndex;
				result.Row = -1;
				result.Target = model;
				result.Kind = FaultTreeModel.ObjectType.GATE;
				// Column follows SymbolMode: 0 for Value0; 2 for Value1 when the Caption is not
				// empty, otherwise unchanged; and 1 for any other mode.
				if (model.SymbolMode == DiagramRenderer.DashStyle2.Value0)
				{
					result.Column = 0;
				}
				else if (model.SymbolMode == DiagramRenderer.DashStyle2.Value1)
				{
					LogicGate gate = model.GetGate(result.Index);
					if (gate.Caption.Length > 0)
					{
						result.Column = 2;
					}
				}
				else
				{
					result.Column = 1;
				}
			}
			if (result.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
			{
				return result;
			}
		}
		// Each gate whose Weight is not -1 is scanned from its last entry. A hit takes the entry's
		// own index, and the scanning gate's index as Row.
		for (int j = model.GateCount() - 1; j >= 0; j--)
		{
			LogicGate parentGate = model.GetGate(j);
			if (parentGate.Weight != -1)
			{
				for (int k = parentGate.GetEntryCount() - 1; k >= 0; k--)
				{
					GateNode entry = parentGate.GetEntry(k);
					double left = entry.Parameters.X - 0.5 * DiagramRenderer.GateWidth;
					double right = entry.Parameters.X + 0.5 * DiagramRenderer.GateWidth;
					double top = entry.Parameters.Y;
					double bottom = entry.Parameters.Y + DiagramRenderer.GateHeight;
					if (entry.Kind == LogicGate.EntryKind.Gate)
					{
						LogicGate childGate = model.GetGate(entry.Index);
						TextStyle textFormat = childGate.TextFormat;
						// The text box extension applies only under the parent whose index equals
						// the child gate's Weight.
						if (model.DockLocked && textFormat.FontFamily.Length > 0 && childGate.Weight == j)
						{
							right += textFormat.OffsetX + textFormat.BoxWidth;
							if (textFormat.BoxHeight > bottom - top)
							{
								bottom = top + textFormat.BoxHeight;
							}
						}
					}
					// Active gate entries shift the icon area 14 units right, as IsFrozen does for
					// the top gate.
					double iconOffset = 0.0;
					if (entry.Kind == LogicGate.EntryKind.Gate && entry.IsActive)
					{
						iconOffset = 14.0;
					}
					if (worldPoint.X > left && worldPoint.X < right && worldPoint.Y > top && worldPoint.Y < bottom)
					{
						result.Index = entry.Index;
						result.Row = j;
						result.Target = model;
						if (entry.Kind == LogicGate.EntryKind.Gate)
						{
							result.Kind = FaultTreeModel.ObjectType.GATE;
						}
						else
						{
							result.Kind = FaultTreeModel.ObjectType.PRIMARYEVENT;
						}
					}
					if (worldPoint.X >= left + 83.0 + iconOffset && worldPoint.X <= left + 100.0 + iconOffset && worldPoint.Y >= top + 60.0 && worldPoint.Y <= top + 76.0)
					{
						result.Index = entry.Index;
						result.Row = j;
						result.Target = model;
						if (entry.Kind == LogicGate.EntryKind.Gate)
						{
							result.Kind = FaultTreeModel.ObjectType.GATE;
						}
						else
						{
							result.Kind = FaultTreeModel.ObjectType.PRIMARYEVENT;
						}
						// The Column rules match the top gate's, except that in Value1 mode a
						// read-only diagram gives 0 and a primary event's link text is its Code.
						if (model.SymbolMode == DiagramRenderer.DashStyle2.Value0)
						{
							result.Column = 0;
						}
						else if (model.SymbolMode == DiagramRenderer.DashStyle2.Value1 && !DiagramRenderer.IsReadOnly)
						{
							if (result.Kind == FaultTreeModel.ObjectType.GATE && model.GetGate(result.Index).Caption.Length > 0)
							{
								result.Column = 2;
							}
							else if (result.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && model.GetPrimaryEvent(result.Index).Code.Length > 0)
							{
								result.Column = 2;
							}
						}
						else if (model.SymbolMode == DiagramRenderer.DashStyle2.Value1 && DiagramRenderer.IsReadOnly)
						{
							result.Column = 0;
						}
						else
						{
							result.Column = 1;
						}
					}
					// The first entry hit ends the scan, so entries of higher-indexed gates, and
					// later entries within a gate, win over earlier ones.
					if (result.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
					{
						return result;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Converts the pixel to world units and then snaps it to the grid; new annotations are placed
	/// this way.
	/// </summary>
	public static Point2D ScreenToSnappedWorld(PointF2D point)
	{
		Point2D worldPoint = DiagramRenderer.ScreenToWorld(point);
		return DiagramRenderer.SnapPointToGrid(worldPoint);
	}

	/// <summary>
	/// Snaps a world point through SnapPointToGrid, with no screen conversion.
	/// </summary>
	public static Point2D SnapToGridFaultTree(Point2D point)
	{
		return DiagramRenderer.SnapPointToGrid(point);
	}
}
