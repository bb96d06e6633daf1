/*
 * Fills a WinForms DataGridView with the rows of a schema table chosen per module, and refills it
 * when the model reports changes. Each module's chosen table is kept in activeTables, indexed by
 * module number; GetTableKind falls back to the module's default when that choice is missing,
 * hidden or belongs to another module. RefreshGrids is the single path that rebuilds the grid,
 * through FillGrid or, in the Parts Library view, FillPartsGrid, and it records the filled table
 * in shownTable, which the change filters and the column-width handler later compare against.
 * Every notification passes through Changed, which only marks a refresh as pending while
 * IsSuspended is set. Setting PrimaryGrid or SecondaryGrid configures that grid and wires its
 * double-click, column-width and context-menu events.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ReliabilityWorkbench;

/// <summary>
/// The grid view. Each module shows one table of the schema (TableDefinition) in the main window's
/// grid; its rows are the project's objects (or their entries) and its cells are read through the
/// table the way the report database and import/export read them. The layout chosen for the table
/// gives the visible columns, their widths, the row height and the filter. The Notify* methods are
/// called after the model changes and refill the grid when it shows the changed objects.
/// </summary>
internal static class ChangeNotifier
{
	/// <summary>
	/// Set through PrimaryGrid; RefreshGrids returns without doing anything until this has been
	/// assigned.
	/// </summary>
	private static DataGridView primaryGrid;
	/// <summary>
	/// The secondary grid is never filled here; every table refresh empties its rows and columns.
	/// </summary>
	private static DataGridView secondaryGrid;
	/// <summary>
	/// One entry per module, indexed by the module's enum value; it is null until Initialize runs,
	/// and GetTableKind and SetActiveTable call Initialize lazily.
	/// </summary>
	private static TableDefinition.TableKind[] activeTables;
	/// <summary>
	/// The table kind last filled into the primary grid, or Unassigned in the parts view; change
	/// notifications and column-width saving compare against it.
	/// </summary>
	private static TableDefinition.TableKind shownTable = TableDefinition.TableKind.Unassigned;
	private static bool isSuspended;
	/// <summary>
	/// Set when a change arrives during suspension, so that lifting the suspension refreshes once
	/// rather than once per change.
	/// </summary>
	private static bool isPending;

	/// <summary>The one-row table grid filters run their where clause against (see GridLayout).</summary>
	public static DataTable FilterTable = new DataTable();

	public static DataGridView PrimaryGrid
	{
		get { return primaryGrid; }
		set
		{
			primaryGrid = value;
			// SetupGrid ignores null, so clearing the property only drops the reference.
			ChangeNotifier.SetupGrid(value);
		}
	}

	public static DataGridView SecondaryGrid
	{
		get { return secondaryGrid; }
		set
		{
			secondaryGrid = value;
			ChangeNotifier.SetupGrid(value);
		}
	}

	/// <summary>
	/// While set, notifications only mark the grid stale; clearing it refills the grid once.
	/// </summary>
	public static bool IsSuspended
	{
		get { return isSuspended; }
		set
		{
			isSuspended = value;
			// Refreshes only if something changed meanwhile; three NotifyChanged calls while
			// suspended set isPending once, and this one refresh covers all three.
			if (!value && isPending)
			{
				ChangeNotifier.RefreshGrids();
			}
		}
	}

	public static void Initialize()
	{
		// Sizing the array by the module count keeps every module index cast in this class within
		// range.
		activeTables = new TableDefinition.TableKind[ModuleLicense.GetModuleCount()];
		for (int i = 0; i < activeTables.Length; i++)
		{
			activeTables[i] = ChangeNotifier.GetModuleTable((ModuleLicense.ModuleKind)i);
		}
		// Re-initialising also resets the filter table and forgets any deferred refresh.
		FilterTable = new DataTable();
		isPending = false;
	}

	// ---- the table each module shows ----

	/// <summary>The table a module shows when none of its own is chosen.</summary>
	private static TableDefinition.TableKind GetModuleTable(ModuleLicense.ModuleKind module)
	{
		switch (module)
		{
			case ModuleLicense.ModuleKind.Prediction:
				return TableDefinition.TableKind.PdBlocks;
			case ModuleLicense.ModuleKind.FMECA:
				return TableDefinition.TableKind.FmModes;
			case ModuleLicense.ModuleKind.RBD:
				return TableDefinition.TableKind.RbdBlocks;
			case ModuleLicense.ModuleKind.Fault_Tree:
				return TableDefinition.TableKind.Events;
			case ModuleLicense.ModuleKind.Event_Tree:
				return TableDefinition.TableKind.Consequence;
			case ModuleLicense.ModuleKind.Markov:
				return TableDefinition.TableKind.MarkovModel;
			case ModuleLicense.ModuleKind.Weibull:
				return TableDefinition.TableKind.WeibullSet;
			case ModuleLicense.ModuleKind.Reliability_Growth:
				return TableDefinition.TableKind.GrowthSet;
			case ModuleLicense.ModuleKind.Reliability_Allocation:
				return TableDefinition.TableKind.AllocationBlocks;
			default:
				// Every module not listed above falls through to the functional hazard table.
				return TableDefinition.TableKind.FunctionalHazard;
		}
	}

	/// <summary>
	/// The module's table: the one chosen for it (restored from the project) when it is a shown
	/// table of that module, else the module's own default.
	/// </summary>
	public static TableDefinition.TableKind GetTableKind(ModuleLicense.ModuleKind moduleKind)
	{
		if (activeTables == null)
		{
			ChangeNotifier.Initialize();
		}
		TableDefinition.TableKind kind = activeTables[(int)moduleKind];
		TableDefinition table = ProjectDataManager.FindTableByKind(kind);
		// Rejects a stored choice that is unusable, such as a restored table that is now hidden or
		// a kind belonging to another module, and returns the module's default instead.
		if (table == null || table.IsHidden || !table.BelongsToModule(moduleKind))
		{
			return ChangeNotifier.GetModuleTable(moduleKind);
		}
		return kind;
	}

	public static TableDefinition.TableKind GetDefaultTableKind(ModuleLicense.ModuleKind moduleKind)
	{
		return ChangeNotifier.GetTableKind(moduleKind);
	}

	public static void SetActiveTable(ModuleLicense.ModuleKind moduleKind, TableDefinition.TableKind tableKind)
	{
		if (activeTables == null)
		{
			ChangeNotifier.Initialize();
		}
		// No check is made here; GetTableKind validates the stored kind when it is read, so an
		// unsuitable kind is kept but never shown.
		activeTables[(int)moduleKind] = tableKind;
	}

	public static void SetModuleMode(ModuleLicense.ModuleKind moduleKind, TableDefinition.TableKind tableKind)
	{
		ChangeNotifier.SetActiveTable(moduleKind, tableKind);
	}

	public static void SetModuleOption(ModuleLicense.ModuleKind moduleKind, TableDefinition.TableKind tableKind)
	{
		ChangeNotifier.SetActiveTable(moduleKind, tableKind);
	}

	// ---- filling the grid ----

	private static void SetupGrid(DataGridView grid)
	{
		if (grid == null)
		{
			return;
		}
		// The grid is display-only; objects are edited through EditObject on double-click.
		grid.ReadOnly = true;
		grid.AllowUserToAddRows = false;
		grid.AllowUserToDeleteRows = false;
		grid.RowHeadersVisible = false;
		grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		grid.CellDoubleClick += new DataGridViewCellEventHandler(ChangeNotifier.grid_CellDoubleClick);
		grid.ColumnWidthChanged += new DataGridViewColumnEventHandler(ChangeNotifier.grid_ColumnWidthChanged);
		// A menu is created when the grid has none, so the Opening handler always has a strip to
		// attach to.
		if (grid.ContextMenuStrip == null)
		{
			grid.ContextMenuStrip = new ContextMenuStrip();
		}
		grid.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ChangeNotifier.gridContextMenu_Opening);
	}

	/// <summary>Refills the grids: columns from the table's layout, one row per object that passes the filter.</summary>
	public static void RefreshGrids()
	{
		// Cleared first, so a refresh that returns early still counts as having handled any
		// pending changes.
		isPending = false;
		if (primaryGrid == null)
		{
			return;
		}
		// The parts view replaces the table view; FillPartsGrid sets shownTable to Unassigned
		// there, so table-specific notifications stop matching.
		if (ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Parts_Library)
		{
			ChangeNotifier.FillPartsGrid(primaryGrid);
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		TableDefinition.TableKind kind = ChangeNotifier.GetTableKind(ModuleLicense.GetActiveModule());
		TableDefinition table = ProjectDataManager.FindTableByKind(kind);
		// Recorded before filling, so later notifications and width changes refer to the table now
		// shown.
		shownTable = kind;
		ChangeNotifier.FillGrid(primaryGrid, table, project);
		if (secondaryGrid != null)
		{
			secondaryGrid.Rows.Clear();
			secondaryGrid.Columns.Clear();
		}
	}

	private static void FillGrid(DataGridView grid, TableDefinition table, FaultTreeModel project)
	{
		ApplicationSettings settings = StartupSettings.Settings;
		// The layout selected for this project supplies the visible columns, their widths, the row
		// height and the row test.
		GridLayout layout = table.GetGridLayout(table.GetLayoutIndex(project));
		grid.SuspendLayout();
		grid.Rows.Clear();
		grid.Columns.Clear();
		// Fonts, colours, wrapping and auto-sizing are read from the application settings on each
		// refill, so a settings change shows at the next refresh.
		grid.Font = new Font(settings.fontGridCellsName, (float)settings.fontGridCellsSize, (FontStyle)settings.fontGridCellsStyle);
		grid.ForeColor = ValueConverter.ColorFromArgb(settings.fontGridCellsColor);
		grid.ColumnHeadersDefaultCellStyle.Font = new Font(settings.fontGridColumnsName, (float)settings.fontGridColumnsSize, (FontStyle)settings.fontGridColumnsStyle);
		grid.ColumnHeadersDefaultCellStyle.ForeColor = ValueConverter.ColorFromArgb(settings.fontGridColumnsColor);
		grid.DefaultCellStyle.WrapMode = settings.gridWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
		grid.AutoSizeRowsMode = settings.gridAutoLayout ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
		for (int i = 0; i < layout.noVisibleColumns; i++)
		{
			int column = layout.visibleColumns[i].index;
			// Layout columns whose index falls outside the table are skipped instead of failing.
			if (column < 0 || column >= table.ColumnCount)
			{
				continue;
			}
			DataGridViewColumn gridColumn;
			// Boolean columns get check boxes because GetCellText returns IsActive as a bool for
			// them.
			if (table.GetColumnType(column) == TableDefinition.ColumnDataType.Boolean)
			{
				gridColumn = new DataGridViewCheckBoxColumn();
			}
			else
			{
				gridColumn = new DataGridViewTextBoxColumn();
			}
			// The column's Tag is its index in the table (GridStatisticsForm reads it back).
			gridColumn.Tag = column;
			gridColumn.Name = table.GetColumnName(column);
			gridColumn.HeaderText = table.GetColumnCaption(project, column);
			// A floor of 10 pixels keeps a zero or negative stored width visible; a stored width
			// of 0 becomes 10.
			gridColumn.Width = Math.Max(10, layout.visibleColumns[i].width);
			// Header clicks do not sort; sorting goes through SortForm from the context menu.
			gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			grid.Columns.Add(gridColumn);
		}
		// Rows are added only with a project, a table bound to an object type, and at least one
		// usable column.
		if (project != null && table.ObjectKind != FaultTreeModel.ObjectType.NULLOBJECT && grid.Columns.Count > 0)
		{
			// The PROJECT table has exactly one object, the project itself; other kinds use the
			// project's count of that type.
			int objectCount = table.ObjectKind == FaultTreeModel.ObjectType.PROJECT ? 1 : project.CountItems(table.ObjectKind);
			for (int objectIndex = 0; objectIndex < objectCount; objectIndex++)
			{
				// Rows come from three levels, object, group within object and item within group;
				// two objects each holding one group of three entries give six candidate rows.
				for (int groupCount = table.GetGroupCount(project, objectIndex), groupIndex = 0; groupIndex < groupCount; groupIndex++)
				{
					for (int rowCount = table.GetRowCount(project, objectIndex, groupIndex), itemIndex = 0; itemIndex < rowCount; itemIndex++)
					{
						// The slot records where the row's values come from and becomes the row's
						// Tag for selection and double-click.
						ObjectSlot slot = new ObjectSlot(table.ObjectKind, project, objectIndex, groupIndex, itemIndex, true, table.Kind);
						// GridLayout's test on the table kind and slot decides whether this
						// candidate row is added.
						if (!layout.IsExcluded(table.Kind, slot))
						{
							continue;
						}
						DataGridViewRow row = new DataGridViewRow();
						row.CreateCells(grid);
						row.Tag = slot;
						for (int c = 0; c < grid.Columns.Count; c++)
						{
							// Each cell reads the table column stored in the grid column's Tag,
							// because skipped layout columns make grid positions and table indexes
							// differ.
							row.Cells[c].Value = ChangeNotifier.GetCellText(table, (int)grid.Columns[c].Tag, project, slot);
						}
						// A row height of zero or less leaves the height to the grid and its
						// auto-size mode.
						if (layout.rowHeight > 0)
						{
							row.Height = layout.rowHeight;
						}
						grid.Rows.Add(row);
					}
				}
			}
		}
		grid.ResumeLayout();
	}

	/// <summary>
	/// The Parts Library view: the parts PartsLibrary found for the selected group, one column per
	/// PartColumn, filled as the parts selection dialog fills its grid.
	/// </summary>
	private static void FillPartsGrid(DataGridView grid)
	{
		// Parts rows carry an int Tag rather than an ObjectSlot, so selection lists and
		// double-click skip them, and Unassigned keeps width drags from being saved.
		shownTable = TableDefinition.TableKind.Unassigned;
		grid.SuspendLayout();
		grid.Rows.Clear();
		grid.Columns.Clear();
		for (int i = 0; i < PartsLibrary.CountPartColumns(); i++)
		{
			DataGridViewColumn column = new DataGridViewTextBoxColumn();
			column.HeaderText = PartsLibrary.GetColumnTitle((PartsLibrary.PartColumn)i);
			column.Width = (PartsLibrary.PartColumn)i == PartsLibrary.PartColumn.Description ? 200 : 120;
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
			grid.Columns.Add(column);
		}
		for (int i = 0; i < PartsLibrary.PartsList.Count; i++)
		{
			Part2 part = PartsLibrary.PartsList[i];
			// In PartColumn order: Id, Description, SourceReference, Environment, Quality, FailureDataType,
			// FailureRate, Unavailability, Mttr, Vendor, Type, Packaging, RatedVoltage, RatedPower,
			// FailureDataFormat, FailureDataValue, SourceCategoryColumn.
			int row = grid.Rows.Add(part.Id, part.Caption, part.Formula, part.Owner, part.Notes, Part2.RateKindName(part.DataFlag), part.BaseRate, part.Eta, part.Beta, part.Unit, part.Reference, part.Category, part.GroupName, part.Status, part.Author, part.Version, part.Source);
			// The Tag holds the part's index in PartsList.
			grid.Rows[row].Tag = i;
		}
		grid.ResumeLayout();
	}

	/// <summary>A cell's value as GridLayout's filter reads it: text, whole number, date or number, or a check mark.</summary>
	private static object GetCellText(TableDefinition table, int column, FaultTreeModel project, ObjectSlot slot)
	{
		// The slot's Index, Row and Column select the object, group and item whose value is read.
		PropertyValue value = table.GetCellValue(project, slot.Index, slot.Row, slot.Column, column);
		AnalysisOptions options = table.GetColumn(column);
		if (options.DataType == TableDefinition.ColumnDataType.String)
		{
			return value.Label;
		}
		if (options.DataType == TableDefinition.ColumnDataType.Integer)
		{
			// Integer columns show the stored label when one exists or the column options call for
			// it; otherwise the number is formatted.
			if (options.RecalculateOnOpen || options.SampleSize > 0 || value.Label.Length > 0)
			{
				return value.Label;
			}
			return ValueConverter.FormatInteger(value.Number);
		}
		if (options.DataType == TableDefinition.ColumnDataType.Double)
		{
			// ApplyDefaults makes a double column display as a date and time instead of a number.
			if (options.ApplyDefaults)
			{
				return ValueConverter.FormatDateTime(value.Amount);
			}
			return ValueConverter.FormatNumberWithSettings(value.Amount, true);
		}
		// Every other data type is shown as its active flag, which the check box columns expect.
		return value.IsActive;
	}

	public static void RefreshAll()
	{
		ChangeNotifier.RefreshGrids();
	}

	public static void Refresh()
	{
		ChangeNotifier.RefreshGrids();
	}

	public static void UpdateAllReliabilityTables()
	{
		ChangeNotifier.RefreshGrids();
	}

	// ---- notifications ----

	private static void Changed(bool showsChange)
	{
		// Changes the grid does not show are dropped without marking a refresh as pending.
		if (!showsChange)
		{
			return;
		}
		if (isSuspended)
		{
			isPending = true;
			return;
		}
		ChangeNotifier.RefreshGrids();
	}

	private static bool Shows(FaultTreeModel.ObjectType objectType)
	{
		// Matches only when the table now shown lists objects of the given type.
		TableDefinition table = ProjectDataManager.FindTableByKind(shownTable);
		return table != null && table.ObjectKind == objectType;
	}

	public static void NotifyAll()
	{
		ChangeNotifier.Changed(true);
	}

	public static void Notify()
	{
		ChangeNotifier.Changed(true);
	}

	public static void NotifyChanged()
	{
		ChangeNotifier.Changed(true);
	}

	public static void NotifyProjectChanged()
	{
		ChangeNotifier.Changed(true);
	}

	public static void NotifyResultsChanged()
	{
		ChangeNotifier.Changed(true);
	}

	public static void NotifyGridLayoutChanged()
	{
		// Only replaces the filter table; the grid is not refilled here.
		FilterTable = new DataTable();
	}

	public static void NotifyChanged(FaultTreeModel.ObjectType objectType)
	{
		ChangeNotifier.Changed(ChangeNotifier.Shows(objectType));
	}

	public static void NotifyTypeChanged(FaultTreeModel.ObjectType objectType)
	{
		ChangeNotifier.NotifyChanged(objectType);
	}

	public static void NotifyObjectChanged(FaultTreeModel.ObjectType objectType)
	{
		ChangeNotifier.NotifyChanged(objectType);
	}

	public static void NotifyObjectTypeChanged(FaultTreeModel.ObjectType objectType)
	{
		ChangeNotifier.NotifyChanged(objectType);
	}

	public static void NotifyObjectsChanged(FaultTreeModel.ObjectType objectType)
	{
		ChangeNotifier.NotifyChanged(objectType);
	}

	public static void NotifyObjectAdded(FaultTreeModel.ObjectType objectType)
	{
		ChangeNotifier.NotifyChanged(objectType);
	}

	public static void NotifyObjectChanged(ObjectSlot slot)
	{
		// Matching is by the slot's object kind alone, so a change to any object of the shown type
		// refills the whole grid.
		ChangeNotifier.NotifyChanged(slot.Kind);
	}

	public static void NotifyTableChanged(TableDefinition.TableKind tableKind)
	{
		// Table-level notifications refresh only when that exact table is the one shown.
		ChangeNotifier.Changed(tableKind == shownTable);
	}

	// ---- selection ----

	private static DataGridView FocusedGrid()
	{
		// The secondary grid wins only while it holds the focus; otherwise the primary grid is
		// used.
		if (secondaryGrid != null && secondaryGrid.ContainsFocus)
		{
			return secondaryGrid;
		}
		return primaryGrid;
	}

	/// <summary>True when a grid has the focus.</summary>
	public static bool HasFocus()
	{
		return primaryGrid != null && primaryGrid.ContainsFocus || secondaryGrid != null && secondaryGrid.ContainsFocus;
	}

	/// <summary>The objects of the selected rows of the focused grid.</summary>
	public static SlotList GetSelectionList()
	{
		SlotList selection = new SlotList();
		DataGridView grid = ChangeNotifier.FocusedGrid();
		if (grid == null)
		{
			return selection;
		}
		// Rows whose Tag is not an ObjectSlot are skipped; each copy sets group and item to -1, so
		// the list names whole objects.
		for (int i = grid.SelectedRows.Count - 1; i >= 0; i--)
		{
			ObjectSlot slot = grid.SelectedRows[i].Tag as ObjectSlot;
			if (slot != null)
			{
				selection.Add(new ObjectSlot(slot.Kind, slot.Target, slot.Index, -1, -1));
			}
		}
		return selection;
	}

	/// <summary>The grid's current row, or -1.</summary>
	public static int GetCurrentRow()
	{
		// Only the primary grid is consulted, whichever grid has the focus.
		if (primaryGrid == null || primaryGrid.CurrentCell == null)
		{
			return -1;
		}
		return primaryGrid.CurrentCell.RowIndex;
	}

	/// <summary>Clears the grid's selection.</summary>
	public static void ClearSelection()
	{
		if (primaryGrid != null)
		{
			primaryGrid.ClearSelection();
		}
	}

	// ---- grid events ----

	private static void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		DataGridView grid = (DataGridView)sender;
		// Header cells report a row index of -1 and are ignored.
		if (e.RowIndex < 0 || e.RowIndex >= grid.Rows.Count)
		{
			return;
		}
		ObjectSlot slot = grid.Rows[e.RowIndex].Tag as ObjectSlot;
		if (slot != null && DiagramRenderer.ParentForm != null)
		{
			// Group and item are set to -1, so the editor opens on the owning object rather than
			// on the entry.
			DiagramRenderer.ParentForm.EditObject(new ObjectSlot(slot.Kind, slot.Target, slot.Index, -1, -1));
		}
	}

	/// <summary>Keeps a column width the user drags in the table's layout.</summary>
	private static void grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
	{
		TableDefinition table = ProjectDataManager.FindTableByKind(shownTable);
		// Columns without an int Tag, such as the parts columns, have no table column, so their
		// widths are not stored.
		if (table == null || !(e.Column.Tag is int))
		{
			return;
		}
		// The current layout index is clamped into range; an index of 5 with three layouts uses
		// layout 2.
		GridLayout layout = table.GetGridLayout(Math.Max(0, Math.Min(table.CurrentLayoutIndex, table.GetLayoutCount() - 1)));
		for (int i = 0; i < layout.noVisibleColumns; i++)
		{
			// Each layout entry for that table column takes the new width, so the dragged width
			// survives the next refill.
			if (layout.visibleColumns[i].index == (int)e.Column.Tag)
			{
				layout.visibleColumns[i].width = e.Column.Width;
			}
		}
	}

	/// <summary>
	/// The grid's menu: the module's tables (the checked one is shown), the shown table's layouts,
	/// its layout, sort and statistics dialogs.
	/// </summary>
	private static void gridContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		ContextMenuStrip menu = (ContextMenuStrip)sender;
		// The menu is rebuilt each time it opens so that it matches the current module and table.
		menu.Items.Clear();
		ModuleLicense.ModuleKind module = ModuleLicense.GetActiveModule();
		TableDefinition.TableKind active = ChangeNotifier.GetTableKind(module);
		// Every table kind is tried by number, and those that are visible and belong to the module
		// are listed.
		for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
		{
			TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
			if (table != null && !table.IsHidden && table.BelongsToModule(module))
			{
				ToolStripMenuItem item = new ToolStripMenuItem(Translator.Translate(table.Description));
				item.Tag = table.Kind;
				item.Checked = table.Kind == active;
				item.Click += new EventHandler(ChangeNotifier.tableMenuItem_Click);
				menu.Items.Add(item);
			}
		}
		menu.Items.Add(new ToolStripSeparator());
		// The shown table's layouts (the checked one is used), when it has more than its default.
		TableDefinition shown = ProjectDataManager.FindTableByKind(active);
		// The condition stops at once when no table is shown or it has only one layout, so no
		// layout choices appear then.
		for (int i = 0; shown != null && shown.GetLayoutCount() > 1 && i < shown.GetLayoutCount(); i++)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(shown.GetGridLayout(i).LayoutId);
			item.Tag = i;
			item.Checked = i == shown.SelectedLayoutIndex;
			item.Click += new EventHandler(ChangeNotifier.layoutChoiceMenuItem_Click);
			menu.Items.Add(item);
		}
		menu.Items.Add(Translator.Translate("Grid Layout..."), null, new EventHandler(ChangeNotifier.layoutMenuItem_Click));
		menu.Items.Add(Translator.Translate("Sort..."), null, new EventHandler(ChangeNotifier.sortMenuItem_Click));
		menu.Items.Add(Translator.Translate("Statistics..."), null, new EventHandler(ChangeNotifier.statisticsMenuItem_Click));
		// Opening can arrive cancelled when the strip was empty beforehand; clearing the flag lets
		// the newly built menu show.
		e.Cancel = false;
	}

	private static void tableMenuItem_Click(object sender, EventArgs e)
	{
		// The chosen table is stored for the active module and the grid is refilled at once.
		ChangeNotifier.SetActiveTable(ModuleLicense.GetActiveModule(), (TableDefinition.TableKind)((ToolStripMenuItem)sender).Tag);
		ChangeNotifier.RefreshGrids();
	}

	private static void layoutChoiceMenuItem_Click(object sender, EventArgs e)
	{
		// The chosen layout becomes the selected layout of the module's table before the grid is
		// refilled.
		ProjectDataManager.FindTableByKind(ChangeNotifier.GetTableKind(ModuleLicense.GetActiveModule())).SelectedLayoutIndex = (int)((ToolStripMenuItem)sender).Tag;
		ChangeNotifier.RefreshGrids();
	}

	private static void layoutMenuItem_Click(object sender, EventArgs e)
	{
		new GridLayoutForm(GridLayoutForm.InitialTab.General).ShowDialog(DiagramRenderer.ParentForm);
	}

	private static void sortMenuItem_Click(object sender, EventArgs e)
	{
		new SortForm().ShowDialog(DiagramRenderer.ParentForm);
	}

	private static void statisticsMenuItem_Click(object sender, EventArgs e)
	{
		// The statistics dialog reads the primary grid, whose column Tags hold the table column
		// indexes.
		new GridStatisticsForm(primaryGrid).ShowDialog(DiagramRenderer.ParentForm);
	}
}
