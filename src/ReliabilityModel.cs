/*
 * Holds the parameters of one reliability model in public fields, with Kind choosing which of them
 * matter. The constructor sizes three coefficient arrays and sets defaults. CopyFrom and
 * MatchesParameters walk the same set of fields, one to copy and one to compare after rounding, so
 * a field added to the class must be added to both. FormatParameters and FormatRepairSummary build
 * short translated summaries by branching on Kind. The static helpers give counts and translated
 * labels for the two nested enums.
 */
using System;

internal partial class ReliabilityModel
{
  /// <summary>
  /// Chooses which fields the two Format methods read; the constructor leaves it at Fixed, the
  /// enum's zero value.
  /// </summary>
  public ReliabilityModel.ModelType Kind;
  public double FailureRate;
  public double FailureRateDeviation;
  /// <summary>
  /// Like the other Distribution fields it starts at Normal, the zero value of DistributionType,
  /// and MatchesParameters compares it exactly rather than after rounding.
  /// </summary>
  public ReliabilityModel.DistributionType FailureRateDistribution;
  public double RepairRate;
  public double RepairRateDeviation;
  public ReliabilityModel.DistributionType RepairRateDistribution;
  public double Mttf;
  public double MttfDeviation;
  public ReliabilityModel.DistributionType MttfDistribution;
  public double Mttr;
  public double MttrDeviation;
  public ReliabilityModel.DistributionType MttrDistribution;
  /// <summary>
  /// Shared by several kinds: Dormant, Sequential and the two IEC 61508 kinds always show it,
  /// Weibull shows it only when it isn't zero, and Iec61508Ft labels it PTau when FaultTauFactor is
  /// nonzero.
  /// </summary>
  public double Tau;
  public double Unavailability;
  public double UnavailabilityDeviation;
  public ReliabilityModel.DistributionType UnavailabilityDistribution;
  public double WeightFactor;
  public double WeightFactorDeviation;
  public ReliabilityModel.DistributionType WeightFactorDistribution;
  public int SequenceStart;
  public int SequenceMiddle;
  public int SequenceEnd;
  public int Cycles;
  public double Sigma;
  public double SigmaDeviation;
  public ReliabilityModel.DistributionType SigmaDistribution;
  public double MissionTime;
  public double MinValue;
  public double MaxValue;
  public double Confidence;
  public double FaultTau;
  /// <summary>
  /// Only whether it is zero is read here: a nonzero value makes FormatParameters show FaultTau
  /// beside Tau for Iec61508Ft.
  /// </summary>
  public double FaultTauFactor;
  /// <summary>
  /// The three coefficient arrays run in parallel and are each sized by GetCoefficientCount at
  /// construction; CopyFrom and MatchesParameters read all three at the same index and expect the
  /// other instance's arrays to be at least as long.
  /// </summary>
  public double[] Coefficients;
  public double[] CoefficientMaxes;
  public double[] CoefficientMins;
  public int Phases;
  public int Stages;
  public int Groups;
  public double TestInterval;
  public int ParallelCount;
  public int ComponentCount;
  public int SpareCount;
  public double ScaleParameter;
  public double ScaleDeviation;
  public ReliabilityModel.DistributionType ScaleDistribution;
  public double ShapeParameter;
  public double ShapeDeviation;
  public double Duration;
  public double StdDeviation;
  /// <summary>
  /// MatchesParameters compares this by exact enum value.
  /// </summary>
  public AnalysisState.ApproximationMethod Approximation;

  /// <summary>
  /// Fields not set here stay at zero or the zero enum value, so Kind is Fixed and every
  /// distribution is Normal; each coefficient array holds 10 zeros.
  /// </summary>
  public ReliabilityModel()
  {
    // CopyFrom writes into these arrays element by element rather than replacing them, so their
    // length stays whatever this line set.
    this.Coefficients = new double[this.GetCoefficientCount()];
    this.CoefficientMins = new double[this.GetCoefficientCount()];
    this.CoefficientMaxes = new double[this.GetCoefficientCount()];
    this.Phases = 2;
    this.ShapeParameter = 1.0;
    this.ScaleParameter = 1.0;
    this.MissionTime = 100.0;
    this.Tau = 1.0;
    this.Duration = 10.0;
    this.ParallelCount = 1;
    this.Mttf = 1.0;
    this.ComponentCount = 2;
    this.Stages = 1;
    this.Groups = 1;
    this.Confidence = 100.0;
    // With FaultTauFactor at zero, an Iec61508Ft model is summarized with a single Tau until the
    // factor is changed.
    this.FaultTauFactor = 0.0;
    this.FaultTau = 1.0;
  }

