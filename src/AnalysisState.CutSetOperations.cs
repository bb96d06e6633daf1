/*
 * Builds, prunes, combines and evaluates cut-set collections held as ElementGroup lists of
 * GroupItem index lists, working on a FaultTreeModel's fault-tree pseudo gates and its RBD pseudo
 * gates. ExpandEventSets rewrites an RBD gate's Start sets into its End sets by repeated
 * substitution, while ReduceGroup, ValidateGroups, FilterSetsByStatus and the Remove/Keep/Prune
 * helpers cut sets down in place. UnionSets and the two Multiply methods treat an ElementGroup
 * whose IsEnabled flag is set as absorbing for union and as the identity for products, and an
 * empty unflagged group as yielding nothing. BuildSetsFromFamily folds per-cut-set groups through
 * MultiplySetsWithOptions and RemoveSubsumedSets. RunTwoPassAnalysis evaluates every active gate
 * twice, first with lower and then with upper parameters, and then refills baseline parameters.
 */
using System;

partial class AnalysisState
{
	/// <summary>
	/// Rewrites Start of RBD gate blockIndex into its End. Each pass looks at every cut set, finds
	/// the first expandable event and replaces it with the sets of the End group of that event's
	/// gate. Passes repeat until none of them replaces anything. When OptionNu is false the method
	/// returns at once and End is left as it was.
	/// </summary>
	static public SolveStatus ExpandEventSets(FaultTreeModel model, int blockIndex)
	{
		Block oGraph = model.GetRbdPseudoGate(blockIndex);
		if (model.OptionNu == false)
		{
			return SolveStatus.Success;
		}
		// The bounds come from CreateLeafBounds. IsLocked with Index gives the order limit, and
		// IsFirst with Start gives the probability limit; both are used below to drop expanded
		// sets.
		TimeInterval dataProb = CreateLeafBounds(model, blockIndex);
		ElementGroup ptspCutSets = new ElementGroup();
		ptspCutSets.CopyFrom(oGraph.Start);
		ElementGroup dtspCutSets = new ElementGroup();
		// The output group starts with the flag of the input copy, so a flagged Start can reach
		// End unchanged when nothing expands.
		dtspCutSets.IsEnabled = ptspCutSets.IsEnabled;
		bool bReplacced = true;
		// ptspCutSets is read and dtspCutSets is written within a pass, and they swap after a pass
		// that made a change. Duplicate sets are not merged, so the count can grow on every pass.
		while (bReplacced)
		{
			bReplacced = false;
			for (int i = 0; i < ptspCutSets.Entries.Count; i++)
			{
				int iNumberfEvents = ptspCutSets.Entries[i].Indices.Count;
				int iEventCurrentIndex = -1;
				Block oNodeCurrent = null;
				// An event can be expanded only if it is a selected Block-kind event, its gate has
				// a Column other than -1, and that column's event is Block-kind with a non-voting
				// component. The first such event wins.
				for (int j = 0; j < iNumberfEvents; j++)
				{
					int iCurrentEvent = ptspCutSets.Entries[i].Indices[j];
					BlockGroup oCurrentEvent = model.GetRbdPseudoEvent(iCurrentEvent);
					if (oCurrentEvent.Kind != BlockGroup.BlockKind.Block || oCurrentEvent.IsSelected == false)
					{
						continue;
					}
					int iNodeIndex = oCurrentEvent.Order;
					Block oNodeCandidate = model.GetRbdPseudoGate(iNodeIndex);
					if (oNodeCandidate.Column == -1)
					{
						continue;
					}
					BlockGroup oNodeTempEvent = model.GetRbdPseudoEvent(oNodeCandidate.Column);
					if (oNodeTempEvent.Kind != BlockGroup.BlockKind.Block)
					{
						continue;
					}
					ComponentRecord oNodeCurrentGroup = model.GetRbdBlock(oNodeTempEvent.Index);
					if (oNodeCurrentGroup.EventType == EventKind.Voting)
					{
						continue;
					}
					iEventCurrentIndex = j;
					oNodeCurrent = oNodeCandidate;
					break;
				}
				// With nothing to expand, a copy of the cut set passes to the next round
				// unchanged.
				if (oNodeCurrent == null)
				{
					GroupItem cutSetPTSP = new GroupItem();
					cutSetPTSP.CopyFrom(ptspCutSets.Entries[i]);
					dtspCutSets.Entries.Add(cutSetPTSP);
					continue;
				}
				// This is set before End is inspected. A gate whose End is empty and unflagged
				// therefore adds nothing, so the cut set vanishes, and another pass still runs.
				bReplacced = true;
				bool bSymbols = false;
				int iRequirementCurrentCount = 0;
				iRequirementCurrentCount = oNodeCurrent.End.Entries.Count;
				bSymbols = oNodeCurrent.End.IsEnabled;
				ElementGroup symbolicRequirements = oNodeCurrent.End;
				if (iRequirementCurrentCount != 0 || bSymbols != false)
				{
					// A flagged End only removes the substituted event from the set. Example:
					// {3,7} with event 7 expanding gives {3}.
					if (bSymbols == true)
					{
						// A cut set that held only the substituted event flags the output group.
						// End then receives it at once, with whatever sets were collected so far,
						// and the method stops.
						if (iNumberfEvents == 1)
						{
							dtspCutSets.IsEnabled = true;
							oGraph.End.CopyFrom(dtspCutSets);
							return SolveStatus.Success;
						}
						else
						{
							GroupItem tempcutset = new GroupItem();
							for (int k = 0; k < iNumberfEvents; k++)
							{
								if (k != iEventCurrentIndex)
								{
									tempcutset.Indices.Add(ptspCutSets.Entries[i].Indices[k]);
								}
							}
							dtspCutSets.Entries.Add(tempcutset);
						}
					}
					else
					{
						// Each End entry gives one new set: the cut set without the substituted
						// event, followed by that entry's indices. Example: {3,7} with End
						// {{4},{5,6}} yields {3,4} and {3,5,6}.
						for (int k = 0; k < iRequirementCurrentCount; k++)
						{
							GroupItem tempcutset = new GroupItem();
							for (int iNumberOfCommonEvents = 0; iNumberOfCommonEvents < iNumberfEvents; iNumberOfCommonEvents++)
							{
								if (iNumberOfCommonEvents != iEventCurrentIndex)
								{
									tempcutset.Indices.Add(ptspCutSets.Entries[i].Indices[iNumberOfCommonEvents]);
								}
							}
							int iReqCurrentCount = symbolicRequirements.Entries[k].Indices.Count;
							for (int l = 0; l < iReqCurrentCount; l++)
							{
								tempcutset.Indices.Add(symbolicRequirements.Entries[k].Indices[l]);
							}
							if (dataProb.IsLocked == true)
							{
								// Order limit: with Index 2, the set {3,5,6} has three events and
								// is skipped.
								if (tempcutset.Indices.Count > dataProb.Index)
								{
									// cut set order is big
									continue;
								}
							}
							if (dataProb.IsFirst == true)
							{
								// Probability limit: a set whose ComputeGroupedTotalsAlt numerator
								// falls below Start is skipped.
								MarkovRate tempProb = ComputeGroupedTotalsAlt(model, tempcutset);
								if (tempProb.Numerator < dataProb.Start)
								{
									// cut set prob. is less
									continue;
								}
							}
							dtspCutSets.Entries.Add(tempcutset);
						}
					}
				}
			}
			// The output becomes the next pass's input, and the output group is emptied and
			// unflagged so the next pass starts fresh.
			if (bReplacced)
			{
				ptspCutSets.CopyFrom(dtspCutSets);
				dtspCutSets.Entries.Clear();
				dtspCutSets.IsEnabled = false;
			}
		}
		// The last pass changed nothing, so dtspCutSets holds every surviving set exactly once per
		// pass copy.
		oGraph.End.CopyFrom(dtspCutSets);
		return SolveStatus.Success;
	}

