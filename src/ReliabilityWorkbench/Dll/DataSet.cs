/*
 * Mirrors the shared current project model, obtained from StartupManager.GetCurrentProject, as
 * in-memory tables with one DataTable per table definition in ProjectDataManager. The list index
 * of each table equals its TableDefinition.TableKind value, and the loading, saving and checking
 * methods all depend on that. Most operations follow the same path: SaveTablesToProject clears the
 * model and rebuilds it from the table rows, then a file, enterprise or analysis call works on the
 * model, and PopulateTables or RefreshTable copies the results back into rows. ApplyLicense sets
 * the license and evaluation flags, and the public methods check those flags before doing anything
 * else. The constructors run the global startup routines and then create empty tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
namespace ReliabilityWorkbench.Dll
{
	/// <summary>
	/// The state held here is small: license flags, the enterprise project identity and the table
	/// list. The project data itself lives in the shared model, so every instance reads and writes
	/// the same StartupManager project.
	/// </summary>
	public class DataSet
	{
	    /// <summary>
	    /// IsEvaluationKey compares this constant against every second character of the license
	    /// location, and it requires the location to be exactly twice this constant's length.
	    /// </summary>
	    private const string EvaluationKey = "EVALUATION-KEY-PLACEHOLDER";

	    /// <summary>
	    /// Both constructors create this as a DEMONSTRATION configuration with an empty location
	    /// when they take the full initialisation path. InitializeLicense copies into this object
	    /// and does not replace it. ApplyLicense reads its Checkout flags to decide which module
	    /// features to request.
	    /// </summary>
	    internal LicenseConfiguration licenseConfiguration;
	    /// <summary>
	    /// ApplyLicense sets this to true only in two cases: a hardware key reports the spare
	    /// feature slot, or the license session reports RWB_DLL as valid and available.
	    /// TerminateLicense clears it. Every analysis, export and Verify call needs it, and an
	    /// evaluation key cannot stand in for it there.
	    /// </summary>
	    internal bool isLicensed;
	    /// <summary>
	    /// Each module flag becomes true only when two conditions hold: the configuration asks to
	    /// check out that module, and the hardware key or license session reports the feature as
	    /// available. ApplyLicense never sets any of these flags back to false. Only
	    /// TerminateLicense clears them.
	    /// </summary>
	    internal bool hasFaultTreeLicense;
	    internal bool hasRbdLicense;
	    internal bool has217PlusLicense;
	    internal bool hasFidesLicense;
	    internal bool hasGjbLicense;
	    internal bool hasMil217License;
	    internal bool hasMechanicalLicense;
	    internal bool hasSn29500License;
	    internal bool hasTelcordiaLicense;
	    internal bool hasIecTrLicense;
	    internal bool hasFmecaLicense;
	    internal bool hasGrowthLicense;
	    internal bool hasAllocationLicense;
	    internal bool hasEnterpriseLicense;
	    /// <summary>
	    /// Set by ApplyLicense when the license location has the evaluation pattern. It is never
	    /// cleared in this class, TerminateLicense included. It stands in for isLicensed in New,
	    /// Read, Write, table population and saving. It also stands in for the enterprise license
	    /// when opening or checking in enterprise projects.
	    /// </summary>
	    internal bool isEvaluation;
	    /// <summary>
	    /// Only the internal constructor sets this, and only when called with true.
	    /// DiagramToClipboard and DiagramToMetafile require it. SaveTablesToProject also uses it to
	    /// set model.FlagOne.
	    /// </summary>
	    internal bool isDiagramExportEnabled;
	    /// <summary>
	    /// ApplyLicense creates a new instance each time it handles a HARDWARE license.
	    /// </summary>
	    internal FlagSet2 hardwareKey;
	    /// <summary>
	    /// Exists only for STANDALONE, SERVER and SERVER_NOSERVICE licenses. TerminateLicense does
	    /// nothing unless this is non-null, so hardware-key flags are not cleared there.
	    /// </summary>
	    internal ActivationContext licenseSession;
	    /// <summary>
	    /// OpenEnterpriseProject sets this to the open enterprise project, and New and Read set it
	    /// back to null. While it is set, BuildUrl identifies the project by its ID instead of by
	    /// file name. EnterpriseCheckin writes it back into the model before check-in.
	    /// </summary>
	    internal ProjectLibraryClient.ProjectLibraryServer.Project project;
	    /// <summary>
	    /// Recorded together with project when an enterprise project is opened, and put back into
	    /// the model by EnterpriseCheckin.
	    /// </summary>
	    internal ProjectFile.CatalogKind catalogKind;
	    /// <summary>
	    /// tables[i] is the table for TableKind i. PopulateTables, SaveTablesToProject and Verify
	    /// cast the list index back to a TableKind, so entries must stay in the order the
	    /// constructors add them.
	    /// </summary>
	    internal List<DataTable> tables = new List<DataTable>();

        /// <summary>
        /// Runs the global startup sequence in a fixed order, passing an empty argument list and a
        /// new splash form to StartupSettings. It then builds one empty table per definition.
        /// ProjectDataManager.Initialize runs before the table loop, because that loop reads
        /// GetTableCount and FindTableByKind.
        /// </summary>
        public DataSet()
        {
            this.licenseConfiguration = new LicenseConfiguration(LicenseSettings.LicenseType.DEMONSTRATION, "");
            ModuleLicense.Initialize();
            DiagramRenderer.InitializeDefaultSizes();
            CodeRegistry.Initialize();
            ProjectDataManager.Initialize();
            // StartupSettings receives no command-line arguments from this entry point.
            string[] args = new string[0];
            SplashForm splashScreen = new SplashForm();
            StartupSettings.Initialize(args, true, splashScreen);
            ChangeNotifier.Initialize();
            FmeaFileTransfer.InitialiseLookups();
            AnalysisHelpers.DoNothing();
            ProbabilityMath.Initialize();
            AnalysisState.Initialize();
            MarkovCalculator.MarkComplete();
            StartupManager.LoadStartupProject(true);
            FaultTreeConverter.Initialize();
            PartsLibrary.InitializeDefaults();
            ExceptionReporter.Initialize();
            EnterpriseProjectService.Initialize(true);
            StatusDisplay.ResetStatus();
            // i serves as both the TableKind and the list position. For example, the definition
            // for kind 3 becomes tables[3], and 3 is also passed to the DataTable as its own
            // index.
            for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
            {
                TableDefinition definition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
                DataTable item = new DataTable(definition.Name, definition.Description, i);
                this.tables.Add(item);
                // Columns are added in definition order so that row.Values[n] always lines up with
                // definition.GetColumn(n) when rows are filled, saved and verified.
                for (int j = 0; j < definition.ColumnCount; j++)
                {
                    AnalysisOptions columnSettings = definition.GetColumn(j);
                    DataColumn column = new DataColumn(columnSettings);
                    item.Columns.Add(column);
                }
            }
        }
	    /// <summary>
	    /// With diagramExport true, this skips the license configuration and every global
	    /// initialisation call, and only enables diagram export. The table loop that follows then
	    /// reads whatever definitions ProjectDataManager already holds. With false, it behaves
	    /// exactly like the public constructor.
	    /// </summary>
	    internal DataSet(bool diagramExport)
        {
            if (diagramExport)
            {
                this.isDiagramExportEnabled = true;
            }
            else
            {
                this.licenseConfiguration = new LicenseConfiguration(LicenseSettings.LicenseType.DEMONSTRATION, "");
                ModuleLicense.Initialize();
                DiagramRenderer.InitializeDefaultSizes();
                CodeRegistry.Initialize();
                ProjectDataManager.Initialize();
                string[] args = new string[0];
                SplashForm splashScreen = new SplashForm();
                StartupSettings.Initialize(args, true, splashScreen);
                ChangeNotifier.Initialize();
                FmeaFileTransfer.InitialiseLookups();
                AnalysisHelpers.DoNothing();
                ProbabilityMath.Initialize();
                AnalysisState.Initialize();
                MarkovCalculator.MarkComplete();
                StartupManager.LoadStartupProject(true);
                FaultTreeConverter.Initialize();
                PartsLibrary.InitializeDefaults();
                ExceptionReporter.Initialize();
                EnterpriseProjectService.Initialize(true);
                StatusDisplay.ResetStatus();
            }
            // Runs on both paths, so an export instance gets the same table layout as a normal
            // one.
            for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
            {
                TableDefinition definition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
                DataTable item = new DataTable(definition.Name, definition.Description, i);
                this.tables.Add(item);
                for (int j = 0; j < definition.ColumnCount; j++)
                {
                    AnalysisOptions columnSettings = definition.GetColumn(j);
                    DataColumn column = new DataColumn(columnSettings);
                    item.Columns.Add(column);
                }
            }
        }

	    /// <summary>
	    /// Returns false and changes nothing if the translation table cannot be loaded. Otherwise
	    /// it switches the language and discards every table together with its rows. It then
	    /// rebuilds empty tables from freshly initialised definitions. The rows are not reloaded
	    /// from the model, so the caller has to call New, Read or an analysis method to get data
	    /// back.
	    /// </summary>
	    public bool ResetCulture(string culture)
	    {
	        if (!Translator.LoadTable())
	        {
	            return false;
	        }
	        Translator.SetLanguage(culture);
	        // Clearing the list before rebuilding keeps the rule that index equals kind. Otherwise
	        // the new tables would be appended after the old ones.
	        this.tables.Clear();
	        // The cached definitions are dropped before Initialize runs again. The loop below then
	        // takes names, descriptions and columns from the definitions that Initialize produces.
	        ProjectDataManager.tableDefinitions = null;
	        ProjectDataManager.Initialize();
	        for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
	        {
	            TableDefinition definition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
	            DataTable item = new DataTable(definition.Name, definition.Description, i);
	            this.tables.Add(item);
	            for (int j = 0; j < definition.ColumnCount; j++)
	            {
	                AnalysisOptions columnSettings = definition.GetColumn(j);
	                DataColumn column = new DataColumn(columnSettings);
	                item.Columns.Add(column);
	            }
	        }
	        return true;
	    }

	    /// <summary>
	    /// Writes the five connection values into the global StartupSettings and then applies them.
	    /// No license check is made, and the values must be stored before ApplyServerConfiguration
	    /// reads them.
	    /// </summary>
	    public void EnterpriseSetBindingConfiguration(string bindingConfiguration, string scheme, string host, int port, string userPrincipalName)
	    {
	        StartupSettings.Settings.enterpriseBindingConfiguration = bindingConfiguration;
	        StartupSettings.Settings.enterpriseScheme = scheme;
	        StartupSettings.Settings.enterpriseHost = host;
	        StartupSettings.Settings.enterprisePort = port;
	        StartupSettings.Settings.enterpriseUserPrincipalName = userPrincipalName;
	        EnterpriseProjectService.ApplyServerConfiguration();
	    }

	    /// <summary>
	    /// Returns null for any index outside 0 to Count-1. For example, -1 and Count both return
	    /// null.
	    /// </summary>
	    public DataTable GetTable(int tableIndex)
	    {
	        if ((tableIndex > -1) && (tableIndex < this.tables.Count))
	        {
	            return this.tables[tableIndex];
	        }
	        return null;
	    }

		/// <summary>
		/// Name matching ignores case and uses the current culture. The first table with a matching
		/// name is returned, and null is returned when none matches.
		/// </summary>
		public DataTable GetTable(string tableID)
		{
			int tableIndex = 0;
			for ( ; tableIndex < this.tables.Count; tableIndex++)
			{
				// string.Compare with ignoreCase true means, for example, that "gates" finds a
				// table named "Gates".
				if (string.Compare(this.tables[tableIndex].Name, tableID, true, CultureInfo.CurrentCulture) == 0)
				{
                    return tables[tableIndex];
				}
			}
			return null;
		}

	    /// <summary>
	    /// Uses the same case-insensitive rule as GetTable(string) and returns -1 when no name
	    /// matches. Because of the index-equals-kind rule, the result can also be used as a
	    /// TableKind.
	    /// </summary>
	    public int GetTableIndex(string tableID)
	    {
	        int tableIndex = 0;
	        while (tableIndex < this.tables.Count)
	        {
	            if (string.Compare(this.tables[tableIndex].Name, tableID, true, CultureInfo.CurrentCulture) == 0)
	            {
	                return tableIndex;
	            }
	            tableIndex++;
	        }
	        return -1;
	    }

	    /// <summary>
	    /// Equals ProjectDataManager.GetTableCount() at the time the tables were last built.
	    /// </summary>
	    public int TableCount()
	    {
	        return this.tables.Count;
	    }

	    /// <summary>
	    /// Copies the settings into the existing configuration object, so ApplyLicense reads the
	    /// kind, location and Checkout flags from the same values. Only isLicensed is returned;
	    /// module flags have to be inspected separately. A second call can add flags but never
	    /// removes them.
	    /// </summary>
	    public bool InitializeLicense(LicenseConfiguration licenseConfiguration)
	    {
	        this.licenseConfiguration.CopyFrom(licenseConfiguration);
	        ApplyLicense(this.licenseConfiguration);
	        return this.isLicensed;
	    }

	    /// <summary>
	    /// Does nothing when no license session exists, for example for a hardware key or
	    /// demonstration configuration. isEvaluation and isDiagramExportEnabled keep their values
	    /// even when the session is released.
	    /// </summary>
	    public void TerminateLicense()
	    {
	        // Guarding on the session means the flags are cleared only for licenses that
	        // ApplyLicense obtained through ActivationContext.
	        if (this.licenseSession != null)
	        {
	            this.licenseSession.Release();
	            ActivationContext.ZSDCT();
	            this.isLicensed = false;
	            this.hasFaultTreeLicense = false;
	            this.hasRbdLicense = false;
	            this.has217PlusLicense = false;
	            this.hasFidesLicense = false;
	            this.hasGjbLicense = false;
	            this.hasMil217License = false;
	            this.hasMechanicalLicense = false;
	            this.hasSn29500License = false;
	            this.hasTelcordiaLicense = false;
	            this.hasIecTrLicense = false;
	            this.hasFmecaLicense = false;
	            this.hasGrowthLicense = false;
	            this.hasAllocationLicense = false;
	            this.hasEnterpriseLicense = false;
	        }
	    }

	    /// <summary>
	    /// Clears the shared current project by copying a new empty model over it, and clears every
	    /// table. It then fills the tables with whatever rows the empty model produces. Returns
	    /// false, with nothing changed, unless the instance is licensed or in evaluation.
	    /// </summary>
	    public bool New()
	    {
	        // This guard is the same one used by Read and Write; an evaluation key alone passes
	        // it.
	        if (!this.isLicensed && !this.isEvaluation)
	        {
	            return false;
	        }
	        // The model is the process-wide current project, so any other instance sees this reset
	        // as well.
	        FaultTreeModel model = StartupManager.GetCurrentProject();
	        model.ResetState();
	        FaultTreeModel emptyModel = new FaultTreeModel("");
	        model.CopyFrom(emptyModel);
	        for (int i = 0; i < this.tables.Count; i++)
	        {
	            this.tables[i].ClearRows();
	        }
	        // Tables are cleared first because PopulateTables only appends rows.
	        this.PopulateTables(model);
	        model.ResetState();
	        // Forgetting the enterprise project makes BuildUrl use the model's file name from now
	        // on.
	        project = null;
	        return true;
	    }

	    /// <summary>
	    /// Loads the file into the shared current project as a Writable catalog. If loading fails,
	    /// false is returned before the tables are cleared, so they keep the rows they had before
	    /// the call.
	    /// </summary>
	    public bool Read(string fileName)
	    {
	        if (!this.isLicensed && !this.isEvaluation)
	        {
	            return false;
	        }
	        FaultTreeModel model = StartupManager.GetCurrentProject();
	        // The trailing false and null arguments are passed unchanged to
	        // ProjectFile.LoadProject.
	        if (!ProjectFile.LoadProject(model, fileName, ProjectFile.CatalogKind.Writable, false, null))
	        {
	            return false;
	        }
	        for (int i = 0; i < this.tables.Count; i++)
	        {
	            this.tables[i].ClearRows();
	        }
	        this.PopulateTables(model);
	        model.ResetState();
	        // A project read from a file replaces any enterprise identity, so later URLs and
	        // check-ins do not refer to the earlier enterprise project.
	        project = null;
	        return true;
	    }

	    /// <summary>
	    /// Opens the project for editing by passing readOnly false.
	    /// </summary>
	    public bool EnterpriseCheckout(Form mainForm, string ID)
	    {
	        return this.OpenEnterpriseProject(mainForm, ID, false);
	    }

	    /// <summary>
	    /// Opens the project without checking it out by passing readOnly true.
	    /// </summary>
	    public bool EnterpriseView(Form mainForm, string ID)
	    {
	        return this.OpenEnterpriseProject(mainForm, ID, true);
	    }

	    /// <summary>
	    /// Loads an enterprise project into the shared model and refreshes every table from it. On
	    /// success it records the project and its catalog kind for EnterpriseCheckin and BuildUrl.
	    /// If the service call fails, false is returned and the tables and stored project are left
	    /// as they were.
	    /// </summary>
	    private bool OpenEnterpriseProject(Form mainForm, string projectId, bool readOnly)
	    {
	        // Access is allowed when the instance is licensed and has the enterprise module, or
	        // when it is in evaluation. For example, isLicensed true without the enterprise flag
	        // is refused unless isEvaluation is true.
	        if (!this.isLicensed || !this.hasEnterpriseLicense)
	        {
	            if (!this.isEvaluation)
	            {
	                return false;
	            }
	        }
	        FaultTreeModel model = StartupManager.GetCurrentProject();
	        bool flag = false;
	        if (!readOnly)
	        {
	            flag = EnterpriseProjectService.CheckoutProjectById(mainForm, projectId, model, false, this.isEvaluation);
	        }
	        else
	        {
	            flag = EnterpriseProjectService.OpenProjectReadOnly(mainForm, projectId, model, false);
	        }
	        if (!flag)
	        {
	            return false;
	        }
	        // These two values are captured before PopulateTables and model.ResetState run.
	        project = model.Project;
	        catalogKind = model.ProjectCatalogKind;
	        // All tables are cleared because the model now holds a different project;
	        // PopulateTables only appends.
	        for (int i = 0; i < this.tables.Count; i++)
	        {
	            this.tables[i].ClearRows();
	        }
	        this.PopulateTables(model);
	        model.ResetState();
	        return true;
	    }

	    /// <summary>
	    /// Rebuilds the shared model from the table rows and saves it to fileName. The save result
	    /// is returned, and model.ResetState runs whether or not the save succeeded.
	    /// </summary>
	    public bool Write(string fileName, bool useIndicesForForeignKeys)
	    {
	        if (!this.isLicensed && !this.isEvaluation)
	        {
	            return false;
	        }
	        FaultTreeModel model = StartupManager.GetCurrentProject();
	        // ModuleKind is read here, before SaveTablesToProject copies an empty model over the
	        // project.
	        ModuleLicense.SetActiveModule(model.ModuleKind, false);
	        this.SaveTablesToProject(model, useIndicesForForeignKeys);
	        // The null third argument is passed unchanged to ProjectFile.SaveProject.
	        bool result = ProjectFile.SaveProject(model, fileName, null);
	        model.ResetState();
	        return result;
	    }

	    /// <summary>
	    /// Returns an empty string when access is refused. Unlike OpenEnterpriseProject, this
	    /// always requires the enterprise license, so an evaluation key without it is refused.
	    /// </summary>
	    public string EnterpriseBrowse(Form mainForm)
	    {
	        // The check is (isLicensed or isEvaluation) and hasEnterpriseLicense. For example,
	        // evaluation with the enterprise flag passes, and licensed without it fails.
	        if ((!this.isLicensed && !this.isEvaluation) || !this.hasEnterpriseLicense)
	        {
	            return "";
	        }
	        return EnterpriseProjectService.SelectProjectId(mainForm);
	    }

	    /// <summary>
	    /// Does nothing at all when access is refused; it uses the same rule as EnterpriseBrowse.
	    /// </summary>
	    public void EnterpriseAdministration(Form mainForm)
	    {
	        if ((!this.isLicensed && !this.isEvaluation) || !this.hasEnterpriseLicense)
	        {
	        }
	        else
	        {
	            EnterpriseProjectService.OpenAdministration(mainForm);
	        }
	    }

	    /// <summary>
	    /// Returns false both when access is refused and when the service reports that the ID is
	    /// not permitted, so the two cases cannot be told apart.
	    /// </summary>
	    public bool EnterpriseProjectExists(string ID)
	    {
	        if ((!this.isLicensed && !this.isEvaluation) || !this.hasEnterpriseLicense)
	        {
	            return false;
	        }
	        return EnterpriseProjectService.IsProjectPermitted(ID);
	    }

	    /// <summary>
	    /// Builds a link to one object in the current project, without any license check. The link
	    /// carries either the enterprise project ID, when an enterprise project is open, or the
	    /// model's file name, but never both.
	    /// </summary>
	    public string BuildUrl(string tableId, string objectId, string objectGuid)
	    {
	        FaultTreeModel model = StartupManager.GetCurrentProject();
	        ProjectLink link = new ProjectLink();
	        // project is null after New or Read, so projects opened from a file are identified by
	        // path.
	        if (project != null)
	        {
	            link.ProjectGuid = project.ID.ToString();
	        }
	        else
	        {
	            link.ProjectFile = model.FileName;
	        }
	        link.TableId = tableId;
	        link.ObjectId = objectId;
	        link.ObjectGuid = objectGuid;
	        link.BuildUri();
	        return link.Uri;
	    }

	    public string GetUrlProjectFile(string urlString)
	    {
	        ProjectLink link = new ProjectLink(urlString);
	        return link.ProjectFile;
	    }

	    public string GetUrlProjectGuid(string urlString)
	    {
	        ProjectLink link = new ProjectLink(urlString);
	        return link.ProjectGuid;
	    }

	    public string GetUrlTable(string urlString)
	    {
	        ProjectLink link = new ProjectLink(urlString);
	        return link.TableId;
	    }

	    public string GetUrlObjectId(string urlString)
	    {
	        ProjectLink link = new ProjectLink(urlString);
	        return link.ObjectId;
	    }

	    public string GetUrlObjectGuid(string urlString)
	    {
	        ProjectLink link = new ProjectLink(urlString);
	        return link.ObjectGuid;
	    }

        /// <summary>
        /// Returns a link for each object of the table's object kind reported by
        /// DiagramRenderer.GetObjectsOfType. An unknown table name gives an empty array. Each link
        /// carries the object's GUID from GetName and its ID from GetLabel, and always includes the
        /// file name.
        /// </summary>
        public string[] GetSelectedRBDDiagramObjectUrls(string tableId)
        {
            List<string> list = new List<string>();
            // This is a name lookup, so tableId must match a table definition name.
            TableDefinition definition = ProjectDataManager.FindTableByName(tableId);
            if (definition != null)
            {
                FaultTreeModel.ObjectType objectType = definition.ObjectKind;
                SlotList slots = DiagramRenderer.GetObjectsOfType(objectType);
                FaultTreeModel model = StartupManager.GetCurrentProject();
                for (int i = 0; i < slots.GetCount(); i++)
                {
                    ObjectSlot slot = slots.GetAt(i);
                    ProjectLink item = new ProjectLink();
                    item.ObjectGuid = model.GetName(slot.Kind, slot.Index);
                    item.ObjectId = model.GetLabel(slot.Kind, slot.Index);
                    item.TableId = definition.Name;
                    item.ProjectFile = model.FileName;
                    // This checks model.Project rather than the project field, so the GUID
                    // reflects whatever the model currently holds.
                    if (model.Project != null)
                    {
                        item.ProjectGuid = model.Project.ID.ToString();
                    }
                    item.BuildUri();
                    list.Add(item.Uri);
                }
            }
            // Copies the list into an array of exactly list.Count elements.
            string[] array = new string[list.Count];
            for (int j = 0; j < list.Count; j++)
            {
                array[j] = list[j];
            }
            return array;
        }

        /// <summary>
        /// Like GetSelectedRBDDiagramObjectUrls, but the slots start as the renderer's hit targets
        /// for the object kind. One extra slot is then appended for each renderer item of that
        /// kind. An unknown table name gives an empty array.
        /// </summary>
        public string[] GetSelectedFTDiagramObjectUrls(string tableId)
        {
            List<string> list = new List<string>();
            TableDefinition definition = ProjectDataManager.FindTableByName(tableId);
            if (definition != null)
            {
                FaultTreeModel.ObjectType objectType = definition.ObjectKind;
                // The list holds the hit targets first and then the appended items; duplicates are
                // not removed.
                SlotList slots = DiagramRenderer.GetHitTargets(objectType);
                FaultTreeModel model = StartupManager.GetCurrentProject();
                // Every renderer item is scanned, and only items whose ObjectKind matches produce
                // a slot.
                for (int i = 0; i < DiagramRenderer.GetItemCount(); i++)
                {
                    ObjectTypeInfo info = DiagramRenderer.GetItem(i);
                    if (info.ObjectKind == objectType)
                    {
                        // The item's SortOrder is used as the slot index. The two -1 arguments are
                        // passed unchanged to the ObjectSlot constructor.
                        slots.Add(new ObjectSlot(objectType, model, info.SortOrder, -1, -1));
                    }
                }
                for (int j = 0; j < slots.GetCount(); j++)
                {
                    ObjectSlot slot = slots.GetAt(j);
                    ProjectLink item = new ProjectLink();
                    item.ObjectGuid = model.GetName(slot.Kind, slot.Index);
                    item.ObjectId = model.GetLabel(slot.Kind, slot.Index);
                    item.TableId = definition.Name;
                    item.ProjectFile = model.FileName;
                    if (model.Project != null)
                    {
                        item.ProjectGuid = model.Project.ID.ToString();
                    }
                    item.BuildUri();
                    list.Add(item.Uri);
                }
            }
            string[] array = new string[list.Count];
            for (int k = 0; k < list.Count; k++)
            {
                array[k] = list[k];
            }
            return array;
        }

        /// <summary>
        /// Returns the name of the table whose object kind matches the single selected object, or
        /// an empty string when no table definition has that kind.
        /// </summary>
        public string GetSelectedObjectTable()
        {
            ObjectSlot slot = StartupManager.GetSingleSelectedObject();
            TableDefinition definition = ProjectDataManager.FindTableByObjectKind(slot.Kind);
            if (definition != null)
            {
                return definition.Name;
            }
            return "";
        }

        /// <summary>
        /// Returns the selected object's index in the model. When a table yields exactly one row
        /// per object, PopulateTables adds rows in object order, so this is also the row index. In
        /// tables with sub-items or entries it is only the object index.
        /// </summary>
        public int GetSelectedObjectRow()
        {
            ObjectSlot slot = StartupManager.GetSingleSelectedObject();
            return slot.Index;
        }

        /// <summary>
        /// Rebuilds the model from the tables, restores the enterprise identity recorded at
        /// checkout and checks the project in. It uses the same access rule as
        /// OpenEnterpriseProject, and model.ResetState runs whatever the service returns.
        /// </summary>
        public bool EnterpriseCheckin(Form mainForm, bool useIndicesForForeignKeys, string description, bool newVersion)
        {
            if (!this.isLicensed || !this.hasEnterpriseLicense)
            {
                if (!this.isEvaluation)
                {
                    return false;
                }
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            ModuleLicense.SetActiveModule(model.ModuleKind, false);
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // Set after SaveTablesToProject, which copies a fresh empty model over the project.
            // This way the check-in sees the project and catalog kind captured when the project
            // was opened.
            model.Project = this.project;
            model.ProjectCatalogKind = this.catalogKind;
            // isEvaluation is passed through, as it is in CheckoutProjectById.
            bool result = EnterpriseProjectService.CheckinProjectById(mainForm, model, description, newVersion, this.isEvaluation);
            model.ResetState();
            return result;
        }

        /// <summary>
        /// Runs a fault-tree analysis on the model rebuilt from the tables, waits for it, and then
        /// reloads every table with the results. It requires isLicensed and the fault-tree module;
        /// evaluation alone is refused.
        /// </summary>
        public bool FTETPPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed || !this.hasFaultTreeLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // IsConverged stays true for the whole run and is set back to false only after the
            // wait loop ends.
            AnalysisState.IsConverged = true;
            AnalysisState.RunAnalysis(model, false, false, AnalysisState.SearchMode.FaultTree);
            // Blocks the calling thread until the analysis finishes. new TimeSpan(100L) is 100
            // ticks, or 10 microseconds, per sleep, and CheckAnalysisCompletion is called once per
            // loop.
            while (AnalysisState.IsAnalysisRunning())
            {
                Thread.Sleep(new TimeSpan(100L));
                AnalysisState.CheckAnalysisCompletion();
            }
            // Reset before the tables are reloaded, so PopulateTables runs with the flag back at
            // false.
            AnalysisState.IsConverged = false;
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Rebuilds the model, selects the gate named gateID and reloads only the GateCutSets
        /// table. Other tables keep their rows. An unknown gate ID returns false after the model
        /// has already been rebuilt.
        /// </summary>
        public bool FTETUpdateGateCutSetsTable(bool useIndicesForForeignKeys, string gateID, bool expandSets)
        {
            if (!this.isLicensed || !this.hasFaultTreeLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // The ID is looked up after the rebuild, so it must exist in the table rows, not just
            // in the model's previous content.
            int gateIndex = model.FindGateIndex(gateID);
            if (gateIndex == -1)
            {
                return false;
            }
            // ActiveIndex and EnableLogging are the inputs RefreshTable's GateCutSets definition
            // reads back from the model.
            model.ActiveIndex = gateIndex;
            model.EnableLogging = expandSets;
            // Only this table is cleared and refilled; RefreshTable does nothing if no table has
            // that name.
            this.RefreshTable(model, "GateCutSets");
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Rebuilds the model, selects the gate, computes importance measures for one branch of its
        /// pseudo gate, and reloads only the GateEventImportance table.
        /// </summary>
        public bool FTETUpdateGateEventImportanceTable(bool useIndicesForForeignKeys, string gateID, bool expandSets)
        {
            if (!this.isLicensed || !this.hasFaultTreeLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            int gateIndex = model.FindGateIndex(gateID);
            if (gateIndex == -1)
            {
                return false;
            }
            model.ActiveIndex = gateIndex;
            model.EnableLogging = expandSets;
            // A gate index at or beyond PseudoGateCount returns false without resetting the model
            // state.
            if ((model.ActiveIndex >= 0) && (model.ActiveIndex < model.PseudoGateCount()))
            {
                EventTreeBranch branch = model.GetPseudoGate(model.ActiveIndex);
                ElementGroup group = null;
                // expandSets picks the branch. For example, true reads FalseBranch and false reads
                // TrueBranch, and the same flag is stored as IsChecked.
                if (expandSets)
                {
                    group = branch.FalseBranch;
                }
                else
                {
                    group = branch.TrueBranch;
                }
                // false is the second argument here, whereas the consequence version passes true.
                model.NodeCatalogValue.GateImportance.Children = AnalysisState.GetImportanceMeasures(group, false);
                model.NodeCatalogValue.GateImportance.Index = model.ActiveIndex;
                model.NodeCatalogValue.GateImportance.IsChecked = expandSets;
                this.RefreshTable(model, "GateEventImportance");
                model.ResetState();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same flow as the gate cut sets update, but it looks up a consequence by ID and stores
        /// its index in CachedCount2 before reloading ConsequenceCutSets.
        /// </summary>
        public bool FTETUpdateConsequenceCutSetsTable(bool useIndicesForForeignKeys, string consequenceID, bool expandSets)
        {
            if (!this.isLicensed || !this.hasFaultTreeLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            int consequenceIndex = model.FindConsequence(consequenceID);
            if (consequenceIndex == -1)
            {
                return false;
            }
            // CachedCount2 holds the selected consequence index for the table to read.
            model.CachedCount2 = consequenceIndex;
            model.EnableLogging = expandSets;
            this.RefreshTable(model, "ConsequenceCutSets");
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Rebuilds the model, selects a consequence, maps it to a pseudo gate and fills the
        /// consequence importance node from one branch of that gate. It returns false when the
        /// mapped gate index is out of range.
        /// </summary>
        public bool FTETUpdateConsequenceEventImportanceTable(bool useIndicesForForeignKeys, string consequenceID, bool expandSets)
        {
            if (!this.isLicensed || !this.hasFaultTreeLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            int consequenceIndex = model.FindConsequence(consequenceID);
            if (consequenceIndex == -1)
            {
                return false;
            }
            model.CachedCount2 = consequenceIndex;
            model.EnableLogging = expandSets;
            // The consequence index is first turned into a gate index. That gate index must lie in
            // 0 to PseudoGateCount()-1.
            int gateIndex = model.ResolveGateIndex(model.CachedCount2);
            if ((gateIndex >= 0) && (gateIndex < model.PseudoGateCount()))
            {
                EventTreeBranch branch = model.GetPseudoGate(gateIndex);
                ElementGroup group = null;
                if (expandSets)
                {
                    group = branch.FalseBranch;
                }
                else
                {
                    group = branch.TrueBranch;
                }
                model.NodeCatalogValue.ConsequenceImportance.Children = AnalysisState.GetImportanceMeasures(group, true);
                // Stores the consequence index, not the resolved gate index.
                model.NodeCatalogValue.ConsequenceImportance.Index = model.CachedCount2;
                model.NodeCatalogValue.ConsequenceImportance.IsChecked = expandSets;
                this.RefreshTable(model, "ConsequenceEventImportance");
                model.ResetState();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts category indices 0 to 9 only. For example, 10 or -1 returns false. The check
        /// comes after SaveTablesToProject, so the model is rebuilt even when the index is
        /// rejected.
        /// </summary>
        public bool FTETUpdateRiskCutSetsTable(bool useIndicesForForeignKeys, int riskCategoryIndex, bool expandSets)
        {
            if (!this.isLicensed || !this.hasFaultTreeLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // The bound 10 is fixed here, independently of the model.
            if ((riskCategoryIndex < 0) || (riskCategoryIndex >= 10))
            {
                return false;
            }
            model.CachedCount3 = riskCategoryIndex;
            model.EnableLogging = expandSets;
            this.RefreshTable(model, "RiskCutSets");
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Uses the same 0 to 9 category rule as FTETUpdateRiskCutSetsTable. It fills the risk
        /// importance node from GetComponentImportance and then reloads RiskEventImportance.
        /// </summary>
        public bool FTETUpdateRiskEventImportanceTable(bool useIndicesForForeignKeys, int riskCategoryIndex, bool expandSets)
        {
            if (!this.isLicensed || !this.hasFaultTreeLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            if ((riskCategoryIndex < 0) || (riskCategoryIndex >= 10))
            {
                return false;
            }
            model.CachedCount3 = riskCategoryIndex;
            model.EnableLogging = expandSets;
            // Unlike the gate and consequence versions, no pseudo gate or branch is involved; the
            // category index alone selects the measures.
            model.NodeCatalogValue.RiskImportance.Children = AnalysisState.GetComponentImportance(model.CachedCount3);
            model.NodeCatalogValue.RiskImportance.Index = model.CachedCount3;
            model.NodeCatalogValue.RiskImportance.IsChecked = expandSets;
            this.RefreshTable(model, "RiskEventImportance");
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Same flow as FTETPPerformAnalysis, but it needs the RBD module and runs the analysis in
        /// Rbd mode.
        /// </summary>
        public bool RBDPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed || !this.hasRbdLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            AnalysisState.IsConverged = true;
            AnalysisState.RunAnalysis(model, false, false, AnalysisState.SearchMode.Rbd);
            while (AnalysisState.IsAnalysisRunning())
            {
                Thread.Sleep(new TimeSpan(100L));
                AnalysisState.CheckAnalysisCompletion();
            }
            AnalysisState.IsConverged = false;
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// The RBD counterpart of the gate cut sets update. The block index goes into MaxItems and
        /// expandSets into ShowPreview; these are different model fields from the fault-tree
        /// methods.
        /// </summary>
        public bool RBDUpdateBlockCutSetsTable(bool useIndicesForForeignKeys, string blockID, bool expandSets)
        {
            if (!this.isLicensed || !this.hasRbdLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            int blockIndex = model.FindRbdBlock(blockID);
            if (blockIndex == -1)
            {
                return false;
            }
            // MaxItems holds the selected block index for the BlockCutSets table to read.
            model.MaxItems = blockIndex;
            model.ShowPreview = expandSets;
            this.RefreshTable(model, "BlockCutSets");
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Resolves the block, then uses its Level as the index of a second RBD pseudo gate. It
        /// takes that gate's End or Start group, computes sensitivity measures and reloads
        /// BlockImportance. Returns false if either index is out of range.
        /// </summary>
        public bool RBDUpdateBlockImportanceTable(bool useIndicesForForeignKeys, string blockID, bool expandSets)
        {
            if (!this.isLicensed || !this.hasRbdLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            int blockIndex = model.FindRbdBlock(blockID);
            if (blockIndex == -1)
            {
                return false;
            }
            model.MaxItems = blockIndex;
            model.ShowPreview = expandSets;
            // Both the block index and the parent index must lie in 0 to RbdPseudoGateCount()-1.
            if ((model.MaxItems >= 0) && (model.MaxItems < model.RbdPseudoGateCount()))
            {
                Block block = model.GetRbdPseudoGate(model.MaxItems);
                // For example, block 4 with Level 1 takes its group from pseudo gate 1, not from
                // gate 4.
                int parentIndex = block.Level;
                if ((parentIndex >= 0) && (parentIndex < model.RbdPseudoGateCount()))
                {
                    Block parent = model.GetRbdPseudoGate(parentIndex);
                    ElementGroup group = null;
                    // true selects the parent's End group and false its Start group.
                    if (expandSets)
                    {
                        group = parent.End;
                    }
                    else
                    {
                        group = parent.Start;
                    }
                    model.NodeTemplatesValue.BlockImportance.Children = AnalysisState.GetSensitivityMeasures(group);
                    model.NodeTemplatesValue.BlockImportance.Index = model.MaxItems;
                    model.NodeTemplatesValue.BlockImportance.IsChecked = expandSets;
                    this.RefreshTable(model, "BlockImportance");
                    model.ResetState();
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Requires the FMECA module. It rebuilds the model, recalculates through FmeaFileTransfer,
        /// which is not given the model, and reloads every table.
        /// </summary>
        public bool FMPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed || !this.hasFmecaLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // RecalculateAll takes no arguments; it works on whatever state FmeaFileTransfer holds
            // after the rebuild.
            FmeaFileTransfer.RecalculateAll();
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Needs only isLicensed to start. It then refuses to calculate if the rebuilt model uses
        /// any prediction catalog whose module license is missing. On refusal the model has already
        /// been rebuilt from the tables, but the tables are not reloaded.
        /// </summary>
        public bool PDPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // The catalog checks come after SaveTablesToProject because UsesCatalog inspects the
            // model, which only reflects the table rows after the rebuild.
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.Telcordia) && !this.hasTelcordiaLicense)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.Fides) && !this.hasFidesLicense)
            {
                return false;
            }
            // A single GJB flag covers all three GJB catalog variants. For example, a model using
            // only variant A still needs hasGjbLicense.
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.GjbVariantC) && !this.hasGjbLicense)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.GjbVariantA) && !this.hasGjbLicense)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.GjbVariantB) && !this.hasGjbLicense)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.Nswc) && !this.hasMechanicalLicense)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.Prediction217Plus) && !this.has217PlusLicense)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.Mil217) && !this.hasMil217License)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.IecTr62380) && !this.hasIecTrLicense)
            {
                return false;
            }
            if (CodeRegistry.UsesCatalog(model, CodeRegistry.CatalogKind.Sn29500) && !this.hasSn29500License)
            {
                return false;
            }
            // Runs only when every catalog the model uses is licensed.
            CodeRegistry.CalculatePredictions();
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Requires isLicensed and either the fault-tree or the RBD module. It runs the Markov
        /// calculation in batch mode, waits for it, and reloads all tables.
        /// </summary>
        public bool MarkovPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed)
            {
                return false;
            }
            // Either module is enough. For example, RBD without fault tree passes.
            if (!this.hasFaultTreeLicense && !this.hasRbdLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // batchMode is true only while the calculation runs; it is set back to false before
            // the tables are reloaded.
            MarkovCalculator.batchMode = true;
            MarkovCalculator.StartCalculation(-1);
            // Polls every 100 ticks (10 microseconds), reporting progress each time, and blocks
            // the caller until IsRunning returns false.
            while (MarkovCalculator.IsRunning())
            {
                Thread.Sleep(new TimeSpan(100L));
                MarkovCalculator.ReportProgress();
            }
            MarkovCalculator.batchMode = false;
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Requires isLicensed and either the fault-tree or the RBD module. The tables are reloaded
        /// whether or not any component flags are found.
        /// </summary>
        public bool WeibullPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed)
            {
                return false;
            }
            if (!this.hasFaultTreeLicense && !this.hasRbdLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // model.FlagOne and the linked-item update happen only when the computed flags report
            // successes.
            ComponentFlags flags = ProbabilityMath.ComputeComponentFlags(model);
            if (flags.HasSuccesses)
            {
                model.FlagOne = true;
                ProbabilityMath.UpdateLinkedItems();
            }
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Requires the growth module. It summarises the model's states, marks the model when
        /// successes are reported, and reloads all tables.
        /// </summary>
        public bool GrowthPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed || !this.hasGrowthLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            // Only HasSuccesses is used from the summary.
            SummaryFlags flags = NormalMath.SummarizeStates(model);
            if (flags.HasSuccesses)
            {
                model.FlagOne = true;
            }
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Requires the allocation module. It solves the rebuilt model and reloads every table.
        /// </summary>
        public bool AllocationPerformAnalysis(bool useIndicesForForeignKeys)
        {
            if (!this.isLicensed || !this.hasAllocationLicense)
            {
                return false;
            }
            FaultTreeModel model = StartupManager.GetCurrentProject();
            this.SaveTablesToProject(model, useIndicesForForeignKeys);
            ModelSolver.Solve(model);
            for (int i = 0; i < this.tables.Count; i++)
            {
                this.tables[i].ClearRows();
            }
            this.PopulateTables(model);
            model.ResetState();
            return true;
        }

        /// <summary>
        /// Works only on an instance created for diagram export that also holds a full license;
        /// evaluation is not enough. It copies whatever diagram DiagramRenderer currently holds,
        /// without synchronising the tables first.
        /// </summary>
        public bool DiagramToClipboard()
        {
            if (!this.isDiagramExportEnabled)
            {
                return false;
            }
            if (!this.isLicensed)
            {
                return false;
            }
            DiagramRenderer.CopyDiagramToClipboard();
            return true;
        }

        /// <summary>
        /// Uses the same two guards as DiagramToClipboard and writes the current diagram to
        /// fileName.
        /// </summary>
        public bool DiagramToMetafile(string fileName)
        {
            if (!this.isDiagramExportEnabled)
            {
                return false;
            }
            if (!this.isLicensed)
            {
                return false;
            }
            DiagramRenderer.SaveDiagramAsMetafile(fileName);
            return true;
        }

        /// <summary>
        /// Returns the status text only while AnalysisState reports a running analysis. Markov runs
        /// are not covered by this check, so it returns an empty string during them.
        /// </summary>
        public string GetProgressMessage()
        {
            if (AnalysisState.IsAnalysisRunning())
            {
                return StatusDisplay.CurrentStatus;
            }
            return "";
        }

        /// <summary>
        /// Appends rows to every table from the model and never clears them, so callers clear
        /// first. Each object of the table's kind, each of its sub-items and each entry within a
        /// sub-item becomes one row. For example, two objects, the first with one sub-item of 3
        /// entries and the second with 2 sub-items of 1 entry each, give 5 rows.
        /// </summary>
        internal void PopulateTables(FaultTreeModel model)
        {
            if (!this.isLicensed && !this.isEvaluation)
            {
                return;
            }
            // A single PropertyValue is reused; each GetValue call below replaces it.
            PropertyValue value = new PropertyValue();
            int count = this.tables.Count;
            for (int i = 0; i < count; i++)
            {
                // The table at list position i is assumed to be of kind i.
                TableDefinition definition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
                // The object count is re-read on each pass of the loop.
                for (int j = 0; j < model.CountItems(definition.ObjectKind); j++)
                {
                    int subItemCount = definition.GetSubItemCount(model, j);
                    for (int k = 0; k < subItemCount; k++)
                    {
                        int entryCount = definition.GetEntryCount(model, j, k);
                        for (int m = 0; m < entryCount; m++)
                        {
                            int index = this.tables[i].AddRow();
                            DataRow row = this.tables[i].GetRow(index);
                            for (int n = 0; n < definition.ColumnCount; n++)
                            {
                                AnalysisOptions columnSettings = definition.GetColumn(n);
                                // Columns of any other data type are left unset, so
                                // SaveTablesToProject skips them.
                                if (columnSettings.DataType == TableDefinition.ColumnDataType.String)
                                {
                                    value = definition.GetValue(model, j, k, m, n);
                                    row.Values[n].Text = value.Label;
                                    row.Values[n].IsSet = true;
                                }
                                else if (columnSettings.DataType == TableDefinition.ColumnDataType.Integer)
                                {
                                    value = definition.GetValue(model, j, k, m, n);
                                    row.Values[n].IntegerValue = value.Number;
                                    // The label is kept for reference columns (RecalculateOnOpen)
                                    // and list columns (SampleSize above 0). SaveTablesToProject
                                    // resolves those from Text when it is not using raw indices.
                                    if (columnSettings.RecalculateOnOpen || (columnSettings.SampleSize > 0))
                                    {
                                        row.Values[n].Text = value.Label;
                                    }
                                    row.Values[n].IsSet = true;
                                }
                                else if (columnSettings.DataType == TableDefinition.ColumnDataType.Double)
                                {
                                    value = definition.GetValue(model, j, k, m, n);
                                    row.Values[n].DoubleValue = value.Amount;
                                    // Double columns carry text only when ApplyDefaults is set.
                                    if (columnSettings.ApplyDefaults)
                                    {
                                        row.Values[n].Text = value.Label;
                                    }
                                    row.Values[n].IsSet = true;
                                }
                                else if (columnSettings.DataType == TableDefinition.ColumnDataType.Boolean)
                                {
                                    value = definition.GetValue(model, j, k, m, n);
                                    row.Values[n].BooleanValue = value.IsActive;
                                    row.Values[n].IsSet = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills one table found by name, using the same row layout and column rules
        /// as PopulateTables. An unknown name returns silently without touching any table.
        /// </summary>
        internal void RefreshTable(FaultTreeModel model, string tableName)
        {
            if (!this.isLicensed && !this.isEvaluation)
            {
                return;
            }
            PropertyValue value = new PropertyValue();
            // The index returned by name is used both as the TableKind and as the list position.
            int index = ProjectDataManager.IndexOfTableByName(tableName);
            if (index == -1)
            {
                return;
            }
            TableDefinition definition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)index);

	        // Only this table is cleared; all other tables keep their rows.
	        tables[index].ClearRows();
            for (int i = 0; i < model.CountItems(definition.ObjectKind); i++)
            {
                int subItemCount = definition.GetSubItemCount(model, i);
                for (int j = 0; j < subItemCount; j++)
                {
                    int entryCount = definition.GetEntryCount(model, i, j);
                    for (int k = 0; k < entryCount; k++)
                    {
                        int rowIndex = tables[index].AddRow();
                        DataRow row = tables[index].GetRow(rowIndex);
                        for (int m = 0; m < definition.ColumnCount; m++)
                        {
                            AnalysisOptions columnSettings = definition.GetColumn(m);
                            if (columnSettings.DataType == TableDefinition.ColumnDataType.String)
                            {
                                value = definition.GetValue(model, i, j, k, m);
                                row.Values[m].Text = value.Label;
                                row.Values[m].IsSet = true;
                            }
                            else if (columnSettings.DataType == TableDefinition.ColumnDataType.Integer)
                            {
                                value = definition.GetValue(model, i, j, k, m);
                                row.Values[m].IntegerValue = value.Number;
                                if (columnSettings.RecalculateOnOpen || (columnSettings.SampleSize > 0))
                                {
                                    row.Values[m].Text = value.Label;
                                }
                                row.Values[m].IsSet = true;
                            }
                            else if (columnSettings.DataType == TableDefinition.ColumnDataType.Double)
                            {
                                value = definition.GetValue(model, i, j, k, m);
                                row.Values[m].DoubleValue = value.Amount;
                                if (columnSettings.ApplyDefaults)
                                {
                                    row.Values[m].Text = value.Label;
                                }
                                row.Values[m].IsSet = true;
                            }
                            else if (columnSettings.DataType == TableDefinition.ColumnDataType.Boolean)
                            {
                                value = definition.GetValue(model, i, j, k, m);
                                row.Values[m].BooleanValue = value.IsActive;
                                row.Values[m].IsSet = true;
                            }
                        }
                    }
                }
            }
        }

	    /// <summary>
	    /// Discards the shared model's content and rebuilds it entirely from the table rows, so
	    /// anything held only in the model is lost. Columns 0 to 2 can be key columns that locate
	    /// the target object, sub-item and entry. The remaining set cells are then written through
	    /// definition.SetValue.
	    /// </summary>
	    internal void SaveTablesToProject(FaultTreeModel model, bool useIndicesForForeignKeys)
	    {
	        if (!this.isLicensed && !this.isEvaluation)
	        {
	            return;
	        }
	        PropertyValue value = new PropertyValue();
	        // ResetState and the copy of an empty model happen before any row is read, so each
	        // table is applied to an empty project.
	        model.ResetState();
	        FaultTreeModel emptyModel = new FaultTreeModel("");
	        model.CopyFrom(emptyModel);
	        // Diagram-export instances always mark the rebuilt model with FlagOne.
	        if (this.isDiagramExportEnabled)
	        {
	            model.FlagOne = true;
	        }
	        int count = this.tables.Count;
	        // Tables are processed in kind order: 0, 1, 2 and so on.
	        for (int i = 0; i < count; i++)
	        {
	            TableDefinition definition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
	            // Kinds without a definition are skipped.
	            if (definition != null)
	            {
	                int rowCount = this.tables[i].Rows.Count;
	                for (int j = 0; j < rowCount; j++)
	                {
	                    DataRow row = this.tables[i].Rows[j];
	                    // All three stay -1 unless a key column sets them. They are passed to
	                    // SetValue as they are, so tables without sub-item or entry keys write
	                    // with -1 there.
	                    int rowIndex = -1;
	                    int subIndex = -1;
	                    int entryIndex = -1;
	                    for (int k = 0; k < definition.ColumnCount; k++)
	                    {
	                        AnalysisOptions columnSettings = definition.GetColumn(k);
	                        // Primary key column: the row's Text is resolved to an object index.
	                        // If it does not resolve, the rest of the row is skipped. This branch
	                        // does not continue, so the key text is also written below as an
	                        // ordinary string value. The ProjectSettings table is excluded from
	                        // this rule.
	                        if ((k == 0) && (columnSettings.EnableRepair && (definition.Kind != TableDefinition.TableKind.ProjectSettings)))
	                        {
	                            value.Label = row.Values[k].Text;
	                            rowIndex = model.ResolveId(definition.ObjectKind, value.Label);
	                            if (rowIndex == -1)
	                            {
	                                break;
	                            }
	                        }
	                        else if ((k == 0) && columnSettings.RecalculateOnOpen)
	                        {
	                            // By default the foreign key is resolved by name in the referenced
	                            // table. With useIndicesForForeignKeys, the row's IntegerValue is
	                            // taken directly as the object index.
	                            if (!useIndicesForForeignKeys)
	                            {
	                                TableDefinition referencedTable = ProjectDataManager.FindTableByKind(columnSettings.ReferencedTable);
	                                rowIndex = model.ResolveSecondaryId(referencedTable.ObjectKind, row.Values[k].Text);
	                            }
	                            else
	                            {
	                                rowIndex = row.Values[k].IntegerValue;
	                            }
	                            if (rowIndex == -1)
	                            {
	                                break;
	                            }
	                            // Key columns 0 to 2 skip the value-writing step; they only
	                            // position the row.
	                            continue;
	                        }
	                        else if ((k == 1) && columnSettings.ValidateInputs)
	                        {
	                            // Column 1 holds the sub-item index when ValidateInputs is set; -1
	                            // abandons the row.
	                            subIndex = row.Values[k].IntegerValue;
	                            if (subIndex == -1)
	                            {
	                                break;
	                            }
	                            continue;
	                        }
	                        else if ((k == 2) && columnSettings.CheckLoops)
	                        {
	                            // Column 2 holds the entry index when CheckLoops is set; -1
	                            // abandons the row.
	                            entryIndex = row.Values[k].IntegerValue;
	                            if (entryIndex == -1)
	                            {
	                                break;
	                            }
	                            continue;
	                        }
	                        // Cells never set leave the value the empty model started with.
	                        if (row.Values[k].IsSet)
	                        {
	                            // Reference columns written by name are handled in the second
	                            // branch only when useIndicesForForeignKeys is false. In index
	                            // mode they fall through to the plain integer branch.
	                            if (columnSettings.DataType == TableDefinition.ColumnDataType.String)
	                            {
	                                value.Label = row.Values[k].Text;
	                                definition.SetValue(model, rowIndex, subIndex, entryIndex, k, value);
	                            }
	                            else if (((columnSettings.DataType == TableDefinition.ColumnDataType.Integer) && columnSettings.RecalculateOnOpen) && (!useIndicesForForeignKeys))
	                            {
	                                TableDefinition referencedTable = ProjectDataManager.FindTableByKind(columnSettings.ReferencedTable);
	                                // Empty text gives -1. Text that does not resolve falls back
	                                // to the cell's IntegerValue.
	                                if (row.Values[k].Text.Length > 0)
	                                {
	                                    value.Number = model.ResolveSecondaryId(referencedTable.ObjectKind, row.Values[k].Text);
	                                    if (value.Number == -1)
	                                    {
	                                        // For example, text naming a deleted object with
	                                        // IntegerValue 2 writes 2.
	                                        value.Number = row.Values[k].IntegerValue;
	                                    }
	                                }
	                                else
	                                {
	                                    value.Number = -1;
	                                }
	                                // MaxIterations acts as the lowest accepted value. A lower
	                                // value stops processing the rest of this row's columns, not
	                                // just this column. For example, with MaxIterations 0, an
	                                // empty text gives -1 and ends the row.
	                                if (value.Number < columnSettings.MaxIterations)
	                                {
	                                    break;
	                                }
	                                definition.SetValue(model, rowIndex, subIndex, entryIndex, k, value);
	                            }
	                            else if ((columnSettings.DataType == TableDefinition.ColumnDataType.Integer) && (columnSettings.SampleSize > 0))
	                            {
	                                value.Number = -1;
	                                // List columns match the text case-insensitively against the
	                                // first SampleSize labels. When several labels match, the last
	                                // matching position wins. For example, labels "Low", "High"
	                                // and the text "high" give 1.
	                                for (int m = 0; m < columnSettings.SampleSize; m++)
	                                {
	                                    if (string.Compare(columnSettings.Labels[m], row.Values[k].Text, true, CultureInfo.CurrentCulture) == 0)
	                                    {
	                                        value.Number = m;
	                                    }
	                                }
	                                // Unmatched text writes nothing, so the model keeps its
	                                // default.
	                                if (value.Number != -1)
	                                {
	                                    definition.SetValue(model, rowIndex, subIndex, entryIndex, k, value);
	                                }
	                            }
	                            else if (columnSettings.DataType == TableDefinition.ColumnDataType.Integer)
	                            {
	                                // Plain integers, including reference columns in index mode,
	                                // are written as stored.
	                                value.Number = row.Values[k].IntegerValue;
	                                definition.SetValue(model, rowIndex, subIndex, entryIndex, k, value);
	                            }
	                            else if (columnSettings.DataType == TableDefinition.ColumnDataType.Double)
	                            {
	                                value.Amount = row.Values[k].DoubleValue;
	                                definition.SetValue(model, rowIndex, subIndex, entryIndex, k, value);
	                            }
	                            else if (columnSettings.DataType == TableDefinition.ColumnDataType.Boolean)
	                            {
	                                value.IsActive = row.Values[k].BooleanValue;
	                                definition.SetValue(model, rowIndex, subIndex, entryIndex, k, value);
	                            }
	                        }
	                        // For prediction block rows, the block's template is loaded as soon as
	                        // the TemplateKey column has been processed, whether or not that cell
	                        // was set. Columns after TemplateKey are written after the template
	                        // has loaded.
	                        if ((definition.Kind == TableDefinition.TableKind.PredictionBlocks) && (rowIndex != -1))
	                        {
	                            TableDefinition.ColumnPosition position = (TableDefinition.ColumnPosition) k;
	                            if (position == TableDefinition.ColumnPosition.TemplateKey)
	                            {
	                                RbdBlock block = model.GetPdBlock(rowIndex);
	                                block.LoadTemplate();
	                            }
	                        }
	                    }
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// Returns true only when the location is exactly twice EvaluationKey's length and its
	    /// characters at positions 1, 3, 5 and so on equal the key's characters in order. The even
	    /// positions are not checked. For example, for a three-character key "abc", any
	    /// six-character string of the form ?a?b?c matches.
	    /// </summary>
	    private static bool IsEvaluationKey(string licenseLocation)
	    {
	        // A location of any other length is rejected before any character is compared.
	        if (licenseLocation.Length != EvaluationKey.Length * 2)
	        {
	            return false;
	        }
	        // Character i of the key is compared with location index 2*i+1.
	        for (int i = 0; i < EvaluationKey.Length; i++)
	        {
	            if (licenseLocation[(i * 2) + 1] != EvaluationKey[i])
	            {
	                return false;
	            }
	        }
	        return true;
	    }

	    /// <summary>
	    /// Sets flags according to the license kind. The kind and location come from the
	    /// configuration argument, and the Checkout flags come from the licenseConfiguration field;
	    /// InitializeLicense makes these hold the same values. Kinds other than HARDWARE,
	    /// STANDALONE, SERVER and SERVER_NOSERVICE, such as DEMONSTRATION, set no flags apart from
	    /// isEvaluation.
	    /// </summary>
	    private void ApplyLicense(LicenseConfiguration configuration)
	    {
	        // The evaluation test runs for every license kind, before the kind-specific checks.
	        if (IsEvaluationKey(configuration.LicenseLocation))
	        {
	            this.isEvaluation = true;
	        }
	        // The hardware path checks the key's root feature first. If that check fails, no flag
	        // is set.
	        if (configuration.LicenseKind == LicenseSettings.LicenseType.HARDWARE)
	        {
	            this.hardwareKey = new FlagSet2();
	            // Each module needs its Checkout flag and a successful feature check of its own.
	            Aladdin.HASP.HaspStatus status = LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.HardwareKeyRoot);
	            if (status == Aladdin.HASP.HaspStatus.StatusOk)
	            {
	                // isLicensed depends only on the spare feature slot. Module flags can
	                // therefore become true even when isLicensed stays false, and most methods
	                // then still refuse.
	                if (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.SpareFeatureSlot) == Aladdin.HASP.HaspStatus.StatusOk)
	                {
	                    this.isLicensed = true;
	                }
	                // The Checkout flag is tested first, so the key is queried only for requested
	                // modules.
	                if (this.licenseConfiguration.CheckoutRBDLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.RbdFull) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasRbdLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutFTPLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.FaultTreeFull) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasFaultTreeLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutFMECALicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.FmecaFull) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasFmecaLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutGrowthLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.ReliabilityGrowthModule) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasGrowthLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutAllocationLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.AllocationModule) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasAllocationLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutEnterpriseLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.EnterpriseModule) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasEnterpriseLicense = true;
	                }
	                if (this.licenseConfiguration.Checkout217PlusPredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.Prediction217Plus) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.has217PlusLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutFidesPredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.FidesPrediction) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasFidesLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutGJBPredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.GjbPrediction) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasGjbLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutMil217PredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.Mil217Prediction) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasMil217License = true;
	                }
	                if (this.licenseConfiguration.CheckoutNSWCPredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.MechanicalPrediction) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasMechanicalLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutSN29500PredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.Sn29500Prediction) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasSn29500License = true;
	                }
	                if (this.licenseConfiguration.CheckoutTelcordiaPredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.TelcordiaPrediction) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasTelcordiaLicense = true;
	                }
	                if (this.licenseConfiguration.CheckoutIECTR62380PredictionLicense &&
	                    (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.Rdf2000Prediction) == Aladdin.HASP.HaspStatus.StatusOk))
	                {
	                    this.hasIecTrLicense = true;
	                }
	            }
	        }
	        else if (((configuration.LicenseKind == LicenseSettings.LicenseType.STANDALONE) ||
	                  (configuration.LicenseKind == LicenseSettings.LicenseType.SERVER)) ||
	                 (configuration.LicenseKind == LicenseSettings.LicenseType.SERVER_NOSERVICE))
	        {
	            // ZSDITEX gets 1 for SERVER_NOSERVICE and 0 for STANDALONE and SERVER.
	            if (configuration.LicenseKind != LicenseSettings.LicenseType.SERVER_NOSERVICE)
	            {
	                ActivationContext.ZSDITEX(0);
	            }
	            else
	            {
	                ActivationContext.ZSDITEX(1);
	            }
	            // A new session replaces any earlier one without releasing it here.
	            // SetSilent(true) is applied before the session connects.
	            this.licenseSession = new ActivationContext();
	            this.licenseSession.SetSilent(true);
	            // Any exception in connecting or checking out is swallowed. Flags already set stay
	            // set, and the method continues to the enterprise step below.
	            try
	            {
	                List<LicenseFeatureCatalog.FeatureEntry> list = new List<LicenseFeatureCatalog.FeatureEntry>();
	                // The DLL feature is always requested first. Each module is added only when
	                // its Checkout flag is set, and every entry carries the format version from
	                // StartupSettings.
	                list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - DLL", "RWB_DLL",
	                    StartupSettings.GetFormatVersion()));
	                if (this.licenseConfiguration.CheckoutEnterpriseLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - Enterprise", "RWB_ENTERPRISE",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutRBDLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - RBD", "RWB_RBD",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutFTPLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - FaultTree+", "RWB_FTP",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutFMECALicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - FMECA", "RWB_FMECA",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutTelcordiaPredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - Telcordia Prediction", "RWB_TELCORDIA",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutMil217PredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - MIL-217 Prediction", "RWB_MIL217",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.Checkout217PlusPredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - 217 Plus Prediction", "RWB_217PLUS",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutGJBPredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - GJB Prediction", "RWB_GJB299B",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutIECTR62380PredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - IEC TR Prediction", "RWB_RDF2000",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutNSWCPredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - NSWC Prediction", "RWB_MECHANICAL",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutSN29500PredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - SN 29500 Prediction", "RWB_SN29500",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutFidesPredictionLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - FIDES Prediction", "RWB_FIDES",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutAllocationLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - Allocation", "RWB_ALLOCATION",
	                        StartupSettings.GetFormatVersion()));
	                }
	                if (this.licenseConfiguration.CheckoutGrowthLicense)
	                {
	                    list.Add(new LicenseFeatureCatalog.FeatureEntry("Reliability Workbench - Reliability Growth", "RWB_GROWTH",
	                        StartupSettings.GetFormatVersion()));
	                }
	                // For STANDALONE licenses the location is replaced by an empty string. Server
	                // kinds pass the configured location.
	                string location = configuration.LicenseLocation;
	                if (configuration.LicenseKind == LicenseSettings.LicenseType.STANDALONE)
	                {
	                    location = "";
	                }
	                // If Connect returns false, no features are checked out and no flag is set.
	                if (this.licenseSession.Connect(location, StartupSettings.GetFormatVersion(), IntPtr.Zero, list))
	                {
	                    // The checkout codes mirror the catalog list built above: RWB_DLL plus one
	                    // code for each requested module.
	                    List<string> features = new List<string>();
	                    features.Add("RWB_DLL");
	                    if (this.licenseConfiguration.CheckoutEnterpriseLicense)
	                    {
	                        features.Add("RWB_ENTERPRISE");
	                    }
	                    if (this.licenseConfiguration.CheckoutRBDLicense)
	                    {
	                        features.Add("RWB_RBD");
	                    }
	                    if (this.licenseConfiguration.CheckoutFTPLicense)
	                    {
	                        features.Add("RWB_FTP");
	                    }
	                    if (this.licenseConfiguration.CheckoutFMECALicense)
	                    {
	                        features.Add("RWB_FMECA");
	                    }
	                    if (this.licenseConfiguration.CheckoutTelcordiaPredictionLicense)
	                    {
	                        features.Add("RWB_TELCORDIA");
	                    }
	                    if (this.licenseConfiguration.CheckoutMil217PredictionLicense)
	                    {
	                        features.Add("RWB_MIL217");
	                    }
	                    if (this.licenseConfiguration.Checkout217PlusPredictionLicense)
	                    {
	                        features.Add("RWB_217PLUS");
	                    }
	                    if (this.licenseConfiguration.CheckoutGJBPredictionLicense)
	                    {
	                        features.Add("RWB_GJB299B");
	                    }
	                    if (this.licenseConfiguration.CheckoutIECTR62380PredictionLicense)
	                    {
	                        features.Add("RWB_RDF2000");
	                    }
	                    if (this.licenseConfiguration.CheckoutNSWCPredictionLicense)
	                    {
	                        features.Add("RWB_MECHANICAL");
	                    }
	                    if (this.licenseConfiguration.CheckoutSN29500PredictionLicense)
	                    {
	                        features.Add("RWB_SN29500");
	                    }
	                    if (this.licenseConfiguration.CheckoutFidesPredictionLicense)
	                    {
	                        features.Add("RWB_FIDES");
	                    }
	                    if (this.licenseConfiguration.CheckoutAllocationLicense)
	                    {
	                        features.Add("RWB_ALLOCATION");
	                    }
	                    if (this.licenseConfiguration.CheckoutGrowthLicense)
	                    {
	                        features.Add("RWB_GROWTH");
	                    }
	                    // RefreshStatus runs after the checkout so that the loop below sees the
	                    // checked-out states.
	                    this.licenseSession.CheckoutFeatures(features);
	                    this.licenseSession.RefreshStatus();
	                    // A feature counts only if its status is valid and GetFeatureState reports
	                    // it as Available.
	                    for (int i = 0; i < this.licenseSession.Features.Count; i++)
	                    {
	                        // RWB_DLL grants isLicensed. Every other code also needs its matching
	                        // Checkout flag. Codes that match no branch are ignored.
	                        if (this.licenseSession.Features[i].Status.IsValid() &&
	                            (this.licenseSession.GetFeatureState(this.licenseSession.Features[i].Entry.Code) ==
	                             ActivationContext.FeatureStatus.State.Available))
	                        {
	                            // This check is done before the module codes, and it is the only
	                            // way the session path sets isLicensed.
	                            if (this.licenseSession.Features[i].Entry.Code == "RWB_DLL")
	                            {
	                                this.isLicensed = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutRBDLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_RBD"))
	                            {
	                                this.hasRbdLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutFTPLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_FTP"))
	                            {
	                                this.hasFaultTreeLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutFMECALicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_FMECA"))
	                            {
	                                this.hasFmecaLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutAllocationLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_ALLOCATION"))
	                            {
	                                this.hasAllocationLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutGrowthLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_GROWTH"))
	                            {
	                                this.hasGrowthLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutEnterpriseLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_ENTERPRISE"))
	                            {
	                                this.hasEnterpriseLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutTelcordiaPredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_TELCORDIA"))
	                            {
	                                this.hasTelcordiaLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutMil217PredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_MIL217"))
	                            {
	                                this.hasMil217License = true;
	                            }
	                            else if (this.licenseConfiguration.Checkout217PlusPredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_217PLUS"))
	                            {
	                                this.has217PlusLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutGJBPredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_GJB299B"))
	                            {
	                                this.hasGjbLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutIECTR62380PredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_RDF2000"))
	                            {
	                                this.hasIecTrLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutNSWCPredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_MECHANICAL"))
	                            {
	                                this.hasMechanicalLicense = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutSN29500PredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_SN29500"))
	                            {
	                                this.hasSn29500License = true;
	                            }
	                            else if (this.licenseConfiguration.CheckoutFidesPredictionLicense &&
	                                     (this.licenseSession.Features[i].Entry.Code == "RWB_FIDES"))
	                            {
	                                this.hasFidesLicense = true;
	                            }
	                        }
	                    }
	                }
	            }
	            catch (Exception)
	            {
	            }
	        }
	        // Runs after both license paths. With an enterprise license, ModuleLicense is set to
	        // the Licensed level.
	        if (hasEnterpriseLicense)
	            ModuleLicense.SetLicenseLevel1(ModuleLicense.LicenseLevel.Licensed);
	    }

	    /// <summary>
	    /// Checks every row of every table and returns one message per problem found, in table, row
	    /// and column order. It returns an empty array when the instance is not licensed;
	    /// evaluation does not count here.
	    /// </summary>
	    public string[] Verify()
	    {
	        if (!this.isLicensed)
	        {
	            return new string[0];
	        }
	        // Collects the messages untyped; they are copied into a string array at the end.
	        ArrayList list = new ArrayList();
	        int count = this.tables.Count;
	        for (int i = 0; i < count; i++)
	        {
	            TableDefinition definition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
	            if (definition != null)
	            {
	                int rowCount = this.tables[i].Rows.Count;
	                for (int j = 0; j < rowCount; j++)
	                {
	                    DataRow row = this.tables[i].Rows[j];
	                    // Holds the integer value of whichever foreign key column was checked last
	                    // in this row.
	                    int keyValue = -1;
	                    for (int k = 0; k < definition.ColumnCount; k++)
	                    {
	                        AnalysisOptions columnSettings = definition.GetColumn(k);
	                        // For a primary key, an empty text is reported. Otherwise each earlier
	                        // row is compared case-insensitively, and one message is added per
	                        // earlier duplicate.
	                        if ((k == 0) && (columnSettings.EnableRepair && (definition.Kind != TableDefinition.TableKind.ProjectSettings)))
	                        {
	                            if (row.Values[k].Text.Length == 0)
	                            {
	                                ArrayList list2 = list;
	                                object[] objArray = new object[6];
	                                objArray[0] = "[Table=";
	                                objArray[1] = definition.Name;
	                                objArray[2] = ", Column=";
	                                objArray[3] = columnSettings.Name;
	                                objArray[4] = "] Primary key not set in row ";
	                                objArray[5] = j;
	                                list2.Add(string.Concat(objArray));
	                            }
	                            else
	                            {
	                                // Only rows before j are compared, so each pair is reported
	                                // once. For example, three equal keys give conflicts (0,1),
	                                // (0,2) and (1,2).
	                                for (int m = 0; m < j; m++)
	                                {
	                                    if (string.Compare(this.tables[i].Rows[m].Values[k].Text,
	                                        row.Values[k].Text, true, CultureInfo.CurrentCulture) == 0)
	                                    {
	                                        ArrayList list3 = list;
	                                        object[] objArray2 = new object[8];
	                                        objArray2[0] = "[Table=";
	                                        objArray2[1] = definition.Name;
	                                        objArray2[2] = ", Column=";
	                                        objArray2[3] = columnSettings.Name;
	                                        objArray2[4] = "] Conflict in primary key values in rows ";
	                                        objArray2[5] = m;
	                                        objArray2[6] = " and ";
	                                        objArray2[7] = j;
	                                        list3.Add(string.Concat(objArray2));
	                                    }
	                                }
	                            }
	                        }
	                        else if ((k == 0) && columnSettings.RecalculateOnOpen)
	                        {
	                            TableDefinition referencedTable = ProjectDataManager.FindTableByKind(columnSettings.ReferencedTable);
	                            // A foreign key in column 0 is reported only when it is set and
	                            // its IntegerValue is -1. Text names are not checked.
	                            if (row.Values[k].IsSet)
	                            {
	                                keyValue = row.Values[k].IntegerValue;
	                                if (keyValue == -1)
	                                {
	                                    ArrayList list5 = list;
	                                    object[] objArray3 = new object[6];
	                                    objArray3[0] = "[Table=";
	                                    objArray3[1] = definition.Name;
	                                    objArray3[2] = ", Column=";
	                                    objArray3[3] = columnSettings.Name;
	                                    objArray3[4] = "] Foreign key not set in row ";
	                                    objArray3[5] = j;
	                                    list5.Add(string.Concat(objArray3));
	                                }
	                            }
	                        }
	                        else if (((k != 0) && columnSettings.RecalculateOnOpen) && row.Values[k].IsSet)
	                        {
	                            keyValue = row.Values[k].IntegerValue;
	                            // A set foreign key in another column must lie in the range from
	                            // MaxIterations up to the referenced table's row count minus one.
	                            // For example, with MaxIterations 0 and a referenced table of 5
	                            // rows, 5 is reported and 4 is accepted. Only IntegerValue is
	                            // checked, not the text.
	                            if ((keyValue < columnSettings.MaxIterations) || (keyValue >= this.tables[(int)columnSettings.ReferencedTable].Rows.Count))
	                            {
	                                ArrayList list6 = list;
	                                object[] objArray4 = new object[6];
	                                objArray4[0] = "[Table=";
	                                objArray4[1] = definition.Name;
	                                objArray4[2] = ", Column=";
	                                objArray4[3] = columnSettings.Name;
	                                objArray4[4] = "] Invalid foreign key value in row ";
	                                objArray4[5] = j;
	                                list6.Add(string.Concat(objArray4));
	                            }
	                        }
	                        // The checks below apply only to set cells; unset cells are never
	                        // reported here.
	                        if (row.Values[k].IsSet)
	                        {
	                            // Required text columns are those with ShowGrid that are not
	                            // primary keys. An empty value in such a column is reported.
	                            if ((!columnSettings.EnableRepair && (columnSettings.DataType == TableDefinition.ColumnDataType.String)) && columnSettings.ShowGrid)
	                            {
	                                if (row.Values[k].Text.Length == 0)
	                                {
	                                    ArrayList list7 = list;
	                                    object[] objArray5 = new object[6];
	                                    objArray5[0] = "[Table=";
	                                    objArray5[1] = definition.Name;
	                                    objArray5[2] = ", Column=";
	                                    objArray5[3] = columnSettings.Name;
	                                    objArray5[4] = "] Invalid null value in row ";
	                                    objArray5[5] = j;
	                                    list7.Add(string.Concat(objArray5));
	                                }
	                            }
	                            // Short, Medium and Long text columns are limited to DefaultWidth,
	                            // MaxStringLength and RowLimit characters respectively. A length
	                            // equal to the limit is allowed.
	                            if ((columnSettings.DataType == TableDefinition.ColumnDataType.String) &&
	                                (columnSettings.LengthKind == TableDefinition.LengthLimit.Short))
	                            {
	                                if (row.Values[k].Text.Length > ProjectDataManager.DefaultWidth)
	                                {
	                                    ArrayList list8 = list;
	                                    object[] objArray6 = new object[6];
	                                    objArray6[0] = "[Table=";
	                                    objArray6[1] = definition.Name;
	                                    objArray6[2] = ", Column=";
	                                    objArray6[3] = columnSettings.Name;
	                                    objArray6[4] = "] Maximum string length exceeded in row ";
	                                    objArray6[5] = j;
	                                    list8.Add(string.Concat(objArray6));
	                                }
	                            }
	                            if (((columnSettings.DataType == TableDefinition.ColumnDataType.String) &&
	                                 (columnSettings.LengthKind == TableDefinition.LengthLimit.Medium)) &&
	                                (row.Values[k].Text.Length > ProjectDataManager.MaxStringLength))
	                            {
	                                ArrayList list9 = list;
	                                object[] objArray7 = new object[6];
	                                objArray7[0] = "[Table=";
	                                objArray7[1] = definition.Name;
	                                objArray7[2] = ", Column=";
	                                objArray7[3] = columnSettings.Name;
	                                objArray7[4] = "] Maximum string length exceeded in row ";
	                                objArray7[5] = j;
	                                list9.Add(string.Concat(objArray7));
	                            }
	                            if (((columnSettings.DataType == TableDefinition.ColumnDataType.String) &&
	                                 (columnSettings.LengthKind == TableDefinition.LengthLimit.Long)) &&
	                                (row.Values[k].Text.Length > ProjectDataManager.RowLimit))
	                            {
	                                ArrayList list10 = list;
	                                object[] objArray8 = new object[6];
	                                objArray8[0] = "[Table=";
	                                objArray8[1] = definition.Name;
	                                objArray8[2] = ", Column=";
	                                objArray8[3] = columnSettings.Name;
	                                objArray8[4] = "] Maximum string length exceeded in row ";
	                                objArray8[5] = j;
	                                list10.Add(string.Concat(objArray8));
	                            }
	                            // Plain integers, meaning neither list nor reference columns, must
	                            // lie in MaxIterations to TimeLimit inclusive. For example, with 0
	                            // and 10, both 0 and 10 pass and 11 is reported.
	                            if (((columnSettings.DataType == TableDefinition.ColumnDataType.Integer) && (columnSettings.SampleSize == 0)) &&
	                                !columnSettings.RecalculateOnOpen)
	                            {
	                                if ((row.Values[k].IntegerValue < columnSettings.MaxIterations) || (row.Values[k].IntegerValue > columnSettings.TimeLimit))
	                                {
	                                    ArrayList list11 = list;
	                                    object[] objArray9 = new object[10];
	                                    objArray9[0] = "[Table=";
	                                    objArray9[1] = definition.Name;
	                                    objArray9[2] = ", Column=";
	                                    objArray9[3] = columnSettings.Name;
	                                    objArray9[4] = "] Value outside valid range [";
	                                    objArray9[5] = columnSettings.MaxIterations;
	                                    objArray9[6] = " to ";
	                                    objArray9[7] = columnSettings.TimeLimit;
	                                    objArray9[8] = "] in row ";
	                                    objArray9[9] = j;
	                                    list11.Add(string.Concat(objArray9));
	                                }
	                            }
	                            // Doubles must lie in Tolerance to Threshold inclusive, which
	                            // Verify uses as the lower and upper bounds.
	                            if (columnSettings.DataType == TableDefinition.ColumnDataType.Double)
	                            {
	                                if ((row.Values[k].DoubleValue < columnSettings.Tolerance) ||
	                                    (row.Values[k].DoubleValue > columnSettings.Threshold))
	                                {
	                                    ArrayList list12 = list;
	                                    object[] objArray10 = new object[10];
	                                    objArray10[0] = "[Table=";
	                                    objArray10[1] = definition.Name;
	                                    objArray10[2] = ", Column=";
	                                    objArray10[3] = columnSettings.Name;
	                                    objArray10[4] = "] Value outside valid range [";
	                                    objArray10[5] = columnSettings.Tolerance;
	                                    objArray10[6] = " to ";
	                                    objArray10[7] = columnSettings.Threshold;
	                                    objArray10[8] = "] in row ";
	                                    objArray10[9] = j;
	                                    list12.Add(string.Concat(objArray10));
	                                }
	                            }
	                        }
	                    }
	                }
	            }
	        }
	        // Copies the messages into an array of exactly list.Count elements. When nothing is
	        // found, the array is empty.
	        string[] array = new string[list.Count];
	        for (int n = 0; n < list.Count; n++)
	        {
	            array[n] = (string) list[n];
	        }
	        return array;
	    }

	}
}
