// Stand-in for the maker's reporting library (Calbezo.Reporting.Graphs.Graph): layout and drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.DrawLine;
using Calbezo.Reporting.Graphs.PieChart;
using Calbezo.Reporting.Graphs.Style;
using DataPoint = Calbezo.Reporting.Graphs.Data.Point;

namespace Calbezo.Reporting.Graphs
{
    public partial class Graph
    {
        /// <summary>The scale of one axis: its range in axis units (base-10 logarithms on a log axis) and its labels.</summary>
        private sealed class Scale
        {
            public Axis Axis;
            public bool Vertical;
            public bool Log;
            public bool Category;
            public bool Used;
            public double Min;
            public double Max = 1.0;
            public readonly List<double> Major = new List<double>();
            public readonly List<string> Labels = new List<string>();
            public readonly List<double> Minor = new List<double>();
            public float Start;
            public float Length = 1f;
            public float LabelWidth;
            public float LabelHeight;
            public bool RotateLabels;

            public double ToAxis(double value)
            {
                if (Log)
                {
                    return value > 0.0 ? Math.Log10(value) : double.NaN;
                }
                return value;
            }

            /// <summary>Page position of an axis value; vertical axes grow upwards, text axes downwards.</summary>
            public float ToPage(double axisValue)
            {
                double fraction = Max > Min ? (axisValue - Min) / (Max - Min) : 0.5;
                if (Vertical && !Category)
                {
                    return Start + Length - (float)(fraction * Length);
                }
                return Start + (float)(fraction * Length);
            }
        }

        private Scale xBottom;
        private Scale xTop;
        private Scale yLeft;
        private Scale yRight;
        private RectangleF titleRect;
        private RectangleF plotRect;
        private RectangleF legendRect;
        private bool pieOnly;

        private Scale XScale(DataGroup group)
        {
            return group.XAxisAttachment == DataGroup.XAxisAttachmentType.Top ? xTop : xBottom;
        }

        private Scale YScale(DataGroup group)
        {
            return group.YAxisAttachment == DataGroup.YAxisAttachmentType.Right ? yRight : yLeft;
        }

        private bool IsPie(DataGroup group)
        {
            return !XScale(group).Axis.Shown && !YScale(group).Axis.Shown;
        }

        private static bool IsBar(DataGroup group)
        {
            GraphType type = group.Style.Type;
            return type == GraphType.Bar || type == GraphType.Flipped || type == GraphType.topbar || type == GraphType.previewscroll;
        }

        /// <summary>Bars along the X axis, one per point in order, when only the Y axis holds text.</summary>
        private bool IsHorizontal(DataGroup group)
        {
            return YScale(group).Axis.IsCategory && !XScale(group).Axis.IsCategory;
        }

        private static bool IsHistogram(Line line)
        {
            return line.Appearance.Symbol.Type == Symbol.SymbolType.Histogram;
        }

        // ---------------------------------------------------------------- layout

        private void Layout(Graphics graphics)
        {
            GraphDesign d = Design;
            xBottom = NewScale(d.XaxisBottom, false);
            xTop = NewScale(d.XaxisTop, false);
            yLeft = NewScale(d.YaxisLeft, true);
            yRight = NewScale(d.YaxisRight, true);
            ComputeScales();

            float left = 0.1f;
            float top = 0.1f;
            float right = Size.Width - 0.1f;
            float bottom = Size.Height - 0.1f;
            titleRect = RectangleF.Empty;
            if (d.TitleTop.Shown && !string.IsNullOrEmpty(d.TitleTop.Text))
            {
                SizeF size = TextDrawing.Measure(graphics, d.TitleTop.Text, d.TitleTop.Font.ToFont(), right - left);
                titleRect = new RectangleF(left, top, right - left, size.Height);
                top += size.Height + 0.05f;
            }
            legendRect = RectangleF.Empty;
            if (d.Legend.Shown)
            {
                float width = d.Legend.Size.Width > 0f ? d.Legend.Size.Width : LegendWidth(graphics);
                width = Math.Min(width, Size.Width * 0.4f);
                right -= width + 0.1f;
                d.Legend.Location = new PointF(right + 0.1f, top);
                legendRect = new RectangleF(d.Legend.Location, new SizeF(width, LegendHeight(graphics)));
            }

            float leftWidth = AxisBreadth(graphics, yLeft);
            float rightWidth = AxisBreadth(graphics, yRight);
            float plotWidth = Math.Max(0.2f, right - left - leftWidth - rightWidth);
            float bottomHeight = AxisBreadth(graphics, xBottom, plotWidth);
            float topHeight = AxisBreadth(graphics, xTop, plotWidth);
            plotRect = new RectangleF(left + leftWidth, top + topHeight, plotWidth, Math.Max(0.2f, bottom - top - topHeight - bottomHeight));
            d.PlotFrame.Location = plotRect.Location;
            d.PlotFrame.Size = plotRect.Size;
            foreach (Scale scale in new Scale[] { xBottom, xTop })
            {
                scale.Start = plotRect.Left;
                scale.Length = plotRect.Width;
            }
            foreach (Scale scale in new Scale[] { yLeft, yRight })
            {
                scale.Start = plotRect.Top;
                scale.Length = plotRect.Height;
            }
        }

