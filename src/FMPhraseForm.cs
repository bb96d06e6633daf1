/*
 * A modal Windows Forms dialog that edits one DescriptionEntry in place. The caller passes the
 * model, the entry's index in that model and the entry. On Load, UpdateDisplay(0) fills every
 * control from the entry. The combo handlers write the section, level and field back into the
 * entry as soon as they change. OK writes the ID and phrase, checks them against the model, and
 * closes the dialog only when every check passes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

internal class FMPhraseForm : Form
{
	private DescriptionEntry entry;

	private FaultTreeModel model;

	/// <summary>
	/// Index of the edited entry in the model, so that finding the entry itself does not count as a
	/// duplicate.
	/// </summary>
	private int entryIndex;

	/// <summary>
	/// Set while UpdateDisplay fills controls, so the SelectedIndexChanged handlers ignore changes
	/// made by code rather than by the user.
	/// </summary>
	private bool updating;

	private IContainer ComponentContainer;

	private Label label5;

	private ComboBox type;

	private Label descriptionLabel;

	private TextBox description;

	private Label idLabel;

	private TextBox idBox;

	private Label levelLabel;

	private ComboBox level;

	private Button cancel;

	private Button OkButton;

	private Label fieldLabel;

	private ComboBox fieldCombo;

	public FMPhraseForm(FaultTreeModel model, int entryIndex, DescriptionEntry entry)
	{
		// Controls must exist before the form language can be applied to them; the entry is read
		// later, in Load.
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
		this.entryIndex = entryIndex;
		this.entry = entry;
	}

	private void FMPhraseForm_Load(object sender, EventArgs e)
	{
		this.UpdateDisplay(0);
	}

	/// <summary>
	/// Part 0 refreshes everything and is the only part that sets the limits and the title suffix.
	/// Parts 1 to 5 refresh the text boxes, the type list, the field visibility, the field list and
	/// the level list.
	/// </summary>
	private void UpdateDisplay(int part)
	{
		this.updating = true;
		if (part == 0)
		{
			this.idBox.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			if (this.entry.Text.Length > 0)
			{
				this.Text = this.Text + " - " + this.entry.Id + " : " + this.entry.Text;
			}
			else
			{
				this.Text = this.Text + " - " + this.entry.Id;
			}
			if (this.model.UseCustomPalette)
			{
				this.idBox.CharacterCasing = CharacterCasing.Upper;
			}
		}
		if (part == 0 || part == 1)
		{
			this.idBox.Text = this.entry.Id;
			this.description.Text = this.entry.Text;
		}
		if (part == 0 || part == 2)
		{
			this.type.BeginUpdate();
			this.type.Items.Clear();
			for (int i = 0; i < DescriptionEntry.SectionCount(); i++)
			{
				this.type.Items.Add(DescriptionEntry.SectionTitle((DescriptionEntry.EntrySection)i));
			}
			this.type.SelectedIndex = (int)this.entry.Section;
			this.type.EndUpdate();
		}
		if (part == 0 || part == 3)
		{
			if (this.entry.Section == DescriptionEntry.EntrySection.BlockText || this.entry.Section == DescriptionEntry.EntrySection.FailureModeText)
			{
				this.fieldCombo.Visible = true;
				this.fieldLabel.Visible = true;
			}
			else
			{
				this.fieldCombo.Visible = false;
				this.fieldLabel.Visible = false;
			}
		}
		// For sections other than BlockText and FailureModeText, the field list is left empty and
		// its selection is not set.
		if (part == 0 || part == 4)
		{
			this.fieldCombo.BeginUpdate();
			this.fieldCombo.Items.Clear();
			if (this.entry.Section == DescriptionEntry.EntrySection.BlockText)
			{
				for (int i = 0; i < 60; i++)
				{
					this.fieldCombo.Items.Add(this.model.PackagePaths[i]);
				}
				this.fieldCombo.SelectedIndex = this.entry.Level;
			}
			else if (this.entry.Section == DescriptionEntry.EntrySection.FailureModeText)
			{
				for (int i = 0; i < 60; i++)
				{
					this.fieldCombo.Items.Add(this.model.TagNames[i]);
				}
				this.fieldCombo.SelectedIndex = this.entry.Level;
			}
			this.fieldCombo.EndUpdate();
		}
		if (part == 0 || part == 5)
		{
			this.level.BeginUpdate();
			this.level.Items.Clear();
			this.level.Items.Add(Translator.Translate("All"));
			for (int i = 0; i < 8; i++)
			{
				this.level.Items.Add(i.ToString());
			}
			// Index 0 is "All", so ParentIndex -1 selects "All" and ParentIndex 3 selects item 4,
			// "3".
			this.level.SelectedIndex = this.entry.ParentIndex + 1;
			this.level.EndUpdate();
		}
		this.updating = false;
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// The trimmed values go into the entry before any check, so the entry already holds them
		// when a check fails and the dialog stays open.
		this.entry.Id = this.idBox.Text.Trim();
		this.entry.Text = this.description.Text.Trim();
		if (this.entry.Text.Length == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// A match at this entry's own index is not a conflict, which lets an unchanged phrase be
		// saved again.
		int num = this.model.FindMatchingConnectionIndex(this.entry.Text, this.entry.Section, this.entry.Level, this.entry.ParentIndex, this.entryIndex);
		if (num != -1 && this.entryIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("Phrase exists already"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		num = this.model.FindFmPhraseIndex(this.entry.Id);
		if (num != -1 && this.entryIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// Only a passing Validate closes the dialog with OK. Cancel closes through its own
		// DialogResult.
		if (this.entry.Validate())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void FMPhraseForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("FM_Phrase_Form.htm");
	}

	private void FMPhraseForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the form from entering its default context-help mode, so clicking the
		// help button shows the help page directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("FM_Phrase_Form.htm");
	}

	private void type_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.type.SelectedIndex >= 0 && (int)this.entry.Section != this.type.SelectedIndex)
		{
			// The section changes at once, so the field visibility and field list are rebuilt for
			// the new section.
			this.entry.Section = (DescriptionEntry.EntrySection)this.type.SelectedIndex;
			this.UpdateDisplay(3);
			this.UpdateDisplay(4);
		}
	}

	private void level_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		// Subtracting 1 maps the "All" item to -1, so 9 items give -1..7.
		int num = this.level.SelectedIndex - 1;
		if (num >= -1 && num < 8 && this.entry.ParentIndex != num)
		{
			this.entry.ParentIndex = num;
		}
	}

	private void fieldCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		// The chosen field must be within 0..59 before it replaces Level.
		if (this.fieldCombo.SelectedIndex >= 0 && this.entry.Level != this.fieldCombo.SelectedIndex && this.fieldCombo.SelectedIndex < 60)
		{
			this.entry.Level = this.fieldCombo.SelectedIndex;
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Only managed cleanup, and only when ComponentContainer was created.
		if (disposing && this.ComponentContainer != null)
		{
			this.ComponentContainer.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.label5 = new Label();
		this.type = new ComboBox();
		this.descriptionLabel = new Label();
		this.description = new TextBox();
		this.idLabel = new Label();
		this.idBox = new TextBox();
		this.levelLabel = new Label();
		this.level = new ComboBox();
		this.cancel = new Button();
		this.OkButton = new Button();
		this.fieldLabel = new Label();
		this.fieldCombo = new ComboBox();
		base.SuspendLayout();
		this.label5.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.label5.Location = new Point(4, 116);
		this.label5.Name = "label5";
		this.label5.Size = new Size(72, 13);
		this.label5.TabIndex = 55;
		this.label5.Text = "Type:";
		this.label5.TextAlign = ContentAlignment.TopRight;
		this.type.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.type.DropDownStyle = ComboBoxStyle.DropDownList;
		this.type.FormattingEnabled = true;
		this.type.Location = new Point(79, 112);
		this.type.MaxDropDownItems = 16;
		this.type.Name = "type";
		this.type.Size = new Size(150, 21);
		this.type.TabIndex = 54;
		this.type.SelectedIndexChanged += new EventHandler(this.type_SelectedIndexChanged);
		this.descriptionLabel.Location = new Point(7, 49);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new Size(69, 13);
		this.descriptionLabel.TabIndex = 53;
		this.descriptionLabel.Text = "Phrase:";
		this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
		this.description.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.description.Location = new Point(79, 46);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new Size(367, 60);
		this.description.TabIndex = 51;
		this.idLabel.Location = new Point(10, 23);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(66, 13);
		this.idLabel.TabIndex = 52;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;
		this.idBox.Location = new Point(79, 20);
		this.idBox.Name = "id";
		this.idBox.Size = new Size(367, 20);
		this.idBox.TabIndex = 50;
		this.levelLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.levelLabel.Location = new Point(301, 116);
		this.levelLabel.Name = "levelLabel";
		this.levelLabel.Size = new Size(90, 13);
		this.levelLabel.TabIndex = 57;
		this.levelLabel.Text = "Level:";
		this.levelLabel.TextAlign = ContentAlignment.TopRight;
		this.level.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.level.DropDownStyle = ComboBoxStyle.DropDownList;
		this.level.FormattingEnabled = true;
		this.level.Location = new Point(394, 112);
		this.level.MaxDropDownItems = 16;
		this.level.Name = "level";
		this.level.Size = new Size(52, 21);
		this.level.TabIndex = 56;
		this.level.SelectedIndexChanged += new EventHandler(this.level_SelectedIndexChanged);
		this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(371, 195);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 59;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.OkButton.Location = new Point(290, 195);
		this.OkButton.Name = "ok";
		this.OkButton.Size = new Size(75, 23);
		this.OkButton.TabIndex = 58;
		this.OkButton.Text = "OK";
		this.OkButton.UseVisualStyleBackColor = true;
		this.OkButton.Click += new EventHandler(this.OkButton_Click);
		this.fieldLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.fieldLabel.Location = new Point(4, 143);
		this.fieldLabel.Name = "fieldLabel";
		this.fieldLabel.Size = new Size(72, 13);
		this.fieldLabel.TabIndex = 61;
		this.fieldLabel.Text = "Field:";
		this.fieldLabel.TextAlign = ContentAlignment.TopRight;
		this.fieldCombo.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.fieldCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.fieldCombo.FormattingEnabled = true;
		this.fieldCombo.Location = new Point(79, 139);
		this.fieldCombo.MaxDropDownItems = 16;
		this.fieldCombo.Name = "fieldCombo";
		this.fieldCombo.Size = new Size(367, 21);
		this.fieldCombo.TabIndex = 60;
		this.fieldCombo.SelectedIndexChanged += new EventHandler(this.fieldCombo_SelectedIndexChanged);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(463, 230);
		base.Controls.Add(this.fieldLabel);
		base.Controls.Add(this.fieldCombo);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.OkButton);
		base.Controls.Add(this.levelLabel);
		base.Controls.Add(this.level);
		base.Controls.Add(this.label5);
		base.Controls.Add(this.type);
		base.Controls.Add(this.descriptionLabel);
		base.Controls.Add(this.description);
		base.Controls.Add(this.idLabel);
		base.Controls.Add(this.idBox);
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FMPhraseForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Phrase Properties";
		base.Load += new EventHandler(this.FMPhraseForm_Load);
		base.HelpButtonClicked += new CancelEventHandler(this.FMPhraseForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(this.FMPhraseForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
