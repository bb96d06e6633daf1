/// <summary>
/// Holds twenty zeroed weights, plus offset, slope and bias at zero and a limit that defaults to 4.
/// </summary>
internal class Coefficients
{
	public Coefficients()
	{
		this.Weights = new double[20];
		this.Offset = 0.0;
		this.Slope = 0.0;
		this.Bias = 0.0;
		this.Limit = 4.0;
		for (int i = 0; i < 20; i++)
		{
			this.Weights[i] = 0.0;
		}
	}

	public double Offset;

	public double Slope;

	public double Bias;

	public double Limit;

	public double[] Weights;
}
