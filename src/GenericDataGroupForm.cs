/*
 * A dialog that edits a TreeEntry's name, note and parent-group index against a FaultTreeModel. On
 * load it fills the text boxes, plus a sorted parent list holding the not-set label and every
 * generic data group name. Choosing a parent writes the matching group index into the entry at
 * once. OK writes the trimmed name and note into the entry, rejects a name that another group
 * already holds, and closes with OK only if the entry validates.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

class GenericDataGroupForm : Form
{
	private TreeEntry itemClass;
	private FaultTreeModel project;
	/// <summary>
	/// Position of the edited group in the model, or -1; it lets a group keep its own name and,
	/// when not -1, locks the parent list.
	/// </summary>
	private int id;

	private IContainer components;
	private TabControl tabControl1;
	private TabPage tabPage1;
	private Label descriptionLabel;
	private Label parentLabel;
	private TextBox description;
	private ComboBox parent;
	private TextBox idTextBox;
	private Label idLabel;
	private Button cancel;
	private Button ok;

	public GenericDataGroupForm(FaultTreeModel p,int i,TreeEntry c)
	{
		InitializeComponent();

		Service.SetFormLanguage(this, false);

		project = p;
		id = i;
		itemClass = c;
	}

	private void GenericDataGroupForm_Load(object sender, EventArgs e)
	{
		updateFormItems(0);
	}

	//Update all
	private void updateFormItems(int mode)
	{
		if(mode == 0)
		{
			this.idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			if(itemClass.Note.Length > 0)
				this.Text = this.Text + " - "+itemClass.Name+" : "+itemClass.Note;
			else
				this.Text = this.Text + " - "+itemClass.Name ;
			if(project.UseCustomPalette)
				idTextBox.CharacterCasing = CharacterCasing.Upper;
		}
		if(mode == 0 || mode == 1)
		{
			this.idTextBox.Text = itemClass.Name;
			this.description.Text = itemClass.Note;
		}
		if(mode == 0 || mode == 2)
		{
			this.parent.BeginUpdate();
			this.parent.Items.Clear();
			this.parent.Items.Add(ValueConverter.GetNotSetLabel());
			for(int i=0;i<project.GenericDataGroupCount();i++)
			{
				TreeEntry tmp = project.GetGenericDataGroup(i);
				this.parent.Items.Add(tmp.Name);
			}
			int index = -1;
			// The list is sorted, so the selection is found by text, not by group index.
			if(itemClass.Index == -1)
				index = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
			else
			{
				TreeEntry tmp = project.GetGenericDataGroup(itemClass.Index);
				index = this.parent.FindStringExact(tmp.Name);
			}
			this.parent.SelectedIndex = index;
			if(id != -1)
			{
				this.parent.Enabled = false;
				this.parentLabel.Enabled = false;
			}
			this.parent.EndUpdate();
		}
	}

	private void ok_Click(object sender, System.EventArgs e)
	{
		this.itemClass.Name = idTextBox.Text.Trim();
		this.itemClass.Note = description.Text.Trim();
		// Editing group 3 and keeping its name finds 3, equal to id, so it passes; finding 5 means
		// another group owns the name.
		int a = this.project.FindGenericDataGroup(this.itemClass.Name);
		if(a != -1)
		{
			if(this.id != a)
			{
				MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"),Translator.Translate("Error Message"),MessageBoxButtons.OK);
				return;
			}
		}
		// If validation fails, no result is set and the dialog stays open.
		if(itemClass.Validate())
			this.DialogResult = DialogResult.OK;
	}

	private void parent_Click(object sender, System.EventArgs e)
	{
		string a = "";
		if(this.parent.SelectedIndex >= 0)
		{
			a = (string)this.parent.Items[this.parent.SelectedIndex];
		}	
		// Maps the chosen text back to a group index through the model, since sorted list
		// positions don't match group indices.
		int gid = this.project.FindGenericDataGroup(a);
		if(gid != itemClass.Index)
		{
			itemClass.Index = gid;
		}	
	}

	private void GenericDataGroupForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}

	private void GenericDataGroupForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling stops the help button from entering the question-mark cursor mode; help opens
		// directly instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
			components.Dispose();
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
		this.idTextBox = new TextBox();
		this.idLabel = new Label();
		this.cancel = new Button();
		this.ok = new Button();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.SuspendLayout();

		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Location = new Point(11, 11);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new Size(461, 187);
		this.tabControl1.TabIndex = 0;

		this.tabPage1.Controls.Add(this.descriptionLabel);
		this.tabPage1.Controls.Add(this.parentLabel);
		this.tabPage1.Controls.Add(this.description);
		this.tabPage1.Controls.Add(this.parent);
		this.tabPage1.Controls.Add(this.idTextBox);
		this.tabPage1.Controls.Add(this.idLabel);
		this.tabPage1.Location = new Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new Padding(3);
		this.tabPage1.Size = new Size(453, 161);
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
		this.parent.SelectedIndexChanged += new EventHandler(this.parent_Click);

		this.idTextBox.Location = new Point(81, 28);
		this.idTextBox.Name = "id";
		this.idTextBox.Size = new Size(342, 20);
		this.idTextBox.TabIndex = 0;

		this.idLabel.Location = new Point(18, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(60, 13);
		this.idLabel.TabIndex = 3;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;

		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(393, 211);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 2;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;

		this.ok.Location = new Point(312, 211);
		this.ok.Name = "ok";
		this.ok.Size = new Size(75, 23);
		this.ok.TabIndex = 1;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new EventHandler(this.ok_Click);

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(483, 247);
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.ok);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "GenericDataGroupForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Generic Data Group Properties";
		this.Load += new EventHandler(this.GenericDataGroupForm_Load);
		this.HelpButtonClicked += new CancelEventHandler(this.GenericDataGroupForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(this.GenericDataGroupForm_HelpRequested);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.ResumeLayout(false);
	}
}
