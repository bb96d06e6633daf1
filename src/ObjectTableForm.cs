/*
 * Shows the objects of one kind held by a model target in a sortable, read-only grid and lets the
 * user filter, add, edit, delete, locate and inspect them. UpdateControls(part) is the single
 * refresh routine: part 0 builds everything once on load, and the event handlers pass smaller part
 * numbers to rebuild only the grid, a label, a checkbox or one of the phrase combos. Each grid
 * row's Tag holds the item's index in the target, and Selection.Index follows the selected row
 * through it. The shared updating flag blocks handlers from reacting to changes the refresh makes
 * itself. The auto-filter and part-number choices are stored in the global StartupSettings, so
 * they outlive the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Columns 0 and 1 (ID and Description) come from the designer; phrase tables get two more columns
/// at load, and UpdateControls addresses all of them by position.
/// </summary>
internal class ObjectTableForm : Form
{
    private IContainer components;
    private CheckBox autoFilterFlag;
    private DataGridView objectGrid;
    private DataGridViewTextBoxColumn nodvID;
    private DataGridViewTextBoxColumn Column1;
    private Button cancel;
    private Button applyFilterButton;
    private Label label2;
    private Label idFilterLabel;
    private TextBox descriptionTextBox;
    private TextBox idTextBox;
    private Button addButton;
    private Button editButton;
    private Button deleteButton;
    private Button deleteAllButton;
    private CheckBox partNumbers;
    private Label fieldLabel;
    private ComboBox fieldCombo;
    private Label levelLabel;
    private ComboBox level;
    private Label typeLabel;
    private ComboBox type;
    private Button showInTreeButton;
    private Button dependencyButton;
    /// <summary>
    /// The object kind and target being listed, plus the index of the selected item, or -1 when no
    /// listed row is selected.
    /// </summary>
    public ObjectSlot Selection;
    /// <summary>
    /// Trimmed text that IDs must contain, compared case-insensitively; an empty string lets every
    /// row through.
    /// </summary>
    private string idFilter;
    private string descriptionFilter;
    public FilterMode Mode;
    public int PreselectedRow;
    /// <summary>
    /// True while UpdateControls runs, so selection, text and combo handlers ignore the events it
    /// raises.
    /// </summary>
    private bool updating;
    /// <summary>
    /// Phrase section filter; -1 means all sections, and the type combo shows it at index
    /// typeFilter + 1.
    /// </summary>
    private int typeFilter;
    /// <summary>
    /// Phrase level filter compared with the entry's ParentIndex; -1 means all levels, shown at
    /// combo index levelFilter + 1.
    /// </summary>
    private int levelFilter;
    /// <summary>
    /// Only applied when typeFilter is 5 or 6, where it must equal the entry's Level; it is never
    /// set in the constructor, so it starts at 0.
    /// </summary>
    private int fieldFilter;
    private bool allowShowInTree;
    private bool allowDependencies;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout and event wiring. The Close button carries DialogResult.Cancel, so it closes
    /// the form when shown as a dialog, and AcceptButton makes Enter apply the filter.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjectTableForm));
        this.autoFilterFlag = new CheckBox();
        this.objectGrid = new DataGridView();
        this.nodvID = new DataGridViewTextBoxColumn();
        this.Column1 = new DataGridViewTextBoxColumn();
        this.cancel = new Button();
        this.applyFilterButton = new Button();
        this.label2 = new Label();
        this.idFilterLabel = new Label();
        this.descriptionTextBox = new TextBox();
        this.idTextBox = new TextBox();
        this.addButton = new Button();
        this.editButton = new Button();
        this.deleteButton = new Button();
        this.deleteAllButton = new Button();
        this.partNumbers = new CheckBox();
        this.fieldLabel = new Label();
        this.fieldCombo = new ComboBox();
        this.levelLabel = new Label();
        this.level = new ComboBox();
        this.typeLabel = new Label();
        this.type = new ComboBox();
        this.showInTreeButton = new Button();
        this.dependencyButton = new Button();
        ((ISupportInitialize) this.objectGrid).BeginInit();
        base.SuspendLayout();
        this.autoFilterFlag.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.autoFilterFlag.AutoSize = true;
        this.autoFilterFlag.Location = new Point(0x18e, 0x39);
        this.autoFilterFlag.Name = "autoFilterFlag";
        this.autoFilterFlag.Size = new Size(0x46, 0x11);
        this.autoFilterFlag.TabIndex = 2;
        this.autoFilterFlag.Text = "Auto filter";
        this.autoFilterFlag.UseVisualStyleBackColor = true;
        this.autoFilterFlag.CheckedChanged += new EventHandler(this.autoFilterFlag_CheckedChanged);
        this.objectGrid.AllowUserToAddRows = false;
        this.objectGrid.AllowUserToDeleteRows = false;
        this.objectGrid.AllowUserToResizeRows = false;
        this.objectGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.objectGrid.BackgroundColor = Color.White;
        this.objectGrid.BorderStyle = BorderStyle.Fixed3D;
        this.objectGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        this.objectGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.objectGrid.Columns.AddRange(new DataGridViewColumn[] { this.nodvID, this.Column1 });
        this.objectGrid.Location = new Point(12, 0x59);
        this.objectGrid.MultiSelect = false;
        this.objectGrid.Name = "objectGrid";
        this.objectGrid.ReadOnly = true;
        this.objectGrid.RowHeadersVisible = false;
        this.objectGrid.RowHeadersWidth = 0x15;
        this.objectGrid.ScrollBars = ScrollBars.Vertical;
        this.objectGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.objectGrid.Size = new Size(0x225, 0xb2);
        this.objectGrid.TabIndex = 5;
        this.objectGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.objectGrid_CellDoubleClick);
        this.objectGrid.SelectionChanged += new EventHandler(this.objectGrid_SelectionChanged);
        this.nodvID.HeaderText = "ID";
        this.nodvID.Name = "nodvID";
        this.nodvID.ReadOnly = true;
        this.Column1.HeaderText = "Description";
        this.Column1.Name = "Column1";
        this.Column1.ReadOnly = true;
        this.Column1.Width = 800;
        this.cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new Point(0x1e6, 0x14f);
        this.cancel.Name = "cancel";
        this.cancel.Size = new Size(0x4b, 0x17);
        this.cancel.TabIndex = 15;
        this.cancel.Text = "Close";
        this.cancel.UseVisualStyleBackColor = true;
        this.applyFilterButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.applyFilterButton.BackColor = Color.White;
        this.applyFilterButton.Image = (Image) resources.GetObject("applyFilterButton.Image");
        this.applyFilterButton.Location = new Point(0x1dd, 0x35);
        this.applyFilterButton.Name = "applyFilterButton";
        this.applyFilterButton.Size = new Size(0x54, 0x17);
        this.applyFilterButton.TabIndex = 3;
        this.applyFilterButton.Text = "Apply Filter";
        this.applyFilterButton.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.applyFilterButton.UseVisualStyleBackColor = false;
        this.applyFilterButton.Click += new EventHandler(this.applyFilterButton_Click);
        this.label2.AutoSize = true;
        this.label2.Location = new Point(0xb0, 11);
        this.label2.Name = "label2";
        this.label2.Size = new Size(0x52, 13);
        this.label2.TabIndex = 0x1c;
        this.label2.Text = "Description filter";
        this.idFilterLabel.AutoSize = true;
        this.idFilterLabel.Location = new Point(12, 11);
        this.idFilterLabel.Name = "idFilterLabel";
        this.idFilterLabel.Size = new Size(40, 13);
        this.idFilterLabel.TabIndex = 0x1b;
        this.idFilterLabel.Text = "ID filter";
        this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.descriptionTextBox.Location = new Point(0xaf, 0x1b);
        this.descriptionTextBox.Name = "descriptionTextBox";
        this.descriptionTextBox.Size = new Size(0x182, 20);
        this.descriptionTextBox.TabIndex = 1;
        this.descriptionTextBox.TextChanged += new EventHandler(this.descriptionTextBox_TextChanged);
        this.idTextBox.Location = new Point(12, 0x1b);
        this.idTextBox.Name = "idTextBox";
        this.idTextBox.Size = new Size(0xa2, 20);
        this.idTextBox.TabIndex = 0;
        this.idTextBox.TextChanged += new EventHandler(this.idTextBox_TextChanged);
        this.addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.addButton.Location = new Point(11, 0x132);
        this.addButton.Name = "addButton";
        this.addButton.Size = new Size(0x4b, 0x17);
        this.addButton.TabIndex = 9;
        this.addButton.Text = "Add...";
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new EventHandler(this.addButton_Click);
        this.editButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.editButton.Location = new Point(90, 0x132);
        this.editButton.Name = "editButton";
        this.editButton.Size = new Size(0x4b, 0x17);
        this.editButton.TabIndex = 10;
        this.editButton.Text = "Edit...";
        this.editButton.UseVisualStyleBackColor = true;
        this.editButton.Click += new EventHandler(this.editButton_Click);
        this.deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.deleteButton.Location = new Point(0xa9, 0x132);
        this.deleteButton.Name = "deleteButton";
        this.deleteButton.Size = new Size(0x4b, 0x17);
        this.deleteButton.TabIndex = 11;
        this.deleteButton.Text = "Delete";
        this.deleteButton.UseVisualStyleBackColor = true;
        this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
        this.deleteAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.deleteAllButton.Location = new Point(0xf8, 0x132);
        this.deleteAllButton.Name = "deleteAllButton";
        this.deleteAllButton.Size = new Size(0x51, 0x17);
        this.deleteAllButton.TabIndex = 12;
        this.deleteAllButton.Text = "Delete All";
        this.deleteAllButton.UseVisualStyleBackColor = true;
        this.deleteAllButton.Click += new EventHandler(this.deleteAllButton_Click);
        this.partNumbers.AutoSize = true;
        this.partNumbers.Location = new Point(12, 0x39);
        this.partNumbers.Name = "partNumbers";
        this.partNumbers.Size = new Size(0x6d, 0x11);
        this.partNumbers.TabIndex = 4;
        this.partNumbers.Text = "Use part numbers";
        this.partNumbers.UseVisualStyleBackColor = true;
        this.partNumbers.CheckedChanged += new EventHandler(this.partNumbers_CheckedChanged);
        this.fieldLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.fieldLabel.Location = new Point(0x13d, 0x115);
        this.fieldLabel.Name = "fieldLabel";
        this.fieldLabel.Size = new Size(0x2d, 13);
        this.fieldLabel.TabIndex = 0x43;
        this.fieldLabel.Text = "Field:";
        this.fieldLabel.TextAlign = ContentAlignment.TopRight;
        this.fieldCombo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.fieldCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.fieldCombo.FormattingEnabled = true;
        this.fieldCombo.Location = new Point(0x16d, 0x111);
        this.fieldCombo.MaxDropDownItems = 0x10;
        this.fieldCombo.Name = "fieldCombo";
        this.fieldCombo.Size = new Size(0xc4, 0x15);
        this.fieldCombo.TabIndex = 8;
        this.fieldCombo.SelectedIndexChanged += new EventHandler(this.fieldCombo_SelectedIndexChanged);
        this.levelLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.levelLabel.Location = new Point(0xcc, 0x115);
        this.levelLabel.Name = "levelLabel";
        this.levelLabel.Size = new Size(0x30, 13);
        this.levelLabel.TabIndex = 0x41;
        this.levelLabel.Text = "Level:";
        this.levelLabel.TextAlign = ContentAlignment.TopRight;
        this.level.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.level.DropDownStyle = ComboBoxStyle.DropDownList;
        this.level.FormattingEnabled = true;
        this.level.Location = new Point(0xff, 0x111);
        this.level.MaxDropDownItems = 0x10;
        this.level.Name = "level";
        this.level.Size = new Size(0x34, 0x15);
        this.level.TabIndex = 7;
        this.level.SelectedIndexChanged += new EventHandler(this.level_SelectedIndexChanged);
        this.typeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.typeLabel.Location = new Point(2, 0x115);
        this.typeLabel.Name = "typeLabel";
        this.typeLabel.Size = new Size(0x2d, 13);
        this.typeLabel.TabIndex = 0x3f;
        this.typeLabel.Text = "Type:";
        this.typeLabel.TextAlign = ContentAlignment.TopRight;
        this.type.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.type.DropDownStyle = ComboBoxStyle.DropDownList;
        this.type.FormattingEnabled = true;
        this.type.Location = new Point(50, 0x111);
        this.type.MaxDropDownItems = 0x10;
        this.type.Name = "type";
        this.type.Size = new Size(150, 0x15);
        this.type.TabIndex = 6;
        this.type.SelectedIndexChanged += new EventHandler(this.type_SelectedIndexChanged);
        this.showInTreeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.showInTreeButton.Location = new Point(0x14f, 0x132);
        this.showInTreeButton.Name = "showInTreeButton";
        this.showInTreeButton.Size = new Size(120, 0x17);
        this.showInTreeButton.TabIndex = 13;
        this.showInTreeButton.Text = "Show in Tree Control";
        this.showInTreeButton.UseVisualStyleBackColor = true;
        this.showInTreeButton.Click += new EventHandler(this.showInTreeButton_Click);
        this.dependencyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.dependencyButton.Location = new Point(0x1cd, 0x132);
        this.dependencyButton.Name = "dependencyButton";
        this.dependencyButton.Size = new Size(100, 0x17);
        this.dependencyButton.TabIndex = 14;
        this.dependencyButton.Text = "Dependencies...";
        this.dependencyButton.UseVisualStyleBackColor = true;
        this.dependencyButton.Click += new EventHandler(this.dependencyButton_Click);
        base.AcceptButton = this.applyFilterButton;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x23d, 0x16d);
        base.Controls.Add(this.dependencyButton);
        base.Controls.Add(this.showInTreeButton);
        base.Controls.Add(this.fieldLabel);
        base.Controls.Add(this.fieldCombo);
        base.Controls.Add(this.levelLabel);
        base.Controls.Add(this.level);
        base.Controls.Add(this.typeLabel);
        base.Controls.Add(this.type);
        base.Controls.Add(this.partNumbers);
        base.Controls.Add(this.deleteAllButton);
        base.Controls.Add(this.deleteButton);
        base.Controls.Add(this.editButton);
        base.Controls.Add(this.addButton);
        base.Controls.Add(this.autoFilterFlag);
        base.Controls.Add(this.objectGrid);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.applyFilterButton);
        base.Controls.Add(this.label2);
        base.Controls.Add(this.idFilterLabel);
        base.Controls.Add(this.descriptionTextBox);
        base.Controls.Add(this.idTextBox);
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "ObjectTableForm";
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Object Table";
        base.Load += new EventHandler(this.ObjectTableForm_Load);
        base.HelpButtonClicked += new CancelEventHandler(this.ObjectTableForm_HelpButtonClicked);
        base.HelpRequested += new HelpEventHandler(this.ObjectTableForm_HelpRequested);
        ((ISupportInitialize) this.objectGrid).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// showInTree and showDependencies decide whether the two matching buttons stay visible once
    /// the form loads.
    /// </summary>
    public ObjectTableForm(ObjectSlot slot, bool showInTree, bool showDependencies)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.Selection = new ObjectSlot();
        // Selection is a new slot filled from the caller's slot, and the form then changes its
        // Index as rows are picked.
        this.Selection.CopyFrom(slot);
        this.idFilter = "";
        this.descriptionFilter = "";
        // -1 selects "all" for both phrase filters, which puts their combos on the first item.
        this.typeFilter = -1;
        this.levelFilter = -1;
        this.allowShowInTree = showInTree;
        this.allowDependencies = showDependencies;
    }
    private void ObjectTableForm_Load(object sender, EventArgs e)
    {
        // Part 0 must run only once: it adds the extra phrase columns and grows the grid, so
        // running it again would repeat both.
        this.UpdateControls(0);
    }

    /// <summary>
    /// Rebuilds the parts named by part: 0 all, 2 grid rows, 4 Apply button, 5 ID filter label, 6
    /// part-number box, 7 auto-filter box, 100 to 103 (0x64 to 0x67) the phrase type, field
    /// visibility, field items and level combos.
    /// </summary>
    private void UpdateControls(int part)
    {
        this.updating = true;
        if (part == 0)
        {
            this.Text = FaultTreeModel.GetObjectKindName(this.Selection.Kind) + " " + Translator.Translate("Table");
            // Phrase tables get Type and Level columns and new widths, and column 1 is relabelled
            // Phrase.
            if (this.Selection.Kind == FaultTreeModel.ObjectType.FMPHRASE)
            {
                this.objectGrid.Columns.Add("TypeCol", Translator.Translate("Type"));
                this.objectGrid.Columns.Add("LevelCol", Translator.Translate("Level"));
                this.objectGrid.Columns[0].Width = 40;
                this.objectGrid.Columns[1].Width = 320;
                this.objectGrid.Columns[2].Width = 140;
                this.objectGrid.Columns[3].Width = 70;
                this.objectGrid.Columns[1].HeaderText = Translator.Translate("Phrase");
            }
            else
            {
                this.type.Visible = false;
                this.typeLabel.Visible = false;
                this.level.Visible = false;
                this.levelLabel.Visible = false;
                this.fieldCombo.Visible = false;
                this.fieldLabel.Visible = false;
                // With the phrase filter row hidden, the grid takes over its 30 pixels.
                this.objectGrid.Height += 30;
            }
            if (!this.allowShowInTree)
            {
                this.showInTreeButton.Visible = false;
            }
            if (!this.allowDependencies)
            {
                this.dependencyButton.Visible = false;
            }
        }
        if ((part == 0) || (part == 2))
        {
            // The current sort column and direction are read before the rows are cleared, so the
            // user's sort is restored after the rebuild.
            int sortedColumn = -1;
            System.Windows.Forms.SortOrder sortOrder = this.objectGrid.SortOrder;
            for (int i = 0; i < this.objectGrid.Columns.Count; i++)
            {
                if (this.objectGrid.SortedColumn == this.objectGrid.Columns[i])
                {
                    sortedColumn = i;
                }
            }
            if (this.objectGrid.Columns.Count > 0)
            {
                // Only application ports can be listed by part number, read from the port's Notes,
                // in place of the label.
                if (StartupSettings.Settings.objectSelectionPartNo && (this.Selection.Kind == FaultTreeModel.ObjectType.FMAPPORT))
                {
                    this.objectGrid.Columns[0].HeaderText = Translator.Translate("Part Number");
                }
                else
                {
                    this.objectGrid.Columns[0].HeaderText = Translator.Translate("ID");
                }
            }
            // First pass: collects the item indices that pass every filter; the second pass builds
            // rows from them.
            List<int> list = new List<int>();
            int count = this.Selection.Target.CountItems(this.Selection.Kind);
            for (int j = 0; j < count; j++)
            {
                string id = "";
                if (StartupSettings.Settings.objectSelectionPartNo && (this.Selection.Kind == FaultTreeModel.ObjectType.FMAPPORT))
                {
                    ItemGroup port = this.Selection.Target.GetFmApPort(j);
                    id = port.Notes;
                }
                else
                {
                    id = this.Selection.Target.GetLabel(this.Selection.Kind, j);
                }
                string description = this.Selection.Target.GetText(this.Selection.Kind, j);
                if (this.Selection.Kind == FaultTreeModel.ObjectType.FMPHRASE)
                {
                    DescriptionEntry entry = this.Selection.Target.GetFmPhrase(j);
                    // A phrase is skipped if a level filter is set and its ParentIndex differs, or
                    // a type filter is set and its Section differs, or the type is 5 or 6 and its
                    // Level is not fieldFilter. Example: typeFilter 5 and fieldFilter 3 keep only
                    // section-5 entries with Level 3.
                    if (((this.levelFilter != -1) && (entry.ParentIndex != this.levelFilter)) || (((this.typeFilter != -1) && (((int) entry.Section) != this.typeFilter)) || (((this.typeFilter == 6) || (this.typeFilter == 5)) && (this.fieldFilter != entry.Level))))
                    {
                        continue;
                    }
                }
                bool idMatches = true;
                bool descriptionMatches = true;
                // Substring match after upper-casing both sides with the current culture, so the
                // filter "pump" matches the ID "P-PUMP-01".
                if ((this.idFilter.Length > 0) && !id.ToUpper(CultureInfo.CurrentCulture).Contains(this.idFilter.ToUpper(CultureInfo.CurrentCulture)))
                {
                    idMatches = false;
                }
                if ((this.descriptionFilter.Length > 0) && !description.ToUpper(CultureInfo.CurrentCulture).Contains(this.descriptionFilter.ToUpper(CultureInfo.CurrentCulture)))
                {
                    descriptionMatches = false;
                }
                if (idMatches && descriptionMatches)
                {
                    list.Add(j);
                }
            }
            // Header and cell fonts and the cell colour come from the global settings on each
            // rebuild.
            Font font = new Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (FontStyle) StartupSettings.Settings.fontGridColumnsStyle);
            ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
            Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (FontStyle) StartupSettings.Settings.fontGridCellsStyle);
            Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
            this.objectGrid.Font = font2;
            this.objectGrid.ForeColor = color;
            this.objectGrid.ColumnHeadersDefaultCellStyle.Font = font;
            // Clearing and refilling the rows changes the grid selection, but the updating flag
            // keeps the SelectionChanged handler from overwriting Selection.Index.
            this.objectGrid.Rows.Clear();
            DataGridViewRow[] dataGridViewRowArray = new DataGridViewRow[list.Count];
            for (int k = 0; k < list.Count; k++)
            {
                string rowId = "";
                if (StartupSettings.Settings.objectSelectionPartNo && (this.Selection.Kind == FaultTreeModel.ObjectType.FMAPPORT))
                {
                    ItemGroup port = this.Selection.Target.GetFmApPort(list[k]);
                    rowId = port.Notes;
                }
                else
                {
                    rowId = this.Selection.Target.GetLabel(this.Selection.Kind, list[k]);
                }
                string rowDescription = this.Selection.Target.GetText(this.Selection.Kind, list[k]);
                dataGridViewRowArray[k] = new DataGridViewRow();
                // The Tag keeps the row tied to its target index after sorting, so selection and
                // deletion go by item index and not by row position.
                dataGridViewRowArray[k].Tag = list[k];
                dataGridViewRowArray[k].MinimumHeight = 0x10;
                // Row height follows the cell font, 5 pixels taller, and never drops below 16
                // pixels.
                dataGridViewRowArray[k].Height = font2.Height + 5;
                DataGridViewTextBoxCell item = new DataGridViewTextBoxCell();
                dataGridViewRowArray[k].Cells.Add(item);
                dataGridViewRowArray[k].Cells[0].Value = rowId;
                DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                dataGridViewRowArray[k].Cells.Add(cell2);
                dataGridViewRowArray[k].Cells[1].Value = rowDescription;
                if (this.Selection.Kind == FaultTreeModel.ObjectType.FMPHRASE)
                {
                    DescriptionEntry entry = this.Selection.Target.GetFmPhrase(list[k]);
                    DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
                    dataGridViewRowArray[k].Cells.Add(cell3);
                    dataGridViewRowArray[k].Cells[2].Value = DescriptionEntry.SectionLabel(this.Selection.Target, entry.Section, entry.Level);
                    DataGridViewTextBoxCell cell4 = new DataGridViewTextBoxCell();
                    dataGridViewRowArray[k].Cells.Add(cell4);
                    // A ParentIndex of -1 is shown as the translated "All"; any other value is
                    // shown as its number.
                    string levelText = Translator.Translate("All");
                    if (entry.ParentIndex != -1)
                    {
                        levelText = entry.ParentIndex.ToString();
                    }
                    dataGridViewRowArray[k].Cells[3].Value = levelText;
                }
            }
            this.objectGrid.Rows.AddRange(dataGridViewRowArray);
            // An unsorted grid reports SortOrder.None, which falls through to ascending; when no
            // column was sorted, column 0 is used.
            System.ComponentModel.ListSortDirection ascending = System.ComponentModel.ListSortDirection.Ascending;
            if (sortOrder == System.Windows.Forms.SortOrder.Descending)
            {
                ascending = System.ComponentModel.ListSortDirection.Descending;
            }
            if (sortedColumn == -1)
            {
                this.objectGrid.Sort(this.objectGrid.Columns[0], ascending);
            }
            else
            {
                this.objectGrid.Sort(this.objectGrid.Columns[sortedColumn], ascending);
            }
            bool found = false;
            // Finds the row whose Tag equals the remembered index, selects it and scrolls it into
            // view if it is off screen.
            for (int m = 0; m < this.objectGrid.Rows.Count; m++)
            {
                if (((int) this.objectGrid.Rows[m].Tag) == this.Selection.Index)
                {
                    this.objectGrid.Rows[m].Selected = true;
                    if (!this.objectGrid.Rows[m].Displayed)
                    {
                        this.objectGrid.FirstDisplayedScrollingRowIndex = m;
                    }
                    found = true;
                }
            }
            // If the selected item was filtered out or deleted, the selection is dropped so the
            // buttons act on nothing.
            if (!found)
            {
                this.Selection.Index = -1;
                this.objectGrid.ClearSelection();
            }
        }
        if ((part == 0) || (part == 4))
        {
            // With auto filter on, typing filters at once, so the Apply button is disabled.
            if (StartupSettings.Settings.objectSelectionAutoFilter)
            {
                this.applyFilterButton.Enabled = false;
            }
            else
            {
                this.applyFilterButton.Enabled = true;
            }
        }
        if ((part == 0) || (part == 5))
        {
            if (StartupSettings.Settings.objectSelectionPartNo && (this.Selection.Kind == FaultTreeModel.ObjectType.FMAPPORT))
            {
                this.idFilterLabel.Text = Translator.Translate("Part number filter") + ":";
            }
            else
            {
                this.idFilterLabel.Text = Translator.Translate("ID filter") + ":";
            }
        }
        if ((part == 0) || (part == 6))
        {
            // The part-number box only applies to application ports; its Checked value is still
            // synced from settings, and the updating flag stops its handler from firing.
            if (this.Selection.Kind != FaultTreeModel.ObjectType.FMAPPORT)
            {
                this.partNumbers.Visible = false;
            }
            this.partNumbers.Checked = StartupSettings.Settings.objectSelectionPartNo;
        }
        if ((part == 0) || (part == 7))
        {
            this.autoFilterFlag.Checked = StartupSettings.Settings.objectSelectionAutoFilter;
        }
        if (this.Selection.Kind == FaultTreeModel.ObjectType.FMPHRASE)
        {
            if ((part == 0) || (part == 100))
            {
                // Item 0 is "All phrases" and item i + 1 is section i, which matches the
                // typeFilter + 1 mapping.
                this.type.BeginUpdate();
                this.type.Items.Clear();
                this.type.Items.Add(Translator.Translate("All phrases"));
                for (int i = 0; i < DescriptionEntry.SectionCount(); i++)
                {
                    this.type.Items.Add(DescriptionEntry.SectionTitle((DescriptionEntry.EntrySection) i));
                }
                this.type.SelectedIndex = this.typeFilter + 1;
                this.type.EndUpdate();
            }
        }
        if ((this.Selection.Kind == FaultTreeModel.ObjectType.FMPHRASE) && ((part == 0) || (part == 0x65)))
        {
            // The field filter is only offered for section types 5 and 6.
            if ((this.typeFilter == 6) || (this.typeFilter == 5))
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
        if ((this.Selection.Kind == FaultTreeModel.ObjectType.FMPHRASE) && ((part == 0) || (part == 0x66)))
        {
            this.fieldCombo.BeginUpdate();
            this.fieldCombo.Items.Clear();
            // Both field lists have 60 entries: package paths for type 6, tag names for type 5.
            // For any other type the combo is left empty.
            if (this.typeFilter == 6)
            {
                for (int i = 0; i < 60; i++)
                {
                    this.fieldCombo.Items.Add(this.Selection.Target.PackagePaths[i]);
                }
                this.fieldCombo.SelectedIndex = this.fieldFilter;
            }
            else if (this.typeFilter == 5)
            {
                for (int i = 0; i < 60; i++)
                {
                    this.fieldCombo.Items.Add(this.Selection.Target.TagNames[i]);
                }
                this.fieldCombo.SelectedIndex = this.fieldFilter;
            }
            this.fieldCombo.EndUpdate();
        }
        if ((this.Selection.Kind == FaultTreeModel.ObjectType.FMPHRASE) && ((part == 0) || (part == 0x67)))
        {
            this.level.BeginUpdate();
            this.level.Items.Clear();
            this.level.Items.Add(Translator.Translate("All"));
            // Levels 0 to 7 follow "All", so level n sits at combo index n + 1.
            for (int i = 0; i < 8; i++)
            {
                this.level.Items.Add(i.ToString());
            }
            this.level.SelectedIndex = this.levelFilter + 1;
            this.level.EndUpdate();
        }
        this.updating = false;
    }

    /// <summary>
    /// Applies the typed filters on demand, which is the only way to filter when auto filter is
    /// off.
    /// </summary>
    private void applyFilterButton_Click(object sender, EventArgs e)
    {
        this.idFilter = this.idTextBox.Text.Trim();
        this.descriptionFilter = this.descriptionTextBox.Text.Trim();
        this.UpdateControls(2);
    }

    private void objectGrid_SelectionChanged(object sender, EventArgs e)
    {
        // Only a user change with exactly one selected row counts, and the Tag must be a valid
        // index for the current item count.
        if (!this.updating && (this.objectGrid.SelectedRows.Count == 1))
        {
            int tag = (int) this.objectGrid.SelectedRows[0].Tag;
            if (((tag > -1) && (tag != this.Selection.Index)) && (tag < this.Selection.Target.CountItems(this.Selection.Kind)))
            {
                this.Selection.Index = tag;
            }
        }
    }

    /// <summary>
    /// Stores the choice globally and picks up any text typed while auto filter was off, then
    /// refreshes the Apply button and the rows.
    /// </summary>
    private void autoFilterFlag_CheckedChanged(object sender, EventArgs e)
    {
        if (!this.updating)
        {
            StartupSettings.Settings.objectSelectionAutoFilter = this.autoFilterFlag.Checked;
            this.idFilter = this.idTextBox.Text.Trim();
            this.descriptionFilter = this.descriptionTextBox.Text.Trim();
            this.UpdateControls(4);
            this.UpdateControls(2);
        }
    }

    /// <summary>
    /// When auto filter is off, the text is only read by Apply or by toggling a checkbox.
    /// </summary>
    private void idTextBox_TextChanged(object sender, EventArgs e)
    {
        if (this.updating)
        {
            return;
        }
        if (!StartupSettings.Settings.objectSelectionAutoFilter)
        {
            return;
        }
        this.idFilter = this.idTextBox.Text.Trim();
        this.UpdateControls(2);
    }

    private void descriptionTextBox_TextChanged(object sender, EventArgs e)
    {
        if (this.updating)
        {
            return;
        }
        if (!StartupSettings.Settings.objectSelectionAutoFilter)
        {
            return;
        }
        this.descriptionFilter = this.descriptionTextBox.Text.Trim();
        this.UpdateControls(2);
    }
    /// <summary>
    /// For the grouped kinds listed below, the new item is added to a group slot with indices -1.
    /// Generic parameters use the Parameter kind and the other grouped kinds use GroupMember. Any
    /// other kind keeps a copy of the current selection and is added as a plain Object.
    /// </summary>
    private void addButton_Click(object sender, EventArgs e)
    {
        ObjectSlot target = new ObjectSlot();
        target.CopyFrom(this.Selection);
        ReliabilityWorkbench.mainForm.AddItemKind kind = ReliabilityWorkbench.mainForm.AddItemKind.GroupMember;
        if (target.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
        {
            kind = ReliabilityWorkbench.mainForm.AddItemKind.Parameter;
        }
        if (target.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.GENERICDATAGROUP, this.Selection.Target, -1, -1, -1);
        }
        else if (target.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.GENERICDATAGROUP, this.Selection.Target, -1, -1, -1);
        }
        else if (target.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE, this.Selection.Target, -1, -1, -1);
        }
        else if (target.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, this.Selection.Target, -1, -1, -1);
        }
        else if (target.Kind == FaultTreeModel.ObjectType.WEIBULLSET)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSETTYPE, this.Selection.Target, -1, -1, -1);
        }
        else if (target.Kind == FaultTreeModel.ObjectType.CCFMODEL)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.CCFMODELGROUP, this.Selection.Target, -1, -1, -1);
        }
        else if (target.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODELGROUP, this.Selection.Target, -1, -1, -1);
        }
        else if (target.Kind == FaultTreeModel.ObjectType.GROWTHSET)
        {
            target = new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSETTYPE, this.Selection.Target, -1, -1, -1);
        }
        else
        {
            kind = ReliabilityWorkbench.mainForm.AddItemKind.Object;
        }
        ReliabilityWorkbench.mainForm.AddObject(target, kind);
        // Refreshes the grid so a newly added item shows up if it passes the filters.
        this.UpdateControls(2);
    }

    private void editButton_Click(object sender, EventArgs e)
    {
        this.EditSelected();
    }

    /// <summary>
    /// Shared by the Edit button and double-click; after editing, the grid is rebuilt so changed
    /// labels and texts are shown.
    /// </summary>
    private void EditSelected()
    {
        if ((this.Selection.Index != -1) && (this.Selection.Kind != FaultTreeModel.ObjectType.NULLOBJECT))
        {
            DiagramRenderer.ParentForm.EditObject(this.Selection);
            this.UpdateControls(2);
        }
        else
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
    }

    private void deleteButton_Click(object sender, EventArgs e)
    {
        if ((this.Selection.Index != -1) && (this.Selection.Kind != FaultTreeModel.ObjectType.NULLOBJECT))
        {
            // The index no longer names a valid item after the delete, so it is reset before the
            // grid is rebuilt.
            DiagramRenderer.ParentForm.DeleteObject(this.Selection, true);
            this.Selection.Index = -1;
            this.UpdateControls(2);
        }
        else
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
    }

    private void deleteAllButton_Click(object sender, EventArgs e)
    {
        DialogResult result = MessageHelper.ShowMessage(Translator.Translate("Are you sure you wish to delete all objects in the list ?"), Translator.Translate("Query"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        // Any answer other than No goes ahead with the delete.
        if (result != DialogResult.No)
        {
            if (this.objectGrid.Rows.Count != 0)
            {
                SlotList slots = new SlotList();
                // Only the rows currently listed are collected, so with a filter active only the
                // filtered items are deleted.
                for (int i = 0; i < this.objectGrid.Rows.Count; i++)
                {
                    int tag = (int) this.objectGrid.Rows[i].Tag;
                    slots.Add(new ObjectSlot(this.Selection.Kind, this.Selection.Target, tag, -1, -1));
                }
                DiagramRenderer.ParentForm.DeleteObjects(slots, true, false);
                this.Selection.Index = -1;
                this.UpdateControls(2);
            }
        }
    }

    /// <summary>
    /// Switches the ID column between labels and part numbers, rebuilding the rows before updating
    /// the filter label.
    /// </summary>
    private void partNumbers_CheckedChanged(object sender, EventArgs e)
    {
        if (!this.updating)
        {
            StartupSettings.Settings.objectSelectionPartNo = this.partNumbers.Checked;
            this.idFilter = this.idTextBox.Text.Trim();
            this.descriptionFilter = this.descriptionTextBox.Text.Trim();
            this.UpdateControls(2);
            this.UpdateControls(5);
        }
    }

    private void type_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!this.updating)
        {
            // Combo index 0 ("All phrases") maps to -1. After a change, the grid, the field
            // combo's visibility and its items are rebuilt, while fieldFilter keeps its value.
            int selectedIndex = this.type.SelectedIndex - 1;
            if ((selectedIndex >= -1) && (this.typeFilter != selectedIndex))
            {
                this.typeFilter = selectedIndex;
                this.UpdateControls(2);
                this.UpdateControls(0x65);
                this.UpdateControls(0x66);
            }
        }
    }

    private void level_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!this.updating)
        {
            int selectedIndex = this.level.SelectedIndex - 1;
            // Accepts -1 (All) up to 7, matching the eight level entries added in part 103.
            if (((selectedIndex >= -1) && (selectedIndex < 8)) && (this.levelFilter != selectedIndex))
            {
                this.levelFilter = selectedIndex;
                this.UpdateControls(2);
            }
        }
    }

    private void fieldCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A field change is applied only when the new index is valid and differs from the stored
        // one, and the stored fieldFilter lies between 0 and 59.
        if (!this.updating && (((this.fieldCombo.SelectedIndex >= 0) && (this.fieldFilter != this.fieldCombo.SelectedIndex)) && (((this.fieldFilter >= 0) && (this.fieldFilter < 60)))))
        {
            this.fieldFilter = this.fieldCombo.SelectedIndex;
            this.UpdateControls(2);
        }
    }

    private void objectGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        this.EditSelected();
    }

    private void showInTreeButton_Click(object sender, EventArgs e)
    {
        // Asks the tree view to select the node for the chosen item, which needs a selected row.
        if (this.Selection.Index == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
        else
        {
            TreeViewBuilder.SelectPrimaryNode(this.Selection.Kind, this.Selection.Target, this.Selection.Index);
        }
    }

    private void dependencyButton_Click(object sender, EventArgs e)
    {
        if (this.Selection.Index == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
        else
        {
            // Collects the slots that refer to the selected item and shows them in a dialog owned
            // by this form.
            SlotList references = this.Selection.Target.FindReferences(this.Selection, FaultTreeModel.ObjectType.NULLOBJECT);
            DependenciesForm form = new DependenciesForm(this.Selection, references);
            form.ShowDialog(this);
        }
    }

    private void ObjectTableForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Object_Table_Form.htm");
    }

    private void ObjectTableForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the default question-mark help mode; the help page opens straight away
        // instead.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Object_Table_Form.htm");
    }

    /// <summary>
    /// Only member is None; the public Mode field is not read anywhere in this form.
    /// </summary>
    public enum FilterMode
    {
        None
    }
}