  /// <summary>
  /// Copies each scalar field from other, then copies the coefficient arrays entry by entry so this
  /// instance keeps its own arrays rather than sharing other's. A null other throws at the first
  /// access.
  /// </summary>
  public void CopyFrom(ReliabilityModel other)
  {
    this.Kind = other.Kind;
    this.ShapeParameter = other.ShapeParameter;
    this.SequenceEnd = other.SequenceEnd;
    this.SequenceStart = other.SequenceStart;
    this.ScaleParameter = other.ScaleParameter;
    this.ScaleDistribution = other.ScaleDistribution;
    this.ScaleDeviation = other.ScaleDeviation;
    this.WeightFactor = other.WeightFactor;
    this.WeightFactorDistribution = other.WeightFactorDistribution;
    this.WeightFactorDeviation = other.WeightFactorDeviation;
    this.FailureRate = other.FailureRate;
    this.FailureRateDistribution = other.FailureRateDistribution;
    this.FailureRateDeviation = other.FailureRateDeviation;
    this.ShapeDeviation = other.ShapeDeviation;
    this.Tau = other.Tau;
    this.ParallelCount = other.ParallelCount;
    this.Mttf = other.Mttf;
    this.MttfDistribution = other.MttfDistribution;
    this.MttfDeviation = other.MttfDeviation;
    this.Mttr = other.Mttr;
    this.MttrDistribution = other.MttrDistribution;
    this.MttrDeviation = other.MttrDeviation;
    this.ComponentCount = other.ComponentCount;
    this.Stages = other.Stages;
    this.Groups = other.Groups;
    this.RepairRate = other.RepairRate;
    this.RepairRateDistribution = other.RepairRateDistribution;
    this.RepairRateDeviation = other.RepairRateDeviation;
    this.SpareCount = other.SpareCount;
    this.Cycles = other.Cycles;
    this.Sigma = other.Sigma;
    this.SigmaDistribution = other.SigmaDistribution;
    this.SigmaDeviation = other.SigmaDeviation;
    this.TestInterval = other.TestInterval;
    this.Phases = other.Phases;
    this.SequenceMiddle = other.SequenceMiddle;
    this.Unavailability = other.Unavailability;
    this.UnavailabilityDistribution = other.UnavailabilityDistribution;
    this.UnavailabilityDeviation = other.UnavailabilityDeviation;
    this.Duration = other.Duration;
    this.StdDeviation = other.StdDeviation;
    this.Approximation = other.Approximation;
    this.MissionTime = other.MissionTime;
    this.MaxValue = other.MaxValue;
    this.MinValue = other.MinValue;
    this.Confidence = other.Confidence;
    this.FaultTauFactor = other.FaultTauFactor;
    this.FaultTau = other.FaultTau;
    // The loop bound is this instance's count, so it throws if other's arrays are shorter; because
    // doubles are copied by value, later edits to other's arrays don't show up here.
    for (int index = 0; index < this.GetCoefficientCount(); ++index)
    {
      this.Coefficients[index] = other.Coefficients[index];
      this.CoefficientMins[index] = other.CoefficientMins[index];
      this.CoefficientMaxes[index] = other.CoefficientMaxes[index];
    }
  }

