/*
 * Builds, combines and trims the lists of index sets (ElementGroup entries) held by the model's
 * blocks and branch nodes. Block methods combine the Start sets of a block's children, either by
 * products over every k-subset or by plain union, then minimise the result in Leaf mode and copy
 * it into the block's Start. Branch methods first call BuildCandidates to turn each source and
 * target into one ElementGroup. They then combine these by union, product, k-subset products or
 * BuildSetsFromFamily, and write the result into TrueBranch. Bounds from CreateNodeBounds or
 * CreateLeafBounds carry the rate and size limits used while combining and by the later filter,
 * prune and gate-expansion passes.
 */
using System;
using System.Windows.Forms;
using System.Numerics;
using System.Security.Cryptography;

internal partial class AnalysisState
{
	/// <summary>
	/// Sets the block's Start to the union of products of children's Start sets, taking one product
	/// for every choice of groupSize children out of block.Indices, then reduces it with
	/// GenerateMinimalCutSets. With n children and block.Index = k, groupSize is n - k + 1. So for
	/// n = 4 and Index = 3, each product takes two children.
	/// </summary>
	public static SolveStatus ProductOfCombinations(FaultTreeModel model, int blockIndex)
	{
        Block block = model.GetRbdPseudoGate(blockIndex);
        TimeInterval bounds = AnalysisState.CreateLeafBounds(model, blockIndex);
        // Start is cleared first. An empty block therefore ends with an empty Start, and a failing
        // step leaves Start cleared rather than holding its old sets.
        block.Start.Reset();
        if (block.Indices.Count == 0)
        {
            return SolveStatus.Success;
        }
        // A single child's Start is copied as is, with no product or minimisation pass.
        if (block.Indices.Count == 1)
        {
            Block child = model.GetRbdPseudoGate(block.Indices[0]);
            block.Start.CopyFrom(child.Start);
            return SolveStatus.Success;
        }
        int groupSize = block.Indices.Count - block.Index + 1;
        // Computes C(n, groupSize) as n·(n-1)···(groupSize+1) divided by (n-groupSize)!. For n = 4
        // and groupSize = 2 that is 4·3 = 12, then 12/2/1 = 6. Each division is exact because the
        // running value is a product of consecutive integers, and BigInteger keeps the
        // intermediate products from overflowing.
        BigInteger bigInteger = 1;
        int i;
        for (i = block.Indices.Count; i > groupSize; i--)
        {
            bigInteger *= (BigInteger)((ulong)((long)i));
        }
        for (i = block.Indices.Count - groupSize; i > 0; i--)
        {
            bigInteger /= (BigInteger)((ulong)((long)i));
        }
        // The explicit BigInteger-to-int conversion throws OverflowException when the count
        // exceeds the int range.
        int combinationCount = (int)bigInteger;
        // positions holds the current combination as ascending indices into block.Indices,
        // starting at 0, 1, ..., groupSize - 1.
        int[] positions = new int[groupSize];
        int j;
        for (j = 0; j < groupSize; j++)
        {
            positions[j] = j;
        }
        UndoState result = new UndoState();
        SolveStatus status;
        for (int k = 0; k < combinationCount; k++)
        {
            UndoState product = new UndoState();
            // Folds the chosen children left to right into one product. The first step multiplies
            // positions 0 and 1, and each later step multiplies the running product by the next
            // child; the leaf bounds go to every step.
            for (int l = 1; l < groupSize; l++)
            {
                if (l == 1)
                {
                    Block first = model.GetRbdPseudoGate(block.Indices[positions[0]]);
                    Block second = model.GetRbdPseudoGate(block.Indices[positions[1]]);
                    product = AnalysisState.MultiplySetsExact(model, bounds, first.Start, second.Start);
                }
                else
                {
                    Block next = model.GetRbdPseudoGate(block.Indices[positions[l]]);
                    product = AnalysisState.MultiplySetsExact(model, bounds, product.Data, next.Start);
                }
                if (product.Status != SolveStatus.Success)
                {
                    return product.Status;
                }
                // With FilterRegex on, contradictory sets are removed after every partial product,
                // not only at the end, so each later multiplication starts from the reduced set.
                if (model.FilterRegex && (status = AnalysisState.RemoveContradictorySets(model, product.Data)) != SolveStatus.Success)
                {
                    return status;
                }
            }
            // The first product becomes the result directly. Later ones are unioned in, and
            // UnionSets returns a new UndoState whose status is checked below.
            if (k == 0)
            {
                result.Data = product.Data;
            }
            else
            {
                result = AnalysisState.UnionSets(result.Data, product.Data);
            }
            if (result.Status != SolveStatus.Success)
            {
                return result.Status;
            }
            // The advance is skipped after the last combination. Otherwise the rightmost position
            // still below its ceiling n - groupSize + i is raised, and the positions after it are
            // reset to consecutive values. For n = 4 and groupSize = 2 this gives [0,1] [0,2]
            // [0,3] [1,2] [1,3] [2,3]. From [0,3], position 1 reaches 4 and fails its check;
            // position 0 then becomes 1 and position 1 is reset to 2.
            if (k != combinationCount - 1)
            {
                for (i = groupSize - 1; i >= 0; i--)
                {
                    positions[i]++;
                    if (positions[i] < block.Indices.Count - groupSize + i + 1)
                    {
                        for (int m = i + 1; m < groupSize; m++)
                        {
                            positions[m] = positions[m - 1] + 1;
                        }
                        break;
                    }
                }
            }
        }
        // The union is minimised once, after all combinations, in Leaf mode with 0, and only then
        // copied into Start.
        status = AnalysisState.GenerateMinimalCutSets(model, AnalysisState.SearchMode.Leaf, 0, result.Data);
        if (status != SolveStatus.Success)
        {
            return status;
        }
        block.Start.CopyFrom(result.Data);
        return status;
    }
	/// <summary>
	/// Sets the block's Start to the union of all its children's Start sets, taken in block.Indices
	/// order and then minimised in Leaf mode. The empty and single-child cases behave as in
	/// ProductOfCombinations.
	/// </summary>
	public static SolveStatus MergeSequentially(FaultTreeModel model, int blockIndex)
	{
        Block block = model.GetRbdPseudoGate(blockIndex);
        AnalysisState.CreateLeafBounds(model, blockIndex);
        block.Start.Reset();
        if (block.Indices.Count == 0)
        {
            return SolveStatus.Success;
        }
        if (block.Indices.Count == 1)
        {
            Block child = model.GetRbdPseudoGate(block.Indices[0]);
            block.Start.CopyFrom(child.Start);
            return SolveStatus.Success;
        }
        Block first = model.GetRbdPseudoGate(block.Indices[0]);
        Block second = model.GetRbdPseudoGate(block.Indices[1]);
        UndoState result = AnalysisState.UnionSets(first.Start, second.Start);
        if (result.Status != SolveStatus.Success)
        {
            return result.Status;
        }
        // Children from the third on are unioned into the running result one at a time, and each
        // step is checked for failure.
        for (int i = 2; i < block.Indices.Count; i++)
        {
            Block next = model.GetRbdPseudoGate(block.Indices[i]);
            result = AnalysisState.UnionSets(result.Data, next.Start);
            if (result.Status != SolveStatus.Success)
            {
                return result.Status;
            }
        }
        SolveStatus status = AnalysisState.GenerateMinimalCutSets(model, AnalysisState.SearchMode.Leaf, 0, result.Data);
        if (status != SolveStatus.Success)
        {
            return status;
        }
        block.Start.CopyFrom(result.Data);
        return status;
	}
	/// <summary>
	/// Builds the bounds for a branch node from model-wide settings. IsFirst enables the test of a
	/// set's rate Numerator against Start, and IsLast enables the test of its Value against End.
	/// When IsLocked is set, Index caps a set's size in ExpandCandidateAlternatives, or its count
	/// of Failure events when NodeVirtualized is set.
	/// </summary>
	public static TimeInterval CreateNodeBounds(FaultTreeModel model, int index)
	{
		EventTreeBranch branch = model.GetPseudoGate(index);
		TimeInterval bounds = new TimeInterval();
		bounds.Start = model.LinkOffsetY;
		bounds.End = model.LinkOffsetX;
		bounds.IsFirst = model.ShowRowHeaders;
		bounds.IsLast = model.ShowRowHeaders;
		// Both tests start on or off together from ShowRowHeaders. Unless ShowGroupHeaders is set,
		// the branch's kind and Clamp can switch one off, and the last step leaves at most one on,
		// with IsFirst winning. For example, an EtBranch with no clamp ends with only IsLast set,
		// while a plain branch with no clamp ends with only IsFirst.
		if (!model.ShowGroupHeaders)
		{
			if (branch.Kind == EventTreeBranch.EventKind.EtBranch || branch.Kind == EventTreeBranch.EventKind.Consequence)
			{
				bounds.IsFirst = false;
			}
			if (branch.Clamp == AnalysisState.ClampMode.IgnoreFirst)
			{
				bounds.IsFirst = false;
			}
			if (branch.Clamp == AnalysisState.ClampMode.IgnoreSecond)
			{
				bounds.IsLast = false;
			}
			if (bounds.IsFirst)
			{
				bounds.IsLast = false;
			}
		}
		bounds.Index = model.GroupDepth;
		bounds.IsLocked = model.ShowColumnHeaders;
		return bounds;
	}
	/// <summary>
	/// Builds a block's bounds from the Option settings only. IsLast is always false and End is
	/// left at its default, so only the Numerator-against-Start test can apply to blocks, and
	/// OptionRho switches it.
	/// </summary>
	public static TimeInterval CreateLeafBounds(FaultTreeModel model, int index)
	{
		Block block = model.GetRbdPseudoGate(index);
		TimeInterval bounds = new TimeInterval();
		bounds.Start = model.OptionWeight;
		bounds.IsFirst = model.OptionRho;
		bounds.IsLast = false;
		bounds.Index = model.OptionIndex;
		bounds.IsLocked = model.OptionPi;
		return bounds;
	}
    /// <summary>
    /// Combines a branch's candidates by union into TrueBranch. When eventIndex is not -1,
    /// Consequence branches pass it to KeepSetsContaining both after each union step and once at
    /// the end.
    /// </summary>
    public static SolveStatus ApplyCombinations(FaultTreeModel model, int index, int eventIndex)
    {
        EventTreeBranch branch = model.GetPseudoGate(index);
       
        ObjectGroup candidates = AnalysisState.BuildCandidates(model, index);
        
        SolveStatus status;
        if (candidates.Items.Count == 0)
        {
            branch.TrueBranch.Entries.Clear();
            return SolveStatus.Success;
        }
        if (candidates.Items.Count == 1)
        {
            branch.TrueBranch.CopyFrom(candidates.Items[0]);
        }
        else
        {
            int i;
            // If any candidate is marked enabled, the union is decided at once. TrueBranch is
            // marked enabled and returned with its entries untouched, and the filtering and
            // pruning steps below are skipped.
            for (i = 0; i < candidates.Items.Count; i++)
            {
                if (candidates.Items[i].IsEnabled)
                {
                    branch.TrueBranch.IsEnabled = true;
                    return SolveStatus.Success;
                }
            }
            UndoState result = new UndoState();
            for (i = 1; i < candidates.Items.Count; i++)
            {
                int count = 0;
                int count2 = 0;
                if (i == 1)
                {
                    result = AnalysisState.UnionSets(candidates.Items[0], candidates.Items[1]);
                    count = candidates.Items[0].Entries.Count;
                    count2 = candidates.Items[1].Entries.Count;
                }
                else
                {
                    // From i = 2 on, count is read before the union, so it holds the size of the
                    // accumulated left side alone.
                    count = result.Data.Entries.Count;
                    count2 = candidates.Items[i].Entries.Count;
                    result = AnalysisState.UnionSets(result.Data, candidates.Items[i]);
                }
                if (result.Status != SolveStatus.Success)
                {
                    return result.Status;
                }
                // For a Consequence branch, sets without eventIndex are dropped after every step,
                // so each later union starts from the reduced set.
                if (branch.Kind == EventTreeBranch.EventKind.Consequence && eventIndex != -1)
                {
                    AnalysisState.KeepSetsContaining(model, result.Data, eventIndex);
                }
                // Only non-Consequence branches are minimised inside the fold, and only when both
                // sides were non-empty. count, the left side's size, is passed to
                // GenerateMinimalCutSets in Node mode. Consequence branches are minimised once at
                // the end with 0 instead.
                if (branch.Kind != EventTreeBranch.EventKind.Consequence && count > 0 && count2 > 0 && (status = AnalysisState.GenerateMinimalCutSets(model, AnalysisState.SearchMode.Node, count, result.Data)) != SolveStatus.Success)
                {
                    return status;
                }
            }
            branch.TrueBranch.CopyFrom(result.Data);
        }
        // These steps run for both the single-candidate copy and the folded union.
        if (branch.Kind == EventTreeBranch.EventKind.Consequence && eventIndex != -1)
        {
            AnalysisState.KeepSetsContaining(model, branch.TrueBranch, eventIndex);
        }
        // PruneByThreshold applies only to EtBranch and Consequence branches, and only while
        // NodeDragEnabled is set.
        if ((branch.Kind == EventTreeBranch.EventKind.EtBranch || branch.Kind == EventTreeBranch.EventKind.Consequence) &&  model.NodeDragEnabled)
        {
            AnalysisState.PruneByThreshold(model, branch.TrueBranch);
        }
        if (branch.Kind == EventTreeBranch.EventKind.Consequence && (status = AnalysisState.GenerateMinimalCutSets(model, AnalysisState.SearchMode.Node, 0, branch.TrueBranch)) != SolveStatus.Success)
        {
            return status;
        }
        return SolveStatus.Success;
    }
	/// <summary>
	/// Combines a branch's candidates by product into TrueBranch, reducing with RemoveSubsumedSets
	/// after each step.
	/// </summary>
	public static SolveStatus ApplyGroupedCombinations(FaultTreeModel model, int index)
	{
		EventTreeBranch branch = model.GetPseudoGate(index);
		TimeInterval bounds = AnalysisState.CreateNodeBounds(model, index);
		TimeInterval innerBounds = new TimeInterval();
		innerBounds.CopyFrom(bounds);
		// When only the Value test is on, intermediate products use innerBounds with that test
		// switched off. The test is therefore applied only to the final product, which gets the
		// full bounds.
		if (bounds.IsLast && !bounds.IsFirst)
		{
			innerBounds.IsLast = false;
		}
		ObjectGroup candidates = AnalysisState.BuildCandidates(model, index);
		if (candidates.Items.Count == 0)
		{
			branch.TrueBranch.Entries.Clear();
			return SolveStatus.Success;
		}
		if (candidates.Items.Count == 1)
		{
			branch.TrueBranch.CopyFrom(candidates.Items[0]);
		}
		else
		{
			// An empty candidate not marked enabled makes the whole product empty, so TrueBranch
			// is cleared and returned without multiplying. An empty candidate that is enabled does
			// not trigger this and goes into the products.
			for (int i = 0; i < candidates.Items.Count; i++)
			{
				if (candidates.Items[i].Entries.Count == 0 && !candidates.Items[i].IsEnabled)
				{
					branch.TrueBranch.Entries.Clear();
					return SolveStatus.Success;
				}
			}
			UndoState result = new UndoState();
			for (int i = 1; i < candidates.Items.Count; i++)
			{
				TimeInterval stepBounds;
				if (i < candidates.Items.Count - 1)
				{
					stepBounds = innerBounds;
				}
				else
				{
					stepBounds = bounds;
				}
				if (i == 1)
				{
					result = AnalysisState.MultiplySetsWithOptions(model, stepBounds, candidates.Items[0], candidates.Items[1]);
				}
				else
				{
					result = AnalysisState.MultiplySetsWithOptions(model, stepBounds, result.Data, candidates.Items[i]);
				}
				if (result.Status != SolveStatus.Success)
				{
					return result.Status;
				}
				SolveStatus status;
				if ((status = AnalysisState.RemoveSubsumedSets(model, result.Data)) != SolveStatus.Success)
				{
					return status;
				}
			}
			branch.TrueBranch.CopyFrom(result.Data);
		}
		// Unlike ApplyCombinations, only EtBranch branches are pruned here, not Consequence.
		if (branch.Kind == EventTreeBranch.EventKind.EtBranch && model.NodeDragEnabled)
		{
			PruneByThreshold(model, branch.TrueBranch);
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// Needs exactly one candidate. With RunAfterBuild off, TrueBranch is only marked enabled and
	/// its entries stay as they were. With it on, TrueBranch receives the sets BuildSetsFromFamily
	/// derives from that candidate under the node bounds.
	/// </summary>
	public static SolveStatus ApplySingleChoice(FaultTreeModel model, int index)
	{
		EventTreeBranch branch = model.GetPseudoGate(index);
		TimeInterval bounds = AnalysisState.CreateNodeBounds(model, index);
		ObjectGroup candidates = AnalysisState.BuildCandidates(model, index);
		if (candidates.Items.Count != 1)
		{
			return SolveStatus.InvalidInputCount;
		}
		if (!model.RunAfterBuild)
		{
			branch.TrueBranch.IsEnabled = true;
			return SolveStatus.Success;
		}
		UndoState result = AnalysisState.BuildSetsFromFamily(model, bounds, candidates.Items[0]);
		if (result.Status != SolveStatus.Success)
		{
			return result.Status;
		}
		branch.TrueBranch.CopyFrom(result.Data);
		return SolveStatus.Success;
	}
	/// <summary>
	/// Needs exactly two candidates A and B. With RunAfterBuild on, it computes A × F(B) ∪ B ×
	/// F(A), where F is BuildSetsFromFamily under the node bounds and each product is reduced by
	/// RemoveSubsumedSets. With it off, the branch falls back to a plain union through
	/// ApplyCombinations with no eventIndex.
	/// </summary>
	public static SolveStatus ApplyPairChoice(FaultTreeModel model, int index)
	{
		EventTreeBranch branch = model.GetPseudoGate(index);
		TimeInterval bounds = AnalysisState.CreateNodeBounds(model, index);
		ObjectGroup candidates = AnalysisState.BuildCandidates(model, index);
		if (candidates.Items.Count != 2)
		{
			return SolveStatus.InvalidInputCount;
		}
		if (!model.RunAfterBuild)
		{
			return AnalysisState.ApplyCombinations(model, index, -1);
		}
		UndoState firstSets = AnalysisState.BuildSetsFromFamily(model, bounds, candidates.Items[0]);
		if (firstSets.Status != SolveStatus.Success)
		{
			return firstSets.Status;
		}
		UndoState secondSets = AnalysisState.BuildSetsFromFamily(model, bounds, candidates.Items[1]);
		if (secondSets.Status != SolveStatus.Success)
		{
			return secondSets.Status;
		}
		UndoState firstProduct = AnalysisState.MultiplySetsWithOptions(model, bounds, candidates.Items[0], secondSets.Data);
		if (firstProduct.Status != SolveStatus.Success)
		{
			return firstProduct.Status;
		}
		SolveStatus status;
		if ((status = AnalysisState.RemoveSubsumedSets(model, firstProduct.Data)) != SolveStatus.Success)
		{
			return status;
		}
		UndoState secondProduct = AnalysisState.MultiplySetsWithOptions(model, bounds, candidates.Items[1], firstSets.Data);
		if (secondProduct.Status != SolveStatus.Success)
		{
			return secondProduct.Status;
		}
		if ((status = AnalysisState.RemoveSubsumedSets(model, secondProduct.Data)) != SolveStatus.Success)
		{
			return status;
		}
		// Sizes are taken before the union, so the minimisation below gets the left side's count
		// and is skipped when either product is empty.
		int count = firstProduct.Data.Entries.Count;
		int count2 = secondProduct.Data.Entries.Count;
		UndoState union = AnalysisState.UnionSets(firstProduct.Data, secondProduct.Data);
		if (union.Status != SolveStatus.Success)
		{
			return union.Status;
		}
		if (count > 0 && count2 > 0 && (status = AnalysisState.GenerateMinimalCutSets(model, AnalysisState.SearchMode.Node, count, union.Data)) != SolveStatus.Success)
		{
			return status;
		}
		branch.TrueBranch.CopyFrom(union.Data);
		return SolveStatus.Success;
	}
	/// <summary>
	/// Needs at least two candidates. Each candidate i is multiplied by F of every other candidate,
	/// F being BuildSetsFromFamily, and all these products are unioned. With three candidates A, B
	/// and C the result is A·F(B)·F(C) ∪ B·F(A)·F(C) ∪ C·F(A)·F(B). With RunAfterBuild off it falls
	/// back to ApplyCombinations.
	/// </summary>
	public static SolveStatus ApplyAllPairs(FaultTreeModel model, int index)
	{
		EventTreeBranch branch = model.GetPseudoGate(index);
		TimeInterval bounds = AnalysisState.CreateNodeBounds(model, index);
		ObjectGroup candidates = AnalysisState.BuildCandidates(model, index);
		if (candidates.Items.Count < 2)
		{
			return SolveStatus.InvalidInputCount;
		}
		if (!model.RunAfterBuild)
		{
			return AnalysisState.ApplyCombinations(model, index, -1);
		}
		UndoState[] products = new UndoState[candidates.Items.Count];
		UndoState[] familySets = new UndoState[candidates.Items.Count];
		// F is computed once per candidate up front, since each is reused in every product except
		// its own.
		for (int i = 0; i < candidates.Items.Count; i++)
		{
			familySets[i] = AnalysisState.BuildSetsFromFamily(model, bounds, candidates.Items[i]);
			if (familySets[i].Status != SolveStatus.Success)
			{
				return familySets[i].Status;
			}
		}
		for (int i = 0; i < candidates.Items.Count; i++)
		{
			// flag marks whether products[i] has been started. The first factor is the raw
			// candidate i, and later factors multiply onto the running product.
			bool flag = false;
			for (int j = 0; j < candidates.Items.Count; j++)
			{
				if (j != i)
				{
					if (!flag)
					{
						products[i] = AnalysisState.MultiplySetsWithOptions(model, bounds, candidates.Items[i], familySets[j].Data);
					}
					else
					{
						products[i] = AnalysisState.MultiplySetsWithOptions(model, bounds, products[i].Data, familySets[j].Data);
					}
					flag = true;
					if (products[i].Status != SolveStatus.Success)
					{
						return products[i].Status;
					}
					SolveStatus status;
					if ((status = AnalysisState.RemoveSubsumedSets(model, products[i].Data)) != SolveStatus.Success)
					{
						return status;
					}
				}
			}
		}
		UndoState result = new UndoState();
		// Uses the same union fold as ApplyPairChoice, minimising after each step when both sides
		// were non-empty and passing the left side's count.
		for (int i = 1; i < candidates.Items.Count; i++)
		{
			int count;
			int count2;
			if (i == 1)
			{
				result = AnalysisState.UnionSets(products[0].Data, products[1].Data);
				count = products[0].Data.Entries.Count;
				count2 = products[1].Data.Entries.Count;
			}
			else
			{
				count = result.Data.Entries.Count;
				count2 = products[i].Data.Entries.Count;
				result = AnalysisState.UnionSets(result.Data, products[i].Data);
			}
			if (result.Status != SolveStatus.Success)
			{
				return result.Status;
			}
			SolveStatus status;
			if (count > 0 && count2 > 0 && (status = AnalysisState.GenerateMinimalCutSets(model, AnalysisState.SearchMode.Node, count, result.Data)) != SolveStatus.Success)
			{
				return status;
			}
		}
		branch.TrueBranch.CopyFrom(result.Data);
		return SolveStatus.Success;
	}
	/// <summary>
	/// Works like ProductOfCombinations but over branch candidates. Here groupSize is branch.Index
	/// itself, products use MultiplySetsWithOptions under node bounds plus RemoveSubsumedSets, and
	/// the result is minimised in Node mode before going into TrueBranch. The binomial count and
	/// the lexicographic stepping of positions work the same way.
	/// </summary>
	public static SolveStatus ApplyKCombinations(FaultTreeModel model, int index)
	{
		EventTreeBranch branch = model.GetPseudoGate(index);
		TimeInterval bounds = AnalysisState.CreateNodeBounds(model, index);
		ObjectGroup candidates = AnalysisState.BuildCandidates(model, index);
		if (candidates.Items.Count == 1)
		{
			branch.TrueBranch.CopyFrom(candidates.Items[0]);
			return SolveStatus.Success;
		}
		int groupSize = branch.Index;
		BigInteger bigInteger = 1;
		int i;
		for (i = candidates.Items.Count; i > groupSize; i--)
		{
			bigInteger *= (BigInteger)((ulong)((long)i));
		}
		for (i = candidates.Items.Count - groupSize; i > 0; i--)
		{
			bigInteger /= (BigInteger)((ulong)((long)i));
		}
		int combinationCount = (int)bigInteger;
		int[] positions = new int[groupSize];
		int j;
		for (j = 0; j < groupSize; j++)
		{
			positions[j] = j;
		}
		UndoState result = new UndoState();
		SolveStatus status;
		for (int k = 0; k < combinationCount; k++)
		{
			UndoState product = new UndoState();
			// With groupSize 1 the product loop does not run, so each single candidate is copied
			// in as its own product.
			if (groupSize == 1)
			{
				product.Data = new ElementGroup();
				product.Data.CopyFrom(candidates.Items[positions[0]]);
			}
			for (int l = 1; l < groupSize; l++)
			{
				if (l == 1)
				{
					product = AnalysisState.MultiplySetsWithOptions(model, bounds, candidates.Items[positions[0]], candidates.Items[positions[1]]);
				}
				else
				{
					product = AnalysisState.MultiplySetsWithOptions(model, bounds, product.Data, candidates.Items[positions[l]]);
				}
				if (product.Status != SolveStatus.Success)
				{
					return product.Status;
				}
				if ((status = AnalysisState.RemoveSubsumedSets(model, product.Data)) != SolveStatus.Success)
				{
					return status;
				}
			}
			if (k == 0)
			{
				result.Data = product.Data;
			}
			else
			{
				result = AnalysisState.UnionSets(result.Data, product.Data);
			}
			if (result.Status != SolveStatus.Success)
			{
				return result.Status;
			}
			if (k != combinationCount - 1)
			{
				for (i = groupSize - 1; i >= 0; i--)
				{
					positions[i]++;
					if (positions[i] < candidates.Items.Count - groupSize + i + 1)
					{
						for (int m = i + 1; m < groupSize; m++)
						{
							positions[m] = positions[m - 1] + 1;
						}
						break;
					}
				}
			}
		}
		status = AnalysisState.GenerateMinimalCutSets(model, AnalysisState.SearchMode.Node, 0, result.Data);
		if (status != SolveStatus.Success)
		{
			return status;
		}
		branch.TrueBranch.CopyFrom(result.Data);
		return status;
	}
	/// <summary>
	/// Turns each source branch and then each target event of the branch into one ElementGroup, in
	/// that order, so callers indexing Items see sources first.
	/// </summary>
	public static ObjectGroup BuildCandidates(FaultTreeModel model, int index)
	{
		ObjectGroup candidates = new ObjectGroup();
		EventTreeBranch branch = model.GetPseudoGate(index);
		for (int i = 0; i < branch.Sources.Count; i++)
		{
			int sourceIndex = branch.Sources[i];
			EventTreeBranch source = model.GetPseudoGate(sourceIndex);
			ElementGroup group = new ElementGroup();
			bool flag = false;
			// flag is set for a shared branch reading from a source that is not an EtBranch. It
			// switches which data the source contributes and inverts the enabled marker.
			if (branch.IsShared && source.Kind != EventTreeBranch.EventKind.EtBranch)
			{
				flag = true;
			}
			
			// A source that has entries and is not marked enabled contributes one of two things.
			// If it has a Column, that is a single one-index entry: Row under flag, Column
			// otherwise. If not, it is a copy of its Consequence under flag, or of its TrueBranch
			// without it.
			if (!source.TrueBranch.IsEnabled && source.TrueBranch.Entries.Count != 0)
			{
				if (source.Column != -1)
				{
					GroupItem item = new GroupItem();
					if (flag)
					{
						item.Indices.Add(source.Row);
					}
					else
					{
						item.Indices.Add(source.Column);
					}
					group.Entries.Add(item);
				}
				else
				{
					if (flag)
					{
						group.CopyFrom(source.Consequence);
					}
					else
					{
						group.CopyFrom(source.TrueBranch);
					}
				}

            }
			else if (flag && !source.TrueBranch.IsEnabled)
			{
				// Under flag, an empty source not marked enabled becomes an empty enabled group,
				// and an enabled source becomes a group not marked enabled. The group gets no
				// entries in either case.
				group.IsEnabled = true;
			}
			else if (flag && source.TrueBranch.IsEnabled)
			{
				group.IsEnabled = false;
			}
			else
			{
				// Without flag, a source that is enabled or empty is copied unchanged.
				group.CopyFrom(source.TrueBranch);
			}
			candidates.Items.Add(group);
		}
		for (int i = 0; i < branch.Targets.Count; i++)
		{
			int eventIndex = branch.Targets[i];
			FaultTreeNode node = model.GetPseudoEvent(eventIndex);
			ElementGroup eventGroup = new ElementGroup();
			// A Normal event becomes one-index entries. For a Success outcome whose LeftIndex
			// event has links, there is one entry per linked index; otherwise there is one entry
			// holding the event's own index. Parallel events give an empty enabled group, and
			// every other state gives an empty group not marked enabled.
			if (node.EventState == AnalysisState.EventState.Normal)
			{
				if (node.Outcome == FaultTreeNode.OutcomeKind.Success && model.GetPseudoEvent(node.LeftIndex).Links.Count > 0)
				{
					FaultTreeNode linked = model.GetPseudoEvent(node.LeftIndex);
					for (int j = 0; j < linked.Links.Count; j++)
					{
						GroupItem item = new GroupItem();
						item.Indices.Add(linked.Links[j]);
						eventGroup.Entries.Add(item);
					}
				}
				else
				{
					GroupItem single = new GroupItem();
					single.Indices.Add(eventIndex);
					eventGroup.Entries.Add(single);
				}
			}
			else if (node.EventState == AnalysisState.EventState.Parallel)
			{
				eventGroup.IsEnabled = true;
			}
			else
			{
				eventGroup.IsEnabled = false;
			}
			candidates.Items.Add(eventGroup);
		}
		return candidates;
	}
	/// <summary>
	/// Clears the entries of every inactive branch's TrueBranch and leaves its enabled marker as it
	/// is.
	/// </summary>
	public static SolveStatus ClearUnmarkedNodes(FaultTreeModel model)
	{
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			EventTreeBranch branch = model.GetPseudoGate(i);
			if (!branch.IsActive)
			{
				branch.TrueBranch.Entries.Clear();
			}
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// Clears the Start entries of every block whose IsCollapsed is false.
	/// </summary>
	public static SolveStatus ClearUnmarkedLeaves(FaultTreeModel model)
	{
		for (int i = 0; i < model.RbdPseudoGateCount(); i++)
		{
			Block block = model.GetRbdPseudoGate(i);
			if (!block.IsCollapsed)
			{
				block.Start.Entries.Clear();
			}
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// Drops any set whose ComputeGroupedTotalsAlt Numerator is below OptionWeight from each
	/// collapsed block that has entries. Leaf bounds never set IsLast, so only this test applies,
	/// and the whole pass is skipped when OptionRho is off. For example, with OptionWeight 0.5 a
	/// set with Numerator 0.3 is dropped and one with 0.7 is kept.
	/// </summary>
	public static SolveStatus FilterLeavesByCost(FaultTreeModel model)
	{
		if (!model.OptionRho)
		{
			return SolveStatus.Success;
		}
		for (int i = 0; i < model.RbdPseudoGateCount(); i++)
		{
			Block block = model.GetRbdPseudoGate(i);
			if (block.IsCollapsed)
			{
				int count = block.Start.Entries.Count;
				if (count != 0)
				{
					TimeInterval bounds = AnalysisState.CreateLeafBounds(model, i);
					ElementGroup kept = new ElementGroup();
					for (int j = 0; j < count; j++)
					{
						if (bounds.IsFirst || bounds.IsLast)
						{
							MarkovRate rate = AnalysisState.ComputeGroupedTotalsAlt(model, block.Start.Entries[j]);
							if ((bounds.IsFirst && rate.Numerator < bounds.Start) || (bounds.IsLast && rate.Value < bounds.End))
							{
								continue;
							}
						}
						GroupItem item = new GroupItem();
						item.CopyFrom(block.Start.Entries[j]);
						kept.Entries.Add(item);
					}
					block.Start.CopyFrom(kept);
				}
			}
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// Filters each active branch's TrueBranch by its node bounds. The whole pass is skipped when
	/// ShowRowHeaders is off.
	/// </summary>
	public static SolveStatus FilterNodesByCost(FaultTreeModel model)
	{
		if (!model.ShowRowHeaders)
		{
			return SolveStatus.Success;
		}
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			EventTreeBranch branch = model.GetPseudoGate(i);
			if (branch.IsActive)
			{
				int count = branch.TrueBranch.Entries.Count;
				if (count != 0)
				{
					TimeInterval bounds = AnalysisState.CreateNodeBounds(model, i);
					ElementGroup kept = new ElementGroup();
					for (int j = 0; j < count; j++)
					{
						if (bounds.IsFirst || bounds.IsLast)
						{
							MarkovRate rate = AnalysisState.ComputeGroupedTotals(model, branch.TrueBranch.Entries[j]);

                            // With both tests on, a set is dropped only when it fails both, so
                            // passing either one keeps it. With one test on, failing that test
                            // drops the set. For instance, with Start = 2 and End = 5, a set with
                            // Numerator 1 and Value 6 is kept when both tests are on but dropped
                            // when only IsFirst is on.
                            if (bounds.IsFirst && bounds.IsLast)
                            {
                                if (rate.Numerator < bounds.Start && rate.Value < bounds.End) continue;
                            }
                            else
                            {
                                if ((bounds.IsFirst && rate.Numerator < bounds.Start) || (bounds.IsLast && rate.Value < bounds.End)) continue;
                            }
                            

						}
						GroupItem item = new GroupItem();
						item.CopyFrom(branch.TrueBranch.Entries[j]);
						kept.Entries.Add(item);
					}
					branch.TrueBranch.CopyFrom(kept);
				}
			}
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// For one state index, removes a set from an active EtBranch when it also appears in another
	/// active EtBranch of the same GroupIndex whose consequence for that state has a higher Weight.
	/// A set counts as appearing when the other set has the same number of indices and each of its
	/// indices is found there.
	/// </summary>
	public static SolveStatus PruneDominatedEntries(FaultTreeModel model, int stateIndex)
	{
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			EventTreeBranch branch = model.GetPseudoGate(i);
			if (branch.Kind == EventTreeBranch.EventKind.EtBranch && branch.IsActive)
			{
				int eventIndex = branch.Target;
				EventNode eventNode = model.GetEtBranch(eventIndex);
				// A branch whose StateValues entry for this state is -1 is skipped, both as a
				// branch to prune and as a branch to compare against.
				int consequenceIndex = eventNode.StateValues[stateIndex];
				if (consequenceIndex != -1)
				{
					ItemSettings settings = model.GetConsequence(consequenceIndex);
					int count = branch.TrueBranch.Entries.Count;
					if (count >= 1)
					{
						for (int j = 0; j < count; j++)
						{
							int count2 = branch.TrueBranch.Entries[j].Indices.Count;
							if (count2 >= 0)
							{
								bool dominated = false;
								for (int k = 0; k < model.PseudoGateCount() && !dominated; k++)
								{
									if (i != k)
									{
										EventTreeBranch other = model.GetPseudoGate(k);
										if (other.Kind == EventTreeBranch.EventKind.EtBranch && other.IsActive)
										{
											int otherEventIndex = other.Target;
											EventNode otherNode = model.GetEtBranch(otherEventIndex);
											int otherConsequenceIndex = otherNode.StateValues[stateIndex];
											if (otherConsequenceIndex != -1)
											{
												ItemSettings otherSettings = model.GetConsequence(otherConsequenceIndex);
												if (eventNode.GroupIndex == otherNode.GroupIndex)
												{
													// Only a consequence with strictly greater Weight
													// dominates; equal weights leave both sets in place.
													if (settings.Weight < otherSettings.Weight)
													{
														int count3 = other.TrueBranch.Entries.Count;
														if (count3 >= 1)
														{
															for (int l = 0; l < count3 && !dominated; l++)
															{
																int count4 = other.TrueBranch.Entries[l].Indices.Count;
																if (count4 >= 0 && count4 == count2)
																{
																	bool allFound = true;
																	for (int m = 0; m < count2 && allFound; m++)
																	{
																		bool found = false;
																		for (int n = 0; n < count4 && !found; n++)
																		{
																			if (branch.TrueBranch.Entries[j].Indices[m] == other.TrueBranch.Entries[l].Indices[n])
																			{
																				found = true;
																			}
																		}
																		allFound = found;
																	}
																	dominated = allFound;
																}
															}
														}
													}
												}
											}
										}
									}
								}
								if (dominated)
								{
									// Dominated sets are only emptied here, which keeps entry
									// positions and the loop counts stable while the remaining
									// comparisons run. The second loop then removes the emptied
									// entries.
									branch.TrueBranch.Entries[j].Indices.Clear();
								}
							}
						}
					}
				}
			}
		}
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			EventTreeBranch branch = model.GetPseudoGate(i);
			if (branch.Kind == EventTreeBranch.EventKind.EtBranch && branch.IsActive && branch.Target != -1)
			{
				EventNode eventNode = model.GetEtBranch(branch.Target);
				if (eventNode.StateValues[stateIndex] != -1)
				{
					// Removal walks backwards so RemoveAt does not shift entries not yet visited.
					// Any set with no indices is removed, including one that was already empty
					// before this pass.
					for (int entry = branch.TrueBranch.Entries.Count - 1; entry >= 0; entry--)
					{
						if (branch.TrueBranch.Entries[entry].Indices.Count == 0)
						{
							branch.TrueBranch.Entries.RemoveAt(entry);
						}
					}
				}
			}
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// Runs ExpandCandidateAlternatives on every active branch in the order given by model.Children
	/// rather than by gate index, and stops at the first failure.
	/// </summary>
	public static SolveStatus ProcessNodeCandidates(FaultTreeModel model)
	{
		for (int i = 0; i < model.PseudoGateCount(); i++)
		{
			int index = model.Children[i];
			EventTreeBranch branch = model.GetPseudoGate(index);
			if (branch.IsActive)
			{
				SolveStatus status;
				if ((status = AnalysisState.ExpandCandidateAlternatives(model, index)) != SolveStatus.Success)
				{
					return status;
				}
			}
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// Runs ExpandEventSets on every collapsed block in the order given by ContributorIndices, and
	/// stops at the first failure.
	/// </summary>
	public static SolveStatus ProcessLeafCandidates(FaultTreeModel model)
	{
		for (int i = 0; i < model.RbdPseudoGateCount(); i++)
		{
			int index = model.ContributorIndices[i];
			Block block = model.GetRbdPseudoGate(index);
			if (block.IsCollapsed)
			{
				SolveStatus status;
				if ((status = AnalysisState.ExpandEventSets(model, index)) != SolveStatus.Success)
				{
					return status;
				}
			}
		}
		return SolveStatus.Success;
	}
	/// <summary>
	/// Expands gate references in a branch's TrueBranch sets and writes the result to FalseBranch;
	/// it does nothing unless SignAssembly is set. Each pass takes, in every set, the first index
	/// whose event is a Gate with an owning branch that is not Forced, and replaces it with that
	/// gate's alternatives. Passes repeat until one changes no set. For example, [3, G, 7] with
	/// alternatives [4] and [5, 6] becomes [3, 7, 4] and [3, 7, 5, 6], and a gate inside an
	/// alternative is expanded in a later pass.
	/// </summary>
	public static SolveStatus ExpandCandidateAlternatives(FaultTreeModel model, int index)
	{
		EventTreeBranch branch = model.GetPseudoGate(index);
		if (!model.SignAssembly)
		{
			return SolveStatus.Success;
		}
		TimeInterval bounds = AnalysisState.CreateNodeBounds(model, index);
		ElementGroup current = new ElementGroup();
		current.CopyFrom(branch.TrueBranch);
		ElementGroup expanded = new ElementGroup();
		expanded.IsEnabled = current.IsEnabled;
		bool flag = true;
		while (true)
		{
			// flag records whether this pass replaced any gate. Sets with no expandable gate are
			// carried over as they are.
			flag = false;
			for (int num = 0; num < current.Entries.Count; num++)
			{
				int count = current.Entries[num].Indices.Count;
				int gatePosition = -1;
				int gateIndex = -1;
				FaultTreeNode gateNode = null;
				EventTreeBranch gateBranch = null;
				for (int i = 0; i < count; i++)
				{
					FaultTreeNode node = model.GetPseudoEvent(current.Entries[num].Indices[i]);
					if (node.Kind == FaultTreeNode.NodeKind.Gate)
					{
						EventTreeBranch candidate = model.GetPseudoGate(node.OwnerIndex);
						if (candidate.State != EventTreeBranch.AutoState.Forced)
						{
							gatePosition = i;
							gateIndex = node.OwnerIndex;
							gateNode = node;
							gateBranch = candidate;
							break;
						}
					}
				}
				if (gateNode == null)
				{
					GroupItem unchanged = new GroupItem();
					unchanged.CopyFrom(current.Entries[num]);
					expanded.Entries.Add(unchanged);
					continue;
				}
				bool flag2 = false;
				flag = true;
				int alternativeCount = 0;
				ElementGroup alternatives;
				// When the gate event's outcome is not Failure, the alternatives come from
				// BuildSetsFromFamily over the gate's FalseBranch under the gate's own bounds.
				// Otherwise the gate's FalseBranch is used directly, and only in that case can
				// flag2 pick up its enabled marker.
				if (gateNode.Outcome != FaultTreeNode.OutcomeKind.Failure && branch.TrueBranch.Entries.Count != 0)
				{
					TimeInterval gateBounds = AnalysisState.CreateNodeBounds(model, gateIndex);
					UndoState sets = AnalysisState.BuildSetsFromFamily(model, gateBounds, gateBranch.FalseBranch);
					if (sets.Status != SolveStatus.Success)
					{
						return sets.Status;
					}
					alternativeCount = sets.Data.Entries.Count;
					alternatives = sets.Data;
				}
				else
				{
					alternativeCount = gateBranch.FalseBranch.Entries.Count;
					flag2 = gateBranch.FalseBranch.IsEnabled;
					alternatives = gateBranch.FalseBranch;
				}
				// A set is dropped outright in two cases: when the gate has no alternatives, is
				// not enabled and its event's outcome is Failure, and when the gate is enabled and
				// the outcome is Success.
				if (alternativeCount != 0 || flag2 || gateNode.Outcome != FaultTreeNode.OutcomeKind.Failure)
				{
					if (!flag2 || gateNode.Outcome != FaultTreeNode.OutcomeKind.Success)
					{
						// The gate index is simply removed from the set when the gate has no
						// alternatives, is not enabled and has a Success outcome, or when it is
						// enabled with a Failure outcome. If that index was the set's only member,
						// FalseBranch gets the sets gathered so far, marked enabled, and the
						// method returns at once without finishing the pass.
						if ((alternativeCount == 0 && !flag2 && gateNode.Outcome == FaultTreeNode.OutcomeKind.Success) || (flag2 && gateNode.Outcome == FaultTreeNode.OutcomeKind.Failure))
						{
							if (count == 1)
							{
								expanded.IsEnabled = true;
								branch.FalseBranch.CopyFrom(expanded);
								return SolveStatus.Success;
							}
							GroupItem reduced = new GroupItem();
							for (int j = 0; j < count; j++)
							{
								if (j != gatePosition)
								{
									reduced.Indices.Add(current.Entries[num].Indices[j]);
								}
							}
							expanded.Entries.Add(reduced);
						}
						else
						{
							// Otherwise each alternative yields one new set: the original indices
							// minus the gate's, followed by the alternative's indices.
							for (int k = 0; k < alternativeCount; k++)
							{
								GroupItem combined = new GroupItem();
								for (int j = 0; j < count; j++)
								{
									if (j != gatePosition)
									{
										combined.Indices.Add(current.Entries[num].Indices[j]);
									}
								}
								int alternativeSize = alternatives.Entries[k].Indices.Count;
								for (int j = 0; j < alternativeSize; j++)
								{
									combined.Indices.Add(alternatives.Entries[k].Indices[j]);
								}
								// With IsLocked set and NodeVirtualized off, a new set larger than
								// bounds.Index is discarded. With both set, the size is not
								// limited, but the count of Failure-outcome events is, below.
								if (!bounds.IsLocked || model.NodeVirtualized || combined.Indices.Count <= bounds.Index)
								{
									// The rate tests follow the same rules as FilterNodesByCost:
									// with both on, a set must fail both to be dropped.
									if (bounds.IsFirst || bounds.IsLast)
									{
										MarkovRate rate = AnalysisState.ComputeGroupedTotals(model, combined);
										if (bounds.IsFirst && bounds.IsLast)
										{
											if (rate.Numerator < bounds.Start && rate.Value < bounds.End)
											{
												continue;
											}
										}
										else if ((bounds.IsLast && rate.Value < bounds.End) || (!bounds.IsLast && rate.Numerator < bounds.Start))
										{
											continue;
										}
									}
									// Example: with Index 2, a set holding three events whose
									// outcome is Failure is discarded, whatever its size.
									if (bounds.IsLocked && model.NodeVirtualized)
									{
										int failureCount = 0;
										for (int l = 0; l < combined.Indices.Count; l++)
										{
											FaultTreeNode member = model.GetPseudoEvent(combined.Indices[l]);
											if (member.Outcome == FaultTreeNode.OutcomeKind.Failure)
											{
												failureCount++;
											}
										}
										if (failureCount > bounds.Index)
										{
											continue;
										}
									}
									expanded.Entries.Add(combined);
								}
							}
						}
					}
				}
			}
			// The loop ends on the first pass that finds no expandable gate in any set. Otherwise
			// the expanded sets become the input for the next pass, and the enabled marker is
			// reset.
			if (!flag)
			{
				break;
			}
			current.CopyFrom(expanded);
			expanded.Entries.Clear();
			expanded.IsEnabled = false;
		}
		// TrueBranch is only read; the expanded sets replace FalseBranch.
		branch.FalseBranch.CopyFrom(expanded);
		return SolveStatus.Success;
	}
}
