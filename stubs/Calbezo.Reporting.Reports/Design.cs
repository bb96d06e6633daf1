// Stand-in for the maker's reporting library (Calbezo.Reporting.Reports.Design), written from its
// callers in ReportCatalog.cs: a report (text columns or graph pages), its design and its file.
using System.Collections.Generic;
using System.Drawing;
using Calbezo.Reporting.Graphs;
using Calbezo.Reporting.Reports.TextColumnReport;

namespace Calbezo.Reporting.Reports.Design
{
    public enum ReportType
    {
        Normal,
        Graph
    }

    public class Report
    {
        public ReportType Type;
        public ReportDesign Design = new ReportDesign();
        public Calbezo.Reporting.DataSource.Source DataSource = new Calbezo.Reporting.DataSource.Source();
        public string FileName = "";

        /// <summary>
        /// A new report of the given type (isNew), or the report saved in path. A path that names no
        /// file gives the new report's design.
        /// </summary>
        public Report(object owner, bool isNew, ReportType type, string path)
        {
            Type = type;
            if (type == ReportType.Graph)
            {
                Design.GraphPages.Add(new GraphPage());
            }
            if (!isNew && path.Length > 0 && System.IO.File.Exists(path))
            {
                ReportFile.Load(this, path);
                FileName = path;
            }
        }

        public void Save(string fileName)
        {
            ReportFile.Save(this, fileName);
            FileName = fileName;
        }
    }

    public class ReportDesign
    {
        public Paper Paper = new Paper();
        public ReportBand Header = new ReportBand();
        public ReportBand Footer = new ReportBand();
        public ReportSummary Summary = new ReportSummary();
        public Query Query = new Query();
        public ColumnHeadingCollection ColumnHeadings = new ColumnHeadingCollection();
        public GraphPageCollection GraphPages = new GraphPageCollection();
        public TextStyleCollection TextStyles = new TextStyleCollection();

        /// <summary>Takes over the design of the template report: paper, bands, styles, query, columns and graph pages.</summary>
        public void Copy(Report template, ReportDesign design)
        {
            Paper = new Paper(design.Paper.Width, design.Paper.Height);
            Header.Text = design.Header.Text;
            Footer.Text = design.Footer.Text;
            Summary.Title = design.Summary.Title;
            Query.Mode = design.Query.Mode;
            Query.Name = design.Query.Name;
            Query.SQLQuery = design.Query.SQLQuery;
            TextStyles = design.TextStyles;
            ColumnHeadings.Clear();
            ColumnHeadings.Height = design.ColumnHeadings.Height;
            ColumnHeadings.AddRange(design.ColumnHeadings);
            if (design.GraphPages.Count > 0)
            {
                GraphPages.Clear();
                for (int i = 0; i < design.GraphPages.Count; i++)
                {
                    GraphPage page = new GraphPage();
                    page.Graphs.Clear();
                    for (int j = 0; j < design.GraphPages[i].Graphs.Count; j++)
                    {
                        Graph graph = new Graph();
                        graph.Design.Copy(design.GraphPages[i].Graphs[j].Design, graph);
                        page.Graphs.Add(graph);
                    }
                    GraphPages.Add(page);
                }
            }
        }
    }

    /// <summary>Paper size in inches, with a fixed margin on each side.</summary>
    public class Paper
    {
        public float Width = 8.27f;
        public float Height = 11.69f;
        public float Margin = 0.5f;

        public Paper()
        {
        }

        public Paper(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float PrintableWidth
        {
            get { return Width - 2f * Margin; }
        }
    }

    public class ReportBand
    {
        public string Text = "";
        public Fill Fill = new Fill();
    }

    public class ReportSummary
    {
        public string Title = "";
    }

    public class GraphPage
    {
        public List<Graph> Graphs = new List<Graph>();

        public GraphPage()
        {
            Graphs.Add(new Graph());
        }
    }

    public class GraphPageCollection : List<GraphPage>
    {
    }

    public class TextStyle
    {
        public string Name;

        public TextStyle(string name)
        {
            Name = name;
        }
    }

    public class TextStyleCollection : List<TextStyle>
    {
        public TextStyleCollection()
        {
            Add(new TextStyle("Normal"));
            Add(new TextStyle("ColumnHeading"));
        }

        public TextStyle FindByName(string name)
        {
            return Find(delegate (TextStyle style) { return style.Name == name; });
        }
    }
}
