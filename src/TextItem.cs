/// <summary>
/// Text with a float size and a row and column; Text starts empty, not null.
/// </summary>
internal class TextItem
{
	public string Text;

	public float Size;

	public int Row;

	public int Column;

	public TextItem()
	{
		Text = "";
	}
}
