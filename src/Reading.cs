/// <summary>
/// Pairs an integer level with a weight; the second constructor and CopyFrom always set both fields
/// together.
/// </summary>
internal class Reading
{
    public int Level;

    public double Weight;

    public Reading()
    {
    }

    public Reading(int level, double weight)
    {
        Level = level;
        Weight = weight;
    }

    public void CopyFrom(Reading other)
    {
        Level = other.Level;
        Weight = other.Weight;
    }
}
