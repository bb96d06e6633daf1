/// <summary>
/// Constants of the rate calculations. FitToPerHour turns a rate in failures per 10^9 hours (FIT),
/// as Telcordia's base rates and the test-data rate of RateCalculator.EvaluateArrheniusRate come
/// out, into failures per hour.
/// </summary>
internal class PhysicalConstants
{
	public static double FitToPerHour = 1E-09;
}
