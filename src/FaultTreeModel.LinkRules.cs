/*
 * Decides whether a source slot may be dropped onto or linked under a destination slot, and wraps
 * PropagateFlags for validation. CanLinkTo holds the allowed pairs of source and destination
 * kinds. IsNotAncestorOf stops a group from being moved beneath itself by walking the parent chain
 * of three kinds of group. HasPdConflict compares the component kinds of two PD blocks and shows
 * any message it gets back. The Validate and ValidateItem overloads turn their arguments into a
 * slot list and four flags, and PropagateFlags does the work.
 */
using System;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Returns false when the source is the destination itself or lies on the destination's parent
	/// chain, and true otherwise. Example: destination group 5 links to 3, and 3 links to -1. A
	/// source of 3 matches on the first step and gives false. A source of 7 reaches -1 and gives
	/// true.
	/// </summary>
	public bool IsNotAncestorOf(ObjectSlot source, ObjectSlot destination)
	{
		// Slots in different models share no chain. The object casts force a reference comparison.
		if ((object)source.Target != (object)destination.Target)
		{
			return true;
		}
		// A destination Index of -1 has no chain to walk.
		if (destination.Index == -1)
		{
			return true;
		}
		// Slots of different kinds cannot be on each other's chain.
		if (source.Kind != destination.Kind)
		{
			return true;
		}
		// Dropping an item onto itself is refused.
		if (source.Index == destination.Index)
		{
			return false;
		}
		if (destination.Kind == ObjectType.GENERICDATAGROUP)
		{
			TreeEntry group = destination.Target.GetGenericDataGroup(destination.Index);
			// Each fetched entry's Index names the next entry up. The walk ends on a match (false)
			// or on -1 (true).
			while (group.Index != source.Index)
			{
				if (group.Index == -1)
				{
					return true;
				}
				group = destination.Target.GetGenericDataGroup(group.Index);
			}
			return false;
		}
		if (destination.Kind == ObjectType.WEIBULLSETTYPE)
		{
			TreeEntry2 setType = destination.Target.GetWeibullSetType(destination.Index);
			// Same walk as for generic data groups, following the lowercase index field.
			while (setType.index != source.Index)
			{
				if (setType.index == -1)
				{
					return true;
				}
				setType = destination.Target.GetWeibullSetType(setType.index);
			}
			return false;
		}
		// Kinds other than the three grouped kinds get no chain check.
		if (destination.Kind != ObjectType.GROWTHSETTYPE)
		{
			return true;
		}
		LabelItem growthType = destination.Target.GetGrowthSetType(destination.Index);
		// Same walk again, with SortIndex as the parent link.
		while (growthType.SortIndex != source.Index)
		{
			if (growthType.SortIndex == -1)
			{
				return true;
			}
			growthType = destination.Target.GetGrowthSetType(growthType.SortIndex);
		}
		return false;
	}

	/// <summary>
	/// Each source kind has its own else-if branch, and only the destinations listed in that branch
	/// give true. A null model on either side, a source kind with no branch, or a destination not
	/// listed for its branch all reach the final false.
	/// </summary>
	public bool CanLinkTo(ObjectSlot source, ObjectSlot destination)
	{
		if (source.Target != null && destination.Target != null)
		{
			if (source.Kind == ObjectType.RBDBLOCK || source.Kind == ObjectType.RBDREPEATBLOCK || source.Kind == ObjectType.RBDNODE || source.Kind == ObjectType.RBDCONNECTION || source.Kind == ObjectType.RBDLABEL)
			{
				// An RBD block may go onto any RBD block. The other RBD item kinds need a block
				// whose Index is not -1.
				if (destination.Kind == ObjectType.RBDBLOCK && source.Kind == ObjectType.RBDBLOCK)
				{
					return true;
				}
				if (destination.Kind == ObjectType.RBDBLOCK && destination.Index != -1)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.FAILUREMODEL || source.Kind == ObjectType.GENERICPARAMETER || source.Kind == ObjectType.GENERICDATAGROUP)
			{
				// Failure models, parameters and data groups all go only into a generic data
				// group.
				if (destination.Kind == ObjectType.GENERICDATAGROUP)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.LIBRARYBITMAP || source.Kind == ObjectType.LIBRARYBITMAPTYPE)
			{
				if (destination.Kind == ObjectType.LIBRARYBITMAPTYPE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.PDBLOCK && !source.IsEnabled)
			{
				// Only a PD block whose IsEnabled is false reaches this branch. An enabled PD
				// block matches no later branch and returns false.
				if (destination.Kind == ObjectType.PDBLOCK)
				{
					return true;
				}
				if (destination.Kind == ObjectType.FMBLOCK)
				{
					return true;
				}
				if (destination.Kind == ObjectType.RBDBLOCK)
				{
					return true;
				}
				if (destination.Kind == ObjectType.GATE)
				{
					return true;
				}
				if (destination.Kind == ObjectType.ALLOCATIONBLOCK)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.PDDERATING)
			{
				if (destination.Kind == ObjectType.PDDERATING)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.PDTASK)
			{
				if (destination.Kind == ObjectType.PDTASK)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.FMBLOCK)
			{
				// When the destination model is DisplayCentered, an FM block cannot go onto a
				// specific FM block that is visible. The same FM block target is allowed when not
				// centered.
				if (destination.Target.DisplayCentered && destination.Kind == ObjectType.FMBLOCK && destination.Index != -1 && destination.Target.GetFmBlock(destination.Index).IsVisible)
				{
					return false;
				}
				if (destination.Kind == ObjectType.FMBLOCK)
				{
					return true;
				}
				if (destination.Kind == ObjectType.RBDBLOCK)
				{
					return true;
				}
				if (destination.Kind == ObjectType.GATE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.FMMODE)
			{
				// An expanded FM mode cannot be moved at all.
				if (source.Index != -1 && source.Target.GetFmMode(source.Index).IsExpanded)
				{
					return false;
				}
				// In centered display, an FM mode needs a specific FM block that is visible. Index
				// -1 and hidden blocks are refused.
				if (destination.Target.DisplayCentered && destination.Kind == ObjectType.FMBLOCK)
				{
					if (destination.Index == -1)
					{
						return false;
					}
					if (destination.Index != -1 && !destination.Target.GetFmBlock(destination.Index).IsVisible)
					{
						return false;
					}
				}
				if (destination.Kind == ObjectType.FMBLOCK)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.FMSEVERITY)
			{
				if (destination.Kind == ObjectType.FMSEVERITY)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.FMAPPORT)
			{
				if (destination.Kind == ObjectType.FMAPPORT)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.FMPHRASE)
			{
				if (destination.Kind == ObjectType.FMPHRASE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.CCFMODEL || source.Kind == ObjectType.CCFMODELGROUP)
			{
				if (destination.Kind == ObjectType.CCFMODELGROUP)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.MARKOVMODEL || source.Kind == ObjectType.MARKOVMODELGROUP)
			{
				if (destination.Kind == ObjectType.MARKOVMODELGROUP)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.GATE)
			{
				// A gate slot with Index -1 may go onto another -1 gate but not onto a specific
				// gate.
				if (destination.Kind == ObjectType.GATE && destination.Index != -1 && source.Index == -1)
				{
					return false;
				}
				if (destination.Kind == ObjectType.GATE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.ETBRANCH)
			{
				if (destination.Kind == ObjectType.ETBRANCH)
				{
					// An ET branch whose ParentIndex is not -1 may not be moved to the top level.
					if (source.Index != -1 && destination.Index == -1 && source.Target.GetEtBranch(source.Index).ParentIndex != -1)
					{
						return false;
					}
					// Every other branch-to-branch move is allowed, including moves to a specific
					// branch.
					return true;
				}
			}
			else if (source.Kind == ObjectType.PRIMARYEVENT)
			{
				// Primary events go either under a gate or into a primary event group.
				if (destination.Kind == ObjectType.GATE)
				{
					return true;
				}
				if (destination.Kind == ObjectType.PRIMARYEVENTGROUP)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.PRIMARYEVENTGROUP)
			{
				if (destination.Kind == ObjectType.PRIMARYEVENTGROUP)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.FTLABEL)
			{
				if (destination.Kind == ObjectType.GATE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.ETLABEL)
			{
				if (destination.Kind == ObjectType.ETBRANCH)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.WEIBULLSET || source.Kind == ObjectType.WEIBULLSETTYPE)
			{
				if (destination.Kind == ObjectType.WEIBULLSETTYPE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.GROWTHSET || source.Kind == ObjectType.GROWTHSETTYPE)
			{
				if (destination.Kind == ObjectType.GROWTHSETTYPE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.ALLOCATIONBLOCK)
			{
				if (destination.Kind == ObjectType.ALLOCATIONBLOCK)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.CONSEQUENCE)
			{
				if (destination.Kind == ObjectType.CONSEQUENCE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSAFAILURE)
			{
				// Unlike most SSA kinds, a failure links to a different kind, an SSA function.
				if (destination.Kind == ObjectType.SSAFUNCTION)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSACLASSIFICATION)
			{
				if (destination.Kind == ObjectType.SSACLASSIFICATION)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSADOCUMENT || source.Kind == ObjectType.SSADOCUMENTGROUP)
			{
				if (destination.Kind == ObjectType.SSADOCUMENTGROUP)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSADETECTIONMETHOD || source.Kind == ObjectType.SSADETECTIONMETHODTYPE)
			{
				if (destination.Kind == ObjectType.SSADETECTIONMETHODTYPE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSAEFFECT || source.Kind == ObjectType.SSAEFFECTTYPE)
			{
				if (destination.Kind == ObjectType.SSAEFFECTTYPE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSAENVIRONMENT)
			{
				if (destination.Kind == ObjectType.SSAENVIRONMENT)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSAFUNCTION)
			{
				if (destination.Kind == ObjectType.SSAFUNCTION)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSAPHASE)
			{
				if (destination.Kind == ObjectType.SSAPHASE)
				{
					return true;
				}
			}
			else if (source.Kind == ObjectType.SSAPHRASE || source.Kind == ObjectType.SSAPHRASETYPE)
			{
				if (destination.Kind == ObjectType.SSAPHRASETYPE)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// A true result lets the operation continue. False comes from a null model or from a non-empty
	/// message returned by CompareComponentKinds, which is shown to the user first. Pairs that are
	/// not both PD blocks, and slots with Index -1, pass without any comparison.
	/// </summary>
	public bool HasPdConflict(ObjectSlot source, ObjectSlot destination)
	{
		if (source.Target != null && destination.Target != null)
		{
			FaultTreeModel sourceModel = source.Target;
			FaultTreeModel destinationModel = destination.Target;
			if (source.Kind == ObjectType.PDBLOCK && destination.Kind == ObjectType.PDBLOCK && source.Index != -1 && destination.Index != -1)
			{
				RbdBlock sourceBlock = sourceModel.GetPdBlock(source.Index);
				RbdBlock destinationBlock = destinationModel.GetPdBlock(destination.Index);
				// The destination's kind is passed first and the source's kind second.
				string text = CodeRegistry.CompareComponentKinds(destinationBlock.Kind, sourceBlock.Kind);
				if (text.Length > 0)
				{
					MessageHelper.ShowMessage(text);
					return false;
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// True only for a PD task dropped onto a PD block within the same model object. Any other
	/// pair, or a null model, gives false.
	/// </summary>
	public bool IsTaskInSameModel(ObjectSlot source, ObjectSlot destination)
	{
		if (source.Target != null && destination.Target != null)
		{
			FaultTreeModel model = destination.Target;
			if ((object)source.Target == (object)model && source.Kind == ObjectType.PDTASK && destination.Kind == ObjectType.PDBLOCK)
			{
				return true;
			}
			return false;
		}
		return false;
	}

	public bool Validate(SlotList slots)
	{
		// Same as the five-argument overload with all four options false.
		return PropagateFlags(slots, false, false, false, false);
	}

	public bool Validate(SlotList slots, bool option1, bool option2, bool option3, bool option4)
	{
		return PropagateFlags(slots, option1, option2, option3, option4);
	}

	public bool ValidateItem(ObjectSlot slot)
	{
		// A one-slot list lets a single item go through the same list-based PropagateFlags path.
		SlotList slots = new SlotList();
		slots.Add(slot);
		return PropagateFlags(slots, false, false, false, false);
	}

	public bool ValidateItem(ObjectSlot slot, bool option1, bool option2, bool option3, bool option4)
	{
		SlotList slots = new SlotList();
		slots.Add(slot);
		return PropagateFlags(slots, option1, option2, option3, option4);
	}
}
