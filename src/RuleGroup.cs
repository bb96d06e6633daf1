/*
 * Represents a failure model as descriptive text fields, a ReliabilityModel of numeric settings
 * and a list of RuleReference entries, each holding an integer index into the generic parameters
 * of a FaultTreeModel. UpdateGroup is the main path: for a group that is not unconditional it
 * drops entries whose parameter measure does not fit the model kind, checked by IsRuleApplicable,
 * and copies each remaining parameter's value, limit and distribution into Settings through
 * ApplyRule. GetValidationError checks cross-field limits on Settings and builds a translated
 * message from table column captions, which Validate shows before deferring to ProjectDataManager.
 * NotifyIfChanged compares an original and an edited copy and resets the whole model when fields
 * that drive calculation differ.
 */
using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Holds one failure model. Its entries link it to generic parameters by position in the model, so
/// an entry resolves to the intended parameter only while that parameter list keeps the same order.
/// </summary>
internal class RuleGroup
{
    public FaultTreeModel.ItemKind Kind;
    /// <summary>
    /// Starts at -1 from the constructor. A change here between original and edited copies triggers
    /// a model reset in NotifyIfChanged.
    /// </summary>
    public int Index;
    public int SourceIndex;
    public int Position;
    public string Name;
    public string Comment;
    public string Tag;
    public string Category;
    public string Identifier;
    public string Unit;
    public string Format;
    public string Title;
    public string Subtitle;
    public string Footer;
    public string Header;
    public string Notes;
    public string Remarks;
    public string Reference;
    public string Code;
    public TreeNode Node;
    /// <summary>
    /// Defaults to true. While true, UpdateGroup discards every entry, so parameter links only
    /// survive on groups marked as conditional.
    /// </summary>
    public bool IsUnconditional;
    public bool IsLocked;
    public double Ratio;
    /// <summary>
    /// Receives the values pushed in by ApplyRule. CopyFrom copies into this existing instance
    /// through its own CopyFrom instead of replacing the reference.
    /// </summary>
    public ReliabilityModel Settings;
    public SearchState Bounds;
    public int Priority;
    public int Weight;
    /// <summary>
    /// Each element is a RuleReference. Access goes through AddEntry, GetEntry and the removal
    /// methods, which cast back from object.
    /// </summary>
    private ArrayList entries = new ArrayList();

    /// <summary>
    /// Every string field except Name starts as an empty string rather than null. Identifier is
    /// freshly generated here and is not touched by CopyFrom, so a copy keeps its own identity.
    /// </summary>
    public RuleGroup(string name)
    {
        this.Name = name;
        this.Index = -1;
        this.Settings = new ReliabilityModel();
        this.Node = null;
        this.Title = "";
        this.Subtitle = "";
        this.Footer = "";
        this.Header = "";
        this.Notes = "";
        this.Remarks = "";
        this.Reference = "";
        this.Code = "";
        this.Tag = "";
        this.Comment = "";
        this.Category = "";
        this.IsUnconditional = true;
        this.Bounds = new SearchState();
        this.SourceIndex = -1;
        this.Unit = "";
        this.Format = "";
        this.Identifier = ValueConverter.NewId();
    }

    /// <summary>
    /// Settings and Bounds are copied into the existing objects. Entries are rebuilt as new
    /// RuleReference objects, so the two groups never share an entry and editing one leaves the
    /// other alone.
    /// </summary>
    public void CopyFrom(RuleGroup source)
    {
        this.Name = source.Name;
        this.Index = source.Index;
        this.SourceIndex = source.SourceIndex;
        this.Settings.CopyFrom(source.Settings);
        this.Comment = source.Comment;
        this.IsUnconditional = source.IsUnconditional;
        this.Title = source.Title;
        this.Subtitle = source.Subtitle;
        this.Footer = source.Footer;
        this.Header = source.Header;
        this.Notes = source.Notes;
        this.Remarks = source.Remarks;
        this.Reference = source.Reference;
        this.Code = source.Code;
        this.Tag = source.Tag;
        this.Category = source.Category;
        this.Bounds.CopyFrom(source.Bounds);
        this.Position = source.Position;
        this.IsLocked = source.IsLocked;
        // Clears first so that copying onto a group that already has entries replaces them instead
        // of appending to them.
        this.ClearEntries();
        for (int i = 0; i < source.EntryCount(); i++)
        {
            // The placeholder index of -1 is overwritten by the CopyFrom on the next lines.
            int newIndex = this.AddEntry(-1);
            RuleReference sourceEntry = source.GetEntry(i);
            RuleReference targetEntry = this.GetEntry(newIndex);
            targetEntry.CopyFrom(sourceEntry);
        }
    }

