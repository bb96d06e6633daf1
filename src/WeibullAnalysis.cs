/*
 * Holds the inputs, settings and results of one Weibull life-data fit, and computes that fit from
 * a list of SampleSettings items. Calculate checks the inputs, converts date spans into hours when
 * needed, then routes to FitWithBeta for the exponential and Weibayes cases or to FitWeibull for
 * the 1-, 2- and 3-parameter cases. Both fits first call BuildSortedItems, which sorts the items
 * by Offset and writes rank-based plotting values (Start, Tolerance, Step, Threshold) back into
 * each item. The regression and ComputeFitError then read those values, so ranking must run first.
 * Results land in public fields such as CharacteristicLife, ShapeParameter, LocationParameter,
 * BLife, Unreliability and FitError, and MarkStaleIfChanged clears IsFitted when the inputs of two
 * analyses diverge.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Reporting;
using ProjectLibraryClient;
using ProjectLibraryLocalization;
using ReliabilityWorkbench;

/// <summary>
/// Weibull analysis of a set of life data items.
/// </summary>
#pragma warning disable CS1591
internal class WeibullAnalysis
{
    /// <summary>
    /// Selects the route in Calculate: Exponential and Weibayes use FitWithBeta with a fixed slope,
    /// the three Weibull kinds use FitWeibull, and ThreeParameterWeibull also estimates
    /// LocationParameter before the regression.
    /// </summary>
    public enum DistributionType
    {
        Exponential,
        OneParameterWeibull,
        TwoParameterWeibull,
        ThreeParameterWeibull,
        Weibayes
    }

    /// <summary>
    /// Chooses the branch in BuildSortedItems: MedianRank uses adjusted ranks with the (rank -
    /// 0.3)/(N + 0.4) approximation, and Percentile90 and Percentile95 use binomial bounds on the
    /// same adjusted rank. Any other value, which is NelsonRank, uses cumulative hazard.
    /// </summary>
    public enum RankingMethod
    {
        MedianRank,
        NelsonRank,
        Percentile90,
        Percentile95
    }

    /// <summary>
    /// Calculate sets this back to Automatic on every run, whatever value it held before.
    /// </summary>
    public enum BetaSelectionMode
    {
        Automatic,
        Manual
    }

    /// <summary>
    /// With Date, Calculate overwrites each item's Offset from its MinDate/MaxDate span before
    /// fitting; with Time, Offset is used as entered. MarkStaleIfChanged compares only the item
    /// fields that belong to the active basis.
    /// </summary>
    public enum TimeBasis
    {
        Time,
        Date
    }

    // Fields

    public string Title;
    public string Notes;
    public int SelectedIndex;
    public string ReferenceNumber;
    public string Customer;
    public string Project;
    public string Operator;
    public string Location;
    public string Equipment;
    public string Comments;
    public string Description;
    /// <summary>
    /// Fitted scale eta, in the same unit as item Offset (hours when Basis is Date). Every
    /// successful fit overwrites it, and RoundResults then rounds it.
    /// </summary>
    public double CharacteristicLife;
    /// <summary>
    /// Fitted slope beta. It is also the input slope for Weibayes and OneParameterWeibull, where
    /// Calculate may fill it from a prompt before fitting.
    /// </summary>
    public double ShapeParameter;
    /// <summary>
    /// Fitted gamma. Each fit resets it to 0, and only the ThreeParameterWeibull step sets it to
    /// another value.
    /// </summary>
    public double LocationParameter;
    public DistributionType Distribution;
    public RankingMethod Ranking;
    public TimeBasis Basis;
    public ValueConverter.DigitPrecision Precision;
    /// <summary>
    /// Percentage p for the B life; Calculate rejects values that are not strictly between 0 and
    /// 100.
    /// </summary>
    public double BPercentage;
    public double BLife;
    public double EvaluationTime;
    /// <summary>
    /// Stored as a percentage from 0 to 100, and set to 0 when EvaluationTime does not exceed
    /// LocationParameter.
    /// </summary>
    public double Unreliability;
    /// <summary>
    /// Pearson correlation of the linearised plot points. Only the two- and three-parameter
    /// regression sets it; the other routes leave it at 0.
    /// </summary>
    public double CorrelationCoefficient;
    public double FitError;
    /// <summary>
    /// True only after Calculate succeeds; Calculate clears it at the start and MarkStaleIfChanged
    /// clears it when inputs differ.
    /// </summary>
    public bool IsFitted;
    public bool ShowDataPoints;
    public bool ShowFitLine;
    public bool ShowConfidenceBounds;
    public bool ShowGrid;
    public bool ShowLegend;
    public double ChartMinX;
    public double ChartMaxX;
    public double ChartMinY;
    public double ChartMaxY;
    public double ChartOffsetX;
    public double ChartScaleX;
    public double ChartOffsetY;
    public double ChartScaleY;
    public BetaSelectionMode BetaMode;
    public int DecimalPlaces;
    public string Summary;
    public string Identifier;
    public TreeNode NavigationNode;
    public bool IsIncluded;
    public int Sequence;
    public FaultTreeModel.ItemKind Kind;

    /// <summary>
    /// Ordered list of SampleSettings. The positions in this list are the indices used by GetItem
    /// and the Row values stored in the sort tags built by BuildSortedItems.
    /// </summary>
    private ArrayList items = new ArrayList();

    // Constructor / destructor

    public WeibullAnalysis(string Name)
    {
        //Initialize variables
        this.Title = Name;
        this.ReferenceNumber = "";
        this.Customer = "";
        this.Project = "";
        this.Operator = "";
        this.Location = "";
        this.Equipment = "";
        this.Comments = "";
        this.Description = "";
        this.Notes = "";
        this.Summary = "";
        this.SelectedIndex = -1;
        this.Distribution = DistributionType.TwoParameterWeibull;

        this.Basis = TimeBasis.Time;

        this.Ranking = RankingMethod.MedianRank;
        this.ShowDataPoints = true;
        this.ShowFitLine = true;
        this.ShowConfidenceBounds = true;
        this.ShowGrid = true;

        this.ShowLegend = true;
        this.ChartMinX = 1.0;
        this.ChartMinY = 1.0;
        this.ChartMaxX = 10000.0;
        this.ChartMaxY = 10000.0;
        this.ChartOffsetX = 0.0;
        this.ChartScaleX = 1.0;
        this.ChartOffsetY = 0.0;
        this.ChartScaleY = 1.0;

        // LocationParameter, BLife, the other result fields and IsFitted keep their default zero
        // or false values until a fit runs.
        this.BPercentage = 10.0;
        this.CharacteristicLife = 8760.0; // 1 year
        this.ShapeParameter = 2.0;

        this.BetaMode = BetaSelectionMode.Automatic;

        this.DecimalPlaces = 3;

        this.Precision = ValueConverter.DigitPrecision.Digits4;

        this.NavigationNode = null;

        // Every new analysis gets a fresh Identifier. CopyFrom doesn't copy it, so a copy keeps
        // its own.
        this.Identifier = ValueConverter.NewId();
    }

    /// <summary>
    /// Makes this analysis a value copy of source: all inputs, settings and stored results, plus
    /// one new SampleSettings per source item filled through SampleSettings.CopyFrom. Identifier,
    /// NavigationNode, Sequence and Kind are left unchanged.
    /// </summary>
    public void CopyFrom(WeibullAnalysis source)
    {
        // Textual properties
        this.Title = source.Title;
        this.Notes = source.Notes;
        this.SelectedIndex = source.SelectedIndex;
        this.ReferenceNumber = source.ReferenceNumber;
        this.Customer = source.Customer;
        this.Project = source.Project;
        this.Operator = source.Operator;
        this.Location = source.Location;
        this.Equipment = source.Equipment;
        this.Comments = source.Comments;
        this.Description = source.Description;
        this.Summary = source.Summary;
        this.CharacteristicLife = source.CharacteristicLife;
        this.ShapeParameter = source.ShapeParameter;
        this.LocationParameter = source.LocationParameter;

        // Distribution properties
        this.Distribution = source.Distribution;
        this.Ranking = source.Ranking;
        this.Basis = source.Basis;
        this.ShowDataPoints = source.ShowDataPoints;
        this.ShowFitLine = source.ShowFitLine;
        this.ShowConfidenceBounds = source.ShowConfidenceBounds;
        this.ShowGrid = source.ShowGrid;
        this.ShowLegend = source.ShowLegend;
        this.ChartMinX = source.ChartMinX;
        this.ChartMaxX = source.ChartMaxX;
        this.ChartMinY = source.ChartMinY;
        this.ChartMaxY = source.ChartMaxY;
        this.ChartOffsetX = source.ChartOffsetX;
        this.ChartScaleX = source.ChartScaleX;
        this.ChartOffsetY = source.ChartOffsetY;
        this.ChartScaleY = source.ChartScaleY;
        this.BPercentage = source.BPercentage;
        this.BLife = source.BLife;
        this.EvaluationTime = source.EvaluationTime;
        this.Unreliability = source.Unreliability;
        this.CorrelationCoefficient = source.CorrelationCoefficient;
        this.FitError = source.FitError;
        this.IsFitted = source.IsFitted;

        this.BetaMode = source.BetaMode;
        this.DecimalPlaces = source.DecimalPlaces;

        this.Precision = source.Precision;

        this.IsIncluded = source.IsIncluded;

        // Data items
        this.ClearItems();
        // The list is cleared first, so after the loop it holds exactly as many items as source,
        // in the same order. Each one is a separate SampleSettings created by AddItem, so later
        // edits to the copy's items don't touch the source's item objects.
        for (int i = 0; i < source.GetItemCount(); i++)
        {
            SampleSettings dataItem = source.GetItem(i);
            int newIndex = this.AddItem();
            SampleSettings newDataItem = this.GetItem(newIndex);
            newDataItem.CopyFrom(dataItem);
        }
    }

    // Calc methods

    // Compares the analysis inputs of two Weibull analyses
    // If they differ, both analyses are marked as not fitted and the project is notified
    public static void MarkStaleIfChanged(FaultTreeModel parentProject, WeibullAnalysis gbSet0, WeibullAnalysis gbSet1)
    {
        // Only fields that feed the fit are compared. Text fields, chart limits, display flags and
        // ShapeParameter are ignored, so changing them keeps IsFitted. The item count is checked
        // here first, which lets the loop below index both lists by the same position.
        if (gbSet0.BPercentage != gbSet1.BPercentage ||
            gbSet0.Distribution != gbSet1.Distribution ||
            gbSet0.EvaluationTime != gbSet1.EvaluationTime ||
            gbSet0.BetaMode != gbSet1.BetaMode ||
            gbSet0.Ranking != gbSet1.Ranking ||
            gbSet0.Basis != gbSet1.Basis ||
            gbSet0.Precision != gbSet1.Precision ||
            gbSet0.GetItemCount() != gbSet1.GetItemCount()
           )
        {
            // Inputs are different => both analyses must be recalculated
            // Also notify the project
            gbSet0.IsFitted = false;
            gbSet1.IsFitted = false;

            // Any difference resets the whole project through ResetAll and stops; the outcome is
            // the same whichever field differs.
            parentProject.ResetAll();
            return;
        }

        // Check data items
        for (int i = 0; i < gbSet0.GetItemCount(); i++)
        {
            SampleSettings dataItem0 = gbSet0.GetItem(i);
            SampleSettings dataItem1 = gbSet1.GetItem(i);

            // Items are compared position by position, so the same items in a different order
            // count as a change. gbSet0's Basis decides whether Offset or the MinDate/MaxDate pair
            // is compared; under Date basis Offset is ignored because Calculate recomputes it from
            // the dates.
            if (dataItem0.Scale != dataItem1.Scale ||
                dataItem0.IsInclusive != dataItem1.IsInclusive ||
                dataItem0.IsActive != dataItem1.IsActive ||
                (gbSet0.Basis == TimeBasis.Time && dataItem0.Offset != dataItem1.Offset) ||
                (gbSet0.Basis == TimeBasis.Date && dataItem0.MinDate != dataItem1.MinDate) ||
                (gbSet0.Basis == TimeBasis.Date && dataItem0.MaxDate != dataItem1.MaxDate)
               )
            {
                // Inputs are different => both analyses must be recalculated
                // Also notify the project
                gbSet0.IsFitted = false;
                gbSet1.IsFitted = false;

                parentProject.ResetAll();
                return;
            }
        }

        // Reaching here means no compared input differs, and both IsFitted flags keep their
        // values.
        return;
    }

    public bool IsValid()
    {
        // All validation rules live in ProjectDataManager.ValidateComponent; this method only
        // passes the analysis to it.
        return ProjectDataManager.ValidateComponent(this);
    }

    // Data management methods

    public int GetItemCount()
    {
        return this.items.Count;
    }

    public SampleSettings GetItem(int index)
    {
        // ArrayList throws ArgumentOutOfRangeException when index is outside 0..Count-1. The cast
        // relies on the list holding only SampleSettings, which AddItem ensures.
        SampleSettings dataItem = (SampleSettings)this.items[index];
        return dataItem;
    }

    public int AddItem()
    {
        // Appends an item with default settings and returns Count - 1 as its index, for example 3
        // when the list held three items. Callers pass that index to GetItem to fill the item.
        SampleSettings newDataItem = new SampleSettings();
        this.items.Add(newDataItem);
        return this.items.Count - 1;
    }

    public void RemoveItems(int index, int count)
    {
        // RemoveRange throws if index or count is negative or the range runs past the end; the
        // later items shift down, so their indices change.
        this.items.RemoveRange(index, count);
    }

    public void ClearItems()
    {
        this.items.Clear();
    }

    // Conversion Methods

    public static int GetDistributionCount()
    {
        // Counts enum members at run time, so this follows the enum automatically. The name
        // lookups below have one case per current member and return an empty string for anything
        // else.
        return Enum.GetValues(typeof(DistributionType)).Length;
    }

    public static string GetDistributionName(DistributionType calcMethod)
    {
        if (calcMethod == DistributionType.Exponential)
            return Translator.Translate("Exponential");
        else if (calcMethod == DistributionType.OneParameterWeibull)
            return Translator.Translate("1-parameter Weibull");
        else if (calcMethod == DistributionType.TwoParameterWeibull)
            return Translator.Translate("2-parameter Weibull");
        else if (calcMethod == DistributionType.ThreeParameterWeibull)
            return Translator.Translate("3-parameter Weibull");
        else if (calcMethod == DistributionType.Weibayes)
            return Translator.Translate("Weibayes");

        // Reached only for values outside the five members, such as an integer cast to the enum.
        return "";
    }

    public static int GetRankingCount()
    {
        return Enum.GetValues(typeof(RankingMethod)).Length;
    }

    public static string GetRankingName(RankingMethod rankingMethod)
    {
        // The tests run in a different order from the enum, which has no effect because each test
        // is an exact match.
        if (rankingMethod == RankingMethod.MedianRank)
            return Translator.Translate("Median rank");
        else if (rankingMethod == RankingMethod.Percentile90)
            return Translator.Translate("90% rank");
        else if (rankingMethod == RankingMethod.Percentile95)
            return Translator.Translate("95% rank");
        else if (rankingMethod == RankingMethod.NelsonRank)
            return Translator.Translate("Nelson");

        // Reached only for values outside the four members.
        return "";
    }

    public static int GetBetaModeCount()
    {
        return Enum.GetValues(typeof(BetaSelectionMode)).Length;
    }

    public static string GetBetaModeName(BetaSelectionMode bootType)
    {
        // Unknown values fall through to an empty label.
        if (bootType == BetaSelectionMode.Automatic)
            return Translator.Translate("Automatic");
        else if (bootType == BetaSelectionMode.Manual)
            return Translator.Translate("Manual");

        return "";
    }

    public static int GetBasisCount()
    {
        return Enum.GetValues(typeof(TimeBasis)).Length;
    }

    public static string GetBasisName(TimeBasis ggofTType)
    {
        // Unknown values fall through to an empty label.
        if (ggofTType == TimeBasis.Time)
            return Translator.Translate("Time");
        else if (ggofTType == TimeBasis.Date)
            return Translator.Translate("Date");

        return "";
    }

    // Ranking and Statistics

    public Sorter BuildSortedItems()
    {
        // First determine the number of items included in the analysis
        int suspendedCount = 0;
        // Sorts the analysed items by Offset, writes a plotting position into each one, and
        // returns the Sorter so callers can walk the items in time order through its tags. Despite
        // its name, suspendedCount counts items whose IsInclusive is false, and these are the only
        // items ranked. The first pass sizes the Sorter and the second fills it.
        for (int i = 0; i < this.GetItemCount(); i++)
        {
            SampleSettings dataItem = this.GetItem(i);
            if (!dataItem.IsInclusive)
                suspendedCount++;
        }

        // The Sorter gets exactly that many slots, so the second loop must place one value per
        // item with IsInclusive false. It reuses suspendedCount as the running slot index, 0 to
        // count - 1.
        Sorter ranker = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, suspendedCount);
        suspendedCount = 0;

        for (int i = 0; i < this.GetItemCount(); i++)
        {
            SampleSettings dataItem = this.GetItem(i);

            // The tag's Row is the item's index in the list; later code reads it back through
            // GetTag(i).Row or Tags[i].Row to reach the SampleSettings.
            ObjectSlot s_orterItem = new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, null, -1, i, -1);
            if (!dataItem.IsInclusive)
            {
                double value = dataItem.Offset;

                // Suspended items are moved up by a tiny amount so that,
                // at equal times, failures are ranked before suspensions
                if (dataItem.IsActive)
                    value *= 1.00000001;

                // Example: a failure and a suspension both at 500 sort as 500 and 500.000005, so
                // the failure is ranked first while the suspension's units still count as at risk
                // for it.
                ranker.SetValue(suspendedCount, s_orterItem, value);
                suspendedCount++;
            }
        }

        // Sort the array
        ranker.SortValues();

        //Calculate the number of items
        int Nall = 0;
        int actIndex = 0;
        // Nall is the total unit count of all ranked items, failures and suspensions together,
        // because Scale is the number of units per item. For example, items with Scale 2, 1 and 3
        // give Nall = 6.
        for (int i = 0; i < suspendedCount; i++)
        {
            ObjectSlot item = ranker.GetTag(i);
            SampleSettings dataItem = this.GetItem(item.Row);

            Nall += dataItem.Scale;
        }

        // Any ranking other than the median and percentile ones takes this cumulative-hazard
        // branch, which is what NelsonRank selects.
        if (this.Ranking != RankingMethod.MedianRank &&
            this.Ranking != RankingMethod.Percentile90 &&
            this.Ranking != RankingMethod.Percentile95)
        {
            double previousRank = 0.0;

            // Calculate the cumulative hazard for the Nelson method
            for (int i = 0; i < suspendedCount; i++)
            {
                ObjectSlot item = ranker.GetTag(i);
                SampleSettings dataItem = this.GetItem(item.Row);
                // Each failed item's hazard step is its unit count divided by the units still at
                // risk, which is Nall minus the units already passed. Suspended items add no step
                // but still shrink the risk set. Example: Nall = 4 with failures at the first and
                // third positions gives steps 1/4 and 1/2, so Threshold is 0.25 and then 0.75.
                if (!dataItem.IsActive)
                    dataItem.Step = (double)dataItem.Scale / (Nall - actIndex);
                else
                    dataItem.Step = 0.0;

                actIndex += dataItem.Scale;

                if (!dataItem.IsActive)
                {
                    previousRank += dataItem.Step;
                    dataItem.Threshold = previousRank;
                    // Threshold holds the cumulative hazard H. Tolerance is
                    // ValueConverter.OneMinusExp(-H) and Start is 1 minus that; FitWeibull
                    // linearises Start and ComputeFitError compares it against the model.
                    dataItem.Tolerance = ValueConverter.OneMinusExp(-dataItem.Threshold);
                    dataItem.Start = 1.0 - dataItem.Tolerance;
                }
                else
                {
                    // Suspended items get zero plotting values. The fits skip them by checking
                    // IsActive, not by testing for these zeros.
                    dataItem.Threshold = 0;
                    dataItem.Tolerance = 0;
                    dataItem.Start = 0;
                }
            }

            return ranker;
        }

        // Each failed unit gets the same adjusted rank as in the median branch, but its Tolerance
        // is the 90% or 95% binomial bound for that rank instead of the median approximation. Step
        // and Threshold are not written here.
        if (this.Ranking == RankingMethod.Percentile90 || this.Ranking == RankingMethod.Percentile95)
        {
            actIndex = 0;
            double lastRank = -1;

            for (int i = 0; i < suspendedCount; i++)
            {
                ObjectSlot item = ranker.GetTag(i);
                SampleSettings dataItem = this.GetItem(item.Row);

                if (!dataItem.IsActive)
                    for (int j = 0; j < dataItem.Scale; j++)
                    {
                        actIndex++;

                        double rank;

                        if (lastRank > -1)
                        {
                            // Adjusted rank increment is (Nall + 1 - previous rank)/(Nall + 2 -
                            // position), and the first failure uses a previous rank of 0. Example:
                            // Nall = 5 with a suspension at position 2 gives the first failure
                            // rank 6/6 = 1. The next failure, at position 3, adds (6 - 1)/(7 - 3)
                            // = 1.25, giving rank 2.25.
                            rank = (Nall + 1 - lastRank) / (Nall + 2 - actIndex);
                        }
                        else
                        {
                            rank = (Nall + 1) / (2.0 + Nall - actIndex);
                        }

                        double actRank;

                        if (lastRank > -1)
                        {
                            actRank = lastRank + rank;
                        }
                        else
                        {
                            actRank = rank;
                        }

                        // Ranks can be fractional after suspensions, but the binomial bound takes
                        // a whole rank. So the bound at the integer part is used and, when the
                        // fraction is at least 1e-6, moved linearly toward the next rank. Example:
                        // rank 2.25 gives bound(2) + 0.25 × (bound(3) - bound(2)).
                        int ir = (int)actRank;
                        double remainder = actRank - ir;
                        double r;
                        double r1;

                        if (this.Ranking == RankingMethod.Percentile90)
                        {
                            r = BinomialConfidenceBound(90.0, ir, Nall);
                        }
                        else
                        {
                            r = BinomialConfidenceBound(95.0, ir, Nall);
                        }

                        // ir < Nall keeps ir + 1 within the count passed to
                        // BinomialConfidenceBound.
                        if (remainder >= 1E-06 && ir < Nall)
                        {
                            if (this.Ranking == RankingMethod.Percentile90)
                            {
                                r1 = BinomialConfidenceBound(90.0, ir + 1, Nall);
                            }
                            else
                            {
                                r1 = BinomialConfidenceBound(95.0, ir + 1, Nall);
                            }

                            r = r + (r1 - r) * remainder;
                        }

                        dataItem.Tolerance = r;
                        dataItem.Start = 1.0 - r;

                        lastRank = actRank;
                    }
                else
                {
                    // Suspended units still advance the position, so later failures see a smaller
                    // denominator in the increment.
                    actIndex += dataItem.Scale;
                    dataItem.Tolerance = 0.0;
                    dataItem.Start = 0.0;
                }
            }

            return ranker;
        }

        // Uses the same adjusted rank as above, stored in Step (increment) and Threshold (rank),
        // then turns it into an approximate median rank (rank - 0.3)/(Nall + 0.4). Example: Nall =
        // 5 with no suspensions gives the first failure rank 1, Tolerance 0.7/5.4 ≈ 0.130 and
        // Start ≈ 0.870.
        actIndex = 0;
        double previousAdjustedRank = -1;

        for (int i = 0; i < suspendedCount; i++)
        {
            ObjectSlot item = ranker.GetTag(i);
            SampleSettings dataItem = this.GetItem(item.Row);

            if (!dataItem.IsActive)
                for (int j = 0; j < dataItem.Scale; j++)
                {
                    actIndex++;

                    if (previousAdjustedRank > -1)
                    {
                        dataItem.Step = (Nall + 1 - previousAdjustedRank) / (Nall + 2 - actIndex);
                    }
                    else
                    {
                        dataItem.Step = (Nall + 1) / (2.0 + Nall - actIndex);
                    }

                    if (previousAdjustedRank > -1)
                    {
                        dataItem.Threshold = previousAdjustedRank + dataItem.Step;
                    }
                    else
                    {
                        dataItem.Threshold = dataItem.Step;
                    }

                    dataItem.Tolerance = (dataItem.Threshold - 0.3) / (Nall + 0.4);
                    dataItem.Start = 1.0 - dataItem.Tolerance;

                    previousAdjustedRank = dataItem.Threshold;
                }
            else
            {
                actIndex += dataItem.Scale;
                // Suspended items have all four values zeroed. previousAdjustedRank is left as it
                // is, so the next failure continues from the last failure's rank.
                dataItem.Step = 0.0;
                dataItem.Threshold = 0.0;
                dataItem.Tolerance = 0.0;
                dataItem.Start = 0.0;
            }
        }

        return ranker;
    }

    // Finds by bisection the probability at which the cumulative binomial
    // probability of at least 'rank' out of 'count' reaches the given percentage
    public static double BinomialConfidenceBound(double percentage, int rank, int count)
    {
        // Bisection works because BinomialCumulative rises with probability. Starting at 0.5, each
        // pass halves the step and moves down when the cumulative value is above the target and up
        // when it is below. Sixteen evaluations leave a final step of 0.5^16, about 1.5e-5.
        double step;
        double probability;
        double target;
        double value = 0.0;
        double previousValue = 0.0;
        double previousProbability = 0.0;
        int iterations = 16;

        step = 0.5;
        probability = 0.5;
        target = 0.01 * percentage;

        for (int i = 0; i < iterations; i++)
        {
            value = BinomialCumulative(rank, count, probability);

            if (value == target)
                return probability;

            if (value > target)
            {
                // On the last pass the previous values are not overwritten, so previousValue and
                // previousProbability still hold the next-to-last evaluation for the correction
                // below.
                if (i < iterations - 1)
                {
                    previousValue = value;
                    previousProbability = probability;
                    step = 0.5 * step;
                    probability -= step;
                }
            }
            else if (i < iterations - 1)
            {
                previousValue = value;
                previousProbability = probability;
                step = 0.5 * step;
                probability += step;
            }
        }

        // The correction uses the last two evaluations. It is skipped when their values are equal,
        // which would otherwise divide by zero.
        if (value != previousValue)
            return probability + (target - previousValue) * (probability - previousProbability) / (value - previousValue);

        return probability;
    }

    // Probability of at least 'rank' successes out of 'count' trials
    public static double BinomialCumulative(int rank, int count, double probability)
    {
        // The endpoints return directly; at probability 1 the recurrence below would divide by 1 -
        // probability = 0.
        if (probability == 0.0)
            return 0.0;

        if (probability == 1.0)
            return 1.0;

        // First builds P(X = rank) = C(count, rank)·p^rank·(1-p)^(count-rank) by multiplying rank
        // factors c·p/(count-c+1), then count-rank factors of 1-p. It then adds each higher term
        // using P(c) = P(c-1)·p·(count-c+1)/(c·(1-p)). Example: rank 1, count 2, p = 0.5 gives a
        // first term of 0.5, then 0.25, for a sum of 0.75.
        double term = 1.0;
        double sum;
        int c;

        for (c = count; c > count - rank; c--)
            term = term * c * probability / (count - c + 1);

        for (c = 0; c < count - rank; c++)
            term *= 1.0 - probability;

        sum = term;

        for (c = rank + 1; c <= count; c++)
        {
            term = term * probability * (count - c + 1) / (c * (1.0 - probability));
            sum += term;
        }

        return sum;
    }

    // Calculation methods

    public bool Calculate(bool suppressErrorMessages)
    {
        // Fits the selected distribution and reports success. Each failure path shows a translated
        // message unless suppressErrorMessages is set, returns false, and leaves IsFitted false.
        this.IsFitted = false;
        // BetaMode is forced to Automatic on every call, so a Manual setting never survives a
        // recalculation.
        this.BetaMode = BetaSelectionMode.Automatic;

        // Date-based items must have Offset refreshed before any fit, since every fit reads
        // Offset.
        if (this.Basis == TimeBasis.Date)
        {
            this.ComputeItemTimes();
        }

        if (!(this.BPercentage > 0 && this.BPercentage < 100))
        {
            if (!suppressErrorMessages)
                MessageHelper.ShowMessage(Translator.Translate("B percentage must be > 0 and < 100"));
            return false;
        }

        if (this.EvaluationTime < 0.0)
        {
            if (!suppressErrorMessages)
                MessageHelper.ShowMessage(Translator.Translate("Time for unreliability calculation must be >= 0"));
            return false;
        }

        if (this.Distribution == DistributionType.Exponential)
        {
            if (this.FitWithBeta(1.0) == false)
            {
                if (!suppressErrorMessages)
                    MessageHelper.ShowMessage(Translator.Translate("At least one data item required to fit the exponential distribution"));
                return false;
            }
        }
        else if (this.Distribution == DistributionType.Weibayes)
        {
            // The beta prompt (default 1.0, allowed 0.01 to 20.0) appears only when messages are
            // allowed; in silent runs the current ShapeParameter is the fixed slope. Cancelling
            // the prompt returns false without a message.
            if (!suppressErrorMessages)
            {
                PromptForm dialog = new PromptForm(Translator.Translate("Enter beta parameter:"), 1.0, 0.01, 20.0);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;

                this.ShapeParameter = dialog.ResultDouble;
            }

            if (this.FitWithBeta(this.ShapeParameter) == false)
            {
                if (!suppressErrorMessages)
                    MessageHelper.ShowMessage(Translator.Translate("At least one data item required for Weibayes"));
                return false;
            }
        }

        else if (this.Distribution == DistributionType.OneParameterWeibull ||
                 this.Distribution == DistributionType.TwoParameterWeibull ||
                 this.Distribution == DistributionType.ThreeParameterWeibull)
        {
            // OneParameterWeibull takes its slope the same way; FitWeibull then keeps it fixed and
            // fits only the intercept.
            if (this.Distribution == DistributionType.OneParameterWeibull && !suppressErrorMessages)
            {
                PromptForm dialog = new PromptForm(Translator.Translate("Enter beta parameter:"), 1.0, 0.01, 20.0);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;

                this.ShapeParameter = dialog.ResultDouble;
            }

            // FitWeibull returns false when fewer than two failed points are usable, among other
            // cases. The message chosen depends on whether a location parameter was being
            // estimated.
            if (this.FitWeibull() == false)
            {
                if (!suppressErrorMessages && this.Distribution != DistributionType.ThreeParameterWeibull)
                    MessageHelper.ShowMessage(Translator.Translate("Not enough non-suspended items for standard Weibull analysis - use Weibayes"));
                else if (!suppressErrorMessages && this.Distribution == DistributionType.ThreeParameterWeibull)
                    MessageHelper.ShowMessage(Translator.Translate("Not enough non-suspended items - use a different calculation method"));
                return false;
            }
        }


        // Rounding happens after BLife, Unreliability and FitError were computed from unrounded
        // parameters. Those results can therefore differ slightly from values recomputed from the
        // rounded ones.
        this.IsFitted = true;
        this.RoundResults();

        return true;
    }

    public void RoundResults()
    {
        // Only eta, beta and gamma are rounded to Precision digits; BLife, Unreliability,
        // CorrelationCoefficient and FitError keep full precision.
        this.CharacteristicLife = ValueConverter.RoundToDigits(this.CharacteristicLife, this.Precision);  // eta, characteristic life
        this.ShapeParameter = ValueConverter.RoundToDigits(this.ShapeParameter, this.Precision);  // beta, shape parameter
        this.LocationParameter = ValueConverter.RoundToDigits(this.LocationParameter, this.Precision);  // gamma, location parameter
    }

    public void ComputeItemTimes()
    {
        // Overwrites Offset on every item, whether ranked or not, with the span MaxDate - MinDate
        // in hours. The span is treated as 100 ns ticks, so 1e-7 gives seconds and /3600 gives
        // hours. Example: 36,000,000,000 ticks become 1 hour.
        for (int i = 0; i < this.GetItemCount(); i++)
        {
            SampleSettings dataItem = this.GetItem(i);

            // convert ticks to hours
            dataItem.Offset = (dataItem.MaxDate - dataItem.MinDate) * 1e-7 / 3600.0;
        }
    }

    public bool FitWithBeta(double dGuess)
    {
        // Fits with fixed slope dGuess (1.0 for Exponential, the entered beta for Weibayes) using
        // the closed form eta = (Σ Scale·t^β / failures)^(1/β) over items with IsInclusive false.
        // Suspended time counts in the sum. Returns false when dGuess isn't positive or no units
        // are included.
        this.CorrelationCoefficient = 0.0;    // correlation coefficient
        this.FitError = 0.0;    // RMSE estimate
        this.BLife = 0.0;    // Life for B percentage
        this.LocationParameter = 0.0;    // location parameter

        if (dGuess <= 0)
            return false;

        this.ShapeParameter = dGuess;
        // The returned Sorter is discarded; the call is made for the Start values it writes into
        // each item, which ComputeFitError reads below.
        this.BuildSortedItems();

        int nall = 0;		// total number of items
        int nfailures = 0;	// number of failures

        double pbar = 0;	// mean value


        for (int i = 0; i < this.GetItemCount(); i++)
        {
            SampleSettings dataItem = this.GetItem(i);

            if (!dataItem.IsInclusive)
            {
                nall += dataItem.Scale;

                if (!dataItem.IsActive)
                    nfailures += dataItem.Scale;

                // With β = 1 the code skips Math.Pow; the sum is the same either way.
                if (this.ShapeParameter == 1.0)
                    pbar += dataItem.Scale * dataItem.Offset;
                else
                    pbar += dataItem.Scale * Math.Pow(dataItem.Offset, this.ShapeParameter);

            }
        }

        if (nall == 0)
            return false;

        // With no failures the divisor is taken as 1. Example: β = 1 with units at 100 and 300
        // hours and one or no failure gives eta = 400.
        if (nfailures == 0)
            nfailures = 1;

        this.CharacteristicLife = Math.Pow(pbar / nfailures, 1.0 / this.ShapeParameter);

        // calculate B life
        if (this.BPercentage > 0 && this.BPercentage < 100)
        {
            // B life solves F(t) = p/100 for the model: t = eta·(-ln(1 - p/100))^(1/β) + gamma.
            // Example: eta 400, β 1 and p 10 give -ln 0.9 ≈ 0.1054, so BLife ≈ 42.1.
            double test = -Math.Log(1 - 0.01 * this.BPercentage);
            if (test > 0 && this.ShapeParameter > 0)
            {
                this.BLife = this.CharacteristicLife * Math.Pow(test, 1.0 / this.ShapeParameter) + this.LocationParameter;
            }
        }

        // unreliability
        if (this.EvaluationTime > this.LocationParameter && this.CharacteristicLife > 0 && this.ShapeParameter > 0)
        {
            // Uses the same model: ((T - gamma)/eta)^β is negated, passed to
            // ValueConverter.OneMinusExp, and scaled by 100 to a percentage.
            double test = Math.Pow((this.EvaluationTime - this.LocationParameter) / this.CharacteristicLife, this.ShapeParameter);
            this.Unreliability = 100 * ValueConverter.OneMinusExp(-test);
        }
        else
        {
            this.Unreliability = 0.0;
        }

        this.CorrelationCoefficient = 0.0;

        // Weibayes is passed even in the exponential case, and that matters: ComputeFitError
        // counts no items for Exponential and would return 0.
        this.FitError = this.ComputeFitError(DistributionType.Weibayes, this.CharacteristicLife, this.ShapeParameter, this.LocationParameter);

        return true;
    }

    public bool FitWeibull()
    {
        // Fits by least squares on the linearised plot x = ln(t - gamma), y = ln ln(1/Start),
        // where y = β·x - β·ln eta. BuildSortedItems must run first because Start comes from it.
        // For ThreeParameterWeibull, gamma is estimated before the regression.
        this.CorrelationCoefficient = 0.0;	// correlation coefficient
        this.FitError = 0.0;	// RMSE estimate
        this.BLife = 0.0;	// Life for B percentage
        this.LocationParameter = 0.0;	// location parameter

        // get and sort data items
        Sorter ranker = this.BuildSortedItems();

        double[] lnBarray;
        double[] lnlnBarray;

        // Step 0: Estimate the location parameter for the 3-parameter Weibull
        if (this.Distribution == DistributionType.ThreeParameterWeibull)
        {
            if (ranker.ItemCount == 0)
                return false;

            lnBarray = new double[ranker.ItemCount];
            lnlnBarray = new double[ranker.ItemCount];

            // Tags are walked in time order, so lnBarray ascends. Only failed items with positive
            // Offset and 0 < Start < 1 are kept, because ln ln(1/Start) is undefined at the ends.
            // LocationParameter is still 0 here, so x is plain ln(Offset).
            int k = 0;

            for (int i = 0; i < ranker.ItemCount; i++)
            {
                int index = ranker.Tags[i].Row;
                SampleSettings dataItem = this.GetItem(index);

                if (!dataItem.IsActive &&
                    dataItem.Offset > 0.0 &&
                    dataItem.Start > 0.0 &&
                    dataItem.Start < 1.0)
                {
                    lnBarray[k] = Math.Log(dataItem.Offset - this.LocationParameter);
                    lnlnBarray[k] = Math.Log(Math.Log(1.0 / dataItem.Start));
                    k++;
                }
            }

            if (k < 2)
                return false;

            // Equal first and last times leave no spread to estimate a curve from.
            if (lnBarray[0] == lnBarray[k - 1])
            {
                return false;
            }

            // init: limiting curvature with a straight line
            double lnMidY = 0.5 * (lnlnBarray[0] + lnlnBarray[k - 1]);

            double lowerMidLnX = 0.0;
            double lowerMidLnY = 0.0;
            double upperMidLnX = 0.0;
            double upperMidLnY = 0.0;

            double dMinT = 0.0;
            double yT0 = 0.0;
            double dMaxT = 0.0;

            for (int i = 0; i < k; i++)
            {
                // In sorted order y grows, so the last assignment here is the highest point below
                // the midpoint. The descending loop below likewise ends on the lowest point above
                // it.
                if (lnlnBarray[i] < lnMidY)
                {
                    lowerMidLnX = lnBarray[i];
                    lowerMidLnY = lnlnBarray[i];
                }
            }

            for (int i = k - 1; i >= 0; i--)
            {
                if (lnlnBarray[i] > lnMidY)
                {
                    upperMidLnX = lnBarray[i];
                    upperMidLnY = lnlnBarray[i];
                }
            }

            // If no two distinct y values straddle the midpoint, dMaxT keeps its initial 0.
            if (upperMidLnY != lowerMidLnY)
            {
                // interpolate lnT at 0.5 sum (lnB)
                double dT = lowerMidLnX + (lnMidY - lowerMidLnY) * (upperMidLnX - lowerMidLnX) / (upperMidLnY - lowerMidLnY);

                dMaxT = Math.Exp(dT);
            }

            dMinT = Math.Exp(lnBarray[0]);
            yT0 = Math.Exp(lnBarray[k - 1]);

            // gamma = t2 - (t3 - t2)(t2 - t1)/((t3 - t2) - (t2 - t1)), written with the signs
            // flipped; test is the denominator, and when it is 0 gamma stays 0. Example: t1 = 10,
            // t2 = 30 and t3 = 100 give test = 50 and gamma = 30 - 70·20/50 = 2.
            double test = yT0 - dMaxT - (dMaxT - dMinT);

            if (test != 0.0)
            {
                // approximate gamma
                this.LocationParameter = dMaxT + ((dMaxT - yT0) * (dMaxT - dMinT)) / test;
            }
        }

        // Step 1: Determination of slope and the characteristic life
        if (this.Distribution != DistributionType.OneParameterWeibull &&
            this.Distribution != DistributionType.TwoParameterWeibull &&
            this.Distribution != DistributionType.ThreeParameterWeibull)
        {
            // Covers distributions outside the three Weibull kinds. With a fixed ShapeParameter it
            // sets eta = (Σ Scale·t^β / Σ Scale)^(1/β) over failed items only, without regression;
            // an empty sum divides by 1.
            if (this.ShapeParameter <= 0.0)
                return false;

            double sum0 = 0.0;
            double sum1 = 0.0;

            for (int i = 0; i < ranker.ItemCount; i++)
            {
                int index = ranker.Tags[i].Row;
                SampleSettings dataItem = this.GetItem(index);

                if (!dataItem.IsActive)
                {
                    sum0 += dataItem.Scale;

                    double test = Math.Pow(dataItem.Offset, this.ShapeParameter);

                    sum1 += dataItem.Scale * test;
                }
            }

            if (sum0 == 0.0)
                sum0 = 1.0;

            this.CharacteristicLife = Math.Pow(sum1 / sum0, 1.0 / this.ShapeParameter);
        }
        else
        {
            // Step 2: Least square fit for estimation of beta and eta

            if (ranker.ItemCount == 0)
                return false;

            lnBarray = new double[ranker.ItemCount];
            lnlnBarray = new double[ranker.ItemCount];

            int k = 0;

            for (int i = 0; i < ranker.ItemCount; i++)
            {
                int index = ranker.Tags[i].Row;
                SampleSettings dataItem = this.GetItem(index);

                // Offset must exceed LocationParameter so that ln(t - gamma) is defined. Points at
                // or below the estimated gamma are dropped, which can leave fewer than two.
                if (!dataItem.IsActive &&
                    dataItem.Offset > this.LocationParameter &&
                    dataItem.Start > 0.0 &&
                    dataItem.Start < 1.0)
                {
                    lnBarray[k] = Math.Log(dataItem.Offset - this.LocationParameter);
                    lnlnBarray[k] = Math.Log(Math.Log(1.0 / dataItem.Start));
                    k++;
                }
            }

            if (k < 2)
            {
                return false;
            }

            // For OneParameterWeibull the slope stays at the current ShapeParameter and only the
            // intercept is fitted, which leaves CorrelationCoefficient at 0. Otherwise both come
            // from ordinary least squares.
            double bestSlope = this.ShapeParameter;

            Measurements dataItemAndSlope;

            if (this.Distribution == DistributionType.OneParameterWeibull)
                dataItemAndSlope = FitFixedSlopeRegression(k, lnBarray, lnlnBarray, bestSlope);
            else
                dataItemAndSlope = FitLinearRegression(k, lnBarray, lnlnBarray);

            // Measurements carries the fit as Low = slope (β), High = intercept and Mid =
            // correlation.
            this.CorrelationCoefficient = dataItemAndSlope.Mid;
            this.ShapeParameter = dataItemAndSlope.Low;

            // The intercept is -β·ln eta, so eta = exp(-intercept/β). Example: slope 2 and
            // intercept -9.21 give eta = exp(4.605) ≈ 100.
            if (dataItemAndSlope.Low != 0.0)
            {
                this.CharacteristicLife = Math.Exp(-dataItemAndSlope.High / dataItemAndSlope.Low);
            }
            else
            {
                this.CharacteristicLife = 0.0;
            }
        }

        // Step 3: Calculate the percentile of failures

        if (this.BPercentage > 0 && this.BPercentage < 100)
        {
            // Same B life and unreliability formulas as FitWithBeta, with the fitted gamma added
            // back so results are on the original time scale.
            double test = -Math.Log(1 - 0.01 * this.BPercentage);

            if (test > 0 && this.ShapeParameter > 0)
            {
                this.BLife = this.CharacteristicLife * Math.Pow(test, 1.0 / this.ShapeParameter) + this.LocationParameter;
            }
        }

        // Calculate unreliability for specified time

        if (this.EvaluationTime > this.LocationParameter && this.CharacteristicLife > 0 && this.ShapeParameter > 0)
        {
            double test = Math.Pow((this.EvaluationTime - this.LocationParameter) / this.CharacteristicLife, this.ShapeParameter);
            this.Unreliability = 100 * ValueConverter.OneMinusExp(-test);
        }
        else
        {
            this.Unreliability = 0.0;
        }

        // Step 4: Estimate the RMS goodness-of-fit

        this.FitError = this.ComputeFitError(this.Distribution, this.CharacteristicLife, this.ShapeParameter, this.LocationParameter);

        return true;
    }

    public static Measurements FitLinearRegression(int count, double[] x, double[] y)
    {
        // Ordinary least squares of y on x over the first count entries. Slope (Low) = (nΣxy -
        // ΣxΣy)/(nΣx² - (Σx)²), intercept (High) = (ΣyΣx² - ΣxΣxy)/(same), and Mid is Pearson r.
        // Example: points (0,1) and (1,3) give slope 2 and intercept 1. With count below 2 or all
        // x equal, the result is returned without these being set.
        Measurements result = new Measurements();

        if (count >= 2)
        {
            double sumX = 0.0;
            double sumY = 0.0;
            double sumXX = 0.0;
            double sumYY = 0.0;
            double sumXY = 0.0;

            for (int i = 0; i < count; i++)
            {
                sumX += x[i];

                sumY += y[i];

                sumXX += x[i] * x[i];

                sumYY += y[i] * y[i];

                sumXY += x[i] * y[i];
            }

            double denominator = count * sumXX - sumX * sumX;

            if (denominator != 0.0)
            {
                result.High = (sumY * sumXX - sumX * sumXY) / denominator;

                result.Low = (count * sumXY - sumX * sumY) / denominator;

                result.Mid = 0.0;

                // r's denominator also needs spread in y; when all y are equal it is 0 and Mid
                // stays 0.
                denominator = (count * sumXX - sumX * sumX) * (count * sumYY - sumY * sumY);

                if (denominator > 0.0)
                {
                    result.Mid = (count * sumXY - sumX * sumY) / Math.Sqrt(denominator);
                }
            }
        }

        return result;
    }

    public static Measurements FitFixedSlopeRegression(int count, double[] x, double[] y, double slope)
    {
        // With the slope fixed, the least-squares intercept is mean(y) - slope·mean(x); Mid stays
        // 0 because no correlation is computed. Example: Σx = 3, Σy = 1, count 2 and slope 2 give
        // High = (1 - 6)/2 = -2.5.
        Measurements result = new Measurements();

        if (count >= 2)
        {
            double sumX = 0.0;
            double sumY = 0.0;
            for (int i = 0; i < count; i++)
            {
                sumX += x[i];
                sumY += y[i];
            }
            result.High = (sumY - sumX * slope) / count;
            result.Low = slope;
            result.Mid = 0.0;
        }


        return result;
    }

    public double ComputeFitError(DistributionType calcMethod, double Eta, double Beta, double Gamma)
    {
        // Root mean square difference between each failed, ranked item's Start and the model
        // reliability exp(-((t - Gamma)/Eta)^Beta), where the model value is 1 at t ≤ Gamma. An
        // Exponential calcMethod matches no branch and returns 0, as does a set with no failed
        // items. Example: differences 0.03 and 0.04 give sqrt((0.0009 + 0.0016)/2) ≈ 0.035.
        int number_of_items = 0;    // number of items
        double RMSE = 0.0;

        for (int i = 0; i < this.GetItemCount(); i++)
        {
            SampleSettings dataItem = this.GetItem(i);

            if ((!dataItem.IsInclusive) && (!dataItem.IsActive)) // if data item is included and not suspended
            {
                if (calcMethod == DistributionType.OneParameterWeibull ||
                    calcMethod == DistributionType.TwoParameterWeibull ||
                    calcMethod == DistributionType.ThreeParameterWeibull ||
                    calcMethod == DistributionType.Weibayes)
                {
                    double theo_percentile_y;
                    double dataPoint = dataItem.Offset;

                    if (dataPoint > Gamma)
                    {
                        double percentile_res;
                        percentile_res = Math.Pow((dataPoint - Gamma) / Eta, Beta);
                        theo_percentile_y = Math.Exp(-percentile_res);
                    }
                    else
                    {
                        theo_percentile_y = 1;
                    }

                    RMSE += (dataItem.Start - theo_percentile_y) * (dataItem.Start - theo_percentile_y);
                    number_of_items++;
                }
            }
        }

        if (number_of_items == 0)
        {
            return RMSE;
        }

        RMSE = RMSE / (double)number_of_items;

        // The sum of squares can't be negative, so the else branch only covers an exact zero.
        if (RMSE > 0.0)
        {
            RMSE = Math.Sqrt(RMSE);
        }
        else
        {
            RMSE = 0.0;
        }

        return RMSE;
    }

}
#pragma warning restore CS1591
