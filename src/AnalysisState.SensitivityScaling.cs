internal partial class AnalysisState
{
	/// <summary>
	/// Scales one parameter of the pseudo-event at nodeIndex by model.Coefficients[factorIndex] and
	/// refreshes the node's FirstParameter (probability) and SecondParameter (frequency). The
	/// project's ParameterMeasureType chooses which parameter is scaled. Returns false when the
	/// node is not an Event or when that measure type does not fit the event's reliability model
	/// kind. Otherwise it returns true after the final clamps. factorIndex must be a valid index
	/// into Coefficients.
	/// </summary>
	public static bool ApplyScaling(int nodeIndex, int factorIndex)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
		// Only Event nodes carry scalable parameters, so any other node kind is left untouched and
		// reported as not scaled.
		if (node.Kind != FaultTreeNode.NodeKind.Event)
		{
			return false;
		}
		// For unavailability and frequency the stored node values are multiplied in place, so
		// repeated calls compound. For example, a coefficient of 2 applied twice leaves
		// FirstParameter four times its starting value.
		if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.Unavailability)
		{
			node.FirstParameter *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.Frequency)
		{
			node.SecondParameter *= model.Coefficients[factorIndex];
		}
		else
		{
			// Every other measure type scales an input of the underlying reliability model, not a
			// stored result. A ReliabilityModel is built from the primary event that owns this
			// node, the chosen input is scaled, and both node values are recomputed from it.
			ReliabilityModel reliability = new ReliabilityModel();
			int ownerIndex = node.OwnerIndex;
			EventData eventData = model.GetPrimaryEvent(ownerIndex);
			// A failure-model link fills the model from that group's Settings. A Markov link is
			// treated as a fixed model seeded with the node's present values. With neither link,
			// the new instance's default Kind decides which branch below runs, if any.
			if (eventData.LinkMode == AnalysisState.LinkKind.FailureModel && eventData.ParentIndex != -1)
			{
				RuleGroup group = model.GetFailureModel(eventData.ParentIndex);
				reliability.CopyFrom(group.Settings);
			}
			else if (eventData.LinkMode == AnalysisState.LinkKind.MarkovModel && eventData.TreeIndex != -1)
			{
				reliability.Kind = ReliabilityModel.ModelType.Fixed;
				reliability.Unavailability = node.FirstParameter;
				reliability.WeightFactor = node.SecondParameter;
			}
			if (reliability.Kind == ReliabilityModel.ModelType.Fixed)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.Unavailability)
				{
					reliability.Unavailability *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.Frequency)
					{
						return false;
					}
					reliability.WeightFactor *= model.Coefficients[factorIndex];
				}
				node.FirstParameter = reliability.Unavailability;
				node.SecondParameter = reliability.WeightFactor;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Rate)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.RepairRate)
					{
						return false;
					}
					reliability.RepairRate *= model.Coefficients[factorIndex];
				}
				// Recomputes unavailability from failure rate λ and repair rate μ over
				// model.Height as λ·OneMinusExp(−(λ+μ)·Height)/(λ+μ). The frequency is then (1 −
				// unavailability)·λ. The Mttf, RateMttr and Rate branches all share this form.
				double failureRate = reliability.FailureRate;
				double repairRate = reliability.RepairRate;
				// When both rates are zero the formula would divide zero by zero, so both outputs
				// are set to zero instead.
				if (failureRate + repairRate == 0.0)
				{
					node.FirstParameter = 0.0;
					node.SecondParameter = 0.0;
				}
				else
				{
					double exponent = (failureRate + repairRate) * model.Height;
					node.FirstParameter = failureRate * ValueConverter.OneMinusExp(-exponent) / (failureRate + repairRate);
					node.SecondParameter = (1.0 - node.FirstParameter) * failureRate;
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Mttf)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToFailure)
				{
					reliability.Mttf *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.MeanTimeToRepair)
					{
						return false;
					}
					reliability.Mttr *= model.Coefficients[factorIndex];
				}
				// An MTTF of zero is treated as an event that is always failed: unavailability 1
				// and frequency 0.
				if (reliability.Mttf == 0.0)
				{
					node.FirstParameter = 1.0;
					node.SecondParameter = 0.0;
				}
				else
				{
					// The failure rate is the reciprocal of MTTF, so Mttf 1000 gives 1e-3. With
					// Mttr zero, repair is instantaneous, so FirstParameter is 0 and the frequency
					// equals that rate.
					double failureRate = 1.0 / reliability.Mttf;
					if (reliability.Mttr == 0.0)
					{
						node.FirstParameter = 0.0;
						node.SecondParameter = failureRate;
					}
					else
					{
						// Only the repair time is multiplied by the time-unit factor before its
						// reciprocal is taken. The failure rate derived from MTTF is used as is.
						double unitFactor = GetTimeUnitFactor(model);
						double repairRate;
						if (unitFactor != 1.0)
						{
							repairRate = 1.0 / (reliability.Mttr * unitFactor);
						}
						else
						{
							repairRate = 1.0 / reliability.Mttr;
						}
						double exponent = (failureRate + repairRate) * model.Height;
						node.FirstParameter = failureRate * ValueConverter.OneMinusExp(-exponent) / (failureRate + repairRate);
						node.SecondParameter = (1.0 - node.FirstParameter) * failureRate;
					}
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Dormant)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToRepair)
				{
					reliability.Mttr *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.TestInterval)
					{
						return false;
					}
					reliability.Tau *= model.Coefficients[factorIndex];
				}
				double failureRate = reliability.FailureRate;
				double unitFactor = GetTimeUnitFactor(model);
				double repairTime;
				if (unitFactor != 1.0)
				{
					repairTime = reliability.Mttr * unitFactor;
				}
				else
				{
					repairTime = reliability.Mttr;
				}
				double testInterval = reliability.Tau;
				double unavailability;
				// The Peak approximation uses OneMinusExp(−λ·τ) alone, so the repair time does not
				// enter the result.
				if (model.ApproximationMethod == AnalysisState.ApproximationMethod2.Peak)
				{
					unavailability = ValueConverter.OneMinusExp(-failureRate * testInterval);
				}
				else if (failureRate * testInterval >= 1E-06)
				{
					double expTerm = ValueConverter.OneMinusExp(-failureRate * testInterval);
					unavailability = (testInterval - expTerm / failureRate + repairTime * expTerm) / (testInterval + repairTime * expTerm);
				}
				else
				{
					unavailability = (0.5 * failureRate * testInterval + failureRate * repairTime) / (1.0 + failureRate * repairTime);
				}
				node.FirstParameter = unavailability;
				node.SecondParameter = (1.0 - unavailability) * failureRate;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Iec61508)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToRepair)
				{
					reliability.Mttr *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.TestInterval)
					{
						return false;
					}
					reliability.Tau *= model.Coefficients[factorIndex];
				}
				// Both IEC 61508 kinds pass the scaled model to CalculateTestedPart. Its Minimum
				// becomes FirstParameter and its Maximum becomes SecondParameter.
				MinMaxRange range = CalculateTestedPart(model, reliability);
				node.FirstParameter = range.Minimum;
				node.SecondParameter = range.Maximum;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Iec61508Ft)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToRepair)
				{
					reliability.Mttr *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.TestInterval)
					{
						return false;
					}
					reliability.Tau *= model.Coefficients[factorIndex];
				}
				MinMaxRange range = CalculateTestedPart(model, reliability);
				node.FirstParameter = range.Minimum;
				node.SecondParameter = range.Maximum;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Sequential)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.TestInterval)
					{
						return false;
					}
					reliability.Tau *= model.Coefficients[factorIndex];
				}
				MinMaxRange range;
				// Detailed mode delegates to CalculateSplitRatio. Every other mode uses the linear
				// estimate below.
				if (model.ApproximationMode == AnalysisState.ApproximationMode.Detailed)
				{
					range = CalculateSplitRatio(model, reliability);
					node.FirstParameter = range.Minimum;
					node.SecondParameter = range.Maximum;
				}
				else
				{
					double failureRate = reliability.FailureRate;
					double testInterval = reliability.Tau;
					double factor;
					// Peak counts the whole test interval; otherwise half of it is averaged in.
					if (model.ApproximationMethod == AnalysisState.ApproximationMethod2.Peak)
					{
						factor = 1.0;
					}
					else
					{
						factor = 0.5;
					}
					// For example, λ=1e-4, τ=1000 and Height 500 with the non-Peak factor give
					// 0.5·0.1 + 0.05 = 0.1, and SecondParameter becomes 0.9·1e-4 = 9e-5.
					node.FirstParameter = factor * failureRate * testInterval + failureRate * model.Height;
					// The linear sum can exceed one for long intervals or heights, so it is capped
					// before the frequency is derived from it.
					if (node.FirstParameter > 1.0)
					{
						node.FirstParameter = 1.0;
					}
					node.SecondParameter = (1.0 - node.FirstParameter) * failureRate;
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.EtInitiator)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.Frequency)
				{
					reliability.WeightFactor *= model.Coefficients[factorIndex];
					node.FirstParameter = 0.0;
					node.SecondParameter = reliability.WeightFactor;
				}
				else
				{
					return false;
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Standby)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.StandbyFailureRate)
				{
					reliability.Sigma *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.RepairRate)
					{
						return false;
					}
					reliability.RepairRate *= model.Coefficients[factorIndex];
				}
				// CalculateRepairQueue returns a MarkovRate whose Numerator becomes FirstParameter
				// and whose Value becomes SecondParameter. The same mapping is used for every
				// MarkovRate result below.
				MarkovRate result = CalculateRepairQueue(reliability);
				node.FirstParameter = result.Numerator;
				node.SecondParameter = result.Value;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Lognormal)
			{
				// Only MTTF is scalable for this kind; any other measure type returns false before
				// anything is recomputed.
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToFailure)
				{
					reliability.Mttf *= model.Coefficients[factorIndex];
					MarkovRate result = CalculateLognormal(reliability, model.Height);
					node.FirstParameter = result.Numerator;
					node.SecondParameter = result.Value;
				}
				else
				{
					return false;
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.TimeAtRisk)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.TimeAtRisk)
					{
						return false;
					}
					// For this kind the TimeAtRisk measure scales the TestInterval field, which
					// holds the time at risk; Tau is not involved.
					reliability.TestInterval *= model.Coefficients[factorIndex];
				}
				double failureRate = reliability.FailureRate;
				double timeAtRisk = reliability.TestInterval;
				double probability = ValueConverter.OneMinusExp(-failureRate * timeAtRisk);
				node.FirstParameter = probability;
				node.SecondParameter = (1.0 - probability) * failureRate;
				// With LinkHover set, the frequency is scaled by the share of the mission height
				// spent at risk. For example, timeAtRisk 10 and Height 100 multiply it by 0.1. The
				// Height > 0 test keeps the division defined.
				if (model.LinkHover && model.Height > 0.0)
				{
					node.SecondParameter = node.SecondParameter * timeAtRisk / model.Height;
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Binomial)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.RepairRate)
					{
						return false;
					}
					reliability.RepairRate *= model.Coefficients[factorIndex];
				}
				MarkovRate result = CalculateStandbyBinomial(reliability, model.Height);
				node.FirstParameter = result.Numerator;
				node.SecondParameter = result.Value;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Poisson)
			{
				// Only the failure rate is scalable for the Poisson kind; the project height is
				// passed along as the exposure time.
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
					MarkovRate result = CalculatePoisson(reliability, model.Height);
					node.FirstParameter = result.Numerator;
					node.SecondParameter = result.Value;
				}
				else
				{
					return false;
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.RateMttr)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.MeanTimeToRepair)
					{
						return false;
					}
					reliability.Mttr *= model.Coefficients[factorIndex];
				}
				double failureRate = reliability.FailureRate;
				// A zero Mttr means instantaneous repair: probability 0 and frequency equal to the
				// failure rate, with no exponential evaluated.
				if (reliability.Mttr == 0.0)
				{
					node.FirstParameter = 0.0;
					node.SecondParameter = failureRate;
				}
				else
				{
					double unitFactor = GetTimeUnitFactor(model);
					double repairRate;
					if (unitFactor != 1.0)
					{
						repairRate = 1.0 / (reliability.Mttr * unitFactor);
					}
					else
					{
						repairRate = 1.0 / reliability.Mttr;
					}
					double exponent = (failureRate + repairRate) * model.Height;
					// For an exponent at or below 1e-10 the same form is used, giving a probability
					// near zero and frequency based on the failure rate.
					if (exponent > 1E-10)
					{
						node.FirstParameter = failureRate * ValueConverter.OneMinusExp(-exponent) / (failureRate + repairRate);
						node.SecondParameter = (1.0 - node.FirstParameter) * failureRate;
					}
					else
					{
						node.FirstParameter = failureRate * ValueConverter.OneMinusExp(-exponent) / (failureRate + repairRate);
						node.SecondParameter = (1.0 - node.FirstParameter) * failureRate;
					}
				}
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.SteadyState)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.MeanTimeToRepair)
					{
						return false;
					}
					reliability.Mttr *= model.Coefficients[factorIndex];
				}
				double failureRate = reliability.FailureRate;
				double unitFactor = GetTimeUnitFactor(model);
				// The steady-state unavailability is λ times the repair time in model units. For
				// example, λ=1e-4 and Mttr 10 with unit factor 1 give 1e-3, and the frequency is
				// 9.99e-5. The product is not capped here; the cap at the end of the method limits
				// it to one.
				double repairTime = reliability.Mttr * unitFactor;
				node.FirstParameter = failureRate * repairTime;
				node.SecondParameter = (1.0 - node.FirstParameter) * failureRate;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.Weibull)
			{
				// For Weibull, the CharacteristicLifetime measure scales ScaleParameter before
				// CalculateWeibull evaluates the model over model.Height.
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.CharacteristicLifetime)
				{
					reliability.ScaleParameter *= model.Coefficients[factorIndex];
				}
				else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToRepair)
				{
					reliability.Mttr *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.TestInterval)
					{
						return false;
					}
					reliability.Tau *= model.Coefficients[factorIndex];
				}
				MarkovRate result = CalculateWeibull(reliability, model.Height);
				node.FirstParameter = result.Numerator;
				node.SecondParameter = result.Value;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.FixedPhased)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.Unavailability)
				{
					reliability.Unavailability *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.Frequency)
					{
						return false;
					}
					reliability.WeightFactor *= model.Coefficients[factorIndex];
				}
				MarkovRate result = CalculateTabulated(reliability, model.Height);
				node.FirstParameter = result.Numerator;
				node.SecondParameter = result.Value;
			}
			else if (reliability.Kind == ReliabilityModel.ModelType.RatePhased)
			{
				if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
				{
					reliability.FailureRate *= model.Coefficients[factorIndex];
				}
				else
				{
					if (model.ParameterMeasureType != ReliabilityParameter.MeasureType.RepairRate)
					{
						return false;
					}
					reliability.RepairRate *= model.Coefficients[factorIndex];
				}
				// The phased-rate result comes entirely from CalculateRatePhased over
				// model.Height, using the same Numerator and Value mapping as the other MarkovRate
				// kinds.
				MarkovRate result = CalculateRatePhased(reliability, model.Height);
				node.FirstParameter = result.Numerator;
				node.SecondParameter = result.Value;
			}
		}
		// The node's clamp mode is applied after every path that reaches here, including the two
		// in-place multiplications at the top. It forces either the frequency or the probability
		// to zero.
		if (node.ClampMode == AnalysisState.ClampMode.ZeroFrequency)
		{
			node.SecondParameter = 0.0;
		}
		else if (node.ClampMode == AnalysisState.ClampMode.ZeroProbability)
		{
			node.FirstParameter = 0.0;
		}
		// This final cap keeps FirstParameter no greater than one. Nothing here bounds it below
		// zero or caps SecondParameter.
		if (node.FirstParameter > 1.0)
		{
			node.FirstParameter = 1.0;
		}
		// True is also returned when no kind branch matched, in which case only the clamps above
		// have changed the node.
		return true;
	}

	/// <summary>
	/// Multiplies the field of reliabilityModel that matches the project's ParameterMeasureType by
	/// model.Coefficients[factorIndex], in place. No node is touched and no derived probability or
	/// frequency is recomputed. Unlike ApplyScaling, it does not check whether the measure type
	/// suits the model's Kind. Returns false only when the measure type has no mapped field.
	/// </summary>
	public static bool ScaleParameter(ReliabilityModel reliabilityModel, int factorIndex)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.Unavailability)
		{
			reliabilityModel.Unavailability *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.Frequency)
		{
			reliabilityModel.WeightFactor *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.FailureRate)
		{
			reliabilityModel.FailureRate *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.RepairRate)
		{
			reliabilityModel.RepairRate *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToFailure)
		{
			reliabilityModel.Mttf *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.MeanTimeToRepair)
		{
			reliabilityModel.Mttr *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.TestInterval)
		{
			// TestInterval maps to the Tau field, while the TimeAtRisk measure below maps to the
			// TestInterval field, matching the field use in ApplyScaling.
			reliabilityModel.Tau *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.StandbyFailureRate)
		{
			reliabilityModel.Sigma *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.TimeAtRisk)
		{
			reliabilityModel.TestInterval *= model.Coefficients[factorIndex];
		}
		else if (model.ParameterMeasureType == ReliabilityParameter.MeasureType.CharacteristicLifetime)
		{
			reliabilityModel.ScaleParameter *= model.Coefficients[factorIndex];
		}
		else
		{
			// Any measure type not listed above leaves the model unchanged and reports that
			// nothing was scaled.
			return false;
		}
		return true;
	}
}
