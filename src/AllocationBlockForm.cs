/*
 * Shows a modal dialog for editing one allocation block and writes the edits back into the
 * parameter object passed to the constructor. The constructor stores the model, the block index,
 * the parameter object and the start tab. The Load handler then calls UpdateControls(0) to fill
 * every control and selects the tab. UpdateControls is split into numbered parts so handlers can
 * refresh one area: part 2 after the fix checkbox changes, part 4 after a file is picked, and
 * parts 8 and 9 after the data link dialog closes. Several handlers also write to the block before
 * OK is pressed.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;



/// <summary>
/// All edits land in the parameter object given to the constructor; the only result the form sets
/// itself is DialogResult.OK, from ok_Click.
/// </summary>
class AllocationBlockForm : Form
{
    /// <summary>
    /// Picks which page of tabControl is selected on load; the Load handler maps each of the four
    /// values to one TabPage.
    /// </summary>
    public enum StartTab : int
    {
        General,
        Parameters,
        Notes,
        Hyperlink,
    }

    /// <summary>
    /// Read only in the Load handler, after the controls have been filled.
    /// </summary>
    private StartTab startTab;

    /// <summary>
    /// The block being edited: UpdateControls reads from it, while ok_Click,
    /// fixMttfRate_CheckedChanged and the hyperlink and data link buttons write to it.
    /// </summary>
    private EventParameters block;

    /// <summary>
    /// Supplies the project-wide settings that decide which controls are visible or enabled, such
    /// as the allocation method, the MTTF-or-rate mode, the reliability measure, the slot counts
    /// and the label texts.
    /// </summary>
    private FaultTreeModel project;

    /// <summary>
    /// Position of this block in the model. ok_Click uses it so that finding the block's own name
    /// at this index is not reported as a duplicate. button2_Click passes it to the data link
    /// dialog inside an ObjectSlot.
    /// </summary>
    private int blockIndex;

    /// <summary>
    /// True while UpdateControls runs, so programmatic changes such as setting fixMttfRate.Checked
    /// are not treated as user edits by fixMttfRate_CheckedChanged.
    /// </summary>
    private bool updating;

	private IContainer components = null;

	private Label idLabel;

	private Label descriptionLabel;

	private TextBox id;

	private TextBox description;

	private TextBox quantity;

	private Label quantityLabel;

	private TextBox vote;

	private Label voteLabel;

	/// <summary>
	/// Shares its location with failureRate. UpdateControls shows only one of the two, but ok_Click
	/// parses both, into Maximum and Minimum.
	/// </summary>
	private TextBox mttf;

	private Label mttfRateLabel;

	private CheckBox fixMttfRate;

	private GroupBox gradingFactorsGroupBox;

	/// <summary>
	/// The integer grading boxes map to block.Weights[0..5]. They sit at the same points as the
	/// extendedGradingFactor boxes, which map to block.Scales and are shown instead outside
	/// NonRestrictedGraded.
	/// </summary>
	private TextBox gradingFactor3;

	private TextBox gradingFactor2;

	private TextBox gradingFactor1;

	private GroupBox restrictionParameterGroupBox;

	private TextBox gradingFactor6;

	private TextBox gradingFactor5;

	private TextBox gradingFactor4;

	private Label gradingFactorLabel6;

	private Label gradingFactorLabel5;

	private Label gradingFactorLabel4;

	private Label gradingFactorLabel3;

	private Label gradingFactorLabel2;

	private Label gradingFactorLabel1;

	private Label restrictionParameterLabel6;

	private Label restrictionParameterLabel5;

	private Label restrictionParameterLabel4;

	private Label restrictionParameterLabel3;

	private Label restrictionParameterLabel2;

	private Label restrictionParameterLabel1;

	/// <summary>
	/// The restriction boxes map to block.Offsets[0..5] and can be edited only under
	/// RestrictedDirectResearch.
	/// </summary>
	private TextBox restrictionParameter6;

	private TextBox restrictionParameter5;

	private TextBox restrictionParameter4;

	private TextBox restrictionParameter3;

	private TextBox restrictionParameter2;

	private TextBox restrictionParameter1;

	private Button ok;

	private Button cancel;

	private TextBox failureRate;

	private TabControl tabControl;

	private TabPage generalTab;

	private TabPage parametersTab;

	private TabPage notesTab;

	private TabPage hyperlinkTab;

	private Label label7;

	private TextBox analyst;

	private Label label6;

	private TextBox referenceId;

	private Label label5;

	private TextBox lcn;

	private Label label1;

	private TextBox partNumber;

	/// <summary>
	/// Inner tab set for the eight notes pages; UpdateControls takes their titles from
	/// project.ModulePaths.
	/// </summary>
	private TabControl tabControl2;

	private TabPage notes1Tab;

	private TextBox notes1;

	private TabPage notes2Tab;

	private TextBox notes2;

	private TabPage notes3Tab;

	private TextBox notes3;

	private TabPage notes4Tab;

	private TextBox notes4;

	private TabPage notes5Tab;

	private TextBox notes5;

	private TabPage notes6Tab;

	private TextBox notes6;

	private TabPage notes7Tab;

	private TextBox notes7;

	private TabPage notes8Tab;

	private TextBox notes8;

	/// <summary>
	/// button1 launches the hyperlink text, button4 opens a fixed web page, button3 browses for a
	/// file, and button2 opens the data link dialog.
	/// </summary>
	private Button button1;

	private Button button4;

	private Button button3;

	private Label label2;

	private TextBox hyperlink;

	private Label dataLinkLabel;

	private Button button2;

	/// <summary>
	/// Read-only display labels, filled by part 9 of UpdateControls.
	/// </summary>
	private Label reliabilityVerification;

	private Label reliabilityVerificationLabel;

	private Label reliabilityAllocation;

	private Label reliabilityAllocationLabel;

	private Label verificationObject;

	private Label verificationMethod;

	private Label verificationMethodLabel;

	private Label verificationObjectLabel;

	private Label verificationStatus;

	private Label verificationStatusLabel;

	/// <summary>
	/// mttfUnit and failureRateUnit share one location; only the one that matches the visible value
	/// box is shown.
	/// </summary>
	private Label mttfUnit;

	private Label failureRateUnit;

	private TextBox extendedGradingFactor6;

	private TextBox extendedGradingFactor5;

	private TextBox extendedGradingFactor4;

	private TextBox extendedGradingFactor3;

	private TextBox extendedGradingFactor2;

	private TextBox extendedGradingFactor1;

	/// <summary>
	/// Only stores its arguments. The controls are filled later, in the Load handler, so they show
	/// the block as it is when the form is shown.
	/// </summary>
	public AllocationBlockForm(FaultTreeModel model, int index, EventParameters parameters, StartTab tab)
	{
		this.InitializeComponent();
		// Runs after InitializeComponent so the controls it works on already exist.
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.project = model;
		this.blockIndex = index;
		this.block = parameters;
		this.startTab = tab;
	}

	/// <summary>
	/// Fills the controls with part 0 before selecting a tab. A StartTab value outside the four
	/// listed leaves tabControl on the first page set by the designer.
	/// </summary>
	private void AllocationBlockForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
		if (this.startTab == StartTab.General)
		{
			this.tabControl.SelectedTab = this.generalTab;
		}
		else if (this.startTab == StartTab.Parameters)
		{
			this.tabControl.SelectedTab = this.parametersTab;
		}
		else if (this.startTab == StartTab.Notes)
		{
			this.tabControl.SelectedTab = this.notesTab;
		}
		else if (this.startTab == StartTab.Hyperlink)
		{
			this.tabControl.SelectedTab = this.hyperlinkTab;
		}
	}

	/// <summary>
	/// Copies block and project values into controls. Part 0 does everything, including one-time
	/// setup of MaxLength, casing and the title. Part 1 reloads the field values and the enabled
	/// states of the groups; 2 sets the MTTF and rate enabled state, 3 the vote state, 4 the
	/// hyperlink, 5 the notes, 8 the data link status and 9 the verification display. Any other
	/// value only sets and clears the updating flag.
	/// </summary>
	private void UpdateControls(int part)
	{
		this.updating = true;
		// Part 0 appends to the existing title, so it must run only once; a second call would add
		// the block name again.
		if (part == 0)
		{
			this.id.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			this.partNumber.MaxLength = ProjectDataManager.DefaultWidth;
			this.lcn.MaxLength = ProjectDataManager.DefaultWidth;
			this.analyst.MaxLength = ProjectDataManager.DefaultWidth;
			this.referenceId.MaxLength = ProjectDataManager.DefaultWidth;
			// When the project's UseCustomPalette flag is set, CharacterCasing.Upper turns typed
			// ID letters into upper case as they are entered.
			if (this.project.UseCustomPalette)
			{
				this.id.CharacterCasing = CharacterCasing.Upper;
			}
			// With Name "B1" and Description "Pump", " - B1 : Pump" is appended to the current
			// title; with an empty description only " - B1" is added.
			if (this.block.Description.Length > 0)
			{
				Text = string.Concat(new string[]
                {
                    Text,
                    " - ",
                    this.block.Name,
                    " : ",
                    this.block.Description
                });
			}
			else
			{
				Text = Text + " - " + this.block.Name;
			}
		}
		if (part == 0 || part == 1)
		{
			this.id.Text = this.block.Name;
			this.description.Text = this.block.Description;
			this.lcn.Text = this.block.Source;
			this.analyst.Text = this.block.Note;
			this.referenceId.Text = this.block.Category;
			this.partNumber.Text = this.block.Unit;
			this.notes1.MaxLength = ProjectDataManager.RowLimit;
			this.notes2.MaxLength = ProjectDataManager.RowLimit;
			this.notes3.MaxLength = ProjectDataManager.RowLimit;
			this.notes4.MaxLength = ProjectDataManager.RowLimit;
			this.notes5.MaxLength = ProjectDataManager.RowLimit;
			this.notes6.MaxLength = ProjectDataManager.RowLimit;
			this.notes7.MaxLength = ProjectDataManager.RowLimit;
			this.notes8.MaxLength = ProjectDataManager.RowLimit;
			// ModulePaths must have at least eight entries; indexes 0 to 7 give the titles of the
			// notes pages.
			this.notes1Tab.Text = this.project.ModulePaths[0];
			this.notes2Tab.Text = this.project.ModulePaths[1];
			this.notes3Tab.Text = this.project.ModulePaths[2];
			this.notes4Tab.Text = this.project.ModulePaths[3];
			this.notes5Tab.Text = this.project.ModulePaths[4];
			this.notes6Tab.Text = this.project.ModulePaths[5];
			this.notes7Tab.Text = this.project.ModulePaths[6];
			this.notes8Tab.Text = this.project.ModulePaths[7];
			// Type and Subtype are shown in the quantity and vote boxes, and ok_Click parses them
			// back into the same properties.
			this.quantity.Text = ValueConverter.FormatInteger(this.block.Type);
			this.vote.Text = ValueConverter.FormatInteger(this.block.Subtype);
			this.fixMttfRate.Checked = this.block.IsFixed;
			// Maximum fills the MTTF box and Minimum the failure rate box; both are filled
			// whichever of the two is visible.
			this.mttf.Text = ValueConverter.FormatNumber(this.block.Maximum);
			this.mttfUnit.Text = AnalysisState.TimeBaseLabel(this.project.RateUnit4);
			this.failureRate.Text = ValueConverter.FormatNumber(this.block.Minimum);
			this.failureRateUnit.Text = AnalysisState.RateUnitLabel(this.project.RateUnit4);
			// Only one value box and its unit label are visible at a time, and the label and
			// checkbox texts change to match.
			if (this.project.MttfOrFailureRate == AnalysisHelpers2.MttfOrFailureRate.Mttf)
			{
				this.mttf.Visible = true;
				this.mttfUnit.Visible = true;
				this.failureRate.Visible = false;
				this.failureRateUnit.Visible = false;
				this.mttfRateLabel.Text = Translator.Translate("MTTF") + ":";
				this.fixMttfRate.Text = Translator.Translate("Fix MTTF");
			}
			else
			{
				this.mttf.Visible = false;
				this.mttfUnit.Visible = false;
				this.failureRate.Visible = true;
				this.failureRateUnit.Visible = true;
				this.mttfRateLabel.Text = Translator.Translate("Failure rate") + ":";
				this.fixMttfRate.Text = Translator.Translate("Fix failure rate");
			}
			// NonRestrictedGraded shows the integer Weights boxes. Every other method shows the
			// decimal Scales boxes, though the check below disables them unless the method is
			// ExtendedGraded.
			if (this.project.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedGraded)
			{
				this.gradingFactorsGroupBox.Text = Translator.Translate("Grading Factor Values");
				this.gradingFactor1.Visible = true;
				this.gradingFactor2.Visible = true;
				this.gradingFactor3.Visible = true;
				this.gradingFactor4.Visible = true;
				this.gradingFactor5.Visible = true;
				this.gradingFactor6.Visible = true;
				this.extendedGradingFactor1.Visible = false;
				this.extendedGradingFactor2.Visible = false;
				this.extendedGradingFactor3.Visible = false;
				this.extendedGradingFactor4.Visible = false;
				this.extendedGradingFactor5.Visible = false;
				this.extendedGradingFactor6.Visible = false;
			}
			else
			{
				this.gradingFactorsGroupBox.Text = Translator.Translate("Extended Grading Factor Values");
				this.gradingFactor1.Visible = false;
				this.gradingFactor2.Visible = false;
				this.gradingFactor3.Visible = false;
				this.gradingFactor4.Visible = false;
				this.gradingFactor5.Visible = false;
				this.gradingFactor6.Visible = false;
				this.extendedGradingFactor1.Visible = true;
				this.extendedGradingFactor2.Visible = true;
				this.extendedGradingFactor3.Visible = true;
				this.extendedGradingFactor4.Visible = true;
				this.extendedGradingFactor5.Visible = true;
				this.extendedGradingFactor6.Visible = true;
			}
			this.gradingFactor1.Text = ValueConverter.FormatInteger(this.block.Weights[0]);
			this.gradingFactor2.Text = ValueConverter.FormatInteger(this.block.Weights[1]);
			this.gradingFactor3.Text = ValueConverter.FormatInteger(this.block.Weights[2]);
			this.gradingFactor4.Text = ValueConverter.FormatInteger(this.block.Weights[3]);
			this.gradingFactor5.Text = ValueConverter.FormatInteger(this.block.Weights[4]);
			this.gradingFactor6.Text = ValueConverter.FormatInteger(this.block.Weights[5]);
			this.extendedGradingFactor1.Text = ValueConverter.FormatNumber(this.block.Scales[0]);
			this.extendedGradingFactor2.Text = ValueConverter.FormatNumber(this.block.Scales[1]);
			this.extendedGradingFactor3.Text = ValueConverter.FormatNumber(this.block.Scales[2]);
			this.extendedGradingFactor4.Text = ValueConverter.FormatNumber(this.block.Scales[3]);
			this.extendedGradingFactor5.Text = ValueConverter.FormatNumber(this.block.Scales[4]);
			this.extendedGradingFactor6.Text = ValueConverter.FormatNumber(this.block.Scales[5]);
			// SyncTags entries 0 to 5 name the six grading rows, so the array needs at least six
			// items.
			this.gradingFactorLabel1.Text = this.project.SyncTags[0];
			this.gradingFactorLabel2.Text = this.project.SyncTags[1];
			this.gradingFactorLabel3.Text = this.project.SyncTags[2];
			this.gradingFactorLabel4.Text = this.project.SyncTags[3];
			this.gradingFactorLabel5.Text = this.project.SyncTags[4];
			this.gradingFactorLabel6.Text = this.project.SyncTags[5];
			// Outside the two graded methods the whole group is disabled. Inside them, rows beyond
			// SyncMaxSlots are disabled one by one: with SyncMaxSlots = 3, rows 4 to 6 are
			// disabled and rows 1 to 3 keep their current state. This branch only ever disables
			// controls.
			if (this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedGraded && this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.ExtendedGraded)
			{
				this.gradingFactorsGroupBox.Enabled = false;
				this.gradingFactor1.Enabled = false;
				this.gradingFactor2.Enabled = false;
				this.gradingFactor3.Enabled = false;
				this.gradingFactor4.Enabled = false;
				this.gradingFactor5.Enabled = false;
				this.gradingFactor6.Enabled = false;
				this.extendedGradingFactor1.Enabled = false;
				this.extendedGradingFactor2.Enabled = false;
				this.extendedGradingFactor3.Enabled = false;
				this.extendedGradingFactor4.Enabled = false;
				this.extendedGradingFactor5.Enabled = false;
				this.extendedGradingFactor6.Enabled = false;
				this.gradingFactorLabel1.Enabled = false;
				this.gradingFactorLabel2.Enabled = false;
				this.gradingFactorLabel3.Enabled = false;
				this.gradingFactorLabel4.Enabled = false;
				this.gradingFactorLabel5.Enabled = false;
				this.gradingFactorLabel6.Enabled = false;
			}
			else
			{
				if (this.project.SyncMaxSlots < 1)
				{
					this.gradingFactor1.Enabled = false;
					this.extendedGradingFactor1.Enabled = false;
					this.gradingFactorLabel1.Enabled = false;
				}
				if (this.project.SyncMaxSlots < 2)
				{
					this.gradingFactor2.Enabled = false;
					this.extendedGradingFactor2.Enabled = false;
					this.gradingFactorLabel2.Enabled = false;
				}
				if (this.project.SyncMaxSlots < 3)
				{
					this.gradingFactor3.Enabled = false;
					this.extendedGradingFactor3.Enabled = false;
					this.gradingFactorLabel3.Enabled = false;
				}
				if (this.project.SyncMaxSlots < 4)
				{
					this.gradingFactor4.Enabled = false;
					this.extendedGradingFactor4.Enabled = false;
					this.gradingFactorLabel4.Enabled = false;
				}
				if (this.project.SyncMaxSlots < 5)
				{
					this.gradingFactor5.Enabled = false;
					this.extendedGradingFactor5.Enabled = false;
					this.gradingFactorLabel5.Enabled = false;
				}
				if (this.project.SyncMaxSlots < 6)
				{
					this.gradingFactor6.Enabled = false;
					this.extendedGradingFactor6.Enabled = false;
					this.gradingFactorLabel6.Enabled = false;
				}
			}
			this.restrictionParameter1.Text = ValueConverter.FormatNumber(this.block.Offsets[0]);
			this.restrictionParameter2.Text = ValueConverter.FormatNumber(this.block.Offsets[1]);
			this.restrictionParameter3.Text = ValueConverter.FormatNumber(this.block.Offsets[2]);
			this.restrictionParameter4.Text = ValueConverter.FormatNumber(this.block.Offsets[3]);
			this.restrictionParameter5.Text = ValueConverter.FormatNumber(this.block.Offsets[4]);
			this.restrictionParameter6.Text = ValueConverter.FormatNumber(this.block.Offsets[5]);
			// SyncNames entries 0 to 5 label the restriction rows.
			this.restrictionParameterLabel1.Text = this.project.SyncNames[0];
			this.restrictionParameterLabel2.Text = this.project.SyncNames[1];
			this.restrictionParameterLabel3.Text = this.project.SyncNames[2];
			this.restrictionParameterLabel4.Text = this.project.SyncNames[3];
			this.restrictionParameterLabel5.Text = this.project.SyncNames[4];
			this.restrictionParameterLabel6.Text = this.project.SyncNames[5];
			// Same pattern, keyed on SyncSlots and RestrictedDirectResearch only: with SyncSlots =
			// 0 the group stays enabled but all six rows are disabled.
			if (this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.RestrictedDirectResearch)
			{
				this.restrictionParameterGroupBox.Enabled = false;
				this.restrictionParameter1.Enabled = false;
				this.restrictionParameter2.Enabled = false;
				this.restrictionParameter3.Enabled = false;
				this.restrictionParameter4.Enabled = false;
				this.restrictionParameter5.Enabled = false;
				this.restrictionParameter6.Enabled = false;
				this.restrictionParameterLabel1.Enabled = false;
				this.restrictionParameterLabel2.Enabled = false;
				this.restrictionParameterLabel3.Enabled = false;
				this.restrictionParameterLabel4.Enabled = false;
				this.restrictionParameterLabel5.Enabled = false;
				this.restrictionParameterLabel6.Enabled = false;
			}
			else
			{
				if (this.project.SyncSlots < 1)
				{
					this.restrictionParameter1.Enabled = false;
					this.restrictionParameterLabel1.Enabled = false;
				}
				if (this.project.SyncSlots < 2)
				{
					this.restrictionParameter2.Enabled = false;
					this.restrictionParameterLabel2.Enabled = false;
				}
				if (this.project.SyncSlots < 3)
				{
					this.restrictionParameter3.Enabled = false;
					this.restrictionParameterLabel3.Enabled = false;
				}
				if (this.project.SyncSlots < 4)
				{
					this.restrictionParameter4.Enabled = false;
					this.restrictionParameterLabel4.Enabled = false;
				}
				if (this.project.SyncSlots < 5)
				{
					this.restrictionParameter5.Enabled = false;
					this.restrictionParameterLabel5.Enabled = false;
				}
				if (this.project.SyncSlots < 6)
				{
					this.restrictionParameter6.Enabled = false;
					this.restrictionParameterLabel6.Enabled = false;
				}
			}
		}
		// The MTTF and rate boxes can be edited when the value is fixed or the method is one of
		// the four listed. For example, ExtendedGraded with IsFixed false disables them, and
		// ticking the fix box then re-enables them through fixMttfRate_CheckedChanged.
		if (part == 0 || part == 2)
		{
			if (!this.block.IsFixed && this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedProportional && this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedRedundancyProportional && this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedReliabilityReallocation && this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.RestrictedDirectResearch)
			{
				this.mttf.Enabled = false;
				this.failureRate.Enabled = false;
			}
			else
			{
				this.mttf.Enabled = true;
				this.failureRate.Enabled = true;
			}
		}
		// The vote can be edited only under the two methods for which ok_Click checks that vote is
		// at most quantity.
		if (part == 0 || part == 3)
		{
			if (this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.NonRestrictedRedundancyProportional && this.project.AllocationMethod != AnalysisHelpers2.AllocationMethod.RestrictedDirectResearch)
			{
				this.vote.Enabled = false;
				this.voteLabel.Enabled = false;
			}
			else
			{
				this.vote.Enabled = true;
				this.voteLabel.Enabled = true;
			}
		}
		if (part == 0 || part == 4)
		{
			this.hyperlink.Text = this.block.Formula;
		}
		if (part == 0 || part == 5)
		{
			this.notes1.Text = this.block.Label;
			this.notes2.Text = this.block.Prefix;
			this.notes3.Text = this.block.Suffix;
			this.notes4.Text = this.block.Pattern;
			this.notes5.Text = this.block.Group;
			this.notes6.Text = this.block.Code;
			this.notes7.Text = this.block.Reference;
			this.notes8.Text = this.block.Tag;
		}
		if (part == 0 || part == 8)
		{
			// IsEnabled on Distribution marks the data link as active. It also controls whether
			// verification values and status are shown in part 9.
			if (this.block.Distribution.IsEnabled)
			{
				this.dataLinkLabel.Text = Translator.Translate("Active");
				this.dataLinkLabel.ForeColor = System.Drawing.Color.DarkGreen;
			}
			else
			{
				this.dataLinkLabel.Text = Translator.Translate("Inactive");
				this.dataLinkLabel.ForeColor = System.Drawing.Color.DarkGray;
			}
		}
		// The method and object texts are filled even when the link is inactive; only the matching
		// caption labels are greyed out.
		if (part == 0 || part == 9)
		{
			this.verificationMethod.Text = AnalysisHelpers2.GetAnalysisTypeName(this.block.Distribution);
			this.verificationObject.Text = AnalysisHelpers2.GetObjectIdentifier(this.project, this.block.Distribution);
			if (this.block.Distribution.IsEnabled)
			{
				this.reliabilityVerificationLabel.Enabled = true;
				this.verificationMethodLabel.Enabled = true;
				this.verificationObjectLabel.Enabled = true;
				this.verificationStatusLabel.Enabled = true;
			}
			else
			{
				this.reliabilityVerificationLabel.Enabled = false;
				this.verificationMethodLabel.Enabled = false;
				this.verificationObjectLabel.Enabled = false;
				this.verificationStatusLabel.Enabled = false;
			}
			// Each measure reads a different pair of block fields: Reliability uses Shift and
			// Mean, FailureRate uses Bias and Deviation with a rate unit, and Mttf uses Multiplier
			// and Variance with a time unit. The allocation value is always shown, while
			// verification is blank for an inactive link. Any other measure leaves these texts and
			// labels as they were.
			if (this.project.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Reliability)
			{
				this.reliabilityAllocation.Text = ValueConverter.FormatNumberWithSettings(this.block.Shift, true);
				if (this.block.Distribution.IsEnabled)
				{
					this.reliabilityVerification.Text = ValueConverter.FormatNumberWithSettings(this.block.Mean, true);
				}
				else
				{
					this.reliabilityVerification.Text = "";
				}
				this.reliabilityAllocationLabel.Text = Translator.Translate("Reliability allocation") + ":";
				this.reliabilityVerificationLabel.Text = Translator.Translate("Reliability verification") + ":";
			}
			else if (this.project.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.FailureRate)
			{
				this.reliabilityAllocation.Text = ValueConverter.FormatNumberWithSettings(this.block.Bias, true) + " " + AnalysisState.RateUnitLabel(this.project.RateUnit4);
				if (this.block.Distribution.IsEnabled)
				{
					this.reliabilityVerification.Text = ValueConverter.FormatNumberWithSettings(this.block.Deviation, true) + " " + AnalysisState.RateUnitLabel(this.project.RateUnit4);
				}
				else
				{
					this.reliabilityVerification.Text = "";
				}
				this.reliabilityAllocationLabel.Text = Translator.Translate("Failure rate allocation") + ":";
				this.reliabilityVerificationLabel.Text = Translator.Translate("Failure rate verification") + ":";
			}
			else if (this.project.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Mttf)
			{
				this.reliabilityAllocation.Text = ValueConverter.FormatNumberWithSettings(this.block.Multiplier, true) + " " + AnalysisState.TimeBaseLabel(this.project.RateUnit4);
				if (this.block.Distribution.IsEnabled)
				{
					this.reliabilityVerification.Text = ValueConverter.FormatNumberWithSettings(this.block.Variance, true) + " " + AnalysisState.TimeBaseLabel(this.project.RateUnit4);
				}
				else
				{
					this.reliabilityVerification.Text = "";
				}
				this.reliabilityAllocationLabel.Text = Translator.Translate("MTTF allocation") + ":";
				this.reliabilityVerificationLabel.Text = Translator.Translate("MTTF verification") + ":";
			}
			// The status is computed through ModelSolver only for an active link; otherwise it is
			// cleared.
			if (this.block.Distribution.IsEnabled)
			{
				this.verificationStatus.Text = ModelSolver.GetStatusText(ModelSolver.GetStatus(this.project, this.block));
			}
			else
			{
				this.verificationStatus.Text = "";
			}
		}
		// Cleared only at the end, so CheckedChanged events raised anywhere above are ignored.
		this.updating = false;
	}

	/// <summary>
	/// Copies every control back into the block first, so the checks below see the entered values.
	/// Text is trimmed, and the numeric boxes go through the ValueConverter parsers, hidden or
	/// disabled ones included. Both Minimum and Maximum, and both Weights and Scales, are written
	/// every time. When a check fails the method returns without setting DialogResult, and the
	/// dialog stays open.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		this.block.Name = this.id.Text.Trim();
		this.block.Description = this.description.Text.Trim();
		this.block.Unit = this.partNumber.Text.Trim();
		this.block.Source = this.lcn.Text.Trim();
		this.block.Note = this.analyst.Text.Trim();
		this.block.Category = this.referenceId.Text.Trim();
		this.block.Label = this.notes1.Text.Trim();
		this.block.Prefix = this.notes2.Text.Trim();
		this.block.Suffix = this.notes3.Text.Trim();
		this.block.Pattern = this.notes4.Text.Trim();
		this.block.Group = this.notes5.Text.Trim();
		this.block.Code = this.notes6.Text.Trim();
		this.block.Reference = this.notes7.Text.Trim();
		this.block.Tag = this.notes8.Text.Trim();
		this.block.Formula = this.hyperlink.Text.Trim();
		this.block.Type = ValueConverter.ParseInt(this.quantity.Text);
		this.block.Subtype = ValueConverter.ParseInt(this.vote.Text);
		this.block.Minimum = ValueConverter.ParseDouble(this.failureRate.Text);
		this.block.Maximum = ValueConverter.ParseDouble(this.mttf.Text);
		this.block.Weights[0] = ValueConverter.ParseInt(this.gradingFactor1.Text);
		this.block.Weights[1] = ValueConverter.ParseInt(this.gradingFactor2.Text);
		this.block.Weights[2] = ValueConverter.ParseInt(this.gradingFactor3.Text);
		this.block.Weights[3] = ValueConverter.ParseInt(this.gradingFactor4.Text);
		this.block.Weights[4] = ValueConverter.ParseInt(this.gradingFactor5.Text);
		this.block.Weights[5] = ValueConverter.ParseInt(this.gradingFactor6.Text);
		this.block.Scales[0] = ValueConverter.ParseDouble(this.extendedGradingFactor1.Text);
		this.block.Scales[1] = ValueConverter.ParseDouble(this.extendedGradingFactor2.Text);
		this.block.Scales[2] = ValueConverter.ParseDouble(this.extendedGradingFactor3.Text);
		this.block.Scales[3] = ValueConverter.ParseDouble(this.extendedGradingFactor4.Text);
		this.block.Scales[4] = ValueConverter.ParseDouble(this.extendedGradingFactor5.Text);
		this.block.Scales[5] = ValueConverter.ParseDouble(this.extendedGradingFactor6.Text);
		this.block.Offsets[0] = ValueConverter.ParseDouble(this.restrictionParameter1.Text);
		this.block.Offsets[1] = ValueConverter.ParseDouble(this.restrictionParameter2.Text);
		this.block.Offsets[2] = ValueConverter.ParseDouble(this.restrictionParameter3.Text);
		this.block.Offsets[3] = ValueConverter.ParseDouble(this.restrictionParameter4.Text);
		this.block.Offsets[4] = ValueConverter.ParseDouble(this.restrictionParameter5.Text);
		this.block.Offsets[5] = ValueConverter.ParseDouble(this.restrictionParameter6.Text);
		// Example: quantity 2 and vote 3 give Subtype 3 > Type 2, so the message is shown and
		// nothing further runs. Under other methods the vote is not compared.
		if (this.project.AllocationMethod == AnalysisHelpers2.AllocationMethod.NonRestrictedRedundancyProportional || this.project.AllocationMethod == AnalysisHelpers2.AllocationMethod.RestrictedDirectResearch)
		{
			if (this.block.Subtype > this.block.Type)
			{
				MessageHelper.ShowMessage(Translator.Translate("Vote number must be <= quantity"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				return;
			}
		}
		// FindAllocationBlock returns -1 when no block has the name. A match at this block's own
		// index is allowed, so keeping the same ID passes.
		int num = this.project.FindAllocationBlock(this.block.Name);
		if (num != -1 && this.blockIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// Validate is the last gate: when it returns false, no message is shown here and the
		// dialog stays open.
		if (this.block.Validate())
		{
			this.DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Picks a file path for the hyperlink. CheckFileExists is false, so a name that does not exist
	/// yet can be chosen. A new path goes straight into block.Formula, and part 4 then copies it
	/// into the hyperlink box, replacing any text typed there.
	/// </summary>
	private void button3_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog1 = new OpenFileDialog();
		openFileDialog1.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
		openFileDialog1.FilterIndex = 1;
		openFileDialog1.RestoreDirectory = true;
		openFileDialog1.CheckFileExists = false;
		if (openFileDialog1.ShowDialog() == DialogResult.OK)
		{
			if (this.block.Formula != openFileDialog1.FileName)
			{
				this.block.Formula = openFileDialog1.FileName;
				this.UpdateControls(4);
			}
		}
	}

	/// <summary>
	/// Starts a process on a fixed web address; nothing is stored in the block.
	/// </summary>
	private void button4_Click(object sender, EventArgs e)
	{
		Process process = new Process();
		process.StartInfo.FileName = "http://www.software-vendor.example";
		process.Start();
	}

	/// <summary>
	/// Stores the trimmed hyperlink text in block.Formula before launching, so the block holds it
	/// even if the launch fails. Any exception from Process.Start is shown through
	/// ExceptionReporter and goes no further.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		this.block.Formula = this.hyperlink.Text.Trim();
		try
		{
			Process process = new Process();
			process.StartInfo.FileName = this.block.Formula;
			process.Start();
		}
		catch (Exception e2)
		{
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), e2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>
	/// Opens the data link dialog for this block, named by the ALLOCATIONBLOCK type and blockIndex.
	/// On OK, the link settings are copied into block.Distribution, the block is updated from the
	/// link's source according to its Scope, and parts 8 and 9 redraw the link status and the
	/// verification display.
	/// </summary>
	private void button2_Click(object sender, EventArgs e)
	{
		ObjectSlot objectSlot = new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, this.project, this.blockIndex, -1, -1);
        DataLinkDefinitionForm dataLinkDefinitionForm = new DataLinkDefinitionForm(this.block.Distribution, objectSlot, true);
		dataLinkDefinitionForm.LoadSourceProject();
		if (dataLinkDefinitionForm.ShowDialog() == DialogResult.OK)
		{
			this.block.Distribution.CopyFrom(dataLinkDefinitionForm.sourceLink);
			// The source object's description is used only when the description box is empty, so
			// text already typed is kept.
			if (this.description.Text.Length == 0)
			{
				this.description.Text = dataLinkDefinitionForm.objectDescription;
			}
			// ThisProject reads from the open model. ExternalProject needs the source project
			// loaded by the dialog and is skipped when that is null. PartsLibrary must first get a
			// connection.
			if (this.block.Distribution.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
			{
				ProjectSourceHelper.UpdateAllocationBlockValues(this.project, this.block, true);
			}
			else if (this.block.Distribution.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && dataLinkDefinitionForm.sourceProject != null)
			{
				ProjectSourceHelper.UpdateAllocationBlockFromProject(dataLinkDefinitionForm.sourceProject, this.project, this.block, true, false);
			}
			else if (this.block.Distribution.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
			{
				bool flag = false;
				// The enterprise login path is taken when the license level is above NotActivated and
				// the local parts library is not selected. Otherwise the local library connection
				// is opened.
				if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.NotActivated && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
				{
					flag = EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm);
				}
				else
				{
					flag = PartsLibrary.OpenConnection();
				}
				// Library values are applied, and the connection closed, only when login or
				// opening succeeded. On failure the new link settings still stay in
				// block.Distribution.
				if (flag)
				{
					ProjectSourceHelper.ApplyLibraryAllocationBlock(this.project, this.block, true, false);
					PartsLibrary.CloseConnection();
				}
			}
			this.UpdateControls(8);
			this.UpdateControls(9);
		}
	}

	private void AllocationBlockForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Allocation_Block_Form.htm");
	}

	/// <summary>
	/// Setting Cancel stops the form's built-in help-button mode and opens the same help page as F1
	/// does.
	/// </summary>
	private void AllocationBlockForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("Allocation_Block_Form.htm");
	}

	/// <summary>
	/// Ignored while updating, because UpdateControls sets Checked itself and that raises this
	/// event. A user click writes IsFixed at once and refreshes part 2, which enables or disables
	/// the MTTF and rate boxes.
	/// </summary>
	private void fixMttfRate_CheckedChanged(object sender, EventArgs e)
	{
		if (!this.updating)
		{
			this.block.IsFixed = this.fixMttfRate.Checked;
			this.UpdateControls(2);
		}
	}

	/// <summary>
	/// Disposes the designer component container, if there is one, before the base form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the control tree: four pages in tabControl, eight notes pages in tabControl2, and two
	/// group boxes on the Parameters page. Within the grading group the integer and decimal boxes
	/// sit at the same points, as do mttf and failureRate and their unit labels. Only Cancel
	/// carries a DialogResult, so OK closes the form only through ok_Click. The title set here is
	/// the one that part 0 of UpdateControls appends to.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AllocationBlockForm));
		this.idLabel = new Label();
		this.descriptionLabel = new Label();
		this.id = new TextBox();
		this.description = new TextBox();
		this.quantity = new TextBox();
		this.quantityLabel = new Label();
		this.vote = new TextBox();
		this.voteLabel = new Label();
		this.mttf = new TextBox();
		this.mttfRateLabel = new Label();
		this.fixMttfRate = new CheckBox();
		this.gradingFactorsGroupBox = new GroupBox();
		this.gradingFactorLabel6 = new Label();
		this.gradingFactorLabel5 = new Label();
		this.gradingFactorLabel4 = new Label();
		this.gradingFactorLabel3 = new Label();
		this.gradingFactorLabel2 = new Label();
		this.gradingFactorLabel1 = new Label();
		this.gradingFactor6 = new TextBox();
		this.gradingFactor5 = new TextBox();
		this.gradingFactor4 = new TextBox();
		this.gradingFactor3 = new TextBox();
		this.gradingFactor2 = new TextBox();
		this.gradingFactor1 = new TextBox();
		this.restrictionParameterGroupBox = new GroupBox();
		this.restrictionParameterLabel6 = new Label();
		this.restrictionParameterLabel5 = new Label();
		this.restrictionParameterLabel4 = new Label();
		this.restrictionParameterLabel3 = new Label();
		this.restrictionParameterLabel2 = new Label();
		this.restrictionParameterLabel1 = new Label();
		this.restrictionParameter6 = new TextBox();
		this.restrictionParameter5 = new TextBox();
		this.restrictionParameter4 = new TextBox();
		this.restrictionParameter3 = new TextBox();
		this.restrictionParameter2 = new TextBox();
		this.restrictionParameter1 = new TextBox();
		this.ok = new Button();
		this.cancel = new Button();
		this.failureRate = new TextBox();
		this.tabControl = new TabControl();
		this.generalTab = new TabPage();
		this.label7 = new Label();
		this.analyst = new TextBox();
		this.label6 = new Label();
		this.referenceId = new TextBox();
		this.label5 = new Label();
		this.lcn = new TextBox();
		this.label1 = new Label();
		this.partNumber = new TextBox();
		this.parametersTab = new TabPage();
		this.mttfUnit = new Label();
		this.failureRateUnit = new Label();
		this.verificationStatus = new Label();
		this.verificationStatusLabel = new Label();
		this.verificationObject = new Label();
		this.verificationMethod = new Label();
		this.verificationMethodLabel = new Label();
		this.verificationObjectLabel = new Label();
		this.reliabilityVerification = new Label();
		this.reliabilityVerificationLabel = new Label();
		this.reliabilityAllocation = new Label();
		this.reliabilityAllocationLabel = new Label();
		this.notesTab = new TabPage();
		this.tabControl2 = new TabControl();
		this.notes1Tab = new TabPage();
		this.notes1 = new TextBox();
		this.notes2Tab = new TabPage();
		this.notes2 = new TextBox();
		this.notes3Tab = new TabPage();
		this.notes3 = new TextBox();
		this.notes4Tab = new TabPage();
		this.notes4 = new TextBox();
		this.notes5Tab = new TabPage();
		this.notes5 = new TextBox();
		this.notes6Tab = new TabPage();
		this.notes6 = new TextBox();
		this.notes7Tab = new TabPage();
		this.notes7 = new TextBox();
		this.notes8Tab = new TabPage();
		this.notes8 = new TextBox();
		this.hyperlinkTab = new TabPage();
		this.button1 = new Button();
		this.button4 = new Button();
		this.button3 = new Button();
		this.label2 = new Label();
		this.hyperlink = new TextBox();
		this.dataLinkLabel = new Label();
		this.button2 = new Button();
		this.extendedGradingFactor6 = new TextBox();
		this.extendedGradingFactor5 = new TextBox();
		this.extendedGradingFactor4 = new TextBox();
		this.extendedGradingFactor3 = new TextBox();
		this.extendedGradingFactor2 = new TextBox();
		this.extendedGradingFactor1 = new TextBox();
		this.gradingFactorsGroupBox.SuspendLayout();
		this.restrictionParameterGroupBox.SuspendLayout();
		this.tabControl.SuspendLayout();
		this.generalTab.SuspendLayout();
		this.parametersTab.SuspendLayout();
		this.notesTab.SuspendLayout();
		this.tabControl2.SuspendLayout();
		this.notes1Tab.SuspendLayout();
		this.notes2Tab.SuspendLayout();
		this.notes3Tab.SuspendLayout();
		this.notes4Tab.SuspendLayout();
		this.notes5Tab.SuspendLayout();
		this.notes6Tab.SuspendLayout();
		this.notes7Tab.SuspendLayout();
		this.notes8Tab.SuspendLayout();
		this.hyperlinkTab.SuspendLayout();
		this.SuspendLayout();
		this.idLabel.Location = new System.Drawing.Point(45, 44);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(63, 13);
		this.idLabel.TabIndex = 0;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.descriptionLabel.Location = new System.Drawing.Point(40, 70);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(68, 13);
		this.descriptionLabel.TabIndex = 1;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.id.Location = new System.Drawing.Point(114, 41);
		this.id.Name = "id";
		this.id.Size = new System.Drawing.Size(225, 20);
		this.id.TabIndex = 0;
		this.description.Location = new System.Drawing.Point(114, 67);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(412, 60);
		this.description.TabIndex = 1;
		this.quantity.Location = new System.Drawing.Point(92, 17);
		this.quantity.Name = "quantity";
		this.quantity.Size = new System.Drawing.Size(78, 20);
		this.quantity.TabIndex = 0;
		this.quantityLabel.Location = new System.Drawing.Point(18, 20);
		this.quantityLabel.Name = "quantityLabel";
		this.quantityLabel.Size = new System.Drawing.Size(68, 13);
		this.quantityLabel.TabIndex = 5;
		this.quantityLabel.Text = "Quantity:";
		this.quantityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.vote.Location = new System.Drawing.Point(92, 41);
		this.vote.Name = "vote";
		this.vote.Size = new System.Drawing.Size(78, 20);
		this.vote.TabIndex = 1;
		this.voteLabel.Location = new System.Drawing.Point(15, 45);
		this.voteLabel.Name = "voteLabel";
		this.voteLabel.Size = new System.Drawing.Size(71, 13);
		this.voteLabel.TabIndex = 7;
		this.voteLabel.Text = "Vote:";
		this.voteLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.mttf.Location = new System.Drawing.Point(339, 41);
		this.mttf.Name = "mttf";
		this.mttf.Size = new System.Drawing.Size(130, 20);
		this.mttf.TabIndex = 5;
		this.mttfRateLabel.Location = new System.Drawing.Point(182, 45);
		this.mttfRateLabel.Name = "mttfRateLabel";
		this.mttfRateLabel.Size = new System.Drawing.Size(154, 16);
		this.mttfRateLabel.TabIndex = 9;
		this.mttfRateLabel.Text = "MTTF/Rate:";
		this.mttfRateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.fixMttfRate.AutoSize = true;
		this.fixMttfRate.Location = new System.Drawing.Point(339, 20);
		this.fixMttfRate.Name = "fixMttfRate";
		this.fixMttfRate.Size = new System.Drawing.Size(99, 17);
		this.fixMttfRate.TabIndex = 2;
		this.fixMttfRate.Text = "Fix MTTF/Rate";
		this.fixMttfRate.UseVisualStyleBackColor = true;
		this.fixMttfRate.CheckedChanged += new EventHandler(this.fixMttfRate_CheckedChanged);
		this.gradingFactorsGroupBox.Controls.Add(this.extendedGradingFactor6);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactorLabel6);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactorLabel5);
		this.gradingFactorsGroupBox.Controls.Add(this.extendedGradingFactor5);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactorLabel4);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactorLabel3);
		this.gradingFactorsGroupBox.Controls.Add(this.extendedGradingFactor4);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactorLabel2);
		this.gradingFactorsGroupBox.Controls.Add(this.extendedGradingFactor3);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactorLabel1);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactor6);
		this.gradingFactorsGroupBox.Controls.Add(this.extendedGradingFactor2);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactor5);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactor4);
		this.gradingFactorsGroupBox.Controls.Add(this.extendedGradingFactor1);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactor3);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactor2);
		this.gradingFactorsGroupBox.Controls.Add(this.gradingFactor1);
		this.gradingFactorsGroupBox.Location = new System.Drawing.Point(23, 76);
		this.gradingFactorsGroupBox.Name = "gradingFactorsGroupBox";
		this.gradingFactorsGroupBox.Size = new System.Drawing.Size(235, 158);
		this.gradingFactorsGroupBox.TabIndex = 4;
		this.gradingFactorsGroupBox.TabStop = false;
		this.gradingFactorsGroupBox.Text = "Grading Factor Values";
		this.gradingFactorLabel6.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.gradingFactorLabel6.Location = new System.Drawing.Point(8, 132);
		this.gradingFactorLabel6.Name = "gradingFactorLabel6";
		this.gradingFactorLabel6.Size = new System.Drawing.Size(146, 13);
		this.gradingFactorLabel6.TabIndex = 11;
		this.gradingFactorLabel6.Text = "Grading Factor 6:";
		this.gradingFactorLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.gradingFactorLabel5.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.gradingFactorLabel5.Location = new System.Drawing.Point(8, 111);
		this.gradingFactorLabel5.Name = "gradingFactorLabel5";
		this.gradingFactorLabel5.Size = new System.Drawing.Size(146, 13);
		this.gradingFactorLabel5.TabIndex = 10;
		this.gradingFactorLabel5.Text = "Grading Factor 5:";
		this.gradingFactorLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.gradingFactorLabel4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.gradingFactorLabel4.Location = new System.Drawing.Point(8, 90);
		this.gradingFactorLabel4.Name = "gradingFactorLabel4";
		this.gradingFactorLabel4.Size = new System.Drawing.Size(146, 13);
		this.gradingFactorLabel4.TabIndex = 9;
		this.gradingFactorLabel4.Text = "Grading Factor 4:";
		this.gradingFactorLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.gradingFactorLabel3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.gradingFactorLabel3.Location = new System.Drawing.Point(8, 69);
		this.gradingFactorLabel3.Name = "gradingFactorLabel3";
		this.gradingFactorLabel3.Size = new System.Drawing.Size(146, 13);
		this.gradingFactorLabel3.TabIndex = 8;
		this.gradingFactorLabel3.Text = "Grading Factor 3:";
		this.gradingFactorLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.gradingFactorLabel2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.gradingFactorLabel2.Location = new System.Drawing.Point(8, 48);
		this.gradingFactorLabel2.Name = "gradingFactorLabel2";
		this.gradingFactorLabel2.Size = new System.Drawing.Size(146, 13);
		this.gradingFactorLabel2.TabIndex = 7;
		this.gradingFactorLabel2.Text = "Grading Factor 2:";
		this.gradingFactorLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.gradingFactorLabel1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.gradingFactorLabel1.Location = new System.Drawing.Point(8, 27);
		this.gradingFactorLabel1.Name = "gradingFactorLabel1";
		this.gradingFactorLabel1.Size = new System.Drawing.Size(146, 13);
		this.gradingFactorLabel1.TabIndex = 6;
		this.gradingFactorLabel1.Text = "Grading Factor 1:";
		this.gradingFactorLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.gradingFactor6.Location = new System.Drawing.Point(158, 129);
		this.gradingFactor6.Name = "gradingFactor6";
		this.gradingFactor6.Size = new System.Drawing.Size(70, 20);
		this.gradingFactor6.TabIndex = 5;
		this.gradingFactor5.Location = new System.Drawing.Point(158, 108);
		this.gradingFactor5.Name = "gradingFactor5";
		this.gradingFactor5.Size = new System.Drawing.Size(70, 20);
		this.gradingFactor5.TabIndex = 4;
		this.gradingFactor4.Location = new System.Drawing.Point(158, 87);
		this.gradingFactor4.Name = "gradingFactor4";
		this.gradingFactor4.Size = new System.Drawing.Size(70, 20);
		this.gradingFactor4.TabIndex = 3;
		this.gradingFactor3.Location = new System.Drawing.Point(158, 66);
		this.gradingFactor3.Name = "gradingFactor3";
		this.gradingFactor3.Size = new System.Drawing.Size(70, 20);
		this.gradingFactor3.TabIndex = 2;
		this.gradingFactor2.Location = new System.Drawing.Point(158, 45);
		this.gradingFactor2.Name = "gradingFactor2";
		this.gradingFactor2.Size = new System.Drawing.Size(70, 20);
		this.gradingFactor2.TabIndex = 1;
		this.gradingFactor1.Location = new System.Drawing.Point(158, 24);
		this.gradingFactor1.Name = "gradingFactor1";
		this.gradingFactor1.Size = new System.Drawing.Size(70, 20);
		this.gradingFactor1.TabIndex = 0;
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameterLabel6);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameterLabel5);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameterLabel4);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameterLabel3);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameterLabel2);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameterLabel1);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameter6);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameter5);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameter4);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameter3);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameter2);
		this.restrictionParameterGroupBox.Controls.Add(this.restrictionParameter1);
		this.restrictionParameterGroupBox.Location = new System.Drawing.Point(277, 76);
		this.restrictionParameterGroupBox.Name = "restrictionParameterGroupBox";
		this.restrictionParameterGroupBox.Size = new System.Drawing.Size(235, 158);
		this.restrictionParameterGroupBox.TabIndex = 5;
		this.restrictionParameterGroupBox.TabStop = false;
		this.restrictionParameterGroupBox.Text = "Restriction Parameter Values";
		this.restrictionParameterLabel6.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.restrictionParameterLabel6.Location = new System.Drawing.Point(7, 132);
		this.restrictionParameterLabel6.Name = "restrictionParameterLabel6";
		this.restrictionParameterLabel6.Size = new System.Drawing.Size(147, 13);
		this.restrictionParameterLabel6.TabIndex = 11;
		this.restrictionParameterLabel6.Text = "Restriction Parameter Value 6";
		this.restrictionParameterLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.restrictionParameterLabel5.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.restrictionParameterLabel5.Location = new System.Drawing.Point(7, 111);
		this.restrictionParameterLabel5.Name = "restrictionParameterLabel5";
		this.restrictionParameterLabel5.Size = new System.Drawing.Size(147, 13);
		this.restrictionParameterLabel5.TabIndex = 10;
		this.restrictionParameterLabel5.Text = "Restriction Parameter Value 5";
		this.restrictionParameterLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.restrictionParameterLabel4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.restrictionParameterLabel4.Location = new System.Drawing.Point(7, 90);
		this.restrictionParameterLabel4.Name = "restrictionParameterLabel4";
		this.restrictionParameterLabel4.Size = new System.Drawing.Size(147, 13);
		this.restrictionParameterLabel4.TabIndex = 9;
		this.restrictionParameterLabel4.Text = "Restriction Parameter Value 4";
		this.restrictionParameterLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.restrictionParameterLabel3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.restrictionParameterLabel3.Location = new System.Drawing.Point(7, 69);
		this.restrictionParameterLabel3.Name = "restrictionParameterLabel3";
		this.restrictionParameterLabel3.Size = new System.Drawing.Size(147, 13);
		this.restrictionParameterLabel3.TabIndex = 8;
		this.restrictionParameterLabel3.Text = "Restriction Parameter Value 3";
		this.restrictionParameterLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.restrictionParameterLabel2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.restrictionParameterLabel2.Location = new System.Drawing.Point(7, 48);
		this.restrictionParameterLabel2.Name = "restrictionParameterLabel2";
		this.restrictionParameterLabel2.Size = new System.Drawing.Size(147, 13);
		this.restrictionParameterLabel2.TabIndex = 7;
		this.restrictionParameterLabel2.Text = "Restriction Parameter Value 2";
		this.restrictionParameterLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.restrictionParameterLabel1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.restrictionParameterLabel1.Location = new System.Drawing.Point(7, 27);
		this.restrictionParameterLabel1.Name = "restrictionParameterLabel1";
		this.restrictionParameterLabel1.Size = new System.Drawing.Size(147, 13);
		this.restrictionParameterLabel1.TabIndex = 6;
		this.restrictionParameterLabel1.Text = "Restriction Parameter Value 1";
		this.restrictionParameterLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.restrictionParameter6.Location = new System.Drawing.Point(157, 129);
		this.restrictionParameter6.Name = "restrictionParameter6";
		this.restrictionParameter6.Size = new System.Drawing.Size(70, 20);
		this.restrictionParameter6.TabIndex = 5;
		this.restrictionParameter5.Location = new System.Drawing.Point(157, 108);
		this.restrictionParameter5.Name = "restrictionParameter5";
		this.restrictionParameter5.Size = new System.Drawing.Size(70, 20);
		this.restrictionParameter5.TabIndex = 4;
		this.restrictionParameter4.Location = new System.Drawing.Point(157, 87);
		this.restrictionParameter4.Name = "restrictionParameter4";
		this.restrictionParameter4.Size = new System.Drawing.Size(70, 20);
		this.restrictionParameter4.TabIndex = 3;
		this.restrictionParameter3.Location = new System.Drawing.Point(157, 66);
		this.restrictionParameter3.Name = "restrictionParameter3";
		this.restrictionParameter3.Size = new System.Drawing.Size(70, 20);
		this.restrictionParameter3.TabIndex = 2;
		this.restrictionParameter2.Location = new System.Drawing.Point(157, 45);
		this.restrictionParameter2.Name = "restrictionParameter2";
		this.restrictionParameter2.Size = new System.Drawing.Size(70, 20);
		this.restrictionParameter2.TabIndex = 1;
		this.restrictionParameter1.Location = new System.Drawing.Point(157, 24);
		this.restrictionParameter1.Name = "restrictionParameter1";
		this.restrictionParameter1.Size = new System.Drawing.Size(70, 20);
		this.restrictionParameter1.TabIndex = 0;
		this.ok.Location = new System.Drawing.Point(395, 394);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 8;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new EventHandler(this.ok_Click);
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(476, 394);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 9;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.failureRate.Location = new System.Drawing.Point(339, 41);
		this.failureRate.Name = "failureRate";
		this.failureRate.Size = new System.Drawing.Size(130, 20);
		this.failureRate.TabIndex = 3;
		this.tabControl.Controls.Add(this.generalTab);
		this.tabControl.Controls.Add(this.parametersTab);
		this.tabControl.Controls.Add(this.notesTab);
		this.tabControl.Controls.Add(this.hyperlinkTab);
		this.tabControl.Location = new System.Drawing.Point(12, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(543, 376);
		this.tabControl.TabIndex = 10;
		this.generalTab.Controls.Add(this.label7);
		this.generalTab.Controls.Add(this.analyst);
		this.generalTab.Controls.Add(this.label6);
		this.generalTab.Controls.Add(this.referenceId);
		this.generalTab.Controls.Add(this.label5);
		this.generalTab.Controls.Add(this.lcn);
		this.generalTab.Controls.Add(this.label1);
		this.generalTab.Controls.Add(this.partNumber);
		this.generalTab.Controls.Add(this.description);
		this.generalTab.Controls.Add(this.idLabel);
		this.generalTab.Controls.Add(this.descriptionLabel);
		this.generalTab.Controls.Add(this.id);
		this.generalTab.Location = new System.Drawing.Point(4, 22);
		this.generalTab.Name = "generalTab";
		this.generalTab.Padding = new System.Windows.Forms.Padding(3);
		this.generalTab.Size = new System.Drawing.Size(535, 350);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = "General";
		this.generalTab.UseVisualStyleBackColor = true;
		this.label7.Location = new System.Drawing.Point(8, 238);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(103, 13);
		this.label7.TabIndex = 67;
		this.label7.Text = "Analyst:";
		this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.analyst.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.analyst.Location = new System.Drawing.Point(114, 235);
		this.analyst.Name = "analyst";
		this.analyst.Size = new System.Drawing.Size(296, 20);
		this.analyst.TabIndex = 6;
		this.label6.Location = new System.Drawing.Point(8, 212);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(103, 13);
		this.label6.TabIndex = 66;
		this.label6.Text = "Reference ID:";
		this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.referenceId.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.referenceId.Location = new System.Drawing.Point(114, 209);
		this.referenceId.Name = "referenceId";
		this.referenceId.Size = new System.Drawing.Size(296, 20);
		this.referenceId.TabIndex = 5;
		this.label5.Location = new System.Drawing.Point(8, 186);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(103, 13);
		this.label5.TabIndex = 65;
		this.label5.Text = "LCN:";
		this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lcn.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.lcn.Location = new System.Drawing.Point(114, 183);
		this.lcn.Name = "lcn";
		this.lcn.Size = new System.Drawing.Size(296, 20);
		this.lcn.TabIndex = 4;
		this.label1.Location = new System.Drawing.Point(14, 160);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(97, 13);
		this.label1.TabIndex = 63;
		this.label1.Text = "Part number:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.partNumber.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.partNumber.Location = new System.Drawing.Point(114, 157);
		this.partNumber.Name = "partNumber";
		this.partNumber.Size = new System.Drawing.Size(296, 20);
		this.partNumber.TabIndex = 2;
		this.parametersTab.Controls.Add(this.mttfUnit);
		this.parametersTab.Controls.Add(this.failureRateUnit);
		this.parametersTab.Controls.Add(this.verificationStatus);
		this.parametersTab.Controls.Add(this.verificationStatusLabel);
		this.parametersTab.Controls.Add(this.verificationObject);
		this.parametersTab.Controls.Add(this.verificationMethod);
		this.parametersTab.Controls.Add(this.verificationMethodLabel);
		this.parametersTab.Controls.Add(this.verificationObjectLabel);
		this.parametersTab.Controls.Add(this.reliabilityVerification);
		this.parametersTab.Controls.Add(this.reliabilityVerificationLabel);
		this.parametersTab.Controls.Add(this.reliabilityAllocation);
		this.parametersTab.Controls.Add(this.reliabilityAllocationLabel);
		this.parametersTab.Controls.Add(this.quantity);
		this.parametersTab.Controls.Add(this.failureRate);
		this.parametersTab.Controls.Add(this.quantityLabel);
		this.parametersTab.Controls.Add(this.vote);
		this.parametersTab.Controls.Add(this.voteLabel);
		this.parametersTab.Controls.Add(this.restrictionParameterGroupBox);
		this.parametersTab.Controls.Add(this.mttf);
		this.parametersTab.Controls.Add(this.gradingFactorsGroupBox);
		this.parametersTab.Controls.Add(this.mttfRateLabel);
		this.parametersTab.Controls.Add(this.fixMttfRate);
		this.parametersTab.Location = new System.Drawing.Point(4, 22);
		this.parametersTab.Name = "parametersTab";
		this.parametersTab.Padding = new System.Windows.Forms.Padding(3);
		this.parametersTab.Size = new System.Drawing.Size(535, 350);
		this.parametersTab.TabIndex = 1;
		this.parametersTab.Text = "Parameters";
		this.parametersTab.UseVisualStyleBackColor = true;
		this.mttfUnit.AutoSize = true;
		this.mttfUnit.Location = new System.Drawing.Point(473, 45);
		this.mttfUnit.Name = "mttfUnit";
		this.mttfUnit.Size = new System.Drawing.Size(26, 13);
		this.mttfUnit.TabIndex = 62;
		this.mttfUnit.Text = "Unit";
		this.failureRateUnit.AutoSize = true;
		this.failureRateUnit.Location = new System.Drawing.Point(473, 45);
		this.failureRateUnit.Name = "failureRateUnit";
		this.failureRateUnit.Size = new System.Drawing.Size(26, 13);
		this.failureRateUnit.TabIndex = 61;
		this.failureRateUnit.Text = "Unit";
		this.verificationStatus.AutoSize = true;
		this.verificationStatus.Location = new System.Drawing.Point(281, 328);
		this.verificationStatus.Name = "verificationStatus";
		this.verificationStatus.Size = new System.Drawing.Size(37, 13);
		this.verificationStatus.TabIndex = 59;
		this.verificationStatus.Text = "Status";
		this.verificationStatusLabel.Location = new System.Drawing.Point(54, 328);
		this.verificationStatusLabel.Name = "verificationStatusLabel";
		this.verificationStatusLabel.Size = new System.Drawing.Size(222, 13);
		this.verificationStatusLabel.TabIndex = 60;
		this.verificationStatusLabel.Text = "Verification status:";
		this.verificationStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.verificationObject.AutoSize = true;
		this.verificationObject.Location = new System.Drawing.Point(281, 289);
		this.verificationObject.Name = "verificationObject";
		this.verificationObject.Size = new System.Drawing.Size(38, 13);
		this.verificationObject.TabIndex = 56;
		this.verificationObject.Text = "Object";
		this.verificationMethod.AutoSize = true;
		this.verificationMethod.Location = new System.Drawing.Point(281, 268);
		this.verificationMethod.Name = "verificationMethod";
		this.verificationMethod.Size = new System.Drawing.Size(43, 13);
		this.verificationMethod.TabIndex = 55;
		this.verificationMethod.Text = "Method";
		this.verificationMethodLabel.Location = new System.Drawing.Point(54, 268);
		this.verificationMethodLabel.Name = "verificationMethodLabel";
		this.verificationMethodLabel.Size = new System.Drawing.Size(222, 13);
		this.verificationMethodLabel.TabIndex = 58;
		this.verificationMethodLabel.Text = "Verification method:";
		this.verificationMethodLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.verificationObjectLabel.Location = new System.Drawing.Point(54, 288);
		this.verificationObjectLabel.Name = "verificationObjectLabel";
		this.verificationObjectLabel.Size = new System.Drawing.Size(222, 13);
		this.verificationObjectLabel.TabIndex = 57;
		this.verificationObjectLabel.Text = "Verification object:";
		this.verificationObjectLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.reliabilityVerification.AutoSize = true;
		this.reliabilityVerification.Location = new System.Drawing.Point(281, 308);
		this.reliabilityVerification.Name = "reliabilityVerification";
		this.reliabilityVerification.Size = new System.Drawing.Size(59, 13);
		this.reliabilityVerification.TabIndex = 52;
		this.reliabilityVerification.Text = "Verification";
		this.reliabilityVerificationLabel.Location = new System.Drawing.Point(54, 308);
		this.reliabilityVerificationLabel.Name = "reliabilityVerificationLabel";
		this.reliabilityVerificationLabel.Size = new System.Drawing.Size(222, 13);
		this.reliabilityVerificationLabel.TabIndex = 54;
		this.reliabilityVerificationLabel.Text = "Reliability verification:";
		this.reliabilityVerificationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.reliabilityAllocation.AutoSize = true;
		this.reliabilityAllocation.Location = new System.Drawing.Point(281, 248);
		this.reliabilityAllocation.Name = "reliabilityAllocation";
		this.reliabilityAllocation.Size = new System.Drawing.Size(53, 13);
		this.reliabilityAllocation.TabIndex = 51;
		this.reliabilityAllocation.Text = "Allocation";
		this.reliabilityAllocationLabel.Location = new System.Drawing.Point(54, 248);
		this.reliabilityAllocationLabel.Name = "reliabilityAllocationLabel";
		this.reliabilityAllocationLabel.Size = new System.Drawing.Size(222, 13);
		this.reliabilityAllocationLabel.TabIndex = 53;
		this.reliabilityAllocationLabel.Text = "Reliability allocation:";
		this.reliabilityAllocationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.notesTab.Controls.Add(this.tabControl2);
		this.notesTab.Location = new System.Drawing.Point(4, 22);
		this.notesTab.Name = "notesTab";
		this.notesTab.Size = new System.Drawing.Size(535, 350);
		this.notesTab.TabIndex = 2;
		this.notesTab.Text = "Notes";
		this.notesTab.UseVisualStyleBackColor = true;
		this.tabControl2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.tabControl2.Controls.Add(this.notes1Tab);
		this.tabControl2.Controls.Add(this.notes2Tab);
		this.tabControl2.Controls.Add(this.notes3Tab);
		this.tabControl2.Controls.Add(this.notes4Tab);
		this.tabControl2.Controls.Add(this.notes5Tab);
		this.tabControl2.Controls.Add(this.notes6Tab);
		this.tabControl2.Controls.Add(this.notes7Tab);
		this.tabControl2.Controls.Add(this.notes8Tab);
		this.tabControl2.Location = new System.Drawing.Point(30, 31);
		this.tabControl2.Multiline = true;
		this.tabControl2.Name = "tabControl2";
		this.tabControl2.SelectedIndex = 0;
		this.tabControl2.Size = new System.Drawing.Size(474, 253);
		this.tabControl2.TabIndex = 2;
		this.notes1Tab.Controls.Add(this.notes1);
		this.notes1Tab.Location = new System.Drawing.Point(4, 22);
		this.notes1Tab.Name = "notes1Tab";
		this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes1Tab.Size = new System.Drawing.Size(466, 227);
		this.notes1Tab.TabIndex = 0;
		this.notes1Tab.Text = "Notes 1";
		this.notes1Tab.UseVisualStyleBackColor = true;
		this.notes1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes1.Location = new System.Drawing.Point(6, 6);
		this.notes1.Multiline = true;
		this.notes1.Name = "notes1";
		this.notes1.Size = new System.Drawing.Size(454, 215);
		this.notes1.TabIndex = 3;
		this.notes2Tab.Controls.Add(this.notes2);
		this.notes2Tab.Location = new System.Drawing.Point(4, 22);
		this.notes2Tab.Name = "notes2Tab";
		this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes2Tab.Size = new System.Drawing.Size(466, 227);
		this.notes2Tab.TabIndex = 1;
		this.notes2Tab.Text = "Notes 2";
		this.notes2Tab.UseVisualStyleBackColor = true;
		this.notes2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes2.Location = new System.Drawing.Point(6, 6);
		this.notes2.Multiline = true;
		this.notes2.Name = "notes2";
		this.notes2.Size = new System.Drawing.Size(454, 215);
		this.notes2.TabIndex = 4;
		this.notes3Tab.Controls.Add(this.notes3);
		this.notes3Tab.Location = new System.Drawing.Point(4, 22);
		this.notes3Tab.Name = "notes3Tab";
		this.notes3Tab.Size = new System.Drawing.Size(466, 227);
		this.notes3Tab.TabIndex = 2;
		this.notes3Tab.Text = "Notes 3";
		this.notes3Tab.UseVisualStyleBackColor = true;
		this.notes3.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes3.Location = new System.Drawing.Point(6, 6);
		this.notes3.Multiline = true;
		this.notes3.Name = "notes3";
		this.notes3.Size = new System.Drawing.Size(454, 215);
		this.notes3.TabIndex = 4;
		this.notes4Tab.Controls.Add(this.notes4);
		this.notes4Tab.Location = new System.Drawing.Point(4, 22);
		this.notes4Tab.Name = "notes4Tab";
		this.notes4Tab.Size = new System.Drawing.Size(466, 227);
		this.notes4Tab.TabIndex = 3;
		this.notes4Tab.Text = "Notes 4";
		this.notes4Tab.UseVisualStyleBackColor = true;
		this.notes4.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes4.Location = new System.Drawing.Point(6, 6);
		this.notes4.Multiline = true;
		this.notes4.Name = "notes4";
		this.notes4.Size = new System.Drawing.Size(454, 215);
		this.notes4.TabIndex = 5;
		this.notes5Tab.Controls.Add(this.notes5);
		this.notes5Tab.Location = new System.Drawing.Point(4, 22);
		this.notes5Tab.Name = "notes5Tab";
		this.notes5Tab.Size = new System.Drawing.Size(466, 227);
		this.notes5Tab.TabIndex = 4;
		this.notes5Tab.Text = "Notes 5";
		this.notes5Tab.UseVisualStyleBackColor = true;
		this.notes5.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes5.Location = new System.Drawing.Point(6, 6);
		this.notes5.Multiline = true;
		this.notes5.Name = "notes5";
		this.notes5.Size = new System.Drawing.Size(454, 215);
		this.notes5.TabIndex = 5;
		this.notes6Tab.Controls.Add(this.notes6);
		this.notes6Tab.Location = new System.Drawing.Point(4, 22);
		this.notes6Tab.Name = "notes6Tab";
		this.notes6Tab.Size = new System.Drawing.Size(466, 227);
		this.notes6Tab.TabIndex = 5;
		this.notes6Tab.Text = "Notes 6";
		this.notes6Tab.UseVisualStyleBackColor = true;
		this.notes6.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes6.Location = new System.Drawing.Point(6, 6);
		this.notes6.Multiline = true;
		this.notes6.Name = "notes6";
		this.notes6.Size = new System.Drawing.Size(454, 215);
		this.notes6.TabIndex = 5;
		this.notes7Tab.Controls.Add(this.notes7);
		this.notes7Tab.Location = new System.Drawing.Point(4, 22);
		this.notes7Tab.Name = "notes7Tab";
		this.notes7Tab.Size = new System.Drawing.Size(466, 227);
		this.notes7Tab.TabIndex = 6;
		this.notes7Tab.Text = "Notes 7";
		this.notes7Tab.UseVisualStyleBackColor = true;
		this.notes7.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes7.Location = new System.Drawing.Point(6, 6);
		this.notes7.Multiline = true;
		this.notes7.Name = "notes7";
		this.notes7.Size = new System.Drawing.Size(454, 215);
		this.notes7.TabIndex = 5;
		this.notes8Tab.Controls.Add(this.notes8);
		this.notes8Tab.Location = new System.Drawing.Point(4, 22);
		this.notes8Tab.Name = "notes8Tab";
		this.notes8Tab.Size = new System.Drawing.Size(466, 227);
		this.notes8Tab.TabIndex = 7;
		this.notes8Tab.Text = "Notes 8";
		this.notes8Tab.UseVisualStyleBackColor = true;
		this.notes8.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes8.Location = new System.Drawing.Point(6, 6);
		this.notes8.Multiline = true;
		this.notes8.Name = "notes8";
		this.notes8.Size = new System.Drawing.Size(454, 215);
		this.notes8.TabIndex = 5;
		this.hyperlinkTab.Controls.Add(this.button1);
		this.hyperlinkTab.Controls.Add(this.button4);
		this.hyperlinkTab.Controls.Add(this.button3);
		this.hyperlinkTab.Controls.Add(this.label2);
		this.hyperlinkTab.Controls.Add(this.hyperlink);
		this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
		this.hyperlinkTab.Name = "hyperlinkTab";
		this.hyperlinkTab.Size = new System.Drawing.Size(535, 350);
		this.hyperlinkTab.TabIndex = 3;
		this.hyperlinkTab.Text = "Hyperlink";
		this.hyperlinkTab.UseVisualStyleBackColor = true;
		this.button1.Location = new System.Drawing.Point(106, 239);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(165, 24);
		this.button1.TabIndex = 50;
		this.button1.Text = "Activate Hyperlink...";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new EventHandler(this.button1_Click);
		this.button4.Location = new System.Drawing.Point(106, 158);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(165, 24);
		this.button4.TabIndex = 49;
		this.button4.Text = "Browse for web page...";
		this.button4.UseVisualStyleBackColor = true;
		this.button4.Click += new EventHandler(this.button4_Click);
		this.button3.Location = new System.Drawing.Point(106, 128);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(165, 24);
		this.button3.TabIndex = 48;
		this.button3.Text = "Browse for file...";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += new EventHandler(this.button3_Click);
		this.label2.Location = new System.Drawing.Point(14, 54);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(89, 13);
		this.label2.TabIndex = 47;
		this.label2.Text = "Hyperlink:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.hyperlink.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.hyperlink.Location = new System.Drawing.Point(106, 51);
		this.hyperlink.Multiline = true;
		this.hyperlink.Name = "hyperlink";
		this.hyperlink.Size = new System.Drawing.Size(382, 72);
		this.hyperlink.TabIndex = 46;
		this.dataLinkLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.dataLinkLabel.AutoSize = true;
		this.dataLinkLabel.Location = new System.Drawing.Point(118, 400);
		this.dataLinkLabel.Name = "dataLinkLabel";
		this.dataLinkLabel.Size = new System.Drawing.Size(80, 13);
		this.dataLinkLabel.TabIndex = 27;
		this.dataLinkLabel.Text = "Data link status";

		this.button2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.button2.Location = new System.Drawing.Point(12, 394);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(102, 23);
		this.button2.TabIndex = 26;
		this.button2.Text = "Data Link...";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new EventHandler(this.button2_Click);
		this.extendedGradingFactor6.Location = new System.Drawing.Point(158, 129);
		this.extendedGradingFactor6.Name = "extendedGradingFactor6";
		this.extendedGradingFactor6.Size = new System.Drawing.Size(70, 20);
		this.extendedGradingFactor6.TabIndex = 17;
		this.extendedGradingFactor5.Location = new System.Drawing.Point(158, 108);
		this.extendedGradingFactor5.Name = "extendedGradingFactor5";
		this.extendedGradingFactor5.Size = new System.Drawing.Size(70, 20);
		this.extendedGradingFactor5.TabIndex = 16;
		this.extendedGradingFactor4.Location = new System.Drawing.Point(158, 87);
		this.extendedGradingFactor4.Name = "extendedGradingFactor4";
		this.extendedGradingFactor4.Size = new System.Drawing.Size(70, 20);
		this.extendedGradingFactor4.TabIndex = 15;
		this.extendedGradingFactor3.Location = new System.Drawing.Point(158, 66);
		this.extendedGradingFactor3.Name = "extendedGradingFactor3";
		this.extendedGradingFactor3.Size = new System.Drawing.Size(70, 20);
		this.extendedGradingFactor3.TabIndex = 14;
		this.extendedGradingFactor2.Location = new System.Drawing.Point(158, 45);
		this.extendedGradingFactor2.Name = "extendedGradingFactor2";
		this.extendedGradingFactor2.Size = new System.Drawing.Size(70, 20);
		this.extendedGradingFactor2.TabIndex = 13;
		this.extendedGradingFactor1.Location = new System.Drawing.Point(158, 24);
		this.extendedGradingFactor1.Name = "extendedGradingFactor1";
		this.extendedGradingFactor1.Size = new System.Drawing.Size(70, 20);
		this.extendedGradingFactor1.TabIndex = 12;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(564, 427);
		base.Controls.Add(this.dataLinkLabel);
		base.Controls.Add(this.button2);
		base.Controls.Add(this.tabControl);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "AllocationBlockForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Block Properties";
		base.HelpButtonClicked += new CancelEventHandler(this.AllocationBlockForm_HelpButtonClicked);
		base.Load += new EventHandler(this.AllocationBlockForm_Load);
		base.HelpRequested += new HelpEventHandler(this.AllocationBlockForm_HelpRequested);
		this.gradingFactorsGroupBox.ResumeLayout(false);
		this.gradingFactorsGroupBox.PerformLayout();
		this.restrictionParameterGroupBox.ResumeLayout(false);
		this.restrictionParameterGroupBox.PerformLayout();
		this.tabControl.ResumeLayout(false);
		this.generalTab.ResumeLayout(false);
		this.generalTab.PerformLayout();
		this.parametersTab.ResumeLayout(false);
		this.parametersTab.PerformLayout();
		this.notesTab.ResumeLayout(false);
		this.tabControl2.ResumeLayout(false);
		this.notes1Tab.ResumeLayout(false);
		this.notes1Tab.PerformLayout();
		this.notes2Tab.ResumeLayout(false);
		this.notes2Tab.PerformLayout();
		this.notes3Tab.ResumeLayout(false);
		this.notes3Tab.PerformLayout();
		this.notes4Tab.ResumeLayout(false);
		this.notes4Tab.PerformLayout();
		this.notes5Tab.ResumeLayout(false);
		this.notes5Tab.PerformLayout();
		this.notes6Tab.ResumeLayout(false);
		this.notes6Tab.PerformLayout();
		this.notes7Tab.ResumeLayout(false);
		this.notes7Tab.PerformLayout();
		this.notes8Tab.ResumeLayout(false);
		this.notes8Tab.PerformLayout();
		this.hyperlinkTab.ResumeLayout(false);
		this.hyperlinkTab.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
