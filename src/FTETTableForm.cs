/*
 * Lists every object of one model kind in a sortable grid and lets the user filter, add, edit,
 * delete and toggle those objects, or jump to one of them in its diagram. UpdateForm refreshes the
 * parts of the form picked by a part code. Each handler first changes the filters or the model and
 * then calls UpdateForm, mostly with part 2, which rebuilds the grid. The reference slot is the
 * shared state: its Kind decides what is listed, and its Index tracks the selected row and is
 * reset to -1 when that row disappears. ShowInDiagram keeps an IndexSet between calls, so that for
 * some kinds repeated calls step through further places where the same object appears.
 */
using Calbezo.Reporting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
internal partial class FTETTableForm : Form
{
	public enum ViewMode
	{
		Default = 0
	}

	/// <summary>
	/// Kind picks which objects are listed and which branches run throughout the form. Target is
	/// the model that is read and changed. Index is the model index of the selected object, or -1
	/// when nothing is selected.
	/// </summary>
	public ObjectSlot reference;

	/// <summary>
	/// The ID filter is matched against each item's label as a case-insensitive substring. An empty
	/// string lets every item through.
	/// </summary>
	private string idFilter;

	/// <summary>
	/// The description filter is matched against each item's text in the same way as the ID filter.
	/// </summary>
	private string descriptionFilter;

	public FTETTableForm.ViewMode Mode;

	/// <summary>
	/// Set to true once ShowInDiagram succeeds from either navigation button, so code holding the
	/// form can tell that the diagram moved.
	/// </summary>
	public bool Navigated;

	/// <summary>
	/// Set while UpdateForm runs. The control events raised by its own changes (the checkbox state,
	/// the rebuilt rows and the selection) then return at once instead of refiltering or
	/// overwriting reference.Index.
	/// </summary>
	private bool isUpdating;

	/// <summary>
	/// Restricts a gate listing to gates that are active or collapsed. It is written only by
	/// restrictionFlag when Kind is GATE.
	/// </summary>
	private bool showTopGatesOnly;

	/// <summary>
	/// Restricts a primary event listing to house events and switches column 1 to their logic mode.
	/// It is written only by restrictionFlag when Kind is PRIMARYEVENT.
	/// </summary>
	private bool showHouseEventsOnly;

	/// <summary>
	/// Holds where the last ShowInDiagram call landed. The next-occurrence button reuses it, and
	/// button1_Click clears it to start from the beginning.
	/// </summary>
	private IndexSet navigationState;

