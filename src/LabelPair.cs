/// <summary>
/// Holds a title and description, each initialised to an empty string so neither is null.
/// </summary>
internal class LabelPair
{
    public string Title;

    public string Description;

    public LabelPair()
    {
        Title = "";
        Description = "";
    }
}
