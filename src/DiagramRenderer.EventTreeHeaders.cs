/*
 * Draws the header strip above the event tree diagram and lays out the tree's branches in grid
 * coordinates. LayoutTree must run before DrawDiagram2, because the drawing code reads column
 * width and positions from the branch stats that the layout writes. DrawDiagram2 makes two passes
 * over the visible header columns. The first pass paints each cell's fill, outline, title,
 * optional value rows, page references and note symbols. The second pass draws the pop-up note for
 * the selected header cell, so later cells cannot paint over it. The remaining helpers convert
 * points between model grid units and screen or page units using the shared CellWidth, CellHeight
 * and headerHeight values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

partial class DiagramRenderer {
    /// <summary>
    /// Renders one header cell for each column of the current event tree group, plus trailing
    /// Consequence, Frequency and optional Probability cells. Output goes to the given Graphics,
    /// either the screen canvas or a printed page depending on the shared isPrinting flag. It
    /// returns early and draws nothing when there is no current tree, group, sequence item or start
    /// branch. offsetX and offsetY are used only when drawing pop-up notes.
    /// </summary>
    public static void DrawDiagram2(float offsetX, float offsetY, Graphics graphics) {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        float fontScale = 1;
        // Titles use the Sixth* font settings and value rows use the Seventh* settings; the Min
        // fields are cast straight to FontStyle flags.
        Font fontOut = new Font(model.SixthLabel, model.SixthWeight * fontScale, (FontStyle)model.SixthMin);
        Font font = new Font(model.SeventhLabel, model.SeventhWeight * fontScale, (FontStyle)model.SeventhMin);
        // The Max fields hold packed ARGB colours, and ValueConverter turns them into brushes for
        // title text and value text.
        SolidBrush headerBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SixthMax));
        SolidBrush valueBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SeventhMax));
        // A monochrome printed report replaces both text colours with black; the same setting is
        // checked again later wherever a brush is chosen.
        if ((isPrinting && !(StartupSettings.Settings.diagramReportColorDiagrams))) {
            headerBrush = new SolidBrush(Color.Black);
            valueBrush = new SolidBrush(Color.Black);
        }
        // ScrollStep of -1 means no tree is shown, so nothing can be drawn.
        if ((model.ScrollStep == -1)) {
            return;
        }
        // headerLevel identifies the group whose column header is drawn; DragCount and
        // ActiveSelection.Index are compared against it when deciding highlights and pop-ups.
        int headerLevel = FaultTreeModel.FindGroupIndex(model, model.ScrollStep);
        if ((headerLevel == -1)) {
            return;
        }
        EventSequence headerLineName = model.GetEtColumnHeader(headerLevel);
        // With zero sequence items there are no columns to title, so the whole header is skipped,
        // including the Consequence and Frequency cells.
        int levelCount = headerLineName.GetItemCount();
        if ((levelCount == 0)) {
            return;
        }
        // lineInset pulls right and bottom edges in by one device pixel. On screen that is 1 unit,
        // and when printing it is 1/DpiX. When printing with a DpiX of 0 the inset stays 0, which
        // also avoids a division by zero.
        float lineInset = 0;
        if ((isPrinting && graphics.DpiX != 0)) {
            lineInset = (1 / graphics.DpiX);
        }
        else if ((isPrinting == false)) {
            lineInset = 1;
        }
        // The column range starts from the branch at CharSpacing. When ReplaceOnImport is set it
        // starts from the tree root instead, and a -1 result leaves nothing to anchor the header
        // to.
        int startBranchIndex = model.CharSpacing;
        if (model.ReplaceOnImport) {
            startBranchIndex = model.ScrollStep;
        }
        if ((startBranchIndex == -1)) {
            return;
        }
        EventNode startBranch = model.GetEtBranch(startBranchIndex);
        EventNode rootBranch = model.GetEtBranch(model.ScrollStep);
        // Printed output multiplies the pen width by ColumnCount, so lines keep a visible
        // thickness at print resolution.
        int lineWidth = model.RowHeight;
        if (isPrinting) {
            lineWidth = (model.ColumnCount * lineWidth);
        }
        // columnCount sets the frame height in cell rows, and showLevels caps how many columns,
        // counted from firstColumn, are drawn.
        int columnCount = FaultTreeModel.GetSecondaryDigits(model);
        int showLevels = FaultTreeModel.GetPrimaryDigits(model);
        Pen pen = CreatePen(Color.Black, lineWidth);
        SolidBrush highlightBrush = new SolidBrush(Color.Red);
        SolidBrush whiteBrush = new SolidBrush(Color.White);
        SolidBrush blackBrush = new SolidBrush(Color.Black);
        float frameBottom = 0;
        // Optional outer frame around the header and the tree body. frameBottom stays 0 when there
        // is no frame, which makes the full-height column outlines below collapse to the header
        // top.
        if (model.ImportEncrypted) {
            double frameLeft;
            double frameTop;
            double frameRight;
            double frameLower;
            frameLeft = 0;
            frameTop = 0;
            frameRight = 0;
            frameLower = 0;
            // The frame width counts the item columns plus the trailing ones, with 3 trailing when
            // Probability is shown and 2 otherwise, capped at showLevels. For example, 4 items
            // with Probability and showLevels 10 give 7 columns; with showLevels 6 the frame is
            // clipped to 6.
            if ((model.OpenAfterExport && ((levelCount + 3) < showLevels))) {
                frameRight = (frameLeft + ((levelCount + 3) * CellWidth));
            }
            else if (((model.OpenAfterExport == false) 
                        && ((levelCount + 2) < showLevels))) {
                frameRight = (frameLeft + ((levelCount + 2) * CellWidth));
            }
            else {
                frameRight = (frameLeft + (showLevels * CellWidth));
            }
            // The frame height covers the full header band plus columnCount cell rows.
            frameLower = (frameTop + ((columnCount * CellHeight) + headerHeight));
            PointF2D frameOrigin = CreateFloatPoint(frameLeft, frameTop);
            float frameWidth = ToFloat((frameRight - frameLeft));
            float frameHeight = ToFloat((frameLower - frameTop));
            if ((isPrinting == false)) {
                frameHeight = (frameHeight - lineInset);
            }
            graphics.DrawRectangle(pen, frameOrigin.X, frameOrigin.Y, (frameWidth - lineInset), (frameHeight - lineInset));
            // frameBottom keeps the on-screen inset applied so that trailing column outlines end
            // on the frame edge.
            frameBottom = (frameOrigin.Y + frameHeight);
        }
        int firstColumn = startBranch.PrimaryIndex;
        // After LayoutTree, every placed branch has SecondaryStats.X = PrimaryStats.X + CellWidth,
        // so columnWidth is CellWidth. If layout has not run, both X values may be 0 and every
        // cell collapses to zero width.
        double columnWidth = (startBranch.SecondaryStats.X - startBranch.PrimaryStats.X);
        double headerTop = 0;
        // The title band takes the top 75% of headerHeight; the value rows are stacked in the
        // space below it.
        double headerBottom = (0.75 * headerHeight);
        // Column indices at or past levelCount are trailing cells: levelCount is Consequence,
        // levelCount+1 is Frequency and levelCount+2 is Probability, which is only present when
        // OpenAfterExport is set.
        int lastColumn = (levelCount + 1);
        if (model.OpenAfterExport) {
            lastColumn = (levelCount + 2);
        }
        int column;
        for (column = firstColumn; (column <= lastColumn); column = (column + 1)) {
            // Columns are placed relative to firstColumn, so the first drawn cell always sits at x
            // = 0. Columns at or beyond showLevels positions from the start are not drawn.
            if (((column - firstColumn) < showLevels)) {
                double cellLeft;
                double cellRight;
                PointF2D topLeft;
                PointF2D bottomRight;
                cellLeft = ((column - firstColumn) * columnWidth);
                cellRight = (((column - firstColumn) + 1) * columnWidth);
                topLeft = CreateFloatPoint(cellLeft, headerTop);
                bottomRight = CreateFloatPoint(cellRight, headerBottom);
                // With a frame, each trailing column gets a full-height outline down to
                // frameBottom. The last column is narrowed by lineInset so its right edge stays
                // inside the frame.
                if ((model.ImportEncrypted && (column >= levelCount))) {
                    if ((column == lastColumn)) {
                        graphics.DrawRectangle(pen, topLeft.X, topLeft.Y, ((bottomRight.X - topLeft.X) - lineInset), (frameBottom - lineInset));
                    }
                    else {
                        graphics.DrawRectangle(pen, topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (frameBottom - lineInset));
                    }
                }
                bool highlighted;
                SolidBrush fillBrush;
                highlighted = false;
                // The highlighted header cell is the one whose group and column match the drag
                // state set elsewhere. ResetSelection sets both to -1, which clears it.
                // Highlighting is never printed.
                if (((((DragCount == headerLevel) 
                                && (FillColorIndex == column)) 
                                && (SelectedObjectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER)) 
                                && (isPrinting == false))) {
                    graphics.FillRectangle(highlightBrush, topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                    highlighted = true;
                }
                else if ((column < levelCount)) {
                    SequenceItem fillItem;
                    // Item cells use the item's Level as an ARGB fill colour. A Level of -1 means
                    // white, and monochrome printing also forces white.
                    fillItem = headerLineName.GetItem(column);
                    if ((isPrinting && (StartupSettings.Settings.diagramReportColorDiagrams == false))) {
                        fillBrush = new SolidBrush(Color.White);
                    }
                    else if ((fillItem.Level == -1)) {
                        fillBrush = new SolidBrush(Color.White);
                    }
                    else {
                        fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(fillItem.Level));
                    }
                    graphics.FillRectangle(fillBrush, topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                }
                else {
                    graphics.FillRectangle(whiteBrush, topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                }
                // Only the last column loses lineInset from its width; inner columns share edges
                // with their neighbours, so they keep the full width.
                if ((column == lastColumn)) {
                    graphics.DrawRectangle(pen, topLeft.X, topLeft.Y, ((bottomRight.X - topLeft.X) - lineInset), (bottomRight.Y - topLeft.Y));
                }
                else {
                    graphics.DrawRectangle(pen, topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                }
                int eventIndex;
                int gateIndex;
                eventIndex = -1;
                gateIndex = -1;
                // eventIndex and gateIndex select which event or gate supplies note symbols for
                // this cell. Both stay -1 for trailing columns and for column 0 of a secondary
                // event tree, so those cells get no symbol.
                if ((column < levelCount)) {
                    SequenceItem indexItem;
                    indexItem = headerLineName.GetItem(column);
                    if (((column != 0) 
                                || (rootBranch.Kind != EventNode.EventKind.SecondaryEventTree))) {
                        if ((indexItem.Kind == SequenceItem.NodeKind.Event)) {
                            eventIndex = indexItem.EventIndex;
                        }
                        else if ((indexItem.Kind == SequenceItem.NodeKind.Gate)) {
                            gateIndex = indexItem.GateIndex;
                        }
                    }
                }
                Font cellFont;
                SolidBrush textBrush;
                string text;
                // Defaults for the title: the shared header font and colour, with empty text for
                // any column that matches none of the cases below.
                cellFont = fontOut;
                textBrush = headerBrush;
                text = "";
                if ((column < levelCount)) {
                    SequenceItem item;
                    item = headerLineName.GetItem(column);
                    // Title precedence is the item's own Label, then the secondary tree caption
                    // for column 0, then the event or gate Description, and finally its Name. A
                    // missing or -1 index leaves the title empty.
                    if ((item.Label.Length > 0)) {
                        text = item.Label;
                    }
                    else if (((column == 0) 
                                    && (rootBranch.Kind == EventNode.EventKind.SecondaryEventTree))) {
                        text = (Translator.Translate("Secondary Event Tree") + (" " + rootBranch.Name));
                    }
                    else if (((item.Kind == SequenceItem.NodeKind.Event) 
                                    && (item.EventIndex != -1))) {
                        EventData eventItem;
                        eventItem = model.GetPrimaryEvent(item.EventIndex);
                        if ((eventItem.Description.Length > 0)) {
                            text = eventItem.Description;
                        }
                        else {
                            text = eventItem.Name;
                        }
                    }
                    else if (((item.Kind == SequenceItem.NodeKind.Gate) 
                                && (item.GateIndex != -1))) {
                        LogicGate gateItem;
                        gateItem = model.GetGate(item.GateIndex);
                        if ((gateItem.Description.Length > 0)) {
                            text = gateItem.Description;
                        }
                        else {
                            text = gateItem.Name;
                        }
                    }
                    // A non-empty Tag gives the item its own font, with Tag as the family, Scale
                    // as the size and Position cast to FontStyle. Rank becomes the text colour
                    // unless the cell is highlighted.
                    if ((item.Tag.Length > 0)) {
                        cellFont = new Font(item.Tag, (item.Scale * fontScale), (FontStyle)item.Position);
                        if (((highlighted == false) 
                                    && (item.Tag.Length > 0))) {
                            textBrush = new SolidBrush(ValueConverter.ColorFromArgb(item.Rank));
                        }
                    }
                    // Highlighted cells have a red fill, so their title switches to white.
                    // Monochrome printing then forces black, and printing never highlights.
                    if ((highlighted == true)) {
                        textBrush = whiteBrush;
                    }
                    if ((isPrinting && (StartupSettings.Settings.diagramReportColorDiagrams == false))) {
                        textBrush = blackBrush;
                    }
                }
                else if ((column == levelCount)) {
                    // Trailing column titles pass through Translator, so they follow the interface
                    // language.
                    text = Translator.Translate("Consequence");
                }
                else if ((column == (levelCount + 1))) {
                    text = Translator.Translate("Frequency");
                }
                else if ((column == (levelCount + 2))) {
                    text = Translator.Translate("Probability");
                }
                double textLeft;
                double textRight;
                double textTop;
                // The title rectangle is inset 4% of the cell width on each side and 4% of the
                // band height from the top. For example, a cell from 0 to 100 gives text from 4 to
                // 96.
                textLeft = ((0.96 * cellLeft) + (0.04 * cellRight));
                textRight = ((0.04 * cellLeft) + (0.96 * cellRight));
                textTop = ((0.96 * headerTop) + (0.04 * headerBottom));
                topLeft = CreateFloatPoint(textLeft, textTop);
                bottomRight = CreateFloatPoint(textRight, headerBottom);
                RectangleF textRect;
                StringFormat stringFormat;
                textRect = new RectangleF(topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                stringFormat = new StringFormat();
                stringFormat.LineAlignment = StringAlignment.Near;
                // Item titles are centred and trailing titles are left-aligned; the value rows
                // below use matching alignments.
                if ((column >= levelCount)) {
                    stringFormat.Alignment = StringAlignment.Near;
                }
                else {
                    stringFormat.Alignment = StringAlignment.Center;
                }
                stringFormat.Trimming = StringTrimming.None;
                Font fittedFont;
                // FitFontToRectangle picks a font size that fits the text in textRect. The same
                // rectangle and format are then used to draw, so the measured and drawn text
                // agree.
                fittedFont = TextFitter.FitFontToRectangle(graphics, cellFont, textRect, stringFormat, text, 1);
                TextFitter.DrawFittedText(graphics, text, fittedFont, textBrush, textRect, stringFormat);
                // Value rows stack downward. Each row spans from textTop + rowOffset to
                // headerHeight + rowOffset, and rowOffset grows by the row height (headerHeight -
                // textTop) only after a row is actually drawn. For example, with headerHeight 40:
                // headerBottom is 30, textTop is 31.2, rows are 8.8 high, and the first row spans
                // 31.2–40 and the second 40–48.8.
                double rowOffset = 0;
                double valueLeft = (cellLeft + (0.04 * (cellRight - cellLeft)));
                double valueRight = (cellRight - (0.04 * (cellRight - cellLeft)));
                textTop = ((1.04 * headerBottom) - (0.04 * headerTop));
                // The first optional value row asks the sequence for its display value with the
                // flag false; HasValue false skips the row without using up vertical space.
                if ((model.ImportSelectedOnly 
                            && (column < levelCount))) {
                    DisplayValue firstValue;
                    firstValue = headerLineName.BuildDisplayValue(model, column, false);
                    if (firstValue.HasValue) {
                        text = firstValue.Text;
                        topLeft = CreateFloatPoint(valueLeft, (textTop + rowOffset));
                        bottomRight = CreateFloatPoint(valueRight, (headerHeight + rowOffset));
                        textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SeventhMax));
                        if ((isPrinting && (StartupSettings.Settings.diagramReportColorDiagrams == false))) {
                            textBrush = blackBrush;
                        }
                        textRect = new RectangleF(topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                        stringFormat = new StringFormat();
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.Trimming = StringTrimming.None;
                        fittedFont = TextFitter.FitFontToRectangle(graphics, font, textRect, stringFormat, text, 1);
                        graphics.DrawString(text, fittedFont, valueBrush, textRect, stringFormat);
                        rowOffset = ((rowOffset + headerHeight) - textTop);
                    }
                }
                // The second optional value row uses the same call with the flag true, and lands
                // below the first row when that row was drawn.
                if ((model.ImportHidden 
                            && (column < levelCount))) {
                    DisplayValue secondValue;
                    secondValue = headerLineName.BuildDisplayValue(model, column, true);
                    if (secondValue.HasValue) {
                        text = secondValue.Text;
                        topLeft = CreateFloatPoint(valueLeft, (textTop + rowOffset));
                        bottomRight = CreateFloatPoint(valueRight, (headerHeight + rowOffset));
                        textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SeventhMax));
                        if ((isPrinting && (StartupSettings.Settings.diagramReportColorDiagrams == false))) {
                            textBrush = blackBrush;
                        }
                        textRect = new RectangleF(topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                        stringFormat = new StringFormat();
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.Trimming = StringTrimming.None;
                        fittedFont = TextFitter.FitFontToRectangle(graphics, font, textRect, stringFormat, text, 1);
                        graphics.DrawString(text, fittedFont, textBrush, textRect, stringFormat);
                        rowOffset = ((rowOffset + headerHeight) - textTop);
                    }
                }
                // The Frequency cell shows the Maximum of the range that SumMatchingEvents
                // accumulates over the sequence's items.
                if ((model.ImportCompressed 
                            && (column == (levelCount + 1)))) {
                    MinMaxRange frequencyRange;
                    frequencyRange = headerLineName.SumMatchingEvents(model, levelCount);
                    if (frequencyRange.IsSet) {
                        text = ValueConverter.FormatNumberWithSettings(frequencyRange.Maximum, true);
                        // The rate unit label is appended only when SpellCheck is set and
                        // SnapToGuides is not.
                        if ((model.SpellCheck 
                                    && (model.SnapToGuides == false))) {
                            text = (text + (" " + AnalysisState.RateUnitLabel(model.RateUnit)));
                        }
                        topLeft = CreateFloatPoint(valueLeft, (textTop + rowOffset));
                        bottomRight = CreateFloatPoint(valueRight, (headerHeight + rowOffset));
                        textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SeventhMax));
                        if ((isPrinting && (StartupSettings.Settings.diagramReportColorDiagrams == false))) {
                            textBrush = blackBrush;
                        }
                        textRect = new RectangleF(topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                        stringFormat = new StringFormat();
                        // Alignment is left at the StringFormat default of Near, so the number
                        // lines up with the left-aligned trailing title.
                        stringFormat.LineAlignment = StringAlignment.Near;
                        stringFormat.Trimming = StringTrimming.None;
                        fittedFont = TextFitter.FitFontToRectangle(graphics, font, textRect, stringFormat, text, 1);
                        graphics.DrawString(text, fittedFont, textBrush, textRect, stringFormat);
                        rowOffset = ((rowOffset + headerHeight) - textTop);
                    }
                }
                // The Probability cell calls the same SumMatchingEvents and shows the range's
                // Minimum instead of its Maximum.
                if ((model.ImportCompressed 
                            && (column == (levelCount + 2)))) {
                    MinMaxRange probabilityRange;
                    probabilityRange = headerLineName.SumMatchingEvents(model, levelCount);
                    if (probabilityRange.IsSet) {
                        text = ValueConverter.FormatNumberWithSettings(probabilityRange.Minimum, true);
                        topLeft = CreateFloatPoint(valueLeft, (textTop + rowOffset));
                        bottomRight = CreateFloatPoint(valueRight, (headerHeight + rowOffset));
                        textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SeventhMax));
                        if ((isPrinting && (StartupSettings.Settings.diagramReportColorDiagrams == false))) {
                            textBrush = blackBrush;
                        }
                        textRect = new RectangleF(topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                        stringFormat = new StringFormat();
                        stringFormat.LineAlignment = StringAlignment.Near;
                        stringFormat.Trimming = StringTrimming.None;
                        fittedFont = TextFitter.FitFontToRectangle(graphics, font, textRect, stringFormat, text, 1);
                        graphics.DrawString(text, fittedFont, textBrush, textRect, stringFormat);
                        rowOffset = ((rowOffset + headerHeight) - textTop);
                    }
                }
                // Page cross-references appear only on printed item columns, when page numbers are
                // enabled in the report settings and AutoFit is off.
                if (((((model.ConfirmExport 
                                && (column < levelCount)) 
                                && isPrinting) 
                                && (AutoFit == false)) 
                                && StartupSettings.Settings.diagramReportShowPageNumbers)) {
                    SequenceItem pageItem;
                    pageItem = headerLineName.GetItem(column);
                    string pageText;
                    pageText = "";
                    if (((column == 0) 
                                && (rootBranch.Kind == EventNode.EventKind.SecondaryEventTree))) {
                        // For a secondary tree's first column, each child entry is cast to int and
                        // offset by the report's start page, giving text such as "Page 3,5,8". The
                        // translated word appears only before the first number.
                        for (int pageIndex = 0; (pageIndex < rootBranch.Children.Count); pageIndex = (pageIndex + 1)) {
                            int pageNumber;
                            pageNumber = ((int)rootBranch.Children[pageIndex] + StartupSettings.Settings.diagramReportStartPage);
                            if ((pageIndex == 0)) {
                                pageText = (Translator.Translate("Page") + (" " + pageNumber.ToString()));
                            }
                            else {
                                pageText = (pageText + ("," + pageNumber.ToString()));
                            }
                        }
                    }
                    else if ((pageItem.Kind == SequenceItem.NodeKind.Gate)) {
                        // A gate column references the gate's Rank as its page. A Rank of -1 means
                        // no page, and the text stays empty so no row is drawn.
                        if ((pageItem.GateIndex != -1)) {
                            LogicGate pageGate;
                            pageGate = model.GetGate(pageItem.GateIndex);
                            if ((pageGate.Rank != -1)) {
                                int gatePage;
                                gatePage = (pageGate.Rank + StartupSettings.Settings.diagramReportStartPage);
                                pageText = (Translator.Translate("Page") + (" " + gatePage.ToString()));
                            }
                        }
                    }
                    if ((pageText.Length > 0)) {
                        topLeft = CreateFloatPoint(valueLeft, (textTop + rowOffset));
                        bottomRight = CreateFloatPoint(valueRight, (headerHeight + rowOffset));
                        textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SeventhMax));
                        if ((isPrinting && (StartupSettings.Settings.diagramReportColorDiagrams == false))) {
                            textBrush = blackBrush;
                        }
                        textRect = new RectangleF(topLeft.X, topLeft.Y, (bottomRight.X - topLeft.X), (bottomRight.Y - topLeft.Y));
                        stringFormat = new StringFormat();
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.Trimming = StringTrimming.None;
                        fittedFont = TextFitter.FitFontToRectangle(graphics, font, textRect, stringFormat, pageText, 1);
                        graphics.DrawString(pageText, fittedFont, textBrush, textRect, stringFormat);
                        // AddPageLinksForText gets the same text, font, rectangle and format used
                        // for drawing, so the link areas line up with the printed page numbers.
                        AddPageLinksForText(graphics, pageText, fittedFont, textRect.X, textRect.Y, textRect.Width, textRect.Height, stringFormat, 0);
                        rowOffset = ((rowOffset + headerHeight) - textTop);
                    }
                }
                // Note symbols are drawn when a style other than Value0 is chosen. On screen every
                // style applies; in print the report setting must allow symbols, and Value1 is
                // never printed.
                if ((((eventIndex != -1) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value0)) 
                            && ((isPrinting == false) 
                            || ((isPrinting 
                            && StartupSettings.Settings.diagramReportShowNoteSymbols) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value1))))) {
                    EventData eventData;
                    eventData = model.GetPrimaryEvent(eventIndex);
                    PointF2D symbolPoint;
                    float symbolSize;
                    symbolPoint = CreateFloatPoint(cellLeft, headerBottom);
                    // The symbol is 16 units on screen; when printing it becomes 16/DpiX, matching
                    // the lineInset scaling.
                    symbolSize = ToFloat(16);
                    if ((isPrinting && (graphics.DpiX > 0))) {
                        symbolSize = ToFloat((16 / graphics.DpiX));
                    }
                    // The symbol sits at the cell's left edge just under the title band, nudged
                    // down by 2/16 of its own size.
                    symbolPoint.Y = (symbolPoint.Y + ((2 * symbolSize) / 16));
                    // Each style checks a different event field and draws a symbol only when that
                    // field is non-empty. Value1 draws the hyperlink symbol; every other style
                    // draws the note symbol.
                    if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value1)) {
                        if ((eventData.Code.Length > 0)) {
                            DrawHyperlink(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value2)) {
                        if ((eventData.Source.Length > 0)) {
                            DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value3)) {
                        if ((eventData.Tag.Length > 0)) {
                            DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value4)) {
                        if ((eventData.Comment.Length > 0)) {
                            DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value5)) {
                        if ((eventData.Unit.Length > 0)) {
                            DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value6)) {
                        if ((eventData.Group.Length > 0)) {
                            DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value7)) {
                        if ((eventData.Owner.Length > 0)) {
                            DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value8)) {
                        if ((eventData.Reference.Length > 0)) {
                            DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                        }
                    }
                    else if (((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value9) 
                                && (eventData.Label.Length > 0))) {
                        DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, false);
                    }
                }
                // Gates follow the same rule with their own field for each style; note that this
                // field mapping differs from the event mapping above.
                if ((((gateIndex != -1) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value0)) 
                            && ((isPrinting == false) 
                            || ((isPrinting 
                            && StartupSettings.Settings.diagramReportShowNoteSymbols) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value1))))) {
                    LogicGate gate;
                    gate = model.GetGate(gateIndex);
                    PointF2D gateSymbolPoint;
                    float gateSymbolSize;
                    gateSymbolPoint = CreateFloatPoint(cellLeft, headerBottom);
                    gateSymbolSize = ToFloat(16);
                    if ((isPrinting && (graphics.DpiX > 0))) {
                        gateSymbolSize = ToFloat((16 / graphics.DpiX));
                    }
                    gateSymbolPoint.Y = (gateSymbolPoint.Y + ((2 * gateSymbolSize) / 16));
                    if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value1)) {
                        if ((gate.Caption.Length > 0)) {
                            DrawHyperlink(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value2)) {
                        if ((gate.ShortName.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value3)) {
                        if ((gate.Location.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value4)) {
                        if ((gate.Reference.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value5)) {
                        if ((gate.Source.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value6)) {
                        if ((gate.Unit.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value7)) {
                        if ((gate.Category.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value8)) {
                        if ((gate.Code.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                    else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value9)) {
                        if ((gate.Formula.Length > 0)) {
                            DrawNote(graphics, gateSymbolPoint.X, gateSymbolPoint.Y, gateSymbolSize, false);
                        }
                    }
                }
            }
        }
        // Second pass over the same visible columns. Pop-up notes are drawn after every cell has
        // been painted, so a later cell's fill cannot cover a note that extends past its own cell.
        for (int noteColumn = firstColumn; (noteColumn <= lastColumn); noteColumn = (noteColumn + 1)) {
            if (((noteColumn - firstColumn) < showLevels)) {
                double noteLeft;
                // Cell left edge is recomputed with the same formula as the first pass, so the
                // pop-up anchors match the symbols.
                noteLeft = ((noteColumn - firstColumn) * columnWidth);
                int noteEventIndex;
                int noteGateIndex;
                noteEventIndex = -1;
                noteGateIndex = -1;
                if ((noteColumn < levelCount)) {
                    SequenceItem noteItem;
                    noteItem = headerLineName.GetItem(noteColumn);
                    // Same eligibility rule as the first pass: column 0 of a secondary event tree
                    // has no event or gate, so it never gets a pop-up.
                    if (((noteColumn != 0) 
                                || (rootBranch.Kind != EventNode.EventKind.SecondaryEventTree))) {
                        if ((noteItem.Kind == SequenceItem.NodeKind.Event)) {
                            noteEventIndex = noteItem.EventIndex;
                        }
                        else if ((noteItem.Kind == SequenceItem.NodeKind.Gate)) {
                            noteGateIndex = noteItem.GateIndex;
                        }
                    }
                }
                if ((((noteEventIndex != -1) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value0)) 
                            && ((isPrinting == false) 
                            || ((isPrinting 
                            && StartupSettings.Settings.diagramReportShowNoteSymbols) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value1))))) {
                    EventData noteEvent;
                    noteEvent = model.GetPrimaryEvent(noteEventIndex);
                    // A pop-up appears only for the one header cell that matches the enabled
                    // active selection in kind, group and column.
                    if (((((ActiveSelection.Kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER) 
                                && (ActiveSelection.Index == headerLevel)) 
                                && ActiveSelection.IsEnabled) 
                                && (ActiveSelection.Row == noteColumn))) {
                        string eventNote;
                        eventNote = "";
                        // The field shown in the pop-up follows the same style-to-field mapping
                        // used above to decide whether the event gets a symbol.
                        if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value1)) {
                            eventNote = noteEvent.Code;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value2)) {
                            eventNote = noteEvent.Source;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value3)) {
                            eventNote = noteEvent.Tag;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value4)) {
                            eventNote = noteEvent.Comment;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value5)) {
                            eventNote = noteEvent.Unit;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value6)) {
                            eventNote = noteEvent.Group;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value7)) {
                            eventNote = noteEvent.Owner;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value8)) {
                            eventNote = noteEvent.Reference;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value9)) {
                            eventNote = noteEvent.Label;
                        }
                        PointF2D eventNotePoint;
                        // The pop-up is anchored just right of the 16-unit symbol at the cell's
                        // left edge and slightly below the title band. It is placed in raw units,
                        // without the print scaling used for the symbol.
                        eventNotePoint = CreateFloatPoint((noteLeft + 17), (headerBottom + 2));
                        bool eventIsLink;
                        eventIsLink = false;
                        // Only Value1 content is passed as a link; every other style is plain note
                        // text.
                        if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value1)) {
                            eventIsLink = true;
                        }
                        if ((eventNote.Length > 0)) {
                            // An empty field draws no pop-up, even when the cell is selected.
                            DrawPopUpNote(offsetX, offsetY, graphics, eventNote, eventNotePoint.X, eventNotePoint.Y, eventIsLink);
                        }
                    }
                }
                if ((((noteGateIndex != -1) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value0)) 
                            && ((isPrinting == false) 
                            || ((isPrinting 
                            && StartupSettings.Settings.diagramReportShowNoteSymbols) 
                            && (model.NoteSymbolStyle != DiagramRenderer.DashStyle2.Value1))))) {
                    LogicGate noteGate;
                    noteGate = model.GetGate(noteGateIndex);
                    // The gate pop-up uses the same selection test as events. Since a column
                    // yields either an event or a gate, at most one of the two branches draws.
                    if (((((ActiveSelection.Kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER) 
                                && (ActiveSelection.Index == headerLevel)) 
                                && ActiveSelection.IsEnabled) 
                                && (ActiveSelection.Row == noteColumn))) {
                        string gateNote;
                        gateNote = "";
                        // The gate field mapping mirrors the gate symbol checks in the first pass.
                        if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value1)) {
                            gateNote = noteGate.Caption;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value2)) {
                            gateNote = noteGate.ShortName;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value3)) {
                            gateNote = noteGate.Location;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value4)) {
                            gateNote = noteGate.Reference;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value5)) {
                            gateNote = noteGate.Source;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value6)) {
                            gateNote = noteGate.Unit;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value7)) {
                            gateNote = noteGate.Category;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value8)) {
                            gateNote = noteGate.Code;
                        }
                        else if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value9)) {
                            gateNote = noteGate.Formula;
                        }
                        PointF2D gateNotePoint;
                        gateNotePoint = CreateFloatPoint((noteLeft + 17), (headerBottom + 2));
                        bool gateIsLink;
                        gateIsLink = false;
                        if ((model.NoteSymbolStyle == DiagramRenderer.DashStyle2.Value1)) {
                            gateIsLink = true;
                        }
                        if ((gateNote.Length > 0)) {
                            DrawPopUpNote(offsetX, offsetY, graphics, gateNote, gateNotePoint.X, gateNotePoint.Y, gateIsLink);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Computes the layout of the visible branches in four steps. It marks the branches reachable
    /// from the chosen root, sizes each branch by the number of leaf rows beneath it, and stacks
    /// children vertically around their parent. It then chains the X extents from parent to child.
    /// Its results are written into each branch's Level, PrimaryStats, SecondaryStats and IsLocked.
    /// </summary>
    public static void LayoutTree() {
        FaultTreeModel model;
        model = StartupManager.GetCurrentProject();
        // Grid metrics are refreshed first, because CellWidth, CellHeight and headerHeight feed
        // every position computed below.
        UpdateGridMetrics();
        int columnCount = FaultTreeModel.GetSecondaryDigits(model);
        int rootIndex;
        rootIndex = model.ScrollStep;
        if ((rootIndex == -1)) {
            return;
        }
        // The layout normally starts at the tree root (ScrollStep). It starts at CharSpacing
        // instead when that is a different, in-range branch and ReplaceOnImport is off, which is a
        // narrower rule than DrawDiagram2's start-branch choice.
        if (((((model.CharSpacing 
                    != -1) 
                    && (model.CharSpacing != model.ScrollStep)) 
                    && (model.CharSpacing < model.EtBranchCount())) 
                    && (model.ReplaceOnImport == false))) {
            rootIndex = model.CharSpacing;
        }
        if ((model.EtBranchCount() == 0)) {
            return;
        }
        // Level is reused as a visited mark. It is cleared on every branch so branches from an
        // earlier layout are not treated as included.
        for (int branchIndex = 0; (branchIndex < model.EtBranchCount()); branchIndex = (branchIndex + 1)) {
            model.GetEtBranch(branchIndex).Level = 0;
        }
        int[] order;
        int orderCount;
        bool changed;
        // order lists the included branches, with the root at position 0. Its size is the branch
        // count, and since each branch is added at most once, it cannot overflow.
        order = new int[model.EtBranchCount()];
        order[0] = rootIndex;
        orderCount = 1;
        model.GetEtBranch(rootIndex).Level = 1;
        // Repeats passes until no branch is added. A branch joins once its parent is included and
        // the parent is the root, is not expanded, or ReplaceOnImport is set. Every branch
        // therefore appears in order after its parent.
        do {
            changed = false;
            for (int branchIndex = 0; (branchIndex < model.EtBranchCount()); branchIndex = (branchIndex + 1)) {
                EventNode branch;
                branch = model.GetEtBranch(branchIndex);
                if (((branch.Level != 1) 
                            && (branch.ParentIndex != -1))) {
                    EventNode parent;
                    parent = model.GetEtBranch(branch.ParentIndex);
                    if ((((branch.ParentIndex == rootIndex) 
                                || (parent.IsExpanded == false)) 
                                || model.ReplaceOnImport)) {
                        if ((parent.Level == 1)) {
                            branch.Level = 1;
                            order[orderCount] = branchIndex;
                            orderCount = (orderCount + 1);
                            changed = true;
                        }
                    }
                }
            }
        }
        while (changed);
        // spans[p] will hold the number of leaf rows under order[p]; -1 marks a span not yet
        // computed.
        int[] spans;
        spans = new int[model.EtBranchCount()];
        for (int spanIndex = 0; (spanIndex < orderCount); spanIndex = (spanIndex + 1)) {
            spans[spanIndex] = -1;
        }
        // Bottom-up fixpoint: a branch's span is fixed only once every included child has a span.
        // For example, a root with children A and B, where A has three leaf children, gives leaves
        // 1, A 3, B 1 and root 4.
        do {
            changed = false;
            for (int spanIndex = 0; (spanIndex < orderCount); spanIndex = (spanIndex + 1)) {
                if ((spans[spanIndex] == -1)) {
                    int parentBranch;
                    int span;
                    bool ready;
                    parentBranch = order[spanIndex];
                    span = 0;
                    ready = true;
                    // The scan stops at the first child without a span, which leaves this branch
                    // for a later pass.
                    for (int childIndex = 0; ((childIndex < orderCount) 
                                && ready); childIndex = (childIndex + 1)) {
                        EventNode child;
                        child = model.GetEtBranch(order[childIndex]);
                        if ((child.ParentIndex == parentBranch)) {
                            if ((spans[childIndex] == -1)) {
                                ready = false;
                            }
                            else {
                                span = (span + spans[childIndex]);
                            }
                        }
                    }
                    if (ready) {
                        // A branch with no included children still occupies one row.
                        if ((span == 0)) {
                            span = 1;
                        }
                        spans[spanIndex] = span;
                        changed = true;
                    }
                }
            }
        }
        while (changed);
        EventNode rootBranch;
        rootBranch = model.GetEtBranch(rootIndex);
        // The root is centred vertically in the body below the header: headerHeight plus half of
        // columnCount cell rows.
        rootBranch.SecondaryStats.Y = (headerHeight + (columnCount 
                    * (0.5 * CellHeight)));
        int childColumnCount;
        int groupIndex;
        int offset;
        // childColumnCount bounds the tree columns visited below; only parents whose PrimaryIndex
        // falls in that range have their children placed.
        childColumnCount = FaultTreeModel.GetNextChildIndex(model, model.ScrollStep);
        groupIndex = FaultTreeModel.FindGroupIndex(model, model.ScrollStep);
        // Item counts for the shown group are synced before placement.
        EventSequence.SyncItemCounts(model, groupIndex);
        // Parents are processed column by column, so a parent in a lower column has its Y set
        // before its children are placed from it.
        for (int treeColumn = 0; (treeColumn < childColumnCount); treeColumn = (treeColumn + 1)) {
            for (int parentPosition = 0; (parentPosition < orderCount); parentPosition = (parentPosition + 1)) {
                int parentBranchIndex;
                EventNode parentBranch;
                parentBranchIndex = order[parentPosition];
                parentBranch = model.GetEtBranch(parentBranchIndex);
                if ((parentBranch.PrimaryIndex == treeColumn)) {
                    offset = 0;
                    for (int childPosition = 0; (childPosition < orderCount); childPosition = (childPosition + 1)) {
                        int childBranchIndex;
                        EventNode childBranch;
                        childBranchIndex = order[childPosition];
                        childBranch = model.GetEtBranch(childBranchIndex);
                        if (((childBranch.ParentIndex == parentBranchIndex) 
                                    && (childBranchIndex != rootIndex))) {
                            // Children are stacked in order and centred as a block on the parent.
                            // For example, with a parent span of 4 at Y 100, CellHeight 20 and
                            // children of spans 3 and 1, the first child goes to 100 + 20*(1.5 -
                            // 2) = 90 and the second to 100 + 20*(3 + 0.5 - 2) = 130.
                            childBranch.SecondaryStats.Y = (parentBranch.SecondaryStats.Y + (CellHeight * ((offset + (spans[childPosition] * 0.5)) - (spans[parentPosition] * 0.5))));
                            offset = (offset + spans[childPosition]);
                        }
                    }
                }
            }
        }
        // Every branch, included or not, loses its X extent and lock. Branches that are not placed
        // therefore end up at X 0 and unlocked.
        for (int branchIndex = 0; (branchIndex < model.EtBranchCount()); branchIndex = (branchIndex + 1)) {
            EventNode resetBranch;
            resetBranch = model.GetEtBranch(branchIndex);
            resetBranch.PrimaryStats.X = 0;
            resetBranch.SecondaryStats.X = 0;
            resetBranch.IsLocked = false;
        }
        // X extents chain from parent to child. Because order lists parents first, a parent's end
        // X is already set when its child reads it, so each branch is one CellWidth right of its
        // parent.
        for (int position = 0; (position < orderCount); position = (position + 1)) {
            int branchIndex;
            EventNode branch;
            branchIndex = order[position];
            branch = model.GetEtBranch(branchIndex);
            if ((branchIndex == rootIndex)) {
                // The root spans the first column and is drawn flat, so its start Y equals its end
                // Y.
                branch.PrimaryStats.X = 0;
                branch.SecondaryStats.X = (0 + CellWidth);
                branch.PrimaryStats.Y = branch.SecondaryStats.Y;
                branch.IsLocked = true;
            }
            else if ((spans[position] != -1)) {
                // A non-root branch starts at its parent's end point and ends one cell to the
                // right at its own Y. Branches whose span stayed -1 are not placed.
                EventNode parent;
                parent = model.GetEtBranch(branch.ParentIndex);
                branch.PrimaryStats.X = parent.SecondaryStats.X;
                branch.PrimaryStats.Y = parent.SecondaryStats.Y;
                branch.SecondaryStats.X = (branch.PrimaryStats.X + CellWidth);
                branch.IsLocked = true;
            }
        }
    }
    /// <summary>
    /// Clears the header highlight state that DrawDiagram2 tests. Setting both indices to -1 means
    /// no group or column can match.
    /// </summary>
    public static void ResetSelection() {
        SelectedObjectType = FaultTreeModel.ObjectType.NULLOBJECT;
        DragCount = -1;
        FillColorIndex = -1;
    }
    /// <summary>
    /// Sizes each resizable label image in grid units. Labels with a group index of -1, images in
    /// other display modes, and images with a zero or negative dimension keep their current size.
    /// </summary>
    public static void UpdateNodeSizes() {
        FaultTreeModel model;
        model = StartupManager.GetCurrentProject();
        int i;
        Annotation annotation;
        ImageItem image;
        for (i = 0; (i < model.EtLabelCount()); i = (i + 1)) {
            annotation = model.GetEtLabel(i);
            if ((annotation.groupIndex != -1)) {
                image = model.GetLibraryBitmap(annotation.groupIndex);
                if ((image.Mode == ImageItem.DisplayMode.Resize)) {
                    Size size;
                    size = image.GetImageSize();
                    if (((size.Width > 0) 
                                && (size.Height > 0))) {
                        // Pixel sizes are divided by the cell size. For example, a 120-pixel-wide
                        // image with CellWidth 60 becomes 2 columns wide.
                        annotation.lineWidth = ToModelX(size.Width);
                        annotation.lineSpacing = ToModelY(size.Height);
                    }
                }
            }
        }
    }
    public static Point2D FromFloatPoint(PointF2D point) {
        Point2D result;
        result = new Point2D();
        result.X = point.X;
        result.Y = point.Y;
        return result;
    }
    public static Point2D CreateDoublePoint(float x, float y) {
        Point2D result;
        result = new Point2D();
        result.X = x;
        result.Y = y;
        return result;
    }
    public static double ToDouble(float value) {
        return value;
    }
    /// <summary>
    /// Narrows double coordinates to float, so very large or very precise values lose precision.
    /// </summary>
    public static PointF2D ToFloatPoint(Point2D point) {
        PointF2D result;
        result = new PointF2D();
        result.X = (float)point.X;
        result.Y = (float)point.Y;
        return result;
    }
    /// <summary>
    /// Takes double inputs so layout values can be passed directly; the result is narrowed to float
    /// for GDI+ drawing.
    /// </summary>
    public static PointF2D CreateFloatPoint(double x, double y) {
        PointF2D result;
        result = new PointF2D();
        result.X = (float)x;
        result.Y = (float)y;
        return result;
    }
    public static float ToFloat(double value) {
        return (float)value;
    }
    /// <summary>
    /// Converts a canvas point to grid units. It removes the on-screen vertical centring offset
    /// used by ModelToScreen and divides by the cell size. This always uses the canvas height,
    /// never the page height.
    /// </summary>
    public static Point2D ScreenToModel(Point2D point) {
        Point2D result;
        double verticalOffset;
        result = new Point2D();
        verticalOffset = ((Canvas.Height - headerHeight) * 0.5);
        result.X = (point.X / CellWidth);
        result.Y = ((point.Y - verticalOffset) 
                    / CellHeight);
        return result;
    }
    /// <summary>
    /// Converts a length rather than a point, so no centring offset is applied; UpdateNodeSizes
    /// relies on this for image sizes.
    /// </summary>
    public static double ToModelX(double x) {
        return (x / CellWidth);
    }
    public static double ToModelY(double y) {
        return (y / CellHeight);
    }
    /// <summary>
    /// Maps grid units to drawing units and centres the model's Y = 0 line in the space below the
    /// header, using the page height when printing. For example, with a canvas height of 500 and
    /// headerHeight 40 the offset is 230, so model Y 2 with CellHeight 20 maps to 270.
    /// </summary>
    public static Point2D ModelToScreen(Point2D point) {
        Point2D result;
        double verticalOffset;
        result = new Point2D();
        verticalOffset = 0;
        if (isPrinting) {
            verticalOffset = ((ReportDatabaseBuilder.pageHeight - headerHeight) * 0.5);
        }
        else {
            verticalOffset = ((Canvas.Height - headerHeight) * 0.5);
        }
        result.X = (point.X * CellWidth);
        result.Y = (verticalOffset + (point.Y * CellHeight));
        return result;
    }
    /// <summary>
    /// Length counterpart of ModelToScreen, without the vertical centring offset.
    /// </summary>
    public static double ToScreenX(double x) {
        return (x * CellWidth);
    }
    public static double ToScreenY(double y) {
        return (y * CellHeight);
    }
    /// <summary>
    /// Widens the float point to double and then passes it through SnapToGrid.
    /// </summary>
    public static Point2D ToModelPoint(PointF2D point) {
        Point2D modelPoint;
        modelPoint = FromFloatPoint(point);
        return SnapToGrid(modelPoint);
    }
    /// <summary>
    /// Has the same effect as passing the point to SnapToGrid directly.
    /// </summary>
    public static Point2D NormalizePoint(Point2D point) {
        return SnapToGrid(point);
    }
}
