/*
 * Edits one phrase's name, text and type in place. The constructor stores the model, the phrase
 * and its index, and Load fills the controls. Each change of the type selection writes the type
 * index straight into the phrase's ParentId. OK trims and writes the name and text, rejects a name
 * that another phrase index already holds, and closes with OK only when IsValid passes, so changes
 * made to the phrase remain even when the dialog closes another way.
 */
using System;
using System.Windows.Forms;

internal class SSAPhraseForm : Form
{
	private NodeData phrase;
	private FaultTreeModel model;
	/// <summary>
	/// Position of the edited phrase in the model; ok_Click uses it so that finding the phrase's
	/// own name does not count as a duplicate.
	/// </summary>
	private int phraseIndex;
	private System.ComponentModel.IContainer components;
	private TabControl tabControl1;
	private TabPage generalTab;
	private Label failureDistributionLabel;
	private ComboBox type;
	private TextBox id;
	private Label idLabel;
	private Label descriptionLabel;
	private TextBox text;
	private Button cancel;
	private Button ok;
	public SSAPhraseForm(FaultTreeModel model, int phraseIndex, NodeData phrase)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
		this.phraseIndex = phraseIndex;
		this.phrase = phrase;
	}
	private void SSAPhraseForm_Load(object sender, EventArgs e)
	{
		this.RefreshControls(0);
	}
	/// <summary>
	/// A part of 0 does everything, including the one-time limits and the title suffix; 1 reloads
	/// only the name and text; 2 only rebuilds the type list.
	/// </summary>
	private void RefreshControls(int part)
	{
		if (part == 0)
		{
			this.id.MaxLength = ProjectDataManager.DefaultWidth;
			if (this.model.UseCustomPalette)
			{
				this.id.CharacterCasing = CharacterCasing.Upper;
			}
			this.text.MaxLength = ProjectDataManager.RowLimit;
			if (this.phrase.Description.Length > 0)
			{
				this.Text = string.Concat(new string[]
				{
					this.Text,
					" - ",
					this.phrase.Name,
					" : ",
					this.phrase.Description
				});
			}
			else
			{
				this.Text = this.Text + " - " + this.phrase.Name;
			}
		}
		if (part == 0 || part == 1)
		{
			this.id.Text = this.phrase.Name;
			this.text.Text = this.phrase.Description;
		}
		if (part == 0 || part == 2)
		{
			this.type.BeginUpdate();
			this.type.Items.Clear();
			// The list is Sorted, so entry positions are alphabetical and do not match type
			// indices.
			this.type.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < this.model.SsaPhraseTypeCount(); i++)
			{
				TreeItemData item = this.model.GetSsaPhraseType(i);
				this.type.Items.Add(item.Label);
			}
			int num = -1;
			if (this.phrase.ParentId == -1)
			{
				num = this.type.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				TreeItemData selected = this.model.GetSsaPhraseType(this.phrase.ParentId);
				num = this.type.FindStringExact(selected.Label);
			}
			// An index of -1, for a label that is not found, leaves nothing selected. Setting the
			// index raises type_SelectedIndexChanged, which writes ParentId back.
			this.type.SelectedIndex = num;
			this.type.EndUpdate();
		}
	}
	private void ok_Click(object sender, EventArgs e)
	{
		this.phrase.Name = this.id.Text.Trim();
		this.phrase.Description = this.text.Text.Trim();
		int num = this.model.FindSsaPhraseIndex(this.phrase.Name);
		// With phraseIndex 3, a match at index 5 shows the error, while a match at 3 is the
		// phrase's own entry and passes.
		if (num != -1 && this.phraseIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else
		{
			// When IsValid fails, the dialog stays open with no message from this method.
			if (this.phrase.IsValid())
			{
				base.DialogResult = DialogResult.OK;
			}
		}
	}
	private void type_SelectedIndexChanged(object sender, EventArgs e)
	{
		string selectedLabel = "";
		if (this.type.SelectedIndex >= 0)
		{
			selectedLabel = (string)this.type.Items[this.type.SelectedIndex];
		}
		// Maps the label back to a type index, because combo positions differ from type indices.
		int num = this.model.FindSsaPhraseTypeIndex(selectedLabel);
		if (num != this.phrase.ParentId)
		{
			this.phrase.ParentId = num;
		}
	}
	private void SSAPhraseForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Properties_SSAPhrase.htm");
	}
	private void SSAPhraseForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling stops the default context-help cursor mode, so the help page opens at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Properties_SSAPhrase.htm");
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.tabControl1 = new TabControl();
		this.generalTab = new TabPage();
		this.failureDistributionLabel = new Label();
		this.type = new ComboBox();
		this.id = new TextBox();
		this.idLabel = new Label();
		this.descriptionLabel = new Label();
		this.text = new TextBox();
		this.cancel = new Button();
		this.ok = new Button();
		this.tabControl1.SuspendLayout();
		this.generalTab.SuspendLayout();
		base.SuspendLayout();
		this.tabControl1.Controls.Add(this.generalTab);
		this.tabControl1.Location = new System.Drawing.Point(12, 12);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(461, 268);
		this.tabControl1.TabIndex = 20;
		this.tabControl1.TabStop = false;
		this.generalTab.Controls.Add(this.failureDistributionLabel);
		this.generalTab.Controls.Add(this.type);
		this.generalTab.Controls.Add(this.id);
		this.generalTab.Controls.Add(this.idLabel);
		this.generalTab.Controls.Add(this.descriptionLabel);
		this.generalTab.Controls.Add(this.text);
		this.generalTab.Location = new System.Drawing.Point(4, 22);
		this.generalTab.Name = "generalTab";
		this.generalTab.Padding = new System.Windows.Forms.Padding(3);
		this.generalTab.Size = new System.Drawing.Size(453, 242);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = "General";
		this.generalTab.UseVisualStyleBackColor = true;
		this.failureDistributionLabel.Location = new System.Drawing.Point(12, 57);
		this.failureDistributionLabel.Name = "failureDistributionLabel";
		this.failureDistributionLabel.Size = new System.Drawing.Size(66, 13);
		this.failureDistributionLabel.TabIndex = 9;
		this.failureDistributionLabel.Text = "Type:";
		this.failureDistributionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.type.DropDownStyle = ComboBoxStyle.DropDownList;
		this.type.FormattingEnabled = true;
		this.type.Location = new System.Drawing.Point(81, 54);
		this.type.MaxDropDownItems = 16;
		this.type.Name = "type";
		this.type.Size = new System.Drawing.Size(342, 21);
		this.type.Sorted = true;
		this.type.TabIndex = 1;
		this.type.SelectedIndexChanged += new EventHandler(this.type_SelectedIndexChanged);
		this.id.Location = new System.Drawing.Point(81, 28);
		this.id.Name = "id";
		this.id.Size = new System.Drawing.Size(342, 20);
		this.id.TabIndex = 0;
		this.idLabel.Location = new System.Drawing.Point(15, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(63, 13);
		this.idLabel.TabIndex = 3;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.descriptionLabel.Location = new System.Drawing.Point(3, 84);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(75, 13);
		this.descriptionLabel.TabIndex = 5;
		this.descriptionLabel.Text = "Text:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.text.Location = new System.Drawing.Point(81, 81);
		this.text.Multiline = true;
		this.text.Name = "text";
		this.text.Size = new System.Drawing.Size(342, 46);
		this.text.TabIndex = 2;
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(394, 286);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 22;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Location = new System.Drawing.Point(313, 286);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 21;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new EventHandler(this.ok_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(484, 316);
		base.Controls.Add(this.tabControl1);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "SSAPhraseForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Phrase Properties";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSAPhraseForm_HelpButtonClicked);
		base.Load += new EventHandler(this.SSAPhraseForm_Load);
		base.HelpRequested += new HelpEventHandler(this.SSAPhraseForm_HelpRequested);
		this.tabControl1.ResumeLayout(false);
		this.generalTab.ResumeLayout(false);
		this.generalTab.PerformLayout();
		base.ResumeLayout(false);
	}
}
