// Stand-in for the maker's reporting library (Calbezo.Reporting.ReportDesigner), written from its
// callers in ReportDatabaseBuilder.cs and WorkspaceLayout.cs. Not the maker's designer: a plain
// control that lists the report files of InitialDirectory, has the host write the report database
// for the report chosen, runs the report's query against it, and shows, prints and exports (PDF,
// picture) the pages.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calbezo.DatabaseServices.Data;
using Calbezo.Reporting.Exporters.Image;
using Calbezo.Reporting.Exporters.Pdf;
using Calbezo.Reporting.Reports.Design;

namespace Calbezo.Reporting
{
    public class ReportDesigner : UserControl
    {
        public Calbezo.Reporting.DataSource.Source DataSource = new Calbezo.Reporting.DataSource.Source();
        public string InitialDirectory = "";
        public string ReportExtension = "repx";
        public bool ReadingMode;
        public bool EmbeddedMode;
        public bool HTML5HelpSelected;
        public string HTML5HelpBrowserName = "";

        /// <summary>Raised when the designer is first shown: the host sets the help options and prepares DataSource and the report database.</summary>
        public event EventHandler DesignerHelpRequested;
        /// <summary>Raised by Refresh: the host refreshes the table descriptions of DataSource.</summary>
        public event EventHandler DesignerDataRefresh;
        /// <summary>Raised before a report runs, so that the host writes the tables (and diagram pages) it reads.</summary>
        public event EventHandler<WriteDatabaseEventArgs> WriteDatabase;

        private readonly SplitContainer split = new SplitContainer();
        private readonly TreeView reportTree = new TreeView();
        private readonly Panel pageArea = new Panel();
        private readonly PagePanel pagePanel = new PagePanel();
        private readonly ToolStripLabel pageLabel = new ToolStripLabel();
        private readonly PrintDocument printDocument = new PrintDocument();
        private ReportPages pages;
        private int pageIndex;
        private int printIndex;
        private bool started;

        public ReportDesigner()
        {
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add(new ToolStripButton("Refresh", null, delegate { RefreshReports(); }));
            toolStrip.Items.Add(new ToolStripButton("Run", null, delegate { RunSelectedReport(); }));
            toolStrip.Items.Add(new ToolStripSeparator());
            toolStrip.Items.Add(new ToolStripButton("<", null, delegate { ShowPage(pageIndex - 1); }));
            toolStrip.Items.Add(pageLabel);
            toolStrip.Items.Add(new ToolStripButton(">", null, delegate { ShowPage(pageIndex + 1); }));
            toolStrip.Items.Add(new ToolStripSeparator());
            toolStrip.Items.Add(new ToolStripButton("Print...", null, delegate { Print(); }));
            toolStrip.Items.Add(new ToolStripButton("Export PDF...", null, delegate { Export(true); }));
            toolStrip.Items.Add(new ToolStripButton("Export Image...", null, delegate { Export(false); }));
            toolStrip.Dock = DockStyle.Top;

            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel1;
            reportTree.Dock = DockStyle.Fill;
            reportTree.NodeMouseDoubleClick += delegate { RunSelectedReport(); };
            split.Panel1.Controls.Add(reportTree);
            pageArea.Dock = DockStyle.Fill;
            pageArea.AutoScroll = true;
            pageArea.BackColor = System.Drawing.Color.DarkGray;
            pagePanel.Location = new System.Drawing.Point(10, 10);
            pagePanel.Designer = this;
            pageArea.Controls.Add(pagePanel);
            split.Panel2.Controls.Add(pageArea);

            Controls.Add(split);
            Controls.Add(toolStrip);
            printDocument.PrintPage += PrintPage;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            split.SplitterDistance = Math.Min(220, split.Width / 3);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && !started)
            {
                started = true;
                if (DesignerHelpRequested != null)
                {
                    DesignerHelpRequested(this, EventArgs.Empty);
                }
                // Hidden at load, the designer had no size yet: the report list is sized once laid out.
                Parent.PerformLayout();
                split.SplitterDistance = Math.Min(220, split.Width / 3);
            }
        }

        /// <summary>Lists the report files of InitialDirectory and its folders.</summary>
        public void OpenRecentReports()
        {
            reportTree.Nodes.Clear();
            if (InitialDirectory.Length > 0 && Directory.Exists(InitialDirectory))
            {
                AddFolder(reportTree.Nodes, InitialDirectory);
            }
            reportTree.ExpandAll();
        }

