/*
 * Brings the values that items in a fault-tree model take from linked sources up to date, and
 * opens or selects a linked source on request. Each item in a link-capable table carries a
 * SearchState link whose Scope chooses the source: another item of the same model, an item in an
 * external project file or enterprise project, or a part in the parts library. The three
 * Update…Links entry points walk every table whose definition supports links and route each
 * matching item through a thin per-type wrapper into one shared worker per scope. Each worker
 * either writes source values into the item when applyValues is set, or only compares rounded
 * values and records agreement in the link's IsRegex flag. Links whose source cannot be found get
 * IsWholeWord set and, when disableMissing is set, are disabled. NavigateToItem reads the same
 * links to load an external project into the current model and select the linked item in the
 * trees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Static helper with no fields of its own. Every method works on the FaultTreeModel it is given
/// and on the SearchState link held by each linked item (Options, Bounds, Attributes or
/// Distribution, depending on the item's type).
/// </summary>
internal class ProjectSourceHelper
{
    /// <summary>
    /// Where a link takes its value from. The scope decides which SearchState members the workers
    /// read to find the source: Index and Target, Text and Pattern, or Prefix.
    /// </summary>
    public enum ProjectScope
    {
        /// <summary>
        /// Source is an item of the same model, addressed by link.Target and link.Index;
        /// UpdateThisProjectLinks and UpdateLinkedItemValues handle it.
        /// </summary>
        ThisProject,
        /// <summary>
        /// Source is an item in another project: link.Text holds the project path and link.Pattern
        /// the item's secondary id; IsCaseSensitive selects the enterprise service instead of a
        /// file on disk.
        /// </summary>
        ExternalProject,
        /// <summary>
        /// Source is a part in the parts library, looked up by link.Prefix either through the
        /// enterprise service or through the local library.
        /// </summary>
        PartsLibrary
    }

    /// <summary>
    /// Returns true for every slot; the slot argument is not inspected.
    /// </summary>
    public static bool CanNavigateTo(ObjectSlot slot)
    {
        return true;
    }

    /// <summary>
    /// Counts the members of ProjectScope through reflection, so the result is 3 as declared and
    /// follows the enum if members are added.
    /// </summary>
    public static int GetScopeCount()
    {
        return Enum.GetValues(typeof(ProjectSourceHelper.ProjectScope)).Length;
    }

    /// <summary>
    /// Maps each scope to its translated display text. The three checks are independent, and any
    /// value outside the declared members falls through to an empty string.
    /// </summary>
    public static string GetScopeLabel(ProjectSourceHelper.ProjectScope scope)
    {
        if (scope == ProjectSourceHelper.ProjectScope.ThisProject)
        {
            return Translator.Translate("This project");
        }
        if (scope == ProjectSourceHelper.ProjectScope.ExternalProject)
        {
            return Translator.Translate("External project");
        }
        if (scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
        {
            return Translator.Translate("Parts library");
        }
        return "";
    }

    /// <summary>
    /// Refreshes every item linked to the parts library in two passes. The first pass opens one
    /// library connection on the first PartsLibrary link it meets, then sets flags on every
    /// PartsLibrary link, enabled or not. The second pass runs only if that connection succeeded:
    /// it sends each enabled PartsLibrary link to ApplyPartsLibraryItem through the wrapper for its
    /// table's object type. Afterwards it resets FM-block caches and failure-model state when
    /// values changed, and closes the connection.
    /// </summary>
    public static void UpdatePartsLibraryLinks(FaultTreeModel model, bool applyValues, bool disableMissing)
    {
        bool fmBlocksChanged = false;
        bool failureModelsChanged = false;
        // Holds the result of the single connection attempt. It stays false if no PartsLibrary
        // link exists, which also makes the method return before reaching CloseConnection.
        bool connected = false;
        int tableCount = ProjectDataManager.GetTableCount();
        // Guards the attempt so that login or opening happens at most once, however many library
        // links the model holds.
        bool connectionTried = false;
        for (int i = 0; i < tableCount; i++)
        {
            // Table kinds are visited by casting each index from 0 to GetTableCount()-1 to
            // TableKind, so this walk assumes the enum values are contiguous from zero.
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
            if (table.SupportsLinks)
            {
                int itemCount = model.CountItems(table.ObjectKind);
                for (int j = 0; j < itemCount; j++)
                {
                    SearchState link = model.GetValueSet(table.ObjectKind, j);
                    // Disabled library links are also matched here; the IsEnabled filter only
                    // applies in the second pass.
                    if (link.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
                    {
                        // The enterprise route is taken when a licence level other than None is
                        // present and local-library use is not configured. The same condition in
                        // ApplyPartsLibraryItem decides between FetchPart and FindPartById, so the
                        // two must stay in step.
                        if (!connectionTried && ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.None && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
                        {
                            connected = EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm);
                            connectionTried = true;
                        }
                        else if (!connectionTried)
                        {
                            connected = PartsLibrary.OpenConnection();
                            connectionTried = true;
                        }
                        // Clears IsRegex and IsWholeWord before any comparison, so a link whose
                        // part is found but whose data type does not apply keeps both flags false.
                        // IsBackward records whether the connection attempt succeeded.
                        link.IsRegex = false;
                        link.IsWholeWord = false;
                        link.IsBackward = connected;
                        // The changed link is written back through SetValueSet so the model holds
                        // the updated flags.
                        model.SetValueSet(table.ObjectKind, j, link);
                    }
                }
            }
        }
        // Without a connection no part can be read, so the value pass is skipped entirely.
        if (!connected)
        {
            return;
        }
        // Second pass over the same tables, now applying or comparing library values for each
        // enabled PartsLibrary link.
        for (int k = 0; k < tableCount; k++)
        {
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)k);
            if (table.SupportsLinks)
            {
                int itemCount = model.CountItems(table.ObjectKind);
                for (int l = 0; l < itemCount; l++)
                {
                    SearchState link = model.GetValueSet(table.ObjectKind, l);
                    if (link.IsEnabled && link.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
                    {
                        if (connected)
                        {
                            bool changed = false;
                            // Dispatches on the table's object type; item l is fetched with the
                            // typed getter matching that type. Link-capable tables of any other
                            // type leave changed false.
                            if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK)
                            {
                                changed = ProjectSourceHelper.ApplyLibraryFmBlock(model, model.GetFmBlock(l), applyValues, disableMissing);
                            }
                            else
                            {
                                if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL)
                                {
                                    changed = ProjectSourceHelper.ApplyLibraryFailureModel(model, model.GetFailureModel(l), applyValues, disableMissing);
                                }
                                else
                                {
                                    if (table.ObjectKind == FaultTreeModel.ObjectType.SSAFAILURE)
                                    {
                                        changed = ProjectSourceHelper.ApplyLibrarySsaFailure(model, model.GetSsaFailure(l), applyValues, disableMissing);
                                    }
                                    else
                                    {
                                        if (table.ObjectKind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
                                        {
                                            changed = ProjectSourceHelper.ApplyLibraryAllocationBlock(model, model.GetAllocationBlock(l), applyValues, disableMissing);
                                        }
                                    }
                                }
                            }
                            // Only FM-block and failure-model changes are tracked, and only when
                            // values were actually written (applyValues); SSA-failure and
                            // allocation-block changes need no follow-up here.
                            if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK && applyValues && changed)
                            {
                                fmBlocksChanged = true;
                            }
                            if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL && applyValues && changed)
                            {
                                failureModelsChanged = true;
                            }
                        }
                    }
                }
            }
        }
        // Runs at most once after all items are processed. When both kinds changed, ClearCaches
        // runs before ResetAll.
        if (fmBlocksChanged)
        {
            model.ClearCaches();
        }
        if (failureModelsChanged)
        {
            model.ResetAll();
        }
        // Called at the end whichever route, enterprise login or local library, established the
        // connection.
        PartsLibrary.CloseConnection();
    }

    /// <summary>
    /// Refreshes items linked to external projects. It first gathers the distinct project paths
    /// that enabled external links name, then drops paths that cannot be reached. Each remaining
    /// project is loaded once into a scratch model, and every enabled link naming that path is
    /// updated from it through UpdateLinkedItemFromProject. FM-block and failure-model changes
    /// trigger a single cache reset and state reset at the end.
    /// </summary>
    public static void UpdateExternalProjectLinks(FaultTreeModel model, bool applyValues, bool disableMissing)
    {
        bool fmBlocksChanged = false;
        bool failureModelsChanged = false;
        // Parallel lists: entry k of isEnterprise tells whether projectPaths[k] is opened through
        // the enterprise service. Every add and remove below touches both lists at the same index
        // so they stay aligned.
        List<string> projectPaths = new List<string>();
        List<bool> isEnterprise = new List<bool>();
        int tableCount = ProjectDataManager.GetTableCount();
        for (int i = 0; i < tableCount; i++)
        {
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
            if (table.SupportsLinks)
            {
                int itemCount = model.CountItems(table.ObjectKind);
                for (int j = 0; j < itemCount; j++)
                {
                    SearchState link = model.GetValueSet(table.ObjectKind, j);
                    // Every external link, enabled or not, has IsRegex, IsWrapping and IsWholeWord
                    // cleared first. UpdateLinkedItemFromProject then sets IsWrapping again for
                    // each link it reaches, so afterwards IsWrapping is true only for links whose
                    // project could be opened.
                    if (link.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
                    {
                        link.IsRegex = false;
                        link.IsWrapping = false;
                        link.IsWholeWord = false;
                        model.SetValueSet(table.ObjectKind, j, link);
                    }
                    // Only enabled links with a non-empty path add to the project list; an empty
                    // Text never reaches the load step.
                    if (link.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && link.IsEnabled && link.Text.Length > 0)
                    {
                        bool found = false;
                        // Paths are compared case-insensitively, so "Plant.prj" and "PLANT.PRJ"
                        // count as one project. The loop keeps scanning after a match, but the
                        // outcome is the same.
                        for (int k = 0; k < projectPaths.Count; k++)
                        {
                            if (ValueConverter.CompareIgnoreCase(projectPaths[k], link.Text) == 0)
                            {
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            projectPaths.Add(link.Text);
                            // For duplicate paths the IsCaseSensitive value of the first link seen
                            // decides whether the path is treated as an enterprise project.
                            isEnterprise.Add(link.IsCaseSensitive);
                        }
                    }
                }
            }
        }
        // Walks backwards so that RemoveAt does not shift entries still to be visited. With three
        // paths where index 1 is dropped, indices 2 and 0 are still checked correctly.
        for (int l = projectPaths.Count - 1; l >= 0; l--)
        {
            // A file-based path is kept only if the file exists on disk at this moment.
            if (!isEnterprise[l] && !File.Exists(projectPaths[l]))
            {
                projectPaths.RemoveAt(l);
                isEnterprise.RemoveAt(l);
            }
            else
            {
                // An enterprise path is kept only when login succeeds and the project is
                // permitted. Login is attempted again for each enterprise path rather than once.
                if (isEnterprise[l] && (!EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm) || !EnterpriseProjectService.IsProjectPermitted(projectPaths[l])))
                {
                    projectPaths.RemoveAt(l);
                    isEnterprise.RemoveAt(l);
                }
            }
        }
        for (int m = 0; m < projectPaths.Count; m++)
        {
            // Each project is loaded into its own fresh model, so values from one external project
            // cannot leak into links that name another, and the current model is not replaced.
            FaultTreeModel sourceModel = new FaultTreeModel("");
            if (isEnterprise[m])
            {
                // A project that fails to open is skipped. Its links keep the cleared flags from
                // the first pass and are neither disabled nor marked missing.
                if (!EnterpriseProjectService.OpenProjectReadOnly(DiagramRenderer.ParentForm, projectPaths[m], sourceModel, false))
                {
                    continue;
                }
            }
            else
            {
                // The file's access mode is queried first and passed to LoadProject, so read-only
                // files are still readable as a source.
                ProjectFile.CatalogKind catalogKind = ProjectFile.GetAccessMode(projectPaths[m]);
                if (!ProjectFile.LoadProject(sourceModel, projectPaths[m], catalogKind, false, null))
                {
                    continue;
                }
            }
            // Every link-capable table of the current model is scanned again for each loaded
            // project, and only links whose Text equals this project's path, ignoring case, are
            // updated from it.
            for (int n = 0; n < tableCount; n++)
            {
                TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)n);
                if (table.SupportsLinks)
                {
                    int itemCount = model.CountItems(table.ObjectKind);
                    for (int index = 0; index < itemCount; index++)
                    {
                        SearchState link = model.GetValueSet(table.ObjectKind, index);
                        if (link.IsEnabled && link.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && ValueConverter.CompareIgnoreCase(projectPaths[m], link.Text) == 0)
                        {
                            bool changed = false;
                            if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK)
                            {
                                changed = ProjectSourceHelper.UpdateFmBlockFromProject(sourceModel, model, model.GetFmBlock(index), applyValues, disableMissing);
                            }
                            else
                            {
                                if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL)
                                {
                                    changed = ProjectSourceHelper.UpdateFailureModelFromProject(sourceModel, model, model.GetFailureModel(index), applyValues, disableMissing);
                                }
                                else
                                {
                                    if (table.ObjectKind == FaultTreeModel.ObjectType.SSAFAILURE)
                                    {
                                        changed = ProjectSourceHelper.UpdateSsaFailureFromProject(sourceModel, model, model.GetSsaFailure(index), applyValues, disableMissing);
                                    }
                                    else
                                    {
                                        if (table.ObjectKind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
                                        {
                                            changed = ProjectSourceHelper.UpdateAllocationBlockFromProject(sourceModel, model, model.GetAllocationBlock(index), applyValues, disableMissing);
                                        }
                                    }
                                }
                            }
                            // Change flags accumulate across all projects, so caches are reset
                            // once even when several projects supplied values.
                            if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK && applyValues && changed)
                            {
                                fmBlocksChanged = true;
                            }
                            if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL && applyValues && changed)
                            {
                                failureModelsChanged = true;
                            }
                        }
                    }
                }
            }
        }
        // When both kinds changed, ClearCaches runs before ResetAll, as in the other refresh
        // methods.
        if (fmBlocksChanged)
        {
            model.ClearCaches();
        }
        if (failureModelsChanged)
        {
            model.ResetAll();
        }
    }

    /// <summary>
    /// Refreshes items linked to other items of the same model. The first pass marks enabled
    /// ThisProject links whose Index is -1 as missing. The second pass updates every enabled
    /// ThisProject link that still has a target through the matching UpdateXxxValues wrapper, then
    /// resets FM-block caches and failure-model state if values were written.
    /// </summary>
    public static void UpdateThisProjectLinks(FaultTreeModel model, bool applyValues, bool disableMissing)
    {
        int tableCount = ProjectDataManager.GetTableCount();
        for (int i = 0; i < tableCount; i++)
        {
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
            if (table.SupportsLinks)
            {
                int itemCount = model.CountItems(table.ObjectKind);
                for (int j = 0; j < itemCount; j++)
                {
                    SearchState link = model.GetValueSet(table.ObjectKind, j);
                    // An Index of -1 means the link's target cannot be found in this model, so the
                    // link is marked missing.
                    if (link.Scope == ProjectSourceHelper.ProjectScope.ThisProject && link.IsEnabled && link.Index == -1)
                    {
                        if (disableMissing)
                        {
                            link.IsEnabled = false;
                        }
                        // IsWholeWord is set whether or not the link is disabled; the second pass
                        // skips links with this flag.
                        link.IsWholeWord = true;
                    }
                }
            }
        }
        bool fmBlocksChanged = false;
        bool failureModelsChanged = false;
        for (int k = 0; k < tableCount; k++)
        {
            TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)k);
            if (table.SupportsLinks)
            {
                int itemCount = model.CountItems(table.ObjectKind);
                for (int l = 0; l < itemCount; l++)
                {
                    SearchState link = model.GetValueSet(table.ObjectKind, l);
                    // The same four conditions are checked again inside UpdateLinkedItemValues, so
                    // calling a wrapper directly gives the same filtering.
                    if (link.IsEnabled && link.Scope == ProjectSourceHelper.ProjectScope.ThisProject && !link.IsWholeWord && link.Index != -1)
                    {
                        bool changed = false;
                        if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK)
                        {
                            changed = ProjectSourceHelper.UpdateFmBlockValues(model, model.GetFmBlock(l), applyValues);
                        }
                        else
                        {
                            if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL)
                            {
                                changed = ProjectSourceHelper.UpdateFailureModelValues(model, model.GetFailureModel(l), applyValues);
                            }
                            else
                            {
                                if (table.ObjectKind == FaultTreeModel.ObjectType.SSAFAILURE)
                                {
                                    changed = ProjectSourceHelper.UpdateSsaFailureValues(model, model.GetSsaFailure(l), applyValues);
                                }
                                else
                                {
                                    if (table.ObjectKind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
                                    {
                                        changed = ProjectSourceHelper.UpdateAllocationBlockValues(model, model.GetAllocationBlock(l), applyValues);
                                    }
                                }
                            }
                        }
                        if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK && applyValues && changed)
                        {
                            fmBlocksChanged = true;
                        }
                        if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL && applyValues && changed)
                        {
                            failureModelsChanged = true;
                        }
                    }
                }
            }
        }
        // When both kinds changed, ClearCaches runs before ResetAll, matching the other two
        // refresh methods.
        if (fmBlocksChanged)
        {
            model.ClearCaches();
        }
        if (failureModelsChanged)
        {
            model.ResetAll();
        }
    }

    /// <summary>
    /// Each of these wrappers passes its one item into the matching slot of UpdateLinkedItemValues
    /// and null into the other three; the worker then finds the item's type from whichever argument
    /// is non-null.
    /// </summary>
    public static bool UpdateFmBlockValues(FaultTreeModel model, ModelData fmBlock, bool applyValues)
    {
        return ProjectSourceHelper.UpdateLinkedItemValues(model, fmBlock, null, null, null, applyValues);
    }

    /// <summary>
    /// Failure models keep their link in Bounds, so the worker reads that member for this slot.
    /// </summary>
    public static bool UpdateFailureModelValues(FaultTreeModel model, RuleGroup failureModel, bool applyValues)
    {
        return ProjectSourceHelper.UpdateLinkedItemValues(model, null, failureModel, null, null, applyValues);
    }

    /// <summary>
    /// SSA failures keep their link in Attributes and take their source value through
    /// AnalysisHelpers.GetModelValue.
    /// </summary>
    public static bool UpdateSsaFailureValues(FaultTreeModel model, EventNode2 ssaFailure, bool applyValues)
    {
        return ProjectSourceHelper.UpdateLinkedItemValues(model, null, null, ssaFailure, null, applyValues);
    }

    /// <summary>
    /// Allocation blocks keep their link in Distribution, take their source value as an object
    /// failure rate, and trigger ModelSolver.UpdateRates when written.
    /// </summary>
    public static bool UpdateAllocationBlockValues(FaultTreeModel model, EventParameters allocationBlock, bool applyValues)
    {
        return ProjectSourceHelper.UpdateLinkedItemValues(model, null, null, null, allocationBlock, applyValues);
    }

    /// <summary>
    /// Copies or compares values from a same-model target item into one linked item. The first
    /// non-null of fmBlock, failureModel, ssaFailure and allocationBlock decides which link member
    /// is read and which object type the target is. The main value is read from link.Target and
    /// link.Index, converted between rate units, and then written or compared. Extra steps handle
    /// repair time, mode ratio with coverages, and quantity. The return value is true only when
    /// applyValues is set and at least one field actually changed.
    /// </summary>
    public static bool UpdateLinkedItemValues(FaultTreeModel model, ModelData fmBlock, RuleGroup failureModel, EventNode2 ssaFailure, EventParameters allocationBlock, bool applyValues)
    {
        bool result = false;
        SearchState link;
        FaultTreeModel.ObjectType objectType;
        // Checks run in the order FM block, failure model, SSA failure, allocation block; if all
        // four are null the method returns false without touching anything.
        if (fmBlock != null)
        {
            link = fmBlock.Options;
            objectType = FaultTreeModel.ObjectType.FMBLOCK;
        }
        else
        {
            if (failureModel != null)
            {
                link = failureModel.Bounds;
                objectType = FaultTreeModel.ObjectType.FAILUREMODEL;
            }
            else
            {
                if (ssaFailure != null)
                {
                    link = ssaFailure.Attributes;
                    objectType = FaultTreeModel.ObjectType.SSAFAILURE;
                }
                else
                {
                    if (allocationBlock != null)
                    {
                        link = allocationBlock.Distribution;
                        objectType = FaultTreeModel.ObjectType.ALLOCATIONBLOCK;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
        }
        // Only enabled, same-model links that have a target and are not marked missing are
        // processed; any other link returns false and is left unchanged.
        if (link.IsEnabled && link.Scope == ProjectSourceHelper.ProjectScope.ThisProject && !link.IsWholeWord && link.Index != -1)
        {
            // GetNumber supplies the value for FM-block and failure-model items. SSA failures and
            // allocation blocks replace it with a computed model value or object failure rate for
            // the same target.
            double value = model.GetNumber(link.Target, link.Index);
            if (ssaFailure != null)
            {
                value = AnalysisHelpers.GetModelValue(model, link.Target, link.Index);
            }
            else
            {
                if (allocationBlock != null)
                {
                    value = AnalysisHelpers2.GetObjectFailureRate(model, link.Target, link.Index);
                }
            }
            // sourceUnit is the rate unit of the target's object type, and targetUnit below is
            // that of the linked item's own type.
            AnalysisState.RateUnit sourceUnit = model.GetItemKind(link.Target);
            double currentValue = 0.0;
            if (fmBlock != null)
            {
                currentValue = fmBlock.Baseline;
            }
            else
            {
                if (failureModel != null)
                {
                    currentValue = failureModel.Settings.FailureRate;
                }
                else
                {
                    if (ssaFailure != null)
                    {
                        currentValue = ssaFailure.Value;
                    }
                    else
                    {
                        if (allocationBlock != null)
                        {
                            currentValue = allocationBlock.Deviation;
                        }
                    }
                }
            }
            // With SnapToGuides set, a failure model takes on the source unit, and targets of type
            // GATE, FAILUREMODEL, RBDBLOCK or MARKOVMODEL have their source unit treated as the
            // target unit. Either way both ends get the same unit before the factor is looked up.
            AnalysisState.RateUnit targetUnit = model.GetItemKind(objectType);
            if (model.SnapToGuides && failureModel != null)
            {
                targetUnit = sourceUnit;
            }
            if (model.SnapToGuides && (link.Target == FaultTreeModel.ObjectType.GATE || link.Target == FaultTreeModel.ObjectType.FAILUREMODEL || link.Target == FaultTreeModel.ObjectType.RBDBLOCK || link.Target == FaultTreeModel.ObjectType.MARKOVMODEL))
            {
                sourceUnit = targetUnit;
            }
            // Conversion and rounding happen only when units differ. Assuming a factor of 1000, a
            // source value of 0.0025 becomes 2.5, rounded with Digits6 precision.
            double rateFactor = FaultTreeModel.GetRateConversionFactor(sourceUnit, targetUnit);
            if (rateFactor != 1.0)
            {
                value = ValueConverter.RoundToDigits(value * rateFactor, ValueConverter.DigitPrecision.Digits6);
            }
            // In apply mode the converted value is compared exactly with the current field and
            // written only if different; since one item argument is non-null, at most one branch
            // of this chain can fire.
            if (applyValues)
            {
                if (fmBlock != null && fmBlock.Baseline != value)
                {
                    fmBlock.Baseline = value;
                    result = true;
                }
                else
                {
                    if (failureModel != null && failureModel.Settings.FailureRate != value)
                    {
                        failureModel.Settings.FailureRate = value;
                        result = true;
                    }
                    else
                    {
                        if (ssaFailure != null && ssaFailure.Value != value)
                        {
                            ssaFailure.Value = value;
                            result = true;
                        }
                        else
                        {
                            if (allocationBlock != null && allocationBlock.Deviation != value)
                            {
                                allocationBlock.Deviation = value;
                                // Writing an allocation block's Deviation recomputes dependent
                                // rates at once through ModelSolver.UpdateRates.
                                ModelSolver.UpdateRates(model, allocationBlock);
                                result = true;
                            }
                        }
                    }
                }
                // After applying, IsRegex is set true whether or not anything changed.
                link.IsRegex = true;
            }
            else
            {
                // In compare mode both sides are rounded with Digits6 precision before the
                // equality test, so tiny floating differences do not clear IsRegex.
                value = ValueConverter.RoundToDigits(value, ValueConverter.DigitPrecision.Digits6);
                currentValue = ValueConverter.RoundToDigits(currentValue, ValueConverter.DigitPrecision.Digits6);
                if (value == currentValue)
                {
                    link.IsRegex = true;
                }
                else
                {
                    link.IsRegex = false;
                }
            }
            // Repair time is synchronised only when SyncUpgrading is on, the linked item is a
            // failure model, and the target is neither an FM block nor an FM mode.
            if (model.SyncUpgrading && link.Target != FaultTreeModel.ObjectType.FMBLOCK && link.Target != FaultTreeModel.ObjectType.FMMODE && failureModel != null)
            {
                double repairValue = model.GetSecondaryNumber(link.Target, link.Index);
                AnalysisState.RateMode sourceTime = model.GetItemScope(link.Target);
                double currentRepair = failureModel.Settings.Mttr;
                AnalysisState.RateMode targetTime = model.GetItemScope(objectType);
                // The repair value is scaled by the factor between the target's time mode and the
                // failure model's time mode; with equal modes it is used unchanged.
                double timeFactor = FaultTreeModel.GetTimeConversionFactor(sourceTime, targetTime);
                if (timeFactor != 1.0)
                {
                    repairValue = ValueConverter.RoundToDigits(repairValue * timeFactor, ValueConverter.DigitPrecision.Digits6);
                }
                if (applyValues)
                {
                    if (failureModel.Settings.Mttr != repairValue)
                    {
                        failureModel.Settings.Mttr = repairValue;
                        result = true;
                    }
                }
                else
                {
                    // Compare mode can only clear IsRegex here; a matching repair time leaves the
                    // flag as the main value comparison set it.
                    repairValue = ValueConverter.RoundToDigits(repairValue, ValueConverter.DigitPrecision.Digits6);
                    currentRepair = ValueConverter.RoundToDigits(currentRepair, ValueConverter.DigitPrecision.Digits6);
                    if (repairValue != currentRepair)
                    {
                        link.IsRegex = false;
                    }
                }
            }
            // When a failure model is linked to an FM mode or FM block, mode ratio, diagnostic
            // coverage and latent coverage are carried into its MissionTime, MinValue and
            // MaxValue.
            if ((link.Target == FaultTreeModel.ObjectType.FMMODE || link.Target == FaultTreeModel.ObjectType.FMBLOCK) && failureModel != null)
            {
                double modeRatio = 0.0;
                double diagnosticCoverage = 0.0;
                double latentCoverage = 0.0;
                if (link.Target == FaultTreeModel.ObjectType.FMMODE)
                {
                    FmMode fmMode = model.GetFmMode(link.Index);
                    modeRatio = fmMode.ModeRatio;
                    diagnosticCoverage = fmMode.DiagnosticCoverage;
                    latentCoverage = fmMode.LatentCoverage;
                    // A mode whose Channel is No contributes zero for both coverage values,
                    // whatever the mode stores.
                    if (fmMode.Channel == FmMode.ChannelKind.No)
                    {
                        diagnosticCoverage = 0.0;
                        latentCoverage = 0.0;
                    }
                }
                else
                {
                    if (link.Target == FaultTreeModel.ObjectType.FMBLOCK)
                    {
                        // Percentages are derived from the block's coefficients, each guarded
                        // against a zero divisor, in which case it stays 0. With Baseline 8,
                        // Coefficient10 2, Coefficient7 4, Coefficient5 3 and Coefficient8 1, the
                        // mode ratio is 25, diagnostic coverage 75 and latent coverage 50.
                        ModelData sourceBlock = model.GetFmBlock(link.Index);
                        if (sourceBlock.Baseline != 0.0)
                        {
                            modeRatio = 100.0 * sourceBlock.Coefficient10 / sourceBlock.Baseline;
                        }
                        if (sourceBlock.Coefficient7 != 0.0)
                        {
                            diagnosticCoverage = 100.0 * sourceBlock.Coefficient5 / sourceBlock.Coefficient7;
                        }
                        if (sourceBlock.Coefficient10 != 0.0)
                        {
                            latentCoverage = 100.0 * sourceBlock.Coefficient8 / sourceBlock.Coefficient10;
                        }
                        modeRatio = ValueConverter.RoundToDigits(modeRatio, ValueConverter.DigitPrecision.Digits6);
                        diagnosticCoverage = ValueConverter.RoundToDigits(diagnosticCoverage, ValueConverter.DigitPrecision.Digits6);
                        latentCoverage = ValueConverter.RoundToDigits(latentCoverage, ValueConverter.DigitPrecision.Digits6);
                    }
                }
                // In apply mode any differing field makes the result true, and all three fields
                // are then overwritten together.
                if (applyValues)
                {
                    if (failureModel.Settings.MissionTime != modeRatio)
                    {
                        result = true;
                    }
                    if (failureModel.Settings.MinValue != diagnosticCoverage)
                    {
                        result = true;
                    }
                    if (failureModel.Settings.MaxValue != latentCoverage)
                    {
                        result = true;
                    }
                    failureModel.Settings.MissionTime = modeRatio;
                    failureModel.Settings.MinValue = diagnosticCoverage;
                    failureModel.Settings.MaxValue = latentCoverage;
                }
                else
                {
                    // In compare mode the three fields are checked only for failure models of kind
                    // Iec61508 or Iec61508Ft; other kinds keep IsRegex as set by the rate
                    // comparison.
                    if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
                    {
                        if (failureModel.Settings.MissionTime != modeRatio)
                        {
                            link.IsRegex = false;
                        }
                        if (failureModel.Settings.MinValue != diagnosticCoverage)
                        {
                            link.IsRegex = false;
                        }
                        if (failureModel.Settings.MaxValue != latentCoverage)
                        {
                            link.IsRegex = false;
                        }
                    }
                }
            }
            // A PD-block target supplies a quantity. The Quantity parameter's Rank is used when
            // that parameter is selected, otherwise 1, and it goes into the FM block's Scale.
            if (link.Target == FaultTreeModel.ObjectType.PDBLOCK && fmBlock != null)
            {
                RbdBlock pdBlock = model.GetPdBlock(link.Index);
                int quantity = 1;
                RankedEntry parameter = CodeRegistry.FindParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
                if (parameter.IsSelected)
                {
                    quantity = parameter.Rank;
                }
                int currentQuantity = fmBlock.Scale;
                if (applyValues)
                {
                    if (fmBlock.Scale != quantity)
                    {
                        fmBlock.Scale = quantity;
                        result = true;
                    }
                }
                else
                {
                    if (quantity != currentQuantity)
                    {
                        link.IsRegex = false;
                    }
                }
            }
            // Same quantity rule as above, written into the allocation block's Type field instead
            // of Scale.
            if (link.Target == FaultTreeModel.ObjectType.PDBLOCK && allocationBlock != null)
            {
                RbdBlock pdBlock = model.GetPdBlock(link.Index);
                int quantity = 1;
                RankedEntry parameter = CodeRegistry.FindParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
                if (parameter.IsSelected)
                {
                    quantity = parameter.Rank;
                }
                int currentQuantity = allocationBlock.Type;
                if (applyValues)
                {
                    if (allocationBlock.Type != quantity)
                    {
                        allocationBlock.Type = quantity;
                        result = true;
                    }
                }
                else
                {
                    if (quantity != currentQuantity)
                    {
                        link.IsRegex = false;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// These wrappers fill one slot of UpdateLinkedItemFromProject and pass null for the others,
    /// along with the loaded source model and the current model.
    /// </summary>
    public static bool UpdateFmBlockFromProject(FaultTreeModel sourceModel, FaultTreeModel model, ModelData fmBlock, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.UpdateLinkedItemFromProject(sourceModel, model, fmBlock, null, null, null, applyValues, disableMissing);
    }

    public static bool UpdateFailureModelFromProject(FaultTreeModel sourceModel, FaultTreeModel model, RuleGroup failureModel, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.UpdateLinkedItemFromProject(sourceModel, model, null, failureModel, null, null, applyValues, disableMissing);
    }

    public static bool UpdateSsaFailureFromProject(FaultTreeModel sourceModel, FaultTreeModel model, EventNode2 ssaFailure, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.UpdateLinkedItemFromProject(sourceModel, model, null, null, ssaFailure, null, applyValues, disableMissing);
    }

    public static bool UpdateAllocationBlockFromProject(FaultTreeModel sourceModel, FaultTreeModel model, EventParameters allocationBlock, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.UpdateLinkedItemFromProject(sourceModel, model, null, null, null, allocationBlock, applyValues, disableMissing);
    }

    /// <summary>
    /// Copies or compares values from an item in a loaded external project into one linked item of
    /// the current model. The source item is found by the link's Pattern in sourceModel. An
    /// SSA-failure target, a failure-model target and all other targets each follow a separate
    /// path. A source that cannot be found marks the link missing. The return value is true only
    /// when applyValues is set and a field changed.
    /// </summary>
    public static bool UpdateLinkedItemFromProject(FaultTreeModel sourceModel, FaultTreeModel model, ModelData fmBlock, RuleGroup failureModel, EventNode2 ssaFailure, EventParameters allocationBlock, bool applyValues, bool disableMissing)
    {
        bool result = false;
        SearchState link;
        FaultTreeModel.ObjectType objectType;
        if (fmBlock != null)
        {
            link = fmBlock.Options;
            objectType = FaultTreeModel.ObjectType.FMBLOCK;
        }
        else
        {
            if (failureModel != null)
            {
                link = failureModel.Bounds;
                objectType = FaultTreeModel.ObjectType.FAILUREMODEL;
            }
            else
            {
                if (ssaFailure != null)
                {
                    link = ssaFailure.Attributes;
                    objectType = FaultTreeModel.ObjectType.SSAFAILURE;
                }
                else
                {
                    if (allocationBlock != null)
                    {
                        link = allocationBlock.Distribution;
                        objectType = FaultTreeModel.ObjectType.ALLOCATIONBLOCK;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
        }
        // IsWrapping is set for every link that reaches this worker, found or not;
        // UpdateExternalProjectLinks cleared it beforehand.
        link.IsWrapping = true;
        // Items are matched by secondary id (link.Pattern) rather than by index, since indices in
        // another project's model need not match those of the current one.
        int sourceIndex = sourceModel.ResolveSecondaryId(link.Target, link.Pattern);
        if (sourceIndex != -1)
        {
            // An SSA failure linked to another SSA failure copies the computed model value without
            // unit conversion. In apply mode the value is assigned directly and result is left
            // false.
            if (link.Target == FaultTreeModel.ObjectType.SSAFAILURE && ssaFailure != null)
            {
                double sourceValue = AnalysisHelpers.GetModelValue(sourceModel, link.Target, sourceIndex);
                if (applyValues)
                {
                    ssaFailure.Value = sourceValue;
                    link.IsRegex = true;
                }
                else
                {
                    double roundedSource = ValueConverter.RoundToDigits(sourceValue, ValueConverter.DigitPrecision.Digits6);
                    double roundedCurrent = ValueConverter.RoundToDigits(ssaFailure.Value, ValueConverter.DigitPrecision.Digits6);
                    if (roundedSource == roundedCurrent)
                    {
                        link.IsRegex = true;
                    }
                    else
                    {
                        link.IsRegex = false;
                    }
                }
            }
            else
            {
                // A failure model linked to another failure model copies the whole
                // ReliabilityModel. Rate-like fields are multiplied by the rate factor, time-like
                // fields are divided by it, and repair times are scaled by the time factor.
                if (link.Target == FaultTreeModel.ObjectType.FAILUREMODEL && failureModel != null)
                {
                    RuleGroup sourceFailureModel = sourceModel.GetFailureModel(sourceIndex);
                    AnalysisState.RateUnit sourceUnit = sourceModel.GetItemKind(FaultTreeModel.ObjectType.FAILUREMODEL);
                    AnalysisState.RateUnit targetUnit = model.GetItemKind(FaultTreeModel.ObjectType.FAILUREMODEL);
                    // With SnapToGuides set on the current model, both unit and time mode adopt
                    // the source's values, so the source parameters are carried over on the
                    // source's own scale.
                    if (model.SnapToGuides)
                    {
                        targetUnit = sourceUnit;
                    }
                    double rateFactor = FaultTreeModel.GetRateConversionFactor(sourceUnit, targetUnit);
                    AnalysisState.RateMode sourceTime = sourceModel.GetItemScope(link.Target);
                    AnalysisState.RateMode targetTime = model.GetItemScope(objectType);
                    if (model.SnapToGuides)
                    {
                        targetTime = sourceTime;
                    }
                    double timeFactor = FaultTreeModel.GetTimeConversionFactor(sourceTime, targetTime);
                    // Conversion works on a copy so the source project's model is not altered and
                    // the current settings can still be compared before being replaced.
                    ReliabilityModel converted = new ReliabilityModel();
                    converted.CopyFrom(sourceFailureModel.Settings);
                    // Assuming a rate factor of 1000, a FailureRate of 0.002 becomes 2 while an
                    // Mttf of 500 becomes 0.5; each field is rounded with Digits6 precision.
                    if (rateFactor != 1.0)
                    {
                        converted.ScaleParameter = ValueConverter.RoundToDigits(converted.ScaleParameter / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.ScaleDeviation = ValueConverter.RoundToDigits(converted.ScaleDeviation / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.WeightFactor = ValueConverter.RoundToDigits(converted.WeightFactor * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.WeightFactorDeviation = ValueConverter.RoundToDigits(converted.WeightFactorDeviation * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.FailureRate = ValueConverter.RoundToDigits(converted.FailureRate * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.FailureRateDeviation = ValueConverter.RoundToDigits(converted.FailureRateDeviation * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.ShapeDeviation = ValueConverter.RoundToDigits(converted.ShapeDeviation / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.Mttf = ValueConverter.RoundToDigits(converted.Mttf / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.MttfDeviation = ValueConverter.RoundToDigits(converted.MttfDeviation / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        for (int i = 0; i < converted.CoefficientMins.Length; i++)
                        {
                            converted.CoefficientMins[i] = ValueConverter.RoundToDigits(converted.CoefficientMins[i] * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        }
                        converted.RepairRate = ValueConverter.RoundToDigits(converted.RepairRate * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.RepairRateDeviation = ValueConverter.RoundToDigits(converted.RepairRateDeviation * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.Sigma = ValueConverter.RoundToDigits(converted.Sigma * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.SigmaDeviation = ValueConverter.RoundToDigits(converted.SigmaDeviation * rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.Tau = ValueConverter.RoundToDigits(converted.Tau / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.TestInterval = ValueConverter.RoundToDigits(converted.TestInterval / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.Duration = ValueConverter.RoundToDigits(converted.Duration / rateFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.StdDeviation = ValueConverter.RoundToDigits(converted.StdDeviation / rateFactor, ValueConverter.DigitPrecision.Digits6);
                    }
                    // Only Mttr and its deviation depend on the time mode; the rate factor does
                    // not touch them.
                    if (timeFactor != 1.0)
                    {
                        converted.Mttr = ValueConverter.RoundToDigits(converted.Mttr * timeFactor, ValueConverter.DigitPrecision.Digits6);
                        converted.MttrDeviation = ValueConverter.RoundToDigits(converted.MttrDeviation * timeFactor, ValueConverter.DigitPrecision.Digits6);
                    }
                    // result is true when the converted parameters differ from the current ones,
                    // computed before CopyFrom replaces them; IsRegex is then set true.
                    if (applyValues)
                    {
                        result = !failureModel.Settings.MatchesParameters(converted);
                        failureModel.Settings.CopyFrom(converted);
                        link.IsRegex = true;
                    }
                    else
                    {
                        // Compare mode relies on MatchesParameters alone, without the Digits6
                        // rounding the other paths apply.
                        link.IsRegex = failureModel.Settings.MatchesParameters(converted);
                    }
                }
                else
                {
                    // For other target types the main value is handled as in
                    // UpdateLinkedItemValues, but read from sourceModel at the resolved index.
                    double value = sourceModel.GetNumber(link.Target, sourceIndex);
                    if (ssaFailure != null)
                    {
                        value = AnalysisHelpers.GetModelValue(sourceModel, link.Target, sourceIndex);
                    }
                    AnalysisState.RateUnit sourceUnit = sourceModel.GetItemKind(link.Target);
                    double currentValue = 0.0;
                    if (fmBlock != null)
                    {
                        currentValue = fmBlock.Baseline;
                    }
                    else
                    {
                        if (failureModel != null)
                        {
                            currentValue = failureModel.Settings.FailureRate;
                        }
                        else
                        {
                            if (ssaFailure != null)
                            {
                                currentValue = ssaFailure.Value;
                            }
                            else
                            {
                                if (allocationBlock != null)
                                {
                                    currentValue = allocationBlock.Deviation;
                                }
                            }
                        }
                    }
                    AnalysisState.RateUnit targetUnit = model.GetItemKind(objectType);
                    // The unit override for the target applies when the item is a failure model or
                    // generic parameter and the current model has SnapToGuides set; the source
                    // override uses the source model's own SnapToGuides flag.
                    if (model.SnapToGuides && (objectType == FaultTreeModel.ObjectType.FAILUREMODEL || objectType == FaultTreeModel.ObjectType.GENERICPARAMETER))
                    {
                        targetUnit = sourceUnit;
                    }
                    if (sourceModel.SnapToGuides && (link.Target == FaultTreeModel.ObjectType.GATE || link.Target == FaultTreeModel.ObjectType.FAILUREMODEL || link.Target == FaultTreeModel.ObjectType.RBDBLOCK || link.Target == FaultTreeModel.ObjectType.MARKOVMODEL))
                    {
                        sourceUnit = targetUnit;
                    }
                    double rateFactor = FaultTreeModel.GetRateConversionFactor(sourceUnit, targetUnit);
                    if (rateFactor != 1.0)
                    {
                        value = ValueConverter.RoundToDigits(value * rateFactor, ValueConverter.DigitPrecision.Digits6);
                    }
                    // Apply mode writes the converted value only where it differs and then sets
                    // IsRegex true; compare mode rounds both sides with Digits6 precision before
                    // testing.
                    if (applyValues)
                    {
                        if (fmBlock != null && fmBlock.Baseline != value)
                        {
                            fmBlock.Baseline = value;
                            result = true;
                        }
                        else
                        {
                            if (failureModel != null && failureModel.Settings.FailureRate != value)
                            {
                                failureModel.Settings.FailureRate = value;
                                result = true;
                            }
                            else
                            {
                                if (ssaFailure != null && ssaFailure.Value != value)
                                {
                                    ssaFailure.Value = value;
                                    result = true;
                                }
                                else
                                {
                                    if (allocationBlock != null && allocationBlock.Deviation != value)
                                    {
                                        allocationBlock.Deviation = value;
                                        ModelSolver.UpdateRates(model, allocationBlock);
                                        result = true;
                                    }
                                }
                            }
                        }
                        link.IsRegex = true;
                    }
                    else
                    {
                        value = ValueConverter.RoundToDigits(value, ValueConverter.DigitPrecision.Digits6);
                        currentValue = ValueConverter.RoundToDigits(currentValue, ValueConverter.DigitPrecision.Digits6);
                        if (value == currentValue)
                        {
                            link.IsRegex = true;
                        }
                        else
                        {
                            link.IsRegex = false;
                        }
                    }
                    // Repair time is synced under the same conditions as in the same-project path,
                    // with SSA-failure targets also excluded.
                    if (model.SyncUpgrading && link.Target != FaultTreeModel.ObjectType.FMBLOCK && link.Target != FaultTreeModel.ObjectType.FMMODE && link.Target != FaultTreeModel.ObjectType.SSAFAILURE && failureModel != null)
                    {
                        double repairValue = sourceModel.GetSecondaryNumber(link.Target, sourceIndex);
                        AnalysisState.RateMode sourceTime = sourceModel.GetItemScope(link.Target);
                        double currentRepair = failureModel.Settings.Mttr;
                        AnalysisState.RateMode targetTime = model.GetItemScope(objectType);
                        // With SnapToGuides on, the target time mode takes the source's mode, so
                        // the repair value is copied on the source's own time scale.
                        if (model.SnapToGuides)
                        {
                            targetTime = sourceTime;
                        }
                        double timeFactor = FaultTreeModel.GetTimeConversionFactor(sourceTime, targetTime);
                        if (timeFactor != 1.0)
                        {
                            repairValue = ValueConverter.RoundToDigits(repairValue * timeFactor, ValueConverter.DigitPrecision.Digits6);
                        }
                        if (applyValues)
                        {
                            if (failureModel.Settings.Mttr != repairValue)
                            {
                                failureModel.Settings.Mttr = repairValue;
                                result = true;
                            }
                        }
                        else
                        {
                            repairValue = ValueConverter.RoundToDigits(repairValue, ValueConverter.DigitPrecision.Digits6);
                            currentRepair = ValueConverter.RoundToDigits(currentRepair, ValueConverter.DigitPrecision.Digits6);
                            if (repairValue != currentRepair)
                            {
                                link.IsRegex = false;
                            }
                        }
                    }
                    // Only an FM-mode target supplies mode ratio and coverages here, copied as
                    // stored in the source mode with no Channel adjustment.
                    if (link.Target == FaultTreeModel.ObjectType.FMMODE && failureModel != null)
                    {
                        FmMode fmMode = sourceModel.GetFmMode(sourceIndex);
                        // In apply mode any differing field makes the result true, and all three
                        // fields are then overwritten.
                        if (applyValues)
                        {
                            if (failureModel.Settings.MissionTime != fmMode.ModeRatio)
                            {
                                result = true;
                            }
                            if (failureModel.Settings.MinValue != fmMode.DiagnosticCoverage)
                            {
                                result = true;
                            }
                            if (failureModel.Settings.MaxValue != fmMode.LatentCoverage)
                            {
                                result = true;
                            }
                            failureModel.Settings.MissionTime = fmMode.ModeRatio;
                            failureModel.Settings.MinValue = fmMode.DiagnosticCoverage;
                            failureModel.Settings.MaxValue = fmMode.LatentCoverage;
                        }
                        else
                        {
                            // Compare mode checks these fields only for failure models of kind
                            // Iec61508 or Iec61508Ft.
                            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
                            {
                                if (failureModel.Settings.MissionTime != fmMode.ModeRatio)
                                {
                                    link.IsRegex = false;
                                }
                                if (failureModel.Settings.MinValue != fmMode.DiagnosticCoverage)
                                {
                                    link.IsRegex = false;
                                }
                                if (failureModel.Settings.MaxValue != fmMode.LatentCoverage)
                                {
                                    link.IsRegex = false;
                                }
                            }
                        }
                    }
                    // Quantity comes from the source project's PD block using the same rule as the
                    // same-project path: the selected Quantity parameter's Rank, otherwise 1.
                    if (link.Target == FaultTreeModel.ObjectType.PDBLOCK && fmBlock != null)
                    {
                        RbdBlock pdBlock = sourceModel.GetPdBlock(sourceIndex);
                        int quantity = 1;
                        RankedEntry parameter = CodeRegistry.FindParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
                        if (parameter.IsSelected)
                        {
                            quantity = parameter.Rank;
                        }
                        int currentQuantity = fmBlock.Scale;
                        if (applyValues)
                        {
                            if (fmBlock.Scale != quantity)
                            {
                                fmBlock.Scale = quantity;
                                result = true;
                            }
                        }
                        else
                        {
                            if (quantity != currentQuantity)
                            {
                                link.IsRegex = false;
                            }
                        }
                    }
                    if (link.Target == FaultTreeModel.ObjectType.PDBLOCK && allocationBlock != null)
                    {
                        RbdBlock pdBlock = sourceModel.GetPdBlock(sourceIndex);
                        int quantity = 1;
                        RankedEntry parameter = CodeRegistry.FindParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
                        if (parameter.IsSelected)
                        {
                            quantity = parameter.Rank;
                        }
                        int currentQuantity = allocationBlock.Type;
                        if (applyValues)
                        {
                            if (allocationBlock.Type != quantity)
                            {
                                allocationBlock.Type = quantity;
                                result = true;
                            }
                        }
                        else
                        {
                            if (quantity != currentQuantity)
                            {
                                link.IsRegex = false;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // The source item was not found in the loaded project: the link is optionally disabled
            // and always marked missing with IsWholeWord, and nothing is returned as changed.
            if (disableMissing)
            {
                link.IsEnabled = false;
            }
            link.IsWholeWord = true;
        }
        return result;
    }

    /// <summary>
    /// These wrappers fill one item slot of ApplyPartsLibraryItem and leave the other three null,
    /// so the worker can tell the item's type.
    /// </summary>
    public static bool ApplyLibraryFmBlock(FaultTreeModel model, ModelData fmBlock, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.ApplyPartsLibraryItem(model, fmBlock, null, null, null, applyValues, disableMissing);
    }

    public static bool ApplyLibraryFailureModel(FaultTreeModel model, RuleGroup failureModel, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.ApplyPartsLibraryItem(model, null, failureModel, null, null, applyValues, disableMissing);
    }

    public static bool ApplyLibrarySsaFailure(FaultTreeModel model, EventNode2 ssaFailure, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.ApplyPartsLibraryItem(model, null, null, ssaFailure, null, applyValues, disableMissing);
    }

    public static bool ApplyLibraryAllocationBlock(FaultTreeModel model, EventParameters allocationBlock, bool applyValues, bool disableMissing)
    {
        return ProjectSourceHelper.ApplyPartsLibraryItem(model, null, null, null, allocationBlock, applyValues, disableMissing);
    }

    /// <summary>
    /// Applies or compares data from a parts-library part to one linked item. The part is fetched
    /// by link.Prefix from the enterprise service or the local library. A part flagged with
    /// FailureRate supplies a base rate, and for failure models under SyncUpgrading also a repair
    /// value. A part flagged with Probability supplies a probability, used only by failure models
    /// and SSA failures. A part that cannot be found marks the link missing. The return value is
    /// true only when applyValues is set and a field changed.
    /// </summary>
    public static bool ApplyPartsLibraryItem(FaultTreeModel model, ModelData fmBlock, RuleGroup failureModel, EventNode2 ssaFailure, EventParameters allocationBlock, bool applyValues, bool disableMissing)
    {
        bool result = false;
        SearchState link;
        FaultTreeModel.ObjectType objectType;
        if (fmBlock != null)
        {
            link = fmBlock.Options;
            objectType = FaultTreeModel.ObjectType.FMBLOCK;
        }
        else
        {
            if (failureModel != null)
            {
                link = failureModel.Bounds;
                objectType = FaultTreeModel.ObjectType.FAILUREMODEL;
            }
            else
            {
                if (ssaFailure != null)
                {
                    link = ssaFailure.Attributes;
                    objectType = FaultTreeModel.ObjectType.SSAFAILURE;
                }
                else
                {
                    if (allocationBlock != null)
                    {
                        link = allocationBlock.Distribution;
                        objectType = FaultTreeModel.ObjectType.ALLOCATIONBLOCK;
                    }
                    else
                    {
                        return result;
                    }
                }
            }
        }
        // The source choice repeats the condition in UpdatePartsLibraryLinks, so the lookup goes
        // through the same route as the connection opened there.
        Part2 part = null;
        if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.None && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
        {
            part = EnterpriseProjectService.FetchPart(link.Prefix);
        }
        else
        {
            part = PartsLibrary.FindPartById(link.Prefix);
        }
        if (part != null)
        {
            // The part's DataFlag decides which of its values is used; a flag other than
            // FailureRate or Probability leaves the item and the link unchanged.
            if (part.DataFlag == Part2.FailureDataFlag.FailureRate)
            {
                double value = part.BaseRate;
                // Library base rates are always taken to be per million hours and converted to the
                // item type's configured unit.
                AnalysisState.RateUnit sourceUnit = AnalysisState.RateUnit.PerMillionHours;
                double currentValue = 0.0;
                if (fmBlock != null)
                {
                    currentValue = fmBlock.Baseline;
                }
                else
                {
                    if (ssaFailure != null)
                    {
                        currentValue = ssaFailure.Value;
                    }
                    else
                    {
                        if (allocationBlock != null)
                        {
                            currentValue = allocationBlock.Deviation;
                        }
                        else
                        {
                            if (failureModel != null)
                            {
                                currentValue = failureModel.Settings.FailureRate;
                            }
                        }
                    }
                }
                AnalysisState.RateUnit targetUnit = model.GetItemKind(objectType);
                // With SnapToGuides set, a failure model takes on the library unit, so its rate is
                // copied as stored in the part.
                if (model.SnapToGuides && failureModel != null)
                {
                    targetUnit = sourceUnit;
                }
                double rateFactor = FaultTreeModel.GetRateConversionFactor(sourceUnit, targetUnit);
                // Unlike the project paths, the converted library rate is not rounded before being
                // applied; rounding happens only in compare mode below.
                if (rateFactor != 1.0)
                {
                    value *= rateFactor;
                }
                // The chain checks FM block, SSA failure, allocation block and then failure model,
                // writing only a value that differs; IsRegex is set true afterwards.
                if (applyValues)
                {
                    if (fmBlock != null && fmBlock.Baseline != value)
                    {
                        fmBlock.Baseline = value;
                        result = true;
                    }
                    else
                    {
                        if (ssaFailure != null && ssaFailure.Value != value)
                        {
                            ssaFailure.Value = value;
                            result = true;
                        }
                        else
                        {
                            if (allocationBlock != null && allocationBlock.Deviation != value)
                            {
                                allocationBlock.Deviation = value;
                                ModelSolver.UpdateRates(model, allocationBlock);
                                result = true;
                            }
                            else
                            {
                                if (failureModel != null && failureModel.Settings.FailureRate != value)
                                {
                                    failureModel.Settings.FailureRate = value;
                                    result = true;
                                }
                            }
                        }
                    }
                    link.IsRegex = true;
                }
                else
                {
                    // Both sides are rounded with Digits6 precision so a library rate and a stored
                    // rate that differ only past that precision still count as equal.
                    value = ValueConverter.RoundToDigits(value, ValueConverter.DigitPrecision.Digits6);
                    currentValue = ValueConverter.RoundToDigits(currentValue, ValueConverter.DigitPrecision.Digits6);
                    if (value == currentValue)
                    {
                        link.IsRegex = true;
                    }
                    else
                    {
                        link.IsRegex = false;
                    }
                }
                // Repair data is taken only for failure models under SyncUpgrading, and only when
                // the target is neither an FM block nor an FM mode.
                if (model.SyncUpgrading && link.Target != FaultTreeModel.ObjectType.FMBLOCK && link.Target != FaultTreeModel.ObjectType.FMMODE && failureModel != null)
                {
                    // The part's Beta is used as the repair value, treated as hours and converted
                    // to the failure model's time mode, so it lands in Mttr on the model's own
                    // time scale.
                    double repairValue = part.Beta;
                    double currentRepair = failureModel.Settings.Mttr;
                    AnalysisState.RateMode targetTime = model.GetItemScope(objectType);
                    double timeFactor = FaultTreeModel.GetTimeConversionFactor(AnalysisState.RateMode.Hours, targetTime);
                    if (timeFactor != 1.0)
                    {
                        repairValue *= timeFactor;
                    }
                    if (applyValues)
                    {
                        if (failureModel.Settings.Mttr != repairValue)
                        {
                            failureModel.Settings.Mttr = repairValue;
                            result = true;
                        }
                    }
                    else
                    {
                        repairValue = ValueConverter.RoundToDigits(repairValue, ValueConverter.DigitPrecision.Digits6);
                        currentRepair = ValueConverter.RoundToDigits(currentRepair, ValueConverter.DigitPrecision.Digits6);
                        if (repairValue != currentRepair)
                        {
                            link.IsRegex = false;
                        }
                    }
                }
            }
            else
            {
                // A probability part updates a failure model's Unavailability directly, with no
                // unit conversion.
                if (part.DataFlag == Part2.FailureDataFlag.Probability && failureModel != null)
                {
                    double probability = part.Eta;
                    double currentProbability = failureModel.Settings.Unavailability;
                    if (applyValues)
                    {
                        if (failureModel.Settings.Unavailability != probability)
                        {
                            failureModel.Settings.Unavailability = probability;
                            result = true;
                        }
                        link.IsRegex = true;
                    }
                    else
                    {
                        probability = ValueConverter.RoundToDigits(probability, ValueConverter.DigitPrecision.Digits6);
                        currentProbability = ValueConverter.RoundToDigits(currentProbability, ValueConverter.DigitPrecision.Digits6);
                        if (probability == currentProbability)
                        {
                            link.IsRegex = true;
                        }
                        else
                        {
                            link.IsRegex = false;
                        }
                    }
                }
                else
                {
                    // A probability part linked to an SSA failure writes into its Value; FM blocks
                    // and allocation blocks are not changed by probability parts.
                    if (part.DataFlag == Part2.FailureDataFlag.Probability && ssaFailure != null)
                    {
                        double probability = part.Eta;
                        double currentProbability = ssaFailure.Value;
                        if (applyValues)
                        {
                            if (ssaFailure.Value != probability)
                            {
                                ssaFailure.Value = probability;
                                result = true;
                            }
                            link.IsRegex = true;
                        }
                        else
                        {
                            probability = ValueConverter.RoundToDigits(probability, ValueConverter.DigitPrecision.Digits6);
                            currentProbability = ValueConverter.RoundToDigits(currentProbability, ValueConverter.DigitPrecision.Digits6);
                            if (probability == currentProbability)
                            {
                                link.IsRegex = true;
                            }
                            else
                            {
                                link.IsRegex = false;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // The part id was not found: the link is disabled if disableMissing is set and always
            // marked missing with IsWholeWord.
            if (disableMissing)
            {
                link.IsEnabled = false;
            }
            link.IsWholeWord = true;
        }
        return result;
    }

    /// <summary>
    /// Opens the source of a link for the user. A parts-library link is refused. An
    /// external-project link loads that project into the current model, after save and read-only
    /// prompts, and resolves the item there by its Pattern. A same-project link uses its Index
    /// directly. If a target results, a ProjectLink is built and navigated to, and the tree node
    /// for the target's type is selected.
    /// </summary>
    public static void NavigateToItem(SearchState link)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        ObjectSlot target = null;
        // Only enabled parts-library links are refused with a message; disabled ones fall through,
        // match no branch below, and do nothing.
        if (link.IsEnabled && link.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
        {
            MessageHelper.ShowMessage(Translator.Translate("Navigation not permitted for a part"), Translator.Translate("Message"), MessageBoxButtons.OK);
            return;
        }
        // Navigation into another project needs both an item id (Pattern) and a project path
        // (Text); otherwise no target is produced.
        if (link.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && link.Pattern.Length > 0 && link.Text.Length > 0)
        {
            // Each failed precondition shows a message and returns before the current project is
            // touched: a missing file, a failed enterprise login, or a project not permitted.
            if (!link.IsCaseSensitive && !File.Exists(link.Text))
            {
                MessageHelper.ShowMessage(Translator.Translate("Could not locate file"), Translator.Translate("Message"), MessageBoxButtons.OK);
                return;
            }
            if (link.IsCaseSensitive && !EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm))
            {
                MessageHelper.ShowMessage(Translator.Translate("Could not connect to enterprise system"), Translator.Translate("Message"), MessageBoxButtons.OK);
                return;
            }
            if (link.IsCaseSensitive && !EnterpriseProjectService.IsProjectPermitted(link.Text))
            {
                MessageHelper.ShowMessage(Translator.Translate("Could not locate project"), Translator.Translate("Message"), MessageBoxButtons.OK);
                return;
            }
            // The link's values are copied into locals here because loading the other project
            // below replaces the contents of the current model.
            bool isEnterprise = link.IsCaseSensitive;
            string projectPath = link.Text;
            string itemId = link.Pattern;
            FaultTreeModel.ObjectType objectType = link.Target;
            // Navigation is refused when CanEditProject(false) reports true, so the current
            // project is left as it is.
            if (EnterpriseProjectService.CanEditProject(false))
            {
                MessageHelper.ShowMessage(Translator.Translate("Navigation not permitted for checked-out enterprise projects"));
                return;
            }
            // While FlagOne is set the user is asked to save first. Yes with a failed save aborts,
            // Cancel aborts, and No continues without saving.
            if (model.FlagOne)
            {
                DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save project changes ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes && !DiagramRenderer.ParentForm.SaveProjectChanges())
                {
                    return;
                }
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            // Enterprise projects open with the Writable default; file projects use the file's
            // access mode, and read-only files need the user's consent to continue.
            ProjectFile.CatalogKind catalogKind = ProjectFile.CatalogKind.Writable;
            if (!isEnterprise)
            {
                catalogKind = ProjectFile.GetAccessMode(projectPath);
                if (catalogKind == ProjectFile.CatalogKind.ReadOnly)
                {
                    if (MessageHelper.ShowMessage(Translator.Translate("This project is a read-only file - do you wish to continue in read-only mode ?"), Translator.Translate("Project Open Query"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            // The wait cursor is set before loading and reset only after all refreshes below,
            // whether or not the project opened.
            CursorManager.SetWaitCursors();
            bool opened = false;
            if (isEnterprise)
            {
                // The external project is loaded into the current model object, so every view
                // refreshed below shows the newly opened project.
                opened = EnterpriseProjectService.OpenProjectReadOnly(new Form(), projectPath, model, true);
            }
            else
            {
                opened = ProjectFile.LoadProject(model, link.Text, catalogKind, true, null);
            }
            // After a successful open FlagOne is cleared, and only file-based projects are added
            // to the recent-project list.
            if (opened)
            {
                model.FlagOne = false;
                if (!isEnterprise)
                {
                    StartupSettings.AddRecentProject(projectPath);
                }
            }
            // Restores, from the loaded model, the active module and the view and active table
            // saved for each module, so the interface matches the opened project.
            if (opened)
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
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Prediction, model.TableKind);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.FMECA, model.TableKind2);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.RBD, model.TableKind3);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Fault_Tree, model.TableKind4);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Event_Tree, model.TableKind5);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Markov, model.TableKind6);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Weibull, model.TableKind8);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Reliability_Growth, model.TableKind9);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Reliability_Allocation, model.TableKind7);
                ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Safety_Assessment, model.TableKind10);
            }
            // These refreshes run even when opening failed, redrawing trees, tables, charts,
            // diagram, title, menus and toolbars for whatever the model now holds.
            TreeViewBuilder.RefreshTreesWithFlag(false);
            TreeViewBuilder.RefreshTreesFullWithFlag(false);
            ChangeNotifier.RefreshAll();
            ChartPlotter.UpdateChart2();
            DiagramRenderer.RefreshDiagram();
            DiagramRenderer.ParentForm.RefreshTitle();
            DiagramRenderer.ParentForm.RefreshMenus();
            DiagramRenderer.ParentForm.RefreshToolbars();
            CursorManager.ResetCursors();
            PartsLibrary.EnsurePartsLoaded();
            // Version compatibility is checked only for a project that actually opened.
            if (opened)
            {
                model.CheckVersionCompatibility(true, false, false);
            }
            // The item is resolved by its secondary id in the model as it now stands; -1 leaves
            // target null and nothing is selected.
            int index = model.ResolveSecondaryId(objectType, itemId);
            if (index != -1)
            {
                target = new ObjectSlot(objectType, model, index, -1, -1);
            }
        }
        else
        {
            // A same-project link needs no loading: its Target and Index address the item
            // directly, and an Index of -1 yields no target.
            if (link.Scope == ProjectSourceHelper.ProjectScope.ThisProject && link.Index != -1)
            {
                target = new ObjectSlot(link.Target, model, link.Index, -1, -1);
            }
        }
        // Navigation needs a table definition for the target's object type; a type without a table
        // does nothing further.
        if (target != null)
        {
            TableDefinition table = ProjectDataManager.FindTableByObjectKind(target.Kind);
            if (table != null)
            {
                // The ProjectLink identifies the target by object name, label, table name, file
                // name and, when the model has one, project id; BuildUri must run after these are
                // set and before NavigateToLink.
                ProjectLink projectLink = new ProjectLink();
                projectLink.ObjectGuid = model.GetName(target.Kind, target.Index);
                projectLink.ObjectId = model.GetLabel(target.Kind, target.Index);
                projectLink.TableId = table.Name;
                projectLink.ProjectFile = model.FileName;
                if (model.Project != null)
                {
                    projectLink.ProjectGuid = model.Project.ID.ToString();
                }
                projectLink.BuildUri();
                StartupManager.NavigateToLink(model, projectLink);
                TreeViewBuilder.RefreshTrees();
                ChangeNotifier.RefreshAll();
                ChartPlotter.UpdateChart2();
                DiagramRenderer.RefreshDiagram();
                PartsLibrary.EnsurePartsLoaded();
                DiagramRenderer.ParentForm.RefreshTitle();
                DiagramRenderer.ParentForm.RefreshMenus();
                // Each handled type selects its own tree node and returns. FM blocks also rebuild
                // the net tree, and the other types refresh all tables instead.
                if (target.Kind == FaultTreeModel.ObjectType.FMBLOCK && target.Index != -1)
                {
                    TreeViewBuilder.SelectPrimaryNode(FaultTreeModel.ObjectType.FMBLOCK, model, target.Index);
                    TreeViewBuilder.RebuildNetTree(true, true);
                    return;
                }
                if (target.Kind == FaultTreeModel.ObjectType.FMMODE && target.Index != -1)
                {
                    // An FM mode is shown by first selecting its owning FM block (when ItemIndex
                    // is not -1) and rebuilding the net tree, then selecting the mode itself among
                    // the net items.
                    FmMode fmMode = model.GetFmMode(target.Index);
                    if (fmMode.ItemIndex != -1)
                    {
                        TreeViewBuilder.SelectPrimaryNode(FaultTreeModel.ObjectType.FMBLOCK, model, fmMode.ItemIndex);
                        TreeViewBuilder.RebuildNetTree(true, true);
                    }
                    TreeViewBuilder.SelectNetItem(target);
                    return;
                }
                // PD blocks, failure models, allocation blocks and SSA failures each select their
                // primary node of the same type and then refresh all tables.
                if (target.Kind == FaultTreeModel.ObjectType.PDBLOCK && target.Index != -1)
                {
                    TreeViewBuilder.SelectPrimaryNode(FaultTreeModel.ObjectType.PDBLOCK, model, target.Index);
                    ChangeNotifier.RefreshAll();
                    return;
                }
                if (target.Kind == FaultTreeModel.ObjectType.FAILUREMODEL && target.Index != -1)
                {
                    TreeViewBuilder.SelectPrimaryNode(FaultTreeModel.ObjectType.FAILUREMODEL, model, target.Index);
                    ChangeNotifier.RefreshAll();
                    return;
                }
                if (target.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK && target.Index != -1)
                {
                    TreeViewBuilder.SelectPrimaryNode(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, model, target.Index);
                    ChangeNotifier.RefreshAll();
                    return;
                }
                if (target.Kind == FaultTreeModel.ObjectType.SSAFAILURE && target.Index != -1)
                {
                    TreeViewBuilder.SelectPrimaryNode(FaultTreeModel.ObjectType.SSAFAILURE, model, target.Index);
                    ChangeNotifier.RefreshAll();
                }
            }
        }
    }
}
