/// <summary>
/// Point from AnalysisState.InterpolateCurvePoint; GetModelValue reads Value, or Numerator divided
/// by mission time.
/// </summary>
internal class MarkovRate
{
  public double Numerator;
  public double Value;
  public bool IsValid;
}
