/*
 * A named group that owns a list of GroupItem2 label and value pairs. It has helpers that append
 * items and copy a whole group, and hands validation to ProjectDataManager.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal class ItemGroup
{
	public List<GroupItem2> Items = new List<GroupItem2>();

	public string Id;

	public string Name;

	public string Notes;

	public bool IsEnabled;

	public string Code;

	public string UniqueKey;

	public FaultTreeModel.ItemKind Kind;

	public int Level;

	public ItemGroup(string id)
	{
		Id = id;
		Name = "";
		Code = "";
		Notes = "";
		UniqueKey = ValueConverter.NewId();
	}

	/// <summary>
	/// Builds new GroupItem2 objects rather than sharing the source's, so editing the copy leaves
	/// the source untouched. UniqueKey, Kind and Level keep their current values.
	/// </summary>
	public void CopyFrom(ItemGroup source)
	{
		Id = source.Id;
		Name = source.Name;
		Notes = source.Notes;
		IsEnabled = source.IsEnabled;
		Code = source.Code;
		Items.Clear();
		for (int i = 0; i < source.Items.Count; i++)
		{
			GroupItem2 item = new GroupItem2
			{
				Label = source.Items[i].Label,
				Value = source.Items[i].Value
			};
			Items.Add(item);
		}
	}

	/// <summary>
	/// Returns the new item's index, e.g. 2 when two items were already there.
	/// </summary>
	public int AddEmptyItem()
	{
		GroupItem2 item = new GroupItem2();
		Items.Add(item);
		return Items.Count - 1;
	}

	public int AddItem(string label, double value)
	{
		GroupItem2 item = new GroupItem2
		{
			Label = label,
			Value = value
		};
		Items.Add(item);
		return Items.Count - 1;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateFmeaPort(this);
	}
}
