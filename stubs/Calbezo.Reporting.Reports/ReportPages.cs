// Stand-in for the maker's reporting library: lays out the rows a report's query returned on pages
// of its paper and draws them (header, column headings, rows, footer; diagram pictures; graphs).
// Page units are inches.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Reports.TextColumnReport;

namespace Calbezo.Reporting.Reports.Design
{
    /// <summary>
    /// Lays a report's query rows out on pages and draws them with GDI+. For non-graph reports the
    /// constructor chooses the columns, filters and sorts the rows, and then either gives each row
    /// whose picture column holds a byte array a page of its own, or splits the rows into pages by
    /// measured height and by page-break columns. Graph reports skip that work: their page count
    /// comes from the design's graph pages, and Draw stacks each page's graphs evenly in the page
    /// body. Draw paints the header and footer bands and a page number, then the column headings
    /// and that page's rows, the picture, or the graphs. Row heights are measured once at 100 dpi
    /// and kept in inches, so Draw can scale them to the device's resolution. FillGraph is static
    /// and separate: it turns a table's rows into the lines of a graph's first data group.
    /// </summary>
    public class ReportPages
    {
        private const float BandHeight = 0.4f;
        private readonly Report report;
        private readonly DataTable rows;
        private readonly List<ColumnHeading> columns = new List<ColumnHeading>();
        private readonly List<int> columnIndexes = new List<int>();
        private readonly List<List<int>> pages = new List<List<int>>();
        private readonly List<float> rowHeights = new List<float>();
        private int pictureColumn = -1;

        /// <param name="rows">The rows of the report's query; for a graph report, the rows of each graph's query in turn.</param>
        public ReportPages(Report report, DataTable rows)
        {
            this.report = report;
            this.rows = rows;
            if (report.Type == ReportType.Graph)
            {
                return;
            }
            SelectColumns();
            List<int> order = FilterAndSort();
            if (pictureColumn >= 0)
            {
                for (int i = 0; i < order.Count; i++)
                {
                    if (rows.Rows[order[i]][pictureColumn] is byte[])
                    {
                        pages.Add(new List<int> { order[i] });
                    }
                }
                return;
            }
            Paginate(order);
        }

        public SizeF PageSize
        {
            get { return new SizeF(report.Design.Paper.Width, report.Design.Paper.Height); }
        }

        public int Count
        {
            get { return report.Type == ReportType.Graph ? report.Design.GraphPages.Count : Math.Max(1, pages.Count); }
        }

        private float Margin
        {
            get { return report.Design.Paper.Margin; }
        }

        private void SelectColumns()
        {
            // A column holding pictures (the diagram pages) makes one page of each row.
            for (int i = 0; i < rows.Columns.Count && rows.Rows.Count > 0; i++)
            {
                if (rows.Rows[0][i] is byte[])
                {
                    pictureColumn = i;
                }
            }
            ColumnHeadingCollection headings = report.Design.ColumnHeadings;
            if (headings.Count == 0)
            {
                // A report without headings shows every column of its query.
                for (int i = 0; i < rows.Columns.Count; i++)
                {
                    ColumnHeading heading = new ColumnHeading(report.Design);
                    heading.Name = rows.Columns[i].ColumnName;
                    heading.Text = heading.Name;
                    heading.QueryColumn.ColumnName = heading.Name;
                    headings.Add(heading);
                }
                headings.UpdateWidths(report.Design.Paper, null);
            }
            for (int i = 0; i < headings.Count; i++)
            {
                string name = headings[i].QueryColumn.ColumnName.Length > 0 ? headings[i].QueryColumn.ColumnName : headings[i].Name;
                columns.Add(headings[i]);
                // A column of a joined query is named Table.Field in the design: the query's column
                // read from that table and field (its caption).
                int index = rows.Columns.IndexOf(name);
                for (int c = 0; index < 0 && c < rows.Columns.Count; c++)
                {
                    if (rows.Columns[c].Caption == name)
                    {
                        index = c;
                    }
                }
                columnIndexes.Add(index);
            }
        }

        private object Value(int row, int column)
        {
            return columnIndexes[column] < 0 ? null : rows.Rows[row][columnIndexes[column]];
        }

