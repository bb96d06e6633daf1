/// <summary>
/// A swapped flag plus two ObjectSlot instances created by the constructor.
/// </summary>
internal class SwapPair
{
	public bool Swapped;

	public ObjectSlot First;

	public ObjectSlot Second;

	public SwapPair()
	{
		First = new ObjectSlot();
		Second = new ObjectSlot();
	}
}