        private static Scale NewScale(Axis axis, bool vertical)
        {
            Scale scale = new Scale();
            scale.Axis = axis;
            scale.Vertical = vertical;
            scale.Log = axis.IsLog;
            scale.Category = axis.IsCategory;
            return scale;
        }

        private void ComputeScales()
        {
            Dictionary<Scale, List<double>> values = new Dictionary<Scale, List<double>>();
            Dictionary<Scale, SortedDictionary<double, string>> labels = new Dictionary<Scale, SortedDictionary<double, string>>();
            foreach (Scale scale in new Scale[] { xBottom, xTop, yLeft, yRight })
            {
                values[scale] = new List<double>();
                labels[scale] = new SortedDictionary<double, string>();
            }
            pieOnly = true;
            foreach (DataGroup group in Design.DataGroups)
            {
                if (IsPie(group))
                {
                    continue;
                }
                pieOnly = false;
                Scale xs = XScale(group);
                Scale ys = YScale(group);
                xs.Used = true;
                ys.Used = true;
                bool horizontal = IsHorizontal(group);
                Dictionary<double, double> stackUp = new Dictionary<double, double>();
                for (int l = 0; l < group.Data.Lines.Count; l++)
                {
                    Line line = group.Data.Lines[l];
                    bool bars = IsBar(group) || IsHistogram(line) || horizontal;
                    for (int p = 0; p < line.Count; p++)
                    {
                        DataPoint point = line[p];
                        double position = horizontal ? p : point.X;
                        Scale positionScale = horizontal ? ys : xs;
                        Scale valueScale = horizontal ? xs : ys;
                        values[positionScale].Add(position);
                        if (!string.IsNullOrEmpty(point.XLabel) && !labels[positionScale].ContainsKey(position))
                        {
                            labels[positionScale][position] = point.XLabel;
                        }
                        double value = point.Y;
                        if (bars && group.Style.Stacked && !horizontal)
                        {
                            double below;
                            stackUp.TryGetValue(position, out below);
                            value = below + point.Y;
                            stackUp[position] = value;
                        }
                        values[valueScale].Add(value);
                        if (bars && !valueScale.Log)
                        {
                            values[valueScale].Add(0.0);
                        }
                    }
                }
            }
            foreach (Scale scale in new Scale[] { xBottom, xTop, yLeft, yRight })
            {
                ComputeScale(scale, values[scale], labels[scale]);
            }
            // An axis shown without data of its own takes the scale of the axis opposite.
            ShareScale(xTop, xBottom);
            ShareScale(xBottom, xTop);
            ShareScale(yRight, yLeft);
            ShareScale(yLeft, yRight);
        }

        private static void ShareScale(Scale scale, Scale other)
        {
            if (scale.Used || !other.Used || !scale.Axis.AutoScale || scale.Category != other.Category || scale.Log != other.Log)
            {
                return;
            }
            scale.Min = other.Min;
            scale.Max = other.Max;
            scale.Major.Clear();
            scale.Major.AddRange(other.Major);
            scale.Labels.Clear();
            scale.Labels.AddRange(other.Labels);
            scale.Minor.Clear();
            scale.Minor.AddRange(other.Minor);
        }

