/*
 * Supplies translated display names and member counts for three allocation-related enums, plus
 * helpers that work on the allocation blocks of a fault-tree model. ComputeAllocationWeights takes
 * the current project from StartupManager and renumbers each block's Slot into a 1-based
 * depth-first order of the block tree, using SampleCount as a scratch cursor. ApplyBaseResults and
 * NormalizeContributions first refresh links for this project, external projects and the parts
 * library. They then write values derived from each enabled block's Deviation and clear the
 * model's dirty flag. GetObjectFailureRate reads one rate from the result store that matches an
 * object type, returning 0 when no usable result exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Calbezo.Reporting;
using Calbezo.Database.ReliabilityWorkbench;

class AnalysisHelpers2
{
   /// <summary>
   /// Values run 0 to 6, while GetAllocationMethodName labels them "Method 1" to "Method 7", one
   /// above the integer value.
   /// </summary>
   public enum AllocationMethod : int
   {
      NonRestrictedEqual = 0,
      NonRestrictedGraded = 1,
      NonRestrictedProportional = 2,
      NonRestrictedRedundancyProportional = 3,
      NonRestrictedReliabilityReallocation = 4,
      RestrictedDirectResearch = 5,
      ExtendedGraded = 6
   }

   public enum ReliabilityMeasure : int
   {
      Reliability = 0,
      FailureRate = 1,
      Mttf = 2
   }

   public enum MttfOrFailureRate : int
   {
      FailureRate = 0,
      Mttf = 1
   }

   /// <summary>
   /// Counts the declared members at run time, so the result follows the enum: with the seven
   /// members declared it returns 7.
   /// </summary>
   public static int GetAllocationMethodCount()
   {
       return Enum.GetValues(typeof(AllocationMethod)).Length;
   }

   /// <summary>
   /// An integer cast to the enum outside 0–6 matches no branch and falls through to the empty
   /// string.
   /// </summary>
   public static string GetAllocationMethodName(AllocationMethod allocMethod)
   {
      if (allocMethod == AllocationMethod.NonRestrictedEqual)
      {
         return Translator.Translate("Method 1 - Non-restricted equal allocation");
      }
      else if (allocMethod == AllocationMethod.NonRestrictedGraded)
      {
         return Translator.Translate("Method 2 - Non-restricted graded allocation");
      }
      else if (allocMethod == AllocationMethod.NonRestrictedProportional)
      {
         return Translator.Translate("Method 3 - Non-restricted proportional allocation");
      }
      else if (allocMethod == AllocationMethod.NonRestrictedRedundancyProportional)
      {
         return Translator.Translate("Method 4 - Non-restricted redundancy proportional allocation");
      }
      else if (allocMethod == AllocationMethod.NonRestrictedReliabilityReallocation)
      {
         return Translator.Translate("Method 5 - Non-restricted reliability re-allocation");
      }
      else if (allocMethod == AllocationMethod.RestrictedDirectResearch)
      {
         return Translator.Translate("Method 6 - Restricted direct research allocation");
      }
      else if (allocMethod == AllocationMethod.ExtendedGraded)
      {
         return Translator.Translate("Method 7 - Extended graded allocation");
      }
      return "";
   }

   public static int GetReliabilityMeasureCount()
   {
       return Enum.GetValues(typeof(ReliabilityMeasure)).Length;
   }

   /// <summary>
   /// Mttf and FailureRate get the same labels as in MttfOrFailureRate even though their integer
   /// values differ (Mttf is 2 here, 1 there), so values must not be cast between the two enums.
   /// </summary>
   public static string GetReliabilityMeasureName(ReliabilityMeasure R_which)
   {
      if (R_which == ReliabilityMeasure.Mttf)
      {
         return Translator.Translate("MTTF");
      }
      else if (R_which == ReliabilityMeasure.FailureRate)
      {
         return Translator.Translate("Failure rate");
      }
      else if (R_which == ReliabilityMeasure.Reliability)
      {
         return Translator.Translate("Reliability");
      }
      return "";
   }

   public static int GetMttfOrFailureRateCount()
   {
       return Enum.GetValues(typeof(MttfOrFailureRate)).Length;
   }

   public static string GetMttfOrFailureRateName(MttfOrFailureRate which_obj)
   {

      if (which_obj == MttfOrFailureRate.Mttf)
      {
         return Translator.Translate("MTTF");
      }
      else if (which_obj == MttfOrFailureRate.FailureRate)
      {
         return Translator.Translate("Failure rate");
      }
      return "";
   }

   /// <summary>
   /// Index holds a block's parent position (-1 for none) and LastIndex its level (0 for roots);
   /// the method overwrites Slot and SampleCount on every block.
   /// </summary>
   public static void ComputeAllocationWeights()
   {
      FaultTreeModel db = StartupManager.GetCurrentProject();

      // With no blocks the method returns before touching Slot or SampleCount.
      if (db.AllocationBlockCount() == 0) return;

      int i;

      for (i = 0; i < db.AllocationBlockCount(); i++)
      {
         EventParameters t = db.GetAllocationBlock(i);
         // Each block starts by counting only itself.
         t.Slot = 1;
      }

      int depth = 0;
      for (i = 0; i < db.AllocationBlockCount(); i++)
      {
         EventParameters t = db.GetAllocationBlock(i);
         if (t.LastIndex > depth)
            depth = t.LastIndex;
      }

      // Bottom-up pass: each block adds its Slot to its parent's, so afterwards Slot holds the
      // size of the block's subtree. The totals are complete only when every parent has a lower
      // level than its children.
      for (int lev = depth; lev >= 1; lev--)
      {
         for (int j = 0; j < db.AllocationBlockCount(); j++)
         {
            EventParameters t = db.GetAllocationBlock(j);
            if (t.LastIndex == lev)
            {
               int par = t.Index;
               if (par != -1)
               {
                  EventParameters pt = db.GetAllocationBlock(par);
                  pt.Slot += t.Slot;
               }
            }
         }
      }

      // Roots take consecutive start positions in list order: a first root whose subtree holds 4
      // blocks gets Slot 1, and the next root gets 5.
      int place = 1;
      for (int j = 0; j < db.AllocationBlockCount(); j++)
      {
         EventParameters t = db.GetAllocationBlock(j);
         if (t.LastIndex == 0)
         {
            int tmp = t.Slot;
            t.Slot = place;
            place += tmp;
         }
      }

      // -1 marks "no cursor yet"; SampleCount then serves as each parent's next free position,
      // losing whatever it held before.
      for (int j = 0; j < db.AllocationBlockCount(); j++)
      {
         EventParameters t = db.GetAllocationBlock(j);
         t.SampleCount = -1;
      }

      // Top-down pass: a parent's cursor starts at its own Slot + 1, and each child takes the
      // cursor and advances it by its subtree size. Example: root A with children B and C, and D
      // under B: sizes are A 4, B 2, C 1, D 1, giving A 1, B 2, C 4, then D 3.
      for (int lev = 1; lev <= depth; lev++)
      {
         for (int j = 0; j < db.AllocationBlockCount(); j++)
         {
            EventParameters t = db.GetAllocationBlock(j);
            if (t.LastIndex == lev)
            {
               if (t.Index != -1)
               {
                  EventParameters par = db.GetAllocationBlock(t.Index);
                  if (par.SampleCount == -1)
                     par.SampleCount = par.Slot + 1;

                  int tmp = t.Slot;
                  t.Slot = par.SampleCount;
                  par.SampleCount += tmp;
               }
            }
         }
      }
   }


   /// <summary>
   /// The PartsLibrary scope wins over the target type, FMBLOCK and FMMODE both give "FMECA", and
   /// any other target gives the empty string.
   /// </summary>
   public static string GetAnalysisTypeName(SearchState u)
   {
      if (u.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
      {
         return Translator.Translate("Parts Library");
      }
      else
      {

         switch (u.Target)
         {
            case FaultTreeModel.ObjectType.FAILUREMODEL: return Translator.Translate("Failure Model");
            case FaultTreeModel.ObjectType.FMBLOCK: return Translator.Translate("FMECA");
            case FaultTreeModel.ObjectType.FMMODE: return Translator.Translate("FMECA");
            case FaultTreeModel.ObjectType.GATE: return Translator.Translate("Fault Tree Analysis");
            case FaultTreeModel.ObjectType.MARKOVMODEL: return Translator.Translate("Markov Analysis");
            case FaultTreeModel.ObjectType.PDBLOCK: return Translator.Translate("Prediction");
            case FaultTreeModel.ObjectType.RBDBLOCK: return Translator.Translate("RBD");
         }
         return "";
      }
   }

   /// <summary>
   /// An unlisted scope leaves the result as the empty string.
   /// </summary>
   public static string GetObjectIdentifier(FaultTreeModel db, SearchState u)
   {
      string text1 = "";

      if (u.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
      {
         text1 = db.GetLabel(u.Target, u.Index);
      }
      else if (u.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
      {
         text1 = u.Pattern;
      }
      else if (u.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
      {
         text1 = u.Prefix;
         // The space is added even when Replacement is empty.
         text1 += " " + u.Replacement;
      }

      return text1;
   }

   public static void ApplyBaseResults(FaultTreeModel db)
   {

      // All three link refreshes run before the blocks are read, so Deviation is read after the
      // refresh.
      ProjectSourceHelper.UpdateThisProjectLinks(db, true, false);
      ProjectSourceHelper.UpdateExternalProjectLinks(db, true, false);
      ProjectSourceHelper.UpdatePartsLibraryLinks(db, true, false);

      for (int i = 0; i < db.AllocationBlockCount(); i++)
      {
         EventParameters tree1 = db.GetAllocationBlock(i);
         if (tree1.Distribution.IsEnabled)
         {
            // Only enabled blocks are copied; disabled blocks keep their Minimum.
            tree1.Minimum = tree1.Deviation;
         }
      }

      db.ClearDirtyFlag();
   }

   public static bool NormalizeContributions(FaultTreeModel db, int divSel)
   {

      // Scales is indexed by divSel, and anything outside 0–5 returns false before any link
      // refresh or change.
      if ((divSel < 0) || (divSel >= 6))
         return false;

      ProjectSourceHelper.UpdateThisProjectLinks(db, true, false);
      ProjectSourceHelper.UpdateExternalProjectLinks(db, true, false);
      ProjectSourceHelper.UpdatePartsLibraryLinks(db, true, false);

      double totalFR = 0.0;
      for (int i = 0; i < db.AllocationBlockCount(); i++)
      {
         EventParameters tree1 = db.GetAllocationBlock(i);
         if (tree1.Distribution.IsEnabled)
         {
            totalFR += tree1.Deviation;
         }
      }
      // Each enabled block gets its percentage share of the total: Deviation values 2 and 6 give
      // 25 and 75. If the total is not positive, Scales is left as it was, yet the method still
      // clears the dirty flag and returns true.
      if (totalFR > 0.0)
      {
         for (int i = 0; i < db.AllocationBlockCount(); i++)
         {
            EventParameters tree1 = db.GetAllocationBlock(i);
            if (tree1.Distribution.IsEnabled)
            {
               tree1.Scales[divSel] = 100 * tree1.Deviation / totalFR;
            }
         }
      }

      db.ClearDirtyFlag();
      return true;
   }

   /// <summary>
   /// Returns 0 for an unmatched type or when the needed result is not available.
   /// </summary>
   public static double GetObjectFailureRate(FaultTreeModel db, FaultTreeModel.ObjectType parentType, int parentID)
   {

      double value1 = 0.0;

      if (parentType == FaultTreeModel.ObjectType.GATE)
      {
         LogicGate myGate = db.GetGate(parentID);

         // A gate yields a value only when the model is indexed, the gate is repairable and
         // parentID lies inside the pseudo-gate list.
         if ((db.IsIndexed == true) && (myGate.IsRepairable) && (parentID < db.PseudoGateCount()))
         {
            EventTreeBranch myGateResult = db.GetPseudoGate(parentID);
            value1 = myGateResult.Calculation.Intensity;
         }
      }
      else if (parentType == FaultTreeModel.ObjectType.RBDBLOCK)
      {
         ComponentRecord myBlock = db.GetRbdBlock(parentID);
         Block blockResult = null;

         // Visible blocks read a pseudo gate whose Level, unless -1, redirects to another
         // pseudo-gate entry, while hidden blocks read a pseudo event. Both cases need ShowSplash
         // and an in-range parentID.
         if ((myBlock.IsVisible == true) && (db.ShowSplash == true) && (parentID < db.RbdPseudoGateCount()))
         {
            Block lamp = db.GetRbdPseudoGate(parentID);
            if (lamp.Level != -1) blockResult = db.GetRbdPseudoGate(lamp.Level);
         }
         BlockGroup failureResult = null;
         if ((myBlock.IsVisible == false) && (db.ShowSplash == true) && (parentID < db.RbdPseudoEventCount()))
         {
            failureResult = db.GetRbdPseudoEvent(parentID);
         }

         if (blockResult != null)
         {
            value1 = blockResult.Layout.ConditionalFailureIntensity;
         }
         else if (failureResult != null)
         {
            // Value is divided by one minus Probability: 0.002 with 0.5 gives 0.004. A Probability
            // of exactly 1 leaves 0.
            if ((1 - failureResult.Probability) != 0) value1 = failureResult.Value / (1 - failureResult.Probability);
         }
      }
      else if (parentType == FaultTreeModel.ObjectType.MARKOVMODEL)
      {
         MarkovModel myAnalysis = db.GetMarkovModel(parentID);
         if (myAnalysis.Results.IsCalculated == true)
         {
            // The Markov result is sampled at db.Height and divided the same way as the RBD pseudo
            // event.
            MarkovRate results = AnalysisState.InterpolateCurvePoint(db, parentID, db.Height);

            if ((1 - results.Numerator) != 0) value1 = results.Value / (1 - results.Numerator);
         }
      }
      else if (parentType == FaultTreeModel.ObjectType.FAILUREMODEL)
      {
         RuleGroup myFM = db.GetFailureModel(parentID);

         if ((myFM.Settings.Kind == ReliabilityModel.ModelType.Fixed) || (myFM.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) ||
            (myFM.Settings.Kind == ReliabilityModel.ModelType.EtInitiator))
         {
            // The fixed kinds divide WeightFactor by one minus Unavailability, with 0 kept when
            // Unavailability is 1.
            if ((1 - myFM.Settings.Unavailability) != 0) value1 = myFM.Settings.WeightFactor / (1 - myFM.Settings.Unavailability);
         }
         else if ((myFM.Settings.Kind == ReliabilityModel.ModelType.Mttf) || (myFM.Settings.Kind == ReliabilityModel.ModelType.Lognormal))
         {
            // Reciprocal of MTTF: 500 gives 0.002. A non-positive MTTF leaves 0.
            if (myFM.Settings.Mttf > 0) value1 = 1 / myFM.Settings.Mttf;
         }
         else if (myFM.Settings.Kind == ReliabilityModel.ModelType.Weibull)
         {
            // Weibull models use the reciprocal of the scale parameter, guarded the same way.
            if (myFM.Settings.ScaleParameter > 0.0)
               value1 = 1.0 / myFM.Settings.ScaleParameter;
         }
         else
         {
            // Every other model kind reads FailureRate directly.
            value1 = myFM.Settings.FailureRate;
         }
      }
      else if (parentType == FaultTreeModel.ObjectType.PDBLOCK)
      {
         RbdBlock myPD = db.GetPdBlock(parentID);
         value1 = myPD.Minimum;
      }
      else if (parentType == FaultTreeModel.ObjectType.FMBLOCK)
      {
         // FMECA block and mode values are returned only when SearchExact is set, and otherwise
         // stay 0.
         if (db.SearchExact == true)
         {
            ModelData myFM = db.GetFmBlock(parentID);
            value1 = myFM.Baseline;

         }
      }
      else if (parentType == FaultTreeModel.ObjectType.FMMODE)
      {
         if (db.SearchExact == true)
         {
            FmMode myMode = db.GetFmMode(parentID);
            value1 = myMode.Offset;

         }
      }



      return value1;
   }
}
