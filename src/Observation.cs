/// <summary>
/// Pairs one value with a private element-by-element copy of an array, so later changes to the
/// caller's array do not reach it.
/// </summary>
internal class Observation
{
	public double Value;

	public double[] Values;

	public Observation(double value, double[] values)
	{
		this.Values = new double[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			this.Values[i] = values[i];
		}
		this.Value = value;
	}
}
