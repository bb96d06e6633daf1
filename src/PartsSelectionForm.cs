/*
 * Shows a dialog where the user picks one part from a parts library: a tree of part groups on top,
 * and below it a grid of parts whose first row holds editable filter text. Load runs
 * UpdateControls(0), which loads the groups and builds the tree, the toolbar menus and the grid.
 * After that, each event refills the shared parts list through PartsLibrary.LoadPartsInto, passing
 * sourceCategory, the selected group name, filterPart and maxRows. It then calls UpdateControls
 * with a section number to refresh only what changed. Every grid row's Tag holds an index into
 * parts, with -1 for the filter row. OK copies the chosen part into SelectedPart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class PartsSelectionForm : Form
{
	/// <summary>
	/// Result read by the caller once DialogResult is OK; it starts as an empty Part2, so it is not
	/// null before OK.
	/// </summary>
	public Part2 SelectedPart;

	/// <summary>
	/// Filled by UpdateControls(0). A tree node's Tag and each group's ParentIndex are indexes into
	/// this list.
	/// </summary>
	private List<PartGroup2> partGroups = new List<PartGroup2>();

	/// <summary>
	/// Its Tag is -1, so selecting the root resolves to no group and an empty group name.
	/// </summary>
	private TreeNode rootNode;

	/// <summary>
	/// Category passed to every reload; set by the category menu or taken from the selected tree
	/// group in UpdateCategoryFromSelection.
	/// </summary>
	private PartsLibrary.SourceCategory sourceCategory;

	/// <summary>
	/// Row limit passed to the loader; the menu offers 100, 1000 and 10000.
	/// </summary>
	private int maxRows;

	/// <summary>
	/// The loaded parts; grid row j (after the filter row) shows parts[j - 1].
	/// </summary>
	private List<Part2> parts = new List<Part2>();

	/// <summary>
	/// Filter template: its fields are shown in the grid's first row and written back from edits
	/// there, then passed to every reload.
	/// </summary>
	private Part2 filterPart;

	/// <summary>
	/// When true, reloads restrict to the selected tree group, and the category selector is
	/// disabled.
	/// </summary>
	private bool filterBySelection;

	private bool updatingControls;

	/// <summary>
	/// False while the grid is being rebuilt or after a failed rebuild, so UpdateFilterFromCell
	/// ignores cell events then.
	/// </summary>
	private bool gridPopulated;

	private IContainer components;

	private TreeView partGroupsTreeView;

	private DataGridView partsGrid;

	private SplitContainer splitContainer1;

	private Panel panel2;

	private Panel panel1;

	private ToolStrip toolStrip1;

	private ToolStripDropDownButton partsCategorySelectorToolbarItem;

	private ToolStripSeparator gridOptionsToolbarSeparator;

	private ToolStripButton partsFilterToolbarItem;

	private ToolStripButton partsClearFilterToolbarItem;

	private ToolStripButton partsFilterBySelectionToolbarItem;

	private Button cancel;

	private Button okButton;

	private Panel panel3;

	private ToolStripDropDownButton partsMaxRowsSelectorToolbarItem;

	/// <summary>
	/// Defaults: filtering by tree selection is on and the row limit is 1000.
	/// </summary>
	public PartsSelectionForm()
	{
		InitializeComponent();
		Service.SetFormLanguage(this, setCurrentCulture: false);
		SelectedPart = new Part2();
		filterPart = new Part2();
		filterBySelection = true;
		maxRows = 1000;
	}

	private void PartsSelectionForm_Load(object sender, EventArgs e)
	{
		UpdateControls(0);
	}

	/// <summary>
	/// Section 0 does everything; 1 rebuilds the grid; 2 refreshes the category menu; 3 the
	/// filter-by-selection button; 4 the row-limit menu. Callers pass the sections that match the
	/// state they changed.
	/// </summary>
	private void UpdateControls(int section)
	{
		updatingControls = true;
		if (section == 0)
		{
			partGroupsTreeView.ImageList = TreeViewBuilder.LibraryTreeView.ImageList;
			partGroupsTreeView.Dock = DockStyle.Fill;
			PartsLibrary.LoadPartGroupsInto(partGroups);
			PopulateTree();
			// flag records whether the library's currently selected category is usable: always in
			// demo mode, otherwise when that category's module license level is not None.
			bool flag = false;
			if (LicenseManager.IsDemoVersion())
			{
				flag = true;
			}
			else
			{
				if (PartsLibrary.SelectedSourceCategory == PartsLibrary.SourceCategory.Electronic && ModuleLicense.GetLicenseLevel13() != ModuleLicense.LicenseLevel.None)
				{
					flag = true;
				}
				if (PartsLibrary.SelectedSourceCategory == PartsLibrary.SourceCategory.Nprd && ModuleLicense.GetLicenseLevel11() != ModuleLicense.LicenseLevel.None)
				{
					flag = true;
				}
				if (PartsLibrary.SelectedSourceCategory == PartsLibrary.SourceCategory.Iaea && ModuleLicense.GetLicenseLevel12() != ModuleLicense.LicenseLevel.None)
				{
					flag = true;
				}
				if (PartsLibrary.SelectedSourceCategory == PartsLibrary.SourceCategory.User && ModuleLicense.GetLicenseLevel14() != ModuleLicense.LicenseLevel.None)
				{
					flag = true;
				}
			}
			partsCategorySelectorToolbarItem.DropDownItems.Clear();
			partsCategorySelectorToolbarItem.Text = PartsLibrary.GetSourceCategoryTitle(PartsLibrary.SelectedSourceCategory);
			// Each category that is licensed (or any in demo mode) gets a menu item tagged with
			// its enum value. If flag is false, the first such category becomes the selected one.
			// Example: not demo, Iaea selected with level 12 None, level 13 Licensed, so the
			// selection switches to Electronic. Menu items need level Licensed, while flag only
			// needs a level other than None.
			if (LicenseManager.IsDemoVersion() || ModuleLicense.GetLicenseLevel13() == ModuleLicense.LicenseLevel.Licensed)
			{
				if (!flag)
				{
					PartsLibrary.SelectedSourceCategory = PartsLibrary.SourceCategory.Electronic;
					flag = true;
				}
				ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)partsCategorySelectorToolbarItem.DropDownItems.Add(PartsLibrary.GetSourceCategoryTitle(PartsLibrary.SourceCategory.Electronic));
				toolStripMenuItem.Click += categoryMenuItem_Click;
				toolStripMenuItem.Tag = PartsLibrary.SourceCategory.Electronic;
			}
			if (LicenseManager.IsDemoVersion() || ModuleLicense.GetLicenseLevel11() == ModuleLicense.LicenseLevel.Licensed)
			{
				if (!flag)
				{
					PartsLibrary.SelectedSourceCategory = PartsLibrary.SourceCategory.Nprd;
					flag = true;
				}
				ToolStripMenuItem toolStripMenuItem2 = (ToolStripMenuItem)partsCategorySelectorToolbarItem.DropDownItems.Add(PartsLibrary.GetSourceCategoryTitle(PartsLibrary.SourceCategory.Nprd));
				toolStripMenuItem2.Click += categoryMenuItem_Click;
				toolStripMenuItem2.Tag = PartsLibrary.SourceCategory.Nprd;
			}
			if (LicenseManager.IsDemoVersion() || ModuleLicense.GetLicenseLevel12() == ModuleLicense.LicenseLevel.Licensed)
			{
				if (!flag)
				{
					PartsLibrary.SelectedSourceCategory = PartsLibrary.SourceCategory.Iaea;
					flag = true;
				}
				ToolStripMenuItem toolStripMenuItem3 = (ToolStripMenuItem)partsCategorySelectorToolbarItem.DropDownItems.Add(PartsLibrary.GetSourceCategoryTitle(PartsLibrary.SourceCategory.Iaea));
				toolStripMenuItem3.Click += categoryMenuItem_Click;
				toolStripMenuItem3.Tag = PartsLibrary.SourceCategory.Iaea;
			}
			if (LicenseManager.IsDemoVersion() || ModuleLicense.GetLicenseLevel14() == ModuleLicense.LicenseLevel.Licensed)
			{
				if (!flag)
				{
					PartsLibrary.SelectedSourceCategory = PartsLibrary.SourceCategory.User;
					flag = true;
				}
				ToolStripMenuItem toolStripMenuItem4 = (ToolStripMenuItem)partsCategorySelectorToolbarItem.DropDownItems.Add(PartsLibrary.GetSourceCategoryTitle(PartsLibrary.SourceCategory.User));
				toolStripMenuItem4.Click += categoryMenuItem_Click;
				toolStripMenuItem4.Tag = PartsLibrary.SourceCategory.User;
			}
			// Each Tag holds an int that section 4 and maxRowsMenuItem_Click cast back.
			partsMaxRowsSelectorToolbarItem.DropDownItems.Clear();
			ToolStripMenuItem toolStripMenuItem5 = (ToolStripMenuItem)partsMaxRowsSelectorToolbarItem.DropDownItems.Add(PartsLibrary.GetResultsSummary(100));
			toolStripMenuItem5.Click += maxRowsMenuItem_Click;
			toolStripMenuItem5.Tag = 100;
			toolStripMenuItem5 = (ToolStripMenuItem)partsMaxRowsSelectorToolbarItem.DropDownItems.Add(PartsLibrary.GetResultsSummary(1000));
			toolStripMenuItem5.Click += maxRowsMenuItem_Click;
			toolStripMenuItem5.Tag = 1000;
			toolStripMenuItem5 = (ToolStripMenuItem)partsMaxRowsSelectorToolbarItem.DropDownItems.Add(PartsLibrary.GetResultsSummary(10000));
			toolStripMenuItem5.Click += maxRowsMenuItem_Click;
			toolStripMenuItem5.Tag = 10000;
		}
		if (section == 0 || section == 1)
		{
			PopulateGrid();
		}
		if (section == 0 || section == 2)
		{
			// Casts assume every item is a ToolStripMenuItem tagged with a SourceCategory, as
			// section 0 builds them; the item matching sourceCategory gets the check mark.
			for (int i = 0; i < partsCategorySelectorToolbarItem.DropDownItems.Count; i++)
			{
				ToolStripMenuItem toolStripMenuItem6 = (ToolStripMenuItem)partsCategorySelectorToolbarItem.DropDownItems[i];
				PartsLibrary.SourceCategory category = (PartsLibrary.SourceCategory)toolStripMenuItem6.Tag;
				if (category == sourceCategory)
				{
					toolStripMenuItem6.Checked = true;
				}
				else
				{
					toolStripMenuItem6.Checked = false;
				}
			}
			partsCategorySelectorToolbarItem.Text = PartsLibrary.GetSourceCategoryTitle(sourceCategory);
			// While filtering by selection, the category comes from the selected group, so the
			// selector is locked.
			if (filterBySelection)
			{
				partsCategorySelectorToolbarItem.Enabled = false;
			}
			else
			{
				partsCategorySelectorToolbarItem.Enabled = true;
			}
		}
		if (section == 0 || section == 3)
		{
			if (filterBySelection)
			{
				partsFilterBySelectionToolbarItem.Checked = true;
			}
			else
			{
				partsFilterBySelectionToolbarItem.Checked = false;
			}
		}
		if (section == 0 || section == 4)
		{
			for (int j = 0; j < partsMaxRowsSelectorToolbarItem.DropDownItems.Count; j++)
			{
				ToolStripMenuItem toolStripMenuItem7 = (ToolStripMenuItem)partsMaxRowsSelectorToolbarItem.DropDownItems[j];
				int num = (int)toolStripMenuItem7.Tag;
				if (maxRows == num)
				{
					toolStripMenuItem7.Checked = true;
				}
				else
				{
					toolStripMenuItem7.Checked = false;
				}
			}
			partsMaxRowsSelectorToolbarItem.Text = PartsLibrary.GetResultsSummary(maxRows);
			// Demo mode keeps the row limit fixed at its current value.
			if (LicenseManager.IsDemoVersion())
			{
				partsMaxRowsSelectorToolbarItem.Enabled = false;
			}
			else
			{
				partsMaxRowsSelectorToolbarItem.Enabled = true;
			}
		}
		updatingControls = false;
	}

	/// <summary>
	/// With MultiSelect off, zero or one row can be selected. The filter row (Tag -1) fails the
	/// range check, so OK on it does nothing and the dialog stays open; the message appears only
	/// when no row is selected.
	/// </summary>
	private void okButton_Click(object sender, EventArgs e)
	{
		if (partsGrid.SelectedRows.Count == 1)
		{
			int num = (int)partsGrid.SelectedRows[0].Tag;
			if (num > -1 && num < parts.Count)
			{
				SelectedPart = parts[num];
				DialogResult = DialogResult.OK;
				return;
			}
		}
		else
		{
			MessageHelper.ShowMessage(Translator.Translate("No part selected"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
	}

	/// <summary>
	/// Adds groups level by level in ascending Position, so a parent's Node exists before its
	/// children attach. A parent must be processed first: lower Position, or the same Position and
	/// a lower list index. Example: A(pos 0, parent -1) and B(pos 1, parent 0) put A under the root
	/// on pass 0 and B under A on pass 1.
	/// </summary>
	private void PopulateTree()
	{
		TreeView treeView = partGroupsTreeView;
		treeView.BeginUpdate();
		Font font = new Font(StartupSettings.Settings.fontTreeControlDefaultName, StartupSettings.Settings.fontTreeControlDefaultSize, (FontStyle)StartupSettings.Settings.fontTreeControlDefaultStyle);
		Color foreColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlDefaultColor);
		treeView.Font = font;
		treeView.ForeColor = foreColor;
		treeView.Nodes.Clear();
		ModuleLicense.GetActiveModule();
		StartupManager.GetCurrentProject();
		rootNode = new TreeNode(Translator.Translate("Parts Library"));
		treeView.Nodes.Add(rootNode);
		rootNode.ImageIndex = 73;
		rootNode.SelectedImageIndex = 73;
		rootNode.Tag = -1;
		// Finds the highest Position. With no groups it stays -1, the outer loop doesn't run, and
		// only the root is shown.
		int num = -1;
		for (int i = 0; i < partGroups.Count; i++)
		{
			PartGroup2 group = partGroups[i];
			if (group.Position > num)
			{
				num = group.Position;
			}
		}
		for (int j = 0; j <= num; j++)
		{
			for (int k = 0; k < partGroups.Count; k++)
			{
				PartGroup2 group2 = partGroups[k];
				if (group2.Position != j)
				{
					continue;
				}
				group2.Node = new TreeNode(group2.Name);
				if (group2.ParentIndex == -1)
				{
					rootNode.Nodes.Add(group2.Node);
				}
				else
				{
					PartGroup2 group3 = partGroups[group2.ParentIndex];
					group3.Node.Nodes.Add(group2.Node);
				}
				group2.Node.ImageIndex = 5;
				group2.Node.SelectedImageIndex = 5;
				// A non-empty Text replaces the Name used when the node was created.
				if (group2.Text.Length > 0)
				{
					group2.Node.Text = group2.Text;
				}
				else
				{
					group2.Node.Text = group2.Name;
				}
				// Index into partGroups, read back by GetSelectedGroupIndex.
				group2.Node.Tag = k;
			}
		}
		treeView.EndUpdate();
	}

	private void partGroupsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
	{
		// Selection changes made while the tree lacks focus don't trigger a reload.
		if (!partGroupsTreeView.Focused)
		{
			return;
		}
		if (filterBySelection)
		{
			string groupName = GetSelectedGroupName();
			PartsLibrary.LoadPartsInto(parts, sourceCategory, groupName, filterPart, maxRows);
			UpdateControls(1);
			// Section 2 is refreshed too, because resolving the group name may have changed
			// sourceCategory.
			UpdateControls(2);
		}
	}

	/// <summary>
	/// Also sets sourceCategory from the selected group before returning its name. Callers that
	/// build groupName just before LoadPartsInto therefore load with the group's category. Returns
	/// "" for no selection or the root.
	/// </summary>
	private string GetSelectedGroupName()
	{
		string result = "";
		UpdateCategoryFromSelection();
		int num = GetSelectedGroupIndex();
		if (num > -1 && num < partGroups.Count)
		{
			result = partGroups[num].Name;
		}
		return result;
	}

	/// <summary>
	/// Returns -1 for no selection, a null Tag, the root node or an index past the end of
	/// partGroups.
	/// </summary>
	private int GetSelectedGroupIndex()
	{
		int num = -1;
		if (partGroupsTreeView.SelectedNode != null && partGroupsTreeView.SelectedNode.Tag != null)
		{
			num = (int)partGroupsTreeView.SelectedNode.Tag;
		}
		if (num >= partGroups.Count)
		{
			num = -1;
		}
		return num;
	}

	private void UpdateCategoryFromSelection()
	{
		// With no group selected, sourceCategory is left unchanged.
		int num = GetSelectedGroupIndex();
		if (num != -1)
		{
			PartGroup2 group = partGroups[num];
			sourceCategory = group.Category;
		}
	}

	/// <summary>
	/// Rebuilds columns and rows from scratch on each call. If anything throws, the catch empties
	/// the grid and leaves gridPopulated false.
	/// </summary>
	private void PopulateGrid()
	{
		try
		{
			gridPopulated = false;
			Font font = new Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
			Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
			Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
			Color foreColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
			partsGrid.Font = font2;
			partsGrid.ForeColor = foreColor;
			partsGrid.ColumnHeadersDefaultCellStyle.Font = font;
			partsGrid.ColumnHeadersDefaultCellStyle.ForeColor = color;
			partsGrid.Rows.Clear();
			partsGrid.Columns.Clear();
			StartupManager.GetCurrentProject();
			partsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			// One column per PartColumn value from 0 to CountPartColumns() - 1, so the enum values
			// are expected to be contiguous from 0. The column Tag keeps the enum for the row
			// loop, sorting and filter edits.
			for (int i = 0; i < PartsLibrary.CountPartColumns(); i++)
			{
				PartsLibrary.PartColumn column = (PartsLibrary.PartColumn)i;
				int num = 120;
				if (column == PartsLibrary.PartColumn.Description)
				{
					num = 200;
				}
				DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
				dataGridViewColumn.Tag = column;
				dataGridViewColumn.Name = "PartsCol" + i;
				dataGridViewColumn.HeaderText = PartsLibrary.GetColumnTitle(column);
				dataGridViewColumn.Width = num;
				if (PartsLibrary.IsColumnSearchable(column))
				{
					dataGridViewColumn.SortMode = DataGridViewColumnSortMode.Automatic;
				}
				DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewColumn.CellTemplate = dataGridViewCell;
				partsGrid.Columns.Add(dataGridViewColumn);
			}
			// One extra row for the filter: with 3 parts there are 4 rows, tagged -1, 0, 1, 2.
			DataGridViewRow[] array = new DataGridViewRow[parts.Count + 1];
			for (int j = 0; j < parts.Count + 1; j++)
			{
				int index = j - 1;
				array[j] = new DataGridViewRow();
				array[j].Tag = index;
				for (int k = 0; k < partsGrid.Columns.Count; k++)
				{
					PartsLibrary.PartColumn column = (PartsLibrary.PartColumn)partsGrid.Columns[k].Tag;
					DataGridViewCell value = new DataGridViewTextBoxCell();
					array[j].Cells.Add(value);
					// The filter row reads from filterPart, and only its searchable columns get
					// values.
					Part2 part = filterPart;
					if (index != -1)
					{
						part = parts[index];
					}
					if (index != -1 || PartsLibrary.IsColumnSearchable(column))
					{
						// UpdateFilterFromCell uses the same column-to-property pairing for the
						// columns it handles, so a filter edit lands in the field this row
						// displays.
						if (column == PartsLibrary.PartColumn.Id)
						{
							array[j].Cells[k].Value = part.Id;
						}
						else if (column == PartsLibrary.PartColumn.Description)
						{
							array[j].Cells[k].Value = part.Caption;
						}
						else if (column == PartsLibrary.PartColumn.Environment)
						{
							array[j].Cells[k].Value = part.Owner;
						}
						else if (column == PartsLibrary.PartColumn.FailureDataFormat)
						{
							array[j].Cells[k].Value = part.Author;
						}
						else if (column == PartsLibrary.PartColumn.FailureDataType)
						{
							array[j].Cells[k].Value = Part2.RateKindName(part.DataFlag);
						}
						else if (column == PartsLibrary.PartColumn.FailureDataValue)
						{
							array[j].Cells[k].Value = part.Version;
						}
						else if (column == PartsLibrary.PartColumn.FailureRate)
						{
							array[j].Cells[k].Value = part.BaseRate;
						}
						else if (column == PartsLibrary.PartColumn.Packaging)
						{
							array[j].Cells[k].Value = part.Category;
						}
						else if (column == PartsLibrary.PartColumn.Quality)
						{
							array[j].Cells[k].Value = part.Notes;
						}
						else if (column == PartsLibrary.PartColumn.RatedPower)
						{
							array[j].Cells[k].Value = part.Status;
						}
						else if (column == PartsLibrary.PartColumn.RatedVoltage)
						{
							array[j].Cells[k].Value = part.GroupName;
						}
						else if (column == PartsLibrary.PartColumn.SourceCategoryColumn)
						{
							array[j].Cells[k].Value = part.Source;
						}
						else if (column == PartsLibrary.PartColumn.SourceReference)
						{
							array[j].Cells[k].Value = part.Formula;
						}
						else if (column == PartsLibrary.PartColumn.Type)
						{
							array[j].Cells[k].Value = part.Reference;
						}
						else if (column == PartsLibrary.PartColumn.Unavailability)
						{
							array[j].Cells[k].Value = part.Eta;
						}
						else if (column == PartsLibrary.PartColumn.Mttr)
						{
							array[j].Cells[k].Value = part.Beta;
						}
						else if (column == PartsLibrary.PartColumn.Vendor)
						{
							array[j].Cells[k].Value = part.Unit;
						}
					}
					array[j].Cells[k].Style.WrapMode = DataGridViewTriState.False;
					array[j].Cells[k].Style.Alignment = DataGridViewContentAlignment.TopLeft;
					// In the filter row, searchable cells are white and editable, and the rest are
					// gray and read-only. All part rows are beige and read-only.
					if (j == 0)
					{
						array[j].Cells[k].Style.ForeColor = Color.Black;
						if (!PartsLibrary.IsColumnSearchable(column))
						{
							array[j].Cells[k].ReadOnly = true;
							array[j].Cells[k].Style.BackColor = Color.LightGray;
						}
						else
						{
							array[j].Cells[k].Style.BackColor = Color.White;
						}
					}
					else
					{
						array[j].Cells[k].Style.BackColor = Color.Beige;
						array[j].Cells[k].Style.ForeColor = Color.Black;
						array[j].Cells[k].ReadOnly = true;
					}
				}
			}
			partsGrid.Rows.AddRange(array);
			// No row starts selected, so OK needs an explicit row choice.
			partsGrid.ClearSelection();
			StatusDisplay.SetStatus("");
			gridPopulated = true;
		}
		catch (System.Exception ex)
		{
			gridPopulated = false;
			partsGrid.Rows.Clear();
			partsGrid.Columns.Clear();
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error populating grid control"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	private void categoryMenuItem_Click(object sender, EventArgs e)
	{
		ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
		PartsLibrary.SourceCategory category = (PartsLibrary.SourceCategory)toolStripMenuItem.Tag;
		// Reloads only when a different category is picked.
		if (category != sourceCategory)
		{
			sourceCategory = category;
			string groupName = filterBySelection ? GetSelectedGroupName() : "";
			PartsLibrary.LoadPartsInto(parts, sourceCategory, groupName, filterPart, maxRows);
			UpdateControls(1);
			UpdateControls(2);
		}
	}

	private void maxRowsMenuItem_Click(object sender, EventArgs e)
	{
		ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
		int num = (int)toolStripMenuItem.Tag;
		// Reloads only when a different limit is picked. Section 4 moves the check mark and
		// updates the button text.
		if (num != maxRows)
		{
			maxRows = num;
			string groupName = filterBySelection ? GetSelectedGroupName() : "";
			PartsLibrary.LoadPartsInto(parts, sourceCategory, groupName, filterPart, maxRows);
			UpdateControls(1);
			UpdateControls(4);
		}
	}

	private void partsFilterToolbarItem_Click(object sender, EventArgs e)
	{
		// Ending the edit raises CellEndEdit, so text still being typed reaches filterPart before
		// the reload.
		partsGrid.EndEdit();
		string groupName = filterBySelection ? GetSelectedGroupName() : "";
		PartsLibrary.LoadPartsInto(parts, sourceCategory, groupName, filterPart, maxRows);
		UpdateControls(1);
	}

	/// <summary>
	/// Only edits in the filter row (Tag -1) change filterPart. The text is trimmed first, and an
	/// empty cell yields an empty field.
	/// </summary>
	private void UpdateFilterFromCell(DataGridViewCellEventArgs e)
	{
		if (!gridPopulated)
		{
			return;
		}
		PartsLibrary.PartColumn column = (PartsLibrary.PartColumn)partsGrid.Columns[e.ColumnIndex].Tag;
		partsGrid.Rows[e.RowIndex].ErrorText = string.Empty;
		string text = partsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString().Trim();
		int num = (int)partsGrid.Rows[e.RowIndex].Tag;
		if (num != -1)
		{
			return;
		}
		if (column == PartsLibrary.PartColumn.Id)
		{
			filterPart.Id = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.Description)
		{
			filterPart.Caption = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.Environment)
		{
			filterPart.Owner = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.Packaging)
		{
			filterPart.Category = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.Quality)
		{
			filterPart.Notes = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.SourceCategoryColumn)
		{
			filterPart.Source = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.SourceReference)
		{
			filterPart.Formula = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.Type)
		{
			filterPart.Reference = text;
			return;
		}
		if (column == PartsLibrary.PartColumn.Vendor)
		{
			filterPart.Unit = text;
			return;
		}
	}

	private void partsGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
	{
		UpdateFilterFromCell(e);
	}

	private void partsClearFilterToolbarItem_Click(object sender, EventArgs e)
	{
		// The pending edit is committed into the old filterPart, which is then replaced by an
		// empty one. The cleared filter shows in the rebuilt grid's first row.
		partsGrid.EndEdit();
		filterPart = new Part2();
		string groupName = filterBySelection ? GetSelectedGroupName() : "";
		PartsLibrary.LoadPartsInto(parts, sourceCategory, groupName, filterPart, maxRows);
		UpdateControls(1);
	}

	private void partsFilterBySelectionToolbarItem_Click(object sender, EventArgs e)
	{
		partsGrid.EndEdit();
		// Toggles the value. The reload then uses the current tree selection, or ignores it when
		// toggled off.
		filterBySelection = ((!filterBySelection) ? true : false);
		string groupName = filterBySelection ? GetSelectedGroupName() : "";
		PartsLibrary.LoadPartsInto(parts, sourceCategory, groupName, filterPart, maxRows);
		UpdateControls(1);
		UpdateControls(3);
	}

	/// <summary>
	/// Keeps the filter row first in either direction: the grid reverses results for descending
	/// order, so the opposite sign is returned there. Example: ascending with row1 as the filter
	/// row gives -1. Pairs without the filter row fall through to the default comparison.
	/// </summary>
	private void partsGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
	{
		int num = (int)partsGrid.Rows[e.RowIndex1].Tag;
		int num2 = (int)partsGrid.Rows[e.RowIndex2].Tag;
		if (num == -1)
		{
			if (partsGrid.SortOrder == System.Windows.Forms.SortOrder.Ascending)
			{
				e.SortResult = -1;
			}
			else
			{
				e.SortResult = 1;
			}
			e.Handled = true;
		}
		else if (num2 == -1)
		{
			if (partsGrid.SortOrder == System.Windows.Forms.SortOrder.Ascending)
			{
				e.SortResult = 1;
			}
			else
			{
				e.SortResult = -1;
			}
			e.Handled = true;
		}
	}

	private void partsGrid_Sorted(object sender, EventArgs e)
	{
		// Sorting moves rows, so the selection is cleared rather than left on a row at a new
		// position.
		partsGrid.ClearSelection();
	}

	private void PartsSelectionForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Parts_Selection_Form.htm");
	}

	private void PartsSelectionForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the default help-cursor mode and opens the same help page as F1.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Parts_Selection_Form.htm");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out the tree in the upper split panel and the toolbar, grid and OK/Cancel buttons in
	/// the lower one, and attaches the handlers above. Cancel closes through its DialogResult
	/// without a handler. The grid allows no user-added rows and selects whole rows.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartsSelectionForm));
		this.partGroupsTreeView = new System.Windows.Forms.TreeView();
		this.partsGrid = new System.Windows.Forms.DataGridView();
		this.splitContainer1 = new System.Windows.Forms.SplitContainer();
		this.panel3 = new System.Windows.Forms.Panel();
		this.okButton = new System.Windows.Forms.Button();
		this.cancel = new System.Windows.Forms.Button();
		this.panel2 = new System.Windows.Forms.Panel();
		this.panel1 = new System.Windows.Forms.Panel();
		this.toolStrip1 = new System.Windows.Forms.ToolStrip();
		this.partsCategorySelectorToolbarItem = new System.Windows.Forms.ToolStripDropDownButton();
		this.gridOptionsToolbarSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.partsFilterToolbarItem = new System.Windows.Forms.ToolStripButton();
		this.partsClearFilterToolbarItem = new System.Windows.Forms.ToolStripButton();
		this.partsFilterBySelectionToolbarItem = new System.Windows.Forms.ToolStripButton();
		this.partsMaxRowsSelectorToolbarItem = new System.Windows.Forms.ToolStripDropDownButton();
		((System.ComponentModel.ISupportInitialize)(this.partsGrid)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
		this.splitContainer1.Panel1.SuspendLayout();
		this.splitContainer1.Panel2.SuspendLayout();
		this.splitContainer1.SuspendLayout();
		this.panel3.SuspendLayout();
		this.panel2.SuspendLayout();
		this.panel1.SuspendLayout();
		this.toolStrip1.SuspendLayout();
		this.SuspendLayout();
		// 
		// partGroupsTreeView
		// 
		this.partGroupsTreeView.AllowDrop = true;
		this.partGroupsTreeView.BackColor = System.Drawing.SystemColors.Window;
		this.partGroupsTreeView.HideSelection = false;
		this.partGroupsTreeView.ItemHeight = 18;
		this.partGroupsTreeView.Location = new System.Drawing.Point(81, 51);
		this.partGroupsTreeView.Name = "partGroupsTreeView";
		this.partGroupsTreeView.Size = new System.Drawing.Size(520, 71);
		this.partGroupsTreeView.TabIndex = 14;
		this.partGroupsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.partGroupsTreeView_AfterSelect);
		// 
		// partsGrid
		// 
		this.partsGrid.AllowUserToAddRows = false;
		this.partsGrid.AllowUserToResizeRows = false;
		this.partsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
		this.partsGrid.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
		this.partsGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
		this.partsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.partsGrid.Location = new System.Drawing.Point(3, 4);
		this.partsGrid.MultiSelect = false;
		this.partsGrid.Name = "partsGrid";
		this.partsGrid.RowHeadersVisible = false;
		this.partsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.partsGrid.Size = new System.Drawing.Size(732, 147);
		this.partsGrid.TabIndex = 24;
		this.partsGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.partsGrid_CellEndEdit);
		this.partsGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.partsGrid_SortCompare);
		this.partsGrid.Sorted += new System.EventHandler(this.partsGrid_Sorted);
		// 
		// splitContainer1
		// 
		this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.splitContainer1.Location = new System.Drawing.Point(0, 0);
		this.splitContainer1.Name = "splitContainer1";
		this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
		// 
		// splitContainer1.Panel1
		// 
		this.splitContainer1.Panel1.Controls.Add(this.partGroupsTreeView);
		// 
		// splitContainer1.Panel2
		// 
		this.splitContainer1.Panel2.Controls.Add(this.panel3);
		this.splitContainer1.Panel2.Controls.Add(this.panel2);
		this.splitContainer1.Panel2.Controls.Add(this.panel1);
		this.splitContainer1.Size = new System.Drawing.Size(738, 436);
		this.splitContainer1.SplitterDistance = 216;
		this.splitContainer1.TabIndex = 25;
		// 
		// panel3
		// 
		this.panel3.Controls.Add(this.okButton);
		this.panel3.Controls.Add(this.cancel);
		this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel3.Location = new System.Drawing.Point(0, 180);
		this.panel3.Name = "panel3";
		this.panel3.Size = new System.Drawing.Size(738, 36);
		this.panel3.TabIndex = 25;
		// 
		// okButton
		// 
		this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.okButton.Location = new System.Drawing.Point(579, 9);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 28;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// cancel
		// 
		this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(660, 9);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 29;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.partsGrid);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel2.Location = new System.Drawing.Point(0, 25);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(738, 191);
		this.panel2.TabIndex = 27;
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.toolStrip1);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel1.Location = new System.Drawing.Point(0, 0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(738, 25);
		this.panel1.TabIndex = 26;
		// 
		// toolStrip1
		// 
		this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.partsCategorySelectorToolbarItem,
            this.gridOptionsToolbarSeparator,
            this.partsFilterToolbarItem,
            this.partsClearFilterToolbarItem,
            this.partsFilterBySelectionToolbarItem,
            this.partsMaxRowsSelectorToolbarItem});
		this.toolStrip1.Location = new System.Drawing.Point(0, 0);
		this.toolStrip1.Name = "toolStrip1";
		this.toolStrip1.Size = new System.Drawing.Size(738, 25);
		this.toolStrip1.TabIndex = 26;
		this.toolStrip1.Text = "toolStrip1";
		// 
		// partsCategorySelectorToolbarItem
		// 
		this.partsCategorySelectorToolbarItem.Image = ((System.Drawing.Image)(resources.GetObject("partsCategorySelectorToolbarItem.Image")));
		this.partsCategorySelectorToolbarItem.ImageTransparentColor = System.Drawing.Color.White;
		this.partsCategorySelectorToolbarItem.Name = "partsCategorySelectorToolbarItem";
		this.partsCategorySelectorToolbarItem.Size = new System.Drawing.Size(84, 22);
		this.partsCategorySelectorToolbarItem.Text = "Category";
		this.partsCategorySelectorToolbarItem.ToolTipText = "Parts category selector";
		// 
		// gridOptionsToolbarSeparator
		// 
		this.gridOptionsToolbarSeparator.Name = "gridOptionsToolbarSeparator";
		this.gridOptionsToolbarSeparator.Size = new System.Drawing.Size(6, 25);
		// 
		// partsFilterToolbarItem
		// 
		this.partsFilterToolbarItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.partsFilterToolbarItem.Image = ((System.Drawing.Image)(resources.GetObject("partsFilterToolbarItem.Image")));
		this.partsFilterToolbarItem.ImageTransparentColor = System.Drawing.Color.White;
		this.partsFilterToolbarItem.Name = "partsFilterToolbarItem";
		this.partsFilterToolbarItem.Size = new System.Drawing.Size(23, 22);
		this.partsFilterToolbarItem.Text = "partsFilterToolbarItem";
		this.partsFilterToolbarItem.ToolTipText = "Filter Parts Using Text in First Row";
		this.partsFilterToolbarItem.Click += new System.EventHandler(this.partsFilterToolbarItem_Click);
		// 
		// partsClearFilterToolbarItem
		// 
		this.partsClearFilterToolbarItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.partsClearFilterToolbarItem.Image = ((System.Drawing.Image)(resources.GetObject("partsClearFilterToolbarItem.Image")));
		this.partsClearFilterToolbarItem.ImageTransparentColor = System.Drawing.Color.White;
		this.partsClearFilterToolbarItem.Name = "partsClearFilterToolbarItem";
		this.partsClearFilterToolbarItem.Size = new System.Drawing.Size(23, 22);
		this.partsClearFilterToolbarItem.Text = "toolStripButton30";
		this.partsClearFilterToolbarItem.ToolTipText = "Clear Text Filters";
		this.partsClearFilterToolbarItem.Click += new System.EventHandler(this.partsClearFilterToolbarItem_Click);
		// 
		// partsFilterBySelectionToolbarItem
		// 
		this.partsFilterBySelectionToolbarItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.partsFilterBySelectionToolbarItem.Image = ((System.Drawing.Image)(resources.GetObject("partsFilterBySelectionToolbarItem.Image")));
		this.partsFilterBySelectionToolbarItem.ImageTransparentColor = System.Drawing.Color.White;
		this.partsFilterBySelectionToolbarItem.Name = "partsFilterBySelectionToolbarItem";
		this.partsFilterBySelectionToolbarItem.Size = new System.Drawing.Size(23, 22);
		this.partsFilterBySelectionToolbarItem.Text = "toolStripButton1";
		this.partsFilterBySelectionToolbarItem.ToolTipText = "Toggle Parts Filter by Tree Control Selection On or Off";
		this.partsFilterBySelectionToolbarItem.Click += new System.EventHandler(this.partsFilterBySelectionToolbarItem_Click);
		// 
		// partsMaxRowsSelectorToolbarItem
		// 
		this.partsMaxRowsSelectorToolbarItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.partsMaxRowsSelectorToolbarItem.Image = ((System.Drawing.Image)(resources.GetObject("partsMaxRowsSelectorToolbarItem.Image")));
		this.partsMaxRowsSelectorToolbarItem.ImageTransparentColor = System.Drawing.Color.Red;
		this.partsMaxRowsSelectorToolbarItem.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
		this.partsMaxRowsSelectorToolbarItem.Name = "partsMaxRowsSelectorToolbarItem";
		this.partsMaxRowsSelectorToolbarItem.Size = new System.Drawing.Size(64, 22);
		this.partsMaxRowsSelectorToolbarItem.Text = "No rows";
		this.partsMaxRowsSelectorToolbarItem.ToolTipText = "Maximum number of visible parts selector";
		// 
		// PartsSelectionForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(738, 436);
		this.Controls.Add(this.splitContainer1);
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "PartsSelectionForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Parts Selection";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PartsSelectionForm_HelpButtonClicked);
		this.Load += new System.EventHandler(this.PartsSelectionForm_Load);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PartsSelectionForm_HelpRequested);
		((System.ComponentModel.ISupportInitialize)(this.partsGrid)).EndInit();
		this.splitContainer1.Panel1.ResumeLayout(false);
		this.splitContainer1.Panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
		this.splitContainer1.ResumeLayout(false);
		this.panel3.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.toolStrip1.ResumeLayout(false);
		this.toolStrip1.PerformLayout();
		this.ResumeLayout(false);

	}
}
