/*
 * Builds a read-only summary dialog over another DataGridView: on load it makes one column per
 * qualifying numeric column of the source grid, and four rows giving sum, average, minimum and
 * maximum. RefreshStatistics finds the table definition for the active module and keeps only
 * Integer or Double columns that pass the option checks. It then scans the visible rows of the
 * source grid and parses the displayed text of each cell. The constructor must receive the source
 * grid before the form loads, because the Load handler reads it. Both help paths open the same
 * help page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal class GridStatisticsForm : Form
{
    /// <summary>
    /// Holds designer-created components, which are disposed with the form only when disposing is
    /// true.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private DataGridView statisticsGrid;

    private Button cancel;

    /// <summary>
    /// Grid whose visible rows are summarised; it is set once in the constructor and read on every
    /// refresh.
    /// </summary>
    private DataGridView sourceGrid;

    private bool isLoaded;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the grid is anchored on all four sides so it grows with the form, and the
    /// Close button carries DialogResult.Cancel so it closes a modal dialog without a click
    /// handler.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridStatisticsForm));
        this.statisticsGrid = new DataGridView();
        this.cancel = new Button();
        ((System.ComponentModel.ISupportInitialize)this.statisticsGrid).BeginInit();
        this.SuspendLayout();
        this.statisticsGrid.AllowUserToAddRows = false;
        this.statisticsGrid.AllowUserToDeleteRows = false;
        this.statisticsGrid.AllowUserToResizeRows = false;
        this.statisticsGrid.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.statisticsGrid.BackgroundColor = Color.White;
        this.statisticsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.statisticsGrid.Location = new Point(11, 12);
        this.statisticsGrid.Name = "statisticsGrid";
        this.statisticsGrid.RowHeadersVisible = false;
        this.statisticsGrid.RowHeadersWidth = 11;
        this.statisticsGrid.Size = new Size(494, 250);
        this.statisticsGrid.TabIndex = 1;
        this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new Point(429, 268);
        this.cancel.Name = "cancel";
        this.cancel.Size = new Size(75, 23);
        this.cancel.TabIndex = 18;
        this.cancel.Text = "Close";
        this.cancel.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(516, 299);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.statisticsGrid);
        this.HelpButton = true;
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "GridStatisticsForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Grid Statistics";
        this.Load += new EventHandler(this.GridStatisticsForm_Load);
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.GridStatisticsForm_HelpButtonClicked);
        this.HelpRequested += new HelpEventHandler(this.GridStatisticsForm_HelpRequested);
        ((System.ComponentModel.ISupportInitialize)this.statisticsGrid).EndInit();
        this.ResumeLayout(false);
    }

    public GridStatisticsForm(DataGridView grid)
    {
        InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        // Stored after InitializeComponent; nothing reads it until the Load event fires.
        sourceGrid = grid;
    }

    private void GridStatisticsForm_Load(object sender, EventArgs e)
    {
        RefreshStatistics();
    }

    /// <summary>
    /// Only modes 0 and 1 do any work, and Load calls with the default 0. Columns and rows are
    /// cleared and rebuilt on each call, so repeated calls do not pile up columns.
    /// </summary>
    private void RefreshStatistics(int mode = 0)
    {
        if (mode == 0 || mode == 1)
        {
            StartupManager.GetCurrentProject();
            TableDefinition.TableKind tableKind = ChangeNotifier.GetTableKind(ModuleLicense.GetActiveModule());
            TableDefinition table = ProjectDataManager.FindTableByKind(tableKind);
            isLoaded = false;
            // Header and cell fonts and colours come from the startup settings, so this grid takes
            // the configured grid look.
            Font headerFont = new Font(StartupSettings.Settings.fontGridColumnsName, (float)StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
            Color headerColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
            Font cellFont = new Font(StartupSettings.Settings.fontGridCellsName, (float)StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
            Color cellColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
            statisticsGrid.Font = cellFont;
            statisticsGrid.ForeColor = cellColor;
            statisticsGrid.ColumnHeadersDefaultCellStyle.Font = headerFont;
            statisticsGrid.ColumnHeadersDefaultCellStyle.ForeColor = headerColor;
            statisticsGrid.Rows.Clear();
            statisticsGrid.Columns.Clear();
            DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
            // Tag -1 marks the label column. Data columns store their source column index in Tag,
            // and the statistics loop starts at column 1 to skip this one.
            dataGridViewColumn.Tag = -1;
            dataGridViewColumn.Name = "Function";
            dataGridViewColumn.HeaderText = Translator.Translate("Function");
            dataGridViewColumn.Width = 100;
            dataGridViewColumn.ReadOnly = true;
            DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
            dataGridViewColumn.CellTemplate = dataGridViewCell;
            statisticsGrid.Columns.Add(dataGridViewColumn);
            for (int i = 0; i < sourceGrid.Columns.Count; i++)
            {
                // Each source column's Tag is cast to int and passed to the table definition to
                // get its options, so every source column must carry an int Tag.
                AnalysisOptions columnOptions = table.GetColumn((int)sourceGrid.Columns[i].Tag);
                // Only integer or double columns get a statistics column, and only when SampleSize
                // is 0 and repair, recalculation and defaults are all off.
                if ((columnOptions.DataType == TableDefinition.ColumnDataType.Integer || columnOptions.DataType == TableDefinition.ColumnDataType.Double) && columnOptions.SampleSize == 0 && !columnOptions.EnableRepair && !columnOptions.RecalculateOnOpen && !columnOptions.ApplyDefaults)
                {
                    dataGridViewColumn = new DataGridViewColumn();
                    // Keeps the source column position so that values are later read from the same
                    // cell index in the source rows.
                    dataGridViewColumn.Tag = i;
                    dataGridViewColumn.Name = sourceGrid.Columns[i].Name;
                    dataGridViewColumn.HeaderText = sourceGrid.Columns[i].HeaderText;
                    dataGridViewColumn.Width = sourceGrid.Columns[i].Width;
                    dataGridViewColumn.ReadOnly = true;
                    dataGridViewCell = new DataGridViewTextBoxCell();
                    dataGridViewColumn.CellTemplate = dataGridViewCell;
                    statisticsGrid.Columns.Add(dataGridViewColumn);
                }
            }
            // The four rows come in a fixed order: sum, average, minimum, maximum. Each row needs
            // one cell per statistics column before AddRange.
            DataGridViewRow[] rows = new DataGridViewRow[4];
            for (int n = 0; n < 4; n++)
            {
                rows[n] = new DataGridViewRow();
                for (int c = 0; c < statisticsGrid.Columns.Count; c++)
                {
                    DataGridViewCell dataGridViewCell2 = new DataGridViewTextBoxCell();
                    rows[n].Cells.Add(dataGridViewCell2);
                }
            }
            rows[0].Cells[0].Value = Translator.Translate("Sum");
            rows[1].Cells[0].Value = Translator.Translate("Average");
            rows[2].Cells[0].Value = Translator.Translate("Minimum");
            rows[3].Cells[0].Value = Translator.Translate("Maximum");
            for (int l = 1; l < statisticsGrid.Columns.Count; l++)
            {
                int sourceColumn;
                sourceColumn = (int)statisticsGrid.Columns[l].Tag;
                AnalysisOptions options = table.GetColumn((int)sourceGrid.Columns[sourceColumn].Tag);
                int intSum = 0;
                double doubleSum = 0.0;
                int intMin = 0;
                double doubleMin = 0.0;
                int intMax = 0;
                double doubleMax = 0.0;
                int visibleCount = 0;
                int count;
                count = 0;
                // Only visible rows count, so rows hidden in the source grid are left out of every
                // statistic.
                while (count < sourceGrid.Rows.Count)
                {
                    if (sourceGrid.Rows[count].Visible)
                    {
                        // Parses the formatted text rather than the raw Value, so numbers are read
                        // as they are displayed.
                        string text = sourceGrid.Rows[count].Cells[sourceColumn].FormattedValue.ToString().Trim();
                        if (options.DataType == TableDefinition.ColumnDataType.Integer)
                        {
                            int intValue = ValueConverter.ParseInt(text);
                            intSum += intValue;
                            // A visibleCount of 0 marks the first visible row, which seeds the
                            // minimum and maximum. For example, values 5, 2 and 9 give a minimum
                            // of 2 and a maximum of 9, even though both started at 0.
                            if (visibleCount == 0 || intValue < intMin)
                            {
                                intMin = intValue;
                            }
                            if (visibleCount == 0 || intValue > intMax)
                            {
                                intMax = intValue;
                            }
                        }
                        else if (options.DataType == TableDefinition.ColumnDataType.Double)
                        {
                            double doubleValue = ValueConverter.ParseDouble(text);
                            doubleSum += doubleValue;
                            if (visibleCount == 0 || doubleValue < doubleMin)
                            {
                                doubleMin = doubleValue;
                            }
                            if (visibleCount == 0 || doubleValue > doubleMax)
                            {
                                doubleMax = doubleValue;
                            }
                        }
                        visibleCount++;
                    }
                    count++;
                }
                // With no visible rows, the sum, average, minimum and maximum all stay 0. Example:
                // integer values 3 and 4 give intSum 7 over visibleCount 2, so the average is 3.5.
                double average = 0.0;
                if (visibleCount > 0 && options.DataType == TableDefinition.ColumnDataType.Integer)
                {
                    average = (double)intSum / (double)visibleCount;
                }
                else if (visibleCount > 0 && options.DataType == TableDefinition.ColumnDataType.Double)
                {
                    average = doubleSum / (double)visibleCount;
                }
                if (options.DataType == TableDefinition.ColumnDataType.Integer)
                {
                    rows[0].Cells[l].Value = ValueConverter.FormatInteger(intSum);
                }
                else if (options.DataType == TableDefinition.ColumnDataType.Double)
                {
                    rows[0].Cells[l].Value = ValueConverter.FormatNumberWithSettings(doubleSum, true);
                }
                // The average is formatted as a double even for integer columns, because it can be
                // fractional.
                rows[1].Cells[l].Value = ValueConverter.FormatNumberWithSettings(average, true);
                if (options.DataType == TableDefinition.ColumnDataType.Integer)
                {
                    rows[2].Cells[l].Value = ValueConverter.FormatInteger(intMin);
                }
                else if (options.DataType == TableDefinition.ColumnDataType.Double)
                {
                    rows[2].Cells[l].Value = ValueConverter.FormatNumberWithSettings(doubleMin, true);
                }
                if (options.DataType == TableDefinition.ColumnDataType.Integer)
                {
                    rows[3].Cells[l].Value = ValueConverter.FormatInteger(intMax);
                }
                else if (options.DataType == TableDefinition.ColumnDataType.Double)
                {
                    rows[3].Cells[l].Value = ValueConverter.FormatNumberWithSettings(doubleMax, true);
                }
            }
            // Rows are added in one call, after all of their cells are filled.
            statisticsGrid.Rows.AddRange(rows);
            isLoaded = true;
        }
    }

    private void GridStatisticsForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Grid_Statistics_Form.htm");
    }

    private void GridStatisticsForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Cancelling suppresses the default help-cursor mode, so the title-bar help button opens
        // the help page directly, as F1 does.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Grid_Statistics_Form.htm");
    }
}
