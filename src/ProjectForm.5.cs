using System;
using System.Windows.Forms;

internal partial class ProjectForm : Form {
    /// <summary>
    /// Handler for the confirm button. It copies every control on the dialog into data, then checks
    /// the cut-set delimiter and asks data.method_3 whether to accept. The dialog closes with OK
    /// only when both pass. On every other path DialogResult is left unset, so the form stays open.
    /// </summary>
    private void button_0_Click(object sender, EventArgs e) {
        // Free-text fields are trimmed before storing, so leading and trailing whitespace never
        // reaches the project. The note labels further down are not trimmed.
        data.string_4 = projectName.Text.Trim();
        data.string_6 = description.Text.Trim();
        data.string_9 = compiledBy.Text.Trim();
        data.string_11 = defaultAnalyst.Text.Trim();
        data.string_10 = approvedBy.Text.Trim();
        data.string_8 = notes.Text.Trim();
        // Check boxes are copied straight across. Unchecked always stores false; no setting keeps
        // its old value when its box is clear.
        data.bool_27 = setNamesToUpper.Checked;
        data.bool_340 = dataLinkAutoParts.Checked;
        data.bool_342 = dataLinkAutoModuleCopy.Checked;
        data.bool_341 = dataLinkAutoGenMod.Checked;
        data.bool_343 = dataLinkPDFMAddSubSystems.Checked;
        data.bool_344 = dataLinkPDFMAddComponents.Checked;
        data.bool_345 = dataLinkPDFMDeleteMissing.Checked;
        data.bool_346 = dataLinkPDAllocationAddSubSystems.Checked;
        data.bool_347 = dataLinkPDAllocationAddComponents.Checked;
        data.bool_348 = dataLinkPDAllocationDeleteMissing.Checked;
        data.bool_349 = dataLinkPDRBDIncludeComponents.Checked;
        data.bool_351 = dataLinkFMRBDIncludeComponents.Checked;
        data.bool_352 = dataLinkFMRBDIncludeModes.Checked;
        data.bool_353 = dataLinkFMRBDIncludeRootModes.Checked;
        data.bool_350 = datalinkTransferMTTR.Checked;
        data.bool_354 = dataLinkFMAllocationIncludeComponents.Checked;
        data.bool_355 = dataLinkFMAllocationCopyDeleteMissing.Checked;
        // rcmLabelsList must hold a top-level node with each key used below, and each of those
        // must hold eight child nodes keyed "<parent>Label1" to "<parent>Label8".
        // TreeNodeCollection's string indexer returns null for a missing key, so renaming a node
        // in the designer makes these lookups throw.
        TreeNode treeNode = rcmLabelsList.Nodes["rbdBlockNote"];
        // An empty label is never written: the previous value in data.string_15 stays. Clearing a
        // label in the tree therefore does not clear it in the project. Only non-empty text
        // replaces it, and whitespace-only text counts as non-empty because it is not trimmed.
        if (treeNode.Nodes["rbdBlockNoteLabel1"].Text.Length > 0) {
            // Child LabelN maps to array index N-1, so each label array in data must hold at least
            // eight entries.
            data.string_15[0] = treeNode.Nodes["rbdBlockNoteLabel1"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel2"].Text.Length > 0) {
            data.string_15[1] = treeNode.Nodes["rbdBlockNoteLabel2"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel3"].Text.Length > 0) {
            data.string_15[2] = treeNode.Nodes["rbdBlockNoteLabel3"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel4"].Text.Length > 0) {
            data.string_15[3] = treeNode.Nodes["rbdBlockNoteLabel4"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel5"].Text.Length > 0) {
            data.string_15[4] = treeNode.Nodes["rbdBlockNoteLabel5"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel6"].Text.Length > 0) {
            data.string_15[5] = treeNode.Nodes["rbdBlockNoteLabel6"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel7"].Text.Length > 0) {
            data.string_15[6] = treeNode.Nodes["rbdBlockNoteLabel7"].Text;
        }
        if (treeNode.Nodes["rbdBlockNoteLabel8"].Text.Length > 0) {
            data.string_15[7] = treeNode.Nodes["rbdBlockNoteLabel8"].Text;
        }
        // Same eight-label pattern as the block notes above: an empty label keeps the stored
        // value, and LabelN goes to index N-1.
        treeNode = rcmLabelsList.Nodes["gateNote"];
        if (treeNode.Nodes["gateNoteLabel1"].Text.Length > 0) {
            data.string_16[0] = treeNode.Nodes["gateNoteLabel1"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel2"].Text.Length > 0) {
            data.string_16[1] = treeNode.Nodes["gateNoteLabel2"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel3"].Text.Length > 0) {
            data.string_16[2] = treeNode.Nodes["gateNoteLabel3"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel4"].Text.Length > 0) {
            data.string_16[3] = treeNode.Nodes["gateNoteLabel4"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel5"].Text.Length > 0) {
            data.string_16[4] = treeNode.Nodes["gateNoteLabel5"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel6"].Text.Length > 0) {
            data.string_16[5] = treeNode.Nodes["gateNoteLabel6"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel7"].Text.Length > 0) {
            data.string_16[6] = treeNode.Nodes["gateNoteLabel7"].Text;
        }
        if (treeNode.Nodes["gateNoteLabel8"].Text.Length > 0) {
            data.string_16[7] = treeNode.Nodes["gateNoteLabel8"].Text;
        }
        // Same pattern; primary event note labels go to data.string_17.
        treeNode = rcmLabelsList.Nodes["primaryEventNote"];
        if (treeNode.Nodes["primaryEventNoteLabel1"].Text.Length > 0) {
            data.string_17[0] = treeNode.Nodes["primaryEventNoteLabel1"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel2"].Text.Length > 0) {
            data.string_17[1] = treeNode.Nodes["primaryEventNoteLabel2"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel3"].Text.Length > 0) {
            data.string_17[2] = treeNode.Nodes["primaryEventNoteLabel3"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel4"].Text.Length > 0) {
            data.string_17[3] = treeNode.Nodes["primaryEventNoteLabel4"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel5"].Text.Length > 0) {
            data.string_17[4] = treeNode.Nodes["primaryEventNoteLabel5"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel6"].Text.Length > 0) {
            data.string_17[5] = treeNode.Nodes["primaryEventNoteLabel6"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel7"].Text.Length > 0) {
            data.string_17[6] = treeNode.Nodes["primaryEventNoteLabel7"].Text;
        }
        if (treeNode.Nodes["primaryEventNoteLabel8"].Text.Length > 0) {
            data.string_17[7] = treeNode.Nodes["primaryEventNoteLabel8"].Text;
        }
        // Same pattern; failure model note labels go to data.string_18.
        treeNode = rcmLabelsList.Nodes["failureModelNote"];
        if (treeNode.Nodes["failureModelNoteLabel1"].Text.Length > 0) {
            data.string_18[0] = treeNode.Nodes["failureModelNoteLabel1"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel2"].Text.Length > 0) {
            data.string_18[1] = treeNode.Nodes["failureModelNoteLabel2"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel3"].Text.Length > 0) {
            data.string_18[2] = treeNode.Nodes["failureModelNoteLabel3"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel4"].Text.Length > 0) {
            data.string_18[3] = treeNode.Nodes["failureModelNoteLabel4"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel5"].Text.Length > 0) {
            data.string_18[4] = treeNode.Nodes["failureModelNoteLabel5"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel6"].Text.Length > 0) {
            data.string_18[5] = treeNode.Nodes["failureModelNoteLabel6"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel7"].Text.Length > 0) {
            data.string_18[6] = treeNode.Nodes["failureModelNoteLabel7"].Text;
        }
        if (treeNode.Nodes["failureModelNoteLabel8"].Text.Length > 0) {
            data.string_18[7] = treeNode.Nodes["failureModelNoteLabel8"].Text;
        }
        // Same pattern; derating note labels go to data.string_27.
        treeNode = rcmLabelsList.Nodes["pdDeratingNote"];
        if (treeNode.Nodes["pdDeratingNoteLabel1"].Text.Length > 0) {
            data.string_27[0] = treeNode.Nodes["pdDeratingNoteLabel1"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel2"].Text.Length > 0) {
            data.string_27[1] = treeNode.Nodes["pdDeratingNoteLabel2"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel3"].Text.Length > 0) {
            data.string_27[2] = treeNode.Nodes["pdDeratingNoteLabel3"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel4"].Text.Length > 0) {
            data.string_27[3] = treeNode.Nodes["pdDeratingNoteLabel4"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel5"].Text.Length > 0) {
            data.string_27[4] = treeNode.Nodes["pdDeratingNoteLabel5"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel6"].Text.Length > 0) {
            data.string_27[5] = treeNode.Nodes["pdDeratingNoteLabel6"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel7"].Text.Length > 0) {
            data.string_27[6] = treeNode.Nodes["pdDeratingNoteLabel7"].Text;
        }
        if (treeNode.Nodes["pdDeratingNoteLabel8"].Text.Length > 0) {
            data.string_27[7] = treeNode.Nodes["pdDeratingNoteLabel8"].Text;
        }
        // Same pattern; task note labels go to data.string_26.
        treeNode = rcmLabelsList.Nodes["pdTaskNote"];
        if (treeNode.Nodes["pdTaskNoteLabel1"].Text.Length > 0) {
            data.string_26[0] = treeNode.Nodes["pdTaskNoteLabel1"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel2"].Text.Length > 0) {
            data.string_26[1] = treeNode.Nodes["pdTaskNoteLabel2"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel3"].Text.Length > 0) {
            data.string_26[2] = treeNode.Nodes["pdTaskNoteLabel3"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel4"].Text.Length > 0) {
            data.string_26[3] = treeNode.Nodes["pdTaskNoteLabel4"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel5"].Text.Length > 0) {
            data.string_26[4] = treeNode.Nodes["pdTaskNoteLabel5"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel6"].Text.Length > 0) {
            data.string_26[5] = treeNode.Nodes["pdTaskNoteLabel6"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel7"].Text.Length > 0) {
            data.string_26[6] = treeNode.Nodes["pdTaskNoteLabel7"].Text;
        }
        if (treeNode.Nodes["pdTaskNoteLabel8"].Text.Length > 0) {
            data.string_26[7] = treeNode.Nodes["pdTaskNoteLabel8"].Text;
        }
        // Same pattern; block note labels for this group go to data.string_25.
        treeNode = rcmLabelsList.Nodes["pdBlockNote"];
        if (treeNode.Nodes["pdBlockNoteLabel1"].Text.Length > 0) {
            data.string_25[0] = treeNode.Nodes["pdBlockNoteLabel1"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel2"].Text.Length > 0) {
            data.string_25[1] = treeNode.Nodes["pdBlockNoteLabel2"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel3"].Text.Length > 0) {
            data.string_25[2] = treeNode.Nodes["pdBlockNoteLabel3"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel4"].Text.Length > 0) {
            data.string_25[3] = treeNode.Nodes["pdBlockNoteLabel4"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel5"].Text.Length > 0) {
            data.string_25[4] = treeNode.Nodes["pdBlockNoteLabel5"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel6"].Text.Length > 0) {
            data.string_25[5] = treeNode.Nodes["pdBlockNoteLabel6"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel7"].Text.Length > 0) {
            data.string_25[6] = treeNode.Nodes["pdBlockNoteLabel7"].Text;
        }
        if (treeNode.Nodes["pdBlockNoteLabel8"].Text.Length > 0) {
            data.string_25[7] = treeNode.Nodes["pdBlockNoteLabel8"].Text;
        }
        // Same pattern; allocation block note labels go to data.string_28.
        treeNode = rcmLabelsList.Nodes["allocationBlockNote"];
        if (treeNode.Nodes["allocationBlockNoteLabel1"].Text.Length > 0) {
            data.string_28[0] = treeNode.Nodes["allocationBlockNoteLabel1"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel2"].Text.Length > 0) {
            data.string_28[1] = treeNode.Nodes["allocationBlockNoteLabel2"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel3"].Text.Length > 0) {
            data.string_28[2] = treeNode.Nodes["allocationBlockNoteLabel3"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel4"].Text.Length > 0) {
            data.string_28[3] = treeNode.Nodes["allocationBlockNoteLabel4"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel5"].Text.Length > 0) {
            data.string_28[4] = treeNode.Nodes["allocationBlockNoteLabel5"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel6"].Text.Length > 0) {
            data.string_28[5] = treeNode.Nodes["allocationBlockNoteLabel6"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel7"].Text.Length > 0) {
            data.string_28[6] = treeNode.Nodes["allocationBlockNoteLabel7"].Text;
        }
        if (treeNode.Nodes["allocationBlockNoteLabel8"].Text.Length > 0) {
            data.string_28[7] = treeNode.Nodes["allocationBlockNoteLabel8"].Text;
        }
        // Same pattern; Markov model note labels go to data.string_24.
        treeNode = rcmLabelsList.Nodes["markovModelNote"];
        if (treeNode.Nodes["markovModelNoteLabel1"].Text.Length > 0) {
            data.string_24[0] = treeNode.Nodes["markovModelNoteLabel1"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel2"].Text.Length > 0) {
            data.string_24[1] = treeNode.Nodes["markovModelNoteLabel2"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel3"].Text.Length > 0) {
            data.string_24[2] = treeNode.Nodes["markovModelNoteLabel3"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel4"].Text.Length > 0) {
            data.string_24[3] = treeNode.Nodes["markovModelNoteLabel4"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel5"].Text.Length > 0) {
            data.string_24[4] = treeNode.Nodes["markovModelNoteLabel5"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel6"].Text.Length > 0) {
            data.string_24[5] = treeNode.Nodes["markovModelNoteLabel6"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel7"].Text.Length > 0) {
            data.string_24[6] = treeNode.Nodes["markovModelNoteLabel7"].Text;
        }
        if (treeNode.Nodes["markovModelNoteLabel8"].Text.Length > 0) {
            data.string_24[7] = treeNode.Nodes["markovModelNoteLabel8"].Text;
        }
        // Same pattern; consequence note labels go to data.string_23.
        treeNode = rcmLabelsList.Nodes["consequenceNote"];
        if (treeNode.Nodes["consequenceNoteLabel1"].Text.Length > 0) {
            data.string_23[0] = treeNode.Nodes["consequenceNoteLabel1"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel2"].Text.Length > 0) {
            data.string_23[1] = treeNode.Nodes["consequenceNoteLabel2"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel3"].Text.Length > 0) {
            data.string_23[2] = treeNode.Nodes["consequenceNoteLabel3"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel4"].Text.Length > 0) {
            data.string_23[3] = treeNode.Nodes["consequenceNoteLabel4"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel5"].Text.Length > 0) {
            data.string_23[4] = treeNode.Nodes["consequenceNoteLabel5"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel6"].Text.Length > 0) {
            data.string_23[5] = treeNode.Nodes["consequenceNoteLabel6"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel7"].Text.Length > 0) {
            data.string_23[6] = treeNode.Nodes["consequenceNoteLabel7"].Text;
        }
        if (treeNode.Nodes["consequenceNoteLabel8"].Text.Length > 0) {
            data.string_23[7] = treeNode.Nodes["consequenceNoteLabel8"].Text;
        }
        // Same pattern; CCF model note labels go to data.string_22.
        treeNode = rcmLabelsList.Nodes["ccfModelNote"];
        if (treeNode.Nodes["ccfModelNoteLabel1"].Text.Length > 0) {
            data.string_22[0] = treeNode.Nodes["ccfModelNoteLabel1"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel2"].Text.Length > 0) {
            data.string_22[1] = treeNode.Nodes["ccfModelNoteLabel2"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel3"].Text.Length > 0) {
            data.string_22[2] = treeNode.Nodes["ccfModelNoteLabel3"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel4"].Text.Length > 0) {
            data.string_22[3] = treeNode.Nodes["ccfModelNoteLabel4"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel5"].Text.Length > 0) {
            data.string_22[4] = treeNode.Nodes["ccfModelNoteLabel5"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel6"].Text.Length > 0) {
            data.string_22[5] = treeNode.Nodes["ccfModelNoteLabel6"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel7"].Text.Length > 0) {
            data.string_22[6] = treeNode.Nodes["ccfModelNoteLabel7"].Text;
        }
        if (treeNode.Nodes["ccfModelNoteLabel8"].Text.Length > 0) {
            data.string_22[7] = treeNode.Nodes["ccfModelNoteLabel8"].Text;
        }
        // Same pattern; Weibull set note labels go to data.string_20.
        treeNode = rcmLabelsList.Nodes["weibullSetNote"];
        if (treeNode.Nodes["weibullSetNoteLabel1"].Text.Length > 0) {
            data.string_20[0] = treeNode.Nodes["weibullSetNoteLabel1"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel2"].Text.Length > 0) {
            data.string_20[1] = treeNode.Nodes["weibullSetNoteLabel2"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel3"].Text.Length > 0) {
            data.string_20[2] = treeNode.Nodes["weibullSetNoteLabel3"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel4"].Text.Length > 0) {
            data.string_20[3] = treeNode.Nodes["weibullSetNoteLabel4"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel5"].Text.Length > 0) {
            data.string_20[4] = treeNode.Nodes["weibullSetNoteLabel5"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel6"].Text.Length > 0) {
            data.string_20[5] = treeNode.Nodes["weibullSetNoteLabel6"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel7"].Text.Length > 0) {
            data.string_20[6] = treeNode.Nodes["weibullSetNoteLabel7"].Text;
        }
        if (treeNode.Nodes["weibullSetNoteLabel8"].Text.Length > 0) {
            data.string_20[7] = treeNode.Nodes["weibullSetNoteLabel8"].Text;
        }
        // Same pattern; growth set note labels go to data.string_21.
        treeNode = rcmLabelsList.Nodes["growthSetNote"];
        if (treeNode.Nodes["growthSetNoteLabel1"].Text.Length > 0) {
            data.string_21[0] = treeNode.Nodes["growthSetNoteLabel1"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel2"].Text.Length > 0) {
            data.string_21[1] = treeNode.Nodes["growthSetNoteLabel2"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel3"].Text.Length > 0) {
            data.string_21[2] = treeNode.Nodes["growthSetNoteLabel3"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel4"].Text.Length > 0) {
            data.string_21[3] = treeNode.Nodes["growthSetNoteLabel4"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel5"].Text.Length > 0) {
            data.string_21[4] = treeNode.Nodes["growthSetNoteLabel5"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel6"].Text.Length > 0) {
            data.string_21[5] = treeNode.Nodes["growthSetNoteLabel6"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel7"].Text.Length > 0) {
            data.string_21[6] = treeNode.Nodes["growthSetNoteLabel7"].Text;
        }
        if (treeNode.Nodes["growthSetNoteLabel8"].Text.Length > 0) {
            data.string_21[7] = treeNode.Nodes["growthSetNoteLabel8"].Text;
        }
        // Same pattern; generic parameter note labels go to data.string_19.
        treeNode = rcmLabelsList.Nodes["genericParameterNote"];
        if (treeNode.Nodes["genericParameterNoteLabel1"].Text.Length > 0) {
            data.string_19[0] = treeNode.Nodes["genericParameterNoteLabel1"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel2"].Text.Length > 0) {
            data.string_19[1] = treeNode.Nodes["genericParameterNoteLabel2"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel3"].Text.Length > 0) {
            data.string_19[2] = treeNode.Nodes["genericParameterNoteLabel3"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel4"].Text.Length > 0) {
            data.string_19[3] = treeNode.Nodes["genericParameterNoteLabel4"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel5"].Text.Length > 0) {
            data.string_19[4] = treeNode.Nodes["genericParameterNoteLabel5"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel6"].Text.Length > 0) {
            data.string_19[5] = treeNode.Nodes["genericParameterNoteLabel6"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel7"].Text.Length > 0) {
            data.string_19[6] = treeNode.Nodes["genericParameterNoteLabel7"].Text;
        }
        if (treeNode.Nodes["genericParameterNoteLabel8"].Text.Length > 0) {
            data.string_19[7] = treeNode.Nodes["genericParameterNoteLabel8"].Text;
        }
        // The first checked button in this order wins. If none of the five is checked, enum253_0
        // keeps its previous value rather than falling back to a default.
        if (precision2.Checked) {
            data.enum253_0 = ValueConverter.DigitPrecision.Digits2;
        } else if (precision3.Checked) {
            data.enum253_0 = ValueConverter.DigitPrecision.Digits3;
        } else if (precision4.Checked) {
            data.enum253_0 = ValueConverter.DigitPrecision.Digits4;
        } else if (precision6.Checked) {
            data.enum253_0 = ValueConverter.DigitPrecision.Digits6;
        } else if (precision9.Checked) {
            data.enum253_0 = ValueConverter.DigitPrecision.Digits9;
        }
        // Only two number formats are mapped here. If neither button is checked, enum254_0 is left
        // unchanged.
        if (precisionAutomatic.Checked) {
            data.enum254_0 = ValueConverter.NumberFormatMode.Automatic;
        } else if (precisionExponent.Checked) {
            data.enum254_0 = ValueConverter.NumberFormatMode.Exponent;
        }
        data.bool_39 = rbdftetShowID.Checked;
        data.bool_40 = rbdftetShowDescription.Checked;
        data.bool_54 = ftShowCCFModelID.Checked;
        data.bool_52 = ftShowGenericDataID.Checked;
        data.bool_59 = ftShowIEC.Checked;
        data.bool_53 = ftShowIDBorders.Checked;
        data.bool_57 = ftShowRepeatBars.Checked;
        data.bool_69 = ftShowGrid.Checked;
        data.bool_51 = ftShowSequencingStatus.Checked;
        data.bool_50 = ftShowAnchoredLabels.Checked;
        data.bool_73 = rbdftetShowArrows.Checked;
        data.bool_74 = rbdftetShowDescWithBitmaps.Checked;
        data.bool_46 = ftShowEventFailureParameters.Checked;
        data.bool_47 = ftShowEventRepairParameters.Checked;
        data.bool_48 = ftShowGateFrequencyUnits.Checked;
        data.bool_49 = etShowColumnFrequencyUnits.Checked;
        data.bool_56 = ftShowCCFTags.Checked;
        data.bool_55 = ftShowCCFParameters.Checked;
        data.bool_58 = ftShowHFT.Checked;
        data.bool_87 = ftDisablePaging.Checked;
        data.bool_89 = ftDisableTransferTags.Checked;
        data.bool_109 = ftDisableDescriptionReformat.Checked;
        data.bool_110 = ftDisableDescriptions.Checked;
        data.bool_41 = markovShowParams.Checked;
        data.bool_72 = markovShowGrid.Checked;
        data.bool_42 = markovShowLifetimeStateP.Checked;
        data.bool_43 = markovShowInitialStateP.Checked;
        data.bool_44 = markovShowMeanStateP.Checked;
        data.bool_45 = markovShowStateLongDesc.Checked;
        data.bool_68 = rbdShowHFT.Checked;
        data.bool_61 = rbdShowCCFModelIds.Checked;
        data.bool_60 = rbdShowFailureModelIds.Checked;
        data.bool_71 = rbdShowGrid.Checked;
        data.bool_62 = rbdShowComponentFailureParameters.Checked;
        data.bool_63 = rbdShowComponentRepairParameters.Checked;
        data.bool_64 = rbdShowCCFTags.Checked;
        data.bool_65 = rbdShowCCFParameters.Checked;
        data.bool_66 = rbdShowLCNs.Checked;
        data.bool_67 = rbdShowNodeIDs.Checked;
        data.bool_163 = libraryRenameBitmap.Checked;
        data.bool_164 = libraryRenameBitmapType.Checked;
        data.bool_157 = libraryRenameCCF.Checked;
        data.bool_158 = libraryRenameCCFGroup.Checked;
        data.bool_165 = libraryRenameConsequence.Checked;
        data.bool_156 = libraryRenameGate.Checked;
        data.bool_152 = libraryRenameGeneric.Checked;
        data.bool_153 = libraryRenameGenericGroup.Checked;
        data.bool_159 = libraryRenameMarkov.Checked;
        data.bool_160 = libraryRenameMarkovGroup.Checked;
        data.bool_154 = libraryRenamePrimaryEvent.Checked;
        data.bool_155 = libraryRenamePrimaryEventGroup.Checked;
        data.bool_161 = libraryRenameWeibullSet.Checked;
        data.bool_162 = libraryRenameWeibullSetType.Checked;
        data.bool_166 = libraryReplaceET.Checked;
        data.bool_167 = libraryTransferLabels.Checked;
        data.bool_125 = excludeSuccess.Checked;
        data.bool_108 = implicitHouseEvents.Checked;
        data.bool_201 = rbdImplicitHouse.Checked;
        data.bool_114 = visibleETConsequenceOnly.Checked;
        data.bool_137 = autoSequencePriorityAnd.Checked;
        data.bool_128 = adjustIndependentQ.Checked;
        data.bool_129 = iecSpuriousFailuresOnly.Checked;
        data.bool_130 = iecSpuriousIncludeDD.Checked;
        data.bool_131 = iecDDFrequencyExclude.Checked;
        data.bool_132 = timeAtRiskApportion.Checked;
        data.bool_88 = etDisablePaging.Checked;
        data.bool_86 = etUseTrueFalse.Checked;
        // Cut-offs, factors and counts are parsed from raw text with no range check in this
        // method. Whatever ValueConverter returns for bad or empty text is what gets stored.
        data.int_28 = ValueConverter.ParseInt(orderCutOff.Text);
        data.int_90 = ValueConverter.ParseInt(rbdOrderCutOff.Text);
        data.double_5 = ValueConverter.ParseDouble(unavailabilityCutOff.Text);
        data.double_9 = ValueConverter.ParseDouble(rbdQCutOff.Text);
        data.double_4 = ValueConverter.ParseDouble(frequencyCutOff.Text);
        data.double_7 = ValueConverter.ParseDouble(frequencyFactor.Text);
        data.double_8 = ValueConverter.ParseDouble(probabilityFactor.Text);
        data.int_32 = ValueConverter.ParseInt(maximumSortedSets.Text);
        data.bool_135 = importanceUseRare.Checked;
        data.double_3 = ValueConverter.ParseDouble(rbdftetLifetime.Text);
        data.double_6 = ValueConverter.ParseDouble(sensitivityPC.Text);
        data.int_31 = ValueConverter.ParseInt(noIntermediatePoints.Text);
        data.bool_119 = independentSampling.Checked;
        data.bool_126 = generalizedDistribution.Checked;
        data.bool_127 = confidenceCorrelation.Checked;
        data.int_29 = ValueConverter.ParseInt(noSimulations.Text);
        data.int_30 = ValueConverter.ParseInt(randomNumber.Text);
        data.bool_93 = setLifetimeToPhaseDur.Checked;
        data.bool_91 = phaseUseAbsolute.Checked;
        // Ten mission phases, with phaseDurationN stored at index N-1. The durations are stored as
        // typed; disabling a phase in bool_92 does not clear its duration.
        data.double_1[0] = ValueConverter.ParseDouble(phaseDuration1.Text);
        data.double_1[1] = ValueConverter.ParseDouble(phaseDuration2.Text);
        data.double_1[2] = ValueConverter.ParseDouble(phaseDuration3.Text);
        data.double_1[3] = ValueConverter.ParseDouble(phaseDuration4.Text);
        data.double_1[4] = ValueConverter.ParseDouble(phaseDuration5.Text);
        data.double_1[5] = ValueConverter.ParseDouble(phaseDuration6.Text);
        data.double_1[6] = ValueConverter.ParseDouble(phaseDuration7.Text);
        data.double_1[7] = ValueConverter.ParseDouble(phaseDuration8.Text);
        data.double_1[8] = ValueConverter.ParseDouble(phaseDuration9.Text);
        data.double_1[9] = ValueConverter.ParseDouble(phaseDuration10.Text);
        data.bool_92[0] = phaseDisabled1.Checked;
        data.bool_92[1] = phaseDisabled2.Checked;
        data.bool_92[2] = phaseDisabled3.Checked;
        data.bool_92[3] = phaseDisabled4.Checked;
        data.bool_92[4] = phaseDisabled5.Checked;
        data.bool_92[5] = phaseDisabled6.Checked;
        data.bool_92[6] = phaseDisabled7.Checked;
        data.bool_92[7] = phaseDisabled8.Checked;
        data.bool_92[8] = phaseDisabled9.Checked;
        data.bool_92[9] = phaseDisabled10.Checked;
        data.bool_236 = pdPhaseCalculationOn.Checked;
        // The prediction phase arrays also run to ten entries each. Duration, temperature,
        // disabled flag and the four environment selections all share the same index for one
        // phase.
        data.double_20[0] = ValueConverter.ParseDouble(pdPhaseDuration1.Text);
        data.double_20[1] = ValueConverter.ParseDouble(pdPhaseDuration2.Text);
        data.double_20[2] = ValueConverter.ParseDouble(pdPhaseDuration3.Text);
        data.double_20[3] = ValueConverter.ParseDouble(pdPhaseDuration4.Text);
        data.double_20[4] = ValueConverter.ParseDouble(pdPhaseDuration5.Text);
        data.double_20[5] = ValueConverter.ParseDouble(pdPhaseDuration6.Text);
        data.double_20[6] = ValueConverter.ParseDouble(pdPhaseDuration7.Text);
        data.double_20[7] = ValueConverter.ParseDouble(pdPhaseDuration8.Text);
        data.double_20[8] = ValueConverter.ParseDouble(pdPhaseDuration9.Text);
        data.double_20[9] = ValueConverter.ParseDouble(pdPhaseDuration10.Text);
        data.double_21[0] = ValueConverter.ParseDouble(pdPhaseTemp1.Text);
        data.double_21[1] = ValueConverter.ParseDouble(pdPhaseTemp2.Text);
        data.double_21[2] = ValueConverter.ParseDouble(pdPhaseTemp3.Text);
        data.double_21[3] = ValueConverter.ParseDouble(pdPhaseTemp4.Text);
        data.double_21[4] = ValueConverter.ParseDouble(pdPhaseTemp5.Text);
        data.double_21[5] = ValueConverter.ParseDouble(pdPhaseTemp6.Text);
        data.double_21[6] = ValueConverter.ParseDouble(pdPhaseTemp7.Text);
        data.double_21[7] = ValueConverter.ParseDouble(pdPhaseTemp8.Text);
        data.double_21[8] = ValueConverter.ParseDouble(pdPhaseTemp9.Text);
        data.double_21[9] = ValueConverter.ParseDouble(pdPhaseTemp10.Text);
        data.bool_234[0] = pdPhaseDisabled1.Checked;
        data.bool_234[1] = pdPhaseDisabled2.Checked;
        data.bool_234[2] = pdPhaseDisabled3.Checked;
        data.bool_234[3] = pdPhaseDisabled4.Checked;
        data.bool_234[4] = pdPhaseDisabled5.Checked;
        data.bool_234[5] = pdPhaseDisabled6.Checked;
        data.bool_234[6] = pdPhaseDisabled7.Checked;
        data.bool_234[7] = pdPhaseDisabled8.Checked;
        data.bool_234[8] = pdPhaseDisabled9.Checked;
        data.bool_234[9] = pdPhaseDisabled10.Checked;
        // Picks the Nth environment combo for phase N. The final else covers i == 9, so the loop
        // bound must stay at 10 or pdPhaseBelEnv10 would be reused for every extra index.
        for (int i = 0; i < 10; i++) {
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
                data.enum264_1[i] = CodeRegistry.DurationKind.GB;
            } else if (comboBox.SelectedIndex == 1) {
                data.enum264_1[i] = CodeRegistry.DurationKind.GM;
            } else if (comboBox.SelectedIndex == 2) {
                data.enum264_1[i] = CodeRegistry.DurationKind.NS;
            } else if (comboBox.SelectedIndex == 3) {
                data.enum264_1[i] = CodeRegistry.DurationKind.NU;
            } else if (comboBox.SelectedIndex == 4) {
                data.enum264_1[i] = CodeRegistry.DurationKind.AIC;
            } else if (comboBox.SelectedIndex == 5) {
                data.enum264_1[i] = CodeRegistry.DurationKind.AIF;
            }
        }
        // Same per-phase selection pattern as above, for pdPhaseMilEnv1 to pdPhaseMilEnv10.
        for (int j = 0; j < 10; j++) {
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
            data.enum264_2[j] = (CodeRegistry.DurationKind)(230 + comboBox2.SelectedIndex);
        }
        // Same per-phase selection pattern, for pdPhaseGjbEnv1 to pdPhaseGjbEnv10.
        for (int k = 0; k < 10; k++) {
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
            data.enum264_3[k] = (CodeRegistry.DurationKind)(1746 + comboBox3.SelectedIndex);
        }
        // Same per-phase selection pattern, for pdPhaseNonOp1 to pdPhaseNonOp10.
        for (int l = 0; l < 10; l++) {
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
            data.enum264_4[l] = (CodeRegistry.DurationKind)(758 + comboBox4.SelectedIndex);
        }
        // Unit and version combos are cast straight from SelectedIndex, so item order must match
        // enum order from zero. An unselected combo (-1) is cast as -1 too.
        data.enum149_1 = (AnalysisState.RateUnit)pdRateUnitCombo.SelectedIndex;
        data.enum150_1 = (AnalysisState.RateMode)pdMttrUnitCombo.SelectedIndex;
        data.enum259_0 = (CodeRegistry.RecordTypeKind)pdTelcordiaVersion.SelectedIndex;
        data.enum260_0 = (CodeRegistry.Mil217PlusVersion)pdMil217PlusVersion.SelectedIndex;
        data.bool_231 = pdSystemRedundancy.Checked;
        data.bool_235 = pdDeratingOn.Checked;
        data.bool_232 = pdGJBPartsCount.Checked;
        data.bool_233 = pdDisableParamInheritanceOnPaste.Checked;
        data.double_10 = ValueConverter.ParseDouble(pdLifetime.Text);
        data.double_11 = ValueConverter.ParseDouble(pdSystemBurninTime.Text);
        data.double_12 = ValueConverter.ParseDouble(pdSystemBurninTemp.Text);
        data.double_13 = ValueConverter.ParseDouble(pdTargetRate.Text);
        // This prediction system id and description are separate from the project name and
        // description stored at the top.
        data.string_53 = pdSystemDescription.Text.Trim();
        data.string_52 = pdSystemId.Text.Trim();
        data.bool_289 = pdAutoGenLCN.Checked;
        data.bool_290 = pdAutoGenPartNo.Checked;
        data.bool_249 = pdShowA.Checked;
        data.bool_243 = pdShowAnalyst.Checked;
        data.bool_239 = pdShowBlockPartNo.Checked;
        data.bool_238 = pdShowCategory.Checked;
        data.bool_240 = pdShowComponentPartNo.Checked;
        data.bool_250 = pdShowContribution.Checked;
        data.bool_251 = pdShowFYM.Checked;
        data.bool_241 = pdShowLCN.Checked;
        data.bool_246 = pdShowMTTF.Checked;
        data.bool_247 = pdShowMTTR.Checked;
        data.bool_248 = pdShowQ.Checked;
        data.bool_244 = pdShowQuantity.Checked;
        data.bool_245 = pdShowRate.Checked;
        data.bool_242 = pdShowReferenceID.Checked;
        data.bool_252 = pdShowRI.Checked;
        data.bool_237 = pdShowStandard.Checked;
        // Ten custom descriptions and the ten rates below share one index; pdCusDescrN pairs with
        // pdCusRateN at index N-1.
        data.string_54[0] = pdCusDescr1.Text.Trim();
        data.string_54[1] = pdCusDescr2.Text.Trim();
        data.string_54[2] = pdCusDescr3.Text.Trim();
        data.string_54[3] = pdCusDescr4.Text.Trim();
        data.string_54[4] = pdCusDescr5.Text.Trim();
        data.string_54[5] = pdCusDescr6.Text.Trim();
        data.string_54[6] = pdCusDescr7.Text.Trim();
        data.string_54[7] = pdCusDescr8.Text.Trim();
        data.string_54[8] = pdCusDescr9.Text.Trim();
        data.string_54[9] = pdCusDescr10.Text.Trim();
        data.double_23[0] = ValueConverter.ParseDouble(pdCusRate1.Text);
        data.double_23[1] = ValueConverter.ParseDouble(pdCusRate2.Text);
        data.double_23[2] = ValueConverter.ParseDouble(pdCusRate3.Text);
        data.double_23[3] = ValueConverter.ParseDouble(pdCusRate4.Text);
        data.double_23[4] = ValueConverter.ParseDouble(pdCusRate5.Text);
        data.double_23[5] = ValueConverter.ParseDouble(pdCusRate6.Text);
        data.double_23[6] = ValueConverter.ParseDouble(pdCusRate7.Text);
        data.double_23[7] = ValueConverter.ParseDouble(pdCusRate8.Text);
        data.double_23[8] = ValueConverter.ParseDouble(pdCusRate9.Text);
        data.double_23[9] = ValueConverter.ParseDouble(pdCusRate10.Text);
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
                data.enum213_0[m] = (RiskAssessment.ImplementationStatus)comboBox5.SelectedIndex;
            }
        }
        data.double_31 = ValueConverter.ParseDouble(fidesPiProcess.Text);
        data.double_32 = ValueConverter.ParseDouble(fidesPiLF.Text);
        data.double_33 = ValueConverter.ParseDouble(fidesPiRFHF.Text);
        data.bool_291 = fidesIncludeWearout.Checked;
        data.bool_111 = deleteSelectionAndBelow.Checked;
        data.bool_112 = disableDeletionDepChecks.Checked;
        data.bool_113 = disableIdenticalGENameChecks.Checked;
        data.bool_121 = autoSetETBranchesNull.Checked;
        data.bool_133 = checkETBranchProbCons.Checked;
        data.bool_118 = applyStrictInitEnablerChecks.Checked;
        data.bool_134 = includeSecondaryOnPaste.Checked;
        // NumericUpDown.Value is a decimal, and the cast to int truncates any fraction. Integral
        // controls lose nothing.
        data.int_22 = (int)etBranchLineWeight.Value;
        data.int_21 = (int)etColumnLineWeight.Value;
        data.int_25 = (int)ftLineWeight.Value;
        data.int_26 = (int)ftFooterMargin.Value;
        data.int_27 = (int)ftPageLevels.Value;
        data.int_18 = (int)rbdFooterMargin.Value;
        data.bool_85 = etShowBorders.Checked;
        data.bool_81 = etShowBranchName.Checked;
        data.bool_80 = etShowBranchType.Checked;
        data.bool_82 = etShowColumnNames.Checked;
        data.bool_83 = etShowColumnProbability.Checked;
        data.bool_70 = etShowGrid.Checked;
        data.bool_78 = etShowPartialProbability.Checked;
        data.bool_76 = etShowProbabilityColumn.Checked;
        data.bool_79 = etShowProbabilityOnBranches.Checked;
        data.bool_84 = etShowTotalFrequency.Checked;
        // The delimiter is stored trimmed, so whitespace-only input becomes empty. That is what
        // the check further down rejects.
        data.string_14 = delimiterForCutSets.Text.Trim();
        // Cast straight from the list index, like the other rate unit combos.
        data.enum149_2 = (AnalysisState.RateUnit)fmRateUnitCombo.SelectedIndex;
        // Ten severity, occurrence and detection descriptions, each stored at index N-1. Rate and
        // probability text is trimmed before parsing here, unlike most other numeric fields in
        // this method.
        data.string_58[0] = sevDes1.Text.Trim();
        data.string_58[1] = sevDes2.Text.Trim();
        data.string_58[2] = sevDes3.Text.Trim();
        data.string_58[3] = sevDes4.Text.Trim();
        data.string_58[4] = sevDes5.Text.Trim();
        data.string_58[5] = sevDes6.Text.Trim();
        data.string_58[6] = sevDes7.Text.Trim();
        data.string_58[7] = sevDes8.Text.Trim();
        data.string_58[8] = sevDes9.Text.Trim();
        data.string_58[9] = sevDes10.Text.Trim();
        data.string_59[0] = occDes1.Text.Trim();
        data.string_59[1] = occDes2.Text.Trim();
        data.string_59[2] = occDes3.Text.Trim();
        data.string_59[3] = occDes4.Text.Trim();
        data.string_59[4] = occDes5.Text.Trim();
        data.string_59[5] = occDes6.Text.Trim();
        data.string_59[6] = occDes7.Text.Trim();
        data.string_59[7] = occDes8.Text.Trim();
        data.string_59[8] = occDes9.Text.Trim();
        data.string_59[9] = occDes10.Text.Trim();
        // failureRateN pairs with occDesN by index.
        data.double_36[0] = ValueConverter.ParseDouble(failureRate1.Text.Trim());
        data.double_36[1] = ValueConverter.ParseDouble(failureRate2.Text.Trim());
        data.double_36[2] = ValueConverter.ParseDouble(failureRate3.Text.Trim());
        data.double_36[3] = ValueConverter.ParseDouble(failureRate4.Text.Trim());
        data.double_36[4] = ValueConverter.ParseDouble(failureRate5.Text.Trim());
        data.double_36[5] = ValueConverter.ParseDouble(failureRate6.Text.Trim());
        data.double_36[6] = ValueConverter.ParseDouble(failureRate7.Text.Trim());
        data.double_36[7] = ValueConverter.ParseDouble(failureRate8.Text.Trim());
        data.double_36[8] = ValueConverter.ParseDouble(failureRate9.Text.Trim());
        data.double_36[9] = ValueConverter.ParseDouble(failureRate10.Text.Trim());
        data.string_60[0] = detDes1.Text.Trim();
        data.string_60[1] = detDes2.Text.Trim();
        data.string_60[2] = detDes3.Text.Trim();
        data.string_60[3] = detDes4.Text.Trim();
        data.string_60[4] = detDes5.Text.Trim();
        data.string_60[5] = detDes6.Text.Trim();
        data.string_60[6] = detDes7.Text.Trim();
        data.string_60[7] = detDes8.Text.Trim();
        data.string_60[8] = detDes9.Text.Trim();
        data.string_60[9] = detDes10.Text.Trim();
        // detProbN pairs with detDesN by index.
        data.double_37[0] = ValueConverter.ParseDouble(detProb1.Text.Trim());
        data.double_37[1] = ValueConverter.ParseDouble(detProb2.Text.Trim());
        data.double_37[2] = ValueConverter.ParseDouble(detProb3.Text.Trim());
        data.double_37[3] = ValueConverter.ParseDouble(detProb4.Text.Trim());
        data.double_37[4] = ValueConverter.ParseDouble(detProb5.Text.Trim());
        data.double_37[5] = ValueConverter.ParseDouble(detProb6.Text.Trim());
        data.double_37[6] = ValueConverter.ParseDouble(detProb7.Text.Trim());
        data.double_37[7] = ValueConverter.ParseDouble(detProb8.Text.Trim());
        data.double_37[8] = ValueConverter.ParseDouble(detProb9.Text.Trim());
        data.double_37[9] = ValueConverter.ParseDouble(detProb10.Text.Trim());
        // FirstItems holds two blocks. Entries before index 60 belong to string_29 and the rest to
        // string_57. The loop bound is Count - 60: with 100 items it visits indices 0 to 39; with
        // 60 or fewer items it does not run at all.
        for (int n = 0; n < FirstItems.Count - 60; n++) {
            // Caps writes at 60 entries, so string_29 needs room for 60.
            if (n < 60) {
                data.string_29[n] = FirstItems[n].textBox_0.Text.Trim();
            }
        }
        // The second block starts at item 60 and is shifted down to slot 0. With 130 items, items
        // 60 to 119 fill slots 0 to 59, and items 120 to 129 are dropped by the slot check.
        for (int itemIndex = 60; itemIndex < FirstItems.Count; itemIndex++) {
            int slot = itemIndex - 60;
            if (slot < 60) {
                data.string_57[slot] = FirstItems[itemIndex].textBox_0.Text.Trim();
            }
        }
        // Items past index 59 are ignored, so at most 60 entries are ever written to string_30.
        for (int secondIndex = 0; secondIndex < SecondItems.Count; secondIndex++) {
            if (secondIndex < 60) {
                data.string_30[secondIndex] = SecondItems[secondIndex].textBox_0.Text.Trim();
            }
        }
        // Same 60-entry cap, applied to string_31.
        for (int entryIndex = 0; entryIndex < Entries.Count; entryIndex++) {
            if (entryIndex < 60) {
                data.string_31[entryIndex] = Entries[entryIndex].textBox_0.Text.Trim();
            }
        }
        data.bool_302 = fmShowPartNumber.Checked;
        data.bool_303 = fmShowLCN.Checked;
        data.bool_304 = fmShowRefid.Checked;
        data.bool_305 = fmShowAnalyst.Checked;
        data.bool_306 = fmShowQuantity.Checked;
        data.bool_307 = fmShowFailureRate.Checked;
        data.bool_308 = fmShowSeverity.Checked;
        data.bool_309 = fmShowApportionment.Checked;
        data.bool_310 = fmShowCriticality.Checked;
        data.bool_311 = fmShowRiskContribution.Checked;
        data.bool_312 = fmShowFunctionNet.Checked;
        data.bool_313 = fmShowFailureNet.Checked;
        data.bool_314 = fmFunctionalFailureFMEA.Checked;
        data.bool_292 = fmAllowBetaEffects.Checked;
        data.bool_299 = fmAutoGenLCN.Checked;
        data.bool_300 = fmDefaultEffectsToSystem.Checked;
        data.bool_293 = fmBlockMethodSumModes.Checked;
        data.double_34 = ValueConverter.ParseDouble(fmLifetime.Text);
        data.bool_294 = fmManuallySetSeverities.Checked;
        // Truncated to int like the other NumericUpDown values.
        data.int_109 = (int)fmMinimumModeIDLength.Value;
        data.bool_295 = fmRankPreference.Checked;
        data.bool_297 = fmRestrictApports.Checked;
        data.bool_298 = fmEnableApports.Checked;
        data.double_35 = ValueConverter.ParseDouble(fmRiskTarget.Text);
        data.string_56 = fmSystemDescription.Text.Trim();
        data.string_55 = fmSystemId.Text.Trim();
        data.bool_296 = fmUseTextLevelCategories.Checked;
        data.string_66 = ssaSystemDescription.Text.Trim();
        data.string_65 = ssaSystemId.Text.Trim();
        data.double_74 = ValueConverter.ParseDouble(ssaLifetime.Text);
        // Only three effect category descriptions are copied, at indices 0 to 2.
        data.string_3[0] = ssaEffectCatDes1.Text.Trim();
        data.string_3[1] = ssaEffectCatDes2.Text.Trim();
        data.string_3[2] = ssaEffectCatDes3.Text.Trim();
        data.bool_357 = ssaRBDFTQTPreference.Checked;
        data.bool_358 = ssaMarkovQTPreference.Checked;
        data.bool_359 = ssaComplianceColorCodingInTree.Checked;
        data.bool_360 = ssaDALColorCodingInTree.Checked;
        // Cast straight from the list index, like the other rate unit combos.
        data.enum149_4 = (AnalysisState.RateUnit)ssaRateUnitCombo.SelectedIndex;
        // These two lists are capped at 24 entries; items past index 23 are not stored.
        for (int fourthIndex = 0; fourthIndex < FourthItems.Count; fourthIndex++) {
            if (fourthIndex < 24) {
                data.string_35[fourthIndex] = FourthItems[fourthIndex].textBox_0.Text.Trim();
            }
        }
        for (int fifthIndex = 0; fifthIndex < FifthItems.Count; fifthIndex++) {
            if (fifthIndex < 24) {
                data.string_32[fifthIndex] = FifthItems[fifthIndex].textBox_0.Text.Trim();
            }
        }
        data.string_64 = allocationSystemDescription.Text.Trim();
        data.string_63 = allocationSystemId.Text.Trim();
        data.double_68 = ValueConverter.ParseDouble(allocationReliabilityTarget.Text);
        data.double_69 = ValueConverter.ParseDouble(allocationFailureRateTarget.Text);
        data.double_70 = ValueConverter.ParseDouble(allocationMTTFTarget.Text);
        data.double_71 = ValueConverter.ParseDouble(allocationLifetimeTextBox.Text);
        // The allocation targets are all stored as parsed; this method does not check whether they
        // agree with each other.
        data.double_73 = ValueConverter.ParseDouble(allocationExtendedGradingExponent.Text);
        // Six allocation factors, six parameters and six parameter limits share one index;
        // allocationParameterNTextBox pairs with allocationParameterLimitNTextBox.
        data.string_62[0] = allocationFactor1TextBox.Text.Trim();
        data.string_62[1] = allocationFactor2TextBox.Text.Trim();
        data.string_62[2] = allocationFactor3TextBox.Text.Trim();
        data.string_62[3] = allocationFactor4TextBox.Text.Trim();
        data.string_62[4] = allocationFactor5TextBox.Text.Trim();
        data.string_62[5] = allocationFactor6TextBox.Text.Trim();
        data.string_61[0] = allocationParameter1TextBox.Text.Trim();
        data.string_61[1] = allocationParameter2TextBox.Text.Trim();
        data.string_61[2] = allocationParameter3TextBox.Text.Trim();
        data.string_61[3] = allocationParameter4TextBox.Text.Trim();
        data.string_61[4] = allocationParameter5TextBox.Text.Trim();
        data.string_61[5] = allocationParameter6TextBox.Text.Trim();
        data.double_72[0] = ValueConverter.ParseDouble(allocationParameterLimit1TextBox.Text);
        data.double_72[1] = ValueConverter.ParseDouble(allocationParameterLimit2TextBox.Text);
        data.double_72[2] = ValueConverter.ParseDouble(allocationParameterLimit3TextBox.Text);
        data.double_72[3] = ValueConverter.ParseDouble(allocationParameterLimit4TextBox.Text);
        data.double_72[4] = ValueConverter.ParseDouble(allocationParameterLimit5TextBox.Text);
        data.double_72[5] = ValueConverter.ParseDouble(allocationParameterLimit6TextBox.Text);
        data.bool_335 = allocationShowQuantity.Checked;
        data.bool_336 = allocationShowQuantityAllocation.Checked;
        data.bool_337 = allocationShowReliabilityAllocation.Checked;
        data.bool_338 = allocationShowFailureRateAllocation.Checked;
        data.bool_339 = allocationShowMttfAllocation.Checked;
        // Cast straight from the list index, like the other rate unit combos.
        data.enum149_3 = (AnalysisState.RateUnit)allocationRateUnitCombo.SelectedIndex;
        // Ten consequence categories. For category N, the description, weight alias and show flag
        // all sit at index N-1.
        data.string_0[0] = conCatDes1.Text.Trim();
        data.string_0[1] = conCatDes2.Text.Trim();
        data.string_0[2] = conCatDes3.Text.Trim();
        data.string_0[3] = conCatDes4.Text.Trim();
        data.string_0[4] = conCatDes5.Text.Trim();
        data.string_0[5] = conCatDes6.Text.Trim();
        data.string_0[6] = conCatDes7.Text.Trim();
        data.string_0[7] = conCatDes8.Text.Trim();
        data.string_0[8] = conCatDes9.Text.Trim();
        data.string_0[9] = conCatDes10.Text.Trim();
        data.string_1[0] = conWeightAlias1.Text.Trim();
        data.string_1[1] = conWeightAlias2.Text.Trim();
        data.string_1[2] = conWeightAlias3.Text.Trim();
        data.string_1[3] = conWeightAlias4.Text.Trim();
        data.string_1[4] = conWeightAlias5.Text.Trim();
        data.string_1[5] = conWeightAlias6.Text.Trim();
        data.string_1[6] = conWeightAlias7.Text.Trim();
        data.string_1[7] = conWeightAlias8.Text.Trim();
        data.string_1[8] = conWeightAlias9.Text.Trim();
        data.string_1[9] = conWeightAlias10.Text.Trim();
        data.bool_77[0] = conCatShow1.Checked;
        data.bool_77[1] = conCatShow2.Checked;
        data.bool_77[2] = conCatShow3.Checked;
        data.bool_77[3] = conCatShow4.Checked;
        data.bool_77[4] = conCatShow5.Checked;
        data.bool_77[5] = conCatShow6.Checked;
        data.bool_77[6] = conCatShow7.Checked;
        data.bool_77[7] = conCatShow8.Checked;
        data.bool_77[8] = conCatShow9.Checked;
        data.bool_77[9] = conCatShow10.Checked;
        // Ten group category descriptions are stored at index N-1.
        data.string_2[0] = eGroupCatDes1.Text.Trim();
        data.string_2[1] = eGroupCatDes2.Text.Trim();
        data.string_2[2] = eGroupCatDes3.Text.Trim();
        data.string_2[3] = eGroupCatDes4.Text.Trim();
        data.string_2[4] = eGroupCatDes5.Text.Trim();
        data.string_2[5] = eGroupCatDes6.Text.Trim();
        data.string_2[6] = eGroupCatDes7.Text.Trim();
        data.string_2[7] = eGroupCatDes8.Text.Trim();
        data.string_2[8] = eGroupCatDes9.Text.Trim();
        data.string_2[9] = eGroupCatDes10.Text.Trim();
        // This check runs after everything above has already been written into data. A rejected
        // delimiter leaves those new values in place, with string_14 now empty, and the dialog
        // stays open so the user can correct it.
        if (data.string_14.Length == 0) {
            MessageHelper.ShowMessage(Translator.Translate("Sets delimiter cannot be null"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // The dialog is accepted only when method_3 returns true. If it returns false,
        // DialogResult is not set and the form stays open.
        if (data.method_3()) {
            base.DialogResult = DialogResult.OK;
        }
    }
}
