/*
 * Builds the import/export form around a template and a read-only flag, then sets blank names,
 * keeps references to the seven tab pages and turns on every include flag, so the load handler's
 * RefreshControls call finds all this state already set.
 */
using System;
using System.Windows.Forms;
using DatabaseServices;
using ReliabilityWorkbench;
using Calbezo.Reporting;

internal partial class ImportExportForm : Form
{
    #region Constructors

    public ImportExportForm(ImportExportTemplate importExportTemplate, bool readOnly)
    {
        InitializeComponent();

        Service.SetFormLanguage(this, false);

        template = importExportTemplate;

        IsReadOnly = readOnly;

        // The names start as empty strings, not null.
        SelectedExternalTableName = "";
        ColumnName = "";
        ExportTableName = "";
        ExportColumnName = "";
        SavedSelectionName = "";
        CurrentTemplatePath = "";

        TableTabRef = tableTab;
        ColumnTabRef = columnTab;
        ExportTablesTabRef = exportTablesTab;
        ExportColumnsTabRef = exportColumnsTab;
        SchemaTabRef = schemaTab;
        FixedTabRef = fixedTab;
        FilterTabRef = filterTab;

        // Every section starts out included.
        IncludeTables = true;
        IncludeColumns = true;
        IncludeFilters = true;
        IncludeExportTables = true;
        IncludeExportColumns = true;
        IncludeSchema = true;
        IncludeFixed = true;

    }
    #endregion
    #region Methods

    private void ImportExportForm_Load(object sender, System.EventArgs e)
    {
        // Runs after the constructor has set all of the state above.
        RefreshControls(0);
    }


    #endregion
}
