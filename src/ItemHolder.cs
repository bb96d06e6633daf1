/// <summary>
/// Pairs an active flag with an ObjectSlot created per instance.
/// </summary>
internal class ItemHolder
{
	public bool IsActive;

	public ObjectSlot Items;

	public ItemHolder()
	{
		Items = new ObjectSlot();
	}
}
