/*
 * Holds an ordered list of SequenceItem entries for one event-tree column header and keeps it in
 * step with the model's event-tree branches. SyncItemCounts resizes each header's list to one more
 * than the highest PrimaryIndex among branches whose GroupIndex equals the header's Index.
 * ValidateSame resets the model's analysis state when two sequences differ. BuildDisplayValue and
 * SumMatchingEvents read the model to produce text or summed values for a position. Items are
 * reached only by position, so positions shift after a removal.
 */
using System;
using System.Collections;

class EventSequence
{
    /// <summary>
    /// Copies Name, Notes and Index, then rebuilds the list with new SequenceItem objects filled
    /// through SequenceItem.CopyFrom, so the two sequences share no item instances. Identifier,
    /// Order and Kind are not copied.
    /// </summary>
    public void CopyFrom(EventSequence source)
	{
		this.Name = source.Name;
		this.Notes = source.Notes;
		this.Index = source.Index;
		this.ClearItems();
		for (int i = 0; i < source.GetItemCount(); i++)
		{
			SequenceItem sourceItem = source.GetItem(i);
			int index = this.AddItem();
			SequenceItem targetItem = this.GetItem(index);
			targetItem.CopyFrom(sourceItem);
		}
	}

	/// <summary>
	/// Resets all analysis state when Index or the item count differs, or when items at the same
	/// position differ in EventIndex, GateIndex or Kind. The loop stops at the first mismatch, so
	/// the reset runs at most once, and equal sequences leave the model untouched.
	/// </summary>
	public static void ValidateSame(FaultTreeModel model, EventSequence first, EventSequence second)
	{
		if (first.Index != second.Index || first.GetItemCount() != second.GetItemCount())
		{
			model.ResetState(AnalysisState.SearchMode.All);
			return;
		}
		if (first.GetItemCount() != second.GetItemCount())
		{
			return;
		}
		for (int i = 0; i < first.GetItemCount(); i++)
		{
			SequenceItem firstItem = first.GetItem(i);
			SequenceItem secondItem = second.GetItem(i);
			if (firstItem.EventIndex != secondItem.EventIndex || firstItem.GateIndex != secondItem.GateIndex || firstItem.Kind != secondItem.Kind)
			{
				model.ResetState(AnalysisState.SearchMode.All);
				break;
			}
		}
	}

	/// <summary>
	/// A columnIndex of -1 processes every column header; any other value processes only the header
	/// at that position.
	/// </summary>
	public static void SyncItemCounts(FaultTreeModel model, int columnIndex)
	{
		for (int i = 0; i < model.EtColumnHeaderCount(); i++)
		{
			if (columnIndex == -1 || columnIndex == i)
			{
				EventSequence sequence = model.GetEtColumnHeader(i);
				int maxIndex = -1;
				for (int j = 0; j < model.EtBranchCount(); j++)
				{
					EventNode node = model.GetEtBranch(j);
					if (node.GroupIndex == sequence.Index && node.PrimaryIndex > maxIndex)
					{
						maxIndex = node.PrimaryIndex;
					}
				}
				// Example: matching branches with PrimaryIndex 0, 2 and 1 give maxIndex 2 and
				// required 3. With no matching branch, maxIndex stays -1, required is 0 and the
				// list is emptied.
				int required = maxIndex + 1;
				int current = sequence.GetItemCount();
				if (required == 0)
				{
					sequence.ClearItems();
				}
				else if (required > current)
				{
					for (int k = current; k < required; k++)
					{
						sequence.AddItem();
					}
				}
				else if (required < current)
				{
					// Trims from the end backwards so that positions still to be removed do not
					// shift; growth appends blank items.
					for (int l = current - 1; l >= required; l--)
					{
						sequence.RemoveItemAt(l);
					}
				}
			}
		}
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateIndicator(this);
	}

	public void ClearItems()
	{
		this.items.Clear();
	}

	public void RemoveItemAt(int index)
	{
		this.items.RemoveAt(index);
	}

	public int GetItemCount()
	{
		return this.items.Count;
	}

	public int AddItem()
	{
		this.items.Add(new SequenceItem());
		return this.items.Count - 1;
	}

    public SequenceItem GetItem(int index)
    {
        SequenceItem result = (SequenceItem)this.items[index];
        return result;
    }

