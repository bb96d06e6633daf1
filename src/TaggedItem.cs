/// <summary>
/// Pairs display text with an arbitrary tag object; ToString returns the text.
/// </summary>
internal class TaggedItem
{
	public string Text;

	public object Tag;

	public TaggedItem(string text, object tag)
	{
		Text = text;
		Tag = tag;
	}

	public override string ToString()
	{
		return Text;
	}
}
