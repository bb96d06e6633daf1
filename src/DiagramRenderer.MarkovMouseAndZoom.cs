/*
 * Handles mouse input, selection, dragging, zooming and scrolling for the current Markov model,
 * and draws its grid, selection outline, drag guide and rubber band. Mouse down chooses an action
 * from the cursor mode: select, drag, start a rubber band, place a state, or make a transition in
 * two clicks. Mouse move updates the drag or band end point, and mouse up commits it. The methods
 * share static state across these calls: isSelecting, dragMode, lastPoint, selectionEnd,
 * dragPoint, dragBounds3, dragGrabOffset and BorderColorIndex. Every coordinate passes through
 * ScreenToModel and ModelToScreenMarkov, where Zoom is model units per screen pixel and ViewOrigin
 * is the model point at pixel (0,0). A BoundsD is read as Left and Top plus a width in Right and a
 * height in Bottom, so a far edge is always Left + Right or Top + Bottom.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ReliabilityWorkbench;

internal partial class DiagramRenderer
{
    /// <summary>
    /// Builds a state's caption from up to three lines joined by newlines, each a translated prefix
    /// and a formatted probability. It returns an empty string when none of the three project flags
    /// applies.
    /// </summary>
    public static string BuildStateLabel(MarkovModel model, Box state)
    {
        string result = "";
        FaultTreeModel project = StartupManager.GetCurrentProject();
        // The initial probability line depends only on the HighlightErrors flag, so it can show
        // before any results exist.
        if (project.HighlightErrors)
        {
            if (result.Length > 0)
            {
                result += "\n";
            }
            result = result + Translator.Translate("Pi=") + ValueConverter.FormatNumberWithSettings(state.InitialProbability, true);
        }
        // P and Pm read solved values, so they are shown only while model.Results.IsCurrent is
        // set, never from stale results.
        if (project.HighlightMatches && model.Results.IsCurrent)
        {
            if (result.Length > 0)
            {
                result += "\n";
            }
            result = result + Translator.Translate("P=") + ValueConverter.FormatNumberWithSettings(state.Probability, true);
        }
        if (project.HighlightWarnings && model.Results.IsCurrent)
        {
            if (result.Length > 0)
            {
                result += "\n";
            }
            result = result + Translator.Translate("Pm=") + ValueConverter.FormatNumberWithSettings(state.MeanProbability, true);
        }
        return result;
    }

    /// <summary>
    /// A current view with ShowGrid set shows Y, and that overrides the group label. Otherwise a
    /// valid group shows its placement name, prefixed by Scale only when Scale is not 1 (e.g. "2"
    /// then the name). Otherwise X is shown, with a bracketed Width, Height and Depth appended when
    /// the time dependence is not Constant, as in x[w,h,d].
    /// </summary>
    public static string BuildTransitionLabel(MarkovModel model, SimulationSettings transition)
    {
        string text = "";
        FaultTreeModel project = StartupManager.GetCurrentProject();
        bool useViewValue = false;
        // The index is range-checked before GetViewSettings, so a CurrentViewIndex of -1 or one
        // past the end just means no view overrides the label.
        if (model.CurrentViewIndex > -1 && model.CurrentViewIndex < model.GetViewSettingsCount())
        {
            ViewSettings view = model.GetViewSettings(model.CurrentViewIndex);
            if (view.ShowGrid)
            {
                useViewValue = true;
            }
        }
        // GroupIndex gets the same bounds check against the placement count, so an ungrouped
        // transition (-1) or a stale index falls through to the X label.
        if (!useViewValue && project.HighlightSyntax && transition.GroupIndex > -1 && transition.GroupIndex < model.GetPlacementCount())
        {
            Placement2 placement = model.GetPlacement(transition.GroupIndex);
            if (transition.Scale != 1.0)
            {
                text = ValueConverter.FormatNumber(transition.Scale);
            }
            text += placement.Name;
        }
        else if (useViewValue)
        {
            text = ValueConverter.FormatNumber(transition.Y);
        }
        else if (!useViewValue)
        {
            text = ValueConverter.FormatNumber(transition.X);
            if (transition.TimeDependence != MarkovModel.TimeDependenceType.Constant)
            {
                // Concatenates eight parts; for example X=2, Width=3, Height=4, Depth=5 gives
                // "2[3,4,5]".
                string[] parts = new string[8] { text, "[", null, null, null, null, null, null };
                parts[2] = ValueConverter.FormatNumber(transition.Width);
                parts[3] = ",";
                parts[4] = ValueConverter.FormatNumber(transition.Height);
                parts[5] = ",";
                parts[6] = ValueConverter.FormatNumber(transition.Depth);
                parts[7] = "]";
                text = string.Concat(parts);
            }
        }
        return text;
    }

    /// <summary>
    /// Draws light grey grid lines over the whole client area, aligned to model grid points, so the
    /// grid stays fixed to the model as the view scrolls and zooms.
    /// </summary>
    public static void DrawGridMarkov(float width, float height, Graphics graphics)
    {
        StartupManager.GetCurrentProject();
        Pen pen = CreatePen(Color.LightGray, 1f);
        PointF2D screenPoint = new PointF2D(0f, 0f);
        // Both screen corners are snapped to model grid points, so the first line sits on a grid
        // position and not on pixel 0.
        Point2D topLeft = SnapPoint(screenPoint);
        screenPoint.X = width;
        screenPoint.Y = height;
        Point2D bottomRight = SnapPoint(screenPoint);
        // The +1 includes both end lines; for example, snapped X from 0 to 1000 with GridStepX 100
        // gives 11 vertical lines.
        int columnCount = (int)((bottomRight.X - topLeft.X) / GridStepX) + 1;
        int rowCount = (int)((bottomRight.Y - topLeft.Y) / GridHeight) + 1;
        Point2D gridPoint = new Point2D();
        for (int i = 0; i < columnCount; i++)
        {
            gridPoint.X = topLeft.X + (double)i * GridStepX;
            gridPoint.Y = topLeft.Y;
            screenPoint = ModelToScreenMarkov(gridPoint);
            // Each line is converted back to a screen X and runs one pixel past the height, so it
            // reaches the bottom edge.
            graphics.DrawLine(pen, screenPoint.X, 0f, screenPoint.X, height + 1f);
        }
        for (int j = 0; j < rowCount; j++)
        {
            gridPoint.X = topLeft.X;
            gridPoint.Y = topLeft.Y + (double)j * GridHeight;
            screenPoint = ModelToScreenMarkov(gridPoint);
            graphics.DrawLine(pen, 0f, screenPoint.Y, width + 1f, screenPoint.Y);
        }
    }

    /// <summary>
    /// Draws the dashed outline around the selected objects, plus the eight resize handles when
    /// exactly one state is hit, and the anchor image when more than one state is hit. It also
    /// resets and then sets the flags and handle positions that the cursor logic reads afterwards.
    /// </summary>
    public static void DrawSelectionHandles(Graphics graphics)
    {
        // Both flags are cleared first, so an empty selection that returns early leaves no stale
        // handles for hit testing.
        hasHandles = false;
        hasSingleHandle = false;
        FaultTreeModel project = StartupManager.GetCurrentProject();
        // The final true asks GetBounds for the selected objects; a zero width or height means
        // there is no outline to draw.
        BoundsD bounds = GetBounds(project, project.BlockCount, true);
        if (bounds.Right == 0.0 || bounds.Bottom == 0.0)
        {
            return;
        }
        Pen pen = CreatePen(Color.Black, 1f);
        pen.DashStyle = DashStyle.Dash;
        Point2D corner = new Point2D(bounds.Left, bounds.Top);
        PointF2D origin = ModelToScreenMarkov(corner);
        // The outline is pushed out by 2 pixels on each side (so 4 is added to width and height),
        // so it does not cover the state's own border.
        origin.X -= 2f;
        origin.Y -= 2f;
        float width = ModelLengthToScreen(bounds.Right) + 4f;
        float height = ModelLengthToScreen(bounds.Bottom) + 4f;
        graphics.DrawRectangle(pen, origin.X, origin.Y, width, height);
        SlotList hits = GetAllHitObjects();
        // Handles appear only when exactly one object is hit and it is an enabled state (NodeHit);
        // a selected transition alone, or several objects, gets no handles.
        if (hits.GetCount() == 1 && hits.GetAt(0).Kind == FaultTreeModel.ObjectType.MARKOVMODEL && hits.GetAt(0).IsEnabled && hits.GetAt(0).TableKind == TableDefinition.TableKind.NodeHit)
        {
            hasHandles = true;
            candidateTarget.Kind = hits.GetAt(0).Kind;
            candidateTarget.Index = hits.GetAt(0).Index;
            // Handles are numbered clockwise from the top-left: 0 top-left, 1 top middle, 2
            // top-right, 3 right middle, 4 bottom-right, 5 bottom middle, 6 bottom-left, 7 left
            // middle. DragMode.Handle0 to Handle7 and CommitDragMarkov use the same numbering.
            handlePoints[0].X = origin.X;
            handlePoints[0].Y = origin.Y;
            handlePoints[1].X = origin.X + width / 2f;
            handlePoints[1].Y = origin.Y;
            handlePoints[2].X = origin.X + width;
            handlePoints[2].Y = origin.Y;
            handlePoints[3].X = origin.X + width;
            handlePoints[3].Y = origin.Y + height / 2f;
            handlePoints[4].X = origin.X + width;
            handlePoints[4].Y = origin.Y + height;
            handlePoints[5].X = origin.X + width / 2f;
            handlePoints[5].Y = origin.Y + height;
            handlePoints[6].X = origin.X;
            handlePoints[6].Y = origin.Y + height;
            handlePoints[7].X = origin.X;
            handlePoints[7].Y = origin.Y + height / 2f;
            SolidBrush brush = new SolidBrush(Color.White);
            Pen handlePen = CreatePen(Color.SteelBlue, 1f);
            for (int handle = 0; handle < 8; handle++)
            {
                // Each handle is a 6 by 6 pixel square centred on its point, filled white and then
                // outlined.
                graphics.FillRectangle(brush, handlePoints[handle].X - 3f, handlePoints[handle].Y - 3f, 6f, 6f);
                graphics.DrawRectangle(handlePen, handlePoints[handle].X - 3f, handlePoints[handle].Y - 3f, 6f, 6f);
            }
        }
        int stateCount = 0;
        // Counts the hit objects that are enabled states, so transitions in the selection do not
        // count toward the multi-state anchor.
        for (int index = 0; index < hits.GetCount(); index++)
        {
            if (hits.GetAt(index).Kind == FaultTreeModel.ObjectType.MARKOVMODEL && hits.GetAt(index).IsEnabled && hits.GetAt(index).TableKind == TableDefinition.TableKind.NodeHit)
            {
                stateCount++;
            }
        }
        if (stateCount <= 1)
        {
            return;
        }
        hasSingleHandle = true;
        badgeAnchor.X = origin.X;
        badgeAnchor.Y = origin.Y;
        // The anchor image is offset by 7 pixels so it sits centred on the outline's top-left
        // corner, which is also stored in badgeAnchor.
        graphics.DrawImage(anchorImage, origin.X - 7f, origin.Y - 7f);
    }

    /// <summary>
    /// Draws the rubber-band rectangle from lastPoint to selectionEnd while a band selection is in
    /// progress.
    /// </summary>
    public static void DrawRubberBand(Graphics graphics)
    {
        if (!isSelecting)
        {
            return;
        }
        StartupManager.GetCurrentProject();
        Pen pen = CreatePen(Color.LightGray, 1f);
        PointF2D start = ModelToScreenMarkov(lastPoint);
        PointF2D end = ModelToScreenMarkov(selectionEnd);
        // The band can be dragged in any direction, so the corners are put in order to keep the
        // width and height given to DrawRectangle non-negative.
        if (start.X > end.X)
        {
            float swapX = start.X;
            start.X = end.X;
            end.X = swapX;
        }
        if (start.Y > end.Y)
        {
            float swapY = start.Y;
            start.Y = end.Y;
            end.Y = swapY;
        }
        graphics.DrawRectangle(pen, start.X, start.Y, end.X - start.X, end.Y - start.Y);
    }

    /// <summary>
    /// The outline preview uses the same per-handle edge rules as CommitDragMarkov, but before snapping,
    /// so it follows the pointer exactly. A Body drag keeps the selection's size and places its
    /// top-left at the pointer minus the grab offset.
    /// </summary>
    public static void DrawDragGuideMarkov(Graphics graphics)
    {
        if (dragMode == DragMode.None)
        {
            return;
        }
        StartupManager.GetCurrentProject();
        Pen pen = CreatePen(Color.DarkGray, 1f);
        Point2D point = new Point2D();
        // Starts from the stored top-left of the selection; each branch below then replaces the
        // coordinates that its handle moves.
        point.X = dragBounds3.Left;
        point.Y = dragBounds3.Top;
        PointF2D topLeft = new PointF2D();
        PointF2D bottomRight = new PointF2D();
        if (dragMode == DragMode.Body)
        {
            point.X = dragPoint.X - dragGrabOffset.X;
            point.Y = dragPoint.Y - dragGrabOffset.Y;
            topLeft = ModelToScreenMarkov(point);
            bottomRight.X = topLeft.X + ModelLengthToScreen(dragBounds3.Right);
            bottomRight.Y = topLeft.Y + ModelLengthToScreen(dragBounds3.Bottom);
        }
        else if (dragMode == DragMode.Handle0)
        {
            topLeft = ModelToScreenMarkov(dragPoint);
            point.X = dragBounds3.Left + dragBounds3.Right;
            point.Y = dragBounds3.Top + dragBounds3.Bottom;
            bottomRight = ModelToScreenMarkov(point);
        }
        else if (dragMode == DragMode.Handle1)
        {
            point.X = dragBounds3.Left;
            point.Y = dragPoint.Y;
            topLeft = ModelToScreenMarkov(point);
            point.X = dragBounds3.Left + dragBounds3.Right;
            point.Y = dragBounds3.Top + dragBounds3.Bottom;
            bottomRight = ModelToScreenMarkov(point);
        }
        else if (dragMode == DragMode.Handle2)
        {
            point.X = dragBounds3.Left;
            point.Y = dragPoint.Y;
            topLeft = ModelToScreenMarkov(point);
            point.X = dragPoint.X;
            point.Y = dragBounds3.Top + dragBounds3.Bottom;
            bottomRight = ModelToScreenMarkov(point);
        }
        else if (dragMode == DragMode.Handle3)
        {
            point.X = dragBounds3.Left;
            point.Y = dragBounds3.Top;
            topLeft = ModelToScreenMarkov(point);
            point.X = dragPoint.X;
            point.Y = dragBounds3.Top + dragBounds3.Bottom;
            bottomRight = ModelToScreenMarkov(point);
        }
        else if (dragMode == DragMode.Handle4)
        {
            point.X = dragBounds3.Left;
            point.Y = dragBounds3.Top;
            topLeft = ModelToScreenMarkov(point);
            point.X = dragPoint.X;
            point.Y = dragPoint.Y;
            bottomRight = ModelToScreenMarkov(point);
        }
        else if (dragMode == DragMode.Handle5)
        {
            point.X = dragBounds3.Left;
            point.Y = dragBounds3.Top;
            topLeft = ModelToScreenMarkov(point);
            point.X = dragBounds3.Left + dragBounds3.Right;
            point.Y = dragPoint.Y;
            bottomRight = ModelToScreenMarkov(point);
        }
        else if (dragMode == DragMode.Handle6)
        {
            point.X = dragPoint.X;
            point.Y = dragBounds3.Top;
            topLeft = ModelToScreenMarkov(point);
            point.X = dragBounds3.Left + dragBounds3.Right;
            point.Y = dragPoint.Y;
            bottomRight = ModelToScreenMarkov(point);
        }
        else if (dragMode == DragMode.Handle7)
        {
            point.X = dragPoint.X;
            point.Y = dragBounds3.Top;
            topLeft = ModelToScreenMarkov(point);
            point.X = dragBounds3.Left + dragBounds3.Right;
            point.Y = dragBounds3.Top + dragBounds3.Bottom;
            bottomRight = ModelToScreenMarkov(point);
        }
        // Width and height come from the difference of the two converted corners, so the preview
        // matches what CommitDragMarkov would produce before snapping.
        graphics.DrawRectangle(pen, topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
    }

    /// <summary>
    /// Selects every state that lies wholly inside the rubber band, then enables each transition
    /// whose two states, at EndIndex and SourceIndex, are both selected. It adds to the current
    /// selection; OnMouseUp clears the selection first.
    /// </summary>
    public static void SelectStatesInRectangle()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        // The band corners are stored in model units, so they are compared directly with the state
        // positions and need no screen conversion.
        Point2D min = new Point2D(lastPoint.X, lastPoint.Y);
        Point2D max = new Point2D(selectionEnd.X, selectionEnd.Y);
        if (min.X > max.X)
        {
            double swapX = min.X;
            min.X = max.X;
            max.X = swapX;
        }
        if (min.Y > max.Y)
        {
            double swapY = min.Y;
            min.Y = max.Y;
            max.Y = swapY;
        }
        for (int i = 0; i < model.GetStateCount(); i++)
        {
            Box state = model.GetState(i);
            // Containment is strict: a state that overlaps an edge of the band is not selected.
            // For example, with a band from 0 to 100, a state at X 90 with width 20 is left out.
            if (state.Position.X >= min.X && state.Position.X + state.Width <= max.X && state.Position.Y >= min.Y && state.Position.Y + state.Height <= max.Y)
            {
                state.IsSelected = true;
            }
        }
        // Transitions are checked after all states are marked, so a transition counts both of its
        // states whatever their order in the list.
        for (int i = 0; i < model.GetTransitionCount(); i++)
        {
            SimulationSettings transition = model.GetTransition(i);
            bool originSelected = false;
            Box state = model.GetState(transition.EndIndex);
            if (state.IsSelected)
            {
                originSelected = true;
            }
            bool targetSelected = false;
            state = model.GetState(transition.SourceIndex);
            if (state.IsSelected)
            {
                targetSelected = true;
            }
            if (originSelected && targetSelected)
            {
                transition.IsEnabled = true;
            }
        }
    }

    /// <summary>
    /// Selects every state, but enables only the transitions whose StartIndex equals the current
    /// view index. This is the same value that OnMouseDown stores in StartIndex when it creates a
    /// transition.
    /// </summary>
    public static void SelectAllInModel()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        for (int i = 0; i < model.GetStateCount(); i++)
        {
            Box state = model.GetState(i);
            state.IsSelected = true;
        }
        for (int i = 0; i < model.GetTransitionCount(); i++)
        {
            SimulationSettings transition = model.GetTransition(i);
            if (transition.StartIndex == model.CurrentViewIndex)
            {
                transition.IsEnabled = true;
            }
        }
    }

    /// <summary>
    /// Applies a finished drag to the model: a Body drag moves every selected state by one snapped
    /// offset, and a handle drag resizes the first hit object if it is a state. The new rectangle
    /// must pass CanPlaceRect, or nothing changes.
    /// </summary>
    public static void CommitDragMarkov()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        SlotList hits = GetAllHitObjects();
        if (hits.GetCount() == 0)
        {
            return;
        }
        if (dragMode == DragMode.Body)
        {
            Point2D rawOffset = new Point2D();
            // The offset is how far the selection's top-left has moved. For example, Left 200,
            // grab offset 30 and pointer X 275 give a raw offset of 45 before snapping.
            rawOffset.X = dragPoint.X - dragBounds3.Left - dragGrabOffset.X;
            rawOffset.Y = dragPoint.Y - dragBounds3.Top - dragGrabOffset.Y;
            // Snapping the offset, and not each position, moves all selected states by the same
            // amount, so their layout relative to each other is kept.
            Point2D offset = SnapToGridMarkov(rawOffset);
            BoundsD movedBounds = new BoundsD(dragBounds3.Left + offset.X, dragBounds3.Top + offset.Y, dragBounds3.Right, dragBounds3.Bottom);
            // The whole moved bounding box is tested once; if it is rejected, no state moves, so a
            // group never moves only in part.
            if (!CanPlaceRect(movedBounds, true))
            {
                return;
            }
            for (int i = 0; i < hits.GetCount(); i++)
            {
                ObjectSlot hit = hits.GetAt(i);
                if (hit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && hit.IsEnabled && hit.TableKind == TableDefinition.TableKind.NodeHit)
                {
                    Box state = model.GetState(hit.Row);
                    state.Position.X += offset.X;
                    state.Position.Y += offset.Y;
                }
            }
        }
        else
        {
            if (dragMode == DragMode.None)
            {
                return;
            }
            Point2D topLeft = new Point2D();
            Point2D bottomRight = new Point2D();
            if (dragMode == DragMode.Handle0)
            {
                topLeft.CopyFrom(dragPoint);
                bottomRight.X = dragBounds3.Left + dragBounds3.Right;
                bottomRight.Y = dragBounds3.Top + dragBounds3.Bottom;
            }
            else if (dragMode == DragMode.Handle1)
            {
                topLeft.X = dragBounds3.Left;
                topLeft.Y = dragPoint.Y;
                bottomRight.X = dragBounds3.Left + dragBounds3.Right;
                bottomRight.Y = dragBounds3.Top + dragBounds3.Bottom;
            }
            else if (dragMode == DragMode.Handle2)
            {
                topLeft.X = dragBounds3.Left;
                topLeft.Y = dragPoint.Y;
                bottomRight.X = dragPoint.X;
                bottomRight.Y = dragBounds3.Top + dragBounds3.Bottom;
            }
            else if (dragMode == DragMode.Handle3)
            {
                topLeft.X = dragBounds3.Left;
                topLeft.Y = dragBounds3.Top;
                bottomRight.X = dragPoint.X;
                bottomRight.Y = dragBounds3.Top + dragBounds3.Bottom;
            }
            else if (dragMode == DragMode.Handle4)
            {
                topLeft.X = dragBounds3.Left;
                topLeft.Y = dragBounds3.Top;
                bottomRight.X = dragPoint.X;
                bottomRight.Y = dragPoint.Y;
            }
            else if (dragMode == DragMode.Handle5)
            {
                topLeft.X = dragBounds3.Left;
                topLeft.Y = dragBounds3.Top;
                bottomRight.X = dragBounds3.Left + dragBounds3.Right;
                bottomRight.Y = dragPoint.Y;
            }
            else if (dragMode == DragMode.Handle6)
            {
                topLeft.X = dragPoint.X;
                topLeft.Y = dragBounds3.Top;
                bottomRight.X = dragBounds3.Left + dragBounds3.Right;
                bottomRight.Y = dragPoint.Y;
            }
            else if (dragMode == DragMode.Handle7)
            {
                topLeft.X = dragPoint.X;
                topLeft.Y = dragBounds3.Top;
                bottomRight.X = dragBounds3.Left + dragBounds3.Right;
                bottomRight.Y = dragBounds3.Top + dragBounds3.Bottom;
            }
            // Both corners are snapped to the grid independently; a handle dragged onto or past
            // the opposite edge collapses or inverts the box and is rejected below.
            topLeft = SnapToGridMarkov(topLeft);
            bottomRight = SnapToGridMarkov(bottomRight);
            if (topLeft.X >= bottomRight.X || topLeft.Y >= bottomRight.Y)
            {
                return;
            }
            // Only the first hit object is resized. Handles are drawn only when the selection is a
            // single state, so this is the object that owns the handles.
            ObjectSlot firstHit = hits.GetAt(0);
            // The snapped corners are turned back into a width and height, which is the Left, Top,
            // width, height form that CanPlaceRect receives.
            BoundsD newBounds = new BoundsD(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
            if (!CanPlaceRect(newBounds, true))
            {
                return;
            }
            if (firstHit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && firstHit.IsEnabled && firstHit.TableKind == TableDefinition.TableKind.NodeHit)
            {
                Box state = model.GetState(firstHit.Row);
                state.Position.CopyFrom(topLeft);
                state.Width = bottomRight.X - topLeft.X;
                state.Height = bottomRight.Y - topLeft.Y;
            }
        }
    }

    /// <summary>
    /// Sets the ranges and positions of both scroll bars from the model's extent plus a zoom-scaled
    /// margin. IsRefreshPending is held true while this runs so that ApplyScrollBarsToView ignores
    /// the changes.
    /// </summary>
    public static void UpdateScrollBarsMarkov()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        IsRefreshPending = true;
        BoundsD view = GetViewBounds();
        BoundsD extent = GetBounds(project, project.BlockCount, false);
        int marginX = 10;
        int marginY = 16;
        // The margins scale with Zoom and are truncated to int; for example, at Zoom 0.25 the X
        // margin becomes (int)2.5, which is 2.
        marginX = (int)((float)marginX * model.Zoom);
        marginY = (int)((float)marginY * model.Zoom);
        // The extent grows by margin times 100 on the left and top, and its width and height grow
        // by twice that, so the padding is equal on both sides. At Zoom 1 this is 1000 units to
        // the left and 960 above.
        extent.Left -= (double)marginX * 100.0;
        extent.Right += 2.0 * (double)marginX * 100.0;
        extent.Top -= (double)marginY * 60.0;
        extent.Bottom += 2.0 * (double)marginY * 60.0;
        horizontalScrollBar.Minimum = (int)extent.Left;
        // The view width is subtracted so the bar stops when the right edge of the view reaches
        // the padded extent. The added 100 equals LargeChange, because a WinForms scroll bar's
        // Value can only reach Maximum - LargeChange + 1 through user scrolling.
        horizontalScrollBar.Maximum = (int)(extent.Left + extent.Right - view.Right) + 100;
        horizontalScrollBar.LargeChange = 100;
        horizontalScrollBar.SmallChange = 10;
        // ScrollBar.Value throws if it is outside Minimum to Maximum, so the view position is
        // clamped first.
        int value = (int)view.Left;
        if (value < horizontalScrollBar.Minimum)
        {
            value = horizontalScrollBar.Minimum;
        }
        if (value > horizontalScrollBar.Maximum)
        {
            value = horizontalScrollBar.Maximum;
        }
        horizontalScrollBar.Value = value;
        verticalScrollBar.Minimum = (int)extent.Top;
        // This is the vertical version of the same rule, using 60 as both the added amount and
        // LargeChange.
        verticalScrollBar.Maximum = (int)(extent.Top + extent.Bottom - view.Bottom) + 60;
        verticalScrollBar.LargeChange = 60;
        verticalScrollBar.SmallChange = 10;
        value = (int)view.Top;
        if (value < verticalScrollBar.Minimum)
        {
            value = verticalScrollBar.Minimum;
        }
        if (value > verticalScrollBar.Maximum)
        {
            value = verticalScrollBar.Maximum;
        }
        verticalScrollBar.Value = value;
        IsRefreshPending = false;
    }

    /// <summary>
    /// Copies the scroll positions into the view origin, except while UpdateScrollBarsMarkov is filling
    /// the bars in.
    /// </summary>
    public static void ApplyScrollBarsToView()
    {
        if (IsRefreshPending)
        {
            return;
        }
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount != -1)
        {
            MarkovModel model = project.GetMarkovModel(project.BlockCount);
            // Scroll bar values are integers in model units, so the view origin snaps to whole
            // model units when the user scrolls.
            model.ViewOrigin.X = horizontalScrollBar.Value;
            model.ViewOrigin.Y = verticalScrollBar.Value;
            RefreshDiagram();
        }
    }

    /// <summary>
    /// Doubles Zoom, which is model units per pixel, so each pixel covers twice as much of the
    /// model. It refuses to go beyond MaxZoom2 and records an undo step only when the zoom changes.
    /// </summary>
    public static void ZoomInMarkov()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        BoundsD view = GetViewBounds();
        if (model.Zoom * 2.0 <= MaxZoom2)
        {
            project.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
            model.Zoom *= 2.0;
            // If view.Right and view.Bottom are the visible width and height in model units,
            // doubling them keeps the centre fixed by moving the origin back by half of each. A
            // view 800 wide with its origin at 0 ends up with its origin at -400.
            model.ViewOrigin.X -= 0.5 * view.Right;
            model.ViewOrigin.Y -= 0.5 * view.Bottom;
            RefreshDiagram();
        }
    }

    public static void ZoomOutMarkov()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        BoundsD view = GetViewBounds();
        // Halving is allowed only while the result stays at or above MinZoom2.
        if (model.Zoom * 0.5 >= MinZoom2)
        {
            project.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
            model.Zoom *= 0.5;
            // The visible area shrinks to half, so moving the origin forward by a quarter of the
            // old size keeps the centre fixed. A view 800 wide moves its origin from 0 to 200.
            model.ViewOrigin.X += 0.25 * view.Right;
            model.ViewOrigin.Y += 0.25 * view.Bottom;
            RefreshDiagram();
        }
    }

    /// <summary>
    /// Sets any zoom value while keeping the view centre fixed, using the general form of the
    /// shifts in ZoomInMarkov and ZoomOutMarkov. It applies no MinZoom2 or MaxZoom2 check.
    /// </summary>
    public static void SetZoom(double zoom)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        project.RecordUndoStep(UndoAction.UndoKind.ScaleOperation, "");
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        BoundsD view = GetViewBounds();
        // The ratio scales the visible size. Moving the origin by half of (1 - ratio) of the old
        // size keeps the centre: a ratio of 2 gives -0.5 times the width, the same as
        // ZoomInMarkov, and a ratio of 0.5 gives +0.25, the same as ZoomOutMarkov.
        double ratio = zoom / model.Zoom;
        model.Zoom = zoom;
        model.ViewOrigin.X += 0.5 * (1.0 - ratio) * view.Right;
        model.ViewOrigin.Y += 0.5 * (1.0 - ratio) * view.Bottom;
        RefreshDiagram();
    }

    public static double GetZoom()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            // With no model, 1.0 is returned as a neutral zoom, so callers always get a usable
            // number.
            return 1.0;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        return model.Zoom;
    }

    /// <summary>
    /// Changes Zoom so that the whole model, plus a 5% margin on each side, fits in the view, then
    /// centres it. An empty extent (zero width or height) leaves the view unchanged.
    /// </summary>
    public static void ZoomToFitMarkov()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        BoundsD view = GetViewBounds();
        BoundsD extent = GetBounds(project, project.BlockCount, false);
        if (extent.Right != 0.0 && extent.Bottom != 0.0)
        {
            // Moving the left and top back by 5% and growing the size by 10% puts an equal 5%
            // margin on both sides.
            extent.Left -= extent.Right * 0.05;
            extent.Top -= extent.Bottom * 0.05;
            extent.Right *= 1.1;
            extent.Bottom *= 1.1;
            // Each factor is visible size over needed size; the smaller one is the axis that fits
            // worst. For example, a view 1000 wide over a padded extent 2000 wide gives 0.5, so
            // Zoom doubles.
            double factor = view.Right / extent.Right;
            double factorY = view.Bottom / extent.Bottom;
            if (factorY < factor)
            {
                factor = factorY;
            }
            // Dividing Zoom by the factor scales the visible area to match the padded extent on
            // the limiting axis; the other axis then has room to spare.
            model.Zoom /= factor;
            model.ViewOrigin.X = extent.Left;
            model.ViewOrigin.Y = extent.Top;
            // CenterView reads the view bounds again under the new zoom and centres the full
            // extent, so the origin set just above is replaced whenever the extent is non-empty.
            CenterView(false);
        }
    }

    /// <summary>
    /// Moves the view origin so that the centre of the model's extent, or of the selection when
    /// selectedOnly is true, sits at the centre of the view. Zoom is left as it is.
    /// </summary>
    public static void CenterView(bool selectedOnly)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        BoundsD view = GetViewBounds();
        BoundsD extent = GetBounds(project, project.BlockCount, selectedOnly);
        if (extent.Right != 0.0 && extent.Bottom != 0.0)
        {
            // Origin = extent centre minus half the view size; for example, extent Left 100 and
            // width 400 with a view 200 wide gives an origin of 200.
            model.ViewOrigin.X = extent.Left + 0.5 * extent.Right - 0.5 * view.Right;
            model.ViewOrigin.Y = extent.Top + 0.5 * extent.Bottom - 0.5 * view.Bottom;
            RefreshDiagram();
        }
    }

    /// <summary>
    /// Moves every selected state by one grid step in the given direction. An undo step is recorded
    /// first, even when nothing is selected.
    /// </summary>
    public static void NudgeSelectionMarkov(NudgeDirection direction)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        project.RecordUndoStep(UndoAction.UndoKind.ShiftOperation, "");
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        SlotList hits = GetAllHitObjects();
        // Both deltas start at one grid step; a direction value other than the four handled below
        // keeps both, which moves one step right and one step down.
        double deltaX = GridStepX;
        double deltaY = GridHeight;
        if (direction == NudgeDirection.Left)
        {
            deltaX = 0.0 - GridStepX;
            deltaY = 0.0;
        }
        else if (direction == NudgeDirection.Right)
        {
            deltaX = GridStepX;
            deltaY = 0.0;
        }
        else if (direction == NudgeDirection.Up)
        {
            deltaX = 0.0;
            deltaY = 0.0 - GridHeight;
        }
        else if (direction == NudgeDirection.Down)
        {
            deltaX = 0.0;
            deltaY = GridHeight;
        }
        for (int i = 0; i < hits.GetCount(); i++)
        {
            ObjectSlot hit = hits.GetAt(i);
            if (hit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && hit.IsEnabled && hit.TableKind == TableDefinition.TableKind.NodeHit)
            {
                Box state = model.GetState(hit.Row);
                state.Position.X += deltaX;
                state.Position.Y += deltaY;
            }
        }
        RefreshDiagram();
    }

    /// <summary>
    /// Sends a mouse press to the behaviour for the current cursor mode. Nothing happens while an
    /// analysis runs, and without a Markov model the user is told and the tool resets to Select.
    /// </summary>
    public static void OnMouseDown(MouseEventArgs e)
    {
        if (AnalysisState.IsAnalysisRunning())
        {
            return;
        }
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("You must first add a Markov model to the project"));
            SetCursorMode(CursorMode.Select);
            StatusDisplay.SetStatus("");
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        if (cursorMode == CursorMode.Select)
        {
            ObjectSlot hit = HitTestMarkov(e.X, e.Y);
            // UpdateCursor reports whether the press is on a handle or on the selection body; that
            // takes priority over clicking the object under the pointer.
            DragMode newDragMode = UpdateCursor(e);
            if (newDragMode != DragMode.None)
            {
                dragMode = newDragMode;
                PointF2D screenPoint = new PointF2D(e.X, e.Y);
                dragPoint.CopyFrom(ScreenToModel(screenPoint));
                // The selection bounds and grab offset are fixed at press time. CommitDragMarkov
                // and DrawDragGuideMarkov measure everything from these values, not from the live
                // state positions.
                dragBounds3 = GetBounds(project, project.BlockCount, true);
                dragGrabOffset.X = dragPoint.X - dragBounds3.Left;
                dragGrabOffset.Y = dragPoint.Y - dragBounds3.Top;
            }
            else if (hit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && hit.IsEnabled && hit.TableKind == TableDefinition.TableKind.NodeHit)
            {
                // A plain click replaces the selection; with Ctrl held, a click toggles the
                // clicked state and keeps the rest.
                if (!IsCtrlDown())
                {
                    ClearSelection();
                }
                Box state = model.GetState(hit.Row);
                if (IsCtrlDown() && state.IsSelected)
                {
                    state.IsSelected = false;
                }
                else
                {
                    state.IsSelected = true;
                }
                RefreshDiagram();
            }
            else if (hit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && hit.IsEnabled && hit.TableKind == TableDefinition.TableKind.LinkHit)
            {
                if (!IsCtrlDown())
                {
                    ClearSelection();
                }
                SimulationSettings transition = model.GetTransition(hit.Row);
                if (IsCtrlDown() && transition.IsEnabled)
                {
                    transition.IsEnabled = false;
                }
                else
                {
                    transition.IsEnabled = true;
                }
                RefreshDiagram();
            }
            else if (hit.Kind == FaultTreeModel.ObjectType.NULLOBJECT)
            {
                // Pressing on empty space starts a rubber band with both corners at the press
                // point; the selection is cleared only on mouse up.
                isSelecting = true;
                PointF2D screenPoint = new PointF2D(e.X, e.Y);
                lastPoint = ScreenToModel(screenPoint);
                selectionEnd.CopyFrom(lastPoint);
            }
            ParentForm.RefreshSelectionInfo();
        }
        else if (cursorMode == CursorMode.State)
        {
            // A new Box is created only to read the default state width and height for the
            // placement test.
            Box template = new Box();
            PointF2D screenPoint = new PointF2D(e.X, e.Y);
            Point2D position = SnapPoint(screenPoint);
            BoundsD stateBounds = new BoundsD(position.X, position.Y, template.Width, template.Height);
            // The snapped position plus the default size must pass CanPlaceRect, or no undo step
            // is recorded and nothing is added.
            if (!CanPlaceRect(stateBounds, true))
            {
                return;
            }
            project.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("State"));
            model.MarkModified();
            // AddState returns -1 when no state was added; in that case the model is still marked
            // modified, but nothing is positioned or redrawn.
            int stateIndex = model.AddState();
            if (stateIndex != -1)
            {
                Box state = model.GetState(stateIndex);
                model.InitializeState(stateIndex);
                state.Position.CopyFrom(position);
                RefreshDiagram();
                ChangeNotifier.NotifyTableChanged(TableDefinition.TableKind.NodeHit);
            }
        }
        else
        {
            if (cursorMode != CursorMode.Transition && cursorMode != CursorMode.TransitionBC && cursorMode != CursorMode.TransitionBA)
            {
                return;
            }
            ObjectSlot hit = HitTestMarkov(e.X, e.Y);
            if (hit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && hit.IsEnabled && hit.TableKind == TableDefinition.TableKind.NodeHit)
            {
                // Making a transition takes two clicks. The first stores the origin state's row in
                // BorderColorIndex (-1 means none is pending), and the second picks the target.
                if (BorderColorIndex == -1)
                {
                    BorderColorIndex = hit.Row;
                    StatusDisplay.SetStatus(Translator.Translate("Select target state"));
                    return;
                }
                // Clicking the origin state again is ignored and the origin stays pending, so a
                // state never gets a transition to itself this way.
                if (hit.Row == BorderColorIndex)
                {
                    return;
                }
                for (int i = 0; i < model.GetTransitionCount(); i++)
                {
                    SimulationSettings existing = model.GetTransition(i);
                    // A transition with the same view, origin and target already exists, so no
                    // duplicate is made. The reverse direction is a different pair and is allowed.
                    if (existing.StartIndex == model.CurrentViewIndex && existing.EndIndex == BorderColorIndex && existing.SourceIndex == hit.Row)
                    {
                        return;
                    }
                }
                project.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Transition"));
                int transitionIndex = model.AddTransition();
                model.MarkModified();
                if (transitionIndex != -1)
                {
                    SimulationSettings transition = model.GetTransition(transitionIndex);
                    transition.EndIndex = BorderColorIndex;
                    transition.SourceIndex = hit.Row;
                    transition.StartIndex = model.CurrentViewIndex;
                    // TransitionBC and TransitionBA both set IsVisible. TransitionBC also flips the sign of
                    // Padding and Margin, so it is drawn on the opposite side of the same two
                    // states.
                    if (cursorMode == CursorMode.TransitionBC)
                    {
                        transition.IsVisible = true;
                        transition.Padding = 0.0 - transition.Padding;
                        transition.Margin = 0.0 - transition.Margin;
                    }
                    else if (cursorMode == CursorMode.TransitionBA)
                    {
                        transition.IsVisible = true;
                    }
                    RefreshDiagram();
                    ChangeNotifier.NotifyTableChanged(TableDefinition.TableKind.LinkHit);
                    StatusDisplay.SetStatus(Translator.Translate("Select origin state"));
                    // Resetting BorderColorIndex to -1 makes the next click start a new transition
                    // from its origin.
                    BorderColorIndex = -1;
                }
            }
        }
    }

    /// <summary>
    /// Finishes a band selection or a drag. A band replaces the whole selection, because
    /// ClearSelection runs before the states inside the band are selected, with or without Ctrl.
    /// </summary>
    public static void OnMouseUp(MouseEventArgs e)
    {
        if (isSelecting)
        {
            ClearSelection();
            SelectStatesInRectangle();
            isSelecting = false;
            RefreshDiagram();
            ParentForm.RefreshSelectionInfo();
        }
        // CommitDragMarkov may reject the move or resize, but the drag mode is reset either way, so the
        // guide never lingers.
        if (dragMode != DragMode.None)
        {
            CommitDragMarkov();
            dragMode = DragMode.None;
            RefreshDiagram();
        }
    }

    /// <summary>
    /// While a band or a drag is active, tracks the pointer in model units and redraws; otherwise,
    /// in Select mode, it only updates the hover cursor.
    /// </summary>
    public static void OnMouseMove(MouseEventArgs e)
    {
        if (AnalysisState.IsAnalysisRunning())
        {
            return;
        }
        if (isSelecting)
        {
            PointF2D screenPoint = new PointF2D(e.X, e.Y);
            selectionEnd = ScreenToModel(screenPoint);
            // cachedTarget is reset to NULLOBJECT on every tracked move, so no object under the
            // pointer stays remembered during the gesture.
            cachedTarget.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
            RefreshDiagram();
        }
        else if (dragMode != DragMode.None)
        {
            PointF2D screenPoint = new PointF2D(e.X, e.Y);
            dragPoint = ScreenToModel(screenPoint);
            cachedTarget.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
            RefreshDiagram();
        }
        else if (cursorMode == CursorMode.Select)
        {
            UpdateCursor(e);
        }
    }

    /// <summary>
    /// Cancels an active band or drag without CommitDragMarkov, so the model keeps its positions
    /// and only the preview disappears.
    /// </summary>
    public static void ResetDragState(EventArgs e)
    {
        if (isSelecting || dragMode != DragMode.None)
        {
            isSelecting = false;
            dragMode = DragMode.None;
            RefreshDiagram();
        }
    }

    /// <summary>
    /// Converts a pixel to model units as origin + pixel × Zoom; for example, origin 100, Zoom 2
    /// and pixel 50 give 200. With no model it returns a new default Point2D.
    /// </summary>
    public static Point2D ScreenToModel(PointF2D screenPoint)
    {
        Point2D result = new Point2D();
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return result;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        result.X = model.ViewOrigin.X + (double)screenPoint.X * model.Zoom;
        result.Y = model.ViewOrigin.Y + (double)screenPoint.Y * model.Zoom;
        return result;
    }

    /// <summary>
    /// Scales a pixel length by Zoom only, with no origin offset, because a length does not depend
    /// on position.
    /// </summary>
    public static double ScreenLengthToModel(float length)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return 0.0;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        return (double)length * model.Zoom;
    }

    /// <summary>
    /// Inverse of ScreenToModel: (model - origin) / Zoom, so 200 with origin 100 and Zoom 2 maps
    /// back to pixel 50.
    /// </summary>
    public static PointF2D ModelToScreenMarkov(Point2D modelPoint)
    {
        PointF2D result = new PointF2D();
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return result;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        // A zero Zoom would divide by zero, so a default point is returned instead.
        if (model.Zoom == 0.0)
        {
            return result;
        }
        result.X = (float)((modelPoint.X - model.ViewOrigin.X) / model.Zoom);
        result.Y = (float)((modelPoint.Y - model.ViewOrigin.Y) / model.Zoom);
        return result;
    }

    /// <summary>
    /// Divides a model length by Zoom to get pixels, returning 0 when there is no model or Zoom is
    /// zero.
    /// </summary>
    public static float ModelLengthToScreen(double length)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return 0f;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        if (model.Zoom == 0.0)
        {
            return 0f;
        }
        return (float)(length / model.Zoom);
    }
}
