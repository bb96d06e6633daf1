/*
 * Holds the settings for one transfer between the current project and an external source: Access,
 * SQL Server, XML, Excel, several text-file layouts or the clipboard. It saves and loads those
 * settings as XML and runs the transfer itself. Read deserializes a template and, for SQL Server
 * logins without Windows authentication, asks for the credentials that the file does not keep.
 * Import and Export branch on databaseType and hand the work to per-format methods, which read the
 * shared fields such as tableMatches, databaseName and the connection settings. ExportToDatabase
 * walks the rows of every matched project table and writes each one as an UPDATE, falling back to
 * an INSERT when the UPDATE changed nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using System.Data;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

namespace ReliabilityWorkbench
{
    public partial class ImportExportTemplate
    {
        /// <summary>
        /// Chooses the branch taken by Import, Export, GetProvider, IsXLS and ExportToDatabase.
        /// Both constructors set it to ACCESS before any file values are applied.
        /// </summary>
        public DatabaseType databaseType;
        public ReplaceMode replaceMode;
        /// <summary>
        /// Together with exportNoMatch, decides in Export whether invalid matches are removed first
        /// and whether ExportToDatabase or ExportToDatabase2 writes to a database.
        /// </summary>
        public ImportExportMode importExportMode;

        /// <summary>
        /// When true, Export keeps every match, sends Excel output through PrepareImport instead of
        /// PrepareExport, and sends database output to ExportToDatabase2.
        /// </summary>
        public bool exportNoMatch = false;

        /// <summary>
        /// XmlIgnore keeps the password out of the saved template. After Read it is empty unless
        /// the login dialog supplies one. It is used only in the SQL Server connection string when
        /// windowsAuthentication is false.
        /// </summary>
        [XmlIgnore]
        public string password = "";

        /// <summary>
        /// File name used as the Access data source. GetProvider, GetExcelExtendedPropertiesString
        /// and IsXLS decide their result from its last four characters.
        /// </summary>
        public string databaseName = "";

        /// <summary>
        /// SQL Server connection parts. Unlike password, userName is written to the template file
        /// and is offered again in the login dialog by Read.
        /// </summary>
        public string sqlServerName = "";                   
        public string sqlDatabaseName = "";
        public bool windowsAuthentication = true;
        public string userName = "";
        /// <summary>
        /// Not serialized, so every template read from a file starts with false here.
        /// </summary>
        [XmlIgnore]
        public bool changeMade = false;

        public string userSpecifiedDelimiter;

        public bool columnNamesInFirstRow = false;

        public string exceptionMessage;

        #region excelSchema
        /// <summary>
        /// Excluded from the XML, so each template, including one built by the deserializer, starts
        /// with a new empty ExcelSchema.
        /// </summary>
        [XmlIgnore]
        public ExcelSchema excelSchema = new ExcelSchema();
        #endregion

        /// <summary>
        /// Each TableMatch names an external table (externalTableID) and an application table
        /// (applicationTableID) and carries the ColumnMatch entries that ExportToDatabase turns
        /// into SQL column lists.
        /// </summary>
        public List<TableMatch> tableMatches = new List<TableMatch>();
        public List<ExportTable> exportTables = new List<ExportTable>();

        public List<int> fixedColumnPositions = new List<int>();

        /// <summary>
        /// XmlSerializer builds objects through this parameterless constructor in Read. Any field
        /// absent from the file therefore keeps the default set here or by its initializer, for
        /// example a comma delimiter.
        /// </summary>
        public ImportExportTemplate()
        {
            userSpecifiedDelimiter = ",";
            databaseType = DatabaseType.ACCESS;
            exceptionMessage = "";
        }

        /// <summary>
        /// Sets the mode explicitly. Unlike the parameterless constructor, it leaves
        /// userSpecifiedDelimiter null.
        /// </summary>
        public ImportExportTemplate(ImportExportMode impExMode)
        {
            databaseType = DatabaseType.ACCESS;
            importExportMode = impExMode;
            exceptionMessage = "";
        }

        /// <summary>
        /// Returns the deserialized template, or null when the file does not exist or cannot be
        /// parsed. A parse failure also shows an error dialog, so callers can only tell the two
        /// null cases apart by checking File.Exists themselves.
        /// </summary>
        public static ImportExportTemplate Read(string fileName)
        {
            ImportExportTemplate template = null;

            // A missing file gives null with no message and no status text.
            if (File.Exists(fileName))
            {
                StatusDisplay.SetStatus(Translator.Translate("Reading import/export template"));

                XmlSerializer s = new XmlSerializer(typeof(ImportExportTemplate));

                XmlTextReader textReader = new XmlTextReader(fileName);
                // With no resolver, external references in the file, such as DTDs, are not fetched
                // while reading.
                textReader.XmlResolver = null;

                try
                {
                    template = (ImportExportTemplate)s.Deserialize(textReader);
                    textReader.Close();
                    StatusDisplay.SetStatus("");

                    // The password is never in the file, so a SQL Server login without Windows
                    // authentication needs it entered again each time the template is read.
                    if ((template != null) && (template.databaseType == DatabaseType.SQLSERVER) && (template.windowsAuthentication == false))
                    {
                        DatabaseLoginForm userNameForm = new DatabaseLoginForm(template.windowsAuthentication, template.userName);
                        // If the dialog is cancelled, the template keeps the values read from the
                        // file and an empty password, and it is still returned.
                        if (userNameForm.ShowDialog() == DialogResult.OK)
                        {
                            template.windowsAuthentication = userNameForm.windowsAuthentication;
                            template.userName = userNameForm.userName;
                            template.password = userNameForm.password;
                        }
                    }

                    return template;
                }
                catch (Exception e)
                {
                    // Reports the file name with the exception and clears the status line before
                    // returning null.
                    ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading template from file") + " " + fileName, e, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    StatusDisplay.SetStatus("");
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Serializes every public field not marked XmlIgnore into fileName as UTF-8 XML, replacing
        /// any existing file. Returns true after a successful write. On an exception it shows an
        /// error dialog and returns false.
        /// </summary>
        public static bool Write(string fileName, ImportExportTemplate template)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(ImportExportTemplate));

                XmlTextWriter textWriter = new XmlTextWriter(fileName, Encoding.UTF8);

                if (textWriter != null)
                {
                    StatusDisplay.SetStatus(Translator.Translate("Writing import/export template"));

                    // The status text is set before serializing and cleared afterwards, on both
                    // the success and the error path.
                    s.Serialize(textWriter, template);
                    textWriter.Close();

                    StatusDisplay.SetStatus("");

                    return true;
                }
            }
            catch (Exception e)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing template to file") + " " + fileName, e, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                StatusDisplay.SetStatus("");

                return false;
            }

            return false;
        }

        /// <summary>
        /// Picks the OLE DB provider for the Access connection string. Example: "Plant.mdb" ends in
        /// ".mdb" and gets the Jet 4.0 provider, while "Plant.accdb" or a non-Access type keeps the
        /// ACE 12.0 provider.
        /// </summary>
        public string GetProvider()
        {
            string s = "Microsoft.ACE.OLEDB.12.0";

            // The length test needs more than four characters, so a name that is only ".mdb" keeps
            // the ACE provider.
            if (databaseType == DatabaseType.ACCESS && databaseName.Length > 4)
            {
                if (databaseName.Substring(databaseName.Length - 4).ToLower() == ".mdb")
                {
                    s = "Microsoft.Jet.OLEDB.4.0";
                }
            }

            return s;
        }

        /// <summary>
        /// Builds the Extended Properties suffix of an Excel OLE DB connection string. HDR follows
        /// the header argument, and the Excel version follows the extension of databaseName.
        /// </summary>
        public string GetExcelExtendedPropertiesString(bool header)
        {
            string s = ";Extended Properties=\"Excel 12.0;HDR=YES\"";

            if (header == false)
            {
                s = ";Extended Properties=\"Excel 12.0;HDR=NO\"";
            }

            // Example: "book.xls" with header false yields Excel 8.0;HDR=NO. For "book.xlsx" the
            // last four characters are "xlsx", so the Excel 12.0 string chosen above is kept.
            if (databaseName.Substring(databaseName.Length - 4).ToLower() == ".xls")
            {
                s = ";Extended Properties=\"Excel 8.0;HDR=YES\"";

                if (header == false)
                {
                    s = ";Extended Properties=\"Excel 8.0;HDR=NO\"";
                }
            }

            return s;
        }

        /// <summary>
        /// True only when the type is EXCEL and databaseName ends in ".xls" in any letter case.
        /// "data.xlsx" gives false because its last four characters are "xlsx".
        /// </summary>
        public bool IsXLS()
        {
            if (databaseType == DatabaseType.EXCEL)
            {
                if (databaseName.Length > 4)
                {
                    if (databaseName.Substring(databaseName.Length - 4).ToLower() == ".xls")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Loads external data into a DataSet, applies it to the current project with
        /// UpdateApplicationTables, and returns that method's error list. If any exception escapes,
        /// the project is rolled back with Undo and a one-message list is returned instead.
        /// </summary>
        public ArrayList Import()
        {
            try
            {
                // Matches are pruned before any data is read, so the populate methods and
                // UpdateApplicationTables only see what RemoveInvalidMatches leaves.
                RemoveInvalidMatches();

                FaultTreeModel project = StartupManager.GetCurrentProject();

                DataSet dataSet = new DataSet("ImportDataSet");

                // Every branch fills the same DataSet, so UpdateApplicationTables does not depend
                // on which source was read.
                switch (databaseType)
                {
                    case DatabaseType.ACCESS:
                    case DatabaseType.SQLSERVER:
                        {
                            PopulateDataSetFromExternalDatabase(dataSet);
                        }
                        break;
                    case DatabaseType.XML:
                        {
                            PopulateDataSetFromXMLFile(dataSet);
                        }
                        break;
                    case DatabaseType.EXCEL:
                        {
                            PopulateDataSetFromExcelFile(dataSet);
                        }
                        break;
                    case DatabaseType.TEXTFILECSV:
                    case DatabaseType.TEXTFILEDELIM:
                    case DatabaseType.TEXTFILETAB:
                    case DatabaseType.TEXTFILEFIXED:
                        {
                            PopulateDataSetFromTextFile(dataSet);
                        }
                        break;
                    case DatabaseType.CLIPBOARD:
                        {
                            PopulateDataSetFromClipboard(dataSet);
                        }
                        break;
                    // Any type not listed above is read as an external database, the same way as
                    // ACCESS and SQLSERVER.
                    default:
                        {
                            PopulateDataSetFromExternalDatabase(dataSet);
                        }
                        break;
                }

                ArrayList errors = UpdateApplicationTables(project, dataSet);

                ResultList projectValidation = project.ValidateModel();
                // The validation form is shown only when the import produced no errors and
                // ValidateModel reports IsDirty as false.
                if ((errors.Count == 0) && (projectValidation.IsDirty == false))
                {
                    ValidateProjectForm validateProjectForm = new ValidateProjectForm(project, projectValidation);
                    validateProjectForm.ShowDialog();
                }

                // Runs after the validation dialog, whether or not that dialog was shown.
                ProjectDataManager.ValidateProjectData(project, false);

                return errors;
            }
            catch (Exception e)
            {
                // The current project is fetched again here because the local variable from the
                // try block is not in scope.
                FaultTreeModel currentProject = StartupManager.GetCurrentProject();

                // The Boolean result of Undo chooses the message. True yields "import aborted".
                // False warns that the project may be corrupted and advises re-opening the
                // original project. Dependent components are refreshed in either case.
                bool twoPhaseUpdate = currentProject.Undo();
                DiagramRenderer.ParentForm.UpdateDependingComponents();
                ArrayList errorArrayList = new ArrayList();
                if (twoPhaseUpdate)
                {
                    errorArrayList.Add(Translator.Translate("Invalid data - import aborted.") + " " + e.Message);
                }
                else
                {
                    errorArrayList.Add(Translator.Translate("Invalid data encountered during import operation - project may be corrupted. It is recommended that you re-open your original project.") + " " + e.Message);
                }
                return errorArrayList;
            }
        }

        /// <summary>
        /// Dispatches on databaseType and returns an error list. Only ExportToDatabase2 can make
        /// that list non-empty. On an exception it shows a dialog and returns null, so callers must
        /// handle both null and an empty list.
        /// </summary>
        public ArrayList Export()
        {
            try
            {
                ArrayList exportErrors = new ArrayList();

                // Invalid matches are dropped only for a matched export. With exportNoMatch set,
                // or in any other mode, every match is kept.
                if ((importExportMode == ImportExportMode.EXPORT) && (exportNoMatch == false))
                {
                    RemoveInvalidMatches();
                }

                // All four text layouts share one writer. How they differ is left to
                // ExportToDelimitedFile.
                if ((databaseType == DatabaseType.TEXTFILECSV) || (databaseType == DatabaseType.TEXTFILEDELIM) || (databaseType == DatabaseType.TEXTFILETAB) || (databaseType == DatabaseType.TEXTFILEFIXED))
                {
                    ExportToDelimitedFile();
                }
                else if (databaseType == DatabaseType.CLIPBOARD)
                {
                    CopyToClipboard();
                }
                else if (databaseType == DatabaseType.XML)
                {
                    ExportToXml();
                }
                else if (databaseType == DatabaseType.EXCEL)
                {
                    // Excel output goes through PrepareImport for a no-match export and through
                    // PrepareExport otherwise. Neither adds to exportErrors.
                    if (exportNoMatch == true)
                    {
                        PrepareImport();
                    }
                    else
                    {
                        PrepareExport();
                    }
                }
                else if ((importExportMode == ImportExportMode.EXPORT) && (exportNoMatch == false))
                {
                    // The matched UPDATE/INSERT export returns no errors, so exportErrors stays
                    // empty on this path.
                    ExportToDatabase();
                }
                else
                {
                    // Reached for database types when the mode is not EXPORT or exportNoMatch is
                    // true. Only this branch fills the returned error list.
                    exportErrors = ExportToDatabase2();
                }

                return exportErrors;
            }
            catch (Exception e)
            {
                // The error is reported here, so the null return value only signals that a dialog
                // has already been shown.
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Export error"), e, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
        }

        #region exportToGenericDatabase
        /// <summary>
        /// Writes every matched project table into its external table, row by row. Each row is
        /// first sent as an UPDATE keyed on the mapped id column, or on the parent-id column plus
        /// optional numeric parent columns. When no row is affected, the same values are sent as an
        /// INSERT. Exactly one connection is opened, chosen by databaseType. For other types
        /// neither is opened and the SQL text is built but never run.
        /// </summary>
        private void ExportToDatabase()
        {
            FaultTreeModel project = StartupManager.GetCurrentProject();

            OleDbConnection oleDbConnection = null;
            SqlConnection sqlCeConnection = null;

            // Fetched once and passed to AddObjectOwner for each statement's table name.
            System.Data.DataTable externalTableSchema = GetTableSchema();

            if (databaseType == DatabaseType.ACCESS)
            {
                // An empty file name returns before any connection is opened or any progress is
                // shown.
                if (databaseName.Length == 0)
                {
                    return;
                }

                oleDbConnection = new OleDbConnection();
                oleDbConnection.ConnectionString = "Provider=" + GetProvider() + "; Data Source=" + databaseName;

                oleDbConnection.Open();
            }
            else if (databaseType == DatabaseType.SQLSERVER)
            {
                // Same early return for SQL Server when no server name is set.
                if (sqlServerName.Length == 0)
                {
                    return;
                }

                sqlCeConnection = new SqlConnection();
                // Integrated security leaves userName and password out of the connection string.
                // Otherwise both are placed in it in plain form.
                if (windowsAuthentication == true)
                {
                    sqlCeConnection.ConnectionString = "Integrated Security=true;Data Source=" + sqlServerName + ";Database=" + sqlDatabaseName;
                }
                else
                {
                    sqlCeConnection.ConnectionString = "User Id=" + userName + ";Password=" + password + ";Data Source=" + sqlServerName + ";Database=" + sqlDatabaseName;
                }

                sqlCeConnection.Open();
            }

            StatusDisplay.SetStatus(Translator.Translate("Exporting"));

            // Get total number of rows to export
            int totalRows = 0;
            for (int k = 0; k < NoTableMatches(); k++)
            {
                TableMatch templateTableMatch = GetTableMatch(k);
                TableDefinition projectTable = ProjectDataManager.FindTableByName(templateTableMatch.applicationTableID);
                // Tables whose applicationTableID is unknown to ProjectDataManager add nothing to
                // the total and are also skipped in the main loop below.
                if (projectTable != null)
                {
                    totalRows += project.CountItems(projectTable.objectType);
                }
            }
            // The maximum is the sum of CountItems over the matched tables. innerRow below adds
            // one per row written or skipped.
            ProgressIndicator.SetMaximum(totalRows);
            ProgressIndicator.ShowProgress();
            int innerRow = 0;
            ProgressIndicator.SetValue(0);

            // Main pass. Each matched table is classified by its key columns and then exported, or
            // skipped as a whole.
            for (int k = 0; k < NoTableMatches(); k++)
            {
                TableMatch templateTableMatch = GetTableMatch(k);
                TableDefinition projectTable = ProjectDataManager.FindTableByName(templateTableMatch.applicationTableID);
                if (projectTable != null)
                {
                    // Called before any row of this table is counted or read, so everything below
                    // sees the project as this call leaves it.
                    ReportDatabaseBuilder.ApplyTableFilter(project, projectTable.MainObjectType);

                    // Names of the external columns that carry the row key. Empty means that key
                    // role is not mapped.
                    string idColumnNameInExternalTable = "";
                    string parentIdColumnNameInExternalTable = "";
                    string topParentIdColumnNameInExternalTable = "";
                    string bottomParentIdColumnNameInExternalTable = "";
                    // Classifies each mapped column by the first true flag, checked in this order:
                    // EnableRepair gives the id column; RecalculateOnOpen at column index 0 gives
                    // the parent-id column; ValidateInputs gives the top-parent column; CheckLoops
                    // gives the bottom-parent column. A later match of the same role overwrites an
                    // earlier one.
                    for (int i = 0; i < templateTableMatch.NoColumnMatches(); i++)
                    {
                        ColumnMatch templateColumnMatch = templateTableMatch.GetColumnMatch(i);
                        AnalysisOptions projectColumn = projectTable.FindColumn(templateColumnMatch.applicationColumnID);
                        if (projectColumn != null)
                        {
                            if (projectColumn.EnableRepair == true)
                            {
                                idColumnNameInExternalTable = templateColumnMatch.externalColumnID;
                            }
                            else if (projectColumn.RecalculateOnOpen == true)
                            {
                                int columnIndex = projectTable.IndexOfColumn(templateColumnMatch.applicationColumnID);
                                // A RecalculateOnOpen column at any other index is not a key and
                                // is exported as an ordinary value.
                                if (columnIndex == 0)
                                {
                                    parentIdColumnNameInExternalTable = templateColumnMatch.externalColumnID;
                                }
                            }
                            else if (projectColumn.ValidateInputs == true)
                            {
                                topParentIdColumnNameInExternalTable = templateColumnMatch.externalColumnID;
                            }
                            else if (projectColumn.CheckLoops == true)
                            {
                                bottomParentIdColumnNameInExternalTable = templateColumnMatch.externalColumnID;
                            }
                        }
                    }

                    // A table with neither an id nor a parent-id column mapped has no key for the
                    // WHERE clause, so none of its rows are exported.
                    if ((idColumnNameInExternalTable.Length != 0) || (parentIdColumnNameInExternalTable.Length != 0))
                    {
                        bool hasDatasetIdColumn = false;
                        bool hasParentIdColumn = false;

                        // Scans all project columns, mapped or not, to learn whether the table has
                        // ValidateInputs or CheckLoops columns.
                        for (int j = 0; j < projectTable.numberOfTableColumns; j++)
                        {
                            AnalysisOptions projectColumn = projectTable.GetColumn(j);
                            if (projectColumn.ValidateInputs == true)
                            {
                                hasDatasetIdColumn = true;
                            }
                            if (projectColumn.CheckLoops == true)
                            {
                                hasParentIdColumn = true;
                            }
                        }

                        // Without an id column, a table that has a ValidateInputs or CheckLoops
                        // column must also have that column mapped, or the whole table is skipped.
                        // Example: parent id mapped, no id mapped, a ValidateInputs column present
                        // but no top-parent mapping gives a skipped table.
                        if (!(idColumnNameInExternalTable.Length == 0 && hasDatasetIdColumn && topParentIdColumnNameInExternalTable.Length == 0) &&
                            !(idColumnNameInExternalTable.Length == 0 && hasParentIdColumn && bottomParentIdColumnNameInExternalTable.Length == 0))
                        {
                            // An id mapping takes precedence. The parent-id path below is used
                            // only when no EnableRepair column is mapped.
                            if (idColumnNameInExternalTable.Length > 0)
                            {
                                // Rows are addressed by object index, data-set index and row
                                // index, as given by CountItems, NoDatasets and NoRows.
                                for (int dataObjectTypeIndex = 0; dataObjectTypeIndex < project.CountItems(projectTable.objectType); dataObjectTypeIndex++)
                                {
                                    int numberOfDataSets = projectTable.NoDatasets(project, dataObjectTypeIndex);
                                    for (int dataSetIndex = 0; dataSetIndex < numberOfDataSets; dataSetIndex++)
                                    {
                                        int numberOfRows = projectTable.NoRows(project, dataObjectTypeIndex, dataSetIndex);
                                        for (int rowIndex = 0; rowIndex < numberOfRows; rowIndex++)
                                        {
                                            // First try UPDATE row
                                            string sqlSetText = "UPDATE " + AddBracket(AddObjectOwner(templateTableMatch.externalTableID, externalTableSchema)) + " SET ";
                                            // Built alongside the UPDATE from the same values.
                                            // sqlAttributeList1 gathers column names and
                                            // sqlAttributeList2 gathers values, each entry
                                            // starting with ", " so the key column can be placed
                                            // in front of them.
                                            string sqlInsertText = "INSERT INTO " + AddBracket(AddObjectOwner(templateTableMatch.externalTableID, externalTableSchema)) + " ";
                                            string sqlAttributeList1 = "";
                                            string sqlAttributeList2 = "";
                                            string id = "";
                                            // Tracks whether a SET assignment has been written
                                            // yet, so commas go only between assignments. The id
                                            // column never clears it because it is not assigned.
                                            bool first = true;
                                            // Set when ApplyFilter yields null for any mapped
                                            // column. That row is then neither updated nor
                                            // inserted.
                                            bool skipRow = false;

                                            for (int j = 0; j < templateTableMatch.NoColumnMatches(); j++)
                                            {
                                                ColumnMatch templateColumnMatch = templateTableMatch.GetColumnMatch(j);

                                                int columnIndex = projectTable.IndexOfColumn(templateColumnMatch.applicationColumnID);
                                                // Column matches that name no column of the project
                                                // table are ignored for every row.
                                                if (columnIndex != -1)
                                                {
                                                    AnalysisOptions projectColumn = projectTable.GetColumn(columnIndex);

                                                    // Returns the cell value after the match's
                                                    // multiplier and filter settings are applied. A null
                                                    // result rejects the whole row.
                                                    PropertyValue tableDataValue = ApplyFilter(project, dataObjectTypeIndex, dataSetIndex, rowIndex,
                                                                                                   projectTable, columnIndex, templateColumnMatch.multiplier,
                                                                                                   templateColumnMatch.filterOperation, templateColumnMatch.filterValue);

                                                    if (tableDataValue != null)
                                                    {
                                                        // The id column adds no comma and does not count as
                                                        // the first assignment, so the SET list stays well
                                                        // formed wherever it appears among the matches.
                                                        if ((first == false) && (projectColumn.EnableRepair == false))
                                                        {
                                                            sqlSetText += ", ";
                                                        }
                                                        else
                                                        {
                                                            if (projectColumn.EnableRepair == false)
                                                            {
                                                                first = false;
                                                            }
                                                        }

                                                        // The id column is kept out of both the SET list and
                                                        // the INSERT attribute lists. It appears only in
                                                        // WHERE and as the first INSERT value.
                                                        if (projectColumn.EnableRepair == false)
                                                        {
                                                            sqlSetText += AddBracket(templateColumnMatch.externalColumnID) + " = ";
                                                            sqlAttributeList1 += ", " + AddBracket(templateColumnMatch.externalColumnID);
                                                        }
                                                        if (projectColumn.EnableRepair == true)
                                                        {
                                                            // The id's Label is used verbatim, quoted, as the
                                                            // key.
                                                            id = tableDataValue.Label;
                                                        }
                                                        else if (projectColumn.type == TableDefinition.ColumnDataType.TEXT)
                                                        {
                                                            // Text columns: an empty Label becomes NULL in the
                                                            // UPDATE. The INSERT value list below instead
                                                            // receives AddSingleQuote of the empty Label.
                                                            if (tableDataValue.Label.Length > 0)
                                                            {
                                                                sqlSetText += AddSingleQuote(tableDataValue.Label);
                                                            }
                                                            else
                                                            {
                                                                sqlSetText += "NULL";
                                                            }
                                                            sqlAttributeList2 += ", " + AddSingleQuote(tableDataValue.Label);
                                                        }
                                                        else if (projectColumn.type == TableDefinition.ColumnDataType.INTEGER)
                                                        {
                                                            // An INTEGER column that is flagged
                                                            // RecalculateOnOpen or has SampleSize above zero is
                                                            // written from its Label, quoted, or as NULL when
                                                            // the Label is empty. Any other INTEGER column is
                                                            // written from Number unquoted.
                                                            if ((projectColumn.RecalculateOnOpen == true) || (projectColumn.SampleSize > 0))
                                                            {
                                                                if (tableDataValue.Label.Length > 0)
                                                                {
                                                                    sqlSetText += AddSingleQuote(tableDataValue.Label);
                                                                }
                                                                else
                                                                {
                                                                    sqlSetText += "NULL";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                sqlSetText += tableDataValue.Number.ToString();
                                                            }
                                                            if ((projectColumn.RecalculateOnOpen == true) || (projectColumn.SampleSize > 0))
                                                            {
                                                                if (tableDataValue.Label.Length > 0)
                                                                {
                                                                    sqlAttributeList2 += ", " + AddSingleQuote(tableDataValue.Label);
                                                                }
                                                                else
                                                                {
                                                                    sqlAttributeList2 += ", NULL";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                sqlAttributeList2 += ", " + tableDataValue.Number.ToString();
                                                            }
                                                        }
                                                        else if ((projectColumn.type == TableDefinition.ColumnDataType.REAL) && (projectColumn.ApplyDefaults == true))
                                                        {
                                                            // REAL columns with ApplyDefaults are written as
                                                            // quoted text from ValueConverter.FormatDateTime of
                                                            // the Amount.
                                                            sqlSetText += AddSingleQuote(ValueConverter.FormatDateTime(tableDataValue.Amount, true));
                                                            sqlAttributeList2 += ", " + AddSingleQuote(ValueConverter.FormatDateTime(tableDataValue.Amount, true));
                                                        }
                                                        else if ((projectColumn.type == TableDefinition.ColumnDataType.REAL) && (projectColumn.ApplyDefaults == false))
                                                        {
                                                            // The invariant culture keeps '.' as the decimal
                                                            // point. Example: 0.5 stays "0.5" even where the
                                                            // current culture would print "0,5".
                                                            sqlSetText += tableDataValue.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                                            sqlAttributeList2 += ", " + tableDataValue.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                                        }
                                                        else if (projectColumn.type == TableDefinition.ColumnDataType.BOOLEAN)
                                                        {
                                                            // Both statements use the same BooleanValue text for
                                                            // the flag.
                                                            sqlSetText += BooleanValue(tableDataValue.IsActive);
                                                            sqlAttributeList2 += ", " + BooleanValue(tableDataValue.IsActive);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Breaking here leaves the partial SQL unused. The
                                                        // progress counter still advances for this row.
                                                        skipRow = true;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (skipRow == false)
                                            {
                                                // The UPDATE touches only external rows whose id
                                                // column equals this row's id Label.
                                                sqlSetText += " WHERE " + AddBracket(idColumnNameInExternalTable) + " = " + AddSingleQuote(id);

                                                int noOfRowsAffected = 0;
                                                // Only the connection opened at the start is
                                                // non-null, so each statement runs once, on that
                                                // connection.
                                                if (oleDbConnection != null)
                                                {
                                                    OleDbCommand updateRowCommand = new OleDbCommand(sqlSetText, oleDbConnection);
                                                    noOfRowsAffected = updateRowCommand.ExecuteNonQuery();
                                                }
                                                else if (sqlCeConnection != null)
                                                {
                                                    SqlCommand updateRowCommand = new SqlCommand(sqlSetText, sqlCeConnection);
                                                    noOfRowsAffected = updateRowCommand.ExecuteNonQuery();
                                                }

                                                // Zero affected rows means no external row had this
                                                // id, so the row is inserted instead.
                                                if (noOfRowsAffected == 0)
                                                {
                                                    // Example: with id column K and mapped columns A and
                                                    // B, the column list is K , A, B and the value list
                                                    // is the quoted id followed by the values of A and
                                                    // B, in the order the matches were visited.
                                                    sqlInsertText += "(" + AddBracket(idColumnNameInExternalTable) + " " + sqlAttributeList1 + ") VALUES (" + AddSingleQuote(id) + sqlAttributeList2 + ")";

                                                    if (oleDbConnection != null)
                                                    {
                                                        OleDbCommand insertRowCommand = new OleDbCommand(sqlInsertText, oleDbConnection);
                                                        noOfRowsAffected = insertRowCommand.ExecuteNonQuery();
                                                    }
                                                    else if (sqlCeConnection != null)
                                                    {
                                                        SqlCommand insertRowCommand = new SqlCommand(sqlInsertText, sqlCeConnection);
                                                        noOfRowsAffected = insertRowCommand.ExecuteNonQuery();
                                                    }
                                                }
                                            }

                                            // Counts every visited row, including skipped ones, so
                                            // the bar advances evenly.
                                            innerRow++;
                                            ProgressIndicator.SetValue(innerRow);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Parent-key path. The column flagged RecalculateOnOpen at index 0
                                // is the key, and numeric top and bottom parent values can narrow
                                // the WHERE clause.
                                for (int dataObjectTypeIndex = 0; dataObjectTypeIndex < project.CountItems(projectTable.objectType); dataObjectTypeIndex++)
                                {
                                    int numberOfDataSets = projectTable.NoDatasets(project, dataObjectTypeIndex);
                                    for (int dataSetIndex = 0; dataSetIndex < numberOfDataSets; dataSetIndex++)
                                    {
                                        int numberOfRows = projectTable.NoRows(project, dataObjectTypeIndex, dataSetIndex);
                                        for (int rowIndex = 0; rowIndex < numberOfRows; rowIndex++)
                                        {
                                            string sqlSetText = "UPDATE " + AddBracket(AddObjectOwner(templateTableMatch.externalTableID, externalTableSchema)) + " SET ";
                                            string sqlInsertText = "INSERT INTO " + AddBracket(AddObjectOwner(templateTableMatch.externalTableID, externalTableSchema)) + " ";
                                            string sqlAttributeList1 = "";
                                            string sqlAttributeList2 = "";
                                            // Filled from the Label of the index-0
                                            // RecalculateOnOpen column and used as the quoted key
                                            // in both WHERE and INSERT.
                                            string parentID = "";

                                            // Numbers of the ValidateInputs and CheckLoops INTEGER
                                            // columns for this row. When either stays empty, its
                                            // AND condition is left out of the WHERE clause.
                                            string topParentIdString = "";
                                            string bottomParentIdString = "";

                                            bool first = true;
                                            bool skipRow = false;

                                            for (int j = 0; j < templateTableMatch.NoColumnMatches(); j++)
                                            {
                                                ColumnMatch templateColumnMatch = templateTableMatch.GetColumnMatch(j);

                                                int columnIndex = projectTable.IndexOfColumn(templateColumnMatch.applicationColumnID);
                                                if (columnIndex != -1)
                                                {
                                                    AnalysisOptions projectColumn = projectTable.GetColumn(columnIndex);

                                                    PropertyValue tableDataValue = ApplyFilter(project, dataObjectTypeIndex, dataSetIndex, rowIndex,
                                                                                                   projectTable, columnIndex, templateColumnMatch.multiplier,
                                                                                                   templateColumnMatch.filterOperation, templateColumnMatch.filterValue);

                                                    if (tableDataValue != null)
                                                    {
                                                        // Same comma rule as the id path, except here the
                                                        // excluded key is the RecalculateOnOpen column at
                                                        // index 0.
                                                        if ((first == false) && ((projectColumn.RecalculateOnOpen == false) || (columnIndex != 0)))
                                                        {
                                                            sqlSetText += ", ";
                                                        }
                                                        else
                                                        {
                                                            if ((projectColumn.RecalculateOnOpen == false) || (columnIndex != 0))
                                                            {
                                                                first = false;
                                                            }
                                                        }

                                                        // Every other mapped column, including the top and
                                                        // bottom parent columns, is assigned in SET and
                                                        // listed for INSERT.
                                                        if ((projectColumn.RecalculateOnOpen == false) || (columnIndex != 0))
                                                        {
                                                            sqlSetText += AddBracket(templateColumnMatch.externalColumnID) + " = ";
                                                            sqlAttributeList1 += ", " + AddBracket(templateColumnMatch.externalColumnID);
                                                        }
                                                        if ((projectColumn.RecalculateOnOpen == true) && (columnIndex == 0))
                                                        {
                                                            parentID = tableDataValue.Label;
                                                        }
                                                        else if (projectColumn.type == TableDefinition.ColumnDataType.TEXT)
                                                        {
                                                            if (tableDataValue.Label.Length > 0)
                                                            {
                                                                sqlSetText += AddSingleQuote(tableDataValue.Label);
                                                            }
                                                            else
                                                            {
                                                                sqlSetText += "NULL";
                                                            }
                                                            sqlAttributeList2 += ", " + AddSingleQuote(tableDataValue.Label);
                                                        }
                                                        else if (projectColumn.type == TableDefinition.ColumnDataType.INTEGER)
                                                        {
                                                            if ((projectColumn.RecalculateOnOpen == true) || (projectColumn.SampleSize > 0))
                                                            {
                                                                if (tableDataValue.Label.Length > 0)
                                                                {
                                                                    sqlSetText += AddSingleQuote(tableDataValue.Label);
                                                                }
                                                                else
                                                                {
                                                                    sqlSetText += "NULL";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                sqlSetText += tableDataValue.Number.ToString();
                                                            }
                                                            if ((projectColumn.RecalculateOnOpen == true) || (projectColumn.SampleSize > 0))
                                                            {
                                                                if (tableDataValue.Label.Length > 0)
                                                                {
                                                                    sqlAttributeList2 += ", " + AddSingleQuote(tableDataValue.Label);
                                                                }
                                                                else
                                                                {
                                                                    sqlAttributeList2 += ", NULL";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                sqlAttributeList2 += ", " + tableDataValue.Number.ToString();
                                                            }

                                                            // Captured after the value is written. The parent
                                                            // columns are therefore both updated and used to
                                                            // match the row.
                                                            if (projectColumn.ValidateInputs == true)
                                                            {
                                                                topParentIdString = tableDataValue.Number.ToString();
                                                            }
                                                            else if (projectColumn.CheckLoops == true)
                                                            {
                                                                bottomParentIdString = tableDataValue.Number.ToString();
                                                            }
                                                        }
                                                        else if ((projectColumn.type == TableDefinition.ColumnDataType.REAL) && (projectColumn.ApplyDefaults == true))
                                                        {
                                                            sqlSetText += AddSingleQuote(ValueConverter.FormatDateTime(tableDataValue.Amount, true));
                                                            sqlAttributeList2 += ", " + AddSingleQuote(ValueConverter.FormatDateTime(tableDataValue.Amount, true));
                                                        }
                                                        else if ((projectColumn.type == TableDefinition.ColumnDataType.REAL) && (projectColumn.ApplyDefaults == false))
                                                        {
                                                            sqlSetText += tableDataValue.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                                            sqlAttributeList2 += ", " + tableDataValue.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                                        }
                                                        else if (projectColumn.type == TableDefinition.ColumnDataType.BOOLEAN)
                                                        {
                                                            sqlSetText += BooleanValue(tableDataValue.IsActive);
                                                            sqlAttributeList2 += ", " + BooleanValue(tableDataValue.IsActive);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        skipRow = true;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (skipRow == false)
                                            {
                                                // Example: a parent id plus a top-parent number 3
                                                // gives WHERE parent = quoted id AND top-parent = 3.
                                                // The number goes in unquoted.
                                                sqlSetText += " WHERE " + AddBracket(parentIdColumnNameInExternalTable) + " = " + AddSingleQuote(parentID);
                                                if (topParentIdString.Length > 0)
                                                {
                                                    sqlSetText += " AND " + AddBracket(topParentIdColumnNameInExternalTable) + " = " + topParentIdString;
                                                }
                                                if (bottomParentIdString.Length > 0)
                                                {
                                                    sqlSetText += " AND " + AddBracket(bottomParentIdColumnNameInExternalTable) + " = " + bottomParentIdString;
                                                }

                                                int noOfRowsAffected = 0;
                                                if (oleDbConnection != null)
                                                {
                                                    OleDbCommand updateRowCommand = new OleDbCommand(sqlSetText, oleDbConnection);
                                                    noOfRowsAffected = updateRowCommand.ExecuteNonQuery();
                                                }
                                                else if (sqlCeConnection != null)
                                                {
                                                    SqlCommand updateRowCommand = new SqlCommand(sqlSetText, sqlCeConnection);
                                                    noOfRowsAffected = updateRowCommand.ExecuteNonQuery();
                                                }

                                                // As on the id path, an UPDATE that affects no rows
                                                // is followed by an INSERT led by the parent id.
                                                if (noOfRowsAffected == 0)
                                                {
                                                    sqlInsertText += "(" + AddBracket(parentIdColumnNameInExternalTable) + " " + sqlAttributeList1 + ") VALUES (" + AddSingleQuote(parentID) + sqlAttributeList2 + ")";

                                                    if (oleDbConnection != null)
                                                    {
                                                        OleDbCommand insertRowCommand = new OleDbCommand(sqlInsertText, oleDbConnection);
                                                        noOfRowsAffected = insertRowCommand.ExecuteNonQuery();
                                                    }
                                                    else if (sqlCeConnection != null)
                                                    {
                                                        SqlCommand insertRowCommand = new SqlCommand(sqlInsertText, sqlCeConnection);
                                                        noOfRowsAffected = insertRowCommand.ExecuteNonQuery();
                                                    }
                                                }
                                            }

                                            // Advances once per visited row, matching the id path.
                                            innerRow++;
                                            ProgressIndicator.SetValue(innerRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Status and progress are cleared after every table has been processed.
            StatusDisplay.SetStatus("");
            ProgressIndicator.HideProgress();

            // Only one of the two connections is ever opened, so closing whichever is non-null
            // releases it.
            if (oleDbConnection != null)
            {
                oleDbConnection.Close();
            }
            else if (sqlCeConnection != null)
            {
                sqlCeConnection.Close();
            }
        }
        #endregion
    }
}
