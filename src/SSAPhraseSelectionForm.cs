/*
 * Shows a list of phrase descriptions that the user filters and picks from, and hands the choice
 * back through public fields. UpdateControls rebuilds parts of the form by mode number. Each event
 * handler changes one filter and then routes through it: filterText from the text box,
 * InitialPhrase from the type combo, or the project's SyncRemoteOnly flag, which switches the
 * source between the current project and all loaded libraries. Each grid row keeps an ObjectSlot
 * in its Tag, and SelectedPhrase mirrors the chosen slot so the choice survives rebuilds. The
 * isUpdating flag mutes several handlers while code is setting controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Calbezo.Reporting;

internal class SSAPhraseSelectionForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Slot of the phrase picked in the grid; Index -1 means nothing is picked, and the OK, copy
    /// and double-click paths all refuse to close in that case.
    /// </summary>
    public ObjectSlot SelectedPhrase;
    /// <summary>
    /// Type label used as the type filter; an empty string means no type filter, and the type combo
    /// handler overwrites it.
    /// </summary>
    public string InitialPhrase;
    /// <summary>
    /// Description of the chosen phrase, filled by the OK and copy buttons for the caller to read
    /// after the dialog closes.
    /// </summary>
    public string SelectedText;
    public bool CopiedToClipboard;
    private string filterText;
    /// <summary>
    /// Set for the whole of UpdateControls so the grid, checkbox and text handlers ignore changes
    /// made by code rather than by the user.
    /// </summary>
    private bool isUpdating;
    private System.Windows.Forms.Label typeFilterLabel;
    private System.Windows.Forms.ComboBox typeFilter;
    private System.Windows.Forms.CheckBox autoFilterFlag;
    private System.Windows.Forms.DataGridView objectGrid;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button applyFilterButton;
    private System.Windows.Forms.Label label2;
    private TextBox descriptionTextBox;
    private System.Windows.Forms.CheckBox useLibraryPhrases;
    private DataGridViewTextBoxColumn Column1;
    private System.Windows.Forms.Button button1;

    /// <summary>
    /// phraseType seeds the type filter; the strings start empty rather than null because
    /// UpdateControls reads their Length without a null check.
    /// </summary>
    public SSAPhraseSelectionForm(string phraseType)
    {
        this.InitializeComponent();

        Calbezo.Reporting.Service.SetFormLanguage(this, false);


        this.SelectedPhrase = new ObjectSlot();


        this.InitialPhrase = phraseType;

        this.filterText = "";
        this.SelectedText = "";
    }

    private void SSAPhraseSelectionForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// Modes: 0 does everything on load, 2 rebuilds the grid, 3 sets the library checkbox, 4
    /// enables or disables the Apply button, 7 sets the auto-filter checkbox and 8 refills the type
    /// combo.
    /// </summary>
    private void UpdateControls(int updateMode)
    {
        this.isUpdating = true;

        FaultTreeModel model = StartupManager.GetCurrentProject();

        if (updateMode == 0)
        {
            this.Text = Translator.Translate("Phrase Selection");
        }

        if ((updateMode == 0) || (updateMode == 2))
        {
            // The current sort column and direction are captured before the rows are cleared so
            // the same ordering can be reapplied afterwards.
            int sortedColumnIndex = -1;
            SortOrder sortOrder = this.objectGrid.SortOrder;

            for (int column = 0; column < this.objectGrid.Columns.Count; column++)
            {
                if (this.objectGrid.SortedColumn == this.objectGrid.Columns[column])
                {
                    sortedColumnIndex = column;
                }
            }

            List<ObjectSlot> phrases = new List<ObjectSlot>();


            // Index 0 is the current project and 1..N are libraries, and the two conditions pick
            // exactly one side: with two libraries and SyncRemoteOnly false only i = 0 runs, and
            // with it true only i = 1 and 2 run, reading libraries 0 and 1.
            for (int i = 0; i < (StartupManager.GetLibraryCount() + 1); i++)
            {
                if ((i != 0) || (!model.SyncRemoteOnly))
                {
                    if ((i <= 0) || model.SyncRemoteOnly)
                    {
                        FaultTreeModel model2 = model;

                        if (i > 0)
                        {
                            model2 = StartupManager.GetLibrary(i - 1);
                        }


                        int num2 = -1;
                        // With a type filter set, a source that lacks that type is skipped
                        // entirely, and the remaining ones list only phrases whose Level is not 0.
                        if (this.InitialPhrase.Length > 0)
                        {
                            num2 = model2.FindSsaPhraseTypeIndex(this.InitialPhrase);
                            if (num2 == -1)
                            {
                                continue;
                            }

                            model2.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASETYPE, model2, num2, -1, -1));
                        }

                        for (int index = 0; index < model2.SsaPhraseCount(); index++)
                        {
                            NodeData phrase = model2.GetSsaPhrase(index);
                            if ((this.InitialPhrase.Length <= 0) || (phrase.Level != 0))
                            {
                                bool flag = true;
                                bool flag2 = true;

                                // Case-insensitive substring match: both sides are upper-cased
                                // with the current culture, so a filter of "valve" keeps "Check
                                // Valve".
                                if ((this.filterText.Length > 0) && !phrase.Description.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Contains(this.filterText.ToUpper(System.Globalization.CultureInfo.CurrentCulture)))
                                {
                                    flag2 = false;
                                }

                                if (flag)
                                {
                                    if (flag2)
                                    {
                                        phrases.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASE, model2, index, -1, -1));
                                    }
                                }
                            }
                        }
                    }
                }
            }


            System.Drawing.Font font = new System.Drawing.Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
            ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
            System.Drawing.Font font2 = new System.Drawing.Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridCellsStyle);
            System.Drawing.Color foreColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);

            this.objectGrid.Font = font2;
            this.objectGrid.ForeColor = foreColor;
            this.objectGrid.ColumnHeadersDefaultCellStyle.Font = font;

            this.objectGrid.Rows.Clear();
            // Rows are built in an array and added in one AddRange call instead of one at a time.
            DataGridViewRow[] array = new DataGridViewRow[phrases.Count];
            for (int j = 0; j < phrases.Count; j++)
            {
                NodeData phrase = phrases[j].Target.GetSsaPhrase(phrases[j].Index);

                array[j] = new DataGridViewRow();
                array[j].Tag = phrases[j];
                array[j].MinimumHeight = 16;
                // Row height follows the cell font, so a font 13 pixels high gives rows of 18.
                array[j].Height = font2.Height + 5;

                DataGridViewCell cell = new DataGridViewTextBoxCell();

                array[j].Cells.Add(cell);
                array[j].Cells[0].Value = phrase.Description;
            }
            this.objectGrid.Rows.AddRange(array);

            // Any order other than Descending, including no sort at all, maps to Ascending, and
            // with no earlier sort column the grid falls back to the first column.
            System.ComponentModel.ListSortDirection direction = System.ComponentModel.ListSortDirection.Ascending;
            if (sortOrder == SortOrder.Descending)
            {
                direction = System.ComponentModel.ListSortDirection.Descending;
            }
            if (sortedColumnIndex == -1)
            {
                this.objectGrid.Sort(this.objectGrid.Columns[0], direction);
            }
            else
            {
                this.objectGrid.Sort(this.objectGrid.Columns[sortedColumnIndex], direction);
            }


            // Selects again the row whose slot has the same source and index as SelectedPhrase,
            // and scrolls it into view if it is hidden.
            bool flag7 = false;
            for (int k = 0; k < this.objectGrid.Rows.Count; k++)
            {
                ObjectSlot slot = (ObjectSlot)this.objectGrid.Rows[k].Tag;
                if ((slot.Target == this.SelectedPhrase.Target) && (slot.Index == this.SelectedPhrase.Index))
                {
                    this.objectGrid.Rows[k].Selected = true;
                    if (!this.objectGrid.Rows[k].Displayed)
                    {
                        this.objectGrid.FirstDisplayedScrollingRowIndex = k;
                    }
                    flag7 = true;
                }
            }
            
            // If filtering removed the picked phrase, the pick is dropped so OK cannot return a
            // phrase the user can no longer see.
            if (!flag7)
            {
                this.SelectedPhrase.Index = -1;
                this.objectGrid.ClearSelection();
            }
        }

        if ((updateMode == 0) || (updateMode == 3))
        {
            this.useLibraryPhrases.Checked = model.SyncRemoteOnly;
        }

        if ((updateMode == 0) || (updateMode == 4))
        {
            if (StartupSettings.Settings.objectSelectionAutoFilter)
            {
                this.applyFilterButton.Enabled = false;
            }
            else
            {
                this.applyFilterButton.Enabled = true;
            }
        }

        if ((updateMode == 0) || (updateMode == 7))
        {
            this.autoFilterFlag.Checked = StartupSettings.Settings.objectSelectionAutoFilter;
        }

        if ((updateMode == 0) || (updateMode == 8))
        {
            this.typeFilter.BeginUpdate();
            this.typeFilter.Items.Clear();

            // The first entry uses the not-set label as both text and tag; the type combo handler
            // turns that tag into an empty InitialPhrase.
            TaggedItem item = new TaggedItem(ValueConverter.GetNotSetLabel(), ValueConverter.GetNotSetLabel());

            this.typeFilter.Items.Add(item);

            for (int i = 0; i < (StartupManager.GetLibraryCount() + 1); i++)
            {
                if ((i != 0) || (!model.SyncRemoteOnly))
                {
                    if ((i <= 0) || model.SyncRemoteOnly)
                    {
                        FaultTreeModel model2 = model;

                        if (i > 0)
                        {
                            model2 = StartupManager.GetLibrary(i - 1);
                        }


                        // Entries read "Label - Note" when the label is not empty, and the tag
                        // keeps the bare label so it can be compared with InitialPhrase.
                        for (int j = 0; j < model2.SsaPhraseTypeCount(); j++)
                        {
                            TreeItemData typeEntry = model2.GetSsaPhraseType(j);
                            string str = typeEntry.Label;
                            if (str.Length > 0)
                            {
                                str = str + " - " + typeEntry.Note;
                            }
                            TaggedItem filterItem = new TaggedItem(str, typeEntry.Label);

                            this.typeFilter.Items.Add(filterItem);
                        }
                    }
                }
            }

            // The combo is Sorted, so the index is found by matching tags rather than by insertion
            // order. Setting SelectedIndex raises SelectedIndexChanged, whose handler does not
            // check isUpdating, so it reassigns InitialPhrase and rebuilds the grid.
            for (int k = 0; k < this.typeFilter.Items.Count; k++)
            {
                TaggedItem filterItem = (TaggedItem)this.typeFilter.Items[k];
                if (this.InitialPhrase == (string)filterItem.Tag)
                {
                    this.typeFilter.SelectedIndex = k;
                    break;
                }
                if ((this.InitialPhrase.Length == 0) && (ValueConverter.GetNotSetLabel() == (string)filterItem.Tag))
                {
                    this.typeFilter.SelectedIndex = k;
                    break;
                }
            }

            this.typeFilter.EndUpdate();
        }

        this.isUpdating = false;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // A slot of kind SSAPHRASETYPE names a type, not a phrase, so it is refused along with an
        // empty pick.
        if ((this.SelectedPhrase.Index != -1) && (this.SelectedPhrase.Kind != FaultTreeModel.ObjectType.SSAPHRASETYPE))
        {
            this.SelectedText = this.SelectedPhrase.Target.GetSsaPhrase(this.SelectedPhrase.Index).Description;
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        else
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single phrase from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
    }

    private void button1_Click(object sender, EventArgs e)
    {
        if ((this.SelectedPhrase.Index != -1) && (this.SelectedPhrase.Kind != FaultTreeModel.ObjectType.SSAPHRASETYPE))
        {
            this.SelectedText = this.SelectedPhrase.Target.GetSsaPhrase(this.SelectedPhrase.Index).Description;

            try
            {
                // When no clipboard data object comes back, the method returns without copying and
                // leaves the dialog open.
                IDataObject iData = Clipboard.GetDataObject();
                if (iData == null)
                {
                    return;
                }
                Clipboard.SetDataObject(this.SelectedText);
            }
            catch (Exception)
            {
                MessageHelper.ShowMessage(Translator.Translate("Error transferring phrase to clipboard"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
                return;
            }

            // Reached only after a successful copy; the caller can read the flag to tell a copy
            // from a transfer, since both close the dialog with OK.
            this.CopiedToClipboard = true;
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        else
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single phrase from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
        }
    }

    private void applyFilterButton_Click(object sender, EventArgs e)
    {
        // Trimming means a filter made only of spaces becomes empty and shows every phrase.
        this.filterText = this.descriptionTextBox.Text.Trim();
        this.UpdateControls(2);
    }

    private void objectGrid_SelectionChanged(object sender, EventArgs e)
    {
        if (!this.isUpdating)
        {
            // The grid allows a single full-row selection, so this checks that exactly one row is
            // selected; CopyFrom copies the row's slot into the existing SelectedPhrase object.
            if (this.objectGrid.SelectedRows.Count == 1)
            {
                ObjectSlot selected = (ObjectSlot)this.objectGrid.SelectedRows[0].Tag;
                this.SelectedPhrase.CopyFrom(selected);
            }
        }
    }

    private void autoFilterFlag_CheckedChanged(object sender, EventArgs e)
    {
        if (!this.isUpdating)
        {
            // The setting is saved first because mode 4 reads it to decide whether the Apply
            // button stays enabled.
            StartupSettings.Settings.objectSelectionAutoFilter = this.autoFilterFlag.Checked;

            this.filterText = this.descriptionTextBox.Text.Trim();
            this.UpdateControls(4);
            this.UpdateControls(2);
        }
    }

    private void descriptionTextBox_TextChanged(object sender, EventArgs e)
    {
        if (!this.isUpdating)
        {
            // Without auto filter, typing changes nothing until the Apply button is pressed.
            if (StartupSettings.Settings.objectSelectionAutoFilter)
            {
                this.filterText = this.descriptionTextBox.Text.Trim();
                this.UpdateControls(2);
            }
        }
    }

    private void objectGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // Same check as the OK button, so a double-click with no valid pick does nothing.
        if ((this.SelectedPhrase.Index != -1) && (this.SelectedPhrase.Kind != FaultTreeModel.ObjectType.SSAPHRASETYPE))
        {
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }

    private void typeFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        string str = "";
        if (this.typeFilter.SelectedIndex >= 0)
        {
            TaggedItem selected = (TaggedItem)this.typeFilter.Items[this.typeFilter.SelectedIndex];
            str = (string)selected.Tag;
        }
        // The not-set tag is compared ignoring case and stands for no type filter.
        if (ValueConverter.CompareIgnoreCase(str, ValueConverter.GetNotSetLabel()) == 0)
        {
            this.InitialPhrase = "";
        }
        else
        {
            this.InitialPhrase = str;
        }
        this.UpdateControls(2);
    }

    private void useLibraryPhrases_CheckedChanged(object sender, EventArgs e)
    {
        if (!this.isUpdating)
        {
            FaultTreeModel model = StartupManager.GetCurrentProject();

            // The flag is stored on the project model, and it is what the source loops in
            // UpdateControls read. Both the grid and the type list depend on it, so both are
            // rebuilt.
            model.SyncRemoteOnly = this.useLibraryPhrases.Checked;

            this.UpdateControls(2);
            this.UpdateControls(8);
        }
    }

    private void SSAPhraseSelectionForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("SSA_Select_Phrase.htm");
    }

    private void SSAPhraseSelectionForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the default handling of the title-bar help button, so only the help
        // topic is opened.
        e.Cancel = true;

        HelpLauncher.ShowHelp("SSA_Select_Phrase.htm");
    }

    /// <summary>
    /// Disposes the designer container along with the form.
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
    /// Builds the controls and wires their events. The grid is read-only and single-select with
    /// full-row selection, the type combo is a sorted drop-down list, and the Cancel button closes
    /// the dialog through its DialogResult without any handler.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(SSAPhraseSelectionForm));
        this.typeFilterLabel = new System.Windows.Forms.Label();
        this.typeFilter = new System.Windows.Forms.ComboBox();
        this.autoFilterFlag = new System.Windows.Forms.CheckBox();
        this.objectGrid = new System.Windows.Forms.DataGridView();
        this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.applyFilterButton = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.descriptionTextBox = new System.Windows.Forms.TextBox();
        this.useLibraryPhrases = new System.Windows.Forms.CheckBox();
        this.button1 = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.objectGrid)).BeginInit();
        this.SuspendLayout();
        // 
        // typeFilterLabel
        // 
        this.typeFilterLabel.Location = new System.Drawing.Point(3, 22);
        this.typeFilterLabel.Name = "typeFilterLabel";
        this.typeFilterLabel.Size = new System.Drawing.Size(71, 13);
        this.typeFilterLabel.TabIndex = 23;
        this.typeFilterLabel.Text = "Type filter:";
        this.typeFilterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // typeFilter
        // 
        this.typeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.typeFilter.FormattingEnabled = true;
        this.typeFilter.Location = new System.Drawing.Point(76, 19);
        this.typeFilter.MaxDropDownItems = 16;
        this.typeFilter.Name = "typeFilter";
        this.typeFilter.Size = new System.Drawing.Size(300, 21);
        this.typeFilter.Sorted = true;
        this.typeFilter.TabIndex = 0;
        this.typeFilter.SelectedIndexChanged += new System.EventHandler(this.typeFilter_SelectedIndexChanged);
        // 
        // autoFilterFlag
        // 
        this.autoFilterFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.autoFilterFlag.AutoSize = true;
        this.autoFilterFlag.Location = new System.Drawing.Point(402, 57);
        this.autoFilterFlag.Name = "autoFilterFlag";
        this.autoFilterFlag.Size = new System.Drawing.Size(70, 17);
        this.autoFilterFlag.TabIndex = 2;
        this.autoFilterFlag.Text = "Auto filter";
        this.autoFilterFlag.UseVisualStyleBackColor = true;
        this.autoFilterFlag.CheckedChanged += new System.EventHandler(this.autoFilterFlag_CheckedChanged);
        // 
        // objectGrid
        // 
        this.objectGrid.AllowUserToAddRows = false;
        this.objectGrid.AllowUserToDeleteRows = false;
        this.objectGrid.AllowUserToResizeRows = false;
        this.objectGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.objectGrid.BackgroundColor = System.Drawing.Color.White;
        this.objectGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.objectGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        this.objectGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.objectGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
        this.objectGrid.Location = new System.Drawing.Point(16, 89);
        this.objectGrid.MultiSelect = false;
        this.objectGrid.Name = "objectGrid";
        this.objectGrid.ReadOnly = true;
        this.objectGrid.RowHeadersVisible = false;
        this.objectGrid.RowHeadersWidth = 21;
        this.objectGrid.RowTemplate.Height = 18;
        this.objectGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.objectGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.objectGrid.Size = new System.Drawing.Size(549, 200);
        this.objectGrid.TabIndex = 4;
        this.objectGrid.SelectionChanged += new System.EventHandler(this.objectGrid_SelectionChanged);
        // 
        // Column1
        // 
        this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.Column1.HeaderText = "Text";
        this.Column1.Name = "Column1";
        this.Column1.ReadOnly = true;
        // 
        // cancel
        // 
        this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(490, 297);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 7;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.Location = new System.Drawing.Point(377, 297);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(107, 23);
        this.okButton.TabIndex = 6;
        this.okButton.Text = "Transfer to Field";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // applyFilterButton
        // 
        this.applyFilterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.applyFilterButton.BackColor = System.Drawing.Color.White;
        this.applyFilterButton.Image = ((System.Drawing.Image)(resources.GetObject("applyFilterButton.Image")));
        this.applyFilterButton.Location = new System.Drawing.Point(481, 53);
        this.applyFilterButton.Name = "applyFilterButton";
        this.applyFilterButton.Size = new System.Drawing.Size(84, 23);
        this.applyFilterButton.TabIndex = 3;
        this.applyFilterButton.Text = "Apply Filter";
        this.applyFilterButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.applyFilterButton.UseVisualStyleBackColor = false;
        this.applyFilterButton.Click += new System.EventHandler(this.applyFilterButton_Click);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(2, 57);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(71, 13);
        this.label2.TabIndex = 18;
        this.label2.Text = "Text filter:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // descriptionTextBox
        // 
        this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.descriptionTextBox.Location = new System.Drawing.Point(76, 53);
        this.descriptionTextBox.Name = "descriptionTextBox";
        this.descriptionTextBox.Size = new System.Drawing.Size(300, 20);
        this.descriptionTextBox.TabIndex = 1;
        this.descriptionTextBox.TextChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
        // 
        // useLibraryPhrases
        // 
        this.useLibraryPhrases.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.useLibraryPhrases.AutoSize = true;
        this.useLibraryPhrases.Location = new System.Drawing.Point(17, 297);
        this.useLibraryPhrases.Name = "useLibraryPhrases";
        this.useLibraryPhrases.Size = new System.Drawing.Size(115, 17);
        this.useLibraryPhrases.TabIndex = 5;
        this.useLibraryPhrases.Text = "Use library phrases";
        this.useLibraryPhrases.UseVisualStyleBackColor = true;
        this.useLibraryPhrases.CheckedChanged += new System.EventHandler(this.useLibraryPhrases_CheckedChanged);
        // 
        // button1
        // 
        this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button1.Location = new System.Drawing.Point(264, 297);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(107, 23);
        this.button1.TabIndex = 24;
        this.button1.Text = "Copy to Clipboard";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // SSAPhraseSelectionForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(573, 331);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.useLibraryPhrases);
        this.Controls.Add(this.typeFilterLabel);
        this.Controls.Add(this.typeFilter);
        this.Controls.Add(this.autoFilterFlag);
        this.Controls.Add(this.objectGrid);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.applyFilterButton);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.descriptionTextBox);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SSAPhraseSelectionForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Phrase Selection";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSAPhraseSelectionForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.SSAPhraseSelectionForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SSAPhraseSelectionForm_HelpRequested);
        ((System.ComponentModel.ISupportInitialize)(this.objectGrid)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