	/// <summary>
	/// Runs ReduceGroup on every fault-tree pseudo gate, active or not, and always reports Success.
	/// </summary>
	static public SolveStatus ReduceAllGroups(FaultTreeModel model)
	{
		int iCount = model.PseudoGateCount();
		for (int i = 0; i < iCount; i++)
		{
			ReduceGroup(model, i);
		}
		return SolveStatus.Success;
	}

	/// <summary>
	/// Drops from TrueBranch each cut set that holds two Failure events at different positions
	/// whose primary events share a child link index. The earlier event's link group must be
	/// checked. Surviving sets are copied in their original order.
	/// </summary>
	static public void ReduceGroup(FaultTreeModel model, int terminalIndex)
	{
		EventTreeBranch oGraph = model.GetPseudoGate(terminalIndex);
		int iCutSetsCount = oGraph.TrueBranch.Entries.Count;
		if (iCutSetsCount == 0)
		{
			return;
		}
		ElementGroup sup = new ElementGroup();
		for (int i = 0; i < iCutSetsCount; i++)
		{
			int iCutSetEventsCount = oGraph.TrueBranch.Entries[i].Indices.Count;
			bool bDelete = false;
			// Only positions before the last are tried as the first of a pair, so single-event
			// sets are always kept.
			for (int j = 0; j < iCutSetEventsCount - 1 && !bDelete; j++)
			{
				int iSgateIndex = oGraph.TrueBranch.Entries[i].Indices[j];
				FaultTreeNode oSgate = model.GetPseudoEvent(iSgateIndex);
				if ((oSgate.Kind != FaultTreeNode.NodeKind.Event) || (oSgate.Outcome != FaultTreeNode.OutcomeKind.Failure))
				{
					continue;
				}
				int iLinX = oSgate.OwnerIndex;
				EventData oLinX = model.GetPrimaryEvent(iLinX);
				int iLinXCurrentModesCOunt = oLinX.ChildCount();
				for (int l = 0; l < iLinXCurrentModesCOunt && !bDelete; l++)
				{
					EventLink oLinXCurrentMode = oLinX.GetChild(l);
					TreeItem2 oCurrentConst = model.GetPrimaryEventGroup(oLinXCurrentMode.Index);
					// Only the earlier event's link group is tested for IsChecked. The later
					// event's matching link is accepted without that test.
					if (oCurrentConst.IsChecked == false)
					{
						continue;
					}
					for (int n = j + 1; n < iCutSetEventsCount && !bDelete; n++)
					{
						int iSgateIndexCurrent1 = oGraph.TrueBranch.Entries[i].Indices[n];
						FaultTreeNode oSgateCurrent1 = model.GetPseudoEvent(iSgateIndexCurrent1);
						if ((oSgateCurrent1.Kind == FaultTreeNode.NodeKind.Event) && (oSgateCurrent1.Outcome == FaultTreeNode.OutcomeKind.Failure))
						{
							int iLinXCurrent1 = oSgateCurrent1.OwnerIndex;
							EventData oLinXCurrent1 = model.GetPrimaryEvent(iLinXCurrent1);
							int iLinXCurrent1ModesCOunt = oLinXCurrent1.ChildCount();
							for (int k = 0; k < iLinXCurrent1ModesCOunt; k++)
							{
								EventLink oLinXCurrentMode1 = oLinXCurrent1.GetChild(k);
								// Example: if the owner of the event at j has checked link index
								// 12, and the owner of a later Failure event also lists index 12,
								// the whole set is deleted.
								if (oLinXCurrentMode1.Index == oLinXCurrentMode.Index)
								{
									bDelete = true; // this cut set should be deleted!!
									break;
								}
							}
						}
					}
				}
			}
			if (bDelete)
			{
				continue;
			}
			GroupItem temp = new GroupItem();
			temp.CopyFrom(oGraph.TrueBranch.Entries[i]);
			sup.Entries.Add(temp);
		}
		// TrueBranch is replaced by the survivors. An empty TrueBranch returned early and was left
		// untouched.
		oGraph.TrueBranch.CopyFrom(sup);
	}

