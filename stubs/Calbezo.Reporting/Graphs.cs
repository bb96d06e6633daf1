// Stand-in for the maker's reporting library (Calbezo.Reporting.Graphs), written from its callers in
// the ChartPlotter*.cs files and ReportCatalog.cs: the graph, its design (axes, titles, legend,
// data groups, limit lines, text boxes) and the query a report graph reads its data with. The
// drawing is in Graph.Render.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbezo.Reporting.Graphs.Data;
using Calbezo.Reporting.Graphs.PieChart;
using Calbezo.Reporting.Graphs.Style;

namespace Calbezo.Reporting.Graphs
{
    public class Axis : Location
    {
        public enum AxisType
        {
            Normal,
            Time,
            /// <summary>Text labels as for Category: one slot per point, labelled with its XLabel.</summary>
            Variable,
            /// <summary>Base-10 logarithmic scale of the data values (also Log, Logrithmic, OrderStatistics).</summary>
            Logarithmic,
            Log,
            Logrithmic,
            OrderStatistics,
            /// <summary>The values are already transformed; the labels are the UserDefinedLabels.</summary>
            UserDefined,
            LogLog,
            /// <summary>One slot per point, labelled with the point's XLabel (also Text, Qualitative).</summary>
            Category,
            Text,
            Qualitative
        }

        public AxisType Type = AxisType.Normal;
        public TextFrameless Title = new TextFrameless();
        public bool AutoScale = true;
        public double Minimum;
        public double Maximum = 1.0;
        public Grid MajorGrid = new Grid();
        public Grid MediumGrid = new Grid();
        public Grid MinorGrid = new Grid();
        public Tick MajorTick = new Tick(0.08f, 1);
        public Tick MediumTick = new Tick(0.06f, 1);
        public Tick MinorTick = new Tick(0.04f, 1);
        public AxisLabel Label = new AxisLabel();
        public List<AxisUserDefinedLabel> UserDefinedLabels = new List<AxisUserDefinedLabel>();

        internal bool IsLog
        {
            get { return Type == AxisType.Logarithmic || Type == AxisType.Log || Type == AxisType.Logrithmic || Type == AxisType.OrderStatistics; }
        }

        internal bool IsCategory
        {
            get { return Type == AxisType.Category || Type == AxisType.Text || Type == AxisType.Qualitative || Type == AxisType.Variable; }
        }
    }

    public class AxisLabel
    {
        public Format Format = new Format();
    }

    public class AxisUserDefinedLabel
    {
        public double Value;
        public string Text = "";

        public AxisUserDefinedLabel()
        {
        }

        public AxisUserDefinedLabel(double value, string text)
        {
            Value = value;
            Text = text;
        }
    }

    public class Grid
    {
        public bool GridOn;
        public DashStyle DashStyle = DashStyle.Dot;
    }

    public class Tick
    {
        /// <summary>Length in inches.</summary>
        public float Length;
        /// <summary>Number of divisions of the next larger step.</summary>
        public int NumberOfDivs;

        public Tick()
        {
        }

        public Tick(float length, int numberOfDivs)
        {
            Length = length;
            NumberOfDivs = numberOfDivs;
        }
    }

    /// <summary>The legend box; its Location is set when the graph lays itself out.</summary>
    public class Legend : Location
    {
        public PointF Location;
        public TextFrameless Title = new TextFrameless();

        public Legend()
        {
            Size = new SizeF(1.6f, 0f);
            Title.Font.Style = FontStyle.Bold;
        }
    }

    /// <summary>The rectangle the data are drawn in, relative to the graph.</summary>
    public class PlotFrame
    {
        public PointF Location;
        public SizeF Size;
    }

    public class DataGroup
    {
        public delegate void SelectDataPointEventHandler(object sender, int lineIndex, int pointIndex);

        public enum XAxisAttachmentType
        {
            Bottom,
            Primary,
            Top
        }

        public enum YAxisAttachmentType
        {
            Left,
            Right
        }

        public DataValues Data = new DataValues();
        public DataGroupStyle Style = new DataGroupStyle();
        public Location ValuePopup = new Location();
        public PieChartOptions PieChart = new PieChartOptions();
        public List<PiePlotStyle> PiePlotStyles = new List<PiePlotStyle>();
        public List<PlotStyle> PlotStyles = new List<PlotStyle>();
        public GraphQuery Query = new GraphQuery();
        public bool ShowInLegend = true;
        public XAxisAttachmentType XAxisAttachment = XAxisAttachmentType.Bottom;
        public YAxisAttachmentType YAxisAttachment = YAxisAttachmentType.Left;
        public bool SelectZValuesAutomatically;
        /// <summary>Raises SelectDataPoint when a point of this group is clicked.</summary>
        public bool EventSelectDataPoint;

        public event SelectDataPointEventHandler SelectDataPoint;

        private static readonly System.Drawing.Color[] palette = new System.Drawing.Color[]
        {
            System.Drawing.Color.RoyalBlue, System.Drawing.Color.Firebrick, System.Drawing.Color.ForestGreen, System.Drawing.Color.Goldenrod,
            System.Drawing.Color.MediumPurple, System.Drawing.Color.DarkCyan, System.Drawing.Color.Chocolate, System.Drawing.Color.HotPink,
            System.Drawing.Color.OliveDrab, System.Drawing.Color.SteelBlue, System.Drawing.Color.IndianRed, System.Drawing.Color.DarkKhaki
        };

