internal partial class FailureRateCalculator
{
	/// <summary>
	/// A pair of integer bounds, Low and High, with no check on their order.
	/// </summary>
	public struct IntRange
	{
		public int Low;

		public int High;
	}

	private struct DoubleRange
	{
		public double Start;

		public double End;
	}
}
