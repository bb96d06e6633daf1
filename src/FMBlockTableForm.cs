/*
 * Shows the model's FM blocks in a filterable, sortable grid and, below it, the failure modes
 * whose ItemIndex matches the selected block. RefreshControls rebuilds the display in parts chosen
 * by a code: 0 for all, 2 for the block grid, 4 for the apply button, 7 for the auto-filter
 * checkbox, 12 for the mode grid and 103 for the level list. Selections are kept as model indices
 * in selectedBlock and selectedMode and stored in each row's Tag, so they survive sorting and
 * refiltering. Add, edit and delete actions pass an ObjectSlot to the main form or the diagram
 * renderer and then refresh the grid they affect. Handlers refresh part 2 before part 12, because
 * part 2 may clear the block selection that part 12 reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class FMBlockTableForm : Form
{
   /// <summary>
   /// Supplies blocks and failure modes by index; every grid row and selection refers to these
   /// indices.
   /// </summary>
   private FaultTreeModel model;

   /// <summary>
   /// Model index of the chosen block, or -1 for none; it is matched against row Tags, never
   /// against row positions.
   /// </summary>
   private int selectedBlock;

   /// <summary>
   /// Model index of the chosen failure mode, or -1; reset to -1 whenever the block selection
   /// changes or is lost.
   /// </summary>
   private int selectedMode;

   /// <summary>
   /// Case-insensitive substring filter on block Name; an empty string lets every block through.
   /// </summary>
   private string idFilter;

   /// <summary>
   /// Case-insensitive substring filter on block Title; an empty string lets every block through.
   /// </summary>
   private string descriptionFilter;

   /// <summary>
   /// Set for the whole of RefreshControls so that the handlers which check it ignore the events
   /// raised by rebuilding rows and setting control values.
   /// </summary>
   private bool updating;

   /// <summary>
   /// 0 shows all levels; 1 to 8 keep only blocks whose GetBlockLevel equals it, and the value also
   /// equals the level list's SelectedIndex.
   /// </summary>
   private int levelFilter;

   private IContainer components;

   private Label levelLabel;

   private ComboBox level;

   private Button deleteButton;

   private Button editButton;

   private Button addBlockButton;

   private CheckBox autoFilterFlag;

   private DataGridView blockGrid;

   private DataGridViewTextBoxColumn nodvID;

   private DataGridViewTextBoxColumn Column1;

   private Button cancel;

   private Button applyFilterButton;

   private Label label2;

   private Label idFilterLabel;

   private TextBox descriptionTextBox;

   private TextBox idTextBox;
   private Button addFunctionButton;
   private Button addModeButton;
   private Button button1;
   private DataGridView modeGrid;
   private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
   private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
   private Button button2;
   private Button button3;
   private Label label1;
   private Label modesLabel;

   /// <summary>
   /// Starts with no selection, no text filters and all levels; the grids stay empty until the Load
   /// handler fills them.
   /// </summary>
   public FMBlockTableForm(FaultTreeModel model)
   {
      this.InitializeComponent();
      Service.SetFormLanguage(this, false);
      this.model = model;
      this.selectedBlock = -1;
      this.selectedMode = -1;
      this.idFilter = "";
      this.descriptionFilter = "";
      this.levelFilter = 0;
   }

   private void FMBlockTableForm_Load(object sender, EventArgs e)
   {
      // Part 0 fills every section once the controls exist.
      this.RefreshControls(0);
   }

   /// <summary>
   /// Callers must pass one of the part codes listed above; any other value changes nothing except
   /// toggling the updating flag.
   /// </summary>
   private void RefreshControls(int part)
   {
      this.updating = true;
      if (part == 0 || part == 2)
      {
         // Remembers which column the user sorted by so the rebuilt grid can be sorted the same
         // way; -1 means no column was sorted.
         int num = -1;
         SortOrder sortOrder = this.blockGrid.SortOrder;
         for (int i = 0; i < this.blockGrid.Columns.Count; i++)
         {
            if (this.blockGrid.SortedColumn == this.blockGrid.Columns[i])
            {
               num = i;
            }
         }
         // Collects the model indices of blocks that pass the level filter and both text filters;
         // for example, idFilter "pu" keeps a block named "Pump1", because both strings are
         // upper-cased in the current culture.
         List<int> list = new List<int>();
         for (int j = 0; j < this.model.FmBlockCount(); j++)
         {
            ModelData block = this.model.GetFmBlock(j);
            if (this.levelFilter == 0 || FmeaFileTransfer.GetBlockLevel(this.model, block) == this.levelFilter)
            {
               bool flag = true;
               bool flag2 = true;
               if (this.idFilter.Length > 0 && !block.Name.ToUpper(CultureInfo.CurrentCulture).Contains(this.idFilter.ToUpper(CultureInfo.CurrentCulture)))
               {
                  flag = false;
               }
               if (this.descriptionFilter.Length > 0 && !block.Title.ToUpper(CultureInfo.CurrentCulture).Contains(this.descriptionFilter.ToUpper(CultureInfo.CurrentCulture)))
               {
                  flag2 = false;
               }
               if (flag)
               {
                  if (flag2)
                  {
                     list.Add(j);
                  }
               }
            }
         }
         Font font = new Font(StartupSettings.Settings.fontGridColumnsName, (float)StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
         ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
         Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, (float)StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
         Color foreColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
         this.blockGrid.Font = font2;
         this.blockGrid.ForeColor = foreColor;
         this.blockGrid.ColumnHeadersDefaultCellStyle.Font = font;
         // The rows are rebuilt from scratch on each refresh; Tag holds the model index, so the
         // sort that follows cannot lose the link to the block.
         this.blockGrid.Rows.Clear();
         DataGridViewRow[] array = new DataGridViewRow[list.Count];
         for (int k = 0; k < list.Count; k++)
         {
            ModelData block = this.model.GetFmBlock(list[k]);
            array[k] = new DataGridViewRow();
            array[k].Tag = list[k];
            array[k].MinimumHeight = 16;
            // The row height follows the cell font; a font 13 pixels high gives rows 18 pixels
            // high.
            array[k].Height = font2.Height + 5;
            DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
            array[k].Cells.Add(dataGridViewCell);
            array[k].Cells[0].Value = block.Name;
            DataGridViewCell dataGridViewCell2 = new DataGridViewTextBoxCell();
            array[k].Cells.Add(dataGridViewCell2);
            array[k].Cells[1].Value = block.Title;
         }
         this.blockGrid.Rows.AddRange(array);
         // Sorts by the remembered column and direction, falling back to column 0 ascending when
         // nothing was sorted before.
         ListSortDirection direction = ListSortDirection.Ascending;
         if (sortOrder == SortOrder.Descending)
         {
            direction = ListSortDirection.Descending;
         }
         if (num == -1)
         {
            this.blockGrid.Sort(this.blockGrid.Columns[0], direction);
         }
         else
         {
            this.blockGrid.Sort(this.blockGrid.Columns[num], direction);
         }
         // Selects the row whose Tag matches selectedBlock and scrolls it into view; if the filter
         // hid that block, both selections are cleared.
         bool flag3 = false;
         for (int l = 0; l < this.blockGrid.Rows.Count; l++)
         {
            if ((int)this.blockGrid.Rows[l].Tag == this.selectedBlock)
            {
               this.blockGrid.Rows[l].Selected = true;
               if (!this.blockGrid.Rows[l].Displayed)
               {
                  this.blockGrid.FirstDisplayedScrollingRowIndex = l;
               }
               flag3 = true;
            }
         }
         if (!flag3)
         {
            this.selectedBlock = -1;
            this.selectedMode = -1;
            this.blockGrid.ClearSelection();
         }
      }
      if (part == 0 || part == 4)
      {
         // With auto filter on, every keystroke already refilters, so the Apply button is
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
      if (part == 0 || part == 7)
      {
         this.autoFilterFlag.Checked = StartupSettings.Settings.objectSelectionAutoFilter;
      }
      if (part == 0 || part == 12)
      {
         // Lists the modes whose ItemIndex equals selectedBlock; when no block is selected this
         // picks the modes with ItemIndex -1, which is why the label then reads "End effects".
         List<int> list = new List<int>();
         for (int m = 0; m < this.model.FmModeCount(); m++)
         {
            FmMode mode = this.model.GetFmMode(m);
            if (mode.ItemIndex == this.selectedBlock)
            {
               list.Add(m);
            }
         }
         Font font = new Font(StartupSettings.Settings.fontGridColumnsName, (float)StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
         ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
         Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, (float)StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
         Color foreColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
         this.modeGrid.Font = font2;
         this.modeGrid.ForeColor = foreColor;
         this.modeGrid.ColumnHeadersDefaultCellStyle.Font = font;
         this.modeGrid.Rows.Clear();
         DataGridViewRow[] array = new DataGridViewRow[list.Count];
         int selIndex = -1;
         for (int n = 0; n < list.Count; n++)
         {
            FmMode mode = this.model.GetFmMode(list[n]);
            array[n] = new DataGridViewRow();
            array[n].Tag = list[n];
            array[n].MinimumHeight = 16;
            array[n].Height = font2.Height + 5;
            DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
            array[n].Cells.Add(dataGridViewCell);
            array[n].Cells[0].Value = mode.Name;
            DataGridViewCell dataGridViewCell2 = new DataGridViewTextBoxCell();
            array[n].Cells.Add(dataGridViewCell2);
            array[n].Cells[1].Value = mode.Label;
            // The mode grid is not sorted, so row position n matches list position n and can be
            // used to reselect the remembered mode.
            if (this.selectedMode == list[n])
            {
               selIndex = n;
            }
         }
         this.modeGrid.Rows.AddRange(array);
         if (selIndex != -1)
         {
            this.modeGrid.Rows[selIndex].Selected = true;
            if (!this.modeGrid.Rows[selIndex].Displayed)
            {
               this.modeGrid.FirstDisplayedScrollingRowIndex = selIndex;
            }
         }
         if (this.selectedBlock == -1)
         {
            this.modesLabel.Text = Translator.Translate("End effects") + ":";
         }
         else
         {
             ModelData block = this.model.GetFmBlock(this.selectedBlock);
             // Locked blocks are captioned as functions and the others as blocks.
             if (block.IsLocked)
            {
                this.modesLabel.Text = Translator.Translate("Failure modes for function") + " " + block.Name + ":";
            }
            else
            {
                this.modesLabel.Text = Translator.Translate("Failure modes for block") + " " + block.Name + ":";
            }
         }
      }
      if (part == 0 || part == 103)
      {
         // Fills "All" plus levels 1 to 8, so the list index equals levelFilter; setting
         // SelectedIndex here does not refilter, because updating is still true.
         this.level.BeginUpdate();
         this.level.Items.Clear();
         this.level.Items.Add(Translator.Translate("All"));
         for (int k = 1; k < 9; k++)
         {
            this.level.Items.Add(k.ToString());
         }
         this.level.SelectedIndex = this.levelFilter;
         this.level.EndUpdate();
      }
      this.updating = false;
   }

   /// <summary>
   /// Reads both text boxes, trimming spaces, then rebuilds the blocks and the modes of the
   /// surviving selection.
   /// </summary>
   private void applyFilterButton_Click(object sender, EventArgs e)
   {
      this.idFilter = this.idTextBox.Text.Trim();
      this.descriptionFilter = this.descriptionTextBox.Text.Trim();
      this.RefreshControls(2);
      this.RefreshControls(12);
   }

   /// <summary>
   /// Handles only a single selected row; a click on the block already chosen, or an out-of-range
   /// Tag, leaves the state unchanged.
   /// </summary>
   private void blockGrid_SelectionChanged(object sender, EventArgs e)
   {
      if (this.updating)
      {
         return;
      }
      if (this.blockGrid.SelectedRows.Count == 1)
      {
         int num = (int)this.blockGrid.SelectedRows[0].Tag;
         if (num > -1 && num != this.selectedBlock && num < this.model.FmBlockCount())
         {
            this.selectedBlock = num;
            this.selectedMode = -1;
            this.RefreshControls(12);
         }
      }
   }

   /// <summary>
   /// Saves the choice in the shared startup settings, then rereads both boxes, because text typed
   /// while auto filter was off had not yet been applied.
   /// </summary>
   private void autoFilterFlag_CheckedChanged(object sender, EventArgs e)
   {
      if (this.updating)
      {
         return;
      }
      StartupSettings.Settings.objectSelectionAutoFilter = this.autoFilterFlag.Checked;
      this.idFilter = this.idTextBox.Text.Trim();
      this.descriptionFilter = this.descriptionTextBox.Text.Trim();
      this.RefreshControls(4);
      this.RefreshControls(2);
      this.RefreshControls(12);
   }

   /// <summary>
   /// Filters live only when auto filter is on; otherwise the text waits for Apply.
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
      this.RefreshControls(2);
      this.RefreshControls(12);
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
      this.RefreshControls(2);
      this.RefreshControls(12);
   }

   /// <summary>
   /// Passes the current block, which may be -1, as the context for adding a block, then rebuilds
   /// the block list.
   /// </summary>
   private void addBlockButton_Click(object sender, EventArgs e)
   {
      ReliabilityWorkbench.mainForm.AddItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this.model, this.selectedBlock, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.Block);
      this.RefreshControls(2);
   }

   private void editButton_Click(object sender, EventArgs e)
   {
      this.EditSelectedBlock();
   }

   /// <summary>
   /// Used by the Edit button and by a double-click on the grid; editing can rename a block, so the
   /// block grid is rebuilt afterwards.
   /// </summary>
   private void EditSelectedBlock()
   {
      if (this.selectedBlock == -1)
      {
         MessageHelper.ShowMessage(Translator.Translate("First select a single block from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
      }
      else
      {
         DiagramRenderer.ParentForm.EditObject(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this.model, this.selectedBlock, -1, -1));
         this.RefreshControls(2);
      }
   }

   /// <summary>
   /// After the delete the stored indices no longer apply, so both selections are cleared and both
   /// grids rebuilt.
   /// </summary>
   private void deleteButton_Click(object sender, EventArgs e)
   {
      if (this.selectedBlock == -1)
      {
         MessageHelper.ShowMessage(Translator.Translate("First select a single block from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
      }
      else
      {
         DiagramRenderer.ParentForm.DeleteObject(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this.model, this.selectedBlock, -1, -1), true);
         this.selectedBlock = -1;
         this.selectedMode = -1;
         this.RefreshControls(2);
         this.RefreshControls(12);
      }
   }

   /// <summary>
   /// Ignores a SelectedIndex of -1 and an unchanged level, so only a real level change refilters.
   /// </summary>
   private void level_SelectedIndexChanged(object sender, EventArgs e)
   {
      if (this.updating)
      {
         return;
      }
      int selectedIndex = this.level.SelectedIndex;
      if (selectedIndex >= 0 && this.levelFilter != selectedIndex)
      {
         this.levelFilter = selectedIndex;
         this.RefreshControls(2);
         this.RefreshControls(12);
      }
   }

   /// <summary>
   /// The click has already set selectedBlock through SelectionChanged, so this edits the row under
   /// the pointer.
   /// </summary>
   private void blockGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
   {
      this.EditSelectedBlock();
   }

   /// <summary>
   /// Selects the block in the tree view and rebuilds that tree; with no block selected the click
   /// does nothing.
   /// </summary>
   private void button1_Click(object sender, EventArgs e)
   {
       if (this.selectedBlock != -1)
       {
           TreeViewBuilder.SelectPrimaryNode(FaultTreeModel.ObjectType.FMBLOCK, this.model, this.selectedBlock);
           TreeViewBuilder.RebuildNetTree(true, true);
       }
   }

    private void addFunctionButton_Click(object sender, EventArgs e)
    {
       ReliabilityWorkbench.mainForm.AddItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this.model, this.selectedBlock, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.Function);
       this.RefreshControls(2);
    }

    /// <summary>
    /// Adds a failure mode in the context of the current block; only the mode grid is rebuilt.
    /// </summary>
    private void addModeButton_Click(object sender, EventArgs e)
    {
       ReliabilityWorkbench.mainForm.AddItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this.model, this.selectedBlock, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.FailureMode);
       this.RefreshControls(12);
    }

    /// <summary>
    /// Only records the model index from the row's Tag; nothing else on the form depends on the
    /// mode selection, so no refresh follows.
    /// </summary>
    private void modeGrid_SelectionChanged(object sender, EventArgs e)
    {
        if (this.modeGrid.SelectedRows.Count == 1)
        {
            int num = (int)this.modeGrid.SelectedRows[0].Tag;
            if (num > -1 && num != this.selectedMode && num < this.model.FmModeCount())
            {
                this.selectedMode = num;
            }
        }
    }

    private void modeGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        this.EditSelectedMode();
    }

    private void button3_Click(object sender, EventArgs e)
    {
        this.EditSelectedMode();
    }

    /// <summary>
    /// Shared by the mode grid's double-click and the mode Edit button; the mode grid is refreshed
    /// afterwards to show the edited name or description.
    /// </summary>
    private void EditSelectedMode()
    {
       if (this.selectedMode == -1)
       {
          MessageHelper.ShowMessage(Translator.Translate("First select a single failure mode from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
          return;
       }
       DiagramRenderer.ParentForm.EditObject(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, this.model, this.selectedMode, -1, -1));
       this.RefreshControls(12);
    }

    /// <summary>
    /// Deletes the selected mode and clears the mode selection before rebuilding the mode grid,
    /// since the old index no longer applies.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
       if (this.selectedMode == -1)
       {
          MessageHelper.ShowMessage(Translator.Translate("First select a single failure mode from the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
       }
       else
       {
          DiagramRenderer.ParentForm.DeleteObject(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, this.model, this.selectedMode, -1, -1), true);
          this.selectedMode = -1;
          this.RefreshControls(12);
       }
    }

   private void FMBlockTableForm_HelpRequested(object sender, HelpEventArgs e)
   {
      HelpLauncher.ShowHelp("FM_Block_Table_Form.htm");
   }

   /// <summary>
   /// Setting Cancel stops the form's built-in help-button behaviour, so the topic opens at once,
   /// just as it does for F1.
   /// </summary>
   private void FMBlockTableForm_HelpButtonClicked(object sender, CancelEventArgs e)
   {
      e.Cancel = true;
      HelpLauncher.ShowHelp("FM_Block_Table_Form.htm");
   }

   /// <summary>
   /// Releases the designer's component container along with the form.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      if (disposing && this.components != null)
      {
         this.components.Dispose();
      }
      base.Dispose(disposing);
   }

   /// <summary>
   /// Designer layout: creates and positions the controls and attaches every event handler used
   /// above; the grids are wrapped in BeginInit and EndInit while their columns are set.
   /// </summary>
   private void InitializeComponent()
   {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FMBlockTableForm));
      this.levelLabel = new Label();
      this.level = new ComboBox();
      this.deleteButton = new Button();
      this.editButton = new Button();
      this.addBlockButton = new Button();
      this.autoFilterFlag = new CheckBox();
      this.blockGrid = new DataGridView();
      this.nodvID = new DataGridViewTextBoxColumn();
      this.Column1 = new DataGridViewTextBoxColumn();
      this.cancel = new Button();
      this.applyFilterButton = new Button();
      this.label2 = new Label();
      this.idFilterLabel = new Label();
      this.descriptionTextBox = new TextBox();
      this.idTextBox = new TextBox();
      this.addFunctionButton = new Button();
      this.addModeButton = new Button();
      this.button1 = new Button();
      this.modeGrid = new DataGridView();
      this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
      this.button2 = new Button();
      this.button3 = new Button();
      this.label1 = new Label();
      this.modesLabel = new Label();
      ((ISupportInitialize)this.blockGrid).BeginInit();
      ((ISupportInitialize)this.modeGrid).BeginInit();
      this.SuspendLayout();
      this.levelLabel.Location = new System.Drawing.Point(120, 57);
      this.levelLabel.Name = "levelLabel";
      this.levelLabel.Size = new System.Drawing.Size(57, 13);
      this.levelLabel.TabIndex = 84;
      this.levelLabel.Text = "Level:";
      this.levelLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.level.DropDownStyle = ComboBoxStyle.DropDownList;
      this.level.FormattingEnabled = true;
      this.level.Location = new System.Drawing.Point(180, 53);
      this.level.MaxDropDownItems = 16;
      this.level.Name = "level";
      this.level.Size = new System.Drawing.Size(52, 21);
      this.level.TabIndex = 83;
      this.level.SelectedIndexChanged += new EventHandler(this.level_SelectedIndexChanged);
      this.deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.deleteButton.Location = new System.Drawing.Point(508, 250);
      this.deleteButton.Name = "deleteButton";
      this.deleteButton.Size = new System.Drawing.Size(58, 23);
      this.deleteButton.TabIndex = 78;
      this.deleteButton.Text = "Delete";
      this.deleteButton.UseVisualStyleBackColor = true;
      this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
      this.editButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.editButton.Location = new System.Drawing.Point(16, 250);
      this.editButton.Name = "editButton";
      this.editButton.Size = new System.Drawing.Size(59, 23);
      this.editButton.TabIndex = 77;
      this.editButton.Text = "Edit...";
      this.editButton.UseVisualStyleBackColor = true;
      this.editButton.Click += new EventHandler(this.editButton_Click);
      this.addBlockButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.addBlockButton.Location = new System.Drawing.Point(202, 250);
      this.addBlockButton.Name = "addBlockButton";
      this.addBlockButton.Size = new System.Drawing.Size(100, 23);
      this.addBlockButton.TabIndex = 76;
      this.addBlockButton.Text = "Add Block...";
      this.addBlockButton.UseVisualStyleBackColor = true;
      this.addBlockButton.Click += new EventHandler(this.addBlockButton_Click);
      this.autoFilterFlag.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.autoFilterFlag.AutoSize = true;
      this.autoFilterFlag.Location = new System.Drawing.Point(403, 57);
      this.autoFilterFlag.Name = "autoFilterFlag";
      this.autoFilterFlag.Size = new System.Drawing.Size(70, 17);
      this.autoFilterFlag.TabIndex = 75;
      this.autoFilterFlag.Text = "Auto filter";
      this.autoFilterFlag.UseVisualStyleBackColor = true;
      this.autoFilterFlag.CheckedChanged += new EventHandler(this.autoFilterFlag_CheckedChanged);
      this.blockGrid.AllowUserToAddRows = false;
      this.blockGrid.AllowUserToDeleteRows = false;
      this.blockGrid.AllowUserToResizeRows = false;
      this.blockGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.blockGrid.BackgroundColor = System.Drawing.Color.White;
      this.blockGrid.BorderStyle = BorderStyle.Fixed3D;
      this.blockGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
      this.blockGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.blockGrid.Columns.AddRange(new DataGridViewColumn[]
      {
         this.nodvID,
         this.Column1
      });
      this.blockGrid.Location = new System.Drawing.Point(17, 89);
      this.blockGrid.MultiSelect = false;
      this.blockGrid.Name = "blockGrid";
      this.blockGrid.ReadOnly = true;
      this.blockGrid.RowHeadersVisible = false;
      this.blockGrid.RowHeadersWidth = 21;
      this.blockGrid.ScrollBars = ScrollBars.Vertical;
      this.blockGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.blockGrid.Size = new System.Drawing.Size(549, 159);
      this.blockGrid.TabIndex = 74;
      this.blockGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.blockGrid_CellDoubleClick);
      this.blockGrid.SelectionChanged += new EventHandler(this.blockGrid_SelectionChanged);
      this.nodvID.HeaderText = "ID";
      this.nodvID.Name = "nodvID";
      this.nodvID.ReadOnly = true;
      this.Column1.HeaderText = "Description";
      this.Column1.Name = "Column1";
      this.Column1.ReadOnly = true;
      this.Column1.Width = 800;
      this.cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cancel.DialogResult = DialogResult.Cancel;
      this.cancel.Location = new System.Drawing.Point(491, 406);
      this.cancel.Name = "cancel";
      this.cancel.Size = new System.Drawing.Size(75, 23);
      this.cancel.TabIndex = 73;
      this.cancel.Text = "Close";
      this.cancel.UseVisualStyleBackColor = true;
      this.applyFilterButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.applyFilterButton.BackColor = System.Drawing.Color.White;
      this.applyFilterButton.Image = (System.Drawing.Image)componentResourceManager.GetObject("applyFilterButton.Image");
      this.applyFilterButton.Location = new System.Drawing.Point(482, 53);
      this.applyFilterButton.Name = "applyFilterButton";
      this.applyFilterButton.Size = new System.Drawing.Size(84, 23);
      this.applyFilterButton.TabIndex = 70;
      this.applyFilterButton.Text = "Apply Filter";
      this.applyFilterButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.applyFilterButton.UseVisualStyleBackColor = false;
      this.applyFilterButton.Click += new EventHandler(this.applyFilterButton_Click);
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(181, 11);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(85, 13);
      this.label2.TabIndex = 72;
      this.label2.Text = "Description filter:";
      this.idFilterLabel.AutoSize = true;
      this.idFilterLabel.Location = new System.Drawing.Point(17, 11);
      this.idFilterLabel.Name = "idFilterLabel";
      this.idFilterLabel.Size = new System.Drawing.Size(43, 13);
      this.idFilterLabel.TabIndex = 71;
      this.idFilterLabel.Text = "ID filter:";
      this.descriptionTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      this.descriptionTextBox.Location = new System.Drawing.Point(180, 27);
      this.descriptionTextBox.Name = "descriptionTextBox";
      this.descriptionTextBox.Size = new System.Drawing.Size(386, 20);
      this.descriptionTextBox.TabIndex = 69;
      this.descriptionTextBox.TextChanged += new EventHandler(this.descriptionTextBox_TextChanged);
      this.idTextBox.Location = new System.Drawing.Point(17, 27);
      this.idTextBox.Name = "idTextBox";
      this.idTextBox.Size = new System.Drawing.Size(162, 20);
      this.idTextBox.TabIndex = 68;
      this.idTextBox.TextChanged += new EventHandler(this.idTextBox_TextChanged);
      this.addFunctionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.addFunctionButton.Location = new System.Drawing.Point(308, 250);
      this.addFunctionButton.Name = "addFunctionButton";
      this.addFunctionButton.Size = new System.Drawing.Size(100, 23);
      this.addFunctionButton.TabIndex = 85;
      this.addFunctionButton.Text = "Add Function...";
      this.addFunctionButton.UseVisualStyleBackColor = true;
      this.addFunctionButton.Click += new System.EventHandler(this.addFunctionButton_Click);
      // 
      // addModeButton
      // 
      this.addModeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.addModeButton.Location = new System.Drawing.Point(16, 398);
      this.addModeButton.Name = "addModeButton";
      this.addModeButton.Size = new System.Drawing.Size(108, 23);
      this.addModeButton.TabIndex = 86;
      this.addModeButton.Text = "Add Failure Mode...";
      this.addModeButton.UseVisualStyleBackColor = true;
      this.addModeButton.Click += new System.EventHandler(this.addModeButton_Click);
      // 
      // button1
      // 
      this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button1.Location = new System.Drawing.Point(78, 250);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(120, 23);
      this.button1.TabIndex = 87;
      this.button1.Text = "Show in Tree Control";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // modeGrid
      // 
      this.modeGrid.AllowUserToAddRows = false;
      this.modeGrid.AllowUserToDeleteRows = false;
      this.modeGrid.AllowUserToResizeRows = false;
      this.modeGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.modeGrid.BackgroundColor = System.Drawing.Color.White;
      this.modeGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.modeGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      this.modeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.modeGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
      this.modeGrid.Location = new System.Drawing.Point(17, 301);
      this.modeGrid.MultiSelect = false;
      this.modeGrid.Name = "modeGrid";
      this.modeGrid.ReadOnly = true;
      this.modeGrid.RowHeadersVisible = false;
      this.modeGrid.RowHeadersWidth = 21;
      this.modeGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.modeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.modeGrid.Size = new System.Drawing.Size(549, 96);
      this.modeGrid.TabIndex = 88;
      this.modeGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.modeGrid_CellDoubleClick);
      this.modeGrid.SelectionChanged += new System.EventHandler(this.modeGrid_SelectionChanged);
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.HeaderText = "ID";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.HeaderText = "Description";
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      this.dataGridViewTextBoxColumn2.Width = 800;
      // 
      // button2
      // 
      this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button2.Location = new System.Drawing.Point(195, 398);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(75, 23);
      this.button2.TabIndex = 90;
      this.button2.Text = "Delete";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new System.EventHandler(this.button2_Click);
      // 
      // button3
      // 
      this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button3.Location = new System.Drawing.Point(130, 398);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(59, 23);
      this.button3.TabIndex = 89;
      this.button3.Text = "Edit...";
      this.button3.UseVisualStyleBackColor = true;
      this.button3.Click += new System.EventHandler(this.button3_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(17, 72);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(42, 13);
      this.label1.TabIndex = 91;
      this.label1.Text = "Blocks:";
      // 
      // modesLabel
      // 
      this.modesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.modesLabel.AutoSize = true;
      this.modesLabel.Location = new System.Drawing.Point(17, 284);
      this.modesLabel.Name = "modesLabel";
      this.modesLabel.Size = new System.Drawing.Size(75, 13);
      this.modesLabel.TabIndex = 92;
      this.modesLabel.Text = "Failure modes:";
      // 
      // FMBlockTableForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(573, 437);
      this.Controls.Add(this.modesLabel);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.button3);
      this.Controls.Add(this.modeGrid);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.addModeButton);
      this.Controls.Add(this.addFunctionButton);
      this.Controls.Add(this.levelLabel);
      this.Controls.Add(this.level);
      this.Controls.Add(this.deleteButton);
      this.Controls.Add(this.editButton);
      this.Controls.Add(this.addBlockButton);
      this.Controls.Add(this.autoFilterFlag);
      this.Controls.Add(this.blockGrid);
      this.Controls.Add(this.cancel);
      this.Controls.Add(this.applyFilterButton);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.idFilterLabel);
      this.Controls.Add(this.descriptionTextBox);
      this.Controls.Add(this.idTextBox);
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FMBlockTableForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Block Table";
      this.HelpButtonClicked += new CancelEventHandler(this.FMBlockTableForm_HelpButtonClicked);
      this.Load += new EventHandler(this.FMBlockTableForm_Load);
      this.HelpRequested += new HelpEventHandler(this.FMBlockTableForm_HelpRequested);
      ((ISupportInitialize)this.blockGrid).EndInit();
      ((ISupportInitialize)this.modeGrid).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
   }
}
