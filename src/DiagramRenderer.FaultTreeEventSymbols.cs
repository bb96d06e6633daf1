/*
 * Draws fault-tree diagram elements onto a GDI+ Graphics surface: the pop-up note beside a gate or
 * primary event, the full primary-event symbol with its box, shape, markers and text, the
 * connector lines from a gate to its inputs, and the background grid. Each method reads the
 * current project from StartupManager.GetCurrentProject and converts world coordinates through
 * WorldToScreen, so the view transform must be set before any call. The shared isPrinting flag
 * switches every method between screen and print styling. The shared dragStartHit decides which
 * single object shows a pop-up note.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Drawing.Printing;

internal partial class DiagramRenderer
{
    /// <summary>
    /// Shows the note text of one gate only when dragStartHit points at this gate's index and row;
    /// for any other gate the method draws nothing.
    /// </summary>
    public static void DrawGateLabel(Graphics graphics, LogicGate gate, int index, int row, Point2D position, bool isSelected, float width, float height, GateNode node)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        double left = position.X - GateWidth * 0.5;
        double top = position.Y;
        if (dragStartHit.Kind == FaultTreeModel.ObjectType.GATE && dragStartHit.Index == index && dragStartHit.Row == row)
        {
            // Stays empty when DisplayedNoteField matches none of the nine values, and an empty
            // text means no note is drawn.
            string text = "";
            if (model.DisplayedNoteField == DashStyle2.Value1)
            {
                text = gate.Caption;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value2)
            {
                text = gate.ShortName;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value3)
            {
                text = gate.Location;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value4)
            {
                text = gate.Reference;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value5)
            {
                text = gate.Source;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value6)
            {
                text = gate.Unit;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value7)
            {
                text = gate.Category;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value8)
            {
                text = gate.Code;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value9)
            {
                text = gate.Formula;
            }
            // Anchors the note 102 world units right of the gate's left edge and 60 below its top,
            // which is beside the top of the symbol area.
            PointF2D notePosition = WorldToScreen(left + 102d, top + 60d);
            bool shifted = gate.IsFrozen;
            // A non-null node's IsActive replaces the gate's own IsFrozen flag; either one set
            // moves the note 14 units further right, to left + 116.
            if (node != null)
            {
                shifted = node.IsActive;
            }
            if (shifted)
            {
                notePosition = WorldToScreen(left + 116d, top + 60d);
            }
            // Value1 marks the text as a hyperlink, which DrawPopUpNote receives as its last
            // argument.
            bool isHyperlink = false;
            if (model.DisplayedNoteField == DashStyle2.Value1)
            {
                isHyperlink = true;
            }
            // A hyperlink appears only when the hit landed on column 2; other note fields appear
            // whatever column was hit.
            if (!isHyperlink || (isHyperlink && dragStartHit.Column == 2))
            {
                if (text.Length > 0)
                {
                    DrawPopUpNote(width, height, graphics, text, notePosition.X, notePosition.Y, isHyperlink);
                }
            }
        }
    }
    /// <summary>
    /// Draws one primary event in a fixed order: fill and outline styles, the description box, the
    /// shape chosen by eventType, then, unless zoomed too far out, the markers, name, code letter,
    /// description and label. Shapes are painted in order, so later parts cover earlier ones.
    /// </summary>
    public static void DrawEventSymbol(Graphics graphics, EventData eventData, int eventIndex, EventData.EventType eventType, Point2D position, bool isSelected, bool isHighlighted, float width, float height)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        // Returns before any brushes or fonts are built when the event's region lies off the
        // visible area.
        if (IsRegionOffscreen(model, FaultTreeModel.ObjectType.PRIMARYEVENT, position, GateWidth, GateHeight, width, height))
        {
            return;
        }
        // Font sizes are divided by the model scale so they are later fitted against screen-sized
        // rectangles; when printing the factor is also multiplied by
        // ReportDatabaseBuilder.screenDpiX.
        float fontScale = 1f / ((float) model.Scale);
        if (isPrinting)
        {
            fontScale *= ReportDatabaseBuilder.screenDpiX;
        }
        bool skipDetails = false;
        // The first branch holds only on screen with zoom above MaxZoom. When printing, the limit
        // is MaxZoom multiplied by the printer's DpiX. With skipDetails set, only the box and
        // shape are drawn.
        if (!(isPrinting || !(GetZoomFaultTree() > MaxZoom)))
        {
            skipDetails = true;
        }
        else if ((isPrinting && (GetZoomFaultTree() > (MaxZoom * graphics.DpiX))))
        {
            skipDetails = true;
        }
        // When printing, the width is multiplied by model.LastChildIndex.
        int lineWidth = model.MinWidth;
        if (isPrinting)
        {
            lineWidth = model.LastChildIndex * lineWidth;
        }
        PointF2D[] points = new PointF2D[10];
        PointF[] polygon;
        SolidBrush fillBrush;
        Pen outlinePen;
        bool highlighted = false;
        // Selection and highlight colours apply only on screen; a printed diagram never uses the
        // red highlight fill.
        if (!isPrinting)
        {
            if ((isSelected || isHighlighted))
            {
                highlighted = true;
            }
        }
        // The first matching branch picks the fill. Monochrome printing gives white; a cut item of
        // the clipboard's first target, on screen while a startup is pending, gives light gray; an
        // ExternalId other than -1 gives that colour; then the state and event-kind colours stored
        // on the model; otherwise KeywordCount.
        if (!highlighted)
        {
            if ((isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams))
            {
                fillBrush = new SolidBrush(Color.White);
            }
            else if ((!isPrinting && StartupManager.hasPendingStartup && (eventData.CutState != ClipboardState.None) && (model == StartupManager.clipboard.GetFirstTarget())))
            {
                fillBrush = new SolidBrush(Color.LightGray);
            }
            else if ((eventData.ExternalId != -1))
            {
                fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(eventData.ExternalId));
            }
            else if ((eventData.State == AnalysisState.EventState.Parallel))
            {
                fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.NodeCount));
            }
            else if ((eventData.State == AnalysisState.EventState.Standby))
            {
                fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.ChildCount2));
            }
            else if ((eventData.EventKind == EventData.EventType.Conditional))
            {
                fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.NoteCount));
            }
            else if ((eventData.EventKind == EventData.EventType.Dormant))
            {
                fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.DepthLimit));
            }
            else if ((eventData.EventKind == EventData.EventType.Undeveloped))
            {
                fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.AliasCount));
            }
            else
            {
                fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.KeywordCount));
            }
        }
        else
        {
            fillBrush = new SolidBrush(Color.Red);
        }
        // The outline colour follows SecondaryState: black for Normal, red for Error, light green
        // for Success. A highlighted symbol, and any other state, gets white.
        if ((isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams && (eventData.SecondaryState == AnalysisState.EventState2.Normal)))
        {
            outlinePen = CreatePen(Color.Black, lineWidth);
        }
        else if ((!highlighted && (eventData.SecondaryState == AnalysisState.EventState2.Normal)))
        {
            outlinePen = CreatePen(Color.Black, lineWidth);
        }
        else if ((!highlighted && (eventData.SecondaryState == AnalysisState.EventState2.Error)))
        {
            outlinePen = CreatePen(Color.Red, lineWidth);
        }
        else if ((!highlighted && (eventData.SecondaryState == AnalysisState.EventState2.Success)))
        {
            outlinePen = CreatePen(Color.LightGreen, lineWidth);
        }
        else
        {
            outlinePen = CreatePen(Color.White, lineWidth);
        }
        // Uses the same clipboard test as the light-gray fill, so a cut event also gets a dashed
        // outline.
        if ((!isPrinting && StartupManager.hasPendingStartup && (eventData.CutState != ClipboardState.None) && (model == StartupManager.clipboard.GetFirstTarget())))
        {
            outlinePen.DashStyle = DashStyle.Dash;
        }
        // left and right sit half a GateWidth either side of position.X, so centerX equals
        // position.X; the symbol spans from top to top + GateHeight.
        double left = position.X - (GateWidth * 0.5);
        double top = position.Y;
        double right = left + GateWidth;
        double bottom = top + GateHeight;
        double centerX = (left + right) * 0.5;
        // The description box runs from top to top + 55, inset 3 units on each side; a 5-unit stem
        // then joins it to the shape, which starts at top + 60.
        points[0] = WorldToScreen(left + 3d, top);
        points[1] = WorldToScreen(right - 3d, top + 55d);
        graphics.FillRectangle(fillBrush, points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
        graphics.DrawRectangle(outlinePen, points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
        points[0] = WorldToScreen(centerX, top + 55d);
        points[1] = WorldToScreen(centerX, top + 60d);
        graphics.DrawLine(outlinePen, points[0].X, points[0].Y, points[1].X, points[1].Y);
        // Basic events get a 60 by 60 circle centred on position.X between top + 60 and top + 120.
        if ((eventType == EventData.EventType.Basic))
        {
            points[0] = WorldToScreen((position.X - 30d), (position.Y + 60d));
            points[1] = WorldToScreen((position.X + 30d), (position.Y + 120d));
            // On screen the ellipse grows by one pixel in width and height; printing uses the
            // exact size.
            float ellipsePad = 0f;
            if (!isPrinting)
            {
                ellipsePad = 1f;
            }
            graphics.FillEllipse(fillBrush, points[0].X, points[0].Y, (((points[1].X - points[0].X) + ellipsePad)), (((points[1].Y - points[0].Y) + ellipsePad)));
            graphics.DrawEllipse(outlinePen, points[0].X, points[0].Y, (((points[1].X - points[0].X) + ellipsePad)), (((points[1].Y - points[0].Y) + ellipsePad)));
        }
        // House events are a pentagon 60 units wide: apex at top + 60, shoulders at top + 80, base
        // at top + 120. The sixth point repeats the apex so the outline closes.
        if ((eventType == EventData.EventType.House))
        {
            points[0] = WorldToScreen(centerX, top + 60d);
            points[1] = WorldToScreen(centerX - 30d, top + 80d);
            points[2] = WorldToScreen(centerX - 30d, top + 120d);
            points[3] = WorldToScreen(centerX + 30d, top + 120d);
            points[4] = WorldToScreen(centerX + 30d, top + 80d);
            points[5] = WorldToScreen(centerX, top + 60d);
            polygon = new PointF[6];
            polygon[0] = new PointF(points[0].X, points[0].Y);
            polygon[1] = new PointF(points[1].X, points[1].Y);
            polygon[2] = new PointF(points[2].X, points[2].Y);
            polygon[3] = new PointF(points[3].X, points[3].Y);
            polygon[4] = new PointF(points[4].X, points[4].Y);
            polygon[5] = new PointF(points[5].X, points[5].Y);
            graphics.FillPolygon(fillBrush, polygon);
            graphics.DrawPolygon(outlinePen, polygon);
        }
        // Undeveloped and Dormant events share a diamond 90 units wide and 60 tall, centred at top
        // + 90.
        if (((eventType == EventData.EventType.Undeveloped) || (eventType == EventData.EventType.Dormant)))
        {
            points[0] = WorldToScreen(centerX, top + 60d);
            points[1] = WorldToScreen(centerX - 45d, top + 90d);
            points[2] = WorldToScreen(centerX, top + 120d);
            points[3] = WorldToScreen(centerX + 45d, top + 90d);
            points[4] = WorldToScreen(centerX, top + 60d);
            polygon = new PointF[5];
            polygon[0] = new PointF(points[0].X, points[0].Y);
            polygon[1] = new PointF(points[1].X, points[1].Y);
            polygon[2] = new PointF(points[2].X, points[2].Y);
            polygon[3] = new PointF(points[3].X, points[3].Y);
            polygon[4] = new PointF(points[4].X, points[4].Y);
            graphics.FillPolygon(fillBrush, polygon);
            graphics.DrawPolygon(outlinePen, polygon);
            // Dormant adds an inner diamond, inset 6 units vertically and 9 horizontally. It
            // reuses the five-point polygon array, overwriting its points, and is only outlined.
            if ((eventType == EventData.EventType.Dormant))
            {
                points[0] = WorldToScreen(centerX, top + 66d);
                points[1] = WorldToScreen(centerX - 36d, top + 90d);
                points[2] = WorldToScreen(centerX, top + 114d);
                points[3] = WorldToScreen(centerX + 36d, top + 90d);
                points[4] = WorldToScreen(centerX, top + 66d);
                for (int i = 0; (i <= 4); i++)
                {
                    polygon[i].X = points[i].X;
                    polygon[i].Y = points[i].Y;
                }
                graphics.DrawPolygon(outlinePen, polygon);
            }
        }
        // Conditional events get a 10-unit stem and an 89-point closed curve built from the 22
        // points of MiniCurvePoints by mirroring.
        if ((eventType == EventData.EventType.Conditional))
        {
            points[0] = WorldToScreen(centerX, top + 60d);
            points[1] = WorldToScreen(centerX, top + 70d);
            graphics.DrawLine(outlinePen, points[0].X, points[0].Y, points[1].X, points[1].Y);
            polygon = new PointF[89];
            // Points 0 to 21 are one quarter of the outline, taken from MiniCurvePoints relative
            // to the top-left corner of the symbol.
            for (int i = 0; (i <= 21); i++)
            {
                PointF2D curvePoint = WorldToScreen(left + MiniCurvePoints[i].X, top + MiniCurvePoints[i].Y);
                polygon[i].X = curvePoint.X;
                polygon[i].Y = curvePoint.Y;
            }
            // Points 22 to 43 reflect the quarter across the screen row of top + 95, using y' = 2c
            // - y: a point 25 pixels above the row lands 25 below. Reading the source in reverse
            // order keeps the outline continuous.
            points[0] = WorldToScreen(centerX, top + 95d);
            for (int i = 0; (i <= 21); i++)
            {
                polygon[i + 22].X = polygon[21 - i].X;
                polygon[i + 22].Y = (2f * points[0].Y) - polygon[21 - i].Y;
            }
            // Points 44 to 87 reflect the 44-point half across the centre column, again in reverse
            // order. Point 88 copies point 0 so the outline closes.
            for (int i = 0; (i <= 43); i++)
            {
                polygon[i + 44].X = (2f * points[0].X) - polygon[43 - i].X;
                polygon[i + 44].Y = polygon[43 - i].Y;
            }
            polygon[88].X = polygon[0].X;
            polygon[88].Y = polygon[0].Y;
            graphics.FillPolygon(fillBrush, polygon);
            graphics.DrawPolygon(outlinePen, polygon);
        }
        // At the zoom level tested above, the method stops here with only the box, stem and shape
        // drawn.
        if (skipDetails)
        {
            return;
        }
        // The first marker slot sits at left + 83, top + 60, and each marker is 16 world units in
        // screen size.
        points[0] = WorldToScreen(left + 83d, top + 60d);
        float symbolSize = WorldLengthToScreen(16d);
        bool symbolDrawn = true;
        // When printing, the settings can suppress note markers (fields other than Value1) or
        // hyperlink markers (Value1). In those cases no marker is drawn and symbolDrawn stays
        // true.
        if (!(isPrinting && !StartupSettings.Settings.diagramReportShowNoteSymbols && (model.DisplayedNoteField != DashStyle2.Value1)))
        {
            if (!(isPrinting && !StartupSettings.Settings.diagramReportShowHyperlinkSymbols && (model.DisplayedNoteField == DashStyle2.Value1)))
            {
                // Value1 with a non-empty Code draws a hyperlink marker. The other eight values
                // draw a note marker when their field is non-empty. The field order matches the
                // one DrawPrimaryEventLabel uses for the note text.
                if (((model.DisplayedNoteField == DashStyle2.Value1) && (eventData.Code.Length > 0)))
                {
                    DrawHyperlink(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value2) && (eventData.Source.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value3) && (eventData.Tag.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value4) && (eventData.Comment.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value5) && (eventData.Unit.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value6) && (eventData.Group.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value7) && (eventData.Owner.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value8) && (eventData.Reference.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else if (((model.DisplayedNoteField == DashStyle2.Value9) && (eventData.Label.Length > 0)))
                {
                    DrawNote(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
                }
                else
                {
                    // symbolDrawn becomes false only when the selected field is empty or
                    // DisplayedNoteField matches none of the nine values.
                    symbolDrawn = false;
                }
            }
        }
        // The DrawCcfSymbol marker appears when DockMovable is set and Position is not -1. It
        // moves to the second slot at left + 99 when the first slot may be taken.
        if ((model.DockMovable && (eventData.Position != -1)))
        {
            if (symbolDrawn)
            {
                points[0] = WorldToScreen(left + 99d, top + 60d);
            }
            DrawCcfSymbol(graphics, points[0].X, points[0].Y, symbolSize, highlighted);
        }
        // Events linked to a failure model through ParentIndex get a small marker when that model
        // is Sequential: a line leading left from the stem top, ending in a shape.
        if ((eventData.LinkMode == AnalysisState.LinkKind.FailureModel) && (eventData.ParentIndex != -1))
        {
            RuleGroup ruleGroup = model.GetFailureModel(eventData.ParentIndex);
            if ((ruleGroup.Settings.Kind == ReliabilityModel.ModelType.Sequential))
            {
                points[0] = WorldToScreen(centerX, top + 60d);
                // A SequenceEnd of 1 draws a diamond 10 wide and 8 tall centred 25 units left of
                // centre. Any other value draws an 8 by 5 rectangle between 22 and 30 units left.
                // The fifth point closes each shape.
                if ((ruleGroup.Settings.SequenceEnd == 1))
                {
                    points[1] = WorldToScreen(centerX - 25d, top + 60d);
                    points[2] = WorldToScreen(centerX - 30d, top + 64d);
                    points[3] = WorldToScreen(centerX - 25d, top + 68d);
                    points[4] = WorldToScreen(centerX - 20d, top + 64d);
                    points[5] = WorldToScreen(centerX - 25d, top + 60d);
                }
                else
                {
                    points[1] = WorldToScreen(centerX - 30d, top + 60d);
                    points[2] = WorldToScreen(centerX - 30d, top + 65d);
                    points[3] = WorldToScreen(centerX - 22d, top + 65d);
                    points[4] = WorldToScreen(centerX - 22d, top + 60d);
                    points[5] = WorldToScreen(centerX - 30d, top + 60d);
                }
                graphics.DrawLine(outlinePen, points[0].X, points[0].Y, points[1].X, points[1].Y);
                polygon = new PointF[5];
                polygon[0] = new PointF(points[1].X, points[1].Y);
                polygon[1] = new PointF(points[2].X, points[2].Y);
                polygon[2] = new PointF(points[3].X, points[3].Y);
                polygon[3] = new PointF(points[4].X, points[4].Y);
                polygon[4] = new PointF(points[5].X, points[5].Y);
                graphics.FillPolygon(fillBrush, polygon);
                graphics.DrawPolygon(outlinePen, polygon);
            }
        }
        // The name is centred on the shape's middle row at top + 90 in a band 20 units tall; a
        // locked event widens the band by 30% of GateWidth on each side.
        double labelY = top + 90d;
        double widen = 0d;
        if (eventData.IsLocked)
        {
            widen = GateWidth * 0.3;
        }
        // DockAutoHide paints a filled, outlined box behind the name, 2 units wider on each side
        // than the text rectangle.
        if (model.DockAutoHide)
        {
            points[0] = WorldToScreen((left + 5d) - widen, labelY - 10d);
            points[1] = WorldToScreen((right - 5d) + widen, labelY + 10d);
            graphics.FillRectangle(fillBrush, points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
            graphics.DrawRectangle(outlinePen, points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
        }
        points[0] = WorldToScreen((left + 7d) - widen, labelY - 10d);
        points[1] = WorldToScreen((right - 7d) + widen, labelY + 10d);
        Font nameFont;
        // A non-empty Notes value makes the event use its own font name, size (Probability), style
        // (LowerBound) and colour (UpperBound). Otherwise the model's first font settings apply.
        if ((eventData.Notes.Length == 0))
        {
            nameFont = new Font(model.FirstLabel, (model.FirstWeight * fontScale), ((FontStyle) model.FirstMin));
        }
        else
        {
            nameFont = new Font(eventData.Notes, (eventData.Probability * fontScale), ((FontStyle) eventData.LowerBound));
        }
        int nameColor;
        if ((eventData.Notes.Length == 0))
        {
            nameColor = model.FirstMax;
        }
        else
        {
            nameColor = eventData.UpperBound;
        }
        // The label below the symbol always uses the model's first font, whatever the event
        // overrides.
        Font labelFont = new Font(model.FirstLabel, (model.FirstWeight * fontScale), ((FontStyle) model.FirstMin));
        SolidBrush labelBrush;
        // The label brush turns red when highlighted because the label sits outside the filled
        // shape. The name brush turns white because the name sits on the red fill.
        if ((isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams))
        {
            labelBrush = new SolidBrush(Color.Black);
        }
        else if ((!highlighted))
        {
            labelBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.FirstMax));
        }
        else
        {
            labelBrush = new SolidBrush(Color.Red);
        }
        SolidBrush nameBrush;
        if ((isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams))
        {
            nameBrush = new SolidBrush(Color.Black);
        }
        else if ((!highlighted))
        {
            nameBrush = new SolidBrush(ValueConverter.ColorFromArgb(nameColor));
        }
        else
        {
            nameBrush = new SolidBrush(Color.White);
        }
        RectangleF rect = new RectangleF(points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
        SizeF size = new SizeF((points[1].X - points[0].X), (points[1].Y - points[0].Y));
        // With NoWrap, centred in both directions, the name stays on one line; FitFontToSize picks
        // a font that fits the band.
        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Center;
        format.LineAlignment = StringAlignment.Center;
        format.FormatFlags = StringFormatFlags.NoWrap;
        format.Trimming = StringTrimming.None;
        Font fittedNameFont = TextFitter.FitFontToSize(graphics, nameFont, size, format, eventData.Name, 1f);
        graphics.DrawString(eventData.Name, fittedNameFont, nameBrush, rect, format);
        // A non-empty code letter goes in an 11 by 12 unit box at the left of the stem top. The
        // text rectangle starts one unit further right than the box and reuses the fitted name
        // font and centred format.
        string codeLetter = GetObjectCodeLetter(eventIndex);
        if ((codeLetter.Length > 0))
        {
            points[0] = WorldToScreen(left + 3d, top + 58d);
            points[1] = WorldToScreen(left + 14d, top + 70d);
            graphics.FillRectangle(fillBrush, points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
            graphics.DrawRectangle(outlinePen, points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
            points[0] = WorldToScreen(left + 4d, top + 58d);
            rect = new RectangleF(points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
            graphics.DrawString(codeLetter, fittedNameFont, nameBrush, rect, format);
        }
        Font descriptionFont;
        // The description font follows the same rule as the name: an event with a non-empty
        // Formula uses its own Factor size, StartRow style and EndRow colour; otherwise the
        // model's second font settings apply.
        if ((eventData.Formula.Length == 0))
        {
            descriptionFont = new Font(model.SecondLabel, (model.SecondWeight * fontScale), ((FontStyle) model.SecondMin));
        }
        else
        {
            descriptionFont = new Font(eventData.Formula, (eventData.Factor * fontScale), ((FontStyle) eventData.StartRow));
        }
        int descriptionColor;
        if ((eventData.Formula.Length == 0))
        {
            descriptionColor = model.SecondMax;
        }
        else
        {
            descriptionColor = eventData.EndRow;
        }
        SolidBrush descriptionBrush;
        if ((isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams))
        {
            descriptionBrush = new SolidBrush(Color.Black);
        }
        else if ((!highlighted))
        {
            descriptionBrush = new SolidBrush(ValueConverter.ColorFromArgb(descriptionColor));
        }
        else
        {
            descriptionBrush = new SolidBrush(Color.White);
        }
        // The description fills the top box, inset 4 units horizontally and 2 to 53 units down. A
        // new StringFormat is used here, so NoWrap from the name format does not apply and the
        // text may wrap.
        points[0] = WorldToScreen(left + 4d, top + 2d);
        points[1] = WorldToScreen(right - 4d, top + 53d);
        rect = new RectangleF(points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
        format = new StringFormat();
        // SearchHighlight aligns the description to the left edge; otherwise it is centred. It
        // always starts at the top of the box.
        if ((model.SearchHighlight != false))
        {
            format.Alignment = StringAlignment.Near;
        }
        else
        {
            format.Alignment = StringAlignment.Center;
        }
        format.LineAlignment = StringAlignment.Near;
        format.Trimming = StringTrimming.None;
        Font fittedDescriptionFont;
        // The description is drawn only when SearchIncremental is false and IsZoomBelowThreshold
        // is false for the description font's size.
        if (((model.SearchIncremental == false) && (IsZoomBelowThreshold(model, descriptionFont.Size) == false)))
        {
            fittedDescriptionFont = TextFitter.FitFontToRectangle(graphics, descriptionFont, rect, format, eventData.Description, 1f);
            TextFitter.DrawFittedText(graphics, eventData.Description, fittedDescriptionFont, descriptionBrush, rect, format);
        }
        // The label occupies a tall area from 2 to 240 units below the symbol. It reuses the
        // description's format, which has no NoWrap flag, so long labels can break across lines
        // before FitFontToSize sizes them.
        points[0] = WorldToScreen(left + 7d, bottom + 2d);
        points[1] = WorldToScreen(right - 7d, bottom + 240d);
        string eventLabel = BuildEventLabel(eventIndex);
        rect = new RectangleF(points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
        size = new SizeF((points[1].X - points[0].X), (points[1].Y - points[0].Y));
        format.Alignment = StringAlignment.Center;
        format.LineAlignment = StringAlignment.Near;
        format.Trimming = StringTrimming.None;
        Font fittedLabelFont = TextFitter.FitFontToSize(graphics, labelFont, size, format, eventLabel, 1f);
        graphics.DrawString(eventLabel, fittedLabelFont, labelBrush, rect, format);
    }
    /// <summary>
    /// Works like DrawGateLabel for a primary event, using the event's own fields for each
    /// DisplayedNoteField value. The note always sits at left + 102, with no shifted position.
    /// </summary>
    public static void DrawPrimaryEventLabel(Graphics graphics, EventData eventData, int index, int row, Point2D position, float width, float height)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        double left = position.X - GateWidth * 0.5;
        double top = position.Y;
        if (dragStartHit.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && dragStartHit.Index == index && dragStartHit.Row == row)
        {
            string text = "";
            if (model.DisplayedNoteField == DashStyle2.Value1)
            {
                text = eventData.Code;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value2)
            {
                text = eventData.Source;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value3)
            {
                text = eventData.Tag;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value4)
            {
                text = eventData.Comment;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value5)
            {
                text = eventData.Unit;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value6)
            {
                text = eventData.Group;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value7)
            {
                text = eventData.Owner;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value8)
            {
                text = eventData.Reference;
            }
            else if (model.DisplayedNoteField == DashStyle2.Value9)
            {
                text = eventData.Label;
            }
            PointF2D notePosition = WorldToScreen(left + 102d, top + 60d);
            bool isHyperlink = false;
            if (model.DisplayedNoteField == DashStyle2.Value1)
            {
                isHyperlink = true;
            }
            // As for gates, a hyperlink shows only when dragStartHit.Column is 2, and empty text
            // draws nothing.
            if (!isHyperlink || (isHyperlink && dragStartHit.Column == 2))
            {
                if (text.Length > 0)
                {
                    DrawPopUpNote(width, height, graphics, text, notePosition.X, notePosition.Y, isHyperlink);
                }
            }
        }
    }
    /// <summary>
    /// Draws one polyline from a gate's input row to each of its inputs, routed through a
    /// horizontal bus below the gate and coloured by each input's state.
    /// </summary>
    public static void DrawConnectorLines(Graphics graphics, int gateIndex)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        int lineWidth = model.MinWidth;
        if (isPrinting)
        {
            lineWidth = model.LastChildIndex * lineWidth;
        }
        Pen blackPen = CreatePen(Color.Black, lineWidth);
        Pen redPen = CreatePen(Color.Red, lineWidth);
        Pen greenPen = CreatePen(Color.LightGreen, lineWidth);
        LogicGate gate = model.GetGate(gateIndex);
        int inputCount = 0;
        int leftCount = 0;
        int rightCount = 0;
        // Inputs more than 0.1 units left or right of the gate's X count toward leftCount or
        // rightCount. Inputs within that distance count only toward inputCount.
        for (int i = 0; i < gate.GetEntryCount(); i++)
        {
            GateNode input = gate.GetEntry(i);
            inputCount++;
            if (input.Parameters.X < gate.Parameters.X - 0.1)
            {
                leftCount++;
            }
            if (input.Parameters.X > gate.Parameters.X + 0.1)
            {
                rightCount++;
            }
        }
        // A gate with no inputs returns before any lines are drawn.
        if (inputCount == 0)
        {
            return;
        }
        // Start points divide a 50-unit span centred on the gate into equal gaps. For 3 inputs,
        // spacing is 12.5 and the offsets from the gate's X are -12.5, 0 and +12.5.
        double spacing = 50.0 / (double) (inputCount + 1);
        int position = 0;
        for (int j = 0; j < gate.GetEntryCount(); j++)
        {
            GateNode input = gate.GetEntry(j);
            position++;
            double startX = (position * spacing) - 25.0 + gate.Parameters.X;
            double startY = gate.Parameters.Y + 120.0;
            AnalysisState.EventState2 status = AnalysisState.EventState2.Normal;
            // Only gate and primary-event inputs read a state; any other entry kind keeps Normal
            // and gets the black pen.
            if (input.Kind == LogicGate.EntryKind.Gate)
            {
                status = model.GetGate(input.Index).State;
            }
            else if (input.Kind == LogicGate.EntryKind.PrimaryEvent)
            {
                status = model.GetPrimaryEvent(input.Index).SecondaryState;
            }
            // For Or and Vote gates, the start point sits on a curve of radius 47.17 instead of a
            // flat line. At an offset of 0, sin(angle) is 1 and startY is gate Y + 112.83; at an
            // offset of 12.5, 47.17·sin ≈ 45.48 and startY is Y + 114.52.
            if (((gate.Logic == LogicGate.LogicType.Or) || (gate.Logic == LogicGate.LogicType.Vote)))
            {
                double angle = Math.Acos(Math.Abs((gate.Parameters.X - startX)) / 47.17);
                startY = (startY - (47.17 * Math.Sin(angle))) + 40.0;
            }
            // Inhibit gates lower the start point by 0.6 times the horizontal offset, so an offset
            // of 12.5 gives Y + 112.5.
            if ((gate.Logic == LogicGate.LogicType.Inhibit))
            {
                startY = startY - (Math.Abs((gate.Parameters.X - startX)) * 0.6);
            }
            double endX = input.Parameters.X;
            double endY = input.Parameters.Y;
            double busX = startX;
            // Inputs within 0.1 units of the gate's X use a bus 150 below the gate. A single input
            // on one side uses 130. Several inputs on one side are spread between 130 and 150.
            double busY = gate.Parameters.Y + 150.0;
            if ((endX < (gate.Parameters.X - 0.1)) && (leftCount <= 1))
            {
                busY = gate.Parameters.Y + 130.0;
            }
            else if ((endX < (gate.Parameters.X - 0.1)) && (leftCount > 1))
            {
                // On the left, the bus drops 20/(leftCount - 1) units per position. With three
                // left inputs at positions 1 to 3, the levels are 130, 140 and 150.
                busY = ((gate.Parameters.Y + 130.0) + ((position - 1) * 20d / ((double) (leftCount - 1))));
            }
            else if ((endX > (gate.Parameters.X + 0.1)) && (rightCount <= 1))
            {
                busY = gate.Parameters.Y + 130.0;
            }
            else if ((endX > (gate.Parameters.X + 0.1)) && (rightCount > 1))
            {
                // On the right the order is reversed using inputCount - position. With three right
                // inputs out of three, positions 1 to 3 get 150, 140 and 130.
                busY = ((gate.Parameters.Y + 130.0) + ((inputCount - position) * 20d / ((double) (rightCount - 1))));
            }
            double midX = (startX + endX) * 0.5;
            double stepY = (endY - 15.0);
            Pen pen = blackPen;
            // Warning and Error use the red pen and Success uses the green pen; every other state
            // keeps black, including in monochrome printing.
            if ((isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams && (status == AnalysisState.EventState2.Normal)))
            {
                pen = blackPen;
            }
            else if ((status == AnalysisState.EventState2.Warning))
            {
                pen = redPen;
            }
            else if ((status == AnalysisState.EventState2.Error))
            {
                pen = redPen;
            }
            else if ((status == AnalysisState.EventState2.Success))
            {
                pen = greenPen;
            }
            // When the input lies below the bus, the path has three segments: down to the bus,
            // across to the input's X, and down to it.
            if ((endY > busY))
            {
                PointF[] line = new PointF[4];
                PointF2D point = WorldToScreen(startX, startY);
                line[0] = new PointF(point.X, point.Y);
                point = WorldToScreen(busX, busY);
                line[1] = new PointF(point.X, point.Y);
                point = WorldToScreen(endX, busY);
                line[2] = new PointF(point.X, point.Y);
                point = WorldToScreen(endX, endY);
                line[3] = new PointF(point.X, point.Y);
                graphics.DrawLines(pen, line);
            }
            else
            {
                PointF[] line = new PointF[6];
                PointF2D point = WorldToScreen(startX, startY);
                line[0] = new PointF(point.X, point.Y);
                point = WorldToScreen(busX, busY);
                line[1] = new PointF(point.X, point.Y);
                point = WorldToScreen(midX, busY);
                line[2] = new PointF(point.X, point.Y);
                point = WorldToScreen(midX, stepY);
                line[3] = new PointF(point.X, point.Y);
                point = WorldToScreen(endX, stepY);
                line[4] = new PointF(point.X, point.Y);
                point = WorldToScreen(endX, endY);
                line[5] = new PointF(point.X, point.Y);
                graphics.DrawLines(pen, line);
            }
        }
    }
    /// <summary>
    /// Draws light-gray grid lines across the visible area, starting from the snapped world points
    /// at the two screen corners.
    /// </summary>
    public static void DrawGridFaultTree(float width, float height, Graphics graphics)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        Pen gridPen = CreatePen(Color.LightGray, 1f);
        PointF2D screenPoint = new PointF2D(0f, 0f);
        Point2D topLeft = ScreenToSnappedWorld(screenPoint);
        screenPoint.X = width;
        screenPoint.Y = height;
        Point2D bottomRight = ScreenToSnappedWorld(screenPoint);
        // The default spacing is DefaultScaleX by ArrowSize. GridStyle End switches to the event
        // size and Start switches to the label size.
        double stepX = DefaultScaleX;
        double stepY = ArrowSize;
        if ((model.GridStyle == ArrowHead.End))
        {
            stepX = DefaultEventWidth;
            stepY = DefaultEventHeight;
        }
        else if ((model.GridStyle == ArrowHead.Start))
        {
            stepX = DefaultLabelWidth;
            stepY = DefaultLabelHeight;
        }
        // The count includes the starting line: a span of 1000 with a step of 100 gives 11 lines.
        int columns = ((int) (((bottomRight.X - topLeft.X) / stepX))) + 1;
        int rows = ((int) (((bottomRight.Y - topLeft.Y) / stepY))) + 1;
        Point2D worldPoint = new Point2D();
        for (int i = 0; (i <= (columns - 1)); i++)
        {
            worldPoint.X = topLeft.X + (i * stepX);
            worldPoint.Y = topLeft.Y;
            screenPoint = WorldToScreen(worldPoint);
            // Each vertical line runs the full height plus one pixel; only its X comes from the
            // world-to-screen conversion.
            graphics.DrawLine(gridPen, screenPoint.X, 0f, screenPoint.X, (height + 1f));
        }
        for (int j = 0; (j <= (rows - 1)); j++)
        {
            worldPoint.X = topLeft.X;
            worldPoint.Y = topLeft.Y + (j * stepY);
            screenPoint = WorldToScreen(worldPoint);
            // Each horizontal line runs the full width plus one pixel, at the converted Y of each
            // row.
            graphics.DrawLine(gridPen, 0f, screenPoint.Y, (width + 1f), screenPoint.Y);
        }
    }
}
