/// <summary>
/// Holds five doubles (start, end, duration, minimum, maximum); CopyFrom overwrites all five from
/// another instance.
/// </summary>
internal class BranchTiming
{
	public BranchTiming()
	{
	}

	public void CopyFrom(BranchTiming other)
	{
		this.Duration = other.Duration;
		this.Start = other.Start;
		this.Maximum = other.Maximum;
		this.End = other.End;
		this.Minimum = other.Minimum;
	}

	public double Start;

	public double End;

	public double Duration;

	public double Minimum;

	public double Maximum;
}
