/*
 * Summarises a scenario's name, description, stage, start and end readings, iteration count,
 * completion flag and selections. The constructor starts at Stage.First with two fresh zeroed
 * readings and an empty list, so no reference field is null.
 */
using System.Collections.Generic;

internal class ScenarioSummary
{
    public string Name;

    public string Description;

    public Stage CurrentStage;

    public Reading Start;

    public Reading End;

    public int Iterations;

    public bool IsComplete;

    public List<int> Selections;

    public ScenarioSummary()
    {
        Name = "";
        Description = "";
        CurrentStage = Stage.First;
        Start = new Reading();
        End = new Reading();
        Selections = new List<int>();
    }

    public enum Stage
    {
        First,
        Second,
        Third
    }
}
