/// <summary>
/// Holds a named layout entry with a group, an orientation, two object references and a category.
/// The constructor sets Category and GroupId to -1 and puts a fresh id from ValueConverter.NewId
/// into Description.
/// </summary>
class SectionLayout
{
    public string Name;

    public int GroupId;

    public bool IsActive;

    public SectionLayout.Orientation2 Orientation;

    public ObjectSlot PrimaryReference;

    public ObjectSlot SecondaryReference;

    public int Category;

    public string Description;

    public int Priority;

    public FaultTreeModel.ItemKind Kind;

    public SectionLayout(string name)
    {
        this.Name = name;
        this.PrimaryReference = new ObjectSlot();
        this.SecondaryReference = new ObjectSlot();
        this.Category = -1;
        this.GroupId = -1;
        this.Description = ValueConverter.NewId();
    }

    /// <summary>
    /// Copies Name, GroupId, Orientation, Category and both references, the references into the
    /// existing slots. IsActive, Description, Priority and Kind keep their current values.
    /// </summary>
    public void CopyFrom(SectionLayout source)
    {
        this.Name = source.Name;
        this.GroupId = source.GroupId;
        this.Orientation = source.Orientation;
        this.PrimaryReference.CopyFrom(source.PrimaryReference);
        this.SecondaryReference.CopyFrom(source.SecondaryReference);
        this.Category = source.Category;
    }

    /// <summary>
    /// Returns 2, the number of Orientation2 members; GetOrientationName returns "" for any other
    /// value.
    /// </summary>
    public static int GetOrientationCount()
    {
        return 2;
    }

    public static string GetOrientationName(SectionLayout.Orientation2 orientation)
    {
        if (orientation == SectionLayout.Orientation2.Horizontal)
        {
            return Translator.Translate("Horizontal/vertical");
        }
        if (orientation == SectionLayout.Orientation2.Diagonal)
        {
            return Translator.Translate("Diagonal");
        }
        return "";
    }

    /// <summary>
    /// Validation is delegated entirely to ProjectDataManager.ValidateDistribution.
    /// </summary>
    public bool Validate()
    {
        return ProjectDataManager.ValidateDistribution(this);
    }

    public enum Orientation2
    {
        Horizontal,
        Diagonal
    }
}
