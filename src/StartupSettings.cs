/*
 * Loads the user's saved settings at startup, fills in the user's data folders from shared sample
 * folders, and keeps the results in static fields that other code reads. Initialize must run
 * first. It fills Settings, and for each kind of data it copies a culture-specific or default
 * samples folder into the user's documents when the target folder is missing and fills any empty
 * location setting. It then snapshots the locations through CacheLocations. StartBackupTimer hands
 * over a forms timer that ConfigureBackupTimer then adjusts, RunAutomaticBackup writes a copy of
 * the current project, and SaveSettings stores Settings again along with the most-recent-first
 * lists kept by the recent-file helpers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using ProjectLibraryClient;
using ProjectLibraryLocalization;
using DataFormats = System.Windows.Forms.DataFormats;
using MessageBox = System.Windows.Forms.MessageBox;

using ReliabilityWorkbench;

/// <summary>
/// Holds all startup state as static members, so every method shares one Settings object and the
/// class is never instantiated for its work.
/// </summary>
class StartupSettings
{
    /// <summary>
    /// Shared settings object created by Initialize; every other method dereferences it, so they
    /// all rely on Initialize having run first.
    /// </summary>
    public static ApplicationSettings Settings;
    /// <summary>
    /// Own array filled element by element in Initialize, so later writes to the caller's array do
    /// not show here.
    /// </summary>
    public static String[] LaunchArguments;
    public static SplashForm Splash;
    /// <summary>
    /// Set from Environment.ProcessorCount at the end of Initialize, with 1 as the fallback when
    /// reading it throws.
    /// </summary>
    public static int ProcessorCount;
    /// <summary>
    /// Snapshots of six location settings taken by CacheLocations; they hold empty strings until
    /// then, and that is all they hold when Initialize returns early with useDefaults.
    /// </summary>
    public static string CachedProjectLocation;
    public static string CachedLibraryLocation;
    public static string CachedBitmapLocation;
    public static string CachedImportExportTemplateLocation;
    public static string CachedImportExportFileLocation;
    public static string CachedSpellingTemplateLocation;
    /// <summary>
    /// Timer supplied through StartBackupTimer; ConfigureBackupTimer uses it without a null check,
    /// so StartBackupTimer has to be called before it.
    /// </summary>
    private static System.Windows.Forms.Timer backupTimer;

    /// <summary>
    /// Builds Settings either from built-in defaults, when useDefaults is true and only a fresh
    /// ApplicationSettings is made, or from the stored user settings followed by folder seeding.
    /// Each data kind is seeded in its own try block, so if copying one kind fails the error is
    /// reported and the next kind is still attempted.
    /// </summary>
    public static void Initialize(string[] args, bool useDefaults, SplashForm splashForm)
    {
        LaunchArguments = new String[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            LaunchArguments[i] = args[i];
        }

        // Remember splash form for messages
        Splash = splashForm;

        // Create application settings
        Settings = new ApplicationSettings();

        // Reset before the early return so the cached locations are never null, even on the path
        // that skips CacheLocations.
        CachedProjectLocation = "";
        CachedLibraryLocation = "";
        CachedBitmapLocation = "";
        CachedImportExportTemplateLocation = "";
        CachedImportExportFileLocation = "";
        CachedSpellingTemplateLocation = "";

        if (useDefaults) return;

        // Reload pulls the stored per-user values; when their productVersion differs from the
        // running one, Upgrade runs before they are copied, and SaveSettings later stores the
        // current version so the next start skips the upgrade.
        ApplicationUserSettings applicationUserSettings = new ApplicationUserSettings();

        applicationUserSettings.Reload();

        if (applicationUserSettings.Settings.productVersion != GetProductVersion())
        {
            applicationUserSettings.Upgrade();
        }

        // Copy the stored values into the shared Settings; the location checks below read these
        // values, so a location the user already chose is kept.
        Settings.Set(applicationUserSettings.Settings);

        // Converts the stored grid layout array into its table form; SaveSettings runs the reverse
        // conversion, TableToArray, before saving.
        Settings.gridLayoutArray.ArrayToTable();

        try
        {
            // User data root: the Personal (documents) folder, then the product folder name, then
            // the data version; every data kind below lives in a subfolder of it.
            string userDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" +
                             GetProductFolderName() + "\\" + GetDataVersion();

            try
            {
                // Samples are copied only when the user's Projects folder does not exist yet, so
                // an existing folder and its contents are left as they are.
                if (!Directory.Exists(userDir + "\\Projects"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    // Prefer samples for the current UI culture, in a folder named after
                    // CurrentCulture.Name such as en-US, and fall back to the Default folder when
                    // there is none for that culture.
                    string samplesDir = GetCommonDataFolder() + "\\Projects\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Projects\\Default";
                    }
                    // If neither samples folder exists, nothing is copied and projectLocation
                    // keeps its loaded value, which may be empty.
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Projects");
                        // Only an empty setting is filled in, so a location the user chose
                        // survives a first-time copy.
                        if (Settings.projectLocation.Length == 0)
                        {
                            Settings.projectLocation = userDir + "\\Projects";
                        }
                    }
                }
                else
                {
                    // The folder already exists: point an empty setting at it without copying
                    // anything.
                    if (Settings.projectLocation.Length == 0)
                    {
                        Settings.projectLocation = userDir + "\\Projects";
                    }
                }
            }
            catch (Exception exception)
            {
                // Remove a partly copied folder so that the existence check above starts a fresh
                // copy on the next start instead of keeping incomplete samples.
                if (Directory.Exists(userDir + "\\Projects"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Projects");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying project samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            try
            {
                // Same copy-if-missing pattern as for projects, applied to the Libraries subfolder
                // and libraryLocation.
                if (!Directory.Exists(userDir + "\\Libraries"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    string samplesDir = GetCommonDataFolder() + "\\Libraries\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Libraries\\Default";
                    }
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Libraries");
                        if (Settings.libraryLocation.Length == 0)
                        {
                            Settings.libraryLocation = userDir + "\\Libraries";
                        }

                        // After a fresh copy the parts library file name is pointed at the copied
                        // demo database, whether or not libraryLocation was already set; this does
                        // not happen when the folder already existed.
                        Settings.partsLibraryFileName = userDir + "\\Libraries\\DemoParts.mdf";
                    }
                }
                else
                {
                    if (Settings.libraryLocation.Length == 0)
                    {
                        Settings.libraryLocation = userDir + "\\Libraries";
                    }
                }
            }
            catch (Exception exception)
            {
                if (Directory.Exists(userDir + "\\Libraries"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Libraries");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying library samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            try
            {
                // Same pattern for bitmaps; the blocks that follow repeat it for the two import
                // and export folders, spelling templates, backups and enterprise data, each with
                // its own setting and error text.
                if (!Directory.Exists(userDir + "\\Bitmaps"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    string samplesDir = GetCommonDataFolder() + "\\Bitmaps\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Bitmaps\\Default";
                    }
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Bitmaps");
                        if (Settings.bitmapLocation.Length == 0)
                        {
                            Settings.bitmapLocation = userDir + "\\Bitmaps";
                        }
                    }
                }
                else
                {
                    if (Settings.bitmapLocation.Length == 0)
                    {
                        Settings.bitmapLocation = userDir + "\\Bitmaps";
                    }
                }
            }
            catch (Exception exception)
            {
                if (Directory.Exists(userDir + "\\Bitmaps"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Bitmaps");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying bitmap samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            try
            {
                if (!Directory.Exists(userDir + "\\Import and Export Templates"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    string samplesDir = GetCommonDataFolder() + "\\Import and Export Templates\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Import and Export Templates\\Default";
                    }
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Import and Export Templates");
                        if (Settings.importExportTemplateLocation.Length == 0)
                        {
                            Settings.importExportTemplateLocation = userDir + "\\Import and Export Templates";
                        }
                    }
                }
                else
                {
                    if (Settings.importExportTemplateLocation.Length == 0)
                    {
                        Settings.importExportTemplateLocation = userDir + "\\Import and Export Templates";
                    }
                }
            }
            catch (Exception exception)
            {
                if (Directory.Exists(userDir + "\\Import and Export Templates"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Import and Export Templates");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying import and export template samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            try
            {
                if (!Directory.Exists(userDir + "\\Import and Export Files"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    string samplesDir = GetCommonDataFolder() + "\\Import and Export Files\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Import and Export Files\\Default";
                    }
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Import and Export Files");
                        if (Settings.importExportFileLocation.Length == 0)
                        {
                            Settings.importExportFileLocation = userDir + "\\Import and Export Files";
                        }
                    }
                }
                else
                {
                    if (Settings.importExportFileLocation.Length == 0)
                    {
                        Settings.importExportFileLocation = userDir + "\\Import and Export Files";
                    }
                }
            }
            catch (Exception exception)
            {
                if (Directory.Exists(userDir + "\\Import and Export Files"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Import and Export Files");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying import and export file samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            try
            {
                if (!Directory.Exists(userDir + "\\Spelling Templates"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    string samplesDir = GetCommonDataFolder() + "\\Spelling Templates\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Spelling Templates\\Default";
                    }
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Spelling Templates");
                        if (Settings.spellingTemplateLocation.Length == 0)
                        {
                            Settings.spellingTemplateLocation = userDir + "\\Spelling Templates";
                        }
                    }
                }
                else
                {
                    if (Settings.spellingTemplateLocation.Length == 0)
                    {
                        Settings.spellingTemplateLocation = userDir + "\\Spelling Templates";
                    }
                }
            }
            catch (Exception exception)
            {
                if (Directory.Exists(userDir + "\\Spelling Templates"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Spelling Templates");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying spelling template samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            try
            {
                // Seeding the Backups folder also fills an empty backupLocation, which is what
                // lets RunAutomaticBackup pass its empty-location check without the user picking a
                // folder.
                if (!Directory.Exists(userDir + "\\Backups"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    string samplesDir = GetCommonDataFolder() + "\\Backups\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Backups\\Default";
                    }
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Backups");
                        if (Settings.backupLocation.Length == 0)
                        {
                            Settings.backupLocation = userDir + "\\Backups";
                        }
                    }
                }
                else
                {
                    if (Settings.backupLocation.Length == 0)
                    {
                        Settings.backupLocation = userDir + "\\Backups";
                    }
                }
            }
            catch (Exception exception)
            {
                if (Directory.Exists(userDir + "\\Backups"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Backups");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying backup samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            try
            {
                // Enterprise data is seeded last; like backupLocation, enterpriseLocation has no
                // cached copy in CacheLocations.
                if (!Directory.Exists(userDir + "\\Enterprise"))
                {
                    // Find samples directory
                    string ultureString = System.Windows.Forms.Application.CurrentCulture.Name;
                    string samplesDir = GetCommonDataFolder() + "\\Enterprise\\" + ultureString;
                    if (!Directory.Exists(samplesDir))
                    {
                        samplesDir = GetCommonDataFolder() + "\\Enterprise\\Default";
                    }
                    if (Directory.Exists(samplesDir))
                    {
                        DirectoryHelper.CopyDirectory(samplesDir, userDir + "\\Enterprise");
                        if (Settings.enterpriseLocation.Length == 0)
                        {
                            Settings.enterpriseLocation = userDir + "\\Enterprise";
                        }
                    }
                }
                else
                {
                    if (Settings.enterpriseLocation.Length == 0)
                    {
                        Settings.enterpriseLocation = userDir + "\\Enterprise";
                    }
                }
            }
            catch (Exception exception)
            {
                if (Directory.Exists(userDir + "\\Enterprise"))
                {
                    DirectoryHelper.DeleteDirectory(userDir + "\\Enterprise");
                }
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error copying enterprise samples"), exception,
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        catch(Exception exception)
        {
            // The outer catch passes a MessageException to the caller only for failures whose
            // lowercased stack trace mentions a code access permission check; any other exception
            // ends here and startup goes on to the processor count and CacheLocations.
            if (exception.StackTrace.ToLower().Contains("codeaccesspermission")) throw new MessageException(Translator.Translate("You need to configure the code access security policy to allow execution as a full trust application"));
        }

        #region Number of Processors
        try
        {
            ProcessorCount = Environment.ProcessorCount;
        }
        catch (Exception)
        {
            ProcessorCount = 1;
        }
        #endregion

        // Snapshot the locations only after the seeding above has had the chance to fill them.
        CacheLocations();
    }

    /// <summary>
    /// Copies six of the location settings into the Cached fields; backupLocation and
    /// enterpriseLocation have no cached counterpart. Calling it again refreshes the snapshot from
    /// the current Settings.
    /// </summary>
    public static void CacheLocations()
    {
        CachedProjectLocation = Settings.projectLocation;
        CachedLibraryLocation = Settings.libraryLocation;
        CachedBitmapLocation = Settings.bitmapLocation;
        CachedImportExportTemplateLocation = Settings.importExportTemplateLocation;
        CachedImportExportFileLocation = Settings.importExportFileLocation;
        CachedSpellingTemplateLocation = Settings.spellingTemplateLocation;
    }

    /// <summary>
    /// Keeps the timer for later calls and applies the saved backupEnabled and backupInterval to it
    /// at once.
    /// </summary>
    public static void StartBackupTimer(System.Windows.Forms.Timer timer)
    {
        backupTimer = timer;

        ConfigureBackupTimer(Settings.backupEnabled, Settings.backupInterval);
    }

    /// <summary>
    /// Converts the interval from minutes to milliseconds and sets it only when it differs, with a
    /// floor of one minute. For example, 10 minutes gives 600000 ms, while 0.5 minutes gives 30000,
    /// which is raised to 60000.
    /// </summary>
    public static void ConfigureBackupTimer(bool enabled, double intervalMinutes)
    {
        // Enabled is written only when it differs from the requested state.
        if (backupTimer.Enabled != enabled)
        {
            backupTimer.Enabled = enabled;
        }

        // The cast truncates toward zero, so 1.5 minutes becomes 90000 ms and 0.00001 minutes
        // becomes 0 before the one-minute floor applies.
        if (backupTimer.Interval != (int)(60000 * intervalMinutes))
        {
            backupTimer.Interval = Math.Max((int)(60000 * intervalMinutes), 60000);
        }
    }

    /// <summary>
    /// Saves a copy of the current project into the backup folder. Checks run in a fixed order and
    /// each failure returns early: demo version with no message, then empty backup location,
    /// missing folder, the enterprise path, and finally a target file that is not writable.
    /// </summary>
    public static void RunAutomaticBackup()
    {
        if (LicenseManager.IsDemoVersion()) return;

        FaultTreeModel project = StartupManager.GetCurrentProject();

        string backupDir = Settings.backupLocation;
        if (backupDir.Length == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Project backup failed as a backup folder was not specified"), Translator.Translate("Automatic Project Backup"));
            return;
        }

        if (!System.IO.Directory.Exists(backupDir))
        {
            MessageHelper.ShowMessage(Translator.Translate("Project backup failed as the specified backup folder does not exist"), Translator.Translate("Automatic Project Backup"));
            return;
        }

        // When the enterprise service reports that the project can be edited, the backup is handed
        // to it and no file is written here.
        if (EnterpriseProjectService.CanEditProject(false))
        {
            EnterpriseProjectService.BackupProject();
            return;
        }
        
        // The backup keeps the project's own file name, so each run replaces the previous backup
        // of that project; a project with no file name yet is saved as the translated word Backup
        // plus the project file extension.
        string extension = "." + StartupManager.GetProjectFileExtension();
        string backupFileName = Translator.Translate("Backup") + extension;
        if (project.FileName.Length > 0)
        {
            backupFileName = System.IO.Path.GetFileName(project.FileName);
        }
        
        bool ok = false;
        string backupFileFullName = backupDir + "\\" + backupFileName;
        // Only a Writable state lets the save go ahead; any other state is reported to the user as
        // read-only or in use.
        ProjectFile.CatalogKind fileState = ProjectFile.GetAccessMode(backupFileFullName);
        if (fileState != ProjectFile.CatalogKind.Writable)
        {
            MessageHelper.ShowMessage(Translator.Translate("Project backup failed as backup file is read-only or in use"), Translator.Translate("Automatic Project Backup"));
            return;
        }

        // The wait cursor and a progress status are shown around the save, and the earlier status
        // text is put back afterwards whether the save succeeded or not.
        CursorManager.SetWaitCursors();
        string oldMessage = StatusDisplay.GetStatus();
        StatusDisplay.SetStatus(Translator.Translate("Automatic project backup in progress"));

        // A false result is reported as a write error; success ends without a message.
        ok = ProjectFile.SaveProject(project, backupFileFullName, null);

        CursorManager.ResetCursors();
        StatusDisplay.SetStatus(oldMessage);

        if (!ok)
        {
            MessageHelper.ShowMessage(Translator.Translate("Project backup failed - file write error"), Translator.Translate("Automatic Project Backup"));
            return;
        }


    }



    /// <summary>
    /// Copies the current program state into Settings and stores it through a new
    /// ApplicationUserSettings. The grid table is first turned back into its array form, matching
    /// ArrayToTable in Initialize.
    /// </summary>
    public static void SaveSettings()
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        Settings.gridLayoutArray.TableToArray();

        // The last project file name is recorded only while the project's SyncFinished flag is
        // false; otherwise the previously stored name stays.
        if (!project.SyncFinished)
        {
            Settings.lastProjectFileName = project.FileName;
        }
        // Only libraries with a file name are recorded, packed into consecutive slots: libraries
        // named a, an empty name and c are stored as a and c with noLastLibraries 2. Slots beyond
        // the new count keep old values but fall outside the count.
        int libraryCount = 0;
        for (int i = 0; i < StartupManager.GetLibraryCount(); i++)
        {
            if (StartupManager.GetLibrary(i).FileName.Length > 0)
            {
                Settings.lastLibraryName[libraryCount] = StartupManager.GetLibrary(i).FileName;
                libraryCount++;
            }
        }
        Settings.noLastLibraries = libraryCount;
        // Splitter distances from the workspace layout are saved together with the current license
        // connection details.
        Settings.lastVerticalSplitterDistance = WorkspaceLayout.OuterSplitter.SplitterDistance;
        Settings.lastHorizontalSplitterDistance = WorkspaceLayout.InnerSplitter.SplitterDistance;
        Settings.licenseIgnoreLegacy = true;
        Settings.licenseServerHostNameOrIPAddress = LicenseManager.CurrentLicense.serverHostNameOrIPAddress;
        Settings.licenseServerPortNumber = LicenseManager.CurrentLicense.serverPortNumber;
        Settings.licenseType = LicenseManager.CurrentLicense.type;
        Settings.licenseUseDefaultPortNumber = LicenseManager.CurrentLicense.useDefaultPortNumber;
        Settings.licenseDisableAutoCheckout = LicenseManager.CurrentLicense.disableAutoCheckout;
        // Storing the running version here is what the version check in Initialize compares
        // against on the next start.
        Settings.productVersion = GetProductVersion();

        ApplicationUserSettings applicationUserSettings = new ApplicationUserSettings();
        applicationUserSettings.Settings.Set(Settings);
        applicationUserSettings.Save();
    }

    /// <summary>
    /// Moves fileName to the front of the recent project list, keeping at most maxRecentProjects
    /// entries and no duplicates. Empty names are ignored, and a name that is already first leaves
    /// the list unchanged.
    /// </summary>
    public static void AddRecentProject(string fileName)
    {
        if (fileName.Length == 0) return;

        if (Settings.noRecentProjects > 0 && fileName == Settings.recentProjectName[0])
        {
            return;
        }

        int indexPreviousFile;
        for (indexPreviousFile = 0; indexPreviousFile < Settings.noRecentProjects; indexPreviousFile++)
        {
            if (fileName == Settings.recentProjectName[indexPreviousFile])
                break;
        }

        // If the name is already in the list, close the gap it leaves: with [A,B,C], adding B
        // moves C up to give [A,C] with the count reduced to 2.
        if (indexPreviousFile < Settings.noRecentProjects)
        {
            // Make room for new file name
            for (int i = indexPreviousFile + 1; i < Settings.noRecentProjects; i++)
            {
                Settings.recentProjectName[i - 1] = Settings.recentProjectName[i];
            }
            Settings.noRecentProjects--;
        }

        // Shift every entry one slot toward the end, dropping the last one when the list is full:
        // with maxRecentProjects 3 and [A,B,C], adding D skips i=2 so C is overwritten, giving
        // [D,A,B] after the insert.
        for (int i = Settings.noRecentProjects - 1; i >= 0; i--)
        {
            if (i < Settings.maxRecentProjects - 1)
            {
                Settings.recentProjectName[i + 1] = Settings.recentProjectName[i];
            }
        }

        Settings.recentProjectName[0] = fileName;
        Settings.noRecentProjects++;

        // The count can exceed the maximum by one only in the full-list case above, so it is
        // clamped back to the maximum.
        if (Settings.noRecentProjects > Settings.maxRecentProjects)
        {
            Settings.noRecentProjects = Settings.maxRecentProjects;
        }
    }

    /// <summary>
    /// Same most-recent-first logic as AddRecentProject, applied to the library list with its own
    /// count and maximum.
    /// </summary>
    public static void AddRecentLibrary(string fileName)
    {
        if (fileName.Length == 0) return;

        if (Settings.noRecentLibraries > 0 && fileName == Settings.recentLibraryName[0])
        {
            return;
        }

        int indexPreviousFile;
        for (indexPreviousFile = 0; indexPreviousFile < Settings.noRecentLibraries; indexPreviousFile++)
        {
            if (fileName == Settings.recentLibraryName[indexPreviousFile])
                break;
        }

        if (indexPreviousFile < Settings.noRecentLibraries)
        {
            // Make room for new file name
            for (int i = indexPreviousFile + 1; i < Settings.noRecentLibraries; i++)
            {
                Settings.recentLibraryName[i - 1] = Settings.recentLibraryName[i];
            }
            Settings.noRecentLibraries--;
        }

        for (int i = Settings.noRecentLibraries - 1; i >= 0; i--)
        {
            if (i < Settings.maxRecentLibraries - 1)
            {
                Settings.recentLibraryName[i + 1] = Settings.recentLibraryName[i];
            }
        }

        Settings.recentLibraryName[0] = fileName;
        Settings.noRecentLibraries++;

        if (Settings.noRecentLibraries > Settings.maxRecentLibraries)
        {
            Settings.noRecentLibraries = Settings.maxRecentLibraries;
        }
    }

    /// <summary>
    /// Fixed string used as the last segment of the user, common and local data folders, so every
    /// data path depends on this value.
    /// </summary>
    public static string GetDataVersion()
    {
        string rcmMatrixVersion = "14.0";
        return rcmMatrixVersion;
    }

    /// <summary>
    /// Version of the running application as reported by Windows Forms; Initialize compares it with
    /// the stored version and SaveSettings stores it.
    /// </summary>
    public static string GetProductVersion()
    {
        string fullVersion = Application.ProductVersion;
        return fullVersion;
    }

    public static string GetFormatVersion()
    {
        // Major.Minor
        string version = "14.0";
        return version;
    }

    /// <summary>
    /// Product name plus suffix; the suffix is empty, so this equals Application.ProductName. It is
    /// the path segment used both for the user folder in Initialize and by the data folder helpers.
    /// </summary>
    public static string GetProductFolderName()
    {
        string productString = Application.ProductName + GetProductNameSuffix();
        return productString;
    }

    /// <summary>
    /// Machine-wide data path made of CommonApplicationData, company name, product folder name and
    /// data version; Initialize looks for its sample folders beneath it.
    /// </summary>
    public static string GetCommonDataFolder()
    {
        string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        string samplesDir = appDataDir + "\\" + Application.CompanyName + "\\" +
                            GetProductFolderName() + "\\" + GetDataVersion();
        return samplesDir;
    }

    /// <summary>
    /// Same layout as GetCommonDataFolder, but rooted at the per-user LocalApplicationData folder.
    /// </summary>
    public static string GetLocalDataFolder()
    {
        string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        string samplesDir = appDataDir + "\\" + Application.CompanyName + "\\" +
                            GetProductFolderName() + "\\" + GetDataVersion();
        return samplesDir;
    }

    public static string GetProductNameSuffix()
    {
        return "";
    }
}
/// <summary>
/// Pairs a label with a location string and an integer order value, all as public fields.
/// </summary>
class NamedLocation
{
    public string Label;
    public string Location;
    public int Order;

    public NamedLocation(string label, string location, int order)
    {
        Label = label;
        Location = location;
        Order = order;
    }
    /// <summary>
    /// Copies all three fields from other into this instance, so other must not be null.
    /// </summary>
    public void CopyFrom(NamedLocation other)
    {
        Label = other.Label;
        Location = other.Location;
        Order = other.Order;
    }

}
