internal partial class FaultTreeModel
	{
		/// <summary>
		/// Rebuilds each failure model's link labels: Format collects the names of RBD blocks
		/// pointing at it, and Unit collects the names of primary events pointing at it.
		/// </summary>
		public void RebuildLinkLabels()
		{
			RuleGroup failureModel;
			// Both labels are cleared first, so calling this again rebuilds them instead of
			// appending duplicate names.
			for (int i = 0; i < this.FailureModelCount(); i++)
			{
				failureModel = this.GetFailureModel(i);
				failureModel.Unit = "";
				failureModel.Format = "";
			}
			ComponentRecord block;
			RuleGroup linkedModel;
			for (int i = 0; i < this.RbdBlockCount(); i++)
			{
				block = this.GetRbdBlock(i);
				// An Index of -1 means the block has no linked failure model, so it adds nothing.
				if (block.Index != -1)
				{
					linkedModel = this.GetFailureModel(block.Index);
					// Once a label reaches RowLimit, later names are dropped; for example, Format
					// "Pump" plus block "Valve" becomes "Pump, Valve".
					bool flag2 = linkedModel.Format.Length >= ProjectDataManager.RowLimit;
					if (!flag2)
					{
						bool flag3 = linkedModel.Format.Length > 0;
						if (flag3)
						{
							linkedModel.Format += ", ";
						}
						linkedModel.Format += block.Name;
						// Only the append that first crosses RowLimit is truncated.
						bool flag4 = linkedModel.Format.Length > ProjectDataManager.RowLimit;
						if (flag4)
						{
							linkedModel.Format = TableDefinition.TruncateText(linkedModel.Format, TableDefinition.LengthLimit.Standard);
						}
					}
				}
			}
			for (int i = 0; i < this.PrimaryEventCount(); i++)
			{
				EventData memoryEntry = this.GetPrimaryEvent(i);
				// A ParentIndex of -1 leaves the event unlinked.
				if (memoryEntry.ParentIndex != -1)
				{
					linkedModel = this.GetFailureModel(memoryEntry.ParentIndex);
					bool flag2 = linkedModel.Unit.Length >= ProjectDataManager.RowLimit;
					if (!flag2)
					{
						bool flag3 = linkedModel.Unit.Length > 0;
						if (flag3)
						{
							linkedModel.Unit += ", ";
						}
						linkedModel.Unit += memoryEntry.Name;
						bool flag4 = linkedModel.Unit.Length > ProjectDataManager.RowLimit;
						if (flag4)
						{
							linkedModel.Unit = TableDefinition.TruncateText(linkedModel.Unit, TableDefinition.LengthLimit.Standard);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true only for a failure model that is not unconditional; any other object type
		/// returns false without looking up the index.
		/// </summary>
		public bool IsPendingFailure(FaultTreeModel.ObjectType objectType, int index)
		{
			bool result;
			if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
			{
				RuleGroup failureModel = this.GetFailureModel(index);
				bool isUnconditional = failureModel.IsUnconditional;
				if (!isUnconditional)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}
	}
