/*
 * Hit-tests, snaps, measures, selects and drag-handles the boxes and links of one Markov model,
 * taken from the current project by the index held in BlockCount, where -1 makes each such method
 * return early with an empty or default result. Pointer positions come in as canvas pixels; boxes
 * are tested in screen space, while links, snapping, bounds and overlap checks work in model units
 * through ScreenToModel and ModelToScreenMarkov. Selection is kept on the model objects
 * themselves, IsSelected on boxes and IsEnabled on links, which CollectHitObjects reads and
 * ClearMarkovSelection resets. UpdateCursor relies on shared handle state (hasHandles,
 * hasSingleHandle, handlePoints, badgeAnchor, dragMode) being current before it is called. Curved
 * links are sampled with EvaluateBezier.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

partial class DiagramRenderer
{
    private static ArrayList cachedItems = new ArrayList();

    public enum ArrowHead
    {
        None,
        Start,
        End,
        Both
    }

    public enum SelectionScope
    {
        Value0,
        Value1,
        Value2,
        Value3,
        Value4,
        Value5,
        Value6,
        Value7,
        Value8,
        Value9,
        Value10,
        Value11,
        Value12
    }

    public enum CursorMode
    {
        Select,
        Block,
        Node,
        Connection,
        DiagonalConnection,
        Gate,
        Event,
        Label,
        Note,
        Hyperlink,
        State,
        Transition,
        TransitionBC,
        TransitionBA
    }

    /// <summary>
    /// Handle0 to Handle7 are returned by UpdateCursor for the handle at the same index in
    /// handlePoints; Body means the pointer is inside the handle rectangle or on the single badge
    /// handle.
    /// </summary>
    public enum DragMode
    {
        None,
        Body,
        Handle0,
        Handle1,
        Handle2,
        Handle3,
        Handle4,
        Handle5,
        Handle6,
        Handle7
    }

    public enum RefreshKind
    {
        KeepView,
        CentreTop,
        Centre,
        FitAndCentre
    }

    public enum DashStyle2
    {
        Value0,
        Value1,
        Value2,
        Value3,
        Value4,
        Value5,
        Value6,
        Value7,
        Value8,
        Value9
    }

    public enum NudgeDirection
    {
        Left,
        Right,
        Up,
        Down
    }

    public enum GridMode
    {
        Value0,
        Value1,
        Value2,
        Value3,
        Value4,
        Value5,
        Value6,
        Value7,
        Value8,
        Value9,
        Value10,
        Value11,
        Value12,
        Value13
    }

    public enum ImportanceMeasure
    {
        Value0,
        Value1,
        Value2,
        Value3
    }

    // Methods
    public static ObjectSlot HitTestMarkov(int x, int y)
    {
        // Boxes are tested first and the lowest-indexed box containing the point wins at once,
        // edges included, so a box always beats any link under it. Otherwise the closest link
        // within tolerance is kept; if nothing is hit the slot is returned as constructed. A hit
        // box puts its state index in Row with NodeHit; a hit link puts its transition index in
        // Row with LinkHit.
        ObjectSlot hit = new ObjectSlot();
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1) 
        {
            return hit;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        for (int i = 0; i < model.StateCount(); i++)
        {
            Box box = model.GetState(i);
            // Box position and size are converted to screen pixels, so the box test compares
            // directly with the pixel arguments x and y.
            PointF2D screenPos = ModelToScreenMarkov(box.Position);
            float width = ModelLengthToScreen(box.Width);
            float height = ModelLengthToScreen(box.Height);
            if ((x >= screenPos.X) && (x <= (screenPos.X + width)) && (y >= screenPos.Y) && (y <= (screenPos.Y + height)))
            {
                hit.Kind = FaultTreeModel.ObjectType.MARKOVMODEL;
                hit.Index = project.BlockCount;
                hit.Row = i;
                hit.TableKind = TableDefinition.TableKind.NodeHit;
                hit.IsEnabled = true;
                return hit;
            }
        }
        // Tolerance is in model units because links are tested against modelPoint, so the distance
        // it covers on screen depends on the zoom.
        double tolerance = 25.0;
        double fromX = 0.0;
        double fromY = 0.0;
        double toX = 0.0;
        double toY = 0.0;
        PointF2D screenPoint = new PointF2D((float) x, (float) y);
        Point2D modelPoint = ScreenToModel(screenPoint);
        // A negative bestDistance means no link has been accepted yet; straight and curved links
        // compete on the same squared distance.
        double bestDistance = -1.0;
        bool bestSelected = false;
        for (int j = 0; j < model.TransitionCount(); j++)
        {
            SimulationSettings link = model.GetTransition(j);
            // Only links whose StartIndex equals model.CurrentViewIndex are tested. The line runs
            // between the centres of the EndIndex and SourceIndex boxes, in model units.
            if (link.StartIndex == model.CurrentViewIndex)
            {
                Box endBox = model.GetState(link.EndIndex);
                fromX = endBox.Position.X + (0.5 * endBox.Width);
                fromY = endBox.Position.Y + (0.5 * endBox.Height);
                endBox = model.GetState(link.SourceIndex);
                toX = endBox.Position.X + (0.5 * endBox.Width);
                toY = endBox.Position.Y + (0.5 * endBox.Height);
                // Links with IsVisible false are tested as straight segments; the rest are tested
                // as Bezier curves.
                if (!link.IsVisible)
                {
                    // Each pair of terms only applies for one ordering of the end points, so
                    // together they require the point to lie in the segment's bounding box grown
                    // by tolerance on every side. For example, from (0,0) to (100,50) accepts X in
                    // -25..125 and Y in -25..75.
                    if (((fromX > toX) || (modelPoint.X >= (fromX - tolerance))) && ((fromX < toX) || (modelPoint.X >= (toX - tolerance))) && ((fromY > toY) || (modelPoint.Y >= (fromY - tolerance))) && ((fromY < toY) || (modelPoint.Y >= (toY - tolerance))) && ((fromX > toX) || (modelPoint.X <= (toX + tolerance))) && ((fromX < toX) || (modelPoint.X <= (fromX + tolerance))) && ((fromY > toY) || (modelPoint.Y <= (toY + tolerance))) && ((fromY < toY) || (modelPoint.Y <= (fromY + tolerance))))
                    {
                        // distY is the vertical gap to the infinite line and distX the horizontal
                        // gap; a measure left at -1 does not apply, as with distY on a vertical
                        // line or distX on a horizontal one. For example, from (0,0) to (100,50)
                        // gives slope 0.5 and intercept 0, so point (40,30) gets distY 10 and
                        // distX 20.
                        double distX = -1.0;
                        double distY = -1.0;
                        if (fromX != toX)
                        {
                            double slope = (toY - fromY) / (toX - fromX);
                            double intercept = fromY - (slope * fromX);
                            distY = Math.Abs(modelPoint.Y - (slope * modelPoint.X) - intercept);
                            if (slope != 0.0)
                            {
                                distX = Math.Abs(modelPoint.X - ((modelPoint.Y - intercept) / slope));
                            }
                        }
                        else
                        {
                            distX = Math.Abs(modelPoint.X - fromX);
                        }
                        // Either gap within tolerance is enough; the earlier bounding box check
                        // keeps this from accepting points far past the ends of the segment.
                        if (((distX >= 0.0) && (distX <= tolerance)) || ((distY >= 0.0) && (distY <= tolerance)))
                        {
                            double distance = (distX * distX) + (distY * distY);
                            // On an equal distance the new link replaces the current best only
                            // when that best is selected (IsEnabled), so a tie moves the hit off a
                            // selected link.
                            if ((bestDistance < 0.0) || (distance < bestDistance) || ((distance == bestDistance) && bestSelected))
                            {
                                hit.Kind = FaultTreeModel.ObjectType.MARKOVMODEL;
                                hit.Index = project.BlockCount;
                                hit.Row = j;
                                hit.TableKind = TableDefinition.TableKind.LinkHit;
                                hit.IsEnabled = true;
                                bestDistance = distance;
                                bestSelected = link.IsEnabled;
                            }
                        }
                    }
                }
                else
                {
                    // The four link values are percentages: LowLimit and HighLimit place each
                    // control point along the from-to segment, and Padding and Margin push it
                    // sideways along the segment rotated by 90 degrees, scaled by its length. For
                    // example, from (0,0) to (100,0) with LowLimit 25 and Padding 20 gives
                    // control1 at (25,20).
                    double along1 = link.LowLimit * 0.01f;
                    double along2 = link.HighLimit * 0.01f;
                    double offset1 = link.Padding * 0.01f;
                    double offset2 = link.Margin * 0.01f;
                    double control1X = (fromX + (along1 * (toX - fromX))) - (offset1 * (toY - fromY));
                    double control1Y = (fromY + (along1 * (toY - fromY))) + (offset1 * (toX - fromX));
                    double control2X = (fromX + (along2 * (toX - fromX))) - (offset2 * (toY - fromY));
                    double control2Y = (fromY + (along2 * (toY - fromY))) + (offset2 * (toX - fromX));
                    // The curve is sampled about once per tolerance of the larger axis span,
                    // clamped to 1..100 steps, giving steps+1 points including both ends. From
                    // (0,0) to (300,100) gives 12 and 4, so 12 steps at t = 0, 1/12 ... 1.
                    int steps = Math.Abs((int) ((toX - fromX) / tolerance));
                    int stepsY = Math.Abs((int) ((toY - fromY) / tolerance));
                    if (stepsY > steps)
                    {
                        steps = stepsY;
                    }
                    if (steps > 100)
                    {
                        steps = 100;
                    }
                    if (steps < 1)
                    {
                        steps = 1;
                    }
                    double stepSize = 1.0 / steps;
                    for (int k = 0; k <= steps; k++)
                    {
                        double t = k * stepSize;
                        double curveX = EvaluateBezier(fromX, control1X, control2X, toX, t);
                        double curveY = EvaluateBezier(fromY, control1Y, control2Y, toY, t);
                        double dx = Math.Abs(curveX - modelPoint.X);
                        double dy = Math.Abs(curveY - modelPoint.Y);
                        // A sample counts only when it is within tolerance on both axes, a square
                        // window, and its squared distance is then compared with the best so far.
                        if ((dx <= tolerance) && (dy <= tolerance))
                        {
                            double distance = (dx * dx) + (dy * dy);
                            if ((bestDistance < 0.0) || (distance < bestDistance) || ((distance == bestDistance) && bestSelected))
                            {
                                hit.Kind = FaultTreeModel.ObjectType.MARKOVMODEL;
                                hit.Index = project.BlockCount;
                                hit.Row = j;
                                hit.TableKind = TableDefinition.TableKind.LinkHit;
                                hit.IsEnabled = true;
                                bestDistance = distance;
                                bestSelected = link.IsEnabled;
                            }
                        }
                    }
                }
            }
        }
        return hit;
    }

    public static Point2D SnapPoint(PointF2D screenPoint)
    {
        // Converts canvas pixels to model units before rounding to the grid.
        Point2D modelPoint = ScreenToModel(screenPoint);
        return SnapToGridCore(modelPoint);
    }

    public static Point2D SnapToGridMarkov(Point2D point)
    {
        return SnapToGridCore(point);
    }

    private static Point2D SnapToGridCore(Point2D point)
    {
        // Rounds each coordinate to the nearest grid multiple, with an exact half going toward
        // zero. Coordinates and steps are truncated to int, and a step that truncates to 0 makes
        // Math.DivRem throw DivideByZeroException.
        Point2D snapped = new Point2D(point.X, point.Y);
        int remainder;
        // DivRem truncates toward zero and the remainder takes the sign of the dividend, hence the
        // two-sided check. With GridStepX 20: 31 gives 1 remainder 11, which is over 10, so 40; 30
        // stays at 20; -31 gives -1 remainder -11, so -40.
        int columns = Math.DivRem((int) point.X, (int) GridStepX, out remainder);
        int halfStepX = ((int) GridStepX) / 2;
        if (remainder > halfStepX)
        {
            columns++;
        }
        else if (remainder < -halfStepX)
        {
            columns--;
        }
        snapped.X = GridStepX * columns;
        // Y uses GridHeight as its step in the same way.
        int rows = Math.DivRem((int) point.Y, (int) GridHeight, out remainder);
        int halfStepY = ((int) GridHeight) / 2;
        if (remainder > halfStepY)
        {
            rows++;
        }
        else if (remainder < -halfStepY)
        {
            rows--;
        }
        snapped.Y = GridHeight * rows;
        return snapped;
    }

    public static BoundsD GetBounds(FaultTreeModel project, int modelIndex, bool selectedOnly)
    {
        // Left and Top receive the smallest box position, but Right and Bottom receive the width
        // and height of the covered area rather than its far edges. With no model, or no box
        // passing the filter, the new BoundsD is returned unchanged.
        BoundsD bounds = new BoundsD();
        if (modelIndex == -1)
        {
            return bounds;
        }
        MarkovModel model = project.GetMarkovModel(modelIndex);
        double maxX = 0.0;
        double maxY = 0.0;
        bool found = false;
        for (int i = 0; i < model.StateCount(); i++)
        {
            Box box = model.GetState(i);
            if (!selectedOnly || box.IsSelected)
            {
                // The found flag lets the first matching box seed all four values instead of
                // comparing with the defaults. For example, boxes at (10,20) sized 30x10 and at
                // (50,5) sized 20x40 give Left 10, Top 5, maxX 70, maxY 45, so Right 60 and Bottom
                // 40.
                if (!found || (box.Position.X < bounds.Left))
                {
                    bounds.Left = box.Position.X;
                }
                if (!found || ((box.Position.X + box.Width) > maxX))
                {
                    maxX = box.Position.X + box.Width;
                }
                if (!found || (box.Position.Y < bounds.Top))
                {
                    bounds.Top = box.Position.Y;
                }
                if (!found || ((box.Position.Y + box.Height) > maxY))
                {
                    maxY = box.Position.Y + box.Height;
                }
                found = true;
            }
        }
        if (!found)
        {
            return bounds;
        }
        bounds.Right = maxX - bounds.Left;
        bounds.Bottom = maxY - bounds.Top;
        return bounds;
    }

    public static BoundsD GetMarkovViewBounds()
    {
        BoundsD bounds = new BoundsD();
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return bounds;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        // Left and Top are the model's view origin in model units.
        bounds.Left = model.ViewOrigin.X;
        bounds.Top = model.ViewOrigin.Y;
        // The visible size is the canvas minus the scrollbars, scaled by model.Zoom into model
        // units; Right and Bottom are again extents.
        bounds.Right = model.Zoom * (Canvas.Width - verticalScrollBar.Width);
        bounds.Bottom = model.Zoom * (Canvas.Height - horizontalScrollBar.Height);
        return bounds;
    }

    public static SlotList GetAllHitObjects()
    {
        return CollectHitObjects(MarkovModel.ElementFilter.All);
    }

    public static SlotList GetHitObjects(MarkovModel.ElementFilter filter)
    {
        return CollectHitObjects(filter);
    }

    public static SlotList CollectHitObjects(MarkovModel.ElementFilter filter)
    {
        // Boxes are added before links, each in index order. Nodes2 gives selected boxes only,
        // Links gives selected links only, All gives both, and any other filter gives an empty
        // list.
        SlotList slots = new SlotList();
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return slots;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        if ((filter == MarkovModel.ElementFilter.Nodes2) || (filter == MarkovModel.ElementFilter.All))
        {
            for (int i = 0; i < model.StateCount(); i++)
            {
                Box box = model.GetState(i);
                if (box.IsSelected)
                {
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, project.BlockCount, i, -1, true, TableDefinition.TableKind.NodeHit);
                    slots.Add(slot);
                }
            }
        }
        if ((filter == MarkovModel.ElementFilter.Links) || (filter == MarkovModel.ElementFilter.All))
        {
            for (int j = 0; j < model.TransitionCount(); j++)
            {
                SimulationSettings link = model.GetTransition(j);
                // For links, IsEnabled serves as the selected flag, while boxes use IsSelected.
                // ClearSelection resets both.
                if (link.IsEnabled)
                {
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, project.BlockCount, j, -1, true, TableDefinition.TableKind.LinkHit);
                    slots.Add(slot);
                }
            }
        }
        return slots;
    }

    public static void ClearMarkovSelection()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        // Clears box selection through IsSelected and link selection through IsEnabled, the same
        // flags CollectHitObjects reads.
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        for (int i = 0; i < model.StateCount(); i++)
        {
            Box box = model.GetState(i);
            box.IsSelected = false;
        }
        for (int j = 0; j < model.TransitionCount(); j++)
        {
            SimulationSettings link = model.GetTransition(j);
            link.IsEnabled = false;
        }
    }

    public static DragMode UpdateCursor(MouseEventArgs mouseEventArgs)
    {
        // With Ctrl held the cursor is left as it is and no drag mode is reported.
        if (IsCtrlDown())
        {
            return DragMode.None;
        }
        if (!hasHandles && !hasSingleHandle)
        {
            Canvas.Cursor = Cursors.Default;
            return DragMode.None;
        }
        if (hasHandles)
        {
            // Each handle answers to a 7x7 pixel square around its point, and the first handle in
            // index order wins where squares overlap.
            for (int i = 0; i < 8; i++)
            {
                if ((mouseEventArgs.X >= (handlePoints[i].X - 3f)) && (mouseEventArgs.X <= (handlePoints[i].X + 3f)) && (mouseEventArgs.Y >= (handlePoints[i].Y - 3f)) && (mouseEventArgs.Y <= (handlePoints[i].Y + 3f)))
                {
                    // The cursor changes only when no drag is running or a handle drag is running,
                    // so a body drag keeps its cursor; the handle's drag mode is returned either
                    // way.
                    if (!IsDragInProgress || (IsDragInProgress && (dragMode != DragMode.None) && (dragMode != DragMode.Body)))
                    {
                        // Handles 0 and 4, and 2 and 6, take opposite diagonal resize cursors, 1
                        // and 5 vertical, and 3 and 7 horizontal.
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

                        default:
                            return DragMode.Handle7;
                    }
                }
            }
            // The body area is the rectangle from handlePoints[0] to handlePoints[4], so handle 0
            // must hold the smaller X and Y for this test to match.
            if ((mouseEventArgs.X >= handlePoints[0].X) && (mouseEventArgs.X <= handlePoints[4].X) && (mouseEventArgs.Y >= handlePoints[0].Y) && (mouseEventArgs.Y <= handlePoints[4].Y))
            {
                if (!IsDragInProgress || (IsDragInProgress && (dragMode == DragMode.Body)))
                {
                    Canvas.Cursor = Cursors.SizeAll;
                }
                return DragMode.Body;
            }
            Canvas.Cursor = Cursors.Default;
        }
        else if (hasSingleHandle)
        {
            // The single handle is a 15x15 pixel square around badgeAnchor and always yields a
            // body drag.
            if ((mouseEventArgs.X >= (badgeAnchor.X - 7f)) && (mouseEventArgs.X <= (badgeAnchor.X + 7f)) && (mouseEventArgs.Y >= (badgeAnchor.Y - 7f)) && (mouseEventArgs.Y <= (badgeAnchor.Y + 7f)))
            {
                if (!IsDragInProgress || (IsDragInProgress && (dragMode == DragMode.Body)))
                {
                    Canvas.Cursor = Cursors.SizeAll;
                }
                return DragMode.Body;
            }
            Canvas.Cursor = Cursors.Default;
        }
        return DragMode.None;
    }

    /// <summary>
    /// Returns false if rect overlaps any box, where rect.Right and rect.Bottom are width and
    /// height as GetBounds produces. The comparisons are strict, so edges that only touch are
    /// allowed: a rect at Left 0 with width 10 does not overlap a box at X 10. With ignoreSelected,
    /// selected boxes are left out of the test. With no model, any rect is accepted.
    /// </summary>
    public static bool CanPlaceRect(BoundsD rect, bool ignoreSelected)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return true;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        for (int i = 0; i < model.StateCount(); i++)
        {
            Box box = model.GetState(i);
            if (!ignoreSelected || !box.IsSelected)
            {
                if (((rect.Left + rect.Right) > box.Position.X) && ((rect.Left < (box.Position.X + box.Width)) && (((rect.Top + rect.Bottom) > box.Position.Y) && (rect.Top < (box.Position.Y + box.Height)))))
                {
                    return false;
                }
            }
        }
        return true;
    }

    public static void UpdateDragEffectMarkov(DragEventArgs dragEventArgs)
    {
        // DragEventArgs coordinates are screen coordinates, so they are converted to canvas client
        // pixels before being passed to HitTestMarkov.
        Point point = new Point(dragEventArgs.X, dragEventArgs.Y);
        point = Canvas.PointToClient(point);
        ObjectSlot hit = HitTestMarkov(point.X, point.Y);
        if ((hit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL) && hit.IsEnabled && (hit.TableKind == TableDefinition.TableKind.NodeHit))
        {
            dragEventArgs.Effect = DragDropEffects.None;
            return;
        }
        // The effect is set to None whether or not the point is over a box.
        dragEventArgs.Effect = DragDropEffects.None;
    }

    public static void DropAt(DragEventArgs dragEventArgs)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (project.BlockCount == -1)
        {
            return;
        }
        MarkovModel model = project.GetMarkovModel(project.BlockCount);
        // Screen coordinates from the drag event are converted to canvas client pixels for the hit
        // test.
        Point point = new Point(dragEventArgs.X, dragEventArgs.Y);
        point = Canvas.PointToClient(point);
        ObjectSlot hit = HitTestMarkov(point.X, point.Y);
        if ((hit.Kind == FaultTreeModel.ObjectType.MARKOVMODEL) && hit.IsEnabled && (hit.TableKind == TableDefinition.TableKind.NodeHit))
        {
            model.GetState(hit.Index);
        }
    }

    /// <summary>
    /// Evaluates one axis of a cubic Bezier in power form: c1 = 3(P1-P0), c2 = 3(P2-P1) - c1, c3 =
    /// P3 - P0 - c1 - c2, giving start at t 0 and end at t 1. For example, 0, 25, 75, 100 gives c1
    /// 75, c2 75, c3 -50, so t 0.5 yields -6.25 + 18.75 + 37.5 = 50.
    /// </summary>
    public static double EvaluateBezier(double start, double control1, double control2, double end, double t)
    {
        double c1 = (3.0 * (control1 - start));
        double c2 = ((3.0 * (control2 - control1)) - c1);
        double c3 = ((end - start) - c1) - c2;
        return ((((c3 * t) * t) * t) + ((c2 * t) * t) + (c1 * t) + start);
    }
}
