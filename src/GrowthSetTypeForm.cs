/*
 * Edits one growth set type's ID, description and parent in a dialog, writing straight into the
 * LabelItem passed in. Load fills the controls through RefreshControls(0). Picking a parent stores
 * that type's model index in SortIndex at once. OK trims the texts, rejects an ID held by another
 * type, and closes with OK only when the item reports itself valid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class GrowthSetTypeForm : Form
{
	private IContainer components = null;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private TextBox id;

	private Label idLabel;

	private Button cancel;

	private Button okButton;

	private Label parentLabel;

	private ComboBox parent;

	private Label descriptionLabel;

	private TextBox description;

	private LabelItem growthSetType;

	private FaultTreeModel model;

	/// <summary>
	/// Index of the edited type in the model, or -1. Any other value disables the parent choice and
	/// lets the type keep its own ID.
	/// </summary>
	private int typeIndex;

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	public GrowthSetTypeForm(FaultTreeModel model, int typeIndex, LabelItem growthSetType)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.typeIndex = typeIndex;
		this.growthSetType = growthSetType;
	}

	private void GrowthSetTypeForm_Load(object sender, EventArgs e)
	{
		this.RefreshControls(0);
	}

	/// <summary>
	/// Part 0 does everything, 1 reloads only the text boxes, 2 only rebuilds the parent list.
	/// Example: title "Growth Set Type Properties", Id "A1", Text "Main" gives "Growth Set Type
	/// Properties - A1 : Main".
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
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			if (this.growthSetType.Text.Length > 0)
			{
				GrowthSetTypeForm form = this;
				string[] parts = new string[5];
				parts[0] = this.Text;
				parts[1] = " - ";
				parts[2] = this.growthSetType.Id;
				parts[3] = " : ";
				parts[4] = this.growthSetType.Text;
				form.Text = string.Concat(parts);
			}
			else
			{
				this.Text = this.Text + " - " + this.growthSetType.Id;
			}
		}
		if (part == 0 || part == 1)
		{
			this.id.Text = this.growthSetType.Id;
			this.description.Text = this.growthSetType.Text;
		}
		if (part == 0 || part == 2)
		{
			this.parent.BeginUpdate();
			this.parent.Items.Clear();
			// The combo is Sorted, so items may move. Selection is therefore found by exact string
			// rather than by insertion position.
			this.parent.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < this.model.GrowthSetTypeCount(); i++)
			{
				LabelItem type = this.model.GetGrowthSetType(i);
				this.parent.Items.Add(type.Id);
			}
			int selection = -1;
			// A SortIndex of -1 stands for no parent.
			if (this.growthSetType.SortIndex == -1)
			{
				selection = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				LabelItem parentType = this.model.GetGrowthSetType(this.growthSetType.SortIndex);
				selection = this.parent.FindStringExact(parentType.Id);
			}
			this.parent.SelectedIndex = selection;
			if (this.typeIndex != -1)
			{
				this.parent.Enabled = false;
				this.parentLabel.Enabled = false;
			}
			this.parent.EndUpdate();
		}
	}

	private void GrowthSetTypeForm_Click(object sender, EventArgs e)
	{
		this.growthSetType.Id = this.id.Text.Trim();
		this.growthSetType.Text = this.description.Text.Trim();
		int existing = this.model.FindGrowthSetType(this.growthSetType.Id);
		// Finding the ID at the edited type's own index is allowed. Example: editing index 3 and
		// matching index 3 passes.
		if (existing != -1 && this.typeIndex != existing)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// An invalid item leaves the dialog open with no message.
		if (this.growthSetType.IsValid())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void parent_SelectedIndexChanged(object sender, EventArgs e)
	{
		string selectedId = "";
		if (this.parent.SelectedIndex >= 0)
		{
			selectedId = (string)this.parent.Items[this.parent.SelectedIndex];
		}
		// An empty selection or the not-set label is looked up like any ID, and SortIndex takes
		// whatever index the model returns.
		int parentIndex = this.model.FindGrowthSetType(selectedId);
		if (parentIndex != this.growthSetType.SortIndex)
		{
			this.growthSetType.SortIndex = parentIndex;
		}
	}

	private void GrowthSetTypeForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
	}

	private void GrowthSetTypeForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the default help-cursor mode and shows the help page instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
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
		this.okButton = new Button();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.SuspendLayout();
		// 
		// tabControl1
		// 
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Location = new Point(11, 11);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new Size(461, 191);
		this.tabControl1.TabIndex = 0;
		this.tabControl1.TabStop = false;
		// 
		// tabPage1
		// 
		this.tabPage1.Controls.Add(this.descriptionLabel);
		this.tabPage1.Controls.Add(this.parentLabel);
		this.tabPage1.Controls.Add(this.description);
		this.tabPage1.Controls.Add(this.parent);
		this.tabPage1.Controls.Add(this.id);
		this.tabPage1.Controls.Add(this.idLabel);
		this.tabPage1.Location = new Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new Padding(3);
		this.tabPage1.Size = new Size(453, 165);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "General";
		this.tabPage1.UseVisualStyleBackColor = true;
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new Point(0, 84);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new Size(78, 13);
		this.descriptionLabel.TabIndex = 25;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// parentLabel
		// 
		this.parentLabel.Location = new Point(18, 57);
		this.parentLabel.Name = "parentLabel";
		this.parentLabel.Size = new Size(60, 13);
		this.parentLabel.TabIndex = 13;
		this.parentLabel.Text = "Parent:";
		this.parentLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// description
		// 
		this.description.Location = new Point(81, 81);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new Size(342, 60);
		this.description.TabIndex = 2;
		// 
		// parent
		// 
		this.parent.DropDownStyle = ComboBoxStyle.DropDownList;
		this.parent.FormattingEnabled = true;
		this.parent.Location = new Point(81, 54);
		this.parent.MaxDropDownItems = 16;
		this.parent.Name = "parent";
		this.parent.Size = new Size(342, 21);
		this.parent.Sorted = true;
		this.parent.TabIndex = 1;
		this.parent.SelectedIndexChanged += new EventHandler(this.parent_SelectedIndexChanged);
		// 
		// id
		// 
		this.id.Location = new Point(81, 28);
		this.id.Name = "id";
		this.id.Size = new Size(342, 20);
		this.id.TabIndex = 0;
		// 
		// idLabel
		// 
		this.idLabel.Location = new Point(31, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(47, 13);
		this.idLabel.TabIndex = 3;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// cancel
		// 
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(393, 212);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 22;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// okButton
		// 
		this.okButton.Location = new Point(312, 212);
		this.okButton.Name = "ok";
		this.okButton.Size = new Size(75, 23);
		this.okButton.TabIndex = 21;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new EventHandler(this.GrowthSetTypeForm_Click);
		// 
		// GrowthSetTypeForm
		// 
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(483, 249);
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.okButton);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "GrowthSetTypeForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Growth Set Type Properties";
		this.Load += new EventHandler(this.GrowthSetTypeForm_Load);
		this.HelpButtonClicked += new CancelEventHandler(this.GrowthSetTypeForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(this.GrowthSetTypeForm_HelpRequested);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.ResumeLayout(false);
	}
}