	/// <summary>
	/// Returns a DisplayValue with HasValue false when index is out of range, when a gate or event
	/// index lies outside the model's lists, or when values are asked of a model that is not
	/// indexed. With showNames it gives the gate or primary event name. Otherwise it formats a
	/// number, "w=" frequency at position 0 and "Q=" unavailability elsewhere.
	/// </summary>
	public DisplayValue BuildDisplayValue(FaultTreeModel model, int index, bool showNames)
	{
		DisplayValue result = new DisplayValue();
		if (index < 0 || index >= this.items.Count)
		{
			return result;
		}
		if (!showNames && !model.IsIndexed)
		{
			return result;
		}
		SequenceItem item = this.GetItem(index);
		EventNode node = null;
		if (this.Index != -1)
		{
			node = model.GetEtBranch(this.Index);
		}
		// When this header's branch is a SecondaryEventTree, position 0 shows that branch's
		// frequency instead of the item. HasValue is set even in name mode, where Text stays
		// unset.
		if (index == 0 && node != null && node.Kind == EventNode.EventKind.SecondaryEventTree)
		{
			if (!showNames)
			{
				if (node.IsVisible)
				{
					result.Text = "w=" + ValueConverter.FormatNumberWithSettings(node.Frequency, true);
					// The rate unit label is added only when SpellCheck is set and SnapToGuides is
					// not; each "w=" text repeats this test.
					if (model.SpellCheck && !model.SnapToGuides)
					{
						result.Text = result.Text + " " + AnalysisState.RateUnitLabel(model.RateUnit);
					}
					result.Value = node.Frequency;
				}
				else
				{
					result.Text = "<" + Translator.Translate("Not calculated") + ">";
					result.Value = 0.0;
				}
			}
			result.HasValue = true;
			return result;
		}
		if (item.Kind == SequenceItem.NodeKind.Gate && !showNames)
		{
			if (item.GateIndex < 0 || item.GateIndex >= model.PseudoGateCount())
			{
				return result;
			}
			EventTreeBranch branch = model.GetPseudoGate(item.GateIndex);
			if (branch.IsActive && index == 0)
			{
				result.Text = "w=" + ValueConverter.FormatNumberWithSettings(branch.Calculation.FailureFrequency, true);
				if (model.SpellCheck && !model.SnapToGuides)
				{
					result.Text = result.Text + " " + AnalysisState.RateUnitLabel(model.RateUnit);
				}
				result.Value = branch.Calculation.FailureFrequency;
			}
			else if (branch.IsActive)
			{
				result.Text = "Q=" + ValueConverter.FormatNumberWithSettings(branch.Calculation.Unavailability, true);
				result.Value = branch.Calculation.Unavailability;
			}
			else
			{
				result.Text = "<" + Translator.Translate("Not calculated") + ">";
				result.Value = 0.0;
			}
		}
		else if (item.Kind == SequenceItem.NodeKind.Event && !showNames)
		{
			// The event index must be valid for both the pseudo event list and the primary event
			// list.
			if (item.EventIndex < 0 || item.EventIndex >= model.PseudoEventCount() || item.EventIndex >= model.PrimaryEventCount())
			{
				return result;
			}
			model.GetPrimaryEvent(item.EventIndex);
			FaultTreeNode faultNode = model.GetPseudoEvent(item.EventIndex);
			if (index == 0)
			{
				result.Text = "w=" + ValueConverter.FormatNumberWithSettings(faultNode.SecondParameter, true);
				if (model.SpellCheck && !model.SnapToGuides)
				{
					result.Text = result.Text + " " + AnalysisState.RateUnitLabel(model.RateUnit);
				}
				result.Value = faultNode.SecondParameter;
			}
			else if (faultNode.EventState == AnalysisState.EventState.Normal)
			{
				result.Text = "Q=" + ValueConverter.FormatNumberWithSettings(faultNode.FirstParameter, true);
				result.Value = faultNode.FirstParameter;
			}
			else if (faultNode.EventState == AnalysisState.EventState.Standby)
			{
				// Standby and Parallel show a fixed 0 or 1. Any other state leaves Text unset but
				// still returns HasValue true.
				result.Text = "Q=0";
				result.Value = 0.0;
			}
			else if (faultNode.EventState == AnalysisState.EventState.Parallel)
			{
				result.Text = "Q=1";
				result.Value = 1.0;
			}
		}
		else if (item.Kind == SequenceItem.NodeKind.Gate && showNames)
		{
			if (item.GateIndex < 0 || item.GateIndex >= model.GateCount())
			{
				return result;
			}
			LogicGate gate = model.GetGate(item.GateIndex);
			result.Text = gate.Name;
		}
		else if (item.Kind == SequenceItem.NodeKind.Event && showNames)
		{
			if (item.EventIndex < 0 || item.EventIndex >= model.PrimaryEventCount())
			{
				return result;
			}
			EventData eventData = model.GetPrimaryEvent(item.EventIndex);
			result.Text = eventData.Name;
		}
		result.HasValue = true;
		return result;
	}

	/// <summary>
	/// Position is 1-based: position 1 matches branches with PrimaryIndex 0. Each visible matching
	/// branch adds its Probability to Minimum and its Frequency to Maximum. For example,
	/// probabilities 0.1 and 0.2 add 0.3 to Minimum.
	/// </summary>
	public MinMaxRange SumMatchingEvents(FaultTreeModel model, int position)
	{
		MinMaxRange range = new MinMaxRange();
		if (!model.IsIndexed)
		{
			return range;
		}
		for (int i = 0; i < model.EtBranchCount(); i++)
		{
			EventNode node = model.GetEtBranch(i);
			if (node.GroupIndex == this.Index && node.PrimaryIndex == position - 1 && node.IsVisible)
			{
				range.Minimum += node.Probability;
				range.Maximum += node.Frequency;
			}
		}
		range.IsSet = true;
		return range;
	}

	public string Name;

	public string Notes;

	/// <summary>
	/// Event-tree branch this header refers to, or -1 for none. BuildDisplayValue skips the branch
	/// lookup at -1, and SyncItemCounts compares it with each branch's GroupIndex.
	/// </summary>
	public int Index;

	public int Order;

	/// <summary>
	/// Untyped list whose entries GetItem casts to SequenceItem, so only SequenceItem objects may
	/// be stored.
	/// </summary>
	private ArrayList items = new ArrayList();

	public FaultTreeModel.ItemKind Kind;

	/// <summary>
	/// Starts with empty Notes, Index -1, no items and a new Identifier from ValueConverter.NewId.
	/// </summary>
	public EventSequence(string name)
	{
		this.Name = name;
		this.Notes = "";
		this.Index = -1;
		this.Identifier = ValueConverter.NewId();
	}

	public string Identifier;
}
