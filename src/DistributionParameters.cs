/*
 * Plain holder of distribution moments, bounds, shape and solve settings, with the censored and
 * fixed flags defaulting to false.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ProjectLibrary;
internal class DistributionParameters
{
  public double Mean;
  public double Variance;
  public double Deviation;
  public bool IsCensored = false;
  public bool IsFixed = false;
  public double LowerBound;
  public double UpperBound;
  public double Shape;
  public AnalysisState.SolveStatus Status;
  public AnalysisState.DependenceMethod Dependence;
}
