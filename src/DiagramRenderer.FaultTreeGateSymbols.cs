internal partial class DiagramRenderer
{
    /// <summary>
    /// Draws one gate of a fault-tree diagram onto the given Graphics, on screen or, when
    /// isPrinting is set, into a report. Positions are world units: position.X is the gate's
    /// horizontal centre and position.Y its top, and each point goes through WorldToScreen before
    /// drawing. The body box and stem come first, then the transfer-out mark and the symbol chosen
    /// by logicType, which may differ from gate.Logic. Unless zoom passes MaxZoom, note symbols,
    /// text, page references, label and description follow. Whether a transfer-out mark was drawn
    /// is stored on node or gate.
    /// </summary>
    public static void DrawElement(System.Drawing.Graphics graphics, LogicGate gate, int gateIndex, LogicGate.LogicType logicType, Point2D position, bool isSelected, bool isHighlighted, bool showTransferOut, bool showBoundingBox, int depth, bool markDuplicate, float offsetX, float offsetY, GateNode node)
    {
        // The current project supplies the colours, fonts, scale and flags that switch parts of
        // this drawing on and off.
        FaultTreeModel model = StartupManager.GetCurrentProject();
        // A gate whose GateWidth by GateHeight region is off screen draws nothing. This early
        // return also leaves gate.IsFrozen or node.IsActive at whatever value an earlier call
        // stored.
        if (IsRegionOffscreen(model, FaultTreeModel.ObjectType.GATE, position, GateWidth, GateHeight, offsetX, offsetY))
        {
            return;
        }
        // skipDetails lets the shapes be drawn but stops before any text or small symbols. On
        // screen the zoom limit is MaxZoom. When printing it is MaxZoom multiplied by the printer
        // Graphics' horizontal DPI.
        bool skipDetails = false;
        if (!isPrinting && GetZoomFaultTree() > MaxZoom)
        {
            skipDetails = true;
        }
        else if (isPrinting && GetZoomFaultTree() > MaxZoom * graphics.DpiX)
        {
            skipDetails = true;
        }
        // Font sizes are divided by the model's scale, so a scale of 2 halves every configured
        // point size. When printing they are then multiplied by ReportDatabaseBuilder.screenDpiX.
        float fontScale = 1 / (float)model.Scale;
        if (isPrinting)
        {
            fontScale *= ReportDatabaseBuilder.screenDpiX;
        }
        // Outline width comes from model.MinWidth. In print it is multiplied by
        // model.LastChildIndex, so a MinWidth of 1 and a LastChildIndex of 3 give a width of 3.
        int lineWidth = model.MinWidth;
        if (isPrinting)
        {
            lineWidth = model.LastChildIndex * lineWidth;
        }
        // Scratch array of screen points reused by every shape below. At most seven entries are
        // filled at once, by the Inhibit symbol, and each shape writes the entries it needs before
        // reading them.
        PointF2D[] corners = new PointF2D[10];
        System.Drawing.PointF[] points;
        // Selection and highlight count only on screen. A marked gate gets a red fill, a white
        // outline and white text, which override the colour rules below.
        bool isMarked = false;
        if (!isPrinting && (isSelected || isHighlighted))
        {
            isMarked = true;
        }
        System.Drawing.SolidBrush fillBrush;
        // Fill colour is chosen in this order: white for monochrome print; light grey for a gate
        // in the pending clipboard target; the gate's own ARGB in ParentIndex when it is not -1;
        // otherwise a per-logic ARGB integer read from a model property. The per-logic choice
        // tests gate.Logic, not the logicType parameter. Logic values not listed, such as Or, fall
        // through to model.ReferenceCount.
        if (!isMarked)
        {
            if (isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
            {
                fillBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            }
            else if (!isPrinting && StartupManager.hasPendingStartup && (int)gate.ItemKind != 0 && model == StartupManager.clipboard.GetFirstTarget())
            {
                fillBrush = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
            }
            else if (gate.ParentIndex != -1)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(gate.ParentIndex));
            }
            else if (gate.Logic == LogicGate.LogicType.And)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.ImportCountTotal));
            }
            else if (gate.Logic == LogicGate.LogicType.Not)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.ResourceCount));
            }
            else if (gate.Logic == LogicGate.LogicType.Xor)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.AssetCount));
            }
            else if (gate.Logic == LogicGate.LogicType.Inhibit)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.ModuleCount));
            }
            else if (gate.Logic == LogicGate.LogicType.Priority)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.ScriptCount));
            }
            else if (gate.Logic == LogicGate.LogicType.Null)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.TagCount));
            }
            else if (gate.Logic == LogicGate.LogicType.Transfer)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.PackageCount));
            }
            else if (gate.Logic == LogicGate.LogicType.Vote)
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.ExportCountTotal));
            }
            else
            {
                fillBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.ReferenceCount));
            }
        }
        else
        {
            fillBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
        }
        // Outline colour follows gate.State: black for Normal, red for Failed and Repaired, and
        // light green for Bypassed. These colours hold in monochrome print too. A marked gate, or
        // any other state, gets a white pen.
        System.Drawing.Pen outlinePen;
        if (isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams && gate.State == AnalysisState.EventState2.Normal)
        {
            outlinePen = CreatePen(System.Drawing.Color.Black, lineWidth);
        }
        else if (!isMarked && gate.State == AnalysisState.EventState2.Normal)
        {
            outlinePen = CreatePen(System.Drawing.Color.Black, lineWidth);
        }
        else if (!isMarked && gate.State == AnalysisState.EventState2.Failed)
        {
            outlinePen = CreatePen(System.Drawing.Color.Red, lineWidth);
        }
        else if (!isMarked && gate.State == AnalysisState.EventState2.Repaired)
        {
            outlinePen = CreatePen(System.Drawing.Color.Red, lineWidth);
        }
        else if (!isMarked && gate.State == AnalysisState.EventState2.Bypassed)
        {
            outlinePen = CreatePen(System.Drawing.Color.LightGreen, lineWidth);
        }
        else
        {
            outlinePen = CreatePen(System.Drawing.Color.White, lineWidth);
        }
        // This is the same clipboard test as the light grey fill. When it passes, the outline and
        // every shape later drawn with this pen become dashed.
        if (!isPrinting && StartupManager.hasPendingStartup && (int)gate.ItemKind != 0 && model == StartupManager.clipboard.GetFirstTarget())
        {
            outlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }
        System.Drawing.Pen boxPen = CreatePen(System.Drawing.Color.Blue, 1f);
        // This three-part test recurs below: model.DockLocked, a non-empty font family in
        // gate.TextFormat, and gate.Logic equal to the logicType being drawn. There it paints
        // filled backing boxes behind page numbers and the failure message.
        if (model.DockLocked && gate.TextFormat.FontFamily.Length > 0 && gate.Logic == logicType)
        {
            DrawNodeBox(offsetX, offsetY, graphics, gate.TextFormat, isMarked, position);
        }
        // World-unit frame: left and right lie GateWidth apart around position.X, top is
        // position.Y, and centerX lies midway. Every offset below is measured from these values.
        // For example, with GateWidth 100 and position.X 500, left is 450, right is 550 and
        // centerX is 500.
        double left = position.X - GateWidth * 0.5;
        double top = position.Y;
        double right = left + GateWidth;
        double centerX = (left + right) * 0.5;
        // The bounding box runs 15 units in from each side and from top+65 to top+130, covering
        // the symbol area. It appears on screen only, and model.MergeOnImport suppresses it.
        if (showBoundingBox && !model.MergeOnImport && !isPrinting)
        {
            corners[0] = WorldToScreen(left + 15.0, top + 65.0);
            corners[1] = WorldToScreen(right - 15.0, top + 130.0);
            graphics.DrawRectangle(boxPen, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        }
        // Body box: inset 3 units from each side and running from top to top+55. It is filled
        // before it is outlined, so the outline stays on top.
        corners[0] = WorldToScreen(left + 3.0, top);
        corners[1] = WorldToScreen(right - 3.0, top + 55.0);
        graphics.FillRectangle(fillBrush, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        graphics.DrawRectangle(outlinePen, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        // The stem runs from the body box's bottom at top+55 to top+60, where every symbol below
        // starts.
        corners[0] = WorldToScreen(centerX, top + 55.0);
        corners[1] = WorldToScreen(centerX, top + 60.0);
        graphics.DrawLine(outlinePen, corners[0].X, corners[0].Y, corners[1].X, corners[1].Y);
        bool hasTransferOut = false;
        // The transfer-out flag is cleared before drawing and set again once the mark is drawn or
        // skipped. It is kept on node when one is given, and on gate otherwise.
        if (node == null)
        {
            gate.IsFrozen = false;
        }
        else
        {
            node.IsActive = false;
        }
        // The transfer-out mark appears when requested, but a Transfer symbol suppresses it while
        // model.SkipOnImport is set. The five points form a stub from the stem to centerX+35 at
        // top+60. From there a triangle hangs with its base from centerX+25 to centerX+45 at
        // top+75, and the polygon closes back along the stub.
        if (showTransferOut && (!model.SkipOnImport || logicType != LogicGate.LogicType.Transfer))
        {
            corners[0] = WorldToScreen(centerX, top + 60.0);
            corners[1] = WorldToScreen(centerX + 35.0, top + 60.0);
            corners[2] = WorldToScreen(centerX + 25.0, top + 75.0);
            corners[3] = WorldToScreen(centerX + 45.0, top + 75.0);
            corners[4] = WorldToScreen(centerX + 35.0, top + 60.0);
            points = new System.Drawing.PointF[]
            {
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF)
            };
            points[0] = new System.Drawing.PointF(corners[0].X, corners[0].Y);
            points[1] = new System.Drawing.PointF(corners[1].X, corners[1].Y);
            points[2] = new System.Drawing.PointF(corners[2].X, corners[2].Y);
            points[3] = new System.Drawing.PointF(corners[3].X, corners[3].Y);
            points[4] = new System.Drawing.PointF(corners[4].X, corners[4].Y);
            graphics.FillPolygon(fillBrush, points);
            graphics.DrawPolygon(outlinePen, points);
            hasTransferOut = true;
            // With markDuplicate and model.DockCollapsed both set, a bar is drawn 2 units below
            // the triangle's base.
            if (markDuplicate && model.DockCollapsed)
            {
                corners[0] = WorldToScreen(centerX + 25.0, top + 77.0);
                corners[1] = WorldToScreen(centerX + 45.0, top + 77.0);
                graphics.DrawLine(outlinePen, corners[0].X, corners[0].Y, corners[1].X, corners[1].Y);
            }
        }
        if (node == null)
        {
            gate.IsFrozen = hasTransferOut;
        }
        else
        {
            node.IsActive = hasTransferOut;
        }
        // Transfer symbol: a short line from top+60 to top+70, then a triangle with its apex at
        // top+70 and its base from centerX-25 to centerX+25 at top+120. Under DockCollapsed,
        // markDuplicate adds a bar at top+125.
        if (logicType == LogicGate.LogicType.Transfer)
        {
            corners[0] = WorldToScreen(centerX, top + 60.0);
            corners[1] = WorldToScreen(centerX, top + 70.0);
            corners[2] = WorldToScreen(centerX - 25.0, top + 120.0);
            corners[3] = WorldToScreen(centerX + 25.0, top + 120.0);
            corners[4] = WorldToScreen(centerX, top + 70.0);
            points = new System.Drawing.PointF[]
            {
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF)
            };
            points[0] = new System.Drawing.PointF(corners[0].X, corners[0].Y);
            points[1] = new System.Drawing.PointF(corners[1].X, corners[1].Y);
            points[2] = new System.Drawing.PointF(corners[2].X, corners[2].Y);
            points[3] = new System.Drawing.PointF(corners[3].X, corners[3].Y);
            points[4] = new System.Drawing.PointF(corners[4].X, corners[4].Y);
            graphics.FillPolygon(fillBrush, points);
            graphics.DrawPolygon(outlinePen, points);
            if (markDuplicate && model.DockCollapsed)
            {
                corners[0] = WorldToScreen(centerX - 25.0, top + 125.0);
                corners[1] = WorldToScreen(centerX + 25.0, top + 125.0);
                graphics.DrawLine(outlinePen, corners[0].X, corners[0].Y, corners[1].X, corners[1].Y);
            }
        }
        // Xor paints a filled band from top+100 to top+120 and a line along its bottom edge. The
        // curve shared with Or and Vote is then painted over it.
        if (logicType == LogicGate.LogicType.Xor)
        {
            corners[0] = WorldToScreen(centerX - 25.0, top + 100.0);
            corners[1] = WorldToScreen(centerX + 25.0, top + 120.0);
            graphics.FillRectangle(fillBrush, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            graphics.DrawLine(outlinePen, corners[0].X, corners[1].Y, corners[1].X, corners[1].Y);
        }
        switch (logicType)
        {
        case LogicGate.LogicType.Or:
        case LogicGate.LogicType.Vote:
        case LogicGate.LogicType.Xor:
        {
            // The curved outline takes 27 table points from LargeCurvePoints, each an offset from
            // left and top, plus 26 mirrored points. Point j+27 reflects point 25-j across the
            // vertical line through points[0].X, using x' = 2*x0 - x. With x0 = 500, a table point
            // at 460 mirrors to 540. Table point 26 gets no mirror. The final point, 52, mirrors
            // point 0 onto itself.
            points = new System.Drawing.PointF[53];
            for (int i = 0; i < 27; i++)
            {
                PointF2D curvePoint = WorldToScreen(left + LargeCurvePoints[i].X, top + LargeCurvePoints[i].Y);
                points[i].X = curvePoint.X;
                points[i].Y = curvePoint.Y;
            }
            for (int j = 0; j < 26; j++)
            {
                points[j + 27].X = 2f * points[0].X - points[25 - j].X;
                points[j + 27].Y = points[25 - j].Y;
            }
            graphics.FillPolygon(fillBrush, points);
            graphics.DrawPolygon(outlinePen, points);
            break;
        }
        }
        if (logicType == LogicGate.LogicType.And || logicType == LogicGate.LogicType.Priority)
        {
            // And and Priority use 17 points from MediumCurvePoints and 17 mirrored ones, where
            // point l+17 reflects point 16-l across points[0].X. Unlike the larger curve, every
            // table point gets a mirror, including the last. So points 16 and 17 are reflections
            // of each other, and point 33 lands on points[0].X.
            points = new System.Drawing.PointF[34];
            for (int k = 0; k < 17; k++)
            {
                PointF2D curvePoint = WorldToScreen(left + MediumCurvePoints[k].X, top + MediumCurvePoints[k].Y);
                points[k].X = curvePoint.X;
                points[k].Y = curvePoint.Y;
            }
            for (int l = 0; l < 17; l++)
            {
                points[l + 17].X = 2f * points[0].X - points[16 - l].X;
                points[l + 17].Y = points[16 - l].Y;
            }
            graphics.FillPolygon(fillBrush, points);
            graphics.DrawPolygon(outlinePen, points);
        }
        // Priority adds a bar across the curve at top+115.
        if (logicType == LogicGate.LogicType.Priority)
        {
            corners[0] = WorldToScreen(centerX - 25.0, top + 115.0);
            corners[1] = WorldToScreen(centerX + 25.0, top + 115.0);
            graphics.DrawLine(outlinePen, corners[0].X, corners[0].Y, corners[1].X, corners[1].Y);
        }
        // Not visits the top-left, top-right, bottom-left and bottom-right corners of a 50 by 60
        // box in that order. The two diagonals therefore cross, and the polygon forms two
        // triangles meeting in the middle.
        if (logicType == LogicGate.LogicType.Not)
        {
            corners[0] = WorldToScreen(centerX - 25.0, top + 60.0);
            corners[1] = WorldToScreen(centerX + 25.0, top + 60.0);
            corners[2] = WorldToScreen(centerX - 25.0, top + 120.0);
            corners[3] = WorldToScreen(centerX + 25.0, top + 120.0);
            corners[4] = WorldToScreen(centerX - 25.0, top + 60.0);
            points = new System.Drawing.PointF[]
            {
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF)
            };
            points[0] = new System.Drawing.PointF(corners[0].X, corners[0].Y);
            points[1] = new System.Drawing.PointF(corners[1].X, corners[1].Y);
            points[2] = new System.Drawing.PointF(corners[2].X, corners[2].Y);
            points[3] = new System.Drawing.PointF(corners[3].X, corners[3].Y);
            points[4] = new System.Drawing.PointF(corners[4].X, corners[4].Y);
            graphics.FillPolygon(fillBrush, points);
            graphics.DrawPolygon(outlinePen, points);
        }
        // Null draws only a vertical line that continues the stem down to top+120.
        if (logicType == LogicGate.LogicType.Null)
        {
            corners[0] = WorldToScreen(centerX, top + 60.0);
            corners[1] = WorldToScreen(centerX, top + 120.0);
            graphics.DrawLine(outlinePen, corners[0].X, corners[0].Y, corners[1].X, corners[1].Y);
        }
        // Inhibit draws a hexagon with its top point at top+60 and its bottom point at top+120.
        // Its vertical sides stand at centerX-25 and centerX+25, from top+75 to top+105. The
        // seventh point repeats the first to close the outline.
        if (logicType == LogicGate.LogicType.Inhibit)
        {
            corners[0] = WorldToScreen(centerX, top + 60.0);
            corners[1] = WorldToScreen(centerX - 25.0, top + 75.0);
            corners[2] = WorldToScreen(centerX - 25.0, top + 105.0);
            corners[3] = WorldToScreen(centerX, top + 120.0);
            corners[4] = WorldToScreen(centerX + 25.0, top + 105.0);
            corners[5] = WorldToScreen(centerX + 25.0, top + 75.0);
            corners[6] = WorldToScreen(centerX, top + 60.0);
            points = new System.Drawing.PointF[]
            {
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF),
                default(System.Drawing.PointF)
            };
            points[0] = new System.Drawing.PointF(corners[0].X, corners[0].Y);
            points[1] = new System.Drawing.PointF(corners[1].X, corners[1].Y);
            points[2] = new System.Drawing.PointF(corners[2].X, corners[2].Y);
            points[3] = new System.Drawing.PointF(corners[3].X, corners[3].Y);
            points[4] = new System.Drawing.PointF(corners[4].X, corners[4].Y);
            points[5] = new System.Drawing.PointF(corners[5].X, corners[5].Y);
            points[6] = new System.Drawing.PointF(corners[6].X, corners[6].Y);
            graphics.FillPolygon(fillBrush, points);
            graphics.DrawPolygon(outlinePen, points);
        }
        // Everything after this point is text and small symbols. The transfer-out flag has already
        // been stored, so it stays correct even when details are skipped.
        if (skipDetails)
        {
            return;
        }

        // The note or hyperlink symbol is anchored at left+83, top+60, with a size of 16 world
        // units. It moves 14 units right when the transfer-out mark is drawn.
        corners[0] = WorldToScreen(left + 83.0, top + 60.0);
        float symbolSize = WorldLengthToScreen(16.0);
        if (hasTransferOut)
        {
            corners[0].X = corners[0].X + WorldLengthToScreen(14.0);
        }

        // In print, DashStyle Value1 requires diagramReportShowHyperlinkSymbols, and any other
        // DashStyle requires diagramReportShowNoteSymbols. On screen both tests pass. DashStyle
        // then decides which gate string must be non-empty. Value1 needs Caption and draws a
        // hyperlink symbol. Value2 to Value9 need ShortName, Location, Reference, Source, Unit,
        // Category, Code or Formula in turn, and draw a note symbol.
        if (!isPrinting || StartupSettings.Settings.diagramReportShowNoteSymbols || model.DashStyle == DiagramRenderer.DashStyle2.Value1)
        {
            if (!isPrinting || StartupSettings.Settings.diagramReportShowHyperlinkSymbols || model.DashStyle != DiagramRenderer.DashStyle2.Value1)
            {
                if (model.DashStyle == DiagramRenderer.DashStyle2.Value1 && gate.Caption.Length > 0)
                {
                    DrawHyperlink(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value2 && gate.ShortName.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value3 && gate.Location.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value4 && gate.Reference.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value5 && gate.Source.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value6 && gate.Unit.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value7 && gate.Category.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value8 && gate.Code.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
                else if (model.DashStyle == DiagramRenderer.DashStyle2.Value9 && gate.Formula.Length > 0)
                {
                    DrawNote(graphics, corners[0].X, corners[0].Y, symbolSize, isMarked);
                }
            }
        }

        // When BuildMeasureText returns a non-empty string, the name moves up and the measure text
        // takes a line below it. textY is the centre line of the name area. A shared gate widens
        // its text boxes by 30% of GateWidth on each side, so a width of 100 adds 30 units per
        // side.
        string measureText = BuildMeasureText(gateIndex);
        double textY = top + 90.0;
        double widen = 0.0;
        if (gate.IsShared)
        {
            widen = GateWidth * 0.3;
        }

        // With DockAutoHide set, a backing box is painted behind the text, 5 units in from each
        // side less widen. It runs from textY-10 to textY+10 for a name alone, and to textY+20
        // when measure text follows.
        if (model.DockAutoHide)
        {
            corners[0] = WorldToScreen(left + 5.0 - widen, textY - 10.0);
            if (measureText.Length == 0)
            {
                corners[1] = WorldToScreen(right - 5.0 + widen, textY + 10.0);
            }
            else
            {
                corners[1] = WorldToScreen(right - 5.0 + widen, textY + 20.0);
            }

            graphics.FillRectangle(fillBrush, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            graphics.DrawRectangle(outlinePen, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        }

        // When gate.Group is empty, the model's first font settings apply: FirstLabel as family,
        // FirstWeight as size, FirstMin as style, and FirstMax as colour. Otherwise the gate's own
        // Group, Width, Row and Column take those roles. The size is scaled by fontScale in both
        // cases.
        System.Drawing.Font nameFont;
        if (gate.Group.Length == 0)
        {
            nameFont = new System.Drawing.Font(model.FirstLabel, model.FirstWeight * fontScale, (System.Drawing.FontStyle)model.FirstMin);
        }
        else
        {
            nameFont = new System.Drawing.Font(gate.Group, gate.Width * fontScale, (System.Drawing.FontStyle)gate.Row);
        }

        int textColor;
        if (gate.Group.Length == 0)
        {
            textColor = model.FirstMax;
        }
        else
        {
            textColor = gate.Column;
        }

        // defaultFont always uses the model's first font settings and serves the page references
        // and the failure message. pageBrush is black in monochrome print, red when marked, and
        // model.FirstMax otherwise.
        System.Drawing.Font defaultFont = new System.Drawing.Font(model.FirstLabel, model.FirstWeight * fontScale, (System.Drawing.FontStyle)model.FirstMin);
        System.Drawing.SolidBrush pageBrush;
        if (isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
        {
            pageBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        }
        else if (!isMarked)
        {
            pageBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(model.FirstMax));
        }
        else
        {
            pageBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
        }

        // Text brush: black in monochrome print, white on a marked gate's red fill, and otherwise
        // the colour chosen above.
        System.Drawing.SolidBrush textBrush;
        if (isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
        {
            textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        }
        else if (!isMarked)
        {
            textBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(textColor));
        }
        else
        {
            textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        }

        // Name box, 7 units in from each side less widen: textY-10 to textY+10 for the name alone.
        // When measure text follows, the name takes textY-8 to textY+6 and the measure text takes
        // textY+6 to textY+18.5.
        if (measureText.Length == 0)
        {
            corners[0] = WorldToScreen(left + 7.0 - widen, textY - 10.0);
        }
        else
        {
            corners[0] = WorldToScreen(left + 7.0 - widen, textY - 8.0);
        }

        if (measureText.Length == 0)
        {
            corners[1] = WorldToScreen(right - 7.0 + widen, textY + 10.0);
        }
        else
        {
            corners[1] = WorldToScreen(right - 7.0 + widen, textY + 6.0);
        }

        System.Drawing.RectangleF rectangleF = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        System.Drawing.SizeF sizeF = new System.Drawing.SizeF(corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        // Text is centred on both axes, with no wrapping or trimming. FitFontToSize fits the font
        // to the box size for gate.Name. That fitted font is reused below for the Vote count, the
        // logic symbols and the gate label.
        System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
        stringFormat.Alignment = System.Drawing.StringAlignment.Center;
        stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
        stringFormat.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
        stringFormat.Trimming = System.Drawing.StringTrimming.None;
        System.Drawing.Font fittedNameFont = TextFitter.FitFontToSize(graphics, nameFont, sizeF, stringFormat, gate.Name, 1f);
        graphics.DrawString(gate.Name, fittedNameFont, textBrush, rectangleF, stringFormat);
        if (measureText.Length > 0)
        {
            corners[0] = WorldToScreen(left + 7.0 - widen, textY + 6.0);
            corners[1] = WorldToScreen(right - 7.0 + widen, textY + 18.5);
            rectangleF = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            sizeF = new System.Drawing.SizeF(corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            // The measure text is fitted from the unfitted nameFont into its own box, so its size
            // can differ from the name's.
            System.Drawing.Font fittedMeasureFont = TextFitter.FitFontToSize(graphics, nameFont, sizeF, stringFormat, measureText, 1f);
            graphics.DrawString(measureText, fittedMeasureFont, textBrush, rectangleF, stringFormat);
        }

        // Page references are drawn only in print, when AutoFit is off and
        // diagramReportShowPageNumbers is set. A non-root gate shows a single "Page n" under its
        // symbol if it is IsActive, or if it has a Limit other than -1 while
        // diagramReportNoFTRepeat is set. Failing that, a gate with a transfer-out mark lists its
        // linked pages beside the mark.
        if (isPrinting && !AutoFit && StartupSettings.Settings.diagramReportShowPageNumbers)
        {
            string pageText = "";
            System.Drawing.StringFormat pageFormat = new System.Drawing.StringFormat();
            pageFormat.Alignment = System.Drawing.StringAlignment.Center;
            pageFormat.LineAlignment = System.Drawing.StringAlignment.Near;
            pageFormat.Trimming = System.Drawing.StringTrimming.None;
            if (model.RootGateIndex != gateIndex && (gate.IsActive || (StartupSettings.Settings.diagramReportNoFTRepeat && gate.Limit != -1)))
            {
                int pageNumber;
                // The page number is Rank when IsActive is set, otherwise Limit, plus
                // diagramReportStartPage. Rank 4 with start page 1 gives "Page 5". A result of
                // zero or below prints nothing.
                if (gate.IsActive)
                {
                    int pageIndex = gate.Rank;
                    pageNumber = pageIndex + StartupSettings.Settings.diagramReportStartPage;
                }
                else
                {
                    int pageIndex = gate.Limit;
                    pageNumber = pageIndex + StartupSettings.Settings.diagramReportStartPage;
                }

                if (pageNumber > 0)
                {
                    pageText = Translator.Translate("Page") + " " + pageNumber.ToString();
                    // The text sits in a 50 by 20 box starting at centerX-25, top+125, under the
                    // symbol. The font is fitted using stringFormat but drawn with pageFormat,
                    // which aligns to the top. AddPageLinkComment receives the number, text, font,
                    // box and format.
                    corners[0] = WorldToScreen(centerX - 25.0, top + 125.0);
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, WorldLengthToScreen(50.0), WorldLengthToScreen(20.0));
                    System.Drawing.SizeF size = new System.Drawing.SizeF(WorldLengthToScreen(50.0), WorldLengthToScreen(20.0));
                    System.Drawing.Font pageFont = TextFitter.FitFontToSize(graphics, defaultFont, size, stringFormat, pageText, 1f);
                    if (model.DockLocked && gate.TextFormat.FontFamily.Length > 0 && gate.Logic == logicType)
                    {
                        System.Drawing.SizeF textSize = graphics.MeasureString(pageText, pageFont, (int)size.Width, pageFormat);
                        graphics.FillRectangle(fillBrush, corners[0].X, corners[0].Y, textSize.Width, textSize.Height);
                        graphics.DrawRectangle(outlinePen, corners[0].X, corners[0].Y, textSize.Width, textSize.Height);
                    }

                    graphics.DrawString(pageText, pageFont, pageBrush, rect, pageFormat);
                    AddPageLinkComment(graphics, pageNumber, pageText, pageFont, rect.X, rect.Y, rect.Width, rect.Height, pageFormat);
                }
            }
            else if (hasTransferOut)
            {
                // Builds a comma list from gate.Links, skipping any link equal to the page
                // currently being produced. The cut-off tests the link's index, not the number of
                // entries written. So at most links 0 to 9 are listed, and ",..." is added on
                // reaching a later link that is not the current page. For example, links 3, 5 and
                // 7 on current page 5 with start page 1 give "4,8".
                for (int m = 0; m < gate.Links.Count; m++)
                {
                    if (ReportDatabaseBuilder.GetCurrentPage() != (int)gate.Links[m])
                    {
                        if (m >= 10)
                        {
                            pageText += ",...";
                            break;
                        }

                        if (pageText.Length > 0)
                        {
                            pageText += ",";
                        }

                        int pageIndex = (int)gate.Links[m];
                        pageText += (pageIndex + StartupSettings.Settings.diagramReportStartPage).ToString();
                    }
                }

                // The list is left-aligned in a 100 by 20 box starting at centerX+47, top+60, just
                // right of the triangle's right corner at centerX+45. AddPageLinksForText receives
                // the same text, font, box and format.
                pageFormat.Alignment = System.Drawing.StringAlignment.Near;
                corners[0] = WorldToScreen(centerX + 47.0, top + 60.0);
                System.Drawing.RectangleF linkRect = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, WorldLengthToScreen(100.0), WorldLengthToScreen(20.0));
                System.Drawing.SizeF linkSize = new System.Drawing.SizeF(WorldLengthToScreen(100.0), WorldLengthToScreen(20.0));
                System.Drawing.Font linkFont = TextFitter.FitFontToSize(graphics, defaultFont, linkSize, stringFormat, pageText, 1f);
                if (model.DockLocked && gate.TextFormat.FontFamily.Length > 0 && gate.Logic == logicType)
                {
                    System.Drawing.SizeF textSize = graphics.MeasureString(pageText, linkFont, (int)linkSize.Width, pageFormat);
                    graphics.FillRectangle(fillBrush, corners[0].X, corners[0].Y, textSize.Width, textSize.Height);
                    graphics.DrawRectangle(outlinePen, corners[0].X, corners[0].Y, textSize.Width, textSize.Height);
                }

                graphics.DrawString(pageText, linkFont, pageBrush, linkRect, pageFormat);
                AddPageLinksForText(graphics, pageText, linkFont, linkRect.X, linkRect.Y, linkRect.Width, linkRect.Height, pageFormat, 0);
            }
        }

        // A second text line sits at top+72, inside the symbol area. Without AllowTabs, only Vote
        // shows its InputCount there. With AllowTabs, a symbol is shown instead: ">=" plus
        // InputCount for Vote, ">=1" for Or, "=1" for Xor, and "&" for And, Priority and Inhibit.
        // Not, Null and Transfer get no text. widen applies only in the AllowTabs case.
        textY = top + 72.0;
        if (logicType == LogicGate.LogicType.Vote && !model.AllowTabs)
        {
            corners[0] = WorldToScreen(left + 5.0, textY - 10.0);
            corners[1] = WorldToScreen(right - 5.0, textY + 10.0);
            rectangleF = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            sizeF = new System.Drawing.SizeF(corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            graphics.DrawString(gate.InputCount.ToString(), fittedNameFont, textBrush, rectangleF, stringFormat);
        }
        else if (model.AllowTabs)
        {
            corners[0] = WorldToScreen(left + 5.0 - widen, textY - 10.0);
            corners[1] = WorldToScreen(right - 5.0 + widen, textY + 10.0);
            rectangleF = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            sizeF = new System.Drawing.SizeF(corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            if (logicType == LogicGate.LogicType.Vote)
            {
                graphics.DrawString(">=" + gate.InputCount.ToString(), fittedNameFont, textBrush, rectangleF, stringFormat);
            }
            else if (logicType == LogicGate.LogicType.Or)
            {
                graphics.DrawString(">=1", fittedNameFont, textBrush, rectangleF, stringFormat);
            }
            else if (logicType == LogicGate.LogicType.Xor)
            {
                graphics.DrawString("=1", fittedNameFont, textBrush, rectangleF, stringFormat);
            }
            else if (logicType == LogicGate.LogicType.And || logicType == LogicGate.LogicType.Priority || logicType == LogicGate.LogicType.Inhibit)
            {
                graphics.DrawString("&", fittedNameFont, textBrush, rectangleF, stringFormat);
            }
        }

        // The label box grows 5 units per extra character from 14 units for one. A two-character
        // label gives 19, so the box spans left+3 to left+19 and top+58 to top+70, just below the
        // body box on the left. Its text starts one unit further in, at left+4.
        string gateLabel = BuildGateLabel(gateIndex);
        if (gateLabel.Length > 0)
        {
            double labelWidth = 14.0 + (gateLabel.Length - 1) * 5.0;
            corners[0] = WorldToScreen(left + 3.0, top + 58.0);
            corners[1] = WorldToScreen(left + labelWidth, top + 70.0);
            graphics.FillRectangle(fillBrush, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            graphics.DrawRectangle(outlinePen, corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            corners[0] = WorldToScreen(left + 4.0, top + 58.0);
            rectangleF = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
            graphics.DrawString(gateLabel, fittedNameFont, textBrush, rectangleF, stringFormat);
        }

        // The description uses the model's second font settings: SecondLabel, SecondWeight,
        // SecondMin and SecondMax. When gate.Remark is non-empty, the gate's Remark, Scale, X and
        // Y take those roles instead. The brush follows the same rules as the name text.
        System.Drawing.Font descriptionFont;
        if (gate.Remark.Length == 0)
        {
            descriptionFont = new System.Drawing.Font(model.SecondLabel, model.SecondWeight * fontScale, (System.Drawing.FontStyle)model.SecondMin);
        }
        else
        {
            descriptionFont = new System.Drawing.Font(gate.Remark, gate.Scale * fontScale, (System.Drawing.FontStyle)gate.X);
        }

        if (gate.Remark.Length == 0)
        {
            textColor = model.SecondMax;
        }
        else
        {
            textColor = gate.Y;
        }

        if (isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
        {
            textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        }
        else if (!isMarked)
        {
            textBrush = new System.Drawing.SolidBrush(ValueConverter.ColorFromArgb(textColor));
        }
        else
        {
            textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        }

        // The description fills the body box less a small margin: left+4 to right-4 and top+2 to
        // top+53. It is top-aligned, and left-aligned under model.SearchHighlight but centred
        // otherwise.
        corners[0] = WorldToScreen(left + 4.0, top + 2.0);
        corners[1] = WorldToScreen(right - 4.0, top + 53.0);
        rectangleF = new System.Drawing.RectangleF(corners[0].X, corners[0].Y, corners[1].X - corners[0].X, corners[1].Y - corners[0].Y);
        stringFormat = new System.Drawing.StringFormat();
        if (model.SearchHighlight)
        {
            stringFormat.Alignment = System.Drawing.StringAlignment.Near;
        }
        else
        {
            stringFormat.Alignment = System.Drawing.StringAlignment.Center;
        }

        stringFormat.LineAlignment = System.Drawing.StringAlignment.Near;
        stringFormat.Trimming = System.Drawing.StringTrimming.None;
        // The description is skipped when model.SearchIncremental is set or IsZoomBelowThreshold
        // returns true for its font size. Otherwise FitFontToRectangle chooses the font and
        // DrawFittedText draws the text.
        if (!model.SearchIncremental && !IsZoomBelowThreshold(model, descriptionFont.Size))
        {
            System.Drawing.Font fittedDescriptionFont = TextFitter.FitFontToRectangle(graphics, descriptionFont, rectangleF, stringFormat, gate.Description, 1f);
            TextFitter.DrawFittedText(graphics, gate.Description, fittedDescriptionFont, textBrush, rectangleF, stringFormat);
        }

        // For a Failed gate, the message comes from AnalysisState.LastMessage, not from the gate.
        // It is drawn in red, top- and left-aligned, starting 102 units right of left, with its
        // font fitted from defaultFont.
        if (gate.State == AnalysisState.EventState2.Failed && AnalysisState.LastMessage.Length > 0)
        {
            PointF2D messageTopLeft = WorldToScreen(left + 102.0, top + 2.0);
            // The bottom-right corner lies 200 and 60 world units from the top-left corner.
            PointF2D messageBottomRight = WorldToScreen(left + 102.0 + 200.0, top + 2.0 + 60.0);
            rectangleF = new System.Drawing.RectangleF(messageTopLeft.X, messageTopLeft.Y, messageBottomRight.X - messageTopLeft.X, messageBottomRight.Y - messageTopLeft.Y);
            sizeF = new System.Drawing.SizeF(messageBottomRight.X - messageTopLeft.X, messageBottomRight.Y - messageTopLeft.Y);
            stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = System.Drawing.StringAlignment.Near;
            stringFormat.LineAlignment = System.Drawing.StringAlignment.Near;
            stringFormat.Trimming = System.Drawing.StringTrimming.None;
            System.Drawing.Font messageFont = TextFitter.FitFontToSize(graphics, defaultFont, sizeF, stringFormat, AnalysisState.LastMessage, 1f);
            System.Drawing.SolidBrush messageBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            // Under the shared three-part test, a white box sized by MeasureString to the message
            // is painted first and outlined with the gate's pen.
            if (model.DockLocked && gate.TextFormat.FontFamily.Length > 0 && gate.Logic == logicType)
            {
                System.Drawing.SizeF messageSize = graphics.MeasureString(AnalysisState.LastMessage, messageFont, (int)sizeF.Width, stringFormat);
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                graphics.FillRectangle(brush, messageTopLeft.X, messageTopLeft.Y, messageSize.Width, messageSize.Height);
                graphics.DrawRectangle(outlinePen, messageTopLeft.X, messageTopLeft.Y, messageSize.Width, messageSize.Height);
            }
            graphics.DrawString(AnalysisState.LastMessage, messageFont, messageBrush, rectangleF, stringFormat);
        }
    }
}
