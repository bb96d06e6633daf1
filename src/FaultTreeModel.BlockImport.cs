internal partial class FaultTreeModel
{
	/// <summary>
	/// Converts the item at index in target from the source's units into the target's units. The
	/// source and target types each pick which unit properties are read: the first chain reads the
	/// source's units and the second computes factors against the target's units. It then scales
	/// only that item's values. Rate values are multiplied by the rate factor, durations tied to
	/// the rate's time base are divided by it, and repair-time values are multiplied by the time
	/// factor.
	/// </summary>
	public static void ApplyUnitConversion(FaultTreeModel source, FaultTreeModel.ObjectType sourceType, FaultTreeModel target, FaultTreeModel.ObjectType targetType, int index)
	{
		// The same model and type share the same unit properties, so every factor would be 1 and
		// nothing would change.
		if (source == target && sourceType == targetType)
		{
			return;
		}
		// These defaults never reach a factor on their own. A factor is computed only when the
		// matching has-flag is set, so a source type outside the branches below leaves both
		// factors at 1 and no value is touched.
		AnalysisState.RateUnit rateUnit = AnalysisState.RateUnit.PerBillionHours;
		AnalysisState.RateMode timeUnit = AnalysisState.RateMode.Hours;
		bool hasRateUnit = false;
		bool hasTimeUnit = false;
		// A PD block carries both a rate unit and a time unit. The FM, SSA and allocation types
		// carry only a rate unit, so their time factor stays 1.
		if (sourceType == FaultTreeModel.ObjectType.PDBLOCK)
		{
			rateUnit = source.RateUnit2;
			timeUnit = source.PdTimeUnit;
			hasRateUnit = true;
			hasTimeUnit = true;
		}
		else if (sourceType == FaultTreeModel.ObjectType.FMBLOCK || sourceType == FaultTreeModel.ObjectType.FMMODE)
		{
			rateUnit = source.RateUnit3;
			hasRateUnit = true;
		}
		else if (sourceType == FaultTreeModel.ObjectType.SSAFAILURE)
		{
			rateUnit = source.RateUnit5;
			hasRateUnit = true;
		}
		else if (sourceType == FaultTreeModel.ObjectType.SSACLASSIFICATION)
		{
			rateUnit = source.RateUnit5;
			hasRateUnit = true;
		}
		else if (sourceType == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			// A failure model exposes its units only when SnapToGuides is false. Otherwise both
			// flags stay false and the conversion becomes a no-op.
			if (!source.SnapToGuides)
			{
				rateUnit = source.FailureModelRateUnit;
				timeUnit = source.FailureModelTimeUnit;
				hasRateUnit = true;
				hasTimeUnit = true;
			}
		}
		else if (sourceType == FaultTreeModel.ObjectType.GENERICPARAMETER && !source.SnapToGuides)
		{
			rateUnit = source.FailureModelRateUnit;
			timeUnit = source.FailureModelTimeUnit;
			hasRateUnit = true;
			hasTimeUnit = true;
		}
		else if (sourceType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
		{
			rateUnit = source.RateUnit4;
			hasRateUnit = true;
		}
		// A factor of exactly 1.0 is the signal for no change, and each target branch below skips
		// scaling on it.
		double rateFactor = 1.0;
		double timeFactor = 1.0;
		if (targetType == FaultTreeModel.ObjectType.PDBLOCK)
		{
			if (hasRateUnit)
			{
				// Worked example: a source in PerHour and a target in PerMillionHours give 1e6/1 =
				// 1e6, so a stored rate of 2e-6 becomes 2.
				rateFactor = FaultTreeModel.GetRateConversionFactor(rateUnit, target.RateUnit2);
			}
			if (hasTimeUnit)
			{
				timeFactor = FaultTreeModel.GetTimeConversionFactor(timeUnit, target.PdTimeUnit);
			}
			RbdBlock block = target.GetPdBlock(index);
			// The ten rate slots are converted independently. Only slots whose entry reports
			// IsSelected are rewritten, and the others keep their stored Score.
			if (rateFactor != 1.0)
			{
				RankedEntry parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue1);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue1, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue2);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue2, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue3);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue3, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue4);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue4, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue5);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue5, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue6);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue6, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue7);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue7, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue8);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue8, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue9);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue9, parameter.Score * rateFactor);
				}
				parameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RateValue10);
				if (parameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RateValue10, parameter.Score * rateFactor);
				}
			}
			// The repair time uses the time factor, not the rate factor. Going from Hours to
			// Minutes gives 60, so 1.5 becomes 90.
			if (timeFactor != 1.0)
			{
				RankedEntry timeParameter = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.RepairTime);
				if (timeParameter.IsSelected)
				{
					CodeRegistry.SetParameter(block, CodeRegistry.ParameterId.RepairTime, timeParameter.Score * timeFactor);
				}
			}
		}
		else if (targetType == FaultTreeModel.ObjectType.FMBLOCK)
		{
			if (hasRateUnit)
			{
				rateFactor = FaultTreeModel.GetRateConversionFactor(rateUnit, target.RateUnit3);
			}
			// The FM block's Baseline is scaled directly, with no rounding, unlike the
			// failure-model path.
			ModelData fmBlock = target.GetFmBlock(index);
			if (rateFactor != 1.0)
			{
				fmBlock.Baseline *= rateFactor;
			}
		}
		else if (targetType == FaultTreeModel.ObjectType.SSAFAILURE)
		{
			if (hasRateUnit)
			{
				rateFactor = FaultTreeModel.GetRateConversionFactor(rateUnit, target.RateUnit5);
			}
			EventNode2 failure = target.GetSsaFailure(index);
			if (rateFactor != 1.0)
			{
				failure.Value *= rateFactor;
			}
		}
		else if (targetType == FaultTreeModel.ObjectType.SSACLASSIFICATION)
		{
			if (hasRateUnit)
			{
				rateFactor = FaultTreeModel.GetRateConversionFactor(rateUnit, target.RateUnit5);
			}
			CacheEntry classification = target.GetSsaClassification(index);
			if (rateFactor != 1.0)
			{
				classification.Score *= rateFactor;
			}
		}
		else if (targetType == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			// When the target snaps to guides, neither factor is computed, so both stay 1 and the
			// model below is left unchanged.
			if (!target.SnapToGuides)
			{
				if (hasRateUnit)
				{
					rateFactor = FaultTreeModel.GetRateConversionFactor(rateUnit, target.FailureModelRateUnit);
				}
				if (hasTimeUnit)
				{
					timeFactor = FaultTreeModel.GetTimeConversionFactor(timeUnit, target.FailureModelTimeUnit);
				}
			}
			RuleGroup model = target.GetFailureModel(index);
			// Rate fields are multiplied and time-like fields (life bounds, mean life, scale,
			// deviation, MTTF, test interval, first test time, time at risk) are divided. For
			// example, going from PerHour to PerMillionHours (factor 1e6) turns a rate of 3e-6
			// into 3 and an MTTF of 2e5 into 0.2. Each result passes through RoundToDigits at
			// Digits6.
			if (rateFactor != 1.0)
			{
				model.Settings.LifeLower = ValueConverter.RoundToDigits(model.Settings.LifeLower / rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.LifeUpper = ValueConverter.RoundToDigits(model.Settings.LifeUpper / rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.RateLower = ValueConverter.RoundToDigits(model.Settings.RateLower * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.RateUpper = ValueConverter.RoundToDigits(model.Settings.RateUpper * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.FailureRate = ValueConverter.RoundToDigits(model.Settings.FailureRate * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.StandbyRate = ValueConverter.RoundToDigits(model.Settings.StandbyRate * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.MeanLife = ValueConverter.RoundToDigits(model.Settings.MeanLife / rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.ScaleParameter = ValueConverter.RoundToDigits(model.Settings.ScaleParameter / rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.ShapeDeviation = ValueConverter.RoundToDigits(model.Settings.ShapeDeviation / rateFactor, ValueConverter.DigitPrecision.Digits6);
				// Every phase rate is rewritten in place; an empty array leaves nothing to do.
				for (int i = 0; i < model.Settings.PhaseRates.Length; i++)
				{
					model.Settings.PhaseRates[i] = ValueConverter.RoundToDigits(model.Settings.PhaseRates[i] * rateFactor, ValueConverter.DigitPrecision.Digits6);
				}
				model.Settings.InitialRate = ValueConverter.RoundToDigits(model.Settings.InitialRate * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.FinalRate = ValueConverter.RoundToDigits(model.Settings.FinalRate * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.RateMin = ValueConverter.RoundToDigits(model.Settings.RateMin * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.RateMax = ValueConverter.RoundToDigits(model.Settings.RateMax * rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.Mttf = ValueConverter.RoundToDigits(model.Settings.Mttf / rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.TestInterval = ValueConverter.RoundToDigits(model.Settings.TestInterval / rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.FirstTestTime = ValueConverter.RoundToDigits(model.Settings.FirstTestTime / rateFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.TimeAtRisk = ValueConverter.RoundToDigits(model.Settings.TimeAtRisk / rateFactor, ValueConverter.DigitPrecision.Digits6);
			}
			// Repair quantities follow the time unit, so they can change even when the rate factor
			// is 1.
			if (timeFactor != 1.0)
			{
				model.Settings.Mttr = ValueConverter.RoundToDigits(model.Settings.Mttr * timeFactor, ValueConverter.DigitPrecision.Digits6);
				model.Settings.RepairTimeLimit = ValueConverter.RoundToDigits(model.Settings.RepairTimeLimit * timeFactor, ValueConverter.DigitPrecision.Digits6);
			}
		}
		else if (targetType == FaultTreeModel.ObjectType.GENERICPARAMETER)
		{
			if (!target.SnapToGuides)
			{
				if (hasRateUnit)
				{
					rateFactor = FaultTreeModel.GetRateConversionFactor(rateUnit, target.FailureModelRateUnit);
				}
				if (hasTimeUnit)
				{
					timeFactor = FaultTreeModel.GetTimeConversionFactor(timeUnit, target.FailureModelTimeUnit);
				}
			}
			ReliabilityParameter genericParameter = target.GetGenericParameter(index);
			// The generic parameter's Measure decides which factor applies, and Value and Limit
			// are always scaled together. The rate-like measures return right after converting.
			// When their factor is 1, they fall through the later checks, none of which matches a
			// rate-like measure.
			if (genericParameter.Measure == ReliabilityParameter.MeasureType.FailureRate || genericParameter.Measure == ReliabilityParameter.MeasureType.Frequency || genericParameter.Measure == ReliabilityParameter.MeasureType.StandbyFailureRate)
			{
				if (rateFactor != 1.0)
				{
					genericParameter.Value = ValueConverter.RoundToDigits(genericParameter.Value * rateFactor, ValueConverter.DigitPrecision.Digits6);
					genericParameter.Limit = ValueConverter.RoundToDigits(genericParameter.Limit * rateFactor, ValueConverter.DigitPrecision.Digits6);
					return;
				}
			}
			else if (genericParameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToFailure && rateFactor != 1.0)
			{
				// Mean time to failure is the reciprocal kind of quantity, so it is divided by the
				// rate factor.
				genericParameter.Value = ValueConverter.RoundToDigits(genericParameter.Value / rateFactor, ValueConverter.DigitPrecision.Digits6);
				genericParameter.Limit = ValueConverter.RoundToDigits(genericParameter.Limit / rateFactor, ValueConverter.DigitPrecision.Digits6);
				return;
			}
			if (genericParameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToRepair && timeFactor != 1.0)
			{
				// Mean time to repair is a duration in the time unit, so it uses the time factor
				// rather than the rate factor.
				genericParameter.Value = ValueConverter.RoundToDigits(genericParameter.Value * timeFactor, ValueConverter.DigitPrecision.Digits6);
				genericParameter.Limit = ValueConverter.RoundToDigits(genericParameter.Limit * timeFactor, ValueConverter.DigitPrecision.Digits6);
				return;
			}
			// A repair rate is given in the rate unit, so it is multiplied by the rate factor
			// like a failure rate.
			if (genericParameter.Measure == ReliabilityParameter.MeasureType.RepairRate && rateFactor != 1.0)
			{
				genericParameter.Value = ValueConverter.RoundToDigits(genericParameter.Value * rateFactor, ValueConverter.DigitPrecision.Digits6);
				genericParameter.Limit = ValueConverter.RoundToDigits(genericParameter.Limit * rateFactor, ValueConverter.DigitPrecision.Digits6);
			}
		}
		else if (targetType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
		{
			if (hasRateUnit)
			{
				rateFactor = FaultTreeModel.GetRateConversionFactor(rateUnit, target.RateUnit4);
			}
			// Only Deviation is converted on an allocation block, and it is not rounded.
			EventParameters allocationBlock = target.GetAllocationBlock(index);
			if (rateFactor != 1.0)
			{
				allocationBlock.Deviation *= rateFactor;
			}
		}
	}

	/// <summary>
	/// Maps each rate unit to how many of its units one per-hour rate equals: 1 for PerHour, 1e9
	/// for PerBillionHours, 1e6 for PerMillionHours and 8760 for PerYear. It returns toFactor /
	/// fromFactor. For example, PerBillionHours to PerMillionHours gives 1e6 / 1e9 = 0.001, so 500
	/// becomes 0.5. Any unit not listed counts as 1, the same as PerHour.
	/// </summary>
	public static double GetRateConversionFactor(AnalysisState.RateUnit fromUnit, AnalysisState.RateUnit toUnit)
	{
		double result = 1.0;
		// Equal units return exactly 1.0, which the caller treats as nothing to convert.
		if (fromUnit == toUnit)
		{
			return result;
		}
		double fromFactor = 1.0;
		double toFactor = 1.0;
		if (fromUnit == AnalysisState.RateUnit.PerHour)
		{
			fromFactor = 1.0;
		}
		else if (fromUnit == AnalysisState.RateUnit.PerBillionHours)
		{
			fromFactor = 1000000000.0;
		}
		else if (fromUnit == AnalysisState.RateUnit.PerMillionHours)
		{
			fromFactor = 1000000.0;
		}
		else if (fromUnit == AnalysisState.RateUnit.PerYear)
		{
			fromFactor = 8760.0;
		}
		if (toUnit == AnalysisState.RateUnit.PerHour)
		{
			toFactor = 1.0;
		}
		else if (toUnit == AnalysisState.RateUnit.PerBillionHours)
		{
			toFactor = 1000000000.0;
		}
		else if (toUnit == AnalysisState.RateUnit.PerMillionHours)
		{
			toFactor = 1000000.0;
		}
		else if (toUnit == AnalysisState.RateUnit.PerYear)
		{
			toFactor = 8760.0;
		}
		result = toFactor / fromFactor;
		return result;
	}

	/// <summary>
	/// Works the same way for time units: Hours counts as 1 and Minutes as 60, and the result is
	/// toFactor / fromFactor. Hours to Minutes gives 60, and Minutes to Hours gives 1/60, so 30
	/// becomes 0.5. Any other mode counts as Hours.
	/// </summary>
	public static double GetTimeConversionFactor(AnalysisState.RateMode fromUnit, AnalysisState.RateMode toUnit)
	{
		double result = 1.0;
		if (fromUnit == toUnit)
		{
			return result;
		}
		double fromFactor = 1.0;
		double toFactor = 1.0;
		if (fromUnit == AnalysisState.RateMode.Hours)
		{
			fromFactor = 1.0;
		}
		else if (fromUnit == AnalysisState.RateMode.Minutes)
		{
			fromFactor = 60.0;
		}
		if (toUnit == AnalysisState.RateMode.Hours)
		{
			toFactor = 1.0;
		}
		else if (toUnit == AnalysisState.RateMode.Minutes)
		{
			toFactor = 60.0;
		}
		result = toFactor / fromFactor;
		return result;
	}

	/// <summary>
	/// Creates one FM block for each qualifying PD block of this model and copies its text fields
	/// and quantity. It then gives each new block a unique name and remaps its parent index from PD
	/// numbering to FM numbering. It returns a default StateFlags, without IsLocked, when the
	/// clipboard has no first target, is empty or points at another model. It sets IsLocked only
	/// after a full import.
	/// </summary>
	public StateFlags ImportPdBlocks(ObjectSlot slot)
	{
		StateFlags result = new StateFlags();
		if (StartupManager.clipboard.GetFirstTarget() == null)
		{
			return result;
		}
		if (StartupManager.clipboard.GetCount() == 0)
		{
			return result;
		}
		FaultTreeModel sourceModel = StartupManager.clipboard.GetFirstTarget();
		// Because the source must be this model, the later sourceModel == this tests in this
		// method are always true.
		if (sourceModel != this)
		{
			return result;
		}
		// The count before any additions marks where the new blocks start. The later passes touch
		// only blocks at or after this index.
		int firstNew = this.FmBlockCount();
		for (int i = 0; i < sourceModel.PdBlockCount(); i++)
		{
			RbdBlock pdBlock = sourceModel.GetPdBlock(i);
			// Only Element items qualify. When IncludePdEntries is false, only non-PD components
			// are taken. Rejected PD blocks get Index -1 so the remap pass can tell they produced
			// no FM block.
			if (pdBlock.ItemType == FaultTreeModel.ItemKind.Element && (this.IncludePdEntries || CodeRegistry.IsNonPdComponent(pdBlock.Kind)))
			{
				string name = pdBlock.Name;
				int newIndex = this.AddFmBlock(name);
				ModelData fmBlock = this.GetFmBlock(newIndex);
				// The PD block's Index temporarily holds the index of the FM block made from it.
				// The naming pass reads it back to translate parent references.
				pdBlock.Index = newIndex;
				fmBlock.Name = pdBlock.Name;
				// This still holds a PD-block index (the PD block's SourceIndex), and the naming
				// pass converts it to an FM index.
				fmBlock.Index = pdBlock.SourceIndex;
				fmBlock.Title = pdBlock.Label;
				fmBlock.Author = pdBlock.Notes;
				fmBlock.Comment = pdBlock.Category;
				fmBlock.Source = pdBlock.Comment;
				fmBlock.Category = pdBlock.Expression;
				fmBlock.Reference = pdBlock.Unit;
				// The quantity's Rank becomes the Scale only when that parameter is selected;
				// otherwise Scale defaults to 1.
				RankedEntry quantity = CodeRegistry.GetParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
				if (quantity.IsSelected)
				{
					fmBlock.Scale = quantity.Rank;
				}
				else
				{
					fmBlock.Scale = 1;
				}
				// The three-character prefix is stripped again by Substring(3) in the naming pass.
				// Until then, the new block's name differs from the plain base name being checked
				// for clashes.
				string tempName = "$@*" + name;
				fmBlock.Name = tempName;
				// Only PD components get a link back to PD block i; non-PD components added by the
				// filter get no link options here.
				if (sourceModel == this && !CodeRegistry.IsNonPdComponent(pdBlock.Kind))
				{
					fmBlock.Options.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
					fmBlock.Options.IsEnabled = true;
					fmBlock.Options.Target = FaultTreeModel.ObjectType.PDBLOCK;
					fmBlock.Options.Index = i;
				}
			}
			else
			{
				pdBlock.Index = -1;
			}
		}
		if (sourceModel == this)
		{
			// Links are updated first. Then, unless validation is deferred, the options of every
			// block added in this call are reset.
			ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
			if (!this.DeferValidation)
			{
				for (int j = firstNew; j < this.FmBlockCount(); j++)
				{
					ModelData newBlock = this.GetFmBlock(j);
					newBlock.Options.Reset();
				}
			}
		}
		NameGenerator nameGenerator = new NameGenerator(this, FaultTreeModel.ObjectType.FMBLOCK);
		for (int k = firstNew; k < this.FmBlockCount(); k++)
		{
			ModelData fmBlock = this.GetFmBlock(k);
			string tempName = fmBlock.Name;
			string baseName = tempName.Substring(3);
			string uniqueName = baseName;
			// A name that already exists is replaced by one from GenerateName. Registering each
			// final name lets later blocks in the same pass see it as taken.
			if (nameGenerator.GetNameIndex(baseName) != -1)
			{
				uniqueName = nameGenerator.GenerateName(baseName);
			}
			fmBlock.Name = uniqueName;
			nameGenerator.Register(uniqueName, k);
			// Worked example: an FM block whose Index is 4 refers to PD block 4. If that PD block
			// became FM block 12, Index becomes 12; if it was rejected, its Index of -1 carries
			// over.
			if (fmBlock.Index != -1)
			{
				RbdBlock pdBlock = sourceModel.GetPdBlock(fmBlock.Index);
				fmBlock.Index = pdBlock.Index;
			}
			// A block left without a parent takes the slot's index, but only when the slot itself
			// is an FM block.
			if (fmBlock.Index == -1 && slot.Kind == FaultTreeModel.ObjectType.FMBLOCK)
			{
				fmBlock.Index = slot.Index;
			}
			// Library modes are applied to each new block after its name and parent are final.
			FmeaFileTransfer.ApplyLibraryModes(this, k);
		}
		// After the naming pass, the generator is reset and the model's structure flags,
		// root-cause flags, contributor ordering and descendant list are rebuilt over the whole
		// model.
		nameGenerator.Reset();
		FmeaFileTransfer.ResetStructureFlags(this);
		FmeaFileTransfer.ClearRootCauseFlags(this);
		FmeaFileTransfer.SortContributorLists(this, -1);
		FmeaFileTransfer.BuildDescendantList(this, null);
		result.IsLocked = true;
		return result;
	}

	/// <summary>
	/// Synchronises FM blocks with this model's PD blocks by name, reusing an FM block found by
	/// FindFmBlockIndex and adding one only when none exists. Unlike the import, it has no Element
	/// filter and no clipboard precondition, and it always ends with IsLocked set.
	/// </summary>
	public StateFlags RefreshPdBlocks()
	{
		StateFlags result = new StateFlags();
		FaultTreeModel sourceModel = this;
		int firstNew = this.FmBlockCount();
		for (int i = 0; i < sourceModel.PdBlockCount(); i++)
		{
			RbdBlock pdBlock = sourceModel.GetPdBlock(i);
			// Every PD block starts at -1, so blocks excluded by the filter below end with no FM
			// mapping.
			pdBlock.Index = -1;
			// A block is kept when IncludePdEntries allows it or it is a non-PD component. Non-PD
			// components additionally need IncludeNonPdEntries.
			if ((this.IncludePdEntries || CodeRegistry.IsNonPdComponent(pdBlock.Kind)) && (this.IncludeNonPdEntries || !CodeRegistry.IsNonPdComponent(pdBlock.Kind)))
			{
				string name = pdBlock.Name;
				int fmIndex = this.FindFmBlockIndex(name);
				bool isNew = false;
				if (fmIndex == -1)
				{
					fmIndex = this.AddFmBlock(name);
					isNew = true;
				}
				ModelData fmBlock = this.GetFmBlock(fmIndex);
				pdBlock.Index = fmIndex;
				// Only a newly added block takes the PD block's SourceIndex as its parent; an
				// existing block keeps its own Index. The text fields and Scale are overwritten in
				// both cases.
				if (isNew)
				{
					fmBlock.Index = pdBlock.SourceIndex;
				}
				fmBlock.Title = pdBlock.Label;
				fmBlock.Author = pdBlock.Notes;
				fmBlock.Comment = pdBlock.Category;
				fmBlock.Source = pdBlock.Comment;
				fmBlock.Category = pdBlock.Expression;
				fmBlock.Reference = pdBlock.Unit;
				RankedEntry quantity = CodeRegistry.GetParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
				if (quantity.IsSelected)
				{
					fmBlock.Scale = quantity.Rank;
				}
				else
				{
					fmBlock.Scale = 1;
				}
				// This test is always true here, so every matched FM block, existing or new, is
				// linked to PD block i.
				if (sourceModel == this)
				{
					fmBlock.Options.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
					fmBlock.Options.IsEnabled = true;
					fmBlock.Options.Target = FaultTreeModel.ObjectType.PDBLOCK;
					fmBlock.Options.Index = i;
				}
			}
		}
		if (sourceModel == this)
		{
			ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
			if (!this.DeferValidation)
			{
				for (int j = firstNew; j < this.FmBlockCount(); j++)
				{
					ModelData newBlock = this.GetFmBlock(j);
					newBlock.Options.Reset();
				}
			}
		}
		// Only blocks added in this call are remapped from PD to FM indices, through the Index
		// values set on the PD blocks above.
		for (int k = firstNew; k < this.FmBlockCount(); k++)
		{
			ModelData fmBlock = this.GetFmBlock(k);
			if (fmBlock.Index != -1)
			{
				RbdBlock pdBlock = sourceModel.GetPdBlock(fmBlock.Index);
				fmBlock.Index = pdBlock.Index;
			}
			FmeaFileTransfer.ApplyLibraryModes(this, k);
		}
		FmeaFileTransfer.ResetStructureFlags(this);
		// With deferred validation, only the new blocks that are not enabled have their options
		// reset.
		if (this.DeferValidation)
		{
			for (int l = firstNew; l < this.FmBlockCount(); l++)
			{
				ModelData newBlock = this.GetFmBlock(l);
				if (!newBlock.IsEnabled)
				{
					newBlock.Options.Reset();
				}
			}
		}
		// When RebuildFailureModelIndex is set, every FM block, including older ones, whose name
		// matches no PD block is collected. CompactObjectLists then removes them as a single
		// batch.
		if (this.RebuildFailureModelIndex)
		{
			SlotList orphans = new SlotList();
			for (int m = 0; m < this.FmBlockCount(); m++)
			{
				ModelData fmBlock = this.GetFmBlock(m);
				if (this.FindPdBlock(fmBlock.Name) == -1)
				{
					orphans.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this, m, -1, -1));
				}
			}
			this.CompactObjectLists(orphans);
		}
		// Structure flags are reset again because compaction may have changed the FM block list.
		FmeaFileTransfer.ResetStructureFlags(this);
		FmeaFileTransfer.ClearRootCauseFlags(this);
		FmeaFileTransfer.SortContributorLists(this, -1);
		FmeaFileTransfer.BuildDescendantList(this, null);
		result.IsLocked = true;
		return result;
	}

	/// <summary>
	/// Mirrors ImportPdBlocks, but creates allocation blocks. IncludeAllocationEntries is the
	/// filter, the quantity goes into Type and the link lives in Distribution. Every imported block
	/// is linked, not only PD components, and there are no library-mode or structure rebuild steps.
	/// </summary>
	public StateFlags ImportAllocationBlocks(ObjectSlot slot)
	{
		StateFlags result = new StateFlags();
		if (StartupManager.clipboard.GetFirstTarget() == null)
		{
			return result;
		}
		if (StartupManager.clipboard.GetCount() == 0)
		{
			return result;
		}
		FaultTreeModel sourceModel = StartupManager.clipboard.GetFirstTarget();
		if (sourceModel != this)
		{
			return result;
		}
		int firstNew = this.AllocationBlockCount();
		for (int i = 0; i < sourceModel.PdBlockCount(); i++)
		{
			RbdBlock pdBlock = sourceModel.GetPdBlock(i);
			// Items that are not Elements, or that are excluded by the filter, get Index -1 so
			// parent remapping yields -1 for them.
			if (pdBlock.ItemType == FaultTreeModel.ItemKind.Element && (this.IncludeAllocationEntries || CodeRegistry.IsNonPdComponent(pdBlock.Kind)))
			{
				string name = pdBlock.Name;
				int newIndex = this.AddAllocationBlock(name);
				EventParameters allocationBlock = this.GetAllocationBlock(newIndex);
				pdBlock.Index = newIndex;
				allocationBlock.Name = pdBlock.Name;
				allocationBlock.Index = pdBlock.SourceIndex;
				allocationBlock.Description = pdBlock.Label;
				allocationBlock.Unit = pdBlock.Notes;
				allocationBlock.Source = pdBlock.Unit;
				allocationBlock.Category = pdBlock.Comment;
				allocationBlock.Note = pdBlock.Expression;
				// Field mapping here differs from the FM import: Unit comes from Notes, Source
				// from Unit, and Formula from the PD block's Tag.
				allocationBlock.Formula = pdBlock.Tag;
				RankedEntry quantity = CodeRegistry.GetParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
				if (quantity.IsSelected)
				{
					allocationBlock.Type = quantity.Rank;
				}
				else
				{
					allocationBlock.Type = 1;
				}
				// The same "$@*" marker as in the FM import keeps the new name apart from its base
				// name until the naming pass strips it.
				string tempName = "$@*" + name;
				allocationBlock.Name = tempName;
				if (sourceModel == this)
				{
					allocationBlock.Distribution.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
					allocationBlock.Distribution.IsEnabled = true;
					allocationBlock.Distribution.Target = FaultTreeModel.ObjectType.PDBLOCK;
					allocationBlock.Distribution.Index = i;
				}
			}
			else
			{
				pdBlock.Index = -1;
			}
		}
		if (sourceModel == this)
		{
			// Links are updated before the naming pass, and the Distribution of new blocks is
			// reset unless validation is deferred.
			ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
			if (!this.DeferValidation)
			{
				for (int j = firstNew; j < this.AllocationBlockCount(); j++)
				{
					EventParameters newBlock = this.GetAllocationBlock(j);
					newBlock.Distribution.Reset();
				}
			}
		}
		NameGenerator nameGenerator = new NameGenerator(this, FaultTreeModel.ObjectType.ALLOCATIONBLOCK);
		for (int k = firstNew; k < this.AllocationBlockCount(); k++)
		{
			EventParameters allocationBlock = this.GetAllocationBlock(k);
			string tempName = allocationBlock.Name;
			// Substring(3) removes exactly the three-character marker added above.
			string baseName = tempName.Substring(3);
			string uniqueName = baseName;
			if (nameGenerator.GetNameIndex(baseName) != -1)
			{
				uniqueName = nameGenerator.GenerateName(baseName);
			}
			allocationBlock.Name = uniqueName;
			nameGenerator.Register(uniqueName, k);
			// The parent, still a PD index, is translated through the PD block's temporary Index
			// to the allocation index it produced.
			if (allocationBlock.Index != -1)
			{
				RbdBlock pdBlock = sourceModel.GetPdBlock(allocationBlock.Index);
				allocationBlock.Index = pdBlock.Index;
			}
			// An allocation block left without a parent takes the slot's index, but only when the
			// slot is an allocation block.
			if (allocationBlock.Index == -1 && slot.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
			{
				allocationBlock.Index = slot.Index;
			}
		}
		nameGenerator.Reset();
		result.IsLocked = true;
		return result;
	}

	/// <summary>
	/// Synchronises allocation blocks with this model's PD blocks by name, reusing matches from
	/// FindAllocationBlock and adding the missing ones. New blocks take the PD parent index and are
	/// then remapped.
	/// </summary>
	public StateFlags RefreshAllocationBlocks()
	{
		StateFlags result = new StateFlags();
		FaultTreeModel sourceModel = this;
		int firstNew = this.AllocationBlockCount();
		for (int i = 0; i < sourceModel.PdBlockCount(); i++)
		{
			RbdBlock pdBlock = sourceModel.GetPdBlock(i);
			pdBlock.Index = -1;
			// A block is kept when IncludeAllocationEntries allows it or it is a non-PD component.
			// A non-PD component also needs IncludeFmEntries.
			if ((this.IncludeAllocationEntries || CodeRegistry.IsNonPdComponent(pdBlock.Kind)) && (this.IncludeFmEntries || !CodeRegistry.IsNonPdComponent(pdBlock.Kind)))
			{
				string name = pdBlock.Name;
				int allocationIndex = this.FindAllocationBlock(name);
				bool isNew = false;
				if (allocationIndex == -1)
				{
					allocationIndex = this.AddAllocationBlock(name);
					isNew = true;
				}
				EventParameters allocationBlock = this.GetAllocationBlock(allocationIndex);
				pdBlock.Index = allocationIndex;
				// Only a new allocation block takes the PD SourceIndex as its parent; existing
				// blocks keep theirs while their text fields are refreshed.
				if (isNew)
				{
					allocationBlock.Index = pdBlock.SourceIndex;
				}
				allocationBlock.Description = pdBlock.Label;
				allocationBlock.Unit = pdBlock.Notes;
				allocationBlock.Source = pdBlock.Unit;
				allocationBlock.Category = pdBlock.Comment;
				allocationBlock.Note = pdBlock.Expression;
				allocationBlock.Formula = pdBlock.Tag;
				RankedEntry quantity = CodeRegistry.GetParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
				if (quantity.IsSelected)
				{
					allocationBlock.Type = quantity.Rank;
				}
				else
				{
					allocationBlock.Type = 1;
				}
				if (sourceModel == this)
				{
					allocationBlock.Distribution.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
					allocationBlock.Distribution.IsEnabled = true;
					allocationBlock.Distribution.Target = FaultTreeModel.ObjectType.PDBLOCK;
					allocationBlock.Distribution.Index = i;
				}
			}
		}
		if (sourceModel == this)
		{
			ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
			if (!this.DeferValidation)
			{
				for (int j = firstNew; j < this.AllocationBlockCount(); j++)
				{
					EventParameters newBlock = this.GetAllocationBlock(j);
					newBlock.Distribution.Reset();
				}
			}
		}
		// Remapping covers only blocks added by this call, using the PD blocks' Index values set
		// in the first loop.
		for (int k = firstNew; k < this.AllocationBlockCount(); k++)
		{
			EventParameters allocationBlock = this.GetAllocationBlock(k);
			if (allocationBlock.Index != -1)
			{
				RbdBlock pdBlock = sourceModel.GetPdBlock(allocationBlock.Index);
				allocationBlock.Index = pdBlock.Index;
			}
		}
		// Allocation blocks whose name matches no PD block are gathered across the whole list and
		// compacted together.
		if (this.RebuildAllocationIndex)
		{
			SlotList orphans = new SlotList();
			for (int l = 0; l < this.AllocationBlockCount(); l++)
			{
				EventParameters allocationBlock = this.GetAllocationBlock(l);
				if (this.FindPdBlock(allocationBlock.Name) == -1)
				{
					orphans.Add(new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, this, l, -1, -1));
				}
			}
			this.CompactObjectLists(orphans);
		}
		result.IsLocked = true;
		return result;
	}

	/// <summary>
	/// Builds allocation blocks from this model's FM blocks rather than its PD blocks. The
	/// clipboard guards and the return values are the same as in the PD imports. Each FM block's
	/// Group field temporarily holds the index of the allocation block made from it, playing the
	/// role that PD Index plays in the other imports.
	/// </summary>
	public StateFlags ImportFailureModeAllocations(ObjectSlot slot)
	{
		StateFlags result = new StateFlags();
		if (StartupManager.clipboard.GetFirstTarget() == null)
		{
			return result;
		}
		if (StartupManager.clipboard.GetCount() == 0)
		{
			return result;
		}
		FaultTreeModel sourceModel = StartupManager.clipboard.GetFirstTarget();
		if (sourceModel != this)
		{
			return result;
		}
		int firstNew = this.AllocationBlockCount();
		for (int i = 0; i < sourceModel.FmBlockCount(); i++)
		{
			ModelData fmBlock = sourceModel.GetFmBlock(i);
			// Only Element FM blocks qualify, and unless IncludeAllFmEntries is set, only those
			// that are not enabled. Rejected FM blocks get Group -1.
			if (fmBlock.Kind == FaultTreeModel.ItemKind.Element && (this.IncludeAllFmEntries || !fmBlock.IsEnabled))
			{
				string name = fmBlock.Name;
				int newIndex = this.AddAllocationBlock(name);
				EventParameters allocationBlock = this.GetAllocationBlock(newIndex);
				fmBlock.Group = newIndex;
				allocationBlock.Name = fmBlock.Name;
				// The parent index copied here is an FM index; the naming pass translates it to an
				// allocation index through Group.
				allocationBlock.Index = fmBlock.Index;
				allocationBlock.Description = fmBlock.Title;
				allocationBlock.Unit = fmBlock.Author;
				allocationBlock.Source = fmBlock.Reference;
				allocationBlock.Category = fmBlock.Source;
				allocationBlock.Note = fmBlock.Category;
				allocationBlock.Formula = fmBlock.Formula;
				// Scale is copied directly into Type; there is no quantity parameter lookup on
				// this path.
				allocationBlock.Type = fmBlock.Scale;
				string tempName = "$@*" + name;
				allocationBlock.Name = tempName;
				if (sourceModel == this)
				{
					allocationBlock.Distribution.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
					allocationBlock.Distribution.IsEnabled = true;
					// The Distribution link points at FM block i, not at a PD block.
					allocationBlock.Distribution.Target = FaultTreeModel.ObjectType.FMBLOCK;
					allocationBlock.Distribution.Index = i;
				}
			}
			else
			{
				fmBlock.Group = -1;
			}
		}
		if (sourceModel == this)
		{
			ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
			if (!this.DeferValidation)
			{
				for (int j = firstNew; j < this.AllocationBlockCount(); j++)
				{
					EventParameters newBlock = this.GetAllocationBlock(j);
					newBlock.Distribution.Reset();
				}
			}
		}
		NameGenerator nameGenerator = new NameGenerator(this, FaultTreeModel.ObjectType.ALLOCATIONBLOCK);
		for (int k = firstNew; k < this.AllocationBlockCount(); k++)
		{
			EventParameters allocationBlock = this.GetAllocationBlock(k);
			string tempName = allocationBlock.Name;
			string baseName = tempName.Substring(3);
			string uniqueName = baseName;
			if (nameGenerator.GetNameIndex(baseName) != -1)
			{
				uniqueName = nameGenerator.GenerateName(baseName);
			}
			allocationBlock.Name = uniqueName;
			nameGenerator.Register(uniqueName, k);
			if (allocationBlock.Index != -1)
			{
				// Worked example: a parent Index of 3 reads FM block 3. If that block became
				// allocation block 7, Index becomes 7; if it was rejected, its Group of -1 is
				// used.
				ModelData fmBlock = sourceModel.GetFmBlock(allocationBlock.Index);
				allocationBlock.Index = fmBlock.Group;
			}
			// The slot fallback applies only to blocks that still have no parent after the remap.
			if (allocationBlock.Index == -1 && slot.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
			{
				allocationBlock.Index = slot.Index;
			}
		}
		nameGenerator.Reset();
		result.IsLocked = true;
		return result;
	}

	/// <summary>
	/// Synchronises allocation blocks with this model's FM blocks by name, without the Element test
	/// of the import. Existing allocation blocks are refreshed, and missing ones are added with
	/// their FM parent index remapped through Group.
	/// </summary>
	public StateFlags RefreshFailureModeAllocations()
	{
		StateFlags result = new StateFlags();
		FaultTreeModel sourceModel = this;
		int firstNew = this.AllocationBlockCount();
		for (int i = 0; i < sourceModel.FmBlockCount(); i++)
		{
			ModelData fmBlock = sourceModel.GetFmBlock(i);
			// Group is cleared first so FM blocks skipped by the filter end with no allocation
			// mapping.
			fmBlock.Group = -1;
			if (this.IncludeAllFmEntries || !fmBlock.IsEnabled)
			{
				string name = fmBlock.Name;
				int allocationIndex = this.FindAllocationBlock(name);
				bool isNew = false;
				if (allocationIndex == -1)
				{
					allocationIndex = this.AddAllocationBlock(name);
					isNew = true;
				}
				EventParameters allocationBlock = this.GetAllocationBlock(allocationIndex);
				fmBlock.Group = allocationIndex;
				// Only a new block takes the FM block's parent index; existing allocation blocks
				// keep their Index while their text fields and Type are overwritten.
				if (isNew)
				{
					allocationBlock.Index = fmBlock.Index;
				}
				allocationBlock.Description = fmBlock.Title;
				allocationBlock.Unit = fmBlock.Author;
				allocationBlock.Source = fmBlock.Reference;
				allocationBlock.Category = fmBlock.Source;
				allocationBlock.Note = fmBlock.Category;
				allocationBlock.Formula = fmBlock.Formula;
				allocationBlock.Type = fmBlock.Scale;
				if (sourceModel == this)
				{
					allocationBlock.Distribution.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
					allocationBlock.Distribution.IsEnabled = true;
					allocationBlock.Distribution.Target = FaultTreeModel.ObjectType.FMBLOCK;
					allocationBlock.Distribution.Index = i;
				}
			}
		}
		if (sourceModel == this)
		{
			ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
			if (!this.DeferValidation)
			{
				for (int j = firstNew; j < this.AllocationBlockCount(); j++)
				{
					EventParameters newBlock = this.GetAllocationBlock(j);
					newBlock.Distribution.Reset();
				}
			}
		}
		// Only blocks added in this call are remapped, through the Group values assigned in the
		// first loop.
		for (int k = firstNew; k < this.AllocationBlockCount(); k++)
		{
			EventParameters allocationBlock = this.GetAllocationBlock(k);
			if (allocationBlock.Index != -1)
			{
				ModelData fmBlock = sourceModel.GetFmBlock(allocationBlock.Index);
				allocationBlock.Index = fmBlock.Group;
			}
		}
		// When RebuildFmAllocationIndex is set, every allocation block whose name matches no FM
		// block is collected. These are then removed in one CompactObjectLists call.
		if (this.RebuildFmAllocationIndex)
		{
			SlotList orphans = new SlotList();
			for (int l = 0; l < this.AllocationBlockCount(); l++)
			{
				EventParameters allocationBlock = this.GetAllocationBlock(l);
				if (this.FindFmBlockIndex(allocationBlock.Name) == -1)
				{
					orphans.Add(new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, this, l, -1, -1));
				}
			}
			this.CompactObjectLists(orphans);
		}
		result.IsLocked = true;
		return result;
	}
}
