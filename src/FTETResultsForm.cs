/*
 * Shows the model's analysis results in a dialog. An upper list picks a gate, a consequence or a
 * risk category, and a lower list shows summary values, minimal cut sets, event appearance counts,
 * importance measures or correlations for that pick. The selection, the chosen view and the option
 * flags all live on the FaultTreeModel, so the form rebuilds its controls from it each time it
 * opens. RefreshPanels rebuilds numbered sections of the UI from that state. Each control handler
 * writes one model field and then asks only for the sections that depend on it, while the updating
 * flag keeps programmatic control changes from feeding back. Importance and correlation results
 * are cached on the model under key fields, and the Save Results button exports whatever the lower
 * list currently shows as CSV.
 */
using Calbezo.Reporting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

class FTETResultsForm : Form
{
    /// <summary>
    /// Shared analysis state that the form reads and writes. The selection is held here as
    /// ActiveIndex for gates, CachedCount2 for consequences and CachedCount3 for risk categories,
    /// along with NodeKind, ReportSection and the option flags, rather than in the form.
    /// </summary>
    private FaultTreeModel model;
    /// <summary>
    /// True while RefreshPanels runs. Every selection, radio, checkbox, filter, combo, details and
    /// trace handler returns at once while it is set. Setting Checked, SelectedIndex or a list
    /// selection from code therefore neither writes back to the model nor starts a nested refresh.
    /// </summary>
    private bool updating;
    /// <summary>
    /// Trimmed text of the filter box, passed to AnalysisState.MatchesNameFilter for cut set,
    /// appearance and per-event importance rows. Summary, group importance and correlation rows are
    /// built without it.
    /// </summary>
    private string eventFilter;
    private IContainer components = null;
    private SplitContainer splitContainer1;
    private ListView selectionList;
    private ListView resultsList;
    /// <summary>
    /// The option checkboxes map onto model flags whose names differ from their captions:
    /// showFrequency to EnableCaching, showCutSetImportance to EnableValidation, showExpandedSets
    /// to EnableLogging, and the groupImportance and showInitiators boxes declared below to
    /// EnableTracing and EnableCompression.
    /// </summary>
    private CheckBox showFrequency;
    private CheckBox showCutSetImportance;
    private CheckBox showExpandedSets;
    private Button clearTraceButton;
    private Button traceSetButton;
    private Button detailsButton;
    /// <summary>
    /// Close button. The designer gives it DialogResult.Cancel and no click handler, so it closes
    /// the form when the form is shown with ShowDialog.
    /// </summary>
    private Button button1;
    private TextBox filter;
    private Label filterLabel;
    private CheckBox groupImportance;
    private CheckBox showInitiators;
    private RadioButton gateSelection;
    private RadioButton riskSelection;
    private RadioButton consequenceSelection;
    private RadioButton appearanceResults;
    private RadioButton cutSetsResults;
    private RadioButton importanceResults;
    private RadioButton summaryResults;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private RadioButton correlationResults;
    private ComboBox displayedSetsCombo;
    private Label message;
    /// <summary>
    /// Save Results button, wired to the CSV export handler.
    /// </summary>
    private Button button4;

