/*
 * Shows a read-only grid of row counts for each project table, sorted by table name, and the
 * process's current memory use. On load, UpdateDisplay(0) gathers one NamedLocation per visible
 * table, sorts the list, and builds the columns and rows with grid fonts and colours from the
 * startup settings. It then writes the memory line. Section 1 redoes only the grid, and section 2
 * redoes only the memory figure.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class ProjectStatisticsForm : Form
{
	private System.ComponentModel.IContainer components = null;

	private DataGridView statisticsGrid;

	private Button cancel;

	private Label memory;

	/// <summary>
	/// Cleared while the grid is rebuilt and set again once all rows are added.
	/// </summary>
	private bool isLoaded = false;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ProjectStatisticsForm));
		this.statisticsGrid = new System.Windows.Forms.DataGridView();
		this.cancel = new System.Windows.Forms.Button();
		this.memory = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)this.statisticsGrid).BeginInit();
		base.SuspendLayout();
		this.statisticsGrid.AllowUserToAddRows = false;
		this.statisticsGrid.AllowUserToDeleteRows = false;
		this.statisticsGrid.AllowUserToResizeRows = false;
		this.statisticsGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
		this.statisticsGrid.BackgroundColor = System.Drawing.Color.White;
		this.statisticsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.statisticsGrid.Location = new System.Drawing.Point(11, 12);
		this.statisticsGrid.Name = "statisticsGrid";
		this.statisticsGrid.RowHeadersVisible = false;
		this.statisticsGrid.RowHeadersWidth = 11;
		this.statisticsGrid.Size = new System.Drawing.Size(532, 252);
		this.statisticsGrid.TabIndex = 2;
		this.cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(467, 281);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 0;
		this.cancel.Text = "Close";
		this.cancel.UseVisualStyleBackColor = true;
		this.memory.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
		this.memory.Location = new System.Drawing.Point(11, 280);
		this.memory.Name = "memory";
		this.memory.Size = new System.Drawing.Size(401, 24);
		this.memory.TabIndex = 19;
		this.memory.Text = "Current memory usage:";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(554, 311);
		base.Controls.Add(this.memory);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.statisticsGrid);
		base.HelpButton = true;
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "ProjectStatisticsForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Project Statistics";
		base.Load += new System.EventHandler(ProjectStatisticsForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(ProjectStatisticsForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(ProjectStatisticsForm_HelpRequested);
		((System.ComponentModel.ISupportInitialize)this.statisticsGrid).EndInit();
		base.ResumeLayout(false);
	}

	public ProjectStatisticsForm()
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
	}

	private void ProjectStatisticsForm_Load(object sender, EventArgs e)
	{
		UpdateDisplay(0);
	}

	private void UpdateDisplay(int section)
	{
		if (section == 0 || section == 1)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			int tableCount = ProjectDataManager.GetTableCount();
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < tableCount; i++)
			{
				// Each loop index is cast to a table kind, so the kinds looked up run from 0 up to
				// the table count minus one.
				TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
				if (!table.IsHidden)
				{
					// Rows are summed over every item of the table's object kind and every
					// sub-table of each item. For example, one item with sub-tables of 3 and 4
					// rows and another with a single 5-row sub-table give 12.
					int itemCount = project.CountItems(table.ObjectKind);
					int rowCount = 0;
					for (int j = 0; j < itemCount; j++)
					{
						for (int k = 0; k < table.GetSubTableCount(project, j); k++)
						{
							rowCount += table.GetRowCount(project, j, k);
						}
					}
					// Order carries the row count and Location carries the description, which is
					// how the grid fill below reads them.
					NamedLocation value = new NamedLocation(table.Name, table.Description, rowCount);
					arrayList.Add(value);
				}
			}
			// This is a pairwise exchange sort. Whenever entry j's label compares greater than a
			// later one, ignoring case in the current culture, their contents are swapped through
			// this scratch object with CopyFrom. The list objects stay in place, and position j
			// ends with the smallest remaining label.
			NamedLocation swap = new NamedLocation("", "", 0);
			for (int j = 0; j < arrayList.Count - 1; j++)
			{
				NamedLocation first = (NamedLocation)arrayList[j];
				for (int l = j + 1; l < arrayList.Count; l++)
				{
					NamedLocation second = (NamedLocation)arrayList[l];
					if (string.Compare(first.Label, second.Label, true, System.Globalization.CultureInfo.CurrentCulture) > 0)
					{
						swap.CopyFrom(first);
						first.CopyFrom(second);
						second.CopyFrom(swap);
					}
				}
			}
			isLoaded = false;
			System.Drawing.Font font = new System.Drawing.Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
			System.Drawing.Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
			System.Drawing.Font font2 = new System.Drawing.Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridCellsStyle);
			System.Drawing.Color foreColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
			statisticsGrid.Font = font2;
			statisticsGrid.ForeColor = foreColor;
			statisticsGrid.ColumnHeadersDefaultCellStyle.Font = font;
			statisticsGrid.ColumnHeadersDefaultCellStyle.ForeColor = color;
			statisticsGrid.Rows.Clear();
			// The three read-only text columns are created here on each call, 150, 280 and 100
			// pixels wide.
			DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
			dataGridViewColumn.Name = "Table";
			dataGridViewColumn.HeaderText = Translator.Translate("Table");
			dataGridViewColumn.Width = 150;
			dataGridViewColumn.ReadOnly = true;
			dataGridViewColumn.CellTemplate = new DataGridViewTextBoxCell();
			statisticsGrid.Columns.Add(dataGridViewColumn);
			DataGridViewColumn dataGridViewColumn2 = new DataGridViewColumn();
			dataGridViewColumn2.Name = "Description";
			dataGridViewColumn2.HeaderText = Translator.Translate("Description");
			dataGridViewColumn2.Width = 280;
			dataGridViewColumn2.ReadOnly = true;
			dataGridViewColumn2.CellTemplate = new DataGridViewTextBoxCell();
			statisticsGrid.Columns.Add(dataGridViewColumn2);
			DataGridViewColumn dataGridViewColumn3 = new DataGridViewColumn();
			dataGridViewColumn3.Name = "No of Rows";
			dataGridViewColumn3.HeaderText = Translator.Translate("No of Rows");
			dataGridViewColumn3.Width = 100;
			dataGridViewColumn3.ReadOnly = true;
			dataGridViewColumn3.CellTemplate = new DataGridViewTextBoxCell();
			statisticsGrid.Columns.Add(dataGridViewColumn3);
			// The rows are built first as an array of three-cell rows with beige backgrounds, then
			// added in a single AddRange call.
			DataGridViewRow[] array = new DataGridViewRow[arrayList.Count];
			for (int m = 0; m < arrayList.Count; m++)
			{
				array[m] = new DataGridViewRow();
				for (int l = 0; l < 3; l++)
				{
					DataGridViewCell cell = new DataGridViewTextBoxCell();
					cell.Style.BackColor = System.Drawing.Color.Beige;
					array[m].Cells.Add(cell);
				}
			}
			for (int n = 0; n < arrayList.Count; n++)
			{
				NamedLocation entry = (NamedLocation)arrayList[n];
				array[n].Cells[0].Value = entry.Label;
				array[n].Cells[1].Value = entry.Location;
				// The row count is shown as text.
				array[n].Cells[2].Value = entry.Order.ToString();
			}
			statisticsGrid.Rows.AddRange(array);
			isLoaded = true;
		}
		if (section == 0 || section == 2)
		{
			// Private memory in bytes times 1E-06 gives decimal megabytes, and "G3" keeps three
			// significant digits, so 123456789 bytes shows as 123.
			double megabytes = (double)MemoryMonitor.GetPrivateMemory() * 1E-06;
			memory.Text = Translator.Translate("Current memory usage:") + " " + megabytes.ToString("G3") + " " + Translator.Translate("Mb");
		}
	}

	private void ProjectStatisticsForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Project_Statistics_Form.htm");
	}

	private void ProjectStatisticsForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling stops the pointer help mode, so the button opens the help page directly, as
		// F1 does.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Project_Statistics_Form.htm");
	}
}
