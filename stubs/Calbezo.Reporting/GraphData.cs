// Stand-in for the maker's reporting library (Calbezo.Reporting.Graphs.Data, .Style, .PieChart and
// .DrawLine), written from its callers in the ChartPlotter*.cs files: the data series of a graph
// (lines of points) with their appearance, and the style switches of a data group.
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Calbezo.Reporting.Graphs.DrawLine;

namespace Calbezo.Reporting.Graphs.Data
{
    public class Point
    {
        public double X;
        public double Y;
        /// <summary>Label of the point on a category or text axis, and in a pie chart.</summary>
        public string XLabel = "";
        public string ValuePopupLabel = "";
        public object Tag;

        public Point()
        {
        }

        public Point(double x, double y, string label)
        {
            X = x;
            Y = y;
            XLabel = label;
        }
    }

    public class Points : CollectionBase
    {
        public void Add(Point point)
        {
            List.Add(point);
        }

        public Point this[int index]
        {
            get { return (Point)List[index]; }
            set { List[index] = value; }
        }
    }

    /// <summary>One data series.</summary>
    public class Line : Points
    {
        public LineAppearance Appearance = new LineAppearance();
    }

    public class Lines : CollectionBase
    {
        public void Add(Line line)
        {
            List.Add(line);
        }

        public Line this[int index]
        {
            get { return (Line)List[index]; }
            set { List[index] = value; }
        }

        internal int IndexOf(Line line)
        {
            return InnerList.IndexOf(line);
        }

        /// <summary>Replaces the lines with copies of the given ones.</summary>
        public void Copy(Lines lines)
        {
            Clear();
            for (int i = 0; i < lines.Count; i++)
            {
                Add(Cloner.Clone(lines[i]));
            }
        }
    }

    public class LineAppearance
    {
        public string Title = "";
        public Symbol Symbol = new Symbol();
        public LineStyle LineStyle = new LineStyle();
        public Fill Fill = new Fill();
    }

    public class Symbol
    {
        public enum SymbolType
        {
            Square,
            Circle,
            LargeSquareFilled,
            Graphic,
            /// <summary>The points are drawn as bars from the axis.</summary>
            Histogram
        }

        public SymbolType Type = SymbolType.Square;
        /// <summary>Size in points.</summary>
        public float Size = 5f;
        public Calbezo.Reporting.Drawing.Color ForeColor = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Black);
        public Calbezo.Reporting.Drawing.Color BackColor = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.White);
    }

    public class DataValues
    {
        public enum XValueType
        {
            NUMBERS,
            Category,
            XPositionOnly,
            Other
        }

        public Lines Lines = new Lines();
        public XValueType Type = XValueType.NUMBERS;
        public bool UseSampleLines;
        public bool Preview;
    }
}

namespace Calbezo.Reporting.Graphs
{
    public class LineStyle
    {
        public Calbezo.Reporting.Drawing.Color Color = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Black);
        /// <summary>Width in pixels of the screen (1/96 inch).</summary>
        public int Width = 1;
        public DashStyle DashStyle = DashStyle.Solid;
        public SmoothType Smooth = SmoothType.Normal;
    }
}

namespace Calbezo.Reporting.Graphs.DrawLine
{
    /// <summary>How the points of a line are joined: straight, by a smooth curve, or in steps.</summary>
    public enum SmoothType
    {
        Normal,
        Smooth,
        Cubic,
        Polynomial,
        Horizontal
    }
}

namespace Calbezo.Reporting.Graphs.Style
{
    public enum GraphType
    {
        Line,
        Scatter,
        XValuesYValuesNoConnectingLine,
        Step,
        Bar,
        Flipped,
        topbar,
        previewscroll
    }

    public enum ClipType
    {
        Auto,
        Group
    }

    public class DataGroupStyle
    {
        public GraphType Type = GraphType.Line;
        /// <summary>Draws a symbol at each point.</summary>
        public bool Symbol;
        public bool Stacked;
        public ClipType Clip = ClipType.Auto;
    }
}

namespace Calbezo.Reporting.Graphs.PieChart
{
    public class Label
    {
        public enum OrientationType
        {
            Horizontal,
            Vertical,
            Aligned,
            Circular,
            LabelAbove,
            Leader,
            LegendOrientation,
            Outside,
            Parallel,
            Perpendicular,
            Radial,
            Upright
        }
    }

    public class PieChartOptions
    {
        public Location Labels = new Location();
    }

    public class PiePlotStyle
    {
        public Fill Fill = new Fill();
    }
}
