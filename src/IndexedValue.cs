/// <summary>
/// Pair of integers holding one recorded RPN and RPNR total.
/// </summary>
internal class IndexedValue
{
	public int RpnValue;

	public int RpnrValue;

	public IndexedValue(int rpnValue, int rpnrValue)
	{
		this.RpnValue = rpnValue;
		this.RpnrValue = rpnrValue;
	}
}