	/// <summary>
	/// Runs ReduceCutSets on the TrueBranch of each active gate that has cut sets. Gate kinds are
	/// skipped unless BuildOnChange is set, and EtBranch and Consequence kinds are skipped unless
	/// BuildParallel is set. The first failing status is returned and the remaining gates are left
	/// unprocessed.
	/// </summary>
	static public SolveStatus ValidateGroups(FaultTreeModel model)
	{
		int iCount = model.PseudoGateCount();
		for (int i = 0; i < iCount; i++)
		{
			EventTreeBranch oGraph = model.GetPseudoGate(i);
			if (oGraph.IsActive == false)
			{
				continue;
			}
			if ((model.BuildOnChange == false) && (oGraph.Kind == EventTreeBranch.EventKind.Gate))
			{
				continue;
			}
			if ((model.BuildParallel == false) && ((oGraph.Kind == EventTreeBranch.EventKind.EtBranch) || (oGraph.Kind == EventTreeBranch.EventKind.Consequence)))
			{
				continue;
			}
			int iCount2 = oGraph.TrueBranch.Entries.Count;
			if (iCount2 == 0)
			{
				continue;
			}
			SolveStatus enurunresult = ReduceCutSets(model, oGraph.TrueBranch);
			if (enurunresult != SolveStatus.Success)
			{
				return enurunresult;
			}
		}
		return SolveStatus.Success;
	}

