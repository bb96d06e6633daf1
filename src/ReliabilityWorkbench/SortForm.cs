/*
 * A modal sort dialog: the user picks a sortable table, a column, a direction and an alphanumeric
 * flag, which are then saved as that table's sort settings and used to re-sort the current
 * project. The constructor chooses the starting table and loads its settings into sortProperties.
 * On Load, UpdateControls fills the controls from that state. Changing the table swaps in that
 * table's settings and refreshes the other controls. OK and Apply both call ApplySettings, which
 * records an undo step, sorts, and refreshes the trees, the change listeners and, for gate tables,
 * the diagram.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	internal class SortForm : Form
	{
		public SortForm()
		{
			this.InitializeComponent();
			Calbezo.Reporting.Service.SetFormLanguage(this, false);
			sortProperties = new SortProperties();
			ModuleLicense.ModuleKind activeModule = ModuleLicense.GetActiveModule();
			tableKind = ChangeNotifier.GetDefaultTableKind(ModuleLicense.GetActiveModule());
			TableDefinition tableDefinition = ProjectDataManager.FindTableByKind(tableKind);
			// If the module's default table is not sortable, fall back to the lowest table index
			// that passes CheckTableRule for the active module and is sortable; if none qualifies,
			// the unsortable default is kept.
			if (!tableDefinition.IsSortable)
			{
				for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
				{
					if (ProjectDataManager.CheckTableRule(i, activeModule))
					{
						TableDefinition candidate = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
						if (candidate.IsSortable)
						{
							tableKind = (TableDefinition.TableKind)i;
							tableDefinition = ProjectDataManager.FindTableByKind(tableKind);
							break;
						}
					}
				}
			}
			sortProperties.Set(tableDefinition.SortSettings);
		}

		private void SortForm_Load(object sender, EventArgs e)
		{
			this.UpdateControls(0);
		}

		/// <summary>
		/// part picks what to refresh: 0 refreshes everything, 1 the table list, 2 the column list
		/// and 5 the direction and alphanumeric boxes; any other value changes nothing.
		/// </summary>
		private void UpdateControls(int part)
		{
			ModuleLicense.GetActiveModule();
			if (part == 0 || part == 1)
			{
				this.table.BeginUpdate();
				this.table.Items.Clear();
				for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
				{
					TableDefinition tableDefinition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
					if (tableDefinition.IsSortable)
					{
						this.table.Items.Add(ProjectDataManager.GetTableDescription(i));
					}
				}
				// The lists are Sorted, so the entry is found by its text rather than by table
				// index; if the text is not listed, FindStringExact returns -1 and nothing is
				// selected.
				int index = this.table.FindStringExact(ProjectDataManager.GetTableDescription((int)this.tableKind));
				this.table.SelectedIndex = index;
				this.table.EndUpdate();
			}
			if (part == 0 || part == 2)
			{
				this.column1.BeginUpdate();
				this.column1.Items.Clear();
				TableDefinition current = ProjectDataManager.FindTableByKind(this.tableKind);
				for (int j = 0; j < current.ColumnCount; j++)
				{
					this.column1.Items.Add(current.GetColumnName(j));
				}
				int columnIndex = this.column1.FindStringExact(current.GetColumnName(this.sortProperties.columnIndex1));
				this.column1.SelectedIndex = columnIndex;
				this.column1.EndUpdate();
			}
			if (part == 0 || part == 5)
			{
				// If method1 is neither ascending nor descending, both radio buttons end up
				// cleared.
				if (this.sortProperties.method1 == Sorter.SortMethod.ASCENDING)
				{
					this.ascending1.Checked = true;
				}
				else
				{
					this.ascending1.Checked = false;
				}
				if (this.sortProperties.method1 == Sorter.SortMethod.DESCENDING)
				{
					this.descending1.Checked = true;
				}
				else
				{
					this.descending1.Checked = false;
				}
				this.alphaNumeric1.Checked = this.sortProperties.alphaNumeric1;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			this.ApplySettings();
		}

		private void ApplySettings()
		{
			TableDefinition tableDefinition = ProjectDataManager.FindTableByKind(this.tableKind);
			string text = "";
			// The chosen column name is mapped back to its index; with no selection or no match,
			// columnIndex1 keeps its old value, and if names repeat, the last match wins.
			if (this.column1.SelectedIndex >= 0)
			{
				text = (string)this.column1.Items[this.column1.SelectedIndex];
			}
			for (int i = 0; i < tableDefinition.ColumnCount; i++)
			{
				if (text == tableDefinition.GetColumnName(i))
				{
					this.sortProperties.columnIndex1 = i;
				}
			}
			// If neither radio button is checked, method1 keeps its previous value.
			if (this.ascending1.Checked)
			{
				this.sortProperties.method1 = Sorter.SortMethod.ASCENDING;
			}
			else if (this.descending1.Checked)
			{
				this.sortProperties.method1 = Sorter.SortMethod.DESCENDING;
			}
			this.sortProperties.alphaNumeric1 = this.alphaNumeric1.Checked;
			tableDefinition.SortSettings = this.sortProperties;
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// The undo step is recorded before ApplySort, so it comes before the reordering.
			project.RecordUndoStep(UndoAction.UndoKind.Sort, "");
			tableDefinition.ApplySort(project);
			TreeViewBuilder.RefreshTrees();
			ChangeNotifier.NotifyChanged();
			// Only gate tables lay out and redraw the diagram, keeping the current view.
			if (tableDefinition.ObjectKind == FaultTreeModel.ObjectType.GATE)
			{
				DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
				DiagramRenderer.RefreshDiagram();
			}
		}

		private void table_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = "";
			if (this.table.SelectedIndex >= 0)
			{
				text = (string)this.table.Items[this.table.SelectedIndex];
			}
			// tableKind changes only when a description matches, and the last match wins; the
			// other controls are refreshed only when the table actually changed.
			TableDefinition.TableKind previousKind = this.tableKind;
			for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
			{
				if (text == ProjectDataManager.GetTableDescription(i))
				{
					this.tableKind = (TableDefinition.TableKind)i;
				}
			}
			if (previousKind != this.tableKind)
			{
				TableDefinition selected = ProjectDataManager.FindTableByKind(this.tableKind);
				this.sortProperties = selected.SortSettings;
				this.UpdateControls(2);
				this.UpdateControls(3);
				this.UpdateControls(4);
				this.UpdateControls(5);
			}
		}

		private void SortForm_HelpRequested(object sender, HelpEventArgs e)
		{
			HelpLauncher.ShowHelp("Sort_Form.htm");
		}

		private void SortForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling the event stops the form from entering the default help mode, and the
			// help page opens directly instead.
			e.Cancel = true;
			HelpLauncher.ShowHelp("Sort_Form.htm");
		}

		/// <summary>
		/// Apply runs the same steps as OK but has no DialogResult, so the dialog stays open.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			this.ApplySettings();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.ComponentContainer != null)
			{
				this.ComponentContainer.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLabel = new Label();
			this.table = new ComboBox();
			this.groupBox1 = new GroupBox();
			this.alphaNumeric1 = new CheckBox();
			this.descending1 = new RadioButton();
			this.ascending1 = new RadioButton();
			this.column1 = new ComboBox();
			this.OkButton = new Button();
			this.cancel = new Button();
			this.button1 = new Button();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.tableLabel.Location = new System.Drawing.Point(12, 23);
			this.tableLabel.Name = "tableLabel";
			this.tableLabel.Size = new System.Drawing.Size(55, 13);
			this.tableLabel.TabIndex = 1;
			this.tableLabel.Text = "Table:";
			this.tableLabel.TextAlign = ContentAlignment.TopRight;
			this.table.DropDownStyle = ComboBoxStyle.DropDownList;
			this.table.FormattingEnabled = true;
			this.table.Location = new System.Drawing.Point(67, 20);
			this.table.MaxDropDownItems = 16;
			this.table.Name = "table";
			this.table.Size = new System.Drawing.Size(268, 21);
			this.table.Sorted = true;
			this.table.TabIndex = 0;
			this.table.SelectedIndexChanged += this.table_SelectedIndexChanged;
			this.groupBox1.Controls.Add(this.alphaNumeric1);
			this.groupBox1.Controls.Add(this.descending1);
			this.groupBox1.Controls.Add(this.ascending1);
			this.groupBox1.Controls.Add(this.column1);
			this.groupBox1.Location = new System.Drawing.Point(19, 50);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(340, 98);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Sort by";
			this.alphaNumeric1.AutoSize = true;
			this.alphaNumeric1.Location = new System.Drawing.Point(51, 72);
			this.alphaNumeric1.Name = "alphaNumeric1";
			this.alphaNumeric1.Size = new System.Drawing.Size(130, 17);
			this.alphaNumeric1.TabIndex = 4;
			this.alphaNumeric1.Text = "Alphanumeric text sort";
			this.alphaNumeric1.UseVisualStyleBackColor = true;
			this.descending1.AutoSize = true;
			this.descending1.Location = new System.Drawing.Point(158, 48);
			this.descending1.Name = "descending1";
			this.descending1.Size = new System.Drawing.Size(82, 17);
			this.descending1.TabIndex = 2;
			this.descending1.TabStop = true;
			this.descending1.Text = "Descending";
			this.descending1.UseVisualStyleBackColor = true;
			this.ascending1.AutoSize = true;
			this.ascending1.Location = new System.Drawing.Point(50, 48);
			this.ascending1.Name = "ascending1";
			this.ascending1.Size = new System.Drawing.Size(75, 17);
			this.ascending1.TabIndex = 1;
			this.ascending1.TabStop = true;
			this.ascending1.Text = "Ascending";
			this.ascending1.UseVisualStyleBackColor = true;
			this.column1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.column1.FormattingEnabled = true;
			this.column1.Location = new System.Drawing.Point(48, 21);
			this.column1.MaxDropDownItems = 16;
			this.column1.Name = "column1";
			this.column1.Size = new System.Drawing.Size(268, 21);
			this.column1.Sorted = true;
			this.column1.TabIndex = 0;
			this.OkButton.DialogResult = DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(203, 172);
			this.OkButton.Name = "ok";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 5;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += this.OkButton_Click;
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(284, 172);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 6;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;
			this.button1.Location = new System.Drawing.Point(19, 172);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "Apply";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += this.button1_Click;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(378, 214);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.cancel);
			base.Controls.Add(this.OkButton);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.tableLabel);
			base.Controls.Add(this.table);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.HelpButton = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SortForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Sort";
			base.Load += this.SortForm_Load;
			base.HelpButtonClicked += this.SortForm_HelpButtonClicked;
			base.HelpRequested += this.SortForm_HelpRequested;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}

		private IContainer ComponentContainer;

		private Label tableLabel;

		private ComboBox table;

		private GroupBox groupBox1;

		private RadioButton descending1;

		private RadioButton ascending1;

		private ComboBox column1;

		private Button OkButton;

		private Button cancel;

		private Button button1;

		private CheckBox alphaNumeric1;

		/// <summary>
		/// The table the controls currently show; ApplySettings writes to this table.
		/// </summary>
		private TableDefinition.TableKind tableKind;

		/// <summary>
		/// The working sort settings that the controls edit; ApplySettings assigns them to the
		/// table.
		/// </summary>
		private SortProperties sortProperties;
	}
}
