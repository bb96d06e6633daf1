/// <summary>
/// The shared multiplier and status codes of the calculator, in the style of the other
/// calculator families: a handled part returns SuccessCode, a rejected one errorCode.
/// </summary>
internal partial class FailureRateCalculator
{
	public static double ScaleFactor = 0.0;
	public static int errorCode = 0;
	public static int SuccessCode = 1;
}
