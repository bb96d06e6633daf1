// Stand-in for the maker's database services library (Calbezo.DatabaseServices.Data), written from
// its callers in ReportDatabaseBuilder.cs: descriptions of the report tables and the event the
// report designer raises when it needs the report database written.
using System;
using System.Collections.Generic;

namespace Calbezo.DatabaseServices.Data
{
    public class TableDescription
    {
        public string Name;
        public string Description;
        public List<ColumnDescription> ColumnDescriptions = new List<ColumnDescription>();

        public TableDescription(string name, string description)
        {
            Name = name;
            Description = description;
        }
    }

    public class ColumnDescription
    {
        public string Name;
        public string Description;

        public ColumnDescription(string name, string description)
        {
            Name = name;
            Description = description;
        }
    }

    /// <summary>
    /// Raised by the report designer before it runs a report: TableBegin, one TableEnd for each
    /// table the report reads, CollectionBegin when it reads diagram pages, then CollectionEnd, after
    /// which the host has written the data.
    /// </summary>
    public class WriteDatabaseEventArgs : EventArgs
    {
        public enum EventType
        {
            TableBegin,
            TableEnd,
            CollectionBegin,
            CollectionEnd
        }

        public EventType Type;
        public string TableName = "";
        public List<PageSize> Diagrams = new List<PageSize>();
        public List<string> DiagramCategories = new List<string>();

        public WriteDatabaseEventArgs(EventType type)
        {
            Type = type;
        }

        /// <summary>Page size of a diagram page, in inches.</summary>
        public class PageSize
        {
            public float Width;
            public float Height;

            public PageSize(float width, float height)
            {
                Width = width;
                Height = height;
            }
        }
    }
}
