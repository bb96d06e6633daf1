/*
 * A dialog that lists the items of one object kind from a model, narrows them by ID and
 * description text and by a filter mode, and lets the user pick one item. The constructor fills a
 * private ObjectSlot from the caller's slot. Load then calls UpdateControls(0), which builds every
 * section. The event handlers call UpdateControls with a part code: 2 rebuilds the grid, 4 sets
 * the Apply button, 5 sets the ID label, 6 sets the part-number checkbox and 7 sets the
 * auto-filter checkbox. Each grid row's Tag holds a model item index, and a selected row writes
 * that index to selectionState.Index, which decides whether OK can close the dialog. The
 * isUpdating flag stops handlers from reacting while UpdateControls changes controls itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

class ObjectSelectionForm : Form
{
    public enum FilterMode
    {
        All,
        Gates,
        ModesOfSelectedBlock,
        ModesContainingSelection,
        ModesActiveAtSelection,
        BlocksActive,
        PortsInactive,
        PortsActive,
        RbdBlocks,
        DocumentsOfSelection,
        DocumentsOfSelectionAlt
    }

    private IContainer components;
    private TextBox idTextBox;
    private TextBox descriptionTextBox;
    private Label idFilterLabel;
    private Label label2;
    private Button applyFilterButton;
    private Button cancel;
    private Button okButton;
    private DataGridView objectGrid;
    private CheckBox autoFilterFlag;
    private DataGridViewTextBoxColumn nodvID;
    private DataGridViewTextBoxColumn Column1;
    private CheckBox partNumbers;
    /// <summary>
    /// Kind picks the item type and Target supplies the items. Row and Column narrow the kind- and
    /// mode-specific filters. Index holds the chosen item, or -1 when nothing is chosen. The field
    /// is public, so Index can be read after the dialog closes.
    /// </summary>
    public ObjectSlot selectionState;
    /// <summary>
    /// Holds the trimmed filter text used at the next grid rebuild, and an empty string means no
    /// filter. The field changes only through Apply, the auto-filter text handlers or the checkbox
    /// handlers, so text typed with auto filter off has no effect until Apply is pressed.
    /// </summary>
    private string idFilter;
    private string descriptionFilter;
    /// <summary>
    /// No branch tests All, so All adds no extra restriction. BlocksActive also changes where
    /// FMBLOCK description text comes from.
    /// </summary>
    public FilterMode filterMode;
    /// <summary>
    /// Used only for FMPHRASE items, and -1 turns the parent check off. If it is never assigned,
    /// its default of 0 keeps only phrases whose ParentIndex is -1 or 0.
    /// </summary>
    public int linkedId;
    /// <summary>
    /// Set to true for the whole of UpdateControls, because clearing rows, selecting rows and
    /// assigning Checked raise events whose handlers would otherwise recurse or overwrite Index.
    /// </summary>
    private bool isUpdating;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// AcceptButton is the Apply Filter button, so Enter applies the filter instead of confirming.
    /// Cancel closes the dialog through its DialogResult with no handler. OK has no DialogResult of
    /// its own, so okButton_Click alone decides whether the dialog closes.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSelectionForm));
        idTextBox = new System.Windows.Forms.TextBox();
        descriptionTextBox = new System.Windows.Forms.TextBox();
        idFilterLabel = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        applyFilterButton = new System.Windows.Forms.Button();
        cancel = new System.Windows.Forms.Button();
        okButton = new System.Windows.Forms.Button();
        objectGrid = new System.Windows.Forms.DataGridView();
        nodvID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        autoFilterFlag = new System.Windows.Forms.CheckBox();
        partNumbers = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)(objectGrid)).BeginInit();
        SuspendLayout();
        // 
        // idTextBox
        // 
        idTextBox.Location = new System.Drawing.Point(12, 27);
        idTextBox.Name = "idTextBox";
        idTextBox.Size = new System.Drawing.Size(162, 20);
        idTextBox.TabIndex = 0;
        idTextBox.TextChanged += new System.EventHandler(idTextBox_TextChanged);
        // 
        // descriptionTextBox
        // 
        descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        descriptionTextBox.Location = new System.Drawing.Point(175, 27);
        descriptionTextBox.Name = "descriptionTextBox";
        descriptionTextBox.Size = new System.Drawing.Size(386, 20);
        descriptionTextBox.TabIndex = 1;
        descriptionTextBox.TextChanged += new System.EventHandler(descriptionTextBox_TextChanged);
        // 
        // idFilterLabel
        // 
        idFilterLabel.AutoSize = true;
        idFilterLabel.Location = new System.Drawing.Point(12, 11);
        idFilterLabel.Name = "idFilterLabel";
        idFilterLabel.Size = new System.Drawing.Size(40, 13);
        idFilterLabel.TabIndex = 3;
        idFilterLabel.Text = "ID filter";
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(176, 11);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(82, 13);
        label2.TabIndex = 4;
        label2.Text = "Description filter";
        // 
        // applyFilterButton
        // 
        applyFilterButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        applyFilterButton.BackColor = System.Drawing.Color.White;
        applyFilterButton.Image = ((System.Drawing.Image)(resources.GetObject("applyFilterButton.Image")));
        applyFilterButton.Location = new System.Drawing.Point(477, 53);
        applyFilterButton.Name = "applyFilterButton";
        applyFilterButton.Size = new System.Drawing.Size(84, 23);
        applyFilterButton.TabIndex = 3;
        applyFilterButton.Text = "Apply Filter";
        applyFilterButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        applyFilterButton.UseVisualStyleBackColor = false;
        applyFilterButton.Click += new System.EventHandler(applyFilterButton_Click);
        // 
        // cancel
        // 
        cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancel.Location = new System.Drawing.Point(486, 297);
        cancel.Name = "cancel";
        cancel.Size = new System.Drawing.Size(75, 23);
        cancel.TabIndex = 7;
        cancel.Text = "Cancel";
        cancel.UseVisualStyleBackColor = true;
        // 
        // ok
        // 
        okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        okButton.Location = new System.Drawing.Point(405, 297);
        okButton.Name = "ok";
        okButton.Size = new System.Drawing.Size(75, 23);
        okButton.TabIndex = 6;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new System.EventHandler(okButton_Click);
        // 
        // objectGrid
        // 
        objectGrid.AllowUserToAddRows = false;
        objectGrid.AllowUserToDeleteRows = false;
        objectGrid.AllowUserToResizeRows = false;
        objectGrid.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
        objectGrid.BackgroundColor = System.Drawing.Color.White;
        objectGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        objectGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        objectGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        objectGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            nodvID,
            Column1});
        objectGrid.Location = new System.Drawing.Point(12, 89);
        objectGrid.MultiSelect = false;
        objectGrid.Name = "objectGrid";
        objectGrid.ReadOnly = true;
        objectGrid.RowHeadersVisible = false;
        objectGrid.RowHeadersWidth = 21;
        objectGrid.RowTemplate.Height = 18;
        objectGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        objectGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        objectGrid.Size = new System.Drawing.Size(549, 200);
        objectGrid.TabIndex = 5;
        objectGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(objectGrid_CellDoubleClick);
        objectGrid.SelectionChanged += new System.EventHandler(objectGrid_SelectionChanged);
        // 
        // nodvID
        // 
        nodvID.HeaderText = "ID";
        nodvID.Name = "nodvID";
        nodvID.ReadOnly = true;
        // 
        // Column1
        // 
        Column1.HeaderText = "Description";
        Column1.Name = "Column1";
        Column1.ReadOnly = true;
        Column1.Width = 800;
        // 
        // autoFilterFlag
        // 
        autoFilterFlag.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        autoFilterFlag.AutoSize = true;
        autoFilterFlag.Location = new System.Drawing.Point(398, 57);
        autoFilterFlag.Name = "autoFilterFlag";
        autoFilterFlag.Size = new System.Drawing.Size(70, 17);
        autoFilterFlag.TabIndex = 2;
        autoFilterFlag.Text = "Auto filter";
        autoFilterFlag.UseVisualStyleBackColor = true;
        autoFilterFlag.CheckedChanged += new System.EventHandler(autoFilterFlag_CheckedChanged);
        // 
        // partNumbers
        // 
        partNumbers.AutoSize = true;
        partNumbers.Location = new System.Drawing.Point(12, 57);
        partNumbers.Name = "partNumbers";
        partNumbers.Size = new System.Drawing.Size(109, 17);
        partNumbers.TabIndex = 4;
        partNumbers.Text = "Use part numbers";
        partNumbers.UseVisualStyleBackColor = true;
        partNumbers.CheckedChanged += new System.EventHandler(partNumbers_CheckedChanged);
        // 
        // ObjectSelectionForm
        // 
        AcceptButton = applyFilterButton;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(573, 331);
        Controls.Add(partNumbers);
        Controls.Add(autoFilterFlag);
        Controls.Add(objectGrid);
        Controls.Add(cancel);
        Controls.Add(okButton);
        Controls.Add(applyFilterButton);
        Controls.Add(label2);
        Controls.Add(idFilterLabel);
        Controls.Add(descriptionTextBox);
        Controls.Add(idTextBox);
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ObjectSelectionForm";
        RightToLeft = System.Windows.Forms.RightToLeft.No;
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Object Selection Form";
        Load += new System.EventHandler(ObjectSelectionForm_Load);
        HelpButtonClicked += new CancelEventHandler(ObjectSelectionForm_HelpButtonClicked);
        HelpRequested += new HelpEventHandler(ObjectSelectionForm_HelpRequested);
        ((System.ComponentModel.ISupportInitialize)(objectGrid)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
        

    public ObjectSelectionForm(ObjectSlot initialState)
    {
        InitializeComponent();
        // The form is translated right after its controls exist and before any text is built, and
        // UpdateControls later overwrites the title, header and ID label with translated text.
        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        // The dialog browses and changes Index on its own ObjectSlot, filled by CopyFrom, rather
        // than on the instance that was passed in.
        this.selectionState = new ObjectSlot();
        this.selectionState.CopyFrom(initialState);
        // Both filters start empty, so the first load shows every item that the kind and mode
        // filters allow.
        idFilter = "";
        descriptionFilter = "";
    }

    private void ObjectSelectionForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// Each section runs when part is 0 or equals its code, so 0 refreshes everything and any other
    /// value only toggles isUpdating.
    /// </summary>
    private void UpdateControls(int part)
    {
        isUpdating = true;
        if (part == 0)
        {
            this.Text = FaultTreeModel.GetObjectKindName(selectionState.Kind) + " " + Translator.Translate("Selection");
        }
        if (part == 0 || part == 2)
        {
            // The sort column and direction are captured before the rows are cleared so that the
            // same ordering can be restored after the rebuild.
            int index = -1;
            SortOrder sortOrder = this.objectGrid.SortOrder;
            for (int i = 0; i < this.objectGrid.Columns.Count; i++)
            {
                if (objectGrid.SortedColumn == objectGrid.Columns[i])
                {
                    index = i;
                }
            }
            if (this.objectGrid.Columns.Count > 0)
            {
                // In part-number mode for FMAPPORT, the first column shows each port's Notes
                // instead of its label, and the header follows suit.
                if ((StartupSettings.Settings.objectSelectionPartNo) && (selectionState.Kind == FaultTreeModel.ObjectType.FMAPPORT))
                {
                    this.objectGrid.Columns[0].HeaderText = Translator.Translate("Part Number");
                }
                else
                {
                    this.objectGrid.Columns[0].HeaderText = Translator.Translate("ID");
                }
            }
            List<int> list = new List<int>();
            // The loop visits every index from 0 to count-1. The index, not the row position,
            // becomes the item's identity in the row Tag.
            int count = this.selectionState.Target.CountItems(this.selectionState.Kind);
            for (int i = 0; i < count; i++)
            {
                string text = "";
                // Per prima cosa controllo se per caso volessi mostrare il part_number
                if ((StartupSettings.Settings.objectSelectionPartNo) && (this.selectionState.Kind == FaultTreeModel.ObjectType.FMAPPORT))
                {
                    ItemGroup obj = selectionState.Target.GetFmApPort(i);
                    text = obj.Notes;
                }
                else
                {
                    text = this.selectionState.Target.GetLabel(this.selectionState.Kind, i);
                }
                string text2 = "";
                // Under BlocksActive, FMBLOCK descriptions come from the block's Label instead of
                // GetText, and the same choice is repeated when the rows are built.
                if (this.selectionState.Kind == FaultTreeModel.ObjectType.FMBLOCK && this.filterMode == FilterMode.BlocksActive)
                {
                    ModelData obj = selectionState.Target.GetFmBlock(i);
                    text2 = obj.Label;
                }
                else
                {
                    text2 = this.selectionState.Target.GetText(this.selectionState.Kind, i);
                }

                bool flag = true;
                bool flag2 = true;
                // The match is a case-insensitive substring test in the current culture, so the
                // filter "pu" matches "Pump-01". A failed test only marks the item, and the item
                // is dropped at the final check.
                if (this.idFilter.Length > 0 && !text.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Contains(this.idFilter.ToUpper(System.Globalization.CultureInfo.CurrentCulture)))
                {
                    flag = false;
                }
                if (this.descriptionFilter.Length > 0 && !text2.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Contains(this.descriptionFilter.ToUpper(System.Globalization.CultureInfo.CurrentCulture)))
                {
                    flag2 = false;
                }

                // These kind-specific checks apply whatever filterMode is. For example, a
                // consequence is kept only when its Index equals Row.
                if (this.selectionState.Kind == FaultTreeModel.ObjectType.CONSEQUENCE)
                {
                    ItemSettings consequence = this.selectionState.Target.GetConsequence(i);
                    if (consequence.Index != this.selectionState.Row)
                    {
                        continue;
                    }
                }
                else if (this.selectionState.Kind == FaultTreeModel.ObjectType.SSAEFFECT)
                {
                    IntervalItem effect = this.selectionState.Target.GetSsaEffect(i);
                    if (effect.Level != this.selectionState.Row)
                    {
                        continue;
                    }
                }
                else if (this.selectionState.Kind == FaultTreeModel.ObjectType.FMPHRASE)
                {
                    DescriptionEntry phrase = this.selectionState.Target.GetFmPhrase(i);
                    // A phrase is kept when its section is General or equals Row cast to a
                    // section. For BlockText and FailureModeText sections, a Column of -1 accepts
                    // any level, and otherwise Level must equal Column. For example, with Column
                    // 2, a BlockText phrase at Level 3 is skipped, while a General phrase is kept.
                    if ((phrase.Section != DescriptionEntry.EntrySection.General && phrase.Section != (DescriptionEntry.EntrySection)this.selectionState.Row) || (phrase.Section == DescriptionEntry.EntrySection.BlockText && this.selectionState.Column != -1 && this.selectionState.Column != phrase.Level) || (phrase.Section == DescriptionEntry.EntrySection.FailureModeText && this.selectionState.Column != -1 && this.selectionState.Column != phrase.Level))
                    {
                        continue;
                    }
                    // A phrase with ParentIndex -1 passes this check, as it does when linkedId is
                    // -1.
                    if (this.linkedId != -1 && phrase.ParentIndex != -1 && phrase.ParentIndex != this.linkedId)
                    {
                        continue;
                    }
                }
                else if (this.selectionState.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
                {
                    RuleGroup failureModel = this.selectionState.Target.GetFailureModel(i);
                    if (!failureModel.IsUnconditional)
                    {
                        continue;
                    }
                }
                // Each mode filter tests Kind as well, so a mode that does not fit the kind is
                // ignored rather than hiding everything.
                if (this.filterMode == FilterMode.Gates && this.selectionState.Kind == FaultTreeModel.ObjectType.GATE)
                {
                    LogicGate gate = this.selectionState.Target.GetGate(i);
                    if (!gate.IsRepairable)
                    {
                        continue;
                    }
                }
                if (this.filterMode == FilterMode.RbdBlocks && this.selectionState.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
                {
                    ComponentRecord rbdBlock = this.selectionState.Target.GetRbdBlock(i);
                    if (!rbdBlock.IsVisible)
                    {
                        continue;
                    }
                }
                // Row names one FMMODE item, and item i is kept only if that item's Entries
                // reference i. A Row of -1 turns this filter off.
                if (this.filterMode == FilterMode.ModesOfSelectedBlock && this.selectionState.Kind == FaultTreeModel.ObjectType.FMMODE && this.selectionState.Row != -1)
                {
                    FmMode selectedMode = this.selectionState.Target.GetFmMode(this.selectionState.Row);
                    bool flag3 = false;
                    for (int j = 0; j < selectedMode.Entries.Count; j++)
                    {
                        if (selectedMode.Entries[j].Index == i)
                        {
                            flag3 = true;
                        }
                    }
                    if (!flag3)
                    {
                        continue;
                    }
                }
                // A mode is kept when its StartIndex is at most Row. With Row 5, a mode that
                // starts at 7 is skipped and one that starts at 5 is kept.
                if (this.filterMode == FilterMode.ModesActiveAtSelection && this.selectionState.Kind == FaultTreeModel.ObjectType.FMMODE && this.selectionState.Row != -1)
                {
                    FmMode mode = this.selectionState.Target.GetFmMode(i);
                    if (mode.StartIndex > this.selectionState.Row)
                    {
                        continue;
                    }
                }
                // This is the reverse of ModesOfSelectedBlock: mode i is kept only if its own
                // Entries reference Row.
                if (this.filterMode == FilterMode.ModesContainingSelection && this.selectionState.Kind == FaultTreeModel.ObjectType.FMMODE && this.selectionState.Row != -1)
                {
                    FmMode containingMode = this.selectionState.Target.GetFmMode(i);
                    bool flag4 = false;
                    for (int k = 0; k < containingMode.Entries.Count; k++)
                    {
                        if (containingMode.Entries[k].Index == this.selectionState.Row)
                        {
                            flag4 = true;
                        }
                    }
                    if (!flag4)
                    {
                        continue;
                    }
                }
                if (this.filterMode == FilterMode.BlocksActive && this.selectionState.Kind == FaultTreeModel.ObjectType.FMBLOCK)
                {
                    ModelData block = this.selectionState.Target.GetFmBlock(i);
                    // Only locked blocks pass, and when Row is set their Width must not exceed it.
                    // With Row 10, a locked block of Width 12 is skipped.
                    if (!block.IsLocked || (this.selectionState.Row != -1 && block.Width > this.selectionState.Row))
                    {
                        continue;
                    }
                }
                if (this.filterMode == FilterMode.PortsActive && this.selectionState.Kind == FaultTreeModel.ObjectType.FMAPPORT)
                {
                    ItemGroup activePort = this.selectionState.Target.GetFmApPort(i);
                    if (!activePort.IsEnabled)
                    {
                        continue;
                    }
                }
                if (this.filterMode == FilterMode.PortsInactive && this.selectionState.Kind == FaultTreeModel.ObjectType.FMAPPORT)
                {
                    ItemGroup inactivePort = this.selectionState.Target.GetFmApPort(i);
                    if (inactivePort.IsEnabled)
                    {
                        continue;
                    }
                }
                // Row indexes an SSA function here, and a document is kept only if that function's
                // Entries reference it. The Alt mode below does the same through an SSA failure's
                // Outputs.
                if (this.filterMode == FilterMode.DocumentsOfSelection && this.selectionState.Kind == FaultTreeModel.ObjectType.SSADOCUMENT && this.selectionState.Row != -1)
                {
                    ModelNodeData node = this.selectionState.Target.GetSsaFunction(this.selectionState.Row);
                    bool flag5 = false;
                    for (int l = 0; l < node.Entries.Count; l++)
                    {
                        if (node.Entries[l].Index == i)
                        {
                            flag5 = true;
                        }
                    }
                    if (!flag5)
                    {
                        continue;
                    }
                }
                if (this.filterMode == FilterMode.DocumentsOfSelectionAlt && this.selectionState.Kind == FaultTreeModel.ObjectType.SSADOCUMENT && this.selectionState.Row != -1)
                {
                    EventNode2 eventNode = this.selectionState.Target.GetSsaFailure(this.selectionState.Row);
                    bool flag6 = false;
                    for (int m = 0; m < eventNode.Outputs.Count; m++)
                    {
                        if (eventNode.Outputs[m].Index == i)
                        {
                            flag6 = true;
                        }
                    }
                    if (!flag6)
                    {
                        continue;
                    }
                }
                // An item is listed only after it survives every structural check and both text
                // filters.
                if (flag)
                {
                    if (flag2)
                    {
                        list.Add(i);
                    }
                }
            }

            // Fonts and colours are read from the settings on each rebuild, so changes to the
            // settings show the next time the grid is refreshed.
            Font font = new Font(StartupSettings.Settings.fontGridColumnsName,
                                 StartupSettings.Settings.fontGridColumnsSize,
                                 (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);

            System.Drawing.Color columnsColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);

            Font cellsFont = new Font(StartupSettings.Settings.fontGridCellsName,
                                      StartupSettings.Settings.fontGridCellsSize,
                                      (FontStyle)StartupSettings.Settings.fontGridCellsStyle);

            System.Drawing.Color cellsColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
            objectGrid.Font = cellsFont;
            objectGrid.ForeColor = cellsColor;
            objectGrid.ColumnHeadersDefaultCellStyle.Font = font;


            // Labels and descriptions are fetched again for the kept indices, and the rows are
            // collected in an array so they can be added in one AddRange call.
            this.objectGrid.Rows.Clear();
            DataGridViewRow[] array = new DataGridViewRow[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                string text = "";
                // Per prima cosa controllo se per caso volessi mostrare il part_number
                if ((StartupSettings.Settings.objectSelectionPartNo) && (this.selectionState.Kind == FaultTreeModel.ObjectType.FMAPPORT))
                {
                    ItemGroup obj = selectionState.Target.GetFmApPort(list[i]);
                    text = obj.Notes;
                }
                else
                {
                    text = this.selectionState.Target.GetLabel(this.selectionState.Kind, list[i]);
                }
                string text2 = "";
                if (this.selectionState.Kind == FaultTreeModel.ObjectType.FMBLOCK && this.filterMode == FilterMode.BlocksActive)
                {
                    ModelData obj = selectionState.Target.GetFmBlock(list[i]);
                    text2 = obj.Label;
                }
                else
                {
                    text2 = this.selectionState.Target.GetText(this.selectionState.Kind, list[i]);
                }
                array[i] = new DataGridViewRow();
                // Sorting reorders rows, so SelectionChanged and the reselect loop below find the
                // model item through this Tag and never through the row index.
                array[i].Tag = list[i];
                array[i].MinimumHeight = 16;
                // The row height follows the cell font plus 5 pixels, with 16 as the minimum.
                array[i].Height = cellsFont.Height + 5;
                DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
                array[i].Cells.Add(dataGridViewCell);
                array[i].Cells[0].Value = text;
                DataGridViewCell dataGridViewCell2 = new DataGridViewTextBoxCell();
                array[i].Cells.Add(dataGridViewCell2);
                array[i].Cells[1].Value = text2;
            }
            this.objectGrid.Rows.AddRange(array);

            // A SortOrder of None maps to Ascending. When no column was sorted, index stays -1 and
            // column 0 is used, so the first load lists rows ascending by ID or part number.
            System.ComponentModel.ListSortDirection direction = System.ComponentModel.ListSortDirection.Ascending;
            if (sortOrder == SortOrder.Descending)
            {
                direction = System.ComponentModel.ListSortDirection.Descending;
            }
            if (index == -1)
            {
                this.objectGrid.Sort(this.objectGrid.Columns[0], direction);
            }
            else
            {
                this.objectGrid.Sort(this.objectGrid.Columns[index], direction);
            }

           
            // The row whose Tag equals Index is selected again and scrolled into view. If the
            // filters removed that item, Index becomes -1 and the selection is cleared, so OK
            // refuses until the user picks another row.
            bool flag7 = false;
            for (int i = 0; i < this.objectGrid.Rows.Count; i++)
            {
                if ((int)this.objectGrid.Rows[i].Tag == this.selectionState.Index)
                {
                    this.objectGrid.Rows[i].Selected = true;
                    if (!this.objectGrid.Rows[i].Displayed)
                    {
                        this.objectGrid.FirstDisplayedScrollingRowIndex = i;
                    }
                    flag7 = true;
                }
            }
            if (!flag7)
            {
                this.selectionState.Index = -1;
                this.objectGrid.ClearSelection();
            }
        }
        if (part == 0 || part == 4)
        {
            // With auto filter on, typing already refreshes the grid, so the Apply button is
            // disabled.
            if (StartupSettings.Settings.objectSelectionAutoFilter)
            {
                this.applyFilterButton.Enabled = false;
            }
            else
            {
                this.applyFilterButton.Enabled = true;
            }
        }
        if (part == 0 || part == 5)
        {
            if ((StartupSettings.Settings.objectSelectionPartNo) && (this.selectionState.Kind == FaultTreeModel.ObjectType.FMAPPORT))
            {
                this.idFilterLabel.Text = Translator.Translate("Part number filter") + ":";
            }
            else
            {
                this.idFilterLabel.Text = Translator.Translate("ID filter") + ":";
            }
        }
        if (part == 0 || part == 6)
        {
            // The part-number option only affects FMAPPORT, so it is hidden for every other kind,
            // but its Checked state is still kept in step with the setting.
            if (this.selectionState.Kind != FaultTreeModel.ObjectType.FMAPPORT)
            {
                this.partNumbers.Visible = false;
            }
            this.partNumbers.Checked = StartupSettings.Settings.objectSelectionPartNo;
        }
        if (part == 0 || part == 7)
        {
            this.autoFilterFlag.Checked = StartupSettings.Settings.objectSelectionAutoFilter;
        }
        isUpdating = false;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // Closing needs both a chosen Index and a Kind other than the numeric value 0. Otherwise
        // the message is shown and DialogResult stays unset, so the dialog remains open.
        if (this.selectionState.Index != -1 && this.selectionState.Kind != 0)
        {
            base.DialogResult = DialogResult.OK;
            return;
        }
        else
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
        }
    }

    private void applyFilterButton_Click(object sender, EventArgs e)
    {
        // Both boxes are read here, which is how filter text takes effect when auto filter is off.
        this.idFilter = this.idTextBox.Text.Trim();
        this.descriptionFilter = this.descriptionTextBox.Text.Trim();
        this.UpdateControls(2);
    }

    private void objectGrid_SelectionChanged(object sender, EventArgs e)
    {
        if (isUpdating)
        {
            return;
        }
        // Index changes only when exactly one row with an in-range Tag is selected, and it keeps
        // its previous value when no row is selected.
        if (this.objectGrid.SelectedRows.Count == 1)
        {
            int num = (int)this.objectGrid.SelectedRows[0].Tag;
            if (num > -1 && num != this.selectionState.Index && num < this.selectionState.Target.CountItems(this.selectionState.Kind))
            {
                this.selectionState.Index = num;
            }
        }
    }

    private void autoFilterFlag_CheckedChanged(object sender, EventArgs e)
    {
        if (isUpdating)
        {
            return;
        }
        // The choice is saved into the shared startup settings. Any pending text is applied at
        // once, then the Apply button is updated and the grid is rebuilt.
        StartupSettings.Settings.objectSelectionAutoFilter = this.autoFilterFlag.Checked;
        this.idFilter = this.idTextBox.Text.Trim();
        this.descriptionFilter = this.descriptionTextBox.Text.Trim();
        this.UpdateControls(4);
        this.UpdateControls(2);
    }

    private void idTextBox_TextChanged(object sender, EventArgs e)
    {
        if (isUpdating)
        {
            return;
        }
        // Without auto filter, typing is ignored until Apply is pressed.
        if (!StartupSettings.Settings.objectSelectionAutoFilter)
        {
            return;
        }
        this.idFilter = this.idTextBox.Text.Trim();
        this.UpdateControls(2);
    }

    private void descriptionTextBox_TextChanged(object sender, EventArgs e)
    {
        if (isUpdating)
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

    private void partNumbers_CheckedChanged(object sender, EventArgs e)
    {
        if (isUpdating)
        {
            return;
        }
        // Switching part-number mode changes what the ID filter is matched against, so the grid is
        // rebuilt with the current text first and the ID label is relabelled after.
        StartupSettings.Settings.objectSelectionPartNo = this.partNumbers.Checked;
        this.idFilter = this.idTextBox.Text.Trim();
        this.descriptionFilter = this.descriptionTextBox.Text.Trim();
        this.UpdateControls(2);
        this.UpdateControls(5);
    }

    private void objectGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // A double-click follows the same rule as OK but does nothing visible when no item is
        // chosen. It depends on SelectionChanged having already set Index from the clicked row.
        if (this.selectionState.Index != -1 && this.selectionState.Kind != 0)
        {
            base.DialogResult = DialogResult.OK;
            return;
        }
    }

    private void ObjectSelectionForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Object_Selection_Form.htm");
    }

    private void ObjectSelectionForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Setting Cancel stops the default help cursor mode, so the title-bar help button opens
        // the same help page that F1 opens through HelpRequested.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Object_Selection_Form.htm");
    }
}
