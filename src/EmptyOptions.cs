/// <summary>
/// Options type with no state; its constructor does nothing.
/// </summary>
internal class EmptyOptions
{
	public EmptyOptions()
	{
	}
}
