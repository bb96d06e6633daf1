/*
 * Lets the user edit a set of fault-tree and event-tree options held on a FaultTreeModel passed in
 * by the caller. On Load, LoadControls copies model properties into check boxes, a text box and
 * two combo boxes. OK writes them back, validates them and sets DialogResult only if every
 * blocking check passes. The two combo boxes and the Set to Default button change the model
 * immediately, so those changes stay on the model even when the dialog is cancelled. The isLoading
 * flag keeps control refreshes from writing back into the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo;

internal class FTETCustomOptionsForm : System.Windows.Forms.Form
{
    public FTETCustomOptionsForm(FaultTreeModel sourceModel)
    {
        InitializeComponent();
        // Runs after InitializeComponent so the controls already exist when the form's text is
        // localised. The model is only read later, in the Load handler.
        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        model = sourceModel;
    }

    private void FTETCustomOptionsForm_Load(object sender, System.EventArgs e)
    {
        LoadControls(0);
    }

    /// <summary>
    /// Only modes 0 and 1 fill the controls; any other value just toggles isLoading. Each check box
    /// pairs with the same model property that okButton_Click writes back.
    /// </summary>
    private void LoadControls(int mode)
    {
        // Set while repopulating so that Items.Clear and the SelectedIndex assignments below do
        // not fire handlers that write to the model.
        isLoading = true;

        if (mode == 0 || mode == 1)
        {
            ftCombinatorial.Checked = model.FilterRecursive;
            ftExpandModularizedSets.Checked = model.FilterEnabled;
            ftFullNotLogic.Checked = model.CollapseGroups;
            ftLowerBound.Checked = model.FilterInverted;
            ftPostProcessSuccess.Checked = model.FilterCaseSensitive;
            etEnforceExclusivity.Checked = model.FilterWholeWord;
            etLowerBound.Checked = model.NodeExpandOnClick;
            etModularizeEnablers.Checked = model.ShowNodeLines;
            etModularizeInitiators.Checked = model.NodeLazyLoad;
            etPostProcessSuccess.Checked = model.ShowNodeCounts;
            etUseDualFaultTrees.Checked = model.ExpandGroups;
            productTermsLimit.Text = ValueConverter.FormatInteger(model.LinkRetries);

            ftCalculationMethodCombo.BeginUpdate();
            ftCalculationMethodCombo.Items.Clear();
            // Items are added in enum order, so a combo index equals the BoundMethod value. That
            // lets SelectedIndex be set from the cast enum and lets the handlers cast it back. The
            // stored method must lie in 0..CountBoundMethods()-1, or setting SelectedIndex throws.
            for (int k = 0; k < AnalysisState.CountBoundMethods(); ++k)
            {
                ftCalculationMethodCombo.Items.Add(AnalysisState.BoundMethodLabel((AnalysisState.BoundMethod)k));
            }
            ftCalculationMethodCombo.SelectedIndex = (int)model.FaultTreeCalculationMethod;
            ftCalculationMethodCombo.EndUpdate();

            etCalculationMethodCombo.BeginUpdate();
            etCalculationMethodCombo.Items.Clear();
            for (int k = 0; k < AnalysisState.CountBoundMethods(); ++k)
            {
                etCalculationMethodCombo.Items.Add(AnalysisState.BoundMethodLabel((AnalysisState.BoundMethod)k));
            }
            etCalculationMethodCombo.SelectedIndex = (int)model.EventTreeCalculationMethod;
            etCalculationMethodCombo.EndUpdate();
        }

        isLoading = false;
    }

    /// <summary>
    /// All values are copied into the model before validation runs. When a check fails and returns
    /// early, the model already holds the new values, but DialogResult is left unset and the dialog
    /// stays open.
    /// </summary>
    private void okButton_Click(object sender, System.EventArgs e)
    {
        model.FilterRecursive = ftCombinatorial.Checked;
        model.FilterEnabled = ftExpandModularizedSets.Checked;
        model.CollapseGroups = ftFullNotLogic.Checked;
        model.FilterInverted = ftLowerBound.Checked;
        model.FilterCaseSensitive = ftPostProcessSuccess.Checked;
        model.FilterWholeWord = etEnforceExclusivity.Checked;
        model.NodeExpandOnClick = etLowerBound.Checked;
        model.ShowNodeLines = etModularizeEnablers.Checked;
        model.NodeLazyLoad = etModularizeInitiators.Checked;
        model.ShowNodeCounts = etPostProcessSuccess.Checked;
        model.ExpandGroups = etUseDualFaultTrees.Checked;
        // For example, text parsing to -1 fails the next check and the dialog stays open.
        model.LinkRetries = ValueConverter.ParseInt(productTermsLimit.Text);

        if (model.LinkRetries < 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Number of product terms must be >= 0"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // The next three checks each block OK when combinatorial generation is on without a
        // setting it needs.
        if (model.FilterRecursive && !model.NodeLazyLoad)
        {
            MessageHelper.ShowMessage(Translator.Translate("'Always modularise initiator gates' must be set on if 'Combinatorial set generation' is set on"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        if (model.FilterRecursive && !model.FilterCaseSensitive)
        {
            MessageHelper.ShowMessage(Translator.Translate("'Post process success states' must be set on for fault trees if 'Combinatorial set generation' is set on"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        if (model.FilterRecursive && !model.CollapseGroups)
        {
            MessageHelper.ShowMessage(Translator.Translate("'Full fault tree NOT logic' must be set on if 'Combinatorial set generation' is set on"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // This check only warns and does not return, so OK still closes the dialog. For example,
        // with FilterRecursive on and GroupDepth 7 the warning shows and DialogResult becomes OK.
        // Neither property it reads is edited on this form.
        if (model.FilterRecursive && (!model.ShowColumnHeaders || model.GroupDepth > 6))
        {
            MessageHelper.ShowMessage(Translator.Translate("Combinatorial fault tree set generation is limited to a 6th order cut-off"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Writes to the model as soon as the selection changes, not at OK. A SelectedIndex of -1, as
    /// after Items.Clear, is ignored.
    /// </summary>
    private void ftCalculationMethodCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoading) return;
        if (ftCalculationMethodCombo.SelectedIndex >= 0)
            model.FaultTreeCalculationMethod = (AnalysisState.BoundMethod)ftCalculationMethodCombo.SelectedIndex;
    }

    private void etCalculationMethodCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isLoading) return;
        if (etCalculationMethodCombo.SelectedIndex >= 0)
            model.EventTreeCalculationMethod = (AnalysisState.BoundMethod)etCalculationMethodCombo.SelectedIndex;
    }

    /// <summary>
    /// Copies 14 properties from a freshly constructed model into the edited model and then
    /// refreshes the controls from it. This takes effect immediately, before OK is pressed.
    /// </summary>
    private void button3_Click(object sender, System.EventArgs e)
    {
        FaultTreeModel defaults = new FaultTreeModel("");
        model.FilterCaseSensitive = defaults.FilterCaseSensitive;
        model.ShowNodeCounts = defaults.ShowNodeCounts;
        model.FilterWholeWord = defaults.FilterWholeWord;
        model.FaultTreeCalculationMethod = defaults.FaultTreeCalculationMethod;
        model.EventTreeCalculationMethod = defaults.EventTreeCalculationMethod;
        model.CollapseGroups = defaults.CollapseGroups;
        model.ExpandGroups = defaults.ExpandGroups;
        model.FilterInverted = defaults.FilterInverted;
        model.NodeExpandOnClick = defaults.NodeExpandOnClick;
        model.LinkRetries = defaults.LinkRetries;
        model.ShowNodeLines = defaults.ShowNodeLines;
        model.NodeLazyLoad = defaults.NodeLazyLoad;
        model.FilterEnabled = defaults.FilterEnabled;
        model.FilterRecursive = defaults.FilterRecursive;
        // Mode 1 refills the same controls as mode 0. isLoading stops the combo refill from
        // writing back the values just copied.
        LoadControls(1);
    }

    private void FTETCustomOptionsForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("FTET_Custom_Options_Form.htm");
    }

    private void FTETCustomOptionsForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the title-bar help button from switching to context-help mode, so the
        // help page opens directly instead.
        e.Cancel = true;
        HelpLauncher.ShowHelp("FTET_Custom_Options_Form.htm");
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ftCombinatorial = new System.Windows.Forms.CheckBox();
            this.ftExpandModularizedSets = new System.Windows.Forms.CheckBox();
            this.ftLowerBound = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ftCalculationMethodCombo = new System.Windows.Forms.ComboBox();
            this.ftPostProcessSuccess = new System.Windows.Forms.CheckBox();
            this.ftFullNotLogic = new System.Windows.Forms.CheckBox();
            this.productTermsLimit = new System.Windows.Forms.TextBox();
            this.productTermsLimitLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.etModularizeInitiators = new System.Windows.Forms.CheckBox();
            this.etModularizeEnablers = new System.Windows.Forms.CheckBox();
            this.etEnforceExclusivity = new System.Windows.Forms.CheckBox();
            this.etLowerBound = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.etCalculationMethodCombo = new System.Windows.Forms.ComboBox();
            this.etPostProcessSuccess = new System.Windows.Forms.CheckBox();
            this.etUseDualFaultTrees = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox10.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.ftCombinatorial);
            this.groupBox10.Controls.Add(this.ftExpandModularizedSets);
            this.groupBox10.Controls.Add(this.ftLowerBound);
            this.groupBox10.Controls.Add(this.label1);
            this.groupBox10.Controls.Add(this.ftCalculationMethodCombo);
            this.groupBox10.Controls.Add(this.ftPostProcessSuccess);
            this.groupBox10.Controls.Add(this.ftFullNotLogic);
            this.groupBox10.Location = new System.Drawing.Point(12, 12);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(234, 236);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Fault trees";
            // 
            // ftCombinatorial
            // 
            this.ftCombinatorial.AutoSize = true;
            this.ftCombinatorial.Location = new System.Drawing.Point(33, 183);
            this.ftCombinatorial.Name = "ftCombinatorial";
            this.ftCombinatorial.Size = new System.Drawing.Size(159, 17);
            this.ftCombinatorial.TabIndex = 5;
            this.ftCombinatorial.Text = "Combinatorial set generation";
            this.ftCombinatorial.UseVisualStyleBackColor = true;
            // 
            // ftExpandModularizedSets
            // 
            this.ftExpandModularizedSets.AutoSize = true;
            this.ftExpandModularizedSets.Location = new System.Drawing.Point(33, 160);
            this.ftExpandModularizedSets.Name = "ftExpandModularizedSets";
            this.ftExpandModularizedSets.Size = new System.Drawing.Size(143, 17);
            this.ftExpandModularizedSets.TabIndex = 4;
            this.ftExpandModularizedSets.Text = "Expand modularized sets";
            this.ftExpandModularizedSets.UseVisualStyleBackColor = true;
            // 
            // ftLowerBound
            // 
            this.ftLowerBound.AutoSize = true;
            this.ftLowerBound.Location = new System.Drawing.Point(33, 137);
            this.ftLowerBound.Name = "ftLowerBound";
            this.ftLowerBound.Size = new System.Drawing.Size(142, 17);
            this.ftLowerBound.TabIndex = 3;
            this.ftLowerBound.Text = "Lower bound calculation";
            this.ftLowerBound.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Quantitative calculation method:";
            // 
            // ftCalculationMethodCombo
            // 
            this.ftCalculationMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ftCalculationMethodCombo.FormattingEnabled = true;
            this.ftCalculationMethodCombo.Location = new System.Drawing.Point(33, 49);
            this.ftCalculationMethodCombo.MaxDropDownItems = 16;
            this.ftCalculationMethodCombo.Name = "ftCalculationMethodCombo";
            this.ftCalculationMethodCombo.Size = new System.Drawing.Size(173, 21);
            this.ftCalculationMethodCombo.TabIndex = 0;
            this.ftCalculationMethodCombo.SelectedIndexChanged += new System.EventHandler(this.ftCalculationMethodCombo_SelectedIndexChanged);
            // 
            // ftPostProcessSuccess
            // 
            this.ftPostProcessSuccess.AutoSize = true;
            this.ftPostProcessSuccess.Location = new System.Drawing.Point(33, 114);
            this.ftPostProcessSuccess.Name = "ftPostProcessSuccess";
            this.ftPostProcessSuccess.Size = new System.Drawing.Size(160, 17);
            this.ftPostProcessSuccess.TabIndex = 2;
            this.ftPostProcessSuccess.Text = "Post process success states";
            this.ftPostProcessSuccess.UseVisualStyleBackColor = true;
            // 
            // ftFullNotLogic
            // 
            this.ftFullNotLogic.AutoSize = true;
            this.ftFullNotLogic.Location = new System.Drawing.Point(33, 91);
            this.ftFullNotLogic.Name = "ftFullNotLogic";
            this.ftFullNotLogic.Size = new System.Drawing.Size(137, 17);
            this.ftFullNotLogic.TabIndex = 1;
            this.ftFullNotLogic.Text = "Full fault tree NOT logic";
            this.ftFullNotLogic.UseVisualStyleBackColor = true;
            // 
            // productTermsLimit
            // 
            this.productTermsLimit.Location = new System.Drawing.Point(235, 263);
            this.productTermsLimit.Name = "productTermsLimit";
            this.productTermsLimit.Size = new System.Drawing.Size(110, 20);
            this.productTermsLimit.TabIndex = 2;
            // 
            // productTermsLimitLabel
            // 
            this.productTermsLimitLabel.Location = new System.Drawing.Point(78, 266);
            this.productTermsLimitLabel.Name = "productTermsLimitLabel";
            this.productTermsLimitLabel.Size = new System.Drawing.Size(154, 13);
            this.productTermsLimitLabel.TabIndex = 20;
            this.productTermsLimitLabel.Text = "Product terms limit:";
            this.productTermsLimitLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.etModularizeInitiators);
            this.groupBox1.Controls.Add(this.etModularizeEnablers);
            this.groupBox1.Controls.Add(this.etEnforceExclusivity);
            this.groupBox1.Controls.Add(this.etLowerBound);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.etCalculationMethodCombo);
            this.groupBox1.Controls.Add(this.etPostProcessSuccess);
            this.groupBox1.Controls.Add(this.etUseDualFaultTrees);
            this.groupBox1.Location = new System.Drawing.Point(271, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 236);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Event trees";
            // 
            // etModularizeInitiators
            // 
            this.etModularizeInitiators.AutoSize = true;
            this.etModularizeInitiators.Location = new System.Drawing.Point(33, 206);
            this.etModularizeInitiators.Name = "etModularizeInitiators";
            this.etModularizeInitiators.Size = new System.Drawing.Size(177, 17);
            this.etModularizeInitiators.TabIndex = 6;
            this.etModularizeInitiators.Text = "Always modularize initiator gates";
            this.etModularizeInitiators.UseVisualStyleBackColor = true;
            // 
            // etModularizeEnablers
            // 
            this.etModularizeEnablers.AutoSize = true;
            this.etModularizeEnablers.Location = new System.Drawing.Point(33, 183);
            this.etModularizeEnablers.Name = "etModularizeEnablers";
            this.etModularizeEnablers.Size = new System.Drawing.Size(179, 17);
            this.etModularizeEnablers.TabIndex = 5;
            this.etModularizeEnablers.Text = "Always modularize enabler gates";
            this.etModularizeEnablers.UseVisualStyleBackColor = true;
            // 
            // etEnforceExclusivity
            // 
            this.etEnforceExclusivity.AutoSize = true;
            this.etEnforceExclusivity.Location = new System.Drawing.Point(33, 160);
            this.etEnforceExclusivity.Name = "etEnforceExclusivity";
            this.etEnforceExclusivity.Size = new System.Drawing.Size(114, 17);
            this.etEnforceExclusivity.TabIndex = 4;
            this.etEnforceExclusivity.Text = "Enforce exclusivity";
            this.etEnforceExclusivity.UseVisualStyleBackColor = true;
            // 
            // etLowerBound
            // 
            this.etLowerBound.AutoSize = true;
            this.etLowerBound.Location = new System.Drawing.Point(33, 137);
            this.etLowerBound.Name = "etLowerBound";
            this.etLowerBound.Size = new System.Drawing.Size(142, 17);
            this.etLowerBound.TabIndex = 3;
            this.etLowerBound.Text = "Lower bound calculation";
            this.etLowerBound.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Quantitative calculation method:";
            // 
            // etCalculationMethodCombo
            // 
            this.etCalculationMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.etCalculationMethodCombo.FormattingEnabled = true;
            this.etCalculationMethodCombo.Location = new System.Drawing.Point(33, 49);
            this.etCalculationMethodCombo.MaxDropDownItems = 16;
            this.etCalculationMethodCombo.Name = "etCalculationMethodCombo";
            this.etCalculationMethodCombo.Size = new System.Drawing.Size(173, 21);
            this.etCalculationMethodCombo.TabIndex = 0;
            this.etCalculationMethodCombo.SelectedIndexChanged += new System.EventHandler(this.etCalculationMethodCombo_SelectedIndexChanged);
            // 
            // etPostProcessSuccess
            // 
            this.etPostProcessSuccess.AutoSize = true;
            this.etPostProcessSuccess.Location = new System.Drawing.Point(33, 114);
            this.etPostProcessSuccess.Name = "etPostProcessSuccess";
            this.etPostProcessSuccess.Size = new System.Drawing.Size(160, 17);
            this.etPostProcessSuccess.TabIndex = 2;
            this.etPostProcessSuccess.Text = "Post process success states";
            this.etPostProcessSuccess.UseVisualStyleBackColor = true;
            // 
            // etUseDualFaultTrees
            // 
            this.etUseDualFaultTrees.AutoSize = true;
            this.etUseDualFaultTrees.Location = new System.Drawing.Point(33, 91);
            this.etUseDualFaultTrees.Name = "etUseDualFaultTrees";
            this.etUseDualFaultTrees.Size = new System.Drawing.Size(174, 17);
            this.etUseDualFaultTrees.TabIndex = 1;
            this.etUseDualFaultTrees.Text = "Use dual fault trees for success";
            this.etUseDualFaultTrees.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.button3.Location = new System.Drawing.Point(12, 297);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(108, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Set to Default";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(430, 297);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 5;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(349, 297);
            this.okButton.Name = "ok";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // FTETCustomOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 331);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.productTermsLimit);
            this.Controls.Add(this.productTermsLimitLabel);
            this.Controls.Add(this.groupBox10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FTETCustomOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Options";
            this.Load += new System.EventHandler(this.FTETCustomOptionsForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FTETCustomOptionsForm_HelpRequested);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FTETCustomOptionsForm_HelpButtonClicked);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
    #endregion

    /// <summary>
    /// True only while LoadControls is filling controls. The combo handlers check it so they do not
    /// write back into the model.
    /// </summary>
    private bool isLoading;

    private System.Windows.Forms.GroupBox groupBox10;
    private System.Windows.Forms.ComboBox ftCalculationMethodCombo;
    private System.Windows.Forms.CheckBox ftPostProcessSuccess;
    private System.Windows.Forms.CheckBox ftFullNotLogic;
    private System.Windows.Forms.Label label1;
    /// <summary>
    /// Its text is parsed into LinkRetries on OK, and negative values are rejected there.
    /// </summary>
    private System.Windows.Forms.TextBox productTermsLimit;
    private System.Windows.Forms.Label productTermsLimitLabel;
    private System.Windows.Forms.CheckBox ftCombinatorial;
    private System.Windows.Forms.CheckBox ftExpandModularizedSets;
    private System.Windows.Forms.CheckBox ftLowerBound;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox etModularizeEnablers;
    private System.Windows.Forms.CheckBox etEnforceExclusivity;
    private System.Windows.Forms.CheckBox etLowerBound;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox etCalculationMethodCombo;
    private System.Windows.Forms.CheckBox etPostProcessSuccess;
    private System.Windows.Forms.CheckBox etUseDualFaultTrees;
    private System.Windows.Forms.CheckBox etModularizeInitiators;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button okButton;
    /// <summary>
    /// The caller's model, which this form edits in place rather than through a copy.
    /// </summary>
    private FaultTreeModel model;
}
