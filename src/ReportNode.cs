/*
 * Holds one report item: its text, layout geometry, a linked tree node and a list of ItemValue
 * entries. The constructor gives each node a Key from ValueConverter.NewId, and the add methods
 * return the new entry's position.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal class ReportNode
{
    public string Name;

    public string Description;

    public string Notes;

    public string Key;

    public double Scale;

    public double Offset;

    public double Width;

    public double Height;

    public double Left;

    public double Top;

    public TreeNode View;

    public bool IsExpanded;

    public FaultTreeModel.ItemKind Kind;

    public int Index;

    public List<ItemValue> Items = new List<ItemValue>();

    public ReportNode(string name)
    {
        Name = name;
        Description = "";
        Notes = "";
        Key = ValueConverter.NewId();
    }

    /// <summary>
    /// Copies the text, geometry, expansion state and items from source, but leaves Key, View, Kind
    /// and Index unchanged.
    /// </summary>
    public void CopyFrom(ReportNode source)
    {
        Name = source.Name;
        Description = source.Description;
        Width = source.Width;
        Top = source.Top;
        Height = source.Height;
        Offset = source.Offset;
        Left = source.Left;
        Scale = source.Scale;
        Notes = source.Notes;
        IsExpanded = source.IsExpanded;
        // Clearing first makes Items hold exactly the source's entries instead of appending to the
        // existing ones.
        Items.Clear();
        for (int i = 0; i < source.Items.Count; i++)
        {
            Items.Add(source.Items[i]);
        }
    }

    /// <summary>
    /// Returns the new item's index in Items, for example 3 when three items already exist.
    /// </summary>
    public int AddItem()
    {
        ItemValue item = new ItemValue();
        Items.Add(item);
        return Items.Count - 1;
    }

    public int AddItemWithValue(int index, double value)
    {
        ItemValue item = new ItemValue();
        item.Index = index;
        item.Value = value;
        Items.Add(item);
        return Items.Count - 1;
    }

    public bool IsValid()
    {
        return ProjectDataManager.ValidateAlert(this);
    }
}
