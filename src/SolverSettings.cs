/// <summary>
/// Holds the parameters for a duration kind: mean, standard deviation, lower and upper limits,
/// sample count, seed, shape, scale, location, rate, order and time. Kind defaults to
/// CodeRegistry.DurationKind.const_16, and every number starts at 0. CopyFrom overwrites all
/// thirteen fields from another instance; a null source throws on its first read before any field
/// changes.
/// </summary>
internal class SolverSettings
{
    public CodeRegistry.DurationKind Kind;

    public double Mean;

    public double StandardDeviation;

    public double LowerLimit;

    public double UpperLimit;

    public int SampleCount;

    public int Seed;

    public double Shape;

    public double Scale;

    public double Location;

    public double Rate;

    public int Order;

    public double Time;

    public SolverSettings()
    {
        Kind = CodeRegistry.DurationKind.const_16;
    }

    public void CopyFrom(SolverSettings other)
    {
        StandardDeviation = other.StandardDeviation;
        Mean = other.Mean;
        Order = other.Order;
        Time = other.Time;
        Rate = other.Rate;
        Location = other.Location;
        Scale = other.Scale;
        Shape = other.Shape;
        SampleCount = other.SampleCount;
        Seed = other.Seed;
        UpperLimit = other.UpperLimit;
        LowerLimit = other.LowerLimit;
        Kind = other.Kind;
    }
}
