/*
 * Holds one saved grid layout for a table (visible columns, row height, filter and sort settings)
 * and decides, for each object slot offered to the grid, whether it passes the layout's filters.
 * IsExcluded is the entry point. It checks the table's object kind and then asks
 * IsFilteredByTreeSelection and MatchesFailureModeSelection about the tree selection. After that
 * it applies the tree restriction, the where clause through PassesWhereClause, and finally up to
 * four value conditions. PassesWhereClause reuses a cached one-row DataTable in
 * ChangeNotifier.FilterTable across calls, while ValidateWhereClause builds its own throwaway
 * table to test an expression typed in a dialog.
 */
using System;
using System.Data;

namespace ReliabilityWorkbench
{
    public class GridLayout
    {
        //*******************
        // variables
        //*******************
        public string LayoutId;
        public string interfaceTableID;
        public string moduleID;
        /// <summary>
        /// Both the second constructor and Set keep this count equal to the length of
        /// visibleColumns; the default constructor leaves the array null and the count zero.
        /// </summary>
        public int noVisibleColumns;
        public GridLayoutColumn[] visibleColumns;
        public FilterProperties filterProperties;
        public SortProperties sortProperties;
        public int rowHeight;
        public bool lastSelected;
        public bool defaultLayout;

        /// <summary>
        /// Leaves visibleColumns null and noVisibleColumns zero; the filter and sort objects are
        /// created here because Set and the filtering methods call into them without null checks.
        /// </summary>
        public GridLayout()
        {
            LayoutId = "";
            interfaceTableID = "";
            moduleID = "";
            filterProperties = new FilterProperties();
            sortProperties = new SortProperties();
            rowHeight = 0;
        }

        /// <summary>
        /// Creates noColumns empty column entries so every element of visibleColumns is non-null; a
        /// negative noColumns makes the array allocation throw.
        /// </summary>
        public GridLayout(string tableID, string gridLayoutID, int noColumns, bool defaultLayoutFlag, string moduleRestrictionID)
        {
            LayoutId = gridLayoutID;
            interfaceTableID = tableID;
            moduleID = moduleRestrictionID;
            noVisibleColumns = noColumns;
            visibleColumns = new GridLayoutColumn[noColumns];
            int column;
            for (column = 0; column < noColumns; column++)
            {
                visibleColumns[column] = new GridLayoutColumn();
            }
            defaultLayout = defaultLayoutFlag;
            rowHeight = 0;
            filterProperties = new FilterProperties();
            sortProperties = new SortProperties();
        }

        /// <summary>
        /// Deep-copies source: each column gets a fresh GridLayoutColumn filled through its Set,
        /// while filter and sort settings are copied into this layout's existing objects rather
        /// than shared. defaultLayout is not copied. source.visibleColumns must hold at least
        /// source.noVisibleColumns entries.
        /// </summary>
        public void Set(GridLayout source)
        {
            LayoutId = source.LayoutId;
            interfaceTableID = source.interfaceTableID;
            moduleID = source.moduleID;
            rowHeight = source.rowHeight;
            noVisibleColumns = source.noVisibleColumns;
            visibleColumns = new GridLayoutColumn[noVisibleColumns];
            int column;
            for (column = 0; column < noVisibleColumns; column++)
            {
                visibleColumns[column] = new GridLayoutColumn();
                visibleColumns[column].Set(source.visibleColumns[column]);
            }
            filterProperties.Set(source.filterProperties);
            sortProperties.Set(source.sortProperties);
            lastSelected = source.lastSelected;
        }

