// Stand-in for the maker's reporting library (Calbezo.Reporting.Graphs.Graph), written from its
// callers in the ChartPlotter*.cs files: a plain plotter that draws its design with GDI+ onto the
// Graphics it is given (a picture box, a printer page, a bitmap for the clipboard). Positions and
// sizes are in inches; the caller sets the page unit. It draws the title, the axes with their
// scales (linear, logarithmic, pre-transformed with user labels, text categories), grids, the data
// groups as lines, symbols, steps, bars or pies, limit lines, the legend and the text boxes. On the
// picture box it shows a point's value popup under the mouse and reports clicked points.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.DrawLine;
using Calbezo.Reporting.Graphs.PieChart;
using Calbezo.Reporting.Graphs.Style;
using DataPoint = Calbezo.Reporting.Graphs.Data.Point;

namespace Calbezo.Reporting.Graphs
{
    public partial class Graph
    {
        public GraphDesign Design;
        public SizeF Size = new SizeF(6f, 4.5f);
        public PointF Location;
        public bool SelectionEnabled = true;

        private PictureBox pictureBox;
        private ToolTip toolTip;
        private string popupText;
        private bool recordHits;
        private readonly List<Hit> hits = new List<Hit>();
        private static readonly Dictionary<PictureBox, Graph> attached = new Dictionary<PictureBox, Graph>();
        private static Graphics measureGraphics;

        private struct Hit
        {
            public DataGroup Group;
            public int Line;
            public int Point;
            public PointF Device;
        }

        public Graph()
        {
            Design = new GraphDesign();
            Design.Graph = this;
        }

        /// <summary>A graph shown in a picture box, which the caller paints by calling Render.</summary>
        public Graph(PictureBox pictureBox) : this()
        {
            this.pictureBox = pictureBox;
            Graph previous;
            if (attached.TryGetValue(pictureBox, out previous))
            {
                pictureBox.MouseMove -= previous.OnMouseMove;
                pictureBox.MouseClick -= previous.OnMouseClick;
                toolTip = previous.toolTip;
            }
            attached[pictureBox] = this;
            if (toolTip == null)
            {
                toolTip = new ToolTip();
            }
            pictureBox.MouseMove += OnMouseMove;
            pictureBox.MouseClick += OnMouseClick;
        }

        /// <summary>Lays the graph out (title, axes, legend, plot frame) for its present size and data.</summary>
        public void LoadLocations()
        {
            if (measureGraphics == null)
            {
                measureGraphics = Graphics.FromImage(new Bitmap(1, 1));
                measureGraphics.PageUnit = GraphicsUnit.Inch;
            }
            Layout(measureGraphics);
        }

        /// <summary>Lays the graph out with the Graphics it will be drawn on.</summary>
        public void PreRender(Graphics graphics, bool screen)
        {
            Layout(graphics);
        }

        public void Render(Graphics graphics)
        {
            GraphicsState state = graphics.Save();
            try
            {
                graphics.TranslateTransform(Location.X, Location.Y);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                recordHits = pictureBox != null;
                hits.Clear();
                Layout(graphics);
                Draw(graphics);
            }
            finally
            {
                recordHits = false;
                graphics.Restore(state);
            }
        }

        /// <summary>Puts a picture of the graph, at screen resolution, on the clipboard.</summary>
        public void CopyToClipboard()
        {
            int width = Math.Max(1, (int)(Size.Width * 96f));
            int height = Math.Max(1, (int)(Size.Height * 96f));
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.SetResolution(96f, 96f);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.PageUnit = GraphicsUnit.Inch;
                    PointF location = Location;
                    PictureBox box = pictureBox;
                    Location = PointF.Empty;
                    pictureBox = null;
                    try
                    {
                        Render(graphics);
                    }
                    finally
                    {
                        Location = location;
                        pictureBox = box;
                    }
                }
                Clipboard.SetImage(bitmap);
            }
        }

        // ---------------------------------------------------------------- mouse

        private int FindHit(System.Drawing.Point mouse, bool forSelection)
        {
            int best = -1;
            float bestDistance = 7f;
            for (int i = 0; i < hits.Count; i++)
            {
                Hit hit = hits[i];
                if (forSelection ? !hit.Group.EventSelectDataPoint : !hit.Group.ValuePopup.Shown)
                {
                    continue;
                }
                float dx = hit.Device.X - mouse.X;
                float dy = hit.Device.Y - mouse.Y;
                float distance = (float)Math.Sqrt(dx * dx + dy * dy);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = i;
                }
            }
            return best;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            int index = FindHit(e.Location, false);
            string text = null;
            if (index >= 0)
            {
                Hit hit = hits[index];
                DataPoint point = hit.Group.Data.Lines[hit.Line][hit.Point];
                text = !string.IsNullOrEmpty(point.ValuePopupLabel) ? point.ValuePopupLabel : point.X.ToString("G5") + ", " + point.Y.ToString("G5");
            }
            if (text == popupText)
            {
                return;
            }
            popupText = text;
            if (text == null)
            {
                toolTip.Hide(pictureBox);
            }
            else
            {
                toolTip.Show(text, pictureBox, e.X + 12, e.Y + 12);
            }
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (!SelectionEnabled)
            {
                return;
            }
            int index = FindHit(e.Location, true);
            if (index >= 0)
            {
                hits[index].Group.RaiseSelectDataPoint(this, hits[index].Line, hits[index].Point);
            }
        }

        private void AddHit(Graphics graphics, DataGroup group, int line, int point, PointF page)
        {
            if (!recordHits)
            {
                return;
            }
            Hit hit = new Hit();
            hit.Group = group;
            hit.Line = line;
            hit.Point = point;
            hit.Device = TextDrawing.ToDevice(graphics, page);
            hits.Add(hit);
        }
    }
}
