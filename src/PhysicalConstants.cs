/// <summary>
/// Constants of the rate calculations. double_0 turns a rate in failures per 10^9 hours (FIT),
/// as the test-data rate of RateCalculator.EvaluateArrheniusRate comes out, into failures per hour.
/// </summary>
internal class PhysicalConstants
{
	public static double double_0 = 1E-09;
}