  /// <summary>
  /// Returns false at the first field that differs and true only when all checks pass. Enum fields
  /// must match exactly. Every numeric field, including the integer ones cast to double, goes
  /// through ValueConverter.RoundToDigits at Digits6 on both sides before the comparison, so values
  /// that round to the same result count as equal. The order of the checks changes only how early a
  /// mismatch exits, not the result.
  /// </summary>
  public bool MatchesParameters(ReliabilityModel other)
  {
    if (this.Kind != other.Kind)
      return false;
    if (ValueConverter.RoundToDigits(this.ShapeParameter, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.ShapeParameter, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.MissionTime, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.MissionTime, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.MaxValue, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.MaxValue, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.MinValue, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.MinValue, ValueConverter.DigitPrecision.Digits6))
      return false;
    // Integer fields are cast to double so they go through the same rounding path as the double
    // fields.
    if (ValueConverter.RoundToDigits((double) this.SequenceEnd, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.SequenceEnd, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.SequenceStart, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.SequenceStart, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.ScaleParameter, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.ScaleParameter, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.ScaleDistribution != other.ScaleDistribution)
      return false;
    if (ValueConverter.RoundToDigits(this.ScaleDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.ScaleDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.WeightFactor, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.WeightFactor, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.WeightFactorDistribution != other.WeightFactorDistribution)
      return false;
    if (ValueConverter.RoundToDigits(this.WeightFactorDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.WeightFactorDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.FailureRate, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.FailureRate, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.FailureRateDistribution != other.FailureRateDistribution)
      return false;
    if (ValueConverter.RoundToDigits(this.FailureRateDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.FailureRateDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.ShapeDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.ShapeDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.Approximation != other.Approximation)
      return false;
    if (ValueConverter.RoundToDigits((double) this.ParallelCount, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.ParallelCount, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.Mttf, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Mttf, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.MttfDistribution != other.MttfDistribution)
      return false;
    if (ValueConverter.RoundToDigits(this.MttfDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.MttfDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.Mttr, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Mttr, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.MttrDistribution != other.MttrDistribution)
      return false;
    if (ValueConverter.RoundToDigits(this.MttrDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.MttrDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.ComponentCount, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.ComponentCount, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.Stages, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.Stages, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.Groups, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.Groups, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.Duration, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Duration, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.StdDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.StdDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    // The bound is this instance's array length, and other's arrays are read at the same indexes,
    // so all three of other's arrays must be at least that long.
    for (int index = 0; index < this.Coefficients.Length; ++index)
    {
      if (ValueConverter.RoundToDigits(this.Coefficients[index], ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Coefficients[index], ValueConverter.DigitPrecision.Digits6))
        return false;
      if (ValueConverter.RoundToDigits(this.CoefficientMins[index], ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.CoefficientMins[index], ValueConverter.DigitPrecision.Digits6))
        return false;
      if (ValueConverter.RoundToDigits(this.CoefficientMaxes[index], ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.CoefficientMaxes[index], ValueConverter.DigitPrecision.Digits6))
        return false;
    }
    if (ValueConverter.RoundToDigits(this.Confidence, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Confidence, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.FaultTauFactor, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.FaultTauFactor, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.FaultTau, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.FaultTau, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.RepairRate, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.RepairRate, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.RepairRateDistribution != other.RepairRateDistribution)
      return false;
    if (ValueConverter.RoundToDigits(this.RepairRateDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.RepairRateDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.SpareCount, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.SpareCount, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.Cycles, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.Cycles, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.Sigma, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Sigma, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.SigmaDistribution != other.SigmaDistribution)
      return false;
    if (ValueConverter.RoundToDigits(this.SigmaDeviation, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.SigmaDeviation, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.Tau, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Tau, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.TestInterval, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.TestInterval, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.Phases, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.Phases, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits((double) this.SequenceMiddle, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits((double) other.SequenceMiddle, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (ValueConverter.RoundToDigits(this.Unavailability, ValueConverter.DigitPrecision.Digits6) != ValueConverter.RoundToDigits(other.Unavailability, ValueConverter.DigitPrecision.Digits6))
      return false;
    if (this.UnavailabilityDistribution != other.UnavailabilityDistribution)
      return false;
    // The last comparison is returned directly, so true means every check above also passed.
    return ValueConverter.RoundToDigits(this.UnavailabilityDeviation, ValueConverter.DigitPrecision.Digits6) == ValueConverter.RoundToDigits(other.UnavailabilityDeviation, ValueConverter.DigitPrecision.Digits6);
  }

  /// <summary>
  /// Takes three fitted values from a Weibull analysis and leaves every other field alone. Kind
  /// must be set separately for FormatParameters to show the scale and shape as Weibull.
  /// </summary>
  public void LoadWeibullParameters(WeibullAnalysis analysis)
  {
    this.ScaleParameter = analysis.CharacteristicLife;
    this.ShapeParameter = analysis.ShapeParameter;
    this.ShapeDeviation = analysis.LocationParameter;
  }

  /// <summary>
  /// Fixed at 10. The constructor uses it to size the coefficient arrays and CopyFrom uses it as
  /// its loop bound, while MatchesParameters uses the array length instead.
  /// </summary>
  public int GetCoefficientCount()
  {
    return 10;
  }

  /// <summary>
  /// Counts the declared ModelType members through reflection, so it follows the enum if members
  /// are added.
  /// </summary>
  public static int GetModelTypeCount()
  {
    return Enum.GetValues(typeof (ReliabilityModel.ModelType)).Length;
  }

  /// <summary>
  /// Maps each of the 18 ModelType members to an English key passed through Translator.Translate.
  /// Only a value outside the declared members, such as an integer cast to the enum, falls through
  /// to the empty string. A new member needs its own branch here or it gets no label.
  /// </summary>
  public static string GetModelTypeLabel(ReliabilityModel.ModelType type)
  {
    if (type == ReliabilityModel.ModelType.Binomial)
      return Translator.Translate("Binomial");
    if (type == ReliabilityModel.ModelType.Fixed)
      return Translator.Translate("Fixed");
    if (type == ReliabilityModel.ModelType.FixedPhased)
      return Translator.Translate("Fixed-phased");
    if (type == ReliabilityModel.ModelType.EtInitiator)
      return Translator.Translate("ET initiator");
    if (type == ReliabilityModel.ModelType.Mttf)
      return Translator.Translate("MTTF");
    if (type == ReliabilityModel.ModelType.Dormant)
      return Translator.Translate("Dormant");
    if (type == ReliabilityModel.ModelType.Poisson)
      return Translator.Translate("Poisson");
    if (type == ReliabilityModel.ModelType.Rate)
      return Translator.Translate("Rate");
    if (type == ReliabilityModel.ModelType.RateMttr)
      return Translator.Translate("Rate-MTTR");
    if (type == ReliabilityModel.ModelType.RatePhased)
      return Translator.Translate("Rate-phased");
    if (type == ReliabilityModel.ModelType.Sequential)
      return Translator.Translate("Sequential");
    if (type == ReliabilityModel.ModelType.Standby)
      return Translator.Translate("Standby");
    if (type == ReliabilityModel.ModelType.TimeAtRisk)
      return Translator.Translate("Time at risk");
    if (type == ReliabilityModel.ModelType.Weibull)
      return Translator.Translate("Weibull");
    if (type == ReliabilityModel.ModelType.Iec61508)
      return Translator.Translate("IEC 61508");
    if (type == ReliabilityModel.ModelType.Iec61508Ft)
      return Translator.Translate("IEC 61508 FT");
    if (type == ReliabilityModel.ModelType.SteadyState)
      return Translator.Translate("Steady state");
    if (type == ReliabilityModel.ModelType.Lognormal)
      return Translator.Translate("Lognormal");
    return "";
  }

  /// <summary>
  /// Gives 4 with the DistributionType members as declared.
  /// </summary>
  public static int GetDistributionTypeCount()
  {
    return Enum.GetValues(typeof (ReliabilityModel.DistributionType)).Length;
  }

  /// <summary>
  /// Follows the same pattern as GetModelTypeLabel for the four distribution members. Normal is
  /// tested in the final conditional expression, and any other value yields an empty string.
  /// </summary>
  public static string GetDistributionTypeLabel(ReliabilityModel.DistributionType type)
  {
    if (type == ReliabilityModel.DistributionType.Lognormal)
      return Translator.Translate("Lognormal");
    if (type == ReliabilityModel.DistributionType.LogTriangular)
      return Translator.Translate("Log-triangular");
    if (type == ReliabilityModel.DistributionType.LogUniform)
      return Translator.Translate("Log-uniform");
    return type == ReliabilityModel.DistributionType.Normal ? Translator.Translate("Normal") : "";
  }

  /// <summary>
  /// Builds a short translated summary of the fields that matter for Kind, as label=value pairs
  /// separated by spaces. Counts go through FormatInteger and other values through FormatNumber.
  /// The frequency flag is read only for Fixed and FixedPhased, and every other kind ignores it. A
  /// Kind value outside the enum gives an empty string.
  /// </summary>
  public string FormatParameters(bool frequency)
  {
    if (this.Kind == ReliabilityModel.ModelType.Binomial)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + " " + Translator.Translate("n") + "=" + ValueConverter.FormatInteger(this.ComponentCount) + " " + Translator.Translate("m") + "=" + ValueConverter.FormatInteger(this.ParallelCount);
    // For Fixed, frequency switches between Unavailability under Q and WeightFactor under w.
    if (this.Kind == ReliabilityModel.ModelType.Fixed && !frequency)
      return Translator.Translate("Q") + "=" + ValueConverter.FormatNumber(this.Unavailability);
    if (this.Kind == ReliabilityModel.ModelType.Fixed && frequency)
      return Translator.Translate("w") + "=" + ValueConverter.FormatNumber(this.WeightFactor);
    if (this.Kind == ReliabilityModel.ModelType.FixedPhased && !frequency)
      return Translator.Translate("Q") + "=" + ValueConverter.FormatNumber(this.Unavailability);
    if (this.Kind == ReliabilityModel.ModelType.FixedPhased && frequency)
      return Translator.Translate("w") + "=" + ValueConverter.FormatNumber(this.Unavailability);
    if (this.Kind == ReliabilityModel.ModelType.EtInitiator)
      return Translator.Translate("w") + "=" + ValueConverter.FormatNumber(this.WeightFactor);
    if (this.Kind == ReliabilityModel.ModelType.Mttf)
      return Translator.Translate("MTTF") + "=" + ValueConverter.FormatNumber(this.Mttf);
    if (this.Kind == ReliabilityModel.ModelType.Dormant)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + " " + Translator.Translate("Tau") + "=" + ValueConverter.FormatNumber(this.Tau);
    if (this.Kind == ReliabilityModel.ModelType.Poisson)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + " " + Translator.Translate("n") + "=" + ValueConverter.FormatInteger(this.ComponentCount) + " " + Translator.Translate("s") + "=" + ValueConverter.FormatInteger(this.SpareCount);
    if (this.Kind == ReliabilityModel.ModelType.Rate)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate);
    if (this.Kind == ReliabilityModel.ModelType.RateMttr)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate);
    if (this.Kind == ReliabilityModel.ModelType.RatePhased)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate);
    // Sequential places the three sequence numbers in brackets right after the rate, as
    // FR=<rate>[<start>,<middle>,<end>], and then adds Tau.
    if (this.Kind == ReliabilityModel.ModelType.Sequential)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + "[" + ValueConverter.FormatInteger(this.SequenceStart) + "," + ValueConverter.FormatInteger(this.SequenceMiddle) + "," + ValueConverter.FormatInteger(this.SequenceEnd) + "] " + Translator.Translate("Tau") + "=" + ValueConverter.FormatNumber(this.Tau);
    if (this.Kind == ReliabilityModel.ModelType.Standby)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate);
    if (this.Kind == ReliabilityModel.ModelType.TimeAtRisk)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + " " + Translator.Translate("T") + "=" + ValueConverter.FormatNumber(this.TestInterval);
    // Weibull omits Tau only when it is exactly 0.0, giving Eta=<scale> Beta=<shape>; any nonzero
    // Tau, however small, adds a third pair.
    if (this.Kind == ReliabilityModel.ModelType.Weibull && this.Tau == 0.0)
      return Translator.Translate("Eta") + "=" + ValueConverter.FormatNumber(this.ScaleParameter) + " " + Translator.Translate("Beta") + "=" + ValueConverter.FormatNumber(this.ShapeParameter);
    if (this.Kind == ReliabilityModel.ModelType.Weibull && this.Tau != 0.0)
      return Translator.Translate("Eta") + "=" + ValueConverter.FormatNumber(this.ScaleParameter) + " " + Translator.Translate("Beta") + "=" + ValueConverter.FormatNumber(this.ShapeParameter) + " " + Translator.Translate("Tau") + "=" + ValueConverter.FormatNumber(this.Tau);
    if (this.Kind == ReliabilityModel.ModelType.Iec61508)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + " " + Translator.Translate("Tau") + "=" + ValueConverter.FormatNumber(this.Tau);
    // For Iec61508Ft a nonzero FaultTauFactor shows FaultTau as FTau and Tau as PTau. At zero, the
    // constructor default, the result has the same shape as the Iec61508 summary.
    if (this.Kind == ReliabilityModel.ModelType.Iec61508Ft && this.FaultTauFactor != 0.0)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + " " + Translator.Translate("FTau") + "=" + ValueConverter.FormatNumber(this.FaultTau) + " " + Translator.Translate("PTau") + "=" + ValueConverter.FormatNumber(this.Tau);
    if (this.Kind == ReliabilityModel.ModelType.Iec61508Ft && this.FaultTauFactor == 0.0)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate) + " " + Translator.Translate("Tau") + "=" + ValueConverter.FormatNumber(this.Tau);
    if (this.Kind == ReliabilityModel.ModelType.SteadyState)
      return Translator.Translate("FR") + "=" + ValueConverter.FormatNumber(this.FailureRate);
    // Lognormal is the last case checked, and it pairs Mttf with StdDeviation.
    return this.Kind == ReliabilityModel.ModelType.Lognormal ? Translator.Translate("MTTF") + "=" + ValueConverter.FormatNumber(this.Mttf) + " " + Translator.Translate("Std") + "=" + ValueConverter.FormatNumber(this.StdDeviation) : "";
  }

  /// <summary>
  /// Builds the translated repair part of the summary. Binomial, Rate, RatePhased and Standby show
  /// RepairRate as RR, while Mttf, Dormant, RateMttr, Weibull, SteadyState and the two IEC 61508
  /// kinds show Mttr. Fixed, FixedPhased, EtInitiator, Poisson, TimeAtRisk and Lognormal fall
  /// through to the empty string.
  /// </summary>
  public string FormatRepairSummary()
  {
    if (this.Kind == ReliabilityModel.ModelType.Binomial)
      return Translator.Translate("RR") + "=" + ValueConverter.FormatNumber(this.RepairRate);
    if (this.Kind == ReliabilityModel.ModelType.Mttf)
      return Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumber(this.Mttr);
    if (this.Kind == ReliabilityModel.ModelType.Dormant)
      return Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumber(this.Mttr);
    if (this.Kind == ReliabilityModel.ModelType.Rate)
      return Translator.Translate("RR") + "=" + ValueConverter.FormatNumber(this.RepairRate);
    if (this.Kind == ReliabilityModel.ModelType.RateMttr)
      return Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumber(this.Mttr);
    if (this.Kind == ReliabilityModel.ModelType.RatePhased)
      return Translator.Translate("RR") + "=" + ValueConverter.FormatNumber(this.RepairRate);
    // Sequential shows no repair value here; it repeats the failure rate and the bracketed
    // sequence numbers without a label.
    if (this.Kind == ReliabilityModel.ModelType.Sequential)
      return ValueConverter.FormatNumber(this.FailureRate) + "[" + ValueConverter.FormatInteger(this.SequenceStart) + "," + ValueConverter.FormatInteger(this.SequenceMiddle) + "," + ValueConverter.FormatInteger(this.SequenceEnd) + "]";
    if (this.Kind == ReliabilityModel.ModelType.Standby)
      return Translator.Translate("RR") + "=" + ValueConverter.FormatNumber(this.RepairRate);
    if (this.Kind == ReliabilityModel.ModelType.Weibull)
      return Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumber(this.Mttr);
    if (this.Kind == ReliabilityModel.ModelType.Iec61508)
      return Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumber(this.Mttr);
    if (this.Kind == ReliabilityModel.ModelType.Iec61508Ft)
      return Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumber(this.Mttr);
    return this.Kind == ReliabilityModel.ModelType.SteadyState ? Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumber(this.Mttr) : "";
  }

  /// <summary>
  /// Members take the values 0 to 17 in declaration order, so Fixed is the default for a new model;
  /// the label and format methods test members by name, not by number.
  /// </summary>
  public enum ModelType
  {
    Fixed,
    Rate,
    Mttf,
    Dormant,
    Sequential,
    EtInitiator,
    Standby,
    TimeAtRisk,
    Binomial,
    Poisson,
    RateMttr,
    Weibull,
    FixedPhased,
    RatePhased,
    Iec61508,
    SteadyState,
    Lognormal,
    Iec61508Ft
  }

  /// <summary>
  /// Normal is value 0, so it is the default for every distribution field.
  /// </summary>
  public enum DistributionType
  {
    Normal,
    Lognormal,
    LogTriangular,
    LogUniform
  }
}
