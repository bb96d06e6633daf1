/*
 * Child reference of an event: Index starts at -1, and CopyFrom copies Index and IsChecked but
 * never Node.
 */
using System.Windows.Forms;

internal class EventLink
{
	public int Index;

	public TreeNode Node;

	public bool IsChecked;

	public EventLink()
	{
		Index = -1;
	}

	public void CopyFrom(EventLink source)
	{
		Index = source.Index;
		IsChecked = source.IsChecked;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateEventGroup(this);
	}
}
