/*
 * Moves grid layouts between the per-table layout lists reached through ProjectDataManager and one
 * flat array with a stored count. TableToArray builds the array from all tables, and ArrayToTable
 * pushes its entries back, updating layouts that match by id and adding the rest. Entries are
 * copies made with GridLayout.Set, not the tables' own layout objects.
 */
namespace ReliabilityWorkbench
{
    public class GridLayoutArray
    {
        public int noGridLayouts;
        public GridLayout[] gridLayouts;

        public GridLayoutArray()
        {
        }

        /// <summary>
        /// Deep-copies another array; source.gridLayouts must hold at least noGridLayouts entries.
        /// </summary>
        public void Set(GridLayoutArray source)
        {
            noGridLayouts = source.noGridLayouts;
            gridLayouts = new GridLayout[source.noGridLayouts];
            int layoutIndex;
            for (layoutIndex = 0; layoutIndex < source.noGridLayouts; layoutIndex++)
            {
                gridLayouts[layoutIndex] = new GridLayout();
                gridLayouts[layoutIndex].Set(source.gridLayouts[layoutIndex]);
            }
        }

        /// <summary>
        /// A first pass counts the layouts so the array can be sized exactly, and a second pass
        /// copies them in table order; table kinds are taken as the integers from 0 up to the table
        /// count. Before each layout is copied, the table's own layout object gets lastSelected
        /// rewritten from SelectedLayoutIndex.
        /// </summary>
        public void TableToArray()
        {
            int tableIndex;
            int layoutIndex;
            int noLayouts = 0;

            for (tableIndex = 0; tableIndex < ProjectDataManager.GetTableCount(); tableIndex++)
            {
                TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)tableIndex);
                for (layoutIndex = 0; layoutIndex < table.GetLayoutCount(); layoutIndex++)
                {
                    noLayouts++;
                }
            }

            gridLayouts = new GridLayout[noLayouts];
            noGridLayouts = noLayouts;
            noLayouts = 0;

            for (tableIndex = 0; tableIndex < ProjectDataManager.GetTableCount(); tableIndex++)
            {
                TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)tableIndex);
                for (layoutIndex = 0; layoutIndex < table.GetLayoutCount(); layoutIndex++)
                {
                    GridLayout gridLayout = table.GetLayout(layoutIndex);
                    if (layoutIndex == table.SelectedLayoutIndex)
                        gridLayout.lastSelected = true;
                    else
                        gridLayout.lastSelected = false;
                    gridLayouts[noLayouts] = new GridLayout();
                    gridLayouts[noLayouts].Set(gridLayout);
                    noLayouts++;
                }
            }
        }

        /// <summary>
        /// Entries whose table name is not found are dropped. Ids are compared case-insensitively
        /// and only the first match is updated; an entry with no match becomes a new layout. When
        /// several entries for one table carry lastSelected, the last one processed sets
        /// SelectedLayoutIndex.
        /// </summary>
        public void ArrayToTable()
        {
            int arrayIndex;
            int layoutIndex;
            for (arrayIndex = 0; arrayIndex < noGridLayouts; arrayIndex++)
            {
                TableDefinition table = ProjectDataManager.FindTableByName(gridLayouts[arrayIndex].interfaceTableID);
                if (table != null)
                {
                    bool found = false;
                    for (layoutIndex = 0; layoutIndex < table.GetLayoutCount(); layoutIndex++)
                    {
                        GridLayout existingLayout = table.GetLayout(layoutIndex);
                        if (string.Compare(gridLayouts[arrayIndex].LayoutId, existingLayout.LayoutId, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        {
                            existingLayout.Set(gridLayouts[arrayIndex]);
                            if (existingLayout.lastSelected)
                                table.SelectedLayoutIndex = layoutIndex;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        int newIndex = table.AddLayout("", 0, false, "");
                        GridLayout gridLayout = table.GetLayout(newIndex);
                        gridLayout.Set(gridLayouts[arrayIndex]);
                        if (gridLayout.lastSelected)
                            table.SelectedLayoutIndex = newIndex;
                    }
                    
                }
            }
        }
    }
}