	/// <summary>
	/// Acts on the gates that ValidateGroups leaves out: Gate kinds when BuildOnChange is off and
	/// EtBranch when BuildParallel is off, with Consequence always skipped. Each cut set keeps its
	/// Failure events and its likely Success events. Other events are kept only if they belong to
	/// the driver set returned by IntersectCutSets.
	/// </summary>
	static public SolveStatus FilterSetsByStatus(FaultTreeModel model)
	{
		int iCount = model.PseudoGateCount();
		for (int i = 0; i < iCount; i++)
		{
			EventTreeBranch oGraph = model.GetPseudoGate(i);
			if (oGraph.IsActive == false)
			{
				continue;
			}
			if ((model.BuildOnChange == true) && (oGraph.Kind == EventTreeBranch.EventKind.Gate))
			{
				continue;
			}
			if ((model.BuildParallel == true) && (oGraph.Kind == EventTreeBranch.EventKind.EtBranch))
			{
				continue;
			}
			if ((EventTreeBranch.EventKind.Consequence == oGraph.Kind))
			{
				continue;
			}
			int iCount2 = oGraph.TrueBranch.Entries.Count;
			if (iCount2 == 0)
			{
				continue;
			}
			ElementGroup new_ptsp_cs = new ElementGroup(); // container for the new cutsets

			GroupItem driver_set = IntersectCutSets(oGraph.TrueBranch); // the driver set
			bool bAllDeleted = false;
			for (int j = 0; j < iCount2; j++)
			{
				int iEventsCount = oGraph.TrueBranch.Entries[j].Indices.Count;
				GroupItem new_ptsp_cs_members = new GroupItem(); // cutset container
				for (int k = 0; k < iEventsCount; k++) // loop over events
				{
					FaultTreeNode oEvent = model.GetPseudoEvent(oGraph.TrueBranch.Entries[j].Indices[k]);
					if (oEvent.Outcome == FaultTreeNode.OutcomeKind.Success)
					{
						// Example: FirstParameter 0.01 gives 0.99, which exceeds a LinkAlpha of
						// 0.9, so the event is kept. FirstParameter 0.5 gives 0.5 and falls
						// through to the driver test.
						double dInitialR = 1 - oEvent.FirstParameter; // 1 - q
						if (dInitialR > model.LinkAlpha)
						{
							new_ptsp_cs_members.Indices.Add(oGraph.TrueBranch.Entries[j].Indices[k]);
							continue;
						}
					}
					// Any outcome other than Failure takes the driver path, including Success
					// events that failed the threshold above.
					if (oEvent.Outcome == FaultTreeNode.OutcomeKind.Failure)
					{
						// is not a driver
						new_ptsp_cs_members.Indices.Add(oGraph.TrueBranch.Entries[j].Indices[k]);
					}
					else
					{
						// is a driver
						if (driver_set.Indices.Count > 0) // if there is driver set (user may selected not to include it)
						{
							for (int l = 0; l < driver_set.Indices.Count; l++)
							{
								if (oGraph.TrueBranch.Entries[j].Indices[k] == driver_set.Indices[l])
								{
									new_ptsp_cs_members.Indices.Add(oGraph.TrueBranch.Entries[j].Indices[k]); // if driver is part of driver_set put it in
									break;
								}
							}
						}
					}
				}
				// finaly put in new_ptsp_cs members
				if (new_ptsp_cs_members.Indices.Count == 0) // if all events deleted
				{
					// A cut set left with no events ends the loop over this gate's sets. Its
					// TrueBranch is then cleared and flagged instead of rebuilt.
					bAllDeleted = true;
					break;
				}
				else
				{
					new_ptsp_cs.Entries.Add(new_ptsp_cs_members);
				}
			}
			if (bAllDeleted)
			{
				oGraph.TrueBranch.Entries.Clear(); // tag will be set and no cutsets to calculate
				oGraph.TrueBranch.IsEnabled = true; //set tag
				continue;
			}
			// finaly copy the result to the cutsets group (if there is a cutset)
			SolveStatus enuRunResult = GenerateMinimalCutSets(model, SearchMode.Gates, 0, new_ptsp_cs);
			if (enuRunResult != SolveStatus.Success)
			{
				return enuRunResult;
			}
			oGraph.TrueBranch.CopyFrom(new_ptsp_cs); // this will delete old set (if no error)
		}
		return SolveStatus.Success;
	}

	/// <summary>
	/// Calls SortByImportance on TrueBranch of every active gate, and on FalseBranch as well when
	/// SignAssembly is set.
	/// </summary>
	static public SolveStatus ApplyLevelToSets(FaultTreeModel model)
	{
		int iCount = model.PseudoGateCount();
		for (int i = 0; i < iCount; i++)
		{
			EventTreeBranch oGraph = model.GetPseudoGate(i);
			if (oGraph.IsActive == false)
			{
				continue;
			}
			// The level is read again for each gate. The downgrade from Extended to Reduced for
			// EtBranch and Consequence gates therefore never carries over to later gates or back
			// to the model.
			ExpansionLevel enu152 = model.ExpansionLevel;
			if ((oGraph.Kind == EventTreeBranch.EventKind.EtBranch) || (oGraph.Kind == EventTreeBranch.EventKind.Consequence))
			{
				if (enu152 == ExpansionLevel.Extended)
				{
					enu152 = ExpansionLevel.Reduced;
				}
			}
			SortByImportance(model, oGraph.TrueBranch, SearchMode.Gates, enu152);

			// calc other cutsets if any

			if (model.SignAssembly)
			{
				SortByImportance(model, oGraph.FalseBranch, SearchMode.Gates, enu152);
			}
		}
		return SolveStatus.Success;
	}

	/// <summary>
	/// The RBD counterpart of ApplyLevelToSets. It visits only collapsed gates, sorts Start in
	/// Blocks mode and sorts End when OptionNu is set. The model level is used unchanged for every
	/// gate.
	/// </summary>
	static public SolveStatus ApplyLevelToGates(FaultTreeModel model)
	{
		int iCount = model.RbdPseudoGateCount();
		for (int i = 0; i < iCount; i++)
		{
			Block oGraph = model.GetRbdPseudoGate(i);
			if (oGraph.IsCollapsed == false)
			{
				continue;
			}
			SortByImportance(model, oGraph.Start, SearchMode.Blocks, model.ExpansionLevel);

			// calc other cutsets if any
			if (model.OptionNu)
			{
				SortByImportance(model, oGraph.End, SearchMode.Blocks, model.ExpansionLevel);
			}
		}
		return SolveStatus.Success;
	}

