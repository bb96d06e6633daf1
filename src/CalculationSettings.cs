/*
 * Stores one branch's results as public fields that callers write directly. Its only behaviour is
 * CopyFrom, which makes this instance an independent copy of another by rebuilding the point list
 * and assigning each scalar. EventTreeBranch owns one instance and fills it in place through
 * CopyFrom. It sizes the point list through SetPointCount, so references to this object stay valid
 * across copies.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Calculation results of a branch: the sample points (X unavailability, Y frequency, Z intensity),
/// the point values, the sample statistics and bounds, the importance and the dependence method.
/// </summary>
internal class CalculationSettings
{
	/// <summary>
	/// Clears and refills the existing Points list rather than assigning a new one, so code holding
	/// this list reference sees the new contents. Each source point goes into a fresh Point3D, so
	/// the two instances share no point objects. Example: copying a source with 3 points onto a
	/// target with 5 leaves the target with 3 new points.
	/// </summary>
	public void CopyFrom(CalculationSettings other)
	{
		this.Points.Clear();
		for (int i = 0; i < other.Points.Count; i++)
		{
			Point3D point = new Point3D();
			point.CopyFrom(other.Points[i]);
			this.Points.Add(point);
		}
		// Every double field must appear here; a new field left out of this list is silently not
		// copied.
		this.Shape = other.Shape;
		// HasImportance and Method are the only non-double scalars copied. Together with Points
		// and the doubles, these assignments cover every field the class declares.
		this.HasImportance = other.HasImportance;
		this.Method = other.Method;
		this.UnavailabilityPerTime = other.UnavailabilityPerTime;
		this.Unreliability = other.Unreliability;
		this.ImportanceValue = other.ImportanceValue;
		this.ExpectedFailures = other.ExpectedFailures;
		this.Unavailability = other.Unavailability;
		this.IntensityLower = other.IntensityLower;
		this.IntensityUpper = other.IntensityUpper;
		this.UnavailabilityUpper90 = other.UnavailabilityUpper90;
		this.FrequencyUpper90 = other.FrequencyUpper90;
		this.IntensityUpper90 = other.IntensityUpper90;
		this.UnavailabilityUpper95 = other.UnavailabilityUpper95;
		this.FrequencyUpper95 = other.FrequencyUpper95;
		this.IntensityUpper95 = other.IntensityUpper95;
		this.UnavailabilityUpper99 = other.UnavailabilityUpper99;
		this.FrequencyUpper99 = other.FrequencyUpper99;
		this.IntensityUpper99 = other.IntensityUpper99;
		this.MeanUnavailability = other.MeanUnavailability;
		this.Mtbf = other.Mtbf;
		this.Mttr = other.Mttr;
		this.CumulativeFrequency = other.CumulativeFrequency;
		this.Mttf = other.Mttf;
		this.Intensity = other.Intensity;
		this.UnavailabilityTwoSidedUpper90 = other.UnavailabilityTwoSidedUpper90;
		this.FrequencyTwoSidedUpper90 = other.FrequencyTwoSidedUpper90;
		this.IntensityTwoSidedUpper90 = other.IntensityTwoSidedUpper90;
		this.UnavailabilityTwoSidedUpper95 = other.UnavailabilityTwoSidedUpper95;
		this.FrequencyTwoSidedUpper95 = other.FrequencyTwoSidedUpper95;
		this.IntensityTwoSidedUpper95 = other.IntensityTwoSidedUpper95;
		this.UnavailabilityTwoSidedUpper99 = other.UnavailabilityTwoSidedUpper99;
		this.FrequencyTwoSidedUpper99 = other.FrequencyTwoSidedUpper99;
		this.IntensityTwoSidedUpper99 = other.IntensityTwoSidedUpper99;
		this.UnavailabilityStdDev = other.UnavailabilityStdDev;
		this.FrequencyStdDev = other.FrequencyStdDev;
		this.IntensityStdDev = other.IntensityStdDev;
		this.ErrorFactor20 = other.ErrorFactor20;
		this.ExpectedDowntime = other.ExpectedDowntime;
		this.FailureFrequency = other.FailureFrequency;
		this.UpperBound = other.UpperBound;
		this.UnavailabilityTwoSidedLower90 = other.UnavailabilityTwoSidedLower90;
		this.FrequencyTwoSidedLower90 = other.FrequencyTwoSidedLower90;
		this.IntensityTwoSidedLower90 = other.IntensityTwoSidedLower90;
		this.UnavailabilityTwoSidedLower95 = other.UnavailabilityTwoSidedLower95;
		this.FrequencyTwoSidedLower95 = other.FrequencyTwoSidedLower95;
		this.IntensityTwoSidedLower95 = other.IntensityTwoSidedLower95;
		this.UnavailabilityTwoSidedLower99 = other.UnavailabilityTwoSidedLower99;
		this.FrequencyTwoSidedLower99 = other.FrequencyTwoSidedLower99;
		this.IntensityTwoSidedLower99 = other.IntensityTwoSidedLower99;
		this.UnavailabilityLower = other.UnavailabilityLower;
		this.UnavailabilityReciprocal = other.UnavailabilityReciprocal;
		this.FrequencyUpper = other.FrequencyUpper;
		this.UnavailabilityMean = other.UnavailabilityMean;
		this.FrequencyMean = other.FrequencyMean;
		this.IntensityMean = other.IntensityMean;
		this.Risk = other.Risk;
		this.UnavailabilityUpper = other.UnavailabilityUpper;
		this.FrequencyLower = other.FrequencyLower;
	}

	/// <summary>
	/// Leaves every double at 0.0, HasImportance false and Method at its enum's zero value. Points
	/// is already empty through its initializer.
	/// </summary>
	public CalculationSettings()
	{
	}

	/// <summary>
	/// Created with the instance and reused by CopyFrom rather than replaced.
	/// EventTreeBranch.SetPointCount resizes it by discarding every existing point.
	/// </summary>
	public List<Point3D> Points = new List<Point3D>();

	public double Unavailability;

	public double FailureFrequency;

	public double Intensity;

	public double UpperBound;

	public double Shape;

	public double UnavailabilityPerTime;

	public double ImportanceValue;

	public double Unreliability;

	public double ExpectedFailures;

	public double ExpectedDowntime;

	public bool HasImportance;

	public double MeanUnavailability;

	public double UnavailabilityReciprocal;

	public AnalysisState.DependenceMethod Method;

	public double Mttf;

	public double Mtbf;

	public double Mttr;

	public double CumulativeFrequency;

	public double Risk;

	/// <summary>
	/// Each of the three measures has Mean, StdDev, one-sided Upper90/95/99, two-sided Lower and
	/// Upper at 90/95/99, and plain Lower and Upper fields. That gives thirteen fields per measure
	/// and 39 in all.
	/// </summary>
	public double UnavailabilityMean;

	public double FrequencyMean;

	public double IntensityMean;

	public double ErrorFactor20;

	public double UnavailabilityStdDev;

	public double FrequencyStdDev;

	public double IntensityStdDev;

	public double UnavailabilityUpper90;

	public double UnavailabilityUpper95;

	public double UnavailabilityUpper99;

	/// <summary>
	/// Two-sided bounds come as separate lower and upper fields per level, while the one-sided set
	/// stores an upper value only.
	/// </summary>
	public double UnavailabilityTwoSidedLower90;

	public double UnavailabilityTwoSidedLower95;

	public double UnavailabilityTwoSidedLower99;

	public double UnavailabilityTwoSidedUpper90;

	public double UnavailabilityTwoSidedUpper95;

	public double UnavailabilityTwoSidedUpper99;

	public double FrequencyUpper90;

	public double FrequencyUpper95;

	public double FrequencyUpper99;

	public double FrequencyTwoSidedLower90;

	public double FrequencyTwoSidedLower95;

	public double FrequencyTwoSidedLower99;

	public double FrequencyTwoSidedUpper90;

	public double FrequencyTwoSidedUpper95;

	public double FrequencyTwoSidedUpper99;

	public double IntensityUpper90;

	public double IntensityUpper95;

	public double IntensityUpper99;

	public double IntensityTwoSidedLower90;

	public double IntensityTwoSidedLower95;

	public double IntensityTwoSidedLower99;

	public double IntensityTwoSidedUpper90;

	public double IntensityTwoSidedUpper95;

	public double IntensityTwoSidedUpper99;

	/// <summary>
	/// These unsuffixed Lower and Upper fields are separate from the level-suffixed bounds and are
	/// copied independently of them.
	/// </summary>
	public double UnavailabilityLower;

	public double UnavailabilityUpper;

	public double FrequencyLower;

	public double FrequencyUpper;

	public double IntensityLower;

	public double IntensityUpper;
}
