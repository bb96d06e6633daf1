/*
 * Edits one primary event group item in a dialog. The constructor stores the model, the group's
 * index and the item. The Load event fills every control through UpdateDisplay(0). OK copies the
 * fields back into the same item and refuses a name that another group already uses. Choosing a
 * parent writes that parent's index into the item as soon as the selection changes, not when OK is
 * pressed.
 */
using System;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class PrimaryEventGroupForm : Form
{
	private System.ComponentModel.IContainer components = null;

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

	private Label label9;

	private ComboBox category;

	private CheckBox disjoint;

	private TreeItem2 groupItem;

	private FaultTreeModel model;

	/// <summary>
	/// Index of the group being edited, or -1; any other value disables the parent choice.
	/// </summary>
	private int groupIndex;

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
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.disjoint = new System.Windows.Forms.CheckBox();
		this.label9 = new System.Windows.Forms.Label();
		this.category = new System.Windows.Forms.ComboBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.parentLabel = new System.Windows.Forms.Label();
		this.description = new System.Windows.Forms.TextBox();
		this.parent = new System.Windows.Forms.ComboBox();
		this.id = new System.Windows.Forms.TextBox();
		this.idLabel = new System.Windows.Forms.Label();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		base.SuspendLayout();
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Location = new System.Drawing.Point(10, 10);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(461, 239);
		this.tabControl1.TabIndex = 32;
		this.tabPage1.Controls.Add(this.disjoint);
		this.tabPage1.Controls.Add(this.label9);
		this.tabPage1.Controls.Add(this.category);
		this.tabPage1.Controls.Add(this.descriptionLabel);
		this.tabPage1.Controls.Add(this.parentLabel);
		this.tabPage1.Controls.Add(this.description);
		this.tabPage1.Controls.Add(this.parent);
		this.tabPage1.Controls.Add(this.id);
		this.tabPage1.Controls.Add(this.idLabel);
		this.tabPage1.Location = new System.Drawing.Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new System.Drawing.Size(453, 213);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "General";
		this.tabPage1.UseVisualStyleBackColor = true;
		this.disjoint.AutoSize = true;
		this.disjoint.Location = new System.Drawing.Point(81, 174);
		this.disjoint.Name = "disjoint";
		this.disjoint.Size = new System.Drawing.Size(60, 17);
		this.disjoint.TabIndex = 4;
		this.disjoint.Text = "Disjoint";
		this.disjoint.UseVisualStyleBackColor = true;
		this.label9.Location = new System.Drawing.Point(3, 150);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(75, 13);
		this.label9.TabIndex = 30;
		this.label9.Text = "Category:";
		this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.category.FormattingEnabled = true;
		this.category.Location = new System.Drawing.Point(81, 147);
		this.category.MaxDropDownItems = 16;
		this.category.Name = "category";
		this.category.Size = new System.Drawing.Size(342, 21);
		this.category.TabIndex = 3;
		this.descriptionLabel.Location = new System.Drawing.Point(0, 84);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(78, 13);
		this.descriptionLabel.TabIndex = 28;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.parentLabel.Location = new System.Drawing.Point(6, 57);
		this.parentLabel.Name = "parentLabel";
		this.parentLabel.Size = new System.Drawing.Size(72, 13);
		this.parentLabel.TabIndex = 13;
		this.parentLabel.Text = "Parent:";
		this.parentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.description.Location = new System.Drawing.Point(81, 81);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(342, 60);
		this.description.TabIndex = 2;
		this.parent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.parent.FormattingEnabled = true;
		this.parent.Location = new System.Drawing.Point(81, 54);
		this.parent.MaxDropDownItems = 16;
		this.parent.Name = "parent";
		this.parent.Size = new System.Drawing.Size(342, 21);
		this.parent.Sorted = true;
		this.parent.TabIndex = 1;
		this.parent.SelectedIndexChanged += new System.EventHandler(parent_SelectedIndexChanged);
		this.id.Location = new System.Drawing.Point(81, 28);
		this.id.Name = "id";
		this.id.Size = new System.Drawing.Size(342, 20);
		this.id.TabIndex = 0;
		this.idLabel.Location = new System.Drawing.Point(18, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(60, 13);
		this.idLabel.TabIndex = 3;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(392, 259);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 34;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Location = new System.Drawing.Point(311, 259);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 33;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new System.EventHandler(ok_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(481, 292);
		base.Controls.Add(this.tabControl1);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "PrimaryEventGroupForm";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Primary Event Group Properties";
		base.Load += new System.EventHandler(PrimaryEventGroupForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(PrimaryEventGroupForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(PrimaryEventGroupForm_HelpRequested);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		base.ResumeLayout(false);
	}

	public PrimaryEventGroupForm(FaultTreeModel faultTreeModel, int index, TreeItem2 item)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
		model = faultTreeModel;
		groupIndex = index;
		groupItem = item;
	}

	private void PrimaryEventGroupForm_Load(object sender, EventArgs e)
	{
		UpdateDisplay(0);
	}

	/// <summary>
	/// Section 0 fills everything, including the title suffix and the length limits; 1 to 4 refresh
	/// only the ID and description, the parent list, the category list or the disjoint box.
	/// </summary>
	private void UpdateDisplay(int section)
	{
		if (section == 0)
		{
			id.MaxLength = ProjectDataManager.DefaultWidth;
			description.MaxLength = ProjectDataManager.MaxStringLength;
			if (groupItem.Description.Length > 0)
			{
				Text = Text + " - " + groupItem.Name + " : " + groupItem.Description;
			}
			else
			{
				Text = Text + " - " + groupItem.Name;
			}
			if (model.UseCustomPalette)
			{
				id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			}
		}
		if (section == 0 || section == 1)
		{
			id.Text = groupItem.Name;
			description.Text = groupItem.Description;
		}
		if (section == 0 || section == 2)
		{
			parent.BeginUpdate();
			parent.Items.Clear();
			// The not-set entry is added first, but the combo is sorted, so it need not stay at
			// position 0.
			parent.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < model.PrimaryEventGroupCount(); i++)
			{
				TreeItem2 item = model.GetPrimaryEventGroup(i);
				parent.Items.Add(item.Name);
			}
			int index = -1;
			// groupItem.Index holds the parent group's model index, with -1 meaning no parent. The
			// combo position is found by name because sorting breaks the link between model order
			// and list order.
			if (groupItem.Index == -1)
			{
				index = parent.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				TreeItem2 parentGroup = model.GetPrimaryEventGroup(groupItem.Index);
				index = parent.FindStringExact(parentGroup.Name);
			}
			// Setting SelectedIndex raises parent_SelectedIndexChanged, which writes the looked-up
			// index back into groupItem.
			parent.SelectedIndex = index;
			if (groupIndex != -1)
			{
				parent.Enabled = false;
				parentLabel.Enabled = false;
			}
			parent.EndUpdate();
		}
		if (section == 0 || section == 3)
		{
			category.BeginUpdate();
			category.Items.Clear();
			for (int j = 0; j < StartupManager.DefaultGridColumns; j++)
			{
				category.Items.Add(model.Tags[j]);
			}
			// Order is used directly as the position in the category list, which holds the first
			// StartupManager.DefaultGridColumns tags of the model.
			category.SelectedIndex = groupItem.Order;
			category.EndUpdate();
		}
		if (section == 0 || section == 4)
		{
			disjoint.Checked = groupItem.IsChecked;
		}
	}

	private void ok_Click(object sender, EventArgs e)
	{
		groupItem.Name = id.Text.Trim();
		groupItem.Description = description.Text.Trim();
		groupItem.IsChecked = disjoint.Checked;
		// Only positions 0 to 9 are stored; any other selection leaves Order unchanged.
		if (category.SelectedIndex >= 0 && category.SelectedIndex < 10)
		{
			groupItem.Order = category.SelectedIndex;
		}
		// The name is written to the item before this check. A group with the same name at another
		// index blocks closing. The OK button has no DialogResult of its own, so the dialog stays
		// open on this error or when CanDisplay returns false.
		int existing = model.FindPrimaryEventGroup(groupItem.Name);
		if (existing != -1 && groupIndex != existing)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else if (groupItem.CanDisplay())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void parent_SelectedIndexChanged(object sender, EventArgs e)
	{
		string parentName = "";
		if (parent.SelectedIndex >= 0)
		{
			parentName = (string)parent.Items[parent.SelectedIndex];
		}
		// When nothing is selected, an empty name is looked up; whatever index comes back becomes
		// the item's parent index.
		int index = model.FindPrimaryEventGroup(parentName);
		if (index != groupItem.Index)
		{
			groupItem.Index = index;
		}
	}

	private void PrimaryEventGroupForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}

	private void PrimaryEventGroupForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling stops the pointer help mode, so the button opens the help page directly, as
		// F1 does.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}
}
