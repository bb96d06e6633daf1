/*
 * Connects the workbench's fault-tree models to an enterprise project library server through one
 * static EnterpriseProjects client. Initialize builds that client, applies server and local-folder
 * settings from StartupSettings and prepares a per-user reports folder and reporting database, so
 * it must run before any other method that touches the shared field. Project methods view, check
 * out, open locally, save, check in and cancel projects: content travels as byte arrays, through
 * MemoryStreams into ProjectFile.LoadProject and out of ProjectFile.SaveProject, and setting
 * model.Project marks a model as an enterprise project. Part methods download part groups into a
 * parent-indexed tree with depths, search and fetch parts, and upload CSV rows one at a time under
 * the USER category. Many server-facing methods return early when license level 1 reports
 * NotLicensed and swallow exceptions, reporting failure through return values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ProjectLibraryClient;
using ProjectLibraryClient.Operations;
using ProjectLibraryClient.ProjectLibraryServer;
using ReliabilityWorkbench;

/// <summary>
/// Static-only service. Its state is the client instance and one settings flag, both shared by
/// every call.
/// </summary>
internal class EnterpriseProjectService
{
    /// <summary>
    /// Named values of the client library's result and option enums, cast from integers. Methods
    /// compare server results against them or pass them into queries and saves.
    /// </summary>
    private const ProjectResult.ResultOptions ProjectCheckedOut = (ProjectResult.ResultOptions)2;
    private const ProjectResult.ResultOptions ProjectOpenedLocally = (ProjectResult.ResultOptions)3;
    private const ProjectResult.ResultOptions ProjectViewed = (ProjectResult.ResultOptions)4;
    private const ProjectResult.ResultOptions ProjectSelected = (ProjectResult.ResultOptions)5;
    /// <summary>
    /// Used only by IsProjectPermitted. The required permission is sent to the server, and only the
    /// granted value counts as permission.
    /// </summary>
    private const PermissionResult.ResultOptions PermissionGranted = (PermissionResult.ResultOptions)1;
    private const ACLPermissionOptions RequiredPermission = (ACLPermissionOptions)2;
    /// <summary>
    /// LoadPartGroups accepts only the exact success value. The imports and DeleteUserData treat
    /// only the failed value as an error, so any other result value passes as success there.
    /// </summary>
    private const PartGroupsResult.ResultOptions PartGroupsSucceeded = (PartGroupsResult.ResultOptions)0;
    private const PartGroupsResult.ResultOptions PartGroupsFailed = (PartGroupsResult.ResultOptions)(-1);
    private const PartsResult.ResultOptions PartsSucceeded = (PartsResult.ResultOptions)0;
    private const PartsResult.ResultOptions PartsFailed = (PartsResult.ResultOptions)(-1);
    /// <summary>
    /// Targets for LocalOperations.Save. SaveProject picks backups over drafts when both flags are
    /// set.
    /// </summary>
    private const LocalOperations.TargetOptions SaveToDrafts = (LocalOperations.TargetOptions)0;
    private const LocalOperations.TargetOptions SaveToBackups = (LocalOperations.TargetOptions)1;
    /// <summary>
    /// GetProjectTitle appends version and status text only when a project's Version_Mode differs
    /// from this value.
    /// </summary>
    private const VersionModeOptions NoVersioning = (VersionModeOptions)0;
    private const PartGroupQueryDefinition.TypeOptions GroupQueryByCategory = (PartGroupQueryDefinition.TypeOptions)1;
    /// <summary>
    /// SearchParts pairs these query types with filter fields by array position. FetchPart uses
    /// only QueryById.
    /// </summary>
    private const PartQueryDefinition.TypeOptions QueryById = (PartQueryDefinition.TypeOptions)0;
    private const PartQueryDefinition.TypeOptions QueryBySourceCategory = (PartQueryDefinition.TypeOptions)1;
    private const PartQueryDefinition.TypeOptions QueryBySourceReference = (PartQueryDefinition.TypeOptions)2;
    private const PartQueryDefinition.TypeOptions QueryByDescription = (PartQueryDefinition.TypeOptions)4;
    private const PartQueryDefinition.TypeOptions QueryByEnvironment = (PartQueryDefinition.TypeOptions)5;
    private const PartQueryDefinition.TypeOptions QueryByQuality = (PartQueryDefinition.TypeOptions)6;
    private const PartQueryDefinition.TypeOptions QueryByType = (PartQueryDefinition.TypeOptions)10;
    private const PartQueryDefinition.TypeOptions QueryByVendor = (PartQueryDefinition.TypeOptions)11;
    private const PartQueryDefinition.TypeOptions QueryByParentGroup = (PartQueryDefinition.TypeOptions)12;
    private const PartQueryDefinition.TypeOptions QueryByPackaging = (PartQueryDefinition.TypeOptions)13;

    /// <summary>
    /// The single client object behind every server, local and reporting call. It stays null until
    /// Initialize runs, and each Initialize call replaces it, which is why the configuration is
    /// reapplied every time.
    /// </summary>
    private static EnterpriseProjects enterpriseProjects;
    /// <summary>
    /// Set only on a full (non-reconnect) Initialize. When true, ApplyServerConfiguration leaves
    /// binding and endpoint settings of the client untouched.
    /// </summary>
    private static bool disableUserSettings;

    /// <summary>
    /// A full call reads the enterprise settings flag and sets up reports. With reconnectOnly true,
    /// both are skipped, but a fresh client is still built and the server and folder settings are
    /// reapplied to it.
    /// </summary>
    public static void Initialize(bool reconnectOnly)
    {
        if (!reconnectOnly)
        {
            try
            {
                // A read failure shows a dialog and keeps the flag's previous value, which is
                // false on the first call.
                disableUserSettings = ReliabilityWorkbench.Properties.Settings.Default.EnterpriseDisableUserSettings;
            }
            catch (Exception ex)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading enterprise properties"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        // The new instance starts without any earlier configuration, so everything below must be
        // applied again on each call, including reconnects.
        enterpriseProjects = new EnterpriseProjects();
        enterpriseProjects.OpenApplicationExtension = "rwb";
        enterpriseProjects.AdministrationApplicationExtension = "rwb";
        // HTML5 help with the default browser is chosen whenever CHM help is not selected.
        if (!StartupSettings.Settings.helpCHMFormat)
        {
            enterpriseProjects.HTML5HelpSelected = true;
            enterpriseProjects.HTML5BrowserName = HelpLauncher.FindDefaultBrowser();
        }
        else
        {
            enterpriseProjects.HTML5HelpSelected = false;
        }
        // Both helpers write into the instance just created; calling them before it exists would
        // fail on the old or null field.
        ApplyServerConfiguration();
        ApplyLocalFolders();
        if (!reconnectOnly)
        {
            try
            {
                // Personal documents folder, then product folder name, then data version, joined
                // with backslashes.
                string userFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + StartupSettings.GetProductFolderName() + "\\" + StartupSettings.GetDataVersion();
                string cultureName = Application.CurrentCulture.Name;
                // The culture-specific defaults are preferred. For culture "de-DE" the path ends
                // in "\Enterprise Reports\de-DE", and when that folder is absent the "Default"
                // folder is used instead.
                string defaultReports = StartupSettings.GetCommonDataFolder() + "\\Enterprise Reports\\" + cultureName;
                if (!Directory.Exists(defaultReports))
                {
                    defaultReports = StartupSettings.GetCommonDataFolder() + "\\Enterprise Reports\\Default";
                }
                string reportsFolder = userFolder + "\\Enterprise Reports";
                try
                {
                    // Copying happens only when the user's folder does not exist yet. An existing
                    // folder is kept as it is, so later changes in the shared defaults are not
                    // copied over it.
                    if (!Directory.Exists(reportsFolder))
                    {
                        if (!Directory.Exists(defaultReports))
                        {
                            // When neither folder exists the user is told no reports are
                            // available, yet reportsFolder is still assigned to the client below.
                            MessageHelper.ShowMessage(Translator.Translate("Default enterprise reports folder") + " " + defaultReports + " " + Translator.Translate("not found - no reports available"));
                        }
                        else
                        {
                            DirectoryHelper.CopyDirectory(defaultReports, reportsFolder);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A partially copied folder is removed, so the next full start sees no folder
                    // and tries the copy again instead of keeping an incomplete set.
                    if (Directory.Exists(reportsFolder))
                    {
                        DirectoryHelper.DeleteDirectory(reportsFolder);
                    }
                    ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying enterprise reports"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // The folder is assigned and the database created whatever the copy outcome; any
                // exception in this outer block, including from CreateDatabase, is ignored.
                enterpriseProjects.ReportingOperations.InitialDirectory = reportsFolder;
                enterpriseProjects.ReportingOperations.CreateDatabase();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Requires a prior Initialize, since it goes through the shared client.
    /// </summary>
    public static void RemoveReportingDatabase()
    {
        enterpriseProjects.ReportingOperations.DeleteDatabase();
    }

    /// <summary>
    /// Paths are set only when a location is configured. For "D:\Ent" they become "D:\Ent\Drafts"
    /// and "D:\Ent\Backups"; an empty location leaves the client's own paths unchanged.
    /// </summary>
    public static void ApplyLocalFolders()
    {
        if (StartupSettings.Settings.enterpriseLocation.Length > 0)
        {
            string draftsPath = StartupSettings.Settings.enterpriseLocation + "\\Drafts";
            string backupPath = StartupSettings.Settings.enterpriseLocation + "\\Backups";
            enterpriseProjects.LocalOperations.DraftsPath = draftsPath;
            enterpriseProjects.LocalOperations.BackupPath = backupPath;
        }
    }

    /// <summary>
    /// Builds both endpoints, main and differencing, from StartupSettings, and then resets the
    /// client's connections.
    /// </summary>
    public static void ApplyServerConfiguration()
    {
        if (disableUserSettings)
        {
            return;
        }
        // A configured main binding name is used for both bindings, with the differencing name
        // copied as stored. With no main binding name, both fall back to "netTcpBinding".
        if (StartupSettings.Settings.enterpriseBindingConfiguration.Length > 0)
        {
            enterpriseProjects.BindingName = StartupSettings.Settings.enterpriseBindingConfiguration;
            enterpriseProjects.DifferencingBindingName = StartupSettings.Settings.enterpriseDifferencingBindingConfiguration;
        }
        else
        {
            enterpriseProjects.BindingName = "netTcpBinding";
            enterpriseProjects.DifferencingBindingName = "netTcpBinding";
        }
        enterpriseProjects.ServerConfiguration.OverrideConfigFile = true;
        // Scheme precedence: an explicit scheme, else one inferred from the stored binding name.
        // "basicHttpBinding" upper-cases to contain HTTP and gives "http", "netTcpBinding" gives
        // "net.tcp", and HTTP is tested first. Inference reads the raw setting, not the fallback
        // above, so an empty binding setting and empty scheme set no scheme.
        if (StartupSettings.Settings.enterpriseScheme.Length > 0)
        {
            enterpriseProjects.ServerConfiguration.Scheme = StartupSettings.Settings.enterpriseScheme;
        }
        else if (StartupSettings.Settings.enterpriseBindingConfiguration.ToUpper().Contains("HTTP"))
        {
            enterpriseProjects.ServerConfiguration.Scheme = "http";
        }
        else if (StartupSettings.Settings.enterpriseBindingConfiguration.ToUpper().Contains("TCP"))
        {
            enterpriseProjects.ServerConfiguration.Scheme = "net.tcp";
        }
        // Host, port and user principal name are copied as stored, with no validation.
        enterpriseProjects.ServerConfiguration.Host = StartupSettings.Settings.enterpriseHost;
        enterpriseProjects.ServerConfiguration.Port = StartupSettings.Settings.enterprisePort;
        enterpriseProjects.ServerConfiguration.UserPrincipalName = StartupSettings.Settings.enterpriseUserPrincipalName;
        // The differencing endpoint follows the same scheme rules using its own settings. It gets
        // host and port but no user principal name.
        enterpriseProjects.DifferencingConfiguration.OverrideConfigFile = true;
        if (StartupSettings.Settings.enterpriseDifferencingScheme.Length > 0)
        {
            enterpriseProjects.DifferencingConfiguration.Scheme = StartupSettings.Settings.enterpriseDifferencingScheme;
        }
        else if (StartupSettings.Settings.enterpriseDifferencingBindingConfiguration.ToUpper().Contains("HTTP"))
        {
            enterpriseProjects.DifferencingConfiguration.Scheme = "http";
        }
        else if (StartupSettings.Settings.enterpriseDifferencingBindingConfiguration.ToUpper().Contains("TCP"))
        {
            enterpriseProjects.DifferencingConfiguration.Scheme = "net.tcp";
        }
        enterpriseProjects.DifferencingConfiguration.Host = StartupSettings.Settings.enterpriseDifferencingHost;
        enterpriseProjects.DifferencingConfiguration.Port = StartupSettings.Settings.enterpriseDifferencingPort;
        // Called last, once both endpoints have all their values.
        enterpriseProjects.ResetConnections();
    }

    /// <summary>
    /// Opens the server's administration function with the form's window handle. Returns without
    /// action when unlicensed, and any exception is ignored.
    /// </summary>
    public static void OpenAdministration(Form form)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            Translator.Translate("Not licensed for enterprise functions");
            return;
        }
        try
        {
            enterpriseProjects.ProjectOperations.Administration(form.Handle);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// No license check. An ID that is not a GUID throws inside the try and yields false, as does
    /// any result other than the granted value.
    /// </summary>
    public static bool IsProjectPermitted(string projectId)
    {
        try
        {
            PermissionResult result = enterpriseProjects.ProjectOperations.IsProjectPermissionAuto(new Guid(projectId), RequiredPermission);
            if (result.ResultValue == PermissionGranted)
            {
                return true;
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Returns the selected project's GUID as a string. Returns an empty string when unlicensed,
    /// when the dialog result is anything but the selected value, or when an exception occurs.
    /// </summary>
    public static string SelectProjectId(Form form)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            Translator.Translate("Not licensed for enterprise functions");
            return "";
        }
        try
        {
            ProjectResult result = enterpriseProjects.ProjectOperations.SelectProject(form.Handle, false);
            if (result.ResultValue == ProjectSelected)
            {
                return result.Project.ID.ToString();
            }
        }
        catch (Exception)
        {
        }
        return "";
    }

    /// <summary>
    /// Views a project by GUID and loads it read-only into the given model. ResetState runs before
    /// loading, so on a failed load the model is already reset. True needs the viewed result,
    /// non-null content and a successful load.
    /// </summary>
    public static bool OpenProjectReadOnly(Form form, string projectId, FaultTreeModel model, bool interactive)
    {
        try
        {
            ProjectResult result = enterpriseProjects.ProjectOperations.ViewProjectAuto(form.Handle, new Guid(projectId));
            if (result.ResultValue == ProjectViewed)
            {
                ProjectFile.CatalogKind kind = ProjectFile.CatalogKind.ReadOnly;
                model.ResetState();
                if (result.Project.Project_Version.Content != null)
                {
                    Stream stream = new MemoryStream(result.Project.Project_Version.Content);
                    if (ProjectFile.LoadProject(model, "", kind, interactive, stream))
                    {
                        model.Project = result.Project;
                        // After the model holds the project object, its content bytes are dropped,
                        // since the loaded model now carries the data.
                        result.Project.Project_Version.Content = null;
                        return true;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Delegates to the server login with the client's try count; false when unlicensed or when
    /// login throws.
    /// </summary>
    public static bool LoginUser(Form form)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            return false;
        }
        try
        {
            return AuthenticationOperations.Login(form.Handle, enterpriseProjects.NumberOfLoginTries, true);
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Opens a project from one of three sources, picks or creates the target model, loads the
    /// content and refreshes the UI; for server checkouts it also runs a version check.
    /// </summary>
    public static void OpenProject(Form form, bool readOnly, bool fromLocal, bool intoNewLibrary)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            Translator.Translate("Not licensed for enterprise functions");
            return;
        }
        try
        {
            ProjectResult result;
            // fromLocal wins over readOnly. intoNewLibrary reaches the server calls but not the
            // local open.
            if (fromLocal)
            {
                result = enterpriseProjects.LocalOperations.Open(form.Handle);
            }
            else if (readOnly)
            {
                result = enterpriseProjects.ProjectOperations.ViewProject(form.Handle, intoNewLibrary);
            }
            else
            {
                result = enterpriseProjects.ProjectOperations.CheckoutProject(form.Handle, intoNewLibrary);
            }
            // Each path must report its own success value. With readOnly true and fromLocal false,
            // a result equal to ProjectCheckedOut still counts as not opened.
            bool opened = (readOnly && !fromLocal && result.ResultValue == ProjectViewed)
                || (!readOnly && !fromLocal && result.ResultValue == ProjectCheckedOut)
                || (fromLocal && result.ResultValue == ProjectOpenedLocally);
            if (!opened)
            {
                return;
            }
            // The catalog kind follows readOnly alone, so a local open with readOnly true also
            // loads as ReadOnly.
            ProjectFile.CatalogKind kind = ProjectFile.CatalogKind.Writable;
            if (readOnly)
            {
                kind = ProjectFile.CatalogKind.ReadOnly;
            }
            FaultTreeModel model = null;
            // AddLibrary returning -1 leaves model null and the method returns, after the server
            // has already handed out the project.
            if (intoNewLibrary)
            {
                string libraryName = StartupManager.NextLibraryName(true);
                int libraryIndex = StartupManager.AddLibrary(libraryName);
                if (libraryIndex != -1)
                {
                    model = StartupManager.GetLibrary(libraryIndex);
                }
            }
            else
            {
                model = StartupManager.GetCurrentProject();
            }
            if (model == null)
            {
                return;
            }
            model.ResetState();
            // A non-null content is a saved project to load; null content is handled below as an
            // empty project.
            if (result.Project.Project_Version.Content != null)
            {
                // Wait cursor and status text are reset once LoadProject returns, whether it
                // succeeded or not.
                CursorManager.SetWaitCursors();
                StatusDisplay.SetStatus(Translator.Translate("Opening project"));
                Stream stream = new MemoryStream(result.Project.Project_Version.Content);
                bool loaded = ProjectFile.LoadProject(model, "", kind, true, stream);
                StatusDisplay.SetStatus("");
                CursorManager.ResetCursors();
                if (loaded)
                {
                    // Module and view modes come from the loaded model only when it replaces the
                    // current project; a new library leaves the active modules alone.
                    if (!intoNewLibrary)
                    {
                        ApplyProjectModules(model);
                    }
                    // The enterprise project is attached only after a successful load, and its
                    // content bytes are then released.
                    model.Project = result.Project;
                    result.Project.Project_Version.Content = null;
                }
                // The UI refresh runs even when the load failed, so the views match the reset
                // model.
                RefreshAfterOpen();
                // Only server checkouts are version-checked; when CheckVersionCompatibility
                // returns false the checkout is cancelled through CancelCheckout.
                if (!readOnly && !fromLocal && !model.CheckVersionCompatibility(true, true, intoNewLibrary))
                {
                    CancelCheckout(form);
                }
            }
            else
            {
                // With no stored content, the model is attached to the project and then cleared by
                // copying from an empty model, giving an empty enterprise project. The status
                // message is set and cleared at once.
                DiagramRenderer.ParentForm.Refresh();
                StatusDisplay.SetStatus(Translator.Translate("Opening project"));
                StatusDisplay.SetStatus("");
                if (!intoNewLibrary)
                {
                    ApplyProjectModules(model);
                }
                model.Project = result.Project;
                FaultTreeModel emptyModel = new FaultTreeModel("");
                model.CopyFrom(emptyModel);
                model.FlagOne = false;
                RefreshAfterOpen();
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Restores the active module and each module's view and table mode from the model. The
    /// suffixes do not follow the call order: Reliability_Allocation reads ViewKind7 and
    /// TableKind7, Weibull reads 8, Reliability_Growth 9 and Safety_Assessment 10.
    /// </summary>
    private static void ApplyProjectModules(FaultTreeModel model)
    {
        ModuleLicense.SetActiveModule(model.ModuleKind, false);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Prediction, model.ViewKind);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.FMECA, model.ViewKind2);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.RBD, model.ViewKind3);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Fault_Tree, model.ViewKind4);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Event_Tree, model.ViewKind5);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Markov, model.ViewKind6);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Weibull, model.ViewKind8);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Growth, model.ViewKind9);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Allocation, model.ViewKind7);
        ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Safety_Assessment, model.ViewKind10);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Prediction, model.TableKind);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.FMECA, model.TableKind2);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.RBD, model.TableKind3);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Fault_Tree, model.TableKind4);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Event_Tree, model.TableKind5);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Markov, model.TableKind6);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Weibull, model.TableKind8);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Reliability_Growth, model.TableKind9);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Reliability_Allocation, model.TableKind7);
        ChangeNotifier.SetModuleMode(ModuleLicense.ModuleKind.Safety_Assessment, model.TableKind10);
    }

    /// <summary>
    /// Refreshes trees, change state, charts, diagram, module views, caption and control states,
    /// then makes sure parts are loaded.
    /// </summary>
    private static void RefreshAfterOpen()
    {
        TreeViewBuilder.RefreshTreesWithFlag(false);
        TreeViewBuilder.RefreshTreesFullWithFlag(false);
        ChangeNotifier.Refresh();
        ChartPlotter.UpdateChart2();
        DiagramRenderer.RefreshDiagram();
        DiagramRenderer.ParentForm.UpdateModuleViews();
        DiagramRenderer.ParentForm.UpdateCaption();
        DiagramRenderer.ParentForm.UpdateControlStates();
        PartsLibrary.EnsurePartsLoaded();
    }

    /// <summary>
    /// Replaces the model's content with that of an empty model and refreshes a smaller set of
    /// views than RefreshAfterOpen: no full tree refresh, module views or parts loading.
    /// </summary>
    private static void CloseEnterpriseProject(FaultTreeModel model)
    {
        model.ResetState();
        FaultTreeModel emptyModel = new FaultTreeModel("");
        model.CopyFrom(emptyModel);
        model.FlagOne = false;
        TreeViewBuilder.RefreshTreesWithFlag(false);
        ChangeNotifier.Refresh();
        ChartPlotter.UpdateChart2();
        DiagramRenderer.RefreshDiagram();
        DiagramRenderer.ParentForm.UpdateCaption();
        DiagramRenderer.ParentForm.UpdateControlStates();
    }

    /// <summary>
    /// Three modes: backup writes silently to the backups target, saveLocal writes to drafts and
    /// offers to close, and otherwise the project is checked in to the server and closed on
    /// success.
    /// </summary>
    public static void SaveProject(Form form, bool saveLocal, bool backup)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            // Backups run automatically, so an unlicensed backup returns without any message.
            if (backup)
            {
                return;
            }
            Translator.Translate("Not licensed for enterprise functions");
            return;
        }
        FaultTreeModel model = StartupManager.GetCurrentProject();
        // A model with no enterprise project is not saved. A server save explains how to upload, a
        // local save reports the abort, and a backup says nothing.
        if (model.Project == null)
        {
            if (!saveLocal)
            {
                MessageHelper.ShowMessage(Translator.Translate("This is not an enterprise project - use the Enterprise Administrator Function to upload the project"));
                return;
            }
            if (!backup)
            {
                MessageHelper.ShowMessage(Translator.Translate("This is not an enterprise project - operation aborted"));
            }
            return;
        }
        // Only local and backup saves need the local folder, which must be configured and must
        // exist.
        if (saveLocal || backup)
        {
            string localFolder = StartupSettings.Settings.enterpriseLocation;
            if (localFolder.Length == 0)
            {
                MessageHelper.ShowMessage(Translator.Translate("First set a folder for local enterprise projects in the Application Options dialog"), Translator.Translate("Local Project Save"));
                return;
            }
            if (!Directory.Exists(localFolder))
            {
                MessageHelper.ShowMessage(Translator.Translate("The specified folder for local enterprise projects does not exist"), Translator.Translate("Local Project Save"));
                return;
            }
        }
        // The project is serialized before the try block, so an exception from
        // ProjectFile.SaveProject reaches the caller instead of the catch below.
        MemoryStream stream = new MemoryStream();
        ProjectFile.SaveProject(model, "", stream);
        byte[] content = stream.ToArray();
        try
        {
            // backup is tested before saveLocal, so BackupProject passing both flags writes to
            // backups with no close prompt.
            if (backup)
            {
                enterpriseProjects.LocalOperations.Save(SaveToBackups, model.Project, content);
            }
            else if (saveLocal)
            {
                enterpriseProjects.LocalOperations.Save(SaveToDrafts, model.Project, content);
                DialogResult answer = MessageHelper.ShowMessage(Translator.Translate("Local save completed. Would you like to close the enterprise project ?"), Translator.Translate("Close Project Query"), MessageBoxButtons.YesNo);
                if (answer == DialogResult.Yes)
                {
                    CloseEnterpriseProject(model);
                }
            }
            else if (enterpriseProjects.ProjectOperations.CheckinProject(form.Handle, model.Project, "", content))
            {
                // The server check-in receives an empty comment; the project is closed only when
                // the check-in reports success, and otherwise stays open.
                CloseEnterpriseProject(model);
            }
        }
        catch (Exception)
        {
            // Local and backup failures get a message under the same caption, while a failed
            // server check-in is silent.
            if (backup)
            {
                MessageHelper.ShowMessage(Translator.Translate("Enterprise backup failed during write operation"), Translator.Translate("Automatic Project Backup"));
            }
            else if (saveLocal)
            {
                MessageHelper.ShowMessage(Translator.Translate("Local save failed during write operation"), Translator.Translate("Automatic Project Backup"));
            }
        }
    }

    /// <summary>
    /// Acts on the current project. It is closed only when the server reports the checkout as
    /// cancelled, and exceptions are ignored.
    /// </summary>
    public static void CancelCheckout(Form form)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            Translator.Translate("Not licensed for enterprise functions");
            return;
        }
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if (model.Project == null)
        {
            MessageHelper.ShowMessage(Translator.Translate("This is not an enterprise project - operation aborted"));
            return;
        }
        try
        {
            if (enterpriseProjects.ProjectOperations.CancelCurrentUserCheckoutAuto(form.Handle, model.Project.ID, true))
            {
                CloseEnterpriseProject(model);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Checks out a project by GUID into the given model as Writable, with the same load steps as
    /// OpenProjectReadOnly. skipLicenseCheck lets a caller bypass the license test. No module
    /// settings or UI refresh happen here.
    /// </summary>
    public static bool CheckoutProjectById(Form form, string projectId, FaultTreeModel model, bool interactive, bool skipLicenseCheck)
    {
        if (!skipLicenseCheck && ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            Translator.Translate("Not licensed for enterprise functions");
            return false;
        }
        try
        {
            ProjectResult result = enterpriseProjects.ProjectOperations.CheckoutProjectAuto(form.Handle, new Guid(projectId), false);
            if (result.ResultValue == ProjectCheckedOut)
            {
                ProjectFile.CatalogKind kind = ProjectFile.CatalogKind.Writable;
                model.ResetState();
                if (result.Project.Project_Version.Content != null)
                {
                    Stream stream = new MemoryStream(result.Project.Project_Version.Content);
                    if (ProjectFile.LoadProject(model, "", kind, interactive, stream))
                    {
                        model.Project = result.Project;
                        result.Project.Project_Version.Content = null;
                        return true;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Returns false for a model with no enterprise project. Serializing happens outside the try,
    /// while a check-in exception shows its message and returns false. Otherwise the server's
    /// result is returned, with keepCheckedOut passed through.
    /// </summary>
    public static bool CheckinProjectById(Form form, FaultTreeModel model, string comment, bool keepCheckedOut, bool skipLicenseCheck)
    {
        if (!skipLicenseCheck && ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            Translator.Translate("Not licensed for enterprise functions");
            return false;
        }
        if (model.Project == null)
        {
            return false;
        }
        MemoryStream stream = new MemoryStream();
        ProjectFile.SaveProject(model, "", stream);
        byte[] content = stream.ToArray();
        try
        {
            return enterpriseProjects.ProjectOperations.CheckinProjectAuto(form.Handle, model.Project, comment, keepCheckedOut, content);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Fills groups from the server and then computes each group's parent index and depth. The list
    /// is cleared first, and a demo version returns true with it empty.
    /// </summary>
    public static bool LoadPartGroups(List<PartGroup2> groups)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            return false;
        }
        try
        {
            groups.Clear();
            if (LicenseManager.IsDemoVersion())
            {
                return true;
            }
            // One request per licensed source, with sources tested in the order ELECTRONIC, NPRD,
            // IAEA, USER. When only levels 13 and 14 are licensed, two downloads run, for
            // ELECTRONIC and USER; unlicensed sources build no query and are skipped.
            for (int source = 0; source < 4; source++)
            {
                List<PartGroupQueryDefinition> queries = new List<PartGroupQueryDefinition>();
                string category = null;
                if (source == 0 && ModuleLicense.GetLicenseLevel13() == ModuleLicense.LicenseLevel.Licensed)
                {
                    category = "ELECTRONIC";
                }
                else if (source == 1 && ModuleLicense.GetLicenseLevel11() == ModuleLicense.LicenseLevel.Licensed)
                {
                    category = "NPRD";
                }
                else if (source == 2 && ModuleLicense.GetLicenseLevel12() == ModuleLicense.LicenseLevel.Licensed)
                {
                    category = "IAEA";
                }
                else if (source == 3 && ModuleLicense.GetLicenseLevel14() == ModuleLicense.LicenseLevel.Licensed)
                {
                    category = "USER";
                }
                if (category != null)
                {
                    PartGroupQueryDefinition query = new PartGroupQueryDefinition();
                    query.Type = GroupQueryByCategory;
                    query.Value = category;
                    queries.Add(query);
                }
                if (queries.Count != 0)
                {
                    PartGroupsResult result = enterpriseProjects.PartOperations.DownloadPartGroups(DiagramRenderer.ParentForm.Handle, queries);
                    // A failed download also discards groups gathered from earlier sources, so the
                    // caller never gets a partial set.
                    if (result.ResultValue != PartGroupsSucceeded)
                    {
                        groups.Clear();
                        return false;
                    }
                    for (int i = 0; i < result.PartGroups.Count; i++)
                    {
                        PartGroup2 group = new PartGroup2();
                        // The server ID becomes Name and the server ParentGroupID becomes Id, so
                        // Id holds the parent's name. Groups whose trimmed ID is empty are
                        // dropped.
                        group.Name = result.PartGroups[i].ID.Trim();
                        if (result.PartGroups[i].ParentGroupID != null)
                        {
                            group.Id = result.PartGroups[i].ParentGroupID.Trim();
                        }
                        if (result.PartGroups[i].Category != null)
                        {
                            group.Category = PartsLibrary.ParseSourceCategory(result.PartGroups[i].Category.Trim());
                        }
                        if (result.PartGroups[i].Description != null)
                        {
                            group.Text = result.PartGroups[i].Description.Trim();
                        }
                        if (group.Name.Length > 0)
                        {
                            groups.Add(group);
                        }
                    }
                }
            }
            // Names are matched ignoring case under the current culture, and the first occurrence
            // wins: "Caps" at index 2 and "CAPS" at index 5 both map to 2.
            Dictionary<string, int> groupIndex = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
            for (int i = 0; i < groups.Count; i++)
            {
                if (!groupIndex.ContainsKey(groups[i].Name))
                {
                    groupIndex.Add(groups[i].Name, i);
                }
            }
            // A group with no parent name, or with a parent name not found in the index, becomes a
            // root with ParentIndex -1.
            for (int i = 0; i < groups.Count; i++)
            {
                PartGroup2 group = groups[i];
                if (group.Id.Length == 0)
                {
                    group.ParentIndex = -1;
                }
                else
                {
                    int parentIndex = -1;
                    if (groupIndex.TryGetValue(group.Id, out parentIndex))
                    {
                        group.ParentIndex = parentIndex;
                    }
                    else
                    {
                        group.ParentIndex = -1;
                    }
                }
            }
            // Roots start at depth 0; every other group is marked -1 until its parent's depth is
            // known.
            for (int i = 0; i < groups.Count; i++)
            {
                PartGroup2 group = groups[i];
                if (group.ParentIndex == -1)
                {
                    group.Position = 0;
                }
                else
                {
                    group.Position = -1;
                }
            }
            // Passes repeat until one changes nothing. For groups listed C, B, A with A the root,
            // B under A and C under B, the first pass gives B 1, the second gives C 2, and the
            // third changes nothing and stops. Groups in a parent cycle never get a depth and keep
            // -1, and the loop still ends.
            bool changed;
            do
            {
                changed = false;
                for (int i = 0; i < groups.Count; i++)
                {
                    PartGroup2 group = groups[i];
                    // A group at -1 always has a non-negative ParentIndex, because the loop above gave
                    // every ParentIndex of -1 a position of 0. So indexing groups by ParentIndex
                    // here never uses -1.
                    if (group.Position == -1)
                    {
                        PartGroup2 parent = groups[group.ParentIndex];
                        if (parent.Position != -1)
                        {
                            group.Position = parent.Position + 1;
                            changed = true;
                        }
                    }
                }
            }
            while (changed);
        }
        catch (Exception)
        {
            groups.Clear();
            return false;
        }
        // Exceptions discard any groups built so far, and false is returned, never a partial
        // tree.
        return true;
    }

    /// <summary>
    /// Copies server part fields into Part2 properties with different names: Description to
    /// Caption, SourceCategory to Source, Vendor to Unit, Packaging to Category, MIL217Parameters
    /// to ModifiedDate. Every string is trimmed, and the three numbers are copied unchanged into
    /// BaseRate, Eta and Beta.
    /// </summary>
    private static void CopyPartFields(Part2 target, Part source)
    {
        target.Caption = source.Description.Trim();
        target.Source = source.SourceCategory.Trim();
        target.Formula = source.SourceReference.Trim();
        target.Notes = source.Quality.Trim();
        target.Owner = source.Environment.Trim();
        target.Reference = source.Type.Trim();
        target.Unit = source.Vendor.Trim();
        target.Category = source.Packaging.Trim();
        target.GroupName = source.RatedVoltage.Trim();
        target.Status = source.RatedPower.Trim();
        target.Author = source.FailureDataFormat.Trim();
        target.Version = source.FailureDataValue.Trim();
        target.CreatedDate = source.MIL217Category.Trim();
        target.ModifiedDate = source.MIL217Parameters.Trim();
        target.Tag = source.GJBCategory.Trim();
        target.Code = source.GJBParameters.Trim();
        target.Title = source.TelcordiaCategory.Trim();
        target.Prefix = source.TelcordiaParameters.Trim();
        target.Suffix = source.RDFCategory.Trim();
        target.Label = source.RDFParameters.Trim();
        target.Symbol = source.PLU217Category.Trim();
        target.Format = source.PLU217Parameters.Trim();
        // Only a FailureDataType of 1 means probability data; 0 or any other value is read as a
        // failure rate.
        if (source.FailureDataType == 1)
        {
            target.DataFlag = Part2.FailureDataFlag.Probability;
        }
        else
        {
            target.DataFlag = Part2.FailureDataFlag.FailureRate;
        }
        target.BaseRate = source.FailureRate;
        target.Eta = source.Unavailability;
        target.Beta = source.MTTR;
    }

    /// <summary>
    /// Asks for the part by ID with a one-row limit. Returns null when unlicensed, on an exception,
    /// or unless exactly one part comes back.
    /// </summary>
    public static Part2 FetchPart(string partId)
    {
        Part2 part = null;
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            return part;
        }
        try
        {
            List<PartQueryDefinition> queries = new List<PartQueryDefinition>();
            PartQueryDefinition query = new PartQueryDefinition();
            query.Type = QueryById;
            query.Value = partId;
            queries.Add(query);
            PartsResult result = enterpriseProjects.PartOperations.DownloadParts(DiagramRenderer.ParentForm.Handle, queries, 1);
            if (result.ResultValue == PartsSucceeded && result.Parts.Count == 1)
            {
                part = new Part2();
                part.Id = result.Parts[0].ID.Trim();
                CopyPartFields(part, result.Parts[0]);
            }
        }
        catch (Exception)
        {
        }
        return part;
    }

    /// <summary>
    /// Fills parts from a server query built from the category, group and filter. Returns false
    /// when unlicensed or when the server reports failure. A non-demo version that lacks the
    /// category's license gets true with an empty list. After a swallowed exception it still
    /// returns true with whatever parts were added.
    /// </summary>
    public static bool SearchParts(List<Part2> parts, PartsLibrary.SourceCategory category, string groupId, Part2 filter, int maxRows)
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            return false;
        }
        try
        {
            parts.Clear();
            // Demo versions skip the per-category license checks and are instead capped at two
            // rows below.
            if (!LicenseManager.IsDemoVersion())
            {
                if (category == PartsLibrary.SourceCategory.Electronic && ModuleLicense.GetLicenseLevel13() == ModuleLicense.LicenseLevel.NotLicensed)
                {
                    return true;
                }
                if (category == PartsLibrary.SourceCategory.Nprd && ModuleLicense.GetLicenseLevel11() == ModuleLicense.LicenseLevel.NotLicensed)
                {
                    return true;
                }
                if (category == PartsLibrary.SourceCategory.Iaea && ModuleLicense.GetLicenseLevel12() == ModuleLicense.LicenseLevel.NotLicensed)
                {
                    return true;
                }
                if (category == PartsLibrary.SourceCategory.User && ModuleLicense.GetLicenseLevel14() == ModuleLicense.LicenseLevel.NotLicensed)
                {
                    return true;
                }
            }
            int rowLimit = maxRows;
            if (LicenseManager.IsDemoVersion())
            {
                rowLimit = 2;
            }
            List<PartQueryDefinition> queries = new List<PartQueryDefinition>();
            // A group query is added only when group filtering is on and groupId is not one of the
            // four category codes, compared ignoring case; a groupId equal to a category code adds
            // no parent-group query.
            if (PartsLibrary.UseGroupFilter && groupId.Length > 0
                && ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Electronic)) != 0
                && ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Nprd)) != 0
                && ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Iaea)) != 0
                && ValueConverter.CompareIgnoreCase(groupId, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.User)) != 0)
            {
                PartQueryDefinition groupQuery = new PartQueryDefinition();
                groupQuery.Type = QueryByParentGroup;
                groupQuery.Value = groupId;
                queries.Add(groupQuery);
            }
            // The two arrays are parallel: filter.Unit at index 2 pairs with QueryByVendor and
            // filter.Category with QueryByPackaging, the reverse of CopyPartFields. Both arrays
            // must change together.
            string[] filterValues =
            {
                filter.Id, filter.Caption, filter.Unit, filter.Formula, filter.Source,
                filter.Notes, filter.Owner, filter.Reference, filter.Category
            };
            PartQueryDefinition.TypeOptions[] filterTypes =
            {
                QueryById, QueryByDescription, QueryByVendor, QueryBySourceReference, QueryBySourceCategory,
                QueryByQuality, QueryByEnvironment, QueryByType, QueryByPackaging
            };
            for (int i = 0; i < filterValues.Length; i++)
            {
                // Empty filter fields add no query. Others are wrapped in percent signs on both
                // sides, so "cap" is sent as "%cap%".
                if (filterValues[i].Length > 0)
                {
                    PartQueryDefinition query = new PartQueryDefinition();
                    query.Type = filterTypes[i];
                    query.Value = "%" + filterValues[i] + "%";
                    queries.Add(query);
                }
            }
            // Only the four known categories add a source-category query; any other category
            // searches across all sources.
            string categoryCode = "";
            if (category == PartsLibrary.SourceCategory.Electronic
                || category == PartsLibrary.SourceCategory.Nprd
                || category == PartsLibrary.SourceCategory.Iaea
                || category == PartsLibrary.SourceCategory.User)
            {
                categoryCode = PartsLibrary.GetSourceCategoryCode(category);
            }
            if (categoryCode.Length > 0)
            {
                PartQueryDefinition categoryQuery = new PartQueryDefinition();
                categoryQuery.Type = QueryBySourceCategory;
                categoryQuery.Value = categoryCode;
                queries.Add(categoryQuery);
            }
            PartsResult result = enterpriseProjects.PartOperations.DownloadParts(DiagramRenderer.ParentForm.Handle, queries, rowLimit);
            // A failed server result returns false before the NPRD parsing below.
            if (result.ResultValue != PartsSucceeded)
            {
                return false;
            }
            for (int i = 0; i < result.Parts.Count; i++)
            {
                Part2 part = new Part2();
                // Description is set from the parent group ID here, while CopyPartFields fills
                // Caption from the server description. Parts whose trimmed ID is empty are
                // dropped.
                part.Id = result.Parts[i].ID.Trim();
                part.Description = result.Parts[i].ParentGroupID;
                CopyPartFields(part, result.Parts[i]);
                if (part.Id.Length > 0)
                {
                    parts.Add(part);
                }
            }
        }
        catch (Exception)
        {
        }
        // Runs after the try block, even after an exception. NPRD parts get failure modes parsed
        // from ModifiedDate, which CopyPartFields filled from MIL217Parameters.
        for (int i = 0; i < parts.Count; i++)
        {
            if (ValueConverter.CompareIgnoreCase(parts[i].Source, PartsLibrary.GetSourceCategoryCode(PartsLibrary.SourceCategory.Nprd)) == 0)
            {
                parts[i].Entries = PartsLibrary.ParseFailureModes(parts[i].ModifiedDate);
            }
        }
        return true;
    }

    /// <summary>
    /// Prefers Description over Name. For Description "Pump", version "1.2" and status "Draft" with
    /// versioning on, the title is the translated prefix, " - Pump", then the translated "Version",
    /// "1.2" and "Draft". A model with no enterprise project gets an empty string.
    /// </summary>
    public static string GetProjectTitle(FaultTreeModel model)
    {
        if (model.Project != null)
        {
            string title = "";
            if (model.Project.Description.Length > 0)
            {
                title = Translator.Translate("Reliability Workbench Enterprise Project") + " - " + model.Project.Description;
            }
            else
            {
                title = Translator.Translate("Reliability Workbench Enterprise Project") + " - " + model.Project.Name;
            }
            if (model.Project.Project_Version.Version_MajorMinor != null && model.Project.Project_Version.Version_MajorMinor.Length != 0 && model.Project.Version_Mode != NoVersioning)
            {
                title = title + " " + Translator.Translate("Version") + " " + model.Project.Project_Version.Version_MajorMinor;
            }
            if (model.Project.Project_Version.Status_Text != null && model.Project.Project_Version.Status_Text.Length != 0 && model.Project.Version_Mode != NoVersioning)
            {
                title = title + " " + model.Project.Project_Version.Status_Text;
            }
            return title;
        }
        return "";
    }

    /// <summary>
    /// Uses the current project. A model with no enterprise project is never editable,
    /// allowReadOnly accepts any enterprise project, and otherwise only a ReadOnly catalog kind
    /// blocks editing.
    /// </summary>
    public static bool CanEditProject(bool allowReadOnly)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if (model.Project == null)
        {
            return false;
        }
        if (allowReadOnly)
        {
            return true;
        }
        if (model.ProjectCatalogKind == ProjectFile.CatalogKind.ReadOnly)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same rules as CanEditProject, applied to the given model instead of the current project.
    /// </summary>
    public static bool CanEditProjectDocument(FaultTreeModel model, bool allowReadOnly)
    {
        if (model.Project == null)
        {
            return false;
        }
        if (allowReadOnly)
        {
            return true;
        }
        if (model.ProjectCatalogKind == ProjectFile.CatalogKind.ReadOnly)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns silently when unlicensed or when the current model has no enterprise project.
    /// Missing or absent folders are reported with backup wording before SaveProject makes the same
    /// checks, and the earlier status text is put back afterwards.
    /// </summary>
    public static void BackupProject()
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            return;
        }
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if (model.Project == null)
        {
            return;
        }
        string localFolder = StartupSettings.Settings.enterpriseLocation;
        if (localFolder.Length == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Project backup failed as a folder for local enterprise projects has not been specified in the Application Options dialog"), Translator.Translate("Automatic Project Backup"));
            return;
        }
        if (!Directory.Exists(localFolder))
        {
            MessageHelper.ShowMessage(Translator.Translate("Project backup failed as the folder for local enterprise projects does not exist"), Translator.Translate("Automatic Project Backup"));
            return;
        }
        CursorManager.SetWaitCursors();
        string previousStatus = StatusDisplay.GetStatus();
        StatusDisplay.SetStatus(Translator.Translate("Automatic project backup in progress"));
        // Both flags true selects the backups target in SaveProject, with no close prompt.
        SaveProject(DiagramRenderer.ParentForm, true, true);
        CursorManager.ResetCursors();
        StatusDisplay.SetStatus(previousStatus);
    }

    /// <summary>
    /// Reads a CSV chosen by the user, maps header names to columns, and uploads each data row as
    /// its own group. The first failure stops the import, and rows uploaded before it stay on the
    /// server.
    /// </summary>
    public static bool ImportPartGroups()
    {
        if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.NotLicensed)
        {
            return false;
        }
        StartupManager.GetCurrentProject();
        StreamReader reader = PartsLibrary.ShowOpenCsvDialog();
        if (reader == null)
        {
            return false;
        }
        ImportExportTemplate template = new ImportExportTemplate(ImportExportTemplate.ImportExportMode.IMPORT);
        template.databaseType = ImportExportTemplate.DatabaseType.TEXTFILECSV;
        string line = "";
        try
        {
            line = reader.ReadLine();
        }
        catch (Exception)
        {
            line = null;
        }
        // An empty file or a read error on the header row both report an unexpected end of file.
        if (line == null)
        {
            MessageHelper.ShowMessage(Translator.Translate("Unexpected end of file"), Translator.Translate("Message"), MessageBoxButtons.OK);
            reader.Close();
            return false;
        }
        string[] values = template.GetTextFileColumnValues(line);
        int idColumn = -1;
        int parentColumn = -1;
        int descriptionColumn = -1;
        // Header names match ignoring case. When a name repeats, the last matching column wins,
        // and only ID is required.
        for (int i = 0; i < values.Length; i++)
        {
            if (ValueConverter.CompareIgnoreCase(values[i], "ID") == 0)
            {
                idColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "PARENTGROUP") == 0)
            {
                parentColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "DESCRIPTION") == 0)
            {
                descriptionColumn = i;
            }
        }
        if (idColumn == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID column not specified"), Translator.Translate("Message"), MessageBoxButtons.OK);
            reader.Close();
            return false;
        }
        for (int lineNumber = 1; lineNumber < 5000000; lineNumber++)
        {
            try
            {
                line = reader.ReadLine();
            }
            catch (Exception)
            {
                MessageHelper.ShowMessage(Translator.Translate("Error reading line") + " " + (lineNumber + 1).ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
                reader.Close();
                return false;
            }
            if (line == null)
            {
                break;
            }
            values = template.GetTextFileColumnValues(line);
            PartGroup group = new PartGroup();
            // Columns past the end of a short row leave those fields at the PartGroup defaults.
            if (idColumn != -1 && idColumn < values.Length)
            {
                group.ID = values[idColumn];
            }
            if (descriptionColumn != -1 && descriptionColumn < values.Length)
            {
                group.Description = values[descriptionColumn];
            }
            if (parentColumn != -1 && parentColumn < values.Length)
            {
                group.ParentGroupID = values[parentColumn];
            }
            // USER is applied only when the value has length 0, before trimming. A parent of "   "
            // passes this test and then trims to an empty string.
            if (group.ParentGroupID.Length == 0)
            {
                group.ParentGroupID = "USER";
            }
            group.ID = group.ID.Trim();
            group.Description = group.Description.Trim();
            group.ParentGroupID = group.ParentGroupID.Trim();
            // Imported groups always carry the USER category, so LoadPartGroups returns them only
            // under the USER license.
            group.Category = "USER";
            // Rows whose trimmed ID is empty are skipped without a message.
            if (group.ID.Length > 0)
            {
                try
                {
                    List<PartGroup> upload = new List<PartGroup>();
                    upload.Add(group);
                    // One group per upload call, with true passed as the third argument. Only the
                    // failed result value stops the import.
                    PartGroupsResult result = enterpriseProjects.PartOperations.UploadPartGroups(DiagramRenderer.ParentForm.Handle, upload, true);
                    if (result.ResultValue == PartGroupsFailed)
                    {
                        MessageHelper.ShowMessage(Translator.Translate("Error inserting line") + " " + (lineNumber + 1).ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
                        reader.Close();
                        return false;
                    }
                }
                catch (Exception)
                {
                    MessageHelper.ShowMessage(Translator.Translate("Error inserting line") + " " + (lineNumber + 1).ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
                    reader.Close();
                    return false;
                }
            }
        }
        reader.Close();
        return true;
    }

    /// <summary>
    /// Same row-by-row CSV upload as ImportPartGroups, for parts, with no license check. ID, GROUP
    /// and FDATATYPE columns are required, and the other recognized columns are optional.
    /// </summary>
    public static bool ImportParts()
    {
        StartupManager.GetCurrentProject();
        StreamReader reader = PartsLibrary.ShowOpenCsvDialog();
        if (reader == null)
        {
            return false;
        }
        ImportExportTemplate template = new ImportExportTemplate(ImportExportTemplate.ImportExportMode.IMPORT);
        template.databaseType = ImportExportTemplate.DatabaseType.TEXTFILECSV;
        string line = "";
        try
        {
            line = reader.ReadLine();
        }
        catch (Exception)
        {
            line = null;
        }
        if (line == null)
        {
            MessageHelper.ShowMessage(Translator.Translate("Unexpected end of file"), Translator.Translate("Message"), MessageBoxButtons.OK);
            reader.Close();
            return false;
        }
        string[] values = template.GetTextFileColumnValues(line);
        int idColumn = -1;
        int groupColumn = -1;
        int descriptionColumn = -1;
        int sourceReferenceColumn = -1;
        int environmentColumn = -1;
        int typeColumn = -1;
        int vendorColumn = -1;
        int dataTypeColumn = -1;
        int failureRateColumn = -1;
        int unavailabilityColumn = -1;
        int mttrColumn = -1;
        // Header names match ignoring case, with the last repeated name winning; unrecognized
        // columns are ignored.
        for (int i = 0; i < values.Length; i++)
        {
            if (ValueConverter.CompareIgnoreCase(values[i], "ID") == 0)
            {
                idColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "GROUP") == 0)
            {
                groupColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "DESCRIPTION") == 0)
            {
                descriptionColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "SOURCEREF") == 0)
            {
                sourceReferenceColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "ENVIRONMENT") == 0)
            {
                environmentColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "TYPE") == 0)
            {
                typeColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "VENDOR") == 0)
            {
                vendorColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "FDATATYPE") == 0)
            {
                dataTypeColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "FRATE") == 0)
            {
                failureRateColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "UNAVAILABILITY") == 0)
            {
                unavailabilityColumn = i;
            }
            else if (ValueConverter.CompareIgnoreCase(values[i], "MTTR") == 0)
            {
                mttrColumn = i;
            }
        }
        if (idColumn == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID column not specified"), Translator.Translate("Message"), MessageBoxButtons.OK);
            reader.Close();
            return false;
        }
        if (groupColumn == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("GROUP column not specified"), Translator.Translate("Message"), MessageBoxButtons.OK);
            reader.Close();
            return false;
        }
        if (dataTypeColumn == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("FDATATYPE column not specified"), Translator.Translate("Message"), MessageBoxButtons.OK);
            reader.Close();
            return false;
        }
        for (int lineNumber = 1; lineNumber < 5000000; lineNumber++)
        {
            try
            {
                line = reader.ReadLine();
            }
            catch (Exception)
            {
                MessageHelper.ShowMessage(Translator.Translate("Error reading line") + " " + (lineNumber + 1).ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
                reader.Close();
                return false;
            }
            if (line == null)
            {
                break;
            }
            values = template.GetTextFileColumnValues(line);
            Part part = new Part();
            if (idColumn != -1 && idColumn < values.Length)
            {
                part.ID = values[idColumn];
            }
            if (descriptionColumn != -1 && descriptionColumn < values.Length)
            {
                part.Description = values[descriptionColumn];
            }
            if (groupColumn != -1 && groupColumn < values.Length)
            {
                part.ParentGroupID = values[groupColumn];
            }
            if (sourceReferenceColumn != -1 && sourceReferenceColumn < values.Length)
            {
                part.SourceReference = values[sourceReferenceColumn];
            }
            if (environmentColumn != -1 && environmentColumn < values.Length)
            {
                part.Environment = values[environmentColumn];
            }
            if (typeColumn != -1 && typeColumn < values.Length)
            {
                part.Type = values[typeColumn];
            }
            if (vendorColumn != -1 && vendorColumn < values.Length)
            {
                part.Vendor = values[vendorColumn];
            }
            if (dataTypeColumn != -1 && dataTypeColumn < values.Length)
            {
                // A trimmed value of "1" stores 1 and anything else, including blank, stores 0,
                // matching CopyPartFields, which reads 1 as probability data.
                if (ValueConverter.CompareIgnoreCase(values[dataTypeColumn].Trim(), "1") == 0)
                {
                    part.FailureDataType = 1;
                }
                else
                {
                    part.FailureDataType = 0;
                }
            }
            if (failureRateColumn != -1 && failureRateColumn < values.Length)
            {
                part.FailureRate = ValueConverter.ParseDouble(values[failureRateColumn]);
            }
            if (unavailabilityColumn != -1 && unavailabilityColumn < values.Length)
            {
                part.Unavailability = ValueConverter.ParseDouble(values[unavailabilityColumn]);
            }
            if (mttrColumn != -1 && mttrColumn < values.Length)
            {
                part.MTTR = ValueConverter.ParseDouble(values[mttrColumn]);
            }
            // Same rule as for groups: only a zero-length group becomes USER, so a whitespace-only
            // group trims to empty.
            if (part.ParentGroupID.Length == 0)
            {
                part.ParentGroupID = "USER";
            }
            part.ID = part.ID.Trim();
            part.Description = part.Description.Trim();
            part.ParentGroupID = part.ParentGroupID.Trim();
            part.SourceReference = part.SourceReference.Trim();
            part.Environment = part.Environment.Trim();
            part.Type = part.Type.Trim();
            part.Vendor = part.Vendor.Trim();
            // Imported parts always carry the USER source category, so SearchParts returns them
            // under the USER category.
            part.SourceCategory = "USER";
            if (part.ID.Length > 0)
            {
                try
                {
                    List<Part> upload = new List<Part>();
                    upload.Add(part);
                    // One part per upload call; only the failed result value stops the import and
                    // reports the row number.
                    PartsResult result = enterpriseProjects.PartOperations.UploadParts(DiagramRenderer.ParentForm.Handle, upload, true);
                    if (result.ResultValue == PartsFailed)
                    {
                        MessageHelper.ShowMessage(Translator.Translate("Error inserting line") + " " + (lineNumber + 1).ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
                        reader.Close();
                        return false;
                    }
                }
                catch (Exception)
                {
                    MessageHelper.ShowMessage(Translator.Translate("Error inserting line") + " " + (lineNumber + 1).ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
                    reader.Close();
                    return false;
                }
            }
        }
        reader.Close();
        return true;
    }

    /// <summary>
    /// Deletes USER parts first, then USER groups. When both flags are set, result holds only the
    /// group deletion's outcome for the check below.
    /// </summary>
    public static bool DeleteUserData(bool deleteGroups, bool deleteParts)
    {
        StartupManager.GetCurrentProject();
        try
        {
            PartGroupsResult result = null;
            if (deleteParts)
            {
                result = enterpriseProjects.PartOperations.DeletePartsByPartGroup(DiagramRenderer.ParentForm.Handle, "USER", true);
            }
            if (deleteGroups)
            {
                result = enterpriseProjects.PartOperations.DeletePartGroups(DiagramRenderer.ParentForm.Handle, "USER", true, true);
            }
            if (result.ResultValue == PartGroupsFailed)
            {
                MessageHelper.ShowMessage(Translator.Translate("Error deleting parts data"), Translator.Translate("Message"), MessageBoxButtons.OK);
                return false;
            }
        }
        catch (Exception)
        {
            MessageHelper.ShowMessage(Translator.Translate("Error deleting parts data"), Translator.Translate("Message"), MessageBoxButtons.OK);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Reports the flag read by the last full Initialize.
    /// </summary>
    public static bool IsUserSettingsDisabled()
    {
        return disableUserSettings;
    }
}