        private List<int> FilterAndSort()
        {
            List<int> order = new List<int>();
            for (int row = 0; row < rows.Rows.Count; row++)
            {
                bool keep = true;
                for (int c = 0; c < columns.Count; c++)
                {
                    Filter filter = columns[c].Column.FilterSort.Filter;
                    if (filter.Type != Filter.FilterType.None)
                    {
                        bool equal = string.Equals(Text(Value(row, c)), filter.Value1, StringComparison.OrdinalIgnoreCase);
                        keep &= filter.Type == Filter.FilterType.EqualTo ? equal : !equal;
                    }
                }
                if (keep)
                {
                    order.Add(row);
                }
            }
            // A stable sort on the sorted columns, the first one leading.
            order.Sort(delegate (int a, int b)
            {
                for (int c = 0; c < columns.Count; c++)
                {
                    Calbezo.Reporting.Reports.TextColumnReport.Sort.SortType type = columns[c].Column.FilterSort.Sort.Type;
                    if (type != Calbezo.Reporting.Reports.TextColumnReport.Sort.SortType.None)
                    {
                        int result = Compare(Value(a, c), Value(b, c));
                        if (result != 0)
                        {
                            return type == Calbezo.Reporting.Reports.TextColumnReport.Sort.SortType.Ascending ? result : -result;
                        }
                    }
                }
                return a.CompareTo(b);
            });
            return order;
        }

        private static int Compare(object a, object b)
        {
            if (IsNumber(a) && IsNumber(b))
            {
                return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            }
            if (a is IComparable && a != DBNull.Value && b != null && b != DBNull.Value && a.GetType() == b.GetType())
            {
                return ((IComparable)a).CompareTo(b);
            }
            return string.Compare(Text(a), Text(b), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is float || value is int || value is long || value is short || value is decimal;
        }

        private static string Text(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }

        private string Formatted(int row, int column)
        {
            object value = Value(row, column);
            Format format = columns[column].Column.Format;
            // Whole numbers in the general format are written as they are.
            bool whole = value is int || value is long || value is short;
            return IsNumber(value) && !(whole && format.Type == Format.FormatType.General) ? format.ToString(Convert.ToDouble(value)) : Text(value);
        }

        /// <summary>A font sized in pixels of the given resolution (points do not scale reliably under every GDI+).</summary>
        private static System.Drawing.Font GdiFont(float points, FontStyle style, float dpi)
        {
            return new System.Drawing.Font("Arial", (points > 0f ? points : 8f) * dpi / 72f, style, GraphicsUnit.Pixel);
        }

        private void Paginate(List<int> order)
        {
            const float dpi = 100f;
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
                float top = Margin + BandHeight + report.Design.ColumnHeadings.Height;
                float bottom = report.Design.Paper.Height - Margin - BandHeight;
                List<int> page = new List<int>();
                float y = top;
                using (System.Drawing.Font font = GdiFont(8f, FontStyle.Regular, dpi))
                {
                    for (int i = 0; i < order.Count; i++)
                    {
                        float height = 0.2f;
                        for (int c = 0; c < columns.Count; c++)
                        {
                            if (columns[c].Visible)
                            {
                                float width = Math.Max(0.1f, columns[c].Size.Width - 0.04f) * dpi;
                                height = Math.Max(height, graphics.MeasureString(Formatted(order[i], c), font, (int)width).Height / dpi + 0.04f);
                            }
                        }
                        rowHeights.Add(height);
                        bool changed = false;
                        for (int c = 0; c < columns.Count; c++)
                        {
                            changed |= i > 0 && columns[c].Column.PageBreakOnChangedValue && Compare(Value(order[i], c), Value(order[i - 1], c)) != 0;
                        }
                        if (page.Count > 0 && (changed || y + height > bottom))
                        {
                            pages.Add(page);
                            page = new List<int>();
                            y = top;
                        }
                        page.Add(i);
                        y += height;
                    }
                }
                pages.Add(page);
                this.order = order;
            }
        }

        private List<int> order = new List<int>();

