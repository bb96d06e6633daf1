/// <summary>
/// Holds a rank, a score and a selection flag, which start at 0, 0 and false.
/// </summary>
internal class RankedEntry
{
    public int Rank;

    public double Score;

    public bool IsSelected;

    public RankedEntry()
    {
    }
}
