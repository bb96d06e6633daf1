internal partial class FaultTreeModel
	{
		/// <summary>
		/// Rebuilds every failure model's two link lists from scratch: Format collects linked
		/// diagram block names and Unit collects linked memory entry names, each a comma-separated
		/// list.
		/// </summary>
		public void RebuildLinkLabels()
		{
			RuleGroup @class;
			for (int i = 0; i < this.FailureModelCount(); i++)
			{
				@class = this.GetFailureModel(i);
				// Both lists are cleared first, so a model that nothing links to ends with empty
				// strings.
				@class.Unit = "";
				@class.Format = "";
			}
			ComponentRecord class2;
			RuleGroup class3;
			for (int i = 0; i < this.RbdBlockCount(); i++)
			{
				class2 = this.GetRbdBlock(i);
				if (class2.Index != -1)
				{
					class3 = this.GetFailureModel(class2.Index);
					// Once a list reaches RowLimit, later names are skipped entirely rather than
					// appended.
					bool flag2 = class3.Format.Length >= ProjectDataManager.RowLimit;
					if (!flag2)
					{
						bool flag3 = class3.Format.Length > 0;
						if (flag3)
						{
							class3.Format += ", ";
						}
						class3.Format += class2.Name;
						// Only the append that crosses RowLimit triggers truncation.
						bool flag4 = class3.Format.Length > ProjectDataManager.RowLimit;
						if (flag4)
						{
							class3.Format = TableDefinition.TruncateText(class3.Format, TableDefinition.LengthLimit.Standard);
						}
					}
				}
			}
			for (int i = 0; i < this.MemoryCount(); i++)
			{
				EventData class4 = this.GetMemory(i);
				// A ParentIndex of -1 means the entry links to no failure model.
				if (class4.ParentIndex != -1)
				{
					class3 = this.GetFailureModel(class4.ParentIndex);
					bool flag2 = class3.Unit.Length >= ProjectDataManager.RowLimit;
					if (!flag2)
					{
						bool flag3 = class3.Unit.Length > 0;
						if (flag3)
						{
							class3.Unit += ", ";
						}
						class3.Unit += class4.Name;
						bool flag4 = class3.Unit.Length > ProjectDataManager.RowLimit;
						if (flag4)
						{
							class3.Unit = TableDefinition.TruncateText(class3.Unit, TableDefinition.LengthLimit.Standard);
						}
					}
				}
			}
		}

		/// <summary>
		/// True only for a failure model whose IsUnconditional flag is unset; every other object
		/// type returns false.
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
