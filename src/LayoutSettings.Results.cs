internal partial class LayoutSettings
{
	public double MeanTimeToFirstFailure;

	/// <summary>
	/// Point availability, the complement of the point unavailability.
	/// </summary>
	public double Availability
	{
		get
		{
			return 1.0 - Unavailability;
		}
	}
}
