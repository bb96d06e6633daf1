/*
 * Result of BuildLevelSummary: the dash-joined letter code, the counted level values and the
 * combined level.
 */
using System.Collections.Generic;
internal class LevelSummary
{
  public string LevelCode;
  public List<int> LevelValues = new List<int>();
  public AnalysisHelpers.SafetyIntegrityLevel IntegrityLevel;

  public LevelSummary()
  {
    this.LevelCode = "";
  }
}
