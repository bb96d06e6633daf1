/*
 * Dialog that edits one CCF model group's name, notes and parent, and writes the results into the
 * ProjectItem it is given. The constructor stores the model, the group's index and the group, and
 * Load then fills the controls through UpdateControls(0). Choosing a parent writes the group's
 * Position straight away. OK copies the trimmed ID and description into the group, rejects a name
 * that another group already uses, and closes with OK only when the group's Validate succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class CCFModelGroupForm : Form
{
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
		this.tabPage1 = new TabPage();
		this.descriptionLabel = new Label();
		this.parentLabel = new Label();
		this.description = new TextBox();
		this.parent = new ComboBox();
		this.id = new TextBox();
		this.idLabel = new Label();
		this.cancel = new Button();
		this.ok = new Button();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		base.SuspendLayout();
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Location = new Point(10, 10);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new Size(461, 201);
		this.tabControl1.TabIndex = 29;
		this.tabPage1.Controls.Add(this.descriptionLabel);
		this.tabPage1.Controls.Add(this.parentLabel);
		this.tabPage1.Controls.Add(this.description);
		this.tabPage1.Controls.Add(this.parent);
		this.tabPage1.Controls.Add(this.id);
		this.tabPage1.Controls.Add(this.idLabel);
		this.tabPage1.Location = new Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new Padding(3);
		this.tabPage1.Size = new Size(453, 175);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "General";
		this.tabPage1.UseVisualStyleBackColor = true;
		this.descriptionLabel.Location = new Point(0, 84);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new Size(78, 13);
		this.descriptionLabel.TabIndex = 28;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
		this.parentLabel.Location = new Point(6, 57);
		this.parentLabel.Name = "parentLabel";
		this.parentLabel.Size = new Size(72, 13);
		this.parentLabel.TabIndex = 13;
		this.parentLabel.Text = "Parent:";
		this.parentLabel.TextAlign = ContentAlignment.TopRight;
		this.description.Location = new Point(81, 81);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new Size(342, 60);
		this.description.TabIndex = 2;
		this.parent.DropDownStyle = ComboBoxStyle.DropDownList;
		this.parent.FormattingEnabled = true;
		this.parent.Location = new Point(81, 54);
		this.parent.MaxDropDownItems = 16;
		this.parent.Name = "parent";
		this.parent.Size = new Size(342, 21);
		this.parent.Sorted = true;
		this.parent.TabIndex = 1;
		this.parent.SelectedIndexChanged += this.parent_SelectedIndexChanged;
		this.id.Location = new Point(81, 28);
		this.id.Name = "id";
		this.id.Size = new Size(342, 20);
		this.id.TabIndex = 0;
		this.idLabel.Location = new Point(18, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(60, 13);
		this.idLabel.TabIndex = 3;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(396, 217);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 31;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Location = new Point(315, 217);
		this.ok.Name = "ok";
		this.ok.Size = new Size(75, 23);
		this.ok.TabIndex = 30;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += this.ok_Click;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(481, 250);
		base.Controls.Add(this.tabControl1);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "CCFModelGroupForm";
		this.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "CCF Model Group Properties";
		base.Load += this.CCFModelGroupForm_Load;
		this.HelpButtonClicked += this.CCFModelGroupForm_HelpButtonClicked;
		base.HelpRequested += this.CCFModelGroupForm_HelpRequested;
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// index is the group's position in the model, or -1. It lets the group match its own name in
	/// the duplicate check, and any value other than -1 locks the parent choice.
	/// </summary>
	public CCFModelGroupForm(FaultTreeModel model, int index, ProjectItem group)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.groupIndex = index;
		this.group = group;
	}

	private void CCFModelGroupForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// part selects what to refresh: 0 does everything, including the title and input limits; 1
	/// reloads only the ID and description; 2 only rebuilds the parent list.
	/// </summary>
	private void UpdateControls(int part)
	{
		if (part == 0)
		{
			this.id.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			if (this.group.Notes.Length > 0)
			{
				Form form = this;
				form.Text = string.Concat(new string[]
				{
					this.Text,
					" - ",
					this.group.Name,
					" : ",
					this.group.Notes
				});
			}
			else
			{
				this.Text = this.Text + " - " + this.group.Name;
			}
			if (this.model.UseCustomPalette)
			{
				this.id.CharacterCasing = CharacterCasing.Upper;
			}
		}
		if (part == 0 || part == 1)
		{
			this.id.Text = this.group.Name;
			this.description.Text = this.group.Notes;
		}
		if (part == 0 || part == 2)
		{
			this.parent.BeginUpdate();
			this.parent.Items.Clear();
			// The not-set entry stands for Position -1. The combo box is sorted, so this entry is
			// placed alphabetically among the group names rather than kept first.
			this.parent.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < this.model.CcfModelGroupCount(); i++)
			{
				ProjectItem item = this.model.GetCcfModelGroup(i);
				this.parent.Items.Add(item.Name);
			}
			int num;
			if (this.group.Position == -1)
			{
				num = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				ProjectItem parentGroup = this.model.GetCcfModelGroup(this.group.Position);
				num = this.parent.FindStringExact(parentGroup.Name);
			}
			// Setting the index raises parent_SelectedIndexChanged, which writes the looked-up
			// index back into group.Position.
			this.parent.SelectedIndex = num;
			if (this.groupIndex != -1)
			{
				this.parent.Enabled = false;
				this.parentLabel.Enabled = false;
			}
			this.parent.EndUpdate();
		}
	}

	private void ok_Click(object sender, EventArgs e)
	{
		this.group.Name = this.id.Text.Trim();
		this.group.Notes = this.description.Text.Trim();
		int num = this.model.FindCcfModelGroup(this.group.Name);
		// Example: when editing the group at index 3, a name found at 3 passes and one found at 5
		// is rejected; with groupIndex -1, any match is rejected.
		if (num != -1 && this.groupIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		if (this.group.Validate())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void parent_SelectedIndexChanged(object sender, EventArgs e)
	{
		string name = "";
		if (this.parent.SelectedIndex >= 0)
		{
			name = (string)this.parent.Items[this.parent.SelectedIndex];
		}
		int num = this.model.FindCcfModelGroup(name);
		if (num != this.group.Position)
		{
			this.group.Position = num;
		}
	}

	private void CCFModelGroupForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}

	private void CCFModelGroupForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the standard help-cursor mode, so the topic opens at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}

	private IContainer components;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private Label descriptionLabel;

	private Label parentLabel;

	private TextBox description;

	private ComboBox parent;

	private TextBox id;

	private Label idLabel;

	private Button cancel;

	private Button ok;

	private ProjectItem group;

	private FaultTreeModel model;

	private int groupIndex;
}
