/*
 * Links ProjectForm's option controls to its shared data model, and opens a help page matched to
 * the selected tab. The CheckedChanged, SelectedIndexChanged and ValueChanged handlers return
 * early while isLoaded is true. Otherwise each copies its control's state into a data property,
 * and many then call PopulateControls with a numeric argument. Two custom-options buttons edit a
 * scratch FaultTreeModel in a dialog and copy it back only on OK. The FIDES phase handlers add,
 * insert, remove and edit entries of data.ComponentRecords, using the grid's selected row or each
 * row's Tag as the record index.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Reporting;

internal partial class ProjectForm : Form
{
    #region Help button
    /// <summary>
    /// Compares tabControl.SelectedTab by reference against each known tab in turn and opens the
    /// first matching page. A tab missing from this chain opens no help, so any new tab needs its
    /// own branch here.
    /// </summary>
    void ProjectForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Setting Cancel on the HelpButtonClicked arguments stops WinForms from entering its
        // default help mode with the question-mark cursor. It is set before the tab checks, so it
        // applies even when no tab matches.
        e.Cancel = true;
        if (tabControl.SelectedTab == projectTab)
        {
            HelpLauncher.ShowHelp("Project_Form_Project.htm");				
        }
        else if (tabControl.SelectedTab == pdGeneralTab)
        {
            HelpLauncher.ShowHelp("Project_Form_PDGeneral.htm");				
        }
        else if (tabControl.SelectedTab == pdPhasesTab)
        {
            HelpLauncher.ShowHelp("Project_Form_PDPhases.htm");				
        }
        else if (tabControl.SelectedTab == pdFidesPhasesTab)
        {
            HelpLauncher.ShowHelp("FIDES_Process_and_Phases_Options.htm");
        }
        else if (tabControl.SelectedTab == pdFidesRuggedisingTab)
        {
            HelpLauncher.ShowHelp("Ruggedising_Options.htm");
        }
        else if (tabControl.SelectedTab == fmGeneralTab)
        {
            HelpLauncher.ShowHelp("Project_Form_FMGeneral.htm");				
        }
        else if (tabControl.SelectedTab == ssaGeneralTab)
        {
            HelpLauncher.ShowHelp("Project_Form_SSAGeneral.htm");
        }
        else if (tabControl.SelectedTab == fmRankingsTab)
        {
            HelpLauncher.ShowHelp("Project_Form_FMRankings.htm");				
        }
        else if (tabControl.SelectedTab == rbdftetGeneralTab)
        {
            HelpLauncher.ShowHelp("Project_Form_RBDFTETGeneral.htm");				
        }
        else if (tabControl.SelectedTab == allocationGeneralTab)
        {
            HelpLauncher.ShowHelp("Project_Form_AllocationGeneral.htm");
        }
        else if (tabControl.SelectedTab == rbdSetsGenerationTab)
        {
            HelpLauncher.ShowHelp("Project_Form_RBDSetsGeneration.htm");				
        }
        else if (tabControl.SelectedTab == ftetSetsGenerationTab)
        {
            HelpLauncher.ShowHelp("Project_Form_FTETSetsGeneration.htm");				
        }
        else if (tabControl.SelectedTab == rbdftetCalculationTab)
        {
            HelpLauncher.ShowHelp("Project_Form_RBDFTETCalculation.htm");				
        }
        else if (tabControl.SelectedTab == rbdftetPhasesTab)
        {
            HelpLauncher.ShowHelp("Project_Form_RBDFTETPhases.htm");				
        }
        else if (tabControl.SelectedTab == confidenceTab)
        {
            HelpLauncher.ShowHelp("Project_Form_Confidence.htm");				
        }
        else if (tabControl.SelectedTab == consequencesTab)
        {
            HelpLauncher.ShowHelp("Project_Form_Consequences.htm");
        }
        else if (tabControl.SelectedTab == eventGroupsTab)
        {
            HelpLauncher.ShowHelp("Project_Form_EventGroups.htm");
        }
        else if (tabControl.SelectedTab == pdViewTab)
        {
            HelpLauncher.ShowHelp("Project_Form_PDView.htm");				
        }
        else if (tabControl.SelectedTab == fmViewTab)
        {
            HelpLauncher.ShowHelp("Project_Form_FMView.htm");				
        }
        else if (tabControl.SelectedTab == rbdViewTab)
        {
            HelpLauncher.ShowHelp("Project_Form_RBDView.htm");				
        }
        else if (tabControl.SelectedTab == ftViewTab)
        {
            HelpLauncher.ShowHelp("Project_Form_FTView.htm");				
        }
        else if (tabControl.SelectedTab == etViewTab)
        {
            HelpLauncher.ShowHelp("Project_Form_ETView.htm");				
        }
        else if (tabControl.SelectedTab == markovViewTab)
        {
            HelpLauncher.ShowHelp("Project_Form_MarkovView.htm");				
        }
        else if (tabControl.SelectedTab == allocationViewTab)
        {
            HelpLauncher.ShowHelp("Project_Form_AllocationView.htm");				
        }
        else if (tabControl.SelectedTab == fmHeadersTab)
        {
            HelpLauncher.ShowHelp("Project_Form_FMHeaders.htm");				
        }
        else if (tabControl.SelectedTab == ssaHeadersTab)
        {
            HelpLauncher.ShowHelp("Project_Form_SSAHeaders.htm");
        }
        else if (tabControl.SelectedTab == notesTab)
        {
            HelpLauncher.ShowHelp("Project_Form_Notes.htm");				
        }
        else if (tabControl.SelectedTab == rbdftetLibraryTab)
        {
            HelpLauncher.ShowHelp("Project_Form_RBDFTETLibrary.htm");				
        }
        else if (tabControl.SelectedTab == pdConnectionsTab)
        {
            HelpLauncher.ShowHelp("Project_Form_PDConnections.htm");				
        }
        else if (tabControl.SelectedTab == dataLinksTab)
        {
            HelpLauncher.ShowHelp("Project_Form_DataLinks.htm");				
        }
        else if (tabControl.SelectedTab == precisionTab)
        {
            HelpLauncher.ShowHelp("Project_Form_Precision.htm");				
        }
        else if (tabControl.SelectedTab == rbdftetmkvFontsTab)
        {
            HelpLauncher.ShowHelp("Project_RBDFTETMKVFonts.htm");				
        }
        else if (tabControl.SelectedTab == rbdftetmkvColorsTab)
        {
            HelpLauncher.ShowHelp("Project_RBDFTETMKVColors.htm");				
        }
    }
    #endregion

    #region Event handler methods

    private void useRRF_CheckedChanged(object sender, System.EventArgs e)
    {
        // While isLoaded is true, this handler and every change handler below return before
        // writing, so control changes made in that state never reach data.
        if(isLoaded) return;
        data.ValidateOnImport = useRRF.Checked;
    }

	/// <summary>
	/// The data property written here is paired by code, not by name: orderCutOffOn drives
	/// ShowColumnHeaders. Maintainers must follow these pairings, not the control names, when
	/// changing which setting a control edits.
	/// </summary>
	private void orderCutOffOn_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.ShowColumnHeaders = orderCutOffOn.Checked;
		PopulateControls(21);
	}
	
	private void probabilityCutOffOn_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.ShowRowHeaders = probabilityCutOffOn.Checked;
		PopulateControls(21);
    }

    /// <summary>
    /// Unlike its neighbours, this handler writes ShowGroupHeaders without calling PopulateControls
    /// afterwards.
    /// </summary>
    private void probabilityCutOffBoth_CheckedChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        data.ShowGroupHeaders = probabilityCutOffBoth.Checked;
    }
	
	private void successStateCutOffOn_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.NodeSortable = successStateCutOffOn.Checked;
		PopulateControls(21);
	}

    private void dormantFailureModelCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        // SelectedIndex is -1 when nothing is selected, and then nothing is written. Otherwise the
        // index is cast straight to the enum, so the combo's items must stay in the enum's value
        // order: item 0 maps to the member with value 0, item 1 to value 1, and so on.
        if (dormantFailureModelCombo.SelectedIndex >= 0)
        {
            data.ApproximationMethod = (AnalysisState.ApproximationMethod2)dormantFailureModelCombo.SelectedIndex;
            PopulateControls(21);
        }
    }

    private void sequentialFailureModelCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        if (sequentialFailureModelCombo.SelectedIndex >= 0)
        {
            data.ApproximationMode = (AnalysisState.ApproximationMode)sequentialFailureModelCombo.SelectedIndex;
            PopulateControls(21);
        }
    }
	
	/// <summary>
	/// This control and customApproximationMethod share data.ShowRowNumbers. Only the one whose
	/// Checked turned true writes: false here, true in the other. An event for a control turning
	/// false writes nothing but still calls PopulateControls(21).
	/// </summary>
	private void defaultApproximationMethod_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(defaultApproximationMethod.Checked) data.ShowRowNumbers = false;
		PopulateControls(21);
	}
	
	private void customApproximationMethod_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(customApproximationMethod.Checked) data.ShowRowNumbers = true;
		PopulateControls(21);
	}

    private void performCCFAnalysis_CheckedChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        data.FilterRegex = performCCFAnalysis.Checked;
        PopulateControls(21);
    }
	
	/// <summary>
	/// Writes AggregationMethod without calling PopulateControls afterwards, the same as the unit
	/// and confidence combos further down.
	/// </summary>
	private void ccfAnalysisCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
		if(ccfAnalysisCombo.SelectedIndex >= 0)
		{
			data.AggregationMethod = (AnalysisState.AggregationMethod)ccfAnalysisCombo.SelectedIndex;
		}
	}

	private void sortSetsCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(sortSetsCombo.SelectedIndex >= 0)
		{
			data.ExpansionLevel = (AnalysisState.ExpansionLevel)sortSetsCombo.SelectedIndex;
			PopulateControls(21);
		}
	}

	private void rbdOrderOn_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.OptionPi = rbdOrderOn.Checked;
		PopulateControls(21);
	}

	private void rbdProbabilityCutOffOn_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.OptionRho = rbdProbabilityCutOffOn.Checked;
		PopulateControls(21);
	}

	/// <summary>
	/// Same pattern as the approximation pair above, applied to data.OptionXi. rbdDefaultMethod can
	/// only set it false and rbdCustomMethod can only set it true.
	/// </summary>
	private void rbdDefaultMethod_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(rbdDefaultMethod.Checked) data.OptionXi = false;
		PopulateControls(21);
	}

	private void rbdCustomMethod_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(rbdCustomMethod.Checked) data.OptionXi = true;
		PopulateControls(21);
	}

	private void consequenceCutOffOn_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.NodeDragEnabled = consequenceCutOffOn.Checked;
		PopulateControls(21);
	}

	/// <summary>
	/// This handler and timeDependentOn_CheckedChanged call PopulateControls with 23, not the 21
	/// used by the handlers above.
	/// </summary>
	private void unspecifiedUnits_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.SnapToGuides = unspecifiedUnits.Checked;
		PopulateControls(23);
	}

	private void timeDependentOn_CheckedChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		data.NodeCheckable = timeDependentOn.Checked;
		PopulateControls(23);
	}
	
	/// <summary>
	/// Stores the enum cast of the index and triggers no further refresh. The next five combo
	/// handlers follow the same index-to-enum rule.
	/// </summary>
	private void unitFailureRateCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
		if(unitFailureRateCombo.SelectedIndex >= 0)
		{
			data.RateUnit = (AnalysisState.RateUnit)unitFailureRateCombo.SelectedIndex;
		}
	}

	private void unitMttrCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
        if (unitMttrCombo.SelectedIndex >= 0)
		{
			data.RateMode = (AnalysisState.RateMode)unitMttrCombo.SelectedIndex;
		}
	}
	
	private void mttfCalculationCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(mttfCalculationCombo.SelectedIndex >= 0)
		{
			data.RepairMode = (AnalysisState.RepairMode)mttfCalculationCombo.SelectedIndex;
		}
	}

	private void lognormalPointCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
		if(lognormalPointCombo.SelectedIndex >= 0)
		{
			data.AverageType = (AnalysisState.AverageType)lognormalPointCombo.SelectedIndex;
		}
	}
	
	private void lognormalErrorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
		if(lognormalErrorCombo.SelectedIndex >= 0)
		{
			data.ConfidenceLevel = (AnalysisState.ConfidenceLevel)lognormalErrorCombo.SelectedIndex;
		}		
	}

	private void resultsPercentileCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
        if (resultsPercentileCombo.SelectedIndex >= 0)
		{
			data.UncertaintyLevel = (AnalysisState.UncertaintyLevel)resultsPercentileCombo.SelectedIndex;
		}		
	}
	
	private void resultsBoundsCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
		if(resultsBoundsCombo.SelectedIndex >= 0)
		{
			data.SidedMode = (AnalysisState.SidedMode)resultsBoundsCombo.SelectedIndex;
		}		
	}

	/// <summary>
	/// Stores the selected index itself as the count, not the item text. Selecting the first item
	/// stores 0, the third stores 2.
	/// </summary>
	private void noPhasesCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(noPhasesCombo.SelectedIndex >= 0)
		{
			data.ImportCount = noPhasesCombo.SelectedIndex;
			PopulateControls(27);
		}		
	}

	/// <summary>
	/// Same index-as-count rule as noPhasesCombo, written to ReportPageCount and followed by
	/// PopulateControls(32).
	/// </summary>
	private void pdNoPhases_SelectedIndexChanged(object sender, System.EventArgs e)
	{
        if (isLoaded) return;
        if (pdNoPhases.SelectedIndex >= 0)
        {
            data.ReportPageCount = pdNoPhases.SelectedIndex;
            PopulateControls(32);
        }
    }

	private void defaultModelTypeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if(isLoaded) return;
		if(defaultModelTypeCombo.SelectedIndex >= 0)
		{
			data.ModelType = (ReliabilityModel.ModelType)defaultModelTypeCombo.SelectedIndex;
		}				
	}

	/// <summary>
	/// Edits a scratch copy so that the dialog never touches data directly. data changes only if
	/// the dialog returns OK.
	/// </summary>
	private void customOptionsButton_Click(object sender, System.EventArgs e)
	{
		// project2 is filled from data and handed to the dialog, which edits it in place.
		FaultTreeModel project2 = new FaultTreeModel("");
		project2.CopyFrom(data);
		FTETCustomOptionsForm customOptionsForm = new FTETCustomOptionsForm(project2);
		customOptionsForm.ShowDialog();
		// On Cancel or close, project2 is discarded and data keeps the values it had before the
		// button was pressed.
		if(customOptionsForm.DialogResult == DialogResult.OK)
		{
			data.CopyFrom(project2);
        }
	}
	
	/// <summary>
	/// Same copy, edit and copy-back-on-OK flow as customOptionsButton_Click, but using the RBD
	/// dialog.
	/// </summary>
	private void rbdCustomOptionsButton_Click(object sender, System.EventArgs e)
	{
		FaultTreeModel project2 = new FaultTreeModel("");
		project2.CopyFrom(data);
		RBDCustomOptionsForm customOptionsForm = new RBDCustomOptionsForm(project2);
		customOptionsForm.ShowDialog();
		if(customOptionsForm.DialogResult == DialogResult.OK)
		{
			data.CopyFrom(project2);
        }
	}

	/// <summary>
	/// Overwrites the first ten entries of the five Search arrays on data with the values a freshly
	/// constructed FaultTreeModel holds. Other settings are left alone, and then
	/// PopulateControls(40) is called.
	/// </summary>
	private void button1_Click(object sender, System.EventArgs e)
	{
		FaultTreeModel project2 = new FaultTreeModel("");
		// Each of the five arrays on both models needs at least ten entries, or this indexing
		// throws.
		for(int index = 0; index < 10; index++)
		{
            data.SearchFields[index] = project2.SearchFields[index];
            data.SearchFilters[index] = project2.SearchFilters[index];
            data.SearchSorts[index] = project2.SearchSorts[index];
            data.SearchWeights[index] = project2.SearchWeights[index];
            data.SearchBoosts[index] = project2.SearchBoosts[index];
        }
		PopulateControls(40);
	}

    /// <summary>
    /// Three cases, depending on the current and the new standard. Leaving Custom asks
    /// Yes/No/Cancel. Moving between two non-Custom standards asks Yes/No. Reselecting the same
    /// standard, or switching to Custom, just assigns the value with no prompt.
    /// </summary>
    private void fmStandardCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;

        FmeaFileTransfer.FmeaStandard standard = (FmeaFileTransfer.FmeaStandard)fmStandardCombo.SelectedIndex;
        // Case one: the current standard is Custom and a different one was chosen. The user
        // decides whether the headers are reset as well.
        if (standard != data.FmeaStandard && data.FmeaStandard == FmeaFileTransfer.FmeaStandard.Custom)
        {
            DialogResult result = MessageHelper.ShowMessage(Translator.Translate("Do you wish all field headers to be reset to their default values for the new standard you have chosen ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel leaves data.FmeaStandard unchanged and calls PopulateControls(45) before
            // returning.
            if (result == DialogResult.Cancel)
            {
                PopulateControls(45);
                return;
            }
            data.FmeaStandard = standard;
            // Yes resets the labels through SetDefaultLabels and calls PopulateControls(42). No
            // keeps the Custom headers but still switches the standard.
            if (result == DialogResult.Yes)
            {
                FmeaFileTransfer.SetDefaultLabels(data);
                PopulateControls(42);
            }
        }
        else if (standard != data.FmeaStandard && standard != FmeaFileTransfer.FmeaStandard.Custom)
        {
            // Case two: both the old and the new standard are non-Custom. Header reset is not
            // optional, so the prompt only confirms or abandons the change.
            DialogResult result = MessageHelper.ShowMessage(Translator.Translate("Changing the standard will reset text field headers (for standards other than 'Custom'). Are you sure you wish to change the standard ?"), Translator.Translate("Query"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // No leaves data.FmeaStandard unchanged, calls PopulateControls(45) and returns.
            if (result == DialogResult.No)
            {
                PopulateControls(45);
                return;
            }
            // Confirmed: the standard is stored first and SetDefaultLabels runs after it.
            // PopulateControls runs for 42 and 46, then ChangeNotifier.NotifyChanged is called;
            // only this branch calls NotifyChanged.
            data.FmeaStandard = standard;
            FmeaFileTransfer.SetDefaultLabels(data);
            PopulateControls(42);
            PopulateControls(46);
            ChangeNotifier.NotifyChanged();
        }
        else data.FmeaStandard = standard;
    }

    private void allocationMethodComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        if (allocationMethodComboBox.SelectedIndex >= 0)
        {
            data.AllocationMethod = (AnalysisHelpers2.AllocationMethod)allocationMethodComboBox.SelectedIndex;
            PopulateControls(52);
        }
    }

    private void allocationNoFactors_ValueChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        // The (int) cast on the decimal Value drops any fraction, so 2.9 becomes 2. SyncSlots
        // below is set the same way.
        data.SyncMaxSlots = (int)allocationNoFactors.Value;
        PopulateControls(52);
    }

    private void allocationNoParameters_ValueChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        data.SyncSlots = (int)allocationNoParameters.Value;
        PopulateControls(52);
    }

    /// <summary>
    /// Calls PopulateControls(51) after writing, whereas the method and slot handlers above use 52.
    /// </summary>
    private void allocationSystemPreferenceComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        if (allocationSystemPreferenceComboBox.SelectedIndex >= 0)
        {
            data.ReliabilityMeasure = (AnalysisHelpers2.ReliabilityMeasure)allocationSystemPreferenceComboBox.SelectedIndex;
            PopulateControls(51);
        }
    }

    /// <summary>
    /// Writes MttfOrFailureRate and calls nothing afterwards.
    /// </summary>
    private void allocationBlockPreferenceComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoaded) return;
        if (allocationBlockPreferenceComboBox.SelectedIndex >= 0)
        {
            data.MttfOrFailureRate = (AnalysisHelpers2.MttfOrFailureRate)allocationBlockPreferenceComboBox.SelectedIndex;
        }
    }
    #endregion

    #region Public static methods
    /// <summary>
    /// Returns true for exactly four members: PDBLOCK, FMBLOCK, ALLOCATIONBLOCK and SSAFUNCTION.
    /// Every other ObjectType gives false. It reads no instance state, so it can be called without
    /// a form.
    /// </summary>
    public static bool IsBlockObjectType(FaultTreeModel.ObjectType objectType)
    {
        if (objectType == FaultTreeModel.ObjectType.PDBLOCK)
        {
            return true;
        }
        if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
        {
            return true;
        }
        if (objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
        {
            return true;
        }
        if (objectType == FaultTreeModel.ObjectType.SSAFUNCTION)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region FIDES graph methods

    /// <summary>
    /// Passes true, so a valid selection puts the new phase before the selected one.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        AddOrInsertPhase(true);
    }

    /// <summary>
    /// Passes false, so the new phase is always appended at the end.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        AddOrInsertPhase(false);
    }

    /// <summary>
    /// Builds a new RiskAssessment, copying the selected phase when there is one, and places it in
    /// data.ComponentRecords. It then calls PopulateControls(90).
    /// </summary>
    private void AddOrInsertPhase(bool insert)
    {
        int index = -1;
        if (fidesPhasesGrid.SelectedRows.Count > 0)
        {
            // Only the first selected row counts, and its row index is used as a record index only
            // while it is below ComponentRecords.Count. A row past the last record leaves index at
            // -1.
            if (fidesPhasesGrid.SelectedRows[0].Index < data.ComponentRecords.Count)
            {
                index = fidesPhasesGrid.SelectedRows[0].Index;
            }
        }
        RiskAssessment phase = new RiskAssessment();
        // With no valid selection, the new phase keeps the values a new RiskAssessment starts
        // with.
        if (index != -1)
        {
            phase.CopyFrom(data.ComponentRecords[index]);
        }
        // Example with three records and row 1 selected: insert puts a copy of record 1 at
        // position 1 and moves the old 1 and 2 to 2 and 3. Add puts that copy at position 3. With
        // no selection, both add a default phase at the end.
        if (index != -1 && insert != false)
        {
            data.ComponentRecords.Insert(index, phase);
        }
        else
        {
            data.ComponentRecords.Add(phase);
        }
        this.PopulateControls(90);
    }

    /// <summary>
    /// Removes the record at the first selected row's index. When nothing valid is selected, a
    /// translated prompt asks the user to select a phase first.
    /// </summary>
    private void button4_Click(object sender, System.EventArgs e)
    {
        int index = -1;
        if (fidesPhasesGrid.SelectedRows.Count > 0)
        {
            index = fidesPhasesGrid.SelectedRows[0].Index;
        }
        // A row index past the last record, or -1, shows the message instead of removing anything.
        if (index >= 0 && index < data.ComponentRecords.Count)
        {
            data.ComponentRecords.RemoveAt(index);
            PopulateControls(90);
        }
        else
        {
            MessageHelper.ShowMessage(this, Translator.Translate("First select a phase"));
        }
    }

    /// <summary>
    /// Writes one edited cell back to its phase in data.ComponentRecords, chosen by the column
    /// index.
    /// </summary>
    private void fidesPhasesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        // While cellEditingEnabled is false, edits are ignored and nothing is written.
        if (!cellEditingEnabled) return;
        // Clears the row's error text before storing the new value.
        fidesPhasesGrid.Rows[e.RowIndex].ErrorText = string.Empty;
        // The record index comes from the row's Tag, not from its position in the grid. The Tag
        // must hold a boxed int, or the cast throws.
        int index = (int)fidesPhasesGrid.Rows[e.RowIndex].Tag;
        if (index >= 0 && index < data.ComponentRecords.Count)
        {
            RiskAssessment phase = data.ComponentRecords[index];
            // Column mapping: 0 is Label (string) and 1 is IsActive (bool). Columns 2 to 9 are
            // doubles parsed by ValueConverter.ParseDouble into Factor1, Threshold and Factor3 to
            // Factor8. Columns 10 to 13 are priority, severity, likelihood and containment.
            // Columns 14 and 15 are Outlook1 and Outlook2, and columns 16 to 21 are Aggression1 to
            // Aggression6. Any other column changes nothing.
            if (e.ColumnIndex == 0)
                phase.Label = (string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            else if (e.ColumnIndex == 1)
                phase.IsActive = (bool)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            else if (e.ColumnIndex == 2)
                phase.Factor1 = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 3)
                phase.Threshold = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 4)
                phase.Factor3 = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 5)
                phase.Factor4 = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 6)
                phase.Factor5 = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 7)
                phase.Factor6 = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 8)
                phase.Factor7 = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 9)
                phase.Factor8 = ValueConverter.ParseDouble((string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            else if (e.ColumnIndex == 10)
            {
                // The enum value is found by comparing the cell text with each label from 0 up to
                // the count. No match leaves PriorityLevel unchanged, and if several labels match,
                // the last one wins. Columns 11 to 21 use the same lookup.
                string str = (string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                for (int i = 0; i < RiskAssessment.GetPriorityCount(); i++)
                {
                    if (RiskAssessment.GetPriorityLabel((RiskAssessment.Priority)i) == str)
                    {
                        phase.PriorityLevel = (RiskAssessment.Priority)i;
                    }
                }
            }
            else if (e.ColumnIndex == 11)
            {
                string str = (string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                for (int i = 0; i < RiskAssessment.GetSeverityCount(); i++)
                {
                    if (RiskAssessment.GetSeverityLabel((RiskAssessment.Severity)i) == str)
                    {
                        phase.SeverityLevel = (RiskAssessment.Severity)i;
                    }
                }
            }
            else if (e.ColumnIndex == 12)
            {
                string str = (string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                for (int i = 0; i < RiskAssessment.GetLikelihoodCount(); i++)
                {
                    if (RiskAssessment.GetLikelihoodLabel((RiskAssessment.Likelihood)i) == str)
                    {
                        phase.LikelihoodLevel = (RiskAssessment.Likelihood)i;
                    }
                }
            }
            else if (e.ColumnIndex == 13)
            {
                string str = (string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                for (int i = 0; i < RiskAssessment.GetContainmentCount(); i++)
                {
                    if (RiskAssessment.GetContainmentLabel((RiskAssessment.Containment)i) == str)
                    {
                        phase.ContainmentLevel = (RiskAssessment.Containment)i;
                    }
                }
            }
            else if (e.ColumnIndex == 14 || e.ColumnIndex == 15)
            {
                // One label lookup serves both outlook columns, and the column index decides which
                // field receives the match.
                string str = (string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                for (int i = 0; i < RiskAssessment.GetOutlookCount(); i++)
                {
                    if (RiskAssessment.GetOutlookLabel((RiskAssessment.Outlook)i) == str)
                    {
                        if (e.ColumnIndex == 14)
                        {
                            phase.Outlook1 = (RiskAssessment.Outlook)i;
                        }
                        else if (e.ColumnIndex == 15)
                        {
                            phase.Outlook2 = (RiskAssessment.Outlook)i;
                        }
                    }
                }
            }
            else if (e.ColumnIndex >= 16 && e.ColumnIndex <= 21)
            {
                // Columns 16 to 21 share one aggression label lookup. Column 16 writes Aggression1
                // and each later column the next field, up to column 21 writing Aggression6.
                string str = (string)fidesPhasesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                for (int i = 0; i < RiskAssessment.GetAggressionCount(); i++)
                {
                    if (RiskAssessment.GetAggressionLabel((RiskAssessment.Aggression)i) == str)
                    {
                        if (e.ColumnIndex == 16)
                        {
                            phase.Aggression1 = (RiskAssessment.Aggression)i;
                        }
                        else if (e.ColumnIndex == 17)
                        {
                            phase.Aggression2 = (RiskAssessment.Aggression)i;
                        }
                        else if (e.ColumnIndex == 18)
                        {
                            phase.Aggression3 = (RiskAssessment.Aggression)i;
                        }
                        else if (e.ColumnIndex == 19)
                        {
                            phase.Aggression4 = (RiskAssessment.Aggression)i;
                        }
                        else if (e.ColumnIndex == 20)
                        {
                            phase.Aggression5 = (RiskAssessment.Aggression)i;
                        }
                        else if (e.ColumnIndex == 21)
                        {
                            phase.Aggression6 = (RiskAssessment.Aggression)i;
                        }
                    }
                }
            }
        }
    }

    #endregion

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is only disposed when it is not null and disposing is true. base.Dispose runs
        // in every case.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
}
