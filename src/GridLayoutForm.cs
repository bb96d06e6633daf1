/*
 * Edits one grid layout in a tabbed dialog: visible columns and widths, filter conditions and a
 * where clause, sort keys, and row formatting. The layout is the current one of the table tied to
 * the active module. Static helpers also remove, restore, export and import layouts across all
 * tables. The constructor takes working copies of the current layout and of the application
 * settings, and event handlers change only these copies. UpdateControls(part) redraws the group of
 * controls named by a part number. ApplyChanges validates the copies, writes them back to the
 * table's layout and the global settings, then asks the grid to refresh, so Cancel leaves
 * everything as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

class GridLayoutForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Selects which tab GridLayoutForm_Load opens on; any value other than Filter or Sort falls
	/// back to General.
	/// </summary>
	public enum InitialTab
	{
		General = 0,
		Filter = 1,
		Sort = 2
	}

	/// <summary>
	/// Set by the constructor and read once in GridLayoutForm_Load.
	/// </summary>
	public InitialTab StartTab;

	/// <summary>
	/// Working copy of the table's current layout; every edit lands here, and only ApplyChanges
	/// copies it back into the table.
	/// </summary>
	private ReliabilityWorkbench.GridLayout gridLayout;

	/// <summary>
	/// Working copy of the global settings, holding the wrap and auto-size flags shared by all
	/// layouts; written back to StartupSettings.Settings only on a successful apply.
	/// </summary>
	private ReliabilityWorkbench.ApplicationSettings settings;

	/// <summary>
	/// Table belonging to the active module; source of column names, column options and the stored
	/// layouts.
	/// </summary>
	private TableDefinition tableDefinition;

	/// <summary>
	/// Position in gridLayout.visibleColumns, not a table column index, whose width the width box
	/// edits, or -1 when no single column is chosen. It starts at 0, so the first visible column is
	/// highlighted when the form opens.
	/// </summary>
	private int selectedColumn;

	private TableDefinition.TableKind tableKind;

	/// <summary>
	/// Project passed to GetColumnName when building captions for the lists, combos and menu.
	/// </summary>
	private FaultTreeModel project;

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.TabControl tabControl;

	private System.Windows.Forms.TabPage generalTabPage;

	private System.Windows.Forms.Label widthLabel;

	private System.Windows.Forms.TextBox width;

	private System.Windows.Forms.Button cancel;

	private System.Windows.Forms.Button okButton;

	private System.Windows.Forms.Button right;

	private System.Windows.Forms.Button left;

	private System.Windows.Forms.Button down;

	private System.Windows.Forms.Button upButton;

	private System.Windows.Forms.Label hiddenLabel;

	private System.Windows.Forms.Label visibleLabel;

	private System.Windows.Forms.ListView hiddenList;

	private System.Windows.Forms.ColumnHeader hiddenColumnHeader;

	private System.Windows.Forms.ListView visibleList;

	private System.Windows.Forms.ColumnHeader visibleColumnHeader;

	private System.Windows.Forms.ColumnHeader widthColumnHeader;

	private System.Windows.Forms.TextBox id;

	private System.Windows.Forms.Label idLabel;

	private System.Windows.Forms.TabPage filterTabPage;

	private System.Windows.Forms.GroupBox groupBox2;

	private System.Windows.Forms.Label value22Label;

	private System.Windows.Forms.Label value21Label;

	private System.Windows.Forms.TextBox value22;

	private System.Windows.Forms.ComboBox operation22;

	private System.Windows.Forms.ComboBox logic2;

	private System.Windows.Forms.TextBox value21;

	private System.Windows.Forms.ComboBox operation21;

	private System.Windows.Forms.Label column2Label;

	private System.Windows.Forms.ComboBox column2;

	private System.Windows.Forms.CheckBox treeSelection;

	private System.Windows.Forms.GroupBox groupBox1;

	private System.Windows.Forms.Label value12Label;

	private System.Windows.Forms.Label value11Label;

	private System.Windows.Forms.TextBox value12;

	private System.Windows.Forms.ComboBox operation12;

	private System.Windows.Forms.ComboBox logic1;

	private System.Windows.Forms.TextBox value11;

	private System.Windows.Forms.ComboBox operation11;

	private System.Windows.Forms.Label column1Label;

	private System.Windows.Forms.ComboBox column1;

	private System.Windows.Forms.Button applyButton;

	private System.Windows.Forms.Button clearButton;

	private System.Windows.Forms.TabPage sortTabPage;

	private System.Windows.Forms.GroupBox groupBox3;

	private System.Windows.Forms.RadioButton descending3;

	private System.Windows.Forms.RadioButton ascending3;

	private System.Windows.Forms.ComboBox sortColumn3;

	private System.Windows.Forms.GroupBox groupBox4;

	private System.Windows.Forms.RadioButton descending2;

	private System.Windows.Forms.RadioButton ascending2;

	private System.Windows.Forms.ComboBox sortColumn2;

	private System.Windows.Forms.GroupBox groupBox5;

	private System.Windows.Forms.RadioButton descending1;

	private System.Windows.Forms.RadioButton ascending1;

	private System.Windows.Forms.ComboBox sortColumn1;

	private System.Windows.Forms.Button exportButton;

	private System.Windows.Forms.Button reset;

	private System.Windows.Forms.CheckBox wrapText;

	private System.Windows.Forms.GroupBox groupBox6;

	private System.Windows.Forms.CheckBox autoLayout;

	private System.Windows.Forms.Label label1;

	private System.Windows.Forms.TextBox height;

	private System.Windows.Forms.CheckBox alphaNumeric1;

	private System.Windows.Forms.CheckBox alphaNumeric3;

	private System.Windows.Forms.CheckBox alphaNumeric2;

	private System.Windows.Forms.ComboBox rowRestriction;

	private System.Windows.Forms.Label rowRestrictionLabel;

	private System.Windows.Forms.Label label3;

	private System.Windows.Forms.Label label2;

	private System.Windows.Forms.TextBox whereClause;

	/// <summary>
	/// Filled by UpdateControls part 27 with one item per table column; clicking an item inserts
	/// its text into whereClause.
	/// </summary>
	private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

	/// <summary>
	/// Needs a current project and active module, because it resolves the table from the active
	/// module and copies its current layout. The working layout is a new object filled with Set, so
	/// edits do not touch the table until ApplyChanges.
	/// </summary>
	public GridLayoutForm(InitialTab initialTab)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		StartTab = initialTab;
		tableKind = ChangeNotifier.GetTableKind(ModuleLicense.GetActiveModule());
		tableDefinition = ProjectDataManager.FindTableByKind(tableKind);
		ReliabilityWorkbench.GridLayout currentLayout = tableDefinition.GetGridLayout(tableDefinition.CurrentLayoutIndex);
		gridLayout = new ReliabilityWorkbench.GridLayout();
		gridLayout.Set(currentLayout);
		// The default flag gets its own assignment after Set. UpdateControls part 0 reads it to
		// hide Reset for user layouts and to lock the ID of default ones.
		gridLayout.defaultLayout = currentLayout.defaultLayout;
		settings = new ReliabilityWorkbench.ApplicationSettings();
		settings.Set(StartupSettings.Settings);
		project = StartupManager.GetCurrentProject();
	}

	/// <summary>
	/// Fills every control group with part 0 before selecting the start tab, so the tab shown
	/// already holds the layout's values.
	/// </summary>
	private void GridLayoutForm_Load(object sender, System.EventArgs e)
	{
		UpdateControls(0);
		if (StartTab == InitialTab.Filter)
		{
			tabControl.SelectedTab = filterTabPage;
		}
		else if (StartTab == InitialTab.Sort)
		{
			tabControl.SelectedTab = sortTabPage;
		}
		else
		{
			tabControl.SelectedTab = generalTabPage;
		}
	}

	/// <summary>
	/// Redraws one control group from gridLayout and settings: 0 all, 1 ID, 2 visible list, 3 width
	/// box, 4 hidden list, 6 filter enabling, 8 and 9 filter columns, 10 to 13 filter operations,
	/// 14 and 15 filter logic, 16 filter values, 17 to 19 sort columns, 20 sort direction and
	/// alphanumeric flags, 21 shared formatting, 22 row height, 23 and 24 row restriction items and
	/// visibility, 25 where clause, 27 column menu. Numbers with no branch, such as 5, 7 or 26,
	/// change nothing.
	/// </summary>
	private void UpdateControls(int part)
	{
		if (part == 0)
		{
			// Reset needs a built-in default to return to. A default layout keeps its ID locked
			// because reset_Click finds the default by that ID.
			if (!gridLayout.defaultLayout)
			{
				reset.Visible = false;
			}
			if (gridLayout.defaultLayout)
			{
				id.Enabled = false;
			}
			base.Text = "Grid Layout Options for " + tableDefinition.Caption;
		}
		if (part == 0 || part == 1)
		{
			id.Text = gridLayout.LayoutId;
		}
		if (part == 0 || part == 2)
		{
			visibleList.BeginUpdate();
			visibleList.Items.Clear();
			// Each row's Tag is its position in visibleColumns, which the width, up and down
			// handlers rely on, and the width goes in the second sub-item. Row selectedColumn is
			// re-selected so a rebuild keeps the highlight.
			for (int i = 0; i < gridLayout.noVisibleColumns; i++)
			{
				string text = tableDefinition.GetColumnName(project, gridLayout.visibleColumns[i].index);
				System.Windows.Forms.ListViewItem listViewItem = visibleList.Items.Add(text);
				listViewItem.ToolTipText = tableDefinition.GetColumnTooltip(gridLayout.visibleColumns[i].index);
				listViewItem.Tag = i;
				listViewItem.SubItems.Add(gridLayout.visibleColumns[i].width.ToString());
				if (i == selectedColumn)
				{
					listViewItem.Selected = true;
				}
			}
			visibleList.EndUpdate();
		}
		if (part == 0 || part == 3)
		{
			// The range check also covers -1 and a position left stale after columns were removed;
			// the box is disabled instead of indexing past the array.
			if (selectedColumn > -1 && selectedColumn < gridLayout.noVisibleColumns)
			{
				width.Text = gridLayout.visibleColumns[selectedColumn].width.ToString();
				width.Enabled = true;
				widthLabel.Enabled = true;
			}
			else
			{
				width.Text = "";
				width.Enabled = false;
				widthLabel.Enabled = false;
			}
		}
		if (part == 0 || part == 4)
		{
			hiddenList.BeginUpdate();
			hiddenList.Items.Clear();
			// Lists every table column that has neither LogWarnings nor IncludeCharts set and is
			// not already visible. Tag holds the table column index because the designer sorts
			// this list by text, so row order no longer matches column order.
			for (int j = 0; j < tableDefinition.ColumnCount; j++)
			{
				AnalysisOptions obj = tableDefinition.GetColumnOptions(j);
				if (!obj.LogWarnings && !obj.IncludeCharts)
				{
					int num;
					// Linear search of the visible columns; num reaching noVisibleColumns means
					// column j is hidden.
					for (num = 0; num < gridLayout.noVisibleColumns && gridLayout.visibleColumns[num].index != j; num++)
					{
					}
					if (num >= gridLayout.noVisibleColumns)
					{
						string text2 = tableDefinition.GetColumnName(project, j);
						System.Windows.Forms.ListViewItem listViewItem2 = hiddenList.Items.Add(text2);
						listViewItem2.ToolTipText = tableDefinition.GetColumnTooltip(j);
						listViewItem2.Tag = j;
					}
				}
			}
			hiddenList.EndUpdate();
		}
		if (part == 0 || part == 6)
		{
			// Filter 1's second operation and value are enabled only while filter1Logic is not its
			// zero value.
			if (gridLayout.filterProperties.filter1Logic != 0)
			{
				operation12.Enabled = true;
				value12.Enabled = true;
				value12Label.Enabled = true;
			}
			else
			{
				operation12.Enabled = false;
				value12.Enabled = false;
				value12Label.Enabled = false;
			}
			// Filter 2's second condition needs both a chosen column (-1 is the not-set entry) and
			// a nonzero logic value.
			if (gridLayout.filterProperties.filter2Logic != 0 && gridLayout.filterProperties.filter2ColumnIndex != -1)
			{
				operation22.Enabled = true;
				value22.Enabled = true;
				value22Label.Enabled = true;
			}
			else
			{
				operation22.Enabled = false;
				value22.Enabled = false;
				value22Label.Enabled = false;
			}
			// Without a column for filter 2, its logic and first condition are disabled as well.
			if (gridLayout.filterProperties.filter2ColumnIndex != -1)
			{
				logic2.Enabled = true;
				operation21.Enabled = true;
				value21.Enabled = true;
				value21Label.Enabled = true;
			}
			else
			{
				logic2.Enabled = false;
				operation21.Enabled = false;
				value21.Enabled = false;
				value21Label.Enabled = false;
			}
		}
		// column1 offers only real columns, without the not-set entry that column2 and the sort
		// combos start with. The combo is Sorted, so the stored column is matched by Tag after
		// filling; if nothing matches, Items.Clear has already left the selection empty.
		if (part == 0 || part == 8)
		{
			column1.BeginUpdate();
			column1.Items.Clear();
			for (int k = 0; k < tableDefinition.ColumnCount; k++)
			{
				AnalysisOptions obj2 = tableDefinition.GetColumnOptions(k);
				if (!obj2.LogWarnings && !obj2.IncludeCharts)
				{
					TaggedItem value = new TaggedItem(tableDefinition.GetColumnName(project, k), k);
					column1.Items.Add(value);
				}
			}
			for (int num2 = 0; num2 < column1.Items.Count; num2++)
			{
				TaggedItem obj3 = (TaggedItem)column1.Items[num2];
				if (gridLayout.filterProperties.filter1ColumnIndex == (int)obj3.Tag)
				{
					column1.SelectedIndex = num2;
					break;
				}
			}
			column1.EndUpdate();
		}
		if (part == 0 || part == 9)
		{
			column2.BeginUpdate();
			column2.Items.Clear();
			// The not-set entry carries Tag -1, matching filter2ColumnIndex -1. Picking it
			// disables the rest of filter 2 through column2_SelectedIndexChanged.
			TaggedItem value2 = new TaggedItem(ValueConverter.GetNotSetLabel(), -1);
			column2.Items.Add(value2);
			for (int l = 0; l < tableDefinition.ColumnCount; l++)
			{
				AnalysisOptions obj4 = tableDefinition.GetColumnOptions(l);
				if (!obj4.LogWarnings && !obj4.IncludeCharts)
				{
					TaggedItem value3 = new TaggedItem(tableDefinition.GetColumnName(project, l), l);
					column2.Items.Add(value3);
				}
			}
			for (int num3 = 0; num3 < column2.Items.Count; num3++)
			{
				TaggedItem obj5 = (TaggedItem)column2.Items[num3];
				if (gridLayout.filterProperties.filter2ColumnIndex == (int)obj5.Tag)
				{
					column2.SelectedIndex = num3;
					break;
				}
			}
			column2.EndUpdate();
		}
		if (part == 0 || part == 10)
		{
			operation11.BeginUpdate();
			operation11.Items.Clear();
			// Items are added in enum order 0..N-1, so a combo index equals the Operation value,
			// which ApplyChanges relies on when it casts SelectedIndex back. The current value is
			// found by its text; FindStringExact returns -1 when absent, leaving no selection.
			for (int m = 0; m < ReliabilityWorkbench.FilterProperties.GetNoOperations(); m++)
			{
				operation11.Items.Add(ReliabilityWorkbench.FilterProperties.GetOperationText((ReliabilityWorkbench.FilterProperties.Operation)m));
			}
			int selectedIndex = operation11.FindStringExact(ReliabilityWorkbench.FilterProperties.GetOperationText(gridLayout.filterProperties.filter1Operation1));
			operation11.SelectedIndex = selectedIndex;
			operation11.EndUpdate();
		}
		if (part == 0 || part == 11)
		{
			operation12.BeginUpdate();
			operation12.Items.Clear();
			for (int n = 0; n < ReliabilityWorkbench.FilterProperties.GetNoOperations(); n++)
			{
				operation12.Items.Add(ReliabilityWorkbench.FilterProperties.GetOperationText((ReliabilityWorkbench.FilterProperties.Operation)n));
			}
			int selectedIndex2 = operation12.FindStringExact(ReliabilityWorkbench.FilterProperties.GetOperationText(gridLayout.filterProperties.filter1Operation2));
			operation12.SelectedIndex = selectedIndex2;
			operation12.EndUpdate();
		}
		if (part == 0 || part == 12)
		{
			operation21.BeginUpdate();
			operation21.Items.Clear();
			for (int num4 = 0; num4 < ReliabilityWorkbench.FilterProperties.GetNoOperations(); num4++)
			{
				operation21.Items.Add(ReliabilityWorkbench.FilterProperties.GetOperationText((ReliabilityWorkbench.FilterProperties.Operation)num4));
			}
			int selectedIndex3 = operation21.FindStringExact(ReliabilityWorkbench.FilterProperties.GetOperationText(gridLayout.filterProperties.filter2Operation1));
			operation21.SelectedIndex = selectedIndex3;
			operation21.EndUpdate();
		}
		if (part == 0 || part == 13)
		{
			operation22.BeginUpdate();
			operation22.Items.Clear();
			for (int num5 = 0; num5 < ReliabilityWorkbench.FilterProperties.GetNoOperations(); num5++)
			{
				operation22.Items.Add(ReliabilityWorkbench.FilterProperties.GetOperationText((ReliabilityWorkbench.FilterProperties.Operation)num5));
			}
			int selectedIndex4 = operation22.FindStringExact(ReliabilityWorkbench.FilterProperties.GetOperationText(gridLayout.filterProperties.filter2Operation2));
			operation22.SelectedIndex = selectedIndex4;
			operation22.EndUpdate();
		}
		if (part == 0 || part == 14)
		{
			logic1.BeginUpdate();
			logic1.Items.Clear();
			// Same enum-order rule as the operation combos. Setting SelectedIndex fires
			// logic1_SelectedIndexChanged, which writes the same value back and refreshes part 6.
			for (int num6 = 0; num6 < ReliabilityWorkbench.FilterProperties.GetNoLogics(); num6++)
			{
				logic1.Items.Add(ReliabilityWorkbench.FilterProperties.GetLogicText((ReliabilityWorkbench.FilterProperties.Logic)num6));
			}
			int selectedIndex5 = logic1.FindStringExact(ReliabilityWorkbench.FilterProperties.GetLogicText(gridLayout.filterProperties.filter1Logic));
			logic1.SelectedIndex = selectedIndex5;
			logic1.EndUpdate();
		}
		if (part == 0 || part == 15)
		{
			logic2.BeginUpdate();
			logic2.Items.Clear();
			for (int num7 = 0; num7 < ReliabilityWorkbench.FilterProperties.GetNoLogics(); num7++)
			{
				logic2.Items.Add(ReliabilityWorkbench.FilterProperties.GetLogicText((ReliabilityWorkbench.FilterProperties.Logic)num7));
			}
			int selectedIndex6 = logic2.FindStringExact(ReliabilityWorkbench.FilterProperties.GetLogicText(gridLayout.filterProperties.filter2Logic));
			logic2.SelectedIndex = selectedIndex6;
			logic2.EndUpdate();
		}
		if (part == 0 || part == 16)
		{
			treeSelection.Checked = gridLayout.filterProperties.byTreeControlSelection;
			value11.Text = gridLayout.filterProperties.filter1Value1;
			value12.Text = gridLayout.filterProperties.filter1Value2;
			value21.Text = gridLayout.filterProperties.filter2Value1;
			value22.Text = gridLayout.filterProperties.filter2Value2;
		}
		if (part == 0 || part == 17)
		{
			sortColumn1.BeginUpdate();
			sortColumn1.Items.Clear();
			// All three sort keys start with the not-set entry (Tag -1), so a level can be left
			// unused.
			TaggedItem value4 = new TaggedItem(ValueConverter.GetNotSetLabel(), -1);
			sortColumn1.Items.Add(value4);
			for (int num8 = 0; num8 < tableDefinition.ColumnCount; num8++)
			{
				AnalysisOptions obj6 = tableDefinition.GetColumnOptions(num8);
				if (!obj6.LogWarnings && !obj6.IncludeCharts)
				{
					TaggedItem value5 = new TaggedItem(tableDefinition.GetColumnName(project, num8), num8);
					sortColumn1.Items.Add(value5);
				}
			}
			for (int num9 = 0; num9 < sortColumn1.Items.Count; num9++)
			{
				TaggedItem obj7 = (TaggedItem)sortColumn1.Items[num9];
				if (gridLayout.sortProperties.columnIndex1 == (int)obj7.Tag)
				{
					sortColumn1.SelectedIndex = num9;
					break;
				}
			}
			sortColumn1.EndUpdate();
		}
		if (part == 0 || part == 18)
		{
			sortColumn2.BeginUpdate();
			sortColumn2.Items.Clear();
			TaggedItem value6 = new TaggedItem(ValueConverter.GetNotSetLabel(), -1);
			sortColumn2.Items.Add(value6);
			for (int num10 = 0; num10 < tableDefinition.ColumnCount; num10++)
			{
				AnalysisOptions obj8 = tableDefinition.GetColumnOptions(num10);
				if (!obj8.LogWarnings && !obj8.IncludeCharts)
				{
					TaggedItem value7 = new TaggedItem(tableDefinition.GetColumnName(project, num10), num10);
					sortColumn2.Items.Add(value7);
				}
			}
			for (int num11 = 0; num11 < sortColumn2.Items.Count; num11++)
			{
				TaggedItem obj9 = (TaggedItem)sortColumn2.Items[num11];
				if (gridLayout.sortProperties.columnIndex2 == (int)obj9.Tag)
				{
					sortColumn2.SelectedIndex = num11;
					break;
				}
			}
			sortColumn2.EndUpdate();
		}
		if (part == 0 || part == 19)
		{
			sortColumn3.BeginUpdate();
			sortColumn3.Items.Clear();
			TaggedItem value8 = new TaggedItem(ValueConverter.GetNotSetLabel(), -1);
			sortColumn3.Items.Add(value8);
			for (int num12 = 0; num12 < tableDefinition.ColumnCount; num12++)
			{
				AnalysisOptions obj10 = tableDefinition.GetColumnOptions(num12);
				if (!obj10.LogWarnings && !obj10.IncludeCharts)
				{
					TaggedItem value9 = new TaggedItem(tableDefinition.GetColumnName(project, num12), num12);
					sortColumn3.Items.Add(value9);
				}
			}
			for (int num13 = 0; num13 < sortColumn3.Items.Count; num13++)
			{
				TaggedItem obj11 = (TaggedItem)sortColumn3.Items[num13];
				if (gridLayout.sortProperties.columnIndex3 == (int)obj11.Tag)
				{
					sortColumn3.SelectedIndex = num13;
					break;
				}
			}
			sortColumn3.EndUpdate();
		}
		if (part == 0 || part == 20)
		{
			// Each radio is checked only on an exact match, so a method that is neither ascending
			// nor descending leaves both unchecked. ApplyChanges then keeps the stored method.
			if (gridLayout.sortProperties.method1 == ReliabilityWorkbench.Sorter.SortMethod.ASCENDING)
			{
				ascending1.Checked = true;
			}
			else
			{
				ascending1.Checked = false;
			}
			if (gridLayout.sortProperties.method1 == ReliabilityWorkbench.Sorter.SortMethod.DESCENDING)
			{
				descending1.Checked = true;
			}
			else
			{
				descending1.Checked = false;
			}
			if (gridLayout.sortProperties.method2 == ReliabilityWorkbench.Sorter.SortMethod.ASCENDING)
			{
				ascending2.Checked = true;
			}
			else
			{
				ascending2.Checked = false;
			}
			if (gridLayout.sortProperties.method2 == ReliabilityWorkbench.Sorter.SortMethod.DESCENDING)
			{
				descending2.Checked = true;
			}
			else
			{
				descending2.Checked = false;
			}
			if (gridLayout.sortProperties.method3 == ReliabilityWorkbench.Sorter.SortMethod.ASCENDING)
			{
				ascending3.Checked = true;
			}
			else
			{
				ascending3.Checked = false;
			}
			if (gridLayout.sortProperties.method3 == ReliabilityWorkbench.Sorter.SortMethod.DESCENDING)
			{
				descending3.Checked = true;
			}
			else
			{
				descending3.Checked = false;
			}
			alphaNumeric1.Checked = gridLayout.sortProperties.alphaNumeric1;
			alphaNumeric2.Checked = gridLayout.sortProperties.alphaNumeric2;
			alphaNumeric3.Checked = gridLayout.sortProperties.alphaNumeric3;
		}
		if (part == 0 || part == 21)
		{
			// These two flags come from the shared settings copy, not the layout, so they affect
			// all layouts, as the group box caption says.
			wrapText.Checked = settings.gridWrap;
			autoLayout.Checked = settings.gridAutoLayout;
		}
		if (part == 0 || part == 22)
		{
			// Shown as formatted text and read back with ValueConverter.ParseInt in ApplyChanges.
			height.Text = ValueConverter.FormatInteger(gridLayout.rowHeight);
		}
		if (part == 0 || part == 23)
		{
			rowRestriction.BeginUpdate();
			rowRestriction.Items.Clear();
			// Same enum-order rule: the combo index equals the RowRestriction value.
			for (int num14 = 0; num14 < ReliabilityWorkbench.FilterProperties.GetNoRowRestrictions(); num14++)
			{
				rowRestriction.Items.Add(ReliabilityWorkbench.FilterProperties.GetRowRestrictionText((ReliabilityWorkbench.FilterProperties.RowRestriction)num14));
			}
			int selectedIndex7 = rowRestriction.FindStringExact(ReliabilityWorkbench.FilterProperties.GetRowRestrictionText(gridLayout.filterProperties.rowRestriction));
			rowRestriction.SelectedIndex = selectedIndex7;
			rowRestriction.EndUpdate();
		}
		if (part == 0 || part == 24)
		{
			// The restriction combo keeps its items when hidden, and ApplyChanges writes its
			// selection back either way.
			if (tableDefinition.HasRowRestriction)
			{
				rowRestriction.Visible = true;
				rowRestrictionLabel.Visible = true;
			}
			else
			{
				rowRestriction.Visible = false;
				rowRestrictionLabel.Visible = false;
			}
		}
		if (part == 0 || part == 25)
		{
			whereClause.Text = gridLayout.filterProperties.whereClause;
		}
		if (part == 0 || part == 27)
		{
			// Unlike the other column lists, this menu includes every table column regardless of
			// LogWarnings or IncludeCharts.
			contextMenuStrip1.Items.Clear();
			string[] array = new string[tableDefinition.ColumnCount];
			string[] array2 = new string[tableDefinition.ColumnCount];
			for (int num15 = 0; num15 < tableDefinition.ColumnCount; num15++)
			{
				AnalysisOptions obj12 = tableDefinition.GetColumnOptions(num15);
				array[num15] = obj12.Name;
				array2[num15] = tableDefinition.GetColumnName(project, num15);
			}
			// Array.Sort with two arrays orders the option names and carries each caption along,
			// so item text and tooltip stay paired. Example: names B, A with captions Beta, Alpha
			// become A, B with Alpha, Beta.
			System.Array.Sort(array, array2);
			for (int num16 = 0; num16 < tableDefinition.ColumnCount; num16++)
			{
				System.Windows.Forms.ToolStripItem toolStripItem = contextMenuStrip1.Items.Add(array[num16]);
				toolStripItem.ToolTipText = array2[num16];
			}
		}
	}

	/// <summary>
	/// Applies without closing; on failure ApplyChanges has shown its message and the dialog stays
	/// as it was.
	/// </summary>
	private void applyButton_Click(object sender, System.EventArgs e)
	{
		ApplyChanges();
	}

	/// <summary>
	/// Copies the controls into gridLayout and settings. If the layout validates, it pushes both
	/// back to the table and global settings and tells the application to refresh. Returns false on
	/// a where-clause error, a duplicate ID or a failed Validate, having written nothing outside
	/// the form.
	/// </summary>
	private bool ApplyChanges()
	{
		// The where clause is checked first, so a syntax error stops the apply before any other
		// field is read. A non-empty string from ValidateWhereClause is the error text shown.
		gridLayout.filterProperties.whereClause = whereClause.Text.Trim();
		string text = gridLayout.ValidateWhereClause();
		if (text.Length > 0)
		{
			MessageHelper.ShowMessage(text, Translator.Translate("Where clause syntax error"), System.Windows.Forms.MessageBoxButtons.OK);
			return false;
		}
		gridLayout.LayoutId = id.Text.Trim();
		// FindGridLayout gives -1 when no layout has this ID. Finding the layout being edited is
		// allowed, so keeping the same ID is no clash. Example: editing layout 2 with an ID that
		// layout 0 uses stops here.
		int i = tableDefinition.FindGridLayout(gridLayout.LayoutId);
		if (i != -1 && tableDefinition.CurrentLayoutIndex != i)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
			return false;
		}
		// A null selection keeps the previously stored column index.
		if (column1.SelectedItem != null)
		{
			TaggedItem obj = (TaggedItem)column1.SelectedItem;
			gridLayout.filterProperties.filter1ColumnIndex = (int)obj.Tag;
		}
		// A negative index means nothing is chosen, and the stored operation is kept.
		if (operation11.SelectedIndex >= 0)
		{
			gridLayout.filterProperties.filter1Operation1 = (ReliabilityWorkbench.FilterProperties.Operation)operation11.SelectedIndex;
		}
		if (operation12.SelectedIndex >= 0)
		{
			gridLayout.filterProperties.filter1Operation2 = (ReliabilityWorkbench.FilterProperties.Operation)operation12.SelectedIndex;
		}
		if (operation21.SelectedIndex >= 0)
		{
			gridLayout.filterProperties.filter2Operation1 = (ReliabilityWorkbench.FilterProperties.Operation)operation21.SelectedIndex;
		}
		if (operation22.SelectedIndex >= 0)
		{
			gridLayout.filterProperties.filter2Operation2 = (ReliabilityWorkbench.FilterProperties.Operation)operation22.SelectedIndex;
		}
		gridLayout.filterProperties.filter1Value1 = value11.Text.Trim();
		gridLayout.filterProperties.filter1Value2 = value12.Text.Trim();
		gridLayout.filterProperties.filter2Value1 = value21.Text.Trim();
		gridLayout.filterProperties.filter2Value2 = value22.Text.Trim();
		gridLayout.filterProperties.byTreeControlSelection = treeSelection.Checked;
		if (rowRestriction.SelectedIndex >= 0)
		{
			gridLayout.filterProperties.rowRestriction = (ReliabilityWorkbench.FilterProperties.RowRestriction)rowRestriction.SelectedIndex;
		}
		// Sort columns are read from Tag, not index, because these combos are sorted by text; Tag
		// -1 stores the not-set choice.
		if (sortColumn1.SelectedItem != null)
		{
			TaggedItem obj2 = (TaggedItem)sortColumn1.SelectedItem;
			gridLayout.sortProperties.columnIndex1 = (int)obj2.Tag;
		}
		if (sortColumn2.SelectedItem != null)
		{
			TaggedItem obj3 = (TaggedItem)sortColumn2.SelectedItem;
			gridLayout.sortProperties.columnIndex2 = (int)obj3.Tag;
		}
		if (sortColumn3.SelectedItem != null)
		{
			TaggedItem obj4 = (TaggedItem)sortColumn3.SelectedItem;
			gridLayout.sortProperties.columnIndex3 = (int)obj4.Tag;
		}
		if (ascending1.Checked)
		{
			gridLayout.sortProperties.method1 = ReliabilityWorkbench.Sorter.SortMethod.ASCENDING;
		}
		else if (descending1.Checked)
		{
			gridLayout.sortProperties.method1 = ReliabilityWorkbench.Sorter.SortMethod.DESCENDING;
		}
		if (ascending2.Checked)
		{
			gridLayout.sortProperties.method2 = ReliabilityWorkbench.Sorter.SortMethod.ASCENDING;
		}
		else if (descending2.Checked)
		{
			gridLayout.sortProperties.method2 = ReliabilityWorkbench.Sorter.SortMethod.DESCENDING;
		}
		if (ascending3.Checked)
		{
			gridLayout.sortProperties.method3 = ReliabilityWorkbench.Sorter.SortMethod.ASCENDING;
		}
		else if (descending3.Checked)
		{
			gridLayout.sortProperties.method3 = ReliabilityWorkbench.Sorter.SortMethod.DESCENDING;
		}
		gridLayout.sortProperties.alphaNumeric1 = alphaNumeric1.Checked;
		gridLayout.sortProperties.alphaNumeric2 = alphaNumeric2.Checked;
		gridLayout.sortProperties.alphaNumeric3 = alphaNumeric3.Checked;
		settings.gridWrap = wrapText.Checked;
		settings.gridAutoLayout = autoLayout.Checked;
		// Whatever ParseInt returns for this text is stored; no range check happens in this
		// method.
		gridLayout.rowHeight = ValueConverter.ParseInt(height.Text);
		// Only a layout that passes Validate reaches the table. The table and settings are updated
		// before NotifyGridLayoutChanged and RefreshGrid, so both run against the applied values.
		if (gridLayout.Validate())
		{
			ReliabilityWorkbench.GridLayout target = tableDefinition.GetGridLayout(tableDefinition.CurrentLayoutIndex);
			target.Set(gridLayout);
			StartupSettings.Settings.Set(settings);
			ChangeNotifier.NotifyGridLayoutChanged();
			DiagramRenderer.ParentForm.RefreshGrid();
			return true;
		}
		return false;
	}

	/// <summary>
	/// The dialog closes only when the apply succeeds; otherwise it stays open for correction.
	/// </summary>
	private void okButton_Click(object sender, System.EventArgs e)
	{
		if (ApplyChanges())
		{
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}

	/// <summary>
	/// Width editing needs exactly one selected row, whose Tag is its position in visibleColumns.
	/// Several rows or none set selectedColumn to -1, which disables the box.
	/// </summary>
	private void visibleList_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (visibleList.SelectedItems.Count == 1)
		{
			selectedColumn = (int)visibleList.SelectedItems[0].Tag;
			UpdateControls(3);
		}
		else
		{
			selectedColumn = -1;
			UpdateControls(3);
		}
	}

	/// <summary>
	/// Writes the typed width straight into the working layout as the user types. Empty text, no
	/// single selection and an unchanged value are ignored; the last means nothing happens when
	/// UpdateControls part 3 sets the box itself. Example: typing 120 for position 2 with width 100
	/// stores 120 and updates that row's Width cell.
	/// </summary>
	private void width_TextChanged(object sender, System.EventArgs e)
	{
		int num = ValueConverter.ParseInt(width.Text.Trim());
		if (width.Text.Trim().Length <= 0 || selectedColumn <= -1 || selectedColumn >= gridLayout.noVisibleColumns || num == gridLayout.visibleColumns[selectedColumn].width)
		{
			return;
		}
		gridLayout.visibleColumns[selectedColumn].width = num;
		int i;
		// Finds the row whose Tag equals selectedColumn. Up and down swap row contents but never
		// Tags, so this is normally row selectedColumn itself.
		for (i = 0; i < visibleList.Items.Count && selectedColumn != (int)visibleList.Items[i].Tag; i++)
		{
		}
		if (i < visibleList.Items.Count)
		{
			visibleList.Items[i].SubItems[1].Text = num.ToString();
		}
	}

	/// <summary>
	/// Moves every selected visible column up one place, swapping it with the row above in
	/// visibleColumns and in the list's text, width and selection. Tags stay put, so each row's Tag
	/// still equals its position. Nothing happens if the top row is selected, which keeps a
	/// selected block together.
	/// </summary>
	private void upButton_Click(object sender, System.EventArgs e)
	{
		if (visibleList.Items.Count == 0 || visibleList.Items[0].Selected)
		{
			return;
		}
		bool flag = true;
		// Walking top-down moves a selected block as a unit: with A, B, C and B and C selected,
		// i=1 gives B, A, C and i=2 gives B, C, A.
		for (int i = 1; i < visibleList.Items.Count; i++)
		{
			if (visibleList.Items[i].Selected)
			{
				ReliabilityWorkbench.GridLayoutColumn gridLayoutColumn = gridLayout.visibleColumns[i - 1];
				gridLayout.visibleColumns[i - 1] = gridLayout.visibleColumns[i];
				gridLayout.visibleColumns[i] = gridLayoutColumn;
				string text = visibleList.Items[i - 1].Text;
				visibleList.Items[i - 1].Text = visibleList.Items[i].Text;
				visibleList.Items[i].Text = text;
				text = visibleList.Items[i - 1].SubItems[1].Text;
				visibleList.Items[i - 1].SubItems[1].Text = visibleList.Items[i].SubItems[1].Text;
				visibleList.Items[i].SubItems[1].Text = text;
				bool selected = visibleList.Items[i - 1].Selected;
				visibleList.Items[i - 1].Selected = visibleList.Items[i].Selected;
				visibleList.Items[i].Selected = selected;
				// Only the first moved row is scrolled into view.
				if (flag)
				{
					visibleList.Items[i - 1].EnsureVisible();
				}
				flag = false;
			}
		}
	}

	/// <summary>
	/// Mirror of upButton_Click: it stops if the bottom row is selected and walks bottom-up, so a
	/// selected block moves down as a unit.
	/// </summary>
	private void down_Click(object sender, System.EventArgs e)
	{
		if (visibleList.Items.Count == 0 || visibleList.Items[visibleList.Items.Count - 1].Selected)
		{
			return;
		}
		bool flag = true;
		for (int num = visibleList.Items.Count - 2; num >= 0; num--)
		{
			if (visibleList.Items[num].Selected)
			{
				ReliabilityWorkbench.GridLayoutColumn gridLayoutColumn = gridLayout.visibleColumns[num + 1];
				gridLayout.visibleColumns[num + 1] = gridLayout.visibleColumns[num];
				gridLayout.visibleColumns[num] = gridLayoutColumn;
				string text = visibleList.Items[num + 1].Text;
				visibleList.Items[num + 1].Text = visibleList.Items[num].Text;
				visibleList.Items[num].Text = text;
				text = visibleList.Items[num + 1].SubItems[1].Text;
				visibleList.Items[num + 1].SubItems[1].Text = visibleList.Items[num].SubItems[1].Text;
				visibleList.Items[num].SubItems[1].Text = text;
				bool selected = visibleList.Items[num + 1].Selected;
				visibleList.Items[num + 1].Selected = visibleList.Items[num].Selected;
				visibleList.Items[num].Selected = selected;
				if (flag)
				{
					// Scrolls to the lowest moved row, which is the first one handled.
					visibleList.Items[num + 1].EnsureVisible();
				}
				flag = false;
			}
		}
	}

	/// <summary>
	/// Appends every selected hidden column to the end of the visible columns, in hidden-list
	/// order. The array is rebuilt one entry longer per selected item. New entries get only the
	/// table column index; everything else comes from GridLayoutColumn's constructor. Example: 5
	/// visible and 2 selected gives 7 entries, the new ones at positions 5 and 6.
	/// </summary>
	private void left_Click(object sender, System.EventArgs e)
	{
		int num = 0;
		for (int i = 0; i < hiddenList.Items.Count; i++)
		{
			if (hiddenList.Items[i].Selected)
			{
				num++;
			}
		}
		ReliabilityWorkbench.GridLayoutColumn[] array = new ReliabilityWorkbench.GridLayoutColumn[gridLayout.noVisibleColumns + num];
		for (int j = 0; j < gridLayout.noVisibleColumns; j++)
		{
			array[j] = gridLayout.visibleColumns[j];
		}
		num = 0;
		for (int k = 0; k < hiddenList.Items.Count; k++)
		{
			if (hiddenList.Items[k].Selected)
			{
				array[gridLayout.noVisibleColumns + num] = new ReliabilityWorkbench.GridLayoutColumn();
				array[gridLayout.noVisibleColumns + num].index = (int)hiddenList.Items[k].Tag;
				num++;
			}
		}
		gridLayout.noVisibleColumns += num;
		gridLayout.visibleColumns = array;
		// A single added column becomes the width-edit target. With several, none is, and all of
		// them are highlighted after the lists are rebuilt.
		if (num == 1)
		{
			selectedColumn = gridLayout.noVisibleColumns - 1;
		}
		else
		{
			selectedColumn = -1;
		}
		// Parts 2, 3 and 4 rebuild the visible list, the width box and the hidden list; the hidden
		// list drops the moved columns because they are now in visibleColumns.
		UpdateControls(2);
		UpdateControls(3);
		UpdateControls(4);
		if (num > 1)
		{
			visibleList.BeginUpdate();
			// Selects the last num rows, which are the added columns, and scrolls to the topmost
			// of them.
			for (int l = 0; l < num; l++)
			{
				visibleList.Items[visibleList.Items.Count - 1 - l].Selected = true;
				if (l == num - 1)
				{
					visibleList.EnsureVisible(visibleList.Items.Count - 1 - l);
				}
			}
			visibleList.EndUpdate();
		}
	}

	/// <summary>
	/// Removes every selected visible column by rebuilding visibleColumns from the unselected rows,
	/// copying index and width into new entries. The first selected position is kept, so the row
	/// that now sits there is highlighted afterwards. Example: 4 visible with positions 1 and 2
	/// selected leaves 2 columns, and position 1, the former fourth column, is selected.
	/// </summary>
	private void right_Click(object sender, System.EventArgs e)
	{
		int num = 0;
		selectedColumn = -1;
		for (int i = 0; i < visibleList.Items.Count; i++)
		{
			if (!visibleList.Items[i].Selected)
			{
				num++;
			}
			else if (selectedColumn == -1)
			{
				selectedColumn = i;
			}
		}
		ReliabilityWorkbench.GridLayoutColumn[] array = new ReliabilityWorkbench.GridLayoutColumn[num];
		num = 0;
		for (int j = 0; j < visibleList.Items.Count; j++)
		{
			if (!visibleList.Items[j].Selected)
			{
				array[num] = new ReliabilityWorkbench.GridLayoutColumn();
				array[num].index = gridLayout.visibleColumns[j].index;
				array[num].width = gridLayout.visibleColumns[j].width;
				num++;
			}
		}
		gridLayout.noVisibleColumns = num;
		gridLayout.visibleColumns = array;
		// Clamps when the removed rows were at the end. Removing every column gives num 0 and
		// selectedColumn -1. With nothing selected, selectedColumn stays -1 and the layout keeps
		// all its columns.
		if (selectedColumn >= num)
		{
			selectedColumn = num - 1;
		}
		UpdateControls(2);
		UpdateControls(3);
		UpdateControls(4);
		if (selectedColumn != -1 && selectedColumn < visibleList.Items.Count)
		{
			visibleList.BeginUpdate();
			visibleList.Items[selectedColumn].Selected = true;
			visibleList.EnsureVisible(selectedColumn);
			visibleList.EndUpdate();
		}
	}

	/// <summary>
	/// Stores the column at once rather than waiting for ApplyChanges, because part 6 uses
	/// filter2ColumnIndex to decide which filter 2 controls are enabled. The null check skips the
	/// empty state a cleared combo passes through.
	/// </summary>
	private void column2_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (column2.SelectedItem != null)
		{
			TaggedItem obj = (TaggedItem)column2.SelectedItem;
			gridLayout.filterProperties.filter2ColumnIndex = (int)obj.Tag;
		}
		UpdateControls(6);
	}

	/// <summary>
	/// Stores the logic at once so part 6 can enable or disable filter 1's second condition; a
	/// negative index from a cleared combo is skipped.
	/// </summary>
	private void logic1_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (logic1.SelectedIndex >= 0)
		{
			gridLayout.filterProperties.filter1Logic = (ReliabilityWorkbench.FilterProperties.Logic)logic1.SelectedIndex;
		}
		UpdateControls(6);
	}

	/// <summary>
	/// Same as logic1_SelectedIndexChanged, for filter 2's second condition.
	/// </summary>
	private void logic2_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (logic2.SelectedIndex >= 0)
		{
			gridLayout.filterProperties.filter2Logic = (ReliabilityWorkbench.FilterProperties.Logic)logic2.SelectedIndex;
		}
		UpdateControls(6);
	}

	/// <summary>
	/// ResetFilters changes only the working copy; part 0 then makes every control show whatever it
	/// left.
	/// </summary>
	private void clearButton_Click(object sender, System.EventArgs e)
	{
		gridLayout.ResetFilters();
		UpdateControls(0);
	}

	/// <summary>
	/// Deletes every layout not flagged as default from every table, treating table kinds as 0 up
	/// to GetTableCount()-1. Removal runs from the last index down, so removing one layout does not
	/// shift those still to be checked.
	/// </summary>
	public static void RemoveNonDefaultLayouts()
	{
		for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
		{
			TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
			for (int num = table.GridLayoutCount() - 1; num >= 0; num--)
			{
				if (!table.GetGridLayout(num).defaultLayout)
				{
					table.RemoveGridLayout(num);
				}
			}
		}
	}

	/// <summary>
	/// Overwrites each default-flagged layout with the built-in default at the same position j,
	/// pairing them by position rather than by ID. User layouts, and default-flagged ones beyond
	/// DefaultGridLayoutCount, are left unchanged.
	/// </summary>
	public static void RestoreDefaultLayouts()
	{
		for (int i = 0; i < ProjectDataManager.GetTableCount(); i++)
		{
			TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
			for (int j = 0; j < table.GridLayoutCount(); j++)
			{
				ReliabilityWorkbench.GridLayout gridLayout = table.GetGridLayout(j);
				if (gridLayout.defaultLayout && j < table.DefaultGridLayoutCount())
				{
					ReliabilityWorkbench.GridLayout source = table.GetDefaultGridLayout(j);
					gridLayout.Set(source);
				}
			}
		}
	}

	/// <summary>
	/// Writes every layout of every table, as gathered by GridLayoutArray.TableToArray, to its own
	/// file in a folder the user picks. The folder dialog starts at the saved import/export
	/// location.
	/// </summary>
	public static void ExportLayouts()
	{
		ReliabilityWorkbench.GridLayoutArray gridLayoutArray = new ReliabilityWorkbench.GridLayoutArray();
		gridLayoutArray.TableToArray();
		if (gridLayoutArray.noGridLayouts == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("No grid layouts to export"));
			return;
		}
		System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
		folderBrowserDialog.SelectedPath = StartupSettings.Settings.importExportFileLocation;
		folderBrowserDialog.Description = Translator.Translate("Grid layout export folder selection");
		folderBrowserDialog.ShowNewFolderButton = true;
		if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
		{
			return;
		}
		// The catch sits outside the loop, so a write error stops the remaining layouts from being
		// exported after the error dialog.
		CursorManager.SetWaitCursors();
		try
		{
			for (int i = 0; i < gridLayoutArray.noGridLayouts; i++)
			{
				// A serializer is built for each layout; each file holds one GridLayout, which
				// ImportLayouts reads back.
				System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ReliabilityWorkbench.GridLayout));
				string text = "";
				// The file name is the table ID plus the layout ID, with the characters a file name
				// can't hold (as '/' in "Process FMEA (SAE/VDA)") written as '_'; the import reads
				// the ID from the file. An empty ID uses two spaces
				// and the array position, so unnamed layouts for the same table do not overwrite
				// one another. Existing files are overwritten without a prompt.
				text = ((gridLayoutArray.gridLayouts[i].LayoutId.Length <= 0) ? (folderBrowserDialog.SelectedPath + "\\" + gridLayoutArray.gridLayouts[i].interfaceTableID + "  Grid Layout " + i.ToString() + ".rwb-grdx") : (folderBrowserDialog.SelectedPath + "\\" + gridLayoutArray.gridLayouts[i].interfaceTableID + " " + string.Join("_", gridLayoutArray.gridLayouts[i].LayoutId.Split(("\\" + new string(System.IO.Path.GetInvalidFileNameChars())).ToCharArray())) + ".rwb-grdx"));
				System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(text, System.Text.Encoding.UTF8);
				if (xmlTextWriter != null)
				{
					xmlSerializer.Serialize(xmlTextWriter, gridLayoutArray.gridLayouts[i]);
					xmlTextWriter.Close();
				}
			}
		}
		catch (System.Exception exception)
		{
			CursorManager.ResetCursors();
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing file"), exception, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
		}
		// Wait cursors are reset on both the success and the error path.
		CursorManager.ResetCursors();
	}

	/// <summary>
	/// Reads one or more .rwb-grdx files and merges each into the table named by its
	/// interfaceTableID. A layout with the same ID is overwritten; otherwise a new one is added and
	/// filled. Each file has its own try, so a bad file shows an error and the rest still load.
	/// </summary>
	public static void ImportLayouts()
	{
		System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedImportExportFileLocation;
		openFileDialog.Filter = "Grid layout files (*.rwb-grdx)|*.rwb-grdx|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		openFileDialog.Multiselect = true;
		if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
		{
			return;
		}
		CursorManager.SetWaitCursors();
		for (int i = 0; i < openFileDialog.FileNames.Length; i++)
		{
			if (i == 0)
			{
				// Only the first file's folder is remembered for the next dialog.
				StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, openFileDialog.FileNames[0]);
			}
			if (!System.IO.File.Exists(openFileDialog.FileNames[i]))
			{
				continue;
			}
			try
			{
				System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ReliabilityWorkbench.GridLayout));
				System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(openFileDialog.FileNames[i]);
				// DTD processing is prohibited, so a file with a document type declaration fails
				// to read and lands in the catch below.
				xmlTextReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
				ReliabilityWorkbench.GridLayout gridLayout = new ReliabilityWorkbench.GridLayout();
				gridLayout = (ReliabilityWorkbench.GridLayout)xmlSerializer.Deserialize(xmlTextReader);
				xmlTextReader.Close();
				TableDefinition table = null;
				if (gridLayout != null)
				{
					table = ProjectDataManager.FindTableByName(gridLayout.interfaceTableID);
				}
				if (table != null)
				{
					// FindGridLayout returns -1 for an unknown ID; a blank layout is then added,
					// and Set copies the file's contents into it.
					int num = table.FindGridLayout(gridLayout.LayoutId);
					if (num == -1)
					{
						num = table.AddGridLayout("", 0, false, "");
					}
					ReliabilityWorkbench.GridLayout gridLayout2 = table.GetGridLayout(num);
					gridLayout2.Set(gridLayout);
				}
				else
				{
					// A file whose table name matches no table is reported and skipped.
					MessageHelper.ShowMessage(Translator.Translate("Error reading grid layout from file") + " " + openFileDialog.FileNames[i]);
				}
			}
			catch (System.Exception exception)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading grid layout from file") + " " + openFileDialog.FileNames[i], exception, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		CursorManager.ResetCursors();
	}

	/// <summary>
	/// Applies the dialog first, so the exported file matches what the table now holds, and a
	/// failed apply cancels the export. A file name is suggested only when the layout has an ID,
	/// and the chosen folder is remembered.
	/// </summary>
	private void exportButton_Click(object sender, System.EventArgs e)
	{
		if (!ApplyChanges())
		{
			return;
		}
		System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
		saveFileDialog.InitialDirectory = StartupSettings.CachedImportExportFileLocation;
		saveFileDialog.Filter = "Grid layout files (*.rwb-grdx)|*.rwb-grdx|All files (*.*)|*.*";
		saveFileDialog.FilterIndex = 1;
		saveFileDialog.RestoreDirectory = true;
		saveFileDialog.OverwritePrompt = true;
		if (gridLayout.LayoutId.Length > 0)
		{
			saveFileDialog.FileName = gridLayout.interfaceTableID + " " + gridLayout.LayoutId + ".rwb-grdx";
		}
		if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, saveFileDialog.FileName);
			try
			{
				System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ReliabilityWorkbench.GridLayout));
				System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(saveFileDialog.FileName, System.Text.Encoding.UTF8);
				if (xmlTextWriter != null)
				{
					xmlSerializer.Serialize(xmlTextWriter, gridLayout);
					xmlTextWriter.Close();
				}
			}
			catch (System.Exception exception)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing grid layout"), exception, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
	}

	/// <summary>
	/// Replaces the working layout with the built-in default whose ID matches, compared without
	/// case in the current culture. The first match wins and no match does nothing. The change
	/// reaches the table only through Apply or OK.
	/// </summary>
	private void reset_Click(object sender, System.EventArgs e)
	{
		int i;
		for (i = 0; i < tableDefinition.DefaultGridLayoutCount(); i++)
		{
			ReliabilityWorkbench.GridLayout source = tableDefinition.GetDefaultGridLayout(i);
			if (string.Compare(source.LayoutId, gridLayout.LayoutId, true, CultureInfo.CurrentCulture) == 0)
			{
				gridLayout.Set(source);
				UpdateControls(0);
				break;
			}
		}
	}

	/// <summary>
	/// F1 opens the help page for the tab in view; any other tab opens nothing.
	/// </summary>
	private void GridLayoutForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		if (tabControl.SelectedTab == generalTabPage)
		{
			HelpLauncher.ShowHelp("Grid_Layout_Form_General.htm");
		}
		else if (tabControl.SelectedTab == filterTabPage)
		{
			HelpLauncher.ShowHelp("Grid_Layout_Form_Filter.htm");
		}
		else if (tabControl.SelectedTab == sortTabPage)
		{
			HelpLauncher.ShowHelp("Grid_Layout_Form_Sort.htm");
		}
	}

	/// <summary>
	/// Setting Cancel stops the form's usual context-help mode after the title-bar help button, and
	/// the current tab's page opens instead.
	/// </summary>
	private void GridLayoutForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		e.Cancel = true;
		if (tabControl.SelectedTab == generalTabPage)
		{
			HelpLauncher.ShowHelp("Grid_Layout_Form_General.htm");
		}
		else if (tabControl.SelectedTab == filterTabPage)
		{
			HelpLauncher.ShowHelp("Grid_Layout_Form_Filter.htm");
		}
		else if (tabControl.SelectedTab == sortTabPage)
		{
			HelpLauncher.ShowHelp("Grid_Layout_Form_Sort.htm");
		}
	}

	/// <summary>
	/// Inserts the clicked column name at the where clause's caret, including at the very end of
	/// the text. The position is saved before Text is replaced because assigning Text resets the
	/// caret, and afterwards the caret goes just past the insert. Example: text X &gt; 1, caret 0,
	/// item ID gives IDX &gt; 1 with the caret at 2. Selected text is kept, not replaced.
	/// </summary>
	private void contextMenuStrip1_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
	{
		string text = e.ClickedItem.Text;
		bool flag = false;
		int num = 0;
		if (whereClause.SelectionStart >= 0 && whereClause.SelectionStart < whereClause.Text.Length + 1)
		{
			num = whereClause.SelectionStart;
			whereClause.Text = whereClause.Text.Insert(whereClause.SelectionStart, text);
			flag = true;
		}
		whereClause.Focus();
		whereClause.DeselectAll();
		if (flag)
		{
			whereClause.SelectionStart = num + text.Length;
		}
	}

	/// <summary>
	/// Releases the designer container, which owns contextMenuStrip1, before the base form disposes
	/// its controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds and places all controls and wires the event handlers. The column combos and
	/// hiddenList are sorted by text here, which is why the rest of the form looks items up by Tag.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.tabControl = new System.Windows.Forms.TabControl();
		this.generalTabPage = new System.Windows.Forms.TabPage();
		this.label1 = new System.Windows.Forms.Label();
		this.height = new System.Windows.Forms.TextBox();
		this.groupBox6 = new System.Windows.Forms.GroupBox();
		this.autoLayout = new System.Windows.Forms.CheckBox();
		this.wrapText = new System.Windows.Forms.CheckBox();
		this.widthLabel = new System.Windows.Forms.Label();
		this.width = new System.Windows.Forms.TextBox();
		this.right = new System.Windows.Forms.Button();
		this.left = new System.Windows.Forms.Button();
		this.down = new System.Windows.Forms.Button();
		this.upButton = new System.Windows.Forms.Button();
		this.hiddenLabel = new System.Windows.Forms.Label();
		this.visibleLabel = new System.Windows.Forms.Label();
		this.hiddenList = new System.Windows.Forms.ListView();
		this.hiddenColumnHeader = new System.Windows.Forms.ColumnHeader();
		this.visibleList = new System.Windows.Forms.ListView();
		this.visibleColumnHeader = new System.Windows.Forms.ColumnHeader();
		this.widthColumnHeader = new System.Windows.Forms.ColumnHeader();
		this.id = new System.Windows.Forms.TextBox();
		this.idLabel = new System.Windows.Forms.Label();
		this.filterTabPage = new System.Windows.Forms.TabPage();
		this.rowRestrictionLabel = new System.Windows.Forms.Label();
		this.rowRestriction = new System.Windows.Forms.ComboBox();
		this.clearButton = new System.Windows.Forms.Button();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.value22Label = new System.Windows.Forms.Label();
		this.value21Label = new System.Windows.Forms.Label();
		this.value22 = new System.Windows.Forms.TextBox();
		this.operation22 = new System.Windows.Forms.ComboBox();
		this.logic2 = new System.Windows.Forms.ComboBox();
		this.value21 = new System.Windows.Forms.TextBox();
		this.operation21 = new System.Windows.Forms.ComboBox();
		this.column2Label = new System.Windows.Forms.Label();
		this.column2 = new System.Windows.Forms.ComboBox();
		this.treeSelection = new System.Windows.Forms.CheckBox();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.value12Label = new System.Windows.Forms.Label();
		this.value11Label = new System.Windows.Forms.Label();
		this.value12 = new System.Windows.Forms.TextBox();
		this.operation12 = new System.Windows.Forms.ComboBox();
		this.logic1 = new System.Windows.Forms.ComboBox();
		this.value11 = new System.Windows.Forms.TextBox();
		this.operation11 = new System.Windows.Forms.ComboBox();
		this.column1Label = new System.Windows.Forms.Label();
		this.column1 = new System.Windows.Forms.ComboBox();
		this.sortTabPage = new System.Windows.Forms.TabPage();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.alphaNumeric3 = new System.Windows.Forms.CheckBox();
		this.descending3 = new System.Windows.Forms.RadioButton();
		this.ascending3 = new System.Windows.Forms.RadioButton();
		this.sortColumn3 = new System.Windows.Forms.ComboBox();
		this.groupBox4 = new System.Windows.Forms.GroupBox();
		this.alphaNumeric2 = new System.Windows.Forms.CheckBox();
		this.descending2 = new System.Windows.Forms.RadioButton();
		this.ascending2 = new System.Windows.Forms.RadioButton();
		this.sortColumn2 = new System.Windows.Forms.ComboBox();
		this.groupBox5 = new System.Windows.Forms.GroupBox();
		this.alphaNumeric1 = new System.Windows.Forms.CheckBox();
		this.descending1 = new System.Windows.Forms.RadioButton();
		this.ascending1 = new System.Windows.Forms.RadioButton();
		this.sortColumn1 = new System.Windows.Forms.ComboBox();
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.applyButton = new System.Windows.Forms.Button();
		this.exportButton = new System.Windows.Forms.Button();
		this.reset = new System.Windows.Forms.Button();
		this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.label3 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.whereClause = new System.Windows.Forms.TextBox();
		this.tabControl.SuspendLayout();
		this.generalTabPage.SuspendLayout();
		this.groupBox6.SuspendLayout();
		this.filterTabPage.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.sortTabPage.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.groupBox4.SuspendLayout();
		this.groupBox5.SuspendLayout();
		base.SuspendLayout();
		this.tabControl.Controls.Add(this.generalTabPage);
		this.tabControl.Controls.Add(this.filterTabPage);
		this.tabControl.Controls.Add(this.sortTabPage);
		this.tabControl.Location = new System.Drawing.Point(12, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(620, 376);
		this.tabControl.TabIndex = 0;
		this.tabControl.TabStop = false;
		this.generalTabPage.Controls.Add(this.label1);
		this.generalTabPage.Controls.Add(this.height);
		this.generalTabPage.Controls.Add(this.groupBox6);
		this.generalTabPage.Controls.Add(this.widthLabel);
		this.generalTabPage.Controls.Add(this.width);
		this.generalTabPage.Controls.Add(this.right);
		this.generalTabPage.Controls.Add(this.left);
		this.generalTabPage.Controls.Add(this.down);
		this.generalTabPage.Controls.Add(this.upButton);
		this.generalTabPage.Controls.Add(this.hiddenLabel);
		this.generalTabPage.Controls.Add(this.visibleLabel);
		this.generalTabPage.Controls.Add(this.hiddenList);
		this.generalTabPage.Controls.Add(this.visibleList);
		this.generalTabPage.Controls.Add(this.id);
		this.generalTabPage.Controls.Add(this.idLabel);
		this.generalTabPage.Location = new System.Drawing.Point(4, 22);
		this.generalTabPage.Name = "generalTabPage";
		this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
		this.generalTabPage.Size = new System.Drawing.Size(612, 350);
		this.generalTabPage.TabIndex = 0;
		this.generalTabPage.Text = "General";
		this.generalTabPage.UseVisualStyleBackColor = true;
		this.label1.Location = new System.Drawing.Point(357, 301);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(170, 13);
		this.label1.TabIndex = 63;
		this.label1.Text = "Row height:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.height.Location = new System.Drawing.Point(530, 298);
		this.height.Name = "height";
		this.height.Size = new System.Drawing.Size(64, 20);
		this.height.TabIndex = 62;
		this.groupBox6.Controls.Add(this.autoLayout);
		this.groupBox6.Controls.Add(this.wrapText);
		this.groupBox6.Location = new System.Drawing.Point(353, 10);
		this.groupBox6.Name = "groupBox6";
		this.groupBox6.Size = new System.Drawing.Size(241, 45);
		this.groupBox6.TabIndex = 61;
		this.groupBox6.TabStop = false;
		this.groupBox6.Text = "Formatting (all layouts)";
		this.autoLayout.AutoSize = true;
		this.autoLayout.Location = new System.Drawing.Point(132, 21);
		this.autoLayout.Name = "autoLayout";
		this.autoLayout.Size = new System.Drawing.Size(94, 17);
		this.autoLayout.TabIndex = 61;
		this.autoLayout.Text = "Auto-size rows";
		this.autoLayout.UseVisualStyleBackColor = true;
		this.wrapText.AutoSize = true;
		this.wrapText.Location = new System.Drawing.Point(18, 21);
		this.wrapText.Name = "wrapText";
		this.wrapText.Size = new System.Drawing.Size(72, 17);
		this.wrapText.TabIndex = 60;
		this.wrapText.Text = "Wrap text";
		this.wrapText.UseVisualStyleBackColor = true;
		this.widthLabel.Location = new System.Drawing.Point(93, 301);
		this.widthLabel.Name = "widthLabel";
		this.widthLabel.Size = new System.Drawing.Size(155, 13);
		this.widthLabel.TabIndex = 59;
		this.widthLabel.Text = "Selected column width:";
		this.widthLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.width.Location = new System.Drawing.Point(251, 298);
		this.width.Name = "width";
		this.width.Size = new System.Drawing.Size(64, 20);
		this.width.TabIndex = 5;
		this.width.TextChanged += new System.EventHandler(width_TextChanged);
		this.right.Location = new System.Drawing.Point(322, 87);
		this.right.Name = "right";
		this.right.Size = new System.Drawing.Size(25, 23);
		this.right.TabIndex = 1;
		this.right.Text = ">";
		this.right.UseVisualStyleBackColor = true;
		this.right.Click += new System.EventHandler(right_Click);
		this.left.Location = new System.Drawing.Point(322, 271);
		this.left.Name = "left";
		this.left.Size = new System.Drawing.Size(25, 23);
		this.left.TabIndex = 2;
		this.left.Text = "<";
		this.left.UseVisualStyleBackColor = true;
		this.left.Click += new System.EventHandler(left_Click);
		this.down.Location = new System.Drawing.Point(25, 322);
		this.down.Name = "down";
		this.down.Size = new System.Drawing.Size(62, 22);
		this.down.TabIndex = 4;
		this.down.Text = "Down";
		this.down.UseVisualStyleBackColor = true;
		this.down.Click += new System.EventHandler(down_Click);
		this.upButton.Location = new System.Drawing.Point(25, 298);
		this.upButton.Name = "up";
		this.upButton.Size = new System.Drawing.Size(62, 22);
		this.upButton.TabIndex = 3;
		this.upButton.Text = "Up";
		this.upButton.UseVisualStyleBackColor = true;
		this.upButton.Click += new System.EventHandler(upButton_Click);
		this.hiddenLabel.AutoSize = true;
		this.hiddenLabel.Location = new System.Drawing.Point(353, 70);
		this.hiddenLabel.Name = "hiddenLabel";
		this.hiddenLabel.Size = new System.Drawing.Size(86, 13);
		this.hiddenLabel.TabIndex = 51;
		this.hiddenLabel.Text = "Hidden columns:";
		this.visibleLabel.AutoSize = true;
		this.visibleLabel.Location = new System.Drawing.Point(25, 70);
		this.visibleLabel.Name = "visibleLabel";
		this.visibleLabel.Size = new System.Drawing.Size(82, 13);
		this.visibleLabel.TabIndex = 50;
		this.visibleLabel.Text = "Visible columns:";
		this.hiddenList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[1] { this.hiddenColumnHeader });
		this.hiddenList.FullRowSelect = true;
		this.hiddenList.HideSelection = false;
		this.hiddenList.Location = new System.Drawing.Point(353, 87);
		this.hiddenList.Name = "hiddenList";
		this.hiddenList.ShowItemToolTips = true;
		this.hiddenList.Size = new System.Drawing.Size(241, 207);
		this.hiddenList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.hiddenList.TabIndex = 49;
		this.hiddenList.UseCompatibleStateImageBehavior = false;
		this.hiddenList.View = System.Windows.Forms.View.Details;
		this.hiddenColumnHeader.Text = "Column";
		this.hiddenColumnHeader.Width = 236;
		this.visibleList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[2] { this.visibleColumnHeader, this.widthColumnHeader });
		this.visibleList.FullRowSelect = true;
		this.visibleList.HideSelection = false;
		this.visibleList.Location = new System.Drawing.Point(25, 87);
		this.visibleList.Name = "visibleList";
		this.visibleList.ShowItemToolTips = true;
		this.visibleList.Size = new System.Drawing.Size(290, 207);
		this.visibleList.TabIndex = 1;
		this.visibleList.UseCompatibleStateImageBehavior = false;
		this.visibleList.View = System.Windows.Forms.View.Details;
		this.visibleList.SelectedIndexChanged += new System.EventHandler(visibleList_SelectedIndexChanged);
		this.visibleColumnHeader.Text = "Column";
		this.visibleColumnHeader.Width = 200;
		this.widthColumnHeader.Text = "Width";
		this.widthColumnHeader.Width = 86;
		this.id.Location = new System.Drawing.Point(25, 28);
		this.id.Name = "id";
		this.id.Size = new System.Drawing.Size(290, 20);
		this.id.TabIndex = 0;
		this.idLabel.AutoSize = true;
		this.idLabel.Location = new System.Drawing.Point(25, 12);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(21, 13);
		this.idLabel.TabIndex = 47;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.filterTabPage.Controls.Add(this.label3);
		this.filterTabPage.Controls.Add(this.label2);
		this.filterTabPage.Controls.Add(this.whereClause);
		this.filterTabPage.Controls.Add(this.rowRestrictionLabel);
		this.filterTabPage.Controls.Add(this.rowRestriction);
		this.filterTabPage.Controls.Add(this.clearButton);
		this.filterTabPage.Controls.Add(this.groupBox2);
		this.filterTabPage.Controls.Add(this.treeSelection);
		this.filterTabPage.Controls.Add(this.groupBox1);
		this.filterTabPage.Location = new System.Drawing.Point(4, 22);
		this.filterTabPage.Name = "filterTabPage";
		this.filterTabPage.Padding = new System.Windows.Forms.Padding(3);
		this.filterTabPage.Size = new System.Drawing.Size(612, 350);
		this.filterTabPage.TabIndex = 1;
		this.filterTabPage.Text = "Filter";
		this.filterTabPage.UseVisualStyleBackColor = true;
		this.rowRestrictionLabel.Location = new System.Drawing.Point(301, 24);
		this.rowRestrictionLabel.Name = "rowRestrictionLabel";
		this.rowRestrictionLabel.Size = new System.Drawing.Size(138, 13);
		this.rowRestrictionLabel.TabIndex = 23;
		this.rowRestrictionLabel.Text = "Row restriction:";
		this.rowRestrictionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.rowRestriction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.rowRestriction.FormattingEnabled = true;
		this.rowRestriction.Location = new System.Drawing.Point(442, 20);
		this.rowRestriction.MaxDropDownItems = 16;
		this.rowRestriction.Name = "rowRestriction";
		this.rowRestriction.Size = new System.Drawing.Size(139, 21);
		this.rowRestriction.TabIndex = 1;
		this.clearButton.Location = new System.Drawing.Point(13, 316);
		this.clearButton.Name = "clearButton";
		this.clearButton.Size = new System.Drawing.Size(75, 23);
		this.clearButton.TabIndex = 5;
		this.clearButton.Text = "Clear";
		this.clearButton.UseVisualStyleBackColor = true;
		this.clearButton.Click += new System.EventHandler(clearButton_Click);
		this.groupBox2.Controls.Add(this.value22Label);
		this.groupBox2.Controls.Add(this.value21Label);
		this.groupBox2.Controls.Add(this.value22);
		this.groupBox2.Controls.Add(this.operation22);
		this.groupBox2.Controls.Add(this.logic2);
		this.groupBox2.Controls.Add(this.value21);
		this.groupBox2.Controls.Add(this.operation21);
		this.groupBox2.Controls.Add(this.column2Label);
		this.groupBox2.Controls.Add(this.column2);
		this.groupBox2.Location = new System.Drawing.Point(312, 105);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(287, 205);
		this.groupBox2.TabIndex = 4;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "And by";
		this.value22Label.Location = new System.Drawing.Point(5, 175);
		this.value22Label.Name = "value22Label";
		this.value22Label.Size = new System.Drawing.Size(55, 13);
		this.value22Label.TabIndex = 22;
		this.value22Label.Text = "Value:";
		this.value22Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.value21Label.Location = new System.Drawing.Point(5, 95);
		this.value21Label.Name = "value21Label";
		this.value21Label.Size = new System.Drawing.Size(55, 13);
		this.value21Label.TabIndex = 21;
		this.value21Label.Text = "Value:";
		this.value21Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.value22.Location = new System.Drawing.Point(62, 172);
		this.value22.Name = "value22";
		this.value22.Size = new System.Drawing.Size(216, 20);
		this.value22.TabIndex = 5;
		this.operation22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.operation22.FormattingEnabled = true;
		this.operation22.Location = new System.Drawing.Point(62, 145);
		this.operation22.MaxDropDownItems = 16;
		this.operation22.Name = "operation22";
		this.operation22.Size = new System.Drawing.Size(139, 21);
		this.operation22.TabIndex = 4;
		this.logic2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.logic2.FormattingEnabled = true;
		this.logic2.Location = new System.Drawing.Point(62, 118);
		this.logic2.MaxDropDownItems = 16;
		this.logic2.Name = "logic2";
		this.logic2.Size = new System.Drawing.Size(139, 21);
		this.logic2.TabIndex = 3;
		this.logic2.SelectedIndexChanged += new System.EventHandler(logic2_SelectedIndexChanged);
		this.value21.Location = new System.Drawing.Point(62, 92);
		this.value21.Name = "value21";
		this.value21.Size = new System.Drawing.Size(216, 20);
		this.value21.TabIndex = 2;
		this.operation21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.operation21.FormattingEnabled = true;
		this.operation21.Location = new System.Drawing.Point(62, 65);
		this.operation21.MaxDropDownItems = 16;
		this.operation21.Name = "operation21";
		this.operation21.Size = new System.Drawing.Size(139, 21);
		this.operation21.TabIndex = 1;
		this.column2Label.Location = new System.Drawing.Point(5, 41);
		this.column2Label.Name = "column2Label";
		this.column2Label.Size = new System.Drawing.Size(55, 13);
		this.column2Label.TabIndex = 15;
		this.column2Label.Text = "Column:";
		this.column2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.column2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.column2.FormattingEnabled = true;
		this.column2.Location = new System.Drawing.Point(62, 38);
		this.column2.MaxDropDownItems = 16;
		this.column2.Name = "column2";
		this.column2.Size = new System.Drawing.Size(217, 21);
		this.column2.Sorted = true;
		this.column2.TabIndex = 0;
		this.column2.SelectedIndexChanged += new System.EventHandler(column2_SelectedIndexChanged);
		this.treeSelection.AutoSize = true;
		this.treeSelection.Location = new System.Drawing.Point(75, 24);
		this.treeSelection.Name = "treeSelection";
		this.treeSelection.Size = new System.Drawing.Size(163, 17);
		this.treeSelection.TabIndex = 0;
		this.treeSelection.Text = "Filter by tree control selection";
		this.treeSelection.UseVisualStyleBackColor = true;
		this.groupBox1.Controls.Add(this.value12Label);
		this.groupBox1.Controls.Add(this.value11Label);
		this.groupBox1.Controls.Add(this.value12);
		this.groupBox1.Controls.Add(this.operation12);
		this.groupBox1.Controls.Add(this.logic1);
		this.groupBox1.Controls.Add(this.value11);
		this.groupBox1.Controls.Add(this.operation11);
		this.groupBox1.Controls.Add(this.column1Label);
		this.groupBox1.Controls.Add(this.column1);
		this.groupBox1.Location = new System.Drawing.Point(13, 105);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(287, 205);
		this.groupBox1.TabIndex = 3;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Filter by";
		this.value12Label.Location = new System.Drawing.Point(5, 175);
		this.value12Label.Name = "value12Label";
		this.value12Label.Size = new System.Drawing.Size(55, 13);
		this.value12Label.TabIndex = 22;
		this.value12Label.Text = "Value:";
		this.value12Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.value11Label.Location = new System.Drawing.Point(5, 95);
		this.value11Label.Name = "value11Label";
		this.value11Label.Size = new System.Drawing.Size(55, 13);
		this.value11Label.TabIndex = 21;
		this.value11Label.Text = "Value:";
		this.value11Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.value12.Location = new System.Drawing.Point(62, 172);
		this.value12.Name = "value12";
		this.value12.Size = new System.Drawing.Size(216, 20);
		this.value12.TabIndex = 5;
		this.operation12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.operation12.FormattingEnabled = true;
		this.operation12.Location = new System.Drawing.Point(62, 145);
		this.operation12.MaxDropDownItems = 16;
		this.operation12.Name = "operation12";
		this.operation12.Size = new System.Drawing.Size(139, 21);
		this.operation12.TabIndex = 4;
		this.logic1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.logic1.FormattingEnabled = true;
		this.logic1.Location = new System.Drawing.Point(62, 118);
		this.logic1.MaxDropDownItems = 16;
		this.logic1.Name = "logic1";
		this.logic1.Size = new System.Drawing.Size(139, 21);
		this.logic1.TabIndex = 3;
		this.logic1.SelectedIndexChanged += new System.EventHandler(logic1_SelectedIndexChanged);
		this.value11.Location = new System.Drawing.Point(62, 92);
		this.value11.Name = "value11";
		this.value11.Size = new System.Drawing.Size(216, 20);
		this.value11.TabIndex = 2;
		this.operation11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.operation11.FormattingEnabled = true;
		this.operation11.Location = new System.Drawing.Point(62, 65);
		this.operation11.MaxDropDownItems = 16;
		this.operation11.Name = "operation11";
		this.operation11.Size = new System.Drawing.Size(139, 21);
		this.operation11.TabIndex = 1;
		this.column1Label.Location = new System.Drawing.Point(5, 41);
		this.column1Label.Name = "column1Label";
		this.column1Label.Size = new System.Drawing.Size(55, 13);
		this.column1Label.TabIndex = 15;
		this.column1Label.Text = "Column:";
		this.column1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.column1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.column1.FormattingEnabled = true;
		this.column1.Location = new System.Drawing.Point(62, 38);
		this.column1.MaxDropDownItems = 16;
		this.column1.Name = "column1";
		this.column1.Size = new System.Drawing.Size(217, 21);
		this.column1.Sorted = true;
		this.column1.TabIndex = 0;
		this.sortTabPage.Controls.Add(this.groupBox3);
		this.sortTabPage.Controls.Add(this.groupBox4);
		this.sortTabPage.Controls.Add(this.groupBox5);
		this.sortTabPage.Location = new System.Drawing.Point(4, 22);
		this.sortTabPage.Name = "sortTabPage";
		this.sortTabPage.Size = new System.Drawing.Size(612, 350);
		this.sortTabPage.TabIndex = 2;
		this.sortTabPage.Text = "Sort";
		this.sortTabPage.UseVisualStyleBackColor = true;
		this.groupBox3.Controls.Add(this.alphaNumeric3);
		this.groupBox3.Controls.Add(this.descending3);
		this.groupBox3.Controls.Add(this.ascending3);
		this.groupBox3.Controls.Add(this.sortColumn3);
		this.groupBox3.Location = new System.Drawing.Point(136, 235);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size(340, 98);
		this.groupBox3.TabIndex = 2;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Then by";
		this.alphaNumeric3.AutoSize = true;
		this.alphaNumeric3.Location = new System.Drawing.Point(50, 72);
		this.alphaNumeric3.Name = "alphaNumeric3";
		this.alphaNumeric3.Size = new System.Drawing.Size(130, 17);
		this.alphaNumeric3.TabIndex = 5;
		this.alphaNumeric3.Text = "Alphanumeric text sort";
		this.alphaNumeric3.UseVisualStyleBackColor = true;
		this.descending3.AutoSize = true;
		this.descending3.Location = new System.Drawing.Point(158, 48);
		this.descending3.Name = "descending3";
		this.descending3.Size = new System.Drawing.Size(82, 17);
		this.descending3.TabIndex = 2;
		this.descending3.TabStop = true;
		this.descending3.Text = "Descending";
		this.descending3.UseVisualStyleBackColor = true;
		this.ascending3.AutoSize = true;
		this.ascending3.Location = new System.Drawing.Point(50, 48);
		this.ascending3.Name = "ascending3";
		this.ascending3.Size = new System.Drawing.Size(75, 17);
		this.ascending3.TabIndex = 1;
		this.ascending3.TabStop = true;
		this.ascending3.Text = "Ascending";
		this.ascending3.UseVisualStyleBackColor = true;
		this.sortColumn3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.sortColumn3.FormattingEnabled = true;
		this.sortColumn3.Location = new System.Drawing.Point(48, 21);
		this.sortColumn3.MaxDropDownItems = 16;
		this.sortColumn3.Name = "sortColumn3";
		this.sortColumn3.Size = new System.Drawing.Size(268, 21);
		this.sortColumn3.Sorted = true;
		this.sortColumn3.TabIndex = 0;
		this.groupBox4.Controls.Add(this.alphaNumeric2);
		this.groupBox4.Controls.Add(this.descending2);
		this.groupBox4.Controls.Add(this.ascending2);
		this.groupBox4.Controls.Add(this.sortColumn2);
		this.groupBox4.Location = new System.Drawing.Point(136, 131);
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size(340, 98);
		this.groupBox4.TabIndex = 1;
		this.groupBox4.TabStop = false;
		this.groupBox4.Text = "Then by";
		this.alphaNumeric2.AutoSize = true;
		this.alphaNumeric2.Location = new System.Drawing.Point(50, 72);
		this.alphaNumeric2.Name = "alphaNumeric2";
		this.alphaNumeric2.Size = new System.Drawing.Size(130, 17);
		this.alphaNumeric2.TabIndex = 4;
		this.alphaNumeric2.Text = "Alphanumeric text sort";
		this.alphaNumeric2.UseVisualStyleBackColor = true;
		this.descending2.AutoSize = true;
		this.descending2.Location = new System.Drawing.Point(158, 48);
		this.descending2.Name = "descending2";
		this.descending2.Size = new System.Drawing.Size(82, 17);
		this.descending2.TabIndex = 2;
		this.descending2.TabStop = true;
		this.descending2.Text = "Descending";
		this.descending2.UseVisualStyleBackColor = true;
		this.ascending2.AutoSize = true;
		this.ascending2.Location = new System.Drawing.Point(50, 48);
		this.ascending2.Name = "ascending2";
		this.ascending2.Size = new System.Drawing.Size(75, 17);
		this.ascending2.TabIndex = 1;
		this.ascending2.TabStop = true;
		this.ascending2.Text = "Ascending";
		this.ascending2.UseVisualStyleBackColor = true;
		this.sortColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.sortColumn2.FormattingEnabled = true;
		this.sortColumn2.Location = new System.Drawing.Point(48, 21);
		this.sortColumn2.MaxDropDownItems = 16;
		this.sortColumn2.Name = "sortColumn2";
		this.sortColumn2.Size = new System.Drawing.Size(268, 21);
		this.sortColumn2.Sorted = true;
		this.sortColumn2.TabIndex = 0;
		this.groupBox5.Controls.Add(this.alphaNumeric1);
		this.groupBox5.Controls.Add(this.descending1);
		this.groupBox5.Controls.Add(this.ascending1);
		this.groupBox5.Controls.Add(this.sortColumn1);
		this.groupBox5.Location = new System.Drawing.Point(136, 27);
		this.groupBox5.Name = "groupBox5";
		this.groupBox5.Size = new System.Drawing.Size(340, 98);
		this.groupBox5.TabIndex = 0;
		this.groupBox5.TabStop = false;
		this.groupBox5.Text = "Sort by";
		this.alphaNumeric1.AutoSize = true;
		this.alphaNumeric1.Location = new System.Drawing.Point(50, 72);
		this.alphaNumeric1.Name = "alphaNumeric1";
		this.alphaNumeric1.Size = new System.Drawing.Size(130, 17);
		this.alphaNumeric1.TabIndex = 3;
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
		this.sortColumn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.sortColumn1.FormattingEnabled = true;
		this.sortColumn1.Location = new System.Drawing.Point(48, 21);
		this.sortColumn1.MaxDropDownItems = 16;
		this.sortColumn1.Name = "sortColumn1";
		this.sortColumn1.Size = new System.Drawing.Size(268, 21);
		this.sortColumn1.Sorted = true;
		this.sortColumn1.TabIndex = 0;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(553, 394);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 57;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Location = new System.Drawing.Point(472, 394);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 56;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(okButton_Click);
		this.applyButton.Location = new System.Drawing.Point(16, 394);
		this.applyButton.Name = "applyButton";
		this.applyButton.Size = new System.Drawing.Size(75, 23);
		this.applyButton.TabIndex = 58;
		this.applyButton.Text = "Apply";
		this.applyButton.UseVisualStyleBackColor = true;
		this.applyButton.Click += new System.EventHandler(applyButton_Click);
		this.exportButton.Location = new System.Drawing.Point(97, 394);
		this.exportButton.Name = "exportButton";
		this.exportButton.Size = new System.Drawing.Size(75, 23);
		this.exportButton.TabIndex = 60;
		this.exportButton.Text = "Export...";
		this.exportButton.UseVisualStyleBackColor = true;
		this.exportButton.Click += new System.EventHandler(exportButton_Click);
		this.reset.Location = new System.Drawing.Point(178, 394);
		this.reset.Name = "reset";
		this.reset.Size = new System.Drawing.Size(75, 23);
		this.reset.TabIndex = 61;
		this.reset.Text = "Reset";
		this.reset.UseVisualStyleBackColor = true;
		this.reset.Click += new System.EventHandler(reset_Click);
		this.contextMenuStrip1.Name = "contextMenuStrip1";
		this.contextMenuStrip1.Size = new System.Drawing.Size(153, 26);
		this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(contextMenuStrip1_ItemClicked);
		this.label3.ForeColor = System.Drawing.Color.Blue;
		this.label3.Location = new System.Drawing.Point(101, 83);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(489, 13);
		this.label3.TabIndex = 31;
		this.label3.Text = "Click right button in 'Where clause' text box to insert column IDs";
		this.label2.Location = new System.Drawing.Point(5, 62);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(90, 13);
		this.label2.TabIndex = 30;
		this.label2.Text = "Where clause:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.whereClause.ContextMenuStrip = this.contextMenuStrip1;
		this.whereClause.Location = new System.Drawing.Point(101, 59);
		this.whereClause.Name = "whereClause";
		this.whereClause.Size = new System.Drawing.Size(490, 20);
		this.whereClause.TabIndex = 2;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(645, 423);
		base.Controls.Add(this.reset);
		base.Controls.Add(this.exportButton);
		base.Controls.Add(this.applyButton);
		base.Controls.Add(this.tabControl);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.cancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		base.Name = "GridLayoutForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Grid Layout Options";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(GridLayoutForm_HelpButtonClicked);
		base.Load += new System.EventHandler(GridLayoutForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(GridLayoutForm_HelpRequested);
		this.tabControl.ResumeLayout(false);
		this.generalTabPage.ResumeLayout(false);
		this.generalTabPage.PerformLayout();
		this.groupBox6.ResumeLayout(false);
		this.groupBox6.PerformLayout();
		this.filterTabPage.ResumeLayout(false);
		this.filterTabPage.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.sortTabPage.ResumeLayout(false);
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		this.groupBox4.ResumeLayout(false);
		this.groupBox4.PerformLayout();
		this.groupBox5.ResumeLayout(false);
		this.groupBox5.PerformLayout();
		base.ResumeLayout(false);
	}
}
