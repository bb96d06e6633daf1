/*
 * Estimates a minimum and maximum value for items whose latent failures are found only by periodic
 * tests, either for a whole group of pseudo events or for one failure model. Both methods split a
 * failure rate into revealed and latent shares by percentages. They then average a per-slice
 * unavailability over steps of the shortest test interval until the longest interval is covered.
 * The group method joins its tested members with its untested ones through products of their first
 * and second parameters. The single-part method also offers a closed-form estimate when time
 * averaging is off.
 */
using System;
using System.Windows.Forms;

internal partial class AnalysisState {
	/// <summary>
	/// Tested members give a joint time-averaged unavailability and a frequency; untested members
	/// enter through the product of their first parameters. Only groups with two, three or four
	/// tested members are computed. Any other count returns a range whose IsSet is still false.
	/// </summary>
	public static MinMaxRange CalculateTestedGroup(FaultTreeModel model, GroupItem group, AnalysisState.SearchMode mode) {
		MinMaxRange result = new MinMaxRange();
		int count = group.Indices.Count;
		int timedCount = 0;
		int otherCount = 0;
		// The timed arrays are filled from index 0 up to timedCount, and the other arrays up to
		// otherCount, so each one is sized for the case where every member lands on one side.
		double[] tauRates = new double[count];
		double[] faultTauRates = new double[count];
		double[] repairTimes = new double[count];
		double[] faultTauIntervals = new double[count];
		double[] tauIntervals = new double[count];
		double[] durationIntervals = new double[count];
		double[] revealedRates = new double[count];
		double[] durationRates = new double[count];
		double[] timedFirst = new double[count];
		double[] timedSecond = new double[count];
		double[] otherFirst = new double[count];
		double[] otherSecond = new double[count];

		for (int index = 0; index < count; index++) {
			int id = group.Indices[index];
			FaultTreeNode node = null;
			BlockGroup block = null;
			double first;
			double second;
			bool isCcf = false;
			int ccfIndex = -1;
			int ccfGroup;
			if (mode == AnalysisState.SearchMode.FaultTree) {
				node = model.GetPseudoEvent(id);
				first = node.FirstParameter;
				second = node.SecondParameter;
				if (node.Kind == FaultTreeNode.NodeKind.CommonCauseFailure) {
					isCcf = true;
				}

				ccfIndex = node.RightIndex;
				ccfGroup = node.Group;
			} else {
				block = model.GetRbdPseudoEvent(id);
				first = block.Probability;
				second = block.Value;
				if (block.Kind == BlockGroup.BlockKind.Ccf) {
					isCcf = true;
				}

				ccfIndex = block.Rank;
				ccfGroup = block.Group;
			}

			// Only normal fault-tree events and unselected RBD blocks can become tested items.
			// Every other member, including CCF events, goes to the other arrays below with its
			// first and second values.
			bool isBasic = mode == AnalysisState.SearchMode.FaultTree && node.Kind == FaultTreeNode.NodeKind.Event && node.EventState == AnalysisState.EventState.Normal
				|| mode == AnalysisState.SearchMode.BlockDiagram && block.Kind == BlockGroup.BlockKind.Block && !block.IsSelected;
			if (isBasic) {
				int modelIndex = -1;
				bool scaled = false;
				int position = -1;
				if (mode == AnalysisState.SearchMode.FaultTree) {
					EventData memory = model.GetPrimaryEvent(node.OwnerIndex);
					if (memory.LinkMode == AnalysisState.LinkKind.FailureModel) {
						modelIndex = memory.ParentIndex;
					}

					// Scaling by position happens only in fault-tree mode and only while
					// HasPendingChanges is set.
					if (HasPendingChanges) {
						scaled = node.IsSelected;
						position = node.Position;
					}
				} else {
					ComponentRecord record = model.GetRbdBlock(block.Index);
					if (record.LinkType == AnalysisState.LinkKind.FailureModel) {
						modelIndex = record.Index;
					}
				}

				ReliabilityModel.ModelType type = ReliabilityModel.ModelType.Fixed;
				double rate = 0;
				double revealedRate = 0;
				double repairTime = 0;
				double faultTau = 0;
				double tau = 0;
				// These defaults describe a member with no linked failure model: type Fixed keeps
				// it out of the tested branch. For a Dormant model, confidence 100 and
				// faultTauFactor 0 put its whole rate into tauRates.
				double confidence = 100;
				double faultTauFactor = 0;
				double duration = 0;
				if (modelIndex != -1) {
					RuleGroup failureModel = model.GetFailureModel(modelIndex);
					ReliabilityModel settings = new ReliabilityModel();
					settings.CopyFrom(failureModel.Settings);
					if (scaled) {
						ScaleParameter(settings, position);
					}

					type = settings.Kind;
					rate = settings.FailureRate;
					// When LinkFollow is set, a non-CCF member tied to a CCF entry has its rate
					// multiplied by the hit probability for that entry and group.
					if (model.LinkFollow && !isCcf && ccfIndex != -1) {
						model.GetCcfModel(ccfIndex);
						double hitProbability = CalculateHitProbability(model, ccfIndex, 1, ccfGroup);
						rate *= hitProbability;
					}

					double factor = GetTimeUnitFactor(model);
					if (factor != 1) {
						repairTime = settings.Mttr * factor;
					} else {
						repairTime = settings.Mttr;
					}

					tau = settings.Tau;
					faultTau = settings.FaultTau;
					revealedRate = 0;
					// Percentage split, e.g. rate 1e-6, MissionTime 60, MaxValue 90, MinValue 50
					// gives revealedPrimary 5.4e-7, latentPrimary 6e-8, revealedSecondary 2e-7 and
					// latentSecondary 2e-7.
					if (type == ReliabilityModel.ModelType.Iec61508 || type == ReliabilityModel.ModelType.Iec61508Ft) {
						double revealedPrimary = rate * 0.01 * settings.MissionTime * 0.01 * settings.MaxValue;
						double latentPrimary = rate * 0.01 * settings.MissionTime * 0.01 * (100 - settings.MaxValue);
						double revealedSecondary = rate * 0.01 * (100 - settings.MissionTime) * 0.01 * settings.MinValue;
						double latentSecondary = rate * 0.01 * (100 - settings.MissionTime) * 0.01 * (100 - settings.MinValue);
						// With the example above, both flags give revealed 7.4e-7 and rate 9.4e-7.
						// LinkOpenNew alone gives revealed 2e-7 and rate 4e-7. Otherwise revealed
						// is 5.4e-7 and rate 6e-7.
						if (model.LinkOpenNew && model.LinkPreview) {
							revealedRate = revealedPrimary + revealedSecondary;
						} else if (model.LinkOpenNew && !model.LinkPreview) {
							revealedRate = revealedSecondary;
						} else {
							revealedRate = revealedPrimary;
						}

						if (model.LinkOpenNew) {
							rate = revealedRate + latentSecondary;
						} else {
							rate = revealedRate + latentPrimary;
						}

						confidence = settings.Confidence;
						if (type == ReliabilityModel.ModelType.Iec61508Ft) {
							faultTauFactor = settings.FaultTauFactor;
						}

						duration = settings.Duration;
					}
				}

				// The three split rates always sum to rate minus revealedRate. For example, a
				// latent rate of 1e-6 with confidence 90 and faultTauFactor 20 gives 1.8e-7,
				// 7.2e-7 and 1e-7.
				if (rate > revealedRate && (type == ReliabilityModel.ModelType.Dormant || type == ReliabilityModel.ModelType.Iec61508 || type == ReliabilityModel.ModelType.Iec61508Ft)) {
					faultTauRates[timedCount] = (rate - revealedRate) * faultTauFactor * confidence * 0.0001;
					tauRates[timedCount] = (rate - revealedRate) * confidence * (100 - faultTauFactor) * 0.0001;
					durationRates[timedCount] = (rate - revealedRate) * (100 - confidence) * 0.01;
					repairTimes[timedCount] = repairTime;
					faultTauIntervals[timedCount] = faultTau;
					tauIntervals[timedCount] = tau;
					durationIntervals[timedCount] = duration;
					revealedRates[timedCount] = revealedRate;
					timedFirst[timedCount] = first;
					timedSecond[timedCount] = second;
					timedCount++;
					// Skipping the append below keeps each member in exactly one list.
					continue;
				}
			}

			otherFirst[otherCount] = first;
			otherSecond[otherCount] = second;
			otherCount++;
		}

		if (timedCount != 2 && timedCount != 3 && timedCount != 4) {
			return result;
		}

		// otherProduct multiplies every untested first value, and otherSum applies the product
		// rule to it: first a, b with second a', b' give a'·b + a·b'. With no untested members
		// they stay 1 and 0.
		double otherProduct = 1;
		double otherSum = 0;
		for (int outer = 0; outer < otherCount; outer++) {
			double term = otherSecond[outer];
			for (int inner = 0; inner < otherCount; inner++) {
				if (inner != outer) {
					term *= otherFirst[inner];
				}
			}

			otherSum += term;
			otherProduct *= otherFirst[outer];
		}

		double shortest;
		double longest;
		// Only intervals whose split rate is positive count. If none do, shortest stays at
		// GetLargeDouble and the check below returns.
		FindTestIntervalBounds(timedCount, tauRates, faultTauRates, durationRates, tauIntervals, faultTauIntervals, durationIntervals, out shortest, out longest);
		if (shortest == 0 || shortest == ValueConverter.GetLargeDouble() || longest == 0) {
			return result;
		}

		// This counts the slices of width shortest that fit into longest. The 1e-7 tolerance keeps
		// an exact multiple from losing a slice to rounding: longest 17520 with shortest 8760
		// gives 2, and 20000 also gives 2.
		int steps = (int)((longest + longest * 0.0000001) / shortest);
		if (steps < 1) {
			return result;
		}

		double[] level = new double[timedCount];
		double[] slope = new double[timedCount];
		double unavailability = 0;
		double frequency = 0;
		// Inside each slice, every item's unavailability is taken as level + slope·t. Level is the
		// total rate times repair time plus each latent rate times the time since that interval's
		// last test.
		for (int step = 0; step < steps; step++) {
			double time = step * shortest;
			for (int item = 0; item < timedCount; item++) {
				level[item] = (revealedRates[item] + faultTauRates[item] + tauRates[item] + durationRates[item]) * repairTimes[item]
					+ faultTauRates[item] * GetTestPhaseOffset(time, faultTauIntervals[item])
					+ tauRates[item] * GetTestPhaseOffset(time, tauIntervals[item])
					+ durationRates[item] * GetTestPhaseOffset(time, durationIntervals[item]);
				slope[item] = tauRates[item] + faultTauRates[item] + durationRates[item];
			}

			// Passing skip -1 averages the product over all items, which is the joint
			// unavailability for this slice.
			unavailability += AverageLinearProduct(level, slope, timedCount, -1, shortest);
			// For three or four items, the frequency adds each item's second value times the
			// averaged product of the other items.
			if (timedCount > 2) {
				for (int item = 0; item < timedCount; item++) {
					frequency += timedSecond[item] * AverageLinearProduct(level, slope, timedCount, item, shortest);
				}
			}
		}

		unavailability /= steps;
		if (timedCount == 2) {
			// For two items, the frequency uses the product rule on first and second values rather
			// than the time profile.
			frequency = timedFirst[1] * timedSecond[0] + timedFirst[0] * timedSecond[1];
		} else {
			frequency /= steps;
		}

		// The exponential form replaces the linear estimate only when that estimate is above
		// 1e-10.
		if (model.ApproximationMethod == AnalysisState.ApproximationMethod2.TimeAveraged && unavailability > 0.0000000001) {
			unavailability = 0;
			double[] weights = new double[timedCount];
			double[] decays = new double[timedCount];
			double[] testedRates = new double[timedCount];
			for (int step = 0; step < steps; step++) {
				double time = step * shortest;
				for (int item = 0; item < timedCount; item++) {
					double totalRate = faultTauRates[item] + tauRates[item] + durationRates[item] + revealedRates[item];
					// Each item's unavailability within the slice is taken as 1 −
					// weight·exp(−(decay + testedRate·t)), with weight equal to 1/(1 + total
					// rate·repair time).
					weights[item] = 1 / (1 + totalRate * repairTimes[item]);
					decays[item] = faultTauRates[item] * GetTestPhaseOffset(time, faultTauIntervals[item])
						+ tauRates[item] * GetTestPhaseOffset(time, tauIntervals[item])
						+ durationRates[item] * GetTestPhaseOffset(time, durationIntervals[item]);
					testedRates[item] = faultTauRates[item] + tauRates[item] + durationRates[item];
				}

				double sum = 1;
				// Inclusion–exclusion over every nonempty subset expands the product of the item
				// unavailabilities; three items give seven subsets. rateSum is positive because
				// each tested item's three rates add up to its positive latent rate.
				for (int subset = 1; subset < (1 << timedCount); subset++) {
					double weight = 1;
					double exponent = 0;
					double rateSum = 0;
					int size = 0;
					for (int item = 0; item < timedCount; item++) {
						if ((subset & (1 << item)) != 0) {
							weight *= weights[item];
							exponent += decays[item];
							rateSum += testedRates[item];
							size++;
						}
					}

					// The average of exp(−rateSum·t) over [0, shortest] is (1 −
					// e^(−rateSum·shortest))/(rateSum·shortest).
					double term = weight * Math.Exp(-exponent) * ValueConverter.OneMinusExp(-rateSum * shortest) / (shortest * rateSum);
					if (size % 2 == 1) {
						sum -= term;
					} else {
						sum += term;
					}
				}

				unavailability += sum;
			}

			unavailability /= steps;
		}

		if (unavailability > 1) {
			unavailability = 1;
		}

		if (otherProduct > 1) {
			otherProduct = 1;
		}

		// The product rule is used again. The maximum joins tested frequency with the untested
		// product, plus the untested derivative times tested unavailability; the minimum is the
		// joint value.
		result.Maximum = otherSum * unavailability + frequency * otherProduct;
		result.Minimum = otherProduct * unavailability;
		result.IsSet = true;
		return result;
	}

