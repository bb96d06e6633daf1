/// <summary>
/// Analysis results of one block: unavailability, frequency, unreliability, expected failures and
/// downtime, MTTF, MTBF, MTTR, bounds, importance and the method used.
/// </summary>
internal partial class LayoutSettings
{
	/// <summary>
	/// Leaves every field here at its default: each double is 0, HasImportance is false and Method
	/// holds the default value of its type.
	/// </summary>
	public LayoutSettings()
	{
	}

	/// <summary>
	/// Assigns each of the eighteen fields declared here from source, so the two objects then hold
	/// equal values; a field added to this part must also be added here or it keeps its old value.
	/// A null source fails on the first read.
	/// </summary>
	public void CopyFrom(LayoutSettings source)
	{
		ExpectedDowntime = source.ExpectedDowntime;
		HasImportance = source.HasImportance;
		Method = source.Method;
		MeanUnavailability = source.MeanUnavailability;
		ConditionalFailureIntensity = source.ConditionalFailureIntensity;
		UnavailabilityReciprocal = source.UnavailabilityReciprocal;
		Mttf = source.Mttf;
		Unavailability = source.Unavailability;
		Mttr = source.Mttr;
		UnavailabilityPerTime = source.UnavailabilityPerTime;
		Unreliability = source.Unreliability;
		Mtbf = source.Mtbf;
		FailureFrequency = source.FailureFrequency;
		ExpectedFailures = source.ExpectedFailures;
		UpperBound = source.UpperBound;
		Shape = source.Shape;
		ImportanceValue = source.ImportanceValue;
		SteadyStateUnavailability = source.SteadyStateUnavailability;
	}

	/// <summary>
	/// The fields are public, so any caller can change a result directly without going through
	/// CopyFrom.
	/// </summary>
	public double Unavailability;
	public double FailureFrequency;
	public double Unreliability;
	public double ExpectedFailures;
	public double ExpectedDowntime;
	public double MeanUnavailability;
	public double UnavailabilityReciprocal;
	public double ConditionalFailureIntensity;
	public double Mttf;
	public double Mtbf;
	public bool HasImportance;
	public double Mttr;
	public double UnavailabilityPerTime;
	public AnalysisState.DependenceMethod Method;
	public double UpperBound;
	public double Shape;
	public double ImportanceValue;
	public double SteadyStateUnavailability;
}
