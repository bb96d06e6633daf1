// Stand-in for the maker's reporting library: the report file (*.rwb-repx) that Report.Save writes
// and the Report constructor reads, as plain XML.
using System;
using System.Drawing;
using System.Globalization;
using System.Xml.Linq;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Reports.TextColumnReport;

namespace Calbezo.Reporting.Reports.Design
{
    internal static class ReportFile
    {
        public static void Save(Report report, string fileName)
        {
            ReportDesign design = report.Design;
            XElement root = new XElement("Report",
                new XAttribute("Type", report.Type),
                new XElement("Paper", new XAttribute("Width", F(design.Paper.Width)), new XAttribute("Height", F(design.Paper.Height))),
                new XElement("Title", design.Summary.Title),
                Band("Header", design.Header),
                Band("Footer", design.Footer),
                QueryElement("Query", design.Query.Mode, design.Query.Name, design.Query.SQLQuery));
            XElement queries = new XElement("StandardQueries");
            for (int i = 0; i < report.DataSource.StandardQueries.Count; i++)
            {
                StandardQuery query = report.DataSource.StandardQueries[i];
                queries.Add(new XElement("StandardQuery", new XAttribute("Name", query.Name), new XAttribute("Description", query.Description ?? ""), query.SQLQuery));
            }
            root.Add(queries);
            XElement headings = new XElement("ColumnHeadings", new XAttribute("Height", F(design.ColumnHeadings.Height)));
            for (int i = 0; i < design.ColumnHeadings.Count; i++)
            {
                ColumnHeading heading = design.ColumnHeadings[i];
                headings.Add(new XElement("ColumnHeading",
                    new XAttribute("Name", heading.Name),
                    new XAttribute("Text", heading.Text),
                    new XAttribute("Width", F(heading.Size.Width)),
                    new XAttribute("Visible", heading.Visible),
                    new XAttribute("FontSize", F(heading.Font.Size)),
                    new XAttribute("FontStyle", heading.Font.Style),
                    new XAttribute("Format", heading.Column.Format.Type),
                    new XAttribute("CustomFormat", heading.Column.Format.CustomFormat ?? ""),
                    new XAttribute("Alignment", heading.Column.Alignment.HorizontalJustification),
                    new XAttribute("Sort", heading.Column.FilterSort.Sort.Type),
                    new XAttribute("Filter", heading.Column.FilterSort.Filter.Type),
                    new XAttribute("FilterValue", heading.Column.FilterSort.Filter.Value1 ?? ""),
                    new XAttribute("PageBreak", heading.Column.PageBreakOnChangedValue),
                    new XAttribute("RemoveRepeated", heading.Column.RemoveBorderOnRepeatedValue),
                    FillAttributes(heading.Fill),
                    ColumnElement("QueryColumn", heading.QueryColumn)));
            }
            root.Add(headings);
            for (int i = 0; i < design.GraphPages.Count; i++)
            {
                XElement page = new XElement("GraphPage");
                for (int j = 0; j < design.GraphPages[i].Graphs.Count; j++)
                {
                    page.Add(GraphElement(design.GraphPages[i].Graphs[j]));
                }
                root.Add(page);
            }
            string folder = System.IO.Path.GetDirectoryName(fileName);
            if (folder.Length > 0 && !System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }
            new XDocument(root).Save(fileName);
        }

