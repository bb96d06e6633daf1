// Stand-in for the maker's reporting library (Calbezo.Reporting.DataSource), written from its
// callers in ReportCatalog.cs and ReportDatabaseBuilder.cs: where a report's data comes from (the
// server and database, its standard queries, table descriptions and diagram table) and the columns
// a report reads.
using System.Collections.Generic;
using Calbezo.DatabaseServices.Data;

namespace Calbezo.Reporting.DataSource
{
    public class Source
    {
        public enum ConnectionMode
        {
            Microsoft
        }

        public ConnectionMode Mode = ConnectionMode.Microsoft;
        public string Server = "";
        public string Database = "";
        public bool IntegratedSecurity = true;
        public string DiagramTable = "";
        public List<string> DiagramCategories = new List<string>();
        public List<StandardQuery> StandardQueries = new List<StandardQuery>();
        public List<TableDescription> TableDescriptions = new List<TableDescription>();

        public string ConnectionString
        {
            get { return "Data Source=" + Server + ";Initial Catalog=" + Database + ";Integrated Security=" + (IntegratedSecurity ? "True" : "False"); }
        }
    }

    public class Column
    {
        public enum DataType
        {
            Char,
            VarChar,
            Int,
            Float,
            Bool,
            Old
        }

        public DataType Type = DataType.Char;
        public string ColumnName = "";
        public string BaseColumnName = "";
        public string BaseTableName = "";
    }
}
