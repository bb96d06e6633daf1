/// <summary>
/// Four integer margins, one per side, with no behaviour.
/// </summary>
internal class Insets
{
	public int Left;

	public int Top;

	public int Right;

	public int Bottom;
}