	/// <summary>
	/// The bounds are the smallest and largest test intervals among the intervals whose paired rate
	/// is positive. If no rate is positive, shortest stays at GetLargeDouble and longest stays 0.
	/// </summary>
	private static void FindTestIntervalBounds(int count, double[] tauRates, double[] faultTauRates, double[] durationRates, double[] tauIntervals, double[] faultTauIntervals, double[] durationIntervals, out double shortest, out double longest) {
		shortest = ValueConverter.GetLargeDouble();
		longest = 0;
		for (int item = 0; item < count; item++) {
			if (tauRates[item] > 0 && tauIntervals[item] < shortest) {
				shortest = tauIntervals[item];
			}

			if (faultTauRates[item] > 0 && faultTauIntervals[item] < shortest) {
				shortest = faultTauIntervals[item];
			}

			if (durationRates[item] > 0 && durationIntervals[item] < shortest) {
				shortest = durationIntervals[item];
			}

			if (tauRates[item] > 0 && tauIntervals[item] > longest) {
				longest = tauIntervals[item];
			}

			if (faultTauRates[item] > 0 && faultTauIntervals[item] > longest) {
				longest = faultTauIntervals[item];
			}

			if (durationRates[item] > 0 && durationIntervals[item] > longest) {
				longest = durationIntervals[item];
			}
		}
	}

