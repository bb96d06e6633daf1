/*
 * Runs repeated sampled solves of a fault tree model and turns them into statistics, correlations
 * and time-integrated reliability figures. ComputeSampleStatistics solves every active pseudo gate
 * once per sample, adds the results into running sums and sums of squares on each gate, on the
 * consequence totals and on failure-mode channels, and then converts them into means, standard
 * deviations and confidence bounds. GetSampledValue picks the one model parameter recorded per
 * failure mode in each sample. ComputeCorrelation must run after that pass, because it reads each
 * channel's Samples and uses Minimum as the sample average that ComputeSampleStatistics leaves
 * there. ComputeIntegratedSensitivity instead steps fta.Height through a series of time points,
 * solves at each one and integrates the curves with the trapezoid rule. Both solver loops refill
 * node parameters at the Nominal stage when they finish.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Win32;

using ReliabilityWorkbench;

internal partial class AnalysisState
{
   /// <summary>
   /// Treats fta.SelectedIndex as the number of samples N. The accumulators it adds into (each
   /// gate's Calculation means and std devs, NodeCatalogValue.Mean and StdDev, and channel Minimum)
   /// start from their current values, so they must be zero before the call. Each std dev field
   /// holds a sum of squares until the closing passes turn it into a deviation.
   /// </summary>
   public static SolveStatus ComputeSampleStatistics(FaultTreeModel fta)
   {
      // With no samples there is nothing to average, and returning here also avoids dividing by N
      // = 0 further down.
      if (fta.SelectedIndex == 0) return SolveStatus.Success;

      // Seeds the random source once before any sampled parameters are drawn.
      SeedRandom(fta);

      // Statistic loop

      // Process statistics to calculate mean values and standard deviations

      for (int i = 0; i < fta.SelectedIndex; i++)
      {
         // Holds one sample's weighted consequence totals, with one slot per DefaultPrecision
         // index, addressed by consequence.Index.
         double[] deviationTopEventsLineages = new double[StartupManager.DefaultPrecision];

         for (int t = 0; t < StartupManager.DefaultPrecision; t++)
            deviationTopEventsLineages[t] = 0.0;

         // Refills node parameters at the Sampled stage on every iteration, so each sample is
         // solved with its own parameter set.
         FillNodeParameters(fta, AnalysisStage.Sampled);

         for (int j = 0; j < fta.PseudoGateCount(); j++)
         {
            // Gates are solved in the order listed in fta.Children, not in storage order.
            int iOrder = fta.Children[j];
            EventTreeBranch ft = fta.GetPseudoGate(iOrder);

            if (!ft.IsActive) continue;

            bool bRepair = false;
            // Event tree branches and consequences are solved with the repair flag set, and all
            // other gate kinds without it.
            if (ft.Kind == EventTreeBranch.EventKind.EtBranch || ft.Kind == EventTreeBranch.EventKind.Consequence)
               bRepair = true;

            DistributionParameters result = ComputeResult(fta, bRepair, ft.TrueBranch);

            // A failed solve ends the whole sampling run with that status.
            if (result.Status != SolveStatus.Success)
               return result.Status;

            // Writes this gate's mean and variance back into the model cell at its Column and Row.
            SetGateProbabilities(fta, ft.Column, ft.Row, result.Mean, result.Variance, ft.Weight, ft.Multiplicity);

            ItemSettings consequence = null;
            if (ft.Kind == EventTreeBranch.EventKind.Consequence)
               consequence = fta.GetConsequence(ft.Target);

            // The result fields are reused here: Mean carries unavailability, Variance carries
            // frequency and Deviation carries the conditional failure intensity. These lines add each
            // value to a running sum.
            ft.Calculation.UnavailabilityMean = ft.Calculation.UnavailabilityMean + result.Mean;
            ft.Calculation.FrequencyMean = ft.Calculation.FrequencyMean + result.Variance;
            ft.Calculation.IntensityMean = ft.Calculation.IntensityMean + result.Deviation;

            // Adds sums of squares in the StdDev fields; the later pass derives each deviation
            // from them as E[x²] − mean².
            ft.Calculation.UnavailabilityStdDev = ft.Calculation.UnavailabilityStdDev + result.Mean * result.Mean;
            ft.Calculation.FrequencyStdDev = ft.Calculation.FrequencyStdDev + result.Variance * result.Variance;
            ft.Calculation.IntensityStdDev = ft.Calculation.IntensityStdDev + result.Deviation * result.Deviation;

            // Adds the weighted frequency to this consequence's slot; for example, Variance 2e-4
            // with Weight 0.5 adds 1e-4 to that slot for this sample.
            if (consequence != null)
               deviationTopEventsLineages[consequence.Index] = deviationTopEventsLineages[consequence.Index] + result.Variance * consequence.Weight;

            // Per-sample points are stored only when Points was sized to exactly N in advance. X,
            // Y and Z hold unavailability, frequency and intensity, and the percentile branch
            // sorts them later.
            if (ft.Calculation.Points.Count == fta.SelectedIndex)
            {
               ft.Calculation.Points[i].X = result.Mean;
               ft.Calculation.Points[i].Y = result.Variance;
               ft.Calculation.Points[i].Z = result.Deviation;
            }
         }

         // Failure-mode values are recorded only under this flag combination; the averaging step
         // after the loop tests the same condition.
         if (fta.ReferenceResolved && fta.ReferenceBroken && !fta.NodeEditOnDoubleClick)
         {
            // loop over all failure modes
            for (int j = 0; j < fta.PseudoModelCount(); j++)
            {
               Channel fm = fta.GetPseudoModel(j);
               if(fm.Samples.Count == fta.SelectedIndex)
               {
                  // Stores this sample's representative parameter and adds it to Minimum, which
                  // serves as a running sum until it is divided by N.
                  fm.Samples[i] = GetSampledValue(fm.Settings);
                  fm.Minimum = fm.Minimum + fm.Samples[i];
               }

            }
         }


         // Find distribution of the consequence totals
         for (int k = 0; k < StartupManager.DefaultPrecision; k++)
         {
            // Keeps a sum and a sum of squares of each consequence total across samples, in the
            // same way as for the gates.
            fta.NodeCatalogValue.Mean[k] = fta.NodeCatalogValue.Mean[k] + deviationTopEventsLineages[k];
            fta.NodeCatalogValue.StdDev[k] = fta.NodeCatalogValue.StdDev[k] + deviationTopEventsLineages[k] * deviationTopEventsLineages[k];

            // Histogram values are kept only when the list was presized to N entries.
            if(fta.NodeCatalogValue.Histograms[k].Values.Count == fta.SelectedIndex)
               fta.NodeCatalogValue.Histograms[k].Values[i] = deviationTopEventsLineages[k];
         }
      }

      // Calculate the mean
      for (int j = 0; j < fta.PseudoGateCount(); j++)
      {
         // Gates are fetched by position here; the per-gate arithmetic does not depend on the
         // order in which they are visited.
         EventTreeBranch ft = fta.GetPseudoGate(j);

         if (!ft.IsActive) continue;

         ft.Calculation.UnavailabilityMean = ft.Calculation.UnavailabilityMean / fta.SelectedIndex;

         // Population variance. For example, samples 0.1 and 0.3 give sum 0.4 and mean 0.2; the
         // squares sum to 0.10, so 0.10/2 − 0.04 = 0.01 and the deviation is 0.1.
         double variance = ft.Calculation.UnavailabilityStdDev / fta.SelectedIndex - ft.Calculation.UnavailabilityMean * ft.Calculation.UnavailabilityMean;
         // Rounding can make E[x²] − mean² slightly negative when all samples are nearly equal, so
         // it is clamped to zero before the square root.
         if (variance < 0.0)
            variance = 0.0;
         ft.Calculation.UnavailabilityStdDev = Math.Sqrt(variance);

         ft.Calculation.FrequencyMean = ft.Calculation.FrequencyMean / fta.SelectedIndex;

         variance = ft.Calculation.FrequencyStdDev / fta.SelectedIndex - ft.Calculation.FrequencyMean * ft.Calculation.FrequencyMean;
         if (variance < 0.0)
            variance = 0.0;
         ft.Calculation.FrequencyStdDev = Math.Sqrt(variance); 
      
         ft.Calculation.IntensityMean = ft.Calculation.IntensityMean / fta.SelectedIndex;

         variance = ft.Calculation.IntensityStdDev / fta.SelectedIndex - ft.Calculation.IntensityMean * ft.Calculation.IntensityMean;
         if (variance < 0.0)
            variance = 0.0;
         ft.Calculation.IntensityStdDev = Math.Sqrt(variance);

      }

      // calc failure mode mean
      if (fta.ReferenceResolved && fta.ReferenceBroken && !fta.NodeEditOnDoubleClick)
      {
         // loop over all failure modes
         for (int j = 0; j < fta.PseudoModelCount(); j++)
         {
            Channel fm = fta.GetPseudoModel(j);

            // Turns the running sum into the sample average; ComputeCorrelation subtracts this
            // value from each sample.
            fm.Minimum = fm.Minimum / fta.SelectedIndex;
         }
      }

      // Find mean and deviation of the consequence totals
      for (int l = 0; l < StartupManager.DefaultPrecision; l++)
      {
         fta.NodeCatalogValue.Mean[l] = fta.NodeCatalogValue.Mean[l] / fta.SelectedIndex;

         // Same E[x²] − mean² step and zero clamp as for the gates, applied per consequence index.
         double tempVariance = (fta.NodeCatalogValue.StdDev[l] / fta.SelectedIndex - fta.NodeCatalogValue.Mean[l] * fta.NodeCatalogValue.Mean[l]);

         if (tempVariance < 0.0) tempVariance = 0.0;

         fta.NodeCatalogValue.StdDev[l] = Math.Sqrt(tempVariance);
      }

      // The one-sided z values give the Upper bounds and the two-sided ones give the TwoSided
      // bounds. All six are fetched once and shared by every gate and every consequence index.
      double fPctVal = GetOneSidedZValue(ConfidenceLevel.Percent90);
      double fPctVal2 = GetOneSidedZValue(ConfidenceLevel.Percent95);
      double fPctVal3 = GetOneSidedZValue(ConfidenceLevel.Percent99);

      double fPctVal4 = GetTwoSidedZValue(ConfidenceLevel.Percent90);
      double fPctVal5 = GetTwoSidedZValue(ConfidenceLevel.Percent95);
      double fPctVal6 = GetTwoSidedZValue(ConfidenceLevel.Percent99);

      // Without a resolved reference, bounds come from the normal approximation mean ±
      // z·deviation. Otherwise they come from sorted sample percentiles.
      if (!fta.ReferenceResolved)
      {
         // Process result statistics for the top event and its contributions
         for (int j = 0; j < fta.PseudoGateCount(); j++)
         {
            EventTreeBranch ft = fta.GetPseudoGate(j);

            if (!ft.IsActive) continue;

            ft.Calculation.UnavailabilityUpper90 = ft.Calculation.UnavailabilityMean + ft.Calculation.UnavailabilityStdDev * fPctVal;
            ft.Calculation.UnavailabilityUpper95 = ft.Calculation.UnavailabilityMean + ft.Calculation.UnavailabilityStdDev * fPctVal2;
            ft.Calculation.UnavailabilityUpper99 = ft.Calculation.UnavailabilityMean + ft.Calculation.UnavailabilityStdDev * fPctVal3;

            ft.Calculation.FrequencyUpper90 = ft.Calculation.FrequencyMean + ft.Calculation.FrequencyStdDev * fPctVal;
            ft.Calculation.FrequencyUpper95 = ft.Calculation.FrequencyMean + ft.Calculation.FrequencyStdDev * fPctVal2;
            ft.Calculation.FrequencyUpper99 = ft.Calculation.FrequencyMean + ft.Calculation.FrequencyStdDev * fPctVal3;

            ft.Calculation.IntensityUpper90 = ft.Calculation.IntensityMean + ft.Calculation.IntensityStdDev * fPctVal;
            ft.Calculation.IntensityUpper95 = ft.Calculation.IntensityMean + ft.Calculation.IntensityStdDev * fPctVal2;
            ft.Calculation.IntensityUpper99 = ft.Calculation.IntensityMean + ft.Calculation.IntensityStdDev * fPctVal3;

            // Only the unavailability bounds are capped at 1, since they are probabilities;
            // frequency and intensity bounds are left uncapped.
            if (ft.Calculation.UnavailabilityUpper90 > 1.0) ft.Calculation.UnavailabilityUpper90 = 1.0;
            if (ft.Calculation.UnavailabilityUpper95 > 1.0) ft.Calculation.UnavailabilityUpper95 = 1.0;
            if (ft.Calculation.UnavailabilityUpper99 > 1.0) ft.Calculation.UnavailabilityUpper99 = 1.0;

            ft.Calculation.UnavailabilityTwoSidedLower90 = ft.Calculation.UnavailabilityMean - ft.Calculation.UnavailabilityStdDev * fPctVal4;
            ft.Calculation.UnavailabilityTwoSidedLower95 = ft.Calculation.UnavailabilityMean - ft.Calculation.UnavailabilityStdDev * fPctVal5;
            ft.Calculation.UnavailabilityTwoSidedLower99 = ft.Calculation.UnavailabilityMean - ft.Calculation.UnavailabilityStdDev * fPctVal6;
            ft.Calculation.FrequencyTwoSidedLower90 = ft.Calculation.FrequencyMean - ft.Calculation.FrequencyStdDev * fPctVal4;
            ft.Calculation.FrequencyTwoSidedLower95 = ft.Calculation.FrequencyMean - ft.Calculation.FrequencyStdDev * fPctVal5;
            ft.Calculation.FrequencyTwoSidedLower99 = ft.Calculation.FrequencyMean - ft.Calculation.FrequencyStdDev * fPctVal6;
            ft.Calculation.IntensityTwoSidedLower90 = ft.Calculation.IntensityMean - ft.Calculation.IntensityStdDev * fPctVal4;
            ft.Calculation.IntensityTwoSidedLower95 = ft.Calculation.IntensityMean - ft.Calculation.IntensityStdDev * fPctVal5;
            ft.Calculation.IntensityTwoSidedLower99 = ft.Calculation.IntensityMean - ft.Calculation.IntensityStdDev * fPctVal6;

            // Lower bounds of all three measures are floored at zero because the measures cannot
            // be negative.
            if (ft.Calculation.UnavailabilityTwoSidedLower90 < 0.0) ft.Calculation.UnavailabilityTwoSidedLower90 = 0.0;
            if (ft.Calculation.UnavailabilityTwoSidedLower95 < 0.0) ft.Calculation.UnavailabilityTwoSidedLower95 = 0.0;
            if (ft.Calculation.UnavailabilityTwoSidedLower99 < 0.0) ft.Calculation.UnavailabilityTwoSidedLower99 = 0.0;
            if (ft.Calculation.FrequencyTwoSidedLower90 < 0.0) ft.Calculation.FrequencyTwoSidedLower90 = 0.0;
            if (ft.Calculation.FrequencyTwoSidedLower95 < 0.0) ft.Calculation.FrequencyTwoSidedLower95 = 0.0;
            if (ft.Calculation.FrequencyTwoSidedLower99 < 0.0) ft.Calculation.FrequencyTwoSidedLower99 = 0.0;
            if (ft.Calculation.IntensityTwoSidedLower90 < 0.0) ft.Calculation.IntensityTwoSidedLower90 = 0.0;
            if (ft.Calculation.IntensityTwoSidedLower95 < 0.0) ft.Calculation.IntensityTwoSidedLower95 = 0.0;
            if (ft.Calculation.IntensityTwoSidedLower99 < 0.0) ft.Calculation.IntensityTwoSidedLower99 = 0.0;

            ft.Calculation.UnavailabilityTwoSidedUpper90 = ft.Calculation.UnavailabilityMean + ft.Calculation.UnavailabilityStdDev * fPctVal4;
            ft.Calculation.UnavailabilityTwoSidedUpper95 = ft.Calculation.UnavailabilityMean + ft.Calculation.UnavailabilityStdDev * fPctVal5;
            ft.Calculation.UnavailabilityTwoSidedUpper99 = ft.Calculation.UnavailabilityMean + ft.Calculation.UnavailabilityStdDev * fPctVal6;

            ft.Calculation.FrequencyTwoSidedUpper90 = ft.Calculation.FrequencyMean + ft.Calculation.FrequencyStdDev * fPctVal4;
            ft.Calculation.FrequencyTwoSidedUpper95 = ft.Calculation.FrequencyMean + ft.Calculation.FrequencyStdDev * fPctVal5;
            ft.Calculation.FrequencyTwoSidedUpper99 = ft.Calculation.FrequencyMean + ft.Calculation.FrequencyStdDev * fPctVal6;

            ft.Calculation.IntensityTwoSidedUpper90 = ft.Calculation.IntensityMean + ft.Calculation.IntensityStdDev * fPctVal4;
            ft.Calculation.IntensityTwoSidedUpper95 = ft.Calculation.IntensityMean + ft.Calculation.IntensityStdDev * fPctVal5;
            ft.Calculation.IntensityTwoSidedUpper99 = ft.Calculation.IntensityMean + ft.Calculation.IntensityStdDev * fPctVal6;
            // The two-sided upper unavailability bounds get the same cap at 1 as the one-sided
            // ones.
            if (ft.Calculation.UnavailabilityTwoSidedUpper90 > 1.0) ft.Calculation.UnavailabilityTwoSidedUpper90 = 1.0;
            if (ft.Calculation.UnavailabilityTwoSidedUpper95 > 1.0) ft.Calculation.UnavailabilityTwoSidedUpper95 = 1.0;
            if (ft.Calculation.UnavailabilityTwoSidedUpper99 > 1.0) ft.Calculation.UnavailabilityTwoSidedUpper99 = 1.0;
         }

         for (int l = 0; l < StartupManager.DefaultPrecision; l++)
         {
            // For consequence totals, only the lower bounds are floored at zero; the upper bounds
            // have no cap.
            fta.NodeCatalogValue.Upper90[l] = fta.NodeCatalogValue.Mean[l] + (fta.NodeCatalogValue.StdDev[l] * fPctVal);
            fta.NodeCatalogValue.Upper95[l] = fta.NodeCatalogValue.Mean[l] + (fta.NodeCatalogValue.StdDev[l] * fPctVal2);
            fta.NodeCatalogValue.Upper99[l] = fta.NodeCatalogValue.Mean[l] + (fta.NodeCatalogValue.StdDev[l] * fPctVal3);
            fta.NodeCatalogValue.TwoSidedLower90[l] = fta.NodeCatalogValue.Mean[l] - (fta.NodeCatalogValue.StdDev[l] * fPctVal4);
            fta.NodeCatalogValue.TwoSidedLower95[l] = fta.NodeCatalogValue.Mean[l] - (fta.NodeCatalogValue.StdDev[l] * fPctVal5);
            fta.NodeCatalogValue.TwoSidedLower99[l] = fta.NodeCatalogValue.Mean[l] - (fta.NodeCatalogValue.StdDev[l] * fPctVal6);
            if (fta.NodeCatalogValue.TwoSidedLower90[l] < 0.0) fta.NodeCatalogValue.TwoSidedLower90[l] = 0.0;
            if (fta.NodeCatalogValue.TwoSidedLower95[l] < 0.0) fta.NodeCatalogValue.TwoSidedLower95[l] = 0.0;
            if (fta.NodeCatalogValue.TwoSidedLower99[l] < 0.0) fta.NodeCatalogValue.TwoSidedLower99[l] = 0.0;

            fta.NodeCatalogValue.TwoSidedUpper90[l] = fta.NodeCatalogValue.Mean[l] + (fta.NodeCatalogValue.StdDev[l] * fPctVal4);
            fta.NodeCatalogValue.TwoSidedUpper95[l] = fta.NodeCatalogValue.Mean[l] + (fta.NodeCatalogValue.StdDev[l] * fPctVal5);
            fta.NodeCatalogValue.TwoSidedUpper99[l] = fta.NodeCatalogValue.Mean[l] + (fta.NodeCatalogValue.StdDev[l] * fPctVal6);
         }
      }
      else
      {
         // process result statistics for the top event and its contributions using the percentile method
         for (int j = 0; j < fta.PseudoGateCount(); j++)
         {
            EventTreeBranch ft = fta.GetPseudoGate(j);

            if (!ft.IsActive) continue;

            // Gates without stored sample points are skipped, so a sorter is never built over an
            // empty series.
            if (ft.Calculation.Points.Count == 0) continue;

            // The sorter orders the double keys ascending; each ObjectSlot only carries the sample
            // index k as its payload.
            Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, ft.Calculation.Points.Count);

            for (int k = 0; k < ft.Calculation.Points.Count; k++)
            {
               ObjectSlot dummyValue = new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT, null, k, -1, -1);
               sorter.SetValue(k, dummyValue, ft.Calculation.Points[k].X);
            }
            sorter.SortValues();
            int l = 0;
            // The percentile index is floor(p·count), and the clamp keeps it within the array.
            // With 1000 samples the 90th, 95th and 99th percentiles are sorted entries 900, 950
            // and 990; with 3 samples 0.9·3 = 2.7 becomes entry 2.
            l = (int)(0.9 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityUpper90 = sorter.GetDouble(l);
            l = (int)(0.95 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityUpper95 = sorter.GetDouble(l);
            l = (int)(0.99 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityUpper99 = sorter.GetDouble(l);

            // Two-sided bounds split the excluded tail evenly, so the 90% interval uses the 5th
            // and 95th percentiles, 95% uses 2.5/97.5 and 99% uses 0.5/99.5; with 1000 samples
            // these are entries 50/950, 25/975 and 5/995.
            l = (int)(0.95 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityTwoSidedUpper90 = sorter.GetDouble(l);
            l = (int)(0.975 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityTwoSidedUpper95 = sorter.GetDouble(l);
            l = (int)(0.995 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityTwoSidedUpper99 = sorter.GetDouble(l);

            // Lower bounds read from the low end of the same sorted unavailability series; with
            // fewer than 20 samples, 0.05·count truncates to entry 0, the minimum.
            l = (int)(0.05 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityTwoSidedLower90 = sorter.GetDouble(l);
            l = (int)(0.025 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityTwoSidedLower95 = sorter.GetDouble(l);
            l = (int)(0.005 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.UnavailabilityTwoSidedLower99 = sorter.GetDouble(l);

            // A new sorter over the Y values repeats the same percentile selection for frequency.
            sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, ft.Calculation.Points.Count);
            for (int k = 0; k < ft.Calculation.Points.Count; k++)
            {
               ObjectSlot dummyValue = new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT, null, k, -1, -1);
               sorter.SetValue(k, dummyValue, ft.Calculation.Points[k].Y);
            }
            sorter.SortValues();
            l = (int)(0.9 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyUpper90 = sorter.GetDouble(l);
            l = (int)(0.95 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyUpper95 = sorter.GetDouble(l);
            l = (int)(0.99 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyUpper99 = sorter.GetDouble(l);

            l = (int)(0.95 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyTwoSidedUpper90 = sorter.GetDouble(l);
            l = (int)(0.975 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyTwoSidedUpper95 = sorter.GetDouble(l);
            l = (int)(0.995 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyTwoSidedUpper99 = sorter.GetDouble(l);

            l = (int)(0.05 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyTwoSidedLower90 = sorter.GetDouble(l);
            l = (int)(0.025 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyTwoSidedLower95 = sorter.GetDouble(l);
            l = (int)(0.005 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.FrequencyTwoSidedLower99 = sorter.GetDouble(l);


            // The same percentile selection again for intensity, using the Z values.
            sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, ft.Calculation.Points.Count);
            for (int k = 0; k < ft.Calculation.Points.Count; k++)
            {
               ObjectSlot dummyValue = new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT, null, k, -1, -1);
               sorter.SetValue(k, dummyValue, ft.Calculation.Points[k].Z);
            }
            sorter.SortValues();
            l = (int)(0.9 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityUpper90 = sorter.GetDouble(l);
            l = (int)(0.95 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityUpper95 = sorter.GetDouble(l);
            l = (int)(0.99 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityUpper99 = sorter.GetDouble(l);

            l = (int)(0.95 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityTwoSidedUpper90 = sorter.GetDouble(l);
            l = (int)(0.975 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityTwoSidedUpper95 = sorter.GetDouble(l);
            l = (int)(0.995 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityTwoSidedUpper99 = sorter.GetDouble(l);

            l = (int)(0.05 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityTwoSidedLower90 = sorter.GetDouble(l);
            l = (int)(0.025 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityTwoSidedLower95 = sorter.GetDouble(l);
            l = (int)(0.005 * ft.Calculation.Points.Count);
            if (l >= ft.Calculation.Points.Count) l = ft.Calculation.Points.Count - 1;
            ft.Calculation.IntensityTwoSidedLower99 = sorter.GetDouble(l);
         }

         for (int k = 0; k < StartupManager.DefaultPrecision; k++)
         {
            // Consequence indexes with no stored histogram values keep whatever bounds they
            // already had.
            if (fta.NodeCatalogValue.Histograms[k].Values.Count == 0) continue;

            Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.ASCENDING, fta.NodeCatalogValue.Histograms[k].Values.Count);

            for (int kk = 0; kk < fta.NodeCatalogValue.Histograms[k].Values.Count; kk++)
            {
               ObjectSlot dummyValue = new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT, null, kk, -1, -1);
               sorter.SetValue(kk, dummyValue, fta.NodeCatalogValue.Histograms[k].Values[kk]);
            }
            sorter.SortValues();
            int l = 0;
            // Uses the same floor(p·count) percentile indexing as the gates, applied to this
            // consequence index's per-sample totals.
            l = (int)(0.9 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.Upper90[k] = sorter.GetDouble(l);
            l = (int)(0.95 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.Upper95[k] = sorter.GetDouble(l);
            l = (int)(0.99 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.Upper99[k] = sorter.GetDouble(l);

            l = (int)(0.95 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.TwoSidedUpper90[k] = sorter.GetDouble(l);
            l = (int)(0.975 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.TwoSidedUpper95[k] = sorter.GetDouble(l);
            l = (int)(0.995 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.TwoSidedUpper99[k] = sorter.GetDouble(l);

            l = (int)(0.05 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.TwoSidedLower90[k] = sorter.GetDouble(l);
            l = (int)(0.025 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.TwoSidedLower95[k] = sorter.GetDouble(l);
            l = (int)(0.005 * fta.NodeCatalogValue.Histograms[k].Values.Count);
            if (l >= fta.NodeCatalogValue.Histograms[k].Values.Count) l = fta.NodeCatalogValue.Histograms[k].Values.Count - 1;
            fta.NodeCatalogValue.TwoSidedLower99[k] = sorter.GetDouble(l);
         }
         
      }

      // Refills node parameters at the Nominal stage after the sampled passes.
      FillNodeParameters(fta, AnalysisStage.Nominal);
      return SolveStatus.Success;
   }

   /// <summary>
   /// Computes a Pearson correlation between each failure mode's stored samples and the supplied
   /// series values. The result is written into one Channel field chosen by correlationKind:
   /// Maximum, Offset, Scale, Gain or Threshold. dAverageVal is taken as the mean of values, and
   /// values must hold at least iHowManyElements entries.
   /// </summary>
   public static void ComputeCorrelation(CorrelationKind correlationKind, int iHowManyElements, double[] values, double dAverageVal)
   {
      // Works on the current project from StartupManager rather than on a model passed in.
      FaultTreeModel faultTree = StartupManager.GetCurrentProject();

      // Set all correlations to 0
      for (int i = 0; i < faultTree.PseudoModelCount(); i++)
      {
         Channel fm = faultTree.GetPseudoModel(i);
         if (correlationKind == CorrelationKind.Unavailability)
            fm.Maximum = 0.0;
         else if (correlationKind == CorrelationKind.Frequency)
            fm.Offset = 0.0;
         else if (correlationKind == CorrelationKind.ExpectedFailures)
            fm.Scale = 0.0;
         else if (correlationKind == CorrelationKind.Unreliability)
            fm.Gain = 0.0;
         else if (correlationKind == CorrelationKind.AverageUnavailability)
            fm.Threshold = 0.0;
      }

      // Only do if at least one data reading is available
      if (iHowManyElements < 1 || faultTree.NodeEditOnDoubleClick)
         return;
      else
      {
         // The early return above means that with no readings, or with NodeEditOnDoubleClick set,
         // every correlation stays at zero.
         for (int i = 0; i < faultTree.PseudoModelCount(); i++)
         {
            Channel fm = faultTree.GetPseudoModel(i);

            if (fm.Samples.Count != iHowManyElements) continue; // failure mode provided valid column data

            // determine correlation
            double element = 0.0;
            double leftElem = 0.0;
            double rightElem = 0.0;

            // Accumulates the cross product and both sums of squared deviations. For example,
            // samples 1,2,3 with Minimum 2 and values 2,4,6 with average 4 give deviations −1,0,1
            // and −2,0,2, so element = 4, leftElem = 2, rightElem = 8, and the correlation is
            // 4/√16 = 1.0.
            for (int j = 0; j < iHowManyElements; j++)
            {
               double leftFactor = fm.Samples[j] - fm.Minimum;
               double rightFactor = values[j] - dAverageVal;
               element += leftFactor * rightFactor;
               leftElem += leftFactor * leftFactor;
               rightElem += rightFactor * rightFactor;
            }

            // A constant series has zero spread, and this test skips it before the division. The
            // field then keeps the 0 set above.
            if (leftElem > 0 && rightElem > 0)
            {
               double correlation = element / Math.Sqrt(leftElem * rightElem);
               if (correlationKind == CorrelationKind.Unavailability)
                  fm.Maximum = correlation;
               else if (correlationKind == CorrelationKind.Frequency)
                  fm.Offset = correlation;
               else if (correlationKind == CorrelationKind.ExpectedFailures)
                  fm.Scale = correlation;
               else if (correlationKind == CorrelationKind.Unreliability)
                  fm.Gain = correlation;
               else if (correlationKind == CorrelationKind.AverageUnavailability)
                  fm.Threshold = correlation;
            }
         }
      }
   }

   /// <summary>
   /// Returns the single parameter recorded per sample for a failure mode, chosen by model kind.
   /// The call comes after FillNodeParameters at the Sampled stage, so the value read is the one
   /// set for the current sample.
   /// </summary>
   public static double GetSampledValue(ReliabilityModel model)
   {
      if (model.Kind == ReliabilityModel.ModelType.Binomial ||
          model.Kind == ReliabilityModel.ModelType.Iec61508||
          model.Kind == ReliabilityModel.ModelType.Iec61508Ft||
          model.Kind == ReliabilityModel.ModelType.Dormant ||
          model.Kind == ReliabilityModel.ModelType.Poisson ||
          model.Kind == ReliabilityModel.ModelType.Rate ||
          model.Kind == ReliabilityModel.ModelType.RateMttr||
          model.Kind == ReliabilityModel.ModelType.RatePhased||
          model.Kind == ReliabilityModel.ModelType.Sequential ||
          model.Kind == ReliabilityModel.ModelType.Standby ||
          model.Kind == ReliabilityModel.ModelType.SteadyState||
          model.Kind == ReliabilityModel.ModelType.TimeAtRisk)
      {
         // All rate-based kinds listed above report their failure rate.
         return model.FailureRate;
      }
      else if(model.Kind == ReliabilityModel.ModelType.FixedPhased||
              model.Kind == ReliabilityModel.ModelType.Fixed)
      {
         return model.Unavailability;
      }
      else if(model.Kind == ReliabilityModel.ModelType.EtInitiator)
      {
         return model.WeightFactor;
      }
      else if(model.Kind == ReliabilityModel.ModelType.Lognormal||
              model.Kind == ReliabilityModel.ModelType.Mttf)
      {
         return model.Mttf;
      }
      else if(model.Kind == ReliabilityModel.ModelType.Weibull)
      {
         return model.ScaleParameter;
      }
      // Any other kind yields 0.0 in every sample; that series has no spread, so its correlation
      // stays 0.
      return 0.0;
   }

    
   /// <summary>
   /// Sweeps fta.Height over fta.SearchLimit time points, solves each active gate at every point,
   /// and integrates the resulting curves with the trapezoid rule. The results are unreliability,
   /// expected failures, expected downtime and mean unavailability.
   /// </summary>
   public static SolveStatus ComputeIntegratedSensitivity(FaultTreeModel fta)
   {
      if (!fta.NodeCheckable) return SolveStatus.Success;

      // fta.Height is changed for each time point, so its starting value is saved here and put
      // back on every exit.
      double fOriginalMissionTime = fta.Height;
      // Splits the points into an odd part and a larger or equal even part. For SearchLimit 4 and
      // Height 100: odd = 2, even = 2, odd step = 50, even step = (100 − 50)/2 = 25.
      int iOddCountingNumber = fta.SearchLimit/2;
      int iEvenCountingNumber = fta.SearchLimit - iOddCountingNumber;

      double fOddIncrementValue = 0.0;
      if (iOddCountingNumber > 0)
         fOddIncrementValue = fta.Height / iOddCountingNumber;

      double fEvenIncrementValue = 0.0;
      if (iEvenCountingNumber > 0)
         fEvenIncrementValue = (fta.Height - fOddIncrementValue * (iOddCountingNumber-1)) / iEvenCountingNumber;

      // Statistic loop
      for (int t = 0; t < fta.SearchLimit; t++)
      {
         // The even part runs up from 0 in even steps and the odd part ends exactly at the
         // original time. In the example above, the times are 0, 25, 50 and 100. With SearchLimit
         // 1, the only point is time 0.
         if (t < iEvenCountingNumber)
            fta.Height = fEvenIncrementValue * t;
         else
            fta.Height = fOriginalMissionTime - fOddIncrementValue * (fta.SearchLimit - t - 1);
         
         // Node parameters are refilled at each new Height before the gates are solved.
         FillNodeParameters(fta, AnalysisStage.Nominal);

         for (int j = 0; j < fta.PseudoGateCount(); j++)
         {
            int iOrder = fta.Children[j];
            EventTreeBranch ft = fta.GetPseudoGate(iOrder);

            if (!ft.IsActive) continue;

            bool bRepair = false;
            if (ft.Kind == EventTreeBranch.EventKind.EtBranch || ft.Kind == EventTreeBranch.EventKind.Consequence)
               bRepair = true;

            DistributionParameters result = ComputeResult(fta, bRepair, ft.TrueBranch);

            // On a failed solve, the original Height and nominal parameters are restored before
            // the status is returned.
            if (result.Status != SolveStatus.Success)
            {
               fta.Height = fOriginalMissionTime;
               FillNodeParameters(fta, AnalysisStage.Nominal);
               return result.Status;
            }

            SetGateProbabilities(fta, ft.Column, ft.Row, result.Mean, result.Variance, ft.Weight, ft.Multiplicity);

            // Each gate has one BranchTiming slot per time point. Start, End and Maximum store
            // unavailability, occurrence rate and time for the integration pass.
            BranchTiming sp = ft.GetItem(t);

            sp.Start = result.Mean; // unavailability
            sp.End = result.Variance; // rate of occurrence
            // Intensity is rate/(1 − unavailability). When unavailability is exactly 1, Minimum is
            // not written and keeps its previous value.
            double division = 1.0 - result.Mean;
            if(division != 0.0)
              sp.Minimum = result.Variance / division; // failure intensity (conditionally failed)
            sp.Maximum = fta.Height;
         }
      }

      // Calculate the mean values of the reliability metrics
      for (int j = 0; j < fta.PseudoGateCount(); j++)
      {
         int iOrder = fta.Children[j];
         EventTreeBranch ft = fta.GetPseudoGate(iOrder);

         if (!ft.IsActive) continue;

         double availability = 0.0;
         double unavailability = 0.0;
         double failureIntensity = 0.0;

         // The cumulative value in Duration is 0 at the first point, and each later point receives
         // the total integrated up to it.
         if(fta.SearchLimit > 0)
         {
              BranchTiming firstPoint = ft.GetItem(0);
              firstPoint.Duration = 0.0;
         }

         for (int t = 0; t < fta.SearchLimit - 1; t++)
         {
            BranchTiming sp1 = ft.GetItem(t);
            BranchTiming sp2 = ft.GetItem(t + 1);

            // Trapezoid step. For times 0 and 100 with rates 0.01 and 0.03, the step adds
            // 0.5·100·0.04 = 2.0.
            double tPartInt = sp2.Maximum - sp1.Maximum;
            availability += 0.5 * tPartInt * (sp1.End + sp2.End);
            unavailability += 0.5 * tPartInt * (sp1.Start + sp2.Start);

            // Intervals where either end has unavailability exactly 1 add nothing to the intensity
            // integral, which avoids dividing by zero.
            if (sp1.Start != 1.0 && sp2.Start != 1.0)
            {
               double value1 = sp1.End / (1.0 - sp1.Start);
               double value2 = sp2.End / (1.0 - sp2.Start);
               failureIntensity += 0.5 * tPartInt * (value1 + value2);
            }
            // Stores ValueConverter.OneMinusExp of the negated intensity integral so far against
            // the later point of the interval.
            sp2.Duration = ValueConverter.OneMinusExp(-failureIntensity);
         }

         ft.Calculation.Unreliability = ValueConverter.OneMinusExp(-failureIntensity);
         // The integral of the occurrence rate, accumulated in availability, is stored as
         // ExpectedFailures, and the integral of unavailability is stored as ExpectedDowntime.
         ft.Calculation.ExpectedFailures = availability;
         ft.Calculation.ExpectedDowntime = unavailability;
         // Divides by the original time, not the last swept Height, to give the time-averaged
         // unavailability.
         ft.Calculation.MeanUnavailability = unavailability/fOriginalMissionTime;
         ft.Calculation.UnavailabilityReciprocal = 0.0;
         // The reciprocal is left at 0 when the mean unavailability is 0, so no division by zero
         // occurs.
         if (ft.Calculation.MeanUnavailability != 0.0)
            ft.Calculation.UnavailabilityReciprocal = 1.0 / ft.Calculation.MeanUnavailability;

      }
      // Restores the original Height and refills nominal parameters, so the model is left at the
      // starting time.
      fta.Height = fOriginalMissionTime;

      FillNodeParameters(fta, AnalysisStage.Nominal);
      return SolveStatus.Success;
   }

}
