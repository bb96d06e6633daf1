/*
 * A label and number pair as stored in ItemGroup.Items, with a copy and validation through
 * ProjectDataManager.
 */
using System.Windows.Forms;

internal class GroupItem2
{
	public string Label;

	public double Value;

	public GroupItem2()
	{
		Label = "";
	}

	public void CopyFrom(GroupItem2 source)
	{
		Label = source.Label;
		Value = source.Value;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateFmeaPortItem(this);
	}
}