        private static void ComputeScale(Scale scale, List<double> raw, SortedDictionary<double, string> labels)
        {
            Axis axis = scale.Axis;
            if (scale.Category)
            {
                double min = double.MaxValue;
                double max = double.MinValue;
                foreach (double v in raw)
                {
                    if (!double.IsNaN(v) && !double.IsInfinity(v))
                    {
                        min = Math.Min(min, v);
                        max = Math.Max(max, v);
                    }
                }
                if (min > max)
                {
                    min = 0.0;
                    max = 0.0;
                }
                scale.Min = min - 0.5;
                scale.Max = max + 0.5;
                foreach (KeyValuePair<double, string> label in labels)
                {
                    scale.Major.Add(label.Key);
                    scale.Labels.Add(label.Value);
                }
                return;
            }
            double low = double.MaxValue;
            double high = double.MinValue;
            foreach (double v in raw)
            {
                double a = scale.ToAxis(v);
                if (!double.IsNaN(a) && !double.IsInfinity(a))
                {
                    low = Math.Min(low, a);
                    high = Math.Max(high, a);
                }
            }
            bool auto = axis.AutoScale;
            if (!auto)
            {
                double min = scale.ToAxis(axis.Minimum);
                double max = scale.ToAxis(axis.Maximum);
                if (double.IsNaN(min) || double.IsNaN(max) || max <= min)
                {
                    auto = true;
                }
                else
                {
                    low = min;
                    high = max;
                }
            }
            if (low > high)
            {
                low = 0.0;
                high = 1.0;
            }
            if (high - low < 1e-12)
            {
                double pad = Math.Abs(low) > 1e-12 ? Math.Abs(low) * 0.1 : 1.0;
                if (scale.Log)
                {
                    pad = 1.0;
                }
                low -= pad;
                high += pad;
            }
            if (scale.Log)
            {
                if (auto)
                {
                    low = Math.Floor(low);
                    high = Math.Ceiling(high);
                }
                scale.Min = low;
                scale.Max = high;
                int step = Math.Max(1, (int)Math.Ceiling((high - low) / 10.0));
                for (double k = Math.Ceiling(low); k <= high + 1e-9; k += step)
                {
                    scale.Major.Add(k);
                    scale.Labels.Add(axis.Label.Format.ToString(Math.Pow(10.0, k)));
                }
                for (double k = Math.Floor(low); k <= high; k += 1.0)
                {
                    for (int m = 2; m <= 9; m++)
                    {
                        double v = k + Math.Log10(m);
                        if (v > low && v < high)
                        {
                            scale.Minor.Add(v);
                        }
                    }
                }
                return;
            }
            double stepSize = NiceStep((high - low) / 5.0);
            if (auto)
            {
                low = Math.Floor(low / stepSize + 1e-9) * stepSize;
                high = Math.Ceiling(high / stepSize - 1e-9) * stepSize;
            }
            scale.Min = low;
            scale.Max = high;
            bool userLabels = (axis.Type == Axis.AxisType.UserDefined || axis.Type == Axis.AxisType.LogLog) && axis.UserDefinedLabels.Count > 0;
            if (userLabels)
            {
                foreach (AxisUserDefinedLabel label in axis.UserDefinedLabels)
                {
                    if (label.Value >= low - 1e-9 && label.Value <= high + 1e-9)
                    {
                        scale.Major.Add(label.Value);
                        scale.Labels.Add(label.Text);
                    }
                }
                return;
            }
            // Text labels given with the points replace the numbers when every point has one.
            bool pointLabels = labels.Count > 0 && labels.Count == CountDistinct(raw, scale);
            if (pointLabels)
            {
                foreach (KeyValuePair<double, string> label in labels)
                {
                    scale.Major.Add(label.Key);
                    scale.Labels.Add(label.Value);
                }
                return;
            }
            for (double v = Math.Ceiling(low / stepSize - 1e-9) * stepSize; v <= high + stepSize * 1e-6; v += stepSize)
            {
                double tick = Math.Abs(v) < stepSize * 1e-9 ? 0.0 : v;
                scale.Major.Add(tick);
                scale.Labels.Add(axis.Label.Format.ToString(tick));
            }
            int divisions = Math.Max(1, axis.MediumTick.NumberOfDivs) * Math.Max(1, axis.MinorTick.NumberOfDivs);
            if (divisions > 1)
            {
                double minor = stepSize / divisions;
                for (double v = Math.Ceiling(low / minor - 1e-9) * minor; v < high; v += minor)
                {
                    scale.Minor.Add(v);
                }
            }
        }

        private static int CountDistinct(List<double> raw, Scale scale)
        {
            HashSet<double> distinct = new HashSet<double>();
            for (int i = 0; i < raw.Count; i++)
            {
                distinct.Add(raw[i]);
            }
            return distinct.Count;
        }

        private static double NiceStep(double rough)
        {
            if (rough <= 0.0 || double.IsNaN(rough) || double.IsInfinity(rough))
            {
                return 1.0;
            }
            double power = Math.Pow(10.0, Math.Floor(Math.Log10(rough)));
            double fraction = rough / power;
            double nice = fraction <= 1.0 ? 1.0 : (fraction <= 2.0 ? 2.0 : (fraction <= 5.0 ? 5.0 : 10.0));
            return nice * power;
        }

