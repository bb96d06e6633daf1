/*
 * Holds one event node of a FaultTreeModel project: text, links to other nodes as integer indices
 * where -1 means none, a kind, layout, per-state values and analysis results. CopyFrom overwrites
 * an existing node with another's editable fields. GetKindLabel turns a kind into translated
 * display text, using the current project to pick the wording. CompareEventStates checks an edited
 * copy against the original and asks the project for a full state reset when any structural field
 * differs.
 */
using System.Collections;
using System.Windows.Forms;

internal class EventNode
{
    public enum EventKind
    {

        Failure,

        Success,

        Null,

        PartialGateFailure,

        PartialEventFailure,

        SecondaryEventTree
    }


    public string Name;


    public string Description;


    public string Comment;

    public string Id;

    /// <summary>
    /// Untyped child list that CopyFrom leaves untouched, so a copied node keeps its own children.
    /// </summary>
    public ArrayList Children = new ArrayList();

    public int ParentIndex;

    public int LeftIndex;

    public int RightIndex;

    public int TopIndex;

    public int SourceIndex;

    public int PrimaryIndex;

    /// <summary>
    /// Sized to StartupManager.DefaultPrecision in the constructor, with -1 in each slot until set.
    /// </summary>
    public int[] StateValues;

    public EventKind Kind;

    public int GroupIndex;

    public bool IsExpanded;

    public int ColumnWidth;

    public int RowHeight;

    public bool IsComplement;

    public string Expression;

    public float Scale;

    public int OffsetX;

    public int OffsetY;

    public TreeNode TreeNode;

    public bool IsSelected;

    public bool IsLocked;

    public Point2D PrimaryStats;

    public Point2D SecondaryStats;

    public bool IsVisible;


    public int CutSetIndex;

    public int Priority;

    public double Probability;

    public double Frequency;

    public int Count;


    public int Level;


    public int OrderIndex;


    public AnalysisState.EventState2 State;


    public FaultTreeModel.ItemKind ItemKind;

    /// <summary>
    /// Every link index starts at -1, so a fresh node points at no other node; Id gets a new value
    /// from ValueConverter.NewId, so two nodes built with the same name still differ by Id.
    /// </summary>
    public EventNode(string name)
    {
        Name = name;
        ParentIndex = -1;
        GroupIndex = -1;
        PrimaryIndex = -1;
        LeftIndex = -1;
        RightIndex = -1;
        TopIndex = -1;
        CutSetIndex = -1;
        SourceIndex = -1;
        Description = "";
        Comment = "";
        Expression = "";
        ColumnWidth = 10;
        RowHeight = 6;
        Kind = EventKind.Null;
        StateValues = new int[StartupManager.DefaultPrecision];
        int num = 0;
        int num2 = StartupManager.DefaultPrecision - 1;
        for (int i = num; i <= num2; i++)
        {
            StateValues[i] = -1;
        }
        PrimaryStats = new Point2D();
        SecondaryStats = new Point2D();
        Id = ValueConverter.NewId();
    }

    /// <summary>
    /// Leaves Id, Children, TreeNode, CutSetIndex, Priority, Count, Level, State and ItemKind as
    /// they were. PrimaryStats and SecondaryStats are filled through their own CopyFrom, so this
    /// node keeps its own Point2D objects instead of sharing the source's.
    /// </summary>
    public void CopyFrom(EventNode source)
    {
        Name = source.Name;
        ParentIndex = source.ParentIndex;
        GroupIndex = source.GroupIndex;
        Description = source.Description;
        Comment = source.Comment;
        IsSelected = source.IsSelected;
        PrimaryIndex = source.PrimaryIndex;
        int num = 0;
        int num2 = StartupManager.DefaultPrecision - 1;
        // Walks DefaultPrecision entries, so both StateValues arrays must be at least that long or
        // an IndexOutOfRangeException is thrown.
        for (int i = num; i <= num2; i++)
        {
            StateValues[i] = source.StateValues[i];
        }
        OffsetY = source.OffsetY;
        Expression = source.Expression;
        Scale = source.Scale;
        OffsetX = source.OffsetX;
        IsComplement = source.IsComplement;
        RowHeight = source.RowHeight;
        ColumnWidth = source.ColumnWidth;
        IsExpanded = source.IsExpanded;
        RightIndex = source.RightIndex;
        LeftIndex = source.LeftIndex;
        TopIndex = source.TopIndex;
        IsLocked = source.IsLocked;
        IsVisible = source.IsVisible;
        PrimaryStats.CopyFrom(source.PrimaryStats);
        SecondaryStats.CopyFrom(source.SecondaryStats);
        Kind = source.Kind;
        SourceIndex = source.SourceIndex;
        Probability = source.Probability;
        Frequency = source.Frequency;
        OrderIndex = source.OrderIndex;
    }

