/*
 * Plain holder of one value, an active flag defaulting to false and a solve status.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ProjectLibrary;
internal class SingleValueDistribution
{
  public double Value;
  public bool IsActive = false;
  public AnalysisState.SolveStatus Status;
}
