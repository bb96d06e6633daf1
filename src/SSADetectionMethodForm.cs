/*
 * Modal dialog that edits the ID, description and type of one detection method item in a
 * FaultTreeModel. On Load, UpdateControls(0) sets the limits and the title and fills each control
 * from the item. Choosing a type changes item.ParentIndex at once. OK writes the trimmed text into
 * the item, rejects an ID that another index already uses, and closes only when the item
 * validates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Reporting;
using Reporting.Helpers;

using ProjectLibrary;

internal class SSADetectionMethodForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;

    private TabControl tabControl1;
    private TabPage generalTab;

    private Label failureDistributionLabel;
    private ComboBox type;

    private TextBox idTextBox;
    private Label idLabel;
    private Label descriptionLabel;
    private TextBox description;
    private Button cancel;
    private Button okButton;

    /// <summary>
    /// The item is edited in place. itemIndex lets the item's own unchanged ID pass the duplicate
    /// check.
    /// </summary>
    private ProjectTreeItem item;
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
        this.failureDistributionLabel = new System.Windows.Forms.Label();
        this.type = new System.Windows.Forms.ComboBox();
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
        this.tabControl1.TabIndex = 17;
        this.tabControl1.TabStop = false;
        // 
        // generalTab
        // 
        this.generalTab.Controls.Add(this.failureDistributionLabel);
        this.generalTab.Controls.Add(this.type);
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
        // failureDistributionLabel
        // 
        this.failureDistributionLabel.Location = new System.Drawing.Point(12, 57);
        this.failureDistributionLabel.Name = "failureDistributionLabel";
        this.failureDistributionLabel.Size = new System.Drawing.Size(66, 13);
        this.failureDistributionLabel.TabIndex = 9;
        this.failureDistributionLabel.Text = "Type:";
        this.failureDistributionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // type
        // 
        this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.type.FormattingEnabled = true;
        this.type.Location = new System.Drawing.Point(81, 54);
        this.type.MaxDropDownItems = 16;
        this.type.Name = "type";
        this.type.Size = new System.Drawing.Size(342, 21);
        this.type.Sorted = true;
        this.type.TabIndex = 1;
        this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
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
        this.descriptionLabel.Location = new System.Drawing.Point(3, 84);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(75, 13);
        this.descriptionLabel.TabIndex = 5;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // description
        // 
        this.description.Location = new System.Drawing.Point(81, 81);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(342, 60);
        this.description.TabIndex = 2;
        // 
        // cancel
        // 
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(394, 286);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 19;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(313, 286);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 18;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // SSADetectionMethodForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(482, 316);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SSADetectionMethodForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Detection Method Properties";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSADetectionMethodForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.SSADetectionMethodForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSADetectionMethodForm_HelpRequested);
        this.tabControl1.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.ResumeLayout(false);

	}

	public SSADetectionMethodForm(FaultTreeModel projectModel, int index, ProjectTreeItem detectionMethod)
	{
		InitializeComponent();

        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        model = projectModel;
        itemIndex = index;
        item = detectionMethod;
	}

	private void SSADetectionMethodForm_Load(object sender, System.EventArgs e)
	{
		UpdateControls(0);
	}

	/// <summary>
	/// Section 0 is the first fill: limits, upper-case IDs when UseCustomPalette is set, and the
	/// title. Section 1 refills the text boxes, and section 2 rebuilds the type list.
	/// </summary>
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
		}
		if (section == 0 || section == 2)
		{
            type.BeginUpdate();
			type.Items.Clear();
			type.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < model.SsaDetectionMethodTypeCount(); i++)
			{
                ItemRecord bus = model.GetSsaDetectionMethodType(i);
				type.Items.Add(bus.Name);
			}
            // The not-set entry stands for ParentIndex -1. A name that is not found leaves index
            // -1, which clears the selection.
            int index = -1;
            if (item.ParentIndex == -1)
            {
                index = type.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                ItemRecord bus = model.GetSsaDetectionMethodType(item.ParentIndex); 
                index = type.FindStringExact(bus.Name);
            }
			type.SelectedIndex = index;
			type.EndUpdate();
		}
	}

	private void okButton_Click(object sender, System.EventArgs e)
	{
		item.Name = idTextBox.Text.Trim();
		item.Description = description.Text.Trim();

		// IDs are checked for uniqueness through the detection method lookup.
		int existingIndex = model.FindSsaDetectionMethodIndex(item.Name);
		// A duplicate shows the message and leaves the dialog open.
		if (((existingIndex != -1) && (this.itemIndex != existingIndex)) && (existingIndex != -1))
		{
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else if (item.Validate())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void type_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		string text = "";
		if (this.type.SelectedIndex >= 0)
		{
			text = (string)this.type.Items[this.type.SelectedIndex];
		}
		// The list is sorted, so the bus is found by name, not by list position; the not-set label
		// maps to whatever FindSsaDetectionMethodTypeIndex returns for it.
		int busIndex = model.FindSsaDetectionMethodTypeIndex(text);
		if (busIndex != item.ParentIndex)
		{
			item.ParentIndex = busIndex;
		}
	}

	private void SSADetectionMethodForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		if (this.tabControl1.SelectedTab == this.generalTab)
		{
			HelpLauncher.ShowHelp("Properties_SSADetectionMethod.htm");
		}
	}

	private void SSADetectionMethodForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling keeps the form out of question-mark help mode, so the button opens the page
		// directly.
		e.Cancel = true;
		if (this.tabControl1.SelectedTab == this.generalTab)
		{
			HelpLauncher.ShowHelp("Properties_SSADetectionMethod.htm");
		}
	}
}
