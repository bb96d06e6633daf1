/*
 * A dialog for editing one data link: a source, made of a scope, a project, an object type and
 * either an object or a library part, plus a target object slot. The constructor fills new
 * `SearchState` and `ObjectSlot` instances from the passed ones, and every handler edits those
 * working copies. `UpdateControls(part)` redraws one group of controls from them; part 0 redraws
 * all of them. Handlers write the user's choice back into the copies, then redraw only the groups
 * that depend on it. `isUpdating` stops redraws from feeding back into the handlers. OK checks
 * that the link is complete, while Deactivate closes the dialog without that check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class DataLinkDefinitionForm : Form
{
    private System.ComponentModel.IContainer components;
    private Label sourceLabel;
    private Button sourceProjectBrowseButton;
    private TextBox sourceTextBox;
    private ImageList buttonImageList;
    private Button sourceObjectButton;
    private Label sourceTypeLabel;
    private ComboBox sourceTypeCombo;
    private Label sourceObjectLabel;
    private ComboBox sourceObjectCombo;
    private Button cancel;
    private Button okButton;
    private Button targetObjectSelectButton;
    private Label label2;
    private ComboBox targetTypeCombo;
    private Label label3;
    private ComboBox targetObjectCombo;
    private Label label4;
    private ComboBox sourceCategoryCombo;
    private Label sourcePartLabel;
    private TextBox sourcePartTextBox;
    private Button sourcePartButton;
    private Button deactivateButton;
    private CheckBox enterprise;
    /// <summary>
    /// The working source settings, read by `UpdateControls` and written by the handlers. `Scope`
    /// decides which members matter: `Index` for ThisProject, `Text` and `Pattern` for
    /// ExternalProject, and `Prefix`, `Replacement` and `Suffix` for PartsLibrary.
    /// </summary>
    public SearchState sourceLink;
    /// <summary>
    /// The working target: `Kind` and `Index` are edited here, while `Target` is the model whose
    /// objects fill the target object combo.
    /// </summary>
    public ObjectSlot targetLink;
    /// <summary>
    /// The model whose objects fill the source object combo. It stays null until
    /// `LoadSourceProject` runs; for ThisProject it is the same instance as `targetLink.Target`.
    /// </summary>
    public FaultTreeModel sourceProject;
    /// <summary>
    /// True while `UpdateControls` runs. Setting `SelectedIndex` or `Checked` from code raises the
    /// change events, and the handlers check this flag so they neither write back into the link nor
    /// trigger another redraw.
    /// </summary>
    private bool isUpdating;

    /// <summary>
    /// When true, part 0 disables the target controls and OK no longer requires a chosen target
    /// index.
    /// </summary>
    private bool targetFixed;

    /// <summary>
    /// The text of the chosen source object, taken from `GetText`; it is cleared when the source
    /// type changes.
    /// </summary>
    public string objectDescription;
    private ToolTip toolTip;
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLinkDefinitionForm));
        sourceLabel = new Label();
        sourceProjectBrowseButton = new Button();
        sourceTextBox = new TextBox();
        buttonImageList = new ImageList(components);
        sourceObjectButton = new Button();
        sourceTypeLabel = new Label();
        sourceTypeCombo = new ComboBox();
        sourceObjectLabel = new Label();
        sourceObjectCombo = new ComboBox();
        cancel = new Button();
        okButton = new Button();
        targetObjectSelectButton = new Button();
        label2 = new Label();
        targetTypeCombo = new ComboBox();
        label3 = new Label();
        targetObjectCombo = new ComboBox();
        label4 = new Label();
        sourceCategoryCombo = new ComboBox();
        sourcePartLabel = new Label();
        sourcePartTextBox = new TextBox();
        sourcePartButton = new Button();
        deactivateButton = new Button();
        enterprise = new CheckBox();
        toolTip = new ToolTip(this.components);
        SuspendLayout();
        sourceLabel.Location = new System.Drawing.Point(7, 51);
        sourceLabel.Name = "sourceLabel";
        sourceLabel.Size = new Size(113, 13);
        sourceLabel.TabIndex = 15;
        sourceLabel.Text = "Source:";
        sourceLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        sourceProjectBrowseButton.Location = new System.Drawing.Point(468, 74);
        sourceProjectBrowseButton.Name = "sourceProjectBrowseButton";
        sourceProjectBrowseButton.Size = new Size(75, 23);
        sourceProjectBrowseButton.TabIndex = 2;
        sourceProjectBrowseButton.Text = "Browse...";
        sourceProjectBrowseButton.UseVisualStyleBackColor = true;
        sourceProjectBrowseButton.Click += new EventHandler(sourceProjectBrowseButton_Click);
        sourceTextBox.Location = new System.Drawing.Point(123, 48);
        sourceTextBox.Name = "sourceTextBox";
        sourceTextBox.ReadOnly = true;
        sourceTextBox.Size = new Size(420, 20);
        sourceTextBox.TabIndex = 1;
        buttonImageList.ImageStream = ((ImageListStreamer)resources.GetObject("buttonImageList.ImageStream"));
        buttonImageList.TransparentColor = System.Drawing.Color.White;
        buttonImageList.Images.SetKeyName(0, "Find.bmp");
        buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
        buttonImageList.Images.SetKeyName(2, "Edit.bmp");
        buttonImageList.Images.SetKeyName(3, "Delete.bmp");
        buttonImageList.Images.SetKeyName(4, "NewLocal.bmp");
        sourceObjectButton.Cursor = System.Windows.Forms.Cursors.Default;
        sourceObjectButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        sourceObjectButton.FlatAppearance.BorderSize = 0;
        sourceObjectButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        sourceObjectButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        sourceObjectButton.FlatStyle = FlatStyle.Flat;
        sourceObjectButton.ForeColor = System.Drawing.SystemColors.ControlText;
        sourceObjectButton.ImageIndex = 0;
        sourceObjectButton.ImageList = buttonImageList;
        sourceObjectButton.Location = new System.Drawing.Point(521, 122);
        sourceObjectButton.Margin = new Padding(0);
        sourceObjectButton.Name = "sourceObjectButton";
        sourceObjectButton.Size = new Size(22, 21);
        sourceObjectButton.TabIndex = 5;
        sourceObjectButton.UseVisualStyleBackColor = true;
        sourceObjectButton.Click += new EventHandler(sourceObjectButton_Click);
        sourceTypeLabel.Location = new System.Drawing.Point(7, 99);
        sourceTypeLabel.Name = "sourceTypeLabel";
        sourceTypeLabel.Size = new Size(113, 13);
        sourceTypeLabel.TabIndex = 68;
        sourceTypeLabel.Text = "Source object type:";
        sourceTypeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        sourceTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        sourceTypeCombo.FormattingEnabled = true;
        sourceTypeCombo.Location = new System.Drawing.Point(123, 95);
        sourceTypeCombo.MaxDropDownItems = 16;
        sourceTypeCombo.Name = "sourceTypeCombo";
        sourceTypeCombo.Size = new Size(201, 21);
        sourceTypeCombo.TabIndex = 3;
        sourceTypeCombo.SelectedIndexChanged += new EventHandler(sourceTypeCombo_SelectedIndexChanged);
        sourceObjectLabel.Location = new System.Drawing.Point(4, 126);
        sourceObjectLabel.Name = "sourceObjectLabel";
        sourceObjectLabel.Size = new Size(116, 13);
        sourceObjectLabel.TabIndex = 66;
        sourceObjectLabel.Text = "Source object:";
        sourceObjectLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        sourceObjectCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        sourceObjectCombo.FormattingEnabled = true;
        sourceObjectCombo.Location = new System.Drawing.Point(123, 122);
        sourceObjectCombo.MaxDropDownItems = 16;
        sourceObjectCombo.Name = "sourceObjectCombo";
        sourceObjectCombo.Size = new Size(396, 21);
        sourceObjectCombo.Sorted = true;
        sourceObjectCombo.TabIndex = 4;
        sourceObjectCombo.SelectedIndexChanged += new EventHandler(sourceObjectCombo_SelectedIndexChanged);
        cancel.DialogResult = DialogResult.Cancel;
        cancel.Location = new System.Drawing.Point(468, 276);
        cancel.Name = "cancel";
        cancel.Size = new Size(75, 23);
        cancel.TabIndex = 13;
        cancel.Text = "Cancel";
        cancel.UseVisualStyleBackColor = true;
        okButton.Location = new System.Drawing.Point(387, 276);
        okButton.Name = "ok";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 12;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(okButton_Click);
        targetObjectSelectButton.Cursor = System.Windows.Forms.Cursors.Default;
        targetObjectSelectButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        targetObjectSelectButton.FlatAppearance.BorderSize = 0;
        targetObjectSelectButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        targetObjectSelectButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        targetObjectSelectButton.FlatStyle = FlatStyle.Flat;
        targetObjectSelectButton.ForeColor = System.Drawing.SystemColors.ControlText;
        targetObjectSelectButton.ImageIndex = 0;
        targetObjectSelectButton.ImageList = buttonImageList;
        targetObjectSelectButton.Location = new System.Drawing.Point(521, 228);
        targetObjectSelectButton.Margin = new Padding(0);
        targetObjectSelectButton.Name = "targetObjectSelectButton";
        targetObjectSelectButton.Size = new Size(22, 21);
        targetObjectSelectButton.TabIndex = 10;
        targetObjectSelectButton.UseVisualStyleBackColor = true;
        targetObjectSelectButton.Click += new EventHandler(targetObjectSelectButton_Click);
        label2.Location = new System.Drawing.Point(7, 205);
        label2.Name = "label2";
        label2.Size = new Size(113, 13);
        label2.TabIndex = 77;
        label2.Text = "Target object type:";
        label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        targetTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        targetTypeCombo.FormattingEnabled = true;
        targetTypeCombo.Location = new System.Drawing.Point(123, 201);
        targetTypeCombo.MaxDropDownItems = 16;
        targetTypeCombo.Name = "targetTypeCombo";
        targetTypeCombo.Size = new Size(201, 21);
        targetTypeCombo.TabIndex = 8;
        targetTypeCombo.SelectedIndexChanged += new EventHandler(targetTypeCombo_SelectedIndexChanged);
        label3.Location = new System.Drawing.Point(4, 232);
        label3.Name = "label3";
        label3.Size = new Size(116, 13);
        label3.TabIndex = 75;
        label3.Text = "Target object:";
        label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        targetObjectCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        targetObjectCombo.FormattingEnabled = true;
        targetObjectCombo.Location = new System.Drawing.Point(123, 228);
        targetObjectCombo.MaxDropDownItems = 16;
        targetObjectCombo.Name = "targetObjectCombo";
        targetObjectCombo.Size = new Size(396, 21);
        targetObjectCombo.Sorted = true;
        targetObjectCombo.TabIndex = 9;
        targetObjectCombo.SelectedIndexChanged += new EventHandler(targetObjectCombo_SelectedIndexChanged);
        label4.Location = new System.Drawing.Point(7, 25);
        label4.Name = "label4";
        label4.Size = new Size(113, 13);
        label4.TabIndex = 80;
        label4.Text = "Source category:";
        label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
        sourceCategoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        sourceCategoryCombo.FormattingEnabled = true;
        sourceCategoryCombo.Location = new System.Drawing.Point(123, 21);
        sourceCategoryCombo.MaxDropDownItems = 16;
        sourceCategoryCombo.Name = "sourceCategoryCombo";
        sourceCategoryCombo.Size = new Size(201, 21);
        sourceCategoryCombo.TabIndex = 0;
        sourceCategoryCombo.SelectedIndexChanged += new EventHandler(sourceCategoryCombo_SelectedIndexChanged);
        sourcePartLabel.Location = new System.Drawing.Point(7, 161);
        sourcePartLabel.Name = "sourcePartLabel";
        sourcePartLabel.Size = new Size(113, 13);
        sourcePartLabel.TabIndex = 84;
        sourcePartLabel.Text = "Source part:";
        sourcePartLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        sourcePartTextBox.Location = new System.Drawing.Point(123, 159);
        sourcePartTextBox.Name = "sourcePartTextBox";
        sourcePartTextBox.ReadOnly = true;
        sourcePartTextBox.Size = new Size(396, 20);
        sourcePartTextBox.TabIndex = 6;
        sourcePartButton.Cursor = System.Windows.Forms.Cursors.Default;
        sourcePartButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        sourcePartButton.FlatAppearance.BorderSize = 0;
        sourcePartButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        sourcePartButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        sourcePartButton.FlatStyle = FlatStyle.Flat;
        sourcePartButton.ForeColor = System.Drawing.SystemColors.ControlText;
        sourcePartButton.ImageIndex = 0;
        sourcePartButton.ImageList = buttonImageList;
        sourcePartButton.Location = new System.Drawing.Point(522, 157);
        sourcePartButton.Margin = new Padding(0);
        sourcePartButton.Name = "sourcePartButton";
        sourcePartButton.Size = new Size(22, 21);
        sourcePartButton.TabIndex = 7;
        sourcePartButton.UseVisualStyleBackColor = true;
        sourcePartButton.Click += new EventHandler(sourcePartButton_Click);
        deactivateButton.Location = new System.Drawing.Point(12, 276);
        deactivateButton.Name = "deactivateButton";
        deactivateButton.Size = new Size(91, 23);
        deactivateButton.TabIndex = 11;
        deactivateButton.Text = "Deactivate";
        deactivateButton.UseVisualStyleBackColor = true;
        deactivateButton.Click += new EventHandler(deactivateButton_Click);
        enterprise.AutoSize = true;
        enterprise.Location = new System.Drawing.Point(351, 23);
        enterprise.Name = "enterprise";
        enterprise.Size = new Size(73, 17);
        enterprise.TabIndex = 85;
        enterprise.Text = "Enterprise";
        enterprise.UseVisualStyleBackColor = true;
        enterprise.CheckedChanged += new EventHandler(enterprise_CheckedChanged);
        toolTip.ShowAlways = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(563, 313);
        Controls.Add(enterprise);
        Controls.Add(deactivateButton);
        Controls.Add(sourcePartButton);
        Controls.Add(sourcePartTextBox);
        Controls.Add(sourcePartLabel);
        Controls.Add(label4);
        Controls.Add(sourceCategoryCombo);
        Controls.Add(targetObjectSelectButton);
        Controls.Add(label2);
        Controls.Add(targetTypeCombo);
        Controls.Add(label3);
        Controls.Add(targetObjectCombo);
        Controls.Add(cancel);
        Controls.Add(okButton);
        Controls.Add(sourceObjectButton);
        Controls.Add(sourceTypeLabel);
        Controls.Add(sourceTypeCombo);
        Controls.Add(sourceObjectLabel);
        Controls.Add(sourceObjectCombo);
        Controls.Add(sourceLabel);
        Controls.Add(sourceProjectBrowseButton);
        Controls.Add(sourceTextBox);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = MinimizeBox = false;
        Name = "DataLinkDefinitionForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Data Link Definition";
        Load += new EventHandler(DataLinkDefinitionForm_Load);
        HelpButtonClicked += new System.ComponentModel.CancelEventHandler(DataLinkDefinitionForm_HelpButtonClicked);
        HelpRequested += new HelpEventHandler(DataLinkDefinitionForm_HelpRequested);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// The form language is set after `InitializeComponent`, because the controls must already
    /// exist to receive their text.
    /// </summary>
    public DataLinkDefinitionForm(SearchState link, ObjectSlot target, bool isTargetFixed)
    {
        InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.targetLink = new ObjectSlot();
        this.targetLink.CopyFrom(target);
        this.sourceLink = new SearchState();
        this.sourceLink.CopyFrom(link);
        this.targetFixed = isTargetFixed;
        this.objectDescription = "";
    }

    /// <summary>
    /// Builds every control group. `sourceProject` is not loaded here, so the source object combo
    /// stays empty unless `LoadSourceProject` was called before the dialog is shown.
    /// </summary>
    private void DataLinkDefinitionForm_Load(object sender, EventArgs e)
    {
        UpdateControls(0);
    }

    /// <summary>
    /// The part numbers are: 1 category list, 2 source text, 3 source types, 4 source objects, 5
    /// browse button, 6 target types, 7 target objects, 8 visibility by scope, 9 part text, 10
    /// checkbox state, 11 tooltips, 12 checkbox visibility, and 0 for all of them. Part 8 also
    /// repeats the work of part 5.
    /// </summary>
    private void UpdateControls(int part)
    {
        isUpdating = true;
        // Only the initial build applies the fixed target and hides Deactivate for a link that is
        // not enabled.
        if (part == 0)
        {
            if (targetFixed)
            {
                targetObjectCombo.Enabled = false;
                targetTypeCombo.Enabled = false;
                targetObjectSelectButton.Enabled = false;
            }
            if (!sourceLink.IsEnabled)
            {
                deactivateButton.Visible = false;
            }
        }
        if (part == 0 || part == 1)
        {
            sourceCategoryCombo.BeginUpdate();
            sourceCategoryCombo.Items.Clear();
            // Items are added in enum order, because the category handler casts `SelectedIndex`
            // straight back to `ProjectScope`; changing the list order would select the wrong
            // scope.
            for (int scope = 0; scope < ProjectSourceHelper.GetScopeCount(); scope++)
            {
                sourceCategoryCombo.Items.Add(ProjectSourceHelper.GetScopeLabel((ProjectSourceHelper.ProjectScope)scope));
            }
            // `FindStringExact` returns -1 when the label is missing, which leaves nothing
            // selected.
            sourceCategoryCombo.SelectedIndex = sourceCategoryCombo.FindStringExact(ProjectSourceHelper.GetScopeLabel(sourceLink.Scope));
            sourceCategoryCombo.EndUpdate();
        }
        if (part == 0 || part == 2)
        {
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
            {
                sourceTextBox.Text = Translator.Translate("This project");
            }
            else if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
            {
                sourceTextBox.Text = sourceLink.Text;
            }
            else if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
            {
                sourceTextBox.Text = Translator.Translate("Parts Library");
                // A non-empty `Suffix` is put in front of the label. For example, Suffix "Lib A"
                // shows as "Lib A Parts Library", with the second part translated.
                if (sourceLink.Suffix.Length > 0)
                {
                    sourceTextBox.Text = sourceLink.Suffix + " " + sourceTextBox.Text;
                }
            }
        }
        if (part == 0 || part == 3)
        {
            sourceTypeCombo.BeginUpdate();
            sourceTypeCombo.Items.Clear();
            // Only tables marked `IsLinkSource` are listed. Each `TaggedItem` carries the
            // `ObjectKind` as its Tag, which the type handler casts to `ObjectType`. Every kind
            // index below the count is expected to resolve to a table.
            int tableCount = ProjectDataManager.GetTableCount();
            for (int i = 0; i < tableCount; i++)
            {
                TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
                if (table.IsLinkSource)
                {
                    TaggedItem value = new TaggedItem(FaultTreeModel.GetObjectKindName(table.ObjectKind), table.ObjectKind);
                    sourceTypeCombo.Items.Add(value);
                }
            }
            sourceTypeCombo.SelectedIndex = sourceTypeCombo.FindStringExact(FaultTreeModel.GetObjectKindName(sourceLink.Target));
            sourceTypeCombo.EndUpdate();
        }
        if (part == 0 || part == 4)
        {
            sourceObjectCombo.BeginUpdate();
            sourceObjectCombo.Items.Clear();
            // Item 0 is the not-set label, followed by each object label by index. Because the
            // combo is `Sorted`, a combo index does not match an object index, so selection goes
            // by label and the handler resolves the label back with `ResolveSecondaryId`.
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && sourceProject != null)
            {
                sourceObjectCombo.Items.Add(ValueConverter.GetNotSetLabel());
                for (int j = 0; j < sourceProject.CountItems(sourceLink.Target); j++)
                {
                    string text = sourceProject.GetLabel(sourceLink.Target, j);
                    sourceObjectCombo.Items.Add(text);
                }
                int selectedIndex;
                // External sources store the chosen object as its label in `Pattern`; an empty
                // `Pattern` selects not-set.
                if (sourceLink.Pattern.Length == 0)
                {
                    selectedIndex = sourceObjectCombo.FindStringExact(ValueConverter.GetNotSetLabel());
                }
                else
                {
                    string label = sourceLink.Pattern;
                    selectedIndex = sourceObjectCombo.FindStringExact(label);
                }
                sourceObjectCombo.SelectedIndex = selectedIndex;
            }
            else if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject && sourceProject != null)
            {
                sourceObjectCombo.Items.Add(ValueConverter.GetNotSetLabel());
                for (int k = 0; k < sourceProject.CountItems(sourceLink.Target); k++)
                {
                    string text = sourceProject.GetLabel(sourceLink.Target, k);
                    sourceObjectCombo.Items.Add(text);
                }
                int selectedIndex;
                // This-project sources store the numeric `Index`; -1 selects not-set.
                if (sourceLink.Index == -1)
                {
                    selectedIndex = sourceObjectCombo.FindStringExact(ValueConverter.GetNotSetLabel());
                }
                else
                {
                    string label = sourceProject.GetLabel(sourceLink.Target, sourceLink.Index);
                    selectedIndex = sourceObjectCombo.FindStringExact(label);
                }
                sourceObjectCombo.SelectedIndex = selectedIndex;
            }
            // For PartsLibrary, or when no project is loaded, the combo is left empty.
            sourceObjectCombo.EndUpdate();
        }
        if (part == 0 || part == 5)
        {
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
            {
                sourceProjectBrowseButton.Enabled = true;
            }
            else
            {
                sourceProjectBrowseButton.Enabled = false;
            }
        }
        if (part == 0 || part == 6)
        {
            targetTypeCombo.BeginUpdate();
            targetTypeCombo.Items.Clear();
            int tableCount = ProjectDataManager.GetTableCount();
            for (int l = 0; l < tableCount; l++)
            {
                TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)l);
                if (table.IsLinkTarget)
                {
                    TaggedItem value2 = new TaggedItem(FaultTreeModel.GetObjectKindName(table.ObjectKind), table.ObjectKind);
                    targetTypeCombo.Items.Add(value2);
                }
            }
            targetTypeCombo.SelectedIndex = targetTypeCombo.FindStringExact(FaultTreeModel.GetObjectKindName(targetLink.Kind));
            targetTypeCombo.EndUpdate();
        }
        if (part == 0 || part == 7)
        {
            targetObjectCombo.BeginUpdate();
            targetObjectCombo.Items.Clear();
            // Without a target model the combo stays empty. Otherwise it is filled like the source
            // list and matched by label from `targetLink.Index`.
            if (targetLink.Target != null)
            {
                targetObjectCombo.Items.Add(ValueConverter.GetNotSetLabel());
                for (int m = 0; m < targetLink.Target.CountItems(targetLink.Kind); m++)
                {
                    string text2 = targetLink.Target.GetLabel(targetLink.Kind, m);
                    targetObjectCombo.Items.Add(text2);
                }
                int selectedIndex;
                if (targetLink.Index == -1)
                {
                    selectedIndex = targetObjectCombo.FindStringExact(ValueConverter.GetNotSetLabel());
                }
                else
                {
                    string text2 = targetLink.Target.GetLabel(targetLink.Kind, targetLink.Index);
                    selectedIndex = targetObjectCombo.FindStringExact(text2);
                }
                targetObjectCombo.SelectedIndex = selectedIndex;
            }
            targetObjectCombo.EndUpdate();
        }
        if (part == 0 || part == 8)
        {
            // Object type and object controls appear only for the two project scopes, and part
            // controls appear only for PartsLibrary.
            if (sourceLink.Scope != ProjectSourceHelper.ProjectScope.ThisProject && sourceLink.Scope != ProjectSourceHelper.ProjectScope.ExternalProject)
            {
                sourceObjectButton.Visible = false;
                sourceObjectLabel.Visible = false;
                sourceObjectCombo.Visible = false;
                sourceTypeCombo.Visible = false;
                sourceTypeLabel.Visible = false;
            }
            else
            {
                sourceObjectButton.Visible = true;
                sourceObjectLabel.Visible = true;
                sourceObjectCombo.Visible = true;
                sourceTypeCombo.Visible = true;
                sourceTypeLabel.Visible = true;
            }
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
            {
                sourceProjectBrowseButton.Enabled = true;
            }
            else
            {
                sourceProjectBrowseButton.Enabled = false;
            }
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
            {
                sourcePartTextBox.Visible = true;
                sourcePartLabel.Visible = true;
                sourcePartButton.Visible = true;
            }
            else
            {
                sourcePartTextBox.Visible = false;
                sourcePartLabel.Visible = false;
                sourcePartButton.Visible = false;
            }
        }
        if (part == 0 || part == 9)
        {
            // Shows the part Id and caption joined by a space. For example, Prefix "P1" and
            // Replacement "Valve" show as "P1 Valve".
            sourcePartTextBox.Text = sourceLink.Prefix + " " + sourceLink.Replacement;
        }
        if (part == 0 || part == 10)
        {
            // This runs under `isUpdating`, so `enterprise_CheckedChanged` does not write the
            // value back.
            enterprise.Checked = sourceLink.IsCaseSensitive;
        }
        if (part == 0 || part == 11)
        {
            toolTip.SetToolTip(sourceObjectButton, Translator.Translate("Select a source object"));
            toolTip.SetToolTip(targetObjectSelectButton, Translator.Translate("Select a target object"));
            toolTip.SetToolTip(sourcePartButton, Translator.Translate("Select a source part"));
        }
        if (part == 0 || part == 12)
        {
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
            {
                enterprise.Visible = true;
            }
            else
            {
                enterprise.Visible = false;
            }
        }
        isUpdating = false;
    }

    /// <summary>
    /// For ThisProject the target model is reused, so no load is needed. An external source with a
    /// `Text` gets a fresh model: `IsCaseSensitive` chooses between opening it read-only through
    /// `EnterpriseProjectService` and loading it from a file with `ProjectFile` using the file's
    /// access mode. With no `Text`, an empty model is created so `sourceProject` is never null
    /// afterwards.
    /// </summary>
    public void LoadSourceProject()
    {
        if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
        {
            sourceProject = targetLink.Target;
        }
        else if (sourceLink.Text.Length > 0)
        {
            sourceProject = new FaultTreeModel("");
            if (sourceLink.IsCaseSensitive)
            {
                EnterpriseProjectService.OpenProjectReadOnly(DiagramRenderer.ParentForm, sourceLink.Text, sourceProject, false);
            }
            else
            {
                ProjectFile.CatalogKind catalogKind = ProjectFile.GetAccessMode(sourceLink.Text);
                ProjectFile.LoadProject(sourceProject, sourceLink.Text, catalogKind, false, null);
            }
        }
        else
        {
            sourceProject = new FaultTreeModel("");
        }
    }

    /// <summary>
    /// Requires a target kind; a target index unless the target is fixed; a source index for
    /// ThisProject; and both a source project and an object label for ExternalProject. PartsLibrary
    /// has no source check here. On failure a message is shown and `DialogResult` stays unset, so
    /// the dialog remains open.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        if (targetLink.Kind != FaultTreeModel.ObjectType.NULLOBJECT && (targetFixed || targetLink.Index != -1) && (sourceLink.Scope != ProjectSourceHelper.ProjectScope.ThisProject || sourceLink.Index != -1) && (sourceLink.Scope != ProjectSourceHelper.ProjectScope.ExternalProject || sourceLink.Text.Length != 0) && (sourceLink.Scope != ProjectSourceHelper.ProjectScope.ExternalProject || sourceLink.Pattern.Length != 0))
        {
            // Within the same project, source and target must be of different object types.
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject && targetLink.Kind == sourceLink.Target)
            {
                MessageHelper.ShowMessage(Translator.Translate("Link between objects of same type not permitted in the same project"), Translator.Translate("Data Link Validation"));
            }
            else
            {
                sourceLink.IsEnabled = true;
                DialogResult = DialogResult.OK;
            }
        }
        else
        {
            MessageHelper.ShowMessage(Translator.Translate("Insufficient parameters specified"), Translator.Translate("Data Link Validation"));
        }
    }

    /// <summary>
    /// Closes with OK just like a valid link does, so only `IsEnabled` tells the two outcomes
    /// apart.
    /// </summary>
    private void deactivateButton_Click(object sender, EventArgs e)
    {
        sourceLink.IsEnabled = false;
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Acts only on a real scope change. The project is loaded before part 4 is redrawn, because
    /// that part lists objects from `sourceProject`. Parts 2, 5, 8 and 12 depend on the scope; the
    /// source type list (part 3) is not rebuilt.
    /// </summary>
    private void sourceCategoryCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!isUpdating && sourceCategoryCombo.SelectedIndex >= 0 && (int)sourceLink.Scope != sourceCategoryCombo.SelectedIndex)
        {
            sourceLink.Scope = (ProjectSourceHelper.ProjectScope)sourceCategoryCombo.SelectedIndex;
            LoadSourceProject();
            UpdateControls(2);
            UpdateControls(4);
            UpdateControls(5);
            UpdateControls(8);
            UpdateControls(12);
        }
    }

    /// <summary>
    /// A new type makes the old object choice meaningless, so both `Index` and `Pattern` are reset
    /// before the object list is rebuilt.
    /// </summary>
    private void sourceTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!isUpdating && sourceTypeCombo.SelectedItem != null)
        {
            TaggedItem item = (TaggedItem)sourceTypeCombo.SelectedItem;
            FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)item.Tag;
            if (objectType != sourceLink.Target)
            {
                sourceLink.Target = objectType;
                sourceLink.Index = -1;
                sourceLink.Pattern = "";
                objectDescription = "";
                UpdateControls(4);
            }
        }
    }

    /// <summary>
    /// A new target type resets the target index to -1 and rebuilds only the target object list.
    /// </summary>
    private void targetTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!isUpdating && targetTypeCombo.SelectedItem != null)
        {
            TaggedItem item = (TaggedItem)targetTypeCombo.SelectedItem;
            FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)item.Tag;
            if (objectType != targetLink.Kind)
            {
                targetLink.Kind = objectType;
                targetLink.Index = -1;
                UpdateControls(7);
            }
        }
    }

    /// <summary>
    /// Resolves the chosen label to an object index. ThisProject stores the index itself; other
    /// scopes store the label re-read with `GetLabel`, which gives an empty `Pattern` when the
    /// index is -1.
    /// </summary>
    private void sourceObjectCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!isUpdating && sourceProject != null)
        {
            FaultTreeModel.ObjectType objectType = sourceLink.Target;
            string label = "";
            if (sourceObjectCombo.SelectedIndex >= 0)
            {
                label = (string)sourceObjectCombo.Items[sourceObjectCombo.SelectedIndex];
            }
            int index = sourceProject.ResolveSecondaryId(objectType, label);
            if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
            {
                sourceLink.Index = index;
            }
            else
            {
                string text = "";
                if (index != -1)
                {
                    text = sourceProject.GetLabel(objectType, index);
                }
                sourceLink.Pattern = text;
            }
            objectDescription = sourceProject.GetText(objectType, index);
        }
    }

    /// <summary>
    /// `IsCaseSensitive` chooses the project picker, either an id from `EnterpriseProjectService`
    /// or a file path. An empty result changes nothing. After a new project loads, `Pattern` is
    /// cleared because the old label may not exist there, and parts 2 and 4 are redrawn.
    /// </summary>
    private void sourceProjectBrowseButton_Click(object sender, EventArgs e)
    {
        if (sourceLink.IsCaseSensitive)
        {
            string text = EnterpriseProjectService.SelectProjectId(DiagramRenderer.ParentForm);
            if (text.Length > 0)
            {
                sourceLink.Text = text;
                LoadSourceProject();
                sourceLink.Pattern = "";
                UpdateControls(2);
                UpdateControls(4);
            }
        }
        else
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = StartupSettings.CachedProjectLocation;
            openFileDialog.Filter = StartupManager.BuildFileDialogFilter(false);
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName.Length > 0)
            {
                // Stores the chosen file's folder so the next dialog opens there.
                StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, openFileDialog.FileName);
                sourceLink.Text = openFileDialog.FileName;
                LoadSourceProject();
                sourceLink.Pattern = "";
                UpdateControls(2);
                UpdateControls(4);
            }
        }
    }

    /// <summary>
    /// `SelectObject` receives the current slot and returns the user's choice. The choice is
    /// applied only when its kind matches and its index differs, so a cancelled or unchanged pick
    /// causes no redraw.
    /// </summary>
    private void targetObjectSelectButton_Click(object sender, EventArgs e)
    {
        if (targetLink.Target != null)
        {
            FaultTreeModel.ObjectType objectType = targetLink.Kind;
            if (objectType != FaultTreeModel.ObjectType.NULLOBJECT)
            {
                int index = targetLink.Index;
                ObjectSlot selected = targetLink.Target.SelectObject(new ObjectSlot(objectType, targetLink.Target, index, -1, -1));
                if (selected.Kind == objectType && index != selected.Index)
                {
                    targetLink.Index = selected.Index;
                    UpdateControls(7);
                }
            }
        }
    }

    /// <summary>
    /// The starting index is `Index` for ThisProject; for other scopes it comes from resolving
    /// `Pattern`. The result is stored the same way `sourceObjectCombo_SelectedIndexChanged` stores
    /// it: as an index for ThisProject, or as a label otherwise.
    /// </summary>
    private void sourceObjectButton_Click(object sender, EventArgs e)
    {
        if (sourceProject != null)
        {
            FaultTreeModel.ObjectType objectType = sourceLink.Target;
            if (objectType != FaultTreeModel.ObjectType.NULLOBJECT)
            {
                int index = -1;
                index = (sourceLink.Scope != ProjectSourceHelper.ProjectScope.ThisProject) ? sourceProject.ResolveSecondaryId(objectType, sourceLink.Pattern) : sourceLink.Index;
                ObjectSlot selected = sourceProject.SelectObject(new ObjectSlot(objectType, sourceProject, index, -1, -1));
                if (selected.Kind == objectType && index != selected.Index)
                {
                    if (sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
                    {
                        sourceLink.Index = selected.Index;
                    }
                    else
                    {
                        sourceLink.Pattern = "";
                        if (selected.Index != -1)
                        {
                            sourceLink.Pattern = sourceProject.GetLabel(objectType, selected.Index);
                        }
                    }
                    objectDescription = sourceProject.GetText(objectType, selected.Index);
                    UpdateControls(4);
                }
            }
        }
    }

    /// <summary>
    /// Resolves the selected label back to an index, because the sorted combo's positions differ
    /// from object indices.
    /// </summary>
    private void targetObjectCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!isUpdating && targetLink.Target != null)
        {
            FaultTreeModel.ObjectType objectType = targetLink.Kind;
            string label = "";
            if (targetObjectCombo.SelectedIndex >= 0)
            {
                label = (string)targetObjectCombo.Items[targetObjectCombo.SelectedIndex];
            }
            targetLink.Index = targetLink.Target.ResolveSecondaryId(objectType, label);
        }
    }

    /// <summary>
    /// The chosen part's Id, Caption and Source go into `Prefix`, `Replacement` and `Suffix`. Part
    /// 2 is redrawn too, because `Suffix` appears in the source text.
    /// </summary>
    private void sourcePartButton_Click(object sender, EventArgs e)
    {
        Part2 part = PartsLibrary.SelectPartFromDialog();
        sourceLink.Prefix = part.Id;
        sourceLink.Replacement = part.Caption;
        sourceLink.Suffix = part.Source;
        UpdateControls(2);
        UpdateControls(9);
    }

    private void DataLinkDefinitionForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Data_Link_Definition_Form.htm");
    }

    /// <summary>
    /// Setting `Cancel` keeps WinForms from entering context-help cursor mode, so the help page
    /// opens directly.
    /// </summary>
    private void DataLinkDefinitionForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("Data_Link_Definition_Form.htm");
    }

    /// <summary>
    /// Only user clicks reach this line. It neither reloads the project nor redraws anything; the
    /// new value takes effect at the next browse or `LoadSourceProject` call.
    /// </summary>
    private void enterprise_CheckedChanged(object sender, EventArgs e)
    {
        if (!isUpdating)
        {
            sourceLink.IsCaseSensitive = enterprise.Checked;
        }
    }
}