	public FTETTableForm(ObjectSlot objectSlot)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		// The form works on its own ObjectSlot instance, so changes to reference.Index here land
		// on that instance and not on the slot the caller passed in.
		this.reference = new ObjectSlot();
		this.reference.CopyFrom(objectSlot);
		this.idFilter = "";
		this.descriptionFilter = "";
		this.navigationState = new IndexSet();
	}

	private void FTETTableForm_Load(object sender, EventArgs e)
	{
		// Part 0 runs every section of UpdateForm: the caption, the restriction checkbox, the
		// action button, the grid, the apply button and the auto-filter checkbox.
		this.UpdateForm(0);
	}

	/// <summary>
	/// Part codes pick the sections to run: 0 runs all of them, 1 the action button, 2 the grid
	/// rebuild, 4 the apply button state and 7 the auto-filter checkbox. A code that matches no
	/// section only sets and clears isUpdating.
	/// </summary>
	private void UpdateForm(int part)
	{
		this.isUpdating = true;
		if (part == 0)
		{
			this.Text = FaultTreeModel.GetObjectKindName(this.reference.Kind) + " " + Translator.Translate("Table", new object[0]);
			if (this.reference.Kind == FaultTreeModel.ObjectType.GATE)
			{
				// Gate states are recomputed before the listing below reads IsActive and
				// IsCollapsed for the top-gate filter.
				this.reference.Target.RecomputeGateStates();
				this.restrictionFlag.Visible = true;
				this.actionButton.Visible = false;
				this.restrictionFlag.Text = Translator.Translate("Show page TOP gates only", new object[0]);
			}
			else if (this.reference.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				this.reference.Target.RecomputeGateStates();
				this.restrictionFlag.Visible = true;
				this.actionButton.Visible = true;
				this.actionButton.Text = Translator.Translate("Toggle State", new object[0]);
				this.restrictionFlag.Text = Translator.Translate("Show house events only", new object[0]);
			}
			else
			{
				this.restrictionFlag.Visible = false;
				this.actionButton.Visible = false;
			}
		}
		// The Toggle State button shows only for primary events in house-only mode, which is the
		// same condition actionButton_Click checks before it acts.
		if (part == 0 || part == 1)
		{
			if (this.reference.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				if (this.showHouseEventsOnly)
				{
					this.actionButton.Visible = true;
				}
				else
				{
					this.actionButton.Visible = false;
				}
				this.actionButton.Text = Translator.Translate("Toggle State", new object[0]);
			}
			else
			{
				this.actionButton.Visible = false;
			}
		}
		if (part == 0 || part == 2)
		{
			// The sort column and order are captured before the rows are cleared, so the user's
			// sort is reapplied after the rebuild. A value of -1 means no column was sorted.
			int sortedColumn = -1;
			SortOrder sortOrder = this.objectGrid.SortOrder;
			for (int i = 0; i < this.objectGrid.Columns.Count; i++)
			{
				if (this.objectGrid.SortedColumn == this.objectGrid.Columns[i])
				{
					sortedColumn = i;
				}
			}
			// The column 1 header is set to match what the row loop below puts into that column.
			if (this.reference.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && this.showHouseEventsOnly)
			{
				this.objectGrid.Columns[1].HeaderText = Translator.Translate("Logic mode", new object[0]);
			}
			else if (this.reference.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && !this.showHouseEventsOnly)
			{
				this.objectGrid.Columns[1].HeaderText = Translator.Translate("Type", new object[0]);
			}
			// First pass: collect the model indexes that pass both the kind-specific restriction
			// and the two text filters.
			List<int> list = new List<int>();
			int count = this.reference.Target.CountItems(this.reference.Kind);
			int j;
			for (j = 0; j < count; j++)
			{
				// Event tree branches are listed only at root level. A branch with any ParentIndex
				// other than -1 is skipped.
				if (this.reference.Kind == FaultTreeModel.ObjectType.ETBRANCH)
				{
					EventNode branch = this.reference.Target.GetEtBranch(j);
					if (branch.ParentIndex != -1)
					{
						continue;
					}
				}
				else if (this.reference.Kind == FaultTreeModel.ObjectType.GATE && this.showTopGatesOnly)
				{
					LogicGate gate = this.reference.Target.GetGate(j);
					// This keeps gates that are active or collapsed, the same test ShowInDiagram
					// uses to pick page tops.
					if (!gate.IsActive && !gate.IsCollapsed)
					{
						continue;
					}
				}
				else if (this.reference.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && this.showHouseEventsOnly)
				{
					EventData primaryEvent = this.reference.Target.GetPrimaryEvent(j);
					if (primaryEvent.EventKind != EventData.EventType.House)
					{
						continue;
					}
				}
				string text = "";
				text = this.reference.Target.GetLabel(this.reference.Kind, j);
				string text2 = this.reference.Target.GetText(this.reference.Kind, j);
				bool flag = true;
				bool flag2 = true;
				// Both sides are upper-cased with the current culture. For example, an idFilter of
				// "pe" keeps the label "PE12" and drops "G3".
				if (this.idFilter.Length > 0 && !text.ToUpper(CultureInfo.CurrentCulture).Contains(this.idFilter.ToUpper(CultureInfo.CurrentCulture)))
				{
					flag = false;
				}
				if (this.descriptionFilter.Length > 0 && !text2.ToUpper(CultureInfo.CurrentCulture).Contains(this.descriptionFilter.ToUpper(CultureInfo.CurrentCulture)))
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
			// Fonts and colours are read from the startup settings on every rebuild, so changed
			// settings show at the next refresh.
			Font font = new Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
			Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
			Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
			Color color2 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
			this.objectGrid.Font = font2;
			this.objectGrid.ForeColor = color2;
			this.objectGrid.ColumnHeadersDefaultCellStyle.Font = font;
			this.objectGrid.Rows.Clear();
			// Rows are built into an array and added with a single AddRange call after the old
			// rows are cleared.
			DataGridViewRow[] array = new DataGridViewRow[list.Count];
			for (j = 0; j < list.Count; j++)
			{
				string text3 = this.reference.Target.GetLabel(this.reference.Kind, list[j]);
				string text4 = this.reference.Target.GetText(this.reference.Kind, list[j]);
				array[j] = new DataGridViewRow();
				// The row Tag holds the model index, so each row still maps to its object after
				// sorting. SelectionChanged, deleteAll and the reselect loop below all read it.
				array[j].Tag = list[j];
				array[j].MinimumHeight = 16;
				// Row height follows the cell font. For example, a font height of 13 gives rows 18
				// pixels high, never below the 16-pixel minimum.
				array[j].Height = font2.Height + 5;
				DataGridViewTextBoxCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
				array[j].Cells.Add(dataGridViewTextBoxCell);
				array[j].Cells[0].Value = text3;
				dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
				array[j].Cells.Add(dataGridViewTextBoxCell);
				if (this.reference.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
				{
					EventData primaryEvent = this.reference.Target.GetPrimaryEvent(list[j]);
					if (this.showHouseEventsOnly)
					{
						array[j].Cells[1].Value = AnalysisState.ProbabilityModeLabel(primaryEvent.State);
					}
					else
					{
						array[j].Cells[1].Value = EventData.GetEventTypeName(primaryEvent.EventKind);
					}
				}
				else
				{
					// Column 1 stays empty for every kind except primary events.
					array[j].Cells[1].Value = "";
				}
				dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
				array[j].Cells.Add(dataGridViewTextBoxCell);
				array[j].Cells[2].Value = text4;
			}
			this.objectGrid.Rows.AddRange(array);
			// A grid with no sort order (SortOrder.None) is re-sorted ascending.
			ListSortDirection direction = ListSortDirection.Ascending;
			if (sortOrder == SortOrder.Descending)
			{
				direction = ListSortDirection.Descending;
			}
			if (sortedColumn == -1)
			{
				this.objectGrid.Sort(this.objectGrid.Columns[0], direction);
			}
			else
			{
				this.objectGrid.Sort(this.objectGrid.Columns[sortedColumn], direction);
			}
			bool flag3 = false;
			// Reselects the row whose Tag equals reference.Index and scrolls it into view if it is
			// off screen.
			for (int k = 0; k < this.objectGrid.Rows.Count; k++)
			{
				if ((int)this.objectGrid.Rows[k].Tag == this.reference.Index)
				{
					this.objectGrid.Rows[k].Selected = true;
					if (!this.objectGrid.Rows[k].Displayed)
					{
						this.objectGrid.FirstDisplayedScrollingRowIndex = k;
					}
					flag3 = true;
				}
			}
			// When the selected object was filtered out or no longer exists, Index becomes -1.
			// Edit and delete then show their message, and the dependencies and action buttons do
			// nothing.
			if (!flag3)
			{
				this.reference.Index = -1;
				this.objectGrid.ClearSelection();
			}
		}
		// Part 4 disables the apply button in auto-filter mode, because the TextChanged handlers
		// already refilter as the user types.
		if ((part == 0 || part == 4) && StartupSettings.Settings.objectSelectionAutoFilter)
		{
			this.applyFilterButton.Enabled = false;
		}
		else if (part == 0 || part == 4)
		{
			this.applyFilterButton.Enabled = true;
		}
		if (part == 0 || part == 7)
		{
			// The isUpdating flag keeps autoFilterFlag_CheckedChanged from writing this value
			// straight back into the settings.
			this.autoFilterFlag.Checked = StartupSettings.Settings.objectSelectionAutoFilter;
		}
		this.isUpdating = false;
	}

	private void applyFilterButton_Click(object sender, EventArgs e)
	{
		// Both filters are read from their boxes together, trimmed, and then the grid is rebuilt.
		this.idFilter = this.idTextBox.Text.Trim();
		this.descriptionFilter = this.descriptionTextBox.Text.Trim();
		this.UpdateForm(2);
	}

	private void objectGrid_SelectionChanged(object sender, EventArgs e)
	{
		if (this.isUpdating)
		{
			return;
		}
		// Acts only on a single selected row. The index must lie in the range 0 to count-1 and
		// differ from the current one before it replaces reference.Index.
		if (this.objectGrid.SelectedRows.Count == 1)
		{
			int num = (int)this.objectGrid.SelectedRows[0].Tag;
			if (num > -1 && num != this.reference.Index && num < this.reference.Target.CountItems(this.reference.Kind))
			{
				this.reference.Index = num;
			}
		}
	}

	private void autoFilterFlag_CheckedChanged(object sender, EventArgs e)
	{
		if (this.isUpdating)
		{
			return;
		}
		// The mode is stored in the shared startup settings. The filters are then re-read from
		// both boxes, part 4 updates the apply button and part 2 rebuilds the grid.
		StartupSettings.Settings.objectSelectionAutoFilter = this.autoFilterFlag.Checked;
		this.idFilter = this.idTextBox.Text.Trim();
		this.descriptionFilter = this.descriptionTextBox.Text.Trim();
		this.UpdateForm(4);
		this.UpdateForm(2);
	}

	private void idTextBox_TextChanged(object sender, EventArgs e)
	{
		if (this.isUpdating)
		{
			return;
		}
		// Without auto-filter, typing only edits the box text, and the filter takes effect through
		// applyFilterButton_Click.
		if (!StartupSettings.Settings.objectSelectionAutoFilter)
		{
			return;
		}
		this.idFilter = this.idTextBox.Text.Trim();
		this.UpdateForm(2);
	}

	private void descriptionTextBox_TextChanged(object sender, EventArgs e)
	{
		if (this.isUpdating)
		{
			return;
		}
		if (!StartupSettings.Settings.objectSelectionAutoFilter)
		{
			return;
		}
		this.descriptionFilter = this.descriptionTextBox.Text.Trim();
		this.UpdateForm(2);
	}

	private void addButton_Click(object sender, EventArgs e)
	{
		ObjectSlot slot = new ObjectSlot();
		slot.CopyFrom(this.reference);
		// Kinds that live inside a group are added by passing a slot of their group kind with all
		// indices at -1. Generic parameters are added as Parameter and the other grouped kinds as
		// InGroup. Every other kind passes a copy of the current slot with Standard.
		ReliabilityWorkbench.mainForm.AddItemKind kind = ReliabilityWorkbench.mainForm.AddItemKind.InGroup;
		if (slot.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
		{
			kind = ReliabilityWorkbench.mainForm.AddItemKind.Parameter;
		}
		if (slot.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.GENERICDATAGROUP, this.reference.Target, -1, -1, -1);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.GENERICDATAGROUP, this.reference.Target, -1, -1, -1);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE, this.reference.Target, -1, -1, -1);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, this.reference.Target, -1, -1, -1);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSET)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSETTYPE, this.reference.Target, -1, -1, -1);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.CCFMODEL)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.CCFMODELGROUP, this.reference.Target, -1, -1, -1);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODELGROUP, this.reference.Target, -1, -1, -1);
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSET)
		{
			slot = new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSETTYPE, this.reference.Target, -1, -1, -1);
		}
		else
		{
			kind = ReliabilityWorkbench.mainForm.AddItemKind.Standard;
		}
		// The grid is rebuilt afterwards so the new object shows if it passes the current filters.
		ReliabilityWorkbench.mainForm.AddObject(slot, kind);
		this.UpdateForm(2);
	}

	private void editButton_Click(object sender, EventArgs e)
	{
		this.EditSelected();
	}

	private void EditSelected()
	{
		// Editing needs a selected object. Index is -1 after a rebuild that dropped the selection,
		// after a delete, or before any row is picked.
		if (this.reference.Index == -1 || this.reference.Kind == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list", new object[0]), Translator.Translate("Error Message", new object[0]), MessageBoxButtons.OK);
			return;
		}
		DiagramRenderer.ParentForm.EditObject(this.reference);
		this.UpdateForm(2);
	}

	private void deleteButton_Click(object sender, EventArgs e)
	{
		if (this.reference.Index == -1 || this.reference.Kind == FaultTreeModel.ObjectType.NULLOBJECT)
		{
			MessageHelper.ShowMessage(Translator.Translate("First select a single object from the list", new object[0]), Translator.Translate("Error Message", new object[0]), MessageBoxButtons.OK);
			return;
		}
		DiagramRenderer.ParentForm.DeleteObject(this.reference, true);
		// Index is cleared after deleting, because the row the slot pointed at no longer exists.
		this.reference.Index = -1;
		this.UpdateForm(2);
	}

	private void deleteAllButton_Click(object sender, EventArgs e)
	{
		DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Are you sure you wish to delete all objects in the list ?", new object[0]), Translator.Translate("Query", new object[0]), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		if (dialogResult == DialogResult.No)
		{
			return;
		}
		// Only the rows shown now are deleted, so with filters or a restriction active this is the
		// filtered list, not every object of the kind.
		if (this.objectGrid.Rows.Count == 0)
		{
			return;
		}
		SlotList slots = new SlotList();
		for (int i = 0; i < this.objectGrid.Rows.Count; i++)
		{
			// Each row Tag gives a model index, and all the slots are passed together in one
			// DeleteObjects call.
			int index = (int)this.objectGrid.Rows[i].Tag;
			slots.Add(new ObjectSlot(this.reference.Kind, this.reference.Target, index, -1, -1));
		}
		DiagramRenderer.ParentForm.DeleteObjects(slots, true, false);
		this.reference.Index = -1;
		this.UpdateForm(2);
	}

	private void restrictionFlag_CheckedChanged(object sender, EventArgs e)
	{
		if (this.isUpdating)
		{
			return;
		}
		if (this.reference.Kind == FaultTreeModel.ObjectType.GATE)
		{
			// The shared checkbox sets the gate flag or the house-event flag according to the
			// listed Kind. Other kinds change neither flag.
			this.showTopGatesOnly = this.restrictionFlag.Checked;
		}
		else if (this.reference.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			this.showHouseEventsOnly = this.restrictionFlag.Checked;
		}
		this.idFilter = this.idTextBox.Text.Trim();
		this.descriptionFilter = this.descriptionTextBox.Text.Trim();
		// Part 1 updates the action button for the new mode before part 2 rebuilds the grid with
		// the new restriction.
		this.UpdateForm(1);
		this.UpdateForm(2);
		this.UpdateForm(5);
	}

	private void objectGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		this.EditSelected();
	}

	private void FTETTableForm_HelpRequested(object sender, HelpEventArgs e)
	{
		// Block, node and label objects of the RBD kinds open the RBD help page. Every other kind
		// opens the FTET page.
		if (this.reference.Kind == FaultTreeModel.ObjectType.RBDBLOCK || this.reference.Kind == FaultTreeModel.ObjectType.RBDNODE || this.reference.Kind == FaultTreeModel.ObjectType.RBDLABEL)
		{
			HelpLauncher.ShowHelp("RBD_Table_Form.htm");
			return;
		}
		HelpLauncher.ShowHelp("FTET_Table_Form.htm");
	}

	private void FTETTableForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the form's built-in handling of the title-bar help button, and the help
		// page is opened here instead.
		e.Cancel = true;
		if (this.reference.Kind == FaultTreeModel.ObjectType.RBDBLOCK || this.reference.Kind == FaultTreeModel.ObjectType.RBDNODE || this.reference.Kind == FaultTreeModel.ObjectType.RBDLABEL)
		{
			HelpLauncher.ShowHelp("RBD_Table_Form.htm");
			return;
		}
		HelpLauncher.ShowHelp("FTET_Table_Form.htm");
	}

	private void button1_Click(object sender, EventArgs e)
	{
		// Clearing the saved state makes ShowInDiagram treat the object as new, so it shows the
		// first place it appears.
		this.navigationState.FirstIndex = -1;
		this.navigationState.SecondIndex = -1;
		if (FTETTableForm.ShowInDiagram(this.reference, this.navigationState))
		{
			this.Navigated = true;
		}
	}

	private void button2_Click(object sender, EventArgs e)
	{
		// Keeps the saved state, so for RBD blocks, gates and primary events the next place after
		// the last one shown is found.
		if (FTETTableForm.ShowInDiagram(this.reference, this.navigationState))
		{
			this.Navigated = true;
		}
	}

	/// <summary>
	/// Works in two phases. The first sets up state for the slot's kind and returns false when
	/// nothing new is found. The second switches the module and view, sets the selection and the
	/// root, and refreshes the diagram. It returns true only when the second phase runs.
	/// </summary>
	public static bool ShowInDiagram(ObjectSlot slot, IndexSet state)
	{
		bool result = false;
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (slot.Index == -1)
		{
			// With no object selected there is nothing to show.
			return false;
		}
		if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			bool found = false;
			// Example: slot.Index 4. The first call finds FirstIndex not equal to 4, so it sets
			// FirstIndex 4, SecondIndex -1 and shows the block itself. The next call searches from
			// 0 for a repeat block whose ParentId is 4, finds say 2, and shows that. The call
			// after searches from 3 and finds none, and with FirstIndex already 4 it returns
			// false.
			if (state.FirstIndex != -1 && state.FirstIndex == slot.Index)
			{
				int i;
				for (i = state.SecondIndex + 1; i < model.RbdRepeatBlockCount(); i++)
				{
					SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
					if (repeatBlock.ParentId == state.FirstIndex)
					{
						break;
					}
				}
				if (i < model.RbdRepeatBlockCount())
				{
					state.SecondIndex = i;
					found = true;
				}
			}
			if (!found)
			{
				if (slot.Index == state.FirstIndex)
				{
					return false;
				}
				state.FirstIndex = slot.Index;
				state.SecondIndex = -1;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDNODE)
		{
			// Nodes, labels and the event tree kinds have a single place. A call for the same
			// index as last time returns false.
			if (slot.Index == state.FirstIndex)
			{
				return false;
			}
			state.FirstIndex = slot.Index;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDLABEL)
		{
			if (slot.Index == state.FirstIndex)
			{
				return false;
			}
			state.FirstIndex = slot.Index;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FTLABEL)
		{
			if (slot.Index == state.FirstIndex)
			{
				return false;
			}
			Annotation3 label = model.GetFtLabel(slot.Index);
			state.FirstIndex = slot.Index;
			// SecondIndex becomes the root gate that the second phase shows for this label.
			state.SecondIndex = label.Index;
			state.ThirdIndex = -1;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETLABEL)
		{
			if (slot.Index == state.FirstIndex)
			{
				return false;
			}
			Annotation label = model.GetEtLabel(slot.Index);
			state.FirstIndex = slot.Index;
			// FourthIndex takes the label's parent branch. FifthIndex takes that branch's
			// GroupIndex only when there is a parent; with no parent it keeps its earlier value.
			state.FourthIndex = label.parentIndex;
			if (label.parentIndex != -1)
			{
				EventNode branch = model.GetEtBranch(label.parentIndex);
				state.FifthIndex = branch.GroupIndex;
			}
			state.ThirdIndex = -1;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH)
		{
			if (slot.Index == state.FirstIndex)
			{
				return false;
			}
			EventNode branch = model.GetEtBranch(slot.Index);
			state.FirstIndex = slot.Index;
			state.FourthIndex = branch.GroupIndex;
			int num = slot.Index;
			// Climbs from the branch through its parents to the first expanded one and makes it
			// FourthIndex. The loop is capped at the branch count, and a ParentIndex of -1 ends
			// the climb with FourthIndex still set to GroupIndex.
			for (int j = 0; j < model.EtBranchCount(); j++)
			{
				EventNode current = model.GetEtBranch(num);
				if (current.IsExpanded)
				{
					state.FourthIndex = num;
					break;
				}
				num = current.ParentIndex;
				if (num == -1)
				{
					break;
				}
			}
			state.FifthIndex = branch.GroupIndex;
			state.ThirdIndex = -1;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
		{
			if (slot.Index == state.FirstIndex)
			{
				return false;
			}
			EventSequence header = model.GetEtColumnHeader(slot.Index);
			state.FirstIndex = slot.Index;
			// FourthIndex and FifthIndex both take the header's Index.
			state.FourthIndex = header.Index;
			state.FifthIndex = header.Index;
			state.ThirdIndex = -1;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GATE)
		{
			model.RecomputeGateStates();
			bool found = false;
			// A new gate resets the search. A collapsed gate is its own page top, so it is found
			// without searching.
			if (slot.Index != state.FirstIndex)
			{
				state.FirstIndex = slot.Index;
				state.SecondIndex = -1;
				state.ThirdIndex = -1;
				if (model.GetGate(slot.Index).IsCollapsed)
				{
					state.SecondIndex = slot.Index;
					found = true;
				}
			}
			// Tries each page top (an active or collapsed gate) after the last one used, until it
			// finds one whose page contains the target gate as an input.
			for (int pageTop = state.SecondIndex + 1; !found && pageTop < model.GateCount(); pageTop++)
			{
				LogicGate topGate = model.GetGate(pageTop);
				if (!topGate.IsActive && !topGate.IsCollapsed)
				{
					continue;
				}
				// Offset is used here as a visit mark. 0 means unvisited, 1 means waiting to be
				// scanned and 2 means scanned. Every gate is reset before each page top is
				// searched.
				for (int k = 0; k < model.GateCount(); k++)
				{
					model.GetGate(k).Offset = 0;
				}
				topGate.Offset = 1;
				bool added;
				// Repeats its passes over the gates until a pass queues no new gate or the target
				// is found.
				do
				{
					added = false;
					for (int g = 0; !found && g < model.GateCount(); g++)
					{
						LogicGate gate = model.GetGate(g);
						if (gate.Offset != 1)
						{
							continue;
						}
						for (int n = 0; n < gate.GetEntryCount(); n++)
						{
							GateNode input = gate.GetEntry(n);
							if (input.Kind != LogicGate.EntryKind.Gate)
							{
								continue;
							}
							// The target is checked before the IsActive test, so a gate that is
							// itself a page top still counts when it appears as an input on this
							// page. ThirdIndex records the gate that holds it.
							if (input.Index == state.FirstIndex)
							{
								state.SecondIndex = pageTop;
								state.ThirdIndex = g;
								found = true;
								break;
							}
							LogicGate child = model.GetGate(input.Index);
							// Only inactive, unvisited children are queued. Active children start
							// pages of their own, so the search stays inside the current page.
							if (!child.IsActive && child.Offset == 0)
							{
								child.Offset = 1;
								added = true;
							}
						}
						if (!found)
						{
							// The gate is marked scanned so later passes skip it.
							gate.Offset = 2;
						}
					}
				}
				while (added && !found);
			}
			if (!found)
			{
				return false;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			model.RecomputeGateStates();
			// Same page-top search as for gates, except that the target is any non-gate input
			// whose index matches, and there is no collapsed shortcut.
			if (slot.Index != state.FirstIndex)
			{
				state.FirstIndex = slot.Index;
				state.SecondIndex = -1;
				state.ThirdIndex = -1;
			}
			bool found = false;
			for (int pageTop = state.SecondIndex + 1; !found && pageTop < model.GateCount(); pageTop++)
			{
				LogicGate topGate = model.GetGate(pageTop);
				if (!topGate.IsActive && !topGate.IsCollapsed)
				{
					continue;
				}
				for (int k = 0; k < model.GateCount(); k++)
				{
					model.GetGate(k).Offset = 0;
				}
				topGate.Offset = 1;
				bool added;
				do
				{
					added = false;
					for (int g = 0; !found && g < model.GateCount(); g++)
					{
						LogicGate gate = model.GetGate(g);
						if (gate.Offset != 1)
						{
							continue;
						}
						for (int n = 0; n < gate.GetEntryCount(); n++)
						{
							GateNode input = gate.GetEntry(n);
							if (input.Kind == LogicGate.EntryKind.Gate)
							{
								LogicGate child = model.GetGate(input.Index);
								if (!child.IsActive && child.Offset == 0)
								{
									child.Offset = 1;
									added = true;
								}
							}
							else if (input.Index == state.FirstIndex)
							{
								state.SecondIndex = pageTop;
								state.ThirdIndex = g;
								found = true;
								break;
							}
						}
						if (!found)
						{
							gate.Offset = 2;
						}
					}
				}
				while (added && !found);
			}
			if (!found)
			{
				return false;
			}
		}
		else
		{
			return false;
		}
		// Second phase: this part runs only after the first phase found something to show.
		if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.RBD, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			// A view that already includes the grid is kept. Any other view switches to Diagram.
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ResetSelectionFlags();
			// A repeat block found in the first phase is enabled and its SortOrder becomes the
			// root. Otherwise the block itself is used, with its Depth as the root.
			if (state.SecondIndex != -1)
			{
				SeriesItem repeatBlock = model.GetRbdRepeatBlock(state.SecondIndex);
				repeatBlock.IsEnabled = true;
				// The tree's RBD block selection is cleared only when the root actually changes.
				if (model.RootBlockIndex != repeatBlock.SortOrder)
				{
					TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.RBDBLOCK);
				}
				model.RootBlockIndex = repeatBlock.SortOrder;
			}
			else
			{
				ComponentRecord block = model.GetRbdBlock(state.FirstIndex);
				block.IsHidden = true;
				if (model.RootBlockIndex != block.Depth)
				{
					TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.RBDBLOCK);
				}
				model.RootBlockIndex = block.Depth;
			}
			DiagramRenderer.CenterSelection(true);
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDNODE)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.RBD, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ResetSelectionFlags();
			CurveItem node = model.GetRbdNode(state.FirstIndex);
			node.IsEnabled = true;
			if (model.RootBlockIndex != node.ParentId)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.RBDBLOCK);
			}
			model.RootBlockIndex = node.ParentId;
			DiagramRenderer.CenterSelection(true);
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDLABEL)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.RBD, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ResetSelectionFlags();
			TextAnnotation label = model.GetRbdLabel(state.FirstIndex);
			label.IsVisible = true;
			if (model.RootBlockIndex != label.Index)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.RBDBLOCK);
			}
			model.RootBlockIndex = label.Index;
			DiagramRenderer.CenterSelection(true);
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GATE)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Fault_Tree, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ClearSelection();
			DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.GATE;
			// SecondIndex (the page top) becomes the root gate, and ThirdIndex (the gate holding
			// the target) goes to HoverIndex.
			DiagramRenderer.SelectedIndex = state.FirstIndex;
			DiagramRenderer.HoverIndex = state.ThirdIndex;
			if (model.RootGateIndex != state.SecondIndex)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.GATE);
			}
			model.RootGateIndex = state.SecondIndex;
			// Nodes are laid out again with the CentreTop refresh kind before the diagram is
			// redrawn.
			DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
			DiagramRenderer.RefreshDiagram();
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Fault_Tree, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ClearSelection();
			DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.PRIMARYEVENT;
			DiagramRenderer.SelectedIndex = state.FirstIndex;
			DiagramRenderer.HoverIndex = state.ThirdIndex;
			if (model.RootGateIndex != state.SecondIndex)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.GATE);
			}
			model.RootGateIndex = state.SecondIndex;
			DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
			DiagramRenderer.RefreshDiagram();
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FTLABEL)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Fault_Tree, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ClearSelection();
			DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.FTLABEL;
			DiagramRenderer.SelectedIndex = state.FirstIndex;
			DiagramRenderer.HoverIndex = state.ThirdIndex;
			if (model.RootGateIndex != state.SecondIndex)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.GATE);
			}
			model.RootGateIndex = state.SecondIndex;
			DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
			DiagramRenderer.RefreshDiagram();
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETLABEL)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Event_Tree, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ResetSelection();
			DiagramRenderer.SelectedObjectType = FaultTreeModel.ObjectType.ETLABEL;
			DiagramRenderer.DragCount = slot.Index;
			DiagramRenderer.FillColorIndex = -1;
			if (model.ScrollStep != state.FifthIndex)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.ETBRANCH);
			}
			// FourthIndex and FifthIndex from the first phase are written into the model, and the
			// tree's branch selection is cleared if FifthIndex changed.
			model.CharSpacing = state.FourthIndex;
			model.ScrollStep = state.FifthIndex;
			DiagramRenderer.RefreshDiagram();
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Event_Tree, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ResetSelection();
			// The branch is selected only when its index differs from FifthIndex, its group index.
			if (state.FifthIndex != slot.Index)
			{
				DiagramRenderer.SelectedObjectType = FaultTreeModel.ObjectType.ETBRANCH;
				DiagramRenderer.DragCount = slot.Index;
			}
			if (model.ScrollStep != state.FifthIndex)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.ETBRANCH);
			}
			model.CharSpacing = state.FourthIndex;
			model.ScrollStep = state.FifthIndex;
			DiagramRenderer.RefreshDiagram();
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
		{
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
			{
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Event_Tree, true);
				DiagramRenderer.ResetReportState();
				TreeViewBuilder.RefreshTrees();
			}
			if (ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Diagram_and_Grid && ModuleLicense.GetActiveView() != ModuleLicense.ViewKind.Grid)
			{
				ModuleLicense.SetActiveView(ModuleLicense.ViewKind.Diagram);
			}
			DiagramRenderer.ResetSelection();
			// The header is selected only when the slot carries a row, and that row goes to
			// FillColorIndex.
			if (slot.Row != -1)
			{
				DiagramRenderer.SelectedObjectType = FaultTreeModel.ObjectType.ETCOLUMNHEADER;
				DiagramRenderer.DragCount = slot.Index;
				DiagramRenderer.FillColorIndex = slot.Row;
			}
			if (model.ScrollStep != state.FifthIndex)
			{
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.ETBRANCH);
			}
			model.CharSpacing = state.FourthIndex;
			model.ScrollStep = state.FifthIndex;
			DiagramRenderer.RefreshDiagram();
			DiagramRenderer.ParentForm.UpdateMenus();
			DiagramRenderer.ParentForm.UpdateStatus();
			result = true;
		}
		return result;
	}

	private void dependenciesButton_Click(object sender, EventArgs e)
	{
		if (this.reference.Index == -1)
		{
			return;
		}
		// References are looked up with NULLOBJECT as the kind argument, and the results are shown
		// in a modal dialog.
		SlotList references = this.reference.Target.FindReferences(this.reference, FaultTreeModel.ObjectType.NULLOBJECT);
		DependenciesForm dependenciesForm = new DependenciesForm(this.reference, references);
		dependenciesForm.ShowDialog(this);
	}

	private void actionButton_Click(object sender, EventArgs e)
	{
		if (this.reference.Index == -1)
		{
			return;
		}
		// Toggling applies only to a selected primary event while the house-only list is shown.
		if (this.reference.Kind != FaultTreeModel.ObjectType.PRIMARYEVENT || !this.showHouseEventsOnly)
		{
			return;
		}
		EventData primaryEvent = this.reference.Target.GetPrimaryEvent(this.reference.Index);
		// Standby and Parallel swap with each other. Any other state is left as it is, but the
		// grid is still rebuilt.
		if (primaryEvent.State == AnalysisState.EventState.Standby)
		{
			primaryEvent.State = AnalysisState.EventState.Parallel;
		}
		else if (primaryEvent.State == AnalysisState.EventState.Parallel)
		{
			primaryEvent.State = AnalysisState.EventState.Standby;
		}
		this.UpdateForm(2);
	}
}