        /// <summary>Draws page index with the page's top left corner at the origin, in device pixels.</summary>
        public void Draw(Graphics graphics, int index)
        {
            graphics.PageUnit = GraphicsUnit.Pixel;
            float dpi = graphics.DpiX;
            SizeF size = PageSize;
            graphics.FillRectangle(Brushes.White, 0f, 0f, size.Width * dpi, size.Height * dpi);
            float width = report.Design.Paper.PrintableWidth;
            using (Pen pen = new Pen(System.Drawing.Color.Gray, Math.Max(1f, dpi / 100f)))
            using (System.Drawing.Font bandFont = GdiFont(10f, FontStyle.Bold, dpi))
            using (System.Drawing.Font footFont = GdiFont(8f, FontStyle.Regular, dpi))
            {
                RectangleF header = Scale(new RectangleF(Margin, Margin, width, BandHeight - 0.05f), dpi);
                DrawBand(graphics, report.Design.Header, header, bandFont, report.Design.Header.Text.Length > 0 ? report.Design.Header.Text : report.Design.Summary.Title);
                RectangleF footer = Scale(new RectangleF(Margin, size.Height - Margin - BandHeight + 0.05f, width, BandHeight - 0.05f), dpi);
                DrawBand(graphics, report.Design.Footer, footer, footFont, report.Design.Footer.Text);
                StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                graphics.DrawString("Page " + (index + 1).ToString() + " of " + Count.ToString(), footFont, Brushes.Black, footer, right);
                RectangleF body = new RectangleF(Margin, Margin + BandHeight, width, size.Height - 2f * Margin - 2f * BandHeight);
                if (report.Type == ReportType.Graph)
                {
                    DrawGraphs(graphics, report.Design.GraphPages[index], body);
                }
                else if (pictureColumn >= 0)
                {
                    DrawPicture(graphics, index, Scale(body, dpi));
                }
                else
                {
                    DrawRows(graphics, index, body, pen, dpi);
                }
            }
        }

        private static RectangleF Scale(RectangleF inches, float dpi)
        {
            return new RectangleF(inches.X * dpi, inches.Y * dpi, inches.Width * dpi, inches.Height * dpi);
        }

        private static void DrawBand(Graphics graphics, ReportBand band, RectangleF area, System.Drawing.Font font, string text)
        {
            if (band.Fill.Type == Fill.FillType.Solid)
            {
                using (SolidBrush brush = new SolidBrush(band.Fill.ForeColor.ToColor()))
                {
                    graphics.FillRectangle(brush, area);
                }
            }
            graphics.DrawString(text, font, Brushes.Black, area, new StringFormat { LineAlignment = StringAlignment.Center });
        }

        private void DrawPicture(Graphics graphics, int index, RectangleF body)
        {
            if (pages.Count == 0)
            {
                return;
            }
            byte[] bits = (byte[])rows.Rows[pages[index][0]][pictureColumn];
            using (Image picture = Image.FromStream(new MemoryStream(bits)))
            {
                // The picture keeps its aspect and is fitted to the page body.
                float scale = Math.Min(body.Width / picture.Width, body.Height / picture.Height);
                graphics.DrawImage(picture, body.X, body.Y, picture.Width * scale, picture.Height * scale);
            }
        }

        private void DrawRows(Graphics graphics, int index, RectangleF body, Pen pen, float dpi)
        {
            float x = body.X;
            float headingHeight = report.Design.ColumnHeadings.Height;
            for (int c = 0; c < columns.Count; c++)
            {
                if (!columns[c].Visible)
                {
                    continue;
                }
                RectangleF cell = Scale(new RectangleF(x, body.Y, columns[c].Size.Width, headingHeight), dpi);
                if (columns[c].Fill.Type == Fill.FillType.Solid)
                {
                    using (SolidBrush brush = new SolidBrush(columns[c].Fill.ForeColor.ToColor()))
                    {
                        graphics.FillRectangle(brush, cell);
                    }
                }
                graphics.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
                using (System.Drawing.Font font = GdiFont(columns[c].Font.Size, columns[c].Font.Style, dpi))
                {
                    graphics.DrawString(columns[c].Text, font, Brushes.Black, cell, new StringFormat { LineAlignment = StringAlignment.Center });
                }
                x += columns[c].Size.Width;
            }
            if (pages.Count == 0)
            {
                return;
            }
            float y = body.Y + headingHeight;
            List<int> page = pages[index];
            using (System.Drawing.Font font = GdiFont(8f, FontStyle.Regular, dpi))
            {
                for (int p = 0; p < page.Count; p++)
                {
                    int i = page[p];
                    x = body.X;
                    for (int c = 0; c < columns.Count; c++)
                    {
                        if (!columns[c].Visible)
                        {
                            continue;
                        }
                        RectangleF cell = Scale(new RectangleF(x, y, columns[c].Size.Width, rowHeights[i]), dpi);
                        // A repeated value is shown once, on the first row of its page or run.
                        bool repeated = p > 0 && columns[c].Column.RemoveBorderOnRepeatedValue && Compare(Value(order[i], c), Value(order[i - 1], c)) == 0;
                        if (repeated)
                        {
                            graphics.DrawLine(pen, cell.Left, cell.Top, cell.Left, cell.Bottom);
                            graphics.DrawLine(pen, cell.Right, cell.Top, cell.Right, cell.Bottom);
                        }
                        else
                        {
                            graphics.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
                            StringFormat format = new StringFormat();
                            if (columns[c].Column.Alignment.HorizontalJustification == TextAlignment.HorizontalAlignment.Center)
                            {
                                format.Alignment = StringAlignment.Center;
                            }
                            float pad = 0.02f * dpi;
                            graphics.DrawString(Formatted(order[i], c), font, Brushes.Black, new RectangleF(cell.X + pad, cell.Y + pad, cell.Width - 2f * pad, cell.Height - pad), format);
                        }
                        x += columns[c].Size.Width;
                    }
                    y += rowHeights[i];
                }
            }
        }

