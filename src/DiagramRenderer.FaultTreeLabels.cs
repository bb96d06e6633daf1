/*
 * Builds the text captions drawn beside primary events and gates, and handles drag-and-drop from
 * the tree view onto the diagram canvas. It also fills four static point tables and manages the
 * shared static cachedItems list. Each label method reads the current project from StartupManager
 * and uses its flags to decide which parts to append. UpdateDragEffect and HandleDrop run the same
 * hit test on the same object combinations. The first only sets the cursor effect; the second
 * records an undo step, changes the project and redraws. Indexes into cachedItems shift whenever
 * an item is removed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal partial class DiagramRenderer
	{
			/// <summary>
			/// Builds the caption for the primary event at index. Parts are appended in a fixed
			/// order, each on a new line unless noted: a state word, the linked model name, the CCF
			/// name, model parameters, a repair summary, CCF display text, then computed values.
			/// Every part after the state word requires EventState.Normal, so a Parallel or Standby
			/// event gets only the translated True or False. The result is an empty string when no
			/// flag applies.
			/// </summary>
			public static string BuildEventLabel(int index)
		{
			string str = "";
			FaultTreeModel lProject = StartupManager.GetCurrentProject();
			EventData eventTreeEvent = lProject.GetPrimaryEvent(index);
			// Set only when the event links to a failure model with an index other than -1, and
			// the cast requires that model to be a RuleGroup. It stays null for Markov-linked or
			// unlinked events, so the parameter and repair-summary parts below skip it.
			RuleGroup constantLeafEvent = null;
			if (eventTreeEvent.LinkMode == AnalysisState.LinkKind.FailureModel && eventTreeEvent.ParentIndex != -1)
			{
				constantLeafEvent = (RuleGroup) lProject.GetFailureModel(eventTreeEvent.ParentIndex);
			}
			// Set only for Markov-linked events with a TreeIndex other than -1. LinkMode selects a
			// single kind, so at most one of the two linked models is non-null.
			MarkovModel failureLeafEvent = null;
			if (eventTreeEvent.LinkMode == AnalysisState.LinkKind.MarkovModel && eventTreeEvent.TreeIndex != -1)
			{
				failureLeafEvent = (MarkovModel) lProject.GetMarkovModel(eventTreeEvent.TreeIndex);
			}
			// Result node used later for the Q and w values. It is looked up only when the project
			// is indexed.
			FaultTreeNode eventTreeEventResult = null;
			if (lProject.IsIndexed)
			{
				// Switch results exist only for indices below PseudoEventCount. Past that,
				// eventTreeEventResult stays null and the result block at the end is skipped.
				if (index < lProject.PseudoEventCount())
				{
					eventTreeEventResult = lProject.GetPseudoEvent(index);
				}
			}
			// Parallel and Standby give a fixed translated word. str is still empty at this point,
			// so the word is always the first line.
			if (eventTreeEvent.State == AnalysisState.EventState.Parallel)
			{
				if (str.Length > 0)
				{
					str = str + "\n";
				}
				str += Translator.Translate("True");
			}
			else if (eventTreeEvent.State == AnalysisState.EventState.Standby)
			{
				if (str.Length > 0)
				{
					str = str + "\n";
				}
				str += Translator.Translate("False");
			}
			// Name of the linked model, shown only when DockVisible is set. The failure model is
			// tested first, but LinkMode already keeps the two links apart.
			if (eventTreeEvent.State == AnalysisState.EventState.Normal && lProject.DockVisible)
			{
				if (constantLeafEvent != null)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str += constantLeafEvent.Name;
				}
				else if (failureLeafEvent != null)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str += failureLeafEvent.Name;
				}
			}
			// CCF model name, read through Position. A Position of -1 means no CCF model is
			// attached, and GetCcfModel is not called in that case.
			if (eventTreeEvent.State == AnalysisState.EventState.Normal && lProject.DockPinned && eventTreeEvent.Position != -1)
			{
				ComponentSpec ccfModel = lProject.GetCcfModel(eventTreeEvent.Position);
				if (str.Length > 0)
				{
					str = str + "\n";
				}
				str += ccfModel.Name;
			}
			// Parameter line. An Initiating clamp sets flag, which makes the failure-model text
			// use its flagged format. For a Markov-linked event, flag shows w from the
			// interpolated point's Value instead of Q from its Numerator.
			if (eventTreeEvent.State == AnalysisState.EventState.Normal && lProject.AutoIndent)
			{
				bool flag = false;
				if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Initiating)
				{
					flag = true;
				}
				if (constantLeafEvent != null)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str += constantLeafEvent.Settings.FormatParameters(flag);
				}
				else if (failureLeafEvent != null)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					// The point is taken from the event's Markov model at lProject.Height. The
					// branch below shows only one of its two fields, chosen by flag.
					MarkovRate eventReliabilityResult = AnalysisState.InterpolateCurvePoint(lProject, eventTreeEvent.TreeIndex, lProject.Height);
					if (flag)
					{
						str = str + Translator.Translate("w") + "=" + ValueConverter.FormatNumber(eventReliabilityResult.Value);
					}
					else
					{
						str = str + Translator.Translate("Q") + "=" + ValueConverter.FormatNumber(eventReliabilityResult.Numerator);
					}
				}
			}
			// Repair summary, for failure-model links only. With AutoIndent on, it is joined to
			// the existing text by a space and so shares the parameter line; otherwise it starts a
			// new line.
			if (eventTreeEvent.State == AnalysisState.EventState.Normal && lProject.AutoClose && constantLeafEvent != null)
			{
				if (str.Length > 0 && !lProject.AutoIndent)
				{
					str = str + "\n";
				}
				else if (str.Length > 0 && lProject.AutoIndent)
				{
					str += " ";
				}
				str = str + constantLeafEvent.Settings.FormatRepairSummary();
				// Trim removes any trailing space left when FormatRepairSummary returns an empty
				// string.
				str = str.Trim();
			}
			// CCF display text, gated by DockResizable. It is independent of the DockPinned name
			// part, so the name and the display text of the same CCF model can both appear.
			if (eventTreeEvent.State == AnalysisState.EventState.Normal && lProject.DockResizable && eventTreeEvent.Position != -1)
			{
				ComponentSpec ccfModel = lProject.GetCcfModel(eventTreeEvent.Position);
				if (str.Length > 0)
				{
					str = str + "\n";
				}
				str = str + ccfModel.GetDisplayText();
			}
			// Computed values. flag3 marks an initiating event and flag2 an enabling event under
			// the measures that treat them specially. A clamp holds one value at a time, so at
			// most one flag is set.
			if (eventTreeEvent.State == AnalysisState.EventState.Normal && lProject.IsIndexed && eventTreeEventResult != null)
			{
				bool flag2 = false;
				bool flag3 = false;
				if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Initiating)
				{
					if (lProject.EventMeasure == DiagramRenderer.ImportanceMeasure.Value1 || lProject.EventMeasure == DiagramRenderer.ImportanceMeasure.Value3)
					{
						flag3 = true;
					}
				}
				if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Enabling)
				{
					if (lProject.EventMeasure == DiagramRenderer.ImportanceMeasure.Value2 || lProject.EventMeasure == DiagramRenderer.ImportanceMeasure.Value3)
					{
						flag2 = true;
					}
				}
				// Outcomes: Value1 shows Q, Value2 shows w and Value3 shows both. An initiating
				// event under Value1 or Value3 shows only w, and an enabling event under Value2 or
				// Value3 shows only Q. Example: Enabling with Value3 sets flag2, so this branch
				// prints Q=FirstParameter and the both-values branch is never reached.
				if ((lProject.EventMeasure == DiagramRenderer.ImportanceMeasure.Value1 || flag2) && !flag3)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str = str + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeEventResult.FirstParameter, true);
				}
				else if ((lProject.EventMeasure == DiagramRenderer.ImportanceMeasure.Value2 || flag3) && !flag2)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str = str + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeEventResult.SecondParameter, true);
				}
				else if (lProject.EventMeasure == DiagramRenderer.ImportanceMeasure.Value3)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					// Both values on one line, separated by a space. Reached only under Value3
					// when neither flag is set.
					str = str + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeEventResult.FirstParameter, true) + " " + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeEventResult.SecondParameter, true);
				}
			}
			return str;
		}

		/// <summary>
		/// Builds the short caption for the gate at index: an optional class letter taken from the
		/// gate's computed terminal, then a vote ratio for voting gates. Returns an empty string
		/// when neither part applies.
		/// </summary>
		public static string BuildGateLabel(int index)
		{
			string str = "";
			FaultTreeModel lProject = StartupManager.GetCurrentProject();
			LogicGate lEventTreeNode = lProject.GetGate(index);
			// The letter needs both DockFloating and an indexed project. Each listed ClampMode
			// maps to one letter or digit; any other clamp value leaves str empty.
			if (lProject.DockFloating && lProject.IsIndexed)
			{
				// The class code comes from the terminal at the same index as the gate, so it is
				// read only while index is below PseudoGateCount.
				if (index < lProject.PseudoGateCount())
				{
					// Computed terminal at the gate's index. Only its Clamp value is read here.
					EventTreeBranch eventTreeNodeResult = lProject.GetPseudoGate(index);
					if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Initiating)
					{
						str = "I";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Enabling)
					{
						str = "E";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Category1)
					{
						str = "1";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Category2)
					{
						str = "2";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Category3)
					{
						str = "3";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Category4)
					{
						str = "4";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Category5)
					{
						str = "5";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Latent)
					{
						str = "L";
					}
					else if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Excluded)
					{
						str = "X";
					}
				}
			}
			// Vote ratio, only for Voting gates with Priority above 1. If Multiplicity is above 1
			// it is written as Multiplicity/Priority, otherwise as x followed by Priority.
			// Example: Multiplicity 2 and Priority 3 give 2/3 (digits as FormatInteger prints
			// them), and with an Initiating letter the caption becomes I 2/3. Multiplicity 1 and
			// Priority 4 give x4.
			if (lEventTreeNode.EventKind == AnalysisState.EventKind.Voting && lEventTreeNode.Priority > 1)
			{
				if (str.Length > 0)
				{
					str += " ";
				}
				if (lEventTreeNode.Multiplicity > 1)
				{
					str = str + ValueConverter.FormatInteger(lEventTreeNode.Multiplicity) + "/" + ValueConverter.FormatInteger(lEventTreeNode.Priority);
				}
				else
				{
					str = str + "x" + ValueConverter.FormatInteger(lEventTreeNode.Priority);
				}
			}
			return str;
		}

		/// <summary>
		/// Returns the class letter for the primary event at index, using the same mapping as
		/// BuildGateLabel but read from the event itself. It therefore needs only DockFloating, not
		/// an indexed project. Clamp values without a mapping give an empty string.
		/// </summary>
		public static string GetObjectCodeLetter(int index)
		{
			string str = "";
			FaultTreeModel lProject = StartupManager.GetCurrentProject();
			EventData eventTreeEvent = lProject.GetPrimaryEvent(index);
			if (lProject.DockFloating)
			{
				if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Initiating)
				{
					str = "I";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Enabling)
				{
					str = "E";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Category1)
				{
					str = "1";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Category2)
				{
					str = "2";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Category3)
				{
					str = "3";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Category4)
				{
					str = "4";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Category5)
				{
					str = "5";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Latent)
				{
					str = "L";
				}
				else if (eventTreeEvent.Clamp == AnalysisState.ClampMode.Excluded)
				{
					str = "X";
				}
			}
			return str;
		}

		/// <summary>
		/// Builds the result text for the gate at index: at most one measure line chosen by
		/// GateMeasure, then an optional HFT suffix. The measure line needs an indexed project, a
		/// repairable gate and a computed terminal at the same index.
		/// </summary>
		public static string BuildMeasureText(int index)
		{
			string str = "";
			FaultTreeModel lProject = StartupManager.GetCurrentProject();
			LogicGate eventTreeNode = lProject.GetGate(index);
			// Gates at or past PseudoGateCount get no measure line, because GetPseudoGate is only
			// called below that count.
			if (lProject.IsIndexed && eventTreeNode.IsRepairable && index < lProject.PseudoGateCount())
			{
				EventTreeBranch eventTreeNodeResult = lProject.GetPseudoGate(index);
				bool flag = false;
				bool flag2 = false;
				// flag2 marks an initiating gate under Value1, Value2, Value4, Value6, Value12 or
				// Value13; each of these is then shown as w. flag marks an enabling gate under
				// Value3, Value4 or Value5; each of these is then shown as Q.
				if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Initiating)
				{
					if (lProject.GateMeasure == DiagramRenderer.GridMode.Value1 || 
                        lProject.GateMeasure == DiagramRenderer.GridMode.Value4 || 
                        lProject.GateMeasure == DiagramRenderer.GridMode.Value2 || 
                        lProject.GateMeasure == DiagramRenderer.GridMode.Value12 || 
                        lProject.GateMeasure == DiagramRenderer.GridMode.Value13 || 
                        lProject.GateMeasure == DiagramRenderer.GridMode.Value6 || 
                        lProject.GateMeasure == DiagramRenderer.GridMode.Value4)
					{
						flag2 = true;
					}
				}
				if (eventTreeNodeResult.Clamp == AnalysisState.ClampMode.Enabling)
				{
					if (lProject.GateMeasure == DiagramRenderer.GridMode.Value3 || lProject.GateMeasure == DiagramRenderer.GridMode.Value4 || lProject.GateMeasure == DiagramRenderer.GridMode.Value5)
					{
						flag = true;
					}
				}
				// Example: an initiating gate under Value12 sets flag2, so it prints
				// w=FailureFrequency instead of Qm. A gate with neither clamp under Value4 skips
				// the first two branches and prints Q and w together in the Value4 branch.
				if ((lProject.GateMeasure == DiagramRenderer.GridMode.Value1 || flag) && !flag2)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str = str + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Unavailability, true);
				}
				else if ((lProject.GateMeasure == DiagramRenderer.GridMode.Value3 || flag2) && !flag)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str = str + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.FailureFrequency, true);
					// The rate unit label follows the value only when AutoFormat is on and
					// SnapToGuides is off. The same rule is repeated for the Value5 and Value4
					// lines.
					if (lProject.AutoFormat)
					{
						if (!lProject.SnapToGuides)
						{
							str = str + " " + AnalysisState.RateUnitLabel(lProject.RateUnit);
						}
					}
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value5)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					// Value5 shows Intensity under its own translated key.
					str = str + Translator.Translate("ZENDELOR") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Intensity, true);
					if (lProject.AutoFormat)
					{
						if (!lProject.SnapToGuides)
						{
							str = str + " " + AnalysisState.RateUnitLabel(lProject.RateUnit);
						}
					}
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value4)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str = str + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Unavailability, true) + " " + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.FailureFrequency, true);
					if (lProject.AutoFormat)
					{
						if (!lProject.SnapToGuides)
						{
							str = str + " " + AnalysisState.RateUnitLabel(lProject.RateUnit);
						}
					}
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value2)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str = str + Translator.Translate("Q/T") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.UnavailabilityPerTime, true);
				}
                else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value12)
                {
                    if (str.Length > 0)
                    {
                        str = str + "\n";
                    }
                    str = str + Translator.Translate("Qm") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.MeanUnavailability, true);
                }
                else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value13)
                {
                    if (str.Length > 0)
                    {
                        str = str + "\n";
                    }
                    str = str + Translator.Translate("F") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.ExpectedFailures, true);
                }
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value6)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					str = str + Translator.Translate("RRF") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.UnavailabilityReciprocal, true);
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value7)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					// An MTTF of zero or less is shown as the translated <NC> text instead of a
					// number. The MTBF and MTTR lines below follow the same rule.
					if (eventTreeNodeResult.Calculation.Mttf > 0.0)
					{
						str = str + Translator.Translate("MTTF") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Mttf, true);
					}
					else
					{
						str = str + Translator.Translate("MTTF") + "=" + Translator.Translate("<NC>");
					}
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value8)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					if (eventTreeNodeResult.Calculation.Mtbf > 0.0)
					{
						str = str + Translator.Translate("MTBF") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Mtbf, true);
					}
					else
					{
						str = str + Translator.Translate("MTBF") + "=" + Translator.Translate("<NC>");
					}
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value10)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					// Value10 puts MTTF and MTTR on one line, and each falls back to <NC> on its
					// own. Example: MTTF 0 and MTTR 5 give MTTF=<NC> followed by MTTR with 5
					// formatted.
					string text = Translator.Translate("<NC>");
					if (eventTreeNodeResult.Calculation.Mttf > 0.0)
					{
						text = ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Mttf, true);
					}
					string text2 = Translator.Translate("<NC>");
					if (eventTreeNodeResult.Calculation.Mttr > 0.0)
					{
						text2 = ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Mttr, true);
					}
					str = str + Translator.Translate("MTTF") + "=" + text + " " + Translator.Translate("MTTR") + "=" + text2;
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value11)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					// Value11 works like Value10 but pairs MTBF with MTTR.
					string text3 = Translator.Translate("<NC>");
					if (eventTreeNodeResult.Calculation.Mtbf > 0.0)
					{
						text3 = ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Mtbf, true);
					}
					string text4 = Translator.Translate("<NC>");
					if (eventTreeNodeResult.Calculation.Mttr > 0.0)
					{
						text4 = ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Mttr, true);
					}
					str = str + Translator.Translate("MTBF") + "=" + text3 + " " + Translator.Translate("MTTR") + "=" + text4;
				}
				else if (lProject.GateMeasure == DiagramRenderer.GridMode.Value9)
				{
					if (str.Length > 0)
					{
						str = str + "\n";
					}
					if (eventTreeNodeResult.Calculation.Mttr > 0.0)
					{
						str = str + Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumberWithSettings(eventTreeNodeResult.Calculation.Mttr, true);
					}
					else
					{
						str = str + Translator.Translate("MTTR") + "=" + Translator.Translate("<NC>");
					}
				}
			}
			// The HFT suffix is joined by a space, so it shares the measure line. It can also
			// appear alone when the measure block was skipped, for example for a gate that is not
			// repairable.
			if (lProject.AllowSplit && lProject.IsIndexed && eventTreeNode.ClassCount != AnalysisState.ClassCount.NotSet)
			{
				if (str.Length > 0)
				{
					str += " ";
				}
				str = str + Translator.Translate("HFT") + "=" + AnalysisState.ClassCountLabel(eventTreeNode.ClassCount);
			}
			return str;
		}

		/// <summary>
		/// Rebuilds four static point tables with fixed coordinates: 27 points for
		/// LargeCurvePoints, 19 for MediumCurvePoints and 22 each for SmallCurvePoints and
		/// MiniCurvePoints. Each call assigns new arrays, so any reference to an earlier array
		/// keeps the old points.
		/// </summary>
		public static void LoadCurveTables()
		{
			DiagramRenderer.LargeCurvePoints = new Point2D[27];
			// Every slot gets its own Point2D before the assignments below write X and Y on each
			// element in place.
			for (int i = 0; i < 27; i++)
			{
				DiagramRenderer.LargeCurvePoints[i] = new Point2D();
			}
			// Large table: X falls from 50 to 25 while Y rises from 60 to 95. The last nine points
			// then run from (25, 120) to (50, 112.8).
			DiagramRenderer.LargeCurvePoints[0].X = 50.0;
			DiagramRenderer.LargeCurvePoints[0].Y = 60.0;
			DiagramRenderer.LargeCurvePoints[1].X = 47.5;
			DiagramRenderer.LargeCurvePoints[1].Y = 61.0;
			DiagramRenderer.LargeCurvePoints[2].X = 45.0;
			DiagramRenderer.LargeCurvePoints[2].Y = 62.1;
			DiagramRenderer.LargeCurvePoints[3].X = 42.7;
			DiagramRenderer.LargeCurvePoints[3].Y = 63.4;
			DiagramRenderer.LargeCurvePoints[4].X = 40.4;
			DiagramRenderer.LargeCurvePoints[4].Y = 64.9;
			DiagramRenderer.LargeCurvePoints[5].X = 38.3;
			DiagramRenderer.LargeCurvePoints[5].Y = 66.6;
			DiagramRenderer.LargeCurvePoints[6].X = 36.3;
			DiagramRenderer.LargeCurvePoints[6].Y = 68.4;
			DiagramRenderer.LargeCurvePoints[7].X = 34.4;
			DiagramRenderer.LargeCurvePoints[7].Y = 70.3;
			DiagramRenderer.LargeCurvePoints[8].X = 32.7;
			DiagramRenderer.LargeCurvePoints[8].Y = 72.4;
			DiagramRenderer.LargeCurvePoints[9].X = 31.1;
			DiagramRenderer.LargeCurvePoints[9].Y = 74.6;
			DiagramRenderer.LargeCurvePoints[10].X = 29.7;
			DiagramRenderer.LargeCurvePoints[10].Y = 76.9;
			DiagramRenderer.LargeCurvePoints[11].X = 28.5;
			DiagramRenderer.LargeCurvePoints[11].Y = 79.3;
			DiagramRenderer.LargeCurvePoints[12].X = 27.4;
			DiagramRenderer.LargeCurvePoints[12].Y = 81.8;
			DiagramRenderer.LargeCurvePoints[13].X = 26.6;
			DiagramRenderer.LargeCurvePoints[13].Y = 84.4;
			DiagramRenderer.LargeCurvePoints[14].X = 25.9;
			DiagramRenderer.LargeCurvePoints[14].Y = 87.0;
			DiagramRenderer.LargeCurvePoints[15].X = 25.4;
			DiagramRenderer.LargeCurvePoints[15].Y = 89.6;
			DiagramRenderer.LargeCurvePoints[16].X = 25.1;
			DiagramRenderer.LargeCurvePoints[16].Y = 92.3;
			DiagramRenderer.LargeCurvePoints[17].X = 25.0;
			DiagramRenderer.LargeCurvePoints[17].Y = 95.0;
			DiagramRenderer.LargeCurvePoints[18].X = 25.0;
			DiagramRenderer.LargeCurvePoints[18].Y = 120.0;
			DiagramRenderer.LargeCurvePoints[19].X = 27.8;
			DiagramRenderer.LargeCurvePoints[19].Y = 118.4;
			DiagramRenderer.LargeCurvePoints[20].X = 30.8;
			DiagramRenderer.LargeCurvePoints[20].Y = 116.9;
			DiagramRenderer.LargeCurvePoints[21].X = 33.9;
			DiagramRenderer.LargeCurvePoints[21].Y = 115.7;
			DiagramRenderer.LargeCurvePoints[22].X = 37.0;
			DiagramRenderer.LargeCurvePoints[22].Y = 114.7;
			DiagramRenderer.LargeCurvePoints[23].X = 40.2;
			DiagramRenderer.LargeCurvePoints[23].Y = 113.9;
			DiagramRenderer.LargeCurvePoints[24].X = 43.4;
			DiagramRenderer.LargeCurvePoints[24].Y = 113.3;
			DiagramRenderer.LargeCurvePoints[25].X = 46.7;
			DiagramRenderer.LargeCurvePoints[25].Y = 112.9;
			DiagramRenderer.LargeCurvePoints[26].X = 50.0;
			DiagramRenderer.LargeCurvePoints[26].Y = 112.8;
			DiagramRenderer.MediumCurvePoints = new Point2D[19];
			for (int j = 0; j < 19; j++)
			{
				DiagramRenderer.MediumCurvePoints[j] = new Point2D();
			}
			// Medium table: 16 points from (50, 60) to (25, 85), followed by three points at (25,
			// 120), (75, 120) and (75, 85).
			DiagramRenderer.MediumCurvePoints[0].X = 50.0;
			DiagramRenderer.MediumCurvePoints[0].Y = 60.0;
			DiagramRenderer.MediumCurvePoints[1].X = 47.4;
			DiagramRenderer.MediumCurvePoints[1].Y = 60.1;
			DiagramRenderer.MediumCurvePoints[2].X = 44.8;
			DiagramRenderer.MediumCurvePoints[2].Y = 60.5;
			DiagramRenderer.MediumCurvePoints[3].X = 42.3;
			DiagramRenderer.MediumCurvePoints[3].Y = 61.2;
			DiagramRenderer.MediumCurvePoints[4].X = 39.8;
			DiagramRenderer.MediumCurvePoints[4].Y = 62.2;
			DiagramRenderer.MediumCurvePoints[5].X = 37.5;
			DiagramRenderer.MediumCurvePoints[5].Y = 63.4;
			DiagramRenderer.MediumCurvePoints[6].X = 35.3;
			DiagramRenderer.MediumCurvePoints[6].Y = 64.8;
			DiagramRenderer.MediumCurvePoints[7].X = 33.3;
			DiagramRenderer.MediumCurvePoints[7].Y = 66.4;
			DiagramRenderer.MediumCurvePoints[8].X = 31.4;
			DiagramRenderer.MediumCurvePoints[8].Y = 68.3;
			DiagramRenderer.MediumCurvePoints[9].X = 29.8;
			DiagramRenderer.MediumCurvePoints[9].Y = 70.3;
			DiagramRenderer.MediumCurvePoints[10].X = 28.3;
			DiagramRenderer.MediumCurvePoints[10].Y = 72.5;
			DiagramRenderer.MediumCurvePoints[11].X = 27.2;
			DiagramRenderer.MediumCurvePoints[11].Y = 74.8;
			DiagramRenderer.MediumCurvePoints[12].X = 26.2;
			DiagramRenderer.MediumCurvePoints[12].Y = 77.3;
			DiagramRenderer.MediumCurvePoints[13].X = 25.5;
			DiagramRenderer.MediumCurvePoints[13].Y = 79.8;
			DiagramRenderer.MediumCurvePoints[14].X = 25.1;
			DiagramRenderer.MediumCurvePoints[14].Y = 82.4;
			DiagramRenderer.MediumCurvePoints[15].X = 25.0;
			DiagramRenderer.MediumCurvePoints[15].Y = 85.0;
			DiagramRenderer.MediumCurvePoints[16].X = 25.0;
			DiagramRenderer.MediumCurvePoints[16].Y = 120.0;
			DiagramRenderer.MediumCurvePoints[17].X = 75.0;
			DiagramRenderer.MediumCurvePoints[17].Y = 120.0;
			DiagramRenderer.MediumCurvePoints[18].X = 75.0;
			DiagramRenderer.MediumCurvePoints[18].Y = 85.0;
			DiagramRenderer.SmallCurvePoints = new Point2D[22];
			for (int k = 0; k < 22; k++)
			{
				DiagramRenderer.SmallCurvePoints[k] = new Point2D();
			}
			// The Small and Mini tables each hold one run of 22 points, with X decreasing and Y
			// increasing from first point to last.
			DiagramRenderer.SmallCurvePoints[0].X = 47.9;
			DiagramRenderer.SmallCurvePoints[0].Y = 60.1;
			DiagramRenderer.SmallCurvePoints[1].X = 45.9;
			DiagramRenderer.SmallCurvePoints[1].Y = 60.3;
			DiagramRenderer.SmallCurvePoints[2].X = 43.9;
			DiagramRenderer.SmallCurvePoints[2].Y = 60.6;
			DiagramRenderer.SmallCurvePoints[3].X = 41.9;
			DiagramRenderer.SmallCurvePoints[3].Y = 61.1;
			DiagramRenderer.SmallCurvePoints[4].X = 39.9;
			DiagramRenderer.SmallCurvePoints[4].Y = 61.7;
			DiagramRenderer.SmallCurvePoints[5].X = 38.0;
			DiagramRenderer.SmallCurvePoints[5].Y = 62.5;
			DiagramRenderer.SmallCurvePoints[6].X = 36.2;
			DiagramRenderer.SmallCurvePoints[6].Y = 63.4;
			DiagramRenderer.SmallCurvePoints[7].X = 34.4;
			DiagramRenderer.SmallCurvePoints[7].Y = 64.4;
			DiagramRenderer.SmallCurvePoints[8].X = 32.7;
			DiagramRenderer.SmallCurvePoints[8].Y = 65.5;
			DiagramRenderer.SmallCurvePoints[9].X = 31.1;
			DiagramRenderer.SmallCurvePoints[9].Y = 66.7;
			DiagramRenderer.SmallCurvePoints[10].X = 29.5;
			DiagramRenderer.SmallCurvePoints[10].Y = 68.1;
			DiagramRenderer.SmallCurvePoints[11].X = 28.1;
			DiagramRenderer.SmallCurvePoints[11].Y = 69.5;
			DiagramRenderer.SmallCurvePoints[12].X = 26.7;
			DiagramRenderer.SmallCurvePoints[12].Y = 71.1;
			DiagramRenderer.SmallCurvePoints[13].X = 25.5;
			DiagramRenderer.SmallCurvePoints[13].Y = 72.7;
			DiagramRenderer.SmallCurvePoints[14].X = 24.4;
			DiagramRenderer.SmallCurvePoints[14].Y = 74.4;
			DiagramRenderer.SmallCurvePoints[15].X = 23.4;
			DiagramRenderer.SmallCurvePoints[15].Y = 76.2;
			DiagramRenderer.SmallCurvePoints[16].X = 22.5;
			DiagramRenderer.SmallCurvePoints[16].Y = 78.1;
			DiagramRenderer.SmallCurvePoints[17].X = 21.7;
			DiagramRenderer.SmallCurvePoints[17].Y = 80.0;
			DiagramRenderer.SmallCurvePoints[18].X = 21.1;
			DiagramRenderer.SmallCurvePoints[18].Y = 81.9;
			DiagramRenderer.SmallCurvePoints[19].X = 20.6;
			DiagramRenderer.SmallCurvePoints[19].Y = 83.9;
			DiagramRenderer.SmallCurvePoints[20].X = 20.3;
			DiagramRenderer.SmallCurvePoints[20].Y = 85.9;
			DiagramRenderer.SmallCurvePoints[21].X = 20.1;
			DiagramRenderer.SmallCurvePoints[21].Y = 88.0;
			DiagramRenderer.MiniCurvePoints = new Point2D[22];
			for (int l = 0; l < 22; l++)
			{
				DiagramRenderer.MiniCurvePoints[l] = new Point2D();
			}
			DiagramRenderer.MiniCurvePoints[0].X = 28.3;
			DiagramRenderer.MiniCurvePoints[0].Y = 70.1;
			DiagramRenderer.MiniCurvePoints[1].X = 26.6;
			DiagramRenderer.MiniCurvePoints[1].Y = 70.2;
			DiagramRenderer.MiniCurvePoints[2].X = 24.9;
			DiagramRenderer.MiniCurvePoints[2].Y = 70.5;
			DiagramRenderer.MiniCurvePoints[3].X = 23.2;
			DiagramRenderer.MiniCurvePoints[3].Y = 70.9;
			DiagramRenderer.MiniCurvePoints[4].X = 21.6;
			DiagramRenderer.MiniCurvePoints[4].Y = 71.4;
			DiagramRenderer.MiniCurvePoints[5].X = 20.0;
			DiagramRenderer.MiniCurvePoints[5].Y = 72.1;
			DiagramRenderer.MiniCurvePoints[6].X = 18.5;
			DiagramRenderer.MiniCurvePoints[6].Y = 72.8;
			DiagramRenderer.MiniCurvePoints[7].X = 17.0;
			DiagramRenderer.MiniCurvePoints[7].Y = 73.6;
			DiagramRenderer.MiniCurvePoints[8].X = 15.6;
			DiagramRenderer.MiniCurvePoints[8].Y = 74.6;
			DiagramRenderer.MiniCurvePoints[9].X = 14.2;
			DiagramRenderer.MiniCurvePoints[9].Y = 75.6;
			DiagramRenderer.MiniCurvePoints[10].X = 12.9;
			DiagramRenderer.MiniCurvePoints[10].Y = 76.7;
			DiagramRenderer.MiniCurvePoints[11].X = 11.7;
			DiagramRenderer.MiniCurvePoints[11].Y = 77.9;
			DiagramRenderer.MiniCurvePoints[12].X = 10.6;
			DiagramRenderer.MiniCurvePoints[12].Y = 79.2;
			DiagramRenderer.MiniCurvePoints[13].X = 9.6;
			DiagramRenderer.MiniCurvePoints[13].Y = 80.6;
			DiagramRenderer.MiniCurvePoints[14].X = 8.6;
			DiagramRenderer.MiniCurvePoints[14].Y = 82.0;
			DiagramRenderer.MiniCurvePoints[15].X = 7.8;
			DiagramRenderer.MiniCurvePoints[15].Y = 83.5;
			DiagramRenderer.MiniCurvePoints[16].X = 7.1;
			DiagramRenderer.MiniCurvePoints[16].Y = 85.0;
			DiagramRenderer.MiniCurvePoints[17].X = 6.4;
			DiagramRenderer.MiniCurvePoints[17].Y = 86.6;
			DiagramRenderer.MiniCurvePoints[18].X = 5.9;
			DiagramRenderer.MiniCurvePoints[18].Y = 88.3;
			DiagramRenderer.MiniCurvePoints[19].X = 5.5;
			DiagramRenderer.MiniCurvePoints[19].Y = 89.9;
			DiagramRenderer.MiniCurvePoints[20].X = 5.2;
			DiagramRenderer.MiniCurvePoints[20].Y = 91.6;
			DiagramRenderer.MiniCurvePoints[21].X = 5.1;
			DiagramRenderer.MiniCurvePoints[21].Y = 93.3;
		}

		/// <summary>
		/// Resizes every fault-tree label that refers to a library bitmap to that bitmap's image
		/// size. A label refers to a bitmap when its ZOrder is not -1; HandleDrop stores the bitmap
		/// index there.
		/// </summary>
		public static void RefreshElementSizes()
		{
			FaultTreeModel lProject = StartupManager.GetCurrentProject();
			for (int i = 0; i < lProject.FtLabelCount(); i++)
			{
				Annotation3 label = lProject.GetFtLabel(i);
				if (label.ZOrder != -1)
				{
					ImageItem t_ojbject = lProject.GetLibraryBitmap(label.ZOrder);
					// Only inline bitmaps are measured. If the width or the height is zero or
					// negative, the label keeps its current size.
					if (t_ojbject.IsStoredInline)
					{
						Size imageSize = t_ojbject.GetImageSize();
						if (imageSize.Width > 0)
						{
							if (imageSize.Height > 0)
							{
								label.Width = imageSize.Width;
								label.Height = imageSize.Height;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The item methods below share the static cachedItems list. Positions are plain list
		/// indexes, so they stay valid only until an item is removed or the list is cleared.
		/// </summary>
		public static int GetItemCount()
		{
		    return DiagramRenderer.cachedItems.Count;
		}

		public static ObjectTypeInfo GetItem(int index)
		{
		    // Casts the stored object back to ObjectTypeInfo. An index outside 0 to Count-1
		    // throws.
		    ObjectTypeInfo item = (ObjectTypeInfo) DiagramRenderer.cachedItems[index];
			return item;
		}

		/// <summary>
		/// Appends a new entry and returns its index: 0 for the first item after ClearItems, 3 when
		/// three items already exist. Duplicates are not checked.
		/// </summary>
		public static int AddItem(FaultTreeModel.ObjectType kind, int sortOrder, int parentId)
		{
			ObjectTypeInfo item = new ObjectTypeInfo();
			item.ObjectKind = kind;
			item.SortOrder = sortOrder;
			item.ParentId = parentId;
		    DiagramRenderer.cachedItems.Add(item);
		    return DiagramRenderer.cachedItems.Count - 1;
		}

		public static void RemoveItemAt(int index)
		{
		    // Each later item moves down one place, so indexes that AddItem returned earlier for
		    // those items are now off by one.
		    DiagramRenderer.cachedItems.RemoveAt(index);
		}


		public static void ClearItems()
		{
		    DiagramRenderer.cachedItems.Clear();
		}

		/// <summary>
		/// Sets the drag effect while an item from the tree view is over the canvas. The drag
		/// position arrives in screen coordinates and is converted to canvas client coordinates
		/// before the hit test. Move is allowed for a gate or event over a gate, a failure, Markov
		/// or CCF model over a primary event, an applicable generic parameter over an event's
		/// failure model, and a library bitmap over a label. These are the same cases HandleDrop
		/// acts on.
		/// </summary>
		public static void UpdateDragEffect(System.Windows.Forms.DragEventArgs dragEventArgs)
		{
			Point point = new Point(dragEventArgs.X, dragEventArgs.Y);
			point = DiagramRenderer.Canvas.PointToClient(point);
			ObjectSlot lReliabilityCNode = DiagramRenderer.HitTestFaultTree(point.X, point.Y);
			// A CurrentTarget.Index of -1 means nothing valid is being dragged, so every branch is
			// skipped and the effect ends as None.
			if (lReliabilityCNode.Kind == FaultTreeModel.ObjectType.GATE && TreeViewBuilder.CurrentTarget.Index != -1)
			{
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.GATE || TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
				{
					dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.Move;
					return;
				}
				dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}
			if (lReliabilityCNode.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && TreeViewBuilder.CurrentTarget.Index != -1)
			{
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.FAILUREMODEL || 
					TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.MARKOVMODEL || 
					TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.CCFMODEL)
				{
					dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.Move;
					return;
				}
				// For a generic parameter, the effect becomes Move only when the event's failure
				// model is not unconditional and accepts the parameter's measure. In every other
				// case the method returns without assigning Effect, so it keeps its previous
				// value.
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
				{
					FaultTreeModel lProject = StartupManager.GetCurrentProject();
					EventData eventTreeEvent = lProject.GetPrimaryEvent(lReliabilityCNode.Index);
					if (eventTreeEvent.LinkMode == AnalysisState.LinkKind.FailureModel)
					{
						if (eventTreeEvent.ParentIndex != -1)
						{
							RuleGroup constantLeafEvent = (RuleGroup) lProject.GetFailureModel(eventTreeEvent.ParentIndex);
							ReliabilityParameter genericParameter = lProject.GetGenericParameter(TreeViewBuilder.CurrentTarget.Index);
							if (!constantLeafEvent.IsUnconditional)
							{
								if (RuleGroup.IsRuleApplicable(constantLeafEvent.Settings.Kind, genericParameter.Measure))
								{
									dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.Move;
								}
							}
						}
					}
					return;
				}
				dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}
			if (lReliabilityCNode.Kind == FaultTreeModel.ObjectType.FTLABEL && TreeViewBuilder.CurrentTarget.Index != -1)
			{
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
				{
					dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.Move;
					return;
				}
				dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}
			dragEventArgs.Effect = System.Windows.Forms.DragDropEffects.None;
		}

		/// <summary>
		/// Applies a drop on the canvas, using the same hit test and cases as UpdateDragEffect.
		/// Each accepted case records an undo step before changing the project, then redraws; all
		/// but the label case also reset the analysis state. A drop that matches no case changes
		/// nothing.
		/// </summary>
		public static void HandleDrop(System.Windows.Forms.DragEventArgs dragEventArgs)
		{
			FaultTreeModel lProject = StartupManager.GetCurrentProject();
			Point point = new Point(dragEventArgs.X, dragEventArgs.Y);
			point = DiagramRenderer.Canvas.PointToClient(point);
			ObjectSlot lReliabilityCNode = DiagramRenderer.HitTestFaultTree(point.X, point.Y);
			// Dropping a gate or event on a gate adds it as an input. AddReference runs before
			// AddGateInput, and the clipboard entry for the dragged target is cleared afterwards.
			// The trees, change listeners and chart are also refreshed here, unlike the other drop
			// cases.
			if (lReliabilityCNode.Kind == FaultTreeModel.ObjectType.GATE && TreeViewBuilder.CurrentTarget.Index != -1)
			{
				LogicGate lEventTreeNode = lProject.GetGate(lReliabilityCNode.Index);
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.GATE)
				{
					if (TreeViewBuilder.CurrentTarget.Index != -1)
					{
						lProject.RecordUndoStep(UndoAction.UndoKind.AddItem, Translator.Translate("Gate Input"));
						lProject.AddReference(TreeViewBuilder.CurrentTarget, false);
						lProject.AddGateInput(lReliabilityCNode);
						StartupManager.ClearClipboardFor(TreeViewBuilder.CurrentTarget.Target);
						lProject.ResetState(AnalysisState.SearchMode.Full);
						TreeViewBuilder.RefreshTrees();
						ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.GATE);
						ChartPlotter.UpdateChart2();
						DiagramRenderer.RefreshDiagram();
						return;
					}
				}
				else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
				{
					if (TreeViewBuilder.CurrentTarget.Index != -1)
					{
						// Same steps as the gate branch, but recorded under UndoKind.Add instead
						// of AddItem.
						lProject.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Gate Input"));
						lProject.AddReference(TreeViewBuilder.CurrentTarget, false);
						lProject.AddGateInput(lReliabilityCNode);
						StartupManager.ClearClipboardFor(TreeViewBuilder.CurrentTarget.Target);
						lProject.ResetState(AnalysisState.SearchMode.Full);
						TreeViewBuilder.RefreshTrees();
						ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.GATE);
						ChartPlotter.UpdateChart2();
						DiagramRenderer.RefreshDiagram();
						return;
					}
				}
			}
			else if (lReliabilityCNode.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && TreeViewBuilder.CurrentTarget.Index != -1)
			{
				EventData eventTreeEvent = lProject.GetPrimaryEvent(lReliabilityCNode.Index);
				// Linking a failure model sets ParentIndex and LinkMode together. The old
				// TreeIndex is left in place but is ignored while LinkMode is FailureModel,
				// because BuildEventLabel checks LinkMode first.
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
				{
					lProject.RecordUndoStep(UndoAction.UndoKind.DragAndDrop, Translator.Translate("Failure Model"));
					eventTreeEvent.ParentIndex = TreeViewBuilder.CurrentTarget.Index;
					eventTreeEvent.LinkMode = AnalysisState.LinkKind.FailureModel;
					lProject.ResetState(AnalysisState.SearchMode.Full);
					DiagramRenderer.RefreshDiagram();
					return;
				}
				else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
				{
					lProject.RecordUndoStep(UndoAction.UndoKind.DragAndDrop, Translator.Translate("Markov Model"));
					eventTreeEvent.TreeIndex = TreeViewBuilder.CurrentTarget.Index;
					eventTreeEvent.LinkMode = AnalysisState.LinkKind.MarkovModel;
					lProject.ResetState(AnalysisState.SearchMode.Full);
					DiagramRenderer.RefreshDiagram();
					return;
				}
				else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.CCFMODEL)
				{
					// A CCF model is attached through Position without changing LinkMode, so it
					// sits alongside any failure or Markov link.
					lProject.RecordUndoStep(UndoAction.UndoKind.DragAndDrop, Translator.Translate("CCF Model"));
					eventTreeEvent.Position = TreeViewBuilder.CurrentTarget.Index;
					lProject.ResetState(AnalysisState.SearchMode.Full);
					DiagramRenderer.RefreshDiagram();
					return;
				}
				else if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER && eventTreeEvent.LinkMode == AnalysisState.LinkKind.FailureModel && eventTreeEvent.ParentIndex != -1)
				{
					// The applicability test from UpdateDragEffect is repeated here, and nothing
					// is recorded unless it passes.
					RuleGroup constantLeafEvent = (RuleGroup) lProject.GetFailureModel(eventTreeEvent.ParentIndex);
					ReliabilityParameter genericParameter = lProject.GetGenericParameter(TreeViewBuilder.CurrentTarget.Index);
					if (!constantLeafEvent.IsUnconditional && RuleGroup.IsRuleApplicable(constantLeafEvent.Settings.Kind, genericParameter.Measure))
					{
						lProject.RecordUndoStep(UndoAction.UndoKind.DragAndDrop, Translator.Translate("Generic Parameter"));
						bool found = false;
						// The first entry whose parameter has the same Measure is repointed to the
						// dropped parameter. A new entry is added only when none matches. Example:
						// with entries for measures A and B, a dropped B parameter replaces the B
						// entry, while a dropped C parameter appends a third entry.
						for (int i = 0; i < constantLeafEvent.EntryCount(); i++)
						{
							RuleReference variable = constantLeafEvent.GetEntry(i);
							ReliabilityParameter genericParameter2 = lProject.GetGenericParameter(variable.Index);
							if (genericParameter2.Measure == genericParameter.Measure)
							{
								variable.Index = TreeViewBuilder.CurrentTarget.Index;
								found = true;
								break;
							}
						}
						if (!found)
						{
							constantLeafEvent.AddEntry(TreeViewBuilder.CurrentTarget.Index);
						}
						// UpdateGroup runs after the entries have changed and before the analysis
						// reset.
						RuleGroup.UpdateGroup(lProject, constantLeafEvent);
						lProject.ResetState(AnalysisState.SearchMode.Full);
						DiagramRenderer.RefreshDiagram();
						return;
					}
				}
			}
			else if (lReliabilityCNode.Kind == FaultTreeModel.ObjectType.FTLABEL && TreeViewBuilder.CurrentTarget.Index != -1)
			{
				Annotation3 eventTreeLabel = lProject.GetFtLabel(lReliabilityCNode.Index);
				if (TreeViewBuilder.CurrentTarget.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
				{
					// The label takes the bitmap by storing its index in ZOrder and is pinned. Its
					// size is not changed here (RefreshElementSizes does that), and ResetState is
					// not called.
					lProject.RecordUndoStep(UndoAction.UndoKind.DragAndDrop, Translator.Translate("Bitmap"));
					eventTreeLabel.ZOrder = TreeViewBuilder.CurrentTarget.Index;
					eventTreeLabel.Pinned = true;
					DiagramRenderer.RefreshDiagram();
				}
			}
		}

		/// <summary>
		/// Returns false only for a NOT gate that already has at least one input. Example: a NOT
		/// gate with one entry gives false, while a NOT gate with no entries, or any other gate
		/// type with three, gives true.
		/// </summary>
		public static bool IsRemovable(LogicGate gate)
		{
			int num = gate.GetEntryCount();
			return gate.Logic != LogicGate.LogicType.Not || num < 1;
		}
	}