        private void AddFolder(TreeNodeCollection nodes, string folder)
        {
            string[] folders = Directory.GetDirectories(folder);
            Array.Sort(folders);
            for (int i = 0; i < folders.Length; i++)
            {
                TreeNode node = new TreeNode(Path.GetFileName(folders[i]));
                AddFolder(node.Nodes, folders[i]);
                if (node.Nodes.Count > 0)
                {
                    nodes.Add(node);
                }
            }
            string[] files = Directory.GetFiles(folder, "*." + ReportExtension);
            Array.Sort(files);
            for (int i = 0; i < files.Length; i++)
            {
                TreeNode node = new TreeNode(Path.GetFileNameWithoutExtension(files[i]));
                node.Tag = files[i];
                nodes.Add(node);
            }
        }

        private void RefreshReports()
        {
            if (DesignerDataRefresh != null)
            {
                DesignerDataRefresh(this, EventArgs.Empty);
            }
            OpenRecentReports();
        }

        /// <summary>Closes the report shown; the designer can always close.</summary>
        public bool Terminate()
        {
            pages = null;
            pagePanel.Invalidate();
            return true;
        }

        private void RunSelectedReport()
        {
            if (reportTree.SelectedNode == null || reportTree.SelectedNode.Tag == null)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                RunReport((string)reportTree.SelectedNode.Tag);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Report", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>Opens the report file, has the host write the data it reads, runs its queries and shows the first page.</summary>
        public void RunReport(string fileName)
        {
            Report report = new Report(this, false, ReportType.Normal, fileName);
            if (report.Type == ReportType.Graph)
            {
                List<string> queries = new List<string>();
                for (int i = 0; i < report.Design.GraphPages.Count; i++)
                {
                    for (int j = 0; j < report.Design.GraphPages[i].Graphs.Count; j++)
                    {
                        queries.Add(QueryText(report.Design.GraphPages[i].Graphs[j].Design.DataGroups[0].Query, report));
                    }
                }
                RequestData(queries, report);
                int index = 0;
                for (int i = 0; i < report.Design.GraphPages.Count; i++)
                {
                    for (int j = 0; j < report.Design.GraphPages[i].Graphs.Count; j++)
                    {
                        ReportPages.FillGraph(report.Design.GraphPages[i].Graphs[j], Execute(queries[index++]));
                    }
                }
                pages = new ReportPages(report, null);
            }
            else
            {
                string sql = QueryText(report.Design.Query, report);
                List<string> queries = new List<string> { sql };
                // The header's and footer's {TableValue(Table)(Column)}: the column of the table's
                // first row (the results a report is for), read as the report's own query is.
                MatchCollection values = TableValue.Matches(report.Design.Header.Text + report.Design.Footer.Text);
                foreach (Match value in values)
                {
                    queries.Add("SELECT [" + value.Groups[2].Value + "] FROM [" + value.Groups[1].Value + "]");
                }
                RequestData(queries, report);
                for (int i = 0; i < values.Count; i++)
                {
                    // A table or column the database does not hold has no value.
                    string text = "";
                    try
                    {
                        DataTable rows = Execute(queries[i + 1]);
                        text = rows.Rows.Count > 0 ? Convert.ToString(rows.Rows[0][0]) : "";
                    }
                    catch (Exception)
                    {
                    }
                    report.Design.Header.Text = report.Design.Header.Text.Replace(values[i].Value, text);
                    report.Design.Footer.Text = report.Design.Footer.Text.Replace(values[i].Value, text);
                }
                pages = new ReportPages(report, Execute(sql));
            }
            ShowPage(0);
        }

        private static readonly Regex TableValue = new Regex(@"\{TableValue\((\w+)\)\((\w+)\)\}");

        /// <summary>A named query is the data source's standard query of that name, where it has one.</summary>
        private string QueryText(Query query, Report report)
        {
            if (query.Mode == Query.QueryMode.Named)
            {
                for (int i = 0; i < DataSource.StandardQueries.Count; i++)
                {
                    if (string.Equals(DataSource.StandardQueries[i].Name, query.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return DataSource.StandardQueries[i].SQLQuery;
                    }
                }
            }
            return query.SQLQuery;
        }

        private static bool Names(string sql, string name)
        {
            return name.Length > 0 && Regex.IsMatch(sql, @"(^|[^\w])" + Regex.Escape(name) + @"($|[^\w])", RegexOptions.IgnoreCase);
        }

        private void RaiseWrite(WriteDatabaseEventArgs e)
        {
            if (WriteDatabase != null)
            {
                WriteDatabase(this, e);
            }
        }

        /// <summary>Tells the host which tables the queries read, and the diagram categories if they read the diagram table.</summary>
        private void RequestData(List<string> queries, Report report)
        {
            RaiseWrite(new WriteDatabaseEventArgs(WriteDatabaseEventArgs.EventType.TableBegin));
            for (int i = 0; i < DataSource.StandardQueries.Count; i++)
            {
                string table = DataSource.StandardQueries[i].Name;
                if (queries.Exists(delegate (string sql) { return Names(sql, table); }))
                {
                    WriteDatabaseEventArgs e = new WriteDatabaseEventArgs(WriteDatabaseEventArgs.EventType.TableEnd);
                    e.TableName = table;
                    RaiseWrite(e);
                }
            }
            if (queries.Exists(delegate (string sql) { return Names(sql, DataSource.DiagramTable); }))
            {
                WriteDatabaseEventArgs e = new WriteDatabaseEventArgs(WriteDatabaseEventArgs.EventType.CollectionBegin);
                e.Diagrams.Add(new WriteDatabaseEventArgs.PageSize(report.Design.Paper.PrintableWidth, report.Design.Paper.Height - 2f * report.Design.Paper.Margin - 0.8f));
                for (int i = 0; i < DataSource.DiagramCategories.Count; i++)
                {
                    string category = DataSource.DiagramCategories[i];
                    if (queries.Exists(delegate (string sql) { return sql.IndexOf(category, StringComparison.OrdinalIgnoreCase) >= 0; }))
                    {
                        e.DiagramCategories.Add(category);
                    }
                }
                if (e.DiagramCategories.Count == 0)
                {
                    e.DiagramCategories.AddRange(DataSource.DiagramCategories);
                }
                RaiseWrite(e);
            }
            RaiseWrite(new WriteDatabaseEventArgs(WriteDatabaseEventArgs.EventType.CollectionEnd));
        }

        private DataTable Execute(string sql)
        {
            DataTable table = new DataTable();
            using (SqlConnection connection = new SqlConnection(DataSource.ConnectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(sql, connection);
                SqlDataReader reader = command.ExecuteReader();
                DataTable schema = reader.GetSchemaTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string name = reader.GetName(i);
                    while (table.Columns.Contains(name))
                    {
                        name += "_";
                    }
                    // The caption names the column as the report design does, Table.Field.
                    table.Columns.Add(name, typeof(object)).Caption = schema.Rows[i]["BaseTableName"] + "." + schema.Rows[i]["BaseColumnName"];
                }
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = reader.GetValue(i);
                    }
                    table.Rows.Add(values);
                }
                reader.Close();
            }
            return table;
        }

