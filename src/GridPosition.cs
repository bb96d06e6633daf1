/// <summary>
/// Stores three integer coordinates and a weight; the second constructor sets all four at once, and
/// CopyFrom overwrites all four from another instance.
/// </summary>
internal class GridPosition
{
    public int X;

    public int Y;

    public int Z;

    public double Weight;

    public GridPosition()
    {
    }

    public GridPosition(int x, int y, int z, double weight)
    {
        X = x;
        Y = y;
        Z = z;
        Weight = weight;
    }

    public void CopyFrom(GridPosition other)
    {
        X = other.X;
        Y = other.Y;
        Z = other.Z;
        Weight = other.Weight;
    }
}
