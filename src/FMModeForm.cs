/*
 * Edits one FmMode of a FaultTreeModel in a tabbed dialog whose layout depends on
 * model.FmeaStandard, model.SearchPhonetic and the mode's kind (end effect, root cause,
 * block-bound). Load calls UpdateControls(0), which removes unused tabs, builds text-field rows
 * and copies mode values into controls. Handlers later call it with one page number to refresh a
 * slice, and the updating flag stops their change events from echoing back. Some edits reach mode
 * live through change handlers; Save copies the rest, validates and closes the dialog with OK.
 * Save's argument lands in savedPage: -1 from OK, or a mode index chosen by Next or Go To.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;
using ProjectLibraryClient;

/// <summary>
/// Modal dialog: it closes with OK only through Save, because okButton has no DialogResult of its
/// own, while cancel carries DialogResult.Cancel from the designer.
/// </summary>
class FMModeForm : Form
{
    /// <summary>
    /// index is the mode's position in the model, or -1. With -1 the navigation buttons and
    /// contributors tab are hidden, and in Save any existing mode with the same ID counts as a
    /// clash.
    /// </summary>
    public FMModeForm(FaultTreeModel model, int index, FmMode mode)
    {
        // Designer controls must exist before anything below or in Load touches them.
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        this.model = model;
        modeIndex = index;
        this.mode = mode;

        // savedPage stays -1 until Save succeeds; phraseFieldIndex stays -1 until a generated text
        // box gains focus.
        this.savedPage = -1;
        this.phraseFieldIndex = -1;
    }

    private void FMModeForm_Load(object sender, EventArgs e)
    {
        // Page 0 runs every section of UpdateControls. It must run once only, since it removes
        // tabs and creates text-field rows and a Beta column that later calls do not remove.
        this.UpdateControls(0);
    }

    /// <summary>
    /// Fills and configures controls from mode. page selects a slice: 0 runs every slice, and any
    /// other number runs only the block guarded by that number. In this class, handlers call pages
    /// 2, 5, 8, 11, 12, 25 and 27; every other number is reached only through 0. Most slices also
    /// require model.FmeaStandard to be, or not to be, CommercialAircraft.
    /// </summary>
    private void UpdateControls(int page)
    {
        // While this is true, the CheckedChanged, SelectedIndexChanged and TextChanged handlers
        // return at once, so values written here are not copied back into mode and do not trigger
        // nested refreshes.
        updating = true;

        ModelData block = null;
        bool blockEnabled = false;

        // A mode with ItemIndex -1 has no block. blockEnabled then stays false, and every check
        // below treats the mode as not bound to an enabled block.
        if (mode.ItemIndex != -1)
        {
            block = model.GetFmBlock(mode.ItemIndex);
            blockEnabled = block.IsEnabled;
        }

        // Computed once per call and used by the tab, title, severity and process-combo decisions.
        bool isEndEffect = FmeaFileTransfer.IsEndEffect(model, mode);

        // One-time setup: tab removal, length limits, title and casing.
        if (page == 0)
        {
            //
            // HIDE PAGES
            //
            if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
            {
                // Commercial
                // Hide pages intended for Mil/Proc
                tabControl.TabPages.Remove(generalMilTab);
                // Tabs are removed from tabControl rather than hidden, and nothing in this class
                // adds them back.
                tabControl.TabPages.Remove(generalProcessTab);
                tabControl.TabPages.Remove(effectsTab);
                tabControl.TabPages.Remove(contributorsTab);
                tabControl.TabPages.Remove(textFieldsTab);
                // Of the three branches only the last keeps iso26262Tab; commercial and
                // SearchPhonetic models lose it.
                tabControl.TabPages.Remove(iso26262Tab);
            }
            else if (model.SearchPhonetic)
            {
                // Process
                // Hide pages intended for mil
                tabControl.TabPages.Remove(generalMilTab);
                // Hide commercial tab
                tabControl.TabPages.Remove(generalCommercialTab);
                tabControl.TabPages.Remove(iso26262Tab);
            }
            else
            {
                // ie. Mil
                // Hide pages intended for Process
                tabControl.TabPages.Remove(generalProcessTab);
                // Hide commercial tab
                tabControl.TabPages.Remove(generalCommercialTab);
            }

            // End effects and root causes get no effects tab, so the effect lists filled later are
            // never shown for them.
            if (isEndEffect || mode.IsRootCause)
            {
                tabControl.TabPages.Remove(effectsTab);
            }

            // Outside commercial models, contributors are shown only for a mode that is not on an
            // enabled block, is not a root cause and has a model index.
            if (blockEnabled || mode.IsRootCause || modeIndex == -1)
            {
                tabControl.TabPages.Remove(contributorsTab);
            }

            // With no model index there is nothing to navigate from; the matching handlers also
            // return early on -1.
            if (modeIndex == -1)
            {
                nextButton.Visible = false;
                goToEffectButton.Visible = false;
                gotoHigherEffectButton.Visible = false;
                goToContributorButton.Visible = false;
            }

            // The process tab boxes get the same limits a few lines below, so both ID, description
            // and cause sets accept equal lengths.
            idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
            description.MaxLength = ProjectDataManager.MaxStringLength;
            causes.MaxLength = ProjectDataManager.MaxStringLength;

            // End effect is tested before root cause, so a mode that is both gets the end effect
            // title.
            if (isEndEffect)
            {
                this.Text = Translator.Translate("End Effect Properties");
            }
            else if (mode.IsRootCause)
            {
                this.Text = Translator.Translate("Root Cause Properties");
            }
            else
            {
                this.Text = Translator.Translate("Failure Mode Properties");
            }
            // For example, Name FM1 and Label Leak give "Failure Mode Properties - FM1 : Leak"; an
            // empty Label drops the colon part.
            if (mode.Label.Length > 0)
            {
                this.Text = this.Text + " - " + mode.Name + " : " + mode.Label;
            }
            else
            {
                this.Text = this.Text + " - " + mode.Name;
            }

            // UseCustomPalette forces upper-case entry in the ID box; processId gets the same
            // setting below.
            if (model.UseCustomPalette)
            {
                idTextBox.CharacterCasing = CharacterCasing.Upper;
            }

            processId.MaxLength = ProjectDataManager.DefaultWidth;
            processDescription.MaxLength = ProjectDataManager.MaxStringLength;
            processCauses.MaxLength = ProjectDataManager.MaxStringLength;
            if (model.UseCustomPalette)
            {
                processId.CharacterCasing = CharacterCasing.Upper;
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 1)
            {
                // The mil and process boxes both receive Name, Label and Title; Save reads back
                // only one set, chosen by model.SearchPhonetic.
                idTextBox.Text = mode.Name;
                description.Text = mode.Label;

                causes.Text = mode.Title;

                // Beta is shown from mode.Scale and, in Save, parsed back from this box.
                beta.Text = ValueConverter.FormatNumber(mode.Scale);

                // A mode that is neither on an enabled block nor a root cause gets a value only
                // when SearchExact is set, with settings formatting, and only in the box that
                // SearchCached makes visible on page 7. Otherwise both boxes are filled: the
                // visible one with FormatNumber, the hidden one with settings formatting.
                if (blockEnabled == false && mode.IsRootCause == false)
                {
                    // command
                    if (model.SearchExact)
                    {
                        if (model.SearchCached)
                        {
                            apportionment.Text = ValueConverter.FormatNumberWithSettings(mode.Maximum, true);
                        }
                        else
                        {
                            rate.Text = ValueConverter.FormatNumberWithSettings(mode.Offset, true);
                        }
                    }
                }
                else
                {
                    // passive
                    if (model.SearchCached)
                    {
                        apportionment.Text = ValueConverter.FormatNumber(mode.Maximum);
                    }
                    else
                    {
                        apportionment.Text = ValueConverter.FormatNumberWithSettings(mode.Maximum, true);
                    }

                    if (model.SearchCached == false)
                    {
                        rate.Text = ValueConverter.FormatNumber(mode.Offset);
                    }
                    else
                    {
                        rate.Text = ValueConverter.FormatNumberWithSettings(mode.Offset, true);
                    }
                }
                // rateUnit shows the label for model.FailureRateUnit next to the rate box.
                rateUnit.Text = AnalysisState.RateUnitLabel(model.FailureRateUnit);

                // These three coverage values are made editable or read-only on pages 7 and 8.
                // Save reads them back only for enabled-block or root-cause modes.
                dangerous.Text = ValueConverter.FormatNumber(mode.DangerousPercent);
                safeCoverage.Text = ValueConverter.FormatNumber(mode.SafeCoverage);
                dangerousCoverage.Text = ValueConverter.FormatNumber(mode.DangerousCoverage);

                processId.Text = mode.Name;
                processDescription.Text = mode.Label;
                processCauses.Text = mode.Title;
            }
        }

        if (page == 0 || page == 2)
        {
            // button3_Click also uses page 2 after a file is picked, so this box reflects
            // mode.Note.
            hyperlink.Text = mode.Note;
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 3)
            {
                // Only ChannelKind.Yes checks the box; every other Channel value shows as
                // unchecked.
                if (mode.Channel == FmMode.ChannelKind.Yes)
                {
                    detectableFailures.Checked = true;
                }
                else
                {
                    detectableFailures.Checked = false;
                }

                // With SearchExact set, the label reports the current Channel through
                // GetResponseLabel; otherwise it reports that detectability is out of date.
                if (model.SearchExact)
                {
                    detectabilityCalculated.Text = Translator.Translate("Detectable") + ": " + FmMode.GetResponseLabel(mode.Channel);
                }
                else
                {
                    detectabilityCalculated.Text = Translator.Translate("Detectability calculation out of date");
                }
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)  // incommercial
        {
            if (page == 0 || page == 4)
            {
                // The mode's level picks which group names and field definitions apply.
                int level = FmeaFileTransfer.GetModeLevel(model, mode);

                // Each group name becomes one inner tab. The first reuses the designer tab
                // textGroup1 and the rest are created below, so parameterTabs[j] is the tab for
                // groupNames[j].
                List<string> groupNames = FmeaFileTransfer.GetDistinctTexts(model, FaultTreeModel.ObjectType.FMMODE, level);

                if (groupNames.Count > 0)
                {
                    // With no group names, textGroup1 keeps its designer caption. It is still
                    // added to parameterTabs, but no field can match a group, so no rows land on
                    // it.
                    this.textGroup1.Text = groupNames[0];
                }
                this.parameterTabs.Add(this.textGroup1);

                for (int i = 1; i < groupNames.Count; i++)
                {
                    // Created tabs copy textGroup1's size and scroll setting so all groups lay out
                    // alike.
                    TabPage tabPage = new TabPage();
                    this.parameterTabs.Add(tabPage);
                    this.textTabControl.Controls.Add(tabPage);
                    tabPage.Location = new Point(4, 22);
                    tabPage.Name = "textGroup" + (i + 1).ToString();
                    tabPage.Padding = new System.Windows.Forms.Padding(3);
                    tabPage.Size = new System.Drawing.Size(this.textGroup1.Size.Width, this.textGroup1.Size.Height);
                    tabPage.AutoScroll = true;
                    tabPage.TabIndex = 1;
                    tabPage.Text = groupNames[i];
                    tabPage.UseVisualStyleBackColor = true;
                }

                // rowCounts[j] counts the rows already placed on group j's tab and sets the next
                // row's vertical offset.
                int[] rowCounts = new int[groupNames.Count];
                for (int i = 0; i < groupNames.Count; i++)
                {
                    rowCounts[i] = 0;
                }

                // All 60 field numbers are checked against the groups.
                for (int i = 0; i < 60; i++)
                {
                    FieldDescriptor field = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, level, i);

                    for (int j = 0; j < groupNames.Count; j++)
                    {
                        // A field goes to the tab whose group name equals its Description,
                        // ignoring case in the current culture. A field that matches no group gets
                        // no row, and Save writes Notes only through rows, so that field keeps its
                        // stored text.
                        if (String.Compare(groupNames[j], field.Description, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                        {
                            int textWidth = 20 * 24;
                            int left = 4;
                            // Each row takes 38 pixels: row 0 has top 10 (label at 13, box at 27),
                            // and row 1 has top 48 (label at 51, box at 65).
                            int top = 10 + ((2 * rowCounts[j]) * 19);

                            TextFieldRow row = new TextFieldRow();

                            row.Label = new Label();
                            this.parameterTabs[j].Controls.Add(row.Label);
                            row.Label.Name = "TLabel" + i.ToString();
                            row.Label.AutoSize = true;
                            // Boxes take TabIndex 1+i, buttons 250+i and labels 500+i, so tabbing
                            // visits the boxes in field order before any button.
                            row.Label.TabIndex = 500 + i;
                            row.Label.Location = new Point(2, top + 3);
                            row.Label.Text = field.Name + ":";

                            this.parameterRows.Add(row);

                            row.TextBox = new TextBox();
                            this.parameterTabs[j].Controls.Add(row.TextBox);
                            row.TextBox.Location = new Point(4, top + 17);
                            row.TextBox.Name = "TTextBox" + i.ToString();
                            row.TextBox.Size = new System.Drawing.Size(20 * 24, 13);
                            row.TextBox.TabIndex = 1 + i;
                            // The Tag holds the field number i, not the row position. Save,
                            // processDescription_Enter and button6_Click read it back to reach
                            // Notes[i].
                            row.TextBox.Tag = i;
                            row.TextBox.MaxLength = ProjectDataManager.MaxStringLength;
                            // Notes is indexed by field number, so each box starts with the stored
                            // text of its own field.
                            row.TextBox.Text = mode.Notes[i];
                            // A field whose IsVisible is set gets a disabled box; Save still
                            // writes its trimmed text back.
                            if (field.IsVisible)
                            {
                                row.TextBox.Enabled = false;
                            }
                            // All generated boxes share processDescription_Enter, which works out
                            // from focus which box was entered.
                            row.TextBox.Enter += new EventHandler(this.processDescription_Enter);

                            row.Button = new Button();
                            this.parameterTabs[j].Controls.Add(row.Button);

                            row.Button.Cursor = Cursors.Default;
                            row.Button.FlatAppearance.BorderColor = Color.SteelBlue;
                            row.Button.FlatAppearance.BorderSize = 0;
                            row.Button.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
                            row.Button.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
                            row.Button.FlatStyle = FlatStyle.Flat;
                            row.Button.ForeColor = SystemColors.ControlText;
                            row.Button.ImageIndex = 6;
                            row.Button.ImageList = buttonImageList;
                            // With textWidth 480 and left 4, the button sits at x 487, just past
                            // the 480-pixel box.
                            row.Button.Location = new Point(left + textWidth + 3, top + 16);
                            row.Button.Margin = new Padding(0);
                            row.Button.Name = "TButton" + i.ToString();
                            row.Button.Size = new Size(22, 21);
                            row.Button.TabIndex = 250 + i;
                            row.Button.UseVisualStyleBackColor = true;
                            // The button Tag is also the field number. textFieldPhraseButton_Click
                            // passes it to the phrase picker.
                            row.Button.Tag = i;
                            row.Button.Click += new EventHandler(this.textFieldPhraseButton_Click);

                            this.toolTip.SetToolTip(row.Button, Translator.Translate("Find a phrase"));

                            // Incremented only after a match, so the next field matching this
                            // group goes one row lower.
                            rowCounts[j]++;
                        }
                    }
                }

                // Anchors are set once all rows exist: boxes stretch with the tab and buttons
                // follow its right edge.
                for (int i = 0; i < parameterRows.Count; i++)
                {
                    if (parameterRows[i].TextBox != null)
                    {
                        parameterRows[i].TextBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
                    }
                    if (parameterRows[i].Button != null)
                    {
                        parameterRows[i].Button.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    }
                }
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)  // in commercial, severities are hidden
        {
            if (page == 0 || page == 5)
            {
                // The severity list is filled only for end effects; for other modes page 7 hides
                // the severity controls.
                if (isEndEffect)
                {
                    severityCombo.BeginUpdate();

                    severityCombo.Items.Clear();
                    // The not-set label is item 0, so model severity k sits at combo item k+1.
                    severityCombo.Items.Add(ValueConverter.GetNotSetLabel());
                    for (int i = 0; i < model.FmSeverityCount(); i++)
                    {
                        ReportNode severity = model.GetFmSeverity(i);
                        severityCombo.Items.Add(severity.Name);
                    }

                    int selectedIndex = -1;
                    // GroupIndex -1 selects the not-set item. Otherwise the severity is looked up
                    // by name, so if two severities share a name the first one in the list is
                    // selected.
                    if (mode.GroupIndex == -1)
                    {
                        selectedIndex = severityCombo.FindStringExact(ValueConverter.GetNotSetLabel());
                    }
                    else
                    {
                        ReportNode severity = model.GetFmSeverity(mode.GroupIndex);
                        selectedIndex = severityCombo.FindStringExact(severity.Name);
                    }
                    // If the name is not found, selectedIndex stays -1 and nothing is selected.
                    severityCombo.SelectedIndex = selectedIndex;

                    severityCombo.EndUpdate();
                }
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 6)
            {
                // Each ranking combo lists the model's scale texts numbered from 1, and the stored
                // value is the 1-based item number.
                this.processSev.BeginUpdate();
                this.processSev.Items.Clear();
                for (int i = 0; i < model.SearchFields.Length; i++)
                {
                    this.processSev.Items.Add((i + 1).ToString() + ": " + model.SearchFields[i]);
                }
                // A Multiplier of 3 selects item index 2, labelled "3: ..."; a stored 0 gives
                // index -1, leaving nothing selected.
                this.processSev.SelectedIndex = mode.Multiplier - 1;
                this.processSev.EndUpdate();

                this.processOcc.BeginUpdate();
                this.processOcc.Items.Clear();
                for (int i = 0; i < model.SearchFilters.Length; i++)
                {
                    this.processOcc.Items.Add((i + 1).ToString() + ": " + model.SearchFilters[i]);
                }
                this.processOcc.SelectedIndex = mode.Quantity - 1;
                this.processOcc.EndUpdate();

                this.processDet.BeginUpdate();
                this.processDet.Items.Clear();
                for (int i = 0; i < model.SearchSorts.Length; i++)
                {
                    this.processDet.Items.Add((i + 1).ToString() + ": " + model.SearchSorts[i]);
                }
                this.processDet.SelectedIndex = mode.Detection - 1;
                this.processDet.EndUpdate();

                // Result

                this.processSevRes.BeginUpdate();
                this.processSevRes.Items.Clear();
                for (int i = 0; i < model.SearchFields.Length; i++)
                {
                    this.processSevRes.Items.Add((i + 1).ToString() + ": " + model.SearchFields[i]);
                }
                // The result combos reuse the same three model lists but store into Divisor, Step
                // and Sequence.
                this.processSevRes.SelectedIndex = mode.Divisor - 1;
                this.processSevRes.EndUpdate();

                this.processOccRes.BeginUpdate();
                this.processOccRes.Items.Clear();
                for (int i = 0; i < model.SearchFilters.Length; i++)
                {
                    this.processOccRes.Items.Add((i + 1).ToString() + ": " + model.SearchFilters[i]);
                }
                this.processOccRes.SelectedIndex = mode.Step - 1;
                this.processOccRes.EndUpdate();

                this.processDetRes.BeginUpdate();
                this.processDetRes.Items.Clear();
                for (int i = 0; i < model.SearchSorts.Length; i++)
                {
                    this.processDetRes.Items.Add((i + 1).ToString() + ": " + model.SearchSorts[i]);
                }
                this.processDetRes.SelectedIndex = mode.Sequence - 1;
                this.processDetRes.EndUpdate();
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 7)
            {                
                // SearchCached decides which one of apportionment and rate is visible; Save
                // likewise parses only the visible one.
                if (model.SearchCached)
                {
                    apportionment.Visible = true;
                    apportionmentLabel.Visible = true;
                    rate.Visible = false;
                    rateLabel.Visible = false;
                    rateUnit.Visible = false;
                }
                else
                {
                    apportionment.Visible = false;
                    apportionmentLabel.Visible = false;
                    rate.Visible = true;
                    rateLabel.Visible = true;
                    rateUnit.Visible = true;
                }                
                // Values of a mode that is neither on an enabled block nor a root cause are shown
                // read-only, and Save does not read them for such a mode.
                if (blockEnabled == false && mode.IsRootCause == false)
                {
                    apportionment.ReadOnly = true;
                    rate.ReadOnly = true;
                    dangerous.ReadOnly = true;
                    safeCoverage.ReadOnly = true;
                    dangerousCoverage.ReadOnly = true;

                    detectableFailures.Visible = false;
                }

                // The calculated label is moved onto the check box's spot. The conditions above
                // and below are complements: an unbound or disabled-block non-root mode shows the
                // label, and any other mode shows the check box.
                detectabilityCalculated.Location = new Point(detectableFailures.Location.X + 6, detectableFailures.Location.Y);

                if (blockEnabled || mode.IsRootCause)
                {
                    detectabilityCalculated.Visible = false;
                }

                // For modes that are not end effects, the whole severity row is hidden. The
                // description box grows by 25 pixels into the gap, from 44 to 69 with the designer
                // size.
                if (isEndEffect == false)
                {
                    severityCombo.Visible = false;
                    severityComboLabel.Visible = false;
                    severityFindButton.Visible = false;
                    severityNewButton.Visible = false;
                    severityEditButton.Visible = false;
                    description.Size = new Size(description.Size.Width, description.Size.Height + 25);
                }

                // Occurrence and detection combos, in both the ranking and result groups, are
                // editable only for enabled-block or root-cause modes. Severity is editable only
                // for end effects, and the result severity only when SearchSynonyms is set.
                if (blockEnabled == false && mode.IsRootCause == false)
                {
                    processOcc.Enabled = false;
                    processDet.Enabled = false;
                    processOccRes.Enabled = false;
                    processDetRes.Enabled = false;
                }

                if (isEndEffect == false)
                {
                    processSev.Enabled = false;
                }

                if (model.SearchSynonyms == false)
                {
                    processSevRes.Enabled = false;
                }
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 8)
            {
                // When coverage is in use (enabled block or root cause), Channel No makes the two
                // coverage boxes read-only and greys their labels; any other Channel makes them
                // editable. detectableFailures_CheckedChanged reruns this page after changing
                // Channel.
                if (blockEnabled || mode.IsRootCause)
                {
                    if (mode.Channel == FmMode.ChannelKind.No)
                    {
                        safeCoverage.ReadOnly = true;
                        dangerousCoverage.ReadOnly = true;
                        safeCoverageLabel.Enabled = false;
                        dangerousCoverageLabel.Enabled = false;
                    }
                    else
                    {
                        safeCoverage.ReadOnly = false;
                        dangerousCoverage.ReadOnly = false;
                        safeCoverageLabel.Enabled = true;
                        dangerousCoverageLabel.Enabled = true;
                    }
                }
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 9)
            {
                // betaEffectButton is usable only when SearchFuzzy is set, the same flag that adds
                // the Beta column below.
                if (model.SearchFuzzy == false)
                {
                    betaEffectButton.Enabled = false;
                }
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft) // incommercial
        {
            if (page == 0 || page == 10)
            {
                if (model.SearchFuzzy)
                {
                    // A third column is added and the description column shrinks by 100, from the
                    // designer width of 400 to 300, so the list keeps its width.
                    this.immediateEffects.Columns.Add(Translator.Translate("Beta"), 100);
                    this.immediateEffects.Columns[1].Width = this.immediateEffects.Columns[1].Width - 100;
                }
            }
        }
        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft) // incommercial
        {
            if (page == 0 || page == 11)
            {
                this.immediateEffects.BeginUpdate();

                this.immediateEffects.Items.Clear();

                // Rows follow mode.Items in order, so row r is mode.Items[r];
                // betaEffectButton_Click and deleteEffectButton_Click rely on this.
                for (int i = 0; i < mode.Items.Count; i++)
                {
                    FmMode effect = model.GetFmMode(mode.Items[i].Index);

                    ListViewItem item = this.immediateEffects.Items.Add(effect.Name);
                    item.SubItems.Add(effect.Label);
                    // The beta subitem is added only when the Beta column exists.
                    if (model.SearchFuzzy)
                    {
                        item.SubItems.Add(ValueConverter.FormatNumber(mode.Items[i].Value));
                    }

                    // Tag keeps the model mode index that goToEffectButton_Click passes to Save.
                    item.Tag = mode.Items[i].Index;
                }

                if (this.immediateEffects.SelectedItems.Count > 0)
                {
                    this.immediateEffects.SelectedItems[0].EnsureVisible();
                }

                this.immediateEffects.EndUpdate();
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft) // incommercial
        {
            if (page == 0 || page == 12)
            {
                this.higherLevelEffects.BeginUpdate();

                this.higherLevelEffects.Items.Clear();

                // mode.Exclusions holds model mode indices; each row's Tag keeps one for
                // gotoHigherEffectButton_Click.
                for (int i = 0; i < mode.Exclusions.Count; i++)
                {
                    FmMode effect = model.GetFmMode(mode.Exclusions[i]);

                    ListViewItem item = this.higherLevelEffects.Items.Add(effect.Name);
                    item.SubItems.Add(effect.Label);

                    item.Tag = mode.Exclusions[i];
                }

                if (this.higherLevelEffects.SelectedItems.Count > 0)
                {
                    this.higherLevelEffects.SelectedItems[0].EnsureVisible();
                }

                this.higherLevelEffects.EndUpdate();
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft) // incommercial
        {
            if (page == 0 || page == 14)
            {
                this.contributorsList.BeginUpdate();

                this.contributorsList.Items.Clear();

                // A mode with no model index lists no contributors, although the list is still
                // cleared.
                if (modeIndex != -1)
                {
                    for (int i = 0; i < mode.Selections.Count; i++)
                    {
                        FmMode contributor = model.GetFmMode(mode.Selections[i]);

                        ListViewItem item = this.contributorsList.Items.Add(contributor.Name);
                        item.SubItems.Add(contributor.Label);
                        item.Tag = mode.Selections[i];
                    }

                    if (this.contributorsList.SelectedItems.Count > 0)
                    {
                        this.contributorsList.SelectedItems[0].EnsureVisible();
                    }
                }

                this.contributorsList.EndUpdate();
            }
        }

        if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 20)
            {
                // Commercial models show their text fields as combo rows on generalCommercialTab,
                // one for each field number from 0 to 59. parameterRows then holds combo rows in
                // field order, and Save relies on that order.
                int level = FmeaFileTransfer.GetModeLevel(model, mode);

                int labelWidth = this.caIdLabel.Width;
                int comboWidth = this.caDescriptionTextBox.Width;
                int labelX = this.caIdLabel.Location.X;
                int comboX = this.caId.Location.X;

                // Minimum widths are fixed at the current sizes, so the anchored controls cannot
                // shrink below their designer widths.
                this.caDescriptionCombo.MinimumSize = new Size(this.caDescriptionCombo.Size.Width, 0);
                this.caDescriptionTextBox.MinimumSize = new Size(this.caDescriptionTextBox.Size.Width, 0);
                this.caInactive.MinimumSize = new Size(this.caInactive.Size.Width, 0);
                this.caFunctionCombo.MinimumSize = new Size(this.caFunctionCombo.Size.Width, 0);
                this.caEffectCombo.MinimumSize = new Size(this.caEffectCombo.Size.Width, 0);

                for (int i = 0; i < 60; i++)
                {
                    FieldDescriptor field = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, level, i);

                    bool disabled = false;
                    // If name is N/A, disable
                    if (ValueConverter.CompareIgnoreCase(field.Name, "N/A") == 0)
                    {
                        disabled = true;
                    }

                    // Rows start one 23-pixel step below caEffectCombo. With its designer y of 83,
                    // field 0 is at 106 and field 1 at 129; the tab's AutoScroll lets all 60 rows
                    // be reached.
                    int top = ((23 + this.caEffectCombo.Location.Y) + (i * 23));

                    TextFieldRow row = new TextFieldRow();

                    row.Label = new Label();
                    this.generalCommercialTab.Controls.Add(row.Label);
                    row.Label.Name = "TLabel" + i.ToString();
                    row.Label.Size = new Size(labelWidth, 13);
                    row.Label.AutoSize = false;
                    row.Label.TabIndex = 500 + i;
                    row.Label.TextAlign = ContentAlignment.TopRight;
                    row.Label.Location = new Point(labelX, top + 3);
                    row.Label.Text = field.Name + ":";

                    this.parameterRows.Add(row);

                    row.ComboBox = new ComboBox();
                    this.generalCommercialTab.Controls.Add(row.ComboBox);
                    // A field with IsEnabled set allows free text; otherwise the user can only
                    // pick from the list.
                    if (field.IsEnabled)
                    {
                        row.ComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    }
                    else
                    {
                        row.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    row.ComboBox.FormattingEnabled = true;
                    row.ComboBox.Location = new Point(comboX, top);
                    row.ComboBox.MaxDropDownItems = 16;
                    row.ComboBox.Name = "PCombo" + i.ToString();
                    row.ComboBox.Size = new Size(comboWidth, 21);
                    row.ComboBox.MinimumSize = new Size(comboWidth, 0);
                    row.ComboBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));

                    row.ComboBox.TabIndex = 1 + i;
                    row.ComboBox.Tag = i;
                    if (disabled)
                    {
                        row.ComboBox.Enabled = false;
                    }

                    row.ComboBox.BeginUpdate();

                    row.ComboBox.Items.Clear();

                    // A phrase is offered when it is a FailureModeText phrase for this field
                    // number or a General phrase, and its ParentIndex is -1 or this mode's level.
                    // Phrases that button6_Click saves for text field k carry Level k, so they
                    // appear under field k.
                    for (int j = 0; j < model.FmPhraseCount(); j++)
                    {
                        DescriptionEntry phrase = model.GetFmPhrase(j);

                        if ((phrase.Section == DescriptionEntry.EntrySection.FailureModeText && phrase.Level == i)
                            || phrase.Section == DescriptionEntry.EntrySection.General)
                        {
                            if (phrase.ParentIndex == -1 || phrase.ParentIndex == level)
                            {
                                row.ComboBox.Items.Add(phrase.Text);
                            }
                        }
                    }

                    if (field.IsEnabled == false)
                    {
                        int selected = -1;
                        // An empty stored value selects nothing. A stored value missing from the
                        // phrase list is appended and selected, so that a pick-only combo can still show it.
                        if (mode.Notes[i].Length > 0)
                        {
                            selected = row.ComboBox.FindStringExact(mode.Notes[i]);
                        }
                        if (selected < 0 && mode.Notes[i].Length > 0)
                        {
                            selected = row.ComboBox.Items.Add(mode.Notes[i]);
                        }
                        row.ComboBox.SelectedIndex = selected;
                    }
                    else
                    {
                        // An editable combo takes the stored text directly, whether or not it is
                        // in the list.
                        row.ComboBox.Text = mode.Notes[i];
                    }

                    row.ComboBox.EndUpdate();
                }
            }
        }

        if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            if (page == 0 || page == 21)
            {
                int level = FmeaFileTransfer.GetModeLevel(model, mode);

                // Levels 1 to 4 get their own effect caption; any other level gets the plain
                // Effect caption.
                if (level == 1)
                {
                    this.caEffectLab.Text = Translator.Translate("Effect on aircraft") + ":";
                }
                else if (level == 2)
                {
                    this.caEffectLab.Text = Translator.Translate("Effect on engine") + ":";
                }
                else if (level == 3)
                {
                    this.caEffectLab.Text = Translator.Translate("Effect on system") + ":";
                }
                else if (level == 4)
                {
                    this.caEffectLab.Text = Translator.Translate("Function failure effect") + ":";                    
                }
                else
                {
                    this.caEffectLab.Text = Translator.Translate("Effect") + ":";
                }

                if (level == 4)
                {
                    this.caDescriptionLabel.Text = Translator.Translate("Function failure mode") + ":";
                }
                else
                {
                    this.caDescriptionLabel.Text = Translator.Translate("Mode description") + ":";
                }

                this.caId.Text = mode.Name;
                this.caId.MaxLength = ProjectDataManager.DefaultWidth;
                this.caDescriptionTextBox.Text = mode.Label;

                // At level 3, a block-bound mode with no Selections is marked inactive: the window
                // title is replaced by the inactive text and the ID, and caInactive shows it.
                // Otherwise caInactive is hidden.
                if (level == 3)
                {
                    if (mode.Selections.Count == 0 && block != null)
                    {
                        this.Text = Translator.Translate("INACTIVE TAG") + " " + mode.Name;
                        this.caInactive.Text = Translator.Translate("INACTIVE TAG");
                    }
                    else
                    {
                        this.caInactive.Visible = false;
                    }
                }
                else
                {
                    this.caInactive.Visible = false;
                }

                this.caEffectCombo.BeginUpdate();

                this.caEffectCombo.Items.Clear();

                // Effect choices are FailureModeDescription or General phrases whose ParentIndex
                // is -1 or one below this mode's level.
                for (int j = 0; j < model.FmPhraseCount(); j++)
                {
                    DescriptionEntry phrase = model.GetFmPhrase(j);

                    if (phrase.Section == DescriptionEntry.EntrySection.FailureModeDescription
                        || phrase.Section == DescriptionEntry.EntrySection.General)
                    {
                        if (phrase.ParentIndex == -1 || phrase.ParentIndex == (level - 1))
                        {
                            this.caEffectCombo.Items.Add(phrase.Text);
                        }
                    }
                }

                // Below level 4, the first assigned effect's Label is selected. It is appended to
                // the list if absent, so this pick-only combo can still show it.
                if (mode.Items.Count > 0
                    && level != 4)
                {
                    FmMode effect = model.GetFmMode(mode.Items[0].Index);

                    int j = -1;
                    j = this.caEffectCombo.FindStringExact(effect.Label);

                    if (j < 0)
                    {
                        j = this.caEffectCombo.Items.Add(effect.Label);
                    }

                    this.caEffectCombo.SelectedIndex = j;
                }
                else if (mode.Items.Count > 0
                    && level == 4)
                {
                    // At level 4, the first effect's mode index is passed to GetPhraseSegment.
                    // Segment 2 fills the effect combo here and segment 1 fills the function combo
                    // below; an empty segment that is not in the list leaves the combo unselected.
                    string effectText = FmeaFileTransfer.GetPhraseSegment(mode.Items[0].Index, 2);
                    int j = -1;

                    j = this.caEffectCombo.FindStringExact(effectText);

                    if (j < 0 && effectText.Length > 0)
                    {
                        j = this.caEffectCombo.Items.Add(effectText);
                    }

                    this.caEffectCombo.SelectedIndex = j;
                }

                this.caEffectCombo.EndUpdate();

                // Level 4 swaps the read-only description box for the function and description
                // combos. Other levels keep the box and hide both combos and the function caption.
                if (level == 4)
                {
                    this.caDescriptionTextBox.Visible = false;
                }
                else
                {
                    this.caFunctionLab.Visible = false;
                    this.caFunctionCombo.Visible = false;
                    this.caDescriptionCombo.Visible = false;
                }

                if (level == 4)
                {
                    this.caFunctionCombo.BeginUpdate();
                    this.caFunctionCombo.Items.Clear();
                    for (int j = 0; j < model.FmPhraseCount(); j++)
                    {
                        DescriptionEntry phrase = model.GetFmPhrase(j);

                        // Only BlockFunction phrases whose ParentIndex is 3 (level - 1) feed the
                        // function combo; no General phrases are added here.
                        if (phrase.Section == DescriptionEntry.EntrySection.BlockFunction
                            && phrase.ParentIndex == (level - 1))
                        {
                            this.caFunctionCombo.Items.Add(phrase.Text);
                        }
                    }
                    if (mode.Items.Count > 0)
                    {
                        string functionText = FmeaFileTransfer.GetPhraseSegment(mode.Items[0].Index, 1);
                        int j = -1;

                        j = this.caFunctionCombo.FindStringExact(functionText);

                        if (j < 0 && functionText.Length > 0)
                        {
                            j = this.caFunctionCombo.Items.Add(functionText);
                        }

                        this.caFunctionCombo.SelectedIndex = j;
                    }

                    this.caFunctionCombo.EndUpdate();

                    this.caDescriptionCombo.BeginUpdate();
                    this.caDescriptionCombo.Items.Clear();
                    for (int j = 0; j < model.FmPhraseCount(); j++)
                    {
                        DescriptionEntry phrase = model.GetFmPhrase(j);

                        // Description choices are FailureModeDescription phrases with ParentIndex
                        // 4. Selecting the stored Label raises
                        // caDescriptionCombo_SelectedIndexChanged, which writes the same text back
                        // to mode.Label.
                        if (phrase.Section == DescriptionEntry.EntrySection.FailureModeDescription
                            && phrase.ParentIndex == (level))
                        {
                            this.caDescriptionCombo.Items.Add(phrase.Text);
                        }
                    }

                    int descriptionIndex = this.caDescriptionCombo.FindStringExact(mode.Label);

                    if (descriptionIndex < 0 && mode.Label.Length > 0)
                    {
                        descriptionIndex = this.caDescriptionCombo.Items.Add(mode.Label);
                    }

                    this.caDescriptionCombo.SelectedIndex = descriptionIndex;

                    this.caDescriptionCombo.EndUpdate();
                }

                // Rate or apportionment is shown only for a level-4 mode on an enabled block, the
                // same case in which Save reads them back; SearchCached then picks which of the
                // two is shown.
                if (block != null && block.IsEnabled && level == 4)
                {
                    if (model.SearchCached)
                    {
                        this.caApportionment.Visible = true;
                        this.caApportionmentLabel.Visible = true;
                        this.caRate.Visible = false;
                        this.caRateLabel.Visible = false;
                        this.caRateUnit.Visible = false;                        
                    }
                    else
                    {
                        this.caApportionment.Visible = false;
                        this.caApportionmentLabel.Visible = false;
                        this.caRate.Visible = true;
                        this.caRateLabel.Visible = true;
                        this.caRateUnit.Visible = true;                        
                    }                    
                }
                else
                {
                    this.caApportionment.Visible = false;
                    this.caApportionmentLabel.Visible = false;
                    this.caRate.Visible = false;
                    this.caRateLabel.Visible = false;
                    this.caRateUnit.Visible = false;
                }
                // Both boxes are filled even when hidden.
                this.caApportionment.Text = ValueConverter.FormatNumber(mode.Maximum);
                this.caRate.Text = ValueConverter.FormatNumber(mode.Offset);
            }
        }

        // Tooltips for the fixed phrase and severity buttons; generated phrase buttons get theirs
        // when they are created.
        if (page == 0 || page == 23)
        {
            toolTip.SetToolTip(this.severityFindButton, Translator.Translate("Select an existing severity"));
            toolTip.SetToolTip(this.severityNewButton, Translator.Translate("Create a new severity"));
            toolTip.SetToolTip(this.severityEditButton, Translator.Translate("Edit the assigned severity properties"));
            toolTip.SetToolTip(this.descriptionPhraseButton, Translator.Translate("Find a phrase"));
            toolTip.SetToolTip(this.causePhraseButton, Translator.Translate("Find a phrase"));
            toolTip.SetToolTip(this.processDescriptionPhraseButton, Translator.Translate("Find a phrase"));
            toolTip.SetToolTip(this.processCausePhraseButton, Translator.Translate("Find a phrase"));
        }

        if (page == 0 || page == 24)
        {
            // ISO 26262 values are filled for every standard, even where the ISO tab was removed.
            this.isoFMCMPFPcent.Text = ValueConverter.FormatNumber(mode.MpfDetectedPercent);
            this.isoFMCRFPcent.Text = ValueConverter.FormatNumber(mode.PreventionPercent);
            this.isoPerceivedPcent.Text = ValueConverter.FormatNumber(mode.PerceivedPercent);
            this.isoPSVGPcent.Text = ValueConverter.FormatNumber(mode.ViolationPercent);
            this.isoSafeFailurePcent.Text = ValueConverter.FormatNumber(mode.SafeFailurePercent);

            this.isoNotSafetyRelated.Checked = mode.NotSafetyRelated;
            this.isoSafetyMechanism.Checked = mode.HasSafetyMechanism;
        }

        if (page == 0 || page == 25)
        {
            // Page 25 enables the ISO controls as a cascade, each stage requiring the ones before
            // it. An enabled block allows marking the mode not safety related; an unmarked mode
            // allows setting the safe failure share; a safe failure share other than 100 enables
            // the not-safe group. Every ISO change handler reruns this page.
            if (blockEnabled == false)
            {
                this.isoNotSafetyRelated.Enabled = false;
            }
            else
            {
                this.isoNotSafetyRelated.Enabled = true;
            }

            if (blockEnabled == true && mode.NotSafetyRelated == false)
            {
                this.isoSafeFailurePcent.Enabled = true;
                this.isoSafeFailurePcentLabel.Enabled = true;
            }
            else
            {
                this.isoSafeFailurePcent.Enabled = false;
                this.isoSafeFailurePcentLabel.Enabled = false;
            }

            // The comparison is exact: a safe failure share of 100.0 disables the group, while
            // 99.9 keeps it enabled.
            if (blockEnabled == true && mode.NotSafetyRelated == false && mode.SafeFailurePercent != 100.0)
            {
                this.isoPSVGPcent.Enabled = true;
                this.isoPSVGPcentLabel.Enabled = true;
                this.isoNotSafeFailuresGroupBox.Enabled = true;
            }
            else
            {
                this.isoPSVGPcent.Enabled = false;
                this.isoPSVGPcentLabel.Enabled = false;
                this.isoNotSafeFailuresGroupBox.Enabled = false;
            }

            // The safety-mechanism box also needs a ViolationPercent other than 0, and the
            // prevention share also needs HasSafetyMechanism.
            if (blockEnabled == true && mode.NotSafetyRelated == false && mode.SafeFailurePercent != 100.0 && mode.ViolationPercent != 0.0)
            {
                this.isoSafetyMechanism.Enabled = true;
            }
            else
            {
                this.isoSafetyMechanism.Enabled = false;
            }

            if (blockEnabled == true && mode.NotSafetyRelated == false && mode.SafeFailurePercent != 100.0 && mode.ViolationPercent != 0.0 && mode.HasSafetyMechanism == true)
            {
                this.isoFMCRFPcent.Enabled = true;
                this.isoFMCRFPcentLabel.Enabled = true;
            }
            else
            {
                this.isoFMCRFPcent.Enabled = false;
                this.isoFMCRFPcentLabel.Enabled = false;
            }               

            // Multiple-point-fault inputs need a ViolationPercent other than 100, or else a safety
            // mechanism together with a non-zero PreventionPercent. Example with an enabled block,
            // no mark and safe failure at 20: violation 100 without a mechanism disables them;
            // with a mechanism and prevention 0 they stay disabled; prevention 60 enables them.
            if (blockEnabled == true && mode.NotSafetyRelated == false
                && mode.SafeFailurePercent != 100.0
                && (mode.ViolationPercent != 100.0 || mode.HasSafetyMechanism == true)
                && (mode.ViolationPercent != 100.0 || mode.PreventionPercent != 0.0))
            {
                this.isoMPFGroupBox.Enabled = true;
                this.isoFMCMPFPcent.Enabled = true;
                this.isoPerceivedPcent.Enabled = true;
                this.isoFMCMPFPcentLabel.Enabled = true;
                this.isoPerceivedPcentLabel.Enabled = true;
            }
            else
            {
                this.isoMPFGroupBox.Enabled = false;
                this.isoFMCMPFPcent.Enabled = false;
                this.isoPerceivedPcent.Enabled = false;
                this.isoFMCMPFPcentLabel.Enabled = false;
                this.isoPerceivedPcentLabel.Enabled = false;
            }
        }

        if (page == 0 || page == 26)
        {
            // The four entered isolation shares; the two remainders are on page 27.
            this.isolationDangerous1.Text = ValueConverter.FormatNumber(mode.HeadPercentA);
            this.isolationDangerous2.Text = ValueConverter.FormatNumber(mode.HeadPercentB);

            this.isolationSafe1.Text = ValueConverter.FormatNumber(mode.FootPercentA);
            this.isolationSafe2.Text = ValueConverter.FormatNumber(mode.FootPercentB);
        }

        if (page == 0 || page == 27)
        {
            // Each isolation Leave handler refreshes only the remainders, after
            // mode.RecalculateMargins.
            this.isolationDangerous3.Text = ValueConverter.FormatNumber(mode.HeadRemainder);
            this.isolationSafe3.Text = ValueConverter.FormatNumber(mode.FootRemainder);
        }

        if (page == 0 || page == 28)
        {
            // The entered shares are editable only on an enabled block. The remainders are always
            // read-only because they are computed.
            if (blockEnabled == false)
            {
                this.isolationDangerous1.ReadOnly = true;
                this.isolationDangerous2.ReadOnly = true;
                this.isolationSafe1.ReadOnly = true;
                this.isolationSafe2.ReadOnly = true;
            }
            else
            {
                this.isolationDangerous1.ReadOnly = false;
                this.isolationDangerous2.ReadOnly = false;
                this.isolationSafe1.ReadOnly = false;
                this.isolationSafe2.ReadOnly = false;
            }

            this.isolationDangerous3.ReadOnly = true;
            this.isolationSafe3.ReadOnly = true;
        }

        // Cleared only at the end, so the handlers ignore every control change made by this call.
        updating = false;
    }

    /// <summary>
    /// Copies control values into mode, then validates. On success it closes the dialog with OK and
    /// stores nextPage in savedPage; nextPage is -1 from OK, or a model mode index from Next and
    /// the Go To buttons. When a check fails, a message is shown and the form stays open, but the
    /// values already copied remain in mode.
    /// </summary>
    private void Save(int nextPage)
    {
        // level is needed for the commercial rate rule; AssignCommercialEffect computes it again.
        int level = FmeaFileTransfer.GetModeLevel(model, mode);

        ModelData block = null;
        bool blockEnabled = false;

        if (mode.ItemIndex != -1)
        {
            block = model.GetFmBlock(mode.ItemIndex);
            blockEnabled = block.IsEnabled;
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            // SearchPhonetic models read only the three process text boxes here; the process combo
            // handlers have already stored the rankings in mode.
            if (model.SearchPhonetic)
            {
                mode.Name = processId.Text.Trim();
                mode.Label = processDescription.Text.Trim();
                mode.Title = processCauses.Text.Trim();
            }
            else
            {
                mode.Name = idTextBox.Text.Trim();
                mode.Label = description.Text.Trim();
                mode.Title = causes.Text.Trim();

                // Beta is read for every such mode, but rates and coverage only for enabled-block
                // or root-cause modes, matching where page 7 leaves them editable.
                mode.Scale = ValueConverter.ParseDouble(beta.Text);

                if (blockEnabled || mode.IsRootCause)
                {
                    if (model.SearchCached)
                    {
                        mode.Maximum = ValueConverter.ParseDouble(apportionment.Text);
                    }
                    else
                    {
                        mode.Offset = ValueConverter.ParseDouble(rate.Text);
                    }
                    mode.DangerousPercent = ValueConverter.ParseDouble(dangerous.Text);
                    mode.SafeCoverage = ValueConverter.ParseDouble(safeCoverage.Text);
                    mode.DangerousCoverage = ValueConverter.ParseDouble(dangerousCoverage.Text);

                    // Only these two ISO values are read here; the others reach mode live through
                    // the TextChanged and CheckedChanged handlers.
                    mode.MpfDetectedPercent = ValueConverter.ParseDouble(isoFMCMPFPcent.Text);
                    mode.PerceivedPercent = ValueConverter.ParseDouble(isoPerceivedPcent.Text);
                }
            }
        }
        else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            // Commercial models read the ID here. The Label is not read from a box:
            // caDescriptionTextBox is read-only, and caDescriptionCombo_SelectedIndexChanged sets
            // level-4 Labels.
            mode.Name = this.caId.Text.Trim();
            if (blockEnabled && level == 4)   // ie. function failure effect
            {
                if (model.SearchCached)
                {
                    mode.Maximum = ValueConverter.ParseDouble(this.caApportionment.Text);
                }
                else
                {
                    mode.Offset = ValueConverter.ParseDouble(this.caRate.Text);
                }                
            }
        }

        if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft) // ie. not commercial
        {
            // Each row is written to the field number in its box's Tag. Rows beyond 60 are ignored.
            for (int i = 0; i < parameterRows.Count; i++)
            {
                if (i < 60)
                {
                    // The Tag gives the field number, because rows exist only for fields that
                    // matched a group, so row position and field number can differ.
                    mode.Notes[(int)parameterRows[i].TextBox.Tag] = parameterRows[i].TextBox.Text.Trim();
                }
            }
        }
        else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
        {
            for (int i = 0; i < parameterRows.Count; i++)
            {
                if (i < 60)
                {
                    // Commercial rows were created for fields 0 to 59 in order, so row i is field
                    // i.
                    mode.Notes[i] = parameterRows[i].ComboBox.Text.Trim();
                }
            }
        }

        // The hyperlink is saved for every standard.
        mode.Note = hyperlink.Text.Trim();

        // Checked after trimming, so a description of only spaces is rejected.
        if (mode.Label.Length == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Null description not permitted"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }

        // A failed HasValidRanges is reported as invalid isolation parameters; the Leave handlers
        // have already copied those values into mode.
        if (mode.HasValidRanges() == false)
        {
            MessageHelper.ShowMessage(Translator.Translate("Invalid isolation parameters"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }

        // IDs must be unique across modes. A match on another index is rejected, a match on this
        // mode's own index is allowed, and with modeIndex -1 any match is rejected.
        int existingIndex = model.FindFmModeIndex(mode.Name);
        if (existingIndex != -1 && modeIndex != existingIndex)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }

        // If IsValid fails, nothing is shown and the form stays open.
        if (mode.IsValid())
        {
            this.savedPage = nextPage;

            if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
            {
                // The commercial effect assignment reads the combo selections, and it runs only
                // once every check has passed.
                AssignCommercialEffect();
            }

            // Setting DialogResult closes the modal form; this is the only place in the class that
            // sets OK.
            this.DialogResult = DialogResult.OK;
        }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // -1 tells the caller, through savedPage, that no other mode is to be opened next.
        this.Save(-1);
    }

    /// <summary>
    /// Links a commercial mode to its effect by text. The effect text is looked up among modes on
    /// the same block: the first case-insensitive Label match becomes the mode's single effect, and
    /// if none matches, a new mode with that Label is created. Duplicate causes are merged
    /// afterwards whether or not anything changed.
    /// </summary>
    private void AssignCommercialEffect()
    {
        int level = FmeaFileTransfer.GetModeLevel(model, mode);

        ModelData block = null;

        if (mode.ItemIndex != -1)
        {
            block = model.GetFmBlock(mode.ItemIndex);
        }

        // blockIndex is block.Index, not mode.ItemIndex. It is compared with each candidate's
        // ItemIndex and given to new effects as their ItemIndex; it is -1 when there is no block.
        int blockIndex = -1;
        if (block != null)
        {
            blockIndex = block.Index;
        }

        string effectText = "";
        string functionText = "";
        // At level 4 the effect text joins mode.Label, the chosen function and the chosen effect
        // with no separator: Label "Loss", function "Pump" and effect "Fire" give "LossPumpFire".
        // Below level 4 it is the selected effect text alone.
        if (level == 4)
        {
            effectText = mode.Label;

            string part = "";
            if (caFunctionCombo.SelectedIndex >= 0)
            {
                part = (string)caFunctionCombo.Items[caFunctionCombo.SelectedIndex];
            }
            part = part.Trim();
            functionText = part;
            effectText = effectText + part;

            part = "";
            if (caEffectCombo.SelectedIndex >= 0)
            {
                part = (string)caEffectCombo.Items[caEffectCombo.SelectedIndex];
            }
            part = part.Trim();

            effectText = effectText + part;
        }
        else
        {
            if (caEffectCombo.SelectedIndex >= 0)
            {
                effectText = (string)caEffectCombo.Items[caEffectCombo.SelectedIndex];
            }
            effectText = effectText.Trim();
        }

        // Empty text, or text longer than MaxStringLength, leaves both the effect link and the
        // block label untouched.
        if (effectText.Length != 0 && effectText.Length <= ProjectDataManager.MaxStringLength)
        {
            // A chosen function text, which only level 4 produces, also becomes the block's Label.
            if (functionText.Length > 0)
            {
                if (block != null)
                {
                    block.Label = functionText;
                }
            }

            bool found = false;
            // The scan stops at the first match in model order.
            for (int i = 0; i < model.FmModeCount(); i++)
            {
                FmMode candidate = model.GetFmMode(i);

                if (blockIndex == candidate.ItemIndex && ValueConverter.CompareIgnoreCase(effectText, candidate.Label) == 0)
                {
                    mode.Items.Clear();
                    // Existing effects are cleared first, so the mode keeps exactly one effect,
                    // weighted 1.0.
                    mode.AddItem(i, 1.0);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // The new effect gets an ID from BuildObjectName for this block index and joins
                // the same block through ItemIndex.
                string newId = model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, blockIndex);
                int newIndex = model.AddFmMode(newId);

                FmMode newEffect = model.GetFmMode(newIndex);
                newEffect.ItemIndex = blockIndex;
                newEffect.Label = effectText;

                mode.Items.Clear();
                mode.AddItem(newIndex, 1.0);
            }
        }

        // Runs on every path, including when the text checks above skipped the link.
        FmeaFileTransfer.MergeDuplicateCauses();
    }

    /// <summary>
    /// Picks a file path for the hyperlink. CheckFileExists is off, so a name that does not exist
    /// is accepted.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();

        openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
        openFileDialog.FilterIndex = 1;
        openFileDialog.RestoreDirectory = true;
        openFileDialog.CheckFileExists = false;

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            // Page 2 is refreshed only on a change, which writes the new path back into the
            // hyperlink box.
            if (mode.Note != openFileDialog.FileName)
            {
                mode.Note = openFileDialog.FileName;
                UpdateControls(2);
            }
        }
    }

    /// <summary>
    /// Opens a fixed web address through a new process; mode.Note is not touched.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
        // Just reference the main website if no page clicked
        Process process = new Process();
        process.StartInfo.FileName = "http://www.vendor-software.example";
        process.Start();
    }

    /// <summary>
    /// Stores the box text in mode.Note before launching it, so the typed link is kept even if the
    /// launch fails; failures are reported in a dialog.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        mode.Note = hyperlink.Text.Trim();

        try
        {
            Process process = new Process();
            process.StartInfo.FileName = mode.Note;
            process.Start();
        }
        catch (Exception exception)
        {
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    /// <summary>
    /// F1 help: the topic follows the selected tab, and each of the nine tabs has one.
    /// </summary>
    private void FMModeForm_HelpRequested(object sender, HelpEventArgs e)
    {
        if (this.tabControl.SelectedTab == this.generalMilTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_General_Mil.htm");
        }
        else if (this.tabControl.SelectedTab == this.generalProcessTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_General_Process.htm");
        }
        else if (this.tabControl.SelectedTab == this.generalCommercialTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_General_Commercial.htm");
        }
        else if (this.tabControl.SelectedTab == this.effectsTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Effects.htm");
        }
        else if (this.tabControl.SelectedTab == this.contributorsTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Contributors.htm");
        }
        else if (this.tabControl.SelectedTab == this.textFieldsTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Text_Fields.htm");
        }
        else if (this.tabControl.SelectedTab == this.hyperlinkTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Hyperlink.htm");
        }
        else if (this.tabControl.SelectedTab == this.iso26262Tab)
        {
            HelpLauncher.ShowHelp("Mode_ISO_26262_Parameters.htm");
        }
        else if (this.tabControl.SelectedTab == this.isolationTab)
        {
            HelpLauncher.ShowHelp("Mode_Isolation_Parameters.htm");
        }
    }

    private void FMModeForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Cancelling stops the form from entering its help-cursor mode, so the caption help button
        // opens the same topic as F1.
        e.Cancel = true;

        if (this.tabControl.SelectedTab == this.generalMilTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_General_Mil.htm");
        }
        else if (this.tabControl.SelectedTab == this.generalProcessTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_General_Process.htm");
        }
        else if (this.tabControl.SelectedTab == this.generalCommercialTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_General_Commercial.htm");
        }
        else if (this.tabControl.SelectedTab == this.effectsTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Effects.htm");
        }
        else if (this.tabControl.SelectedTab == this.contributorsTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Contributors.htm");
        }
        else if (this.tabControl.SelectedTab == this.textFieldsTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Text_Fields.htm");
        }
        else if (this.tabControl.SelectedTab == this.hyperlinkTab)
        {
            HelpLauncher.ShowHelp("FM_Mode_Form_Hyperlink.htm");
        }
        else if (this.tabControl.SelectedTab == this.iso26262Tab)
        {
            HelpLauncher.ShowHelp("Mode_ISO_26262_Parameters.htm");
        }
        else if (this.tabControl.SelectedTab == this.isolationTab)
        {
            HelpLauncher.ShowHelp("Mode_Isolation_Parameters.htm");
        }
    }

    /// <summary>
    /// Shared by the description phrase buttons on the mil and process tabs. The chosen phrase
    /// fills both description boxes, so whichever layout is shown gets it.
    /// </summary>
    private void processDescriptionPhraseButton_Click(object sender, EventArgs e)
    {
        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, model, -1, 3, -1);
        // SelectObject returns the slot the user picked. Only a phrase with a real index is used;
        // any other result leaves the boxes unchanged.
        slot = model.SelectObject(slot, ObjectSelectionForm.FilterMode.All, FmeaFileTransfer.GetModeLevel(model, mode));

        if (slot.Kind == FaultTreeModel.ObjectType.FMPHRASE && slot.Index != -1)
        {
            DescriptionEntry phrase = model.GetFmPhrase(slot.Index);

            this.description.Text = phrase.Text;
            this.processDescription.Text = phrase.Text;
        }
    }

    /// <summary>
    /// Fills a generated text field from a phrase picker opened for that field number.
    /// </summary>
    private void textFieldPhraseButton_Click(object sender, EventArgs e)
    {
        Button button = (Button)sender;
        // The Tag is the field number. The row is the one this button belongs to, since only
        // fields with a group have a row.
        int fieldIndex = (int)button.Tag;

        TextFieldRow row = parameterRows.Find((TextFieldRow r) => r.Button == button);

        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, model, -1, 5, fieldIndex);
        slot = model.SelectObject(slot, ObjectSelectionForm.FilterMode.All, FmeaFileTransfer.GetModeLevel(model, mode));

        if (slot.Kind == FaultTreeModel.ObjectType.FMPHRASE && slot.Index != -1)
        {
            DescriptionEntry phrase = model.GetFmPhrase(slot.Index);

            row.TextBox.Text = phrase.Text;
        }
    }

    /// <summary>
    /// Keeps mode.Channel in step with the check box: checked means Yes, unchecked means No.
    /// Nothing happens when they already agree; otherwise page 8 reruns to update the coverage
    /// boxes.
    /// </summary>
    private void detectableFailures_CheckedChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if ((detectableFailures.Checked == true && mode.Channel != FmMode.ChannelKind.Yes)
            || (detectableFailures.Checked == false && mode.Channel != FmMode.ChannelKind.No))
        {
            if (detectableFailures.Checked == true)
            {
                mode.Channel = FmMode.ChannelKind.Yes;
            }
            else
            {
                mode.Channel = FmMode.ChannelKind.No;
            }

            this.UpdateControls(8);
        }
    }

    /// <summary>
    /// Writes a severity choice straight to mode.GroupIndex. It is ignored for modes that are not
    /// end effects, whose severity controls are hidden.
    /// </summary>
    private void severityCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (FmeaFileTransfer.IsEndEffect(model, mode) == false)
        {
            return;
        }

        string name = "";
        if (severityCombo.SelectedIndex >= 0)
        {
            name = (string)severityCombo.Items[severityCombo.SelectedIndex];
        }

        // Picking the not-set label finds no severity, so the index becomes whatever FindFmSeverityIndex
        // returns for an unknown name.
        int index = model.FindFmSeverityIndex(name);

        if (index != mode.GroupIndex)
        {
            mode.GroupIndex = index;
        }
    }

    /// <summary>
    /// The six ranking handlers share one pattern. Each is ignored while updating, or unless
    /// SearchPhonetic is set; otherwise the 1-based item number is stored when it differs, so
    /// selection index 2 stores 3.
    /// </summary>
    private void processSev_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (model.SearchPhonetic == false)
        {
            return;
        }

        // A cleared selection (-1) stores nothing.
        if (this.processSev.SelectedIndex >= 0 && this.processSev.SelectedIndex + 1 != mode.Multiplier)
        {
            mode.Multiplier = this.processSev.SelectedIndex + 1;
        }
    }

    private void processOcc_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (model.SearchPhonetic == false)
        {
            return;
        }

        if (this.processOcc.SelectedIndex >= 0 && this.processOcc.SelectedIndex + 1 != mode.Quantity)
        {
            mode.Quantity = this.processOcc.SelectedIndex + 1;
        }
    }

    private void processDet_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (model.SearchPhonetic == false)
        {
            return;
        }

        if (this.processDet.SelectedIndex >= 0 && this.processDet.SelectedIndex + 1 != mode.Detection)
        {
            mode.Detection = this.processDet.SelectedIndex + 1;
        }
    }

    private void processSevRes_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (model.SearchPhonetic == false)
        {
            return;
        }

        if (this.processSevRes.SelectedIndex >= 0 && this.processSevRes.SelectedIndex + 1 != mode.Divisor)
        {
            mode.Divisor = this.processSevRes.SelectedIndex + 1;
        }
    }

    private void processOccRes_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (model.SearchPhonetic == false)
        {
            return;
        }

        if (this.processOccRes.SelectedIndex >= 0 && this.processOccRes.SelectedIndex + 1 != mode.Step)
        {
            mode.Step = this.processOccRes.SelectedIndex + 1;
        }
    }

    private void processDetRes_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (model.SearchPhonetic == false)
        {
            return;
        }

        if (this.processDetRes.SelectedIndex >= 0 && this.processDetRes.SelectedIndex + 1 != mode.Sequence)
        {
            mode.Sequence = this.processDetRes.SelectedIndex + 1;
        }
    }

    /// <summary>
    /// Sets one beta value on every selected immediate effect. List rows map to mode.Items by
    /// position, as page 11 builds them, and indices outside Items are skipped. Cancelling the
    /// prompt changes nothing.
    /// </summary>
    private void betaEffectButton_Click(object sender, EventArgs e)
    {
        if (this.immediateEffects.SelectedIndices.Count == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select one or more assigned effects in the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        PromptForm prompt = new PromptForm(Translator.Translate("Enter new beta value:"), 1.0, 0.0, 1.0);

        if (prompt.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        for (int i = 0; i < this.immediateEffects.SelectedIndices.Count; i++)
        {
            if (this.immediateEffects.SelectedIndices[i] >= 0 && this.immediateEffects.SelectedIndices[i] < mode.Items.Count)
            {
                mode.Items[this.immediateEffects.SelectedIndices[i]].Value = prompt.ResultDouble;
            }
        }
        this.UpdateControls(11);
    }

    /// <summary>
    /// AssignEffectForm receives mode. When its dataChanged flag is set, the descendant list is
    /// rebuilt before both effect lists are refreshed.
    /// </summary>
    private void addEffectButton_Click(object sender, EventArgs e)
    {
        AssignEffectForm form = new AssignEffectForm(model, mode);
        form.ShowDialog();

        if (form.dataChanged)
        {
            FmeaFileTransfer.BuildDescendantList(model, mode);
            this.UpdateControls(11);
            this.UpdateControls(12);
        }
    }

    private void deleteEffectButton_Click(object sender, EventArgs e)
    {
        if (this.immediateEffects.SelectedIndices.Count == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select one or more assigned effects in the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }

        // Selected rows are marked first, then removed from the highest index down, so a removal
        // does not shift positions not yet visited. Example: with rows 1 and 3 selected out of
        // five items, item 3 is removed before item 1.
        bool[] selected = new bool[mode.Items.Count];

        for (int i = 0; i < mode.Items.Count; i++)
        {
            selected[i] = false;
        }

        for (int i = 0; i < this.immediateEffects.SelectedIndices.Count; i++)
        {
            if (this.immediateEffects.SelectedIndices[i] >= 0 && this.immediateEffects.SelectedIndices[i] < mode.Items.Count)
            {
                selected[this.immediateEffects.SelectedIndices[i]] = true;
            }
        }

        for (int i = mode.Items.Count - 1; i >= 0; i--)
        {
            if (selected[i])
            {
                mode.Items.RemoveAt(i);
            }
        }

        // Only the immediate list is refreshed.
        this.UpdateControls(11);
    }

    /// <summary>
    /// Saves this mode and passes the next mode's index through savedPage; if no next mode is
    /// found, nothing is saved.
    /// </summary>
    private void nextButton_Click(object sender, EventArgs e)
    {
        if (modeIndex == -1)
        {
            return;
        }
        int next = this.FindNextMode();
        if (next == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("Cannot locate next failure mode"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        this.Save(next);
    }

    /// <summary>
    /// Returns the model index of the next mode after this one, or -1. A mode without a block steps
    /// to the next later mode that also has no block. A block-bound mode first searches its own
    /// block after modeIndex, then later blocks with the same Index value as its own, taking the
    /// lowest mode index on the first such block that has one.
    /// </summary>
    private int FindNextMode()
    {
        if (modeIndex == -1)
        {
            return -1;
        }

        if (mode.ItemIndex == -1)
        {
            for (int i = modeIndex + 1; i < model.FmModeCount(); i++)
            {
                FmMode candidate = model.GetFmMode(i);
                if (candidate.ItemIndex == mode.ItemIndex)
                {
                    return i;
                }
            }
        }
        else
        {
            int blockIndex = mode.ItemIndex;

            // parent is the current block's Index. Block j qualifies when its Index equals parent,
            // which always includes the current block.
            int parent = model.GetFmBlock(blockIndex).Index;

            for (int j = blockIndex; j < model.FmBlockCount(); j++)
            {
                ModelData layer = model.GetFmBlock(j);
                if (layer.Index == parent)
                {
                    int start = 0;
                    // Only the current block starts after modeIndex. Example: mode 5 is on block
                    // 2, whose Index is 7; if no mode after 5 sits on block 2, the first mode on
                    // the next block with Index 7 is returned.
                    if (j == blockIndex)
                    {
                        start = modeIndex + 1;
                    }

                    for (int k = start; k < model.FmModeCount(); k++)
                    {
                        FmMode candidate = model.GetFmMode(k);

                        if (candidate.ItemIndex == j)
                        {
                            return k;
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Go To buttons save this mode and pass the selected row's model mode index, taken from its
    /// Tag, as savedPage.
    /// </summary>
    private void goToEffectButton_Click(object sender, EventArgs e)
    {
        if (modeIndex == -1)
        {
            return;
        }

        if (this.immediateEffects.SelectedIndices.Count != 1)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single effect in the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }

        // The check above ensures exactly one row is selected here.
        int target = (int)this.immediateEffects.Items[this.immediateEffects.SelectedIndices[0]].Tag;
        Save(target);
    }

    private void gotoHigherEffectButton_Click(object sender, EventArgs e)
    {
        if (modeIndex == -1)
        {
            return;
        }

        if (this.higherLevelEffects.SelectedIndices.Count != 1)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single effect in the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        int target = (int)this.higherLevelEffects.Items[this.higherLevelEffects.SelectedIndices[0]].Tag;
        Save(target);
    }

    private void goToContributorButton_Click(object sender, EventArgs e)
    {
        if (modeIndex == -1)
        {
            return;
        }

        if (this.contributorsList.SelectedIndices.Count != 1)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single contributor in the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        int target = (int)this.contributorsList.Items[this.contributorsList.SelectedIndices[0]].Tag;
        Save(target);
    }

    /// <summary>
    /// Opens the severity picker on the current GroupIndex. A result of another kind is ignored,
    /// and only a changed index is stored and redrawn.
    /// </summary>
    private void severityFindButton_Click(object sender, EventArgs e)
    {
        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMSEVERITY, model, mode.GroupIndex, -1, -1);

        slot = model.SelectObject(slot);
        if (slot.Kind != FaultTreeModel.ObjectType.FMSEVERITY)
        {
            return;
        }

        if (mode.GroupIndex != slot.Index)
        {
            mode.GroupIndex = slot.Index;
            UpdateControls(5);
        }
    }

    /// <summary>
    /// Builds the severity in a form first and adds it to the model only on OK, so cancelling
    /// leaves the model unchanged.
    /// </summary>
    private void severityNewButton_Click(object sender, EventArgs e)
    {
        string code = model.GetObjectCode(FaultTreeModel.ObjectType.FMSEVERITY);
        ReportNode newSeverity = new ReportNode(code);

        FMSeverityForm form = new FMSeverityForm(model, -1, newSeverity);
        form.ShowDialog();
        if (form.DialogResult != DialogResult.OK)
        {
            return;
        }

        // The undo step is recorded before AddFmSeverity, so undoing removes the new severity.
        model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Severity"));

        int index = model.AddFmSeverity(newSeverity.Name);
        ReportNode severity = model.GetFmSeverity(index);

        // The model creates the entry from the name, and CopyFrom then brings over everything
        // edited in the form.
        severity.CopyFrom(newSeverity);

        ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.FMSEVERITY);
        ChartPlotter.UpdateChart2();

        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMSEVERITY, model, index, -1, -1);
        TreeViewBuilder.RefreshNode(slot);

        // The new severity is assigned to this mode, and page 5 rebuilds the combo so that it
        // lists and selects it.
        mode.GroupIndex = index;
        UpdateControls(5);
    }

    /// <summary>
    /// Edits a copy, so Cancel leaves the stored severity untouched. Only on OK is an undo step
    /// recorded and the copy written back.
    /// </summary>
    private void severityEditButton_Click(object sender, EventArgs e)
    {
        if (mode.GroupIndex == -1)
        {
            return;
        }

        ReportNode severity = model.GetFmSeverity(mode.GroupIndex);
        ReportNode copy = new ReportNode("");

        copy.CopyFrom(severity);

        FMSeverityForm form = new FMSeverityForm(model, mode.GroupIndex, copy);
        form.ShowDialog();
        if (form.DialogResult != DialogResult.OK)
        {
            return;
        }

        model.RecordUndoStep(UndoAction.UndoKind.Edit, Translator.Translate("Severity"));

        severity.CopyFrom(copy);

        TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.FMSEVERITY, model, mode.GroupIndex, -1, -1));
        ChangeNotifier.NotifyObjectChanged(new ObjectSlot(FaultTreeModel.ObjectType.FMSEVERITY, model, mode.GroupIndex, -1, -1));

        ChartPlotter.UpdateChart2();
    }

    /// <summary>
    /// Writes the chosen description to mode.Label; an empty choice or no choice leaves Label as it
    /// was. There is no updating guard, so this also runs when page 21 selects the stored Label.
    /// </summary>
    private void caDescriptionCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        string text = "";
        if (this.caDescriptionCombo.SelectedIndex >= 0)
        {
            text = (string)this.caDescriptionCombo.Items[this.caDescriptionCombo.SelectedIndex];
        }
        if (text.Length > 0)
        {
            mode.Label = text;
        }
    }

    /// <summary>
    /// Works like the description picker: the phrase fills both cause boxes.
    /// </summary>
    private void processCausePhraseButton_Click(object sender, EventArgs e)
    {
        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, model, -1, 4, -1);
        slot = model.SelectObject(slot, ObjectSelectionForm.FilterMode.All, FmeaFileTransfer.GetModeLevel(model, mode));

        if (slot.Kind == FaultTreeModel.ObjectType.FMPHRASE && slot.Index != -1)
        {
            DescriptionEntry phrase = model.GetFmPhrase(slot.Index);

            this.causes.Text = phrase.Text;
            this.processCauses.Text = phrase.Text;
        }
    }

    /// <summary>
    /// Saves the text of the last entered phrase box as a new phrase. The section follows the kind
    /// of box, and text-field phrases also record the field number as Level. Nothing is added
    /// unless the phrase form returns OK; after that, an undo step is recorded before the phrase is
    /// added.
    /// </summary>
    private void button6_Click(object sender, EventArgs e)
    {
        string text = "";

        if (phraseTarget == PhraseTarget.Description)
        {
            text = description.Text.Trim();
        }
        else if (phraseTarget == PhraseTarget.ProcessDescription)
        {
            text = processDescription.Text.Trim();
        }
        else if (phraseTarget == PhraseTarget.Causes)
        {
            text = causes.Text.Trim();
        }
        else if (phraseTarget == PhraseTarget.ProcessCauses)
        {
            text = processCauses.Text.Trim();
        }
        else if (phraseTarget == PhraseTarget.ParameterText)
        {
            // phraseFieldIndex is the field number from the text box Tag, so the row is the one
            // whose box holds it.
            TextFieldRow row = parameterRows.Find((TextFieldRow r) => (int)r.TextBox.Tag == phraseFieldIndex);
            if (row.TextBox != null)
            {
                text = row.TextBox.Text.Trim();
            }
        }

        // The target check comes after the text is read, so with no target the text stays empty
        // and this message is shown.
        if (phraseTarget == PhraseTarget.None)
        {
            MessageHelper.ShowMessage(Translator.Translate("First click on a valid text box containing the phrase you wish to save"));
            return;
        }

        if (text.Length == 0)
        {
            MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"));
            return;
        }

        string code = model.GetObjectCode(FaultTreeModel.ObjectType.FMPHRASE);
        DescriptionEntry phrase = new DescriptionEntry(code);

        if (phraseTarget == PhraseTarget.Description || phraseTarget == PhraseTarget.ProcessDescription)
        {
            phrase.Section = DescriptionEntry.EntrySection.FailureModeDescription;
        }
        else if (phraseTarget == PhraseTarget.Causes || phraseTarget == PhraseTarget.ProcessCauses)
        {
            phrase.Section = DescriptionEntry.EntrySection.FailureModeCauses;
        }
        else if (phraseTarget == PhraseTarget.ParameterText)
        {
            phrase.Section = DescriptionEntry.EntrySection.FailureModeText;
            // Level holds the field number, so the phrase is offered to the same field's combo in
            // commercial layouts.
            phrase.Level = phraseFieldIndex;
        }
        phrase.Text = text;

        FMPhraseForm form = new FMPhraseForm(model, -1, phrase);
        form.ShowDialog();
        if (form.DialogResult != DialogResult.OK)
        {
            return;
        }

        model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Phrase"));

        // The model adds an entry under the phrase's ID, and CopyFrom then fills it from the
        // edited phrase.
        int index = model.AddFmPhrase(phrase.Id);
        DescriptionEntry stored = model.GetFmPhrase(index);

        stored.CopyFrom(phrase);

        ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.FMPHRASE);
        ChartPlotter.UpdateChart2();
    }

    /// <summary>
    /// Shared Enter handler: it finds which box has focus and records it in phraseTarget. The
    /// target is not reset when focus moves to other controls, so Save Phrase uses the last of
    /// these boxes entered.
    /// </summary>
    private void processDescription_Enter(object sender, EventArgs e)
    {
        if (this.description.Focused == true)
        {
            phraseTarget = PhraseTarget.Description;
            return;
        }
        if (this.causes.Focused == true)
        {
            phraseTarget = PhraseTarget.Causes;
            return;
        }
        if (this.processDescription.Focused == true)
        {
            phraseTarget = PhraseTarget.ProcessDescription;
            return;
        }
        if (this.processCauses.Focused == true)
        {
            phraseTarget = PhraseTarget.ProcessCauses;
            return;
        }

        // Generated boxes record their field number from the Tag; commercial combo rows have no
        // TextBox and are skipped.
        for (int i = 0; i < parameterRows.Count; i++)
        {
            TextFieldRow row = parameterRows[i];

            if (row.TextBox != null)
            {
                if (row.TextBox.Focused)
                {
                    phraseTarget = PhraseTarget.ParameterText;
                    phraseFieldIndex = (int)row.TextBox.Tag;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Each ISO handler writes its value into mode at once and reruns page 25, so the enabling
    /// follows each keystroke or click. The updating check keeps page 24's own writes from doing
    /// this.
    /// </summary>
    private void isoNotSafetyRelated_CheckedChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        mode.NotSafetyRelated = this.isoNotSafetyRelated.Checked;

        this.UpdateControls(25);
    }

    private void isoSafeFailurePcent_TextChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        // The text is parsed on every edit, so partial input such as "1" on the way to "100" is
        // stored and evaluated in turn.
        mode.SafeFailurePercent = ValueConverter.ParseDouble(this.isoSafeFailurePcent.Text);

        this.UpdateControls(25);
    }

    private void isoPSVGPcent_TextChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        mode.ViolationPercent = ValueConverter.ParseDouble(this.isoPSVGPcent.Text);

        this.UpdateControls(25);
    }

    private void isoSafetyMechanism_CheckedChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        mode.HasSafetyMechanism = this.isoSafetyMechanism.Checked;

        this.UpdateControls(25);
    }

    private void isoFMCRFPcent_TextChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        mode.PreventionPercent = ValueConverter.ParseDouble(this.isoFMCRFPcent.Text);

        this.UpdateControls(25);
    }

    /// <summary>
    /// Isolation values are stored when the box loses focus. mode then recomputes the remainders,
    /// and page 27 shows them.
    /// </summary>
    private void isolationDangerous1_Leave(object sender, EventArgs e)
    {
        mode.HeadPercentA = ValueConverter.ParseDouble(this.isolationDangerous1.Text);
        mode.RecalculateMargins();
        this.UpdateControls(27);
    }

    private void isolationDangerous2_Leave(object sender, EventArgs e)
    {
        mode.HeadPercentB = ValueConverter.ParseDouble(this.isolationDangerous2.Text);
        mode.RecalculateMargins();
        this.UpdateControls(27);
    }

    private void isolationSafe1_Leave(object sender, EventArgs e)
    {
        mode.FootPercentA = ValueConverter.ParseDouble(this.isolationSafe1.Text);
        mode.RecalculateMargins();
        this.UpdateControls(27);
    }

    private void isolationSafe2_Leave(object sender, EventArgs e)
    {
        mode.FootPercentB = ValueConverter.ParseDouble(this.isolationSafe2.Text);
        mode.RecalculateMargins();
        this.UpdateControls(27);
    }

    /// <summary>
    /// Releases the designer component container, which holds the tooltip and image list.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-generated layout. The mil, process and commercial General tabs are all placed in
    /// tabControl here, and UpdateControls removes the ones that do not apply.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMModeForm));
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.generalMilTab = new System.Windows.Forms.TabPage();
        this.rateUnit = new System.Windows.Forms.Label();
        this.rateLabel = new System.Windows.Forms.Label();
        this.rate = new System.Windows.Forms.TextBox();
        this.causePhraseButton = new System.Windows.Forms.Button();
        this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
        this.detectabilityCalculated = new System.Windows.Forms.Label();
        this.dangerousGroupBox = new System.Windows.Forms.GroupBox();
        this.dangerousCoverageLabel = new System.Windows.Forms.Label();
        this.safeCoverageLabel = new System.Windows.Forms.Label();
        this.safeCoverage = new System.Windows.Forms.TextBox();
        this.dangerousCoverage = new System.Windows.Forms.TextBox();
        this.dangerousLabel = new System.Windows.Forms.Label();
        this.dangerous = new System.Windows.Forms.TextBox();
        this.detectableFailures = new System.Windows.Forms.CheckBox();
        this.severityEditButton = new System.Windows.Forms.Button();
        this.severityNewButton = new System.Windows.Forms.Button();
        this.severityFindButton = new System.Windows.Forms.Button();
        this.severityComboLabel = new System.Windows.Forms.Label();
        this.severityCombo = new System.Windows.Forms.ComboBox();
        this.descriptionPhraseButton = new System.Windows.Forms.Button();
        this.apportionmentLabel = new System.Windows.Forms.Label();
        this.apportionment = new System.Windows.Forms.TextBox();
        this.BetaLabel = new System.Windows.Forms.Label();
        this.beta = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.causes = new System.Windows.Forms.TextBox();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.description = new System.Windows.Forms.TextBox();
        this.idLabel = new System.Windows.Forms.Label();
        this.idTextBox = new System.Windows.Forms.TextBox();
        this.generalProcessTab = new System.Windows.Forms.TabPage();
        this.processCausePhraseButton = new System.Windows.Forms.Button();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.processDetRes = new System.Windows.Forms.ComboBox();
        this.label12 = new System.Windows.Forms.Label();
        this.processSevRes = new System.Windows.Forms.ComboBox();
        this.label13 = new System.Windows.Forms.Label();
        this.label14 = new System.Windows.Forms.Label();
        this.processOccRes = new System.Windows.Forms.ComboBox();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.processDet = new System.Windows.Forms.ComboBox();
        this.label11 = new System.Windows.Forms.Label();
        this.processSev = new System.Windows.Forms.ComboBox();
        this.label9 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.processOcc = new System.Windows.Forms.ComboBox();
        this.processDescriptionPhraseButton = new System.Windows.Forms.Button();
        this.label8 = new System.Windows.Forms.Label();
        this.processCauses = new System.Windows.Forms.TextBox();
        this.label7 = new System.Windows.Forms.Label();
        this.processDescription = new System.Windows.Forms.TextBox();
        this.button8 = new System.Windows.Forms.Button();
        this.label16 = new System.Windows.Forms.Label();
        this.processId = new System.Windows.Forms.TextBox();
        this.generalCommercialTab = new System.Windows.Forms.TabPage();
        this.caRateLabel = new System.Windows.Forms.Label();
        this.caRate = new System.Windows.Forms.TextBox();
        this.caEffectCombo = new System.Windows.Forms.ComboBox();
        this.caEffectLab = new System.Windows.Forms.Label();
        this.caInactive = new System.Windows.Forms.TextBox();
        this.caFunctionCombo = new System.Windows.Forms.ComboBox();
        this.caFunctionLab = new System.Windows.Forms.Label();
        this.caDescriptionCombo = new System.Windows.Forms.ComboBox();
        this.caApportionmentLabel = new System.Windows.Forms.Label();
        this.caApportionment = new System.Windows.Forms.TextBox();
        this.caDescriptionLabel = new System.Windows.Forms.Label();
        this.caDescriptionTextBox = new System.Windows.Forms.TextBox();
        this.caIdLabel = new System.Windows.Forms.Label();
        this.caId = new System.Windows.Forms.TextBox();
        this.effectsTab = new System.Windows.Forms.TabPage();
        this.gotoHigherEffectButton = new System.Windows.Forms.Button();
        this.betaEffectButton = new System.Windows.Forms.Button();
        this.goToEffectButton = new System.Windows.Forms.Button();
        this.deleteEffectButton = new System.Windows.Forms.Button();
        this.addEffectButton = new System.Windows.Forms.Button();
        this.label17 = new System.Windows.Forms.Label();
        this.higherLevelEffects = new System.Windows.Forms.ListView();
        this.higherIdColumn = new System.Windows.Forms.ColumnHeader();
        this.higherDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.label15 = new System.Windows.Forms.Label();
        this.immediateEffects = new System.Windows.Forms.ListView();
        this.immediateIdColumn = new System.Windows.Forms.ColumnHeader();
        this.immediateDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.contributorsTab = new System.Windows.Forms.TabPage();
        this.goToContributorButton = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.contributorsList = new System.Windows.Forms.ListView();
        this.contributorIdColumn = new System.Windows.Forms.ColumnHeader();
        this.contributorDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.textFieldsTab = new System.Windows.Forms.TabPage();
        this.textTabControl = new System.Windows.Forms.TabControl();
        this.textGroup1 = new System.Windows.Forms.TabPage();
        this.hyperlinkTab = new System.Windows.Forms.TabPage();
        this.button1 = new System.Windows.Forms.Button();
        this.button4 = new System.Windows.Forms.Button();
        this.button3 = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.hyperlink = new System.Windows.Forms.TextBox();
        this.iso26262Tab = new System.Windows.Forms.TabPage();
        this.isoNotSafeFailuresGroupBox = new System.Windows.Forms.GroupBox();
        this.isoMPFGroupBox = new System.Windows.Forms.GroupBox();
        this.isoPerceivedPcent = new System.Windows.Forms.TextBox();
        this.isoFMCMPFPcent = new System.Windows.Forms.TextBox();
        this.isoPerceivedPcentLabel = new System.Windows.Forms.Label();
        this.isoFMCMPFPcentLabel = new System.Windows.Forms.Label();
        this.isoFMCRFPcentLabel = new System.Windows.Forms.Label();
        this.isoFMCRFPcent = new System.Windows.Forms.TextBox();
        this.isoSafetyMechanism = new System.Windows.Forms.CheckBox();
        this.isoPSVGPcentLabel = new System.Windows.Forms.Label();
        this.isoPSVGPcent = new System.Windows.Forms.TextBox();
        this.isoNotSafetyRelated = new System.Windows.Forms.CheckBox();
        this.isoSafeFailurePcentLabel = new System.Windows.Forms.Label();
        this.isoSafeFailurePcent = new System.Windows.Forms.TextBox();
        this.isolationTab = new System.Windows.Forms.TabPage();
        this.isolationGroupBox = new System.Windows.Forms.GroupBox();
        this.isolationSafeGroupBox = new System.Windows.Forms.GroupBox();
        this.isolationSafe3 = new System.Windows.Forms.TextBox();
        this.isolationSafeLabel3 = new System.Windows.Forms.Label();
        this.isolationSafe2 = new System.Windows.Forms.TextBox();
        this.isolationSafeLabel2 = new System.Windows.Forms.Label();
        this.isolationSafe1 = new System.Windows.Forms.TextBox();
        this.isolationSafeLabel1 = new System.Windows.Forms.Label();
        this.isolationDangerousGroupBox = new System.Windows.Forms.GroupBox();
        this.isolationDangerous3 = new System.Windows.Forms.TextBox();
        this.isolationDangerousLabel3 = new System.Windows.Forms.Label();
        this.isolationDangerous2 = new System.Windows.Forms.TextBox();
        this.isolationDangerousLabel2 = new System.Windows.Forms.Label();
        this.isolationDangerous1 = new System.Windows.Forms.TextBox();
        this.isolationDangerousLabel1 = new System.Windows.Forms.Label();
        this.nextButton = new System.Windows.Forms.Button();
        this.button6 = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.caRateUnit = new System.Windows.Forms.Label();
        this.tabControl.SuspendLayout();
        this.generalMilTab.SuspendLayout();
        this.dangerousGroupBox.SuspendLayout();
        this.generalProcessTab.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.generalCommercialTab.SuspendLayout();
        this.effectsTab.SuspendLayout();
        this.contributorsTab.SuspendLayout();
        this.textFieldsTab.SuspendLayout();
        this.textTabControl.SuspendLayout();
        this.hyperlinkTab.SuspendLayout();
        this.iso26262Tab.SuspendLayout();
        this.isoNotSafeFailuresGroupBox.SuspendLayout();
        this.isoMPFGroupBox.SuspendLayout();
        this.isolationTab.SuspendLayout();
        this.isolationGroupBox.SuspendLayout();
        this.isolationSafeGroupBox.SuspendLayout();
        this.isolationDangerousGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // cancel
        // 
        this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(473, 351);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 4;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.Location = new System.Drawing.Point(392, 351);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 3;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // tabControl
        // 
        this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tabControl.Controls.Add(this.generalMilTab);
        this.tabControl.Controls.Add(this.generalProcessTab);
        this.tabControl.Controls.Add(this.generalCommercialTab);
        this.tabControl.Controls.Add(this.effectsTab);
        this.tabControl.Controls.Add(this.contributorsTab);
        this.tabControl.Controls.Add(this.textFieldsTab);
        this.tabControl.Controls.Add(this.hyperlinkTab);
        this.tabControl.Controls.Add(this.iso26262Tab);
        this.tabControl.Controls.Add(this.isolationTab);
        this.tabControl.Location = new System.Drawing.Point(11, 10);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(541, 335);
        this.tabControl.TabIndex = 0;
        // 
        // generalMilTab
        // 
        this.generalMilTab.Controls.Add(this.rateUnit);
        this.generalMilTab.Controls.Add(this.rateLabel);
        this.generalMilTab.Controls.Add(this.rate);
        this.generalMilTab.Controls.Add(this.causePhraseButton);
        this.generalMilTab.Controls.Add(this.detectabilityCalculated);
        this.generalMilTab.Controls.Add(this.dangerousGroupBox);
        this.generalMilTab.Controls.Add(this.detectableFailures);
        this.generalMilTab.Controls.Add(this.severityEditButton);
        this.generalMilTab.Controls.Add(this.severityNewButton);
        this.generalMilTab.Controls.Add(this.severityFindButton);
        this.generalMilTab.Controls.Add(this.severityComboLabel);
        this.generalMilTab.Controls.Add(this.severityCombo);
        this.generalMilTab.Controls.Add(this.descriptionPhraseButton);
        this.generalMilTab.Controls.Add(this.apportionmentLabel);
        this.generalMilTab.Controls.Add(this.apportionment);
        this.generalMilTab.Controls.Add(this.BetaLabel);
        this.generalMilTab.Controls.Add(this.beta);
        this.generalMilTab.Controls.Add(this.label1);
        this.generalMilTab.Controls.Add(this.causes);
        this.generalMilTab.Controls.Add(this.descriptionLabel);
        this.generalMilTab.Controls.Add(this.description);
        this.generalMilTab.Controls.Add(this.idLabel);
        this.generalMilTab.Controls.Add(this.idTextBox);
        this.generalMilTab.Location = new System.Drawing.Point(4, 22);
        this.generalMilTab.Name = "generalMilTab";
        this.generalMilTab.Padding = new System.Windows.Forms.Padding(3);
        this.generalMilTab.Size = new System.Drawing.Size(533, 309);
        this.generalMilTab.TabIndex = 0;
        this.generalMilTab.Text = "General";
        this.generalMilTab.UseVisualStyleBackColor = true;
        // 
        // rateUnit
        // 
        this.rateUnit.AutoSize = true;
        this.rateUnit.Location = new System.Drawing.Point(279, 131);
        this.rateUnit.Name = "rateUnit";
        this.rateUnit.Size = new System.Drawing.Size(26, 13);
        this.rateUnit.TabIndex = 142;
        this.rateUnit.Text = "Unit";
        // 
        // rateLabel
        // 
        this.rateLabel.Location = new System.Drawing.Point(9, 131);
        this.rateLabel.Name = "rateLabel";
        this.rateLabel.Size = new System.Drawing.Size(111, 13);
        this.rateLabel.TabIndex = 141;
        this.rateLabel.Text = "Failure rate:";
        this.rateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // rate
        // 
        this.rate.Location = new System.Drawing.Point(123, 128);
        this.rate.Name = "rate";
        this.rate.Size = new System.Drawing.Size(152, 20);
        this.rate.TabIndex = 140;
        // 
        // causePhraseButton
        // 
        this.causePhraseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.causePhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.causePhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.causePhraseButton.FlatAppearance.BorderSize = 0;
        this.causePhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.causePhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.causePhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.causePhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.causePhraseButton.ImageIndex = 6;
        this.causePhraseButton.ImageList = this.buttonImageList;
        this.causePhraseButton.Location = new System.Drawing.Point(492, 153);
        this.causePhraseButton.Margin = new System.Windows.Forms.Padding(0);
        this.causePhraseButton.Name = "causePhraseButton";
        this.causePhraseButton.Size = new System.Drawing.Size(22, 21);
        this.causePhraseButton.TabIndex = 11;
        this.causePhraseButton.UseVisualStyleBackColor = true;
        this.causePhraseButton.Click += new System.EventHandler(this.processCausePhraseButton_Click);
        // 
        // buttonImageList
        // 
        this.buttonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
        this.buttonImageList.TransparentColor = System.Drawing.Color.White;
        this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
        this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
        this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
        this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
        this.buttonImageList.Images.SetKeyName(4, "TaskGroup.bmp");
        this.buttonImageList.Images.SetKeyName(5, "Labour.bmp");
        this.buttonImageList.Images.SetKeyName(6, "Phrase.bmp");
        this.buttonImageList.Images.SetKeyName(7, "Spelling.bmp");
        // 
        // detectabilityCalculated
        // 
        this.detectabilityCalculated.AutoSize = true;
        this.detectabilityCalculated.ForeColor = System.Drawing.Color.RoyalBlue;
        this.detectabilityCalculated.Location = new System.Drawing.Point(36, 213);
        this.detectabilityCalculated.Name = "detectabilityCalculated";
        this.detectabilityCalculated.Size = new System.Drawing.Size(68, 13);
        this.detectabilityCalculated.TabIndex = 139;
        this.detectabilityCalculated.Text = "Detectability:";
        // 
        // dangerousGroupBox
        // 
        this.dangerousGroupBox.Controls.Add(this.dangerousCoverageLabel);
        this.dangerousGroupBox.Controls.Add(this.safeCoverageLabel);
        this.dangerousGroupBox.Controls.Add(this.safeCoverage);
        this.dangerousGroupBox.Controls.Add(this.dangerousCoverage);
        this.dangerousGroupBox.Controls.Add(this.dangerousLabel);
        this.dangerousGroupBox.Controls.Add(this.dangerous);
        this.dangerousGroupBox.Location = new System.Drawing.Point(123, 209);
        this.dangerousGroupBox.Name = "dangerousGroupBox";
        this.dangerousGroupBox.Size = new System.Drawing.Size(391, 87);
        this.dangerousGroupBox.TabIndex = 13;
        this.dangerousGroupBox.TabStop = false;
        this.dangerousGroupBox.Text = "Dangerous failure and diagnostic coverage parameters";
        // 
        // dangerousCoverageLabel
        // 
        this.dangerousCoverageLabel.Location = new System.Drawing.Point(161, 35);
        this.dangerousCoverageLabel.Name = "dangerousCoverageLabel";
        this.dangerousCoverageLabel.Size = new System.Drawing.Size(146, 13);
        this.dangerousCoverageLabel.TabIndex = 2;
        this.dangerousCoverageLabel.Text = "Dangerous coverage (%):";
        this.dangerousCoverageLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // safeCoverageLabel
        // 
        this.safeCoverageLabel.Location = new System.Drawing.Point(205, 61);
        this.safeCoverageLabel.Name = "safeCoverageLabel";
        this.safeCoverageLabel.Size = new System.Drawing.Size(102, 13);
        this.safeCoverageLabel.TabIndex = 4;
        this.safeCoverageLabel.Text = "Safe coverage (%):";
        this.safeCoverageLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // safeCoverage
        // 
        this.safeCoverage.Location = new System.Drawing.Point(309, 58);
        this.safeCoverage.Name = "safeCoverage";
        this.safeCoverage.Size = new System.Drawing.Size(58, 20);
        this.safeCoverage.TabIndex = 5;
        // 
        // dangerousCoverage
        // 
        this.dangerousCoverage.Location = new System.Drawing.Point(309, 32);
        this.dangerousCoverage.Name = "dangerousCoverage";
        this.dangerousCoverage.Size = new System.Drawing.Size(58, 20);
        this.dangerousCoverage.TabIndex = 3;
        // 
        // dangerousLabel
        // 
        this.dangerousLabel.Location = new System.Drawing.Point(7, 35);
        this.dangerousLabel.Name = "dangerousLabel";
        this.dangerousLabel.Size = new System.Drawing.Size(83, 13);
        this.dangerousLabel.TabIndex = 0;
        this.dangerousLabel.Text = "Dangerous (%):";
        this.dangerousLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // dangerous
        // 
        this.dangerous.Location = new System.Drawing.Point(92, 32);
        this.dangerous.Name = "dangerous";
        this.dangerous.Size = new System.Drawing.Size(58, 20);
        this.dangerous.TabIndex = 1;
        // 
        // detectableFailures
        // 
        this.detectableFailures.AutoSize = true;
        this.detectableFailures.Location = new System.Drawing.Point(123, 184);
        this.detectableFailures.Name = "detectableFailures";
        this.detectableFailures.Size = new System.Drawing.Size(109, 17);
        this.detectableFailures.TabIndex = 12;
        this.detectableFailures.Text = "Detectable failure";
        this.detectableFailures.UseVisualStyleBackColor = true;
        this.detectableFailures.CheckedChanged += new System.EventHandler(this.detectableFailures_CheckedChanged);
        // 
        // severityEditButton
        // 
        this.severityEditButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.severityEditButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.severityEditButton.FlatAppearance.BorderSize = 0;
        this.severityEditButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.severityEditButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.severityEditButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.severityEditButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.severityEditButton.ImageIndex = 2;
        this.severityEditButton.ImageList = this.buttonImageList;
        this.severityEditButton.Location = new System.Drawing.Point(492, 101);
        this.severityEditButton.Margin = new System.Windows.Forms.Padding(0);
        this.severityEditButton.Name = "severityEditButton";
        this.severityEditButton.Size = new System.Drawing.Size(22, 21);
        this.severityEditButton.TabIndex = 6;
        this.severityEditButton.UseVisualStyleBackColor = true;
        this.severityEditButton.Click += new System.EventHandler(this.severityEditButton_Click);
        // 
        // severityNewButton
        // 
        this.severityNewButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.severityNewButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.severityNewButton.FlatAppearance.BorderSize = 0;
        this.severityNewButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.severityNewButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.severityNewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.severityNewButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.severityNewButton.ImageIndex = 1;
        this.severityNewButton.ImageList = this.buttonImageList;
        this.severityNewButton.Location = new System.Drawing.Point(470, 101);
        this.severityNewButton.Margin = new System.Windows.Forms.Padding(0);
        this.severityNewButton.Name = "severityNewButton";
        this.severityNewButton.Size = new System.Drawing.Size(22, 21);
        this.severityNewButton.TabIndex = 5;
        this.severityNewButton.UseVisualStyleBackColor = true;
        this.severityNewButton.Click += new System.EventHandler(this.severityNewButton_Click);
        // 
        // severityFindButton
        // 
        this.severityFindButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.severityFindButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.severityFindButton.FlatAppearance.BorderSize = 0;
        this.severityFindButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.severityFindButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.severityFindButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.severityFindButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.severityFindButton.ImageIndex = 0;
        this.severityFindButton.ImageList = this.buttonImageList;
        this.severityFindButton.Location = new System.Drawing.Point(448, 101);
        this.severityFindButton.Margin = new System.Windows.Forms.Padding(0);
        this.severityFindButton.Name = "severityFindButton";
        this.severityFindButton.Size = new System.Drawing.Size(22, 21);
        this.severityFindButton.TabIndex = 4;
        this.severityFindButton.UseVisualStyleBackColor = true;
        this.severityFindButton.Click += new System.EventHandler(this.severityFindButton_Click);
        // 
        // severityComboLabel
        // 
        this.severityComboLabel.Location = new System.Drawing.Point(27, 105);
        this.severityComboLabel.Name = "severityComboLabel";
        this.severityComboLabel.Size = new System.Drawing.Size(93, 13);
        this.severityComboLabel.TabIndex = 133;
        this.severityComboLabel.Text = "Severity:";
        this.severityComboLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // severityCombo
        // 
        this.severityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.severityCombo.FormattingEnabled = true;
        this.severityCombo.Location = new System.Drawing.Point(123, 101);
        this.severityCombo.MaxDropDownItems = 16;
        this.severityCombo.Name = "severityCombo";
        this.severityCombo.Size = new System.Drawing.Size(322, 21);
        this.severityCombo.TabIndex = 3;
        this.severityCombo.SelectedIndexChanged += new System.EventHandler(this.severityCombo_SelectedIndexChanged);
        // 
        // descriptionPhraseButton
        // 
        this.descriptionPhraseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.descriptionPhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.descriptionPhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.descriptionPhraseButton.FlatAppearance.BorderSize = 0;
        this.descriptionPhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.descriptionPhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.descriptionPhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.descriptionPhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.descriptionPhraseButton.ImageIndex = 6;
        this.descriptionPhraseButton.ImageList = this.buttonImageList;
        this.descriptionPhraseButton.Location = new System.Drawing.Point(492, 50);
        this.descriptionPhraseButton.Margin = new System.Windows.Forms.Padding(0);
        this.descriptionPhraseButton.Name = "descriptionPhraseButton";
        this.descriptionPhraseButton.Size = new System.Drawing.Size(22, 21);
        this.descriptionPhraseButton.TabIndex = 2;
        this.descriptionPhraseButton.UseVisualStyleBackColor = true;
        this.descriptionPhraseButton.Click += new System.EventHandler(this.processDescriptionPhraseButton_Click);
        // 
        // apportionmentLabel
        // 
        this.apportionmentLabel.Location = new System.Drawing.Point(9, 131);
        this.apportionmentLabel.Name = "apportionmentLabel";
        this.apportionmentLabel.Size = new System.Drawing.Size(111, 13);
        this.apportionmentLabel.TabIndex = 77;
        this.apportionmentLabel.Text = "Apportionment (%):";
        this.apportionmentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // apportionment
        // 
        this.apportionment.Location = new System.Drawing.Point(123, 128);
        this.apportionment.Name = "apportionment";
        this.apportionment.Size = new System.Drawing.Size(152, 20);
        this.apportionment.TabIndex = 7;
        // 
        // BetaLabel
        // 
        this.BetaLabel.Location = new System.Drawing.Point(326, 131);
        this.BetaLabel.Name = "BetaLabel";
        this.BetaLabel.Size = new System.Drawing.Size(99, 13);
        this.BetaLabel.TabIndex = 8;
        this.BetaLabel.Text = "Beta:";
        this.BetaLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // beta
        // 
        this.beta.Location = new System.Drawing.Point(428, 128);
        this.beta.Name = "beta";
        this.beta.Size = new System.Drawing.Size(62, 20);
        this.beta.TabIndex = 9;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(9, 157);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(111, 13);
        this.label1.TabIndex = 71;
        this.label1.Text = "Causes:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // causes
        // 
        this.causes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.causes.Location = new System.Drawing.Point(123, 154);
        this.causes.Name = "causes";
        this.causes.Size = new System.Drawing.Size(367, 20);
        this.causes.TabIndex = 10;
        this.causes.Enter += new System.EventHandler(this.processDescription_Enter);
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Location = new System.Drawing.Point(9, 54);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(111, 13);
        this.descriptionLabel.TabIndex = 61;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // description
        // 
        this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.description.Location = new System.Drawing.Point(123, 51);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(367, 44);
        this.description.TabIndex = 1;
        this.description.Enter += new System.EventHandler(this.processDescription_Enter);
        // 
        // idLabel
        // 
        this.idLabel.Location = new System.Drawing.Point(9, 28);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(111, 13);
        this.idLabel.TabIndex = 60;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // idTextBox
        // 
        this.idTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.idTextBox.Location = new System.Drawing.Point(123, 25);
        this.idTextBox.Name = "id";
        this.idTextBox.Size = new System.Drawing.Size(392, 20);
        this.idTextBox.TabIndex = 0;
        // 
        // generalProcessTab
        // 
        this.generalProcessTab.Controls.Add(this.processCausePhraseButton);
        this.generalProcessTab.Controls.Add(this.groupBox3);
        this.generalProcessTab.Controls.Add(this.groupBox2);
        this.generalProcessTab.Controls.Add(this.processDescriptionPhraseButton);
        this.generalProcessTab.Controls.Add(this.label8);
        this.generalProcessTab.Controls.Add(this.processCauses);
        this.generalProcessTab.Controls.Add(this.label7);
        this.generalProcessTab.Controls.Add(this.processDescription);
        this.generalProcessTab.Controls.Add(this.button8);
        this.generalProcessTab.Controls.Add(this.label16);
        this.generalProcessTab.Controls.Add(this.processId);
        this.generalProcessTab.Location = new System.Drawing.Point(4, 22);
        this.generalProcessTab.Name = "generalProcessTab";
        this.generalProcessTab.Size = new System.Drawing.Size(533, 309);
        this.generalProcessTab.TabIndex = 3;
        this.generalProcessTab.Text = "General";
        this.generalProcessTab.UseVisualStyleBackColor = true;
        // 
        // processCausePhraseButton
        // 
        this.processCausePhraseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.processCausePhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.processCausePhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.processCausePhraseButton.FlatAppearance.BorderSize = 0;
        this.processCausePhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.processCausePhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.processCausePhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.processCausePhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.processCausePhraseButton.ImageIndex = 6;
        this.processCausePhraseButton.ImageList = this.buttonImageList;
        this.processCausePhraseButton.Location = new System.Drawing.Point(489, 93);
        this.processCausePhraseButton.Margin = new System.Windows.Forms.Padding(0);
        this.processCausePhraseButton.Name = "processCausePhraseButton";
        this.processCausePhraseButton.Size = new System.Drawing.Size(22, 21);
        this.processCausePhraseButton.TabIndex = 5;
        this.processCausePhraseButton.UseVisualStyleBackColor = true;
        this.processCausePhraseButton.Click += new System.EventHandler(this.processCausePhraseButton_Click);
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.processDetRes);
        this.groupBox3.Controls.Add(this.label12);
        this.groupBox3.Controls.Add(this.processSevRes);
        this.groupBox3.Controls.Add(this.label13);
        this.groupBox3.Controls.Add(this.label14);
        this.groupBox3.Controls.Add(this.processOccRes);
        this.groupBox3.Location = new System.Drawing.Point(22, 213);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(489, 88);
        this.groupBox3.TabIndex = 141;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Action Results";
        // 
        // processDetRes
        // 
        this.processDetRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processDetRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.processDetRes.FormattingEnabled = true;
        this.processDetRes.Location = new System.Drawing.Point(122, 62);
        this.processDetRes.MaxDropDownItems = 16;
        this.processDetRes.Name = "processDetRes";
        this.processDetRes.Size = new System.Drawing.Size(322, 21);
        this.processDetRes.TabIndex = 2;
        this.processDetRes.SelectedIndexChanged += new System.EventHandler(this.processDetRes_SelectedIndexChanged);
        // 
        // label12
        // 
        this.label12.Location = new System.Drawing.Point(26, 66);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(93, 13);
        this.label12.TabIndex = 139;
        this.label12.Text = "Detection:";
        this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // processSevRes
        // 
        this.processSevRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processSevRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.processSevRes.FormattingEnabled = true;
        this.processSevRes.Location = new System.Drawing.Point(122, 16);
        this.processSevRes.MaxDropDownItems = 16;
        this.processSevRes.Name = "processSevRes";
        this.processSevRes.Size = new System.Drawing.Size(322, 21);
        this.processSevRes.TabIndex = 0;
        this.processSevRes.SelectedIndexChanged += new System.EventHandler(this.processSevRes_SelectedIndexChanged);
        // 
        // label13
        // 
        this.label13.Location = new System.Drawing.Point(26, 20);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(93, 13);
        this.label13.TabIndex = 135;
        this.label13.Text = "Severity:";
        this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // label14
        // 
        this.label14.Location = new System.Drawing.Point(26, 42);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(93, 13);
        this.label14.TabIndex = 137;
        this.label14.Text = "Occurrence:";
        this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // processOccRes
        // 
        this.processOccRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processOccRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.processOccRes.FormattingEnabled = true;
        this.processOccRes.Location = new System.Drawing.Point(122, 39);
        this.processOccRes.MaxDropDownItems = 16;
        this.processOccRes.Name = "processOccRes";
        this.processOccRes.Size = new System.Drawing.Size(322, 21);
        this.processOccRes.TabIndex = 1;
        this.processOccRes.SelectedIndexChanged += new System.EventHandler(this.processOccRes_SelectedIndexChanged);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.processDet);
        this.groupBox2.Controls.Add(this.label11);
        this.groupBox2.Controls.Add(this.processSev);
        this.groupBox2.Controls.Add(this.label9);
        this.groupBox2.Controls.Add(this.label10);
        this.groupBox2.Controls.Add(this.processOcc);
        this.groupBox2.Location = new System.Drawing.Point(22, 120);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(489, 88);
        this.groupBox2.TabIndex = 140;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Ranking";
        // 
        // processDet
        // 
        this.processDet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processDet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.processDet.FormattingEnabled = true;
        this.processDet.Location = new System.Drawing.Point(122, 63);
        this.processDet.MaxDropDownItems = 16;
        this.processDet.Name = "processDet";
        this.processDet.Size = new System.Drawing.Size(322, 21);
        this.processDet.TabIndex = 2;
        this.processDet.SelectedIndexChanged += new System.EventHandler(this.processDet_SelectedIndexChanged);
        // 
        // label11
        // 
        this.label11.Location = new System.Drawing.Point(26, 66);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(93, 13);
        this.label11.TabIndex = 139;
        this.label11.Text = "Detection:";
        this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // processSev
        // 
        this.processSev.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processSev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.processSev.FormattingEnabled = true;
        this.processSev.Location = new System.Drawing.Point(122, 16);
        this.processSev.MaxDropDownItems = 16;
        this.processSev.Name = "processSev";
        this.processSev.Size = new System.Drawing.Size(322, 21);
        this.processSev.TabIndex = 0;
        this.processSev.SelectedIndexChanged += new System.EventHandler(this.processSev_SelectedIndexChanged);
        // 
        // label9
        // 
        this.label9.Location = new System.Drawing.Point(26, 20);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(93, 13);
        this.label9.TabIndex = 135;
        this.label9.Text = "Severity:";
        this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // label10
        // 
        this.label10.Location = new System.Drawing.Point(26, 42);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(93, 13);
        this.label10.TabIndex = 137;
        this.label10.Text = "Occurrence:";
        this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // processOcc
        // 
        this.processOcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processOcc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.processOcc.FormattingEnabled = true;
        this.processOcc.Location = new System.Drawing.Point(122, 39);
        this.processOcc.MaxDropDownItems = 16;
        this.processOcc.Name = "processOcc";
        this.processOcc.Size = new System.Drawing.Size(322, 21);
        this.processOcc.TabIndex = 1;
        this.processOcc.SelectedIndexChanged += new System.EventHandler(this.processOcc_SelectedIndexChanged);
        // 
        // processDescriptionPhraseButton
        // 
        this.processDescriptionPhraseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.processDescriptionPhraseButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.processDescriptionPhraseButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.processDescriptionPhraseButton.FlatAppearance.BorderSize = 0;
        this.processDescriptionPhraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.processDescriptionPhraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.processDescriptionPhraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.processDescriptionPhraseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.processDescriptionPhraseButton.ImageIndex = 6;
        this.processDescriptionPhraseButton.ImageList = this.buttonImageList;
        this.processDescriptionPhraseButton.Location = new System.Drawing.Point(489, 43);
        this.processDescriptionPhraseButton.Margin = new System.Windows.Forms.Padding(0);
        this.processDescriptionPhraseButton.Name = "processDescriptionPhraseButton";
        this.processDescriptionPhraseButton.Size = new System.Drawing.Size(22, 21);
        this.processDescriptionPhraseButton.TabIndex = 2;
        this.processDescriptionPhraseButton.UseVisualStyleBackColor = true;
        this.processDescriptionPhraseButton.Click += new System.EventHandler(this.processDescriptionPhraseButton_Click);
        // 
        // label8
        // 
        this.label8.Location = new System.Drawing.Point(5, 97);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(111, 13);
        this.label8.TabIndex = 97;
        this.label8.Text = "Causes:";
        this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // processCauses
        // 
        this.processCauses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processCauses.Location = new System.Drawing.Point(119, 94);
        this.processCauses.Name = "processCauses";
        this.processCauses.Size = new System.Drawing.Size(367, 20);
        this.processCauses.TabIndex = 4;
        this.processCauses.Enter += new System.EventHandler(this.processDescription_Enter);
        // 
        // label7
        // 
        this.label7.Location = new System.Drawing.Point(5, 47);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(111, 13);
        this.label7.TabIndex = 95;
        this.label7.Text = "Description:";
        this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // processDescription
        // 
        this.processDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processDescription.Location = new System.Drawing.Point(119, 44);
        this.processDescription.Multiline = true;
        this.processDescription.Name = "processDescription";
        this.processDescription.Size = new System.Drawing.Size(367, 44);
        this.processDescription.TabIndex = 1;
        this.processDescription.Enter += new System.EventHandler(this.processDescription_Enter);
        // 
        // button8
        // 
        this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.button8.Cursor = System.Windows.Forms.Cursors.Default;
        this.button8.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.button8.FlatAppearance.BorderSize = 0;
        this.button8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.button8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button8.ForeColor = System.Drawing.SystemColors.ControlText;
        this.button8.ImageIndex = 6;
        this.button8.Location = new System.Drawing.Point(489, 58);
        this.button8.Margin = new System.Windows.Forms.Padding(0);
        this.button8.Name = "button8";
        this.button8.Size = new System.Drawing.Size(22, 21);
        this.button8.TabIndex = 3;
        this.button8.UseVisualStyleBackColor = true;
        // 
        // label16
        // 
        this.label16.Location = new System.Drawing.Point(3, 21);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(113, 13);
        this.label16.TabIndex = 85;
        this.label16.Text = "ID:";
        this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // processId
        // 
        this.processId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.processId.Location = new System.Drawing.Point(119, 18);
        this.processId.Name = "processId";
        this.processId.Size = new System.Drawing.Size(392, 20);
        this.processId.TabIndex = 0;
        // 
        // generalCommercialTab
        // 
        this.generalCommercialTab.AutoScroll = true;
        this.generalCommercialTab.Controls.Add(this.caRateUnit);
        this.generalCommercialTab.Controls.Add(this.caRateLabel);
        this.generalCommercialTab.Controls.Add(this.caRate);
        this.generalCommercialTab.Controls.Add(this.caEffectCombo);
        this.generalCommercialTab.Controls.Add(this.caEffectLab);
        this.generalCommercialTab.Controls.Add(this.caInactive);
        this.generalCommercialTab.Controls.Add(this.caFunctionCombo);
        this.generalCommercialTab.Controls.Add(this.caFunctionLab);
        this.generalCommercialTab.Controls.Add(this.caDescriptionCombo);
        this.generalCommercialTab.Controls.Add(this.caApportionmentLabel);
        this.generalCommercialTab.Controls.Add(this.caApportionment);
        this.generalCommercialTab.Controls.Add(this.caDescriptionLabel);
        this.generalCommercialTab.Controls.Add(this.caDescriptionTextBox);
        this.generalCommercialTab.Controls.Add(this.caIdLabel);
        this.generalCommercialTab.Controls.Add(this.caId);
        this.generalCommercialTab.Location = new System.Drawing.Point(4, 22);
        this.generalCommercialTab.Name = "generalCommercialTab";
        this.generalCommercialTab.Size = new System.Drawing.Size(533, 309);
        this.generalCommercialTab.TabIndex = 6;
        this.generalCommercialTab.Text = "General";
        this.generalCommercialTab.UseVisualStyleBackColor = true;
        // 
        // caRateLabel
        // 
        this.caRateLabel.Location = new System.Drawing.Point(331, 17);
        this.caRateLabel.Name = "caRateLabel";
        this.caRateLabel.Size = new System.Drawing.Size(99, 13);
        this.caRateLabel.TabIndex = 140;
        this.caRateLabel.Text = "Failure rate:";
        this.caRateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // caRate
        // 
        this.caRate.Location = new System.Drawing.Point(433, 14);
        this.caRate.Name = "caRate";
        this.caRate.Size = new System.Drawing.Size(58, 20);
        this.caRate.TabIndex = 141;
        // 
        // caEffectCombo
        // 
        this.caEffectCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.caEffectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.caEffectCombo.FormattingEnabled = true;
        this.caEffectCombo.Location = new System.Drawing.Point(152, 83);
        this.caEffectCombo.MaxDropDownItems = 16;
        this.caEffectCombo.Name = "caEffectCombo";
        this.caEffectCombo.Size = new System.Drawing.Size(339, 21);
        this.caEffectCombo.TabIndex = 5;
        // 
        // caEffectLab
        // 
        this.caEffectLab.Location = new System.Drawing.Point(6, 86);
        this.caEffectLab.Name = "caEffectLab";
        this.caEffectLab.Size = new System.Drawing.Size(143, 13);
        this.caEffectLab.TabIndex = 139;
        this.caEffectLab.Text = "Effect:";
        this.caEffectLab.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // caInactive
        // 
        this.caInactive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.caInactive.Location = new System.Drawing.Point(152, 37);
        this.caInactive.Name = "caInactive";
        this.caInactive.Size = new System.Drawing.Size(339, 20);
        this.caInactive.TabIndex = 3;
        // 
        // caFunctionCombo
        // 
        this.caFunctionCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.caFunctionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.caFunctionCombo.FormattingEnabled = true;
        this.caFunctionCombo.Location = new System.Drawing.Point(152, 60);
        this.caFunctionCombo.MaxDropDownItems = 16;
        this.caFunctionCombo.Name = "caFunctionCombo";
        this.caFunctionCombo.Size = new System.Drawing.Size(339, 21);
        this.caFunctionCombo.TabIndex = 4;
        // 
        // caFunctionLab
        // 
        this.caFunctionLab.Location = new System.Drawing.Point(6, 63);
        this.caFunctionLab.Name = "caFunctionLab";
        this.caFunctionLab.Size = new System.Drawing.Size(143, 13);
        this.caFunctionLab.TabIndex = 136;
        this.caFunctionLab.Text = "Function:";
        this.caFunctionLab.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // caDescriptionCombo
        // 
        this.caDescriptionCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.caDescriptionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.caDescriptionCombo.FormattingEnabled = true;
        this.caDescriptionCombo.Location = new System.Drawing.Point(152, 37);
        this.caDescriptionCombo.MaxDropDownItems = 16;
        this.caDescriptionCombo.Name = "caDescriptionCombo";
        this.caDescriptionCombo.Size = new System.Drawing.Size(339, 21);
        this.caDescriptionCombo.TabIndex = 134;
        this.caDescriptionCombo.SelectedIndexChanged += new System.EventHandler(this.caDescriptionCombo_SelectedIndexChanged);
        // 
        // caApportionmentLabel
        // 
        this.caApportionmentLabel.Location = new System.Drawing.Point(331, 17);
        this.caApportionmentLabel.Name = "caApportionmentLabel";
        this.caApportionmentLabel.Size = new System.Drawing.Size(99, 13);
        this.caApportionmentLabel.TabIndex = 1;
        this.caApportionmentLabel.Text = "Apportionment (%):";
        this.caApportionmentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // caApportionment
        // 
        this.caApportionment.Location = new System.Drawing.Point(433, 14);
        this.caApportionment.Name = "caApportionment";
        this.caApportionment.Size = new System.Drawing.Size(58, 20);
        this.caApportionment.TabIndex = 2;
        // 
        // caDescriptionLabel
        // 
        this.caDescriptionLabel.Location = new System.Drawing.Point(9, 40);
        this.caDescriptionLabel.Name = "caDescriptionLabel";
        this.caDescriptionLabel.Size = new System.Drawing.Size(140, 13);
        this.caDescriptionLabel.TabIndex = 81;
        this.caDescriptionLabel.Text = "Description:";
        this.caDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // caDescriptionTextBox
        // 
        this.caDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.caDescriptionTextBox.Location = new System.Drawing.Point(152, 37);
        this.caDescriptionTextBox.Multiline = true;
        this.caDescriptionTextBox.Name = "caDescriptionTextBox";
        this.caDescriptionTextBox.ReadOnly = true;
        this.caDescriptionTextBox.Size = new System.Drawing.Size(339, 44);
        this.caDescriptionTextBox.TabIndex = 79;
        // 
        // caIdLabel
        // 
        this.caIdLabel.Location = new System.Drawing.Point(6, 17);
        this.caIdLabel.Name = "caIdLabel";
        this.caIdLabel.Size = new System.Drawing.Size(143, 13);
        this.caIdLabel.TabIndex = 80;
        this.caIdLabel.Text = "ID:";
        this.caIdLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // caId
        // 
        this.caId.Location = new System.Drawing.Point(152, 14);
        this.caId.Name = "caId";
        this.caId.Size = new System.Drawing.Size(173, 20);
        this.caId.TabIndex = 0;
        // 
        // effectsTab
        // 
        this.effectsTab.Controls.Add(this.gotoHigherEffectButton);
        this.effectsTab.Controls.Add(this.betaEffectButton);
        this.effectsTab.Controls.Add(this.goToEffectButton);
        this.effectsTab.Controls.Add(this.deleteEffectButton);
        this.effectsTab.Controls.Add(this.addEffectButton);
        this.effectsTab.Controls.Add(this.label17);
        this.effectsTab.Controls.Add(this.higherLevelEffects);
        this.effectsTab.Controls.Add(this.label15);
        this.effectsTab.Controls.Add(this.immediateEffects);
        this.effectsTab.Location = new System.Drawing.Point(4, 22);
        this.effectsTab.Name = "effectsTab";
        this.effectsTab.Size = new System.Drawing.Size(533, 309);
        this.effectsTab.TabIndex = 2;
        this.effectsTab.Text = "Effects";
        this.effectsTab.UseVisualStyleBackColor = true;
        // 
        // gotoHigherEffectButton
        // 
        this.gotoHigherEffectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.gotoHigherEffectButton.Location = new System.Drawing.Point(17, 283);
        this.gotoHigherEffectButton.Name = "gotoHigherEffectButton";
        this.gotoHigherEffectButton.Size = new System.Drawing.Size(75, 23);
        this.gotoHigherEffectButton.TabIndex = 6;
        this.gotoHigherEffectButton.Text = "Go To";
        this.gotoHigherEffectButton.UseVisualStyleBackColor = true;
        this.gotoHigherEffectButton.Click += new System.EventHandler(this.gotoHigherEffectButton_Click);
        // 
        // betaEffectButton
        // 
        this.betaEffectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.betaEffectButton.Location = new System.Drawing.Point(179, 130);
        this.betaEffectButton.Name = "betaEffectButton";
        this.betaEffectButton.Size = new System.Drawing.Size(75, 23);
        this.betaEffectButton.TabIndex = 3;
        this.betaEffectButton.Text = "Beta...";
        this.betaEffectButton.UseVisualStyleBackColor = true;
        this.betaEffectButton.Click += new System.EventHandler(this.betaEffectButton_Click);
        // 
        // goToEffectButton
        // 
        this.goToEffectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.goToEffectButton.Location = new System.Drawing.Point(260, 130);
        this.goToEffectButton.Name = "goToEffectButton";
        this.goToEffectButton.Size = new System.Drawing.Size(75, 23);
        this.goToEffectButton.TabIndex = 4;
        this.goToEffectButton.Text = "Go To";
        this.goToEffectButton.UseVisualStyleBackColor = true;
        this.goToEffectButton.Click += new System.EventHandler(this.goToEffectButton_Click);
        // 
        // deleteEffectButton
        // 
        this.deleteEffectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.deleteEffectButton.Location = new System.Drawing.Point(98, 130);
        this.deleteEffectButton.Name = "deleteEffectButton";
        this.deleteEffectButton.Size = new System.Drawing.Size(75, 23);
        this.deleteEffectButton.TabIndex = 2;
        this.deleteEffectButton.Text = "Delete";
        this.deleteEffectButton.UseVisualStyleBackColor = true;
        this.deleteEffectButton.Click += new System.EventHandler(this.deleteEffectButton_Click);
        // 
        // addEffectButton
        // 
        this.addEffectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.addEffectButton.Location = new System.Drawing.Point(17, 130);
        this.addEffectButton.Name = "addEffectButton";
        this.addEffectButton.Size = new System.Drawing.Size(75, 23);
        this.addEffectButton.TabIndex = 1;
        this.addEffectButton.Text = "Add...";
        this.addEffectButton.UseVisualStyleBackColor = true;
        this.addEffectButton.Click += new System.EventHandler(this.addEffectButton_Click);
        // 
        // label17
        // 
        this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.label17.AutoSize = true;
        this.label17.Location = new System.Drawing.Point(14, 165);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(66, 13);
        this.label17.TabIndex = 137;
        this.label17.Text = "Higher level:";
        // 
        // higherLevelEffects
        // 
        this.higherLevelEffects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.higherLevelEffects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.higherIdColumn,
            this.higherDescriptionColumn});
        this.higherLevelEffects.FullRowSelect = true;
        this.higherLevelEffects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.higherLevelEffects.Location = new System.Drawing.Point(17, 181);
        this.higherLevelEffects.MultiSelect = false;
        this.higherLevelEffects.Name = "higherLevelEffects";
        this.higherLevelEffects.Size = new System.Drawing.Size(498, 100);
        this.higherLevelEffects.TabIndex = 5;
        this.higherLevelEffects.UseCompatibleStateImageBehavior = false;
        this.higherLevelEffects.View = System.Windows.Forms.View.Details;
        // 
        // higherIdColumn
        // 
        this.higherIdColumn.Text = "ID";
        this.higherIdColumn.Width = 80;
        // 
        // higherDescriptionColumn
        // 
        this.higherDescriptionColumn.Text = "Description";
        this.higherDescriptionColumn.Width = 400;
        // 
        // label15
        // 
        this.label15.AutoSize = true;
        this.label15.Location = new System.Drawing.Point(14, 12);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(58, 13);
        this.label15.TabIndex = 135;
        this.label15.Text = "Immediate:";
        // 
        // immediateEffects
        // 
        this.immediateEffects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.immediateEffects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.immediateIdColumn,
            this.immediateDescriptionColumn});
        this.immediateEffects.FullRowSelect = true;
        this.immediateEffects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.immediateEffects.HideSelection = false;
        this.immediateEffects.Location = new System.Drawing.Point(17, 28);
        this.immediateEffects.Name = "immediateEffects";
        this.immediateEffects.Size = new System.Drawing.Size(498, 100);
        this.immediateEffects.TabIndex = 0;
        this.immediateEffects.UseCompatibleStateImageBehavior = false;
        this.immediateEffects.View = System.Windows.Forms.View.Details;
        // 
        // immediateIdColumn
        // 
        this.immediateIdColumn.Text = "ID";
        this.immediateIdColumn.Width = 80;
        // 
        // immediateDescriptionColumn
        // 
        this.immediateDescriptionColumn.Text = "Description";
        this.immediateDescriptionColumn.Width = 400;
        // 
        // contributorsTab
        // 
        this.contributorsTab.Controls.Add(this.goToContributorButton);
        this.contributorsTab.Controls.Add(this.label3);
        this.contributorsTab.Controls.Add(this.contributorsList);
        this.contributorsTab.Location = new System.Drawing.Point(4, 22);
        this.contributorsTab.Name = "contributorsTab";
        this.contributorsTab.Size = new System.Drawing.Size(533, 309);
        this.contributorsTab.TabIndex = 5;
        this.contributorsTab.Text = "Contributors";
        this.contributorsTab.UseVisualStyleBackColor = true;
        // 
        // goToContributorButton
        // 
        this.goToContributorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.goToContributorButton.Location = new System.Drawing.Point(19, 269);
        this.goToContributorButton.Name = "goToContributorButton";
        this.goToContributorButton.Size = new System.Drawing.Size(153, 23);
        this.goToContributorButton.TabIndex = 1;
        this.goToContributorButton.Text = "Go to selected contributor";
        this.goToContributorButton.UseVisualStyleBackColor = true;
        this.goToContributorButton.Click += new System.EventHandler(this.goToContributorButton_Click);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(16, 23);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(66, 13);
        this.label3.TabIndex = 133;
        this.label3.Text = "Contributors:";
        // 
        // contributorsList
        // 
        this.contributorsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.contributorsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.contributorIdColumn,
            this.contributorDescriptionColumn});
        this.contributorsList.FullRowSelect = true;
        this.contributorsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.contributorsList.Location = new System.Drawing.Point(19, 39);
        this.contributorsList.MultiSelect = false;
        this.contributorsList.Name = "contributorsList";
        this.contributorsList.Size = new System.Drawing.Size(498, 224);
        this.contributorsList.TabIndex = 0;
        this.contributorsList.UseCompatibleStateImageBehavior = false;
        this.contributorsList.View = System.Windows.Forms.View.Details;
        // 
        // contributorIdColumn
        // 
        this.contributorIdColumn.Text = "ID";
        this.contributorIdColumn.Width = 80;
        // 
        // contributorDescriptionColumn
        // 
        this.contributorDescriptionColumn.Text = "Description";
        this.contributorDescriptionColumn.Width = 400;
        // 
        // textFieldsTab
        // 
        this.textFieldsTab.Controls.Add(this.textTabControl);
        this.textFieldsTab.Location = new System.Drawing.Point(4, 22);
        this.textFieldsTab.Name = "textFieldsTab";
        this.textFieldsTab.Size = new System.Drawing.Size(533, 309);
        this.textFieldsTab.TabIndex = 4;
        this.textFieldsTab.Text = "Text Fields";
        this.textFieldsTab.UseVisualStyleBackColor = true;
        // 
        // textTabControl
        // 
        this.textTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.textTabControl.Controls.Add(this.textGroup1);
        this.textTabControl.Location = new System.Drawing.Point(3, 3);
        this.textTabControl.Name = "textTabControl";
        this.textTabControl.SelectedIndex = 0;
        this.textTabControl.Size = new System.Drawing.Size(527, 303);
        this.textTabControl.TabIndex = 0;
        // 
        // textGroup1
        // 
        this.textGroup1.AutoScroll = true;
        this.textGroup1.Location = new System.Drawing.Point(4, 22);
        this.textGroup1.Name = "textGroup1";
        this.textGroup1.Padding = new System.Windows.Forms.Padding(3);
        this.textGroup1.Size = new System.Drawing.Size(519, 277);
        this.textGroup1.TabIndex = 0;
        this.textGroup1.Text = "General";
        this.textGroup1.UseVisualStyleBackColor = true;
        // 
        // hyperlinkTab
        // 
        this.hyperlinkTab.Controls.Add(this.button1);
        this.hyperlinkTab.Controls.Add(this.button4);
        this.hyperlinkTab.Controls.Add(this.button3);
        this.hyperlinkTab.Controls.Add(this.label2);
        this.hyperlinkTab.Controls.Add(this.hyperlink);
        this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
        this.hyperlinkTab.Name = "hyperlinkTab";
        this.hyperlinkTab.Padding = new System.Windows.Forms.Padding(3);
        this.hyperlinkTab.Size = new System.Drawing.Size(533, 309);
        this.hyperlinkTab.TabIndex = 1;
        this.hyperlinkTab.Text = "Hyperlink";
        this.hyperlinkTab.UseVisualStyleBackColor = true;
        // 
        // button1
        // 
        this.button1.Location = new System.Drawing.Point(110, 234);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(165, 24);
        this.button1.TabIndex = 3;
        this.button1.Text = "Activate Hyperlink...";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // button4
        // 
        this.button4.Location = new System.Drawing.Point(110, 160);
        this.button4.Name = "button4";
        this.button4.Size = new System.Drawing.Size(165, 24);
        this.button4.TabIndex = 2;
        this.button4.Text = "Browse for web page...";
        this.button4.UseVisualStyleBackColor = true;
        this.button4.Click += new System.EventHandler(this.button4_Click);
        // 
        // button3
        // 
        this.button3.Location = new System.Drawing.Point(110, 130);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(165, 24);
        this.button3.TabIndex = 1;
        this.button3.Text = "Browse for file...";
        this.button3.UseVisualStyleBackColor = true;
        this.button3.Click += new System.EventHandler(this.button3_Click);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(18, 56);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(89, 13);
        this.label2.TabIndex = 46;
        this.label2.Text = "Hyperlink:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // hyperlink
        // 
        this.hyperlink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.hyperlink.Location = new System.Drawing.Point(110, 53);
        this.hyperlink.Multiline = true;
        this.hyperlink.Name = "hyperlink";
        this.hyperlink.Size = new System.Drawing.Size(382, 72);
        this.hyperlink.TabIndex = 0;
        // 
        // iso26262Tab
        // 
        this.iso26262Tab.Controls.Add(this.isoNotSafeFailuresGroupBox);
        this.iso26262Tab.Controls.Add(this.isoNotSafetyRelated);
        this.iso26262Tab.Controls.Add(this.isoSafeFailurePcentLabel);
        this.iso26262Tab.Controls.Add(this.isoSafeFailurePcent);
        this.iso26262Tab.Location = new System.Drawing.Point(4, 22);
        this.iso26262Tab.Name = "iso26262Tab";
        this.iso26262Tab.Size = new System.Drawing.Size(533, 309);
        this.iso26262Tab.TabIndex = 7;
        this.iso26262Tab.Text = "ISO 26262";
        this.iso26262Tab.UseVisualStyleBackColor = true;
        // 
        // isoNotSafeFailuresGroupBox
        // 
        this.isoNotSafeFailuresGroupBox.Controls.Add(this.isoMPFGroupBox);
        this.isoNotSafeFailuresGroupBox.Controls.Add(this.isoFMCRFPcentLabel);
        this.isoNotSafeFailuresGroupBox.Controls.Add(this.isoFMCRFPcent);
        this.isoNotSafeFailuresGroupBox.Controls.Add(this.isoSafetyMechanism);
        this.isoNotSafeFailuresGroupBox.Controls.Add(this.isoPSVGPcentLabel);
        this.isoNotSafeFailuresGroupBox.Controls.Add(this.isoPSVGPcent);
        this.isoNotSafeFailuresGroupBox.Location = new System.Drawing.Point(28, 82);
        this.isoNotSafeFailuresGroupBox.Name = "isoNotSafeFailuresGroupBox";
        this.isoNotSafeFailuresGroupBox.Size = new System.Drawing.Size(468, 202);
        this.isoNotSafeFailuresGroupBox.TabIndex = 2;
        this.isoNotSafeFailuresGroupBox.TabStop = false;
        this.isoNotSafeFailuresGroupBox.Text = "Not safe failures";
        // 
        // isoMPFGroupBox
        // 
        this.isoMPFGroupBox.Controls.Add(this.isoPerceivedPcent);
        this.isoMPFGroupBox.Controls.Add(this.isoFMCMPFPcent);
        this.isoMPFGroupBox.Controls.Add(this.isoPerceivedPcentLabel);
        this.isoMPFGroupBox.Controls.Add(this.isoFMCMPFPcentLabel);
        this.isoMPFGroupBox.Location = new System.Drawing.Point(87, 116);
        this.isoMPFGroupBox.Name = "isoMPFGroupBox";
        this.isoMPFGroupBox.Size = new System.Drawing.Size(267, 72);
        this.isoMPFGroupBox.TabIndex = 20;
        this.isoMPFGroupBox.TabStop = false;
        this.isoMPFGroupBox.Text = "Multiple Point Faults";
        // 
        // isoPerceivedPcent
        // 
        this.isoPerceivedPcent.Location = new System.Drawing.Point(149, 45);
        this.isoPerceivedPcent.Name = "isoPerceivedPcent";
        this.isoPerceivedPcent.Size = new System.Drawing.Size(58, 20);
        this.isoPerceivedPcent.TabIndex = 1;
        // 
        // isoFMCMPFPcent
        // 
        this.isoFMCMPFPcent.Location = new System.Drawing.Point(149, 19);
        this.isoFMCMPFPcent.Name = "isoFMCMPFPcent";
        this.isoFMCMPFPcent.Size = new System.Drawing.Size(58, 20);
        this.isoFMCMPFPcent.TabIndex = 0;
        // 
        // isoPerceivedPcentLabel
        // 
        this.isoPerceivedPcentLabel.Location = new System.Drawing.Point(10, 48);
        this.isoPerceivedPcentLabel.Name = "isoPerceivedPcentLabel";
        this.isoPerceivedPcentLabel.Size = new System.Drawing.Size(137, 13);
        this.isoPerceivedPcentLabel.TabIndex = 13;
        this.isoPerceivedPcentLabel.Text = "Perceived (%):";
        this.isoPerceivedPcentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isoFMCMPFPcentLabel
        // 
        this.isoFMCMPFPcentLabel.Location = new System.Drawing.Point(7, 22);
        this.isoFMCMPFPcentLabel.Name = "isoFMCMPFPcentLabel";
        this.isoFMCMPFPcentLabel.Size = new System.Drawing.Size(140, 13);
        this.isoFMCMPFPcentLabel.TabIndex = 11;
        this.isoFMCMPFPcentLabel.Text = "Detected (%):";
        this.isoFMCMPFPcentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isoFMCRFPcentLabel
        // 
        this.isoFMCRFPcentLabel.Location = new System.Drawing.Point(7, 85);
        this.isoFMCRFPcentLabel.Name = "isoFMCRFPcentLabel";
        this.isoFMCRFPcentLabel.Size = new System.Drawing.Size(227, 13);
        this.isoFMCRFPcentLabel.TabIndex = 19;
        this.isoFMCRFPcentLabel.Text = "Prevention by safety mechanism (%):";
        this.isoFMCRFPcentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isoFMCRFPcent
        // 
        this.isoFMCRFPcent.Location = new System.Drawing.Point(236, 82);
        this.isoFMCRFPcent.Name = "isoFMCRFPcent";
        this.isoFMCRFPcent.Size = new System.Drawing.Size(58, 20);
        this.isoFMCRFPcent.TabIndex = 2;
        this.isoFMCRFPcent.TextChanged += new System.EventHandler(this.isoFMCRFPcent_TextChanged);
        // 
        // isoSafetyMechanism
        // 
        this.isoSafetyMechanism.AutoSize = true;
        this.isoSafetyMechanism.Location = new System.Drawing.Point(236, 59);
        this.isoSafetyMechanism.Name = "isoSafetyMechanism";
        this.isoSafetyMechanism.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.isoSafetyMechanism.Size = new System.Drawing.Size(152, 17);
        this.isoSafetyMechanism.TabIndex = 1;
        this.isoSafetyMechanism.Text = "Safety mechanism in place";
        this.isoSafetyMechanism.UseVisualStyleBackColor = true;
        this.isoSafetyMechanism.CheckedChanged += new System.EventHandler(this.isoSafetyMechanism_CheckedChanged);
        // 
        // isoPSVGPcentLabel
        // 
        this.isoPSVGPcentLabel.Location = new System.Drawing.Point(56, 36);
        this.isoPSVGPcentLabel.Name = "isoPSVGPcentLabel";
        this.isoPSVGPcentLabel.Size = new System.Drawing.Size(178, 13);
        this.isoPSVGPcentLabel.TabIndex = 18;
        this.isoPSVGPcentLabel.Text = "Potential to violate safety goal (%):";
        this.isoPSVGPcentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isoPSVGPcent
        // 
        this.isoPSVGPcent.Location = new System.Drawing.Point(236, 33);
        this.isoPSVGPcent.Name = "isoPSVGPcent";
        this.isoPSVGPcent.Size = new System.Drawing.Size(58, 20);
        this.isoPSVGPcent.TabIndex = 0;
        this.isoPSVGPcent.TextChanged += new System.EventHandler(this.isoPSVGPcent_TextChanged);
        // 
        // isoNotSafetyRelated
        // 
        this.isoNotSafetyRelated.AutoSize = true;
        this.isoNotSafetyRelated.Location = new System.Drawing.Point(264, 26);
        this.isoNotSafetyRelated.Name = "isoNotSafetyRelated";
        this.isoNotSafetyRelated.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.isoNotSafetyRelated.Size = new System.Drawing.Size(109, 17);
        this.isoNotSafetyRelated.TabIndex = 0;
        this.isoNotSafetyRelated.Text = "Not safety related";
        this.isoNotSafetyRelated.UseVisualStyleBackColor = true;
        this.isoNotSafetyRelated.CheckedChanged += new System.EventHandler(this.isoNotSafetyRelated_CheckedChanged);
        // 
        // isoSafeFailurePcentLabel
        // 
        this.isoSafeFailurePcentLabel.Location = new System.Drawing.Point(87, 52);
        this.isoSafeFailurePcentLabel.Name = "isoSafeFailurePcentLabel";
        this.isoSafeFailurePcentLabel.Size = new System.Drawing.Size(175, 13);
        this.isoSafeFailurePcentLabel.TabIndex = 4;
        this.isoSafeFailurePcentLabel.Text = "Safe failure (%):";
        this.isoSafeFailurePcentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isoSafeFailurePcent
        // 
        this.isoSafeFailurePcent.Location = new System.Drawing.Point(264, 49);
        this.isoSafeFailurePcent.Name = "isoSafeFailurePcent";
        this.isoSafeFailurePcent.Size = new System.Drawing.Size(58, 20);
        this.isoSafeFailurePcent.TabIndex = 1;
        this.isoSafeFailurePcent.TextChanged += new System.EventHandler(this.isoSafeFailurePcent_TextChanged);
        // 
        // isolationTab
        // 
        this.isolationTab.Controls.Add(this.isolationGroupBox);
        this.isolationTab.Location = new System.Drawing.Point(4, 22);
        this.isolationTab.Name = "isolationTab";
        this.isolationTab.Size = new System.Drawing.Size(533, 309);
        this.isolationTab.TabIndex = 8;
        this.isolationTab.Text = "Isolation";
        this.isolationTab.UseVisualStyleBackColor = true;
        // 
        // isolationGroupBox
        // 
        this.isolationGroupBox.Controls.Add(this.isolationSafeGroupBox);
        this.isolationGroupBox.Controls.Add(this.isolationDangerousGroupBox);
        this.isolationGroupBox.Location = new System.Drawing.Point(40, 21);
        this.isolationGroupBox.Name = "isolationGroupBox";
        this.isolationGroupBox.Size = new System.Drawing.Size(449, 270);
        this.isolationGroupBox.TabIndex = 0;
        this.isolationGroupBox.TabStop = false;
        this.isolationGroupBox.Text = "Detected failure isolation parameters";
        // 
        // isolationSafeGroupBox
        // 
        this.isolationSafeGroupBox.Controls.Add(this.isolationSafe3);
        this.isolationSafeGroupBox.Controls.Add(this.isolationSafeLabel3);
        this.isolationSafeGroupBox.Controls.Add(this.isolationSafe2);
        this.isolationSafeGroupBox.Controls.Add(this.isolationSafeLabel2);
        this.isolationSafeGroupBox.Controls.Add(this.isolationSafe1);
        this.isolationSafeGroupBox.Controls.Add(this.isolationSafeLabel1);
        this.isolationSafeGroupBox.Location = new System.Drawing.Point(28, 144);
        this.isolationSafeGroupBox.Name = "isolationSafeGroupBox";
        this.isolationSafeGroupBox.Size = new System.Drawing.Size(389, 110);
        this.isolationSafeGroupBox.TabIndex = 1;
        this.isolationSafeGroupBox.TabStop = false;
        this.isolationSafeGroupBox.Text = "Safe failures";
        // 
        // isolationSafe3
        // 
        this.isolationSafe3.Location = new System.Drawing.Point(268, 79);
        this.isolationSafe3.Name = "isolationSafe3";
        this.isolationSafe3.Size = new System.Drawing.Size(58, 20);
        this.isolationSafe3.TabIndex = 2;
        // 
        // isolationSafeLabel3
        // 
        this.isolationSafeLabel3.Location = new System.Drawing.Point(19, 82);
        this.isolationSafeLabel3.Name = "isolationSafeLabel3";
        this.isolationSafeLabel3.Size = new System.Drawing.Size(247, 13);
        this.isolationSafeLabel3.TabIndex = 4;
        this.isolationSafeLabel3.Text = "Isolation to 3 or more replaceable units (%):";
        this.isolationSafeLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isolationSafe2
        // 
        this.isolationSafe2.Location = new System.Drawing.Point(268, 53);
        this.isolationSafe2.Name = "isolationSafe2";
        this.isolationSafe2.Size = new System.Drawing.Size(58, 20);
        this.isolationSafe2.TabIndex = 1;
        this.isolationSafe2.Leave += new System.EventHandler(this.isolationSafe2_Leave);
        // 
        // isolationSafeLabel2
        // 
        this.isolationSafeLabel2.Location = new System.Drawing.Point(19, 56);
        this.isolationSafeLabel2.Name = "isolationSafeLabel2";
        this.isolationSafeLabel2.Size = new System.Drawing.Size(247, 13);
        this.isolationSafeLabel2.TabIndex = 2;
        this.isolationSafeLabel2.Text = "Isolation to 2 replaceable units (%):";
        this.isolationSafeLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isolationSafe1
        // 
        this.isolationSafe1.Location = new System.Drawing.Point(268, 27);
        this.isolationSafe1.Name = "isolationSafe1";
        this.isolationSafe1.Size = new System.Drawing.Size(58, 20);
        this.isolationSafe1.TabIndex = 0;
        this.isolationSafe1.Leave += new System.EventHandler(this.isolationSafe1_Leave);
        // 
        // isolationSafeLabel1
        // 
        this.isolationSafeLabel1.Location = new System.Drawing.Point(19, 30);
        this.isolationSafeLabel1.Name = "isolationSafeLabel1";
        this.isolationSafeLabel1.Size = new System.Drawing.Size(247, 13);
        this.isolationSafeLabel1.TabIndex = 0;
        this.isolationSafeLabel1.Text = "Isolation to 1 replaceable unit (%):";
        this.isolationSafeLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isolationDangerousGroupBox
        // 
        this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerous3);
        this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerousLabel3);
        this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerous2);
        this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerousLabel2);
        this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerous1);
        this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerousLabel1);
        this.isolationDangerousGroupBox.Location = new System.Drawing.Point(28, 30);
        this.isolationDangerousGroupBox.Name = "isolationDangerousGroupBox";
        this.isolationDangerousGroupBox.Size = new System.Drawing.Size(389, 110);
        this.isolationDangerousGroupBox.TabIndex = 0;
        this.isolationDangerousGroupBox.TabStop = false;
        this.isolationDangerousGroupBox.Text = "Dangerous failures";
        // 
        // isolationDangerous3
        // 
        this.isolationDangerous3.Location = new System.Drawing.Point(268, 79);
        this.isolationDangerous3.Name = "isolationDangerous3";
        this.isolationDangerous3.Size = new System.Drawing.Size(58, 20);
        this.isolationDangerous3.TabIndex = 2;
        // 
        // isolationDangerousLabel3
        // 
        this.isolationDangerousLabel3.Location = new System.Drawing.Point(19, 82);
        this.isolationDangerousLabel3.Name = "isolationDangerousLabel3";
        this.isolationDangerousLabel3.Size = new System.Drawing.Size(247, 13);
        this.isolationDangerousLabel3.TabIndex = 4;
        this.isolationDangerousLabel3.Text = "Isolation to 3 or more replaceable units (%):";
        this.isolationDangerousLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isolationDangerous2
        // 
        this.isolationDangerous2.Location = new System.Drawing.Point(268, 53);
        this.isolationDangerous2.Name = "isolationDangerous2";
        this.isolationDangerous2.Size = new System.Drawing.Size(58, 20);
        this.isolationDangerous2.TabIndex = 1;
        this.isolationDangerous2.Leave += new System.EventHandler(this.isolationDangerous2_Leave);
        // 
        // isolationDangerousLabel2
        // 
        this.isolationDangerousLabel2.Location = new System.Drawing.Point(19, 56);
        this.isolationDangerousLabel2.Name = "isolationDangerousLabel2";
        this.isolationDangerousLabel2.Size = new System.Drawing.Size(247, 13);
        this.isolationDangerousLabel2.TabIndex = 2;
        this.isolationDangerousLabel2.Text = "Isolation to 2 replaceable units (%):";
        this.isolationDangerousLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // isolationDangerous1
        // 
        this.isolationDangerous1.Location = new System.Drawing.Point(268, 27);
        this.isolationDangerous1.Name = "isolationDangerous1";
        this.isolationDangerous1.Size = new System.Drawing.Size(58, 20);
        this.isolationDangerous1.TabIndex = 0;
        this.isolationDangerous1.Leave += new System.EventHandler(this.isolationDangerous1_Leave);
        // 
        // isolationDangerousLabel1
        // 
        this.isolationDangerousLabel1.Location = new System.Drawing.Point(19, 30);
        this.isolationDangerousLabel1.Name = "isolationDangerousLabel1";
        this.isolationDangerousLabel1.Size = new System.Drawing.Size(247, 13);
        this.isolationDangerousLabel1.TabIndex = 0;
        this.isolationDangerousLabel1.Text = "Isolation to 1 replaceable unit (%):";
        this.isolationDangerousLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // nextButton
        // 
        this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.nextButton.Location = new System.Drawing.Point(11, 351);
        this.nextButton.Name = "nextButton";
        this.nextButton.Size = new System.Drawing.Size(75, 23);
        this.nextButton.TabIndex = 1;
        this.nextButton.Text = "Next";
        this.nextButton.UseVisualStyleBackColor = true;
        this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
        // 
        // button6
        // 
        this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.button6.Location = new System.Drawing.Point(92, 351);
        this.button6.Name = "button6";
        this.button6.Size = new System.Drawing.Size(100, 23);
        this.button6.TabIndex = 2;
        this.button6.Text = "Save Phrase";
        this.button6.UseVisualStyleBackColor = true;
        this.button6.Click += new System.EventHandler(this.button6_Click);
        // 
        // toolTip
        // 
        this.toolTip.ShowAlways = true;
        // 
        // caRateUnit
        // 
        this.caRateUnit.AutoSize = true;
        this.caRateUnit.Location = new System.Drawing.Point(495, 17);
        this.caRateUnit.Name = "caRateUnit";
        this.caRateUnit.Size = new System.Drawing.Size(26, 13);
        this.caRateUnit.TabIndex = 143;
        this.caRateUnit.Text = "Unit";
        // 
        // FMModeForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(563, 384);
        this.Controls.Add(this.button6);
        this.Controls.Add(this.nextButton);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.tabControl);
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FMModeForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Failure Mode Properties";
        this.HelpButtonClicked += new global::System.ComponentModel.CancelEventHandler(this.FMModeForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.FMModeForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FMModeForm_HelpRequested);
        this.tabControl.ResumeLayout(false);
        this.generalMilTab.ResumeLayout(false);
        this.generalMilTab.PerformLayout();
        this.dangerousGroupBox.ResumeLayout(false);
        this.dangerousGroupBox.PerformLayout();
        this.generalProcessTab.ResumeLayout(false);
        this.generalProcessTab.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.generalCommercialTab.ResumeLayout(false);
        this.generalCommercialTab.PerformLayout();
        this.effectsTab.ResumeLayout(false);
        this.effectsTab.PerformLayout();
        this.contributorsTab.ResumeLayout(false);
        this.contributorsTab.PerformLayout();
        this.textFieldsTab.ResumeLayout(false);
        this.textTabControl.ResumeLayout(false);
        this.hyperlinkTab.ResumeLayout(false);
        this.hyperlinkTab.PerformLayout();
        this.iso26262Tab.ResumeLayout(false);
        this.iso26262Tab.PerformLayout();
        this.isoNotSafeFailuresGroupBox.ResumeLayout(false);
        this.isoNotSafeFailuresGroupBox.PerformLayout();
        this.isoMPFGroupBox.ResumeLayout(false);
        this.isoMPFGroupBox.PerformLayout();
        this.isolationTab.ResumeLayout(false);
        this.isolationGroupBox.ResumeLayout(false);
        this.isolationSafeGroupBox.ResumeLayout(false);
        this.isolationSafeGroupBox.PerformLayout();
        this.isolationDangerousGroupBox.ResumeLayout(false);
        this.isolationDangerousGroupBox.PerformLayout();
        this.ResumeLayout(false);

    }

    private Button cancel;

    private Button okButton;

    private TabControl tabControl;

    /// <summary>
    /// One inner tab per text-field group, index-aligned with the group names used on page 4.
    /// </summary>
    public List<TabPage> parameterTabs = new List<TabPage>();

    /// <summary>
    /// One row per generated field: text-box rows for non-commercial models, combo rows for
    /// commercial ones.
    /// </summary>
    public List<TextFieldRow> parameterRows = new List<TextFieldRow>();

    private System.ComponentModel.IContainer components;

    private TabPage generalMilTab;

    private TextBox idTextBox;

    private Label idLabel;

    private TextBox beta;

    private TextBox apportionment;

    private Button descriptionPhraseButton;

    private Label apportionmentLabel;

    private Label BetaLabel;

    private Label descriptionLabel;

    private TextBox description;

    private TextBox causes;

    private Label label1;

    private TabPage hyperlinkTab;

    private TextBox hyperlink;

    private Label label2;

    private TabPage textFieldsTab;

    private Button button3;

    private Button button4;

    private TabControl textTabControl;

    private TabPage textGroup1;

    private TabPage effectsTab;

    private ListView immediateEffects;

    private Label label15;

    private ColumnHeader contributorIdColumn;

    private ColumnHeader contributorDescriptionColumn;

    private ColumnHeader higherIdColumn;

    private ColumnHeader higherDescriptionColumn;

    private ColumnHeader immediateIdColumn;

    private ColumnHeader immediateDescriptionColumn;

    private TabPage generalProcessTab;

    private Label label8;

    private TextBox processCauses;

    private Label label7;

    private TextBox processDescription;

    private Button button8;

    private Label label16;

    private TextBox processId;

    private ImageList buttonImageList;

    private Label severityComboLabel;

    private ComboBox severityCombo;

    private Button severityEditButton;

    private Button severityNewButton;

    private Button severityFindButton;

    private CheckBox detectableFailures;

    private TabPage contributorsTab;

    private Button goToContributorButton;

    private Label label3;

    private ListView contributorsList;

    private GroupBox dangerousGroupBox;

    private Label safeCoverageLabel;

    private TextBox safeCoverage;

    private Label dangerousLabel;

    private TextBox dangerous;

    private Label dangerousCoverageLabel;

    private TextBox dangerousCoverage;

    private GroupBox groupBox3;

    private Label label13;

    private ComboBox processSevRes;

    private Label label12;

    private ComboBox processDetRes;

    private Label label14;

    private ComboBox processOccRes;

    private GroupBox groupBox2;

    private Label label11;

    private ComboBox processDet;

    private Label label9;

    private ComboBox processSev;

    private Label label10;

    private ComboBox processOcc;

    private Button processDescriptionPhraseButton;

    private Button gotoHigherEffectButton;

    private Button betaEffectButton;

    private Button goToEffectButton;

    private Button deleteEffectButton;

    private Button addEffectButton;

    private Label label17;

    private ListView higherLevelEffects;

    private Button nextButton;

    private TabPage generalCommercialTab;

    private Label caApportionmentLabel;

    private TextBox caApportionment;

    private Label caDescriptionLabel;

    private TextBox caDescriptionTextBox;

    private Label caIdLabel;

    private TextBox caId;

    private ComboBox caDescriptionCombo;

    private ComboBox caFunctionCombo;

    private Label caFunctionLab;

    private ComboBox caEffectCombo;

    private Label caEffectLab;

    private TextBox caInactive;

    private Button button1;

    private Button causePhraseButton;

    /// <summary>
    /// Which box Save Phrase reads from, as set by processDescription_Enter.
    /// </summary>
    private enum PhraseTarget
    {
        None,
        Description,
        Causes,
        ProcessDescription,
        ProcessCauses,
        ParameterText
    }

    private PhraseTarget phraseTarget = PhraseTarget.None;

    /// <summary>
    /// Field number of the last entered text-field box, taken from its Tag; -1 before any.
    /// </summary>
    private int phraseFieldIndex = -1;

    private Button button6;

    private Button processCausePhraseButton;

    /// <summary>
    /// The mode being edited; the handlers and Save write into it directly.
    /// </summary>
    private FmMode mode;

    private FaultTreeModel model;

    /// <summary>
    /// Position of mode in the model, or -1; used for navigation and the duplicate-ID check.
    /// </summary>
    private int modeIndex = -1;

    /// <summary>
    /// Set by a successful Save: -1 for OK, otherwise the model index of the mode to open next.
    /// </summary>
    public int savedPage = -1;

    private ToolTip toolTip;

    /// <summary>
    /// True while UpdateControls is writing controls.
    /// </summary>
    private bool updating = false;

    private TabPage iso26262Tab;

    private Label isoSafeFailurePcentLabel;

    private TextBox isoSafeFailurePcent;

    private CheckBox isoNotSafetyRelated;

    private GroupBox isoNotSafeFailuresGroupBox;

    private GroupBox isoMPFGroupBox;

    private TextBox isoPerceivedPcent;

    private TextBox isoFMCMPFPcent;

    private Label isoPerceivedPcentLabel;

    private Label isoFMCMPFPcentLabel;

    private Label isoFMCRFPcentLabel;

    private TextBox isoFMCRFPcent;

    private CheckBox isoSafetyMechanism;

    private Label isoPSVGPcentLabel;

    private TextBox isoPSVGPcent;

    private TabPage isolationTab;

    private GroupBox isolationGroupBox;

    private GroupBox isolationSafeGroupBox;

    private TextBox isolationSafe3;

    private Label isolationSafeLabel3;

    private TextBox isolationSafe2;

    private Label isolationSafeLabel2;

    private TextBox isolationSafe1;

    private Label isolationSafeLabel1;

    private GroupBox isolationDangerousGroupBox;

    private TextBox isolationDangerous3;

    private Label isolationDangerousLabel3;

    private TextBox isolationDangerous2;

    private Label isolationDangerousLabel2;

    private TextBox isolationDangerous1;

    private Label isolationDangerousLabel1;

    private Label rateLabel;

    private TextBox rate;

    private Label detectabilityCalculated;

    private Label rateUnit;

    private Label caRateLabel;

    private TextBox caRate;

    private Label caRateUnit;
}
