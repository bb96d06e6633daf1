/// <summary>
/// Solver settings. Every numeric field starts at zero; only Kind gets an explicit default.
/// </summary>
internal class SolverSettings
{
    public CodeRegistry.DurationKind Kind;

    public double Offset;

    public double Scale;

    public double LowerBound;

    public double UpperBound;

    public int StartIndex;

    public int EndIndex;

    public double Gain;

    public double Threshold;

    public double Damping;

    public double Decay;

    public int Steps;

    public double Tolerance;

    public SolverSettings()
    {
        Kind = CodeRegistry.DurationKind.const_16;
    }

    /// <summary>
    /// Copies all thirteen fields, so the target matches the source. Throws NullReferenceException
    /// when other is null.
    /// </summary>
    public void CopyFrom(SolverSettings other)
    {
        // The order of assignments does not matter, because each field is read from other and
        // never from this instance.
        Scale = other.Scale;
        Offset = other.Offset;
        Steps = other.Steps;
        Tolerance = other.Tolerance;
        Decay = other.Decay;
        Damping = other.Damping;
        Threshold = other.Threshold;
        Gain = other.Gain;
        StartIndex = other.StartIndex;
        EndIndex = other.EndIndex;
        UpperBound = other.UpperBound;
        LowerBound = other.LowerBound;
        Kind = other.Kind;
    }
}
