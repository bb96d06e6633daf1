/*
 * Holds the settings of one parameter entry: descriptive strings, a type and subtype, a Minimum to
 * Maximum range, three six-slot arrays of weights, scales and offsets, scalar adjustments and
 * distribution statistics. The constructor sets neutral defaults: weights 1, scales 1.0, offsets
 * 0.0, Multiplier 1, Divisor 1 and a range of 0 to 1. CopyFrom overwrites an existing instance
 * from another. CheckChanged compares an original with an edited copy, calls the project's
 * ClearDirtyFlag when a compared field differs, and reports whether that changed SyncAllowed.
 */
using System;
using System.Windows.Forms;

internal class EventParameters
{
    public string Name;

    public string Description;

    public int Index;

    public string Unit;

    public string Category;

    public string Source;

    public string Note;

    public string Formula;

    public string Label;

    public string Prefix;

    public string Suffix;

    public string Pattern;

    public string Group;

    public string Code;

    public string Reference;

    public string Tag;

    public bool IsEnabled;

    public int Type;

    public int Subtype;

    public bool IsFixed;

    public double Minimum;

    public double Maximum;

    /// <summary>
    /// Weights, Scales and Offsets each get six entries in the constructor; CopyFrom and
    /// CheckChanged index them position by position, so they must keep at least that length.
    /// </summary>
    public int[] Weights;

    public double[] Scales;

    public double[] Offsets;


    public double Shift;


    public double Bias;


    public double Multiplier;

    public int Divisor;

    public TreeNode TreeNode;

    public bool IsActive;

    public bool IsHidden;

    public int LastIndex;

    public int Slot;

    public string Id;

    public SearchState Distribution;

    public double Mean;

    public double Deviation;

    public double Variance;

    public int SampleCount;

    public int Precision;

    public double Tolerance;

    public FaultTreeModel.ItemKind ItemKind;

    /// <summary>
    /// LastIndex starts at -1, so the first GetNextIndex call returns 0. Distribution is a new
    /// SearchState that CopyFrom later fills in place.
    /// </summary>
    public EventParameters(string name)
    {
        Name = name;
        Description = "";
        Label = "";
        Prefix = "";
        Suffix = "";
        Pattern = "";
        Group = "";
        Code = "";
        Reference = "";
        Tag = "";
        Formula = "";
        Unit = "";
        Category = "";
        Source = "";
        Note = "";
        Index = -1;
        IsEnabled = true;
        Type = 1;
        Subtype = 1;
        IsFixed = false;
        Minimum = 0.0;
        Maximum = 1.0;
        Weights = new int[6];
        int num = 0;
        int num2 = checked(Weights.Length - 1);
        for (int i = num; i <= num2; i = checked(i + 1))
        {
            Weights[i] = 1;
        }
        Scales = new double[6];
        num = 0;
        num2 = checked(Scales.Length - 1);
        for (int j = num; j <= num2; j = checked(j + 1))
        {
            Scales[j] = 1.0;
        }
        Offsets = new double[6];
        num = 0;
        num2 = checked(Offsets.Length - 1);
        for (int k = num; k <= num2; k = checked(k + 1))
        {
            Offsets[k] = 0.0;
        }
        Shift = 0.0;
        Bias = 0.0;
        Multiplier = 1.0;
        Divisor = 1;
        TreeNode = null;
        LastIndex = -1;
        Id = ValueConverter.NewId();
        Distribution = new SearchState();
    }