        /// <summary>
        /// Accepts row heights from 0 to 100 inclusive; for example 101 shows the translated error
        /// box and returns false.
        /// </summary>
        public bool Validate()
        {
            if (rowHeight >= 0 && rowHeight <= 100)
                return true;
            else
            {
                MessageHelper.ShowMessage(Translator.Translate("Row height must be >= 0 and <= 100"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }
        }

        /// <summary>
        /// True only when tree-selection filtering is on, the table lists EFFECT rows, the slot is
        /// a failure mode and the active view is Failure_Modes; every other combination gives
        /// false.
        /// </summary>
        internal bool MatchesFailureModeSelection(TableDefinition.TableKind tableKind, ObjectSlot slot)
        {
            if (filterProperties.byTreeControlSelection && tableKind == TableDefinition.TableKind.EFFECT && slot.Kind == FaultTreeModel.ObjectType.FMMODE && ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Failure_Modes)
                    return true;

            return false;
        }

        /// <summary>
        /// Returns true when the slot no longer matches the current tree selection or the model's
        /// current state, and false when it still matches or has no target model. The EFFECT/FMMODE
        /// branch compares against the tree selection; the table-kind checks further down compare
        /// slot.Index, and for LinkHit also slot.Row, with counters on the model.
        /// </summary>
        internal bool IsFilteredByTreeSelection(TableDefinition.TableKind tableKind, ObjectSlot slot)
        {
            //---------------------------------------------------------------------
            // look whether we just selected a new object in the block tree control 
            // and whether we have to refilter the grid contents
            //---------------------------------------------------------------------

            if (slot.Target == null)
                return false;

            FaultTreeModel model = slot.Target;
            if (filterProperties.byTreeControlSelection && tableKind == TableDefinition.TableKind.EFFECT && slot.Kind == FaultTreeModel.ObjectType.FMMODE)
            {
                // Centered models look at the selected net item first and fall back to the primary
                // selection; other models use the primary selection only.
                if (model.DisplayCentered)
                {
                    //---------------------------------------------------------
                    // FMEA models are selected
                    //---------------------------------------------------------
                    ObjectSlot tree = TreeViewBuilder.GetSelectedNetItem();

                    // ignore if FMEA model was only navigated
                    if (tree.Kind == FaultTreeModel.ObjectType.FMMODE)
                    {
                        // A failure mode selected directly in the tree matches only its own slot:
                        // the same index gives false, any other index gives true.
                        if (slot.Index == tree.Index)
                            return false;

                        return true;
                    }

                    // look for last selected FMEA Model
                    if (tree.Kind != FaultTreeModel.ObjectType.FMBLOCK)
                        tree = TreeViewBuilder.GetPrimarySelection();

                    // When no block is selected, the selection is treated as block -1, so only
                    // failure modes whose ItemIndex is -1 can be found directly.
                    if (tree.Kind != FaultTreeModel.ObjectType.FMBLOCK)
                    {
                        tree.Kind = FaultTreeModel.ObjectType.FMBLOCK;
                        tree.Index = -1;
                    }

                    FmMode failureMode = model.GetFmMode(slot.Index);
                    bool found = false;
                    // A failure mode is found when it belongs directly to the selected block, or
                    // when its block is locked and that block's Index equals the selection's
                    // index.
                    if (failureMode.ItemIndex == tree.Index)
                        found = true;
                    if (failureMode.ItemIndex != -1)
                    {
                        ModelData block = model.GetFmBlock(failureMode.ItemIndex);
                        if (block.IsLocked && block.Index == tree.Index)
                            found = true;
                    }
                    if (!found)
                        return true;
                }
                else
                {
                    // look for last selected FTEvent Model
                    ObjectSlot tree = TreeViewBuilder.GetPrimarySelection();
                    if (tree.Kind != FaultTreeModel.ObjectType.FMBLOCK)
                    {
                        tree.Kind = FaultTreeModel.ObjectType.FMBLOCK;
                        tree.Index = -1;
                    }

                    // Without centering the match is strict: any failure mode whose ItemIndex
                    // differs from the selected block index gives true, including against block -1
                    // when nothing is selected.
                    FmMode failureMode = model.GetFmMode(slot.Index);
                    if (failureMode.ItemIndex != tree.Index)
                        return true;
                }

            }

            // Each table kind compares a different model counter with slot.Index, and a difference
            // means the slot was built for another state. For example BlockCount 5 with slot.Index
            // 4 gives true for a CAUSE table.
            if (tableKind == TableDefinition.TableKind.ItemColumns)
            {
                if (model.TemplateRevision != slot.Index)
                    return true;
            }
            else if (tableKind == TableDefinition.TableKind.EVENT)
            {
                if (model.SyncGeneration != slot.Index)
                    return true;
            }
            else if (tableKind == TableDefinition.TableKind.CAUSE || tableKind == TableDefinition.TableKind.FMMODE || tableKind == TableDefinition.TableKind.NodeHit || tableKind == TableDefinition.TableKind.VULNERABILITY)
            {
                if (model.BlockCount != slot.Index)
                    return true;
            }
            else if (tableKind == TableDefinition.TableKind.LinkHit)
            {
                if (model.BlockCount != slot.Index)
                    return true;

                // The settings check runs only when slot.Row is a valid settings index; a Row of
                // -1 or past the settings count skips it and falls through to false.
                MarkovModel markovModel = model.GetMarkovModel(slot.Index);
                if (slot.Row > -1 && slot.Row < markovModel.GetSettingsCount())
                {
                    SimulationSettings settings = markovModel.GetSettings(slot.Row);
                    if (settings.StartIndex != markovModel.ActiveSettingsIndex)
                        return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Entry point for the grid filter; the checks run in a fixed order and the first decisive
        /// one returns. A slot of the wrong object kind gives true, a slot for which
        /// IsFilteredByTreeSelection is true gives false, and MatchesFailureModeSelection gives
        /// true before any filter is looked at. Later, true means every active filter passed and
        /// false means one failed.
        /// </summary>
        internal bool IsExcluded(TableDefinition.TableKind tableKind, ObjectSlot slot)
        {
            TableDefinition table = ProjectDataManager.FindTableByKind(tableKind);
            if (table.ObjectKind != slot.Kind)
                return true;

            // check whether the model, block or component has changed since last update and return on change
            if (IsFilteredByTreeSelection(tableKind, slot))
                return false;

            // check whether we have to refilter the grid contents
            if (MatchesFailureModeSelection(tableKind, slot))
                return true;

            // get out when there is no reason any more to refilter
            if (!filterProperties.byTreeControlSelection && filterProperties.filter1Value1 == "" && filterProperties.whereClause.Length == 0 )
                return true;

            // get out when a model isn't selected
            if (slot.Target == null)
                return true;

            // check whether the object is visible if restricted to the last selected object in the navte tree control
            if (filterProperties.byTreeControlSelection)
            {
                // With the tree restriction on, the slot must be the single match for the tree's
                // current selection as judged by TreeViewBuilder.HasSingleMatch.
                if (!TreeViewBuilder.HasSingleMatch(slot))
                    return false;
            }

            // The where clause runs before the value conditions, so a slot must pass both.
            if (filterProperties.whereClause.Length > 0)
            {
                if (!PassesWhereClause(table, slot))
                    return false;
            }

            // get out when a model is selected but the grid contents don't have to be filtered in general
            if (filterProperties.filter1Value1 == "")
                return true;

            // Conditions live in four parallel slots: 0 and 1 are the two operations on filter
            // column 1, and 2 and 3 are the two on filter column 2, so each pair shares its
            // column's type flags and cell value.
            TableDefinition.ColumnDataType[] columnTypes = new TableDefinition.ColumnDataType[4];
            bool[] isDateColumn = new bool[4];
            bool[] isTextColumn = new bool[4];

            columnTypes[0] = table.GetColumnType(filterProperties.filter1ColumnIndex);
            AnalysisOptions columnSettings = table.GetColumnSettings(filterProperties.filter1ColumnIndex);
            isDateColumn[0] = columnSettings.ApplyDefaults;

            // A column counts as text when RecalculateOnOpen is set or SampleSize is positive;
            // such INT columns are compared by their label instead of their number.
            if (!columnSettings.RecalculateOnOpen && columnSettings.SampleSize <= 0)
                isTextColumn[0] = false;
            else // enumerated
                isTextColumn[0] = true;

            columnTypes[1] = columnTypes[0];
            isDateColumn[1] = isDateColumn[0];
            isTextColumn[1] = isTextColumn[0];

            // Filter column 2 is optional; with index -1, slots 2 and 3 keep their defaults and
            // the loop returns before reaching them.
            if (filterProperties.filter2ColumnIndex != -1)
            {
                columnTypes[2] = table.GetColumnType(filterProperties.filter2ColumnIndex);
                columnSettings = table.GetColumnSettings(filterProperties.filter2ColumnIndex);
                isDateColumn[2] = columnSettings.ApplyDefaults;

                if (!columnSettings.RecalculateOnOpen && columnSettings.SampleSize <= 0)
                    isTextColumn[2] = false;
                else // enumerated
                    isTextColumn[2] = true;

                columnTypes[3] = columnTypes[2];
                isDateColumn[3] = isDateColumn[2];
                isTextColumn[3] = isTextColumn[2];
            }

            FilterProperties.Operation[] operations = new FilterProperties.Operation[4];
            operations[0] = filterProperties.filter1Operation1;
            operations[1] = filterProperties.filter1Operation2;
            operations[2] = filterProperties.filter2Operation1;
            operations[3] = filterProperties.filter2Operation2;

            string[] values = new string[4];
            values[0] = filterProperties.filter1Value1;
            values[1] = filterProperties.filter1Value2;
            values[2] = filterProperties.filter2Value1;
            values[3] = filterProperties.filter2Value2;

            PropertyValue[] cells = new PropertyValue[4];
            cells[0] = table.GetCellValue(slot.Target, slot.Index, slot.Row, slot.Column, filterProperties.filter1ColumnIndex);
            cells[1] = cells[0];

            if (filterProperties.filter2ColumnIndex != -1)
            {
                cells[2] = table.GetCellValue(slot.Target, slot.Index, slot.Row, slot.Column, filterProperties.filter2ColumnIndex);
                cells[3] = cells[2];
            }

            bool[] results = new bool[4];
            results[0] = false;
            results[1] = false;
            results[2] = false;
            results[3] = false;

            for (int index = 0; index < 4; index++)
            {
                // Logic NULL means the second operation on that column is unused, so its slot is
                // skipped.
                if (index == 1 && filterProperties.filter1Logic == FilterProperties.Logic.NULL)
                    continue;

                // Reaching slot 2 without a second filter column means filter 1 has already
                // passed, so the slot is accepted.
                if (index == 2 && filterProperties.filter2ColumnIndex == -1)
                    return true;

                if (index == 3 && filterProperties.filter2Logic == FilterProperties.Logic.NULL)
                    continue;

                // CONTAINS
                bool containsChecked = false;
                // CONTAINS is tested only on STRING or text INT columns. On any other column it
                // falls through to the comparison block, where no branch handles CONTAINS, so the
                // result stays false.
                if (operations[index] == FilterProperties.Operation.CONTAINS)
                {
                    if (columnTypes[index] == TableDefinition.ColumnDataType.STRING || (columnTypes[index] == TableDefinition.ColumnDataType.INT && isTextColumn[index]))
                    {
                        results[index] = ValueConverter.ContainsText(cells[index].Label, values[index], false);
                        containsChecked = true;
                    }
                }

                if (!containsChecked)
                {
                    // EQUALS - DOESNOTEQUAL - ISGREATERTHAN - ISLESTHAN - ISGREATERTHANOREQUALTO - ISGLESSTHANOREQUALTO
                    double filterValue = 0.0;
                    double cellValue = 0.0;

                    // For text columns the filter value stays 0 and the cell value is the
                    // culture-aware, case-insensitive comparison of the label with the filter
                    // text. EQUALS therefore means equal ignoring case, and ISGREATERTHAN means
                    // the label sorts after the text; label "b" against "a" gives a positive
                    // number, and 0 is less than it.
                    if (columnTypes[index] == TableDefinition.ColumnDataType.STRING || (columnTypes[index] == TableDefinition.ColumnDataType.INT && isTextColumn[index]))
                        cellValue = string.Compare(cells[index].Label, values[index], true, System.Globalization.CultureInfo.CurrentCulture);
                    else if (columnTypes[index] == TableDefinition.ColumnDataType.INT)
                    {
                        filterValue = ValueConverter.ParseDouble(values[index]);
                        cellValue = cells[index].Number;
                    }
                    else if (columnTypes[index] == TableDefinition.ColumnDataType.DOUBLE)
                    {
                        // A DOUBLE column flagged ApplyDefaults is treated as a date: the filter
                        // text is parsed to ticks so it can be compared with the stored Amount.
                        if (isDateColumn[index])
                            filterValue = ValueConverter.ParseDateTicks(values[index]);
                        else
                            filterValue = ValueConverter.ParseDouble(values[index]);
                        cellValue = cells[index].Amount;
                    }
                    else if (columnTypes[index] == TableDefinition.ColumnDataType.BOOL)
                    {
                        // The bool filter value is 1 only for the exact, case-sensitive text True;
                        // anything else, including true, counts as 0.
                        if (string.Compare(values[index], "True") == 0)
                            filterValue = 1;
                        else
                            filterValue = 0;

                        if (cells[index].IsActive)
                            cellValue = 1;
                        else
                            cellValue = 0;
                    }

                    // Operations read as cell against filter value: ISGREATERTHAN holds when
                    // filterValue < cellValue, so filter 5 with cell 7 passes. NOFILTER always
                    // passes.
                    if (operations[index] == FilterProperties.Operation.EQUALS && filterValue == cellValue)
                        results[index] = true;
                    else if (operations[index] == FilterProperties.Operation.DOESNOTEQUAL && filterValue != cellValue)
                        results[index] = true;
                    else if (operations[index] == FilterProperties.Operation.ISGREATERTHAN && filterValue < cellValue)
                        results[index] = true;
                    else if (operations[index] == FilterProperties.Operation.ISLESSTHAN && filterValue > cellValue)
                        results[index] = true;
                    else if (operations[index] == FilterProperties.Operation.ISGREATERTHANOREQUALTO && filterValue <= cellValue)
                        results[index] = true;
                    else if (operations[index] == FilterProperties.Operation.ISLESSTHANOREQUALTO && filterValue >= cellValue)
                        results[index] = true;
                    else if (operations[index] == FilterProperties.Operation.NOFILTER)
                        results[index] = true;
                }

                // second step
                if (index == 0)
                {
                    // With OR, slot 0 may fail and the decision waits for slot 1; with AND or
                    // NULL, a failed slot 0 rejects at once.
                    if (filterProperties.filter1Logic == FilterProperties.Logic.OR)
                        continue;

                    if (!results[index])
                        return false;
                }
                else if (index == 1)
                {
                    if (filterProperties.filter1Logic == FilterProperties.Logic.OR)
                    {
                        if (!results[0] && !results[1])
                            return false;
                    }
                    else if (filterProperties.filter1Logic == FilterProperties.Logic.AND)
                    {
                        // Under AND, slot 0 is already known to be true here because a false slot
                        // 0 returned earlier, so only slot 1 decides. Example: >= 10 AND < 20 on a
                        // cell of 15 passes both slots.
                        if (results[0])
                            if (!results[1])
                                return false;
                    }
                }
                else if (index == 2)
                {
                    if (filterProperties.filter2Logic == FilterProperties.Logic.OR)
                        continue;

                    if (!results[index])
                        return false;
                }
                else if (index == 3)
                {
                    // Filter 2 pairs its slots the same way, but its AND branch checks both
                    // results explicitly.
                    if (filterProperties.filter2Logic == FilterProperties.Logic.OR)
                    {
                        if (!results[2] && !results[3])
                            return false;
                    }
                    else if (filterProperties.filter2Logic == FilterProperties.Logic.AND)
                    {
                        if (!results[2] || !results[3])
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Evaluates the where clause with DataTable.Select against a one-row table holding the
        /// slot's cell values, returning false when that row does not match. The table is cached in
        /// ChangeNotifier.FilterTable and rebuilt only when its name differs from this table's or
        /// it has no rows, so repeated calls for one table refill the same row.
        /// </summary>
        internal bool PassesWhereClause(TableDefinition table, ObjectSlot slot)
        {
            FaultTreeModel model = slot.Target;
            if (filterProperties.whereClause.Length > 0)
            {
                DataRow row;
                if (ChangeNotifier.FilterTable.TableName != table.Name || ChangeNotifier.FilterTable.Rows.Count == 0)
                {
                    ChangeNotifier.FilterTable = new DataTable(table.Name);
                    int column;
                    for (column = 0; column < table.Columns.Length; column++)
                    {
                        // Column CLR types follow the same rules as the value filter: text-like
                        // INT columns become strings and ApplyDefaults DOUBLE columns become
                        // DateTime, so literals in the clause are compared against those types.
                        if (table.Columns[column].DataType == TableDefinition.ColumnDataType.STRING)
                            ChangeNotifier.FilterTable.Columns.Add(table.Columns[column].Name, typeof(string));
                        else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.INT)
                        {
                            if (table.Columns[column].RecalculateOnOpen)
                                ChangeNotifier.FilterTable.Columns.Add(table.Columns[column].Name, typeof(string));
                            else if (table.Columns[column].SampleSize > 0) // enumerated
                                ChangeNotifier.FilterTable.Columns.Add(table.Columns[column].Name, typeof(string));
                            else
                                ChangeNotifier.FilterTable.Columns.Add(table.Columns[column].Name, typeof(int));
                        }
                        else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.DOUBLE && table.Columns[column].ApplyDefaults) // date/time
                            ChangeNotifier.FilterTable.Columns.Add(table.Columns[column].Name, typeof(DateTime));
                        else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.DOUBLE && !table.Columns[column].ApplyDefaults)
                            ChangeNotifier.FilterTable.Columns.Add(table.Columns[column].Name, typeof(double));
                        else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.BOOL)
                            ChangeNotifier.FilterTable.Columns.Add(table.Columns[column].Name, typeof(bool));
                    }
                    row = ChangeNotifier.FilterTable.NewRow();
                    ChangeNotifier.FilterTable.Rows.Add(row);
                }
                else
                    row = ChangeNotifier.FilterTable.Rows[0];

                PropertyValue cell = null;
                int index;
                // Values are written by position, relying on the columns having been added in the
                // same order as table.Columns.
                for (index = 0; index < table.Columns.Length; index++)
                {
                    cell = table.GetCellValue(model, slot.Index, slot.Row, slot.Column, index);
                    if (table.Columns[index].DataType == TableDefinition.ColumnDataType.STRING)
                        row[index] = cell.Label;
                    else if (table.Columns[index].DataType == TableDefinition.ColumnDataType.INT)
                    {
                        if (table.Columns[index].RecalculateOnOpen)
                            row[index] = cell.Label;
                        else if (table.Columns[index].SampleSize > 0)
                            row[index] = cell.Label;
                        else
                            row[index] = cell.Number;
                    }
                    else if (table.Columns[index].DataType == TableDefinition.ColumnDataType.DOUBLE && table.Columns[index].ApplyDefaults)
                        row[index] = ValueConverter.FormatDateTime(cell.Amount);
                    else if (table.Columns[index].DataType == TableDefinition.ColumnDataType.DOUBLE && !table.Columns[index].ApplyDefaults)
                        row[index] = cell.Amount;
                    else if (table.Columns[index].DataType == TableDefinition.ColumnDataType.BOOL)
                        row[index] = cell.IsActive;
                }

                DataRow[] rows;
                // Select throws for an expression it cannot parse or evaluate, and this method
                // does not catch it.
                rows = ChangeNotifier.FilterTable.Select(filterProperties.whereClause);
                if (rows.Length == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the where clause by running it against a throwaway table built with the same
        /// schema rules as PassesWhereClause and holding one row of placeholder values. Returns the
        /// exception message if Select fails, and an empty string when the clause is valid or
        /// empty, or when no table matches interfaceTableID.
        /// </summary>
        internal string ValidateWhereClause()
        {
            //-------------------------
            // called from dialog
            //-------------------------
            if (filterProperties.whereClause.Length > 0)
            {
                TableDefinition table = ProjectDataManager.FindTableByName(interfaceTableID);
                    if (table == null)
                        return "";

                DataTable dataTable = new DataTable(table.Name);
                dataTable = new DataTable(table.Name);
                int column;
                for (column = 0; column < table.Columns.Length; column++)
                {
                    if (table.Columns[column].DataType == TableDefinition.ColumnDataType.STRING)
                        dataTable.Columns.Add(table.Columns[column].Name, typeof(string));
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.INT)
                    {
                        if (table.Columns[column].RecalculateOnOpen)
                            dataTable.Columns.Add(table.Columns[column].Name, typeof(string));
                        else if (table.Columns[column].SampleSize > 0) // enumerated
                            dataTable.Columns.Add(table.Columns[column].Name, typeof(string));
                        else
                            dataTable.Columns.Add(table.Columns[column].Name, typeof(int));
                    }
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.DOUBLE && table.Columns[column].ApplyDefaults) // date/time
                        dataTable.Columns.Add(table.Columns[column].Name, typeof(DateTime));
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.DOUBLE && !table.Columns[column].ApplyDefaults)
                        dataTable.Columns.Add(table.Columns[column].Name, typeof(double));
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.BOOL)
                        dataTable.Columns.Add(table.Columns[column].Name, typeof(bool));
                }
                DataRow row = dataTable.NewRow();
                dataTable.Rows.Add(row);

                // Placeholders give each column a value, so Select evaluates the expression
                // against typed data instead of only parsing it.
                short zeroInt = 0;
                double zeroDouble = 0.0;
                for (column = 0; column < table.Columns.Length; column++)
                {
                    if (table.Columns[column].DataType == TableDefinition.ColumnDataType.STRING)
                        row[column] = "";
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.INT)
                    {
                        if (table.Columns[column].RecalculateOnOpen)
                            row[column] = "";
                        else if (table.Columns[column].SampleSize > 0)
                            row[column] = "";
                        else
                            row[column] = zeroInt;
                    }
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.DOUBLE && table.Columns[column].ApplyDefaults)
                        row[column] = "01/01/2000";
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.DOUBLE && !table.Columns[column].ApplyDefaults)
                        row[column] = zeroDouble;
                    else if (table.Columns[column].DataType == TableDefinition.ColumnDataType.BOOL)
                        row[column] = zeroDouble;
                }

                try
                {
                    dataTable.Select(filterProperties.whereClause);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }

            return "";
        }

        /// <summary>
        /// Restores the default filter settings in place, keeping only the tree-selection
        /// restriction as it was.
        /// </summary>
        internal void ResetFilters()
        {
            // called from grid viewer
            FilterProperties defaultFilter = new FilterProperties();
            defaultFilter.byTreeControlSelection = filterProperties.byTreeControlSelection;
            filterProperties.Set(defaultFilter);
        }
    }
}
