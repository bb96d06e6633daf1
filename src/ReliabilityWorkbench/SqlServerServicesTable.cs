/*
 * Plain holder for one table's name, schema name and type description as filled by
 * SqlServerBrowser.GetTables.
 */
namespace ReliabilityWorkbench
{
    public class SqlServerServicesTable
    {
        private string tableName;
        private string schemaNameValue;
        private string type;

        public string TableName { get { return tableName; } set { tableName = value; } }
        public string schemaName { get { return schemaNameValue; } set { schemaNameValue = value; } }
        public string TypeDescription { get { return type; } set { type = value; } }
    }
}
