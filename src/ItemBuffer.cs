/*
 * A snapshot of analysis settings: ratios, offsets, two toggles, a solve status and a dependence
 * method, plus an item list that CopyItems refills.
 */
using System.Collections.Generic;

internal class ItemBuffer
{
    public double Ratio0;
    public double Ratio1;
    public double Ratio2;

    public bool Toggle0;
    public bool Toggle1;

    public double Offset0;
    public double Offset1;
    public double Offset2;

    public AnalysisState.SolveStatus Status;
    public AnalysisState.DependenceMethod Dependence;

    public List<ExtendedItem> Items = new List<ExtendedItem>();

    /// <summary>
    /// Clears and refills the existing list, so references to Items stay valid. Each entry is a new
    /// ExtendedItem filled by CopyFrom, never a source object itself.
    /// </summary>
    public void CopyItems(List<ExtendedItem> source)
    {
        this.Items.Clear();
        for (int i = 0; i < source.Count; i++)
        {
            ExtendedItem copy = new ExtendedItem();
            copy.CopyFrom(source[i]);
            this.Items.Add(copy);
        }
    }
}
