/// <summary>
/// Two parallel double arrays of equal length, allocated together by count.
/// </summary>
internal class ValuePair
{
	public double[] Values;

	public double[] Weights;

	public ValuePair(int count)
	{
		this.Values = new double[count];
		this.Weights = new double[count];
	}
}
