/*
 * A modal dialog edits one effect item (an IntervalItem) of a FaultTreeModel: its ID, description,
 * long description, type, classification and category. The constructor only stores the model, the
 * item and its index, and Load fills every control through RefreshControls(0). The type,
 * classification and category handlers write straight into the item as the user picks, and call
 * RefreshControls with a part number to redraw the controls that depend on the change. OK copies
 * the text boxes into the item, rejects an ID used by another effect, and closes only when IsValid
 * passes. The phrase buttons and Save Phrase... share the model's VersionText value and the last
 * focused description box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

class SSAEffectForm : Form
{
    private IContainer components;

    private TabControl tabControl1;

    private TabPage generalTab;

    private Label failureDistributionLabel;

    private ComboBox type;

    private TextBox id;

    private Label idLabel;

    private Label descriptionLabel;

    private TextBox description;

    private Button cancel;

    private Button ok;

    private Label label1;

    private ComboBox classification;

    private TabPage longDescriptionTab;

    private TextBox longDescription;

    private ImageList buttonImageList;

    private ToolTip toolTip;

    private Button descriptionPhraseButton;

    private Button longDescriptionPhraseButton;

    private Button button5;

    private Label categoryLabel;

    private ComboBox category;

    /// <summary>
    /// The item being edited; the selection handlers change it at once, before OK is pressed.
    /// </summary>
    private IntervalItem effect;

    private FaultTreeModel model;

    /// <summary>
    /// -1 means a new item. All types are then listed, and any existing effect with the same ID
    /// counts as a clash.
    /// </summary>
    private int effectIndex;

    /// <summary>
    /// Which description box was entered last; it stays None until one is entered, and
    /// button5_Click reads it.
    /// </summary>
    private SSAEffectForm.FocusTarget focusTarget;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The Enter event of both description and longDescription goes to longDescription_Enter, so
    /// either box sets focusTarget.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSAEffectForm));
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.generalTab = new System.Windows.Forms.TabPage();
        this.categoryLabel = new System.Windows.Forms.Label();
        this.category = new System.Windows.Forms.ComboBox();
        this.descriptionPhraseButton = new System.Windows.Forms.Button();
        this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
        this.label1 = new System.Windows.Forms.Label();
        this.classification = new System.Windows.Forms.ComboBox();
        this.failureDistributionLabel = new System.Windows.Forms.Label();
        this.type = new System.Windows.Forms.ComboBox();
        this.id = new System.Windows.Forms.TextBox();
        this.idLabel = new System.Windows.Forms.Label();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.description = new System.Windows.Forms.TextBox();
        this.longDescriptionTab = new System.Windows.Forms.TabPage();
        this.longDescriptionPhraseButton = new System.Windows.Forms.Button();
        this.longDescription = new System.Windows.Forms.TextBox();
        this.cancel = new System.Windows.Forms.Button();
        this.ok = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.button5 = new System.Windows.Forms.Button();
        this.tabControl1.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.longDescriptionTab.SuspendLayout();
        base.SuspendLayout();
        this.tabControl1.Controls.Add(this.generalTab);
        this.tabControl1.Controls.Add(this.longDescriptionTab);
        this.tabControl1.Location = new System.Drawing.Point(12, 12);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(461, 268);
        this.tabControl1.TabIndex = 20;
        this.tabControl1.TabStop = false;
        this.generalTab.Controls.Add(this.categoryLabel);
        this.generalTab.Controls.Add(this.category);
        this.generalTab.Controls.Add(this.descriptionPhraseButton);
        this.generalTab.Controls.Add(this.label1);
        this.generalTab.Controls.Add(this.classification);
        this.generalTab.Controls.Add(this.failureDistributionLabel);
        this.generalTab.Controls.Add(this.type);
        this.generalTab.Controls.Add(this.id);
        this.generalTab.Controls.Add(this.idLabel);
        this.generalTab.Controls.Add(this.descriptionLabel);
        this.generalTab.Controls.Add(this.description);
        this.generalTab.Location = new System.Drawing.Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Padding = new System.Windows.Forms.Padding(3);
        this.generalTab.Size = new System.Drawing.Size(453, 242);
        this.generalTab.TabIndex = 0;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        this.categoryLabel.Location = new System.Drawing.Point(3, 57);
        this.categoryLabel.Name = "categoryLabel";
        this.categoryLabel.Size = new System.Drawing.Size(75, 13);
        this.categoryLabel.TabIndex = 36;
        this.categoryLabel.Text = "Category:";
        this.categoryLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.category.FormattingEnabled = true;
        this.category.Location = new System.Drawing.Point(81, 54);
        this.category.MaxDropDownItems = 16;
        this.category.Name = "category";
        this.category.Size = new System.Drawing.Size(340, 21);
        this.category.TabIndex = 1;
        this.category.SelectedIndexChanged += new System.EventHandler(this.category_SelectedIndexChanged);
        this.descriptionPhraseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        this.descriptionPhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.descriptionPhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.descriptionPhraseButton.FlatAppearance.BorderSize = 0;
        this.descriptionPhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.descriptionPhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.descriptionPhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.descriptionPhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.descriptionPhraseButton.ImageIndex = 6;
        this.descriptionPhraseButton.ImageList = this.buttonImageList;
        this.descriptionPhraseButton.Location = new System.Drawing.Point(424, 106);
        this.descriptionPhraseButton.Margin = new System.Windows.Forms.Padding(0);
        this.descriptionPhraseButton.Name = "descriptionPhraseButton";
        this.descriptionPhraseButton.Size = new System.Drawing.Size(22, 21);
        this.descriptionPhraseButton.TabIndex = 4;
        this.descriptionPhraseButton.UseVisualStyleBackColor = true;
        this.descriptionPhraseButton.Click += new System.EventHandler(this.descriptionPhraseButton_Click);
        this.buttonImageList.ImageStream = (ImageListStreamer)resources.GetObject("buttonImageList.ImageStream");
        this.buttonImageList.TransparentColor = System.Drawing.Color.White;
        this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
        this.buttonImageList.Images.SetKeyName(1, "NewLocalRed.bmp");
        this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
        this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
        this.buttonImageList.Images.SetKeyName(4, "NewLocalGreen.bmp");
        this.buttonImageList.Images.SetKeyName(5, "NewObject.bmp");
        this.buttonImageList.Images.SetKeyName(6, "Phrase.bmp");
        this.label1.Location = new System.Drawing.Point(0, 177);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(78, 13);
        this.label1.TabIndex = 11;
        this.label1.Text = "Classification:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.classification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.classification.FormattingEnabled = true;
        this.classification.Location = new System.Drawing.Point(81, 174);
        this.classification.MaxDropDownItems = 16;
        this.classification.Name = "classification";
        this.classification.Size = new System.Drawing.Size(340, 21);
        this.classification.Sorted = true;
        this.classification.TabIndex = 5;
        this.classification.SelectedIndexChanged += new System.EventHandler(this.classification_SelectedIndexChanged);
        this.failureDistributionLabel.Location = new System.Drawing.Point(12, 84);
        this.failureDistributionLabel.Name = "failureDistributionLabel";
        this.failureDistributionLabel.Size = new System.Drawing.Size(66, 13);
        this.failureDistributionLabel.TabIndex = 9;
        this.failureDistributionLabel.Text = "Type:";
        this.failureDistributionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.type.FormattingEnabled = true;
        this.type.Location = new System.Drawing.Point(81, 81);
        this.type.MaxDropDownItems = 16;
        this.type.Name = "type";
        this.type.Size = new System.Drawing.Size(340, 21);
        this.type.Sorted = true;
        this.type.TabIndex = 2;
        this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
        this.id.Location = new System.Drawing.Point(81, 28);
        this.id.Name = "id";
        this.id.Size = new System.Drawing.Size(340, 20);
        this.id.TabIndex = 0;
        this.idLabel.Location = new System.Drawing.Point(15, 31);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(63, 13);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.descriptionLabel.Location = new System.Drawing.Point(3, 111);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(75, 13);
        this.descriptionLabel.TabIndex = 5;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.description.Location = new System.Drawing.Point(81, 108);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(340, 60);
        this.description.TabIndex = 3;
        this.description.Enter += new System.EventHandler(this.longDescription_Enter);
        this.longDescriptionTab.Controls.Add(this.longDescriptionPhraseButton);
        this.longDescriptionTab.Controls.Add(this.longDescription);
        this.longDescriptionTab.Location = new System.Drawing.Point(4, 22);
        this.longDescriptionTab.Name = "longDescriptionTab";
        this.longDescriptionTab.Size = new System.Drawing.Size(453, 242);
        this.longDescriptionTab.TabIndex = 1;
        this.longDescriptionTab.Text = "Long Description";
        this.longDescriptionTab.UseVisualStyleBackColor = true;
        this.longDescriptionPhraseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        this.longDescriptionPhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.longDescriptionPhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.longDescriptionPhraseButton.FlatAppearance.BorderSize = 0;
        this.longDescriptionPhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.longDescriptionPhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.longDescriptionPhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.longDescriptionPhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.longDescriptionPhraseButton.ImageIndex = 6;
        this.longDescriptionPhraseButton.ImageList = this.buttonImageList;
        this.longDescriptionPhraseButton.Location = new System.Drawing.Point(424, 15);
        this.longDescriptionPhraseButton.Margin = new System.Windows.Forms.Padding(0);
        this.longDescriptionPhraseButton.Name = "longDescriptionPhraseButton";
        this.longDescriptionPhraseButton.Size = new System.Drawing.Size(22, 21);
        this.longDescriptionPhraseButton.TabIndex = 35;
        this.longDescriptionPhraseButton.UseVisualStyleBackColor = true;
        this.longDescriptionPhraseButton.Click += new System.EventHandler(this.longDescriptionPhraseButton_Click);
        this.longDescription.Location = new System.Drawing.Point(17, 17);
        this.longDescription.Multiline = true;
        this.longDescription.Name = "longDescription";
        this.longDescription.Size = new System.Drawing.Size(406, 209);
        this.longDescription.TabIndex = 6;
        this.longDescription.Enter += new System.EventHandler(this.longDescription_Enter);
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(394, 286);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 22;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.ok.Location = new System.Drawing.Point(313, 286);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 21;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new System.EventHandler(this.ok_Click);
        this.toolTip.ShowAlways = true;
        this.button5.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        this.button5.Location = new System.Drawing.Point(12, 286);
        this.button5.Name = "button5";
        this.button5.Size = new System.Drawing.Size(100, 23);
        this.button5.TabIndex = 33;
        this.button5.Text = "Save Phrase...";
        this.button5.UseVisualStyleBackColor = true;
        this.button5.Click += new System.EventHandler(this.button5_Click);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(484, 316);
        base.Controls.Add(this.button5);
        base.Controls.Add(this.tabControl1);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.ok);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "SSAEffectForm";
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Effect Properties";
        base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSAEffectForm_HelpButtonClicked);
        base.Load += new System.EventHandler(this.SSAEffectForm_Load);
        base.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSAEffectForm_HelpRequested);
        this.tabControl1.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.longDescriptionTab.ResumeLayout(false);
        this.longDescriptionTab.PerformLayout();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Controls are filled later, when Load calls RefreshControls(0).
    /// </summary>
    public SSAEffectForm(FaultTreeModel model, int effectIndex, IntervalItem effect)
    {
        this.InitializeComponent();
        Service.SetFormLanguage(this, false);
        this.model = model;
        this.effectIndex = effectIndex;
        this.effect = effect;
    }

    private void SSAEffectForm_Load(object sender, EventArgs e)
    {
        this.RefreshControls(0);
    }

    /// <summary>
    /// part picks what to redraw: 0 everything, 1 the three text boxes, 2 the type list, 3 the
    /// classification list, 4 the category list, 5 whether category is enabled.
    /// </summary>
    private void RefreshControls(int part)
    {
        if (part == 0)
        {
            this.id.MaxLength = ProjectDataManager.DefaultWidth;
            // With UseCustomPalette set, typed IDs are forced to upper case.
            if (this.model.UseCustomPalette)
            {
                this.id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            }
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            this.longDescription.MaxLength = ProjectDataManager.RowLimit;
            // The title becomes "<title> - Name", or "<title> - Name : Description" when the
            // description is not empty.
            if (this.effect.Description.Length <= 0)
            {
                this.Text = this.Text + " - " + this.effect.Name;
            }
            else
            {
                SSAEffectForm sSAEffectForm = this;
                string[] strArrays = new string[] { this.Text, " - ", null, null, null };
                strArrays[2] = this.effect.Name;
                strArrays[3] = " : ";
                strArrays[4] = this.effect.Description;
                sSAEffectForm.Text = string.Concat(strArrays);
            }
        }
        if (part == 0 || part == 1)
        {
            this.id.Text = this.effect.Name;
            this.description.Text = this.effect.Description;
            this.longDescription.Text = this.effect.Reference;
        }
        if (part == 0 || part == 2)
        {
            this.type.BeginUpdate();
            this.type.Items.Clear();
            // The not-set entry maps back to -1 through FindSsaEffectTypeIndex, so it must stay in the
            // list for clearing the type.
            this.type.Items.Add(ValueConverter.GetNotSetLabel());
            for (int i = 0; i < this.model.SsaEffectTypeCount(); i++)
            {
                SsaEffectType effectType = this.model.GetSsaEffectType(i);
                // When editing an existing effect, only types whose Category equals the effect's
                // Level are offered; a new effect sees every type.
                if (this.effectIndex == -1 || effectType.Category == this.effect.Level)
                {
                    this.type.Items.Add(effectType.Name);
                }
            }
            // type is Sorted, so the not-set label's position is not fixed; the entry is found by
            // text, and a name not in the list gives -1, which leaves no selection.
            int itemIndex = -1;
            if (this.effect.ParentId == -1)
            {
                itemIndex = this.type.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                SsaEffectType selectedType = this.model.GetSsaEffectType(this.effect.ParentId);
                itemIndex = this.type.FindStringExact(selectedType.Name);
            }
            // This raises type_SelectedIndexChanged, which maps the name back to the same ParentId
            // and so changes nothing.
            this.type.SelectedIndex = itemIndex;
            this.type.EndUpdate();
        }
        if (part == 0 || part == 3)
        {
            this.classification.BeginUpdate();
            this.classification.Items.Clear();
            this.classification.Items.Add(ValueConverter.GetNotSetLabel());
            for (int j = 0; j < this.model.SsaClassificationCount(); j++)
            {
                CacheEntry sheet = this.model.GetSsaClassification(j);
                this.classification.Items.Add(sheet.Name);
            }
            int itemIndex1 = -1;
            // A SortOrder of -1 means no classification is set.
            if (this.effect.SortOrder == -1)
            {
                itemIndex1 = this.classification.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                CacheEntry selectedSheet = this.model.GetSsaClassification(this.effect.SortOrder);
                itemIndex1 = this.classification.FindStringExact(selectedSheet.Name);
            }
            this.classification.SelectedIndex = itemIndex1;
            this.classification.EndUpdate();
        }
        if (part == 0 || part == 4)
        {
            this.category.BeginUpdate();
            this.category.Items.Clear();
            // The list holds the first StartupManager.DefaultRetryCount entries of Categories, so
            // effect.Level must be a valid index into it when the selection is set below.
            for (int k = 0; k < StartupManager.DefaultRetryCount; k++)
            {
                this.category.Items.Add(this.model.Categories[k]);
            }
            // The selection event that follows finds Level unchanged and does nothing.
            this.category.SelectedIndex = this.effect.Level;
            this.category.EndUpdate();
        }
        if (part == 0 || part == 5)
        {
            // Category can be chosen by hand only for a new effect with no type; once a type is
            // set, the category follows the type and is locked.
            if (this.effectIndex == -1 && this.effect.ParentId == -1)
            {
                this.category.Enabled = true;
                this.categoryLabel.Enabled = true;
                return;
            }
            this.category.Enabled = false;
            this.categoryLabel.Enabled = false;
        }
    }

    /// <summary>
    /// The trimmed text goes into the item before the ID check, so it stays there even when the
    /// check keeps the dialog open. Example: editing index 3, an ID found at index 5 is rejected,
    /// while one found at 3 passes.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {
        this.effect.Name = this.id.Text.Trim();
        this.effect.Description = this.description.Text.Trim();
        this.effect.Reference = this.longDescription.Text.Trim();
        int num = this.model.FindSsaEffectIndex(this.effect.Name);
        if (num != -1 && this.effectIndex != num)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        // When IsValid fails, the dialog just stays open; no message is shown here.
        if (this.effect.IsValid())
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }

    /// <summary>
    /// With no selection, the empty string is looked up. Example: a new effect picks a type whose
    /// Category is 2, so Level becomes 2, the category list shows entry 2, and part 5 disables it.
    /// Going back to not-set enables it again, but Level stays 2.
    /// </summary>
    private void type_SelectedIndexChanged(object sender, EventArgs e)
    {
        string str = "";
        if (this.type.SelectedIndex >= 0)
        {
            str = (string)this.type.Items[this.type.SelectedIndex];
        }
        int num = this.model.FindSsaEffectTypeIndex(str);
        if (num != this.effect.ParentId)
        {
            this.effect.ParentId = num;
            if (this.effect.ParentId != -1)
            {
                this.effect.Level = this.model.GetSsaEffectType(this.effect.ParentId).Category;
                this.RefreshControls(4);
            }
            this.RefreshControls(5);
        }
    }

    /// <summary>
    /// Same mapping as the type list: the chosen name is turned into a classification index and
    /// stored in SortOrder.
    /// </summary>
    private void classification_SelectedIndexChanged(object sender, EventArgs e)
    {
        string str = "";
        if (this.classification.SelectedIndex >= 0)
        {
            str = (string)this.classification.Items[this.classification.SelectedIndex];
        }
        int num = this.model.FindSsaClassificationIndex(str);
        if (num != this.effect.SortOrder)
        {
            this.effect.SortOrder = num;
        }
    }

    private void SSAEffectForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Properties_SSAEffect.htm");
    }

    /// <summary>
    /// Setting Cancel stops the form from entering its usual click-for-help mode, so the help page
    /// opens at once.
    /// </summary>
    private void SSAEffectForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("Properties_SSAEffect.htm");
    }

    /// <summary>
    /// VersionText is passed to the picker. On confirm it is replaced by the returned Comment, even
    /// when IsDefault leaves the description text as it was.
    /// </summary>
    private void descriptionPhraseButton_Click(object sender, EventArgs e)
    {
        string str = this.model.VersionText;
        PhraseSelection objA = AnalysisHelpers.PromptForPhrase(str);
        if (objA.IsConfirmed)
        {
            if (!objA.IsDefault)
            {
                this.description.Text = objA.Phrase;
            }
            this.model.VersionText = objA.Comment;
        }
    }

    /// <summary>
    /// Same flow as the description phrase button, but it fills the long description box.
    /// </summary>
    private void longDescriptionPhraseButton_Click(object sender, EventArgs e)
    {
        string str = this.model.VersionText;
        PhraseSelection objA = AnalysisHelpers.PromptForPhrase(str);
        if (objA.IsConfirmed)
        {
            if (!objA.IsDefault)
            {
                this.longDescription.Text = objA.Phrase;
            }
            this.model.VersionText = objA.Comment;
        }
    }

    /// <summary>
    /// Both boxes share this handler, so Focused tells which one was entered.
    /// </summary>
    private void longDescription_Enter(object sender, EventArgs e)
    {
        if (this.description.Focused)
        {
            this.focusTarget = SSAEffectForm.FocusTarget.DescriptionFocused;
            return;
        }
        if (this.longDescription.Focused)
        {
            this.focusTarget = SSAEffectForm.FocusTarget.LongDescriptionFocused;
        }
    }

    /// <summary>
    /// The guard ignores no selection and indices past the category count, and skips the write when
    /// Level already matches.
    /// </summary>
    private void category_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.category.SelectedIndex >= 0 && this.category.SelectedIndex < StartupManager.DefaultRetryCount && this.effect.Level != this.category.SelectedIndex)
        {
            this.effect.Level = this.category.SelectedIndex;
        }
    }

    /// <summary>
    /// The text comes from the box named by focusTarget. None is checked before empty text, so a
    /// user who has entered no box gets the click-first message.
    /// </summary>
    private void button5_Click(object sender, EventArgs e)
    {
        string str = "";
        if (this.focusTarget == SSAEffectForm.FocusTarget.DescriptionFocused)
        {
            str = this.description.Text.Trim();
        }
        else if (this.focusTarget == SSAEffectForm.FocusTarget.LongDescriptionFocused)
        {
            str = this.longDescription.Text.Trim();
        }
        if (this.focusTarget == SSAEffectForm.FocusTarget.None)
        {
            MessageHelper.ShowMessage(Translator.Translate("First click on a valid text box containing the phrase you wish to save"));
            return;
        }
        if (str.Length == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"));
            return;
        }
        // The new phrase's type comes from looking up the current VersionText, and it opens in the
        // phrase dialog as a new item (index -1).
        NodeData newPhrase = new NodeData(this.model.GetObjectCode(FaultTreeModel.ObjectType.SSAPHRASE));
        if (this.focusTarget == SSAEffectForm.FocusTarget.DescriptionFocused || this.focusTarget == SSAEffectForm.FocusTarget.LongDescriptionFocused)
        {
            newPhrase.ParentId = this.model.FindSsaPhraseTypeIndex(this.model.VersionText);
        }
        newPhrase.Description = str;
        SSAPhraseForm sSAPhraseForm = new SSAPhraseForm(this.model, -1, newPhrase);
        sSAPhraseForm.ShowDialog();
        if (sSAPhraseForm.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
            // The undo step is recorded before AddSsaPhrase so undo covers the addition.
            this.model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Phrase"));
            // The phrase is added under the name set in the dialog, and the stored entry then
            // takes every edited field from newPhrase.
            int num = this.model.AddSsaPhrase(newPhrase.Name);
            NodeData phrase = this.model.GetSsaPhrase(num);
            phrase.CopyFrom(newPhrase);
            // A ParentId of -1 means the phrase has no type, so VersionText is left as it is.
            if (phrase.ParentId != -1)
            {
                TreeItemData group = this.model.GetSsaPhraseType(phrase.ParentId);
                if (this.focusTarget == SSAEffectForm.FocusTarget.DescriptionFocused || this.focusTarget == SSAEffectForm.FocusTarget.LongDescriptionFocused)
                {
                    this.model.VersionText = group.Label;
                }
            }
            // Tree views, the phrase node, change listeners and the chart are refreshed so that
            // they show the added phrase.
            TreeViewBuilder.RefreshTrees();
            TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASE, this.model, num, -1, -1));
            ChangeNotifier.NotifyObjectChanged(FaultTreeModel.ObjectType.SSAPHRASE);
            ChartPlotter.UpdateChart2();
        }
    }

    private enum FocusTarget
    {
        None,
        DescriptionFocused,
        LongDescriptionFocused
    }
}
