// Stand-in for the maker's reporting library (Calbezo.Reporting), report side, written from its
// callers in ReportCatalog.cs and ReportDatabaseBuilder.cs: the query of a report, and the
// standard (named) queries its data source offers.
namespace Calbezo.Reporting
{
    public class Query
    {
        public enum QueryMode
        {
            Named,
            Custom
        }

        public QueryMode Mode = QueryMode.Named;
        public string Name = "";
        public string SQLQuery = "";
    }

    public class StandardQuery
    {
        public string Name = "";
        public string Description = "";
        public string SQLQuery = "";
        public string Category = "";
        public string Filter = "";
        public string Sort = "";

        public StandardQuery()
        {
        }

        public StandardQuery(string name, string description, string query, string category, string filter, string sort)
        {
            Name = name;
            Description = description;
            SQLQuery = query;
            Category = category;
            Filter = filter;
            Sort = sort;
        }
    }
}