        /// <summary>Room an axis takes beside the plot: ticks, labels and title.</summary>
        private float AxisBreadth(Graphics graphics, Scale scale, float plotWidth = 0f)
        {
            Axis axis = scale.Axis;
            if (!axis.Shown || pieOnly)
            {
                return 0f;
            }
            System.Drawing.Font font = axis.Title.Font.ToFont();
            float labelWidth = 0f;
            float labelHeight = 0f;
            foreach (string label in scale.Labels)
            {
                SizeF size = TextDrawing.Measure(graphics, label, font);
                labelWidth = Math.Max(labelWidth, size.Width);
                labelHeight = Math.Max(labelHeight, size.Height);
            }
            scale.LabelWidth = labelWidth;
            scale.LabelHeight = labelHeight;
            float titleHeight = axis.Title.Shown && !string.IsNullOrEmpty(axis.Title.Text) ? TextDrawing.Measure(graphics, axis.Title.Text, font).Height : 0f;
            float tick = TickLength(axis);
            if (scale.Vertical)
            {
                return axis.Size.Width > 0f ? axis.Size.Width : tick + labelWidth + titleHeight + 0.12f;
            }
            if (scale.Labels.Count > 0 && labelWidth * scale.Labels.Count > plotWidth * 0.95f)
            {
                scale.RotateLabels = true;
                labelHeight = Math.Min(labelWidth, Size.Height * 0.35f);
            }
            return axis.Size.Height > 0f ? axis.Size.Height : tick + labelHeight + titleHeight + 0.12f;
        }

        private static float TickLength(Axis axis)
        {
            return axis.MajorTick.Length > 0f ? axis.MajorTick.Length : 0.06f;
        }

        private List<KeyValuePair<string, Line>> LegendEntries(out List<KeyValuePair<string, System.Drawing.Color>> slices)
        {
            List<KeyValuePair<string, Line>> entries = new List<KeyValuePair<string, Line>>();
            slices = new List<KeyValuePair<string, System.Drawing.Color>>();
            foreach (DataGroup group in Design.DataGroups)
            {
                if (!group.ShowInLegend)
                {
                    continue;
                }
                if (IsPie(group))
                {
                    int index = 0;
                    for (int l = 0; l < group.Data.Lines.Count; l++)
                    {
                        for (int p = 0; p < group.Data.Lines[l].Count; p++)
                        {
                            DataPoint point = group.Data.Lines[l][p];
                            if (point.Y > 0.0)
                            {
                                slices.Add(new KeyValuePair<string, System.Drawing.Color>(point.XLabel ?? "", SliceColor(group, index)));
                                index++;
                            }
                        }
                    }
                    continue;
                }
                for (int l = 0; l < group.Data.Lines.Count; l++)
                {
                    Line line = group.Data.Lines[l];
                    if (!string.IsNullOrEmpty(line.Appearance.Title))
                    {
                        entries.Add(new KeyValuePair<string, Line>(line.Appearance.Title, line));
                    }
                }
            }
            return entries;
        }

        private float LegendWidth(Graphics graphics)
        {
            List<KeyValuePair<string, System.Drawing.Color>> slices;
            List<KeyValuePair<string, Line>> entries = LegendEntries(out slices);
            System.Drawing.Font font = Design.Legend.Title.Font.ToFont();
            float width = 0.8f;
            foreach (KeyValuePair<string, Line> entry in entries)
            {
                width = Math.Max(width, TextDrawing.Measure(graphics, entry.Key, font).Width + 0.5f);
            }
            foreach (KeyValuePair<string, System.Drawing.Color> slice in slices)
            {
                width = Math.Max(width, TextDrawing.Measure(graphics, slice.Key, font).Width + 0.35f);
            }
            return width;
        }

        private float LegendHeight(Graphics graphics)
        {
            List<KeyValuePair<string, System.Drawing.Color>> slices;
            List<KeyValuePair<string, Line>> entries = LegendEntries(out slices);
            float height = 0.1f + (entries.Count + slices.Count) * 0.2f;
            if (Design.Legend.Title.Shown && !string.IsNullOrEmpty(Design.Legend.Title.Text))
            {
                height += 0.25f;
            }
            foreach (Calbezo.Reporting.Drawing.TextBox box in Design.Textboxes)
            {
                height = Math.Max(height, box.Location.Y + box.Size.Height - Design.Legend.Location.Y + 0.05f);
            }
            if (Design.Legend.Size.Height > 0f)
            {
                height = Math.Max(height, Design.Legend.Size.Height);
            }
            return Math.Min(height, Math.Max(0.2f, Size.Height - Design.Legend.Location.Y - 0.1f));
        }

        private static System.Drawing.Color SliceColor(DataGroup group, int index)
        {
            if (group.PiePlotStyles.Count == 0)
            {
                return System.Drawing.Color.Gray;
            }
            return group.PiePlotStyles[index % group.PiePlotStyles.Count].Fill.ForeColor.ToColor();
        }
    }
}
