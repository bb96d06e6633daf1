/*
 * A modal dialog edits one Weibull set type entry: its ID, description and parent within a fault
 * tree model. The constructor stores the model, the edit index and the entry. Load then calls
 * UpdateControls(0) to fill the fields and build the parent list from the model's set types.
 * Picking a parent writes its model index into entry.index. OK copies the trimmed text into the
 * entry and closes only when the ID is unique and the entry validates.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class WeibullSetTypeForm : Form
{
    private IContainer components = null;
    private Label descriptionLabel;
    private TextBox description;
    private TextBox id;
    private Label idLabel;
    private Button cancel;
    private Button ok;
    private Label parentLabel;
    private ComboBox parent;
    private TabPage tabPage1;
    private TabControl tabControl1;
    private TreeEntry2 entry;
    private FaultTreeModel model;
    /// <summary>
    /// Position of the entry among the model's set types, or -1 for a new one; used for the
    /// uniqueness check and to lock the parent choice.
    /// </summary>
    private int editIndex;

    public WeibullSetTypeForm(FaultTreeModel model, int index, TreeEntry2 entry)
    {
        this.InitializeComponent();
        Service.SetFormLanguage(this, false);
        this.model = model;
        this.editIndex = index;
        this.entry = entry;
    }

    /// <summary>
    /// Stage 0 runs every section (limits, title, casing, fields, parent list); stage 1 only
    /// reloads the text boxes; stage 2 only rebuilds the parent list.
    /// </summary>
    private void UpdateControls(int stage)
    {
        int num;
        if (stage == 0)
        {
            this.id.MaxLength = ProjectDataManager.DefaultWidth;
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            if (this.entry.description.Length > 0)
            {
                this.Text = this.Text + " - " + this.entry.name + " : " + this.entry.description;
            }
            else
            {
                this.Text = this.Text + " - " + this.entry.name;
            }
            if (this.model.UseCustomPalette)
            {
                this.id.CharacterCasing = CharacterCasing.Upper;
            }
        }
        if ((stage == 0) || (stage == 1))
        {
            this.id.Text = this.entry.name;
            this.description.Text = this.entry.description;
        }
        if ((stage == 0) || (stage == 2))
        {
            this.parent.BeginUpdate();
            this.parent.Items.Clear();
            // The not-set label sits among the type names; because the combo is Sorted, its
            // position depends on sorting, so selection is found by text, not by position.
            this.parent.Items.Add(ValueConverter.GetNotSetLabel());
            for (num = 0; num < this.model.WeibullSetTypeCount(); num++)
            {
                TreeEntry2 setType = this.model.GetWeibullSetType(num);
                this.parent.Items.Add(setType.name);
            }
            // FindStringExact gives -1 when the name is absent, leaving nothing selected.
            int index = -1;
            if (this.entry.index == -1)
            {
                index = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                TreeEntry2 parentType = this.model.GetWeibullSetType(this.entry.index);
                index = this.parent.FindStringExact(parentType.name);
            }
            // This assignment raises parent_SelectedIndexChanged, which maps the shown name back
            // into entry.index.
            this.parent.SelectedIndex = index;
            // An existing entry's parent is shown but cannot be changed.
            if (this.editIndex != -1)
            {
                this.parent.Enabled = false;
                this.parentLabel.Enabled = false;
            }
            this.parent.EndUpdate();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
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
        this.tabControl1.Location = new Point(11, 11);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new Size(0x1cd, 0xc2);
        this.tabControl1.TabIndex = 0;
        this.tabControl1.TabStop = false;
        this.tabPage1.Controls.Add(this.descriptionLabel);
        this.tabPage1.Controls.Add(this.parentLabel);
        this.tabPage1.Controls.Add(this.description);
        this.tabPage1.Controls.Add(this.parent);
        this.tabPage1.Controls.Add(this.id);
        this.tabPage1.Controls.Add(this.idLabel);
        this.tabPage1.Location = new Point(4, 0x16);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new Padding(3);
        this.tabPage1.Size = new Size(0x1c5, 0xa8);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "General";
        this.tabPage1.UseVisualStyleBackColor = true;
        this.descriptionLabel.Location = new Point(0, 0x54);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new Size(0x4e, 13);
        this.descriptionLabel.TabIndex = 0x19;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
        this.parentLabel.Location = new Point(0x12, 0x39);
        this.parentLabel.Name = "parentLabel";
        this.parentLabel.Size = new Size(60, 13);
        this.parentLabel.TabIndex = 13;
        this.parentLabel.Text = "Parent:";
        this.parentLabel.TextAlign = ContentAlignment.TopRight;
        this.description.Location = new Point(0x51, 0x51);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new Size(0x156, 60);
        this.description.TabIndex = 2;
        this.parent.DropDownStyle = ComboBoxStyle.DropDownList;
        this.parent.FormattingEnabled = true;
        this.parent.Location = new Point(0x51, 0x36);
        this.parent.MaxDropDownItems = 0x10;
        this.parent.Name = "parent";
        this.parent.Size = new Size(0x156, 0x15);
        this.parent.Sorted = true;
        this.parent.TabIndex = 1;
        this.parent.SelectedIndexChanged += new EventHandler(this.parent_SelectedIndexChanged);
        this.id.Location = new Point(0x51, 0x1c);
        this.id.Name = "id";
        this.id.Size = new Size(0x156, 20);
        this.id.TabIndex = 0;
        this.idLabel.Location = new Point(0x1f, 0x1f);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new Size(0x2f, 13);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = ContentAlignment.TopRight;
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new Point(0x189, 0xd7);
        this.cancel.Name = "cancel";
        this.cancel.Size = new Size(0x4b, 0x17);
        this.cancel.TabIndex = 0x16;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.ok.Location = new Point(0x138, 0xd7);
        this.ok.Name = "ok";
        this.ok.Size = new Size(0x4b, 0x17);
        this.ok.TabIndex = 0x15;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new EventHandler(this.WeibullSetTypeForm_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x1e3, 0xfd);
        base.Controls.Add(this.tabControl1);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.ok);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "WeibullSetTypeForm";
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Weibull Set Type Properties";
        base.Load += new EventHandler(this.WeibullSetTypeForm_Load);
        base.HelpButtonClicked += new CancelEventHandler(this.WeibullSetTypeForm_HelpButtonClicked);
        base.HelpRequested += new HelpEventHandler(this.WeibullSetTypeForm_HelpRequested);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage1.PerformLayout();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// With no selection the empty string is looked up; whatever FindWeibullSetType returns for it
    /// or for the not-set label becomes entry.index.
    /// </summary>
    private void parent_SelectedIndexChanged(object sender, EventArgs e)
    {
        string str = "";
        if (this.parent.SelectedIndex >= 0)
        {
            str = (string) this.parent.Items[this.parent.SelectedIndex];
        }
        int index = this.model.FindWeibullSetType(str);
        if (index != this.entry.index)
        {
            this.entry.index = index;
        }
    }

    /// <summary>
    /// Handles OK. It trims and stores the fields into the entry
    /// before validation, so a rejected attempt still leaves the edited values in the entry.
    /// </summary>
    private void WeibullSetTypeForm_Click(object sender, EventArgs e)
    {
        this.entry.name = this.id.Text.Trim();
        this.entry.description = this.description.Text.Trim();
        int num = this.model.FindWeibullSetType(this.entry.name);
        // Example: editing index 3 and renaming to an ID found at index 5 gives 5 != 3, an error;
        // keeping its own ID gives 3, which passes. For a new entry (-1) any match fails.
        if ((num != -1) && (this.editIndex != num))
        {
            string text = Translator.Translate("ID exists already - specify a unique ID");
            string caption = Translator.Translate("Error Message");
            MessageHelper.ShowMessage(text, caption, MessageBoxButtons.OK);
        }
        else if (this.entry.IsValid())
        {
            // If IsValid fails, nothing is shown and the dialog stays open.
            this.DialogResult = DialogResult.OK;
        }
    }

    private void WeibullSetTypeForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the default help cursor mode, so the title bar button opens the help
        // page directly.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }

    private void WeibullSetTypeForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }

    private void WeibullSetTypeForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }
}
