/*
 * Shows a dialog for editing one item group: its ID, description, part number, function flag, and
 * a grid of items that each hold a description and an apportionment percentage. The constructor
 * stores the model, the group's position, the group and the starting tab. Load fills every control
 * from the group through UpdateControls(0). Edits to the text boxes and grid stay in the controls
 * until OK writes them back, checks that the ID is unique and that the grid rows are valid, and
 * closes only if every check passes. The function checkbox is the one control that changes the
 * group as soon as it is clicked.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Plain bag of values. Its constructor sets Version to 1, both strings to empty and SelectedIndex
/// to -1; the bools and Priority keep their defaults of false and 0.
/// </summary>
internal class ApportionmentState
{
    public bool HasChanges;

    public int Version;

    public double MinValue;

    public double MaxValue;

    public int SelectedIndex;

    public string Name;

    public bool IsEnabled;

    public double Weight;

    public double Offset;

    public double Scale;

    public double Margin;

    public double Limit;

    public string Notes;

    public int Priority;

    public ApportionmentState()
    {
        this.Version = 1;
        this.Name = "";
        this.Notes = "";
        this.MinValue = 0.0;
        this.MaxValue = 0.0;
        this.SelectedIndex = -1;
        this.Weight = 0.0;
        this.Offset = 0.0;
        this.Scale = 0.0;
        this.Margin = 0.0;
        this.Limit = 0.0;
    }

    /// <summary>
    /// Copies each field one by one. Passing null throws a NullReferenceException on the first
    /// read.
    /// </summary>
    public void CopyFrom(ApportionmentState other)
    {
        this.IsEnabled = other.IsEnabled;
        this.Version = other.Version;
        this.Name = other.Name;
        this.HasChanges = other.HasChanges;
        this.MinValue = other.MinValue;
        this.MaxValue = other.MaxValue;
        this.SelectedIndex = other.SelectedIndex;
        this.Weight = other.Weight;
        this.Offset = other.Offset;
        this.Scale = other.Scale;
        this.Margin = other.Margin;
        this.Limit = other.Limit;
        this.Notes = other.Notes;
        this.Priority = other.Priority;
    }
}

internal class FMApportForm : Form
{
    /// <summary>
    /// Chooses which tab Load brings to the front.
    /// </summary>
    public enum ApportionMode
    {
        General,
        FailureModes
    }

    private IContainer components;

    private TabControl tabControl;

    private TabPage generalTab;

    private TextBox idText;

    private Label idLabel;

    private Label descriptionLabel;

    private TextBox description;

    private TabPage modesTab;

    private Button button1;

    private DataGridView modesGrid;

    private Button cancel;

    private Button okButton;

    private CheckBox functionFlag;

    private TextBox partNumber;

    private Label label1;

    public FMApportForm.ApportionMode mode;

    private ItemGroup group;

    private FaultTreeModel model;

    /// <summary>
    /// The group's position in the model. OK compares it with the index found for the entered ID,
    /// so the group's own ID is not reported as a duplicate.
    /// </summary>
    private int index;

    /// <summary>
    /// True while UpdateControls runs. Setting functionFlag.Checked there raises CheckedChanged,
    /// and this flag stops that handler from writing back to the group and starting another
    /// refresh.
    /// </summary>
    private bool updating;

    /// <summary>
    /// Grid column positions, assigned in UpdateControls part 0 or 3; ReadModesGrid and
    /// DefaultValuesNeeded read them, so they need a grid rebuild first.
    /// </summary>
    private int apportionColumn;

    private int descriptionColumn;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out both tabs and the OK and Cancel buttons, and wires the grid, button, checkbox, help
    /// and load events used below.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FMApportForm));
        this.tabControl = new TabControl();
        this.generalTab = new TabPage();
        this.partNumber = new TextBox();
        this.label1 = new Label();
        this.functionFlag = new CheckBox();
        this.idText = new TextBox();
        this.idLabel = new Label();
        this.descriptionLabel = new Label();
        this.description = new TextBox();
        this.modesTab = new TabPage();
        this.button1 = new Button();
        this.modesGrid = new DataGridView();
        this.cancel = new Button();
        this.okButton = new Button();
        this.tabControl.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.modesTab.SuspendLayout();
        ((ISupportInitialize)this.modesGrid).BeginInit();
        base.SuspendLayout();
        this.tabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.tabControl.Controls.Add(this.generalTab);
        this.tabControl.Controls.Add(this.modesTab);
        this.tabControl.Location = new Point(12, 12);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(537, 256);
        this.tabControl.TabIndex = 20;
        this.tabControl.TabStop = false;
        this.generalTab.Controls.Add(this.partNumber);
        this.generalTab.Controls.Add(this.label1);
        this.generalTab.Controls.Add(this.functionFlag);
        this.generalTab.Controls.Add(this.idText);
        this.generalTab.Controls.Add(this.idLabel);
        this.generalTab.Controls.Add(this.descriptionLabel);
        this.generalTab.Controls.Add(this.description);
        this.generalTab.Location = new Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Padding = new Padding(3);
        this.generalTab.Size = new Size(529, 230);
        this.generalTab.TabIndex = 0;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        this.partNumber.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.partNumber.Location = new Point(81, 151);
        this.partNumber.Name = "partNumber";
        this.partNumber.Size = new Size(430, 20);
        this.partNumber.TabIndex = 3;
        this.label1.Location = new Point(3, 154);
        this.label1.Name = "label1";
        this.label1.Size = new Size(75, 13);
        this.label1.TabIndex = 8;
        this.label1.Text = "Part No:";
        this.label1.TextAlign = ContentAlignment.TopRight;
        this.functionFlag.AutoSize = true;
        this.functionFlag.Location = new Point(81, 62);
        this.functionFlag.Name = "functionFlag";
        this.functionFlag.Size = new Size(137, 17);
        this.functionFlag.TabIndex = 1;
        this.functionFlag.Text = "Function apportionment";
        this.functionFlag.UseVisualStyleBackColor = true;
        this.functionFlag.CheckedChanged += new EventHandler(this.functionFlag_CheckedChanged);
        this.idText.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.idText.Location = new Point(81, 36);
        this.idText.Name = "id";
        this.idText.Size = new Size(430, 20);
        this.idText.TabIndex = 0;
        this.idLabel.Location = new Point(6, 39);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new Size(72, 13);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = ContentAlignment.TopRight;
        this.descriptionLabel.Location = new Point(0, 88);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new Size(78, 13);
        this.descriptionLabel.TabIndex = 5;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
        this.description.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.description.Location = new Point(81, 85);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new Size(430, 60);
        this.description.TabIndex = 2;
        this.modesTab.Controls.Add(this.button1);
        this.modesTab.Controls.Add(this.modesGrid);
        this.modesTab.Location = new Point(4, 22);
        this.modesTab.Name = "modesTab";
        this.modesTab.Size = new Size(529, 230);
        this.modesTab.TabIndex = 3;
        this.modesTab.Text = "Failure Modes";
        this.modesTab.UseVisualStyleBackColor = true;
        this.button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        this.button1.Image = (Image)componentResourceManager.GetObject("button1.Image");
        this.button1.Location = new Point(7, 204);
        this.button1.Name = "button1";
        this.button1.Size = new Size(25, 23);
        this.button1.TabIndex = 6;
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new EventHandler(this.button1_Click);
        this.modesGrid.AllowUserToDeleteRows = false;
        this.modesGrid.AllowUserToResizeRows = false;
        this.modesGrid.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
        this.modesGrid.BackgroundColor = Color.White;
        this.modesGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.modesGrid.EditMode = DataGridViewEditMode.EditOnEnter;
        this.modesGrid.Location = new Point(7, 12);
        this.modesGrid.Name = "modesGrid";
        this.modesGrid.RowHeadersWidth = 26;
        this.modesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.modesGrid.Size = new Size(501, 186);
        this.modesGrid.TabIndex = 5;
        this.modesGrid.CellValidating += new DataGridViewCellValidatingEventHandler(this.modesGrid_CellValidating);
        this.modesGrid.DataError += new DataGridViewDataErrorEventHandler(this.modesGrid_DataError);
        this.modesGrid.DefaultValuesNeeded += new DataGridViewRowEventHandler(this.modesGrid_DefaultValuesNeeded);
        this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new Point(474, 276);
        this.cancel.Name = "cancel";
        this.cancel.Size = new Size(75, 23);
        this.cancel.TabIndex = 22;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.okButton.Location = new Point(393, 276);
        this.okButton.Name = "ok";
        this.okButton.Size = new Size(75, 23);
        this.okButton.TabIndex = 21;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new EventHandler(this.okButton_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(560, 309);
        base.Controls.Add(this.tabControl);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.okButton);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        base.Name = "FMApportForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Apportionment Properties";
        base.HelpButtonClicked += new CancelEventHandler(this.FMApportForm_HelpButtonClicked);
        base.Load += new EventHandler(this.FMApportForm_Load);
        base.HelpRequested += new HelpEventHandler(this.FMApportForm_HelpRequested);
        this.tabControl.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.modesTab.ResumeLayout(false);
        ((ISupportInitialize)this.modesGrid).EndInit();
        base.ResumeLayout(false);
    }

    public FMApportForm(FaultTreeModel model, int index, ItemGroup group, FMApportForm.ApportionMode mode)
    {
        // Controls must exist before SetFormLanguage runs on them. The group is not read until
        // Load.
        this.InitializeComponent();
        Service.SetFormLanguage(this, false);
        this.model = model;
        this.index = index;
        this.group = group;
        this.mode = mode;
    }

    private void FMApportForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
        if (this.mode == FMApportForm.ApportionMode.General)
        {
            this.tabControl.SelectedTab = this.generalTab;
            return;
        }
        if (this.mode == FMApportForm.ApportionMode.FailureModes)
        {
            this.tabControl.SelectedTab = this.modesTab;
        }
    }

    /// <summary>
    /// part picks what to refresh: 0 does everything, including the one-time max lengths and title
    /// suffix; 1 does the text fields; 2 does the description label wording; 3 rebuilds the grid.
    /// </summary>
    private void UpdateControls(int part)
    {
        this.updating = true;
        if (part == 0)
        {
            this.idText.MaxLength = ProjectDataManager.DefaultWidth;
            this.partNumber.MaxLength = ProjectDataManager.DefaultWidth;
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            if (this.group.Name.Length > 0)
            {
                // For Id "G1" and Name "Pump", the current title gets " - G1 : Pump" added; with
                // an empty Name only " - G1" is added.
                this.Text = string.Concat(new string[]
                {
                    this.Text,
                    " - ",
                    this.group.Id,
                    " : ",
                    this.group.Name
                });
            }
            else
            {
                this.Text = this.Text + " - " + this.group.Id;
            }
            if (this.model.UseCustomPalette)
            {
                // Under this model setting, typed ID letters become uppercase.
                this.idText.CharacterCasing = CharacterCasing.Upper;
            }
        }
        if (part == 0 || part == 1)
        {
            this.idText.Text = this.group.Id;
            this.description.Text = this.group.Name;
            this.partNumber.Text = this.group.Notes;
            this.functionFlag.Checked = this.group.IsEnabled;
        }
        if (part == 0 || part == 2)
        {
            if (this.group.IsEnabled)
            {
                // The label follows the group's flag, so it reads "Function:" when the flag is set
                // and "Description:" otherwise.
                this.descriptionLabel.Text = Translator.Translate("Function") + ":";
            }
            else
            {
                this.descriptionLabel.Text = Translator.Translate("Description") + ":";
            }
        }
        if (part == 0 || part == 3)
        {
            this.descriptionColumn = 0;
            this.apportionColumn = 1;
            Font font = new Font(StartupSettings.Settings.fontGridColumnsName, (float)StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
            Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
            Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, (float)StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
            Color color2 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
            this.modesGrid.Font = font2;
            this.modesGrid.ForeColor = color2;
            this.modesGrid.ColumnHeadersDefaultCellStyle.Font = font;
            this.modesGrid.ColumnHeadersDefaultCellStyle.ForeColor = color;
            // Clearing rows and columns first keeps a repeated rebuild from adding duplicate
            // columns.
            this.modesGrid.Rows.Clear();
            this.modesGrid.Columns.Clear();
            TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.ApportionmentModes);
            // Builds exactly two text columns, description at 0 and apportionment at 1.
            for (int i = 0; i < 2; i++)
            {
                DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
                if (i == this.apportionColumn)
                {
                    table.SelectColumn(3);
                    dataGridViewColumn.Name = Translator.Translate("Apportionment %");
                    dataGridViewColumn.Width = 160;
                    DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
                    dataGridViewColumn.CellTemplate = dataGridViewCell;
                }
                else if (i == this.descriptionColumn)
                {
                    table.SelectColumn(2);
                    dataGridViewColumn.Name = Translator.Translate("Description");
                    dataGridViewColumn.Width = 240;
                    DataGridViewCell dataGridViewCell2 = new DataGridViewTextBoxCell();
                    dataGridViewColumn.CellTemplate = dataGridViewCell2;
                }
                dataGridViewColumn.HeaderText = dataGridViewColumn.Name;
                this.modesGrid.Columns.Add(dataGridViewColumn);
            }
            // All rows are prepared in an array and added in one AddRange call. Each row's Tag
            // keeps its item's original index.
            DataGridViewRow[] array = new DataGridViewRow[this.group.Items.Count];
            for (int j = 0; j < this.group.Items.Count; j++)
            {
                array[j] = new DataGridViewRow();
                array[j].Tag = j;
                for (int k = 0; k < this.modesGrid.Columns.Count; k++)
                {
                    DataGridViewCell cell = new DataGridViewTextBoxCell();
                    array[j].Cells.Add(cell);
                }
            }
            for (int l = 0; l < this.group.Items.Count; l++)
            {
                GroupItem2 item = this.group.Items[l];
                array[l].Cells[this.apportionColumn].Value = ValueConverter.FormatNumber(item.Value);
                array[l].Cells[this.descriptionColumn].Value = item.Label;
            }
            this.modesGrid.Rows.AddRange(array);
        }
        this.updating = false;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // The trimmed text is stored on the group before the checks, so it stays changed even when
        // an error keeps the dialog open.
        this.group.Id = this.idText.Text.Trim();
        this.group.Name = this.description.Text.Trim();
        this.group.Notes = this.partNumber.Text.Trim();
        // -1 means no group has this ID. A match at a different index is a duplicate.
        int num = this.model.FindFmApPortIndex(this.group.Id);
        if (num != -1 && this.index != num)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        // A true result means at least one grid cell failed and is now shown in red.
        if (this.ReadModesGrid())
        {
            MessageHelper.ShowMessage(Translator.Translate("Invalid failure mode data - see highlighted fields in 'Failure Modes' tab"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        // If Validate returns false, the dialog stays open and no message is shown here.
        if (this.group.Validate())
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Replaces the group's items with the grid contents, even when some rows fail. Every row is
    /// checked, so every bad cell is marked, not just the first. A value such as 150 or -1 turns
    /// its cell red, while 0, 50 or 100 resets it to white. An empty description is also marked.
    /// </summary>
    private bool ReadModesGrid()
    {
        bool result = false;
        this.group.Items.Clear();
        // The last row is the grid's blank new-row entry, so it is skipped.
        for (int i = 0; i < this.modesGrid.Rows.Count - 1; i++)
        {
            int itemIndex = this.group.AddEmptyItem();
            GroupItem2 item = this.group.Items[itemIndex];
            item.Value = ValueConverter.ParseDouble(this.modesGrid.Rows[i].Cells[this.apportionColumn].FormattedValue.ToString().Trim());
            item.Label = this.modesGrid.Rows[i].Cells[this.descriptionColumn].FormattedValue.ToString().Trim();
            if (item.Value >= 0.0 && item.Value <= 100.0)
            {
                this.modesGrid.Rows[i].Cells[this.apportionColumn].Style.BackColor = Color.White;
                this.modesGrid.Rows[i].Cells[this.apportionColumn].Style.SelectionBackColor = this.modesGrid.DefaultCellStyle.SelectionBackColor;
            }
            else
            {
                result = true;
                this.modesGrid.Rows[i].Cells[this.apportionColumn].Style.BackColor = Color.Red;
                this.modesGrid.Rows[i].Cells[this.apportionColumn].Style.SelectionBackColor = Color.Red;
            }
            if (item.Label.Length == 0)
            {
                result = true;
                this.modesGrid.Rows[i].Cells[this.descriptionColumn].Style.BackColor = Color.Red;
                this.modesGrid.Rows[i].Cells[this.descriptionColumn].Style.SelectionBackColor = Color.Red;
            }
            else
            {
                this.modesGrid.Rows[i].Cells[this.descriptionColumn].Style.BackColor = Color.White;
                this.modesGrid.Rows[i].Cells[this.descriptionColumn].Style.SelectionBackColor = this.modesGrid.DefaultCellStyle.SelectionBackColor;
            }
        }
        return result;
    }

    private void modesGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
    }

    private void modesGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    private void button1_Click(object sender, EventArgs e)
    {
        // Walks backward so removing a row does not shift rows still to be checked. Starting at
        // Count - 2 leaves out the new-row entry.
        for (int i = this.modesGrid.Rows.Count - 2; i >= 0; i--)
        {
            if (this.modesGrid.Rows[i].Selected)
            {
                this.modesGrid.Rows.RemoveAt(i);
            }
        }
    }

    private void modesGrid_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
    {
        // A row the user starts typing into gets a formatted 0 as its apportionment.
        e.Row.Cells[this.apportionColumn].Value = ValueConverter.FormatNumber(0.0);
    }

    private void FMApportForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("FM_Apport_Form.htm");
    }

    private void FMApportForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling stops the form's default help-cursor mode; like F1, the button opens the same
        // help page directly.
        e.Cancel = true;
        HelpLauncher.ShowHelp("FM_Apport_Form.htm");
    }

    private void functionFlag_CheckedChanged(object sender, EventArgs e)
    {
        if (this.updating)
        {
            return;
        }
        // Unlike the other fields, this change goes to the group at once and stays even if the
        // dialog is then cancelled. Only the label is refreshed.
        this.group.IsEnabled = this.functionFlag.Checked;
        this.UpdateControls(2);
    }
}