	/// <summary>
	/// Unions two groups. If either is flagged, the result is flagged with no entries. Otherwise it
	/// is first's sets followed by copies of second's, with no duplicate removal. Example:
	/// {{1},{2}} with {{2},{3}} gives {{1},{2},{2},{3}}.
	/// </summary>
	static public UndoState UnionSets(ElementGroup first, ElementGroup second)
	{
		UndoState result = new UndoState();

		// standard formula

		if ((first.IsEnabled == false) && (second.IsEnabled == false))
		{
			// If either side is empty, the result is a copy of the other side.
			if (first.Entries.Count == 0)
			{
				result.Data.CopyFrom(second);
				return result;
			}
			else if (second.Entries.Count == 0)
			{
				result.Data.CopyFrom(first);
				return result;
			}
			else
			{
				result.Data.CopyFrom(first);
				for (int i = 0; i < second.Entries.Count; i++)
				{
					GroupItem temp = new GroupItem();
					temp.CopyFrom(second.Entries[i]);
					result.Data.Entries.Add(temp);
				}
				return result;
			}
		}
		result.Data.IsEnabled = true;
		return result;
	}

	/// <summary>
	/// Computes the product of two RBD cut-set groups. RunBoundedSearch does the work, using limits
	/// taken from the model options OptionIndex, OptionPi, OptionRho and OptionWeight.
	/// </summary>
	static public UndoState MultiplySetsExact(FaultTreeModel model, TimeInterval limits, ElementGroup first, ElementGroup second)
	{
		UndoState result = new UndoState();
		// Emptiness is tested before the flags. An empty unflagged operand therefore yields an
		// empty result even when the other operand is flagged.
		if (((first.IsEnabled == false) && (first.Entries.Count == 0)) || ((second.IsEnabled == false) && (second.Entries.Count == 0)))
		{
			return result;
		}

		// special cases
		if (first.IsEnabled == true)
		{
			result.Data.CopyFrom(second);
			return result;
		}
		if (second.IsEnabled == true)
		{
			result.Data.CopyFrom(first);
			return result;
		}

		// special requirements formula

		int[] cutSet1 = new int[0];
		int[] cutSet1Ids = new int[0];
		int[] tempCutsNodes = new int[0];
		// Both operands are flattened into int arrays for the search. A failing status is passed
		// back in result.Status with no data.
		result.Status = FlattenGroups(first, ref cutSet1);
		if (result.Status != SolveStatus.Success)
		{
			return result;
		}
		result.Status = FlattenGroups(second, ref cutSet1Ids);
		if (result.Status != SolveStatus.Success)
		{
			return result;
		}

		// array for buffer
		int[] buffer = new int[model.RbdPseudoEventCount()];

		// organize data for the function call
		FilterSettings dataForConstraints = new FilterSettings();
		dataForConstraints.MaxOrder = model.OptionIndex;
		dataForConstraints.FirstSetCount = first.Entries.Count;
		dataForConstraints.SecondSetCount = second.Entries.Count;
		dataForConstraints.EventCount = model.RbdPseudoEventCount();
		dataForConstraints.UseOrderLimit = 0;
		if (model.OptionPi == true)
		{
			dataForConstraints.UseOrderLimit = 1;
		}
		dataForConstraints.UseProbabilityLimit = 0;
		if (model.OptionRho == true)
		{
			dataForConstraints.UseProbabilityLimit = 1;
		}
		// The threshold is log10 scaled by 100000 and truncated. OptionWeight 1e-6 gives -600000.
		// The default of -3000000 corresponds to 1e-30 on the same scale.
		dataForConstraints.LogThreshold = -3000000;
		dataForConstraints.UseCutoff = false;
		if (model.OptionWeight != 0.0)
		{
			dataForConstraints.LogThreshold = (int)(100000 * System.Math.Log10(model.OptionWeight));
		}

		// returned count
		int iTempCutsNodesCount2 = 0;

		result.Status = RunBoundedSearch(dataForConstraints, cutSet1, cutSet1Ids, ref tempCutsNodes, CutSetRows, buffer, ref iTempCutsNodesCount2);
		if (result.Status != SolveStatus.Success)
		{
			return result;
		}
		// FillGroup turns the returned count and flat array into result.Data.
		FillGroup(iTempCutsNodesCount2, tempCutsNodes, result.Data);

		return result;
	}