	/// <summary>
	/// Returns the time since the most recent multiple of interval. Time 17520 with interval 8760
	/// gives 0, and 13140 gives 4380. The 1e-7 tolerance makes exact multiples land on 0.
	/// </summary>
	private static double GetTestPhaseOffset(double time, double interval) {
		return time - (int)((time + time * 0.0000001) / interval) * interval;
	}

	// Average over [0, width] of the product of the linear terms level + slope * t, leaving out the item at skip.
	private static double AverageLinearProduct(double[] level, double[] slope, int count, int skip, double width) {
		// The coefficients are built by multiplying the linear factors in turn. For levels a, b
		// and slopes c, d this gives [ab, ad+bc, cd].
		double[] coefficients = new double[count + 1];
		coefficients[0] = 1;
		int degree = 0;
		for (int item = 0; item < count; item++) {
			if (item == skip) {
				continue;
			}

			for (int power = degree + 1; power > 0; power--) {
				coefficients[power] = coefficients[power] * level[item] + coefficients[power - 1] * slope[item];
			}

			coefficients[0] *= level[item];
			degree++;
		}

		double average = 0;
		double widthPower = 1;
		// Each t^p term averages to width^p/(p+1), so the example gives ab + (ad+bc)·w/2 +
		// cd·w²/3.
		for (int power = 0; power <= degree; power++) {
			average += coefficients[power] * widthPower / (power + 1);
			widthPower *= width;
		}

		return average;
	}