        public static void Load(Report report, string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            ReportDesign design = report.Design;
            report.Type = E<ReportType>(root, "Type");
            XElement paper = root.Element("Paper");
            design.Paper = new Paper(S(paper, "Width"), S(paper, "Height"));
            design.Summary.Title = (string)root.Element("Title");
            ReadBand(root.Element("Header"), design.Header);
            ReadBand(root.Element("Footer"), design.Footer);
            ReadQuery(root.Element("Query"), design.Query);
            report.DataSource.StandardQueries.Clear();
            foreach (XElement query in root.Element("StandardQueries").Elements())
            {
                report.DataSource.StandardQueries.Add(new StandardQuery((string)query.Attribute("Name"), (string)query.Attribute("Description"), query.Value, "", "", ""));
            }
            XElement headings = root.Element("ColumnHeadings");
            design.ColumnHeadings.Clear();
            design.ColumnHeadings.Height = S(headings, "Height");
            foreach (XElement element in headings.Elements())
            {
                ColumnHeading heading = new ColumnHeading(design);
                heading.Name = (string)element.Attribute("Name");
                heading.Text = (string)element.Attribute("Text");
                heading.Size = new SizeF(S(element, "Width"), heading.Size.Height);
                heading.Visible = (bool)element.Attribute("Visible");
                heading.Font.Size = S(element, "FontSize");
                heading.Font.Style = E<FontStyle>(element, "FontStyle");
                heading.Column.Format.Type = E<Format.FormatType>(element, "Format");
                heading.Column.Format.CustomFormat = (string)element.Attribute("CustomFormat");
                heading.Column.Alignment.HorizontalJustification = E<TextAlignment.HorizontalAlignment>(element, "Alignment");
                heading.Column.FilterSort.Sort.Type = E<Calbezo.Reporting.Reports.TextColumnReport.Sort.SortType>(element, "Sort");
                heading.Column.FilterSort.Filter.Type = E<Filter.FilterType>(element, "Filter");
                heading.Column.FilterSort.Filter.Value1 = (string)element.Attribute("FilterValue");
                heading.Column.PageBreakOnChangedValue = (bool)element.Attribute("PageBreak");
                heading.Column.RemoveBorderOnRepeatedValue = (bool)element.Attribute("RemoveRepeated");
                ReadFill(element, heading.Fill);
                ReadColumn(element.Element("QueryColumn"), heading.QueryColumn);
                design.ColumnHeadings.Add(heading);
            }
            design.GraphPages.Clear();
            foreach (XElement pageElement in root.Elements("GraphPage"))
            {
                GraphPage page = new GraphPage();
                page.Graphs.Clear();
                foreach (XElement graphElement in pageElement.Elements())
                {
                    page.Graphs.Add(ReadGraph(graphElement));
                }
                design.GraphPages.Add(page);
            }
        }

        private static XElement GraphElement(Graph graph)
        {
            GraphDesign design = graph.Design;
            DataGroup group = design.DataGroups[0];
            XElement element = new XElement("Graph",
                new XElement("Title", design.TitleTop.Text),
                new XElement("XAxis", new XAttribute("Type", design.XaxisBottom.Type), design.XaxisBottom.Title.Text),
                new XElement("YAxis", new XAttribute("Type", design.YaxisLeft.Type), design.YaxisLeft.Title.Text),
                new XElement("Style", new XAttribute("SelectZ", group.SelectZValuesAutomatically), group.Style.Type),
                QueryElement("Query", group.Query.Mode, group.Query.Name, group.Query.SQLQuery),
                new XElement("SelectVariables", group.Query.SelectVariables),
                ColumnElement("XVariable", group.Query.XVariable),
                ColumnElement("YVariable", group.Query.YVariable),
                ColumnElement("ZVariable", group.Query.ZVariable));
            for (int i = 0; i < group.PlotStyles.Count; i++)
            {
                PlotStyle style = group.PlotStyles[i];
                element.Add(new XElement("PlotStyle", new XAttribute("Title", style.Title ?? ""), new XAttribute("LineColor", style.LineStyle.Color.ToColor().ToArgb()), FillAttributes(style.Fill), ColumnElement("Variable", style.Variable)));
            }
            return element;
        }

