/*
 * Edits one failure model in a modal dialog. The constructor stores the project, the model's
 * position in the project's list (-1 when it has none) and the model object. Load records the form
 * height and the row spacing, then calls UpdateControls(0), which fills every control from the
 * model. From then on, each control's handler writes its value straight into the model and calls
 * UpdateControls again, passing only the section numbers the change affects; the shared updating
 * flag stops those refills from being written back into the model. OK copies the free-text fields,
 * checks that the ID is unique and that the model validates, and only then closes with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


/// <summary>
/// The fields fall into four groups: designer-created controls, the three objects passed to the
/// constructor, layout numbers captured at load, and three seven-entry arrays that describe the
/// generic-parameter slots.
/// </summary>
class FailureModelForm : Form
{
    /// <summary>
    /// Container for the image list and the tooltip created in InitializeComponent. Dispose
    /// releases it together with the form.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Anchored to all four sides, so it stretches when section 2 of UpdateControls makes the form
    /// taller to reveal parameter rows that lie below the General tab's designed height.
    /// </summary>
    private TabControl mainTabControl;
    private TabPage generalTab;
    private Label descriptionLabel;
    /// <summary>
    /// Multiline. Its text becomes failureModel.Comment only in ok_Click, although button1_Click
    /// may fill it from the linked object when it is empty.
    /// </summary>
    private TextBox description;
    private Label idLabel;
    /// <summary>
    /// Becomes failureModel.Name, trimmed, in ok_Click. Section 0 sets its MaxLength and, for
    /// projects with UseCustomPalette, upper-case character casing.
    /// </summary>
    private TextBox id;
    private TabPage notesTab;
    /// <summary>
    /// The designer gives this button DialogResult.Cancel, so it closes the dialog without running
    /// ok_Click.
    /// </summary>
    private Button cancel;
    /// <summary>
    /// The designer gives this button no DialogResult, so the dialog closes only when ok_Click
    /// assigns DialogResult.OK after the duplicate-ID and Validate checks pass.
    /// </summary>
    private Button ok;

    /// <summary>
    /// The model being edited. Handlers write into it directly while the dialog is open, so its
    /// Settings, entries, group, Weibull source and link change as the user works, not only when OK
    /// is pressed.
    /// </summary>
    private RuleGroup failureModel;
    /// <summary>
    /// Source of field captions and units, of the lists of data groups, Weibull sets and generic
    /// parameters, and of the flags (SnapToGuides, ResolveConflicts, ImportCount, SelectedIndex,
    /// SyncUpgrading) that decide which rows appear and which are locked.
    /// </summary>
    private FaultTreeModel project;

    /// <summary>
    /// Position of the model in the project's list, or -1. ok_Click compares it with
    /// FindFailureModel so that a model may keep its own name, and -1 hides the dependency button.
    /// </summary>
    private int modelIndex;



    /// <summary>
    /// Enabled together with the group list only for unconditional models (section 15).
    /// </summary>
    private Label groupLabel;
    /// <summary>
    /// Sorted list of the project's generic data groups plus the not-set entry. Because it is
    /// sorted, positions do not match group numbers, so both section 4 and
    /// group_SelectedIndexChanged work through names.
    /// </summary>
    private ComboBox group;
    /// <summary>
    /// True while UpdateControls runs. Every change handler returns at once when it is set, so text
    /// and selections written from code are not parsed back into the model and do not rewrite the
    /// model's parameter entries.
    /// </summary>
    private bool updating;

    private Label label1;
    /// <summary>
    /// Not sorted, so item i is model type i. Section 5 adds the labels in enum order and
    /// type_SelectedIndexChanged casts the selected index straight back to the enum; sorting this
    /// list would map selections to the wrong type.
    /// </summary>
    private ComboBox type;
    /// <summary>
    /// Parameter rows 1 to 14 are generic: what each box holds depends on the model type. The
    /// mapping appears three times, as labels in section 2, as values in section 6 and in the
    /// parameterN_TextChanged handlers, and a change to one needs the matching change in the other
    /// two.
    /// </summary>
    private Label parameter7Label;
    private TextBox parameter7;
    private Label parameter6Label;
    private TextBox parameter6;
    private Label parameter5Label;
    private TextBox parameter5;
    private Label parameter4Label;
    private TextBox parameter4;
    private Label parameter3Label;
    private TextBox parameter3;
    private Label parameter2Label;
    private TextBox parameter2;
    private Label parameter1Label;
    /// <summary>
    /// Its location and parameter2's give rowSpacing at load. In the designer they sit at y 143 and
    /// 169, and each further row is 26 pixels lower, down to parameter14 at 481.
    /// </summary>
    private TextBox parameter1;

    private Label parameter9Label;
    private TextBox parameter9;
    private Label parameter8Label;
    private TextBox parameter8;
    /// <summary>
    /// Holds the hyperlink text box and three buttons: browse for a file, open a fixed web page,
    /// and start the link.
    /// </summary>
    private TabPage hyperlinkTab;
    /// <summary>
    /// Starts a process with a fixed web address (button9_Click).
    /// </summary>
    private Button button9;
    /// <summary>
    /// Opens a file picker whose result is stored in failureModel.Tag (button10_Click).
    /// </summary>
    private Button button10;
    private Label label4;
    /// <summary>
    /// Shows failureModel.Tag. It is read back in ok_Click and before the link is started in
    /// button2_Click.
    /// </summary>
    private TextBox hyperlink;
    /// <summary>
    /// Beside row 6. Only the Standby model shows it, for the repair-rate distribution.
    /// </summary>
    private ComboBox distribution3;
    /// <summary>
    /// Beside row 4. Which distribution setting it edits depends on the model type (section 7 and
    /// distribution2_SelectedIndexChanged).
    /// </summary>
    private ComboBox distribution2;
    /// <summary>
    /// Beside row 2, at the same position as genericParameter2. It is hidden only for the
    /// Sequential model, which is also the only type that uses generic slot 1 and so shows
    /// genericParameter2.
    /// </summary>
    private ComboBox distribution1;
    private Label parameter14Label;
    private TextBox parameter14;
    private Label parameter13Label;
    private TextBox parameter13;
    private Label parameter12Label;
    private TextBox parameter12;
    private Label parameter11Label;
    private TextBox parameter11;
    private Label parameter10Label;
    private TextBox parameter10;
    /// <summary>
    /// Inner tab control for the eight note fields. Section 3 takes the tab captions from
    /// project.Aliases.
    /// </summary>
    private TabControl tabControl1;
    private TabPage notes1Tab;
    private TabPage notes2Tab;
    private TabPage notes3Tab;
    private TabPage notes4Tab;
    private TabPage notes5Tab;
    private TabPage notes6Tab;
    private TabPage notes7Tab;
    private TabPage notes8Tab;

    /// <summary>
    /// notes1 to notes8 map in order to Title, Subtitle, Footer, Header, Notes, Remarks, Reference
    /// and Code. The order is the same when section 3 fills them and when ok_Click saves them.
    /// </summary>
    private TextBox notes1;
    private TextBox notes2;
    private TextBox notes3;
    private TextBox notes4;
    private TextBox notes5;
    private TextBox notes6;
    private TextBox notes7;
    private TextBox notes8;
    /// <summary>
    /// Every row has a unit label. A unit gets its text only when project.SnapToGuides is false,
    /// and section 2 sets each label's visibility by model type; parameter4Unit is hidden in every
    /// case.
    /// </summary>
    private Label parameter14Unit;
    private Label parameter13Unit;
    private Label parameter12Unit;
    private Label parameter11Unit;
    private Label parameter10Unit;
    private Label parameter9Unit;
    private Label parameter8Unit;
    private Label parameter7Unit;
    private Label parameter5Unit;
    private Label parameter3Unit;
    private Label parameter1Unit;
    private Label parameter6Unit;
    private Label parameter4Unit;
    private Label parameter2Unit;

    /// <summary>
    /// Form height at load, before any extra rows are revealed. Section 2 computes every later
    /// height from this value, so it must not be re-read after a resize.
    /// </summary>
    private int baseHeight;
    /// <summary>
    /// Vertical step between two parameter rows, measured from parameter1 and parameter2 at load.
    /// With the designer positions this is 169 - 143 = 26 pixels.
    /// </summary>
    private int rowSpacing;
    /// <summary>
    /// Shares its position with iecSubsystemType. Section 10 shows this list only for Weibull and
    /// section 17 shows the other only for the two IEC types, so at most one of them is visible.
    /// The list is sorted, so sets are matched by title.
    /// </summary>
    private ComboBox weibullSetCombo;
    /// <summary>
    /// Opens the data link editor (button1_Click).
    /// </summary>
    private Button button1;
    /// <summary>
    /// Shows the link state from Bounds.IsEnabled (section 16).
    /// </summary>
    private Label dataLinkLabel;

    /// <summary>
    /// Seven generic-parameter slots, one per parameter row 1 to 7. Section 14 marks the slots the
    /// current model type uses. Only slots 0, 1, 2, 4 and 6 have a list box, and those are the only
    /// ones ever marked.
    /// </summary>
    private bool[] slotUsed;
    private ComboBox genericParameter5;
    private ComboBox genericParameter3;
    private ComboBox genericParameter2;
    /// <summary>
    /// The five generic-parameter lists sit beside rows 1, 2, 3, 5 and 7 and are sorted. All of
    /// them raise genericParameter1_SelectedIndexChanged, which rescans every used slot instead of
    /// only the list that changed.
    /// </summary>
    private ComboBox genericParameter1;
    /// <summary>
    /// Set in section 14 to whether the slot currently shows a chosen parameter. It is reset to
    /// false for slots the type does not use.
    /// </summary>
    private bool[] slotAssigned;
    /// <summary>
    /// Measure kind listed by each used slot. Entries for unused slots keep whatever value they had
    /// before, but they are read only where slotUsed is true.
    /// </summary>
    private ReliabilityParameter.MeasureType[] slotKinds;

    /// <summary>
    /// Not sorted, so item i is ApproximationMethod i.
    /// </summary>
    private ComboBox iecSubsystemType;

    /// <summary>
    /// Supplies the icons of converterButton (image 5) and externalAppButton (image 6).
    /// </summary>
    private ImageList buttonImageList;
    /// <summary>
    /// Visible only for the Iec61508 and Iec61508Ft types (section 20).
    /// </summary>
    private Button converterButton;

    private Button button2;
    /// <summary>
    /// Holds the tips for the two icon buttons, which are set in section 21.
    /// </summary>
    private ToolTip toolTip;
    /// <summary>
    /// Hidden in section 0 when modelIndex is -1.
    /// </summary>
    private Button dependencyButton;

    /// <summary>
    /// Shown according to ModuleLicense.GetLicenseLevel16() (section 23).
    /// </summary>
    private Button externalAppButton;
    /// <summary>
    /// Beside row 7. Only the Weibull type uses this slot, and it lists test-interval parameters.
    /// </summary>
    private ComboBox genericParameter7;


    /// <summary>
    /// index is the model's position in the project's list, or -1 for a model that has none.
    /// InitializeComponent must run first so that the controls exist before the form is passed to
    /// the language service.
    /// </summary>
    public FailureModelForm(FaultTreeModel project, int index, RuleGroup model)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);


        // Only references are stored here. No control is filled until Load, because baseHeight and
        // rowSpacing must be measured first.
        this.project = project;
        modelIndex = index;
        failureModel = model;



        // Seven entries each, indexed 0 to 6, to match the slot loop in section 14 and in the
        // generic-parameter handler.
        slotUsed = new bool[7];
        slotAssigned = new bool[7];
        slotKinds = new ReliabilityParameter.MeasureType[7];

    }



    /// <summary>
    /// Runs once, when the form is first shown. The height and spacing must be read before
    /// UpdateControls(0) runs, because section 2 resizes the form and every later resize starts
    /// from baseHeight.
    /// </summary>
    private void FailureModelForm_Load(object sender, EventArgs e)
    {
        // Example: if the form is H pixels tall at load, a Standby model shows rows up to 9, and
        // section 2 sets the height to H + 4 * 26 = H + 104.
        baseHeight = Size.Height;
        rowSpacing = parameter2.Location.Y - parameter1.Location.Y;


        // Section 0 fills every part of the dialog. It is the only call that runs sections 1, 3,
        // 4, 8, 15, 21 and 23, and it appends the model name to the caption.
        UpdateControls(0);
    }

    /// <summary>
    /// Refreshes one part of the dialog from the model, or every part when section is 0. The
    /// numbered parts are: 1 ID and description, 2 labels, units, row visibility and form height, 3
    /// notes, 4 data groups, 5 type list, 6 values, 7 distribution lists, 8 Weibull sets, 9
    /// read-only states, 10 Weibull list state, 11 hyperlink, 14 generic lists, 15 group enabled,
    /// 16 link status, 17 and 18 IEC list state and contents, 20 converter button, 21 tooltips, 22
    /// type enabled, 23 external application button.
    /// </summary>
    private void UpdateControls(int section)
    {
        // Set before any control is touched and cleared at the end, so that the changes made here
        // do not reach the change handlers.
        updating = true;

        // The four flags are worked out from the data link on every call, whatever the section.
        // flag1: the link is enabled. flag2: the link is enabled, project.SyncUpgrading is set,
        // and the target is neither FMBLOCK nor FMMODE. flag3: the link is enabled and targets
        // FMMODE or FMBLOCK. flag4: the link is enabled, its scope is an external project, and its
        // target is FAILUREMODEL.
        bool flag1 = false;
        bool flag2 = false;
        bool flag3 = false;
        bool flag4 = false;

        // With the link disabled, all four flags stay false and nothing below is locked because of
        // the link.
        if (failureModel.Bounds.IsEnabled)
        {
            flag1 = true;

            // flag2 later locks the MTTR box (row 3) and any MTTR generic list.
            if (project.SyncUpgrading && failureModel.Bounds.Target != FaultTreeModel.ObjectType.FMBLOCK && failureModel.Bounds.Target != FaultTreeModel.ObjectType.FMMODE)
            {
                flag2 = true;
            }
            // flag3 later locks rows 6 to 8 of the IEC types.
            if (failureModel.Bounds.Target == FaultTreeModel.ObjectType.FMMODE ||
                failureModel.Bounds.Target == FaultTreeModel.ObjectType.FMBLOCK)
            {
                flag3 = true;
            }

            // flag4 later locks every parameter box, all three distribution lists, the Weibull
            // list, the IEC list, the type list and the generic lists. Because it requires
            // IsEnabled, flag4 implies flag1.
            if (failureModel.Bounds.Scope == ProjectSourceHelper.ProjectScope.ExternalProject &&
                failureModel.Bounds.Target == FaultTreeModel.ObjectType.FAILUREMODEL)
            {
                flag4 = true;
            }
        }


        // Settings made once per dialog, because only Load passes 0.
        if (section == 0)
        {

            // Length limits come from the project data manager, DefaultWidth for the ID and
            // MaxStringLength for the description.
            id.MaxLength = ProjectDataManager.DefaultWidth;
            description.MaxLength = ProjectDataManager.MaxStringLength;

            // The model name and comment are appended to the current caption. Example: name P1
            // with comment Pump gives "<caption> - P1 : Pump", and an empty comment gives
            // "<caption> - P1". Since section 0 runs once, the caption is extended only once.
            if (failureModel.Comment.Length > 0)
            {
                Text = Text + " - " + failureModel.Name + " : " + failureModel.Comment;
            }
            else
            {
                Text = Text + " - " + failureModel.Name;
            }

            // With UseCustomPalette set, text in the ID box is shown and typed in upper case.
            if (project.UseCustomPalette)
            {
                id.CharacterCasing = CharacterCasing.Upper;
            }

            // A model with no list position has nothing for the dependency dialog to look up, so
            // its button is hidden; dependencyButton_Click also returns early for -1.
            if (modelIndex == -1)
            {
                dependencyButton.Visible = false;
            }

        }



        // Hidden when GetLicenseLevel16() returns None, shown otherwise. Section 21 checks the
        // same level before setting this button's tip and icon.
        if (section == 0 || section == 23)
        {
            // external application button

            if (ModuleLicense.GetLicenseLevel16() == ModuleLicense.LicenseLevel.None)
            {
                externalAppButton.Visible = false;
            }
            else
            {
                externalAppButton.Visible = true;
            }

        }
        

        // ID and description

        if (section == 0 || section == 1)
        {
            // Only sections 0 and 1 copy these two fields into the boxes. Text typed into them is
            // read back only in ok_Click.
            id.Text = failureModel.Name;
            description.Text = failureModel.Comment;
        }


        // Labels



        if (section == 0 || section == 2)
        {
            // Row captions are field captions of the failure-model table, looked up by number with
            // a colon appended, and each model type picks its own field numbers. Rows a type does
            // not caption keep their earlier text, but the visibility checks further down hide
            // those rows for that type.
            TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModel);

                // Binomial: rows 1 to 4 hold the failure rate, its deviation, the repair rate and
                // its deviation. Rows 5 and 6 hold the integer component and parallel counts,
                // which have no unit.
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
                {
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(20) + ":";
                    parameter4Label.Text = table.GetFieldLabel(21) + ":";
                    parameter5Label.Text = table.GetFieldLabel(87) + ":";
                    parameter6Label.Text = table.GetFieldLabel(86) + ":";
                    // Unit text is written only when SnapToGuides is false. Every visibility check
                    // below also requires SnapToGuides to be false, so with it set all unit labels
                    // are hidden and old text is never seen.
                    if (!project.SnapToGuides)
                    {
                        // Row 1 shows the project's rate unit, and row 3 shows a reliability-rate
                        // label built from the same unit.
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.ReliabilityRateLabel(project.RateUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed)
                {
                    // Fixed: unavailability and weight factor, each with a deviation row, and no
                    // unit. parameter1Unit is hidden for Fixed and FixedPhased below.
                    parameter1Label.Text = table.GetFieldLabel(29) + ":";
                    parameter2Label.Text = table.GetFieldLabel(30) + ":";
                    parameter3Label.Text = table.GetFieldLabel(32) + ":";
                    parameter4Label.Text = table.GetFieldLabel(33) + ":";

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
                {
                    // EtInitiator uses only rows 1 and 2, for the weight factor and its deviation.
                    // Rows 3 and 4 are hidden below.
                    parameter1Label.Text = table.GetFieldLabel(32) + ":";
                    parameter2Label.Text = table.GetFieldLabel(33) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
                {
                    // Mttf: MTTF and MTTR pairs. Row 1 takes a time-base label and row 3 the
                    // project's time unit.
                    parameter1Label.Text = table.GetFieldLabel(23) + ":";
                    parameter2Label.Text = table.GetFieldLabel(24) + ":";
                    parameter3Label.Text = table.GetFieldLabel(26) + ":";
                    parameter4Label.Text = table.GetFieldLabel(27) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeUnitLabel(project.TimeUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
                {
                    // Dormant: failure rate and MTTR pairs, plus Tau on row 5 with a time-base
                    // unit.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(26) + ":";
                    parameter4Label.Text = table.GetFieldLabel(27) + ":";
                    parameter5Label.Text = table.GetFieldLabel(77) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeUnitLabel(project.TimeUnit);
                        parameter5Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                    }
                }

                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
                {
                    // Iec61508: rows 1 to 10 hold the failure rate, its deviation, MTTR, its
                    // deviation, Tau, MissionTime, MaxValue, MinValue, Confidence and Duration.
                    // Units appear on rows 1, 3, 5 and 10.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(26) + ":";
                    parameter4Label.Text = table.GetFieldLabel(27) + ":";
                    parameter5Label.Text = table.GetFieldLabel(77) + ":";
                    parameter6Label.Text = table.GetFieldLabel(43) + ":";
                    parameter7Label.Text = table.GetFieldLabel(45) + ":";
                    parameter8Label.Text = table.GetFieldLabel(44) + ":";
                    parameter9Label.Text = table.GetFieldLabel(46) + ":";
                    parameter10Label.Text = table.GetFieldLabel(89) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeUnitLabel(project.TimeUnit);
                        parameter5Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                        parameter10Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                    }
                }

                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
                {
                    // Iec61508Ft: the same ten rows as Iec61508, plus FaultTauFactor on row 11 and
                    // FaultTau on row 12. Row 12 has a time-base unit.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(26) + ":";
                    parameter4Label.Text = table.GetFieldLabel(27) + ":";
                    parameter5Label.Text = table.GetFieldLabel(77) + ":";
                    parameter6Label.Text = table.GetFieldLabel(43) + ":";
                    parameter7Label.Text = table.GetFieldLabel(45) + ":";
                    parameter8Label.Text = table.GetFieldLabel(44) + ":";
                    parameter9Label.Text = table.GetFieldLabel(46) + ":";
                    parameter10Label.Text = table.GetFieldLabel(89) + ":";
                    parameter11Label.Text = table.GetFieldLabel(91) + ":";
                    parameter12Label.Text = table.GetFieldLabel(92) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeUnitLabel(project.TimeUnit);
                        parameter5Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                        parameter10Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                        parameter12Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                    }
                }

                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
                {
                    // Poisson: failure rate and deviation, then the integer component and spare
                    // counts on rows 3 and 4, which have no unit.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(87) + ":";
                    parameter4Label.Text = table.GetFieldLabel(88) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
                {
                    // Rate: failure-rate and repair-rate pairs, with the same captions and units
                    // as Binomial's first four rows.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(20) + ":";
                    parameter4Label.Text = table.GetFieldLabel(21) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.ReliabilityRateLabel(project.RateUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
                {
                    // RateMttr: failure-rate pair with the rate unit, and MTTR pair with the time
                    // unit.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(26) + ":";
                    parameter4Label.Text = table.GetFieldLabel(27) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeUnitLabel(project.TimeUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
                {
                    // SteadyState uses the same captions and units as RateMttr.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(26) + ":";
                    parameter4Label.Text = table.GetFieldLabel(27) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeUnitLabel(project.TimeUnit);
                    }
                }


                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
                {
                    // Sequential: failure rate, then Tau on row 2 with a time-base unit, then four
                    // integer rows for the sequence start, middle, end and cycles. No deviation
                    // rows are used.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(77) + ":";
                    parameter3Label.Text = table.GetFieldLabel(78) + ":";
                    parameter4Label.Text = table.GetFieldLabel(79) + ":";
                    parameter5Label.Text = table.GetFieldLabel(80) + ":";
                    parameter6Label.Text = table.GetFieldLabel(81) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter2Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
                {
                    // Standby: three value/deviation pairs on rows 1 to 6 (failure rate, Sigma,
                    // repair rate), then the integer phases, stages and groups on rows 7 to 9.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(19) + ":";
                    parameter3Label.Text = table.GetFieldLabel(35) + ":";
                    parameter4Label.Text = table.GetFieldLabel(36) + ":";
                    parameter5Label.Text = table.GetFieldLabel(20) + ":";
                    parameter6Label.Text = table.GetFieldLabel(21) + ":";
                    parameter7Label.Text = table.GetFieldLabel(82) + ":";
                    parameter8Label.Text = table.GetFieldLabel(83) + ":";
                    parameter9Label.Text = table.GetFieldLabel(84) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter5Unit.Text = AnalysisState.ReliabilityRateLabel(project.RateUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
                {
                    // TimeAtRisk: failure-rate pair and a test interval on row 3 with a time-base
                    // unit. Row 4 is hidden.
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(85) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
                {
                    // Weibull: scale and its deviation, MTTR and its deviation, shape and its
                    // deviation, then Tau on row 7. Units appear on rows 1, 3, 6 and 7.
                    parameter1Label.Text = table.GetFieldLabel(38) + ":";
                    parameter2Label.Text = table.GetFieldLabel(39) + ":";
                    parameter3Label.Text = table.GetFieldLabel(26) + ":";
                    parameter4Label.Text = table.GetFieldLabel(27) + ":";
                    parameter5Label.Text = table.GetFieldLabel(41) + ":";
                    parameter6Label.Text = table.GetFieldLabel(42) + ":";
                    parameter7Label.Text = table.GetFieldLabel(77) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.TimeUnitLabel(project.TimeUnit);
                        parameter6Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                        parameter7Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                    }
                }

                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
                {
                    // Lognormal: MTTF, its deviation and a standard deviation on row 3. Only row 1
                    // has a unit.
                    parameter1Label.Text = table.GetFieldLabel(23) + ":";
                    parameter2Label.Text = table.GetFieldLabel(24) + ":";
                    parameter3Label.Text = table.GetFieldLabel(93) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.TimeBaseLabel(project.RateUnit);
                    }

                }

                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
                {
                    // FixedPhased: rows 5 to 14 hold ten per-phase coefficients. With
                    // ResolveConflicts set, phase k (0 to 9) is captioned from field 48 + 3k and
                    // filled from CoefficientMaxes[k]; otherwise the caption comes from field 47 +
                    // 3k and the value from Coefficients[k].
                    parameter1Label.Text = table.GetFieldLabel(29) + ":";
                    parameter2Label.Text = table.GetFieldLabel(30) + ":";
                    parameter3Label.Text = table.GetFieldLabel(32) + ":";
                    parameter4Label.Text = table.GetFieldLabel(33) + ":";
                    if (project.ResolveConflicts)
                    {
                        parameter5Label.Text = table.GetFieldLabel(48) + ":";
                        parameter6Label.Text = table.GetFieldLabel(51) + ":";
                        parameter7Label.Text = table.GetFieldLabel(54) + ":";
                        parameter8Label.Text = table.GetFieldLabel(57) + ":";
                        parameter9Label.Text = table.GetFieldLabel(60) + ":";
                        parameter10Label.Text = table.GetFieldLabel(63) + ":";
                        parameter11Label.Text = table.GetFieldLabel(66) + ":";
                        parameter12Label.Text = table.GetFieldLabel(69) + ":";
                        parameter13Label.Text = table.GetFieldLabel(72) + ":";
                        parameter14Label.Text = table.GetFieldLabel(75) + ":";
                    }
                    else
                    {
                        parameter5Label.Text = table.GetFieldLabel(47) + ":";
                        parameter6Label.Text = table.GetFieldLabel(50) + ":";
                        parameter7Label.Text = table.GetFieldLabel(53) + ":";
                        parameter8Label.Text = table.GetFieldLabel(56) + ":";
                        parameter9Label.Text = table.GetFieldLabel(59) + ":";
                        parameter10Label.Text = table.GetFieldLabel(62) + ":";
                        parameter11Label.Text = table.GetFieldLabel(65) + ":";
                        parameter12Label.Text = table.GetFieldLabel(68) + ":";
                        parameter13Label.Text = table.GetFieldLabel(71) + ":";
                        parameter14Label.Text = table.GetFieldLabel(74) + ":";
                    }

                }
                else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
                {
                    // RatePhased: the first four rows are as for Rate. Phase k is captioned from
                    // field 49 + 3k when ResolveConflicts is set and filled from
                    // CoefficientMins[k]; otherwise it shares FixedPhased's field 47 + 3k and
                    // Coefficients[k].
                    parameter1Label.Text = table.GetFieldLabel(17) + ":";
                    parameter2Label.Text = table.GetFieldLabel(18) + ":";
                    parameter3Label.Text = table.GetFieldLabel(20) + ":";
                    parameter4Label.Text = table.GetFieldLabel(21) + ":";
                    if (!project.SnapToGuides)
                    {
                        parameter1Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        parameter3Unit.Text = AnalysisState.ReliabilityRateLabel(project.RateUnit);
                    }
                    // Only the ResolveConflicts case gives the phase rows a rate unit.
                    if (project.ResolveConflicts)
                    {
                        parameter5Label.Text = table.GetFieldLabel(49) + ":";
                        parameter6Label.Text = table.GetFieldLabel(52) + ":";
                        parameter7Label.Text = table.GetFieldLabel(55) + ":";
                        parameter8Label.Text = table.GetFieldLabel(58) + ":";
                        parameter9Label.Text = table.GetFieldLabel(61) + ":";
                        parameter10Label.Text = table.GetFieldLabel(64) + ":";
                        parameter11Label.Text = table.GetFieldLabel(67) + ":";
                        parameter12Label.Text = table.GetFieldLabel(70) + ":";
                        parameter13Label.Text = table.GetFieldLabel(73) + ":";
                        parameter14Label.Text = table.GetFieldLabel(76) + ":";
                        if (!project.SnapToGuides)
                        {
                            parameter5Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter6Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter7Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter8Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter9Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter10Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter11Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter12Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter13Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                            parameter14Unit.Text = AnalysisState.RateUnitLabel(project.RateUnit);
                        }
                    }
                    else
                    {
                        parameter5Label.Text = table.GetFieldLabel(47) + ":";
                        parameter6Label.Text = table.GetFieldLabel(50) + ":";
                        parameter7Label.Text = table.GetFieldLabel(53) + ":";
                        parameter8Label.Text = table.GetFieldLabel(56) + ":";
                        parameter9Label.Text = table.GetFieldLabel(59) + ":";
                        parameter10Label.Text = table.GetFieldLabel(62) + ":";
                        parameter11Label.Text = table.GetFieldLabel(65) + ":";
                        parameter12Label.Text = table.GetFieldLabel(68) + ":";
                        parameter13Label.Text = table.GetFieldLabel(71) + ":";
                        parameter14Label.Text = table.GetFieldLabel(74) + ":";
                    }

                }

                // From here each unit label is shown only when SnapToGuides is false and the type
                // gives that row a unit. Row 1 has a unit for every type except Fixed and
                // FixedPhased.
                if (!project.SnapToGuides && failureModel.Settings.Kind != ReliabilityModel.ModelType.Fixed && failureModel.Settings.Kind != ReliabilityModel.ModelType.FixedPhased)
                {
                    parameter1Unit.Visible = true;
                }
                else
                {
                    parameter1Unit.Visible = false;
                }

                // Row 2 carries a unit only for Sequential, whose row 2 is Tau.
                if (!project.SnapToGuides && failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
                {
                    parameter2Unit.Visible = true;
                }
                else
                {
                    parameter2Unit.Visible = false;
                }

                // Row 3 carries a unit for the listed types. Poisson's and Sequential's row 3
                // holds an integer, and EtInitiator, Lognormal, Fixed and FixedPhased give row 3
                // no unit.
                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate || failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft || failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby || failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk || failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial || failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf || failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr || failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState || failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull || failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased))
                {
                    parameter3Unit.Visible = true;
                }
                else
                {
                    parameter3Unit.Visible = false;
                }

                // Row 4 never carries a unit.
                parameter4Unit.Visible = false;

                // For RatePhased, the unit of phase row 5 + k shows only when ResolveConflicts is
                // set and ImportCount is greater than k. Example: ImportCount 3 shows the units of
                // rows 5, 6 and 7 and hides those of rows 8 to 14.
                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft || failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby || (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 0)))
                {
                    parameter5Unit.Visible = true;
                }
                else
                {
                    parameter5Unit.Visible = false;
                }

                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull || (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 1)))
                {
                    parameter6Unit.Visible = true;
                }
                else
                {
                    parameter6Unit.Visible = false;
                }

                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull || (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 2)))
                {
                    parameter7Unit.Visible = true;
                }
                else
                {
                    parameter7Unit.Visible = false;
                }

                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 3))
                {
                    parameter8Unit.Visible = true;
                }
                else
                {
                    parameter8Unit.Visible = false;
                }

                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 4))
                {
                    parameter9Unit.Visible = true;
                }
                else
                {
                    parameter9Unit.Visible = false;
                }

                // Row 10 also shows a unit for both IEC types, for Duration.
                if (!project.SnapToGuides && ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 5) || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft))
                {
                    parameter10Unit.Visible = true;
                }
                else
                {
                    parameter10Unit.Visible = false;
                }

                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 6))
                {
                    parameter11Unit.Visible = true;
                }
                else
                {
                    parameter11Unit.Visible = false;
                }

                // Row 12 also shows a unit for Iec61508Ft, for FaultTau.
                if (!project.SnapToGuides && ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 7) || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft))
                {
                    parameter12Unit.Visible = true;
                }
                else
                {
                    parameter12Unit.Visible = false;
                }

                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 8))
                {
                    parameter13Unit.Visible = true;
                }
                else
                {
                    parameter13Unit.Visible = false;
                }

                if (!project.SnapToGuides && (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased && project.ResolveConflicts && project.ImportCount > 9))
                {
                    parameter14Unit.Visible = true;
                }
                else
                {
                    parameter14Unit.Visible = false;
                }

                // Hide unused parameters
                int num = this.baseHeight;

                // Before this point num starts at baseHeight. Rows 1 to 5 fit inside that height,
                // and each visible row from 6 on sets num to baseHeight + (row - 5) * rowSpacing.
                // The checks run from top to bottom, so the last visible row decides the height.
                // Example: Iec61508 shows rows up to 10, giving baseHeight + 5 * 26 = baseHeight +
                // 130.
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
                {
                    parameter3.Visible = false;
                    parameter3Label.Visible = false;
                }
                else
                {
                    parameter3.Visible = true;
                    parameter3Label.Visible = true;
                }

                // Row 4 is hidden for the three types that use fewer than four rows: EtInitiator,
                // TimeAtRisk and Lognormal.
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
                {
                    parameter4.Visible = false;
                    parameter4Label.Visible = false;
                }
                else
                {
                    parameter4.Visible = true;
                    parameter4Label.Visible = true;
                }


                // Row 5 is shown for the types with a fifth value. For the phased types, row 5 + k
                // appears once ImportCount is greater than k. This matches the unit rule above,
                // but does not require ResolveConflicts.
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508|| failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential || failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial || failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 0))
                {
                    parameter5.Visible = true;
                    parameter5Label.Visible = true;
                }
                else
                {
                    parameter5.Visible = false;
                    parameter5Label.Visible = false;
                }
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby || failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 1))
                {
                    parameter6.Visible = true;
                    parameter6Label.Visible = true;
                    // Here and in each later row check, the extra height is added for the rows
                    // that fall below the designed area.
                    num = this.baseHeight + this.rowSpacing;
                }
                else
                {
                    parameter6.Visible = false;
                    parameter6Label.Visible = false;
                }
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft || failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 2))
                {
                    parameter7.Visible = true;
                    parameter7Label.Visible = true;
                    num = this.baseHeight + 2 * this.rowSpacing;
                }
                else
                {
                    parameter7.Visible = false;
                    parameter7Label.Visible = false;
                }
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 3))
                {
                    parameter8.Visible = true;
                    parameter8Label.Visible = true;
                    num = this.baseHeight + 3 * this.rowSpacing;
                }
                else
                {
                    parameter8.Visible = false;
                    parameter8Label.Visible = false;
                }
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 4))
                {
                    parameter9.Visible = true;
                    parameter9Label.Visible = true;
                    num = this.baseHeight + 4 * this.rowSpacing;
                }
                else
                {
                    parameter9.Visible = false;
                    parameter9Label.Visible = false;
                }
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 5))
                {
                    parameter10.Visible = true;
                    parameter10Label.Visible = true;
                    num = this.baseHeight + 5 * this.rowSpacing;
                }
                else
                {
                    parameter10.Visible = false;
                    parameter10Label.Visible = false;
                }
                if ((failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft) ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 6))
                {
                    parameter11.Visible = true;
                    parameter11Label.Visible = true;
                    num = this.baseHeight + 6 * this.rowSpacing;
                }
                else
                {
                    parameter11.Visible = false;
                    parameter11Label.Visible = false;
                }
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                    ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) && project.ImportCount > 7))
                {
                    parameter12.Visible = true;
                    parameter12Label.Visible = true;
                    num = this.baseHeight + 7 * this.rowSpacing;
                }
                else
                {
                    parameter12.Visible = false;
                    parameter12Label.Visible = false;
                }

                // Rows 13 and 14 exist only for the phased types, with at least 9 and 10 imported
                // phases.
                if ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased || failureModel.Settings.Kind== ReliabilityModel.ModelType.FixedPhased) && 
                    project.ImportCount > 8)
                {
                    parameter13.Visible = true;
                    parameter13Label.Visible = true;
                    num = this.baseHeight + 8 * this.rowSpacing;
                }
                else
                {
                    parameter13.Visible = false;
                    parameter13Label.Visible = false;
                }

                if ((failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased) &&
                    project.ImportCount > 9)
                {
                    parameter14.Visible = true;
                    parameter14Label.Visible = true;
                    num = this.baseHeight + 9 * this.rowSpacing;
                }
                else
                {
                    parameter14.Visible = false;
                    parameter14Label.Visible = false;
                }


                // distribution1 is hidden for Sequential, whose row 2 is Tau and whose slot 1
                // places genericParameter2 at the same spot.
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
                {
                    distribution1.Visible = false;
                }
                else
                {
                    distribution1.Visible = true;
                }

                // distribution2 is shown for the listed types. Among the types handled in this
                // file, EtInitiator, Poisson, Sequential, TimeAtRisk and Lognormal hide it.
                if (failureModel.Settings.Kind != ReliabilityModel.ModelType.Fixed && failureModel.Settings.Kind != ReliabilityModel.ModelType.Rate &&
                    failureModel.Settings.Kind != ReliabilityModel.ModelType.Mttf && failureModel.Settings.Kind != ReliabilityModel.ModelType.Dormant &&
                    failureModel.Settings.Kind != ReliabilityModel.ModelType.Iec61508 && failureModel.Settings.Kind != ReliabilityModel.ModelType.Iec61508Ft &&
                    failureModel.Settings.Kind != ReliabilityModel.ModelType.Weibull && failureModel.Settings.Kind != ReliabilityModel.ModelType.Standby && failureModel.Settings.Kind != ReliabilityModel.ModelType.Binomial && failureModel.Settings.Kind != ReliabilityModel.ModelType.RateMttr && failureModel.Settings.Kind != ReliabilityModel.ModelType.SteadyState && failureModel.Settings.Kind != ReliabilityModel.ModelType.FixedPhased &&
                    failureModel.Settings.Kind != ReliabilityModel.ModelType.RatePhased)
                {
                    distribution2.Visible = false;
                }
                else
                {
                    distribution2.Visible = true;
                }
                // distribution3 is used only by Standby, whose third pair is the repair rate.
                if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
                {
                    distribution3.Visible = true;
                }
                else
                {
                    distribution3.Visible = false;
                }

                // Size is assigned only when the height differs, so the form is left alone when
                // the number of visible rows has not changed. Only the height changes; the width
                // is kept.
                Size size = base.Size;

                if (size.Height != num)
                {
                    Size = new Size(Size.Width, num);
                }
            }

            // Notes

       

        if (section == 0 || section == 3)
        {
            // Fills the eight note boxes, limits each to RowLimit characters, and sets their tab
            // captions from the project's first eight aliases, in the same order as the fields.
            // project.Aliases must hold at least eight entries.
            notes1.Text = failureModel.Title;
            notes2.Text = failureModel.Subtitle;
            notes3.Text = failureModel.Footer;
            notes4.Text = failureModel.Header;
            notes5.Text = failureModel.Notes;
            notes6.Text = failureModel.Remarks;
            notes7.Text = failureModel.Reference;
            notes8.Text = failureModel.Code;
            notes1.MaxLength = ProjectDataManager.RowLimit;
            notes2.MaxLength = ProjectDataManager.RowLimit;
            notes3.MaxLength = ProjectDataManager.RowLimit;
            notes4.MaxLength = ProjectDataManager.RowLimit;
            notes5.MaxLength = ProjectDataManager.RowLimit;
            notes6.MaxLength = ProjectDataManager.RowLimit;
            notes7.MaxLength = ProjectDataManager.RowLimit;
            notes8.MaxLength = ProjectDataManager.RowLimit;
            notes1Tab.Text = project.Aliases[0];
            notes2Tab.Text = project.Aliases[1];
            notes3Tab.Text = project.Aliases[2];
            notes4Tab.Text = project.Aliases[3];
            notes5Tab.Text = project.Aliases[4];
            notes6Tab.Text = project.Aliases[5];
            notes7Tab.Text = project.Aliases[6];
            notes8Tab.Text = project.Aliases[7];

        }

        // Generic data groups

        if (section == 0 || section == 4)
        {


            // BeginUpdate and EndUpdate suspend drawing while the list is rebuilt. The not-set
            // entry is added first, but the list is sorted, so it need not stay at index 0; the
            // current group is therefore found with FindStringExact.
            group.BeginUpdate();
            group.Items.Clear();
            group.Items.Add(ValueConverter.GetNotSetLabel());

            for (int i = 0; i < project.GenericDataGroupCount(); i++)
            {
                TreeEntry dataGroup = project.GetGenericDataGroup(i);
                group.Items.Add(dataGroup.Name);
            }

            int index = -1;

            // An Index of -1 selects the not-set entry. Otherwise the group's name is looked up,
            // and if the name is not in the list, FindStringExact yields -1 and the list is left
            // with no selection.
            if (failureModel.Index == -1)
            {
                index = group.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                TreeEntry dataGroup = project.GetGenericDataGroup(failureModel.Index);
                index = group.FindStringExact(dataGroup.Name);

            }

            group.SelectedIndex = index;
            group.EndUpdate();

        }

        // Type list

        

        if (section == 0 || section == 5)
        {
            // Lists every model type label in enum order.
            type.BeginUpdate();
            type.Items.Clear();

            for (int i = 0; i < ReliabilityModel.GetModelTypeCount(); i++)
            {
                type.Items.Add(ReliabilityModel.GetModelTypeLabel((ReliabilityModel.ModelType)i));
            }

            // This works only because the labels were added in enum order and the list is
            // unsorted.
            type.SelectedIndex = (int)failureModel.Settings.Kind;
            type.EndUpdate();
        }


        // Writes the model's current values into the boxes for the current type. FormatNumber is
        // used for real values and FormatInteger for counts, matching ParseDouble and ParseInt in
        // the TextChanged handlers. Boxes the type does not use keep their earlier text but are
        // hidden by section 2.
        if (section == 0 || section == 6)
        {
            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRate);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRateDeviation);

                parameter5.Text = ValueConverter.FormatInteger(failureModel.Settings.ComponentCount);
                parameter6.Text = ValueConverter.FormatInteger(failureModel.Settings.ParallelCount);
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.Unavailability);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.UnavailabilityDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.WeightFactor);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.WeightFactorDeviation);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.WeightFactor);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.WeightFactorDeviation);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttf);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.MttfDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttr);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.MttrDeviation);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttr);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.MttrDeviation);
                parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.Tau);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttr);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.MttrDeviation);
                parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.Tau);
                parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.MissionTime);
                parameter7.Text = ValueConverter.FormatNumber(failureModel.Settings.MaxValue);
                parameter8.Text = ValueConverter.FormatNumber(failureModel.Settings.MinValue);
                parameter9.Text = ValueConverter.FormatNumber(failureModel.Settings.Confidence);
                parameter10.Text = ValueConverter.FormatNumber(failureModel.Settings.Duration);

            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttr);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.MttrDeviation);
                parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.Tau);
                parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.MissionTime);
                parameter7.Text = ValueConverter.FormatNumber(failureModel.Settings.MaxValue);
                parameter8.Text = ValueConverter.FormatNumber(failureModel.Settings.MinValue);
                parameter9.Text = ValueConverter.FormatNumber(failureModel.Settings.Confidence);
                parameter10.Text = ValueConverter.FormatNumber(failureModel.Settings.Duration);
                parameter11.Text = ValueConverter.FormatNumber(failureModel.Settings.FaultTauFactor);
                parameter12.Text = ValueConverter.FormatNumber(failureModel.Settings.FaultTau);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatInteger(failureModel.Settings.ComponentCount);
                parameter4.Text = ValueConverter.FormatInteger(failureModel.Settings.SpareCount);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRate);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRateDeviation);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttr);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.MttrDeviation);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttr);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.MttrDeviation);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.Tau);
                parameter3.Text = ValueConverter.FormatInteger(failureModel.Settings.SequenceStart);
                parameter4.Text = ValueConverter.FormatInteger(failureModel.Settings.SequenceMiddle);
                parameter5.Text = ValueConverter.FormatInteger(failureModel.Settings.SequenceEnd);
                parameter6.Text = ValueConverter.FormatInteger(failureModel.Settings.Cycles);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Sigma);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.SigmaDeviation);
                parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRate);
                parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRateDeviation);
                parameter7.Text = ValueConverter.FormatInteger(failureModel.Settings.Phases);
                parameter8.Text = ValueConverter.FormatInteger(failureModel.Settings.Stages);
                parameter9.Text = ValueConverter.FormatInteger(failureModel.Settings.Groups);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.TestInterval);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.ScaleParameter);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.ScaleDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttr);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.MttrDeviation);
                parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.ShapeParameter);
                parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.ShapeDeviation);
                parameter7.Text = ValueConverter.FormatNumber(failureModel.Settings.Tau);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.Mttf);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.MttfDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.StdDeviation);


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.Unavailability);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.UnavailabilityDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.WeightFactor);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.WeightFactorDeviation);
                // ResolveConflicts chooses between CoefficientMaxes and Coefficients. parameter5
                // to parameter14 map to index 0 to 9, so each array must hold at least ten
                // entries.
                if (project.ResolveConflicts)
                {
                    parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[0]);
                    parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[1]);
                    parameter7.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[2]);
                    parameter8.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[3]);
                    parameter9.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[4]);
                    parameter10.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[5]);
                    parameter11.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[6]);
                    parameter12.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[7]);
                    parameter13.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[8]);
                    parameter14.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMaxes[9]);
                }
                else
                {
                    parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[0]);
                    parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[1]);
                    parameter7.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[2]);
                    parameter8.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[3]);
                    parameter9.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[4]);
                    parameter10.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[5]);
                    parameter11.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[6]);
                    parameter12.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[7]);
                    parameter13.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[8]);
                    parameter14.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[9]);
                }


            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
            {
                parameter1.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRate);
                parameter2.Text = ValueConverter.FormatNumber(failureModel.Settings.FailureRateDeviation);
                parameter3.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRate);
                parameter4.Text = ValueConverter.FormatNumber(failureModel.Settings.RepairRateDeviation);
                // RatePhased reads CoefficientMins where FixedPhased reads CoefficientMaxes. Both
                // fall back to the same Coefficients array.
                if (project.ResolveConflicts)
                {
                    parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[0]);
                    parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[1]);
                    parameter7.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[2]);
                    parameter8.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[3]);
                    parameter9.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[4]);
                    parameter10.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[5]);
                    parameter11.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[6]);
                    parameter12.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[7]);
                    parameter13.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[8]);
                    parameter14.Text = ValueConverter.FormatNumber(failureModel.Settings.CoefficientMins[9]);
                }
                else
                {
                    parameter5.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[0]);
                    parameter6.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[1]);
                    parameter7.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[2]);
                    parameter8.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[3]);
                    parameter9.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[4]);
                    parameter10.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[5]);
                    parameter11.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[6]);
                    parameter12.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[7]);
                    parameter13.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[8]);
                    parameter14.Text = ValueConverter.FormatNumber(failureModel.Settings.Coefficients[9]);
                }

            }
        }


        // Distribution 1

        if (section == 0 || section == 7)
        {

            // All three distribution lists are refilled with every distribution type in enum order
            // and are unsorted, so the selected index equals the enum value. If no branch below
            // matches the current type, the cleared list is left with no selection.
            distribution1.BeginUpdate();
            distribution1.Items.Clear();

            for (int i = 0; i < ReliabilityModel.GetDistributionTypeCount(); i++)
            {
                distribution1.Items.Add(ReliabilityModel.GetDistributionTypeLabel((ReliabilityModel.DistributionType)i));
            }

            // distribution1 belongs to the first value of each type: FailureRateDistribution for
            // the rate-based types, UnavailabilityDistribution for Fixed and FixedPhased,
            // WeightFactorDistribution for EtInitiator, MttfDistribution for Mttf and Lognormal,
            // and ScaleDistribution for Weibull. distribution1_SelectedIndexChanged uses the same
            // mapping.
            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby
                )
            {
                distribution1.SelectedIndex = (int)failureModel.Settings.FailureRateDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
            {
                distribution1.SelectedIndex = (int)failureModel.Settings.FailureRateDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
            {
                distribution1.SelectedIndex = (int)failureModel.Settings.UnavailabilityDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
            {
                distribution1.SelectedIndex = (int)failureModel.Settings.WeightFactorDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
            {
                distribution1.SelectedIndex = (int)failureModel.Settings.MttfDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
            {
                distribution1.SelectedIndex = (int)failureModel.Settings.ScaleDistribution;
            }


            distribution1.EndUpdate();

            // Distribution 2 
            distribution2.BeginUpdate();
            distribution2.Items.Clear();

            for (int i = 0; i < ReliabilityModel.GetDistributionTypeCount(); i++)
            {
                distribution2.Items.Add(ReliabilityModel.GetDistributionTypeLabel((ReliabilityModel.DistributionType)i));
            }

            // distribution2 belongs to the second pair: RepairRateDistribution for Binomial, Rate
            // and RatePhased, WeightFactorDistribution for Fixed and FixedPhased,
            // SigmaDistribution for Standby, and MttrDistribution for the MTTR-based types.
            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
            {
                distribution2.SelectedIndex = (int)failureModel.Settings.RepairRateDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
            {
                distribution2.SelectedIndex = (int)failureModel.Settings.RepairRateDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
            {
                distribution2.SelectedIndex = (int)failureModel.Settings.WeightFactorDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
            {
                distribution2.SelectedIndex = (int)failureModel.Settings.SigmaDistribution;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
            {
                distribution2.SelectedIndex = (int)failureModel.Settings.MttrDistribution;
            }


            distribution2.EndUpdate();

            // Distribution 3 

            distribution3.BeginUpdate();
            distribution3.Items.Clear();

            for (int i = 0; i < ReliabilityModel.GetDistributionTypeCount(); i++)
            {
                distribution3.Items.Add(ReliabilityModel.GetDistributionTypeLabel((ReliabilityModel.DistributionType)i));
            }

            // Standby keeps RepairRateDistribution in distribution3, because its distribution2 is
            // taken by Sigma.
            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
            {
                distribution3.SelectedIndex = (int)failureModel.Settings.RepairRateDistribution;
            }

            distribution3.EndUpdate();

        }

        // Weibull

        if (section == 0 || section == 8)
        {
            // The Weibull set list is built like the group list: a not-set entry plus every set's
            // title, sorted, with the selection found by title.
            weibullSetCombo.BeginUpdate();
            weibullSetCombo.Items.Clear();
            weibullSetCombo.Items.Add(ValueConverter.GetNotSetLabel());

            for (int i = 0; i < project.WeibullSetCount(); i++)
            {
                WeibullAnalysis weibullSet = project.GetWeibullSet(i);
                weibullSetCombo.Items.Add(weibullSet.Title);
            }

            int index = -1;

            // A SourceIndex of -1 means the model takes its Weibull parameters from no set.
            if (failureModel.SourceIndex == -1)
            {
                index = weibullSetCombo.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                WeibullAnalysis weibullSet = project.GetWeibullSet(failureModel.SourceIndex);
                index = weibullSetCombo.FindStringExact(weibullSet.Title);

            }

            weibullSetCombo.SelectedIndex = index;
            weibullSetCombo.EndUpdate();
        }



        // First unlocks every box and distribution list, then locks according to the link and the
        // type. Three rules apply. flag4 locks everything. A rule of the row's measure kind found
        // by RuleGroup.ContainsRuleKind locks the value and usually its deviation.
        // project.SelectedIndex 0 locks most deviation rows and their distribution lists. The
        // measure kinds tested here are the slot kinds that section 14 assigns.
        if (section == 0 || section == 9)
        {
            parameter1.ReadOnly = false;
            parameter2.ReadOnly = false;
            parameter3.ReadOnly = false;
            parameter4.ReadOnly = false;
            parameter5.ReadOnly = false;
            parameter6.ReadOnly = false;
            parameter7.ReadOnly = false;
            parameter8.ReadOnly = false;
            parameter9.ReadOnly = false;
            parameter10.ReadOnly = false;
            parameter11.ReadOnly = false;
            parameter12.ReadOnly = false;
            parameter13.ReadOnly = false;
            parameter14.ReadOnly = false;

            distribution1.Enabled = true;
            distribution2.Enabled = true;
            distribution3.Enabled = true;

            // With flag4 set, nothing in this section stays editable, whatever the type.
            if (flag4)
            {
                parameter1.ReadOnly = true;
                parameter2.ReadOnly = true;
                parameter3.ReadOnly = true;
                parameter4.ReadOnly = true;
                parameter5.ReadOnly = true;
                parameter6.ReadOnly = true;
                parameter7.ReadOnly = true;
                parameter8.ReadOnly = true;
                parameter9.ReadOnly = true;
                parameter10.ReadOnly = true;
                parameter11.ReadOnly = true;
                parameter12.ReadOnly = true;
                parameter13.ReadOnly = true;
                parameter14.ReadOnly = true;

                distribution1.Enabled = false;
                distribution2.Enabled = false;
                distribution3.Enabled = false;

            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
            {
                // A chosen Weibull set locks the scale and shape rows (1, 5 and 6), which
                // weibullSetCombo_SelectedIndexChanged loads from the set. The scale deviation row
                // 2 and distribution1 lock only for SelectedIndex 0 or a lifetime rule.
                if (failureModel.SourceIndex != -1 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.CharacteristicLifetime))
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.CharacteristicLifetime))
                {
                    parameter2.ReadOnly = true;
                }

                if (failureModel.SourceIndex != -1)
                {
                    parameter5.ReadOnly = true;
                }
                if (failureModel.SourceIndex != -1)
                {
                    parameter6.ReadOnly = true;
                }


                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.CharacteristicLifetime))
                {
                    distribution1.Enabled = false;
                }

                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair) || flag2)
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.TestInterval))
                {
                    parameter7.ReadOnly = true;
                }

            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
            {
                // Row 1 locks for a failure-rate rule or an enabled link (flag1). The if with an
                // empty body leaves row 2 editable only when SelectedIndex is not 0 and no
                // failure-rate rule exists; in every other case the else locks row 2 and
                // distribution1. Other branches state this same rule directly.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex != 0 &&
                  RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) == false)
                {
                }
                else
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.RepairRate))
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.RepairRate))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
            {
                // Same rules as Binomial and Rate. The phase rows 5 to 14 are not locked here,
                // only by flag4.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.RepairRate))
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.RepairRate))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }




            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
            {
                // Fixed and FixedPhased lock by Unavailability and Frequency rules. flag1 plays no
                // part here, because row 1 is not a failure rate.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.Unavailability))
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.Unavailability))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.Frequency))
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.Frequency))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }

            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
            {
                // The IEC types follow the failure-rate and MTTR rules, with flag2 also locking
                // MTTR. A test-interval rule locks Tau on row 5.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair) || flag2)
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.TestInterval))
                {
                    parameter5.ReadOnly = true;
                }
                // The type test repeats the branch condition, so flag3 alone decides. It locks
                // MissionTime, MaxValue and MinValue, which are three of the four fields that
                // converterButton_Click writes.
                if (flag3 && (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft))
                {
                    parameter6.ReadOnly = true;
                    parameter7.ReadOnly = true;
                    parameter8.ReadOnly = true;
                }

            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
            {
                // Dormant uses the same failure-rate, MTTR and test-interval rules as the IEC
                // types, without rows 6 to 8.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair) || flag2)
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.TestInterval))
                {
                    parameter5.ReadOnly = true;
                }

            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
            {
                // RateMttr: failure-rate and MTTR rules, with flag1 and flag2 as in the IEC
                // branch.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair) || flag2)
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }

            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
            {
                // SteadyState uses exactly the RateMttr rules.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair) || flag2)
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }
            }


            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
            {
                // Sequential has no deviation rows, so SelectedIndex is not consulted. Its row 2
                // (Tau) locks for a test-interval rule.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.TestInterval))
                {
                    parameter2.ReadOnly = true;
                }



            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
            {
                // EtInitiator locks its weight factor for a Frequency rule. Row 2 and
                // distribution1 lock for SelectedIndex 0 or that rule, as written with the empty
                // if.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.Frequency))
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex != 0 &&
                   RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.Frequency) == false)
                {
                }
                else
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
            {
                // Mttf locks row 1 for a mean-time-to-failure rule. flag1 is not used for this
                // row; flag2 still locks the MTTR row.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToFailure))
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToFailure))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair) || flag2)
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToRepair))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }

            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
            {
                // Lognormal locks rows 1 and 2 on the mean-time-to-failure rule, with the same
                // SelectedIndex condition for row 2.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToFailure))
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex != 0 &&
                   RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.MeanTimeToFailure) == false)
                {
                }
                else
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
            {
                // Standby has three pairs, each with its own distribution list: failure rate
                // (flag1 also applies), standby failure rate (Sigma) and repair rate.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.StandbyFailureRate))
                {
                    parameter3.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                   RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.StandbyFailureRate))
                {
                    parameter4.ReadOnly = true;
                    distribution2.Enabled = false;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.RepairRate))
                {
                    parameter5.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.RepairRate))
                {
                    parameter6.ReadOnly = true;
                    distribution3.Enabled = false;
                }
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
            {
                // Poisson: only the failure-rate pair can lock. The integer rows 3 and 4 stay
                // editable unless flag4 is set.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (project.SelectedIndex == 0 ||
                    RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate))
                {
                    parameter2.ReadOnly = true;
                    distribution1.Enabled = false;
                }
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
            {
                // TimeAtRisk locks row 1 for a failure-rate rule or flag1, and the test interval
                // on row 3 for a TimeAtRisk rule. Its deviation row is not locked by
                // SelectedIndex.
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.FailureRate) || flag1)
                {
                    parameter1.ReadOnly = true;
                }
                if (RuleGroup.ContainsRuleKind(project, failureModel, ReliabilityParameter.MeasureType.TimeAtRisk))
                {
                    parameter3.ReadOnly = true;
                }

            }
        }

        // Weibull set

        if (section == 0 || section == 10)
        {
            // The Weibull set list is disabled under flag4 and shown only for the Weibull type.
            if (flag4)
            {
                weibullSetCombo.Enabled = false;
            }
            else
            {
                weibullSetCombo.Enabled = true;
            }

            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
            {
                weibullSetCombo.Visible = true;
            }
            else
            {
                weibullSetCombo.Visible = false;
            }
        }


        // Hyperlinks

        if (section == 0 || section == 11)
        {
            // Reshows the stored tag. button10_Click calls this section after storing a picked
            // file.
            hyperlink.Text = failureModel.Tag;

        }



        // Generic parameters

    
        if (section == 0 || section == 14)
        {
            // Rebuilds the slot plan for the current type, then each list. All slots start unused,
            // and an unconditional model leaves them unused, so all five generic lists are hidden
            // for it.
            for (int i = 0; i < 7; i++)
            {
                slotUsed[i] = false;
            }
            if (failureModel.IsUnconditional)
            {

            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate || failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.RepairRate;

            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.RepairRate;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed || failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.Unavailability;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.Frequency;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.MeanTimeToRepair;
                slotUsed[4] = true;
                slotKinds[4] = ReliabilityParameter.MeasureType.TestInterval;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.MeanTimeToRepair;
                slotUsed[4] = true;
                slotKinds[4] = ReliabilityParameter.MeasureType.TestInterval;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.MeanTimeToRepair;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.Frequency;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.StandbyFailureRate;
                slotUsed[4] = true;
                slotKinds[4] = ReliabilityParameter.MeasureType.RepairRate;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.TimeAtRisk;
            }

            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
            {
                // When a Weibull set is chosen, the scale comes from the set, so the lifetime slot
                // is dropped. weibullSetCombo_SelectedIndexChanged removes lifetime entries at the
                // same time.
                if (failureModel.SourceIndex == -1)
                {
                    slotUsed[0] = true;
                    slotKinds[0] = ReliabilityParameter.MeasureType.CharacteristicLifetime;
                }

                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.MeanTimeToRepair;
                slotUsed[6] = true;
                slotKinds[6] = ReliabilityParameter.MeasureType.TestInterval;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.FailureRate;
                slotUsed[1] = true;
                slotKinds[1] = ReliabilityParameter.MeasureType.TestInterval;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.MeanTimeToFailure;
                slotUsed[2] = true;
                slotKinds[2] = ReliabilityParameter.MeasureType.MeanTimeToRepair;
            }
            else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
            {
                slotUsed[0] = true;
                slotKinds[0] = ReliabilityParameter.MeasureType.MeanTimeToFailure;
            }

            // Maps slot index to list: 0 to genericParameter1, 1 to genericParameter2, 2 to
            // genericParameter3, 4 to genericParameter5 and 6 to genericParameter7. Slots 3 and 5
            // have no list and are skipped.
            for (int i = 0; i < 7; i++)
            {
                ComboBox comboBox = null;

                if (i == 0)
                {
                    comboBox = genericParameter1;
                }
                else if (i == 1)
                {
                    comboBox = genericParameter2;
                }
                else if (i == 2)
                {
                    comboBox = genericParameter3;
                }
                else if (i == 4)
                {
                    comboBox = genericParameter5;
                }
                else if (i == 6)
                {
                    comboBox = genericParameter7;
                }

                if (comboBox != null)
                {
                    // Enabled is reset first, so a lock set on an earlier pass is lifted once its
                    // cause is gone.
                    comboBox.Enabled = true;

                    if (slotUsed[i])
                    {
                        comboBox.BeginUpdate();
                        comboBox.Items.Clear();
                        comboBox.Items.Add(ValueConverter.GetNotSetLabel());

                        // Lists only the project's generic parameters whose measure kind matches
                        // the slot's kind.
                        for (int j = 0; j < project.GenericParameterCount(); j++)
                        {
                            ReliabilityParameter parameter = project.GetGenericParameter(j);

                            if (parameter.Measure == slotKinds[i])
                            {
                                comboBox.Items.Add(parameter.Name);
                            }
                        }


                        // Looks for the model's entry of this slot's kind. If several entries
                        // match, the last one wins, and empty text means the slot has none.
                        string text = "";

                        for (int i2 = 0; i2 < failureModel.EntryCount(); i2++)
                        {
                            ReliabilityParameter parameter = project.GetGenericParameter(failureModel.GetEntry(i2).Index);

                            if (parameter.Measure == slotKinds[i])
                            {
                                text = parameter.Name;
                            }
                        }

                        int index = -1;

                        // Without a match the not-set entry is selected; with a match the entry's
                        // name is selected. Because the list is sorted, both cases are found by
                        // name.
                        if (text.Length == 0)
                        {
                            index = comboBox.FindStringExact(ValueConverter.GetNotSetLabel());
                            slotAssigned[i] = false;
                        }
                        else
                        {
                            index = comboBox.FindStringExact(text);
                            slotAssigned[i] = true;
                        }



                        comboBox.SelectedIndex = index;
                        comboBox.EndUpdate();

                        // A list that holds only the not-set entry is hidden, so a slot shows only
                        // when the project defines at least one parameter of its kind.
                        if (comboBox.Items.Count > 1)
                        {
                            comboBox.Visible = true;
                        }
                        else
                        {
                            comboBox.Visible = false;
                        }



                        // Locks are applied in order: a failure-rate slot under flag1, an MTTR
                        // slot under flag2, then any slot under flag4. Since flag4 implies flag1,
                        // a failure-rate slot is already caught by the first test.
                        if (slotKinds[i] == ReliabilityParameter.MeasureType.FailureRate && flag1 != false)
                        {
                            comboBox.Enabled = false;
                        }
                        else if (slotKinds[i] == ReliabilityParameter.MeasureType.MeanTimeToRepair && flag2 != false)
                        {
                            comboBox.Enabled = false;
                        }

                        else if (flag4)
                        {
                            comboBox.Enabled = false;
                        }

                    }
                    else
                    {
                        // An unused slot's list is hidden and the slot is recorded as unassigned.
                        comboBox.Visible = false;
                        slotAssigned[i] = false;
                    }
                }





            }


        }

        // Disable group if necessary

        if (section == 0 || section == 15)
        {
            // The data group can be chosen only for unconditional models. For every other model
            // both the list and its label are disabled.
            if (failureModel.IsUnconditional)
            {
                group.Enabled = true;
                groupLabel.Enabled = true;
            }
            else
            {
                group.Enabled = false;
                groupLabel.Enabled = false;
            }
        }




        // Update data link label

        if (section == 0 || section == 16)
        {
            // The label text passes through Translator, so it shows the translated word, in dark
            // green when the link is enabled and in grey when it is not.
            if (failureModel.Bounds.IsEnabled)
            {
                dataLinkLabel.Text = Translator.Translate("Active");
                dataLinkLabel.ForeColor = Color.DarkGreen;
            }
            else
            {
                dataLinkLabel.Text = Translator.Translate("Inactive");
                dataLinkLabel.ForeColor = Color.DarkGray;
            }
        }

        // IEC subsystem type state

        if (section == 0 || section == 17)
        {
            // The IEC subsystem list is disabled under flag4.
            if (flag4)
            {
                iecSubsystemType.Enabled = false;
            }
            else
            {
                iecSubsystemType.Enabled = true;
            }

            // Shown only for the two IEC types. It shares its position with weibullSetCombo.
            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
                failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
            {
                iecSubsystemType.Visible = true;
            }
            else
            {
                iecSubsystemType.Visible = false;
            }
        }

        // IEC subsystem type list


        if (section == 0 || section == 18)
        {
            // Lists the approximation methods in enum order; the list is unsorted.
            iecSubsystemType.BeginUpdate();
            iecSubsystemType.Items.Clear();

            for (int i = 0; i < AnalysisState.CountComponentTypes(); i++)
            {
                iecSubsystemType.Items.Add(AnalysisState.ComponentTypeLabel((AnalysisState.ApproximationMethod)i));
            }

            // Selecting by cast relies on the enum order used when filling the list.
            iecSubsystemType.SelectedIndex = (int)failureModel.Settings.Approximation;
            iecSubsystemType.EndUpdate();
        }


        // The converter button appears only for the two IEC types; converterButton_Click also
        // checks the type.
        if (section == 0 || section == 20)
        {
            // converter button

            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
                    failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
            {
                converterButton.Visible = true;
            }
            else
            {
                converterButton.Visible = false;
            }
        }


        if (section == 0 || section == 21)
        {
            // The converter's tip is fixed text. The external application's tip comes from
            // ExternalAppLauncher and falls back to a translated default when the returned text
            // has zero length.
            toolTip.SetToolTip(converterButton, Translator.Translate("IEC 61508 parameter converter"));

            if (ModuleLicense.GetLicenseLevel16() != ModuleLicense.LicenseLevel.None)
            {
                string text = ExternalAppLauncher.GetFailureModelTooltip();

                if (text.Length == 0)
                {
                    text = Translator.Translate("External application");
                }

                toolTip.SetToolTip(externalAppButton, text);

                // The launcher's bitmap replaces the image-list icon only when its assembly is
                // loaded and a bitmap is returned; otherwise the designer icon stays.
                if (ExternalAppLauncher.IsAssemblyLoaded())
                {
                    Bitmap bitmap = ExternalAppLauncher.GetFailureModelBitmap();

                    if (bitmap != null)
                    {
                        externalAppButton.Image = bitmap;
                    }
                }
            }
        }


        // Under flag4 the model type cannot be changed, matching the locked parameter rows.
        if (section == 0 || section == 22)
        {
            // read-only/read-write

            if (flag4)
            {
                type.Enabled = false;
            }
            else
            {
                type.Enabled = true;
            }



        }


        // Cleared last. Callers that refresh several sections in a row set and clear it once per
        // call.
        updating = false;
    }


   

    
    /// <summary>
    /// Copies the free-text fields into the model, trimmed, and refreshes the model's rule group
    /// before checking the ID. These values stay on the model object even when the checks below
    /// keep the dialog open.
    /// </summary>
    private void ok_Click(object sender, System.EventArgs e)
    {
        // Update the failure model from the dialog

        failureModel.Name = id.Text.Trim();
        // ID and description are read here and nowhere else. The parameter rows were already
        // written as they were typed.
        failureModel.Comment = description.Text.Trim();
        failureModel.Title = notes1.Text.Trim();
        failureModel.Subtitle = notes2.Text.Trim();
        failureModel.Footer = notes3.Text.Trim();
        failureModel.Header = notes4.Text.Trim();
        failureModel.Notes = notes5.Text.Trim();
        failureModel.Remarks = notes6.Text.Trim();
        failureModel.Reference = notes7.Text.Trim();
        failureModel.Code = notes8.Text.Trim();
        failureModel.Tag = hyperlink.Text.Trim();

        // UpdateGroup runs with the new name already in place, before the uniqueness check.
        RuleGroup.UpdateGroup(project, failureModel);

        // FindFailureModel gives the position of a model with this name, or -1. A different
        // position means a duplicate. Example: editing model 3 without renaming gives 3, equal to
        // modelIndex, and passes; a new model (modelIndex -1) whose name already exists at
        // position 3 is rejected.
        int num = project.FindFailureModel(failureModel.Name);

        if (num != -1 && modelIndex != num)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
            // Returning without a DialogResult keeps the dialog open so the ID can be corrected.
            return;
        }

        // Only a model that passes Validate closes the dialog. If Validate fails, the dialog stays
        // open and this method shows nothing.
        if (failureModel.Validate())
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }



    /// <summary>
    /// Switches the model type and refreshes everything that depends on it: captions and height,
    /// values, distributions, locks, Weibull list, generic slots, IEC list state and converter
    /// button. Only Kind changes here; the other values in Settings are left as they are and
    /// section 6 shows the ones the new type uses.
    /// </summary>
    private void type_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        // A negative index means nothing is selected, and Kind is left unchanged.
        if (type.SelectedIndex >= 0)
        {
            failureModel.Settings.Kind = (ReliabilityModel.ModelType)type.SelectedIndex;
        }

        UpdateControls(2);
        UpdateControls(6);
        UpdateControls(7);
        UpdateControls(9);
        UpdateControls(10);
        UpdateControls(12);
        UpdateControls(14);
        UpdateControls(17);
        UpdateControls(20);
    }

    /// <summary>
    /// F1 opens the dialog's help page.
    /// </summary>
    private void FailureModelForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Failure_Model_Form.htm");
    }

    /// <summary>
    /// Cancelling the event stops the form from entering its help-cursor mode after the title-bar
    /// help button is pressed; the help page opens instead.
    /// </summary>
    private void FailureModelForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("Failure_Model_Form.htm");
    }

    /// <summary>
    /// Stores the data group index that FindGenericDataGroup gives for the selected name, using an
    /// empty name when nothing is selected. Section 4 treats -1 as no group.
    /// </summary>
    private void group_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (this.updating)
        {
            return;
        }
        string name = "";

        if (this.group.SelectedIndex >= 0)
        {
            name = (string)this.group.Items[this.group.SelectedIndex];
        }

        int num = this.project.FindGenericDataGroup(name);

        // Writes only when the index actually changes.
        if (num != this.failureModel.Index)
        {
            this.failureModel.Index = num;
        }
    }

    /// <summary>
    /// Links the model to a Weibull set chosen by title. When a set is found, lifetime-kind entries
    /// are removed and the set's parameters are loaded into Settings. Values, locks and generic
    /// slots are then refreshed, so the scale and shape rows become read-only and the lifetime slot
    /// disappears.
    /// </summary>
    private void weibullSetCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (this.updating)
        {
            return;
        }
        string name = "";

        if (this.weibullSetCombo.SelectedIndex >= 0)
        {
            name = (string)this.weibullSetCombo.Items[this.weibullSetCombo.SelectedIndex];
        }
        int num = this.project.FindWeibullSet(name);

        if (num != this.failureModel.SourceIndex)
        {
            this.failureModel.SourceIndex = num;

            if (num != -1)
            {
                // Removal comes before loading. While SourceIndex is not -1, section 14 offers no
                // lifetime slot, so no list can add such an entry again.
                this.failureModel.RemoveEntriesOfKind(this.project, ReliabilityParameter.MeasureType.CharacteristicLifetime);
                WeibullAnalysis weibullSet = this.project.GetWeibullSet(num);
                this.failureModel.Settings.LoadWeibullParameters(weibullSet);
            }

            UpdateControls(6);
            UpdateControls(9);
            UpdateControls(14);
        }


    }

    /// <summary>
    /// Stores the selected approximation method. Because the list is unsorted, the index is the
    /// enum value. Only a real change is written.
    /// </summary>
    private void iecSubsystemType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (iecSubsystemType.SelectedIndex >= 0)
        {
            if ((int)failureModel.Settings.Approximation != iecSubsystemType.SelectedIndex)
            {
                failureModel.Settings.Approximation = (AnalysisState.ApproximationMethod)iecSubsystemType.SelectedIndex;
            }
        }

    }

    /// <summary>
    /// Parses the box on every text change and stores the result in the field that row 1 maps to
    /// for the current type: Unavailability for Fixed and FixedPhased, WeightFactor for
    /// EtInitiator, Mttf for Mttf and Lognormal, ScaleParameter for Weibull, and FailureRate for
    /// all other types. Partly typed text goes to ParseDouble as it is.
    /// </summary>
    private void parameter1_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed)
        {
            failureModel.Settings.Unavailability = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
        {
            failureModel.Settings.WeightFactor = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
        {
            failureModel.Settings.Mttf = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.ScaleParameter = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
        {
            failureModel.Settings.Mttf = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            failureModel.Settings.Unavailability = ValueConverter.ParseDouble(parameter1.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            failureModel.Settings.FailureRate = ValueConverter.ParseDouble(parameter1.Text);
        }
    }

    /// <summary>
    /// Row 2 holds the deviation of row 1 for every type except Sequential, whose row 2 is Tau.
    /// </summary>
    private void parameter2_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed)
        {
            failureModel.Settings.UnavailabilityDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
        {
            failureModel.Settings.WeightFactorDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
        {
            failureModel.Settings.MttfDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
        {
            failureModel.Settings.MttfDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
        {
            failureModel.Settings.Tau = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.ScaleDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            failureModel.Settings.UnavailabilityDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            failureModel.Settings.FailureRateDeviation = ValueConverter.ParseDouble(parameter2.Text);
        }
    }

    /// <summary>
    /// Row 3 varies most: repair rate, weight factor, MTTR, Poisson's component count as an
    /// integer, Lognormal's standard deviation, Sequential's start value as an integer, Standby's
    /// Sigma, or TimeAtRisk's test interval. EtInitiator has no branch because its row 3 is hidden.
    /// </summary>
    private void parameter3_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
        {
            failureModel.Settings.RepairRate = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed)
        {
            failureModel.Settings.WeightFactor = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
        {
            failureModel.Settings.Mttr = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
        {
            failureModel.Settings.Mttr = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.Mttr = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.Mttr = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
        {
            failureModel.Settings.ComponentCount = ValueConverter.ParseInt(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
        {
            failureModel.Settings.StdDeviation = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
        {
            failureModel.Settings.RepairRate = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
        {
            failureModel.Settings.Mttr = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
        {
            failureModel.Settings.Mttr = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
        {
            failureModel.Settings.SequenceStart = ValueConverter.ParseInt(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.Sigma = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
        {
            failureModel.Settings.TestInterval = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.Mttr = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            failureModel.Settings.WeightFactor = ValueConverter.ParseDouble(parameter3.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            failureModel.Settings.RepairRate = ValueConverter.ParseDouble(parameter3.Text);
        }
    }

    /// <summary>
    /// Row 4 is the deviation of row 3, except for Poisson's spare count and Sequential's middle
    /// value, both integers. EtInitiator, TimeAtRisk and Lognormal have no branch because their row
    /// 4 is hidden.
    /// </summary>
    private void parameter4_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
        {
            failureModel.Settings.RepairRateDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed)
        {
            failureModel.Settings.WeightFactorDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
        {
            failureModel.Settings.MttrDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
        {
            failureModel.Settings.MttrDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.MttrDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.MttrDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
        {
            failureModel.Settings.SpareCount = ValueConverter.ParseInt(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
        {
            failureModel.Settings.RepairRateDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
        {
            failureModel.Settings.MttrDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState)
        {
            failureModel.Settings.MttrDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
        {
            failureModel.Settings.SequenceMiddle = ValueConverter.ParseInt(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.SigmaDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.MttrDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            failureModel.Settings.WeightFactorDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            failureModel.Settings.RepairRateDeviation = ValueConverter.ParseDouble(parameter4.Text);
        }
    }

    /// <summary>
    /// Binomial's component count, Tau for Dormant and the IEC types, Sequential's end value,
    /// Standby's repair rate, Weibull's shape, or phase coefficient 0. For the phased types
    /// ResolveConflicts picks CoefficientMaxes (FixedPhased) or CoefficientMins (RatePhased), and
    /// otherwise the shared Coefficients array. The same pattern runs up to parameter14 with index
    /// 9.
    /// </summary>
    private void parameter5_TextChanged(object sender, System.EventArgs e)
    {

        if (updating)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
        {
            failureModel.Settings.ComponentCount = ValueConverter.ParseInt(parameter5.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
        {
            failureModel.Settings.Tau = ValueConverter.ParseDouble(parameter5.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.Tau = ValueConverter.ParseDouble(parameter5.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.Tau = ValueConverter.ParseDouble(parameter5.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
        {
            failureModel.Settings.SequenceEnd = ValueConverter.ParseInt(parameter5.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.RepairRate = ValueConverter.ParseDouble(parameter5.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.ShapeParameter = ValueConverter.ParseDouble(parameter5.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[0] = ValueConverter.ParseDouble(parameter5.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[0] = ValueConverter.ParseDouble(parameter5.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[0] = ValueConverter.ParseDouble(parameter5.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[0] = ValueConverter.ParseDouble(parameter5.Text);
            }
        }
    }

    /// <summary>
    /// Binomial's parallel count, the IEC MissionTime, Sequential's cycles, Standby's repair-rate
    /// deviation, Weibull's shape deviation, or phase coefficient 1.
    /// </summary>
    private void parameter6_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
        {
            failureModel.Settings.ParallelCount = ValueConverter.ParseInt(parameter6.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.MissionTime = ValueConverter.ParseDouble(parameter6.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.MissionTime = ValueConverter.ParseDouble(parameter6.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
        {
            failureModel.Settings.Cycles = ValueConverter.ParseInt(parameter6.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.RepairRateDeviation = ValueConverter.ParseDouble(parameter6.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.ShapeDeviation = ValueConverter.ParseDouble(parameter6.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[1] = ValueConverter.ParseDouble(parameter6.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[1] = ValueConverter.ParseDouble(parameter6.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[1] = ValueConverter.ParseDouble(parameter6.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[1] = ValueConverter.ParseDouble(parameter6.Text);
            }
        }
    }

    /// <summary>
    /// Standby's phase count, the IEC MaxValue, Weibull's Tau, or phase coefficient 2.
    /// </summary>
    private void parameter7_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.Phases = ValueConverter.ParseInt(parameter7.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.MaxValue = ValueConverter.ParseDouble(parameter7.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.MaxValue = ValueConverter.ParseDouble(parameter7.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.Tau = ValueConverter.ParseDouble(parameter7.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[2] = ValueConverter.ParseDouble(parameter7.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[2] = ValueConverter.ParseDouble(parameter7.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[2] = ValueConverter.ParseDouble(parameter7.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[2] = ValueConverter.ParseDouble(parameter7.Text);
            }
        }
    }

    /// <summary>
    /// Standby's stage count, the IEC MinValue, or phase coefficient 3.
    /// </summary>
    private void parameter8_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.Stages = ValueConverter.ParseInt(parameter8.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.MinValue = ValueConverter.ParseDouble(parameter8.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.MinValue = ValueConverter.ParseDouble(parameter8.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[3] = ValueConverter.ParseDouble(parameter8.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[3] = ValueConverter.ParseDouble(parameter8.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[3] = ValueConverter.ParseDouble(parameter8.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[3] = ValueConverter.ParseDouble(parameter8.Text);
            }
        }
    }

    /// <summary>
    /// Standby's group count, the IEC Confidence, or phase coefficient 4.
    /// </summary>
    private void parameter9_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.Groups = ValueConverter.ParseInt(parameter9.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.Confidence = ValueConverter.ParseDouble(parameter9.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.Confidence = ValueConverter.ParseDouble(parameter9.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[4] = ValueConverter.ParseDouble(parameter9.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[4] = ValueConverter.ParseDouble(parameter9.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[4] = ValueConverter.ParseDouble(parameter9.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[4] = ValueConverter.ParseDouble(parameter9.Text);
            }
        }
    }

    /// <summary>
    /// The IEC Duration, or phase coefficient 5.
    /// </summary>
    private void parameter10_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
       
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508)
        {
            failureModel.Settings.Duration = ValueConverter.ParseDouble(parameter10.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.Duration = ValueConverter.ParseDouble(parameter10.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[5] = ValueConverter.ParseDouble(parameter10.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[5] = ValueConverter.ParseDouble(parameter10.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[5] = ValueConverter.ParseDouble(parameter10.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[5] = ValueConverter.ParseDouble(parameter10.Text);
            }
        }
    }

    /// <summary>
    /// FaultTauFactor for Iec61508Ft, or phase coefficient 6.
    /// </summary>
    private void parameter11_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
       
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.FaultTauFactor = ValueConverter.ParseDouble(parameter11.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[6] = ValueConverter.ParseDouble(parameter11.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[6] = ValueConverter.ParseDouble(parameter11.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[6] = ValueConverter.ParseDouble(parameter11.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[6] = ValueConverter.ParseDouble(parameter11.Text);
            }
        }
    }

    /// <summary>
    /// FaultTau for Iec61508Ft, or phase coefficient 7.
    /// </summary>
    private void parameter12_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
       
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
        {
            failureModel.Settings.FaultTau = ValueConverter.ParseDouble(parameter12.Text);
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[7] = ValueConverter.ParseDouble(parameter12.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[7] = ValueConverter.ParseDouble(parameter12.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[7] = ValueConverter.ParseDouble(parameter12.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[7] = ValueConverter.ParseDouble(parameter12.Text);
            }
        }
    }

    /// <summary>
    /// Used only by the phased types, for coefficient 8.
    /// </summary>
    private void parameter13_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[8] = ValueConverter.ParseDouble(parameter13.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[8] = ValueConverter.ParseDouble(parameter13.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[8] = ValueConverter.ParseDouble(parameter13.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[8] = ValueConverter.ParseDouble(parameter13.Text);
            }
        }
    }

    /// <summary>
    /// Used only by the phased types, for coefficient 9, the last of the ten.
    /// </summary>
    private void parameter14_TextChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
       
        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMaxes[9] = ValueConverter.ParseDouble(parameter14.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[9] = ValueConverter.ParseDouble(parameter14.Text);
            }
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            if (project.ResolveConflicts)
            {
                failureModel.Settings.CoefficientMins[9] = ValueConverter.ParseDouble(parameter14.Text);
            }
            else
            {
                failureModel.Settings.Coefficients[9] = ValueConverter.ParseDouble(parameter14.Text);
            }
        }
    }

    /// <summary>
    /// Mirrors section 7's mapping for the first list. A negative index, which appears while the
    /// list is cleared, is ignored.
    /// </summary>
    private void distribution1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (distribution1.SelectedIndex < 0)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState
            )
        {
            failureModel.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distribution1.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
        {
            failureModel.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)distribution1.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            failureModel.Settings.UnavailabilityDistribution = (ReliabilityModel.DistributionType)distribution1.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
        {
            failureModel.Settings.WeightFactorDistribution = (ReliabilityModel.DistributionType)distribution1.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Lognormal)
        {
            failureModel.Settings.MttfDistribution = (ReliabilityModel.DistributionType)distribution1.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
        {
            failureModel.Settings.ScaleDistribution = (ReliabilityModel.DistributionType)distribution1.SelectedIndex;
        }

    }

    /// <summary>
    /// Mirrors section 7's mapping for the second list, including Sigma for Standby.
    /// </summary>
    private void distribution2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }
        if (distribution2.SelectedIndex < 0)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
        {
            failureModel.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)distribution2.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
        {
            failureModel.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)distribution2.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
        {
            failureModel.Settings.WeightFactorDistribution = (ReliabilityModel.DistributionType)distribution2.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.SigmaDistribution = (ReliabilityModel.DistributionType)distribution2.SelectedIndex;
        }
        else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.SteadyState ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull ||
            failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
        {
            failureModel.Settings.MttrDistribution = (ReliabilityModel.DistributionType)distribution2.SelectedIndex;
        }
    }

    /// <summary>
    /// Used only for Standby's repair-rate distribution.
    /// </summary>
    private void distribution3_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        if (distribution3.SelectedIndex < 0)
        {
            return;
        }

        if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
        {
            failureModel.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)distribution3.SelectedIndex;
        }

    }

    /// <summary>
    /// Lets the user pick a file for the hyperlink. CheckFileExists is off, so a typed name of a
    /// file that does not exist is accepted. RestoreDirectory restores the current directory after
    /// the dialog closes. The first filter is preselected.
    /// </summary>
    private void button10_Click(object sender, System.EventArgs e)
    {
        System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
        openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
        openFileDialog.FilterIndex = 1;
        openFileDialog.RestoreDirectory = true;
        openFileDialog.CheckFileExists = false;

        if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            // Compare strings

            if (failureModel.Tag != openFileDialog.FileName)
            {
                // The path goes straight to Tag and section 11 reshows it, so text typed into the
                // hyperlink box but not yet saved is replaced.
                failureModel.Tag = openFileDialog.FileName;
                UpdateControls(11);
            }
        }
    }

    /// <summary>
    /// Starts a process with a fixed web address as its file name. It does not depend on the model.
    /// </summary>
    private void button9_Click(object sender, System.EventArgs e)
    {
        System.Diagnostics.Process process = new System.Diagnostics.Process();
        process.StartInfo.FileName = "http://www.reliability-tools.example";
        process.Start();
    }
    /// <summary>
    /// Saves the box text to Tag first, so the link that is started is the one on screen.
    /// </summary>
    private void button2_Click(object sender, System.EventArgs e)
    {
        failureModel.Tag = hyperlink.Text.Trim();

        try
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = failureModel.Tag;
            process.Start();
        }
        catch (System.Exception ex)
        {
            // A failure to start is shown in an exception dialog, and the form stays open.
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), ex, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }
    }


    /// <summary>
    /// Opens the data link editor for this model. On OK the link is copied into Bounds, an empty
    /// description box takes the linked object's description, and values are pulled from the link's
    /// source. Every section that depends on type, values, locks or link status is then refreshed,
    /// including the type list and its enabled state, because the pulled data may change the type.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
        // Identifies this failure model to the editor by object type, project and modelIndex. The
        // two trailing -1 values are passed as given.
        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, project, modelIndex, -1, -1);

        DataLinkDefinitionForm dataLinkForm = new DataLinkDefinitionForm(failureModel.Bounds, slot, true);
        dataLinkForm.LoadSourceProject();
        if (dataLinkForm.ShowDialog() == DialogResult.OK)
        {
            // Copied into the model's existing Bounds object, so every later read of
            // failureModel.Bounds, including the flags in UpdateControls, sees the new link.
            failureModel.Bounds.CopyFrom(dataLinkForm.sourceLink);

            // Update description if not specified

            if (description.Text.Length == 0)
            {
                // Only the box changes here; Comment takes the box text in ok_Click.
                description.Text = dataLinkForm.objectDescription;
            }
            if (failureModel.Bounds.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
            {
                ProjectSourceHelper.UpdateFailureModelValues(project, failureModel, true);
            }
            else if (failureModel.Bounds.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
            {
                // If the editor loaded no source project, no values are pulled for an external
                // link.
                if (dataLinkForm.sourceProject != null)
                {
                    ProjectSourceHelper.UpdateFailureModelFromProject(dataLinkForm.sourceProject, project, failureModel, true, false);
                }
            }
            else if (failureModel.Bounds.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
            {
                bool flag = false;

                // When GetLicenseLevel1() is not None and the local parts library is not selected
                // in the startup settings, the user signs in to the enterprise service; otherwise
                // the local library connection is opened.
                if (ModuleLicense.GetLicenseLevel1() != ModuleLicense.LicenseLevel.None && StartupSettings.Settings.enterpriseUseLocalPartsLibrary == false)
                {
                    flag = EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm);
                }
                else
                {
                    flag = PartsLibrary.OpenConnection();
                }

                // Values are applied and CloseConnection is called only when the sign-in or the
                // connection succeeded.
                if (flag)
                {
                    ProjectSourceHelper.ApplyLibraryFailureModel(project, failureModel, true, false);
                    PartsLibrary.CloseConnection();
                }
            }





            // Refreshes the link status first, then the sections that depend on the pulled values
            // and the new lock state.
            UpdateControls(16);
            UpdateControls(2);
            UpdateControls(5);
            UpdateControls(6);
            UpdateControls(7);
            UpdateControls(9);
            UpdateControls(10);
            UpdateControls(12);
            UpdateControls(14);
            UpdateControls(17);
            UpdateControls(20);
            UpdateControls(22);

        }
    }

    /// <summary>
    /// Shared by all five generic lists. It rescans every used slot and makes the model's entries
    /// match the lists: for each slot it finds the first entry whose parameter has the slot's
    /// measure kind, then adds, removes or repoints that entry.
    /// </summary>
    private void genericParameter1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (updating)
        {
            return;
        }

        for (int i = 0; i < 7; i++)
        {
            if (slotUsed[i])
            {
                ComboBox comboBox = null;

                if (i == 0)
                {
                    comboBox = genericParameter1;
                }
                else if (i == 1)
                {
                    comboBox = genericParameter2;
                }
                else if (i == 2)
                {
                    comboBox = genericParameter3;
                }
                else if (i == 4)
                {
                    comboBox = genericParameter5;
                }
                else if (i == 6)
                {
                    comboBox = genericParameter7;
                }

                if (comboBox != null)
                {
                    string text = "";

                    if (comboBox.SelectedIndex >= 0)
                    {
                        text = (string)comboBox.Items[comboBox.SelectedIndex];
                    }
                    // An empty name is used when the list has no selection. A result of -1 is
                    // treated below as no parameter for this slot.
                    int num = project.FindGenericParameter(text);

                    int index;
                    for (index = 0; index < failureModel.EntryCount(); index++)
                    {
                        ReliabilityParameter parameter = project.GetGenericParameter(failureModel.GetEntry(index).Index);

                        if (parameter.Measure == slotKinds[i])
                        {
                            break;
                        }
                    }
                    // Three cases. With no entry of this kind and a parameter chosen, an entry is
                    // added. With an entry and nothing chosen, it is removed. Otherwise the entry
                    // is pointed at the chosen parameter. Example: a Rate model whose slot 0 list
                    // is set to the not-set entry, with FindGenericParameter giving -1, loses its
                    // failure-rate entry.
                    if (index == failureModel.EntryCount())
                    {
                        if (num != -1)
                        {
                            failureModel.AddEntry(num);
                        }
                    }
                    else if (num == -1)
                    {
                        failureModel.RemoveEntryAt(index);
                    }
                    else
                    {
                        failureModel.GetEntry(index).Index = num;
                    }
                }
            }
        }

        // Rebuilds the rule group from the changed entries, then refreshes captions, values,
        // distributions and locks. The generic lists themselves are not refilled here.
        RuleGroup.UpdateGroup(project, failureModel);


        UpdateControls(2);
        UpdateControls(6);
        UpdateControls(7);
        UpdateControls(9);


    }

    /// <summary>
    /// Acts only for the two IEC types, matching the button's visibility.
    /// </summary>
    private void converterButton_Click(object sender, EventArgs e)
    {
        if (failureModel.Settings.Kind != ReliabilityModel.ModelType.Iec61508 &&
                    failureModel.Settings.Kind != ReliabilityModel.ModelType.Iec61508Ft)
        {
            return;
        }
       
        // Seeds the converter with FailureRate, MissionTime, MaxValue and MinValue. On OK the four
        // results are written back to those same fields in the same order, and section 6 reshows
        // rows 1, 6, 7 and 8.
        FailureModelIECForm failureModelIECForm = new FailureModelIECForm(project, failureModel.Settings.FailureRate, failureModel.Settings.MissionTime, failureModel.Settings.MaxValue, failureModel.Settings.MinValue);

        if (failureModelIECForm.ShowDialog(this) == DialogResult.OK)
        {
            failureModel.Settings.FailureRate = failureModelIECForm.totalFailureRate;
            failureModel.Settings.MissionTime = failureModelIECForm.dangerousFailurePercent;
            failureModel.Settings.MaxValue = failureModelIECForm.dangerousCoveragePercent;
            failureModel.Settings.MinValue = failureModelIECForm.safeCoveragePercent;

            UpdateControls(6);


        }
    }

    /// <summary>
    /// Shows what refers to this model, and returns early for a model with no list position.
    /// </summary>
    private void dependencyButton_Click(object sender, EventArgs e)
    {
        if (modelIndex == -1)
        {
            return;
        }

        // The same slot shape as in button1_Click. NULLOBJECT is passed as the object-type
        // argument of FindReferences.
        ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, project, modelIndex, -1, -1);
        SlotList references = project.FindReferences(slot, FaultTreeModel.ObjectType.NULLOBJECT);


        DependenciesForm dependenciesForm = new DependenciesForm(slot, references);
        dependenciesForm.ShowDialog(this);
    }

    /// <summary>
    /// Hands the project and model to the external application launcher, then refreshes every
    /// section the launch could change. This is the data link refresh set plus the IEC list
    /// contents (section 18).
    /// </summary>
    private void externalAppButton_Click(object sender, EventArgs e)
    {
        ExternalAppLauncher.LaunchExternalApp(project, failureModel);


        UpdateControls(16);
        UpdateControls(2);
        UpdateControls(5);
        UpdateControls(6);
        UpdateControls(7);
        UpdateControls(9);
        UpdateControls(10);
        UpdateControls(12);
        UpdateControls(14);
        UpdateControls(17);
        UpdateControls(18);
        UpdateControls(20);
        UpdateControls(22);

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is null if InitializeComponent never created it. Disposing it releases the
        // image list and the tooltip.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }




    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FailureModelForm));
        this.mainTabControl = new System.Windows.Forms.TabControl();
        this.generalTab = new System.Windows.Forms.TabPage();
        this.genericParameter7 = new System.Windows.Forms.ComboBox();
        this.iecSubsystemType = new System.Windows.Forms.ComboBox();
        this.genericParameter5 = new System.Windows.Forms.ComboBox();
        this.genericParameter3 = new System.Windows.Forms.ComboBox();
        this.genericParameter2 = new System.Windows.Forms.ComboBox();
        this.genericParameter1 = new System.Windows.Forms.ComboBox();
        this.weibullSetCombo = new System.Windows.Forms.ComboBox();
        this.parameter6Unit = new System.Windows.Forms.Label();
        this.parameter4Unit = new System.Windows.Forms.Label();
        this.parameter2Unit = new System.Windows.Forms.Label();
        this.parameter14Unit = new System.Windows.Forms.Label();
        this.parameter13Unit = new System.Windows.Forms.Label();
        this.parameter12Unit = new System.Windows.Forms.Label();
        this.parameter11Unit = new System.Windows.Forms.Label();
        this.parameter10Unit = new System.Windows.Forms.Label();
        this.parameter9Unit = new System.Windows.Forms.Label();
        this.parameter8Unit = new System.Windows.Forms.Label();
        this.parameter7Unit = new System.Windows.Forms.Label();
        this.parameter5Unit = new System.Windows.Forms.Label();
        this.parameter3Unit = new System.Windows.Forms.Label();
        this.parameter1Unit = new System.Windows.Forms.Label();
        this.parameter14Label = new System.Windows.Forms.Label();
        this.parameter14 = new System.Windows.Forms.TextBox();
        this.parameter13Label = new System.Windows.Forms.Label();
        this.parameter13 = new System.Windows.Forms.TextBox();
        this.parameter12Label = new System.Windows.Forms.Label();
        this.parameter12 = new System.Windows.Forms.TextBox();
        this.parameter11Label = new System.Windows.Forms.Label();
        this.parameter11 = new System.Windows.Forms.TextBox();
        this.parameter10Label = new System.Windows.Forms.Label();
        this.parameter10 = new System.Windows.Forms.TextBox();
        this.distribution3 = new System.Windows.Forms.ComboBox();
        this.distribution2 = new System.Windows.Forms.ComboBox();
        this.distribution1 = new System.Windows.Forms.ComboBox();
        this.parameter9Label = new System.Windows.Forms.Label();
        this.parameter9 = new System.Windows.Forms.TextBox();
        this.parameter8Label = new System.Windows.Forms.Label();
        this.parameter8 = new System.Windows.Forms.TextBox();
        this.parameter7Label = new System.Windows.Forms.Label();
        this.parameter7 = new System.Windows.Forms.TextBox();
        this.parameter6Label = new System.Windows.Forms.Label();
        this.parameter6 = new System.Windows.Forms.TextBox();
        this.parameter5Label = new System.Windows.Forms.Label();
        this.parameter5 = new System.Windows.Forms.TextBox();
        this.parameter4Label = new System.Windows.Forms.Label();
        this.parameter4 = new System.Windows.Forms.TextBox();
        this.parameter3Label = new System.Windows.Forms.Label();
        this.parameter3 = new System.Windows.Forms.TextBox();
        this.parameter2Label = new System.Windows.Forms.Label();
        this.parameter2 = new System.Windows.Forms.TextBox();
        this.parameter1Label = new System.Windows.Forms.Label();
        this.parameter1 = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.type = new System.Windows.Forms.ComboBox();
        this.groupLabel = new System.Windows.Forms.Label();
        this.group = new System.Windows.Forms.ComboBox();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.description = new System.Windows.Forms.TextBox();
        this.idLabel = new System.Windows.Forms.Label();
        this.id = new System.Windows.Forms.TextBox();
        this.notesTab = new System.Windows.Forms.TabPage();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.notes1Tab = new System.Windows.Forms.TabPage();
        this.notes1 = new System.Windows.Forms.TextBox();
        this.notes2Tab = new System.Windows.Forms.TabPage();
        this.notes2 = new System.Windows.Forms.TextBox();
        this.notes3Tab = new System.Windows.Forms.TabPage();
        this.notes3 = new System.Windows.Forms.TextBox();
        this.notes4Tab = new System.Windows.Forms.TabPage();
        this.notes4 = new System.Windows.Forms.TextBox();
        this.notes5Tab = new System.Windows.Forms.TabPage();
        this.notes5 = new System.Windows.Forms.TextBox();
        this.notes6Tab = new System.Windows.Forms.TabPage();
        this.notes6 = new System.Windows.Forms.TextBox();
        this.notes7Tab = new System.Windows.Forms.TabPage();
        this.notes7 = new System.Windows.Forms.TextBox();
        this.notes8Tab = new System.Windows.Forms.TabPage();
        this.notes8 = new System.Windows.Forms.TextBox();
        this.hyperlinkTab = new System.Windows.Forms.TabPage();
        this.button2 = new System.Windows.Forms.Button();
        this.button9 = new System.Windows.Forms.Button();
        this.button10 = new System.Windows.Forms.Button();
        this.label4 = new System.Windows.Forms.Label();
        this.hyperlink = new System.Windows.Forms.TextBox();
        this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
        this.cancel = new System.Windows.Forms.Button();
        this.ok = new System.Windows.Forms.Button();
        this.button1 = new System.Windows.Forms.Button();
        this.dataLinkLabel = new System.Windows.Forms.Label();
        this.converterButton = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.dependencyButton = new System.Windows.Forms.Button();
        this.externalAppButton = new System.Windows.Forms.Button();
        this.mainTabControl.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.notesTab.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.notes1Tab.SuspendLayout();
        this.notes2Tab.SuspendLayout();
        this.notes3Tab.SuspendLayout();
        this.notes4Tab.SuspendLayout();
        this.notes5Tab.SuspendLayout();
        this.notes6Tab.SuspendLayout();
        this.notes7Tab.SuspendLayout();
        this.notes8Tab.SuspendLayout();
        this.hyperlinkTab.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainTabControl
        // 
        this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.mainTabControl.Controls.Add(this.generalTab);
        this.mainTabControl.Controls.Add(this.notesTab);
        this.mainTabControl.Controls.Add(this.hyperlinkTab);
        this.mainTabControl.Location = new System.Drawing.Point(12, 11);
        this.mainTabControl.Multiline = true;
        this.mainTabControl.Name = "mainTabControl";
        this.mainTabControl.SelectedIndex = 0;
        this.mainTabControl.Size = new System.Drawing.Size(527, 297);
        this.mainTabControl.TabIndex = 0;
        this.mainTabControl.TabStop = false;
        // 
        // generalTab
        // 
        this.generalTab.Controls.Add(this.genericParameter7);
        this.generalTab.Controls.Add(this.iecSubsystemType);
        this.generalTab.Controls.Add(this.genericParameter5);
        this.generalTab.Controls.Add(this.genericParameter3);
        this.generalTab.Controls.Add(this.genericParameter2);
        this.generalTab.Controls.Add(this.genericParameter1);
        this.generalTab.Controls.Add(this.weibullSetCombo);
        this.generalTab.Controls.Add(this.parameter6Unit);
        this.generalTab.Controls.Add(this.parameter4Unit);
        this.generalTab.Controls.Add(this.parameter2Unit);
        this.generalTab.Controls.Add(this.parameter14Unit);
        this.generalTab.Controls.Add(this.parameter13Unit);
        this.generalTab.Controls.Add(this.parameter12Unit);
        this.generalTab.Controls.Add(this.parameter11Unit);
        this.generalTab.Controls.Add(this.parameter10Unit);
        this.generalTab.Controls.Add(this.parameter9Unit);
        this.generalTab.Controls.Add(this.parameter8Unit);
        this.generalTab.Controls.Add(this.parameter7Unit);
        this.generalTab.Controls.Add(this.parameter5Unit);
        this.generalTab.Controls.Add(this.parameter3Unit);
        this.generalTab.Controls.Add(this.parameter1Unit);
        this.generalTab.Controls.Add(this.parameter14Label);
        this.generalTab.Controls.Add(this.parameter14);
        this.generalTab.Controls.Add(this.parameter13Label);
        this.generalTab.Controls.Add(this.parameter13);
        this.generalTab.Controls.Add(this.parameter12Label);
        this.generalTab.Controls.Add(this.parameter12);
        this.generalTab.Controls.Add(this.parameter11Label);
        this.generalTab.Controls.Add(this.parameter11);
        this.generalTab.Controls.Add(this.parameter10Label);
        this.generalTab.Controls.Add(this.parameter10);
        this.generalTab.Controls.Add(this.distribution3);
        this.generalTab.Controls.Add(this.distribution2);
        this.generalTab.Controls.Add(this.distribution1);
        this.generalTab.Controls.Add(this.parameter9Label);
        this.generalTab.Controls.Add(this.parameter9);
        this.generalTab.Controls.Add(this.parameter8Label);
        this.generalTab.Controls.Add(this.parameter8);
        this.generalTab.Controls.Add(this.parameter7Label);
        this.generalTab.Controls.Add(this.parameter7);
        this.generalTab.Controls.Add(this.parameter6Label);
        this.generalTab.Controls.Add(this.parameter6);
        this.generalTab.Controls.Add(this.parameter5Label);
        this.generalTab.Controls.Add(this.parameter5);
        this.generalTab.Controls.Add(this.parameter4Label);
        this.generalTab.Controls.Add(this.parameter4);
        this.generalTab.Controls.Add(this.parameter3Label);
        this.generalTab.Controls.Add(this.parameter3);
        this.generalTab.Controls.Add(this.parameter2Label);
        this.generalTab.Controls.Add(this.parameter2);
        this.generalTab.Controls.Add(this.parameter1Label);
        this.generalTab.Controls.Add(this.parameter1);
        this.generalTab.Controls.Add(this.label1);
        this.generalTab.Controls.Add(this.type);
        this.generalTab.Controls.Add(this.groupLabel);
        this.generalTab.Controls.Add(this.group);
        this.generalTab.Controls.Add(this.descriptionLabel);
        this.generalTab.Controls.Add(this.description);
        this.generalTab.Controls.Add(this.idLabel);
        this.generalTab.Controls.Add(this.id);
        this.generalTab.Location = new System.Drawing.Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Padding = new System.Windows.Forms.Padding(3);
        this.generalTab.Size = new System.Drawing.Size(519, 271);
        this.generalTab.TabIndex = 0;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        // 
        // genericParameter7
        // 
        this.genericParameter7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.genericParameter7.FormattingEnabled = true;
        this.genericParameter7.Location = new System.Drawing.Point(353, 298);
        this.genericParameter7.MaxDropDownItems = 16;
        this.genericParameter7.Name = "genericParameter7";
        this.genericParameter7.Size = new System.Drawing.Size(149, 21);
        this.genericParameter7.Sorted = true;
        this.genericParameter7.TabIndex = 62;
        this.genericParameter7.SelectedIndexChanged += new System.EventHandler(this.genericParameter1_SelectedIndexChanged);
        // 
        // iecSubsystemType
        // 
        this.iecSubsystemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.iecSubsystemType.FormattingEnabled = true;
        this.iecSubsystemType.Location = new System.Drawing.Point(301, 116);
        this.iecSubsystemType.MaxDropDownItems = 16;
        this.iecSubsystemType.Name = "iecSubsystemType";
        this.iecSubsystemType.Size = new System.Drawing.Size(201, 21);
        this.iecSubsystemType.Sorted = false;
        this.iecSubsystemType.TabIndex = 61;
        this.iecSubsystemType.SelectedIndexChanged += new System.EventHandler(this.iecSubsystemType_SelectedIndexChanged);
        // 
        // genericParameter5
        // 
        this.genericParameter5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.genericParameter5.FormattingEnabled = true;
        this.genericParameter5.Location = new System.Drawing.Point(353, 246);
        this.genericParameter5.MaxDropDownItems = 16;
        this.genericParameter5.Name = "genericParameter5";
        this.genericParameter5.Size = new System.Drawing.Size(149, 21);
        this.genericParameter5.Sorted = true;
        this.genericParameter5.TabIndex = 60;
        this.genericParameter5.SelectedIndexChanged += new System.EventHandler(this.genericParameter1_SelectedIndexChanged);
        // 
        // genericParameter3
        // 
        this.genericParameter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.genericParameter3.FormattingEnabled = true;
        this.genericParameter3.Location = new System.Drawing.Point(353, 194);
        this.genericParameter3.MaxDropDownItems = 16;
        this.genericParameter3.Name = "genericParameter3";
        this.genericParameter3.Size = new System.Drawing.Size(149, 21);
        this.genericParameter3.Sorted = true;
        this.genericParameter3.TabIndex = 59;
        this.genericParameter3.SelectedIndexChanged += new System.EventHandler(this.genericParameter1_SelectedIndexChanged);
        // 
        // genericParameter2
        // 
        this.genericParameter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.genericParameter2.FormattingEnabled = true;
        this.genericParameter2.Location = new System.Drawing.Point(353, 169);
        this.genericParameter2.MaxDropDownItems = 16;
        this.genericParameter2.Name = "genericParameter2";
        this.genericParameter2.Size = new System.Drawing.Size(149, 21);
        this.genericParameter2.Sorted = true;
        this.genericParameter2.TabIndex = 58;
        this.genericParameter2.SelectedIndexChanged += new System.EventHandler(this.genericParameter1_SelectedIndexChanged);
        // 
        // genericParameter1
        // 
        this.genericParameter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.genericParameter1.FormattingEnabled = true;
        this.genericParameter1.Location = new System.Drawing.Point(353, 143);
        this.genericParameter1.MaxDropDownItems = 16;
        this.genericParameter1.Name = "genericParameter1";
        this.genericParameter1.Size = new System.Drawing.Size(149, 21);
        this.genericParameter1.Sorted = true;
        this.genericParameter1.TabIndex = 57;
        this.genericParameter1.SelectedIndexChanged += new System.EventHandler(this.genericParameter1_SelectedIndexChanged);
        // 
        // weibullSetCombo
        // 
        this.weibullSetCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.weibullSetCombo.FormattingEnabled = true;
        this.weibullSetCombo.Location = new System.Drawing.Point(301, 116);
        this.weibullSetCombo.MaxDropDownItems = 16;
        this.weibullSetCombo.Name = "weibullSetCombo";
        this.weibullSetCombo.Size = new System.Drawing.Size(201, 21);
        this.weibullSetCombo.Sorted = true;
        this.weibullSetCombo.TabIndex = 4;
        this.weibullSetCombo.SelectedIndexChanged += new System.EventHandler(this.weibullSetCombo_SelectedIndexChanged);
        // 
        // parameter6Unit
        // 
        this.parameter6Unit.AutoSize = true;
        this.parameter6Unit.Location = new System.Drawing.Point(298, 276);
        this.parameter6Unit.Name = "parameter6Unit";
        this.parameter6Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter6Unit.TabIndex = 18;
        this.parameter6Unit.Text = "Unit";
        // 
        // parameter4Unit
        // 
        this.parameter4Unit.AutoSize = true;
        this.parameter4Unit.Location = new System.Drawing.Point(298, 224);
        this.parameter4Unit.Name = "parameter4Unit";
        this.parameter4Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter4Unit.TabIndex = 13;
        this.parameter4Unit.Text = "Unit";
        // 
        // parameter2Unit
        // 
        this.parameter2Unit.AutoSize = true;
        this.parameter2Unit.Location = new System.Drawing.Point(298, 172);
        this.parameter2Unit.Name = "parameter2Unit";
        this.parameter2Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter2Unit.TabIndex = 8;
        this.parameter2Unit.Text = "Unit";
        // 
        // parameter14Unit
        // 
        this.parameter14Unit.AutoSize = true;
        this.parameter14Unit.Location = new System.Drawing.Point(298, 484);
        this.parameter14Unit.Name = "parameter14Unit";
        this.parameter14Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter14Unit.TabIndex = 35;
        this.parameter14Unit.Text = "Unit";
        // 
        // parameter13Unit
        // 
        this.parameter13Unit.AutoSize = true;
        this.parameter13Unit.Location = new System.Drawing.Point(298, 458);
        this.parameter13Unit.Name = "parameter13Unit";
        this.parameter13Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter13Unit.TabIndex = 33;
        this.parameter13Unit.Text = "Unit";
        // 
        // parameter12Unit
        // 
        this.parameter12Unit.AutoSize = true;
        this.parameter12Unit.Location = new System.Drawing.Point(298, 432);
        this.parameter12Unit.Name = "parameter12Unit";
        this.parameter12Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter12Unit.TabIndex = 31;
        this.parameter12Unit.Text = "Unit";
        // 
        // parameter11Unit
        // 
        this.parameter11Unit.AutoSize = true;
        this.parameter11Unit.Location = new System.Drawing.Point(298, 406);
        this.parameter11Unit.Name = "parameter11Unit";
        this.parameter11Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter11Unit.TabIndex = 29;
        this.parameter11Unit.Text = "Unit";
        // 
        // parameter10Unit
        // 
        this.parameter10Unit.AutoSize = true;
        this.parameter10Unit.Location = new System.Drawing.Point(298, 380);
        this.parameter10Unit.Name = "parameter10Unit";
        this.parameter10Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter10Unit.TabIndex = 27;
        this.parameter10Unit.Text = "Unit";
        // 
        // parameter9Unit
        // 
        this.parameter9Unit.AutoSize = true;
        this.parameter9Unit.Location = new System.Drawing.Point(298, 354);
        this.parameter9Unit.Name = "parameter9Unit";
        this.parameter9Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter9Unit.TabIndex = 25;
        this.parameter9Unit.Text = "Unit";
        // 
        // parameter8Unit
        // 
        this.parameter8Unit.AutoSize = true;
        this.parameter8Unit.Location = new System.Drawing.Point(298, 328);
        this.parameter8Unit.Name = "parameter8Unit";
        this.parameter8Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter8Unit.TabIndex = 23;
        this.parameter8Unit.Text = "Unit";
        // 
        // parameter7Unit
        // 
        this.parameter7Unit.AutoSize = true;
        this.parameter7Unit.Location = new System.Drawing.Point(298, 302);
        this.parameter7Unit.Name = "parameter7Unit";
        this.parameter7Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter7Unit.TabIndex = 21;
        this.parameter7Unit.Text = "Unit";
        // 
        // parameter5Unit
        // 
        this.parameter5Unit.AutoSize = true;
        this.parameter5Unit.Location = new System.Drawing.Point(298, 250);
        this.parameter5Unit.Name = "parameter5Unit";
        this.parameter5Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter5Unit.TabIndex = 16;
        this.parameter5Unit.Text = "Unit";
        // 
        // parameter3Unit
        // 
        this.parameter3Unit.AutoSize = true;
        this.parameter3Unit.Location = new System.Drawing.Point(298, 198);
        this.parameter3Unit.Name = "parameter3Unit";
        this.parameter3Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter3Unit.TabIndex = 11;
        this.parameter3Unit.Text = "Unit";
        // 
        // parameter1Unit
        // 
        this.parameter1Unit.AutoSize = true;
        this.parameter1Unit.Location = new System.Drawing.Point(298, 146);
        this.parameter1Unit.Name = "parameter1Unit";
        this.parameter1Unit.Size = new System.Drawing.Size(26, 13);
        this.parameter1Unit.TabIndex = 6;
        this.parameter1Unit.Text = "Unit";
        // 
        // parameter14Label
        // 
        this.parameter14Label.Location = new System.Drawing.Point(9, 484);
        this.parameter14Label.Name = "parameter14Label";
        this.parameter14Label.Size = new System.Drawing.Size(146, 13);
        this.parameter14Label.TabIndex = 56;
        this.parameter14Label.Text = "Parameter 14:";
        this.parameter14Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter14
        // 
        this.parameter14.Location = new System.Drawing.Point(158, 481);
        this.parameter14.Name = "parameter14";
        this.parameter14.Size = new System.Drawing.Size(137, 20);
        this.parameter14.TabIndex = 34;
        this.parameter14.TextChanged += new System.EventHandler(this.parameter14_TextChanged);
        // 
        // parameter13Label
        // 
        this.parameter13Label.Location = new System.Drawing.Point(9, 458);
        this.parameter13Label.Name = "parameter13Label";
        this.parameter13Label.Size = new System.Drawing.Size(146, 13);
        this.parameter13Label.TabIndex = 54;
        this.parameter13Label.Text = "Parameter 13:";
        this.parameter13Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter13
        // 
        this.parameter13.Location = new System.Drawing.Point(158, 455);
        this.parameter13.Name = "parameter13";
        this.parameter13.Size = new System.Drawing.Size(137, 20);
        this.parameter13.TabIndex = 32;
        this.parameter13.TextChanged += new System.EventHandler(this.parameter13_TextChanged);
        // 
        // parameter12Label
        // 
        this.parameter12Label.Location = new System.Drawing.Point(9, 432);
        this.parameter12Label.Name = "parameter12Label";
        this.parameter12Label.Size = new System.Drawing.Size(146, 13);
        this.parameter12Label.TabIndex = 52;
        this.parameter12Label.Text = "Parameter 12:";
        this.parameter12Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter12
        // 
        this.parameter12.Location = new System.Drawing.Point(158, 429);
        this.parameter12.Name = "parameter12";
        this.parameter12.Size = new System.Drawing.Size(137, 20);
        this.parameter12.TabIndex = 30;
        this.parameter12.TextChanged += new System.EventHandler(this.parameter12_TextChanged);
        // 
        // parameter11Label
        // 
        this.parameter11Label.Location = new System.Drawing.Point(9, 406);
        this.parameter11Label.Name = "parameter11Label";
        this.parameter11Label.Size = new System.Drawing.Size(146, 13);
        this.parameter11Label.TabIndex = 50;
        this.parameter11Label.Text = "Parameter 11:";
        this.parameter11Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter11
        // 
        this.parameter11.Location = new System.Drawing.Point(158, 403);
        this.parameter11.Name = "parameter11";
        this.parameter11.Size = new System.Drawing.Size(137, 20);
        this.parameter11.TabIndex = 28;
        this.parameter11.TextChanged += new System.EventHandler(this.parameter11_TextChanged);
        // 
        // parameter10Label
        // 
        this.parameter10Label.Location = new System.Drawing.Point(9, 380);
        this.parameter10Label.Name = "parameter10Label";
        this.parameter10Label.Size = new System.Drawing.Size(146, 13);
        this.parameter10Label.TabIndex = 48;
        this.parameter10Label.Text = "Parameter 10:";
        this.parameter10Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter10
        // 
        this.parameter10.Location = new System.Drawing.Point(158, 377);
        this.parameter10.Name = "parameter10";
        this.parameter10.Size = new System.Drawing.Size(137, 20);
        this.parameter10.TabIndex = 26;
        this.parameter10.TextChanged += new System.EventHandler(this.parameter10_TextChanged);
        // 
        // distribution3
        // 
        this.distribution3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.distribution3.FormattingEnabled = true;
        this.distribution3.Location = new System.Drawing.Point(353, 272);
        this.distribution3.MaxDropDownItems = 16;
        this.distribution3.Name = "distribution3";
        this.distribution3.Size = new System.Drawing.Size(149, 21);
        this.distribution3.TabIndex = 19;
        this.distribution3.SelectedIndexChanged += new System.EventHandler(this.distribution3_SelectedIndexChanged);
        // 
        // distribution2
        // 
        this.distribution2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.distribution2.FormattingEnabled = true;
        this.distribution2.Location = new System.Drawing.Point(353, 221);
        this.distribution2.MaxDropDownItems = 16;
        this.distribution2.Name = "distribution2";
        this.distribution2.Size = new System.Drawing.Size(149, 21);
        this.distribution2.TabIndex = 14;
        this.distribution2.SelectedIndexChanged += new System.EventHandler(this.distribution2_SelectedIndexChanged);
        // 
        // distribution1
        // 
        this.distribution1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.distribution1.FormattingEnabled = true;
        this.distribution1.Location = new System.Drawing.Point(353, 169);
        this.distribution1.MaxDropDownItems = 16;
        this.distribution1.Name = "distribution1";
        this.distribution1.Size = new System.Drawing.Size(149, 21);
        this.distribution1.TabIndex = 9;
        this.distribution1.SelectedIndexChanged += new System.EventHandler(this.distribution1_SelectedIndexChanged);
        // 
        // parameter9Label
        // 
        this.parameter9Label.Location = new System.Drawing.Point(9, 354);
        this.parameter9Label.Name = "parameter9Label";
        this.parameter9Label.Size = new System.Drawing.Size(146, 13);
        this.parameter9Label.TabIndex = 43;
        this.parameter9Label.Text = "Parameter 9:";
        this.parameter9Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter9
        // 
        this.parameter9.Location = new System.Drawing.Point(158, 351);
        this.parameter9.Name = "parameter9";
        this.parameter9.Size = new System.Drawing.Size(137, 20);
        this.parameter9.TabIndex = 24;
        this.parameter9.TextChanged += new System.EventHandler(this.parameter9_TextChanged);
        // 
        // parameter8Label
        // 
        this.parameter8Label.Location = new System.Drawing.Point(9, 328);
        this.parameter8Label.Name = "parameter8Label";
        this.parameter8Label.Size = new System.Drawing.Size(146, 13);
        this.parameter8Label.TabIndex = 41;
        this.parameter8Label.Text = "Parameter 8:";
        this.parameter8Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter8
        // 
        this.parameter8.Location = new System.Drawing.Point(158, 325);
        this.parameter8.Name = "parameter8";
        this.parameter8.Size = new System.Drawing.Size(137, 20);
        this.parameter8.TabIndex = 22;
        this.parameter8.TextChanged += new System.EventHandler(this.parameter8_TextChanged);
        // 
        // parameter7Label
        // 
        this.parameter7Label.Location = new System.Drawing.Point(9, 302);
        this.parameter7Label.Name = "parameter7Label";
        this.parameter7Label.Size = new System.Drawing.Size(146, 13);
        this.parameter7Label.TabIndex = 39;
        this.parameter7Label.Text = "Parameter 7:";
        this.parameter7Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter7
        // 
        this.parameter7.Location = new System.Drawing.Point(158, 299);
        this.parameter7.Name = "parameter7";
        this.parameter7.Size = new System.Drawing.Size(137, 20);
        this.parameter7.TabIndex = 20;
        this.parameter7.TextChanged += new System.EventHandler(this.parameter7_TextChanged);
        // 
        // parameter6Label
        // 
        this.parameter6Label.Location = new System.Drawing.Point(9, 276);
        this.parameter6Label.Name = "parameter6Label";
        this.parameter6Label.Size = new System.Drawing.Size(146, 13);
        this.parameter6Label.TabIndex = 0;
        this.parameter6Label.Text = "Parameter 6:";
        this.parameter6Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter6
        // 
        this.parameter6.Location = new System.Drawing.Point(158, 273);
        this.parameter6.Name = "parameter6";
        this.parameter6.Size = new System.Drawing.Size(137, 20);
        this.parameter6.TabIndex = 17;
        this.parameter6.TextChanged += new System.EventHandler(this.parameter6_TextChanged);
        // 
        // parameter5Label
        // 
        this.parameter5Label.Location = new System.Drawing.Point(10, 250);
        this.parameter5Label.Name = "parameter5Label";
        this.parameter5Label.Size = new System.Drawing.Size(146, 13);
        this.parameter5Label.TabIndex = 35;
        this.parameter5Label.Text = "Parameter 5:";
        this.parameter5Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter5
        // 
        this.parameter5.Location = new System.Drawing.Point(159, 247);
        this.parameter5.Name = "parameter5";
        this.parameter5.Size = new System.Drawing.Size(137, 20);
        this.parameter5.TabIndex = 15;
        this.parameter5.TextChanged += new System.EventHandler(this.parameter5_TextChanged);
        // 
        // parameter4Label
        // 
        this.parameter4Label.Location = new System.Drawing.Point(10, 224);
        this.parameter4Label.Name = "parameter4Label";
        this.parameter4Label.Size = new System.Drawing.Size(146, 13);
        this.parameter4Label.TabIndex = 33;
        this.parameter4Label.Text = "Parameter 4:";
        this.parameter4Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter4
        // 
        this.parameter4.Location = new System.Drawing.Point(159, 221);
        this.parameter4.Name = "parameter4";
        this.parameter4.Size = new System.Drawing.Size(137, 20);
        this.parameter4.TabIndex = 12;
        this.parameter4.TextChanged += new System.EventHandler(this.parameter4_TextChanged);
        // 
        // parameter3Label
        // 
        this.parameter3Label.Location = new System.Drawing.Point(10, 198);
        this.parameter3Label.Name = "parameter3Label";
        this.parameter3Label.Size = new System.Drawing.Size(146, 13);
        this.parameter3Label.TabIndex = 31;
        this.parameter3Label.Text = "Parameter 3:";
        this.parameter3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter3
        // 
        this.parameter3.Location = new System.Drawing.Point(159, 195);
        this.parameter3.Name = "parameter3";
        this.parameter3.Size = new System.Drawing.Size(137, 20);
        this.parameter3.TabIndex = 10;
        this.parameter3.TextChanged += new System.EventHandler(this.parameter3_TextChanged);
        // 
        // parameter2Label
        // 
        this.parameter2Label.Location = new System.Drawing.Point(10, 172);
        this.parameter2Label.Name = "parameter2Label";
        this.parameter2Label.Size = new System.Drawing.Size(146, 13);
        this.parameter2Label.TabIndex = 29;
        this.parameter2Label.Text = "Parameter 2:";
        this.parameter2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter2
        // 
        this.parameter2.Location = new System.Drawing.Point(159, 169);
        this.parameter2.Name = "parameter2";
        this.parameter2.Size = new System.Drawing.Size(137, 20);
        this.parameter2.TabIndex = 7;
        this.parameter2.TextChanged += new System.EventHandler(this.parameter2_TextChanged);
        // 
        // parameter1Label
        // 
        this.parameter1Label.Location = new System.Drawing.Point(10, 146);
        this.parameter1Label.Name = "parameter1Label";
        this.parameter1Label.Size = new System.Drawing.Size(146, 13);
        this.parameter1Label.TabIndex = 27;
        this.parameter1Label.Text = "Parameter 1:";
        this.parameter1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameter1
        // 
        this.parameter1.Location = new System.Drawing.Point(159, 143);
        this.parameter1.Name = "parameter1";
        this.parameter1.Size = new System.Drawing.Size(137, 20);
        this.parameter1.TabIndex = 5;
        this.parameter1.TextChanged += new System.EventHandler(this.parameter1_TextChanged);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(7, 119);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(149, 13);
        this.label1.TabIndex = 25;
        this.label1.Text = "Model type:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // type
        // 
        this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.type.FormattingEnabled = true;
        this.type.Location = new System.Drawing.Point(159, 116);
        this.type.MaxDropDownItems = 16;
        this.type.Name = "type";
        this.type.Size = new System.Drawing.Size(137, 21);
        this.type.TabIndex = 3;
        this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
        // 
        // groupLabel
        // 
        this.groupLabel.Location = new System.Drawing.Point(7, 40);
        this.groupLabel.Name = "groupLabel";
        this.groupLabel.Size = new System.Drawing.Size(149, 13);
        this.groupLabel.TabIndex = 23;
        this.groupLabel.Text = "Generic data group:";
        this.groupLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // group
        // 
        this.group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.group.FormattingEnabled = true;
        this.group.Location = new System.Drawing.Point(159, 37);
        this.group.MaxDropDownItems = 16;
        this.group.Name = "group";
        this.group.Size = new System.Drawing.Size(343, 21);
        this.group.Sorted = true;
        this.group.TabIndex = 1;
        this.group.SelectedIndexChanged += new System.EventHandler(this.group_SelectedIndexChanged);
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Location = new System.Drawing.Point(4, 67);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(152, 13);
        this.descriptionLabel.TabIndex = 15;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // description
        // 
        this.description.Location = new System.Drawing.Point(159, 64);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(343, 46);
        this.description.TabIndex = 2;
        // 
        // idLabel
        // 
        this.idLabel.Location = new System.Drawing.Point(112, 14);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(44, 13);
        this.idLabel.TabIndex = 13;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // id
        // 
        this.id.Location = new System.Drawing.Point(159, 11);
        this.id.Name = "id";
        this.id.Size = new System.Drawing.Size(343, 20);
        this.id.TabIndex = 0;
        // 
        // notesTab
        // 
        this.notesTab.AutoScroll = true;
        this.notesTab.Controls.Add(this.tabControl1);
        this.notesTab.Location = new System.Drawing.Point(4, 22);
        this.notesTab.Name = "notesTab";
        this.notesTab.Size = new System.Drawing.Size(519, 271);
        this.notesTab.TabIndex = 9;
        this.notesTab.Text = "Notes";
        this.notesTab.UseVisualStyleBackColor = true;
        // 
        // tabControl1
        // 
        this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tabControl1.Controls.Add(this.notes1Tab);
        this.tabControl1.Controls.Add(this.notes2Tab);
        this.tabControl1.Controls.Add(this.notes3Tab);
        this.tabControl1.Controls.Add(this.notes4Tab);
        this.tabControl1.Controls.Add(this.notes5Tab);
        this.tabControl1.Controls.Add(this.notes6Tab);
        this.tabControl1.Controls.Add(this.notes7Tab);
        this.tabControl1.Controls.Add(this.notes8Tab);
        this.tabControl1.Location = new System.Drawing.Point(14, 15);
        this.tabControl1.Multiline = true;
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(492, 240);
        this.tabControl1.TabIndex = 0;
        // 
        // notes1Tab
        // 
        this.notes1Tab.Controls.Add(this.notes1);
        this.notes1Tab.Location = new System.Drawing.Point(4, 22);
        this.notes1Tab.Name = "notes1Tab";
        this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
        this.notes1Tab.Size = new System.Drawing.Size(484, 214);
        this.notes1Tab.TabIndex = 0;
        this.notes1Tab.Text = "Notes 1";
        this.notes1Tab.UseVisualStyleBackColor = true;
        // 
        // notes1
        // 
        this.notes1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes1.Location = new System.Drawing.Point(6, 6);
        this.notes1.Multiline = true;
        this.notes1.Name = "notes1";
        this.notes1.Size = new System.Drawing.Size(472, 202);
        this.notes1.TabIndex = 3;
        // 
        // notes2Tab
        // 
        this.notes2Tab.Controls.Add(this.notes2);
        this.notes2Tab.Location = new System.Drawing.Point(4, 22);
        this.notes2Tab.Name = "notes2Tab";
        this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
        this.notes2Tab.Size = new System.Drawing.Size(484, 214);
        this.notes2Tab.TabIndex = 1;
        this.notes2Tab.Text = "Notes 2";
        this.notes2Tab.UseVisualStyleBackColor = true;
        // 
        // notes2
        // 
        this.notes2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes2.Location = new System.Drawing.Point(6, 6);
        this.notes2.Multiline = true;
        this.notes2.Name = "notes2";
        this.notes2.Size = new System.Drawing.Size(472, 202);
        this.notes2.TabIndex = 4;
        // 
        // notes3Tab
        // 
        this.notes3Tab.Controls.Add(this.notes3);
        this.notes3Tab.Location = new System.Drawing.Point(4, 22);
        this.notes3Tab.Name = "notes3Tab";
        this.notes3Tab.Size = new System.Drawing.Size(484, 214);
        this.notes3Tab.TabIndex = 2;
        this.notes3Tab.Text = "Notes 3";
        this.notes3Tab.UseVisualStyleBackColor = true;
        // 
        // notes3
        // 
        this.notes3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes3.Location = new System.Drawing.Point(6, 6);
        this.notes3.Multiline = true;
        this.notes3.Name = "notes3";
        this.notes3.Size = new System.Drawing.Size(472, 202);
        this.notes3.TabIndex = 4;
        // 
        // notes4Tab
        // 
        this.notes4Tab.Controls.Add(this.notes4);
        this.notes4Tab.Location = new System.Drawing.Point(4, 22);
        this.notes4Tab.Name = "notes4Tab";
        this.notes4Tab.Size = new System.Drawing.Size(484, 214);
        this.notes4Tab.TabIndex = 3;
        this.notes4Tab.Text = "Notes ";
        this.notes4Tab.UseVisualStyleBackColor = true;
        // 
        // notes4
        // 
        this.notes4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes4.Location = new System.Drawing.Point(6, 6);
        this.notes4.Multiline = true;
        this.notes4.Name = "notes4";
        this.notes4.Size = new System.Drawing.Size(472, 202);
        this.notes4.TabIndex = 5;
        // 
        // notes5Tab
        // 
        this.notes5Tab.Controls.Add(this.notes5);
        this.notes5Tab.Location = new System.Drawing.Point(4, 22);
        this.notes5Tab.Name = "notes5Tab";
        this.notes5Tab.Size = new System.Drawing.Size(484, 214);
        this.notes5Tab.TabIndex = 4;
        this.notes5Tab.Text = "Notes 5";
        this.notes5Tab.UseVisualStyleBackColor = true;
        // 
        // notes5
        // 
        this.notes5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes5.Location = new System.Drawing.Point(6, 6);
        this.notes5.Multiline = true;
        this.notes5.Name = "notes5";
        this.notes5.Size = new System.Drawing.Size(472, 202);
        this.notes5.TabIndex = 5;
        // 
        // notes6Tab
        // 
        this.notes6Tab.Controls.Add(this.notes6);
        this.notes6Tab.Location = new System.Drawing.Point(4, 22);
        this.notes6Tab.Name = "notes6Tab";
        this.notes6Tab.Size = new System.Drawing.Size(484, 214);
        this.notes6Tab.TabIndex = 5;
        this.notes6Tab.Text = "Notes 6";
        this.notes6Tab.UseVisualStyleBackColor = true;
        // 
        // notes6
        // 
        this.notes6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes6.Location = new System.Drawing.Point(6, 6);
        this.notes6.Multiline = true;
        this.notes6.Name = "notes6";
        this.notes6.Size = new System.Drawing.Size(472, 202);
        this.notes6.TabIndex = 5;
        // 
        // notes7Tab
        // 
        this.notes7Tab.Controls.Add(this.notes7);
        this.notes7Tab.Location = new System.Drawing.Point(4, 22);
        this.notes7Tab.Name = "notes7Tab";
        this.notes7Tab.Size = new System.Drawing.Size(484, 214);
        this.notes7Tab.TabIndex = 6;
        this.notes7Tab.Text = "Notes 7";
        this.notes7Tab.UseVisualStyleBackColor = true;
        // 
        // notes7
        // 
        this.notes7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes7.Location = new System.Drawing.Point(6, 6);
        this.notes7.Multiline = true;
        this.notes7.Name = "notes7";
        this.notes7.Size = new System.Drawing.Size(472, 202);
        this.notes7.TabIndex = 5;
        // 
        // notes8Tab
        // 
        this.notes8Tab.Controls.Add(this.notes8);
        this.notes8Tab.Location = new System.Drawing.Point(4, 22);
        this.notes8Tab.Name = "notes8Tab";
        this.notes8Tab.Size = new System.Drawing.Size(484, 214);
        this.notes8Tab.TabIndex = 7;
        this.notes8Tab.Text = "Notes 8";
        this.notes8Tab.UseVisualStyleBackColor = true;
        // 
        // notes8
        // 
        this.notes8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.notes8.Location = new System.Drawing.Point(6, 6);
        this.notes8.Multiline = true;
        this.notes8.Name = "notes8";
        this.notes8.Size = new System.Drawing.Size(472, 202);
        this.notes8.TabIndex = 5;
        // 
        // hyperlinkTab
        // 
        this.hyperlinkTab.Controls.Add(this.button2);
        this.hyperlinkTab.Controls.Add(this.button9);
        this.hyperlinkTab.Controls.Add(this.button10);
        this.hyperlinkTab.Controls.Add(this.label4);
        this.hyperlinkTab.Controls.Add(this.hyperlink);
        this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
        this.hyperlinkTab.Name = "hyperlinkTab";
        this.hyperlinkTab.Size = new System.Drawing.Size(519, 271);
        this.hyperlinkTab.TabIndex = 10;
        this.hyperlinkTab.Text = "Hyperlink";
        this.hyperlinkTab.UseVisualStyleBackColor = true;
        // 
        // button2
        // 
        this.button2.Location = new System.Drawing.Point(112, 212);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(165, 24);
        this.button2.TabIndex = 53;
        this.button2.Text = "Activate Hyperlink...";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.button2_Click);
        // 
        // button9
        // 
        this.button9.Location = new System.Drawing.Point(112, 158);
        this.button9.Name = "button9";
        this.button9.Size = new System.Drawing.Size(165, 24);
        this.button9.TabIndex = 52;
        this.button9.Text = "Browse for web page...";
        this.button9.UseVisualStyleBackColor = true;
        this.button9.Click += new System.EventHandler(this.button9_Click);
        // 
        // button10
        // 
        this.button10.Location = new System.Drawing.Point(112, 128);
        this.button10.Name = "button10";
        this.button10.Size = new System.Drawing.Size(165, 24);
        this.button10.TabIndex = 51;
        this.button10.Text = "Browse for file...";
        this.button10.UseVisualStyleBackColor = true;
        this.button10.Click += new System.EventHandler(this.button10_Click);
        // 
        // label4
        // 
        this.label4.Location = new System.Drawing.Point(7, 53);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(102, 13);
        this.label4.TabIndex = 50;
        this.label4.Text = "Hyperlink:";
        this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // hyperlink
        // 
        this.hyperlink.Location = new System.Drawing.Point(112, 50);
        this.hyperlink.Multiline = true;
        this.hyperlink.Name = "hyperlink";
        this.hyperlink.Size = new System.Drawing.Size(375, 72);
        this.hyperlink.TabIndex = 49;
        // 
        // buttonImageList
        // 
        this.buttonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
        this.buttonImageList.TransparentColor = System.Drawing.Color.White;
        this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
        this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
        this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
        this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
        this.buttonImageList.Images.SetKeyName(4, "NewLocal.bmp");
        this.buttonImageList.Images.SetKeyName(5, "Calculator.bmp");
        this.buttonImageList.Images.SetKeyName(6, "ExternalApp.bmp");
        // 
        // cancel
        // 
        this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(460, 316);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 7;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // ok
        // 
        this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.ok.Location = new System.Drawing.Point(379, 316);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 6;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new System.EventHandler(this.ok_Click);
        // 
        // button1
        // 
        this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.button1.Location = new System.Drawing.Point(158, 316);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(87, 23);
        this.button1.TabIndex = 3;
        this.button1.Text = "Data Link...";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // dataLinkLabel
        // 
        this.dataLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.dataLinkLabel.AutoSize = true;
        this.dataLinkLabel.Location = new System.Drawing.Point(248, 322);
        this.dataLinkLabel.Name = "dataLinkLabel";
        this.dataLinkLabel.Size = new System.Drawing.Size(80, 13);
        this.dataLinkLabel.TabIndex = 4;
        this.dataLinkLabel.Text = "Data link status";
        // 
        // converterButton
        // 
        this.converterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.converterButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.converterButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.converterButton.FlatAppearance.BorderSize = 0;
        this.converterButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.converterButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.converterButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.converterButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.converterButton.ImageIndex = 5;
        this.converterButton.ImageList = this.buttonImageList;
        this.converterButton.Location = new System.Drawing.Point(340, 317);
        this.converterButton.Margin = new System.Windows.Forms.Padding(0);
        this.converterButton.Name = "converterButton";
        this.converterButton.Size = new System.Drawing.Size(22, 21);
        this.converterButton.TabIndex = 5;
        this.converterButton.UseVisualStyleBackColor = true;
        this.converterButton.Click += new System.EventHandler(this.converterButton_Click);
        // 
        // toolTip
        // 
        this.toolTip.ShowAlways = true;
        // 
        // dependencyButton
        // 
        this.dependencyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.dependencyButton.Location = new System.Drawing.Point(16, 316);
        this.dependencyButton.Name = "dependencyButton";
        this.dependencyButton.Size = new System.Drawing.Size(100, 23);
        this.dependencyButton.TabIndex = 1;
        this.dependencyButton.Text = "Dependencies...";
        this.dependencyButton.UseVisualStyleBackColor = true;
        this.dependencyButton.Click += new System.EventHandler(this.dependencyButton_Click);
        // 
        // externalAppButton
        // 
        this.externalAppButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.externalAppButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.externalAppButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.externalAppButton.FlatAppearance.BorderSize = 0;
        this.externalAppButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.externalAppButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.externalAppButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.externalAppButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.externalAppButton.ImageIndex = 6;
        this.externalAppButton.ImageList = this.buttonImageList;
        this.externalAppButton.Location = new System.Drawing.Point(126, 318);
        this.externalAppButton.Margin = new System.Windows.Forms.Padding(0);
        this.externalAppButton.Name = "externalAppButton";
        this.externalAppButton.Size = new System.Drawing.Size(22, 21);
        this.externalAppButton.TabIndex = 2;
        this.externalAppButton.UseVisualStyleBackColor = true;
        this.externalAppButton.Click += new System.EventHandler(this.externalAppButton_Click);
        // 
        // FailureModelForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(549, 347);
        this.Controls.Add(this.externalAppButton);
        this.Controls.Add(this.dependencyButton);
        this.Controls.Add(this.converterButton);
        this.Controls.Add(this.dataLinkLabel);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.mainTabControl);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.ok);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FailureModelForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Failure Model Properties";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FailureModelForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.FailureModelForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FailureModelForm_HelpRequested);
        this.mainTabControl.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.notesTab.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.notes1Tab.ResumeLayout(false);
        this.notes1Tab.PerformLayout();
        this.notes2Tab.ResumeLayout(false);
        this.notes2Tab.PerformLayout();
        this.notes3Tab.ResumeLayout(false);
        this.notes3Tab.PerformLayout();
        this.notes4Tab.ResumeLayout(false);
        this.notes4Tab.PerformLayout();
        this.notes5Tab.ResumeLayout(false);
        this.notes5Tab.PerformLayout();
        this.notes6Tab.ResumeLayout(false);
        this.notes6Tab.PerformLayout();
        this.notes7Tab.ResumeLayout(false);
        this.notes7Tab.PerformLayout();
        this.notes8Tab.ResumeLayout(false);
        this.notes8Tab.PerformLayout();
        this.hyperlinkTab.ResumeLayout(false);
        this.hyperlinkTab.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }


    #endregion
}
