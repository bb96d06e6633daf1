internal partial class LayoutSettings
{
	/// <summary>
	/// The mean time to first failure is the MTTF the analysis works out from the survival
	/// probability (with the components repaired when the MTTF calculation is Mission repairable).
	/// </summary>
	public double MeanTimeToFirstFailure
	{
		get
		{
			return Mttf;
		}
	}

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
