/// <summary>
/// A named user default of the prediction module, kept in the project's list of user defaults
/// in the order given by Position.
/// </summary>
internal class PdUserDefault
{
    public string Name;

    public int Position;

    /// <summary>0 for a default the user entered.</summary>
    public int Flag;

    public PdUserDefault(string name)
    {
        Name = name;
        Position = -1;
    }

    public void CopyFrom(PdUserDefault template)
    {
        Name = template.Name;
        Position = template.Position;
        Flag = template.Flag;
    }
}
