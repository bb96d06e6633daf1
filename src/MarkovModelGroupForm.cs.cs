/*
 * Shows a modal dialog for editing one Markov model group's ID, notes and parent. The constructor
 * stores the model, the group's index and the group object, and on Load UpdateControls(0) fills
 * the fields and the sorted parent list. Picking a parent writes a model index to the group's
 * Position at once. OK copies the trimmed ID and notes onto the group, rejects an ID held by
 * another group, and closes with OK only when the group reports itself valid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class MarkovModelGroupForm : Form
{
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

    /// <summary>
    /// Edited in place: the parent list and OK assign straight onto this object.
    /// </summary>
    private TreeItemData2 group;

    private FaultTreeModel model;

    /// <summary>
    /// Model index of the group being edited, or -1 for a new one; it lets OK accept a name match
    /// against the group itself and locks the parent list when set.
    /// </summary>
    private int index;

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
        this.tabControl1.Location = new System.Drawing.Point(10, 10);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(461, 193);
        this.tabControl1.TabIndex = 32;
        this.tabPage1.Controls.Add(this.descriptionLabel);
        this.tabPage1.Controls.Add(this.parentLabel);
        this.tabPage1.Controls.Add(this.description);
        this.tabPage1.Controls.Add(this.parent);
        this.tabPage1.Controls.Add(this.id);
        this.tabPage1.Controls.Add(this.idLabel);
        this.tabPage1.Location = new System.Drawing.Point(4, 22);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        this.tabPage1.Size = new System.Drawing.Size(453, 167);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "General";
        this.tabPage1.UseVisualStyleBackColor = true;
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
        this.parent.DropDownStyle = ComboBoxStyle.DropDownList;
        this.parent.FormattingEnabled = true;
        this.parent.Location = new System.Drawing.Point(81, 54);
        this.parent.MaxDropDownItems = 16;
        this.parent.Name = "parent";
        this.parent.Size = new System.Drawing.Size(342, 21);
        this.parent.Sorted = true;
        this.parent.TabIndex = 1;
        this.parent.SelectedIndexChanged += new EventHandler(this.parent_SelectedIndexChanged);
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
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(392, 213);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 34;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.ok.Location = new System.Drawing.Point(311, 213);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 33;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new EventHandler(this.ok_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(481, 250);
        base.Controls.Add(this.tabControl1);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.ok);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "MarkovModelGroupForm";
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Markov Model Group Properties";
        base.Load += new EventHandler(this.MarkovModelGroupForm_Load);
        base.HelpButtonClicked += new CancelEventHandler(this.MarkovModelGroupForm_HelpButtonClicked);
        base.HelpRequested += new HelpEventHandler(this.MarkovModelGroupForm_HelpRequested);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage1.PerformLayout();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// SetFormLanguage receives the form only after InitializeComponent, so the controls it is
    /// handed already exist.
    /// </summary>
    public MarkovModelGroupForm(FaultTreeModel model, int index, TreeItemData2 group)
    {
        this.InitializeComponent();
        global::Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = model;
        this.index = index;
        this.group = group;
    }

    private void MarkovModelGroupForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// part 0 does the one-time setup plus every step below, 1 reloads only the ID and notes, and 2
    /// rebuilds only the parent list.
    /// </summary>
    private void UpdateControls(int part)
    {
        if (part == 0)
        {
            this.id.MaxLength = ProjectDataManager.DefaultWidth;
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            // With name G1 and notes "pumps" the caption becomes "Markov Model Group Properties -
            // G1 : pumps"; with no notes the " : " part is left off.
            if (this.group.Notes.Length > 0)
            {
                MarkovModelGroupForm markovModelGroupForm = this;
                string[] parts = new string[5];
                parts[0] = this.Text;
                parts[1] = " - ";
                parts[2] = this.group.Name;
                parts[3] = " : ";
                parts[4] = this.group.Notes;
                markovModelGroupForm.Text = string.Concat(parts);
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
            this.parent.Items.Add(ValueConverter.GetNotSetLabel());
            for (int i = 0; i < this.model.MarkovModelGroupCount(); i++)
            {
                TreeItemData2 item = this.model.GetMarkovModelGroup(i);
                this.parent.Items.Add(item.Name);
            }
            // The list is Sorted, so combo positions do not match model indices and the entry is
            // found by exact text; a name not in the list gives -1, which leaves nothing selected.
            int num = -1;
            if (this.group.Position == -1)
            {
                num = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                TreeItemData2 parentGroup = this.model.GetMarkovModelGroup(this.group.Position);
                num = this.parent.FindStringExact(parentGroup.Name);
            }
            // Setting SelectedIndex raises parent_SelectedIndexChanged, which looks the shown name
            // up again and writes that index to the group's Position.
            this.parent.SelectedIndex = num;
            // An existing group keeps its parent; only a new group may choose one.
            if (this.index != -1)
            {
                this.parent.Enabled = false;
                this.parentLabel.Enabled = false;
            }
            this.parent.EndUpdate();
        }
    }

    /// <summary>
    /// Cancel carries DialogResult.Cancel but OK does not, so the dialog stays open until this
    /// handler sets OK.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {
        this.group.Name = this.id.Text.Trim();
        this.group.Notes = this.description.Text.Trim();
        // A match at the group's own index is the group itself; a match at any other index is a
        // duplicate. The name and notes are already on the group even when this returns.
        int num = this.model.FindMarkovModelGroup(this.group.Name);
        if (num != -1 && this.index != num)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        if (this.group.IsValid())
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Maps the chosen text back to a model index by name, since sorted list positions cannot be
    /// used; with nothing selected the lookup uses an empty string.
    /// </summary>
    private void parent_SelectedIndexChanged(object sender, EventArgs e)
    {
        string text = "";
        if (this.parent.SelectedIndex >= 0)
        {
            text = (string)this.parent.Items[this.parent.SelectedIndex];
        }
        int num = this.model.FindMarkovModelGroup(text);
        if (num != this.group.Position)
        {
            this.group.Position = num;
        }
    }

    private void MarkovModelGroupForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }

    private void MarkovModelGroupForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling keeps WinForms out of its pointer help mode, so the title-bar button opens
        // the same page as F1.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }
}