    public void ClearEntries()
    {
        this.entries.Clear();
    }

    public void RemoveEntryAt(int index)
    {
        this.entries.RemoveAt(index);
    }

    /// <summary>
    /// Walks from the last entry to the first so that RemoveAt only shifts entries that have
    /// already been visited. With three entries where the first two match, i=2 is kept, then i=1
    /// and i=0 are removed, leaving the original third entry.
    /// </summary>
    public void RemoveEntriesOfKind(FaultTreeModel model, ReliabilityParameter.MeasureType measure)
    {
        for (int i = this.EntryCount() - 1; i >= 0; i--)
        {
            int parameterIndex = this.GetEntry(i).Index;
            if (model.GetGenericParameter(parameterIndex).Measure == measure)
            {
                this.entries.RemoveAt(i);
            }
        }
    }

    public int EntryCount()
    {
        return this.entries.Count;
    }

    /// <summary>
    /// Stores the given parameter index, with -1 meaning none yet, and returns the list position of
    /// the new entry. That position is always the old count.
    /// </summary>
    public int AddEntry(int index)
    {
        RuleReference item = new RuleReference();
        item.Index = index;
        this.entries.Add(item);
        return (this.entries.Count - 1);
    }

    public RuleReference GetEntry(int index)
    {
        // An index outside 0..EntryCount()-1 makes ArrayList throw ArgumentOutOfRangeException.
        return (RuleReference) this.entries[index];
    }

    /// <summary>
    /// Only the settings parameters, the unconditional flag and Index are compared. Edits to
    /// titles, notes or other text never cause a reset.
    /// </summary>
    public static void NotifyIfChanged(FaultTreeModel model, RuleGroup original, RuleGroup edited)
    {
        if ((!original.Settings.MatchesParameters(edited.Settings) || (original.IsUnconditional != edited.IsUnconditional)) || (original.Index != edited.Index))
        {
            model.ResetAll();
        }
    }

    public bool Validate()
    {
        ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModel);
        string str = this.GetValidationError();
        // An empty message means every check passed. When a message exists it is shown with the
        // Hand icon, and false is returned before ProjectDataManager's own check runs.
        if (str.Length > 0)
        {
            MessageHelper.ShowMessage(str, Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        return ProjectDataManager.ValidateFailureModel(this);
    }

    /// <summary>
    /// Checks run in a fixed order and only the first failing one is reported. Each message is
    /// assembled from failure-model table column captions and translated fragments. For example, a
    /// Standby model with Stages 3 and Phases 2 produces caption 83, "must be &lt;=", caption 82.
    /// </summary>
    public string GetValidationError()
    {
        TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModel);
        string text = "";

        if (Settings.Kind == ReliabilityModel.ModelType.Standby && Settings.Stages > Settings.Phases)
        {
            text = table.GetColumnCaption(83) + " " + Translator.Translate("must be <=") + " " + table.GetColumnCaption(82);
        }
        else if (Settings.Kind == ReliabilityModel.ModelType.Binomial && Settings.ParallelCount > Settings.ComponentCount)
        {
            text = table.GetColumnCaption(86) + " " + Translator.Translate("must be <=") + " " + table.GetColumnCaption(87);
        }
        else if (Settings.Kind == ReliabilityModel.ModelType.Iec61508 && Settings.Confidence < 100.0 && Settings.Duration < Settings.Tau)
        {
            text = table.GetColumnCaption(89) + " " + Translator.Translate("must be >=") + " " + table.GetColumnCaption(77) + " " + Translator.Translate("if") + " " + table.GetColumnCaption(46) + " " + Translator.Translate("is < 100%");
        }
        else if (Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft && Settings.Confidence < 100.0 && Settings.Duration < Settings.Tau)
        {
            text = table.GetColumnCaption(89) + " " + Translator.Translate("must be >=") + " " + table.GetColumnCaption(77) + " " + Translator.Translate("if") + " " + table.GetColumnCaption(46) + " " + Translator.Translate("is < 100%");
        }
        else if (((Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft) && (Settings.FaultTauFactor > 0.0)) && ((Settings.Confidence > 0.0) && (Settings.Tau < Settings.FaultTau)))
        {
            text = table.GetColumnCaption(77) + " " + Translator.Translate("must be >=") + " " + table.GetColumnCaption(92) + " " + Translator.Translate("if") + " " + table.GetColumnCaption(91) + " " + Translator.Translate("is > 0%") + " " + Translator.Translate("and") + " " + table.GetColumnCaption(46) + " " + Translator.Translate("is > 0%");
        }
        // Returns "" when no rule was broken.
        return text;
    }