        private void DrawGraphs(Graphics graphics, GraphPage page, RectangleF body)
        {
            graphics.PageUnit = GraphicsUnit.Inch;
            float height = body.Height / Math.Max(1, page.Graphs.Count);
            for (int i = 0; i < page.Graphs.Count; i++)
            {
                Graph graph = page.Graphs[i];
                graph.Location = new PointF(body.X, body.Y + i * height);
                graph.Size = new SizeF(body.Width, height);
                graph.LoadLocations();
                graph.PreRender(graphics, false);
                graph.Render(graphics);
            }
        }

        /// <summary>
        /// Fills the first data group of a graph with the rows of its query: one line for each plot
        /// style (All), for each value of the Z column (Single), or one line (None). A text X
        /// column lays its values out as categories.
        /// </summary>
        public static void FillGraph(Graph graph, DataTable rows)
        {
            DataGroup group = graph.Design.DataGroups[0];
            GraphQuery query = group.Query;
            int x = rows.Columns.IndexOf(query.XVariable.ColumnName);
            int z = query.SelectVariables == GraphQuery.VariableMode.Single ? rows.Columns.IndexOf(query.ZVariable.ColumnName) : -1;
            bool text = query.XVariable.Type == Calbezo.Reporting.DataSource.Column.DataType.Char || query.XVariable.Type == Calbezo.Reporting.DataSource.Column.DataType.VarChar;
            List<string> titles = new List<string>();
            List<int> values = new List<int>();
            if (query.SelectVariables == GraphQuery.VariableMode.All)
            {
                for (int i = 0; i < group.PlotStyles.Count; i++)
                {
                    titles.Add(group.PlotStyles[i].Title);
                    values.Add(rows.Columns.IndexOf(group.PlotStyles[i].Variable.ColumnName));
                }
            }
            else
            {
                titles.Add(query.YVariable.ColumnName);
                values.Add(rows.Columns.IndexOf(query.YVariable.ColumnName));
            }
            List<string> keys = new List<string>();
            List<Calbezo.Reporting.Graphs.Data.Line> lines = new List<Calbezo.Reporting.Graphs.Data.Line>();
            List<string> categories = new List<string>();
            for (int row = 0; row < rows.Rows.Count; row++)
            {
                if (x < 0)
                {
                    break;
                }
                string label = Text(rows.Rows[row][x]);
                double xValue;
                if (text)
                {
                    if (!categories.Contains(label))
                    {
                        categories.Add(label);
                    }
                    xValue = categories.IndexOf(label) + 1;
                }
                else if (!double.TryParse(label, out xValue))
                {
                    continue;
                }
                for (int v = 0; v < values.Count; v++)
                {
                    double yValue;
                    if (values[v] < 0 || !double.TryParse(Text(rows.Rows[row][values[v]]), out yValue))
                    {
                        continue;
                    }
                    string key = z >= 0 ? Text(rows.Rows[row][z]) : titles[v];
                    int index = keys.IndexOf(key);
                    if (index < 0)
                    {
                        keys.Add(key);
                        Calbezo.Reporting.Graphs.Data.Line created = new Calbezo.Reporting.Graphs.Data.Line();
                        created.Appearance.Title = key;
                        if (query.SelectVariables == GraphQuery.VariableMode.All)
                        {
                            created.Appearance.LineStyle.Color.FromColor(group.PlotStyles[v].LineStyle.Color.ToColor());
                            created.Appearance.Fill.ForeColor.FromColor(group.PlotStyles[v].Fill.ForeColor.ToColor());
                        }
                        lines.Add(created);
                        index = lines.Count - 1;
                    }
                    Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
                    point.X = xValue;
                    point.Y = yValue;
                    if (text)
                    {
                        point.XLabel = label;
                    }
                    lines[index].Add(point);
                }
            }
            group.Data.Lines.Clear();
            for (int i = 0; i < lines.Count; i++)
            {
                group.Data.Lines.Add(lines[i]);
            }
        }
    }
}
