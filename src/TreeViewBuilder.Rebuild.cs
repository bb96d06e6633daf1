/*
 * Fills one WinForms TreeView from the loaded models. The library tree gets one top node per
 * library from StartupManager, and the primary tree gets one for the current project. Under each
 * top node it adds header nodes and item nodes for the sections the active licensed module shows,
 * and hands items to SyncTreeNode in a fixed order. With rebuild set, the control is emptied,
 * every node is recreated, and expansion and selection are then restored from flags held on the
 * projects and their items. Without it, nodes already stored on the models are reused, and only
 * fault-tree gates are rebuilt and restored. For the primary tree, RebuildNetTree and four
 * recomputations follow once the control is updated.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ProjectLibraryLocalization;
using ProjectLibraryClient;
using ReliabilityWorkbench;
using System.Collections.Generic;

partial class TreeViewBuilder
{
  /// <summary>
  /// rebuild chooses a full rebuild over an in-place refresh. isLibrary picks SecondaryTreeView and
  /// loops over every library instead of the single current project. captureStates is honoured only
  /// together with rebuild. The method touches the tree views directly, so it belongs on the thread
  /// that owns those controls, as WinForms requires.
  /// </summary>
  public static void RebuildTree(bool rebuild, bool isLibrary, bool captureStates)
  {
    // A full rebuild starts with SuppressSelection cleared. On a refresh the flag keeps whatever
    // value it had, and only the gate checks further down can clear it, when a gate ends up with
    // more tree nodes than it had before this call.
    if (rebuild)
    {
      SuppressSelection = false;
    }

    // Change notifications stay suspended and IsEnabled stays true for the whole run. Both are
    // reset only in the last lines of the method, after RebuildNetTree and the recomputations have
    // also finished.
    ChangeNotifier.IsSuspended = true;
    IsEnabled = true;

    TreeNode treeNode;
    // objectCount is the number of top-level models to walk: 1 for the primary tree, which uses
    // the current project, and the library count for the library tree. With zero libraries, the
    // per-project loops do nothing and only the styling, progress and clean-up steps run.
    int objectCount = 1;

    if (isLibrary)
    {
      objectCount = StartupManager.GetLibraryCount();
    }

    // Set only by the refresh path of the fault-tree gate section, once at least one gate has been
    // seen. It enables the gate expand/select pass that runs after the main loop.
    bool restoreGateStates = false;

    TreeView treeView;

    // Library models go to SecondaryTreeView and get the event-tree menu. The current project goes
    // to PrimaryTreeView and gets the fault-tree menu, assigned further down.
    if (isLibrary)
    {
      treeView = SecondaryTreeView;
    }
    else
    {
      treeView = PrimaryTreeView;
    }

    int captureIndex;
    FaultTreeModel captureProject;

    // States are captured before BeginUpdate and before the control is cleared, because
    // CaptureNodeStates is handed the tree view while its old nodes are still attached; after
    // Nodes.Clear they are gone. For the primary tree the loop runs once with the current project.
    // With rebuild false, captureStates has no effect here.
    if (rebuild)
    {
      if (captureStates)
      {
        for (captureIndex = 0; captureIndex < objectCount; ++captureIndex)
        {
          if (isLibrary)
          {
            captureProject = StartupManager.GetLibrary(captureIndex);
          }
          else
          {
            captureProject = StartupManager.GetCurrentProject();
          }

          CaptureNodeStates(captureProject, treeView);
        }
      }
    }

    // BeginUpdate holds off repainting until the matching EndUpdate near the end. The many node
    // additions below therefore do not redraw the control one at a time.
    treeView.BeginUpdate();

    // Highlight font and colour are reloaded from settings on every call and kept in static fields
    // of this class, before any node is created. The stored style integer is cast straight to
    // FontStyle, so it is read as a flag combination; for example, 3 means Bold | Italic.
    HighlightFont = new Font(StartupSettings.Settings.fontTreeControlHighlightName, StartupSettings.Settings.fontTreeControlHighlightSize, (FontStyle)StartupSettings.Settings.fontTreeControlHighlightStyle);
    HighlightColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlHighlightColor);

    // The default font and colour are applied to the whole control. Gate nodes built later copy
    // treeView.ForeColor onto themselves explicitly, unless they are drawn grey.
    Font font = new Font(StartupSettings.Settings.fontTreeControlDefaultName, StartupSettings.Settings.fontTreeControlDefaultSize, (FontStyle)StartupSettings.Settings.fontTreeControlDefaultStyle);
    treeView.Font = font;
    treeView.ForeColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlDefaultColor);

    if (rebuild)
    {
      // Only a full rebuild empties the control. A refresh relies on the node references already
      // held by each model. The selection goes with the old nodes (Mono keeps it on a node whose
      // ancestor is cleared); the flags below select again among the new ones.
      treeView.SelectedNode = null;
      treeView.Nodes.Clear();
    }

    // The context menu is reassigned on every call, on a refresh as well as on a rebuild.
    if (isLibrary)
    {
      treeView.ContextMenuStrip = EventTreeMenu;
    }
    else
    {
      treeView.ContextMenuStrip = FaultTreeMenu;
    }

    // The active module is read once and decides which sections are created under each project
    // node. Several sections are shared: generic data and bitmaps appear for RBD, fault tree and
    // event tree. Markov models also appear for the Markov module, and Weibull sets for the
    // Weibull module. Headers of sections that are not shown stay null and are skipped by the
    // restore pass.
    ModuleLicense.ModuleKind activeModule = ModuleLicense.GetActiveModule();

    // The bar allows 18 steps per project plus the initial one; for example, 3 libraries give a
    // maximum of 55. progress starts at 1, and each section calls SetValue(progress) before
    // incrementing it. The first section therefore reports 1 again, the second 2, and so on,
    // continuing across projects.
    int progressMaximum = (18 * objectCount) + 1;

    ProgressIndicator.SetMaximum(progressMaximum);
    ProgressIndicator.ShowProgress();
    int progress = 1;
    ProgressIndicator.SetValue(1);
    StatusDisplay.SetStatus(Translator.Translate("Updating tree control"));

    // Main loop, one pass per top-level model. For the primary tree, i is only 0 and the current
    // project is used. For libraries, i indexes StartupManager.GetLibrary and is also stored in
    // the project node's slot.
    for (int i = 0; i < objectCount; ++i)
    {
      FaultTreeModel project;

      if (isLibrary)
      {
        project = StartupManager.GetLibrary(i);
      }
      else
      {
        project = StartupManager.GetCurrentProject();
      }

      // AssignDepths runs for the project before any of its nodes are built or synced in this
      // pass.
      AssignDepths(project);

      // The project node is created when none exists yet, or on a full rebuild, where the old one
      // went with Nodes.Clear. On a refresh, the stored ItemNode is reused and only its text is
      // refreshed. Every section header below follows the same rule: create it if it is null or
      // the call is a rebuild, otherwise keep it.
      if (project.ItemNode == null || rebuild)
      {
        project.ItemNode = new TreeNode(project.Title);
        treeView.Nodes.Add(project.ItemNode);

        // The icon depends on three things: whether StorageMode is non-zero, whether
        // CanEditProjectDocument returns true, and whether this is a library. Editability is
        // tested before the library case, so an editable library gets the editable icon for its
        // storage mode. SelectedImageIndex always matches ImageIndex, so the icon does not change
        // when the node is selected.
        if (project.StorageMode != 0)
        {
          if (EnterpriseProjectService.CanEditProjectDocument(project, true))
          {
            project.ItemNode.ImageIndex = 76;
            project.ItemNode.SelectedImageIndex = 76;
          }
          else if (isLibrary)
          {
            project.ItemNode.ImageIndex = 48;
            project.ItemNode.SelectedImageIndex = 48;
          }
          else
          {
            project.ItemNode.ImageIndex = 49;
            project.ItemNode.SelectedImageIndex = 49;
          }
        }
        else if (EnterpriseProjectService.CanEditProjectDocument(project, true))
        {
          project.ItemNode.ImageIndex = 75;
          project.ItemNode.SelectedImageIndex = 75;
        }
        else if (isLibrary)
        {
          project.ItemNode.ImageIndex = 38;
          project.ItemNode.SelectedImageIndex = 38;
        }
        else
        {
          project.ItemNode.ImageIndex = 0;
          project.ItemNode.SelectedImageIndex = 0;
        }

        // The Tag slot ties the node back to the model: kind PROJECT, Index set to the library
        // position i (0 for the current project), and Target set to the project. Section header
        // slots below use Index -1 together with the kind of the items that header groups.
        ObjectSlot slot = new ObjectSlot();
        slot.Kind = FaultTreeModel.ObjectType.PROJECT;
        slot.Index = i;
        slot.Target = project;
        project.ItemNode.Tag = slot;
      }

      // Text is reset from Title on every call, so a renamed project shows its new title even when
      // the node is reused.
      project.ItemNode.Text = project.Title;

      // Library nodes that cannot be edited show their file name after the title; for example,
      // title Pumps and file pumps.lib give "Pumps - pumps.lib". An empty FileName leaves the
      // title alone. Because Text was just reset from Title, repeated refreshes never append the
      // suffix twice.
      if (isLibrary && !EnterpriseProjectService.CanEditProjectDocument(project, true) && (project.FileName.Length > 0))
      {
        TreeNode projectNode = project.ItemNode;
        projectNode.Text = projectNode.Text + " - " + project.FileName;
      }

      // Prediction sections, in this order: blocks, block links when enabled, tasks (library tree
      // only), and deratings. On a refresh, a header created late is appended after the existing
      // children, so it can land out of that order.
      if (activeModule == ModuleLicense.ModuleKind.Prediction)
      {
        if (project.ServiceNode == null || rebuild)
        {
          project.ServiceNode = new TreeNode(Translator.Translate("Blocks"));
          project.ItemNode.Nodes.Add(project.ServiceNode);
          project.ServiceNode.ImageIndex = 1;
          project.ServiceNode.SelectedImageIndex = 1;
          project.ServiceNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.PDBLOCK;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ServiceNode.Tag = headerSlot;
        }

        // The Blocks header text is rebuilt on every call from BuildTitle with ModelName and
        // ModelDescription, then passed through BuildReliabilityMetrics. The header therefore
        // shows current values even when its node is reused.
        string title = BuildTitle(project, project.ModelName, project.ModelDescription);
        project.ServiceNode.Text = BuildReliabilityMetrics(title, project);
        int blockCount = project.PdBlockCount();
        // Two-pass ordering, used throughout this method: first find the largest Rank, then sync
        // blocks level by level from 0 upward, in index order within each level. For example,
        // Ranks [1, 0, 2, 0] for blocks 0 to 3 give the order 1, 3, 0, 2. A block with a negative
        // Rank is never synced. With no blocks, maxLevel stays -1 and nothing runs.
        int maxLevel = -1;

        for (int j = 0; j < blockCount; ++j)
        {
          RbdBlock block = project.GetPdBlock(j);

          if (block.Rank > maxLevel)
          {
            maxLevel = block.Rank;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < blockCount; ++k)
          {
            RbdBlock block = project.GetPdBlock(k);

            if (block.Rank == j)
            {
              // Each call gets a fresh slot (kind, project, block index, -1, -1) plus the rebuild
              // flag. Ordering by Rank means every block of a lower Rank reaches SyncTreeNode
              // before any block of a higher Rank.
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        // Block links are synced only when SearchInScripts is set. Each link gets a slot with
        // block index k and link index l in the fourth position, plus true and
        // TableKind.BlockLink. Links come after all blocks have been synced, and this progress
        // step is taken only inside the branch.
        if (project.SearchInScripts)
        {
          for (int k = 0; k < project.PdBlockCount(); ++k)
          {
            RbdBlock block = project.GetPdBlock(k);
            for (int l = 0; l < block.Links.Count; ++l)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, project, k, l, -1, true, TableDefinition.TableKind.BlockLink), rebuild);
            }
          }

          ProgressIndicator.SetValue(progress);
          progress++;
        }

        // The Tasks header and its items exist only in the library tree. maxLevel is reset to -1
        // first because it still holds the block maximum; tasks are then ordered by Level with the
        // same two-pass rule.
        if (isLibrary)
        {
          if (project.ProjectsNode == null || rebuild)
          {
            project.ProjectsNode = new TreeNode(Translator.Translate("Tasks"));
            project.ItemNode.Nodes.Add(project.ProjectsNode);
            project.ProjectsNode.ImageIndex = 7;
            project.ProjectsNode.SelectedImageIndex = 7;
            project.ProjectsNode.Checked = true;
            ObjectSlot headerSlot = new ObjectSlot();
            headerSlot.Kind = FaultTreeModel.ObjectType.PDTASK;
            headerSlot.Index = -1;
            headerSlot.Target = project;
            project.ProjectsNode.Tag = headerSlot;
          }

          int taskCount = project.PdTaskCount();
          maxLevel = -1;

          for (int j = 0; j < taskCount; ++j)
          {
            PdTask task = project.GetPdTask(j);

            if (task.Level > maxLevel)
            {
              maxLevel = task.Level;
            }
          }

          for (int j = 0; j <= maxLevel; ++j)
          {
            for (int k = 0; k < taskCount; ++k)
            {
              PdTask task = project.GetPdTask(k);

              if (task.Level == j)
              {
                SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.PDTASK, project, k, -1, -1), rebuild);
              }
            }
          }

          ProgressIndicator.SetValue(progress);
          progress++;
        }

        if (project.DataNode == null || rebuild)
        {
          project.DataNode = new TreeNode(Translator.Translate("Deratings"));
          project.ItemNode.Nodes.Add(project.DataNode);
          project.DataNode.ImageIndex = 68;
          project.DataNode.SelectedImageIndex = 68;
          project.DataNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.PDDERATING;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.DataNode.Tag = headerSlot;
        }

        // Deratings are synced in plain index order, with no level ordering.
        int deratingCount = project.PdDeratingCount();

        for (int j = 0; j < deratingCount; ++j)
        {
          project.GetPdDerating(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.PDDERATING, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // FMECA sections. The header text comes from BuildTitle with RootBlockName and
      // RootDescription, then BuildSystemSummary. RefreshFmecaNodeText runs after that text is set
      // and before any block is synced.
      if (activeModule == ModuleLicense.ModuleKind.FMECA)
      {
        if (project.ConfigNode == null || rebuild)
        {
          project.ConfigNode = new TreeNode(Translator.Translate("Blocks"));
          project.ItemNode.Nodes.Add(project.ConfigNode);
          project.ConfigNode.ImageIndex = 1;
          project.ConfigNode.SelectedImageIndex = 1;
          project.ConfigNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.FMBLOCK;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ConfigNode.Tag = headerSlot;
        }

        string title = BuildTitle(project, project.RootBlockName, project.RootDescription);
        project.ConfigNode.Text = BuildSystemSummary(title, project);
        RefreshFmecaNodeText();
        int layerCount = project.FmBlockCount();
        int maxLevel = -1;

        // Blocks here are ordered by Width, used as the level.
        for (int j = 0; j < layerCount; ++j)
        {
          ModelData layer = project.GetFmBlock(j);

          if (layer.Width > maxLevel)
          {
            maxLevel = layer.Width;
          }
        }

        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < layerCount; ++k)
          {
            ModelData layer = project.GetFmBlock(k);
            bool hidden = false;

            // A layer is skipped when IsRequired is set, or when it is locked while the project
            // has DisplayCentered set. For example, with DisplayCentered true, a layer with
            // IsLocked true and Width 0 is never synced. The same layer is synced when
            // DisplayCentered is false, provided IsRequired is false.
            if (project.DisplayCentered && layer.IsLocked)
            {
              hidden = true;
            }

            if ((layer.Width == j) && !layer.IsRequired && !hidden)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Reliability allocation. The header text comes from BuildTitle with SyncSourceName and
      // SyncTargetName, then BuildTargetSummary. Blocks are ordered by LastIndex with the two-pass
      // rule, so a block whose LastIndex is negative gets no sync call.
      if (activeModule == ModuleLicense.ModuleKind.Reliability_Allocation)
      {
        if (project.ScriptsNode == null || rebuild)
        {
          project.ScriptsNode = new TreeNode(Translator.Translate("Blocks"));
          project.ItemNode.Nodes.Add(project.ScriptsNode);
          project.ScriptsNode.ImageIndex = 1;
          project.ScriptsNode.SelectedImageIndex = 1;
          project.ScriptsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.ALLOCATIONBLOCK;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ScriptsNode.Tag = headerSlot;
        }

        string title = BuildTitle(project, project.SyncSourceName, project.SyncTargetName);
        project.ScriptsNode.Text = BuildTargetSummary(title, project);
        int blockCount = project.AllocationBlockCount();
        int maxLevel = -1;

        for (int j = 0; j < blockCount; ++j)
        {
          EventParameters block = project.GetAllocationBlock(j);

          if (block.LastIndex > maxLevel)
          {
            maxLevel = block.LastIndex;
          }
        }

        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < blockCount; ++k)
          {
            EventParameters block = project.GetAllocationBlock(k);

            if (block.LastIndex == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Safety assessment sections. On a rebuild, the headers are added in this order: Functions,
      // Effects, Classifications, Phases, Environments, Detection Methods, Documents, Phrases.
      // Failures, effects, detection methods, documents and phrases are synced in plain index
      // order, after their type or group items where those exist.
      if (activeModule == ModuleLicense.ModuleKind.Safety_Assessment)
      {
        if (project.BuildNode == null || rebuild)
        {
          project.BuildNode = new TreeNode(Translator.Translate("Functions"));
          project.ItemNode.Nodes.Add(project.BuildNode);
          project.BuildNode.ImageIndex = 2;
          project.BuildNode.SelectedImageIndex = 2;
          project.BuildNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSAFUNCTION;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.BuildNode.Tag = headerSlot;
        }

        // The Functions header text uses SyncHostName and SyncUserName through BuildTitle, then
        // BuildEmptyLabel. Functions are ordered by Priority with the two-pass rule.
        string title = BuildTitle(project, project.SyncHostName, project.SyncUserName);
        project.BuildNode.Text = BuildEmptyLabel(title, project);
        int functionCount = project.SsaFunctionCount();
        int maxLevel = -1;

        for (int j = 0; j < functionCount; ++j)
        {
          ModelNodeData function = project.GetSsaFunction(j);

          if (function.Priority > maxLevel)
          {
            maxLevel = function.Priority;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < functionCount; ++k)
          {
            ModelNodeData function = project.GetSsaFunction(k);

            if (function.Priority == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        // Failures have no header of their own in this method and are synced in index order right
        // after the functions.
        int failureCount = project.SsaFailureCount();

        for (int j = 0; j < failureCount; ++j)
        {
          project.GetSsaFailure(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAFAILURE, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        // The Effects header gets fixed child nodes only when the header itself is created: one
        // for each j below StartupManager.DefaultRetryCount. Each is labelled from Categories[j]
        // and stored in FileNodes[j]. The header's slot has Row -1 and each child's slot has Row
        // j, all with Index -1. On a refresh with an existing header, these children are neither
        // rebuilt nor relabelled. Categories and FileNodes need at least DefaultRetryCount
        // entries.
        if (project.OutputNode == null || rebuild)
        {
          project.OutputNode = new TreeNode(Translator.Translate("Effects"));
          project.ItemNode.Nodes.Add(project.OutputNode);
          project.OutputNode.ImageIndex = 8;
          project.OutputNode.SelectedImageIndex = 8;
          project.OutputNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSAEFFECTTYPE;
          headerSlot.Index = -1;
          headerSlot.Row = -1;
          headerSlot.Target = project;
          project.OutputNode.Tag = headerSlot;

          for (int j = 0; j < StartupManager.DefaultRetryCount; ++j)
          {
            TreeNode effectNode = new TreeNode(project.Categories[j]);
            project.OutputNode.Nodes.Add(effectNode);
            effectNode.ImageIndex = 8;
            effectNode.SelectedImageIndex = 8;
            effectNode.Checked = true;
            ObjectSlot effectSlot = new ObjectSlot();
            effectSlot.Kind = FaultTreeModel.ObjectType.SSAEFFECTTYPE;
            effectSlot.Index = -1;
            effectSlot.Row = j;
            effectSlot.Target = project;
            effectNode.Tag = effectSlot;
            project.FileNodes[j] = effectNode;
          }
        }

        // maxLevel is reset before reuse. Effect types are ordered by Level, after the header and
        // its fixed children exist.
        int effectTypeCount = project.SsaEffectTypeCount();
        maxLevel = -1;

        for (int j = 0; j < effectTypeCount; ++j)
        {
          SsaEffectType effectType = project.GetSsaEffectType(j);

          if (effectType.Level > maxLevel)
          {
            maxLevel = effectType.Level;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < effectTypeCount; ++k)
          {
            SsaEffectType effectType = project.GetSsaEffectType(k);

            if (effectType.Level == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECTTYPE, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        // Effects follow their types, in index order.
        int effectCount = project.SsaEffectCount();

        for (int j = 0; j < effectCount; ++j)
        {
          project.GetSsaEffect(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.PackagesNode == null || rebuild)
        {
          project.PackagesNode = new TreeNode(Translator.Translate("Classifications"));
          project.ItemNode.Nodes.Add(project.PackagesNode);
          project.PackagesNode.ImageIndex = 41;
          project.PackagesNode.SelectedImageIndex = 41;
          project.PackagesNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSACLASSIFICATION;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.PackagesNode.Tag = headerSlot;
        }

        // Classifications, phases and environments below each get a header and are then synced in
        // index order.
        int classificationCount = project.SsaClassificationCount();

        for (int j = 0; j < classificationCount; ++j)
        {
          project.GetSsaClassification(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSACLASSIFICATION, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.ImportsNode == null || rebuild)
        {
          project.ImportsNode = new TreeNode(Translator.Translate("Phases"));
          project.ItemNode.Nodes.Add(project.ImportsNode);
          project.ImportsNode.ImageIndex = 40;
          project.ImportsNode.SelectedImageIndex = 40;
          project.ImportsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSAPHASE;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ImportsNode.Tag = headerSlot;
        }

        int phaseCount = project.SsaPhaseCount();

        for (int j = 0; j < phaseCount; ++j)
        {
          project.GetSsaPhase(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHASE, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.ModulesNode == null || rebuild)
        {
          project.ModulesNode = new TreeNode(Translator.Translate("Environments"));
          project.ItemNode.Nodes.Add(project.ModulesNode);
          project.ModulesNode.ImageIndex = 80;
          project.ModulesNode.SelectedImageIndex = 80;
          project.ModulesNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSAENVIRONMENT;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ModulesNode.Tag = headerSlot;
        }

        int environmentCount = project.SsaEnvironmentCount();

        for (int j = 0; j < environmentCount; ++j)
        {
          project.GetSsaEnvironment(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAENVIRONMENT, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.TempNode == null || rebuild)
        {
          project.TempNode = new TreeNode(Translator.Translate("Detection Methods"));
          project.ItemNode.Nodes.Add(project.TempNode);
          project.TempNode.ImageIndex = 77;
          project.TempNode.SelectedImageIndex = 77;
          project.TempNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.TempNode.Tag = headerSlot;
        }

        // Detection method types are ordered by ParentIndex with the two-pass rule. maxLevel is
        // reset first so the effect-type maximum does not carry over.
        int methodTypeCount = project.SsaDetectionMethodTypeCount();
        maxLevel = -1;

        for (int j = 0; j < methodTypeCount; ++j)
        {
          ItemRecord methodType = project.GetSsaDetectionMethodType(j);

          if (methodType.ParentIndex > maxLevel)
          {
            maxLevel = methodType.ParentIndex;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < methodTypeCount; ++k)
          {
            ItemRecord methodType = project.GetSsaDetectionMethodType(k);

            if (methodType.ParentIndex == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        // Detection methods follow their types, in index order.
        int methodCount = project.SsaDetectionMethodCount();

        for (int j = 0; j < methodCount; ++j)
        {
          project.GetSsaDetectionMethod(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSADETECTIONMETHOD, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.HistoryNode == null || rebuild)
        {
          project.HistoryNode = new TreeNode(Translator.Translate("Documents"));
          project.ItemNode.Nodes.Add(project.HistoryNode);
          project.HistoryNode.ImageIndex = 79;
          project.HistoryNode.SelectedImageIndex = 79;
          project.HistoryNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSADOCUMENTGROUP;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.HistoryNode.Tag = headerSlot;
        }

        // Document groups are ordered by Position, and documents then follow in index order.
        int documentGroupCount = project.SsaDocumentGroupCount();
        maxLevel = -1;

        for (int j = 0; j < documentGroupCount; ++j)
        {
          TreeItemRecord documentGroup = project.GetSsaDocumentGroup(j);

          if (documentGroup.Position > maxLevel)
          {
            maxLevel = documentGroup.Position;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < documentGroupCount; ++k)
          {
            TreeItemRecord documentGroup = project.GetSsaDocumentGroup(k);

            if (documentGroup.Position == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENTGROUP, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int documentCount = project.SsaDocumentCount();

        for (int j = 0; j < documentCount; ++j)
        {
          project.GetSsaDocument(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENT, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.ExportsNode == null || rebuild)
        {
          project.ExportsNode = new TreeNode(Translator.Translate("Phrases"));
          project.ItemNode.Nodes.Add(project.ExportsNode);
          project.ExportsNode.ImageIndex = 78;
          project.ExportsNode.SelectedImageIndex = 78;
          project.ExportsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.SSAPHRASETYPE;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ExportsNode.Tag = headerSlot;
        }

        // Phrase types are ordered by Position, and phrases then follow in index order.
        int phraseTypeCount = project.SsaPhraseTypeCount();
        maxLevel = -1;

        for (int j = 0; j < phraseTypeCount; ++j)
        {
          TreeItemData phraseType = project.GetSsaPhraseType(j);

          if (phraseType.Position > maxLevel)
          {
            maxLevel = phraseType.Position;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < phraseTypeCount; ++k)
          {
            TreeItemData phraseType = project.GetSsaPhraseType(k);

            if (phraseType.Position == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASETYPE, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int phraseCount = project.SsaPhraseCount();

        for (int j = 0; j < phraseCount; ++j)
        {
          project.GetSsaPhrase(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASE, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }
      // RBD pages appear only for the RBD module. Order acts as the level; top-level pages are
      // handled separately from deeper ones.
      if (activeModule == ModuleLicense.ModuleKind.RBD)
      {
        if ((project.ViewNode == null) || rebuild)
        {
          project.ViewNode = new TreeNode(Translator.Translate("RBD Pages"));
          project.ItemNode.Nodes.Add(project.ViewNode);
          project.ViewNode.ImageIndex = 39;
          project.ViewNode.SelectedImageIndex = 39;
          project.ViewNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ViewNode.Tag = headerSlot;
        }

        int pageCount = project.RbdBlockCount();
        int maxLevel = -1;

        for (int j = 0; j < pageCount; ++j)
        {
          ComponentRecord page = project.GetRbdBlock(j);

          if (page.Order > maxLevel)
          {
            maxLevel = page.Order;
          }
        }
        // Pages with Order 0 form the top level, and only those that are visible or have Depth -1
        // are kept. They are then sorted by Name, alphanumeric ascending. Each sorter entry
        // carries a slot whose Index is the page index, and GetTag(j).Index reads it back, so
        // topPages becomes page indices in name order. For example, page 2 "Pump" and page 5
        // "Inlet" give [2, 5] before sorting and [5, 2] after.
        List<int> topPages = new List<int>();
        for (int j = 0; j < pageCount; ++j)
        {
          ComponentRecord page = project.GetRbdBlock(j);

          if (page.Order == 0)
          {
            if (page.IsVisible || (page.Depth == -1))
            {
              topPages.Add(j);
            }
          }
        }

        Sorter sorter = new Sorter(Sorter.SortCriteria.ALPHANUMERIC, Sorter.SortMethod.ASCENDING, topPages.Count);
        for (int j = 0; j < topPages.Count; j++)
        {
          int index = topPages[j];
          sorter.SetValue(j, new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, index, -1, -1), project.GetRbdBlock(index).Name);
        }
        sorter.SortValues();
        for (int j = 0; j < topPages.Count; j++)
        {
          topPages[j] = sorter.GetTag(j).Index;
        }
        for (int j = 0; j < topPages.Count; j++)
        {
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, topPages[j], -1, -1), rebuild);
        }
        // Deeper pages, Order 1 up to the largest Order, are synced level by level in index order
        // rather than by name. They use the same visible-or-Depth -1 filter, so a hidden page with
        // Depth other than -1 gets no call.
        for (int j = 1; j <= maxLevel; ++j)
        {
          for (int k = 0; k < pageCount; ++k)
          {
            ComponentRecord page = project.GetRbdBlock(k);

            if (page.Order == j)
            {
              if ((page.IsVisible || (page.Depth == -1)))
              {
                SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, k, -1, -1), rebuild);
              }
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Fault tree and event tree sections. The gate hierarchy is not passed to SyncTreeNode: its
      // nodes are built here directly, and they are rebuilt on every call, refresh included.
      if (activeModule == ModuleLicense.ModuleKind.Fault_Tree || activeModule == ModuleLicense.ModuleKind.Event_Tree)
      {
        if ((project.TestsNode == null) || rebuild)
        {
          project.TestsNode = new TreeNode(Translator.Translate("Fault Tree Pages"));
          project.ItemNode.Nodes.Add(project.TestsNode);
          project.TestsNode.ImageIndex = 43;
          project.TestsNode.SelectedImageIndex = 43;
          project.TestsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.GATE;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.TestsNode.Tag = headerSlot;
        }

        // Clearing the header's children on a refresh too means every gate node is a new object
        // after this method. Nodes stored on gates are dropped in the loop below.
        project.TestsNode.Nodes.Clear();

        // Before a gate's old nodes are dropped on a refresh, their state is folded into two gate
        // flags. IsMarked becomes true if any of the gate's nodes was expanded, and IsTimed if any
        // of them is the selected node. This loop only ever sets them to true.
        for (int l = 0; l < project.GateCount(); ++l)
        {
          LogicGate gate = project.GetGate(l);

          if (!rebuild)
          {
            for (int n = 0; n < gate.TreeNodes.Count; ++n)
            {
              if ((gate.TreeNodes[n] != null) && gate.TreeNodes[n].IsExpanded)
              {
                gate.IsMarked = true;
              }

              if ((treeView != null) && (gate.TreeNodes[n] != null) && (gate.TreeNodes[n] == treeView.SelectedNode))
              {
                gate.IsTimed = true;
              }
            }

            restoreGateStates = true;
          }

          // gate.Level is overwritten with the number of nodes the gate had before this pass, and
          // is compared with the new count as nodes are added. On a full rebuild, the old nodes
          // have already left the control, but the count still comes from the list held on the
          // gate.
          gate.Level = gate.TreeNodes.Count;
          gate.TreeNodes.Clear();
        }

        // CollectGateOrder(project, -1) yields the top-level gates. GetLevel(n) is used as the
        // gate index for GetGate and for the slot. SetNode stores the new node next to it, so the
        // next pass can attach children under that node.
        TreeNodeMap levelNodes = CollectGateOrder(project, -1);
        TreeNodeMap nextLevelNodes = new TreeNodeMap();

        for (int n = 0; n < levelNodes.GetCount(); ++n)
        {
          LogicGate gate = project.GetGate(levelNodes.GetLevel(n));
          treeNode = new TreeNode(gate.Name);
          project.TestsNode.Nodes.Add(treeNode);
          levelNodes.SetNode(n, treeNode);
          ObjectSlot gateSlot = new ObjectSlot();
          gateSlot.Kind = FaultTreeModel.ObjectType.GATE;
          gateSlot.Index = levelNodes.GetLevel(n);
          gateSlot.Target = project;
          treeNode.Tag = gateSlot;
          // The constructor's bare name is replaced by the BuildTitle text built from the gate's
          // name and description.
          treeNode.Text = BuildTitle(project, gate.Name, gate.Description);
          treeNode.ImageIndex = 43;
          treeNode.SelectedImageIndex = 43;

          // An Element gate is drawn DarkGray when hasPendingStartup is set and this project is
          // the clipboard's first target. The cast to object makes this a reference comparison.
          // Every other gate takes the control's current ForeColor.
          if ((gate.ItemKind == FaultTreeModel.ItemKind.Element) && (StartupManager.hasPendingStartup && ((object)project == StartupManager.clipboard.GetFirstTarget())))
          {
            treeNode.ForeColor = Color.DarkGray;
          }
          else
          {
            treeNode.ForeColor = treeView.ForeColor;
          }

          gate.TreeNodes.Add(treeNode);

          // A gate can appear under several parents, so TreeNodes gathers one entry per placement.
          // SuppressSelection is cleared once a gate has more nodes than the count saved in Level.
          // For example, Level 1 plus a second placement, making Count 2, clears it; a gate that
          // keeps a single node leaves the flag alone.
          if (SuppressSelection && (gate.Level < gate.TreeNodes.Count))
          {
            SuppressSelection = false;
          }
        }

        // Breadth-first walk. Each pass takes the gates placed at the current depth, asks
        // CollectGateOrder for each one's children, and adds their nodes under the parent's node.
        // nextLevelNodes then becomes the next levelNodes. With MaxRows 3, the top level plus two
        // child levels are built. Being a do-while, one child pass always runs, even when MaxRows
        // is 1 or less.
        int depth = 1;

        do
        {
          for (int n = 0; n < levelNodes.GetCount(); ++n)
          {
            TreeNodeMap children = CollectGateOrder(project, levelNodes.GetLevel(n));

            for (int c = 0; c < children.GetCount(); ++c)
            {
              LogicGate gate = project.GetGate(children.GetLevel(c));
              treeNode = new TreeNode(gate.Name);
              // GetNode(n) is the parent's node from the previous pass, so a gate reached through
              // two parents gets one node under each. Both nodes end up in its TreeNodes list.
              levelNodes.GetNode(n).Nodes.Add(treeNode);
              nextLevelNodes.Add(children.GetLevel(c), treeNode);
              ObjectSlot gateSlot = new ObjectSlot();
              gateSlot.Kind = FaultTreeModel.ObjectType.GATE;
              gateSlot.Index = children.GetLevel(c);
              gateSlot.Target = project;
              treeNode.Tag = gateSlot;
              treeNode.Text = BuildTitle(project, gate.Name, gate.Description);
              treeNode.ImageIndex = 43;
              treeNode.SelectedImageIndex = 43;

              if ((gate.ItemKind == FaultTreeModel.ItemKind.Element) && (StartupManager.hasPendingStartup && ((object)project == StartupManager.clipboard.GetFirstTarget())))
              {
                treeNode.ForeColor = Color.DarkGray;
              }
              else
              {
                treeNode.ForeColor = treeView.ForeColor;
              }

              gate.TreeNodes.Add(treeNode);

              if (SuppressSelection && (gate.Level < gate.TreeNodes.Count))
              {
                SuppressSelection = false;
              }
            }
          }

          // The collected nodes become the parents for the next pass, and the collector starts
          // empty again. depth counts completed child passes for the MaxRows limit.
          levelNodes.CopyFrom(nextLevelNodes);
          nextLevelNodes.Clear();
          depth++;
        }
        while ((levelNodes.GetCount() > 0) && (depth < project.MaxRows));

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.ClassesNode == null || rebuild)
        {
          project.ClassesNode = new TreeNode(Translator.Translate("Event Trees"));
          project.ItemNode.Nodes.Add(project.ClassesNode);
          project.ClassesNode.ImageIndex = 65;
          project.ClassesNode.SelectedImageIndex = 65;
          project.ClassesNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.ETBRANCH;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ClassesNode.Tag = headerSlot;
        }

        // Root branches (ParentIndex -1) are synced in two sorted groups. First come those whose
        // Kind is not SecondaryEventTree, then the SecondaryEventTree ones, each group by Name
        // ascending. Branches with a parent are not passed here. For example, root branches 3
        // "Loss" and 6 "Fire" come back from the sorter as [6, 3].
        List<int> branches = new List<int>();

        for (int m = 0; m < project.EtBranchCount(); ++m)
        {
          EventNode branch = project.GetEtBranch(m);

          if ((branch.ParentIndex == -1) && (branch.Kind != EventNode.EventKind.SecondaryEventTree))
          {
            branches.Add(m);
          }
        }

        Sorter sorter = new Sorter(Sorter.SortCriteria.ALPHANUMERIC, Sorter.SortMethod.ASCENDING, branches.Count);
        for (int n = 0; n < branches.Count; ++n)
        {
          int index = branches[n];
          sorter.SetValue(n, new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, project, index, -1, -1), project.GetEtBranch(index).Name);
        }
        sorter.SortValues();
        for (int n = 0; n < branches.Count; ++n)
        {
          branches[n] = sorter.GetTag(n).Index;
        }
        for (int n = 0; n < branches.Count; ++n)
        {
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, project, branches[n], -1, -1), rebuild);
        }

        // A new list and a new sorter keep the second group apart, so secondary trees never
        // interleave with the first group by name.
        branches = new List<int>();

        for (int m = 0; m < project.EtBranchCount(); ++m)
        {
          EventNode branch = project.GetEtBranch(m);

          if ((branch.ParentIndex == -1) && (branch.Kind == EventNode.EventKind.SecondaryEventTree))
          {
            branches.Add(m);
          }
        }

        sorter = new Sorter(Sorter.SortCriteria.ALPHANUMERIC, Sorter.SortMethod.ASCENDING, branches.Count);
        for (int n = 0; n < branches.Count; ++n)
        {
          int index = branches[n];
          sorter.SetValue(n, new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, project, index, -1, -1), project.GetEtBranch(index).Name);
        }
        sorter.SortValues();
        for (int n = 0; n < branches.Count; ++n)
        {
          branches[n] = sorter.GetTag(n).Index;
        }
        for (int n = 0; n < branches.Count; ++n)
        {
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, project, branches[n], -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Events section for fault tree and event tree: primary event groups ordered by Level, then
      // primary events in index order.
      if (activeModule == ModuleLicense.ModuleKind.Fault_Tree || activeModule == ModuleLicense.ModuleKind.Event_Tree)
      {
        if (project.ResourcesNode == null || rebuild)
        {
          project.ResourcesNode = new TreeNode(Translator.Translate("Events"));
          project.ItemNode.Nodes.Add(project.ResourcesNode);
          project.ResourcesNode.ImageIndex = 63;
          project.ResourcesNode.SelectedImageIndex = 63;
          project.ResourcesNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.PRIMARYEVENTGROUP;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ResourcesNode.Tag = headerSlot;
        }

        int groupCount = project.PrimaryEventGroupCount();
        int maxLevel = -1;

        for (int j = 0; j < groupCount; ++j)
        {
          TreeItem2 group = project.GetPrimaryEventGroup(j);

          if (group.Level > maxLevel)
          {
            maxLevel = group.Level;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < groupCount; ++k)
          {
            TreeItem2 group = project.GetPrimaryEventGroup(k);

            if (group.Level == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        // A primary event with no children is synced once, with child index -1. An event with
        // children gets no call of its own. Instead, each child c gets a slot with c in the fourth
        // position and IsEnabled set true. For example, an event with 2 children produces two
        // calls, with c equal to 0 and 1.
        int eventCount = project.PrimaryEventCount();

        for (int j = 0; j < eventCount; ++j)
        {
          EventData primaryEvent = project.GetPrimaryEvent(j);

          if (primaryEvent.ChildCount() == 0)
          {
            SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, project, j, -1, -1), rebuild);
          }
          else
          {
            for (int c = 0; c < primaryEvent.ChildCount(); ++c)
            {
              ObjectSlot childSlot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, project, j, c, -1);
              childSlot.IsEnabled = true;
              SyncTreeNode(childSlot, rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Generic data, shared with RBD. Groups are ordered by ParentIndex, then failure models and
      // generic parameters follow in index order, then CCF model groups and models.
      if (activeModule == ModuleLicense.ModuleKind.RBD || activeModule == ModuleLicense.ModuleKind.Fault_Tree || activeModule == ModuleLicense.ModuleKind.Event_Tree)
      {
        if (project.ReferencesNode == null || rebuild)
        {
          project.ReferencesNode = new TreeNode(Translator.Translate("Generic Data"));
          project.ItemNode.Nodes.Add(project.ReferencesNode);
          project.ReferencesNode.ImageIndex = 44;
          project.ReferencesNode.SelectedImageIndex = 44;
          project.ReferencesNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.GENERICDATAGROUP;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ReferencesNode.Tag = headerSlot;
        }

        int groupCount = project.GenericDataGroupCount();
        int maxLevel = -1;

        for (int j = 0; j < groupCount; ++j)
        {
          TreeEntry group = project.GetGenericDataGroup(j);

          if (group.ParentIndex > maxLevel)
          {
            maxLevel = group.ParentIndex;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < groupCount; ++k)
          {
            TreeEntry group = project.GetGenericDataGroup(k);

            if (group.ParentIndex == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.GENERICDATAGROUP, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        // Only failure models with IsUnconditional set are synced; the others get no call in this
        // method.
        int failureModelCount = project.FailureModelCount();

        for (int j = 0; j < failureModelCount; ++j)
        {
          RuleGroup failureModel = project.GetFailureModel(j);

          if (failureModel.IsUnconditional)
          {
            SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, project, j, -1, -1), rebuild);
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int parameterCount = project.GenericParameterCount();

        for (int j = 0; j < parameterCount; ++j)
        {
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.GENERICPARAMETER, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        if (project.SettingsNode == null || rebuild)
        {
          project.SettingsNode = new TreeNode(Translator.Translate("CCF Models"));
          project.ItemNode.Nodes.Add(project.SettingsNode);
          project.SettingsNode.ImageIndex = 61;
          project.SettingsNode.SelectedImageIndex = 61;
          project.SettingsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.CCFMODELGROUP;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.SettingsNode.Tag = headerSlot;
        }

        // CCF model groups are ordered by ParentIndex after maxLevel is reset. CCF models follow
        // in index order.
        int ccfGroupCount = project.CcfModelGroupCount();
        maxLevel = -1;

        for (int j = 0; j < ccfGroupCount; ++j)
        {
          ProjectItem group = project.GetCcfModelGroup(j);

          if (group.ParentIndex > maxLevel)
          {
            maxLevel = group.ParentIndex;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < ccfGroupCount; ++k)
          {
            ProjectItem group = project.GetCcfModelGroup(k);

            if (group.ParentIndex == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODELGROUP, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int ccfModelCount = project.CcfModelCount();

        for (int j = 0; j < ccfModelCount; ++j)
        {
          project.GetCcfModel(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      if (activeModule == ModuleLicense.ModuleKind.Fault_Tree || activeModule == ModuleLicense.ModuleKind.Event_Tree)
      {
        // The Consequences header gets ten fixed child nodes only when it is created. They are
        // labelled from Names[0] to Names[9], stored in FolderNodes[0] to FolderNodes[9], and
        // carry Row j in each slot, with Row -1 on the header's slot. Names and FolderNodes need
        // at least ten entries. Consequence items are synced afterwards over the full
        // ConsequenceCount.
        if (project.ToolsNode == null || rebuild)
        {
          project.ToolsNode = new TreeNode(Translator.Translate("Consequences"));
          project.ItemNode.Nodes.Add(project.ToolsNode);
          project.ToolsNode.ImageIndex = 41;
          project.ToolsNode.SelectedImageIndex = 41;
          project.ToolsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.CONSEQUENCE;
          headerSlot.Index = -1;
          headerSlot.Row = -1;
          headerSlot.Target = project;
          project.ToolsNode.Tag = headerSlot;

          for (int j = 0; j < 10; ++j)
          {
            TreeNode consequenceNode = new TreeNode(project.Names[j]);
            project.ToolsNode.Nodes.Add(consequenceNode);
            consequenceNode.ImageIndex = 41;
            consequenceNode.SelectedImageIndex = 41;
            consequenceNode.Checked = true;
            ObjectSlot consequenceSlot = new ObjectSlot();
            consequenceSlot.Kind = FaultTreeModel.ObjectType.CONSEQUENCE;
            consequenceSlot.Index = -1;
            consequenceSlot.Row = j;
            consequenceSlot.Target = project;
            consequenceNode.Tag = consequenceSlot;
            project.FolderNodes[j] = consequenceNode;
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int consequenceCount = project.ConsequenceCount();

        for (int j = 0; j < consequenceCount; ++j)
        {
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Markov models appear for RBD, fault tree, event tree and the Markov module. Groups are
      // ordered by their Group value, and models follow in index order.
      if (activeModule == ModuleLicense.ModuleKind.RBD || activeModule == ModuleLicense.ModuleKind.Fault_Tree || activeModule == ModuleLicense.ModuleKind.Event_Tree || activeModule == ModuleLicense.ModuleKind.Markov)
      {
        if (project.ModelNode == null || rebuild)
        {
          project.ModelNode = new TreeNode(Translator.Translate("Markov Models"));
          project.ItemNode.Nodes.Add(project.ModelNode);
          project.ModelNode.ImageIndex = 62;
          project.ModelNode.SelectedImageIndex = 62;
          project.ModelNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.MARKOVMODELGROUP;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ModelNode.Tag = headerSlot;
        }

        int groupCount = project.MarkovModelGroupCount();
        int maxLevel = -1;

        for (int j = 0; j < groupCount; ++j)
        {
          TreeItemData2 group = project.GetMarkovModelGroup(j);

          if (group.Group > maxLevel)
          {
            maxLevel = group.Group;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < groupCount; ++k)
          {
            TreeItemData2 group = project.GetMarkovModelGroup(k);

            if (group.Group == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODELGROUP, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int modelCount = project.MarkovModelCount();

        for (int j = 0; j < modelCount; ++j)
        {
          project.GetMarkovModel(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Reliability growth. Set types are ordered by BackColor, used as the level with the
      // two-pass rule, and growth sets follow in index order.
      if (activeModule == ModuleLicense.ModuleKind.Reliability_Growth)
      {
        if (project.AssetsNode == null || rebuild)
        {
          project.AssetsNode = new TreeNode(Translator.Translate("Growth Sets"));
          project.ItemNode.Nodes.Add(project.AssetsNode);
          project.AssetsNode.ImageIndex = 74;
          project.AssetsNode.SelectedImageIndex = 74;
          project.AssetsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.GROWTHSETTYPE;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.AssetsNode.Tag = headerSlot;
        }

        int typeCount = project.GrowthSetTypeCount();
        int maxLevel = -1;

        for (int j = 0; j < typeCount; ++j)
        {
          LabelItem setType = project.GetGrowthSetType(j);

          if (setType.BackColor > maxLevel)
          {
            maxLevel = setType.BackColor;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < typeCount; ++k)
          {
            LabelItem setType = project.GetGrowthSetType(k);

            if (setType.BackColor == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSETTYPE, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int setCount = project.GrowthSetCount();

        for (int j = 0; j < setCount; ++j)
        {
          project.GetGrowthSet(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSET, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Weibull sets appear for RBD, fault tree, event tree and Weibull. Set types are ordered by
      // parentIndex, and sets follow in index order.
      if (activeModule == ModuleLicense.ModuleKind.RBD || activeModule == ModuleLicense.ModuleKind.Fault_Tree || activeModule == ModuleLicense.ModuleKind.Event_Tree || activeModule == ModuleLicense.ModuleKind.Weibull)
      {
        if (project.DocsNode == null || rebuild)
        {
          project.DocsNode = new TreeNode(Translator.Translate("Weibull Sets"));
          project.ItemNode.Nodes.Add(project.DocsNode);
          project.DocsNode.ImageIndex = 10;
          project.DocsNode.SelectedImageIndex = 10;
          project.DocsNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.WEIBULLSETTYPE;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.DocsNode.Tag = headerSlot;
        }

        int typeCount = project.WeibullSetTypeCount();
        int maxLevel = -1;

        for (int j = 0; j < typeCount; ++j)
        {
          TreeEntry2 setType = project.GetWeibullSetType(j);

          if (setType.parentIndex > maxLevel)
          {
            maxLevel = setType.parentIndex;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < typeCount; ++k)
          {
            TreeEntry2 setType = project.GetWeibullSetType(k);

            if (setType.parentIndex == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSETTYPE, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int setCount = project.WeibullSetCount();

        for (int j = 0; j < setCount; ++j)
        {
          project.GetWeibullSet(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }

      // Bitmaps, shared by RBD, fault tree and event tree. Bitmap types are ordered by
      // ParentIndex, and bitmaps follow in index order.
      if (activeModule == ModuleLicense.ModuleKind.RBD || activeModule == ModuleLicense.ModuleKind.Fault_Tree || activeModule == ModuleLicense.ModuleKind.Event_Tree)
      {
        if (project.ControllerNode == null || rebuild)
        {
          project.ControllerNode = new TreeNode(Translator.Translate("Bitmaps"));
          project.ItemNode.Nodes.Add(project.ControllerNode);
          project.ControllerNode.ImageIndex = 42;
          project.ControllerNode.SelectedImageIndex = 42;
          project.ControllerNode.Checked = true;
          ObjectSlot headerSlot = new ObjectSlot();
          headerSlot.Kind = FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE;
          headerSlot.Index = -1;
          headerSlot.Target = project;
          project.ControllerNode.Tag = headerSlot;
        }

        int typeCount = project.LibraryBitmapTypeCount();
        int maxLevel = -1;

        for (int j = 0; j < typeCount; ++j)
        {
          TreeItem bitmapType = project.GetLibraryBitmapType(j);

          if (bitmapType.ParentIndex > maxLevel)
          {
            maxLevel = bitmapType.ParentIndex;
          }
        }
        for (int j = 0; j <= maxLevel; ++j)
        {
          for (int k = 0; k < typeCount; ++k)
          {
            TreeItem bitmapType = project.GetLibraryBitmapType(k);

            if (bitmapType.ParentIndex == j)
            {
              SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE, project, k, -1, -1), rebuild);
            }
          }
        }

        ProgressIndicator.SetValue(progress);
        progress++;

        int bitmapCount = project.LibraryBitmapCount();

        for (int j = 0; j < bitmapCount; ++j)
        {
          project.GetLibraryBitmap(j);
          SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.LIBRARYBITMAP, project, j, -1, -1), rebuild);
        }

        ProgressIndicator.SetValue(progress);
        progress++;
      }
    }

    // Refresh only: the gate flags recorded before the gates were rebuilt are applied to the new
    // nodes. Every node of a marked gate is expanded. Only the first node (n == 0) of a gate with
    // IsTimed becomes the selection, so with several such gates the last in gate and project order
    // wins. This runs after the main loop, once every gate node exists.
    if (restoreGateStates && !rebuild)
    {
      for (int i = 0; i < objectCount; ++i)
      {
        FaultTreeModel project;

        if (isLibrary)
        {
          project = StartupManager.GetLibrary(i);
        }
        else
        {
          project = StartupManager.GetCurrentProject();
        }

        for (int l = 0; l < project.GateCount(); ++l)
        {
          LogicGate gate = project.GetGate(l);

          for (int n = 0; n < gate.TreeNodes.Count; ++n)
          {
            if ((gate.TreeNodes[n] != null) && gate.IsMarked)
            {
              gate.TreeNodes[n].Expand();
            }

            if ((gate.TreeNodes[n] != null) && gate.IsTimed && (n == 0))
            {
              treeView.SelectedNode = gate.TreeNodes[n];
            }
          }
        }
      }
    }

    // Full rebuild only: expansion and selection are restored from flags kept on each project and
    // item. Expansions come first, then selections. Selections are plain assignments, so the last
    // matching flag in this order wins. Item-level selections therefore override headers, and
    // later projects override earlier ones.
    if (rebuild)
    {
      for (int i = 0; i < objectCount; ++i)
      {
        FaultTreeModel project;

        if (isLibrary)
        {
          project = StartupManager.GetLibrary(i);
        }
        else
        {
          project = StartupManager.GetCurrentProject();
        }

        // Each node is expanded when its paired project flag is set and the node exists. Headers
        // of sections that were not created are null and are skipped.
        if ((project.ItemNode != null) && project.IsModified)
        {
          project.ItemNode.Expand();
        }

        if ((project.ReferencesNode != null) && project.IsChecked)
        {
          project.ReferencesNode.Expand();
        }

        if ((project.ViewNode != null) && project.IsPending)
        {
          project.ViewNode.Expand();
        }

        if ((project.ControllerNode != null) && project.ShowToolbar)
        {
          project.ControllerNode.Expand();
        }

        if ((project.ServiceNode != null) && project.ShowStatusBar)
        {
          project.ServiceNode.Expand();
        }

        if ((project.DataNode != null) && project.ShowLineNumbers)
        {
          project.DataNode.Expand();
        }

        if ((project.ConfigNode != null) && project.WrapText)
        {
          project.ConfigNode.Expand();
        }

        if ((project.ScriptsNode != null) && project.ConfirmOverwrite)
        {
          project.ScriptsNode.Expand();
        }

        if ((project.ResourcesNode != null) && project.IsEnabled)
        {
          project.ResourcesNode.Expand();
        }

        if ((project.SettingsNode != null) && project.IsLinked)
        {
          project.SettingsNode.Expand();
        }

        if ((project.ClassesNode != null) && project.IsCollapsed)
        {
          project.ClassesNode.Expand();
        }

        if ((project.ToolsNode != null) && project.IsExpanded)
        {
          project.ToolsNode.Expand();
        }

        // Consequence children are checked for j below DefaultPrecision against ItemFlags. Effects
        // children are checked for j below DefaultRetryCount against FlagStates. Null entries are
        // skipped.
        for (int j = 0; j < StartupManager.DefaultPrecision; ++j)
        {
          if ((project.FolderNodes[j] != null) && project.ItemFlags[j])
          {
            project.FolderNodes[j].Expand();
          }
        }

        for (int j = 0; j < StartupManager.DefaultRetryCount; ++j)
        {
          if ((project.FileNodes[j] != null) && project.FlagStates[j])
          {
            project.FileNodes[j].Expand();
          }
        }

        if ((project.ModelNode != null) && project.IsDirty)
        {
          project.ModelNode.Expand();
        }

        if ((project.TestsNode != null) && project.AutoSave)
        {
          project.TestsNode.Expand();
        }

        if ((project.DocsNode != null) && project.AutoRefresh)
        {
          project.DocsNode.Expand();
        }

        if ((project.AssetsNode != null) && project.ConfirmDelete)
        {
          project.AssetsNode.Expand();
        }

        if ((project.PackagesNode != null) && project.AllowRename)
        {
          project.PackagesNode.Expand();
        }

        if ((project.TempNode != null) && project.UseDefaultTheme)
        {
          project.TempNode.Expand();
        }

        if ((project.HistoryNode != null) && project.ShowTooltips)
        {
          project.HistoryNode.Expand();
        }

        if ((project.OutputNode != null) && project.AllowMultiSelect)
        {
          project.OutputNode.Expand();
        }

        if ((project.ModulesNode != null) && project.AllowCollapse)
        {
          project.ModulesNode.Expand();
        }

        if ((project.BuildNode != null) && project.AllowDragDrop)
        {
          project.BuildNode.Expand();
        }

        if ((project.ImportsNode != null) && project.HighlightChanges)
        {
          project.ImportsNode.Expand();
        }

        if ((project.ExportsNode != null) && project.ShowGridLines)
        {
          project.ExportsNode.Expand();
        }

        // Header selection flags. Because each one is an assignment, with FlagTwo and FlagFour
        // both set, the Generic Data header, assigned later, ends up selected over the project
        // node.
        if ((project.ItemNode != null) && project.FlagTwo)
        {
          treeView.SelectedNode = project.ItemNode;
        }

        if ((project.ReferencesNode != null) && project.FlagFour)
        {
          treeView.SelectedNode = project.ReferencesNode;
        }

        if ((project.ViewNode != null) && project.FlagFive)
        {
          treeView.SelectedNode = project.ViewNode;
        }

        if ((project.ControllerNode != null) && project.FlagSix)
        {
          treeView.SelectedNode = project.ControllerNode;
        }

        if ((project.ServiceNode != null) && project.FlagSeven)
        {
          treeView.SelectedNode = project.ServiceNode;
        }

        if ((project.DataNode != null) && project.FlagEight)
        {
          treeView.SelectedNode = project.DataNode;
        }

        if ((project.ConfigNode != null) && project.FlagNine)
        {
          treeView.SelectedNode = project.ConfigNode;
        }

        if ((project.ScriptsNode != null) && project.FlagThirteen)
        {
          treeView.SelectedNode = project.ScriptsNode;
        }

        if ((project.ResourcesNode != null) && project.FlagFifteen)
        {
          treeView.SelectedNode = project.ResourcesNode;
        }

        if ((project.SettingsNode != null) && project.FlagSixteen)
        {
          treeView.SelectedNode = project.SettingsNode;
        }

        if ((project.ClassesNode != null) && project.FlagFourteen)
        {
          treeView.SelectedNode = project.ClassesNode;
        }

        if ((project.ToolsNode != null) && project.FlagSeventeen)
        {
          treeView.SelectedNode = project.ToolsNode;
        }

        // The fixed child nodes under Consequences and Effects are selected from FlagSet and
        // FlagSetAlternate, using the same loop bounds as their expansion above.
        for (int j = 0; j < StartupManager.DefaultPrecision; ++j)
        {
          if ((project.FolderNodes[j] != null) && project.FlagSet[j])
          {
            treeView.SelectedNode = project.FolderNodes[j];
          }
        }

        for (int j = 0; j < StartupManager.DefaultRetryCount; ++j)
        {
          if ((project.FileNodes[j] != null) && project.FlagSetAlternate[j])
          {
            treeView.SelectedNode = project.FileNodes[j];
          }
        }

        if ((project.ModelNode != null) && project.OptionAlpha)
        {
          treeView.SelectedNode = project.ModelNode;
        }

        if ((project.TestsNode != null) && project.FlagTen)
        {
          treeView.SelectedNode = project.TestsNode;
        }

        if ((project.DocsNode != null) && project.FlagEleven)
        {
          treeView.SelectedNode = project.DocsNode;
        }

        if ((project.AssetsNode != null) && project.FlagTwelve)
        {
          treeView.SelectedNode = project.AssetsNode;
        }

        if ((project.PackagesNode != null) && project.OptionDelta)
        {
          treeView.SelectedNode = project.PackagesNode;
        }

        if ((project.TempNode != null) && project.OptionIota)
        {
          treeView.SelectedNode = project.TempNode;
        }

        if ((project.HistoryNode != null) && project.OptionTheta)
        {
          treeView.SelectedNode = project.HistoryNode;
        }

        if ((project.OutputNode != null) && project.OptionGamma)
        {
          treeView.SelectedNode = project.OutputNode;
        }

        if ((project.ModulesNode != null) && project.OptionEpsilon)
        {
          treeView.SelectedNode = project.ModulesNode;
        }

        if ((project.BuildNode != null) && project.OptionBeta)
        {
          treeView.SelectedNode = project.BuildNode;
        }

        if ((project.ImportsNode != null) && project.OptionZeta)
        {
          treeView.SelectedNode = project.ImportsNode;
        }

        if ((project.ExportsNode != null) && project.OptionEta)
        {
          treeView.SelectedNode = project.ExportsNode;
        }

        // Item-level restore. For each kind of item, the node stored on the item is expanded,
        // selected, or both, according to two of its own flags. Items whose stored node is null
        // are skipped.
        for (int j = 0; j < project.GenericDataGroupCount(); ++j)
        {
          TreeEntry group = project.GetGenericDataGroup(j);

          if ((group.Node != null) && group.IsSelected)
          {
            group.Node.Expand();
          }

          if ((group.Node != null) && group.IsExpanded)
          {
            treeView.SelectedNode = group.Node;
          }
        }

        // Gates are handled as in the refresh pass: every placement of a marked gate is expanded,
        // and only its first placement can be selected. On a rebuild, IsMarked and IsTimed are
        // whatever they held before this call, since the gate section only sets them on a refresh.
        for (int j = 0; j < project.GateCount(); ++j)
        {
          LogicGate gate = project.GetGate(j);

          for (int n = 0; n < gate.TreeNodes.Count; ++n)
          {
            if ((gate.TreeNodes[n] != null) && gate.IsMarked)
            {
              gate.TreeNodes[n].Expand();
            }

            if ((gate.TreeNodes[n] != null) && gate.IsTimed && (n == 0))
            {
              treeView.SelectedNode = gate.TreeNodes[n];
            }
          }
        }

        for (int j = 0; j < project.LibraryBitmapTypeCount(); ++j)
        {
          TreeItem bitmapType = project.GetLibraryBitmapType(j);

          if ((bitmapType.Node != null) && bitmapType.IsSelected)
          {
            bitmapType.Node.Expand();
          }

          if ((bitmapType.Node != null) && bitmapType.IsExpanded)
          {
            treeView.SelectedNode = bitmapType.Node;
          }
        }

        for (int j = 0; j < project.PdBlockCount(); ++j)
        {
          RbdBlock block = project.GetPdBlock(j);

          if ((block.Node != null) && block.IsHidden)
          {
            block.Node.Expand();
          }

          if ((block.Node != null) && block.IsEnabled)
          {
            treeView.SelectedNode = block.Node;
          }
        }

        for (int j = 0; j < project.PdDeratingCount(); ++j)
        {
          StressItem derating = project.GetPdDerating(j);

          if ((derating.Node != null) && derating.IsEnabled)
          {
            treeView.SelectedNode = derating.Node;
          }
        }

        for (int j = 0; j < project.FmBlockCount(); ++j)
        {
          ModelData layer = project.GetFmBlock(j);

          if ((layer.Node != null) && layer.IsCollapsed)
          {
            layer.Node.Expand();
          }

          if ((layer.Node != null) && layer.IsPinned)
          {
            treeView.SelectedNode = layer.Node;
          }
        }

        for (int j = 0; j < project.AllocationBlockCount(); ++j)
        {
          EventParameters allocationBlock = project.GetAllocationBlock(j);

          if ((allocationBlock.TreeNode != null) && allocationBlock.IsHidden)
          {
            allocationBlock.TreeNode.Expand();
          }

          if ((allocationBlock.TreeNode != null) && allocationBlock.IsActive)
          {
            treeView.SelectedNode = allocationBlock.TreeNode;
          }
        }

        // Severity items get no sync call in this method, but their View node can still be
        // selected here.
        for (int j = 0; j < project.FmSeverityCount(); ++j)
        {
          ReportNode node = project.GetFmSeverity(j);

          if ((node.View != null) && node.IsExpanded)
          {
            treeView.SelectedNode = node.View;
          }
        }

        for (int j = 0; j < project.WeibullSetTypeCount(); ++j)
        {
          TreeEntry2 setType = project.GetWeibullSetType(j);

          if ((setType.node != null) && setType.visible)
          {
            setType.node.Expand();
          }

          if ((setType.node != null) && setType.enabled)
          {
            treeView.SelectedNode = setType.node;
          }
        }

        for (int j = 0; j < project.GrowthSetTypeCount(); ++j)
        {
          LabelItem setType = project.GetGrowthSetType(j);

          if ((setType.Node != null) && setType.BitmapOn)
          {
            setType.Node.Expand();
          }

          if ((setType.Node != null) && setType.Border)
          {
            treeView.SelectedNode = setType.Node;
          }
        }

        for (int j = 0; j < project.PrimaryEventGroupCount(); ++j)
        {
          TreeItem2 group = project.GetPrimaryEventGroup(j);

          if ((group.Node != null) && group.IsVisible)
          {
            group.Node.Expand();
          }

          if ((group.Node != null) && group.IsExpanded)
          {
            treeView.SelectedNode = group.Node;
          }
        }

        for (int j = 0; j < project.CcfModelGroupCount(); ++j)
        {
          ProjectItem group = project.GetCcfModelGroup(j);

          if ((group.Node != null) && group.IsHidden)
          {
            group.Node.Expand();
          }

          if ((group.Node != null) && group.IsEnabled)
          {
            treeView.SelectedNode = group.Node;
          }
        }

        for (int j = 0; j < project.MarkovModelGroupCount(); ++j)
        {
          TreeItemData2 group = project.GetMarkovModelGroup(j);

          if ((group.TreeNode != null) && group.IsLocked)
          {
            group.TreeNode.Expand();
          }

          if ((group.TreeNode != null) && group.IsEnabled)
          {
            treeView.SelectedNode = group.TreeNode;
          }
        }

        for (int j = 0; j < project.RbdBlockCount(); ++j)
        {
          ComponentRecord page = project.GetRbdBlock(j);

          if ((page.Node != null) && page.IsExpanded)
          {
            page.Node.Expand();
          }

          if ((page.Node != null) && page.IsSelected)
          {
            treeView.SelectedNode = page.Node;
          }
        }

        for (int j = 0; j < project.FailureModelCount(); ++j)
        {
          RuleGroup failureModel = project.GetFailureModel(j);

          if ((failureModel.Node != null) && failureModel.IsLocked)
          {
            treeView.SelectedNode = failureModel.Node;
          }
        }

        for (int j = 0; j < project.GenericParameterCount(); ++j)
        {
          ReliabilityParameter parameter = project.GetGenericParameter(j);

          if ((parameter.TreeNode != null) && parameter.IsEnabled)
          {
            treeView.SelectedNode = parameter.TreeNode;
          }
        }

        for (int j = 0; j < project.LibraryBitmapCount(); ++j)
        {
          ImageItem bitmap = project.GetLibraryBitmap(j);

          if ((bitmap.Node != null) && bitmap.IsLocked)
          {
            treeView.SelectedNode = bitmap.Node;
          }
        }

        // Both an event's own node and its link nodes can be selected. A checked link later in the
        // loop overrides the event's own selection.
        for (int j = 0; j < project.PrimaryEventCount(); ++j)
        {
          EventData primaryEvent = project.GetPrimaryEvent(j);

          if ((primaryEvent.Node != null) && primaryEvent.IsExpanded)
          {
            treeView.SelectedNode = primaryEvent.Node;
          }

          for (int k = 0; k < primaryEvent.ChildCount(); ++k)
          {
            EventLink link = primaryEvent.GetChild(k);

            if ((link.Node != null) && link.IsChecked)
            {
              treeView.SelectedNode = link.Node;
            }
          }
        }

        for (int j = 0; j < project.WeibullSetCount(); ++j)
        {
          WeibullAnalysis weibullSet = project.GetWeibullSet(j);

          if ((weibullSet.NavigationNode != null) && weibullSet.IsIncluded)
          {
            treeView.SelectedNode = weibullSet.NavigationNode;
          }
        }

        for (int j = 0; j < project.GrowthSetCount(); ++j)
        {
          ReliabilityAnalysis growthSet = project.GetGrowthSet(j);

          if ((growthSet.Node != null) && growthSet.IsSelected)
          {
            treeView.SelectedNode = growthSet.Node;
          }
        }

        for (int j = 0; j < project.CcfModelCount(); ++j)
        {
          ComponentSpec ccfModel = project.GetCcfModel(j);

          if ((ccfModel.TreeItem != null) && ccfModel.Locked)
          {
            treeView.SelectedNode = ccfModel.TreeItem;
          }
        }

        for (int j = 0; j < project.EtBranchCount(); ++j)
        {
          EventNode branch = project.GetEtBranch(j);

          if ((branch.TreeNode != null) && branch.IsSelected)
          {
            treeView.SelectedNode = branch.TreeNode;
          }
        }

        for (int j = 0; j < project.ConsequenceCount(); ++j)
        {
          ItemSettings consequence = project.GetConsequence(j);

          if ((consequence.Node != null) && consequence.IsSelected)
          {
            treeView.SelectedNode = consequence.Node;
          }
        }

        for (int j = 0; j < project.MarkovModelCount(); ++j)
        {
          MarkovModel markovModel = project.GetMarkovModel(j);

          if ((markovModel.Node != null) && markovModel.IsSelected)
          {
            treeView.SelectedNode = markovModel.Node;
          }
        }

        for (int j = 0; j < project.SsaDocumentGroupCount(); ++j)
        {
          TreeItemRecord documentGroup = project.GetSsaDocumentGroup(j);

          if ((documentGroup.Node != null) && documentGroup.IsSelected)
          {
            documentGroup.Node.Expand();
          }

          if ((documentGroup.Node != null) && documentGroup.IsLocked)
          {
            treeView.SelectedNode = documentGroup.Node;
          }
        }

        for (int j = 0; j < project.SsaDetectionMethodTypeCount(); ++j)
        {
          ItemRecord methodType = project.GetSsaDetectionMethodType(j);

          if ((methodType.Node != null) && methodType.IsHidden)
          {
            methodType.Node.Expand();
          }

          if ((methodType.Node != null) && methodType.IsLocked)
          {
            treeView.SelectedNode = methodType.Node;
          }
        }

        for (int j = 0; j < project.SsaEffectTypeCount(); ++j)
        {
          SsaEffectType effectType = project.GetSsaEffectType(j);

          if ((effectType.Node != null) && effectType.IsExpanded)
          {
            effectType.Node.Expand();
          }

          if ((effectType.Node != null) && effectType.IsSelected)
          {
            treeView.SelectedNode = effectType.Node;
          }
        }

        for (int j = 0; j < project.SsaPhraseTypeCount(); ++j)
        {
          TreeItemData phraseType = project.GetSsaPhraseType(j);

          if ((phraseType.Node != null) && phraseType.IsSelected)
          {
            phraseType.Node.Expand();
          }

          if ((phraseType.Node != null) && phraseType.IsLocked)
          {
            treeView.SelectedNode = phraseType.Node;
          }
        }

        for (int j = 0; j < project.SsaClassificationCount(); ++j)
        {
          CacheEntry classification = project.GetSsaClassification(j);

          if ((classification.Node != null) && classification.IsEnabled)
          {
            treeView.SelectedNode = classification.Node;
          }
        }

        for (int j = 0; j < project.SsaDetectionMethodCount(); ++j)
        {
          ProjectTreeItem method = project.GetSsaDetectionMethod(j);

          if ((method.TreeNode != null) && method.IsEnabled)
          {
            treeView.SelectedNode = method.TreeNode;
          }
        }

        for (int j = 0; j < project.SsaDocumentCount(); ++j)
        {
          FolderItem document = project.GetSsaDocument(j);

          if ((document.Node != null) && document.IsEnabled)
          {
            treeView.SelectedNode = document.Node;
          }
        }

        for (int j = 0; j < project.SsaEffectCount(); ++j)
        {
          IntervalItem effect = project.GetSsaEffect(j);

          if ((effect.Node != null) && effect.IsExpanded)
          {
            treeView.SelectedNode = effect.Node;
          }
        }

        for (int j = 0; j < project.SsaEnvironmentCount(); ++j)
        {
          ScalarItem environment = project.GetSsaEnvironment(j);

          if ((environment.Node != null) && environment.IsEnabled)
          {
            treeView.SelectedNode = environment.Node;
          }
        }

        for (int j = 0; j < project.SsaFailureCount(); ++j)
        {
          EventNode2 failure = project.GetSsaFailure(j);

          if ((failure.TreeNode != null) && failure.IsEnabled)
          {
            treeView.SelectedNode = failure.TreeNode;
          }
        }

        for (int j = 0; j < project.SsaFunctionCount(); ++j)
        {
          ModelNodeData function = project.GetSsaFunction(j);

          if ((function.TreeNodeView != null) && function.IsDirty)
          {
            function.TreeNodeView.Expand();
          }

          if ((function.TreeNodeView != null) && function.IsExpanded)
          {
            treeView.SelectedNode = function.TreeNodeView;
          }
        }

        for (int j = 0; j < project.SsaPhaseCount(); ++j)
        {
          ReportItem phase = project.GetSsaPhase(j);

          if ((phase.node != null) && phase.enabled)
          {
            treeView.SelectedNode = phase.node;
          }
        }

        for (int j = 0; j < project.SsaPhraseCount(); ++j)
        {
          NodeData phrase = project.GetSsaPhrase(j);

          if ((phrase.Node != null) && phrase.IsExpanded)
          {
            treeView.SelectedNode = phrase.Node;
          }
        }
      }

      // When no flag selected anything, the current project's ItemNode is selected. EnsureVisible
      // then expands that node's ancestors and scrolls it into view.
      if (treeView.SelectedNode == null)
      {
        treeView.SelectedNode = StartupManager.GetCurrentProject().ItemNode;
      }

      if (treeView.SelectedNode != null)
      {
        treeView.SelectedNode.EnsureVisible();
      }
    }

    // EndUpdate comes after all expansion and selection, so the control repaints once with the
    // final state.
    treeView.EndUpdate();

    // For the primary tree, RebuildNetTree receives the same rebuild and captureStates flags,
    // after this control's update has ended.
    if (!isLibrary)
    {
      RebuildNetTree(rebuild, captureStates);
    }

    if (!isLibrary)
    {
      // These four recomputations run only for the primary tree, after RebuildNetTree has
      // returned.
      FmeaFileTransfer.ComputeTreeOrdering();
      CodeRegistry.RefreshCodes();
      AnalysisHelpers2.ComputeAllocationWeights();
      AnalysisHelpers.AssignFailureRanks();
    }

    // Clean-up mirrors the start: the status text is cleared, progress is hidden, change
    // notifications resume and IsEnabled goes back to false.
    StatusDisplay.SetStatus("");
    ProgressIndicator.HideProgress();
    ChangeNotifier.IsSuspended = false;
    IsEnabled = false;
  }
}
