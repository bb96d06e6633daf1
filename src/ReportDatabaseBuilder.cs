/*
 * Builds a LocalDB database for the report designer and fills it with project tables and diagram
 * pictures. ConfigureDesigner must run first: it stores the designer, the page size and a new
 * database name in static fields that every other member reads. PopulateReportDatabase then
 * creates one SQL table per table kind plus a diagram table. The designer's write events do the
 * rest: TableBegin clears the pending list, TableEnd queues table kinds, CollectionBegin picks
 * diagram categories, and CollectionEnd fills each queued table and then the diagram table.
 * BuildDiagramPages filters and orders the model's items and records page links on them, and
 * DrawDiagramPage then renders each page as a metafile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calbezo.DatabaseServices.Data;
using Calbezo.DatabaseServices.Data.SqlServer;
using Calbezo.Reporting;
using Calbezo.Reporting.DataSource;
using ReliabilityWorkbench;


/// <summary>
/// Every member is static, so the process has one designer, one database name and one set of page
/// and pending-table state. Calls are expected to come from the UI thread, apart from the reset
/// task that ConfigureDesigner starts.
/// </summary>
internal class ReportDatabaseBuilder
{
    /// <summary>
    /// Set by ConfigureDesigner. The event handlers, TerminateDesigner and RefreshTableDescriptions
    /// all use it without a null check, so ConfigureDesigner has to run before any of them.
    /// </summary>
    public static ReportDesigner designer;
    /// <summary>
    /// Holds boxed ints of TableDefinition.TableKind values, queued by TableEnd events.
    /// AddPendingTable keeps each kind at most once, and SortPendingTables puts them in ascending
    /// order before CollectionEnd fills them.
    /// </summary>
    private static ArrayList pendingTables = new ArrayList();
    /// <summary>
    /// Holds the DiagramCategory ints chosen on CollectionBegin, in the order the event listed
    /// their display names. That order sets the order of categories in BuildDiagramPages and of the
    /// conditions in the DELETE built by PopulateDiagrams.
    /// </summary>
    public static ArrayList diagramCategoryIndexes = new ArrayList();
    /// <summary>
    /// Set to true on CollectionBegin, and nothing in this class sets it back to false. Once any
    /// collection has begun, every later CollectionEnd also repopulates the diagram table.
    /// </summary>
    private static bool diagramsRequested = false;

    /// <summary>
    /// Set to "_Diagrams" in ConfigureDesigner. The same name is used to create the table, to
    /// register it with the designer, and to delete and insert its rows.
    /// </summary>
    private static string diagramTableName;

    /// <summary>
    /// Read as inches while drawing, because DrawDiagramPage sets the page unit to Inch.
    /// ConfigureDesigner sets it to 8.5, CollectionBegin may replace it with the first diagram's
    /// width, and PopulateDiagrams swaps it with pageHeight for the length of a rotated page.
    /// </summary>
    public static float pageWidth;

    /// <summary>
    /// Same life cycle as pageWidth. It starts at 11, and it also sets how many project-tree rows
    /// fit on a page (pageHeight / 0.2).
    /// </summary>
    public static float pageHeight;

    /// <summary>
    /// Zero-based index of the page PopulateDiagrams is rendering, so GetCurrentPage can report it
    /// while drawing code runs.
    /// </summary>
    private static int currentPage;

    /// <summary>
    /// Starts at 100 and is overwritten with the canvas's horizontal DPI at the start of every
    /// DrawDiagramPage call.
    /// </summary>
    public static float screenDpiX = 100f;

    /// <summary>
    /// Built from "r" plus the clock ticks in ConfigureDesigner, so each configuration gets a new
    /// name. ResetDatabase refuses to work with an empty name.
    /// </summary>
    private static string databaseName;

    /// <summary>
    /// The per-user LocalDB instance. Every SqlServerDatabase in this class is created against it,
    /// with the temp folder as the third argument.
    /// </summary>
    private const string LocalDbServer = "(LocalDb)\\MSSQLLocalDB";

    /// <summary>
    /// One of these three strategies is chosen separately for RBD blocks, gates, event trees and
    /// Markov models, and AssignSortOrder applies it. GetOrderingCount returns 3 to match, and
    /// OrderingName gives the translated label for each.
    /// </summary>
    public enum ReportOrdering
    {
        Hierarchical,
        ById,
        UserDefined
    }

    /// <summary>
    /// Sets the designer's mode, the page size and a new database name, starts a reset of that
    /// database, and then makes sure the user's report folder exists. The reset task is not awaited
    /// and its result is thrown away. PopulateReportDatabase calls ResetDatabase again itself
    /// before it creates anything.
    /// </summary>
    public static void ConfigureDesigner(ReportDesigner reportDesigner)
    {
        ReportDatabaseBuilder.designer = reportDesigner;
        designer.ReportExtension = "rwb-repx";
        designer.ReadingMode = true;
        designer.EmbeddedMode = true;
        diagramTableName = "_Diagrams";
        pageWidth = 8.5f;
        pageHeight = 11f;
        // The tick count gives a different name on each call, so a database left by an earlier
        // session does not share this session's name.
        ReportDatabaseBuilder.databaseName = "r" + DateTime.Now.Ticks.ToString();
        // Runs on a thread-pool thread. ResetDatabase catches its own exceptions and reports them
        // through its result, which is discarded here.
        Task.Factory.StartNew(delegate ()
            {
                ReportDatabaseBuilder.ResetDatabase();
            });

        // Any exception outside the inner copy block, such as one from the folder lookups, lands
        // in the empty catch at the end, and the method returns without a message.
        try
        {
            // The default location is the Documents folder plus the product folder name plus the
            // data version, for example Documents\<product>\<version>. The Reports folder under it
            // is what gets seeded.
            string path = Environment.GetFolderPath(
                            Environment.SpecialFolder.Personal) + "\\"
                            + StartupSettings.GetProductFolderName() + "\\" + StartupSettings.GetDataVersion();

            // Seeding happens only when no location is configured or when the configured one
            // equals the default Reports folder, compared without regard to case. A custom
            // location is left untouched.
            if (StartupSettings.Settings.reportLocation.Length == 0 ||
                string.Compare(StartupSettings.Settings.reportLocation, path + "\\Reports", true,
                System.Globalization.CultureInfo.CurrentCulture) == 0)
            
            {
                // The culture name picks a localized source, such as Reports\fr-FR under the
                // common data folder. If that folder does not exist, the Default folder is used
                // instead.
                string currentCultureString = Application.CurrentCulture.Name;
                string reportsSourceFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\" + currentCultureString;
				if (!Directory.Exists(reportsSourceFolder))
				{
                    reportsSourceFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default";
				}

				// If reports folder does not exist in user profile, copy it over from installation folder
				string applicationFolder = path;
                try
                {
                    // An existing user Reports folder is kept as it is and never recopied. The
                    // copy only happens when that folder is missing.
                    if (!Directory.Exists(applicationFolder + "\\" + "Reports"))
                    {
                        // If neither the culture folder nor the Default folder exists, the user is
                        // told and the method returns, leaving reportLocation unchanged.
                        if (!Directory.Exists(reportsSourceFolder))
                        {
                            MessageHelper.ShowMessage(Translator.Translate("Default reports folder") + " " + reportsSourceFolder + " " + Translator.Translate("not found - no reports available"));
                            return;
                        }
                        DirectoryHelper.CopyDirectory(reportsSourceFolder, applicationFolder + "\\" + "Reports");
                        StartupSettings.Settings.reportLocation = applicationFolder + "\\" + "Reports";
                    }
                    else
                    {
                        // The folder already exists. Only an empty setting is filled in here,
                        // because a setting equal to the default path is already correct.
                        if (StartupSettings.Settings.reportLocation.Length == 0)
                        {
                            StartupSettings.Settings.reportLocation = applicationFolder + "\\" + "Reports";
                        }
                    }
                }
                catch (Exception e)
                {
                    // If there was an error copying the reports, delete Reports folder so we can try again next time
                    if (Directory.Exists(applicationFolder + "\\" + "Reports"))
                    {
                        // Removing a partly copied folder makes the missing-folder check above run
                        // again on the next start.
                        DirectoryHelper.DeleteDirectory(applicationFolder + "\\" + "Reports");
                    }
                    ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying reports"), e, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
		}
        catch
        {
        }
    }

    /// <summary>
    /// Returns whatever the designer's Terminate reports. It needs ConfigureDesigner to have set
    /// the designer first.
    /// </summary>
    public static bool TerminateDesigner()
    {
        return designer.Terminate();
    }

    /// <summary>
    /// Drops the session database if it exists and reports the outcome. IsEnabled is true only when
    /// no exception occurred; otherwise Label holds the reason. An empty name fails with a
    /// translated label and never contacts the server. A database that does not exist still counts
    /// as a success.
    /// </summary>
    public static DatabaseResetResult ResetDatabase()
    {
        DatabaseResetResult result = new DatabaseResetResult();
        if (ReportDatabaseBuilder.databaseName.Length == 0)
        {
            result.Label = Translator.Translate("Invalid database name");
            return result;
        }
        try
        {
            SqlServerDatabase sqlServerDatabase = new SqlServerDatabase(LocalDbServer, ReportDatabaseBuilder.databaseName, Path.GetTempPath());
            if (sqlServerDatabase.DatabaseExists())
            {
                // SQL Server will not drop a database while pooled connections still hold sessions
                // on it, and PopulateTable and PopulateDiagrams open pooled connections. The pools
                // are cleared before the drop.
                sqlServerDatabase.ClearAllPools();
                sqlServerDatabase.DropDatabase();
            }
        }
        catch (Exception ex)
        {
            result.Label = ex.Message;
            return result;
        }
        result.IsEnabled = true;
        return result;
    }

    /// <summary>
    /// Despite the event it handles, this method picks the help format (HTML5 with the default
    /// browser, or the compiled help file) and then rebuilds the whole report database for the
    /// current project.
    /// </summary>
    public static void OnDesignerHelpRequested(EventArgs e)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if (!StartupSettings.Settings.helpCHMFormat)
        {
            designer.HTML5HelpSelected = true;
            designer.HTML5HelpBrowserName = HelpLauncher.FindDefaultBrowser();
        }
        else
        {
            designer.HTML5HelpSelected = false;
        }
        // A failed rebuild is reported with the database name so the user can see which LocalDB
        // database is affected. PopulateReportDatabase has already shown its own reset error
        // before it returns false.
        if (!ReportDatabaseBuilder.PopulateReportDatabase(model, designer))
        {
            MessageHelper.ShowMessage(Translator.Translate("Could not initialize report database") + " " + databaseName, Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// Refreshes only the table and column descriptions shown in the designer. The data and schema
    /// are left as they are.
    /// </summary>
    public static void OnDesignerDataRefresh(EventArgs e)
    {
		FaultTreeModel model = StartupManager.GetCurrentProject();
        RefreshTableDescriptions(model);
    }

    /// <summary>
    /// Clears and rebuilds the designer's descriptions. Table kinds are taken as the integers 0 up
    /// to the table count minus 1, the same way PopulateReportDatabase creates the tables. Fields
    /// with LogWarnings set are skipped in both places, so every description matches a real column.
    /// </summary>
    public static void RefreshTableDescriptions(FaultTreeModel model)
    {
        int tableCount = ProjectDataManager.GetTableCount();
        designer.DataSource.TableDescriptions.Clear();
        for (int i = 0; i < tableCount; i++)
        {
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
            TableDescription tableDescription = new TableDescription(table.Name, table.Description);
            designer.DataSource.TableDescriptions.Add(tableDescription);
            for (int j = 0; j < table.FieldCount; j++)
            {
                AnalysisOptions field = table.GetField(j);
                if (!field.LogWarnings)
                {
                    ColumnDescription columnDescription = new ColumnDescription(field.Name, table.GetFieldDescription(model, j));
                    tableDescription.ColumnDescriptions.Add(columnDescription);
                }
            }
        }
    }

    /// <summary>
    /// Returns true as soon as one of the names resolves to a results table. Unknown names are
    /// ignored, and an empty list returns false. Unlike ShowResultsForTables, it opens no form.
    /// </summary>
    public static bool ContainsPopulatedTable(List<string> tableNames)
    {
        for (int i = 0; i < tableNames.Count; i++)
        {
            TableDefinition table = ProjectDataManager.FindTableByName(tableNames[i]);
            if (table != null && ReportDatabaseBuilder.IsResultsTable(table.Kind))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike ContainsPopulatedTable, this does not stop at the first match. It opens a forced
    /// results form for every results table in the list and returns true if at least one matched.
    /// </summary>
    public static bool ShowResultsForTables(List<string> tableNames)
    {
        bool result = false;
        for (int i = 0; i < tableNames.Count; i++)
        {
            TableDefinition table = ProjectDataManager.FindTableByName(tableNames[i]);
            if (table != null && ReportDatabaseBuilder.IsResultsTable(table.Kind))
            {
                ReportDatabaseBuilder.ShowResultsForm(table.Kind, true);
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// The event types are tested with separate ifs, but each event carries one type. The expected
    /// order is TableBegin, then a TableEnd for each table, then CollectionBegin, then
    /// CollectionEnd, which does the actual database work.
    /// </summary>
    public static void OnWriteDatabase(WriteDatabaseEventArgs e)
    {
        if (e.Type == WriteDatabaseEventArgs.EventType.TableBegin)
        {
            ReportDatabaseBuilder.ClearPendingTables();
        }
        if (e.Type == WriteDatabaseEventArgs.EventType.TableEnd)
        {
            TableDefinition table = ProjectDataManager.FindTableByName(e.TableName);
            // AddPendingTable returns false for a kind that is already queued, so the results form
            // for a kind opens at most once per batch. It is not forced, so it opens only when
            // ShowResultsForm finds that kind's -1 marker.
            if (table != null && ReportDatabaseBuilder.AddPendingTable(table.Kind))
            {
                ReportDatabaseBuilder.ShowResultsForm(table.Kind, false);
            }
        }
        if (e.Type == WriteDatabaseEventArgs.EventType.CollectionBegin)
        {
            ReportDatabaseBuilder.diagramsRequested = true;
            // The first diagram's size becomes the page size for the whole collection. With no
            // diagrams, the previous size is kept.
            if (e.Diagrams.Count > 0)
            {
                ReportDatabaseBuilder.pageWidth = e.Diagrams[0].Width;
                ReportDatabaseBuilder.pageHeight = e.Diagrams[0].Height;
            }
            ReportDatabaseBuilder.diagramCategoryIndexes.Clear();
            // Each requested display name is compared with the display name of every category.
            // Names that match nothing are dropped, and a name listed twice adds its index twice,
            // which makes that category's pages appear twice.
            for (int i = 0; i < e.DiagramCategories.Count; i++)
            {
                for (int j = 0; j < DiagramPage.GetCategoryCount(); j++)
                {
                    string categoryName = DiagramPage.GetDisplayName((DiagramPage.DiagramCategory)j);
                    if (categoryName == e.DiagramCategories[i])
                    {
                        ReportDatabaseBuilder.diagramCategoryIndexes.Add(j);
                    }
                }
            }
        }
        if (e.Type == WriteDatabaseEventArgs.EventType.CollectionEnd)
        {
            // Tables are filled in ascending kind order, whatever order their TableEnd events
            // arrived in.
            ReportDatabaseBuilder.SortPendingTables();
            FaultTreeModel model = StartupManager.GetCurrentProject();
            CursorManager.SetWaitCursors();
            StatusDisplay.SetStatus(Translator.Translate("Populating report database"));
            // A table that fails is reported and the loop moves on to the next kind, so one
            // failure does not stop the others from being filled.
            for (int k = 0; k < ReportDatabaseBuilder.PendingTableCount(); k++)
            {
                TableDefinition.TableKind kind = (TableDefinition.TableKind)ReportDatabaseBuilder.GetPendingTable(k);
                if (!ReportDatabaseBuilder.PopulateTable(model, kind, designer))
                {
                    MessageHelper.ShowMessage(Translator.Translate("Could not populate report database") + " " + databaseName, Translator.Translate("Error Message"), MessageBoxButtons.OK);
                }
            }
            // Diagrams are written after all tables, and only if a CollectionBegin has ever been
            // received.
            if (ReportDatabaseBuilder.diagramsRequested && !ReportDatabaseBuilder.PopulateDiagrams(model, designer))
            {
                MessageHelper.ShowMessage(Translator.Translate("Could not populate report database") + " " + databaseName, Translator.Translate("Error Message"), MessageBoxButtons.OK);
            }
            StatusDisplay.SetStatus("");
            CursorManager.ResetCursors();
        }
    }

    /// <summary>
    /// Lists the twelve kinds that need computed results before they can be reported. Only these
    /// kinds lead ShowResultsForm to open a form.
    /// </summary>
    private static bool IsResultsTable(TableDefinition.TableKind kind)
    {
        return kind == TableDefinition.TableKind.FTCut_Gate || kind == TableDefinition.TableKind.Cut_Cons || kind == TableDefinition.TableKind.Cut_Risk || kind == TableDefinition.TableKind.RBDCut_Block || kind == TableDefinition.TableKind.Value84 || kind == TableDefinition.TableKind.Value85 || kind == TableDefinition.TableKind.Value86 || kind == TableDefinition.TableKind.Value87 || kind == TableDefinition.TableKind.Value88 || kind == TableDefinition.TableKind.Value89 || kind == TableDefinition.TableKind.Value100 || kind == TableDefinition.TableKind.Correlation;
    }

    /// <summary>
    /// Opens a modal results form for a results kind after setting the model's view fields that the
    /// form reads. Each kind needs its pseudo item count to be above zero plus a readiness flag
    /// (IsIndexed, or ShowSplash for RBD kinds). Unless forceShow is set, it also needs that kind's
    /// marker field to equal -1. Cut_Risk has no marker and opens only when forced.
    /// </summary>
    private static void ShowResultsForm(TableDefinition.TableKind kind, bool forceShow)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if (kind == TableDefinition.TableKind.FTCut_Gate)
        {
            if ((forceShow || model.ActiveIndex == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                // The three cut-set kinds all use ReportSection Value2 and differ only in
                // NodeKind: Value0 for FTCut_Gate, Value1 for Cut_Cons and Value2 for Cut_Risk.
                model.NodeKind = AnalysisState.NodeKind.Value0;
                model.ReportSection = AnalysisState.ReportSection.Value2;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Cut_Cons)
        {
            if ((forceShow || model.CachedCount2 == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value1;
                model.ReportSection = AnalysisState.ReportSection.Value2;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Cut_Risk)
        {
            if (forceShow && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value2;
                model.ReportSection = AnalysisState.ReportSection.Value2;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.RBDCut_Block)
        {
            // RBD kinds use RbdPseudoGateCount, ShowSplash, SystemLevel and ReportSection2 in
            // place of the fault-tree fields, and they open RBDResultsForm.
            if ((forceShow || model.MaxItems == -1) && model.RbdPseudoGateCount() > 0 && model.ShowSplash)
            {
                model.SystemLevel = AnalysisState.SystemLevel.Value0;
                model.ReportSection2 = AnalysisState.ReportSection.Value2;
                RBDResultsForm resultsForm = new RBDResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Value84)
        {
            // Kinds Value84 to Value86 use ReportSection Value1 with EnableTracing off, and
            // NodeKind goes 0, 1, 2 in turn. Kinds Value87 to Value89 repeat that pattern with
            // EnableTracing on.
            if ((forceShow || model.NodeCatalogValue.GateImportance.Index == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value0;
                model.ReportSection = AnalysisState.ReportSection.Value1;
                model.EnableTracing = false;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Value85)
        {
            if ((forceShow || model.NodeCatalogValue.ConsequenceImportance.Index == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value1;
                model.ReportSection = AnalysisState.ReportSection.Value1;
                model.EnableTracing = false;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Value86)
        {
            if ((forceShow || model.NodeCatalogValue.RiskImportance.Index == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value2;
                model.ReportSection = AnalysisState.ReportSection.Value1;
                model.EnableTracing = false;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Value87)
        {
            if ((forceShow || model.NodeCatalogValue.GateGroupImportance.Index == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value0;
                model.ReportSection = AnalysisState.ReportSection.Value1;
                model.EnableTracing = true;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Value88)
        {
            if ((forceShow || model.NodeCatalogValue.ConsequenceGroupImportance.Index == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value1;
                model.ReportSection = AnalysisState.ReportSection.Value1;
                model.EnableTracing = true;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Value89)
        {
            if ((forceShow || model.NodeCatalogValue.RiskGroupImportance.Index == -1) && model.PseudoGateCount() > 0 && model.IsIndexed)
            {
                model.NodeKind = AnalysisState.NodeKind.Value2;
                model.ReportSection = AnalysisState.ReportSection.Value1;
                model.EnableTracing = true;
                FTETResultsForm resultsForm = new FTETResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Value100)
        {
            if ((forceShow || model.NodeTemplatesValue.BlockImportance.Index == -1) && model.RbdPseudoGateCount() > 0 && model.ShowSplash)
            {
                model.SystemLevel = AnalysisState.SystemLevel.Value0;
                model.ReportSection2 = AnalysisState.ReportSection.Value1;
                RBDResultsForm resultsForm = new RBDResultsForm(model);
                resultsForm.ShowDialog();
            }
        }
        else if (kind == TableDefinition.TableKind.Correlation)
        {
            // Correlation opens when forced or when any of its three markers is -1, and it needs
            // PseudoModelCount instead of PseudoGateCount.
            if (forceShow || model.CachedCount4 == -1 || model.ParentIndex == -1 || model.CachedCount6 == -1)
            {
                if (model.PseudoModelCount() > 0 && model.IsIndexed)
                {
                    // NodeKind follows the first marker that is -1, checked in the order
                    // CachedCount4, ParentIndex, CachedCount6. When the form is forced and none is
                    // -1, NodeKind keeps whatever value it had.
                    if (model.CachedCount4 == -1)
                    {
                        model.NodeKind = AnalysisState.NodeKind.Value0;
                    }
                    else if (model.ParentIndex == -1)
                    {
                        model.NodeKind = AnalysisState.NodeKind.Value1;
                    }
                    else if (model.CachedCount6 == -1)
                    {
                        model.NodeKind = AnalysisState.NodeKind.Value2;
                    }
                    model.ReportSection = AnalysisState.ReportSection.Value4;
                    FTETResultsForm resultsForm = new FTETResultsForm(model);
                    resultsForm.ShowDialog();
                }
            }
        }
    }

    /// <summary>
    /// A linear scan keeps the list free of duplicates. It returns true only when the kind was
    /// actually added, which is how OnWriteDatabase decides whether to offer the results form.
    /// </summary>
    private static bool AddPendingTable(TableDefinition.TableKind kind)
    {
        for (int i = 0; i < ReportDatabaseBuilder.pendingTables.Count; i++)
        {
            if ((int)ReportDatabaseBuilder.pendingTables[i] == (int)kind)
            {
                return false;
            }
        }
        int value = (int)kind;
        ReportDatabaseBuilder.pendingTables.Add(value);
        return true;
    }

    private static void ClearPendingTables()
    {
        ReportDatabaseBuilder.pendingTables.Clear();
    }

    private static int PendingTableCount()
    {
        return ReportDatabaseBuilder.pendingTables.Count;
    }

    private static int GetPendingTable(int index)
    {
        return (int)ReportDatabaseBuilder.pendingTables[index];
    }

    private static void SortPendingTables()
    {
        // ArrayList.Sort uses the default comparer on the boxed ints, so kinds come out in
        // ascending numeric order.
        ReportDatabaseBuilder.pendingTables.Sort();
    }

    /// <summary>
    /// Wraps a name in brackets and doubles any closing bracket inside it, so "a]b" becomes
    /// "[a]]b]". Used for the table names in both DELETE statements.
    /// </summary>
    private static string QuoteIdentifier(string name)
    {
        return "[" + name.Replace("]", "]]") + "]";
    }

    /// <summary>
    /// Recreates the whole database: it resets the old one, creates a new one, points the
    /// designer's data source at it, and defines the diagram table and one table per kind. The
    /// physical tables are created in one CreateTables call after all of them are defined. Recent
    /// reports are opened last, once the schema exists. Returns false only when the reset fails.
    /// </summary>
    public static bool PopulateReportDatabase(FaultTreeModel model, ReportDesigner reportDesigner)
    {
        // Lays out and repaints the designer and its grandparent container before the database
        // work starts. It assumes the designer sits two levels deep in a parent chain.
        reportDesigner.Parent.Parent.PerformLayout();
        reportDesigner.PerformLayout();
        reportDesigner.Parent.Parent.Refresh();
        int tableCount = ProjectDataManager.GetTableCount();
        DatabaseResetResult resetResult = ReportDatabaseBuilder.ResetDatabase();
        // A failed reset stops the method before anything is created, and the error is shown with
        // the reset's label.
        if (!resetResult.IsEnabled)
        {
            MessageHelper.ShowMessage(resetResult.Label, Translator.Translate("Report Database Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        // A new SqlServerDatabase object is built with the same server, name and folder that
        // ResetDatabase used, so it refers to the same database.
        SqlServerDatabase sqlServerDatabase = new SqlServerDatabase(LocalDbServer, ReportDatabaseBuilder.databaseName, Path.GetTempPath());
        sqlServerDatabase.CreateDatabase();

        // The designer connects to the same LocalDB database with Windows integrated security, so
        // no password is stored here.
        reportDesigner.DataSource.Mode = Source.ConnectionMode.Microsoft;
        reportDesigner.DataSource.Server = LocalDbServer;
        reportDesigner.DataSource.Database = ReportDatabaseBuilder.databaseName;  
        reportDesigner.DataSource.IntegratedSecurity = true;
        reportDesigner.InitialDirectory = StartupSettings.Settings.reportLocation;
        SqlServerTable diagramTable = new SqlServerTable(ReportDatabaseBuilder.diagramTableName);
        sqlServerDatabase.Tables.Add(diagramTable);
        reportDesigner.DataSource.DiagramTable = ReportDatabaseBuilder.diagramTableName;
        // Category display names are registered in enum order. The same names are written to the
        // Category column by PopulateDiagrams and matched against event names in OnWriteDatabase.
        for (int i = 0; i < DiagramPage.GetCategoryCount(); i++)
        {
            reportDesigner.DataSource.DiagramCategories.Add(DiagramPage.GetDisplayName((DiagramPage.DiagramCategory)i));
        }
        // These three diagram columns must match the ones PopulateDiagrams declares when it
        // inserts rows.
        diagramTable.Columns.Add(new SqlServerColumn("Picture", SqlDbType.Image, false, true));         
        diagramTable.Columns.Add(new SqlServerColumn("PageNo", SqlDbType.Int, false, false));
        diagramTable.Columns.Add(new SqlServerColumn("Category", SqlDbType.NVarChar, ProjectDataManager.DefaultWidth, false, false));
        
        
        // Each kind from 0 up to the table count minus 1 gets a table whose columns come from
        // CreateColumn, skipping LogWarnings fields. This is the same rule PopulateTable uses when
        // it writes rows.
        for (int i = 0; i < tableCount; i++)
        {
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
            SqlServerTable sqlServerTable = new SqlServerTable(table.Name);
            for (int j = 0; j < table.FieldCount; j++)
            {
                AnalysisOptions field = table.GetField(j);
                if (!field.LogWarnings)
                {
                    sqlServerTable.Columns.Add(ReportDatabaseBuilder.CreateColumn(field));
                }
            }
            sqlServerDatabase.Tables.Add(sqlServerTable);
            // Each table is offered to the designer as a standard query that selects all columns,
            // labelled with the table's description.
            string query = "SELECT * FROM " + table.Name;
            StandardQuery standardQuery = new StandardQuery(table.Name, table.Description, query, "", "", "");
            reportDesigner.DataSource.StandardQueries.Add(standardQuery);
        }
        sqlServerDatabase.CreateTables();

        reportDesigner.OpenRecentReports();

        return true;
    }

    /// <summary>
    /// Chooses the SQL column for a field. Text fields, and Integer fields with RecalculateOnOpen
    /// set or a SampleSize above 0, become NVarChar. Their width is DefaultWidth for the Standard
    /// limit, MaxStringLength for Long, and -1 otherwise. Other Integer fields become Int, Real
    /// becomes DateTime when ApplyDefaults is set and Float when it is not, and Boolean becomes
    /// Bit. Any other data type returns null.
    /// </summary>
    private static SqlServerColumn CreateColumn(AnalysisOptions field)
    {
        bool isText = false;
        bool allowNull = true;
        // EnableRepair is passed on to the column and also makes it non-nullable.
        if (field.EnableRepair)
        {
            allowNull = false;
        }
        if (field.DataType == TableDefinition.ColumnDataType.Text)
        {
            isText = true;
        }
        if (field.DataType == TableDefinition.ColumnDataType.Integer)
        {
            // For example, an Integer field with SampleSize 3 and the Standard limit becomes
            // NVarChar(DefaultWidth). PopulateTable writes such fields as their text Label, not
            // their Number.
            if (field.RecalculateOnOpen || field.SampleSize > 0)
            {
                isText = true;
            }
        }
        SqlServerColumn result;
        
        if (isText && field.Limit == TableDefinition.LengthLimit.Standard)
        {
            result = new SqlServerColumn(field.Name, SqlDbType.NVarChar, ProjectDataManager.DefaultWidth, field.EnableRepair, allowNull);
        }
        else if (isText && field.Limit == TableDefinition.LengthLimit.Long)
        {
            result = new SqlServerColumn(field.Name, SqlDbType.NVarChar, ProjectDataManager.MaxStringLength, field.EnableRepair, allowNull);
        }
        else if (isText)
        {
            result = new SqlServerColumn(field.Name, SqlDbType.NVarChar, -1, field.EnableRepair, allowNull);
        }
        else if (field.DataType == TableDefinition.ColumnDataType.Integer)
        {
            result = new SqlServerColumn(field.Name, SqlDbType.Int, 20, field.EnableRepair, allowNull);
        }
        else if (field.DataType == TableDefinition.ColumnDataType.Real && field.ApplyDefaults)
        {
            result = new SqlServerColumn(field.Name, SqlDbType.DateTime, 20, field.EnableRepair, allowNull);
        }
        else if (field.DataType == TableDefinition.ColumnDataType.Real && !field.ApplyDefaults)
        {
            result = new SqlServerColumn(field.Name, SqlDbType.Float, 20, field.EnableRepair, allowNull);
        }
        else if (field.DataType == TableDefinition.ColumnDataType.Boolean)
        {
            result = new SqlServerColumn(field.Name, SqlDbType.Bit, 20, field.EnableRepair, allowNull);
        }
        else
        {
            result = null;
        }

        return result;
    }

    /// <summary>
    /// Replaces every row of one table kind. It applies the table filter, deletes the existing
    /// rows, builds an in-memory table with the same columns as the schema, and adds one row per
    /// item, group and row index. All rows are then inserted in one InsertRows call on the same
    /// open connection. The whole table is held in memory until that call.
    /// </summary>
    public static bool PopulateTable(FaultTreeModel model, TableDefinition.TableKind kind, ReportDesigner reportDesigner)
    {
        // For some kinds, ApplyTableFilter sets flags on the model's items. It runs before any
        // value is read, so the rows are built after those flags are set.
        ReportDatabaseBuilder.ApplyTableFilter(model, kind);
        PropertyValue value;
        TableDefinition table = ProjectDataManager.FindTableByKind(kind);
        SqlServerDatabase sqlServerDatabase = new SqlServerDatabase(LocalDbServer, ReportDatabaseBuilder.databaseName, Path.GetTempPath());
        SqlConnection sqlConnection = sqlServerDatabase.CreateConnection();
        sqlConnection.Open();
        string commandText = "DELETE FROM " + ReportDatabaseBuilder.QuoteIdentifier(table.Name);
        SqlCommand sqlCommand = new SqlCommand(commandText, sqlConnection);
        // 7200 seconds gives the DELETE up to two hours before it times out.
        sqlCommand.CommandTimeout = 7200;
        sqlCommand.ExecuteNonQuery();
        SqlServerTable sqlServerTable = new SqlServerTable(table.Name);
        for (int j = 0; j < table.FieldCount; j++)
        {
            AnalysisOptions field = table.GetField(j);
            if (!field.LogWarnings)
            {
                sqlServerTable.Columns.Add(ReportDatabaseBuilder.CreateColumn(field));
            }
        }
        // Rows are produced by three nested counts that come from the table definition: items of
        // the table's object kind, then groups per item, then rows per group. An item with no
        // groups adds no rows.
        for (int item = 0; item < model.CountItems(table.ObjectKind); item++)
        {
            int groupCount = table.GetGroupCount(model, item);
            for (int group = 0; group < groupCount; group++)
            {
                int rowCount = table.GetRowCount(model, item, group);
                for (int row = 0; row < rowCount; row++)
                {
                    List<SqlServerValue> values = new List<SqlServerValue>();
                    for (int f = 0; f < table.FieldCount; f++)
                    {
                        AnalysisOptions field = table.GetField(f);
                        if (!field.LogWarnings)
                        {
                            SqlServerValue cell = new SqlServerValue(field.Name);
                            // Each branch picks the same type that CreateColumn gave the column,
                            // so each cell's value fits its column.
                            if (field.DataType == TableDefinition.ColumnDataType.Text)
                            {
                                value = table.GetValue(model, item, group, row, f);
                                cell.DataValue = value.Label;
                            }
                            else if (field.DataType == TableDefinition.ColumnDataType.Integer)
                            {
                                value = table.GetValue(model, item, group, row, f);
                                // Uses the same test as CreateColumn, so a text column gets the
                                // Label and an Int column gets the Number.
                                if (field.RecalculateOnOpen || field.SampleSize > 0)
                                {
                                    cell.DataValue = value.Label;
                                }
                                else
                                {
                                    cell.DataValue = value.Number;
                                }
                            }
                            else if (field.DataType == TableDefinition.ColumnDataType.Real && field.ApplyDefaults)
                            {
                                value = table.GetValue(model, item, group, row, f);
                                // Amount holds ticks for these fields. A date before the first
                                // the datetime column holds (1753), such as 0 for no date, is
                                // written as no value.
                                DateTime dateTime = new DateTime((long)value.Amount);
                                if (dateTime >= System.Data.SqlTypes.SqlDateTime.MinValue.Value)
                                {
                                    cell.DataValue = dateTime;
                                }
                            }
                            else if (field.DataType == TableDefinition.ColumnDataType.Real && !field.ApplyDefaults)
                            {
                                value = table.GetValue(model, item, group, row, f);
                                cell.DataValue = value.Amount;
                            }
                            else if (field.DataType == TableDefinition.ColumnDataType.Boolean)
                            {
                                value = table.GetValue(model, item, group, row, f);
                                cell.DataValue = value.IsActive;
                            }
                            // A cell is added for every included field even when no DataValue was
                            // set, such as an early date, so each row has exactly as many values
                            // as the table has columns.
                            values.Add(cell);
                        }
                    }
                    SqlServerRow sqlServerRow = new SqlServerRow(values);
                    sqlServerTable.Rows.Add(sqlServerRow);
                }
            }
        }
        sqlServerTable.InsertRows(sqlConnection);
        sqlCommand.Dispose();
        sqlConnection.Dispose();
        return true;
    }

    /// <summary>
    /// Replaces the diagram rows of the selected categories with freshly rendered pages. Each page
    /// is drawn into a metafile that uses the measurement graphics' device context as its
    /// reference. Its bytes go into Picture, along with a category-based page number and the
    /// category name, and all rows are inserted at the end. Rows for other categories are left in
    /// place when categories are listed.
    /// </summary>
    public static bool PopulateDiagrams(FaultTreeModel model, ReportDesigner reportDesigner)
    {
        SqlServerDatabase sqlServerDatabase = new SqlServerDatabase(LocalDbServer, ReportDatabaseBuilder.databaseName, Path.GetTempPath());
        SqlConnection sqlConnection = sqlServerDatabase.CreateConnection();
        sqlConnection.Open();
        string text = "DELETE FROM " + ReportDatabaseBuilder.QuoteIdentifier(ReportDatabaseBuilder.diagramTableName);
        List<SqlParameter> parameters = new List<SqlParameter>();
        // With categories listed, the DELETE gets one LIKE test per category, each with its own
        // parameter. For indexes [1, 2] the text ends with "WHERE Category LIKE @category0 OR
        // Category LIKE @category1". With no categories listed, every row is deleted.
        if (ReportDatabaseBuilder.diagramCategoryIndexes.Count > 0)
        {
            string condition = " WHERE ";
            for (int i = 0; i < ReportDatabaseBuilder.diagramCategoryIndexes.Count; i++)
            {
                if (i > 0)
                {
                    condition += " OR ";
                }
                string parameterName = "@category" + i.ToString();
                condition = condition + "Category LIKE " + parameterName;
                parameters.Add(new SqlParameter(parameterName, DiagramPage.GetDisplayName((DiagramPage.DiagramCategory)ReportDatabaseBuilder.diagramCategoryIndexes[i])));
            }
            text += condition;
        }
        SqlCommand sqlCommand = new SqlCommand(text, sqlConnection);
        sqlCommand.Parameters.AddRange(parameters.ToArray());
        sqlCommand.CommandTimeout = 7200;
        sqlCommand.ExecuteNonQuery();

        SqlServerTable sqlServerTable = new SqlServerTable(ReportDatabaseBuilder.diagramTableName);

        sqlServerTable.Columns.Add(new SqlServerColumn("Picture", SqlDbType.Image, false, true));
        sqlServerTable.Columns.Add(new SqlServerColumn("PageNo", SqlDbType.Int, false, false));
        sqlServerTable.Columns.Add(new SqlServerColumn("Category", SqlDbType.NVarChar, ProjectDataManager.DefaultWidth, false, false));

        // Building the pages also writes page links onto the model's blocks, gates and branches.
        // The repeat limits are cleared after that, so the first fault-tree page starts from a
        // clean state.
        DiagramPage[] pages = ReportDatabaseBuilder.BuildDiagramPages();
        ReportDatabaseBuilder.ResetFaultTreeRepeat();
        // Each category gets its own range of page numbers starting at 1000000 times its index
        // plus 1. For example, category 2 numbers its pages 2000001, 2000002 and so on. PageNo
        // therefore sorts by category first and then by page order, as long as a category has
        // fewer than a million pages.
        int[] pageNumbers = new int[Enum.GetValues(typeof(DiagramPage.DiagramCategory)).Length];
        for (int i = 0; i < pageNumbers.Length; i++)
        {
            pageNumbers[i] = 1000000 * i + 1;
        }
        // The device context is taken once and used as the reference for every metafile. It is
        // released only after the last page is drawn.
        Graphics measurementGraphics = ReportDatabaseBuilder.CreateMeasurementGraphics();
        IntPtr hdc = measurementGraphics.GetHdc();
        for (int j = 0; j < pages.Length; j++)
        {
            // The status line counts pages from 1 across all categories, while currentPage keeps
            // the zero-based index.
            int pageNumber = j + 1;
            StatusDisplay.SetStatus(Translator.Translate("Populating report database") + " - " + Translator.Translate("Page") + " " + pageNumber.ToString() + " " + Translator.Translate("of") + " " + pages.Length.ToString());
            currentPage = j;
            List<SqlServerValue> list = new List<SqlServerValue>();
            SqlServerRow sqlServerRow = new SqlServerRow(list);
            // Each page is a new metafile framed at the current page width and height.
            XMetaFile metaFile = new XMetaFile(hdc, new RectangleF(0f, 0f, ReportDatabaseBuilder.pageWidth, ReportDatabaseBuilder.pageHeight));
            Graphics graphics = Graphics.FromImage(metaFile.Metafile);
            // The picture and the Graphics drawn on it can report different resolutions. Scaling
            // by their ratio makes inch units land at the right size in the picture; for example,
            // 96 / 120 gives a 0.8 scale.
            graphics.ScaleTransform(metaFile.Metafile.HorizontalResolution / graphics.DpiX, metaFile.Metafile.VerticalResolution / graphics.DpiY);
            // For a rotated page, width and height are swapped while it is drawn, so the drawing
            // code lays out an 11 x 8.5 page for a default 8.5 x 11 sheet. ApplyRotation then
            // turns the result back onto the sheet. The original size is restored before the next
            // page.
            if (StartupSettings.Settings.diagramReportRotationSetting == ApplicationSettings.ReportRotationSetting.NOROTATION)
            {
                ReportDatabaseBuilder.DrawDiagramPage(graphics, pages[j], j);
            }
            else
            {
                float width = ReportDatabaseBuilder.pageWidth;
                float height = ReportDatabaseBuilder.pageHeight;
                ReportDatabaseBuilder.pageWidth = height;
                ReportDatabaseBuilder.pageHeight = width;
                ReportDatabaseBuilder.ApplyRotation(graphics, ReportDatabaseBuilder.pageWidth, ReportDatabaseBuilder.pageHeight);
                ReportDatabaseBuilder.DrawDiagramPage(graphics, pages[j], j);
                ReportDatabaseBuilder.pageWidth = width;
                ReportDatabaseBuilder.pageHeight = height;
            }
            // Disposing the Graphics ends recording into the metafile, so the bytes read next
            // include everything drawn on it.
            graphics.Dispose();
            byte[] metaFileBits = metaFile.GetMetaFileBits();
            SqlServerValue item = new SqlServerValue("Picture");
            item.DataValue = metaFileBits;
            sqlServerRow.Values.Add(item);
            item = new SqlServerValue("PageNo");
            item.DataValue = pageNumbers[(int)pages[j].Category];
            sqlServerRow.Values.Add(item);
            item = new SqlServerValue("Category");
            item.DataValue = DiagramPage.GetDisplayName(pages[j].Category);
            sqlServerRow.Values.Add(item);
            // The counter for this page's category is advanced only after its number has been
            // written, so the next page of that category gets the following number.
            pageNumbers[(int)pages[j].Category]++;
            metaFile.Dispose();
            sqlServerTable.Rows.Add(sqlServerRow);
        }
        measurementGraphics.ReleaseHdc();
        measurementGraphics.Dispose();
        sqlServerTable.InsertRows(sqlConnection);
        sqlCommand.Dispose();
        sqlConnection.Dispose();
        GC.Collect();
        return true;
    }

    /// <summary>
    /// Draws one page onto the supplied Graphics in inches. The project tree is drawn directly from
    /// the tree view's visible nodes. The other categories temporarily point the model at the
    /// page's item, fit its scale and origin to the page, call the matching renderer, and then put
    /// the saved values back.
    /// </summary>
    public static void DrawDiagramPage(Graphics graphics, DiagramPage page, int pageIndex)
    {
        graphics.PageUnit = GraphicsUnit.Inch;
        ReportDatabaseBuilder.screenDpiX = DiagramRenderer.Canvas.CreateGraphics().DpiX;
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if (page.Category == DiagramPage.DiagramCategory.ProjectTree)
        {
            // The connector pen is 0.01 inch wide, because the page unit is inches.
            Pen pen = new Pen(Color.SlateBlue, 0.01f);
            SolidBrush brush = new SolidBrush(Color.White);
            if (TreeViewBuilder.PrimaryTreeView.Nodes.Count == 0)
            {
                TreeViewBuilder.RefreshTreesWithFlag(false);
            }
            if (TreeViewBuilder.PrimaryTreeView.Nodes.Count > 0)
            {
                float rowHeight = 0.2f;
                float indent = 0.2f;
                float leftMargin = 0.1f;
                float imageTop = 0.04f;
                float textTop = 0.06f;
                float imageWidth = 0.16f;
                float imageHeight = 0.16f;
                float imageGap = 0.02f;
                float boxOffset = 0.15f;
                float boxHalf = 0.04f;
                float boxTop = 0.09f;
                float boxInset = 0.01f;
                // With 0.2-inch rows, an 11-inch page holds 55 rows. CountTreePages uses the same
                // figure, so the page indexes of the two methods agree.
                int rowsPerPage = (int)(ReportDatabaseBuilder.pageHeight / rowHeight);
                ImageList imageList = TreeViewBuilder.PrimaryTreeView.ImageList;
                TreeNode node = TreeViewBuilder.PrimaryTreeView.Nodes[0];
                List<TreeNode> list = new List<TreeNode>();
                // Flattens the tree into its visible nodes in display order. Collapsed branches
                // therefore take no rows.
                while (true)
                {
                    list.Add(node);
                    if (node.NextVisibleNode == null)
                    {
                        break;
                    }
                    node = node.NextVisibleNode;
                }
                // Page 1 with 55 rows per page covers rows 55 to 109. The last row is clamped to
                // the final node.
                int firstRow = page.Index * rowsPerPage;
                int lastRow = firstRow + rowsPerPage - 1;
                if (lastRow >= list.Count)
                {
                    lastRow = list.Count - 1;
                }
                // Connector lines are drawn for every node from this page's first row to the end
                // of the list. A node below the page still draws the line from its parent, and
                // that line is clamped to the page height plus 1.
                for (int i = firstRow; i < list.Count; i++)
                {
                    int row = i - firstRow;
                    node = list[i];
                    if (node.Level > 0)
                    {
                        int parentRow = -1;
                        if (node.Parent != null)
                        {
                            // The parent's row is found by searching the flat list backwards. A
                            // parent before firstRow gives a negative top, which is clamped to 0,
                            // so the line runs in from the top edge.
                            for (int j = list.Count - 1; j >= 0; j--)
                            {
                                if (list[j] == node.Parent)
                                {
                                    parentRow = j;
                                    break;
                                }
                            }
                            if (parentRow != -1)
                            {
                                // For a level-2 node on row 3 whose parent is on row 1, x = 0.1 +
                                // 0.4 - 0.15 + 0.04 = 0.39 and bottom = 0.09 + 0.6 + 0.04 = 0.73.
                                // The line is 2 x 0.2 = 0.4 long, so top = 0.33, and the
                                // horizontal stub runs to 0.58.
                                float lineLength = rowHeight * (float)(i - parentRow);
                                float x = leftMargin + (float)node.Level * indent - boxOffset + boxHalf;
                                float bottom = boxTop + (float)row * rowHeight + boxHalf;
                                float top = bottom - lineLength;
                                if (bottom >= 0f)
                                {
                                    if (bottom > ReportDatabaseBuilder.pageHeight + 1f)
                                    {
                                        bottom = ReportDatabaseBuilder.pageHeight + 1f;
                                    }
                                    if (top < 0f)
                                    {
                                        top = 0f;
                                    }
                                    graphics.DrawLine(pen, x, top, x, bottom);
                                    graphics.DrawLine(pen, x, bottom, x + boxHalf + boxOffset, bottom);
                                }
                            }
                        }
                    }
                }
                // Only rows firstRow to lastRow are drawn, each at 0.2 inch per row below the top
                // of the page.
                for (int k = firstRow; k <= lastRow; k++)
                {
                    int row = k - firstRow;
                    node = list[k];
                    // Font fallback: the node's own font, then the tree's font, then a font built
                    // from the tree-control settings.
                    Font font = node.NodeFont;
                    if (font == null)
                    {
                        font = TreeViewBuilder.PrimaryTreeView.Font;
                    }
                    if (font == null)
                    {
                        font = new Font(StartupSettings.Settings.fontTreeControlDefaultName, StartupSettings.Settings.fontTreeControlDefaultSize, (FontStyle)StartupSettings.Settings.fontTreeControlDefaultStyle);
                    }
                    Color foreColor = node.ForeColor;
                    float left = leftMargin + (float)node.Level * indent;
                    // A 0.08-inch box with a minus sign is drawn for each non-root node that has
                    // children. The vertical stroke is added to make a plus only when the node is
                    // collapsed.
                    if (node.Level > 0 && node.Nodes.Count > 0)
                    {
                        graphics.FillRectangle(brush, left - boxOffset, boxTop + (float)row * rowHeight, 2f * boxHalf, 2f * boxHalf);
                        graphics.DrawRectangle(pen, left - boxOffset, boxTop + (float)row * rowHeight, 2f * boxHalf, 2f * boxHalf);
                        graphics.DrawLine(pen, left - boxOffset + boxInset, boxTop + (float)row * rowHeight + boxHalf, left - boxOffset + 2f * boxHalf - 2f * boxInset, boxTop + (float)row * rowHeight + boxHalf);
                        if (!node.IsExpanded)
                        {
                            graphics.DrawLine(pen, left - boxOffset + boxHalf, boxTop + (float)row * rowHeight + boxInset, left - boxOffset + boxHalf, boxTop + (float)row * rowHeight + 2f * boxHalf - 2f * boxInset);
                        }
                    }
                    // The icon is drawn only when its index is within the image list. The text
                    // then starts 0.18 inch to the right of the icon's left edge.
                    if (imageList != null && node.ImageIndex > -1 && node.ImageIndex < imageList.Images.Count)
                    {
                        graphics.DrawImage(imageList.Images[node.ImageIndex], left, imageTop + (float)row * rowHeight, imageWidth, imageHeight);
                    }
                    SolidBrush textBrush = new SolidBrush(foreColor);
                    float textLeft = left + imageWidth + imageGap;
                    RectangleF layoutRectangle = new RectangleF(textLeft, textTop + (float)row * rowHeight, ReportDatabaseBuilder.pageWidth, rowHeight);
                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Near;
                    format.Trimming = StringTrimming.None;
                    graphics.DrawString(node.Text, font, textBrush, layoutRectangle, format);
                }
                return;
            }
        }
        else if (page.Category == DiagramPage.DiagramCategory.Rbds)
        {
            // The page's block becomes the root so the renderer draws that subsystem. Its previous
            // index is restored after drawing, but only when the block's bounds are non-zero.
            int savedRootBlock = model.RootBlockIndex;
            model.RootBlockIndex = page.Index;
            BoundsD bounds = DiagramRenderer.GetGroupBounds(model, model.RootBlockIndex, false, true);
            if (bounds.Right != 0.0 && bounds.Bottom != 0.0)
            {
                double titleMargin = 50.0;
                // The bounds are padded by 1% and the top is moved up by 50 units for the title.
                // Bounds with right 1000 and bottom 500 become 1020 wide and 560 high. On an 8.5 x
                // 11 page that gives 8.5/1020 ≈ 0.0083 against 11/560 ≈ 0.0196, so the width
                // limits the scale.
                bounds.Left -= bounds.Right * 0.01;
                bounds.Top = bounds.Top - bounds.Bottom * 0.01 - titleMargin;
                bounds.Right *= 1.02;
                bounds.Bottom = bounds.Bottom * 1.02 + titleMargin;
                double scale = (double)ReportDatabaseBuilder.pageWidth / bounds.Right;
                double verticalScale = (double)ReportDatabaseBuilder.pageHeight / bounds.Bottom;
                if (verticalScale < scale)
                {
                    scale = verticalScale;
                }
                ComponentRecord block = model.GetRbdBlock(model.RootBlockIndex);
                double savedFactor = block.Factor;
                double savedX = block.EndRange.X;
                double savedY = block.EndRange.Y;
                // The block's Factor is the inverse of the scale, so its contents fit the page. If
                // 100 units would then be drawn larger than the configured maximum symbol size,
                // Factor and scale are both adjusted by that ratio, which shrinks the drawing.
                block.Factor = 1.0 / scale;
                float symbolSize = DiagramRenderer.ToScreenLength(100.0);
                if (symbolSize > StartupSettings.Settings.diagramReportMaxRBDSymbolSize)
                {
                    block.Factor = block.Factor * (double)symbolSize / (double)StartupSettings.Settings.diagramReportMaxRBDSymbolSize;
                    scale = scale * (double)StartupSettings.Settings.diagramReportMaxRBDSymbolSize / (double)symbolSize;
                }
                // Offsetting the origin by half the unused page width and height centres the
                // diagram on the page.
                block.EndRange.X = bounds.Left - ((double)ReportDatabaseBuilder.pageWidth / scale - bounds.Right) * 0.5;
                block.EndRange.Y = bounds.Top - ((double)ReportDatabaseBuilder.pageHeight / scale - bounds.Bottom) * 0.5;
                DiagramRenderer.isPrinting = true;
                DiagramRenderer.PaintDiagram(ReportDatabaseBuilder.pageWidth, ReportDatabaseBuilder.pageHeight, graphics);
                DiagramRenderer.isPrinting = false;
                SolidBrush solidBrush = new SolidBrush(Color.Black);
                RectangleF titleRectangle = new RectangleF(0f, 0f, ReportDatabaseBuilder.pageWidth, DiagramRenderer.ToScreenLength(50.0));
                SizeF layoutArea = new SizeF(ReportDatabaseBuilder.pageWidth, DiagramRenderer.ToScreenLength(50.0));
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.None;
                Font titleFont = new Font("Arial", 8.25f);
                string text = Translator.Translate("System") + " " + block.Name;
                bool singlePageLink = false;
                bool multiplePageLinks = false;
                int linkTextStart = 0;
                int linkedPage = 0;
                // A block with a Depth other than -1 has a parent block and is titled as a
                // sub-system. Its page references come from the parent block's Offset and from the
                // parents of repeat blocks that point at it. AddRbdPageEntries sets those Offsets
                // to absolute page indexes.
                if (block.Depth != -1)
                {
                    ArrayList linkedPages = new ArrayList();
                    if (block.Depth != -1)
                    {
                        ComponentRecord parentBlock = model.GetRbdBlock(block.Depth);
                        if (parentBlock.Offset != -1)
                        {
                            linkedPages.Add(parentBlock.Offset);
                        }
                    }
                    for (int l = 0; l < model.RbdRepeatBlockCount(); l++)
                    {
                        SeriesItem repeatBlock = model.GetRbdRepeatBlock(l);
                        if (repeatBlock.ParentId == model.RootBlockIndex && repeatBlock.SortOrder != -1)
                        {
                            ComponentRecord repeatParent = model.GetRbdBlock(repeatBlock.SortOrder);
                            if (repeatParent.Offset != -1)
                            {
                                linkedPages.Add(repeatParent.Offset);
                            }
                        }
                    }
                    // Duplicates are removed in place, keeping the first of each. For example, [4,
                    // 2, 4] becomes [4, 2].
                    int uniqueCount = 1;
                    for (int m = 1; m < linkedPages.Count; m++)
                    {
                        bool duplicate = false;
                        for (int n = 0; n < m; n++)
                        {
                            if ((int)linkedPages[n] == (int)linkedPages[m])
                            {
                                duplicate = true;
                                break;
                            }
                        }
                        if (!duplicate)
                        {
                            if (uniqueCount != m)
                            {
                                linkedPages[uniqueCount] = linkedPages[m];
                            }
                            uniqueCount++;
                        }
                    }
                    if (uniqueCount < linkedPages.Count)
                    {
                        linkedPages.RemoveRange(uniqueCount, linkedPages.Count - uniqueCount);
                    }
                    text = Translator.Translate("Sub-system") + " " + block.Name;
                    // Page numbers are added only when auto-fit is off and the setting asks for
                    // them. The indexes are sorted and shifted by the start page, so [4, 2] with
                    // start page 1 becomes "See pages 3,5". linkTextStart marks where the numbers
                    // begin, for the link annotations.
                    if (!DiagramRenderer.AutoFit && StartupSettings.Settings.diagramReportShowPageNumbers)
                    {
                        if (linkedPages.Count == 1)
                        {
                            text = text + " " + Translator.Translate("See page") + " ";
                        }
                        else if (linkedPages.Count > 1)
                        {
                            text = text + " " + Translator.Translate("See pages") + " ";
                        }
                        linkTextStart = text.Length;
                        linkedPages.Sort();
                        for (int p = 0; p < linkedPages.Count; p++)
                        {
                            if (p > 0)
                            {
                                text += ",";
                            }
                            linkedPage = (int)linkedPages[p] + StartupSettings.Settings.diagramReportStartPage;
                            text += linkedPage.ToString();
                        }
                        if (linkedPages.Count == 1)
                        {
                            singlePageLink = true;
                        }
                        else if (linkedPages.Count > 1)
                        {
                            multiplePageLinks = true;
                        }
                    }
                }
                // The font size is fitted to the block name alone in the title area, and the full
                // title, including any page references, is drawn with that font.
                Font fittedFont = TextFitter.FitFontToSize(graphics, titleFont, layoutArea, format, block.Name, 1f);
                graphics.DrawString(text, fittedFont, solidBrush, titleRectangle, format);
                if (singlePageLink)
                {
                    DiagramRenderer.AddPageLinkComment(graphics, linkedPage, text, fittedFont, titleRectangle.X, titleRectangle.Y, titleRectangle.Width, titleRectangle.Height, format);
                }
                else if (multiplePageLinks)
                {
                    DiagramRenderer.AddPageLinksForText(graphics, text, fittedFont, titleRectangle.X, titleRectangle.Y, titleRectangle.Width, titleRectangle.Height, format, linkTextStart);
                }
                block.Factor = savedFactor;
                block.EndRange.X = savedX;
                block.EndRange.Y = savedY;
                model.RootBlockIndex = savedRootBlock;
                return;
            }
        }
        else if (page.Category == DiagramPage.DiagramCategory.FaultTrees)
        {
            // Lays out the page's gate once to measure it and converts the padded bounds to screen
            // lengths, then scales and centres it. After rendering it restores scale, origin and
            // root gate, records the repeat page, and lays out again so the on-screen view
            // returns.
            int savedRootGate = model.RootGateIndex;
            model.RootGateIndex = page.Index;
            DiagramRenderer.isPrinting = true;
            DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
            DiagramRenderer.isPrinting = false;
            BoundsD bounds = DiagramRenderer.GetDiagramBounds(false);
            if (bounds.Right != 0.0 && bounds.Bottom != 0.0)
            {
                bounds.Left -= bounds.Right * 0.01;
                bounds.Top -= bounds.Bottom * 0.01;
                bounds.Right *= 1.02;
                bounds.Bottom *= 1.02;
                float screenWidth = DiagramRenderer.WorldLengthToScreen(bounds.Right);
                float screenHeight = DiagramRenderer.WorldLengthToScreen(bounds.Bottom);
                // The smaller of the width and height ratios is used, as for RBDs. Dividing
                // model.Scale by it makes the tree fill the page.
                double scale = (double)ReportDatabaseBuilder.pageWidth / (double)screenWidth;
                double verticalScale = (double)ReportDatabaseBuilder.pageHeight / (double)screenHeight;
                if (verticalScale < scale)
                {
                    scale = verticalScale;
                }
                model.GetGate(model.RootGateIndex);
                double savedScale = model.Scale;
                double savedX = model.Layout.X;
                double savedY = model.Layout.Y;
                model.Scale = model.Scale / scale;
                // If a gate symbol would exceed the configured maximum size, Scale and scale are
                // both adjusted by that ratio.
                float symbolSize = DiagramRenderer.WorldLengthToScreen(DiagramRenderer.GateWidth);
                if (symbolSize > StartupSettings.Settings.diagramReportMaxFTSymbolSize)
                {
                    model.Scale = model.Scale * (double)symbolSize / (double)StartupSettings.Settings.diagramReportMaxFTSymbolSize;
                    scale = scale * (double)StartupSettings.Settings.diagramReportMaxFTSymbolSize / (double)symbolSize;
                }
                // The bounds are read again after the scale change, so the centring uses the
                // bounds at the new scale.
                bounds = DiagramRenderer.GetDiagramBounds(false);
                model.Layout.X = bounds.Left - ((double)ReportDatabaseBuilder.pageWidth / scale - bounds.Right) * 0.5;
                model.Layout.Y = bounds.Top - ((double)ReportDatabaseBuilder.pageHeight / scale - bounds.Bottom) * 0.5;
                DiagramRenderer.isPrinting = true;
                DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.FitAndCentre);
                DiagramRenderer.RenderDiagram(ReportDatabaseBuilder.pageWidth, ReportDatabaseBuilder.pageHeight, graphics);
                DiagramRenderer.isPrinting = false;
                model.Scale = savedScale;
                model.Layout.X = savedX;
                model.Layout.Y = savedY;
                model.RootGateIndex = savedRootGate;
                // This runs after each fault-tree page, so a gate's Limit ends up as the index of
                // the first page that drew it.
                ReportDatabaseBuilder.ApplyFaultTreeRepeat(pageIndex);
                DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
                return;
            }
        }
        else if (page.Category == DiagramPage.DiagramCategory.EventTrees)
        {
            // CharSpacing takes the page's branch index, ScrollStep its group, and the branch's
            // RowHeight and ColumnWidth the two digit counts computed from the model. Unlike the
            // other diagram types, there is no bounds check or fitting, and all four values are
            // put back after drawing.
            int savedCharSpacing = model.CharSpacing;
            int savedScrollStep = model.ScrollStep;
            EventNode branch = model.GetEtBranch(page.Index);
            int savedRowHeight = branch.RowHeight;
            int savedColumnWidth = branch.ColumnWidth;
            model.CharSpacing = page.Index;
            model.ScrollStep = branch.GroupIndex;
            int primaryDigits = FaultTreeModel.GetPrimaryDigits(model);
            int secondaryDigits = FaultTreeModel.GetSecondaryDigits(model);
            branch.RowHeight = primaryDigits;
            branch.ColumnWidth = secondaryDigits;
            DiagramRenderer.isPrinting = true;
            DiagramRenderer.DrawDiagram(ReportDatabaseBuilder.pageWidth, ReportDatabaseBuilder.pageHeight, graphics);
            DiagramRenderer.isPrinting = false;
            model.CharSpacing = savedCharSpacing;
            model.ScrollStep = savedScrollStep;
            branch.RowHeight = savedRowHeight;
            branch.ColumnWidth = savedColumnWidth;
            return;
        }
        else if (page.Category == DiagramPage.DiagramCategory.MarkovModels)
        {
            // BlockCount is set to the page's model index, and for a phase page PhaseIndex is set
            // to the page's Count, which holds the phase. Both are restored only when the bounds
            // are non-zero.
            int savedBlockCount = model.BlockCount;
            model.BlockCount = page.Index;
            MarkovModel markovModel = model.GetMarkovModel(page.Index);
            int savedPhase = markovModel.PhaseIndex;
            if (page.Count != -1)
            {
                markovModel.PhaseIndex = page.Count;
            }
            BoundsD bounds = DiagramRenderer.GetBounds(model, page.Index, false);
            if (bounds.Right != 0.0 && bounds.Bottom != 0.0)
            {
                double titleMargin = 50.0;
                // Markov pages use 5% padding and a 10% enlargement instead of the 1% and 2% used
                // for RBDs, plus the same 50-unit title allowance.
                bounds.Left -= bounds.Right * 0.05;
                bounds.Top = bounds.Top - bounds.Bottom * 0.05 - titleMargin;
                bounds.Right *= 1.1;
                bounds.Bottom = bounds.Bottom * 1.1 + titleMargin;
                double scale = (double)ReportDatabaseBuilder.pageWidth / bounds.Right;
                double verticalScale = (double)ReportDatabaseBuilder.pageHeight / bounds.Bottom;
                if (verticalScale < scale)
                {
                    scale = verticalScale;
                }
                double savedScale = markovModel.Scale;
                double savedX = markovModel.Origin.X;
                double savedY = markovModel.Origin.Y;
                markovModel.Scale = 1.0 / scale;
                float symbolSize = DiagramRenderer.ModelLengthToScreen(100.0);
                if (symbolSize > StartupSettings.Settings.diagramReportMaxMarkovSymbolSize)
                {
                    markovModel.Scale = markovModel.Scale * (double)symbolSize / (double)StartupSettings.Settings.diagramReportMaxMarkovSymbolSize;
                    scale = scale * (double)StartupSettings.Settings.diagramReportMaxMarkovSymbolSize / (double)symbolSize;
                }
                markovModel.Origin.X = bounds.Left - ((double)ReportDatabaseBuilder.pageWidth / scale - bounds.Right) * 0.5;
                markovModel.Origin.Y = bounds.Top - ((double)ReportDatabaseBuilder.pageHeight / scale - bounds.Bottom) * 0.5;
                DiagramRenderer.isPrinting = true;
                DiagramRenderer.DrawDiagramMarkov(ReportDatabaseBuilder.pageWidth, ReportDatabaseBuilder.pageHeight, graphics);
                DiagramRenderer.isPrinting = false;
                SolidBrush solidBrush = new SolidBrush(Color.Black);
                RectangleF titleRectangle = new RectangleF(0f, 0f, ReportDatabaseBuilder.pageWidth, DiagramRenderer.ModelLengthToScreen(50.0));
                SizeF layoutArea = new SizeF(ReportDatabaseBuilder.pageWidth, DiagramRenderer.ModelLengthToScreen(50.0));
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.None;
                Font titleFont = new Font("Arial", 8.25f);
                string text = Translator.Translate("Markov model") + ": " + markovModel.Name;
                // The phase title is added after PhaseIndex has been changed above, so it names
                // the phase this page shows.
                if (markovModel.PhaseIndex != -1)
                {
                    ViewSettings phase = markovModel.GetPhase(markovModel.PhaseIndex);
                    text = text + " " + Translator.Translate("Phase") + ": " + phase.Title;
                }
                Font fittedFont = TextFitter.FitFontToSize(graphics, titleFont, layoutArea, format, markovModel.Name, 1f);
                graphics.DrawString(text, fittedFont, solidBrush, titleRectangle, format);
                markovModel.Scale = savedScale;
                markovModel.Origin.X = savedX;
                markovModel.Origin.Y = savedY;
                markovModel.PhaseIndex = savedPhase;
                model.BlockCount = savedBlockCount;
                return;
            }
        }
    }

    /// <summary>
    /// Collects the items for each diagram type after applying the page filters and sort order,
    /// sorts each list by its order key, and places the lists into one array in the order of
    /// diagramCategoryIndexes. Along the way it clears and refills the page links on blocks
    /// (Offset), gates (Rank, Links) and branches (CutSetIndex, Children), which DrawDiagramPage
    /// reads afterwards.
    /// </summary>
    public static DiagramPage[] BuildDiagramPages()
    {
        ArrayList hierarchyPages = new ArrayList();
        ArrayList rbdPages = new ArrayList();
        ArrayList gatePages = new ArrayList();
        ArrayList eventTreePages = new ArrayList();
        ArrayList markovPages = new ArrayList();
        FaultTreeModel model = StartupManager.GetCurrentProject();
        // The filters must run before AssignSortOrder(true), because hierarchical ordering in
        // filtered mode reads the IsDirty and IsSelected values that the filters set.
        ReportDatabaseBuilder.ApplyRbdPageFilter(model);
        model.RecomputeGateStates();
        ReportDatabaseBuilder.ApplyGatePageFilter(model);
        ReportDatabaseBuilder.AssignSortOrder(true);
        int count = ReportDatabaseBuilder.CountTreePages();
        for (int i = 0; i < count; i++)
        {
            hierarchyPages.Add(i);
        }
        for (int j = 0; j < model.RbdBlockCount(); j++)
        {
            ComponentRecord block = model.GetRbdBlock(j);
            block.Offset = -1;
            // A block gets a page when the filter marked it and it is either a root or visible.
            if (block.IsDirty && (block.Depth == -1 || block.IsVisible))
            {
                rbdPages.Add(j);
            }
        }
        // Pages are sorted by the MinIndex that AssignSortOrder wrote. The sorter's tags carry the
        // block indexes back into rbdPages.
        Sorter sorter = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, rbdPages.Count);
        for (int k = 0; k < rbdPages.Count; k++)
        {
            ComponentRecord block = model.GetRbdBlock((int)rbdPages[k]);
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, (int)rbdPages[k], -1, -1);
            sorter.SetValue(k, slot, block.MinIndex);
        }
        sorter.SortValues();
        for (int l = 0; l < rbdPages.Count; l++)
        {
            ObjectSlot slot = sorter.GetTag(l);
            rbdPages[l] = slot.Index;
        }
        for (int m = 0; m < model.GateCount(); m++)
        {
            LogicGate gate = model.GetGate(m);
            gate.Rank = -1;
            gate.Links.Clear();
            // A gate gets a page when the filter selected it and it is either collapsed, or active
            // while MergeOnImport is off.
            if (gate.IsSelected && ((!model.MergeOnImport && gate.IsActive) || gate.IsCollapsed))
            {
                gatePages.Add(m);
            }
        }
        sorter = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, gatePages.Count);
        for (int n = 0; n < gatePages.Count; n++)
        {
            LogicGate gate = model.GetGate((int)gatePages[n]);
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, (int)gatePages[n], -1, -1);
            sorter.SetValue(n, slot, gate.Index);
        }
        sorter.SortValues();
        for (int i = 0; i < gatePages.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            gatePages[i] = slot.Index;
        }
        for (int i = 0; i < model.EtBranchCount(); i++)
        {
            EventNode branch = model.GetEtBranch(i);
            branch.CutSetIndex = -1;
            branch.Children.Clear();
            // This is the same test AssignSortOrder uses for branches, so every listed branch has
            // a SourceIndex to sort by.
            if (branch.ParentIndex == -1 || (branch.IsExpanded && !model.ReplaceOnImport))
            {
                eventTreePages.Add(i);
            }
        }
        sorter = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, eventTreePages.Count);
        for (int i = 0; i < eventTreePages.Count; i++)
        {
            EventNode branch = model.GetEtBranch((int)eventTreePages[i]);
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, (int)eventTreePages[i], -1, -1);
            sorter.SetValue(i, slot, branch.SourceIndex);
        }
        sorter.SortValues();
        for (int i = 0; i < eventTreePages.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            eventTreePages[i] = slot.Index;
        }
        // A model without phases gets a single slot with row -1. A model with phases gets one slot
        // per phase.
        for (int i = 0; i < model.MarkovModelCount(); i++)
        {
            MarkovModel markovModel = model.GetMarkovModel(i);
            if (markovModel.PhaseCount() == 0)
            {
                markovPages.Add(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, model, i, -1, -1));
            }
            else
            {
                for (int phase = 0; phase < markovModel.PhaseCount(); phase++)
                {
                    markovPages.Add(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, model, i, phase, -1, true, TableDefinition.TableKind.Value48));
                }
            }
        }
        sorter = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, markovPages.Count);
        for (int i = 0; i < markovPages.Count; i++)
        {
            ObjectSlot slot = (ObjectSlot)markovPages[i];
            MarkovModel markovModel = model.GetMarkovModel(slot.Index);
            // The sort key is the model's SortIndex plus the phase. AssignSortOrder leaves
            // PhaseCount - 1 spare numbers after each model, so a model with SortIndex 0 and three
            // phases uses keys 0, 1 and 2, and the next model starts at 3.
            int sortKey = markovModel.SortIndex;
            if (slot.Row != -1)
            {
                sortKey += slot.Row;
            }
            sorter.SetValue(i, slot, sortKey);
        }
        sorter.SortValues();
        for (int i = 0; i < markovPages.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            markovPages[i] = slot;
        }
        int pageCount = 0;
        // The first pass only counts pages, so the array can be sized exactly. The second pass
        // fills it from a running offset in the same category order.
        for (int i = 0; i < ReportDatabaseBuilder.diagramCategoryIndexes.Count; i++)
        {
            DiagramPage.DiagramCategory category = (DiagramPage.DiagramCategory)ReportDatabaseBuilder.diagramCategoryIndexes[i];
            if (category == DiagramPage.DiagramCategory.ProjectTree)
            {
                pageCount += hierarchyPages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.Rbds)
            {
                pageCount += rbdPages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.FaultTrees)
            {
                pageCount += gatePages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.EventTrees)
            {
                pageCount += eventTreePages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.MarkovModels)
            {
                pageCount += markovPages.Count;
            }
        }
        DiagramPage[] pages = new DiagramPage[pageCount];
        int offset = 0;
        for (int i = 0; i < ReportDatabaseBuilder.diagramCategoryIndexes.Count; i++)
        {
            DiagramPage.DiagramCategory category = (DiagramPage.DiagramCategory)ReportDatabaseBuilder.diagramCategoryIndexes[i];
            if (category == DiagramPage.DiagramCategory.ProjectTree)
            {
                ReportDatabaseBuilder.AddHierarchicalPageEntries(offset, hierarchyPages, pages);
                offset += hierarchyPages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.Rbds)
            {
                ReportDatabaseBuilder.AddRbdPageEntries(offset, rbdPages, pages);
                offset += rbdPages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.FaultTrees)
            {
                ReportDatabaseBuilder.AddGatePageEntries(offset, gatePages, pages);
                offset += gatePages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.EventTrees)
            {
                ReportDatabaseBuilder.AddEventTreePageEntries(offset, eventTreePages, pages);
                offset += eventTreePages.Count;
            }
            else if (category == DiagramPage.DiagramCategory.MarkovModels)
            {
                ReportDatabaseBuilder.AddMarkovPageEntries(offset, markovPages, pages);
                offset += markovPages.Count;
            }
        }
        return pages;
    }

    /// <summary>
    /// A tree page's Index is its zero-based page number within the tree, which DrawDiagramPage
    /// multiplies by rows per page.
    /// </summary>
    public static void AddHierarchicalPageEntries(int offset, ArrayList items, DiagramPage[] pages)
    {
        for (int i = 0; i < items.Count; i++)
        {
            pages[offset + i] = new DiagramPage(DiagramPage.DiagramCategory.ProjectTree, (int)items[i], -1);
        }
    }

    /// <summary>
    /// Offset records each block's absolute page index, which includes any categories placed before
    /// the RBDs. This is what the "See page" text reads.
    /// </summary>
    public static void AddRbdPageEntries(int offset, ArrayList items, DiagramPage[] pages)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        for (int i = 0; i < items.Count; i++)
        {
            pages[offset + i] = new DiagramPage(DiagramPage.DiagramCategory.Rbds, (int)items[i], -1);
            ComponentRecord block = model.GetRbdBlock((int)items[i]);
            block.Offset = offset + i;
        }
    }

    /// <summary>
    /// For each fault-tree page, it sets the page gate's Rank to the absolute page index, then
    /// collects the gates reached from it. Gate inputs are expanded level by level: the page gate
    /// and inactive gates are expanded, while active inputs are added without being expanded. Every
    /// collected gate gets this page number added once to its Links.
    /// </summary>
    public static void AddGatePageEntries(int offset, ArrayList items, DiagramPage[] pages)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        ArrayList gatesOnPage = new ArrayList();
        for (int i = 0; i < items.Count; i++)
        {
            pages[offset + i] = new DiagramPage(DiagramPage.DiagramCategory.FaultTrees, (int)items[i], -1);
            LogicGate pageGate = model.GetGate((int)items[i]);
            pageGate.Rank = offset + i;
            gatesOnPage.Clear();
            gatesOnPage.Add(items[i]);
            // start and end mark the level being expanded. Gates added during a pass form the next
            // level, and the loop stops when a pass adds nothing.
            int start = 0;
            while (true)
            {
                int end = gatesOnPage.Count - 1;
                int j = start;
                while (j <= end)
                {
                    LogicGate gate = model.GetGate((int)gatesOnPage[j]);
                    if (!gate.IsActive || j == 0)
                    {
                        for (int k = 0; k < gate.GetEntryCount(); k++)
                        {
                            GateNode input = gate.GetEntry(k);
                            if (input.Kind == LogicGate.EntryKind.Gate)
                            {
                                model.GetGate(input.Index);
                                bool found = false;
                                for (int l = 0; l < j; l++)
                                {
                                    if ((int)gatesOnPage[l] == input.Index)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    gatesOnPage.Add(input.Index);
                                }
                            }
                        }
                    }
                    j++;
                }
                start = end + 1;
                if (start >= gatesOnPage.Count)
                {
                    break;
                }
            }
            for (int m = 0; m < gatesOnPage.Count; m++)
            {
                LogicGate gate = model.GetGate((int)gatesOnPage[m]);
                int pageNumber = offset + i;
                bool linked = false;
                for (int n = 0; n < gate.Links.Count; n++)
                {
                    if ((int)gate.Links[n] == pageNumber)
                    {
                        linked = true;
                    }
                }
                if (!linked)
                {
                    gate.Links.Add(pageNumber);
                }
            }
        }
    }

    /// <summary>
    /// A branch with its own page stores that page in CutSetIndex. Child branches then take their
    /// parent's page until a full pass changes nothing. For example, with branch 5 on page 7, child
    /// 6 of 5 and child 8 of 6 both end up with page 7.
    /// </summary>
    public static void AddEventTreePageEntries(int offset, ArrayList items, DiagramPage[] pages)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        for (int i = 0; i < items.Count; i++)
        {
            int pageNumber = offset + i;
            pages[pageNumber] = new DiagramPage(DiagramPage.DiagramCategory.EventTrees, (int)items[i], -1);
            EventNode branch = model.GetEtBranch((int)items[i]);
            branch.CutSetIndex = pageNumber;
        }
        bool changed;
        do
        {
            changed = false;
            for (int j = 0; j < model.EtBranchCount(); j++)
            {
                EventNode branch = model.GetEtBranch(j);
                if (branch.CutSetIndex == -1 && branch.ParentIndex != -1)
                {
                    EventNode parent = model.GetEtBranch(branch.ParentIndex);
                    if (parent.CutSetIndex != -1)
                    {
                        branch.CutSetIndex = parent.CutSetIndex;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // Each branch that has a TopIndex adds its page to that top branch's Children once.
        // Branches left without a page (-1) are skipped.
        for (int i = 0; i < model.EtBranchCount(); i++)
        {
            EventNode branch = model.GetEtBranch(i);
            if (branch.TopIndex != -1)
            {
                EventNode top = model.GetEtBranch(branch.TopIndex);
                bool found = false;
                for (int j = 0; j < top.Children.Count; j++)
                {
                    if (branch.CutSetIndex == (int)top.Children[j])
                    {
                        found = true;
                    }
                }
                if (!found && branch.CutSetIndex != -1)
                {
                    top.Children.Add(branch.CutSetIndex);
                }
            }
        }
    }

    public static void AddMarkovPageEntries(int offset, ArrayList items, DiagramPage[] pages)
    {
        for (int i = 0; i < items.Count; i++)
        {
            ObjectSlot slot = (ObjectSlot)items[i];
            int pageNumber = offset + i;
            // The slot's Row, the phase or -1, is stored as the page's Count, and DrawDiagramPage
            // applies it as the phase to draw.
            pages[pageNumber] = new DiagramPage(DiagramPage.DiagramCategory.MarkovModels, slot.Index, slot.Row);
        }
    }

    /// <summary>
    /// Only when the no-repeat setting is on, gates with a Weight other than -1 and no Limit yet
    /// are given this page index as their Limit.
    /// </summary>
    public static void ApplyFaultTreeRepeat(int pageIndex)
    {
        if (StartupSettings.Settings.diagramReportNoFTRepeat)
        {
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int i = 0; i < model.GateCount(); i++)
            {
                LogicGate gate = model.GetGate(i);
                if (gate.Weight != -1 && gate.Limit == -1)
                {
                    gate.Limit = pageIndex;
                }
            }
        }
    }

    /// <summary>
    /// Clears every gate's Limit to -1, so ApplyFaultTreeRepeat starts fresh for a new run.
    /// </summary>
    public static void ResetFaultTreeRepeat()
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        for (int i = 0; i < model.GateCount(); i++)
        {
            LogicGate gate = model.GetGate(i);
            gate.Limit = -1;
        }
    }

    public static SizeF GetPageSize()
    {
        SizeF result = new SizeF(ReportDatabaseBuilder.pageWidth, ReportDatabaseBuilder.pageHeight);
        return result;
    }

    /// <summary>
    /// Sets the size used by the next tree-page count and diagram render. A later CollectionBegin
    /// with diagrams will replace it.
    /// </summary>
    public static void SetPageSize(float width, float height)
    {
        ReportDatabaseBuilder.pageWidth = width;
        ReportDatabaseBuilder.pageHeight = height;
    }

    public static int GetCurrentPage()
    {
        return ReportDatabaseBuilder.currentPage;
    }

    /// <summary>
    /// Writes the order keys that BuildDiagramPages sorts on: MinIndex for RBD blocks, Index for
    /// gates, SourceIndex for event-tree branches and SortIndex for Markov models. Each diagram
    /// type uses its own ordering setting. Hierarchical numbers roots by name and then their
    /// descendants. ById numbers by name. UserDefined keeps existing numbers and appends numbers
    /// for items that have none.
    /// </summary>
    public static void AssignSortOrder(bool filteredOnly)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        model.RecomputeGateStates();
        if (model.RbdOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
        {
            ArrayList roots = new ArrayList();
            int blockCount = model.RbdBlockCount();
            for (int i = 0; i < blockCount; i++)
            {
                ComponentRecord block = model.GetRbdBlock(i);
                // In filtered mode, only roots that the page filter marked are used. A block's
                // Depth holds its parent block's index, and -1 marks a root.
                if ((!filteredOnly && block.Depth == -1) || (filteredOnly && block.IsDirty && block.Depth == -1))
                {
                    roots.Add(i);
                }
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, roots.Count);
            for (int j = 0; j < roots.Count; j++)
            {
                ComponentRecord block = model.GetRbdBlock((int)roots[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, (int)roots[j], -1, -1);
                sorter.SetValue(j, slot, block.Name);
            }
            sorter.SortValues();
            for (int k = 0; k < roots.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                roots[k] = slot.Index;
            }
            int order = 0;
            bool[] assigned = new bool[blockCount];
            for (int l = 0; l < model.RbdBlockCount(); l++)
            {
                assigned[l] = false;
            }
            // Each root is numbered and then followed by its visible descendants. Repeated sweeps
            // number every block whose parent is already numbered. For roots A and B, A gets 0,
            // A's descendants get 1, 2 and so on, and B follows them.
            for (int m = 0; m < roots.Count; m++)
            {
                ComponentRecord root = model.GetRbdBlock((int)roots[m]);
                root.MinIndex = order;
                order++;
                assigned[(int)roots[m]] = true;
                bool changed;
                do
                {
                    changed = false;
                    for (int n = 0; n < model.RbdBlockCount(); n++)
                    {
                        ComponentRecord block = model.GetRbdBlock(n);
                        if (!assigned[n] && block.IsVisible && block.Depth != -1 && assigned[block.Depth])
                        {
                            assigned[n] = true;
                            changed = true;
                            block.MinIndex = order;
                            order++;
                        }
                    }
                }
                while (changed);
            }
        }
        else if (model.RbdOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
        {
            // Despite the ById name, visible blocks and roots are sorted by Name and numbered from
            // 0.
            ArrayList blocks = new ArrayList();
            for (int i = 0; i < model.RbdBlockCount(); i++)
            {
                ComponentRecord block = model.GetRbdBlock(i);
                if (block.IsVisible || block.Depth == -1)
                {
                    blocks.Add(i);
                }
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, blocks.Count);
            for (int j = 0; j < blocks.Count; j++)
            {
                ComponentRecord block = model.GetRbdBlock((int)blocks[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, (int)blocks[j], -1, -1);
                sorter.SetValue(j, slot, block.Name);
            }
            sorter.SortValues();
            for (int k = 0; k < blocks.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                ComponentRecord block = model.GetRbdBlock(slot.Index);
                block.MinIndex = k;
            }
        }
        else if (model.RbdOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
        {
            // Existing numbers are kept, and each unset block gets the next number after the
            // highest. With 0 and 4 used, two unset blocks get 5 and 6.
            int highest = -1;
            for (int i = 0; i < model.RbdBlockCount(); i++)
            {
                ComponentRecord block = model.GetRbdBlock(i);
                if (block.IsVisible || block.Depth == -1)
                {
                    if (block.MinIndex > highest)
                    {
                        highest = block.MinIndex;
                    }
                }
            }
            for (int j = 0; j < model.RbdBlockCount(); j++)
            {
                ComponentRecord block = model.GetRbdBlock(j);
                if (block.IsVisible || block.Depth == -1)
                {
                    if (block.MinIndex == -1)
                    {
                        block.MinIndex = highest + 1;
                        highest = block.MinIndex;
                    }
                }
            }
        }

        if (model.GateOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
        {
            ArrayList roots = new ArrayList();
            int gateCount = model.GateCount();
            for (int i = 0; i < gateCount; i++)
            {
                LogicGate gate = model.GetGate(i);
                // Collapsed gates are the roots, limited to selected ones in filtered mode, and
                // they are numbered in name order.
                if ((!filteredOnly && gate.IsCollapsed) || (filteredOnly && gate.IsSelected && gate.IsCollapsed))
                {
                    roots.Add(i);
                }
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, roots.Count);
            for (int j = 0; j < roots.Count; j++)
            {
                LogicGate gate = model.GetGate((int)roots[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, (int)roots[j], -1, -1);
                sorter.SetValue(j, slot, gate.Name);
            }
            sorter.SortValues();
            for (int k = 0; k < roots.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                roots[k] = slot.Index;
            }
            int order = 0;
            bool[] assigned = new bool[gateCount];
            for (int l = 0; l < model.GateCount(); l++)
            {
                assigned[l] = false;
            }
            for (int m = 0; m < roots.Count; m++)
            {
                LogicGate root = model.GetGate((int)roots[m]);
                root.Index = order;
                order++;
                assigned[(int)roots[m]] = true;
                bool changed;
                do
                {
                    changed = false;
                    for (int n = 0; n < model.GateCount(); n++)
                    {
                        if (assigned[n])
                        {
                            LogicGate gate = model.GetGate(n);
                            // Sweeps follow gate inputs from numbered gates. An inactive input is
                            // marked as reached, so its own inputs are followed, but only active
                            // inputs get a number.
                            for (int e = 0; e < gate.GetEntryCount(); e++)
                            {
                                GateNode input = gate.GetEntry(e);
                                if (input.Kind == LogicGate.EntryKind.Gate && !assigned[input.Index])
                                {
                                    assigned[input.Index] = true;
                                    changed = true;
                                    LogicGate child = model.GetGate(input.Index);
                                    if (child.IsActive)
                                    {
                                        child.Index = order;
                                        order++;
                                    }
                                }
                            }
                        }
                    }
                }
                while (changed);
            }
        }
        else if (model.GateOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
        {
            ArrayList gates = new ArrayList();
            for (int i = 0; i < model.GateCount(); i++)
            {
                LogicGate gate = model.GetGate(i);
                // Gates that are collapsed or active are sorted by Name and numbered from 0.
                if (gate.IsCollapsed || gate.IsActive)
                {
                    gates.Add(i);
                }
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, gates.Count);
            for (int j = 0; j < gates.Count; j++)
            {
                LogicGate gate = model.GetGate((int)gates[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, (int)gates[j], -1, -1);
                sorter.SetValue(j, slot, gate.Name);
            }
            sorter.SortValues();
            for (int k = 0; k < gates.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                LogicGate gate = model.GetGate(slot.Index);
                gate.Index = k;
            }
        }
        else if (model.GateOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
        {
            // Works like the RBD user-defined case. Gates that already have an Index keep it, and
            // unset ones continue from the highest.
            int highest = -1;
            for (int i = 0; i < model.GateCount(); i++)
            {
                LogicGate gate = model.GetGate(i);
                if (gate.IsCollapsed || gate.IsActive)
                {
                    if (gate.Index > highest)
                    {
                        highest = gate.Index;
                    }
                }
            }
            for (int j = 0; j < model.GateCount(); j++)
            {
                LogicGate gate = model.GetGate(j);
                if (gate.IsCollapsed || gate.IsActive)
                {
                    if (gate.Index == -1)
                    {
                        gate.Index = highest + 1;
                        highest = gate.Index;
                    }
                }
            }
        }

        if (model.EventTreeOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
        {
            ArrayList branches = new ArrayList();
            int branchCount = model.EtBranchCount();
            for (int i = 0; i < branchCount; i++)
            {
                EventNode branch = model.GetEtBranch(i);
                if (branch.ParentIndex == -1 || (branch.IsExpanded && !model.ReplaceOnImport))
                {
                    branches.Add(i);
                }
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, branches.Count);
            for (int j = 0; j < branches.Count; j++)
            {
                EventNode branch = model.GetEtBranch((int)branches[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, (int)branches[j], -1, -1);
                string text = branch.Name;
                // In hierarchical mode, a non-root branch with a group sorts by the group's name
                // followed by its own name. For example, group "Fire" and branch "Spread" give the
                // key "FireSpread", so branches sort under their group.
                if (model.EventTreeOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical && branch.GroupIndex != -1 && branch.ParentIndex != -1)
                {
                    EventNode group = model.GetEtBranch(branch.GroupIndex);
                    text = group.Name + text;
                }
                sorter.SetValue(j, slot, text);
            }
            sorter.SortValues();
            for (int k = 0; k < branches.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                EventNode branch = model.GetEtBranch(slot.Index);
                branch.SourceIndex = k;
            }
        }
        else if (model.EventTreeOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
        {
            ArrayList branches = new ArrayList();
            for (int i = 0; i < model.EtBranchCount(); i++)
            {
                EventNode branch = model.GetEtBranch(i);
                if (branch.ParentIndex == -1 || (branch.IsExpanded && !model.ReplaceOnImport))
                {
                    branches.Add(i);
                }
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, branches.Count);
            for (int j = 0; j < branches.Count; j++)
            {
                EventNode branch = model.GetEtBranch((int)branches[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, (int)branches[j], -1, -1);
                sorter.SetValue(j, slot, branch.Name);
            }
            sorter.SortValues();
            for (int k = 0; k < branches.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                EventNode branch = model.GetEtBranch(slot.Index);
                branch.SourceIndex = k;
            }
        }
        else if (model.EventTreeOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
        {
            int highest = -1;
            for (int i = 0; i < model.EtBranchCount(); i++)
            {
                EventNode branch = model.GetEtBranch(i);
                if (branch.ParentIndex == -1 || (branch.IsExpanded && !model.ReplaceOnImport))
                {
                    if (branch.SourceIndex > highest)
                    {
                        highest = branch.SourceIndex;
                    }
                }
            }
            for (int j = 0; j < model.EtBranchCount(); j++)
            {
                EventNode branch = model.GetEtBranch(j);
                if (branch.ParentIndex == -1 || (branch.IsExpanded && !model.ReplaceOnImport))
                {
                    if (branch.SourceIndex == -1)
                    {
                        branch.SourceIndex = highest + 1;
                        highest = branch.SourceIndex;
                    }
                }
            }
        }

        if (model.MarkovOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
        {
            ArrayList markovModels = new ArrayList();
            int markovCount = model.MarkovModelCount();
            for (int i = 0; i < markovCount; i++)
            {
                model.GetMarkovModel(i);
                markovModels.Add(i);
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, markovModels.Count);
            for (int j = 0; j < markovModels.Count; j++)
            {
                MarkovModel markovModel = model.GetMarkovModel((int)markovModels[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, model, (int)markovModels[j], -1, -1);
                sorter.SetValue(j, slot, markovModel.Name);
            }
            sorter.SortValues();
            // The Hierarchical and ById cases both sort Markov models by Name. After each model,
            // phaseOffset adds PhaseCount - 1 so its phases get their own numbers.
            int phaseOffset = 0;
            for (int k = 0; k < markovModels.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                MarkovModel markovModel = model.GetMarkovModel(slot.Index);
                markovModel.SortIndex = k + phaseOffset;
                if (markovModel.PhaseCount() > 1)
                {
                    phaseOffset += markovModel.PhaseCount() - 1;
                }
            }
        }
        else if (model.MarkovOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
        {
            ArrayList markovModels = new ArrayList();
            for (int i = 0; i < model.MarkovModelCount(); i++)
            {
                model.GetMarkovModel(i);
                markovModels.Add(i);
            }
            Sorter sorter = new Sorter(Sorter.SortCriteria.STRING, Sorter.SortMethod.ASCENDING, markovModels.Count);
            for (int j = 0; j < markovModels.Count; j++)
            {
                MarkovModel markovModel = model.GetMarkovModel((int)markovModels[j]);
                ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, model, (int)markovModels[j], -1, -1);
                sorter.SetValue(j, slot, markovModel.Name);
            }
            sorter.SortValues();
            int phaseOffset = 0;
            for (int k = 0; k < markovModels.Count; k++)
            {
                ObjectSlot slot = sorter.GetTag(k);
                MarkovModel markovModel = model.GetMarkovModel(slot.Index);
                markovModel.SortIndex = k + phaseOffset;
                if (markovModel.PhaseCount() > 1)
                {
                    phaseOffset += markovModel.PhaseCount() - 1;
                }
            }
        }
        else if (model.MarkovOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
        {
            // Unset models get numbers after the highest, with no extra room for phases.
            int highest = -1;
            for (int i = 0; i < model.MarkovModelCount(); i++)
            {
                MarkovModel markovModel = model.GetMarkovModel(i);
                if (markovModel.SortIndex > highest)
                {
                    highest = markovModel.SortIndex;
                }
            }
            for (int j = 0; j < model.MarkovModelCount(); j++)
            {
                MarkovModel markovModel = model.GetMarkovModel(j);
                if (markovModel.SortIndex == -1)
                {
                    markovModel.SortIndex = highest + 1;
                    highest = markovModel.SortIndex;
                }
            }
        }
    }

    /// <summary>
    /// GDI+ prepends these transforms, so each point is shifted first and rotated second. For
    /// ROTATE90 on the swapped 11 x 8.5 page, (0, 8.5) lands at the origin and (11, 8.5) at (0,
    /// 11), which fills the 8.5 x 11 sheet. ROTATE270 shifts by the width instead. Any other
    /// setting adds no transform, even though the caller has swapped the dimensions.
    /// </summary>
    public static void ApplyRotation(Graphics graphics, float width, float height)
    {
        if (StartupSettings.Settings.diagramReportRotationSetting == ApplicationSettings.ReportRotationSetting.ROTATE90)
        {
            graphics.RotateTransform(90f);
            graphics.TranslateTransform(0f, -height);
        }
        else if (StartupSettings.Settings.diagramReportRotationSetting == ApplicationSettings.ReportRotationSetting.ROTATE270)
        {
            graphics.RotateTransform(270f);
            graphics.TranslateTransform(-width, 0f);
        }
    }

    /// <summary>
    /// Uses the default printer's measurement graphics. When creating it throws, or it returns
    /// null, the diagram canvas's graphics is used instead. The caller disposes whichever is
    /// returned.
    /// </summary>
    public static Graphics CreateMeasurementGraphics()
    {
        Graphics graphics = null;
        try
        {
            PrinterSettings printerSettings = new PrinterSettings();
            graphics = printerSettings.CreateMeasurementGraphics();
        }
        catch (Exception)
        {
            graphics = null;
        }
        if (graphics == null)
        {
            graphics = DiagramRenderer.Canvas.CreateGraphics();
        }
        return graphics;
    }

    public static int GetOrderingCount()
    {
        // Matches the three members of ReportOrdering.
        return 3;
    }

    /// <summary>
    /// Returns the translated name of an ordering, or an empty string for a value outside the enum.
    /// </summary>
    public static string OrderingName(ReportDatabaseBuilder.ReportOrdering ordering)
    {
        string result;
        if (ordering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
        {
            result = Translator.Translate("Hierarchical");
        }
        else if (ordering == ReportDatabaseBuilder.ReportOrdering.ById)
        {
            result = Translator.Translate("By ID");
        }
        else if (ordering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
        {
            result = Translator.Translate("User-defined");
        }
        else
        {
            result = "";
        }
        return result;
    }

    /// <summary>
    /// For kinds Value20, Value27 and Value28, the primary selection is validated first. Then every
    /// item whose own field (Index, Group or Level) equals 1 and that is not the selected index has
    /// its flag set, and every other item has it cleared. Value51 rebuilds link labels instead.
    /// Other kinds leave the model unchanged.
    /// </summary>
    public static void ApplyTableFilter(FaultTreeModel model, TableDefinition.TableKind kind)
    {
        if (kind == TableDefinition.TableKind.Value20)
        {
            ObjectSlot selection = TreeViewBuilder.GetPrimarySelection();
            model.ValidateItem(selection);
            for (int i = 0; i < model.PdBlockCount(); i++)
            {
                RbdBlock block = model.GetPdBlock(i);
                if (block.Index == 1 && i != selection.Index)
                {
                    block.IsActive = true;
                }
                else
                {
                    block.IsActive = false;
                }
            }
        }
        else if (kind == TableDefinition.TableKind.Value27)
        {
            ObjectSlot selection = TreeViewBuilder.GetPrimarySelection();
            model.ValidateItem(selection);
            for (int j = 0; j < model.FmBlockCount(); j++)
            {
                ModelData layer = model.GetFmBlock(j);
                if (layer.Group == 1 && j != selection.Index)
                {
                    layer.IsReversed = true;
                }
                else
                {
                    layer.IsReversed = false;
                }
            }
        }
        else if (kind == TableDefinition.TableKind.Value28)
        {
            ObjectSlot selection = TreeViewBuilder.GetPrimarySelection();
            model.ValidateItem(selection);
            for (int k = 0; k < model.FmModeCount(); k++)
            {
                FmMode wire = model.GetFmMode(k);
                if (wire.Level == 1 && k != selection.Index)
                {
                    wire.IsExcluded = true;
                }
                else
                {
                    wire.IsExcluded = false;
                }
            }
        }
        else if (kind == TableDefinition.TableKind.Value51)
        {
            model.RebuildLinkLabels();
        }
    }

    /// <summary>
    /// Marks with IsDirty the blocks that may get a page. VISIBLEONLY marks only the current root
    /// block, VISIBLEBELOW adds every block below it, and any other setting marks all blocks.
    /// </summary>
    public static void ApplyRbdPageFilter(FaultTreeModel model)
    {
        if (StartupSettings.Settings.diagramReportPageFilter == ApplicationSettings.ReportPageFilter.VISIBLEONLY)
        {
            for (int i = 0; i < model.RbdBlockCount(); i++)
            {
                ComponentRecord block = model.GetRbdBlock(i);
                block.IsDirty = i == model.RootBlockIndex;
            }
        }
        else if (StartupSettings.Settings.diagramReportPageFilter == ApplicationSettings.ReportPageFilter.VISIBLEBELOW)
        {
            for (int j = 0; j < model.RbdBlockCount(); j++)
            {
                ComponentRecord block = model.GetRbdBlock(j);
                block.IsDirty = j == model.RootBlockIndex;
            }
            // Repeats until a pass marks nothing new. A block is marked when its parent (Depth) is
            // marked, and the block at a repeat entry's ParentId is marked when the block at its
            // SortOrder is marked.
            bool changed;
            do
            {
                changed = false;
                for (int k = 0; k < model.RbdBlockCount(); k++)
                {
                    ComponentRecord block = model.GetRbdBlock(k);
                    if (block.Depth != -1 && !block.IsDirty)
                    {
                        ComponentRecord parent = model.GetRbdBlock(block.Depth);
                        if (parent.IsDirty)
                        {
                            block.IsDirty = true;
                            changed = true;
                        }
                    }
                }
                for (int l = 0; l < model.RbdRepeatBlockCount(); l++)
                {
                    SeriesItem repeatBlock = model.GetRbdRepeatBlock(l);
                    ComponentRecord block = model.GetRbdBlock(repeatBlock.ParentId);
                    if (repeatBlock.SortOrder != -1 && !block.IsDirty)
                    {
                        ComponentRecord parent = model.GetRbdBlock(repeatBlock.SortOrder);
                        if (parent.IsDirty)
                        {
                            block.IsDirty = true;
                            changed = true;
                        }
                    }
                }
            }
            while (changed);
        }
        else
        {
            for (int m = 0; m < model.RbdBlockCount(); m++)
            {
                ComponentRecord block = model.GetRbdBlock(m);
                block.IsDirty = true;
            }
        }
    }

    /// <summary>
    /// Marks with IsSelected the gates that may get a page. VISIBLEONLY selects gates whose Weight
    /// is not -1, VISIBLEBELOW also selects every gate reachable through gate inputs, and any other
    /// setting selects all gates.
    /// </summary>
    public static void ApplyGatePageFilter(FaultTreeModel model)
    {
        if (StartupSettings.Settings.diagramReportPageFilter == ApplicationSettings.ReportPageFilter.VISIBLEONLY)
        {
            for (int i = 0; i < model.GateCount(); i++)
            {
                LogicGate gate = model.GetGate(i);
                gate.IsSelected = gate.Weight != -1;
            }
        }
        else if (StartupSettings.Settings.diagramReportPageFilter == ApplicationSettings.ReportPageFilter.VISIBLEBELOW)
        {
            for (int j = 0; j < model.GateCount(); j++)
            {
                LogicGate gate = model.GetGate(j);
                gate.IsSelected = gate.Weight != -1;
            }
            bool changed;
            do
            {
                changed = false;
                for (int k = 0; k < model.GateCount(); k++)
                {
                    LogicGate gate = model.GetGate(k);
                    if (gate.IsSelected)
                    {
                        for (int e = 0; e < gate.GetEntryCount(); e++)
                        {
                            GateNode input = gate.GetEntry(e);
                            if (input.Kind == LogicGate.EntryKind.Gate)
                            {
                                LogicGate child = model.GetGate(input.Index);
                                if (!child.IsSelected)
                                {
                                    child.IsSelected = true;
                                    changed = true;
                                }
                            }
                        }
                    }
                }
            }
            while (changed);
        }
        else
        {
            for (int l = 0; l < model.GateCount(); l++)
            {
                LogicGate gate = model.GetGate(l);
                gate.IsSelected = true;
            }
        }
    }

    /// <summary>
    /// Counts the visible tree nodes and divides them into pages of pageHeight / 0.2 rows, rounding
    /// up, with at least one row per page. For example, 120 rows at 55 per page gives (120 - 1) /
    /// 55 + 1 = 3 pages. An empty tree after a refresh gives 0.
    /// </summary>
    public static int CountTreePages()
    {
        if (TreeViewBuilder.PrimaryTreeView.Nodes.Count == 0)
        {
            TreeViewBuilder.RefreshTreesWithFlag(false);
        }
        int result;
        if (TreeViewBuilder.PrimaryTreeView.Nodes.Count == 0)
        {
            result = 0;
        }
        else
        {
            float rowHeight = 0.2f;
            int rowCount = 0;
            TreeNode node = TreeViewBuilder.PrimaryTreeView.Nodes[0];
            while (true)
            {
                rowCount++;
                if (node.NextVisibleNode == null)
                {
                    break;
                }
                node = node.NextVisibleNode;
            }
            int rowsPerPage = (int)(ReportDatabaseBuilder.pageHeight / rowHeight);
            if (rowsPerPage < 1)
            {
                rowsPerPage = 1;
            }
            result = (rowCount - 1) / rowsPerPage + 1;
        }
        return result;
    }
}
