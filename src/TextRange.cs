/// <summary>
/// Holds a string with an offset and length, assigned unchecked.
/// </summary>
internal class TextRange
{
	public string Text;

	public int Length;

	public int Offset;

	public TextRange(string text, int offset, int length)
	{
		this.Text = text;
		this.Offset = offset;
		this.Length = length;
	}
}