        private static Graph ReadGraph(XElement element)
        {
            Graph graph = new Graph();
            GraphDesign design = graph.Design;
            DataGroup group = design.DataGroups[0];
            design.TitleTop.Text = (string)element.Element("Title");
            design.XaxisBottom.Type = E<Axis.AxisType>(element.Element("XAxis"), "Type");
            design.XaxisBottom.Title.Text = (string)element.Element("XAxis");
            design.YaxisLeft.Type = E<Axis.AxisType>(element.Element("YAxis"), "Type");
            design.YaxisLeft.Title.Text = (string)element.Element("YAxis");
            group.SelectZValuesAutomatically = (bool)element.Element("Style").Attribute("SelectZ");
            group.Style.Type = (Calbezo.Reporting.Graphs.Style.GraphType)Enum.Parse(typeof(Calbezo.Reporting.Graphs.Style.GraphType), element.Element("Style").Value);
            ReadQuery(element.Element("Query"), group.Query);
            group.Query.SelectVariables = (GraphQuery.VariableMode)Enum.Parse(typeof(GraphQuery.VariableMode), element.Element("SelectVariables").Value);
            ReadColumn(element.Element("XVariable"), group.Query.XVariable);
            ReadColumn(element.Element("YVariable"), group.Query.YVariable);
            ReadColumn(element.Element("ZVariable"), group.Query.ZVariable);
            group.PlotStyles.Clear();
            foreach (XElement styleElement in element.Elements("PlotStyle"))
            {
                PlotStyle style = new PlotStyle();
                style.Selected = true;
                style.InUse = true;
                style.Title = (string)styleElement.Attribute("Title");
                style.LineStyle.Color.FromColor(System.Drawing.Color.FromArgb((int)styleElement.Attribute("LineColor")));
                ReadFill(styleElement, style.Fill);
                ReadColumn(styleElement.Element("Variable"), style.Variable);
                group.PlotStyles.Add(style);
            }
            return graph;
        }

        private static XElement Band(string name, ReportBand band)
        {
            return new XElement(name, FillAttributes(band.Fill), band.Text);
        }

        private static void ReadBand(XElement element, ReportBand band)
        {
            band.Text = element.Value;
            ReadFill(element, band.Fill);
        }

        private static object[] FillAttributes(Fill fill)
        {
            return new object[] { new XAttribute("Fill", fill.Type), new XAttribute("FillColor", fill.ForeColor.ToColor().ToArgb()) };
        }

        private static void ReadFill(XElement element, Fill fill)
        {
            fill.Type = E<Fill.FillType>(element, "Fill");
            fill.ForeColor.FromColor(System.Drawing.Color.FromArgb((int)element.Attribute("FillColor")));
        }

        private static XElement QueryElement(string name, Query.QueryMode mode, string queryName, string sql)
        {
            return new XElement(name, new XAttribute("Mode", mode), new XAttribute("Name", queryName ?? ""), sql ?? "");
        }

        private static void ReadQuery(XElement element, Query query)
        {
            query.Mode = E<Query.QueryMode>(element, "Mode");
            query.Name = (string)element.Attribute("Name");
            query.SQLQuery = element.Value;
        }

        private static XElement ColumnElement(string name, Calbezo.Reporting.DataSource.Column column)
        {
            return new XElement(name,
                new XAttribute("Type", column.Type),
                new XAttribute("ColumnName", column.ColumnName ?? ""),
                new XAttribute("BaseColumnName", column.BaseColumnName ?? ""),
                new XAttribute("BaseTableName", column.BaseTableName ?? ""));
        }

        private static void ReadColumn(XElement element, Calbezo.Reporting.DataSource.Column column)
        {
            column.Type = E<Calbezo.Reporting.DataSource.Column.DataType>(element, "Type");
            column.ColumnName = (string)element.Attribute("ColumnName");
            column.BaseColumnName = (string)element.Attribute("BaseColumnName");
            column.BaseTableName = (string)element.Attribute("BaseTableName");
        }

        private static string F(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static float S(XElement element, string name)
        {
            return float.Parse((string)element.Attribute(name), CultureInfo.InvariantCulture);
        }

        private static T E<T>(XElement element, string name)
        {
            return (T)Enum.Parse(typeof(T), (string)element.Attribute(name));
        }
    }
}
