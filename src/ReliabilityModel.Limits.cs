/// <summary>
/// Values of a failure model that only the unit conversion, the data access steps and the new-model
/// button use: the bounds and rates each model kind may carry, and the FMEA standard it was made for.
/// </summary>
internal partial class ReliabilityModel
{
  public double LifeLower;
  public double LifeUpper;
  public double RateLower;
  public double RateUpper;
  public double StandbyRate;
  public double MeanLife;
  public double[] PhaseRates = new double[0];
  public double InitialRate;
  public double FinalRate;
  public double RateMin;
  public double RateMax;
  public double FirstTestTime;
  public double TimeAtRisk;
  public double RepairTimeLimit;
  public double PrimaryValue;
  public double SecondaryValue;
  public FmeaFileTransfer.FmeaStandard FmeaStandard;
}