    /// <summary>
    /// Runs UpdateGroup on every failure model in the order the model lists them.
    /// </summary>
    public static void UpdateAllGroups(FaultTreeModel model)
    {
        for (int i = 0; i < model.FailureModelCount(); i++)
        {
            RuleGroup group = model.GetFailureModel(i);
            UpdateGroup(model, group);
        }
    }

    /// <summary>
    /// Brings a group's entries and Settings into line with the model's current parameters.
    /// </summary>
    public static void UpdateGroup(FaultTreeModel model, RuleGroup group)
    {
        if (group.IsUnconditional)
        {
            group.ClearEntries();
        }
        else
        {
            // Runs backward so RemoveEntryAt does not skip the entry that slides into a freed
            // position.
            for (int i = group.EntryCount() - 1; i >= 0; i--)
            {
                ReliabilityParameter parameter = model.GetGenericParameter(group.GetEntry(i).Index);
                if (!IsRuleApplicable(group.Settings.Kind, parameter.Measure))
                {
                    group.RemoveEntryAt(i);
                }
                else
                {
                    // Because the loop runs from last to first, when two entries carry the same
                    // measure the earlier-listed one is applied last and its values win.
                    ApplyRule(group, parameter);
                }
            }
        }
    }

    /// <summary>
    /// Each measure maps to one set of Settings fields. Most measures copy value, limit and
    /// distribution. TestInterval sets only Tau, and TimeAtRisk sets only Settings.TestInterval. A
    /// measure not listed here leaves Settings unchanged.
    /// </summary>
    public static void ApplyRule(RuleGroup group, ReliabilityParameter parameter)
    {
        if (parameter.Measure == ReliabilityParameter.MeasureType.CharacteristicLifetime)
        {
            group.Settings.ScaleParameter = parameter.Value;
            group.Settings.ScaleDeviation = parameter.Limit;
            group.Settings.ScaleDistribution = parameter.Distribution;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.FailureRate)
        {
            group.Settings.FailureRate = parameter.Value;
            group.Settings.FailureRateDeviation = parameter.Limit;
            group.Settings.FailureRateDistribution = parameter.Distribution;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.Frequency)
        {
            group.Settings.WeightFactor = parameter.Value;
            group.Settings.WeightFactorDeviation = parameter.Limit;
            group.Settings.WeightFactorDistribution = parameter.Distribution;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToFailure)
        {
            group.Settings.Mttf = parameter.Value;
            group.Settings.MttfDeviation = parameter.Limit;
            group.Settings.MttfDistribution = parameter.Distribution;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToRepair)
        {
            group.Settings.Mttr = parameter.Value;
            group.Settings.MttrDeviation = parameter.Limit;
            group.Settings.MttrDistribution = parameter.Distribution;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.RepairRate)
        {
            group.Settings.RepairRate = parameter.Value;
            group.Settings.RepairRateDeviation = parameter.Limit;
            group.Settings.RepairRateDistribution = parameter.Distribution;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.StandbyFailureRate)
        {
            group.Settings.Sigma = parameter.Value;
            group.Settings.SigmaDeviation = parameter.Limit;
            group.Settings.SigmaDistribution = parameter.Distribution;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.TestInterval)
        {
            group.Settings.Tau = parameter.Value;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.TimeAtRisk)
        {
            group.Settings.TestInterval = parameter.Value;
        }
        else if (parameter.Measure == ReliabilityParameter.MeasureType.Unavailability)
        {
            group.Settings.Unavailability = parameter.Value;
            group.Settings.UnavailabilityDeviation = parameter.Limit;
            group.Settings.UnavailabilityDistribution = parameter.Distribution;
        }
    }

