/*
 * Shows a dialog listing, in a read-only grid, the objects that depend on one target slot, and
 * lets the user jump to the selected one in the tree or the diagram. The constructor stores the
 * target and the dependents list, and Load calls UpdateControls(0) to set the title, fill the grid
 * and set the button states. Picking a row makes its slot the current selection and refreshes only
 * the buttons through UpdateControls(3). Both diagram buttons share navigationIndices: the first
 * button resets it before calling ShowInDiagram, and the next button passes it on as it is.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class DependenciesForm : Form
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.cancel = new Button();
		this.showInTreeButton = new Button();
		this.showNextButton = new Button();
		this.showFirstButton = new Button();
		this.objectGrid = new DataGridView();
		this.Type = new DataGridViewTextBoxColumn();
		this.nodvID = new DataGridViewTextBoxColumn();
		this.Column1 = new DataGridViewTextBoxColumn();
		((ISupportInitialize)this.objectGrid).BeginInit();
		base.SuspendLayout();
		this.cancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(484, 234);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 4;
		this.cancel.Text = "Close";
		this.cancel.UseVisualStyleBackColor = true;
		this.showInTreeButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
		this.showInTreeButton.Location = new Point(12, 234);
		this.showInTreeButton.Name = "showInTreeButton";
		this.showInTreeButton.Size = new Size(120, 23);
		this.showInTreeButton.TabIndex = 1;
		this.showInTreeButton.Text = "Show in Tree Control";
		this.showInTreeButton.UseVisualStyleBackColor = true;
		this.showInTreeButton.Click += this.showInTreeButton_Click;
		this.showNextButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
		this.showNextButton.Location = new Point(270, 234);
		this.showNextButton.Name = "showNextButton";
		this.showNextButton.Size = new Size(126, 23);
		this.showNextButton.TabIndex = 3;
		this.showNextButton.Text = "Show Next in Diagram";
		this.showNextButton.UseVisualStyleBackColor = true;
		this.showNextButton.Click += this.showNextButton_Click;
		this.showFirstButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
		this.showFirstButton.Location = new Point(138, 234);
		this.showFirstButton.Name = "showFirstButton";
		this.showFirstButton.Size = new Size(126, 23);
		this.showFirstButton.TabIndex = 2;
		this.showFirstButton.Text = "Show First in Diagram";
		this.showFirstButton.UseVisualStyleBackColor = true;
		this.showFirstButton.Click += this.showFirstButton_Click;
		this.objectGrid.AllowUserToAddRows = false;
		this.objectGrid.AllowUserToDeleteRows = false;
		this.objectGrid.AllowUserToResizeRows = false;
		this.objectGrid.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.objectGrid.BackgroundColor = Color.White;
		this.objectGrid.BorderStyle = BorderStyle.Fixed3D;
		this.objectGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
		this.objectGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.objectGrid.Columns.AddRange(this.Type, this.nodvID, this.Column1);
		this.objectGrid.Location = new Point(12, 12);
		this.objectGrid.MultiSelect = false;
		this.objectGrid.Name = "objectGrid";
		this.objectGrid.ReadOnly = true;
		this.objectGrid.RowHeadersVisible = false;
		this.objectGrid.RowHeadersWidth = 21;
		this.objectGrid.ScrollBars = ScrollBars.Vertical;
		this.objectGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.objectGrid.Size = new Size(547, 216);
		this.objectGrid.TabIndex = 0;
		this.objectGrid.SelectionChanged += this.objectGrid_SelectionChanged;
		this.Type.HeaderText = "Type";
		this.Type.Name = "Type";
		this.Type.ReadOnly = true;
		this.nodvID.HeaderText = "ID";
		this.nodvID.Name = "nodvID";
		this.nodvID.ReadOnly = true;
		this.Column1.HeaderText = "Description";
		this.Column1.Name = "Column1";
		this.Column1.ReadOnly = true;
		this.Column1.Width = 800;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(571, 269);
		base.Controls.Add(this.objectGrid);
		base.Controls.Add(this.showNextButton);
		base.Controls.Add(this.showFirstButton);
		base.Controls.Add(this.showInTreeButton);
		base.Controls.Add(this.cancel);
		this.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "DependenciesForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Object Dependencies";
		base.Load += this.DependenciesForm_Load;
		this.HelpButtonClicked += this.DependenciesForm_HelpButtonClicked;
		base.HelpRequested += this.DependenciesForm_HelpRequested;
		((ISupportInitialize)this.objectGrid).EndInit();
		base.ResumeLayout(false);
	}

	public DependenciesForm(ObjectSlot obj, SlotList dependents)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.target = obj;
		this.dependents = dependents;
		this.navigationIndices = new IndexSet();
		// Starting with an empty slot means the button handlers and UpdateControls never read a
		// null selection before a row is picked.
		this.selected = new ObjectSlot();
	}

	private void DependenciesForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// part chooses what to refresh: 0 does everything, 2 rebuilds only the grid rows, 3 sets only
	/// the button states, and any other value changes nothing.
	/// </summary>
	private void UpdateControls(int part)
	{
		if (part == 0)
		{
			// An Index of -1 means the target has no label to show, so the title uses a fixed
			// phrase instead.
			if (this.target.Index != -1)
			{
				string text = FaultTreeModel.GetObjectKindName(this.target.Kind);
				string str = this.target.Target.GetLabel(this.target.Kind, this.target.Index);
				this.Text = text + " " + str + " " + Translator.Translate("Dependencies");
			}
			else
			{
				string str2 = FaultTreeModel.GetObjectKindName(this.target.Kind);
				this.Text = str2 + " " + Translator.Translate("Top Level Dependencies");
			}
		}
		if (part == 0 || part == 2)
		{
			Font font = new Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
			ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
			Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
			Color foreColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
			this.objectGrid.Font = font2;
			this.objectGrid.ForeColor = foreColor;
			this.objectGrid.ColumnHeadersDefaultCellStyle.Font = font;
			this.objectGrid.Rows.Clear();
			// Rows are built into an array first and added in one AddRange call rather than one at
			// a time.
			DataGridViewRow[] array = new DataGridViewRow[this.dependents.GetCount()];
			for (int i = 0; i < this.dependents.GetCount(); i++)
			{
				ObjectSlot slot = this.dependents.GetAt(i);
				string value = FaultTreeModel.GetObjectKindName(slot.Kind);
				// Label and text are looked up through the target's own Target for every
				// dependent.
				string value2 = this.target.Target.GetLabel(slot.Kind, slot.Index);
				string value3 = this.target.Target.GetText(slot.Kind, slot.Index);
				array[i] = new DataGridViewRow();
				// The slot is kept in Tag so the selection handler can get it back straight from
				// the row.
				array[i].Tag = slot;
				array[i].MinimumHeight = 16;
				// Row height follows the cell font, so a 13-pixel font gives 18-pixel rows, and
				// never less than the minimum of 16.
				array[i].Height = font2.Height + 5;
				DataGridViewTextBoxCell value4 = new DataGridViewTextBoxCell();
				array[i].Cells.Add(value4);
				array[i].Cells[0].Value = value;
				DataGridViewTextBoxCell value5 = new DataGridViewTextBoxCell();
				array[i].Cells.Add(value5);
				array[i].Cells[1].Value = value2;
				DataGridViewTextBoxCell value6 = new DataGridViewTextBoxCell();
				array[i].Cells.Add(value6);
				array[i].Cells[2].Value = value3;
			}
			this.objectGrid.Rows.AddRange(array);
		}
		if (part == 0 || part == 3)
		{
			// A real kind and an index are both needed. Referenceable kinds enable the tree
			// button, and label kinds enable both diagram buttons.
			if (this.selected.Kind != FaultTreeModel.ObjectType.NULLOBJECT && this.selected.Index != -1)
			{
				if (FaultTreeModel.IsReferenceableObjectType(this.selected.Kind))
				{
					this.showInTreeButton.Enabled = true;
				}
				else
				{
					this.showInTreeButton.Enabled = false;
				}
				if (FaultTreeModel.IsLabelObjectType(this.selected.Kind))
				{
					this.showFirstButton.Enabled = true;
					this.showNextButton.Enabled = true;
					return;
				}
				this.showFirstButton.Enabled = false;
				this.showNextButton.Enabled = false;
				return;
			}
			this.showInTreeButton.Enabled = false;
			this.showFirstButton.Enabled = false;
			this.showNextButton.Enabled = false;
		}
	}

	private void showInTreeButton_Click(object sender, EventArgs e)
	{
		if (this.selected.Index != -1)
		{
			TreeViewBuilder.SelectPrimaryNode(this.selected.Kind, this.selected.Target, this.selected.Index);
		}
	}

	private void objectGrid_SelectionChanged(object sender, EventArgs e)
	{
		// Changes that leave no row selected are ignored, so the previous selection stays in
		// place.
		if (this.objectGrid.SelectedRows.Count == 1)
		{
			this.selected = (ObjectSlot)this.objectGrid.SelectedRows[0].Tag;
			this.UpdateControls(3);
		}
	}

	private void showFirstButton_Click(object sender, EventArgs e)
	{
		// Both indices go back to -1 so ShowInDiagram starts again rather than going on from the
		// last match.
		this.navigationIndices.FirstIndex = -1;
		this.navigationIndices.SecondIndex = -1;
		if (FTETTableForm.ShowInDiagram(this.selected, this.navigationIndices))
		{
			this.changesMade = true;
		}
	}

	private void showNextButton_Click(object sender, EventArgs e)
	{
		if (FTETTableForm.ShowInDiagram(this.selected, this.navigationIndices))
		{
			this.changesMade = true;
		}
	}

	private void DependenciesForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Dependencies_Form.htm");
	}

	private void DependenciesForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the usual context-help cursor mode, so the title-bar help button opens
		// the page at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Dependencies_Form.htm");
	}

	private IContainer components;

	private Button cancel;

	private Button showInTreeButton;

	private Button showNextButton;

	private Button showFirstButton;

	private DataGridView objectGrid;

	private DataGridViewTextBoxColumn Type;

	private DataGridViewTextBoxColumn nodvID;

	private DataGridViewTextBoxColumn Column1;

	/// <summary>
	/// Public so the code that opens the dialog can read whether any diagram jump succeeded.
	/// </summary>
	public bool changesMade;

	private ObjectSlot target;

	private ObjectSlot selected;

	private SlotList dependents;

	private IndexSet navigationIndices;
}