    /// <summary>
    /// Keeps this instance's Id, TreeNode, SampleCount, Precision, Tolerance and ItemKind. The
    /// array loops run over this instance's own lengths, so source's arrays must be at least as
    /// long.
    /// </summary>
    public void CopyFrom(EventParameters source)
    {
        Name = source.Name;
        Description = source.Description;
        Label = source.Label;
        Prefix = source.Prefix;
        Suffix = source.Suffix;
        Pattern = source.Pattern;
        Group = source.Group;
        Code = source.Code;
        Reference = source.Reference;
        Tag = source.Tag;
        Note = source.Note;
        Source = source.Source;
        Unit = source.Unit;
        Category = source.Category;
        Formula = source.Formula;
        Index = source.Index;
        IsEnabled = source.IsEnabled;
        Type = source.Type;
        Subtype = source.Subtype;
        IsFixed = source.IsFixed;
        Minimum = source.Minimum;
        Maximum = source.Maximum;
        int num = 0;
        int num2 = checked(Weights.Length - 1);
        for (int i = num; i <= num2; i = checked(i + 1))
        {
            Weights[i] = source.Weights[i];
        }
        num = 0;
        num2 = checked(Scales.Length - 1);
        for (int j = num; j <= num2; j = checked(j + 1))
        {
            Scales[j] = source.Scales[j];
        }
        num = 0;
        num2 = checked(Offsets.Length - 1);
        for (int k = num; k <= num2; k = checked(k + 1))
        {
            Offsets[k] = source.Offsets[k];
        }
        Shift = source.Shift;
        Bias = source.Bias;
        Multiplier = source.Multiplier;
        Divisor = source.Divisor;
        Slot = source.Slot;
        IsActive = source.IsActive;
        IsHidden = source.IsHidden;
        LastIndex = source.LastIndex;
        // Copied through SearchState.CopyFrom, so this instance keeps its own Distribution object
        // instead of sharing the source's.
        Distribution.CopyFrom(source.Distribution);
        Mean = source.Mean;
        Deviation = source.Deviation;
        Variance = source.Variance;
    }

    /// <summary>
    /// Only Type, Subtype, IsFixed, Minimum, Maximum and the three arrays count as changes; Name,
    /// Shift, Bias, Multiplier, Divisor and the statistics do not. Doubles are compared exactly, so
    /// 0.1 against 0.1000001 counts as a change. ClearDirtyFlag is called at most once, from the
    /// first check in order that finds a difference.
    /// </summary>
    public static bool CheckChanged(FaultTreeModel project, EventParameters original, EventParameters edited)
    {
        // Snapshot taken before any ClearDirtyFlag call; the result reports whether SyncAllowed
        // reads differently afterwards, not whether a field differed. With no difference, nothing
        // is called between the two reads.
        bool syncAllowed = project.SyncAllowed;
        if (original.Type != edited.Type)
        {
            project.ClearDirtyFlag();
        }
        else if (original.Subtype != edited.Subtype)
        {
            project.ClearDirtyFlag();
        }
        else if (original.IsFixed != edited.IsFixed)
        {
            project.ClearDirtyFlag();
        }
        else if (original.Minimum != edited.Minimum)
        {
            project.ClearDirtyFlag();
        }
        else if (original.Maximum != edited.Maximum)
        {
            project.ClearDirtyFlag();
        }
        else
        {
            bool changed = false;
            int num = 0;
            int num2 = checked(original.Weights.Length - 1);
            // The !changed condition ends this loop and skips the later ones once a difference is
            // found; bounds come from original's arrays, so edited's must be at least as long.
            for (int i = num; i <= num2 && !changed; i = checked(i + 1))
            {
                if (original.Weights[i] != edited.Weights[i])
                {
                    changed = true;
                }
            }
            num = 0;
            num2 = checked(original.Scales.Length - 1);
            for (int j = num; j <= num2 && !changed; j = checked(j + 1))
            {
                if (original.Scales[j] != edited.Scales[j])
                {
                    changed = true;
                }
            }
            num = 0;
            num2 = checked(original.Offsets.Length - 1);
            for (int k = num; k <= num2 && !changed; k = checked(k + 1))
            {
                if (original.Offsets[k] != edited.Offsets[k])
                {
                    changed = true;
                }
            }
            if (changed)
            {
                project.ClearDirtyFlag();
            }
        }
        if (syncAllowed != project.SyncAllowed)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checked arithmetic throws OverflowException when LastIndex is int.MaxValue.
    /// </summary>
    public int GetNextIndex()
    {
        return checked(LastIndex + 1);
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidateThreshold(this);
    }
}
