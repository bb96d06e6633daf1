/*
 * Lets the user edit one Markov transition's settings in a dialog. The constructor keeps the
 * project, the model index and the transition settings object. It looks up the Markov model only
 * when the index is not -1. UpdateControls refreshes one numbered section of the dialog, or all of
 * them for 0, from the current settings. The combo, checkbox, colour and parameter handlers write
 * into the transition field at once and then refresh the sections they affect. The OK handler
 * parses every text box into the same object and sets DialogResult to OK only when Validate
 * returns true.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

internal class MarkovTransitionForm : Form
{
    /// <summary>
    /// The object every handler edits; parameter, time-dependence, curve and colour choices land
    /// here before OK is pressed.
    /// </summary>
    private SimulationSettings transition;
    private FaultTreeModel project;
    /// <summary>
    /// Kept only to be passed on to MarkovParameterForm when a parameter is added or edited.
    /// </summary>
    private int markovIndex;
    /// <summary>
    /// Stays null when the constructor gets -1. The parameter list then holds only the not-set
    /// entry, and the parameter buttons return at once.
    /// </summary>
    private MarkovModel markovModel;

    private IContainer components;

    private TabControl rcmCauseTabControl;
    private TabPage tabPage1;
    private Label parameterMultiplierLabel;
    private TextBox parameterMultiplier;
    private TabPage tabPage5;
    private Button cancel;
    private Button okButton;
    private Label genericMarkovLabel;
    private ComboBox parameterCombo;
    private CheckBox bezierCurve;
    private Label label2;
    private TextBox arrowPosition;
    private Label bezierControlO2Label;
    private TextBox bezierControlO2;
    private Label bezierControlD2Label;
    private TextBox bezierControlD2;
    private Label bezierControlO1Label;
    private TextBox bezierControlO1;
    private Label bezierControlD1Label;
    private TextBox bezierControlD1;
    private Button button2;
    private Button button1;
    private Label label17;
    private PictureBox lineColor;
    private Label discreteProbabilityLabel;
    private TextBox discreteProbability;
    private Label baseRateLabel;
    private TextBox baseRate;
    private GroupBox timeDependenceGroup;
    private ComboBox timeDependenceCombo;
    private Label betaLabel;
    private TextBox beta;
    private Label etaLabel;
    private Label timeDependenceComboLabel;
    private TextBox eta;
    private Label gammaLabel;
    private TextBox gamma;
    private ImageList buttonImageList;
    private Button button13;
    private Button button12;

    public MarkovTransitionForm(FaultTreeModel model, int markovModelIndex, SimulationSettings transitionSettings)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);

        this.project = model;
        this.markovIndex = markovModelIndex;
        this.transition = transitionSettings;

        if (markovModelIndex != -1)
        {
            this.markovModel = this.project.GetMarkovModel(markovModelIndex);
        }
    }

    /// <summary>
    /// Part 0 fills every section, so the dialog opens showing the transition as passed in.
    /// </summary>
    private void MarkovTransitionForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// part selects a section: 1 parameter list, 2 text boxes, 3 time-dependence list, 4 colour
    /// swatch, 5 enabled and read-only state, and 0 all of them. Any other value only computes
    /// isDiscrete and changes nothing.
    /// </summary>
    private void UpdateControls(int part)
    {
        bool isDiscrete = false;

        // A transition counts as discrete when its phase is discrete (ShowGrid set). An out-of-range
        // start index is treated as not discrete.
        if ((this.markovModel != null) && (this.transition.StartIndex > -1) && (this.transition.StartIndex < this.markovModel.PhaseCount()))
        {
            ViewSettings state;
            state = this.markovModel.GetPhase(this.transition.StartIndex);
            if (state.ShowGrid)
            {
                isDiscrete = true;
            }
        }

        // The not-set label is always item 0, so parameter i sits at combo index i + 1. The
        // selection is found by caption, so if two parameters share a caption the first match
        // wins. Example: GroupIndex 2 whose caption is unique selects combo index 3.
        if ((part == 0) || (part == 1))
        {
            this.parameterCombo.BeginUpdate();
            this.parameterCombo.Items.Clear();
            this.parameterCombo.Items.Add(ValueConverter.GetNotSetLabel());

            if (this.markovModel != null)
            {
                for (int i = 0; i < this.markovModel.GetParameterCount(); i++)
                {
                    Placement2 parameter;
                    parameter = this.markovModel.GetParameter(i);
                    this.parameterCombo.Items.Add(parameter.Caption);
                }

                int index = -1;
                if (this.transition.GroupIndex == -1)
                {
                    index = this.parameterCombo.FindStringExact(ValueConverter.GetNotSetLabel());
                }
                else
                {
                    Placement2 selected;
                    selected = this.markovModel.GetParameter(this.transition.GroupIndex);
                    index = this.parameterCombo.FindStringExact(selected.Caption);
                }

                // Setting SelectedIndex raises parameterCombo_SelectedIndexChanged, which writes
                // GroupIndex back and can call ApplyPlacement. Clearing the items can raise it
                // with -1, which that handler's range check rejects.
                this.parameterCombo.SelectedIndex = index;
            }
            this.parameterCombo.EndUpdate();
        }

        if ((part == 0) || (part == 2))
        {
            // Each text box is paired with one numeric field. okButton_Click parses the same pairs
            // back, so a change to one mapping must be made in both places.
            this.parameterMultiplier.Text = ValueConverter.FormatNumber(this.transition.Scale);
            this.discreteProbability.Text = ValueConverter.FormatNumber(this.transition.Y);
            this.baseRate.Text = ValueConverter.FormatNumber(this.transition.X);
            this.eta.Text = ValueConverter.FormatNumber(this.transition.Width);
            this.beta.Text = ValueConverter.FormatNumber(this.transition.Height);
            this.gamma.Text = ValueConverter.FormatNumber(this.transition.Depth);

            this.bezierCurve.Checked = this.transition.IsVisible;
            this.arrowPosition.Text = ValueConverter.FormatNumber(this.transition.Threshold);
            this.bezierControlD1.Text = ValueConverter.FormatNumber(this.transition.LowLimit);
            this.bezierControlD2.Text = ValueConverter.FormatNumber(this.transition.HighLimit);
            this.bezierControlO1.Text = ValueConverter.FormatNumber(this.transition.Padding);
            this.bezierControlO2.Text = ValueConverter.FormatNumber(this.transition.Margin);
        }

        if ((part == 0) || (part == 3))
        {
            this.timeDependenceCombo.BeginUpdate();
            this.timeDependenceCombo.Items.Clear();
            // Names are added in enum order from 0, so a combo index equals the TimeDependenceType
            // value; the cast on the next lines relies on this.
            for (int j = 0; j < MarkovModel.GetTimeDependenceTypeCount(); j++)
            {
                this.timeDependenceCombo.Items.Add(MarkovModel.GetTimeDependenceTypeName((MarkovModel.TimeDependenceType)j));
            }
            this.timeDependenceCombo.SelectedIndex = (int)this.transition.TimeDependence;
            this.timeDependenceCombo.EndUpdate();
        }

        if ((part == 0) || (part == 4))
        {
            // ThemeIndex -1 stands for the default colour; the swatch then shows
            // project.ChangeCount passed through ColorFromArgb.
            if (this.transition.ThemeIndex == -1)
            {
                this.lineColor.BackColor = ValueConverter.ColorFromArgb(this.project.ChangeCount);
            }
            else
            {
                this.lineColor.BackColor = ValueConverter.ColorFromArgb(this.transition.ThemeIndex);
            }
        }

        // UI State Logic
        if ((part == 0) || (part == 5))
        {
            // The multiplier is usable only with a parameter selected on a non-discrete phase.
            if ((this.transition.GroupIndex != (-1)) && (!isDiscrete))
            {
                this.parameterMultiplier.Enabled = true;
                this.parameterMultiplierLabel.Enabled = true;
            }
            else
            {
                this.parameterMultiplier.Enabled = false;
                this.parameterMultiplierLabel.Enabled = false;
            }

            if (isDiscrete)
            {
                this.timeDependenceGroup.Enabled = false;
            }
            else
            {
                this.timeDependenceGroup.Enabled = true;
            }

            // The type list can be changed only when no parameter is chosen and the phase is not
            // discrete.
            if ((this.transition.GroupIndex == -1) && (!isDiscrete))
            {
                this.timeDependenceCombo.Enabled = true;
            }
            else
            {
                this.timeDependenceCombo.Enabled = false;
            }

            // ReadOnly, unlike Enabled, keeps the rate values visible while a parameter is
            // selected.
            if (this.transition.GroupIndex == -1)
            {
                this.baseRate.ReadOnly = false;
                this.eta.ReadOnly = false;
                this.beta.ReadOnly = false;
                this.gamma.ReadOnly = false;
            }
            else
            {
                this.baseRate.ReadOnly = true;
                this.eta.ReadOnly = true;
                this.beta.ReadOnly = true;
                this.gamma.ReadOnly = true;
            }

            if (isDiscrete)
            {
                this.baseRate.Enabled = false;
                this.baseRateLabel.Enabled = false;
            }
            else
            {
                this.baseRate.Enabled = true;
                this.baseRateLabel.Enabled = true;
            }

            // Example: a discrete phase turns off base rate, eta, beta and gamma and turns on
            // discrete probability; a non-discrete Constant transition leaves only base rate on.
            if ((!isDiscrete) && (this.transition.TimeDependence != MarkovModel.TimeDependenceType.Constant))
            {
                this.eta.Enabled = true;
                this.beta.Enabled = true;
                this.gamma.Enabled = true;
                this.etaLabel.Enabled = true;
                this.betaLabel.Enabled = true;
                this.gammaLabel.Enabled = true;
            }
            else
            {
                this.eta.Enabled = false;
                this.beta.Enabled = false;
                this.gamma.Enabled = false;
                this.etaLabel.Enabled = false;
                this.betaLabel.Enabled = false;
                this.gammaLabel.Enabled = false;
            }

            if (isDiscrete)
            {
                this.discreteProbability.Enabled = true;
                this.discreteProbabilityLabel.Enabled = true;
            }
            else
            {
                this.discreteProbability.Enabled = false;
                this.discreteProbabilityLabel.Enabled = false;
            }

            // The four control-point boxes follow IsVisible, which the Bezier curve checkbox sets.
            if (this.transition.IsVisible)
            {
                this.bezierControlD1.Enabled = true;
                this.bezierControlD2.Enabled = true;
                this.bezierControlO1.Enabled = true;
                this.bezierControlO2.Enabled = true;
                this.bezierControlD1Label.Enabled = true;
                this.bezierControlD2Label.Enabled = true;
                this.bezierControlO1Label.Enabled = true;
                this.bezierControlO2Label.Enabled = true;
            }
            else
            {
                this.bezierControlD1.Enabled = false;
                this.bezierControlD2.Enabled = false;
                this.bezierControlO1.Enabled = false;
                this.bezierControlO2.Enabled = false;
                this.bezierControlD1Label.Enabled = false;
                this.bezierControlD2Label.Enabled = false;
                this.bezierControlO1Label.Enabled = false;
                this.bezierControlO2Label.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Every box is parsed, including disabled ones, so their shown values are written too. If
    /// Validate fails, the parsed values stay in the transition and the dialog stays open.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        this.transition.Scale = ValueConverter.ParseDouble(this.parameterMultiplier.Text);
        this.transition.Y = ValueConverter.ParseDouble(this.discreteProbability.Text);
        this.transition.X = ValueConverter.ParseDouble(this.baseRate.Text);
        this.transition.Width = ValueConverter.ParseDouble(this.eta.Text);
        this.transition.Height = ValueConverter.ParseDouble(this.beta.Text);
        this.transition.Depth = ValueConverter.ParseDouble(this.gamma.Text);
        this.transition.Threshold = ValueConverter.ParseDouble(this.arrowPosition.Text);
        this.transition.LowLimit = ValueConverter.ParseDouble(this.bezierControlD1.Text);
        this.transition.HighLimit = ValueConverter.ParseDouble(this.bezierControlD2.Text);
        this.transition.Padding = ValueConverter.ParseDouble(this.bezierControlO1.Text);
        this.transition.Margin = ValueConverter.ParseDouble(this.bezierControlO2.Text);

        if (this.transition.Validate())
        {
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Edits the current project's colours, not this.project's. The loop copies the 16 custom
    /// colours back into the project's Indices, which must hold at least 16 entries. The swatch is
    /// refreshed even when the dialog is cancelled.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        FaultTreeModel currentProject = StartupManager.GetCurrentProject();

        ColorDialog colorDialog = new ColorDialog();
        colorDialog.Color = ValueConverter.ColorFromArgb(this.transition.ThemeIndex);
        colorDialog.CustomColors = currentProject.Indices;
        if (colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.transition.ThemeIndex = colorDialog.Color.ToArgb();
            for (int i = 0; i < 16; i++)
            {
                currentProject.Indices[i] = colorDialog.CustomColors[i];
            }
        }
        this.UpdateControls(4);
    }

    /// <summary>
    /// Returns the line colour to the default that UpdateControls shows for -1.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        this.transition.ThemeIndex = -1;
        this.UpdateControls(4);
    }

    private void MarkovTransitionForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Markov_Transition_Form.htm");
    }

    /// <summary>
    /// Cancelling the event stops the built-in help-button behaviour, so clicking it opens the same
    /// page as pressing F1.
    /// </summary>
    private void MarkovTransitionForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("Markov_Transition_Form.htm");
    }

    private void parameterCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Maps combo positions to parameter indices: 0 (not set) gives -1, k gives k - 1, and no
        // selection gives -2, which the check below rejects.
        int parameterIndex;
        parameterIndex = this.parameterCombo.SelectedIndex - 1;

        if ((this.markovModel != null) && (parameterIndex >= -1) && (parameterIndex < this.markovModel.GetParameterCount()))
        {
            this.transition.GroupIndex = parameterIndex;

            // Choosing not-set skips ApplyPlacement, so values copied from an earlier parameter
            // stay in the transition. Only the enabled state is refreshed, not the text boxes.
            if (this.transition.GroupIndex != -1)
            {
                this.transition.ApplyPlacement(this.markovModel.GetParameter(this.transition.GroupIndex));
            }

            this.UpdateControls(5);
        }
    }

    private void timeDependenceCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Skips the event raised when UpdateControls(3) selects the value that is already stored,
        // and skips an empty selection.
        if ((this.timeDependenceCombo.SelectedIndex > -1) && (this.timeDependenceCombo.SelectedIndex != (int)this.transition.TimeDependence))
        {
            this.transition.TimeDependence = (MarkovModel.TimeDependenceType)this.timeDependenceCombo.SelectedIndex;
            this.UpdateControls(5);
        }
    }

    private void bezierCurve_CheckedChanged(object sender, EventArgs e)
    {
        // Ignores changes where the box already matches the transition, such as a reload of the
        // same value.
        if (this.bezierCurve.Checked != this.transition.IsVisible)
        {
            this.transition.IsVisible = this.bezierCurve.Checked;

            // Part 2 is not refreshed: it would reload every text box from the transition and
            // replace values typed but not yet confirmed with OK.
            this.UpdateControls(3);
            this.UpdateControls(4);
            this.UpdateControls(5);
        }
    }

    // Add a new parameter
    private void button12_Click(object sender, EventArgs e)
    {
        if (this.markovModel == null) return;

        Placement2 param = new Placement2();
        MarkovParameterForm form = new MarkovParameterForm(this.project, this.markovIndex, param);
        form.ShowDialog();

        if (form.DialogResult == DialogResult.OK)
        {
            // The undo step is recorded before the model changes. Cancelling the parameter dialog
            // leaves the model untouched.
            this.project.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Markov Parameter"));
            int index = this.markovModel.AddParameter();
            Placement2 newParam = this.markovModel.GetParameter(index);
            newParam.CopyFrom(param);

            // Set selection to new parameter
            this.transition.GroupIndex = index;
            // Parts 1 to 5 are refreshed in turn, together the same as part 0. Part 2 reloads
            // every text box from the transition, so unconfirmed typed values are replaced.
            this.transition.ApplyPlacement(this.markovModel.GetParameter(this.transition.GroupIndex));

            this.UpdateControls(1);
            this.UpdateControls(2);
            this.UpdateControls(3);
            this.UpdateControls(4);
            this.UpdateControls(5);
        }
    }

    // Edit the selected parameter
    private void button13_Click(object sender, EventArgs e)
    {
        if (this.markovModel == null) return;
        if (this.transition.GroupIndex == -1) return;

        Placement2 param = new Placement2();
        Placement2 original = this.markovModel.GetParameter(this.transition.GroupIndex);
        param.CopyFrom(original); // Copy current

        MarkovParameterForm form = new MarkovParameterForm(this.project, this.markovIndex, param);
        form.ShowDialog();

        if (form.DialogResult == DialogResult.OK)
        {
            this.project.RecordUndoStep(UndoAction.UndoKind.Edit, Translator.Translate("Markov Parameter"));
            // Writes the edited copy back and reapplies it, so the transition picks up the new
            // values before the controls are reloaded.
            original.CopyFrom(param); // Update original

            this.transition.ApplyPlacement(this.markovModel.GetParameter(this.transition.GroupIndex));

            this.UpdateControls(1);
            this.UpdateControls(2);
            this.UpdateControls(3);
            this.UpdateControls(4);
            this.UpdateControls(5);
        }
    }

    /// <summary>
    /// components owns buttonImageList, created with it in InitializeComponent, so disposing it
    /// frees the image list.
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
    /// Builds the General and Appearance tabs and wires the Load, help, combo, checkbox and button
    /// handlers. The parameter buttons take images 1 and 2 from the resource image list. Cancel has
    /// DialogResult.Cancel and closes without parsing the text boxes. OK has no DialogResult of its
    /// own, so it closes only when okButton_Click sets one.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MarkovTransitionForm));
        this.rcmCauseTabControl = new TabControl();
        this.tabPage1 = new TabPage();
        this.button13 = new Button();
        this.buttonImageList = new ImageList(this.components);
        this.button12 = new Button();
        this.timeDependenceGroup = new GroupBox();
        this.gammaLabel = new Label();
        this.gamma = new TextBox();
        this.betaLabel = new Label();
        this.beta = new TextBox();
        this.etaLabel = new Label();
        this.timeDependenceComboLabel = new Label();
        this.eta = new TextBox();
        this.timeDependenceCombo = new ComboBox();
        this.discreteProbabilityLabel = new Label();
        this.discreteProbability = new TextBox();
        this.baseRateLabel = new Label();
        this.baseRate = new TextBox();
        this.genericMarkovLabel = new Label();
        this.parameterCombo = new ComboBox();
        this.parameterMultiplierLabel = new Label();
        this.parameterMultiplier = new TextBox();
        this.tabPage5 = new TabPage();
        this.button2 = new Button();
        this.button1 = new Button();
        this.label17 = new Label();
        this.lineColor = new PictureBox();
        this.bezierControlO2Label = new Label();
        this.bezierControlO2 = new TextBox();
        this.bezierControlD2Label = new Label();
        this.bezierControlD2 = new TextBox();
        this.bezierControlO1Label = new Label();
        this.bezierControlO1 = new TextBox();
        this.bezierControlD1Label = new Label();
        this.bezierControlD1 = new TextBox();
        this.bezierCurve = new CheckBox();
        this.label2 = new Label();
        this.arrowPosition = new TextBox();
        this.cancel = new Button();
        this.okButton = new Button();

        this.rcmCauseTabControl.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this.timeDependenceGroup.SuspendLayout();
        this.tabPage5.SuspendLayout();
        ((ISupportInitialize)this.lineColor).BeginInit();
        this.SuspendLayout();

        // rcmCauseTabControl
        this.rcmCauseTabControl.Controls.Add(this.tabPage1);
        this.rcmCauseTabControl.Controls.Add(this.tabPage5);
        this.rcmCauseTabControl.Location = new System.Drawing.Point(12, 12);
        this.rcmCauseTabControl.Multiline = true;
        this.rcmCauseTabControl.Name = "rcmCauseTabControl";
        this.rcmCauseTabControl.SelectedIndex = 0;
        this.rcmCauseTabControl.Size = new System.Drawing.Size(509, 304);
        this.rcmCauseTabControl.TabIndex = 16;
        this.rcmCauseTabControl.TabStop = false;

        // tabPage1
        this.tabPage1.Controls.Add(this.button13);
        this.tabPage1.Controls.Add(this.button12);
        this.tabPage1.Controls.Add(this.timeDependenceGroup);
        this.tabPage1.Controls.Add(this.discreteProbabilityLabel);
        this.tabPage1.Controls.Add(this.discreteProbability);
        this.tabPage1.Controls.Add(this.baseRateLabel);
        this.tabPage1.Controls.Add(this.baseRate);
        this.tabPage1.Controls.Add(this.genericMarkovLabel);
        this.tabPage1.Controls.Add(this.parameterCombo);
        this.tabPage1.Controls.Add(this.parameterMultiplierLabel);
        this.tabPage1.Controls.Add(this.parameterMultiplier);
        this.tabPage1.Location = new System.Drawing.Point(4, 22);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        this.tabPage1.Size = new System.Drawing.Size(501, 278);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "General";
        this.tabPage1.UseVisualStyleBackColor = true;

        // button13 (Edit)
        this.button13.Cursor = Cursors.Default;
        this.button13.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.button13.FlatAppearance.BorderSize = 0;
        this.button13.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.button13.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.button13.FlatStyle = FlatStyle.Flat;
        this.button13.ForeColor = System.Drawing.SystemColors.ControlText;
        this.button13.ImageIndex = 2;
        this.button13.ImageList = this.buttonImageList;
        this.button13.Location = new System.Drawing.Point(434, 29);
        this.button13.Margin = new Padding(0);
        this.button13.Name = "button13";
        this.button13.Size = new System.Drawing.Size(22, 21);
        this.button13.TabIndex = 2;
        this.button13.UseVisualStyleBackColor = true;
        this.button13.Click += new EventHandler(this.button13_Click);

        // imageList
        this.buttonImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
        this.buttonImageList.TransparentColor = System.Drawing.Color.White;
        this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
        this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
        this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
        this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");

        // button12 (New)
        this.button12.Cursor = Cursors.Default;
        this.button12.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.button12.FlatAppearance.BorderSize = 0;
        this.button12.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.button12.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.button12.FlatStyle = FlatStyle.Flat;
        this.button12.ForeColor = System.Drawing.SystemColors.ControlText;
        this.button12.ImageIndex = 1;
        this.button12.ImageList = this.buttonImageList;
        this.button12.Location = new System.Drawing.Point(412, 29);
        this.button12.Margin = new Padding(0);
        this.button12.Name = "button12";
        this.button12.Size = new System.Drawing.Size(22, 21);
        this.button12.TabIndex = 1;
        this.button12.UseVisualStyleBackColor = true;
        this.button12.Click += new EventHandler(this.button12_Click);

        // timeDependenceGroup
        this.timeDependenceGroup.Controls.Add(this.gammaLabel);
        this.timeDependenceGroup.Controls.Add(this.gamma);
        this.timeDependenceGroup.Controls.Add(this.betaLabel);
        this.timeDependenceGroup.Controls.Add(this.beta);
        this.timeDependenceGroup.Controls.Add(this.etaLabel);
        this.timeDependenceGroup.Controls.Add(this.timeDependenceComboLabel);
        this.timeDependenceGroup.Controls.Add(this.eta);
        this.timeDependenceGroup.Controls.Add(this.timeDependenceCombo);
        this.timeDependenceGroup.Location = new System.Drawing.Point(26, 157);
        this.timeDependenceGroup.Name = "timeDependenceGroup";
        this.timeDependenceGroup.Size = new System.Drawing.Size(458, 91);
        this.timeDependenceGroup.TabIndex = 8;
        this.timeDependenceGroup.TabStop = false;
        this.timeDependenceGroup.Text = "Time dependence";

        // gammaLabel
        this.gammaLabel.Location = new System.Drawing.Point(288, 62);
        this.gammaLabel.Name = "gammaLabel";
        this.gammaLabel.Size = new System.Drawing.Size(61, 13);
        this.gammaLabel.TabIndex = 129;
        this.gammaLabel.Text = "Gamma:";
        this.gammaLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // gamma
        this.gamma.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.gamma.Location = new System.Drawing.Point(352, 59);
        this.gamma.Name = "gamma";
        this.gamma.Size = new System.Drawing.Size(82, 20);
        this.gamma.TabIndex = 3;

        // betaLabel
        this.betaLabel.Location = new System.Drawing.Point(158, 62);
        this.betaLabel.Name = "betaLabel";
        this.betaLabel.Size = new System.Drawing.Size(43, 13);
        this.betaLabel.TabIndex = 127;
        this.betaLabel.Text = "Beta:";
        this.betaLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // beta
        this.beta.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.beta.Location = new System.Drawing.Point(204, 59);
        this.beta.Name = "beta";
        this.beta.Size = new System.Drawing.Size(82, 20);
        this.beta.TabIndex = 2;

        // etaLabel
        this.etaLabel.Location = new System.Drawing.Point(6, 62);
        this.etaLabel.Name = "etaLabel";
        this.etaLabel.Size = new System.Drawing.Size(61, 13);
        this.etaLabel.TabIndex = 125;
        this.etaLabel.Text = "Eta:";
        this.etaLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // timeDependenceComboLabel
        this.timeDependenceComboLabel.Location = new System.Drawing.Point(6, 27);
        this.timeDependenceComboLabel.Name = "timeDependenceComboLabel";
        this.timeDependenceComboLabel.Size = new System.Drawing.Size(61, 13);
        this.timeDependenceComboLabel.TabIndex = 125;
        this.timeDependenceComboLabel.Text = "Type:";
        this.timeDependenceComboLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // eta
        this.eta.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.eta.Location = new System.Drawing.Point(70, 59);
        this.eta.Name = "eta";
        this.eta.Size = new System.Drawing.Size(82, 20);
        this.eta.TabIndex = 1;

        // timeDependenceCombo
        this.timeDependenceCombo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.timeDependenceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.timeDependenceCombo.FormattingEnabled = true;
        this.timeDependenceCombo.Location = new System.Drawing.Point(70, 24);
        this.timeDependenceCombo.MaxDropDownItems = 16;
        this.timeDependenceCombo.Name = "timeDependenceCombo";
        this.timeDependenceCombo.Size = new System.Drawing.Size(171, 21);
        this.timeDependenceCombo.TabIndex = 0;
        this.timeDependenceCombo.SelectedIndexChanged += new EventHandler(this.timeDependenceCombo_SelectedIndexChanged);

        // discreteProbabilityLabel
        this.discreteProbabilityLabel.Location = new System.Drawing.Point(226, 107);
        this.discreteProbabilityLabel.Name = "discreteProbabilityLabel";
        this.discreteProbabilityLabel.Size = new System.Drawing.Size(145, 13);
        this.discreteProbabilityLabel.TabIndex = 6;
        this.discreteProbabilityLabel.Text = "Discrete probability:";
        this.discreteProbabilityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // discreteProbability
        this.discreteProbability.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.discreteProbability.Location = new System.Drawing.Point(374, 104);
        this.discreteProbability.Name = "discreteProbability";
        this.discreteProbability.Size = new System.Drawing.Size(64, 20);
        this.discreteProbability.TabIndex = 7;

        // baseRateLabel
        this.baseRateLabel.Location = new System.Drawing.Point(6, 107);
        this.baseRateLabel.Name = "baseRateLabel";
        this.baseRateLabel.Size = new System.Drawing.Size(147, 13);
        this.baseRateLabel.TabIndex = 4;
        this.baseRateLabel.Text = "Constant base rate:";
        this.baseRateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // baseRate
        this.baseRate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.baseRate.Location = new System.Drawing.Point(156, 104);
        this.baseRate.Name = "baseRate";
        this.baseRate.Size = new System.Drawing.Size(64, 20);
        this.baseRate.TabIndex = 5;

        // genericMarkovLabel (Parameter)
        this.genericMarkovLabel.Location = new System.Drawing.Point(9, 32);
        this.genericMarkovLabel.Name = "genericMarkovLabel";
        this.genericMarkovLabel.Size = new System.Drawing.Size(144, 13);
        this.genericMarkovLabel.TabIndex = 118;
        this.genericMarkovLabel.Text = "Parameter:";
        this.genericMarkovLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // parameterCombo
        this.parameterCombo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.parameterCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.parameterCombo.FormattingEnabled = true;
        this.parameterCombo.Location = new System.Drawing.Point(156, 29);
        this.parameterCombo.MaxDropDownItems = 16;
        this.parameterCombo.Name = "parameterCombo";
        this.parameterCombo.Size = new System.Drawing.Size(250, 21);
        this.parameterCombo.TabIndex = 0;
        this.parameterCombo.SelectedIndexChanged += new EventHandler(this.parameterCombo_SelectedIndexChanged);

        // parameterMultiplierLabel
        this.parameterMultiplierLabel.Location = new System.Drawing.Point(9, 59);
        this.parameterMultiplierLabel.Name = "parameterMultiplierLabel";
        this.parameterMultiplierLabel.Size = new System.Drawing.Size(144, 13);
        this.parameterMultiplierLabel.TabIndex = 115;
        this.parameterMultiplierLabel.Text = "Parameter multiplier:";
        this.parameterMultiplierLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // parameterMultiplier
        this.parameterMultiplier.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.parameterMultiplier.Location = new System.Drawing.Point(156, 56);
        this.parameterMultiplier.Name = "parameterMultiplier";
        this.parameterMultiplier.Size = new System.Drawing.Size(64, 20);
        this.parameterMultiplier.TabIndex = 3;

        // tabPage5 (Appearance)
        this.tabPage5.Controls.Add(this.button2);
        this.tabPage5.Controls.Add(this.button1);
        this.tabPage5.Controls.Add(this.label17);
        this.tabPage5.Controls.Add(this.lineColor);
        this.tabPage5.Controls.Add(this.bezierControlO2Label);
        this.tabPage5.Controls.Add(this.bezierControlO2);
        this.tabPage5.Controls.Add(this.bezierControlD2Label);
        this.tabPage5.Controls.Add(this.bezierControlD2);
        this.tabPage5.Controls.Add(this.bezierControlO1Label);
        this.tabPage5.Controls.Add(this.bezierControlO1);
        this.tabPage5.Controls.Add(this.bezierControlD1Label);
        this.tabPage5.Controls.Add(this.bezierControlD1);
        this.tabPage5.Controls.Add(this.bezierCurve);
        this.tabPage5.Controls.Add(this.label2);
        this.tabPage5.Controls.Add(this.arrowPosition);
        this.tabPage5.Location = new System.Drawing.Point(4, 22);
        this.tabPage5.Name = "tabPage5";
        this.tabPage5.Size = new System.Drawing.Size(501, 278);
        this.tabPage5.TabIndex = 10;
        this.tabPage5.Text = "Appearance";
        this.tabPage5.UseVisualStyleBackColor = true;

        // button2 (Set default)
        this.button2.Location = new System.Drawing.Point(250, 37);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(105, 23);
        this.button2.TabIndex = 1;
        this.button2.Text = "Set to default";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new EventHandler(this.button2_Click);

        // button1 (<<)
        this.button1.Location = new System.Drawing.Point(202, 37);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(42, 23);
        this.button1.TabIndex = 0;
        this.button1.Text = "<<";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new EventHandler(this.button1_Click);

        // label17
        this.label17.Location = new System.Drawing.Point(30, 41);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(115, 13);
        this.label17.TabIndex = 130;
        this.label17.Text = "Line color:";
        this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // lineColor
        this.lineColor.BackColor = System.Drawing.Color.Transparent;
        this.lineColor.Location = new System.Drawing.Point(148, 37);
        this.lineColor.Name = "lineColor";
        this.lineColor.Size = new System.Drawing.Size(46, 22);
        this.lineColor.TabIndex = 129;
        this.lineColor.TabStop = false;

        // bezierControlO2Label
        this.bezierControlO2Label.Location = new System.Drawing.Point(24, 237);
        this.bezierControlO2Label.Name = "bezierControlO2Label";
        this.bezierControlO2Label.Size = new System.Drawing.Size(223, 13);
        this.bezierControlO2Label.TabIndex = 126;
        this.bezierControlO2Label.Text = "Second control point offset (%):";
        this.bezierControlO2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // bezierControlO2
        this.bezierControlO2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.bezierControlO2.Location = new System.Drawing.Point(250, 234);
        this.bezierControlO2.Name = "bezierControlO2";
        this.bezierControlO2.Size = new System.Drawing.Size(64, 20);
        this.bezierControlO2.TabIndex = 7;

        // bezierControlD2Label
        this.bezierControlD2Label.Location = new System.Drawing.Point(24, 211);
        this.bezierControlD2Label.Name = "bezierControlD2Label";
        this.bezierControlD2Label.Size = new System.Drawing.Size(223, 13);
        this.bezierControlD2Label.TabIndex = 124;
        this.bezierControlD2Label.Text = "Second control point distance (%):";
        this.bezierControlD2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // bezierControlD2
        this.bezierControlD2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.bezierControlD2.Location = new System.Drawing.Point(250, 208);
        this.bezierControlD2.Name = "bezierControlD2";
        this.bezierControlD2.Size = new System.Drawing.Size(64, 20);
        this.bezierControlD2.TabIndex = 6;

        // bezierControlO1Label
        this.bezierControlO1Label.Location = new System.Drawing.Point(24, 175);
        this.bezierControlO1Label.Name = "bezierControlO1Label";
        this.bezierControlO1Label.Size = new System.Drawing.Size(223, 13);
        this.bezierControlO1Label.TabIndex = 122;
        this.bezierControlO1Label.Text = "First control point offset (%):";
        this.bezierControlO1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // bezierControlO1
        this.bezierControlO1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.bezierControlO1.Location = new System.Drawing.Point(250, 172);
        this.bezierControlO1.Name = "bezierControlO1";
        this.bezierControlO1.Size = new System.Drawing.Size(64, 20);
        this.bezierControlO1.TabIndex = 5;

        // bezierControlD1Label
        this.bezierControlD1Label.Location = new System.Drawing.Point(24, 149);
        this.bezierControlD1Label.Name = "bezierControlD1Label";
        this.bezierControlD1Label.Size = new System.Drawing.Size(223, 13);
        this.bezierControlD1Label.TabIndex = 120;
        this.bezierControlD1Label.Text = "First control point distance (%):";
        this.bezierControlD1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // bezierControlD1
        this.bezierControlD1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.bezierControlD1.Location = new System.Drawing.Point(250, 146);
        this.bezierControlD1.Name = "bezierControlD1";
        this.bezierControlD1.Size = new System.Drawing.Size(64, 20);
        this.bezierControlD1.TabIndex = 4;

        // bezierCurve
        this.bezierCurve.AutoSize = true;
        this.bezierCurve.Location = new System.Drawing.Point(250, 123);
        this.bezierCurve.Name = "bezierCurve";
        this.bezierCurve.Size = new System.Drawing.Size(85, 17);
        this.bezierCurve.TabIndex = 3;
        this.bezierCurve.Text = "Bezier curve";
        this.bezierCurve.UseVisualStyleBackColor = true;
        this.bezierCurve.CheckedChanged += new EventHandler(this.bezierCurve_CheckedChanged);

        // label2 (Arrow position)
        this.label2.Location = new System.Drawing.Point(132, 86);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(115, 13);
        this.label2.TabIndex = 117;
        this.label2.Text = "Arrow position (%):";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;

        // arrowPosition
        this.arrowPosition.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.arrowPosition.Location = new System.Drawing.Point(250, 83);
        this.arrowPosition.Name = "arrowPosition";
        this.arrowPosition.Size = new System.Drawing.Size(64, 20);
        this.arrowPosition.TabIndex = 2;

        // Form Buttons
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(446, 322);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 19;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;

        this.okButton.Location = new System.Drawing.Point(365, 322);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 18;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new EventHandler(this.okButton_Click);

        // Main Form
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(533, 357);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.rcmCauseTabControl);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MarkovTransitionForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Transition Properties";
        this.HelpButtonClicked += new CancelEventHandler(this.MarkovTransitionForm_HelpButtonClicked);
        this.Load += new EventHandler(this.MarkovTransitionForm_Load);
        this.HelpRequested += new HelpEventHandler(this.MarkovTransitionForm_HelpRequested);
        this.rcmCauseTabControl.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage1.PerformLayout();
        this.timeDependenceGroup.ResumeLayout(false);
        this.timeDependenceGroup.PerformLayout();
        this.tabPage5.ResumeLayout(false);
        this.tabPage5.PerformLayout();
        ((ISupportInitialize)this.lineColor).EndInit();
        this.ResumeLayout(false);
    }
}
