/*
 * Shows and edits one consequence's ItemSettings in a tabbed modal dialog, with a FaultTreeModel
 * supplying category names, note tab captions, default fonts and the ID lookup. The Load handler
 * fills every control through UpdateControls(0), and later handlers refresh only the part they
 * changed by passing that part's number. Font, hyperlink-browse and category changes write
 * straight into the settings object, while the text fields, weight and check box are copied only
 * when OK is pressed. OK sets DialogResult only after the ID passes a uniqueness check and
 * ItemSettings.Validate succeeds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;

/// <summary>
/// Uses consequenceIndex -1 for a consequence that has no position in the model, and hides the
/// dependency button in that case.
/// </summary>
class ConsequenceForm : Form
{
    private IContainer components;

    /// <summary>
    /// The settings object is edited in place, so the caller sees every change through its own
    /// reference. InitializeComponent must run first so the language call has controls to work on.
    /// </summary>
    public ConsequenceForm(FaultTreeModel model, int index, ItemSettings itemSettings)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage((Form)this, false);
        this.model = model;
        consequenceIndex = index;
        settings = itemSettings;
    }

    private void ConsequenceForm_Load(object sender, System.EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// Uses part 0 to refresh everything. Parts 1 to 8 refresh one group each: 1 ID and title, 2
    /// notes, 3 category list, 4 weight, 5 font sample, 6 check box, 7 hyperlink, 8 weight label.
    /// </summary>
    private void UpdateControls(int part)
    {
        // Runs only on the first fill, because it appends to the caption; a second pass would add
        // the suffix twice.
        if (part == 0)
        {
            this.idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            if (this.settings.Title.Length > 0)
            {
                // For example, Name "C1" and Title "Fire" give "Consequence Properties - C1 :
                // Fire".
                this.Text = this.Text + " - " + this.settings.Name + " : " + this.settings.Title;
            }
            else
            {
                this.Text = this.Text + " - " + this.settings.Name;
            }
            if (this.model.UseCustomPalette)
            {
                this.idTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            }
            if (this.consequenceIndex == -1)
            {
                this.dependencyButton.Visible = false;
            }
        }
        if ((part == 0) || (part == 1))
        {
            this.idTextBox.Text = this.settings.Name;
            this.description.Text = this.settings.Title;
        }
        if ((part == 0) || (part == 2))
        {
            this.notes1.Text = this.settings.Unit;
            this.notes2.Text = this.settings.Prefix;
            this.notes3.Text = this.settings.Suffix;
            this.notes4.Text = this.settings.Source;
            this.notes5.Text = this.settings.Notes;
            this.notes6.Text = this.settings.Code;
            this.notes7.Text = this.settings.Family;
            this.notes8.Text = this.settings.Group;
            this.notes1.MaxLength = ProjectDataManager.RowLimit;
            this.notes2.MaxLength = ProjectDataManager.RowLimit;
            this.notes3.MaxLength = ProjectDataManager.RowLimit;
            this.notes4.MaxLength = ProjectDataManager.RowLimit;
            this.notes5.MaxLength = ProjectDataManager.RowLimit;
            this.notes6.MaxLength = ProjectDataManager.RowLimit;
            this.notes7.MaxLength = ProjectDataManager.RowLimit;
            this.notes8.MaxLength = ProjectDataManager.RowLimit;
            this.notes1Tab.Text = this.model.AssetNames[0];
            this.notes2Tab.Text = this.model.AssetNames[1];
            this.notes3Tab.Text = this.model.AssetNames[2];
            this.notes4Tab.Text = this.model.AssetNames[3];
            this.notes5Tab.Text = this.model.AssetNames[4];
            this.notes6Tab.Text = this.model.AssetNames[5];
            this.notes7Tab.Text = this.model.AssetNames[6];
            this.notes8Tab.Text = this.model.AssetNames[7];
        }
        if ((part == 0) || (part == 3))
        {
            this.category.BeginUpdate();
            this.category.Items.Clear();
            // The list holds exactly StartupManager.DefaultPrecision entries, which is the same
            // bound category_SelectedIndexChanged accepts.
            for (int num1 = 0; num1 < StartupManager.DefaultPrecision; ++num1)
            {
                this.category.Items.Add(this.model.Names[num1]);
            }
            // Setting SelectedIndex raises category_SelectedIndexChanged, but that handler does
            // nothing because the index already equals settings.Index. Part 8 below still sets the
            // label.
            this.category.SelectedIndex = this.settings.Index;
            this.category.EndUpdate();
        }
        if ((part == 0) || (part == 4))
        {
            this.weight.Text = ValueConverter.FormatNumber(this.settings.Weight);
        }
        if ((part == 0) || (part == 5))
        {
            // Uses an empty Version to mean no font of its own. The sample then shows the model's
            // Eleventh* font values.
            if (this.settings.Version.Length > 0)
            {
                this.font.Text = this.settings.Version + ", " + this.settings.Ratio.ToString() + Translator.Translate("pt");
                // The sample label is always drawn at 8.25 points so it fits the label. The real
                // size only appears in the text, for example "Arial, 10pt".
                System.Drawing.Font font1 = new System.Drawing.Font(this.settings.Version, 8.25f, (FontStyle)this.settings.Rank);
                this.font.Font = font1;
                this.font.ForeColor = ValueConverter.ColorFromArgb(this.settings.Columns);
            }
            else
            {
                this.font.Text = this.model.EleventhLabel + ", " + this.model.EleventhWeight.ToString() + Translator.Translate("pt");
                System.Drawing.Font font2 = new System.Drawing.Font(this.model.EleventhLabel, 8.25f, (FontStyle)this.model.EleventhMin);
                this.font.Font = font2;
                this.font.ForeColor = ValueConverter.ColorFromArgb(this.model.EleventhMax);
            }
        }
        if ((part == 0) || (part == 6))
        {
            this.includeInPartial.Checked = this.settings.IsEnabled;
        }
        if ((part == 0) || (part == 7))
        {
            this.hyperlink.Text = this.settings.Tag;
        }
        if ((part == 0) || (part == 8))
        {
            // Runs after part 3 when part is 0, so the label follows the category that was just
            // selected.
            this.weightLabel.Text = this.model.Descriptions[this.settings.Index] + ":";
        }
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
        // Copies every field into settings before any checks. If the ID or validation check fails,
        // settings still holds these values.
        this.settings.Name = this.idTextBox.Text.Trim();
        this.settings.Title = this.description.Text.Trim();
        this.settings.Unit = this.notes1.Text.Trim();
        this.settings.Prefix = this.notes2.Text.Trim();
        this.settings.Suffix = this.notes3.Text.Trim();
        this.settings.Source = this.notes4.Text.Trim();
        this.settings.Notes = this.notes5.Text.Trim();
        this.settings.Code = this.notes6.Text.Trim();
        this.settings.Family = this.notes7.Text.Trim();
        this.settings.Group = this.notes8.Text.Trim();
        this.settings.Weight = ValueConverter.ParseDouble(this.weight.Text);
        this.settings.IsEnabled = this.includeInPartial.Checked;
        this.settings.Tag = this.hyperlink.Text.Trim();
        // Allows a match on the consequence's own index. Editing index 3 with the name found at 3
        // passes, but finding it at 5 shows the error. For a new consequence (-1), any match
        // fails.
        int num1 = this.model.FindConsequence(this.settings.Name);
        if ((num1 != -1) && (this.consequenceIndex != num1))
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
        }
        else
        {
            if (this.settings.Validate())
            {
                // Setting DialogResult closes the modal form. When Validate returns false, the
                // form stays open.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// Seeds the font dialog from the consequence's own font. When Version is empty, it uses the
    /// model's Second* values instead.
    /// </summary>
    private void button7_Click(object sender, System.EventArgs e)
    {
        Font font;
        Color color;
        if (this.settings.Version.Length > 0)
        {
            font = new Font(this.settings.Version, this.settings.Ratio, (FontStyle)this.settings.Rank);
            color = ValueConverter.ColorFromArgb(this.settings.Columns);
        }
        else
        {
            font = new Font(this.model.SecondLabel, this.model.SecondWeight, (FontStyle)this.model.SecondMin);
            color = ValueConverter.ColorFromArgb(this.model.SecondMax);
        }
        System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
        fontDialog.Font = font;
        fontDialog.Color = color;
        fontDialog.ShowColor = true;
        if (fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
            // Stores the style as its FontStyle flag bits and the colour as an ARGB integer, which
            // is how UpdateControls reads them back.
            this.settings.Version = fontDialog.Font.Name;
            this.settings.Ratio = fontDialog.Font.Size;
            this.settings.Rank = (int)fontDialog.Font.Style;
            this.settings.Columns = fontDialog.Color.ToArgb();
            this.UpdateControls(5);
        }
    }

    private void button8_Click(object sender, System.EventArgs e)
    {
        // Clearing Version makes UpdateControls and button7_Click fall back to the model's fonts.
        this.settings.Version = "";
        this.UpdateControls(5);
    }

    private void button10_Click(object sender, System.EventArgs e)
    {
        System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
        openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
        openFileDialog.FilterIndex = 1;
        openFileDialog.RestoreDirectory = true;
        // With CheckFileExists off, a name typed for a file that does not exist is still accepted.
        openFileDialog.CheckFileExists = false;
        // Refreshes the hyperlink box only when the chosen file differs from the stored Tag.
        if ((openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) && (this.settings.Tag != openFileDialog.FileName))
        {
            this.settings.Tag = openFileDialog.FileName;
            this.UpdateControls(7);
        }
    }

    private void button9_Click(object sender, System.EventArgs e)
    {
        // Starts a process on a fixed web address.
        System.Diagnostics.Process process1 = new System.Diagnostics.Process();
        process1.StartInfo.FileName = "http://www.software-vendor.example";
        process1.Start();
    }

    private void button1_Click(object sender, System.EventArgs e)
    {
        // Takes the box's current text, so a hand-typed link is launched and stored in Tag.
        this.settings.Tag = this.hyperlink.Text.Trim();
        try
        {
            System.Diagnostics.Process process1 = new System.Diagnostics.Process();
            process1.StartInfo.FileName = this.settings.Tag;
            process1.Start();
        }
        catch (System.Exception exception1)
        {
            // Shows a failed launch, such as a missing file or an unknown target, in a dialog
            // instead of letting it propagate.
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), exception1, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }
    }

    private void ConsequenceForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
        HelpLauncher.ShowHelp("Consequence_Form.htm");
    }

    private void ConsequenceForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Cancelling stops the form from entering its default help mode and opens the help page
        // instead.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Consequence_Form.htm");
    }

    private void category_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Ignores -1, indexes outside the list and re-selection of the current category, so part 8
        // refreshes only on a real change.
        if (((this.category.SelectedIndex >= 0) && (this.category.SelectedIndex < StartupManager.DefaultPrecision)) && (this.settings.Index != this.category.SelectedIndex))
        {
            this.settings.Index = this.category.SelectedIndex;
            this.UpdateControls(8);
        }
    }

    private void dependencyButton_Click(object sender, System.EventArgs e)
    {
        // Repeats the rule behind hiding the button in UpdateControls: a consequence without a
        // model index has no references to look up.
        if (this.consequenceIndex == -1)
        {
            return;
        }
        // Builds a slot for this consequence, asks the model for the references to it, and lists
        // them in a modal DependenciesForm owned by this form.
        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.consequenceIndex, -1, -1);
        SlotList references = this.model.FindReferences(slot, FaultTreeModel.ObjectType.NULLOBJECT);
        DependenciesForm dependenciesForm1 = new DependenciesForm(slot, references);
        dependenciesForm1.ShowDialog(this);
    }

    /// <summary>
    /// Disposes the component container only on an explicit dispose and when one exists, then lets
    /// Form dispose the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree with layout suspended until every child is added. The General,
    /// Appearance, Notes and Hyperlink tabs sit above the OK, Cancel and Dependencies buttons.
    /// Cancel works through its DialogResult property alone, while OK goes through okButton_Click.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainTabControl = new System.Windows.Forms.TabControl();
        this.generalTab = new System.Windows.Forms.TabPage();
        this.weightLabel = new System.Windows.Forms.Label();
        this.weight = new System.Windows.Forms.TextBox();
        this.includeInPartial = new System.Windows.Forms.CheckBox();
        this.label9 = new System.Windows.Forms.Label();
        this.category = new System.Windows.Forms.ComboBox();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.description = new System.Windows.Forms.TextBox();
        this.idLabel = new System.Windows.Forms.Label();
        this.idTextBox = new System.Windows.Forms.TextBox();
        this.appearanceTab = new System.Windows.Forms.TabPage();
        this.button8 = new System.Windows.Forms.Button();
        this.button7 = new System.Windows.Forms.Button();
        this.font = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.notesTab = new System.Windows.Forms.TabPage();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.notes1Tab = new System.Windows.Forms.TabPage();
        this.notes1 = new System.Windows.Forms.TextBox();
        this.notes2Tab = new System.Windows.Forms.TabPage();
        this.notes2 = new System.Windows.Forms.TextBox();
        this.notes3Tab = new System.Windows.Forms.TabPage();
        this.notes3 = new System.Windows.Forms.TextBox();
        this.notes4Tab = new System.Windows.Forms.TabPage();
        this.notes4 = new System.Windows.Forms.TextBox();
        this.notes5Tab = new System.Windows.Forms.TabPage();
        this.notes5 = new System.Windows.Forms.TextBox();
        this.notes6Tab = new System.Windows.Forms.TabPage();
        this.notes6 = new System.Windows.Forms.TextBox();
        this.notes7Tab = new System.Windows.Forms.TabPage();
        this.notes7 = new System.Windows.Forms.TextBox();
        this.notes8Tab = new System.Windows.Forms.TabPage();
        this.notes8 = new System.Windows.Forms.TextBox();
        this.hyperlinkTab = new System.Windows.Forms.TabPage();
        this.button1 = new System.Windows.Forms.Button();
        this.button9 = new System.Windows.Forms.Button();
        this.button10 = new System.Windows.Forms.Button();
        this.label4 = new System.Windows.Forms.Label();
        this.hyperlink = new System.Windows.Forms.TextBox();
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.dependencyButton = new System.Windows.Forms.Button();
        this.mainTabControl.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.appearanceTab.SuspendLayout();
        this.notesTab.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.notes1Tab.SuspendLayout();
        this.notes2Tab.SuspendLayout();
        this.notes3Tab.SuspendLayout();
        this.notes4Tab.SuspendLayout();
        this.notes5Tab.SuspendLayout();
        this.notes6Tab.SuspendLayout();
        this.notes7Tab.SuspendLayout();
        this.notes8Tab.SuspendLayout();
        this.hyperlinkTab.SuspendLayout();
        this.SuspendLayout();
        this.mainTabControl.Controls.Add(this.generalTab);
        this.mainTabControl.Controls.Add(this.appearanceTab);
        this.mainTabControl.Controls.Add(this.notesTab);
        this.mainTabControl.Controls.Add(this.hyperlinkTab);
        this.mainTabControl.Location = new System.Drawing.Point(12, 12);
        this.mainTabControl.Multiline = true;
        this.mainTabControl.Name = "mainTabControl";
        this.mainTabControl.SelectedIndex = 0;
        this.mainTabControl.Size = new System.Drawing.Size(527, 255);
        this.mainTabControl.TabIndex = 18;
        this.mainTabControl.TabStop = false;
        this.generalTab.Controls.Add(this.weightLabel);
        this.generalTab.Controls.Add(this.weight);
        this.generalTab.Controls.Add(this.includeInPartial);
        this.generalTab.Controls.Add(this.label9);
        this.generalTab.Controls.Add(this.category);
        this.generalTab.Controls.Add(this.descriptionLabel);
        this.generalTab.Controls.Add(this.description);
        this.generalTab.Controls.Add(this.idLabel);
        this.generalTab.Controls.Add(this.idTextBox);
        this.generalTab.Location = new System.Drawing.Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Padding = new System.Windows.Forms.Padding(3);
        this.generalTab.Size = new System.Drawing.Size(519, 229);
        this.generalTab.TabIndex = 0;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        this.weightLabel.Location = new System.Drawing.Point(14, 142);
        this.weightLabel.Name = "weightLabel";
        this.weightLabel.Size = new System.Drawing.Size(101, 13);
        this.weightLabel.TabIndex = 54;
        this.weightLabel.Text = "Weight:";
        this.weightLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.weight.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
        this.weight.Location = new System.Drawing.Point(118, 139);
        this.weight.Name = "weight";
        this.weight.Size = new System.Drawing.Size(71, 20);
        this.weight.TabIndex = 3;
        this.includeInPartial.AutoSize = true;
        this.includeInPartial.Location = new System.Drawing.Point(118, 178);
        this.includeInPartial.Name = "includeInPartial";
        this.includeInPartial.Size = new System.Drawing.Size(143, 17);
        this.includeInPartial.TabIndex = 4;
        this.includeInPartial.Text = "Include in partial analysis";
        this.includeInPartial.UseVisualStyleBackColor = true;
        this.label9.Location = new System.Drawing.Point(5, 63);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(110, 13);
        this.label9.TabIndex = 23;
        this.label9.Text = "Category:";
        this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.category.FormattingEnabled = true;
        this.category.Location = new System.Drawing.Point(118, 60);
        this.category.MaxDropDownItems = 16;
        this.category.Name = "category";
        this.category.Size = new System.Drawing.Size(384, 21);
        this.category.TabIndex = 1;
        this.category.SelectedIndexChanged += new System.EventHandler(this.category_SelectedIndexChanged);
        this.descriptionLabel.Location = new System.Drawing.Point(8, 90);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(107, 13);
        this.descriptionLabel.TabIndex = 15;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.description.Location = new System.Drawing.Point(118, 87);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(384, 46);
        this.description.TabIndex = 2;
        this.idLabel.Location = new System.Drawing.Point(11, 37);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(104, 13);
        this.idLabel.TabIndex = 13;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.idTextBox.Location = new System.Drawing.Point(118, 34);
        this.idTextBox.Name = "id";
        this.idTextBox.Size = new System.Drawing.Size(384, 20);
        this.idTextBox.TabIndex = 0;
        this.appearanceTab.Controls.Add(this.button8);
        this.appearanceTab.Controls.Add(this.button7);
        this.appearanceTab.Controls.Add(this.font);
        this.appearanceTab.Controls.Add(this.label3);
        this.appearanceTab.Location = new System.Drawing.Point(4, 22);
        this.appearanceTab.Name = "appearanceTab";
        this.appearanceTab.Size = new System.Drawing.Size(519, 229);
        this.appearanceTab.TabIndex = 11;
        this.appearanceTab.Text = "Appearance";
        this.appearanceTab.UseVisualStyleBackColor = true;
        this.button8.Location = new System.Drawing.Point(200, 77);
        this.button8.Name = "button8";
        this.button8.Size = new System.Drawing.Size(105, 23);
        this.button8.TabIndex = 1;
        this.button8.Text = "Set to default";
        this.button8.UseVisualStyleBackColor = true;
        this.button8.Click += new System.EventHandler(this.button8_Click);
        this.button7.Location = new System.Drawing.Point(89, 77);
        this.button7.Name = "button7";
        this.button7.Size = new System.Drawing.Size(105, 23);
        this.button7.TabIndex = 0;
        this.button7.Text = "Change font...";
        this.button7.UseVisualStyleBackColor = true;
        this.button7.Click += new System.EventHandler(this.button7_Click);
        this.font.Location = new System.Drawing.Point(86, 61);
        this.font.Name = "font";
        this.font.Size = new System.Drawing.Size(430, 13);
        this.font.TabIndex = 40;
        this.font.Text = "Font...";
        this.label3.Location = new System.Drawing.Point(3, 61);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(83, 13);
        this.label3.TabIndex = 39;
        this.label3.Text = "Font:";
        this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.notesTab.AutoScroll = true;
        this.notesTab.Controls.Add(this.tabControl1);
        this.notesTab.Location = new System.Drawing.Point(4, 22);
        this.notesTab.Name = "notesTab";
        this.notesTab.Size = new System.Drawing.Size(519, 229);
        this.notesTab.TabIndex = 9;
        this.notesTab.Text = "Notes";
        this.notesTab.UseVisualStyleBackColor = true;
        this.tabControl1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.tabControl1.Controls.Add(this.notes1Tab);
        this.tabControl1.Controls.Add(this.notes2Tab);
        this.tabControl1.Controls.Add(this.notes3Tab);
        this.tabControl1.Controls.Add(this.notes4Tab);
        this.tabControl1.Controls.Add(this.notes5Tab);
        this.tabControl1.Controls.Add(this.notes6Tab);
        this.tabControl1.Controls.Add(this.notes7Tab);
        this.tabControl1.Controls.Add(this.notes8Tab);
        this.tabControl1.Location = new System.Drawing.Point(14, 15);
        this.tabControl1.Multiline = true;
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(492, 198);
        this.tabControl1.TabIndex = 0;
        this.notes1Tab.Controls.Add(this.notes1);
        this.notes1Tab.Location = new System.Drawing.Point(4, 22);
        this.notes1Tab.Name = "notes1Tab";
        this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
        this.notes1Tab.Size = new System.Drawing.Size(484, 172);
        this.notes1Tab.TabIndex = 0;
        this.notes1Tab.Text = "Notes 1";
        this.notes1Tab.UseVisualStyleBackColor = true;
        this.notes1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes1.Location = new System.Drawing.Point(6, 6);
        this.notes1.Multiline = true;
        this.notes1.Name = "notes1";
        this.notes1.Size = new System.Drawing.Size(472, 160);
        this.notes1.TabIndex = 3;
        this.notes2Tab.Controls.Add(this.notes2);
        this.notes2Tab.Location = new System.Drawing.Point(4, 22);
        this.notes2Tab.Name = "notes2Tab";
        this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
        this.notes2Tab.Size = new System.Drawing.Size(484, 172);
        this.notes2Tab.TabIndex = 1;
        this.notes2Tab.Text = "Notes 2";
        this.notes2Tab.UseVisualStyleBackColor = true;
        this.notes2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes2.Location = new System.Drawing.Point(6, 6);
        this.notes2.Multiline = true;
        this.notes2.Name = "notes2";
        this.notes2.Size = new System.Drawing.Size(472, 160);
        this.notes2.TabIndex = 4;
        this.notes3Tab.Controls.Add(this.notes3);
        this.notes3Tab.Location = new System.Drawing.Point(4, 22);
        this.notes3Tab.Name = "notes3Tab";
        this.notes3Tab.Size = new System.Drawing.Size(484, 172);
        this.notes3Tab.TabIndex = 2;
        this.notes3Tab.Text = "Notes 3";
        this.notes3Tab.UseVisualStyleBackColor = true;
        this.notes3.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes3.Location = new System.Drawing.Point(6, 6);
        this.notes3.Multiline = true;
        this.notes3.Name = "notes3";
        this.notes3.Size = new System.Drawing.Size(472, 160);
        this.notes3.TabIndex = 4;
        this.notes4Tab.Controls.Add(this.notes4);
        this.notes4Tab.Location = new System.Drawing.Point(4, 22);
        this.notes4Tab.Name = "notes4Tab";
        this.notes4Tab.Size = new System.Drawing.Size(484, 172);
        this.notes4Tab.TabIndex = 3;
        this.notes4Tab.Text = "Notes ";
        this.notes4Tab.UseVisualStyleBackColor = true;
        this.notes4.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes4.Location = new System.Drawing.Point(6, 6);
        this.notes4.Multiline = true;
        this.notes4.Name = "notes4";
        this.notes4.Size = new System.Drawing.Size(472, 160);
        this.notes4.TabIndex = 5;
        this.notes5Tab.Controls.Add(this.notes5);
        this.notes5Tab.Location = new System.Drawing.Point(4, 22);
        this.notes5Tab.Name = "notes5Tab";
        this.notes5Tab.Size = new System.Drawing.Size(484, 172);
        this.notes5Tab.TabIndex = 4;
        this.notes5Tab.Text = "Notes 5";
        this.notes5Tab.UseVisualStyleBackColor = true;
        this.notes5.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes5.Location = new System.Drawing.Point(6, 6);
        this.notes5.Multiline = true;
        this.notes5.Name = "notes5";
        this.notes5.Size = new System.Drawing.Size(472, 160);
        this.notes5.TabIndex = 5;
        this.notes6Tab.Controls.Add(this.notes6);
        this.notes6Tab.Location = new System.Drawing.Point(4, 22);
        this.notes6Tab.Name = "notes6Tab";
        this.notes6Tab.Size = new System.Drawing.Size(484, 172);
        this.notes6Tab.TabIndex = 5;
        this.notes6Tab.Text = "Notes 6";
        this.notes6Tab.UseVisualStyleBackColor = true;
        this.notes6.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes6.Location = new System.Drawing.Point(6, 6);
        this.notes6.Multiline = true;
        this.notes6.Name = "notes6";
        this.notes6.Size = new System.Drawing.Size(472, 160);
        this.notes6.TabIndex = 5;
        this.notes7Tab.Controls.Add(this.notes7);
        this.notes7Tab.Location = new System.Drawing.Point(4, 22);
        this.notes7Tab.Name = "notes7Tab";
        this.notes7Tab.Size = new System.Drawing.Size(484, 172);
        this.notes7Tab.TabIndex = 6;
        this.notes7Tab.Text = "Notes 7";
        this.notes7Tab.UseVisualStyleBackColor = true;
        this.notes7.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes7.Location = new System.Drawing.Point(6, 6);
        this.notes7.Multiline = true;
        this.notes7.Name = "notes7";
        this.notes7.Size = new System.Drawing.Size(472, 160);
        this.notes7.TabIndex = 5;
        this.notes8Tab.Controls.Add(this.notes8);
        this.notes8Tab.Location = new System.Drawing.Point(4, 22);
        this.notes8Tab.Name = "notes8Tab";
        this.notes8Tab.Size = new System.Drawing.Size(484, 172);
        this.notes8Tab.TabIndex = 7;
        this.notes8Tab.Text = "Notes 8";
        this.notes8Tab.UseVisualStyleBackColor = true;
        this.notes8.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
        this.notes8.Location = new System.Drawing.Point(6, 6);
        this.notes8.Multiline = true;
        this.notes8.Name = "notes8";
        this.notes8.Size = new System.Drawing.Size(472, 160);
        this.notes8.TabIndex = 5;
        this.hyperlinkTab.Controls.Add(this.button1);
        this.hyperlinkTab.Controls.Add(this.button9);
        this.hyperlinkTab.Controls.Add(this.button10);
        this.hyperlinkTab.Controls.Add(this.label4);
        this.hyperlinkTab.Controls.Add(this.hyperlink);
        this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
        this.hyperlinkTab.Name = "hyperlinkTab";
        this.hyperlinkTab.Size = new System.Drawing.Size(519, 229);
        this.hyperlinkTab.TabIndex = 10;
        this.hyperlinkTab.Text = "Hyperlink";
        this.hyperlinkTab.UseVisualStyleBackColor = true;
        this.button1.Location = new System.Drawing.Point(116, 193);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(165, 24);
        this.button1.TabIndex = 51;
        this.button1.Text = "Activate Hyperlink...";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        this.button9.Location = new System.Drawing.Point(116, 155);
        this.button9.Name = "button9";
        this.button9.Size = new System.Drawing.Size(165, 24);
        this.button9.TabIndex = 2;
        this.button9.Text = "Browse for web page...";
        this.button9.UseVisualStyleBackColor = true;
        this.button9.Click += new System.EventHandler(this.button9_Click);
        this.button10.Location = new System.Drawing.Point(116, 125);
        this.button10.Name = "button10";
        this.button10.Size = new System.Drawing.Size(165, 24);
        this.button10.TabIndex = 1;
        this.button10.Text = "Browse for file...";
        this.button10.UseVisualStyleBackColor = true;
        this.button10.Click += new System.EventHandler(this.button10_Click);
        this.label4.Location = new System.Drawing.Point(11, 50);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(102, 13);
        this.label4.TabIndex = 50;
        this.label4.Text = "Hyperlink:";
        this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.hyperlink.Location = new System.Drawing.Point(116, 47);
        this.hyperlink.Multiline = true;
        this.hyperlink.Name = "hyperlink";
        this.hyperlink.Size = new System.Drawing.Size(375, 72);
        this.hyperlink.TabIndex = 0;
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(462, 273);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 20;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.okButton.Location = new System.Drawing.Point(381, 273);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 19;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        this.dependencyButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.dependencyButton.Location = new System.Drawing.Point(16, 273);
        this.dependencyButton.Name = "dependencyButton";
        this.dependencyButton.Size = new System.Drawing.Size(100, 23);
        this.dependencyButton.TabIndex = 22;
        this.dependencyButton.Text = "Dependencies...";
        this.dependencyButton.UseVisualStyleBackColor = true;
        this.dependencyButton.Click += new System.EventHandler(this.dependencyButton_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(548, 303);
        this.Controls.Add(this.dependencyButton);
        this.Controls.Add(this.mainTabControl);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ConsequenceForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Consequence Properties";
        this.Load += new System.EventHandler(this.ConsequenceForm_Load);
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ConsequenceForm_HelpButtonClicked);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ConsequenceForm_HelpRequested);
        this.mainTabControl.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.appearanceTab.ResumeLayout(false);
        this.notesTab.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.notes1Tab.ResumeLayout(false);
        this.notes1Tab.PerformLayout();
        this.notes2Tab.ResumeLayout(false);
        this.notes2Tab.PerformLayout();
        this.notes3Tab.ResumeLayout(false);
        this.notes3Tab.PerformLayout();
        this.notes4Tab.ResumeLayout(false);
        this.notes4Tab.PerformLayout();
        this.notes5Tab.ResumeLayout(false);
        this.notes5Tab.PerformLayout();
        this.notes6Tab.ResumeLayout(false);
        this.notes6Tab.PerformLayout();
        this.notes7Tab.ResumeLayout(false);
        this.notes7Tab.PerformLayout();
        this.notes8Tab.ResumeLayout(false);
        this.notes8Tab.PerformLayout();
        this.hyperlinkTab.ResumeLayout(false);
        this.hyperlinkTab.PerformLayout();
        this.ResumeLayout(false);
    }

    // Fields

    private ItemSettings settings;
    /// <summary>
    /// Supplies the lookup tables UpdateControls indexes, and FindConsequence for the ID check.
    /// </summary>
    private FaultTreeModel model;
    /// <summary>
    /// Holds the consequence's position in the model, or -1 when it has none. This value decides
    /// the duplicate-ID rule and whether dependencies can be shown.
    /// </summary>
    private int consequenceIndex;
    private TabControl mainTabControl;
    private TabPage generalTab;
    private Label label9;
    private ComboBox category;
    private Label descriptionLabel;
    private TextBox description;
    private Label idLabel;
    private TextBox idTextBox;
    private TabPage notesTab;
    private TabControl tabControl1;
    private TabPage notes1Tab;
    private TextBox notes1;
    private TabPage notes2Tab;
    private TextBox notes2;
    private TabPage notes3Tab;
    private TextBox notes3;
    private TabPage notes4Tab;
    private TextBox notes4;
    private TabPage notes5Tab;
    private TextBox notes5;
    private TabPage notes6Tab;
    private TextBox notes6;
    private TabPage notes7Tab;
    private TextBox notes7;
    private TabPage notes8Tab;
    private TextBox notes8;
    private TabPage hyperlinkTab;
    private Button button9;
    private Button button10;
    private Label label4;
    private TextBox hyperlink;
    private Button cancel;
    private Button okButton;
    private CheckBox includeInPartial;
    private Label weightLabel;
    private TextBox weight;
    private TabPage appearanceTab;
    private Button button8;
    private Button button7;
    /// <summary>
    /// Shows the sample of the chosen font, with its text, typeface and colour set by
    /// UpdateControls part 5.
    /// </summary>
    private Label font;
    private Label label3;
    private Button button1;
    private Button dependencyButton;
}
