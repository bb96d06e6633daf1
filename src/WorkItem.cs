/*
 * Bundles a label, set at construction, with enabled, locked, priority and column-type settings
 * left at their defaults.
 */
using System.Windows.Forms;

internal class WorkItem
{
    public string Label;

    public bool IsEnabled;

    public TableDefinition.ColumnDataType DataType;

    public bool IsLocked;

    public int Priority;

    public WorkItem(string label)
    {
        this.Label = label;
    }
}
