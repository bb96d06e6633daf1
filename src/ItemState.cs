/*
 * A smaller state record: two ratios, one toggle, a status and an item list that starts empty.
 */
using System.Collections.Generic;

internal class ItemState
{
    public double Ratio0;
    public double Ratio1;

    public bool Toggle0;

    public AnalysisState.SolveStatus Status;

    public List<ExtendedItem> Items = new List<ExtendedItem>();
}
