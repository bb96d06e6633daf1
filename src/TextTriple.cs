/// <summary>
/// Holds three strings that are set through the constructor and stored exactly as given, nulls
/// included.
/// </summary>
internal class TextTriple
{
    public string Primary;

    public string Secondary;

    public string Tertiary;

    public TextTriple(string primary, string secondary, string tertiary)
    {
        Primary = primary;
        Secondary = secondary;
        Tertiary = tertiary;
    }
}
