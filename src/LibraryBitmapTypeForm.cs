/*
 * A modal dialog that edits a library bitmap type's ID, description and parent. The constructor
 * stores the model, the item and its edit index, and Load calls Populate(0) to fill every control.
 * Choosing a parent writes the found index straight into the item's Depth. OK writes the trimmed
 * ID and description back, then closes only if the ID is unique and the item validates. The item
 * is edited in place, so those changes stay on it even if the dialog is then cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calbezo.Reporting;

internal class LibraryBitmapTypeForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;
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

    private TreeItem bitmapType;
    private FaultTreeModel model;
    /// <summary>
    /// A value of -1 means the item is not in the model's list. Any other value is its position,
    /// which lets ok_Click accept an ID match on the item itself and also locks the parent combo.
    /// </summary>
    private int editIndex = -1;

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
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabPage1 = new System.Windows.Forms.TabPage();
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
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabPage1);
        this.tabControl1.Location = new System.Drawing.Point(11, 11);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(461, 192);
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
        this.tabPage1.Location = new System.Drawing.Point(4, 22);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        this.tabPage1.Size = new System.Drawing.Size(453, 166);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "General";
        this.tabPage1.UseVisualStyleBackColor = true;
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Location = new System.Drawing.Point(3, 84);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(75, 13);
        this.descriptionLabel.TabIndex = 28;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parentLabel
        // 
        this.parentLabel.Location = new System.Drawing.Point(9, 57);
        this.parentLabel.Name = "parentLabel";
        this.parentLabel.Size = new System.Drawing.Size(69, 13);
        this.parentLabel.TabIndex = 13;
        this.parentLabel.Text = "Parent:";
        this.parentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // description
        // 
        this.description.Location = new System.Drawing.Point(81, 81);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(342, 60);
        this.description.TabIndex = 2;
        // 
        // parent
        // 
        this.parent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.parent.FormattingEnabled = true;
        this.parent.Location = new System.Drawing.Point(81, 54);
        this.parent.MaxDropDownItems = 16;
        this.parent.Name = "parent";
        this.parent.Size = new System.Drawing.Size(342, 21);
        this.parent.Sorted = true;
        this.parent.TabIndex = 1;
        this.parent.SelectedIndexChanged += new System.EventHandler(this.parent_SelectedIndexChanged);
        // 
        // id
        // 
        this.id.Location = new System.Drawing.Point(81, 28);
        this.id.Name = "id";
        this.id.Size = new System.Drawing.Size(342, 20);
        this.id.TabIndex = 0;
        // 
        // idLabel
        // 
        this.idLabel.Location = new System.Drawing.Point(6, 31);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(72, 13);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // cancel
        // 
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(393, 213);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 28;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // ok
        // 
        this.ok.Location = new System.Drawing.Point(312, 213);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 27;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new System.EventHandler(this.ok_Click);
        // 
        // LibraryBitmapTypeForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(483, 248);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.ok);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "LibraryBitmapTypeForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Bitmap Type Properties";
        this.Load += new System.EventHandler(this.LibraryBitmapTypeForm_Load);
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.LibraryBitmapTypeForm_HelpButtonClicked);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LibraryBitmapTypeForm_HelpRequested);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage1.PerformLayout();
        this.ResumeLayout(false);

    }

    public LibraryBitmapTypeForm(FaultTreeModel model, int editIndex, TreeItem bitmapType)
    {
        this.InitializeComponent();
        // Runs after InitializeComponent so the controls exist when the form's language is
        // applied.
        Service.SetFormLanguage(this, false);
        this.model = model;
        this.editIndex = editIndex;
        this.bitmapType = bitmapType;
    }

    private void LibraryBitmapTypeForm_Load(object sender, EventArgs e)
    {
        this.Populate(0);
    }

    /// <summary>
    /// The stage selects what to refresh: 0 does everything, 1 reloads only the two text boxes, and
    /// 2 only rebuilds the parent list.
    /// </summary>
    private void Populate(int stage)
    {
        if (stage == 0)
        {
            this.id.MaxLength = ProjectDataManager.DefaultWidth;
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            if (this.bitmapType.Tag.Length > 0)
            {
                this.Text = this.Text + " - " + this.bitmapType.FileName + " : " + this.bitmapType.Tag;
            }
            else
            {
                this.Text = this.Text + " - " + this.bitmapType.FileName;
            }
            if (this.model.UseCustomPalette)
            {
                this.id.CharacterCasing = CharacterCasing.Upper;
            }
        }
        if (stage == 0 || stage == 1)
        {
            this.id.Text = this.bitmapType.FileName;
            this.description.Text = this.bitmapType.Tag;
        }
        if (stage == 0 || stage == 2)
        {
            this.parent.BeginUpdate();
            this.parent.Items.Clear();
            // The not-set entry gives a Depth of -1 something to select. Because the combo is
            // sorted, it need not end up at index 0.
            this.parent.Items.Add(ValueConverter.GetNotSetLabel());
            for (int i = 0; i < this.model.LibraryBitmapTypeCount(); i++)
            {
                TreeItem type = this.model.GetLibraryBitmapType(i);
                this.parent.Items.Add(type.FileName);
            }
            int selectedIndex;
            if (this.bitmapType.Depth == -1)
            {
                selectedIndex = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                TreeItem parentType = this.model.GetLibraryBitmapType(this.bitmapType.Depth);
                selectedIndex = this.parent.FindStringExact(parentType.FileName);
            }
            // FindStringExact gives -1 when the text is absent, which leaves nothing selected.
            // Setting the index raises parent_SelectedIndexChanged, which looks the name up again
            // and writes the result into Depth.
            this.parent.SelectedIndex = selectedIndex;
            if (this.editIndex != -1)
            {
                this.parent.Enabled = false;
                this.parentLabel.Enabled = false;
            }
            this.parent.EndUpdate();
        }
    }
    private void ok_Click(object sender, EventArgs e)
    {
        this.bitmapType.FileName = this.id.Text.Trim();
        this.bitmapType.Tag = this.description.Text.Trim();
        // Example: editing item 3 whose ID matches only itself gives num 3, which equals
        // editIndex, so it passes. A new item (editIndex -1) matching index 3 is rejected.
        int num = this.model.FindLibraryBitmapType(this.bitmapType.FileName);
        if (num != -1 && this.editIndex != num)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        // If CheckValid fails, DialogResult stays unset and the dialog remains open.
        if (this.bitmapType.CheckValid())
        {
            this.DialogResult = DialogResult.OK;
        }
    }
    private void parent_SelectedIndexChanged(object sender, EventArgs e)
    {
        string text = "";
        // SelectedIndex is -1 when nothing is selected, so the empty string is looked up instead.
        if (this.parent.SelectedIndex >= 0)
        {
            text = (string)this.parent.Items[this.parent.SelectedIndex];
        }
        int num = this.model.FindLibraryBitmapType(text);
        if (num != this.bitmapType.Depth)
        {
            this.bitmapType.Depth = num;
        }
    }
    private void LibraryBitmapTypeForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }
    private void LibraryBitmapTypeForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Cancelling stops the form from entering its question-mark cursor mode, so help opens at
        // once.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }
}