    /// <summary>
    /// The model is stored but not read here. Both lists stay empty until the Load event calls
    /// RefreshPanels(0), and translation of the designer captions runs once the controls have been
    /// created.
    /// </summary>
    public FTETResultsForm(FaultTreeModel faultTreeModel)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = faultTreeModel;
		this.eventFilter = "";
	}

	/// <summary>
	/// Builds every section when the form is first shown. This is also the moment the diagram's
	/// current selection is taken as the starting gate.
	/// </summary>
	private void FTETResultsForm_Load(object sender, EventArgs e)
	{
		this.RefreshPanels(0);
	}

	/// <summary>
	/// Rebuilds one part of the UI from model state, chosen by section: 0 does everything plus a
	/// one-time sync of the starting gate and the option checkboxes, 1 the selection list, 2 the
	/// results list, 3 which buttons and options are enabled or visible, 4 the node-kind radios, 5
	/// the view radios, 6 the cut set limit combo. Section 0 runs them in that order. Any other
	/// number only raises and lowers the updating flag.
	/// </summary>
	private void RefreshPanels(int section)
	{
		// Raised first so that each Checked, SelectedIndex or item selection change made below is
		// ignored by the handlers.
		this.updating = true;
		if (section == 0)
		{
			// Starts from the diagram's single selected object. When that is not a gate or has no
			// index, the root gate is used instead. When the model has no root gate either, the
			// object stays as it was and the gate test below fails, leaving ActiveIndex untouched.
			ObjectSlot selected = StartupManager.GetSingleSelectedObject();
			if (selected.Kind != FaultTreeModel.ObjectType.GATE || selected.Index == -1)
			{
				if (this.model.RootGateIndex != -1)
				{
					selected = new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, this.model.RootGateIndex, -1, -1);
				}
			}
			// Only a repairable gate becomes the active one. Otherwise ActiveIndex keeps whatever
			// it held before, so reopening the form shows the previously chosen item. The
			// selection list below also lists only repairable gates.
			if (selected.Kind == FaultTreeModel.ObjectType.GATE && selected.Index != -1)
			{
				LogicGate gate = this.model.GetGate(selected.Index);
				if (gate.IsRepairable)
				{
					this.model.ActiveIndex = selected.Index;
				}
			}
			// Copies the model flags into the option checkboxes. This happens only in section 0;
			// after that the flow runs one way, from each box's handler into the model.
			this.showCutSetImportance.Checked = this.model.EnableValidation;
			this.showExpandedSets.Checked = this.model.EnableLogging;
			this.showFrequency.Checked = this.model.EnableCaching;
			this.groupImportance.Checked = this.model.EnableTracing;
			this.showInitiators.Checked = this.model.EnableCompression;
			// Clears the designer's placeholder text. ShowStatus is the only other code here that
			// writes this label.
			this.message.Text = "";
		}
		if (section == 0 || section == 1)
		{
			// BeginUpdate and EndUpdate suspend repainting while the list is emptied and refilled.
			// Columns are rebuilt for each node kind because each kind has its own first-column
			// header.
			this.selectionList.BeginUpdate();
			this.selectionList.Items.Clear();
			List<ListViewItem> list = new List<ListViewItem>();
			// Gate rows come from the terminal list rather than from the gate list. Only active
			// gate-kind terminals whose gate is repairable appear, and each row is named after its
			// gate.
			if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
			{
				this.selectionList.Columns.Clear();
				this.selectionList.Columns.Add(Translator.Translate("Gate ID"), 140);
				this.selectionList.Columns.Add(Translator.Translate("Description"), 380);
				for (int i = 0; i < this.model.PseudoGateCount(); i++)
				{
					EventTreeBranch branch = this.model.GetPseudoGate(i);
					// Inactive terminals and terminals of the other kind are skipped, so the count
					// of rows can be smaller than PseudoGateCount and the Tags can skip numbers.
					if (branch.Kind == EventTreeBranch.EventKind.Gate && branch.IsActive)
					{
						LogicGate gate = this.model.GetGate(branch.Target);
						if (gate.IsRepairable)
						{
							ListViewItem gateItem = new ListViewItem(gate.Name);
							gateItem.SubItems.Add(gate.Description);
							// The Tag holds the terminal index. The selection handler
							// bounds-checks it against PseudoGateCount and stores it in ActiveIndex.
							gateItem.Tag = i;
							list.Add(gateItem);
						}
					}
				}
			}
			else if (this.model.NodeKind == AnalysisState.NodeKind.Consequence)
			{
				this.selectionList.Columns.Clear();
				this.selectionList.Columns.Add(Translator.Translate("Consequence ID"), 140);
				this.selectionList.Columns.Add(Translator.Translate("Description"), 380);
				// Consequence rows keep the consequence index, branch.Target, as their Tag rather
				// than the terminal index. CachedCount2 therefore holds a consequence index, and
				// the later views map it back to a terminal with ResolveGateIndex.
				for (int j = 0; j < this.model.PseudoGateCount(); j++)
				{
					EventTreeBranch branch = this.model.GetPseudoGate(j);
					if (branch.Kind == EventTreeBranch.EventKind.Consequence && branch.IsActive)
					{
						ItemSettings consequence = this.model.GetConsequence(branch.Target);
						ListViewItem consequenceItem = new ListViewItem(consequence.Name);
						consequenceItem.SubItems.Add(consequence.Title);
						consequenceItem.Tag = branch.Target;
						list.Add(consequenceItem);
					}
				}
			}
			else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory)
			{
				this.selectionList.Columns.Clear();
				this.selectionList.Columns.Add(Translator.Translate("Risk Category Index"), 140);
				this.selectionList.Columns.Add(Translator.Translate("Description"), 380);
				// Risk categories are not terminals. The list gets one row per index from 0 to
				// StartupManager.DefaultPrecision - 1, labelled from model.Names, with the index
				// itself as its Tag.
				for (int k = 0; k < StartupManager.DefaultPrecision; k++)
				{
					string text = k.ToString();
					ListViewItem categoryItem = new ListViewItem(text);
					categoryItem.SubItems.Add(this.model.Names[k]);
					categoryItem.Tag = k;
					list.Add(categoryItem);
				}
			}
			// Rows are collected first and added in a single AddRange. The designer sets Sorting
			// to Ascending, so the displayed order follows the first-column text rather than
			// terminal or category order.
			ListViewItem[] items = new ListViewItem[list.Count];
			for (int l = 0; l < list.Count; l++)
			{
				items[l] = list[l];
			}
			this.selectionList.Items.AddRange(items);
			// Restores the highlighted row by matching each Tag against the model field for the
			// current kind. Because updating is still true, selecting rows here does not call the
			// selection handler back. If no Tag matches, the list shows no selection while the
			// model field keeps its value.
			for (int m = 0; m < this.selectionList.Items.Count; m++)
			{
				if (this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex == (int)this.selectionList.Items[m].Tag)
				{
					this.selectionList.Items[m].Selected = true;
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 == (int)this.selectionList.Items[m].Tag)
				{
					this.selectionList.Items[m].Selected = true;
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.model.CachedCount3 == (int)this.selectionList.Items[m].Tag)
				{
					this.selectionList.Items[m].Selected = true;
				}
			}
			if (this.selectionList.SelectedItems.Count > 0)
			{
				this.selectionList.SelectedItems[0].EnsureVisible();
			}
			this.selectionList.EndUpdate();
		}
		if (section == 0 || section == 2)
		{
			this.resultsList.BeginUpdate();
			this.resultsList.Items.Clear();
			// The unit suffixes start empty and stay empty when SnapToGuides is set. Otherwise
			// each one carries a leading space so it can be appended straight after a formatted
			// number. rateUnit and timeBaseUnit are both derived from RateUnit, and timeUnit from
			// TimeUnits.
			string rateUnit = "";
			string timeBaseUnit = "";
			string timeUnit = "";
			if (!this.model.SnapToGuides)
			{
				rateUnit = " " + AnalysisState.RateUnitLabel(this.model.RateUnit);
				timeBaseUnit = " " + AnalysisState.TimeBaseLabel(this.model.RateUnit);
				timeUnit = " " + AnalysisState.TimeUnitLabel(this.model.TimeUnits);
			}
			// Summary view: one row per parameter for the selected gate or consequence, or one row
			// per consequence of the selected risk category. Two switches recur through this
			// section. LinkScale > 0 adds the Sensitivity(-)/(+) pair, and SelectedIndex > 0 adds
			// the confidence columns.
			if (this.model.ReportSection == AnalysisState.ReportSection.Summary)
			{
				this.resultsList.Columns.Clear();
				// ActiveIndex is range-checked before GetPseudoGate. With no valid gate the list
				// keeps no columns and no rows.
				if (this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount())
				{
					EventTreeBranch branch = this.model.GetPseudoGate(this.model.ActiveIndex);
					// Every row must place its cells in this column order: point value, then the
					// sensitivity pair, then the confidence mean, lower bound and upper bound,
					// with each group present only when its column is.
					this.resultsList.Columns.Add(Translator.Translate("Parameter"), 120);
					this.resultsList.Columns.Add(Translator.Translate("Point Value"), 120);
					if (this.model.LinkScale > 0.0)
					{
						this.resultsList.Columns.Add(Translator.Translate("Sensitivity(-)"), 120);
						this.resultsList.Columns.Add(Translator.Translate("Sensitivity(+)"), 120);
					}
					// The confidence block always has a mean column and an upper column. The lower
					// column is added only in two-sided mode. header starts empty and takes its
					// text from UncertaintyLevel, so a level outside 90, 95 and 99 leaves that
					// column's header blank.
					if (this.model.SelectedIndex > 0)
					{
						this.resultsList.Columns.Add(Translator.Translate("Confidence Mean"), 120);
						string header = "";
						if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
						{
							if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
							{
								header = Translator.Translate("Confidence(-) 90%");
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
							{
								header = Translator.Translate("Confidence(-) 95%");
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
							{
								header = Translator.Translate("Confidence(-) 99%");
							}
							this.resultsList.Columns.Add(header, 120);
						}
						if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
						{
							header = Translator.Translate("Confidence(+) 90%");
						}
						else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
						{
							header = Translator.Translate("Confidence(+) 95%");
						}
						else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
						{
							header = Translator.Translate("Confidence(+) 99%");
						}
						this.resultsList.Columns.Add(header, 120);
					}
					// Only a gate-kind terminal fills rows. With any other kind the columns are
					// built but the list stays empty.
					if (branch.Kind == EventTreeBranch.EventKind.Gate)
					{
						TableDefinition labels = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.ResultLabels);
						this.model.GetGate(branch.Target);
						ListViewItem row;
						// ClampMode picks the row groups: FrequencyOnly skips the unavailability
						// rows, UnavailabilityOnly skips the frequency rows, and any other mode
						// shows both. The row labels come from the ResultLabels table, looked up
						// by field number.
						if (branch.Clamp != AnalysisState.ClampMode.FrequencyOnly)
						{
							row = this.resultsList.Items.Add(labels.GetFieldLabel(12));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.Unavailability, true));
							if (this.model.LinkScale > 0.0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.UnavailabilityLower, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.UnavailabilityUpper, true));
							}
							if (this.model.SelectedIndex > 0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.UnavailabilityMean, true));
								// value starts at 0.0. In two-sided mode it first holds the lower
								// bound, and then the upper bound overwrites it from the TwoSided
								// fields; in one-sided mode the upper bound comes from the Upper
								// fields. For a level outside the three, the upper cell therefore
								// repeats the lower cell in two-sided mode and shows 0 in
								// one-sided mode.
								double value = 0.0;
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value = branch.Calculation.UnavailabilityTwoSidedLower90;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value = branch.Calculation.UnavailabilityTwoSidedLower95;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value = branch.Calculation.UnavailabilityTwoSidedLower99;
									}
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true));
								}
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value = branch.Calculation.UnavailabilityTwoSidedUpper90;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value = branch.Calculation.UnavailabilityTwoSidedUpper95;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value = branch.Calculation.UnavailabilityTwoSidedUpper99;
									}
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
								{
									value = branch.Calculation.UnavailabilityUpper90;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
								{
									value = branch.Calculation.UnavailabilityUpper95;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
								{
									value = branch.Calculation.UnavailabilityUpper99;
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true));
							}
						}
						// The frequency and intensity cells carry the rate unit. Expected failures
						// and unreliability are printed without a unit, and MTTF and MTBF take the
						// time-base unit.
						if (branch.Clamp != AnalysisState.ClampMode.UnavailabilityOnly)
						{
							row = this.resultsList.Items.Add(labels.GetFieldLabel(13));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FailureFrequency, true) + rateUnit);
							if (this.model.LinkScale > 0.0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FrequencyLower, true) + rateUnit);
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FrequencyUpper, true) + rateUnit);
							}
							if (this.model.SelectedIndex > 0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FrequencyMean, true) + rateUnit);
								double value = 0.0;
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value = branch.Calculation.FrequencyTwoSidedLower90;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value = branch.Calculation.FrequencyTwoSidedLower95;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value = branch.Calculation.FrequencyTwoSidedLower99;
									}
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true) + rateUnit);
								}
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value = branch.Calculation.FrequencyTwoSidedUpper90;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value = branch.Calculation.FrequencyTwoSidedUpper95;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value = branch.Calculation.FrequencyTwoSidedUpper99;
									}
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
								{
									value = branch.Calculation.FrequencyUpper90;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
								{
									value = branch.Calculation.FrequencyUpper95;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
								{
									value = branch.Calculation.FrequencyUpper99;
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true) + rateUnit);
							}
							// The intensity row follows the same cell layout as the frequency row,
							// including both sensitivity and confidence cells.
							row = this.resultsList.Items.Add(labels.GetFieldLabel(14));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.Intensity, true) + rateUnit);
							if (this.model.LinkScale > 0.0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.IntensityLower, true) + rateUnit);
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.IntensityUpper, true) + rateUnit);
							}
							if (this.model.SelectedIndex > 0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.IntensityMean, true) + rateUnit);
								double value = 0.0;
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value = branch.Calculation.IntensityTwoSidedLower90;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value = branch.Calculation.IntensityTwoSidedLower95;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value = branch.Calculation.IntensityTwoSidedLower99;
									}
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true) + rateUnit);
								}
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value = branch.Calculation.IntensityTwoSidedUpper90;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value = branch.Calculation.IntensityTwoSidedUpper95;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value = branch.Calculation.IntensityTwoSidedUpper99;
									}
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
								{
									value = branch.Calculation.IntensityUpper90;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
								{
									value = branch.Calculation.IntensityUpper95;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
								{
									value = branch.Calculation.IntensityUpper99;
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true) + rateUnit);
							}
							// These rows fill only the point value column, so their sensitivity
							// and confidence cells are left empty.
							row = this.resultsList.Items.Add(labels.GetFieldLabel(15));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.ExpectedFailures, true));
							row = this.resultsList.Items.Add(labels.GetFieldLabel(18));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.Unreliability, true));
							row = this.resultsList.Items.Add(labels.GetFieldLabel(22));
							// A non-positive MTTF, MTBF or MTTR is shown as "Not calculated"
							// instead of a number, so 0 never appears in these three rows.
							if (branch.Calculation.Mttf > 0.0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.Mttf, true) + timeBaseUnit);
							}
							else
							{
								row.SubItems.Add(Translator.Translate("Not calculated"));
							}
							row = this.resultsList.Items.Add(labels.GetFieldLabel(20));
							if (branch.Calculation.Mtbf > 0.0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.Mtbf, true) + timeBaseUnit);
							}
							else
							{
								row.SubItems.Add(Translator.Translate("Not calculated"));
							}
						}
						// Repair-side rows are shown for the same clamp modes as the
						// unavailability row. MTTR uses timeUnit, taken from TimeUnits, while
						// expected downtime uses the time-base unit.
						if (branch.Clamp != AnalysisState.ClampMode.FrequencyOnly)
						{
							row = this.resultsList.Items.Add(labels.GetFieldLabel(21));
							if (branch.Calculation.Mttr > 0.0)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.Mttr, true) + timeUnit);
							}
							else
							{
								row.SubItems.Add(Translator.Translate("Not calculated"));
							}
							row = this.resultsList.Items.Add(labels.GetFieldLabel(23));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.ExpectedDowntime, true) + timeBaseUnit);
							row = this.resultsList.Items.Add(labels.GetFieldLabel(72));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.UnavailabilityReciprocal, true));
							row = this.resultsList.Items.Add(labels.GetFieldLabel(19));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.MeanUnavailability, true));
							row = this.resultsList.Items.Add(labels.GetFieldLabel(71));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.UnavailabilityPerTime, true) + rateUnit);
						}
						// The importance row appears only when the calculation has set
						// HasImportance. Gates use label 25 here, and consequences use label 26
						// further down.
						if (branch.Calculation.HasImportance)
						{
							row = this.resultsList.Items.Add(labels.GetFieldLabel(25));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.ImportanceValue, true));
						}
						row = this.resultsList.Items.Add(Translator.Translate("Used method"));
						row.SubItems.Add(AnalysisState.GetMethodLabel(branch.Calculation.Method));
						// When the compact set group is enabled, its count is replaced by the
						// label of EventState.Parallel; otherwise the number of entries is
						// printed. The expanded set row follows the same rule for FalseBranch and
						// exists only when SignAssembly is set.
						row = this.resultsList.Items.Add(Translator.Translate("Number of compact sets"));
						if (branch.TrueBranch.IsEnabled)
						{
							row.SubItems.Add(AnalysisState.ProbabilityModeLabel(AnalysisState.EventState.Parallel));
						}
						else
						{
							row.SubItems.Add(ValueConverter.FormatInteger(branch.TrueBranch.Entries.Count));
						}
						if (this.model.SignAssembly)
						{
							row = this.resultsList.Items.Add(Translator.Translate("Number of expanded sets"));
							if (branch.FalseBranch.IsEnabled)
							{
								row.SubItems.Add(AnalysisState.ProbabilityModeLabel(AnalysisState.EventState.Parallel));
							}
							else
							{
								row.SubItems.Add(ValueConverter.FormatInteger(branch.FalseBranch.Entries.Count));
							}
						}
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 != -1 && this.model.CachedCount2 < this.model.ConsequenceCount())
				{
					// CachedCount2 is a consequence index, so it is bounded by ConsequenceCount
					// and then mapped to its terminal with ResolveGateIndex before the terminal's
					// results are read.
					int terminalIndex = this.model.ResolveGateIndex(this.model.CachedCount2);
					EventTreeBranch branch = this.model.GetPseudoGate(terminalIndex);
					this.resultsList.Columns.Add(Translator.Translate("Parameter"), 120);
					this.resultsList.Columns.Add(Translator.Translate("Point Value"), 120);
					if (this.model.LinkScale > 0.0)
					{
						this.resultsList.Columns.Add(Translator.Translate("Sensitivity(-)"), 120);
						this.resultsList.Columns.Add(Translator.Translate("Sensitivity(+)"), 120);
					}
					if (this.model.SelectedIndex > 0)
					{
						this.resultsList.Columns.Add(Translator.Translate("Confidence Mean"), 120);
						string header = "";
						if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
						{
							if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
							{
								header = Translator.Translate("Confidence(-) 90%");
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
							{
								header = Translator.Translate("Confidence(-) 95%");
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
							{
								header = Translator.Translate("Confidence(-) 99%");
							}
							this.resultsList.Columns.Add(header, 120);
						}
						if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
						{
							header = Translator.Translate("Confidence(+) 90%");
						}
						else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
						{
							header = Translator.Translate("Confidence(+) 95%");
						}
						else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
						{
							header = Translator.Translate("Confidence(+) 99%");
						}
						this.resultsList.Columns.Add(header, 120);
					}
					// A consequence has no unavailability. It gets the frequency row with its
					// sensitivity and confidence cells, then importance, cumulative frequency,
					// method and set counts.
					if (branch.Kind == EventTreeBranch.EventKind.Consequence)
					{
						TableDefinition labels = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.ResultLabels);
						this.model.GetConsequence(branch.Target);
						ListViewItem row = this.resultsList.Items.Add(labels.GetFieldLabel(13));
						row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FailureFrequency, true) + rateUnit);
						if (this.model.LinkScale > 0.0)
						{
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FrequencyLower, true) + rateUnit);
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FrequencyUpper, true) + rateUnit);
						}
						if (this.model.SelectedIndex > 0)
						{
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FrequencyMean, true) + rateUnit);
							double value = 0.0;
							if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
							{
								if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
								{
									value = branch.Calculation.FrequencyTwoSidedLower90;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
								{
									value = branch.Calculation.FrequencyTwoSidedLower95;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
								{
									value = branch.Calculation.FrequencyTwoSidedLower99;
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true) + rateUnit);
							}
							if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
							{
								if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
								{
									value = branch.Calculation.FrequencyTwoSidedUpper90;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
								{
									value = branch.Calculation.FrequencyTwoSidedUpper95;
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
								{
									value = branch.Calculation.FrequencyTwoSidedUpper99;
								}
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
							{
								value = branch.Calculation.FrequencyUpper90;
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
							{
								value = branch.Calculation.FrequencyUpper95;
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
							{
								value = branch.Calculation.FrequencyUpper99;
							}
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true) + rateUnit);
						}
						if (branch.Calculation.HasImportance)
						{
							row = this.resultsList.Items.Add(labels.GetFieldLabel(26));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.ImportanceValue, true));
						}
						row = this.resultsList.Items.Add(labels.GetFieldLabel(69));
						row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.CumulativeFrequency, true) + rateUnit);
						row = this.resultsList.Items.Add(Translator.Translate("Used method"));
						row.SubItems.Add(AnalysisState.GetMethodLabel(branch.Calculation.Method));
						row = this.resultsList.Items.Add(Translator.Translate("Number of compact sets"));
						if (branch.TrueBranch.IsEnabled)
						{
							row.SubItems.Add(AnalysisState.ProbabilityModeLabel(AnalysisState.EventState.Parallel));
						}
						else
						{
							row.SubItems.Add(ValueConverter.FormatInteger(branch.TrueBranch.Entries.Count));
						}
						if (this.model.SignAssembly)
						{
							row = this.resultsList.Items.Add(Translator.Translate("Number of expanded sets"));
							if (branch.FalseBranch.IsEnabled)
							{
								row.SubItems.Add(AnalysisState.ProbabilityModeLabel(AnalysisState.EventState.Parallel));
							}
							else
							{
								row.SubItems.Add(ValueConverter.FormatInteger(branch.FalseBranch.Entries.Count));
							}
						}
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.model.CachedCount3 != -1 && this.model.CachedCount3 < StartupManager.DefaultPrecision)
				{
					// Risk view columns: the consequence name, its frequency, its weight (headed
					// by the category's Description), then the risk with optional sensitivity and
					// confidence columns. The unit goes in the Frequency header because the
					// frequency cells below are printed without a suffix.
					this.resultsList.Columns.Add(Translator.Translate("Consequence"), 120);
					if (rateUnit.Length > 0)
					{
						this.resultsList.Columns.Add(Translator.Translate("Frequency") + "(" + rateUnit + ")", 120);
					}
					else
					{
						this.resultsList.Columns.Add(Translator.Translate("Frequency"), 120);
					}
					this.resultsList.Columns.Add(this.model.Descriptions[this.model.CachedCount3], 120);
					this.resultsList.Columns.Add(Translator.Translate("Point Risk"), 120);
					if (this.model.LinkScale > 0.0)
					{
						this.resultsList.Columns.Add(Translator.Translate("Sensitivity(-)"), 120);
						this.resultsList.Columns.Add(Translator.Translate("Sensitivity(+)"), 120);
					}
					if (this.model.SelectedIndex > 0)
					{
						this.resultsList.Columns.Add(Translator.Translate("Confidence Mean"), 120);
						string header = "";
						if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
						{
							if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
							{
								header = Translator.Translate("Confidence(-) 90%");
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
							{
								header = Translator.Translate("Confidence(-) 95%");
							}
							else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
							{
								header = Translator.Translate("Confidence(-) 99%");
							}
							this.resultsList.Columns.Add(header, 120);
						}
						if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
						{
							header = Translator.Translate("Confidence(+) 90%");
						}
						else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
						{
							header = Translator.Translate("Confidence(+) 95%");
						}
						else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
						{
							header = Translator.Translate("Confidence(+) 99%");
						}
						this.resultsList.Columns.Add(header, 120);
					}
					// n = -1 produces the "All" row first. With no branch and no consequence, its
					// frequency and weight cells are blank and its risk cells come from the
					// category arrays in NodeCatalogValue. Each later n is a terminal:
					// non-consequence terminals are skipped, and consequences whose Index differs
					// from the category fail the test below.
					for (int n = -1; n < this.model.PseudoGateCount(); n++)
					{
						EventTreeBranch branch = null;
						ItemSettings consequence = null;
						if (n > -1)
						{
							branch = this.model.GetPseudoGate(n);
							if (branch.Kind != EventTreeBranch.EventKind.Consequence)
							{
								continue;
							}
							consequence = this.model.GetConsequence(branch.Target);
						}
						// A null consequence marks the All row; every other row here is a
						// consequence of the selected category.
						if (consequence == null || consequence.Index == this.model.CachedCount3)
						{
							ListViewItem row;
							if (consequence == null)
							{
								row = this.resultsList.Items.Add(Translator.Translate("All"));
							}
							else
							{
								row = this.resultsList.Items.Add(consequence.Name);
							}
							if (branch != null)
							{
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(branch.Calculation.FailureFrequency, true));
							}
							else
							{
								row.SubItems.Add("");
							}
							if (consequence != null)
							{
								row.SubItems.Add(ValueConverter.FormatNumber(consequence.Weight));
							}
							else
							{
								row.SubItems.Add("");
							}
							// Each risk cell starts from the category total and is replaced by
							// frequency times weight when a branch exists. Example: a frequency of
							// 2e-3 and a weight of 50 give a point risk of 0.1, and a lower
							// frequency of 1e-3 gives a Sensitivity(-) of 0.05.
							double value = this.model.NodeCatalogValue.Totals[this.model.CachedCount3];
							if (branch != null)
							{
								value = branch.Calculation.FailureFrequency * consequence.Weight;
							}
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value, true));
							if (this.model.LinkScale > 0.0)
							{
								double value2 = this.model.NodeCatalogValue.LowerTotals[this.model.CachedCount3];
								if (branch != null)
								{
									value2 = branch.Calculation.FrequencyLower * consequence.Weight;
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value2, true));
								double value3 = this.model.NodeCatalogValue.UpperTotals[this.model.CachedCount3];
								if (branch != null)
								{
									value3 = branch.Calculation.FrequencyUpper * consequence.Weight;
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value3, true));
							}
							if (this.model.SelectedIndex > 0)
							{
								double value4 = this.model.NodeCatalogValue.Mean[this.model.CachedCount3];
								if (branch != null)
								{
									value4 = branch.Calculation.FrequencyMean * consequence.Weight;
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value4, true));
								// value5 serves both bound columns. In two-sided mode the lower
								// cell is written first and value5 is then reassigned for the
								// upper cell. Consequence rows scale the branch bounds by the
								// weight, while the All row reads the per-category arrays
								// directly.
								double value5 = 0.0;
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (branch != null)
									{
										if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
										{
											value5 = branch.Calculation.FrequencyTwoSidedLower90 * consequence.Weight;
										}
										else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
										{
											value5 = branch.Calculation.FrequencyTwoSidedLower95 * consequence.Weight;
										}
										else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
										{
											value5 = branch.Calculation.FrequencyTwoSidedLower99 * consequence.Weight;
										}
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value5 = this.model.NodeCatalogValue.TwoSidedLower90[this.model.CachedCount3];
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value5 = this.model.NodeCatalogValue.TwoSidedLower95[this.model.CachedCount3];
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value5 = this.model.NodeCatalogValue.TwoSidedLower99[this.model.CachedCount3];
									}
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value5, true));
								}
								if (this.model.SidedMode == AnalysisState.SidedMode.TwoSided)
								{
									if (branch != null)
									{
										if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
										{
											value5 = branch.Calculation.FrequencyTwoSidedUpper90 * consequence.Weight;
										}
										else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
										{
											value5 = branch.Calculation.FrequencyTwoSidedUpper95 * consequence.Weight;
										}
										else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
										{
											value5 = branch.Calculation.FrequencyTwoSidedUpper99 * consequence.Weight;
										}
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value5 = this.model.NodeCatalogValue.TwoSidedUpper90[this.model.CachedCount3];
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value5 = this.model.NodeCatalogValue.TwoSidedUpper95[this.model.CachedCount3];
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value5 = this.model.NodeCatalogValue.TwoSidedUpper99[this.model.CachedCount3];
									}
								}
								else if (branch != null)
								{
									if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
									{
										value5 = branch.Calculation.FrequencyUpper90 * consequence.Weight;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
									{
										value5 = branch.Calculation.FrequencyUpper95 * consequence.Weight;
									}
									else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
									{
										value5 = branch.Calculation.FrequencyUpper99 * consequence.Weight;
									}
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent90)
								{
									value5 = this.model.NodeCatalogValue.Upper90[this.model.CachedCount3];
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent95)
								{
									value5 = this.model.NodeCatalogValue.Upper95[this.model.CachedCount3];
								}
								else if (this.model.UncertaintyLevel == AnalysisState.UncertaintyLevel.Percent99)
								{
									value5 = this.model.NodeCatalogValue.Upper99[this.model.CachedCount3];
								}
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(value5, true));
							}
						}
					}
				}
			}
			else if (this.model.ReportSection == AnalysisState.ReportSection.CutSets)
			{
				// Row cap from CutSetDisplayLimit: 1,000, 10,000 or 100,000, and 10,000,000 for
				// any other setting. The cap is checked against the rows already in the list, so
				// it counts rows that passed the filter, not sets examined.
				int limit = 10000000;
				if (this.model.CutSetDisplayLimit == AnalysisState.CutSetLimit.Max1000)
				{
					limit = 1000;
				}
				else if (this.model.CutSetDisplayLimit == AnalysisState.CutSetLimit.Max10000)
				{
					limit = 10000;
				}
				else if (this.model.CutSetDisplayLimit == AnalysisState.CutSetLimit.Max100000)
				{
					limit = 100000;
				}
				this.resultsList.Columns.Clear();
				if (this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount())
				{
					EventTreeBranch branch = this.model.GetPseudoGate(this.model.ActiveIndex);
					this.resultsList.Columns.Add(Translator.Translate("No."), 60);
					// The value column depends on three inputs. Importance (EnableValidation)
					// turns it into a share of the total. It shows unavailability Q unless
					// frequency is requested (EnableCaching) or the gate is FrequencyOnly, in
					// which case it shows frequency w with the rate unit. The cell code repeats
					// the same test so header and values agree.
					if (this.model.EnableValidation)
					{
						if (!this.model.EnableCaching && branch.Clamp != AnalysisState.ClampMode.FrequencyOnly)
						{
							this.resultsList.Columns.Add(Translator.Translate("Q Importance"), 120);
						}
						else
						{
							this.resultsList.Columns.Add(Translator.Translate("w Importance"), 120);
						}
					}
					else if (!this.model.EnableCaching && branch.Clamp != AnalysisState.ClampMode.FrequencyOnly)
					{
						this.resultsList.Columns.Add(Translator.Translate("Q"), 120);
					}
					else
					{
						this.resultsList.Columns.Add(Translator.Translate("w") + rateUnit, 120);
					}
					this.resultsList.Columns.Add(Translator.Translate("Minimal cut set"), 340);
					if (branch.Kind == EventTreeBranch.EventKind.Gate)
					{
						this.model.GetGate(branch.Target);
						ElementGroup sets;
						// Expanded sets (FalseBranch) are used only when both EnableLogging and
						// SignAssembly are set; otherwise the compact sets in TrueBranch are
						// listed. The appearance and importance views make the same choice.
						if (this.model.EnableLogging && this.model.SignAssembly)
						{
							sets = branch.FalseBranch;
						}
						else
						{
							sets = branch.TrueBranch;
						}
						// Denominators for cut set importance: UpperBound for Q and Shape for w.
						// Both are read once per refresh.
						double unavailabilitySum = branch.Calculation.UpperBound;
						double frequencySum = branch.Calculation.Shape;
						for (int i = 0; i < sets.Entries.Count; i++)
						{
							// Numbers keep each set's position in the full group, so filtering
							// leaves gaps. If sets 2 and 3 fail the filter, the rows read 1, 4, 5.
							int number = i + 1;
							GroupItem cutSet = sets.Entries[i];
							if (AnalysisState.MatchesNameFilter(this.model, cutSet, this.eventFilter, false, AnalysisState.SearchMode.Default) && this.resultsList.Items.Count < limit)
							{
								ListViewItem row = this.resultsList.Items.Add(number.ToString());
								MarkovRate totals = AnalysisState.ComputeGroupedTotals(this.model, cutSet);
								// Importance is the set's share of the denominator, and 0 when the
								// denominator is 0. Example: a Numerator of 2e-4 over an
								// UpperBound of 1e-3 gives 0.2.
								if (this.model.EnableValidation)
								{
									double importance = 0.0;
									if (!this.model.EnableCaching && branch.Clamp != AnalysisState.ClampMode.FrequencyOnly)
									{
										if (unavailabilitySum != 0.0)
										{
											importance = totals.Numerator / unavailabilitySum;
										}
									}
									else if (frequencySum != 0.0)
									{
										importance = totals.Value / frequencySum;
									}
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importance, true));
								}
								else if (!this.model.EnableCaching && branch.Clamp != AnalysisState.ClampMode.FrequencyOnly)
								{
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(totals.Numerator, true));
								}
								else
								{
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(totals.Value, true));
								}
								row.SubItems.Add(AnalysisState.BuildJoinedText(this.model, cutSet, false, AnalysisState.SearchMode.Default, TableDefinition.LengthLimit.Truncated));
								// This GroupItem Tag is what the Details and Trace Set handlers
								// read back from the selected row.
								row.Tag = cutSet;
							}
						}
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 != -1 && this.model.CachedCount2 < this.model.ConsequenceCount())
				{
					// Consequence cut sets only have a frequency, so the column is always w or w
					// Importance, whatever showFrequency says.
					int terminalIndex = this.model.ResolveGateIndex(this.model.CachedCount2);
					EventTreeBranch branch = this.model.GetPseudoGate(terminalIndex);
					this.resultsList.Columns.Add(Translator.Translate("No."), 60);
					if (this.model.EnableValidation)
					{
						this.resultsList.Columns.Add(Translator.Translate("w Importance"), 120);
					}
					else
					{
						this.resultsList.Columns.Add(Translator.Translate("w") + rateUnit, 120);
					}
					this.resultsList.Columns.Add(Translator.Translate("Minimal cut set"), 340);
					if (branch.Kind == EventTreeBranch.EventKind.Consequence)
					{
						this.model.GetConsequence(branch.Target);
						ElementGroup sets;
						if (this.model.EnableLogging && this.model.SignAssembly)
						{
							sets = branch.FalseBranch;
						}
						else
						{
							sets = branch.TrueBranch;
						}
						double frequencySum = branch.Calculation.Shape;
						for (int i = 0; i < sets.Entries.Count; i++)
						{
							int number = i + 1;
							GroupItem cutSet = sets.Entries[i];
							if (AnalysisState.MatchesNameFilter(this.model, cutSet, this.eventFilter, false, AnalysisState.SearchMode.Default) && this.resultsList.Items.Count < limit)
							{
								ListViewItem row = this.resultsList.Items.Add(number.ToString());
								MarkovRate totals = AnalysisState.ComputeGroupedTotals(this.model, cutSet);
								if (this.model.EnableValidation)
								{
									double importance = 0.0;
									if (frequencySum != 0.0)
									{
										importance = totals.Value / frequencySum;
									}
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importance, true));
								}
								else
								{
									row.SubItems.Add(ValueConverter.FormatNumberWithSettings(totals.Value, true));
								}
								row.SubItems.Add(AnalysisState.BuildJoinedText(this.model, cutSet, false, AnalysisState.SearchMode.Default, TableDefinition.LengthLimit.Truncated));
								row.Tag = cutSet;
							}
						}
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.model.CachedCount3 != -1 && this.model.CachedCount3 < StartupManager.DefaultPrecision)
				{
					// Risk cut sets collect rows from every consequence terminal of the selected
					// category into one list, with the consequence name first. The cap counts rows
					// across all those consequences together, while numbering restarts at 1 for
					// each consequence.
					this.resultsList.Columns.Add(Translator.Translate("Consequence"), 120);
					this.resultsList.Columns.Add(Translator.Translate("No."), 60);
					if (this.model.EnableValidation)
					{
						this.resultsList.Columns.Add(Translator.Translate("Risk Importance"), 120);
					}
					else
					{
						this.resultsList.Columns.Add(Translator.Translate("Risk"), 120);
					}
					this.resultsList.Columns.Add(Translator.Translate("Minimal cut set"), 340);
					for (int m = 0; m < this.model.PseudoGateCount(); m++)
					{
						EventTreeBranch branch = this.model.GetPseudoGate(m);
						if (branch.Kind == EventTreeBranch.EventKind.Consequence)
						{
							ItemSettings consequence = this.model.GetConsequence(branch.Target);
							if (consequence.Index == this.model.CachedCount3)
							{
								ElementGroup sets;
								if (this.model.EnableLogging && this.model.SignAssembly)
								{
									sets = branch.FalseBranch;
								}
								else
								{
									sets = branch.TrueBranch;
								}
								// Each set's risk is its frequency times the consequence weight,
								// and its importance divides that by the category total. Example:
								// a Value of 1e-4, a weight of 10 and a total of 0.01 give a risk
								// of 1e-3 and an importance of 0.1. A zero total gives an
								// importance of 0.
								double totalRisk = this.model.NodeCatalogValue.Totals[consequence.Index];
								for (int i = 0; i < sets.Entries.Count; i++)
								{
									int number = i + 1;
									GroupItem cutSet = sets.Entries[i];
									if (AnalysisState.MatchesNameFilter(this.model, cutSet, this.eventFilter, false, AnalysisState.SearchMode.Default) && this.resultsList.Items.Count < limit)
									{
										ListViewItem row = this.resultsList.Items.Add(consequence.Name);
										row.SubItems.Add(number.ToString());
										MarkovRate totals = AnalysisState.ComputeGroupedTotals(this.model, cutSet);
										double risk = totals.Value * consequence.Weight;
										if (this.model.EnableValidation)
										{
											double importance = 0.0;
											if (totalRisk != 0.0)
											{
												importance = totals.Value * consequence.Weight / totalRisk;
											}
											row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importance, true));
										}
										else
										{
											row.SubItems.Add(ValueConverter.FormatNumberWithSettings(risk, true));
										}
										row.SubItems.Add(AnalysisState.BuildJoinedText(this.model, cutSet, false, AnalysisState.SearchMode.Default, TableDefinition.LengthLimit.Truncated));
										row.Tag = cutSet;
									}
								}
							}
						}
					}
				}
			}
			else if (this.model.ReportSection == AnalysisState.ReportSection.Appearance)
			{
				// The appearance view is built only for a gate or a consequence. Risk categories
				// get no columns at all, which is why section 3 hides this view's radio for them.
				this.resultsList.Columns.Clear();
				if ((this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount()) || (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 != -1 && this.model.CachedCount2 < this.model.ConsequenceCount()))
				{
					EventTreeBranch branch;
					if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
					{
						branch = this.model.GetPseudoGate(this.model.ActiveIndex);
					}
					else
					{
						int terminalIndex = this.model.ResolveGateIndex(this.model.CachedCount2);
						branch = this.model.GetPseudoGate(terminalIndex);
					}
					this.resultsList.Columns.Add(Translator.Translate("Event ID"), 120);
					this.resultsList.Columns.Add(Translator.Translate("Total"), 60);
					// The numbered columns 1 to 10 show each entry's Slots[0] to Slots[9] in turn,
					// after the Total column taken from Count.
					this.resultsList.Columns.Add("1", 60);
					this.resultsList.Columns.Add("2", 60);
					this.resultsList.Columns.Add("3", 60);
					this.resultsList.Columns.Add("4", 60);
					this.resultsList.Columns.Add("5", 60);
					this.resultsList.Columns.Add("6", 60);
					this.resultsList.Columns.Add("7", 60);
					this.resultsList.Columns.Add("8", 60);
					this.resultsList.Columns.Add("9", 60);
					this.resultsList.Columns.Add("10", 60);
					ElementGroup sets;
					if (this.model.SignAssembly && this.model.EnableLogging)
					{
						sets = branch.FalseBranch;
					}
					else
					{
						sets = branch.TrueBranch;
					}
					// RankEventsByOccurrence returns one entry per event for the chosen set group,
					// each with its CurrentSlot index, a Count and ten Slots values.
					List<SlotTable> appearances = AnalysisState.RankEventsByOccurrence(this.model, sets, AnalysisState.SearchMode.Default);
					for (int i = 0; i < appearances.Count; i++)
					{
						// The single event is wrapped in a GroupItem so that the same
						// MatchesNameFilter used for cut sets can test it. The event index itself
						// becomes the Tag read by the Details button.
						GroupItem single = new GroupItem();
						single.Indices.Add(appearances[i].CurrentSlot);
						if (AnalysisState.MatchesNameFilter(this.model, single, this.eventFilter, false, AnalysisState.SearchMode.Default))
						{
							ListViewItem row = this.resultsList.Items.Add(AnalysisState.FormatOperandLabel(this.model, appearances[i].CurrentSlot, false));
							row.SubItems.Add(ValueConverter.FormatInteger(appearances[i].Count));
							for (int order = 0; order < 10; order++)
							{
								row.SubItems.Add(ValueConverter.FormatInteger(appearances[i].Slots[order]));
							}
							row.Tag = appearances[i].CurrentSlot;
						}
					}
				}
			}
			else if (this.model.ReportSection == AnalysisState.ReportSection.Importance)
			{
				// Per-event importance is shown when group importance (EnableTracing) is off, and
				// per-group importance when it is on.
				if (!this.model.EnableTracing)
				{
					this.resultsList.Columns.Clear();
					if ((this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount()) || (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 != -1 && this.model.CachedCount2 < this.model.ConsequenceCount()))
					{
						// Results are cached in a ChannelGroup on NodeCatalogValue, one per node
						// kind. A cache is reused when its Index equals the current selection and
						// its IsChecked equals EnableLogging, the flag that chooses expanded over
						// compact sets. Any other change recomputes.
						bool cached = false;
						bool isConsequence = false;
						EventTreeBranch branch;
						ChannelGroup importances;
						if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
						{
							branch = this.model.GetPseudoGate(this.model.ActiveIndex);
							importances = this.model.NodeCatalogValue.GateImportance;
							if (this.model.NodeCatalogValue.GateImportance.Index == this.model.ActiveIndex && this.model.NodeCatalogValue.GateImportance.IsChecked == this.model.EnableLogging)
							{
								cached = true;
							}
						}
						else
						{
							int terminalIndex = this.model.ResolveGateIndex(this.model.CachedCount2);
							branch = this.model.GetPseudoGate(terminalIndex);
							importances = this.model.NodeCatalogValue.ConsequenceImportance;
							if (this.model.NodeCatalogValue.ConsequenceImportance.Index == this.model.CachedCount2 && this.model.NodeCatalogValue.ConsequenceImportance.IsChecked == this.model.EnableLogging)
							{
								cached = true;
							}
							isConsequence = true;
						}
						this.resultsList.Columns.Add(Translator.Translate("Event ID"), 120);
						// Column to metric mapping used by every importance table: Birnbaum
						// Metric2, Criticality Metric5, FussellVesely Metric1, BarlowProschan
						// Metric3, RiskReduction Metric7, RiskAchievement Metric8.
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Birnbaum), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Criticality), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.FussellVesely), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.BarlowProschan), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskReduction), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskAchievement), 120);
						ElementGroup sets;
						if (this.model.SignAssembly && this.model.EnableLogging)
						{
							sets = branch.FalseBranch;
						}
						else
						{
							sets = branch.TrueBranch;
						}
						// The status label is set and repainted before the computation and cleared
						// after it. The cache key fields are written only once the new children
						// are in place.
						if (!cached)
						{
							importances.Children.Clear();
							this.ShowStatus(Translator.Translate("Determining importance values"));
							importances.Children = AnalysisState.GetImportanceMeasures(sets, isConsequence);
							this.ShowStatus("");
							if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
							{
								importances.Index = this.model.ActiveIndex;
							}
							else
							{
								importances.Index = this.model.CachedCount2;
							}
							importances.IsChecked = this.model.EnableLogging;
						}
						// RemoveByFlag is applied to a ChannelGroup filled by CopyFrom rather than
						// to the cached group, which later refreshes still compare against the
						// key. Gates skip the removal, matching section 3, which shows the
						// showInitiators box only for consequences and risk categories.
						ChannelGroup shown = new ChannelGroup();
						shown.CopyFrom(importances);
						if (this.model.NodeKind == AnalysisState.NodeKind.Consequence)
						{
							shown.RemoveByFlag(this.model.EnableCompression);
						}
						for (int i = 0; i < shown.Children.Count; i++)
						{
							GroupItem single = new GroupItem();
							single.Indices.Add(shown.Children[i].Index);
							if (AnalysisState.MatchesNameFilter(this.model, single, this.eventFilter, false, AnalysisState.SearchMode.Default))
							{
								// Rows are named through FormatOperandLabel, and their Tag is the
								// event index used by the Details button.
								ListViewItem row = this.resultsList.Items.Add(AnalysisState.FormatOperandLabel(this.model, shown.Children[i].Index, false));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric2, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric5, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric1, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric3, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric7, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric8, true));
								row.Tag = shown.Children[i].Index;
							}
						}
					}
					else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.model.CachedCount3 > -1 && this.model.CachedCount3 < StartupManager.DefaultPrecision)
					{
						// Risk category importance comes from GetComponentImportance for the
						// category index. It is cached in RiskImportance under the same Index and
						// IsChecked key, although the call is not given a set group.
						this.resultsList.Columns.Clear();
						this.resultsList.Columns.Add(Translator.Translate("Event ID"), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Birnbaum), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Criticality), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.FussellVesely), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.BarlowProschan), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskReduction), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskAchievement), 120);
						ChannelGroup importances = this.model.NodeCatalogValue.RiskImportance;
						if (this.model.CachedCount3 != importances.Index || importances.IsChecked != this.model.EnableLogging)
						{
							importances.Children.Clear();
							this.ShowStatus(Translator.Translate("Determining importance values"));
							importances.Children = AnalysisState.GetComponentImportance(this.model.CachedCount3);
							this.ShowStatus("");
							importances.Index = this.model.CachedCount3;
							importances.IsChecked = this.model.EnableLogging;
						}
						ChannelGroup shown = new ChannelGroup();
						shown.CopyFrom(importances);
						shown.RemoveByFlag(this.model.EnableCompression);
						for (int i = 0; i < shown.Children.Count; i++)
						{
							GroupItem single = new GroupItem();
							single.Indices.Add(shown.Children[i].Index);
							if (AnalysisState.MatchesNameFilter(this.model, single, this.eventFilter, false, AnalysisState.SearchMode.Default))
							{
								ListViewItem row = this.resultsList.Items.Add(AnalysisState.FormatOperandLabel(this.model, shown.Children[i].Index, false));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric2, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric5, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric1, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric3, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric7, true));
								row.SubItems.Add(ValueConverter.FormatNumberWithSettings(shown.Children[i].Metric8, true));
								row.Tag = shown.Children[i].Index;
							}
						}
					}
				}
				else
				{
					this.resultsList.Columns.Clear();
					if ((this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount()) || (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 != -1 && this.model.CachedCount2 < this.model.ConsequenceCount()))
					{
						// Group importance uses the separate GateGroupImportance and
						// ConsequenceGroupImportance caches under the same key rule, computed by
						// GetCriticalityMeasures.
						bool cached = false;
						bool isConsequence = false;
						EventTreeBranch branch;
						ChannelGroup importances;
						if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
						{
							branch = this.model.GetPseudoGate(this.model.ActiveIndex);
							importances = this.model.NodeCatalogValue.GateGroupImportance;
							if (this.model.NodeCatalogValue.GateGroupImportance.Index == this.model.ActiveIndex && this.model.NodeCatalogValue.GateGroupImportance.IsChecked == this.model.EnableLogging)
							{
								cached = true;
							}
						}
						else
						{
							int terminalIndex = this.model.ResolveGateIndex(this.model.CachedCount2);
							branch = this.model.GetPseudoGate(terminalIndex);
							importances = this.model.NodeCatalogValue.ConsequenceGroupImportance;
							if (this.model.NodeCatalogValue.ConsequenceGroupImportance.Index == this.model.CachedCount2 && this.model.NodeCatalogValue.ConsequenceGroupImportance.IsChecked == this.model.EnableLogging)
							{
								cached = true;
							}
							isConsequence = true;
						}
						this.resultsList.Columns.Add(Translator.Translate("Group ID"), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Birnbaum), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Criticality), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.FussellVesely), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.BarlowProschan), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskReduction), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskAchievement), 120);
						ElementGroup sets;
						if (this.model.SignAssembly && this.model.EnableLogging)
						{
							sets = branch.FalseBranch;
						}
						else
						{
							sets = branch.TrueBranch;
						}
						if (!cached)
						{
							importances.Children.Clear();
							this.ShowStatus(Translator.Translate("Determining importance values"));
							importances.Children = AnalysisState.GetCriticalityMeasures(sets, isConsequence);
							this.ShowStatus("");
							if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
							{
								importances.Index = this.model.ActiveIndex;
							}
							else
							{
								importances.Index = this.model.CachedCount2;
							}
							importances.IsChecked = this.model.EnableLogging;
						}
						// Rows are named after the primary event group at each child's Index.
						// Neither the event filter nor the showInitiators flag is applied to group
						// rows.
						for (int i = 0; i < importances.Children.Count; i++)
						{
							TreeItem2 group = this.model.GetPrimaryEventGroup(importances.Children[i].Index);
							ListViewItem row = this.resultsList.Items.Add(group.Name);
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric2, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric5, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric1, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric3, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric7, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric8, true));
							row.Tag = importances.Children[i].Index;
						}
					}
					else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.model.CachedCount3 > -1 && this.model.CachedCount3 < StartupManager.DefaultPrecision)
					{
						// Risk category groups show only four measures: Birnbaum, criticality,
						// risk reduction and risk achievement, read from Metric2, Metric5, Metric7
						// and Metric8.
						this.resultsList.Columns.Clear();
						this.resultsList.Columns.Add(Translator.Translate("Group ID"), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Birnbaum), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.Criticality), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskReduction), 120);
						this.resultsList.Columns.Add(AnalysisState.ImportanceMeasureLabel(AnalysisState.ImportanceMeasure.RiskAchievement), 120);
						ChannelGroup importances = this.model.NodeCatalogValue.RiskGroupImportance;
						if (this.model.CachedCount3 != importances.Index || importances.IsChecked != this.model.EnableLogging)
						{
							importances.Children.Clear();
							this.ShowStatus(Translator.Translate("Determining importance values"));
							importances.Children = AnalysisState.GetComponentCriticality(this.model.CachedCount3);
							this.ShowStatus("");
							importances.Index = this.model.CachedCount3;
							importances.IsChecked = this.model.EnableLogging;
						}
						for (int i = 0; i < importances.Children.Count; i++)
						{
							TreeItem2 group = this.model.GetPrimaryEventGroup(importances.Children[i].Index);
							ListViewItem row = this.resultsList.Items.Add(group.Name);
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric2, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric5, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric7, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(importances.Children[i].Metric8, true));
							row.Tag = importances.Children[i].Index;
						}
					}
				}
			}
			else if (this.model.ReportSection == AnalysisState.ReportSection.Correlation)
			{
				// Correlation view: each node kind has its own cache key field, CachedCount4 for
				// gates, ParentIndex for consequences and CachedCount6 for risk categories. Each
				// holds the index last computed for.
				this.resultsList.Columns.Clear();
				if (this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount())
				{
					bool cached = false;
					EventTreeBranch branch = this.model.GetPseudoGate(this.model.ActiveIndex);
					// The correlation cache is keyed only by the gate index in CachedCount4. The
					// results are read back through GetPseudoModel rather than returned.
					if (this.model.CachedCount4 == this.model.ActiveIndex)
					{
						cached = true;
					}
					// Three columns, one per sampled output: unavailability, frequency and
					// intensity. These are read back as Maximum, Offset and Scale of each Channel.
					this.resultsList.Columns.Add(Translator.Translate("Failure Model ID"), 120);
					this.resultsList.Columns.Add(AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.GateUnavailability), 120);
					this.resultsList.Columns.Add(AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.GateFrequency), 120);
					this.resultsList.Columns.Add(AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.GateIntensity), 120);
					if (!cached)
					{
						// One sample array is refilled in place from the X, then Y, then Z of
						// every point. Each ComputeCorrelation call also gets the matching
						// confidence mean. CachedCount4 is set only after all three calls.
						double[] samples = new double[branch.Calculation.Points.Count];
						for (int i = 0; i < branch.Calculation.Points.Count; i++)
						{
							samples[i] = branch.Calculation.Points[i].X;
						}
						AnalysisState.ComputeCorrelation(AnalysisState.CorrelationKind.GateUnavailability, branch.Calculation.Points.Count, samples, branch.Calculation.UnavailabilityMean);
						for (int i = 0; i < branch.Calculation.Points.Count; i++)
						{
							samples[i] = branch.Calculation.Points[i].Y;
						}
						AnalysisState.ComputeCorrelation(AnalysisState.CorrelationKind.GateFrequency, branch.Calculation.Points.Count, samples, branch.Calculation.FrequencyMean);
						for (int i = 0; i < branch.Calculation.Points.Count; i++)
						{
							samples[i] = branch.Calculation.Points[i].Z;
						}
						AnalysisState.ComputeCorrelation(AnalysisState.CorrelationKind.GateIntensity, branch.Calculation.Points.Count, samples, branch.Calculation.IntensityMean);
						this.model.CachedCount4 = this.model.ActiveIndex;
					}
					// Rows run up to the smaller of FailureModelCount and PseudoModelCount. The
					// Tag is the failure model index, which none of the button handlers here
					// reads.
					for (int i = 0; i < this.model.FailureModelCount(); i++)
					{
						if (i < this.model.PseudoModelCount())
						{
							RuleGroup failureModel = this.model.GetFailureModel(i);
							Channel correlation = this.model.GetPseudoModel(i);
							ListViewItem row = this.resultsList.Items.Add(failureModel.Name);
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(correlation.Maximum, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(correlation.Offset, true));
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(correlation.Scale, true));
							row.Tag = i;
						}
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 != -1 && this.model.CachedCount2 < this.model.ConsequenceCount())
				{
					bool cached = false;
					int terminalIndex = this.model.ResolveGateIndex(this.model.CachedCount2);
					EventTreeBranch branch = this.model.GetPseudoGate(terminalIndex);
					// Consequence correlation uses only the frequency samples (Y of each point)
					// and shows one column, read from each Channel's Gain.
					if (this.model.ParentIndex == this.model.CachedCount2)
					{
						cached = true;
					}
					this.resultsList.Columns.Add(Translator.Translate("Failure Model ID"), 120);
					this.resultsList.Columns.Add(AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.ConsequenceFrequency), 120);
					if (!cached)
					{
						double[] samples = new double[branch.Calculation.Points.Count];
						for (int i = 0; i < branch.Calculation.Points.Count; i++)
						{
							samples[i] = branch.Calculation.Points[i].Y;
						}
						AnalysisState.ComputeCorrelation(AnalysisState.CorrelationKind.ConsequenceFrequency, branch.Calculation.Points.Count, samples, branch.Calculation.FrequencyMean);
						this.model.ParentIndex = this.model.CachedCount2;
					}
					for (int i = 0; i < this.model.FailureModelCount(); i++)
					{
						if (i < this.model.PseudoModelCount())
						{
							RuleGroup failureModel = this.model.GetFailureModel(i);
							Channel correlation = this.model.GetPseudoModel(i);
							ListViewItem row = this.resultsList.Items.Add(failureModel.Name);
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(correlation.Gain, true));
							row.Tag = i;
						}
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.model.CachedCount3 > -1 && this.model.CachedCount3 < StartupManager.DefaultPrecision)
				{
					bool cached = false;
					// Risk correlation samples the category's histogram values against
					// NodeCatalogValue.Mean for the category, and its result is read from each
					// Channel's Threshold.
					if (this.model.CachedCount6 == this.model.CachedCount3)
					{
						cached = true;
					}
					this.resultsList.Columns.Add(Translator.Translate("Failure Model ID"), 120);
					this.resultsList.Columns.Add(AnalysisState.MeasureKindLabel(AnalysisState.CorrelationKind.Risk), 120);
					if (!cached)
					{
						double[] samples = new double[this.model.NodeCatalogValue.Histograms[this.model.CachedCount3].Values.Count];
						for (int i = 0; i < this.model.NodeCatalogValue.Histograms[this.model.CachedCount3].Values.Count; i++)
						{
							samples[i] = this.model.NodeCatalogValue.Histograms[this.model.CachedCount3].Values[i];
						}
						AnalysisState.ComputeCorrelation(AnalysisState.CorrelationKind.Risk, this.model.NodeCatalogValue.Histograms[this.model.CachedCount3].Values.Count, samples, this.model.NodeCatalogValue.Mean[this.model.CachedCount3]);
						this.model.CachedCount6 = this.model.CachedCount3;
					}
					for (int i = 0; i < this.model.FailureModelCount(); i++)
					{
						if (i < this.model.PseudoModelCount())
						{
							RuleGroup failureModel = this.model.GetFailureModel(i);
							Channel correlation = this.model.GetPseudoModel(i);
							ListViewItem row = this.resultsList.Items.Add(failureModel.Name);
							row.SubItems.Add(ValueConverter.FormatNumberWithSettings(correlation.Threshold, true));
							row.Tag = i;
						}
					}
				}
			}
			if (this.resultsList.SelectedItems.Count > 0)
			{
				this.resultsList.SelectedItems[0].EnsureVisible();
			}
			this.resultsList.EndUpdate();
		}
		// Keeps the buttons and options in step with the view. Each control is enabled or shown
		// only where the results section uses the flag or the Tag it depends on.
		if (section == 0 || section == 3)
		{
			if (this.model.ReportSection == AnalysisState.ReportSection.CutSets)
			{
				this.traceSetButton.Enabled = true;
			}
			else
			{
				this.traceSetButton.Enabled = false;
			}
			// Clear Trace is enabled while AnalysisState.LastMessage is non-empty. This check runs
			// only when section 3 is refreshed, not after Trace Set or Clear Trace are clicked.
			if (AnalysisState.LastMessage.Length > 0)
			{
				this.clearTraceButton.Enabled = true;
			}
			else
			{
				this.clearTraceButton.Enabled = false;
			}
			// Summary rows carry no Tag, so Details is disabled there.
			if (this.model.ReportSection == AnalysisState.ReportSection.Summary)
			{
				this.detailsButton.Enabled = false;
			}
			else
			{
				this.detailsButton.Enabled = true;
			}
			if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory)
			{
				this.appearanceResults.Visible = false;
			}
			else
			{
				this.appearanceResults.Visible = true;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.Summary)
			{
				this.filter.Enabled = false;
				this.filterLabel.Enabled = false;
			}
			else
			{
				this.filter.Enabled = true;
				this.filterLabel.Enabled = true;
			}
			// showInitiators and showCutSetImportance sit at the same spot in the designer. These
			// rules never show both, since one needs the Importance view and the other the CutSets
			// view.
			if (this.model.ReportSection == AnalysisState.ReportSection.Importance && !this.model.EnableTracing && (this.model.NodeKind == AnalysisState.NodeKind.Consequence || this.model.NodeKind == AnalysisState.NodeKind.RiskCategory))
			{
				this.showInitiators.Visible = true;
			}
			else
			{
				this.showInitiators.Visible = false;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.Importance)
			{
				this.groupImportance.Visible = true;
			}
			else
			{
				this.groupImportance.Visible = false;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.CutSets)
			{
				this.showCutSetImportance.Visible = true;
				this.displayedSetsCombo.Visible = true;
			}
			else
			{
				this.showCutSetImportance.Visible = false;
				this.displayedSetsCombo.Visible = false;
			}
			// showFrequency only affects gate cut sets. A FrequencyOnly gate always lists w, so
			// the box is hidden for it as well.
			if (this.model.ReportSection == AnalysisState.ReportSection.CutSets && this.model.NodeKind == AnalysisState.NodeKind.Gate)
			{
				if (this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount() && this.model.GetPseudoGate(this.model.ActiveIndex).Clamp == AnalysisState.ClampMode.FrequencyOnly)
				{
					this.showFrequency.Visible = false;
				}
				else
				{
					this.showFrequency.Visible = true;
				}
			}
			else
			{
				this.showFrequency.Visible = false;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.CutSets)
			{
				this.showExpandedSets.Visible = true;
			}
			else
			{
				this.showExpandedSets.Visible = false;
			}
			// Expanded sets are used only with SignAssembly, so without it the box stays visible
			// but disabled.
			if (this.model.SignAssembly)
			{
				this.showExpandedSets.Enabled = true;
			}
			else
			{
				this.showExpandedSets.Enabled = false;
			}
		}
		// Mirrors NodeKind into the three radios. Setting Checked fires
		// consequenceSelection_CheckedChanged, which returns early under updating.
		if (section == 0 || section == 4)
		{
			if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
			{
				this.gateSelection.Checked = true;
			}
			else
			{
				this.gateSelection.Checked = false;
			}
			if (this.model.NodeKind == AnalysisState.NodeKind.Consequence)
			{
				this.consequenceSelection.Checked = true;
			}
			else
			{
				this.consequenceSelection.Checked = false;
			}
			if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory)
			{
				this.riskSelection.Checked = true;
			}
			else
			{
				this.riskSelection.Checked = false;
			}
		}
		if (section == 0 || section == 5)
		{
			// Mirrors ReportSection into the five view radios, with the same updating guard in
			// their shared handler.
			if (this.model.ReportSection == AnalysisState.ReportSection.Summary)
			{
				this.summaryResults.Checked = true;
			}
			else
			{
				this.summaryResults.Checked = false;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.Importance)
			{
				this.importanceResults.Checked = true;
			}
			else
			{
				this.importanceResults.Checked = false;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.CutSets)
			{
				this.cutSetsResults.Checked = true;
			}
			else
			{
				this.cutSetsResults.Checked = false;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.Appearance)
			{
				this.appearanceResults.Checked = true;
			}
			else
			{
				this.appearanceResults.Checked = false;
			}
			if (this.model.ReportSection == AnalysisState.ReportSection.Correlation)
			{
				this.correlationResults.Checked = true;
			}
			else
			{
				this.correlationResults.Checked = false;
			}
		}
		if (section == 0 || section == 6)
		{
			// The combo is refilled from CountCutSetLimits, with entry i labelled for CutSetLimit
			// value i. Selecting (int)CutSetDisplayLimit relies on that one-to-one order between
			// enum values and combo positions.
			this.displayedSetsCombo.BeginUpdate();
			this.displayedSetsCombo.Items.Clear();
			for (int i = 0; i < AnalysisState.CountCutSetLimits(); i++)
			{
				this.displayedSetsCombo.Items.Add(AnalysisState.CutSetLimitLabel((AnalysisState.CutSetLimit)i));
			}
			this.displayedSetsCombo.SelectedIndex = (int)this.model.CutSetDisplayLimit;
			this.displayedSetsCombo.EndUpdate();
		}
		// Lowered last. A handler that calls RefreshPanels several times in a row gets one raise
		// and lower per call.
		this.updating = false;
	}

	/// <summary>
	/// Writes the clicked row's Tag into the model field for the current kind after a range check,
	/// then refreshes the results and control states. For gates and consequences, an empty or
	/// out-of-range selection sets the field to -1, so the results list empties.
	/// </summary>
	private void selectionList_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
		{
			// A ListView may raise this event on deselection as well as selection. Moving between
			// rows can therefore pass through the -1 state before the new row is stored.
			if (this.selectionList.SelectedItems.Count == 1 && (int)this.selectionList.SelectedItems[0].Tag > -1 && (int)this.selectionList.SelectedItems[0].Tag < this.model.PseudoGateCount())
			{
				this.model.ActiveIndex = (int)this.selectionList.SelectedItems[0].Tag;
				this.RefreshPanels(2);
				this.RefreshPanels(3);
				return;
			}
			this.model.ActiveIndex = -1;
			this.RefreshPanels(2);
			this.RefreshPanels(3);
			return;
		}
		else if (this.model.NodeKind == AnalysisState.NodeKind.Consequence)
		{
			if (this.selectionList.SelectedItems.Count == 1 && (int)this.selectionList.SelectedItems[0].Tag > -1 && (int)this.selectionList.SelectedItems[0].Tag < this.model.ConsequenceCount())
			{
				this.model.CachedCount2 = (int)this.selectionList.SelectedItems[0].Tag;
				this.RefreshPanels(2);
				this.RefreshPanels(3);
				return;
			}
			this.model.CachedCount2 = -1;
			this.RefreshPanels(2);
			this.RefreshPanels(3);
			return;
		}
		else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.selectionList.SelectedItems.Count == 1 && (int)this.selectionList.SelectedItems[0].Tag > -1 && (int)this.selectionList.SelectedItems[0].Tag < StartupManager.DefaultPrecision)
		{
			// Risk categories ignore an empty selection and keep the previous CachedCount3.
			this.model.CachedCount3 = (int)this.selectionList.SelectedItems[0].Tag;
			this.RefreshPanels(2);
			this.RefreshPanels(3);
		}
	}

	/// <summary>
	/// Shared by the three node-kind radios. It resolves which one is checked and acts only when
	/// that differs from NodeKind, so the pair of events from one click changes the model once.
	/// When no radio is checked it returns without change.
	/// </summary>
	private void consequenceSelection_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		AnalysisState.NodeKind selection;
		if (this.gateSelection.Checked)
		{
			selection = AnalysisState.NodeKind.Gate;
		}
		else if (this.consequenceSelection.Checked)
		{
			selection = AnalysisState.NodeKind.Consequence;
		}
		else
		{
			if (!this.riskSelection.Checked)
			{
				return;
			}
			selection = AnalysisState.NodeKind.RiskCategory;
		}
		if (selection != this.model.NodeKind)
		{
			this.model.NodeKind = selection;
			// The appearance view has no risk category form and its radio is hidden for that kind,
			// so the view falls back to Summary and section 5 moves the view radios to match.
			if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory && this.model.ReportSection == AnalysisState.ReportSection.Appearance)
			{
				this.model.ReportSection = AnalysisState.ReportSection.Summary;
				this.RefreshPanels(5);
			}
			// Each kind keeps its own index field, so switching back to a kind shows that kind's
			// last selection again.
			this.RefreshPanels(1);
			this.RefreshPanels(2);
			this.RefreshPanels(3);
		}
	}

	/// <summary>
	/// Shared by the five view radios. It resolves the checked one in the order summary,
	/// importance, cut sets, appearance, correlation, and acts only when that differs from
	/// ReportSection. Section 3 is refreshed too, because most button and option states depend on
	/// the view.
	/// </summary>
	private void importanceResults_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		AnalysisState.ReportSection view;
		if (this.summaryResults.Checked)
		{
			view = AnalysisState.ReportSection.Summary;
		}
		else if (this.importanceResults.Checked)
		{
			view = AnalysisState.ReportSection.Importance;
		}
		else if (this.cutSetsResults.Checked)
		{
			view = AnalysisState.ReportSection.CutSets;
		}
		else if (this.appearanceResults.Checked)
		{
			view = AnalysisState.ReportSection.Appearance;
		}
		else
		{
			if (!this.correlationResults.Checked)
			{
				return;
			}
			view = AnalysisState.ReportSection.Correlation;
		}
		if (view != this.model.ReportSection)
		{
			this.model.ReportSection = view;
			this.RefreshPanels(2);
			this.RefreshPanels(3);
		}
	}

	/// <summary>
	/// Switching between compact and expanded sets changes which group every view draws from. It
	/// also stops matching the IsChecked key of the importance caches, so the next importance
	/// refresh recomputes.
	/// </summary>
	private void showExpandedSets_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.showExpandedSets.Checked != this.model.EnableLogging)
		{
			this.model.EnableLogging = this.showExpandedSets.Checked;
			this.RefreshPanels(2);
		}
	}

	/// <summary>
	/// Only the gate cut set column reads EnableCaching, so only the results section is rebuilt.
	/// </summary>
	private void showFrequency_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.showFrequency.Checked != this.model.EnableCaching)
		{
			this.model.EnableCaching = this.showFrequency.Checked;
			this.RefreshPanels(2);
		}
	}

	/// <summary>
	/// EnableValidation switches the cut set value column between raw values and shares of the
	/// total.
	/// </summary>
	private void showCutSetImportance_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.showCutSetImportance.Checked != this.model.EnableValidation)
		{
			this.model.EnableValidation = this.showCutSetImportance.Checked;
			this.RefreshPanels(2);
		}
	}

	/// <summary>
	/// Section 3 is refreshed as well, because showInitiators is visible only while group
	/// importance is off.
	/// </summary>
	private void groupImportance_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.groupImportance.Checked != this.model.EnableTracing)
		{
			this.model.EnableTracing = this.groupImportance.Checked;
			this.RefreshPanels(2);
			this.RefreshPanels(3);
		}
	}

	/// <summary>
	/// Only the RemoveByFlag step on the copied importance list reads this flag, so the cached
	/// values are reused.
	/// </summary>
	private void showInitiators_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.showInitiators.Checked != this.model.EnableCompression)
		{
			this.model.EnableCompression = this.showInitiators.Checked;
			this.RefreshPanels(2);
		}
	}

	private void FTETResultsForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("FTET_Results_Form.htm");
	}

	/// <summary>
	/// Cancelling the event keeps the form out of its context help mode after the caption's help
	/// button is clicked. The help page opens instead.
	/// </summary>
	private void FTETResultsForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("FTET_Results_Form.htm");
	}

	/// <summary>
	/// Opens SetDetailsForm for the selected row. The Tag's type depends on the view: a GroupItem
	/// in cut sets, and an event index in appearance and per-event importance, which is wrapped
	/// into a one-event GroupItem. Other views, including group importance whose Tag is a group
	/// index, do nothing.
	/// </summary>
	private void detailsButton_Click(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.model.ReportSection == AnalysisState.ReportSection.CutSets)
		{
			if (this.resultsList.SelectedItems.Count == 1 && this.resultsList.SelectedItems[0].Tag != null)
			{
				GroupItem cutSet = (GroupItem)this.resultsList.SelectedItems[0].Tag;
				SetDetailsForm setDetailsForm = new SetDetailsForm(this.model, cutSet, AnalysisState.SearchMode.Default);
				setDetailsForm.ShowDialog();
				return;
			}
		}
		else if (this.model.ReportSection == AnalysisState.ReportSection.Appearance || (this.model.ReportSection == AnalysisState.ReportSection.Importance && !this.model.EnableTracing))
		{
			if (this.resultsList.SelectedItems.Count == 1 && this.resultsList.SelectedItems[0].Tag != null)
			{
				int eventIndex = (int)this.resultsList.SelectedItems[0].Tag;
				GroupItem single = new GroupItem();
				single.Indices.Add(eventIndex);
				SetDetailsForm setDetailsForm2 = new SetDetailsForm(this.model, single, AnalysisState.SearchMode.Default);
				setDetailsForm2.ShowDialog();
			}
		}
	}

	/// <summary>
	/// Marks the selected cut set on the diagram through PropagateStates, starting from the
	/// selected terminal. That is ActiveIndex for gates, or the consequence index mapped through
	/// ResolveGateIndex. Risk category rows are not traced.
	/// </summary>
	private void traceSetButton_Click(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.model.ReportSection != AnalysisState.ReportSection.CutSets)
		{
			return;
		}
		if (this.resultsList.SelectedItems.Count == 1 && this.resultsList.SelectedItems[0].Tag != null)
		{
			GroupItem cutSet = (GroupItem)this.resultsList.SelectedItems[0].Tag;
			if (this.model.NodeKind == AnalysisState.NodeKind.Gate && this.model.ActiveIndex != -1 && this.model.ActiveIndex < this.model.PseudoGateCount())
			{
				AnalysisState.PropagateStates(this.model, cutSet, this.model.ActiveIndex);
				DiagramRenderer.RefreshDiagram();
				return;
			}
			if (this.model.NodeKind == AnalysisState.NodeKind.Consequence && this.model.CachedCount2 != -1 && this.model.CachedCount2 < this.model.ConsequenceCount())
			{
				int terminalIndex = this.model.ResolveGateIndex(this.model.CachedCount2);
				AnalysisState.PropagateStates(this.model, cutSet, terminalIndex);
				DiagramRenderer.RefreshDiagram();
			}
		}
	}

	/// <summary>
	/// Runs even while updating is set. It resets the trace states on the model and then redraws
	/// the diagram.
	/// </summary>
	private void clearTraceButton_Click(object sender, EventArgs e)
	{
		AnalysisState.ResetStates(this.model);
		DiagramRenderer.RefreshDiagram();
	}

	/// <summary>
	/// Every keystroke rebuilds the results list, since only the results section depends on the
	/// filter.
	/// </summary>
	private void filter_TextChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		this.eventFilter = this.filter.Text.Trim();
		this.RefreshPanels(2);
	}

	/// <summary>
	/// SelectedIndex is -1 while the combo has no selection, which the guard ignores. Otherwise the
	/// index is cast straight to CutSetLimit, matching how section 6 filled the list.
	/// </summary>
	private void displayedSetsCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		if (this.displayedSetsCombo.SelectedIndex >= 0)
		{
			this.model.CutSetDisplayLimit = (AnalysisState.CutSetLimit)this.displayedSetsCombo.SelectedIndex;
			this.RefreshPanels(2);
		}
	}

	/// <summary>
	/// Refresh repaints the label immediately. The importance computations that follow hold the UI
	/// thread and would otherwise delay the paint until they finish.
	/// </summary>
	private void ShowStatus(string text)
	{
		this.message.Text = text;
		this.message.Refresh();
	}

	/// <summary>
	/// Exports the results list as currently shown, already filtered and capped, as CSV: a title
	/// line naming the view and selection, a blank line, the column headers, then one line per row.
	/// Rows with fewer cells than columns, such as summary rows without confidence cells, produce
	/// shorter lines.
	/// </summary>
	private void button4_Click(object sender, EventArgs e)
	{
		try
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			saveFileDialog.Filter = "Results data (*.csv)|*.csv|All files (*.*)|*.*";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.OverwritePrompt = true;
			saveFileDialog.FileName = "";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Remembers the chosen folder for the next save, passing the old location to the
				// helper as its fallback.
				StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, saveFileDialog.FileName);
				string fileName = saveFileDialog.FileName;
				// Encoding.UTF8 makes the writer emit a byte order mark at the start of the file.
				// Any exception, from the dialog through the last write, reaches the catch and is
				// shown as an error dialog.
				StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.UTF8);
				string text = "";
				// The view's caption starts the title. If ReportSection matches none of the five
				// views, the title starts with the node-kind word instead.
				if (this.model.ReportSection == AnalysisState.ReportSection.Summary)
				{
					text = Translator.Translate("Summary results for") + " ";
				}
				else if (this.model.ReportSection == AnalysisState.ReportSection.CutSets)
				{
					text = Translator.Translate("Cut set results for") + " ";
				}
				else if (this.model.ReportSection == AnalysisState.ReportSection.Importance)
				{
					text = Translator.Translate("Importance results for") + " ";
				}
				else if (this.model.ReportSection == AnalysisState.ReportSection.Correlation)
				{
					text = Translator.Translate("Correlation results for") + " ";
				}
				else if (this.model.ReportSection == AnalysisState.ReportSection.Appearance)
				{
					text = Translator.Translate("Appearance results for") + " ";
				}
				if (this.model.NodeKind == AnalysisState.NodeKind.Gate)
				{
					text = text + Translator.Translate("gate") + " ";
					// ActiveIndex is a terminal index, as in the selection list's Tags; the title
					// names the gate that terminal stands for.
					if (this.model.ActiveIndex > -1 && this.model.ActiveIndex < this.model.PseudoGateCount())
					{
						text += this.model.GetGate(this.model.GetPseudoGate(this.model.ActiveIndex).Target).Name;
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.Consequence)
				{
					text = text + Translator.Translate("consequence") + " ";
					// CachedCount2 is a consequence index, so it goes straight to GetConsequence,
					// with no terminal mapping.
					if (this.model.CachedCount2 > -1 && this.model.CachedCount2 < this.model.ConsequenceCount())
					{
						text += this.model.GetConsequence(this.model.CachedCount2).Name;
					}
				}
				else if (this.model.NodeKind == AnalysisState.NodeKind.RiskCategory)
				{
					text = text + Translator.Translate("risk category") + " ";
					// The category name is bounded by the length of Names rather than by
					// DefaultPrecision, which the selection list uses.
					if (this.model.CachedCount3 > -1 && this.model.CachedCount3 < this.model.Names.Length)
					{
						text += this.model.Names[this.model.CachedCount3];
					}
				}
				// The title is escaped too, so a comma in a gate or consequence name does not
				// split the line.
				streamWriter.WriteLine(this.EscapeCsv(text));
				text = "";
				streamWriter.WriteLine(text);
				for (int i = 0; i < this.resultsList.Columns.Count; i++)
				{
					if (i == 0)
					{
						text = this.EscapeCsv(this.resultsList.Columns[i].Text);
					}
					else
					{
						text = text + "," + this.EscapeCsv(this.resultsList.Columns[i].Text);
					}
				}
				streamWriter.WriteLine(text);
				// Cells come from SubItems, whose first entry is the row's own text, so the first
				// field of each line is the row label.
				for (int j = 0; j < this.resultsList.Items.Count; j++)
				{
					for (int k = 0; k < this.resultsList.Items[j].SubItems.Count; k++)
					{
						if (k == 0)
						{
							text = this.EscapeCsv(this.resultsList.Items[j].SubItems[k].Text);
						}
						else
						{
							text = text + "," + this.EscapeCsv(this.resultsList.Items[j].SubItems[k].Text);
						}
					}
					streamWriter.WriteLine(text);
				}
				streamWriter.Close();
			}
		}
		catch (Exception exception)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error saving results data"), exception, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Quotes a value only when it contains a comma or a double quote, and doubles each inner
	/// quote. Example: a"b,c becomes "a""b,c", while a plain value passes through unchanged. A null
	/// value throws at Contains.
	/// </summary>
	public string EscapeCsv(string value)
	{
		string text = value;
		if (value.Contains(",") || value.Contains("\""))
		{
			text = "\"" + value.Replace("\"", "\"\"") + "\"";
		}
		return text;
	}

	/// <summary>
	/// Disposes the designer component container together with the form when called with disposing
	/// set.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout and event wiring. The three node-kind radios share
	/// consequenceSelection_CheckedChanged and the five view radios share
	/// importanceResults_CheckedChanged, which is why those handlers inspect every radio. The
	/// selection list is single-select and sorted ascending. The results list has no selection
	/// handler, and the Close button works only through its DialogResult.
	/// </summary>
	private void InitializeComponent()
	{
		this.splitContainer1 = new System.Windows.Forms.SplitContainer();
		this.selectionList = new System.Windows.Forms.ListView();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.riskSelection = new System.Windows.Forms.RadioButton();
		this.gateSelection = new System.Windows.Forms.RadioButton();
		this.consequenceSelection = new System.Windows.Forms.RadioButton();
		this.message = new System.Windows.Forms.Label();
		this.filter = new System.Windows.Forms.TextBox();
		this.filterLabel = new System.Windows.Forms.Label();
		this.clearTraceButton = new System.Windows.Forms.Button();
		this.traceSetButton = new System.Windows.Forms.Button();
		this.detailsButton = new System.Windows.Forms.Button();
		this.button1 = new System.Windows.Forms.Button();
		this.showExpandedSets = new System.Windows.Forms.CheckBox();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.button4 = new System.Windows.Forms.Button();
		this.displayedSetsCombo = new System.Windows.Forms.ComboBox();
		this.correlationResults = new System.Windows.Forms.RadioButton();
		this.showInitiators = new System.Windows.Forms.CheckBox();
		this.appearanceResults = new System.Windows.Forms.RadioButton();
		this.groupImportance = new System.Windows.Forms.CheckBox();
		this.summaryResults = new System.Windows.Forms.RadioButton();
		this.cutSetsResults = new System.Windows.Forms.RadioButton();
		this.importanceResults = new System.Windows.Forms.RadioButton();
		this.resultsList = new System.Windows.Forms.ListView();
		this.showCutSetImportance = new System.Windows.Forms.CheckBox();
		this.showFrequency = new System.Windows.Forms.CheckBox();
		((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
		this.splitContainer1.Panel1.SuspendLayout();
		this.splitContainer1.Panel2.SuspendLayout();
		this.splitContainer1.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		base.SuspendLayout();
		this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDark;
		this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.splitContainer1.Location = new System.Drawing.Point(0, 0);
		this.splitContainer1.Name = "splitContainer1";
		this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
		this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
		this.splitContainer1.Panel1.Controls.Add(this.selectionList);
		this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
		this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
		this.splitContainer1.Panel2.Controls.Add(this.message);
		this.splitContainer1.Panel2.Controls.Add(this.filter);
		this.splitContainer1.Panel2.Controls.Add(this.filterLabel);
		this.splitContainer1.Panel2.Controls.Add(this.clearTraceButton);
		this.splitContainer1.Panel2.Controls.Add(this.traceSetButton);
		this.splitContainer1.Panel2.Controls.Add(this.detailsButton);
		this.splitContainer1.Panel2.Controls.Add(this.button1);
		this.splitContainer1.Panel2.Controls.Add(this.showExpandedSets);
		this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
		this.splitContainer1.Size = new System.Drawing.Size(601, 472);
		this.splitContainer1.SplitterDistance = 179;
		this.splitContainer1.TabIndex = 0;
		this.selectionList.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.selectionList.FullRowSelect = true;
		this.selectionList.HideSelection = false;
		this.selectionList.Location = new System.Drawing.Point(12, 45);
		this.selectionList.MultiSelect = false;
		this.selectionList.Name = "selectionList";
		this.selectionList.Size = new System.Drawing.Size(580, 125);
		this.selectionList.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.selectionList.TabIndex = 0;
		this.selectionList.UseCompatibleStateImageBehavior = false;
		this.selectionList.View = System.Windows.Forms.View.Details;
		this.selectionList.SelectedIndexChanged += new System.EventHandler(this.selectionList_SelectedIndexChanged);
		this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.groupBox1.Controls.Add(this.riskSelection);
		this.groupBox1.Controls.Add(this.gateSelection);
		this.groupBox1.Controls.Add(this.consequenceSelection);
		this.groupBox1.Location = new System.Drawing.Point(3, 3);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(595, 173);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Selection";
		this.riskSelection.AutoSize = true;
		this.riskSelection.Location = new System.Drawing.Point(186, 19);
		this.riskSelection.Name = "riskSelection";
		this.riskSelection.Size = new System.Drawing.Size(46, 17);
		this.riskSelection.TabIndex = 2;
		this.riskSelection.TabStop = true;
		this.riskSelection.Text = "Risk";
		this.riskSelection.UseVisualStyleBackColor = true;
		this.riskSelection.CheckedChanged += new System.EventHandler(this.consequenceSelection_CheckedChanged);
		this.gateSelection.AutoSize = true;
		this.gateSelection.Location = new System.Drawing.Point(10, 19);
		this.gateSelection.Name = "gateSelection";
		this.gateSelection.Size = new System.Drawing.Size(48, 17);
		this.gateSelection.TabIndex = 0;
		this.gateSelection.TabStop = true;
		this.gateSelection.Text = "Gate";
		this.gateSelection.UseVisualStyleBackColor = true;
		this.gateSelection.CheckedChanged += new System.EventHandler(this.consequenceSelection_CheckedChanged);
		this.consequenceSelection.AutoSize = true;
		this.consequenceSelection.Location = new System.Drawing.Point(78, 19);
		this.consequenceSelection.Name = "consequenceSelection";
		this.consequenceSelection.Size = new System.Drawing.Size(91, 17);
		this.consequenceSelection.TabIndex = 1;
		this.consequenceSelection.TabStop = true;
		this.consequenceSelection.Text = "Consequence";
		this.consequenceSelection.UseVisualStyleBackColor = true;
		this.consequenceSelection.CheckedChanged += new System.EventHandler(this.consequenceSelection_CheckedChanged);
		this.message.AutoSize = true;
		this.message.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
		this.message.Location = new System.Drawing.Point(265, 262);
		this.message.Name = "message";
		this.message.Size = new System.Drawing.Size(50, 13);
		this.message.TabIndex = 5;
		this.message.Text = "Message";
		this.filter.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.filter.Location = new System.Drawing.Point(106, 217);
		this.filter.Name = "filter";
		this.filter.Size = new System.Drawing.Size(405, 20);
		this.filter.TabIndex = 2;
		this.filter.TextChanged += new System.EventHandler(this.filter_TextChanged);
		this.filterLabel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.filterLabel.Location = new System.Drawing.Point(13, 219);
		this.filterLabel.Name = "filterLabel";
		this.filterLabel.Size = new System.Drawing.Size(90, 13);
		this.filterLabel.TabIndex = 1;
		this.filterLabel.Text = "Event filter:";
		this.filterLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.clearTraceButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.clearTraceButton.Location = new System.Drawing.Point(93, 258);
		this.clearTraceButton.Name = "clearTraceButton";
		this.clearTraceButton.Size = new System.Drawing.Size(75, 23);
		this.clearTraceButton.TabIndex = 2;
		this.clearTraceButton.Text = "Clear Trace";
		this.clearTraceButton.UseVisualStyleBackColor = true;
		this.clearTraceButton.Click += new System.EventHandler(this.clearTraceButton_Click);
		this.traceSetButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.traceSetButton.Location = new System.Drawing.Point(12, 258);
		this.traceSetButton.Name = "traceSetButton";
		this.traceSetButton.Size = new System.Drawing.Size(75, 23);
		this.traceSetButton.TabIndex = 1;
		this.traceSetButton.Text = "Trace Set";
		this.traceSetButton.UseVisualStyleBackColor = true;
		this.traceSetButton.Click += new System.EventHandler(this.traceSetButton_Click);
		this.detailsButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.detailsButton.Location = new System.Drawing.Point(174, 258);
		this.detailsButton.Name = "detailsButton";
		this.detailsButton.Size = new System.Drawing.Size(75, 23);
		this.detailsButton.TabIndex = 3;
		this.detailsButton.Text = "Details...";
		this.detailsButton.UseVisualStyleBackColor = true;
		this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
		this.button1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.button1.Location = new System.Drawing.Point(514, 258);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(75, 23);
		this.button1.TabIndex = 4;
		this.button1.Text = "Close";
		this.button1.UseVisualStyleBackColor = true;
		this.showExpandedSets.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.showExpandedSets.AutoSize = true;
		this.showExpandedSets.Location = new System.Drawing.Point(13, 192);
		this.showExpandedSets.Name = "showExpandedSets";
		this.showExpandedSets.Size = new System.Drawing.Size(84, 17);
		this.showExpandedSets.TabIndex = 0;
		this.showExpandedSets.Text = "Expand sets";
		this.showExpandedSets.UseVisualStyleBackColor = true;
		this.showExpandedSets.CheckedChanged += new System.EventHandler(this.showExpandedSets_CheckedChanged);
		this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.groupBox2.Controls.Add(this.button4);
		this.groupBox2.Controls.Add(this.displayedSetsCombo);
		this.groupBox2.Controls.Add(this.correlationResults);
		this.groupBox2.Controls.Add(this.showInitiators);
		this.groupBox2.Controls.Add(this.appearanceResults);
		this.groupBox2.Controls.Add(this.groupImportance);
		this.groupBox2.Controls.Add(this.summaryResults);
		this.groupBox2.Controls.Add(this.cutSetsResults);
		this.groupBox2.Controls.Add(this.importanceResults);
		this.groupBox2.Controls.Add(this.resultsList);
		this.groupBox2.Controls.Add(this.showCutSetImportance);
		this.groupBox2.Controls.Add(this.showFrequency);
		this.groupBox2.Location = new System.Drawing.Point(3, 3);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(595, 247);
		this.groupBox2.TabIndex = 0;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Results";
		this.button4.Location = new System.Drawing.Point(485, 19);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(103, 23);
		this.button4.TabIndex = 10;
		this.button4.Text = "Save Results...";
		this.button4.UseVisualStyleBackColor = true;
		this.button4.Click += new System.EventHandler(this.button4_Click);
		this.displayedSetsCombo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.displayedSetsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.displayedSetsCombo.FormattingEnabled = true;
		this.displayedSetsCombo.Location = new System.Drawing.Point(463, 185);
		this.displayedSetsCombo.MaxDropDownItems = 16;
		this.displayedSetsCombo.Name = "displayedSetsCombo";
		this.displayedSetsCombo.Size = new System.Drawing.Size(126, 21);
		this.displayedSetsCombo.TabIndex = 9;
		this.displayedSetsCombo.SelectedIndexChanged += new System.EventHandler(this.displayedSetsCombo_SelectedIndexChanged);
		this.correlationResults.AutoSize = true;
		this.correlationResults.Location = new System.Drawing.Point(269, 21);
		this.correlationResults.Name = "correlationResults";
		this.correlationResults.Size = new System.Drawing.Size(75, 17);
		this.correlationResults.TabIndex = 3;
		this.correlationResults.TabStop = true;
		this.correlationResults.Text = "Correlation";
		this.correlationResults.UseVisualStyleBackColor = true;
		this.correlationResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
		this.showInitiators.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.showInitiators.AutoSize = true;
		this.showInitiators.Location = new System.Drawing.Point(144, 189);
		this.showInitiators.Name = "showInitiators";
		this.showInitiators.Size = new System.Drawing.Size(94, 17);
		this.showInitiators.TabIndex = 7;
		this.showInitiators.Text = "Show initiators";
		this.showInitiators.UseVisualStyleBackColor = true;
		this.showInitiators.CheckedChanged += new System.EventHandler(this.showInitiators_CheckedChanged);
		this.appearanceResults.AutoSize = true;
		this.appearanceResults.Location = new System.Drawing.Point(357, 21);
		this.appearanceResults.Name = "appearanceResults";
		this.appearanceResults.Size = new System.Drawing.Size(83, 17);
		this.appearanceResults.TabIndex = 4;
		this.appearanceResults.TabStop = true;
		this.appearanceResults.Text = "Appearance";
		this.appearanceResults.UseVisualStyleBackColor = true;
		this.appearanceResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
		this.groupImportance.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.groupImportance.AutoSize = true;
		this.groupImportance.Location = new System.Drawing.Point(10, 189);
		this.groupImportance.Name = "groupImportance";
		this.groupImportance.Size = new System.Drawing.Size(110, 17);
		this.groupImportance.TabIndex = 6;
		this.groupImportance.Text = "Group importance";
		this.groupImportance.UseVisualStyleBackColor = true;
		this.groupImportance.CheckedChanged += new System.EventHandler(this.groupImportance_CheckedChanged);
		this.summaryResults.AutoSize = true;
		this.summaryResults.Location = new System.Drawing.Point(10, 21);
		this.summaryResults.Name = "summaryResults";
		this.summaryResults.Size = new System.Drawing.Size(68, 17);
		this.summaryResults.TabIndex = 0;
		this.summaryResults.TabStop = true;
		this.summaryResults.Text = "Summary";
		this.summaryResults.UseVisualStyleBackColor = true;
		this.summaryResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
		this.cutSetsResults.AutoSize = true;
		this.cutSetsResults.Location = new System.Drawing.Point(186, 21);
		this.cutSetsResults.Name = "cutSetsResults";
		this.cutSetsResults.Size = new System.Drawing.Size(63, 17);
		this.cutSetsResults.TabIndex = 2;
		this.cutSetsResults.TabStop = true;
		this.cutSetsResults.Text = "Cut sets";
		this.cutSetsResults.UseVisualStyleBackColor = true;
		this.cutSetsResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
		this.importanceResults.AutoSize = true;
		this.importanceResults.Location = new System.Drawing.Point(94, 21);
		this.importanceResults.Name = "importanceResults";
		this.importanceResults.Size = new System.Drawing.Size(78, 17);
		this.importanceResults.TabIndex = 1;
		this.importanceResults.TabStop = true;
		this.importanceResults.Text = "Importance";
		this.importanceResults.UseVisualStyleBackColor = true;
		this.importanceResults.CheckedChanged += new System.EventHandler(this.importanceResults_CheckedChanged);
		this.resultsList.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		this.resultsList.FullRowSelect = true;
		this.resultsList.HideSelection = false;
		this.resultsList.Location = new System.Drawing.Point(12, 47);
		this.resultsList.Name = "resultsList";
		this.resultsList.Size = new System.Drawing.Size(577, 136);
		this.resultsList.TabIndex = 5;
		this.resultsList.UseCompatibleStateImageBehavior = false;
		this.resultsList.View = System.Windows.Forms.View.Details;
		this.showCutSetImportance.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.showCutSetImportance.AutoSize = true;
		this.showCutSetImportance.Location = new System.Drawing.Point(144, 189);
		this.showCutSetImportance.Name = "showCutSetImportance";
		this.showCutSetImportance.Size = new System.Drawing.Size(143, 17);
		this.showCutSetImportance.TabIndex = 2;
		this.showCutSetImportance.Text = "Show cut set importance";
		this.showCutSetImportance.UseVisualStyleBackColor = true;
		this.showCutSetImportance.CheckedChanged += new System.EventHandler(this.showCutSetImportance_CheckedChanged);
		this.showFrequency.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		this.showFrequency.AutoSize = true;
		this.showFrequency.Location = new System.Drawing.Point(337, 189);
		this.showFrequency.Name = "showFrequency";
		this.showFrequency.Size = new System.Drawing.Size(103, 17);
		this.showFrequency.TabIndex = 8;
		this.showFrequency.Text = "Show frequency";
		this.showFrequency.UseVisualStyleBackColor = true;
		this.showFrequency.CheckedChanged += new System.EventHandler(this.showFrequency_CheckedChanged);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(601, 472);
		base.Controls.Add(this.splitContainer1);
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FTETResultsForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Results Summary";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FTETResultsForm_HelpButtonClicked);
		base.Load += new System.EventHandler(this.FTETResultsForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FTETResultsForm_HelpRequested);
		this.splitContainer1.Panel1.ResumeLayout(false);
		this.splitContainer1.Panel2.ResumeLayout(false);
		this.splitContainer1.Panel2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
		this.splitContainer1.ResumeLayout(false);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		base.ResumeLayout(false);
	}
}
