/*
 * Modal dialog that edits the ID, description and Duration of one environment item in a
 * FaultTreeModel, with Duration shown in the box labelled Probability. Load fills the controls
 * through UpdateControls(0). OK writes the fields into the item, rejects an ID used at another
 * index, and closes only when IsValid succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Reporting;
using Reporting.Helpers;

using ProjectLibrary;

internal class SSAEnvironmentForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;

    private TabControl tabControl1;
    private TabPage generalTab;

    private TextBox idTextBox;
    private Label idLabel;
    private Label descriptionLabel;
    private TextBox description;
    private Button cancel;
    private Button okButton;

    private TextBox probability;
    private Label label126;

    private ScalarItem item;
    private FaultTreeModel model;
    private int itemIndex;

	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	private void InitializeComponent()
	{
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.generalTab = new System.Windows.Forms.TabPage();
        this.probability = new System.Windows.Forms.TextBox();
        this.label126 = new System.Windows.Forms.Label();
        this.idTextBox = new System.Windows.Forms.TextBox();
        this.idLabel = new System.Windows.Forms.Label();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.description = new System.Windows.Forms.TextBox();
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.tabControl1.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.generalTab);
        this.tabControl1.Location = new System.Drawing.Point(12, 12);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(461, 268);
        this.tabControl1.TabIndex = 20;
        this.tabControl1.TabStop = false;
        // 
        // generalTab
        // 
        this.generalTab.Controls.Add(this.probability);
        this.generalTab.Controls.Add(this.label126);
        this.generalTab.Controls.Add(this.idTextBox);
        this.generalTab.Controls.Add(this.idLabel);
        this.generalTab.Controls.Add(this.descriptionLabel);
        this.generalTab.Controls.Add(this.description);
        this.generalTab.Location = new System.Drawing.Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Padding = new System.Windows.Forms.Padding(3);
        this.generalTab.Size = new System.Drawing.Size(453, 242);
        this.generalTab.TabIndex = 0;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        // 
        // probability
        // 
        this.probability.Location = new System.Drawing.Point(81, 120);
        this.probability.Name = "probability";
        this.probability.Size = new System.Drawing.Size(118, 20);
        this.probability.TabIndex = 2;
        // 
        // label126
        // 
        this.label126.Location = new System.Drawing.Point(1, 123);
        this.label126.Name = "label126";
        this.label126.Size = new System.Drawing.Size(78, 13);
        this.label126.TabIndex = 43;
        this.label126.Text = "Probability:";
        this.label126.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // idTextBox
        // 
        this.idTextBox.Location = new System.Drawing.Point(81, 28);
        this.idTextBox.Name = "id";
        this.idTextBox.Size = new System.Drawing.Size(342, 20);
        this.idTextBox.TabIndex = 0;
        // 
        // idLabel
        // 
        this.idLabel.Location = new System.Drawing.Point(15, 31);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(63, 13);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Location = new System.Drawing.Point(3, 57);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(75, 13);
        this.descriptionLabel.TabIndex = 5;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // description
        // 
        this.description.Location = new System.Drawing.Point(81, 54);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(342, 60);
        this.description.TabIndex = 1;
        // 
        // cancel
        // 
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(394, 286);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 22;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(313, 286);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 21;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // SSAEnvironmentForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(480, 317);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SSAEnvironmentForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Environment Properties";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSAEnvironmentForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.SSAEnvironmentForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSAEnvironmentForm_HelpRequested);
        this.tabControl1.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.ResumeLayout(false);

	}

	public SSAEnvironmentForm(FaultTreeModel projectModel, int index, ScalarItem environment)
	{
		InitializeComponent();

        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        model = projectModel;
        itemIndex = index;
        item = environment;
	}

	private void SSAEnvironmentForm_Load(object sender, System.EventArgs e)
	{
		UpdateControls(0);
	}

	private void UpdateControls(int section)
	{
		if (section == 0)
		{
			idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
            if (model.UseCustomPalette)
            {
                idTextBox.CharacterCasing = CharacterCasing.Upper;
            }

			description.MaxLength = ProjectDataManager.MaxStringLength;

            if (item.Description.Length > 0)
            {
                this.Text = this.Text + " - " + item.Name + " : " + item.Description;
            }
            else
            {
                this.Text = this.Text + " - " + item.Name;
            }
		}
		if (section == 0 || section == 1)
		{
			idTextBox.Text = item.Name;
            description.Text = item.Description;
			probability.Text = ValueConverter.FormatNumber(item.Duration);
		}
	}

	private void okButton_Click(object sender, System.EventArgs e)
	{
		item.Name = idTextBox.Text.Trim();
        item.Description = description.Text.Trim();
		// All three values are stored before the checks, so the item keeps them even when the
		// dialog stays open.
		item.Duration = ValueConverter.ParseDouble(probability.Text);

		int existingIndex = model.FindSsaEnvironmentIndex(item.Name);
		// A match at itemIndex is the item's own ID and is not a duplicate.
		if (((existingIndex != -1) && (this.itemIndex != existingIndex)) && (existingIndex != -1))
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else if (item.IsValid())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void SSAEnvironmentForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Properties_SSAEnvironment.htm");
	}

	private void SSAEnvironmentForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling keeps the form out of question-mark help mode. Here the help page opens
		// whichever tab is selected.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Properties_SSAEnvironment.htm");
	}
}
