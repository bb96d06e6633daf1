/*
 * Keeps an ordered list of ObjectSlot items in an untyped ArrayList, with positions shifting down
 * after RemoveAt.
 */
using System.Collections;

internal class SlotList
{
	private ArrayList items = new ArrayList();

	public SlotList()
	{
	}

	public int GetCount()
	{
		return this.items.Count;
	}

	/// <summary>
	/// Returns the new slot's index, which is the count minus one.
	/// </summary>
	public int Add(ObjectSlot slot)
	{
		this.items.Add(slot);
		return this.items.Count - 1;
	}

	public void Clear()
	{
		this.items.Clear();
	}

	public void RemoveAt(int index)
	{
		this.items.RemoveAt(index);
	}

	public ObjectSlot GetAt(int index)
	{
		ObjectSlot slot = (ObjectSlot)this.items[index];
		return slot;
	}

	/// <summary>
	/// Returns null both for an empty list and for a first slot that has no Target.
	/// </summary>
	public FaultTreeModel GetFirstTarget()
	{
		if (this.items.Count > 0)
		{
			ObjectSlot first = this.GetAt(0);
			return first.Target;
		}
		return null;
	}
}
