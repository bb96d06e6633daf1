// Stand-in for the maker's reporting library (Calbezo.Reporting.Reports.TextColumnReport), written
// from its callers in ReportCatalog.cs: the column headings of a text column report, each with the
// query column it shows, its format, sort, filter and grouping.
using System.Collections.Generic;
using System.Drawing;
using Calbezo.Reporting.Reports.Design;

namespace Calbezo.Reporting.Reports.TextColumnReport
{
    public class ColumnHeading
    {
        public string Name = "";
        public string Text = "";
        public bool Visible = true;
        /// <summary>Width and height; the width is in inches once UpdateWidths has run.</summary>
        public SizeF Size = new SizeF(1f, 0.3f);
        public object Style;
        public Calbezo.Reporting.Drawing.Font Font = new Calbezo.Reporting.Drawing.Font("Arial", 8f, FontStyle.Regular, new Calbezo.Reporting.Drawing.Color(System.Drawing.Color.Black));
        public Fill Fill = new Fill();
        public Calbezo.Reporting.DataSource.Column QueryColumn = new Calbezo.Reporting.DataSource.Column();
        public ReportColumn Column = new ReportColumn();

        public ColumnHeading(ReportDesign design)
        {
        }
    }

    public class ColumnHeadingCollection : List<ColumnHeading>
    {
        /// <summary>Height of the heading row, in inches.</summary>
        public float Height = 0.3f;

        /// <summary>
        /// Scales the widths of the visible headings so that together they fill the printable width
        /// of the paper, keeping their proportions.
        /// </summary>
        public void UpdateWidths(Paper paper, Graphics graphics)
        {
            float total = 0f;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Visible)
                {
                    total += this[i].Size.Width;
                }
            }
            if (total <= 0f)
            {
                return;
            }
            float scale = paper.PrintableWidth / total;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Visible)
                {
                    this[i].Size = new SizeF(this[i].Size.Width * scale, this[i].Size.Height);
                }
            }
        }
    }

    public class ReportColumn
    {
        public Format Format = new Format();
        public TextAlignment Alignment = new TextAlignment { HorizontalJustification = TextAlignment.HorizontalAlignment.Left };
        public FilterSort FilterSort = new FilterSort();
        /// <summary>Starts a new page where the value of this column changes.</summary>
        public bool PageBreakOnChangedValue;
        /// <summary>Shows a value once where it repeats on the rows below.</summary>
        public bool RemoveBorderOnRepeatedValue;
    }

    public class FilterSort
    {
        public Filter Filter = new Filter();
        public Sort Sort = new Sort();
    }

    public class Filter
    {
        public enum FilterType
        {
            None,
            EqualTo,
            NotEqualTo
        }

        public FilterType Type = FilterType.None;
        public string Value1 = "";
    }

    public class Sort
    {
        public enum SortType
        {
            None,
            Ascending,
            Descending
        }

        public SortType Type = SortType.None;
    }
}
