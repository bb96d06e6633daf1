/*
 * Dialog that edits one FolderItem of a FaultTreeModel in place: an ID, a description, an optional
 * document group and a hyperlink to a file or web address. Load fills every control through
 * UpdateControls(0), and later handlers refresh only their own part. Changing the group selection
 * writes the group index into the folder at once. The text fields are written back only by OK,
 * which rejects an ID that another entry already uses, or, for the hyperlink alone, by activating
 * it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class SSADocumentForm : Form
{
	public SSADocumentForm(FaultTreeModel model, int index, FolderItem folder)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.index = index;
		this.folder = folder;
	}

	private void SSADocumentForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// part selects what to refresh: 0 for everything, 1 for ID and description, 2 for the group
	/// list, 3 for the hyperlink. Only part 0 sets length limits and appends the folder name to the
	/// title, so it must run just once.
	/// </summary>
	private void UpdateControls(int part)
	{
		if (part == 0)
		{
			this.idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
			if (this.model.UseCustomPalette)
			{
				this.idTextBox.CharacterCasing = CharacterCasing.Upper;
			}
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			if (this.folder.Description.Length > 0)
			{
				this.Text = string.Concat(new string[]
				{
					this.Text,
					" - ",
					this.folder.Name,
					" : ",
					this.folder.Description
				});
			}
			else
			{
				this.Text = this.Text + " - " + this.folder.Name;
			}
		}
		if (part == 0 || part == 1)
		{
			this.idTextBox.Text = this.folder.Name;
			this.description.Text = this.folder.Description;
		}
		if (part == 0 || part == 2)
		{
			// The combo is sorted, so its positions do not match the model's group indices, and
			// the selection is found by label instead. Position -1 selects the not-set entry.
			// Assigning SelectedIndex raises group_SelectedIndexChanged when the index changes.
			this.group.BeginUpdate();
			this.group.Items.Clear();
			this.group.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < this.model.SsaDocumentGroupCount(); i++)
			{
				TreeItemRecord marker = this.model.GetSsaDocumentGroup(i);
				this.group.Items.Add(marker.Label);
			}
			int selectedIndex = -1;
			if (this.folder.Position == -1)
			{
				selectedIndex = this.group.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				TreeItemRecord selectedMarker = this.model.GetSsaDocumentGroup(this.folder.Position);
				selectedIndex = this.group.FindStringExact(selectedMarker.Label);
			}
			this.group.SelectedIndex = selectedIndex;
			this.group.EndUpdate();
		}
		if (part == 0 || part == 3)
		{
			this.hyperlink.Text = this.folder.Code;
		}
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		this.folder.Name = this.idTextBox.Text.Trim();
		this.folder.Description = this.description.Text.Trim();
		this.folder.Code = this.hyperlink.Text.Trim();
		// The folder is updated before this check so that Validate sees the new values. A match at
		// this entry's own index is allowed, but a match at any other index means a duplicate, so
		// the dialog shows an error and stays open.
		int num = this.model.FindSsaDocumentIndex(this.folder.Name);
		if (num != -1 && this.index != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// DialogResult is set only when validation passes; otherwise the dialog stays open.
		if (this.folder.Validate())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void group_SelectedIndexChanged(object sender, EventArgs e)
	{
		string groupName = "";
		if (this.group.SelectedIndex >= 0)
		{
			groupName = (string)this.group.Items[this.group.SelectedIndex];
		}
		// Maps the selected label back to a group index in the model. An empty label is passed
		// when nothing is selected.
		int num = this.model.FindSsaDocumentGroupIndex(groupName);
		if (num != this.folder.Position)
		{
			this.folder.Position = num;
		}
	}

	private void button3_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		// With CheckFileExists off, a typed path to a file that does not exist is still accepted.
		// The text box is refreshed only when the path differs from the stored one.
		openFileDialog.CheckFileExists = false;
		if (openFileDialog.ShowDialog() == DialogResult.OK && this.folder.Code != openFileDialog.FileName)
		{
			this.folder.Code = openFileDialog.FileName;
			this.UpdateControls(3);
		}
	}

	private void button4_Click(object sender, EventArgs e)
	{
		Process process = new Process();
		process.StartInfo.FileName = "http://www.software-vendor.example";
		process.Start();
	}

	private void button5_Click(object sender, EventArgs e)
	{
		// The text is stored before launching, so it is kept even if the launch fails; launch
		// errors are shown in a dialog instead of propagating.
		this.folder.Code = this.hyperlink.Text.Trim();
		try
		{
			Process process = new Process();
			process.StartInfo.FileName = this.folder.Code;
			process.Start();
		}
		catch (Exception exception)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	private void SSADocumentForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Properties_SSADocument.htm");
	}

	private void SSADocumentForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the default context-help cursor and shows the help page
		// directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Properties_SSADocument.htm");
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
		this.group = new ComboBox();
		this.idTextBox = new TextBox();
		this.idLabel = new Label();
		this.descriptionLabel = new Label();
		this.description = new TextBox();
		this.hyperlinkTab = new TabPage();
		this.label1 = new Label();
		this.button5 = new Button();
		this.button4 = new Button();
		this.button3 = new Button();
		this.hyperlink = new TextBox();
		this.cancel = new Button();
		this.okButton = new Button();
		this.tabControl1.SuspendLayout();
		this.generalTab.SuspendLayout();
		this.hyperlinkTab.SuspendLayout();
		base.SuspendLayout();
		this.tabControl1.Controls.Add(this.generalTab);
		this.tabControl1.Controls.Add(this.hyperlinkTab);
		this.tabControl1.Location = new Point(12, 12);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new Size(461, 268);
		this.tabControl1.TabIndex = 14;
		this.tabControl1.TabStop = false;
		this.generalTab.Controls.Add(this.failureDistributionLabel);
		this.generalTab.Controls.Add(this.group);
		this.generalTab.Controls.Add(this.idTextBox);
		this.generalTab.Controls.Add(this.idLabel);
		this.generalTab.Controls.Add(this.descriptionLabel);
		this.generalTab.Controls.Add(this.description);
		this.generalTab.Location = new Point(4, 22);
		this.generalTab.Name = "generalTab";
		this.generalTab.Padding = new Padding(3);
		this.generalTab.Size = new Size(453, 242);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = "General";
		this.generalTab.UseVisualStyleBackColor = true;
		this.failureDistributionLabel.Location = new Point(12, 57);
		this.failureDistributionLabel.Name = "failureDistributionLabel";
		this.failureDistributionLabel.Size = new Size(66, 13);
		this.failureDistributionLabel.TabIndex = 9;
		this.failureDistributionLabel.Text = "Group:";
		this.failureDistributionLabel.TextAlign = ContentAlignment.TopRight;
		this.group.DropDownStyle = ComboBoxStyle.DropDownList;
		this.group.FormattingEnabled = true;
		this.group.Location = new Point(81, 54);
		this.group.MaxDropDownItems = 16;
		this.group.Name = "group";
		this.group.Size = new Size(342, 21);
		this.group.Sorted = true;
		this.group.TabIndex = 1;
		this.group.SelectedIndexChanged += this.group_SelectedIndexChanged;
		this.idTextBox.Location = new Point(81, 28);
		this.idTextBox.Name = "id";
		this.idTextBox.Size = new Size(342, 20);
		this.idTextBox.TabIndex = 0;
		this.idLabel.Location = new Point(15, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(63, 13);
		this.idLabel.TabIndex = 3;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;
		this.descriptionLabel.Location = new Point(3, 84);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new Size(75, 13);
		this.descriptionLabel.TabIndex = 5;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
		this.description.Location = new Point(81, 81);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new Size(342, 46);
		this.description.TabIndex = 2;
		this.hyperlinkTab.Controls.Add(this.label1);
		this.hyperlinkTab.Controls.Add(this.button5);
		this.hyperlinkTab.Controls.Add(this.button4);
		this.hyperlinkTab.Controls.Add(this.button3);
		this.hyperlinkTab.Controls.Add(this.hyperlink);
		this.hyperlinkTab.Location = new Point(4, 22);
		this.hyperlinkTab.Name = "hyperlinkTab";
		this.hyperlinkTab.Size = new Size(453, 242);
		this.hyperlinkTab.TabIndex = 1;
		this.hyperlinkTab.Text = "Hyperlink";
		this.hyperlinkTab.UseVisualStyleBackColor = true;
		this.label1.AutoSize = true;
		this.label1.Location = new Point(20, 20);
		this.label1.Name = "label1";
		this.label1.Size = new Size(54, 13);
		this.label1.TabIndex = 52;
		this.label1.Text = "Hyperlink:";
		this.button5.Location = new Point(21, 205);
		this.button5.Name = "button5";
		this.button5.Size = new Size(165, 24);
		this.button5.TabIndex = 51;
		this.button5.Text = "Activate Hyperlink...";
		this.button5.UseVisualStyleBackColor = true;
		this.button5.Click += this.button5_Click;
		this.button4.Location = new Point(21, 146);
		this.button4.Name = "button4";
		this.button4.Size = new Size(165, 24);
		this.button4.TabIndex = 50;
		this.button4.Text = "Browse for web page...";
		this.button4.UseVisualStyleBackColor = true;
		this.button4.Click += this.button4_Click;
		this.button3.Location = new Point(21, 116);
		this.button3.Name = "button3";
		this.button3.Size = new Size(165, 24);
		this.button3.TabIndex = 49;
		this.button3.Text = "Browse for file...";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += this.button3_Click;
		this.hyperlink.Location = new Point(21, 37);
		this.hyperlink.Multiline = true;
		this.hyperlink.Name = "hyperlink";
		this.hyperlink.Size = new Size(401, 72);
		this.hyperlink.TabIndex = 47;
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(394, 286);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 16;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Location = new Point(313, 286);
		this.okButton.Name = "ok";
		this.okButton.Size = new Size(75, 23);
		this.okButton.TabIndex = 15;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += this.okButton_Click;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(484, 317);
		base.Controls.Add(this.tabControl1);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.okButton);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "SSADocumentForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Document Properties";
		base.HelpButtonClicked += this.SSADocumentForm_HelpButtonClicked;
		base.Load += this.SSADocumentForm_Load;
		base.HelpRequested += this.SSADocumentForm_HelpRequested;
		this.tabControl1.ResumeLayout(false);
		this.generalTab.ResumeLayout(false);
		this.generalTab.PerformLayout();
		this.hyperlinkTab.ResumeLayout(false);
		this.hyperlinkTab.PerformLayout();
		base.ResumeLayout(false);
	}

	private FolderItem folder;

	private FaultTreeModel model;

	/// <summary>
	/// Position of this folder in the model, used to tell its own ID apart from a duplicate.
	/// </summary>
	private int index;

	private IContainer components;

	private TabControl tabControl1;

	private TabPage generalTab;

	private Label failureDistributionLabel;

	private ComboBox group;

	private TextBox idTextBox;

	private Label idLabel;

	private Label descriptionLabel;

	private TextBox description;

	private Button cancel;

	private Button okButton;

	private TabPage hyperlinkTab;

	private Label label1;

	private Button button5;

	private Button button4;

	private Button button3;

	private TextBox hyperlink;
}