        public DataGroup()
        {
            ValuePopup.Visible = false;
            for (int i = 0; i < palette.Length; i++)
            {
                PiePlotStyle style = new PiePlotStyle();
                style.Fill.ForeColor.FromColor(palette[i]);
                PiePlotStyles.Add(style);
            }
        }

        internal bool RaiseSelectDataPoint(object sender, int lineIndex, int pointIndex)
        {
            if (!EventSelectDataPoint || SelectDataPoint == null)
            {
                return false;
            }
            SelectDataPoint(sender, lineIndex, pointIndex);
            return true;
        }
    }

    /// <summary>The query a report graph reads its values with, and the columns it plots.</summary>
    public class GraphQuery : Query
    {
        public enum VariableMode
        {
            None,
            Single,
            All
        }

        public VariableMode SelectVariables = VariableMode.None;
        public Calbezo.Reporting.DataSource.Column XVariable = new Calbezo.Reporting.DataSource.Column();
        public Calbezo.Reporting.DataSource.Column YVariable = new Calbezo.Reporting.DataSource.Column();
        public Calbezo.Reporting.DataSource.Column ZVariable = new Calbezo.Reporting.DataSource.Column();
        public ZFilterSort ZFilterSort = new ZFilterSort();
    }

    public class ZFilterSort
    {
        public ZSort Sort = new ZSort();
    }

    public class ZSort
    {
        public Calbezo.Reporting.Sort.SortType Type = Calbezo.Reporting.Sort.SortType.Ascending;
    }

    /// <summary>One plotted column of a report graph.</summary>
    public class PlotStyle
    {
        public string Title = "";
        public bool Selected;
        public bool InUse;
        public Calbezo.Reporting.DataSource.Column Variable = new Calbezo.Reporting.DataSource.Column();
        public LineStyle LineStyle = new LineStyle();
        public Fill Fill = new Fill();
    }

    /// <summary>A horizontal or vertical line at a value, with its caption.</summary>
    public class LimitLine : TextFrameless
    {
        public enum AxisAttachmentType
        {
            Horizontal,
            X
        }

        public enum ScaleModeType
        {
            Normal,
            Chart
        }

        public enum TitlePositionType
        {
            InsideMiddle,
            OppositeAxis
        }

        public string Name = "";
        /// <summary>
        /// The position on the axis's own scale: on a logarithmic axis the base-10 logarithm of the
        /// value; with ScaleMode Chart the fraction (0 to 1) of the plot frame.
        /// </summary>
        public double Value;
        public LineStyle Line = new LineStyle();
        public AxisAttachmentType AxisAttachment = AxisAttachmentType.Horizontal;
        public ScaleModeType ScaleMode = ScaleModeType.Normal;
        public TitlePositionType TitlePosition = TitlePositionType.InsideMiddle;

        public LimitLine()
        {
        }

        public LimitLine(GraphDesign design, string name)
        {
            Name = name;
        }
    }

    public class LimitLineCollection : CollectionBase
    {
        public void Add(LimitLine limitLine)
        {
            List.Add(limitLine);
        }

        public LimitLine this[int index]
        {
            get { return (LimitLine)List[index]; }
        }
    }

    public class GraphDesign
    {
        public TextFrameless TitleTop = new TextFrameless();
        public Axis XaxisBottom = new Axis();
        public Axis XaxisTop = new Axis();
        public Axis YaxisLeft = new Axis();
        public Axis YaxisRight = new Axis();
        public Legend Legend = new Legend();
        public List<DataGroup> DataGroups = new List<DataGroup>();
        public LimitLineCollection LimitLines = new LimitLineCollection();
        public List<Calbezo.Reporting.Drawing.TextBox> Textboxes = new List<Calbezo.Reporting.Drawing.TextBox>();
        public PlotFrame PlotFrame = new PlotFrame();

        internal Graph Graph;

        public GraphDesign()
        {
            TitleTop.Font.Size = 12f;
            TitleTop.Font.Style = FontStyle.Bold;
            XaxisTop.Visible = false;
            YaxisRight.Visible = false;
            DataGroups.Add(new DataGroup());
        }

        /// <summary>Makes this design, the design of the given graph, a copy of another, and gives the graph the other's size.</summary>
        public void Copy(GraphDesign design, Graph graph)
        {
            GraphDesign copy = Cloner.Clone(design);
            TitleTop = copy.TitleTop;
            XaxisBottom = copy.XaxisBottom;
            XaxisTop = copy.XaxisTop;
            YaxisLeft = copy.YaxisLeft;
            YaxisRight = copy.YaxisRight;
            Legend = copy.Legend;
            DataGroups = copy.DataGroups;
            LimitLines = copy.LimitLines;
            Textboxes = copy.Textboxes;
            PlotFrame = copy.PlotFrame;
            Graph = graph;
            if (graph != null && design.Graph != null)
            {
                graph.Size = design.Graph.Size;
            }
        }
    }

    /// <summary>Arguments of a change of the visible part of a graph.</summary>
    public class VisibleAreaEventArgs : EventArgs
    {
        public PaperArea Paper = new PaperArea();
        public PaperArea DrawingArea = new PaperArea();
        public bool Modified;
    }

    public class PaperArea
    {
        public SizeF Size;
    }
}
