/*
 * Plain holder of a scale, a location, an enabled flag defaulting to false and a solve status.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ProjectLibrary;
internal class ScaledDistribution
{
  public double Scale;
  public double Location;
  public bool IsEnabled = false;
  public AnalysisState.SolveStatus Status;
}