	/// <summary>
	/// Computes one failure model on its own, using the same revealed and latent split as the group
	/// method. This method always returns a range with IsSet true.
	/// </summary>
	public static MinMaxRange CalculateTestedPart(FaultTreeModel model, ReliabilityModel settings) {
		MinMaxRange result = new MinMaxRange();
		double rate = settings.FailureRate;
		double revealedRate = 0;
		double revealedPrimary = rate * 0.01 * settings.MissionTime * 0.01 * settings.MaxValue;
		double latentPrimary = rate * 0.01 * settings.MissionTime * 0.01 * (100 - settings.MaxValue);
		double revealedSecondary = rate * 0.01 * (100 - settings.MissionTime) * 0.01 * settings.MinValue;
		double latentSecondary = rate * 0.01 * (100 - settings.MissionTime) * 0.01 * (100 - settings.MinValue);
		if (model.LinkOpenNew && model.LinkPreview) {
			revealedRate = revealedPrimary + revealedSecondary;
		} else if (model.LinkOpenNew && !model.LinkPreview) {
			revealedRate = revealedSecondary;
		} else {
			revealedRate = revealedPrimary;
		}

		if (model.LinkOpenNew) {
			rate = revealedRate + latentSecondary;
		} else {
			rate = revealedRate + latentPrimary;
		}

		double factor = GetTimeUnitFactor(model);
		double repairTime;
		if (factor != 1) {
			repairTime = settings.Mttr * factor;
		} else {
			repairTime = settings.Mttr;
		}

		double faultTau = settings.FaultTau;
		double tau = settings.Tau;
		double duration = settings.Duration;
		double downTime = repairTime;
		double faultTauRate = 0;
		double tauRate = 0;
		double durationRate = 0;
		// Without the Ft type there is no fault-tau share, so confidence alone divides the latent
		// rate between tau and duration.
		if (settings.Kind == ReliabilityModel.ModelType.Iec61508Ft) {
			faultTauRate = (rate - revealedRate) * settings.FaultTauFactor * settings.Confidence * 0.0001;
			tauRate = (rate - revealedRate) * settings.Confidence * (100 - settings.FaultTauFactor) * 0.0001;
			durationRate = (rate - revealedRate) * (100 - settings.Confidence) * 0.01;
		} else {
			tauRate = (rate - revealedRate) * settings.Confidence * 0.01;
			durationRate = (rate - revealedRate) * (100 - settings.Confidence) * 0.01;
		}

		double unavailability = 0;
		double revealedUnavailability = 0;
		if (model.ApproximationMethod == AnalysisState.ApproximationMethod2.TimeAveraged) {
			double shortest = ValueConverter.GetLargeDouble();
			double longest = 0;
			if (tauRate > 0 && tau < shortest) {
				shortest = tau;
			}

			if (faultTauRate > 0 && faultTau < shortest) {
				shortest = faultTau;
			}

			if (durationRate > 0 && duration < shortest) {
				shortest = duration;
			}

			if (tauRate > 0 && tau > longest) {
				longest = tau;
			}

			if (faultTauRate > 0 && faultTau > longest) {
				longest = faultTau;
			}

			if (durationRate > 0 && duration > longest) {
				longest = duration;
			}

			// When no tested interval exists, only revealed failures remain. Their unavailability
			// is λr·MTTR/(1+λr·MTTR): λr 1e-4 and MTTR 8 give about 7.994e-4.
			if (shortest == ValueConverter.GetLargeDouble()) {
				revealedUnavailability = revealedRate * repairTime / (1 + revealedRate * repairTime);
				result.Minimum = revealedUnavailability;
				if (model.LinkUnderline && !model.LinkOpenNew) {
					result.Maximum = rate - revealedRate;
				} else {
					result.Maximum = (rate - revealedRate) + (1 - revealedUnavailability) * revealedRate;
				}

				result.IsSet = true;
				return result;
			}

			// Here shortest is finite. A zero interval, or a zero step count below, returns IsSet
			// true with minimum and maximum still at 0.
			if (shortest == 0 || shortest == ValueConverter.GetLargeDouble() || longest == 0) {
				result.IsSet = true;
				return result;
			}

			int steps = (int)((longest + longest * 0.0000001) / shortest);
			if (steps < 1) {
				result.IsSet = true;
				return result;
			}

			double average = 0;
			int step = 0;
			while (step < steps) {
				double time = step * shortest;
				// These lines repeat GetTestPhaseOffset inline for each of the three intervals.
				double faultOffset = time - (int)((time + time * 0.0000001) / faultTau) * faultTau;
				double tauOffset = time - (int)((time + time * 0.0000001) / tau) * tau;
				double durationOffset = time - (int)((time + time * 0.0000001) / duration) * duration;
				double level = (revealedRate + faultTauRate + tauRate + durationRate) * downTime + faultTauRate * faultOffset + tauRate * tauOffset + durationRate * durationOffset;
				double slope = tauRate + faultTauRate + durationRate;
				// A linear term averaged over one slice equals level + slope·width/2.
				average = average + level + slope * shortest * 0.5;
				step++;
			}

			average /= steps;
			if (model.ApproximationMethod == AnalysisState.ApproximationMethod2.TimeAveraged && average > 0.0000000001) {
				average = 0;
				int exactStep = 0;
				while (exactStep < steps) {
					double time = exactStep * shortest;
					double faultOffset = time - (int)((time + time * 0.0000001) / faultTau) * faultTau;
					double tauOffset = time - (int)((time + time * 0.0000001) / tau) * tau;
					double durationOffset = time - (int)((time + time * 0.0000001) / duration) * duration;
					double totalRate = faultTauRate + tauRate + durationRate + revealedRate;
					double weight = 1 / (1 + totalRate * downTime);
					// Survival is weight·exp(−decay), so 1 − survival·(1 − e^(−λ·w))/(λ·w) is the
					// slice's average unavailability. testedRate is positive here because the
					// finite shortest means at least one split rate is positive.
					double survival = weight * Math.Exp(-(faultTauRate * faultOffset + tauRate * tauOffset + durationRate * durationOffset));
					double testedRate = faultTauRate + tauRate + durationRate;
					average = average + 1 - survival * ValueConverter.OneMinusExp(-testedRate * shortest) / (shortest * testedRate);
					exactStep++;
				}

				average /= steps;
			}

			unavailability = average;
			result.Minimum = unavailability;
		} else {
			// The closed form is each tested rate times half its interval, plus the latent rate
			// times repair time. For example, tauRate 1e-6 with tau 8760 adds 4.38e-3.
			unavailability = faultTauRate * settings.FaultTau * 0.5 + tauRate * settings.Tau * 0.5 + durationRate * settings.Duration * 0.5 + (rate - revealedRate) * repairTime;
			revealedUnavailability = revealedRate * repairTime;
			if (unavailability > 1) {
				unavailability = 1;
			}

			if (revealedUnavailability > 1) {
				revealedUnavailability = 1;
			}

			result.Minimum = unavailability + revealedUnavailability;
			if (result.Minimum > 1) {
				result.Minimum = 1;
			}
		}

		// The maximum is a failure frequency. On the time-averaged path revealedUnavailability is
		// still 0, so the revealed rate counts in full.
		if (model.LinkUnderline && !model.LinkOpenNew) {
			result.Maximum = (1 - unavailability) * (rate - revealedRate);
		} else {
			result.Maximum = (1 - unavailability) * (rate - revealedRate) + (1 - revealedUnavailability) * revealedRate;
		}

		result.IsSet = true;
		return result;
	}
}
