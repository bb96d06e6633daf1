/*
 * Edits one detection method type record's ID, description and parent. The constructor stores the
 * model, the record and its index, and Load then fills every field and the parent list through
 * UpdateControls. Choosing a parent writes that entry's model index into item.Position as soon as
 * the selection changes. OK copies the trimmed text back into the record and closes the dialog
 * only if no other entry already uses the ID and the record validates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class SSADetectionMethodTypeForm : Form
{
	private IContainer components;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private Label descriptionLabel;

	private TextBox description;

	private Label parentLabel;

	private ComboBox parent;

	private TextBox id;

	private Label idLabel;

	private Button cancel;

	private Button ok;

	private ItemRecord item;

	private FaultTreeModel model;

	/// <summary>
	/// The record's own index in the model, or -1. It is compared with the result of the duplicate
	/// lookup in ok_Click, and any value other than -1 locks the parent choice.
	/// </summary>
	private int itemIndex;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		tabControl1 = new TabControl();
		tabPage1 = new TabPage();
		descriptionLabel = new Label();
		description = new TextBox();
		parentLabel = new Label();
		parent = new ComboBox();
		id = new TextBox();
		idLabel = new Label();
		cancel = new Button();
		ok = new Button();
		tabControl1.SuspendLayout();
		tabPage1.SuspendLayout();
		SuspendLayout();
		tabControl1.Controls.Add(tabPage1);
		tabControl1.Location = new Point(12, 12);
		tabControl1.Name = "tabControl1";
		tabControl1.SelectedIndex = 0;
		tabControl1.Size = new Size(461, 268);
		tabControl1.TabIndex = 26;
		tabControl1.TabStop = false;
		tabPage1.Controls.Add(descriptionLabel);
		tabPage1.Controls.Add(description);
		tabPage1.Controls.Add(parentLabel);
		tabPage1.Controls.Add(parent);
		tabPage1.Controls.Add(id);
		tabPage1.Controls.Add(idLabel);
		tabPage1.Location = new Point(4, 22);
		tabPage1.Name = "tabPage1";
		tabPage1.Padding = new Padding(3);
		tabPage1.Size = new Size(453, 242);
		tabPage1.TabIndex = 0;
		tabPage1.Text = "General";
		tabPage1.UseVisualStyleBackColor = true;
		descriptionLabel.Location = new Point(0, 84);
		descriptionLabel.Name = "descriptionLabel";
		descriptionLabel.Size = new Size(78, 13);
		descriptionLabel.TabIndex = 15;
		descriptionLabel.Text = "Description:";
		descriptionLabel.TextAlign = ContentAlignment.TopRight;
		description.Location = new Point(81, 81);
		description.Multiline = true;
		description.Name = "description";
		description.Size = new Size(342, 60);
		description.TabIndex = 2;
		parentLabel.Location = new Point(6, 57);
		parentLabel.Name = "parentLabel";
		parentLabel.Size = new Size(72, 13);
		parentLabel.TabIndex = 13;
		parentLabel.Text = "Parent:";
		parentLabel.TextAlign = ContentAlignment.TopRight;
		parent.DropDownStyle = ComboBoxStyle.DropDownList;
		parent.FormattingEnabled = true;
		parent.Location = new Point(81, 54);
		parent.MaxDropDownItems = 16;
		parent.Name = "parent";
		parent.Size = new Size(342, 21);
		parent.Sorted = true;
		parent.TabIndex = 1;
		parent.SelectedIndexChanged += parent_SelectedIndexChanged;
		id.Location = new Point(81, 28);
		id.Name = "id";
		id.Size = new Size(342, 20);
		id.TabIndex = 0;
		idLabel.Location = new Point(25, 31);
		idLabel.Name = "idLabel";
		idLabel.Size = new Size(53, 13);
		idLabel.TabIndex = 3;
		idLabel.Text = "ID:";
		idLabel.TextAlign = ContentAlignment.TopRight;
		cancel.DialogResult = DialogResult.Cancel;
		cancel.Location = new Point(394, 286);
		cancel.Name = "cancel";
		cancel.Size = new Size(75, 23);
		cancel.TabIndex = 28;
		cancel.Text = "Cancel";
		cancel.UseVisualStyleBackColor = true;
		ok.Location = new Point(313, 286);
		ok.Name = "ok";
		ok.Size = new Size(75, 23);
		ok.TabIndex = 27;
		ok.Text = "OK";
		ok.UseVisualStyleBackColor = true;
		ok.Click += ok_Click;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(486, 315);
		base.Controls.Add(tabControl1);
		base.Controls.Add(cancel);
		base.Controls.Add(ok);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "SSADetectionMethodTypeForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		Text = "Detection Method Type Properties";
		HelpButtonClicked += SSADetectionMethodTypeForm_HelpButtonClicked;
		base.Load += SSADetectionMethodTypeForm_Load;
		base.HelpRequested += SSADetectionMethodTypeForm_HelpRequested;
		tabControl1.ResumeLayout(false);
		tabPage1.ResumeLayout(false);
		tabPage1.PerformLayout();
		ResumeLayout(false);
	}

	public SSADetectionMethodTypeForm(FaultTreeModel model, int index, ItemRecord item)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, lookForParentMethodName: false);
		this.model = model;
		itemIndex = index;
		this.item = item;
	}

	private void SSADetectionMethodTypeForm_Load(object sender, EventArgs e)
	{
		UpdateControls(0);
	}

	/// <summary>
	/// The part argument picks what to refresh: 0 refreshes everything, including the length limits
	/// and caption, 1 refreshes only the two text boxes, and 2 refreshes only the parent list.
	/// </summary>
	private void UpdateControls(int part)
	{
		if (part == 0)
		{
			id.MaxLength = ProjectDataManager.DefaultWidth;
			if (model.UseCustomPalette)
			{
				id.CharacterCasing = CharacterCasing.Upper;
			}
			description.MaxLength = ProjectDataManager.MaxStringLength;
			if (item.Notes.Length > 0)
			{
				SSADetectionMethodTypeForm form = this;
				string[] obj = new string[5] { Text, " - ", null, null, null };
				obj[2] = item.Name;
				obj[3] = " : ";
				obj[4] = item.Notes;
				form.Text = string.Concat(obj);
			}
			else
			{
				Text = Text + " - " + item.Name;
			}
		}
		if (part == 0 || part == 1)
		{
			id.Text = item.Name;
			description.Text = item.Notes;
		}
		if (part != 0 && part != 2)
		{
			return;
		}
		parent.BeginUpdate();
		// The list is sorted, so items are later found by exact text rather than by their model
		// index.
		parent.Items.Clear();
		parent.Items.Add(ValueConverter.GetNotSetLabel());
		for (int i = 0; i < model.SsaDetectionMethodTypeCount(); i++)
		{
			ItemRecord bus = model.GetSsaDetectionMethodType(i);
			parent.Items.Add(bus.Name);
		}
		// If the name is not found, FindStringExact returns -1 and the list is left with no
		// selection.
		int selectedIndex = -1;
		if (item.Position == -1)
		{
			selectedIndex = parent.FindStringExact(ValueConverter.GetNotSetLabel());
		}
		else
		{
			ItemRecord current = model.GetSsaDetectionMethodType(item.Position);
			selectedIndex = parent.FindStringExact(current.Name);
		}
		parent.SelectedIndex = selectedIndex;
		if (itemIndex != -1)
		{
			parent.Enabled = false;
			parentLabel.Enabled = false;
		}
		parent.EndUpdate();
	}

	private void ok_Click(object sender, EventArgs e)
	{
		item.Name = id.Text.Trim();
		item.Notes = description.Text.Trim();
		int num = model.FindSsaDetectionMethodTypeIndex(item.Name);
		// When the match is the record's own index, the ID is unchanged and is allowed.
		if (num != -1 && itemIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else if (item.Validate())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void parent_SelectedIndexChanged(object sender, EventArgs e)
	{
		string text = "";
		// Setting SelectedIndex in UpdateControls also raises this handler. With no selection, the
		// empty string is looked up.
		if (parent.SelectedIndex >= 0)
		{
			text = (string)parent.Items[parent.SelectedIndex];
		}
		int num = model.FindSsaDetectionMethodTypeIndex(text);
		if (num != item.Position)
		{
			item.Position = num;
		}
	}

	private void SSADetectionMethodTypeForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}

	private void SSADetectionMethodTypeForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event skips the question-mark cursor mode, so the help page opens at
		// once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}
}