	/// <summary>
	/// Builds one group per cut set from the condition nodes of its events and multiplies these
	/// groups together. An empty unflagged input returns a flagged result, and a flagged input
	/// returns an empty one.
	/// </summary>
	static public UndoState BuildSetsFromFamily(FaultTreeModel model, TimeInterval limits, ElementGroup cutSets)
	{
		UndoState result = new UndoState();
		if ((cutSets.IsEnabled == false) && (cutSets.Entries.Count == 0))
		{
			result.Data.IsEnabled = true;
			return result;
		}
		if (cutSets.IsEnabled == true)
		{
			return result;
		}

		double dMaxProb1 = 0.0;
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			MarkovRate dprob = ComputeGroupedTotals(model, cutSets.Entries[i]);
			if (dprob.Numerator > dMaxProb1)
			{
				dMaxProb1 = dprob.Numerator;
			}
		}
		// Example: with a largest numerator of 1e-3 and LinkAlpha 0.01 the margin is 1e-5. When
		// NodeSortable is set, a set with 4e-6 is skipped.
		double dMargin = dMaxProb1 * model.LinkAlpha;
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			int iNumberOfBasicEvents = cutSets.Entries[i].Indices.Count;
			MarkovRate dprob = ComputeGroupedTotals(model, cutSets.Entries[i]);
			if ((model.NodeSortable) && (dprob.Numerator < dMargin))
			{
				continue;
			}
			ElementGroup tempPTSP = new ElementGroup();
			// lstFlags removes repeated Links indices within one cut set only. The fallback
			// LeftIndex entries are neither checked nor recorded.
			System.Collections.Generic.List<int> lstFlags = new System.Collections.Generic.List<int>();
			for (int j = 0; j < iNumberOfBasicEvents; j++)
			{
				FaultTreeNode oCurrentSgate = model.GetPseudoEvent(cutSets.Entries[i].Indices[j]);
				int iCurrentConditionNode = oCurrentSgate.LeftIndex;
				// Events with LeftIndex -1 add nothing. A cut set made only of such events yields
				// an empty group, and multiplying by it empties the result.
				if (iCurrentConditionNode != -1)
				{
					if (oCurrentSgate.Links.Count > 0)
					{
						for (int k = 0; k < oCurrentSgate.Links.Count; k++)
						{
							bool bFlagged = false;
							for (int l = 0; l < lstFlags.Count; l++)
							{
								if (oCurrentSgate.Links[k] == lstFlags[l])
								{
									bFlagged = true;
									break;
								}
							}
							if (bFlagged)
							{
								continue;
							}
							GroupItem oTempCutSet = new GroupItem();
							oTempCutSet.Indices.Add(oCurrentSgate.Links[k]);
							tempPTSP.Entries.Add(oTempCutSet);
							lstFlags.Add(oCurrentSgate.Links[k]);
						}
					}
					else
					{
						GroupItem oTempCutSet = new GroupItem();
						oTempCutSet.Indices.Add(iCurrentConditionNode);
						tempPTSP.Entries.Add(oTempCutSet);
					}
				}
			}
			// An empty accumulator takes the group as is, which covers the first group and also
			// any later one after a product came back empty.
			if (result.Data.Entries.Count == 0)
			{
				result.Data.CopyFrom(tempPTSP);
			}
			else
			{
				// result is replaced by the product. After every product RemoveSubsumedSets prunes
				// it in place before the next cut set is handled.
				result = MultiplySetsWithOptions(model, limits, result.Data, tempPTSP);
				if (result.Status != SolveStatus.Success)
				{
					return result;
				}
				SolveStatus enuRunResult = RemoveSubsumedSets(model, result.Data);
				if (enuRunResult != SolveStatus.Success)
				{
					result.Status = enuRunResult;
					return result;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Has the same shape as MultiplySetsExact, but over fault-tree pseudo events. Its search
	/// limits come from the TimeInterval argument: Index is the order cap, IsLocked and IsFirst
	/// switch the order and probability limits on, Start sets the log threshold, and IsLast and End
	/// set the cutoff.
	/// </summary>
	static public UndoState MultiplySetsWithOptions(FaultTreeModel model, TimeInterval limits, ElementGroup first, ElementGroup second)
	{
		UndoState result = new UndoState();
		if (((first.IsEnabled == false) && (first.Entries.Count == 0)) || ((second.IsEnabled == false) && (second.Entries.Count == 0)))
		{
			return result;
		}

		// special cases
		if (first.IsEnabled == true)
		{
			result.Data.CopyFrom(second);
			return result;
		}
		if (second.IsEnabled == true)
		{
			result.Data.CopyFrom(first);
			return result;
		}

		// special requirements formula

		int[] cutSet1 = new int[0];
		int[] cutSet1Ids = new int[0];
		int[] tempCutsNodes = new int[0];
		result.Status = FlattenGroups(first, ref cutSet1);
		if (result.Status != SolveStatus.Success)
		{
			return result;
		}
		result.Status = FlattenGroups(second, ref cutSet1Ids);
		if (result.Status != SolveStatus.Success)
		{
			return result;
		}

		// array for buffer
		int[] buffer = new int[model.PseudoEventCount()];

		// organize data for the function call
		FilterSettings dataForConstraints = new FilterSettings();
		dataForConstraints.VirtualMode = 0;
		if (model.NodeVirtualized)
		{
			dataForConstraints.VirtualMode = 1;
		}
		dataForConstraints.MaxOrder = limits.Index;
		dataForConstraints.FirstSetCount = first.Entries.Count;
		dataForConstraints.SecondSetCount = second.Entries.Count;
		dataForConstraints.EventCount = model.PseudoEventCount();
		dataForConstraints.UseOrderLimit = 0;
		if (limits.IsLocked == true)
		{
			dataForConstraints.UseOrderLimit = 1;
		}
		dataForConstraints.UseProbabilityLimit = 0;
		if (limits.IsFirst == true)
		{
			dataForConstraints.UseProbabilityLimit = 1;
		}
		dataForConstraints.LogThreshold = -3000000;
		// Example: Start 1e-4 gives 100000 × -4, which is -400000.
		if (limits.Start != 0.0)
		{
			dataForConstraints.LogThreshold = (int)(100000 * System.Math.Log10(limits.Start));
		}
		dataForConstraints.UseCutoff = limits.IsLast;
		dataForConstraints.Cutoff = limits.End;

		// returned count
		int iTempCutsNodesCount2 = 0;

		result.Status = RunBoundedSearch(dataForConstraints, cutSet1, cutSet1Ids, ref tempCutsNodes, CutSetRows, buffer, ref iTempCutsNodesCount2);
		if (result.Status != SolveStatus.Success)
		{
			return result;
		}
		FillGroup(iTempCutsNodesCount2, tempCutsNodes, result.Data);

		return result;
	}

	/// <summary>
	/// Removes in place each cut set that contains two Ccf-kind RBD events with the same Index.
	/// Repeated events of any other kind are kept. The status is always Success.
	/// </summary>
	static public SolveStatus RemoveContradictorySets(FaultTreeModel model, ElementGroup cutSets)
	{
		SolveStatus enuRunResult = SolveStatus.Success;

		// This function will delete any cut set which has
		// the same node repeated in it, I will loop over each cut set
		// checking for repetition of same node. If found, I will delete the cut set

		int iCutSetGroupCount = cutSets.Entries.Count;
		// Walking backwards lets RemoveAt drop the current set without shifting any set that has
		// not been visited yet.
		for (int i = iCutSetGroupCount - 1; i >= 0; i--)
		{
			//cutset from the last
			int iCutSetElementCount = cutSets.Entries[i].Indices.Count;
			bool bCompromised = false;
			for (int j = 0; j < iCutSetElementCount - 1 && !bCompromised; j++)
			{
				//cutset element from the first but not the last one
				BlockGroup oCurrentEvent = model.GetRbdPseudoEvent(cutSets.Entries[i].Indices[j]); // compare it to any following
				for (int l = j + 1; l < iCutSetElementCount; l++)
				{
					//next element in the cutset
					BlockGroup oEventCompareTo = model.GetRbdPseudoEvent(cutSets.Entries[i].Indices[l]);
					// Example: Ccf events at positions 0 and 2 that both have Index 5 remove the
					// set.
					if (oCurrentEvent.Kind == BlockGroup.BlockKind.Ccf && oEventCompareTo.Kind == BlockGroup.BlockKind.Ccf && oCurrentEvent.Index == oEventCompareTo.Index)
					{
						//this are the sam node and it repeated
						bCompromised = true;
						break;
					}
				}
			}
			if (bCompromised)
			{
				cutSets.Entries.RemoveAt(i);
			}
		}
		return enuRunResult;
	}

	/// <summary>
	/// Removes every cut set that does not contain eventIndex, walking backwards so removals stay
	/// safe. An empty group stays empty.
	/// </summary>
	static public void KeepSetsContaining(FaultTreeModel model, ElementGroup cutSets, int eventIndex)
	{
		for (int i = cutSets.Entries.Count - 1; i >= 0; i--)
		{
			bool bFound = false;
			for (int j = 0; j < cutSets.Entries[i].Indices.Count; j++)
			{
				if (cutSets.Entries[i].Indices[j] == eventIndex)
				{
					bFound = true;
				}
			}
			if (bFound == false)
			{
				cutSets.Entries.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Keeps only the cut sets whose ComputeGroupedTotals Value reaches the largest Value times
	/// LinkRotation. Example: a maximum of 2e-3 with LinkRotation 0.1 gives a margin of 2e-4, and
	/// sets below it are removed.
	/// </summary>
	static public void PruneByThreshold(FaultTreeModel model, ElementGroup cutSets)
	{
		// The maximum starts at 0, so if no Value is positive the margin is 0 and only negative
		// values could be removed.
		double dMaxImportance = 0.0;
		int iCutSetGroupCount = cutSets.Entries.Count;
		for (int i = 0; i < iCutSetGroupCount; i++)
		{
			MarkovRate values = ComputeGroupedTotals(model, cutSets.Entries[i]);
			if (values.Value > dMaxImportance)
			{
				dMaxImportance = values.Value;
			}
		}
		double dMargin = dMaxImportance * model.LinkRotation;
		for (int i = iCutSetGroupCount - 1; i >= 0; i--)
		{
			MarkovRate values = ComputeGroupedTotals(model, cutSets.Entries[i]);
			if (values.Value < dMargin)
			{
				cutSets.Entries.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Removes in place each cut set that holds two events with the same Kind and OwnerIndex but
	/// different Outcomes. When FilterRegex is set, a set is also removed if it holds two
	/// CommonCauseFailure events of the same owner where the earlier one is Failure.
	/// </summary>
	static public SolveStatus RemoveSubsumedSets(FaultTreeModel model, ElementGroup cutSets)
	{
		SolveStatus enuRunResult = SolveStatus.Success;

		// This function will delete any cut set which has
		// the same boolean gate connected to the same node repeated in it, I will loop over each cut set
		// checking for repetition of each booleam gate event individually for each node. 
		// If found, I will delete the cut set

		int iCutSetGroupCount = cutSets.Entries.Count;
		for (int i = iCutSetGroupCount - 1; i >= 0; i--)
		{
			//cutset from the last
			int iCutSetElementCount = cutSets.Entries[i].Indices.Count;
			bool bCompromised = false;
			for (int j = 0; j < iCutSetElementCount - 1 && !bCompromised; j++)
			{
				//cutset element from the first but not the last one
				FaultTreeNode oCurrentEvent = model.GetPseudoEvent(cutSets.Entries[i].Indices[j]); // compare it to any following
				for (int l = j + 1; l < iCutSetElementCount; l++)
				{
					//next element in the cutset
					FaultTreeNode oEventCompareTo = model.GetPseudoEvent(cutSets.Entries[i].Indices[l]);
					// Example: a Success event and a Failure event of the same owner and kind
					// remove the set.
					if ((oCurrentEvent.Outcome != oEventCompareTo.Outcome) && (oCurrentEvent.OwnerIndex == oEventCompareTo.OwnerIndex) && (oCurrentEvent.Kind == oEventCompareTo.Kind))
					{
						//this are the same node and it repeated
						bCompromised = true;
						break;
					}
					// Only the outcome of the earlier event is tested here. The later one may have
					// any outcome.
					if ((model.FilterRegex == true) && (oCurrentEvent.Kind == FaultTreeNode.NodeKind.CommonCauseFailure) && (oEventCompareTo.Kind == FaultTreeNode.NodeKind.CommonCauseFailure) && (oCurrentEvent.Outcome == FaultTreeNode.OutcomeKind.Failure) && (oCurrentEvent.OwnerIndex == oEventCompareTo.OwnerIndex))
					{
						bCompromised = true;
						break;
					}
				}
			}
			if (bCompromised)
			{
				cutSets.Entries.RemoveAt(i);
			}
		}
		return enuRunResult;
	}

	/// <summary>
	/// Does nothing and returns Success unless LinkScale lies in (0, 100]. Pass 0 fills Decreased
	/// parameters and writes the Lower fields, and pass 1 fills Increased parameters and writes the
	/// Upper fields. An error return skips the final Baseline refill.
	/// </summary>
	static public SolveStatus RunTwoPassAnalysis(FaultTreeModel model)
	{
		if ((model.LinkScale <= 0) || (model.LinkScale > 100))
		{
			return SolveStatus.Success;
		}
		for (int i = 0; i < 2; i++)
		{
			if (i == 0)
			{
				FillNodeParameters(model, AnalysisStage.Decreased);
			}
			else if (i == 1)
			{
				FillNodeParameters(model, AnalysisStage.Increased);
			}
			for (int j = 0; j < model.PseudoGateCount(); j++)
			{
				// Terminals are visited in the order given by model.Children, not by raw index. j
				// is a position in that list, so Children must hold at least PseudoGateCount
				// entries.
				int iNodeIndex = model.Children[j];
				EventTreeBranch oCurrentNode = model.GetPseudoGate(iNodeIndex);
				if (oCurrentNode.IsActive == true)
				{
					// calculate node value
					bool bStar = false;
					if (oCurrentNode.Kind == EventTreeBranch.EventKind.EtBranch || oCurrentNode.Kind == EventTreeBranch.EventKind.Consequence)
					{
						bStar = true; // they have the same algorithm, only the action at the end is different
					}
					// The evaluation result is checked before anything is stored, so a failing
					// gate writes no values.
					DistributionParameters runProbabilityResult = ComputeResult(model, bStar, oCurrentNode.TrueBranch);
					if (runProbabilityResult.Status != SolveStatus.Success)
					{
						return runProbabilityResult.Status; // error
					}
					// remember if needed
					SetGateProbabilities(model, oCurrentNode.Column, oCurrentNode.Row, runProbabilityResult.Mean, runProbabilityResult.Variance, oCurrentNode.Weight, oCurrentNode.Multiplicity);
					ItemSettings oTempCurrent = null;
					if (oCurrentNode.Kind == EventTreeBranch.EventKind.Consequence)
					{
						oTempCurrent = model.GetConsequence(oCurrentNode.Target);
					}
					if (i == 0)
					{
						oCurrentNode.Calculation.UnavailabilityLower = runProbabilityResult.Mean;
						oCurrentNode.Calculation.FrequencyLower = runProbabilityResult.Variance;
						oCurrentNode.Calculation.IntensityLower = runProbabilityResult.Deviation;
						if (oTempCurrent != null)
						{
							// Consequence totals are added with +=, not assigned. They sum the
							// Variance × Weight of all consequence gates sharing an Index and
							// build on any earlier contents.
							model.NodeCatalogValue.LowerTotals[oTempCurrent.Index] += (runProbabilityResult.Variance * oTempCurrent.Weight);
						}
					}
					else
					{
						oCurrentNode.Calculation.UnavailabilityUpper = runProbabilityResult.Mean;
						oCurrentNode.Calculation.FrequencyUpper = runProbabilityResult.Variance;
						oCurrentNode.Calculation.IntensityUpper = runProbabilityResult.Deviation;
						if (oTempCurrent != null)
						{
							model.NodeCatalogValue.UpperTotals[oTempCurrent.Index] += (runProbabilityResult.Variance * oTempCurrent.Weight);
						}
					}
				}
			}
		}
		// recalculate 
		FillNodeParameters(model, AnalysisStage.Baseline);
		return SolveStatus.Success;
	}
}
