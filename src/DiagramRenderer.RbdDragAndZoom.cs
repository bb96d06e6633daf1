/*
 * Draws and edits the selection state of the block diagram on the current page: the selection
 * frame with its resize handles or pivot anchor, the rubber band, and the guide rectangle while
 * dragging. It also applies drags and keyboard nudges to the model, and handles scrolling and
 * zooming. Selection lives in per-object flags (IsHidden, IsEnabled, IsVisible, IsActive), which
 * SelectItemsInRubberBand and MarkItemsOfCurrentPage set. Drag state is shared through dragMode,
 * dragAnchor, dragOffset and connectorPath: DrawDragGuide previews the rectangle from that state
 * and ResizeOrMoveSelection applies it. The root block's Factor and EndRange hold the zoom and the
 * view origin; every zoom and scroll method writes them and then calls RefreshDiagram.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal partial class DiagramRenderer
{
    /// <summary>
    /// Draws a dashed frame around the bounds of the selected objects, then either eight resize
    /// handles or one pivot anchor. Both flags are reset first, so each repaint decides afresh
    /// which handles exist.
    /// </summary>
    public static void DrawSelectionRbd(Graphics graphics)
    {
        HandlesVisible = false;
        HasPivotHandle = false;
        FaultTreeModel project = StartupManager.GetCurrentProject();
        // BoundsD carries a width in Right and a height in Bottom, not far edges. A zero width or
        // height means there is nothing to frame, so nothing is drawn.
        BoundsD bounds = GetGroupBounds(project, project.RootBlockIndex, true, false);
        if (bounds.Right == 0d || bounds.Bottom == 0d)
        {
            return;
        }

        Pen framePen = CreatePen(Color.Black, 1f);
        framePen.DashStyle = DashStyle.Dash;
        // The frame is pushed 2 px outward on every side, hence the extra 4 px of width and
        // height, so the dashes do not sit on the objects' own outlines.
        PointF2D topLeft = ToScreenPoint(new Point2D(bounds.Left, bounds.Top));
        topLeft.X = topLeft.X - 2f;
        topLeft.Y = topLeft.Y - 2f;
        float width = ToScreenLength(bounds.Right) + 4f;
        float height = ToScreenLength(bounds.Bottom) + 4f;
        graphics.DrawRectangle(framePen, topLeft.X, topLeft.Y, width, height);

        SlotList selection = GetAllObjects();
        bool resizable = true;
        // A single label whose Kind is not 0 is not resizable. It then gets the pivot anchor
        // instead of handles.
        if (selection.GetCount() == 1 && selection.GetAt(0).Kind == FaultTreeModel.ObjectType.RBDLABEL)
        {
            TextAnnotation label = project.GetRbdLabel(selection.GetAt(0).Index);
            if (label.Kind != 0)
            {
                resizable = false;
            }
        }

        if (selection.GetCount() == 1)
        {
            FaultTreeModel.ObjectType kind = selection.GetAt(0).Kind;
            if (kind == FaultTreeModel.ObjectType.RBDBLOCK || kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK || (kind == FaultTreeModel.ObjectType.RBDLABEL && resizable))
            {
                // Handles are drawn only when exactly one block, repeat block or resizable label
                // is selected. pendingTarget records which object that is.
                HandlesVisible = true;
                pendingTarget.Kind = kind;
                pendingTarget.Index = selection.GetAt(0).Index;

                // Fractions of the frame's width and height for handles 0–7, starting top-left and
                // going clockwise. For example, handle 3 sits at (1, 0.5), the middle of the right
                // edge.
                float[] offsetsX = { 0f, 0.5f, 1f, 1f, 1f, 0.5f, 0f, 0f };
                float[] offsetsY = { 0f, 0f, 0f, 0.5f, 1f, 1f, 1f, 0.5f };
                SolidBrush handleBrush = new SolidBrush(Color.White);
                Pen handlePen = CreatePen(Color.SteelBlue, 1f);
                for (int handle = 0; handle < 8; handle++)
                {
                    // The handle centres are stored in ResizeHandles in screen coordinates. Each
                    // handle is then drawn as a 6×6 square centred on its point.
                    ResizeHandles[handle].X = topLeft.X + offsetsX[handle] * width;
                    ResizeHandles[handle].Y = topLeft.Y + offsetsY[handle] * height;
                    graphics.FillRectangle(handleBrush, ResizeHandles[handle].X - 3f, ResizeHandles[handle].Y - 3f, 6f, 6f);
                    graphics.DrawRectangle(handlePen, ResizeHandles[handle].X - 3f, ResizeHandles[handle].Y - 3f, 6f, 6f);
                }
            }
        }

        // Only diagram objects are counted, so other kinds in the selection do not decide whether
        // the pivot anchor appears.
        int diagramObjectCount = 0;
        for (int index = 0; index < selection.GetCount(); index++)
        {
            FaultTreeModel.ObjectType kind = selection.GetAt(index).Kind;
            if (kind == FaultTreeModel.ObjectType.RBDBLOCK || kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK || kind == FaultTreeModel.ObjectType.RBDNODE || kind == FaultTreeModel.ObjectType.RBDLABEL)
            {
                diagramObjectCount++;
            }
        }

        // The anchor is drawn for several objects, a lone node, or a lone non-resizable label.
        // These are the cases that get no resize handles. It is drawn 7 px up and left of the
        // frame corner.
        if (diagramObjectCount > 1
            || (diagramObjectCount == 1 && selection.GetAt(0).Kind == FaultTreeModel.ObjectType.RBDNODE)
            || (diagramObjectCount == 1 && selection.GetAt(0).Kind == FaultTreeModel.ObjectType.RBDLABEL && !resizable))
        {
            HasPivotHandle = true;
            PivotHandle.X = topLeft.X;
            PivotHandle.Y = topLeft.Y;
            graphics.DrawImage(anchorImage, topLeft.X - 7f, topLeft.Y - 7f);
        }
    }

    /// <summary>
    /// Draws the rubber-band rectangle between lastPoint and selectionEnd, but only while
    /// isSelecting is set.
    /// </summary>
    public static void DrawRubberBandRbd(Graphics graphics)
    {
        if (!isSelecting)
        {
            return;
        }
        Pen pen = CreatePen(Color.LightGray, 1f);
        PointF2D first = ToScreenPoint(lastPoint);
        PointF2D second = ToScreenPoint(selectionEnd);
        // Sorting the corners with Min and Max gives a positive width and height whichever way the
        // mouse was dragged. For example, dragging from (200,150) to (50,40) draws from (50,40) at
        // size 150×110.
        float left = Math.Min(first.X, second.X);
        float right = Math.Max(first.X, second.X);
        float top = Math.Min(first.Y, second.Y);
        float bottom = Math.Max(first.Y, second.Y);
        graphics.DrawRectangle(pen, left, top, right - left, bottom - top);
    }

    /// <summary>
    /// Draws the outline where the selection will land, based on the current drag state. It does
    /// nothing when no drag is in progress.
    /// </summary>
    public static void DrawDragGuide(Graphics graphics)
    {
        if (dragMode == DragMode.None)
        {
            return;
        }
        Pen pen = CreatePen(Color.DarkGray, 1f);
        PointF2D first;
        PointF2D second;
        if (dragMode == DragMode.Body)
        {
            // For a body drag, the new top-left is the pointer position minus the grab offset. The
            // size is kept from connectorPath, whose Right and Bottom are a width and height.
            Point2D origin = new Point2D(dragAnchor.X - dragOffset.X, dragAnchor.Y - dragOffset.Y);
            first = ToScreenPoint(origin);
            second = new PointF2D();
            second.X = first.X + ToScreenLength(connectorPath.Right);
            second.Y = first.Y + ToScreenLength(connectorPath.Bottom);
        }
        else
        {
            // For a handle drag, GetResizeCorners fills these two points with the opposite corners
            // of the resized box in model coordinates.
            Point2D start = new Point2D();
            Point2D end = new Point2D();
            GetResizeCorners(start, end);
            first = ToScreenPoint(start);
            second = ToScreenPoint(end);
        }
        graphics.DrawRectangle(pen, first.X, first.Y, second.X - first.X, second.Y - first.Y);
    }

    /// <summary>
    /// Writes into the two Point2D objects the caller passes in, rather than returning new ones.
    /// For DragMode.None or Body no case matches and both points stay as given. Example with Left
    /// 10, Top 20, width 30, height 40, dragging handle 4 to (50,70): start stays (10,20) and end
    /// becomes (50,70).
    /// </summary>
    private static void GetResizeCorners(Point2D start, Point2D end)
    {
        double right = connectorPath.Left + connectorPath.Right;
        double bottom = connectorPath.Top + connectorPath.Bottom;
        // Handle numbers follow the order of the offsets in DrawSelectionRbd: 0 is top-left, then
        // clockwise to 7, the left middle. The corners that do not move keep their stored values,
        // and the dragged edge or corner takes dragAnchor.
        switch (dragMode)
        {
            case DragMode.Handle0:
                start.CopyFrom(dragAnchor);
                end.X = right;
                end.Y = bottom;
                break;
            case DragMode.Handle1:
                start.X = connectorPath.Left;
                start.Y = dragAnchor.Y;
                end.X = right;
                end.Y = bottom;
                break;
            case DragMode.Handle2:
                start.X = connectorPath.Left;
                start.Y = dragAnchor.Y;
                end.X = dragAnchor.X;
                end.Y = bottom;
                break;
            case DragMode.Handle3:
                start.X = connectorPath.Left;
                start.Y = connectorPath.Top;
                end.X = dragAnchor.X;
                end.Y = bottom;
                break;
            case DragMode.Handle4:
                start.X = connectorPath.Left;
                start.Y = connectorPath.Top;
                end.X = dragAnchor.X;
                end.Y = dragAnchor.Y;
                break;
            case DragMode.Handle5:
                start.X = connectorPath.Left;
                start.Y = connectorPath.Top;
                end.X = right;
                end.Y = dragAnchor.Y;
                break;
            case DragMode.Handle6:
                start.X = dragAnchor.X;
                start.Y = connectorPath.Top;
                end.X = right;
                end.Y = dragAnchor.Y;
                break;
            case DragMode.Handle7:
                start.X = dragAnchor.X;
                start.Y = connectorPath.Top;
                end.X = right;
                end.Y = bottom;
                break;
        }
    }

    /// <summary>
    /// Marks every object on the current page that lies wholly inside the rubber band, using model
    /// coordinates. Flags are only ever set to true here, never cleared, so objects marked before
    /// stay marked.
    /// </summary>
    public static void SelectItemsInRubberBand()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        double left = Math.Min(lastPoint.X, selectionEnd.X);
        double right = Math.Max(lastPoint.X, selectionEnd.X);
        double top = Math.Min(lastPoint.Y, selectionEnd.Y);
        double bottom = Math.Max(lastPoint.Y, selectionEnd.Y);

        for (int index = 0; index < project.RbdBlockCount(); index++)
        {
            ComponentRecord block = project.GetRbdBlock(index);
            // Each object kind stores its owning page in a different field (Depth, SortOrder,
            // ParentId, Index, GroupId). Each is compared with RootBlockIndex so that objects on
            // other pages are skipped.
            if (project.RootBlockIndex == block.Depth
                && block.StartRange.X >= left && block.StartRange.X + block.Width <= right
                && block.StartRange.Y >= top && block.StartRange.Y + block.Height <= bottom)
            {
                block.IsHidden = true;
            }
        }

        for (int index = 0; index < project.RbdRepeatBlockCount(); index++)
        {
            SeriesItem repeatBlock = project.GetRbdRepeatBlock(index);
            if (project.RootBlockIndex == repeatBlock.SortOrder
                && repeatBlock.Options.X >= left && repeatBlock.Options.X + repeatBlock.Width <= right
                && repeatBlock.Options.Y >= top && repeatBlock.Options.Y + repeatBlock.Height <= bottom)
            {
                repeatBlock.IsEnabled = true;
            }
        }

        // A node is treated as a square of half-size Scale around its centre, so the whole node
        // must be inside the band.
        for (int index = 0; index < project.RbdNodeCount(); index++)
        {
            CurveItem node = project.GetRbdNode(index);
            if (project.RootBlockIndex == node.ParentId
                && node.Options.X - node.Scale >= left && node.Options.X + node.Scale <= right
                && node.Options.Y - node.Scale >= top && node.Options.Y + node.Scale <= bottom)
            {
                node.IsEnabled = true;
            }
        }

        for (int index = 0; index < project.RbdLabelCount(); index++)
        {
            TextAnnotation label = project.GetRbdLabel(index);
            double labelWidth = label.Width;
            double labelHeight = label.Height;
            // Labels whose Kind is not 0 are tested as a 16×16 square instead of their stored
            // size, the same non-resizable kind as in DrawSelectionRbd.
            if (label.Kind != 0)
            {
                labelWidth = 16d;
                labelHeight = 16d;
            }
            if (project.RootBlockIndex == label.Index
                && label.Format.X >= left && label.Format.X + labelWidth <= right
                && label.Format.Y >= top && label.Format.Y + labelHeight <= bottom)
            {
                label.IsVisible = true;
            }
        }

        // Connections are handled last on purpose. GetConnectorEnd reads the marks just set above,
        // so a connection whose two end objects were both caught is marked even if its own span
        // falls outside the band.
        for (int index = 0; index < project.RbdConnectionCount(); index++)
        {
            SectionLayout connection = project.GetRbdConnection(index);
            if (project.RootBlockIndex != connection.GroupId)
            {
                continue;
            }
            // Orientation 0 is treated as orthogonal routing. For it, the end points are taken at
            // the facing edges of the objects rather than at their centres.
            bool orthogonal = connection.Orientation == 0;
            double startX;
            double startY;
            double endX;
            double endY;
            bool startSelected = GetConnectorEnd(project, connection.PrimaryReference, orthogonal, true, out startX, out startY);
            bool endSelected = GetConnectorEnd(project, connection.SecondaryReference, orthogonal, false, out endX, out endY);

            // When both ends are nodes stacked at the same X, the edge offsets are dropped.
            // Example: two nodes at X 100 with Scale 5 would give x 105 and 95. After this step
            // both are 100, so a vertical connector spans no width.
            if (orthogonal && connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE && connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
            {
                CurveItem startNode = project.GetRbdNode(connection.PrimaryReference.Index);
                CurveItem endNode = project.GetRbdNode(connection.SecondaryReference.Index);
                if (startNode.Options.X == endNode.Options.X)
                {
                    startX = startNode.Options.X;
                    endX = endNode.Options.X;
                }
            }

            double minX = startX;
            double maxX = endX;
            if (startX > endX)
            {
                minX = endX;
                maxX = startX;
            }
            double minY = startY;
            double maxY = endY;
            if (startY > endY)
            {
                minY = endY;
                maxY = startY;
            }

            // A connection is marked if both of its ends are marked, or if its bounding box of the
            // two end points lies inside the band.
            if (startSelected && endSelected)
            {
                connection.IsActive = true;
            }
            else if (minX >= left && maxX <= right && minY >= top && maxY <= bottom)
            {
                connection.IsActive = true;
            }
        }
    }

    /// <summary>
    /// Returns the selection flag of the object at one end of a connection, along with the point
    /// where the connection attaches to it. Kinds other than block, repeat block and node give
    /// (0,0) and false.
    /// </summary>
    private static bool GetConnectorEnd(FaultTreeModel project, ObjectSlot end, bool orthogonal, bool isStart, out double x, out double y)
    {
        x = 0d;
        y = 0d;
        bool selected = false;
        if (end.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
        {
            ComponentRecord block = project.GetRbdBlock(end.Index);
            selected = block.IsHidden;
            if (orthogonal)
            {
                // With orthogonal routing, the start attaches to the right edge and the end to the
                // left edge. Otherwise it attaches at the horizontal centre. Example: a block at X
                // 10, width 30 gives 40 as a start, 10 as an end, or 25 otherwise. Y is always the
                // vertical centre.
                x = isStart ? block.StartRange.X + block.Width : block.StartRange.X;
            }
            else
            {
                x = block.StartRange.X + 0.5 * block.Width;
            }
            y = block.StartRange.Y + 0.5 * block.Height;
        }
        else if (end.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
        {
            SeriesItem repeatBlock = project.GetRbdRepeatBlock(end.Index);
            selected = repeatBlock.IsEnabled;
            if (orthogonal)
            {
                x = isStart ? repeatBlock.Options.X + repeatBlock.Width : repeatBlock.Options.X;
            }
            else
            {
                x = repeatBlock.Options.X + 0.5 * repeatBlock.Width;
            }
            y = repeatBlock.Options.Y + 0.5 * repeatBlock.Height;
        }
        else if (end.Kind == FaultTreeModel.ObjectType.RBDNODE)
        {
            CurveItem node = project.GetRbdNode(end.Index);
            selected = node.IsEnabled;
            if (orthogonal)
            {
                // For nodes, the attachment point is Scale to the right of the centre for a start
                // and Scale to the left for an end.
                x = isStart ? node.Options.X + node.Scale : node.Options.X - node.Scale;
            }
            else
            {
                x = node.Options.X;
            }
            y = node.Options.Y;
        }
        return selected;
    }

    /// <summary>
    /// Sets every object's selection flag to whether it belongs to the current page. This both
    /// selects everything on the page and clears marks on all other pages.
    /// </summary>
    public static void MarkItemsOfCurrentPage()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        for (int index = 0; index < project.RbdBlockCount(); index++)
        {
            ComponentRecord block = project.GetRbdBlock(index);
            block.IsHidden = project.RootBlockIndex == block.Depth;
        }
        for (int index = 0; index < project.RbdRepeatBlockCount(); index++)
        {
            SeriesItem repeatBlock = project.GetRbdRepeatBlock(index);
            repeatBlock.IsEnabled = project.RootBlockIndex == repeatBlock.SortOrder;
        }
        for (int index = 0; index < project.RbdNodeCount(); index++)
        {
            CurveItem node = project.GetRbdNode(index);
            node.IsEnabled = project.RootBlockIndex == node.ParentId;
        }
        for (int index = 0; index < project.RbdLabelCount(); index++)
        {
            TextAnnotation label = project.GetRbdLabel(index);
            label.IsVisible = project.RootBlockIndex == label.Index;
        }
        for (int index = 0; index < project.RbdConnectionCount(); index++)
        {
            SectionLayout connection = project.GetRbdConnection(index);
            connection.IsActive = project.RootBlockIndex == connection.GroupId;
        }
    }

    /// <summary>
    /// Applies the finished drag. A body drag moves every selected object, while a handle drag
    /// resizes only the first selected object. The change is abandoned whenever IsAreaFree rejects
    /// the target box.
    /// </summary>
    public static void ResizeOrMoveSelection()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        SlotList selection = GetAllObjects();
        if (selection.GetCount() == 0)
        {
            return;
        }

        if (dragMode == DragMode.Body)
        {
            Point2D shift = new Point2D();
            // The shift is the new top-left (pointer minus grab offset) minus the old Left and
            // Top. It is snapped before the move, so every object moves by the same snapped
            // amount.
            shift.X = dragAnchor.X - connectorPath.Left - dragOffset.X;
            shift.Y = dragAnchor.Y - connectorPath.Top - dragOffset.Y;
            Point2D snapped = SnapPoint(shift);
            // The test box keeps the original width and height from connectorPath and is only
            // moved by the snapped shift.
            BoundsD target = new BoundsD(connectorPath.Left + snapped.X, connectorPath.Top + snapped.Y, connectorPath.Right, connectorPath.Bottom);
            if (!IsAreaFree(target, true))
            {
                return;
            }
            MoveObjects(project, selection, snapped.X, snapped.Y);
            return;
        }

        if (dragMode == DragMode.None)
        {
            return;
        }

        Point2D start = new Point2D();
        Point2D end = new Point2D();
        GetResizeCorners(start, end);
        // Both corners are snapped separately. A box that becomes inverted or zero-sized, for
        // example after dragging the left handle past the right edge, is rejected rather than
        // flipped.
        start = SnapPoint(start);
        end = SnapPoint(end);
        if (start.X >= end.X || start.Y >= end.Y)
        {
            return;
        }

        ObjectSlot slot = selection.GetAt(0);
        BoundsD area = new BoundsD(start.X, start.Y, end.X - start.X, end.Y - start.Y);
        if (!IsAreaFree(area, true))
        {
            return;
        }

        // Nodes are not resized here, matching DrawSelectionRbd, which shows handles only for
        // blocks, repeat blocks and resizable labels.
        if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
        {
            ComponentRecord block = project.GetRbdBlock(slot.Index);
            // The new size is the difference of the snapped corners. For example, start (10,20)
            // and end (50,70) give width 40 and height 50.
            block.StartRange.CopyFrom(start);
            block.Width = end.X - start.X;
            block.Height = end.Y - start.Y;
        }
        else if (slot.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
        {
            SeriesItem repeatBlock = project.GetRbdRepeatBlock(slot.Index);
            repeatBlock.Options.CopyFrom(start);
            repeatBlock.Width = end.X - start.X;
            repeatBlock.Height = end.Y - start.Y;
        }
        else if (slot.Kind == FaultTreeModel.ObjectType.RBDLABEL)
        {
            TextAnnotation label = project.GetRbdLabel(slot.Index);
            label.Format.CopyFrom(start);
            label.Width = end.X - start.X;
            label.Height = end.Y - start.Y;
        }
    }

    /// <summary>
    /// Adds the same offset to the stored position of each selected block, repeat block, node or
    /// label. Other kinds leave position null and are skipped.
    /// </summary>
    private static void MoveObjects(FaultTreeModel project, SlotList selection, double deltaX, double deltaY)
    {
        for (int index = 0; index < selection.GetCount(); index++)
        {
            ObjectSlot slot = selection.GetAt(index);
            Point2D position = null;
            if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
            {
                position = project.GetRbdBlock(slot.Index).StartRange;
            }
            else if (slot.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
            {
                position = project.GetRbdRepeatBlock(slot.Index).Options;
            }
            else if (slot.Kind == FaultTreeModel.ObjectType.RBDNODE)
            {
                position = project.GetRbdNode(slot.Index).Options;
            }
            else if (slot.Kind == FaultTreeModel.ObjectType.RBDLABEL)
            {
                position = project.GetRbdLabel(slot.Index).Format;
            }
            if (position != null)
            {
                // The change is written through the Point2D reference returned by the object's
                // property, not through a local copy.
                position.X = position.X + deltaX;
                position.Y = position.Y + deltaY;
            }
        }
    }

    /// <summary>
    /// Sets both scroll bars so they cover the current page's content plus a margin, and places
    /// their thumbs at the current view. IsRefreshPending stays set until the end, so
    /// ApplyScrollPosition ignores changes made here and does not write them back into the root
    /// block.
    /// </summary>
    public static void UpdateScrollBars()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        IsRefreshPending = true;
        BoundsD view = GetCurrentViewBounds();
        BoundsD extent = GetGroupBounds(project, project.RootBlockIndex, false, false);
        // The base margins are counts of large-change steps (100 horizontally, 60 vertically),
        // scaled by the root's Factor and truncated to int.
        int marginX = 10;
        int marginY = 16;
        if (project.RootBlockIndex != -1)
        {
            ComponentRecord root = project.GetRbdBlock(project.RootBlockIndex);
            marginX = (int)(marginX * root.Factor);
            marginY = (int)(marginY * root.Factor);
        }
        // Left moves back by one margin and the width grows by two, so the range extends one
        // margin past each side. At Factor 1 that is 1000 units horizontally and 960 vertically.
        extent.Left = extent.Left - marginX * 100d;
        extent.Right = extent.Right + 2 * marginX * 100d;
        extent.Top = extent.Top - marginY * 60d;
        extent.Bottom = extent.Bottom + 2 * marginY * 60d;
        ConfigureScrollBar(horizontalScrollBar, extent.Left, extent.Right, view.Left, view.Right, 100);
        ConfigureScrollBar(verticalScrollBar, extent.Top, extent.Bottom, view.Top, view.Bottom, 60);
        IsRefreshPending = false;
    }

    /// <summary>
    /// Maps a span that starts at start and is length long onto the scroll bar, for a view that is
    /// viewLength long. The value is clamped because ScrollBar.Value throws outside
    /// Minimum..Maximum.
    /// </summary>
    private static void ConfigureScrollBar(ScrollBar scrollBar, double start, double length, double viewStart, double viewLength, int largeChange)
    {
        scrollBar.Minimum = (int)start;
        // A WinForms scroll bar can only reach Maximum − LargeChange + 1 by the user, so
        // largeChange is added to let the view's far edge reach the end of the span. Example:
        // start 0, length 5000, view 800 gives Maximum 4300.
        scrollBar.Maximum = (int)(start + length - viewLength) + largeChange;
        scrollBar.LargeChange = largeChange;
        scrollBar.SmallChange = 10;
        int value = (int)viewStart;
        if (value < scrollBar.Minimum)
        {
            value = scrollBar.Minimum;
        }
        if (value > scrollBar.Maximum)
        {
            value = scrollBar.Maximum;
        }
        scrollBar.Value = value;
    }

    /// <summary>
    /// Copies the scroll bar values into the root's EndRange, which serves as the view's top-left
    /// in model coordinates, and then redraws.
    /// </summary>
    public static void ApplyScrollPosition()
    {
        if (IsRefreshPending)
        {
            return;
        }
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.RootBlockIndex == -1)
        {
            return;
        }
        ComponentRecord root = project.GetRbdBlock(project.RootBlockIndex);
        root.EndRange.X = horizontalScrollBar.Value;
        root.EndRange.Y = verticalScrollBar.Value;
        RefreshDiagram();
    }

    /// <summary>
    /// Doubles the root's Factor unless that would go past DefaultGridSize. The undo step is
    /// recorded before any change.
    /// </summary>
    public static void ZoomIn()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.RootBlockIndex == -1)
        {
            return;
        }
        ComponentRecord root = project.GetRbdBlock(project.RootBlockIndex);
        BoundsD view = GetCurrentViewBounds();
        if (root.Factor * 2d > DefaultGridSize)
        {
            return;
        }
        project.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
        root.Factor = root.Factor * 2d;
        // Moving the origin back by half the old view size keeps the view centre fixed when the
        // visible span doubles. Example: origin 100, view width 400: the centre 300 stays at −100
        // + 800/2.
        root.EndRange.X = root.EndRange.X - 0.5 * view.Right;
        root.EndRange.Y = root.EndRange.Y - 0.5 * view.Bottom;
        RefreshDiagram();
    }

    /// <summary>
    /// Halves Factor unless that would go below LoopOffsetY, recording an undo step first.
    /// </summary>
    public static void ZoomOut()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.RootBlockIndex == -1)
        {
            return;
        }
        ComponentRecord root = project.GetRbdBlock(project.RootBlockIndex);
        BoundsD view = GetCurrentViewBounds();
        if (root.Factor * 0.5 < LoopOffsetY)
        {
            return;
        }
        project.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
        root.Factor = root.Factor * 0.5;
        // Moving forward by a quarter of the old view keeps the centre fixed when the span halves.
        // Example: origin 100, width 400: the new origin is 200, and the centre is still 200 +
        // 200/2 = 300.
        root.EndRange.X = root.EndRange.X + 0.25 * view.Right;
        root.EndRange.Y = root.EndRange.Y + 0.25 * view.Bottom;
        RefreshDiagram();
    }

    /// <summary>
    /// Sets Factor directly and shifts the origin by half of (1 − ratio) of the view size to keep
    /// the centre. A ratio of 2 gives −0.5 view, as in ZoomIn, and 0.5 gives +0.25 view, as in
    /// ZoomOut. No range limit is applied here.
    /// </summary>
    public static void SetScale(double scale)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.RootBlockIndex == -1)
        {
            return;
        }
        project.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
        ComponentRecord root = project.GetRbdBlock(project.RootBlockIndex);
        BoundsD view = GetCurrentViewBounds();
        double ratio = scale / root.Factor;
        root.Factor = scale;
        root.EndRange.X = root.EndRange.X + 0.5 * (1d - ratio) * view.Right;
        root.EndRange.Y = root.EndRange.Y + 0.5 * (1d - ratio) * view.Bottom;
        RefreshDiagram();
    }

    /// <summary>
    /// Returns 1 when no page is open, otherwise the root block's Factor.
    /// </summary>
    public static double GetScale()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.RootBlockIndex == -1)
        {
            return 1d;
        }
        return project.GetRbdBlock(project.RootBlockIndex).Factor;
    }

    /// <summary>
    /// Scales Factor so that all content on the page, plus a small border, fits in the view, and
    /// puts the content's top-left at the view's top-left.
    /// </summary>
    public static void ZoomToFit()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.RootBlockIndex == -1)
        {
            return;
        }
        BoundsD view = GetCurrentViewBounds();
        BoundsD content = GetGroupBounds(project, project.RootBlockIndex, false, true);
        if (content.Right == 0d || content.Bottom == 0d)
        {
            return;
        }
        // The content box is widened by 1% of its size on each side, hence the factor of 1.02.
        content.Left = content.Left - content.Right * 0.01;
        content.Top = content.Top - content.Bottom * 0.01;
        content.Right = content.Right * 1.02;
        content.Bottom = content.Bottom * 1.02;
        // The smaller ratio is the axis that needs the most change, so both axes fit. Example:
        // view 800×600, content 1600×600 gives ratios 0.5 and 1, so Factor is divided by 0.5 and
        // doubles.
        double ratio = Math.Min(view.Right / content.Right, view.Bottom / content.Bottom);
        ComponentRecord root = project.GetRbdBlock(project.RootBlockIndex);
        root.Factor = root.Factor / ratio;
        root.EndRange.X = content.Left;
        root.EndRange.Y = content.Top;
        RefreshDiagram();
    }

    /// <summary>
    /// Moves the view origin so the centre of the selection, or of all page content when
    /// selectionOnly is false, lands in the middle of the view. Example: content left 100 and width
    /// 200, with view width 400, gives origin 0. The scale is left unchanged.
    /// </summary>
    public static void CenterSelection(bool selectionOnly)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.RootBlockIndex == -1)
        {
            return;
        }
        BoundsD view = GetCurrentViewBounds();
        BoundsD content = GetGroupBounds(project, project.RootBlockIndex, selectionOnly, false);
        if (content.Right == 0d || content.Bottom == 0d)
        {
            return;
        }
        ComponentRecord root = project.GetRbdBlock(project.RootBlockIndex);
        root.EndRange.X = content.Left + 0.5 * content.Right - 0.5 * view.Right;
        root.EndRange.Y = content.Top + 0.5 * content.Bottom - 0.5 * view.Bottom;
        RefreshDiagram();
    }

    /// <summary>
    /// Moves the whole selection one step of originX or originY in the chosen direction. The undo
    /// step is recorded before the move.
    /// </summary>
    public static void NudgeRbdSelection(NudgeDirection direction)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        project.RecordUndoStep(UndoAction.UndoKind.ShiftOperation, "");
        SlotList selection = GetAllObjects();
        // Both offsets start at their positive defaults, so a direction other than the four tested
        // here moves diagonally down and right.
        double deltaX = originX;
        double deltaY = originY;
        if (direction == NudgeDirection.Left)
        {
            deltaX = -originX;
            deltaY = 0d;
        }
        else if (direction == NudgeDirection.Right)
        {
            deltaX = originX;
            deltaY = 0d;
        }
        else if (direction == NudgeDirection.Up)
        {
            deltaX = 0d;
            deltaY = -originY;
        }
        else if (direction == NudgeDirection.Down)
        {
            deltaX = 0d;
            deltaY = originY;
        }
        MoveObjects(project, selection, deltaX, deltaY);
        RefreshDiagram();
    }
}