    /// <summary>
    /// Returns true at the first entry whose parameter has the given measure. A group with no
    /// entries returns false.
    /// </summary>
    public static bool ContainsRuleKind(FaultTreeModel model, RuleGroup group, ReliabilityParameter.MeasureType measure)
    {
        for (int i = 0; i < group.EntryCount(); i++)
        {
            if (model.GetGenericParameter(group.GetEntry(i).Index).Measure == measure)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Acts as a lookup of which parameter measures a model type can use, and any pairing not
    /// listed returns false. For example, FailureRate with Poisson returns true, and FailureRate
    /// with Weibull returns false.
    /// </summary>
    public static bool IsRuleApplicable(ReliabilityModel.ModelType modelType, ReliabilityParameter.MeasureType measure)
    {
        // Characteristic lifetime is accepted only for the Weibull model.
        if (measure == ReliabilityParameter.MeasureType.CharacteristicLifetime)
        {
            if (modelType == ReliabilityModel.ModelType.Weibull)
            {
                return true;
            }
        }
        else
        {
            switch (measure)
            {
                case ReliabilityParameter.MeasureType.FailureRate:
                switch (modelType)
                {
                    case ReliabilityModel.ModelType.Binomial:
                    case ReliabilityModel.ModelType.Iec61508:
                    case ReliabilityModel.ModelType.Iec61508Ft:
                    case ReliabilityModel.ModelType.Dormant:
                    case ReliabilityModel.ModelType.Poisson:
                    case ReliabilityModel.ModelType.Rate:
                    case ReliabilityModel.ModelType.RateMttr:
                    case ReliabilityModel.ModelType.RatePhased:
                    case ReliabilityModel.ModelType.Sequential:
                    case ReliabilityModel.ModelType.Standby:
                    case ReliabilityModel.ModelType.SteadyState:
                    case ReliabilityModel.ModelType.TimeAtRisk:
                    {
                        return true;
                    }
                }
                break;

                case ReliabilityParameter.MeasureType.Frequency:
                if (modelType == ReliabilityModel.ModelType.EtInitiator)
                {
                    return true;
                }
                break;

                case ReliabilityParameter.MeasureType.MeanTimeToFailure:
                // Accepted only for the Mttf and Lognormal models.
                if ((modelType != ReliabilityModel.ModelType.Mttf) && (modelType != ReliabilityModel.ModelType.Lognormal))
                {
                    break;
                }
                return true;

                case ReliabilityParameter.MeasureType.MeanTimeToRepair:
                switch (modelType)
                {
                    case ReliabilityModel.ModelType.Iec61508:
                    case ReliabilityModel.ModelType.Iec61508Ft:
                    case ReliabilityModel.ModelType.Mttf:
                    case ReliabilityModel.ModelType.Dormant:
                    case ReliabilityModel.ModelType.RateMttr:
                    case ReliabilityModel.ModelType.Weibull:
                    case ReliabilityModel.ModelType.SteadyState:
                    {
                        return true;
                    }
                }
                break;

                case ReliabilityParameter.MeasureType.RepairRate:
                // The nested tests amount to accepting Binomial, Rate, RatePhased or Standby and
                // rejecting everything else.
                if ((modelType != ReliabilityModel.ModelType.Binomial) && (modelType != ReliabilityModel.ModelType.Rate))
                {
                    if (modelType != ReliabilityModel.ModelType.RatePhased)
                    {
                        if (modelType != ReliabilityModel.ModelType.Standby)
                        {
                            break;
                        }
                        return true;
                    }
                    return true;
                }
                return true;

                case ReliabilityParameter.MeasureType.StandbyFailureRate:
                // Standby failure rate fits only the Standby model, which is also the only model
                // that ApplyRule's Sigma fields serve.
                if (modelType == ReliabilityModel.ModelType.Standby)
                {
                    return true;
                }
                break;

                case ReliabilityParameter.MeasureType.TestInterval:
                switch (modelType)
                {
                    case ReliabilityModel.ModelType.Iec61508:
                    case ReliabilityModel.ModelType.Iec61508Ft:
                    case ReliabilityModel.ModelType.Dormant:
                    case ReliabilityModel.ModelType.Weibull:
                    case ReliabilityModel.ModelType.Sequential:
                    {
                        return true;
                    }
                }
                break;

                case ReliabilityParameter.MeasureType.TimeAtRisk:
                if (modelType == ReliabilityModel.ModelType.TimeAtRisk)
                {
                    return true;
                }
                break;

                case ReliabilityParameter.MeasureType.Unavailability:
                // Accepted only for the Fixed and FixedPhased models.
                if ((modelType != ReliabilityModel.ModelType.Fixed) && (modelType != ReliabilityModel.ModelType.FixedPhased))
                {
                    break;
                }
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// Holds one link from a RuleGroup to a generic parameter, stored as that parameter's index in the
/// model.
/// </summary>
internal class RuleReference
{
    public int Index;

    public RuleReference()
    {
        // -1 marks an entry that does not point at any parameter yet.
        this.Index = -1;
    }

    /// <summary>
    /// Copies only the index, so both references point at the same parameter position.
    /// </summary>
    public void CopyFrom(RuleReference source)
    {
        this.Index = source.Index;
    }

    /// <summary>
    /// Validity is decided entirely by ProjectDataManager.ValidateFailureParameter, which receives
    /// this reference.
    /// </summary>
    public bool IsValid()
    {
        return ProjectDataManager.ValidateFailureParameter(this);
    }
}
