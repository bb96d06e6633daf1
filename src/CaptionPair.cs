/// <summary>
/// Holds a title and description, both starting as empty strings rather than null.
/// </summary>
internal class CaptionPair
{
    public string Title;

    public string Description;

    public CaptionPair()
    {
        Title = "";
        Description = "";
    }
}
