using System;

/// <summary>
/// The consequence totals of the baseline run (SelectedIndex 0) and the deltas against them.
/// </summary>
internal partial class SimulationResults
{
    public double[] BaseTotals = new double[StartupManager.DefaultPrecision];
    public double[] Deltas = new double[StartupManager.DefaultPrecision];
}
