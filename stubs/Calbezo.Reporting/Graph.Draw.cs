// Stand-in for the maker's reporting library (Calbezo.Reporting.Graphs.Graph): drawing with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.DrawLine;
using Calbezo.Reporting.Graphs.PieChart;
using Calbezo.Reporting.Graphs.Style;
using DataPoint = Calbezo.Reporting.Graphs.Data.Point;
using GdiColor = System.Drawing.Color;

namespace Calbezo.Reporting.Graphs
{
    public partial class Graph
    {
        private void Draw(Graphics graphics)
        {
            GraphDesign d = Design;
            graphics.FillRectangle(Brushes.White, 0f, 0f, Size.Width, Size.Height);
            if (!titleRect.IsEmpty)
            {
                DrawText(graphics, d.TitleTop.Text, d.TitleTop.Font, titleRect, StringAlignment.Center, StringAlignment.Near);
            }
            if (!pieOnly)
            {
                DrawGrids(graphics);
            }
            GraphicsState state = graphics.Save();
            graphics.SetClip(pieOnly ? new RectangleF(0f, 0f, Size.Width, Size.Height) : RectangleF.Inflate(plotRect, 0.02f, 0.02f));
            // Bars and pies first, then the lines and symbols of every group over them.
            for (int pass = 0; pass < 2; pass++)
            {
                for (int g = 0; g < d.DataGroups.Count; g++)
                {
                    DataGroup group = d.DataGroups[g];
                    if (IsPie(group))
                    {
                        if (pass == 0)
                        {
                            DrawPie(graphics, group);
                        }
                    }
                    else if (IsHorizontal(group))
                    {
                        if (pass == 0)
                        {
                            DrawHorizontalBars(graphics, group);
                        }
                    }
                    else
                    {
                        DrawGroup(graphics, group, pass == 0);
                    }
                }
            }
            DrawLimitLines(graphics);
            graphics.Restore(state);
            if (!pieOnly)
            {
                using (Pen frame = new Pen(GdiColor.Black, 0f))
                {
                    graphics.DrawRectangle(frame, plotRect.X, plotRect.Y, plotRect.Width, plotRect.Height);
                }
                DrawAxis(graphics, xBottom);
                DrawAxis(graphics, xTop);
                DrawAxis(graphics, yLeft);
                DrawAxis(graphics, yRight);
            }
            DrawLegend(graphics);
            foreach (Calbezo.Reporting.Drawing.TextBox box in d.Textboxes)
            {
                box.Render(graphics);
            }
        }

        private static void DrawText(Graphics graphics, string text, Calbezo.Reporting.Drawing.Font font, RectangleF rect, StringAlignment horizontal, StringAlignment vertical)
        {
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(font.Color.ToColor()))
            {
                format.Alignment = horizontal;
                format.LineAlignment = vertical;
                format.FormatFlags = StringFormatFlags.NoClip;
                TextDrawing.Draw(graphics, text, font.ToFont(), brush, rect, format);
            }
        }

