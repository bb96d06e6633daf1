/// <summary>
/// Holds four independent booleans, each false until a caller sets it.
/// </summary>
internal class FlagSet
{
    public bool FirstFlag;

    public bool SecondFlag;

    public bool ThirdFlag;

    public bool FourthFlag;

    public FlagSet()
    {
    }
}
