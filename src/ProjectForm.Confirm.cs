/*
 * Moves the project settings dialog's state into the form's data object in one pass, then decides
 * whether the dialog may close. Each control is read once and converted in one of a few fixed
 * ways: text is trimmed or parsed by ValueConverter, check boxes copy Checked, radio groups and
 * combos become enum values, NumericUpDown values are cast to int, and numbered controls land in
 * arrays at index N-1. Every destination array must hold at least as many entries as the highest
 * index written: eight for the note label groups, ten for phase and category tables, sixteen for
 * the combo loop, six for allocation parameters and up to sixty or twenty-four for the item lists.
 * Control names and member names rarely match, so these lines, not the names, show which control
 * feeds which member.
 */
using System;
using System.Windows.Forms;

internal partial class ProjectForm : Form {
    /// <summary>
    /// Handler for the confirm button. It copies every control on the dialog into data, then checks
    /// the cut-set delimiter and asks data.CanCheckIn whether to accept. The dialog closes with OK
    /// only when both pass. On every other path DialogResult is left unset, so the form stays open.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e) {
        // Free-text fields are trimmed before storing, so leading and trailing whitespace never
        // reaches the project. The note labels further down are not trimmed.
        data.Title = projectName.Text.Trim();
        // The pairing here does not follow the names: description goes to Comment, compiledBy to
        // SelectedPath, defaultAnalyst to Category, approvedBy to OutputPath and notes to
        // FilterText. When a field is moved or renamed, trace it through these lines.
        data.Comment = description.Text.Trim();
        data.SelectedPath = compiledBy.Text.Trim();
        data.Category = defaultAnalyst.Text.Trim();
        data.OutputPath = approvedBy.Text.Trim();
        data.FilterText = notes.Text.Trim();
        // Check boxes are copied straight across. Unchecked always stores false; no setting keeps
        // its old value when its box is clear.
        data.UseCustomPalette = setNamesToUpper.Checked;
        // Within this block each box writes exactly one member and no member is written twice, so
        // the order of these lines has no effect on the result.
        data.SyncHeadless = dataLinkAutoParts.Checked;
        data.DeferValidation = dataLinkAutoModuleCopy.Checked;
        data.AllowExport = dataLinkAutoGenMod.Checked;
        // The sub-system and component add boxes of one link group are stored separately, here as
        // IncludeNonPdEntries and IncludePdEntries, so either can be on without the other.
        data.IncludeNonPdEntries = dataLinkPDFMAddSubSystems.Checked;
        data.IncludePdEntries = dataLinkPDFMAddComponents.Checked;
        // The three delete-missing boxes go to three separate members: this one,
        // RebuildAllocationIndex and RebuildFmAllocationIndex. Each is stored on its own, with no
        // link to the add boxes of its group.
        data.RebuildFailureModelIndex = dataLinkPDFMDeleteMissing.Checked;
        // IncludeFmEntries takes the allocation group's add-sub-systems box; the FM in the member
        // name does not follow the control group, so match by this line.
        data.IncludeFmEntries = dataLinkPDAllocationAddSubSystems.Checked;
        data.IncludeAllocationEntries = dataLinkPDAllocationAddComponents.Checked;
        data.RebuildAllocationIndex = dataLinkPDAllocationDeleteMissing.Checked;
        data.IncludeAll = dataLinkPDRBDIncludeComponents.Checked;
        data.IncludeHidden = dataLinkFMRBDIncludeComponents.Checked;
        // dataLinkFMRBDIncludeModes and dataLinkFMRBDIncludeRootModes go to SyncLocked and
        // IncludeModules. Each is stored as checked, with no rule that root modes require modes.
        data.SyncLocked = dataLinkFMRBDIncludeModes.Checked;
        data.IncludeModules = dataLinkFMRBDIncludeRootModes.Checked;
        data.SyncUpgrading = datalinkTransferMTTR.Checked;
        data.IncludeAllFmEntries = dataLinkFMAllocationIncludeComponents.Checked;
        data.RebuildFmAllocationIndex = dataLinkFMAllocationCopyDeleteMissing.Checked;
        // rcmLabelsList must hold a top-level node with each key used below, and each of those
        // must hold eight child nodes keyed "<parent>Label1" to "<parent>Label8".
        // TreeNodeCollection's string indexer returns null for a missing key, so renaming a node
        // in the designer makes these lookups throw.
        TreeNode treeNode = rcmLabelsList.Nodes["rbdBlockNote"];
        // An empty label is never written: the previous value in data.ReferenceNames stays. Clearing a
        // label in the tree therefore does not clear it in the project. Only non-empty text
        // replaces it, and whitespace-only text counts as non-empty because it is not trimmed.
        if (treeNode.Nodes["rbdBlockNoteLabel1"].Text.Length > 0) {
            // Child LabelN maps to array index N-1, so each label array in data must hold at least
            // eight entries.
            data.ReferenceNames[0] = treeNode.Nodes["rbdBlockNoteLabel1"].Text;
        }
        // Each child is found by its key, not its position, so reordering the eight children in
        // the designer changes nothing here. A ninth child under the group is never read.
        if (treeNode.Nodes["rbdBlockNoteLabel2"].Text.Length > 0) {
            data.ReferenceNames[1] = treeNode.Nodes["rbdBlockNoteLabel2"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel3"].Text.Length > 0) {
            data.ReferenceNames[2] = treeNode.Nodes["rbdBlockNoteLabel3"].Text;
        }
        // Each label is fetched twice, once for the length test and once for the copy. Both
        // fetches search the group's children by key, so both return the same node as long as the
        // keys are unique.
        if (treeNode.Nodes["rbdBlockNoteLabel4"].Text.Length > 0) {
            data.ReferenceNames[3] = treeNode.Nodes["rbdBlockNoteLabel4"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel5"].Text.Length > 0) {
            data.ReferenceNames[4] = treeNode.Nodes["rbdBlockNoteLabel5"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel6"].Text.Length > 0) {
            data.ReferenceNames[5] = treeNode.Nodes["rbdBlockNoteLabel6"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel7"].Text.Length > 0) {
            data.ReferenceNames[6] = treeNode.Nodes["rbdBlockNoteLabel7"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel8"].Text.Length > 0) {
            data.ReferenceNames[7] = treeNode.Nodes["rbdBlockNoteLabel8"].Text;
        }
        // Same eight-label pattern as the block notes above: an empty label keeps the stored
        // value, and LabelN goes to index N-1.
        treeNode = rcmLabelsList.Nodes["gateNote"];
        // TreeNodeCollection matches keys without regard to case and returns the first match.
        // gateNoteLabel1 would also find a node keyed GATENOTELABEL1, and two children whose keys
        // differ only in case would both resolve to the earlier one.
        if (treeNode.Nodes["gateNoteLabel1"].Text.Length > 0) {
            data.ReferencePaths[0] = treeNode.Nodes["gateNoteLabel1"].Text;
        }
        // With gateNoteLabel1 empty and gateNoteLabel2 holding text, ReferencePaths[0] keeps the
        // value it had before this click while ReferencePaths[1] takes the new text. The eight
        // tests do not depend on each other.
        if (treeNode.Nodes["gateNoteLabel2"].Text.Length > 0) {
            data.ReferencePaths[1] = treeNode.Nodes["gateNoteLabel2"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel3"].Text.Length > 0) {
            data.ReferencePaths[2] = treeNode.Nodes["gateNoteLabel3"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel4"].Text.Length > 0) {
            data.ReferencePaths[3] = treeNode.Nodes["gateNoteLabel4"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel5"].Text.Length > 0) {
            data.ReferencePaths[4] = treeNode.Nodes["gateNoteLabel5"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel6"].Text.Length > 0) {
            data.ReferencePaths[5] = treeNode.Nodes["gateNoteLabel6"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel7"].Text.Length > 0) {
            data.ReferencePaths[6] = treeNode.Nodes["gateNoteLabel7"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel8"].Text.Length > 0) {
            data.ReferencePaths[7] = treeNode.Nodes["gateNoteLabel8"].Text;
        }
        // Same pattern; primary event note labels go to data.ImportNames.
        treeNode = rcmLabelsList.Nodes["primaryEventNote"];
        // Only ImportNames[0] to [7] are touched. If the array is longer, the entries past index 7
        // are never written by this method.
        if (treeNode.Nodes["primaryEventNoteLabel1"].Text.Length > 0) {
            data.ImportNames[0] = treeNode.Nodes["primaryEventNoteLabel1"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel2"].Text.Length > 0) {
            data.ImportNames[1] = treeNode.Nodes["primaryEventNoteLabel2"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel3"].Text.Length > 0) {
            data.ImportNames[2] = treeNode.Nodes["primaryEventNoteLabel3"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel4"].Text.Length > 0) {
            data.ImportNames[3] = treeNode.Nodes["primaryEventNoteLabel4"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel5"].Text.Length > 0) {
            data.ImportNames[4] = treeNode.Nodes["primaryEventNoteLabel5"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel6"].Text.Length > 0) {
            data.ImportNames[5] = treeNode.Nodes["primaryEventNoteLabel6"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel7"].Text.Length > 0) {
            data.ImportNames[6] = treeNode.Nodes["primaryEventNoteLabel7"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel8"].Text.Length > 0) {
            data.ImportNames[7] = treeNode.Nodes["primaryEventNoteLabel8"].Text;
        }
        // Same pattern; failure model note labels go to data.Aliases.
        treeNode = rcmLabelsList.Nodes["failureModelNote"];
        // For example, if only failureModelNoteLabel3 holds text, this pass writes just
        // Aliases[2]. The other seven keep what they held before this click, even if the user
        // emptied them.
        if (treeNode.Nodes["failureModelNoteLabel1"].Text.Length > 0) {
            data.Aliases[0] = treeNode.Nodes["failureModelNoteLabel1"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel2"].Text.Length > 0) {
            data.Aliases[1] = treeNode.Nodes["failureModelNoteLabel2"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel3"].Text.Length > 0) {
            data.Aliases[2] = treeNode.Nodes["failureModelNoteLabel3"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel4"].Text.Length > 0) {
            data.Aliases[3] = treeNode.Nodes["failureModelNoteLabel4"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel5"].Text.Length > 0) {
            data.Aliases[4] = treeNode.Nodes["failureModelNoteLabel5"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel6"].Text.Length > 0) {
            data.Aliases[5] = treeNode.Nodes["failureModelNoteLabel6"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel7"].Text.Length > 0) {
            data.Aliases[6] = treeNode.Nodes["failureModelNoteLabel7"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel8"].Text.Length > 0) {
            data.Aliases[7] = treeNode.Nodes["failureModelNoteLabel8"].Text;
        }
        // Same pattern; derating note labels go to data.ModuleNames.
        treeNode = rcmLabelsList.Nodes["pdDeratingNote"];
        // pdDeratingNote is the fifth group read. If its node is missing, the lookup throws after
        // the four groups before it and every setting above have already been written, so data is
        // left partly updated and nothing after this point runs.
        if (treeNode.Nodes["pdDeratingNoteLabel1"].Text.Length > 0) {
            data.ModuleNames[0] = treeNode.Nodes["pdDeratingNoteLabel1"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel2"].Text.Length > 0) {
            data.ModuleNames[1] = treeNode.Nodes["pdDeratingNoteLabel2"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel3"].Text.Length > 0) {
            data.ModuleNames[2] = treeNode.Nodes["pdDeratingNoteLabel3"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel4"].Text.Length > 0) {
            data.ModuleNames[3] = treeNode.Nodes["pdDeratingNoteLabel4"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel5"].Text.Length > 0) {
            data.ModuleNames[4] = treeNode.Nodes["pdDeratingNoteLabel5"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel6"].Text.Length > 0) {
            data.ModuleNames[5] = treeNode.Nodes["pdDeratingNoteLabel6"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel7"].Text.Length > 0) {
            data.ModuleNames[6] = treeNode.Nodes["pdDeratingNoteLabel7"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel8"].Text.Length > 0) {
            data.ModuleNames[7] = treeNode.Nodes["pdDeratingNoteLabel8"].Text;
        }
        // Same pattern; task note labels go to data.ScriptPaths.
        treeNode = rcmLabelsList.Nodes["pdTaskNote"];
        // ScriptPaths receives the task note label text in this block, not file paths; the member
        // name does not describe what is stored here.
        if (treeNode.Nodes["pdTaskNoteLabel1"].Text.Length > 0) {
            data.ScriptPaths[0] = treeNode.Nodes["pdTaskNoteLabel1"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel2"].Text.Length > 0) {
            data.ScriptPaths[1] = treeNode.Nodes["pdTaskNoteLabel2"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel3"].Text.Length > 0) {
            data.ScriptPaths[2] = treeNode.Nodes["pdTaskNoteLabel3"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel4"].Text.Length > 0) {
            data.ScriptPaths[3] = treeNode.Nodes["pdTaskNoteLabel4"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel5"].Text.Length > 0) {
            data.ScriptPaths[4] = treeNode.Nodes["pdTaskNoteLabel5"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel6"].Text.Length > 0) {
            data.ScriptPaths[5] = treeNode.Nodes["pdTaskNoteLabel6"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel7"].Text.Length > 0) {
            data.ScriptPaths[6] = treeNode.Nodes["pdTaskNoteLabel7"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel8"].Text.Length > 0) {
            data.ScriptPaths[7] = treeNode.Nodes["pdTaskNoteLabel8"].Text;
        }
        // Same pattern; block note labels for this group go to data.ScriptNames.
        treeNode = rcmLabelsList.Nodes["pdBlockNote"];
        // pdBlockNote and rbdBlockNote are separate groups with separate arrays, ScriptNames and
        // ReferenceNames. A label set in one does not carry over to the other.
        if (treeNode.Nodes["pdBlockNoteLabel1"].Text.Length > 0) {
            data.ScriptNames[0] = treeNode.Nodes["pdBlockNoteLabel1"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel2"].Text.Length > 0) {
            data.ScriptNames[1] = treeNode.Nodes["pdBlockNoteLabel2"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel3"].Text.Length > 0) {
            data.ScriptNames[2] = treeNode.Nodes["pdBlockNoteLabel3"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel4"].Text.Length > 0) {
            data.ScriptNames[3] = treeNode.Nodes["pdBlockNoteLabel4"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel5"].Text.Length > 0) {
            data.ScriptNames[4] = treeNode.Nodes["pdBlockNoteLabel5"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel6"].Text.Length > 0) {
            data.ScriptNames[5] = treeNode.Nodes["pdBlockNoteLabel6"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel7"].Text.Length > 0) {
            data.ScriptNames[6] = treeNode.Nodes["pdBlockNoteLabel7"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel8"].Text.Length > 0) {
            data.ScriptNames[7] = treeNode.Nodes["pdBlockNoteLabel8"].Text;
        }
        // Same pattern; allocation block note labels go to data.ModulePaths.
        treeNode = rcmLabelsList.Nodes["allocationBlockNote"];
        // ModulePaths takes its values only from this block. ModuleNames, filled from the derating
        // group above, is a separate array despite the shared prefix.
        if (treeNode.Nodes["allocationBlockNoteLabel1"].Text.Length > 0) {
            data.ModulePaths[0] = treeNode.Nodes["allocationBlockNoteLabel1"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel2"].Text.Length > 0) {
            data.ModulePaths[1] = treeNode.Nodes["allocationBlockNoteLabel2"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel3"].Text.Length > 0) {
            data.ModulePaths[2] = treeNode.Nodes["allocationBlockNoteLabel3"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel4"].Text.Length > 0) {
            data.ModulePaths[3] = treeNode.Nodes["allocationBlockNoteLabel4"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel5"].Text.Length > 0) {
            data.ModulePaths[4] = treeNode.Nodes["allocationBlockNoteLabel5"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel6"].Text.Length > 0) {
            data.ModulePaths[5] = treeNode.Nodes["allocationBlockNoteLabel6"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel7"].Text.Length > 0) {
            data.ModulePaths[6] = treeNode.Nodes["allocationBlockNoteLabel7"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel8"].Text.Length > 0) {
            data.ModulePaths[7] = treeNode.Nodes["allocationBlockNoteLabel8"].Text;
        }
        // Same pattern; Markov model note labels go to data.AssetPaths.
        treeNode = rcmLabelsList.Nodes["markovModelNote"];
        // AssetPaths and AssetNames are filled from two different groups: Markov model notes here
        // and consequence notes in the next block.
        if (treeNode.Nodes["markovModelNoteLabel1"].Text.Length > 0) {
            data.AssetPaths[0] = treeNode.Nodes["markovModelNoteLabel1"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel2"].Text.Length > 0) {
            data.AssetPaths[1] = treeNode.Nodes["markovModelNoteLabel2"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel3"].Text.Length > 0) {
            data.AssetPaths[2] = treeNode.Nodes["markovModelNoteLabel3"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel4"].Text.Length > 0) {
            data.AssetPaths[3] = treeNode.Nodes["markovModelNoteLabel4"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel5"].Text.Length > 0) {
            data.AssetPaths[4] = treeNode.Nodes["markovModelNoteLabel5"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel6"].Text.Length > 0) {
            data.AssetPaths[5] = treeNode.Nodes["markovModelNoteLabel6"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel7"].Text.Length > 0) {
            data.AssetPaths[6] = treeNode.Nodes["markovModelNoteLabel7"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel8"].Text.Length > 0) {
            data.AssetPaths[7] = treeNode.Nodes["markovModelNoteLabel8"].Text;
        }
        // Same pattern; consequence note labels go to data.AssetNames.
        treeNode = rcmLabelsList.Nodes["consequenceNote"];
        if (treeNode.Nodes["consequenceNoteLabel1"].Text.Length > 0) {
            data.AssetNames[0] = treeNode.Nodes["consequenceNoteLabel1"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel2"].Text.Length > 0) {
            data.AssetNames[1] = treeNode.Nodes["consequenceNoteLabel2"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel3"].Text.Length > 0) {
            data.AssetNames[2] = treeNode.Nodes["consequenceNoteLabel3"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel4"].Text.Length > 0) {
            data.AssetNames[3] = treeNode.Nodes["consequenceNoteLabel4"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel5"].Text.Length > 0) {
            data.AssetNames[4] = treeNode.Nodes["consequenceNoteLabel5"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel6"].Text.Length > 0) {
            data.AssetNames[5] = treeNode.Nodes["consequenceNoteLabel6"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel7"].Text.Length > 0) {
            data.AssetNames[6] = treeNode.Nodes["consequenceNoteLabel7"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel8"].Text.Length > 0) {
            data.AssetNames[7] = treeNode.Nodes["consequenceNoteLabel8"].Text;
        }
        // Same pattern; CCF model note labels go to data.ResourcePaths.
        treeNode = rcmLabelsList.Nodes["ccfModelNote"];
        // ResourcePaths is filled here, and ResourceNames from the growth set group two blocks on.
        // The two arrays are indexed the same way but hold the labels of different groups.
        if (treeNode.Nodes["ccfModelNoteLabel1"].Text.Length > 0) {
            data.ResourcePaths[0] = treeNode.Nodes["ccfModelNoteLabel1"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel2"].Text.Length > 0) {
            data.ResourcePaths[1] = treeNode.Nodes["ccfModelNoteLabel2"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel3"].Text.Length > 0) {
            data.ResourcePaths[2] = treeNode.Nodes["ccfModelNoteLabel3"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel4"].Text.Length > 0) {
            data.ResourcePaths[3] = treeNode.Nodes["ccfModelNoteLabel4"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel5"].Text.Length > 0) {
            data.ResourcePaths[4] = treeNode.Nodes["ccfModelNoteLabel5"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel6"].Text.Length > 0) {
            data.ResourcePaths[5] = treeNode.Nodes["ccfModelNoteLabel6"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel7"].Text.Length > 0) {
            data.ResourcePaths[6] = treeNode.Nodes["ccfModelNoteLabel7"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel8"].Text.Length > 0) {
            data.ResourcePaths[7] = treeNode.Nodes["ccfModelNoteLabel8"].Text;
        }
        // Same pattern; Weibull set note labels go to data.ExportPaths.
        treeNode = rcmLabelsList.Nodes["weibullSetNote"];
        // Like every group, this one writes at most indices 0 to 7 of ExportPaths. ExportNames, a
        // separate array, takes the generic parameter labels in the last group.
        if (treeNode.Nodes["weibullSetNoteLabel1"].Text.Length > 0) {
            data.ExportPaths[0] = treeNode.Nodes["weibullSetNoteLabel1"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel2"].Text.Length > 0) {
            data.ExportPaths[1] = treeNode.Nodes["weibullSetNoteLabel2"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel3"].Text.Length > 0) {
            data.ExportPaths[2] = treeNode.Nodes["weibullSetNoteLabel3"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel4"].Text.Length > 0) {
            data.ExportPaths[3] = treeNode.Nodes["weibullSetNoteLabel4"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel5"].Text.Length > 0) {
            data.ExportPaths[4] = treeNode.Nodes["weibullSetNoteLabel5"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel6"].Text.Length > 0) {
            data.ExportPaths[5] = treeNode.Nodes["weibullSetNoteLabel6"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel7"].Text.Length > 0) {
            data.ExportPaths[6] = treeNode.Nodes["weibullSetNoteLabel7"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel8"].Text.Length > 0) {
            data.ExportPaths[7] = treeNode.Nodes["weibullSetNoteLabel8"].Text;
        }
        // Same pattern; growth set note labels go to data.ResourceNames.
        treeNode = rcmLabelsList.Nodes["growthSetNote"];
        if (treeNode.Nodes["growthSetNoteLabel1"].Text.Length > 0) {
            data.ResourceNames[0] = treeNode.Nodes["growthSetNoteLabel1"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel2"].Text.Length > 0) {
            data.ResourceNames[1] = treeNode.Nodes["growthSetNoteLabel2"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel3"].Text.Length > 0) {
            data.ResourceNames[2] = treeNode.Nodes["growthSetNoteLabel3"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel4"].Text.Length > 0) {
            data.ResourceNames[3] = treeNode.Nodes["growthSetNoteLabel4"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel5"].Text.Length > 0) {
            data.ResourceNames[4] = treeNode.Nodes["growthSetNoteLabel5"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel6"].Text.Length > 0) {
            data.ResourceNames[5] = treeNode.Nodes["growthSetNoteLabel6"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel7"].Text.Length > 0) {
            data.ResourceNames[6] = treeNode.Nodes["growthSetNoteLabel7"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel8"].Text.Length > 0) {
            data.ResourceNames[7] = treeNode.Nodes["growthSetNoteLabel8"].Text;
        }
        // Same pattern; generic parameter note labels go to data.ExportNames.
        treeNode = rcmLabelsList.Nodes["genericParameterNote"];
        // genericParameterNote is the twelfth and last label group. Once it has run, all 96 label
        // keys have been looked up, and only then do the radio, check box and numeric settings
        // below begin.
        if (treeNode.Nodes["genericParameterNoteLabel1"].Text.Length > 0) {
            data.ExportNames[0] = treeNode.Nodes["genericParameterNoteLabel1"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel2"].Text.Length > 0) {
            data.ExportNames[1] = treeNode.Nodes["genericParameterNoteLabel2"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel3"].Text.Length > 0) {
            data.ExportNames[2] = treeNode.Nodes["genericParameterNoteLabel3"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel4"].Text.Length > 0) {
            data.ExportNames[3] = treeNode.Nodes["genericParameterNoteLabel4"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel5"].Text.Length > 0) {
            data.ExportNames[4] = treeNode.Nodes["genericParameterNoteLabel5"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel6"].Text.Length > 0) {
            data.ExportNames[5] = treeNode.Nodes["genericParameterNoteLabel6"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel7"].Text.Length > 0) {
            data.ExportNames[6] = treeNode.Nodes["genericParameterNoteLabel7"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel8"].Text.Length > 0) {
            data.ExportNames[7] = treeNode.Nodes["genericParameterNoteLabel8"].Text;
        }
        // The first checked button in this order wins. If none of the five is checked, enum253_0
        // keeps its previous value rather than falling back to a default.
        if (precision2.Checked) {
            // With precision3 and precision6 both checked, Digits3 is stored because its test
            // comes first. The remaining tests are then skipped.
            data.DigitPrecision = ValueConverter.DigitPrecision.Digits2;
        } else if (precision3.Checked) {
            data.DigitPrecision = ValueConverter.DigitPrecision.Digits3;
        } else if (precision4.Checked) {
            data.DigitPrecision = ValueConverter.DigitPrecision.Digits4;
        } else if (precision6.Checked) {
            data.DigitPrecision = ValueConverter.DigitPrecision.Digits6;
        } else if (precision9.Checked) {
            data.DigitPrecision = ValueConverter.DigitPrecision.Digits9;
        }
        // Only two number formats are mapped here. If neither button is checked, enum254_0 is left
        // unchanged.
        if (precisionAutomatic.Checked) {
            // The number format and the digit precision are set separately. DigitPrecision is
            // stored above whichever mode is chosen here, so a precision is kept even with
            // Exponent selected.
            data.NumberFormatMode = ValueConverter.NumberFormatMode.Automatic;
        } else if (precisionExponent.Checked) {
            data.NumberFormatMode = ValueConverter.NumberFormatMode.Exponent;
        }
        // ShowWhitespace takes rbdftetShowID and ShowEndOfLine takes rbdftetShowDescription. These
        // display choices sit under unrelated member names, so look them up by these lines.
        data.ShowWhitespace = rbdftetShowID.Checked;
        data.ShowEndOfLine = rbdftetShowDescription.Checked;
        data.DockPinned = ftShowCCFModelID.Checked;
        data.DockVisible = ftShowGenericDataID.Checked;
        // ftShowIEC is stored in AllowTabs. The fault tree display boxes are spread over Dock,
        // Allow, Export, Auto and SpellCheck members with no fixed pattern.
        data.AllowTabs = ftShowIEC.Checked;
        data.DockAutoHide = ftShowIDBorders.Checked;
        data.DockCollapsed = ftShowRepeatBars.Checked;
        data.ExportComments = ftShowGrid.Checked;
        data.DockFloating = ftShowSequencingStatus.Checked;
        data.DockLocked = ftShowAnchoredLabels.Checked;
        data.ExportEncrypted = rbdftetShowArrows.Checked;
        data.ExportMetadata = rbdftetShowDescWithBitmaps.Checked;
        // The fault tree failure and repair parameter boxes go to AutoIndent and AutoClose. Their
        // RBD counterparts further down go to AllowNesting and AllowReorder.
        data.AutoIndent = ftShowEventFailureParameters.Checked;
        data.AutoClose = ftShowEventRepairParameters.Checked;
        data.AutoFormat = ftShowGateFrequencyUnits.Checked;
        data.SpellCheck = etShowColumnFrequencyUnits.Checked;
        // The fault tree CCF tag and parameter boxes go to DockMovable and DockResizable. The RBD
        // counterparts go to AllowHiding and AllowResizing.
        data.DockMovable = ftShowCCFTags.Checked;
        data.DockResizable = ftShowCCFParameters.Checked;
        data.AllowSplit = ftShowHFT.Checked;
        // The ftDisable boxes are stored as they read. A checked box stores true in MergeOnImport,
        // SkipOnImport, SearchHighlight or SearchIncremental, so these four members hold disable
        // flags, not enable flags.
        data.MergeOnImport = ftDisablePaging.Checked;
        data.SkipOnImport = ftDisableTransferTags.Checked;
        data.SearchHighlight = ftDisableDescriptionReformat.Checked;
        data.SearchIncremental = ftDisableDescriptions.Checked;
        // The six markov boxes fill HighlightSyntax, ExportCompressed, HighlightMatches,
        // HighlightErrors, HighlightWarnings and AutoComplete, in the order shown.
        data.HighlightSyntax = markovShowParams.Checked;
        data.ExportCompressed = markovShowGrid.Checked;
        data.HighlightMatches = markovShowLifetimeStateP.Checked;
        data.HighlightErrors = markovShowInitialStateP.Checked;
        data.HighlightWarnings = markovShowMeanStateP.Checked;
        data.AutoComplete = markovShowStateLongDesc.Checked;
        // rbdShowHFT goes to ExportImages, while ftShowHFT above went to AllowSplit; the two views
        // keep separate flags.
        data.ExportImages = rbdShowHFT.Checked;
        data.AllowFloat = rbdShowCCFModelIds.Checked;
        data.AllowStack = rbdShowFailureModelIds.Checked;
        data.ExportSelectedOnly = rbdShowGrid.Checked;
        data.AllowNesting = rbdShowComponentFailureParameters.Checked;
        data.AllowReorder = rbdShowComponentRepairParameters.Checked;
        data.AllowHiding = rbdShowCCFTags.Checked;
        data.AllowResizing = rbdShowCCFParameters.Checked;
        data.ExportHeaders = rbdShowLCNs.Checked;
        data.ExportFooters = rbdShowNodeIDs.Checked;
        // Fourteen libraryRename boxes map one to one onto the Allow members from
        // AllowLibraryBitmaps to AllowWeibullSetTypes, in the order of the lines. Note that
        // libraryRenameGeneric feeds AllowFailureModels.
        data.AllowLibraryBitmaps = libraryRenameBitmap.Checked;
        data.AllowLibraryBitmapTypes = libraryRenameBitmapType.Checked;
        data.AllowCcfModels = libraryRenameCCF.Checked;
        data.AllowCcfModelGroups = libraryRenameCCFGroup.Checked;
        data.AllowConsequences = libraryRenameConsequence.Checked;
        data.AllowGates = libraryRenameGate.Checked;
        data.AllowFailureModels = libraryRenameGeneric.Checked;
        data.AllowGenericDataGroups = libraryRenameGenericGroup.Checked;
        data.AllowMarkovModels = libraryRenameMarkov.Checked;
        data.AllowMarkovModelGroups = libraryRenameMarkovGroup.Checked;
        data.AllowPrimaryEvents = libraryRenamePrimaryEvent.Checked;
        data.AllowPrimaryEventGroups = libraryRenamePrimaryEventGroup.Checked;
        data.AllowWeibullSets = libraryRenameWeibullSet.Checked;
        data.AllowWeibullSetTypes = libraryRenameWeibullSetType.Checked;
        // libraryReplaceET and libraryTransferLabels, the last two library boxes, go to
        // AutoCreateTargets and AllowRelinkAll.
        data.AutoCreateTargets = libraryReplaceET.Checked;
        data.AllowRelinkAll = libraryTransferLabels.Checked;
        // excludeSuccess goes to NodeVirtualized and implicitHouseEvents to SearchWrap. From here
        // to etUseTrueFalse the pairing again follows neither name.
        data.NodeVirtualized = excludeSuccess.Checked;
        data.SearchWrap = implicitHouseEvents.Checked;
        data.OptionOmicron = rbdImplicitHouse.Checked;
        data.ShowNodeIcons = visibleETConsequenceOnly.Checked;
        data.BuildOnSave = autoSequencePriorityAnd.Checked;
        data.LinkFollow = adjustIndependentQ.Checked;
        // The three iec boxes are stored independently. iecSpuriousIncludeDD can be true while
        // iecSpuriousFailuresOnly is false.
        data.LinkOpenNew = iecSpuriousFailuresOnly.Checked;
        data.LinkPreview = iecSpuriousIncludeDD.Checked;
        data.LinkUnderline = iecDDFrequencyExclude.Checked;
        data.LinkHover = timeAtRiskApportion.Checked;
        // etDisablePaging sets ReplaceOnImport. Like ftDisablePaging's MergeOnImport above, it
        // holds a disable flag.
        data.ReplaceOnImport = etDisablePaging.Checked;
        data.ImportMetadata = etUseTrueFalse.Checked;
        // Cut-offs, factors and counts are parsed from raw text with no range check in this
        // method. Whatever ValueConverter returns for bad or empty text is what gets stored.
        data.GroupDepth = ValueConverter.ParseInt(orderCutOff.Text);
        // orderCutOff and rbdOrderCutOff are parsed as integers into GroupDepth and OptionIndex,
        // while the unavailability, Q and frequency cut-offs go to double members. Moving a
        // control between the two kinds also means switching between ParseInt and ParseDouble.
        data.OptionIndex = ValueConverter.ParseInt(rbdOrderCutOff.Text);
        data.LinkOffsetY = ValueConverter.ParseDouble(unavailabilityCutOff.Text);
        data.OptionWeight = ValueConverter.ParseDouble(rbdQCutOff.Text);
        // frequencyCutOff fills LinkOffsetX and unavailabilityCutOff fills LinkOffsetY, so X and Y
        // do not follow the order of the lines.
        data.LinkOffsetX = ValueConverter.ParseDouble(frequencyCutOff.Text);
        data.LinkRotation = ValueConverter.ParseDouble(frequencyFactor.Text);
        data.LinkAlpha = ValueConverter.ParseDouble(probabilityFactor.Text);
        data.LinkTimeout = ValueConverter.ParseInt(maximumSortedSets.Text);
        data.LinkInternal = importanceUseRare.Checked;
        // Five lifetime boxes are stored separately: rbdftetLifetime here, then pdLifetime,
        // fmLifetime, ssaLifetime and allocationLifetimeTextBox further down. Nothing in this
        // method keeps them equal.
        data.Height = ValueConverter.ParseDouble(rbdftetLifetime.Text);
        data.LinkScale = ValueConverter.ParseDouble(sensitivityPC.Text);
        data.SearchLimit = ValueConverter.ParseInt(noIntermediatePoints.Text);
        data.NodeEditOnDoubleClick = independentSampling.Checked;
        data.ReferenceResolved = generalizedDistribution.Checked;
        data.ReferenceBroken = confidenceCorrelation.Checked;
        data.SelectedIndex = ValueConverter.ParseInt(noSimulations.Text);
        data.FocusedIndex = ValueConverter.ParseInt(randomNumber.Text);
        // setLifetimeToPhaseDur and phaseUseAbsolute are stored only as flags. This method does
        // not copy phase durations into any lifetime when the first is checked.
        data.SnapToGrid = setLifetimeToPhaseDur.Checked;
        data.ResolveConflicts = phaseUseAbsolute.Checked;
        // Ten mission phases, with phaseDurationN stored at index N-1. The durations are stored as
        // typed; disabling a phase in IsFixed does not clear its duration.
        data.GateWeights[0] = ValueConverter.ParseDouble(phaseDuration1.Text);
        // phaseDuration3's parsed text lands in GateWeights[2] whatever the other phases hold.
        // Each phase is parsed on its own.
        data.GateWeights[1] = ValueConverter.ParseDouble(phaseDuration2.Text);
        data.GateWeights[2] = ValueConverter.ParseDouble(phaseDuration3.Text);
        data.GateWeights[3] = ValueConverter.ParseDouble(phaseDuration4.Text);
        data.GateWeights[4] = ValueConverter.ParseDouble(phaseDuration5.Text);
        data.GateWeights[5] = ValueConverter.ParseDouble(phaseDuration6.Text);
        data.GateWeights[6] = ValueConverter.ParseDouble(phaseDuration7.Text);
        data.GateWeights[7] = ValueConverter.ParseDouble(phaseDuration8.Text);
        data.GateWeights[8] = ValueConverter.ParseDouble(phaseDuration9.Text);
        data.GateWeights[9] = ValueConverter.ParseDouble(phaseDuration10.Text);
        // IsFixed[N-1] is true when phaseDisabledN is checked, so a true entry marks a disabled
        // phase.
        data.IsFixed[0] = phaseDisabled1.Checked;
        data.IsFixed[1] = phaseDisabled2.Checked;
        data.IsFixed[2] = phaseDisabled3.Checked;
        data.IsFixed[3] = phaseDisabled4.Checked;
        data.IsFixed[4] = phaseDisabled5.Checked;
        data.IsFixed[5] = phaseDisabled6.Checked;
        data.IsFixed[6] = phaseDisabled7.Checked;
        data.IsFixed[7] = phaseDisabled8.Checked;
        data.IsFixed[8] = phaseDisabled9.Checked;
        data.IsFixed[9] = phaseDisabled10.Checked;
        // ReportColor takes pdPhaseCalculationOn. The prediction phase tables below are stored
        // whether that box is checked or not.
        data.ReportColor = pdPhaseCalculationOn.Checked;
        // The prediction phase arrays also run to ten entries each. Duration, temperature,
        // disabled flag and the four environment selections all share the same index for one
        // phase.
        data.ReportColumnWidths[0] = ValueConverter.ParseDouble(pdPhaseDuration1.Text);
        // For example, pdPhaseDuration2, pdPhaseTemp2, pdPhaseDisabled2, pdPhaseBelEnv2,
        // pdPhaseMilEnv2, pdPhaseGjbEnv2 and pdPhaseNonOp2 all describe prediction phase 2, and
        // each is stored at index 1 of its array.
        data.ReportColumnWidths[1] = ValueConverter.ParseDouble(pdPhaseDuration2.Text);
        data.ReportColumnWidths[2] = ValueConverter.ParseDouble(pdPhaseDuration3.Text);
        data.ReportColumnWidths[3] = ValueConverter.ParseDouble(pdPhaseDuration4.Text);
        data.ReportColumnWidths[4] = ValueConverter.ParseDouble(pdPhaseDuration5.Text);
        data.ReportColumnWidths[5] = ValueConverter.ParseDouble(pdPhaseDuration6.Text);
        data.ReportColumnWidths[6] = ValueConverter.ParseDouble(pdPhaseDuration7.Text);
        data.ReportColumnWidths[7] = ValueConverter.ParseDouble(pdPhaseDuration8.Text);
        data.ReportColumnWidths[8] = ValueConverter.ParseDouble(pdPhaseDuration9.Text);
        data.ReportColumnWidths[9] = ValueConverter.ParseDouble(pdPhaseDuration10.Text);
        // ReportRowHeights holds the phase temperatures, parsed with no unit conversion in this
        // method.
        data.ReportRowHeights[0] = ValueConverter.ParseDouble(pdPhaseTemp1.Text);
        data.ReportRowHeights[1] = ValueConverter.ParseDouble(pdPhaseTemp2.Text);
        data.ReportRowHeights[2] = ValueConverter.ParseDouble(pdPhaseTemp3.Text);
        data.ReportRowHeights[3] = ValueConverter.ParseDouble(pdPhaseTemp4.Text);
        data.ReportRowHeights[4] = ValueConverter.ParseDouble(pdPhaseTemp5.Text);
        data.ReportRowHeights[5] = ValueConverter.ParseDouble(pdPhaseTemp6.Text);
        data.ReportRowHeights[6] = ValueConverter.ParseDouble(pdPhaseTemp7.Text);
        data.ReportRowHeights[7] = ValueConverter.ParseDouble(pdPhaseTemp8.Text);
        data.ReportRowHeights[8] = ValueConverter.ParseDouble(pdPhaseTemp9.Text);
        data.ReportRowHeights[9] = ValueConverter.ParseDouble(pdPhaseTemp10.Text);
        // ReportColumnVisible[N-1] is true when pdPhaseDisabledN is checked, so true marks a
        // disabled prediction phase, the reverse of what the member name suggests.
        data.ReportColumnVisible[0] = pdPhaseDisabled1.Checked;
        data.ReportColumnVisible[1] = pdPhaseDisabled2.Checked;
        data.ReportColumnVisible[2] = pdPhaseDisabled3.Checked;
        data.ReportColumnVisible[3] = pdPhaseDisabled4.Checked;
        data.ReportColumnVisible[4] = pdPhaseDisabled5.Checked;
        data.ReportColumnVisible[5] = pdPhaseDisabled6.Checked;
        data.ReportColumnVisible[6] = pdPhaseDisabled7.Checked;
        data.ReportColumnVisible[7] = pdPhaseDisabled8.Checked;
        data.ReportColumnVisible[8] = pdPhaseDisabled9.Checked;
        data.ReportColumnVisible[9] = pdPhaseDisabled10.Checked;
        // Picks the Nth environment combo for phase N. The final else covers i == 9, so the loop
        // bound must stay at 10 or pdPhaseBelEnv10 would be reused for every extra index.
        for (int i = 0; i < 10; i++) {
            // This loop maps each list index to a named DurationKind member, unlike the three
            // base-plus-index loops below. Reordering the enum therefore does not affect it, but
            // reordering the list items does.
            ComboBox comboBox;
            if (i == 0) {
                comboBox = pdPhaseBelEnv1;
            } else if (i == 1) {
                comboBox = pdPhaseBelEnv2;
            } else if (i == 2) {
                comboBox = pdPhaseBelEnv3;
            } else if (i == 3) {
                comboBox = pdPhaseBelEnv4;
            } else if (i == 4) {
                comboBox = pdPhaseBelEnv5;
            } else if (i == 5) {
                comboBox = pdPhaseBelEnv6;
            } else if (i == 6) {
                comboBox = pdPhaseBelEnv7;
            } else if (i == 7) {
                comboBox = pdPhaseBelEnv8;
            } else if (i == 8) {
                comboBox = pdPhaseBelEnv9;
            } else {
                comboBox = pdPhaseBelEnv10;
            }
            // Only list indices 0 to 5 are mapped. With no selection (-1) or any extra item,
            // enum264_1[i] keeps its previous value. Adding a list item therefore needs a matching
            // branch here.
            if (comboBox.SelectedIndex == 0) {
                // For example, phase 4 with pdPhaseBelEnv4 at list index 2 stores DurationKind.NS
                // in DurationKinds[3].
                data.DurationKinds[i] = CodeRegistry.DurationKind.GB;
            } else if (comboBox.SelectedIndex == 1) {
                data.DurationKinds[i] = CodeRegistry.DurationKind.GM;
            } else if (comboBox.SelectedIndex == 2) {
                data.DurationKinds[i] = CodeRegistry.DurationKind.NS;
            } else if (comboBox.SelectedIndex == 3) {
                data.DurationKinds[i] = CodeRegistry.DurationKind.NU;
            } else if (comboBox.SelectedIndex == 4) {
                data.DurationKinds[i] = CodeRegistry.DurationKind.AIC;
            } else if (comboBox.SelectedIndex == 5) {
                data.DurationKinds[i] = CodeRegistry.DurationKind.AIF;
            }
        }
        // Same per-phase selection pattern as above, for pdPhaseMilEnv1 to pdPhaseMilEnv10.
        for (int j = 0; j < 10; j++) {
            // DurationKinds2 to DurationKinds4 need ten entries each. These three loops write all
            // ten on every click and have no skip for an empty selection, which the first loop
            // has.
            ComboBox comboBox2;
            if (j == 0) {
                comboBox2 = pdPhaseMilEnv1;
            } else if (j == 1) {
                comboBox2 = pdPhaseMilEnv2;
            } else if (j == 2) {
                comboBox2 = pdPhaseMilEnv3;
            } else if (j == 3) {
                comboBox2 = pdPhaseMilEnv4;
            } else if (j == 4) {
                comboBox2 = pdPhaseMilEnv5;
            } else if (j == 5) {
                comboBox2 = pdPhaseMilEnv6;
            } else if (j == 6) {
                comboBox2 = pdPhaseMilEnv7;
            } else if (j == 7) {
                comboBox2 = pdPhaseMilEnv8;
            } else if (j == 8) {
                comboBox2 = pdPhaseMilEnv9;
            } else {
                comboBox2 = pdPhaseMilEnv10;
            }
            // The stored value is a fixed base plus the list index, so the combo items must be in
            // the same order as the enum members from that base on. For example, index 2 stores
            // DurationKind value 232. The index is not range-checked: -1 stores 229.
            data.DurationKinds2[j] = (CodeRegistry.DurationKind)(230 + comboBox2.SelectedIndex);
        }
        // Same per-phase selection pattern, for pdPhaseGjbEnv1 to pdPhaseGjbEnv10.
        for (int k = 0; k < 10; k++) {
            // With pdPhaseGjbEnv7 at list index 2, phase 7 stores 1748 in DurationKinds3[6]; left
            // unselected, it stores 1745.
            ComboBox comboBox3;
            if (k == 0) {
                comboBox3 = pdPhaseGjbEnv1;
            } else if (k == 1) {
                comboBox3 = pdPhaseGjbEnv2;
            } else if (k == 2) {
                comboBox3 = pdPhaseGjbEnv3;
            } else if (k == 3) {
                comboBox3 = pdPhaseGjbEnv4;
            } else if (k == 4) {
                comboBox3 = pdPhaseGjbEnv5;
            } else if (k == 5) {
                comboBox3 = pdPhaseGjbEnv6;
            } else if (k == 6) {
                comboBox3 = pdPhaseGjbEnv7;
            } else if (k == 7) {
                comboBox3 = pdPhaseGjbEnv8;
            } else if (k == 8) {
                comboBox3 = pdPhaseGjbEnv9;
            } else {
                comboBox3 = pdPhaseGjbEnv10;
            }
            // Same base-plus-index mapping with base 1746: index 0 stores 1746 and index 3 stores
            // 1749. Item order must follow the enum.
            data.DurationKinds3[k] = (CodeRegistry.DurationKind)(1746 + comboBox3.SelectedIndex);
        }
        // Same per-phase selection pattern, for pdPhaseNonOp1 to pdPhaseNonOp10.
        for (int l = 0; l < 10; l++) {
            // pdPhaseNonOp10 is reached through the final else and stores 758 plus its list index
            // in DurationKinds4[9]; index 0 gives 758.
            ComboBox comboBox4;
            if (l == 0) {
                comboBox4 = pdPhaseNonOp1;
            } else if (l == 1) {
                comboBox4 = pdPhaseNonOp2;
            } else if (l == 2) {
                comboBox4 = pdPhaseNonOp3;
            } else if (l == 3) {
                comboBox4 = pdPhaseNonOp4;
            } else if (l == 4) {
                comboBox4 = pdPhaseNonOp5;
            } else if (l == 5) {
                comboBox4 = pdPhaseNonOp6;
            } else if (l == 6) {
                comboBox4 = pdPhaseNonOp7;
            } else if (l == 7) {
                comboBox4 = pdPhaseNonOp8;
            } else if (l == 8) {
                comboBox4 = pdPhaseNonOp9;
            } else {
                comboBox4 = pdPhaseNonOp10;
            }
            // Same base-plus-index mapping with base 758; for example, index 5 stores 763.
            data.DurationKinds4[l] = (CodeRegistry.DurationKind)(758 + comboBox4.SelectedIndex);
        }
        // Unit and version combos are cast straight from SelectedIndex, so item order must match
        // enum order from zero. An unselected combo (-1) is cast as -1 too.
        data.RateUnit2 = (AnalysisState.RateUnit)pdRateUnitCombo.SelectedIndex;
        data.RateMode2 = (AnalysisState.RateMode)pdMttrUnitCombo.SelectedIndex;
        // pdTelcordiaVersion and pdMil217PlusVersion follow the same rule: list index 0 becomes
        // value 0 of RecordTypeKind and Mil217PlusVersion respectively.
        data.RecordTypeKind = (CodeRegistry.RecordTypeKind)pdTelcordiaVersion.SelectedIndex;
        data.Mil217PlusVersion = (CodeRegistry.Mil217PlusVersion)pdMil217PlusVersion.SelectedIndex;
        // pdSystemRedundancy, pdDeratingOn, pdGJBPartsCount and pdDisableParamInheritanceOnPaste
        // go to the four Report flags in that order; the member names do not describe them.
        data.ReportShowHeader = pdSystemRedundancy.Checked;
        data.ReportLandscape = pdDeratingOn.Checked;
        data.ReportShowFooter = pdGJBPartsCount.Checked;
        data.ReportShowPageNumbers = pdDisableParamInheritanceOnPaste.Checked;
        // pdLifetime goes to ReportMarginTop, the burn-in time and temperature go to Mode and
        // Dispersion, and pdTargetRate goes to Probability. All four are parsed from untrimmed
        // text.
        data.ReportMarginTop = ValueConverter.ParseDouble(pdLifetime.Text);
        data.Mode = ValueConverter.ParseDouble(pdSystemBurninTime.Text);
        data.Dispersion = ValueConverter.ParseDouble(pdSystemBurninTemp.Text);
        data.Probability = ValueConverter.ParseDouble(pdTargetRate.Text);
        // This prediction system id and description are separate from the project name and
        // description stored at the top.
        data.ModelDescription = pdSystemDescription.Text.Trim();
        data.ModelName = pdSystemId.Text.Trim();
        // pdAutoGenLCN and pdAutoGenPartNo fill SyncAutoResolve and SyncManualResolve. Both can be
        // checked at once; neither is cleared when the other is set.
        data.SyncAutoResolve = pdAutoGenLCN.Checked;
        data.SyncManualResolve = pdAutoGenPartNo.Checked;
        // Sixteen pdShow boxes, from pdShowA to pdShowStandard, each fill one Search member.
        data.SearchInReferences = pdShowA.Checked;
        data.SearchInStrings = pdShowAnalyst.Checked;
        data.SearchRegex = pdShowBlockPartNo.Checked;
        data.SearchWholeWord = pdShowCategory.Checked;
        data.SearchInFiles = pdShowComponentPartNo.Checked;
        data.SearchInResources = pdShowContribution.Checked;
        data.SearchInAssets = pdShowFYM.Checked;
        data.SearchInFolders = pdShowLCN.Checked;
        data.SearchInTags = pdShowMTTF.Checked;
        data.SearchInNotes = pdShowMTTR.Checked;
        data.SearchInHistory = pdShowQ.Checked;
        data.SearchInNames = pdShowQuantity.Checked;
        data.SearchInValues = pdShowRate.Checked;
        data.SearchInComments = pdShowReferenceID.Checked;
        data.SearchInScripts = pdShowRI.Checked;
        data.SearchCaseSensitive = pdShowStandard.Checked;
        // Ten custom descriptions and the ten rates below share one index; pdCusDescrN pairs with
        // pdCusRateN at index N-1.
        data.ReportLabels[0] = pdCusDescr1.Text.Trim();
        data.ReportLabels[1] = pdCusDescr2.Text.Trim();
        data.ReportLabels[2] = pdCusDescr3.Text.Trim();
        data.ReportLabels[3] = pdCusDescr4.Text.Trim();
        data.ReportLabels[4] = pdCusDescr5.Text.Trim();
        data.ReportLabels[5] = pdCusDescr6.Text.Trim();
        data.ReportLabels[6] = pdCusDescr7.Text.Trim();
        data.ReportLabels[7] = pdCusDescr8.Text.Trim();
        data.ReportLabels[8] = pdCusDescr9.Text.Trim();
        data.ReportLabels[9] = pdCusDescr10.Text.Trim();
        data.Quantiles[0] = ValueConverter.ParseDouble(pdCusRate1.Text);
        data.Quantiles[1] = ValueConverter.ParseDouble(pdCusRate2.Text);
        data.Quantiles[2] = ValueConverter.ParseDouble(pdCusRate3.Text);
        data.Quantiles[3] = ValueConverter.ParseDouble(pdCusRate4.Text);
        data.Quantiles[4] = ValueConverter.ParseDouble(pdCusRate5.Text);
        data.Quantiles[5] = ValueConverter.ParseDouble(pdCusRate6.Text);
        data.Quantiles[6] = ValueConverter.ParseDouble(pdCusRate7.Text);
        data.Quantiles[7] = ValueConverter.ParseDouble(pdCusRate8.Text);
        data.Quantiles[8] = ValueConverter.ParseDouble(pdCusRate9.Text);
        data.Quantiles[9] = ValueConverter.ParseDouble(pdCusRate10.Text);
        // Sixteen combos, mapped to enum213_0[0] to [15].
        for (int m = 0; m < 16; m++) {
            // Initialised so the variable is definitely assigned for the compiler. For m in 0 to
            // 15 a branch below always replaces it.
            ComboBox comboBox5 = pdRuggedisingCombo1;
            if (m == 0) {
                comboBox5 = pdRuggedisingCombo1;
            } else if (m == 1) {
                comboBox5 = pdRuggedisingCombo2;
            } else if (m == 2) {
                comboBox5 = pdRuggedisingCombo3;
            } else if (m == 3) {
                comboBox5 = pdRuggedisingCombo4;
            } else if (m == 4) {
                comboBox5 = pdRuggedisingCombo5;
            } else if (m == 5) {
                comboBox5 = pdRuggedisingCombo6;
            } else if (m == 6) {
                comboBox5 = pdRuggedisingCombo7;
            } else if (m == 7) {
                comboBox5 = pdRuggedisingCombo8;
            } else if (m == 8) {
                comboBox5 = pdRuggedisingCombo9;
            } else if (m == 9) {
                comboBox5 = pdRuggedisingCombo10;
            } else if (m == 10) {
                comboBox5 = pdRuggedisingCombo11;
            } else if (m == 11) {
                comboBox5 = pdRuggedisingCombo12;
            } else if (m == 12) {
                comboBox5 = pdRuggedisingCombo13;
            } else if (m == 13) {
                comboBox5 = pdRuggedisingCombo14;
            } else if (m == 14) {
                comboBox5 = pdRuggedisingCombo15;
            } else if (m == 15) {
                comboBox5 = pdRuggedisingCombo16;
            }
            // A combo with no selection (-1) is skipped, leaving that entry at its earlier value
            // instead of storing an invalid enum. Any index 0 or above is cast directly, so list
            // order must match ImplementationStatus.
            if (comboBox5.SelectedIndex >= 0) {
                // For example, pdRuggedisingCombo5 at list index 2 stores ImplementationStatus
                // value 2 in ImplementationStatuses[4]; left unselected, ImplementationStatuses[4]
                // keeps its earlier value.
                data.ImplementationStatuses[m] = (RiskAssessment.ImplementationStatus)comboBox5.SelectedIndex;
            }
        }
        // The three FIDES factors are stored as parsed doubles in SyncRateX, SyncRateY and
        // SyncRateZ, and fidesIncludeWearout in SyncEnabledAlt.
        data.SyncRateX = ValueConverter.ParseDouble(fidesPiProcess.Text);
        data.SyncRateY = ValueConverter.ParseDouble(fidesPiLF.Text);
        data.SyncRateZ = ValueConverter.ParseDouble(fidesPiRFHF.Text);
        data.SyncEnabledAlt = fidesIncludeWearout.Checked;
        // These deletion and consistency boxes are stored as they read. Checked
        // disableDeletionDepChecks and disableIdenticalGENameChecks set SearchSuggest and
        // SearchAnchored to true, so those two members hold disable flags.
        data.SearchHistory = deleteSelectionAndBelow.Checked;
        data.SearchSuggest = disableDeletionDepChecks.Checked;
        data.SearchAnchored = disableIdenticalGENameChecks.Checked;
        data.NodeDropEnabled = autoSetETBranchesNull.Checked;
        data.LinkVisited = checkETBranchProbCons.Checked;
        data.NodeSelectOnClick = applyStrictInitEnablerChecks.Checked;
        data.IsTraceEnabled = includeSecondaryOnPaste.Checked;
        // NumericUpDown.Value is a decimal, and the cast to int truncates any fraction. Integral
        // controls lose nothing.
        data.ColumnWidth = (int)etBranchLineWeight.Value;
        // For example, a NumericUpDown showing 2.7 stores 2 and one showing -2.7 stores -2, since
        // the cast truncates toward zero.
        data.RowHeight = (int)etColumnLineWeight.Value;
        data.MinWidth = (int)ftLineWeight.Value;
        // ftFooterMargin and rbdFooterMargin are separate values, stored in MaxWidth and
        // ChildCount.
        data.MaxWidth = (int)ftFooterMargin.Value;
        data.MaxRows = (int)ftPageLevels.Value;
        data.ChildCount = (int)rbdFooterMargin.Value;
        // The etShow boxes map one to one onto Import members, ExportHidden and OpenAfterExport;
        // etShowGrid is the one that goes to ExportHidden.
        data.ImportEncrypted = etShowBorders.Checked;
        data.ImportComments = etShowBranchName.Checked;
        data.ImportImages = etShowBranchType.Checked;
        data.ImportHidden = etShowColumnNames.Checked;
        data.ImportSelectedOnly = etShowColumnProbability.Checked;
        data.ExportHidden = etShowGrid.Checked;
        data.ImportHeaders = etShowPartialProbability.Checked;
        data.OpenAfterExport = etShowProbabilityColumn.Checked;
        data.ImportFooters = etShowProbabilityOnBranches.Checked;
        data.ImportCompressed = etShowTotalFrequency.Checked;
        // The delimiter is stored trimmed, so whitespace-only input becomes empty. That is what
        // the check further down rejects.
        data.Category2 = delimiterForCutSets.Text.Trim();
        // Cast straight from the list index, like the other rate unit combos.
        data.RateUnit3 = (AnalysisState.RateUnit)fmRateUnitCombo.SelectedIndex;
        // Ten severity, occurrence and detection descriptions, each stored at index N-1. Rate and
        // probability text is trimmed before parsing here, unlike most other numeric fields in
        // this method.
        data.SearchFields[0] = sevDes1.Text.Trim();
        data.SearchFields[1] = sevDes2.Text.Trim();
        data.SearchFields[2] = sevDes3.Text.Trim();
        data.SearchFields[3] = sevDes4.Text.Trim();
        data.SearchFields[4] = sevDes5.Text.Trim();
        data.SearchFields[5] = sevDes6.Text.Trim();
        data.SearchFields[6] = sevDes7.Text.Trim();
        data.SearchFields[7] = sevDes8.Text.Trim();
        data.SearchFields[8] = sevDes9.Text.Trim();
        data.SearchFields[9] = sevDes10.Text.Trim();
        // SearchFilters takes the occurrence descriptions and SearchFields the severity ones; each
        // is written at indices 0 to 9.
        data.SearchFilters[0] = occDes1.Text.Trim();
        data.SearchFilters[1] = occDes2.Text.Trim();
        data.SearchFilters[2] = occDes3.Text.Trim();
        data.SearchFilters[3] = occDes4.Text.Trim();
        data.SearchFilters[4] = occDes5.Text.Trim();
        data.SearchFilters[5] = occDes6.Text.Trim();
        data.SearchFilters[6] = occDes7.Text.Trim();
        data.SearchFilters[7] = occDes8.Text.Trim();
        data.SearchFilters[8] = occDes9.Text.Trim();
        data.SearchFilters[9] = occDes10.Text.Trim();
        // failureRateN pairs with occDesN by index.
        data.SearchWeights[0] = ValueConverter.ParseDouble(failureRate1.Text.Trim());
        // A rate typed as " 1E-6 " reaches ParseDouble as "1E-6".
        data.SearchWeights[1] = ValueConverter.ParseDouble(failureRate2.Text.Trim());
        data.SearchWeights[2] = ValueConverter.ParseDouble(failureRate3.Text.Trim());
        data.SearchWeights[3] = ValueConverter.ParseDouble(failureRate4.Text.Trim());
        data.SearchWeights[4] = ValueConverter.ParseDouble(failureRate5.Text.Trim());
        data.SearchWeights[5] = ValueConverter.ParseDouble(failureRate6.Text.Trim());
        data.SearchWeights[6] = ValueConverter.ParseDouble(failureRate7.Text.Trim());
        data.SearchWeights[7] = ValueConverter.ParseDouble(failureRate8.Text.Trim());
        data.SearchWeights[8] = ValueConverter.ParseDouble(failureRate9.Text.Trim());
        data.SearchWeights[9] = ValueConverter.ParseDouble(failureRate10.Text.Trim());
        // The detection descriptions fill SearchSorts[0] to [9]. This is the third ten-entry text
        // table, after severity and occurrence.
        data.SearchSorts[0] = detDes1.Text.Trim();
        data.SearchSorts[1] = detDes2.Text.Trim();
        data.SearchSorts[2] = detDes3.Text.Trim();
        data.SearchSorts[3] = detDes4.Text.Trim();
        data.SearchSorts[4] = detDes5.Text.Trim();
        data.SearchSorts[5] = detDes6.Text.Trim();
        data.SearchSorts[6] = detDes7.Text.Trim();
        data.SearchSorts[7] = detDes8.Text.Trim();
        data.SearchSorts[8] = detDes9.Text.Trim();
        data.SearchSorts[9] = detDes10.Text.Trim();
        // detProbN pairs with detDesN by index.
        data.SearchBoosts[0] = ValueConverter.ParseDouble(detProb1.Text.Trim());
        data.SearchBoosts[1] = ValueConverter.ParseDouble(detProb2.Text.Trim());
        data.SearchBoosts[2] = ValueConverter.ParseDouble(detProb3.Text.Trim());
        data.SearchBoosts[3] = ValueConverter.ParseDouble(detProb4.Text.Trim());
        data.SearchBoosts[4] = ValueConverter.ParseDouble(detProb5.Text.Trim());
        data.SearchBoosts[5] = ValueConverter.ParseDouble(detProb6.Text.Trim());
        data.SearchBoosts[6] = ValueConverter.ParseDouble(detProb7.Text.Trim());
        data.SearchBoosts[7] = ValueConverter.ParseDouble(detProb8.Text.Trim());
        data.SearchBoosts[8] = ValueConverter.ParseDouble(detProb9.Text.Trim());
        data.SearchBoosts[9] = ValueConverter.ParseDouble(detProb10.Text.Trim());
        // FirstItems holds two blocks. Entries before index 60 belong to PackageNames and the rest to
        // SearchTerms. The loop bound is Count - 60: with 100 items it visits indices 0 to 39; with
        // 60 or fewer items it does not run at all.
        for (int n = 0; n < FirstItems.Count - 60; n++) {
            // Caps writes at 60 entries, so PackageNames needs room for 60.
            if (n < 60) {
                // With 90 items, this loop writes PackageNames[0] to [29] only, and the next loop
                // writes SearchTerms[0] to [29] from items 60 to 89. PackageNames[30] to [59] keep
                // their earlier values.
                data.PackageNames[n] = FirstItems[n].TextBox.Text.Trim();
            }
        }
        // The second block starts at item 60 and is shifted down to slot 0. With 130 items, items
        // 60 to 119 fill slots 0 to 59, and items 120 to 129 are dropped by the slot check.
        for (int itemIndex = 60; itemIndex < FirstItems.Count; itemIndex++) {
            int slot = itemIndex - 60;
            if (slot < 60) {
                data.SearchTerms[slot] = FirstItems[itemIndex].TextBox.Text.Trim();
            }
        }
        // Items past index 59 are ignored, so at most 60 entries are ever written to PackagePaths.
        for (int secondIndex = 0; secondIndex < SecondItems.Count; secondIndex++) {
            if (secondIndex < 60) {
                // With 45 items in SecondItems, PackagePaths[0] to [44] are written and entries 45
                // to 59 keep their earlier values.
                data.PackagePaths[secondIndex] = SecondItems[secondIndex].TextBox.Text.Trim();
            }
        }
        // Same 60-entry cap, applied to TagNames.
        for (int entryIndex = 0; entryIndex < Entries.Count; entryIndex++) {
            if (entryIndex < 60) {
                // With 70 items in Entries, only the first 60 reach TagNames.
                data.TagNames[entryIndex] = Entries[entryIndex].TextBox.Text.Trim();
            }
        }
        // The thirteen fmShow and fmFunctionalFailureFMEA boxes go to the Display members, from
        // DisplayAnimated to DisplayCentered.
        data.DisplayAnimated = fmShowPartNumber.Checked;
        data.DisplayTransparent = fmShowLCN.Checked;
        data.DisplayBordered = fmShowRefid.Checked;
        data.DisplayShadowed = fmShowAnalyst.Checked;
        data.DisplayGlowing = fmShowQuantity.Checked;
        data.DisplayPulsing = fmShowFailureRate.Checked;
        data.DisplayBlinking = fmShowSeverity.Checked;
        data.DisplayFlipped = fmShowApportionment.Checked;
        data.DisplayMirrored = fmShowCriticality.Checked;
        data.DisplayRotated = fmShowRiskContribution.Checked;
        data.DisplayScaled = fmShowFunctionNet.Checked;
        data.DisplayClipped = fmShowFailureNet.Checked;
        data.DisplayCentered = fmFunctionalFailureFMEA.Checked;
        data.SearchFuzzy = fmAllowBetaEffects.Checked;
        // fmAutoGenLCN here and pdAutoGenLCN earlier are separate boxes with separate members,
        // SearchStreamed and SyncAutoResolve.
        data.SearchStreamed = fmAutoGenLCN.Checked;
        data.SearchAsync = fmDefaultEffectsToSystem.Checked;
        data.SearchStemming = fmBlockMethodSumModes.Checked;
        data.SearchScoreMin = ValueConverter.ParseDouble(fmLifetime.Text);
        data.SearchSynonyms = fmManuallySetSeverities.Checked;
        // Truncated to int like the other NumericUpDown values.
        data.SearchPageSize = (int)fmMinimumModeIDLength.Value;
        data.SearchPhonetic = fmRankPreference.Checked;
        data.SearchPaged = fmRestrictApports.Checked;
        data.SearchCached = fmEnableApports.Checked;
        // fmRiskTarget is parsed into SearchScoreMax and fmLifetime into SearchScoreMin. Nothing
        // here checks that the first is at least the second.
        data.SearchScoreMax = ValueConverter.ParseDouble(fmRiskTarget.Text);
        // fmSystemDescription and fmSystemId go to RootDescription and RootBlockName, separate
        // from the prediction system's ModelDescription and ModelName above.
        data.RootDescription = fmSystemDescription.Text.Trim();
        data.RootBlockName = fmSystemId.Text.Trim();
        data.SearchRanked = fmUseTextLevelCategories.Checked;
        // The ssa system description and ID go to SyncUserName and SyncHostName, trimmed like the
        // other system IDs.
        data.SyncUserName = ssaSystemDescription.Text.Trim();
        data.SyncHostName = ssaSystemId.Text.Trim();
        data.SyncLatency = ValueConverter.ParseDouble(ssaLifetime.Text);
        // Only three effect category descriptions are copied, at indices 0 to 2.
        data.Categories[0] = ssaEffectCatDes1.Text.Trim();
        data.Categories[1] = ssaEffectCatDes2.Text.Trim();
        data.Categories[2] = ssaEffectCatDes3.Text.Trim();
        data.SyncLocalOnly = ssaRBDFTQTPreference.Checked;
        // ssaRBDFTQTPreference and ssaMarkovQTPreference are stored independently, so both can be
        // true at once.
        data.SyncOffline = ssaMarkovQTPreference.Checked;
        data.SyncOnline = ssaComplianceColorCodingInTree.Checked;
        data.SyncMetered = ssaDALColorCodingInTree.Checked;
        // Cast straight from the list index, like the other rate unit combos.
        data.RateUnit5 = (AnalysisState.RateUnit)ssaRateUnitCombo.SelectedIndex;
        // These two lists are capped at 24 entries; items past index 23 are not stored.
        for (int fourthIndex = 0; fourthIndex < FourthItems.Count; fourthIndex++) {
            if (fourthIndex < 24) {
                // With 30 items in FourthItems, AliasList[0] to [23] are written and items 24 to
                // 29 are dropped.
                data.AliasList[fourthIndex] = FourthItems[fourthIndex].TextBox.Text.Trim();
            }
        }
        for (int fifthIndex = 0; fifthIndex < FifthItems.Count; fifthIndex++) {
            if (fifthIndex < 24) {
                // FifthItems fills TagValues under the same 24-entry cap, whatever FourthItems'
                // count is.
                data.TagValues[fifthIndex] = FifthItems[fifthIndex].TextBox.Text.Trim();
            }
        }
        data.SyncTargetName = allocationSystemDescription.Text.Trim();
        data.SyncSourceName = allocationSystemId.Text.Trim();
        // The reliability, failure rate, MTTF and lifetime targets go to SyncScaleX, SyncScaleY,
        // SyncScaleZ and SyncScaleW, in that order.
        data.SyncScaleX = ValueConverter.ParseDouble(allocationReliabilityTarget.Text);
        data.SyncScaleY = ValueConverter.ParseDouble(allocationFailureRateTarget.Text);
        data.SyncScaleZ = ValueConverter.ParseDouble(allocationMTTFTarget.Text);
        data.SyncScaleW = ValueConverter.ParseDouble(allocationLifetimeTextBox.Text);
        // The allocation targets are all stored as parsed; this method does not check whether they
        // agree with each other.
        data.SyncTotal = ValueConverter.ParseDouble(allocationExtendedGradingExponent.Text);
        // Six allocation factors, six parameters and six parameter limits share one index;
        // allocationParameterNTextBox pairs with allocationParameterLimitNTextBox.
        data.SyncTags[0] = allocationFactor1TextBox.Text.Trim();
        // allocationFactorN goes to SyncTags[N-1]; the six factors are stored as trimmed text, not
        // parsed numbers.
        data.SyncTags[1] = allocationFactor2TextBox.Text.Trim();
        data.SyncTags[2] = allocationFactor3TextBox.Text.Trim();
        data.SyncTags[3] = allocationFactor4TextBox.Text.Trim();
        data.SyncTags[4] = allocationFactor5TextBox.Text.Trim();
        data.SyncTags[5] = allocationFactor6TextBox.Text.Trim();
        data.SyncNames[0] = allocationParameter1TextBox.Text.Trim();
        data.SyncNames[1] = allocationParameter2TextBox.Text.Trim();
        data.SyncNames[2] = allocationParameter3TextBox.Text.Trim();
        data.SyncNames[3] = allocationParameter4TextBox.Text.Trim();
        data.SyncNames[4] = allocationParameter5TextBox.Text.Trim();
        data.SyncNames[5] = allocationParameter6TextBox.Text.Trim();
        // The limits are parsed from untrimmed text, while the parameter names above are trimmed.
        // allocationParameterLimit4TextBox lands in SyncValues[3], beside SyncNames[3].
        data.SyncValues[0] = ValueConverter.ParseDouble(allocationParameterLimit1TextBox.Text);
        data.SyncValues[1] = ValueConverter.ParseDouble(allocationParameterLimit2TextBox.Text);
        data.SyncValues[2] = ValueConverter.ParseDouble(allocationParameterLimit3TextBox.Text);
        data.SyncValues[3] = ValueConverter.ParseDouble(allocationParameterLimit4TextBox.Text);
        data.SyncValues[4] = ValueConverter.ParseDouble(allocationParameterLimit5TextBox.Text);
        data.SyncValues[5] = ValueConverter.ParseDouble(allocationParameterLimit6TextBox.Text);
        data.SyncDenied = allocationShowQuantity.Checked;
        data.SyncDeferred = allocationShowQuantityAllocation.Checked;
        data.SyncScheduled = allocationShowReliabilityAllocation.Checked;
        data.SyncImmediate = allocationShowFailureRateAllocation.Checked;
        data.SyncSilent = allocationShowMttfAllocation.Checked;
        // Cast straight from the list index, like the other rate unit combos.
        data.RateUnit4 = (AnalysisState.RateUnit)allocationRateUnitCombo.SelectedIndex;
        // Ten consequence categories. For category N, the description, weight alias and show flag
        // all sit at index N-1.
        data.Names[0] = conCatDes1.Text.Trim();
        data.Names[1] = conCatDes2.Text.Trim();
        data.Names[2] = conCatDes3.Text.Trim();
        data.Names[3] = conCatDes4.Text.Trim();
        data.Names[4] = conCatDes5.Text.Trim();
        data.Names[5] = conCatDes6.Text.Trim();
        data.Names[6] = conCatDes7.Text.Trim();
        data.Names[7] = conCatDes8.Text.Trim();
        data.Names[8] = conCatDes9.Text.Trim();
        data.Names[9] = conCatDes10.Text.Trim();
        // conWeightAliasN fills Descriptions[N-1], and the category descriptions themselves go to
        // Names.
        data.Descriptions[0] = conWeightAlias1.Text.Trim();
        data.Descriptions[1] = conWeightAlias2.Text.Trim();
        data.Descriptions[2] = conWeightAlias3.Text.Trim();
        data.Descriptions[3] = conWeightAlias4.Text.Trim();
        data.Descriptions[4] = conWeightAlias5.Text.Trim();
        data.Descriptions[5] = conWeightAlias6.Text.Trim();
        data.Descriptions[6] = conWeightAlias7.Text.Trim();
        data.Descriptions[7] = conWeightAlias8.Text.Trim();
        data.Descriptions[8] = conWeightAlias9.Text.Trim();
        data.Descriptions[9] = conWeightAlias10.Text.Trim();
        // ExportFlags[N-1] is true when conCatShowN is checked. Unlike the disabled flags earlier,
        // true here means shown.
        data.ExportFlags[0] = conCatShow1.Checked;
        data.ExportFlags[1] = conCatShow2.Checked;
        data.ExportFlags[2] = conCatShow3.Checked;
        data.ExportFlags[3] = conCatShow4.Checked;
        data.ExportFlags[4] = conCatShow5.Checked;
        data.ExportFlags[5] = conCatShow6.Checked;
        data.ExportFlags[6] = conCatShow7.Checked;
        data.ExportFlags[7] = conCatShow8.Checked;
        data.ExportFlags[8] = conCatShow9.Checked;
        data.ExportFlags[9] = conCatShow10.Checked;
        // Ten group category descriptions are stored at index N-1.
        data.Tags[0] = eGroupCatDes1.Text.Trim();
        // eGroupCatDesN fills Tags[N-1]. These are the last data writes before the checks below.
        data.Tags[1] = eGroupCatDes2.Text.Trim();
        data.Tags[2] = eGroupCatDes3.Text.Trim();
        data.Tags[3] = eGroupCatDes4.Text.Trim();
        data.Tags[4] = eGroupCatDes5.Text.Trim();
        data.Tags[5] = eGroupCatDes6.Text.Trim();
        data.Tags[6] = eGroupCatDes7.Text.Trim();
        data.Tags[7] = eGroupCatDes8.Text.Trim();
        data.Tags[8] = eGroupCatDes9.Text.Trim();
        data.Tags[9] = eGroupCatDes10.Text.Trim();
        // This check runs after everything above has already been written into data. A rejected
        // delimiter leaves those new values in place, with Category2 now empty, and the dialog
        // stays open so the user can correct it.
        if (data.Category2.Length == 0) {
            // The message uses the Hand icon and an OK button. After it closes, return skips
            // CanCheckIn, so the project check never runs while the delimiter is empty.
            MessageHelper.ShowMessage(Translator.Translate("Sets delimiter cannot be null"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // The dialog is accepted only when CanCheckIn returns true. If it returns false,
        // DialogResult is not set and the form stays open.
        if (data.CanCheckIn()) {
            // Only this line sets DialogResult. This method shows no message when CanCheckIn
            // returns false.
            base.DialogResult = DialogResult.OK;
        }
    }
}
