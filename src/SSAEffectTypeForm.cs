/*
 * Modal dialog that edits one SSA effect type in place: its ID, description, parent and category.
 * RefreshControls fills the controls by section: section 0 does everything on load, and the event
 * handlers call only the sections a change touches. A parent choice copies the parent's category
 * and locks the category box, and the category box is enabled only for a new type that has no
 * parent. OK trims the text into the type, refuses an ID that another type already uses, and
 * closes the dialog only when the type's own Validate succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class SSAEffectTypeForm : Form
{
    #region Fields
    private SsaEffectType effectType;
    private FaultTreeModel model;
    /// <summary>
    /// -1 marks a new type that is not yet in the model. Any other value is the type's own index,
    /// used to skip itself in the duplicate-ID check and to lock the parent.
    /// </summary>
    private int effectIndex;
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
    private Label categoryLabel;
    private ComboBox category;
    #endregion

    #region Constructor
    public SSAEffectTypeForm(FaultTreeModel model, int effectIndex, SsaEffectType effectType)
    {
        this.InitializeComponent();
        // Runs after InitializeComponent because the controls must exist before their text can be
        // translated.
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = model;
        this.effectIndex = effectIndex;
        this.effectType = effectType;
    }
    #endregion

    #region Form Events
    private void SSAEffectTypeForm_Load(object sender, EventArgs e)
    {
        this.RefreshControls(0);
    }
    #endregion

    #region Initialize Form
    /// <summary>
    /// Sections are 0 for everything, 1 for the texts, 2 for the parent list, 3 for the category
    /// list and 4 for category enabling, so handlers can refresh a part without resetting the rest.
    /// </summary>
    private void RefreshControls(int section)
    {
        if (section == 0)
        {
            this.id.MaxLength = ProjectDataManager.DefaultWidth;
            if (this.model.UseCustomPalette)
            {
                // With the model's UseCustomPalette flag on, typed IDs are forced to upper case.
                this.id.CharacterCasing = CharacterCasing.Upper;
            }
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            // The window caption gets the name, and the description when one exists, appended to
            // the designer title.
            if (this.effectType.Description.Length > 0)
            {
                this.Text = this.Text + " - " + this.effectType.Name + " : " + this.effectType.Description;
            }
            else
            {
                this.Text = this.Text + " - " + this.effectType.Name;
            }
        }
        if (section == 0 || section == 1)
        {
            this.id.Text = this.effectType.Name;
            this.description.Text = this.effectType.Description;
        }
        if (section == 0 || section == 2)
        {
            this.parent.BeginUpdate();
            this.parent.Items.Clear();
            this.parent.Items.Add(ValueConverter.GetNotSetLabel());
            // The not-set label always comes first, then every type for a new entry, or only the
            // types that share this type's category when an existing type is edited.
            for (int index = 0; index < this.model.SsaEffectTypeCount(); ++index)
            {
                SsaEffectType type = this.model.GetSsaEffectType(index);
                if (this.effectIndex == -1 || type.Category == this.effectType.Category)
                {
                    this.parent.Items.Add(type.Name);
                }
            }
            // The combo is Sorted, so the selection is found by exact text rather than by model
            // index.
            int index1 = -1;
            if (this.effectType.ParentIndex == -1)
            {
                index1 = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                SsaEffectType parentType = this.model.GetSsaEffectType(this.effectType.ParentIndex);
                index1 = this.parent.FindStringExact(parentType.Name);
            }
            this.parent.SelectedIndex = index1;
            // An existing type's parent is shown but locked.
            if (this.effectIndex != -1)
            {
                this.parent.Enabled = false;
                this.parentLabel.Enabled = false;
            }
            this.parent.EndUpdate();
        }
        if (section == 0 || section == 3)
        {
            this.category.BeginUpdate();
            this.category.Items.Clear();
            // Only the first DefaultRetryCount category names are listed, and the type's category
            // number is used directly as the list position.
            for (int index = 0; index < StartupManager.DefaultRetryCount; ++index)
            {
                this.category.Items.Add(this.model.Categories[index]);
            }
            this.category.SelectedIndex = this.effectType.Category;
            this.category.EndUpdate();
        }
        if (section != 0 && section != 4)
            return;
        // Category may be chosen only for a new type with no parent, because a parent dictates the
        // category.
        if (this.effectIndex == -1 && this.effectType.ParentIndex == -1)
        {
            this.category.Enabled = true;
            this.categoryLabel.Enabled = true;
        }
        else
        {
            this.category.Enabled = false;
            this.categoryLabel.Enabled = false;
        }
    }
    #endregion

    #region Button Events
    /// <summary>
    /// effectType is updated in place from the trimmed text before any check runs.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {
        this.effectType.Name = this.id.Text.Trim();
        this.effectType.Description = this.description.Text.Trim();
        int index = this.model.FindSsaEffectTypeIndex(this.effectType.Name);
        // A match at a different index means another type already owns this ID. A match at the
        // type's own index is allowed.
        if (index != -1 && this.effectIndex != index)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
        else
        {
            // A failed Validate returns without setting DialogResult, so the dialog stays open.
            if (!this.effectType.Validate())
                return;
            // Setting DialogResult on a modal form closes it with OK.
            this.DialogResult = DialogResult.OK;
        }
    }

    private void parent_SelectedIndexChanged(object sender, EventArgs e)
    {
        string str = "";
        // With nothing selected, an empty name is looked up.
        if (this.parent.SelectedIndex >= 0)
            str = (string)this.parent.Items[this.parent.SelectedIndex];
        int num = this.model.FindSsaEffectTypeIndex(str);
        // No change when the selection resolves to the current parent, which covers the selection
        // made programmatically during RefreshControls.
        if (num == this.effectType.ParentIndex)
            return;
        this.effectType.ParentIndex = num;
        if (this.effectType.ParentIndex != -1)
        {
            // The new parent's category is copied, and the category list is rebuilt so that it
            // shows that value.
            this.effectType.Category = this.model.GetSsaEffectType(this.effectType.ParentIndex).Category;
            this.RefreshControls(3);
        }
        this.RefreshControls(4);
    }

    private void category_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Ignores positions outside the listed categories and reselection of the current value.
        if (this.category.SelectedIndex < 0 || this.category.SelectedIndex >= StartupManager.DefaultRetryCount || this.effectType.Category == this.category.SelectedIndex)
            return;
        this.effectType.Category = this.category.SelectedIndex;
    }
    #endregion

    #region Help Events
    private void SSAEffectTypeForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }

    private void SSAEffectTypeForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the form's built-in context-help mode and opens the help topic directly
        // instead.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Using_Types_And_Groups.htm");
    }
    #endregion

    #region Windows Designer Code
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Cancel closes the dialog through its DialogResult property, while OK has none and relies on
    /// ok_Click. The parent combo is Sorted, which RefreshControls depends on.
    /// </summary>
    private void InitializeComponent()
    {
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabPage1 = new System.Windows.Forms.TabPage();
        this.categoryLabel = new System.Windows.Forms.Label();
        this.category = new System.Windows.Forms.ComboBox();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.description = new System.Windows.Forms.TextBox();
        this.parentLabel = new System.Windows.Forms.Label();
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
        this.tabControl1.Location = new System.Drawing.Point(12, 12);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(461, 268);
        this.tabControl1.TabIndex = 29;
        this.tabControl1.TabStop = false;
        // 
        // tabPage1
        // 
        this.tabPage1.Controls.Add(this.categoryLabel);
        this.tabPage1.Controls.Add(this.category);
        this.tabPage1.Controls.Add(this.descriptionLabel);
        this.tabPage1.Controls.Add(this.description);
        this.tabPage1.Controls.Add(this.parentLabel);
        this.tabPage1.Controls.Add(this.parent);
        this.tabPage1.Controls.Add(this.id);
        this.tabPage1.Controls.Add(this.idLabel);
        this.tabPage1.Location = new System.Drawing.Point(4, 22);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        this.tabPage1.Size = new System.Drawing.Size(453, 242);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "General";
        this.tabPage1.UseVisualStyleBackColor = true;
        // 
        // categoryLabel
        // 
        this.categoryLabel.Location = new System.Drawing.Point(3, 57);
        this.categoryLabel.Name = "categoryLabel";
        this.categoryLabel.Size = new System.Drawing.Size(75, 13);
        this.categoryLabel.TabIndex = 38;
        this.categoryLabel.Text = "Category:";
        this.categoryLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // category
        // 
        this.category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.category.FormattingEnabled = true;
        this.category.Location = new System.Drawing.Point(81, 54);
        this.category.MaxDropDownItems = 16;
        this.category.Name = "category";
        this.category.Size = new System.Drawing.Size(342, 21);
        this.category.TabIndex = 1;
        this.category.SelectedIndexChanged += new System.EventHandler(category_SelectedIndexChanged);
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Location = new System.Drawing.Point(0, 110);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(78, 13);
        this.descriptionLabel.TabIndex = 15;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // description
        // 
        this.description.Location = new System.Drawing.Point(81, 107);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(342, 60);
        this.description.TabIndex = 3;
        // 
        // parentLabel
        // 
        this.parentLabel.Location = new System.Drawing.Point(6, 83);
        this.parentLabel.Name = "parentLabel";
        this.parentLabel.Size = new System.Drawing.Size(72, 13);
        this.parentLabel.TabIndex = 13;
        this.parentLabel.Text = "Parent:";
        this.parentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parent
        // 
        this.parent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.parent.FormattingEnabled = true;
        this.parent.Location = new System.Drawing.Point(81, 80);
        this.parent.MaxDropDownItems = 16;
        this.parent.Name = "parent";
        this.parent.Size = new System.Drawing.Size(342, 21);
        this.parent.Sorted = true;
        this.parent.TabIndex = 2;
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
        this.idLabel.Location = new System.Drawing.Point(25, 31);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(53, 13);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // cancel
        // 
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(394, 286);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 31;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // ok
        // 
        this.ok.Location = new System.Drawing.Point(313, 286);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 30;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new System.EventHandler(this.ok_Click);
        // 
        // SSAEffectTypeForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(485, 319);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.ok);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SSAEffectTypeForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Effect Type Properties";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSAEffectTypeForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.SSAEffectTypeForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSAEffectTypeForm_HelpRequested);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage1.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion
}
