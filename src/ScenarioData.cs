/*
 * Bundles a named scenario with its notes, lists of indices and offsets, measurement and baseline
 * readings, and a minimum and maximum index. The constructor gives every string and list a
 * non-null empty value, and both index bounds start at 0.
 */
using System.Collections.Generic;

internal class ScenarioData
{
    public List<int> Indices;

    public string Name;

    public string Notes;

    public List<Reading> Measurements;

    public List<Reading> Baselines;

    public List<int> Offsets;

    public int MinIndex;

    public int MaxIndex;

    public ScenarioData()
    {
        Name = "";
        Notes = "";
        Indices = new List<int>();
        Measurements = new List<Reading>();
        Baselines = new List<Reading>();
        Offsets = new List<int>();
    }
}
