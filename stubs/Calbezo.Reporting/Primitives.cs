// Stand-in for the maker's reporting library (Calbezo.Reporting), written from its callers in the
// ChartPlotter*.cs files and ReportCatalog.cs: the placed elements of a graph or report page and
// their text, fill, border, format and alignment. Sizes and positions are in inches.
//
// Color, Font and TextBox live in Calbezo.Reporting.Drawing: in Calbezo.Reporting itself they
// would make the bare Color, Font and TextBox of the System.Drawing and Windows Forms code that
// imports Calbezo.Reporting ambiguous.
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbezo.Reporting.Graphs.PieChart;

namespace Calbezo.Reporting
{
    /// <summary>An element placed on a graph: whether it is shown, and its size.</summary>
    public class Location
    {
        public enum VisibilityOptions
        {
            Auto,
            Always,
            Off
        }

        public bool Visible = true;
        public VisibilityOptions Visibility = VisibilityOptions.Auto;
        /// <summary>Width and height in inches; 0 lets the graph size the element to its content.</summary>
        public SizeF Size;
        public bool Autosize = true;
        /// <summary>A value popup shows the point's own label instead of its X and Y values.</summary>
        public bool UseCustomLabel;
        public Label.OrientationType Orientation = Label.OrientationType.Horizontal;

        internal bool Shown
        {
            get { return Visibility != VisibilityOptions.Off && (Visible || Visibility == VisibilityOptions.Always); }
        }
    }

    /// <summary>A text without frame: an axis title, the graph title, a limit line's caption.</summary>
    public class TextFrameless : Location
    {
        public string Text = "";
        public TextAlignment Alignment = new TextAlignment();
        public Calbezo.Reporting.Drawing.Font Font = new Calbezo.Reporting.Drawing.Font("Arial", 9f, FontStyle.Regular, new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Black));
    }

    /// <summary>A text in a box with fill and border, drawn at its own location.</summary>
    public class Text : TextFrameless
    {
        public Border Border = new Border();
        public Fill Fill = new Fill();
        public PointF Location;

        public Text()
        {
            Size = new SizeF(1.5f, 0.2f);
        }

        /// <summary>Fits the height of the box to its text when that is taller.</summary>
        public void PreRender(Graphics graphics, bool screen)
        {
            SizeF textSize = TextDrawing.Measure(graphics, Text, Font.ToFont(), Size.Width);
            if (textSize.Height > Size.Height)
            {
                Size = new SizeF(Size.Width, textSize.Height);
            }
        }

        public void Render(Graphics graphics)
        {
            RectangleF box = new RectangleF(Location, Size);
            if (Fill.Type != Fill.FillType.None)
            {
                using (Brush brush = new SolidBrush(Fill.ForeColor.ToColor()))
                {
                    graphics.FillRectangle(brush, box);
                }
            }
            if (Border.Mode != Border.BorderMode.None)
            {
                using (Pen pen = new Pen(System.Drawing.Color.Black, 0f))
                {
                    graphics.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                }
            }
            RectangleF inner = new RectangleF(box.X + Alignment.Margins.Left, box.Y, box.Width - Alignment.Margins.Left, box.Height);
            using (StringFormat format = Alignment.ToStringFormat())
            using (Brush brush = new SolidBrush(Font.Color.ToColor()))
            {
                format.FormatFlags |= StringFormatFlags.NoClip;
                TextDrawing.Draw(graphics, Text, Font.ToFont(), brush, inner, format);
            }
        }
    }

    public class Fill
    {
        public enum FillType
        {
            Solid,
            None,
            TiledCenter,
            Brush
        }

        public FillType Type = FillType.Solid;
        public Calbezo.Reporting.Drawing.Color ForeColor = new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.White);
    }

    public class Border
    {
        public enum BorderMode
        {
            Single,
            None
        }

        public BorderMode Mode = BorderMode.Single;
    }

    /// <summary>How numbers are written on an axis or in a report column.</summary>
    public class Format
    {
        public enum FormatType
        {
            General,
            NumberAuto,
            NumberWithCommas,
            Custom,
            CustomFormat
        }

        public FormatType Type = FormatType.General;
        public string CustomFormat = "";

        public string ToString(double value)
        {
            if ((Type == FormatType.Custom || Type == FormatType.CustomFormat) && !string.IsNullOrEmpty(CustomFormat))
            {
                return value.ToString(CustomFormat);
            }
            if (Type == FormatType.NumberWithCommas)
            {
                return value.ToString("#,##0.####");
            }
            return value.ToString("G5");
        }
    }

    public class TextAlignment
    {
        public enum HorizontalAlignment
        {
            Center,
            Left,
            Right
        }

        public enum VerticalAlignment
        {
            Middle,
            Top,
            Bottom
        }

        public HorizontalAlignment HorizontalJustification = HorizontalAlignment.Center;
        public VerticalAlignment VerticalJustification = VerticalAlignment.Middle;
        public TextMargins Margins = new TextMargins();

        internal StringFormat ToStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = HorizontalJustification == HorizontalAlignment.Left ? StringAlignment.Near : (HorizontalJustification == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Center);
            format.LineAlignment = VerticalJustification == VerticalAlignment.Top ? StringAlignment.Near : (VerticalJustification == VerticalAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center);
            return format;
        }
    }

    public class TextMargins
    {
        public float Left;
    }
}

namespace Calbezo.Reporting.Drawing
{
    public class Color
    {
        private System.Drawing.Color color;

        public Color()
        {
            color = System.Drawing.Color.Black;
        }

        public Color(System.Drawing.Color color)
        {
            this.color = color;
        }

        public void FromColor(System.Drawing.Color color)
        {
            this.color = color;
        }

        public System.Drawing.Color ToColor()
        {
            return color;
        }
    }

    public class Font
    {
        public string Name = "Arial";
        public float Size = 9f;
        public FontStyle Style = FontStyle.Regular;
        public Color Color = new Color();

        public Font()
        {
        }

        public Font(string name, float size, FontStyle style, Color color)
        {
            Name = name;
            Size = size;
            Style = style;
            Color = color;
        }

        private System.Drawing.Font font;

        /// <summary>The GDI+ font, in points, remade when the name, size or style has changed.</summary>
        public System.Drawing.Font ToFont()
        {
            if (font == null || font.OriginalFontName != Name || font.SizeInPoints != Size || font.Style != Style)
            {
                font = new System.Drawing.Font(Name, Size > 0f ? Size : 1f, Style, GraphicsUnit.Point);
            }
            return font;
        }
    }

    /// <summary>A framed text placed on a graph, such as a line of the legend.</summary>
    public class TextBox : Text
    {
    }
}
