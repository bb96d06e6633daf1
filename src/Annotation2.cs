/// <summary>
/// Holds a title and a description, both starting as empty strings rather than null.
/// </summary>
internal class Annotation2
{
	public string Title;

	public string Description;

	public Annotation2()
	{
		this.Title = "";
		this.Description = "";
	}
}