        private static void DrawText(Graphics graphics, string text, Calbezo.Reporting.Drawing.Font font, PointF at, StringAlignment horizontal, StringAlignment vertical, float angle)
        {
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(font.Color.ToColor()))
            {
                format.Alignment = horizontal;
                format.LineAlignment = vertical;
                format.FormatFlags = StringFormatFlags.NoClip | StringFormatFlags.NoWrap;
                TextDrawing.Draw(graphics, text, font.ToFont(), brush, at, format, angle);
            }
        }

        // ---------------------------------------------------------------- axes and grids

        private void DrawGrids(Graphics graphics)
        {
            foreach (Scale scale in new Scale[] { xBottom, yLeft, xTop, yRight })
            {
                Axis axis = scale.Axis;
                if (!axis.Shown || !scale.Used && (scale == xTop || scale == yRight))
                {
                    continue;
                }
                if (axis.MinorGrid.GridOn || axis.MediumGrid.GridOn)
                {
                    using (Pen pen = new Pen(GdiColor.Gainsboro, 0f))
                    {
                        pen.DashStyle = axis.MinorGrid.DashStyle;
                        foreach (double v in scale.Minor)
                        {
                            GridLine(graphics, pen, scale, v);
                        }
                    }
                }
                if (axis.MajorGrid.GridOn)
                {
                    using (Pen pen = new Pen(GdiColor.DarkGray, 0f))
                    {
                        pen.DashStyle = axis.MajorGrid.DashStyle;
                        foreach (double v in scale.Major)
                        {
                            GridLine(graphics, pen, scale, v);
                        }
                    }
                }
            }
        }

        private void GridLine(Graphics graphics, Pen pen, Scale scale, double value)
        {
            float p = scale.ToPage(value);
            if (scale.Vertical)
            {
                graphics.DrawLine(pen, plotRect.Left, p, plotRect.Right, p);
            }
            else
            {
                graphics.DrawLine(pen, p, plotRect.Top, p, plotRect.Bottom);
            }
        }

        private void DrawAxis(Graphics graphics, Scale scale)
        {
            Axis axis = scale.Axis;
            if (!axis.Shown)
            {
                return;
            }
            bool far = scale == xTop || scale == yRight;
            float tick = TickLength(axis);
            float minorTick = axis.MinorTick.Length > 0f ? axis.MinorTick.Length : tick / 2f;
            Calbezo.Reporting.Drawing.Font font = axis.Title.Font;
            using (Pen pen = new Pen(GdiColor.Black, 0f))
            {
                for (int i = 0; i < scale.Major.Count; i++)
                {
                    float p = scale.ToPage(scale.Major[i]);
                    if (p < scale.Start - 0.001f || p > scale.Start + scale.Length + 0.001f)
                    {
                        continue;
                    }
                    string label = scale.Labels[i];
                    if (scale.Vertical)
                    {
                        float x = far ? plotRect.Right : plotRect.Left;
                        float dir = far ? 1f : -1f;
                        graphics.DrawLine(pen, x, p, x + dir * tick, p);
                        DrawText(graphics, label, font, new PointF(x + dir * (tick + 0.03f), p), far ? StringAlignment.Near : StringAlignment.Far, StringAlignment.Center, 0f);
                    }
                    else
                    {
                        float y = far ? plotRect.Top : plotRect.Bottom;
                        float dir = far ? -1f : 1f;
                        graphics.DrawLine(pen, p, y, p, y + dir * tick);
                        PointF at = new PointF(p, y + dir * (tick + 0.02f));
                        if (scale.RotateLabels)
                        {
                            DrawText(graphics, label, font, at, far ? StringAlignment.Near : StringAlignment.Far, StringAlignment.Center, -90f);
                        }
                        else
                        {
                            DrawText(graphics, label, font, at, StringAlignment.Center, far ? StringAlignment.Far : StringAlignment.Near, 0f);
                        }
                    }
                }
                foreach (double v in scale.Minor)
                {
                    float p = scale.ToPage(v);
                    if (scale.Vertical)
                    {
                        float x = far ? plotRect.Right : plotRect.Left;
                        graphics.DrawLine(pen, x, p, x + (far ? 1f : -1f) * minorTick, p);
                    }
                    else
                    {
                        float y = far ? plotRect.Top : plotRect.Bottom;
                        graphics.DrawLine(pen, p, y, p, y + (far ? -1f : 1f) * minorTick);
                    }
                }
            }
            if (axis.Title.Shown && !string.IsNullOrEmpty(axis.Title.Text))
            {
                if (scale.Vertical)
                {
                    float x = far ? Math.Min(Size.Width - 0.05f, plotRect.Right + tick + scale.LabelWidth + 0.08f) : Math.Max(0.05f, plotRect.Left - tick - scale.LabelWidth - 0.08f);
                    DrawText(graphics, axis.Title.Text, font, new PointF(x, plotRect.Top + plotRect.Height / 2f), StringAlignment.Center, StringAlignment.Far, far ? 90f : -90f);
                }
                else
                {
                    float labels = scale.RotateLabels ? Math.Min(scale.LabelWidth, Size.Height * 0.35f) : scale.LabelHeight;
                    float y = far ? plotRect.Top - tick - labels - 0.04f : plotRect.Bottom + tick + labels + 0.04f;
                    DrawText(graphics, axis.Title.Text, font, new PointF(plotRect.Left + plotRect.Width / 2f, y), StringAlignment.Center, far ? StringAlignment.Far : StringAlignment.Near, 0f);
                }
            }
        }

        // ---------------------------------------------------------------- data

        private static Pen LinePen(LineStyle style)
        {
            Pen pen = new Pen(style.Color.ToColor(), Math.Max(1, style.Width) / 96f);
            pen.DashStyle = style.DashStyle;
            return pen;
        }

        private static Brush FillBrush(Line line)
        {
            return new SolidBrush(line.Appearance.Fill.ForeColor.ToColor());
        }

        private void DrawGroup(Graphics graphics, DataGroup group, bool barsOnly)
        {
            Scale xs = XScale(group);
            Scale ys = YScale(group);
            GraphType type = group.Style.Type;
            bool symbols = group.Style.Symbol || type == GraphType.Scatter || type == GraphType.XValuesYValuesNoConnectingLine;
            bool connect = type != GraphType.Scatter && type != GraphType.XValuesYValuesNoConnectingLine;
            List<Line> barLines = new List<Line>();
            for (int l = 0; l < group.Data.Lines.Count; l++)
            {
                Line line = group.Data.Lines[l];
                if (IsBar(group) || IsHistogram(line))
                {
                    barLines.Add(line);
                }
            }
            if (barsOnly)
            {
                if (barLines.Count > 0)
                {
                    DrawVerticalBars(graphics, group, barLines, xs, ys);
                }
                return;
            }
            for (int l = 0; l < group.Data.Lines.Count; l++)
            {
                Line line = group.Data.Lines[l];
                if (barLines.Contains(line))
                {
                    continue;
                }
                List<PointF> run = new List<PointF>();
                List<List<PointF>> runs = new List<List<PointF>>();
                runs.Add(run);
                for (int p = 0; p < line.Count; p++)
                {
                    DataPoint point = line[p];
                    double x = xs.ToAxis(point.X);
                    double y = ys.ToAxis(point.Y);
                    if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y))
                    {
                        run = new List<PointF>();
                        runs.Add(run);
                        continue;
                    }
                    PointF page = new PointF(xs.ToPage(x), ys.ToPage(y));
                    run.Add(page);
                    AddHit(graphics, group, l, p, page);
                }
                if (connect)
                {
                    using (Pen pen = LinePen(line.Appearance.LineStyle))
                    {
                        foreach (List<PointF> part in runs)
                        {
                            DrawRun(graphics, pen, part, type == GraphType.Step ? SmoothType.Horizontal : line.Appearance.LineStyle.Smooth);
                        }
                    }
                }
                if (symbols)
                {
                    foreach (List<PointF> part in runs)
                    {
                        foreach (PointF page in part)
                        {
                            DrawSymbol(graphics, line.Appearance.Symbol, page);
                        }
                    }
                }
            }
        }

        private static void DrawRun(Graphics graphics, Pen pen, List<PointF> points, SmoothType smooth)
        {
            if (points.Count < 2)
            {
                return;
            }
            if (smooth == SmoothType.Horizontal)
            {
                List<PointF> steps = new List<PointF>();
                for (int i = 0; i < points.Count; i++)
                {
                    if (i > 0)
                    {
                        steps.Add(new PointF(points[i].X, points[i - 1].Y));
                    }
                    steps.Add(points[i]);
                }
                graphics.DrawLines(pen, steps.ToArray());
            }
            else if (smooth != SmoothType.Normal && points.Count > 2)
            {
                graphics.DrawLines(pen, Curve(points, 0.5f));
            }
            else
            {
                graphics.DrawLines(pen, points.ToArray());
            }
        }

        /// <summary>
        /// Points along the cardinal spline through the given points, the curve Graphics.DrawCurve
        /// draws (which Mono's GDI+ misplaces when the page unit is not the pixel).
        /// </summary>
        private static PointF[] Curve(List<PointF> points, float tension)
        {
            const int steps = 12;
            List<PointF> curve = new List<PointF>();
            curve.Add(points[0]);
            for (int i = 0; i < points.Count - 1; i++)
            {
                PointF p0 = points[Math.Max(0, i - 1)];
                PointF p1 = points[i];
                PointF p2 = points[i + 1];
                PointF p3 = points[Math.Min(points.Count - 1, i + 2)];
                PointF b1 = new PointF(p1.X + tension / 3f * (p2.X - p0.X), p1.Y + tension / 3f * (p2.Y - p0.Y));
                PointF b2 = new PointF(p2.X - tension / 3f * (p3.X - p1.X), p2.Y - tension / 3f * (p3.Y - p1.Y));
                for (int k = 1; k <= steps; k++)
                {
                    float t = (float)k / steps;
                    float u = 1f - t;
                    float a = u * u * u;
                    float b = 3f * u * u * t;
                    float c = 3f * u * t * t;
                    float e = t * t * t;
                    curve.Add(new PointF(a * p1.X + b * b1.X + c * b2.X + e * p2.X, a * p1.Y + b * b1.Y + c * b2.Y + e * p2.Y));
                }
            }
            return curve.ToArray();
        }

        private static void DrawSymbol(Graphics graphics, Symbol symbol, PointF at)
        {
            float size = (symbol.Size > 0f ? symbol.Size : 5f) / 72f;
            if (symbol.Type == Symbol.SymbolType.LargeSquareFilled)
            {
                size *= 1.6f;
            }
            RectangleF box = new RectangleF(at.X - size / 2f, at.Y - size / 2f, size, size);
            using (Brush brush = new SolidBrush(symbol.BackColor.ToColor()))
            using (Pen pen = new Pen(symbol.ForeColor.ToColor(), 0f))
            {
                if (symbol.Type == Symbol.SymbolType.Circle)
                {
                    graphics.FillEllipse(brush, box);
                    graphics.DrawEllipse(pen, box);
                }
                else if (symbol.Type == Symbol.SymbolType.Graphic)
                {
                    PointF[] diamond = new PointF[] { new PointF(at.X, box.Top), new PointF(box.Right, at.Y), new PointF(at.X, box.Bottom), new PointF(box.Left, at.Y) };
                    graphics.FillPolygon(brush, diamond);
                    graphics.DrawPolygon(pen, diamond);
                }
                else
                {
                    graphics.FillRectangle(brush, box);
                    graphics.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                }
            }
        }

        /// <summary>The smallest distance between neighbouring positions, for the width of a bar slot.</summary>
        private static double Spacing(List<double> positions)
        {
            positions.Sort();
            double spacing = double.MaxValue;
            for (int i = 1; i < positions.Count; i++)
            {
                double gap = positions[i] - positions[i - 1];
                if (gap > 1e-12 && gap < spacing)
                {
                    spacing = gap;
                }
            }
            return spacing == double.MaxValue ? 1.0 : spacing;
        }

        private static double Baseline(Scale scale)
        {
            return scale.Log ? scale.Min : Math.Max(scale.Min, Math.Min(scale.Max, 0.0));
        }

        private void DrawVerticalBars(Graphics graphics, DataGroup group, List<Line> lines, Scale xs, Scale ys)
        {
            List<double> positions = new List<double>();
            foreach (Line line in lines)
            {
                for (int p = 0; p < line.Count; p++)
                {
                    positions.Add(xs.ToAxis(line[p].X));
                }
            }
            double slot = Spacing(positions) * 0.8;
            bool stacked = group.Style.Stacked && lines.Count > 1;
            Dictionary<double, double> stackTop = new Dictionary<double, double>();
            for (int l = 0; l < lines.Count; l++)
            {
                Line line = lines[l];
                int lineIndex = group.Data.Lines.IndexOf(line);
                for (int p = 0; p < line.Count; p++)
                {
                    DataPoint point = line[p];
                    double x = xs.ToAxis(point.X);
                    if (double.IsNaN(x))
                    {
                        continue;
                    }
                    double left = x - slot / 2.0;
                    double width = slot;
                    double bottomValue = 0.0;
                    double topValue = point.Y;
                    if (stacked)
                    {
                        stackTop.TryGetValue(x, out bottomValue);
                        topValue = bottomValue + point.Y;
                        stackTop[x] = topValue;
                    }
                    else if (lines.Count > 1)
                    {
                        width = slot / lines.Count;
                        left += l * width;
                    }
                    double y0 = stacked && bottomValue != 0.0 ? ys.ToAxis(bottomValue) : Baseline(ys);
                    double y1 = ys.ToAxis(topValue);
                    if (double.IsNaN(y1) || double.IsNaN(y0))
                    {
                        continue;
                    }
                    float px0 = xs.ToPage(left);
                    float px1 = xs.ToPage(left + width);
                    float py0 = ys.ToPage(y0);
                    float py1 = ys.ToPage(y1);
                    RectangleF bar = RectangleF.FromLTRB(Math.Min(px0, px1), Math.Min(py0, py1), Math.Max(px0, px1), Math.Max(py0, py1));
                    DrawBar(graphics, line, bar);
                    AddHit(graphics, group, lineIndex, p, new PointF(bar.Left + bar.Width / 2f, py1));
                }
            }
        }

        private void DrawHorizontalBars(Graphics graphics, DataGroup group)
        {
            Scale xs = XScale(group);
            Scale ys = YScale(group);
            int count = group.Data.Lines.Count;
            for (int l = 0; l < count; l++)
            {
                Line line = group.Data.Lines[l];
                for (int p = 0; p < line.Count; p++)
                {
                    double value = xs.ToAxis(line[p].Y);
                    if (double.IsNaN(value))
                    {
                        continue;
                    }
                    double height = 0.8 / count;
                    double top = p - 0.4 + l * height;
                    float px0 = xs.ToPage(Baseline(xs));
                    float px1 = xs.ToPage(value);
                    float py0 = ys.ToPage(top);
                    float py1 = ys.ToPage(top + height);
                    RectangleF bar = RectangleF.FromLTRB(Math.Min(px0, px1), Math.Min(py0, py1), Math.Max(px0, px1), Math.Max(py0, py1));
                    DrawBar(graphics, line, bar);
                    AddHit(graphics, group, l, p, new PointF(px1, bar.Top + bar.Height / 2f));
                }
            }
        }

        private static void DrawBar(Graphics graphics, Line line, RectangleF bar)
        {
            if (line.Appearance.Fill.Type != Fill.FillType.None)
            {
                using (Brush brush = FillBrush(line))
                {
                    graphics.FillRectangle(brush, bar);
                }
            }
            using (Pen pen = new Pen(line.Appearance.Fill.Type == Fill.FillType.None ? line.Appearance.LineStyle.Color.ToColor() : GdiColor.DimGray, 0f))
            {
                graphics.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
            }
        }

        private void DrawPie(Graphics graphics, DataGroup group)
        {
            List<DataPoint> points = new List<DataPoint>();
            List<int[]> indexes = new List<int[]>();
            double total = 0.0;
            for (int l = 0; l < group.Data.Lines.Count; l++)
            {
                for (int p = 0; p < group.Data.Lines[l].Count; p++)
                {
                    DataPoint point = group.Data.Lines[l][p];
                    if (point.Y > 0.0 && !double.IsInfinity(point.Y))
                    {
                        points.Add(point);
                        indexes.Add(new int[] { l, p });
                        total += point.Y;
                    }
                }
            }
            if (total <= 0.0)
            {
                return;
            }
            Location labels = group.PieChart.Labels;
            Label.OrientationType orientation = labels.Orientation;
            bool outside = orientation == Label.OrientationType.Outside || orientation == Label.OrientationType.Leader || orientation == Label.OrientationType.LegendOrientation || orientation == Label.OrientationType.LabelAbove || orientation == Label.OrientationType.Aligned;
            float radius = Math.Min(plotRect.Width, plotRect.Height) * (labels.Shown && outside ? 0.36f : 0.46f);
            PointF centre = new PointF(plotRect.Left + plotRect.Width / 2f, plotRect.Top + plotRect.Height / 2f);
            RectangleF circle = new RectangleF(centre.X - radius, centre.Y - radius, 2f * radius, 2f * radius);
            float start = -90f;
            Calbezo.Reporting.Drawing.Font font = Design.XaxisBottom.Title.Font;
            for (int i = 0; i < points.Count; i++)
            {
                float sweep = (float)(360.0 * points[i].Y / total);
                using (Brush brush = new SolidBrush(SliceColor(group, i)))
                {
                    graphics.FillPie(brush, circle.X, circle.Y, circle.Width, circle.Height, start, Math.Max(sweep, 0.01f));
                }
                using (Pen pen = new Pen(GdiColor.White, 0f))
                {
                    graphics.DrawPie(pen, circle.X, circle.Y, circle.Width, circle.Height, start, Math.Max(sweep, 0.01f));
                }
                double middle = (start + sweep / 2f) * Math.PI / 180.0;
                float cos = (float)Math.Cos(middle);
                float sin = (float)Math.Sin(middle);
                PointF inner = new PointF(centre.X + cos * radius * 0.65f, centre.Y + sin * radius * 0.65f);
                AddHit(graphics, group, indexes[i][0], indexes[i][1], inner);
                if (labels.Shown)
                {
                    string text = !string.IsNullOrEmpty(points[i].XLabel) ? points[i].XLabel : points[i].Y.ToString("G4");
                    if (outside)
                    {
                        PointF edge = new PointF(centre.X + cos * radius, centre.Y + sin * radius);
                        PointF label = new PointF(centre.X + cos * radius * 1.12f, centre.Y + sin * radius * 1.12f);
                        if (orientation == Label.OrientationType.Leader)
                        {
                            using (Pen pen = new Pen(GdiColor.Gray, 0f))
                            {
                                graphics.DrawLine(pen, edge, label);
                            }
                        }
                        DrawText(graphics, text, font, label, cos >= 0f ? StringAlignment.Near : StringAlignment.Far, StringAlignment.Center, 0f);
                    }
                    else
                    {
                        float angle = 0f;
                        if (orientation == Label.OrientationType.Radial || orientation == Label.OrientationType.Parallel)
                        {
                            angle = (float)(middle * 180.0 / Math.PI);
                            if (cos < 0f)
                            {
                                angle += 180f;
                            }
                        }
                        else if (orientation == Label.OrientationType.Vertical || orientation == Label.OrientationType.Perpendicular)
                        {
                            angle = -90f;
                        }
                        DrawText(graphics, text, font, inner, StringAlignment.Center, StringAlignment.Center, angle);
                    }
                }
                start += sweep;
            }
        }

        private void DrawLimitLines(Graphics graphics)
        {
            for (int i = 0; i < Design.LimitLines.Count; i++)
            {
                LimitLine limit = Design.LimitLines[i];
                if (!limit.Shown)
                {
                    continue;
                }
                bool horizontal = limit.AxisAttachment == LimitLine.AxisAttachmentType.Horizontal;
                Scale scale = horizontal ? yLeft : xBottom;
                float position;
                if (limit.ScaleMode == LimitLine.ScaleModeType.Chart)
                {
                    position = horizontal ? plotRect.Bottom - (float)limit.Value * plotRect.Height : plotRect.Left + (float)limit.Value * plotRect.Width;
                }
                else
                {
                    position = scale.ToPage(limit.Value);
                }
                using (Pen pen = LinePen(limit.Line))
                {
                    if (horizontal)
                    {
                        graphics.DrawLine(pen, plotRect.Left, position, plotRect.Right, position);
                    }
                    else
                    {
                        graphics.DrawLine(pen, position, plotRect.Top, position, plotRect.Bottom);
                    }
                }
                if (string.IsNullOrEmpty(limit.Text))
                {
                    continue;
                }
                bool opposite = limit.TitlePosition == LimitLine.TitlePositionType.OppositeAxis;
                if (horizontal)
                {
                    PointF at = new PointF(opposite ? plotRect.Right - 0.05f : plotRect.Left + plotRect.Width / 2f, position - 0.02f);
                    DrawText(graphics, limit.Text, limit.Font, at, opposite ? StringAlignment.Far : StringAlignment.Center, StringAlignment.Far, 0f);
                }
                else
                {
                    PointF at = new PointF(position + 0.02f, opposite ? plotRect.Top + 0.05f : plotRect.Top + plotRect.Height / 2f);
                    DrawText(graphics, limit.Text, limit.Font, at, StringAlignment.Near, StringAlignment.Near, 0f);
                }
            }
        }

        // ---------------------------------------------------------------- legend

        private void DrawLegend(Graphics graphics)
        {
            if (legendRect.IsEmpty)
            {
                return;
            }
            Legend legend = Design.Legend;
            graphics.FillRectangle(Brushes.White, legendRect);
            using (Pen pen = new Pen(GdiColor.Gray, 0f))
            {
                graphics.DrawRectangle(pen, legendRect.X, legendRect.Y, legendRect.Width, legendRect.Height);
            }
            float y = legendRect.Top + 0.05f;
            if (legend.Title.Shown && !string.IsNullOrEmpty(legend.Title.Text))
            {
                DrawText(graphics, legend.Title.Text, legend.Title.Font, new PointF(legendRect.Left + legendRect.Width / 2f, y), StringAlignment.Center, StringAlignment.Near, 0f);
                y += 0.25f;
            }
            List<KeyValuePair<string, System.Drawing.Color>> slices;
            List<KeyValuePair<string, Line>> entries = LegendEntries(out slices);
            Calbezo.Reporting.Drawing.Font font = new Calbezo.Reporting.Drawing.Font(legend.Title.Font.Name, legend.Title.Font.Size, FontStyle.Regular, legend.Title.Font.Color);
            float x = legendRect.Left + 0.08f;
            foreach (KeyValuePair<string, Line> entry in entries)
            {
                Line line = entry.Value;
                float middle = y + 0.1f;
                DataGroup group = GroupOf(line);
                if (group != null && (IsBar(group) || IsHistogram(line) || IsHorizontal(group)))
                {
                    DrawBar(graphics, line, new RectangleF(x + 0.05f, middle - 0.06f, 0.2f, 0.12f));
                }
                else
                {
                    using (Pen pen = LinePen(line.Appearance.LineStyle))
                    {
                        graphics.DrawLine(pen, x, middle, x + 0.3f, middle);
                    }
                    if (group != null && (group.Style.Symbol || group.Style.Type == GraphType.Scatter || group.Style.Type == GraphType.XValuesYValuesNoConnectingLine))
                    {
                        DrawSymbol(graphics, line.Appearance.Symbol, new PointF(x + 0.15f, middle));
                    }
                }
                DrawText(graphics, entry.Key, font, new PointF(x + 0.38f, middle), StringAlignment.Near, StringAlignment.Center, 0f);
                y += 0.2f;
            }
            foreach (KeyValuePair<string, System.Drawing.Color> slice in slices)
            {
                float middle = y + 0.1f;
                using (Brush brush = new SolidBrush(slice.Value))
                {
                    graphics.FillRectangle(brush, x, middle - 0.06f, 0.15f, 0.12f);
                }
                DrawText(graphics, slice.Key, font, new PointF(x + 0.22f, middle), StringAlignment.Near, StringAlignment.Center, 0f);
                y += 0.2f;
            }
        }

        private DataGroup GroupOf(Line line)
        {
            foreach (DataGroup group in Design.DataGroups)
            {
                if (group.Data.Lines.IndexOf(line) >= 0)
                {
                    return group;
                }
            }
            return null;
        }
    }
}