    public static int GetColumnCount()
    {
        return 6;
    }

    /// <summary>
    /// Failure and Success get project wording only when useProjectLabels is true and a current
    /// project exists: with ImportMetadata set they read "True" and "False", otherwise "Failure"
    /// and "Success". Each other kind maps to one fixed translated label.
    /// </summary>
    public static string GetKindLabel(EventKind kind, bool useProjectLabels)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        EventKind eventKind = kind;
        checked
        {
            if (eventKind == EventKind.Failure)
            {
                if (!useProjectLabels || project == null)
                {
                    return Translator.Translate("Failure");
                }
            }
            // Reached for Failure only with a non-null project, because the check above returned
            // whenever project was null or project labels were off.
            if (eventKind == EventKind.Failure && project.ImportMetadata)
            {
                return Translator.Translate("True");
            }
            if (eventKind == EventKind.Failure && !project.ImportMetadata)
            {
                return Translator.Translate("Failure");
            }
            if (eventKind == EventKind.Success)
            {
                if (!useProjectLabels || project == null)
                {
                    return Translator.Translate("Success");
                }
            }
            if (eventKind == EventKind.Success && project.ImportMetadata)
            {
                return Translator.Translate("False");
            }
            if (eventKind == EventKind.Success && !project.ImportMetadata)
            {
                return Translator.Translate("Success");
            }
            if (eventKind == EventKind.Null)
            {
                return Translator.Translate("Null");
            }
            if (eventKind == EventKind.PartialEventFailure)
            {
                return Translator.Translate("Partial event failure");
            }
            if (eventKind == EventKind.PartialGateFailure)
            {
                return Translator.Translate("Partial gate failure");
            }
            if (eventKind == EventKind.SecondaryEventTree)
            {
                return Translator.Translate("Secondary event tree");
            }
            // A value outside the six enum members, such as one cast from an integer, yields an
            // empty label.
            return "";
        }
    }

    /// <summary>
    /// A change to name, description, layout or results triggers no reset. The first difference
    /// found calls ResetState(Full) and returns, so the project is reset at most once per call.
    /// </summary>
    public static void CompareEventStates(FaultTreeModel project, EventNode original, EventNode edited)
    {
        if (original.IsComplement != edited.IsComplement || original.GroupIndex != edited.GroupIndex || original.ParentIndex != edited.ParentIndex || original.RightIndex != edited.RightIndex || original.LeftIndex != edited.LeftIndex || original.TopIndex != edited.TopIndex || original.Kind != edited.Kind)
        {
            project.ResetState(AnalysisState.SearchMode.Full);
            return;
        }
        int num = 0;
        // Bounds come from original's array, so edited.StateValues must be at least as long.
        int num2 = checked(original.StateValues.Length - 1);
        for (int i = num; i <= num2; i = checked(i + 1))
        {
            if (original.StateValues[i] != edited.StateValues[i])
            {
                project.ResetState(AnalysisState.SearchMode.Full);
                return;
            }
        }
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidateMeasure(this);
    }
}