        private void ShowPage(int index)
        {
            if (pages == null)
            {
                return;
            }
            pageIndex = Math.Max(0, Math.Min(index, pages.Count - 1));
            pageLabel.Text = (pageIndex + 1).ToString() + " / " + pages.Count.ToString();
            using (Graphics graphics = CreateGraphics())
            {
                pagePanel.Size = new Size((int)(pages.PageSize.Width * graphics.DpiX), (int)(pages.PageSize.Height * graphics.DpiY));
            }
            pagePanel.Invalidate();
        }

        internal void PaintPage(Graphics graphics)
        {
            if (pages != null)
            {
                pages.Draw(graphics, pageIndex);
            }
        }

        private void Print()
        {
            if (pages == null)
            {
                return;
            }
            PrintDialog dialog = new PrintDialog();
            dialog.Document = printDocument;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                printIndex = 0;
                printDocument.Print();
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The page is drawn on a picture and the picture printed: Mono's printer surface loses
            // text laid out in a rectangle in pixel units.
            const float dpi = 200f;
            using (Bitmap page = new Bitmap((int)(pages.PageSize.Width * dpi), (int)(pages.PageSize.Height * dpi)))
            {
                page.SetResolution(dpi, dpi);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    pages.Draw(graphics, printIndex);
                }
                e.Graphics.PageUnit = GraphicsUnit.Inch;
                e.Graphics.DrawImage(page, 0f, 0f, pages.PageSize.Width, pages.PageSize.Height);
            }
            printIndex++;
            e.HasMorePages = printIndex < pages.Count;
        }

        private void Export(bool pdf)
        {
            if (pages == null)
            {
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = pdf ? "PDF files (*.pdf)|*.pdf" : "PNG files (*.png)|*.png|JPEG files (*.jpg)|*.jpg|Bitmap files (*.bmp)|*.bmp";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (pdf)
            {
                PdfExporter.Export(pages, dialog.FileName);
            }
            else
            {
                ImageExporter.Export(pages, dialog.FileName);
            }
        }

        private class PagePanel : Control
        {
            public ReportDesigner Designer;

            public PagePanel()
            {
                DoubleBuffered = true;
                BackColor = System.Drawing.Color.White;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Designer.PaintPage(e.Graphics);
            }
        }
    }
}
