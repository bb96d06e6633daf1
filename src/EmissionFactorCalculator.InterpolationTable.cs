internal partial class EmissionFactorCalculator
{
	/// <summary>
	/// Holds one X/Y pair of doubles; both fields remain writable after construction.
	/// </summary>
	internal struct InterpolationTable
	{
		internal InterpolationTable(double x, double y)
		{
			this.X = x;
			this.Y = y;
		}

		internal double X;

		internal double Y;
	}
}
