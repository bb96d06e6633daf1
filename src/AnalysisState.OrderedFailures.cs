/*
 * Evaluates groups of events that count only when all members are failed, sometimes in a required
 * order, and returns a MinMaxRange with a probability in Minimum and a frequency in Maximum.
 * CalculateTripleEvaluation steps a discrete-time Markov model of three periodically tested
 * members through the longest test interval, using SurvivalFactor, PairCorrelationTerm and
 * TripleCorrelationTerm as step averages for the frequency. ComputeOrderedBasket runs through
 * every ordering of up to ten members from GetPermutation, drops orderings that break a member's
 * position rule, and sums a per-order product. When every member qualifies, it hands the whole
 * group to ComputeMixedBasket, which turns member probabilities into rates and has
 * IntegrateRungeKutta solve a chain that completes only through failures in the given order. All
 * methods are static and work only from their arguments and locals.
 */
using System;

internal partial class AnalysisState
{
    /// <summary>
    /// Computes the mean of three periodically tested members over the longest test cycle. Minimum
    /// receives the time-averaged probability that all three are failed, and Maximum the mean
    /// failure frequency per step. mode 0 reads fault-tree switches and any other mode reads RBD
    /// blocks.
    /// </summary>
    public static MinMaxRange CalculateTripleEvaluation(FaultTreeModel model, BasketDefinition basket, AnalysisState.SearchMode mode)
    {
        // The result is marked set from the start, so the early returns for a zero rate or a zero
        // time step report a set result whose Minimum and Maximum were never assigned in this
        // method; only the oversized-cycle return clears IsSet.
        MinMaxRange result = new MinMaxRange();
        result.IsSet = true;
        // Per-member arrays indexed 0 to 2 in basket order: fail and survive hold one-step
        // probabilities, rate holds the constant failure rate, and intervals holds the test
        // interval Tau. A member that is skipped below keeps rate 0, which later makes the method
        // return before any stepping.
        double[] fail = new double[3];
        double[] survive = new double[3];
        double[] rate = new double[3];
        double[] intervals = new double[3];
        bool immediateRepair = false;
        // One flag per failure order, named by member indices in order of failure, so order120
        // means member 1 fails first, then 2, then 0. All start allowed, and each member's
        // SequenceMiddle can only clear flags, so rules from different members intersect. If two
        // members both demand first place, no flag survives.
        bool order012 = true;
        bool order021 = true;
        bool order102 = true;
        bool order120 = true;
        bool order201 = true;
        bool order210 = true;
        int gateIndex;
        FaultTreeNode node;
        EventData memory;
        RuleGroup failureModel;
        int blockIndex;
        BlockGroup block;
        ComponentRecord rbdBlock;
        RuleGroup blockFailureModel;
        // Mode 0 walks fault-tree pseudo events. The else branch applies the identical rate,
        // interval, SequenceEnd and SequenceMiddle handling to RBD blocks once their failure model
        // is found.
        if (mode == 0)
        {
            for (gateIndex = 0; gateIndex < 3; gateIndex++)
            {
                // Only the first three entries of basket.Indices are read, so the basket must hold
                // at least three.
                node = model.GetPseudoEvent(basket.Indices[gateIndex]);
                // Only events with Kind 0 and Outcome 0 supply data. Any other event leaves that
                // member's rate at 0, which ends the calculation at the zero-rate return below.
                if (node.Kind == 0 && node.Outcome == 0)
                {
                    memory = model.GetPrimaryEvent(node.OwnerIndex);
                    // A ParentIndex of -1 means the primary event has no failure model, which
                    // likewise leaves the rate at 0.
                    if (memory.ParentIndex != -1)
                    {
                        failureModel = model.GetFailureModel(memory.ParentIndex);
                        rate[gateIndex] = failureModel.Settings.FailureRate;
                        // Tau is the member's test interval in time units, converted to a whole
                        // number of steps further down.
                        intervals[gateIndex] = failureModel.Settings.Tau;
                        // Immediate repair is switched on if any one of the three members has
                        // SequenceEnd == 0.
                        if (gateIndex == 0 && failureModel.Settings.SequenceEnd == 0)
                        {
                            immediateRepair = true;
                        }
                        else if (gateIndex == 1 && failureModel.Settings.SequenceEnd == 0)
                        {
                            immediateRepair = true;
                        }
                        else if (gateIndex == 2 && failureModel.Settings.SequenceEnd == 0)
                        {
                            immediateRepair = true;
                        }
                        // Worked example: SequenceMiddle = 2 on member 0 makes the first and third
                        // tests true (2 > 0 and not 1, not 3) and clears order012, order021,
                        // order120 and order210. That leaves order102 and order201, where member 0
                        // fails second. SequenceMiddle = -2 clears only order102 and order201.
                        // Values above 3 clear every order, and values below -3 clear none.
                        if (gateIndex == 0 && failureModel.Settings.SequenceMiddle != 0)
                        {
                            // Order setting SequenceMiddle on this member: 0 places no restriction. A
                            // positive k keeps only the orders where this member fails k-th. A
                            // negative -k removes the orders where it fails k-th. The flags
                            // cleared here are the orders that start with member 0, which is
                            // position 1.
                            if (failureModel.Settings.SequenceMiddle == -1 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 1))
                            {
                                order012 = false;
                                order021 = false;
                            }
                            if (failureModel.Settings.SequenceMiddle == -2 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 2))
                            {
                                order102 = false;
                                order201 = false;
                            }
                            if (failureModel.Settings.SequenceMiddle == -3 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 3))
                            {
                                order120 = false;
                                order210 = false;
                            }
                        }
                        else if (gateIndex == 1 && failureModel.Settings.SequenceMiddle != 0)
                        {
                            // Same rule for member 1. order102 and order120 have it first,
                            // order012 and order210 have it second, and order021 and order201 have
                            // it third.
                            if (failureModel.Settings.SequenceMiddle == -1 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 1))
                            {
                                order102 = false;
                                order120 = false;
                            }
                            if (failureModel.Settings.SequenceMiddle == -2 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 2))
                            {
                                order012 = false;
                                order210 = false;
                            }
                            if (failureModel.Settings.SequenceMiddle == -3 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 3))
                            {
                                order021 = false;
                                order201 = false;
                            }
                        }
                        else if (gateIndex == 2 && failureModel.Settings.SequenceMiddle != 0)
                        {
                            // Same rule for member 2. order201 and order210 have it first,
                            // order021 and order120 have it second, and order012 and order102 have
                            // it third.
                            if (failureModel.Settings.SequenceMiddle == -1 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 1))
                            {
                                order201 = false;
                                order210 = false;
                            }
                            if (failureModel.Settings.SequenceMiddle == -2 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 2))
                            {
                                order021 = false;
                                order120 = false;
                            }
                            if (failureModel.Settings.SequenceMiddle == -3 || (failureModel.Settings.SequenceMiddle > 0 && failureModel.Settings.SequenceMiddle != 3))
                            {
                                order012 = false;
                                order102 = false;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // RBD path: a block is used only when its Kind is 0 and its component record has an
            // Index other than -1; otherwise that member's rate stays 0.
            for (blockIndex = 0; blockIndex < 3; blockIndex++)
            {
                block = model.GetRbdPseudoEvent(basket.Indices[blockIndex]);
                if (block.Kind == 0)
                {
                    // block.Index selects the component record, and the record's own Index then
                    // selects the failure model.
                    rbdBlock = model.GetRbdBlock(block.Index);
                    if (rbdBlock.Index != -1)
                    {
                        blockFailureModel = model.GetFailureModel(rbdBlock.Index);
                        rate[blockIndex] = blockFailureModel.Settings.FailureRate;
                        intervals[blockIndex] = blockFailureModel.Settings.Tau;
                        if (blockIndex == 0 && blockFailureModel.Settings.SequenceEnd == 0)
                        {
                            immediateRepair = true;
                        }
                        else if (blockIndex == 1 && blockFailureModel.Settings.SequenceEnd == 0)
                        {
                            immediateRepair = true;
                        }
                        else if (blockIndex == 2 && blockFailureModel.Settings.SequenceEnd == 0)
                        {
                            immediateRepair = true;
                        }
                        // Same SequenceMiddle rule and the same order-to-position table as the
                        // fault-tree branch above.
                        if (blockIndex == 0 && blockFailureModel.Settings.SequenceMiddle != 0)
                        {
                            if (blockFailureModel.Settings.SequenceMiddle == -1 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 1))
                            {
                                order012 = false;
                                order021 = false;
                            }
                            if (blockFailureModel.Settings.SequenceMiddle == -2 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 2))
                            {
                                order102 = false;
                                order201 = false;
                            }
                            if (blockFailureModel.Settings.SequenceMiddle == -3 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 3))
                            {
                                order120 = false;
                                order210 = false;
                            }
                        }
                        else if (blockIndex == 1 && blockFailureModel.Settings.SequenceMiddle != 0)
                        {
                            if (blockFailureModel.Settings.SequenceMiddle == -1 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 1))
                            {
                                order102 = false;
                                order120 = false;
                            }
                            if (blockFailureModel.Settings.SequenceMiddle == -2 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 2))
                            {
                                order012 = false;
                                order210 = false;
                            }
                            if (blockFailureModel.Settings.SequenceMiddle == -3 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 3))
                            {
                                order021 = false;
                                order201 = false;
                            }
                        }
                        else if (blockIndex == 2 && blockFailureModel.Settings.SequenceMiddle != 0)
                        {
                            if (blockFailureModel.Settings.SequenceMiddle == -1 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 1))
                            {
                                order201 = false;
                                order210 = false;
                            }
                            if (blockFailureModel.Settings.SequenceMiddle == -2 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 2))
                            {
                                order021 = false;
                                order120 = false;
                            }
                            if (blockFailureModel.Settings.SequenceMiddle == -3 || (blockFailureModel.Settings.SequenceMiddle > 0 && blockFailureModel.Settings.SequenceMiddle != 3))
                            {
                                order012 = false;
                                order102 = false;
                            }
                        }
                    }
                }
            }
        }
        // A zero rate for any member returns straight away, before any stepping.
        for (int rateIndex = 0; rateIndex < 3; rateIndex++)
        {
            // This also catches a member skipped in the loops above for lacking data, because its
            // rate was never assigned and is still 0.
            if (rate[rateIndex] == 0d)
            {
                return result;
            }
        }
        // model.Height is the length of one time step; every fail, survive and averaged term below
        // is for one step of this size.
        double timeStep = model.Height;
        if (timeStep == 0d)
        {
            return result;
        }
        // The relative slack of 1e-07 stops a test interval that is an exact multiple of the step
        // from being floored one step short by rounding. For example, 0.3 / 0.1 evaluates to
        // 2.9999999999999996, which would truncate to 2 instead of 3.
        int steps0 = (int)((intervals[0] + intervals[0] * 1e-07) / timeStep);
        int steps1 = (int)((intervals[1] + intervals[1] * 1e-07) / timeStep);
        int steps2 = (int)((intervals[2] + intervals[2] * 1e-07) / timeStep);
        if (steps0 < 1)
        {
            steps0 = 1;
        }
        if (steps1 < 1)
        {
            steps1 = 1;
        }
        if (steps2 < 1)
        {
            steps2 = 1;
        }
        // totalSteps is the largest of the three step counts, so the averaging window is one full
        // interval of the slowest-tested member, not a common multiple of all three. Faster
        // members are tested several times within it and may end part-way through their own cycle.
        int totalSteps = steps0;
        if (steps1 > totalSteps)
        {
            totalSteps = steps1;
        }
        if (steps2 > totalSteps)
        {
            totalSteps = steps2;
        }
        // Cycles longer than 200000 steps are refused, and IsSet is cleared to mark that no result
        // is available.
        if (totalSteps > 200000)
        {
            result.IsSet = false;
            return result;
        }
        // Eight unordered states: none failed, one failed (pFailed0 to pFailed2), two failed
        // (pFailed01, pFailed02, pFailed12) and all failed. All mass starts in pNone, so the
        // average covers a cycle that begins with every member working.
        double pNone = 1d;
        double pFailed0 = 0d;
        double pFailed1 = 0d;
        double pFailed2 = 0d;
        double pFailed01 = 0d;
        double pFailed02 = 0d;
        double pFailed12 = 0d;
        double pFailedAll = 0d;
        // Ordered states, stepped only when some order is excluded: pXThenY means X failed before
        // Y with the third member working, and p012 through p210 mean all three failed in that
        // order.
        double p0Then1 = 0d;
        double p1Then0 = 0d;
        double p0Then2 = 0d;
        double p2Then0 = 0d;
        double p1Then2 = 0d;
        double p2Then1 = 0d;
        double p012 = 0d;
        double p102 = 0d;
        double p021 = 0d;
        double p201 = 0d;
        double p120 = 0d;
        double p210 = 0d;
        // Running sums in which each term is weighted by the number of steps it stands for; both
        // are divided by totalSteps at the end.
        double unavailabilitySum = 0d;
        double frequencySum = 0d;
        // Steps since each member's last test; a member is tested when its counter reaches its own
        // step count.
        int sinceTest0 = 0;
        int sinceTest1 = 0;
        int sinceTest2 = 0;
        // fail and survive are computed once, since the rates and the step length stay fixed for
        // the whole run.
        fail[0] = ValueConverter.OneMinusExp(-rate[0] * timeStep);
        fail[1] = ValueConverter.OneMinusExp(-rate[1] * timeStep);
        fail[2] = ValueConverter.OneMinusExp(-rate[2] * timeStep);
        survive[0] = System.Math.Exp(-rate[0] * timeStep);
        survive[1] = System.Math.Exp(-rate[1] * timeStep);
        survive[2] = System.Math.Exp(-rate[2] * timeStep);
        // factor, pair and triple are averages over one step, starting with the members working,
        // of the probability that member i, both members of a pair, or all three have failed by
        // each moment. Example: rate 0.001 and step 1 give factor0 of about 0.0005.
        double factor0 = AnalysisState.SurvivalFactor(rate[0], timeStep);
        double factor1 = AnalysisState.SurvivalFactor(rate[1], timeStep);
        double factor2 = AnalysisState.SurvivalFactor(rate[2], timeStep);
        double pair01 = AnalysisState.PairCorrelationTerm(rate[0], rate[1], timeStep);
        double pair02 = AnalysisState.PairCorrelationTerm(rate[0], rate[2], timeStep);
        double pair12 = AnalysisState.PairCorrelationTerm(rate[1], rate[2], timeStep);
        double triple = AnalysisState.TripleCorrelationTerm(rate[0], rate[1], rate[2], timeStep);
        // The ordered next-step values are declared outside the loop, so when restrictedOrder is
        // false they keep their initial 0 for the whole run.
        double next0Then1 = 0d;
        double next1Then0 = 0d;
        double next0Then2 = 0d;
        double next2Then0 = 0d;
        double next1Then2 = 0d;
        double next2Then1 = 0d;
        double next012 = 0d;
        double next102 = 0d;
        double next201 = 0d;
        double next210 = 0d;
        double next021 = 0d;
        double next120 = 0d;
        // Per-order rates of entering all-failed, filled only when restrictedOrder is true.
        double freq012 = 0d;
        double freq102 = 0d;
        double freq201 = 0d;
        double freq210 = 0d;
        double freq021 = 0d;
        double freq120 = 0d;
        // restrictedOrder stays true if any of the six failure orders has been excluded.
        bool restrictedOrder = true;
        if (order012)
        {
            if (order021)
            {
                if (order102)
                {
                    if (order120)
                    {
                        if (order201)
                        {
                            if (order210)
                            {
                                // With every order allowed, the ordered bookkeeping is skipped and
                                // the cheaper unordered sums are used instead.
                                restrictedOrder = false;
                            }
                        }
                    }
                }
            }
        }
        if (totalSteps > 0)
        {
            // Starting at -1 means the first step, and the first step after any test, never
            // fast-forwards: the relative change is then at least 1, far above the tolerance.
            double previousAllFailed = -1d;
            // The tolerance shrinks with the window; 1000 total steps give 1e-6, so longer cycles
            // need a flatter curve before steps are skipped.
            double tolerance = 0.001 / totalSteps;
            // stepIndex counts simulated steps, including skipped ones. It equals the counter of
            // the member with the longest interval, which is not reset before the loop ends, so a
            // jump cannot carry stepIndex past totalSteps.
            int stepIndex = 0;
            do
            {
                // One-step transition of the 8 unordered states. Each member fails within the step
                // with probability fail[i] and survives with survive[i] = 1 - fail[i],
                // independently of the others.
                double next0 = pNone * fail[0] * survive[1] * survive[2] + pFailed0 * survive[1] * survive[2];
                double next1 = pNone * fail[1] * survive[0] * survive[2] + pFailed1 * survive[0] * survive[2];
                double next2 = pNone * fail[2] * survive[0] * survive[1] + pFailed2 * survive[0] * survive[1];
                // The pNone factor is s2(1 - s0)(1 - s1) written out, which equals fail[0] *
                // fail[1] * survive[2]: both members of the pair fail within the step while the
                // third survives. next02 and next12 expand the same way.
                double next01 = pNone * (survive[0] * survive[1] * survive[2] - survive[0] * survive[2] - survive[1] * survive[2] + survive[2]) + pFailed0 * survive[2] * fail[1] + pFailed1 * survive[2] * fail[0] + pFailed01 * survive[2];
                double next02 = pNone * (survive[0] * survive[1] * survive[2] - survive[0] * survive[1] - survive[1] * survive[2] + survive[1]) + pFailed0 * survive[1] * fail[2] + pFailed2 * survive[1] * fail[0] + pFailed02 * survive[1];
                double next12 = pNone * (survive[0] * survive[1] * survive[2] - survive[0] * survive[1] - survive[0] * survive[2] + survive[0]) + pFailed1 * survive[0] * fail[2] + pFailed2 * survive[0] * fail[1] + pFailed12 * survive[0];
                // Nothing leaves pFailedAll during a step, so it is carried over whole. It empties
                // only through immediate repair or a test.
                double nextAll = pNone * fail[0] * fail[1] * fail[2] + pFailed0 * fail[1] * fail[2] + pFailed1 * fail[0] * fail[2] + pFailed2 * fail[0] * fail[1] + pFailed01 * fail[2] + pFailed02 * fail[1] + pFailed12 * fail[0] + pFailedAll;
                // pNone is kept as the complement so that the eight states always sum to 1 despite
                // rounding.
                double nextNone = 1d - next0 - next1 - next2 - next01 - next02 - next12 - nextAll;
                // The ordered-sequence states are stepped only when some order is excluded.
                // Otherwise the plain all-failed state and its frequency are used. nX and pXThenY
                // hold the probability of those members failed in that order, with the others
                // working.
                if (restrictedOrder)
                {
                    // Pair orders: the pNone term is pNone * survive[2] times the chance that
                    // member 0 fails before member 1 with both inside the step. For exponential
                    // lifetimes, the chance that member 1 fails first within the step is
                    // rate1/(rate0+rate1) * (1 - survive0*survive1), which is subtracted. pFailed0
                    // adds member 1 failing, and p0Then1 carries over while member 2 survives. The
                    // other five lines permute the indices.
                    next0Then1 = pNone * (survive[2] - survive[1] * survive[2]) - rate[1] * pNone * (survive[2] - survive[0] * survive[1] * survive[2]) / (rate[0] + rate[1]) + pFailed0 * (survive[2] - survive[1] * survive[2]) + p0Then1 * survive[2];
                    next1Then0 = pNone * (survive[2] - survive[0] * survive[2]) - rate[0] * pNone * (survive[2] - survive[0] * survive[1] * survive[2]) / (rate[0] + rate[1]) + pFailed1 * (survive[2] - survive[0] * survive[2]) + p1Then0 * survive[2];
                    next0Then2 = pNone * (survive[1] - survive[1] * survive[2]) - rate[2] * pNone * (survive[1] - survive[0] * survive[1] * survive[2]) / (rate[0] + rate[2]) + pFailed0 * (survive[1] - survive[1] * survive[2]) + p0Then2 * survive[1];
                    next2Then0 = pNone * (survive[1] - survive[0] * survive[1]) - rate[0] * pNone * (survive[1] - survive[0] * survive[1] * survive[2]) / (rate[0] + rate[2]) + pFailed2 * (survive[1] - survive[0] * survive[1]) + p2Then0 * survive[1];
                    next1Then2 = pNone * (survive[0] - survive[0] * survive[2]) - rate[2] * pNone * (survive[0] - survive[0] * survive[1] * survive[2]) / (rate[1] + rate[2]) + pFailed1 * (survive[0] - survive[0] * survive[2]) + p1Then2 * survive[0];
                    next2Then1 = pNone * (survive[0] - survive[0] * survive[1]) - rate[1] * pNone * (survive[0] - survive[0] * survive[1] * survive[2]) / (rate[1] + rate[2]) + pFailed2 * (survive[0] - survive[0] * survive[1]) + p2Then1 * survive[0];
                    // Three-member orders: next012 gathers mass from pNone (0, 1 and 2 all fail
                    // within the step in that order), from pFailed0 (1 then 2 fail), and from
                    // p0Then1 (2 fails). It also keeps p012, which stays until a test or repair
                    // clears it. The divisions by sums of rates come from the same
                    // competing-exponential terms as the pair orders.
                    next012 = pNone * fail[2] - pNone * rate[2] * (fail[1] + fail[2] - fail[1] * fail[2]) / (rate[1] + rate[2]) - pNone * rate[1] * fail[2] / (rate[0] + rate[1]) + pNone * rate[1] * rate[2] * (fail[0] + fail[1] + fail[2] - fail[0] * fail[1] - fail[0] * fail[2] - fail[1] * fail[2] + fail[0] * fail[1] * fail[2]) / ((rate[0] + rate[1]) * (rate[0] + rate[1] + rate[2])) + pFailed0 * fail[2] - pFailed0 * rate[2] * (fail[1] + fail[2] - fail[1] * fail[2]) / (rate[1] + rate[2]) + p0Then1 * fail[2] + p012;
                    next102 = pNone * fail[2] - pNone * rate[2] * (fail[0] + fail[2] - fail[0] * fail[2]) / (rate[0] + rate[2]) - pNone * rate[0] * fail[2] / (rate[0] + rate[1]) + pNone * rate[0] * rate[2] * (fail[0] + fail[1] + fail[2] - fail[0] * fail[1] - fail[0] * fail[2] - fail[1] * fail[2] + fail[0] * fail[1] * fail[2]) / ((rate[0] + rate[1]) * (rate[0] + rate[1] + rate[2])) + pFailed1 * fail[2] - pFailed1 * rate[2] * (fail[0] + fail[2] - fail[0] * fail[2]) / (rate[0] + rate[2]) + p1Then0 * fail[2] + p102;
                    next201 = pNone * fail[1] - pNone * rate[1] * (fail[0] + fail[1] - fail[0] * fail[1]) / (rate[0] + rate[1]) - pNone * rate[0] * fail[1] / (rate[0] + rate[2]) + pNone * rate[0] * rate[1] * (fail[0] + fail[2] + fail[1] - fail[0] * fail[1] - fail[0] * fail[2] - fail[1] * fail[2] + fail[0] * fail[1] * fail[2]) / ((rate[0] + rate[2]) * (rate[0] + rate[1] + rate[2])) + pFailed2 * fail[1] - pFailed2 * rate[1] * (fail[0] + fail[1] - fail[0] * fail[1]) / (rate[0] + rate[1]) + p2Then0 * fail[1] + p201;
                    next210 = pNone * fail[0] - pNone * rate[0] * (fail[0] + fail[1] - fail[0] * fail[1]) / (rate[0] + rate[1]) - pNone * rate[1] * fail[0] / (rate[1] + rate[2]) + pNone * rate[0] * rate[1] * (fail[0] + fail[2] + fail[1] - fail[0] * fail[1] - fail[0] * fail[2] - fail[1] * fail[2] + fail[0] * fail[1] * fail[2]) / ((rate[1] + rate[2]) * (rate[0] + rate[1] + rate[2])) + pFailed2 * fail[0] - pFailed2 * rate[0] * (fail[0] + fail[1] - fail[0] * fail[1]) / (rate[0] + rate[1]) + p2Then1 * fail[0] + p210;
                    next021 = pNone * fail[1] - pNone * rate[1] * (fail[1] + fail[2] - fail[1] * fail[2]) / (rate[1] + rate[2]) - pNone * rate[2] * fail[1] / (rate[0] + rate[2]) + pNone * rate[1] * rate[2] * (fail[0] + fail[1] + fail[2] - fail[0] * fail[1] - fail[0] * fail[2] - fail[1] * fail[2] + fail[0] * fail[1] * fail[2]) / ((rate[0] + rate[2]) * (rate[0] + rate[1] + rate[2])) + pFailed0 * fail[1] - pFailed0 * rate[1] * (fail[1] + fail[2] - fail[1] * fail[2]) / (rate[1] + rate[2]) + p0Then2 * fail[1] + p021;
                    next120 = pNone * fail[0] - pNone * rate[0] * (fail[0] + fail[2] - fail[0] * fail[2]) / (rate[0] + rate[2]) - pNone * rate[2] * fail[0] / (rate[1] + rate[2]) + pNone * rate[0] * rate[2] * (fail[0] + fail[1] + fail[2] - fail[0] * fail[1] - fail[0] * fail[2] - fail[1] * fail[2] + fail[0] * fail[1] * fail[2]) / ((rate[1] + rate[2]) * (rate[0] + rate[1] + rate[2])) + pFailed1 * fail[0] - pFailed1 * rate[0] * (fail[0] + fail[2] - fail[0] * fail[2]) / (rate[0] + rate[2]) + p1Then2 * fail[0] + p120;
                    // freq012 is the rate of entering all-failed in order 0, 1, 2 during the step.
                    // The p0Then1 term is rate[2] times 1 - factor2, the step-averaged chance that
                    // member 2 is still working. The other terms apply the same idea where members
                    // 1 and 2 must both still fail inside the step.
                    freq012 = pNone * rate[2] * (factor1 - pair12) + pNone * rate[1] * rate[2] * (pair01 + pair02 + pair12 - factor0 - factor1 - triple) / (rate[0] + rate[1]) + pFailed0 * rate[2] * (factor1 - pair12) + p0Then1 * rate[2] * (1d - factor2);
                    freq102 = pNone * rate[2] * (factor0 - pair02) + pNone * rate[0] * rate[2] * (pair01 + pair02 + pair12 - factor0 - factor1 - triple) / (rate[0] + rate[1]) + pFailed1 * rate[2] * (factor0 - pair02) + p1Then0 * rate[2] * (1d - factor2);
                    freq201 = pNone * rate[1] * (factor0 - pair01) + pNone * rate[0] * rate[1] * (pair01 + pair02 + pair12 - factor0 - factor2 - triple) / (rate[0] + rate[2]) + pFailed2 * rate[1] * (factor0 - pair01) + p2Then0 * rate[1] * (1d - factor1);
                    freq210 = pNone * rate[0] * (factor1 - pair01) + pNone * rate[0] * rate[1] * (pair01 + pair02 + pair12 - factor1 - factor2 - triple) / (rate[1] + rate[2]) + pFailed2 * rate[0] * (factor1 - pair01) + p2Then1 * rate[0] * (1d - factor0);
                    freq021 = pNone * rate[1] * (factor2 - pair12) + pNone * rate[1] * rate[2] * (pair01 + pair02 + pair12 - factor0 - factor2 - triple) / (rate[0] + rate[2]) + pFailed0 * rate[1] * (factor2 - pair12) + p0Then2 * rate[1] * (1d - factor1);
                    freq120 = pNone * rate[0] * (factor2 - pair02) + pNone * rate[0] * rate[2] * (pair01 + pair02 + pair12 - factor1 - factor2 - triple) / (rate[1] + rate[2]) + pFailed1 * rate[0] * (factor2 - pair02) + p1Then2 * rate[0] * (1d - factor0);
                }
                // Expected number of transitions into all-failed during the step, from each
                // partially failed state. factor, pair and triple are the step-averaged survival
                // terms below.
                double allFailedFrequency = pNone * (rate[0] * pair12 + rate[1] * pair02 + rate[2] * pair01 - (rate[0] + rate[1] + rate[2]) * triple) + pFailed0 * (rate[1] * factor2 + rate[2] * factor1 - (rate[1] + rate[2]) * pair12) + pFailed1 * (rate[0] * factor2 + rate[2] * factor0 - (rate[0] + rate[2]) * pair02) + pFailed2 * (rate[0] * factor1 + rate[1] * factor0 - (rate[0] + rate[1]) * pair01) + pFailed01 * rate[2] * (1d - factor2) + pFailed02 * rate[1] * (1d - factor1) + pFailed12 * rate[0] * (1d - factor0);
                // stepCount is how many steps this iteration stands for: 1 normally, or the whole
                // gap to the next test when fast-forwarding.
                int stepCount = 1;
                // remainingSteps is the smallest gap to any member's next test. It is at least 1,
                // since each counter is reset to 0 as soon as it reaches its step count.
                int remainingSteps = steps0 - sinceTest0;
                if (steps1 - sinceTest1 < remainingSteps)
                {
                    remainingSteps = steps1 - sinceTest1;
                }
                if (steps2 - sinceTest2 < remainingSteps)
                {
                    remainingSteps = steps2 - sinceTest2;
                }
                // Fast-forward: once the all-failed probability changes by less than
                // 0.001/totalSteps relative per step, the remaining steps up to the next test are
                // charged at this step's values in one go. The test that is tracked is the nearest
                // upcoming test of any member. Tests
                // reset previousAllFailed to -1, so a jump never spans a test.
                if (remainingSteps > 0 && nextAll > 0d && System.Math.Abs(nextAll - previousAllFailed) / nextAll < tolerance)
                {
                    stepCount = remainingSteps;
                }
                // Unordered case: unavailability is the all-failed probability at the end of the
                // step, and frequency is the unordered entry rate. Ordered case: only allowed
                // orders contribute, so when every flag is cleared both sums stay 0 while IsSet
                // stays true.
                if (!restrictedOrder)
                {
                    unavailabilitySum += stepCount * nextAll;
                    frequencySum += stepCount * allFailedFrequency;
                }
                else
                {
                    if (order012)
                    {
                        unavailabilitySum += stepCount * next012;
                    }
                    if (order021)
                    {
                        unavailabilitySum += stepCount * next021;
                    }
                    if (order102)
                    {
                        unavailabilitySum += stepCount * next102;
                    }
                    if (order120)
                    {
                        unavailabilitySum += stepCount * next120;
                    }
                    if (order201)
                    {
                        unavailabilitySum += stepCount * next201;
                    }
                    if (order210)
                    {
                        unavailabilitySum += stepCount * next210;
                    }
                    if (order012)
                    {
                        frequencySum += stepCount * freq012;
                    }
                    if (order021)
                    {
                        frequencySum += stepCount * freq021;
                    }
                    if (order102)
                    {
                        frequencySum += stepCount * freq102;
                    }
                    if (order120)
                    {
                        frequencySum += stepCount * freq120;
                    }
                    if (order201)
                    {
                        frequencySum += stepCount * freq201;
                    }
                    if (order210)
                    {
                        frequencySum += stepCount * freq210;
                    }
                }
                // The state advances by exactly one step even when stepCount is larger. Skipped
                // steps are taken to repeat this step's values, which the tolerance check made
                // nearly true.
                pNone = nextNone;
                pFailed0 = next0;
                pFailed1 = next1;
                pFailed2 = next2;
                pFailed01 = next01;
                pFailed02 = next02;
                pFailed12 = next12;
                pFailedAll = nextAll;
                if (restrictedOrder)
                {
                    p0Then1 = next0Then1;
                    p1Then0 = next1Then0;
                    p0Then2 = next0Then2;
                    p2Then0 = next2Then0;
                    p1Then2 = next1Then2;
                    p2Then1 = next2Then1;
                    p012 = next012;
                    p102 = next102;
                    p021 = next021;
                    p201 = next201;
                    p120 = next120;
                    p210 = next210;
                }
                // Kept for the next iteration's fast-forward comparison.
                previousAllFailed = nextAll;
                // All three counters advance together by stepCount. stepCount never exceeds any
                // member's remaining gap, so each counter lands exactly on its step count instead
                // of jumping past it.
                sinceTest0 += stepCount;
                sinceTest1 += stepCount;
                sinceTest2 += stepCount;
                // With immediate repair on any member, the all-failed state is returned to
                // all-working after every step, so it only counts for the step in which it is
                // entered. This is done before the tests below, so those tests never see
                // pFailedAll.
                if (immediateRepair)
                {
                    pNone += pFailedAll;
                    pFailedAll = 0d;
                    if (restrictedOrder)
                    {
                        // Only the ordered all-failed states are cleared with pFailedAll; the pair
                        // orders keep their mass.
                        p012 = 0d;
                        p102 = 0d;
                        p021 = 0d;
                        p201 = 0d;
                        p120 = 0d;
                        p210 = 0d;
                    }
                }
                // A test of member 0 restores it to working: each state containing 0 moves to the
                // same state without it (0 to none, 01 to 1, 02 to 2, all to 12). When several
                // members are tested on the same step, these blocks run one after another. For
                // example, testing 0 and 1 together sends all-failed to 12, then to 2.
                if (sinceTest0 == steps0)
                {
                    sinceTest0 = 0;
                    // Resetting previousAllFailed stops the step after a test from
                    // fast-forwarding, since the curve restarts from a lower value.
                    previousAllFailed = -1d;
                    pNone += pFailed0;
                    pFailed0 = 0d;
                    pFailed1 += pFailed01;
                    pFailed01 = 0d;
                    pFailed2 += pFailed02;
                    pFailed02 = 0d;
                    pFailed12 += pFailedAll;
                    pFailedAll = 0d;
                    if (restrictedOrder)
                    {
                        // Pair orders that include member 0 are emptied; their mass now lives in
                        // the unordered single-member states updated above.
                        p0Then1 = 0d;
                        p1Then0 = 0d;
                        p0Then2 = 0d;
                        p2Then0 = 0d;
                        // Testing member 0 clears it from every sequence. Three-member sequences
                        // collapse onto the order of the two members still failed: 1-2-0, 1-0-2
                        // and 0-1-2 all leave "1 then 2".
                        p1Then2 = p1Then2 + p120 + p102 + p012;
                        p2Then1 = p2Then1 + p210 + p201 + p021;
                        p012 = 0d;
                        p102 = 0d;
                        p021 = 0d;
                        p201 = 0d;
                        p120 = 0d;
                        p210 = 0d;
                    }
                }
                // A test of member 1 maps 1 to none, 01 to 0, 12 to 2, and all to 02.
                if (sinceTest1 == steps1)
                {
                    sinceTest1 = 0;
                    previousAllFailed = -1d;
                    pNone += pFailed1;
                    pFailed1 = 0d;
                    pFailed0 += pFailed01;
                    pFailed01 = 0d;
                    pFailed2 += pFailed12;
                    pFailed12 = 0d;
                    pFailed02 += pFailedAll;
                    pFailedAll = 0d;
                    if (restrictedOrder)
                    {
                        p0Then1 = 0d;
                        p1Then0 = 0d;
                        // Testing member 1 collapses sequences onto the relative order of members
                        // 0 and 2.
                        p0Then2 = p0Then2 + p102 + p012 + p021;
                        p2Then0 = p2Then0 + p120 + p210 + p201;
                        p1Then2 = 0d;
                        p2Then1 = 0d;
                        p012 = 0d;
                        p102 = 0d;
                        p021 = 0d;
                        p201 = 0d;
                        p120 = 0d;
                        p210 = 0d;
                    }
                }
                // A test of member 2 maps 2 to none, 02 to 0, 12 to 1, and all to 01.
                if (sinceTest2 == steps2)
                {
                    sinceTest2 = 0;
                    previousAllFailed = -1d;
                    pNone += pFailed2;
                    pFailed2 = 0d;
                    pFailed0 += pFailed02;
                    pFailed02 = 0d;
                    pFailed1 += pFailed12;
                    pFailed12 = 0d;
                    pFailed01 += pFailedAll;
                    pFailedAll = 0d;
                    if (restrictedOrder)
                    {
                        // Testing member 2 collapses sequences onto the relative order of members
                        // 0 and 1.
                        p0Then1 = p0Then1 + p012 + p201 + p021;
                        p1Then0 = p1Then0 + p210 + p120 + p102;
                        p0Then2 = 0d;
                        p2Then0 = 0d;
                        p1Then2 = 0d;
                        p2Then1 = 0d;
                        p012 = 0d;
                        p102 = 0d;
                        p021 = 0d;
                        p201 = 0d;
                        p120 = 0d;
                        p210 = 0d;
                    }
                }
                stepIndex += stepCount;
            }
            while (stepIndex < totalSteps);
        }
        // Sums are divided by totalSteps, since skipped steps were counted through stepCount.
        result.Minimum = unavailabilitySum / totalSteps;
        // Maximum is the window average of the rate of entering the failed group, in the same time
        // units as the rates.
        result.Maximum = frequencySum / totalSteps;
        return result;
    }
    /// <summary>
    /// Returns 1 - (1 - e^-x)/x with x = rate*time. Below x = 1e-05 this uses its first-order value
    /// x/2, which avoids dividing by a near-zero x.
    /// </summary>
    public static double SurvivalFactor(double rate, double time)
    {
        // Example: rate 0.001 and time 1 give x = 0.001, above the cutoff, so factor = 1 -
        // 0.0009995/0.001 ≈ 0.0005. The value is the average over [0, time] of 1 - e^-rate*t, the
        // chance of having failed by each moment.
        double factor = 0d;
        // At the cutoff the dropped series term, x²/6, is below 2e-11.
        if (rate * time < 1e-05)
        {
            factor = 0.5 * rate * time;
        }
        else
        {
            double failed = ValueConverter.OneMinusExp(-rate * time);
            factor = 1d - failed / (rate * time);
        }
        return factor;
    }
    /// <summary>
    /// Returns the average over [0, time] of (1 - e^-rate1*t)(1 - e^-rate2*t), the chance that two
    /// members that started working have both failed. CalculateTripleEvaluation uses it as the pair
    /// term. The leading series term, rate1*rate2*time²/3, is the average of rate1*rate2*t².
    /// </summary>
    public static double PairCorrelationTerm(double rate1, double rate2, double time)
    {
        double term = 0d;
        // For a small product the series expansion is used instead of the closed form, which would
        // cancel badly here.
        if (rate1 * rate2 * time * time < 1e-05)
        {
            term = rate1 * rate2 * time * time / 3d - rate1 * rate2 * (rate1 + rate2) * time * time * time / 8d + rate1 * rate2 * rate1 * rate2 * time * time * time * time / 20d + rate1 * rate2 * (rate1 * rate1 + rate2 * rate2) * time * time * time * time / 30d;
        }
        else
        {
            double failed1 = ValueConverter.OneMinusExp(-rate1 * time);
            double failed2 = ValueConverter.OneMinusExp(-rate2 * time);
            // The integrand expands to 1 - e^-r1t - e^-r2t + e^-(r1+r2)t. Each exponential
            // averages to (1 - e^-rT)/(rT), and with failed as 1 - e^-rT, failed1 + failed2 -
            // failed1*failed2 is 1 - e^-(r1+r2)T.
            term = 1d - failed1 / (rate1 * time) - failed2 / (rate2 * time) + (failed1 + failed2 - failed1 * failed2) / ((rate1 + rate2) * time);
        }
        return term;
    }
    /// <summary>
    /// Returns the average over [0, time] of the chance that all three members have failed, the
    /// triple term in CalculateTripleEvaluation. The small-product series starts at
    /// rate1*rate2*rate3*time³/4.
    /// </summary>
    public static double TripleCorrelationTerm(double rate1, double rate2, double rate3, double time)
    {
        double term = 0d;
        // Series expansion for a small product, used for the same reason as in the pair term.
        if (rate1 * rate2 * rate3 * time * time * time < 1e-06)
        {
            term = rate1 * rate2 * rate3 * time * time * time / 4d - rate1 * rate2 * rate3 * (rate1 + rate2 + rate3) * time * time * time * time / 10d + rate1 * rate2 * rate3 * (rate1 * rate1 + rate2 * rate2 + rate3 * rate3) * time * time * time * time * time / 36d;
        }
        else
        {
            double failed1 = ValueConverter.OneMinusExp(-rate1 * time);
            double failed2 = ValueConverter.OneMinusExp(-rate2 * time);
            double failed3 = ValueConverter.OneMinusExp(-rate3 * time);
            // Inclusion-exclusion of (1 - a)(1 - b)(1 - c). The single terms net to 1 minus the
            // sum of failedi/(ratei*time), written as plus once, then minus twice. Pair terms add
            // the averages of e^-(ri+rj)t, and the last term subtracts the average of
            // e^-(r1+r2+r3)t.
            term = 1d + failed1 / (rate1 * time) + failed2 / (rate2 * time) + failed3 / (rate3 * time) - 2d * failed1 / (rate1 * time) - 2d * failed2 / (rate2 * time) - 2d * failed3 / (rate3 * time) + (failed1 + failed2 - failed1 * failed2) / ((rate1 + rate2) * time) + (failed1 + failed3 - failed1 * failed3) / ((rate1 + rate3) * time) + (failed2 + failed3 - failed2 * failed3) / ((rate2 + rate3) * time) - (failed1 + failed2 + failed3 - failed1 * failed2 - failed1 * failed3 - failed2 * failed3 + failed1 * failed2 * failed3) / ((rate1 + rate2 + rate3) * time);
        }
        return term;
    }
    /// <summary>
    /// Sums a per-order probability and frequency over every ordering of the group's members that
    /// satisfies their position rules. With no rules, this covers all orders of failure.
    /// </summary>
    public static MinMaxRange ComputeOrderedBasket(FaultTreeModel model, GroupItem group)
    {
        MinMaxRange result = new MinMaxRange();
        int count = group.Indices.Count;
        // Only groups of 1 to 10 members are evaluated: 10! = 3,628,800 still fits in an int, and
        // members has room for 10. Any other size returns the result without setting IsSet.
        if (count >= 1 && count <= 10)
        {
            // members is reused for every permutation; only the first count entries are written
            // and read.
            int[] members = new int[10];
            result.Minimum = 0d;
            result.Maximum = 0d;
            int permutationCount = 1;
            // permutationCount is count!; for example, 4 members give 24 orderings, each rebuilt
            // by GetPermutation.
            for (int factor = 2; factor <= count; factor++)
            {
                permutationCount *= factor;
            }
            FaultTreeNode node;
            for (int permutationIndex = 0; permutationIndex < permutationCount; permutationIndex++)
            {
                // Each index yields a distinct ordering of the members, so the sums below run over
                // every failure sequence.
                int[] permutation = AnalysisState.GetPermutation(permutationIndex, count);
                // If every member qualifies, the whole group goes to ComputeMixedBasket, which
                // repeats the ordering and position checks itself. That return happens on the
                // first permutation, before anything has been summed here.
                bool useMixedModel = true;
                for (int memberIndex = 0; memberIndex < count; memberIndex++)
                {
                    members[memberIndex] = group.Indices[permutation[memberIndex]];
                    node = model.GetPseudoEvent(members[memberIndex]);
                    // The mixed Markov model is used only if every member is inverted with
                    // FirstParameter not within 1e-10 of 1. The members are the same in every
                    // permutation, so in effect the first permutation decides this.
                    if (!node.IsInverted || 1d - node.FirstParameter < 1e-10)
                    {
                        useMixedModel = false;
                        break;
                    }
                }
                if (useMixedModel)
                {
                    result = AnalysisState.ComputeMixedBasket(model, group);
                    return result;
                }
                bool orderAllowed = true;
                for (int position = 0; position < count; position++)
                {
                    // members is written again here because the loop above may have stopped early.
                    // This loop fills every position before the product below reads them.
                    members[position] = group.Indices[permutation[position]];
                    node = model.GetPseudoEvent(members[position]);
                    // Each position rule pins a member to one slot of this ordering: First to
                    // Fifth mean positions 0 to 4, and Last means the last position. A
                    // permutation breaking any rule is dropped and adds nothing to either sum.
                    if (node.ClampMode == AnalysisState.ClampMode.Last && position != count - 1 || node.ClampMode == AnalysisState.ClampMode.First && position != 0 || node.ClampMode == AnalysisState.ClampMode.Second && position != 1 || node.ClampMode == AnalysisState.ClampMode.Third && position != 2 || node.ClampMode == AnalysisState.ClampMode.Fourth && position != 3 || node.ClampMode == AnalysisState.ClampMode.Fifth && position != 4)
                    {
                        // A Fifth rule in a group of fewer than five, or two members claiming the
                        // same slot, rejects every ordering. That leaves Minimum and Maximum at 0
                        // with IsSet still true.
                        orderAllowed = false;
                        break;
                    }
                }
                if (!orderAllowed)
                {
                    continue;
                }
                node = model.GetPseudoEvent(members[0]);
                // With one member the loop below does not run, so the result is that member's
                // FirstParameter and SecondParameter unchanged.
                double orderedProbability = node.FirstParameter;
                double orderedFrequency = node.SecondParameter;
                double jointProbability = node.FirstParameter;
                double jointFrequency = node.SecondParameter;
                for (int memberIndex = 1; memberIndex < count; memberIndex++)
                {
                    node = model.GetPseudoEvent(members[memberIndex]);
                    // Frequency of a product by the product rule: (q1*q2)' terms give f1*q2 +
                    // f2*q1.
                    jointFrequency = jointFrequency * node.FirstParameter + node.SecondParameter * jointProbability;
                    // This runs only after the frequency line, which needs the product of the
                    // earlier members alone.
                    jointProbability *= node.FirstParameter;
                    // The ordered frequency is the rate of entering through this member last,
                    // given the earlier ones are already failed in order.
                    orderedFrequency = orderedProbability * node.SecondParameter;
                    if (jointFrequency != 0d)
                    {
                        // The ordered probability is the joint probability scaled by the share of
                        // the joint frequency coming through this order. Two members with q1, f1,
                        // q2, f2 give q1*q2 * q1*f2 / (f1*q2 + f2*q1).
                        orderedProbability = jointProbability * orderedFrequency / jointFrequency;
                    }
                    else
                    {
                        // A zero joint frequency gives this order no probability, and every later
                        // member then multiplies from 0.
                        orderedProbability = 0d;
                    }
                }
                // Example with q1 = 0.1, f1 = 0.01, q2 = 0.2, f2 = 0.02 and no rules: order 1,2
                // gives frequency 0.1*0.02 = 0.002 and probability 0.02*0.002/0.004 = 0.01. Order
                // 2,1 gives 0.2*0.01 = 0.002 and 0.01. The totals, 0.02 and 0.004, equal the plain
                // product q1*q2 and its frequency.
                result.Maximum = result.Maximum + orderedFrequency;
                result.Minimum = result.Minimum + orderedProbability;
            }
            result.IsSet = true;
            return result;
        }
        return result;
    }
    /// <summary>
    /// Maps index (0 to count!-1) to a permutation through the factorial number system. For count 3
    /// and index 3: choices 1, 1, 0 give [1, 2, 0]. An index of count! or more would read past the
    /// remaining array.
    /// </summary>
    public static int[] GetPermutation(int index, int count)
    {
        // Orderings come out in lexicographic order: index 0 is [0, 1, ..., count-1], and index
        // count!-1 is the reverse.
        int[] permutation = new int[count];
        int[] remaining = new int[count];
        int factorial = 1;
        int factor;
        for (factor = 2; factor <= count; factor++)
        {
            factorial *= factor;
        }
        int blockSize = factorial;
        int rest = index;
        for (int item = 0; item < count; item++)
        {
            remaining[item] = item;
        }
        for (int position = 0; position < count; position++)
        {
            // blockSize becomes (count - position - 1)!, the number of orderings that share the
            // same choice at this position. choice picks an unused item by its rank.
            blockSize /= count - position;
            int choice = rest / blockSize;
            permutation[position] = remaining[choice];
            rest -= choice * blockSize;
            // Removing the chosen item by shifting left keeps remaining sorted, so the next rank
            // refers only to unused items. Entries past count - position - 1 are stale copies and
            // are never picked for a valid index.
            for (int shift = choice + 1; shift < count; shift++)
            {
                remaining[shift - 1] = remaining[shift];
            }
        }
        return permutation;
    }
    /// <summary>
    /// Sums, over every allowed order, the Markov result of the members failing in exactly that
    /// order.
    /// </summary>
    public static MinMaxRange ComputeMixedBasket(FaultTreeModel model, GroupItem group)
    {
        // Minimum sums, per allowed ordering, the chance of completing the ordered chain within
        // the span. Maximum sums the rate of completing it at the end of the span.
        MinMaxRange result = new MinMaxRange();
        int count = group.Indices.Count;
        result.Minimum = 0d;
        result.Maximum = 0d;
        int permutationCount = 1;
        for (int factor = 2; factor <= count; factor++)
        {
            permutationCount *= factor;
        }
        FaultTreeNode node;
        for (int permutationIndex = 0; permutationIndex < permutationCount; permutationIndex++)
        {
            int[] permutation = AnalysisState.GetPermutation(permutationIndex, count);
            // The arrays are rebuilt per ordering and filled by ordering position, so
            // memberRates[0] is the rate of the member that must fail first.
            double[] probabilities = new double[count];
            double[] memberRates = new double[count];
            int[] members = new int[count];
            bool orderAllowed = true;
            int position;
            for (position = 0; position < count; position++)
            {
                members[position] = group.Indices[permutation[position]];
                node = model.GetPseudoEvent(members[position]);
                if (node.ClampMode == AnalysisState.ClampMode.Last && position != count - 1 || node.ClampMode == AnalysisState.ClampMode.First && position != 0 || node.ClampMode == AnalysisState.ClampMode.Second && position != 1 || node.ClampMode == AnalysisState.ClampMode.Third && position != 2 || node.ClampMode == AnalysisState.ClampMode.Fourth && position != 3 || node.ClampMode == AnalysisState.ClampMode.Fifth && position != 4)
                {
                    orderAllowed = false;
                    break;
                }
                // The position rules match those in ComputeOrderedBasket; a rejected ordering adds
                // nothing to either sum.
                probabilities[position] = node.FirstParameter;
            }
            if (!orderAllowed)
            {
                continue;
            }
            // timeStep restarts at model.Height for every ordering. Because the same members
            // appear in each ordering, every ordering ends up with the same span.
            double timeStep = model.Height;
            int memberIndex;
            for (memberIndex = 0; memberIndex < count; memberIndex++)
            {
                node = model.GetPseudoEvent(members[memberIndex]);
                // Member probability is converted to a constant rate over Cost, used as the time
                // span. Below 1e-08 the linear form q/T avoids losing precision in log(1 - q).
                if (probabilities[memberIndex] < 1e-08 && node.Cost > 0d)
                {
                    memberRates[memberIndex] = probabilities[memberIndex] / node.Cost;
                }
                else if (probabilities[memberIndex] < 1d && node.Cost > 0d)
                {
                    // Example: q = 0.1 with Cost = 10 gives -ln(0.9)/10 ≈ 0.01054 per unit time,
                    // while q = 5e-9 with Cost = 10 takes the linear form above and gives 5e-10.
                    memberRates[memberIndex] = -System.Math.Log(1d - probabilities[memberIndex]) / node.Cost;
                }
                else if (probabilities[memberIndex] < 1d && node.Cost == 0d)
                {
                    // With no time span, SecondParameter is taken directly as the rate.
                    memberRates[memberIndex] = node.SecondParameter;
                }
                else
                {
                    // A q of 1 or more, or a negative Cost, gives rate 0. That stops the chain at
                    // this member, so this ordering adds 0 to both sums.
                    memberRates[memberIndex] = 0d;
                }
                // The integration span is the smallest of model.Height and all positive member Cost values.
                if (node.Cost > 0d && node.Cost < timeStep)
                {
                    timeStep = node.Cost;
                }
            }
            // The ordering fixes the sequence of rates; the chain reaches its last state only if
            // the members fail in exactly this order within timeStep.
            MarkovRate markovRate = AnalysisState.IntegrateRungeKutta(count, memberRates, timeStep);
            result.Maximum = result.Maximum + markovRate.Value;
            result.Minimum = result.Minimum + markovRate.Numerator;
        }
        result.IsSet = true;
        return result;
    }
    /// <summary>
    /// Integrates a chain where state k moves only to k+1 at rates[k]. State k loses the sum of
    /// rates[k..count-1], and that extra outflow is not passed on, so only failures in the given
    /// order reach state count.
    /// </summary>
    public static MarkovRate IntegrateRungeKutta(int count, double[] rates, double duration)
    {
        // state[k] is the chance that the first k members of the order have failed in order while
        // no later member has. state[count] keeps whatever enters it.
        MarkovRate result = new MarkovRate();
        double[] state = new double[count + 1];
        double[] k1 = new double[count + 1];
        double[] k2 = new double[count + 1];
        double[] k3 = new double[count + 1];
        double[] k4 = new double[count + 1];
        double[] inflow = new double[count + 1];
        double[] outflow = new double[count + 1];
        int stateIndex;
        int rateIndex;
        // Example with rates [a, b]: state 0 loses a + b and passes a to state 1. State 1 loses b
        // and passes b to state 2, and state 2 has outflow 0. The b lost from state 0 is the
        // second member failing first, which drops out of this order.
        for (stateIndex = 0; stateIndex <= count; stateIndex++)
        {
            if (stateIndex == 0)
            {
                inflow[stateIndex] = 0d;
            }
            else
            {
                inflow[stateIndex] = rates[stateIndex - 1];
            }
            outflow[stateIndex] = 0d;
            for (rateIndex = stateIndex; rateIndex < count; rateIndex++)
            {
                outflow[stateIndex] = outflow[stateIndex] + rates[rateIndex];
            }
        }
        double stepSize = duration;
        int stepCount = 1;
        double previous = 0d;
        while (true)
        {
            // Each refinement restarts from state 0 = 1 and integrates the whole span again with
            // the smaller step, so each step count gives its own estimate.
            state[0] = 1d;
            for (int index = 1; index <= count; index++)
            {
                state[index] = 0d;
            }
            for (int step = 0; step < stepCount; step++)
            {
                for (int p = 0; p <= count; p++)
                {
                    k1[p] = 0d;
                    k2[p] = 0d;
                    k3[p] = 0d;
                    k4[p] = 0d;
                }
                // Fourth-order Runge-Kutta: k1 to k4 are increments already multiplied by
                // stepSize. They are evaluated at the start of the step, twice at its midpoint and
                // once at its end, with state[q-1] feeding state[q] through inflow[q].
                for (int q = 0; q <= count; q++)
                {
                    k1[q] = k1[q] - state[q] * outflow[q] * stepSize;
                    if (q > 0)
                    {
                        k1[q] = k1[q] + state[q - 1] * inflow[q] * stepSize;
                    }
                }
                for (int r = 0; r <= count; r++)
                {
                    k2[r] = k2[r] - (state[r] + 0.5 * k1[r]) * outflow[r] * stepSize;
                    if (r > 0)
                    {
                        k2[r] = k2[r] + (state[r - 1] + 0.5 * k1[r - 1]) * inflow[r] * stepSize;
                    }
                }
                for (int s = 0; s <= count; s++)
                {
                    k3[s] = k3[s] - (state[s] + 0.5 * k2[s]) * outflow[s] * stepSize;
                    if (s > 0)
                    {
                        k3[s] = k3[s] + (state[s - 1] + 0.5 * k2[s - 1]) * inflow[s] * stepSize;
                    }
                }
                for (int t = 0; t <= count; t++)
                {
                    k4[t] = k4[t] - (state[t] + k3[t]) * outflow[t] * stepSize;
                    if (t > 0)
                    {
                        k4[t] = k4[t] + (state[t - 1] + k3[t - 1]) * inflow[t] * stepSize;
                    }
                }
                for (int u = 0; u <= count; u++)
                {
                    // The four increments are combined with weights 1, 2, 2, 1 and divided by 6.
                    state[u] = state[u] + (k1[u] + 2d * k2[u] + 2d * k3[u] + k4[u]) / 6d;
                }
            }
            // Numerator is the probability of having reached the final state. Value is the rate of
            // entering it at the end of the span.
            result.Numerator = state[count];
            if (count > 0)
            {
                // state[count - 1] times the last rate is the instantaneous rate of completing the
                // order at the end of the span, not an average over it.
                result.Value = state[count - 1] * inflow[count];
            }
            else
            {
                result.Value = 0d;
            }
            // The step count is refined 1, 4, 16, 64, 256 until the result changes by no more than
            // 1e-4 relative, or reaches zero. 256 steps is the most ever run.
            if (result.Numerator == 0d || stepCount > 64 || ((stepCount != 1 && !(System.Math.Abs(previous - result.Numerator) / System.Math.Abs(result.Numerator) > 0.0001))))
            {
                break;
            }
            // Quartering the step size while quadrupling the count keeps the total span equal to
            // duration.
            stepCount = stepCount * 4;
            previous = result.Numerator;
            stepSize = stepSize * 0.25;
        }
        // RK4 can overshoot slightly below zero on coarse steps, so negative results are clamped
        // to zero.
        if (result.Numerator < 0d)
        {
            result.Numerator = 0d;
        }
        if (result.Value < 0d)
        {
            result.Value = 0d;
        }
        return result;
    }
}
