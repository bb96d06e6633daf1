/*
 * Plain holder of an interval's start, end, index, first, last and locked flags, and its solve
 * status.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using ProjectLibrary;
internal class TimeInterval
{
  public double Start;
  public double End;
  public int Index = 0;
  public bool IsFirst = false;
  public bool IsLast = false;
  public bool IsLocked = false;
  public AnalysisState.SolveStatus Status;

  /// <summary>
  /// Copies every field from source one by one; source must not be null.
  /// </summary>
  public void CopyFrom(TimeInterval source)
  {
    this.Start = source.Start;
    this.End = source.End;
    this.Index = source.Index;
    this.IsFirst = source.IsFirst;
    this.IsLast = source.IsLast;
    this.IsLocked = source.IsLocked;
    this.Status = source.Status;
  }
}
