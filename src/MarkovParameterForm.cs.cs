/*
 * Holds plain data records for part groups, parts and failure mode entries, plus a modal dialog
 * that edits the name, caption and four numbers of a Placement2. On Load, UpdateControls(0) fills
 * the fields from the placement, lists every time dependence type and greys out the eta, beta and
 * gamma boxes when the type is Constant. Choosing another type writes it to the placement at once
 * and reruns only the enabling step. OK parses the text boxes back onto the placement and closes
 * with OK only when the placement validates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

/// <summary>
/// Record for one group entry; ParentIndex starts at -1 and the strings start empty, so a fresh
/// instance holds no null strings.
/// </summary>
internal class PartGroup2
{
    public string Name;

    public string Id;

    public int ParentIndex;

    public PartsLibrary.SourceCategory Category;

    public string Text;

    public int Position;

    public TreeNode Node;

    public PartGroup2()
    {
        this.Name = "";
        this.Id = "";
        this.ParentIndex = -1;
        this.Text = "";
    }
}

/// <summary>
/// Record for one part; the constructor sets all 28 string fields to empty, while DataFlag starts
/// at FailureRate, the first member, and the three doubles at 0.
/// </summary>
internal class Part2
{
    public enum FailureDataFlag
    {
        FailureRate,
        Probability
    }

    public string Id;

    public string Description;

    public int ParentIndex;

    public string Caption;

    public string Unit;

    public string Formula;

    public string Source;

    public string Notes;

    public string Owner;

    public string Reference;

    public string Category;

    public string GroupName;

    public string Status;

    public string Author;

    public string Version;

    public string CreatedDate;

    public string ModifiedDate;

    public string Tag;

    public string Code;

    public string Title;

    public string Prefix;

    public string Suffix;

    public string Label;

    public string Symbol;

    public string Format;

    public string Comment;

    public string Remark;

    public string Annotation;

    public string Summary;

    public Part2.FailureDataFlag DataFlag;

    public double BaseRate;

    public double Eta;

    public double Beta;

    /// <summary>
    /// Created with the object, so entries can be added without a null check.
    /// </summary>
    public System.Collections.Generic.List<FailureModeEntry> Entries = new System.Collections.Generic.List<FailureModeEntry>();

    public Part2()
    {
        this.Id = "";
        this.Description = "";
        this.ParentIndex = -1;
        this.Caption = "";
        this.Unit = "";
        this.Formula = "";
        this.Source = "";
        this.Notes = "";
        this.Owner = "";
        this.Reference = "";
        this.Category = "";
        this.GroupName = "";
        this.Status = "";
        this.Author = "";
        this.Version = "";
        this.CreatedDate = "";
        this.ModifiedDate = "";
        this.Tag = "";
        this.Code = "";
        this.Title = "";
        this.Prefix = "";
        this.Symbol = "";
        this.Format = "";
        this.Suffix = "";
        this.Label = "";
        this.Comment = "";
        this.Remark = "";
        this.Annotation = "";
        this.Summary = "";
    }

    /// <summary>
    /// Gives the upper-case keyword for a flag; a value outside the two members, such as
    /// (FailureDataFlag)5, yields an empty string.
    /// </summary>
    public static string RateKindName(Part2.FailureDataFlag flag)
    {
        if (flag == Part2.FailureDataFlag.FailureRate)
        {
            return "FAILURERATE";
        }
        if (flag == Part2.FailureDataFlag.Probability)
        {
            return "PROBABILITY";
        }
        return "";
    }
}

internal class FailureModeEntry
{
    public string Key;

    public double Value;

    public FailureModeEntry()
    {
        this.Key = "";
    }

    /// <summary>
    /// Copies both fields from other onto this entry; other must not be null.
    /// </summary>
    public void CopyFrom(FailureModeEntry other)
    {
        this.Key = other.Key;
        this.Value = other.Value;
    }
}

internal class MarkovParameterForm : Form
{
    /// <summary>
    /// Edited in place: X holds the base rate, Y eta, Width beta, Height gamma, and TimeDependence
    /// the chosen type.
    /// </summary>
    private Placement2 placement;

    private FaultTreeModel model;

    private int index;

    private MarkovModel markovModel;

    private IContainer components;

    private TabControl rcmCauseTabControl;

    private TabPage tabPage1;

    private GroupBox timeDependenceGroup;

    private Label gammaLabel;

    private TextBox gamma;

    private Label betaLabel;

    private TextBox beta;

    private Label etaLabel;

    private Label timeDependenceComboLabel;

    private TextBox eta;

    private ComboBox timeDependenceCombo;

    private Label baseRateLabel;

    private TextBox baseRate;

    private Button cancel;

    private Button ok;

    private Label longDescriptionLabel;

    private TextBox longDescription;

    private Label shortDescriptionLabel;

    private TextBox shortDescription;

    /// <summary>
    /// With index -1 no existing Markov model is looked up and markovModel stays null.
    /// </summary>
    public MarkovParameterForm(FaultTreeModel model, int index, Placement2 placement)
    {
        this.InitializeComponent();
        global::Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = model;
        this.index = index;
        this.placement = placement;
        if (index != -1)
        {
            this.markovModel = this.model.GetMarkovModel(index);
        }
    }

    private void MarkovParameterForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// part 0 sets the font and runs every step, 1 reloads the text boxes, 3 refills the type list,
    /// and 5 only updates which time dependence boxes are enabled.
    /// </summary>
    private void UpdateControls(int part)
    {
        if (part == 0)
        {
            // The short description box takes the font family, size and style stored on the model;
            // the style is an integer cast to FontStyle.
            Font font = new Font(this.model.ThirteenthLabel, this.model.ThirteenthWeight, (FontStyle)this.model.ThirteenthMin);
            this.shortDescription.Font = font;
        }
        if (part == 0 || part == 1)
        {
            this.shortDescription.MaxLength = ProjectDataManager.DefaultWidth;
            this.longDescription.MaxLength = ProjectDataManager.MaxStringLength;
            this.shortDescription.Text = this.placement.Name;
            this.longDescription.Text = this.placement.Caption;
            this.baseRate.Text = ValueConverter.FormatNumber(this.placement.X);
            this.eta.Text = ValueConverter.FormatNumber(this.placement.Y);
            this.beta.Text = ValueConverter.FormatNumber(this.placement.Width);
            this.gamma.Text = ValueConverter.FormatNumber(this.placement.Height);
        }
        if (part == 0 || part == 3)
        {
            this.timeDependenceCombo.BeginUpdate();
            this.timeDependenceCombo.Items.Clear();
            // Types are added in enum order, so combo position i is type i; that lets the
            // placement's TimeDependence serve directly as SelectedIndex and be cast back in the
            // change handler.
            for (int i = 0; i < global::MarkovModel.TimeDependenceTypeCount(); i++)
            {
                this.timeDependenceCombo.Items.Add(global::MarkovModel.GetTimeDependenceTypeName((global::MarkovModel.TimeDependenceType)i));
            }
            // This raises timeDependenceCombo_SelectedIndexChanged, but the index equals the
            // placement's type, so that handler changes nothing.
            this.timeDependenceCombo.SelectedIndex = (int)this.placement.TimeDependence;
            this.timeDependenceCombo.EndUpdate();
        }
        if (part == 0 || part == 5)
        {
            // Under Constant the eta, beta and gamma boxes and their labels are disabled; any
            // other type enables all six.
            if (this.placement.TimeDependence == MarkovModel.TimeDependenceType.Constant)
            {
                this.eta.Enabled = false;
                this.beta.Enabled = false;
                this.gamma.Enabled = false;
                this.etaLabel.Enabled = false;
                this.betaLabel.Enabled = false;
                this.gammaLabel.Enabled = false;
                return;
            }
            this.eta.Enabled = true;
            this.beta.Enabled = true;
            this.gamma.Enabled = true;
            this.etaLabel.Enabled = true;
            this.betaLabel.Enabled = true;
            this.gammaLabel.Enabled = true;
        }
    }

    private void ok_Click(object sender, EventArgs e)
    {
        this.placement.Name = this.shortDescription.Text.Trim();
        this.placement.Caption = this.longDescription.Text.Trim();
        // Disabled boxes are still parsed and stored, so eta, beta and gamma are written even when
        // the type is Constant.
        this.placement.X = ValueConverter.ParseDouble(this.baseRate.Text);
        this.placement.Y = ValueConverter.ParseDouble(this.eta.Text);
        this.placement.Width = ValueConverter.ParseDouble(this.beta.Text);
        this.placement.Height = ValueConverter.ParseDouble(this.gamma.Text);
        // Only a valid placement closes the dialog; otherwise it stays open with the parsed values
        // already on the placement.
        if (this.placement.Validate())
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    private void MarkovParameterForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Markov_Parameter_Form.htm");
    }

    private void MarkovParameterForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling keeps WinForms out of its pointer help mode, so the title-bar button opens
        // the same page as F1.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Markov_Parameter_Form.htm");
    }

    private void timeDependenceCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Skips -1, which means nothing is selected, and any pick equal to the current type, so
        // only a real change updates the placement and reruns the enabling step.
        if (this.timeDependenceCombo.SelectedIndex > -1 && (MarkovModel.TimeDependenceType)this.timeDependenceCombo.SelectedIndex != this.placement.TimeDependence)
        {
            this.placement.TimeDependence = (MarkovModel.TimeDependenceType)this.timeDependenceCombo.SelectedIndex;
            this.UpdateControls(5);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.rcmCauseTabControl = new TabControl();
        this.tabPage1 = new TabPage();
        this.longDescriptionLabel = new Label();
        this.longDescription = new TextBox();
        this.shortDescriptionLabel = new Label();
        this.shortDescription = new TextBox();
        this.timeDependenceGroup = new GroupBox();
        this.gammaLabel = new Label();
        this.gamma = new TextBox();
        this.betaLabel = new Label();
        this.beta = new TextBox();
        this.etaLabel = new Label();
        this.timeDependenceComboLabel = new Label();
        this.eta = new TextBox();
        this.timeDependenceCombo = new ComboBox();
        this.baseRateLabel = new Label();
        this.baseRate = new TextBox();
        this.cancel = new Button();
        this.ok = new Button();
        this.rcmCauseTabControl.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this.timeDependenceGroup.SuspendLayout();
        base.SuspendLayout();
        this.rcmCauseTabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.rcmCauseTabControl.Controls.Add(this.tabPage1);
        this.rcmCauseTabControl.Location = new System.Drawing.Point(12, 12);
        this.rcmCauseTabControl.Multiline = true;
        this.rcmCauseTabControl.Name = "rcmCauseTabControl";
        this.rcmCauseTabControl.SelectedIndex = 0;
        this.rcmCauseTabControl.Size = new System.Drawing.Size(482, 288);
        this.rcmCauseTabControl.TabIndex = 20;
        this.rcmCauseTabControl.TabStop = false;
        this.tabPage1.Controls.Add(this.longDescriptionLabel);
        this.tabPage1.Controls.Add(this.longDescription);
        this.tabPage1.Controls.Add(this.shortDescriptionLabel);
        this.tabPage1.Controls.Add(this.shortDescription);
        this.tabPage1.Controls.Add(this.timeDependenceGroup);
        this.tabPage1.Controls.Add(this.baseRateLabel);
        this.tabPage1.Controls.Add(this.baseRate);
        this.tabPage1.Location = new System.Drawing.Point(4, 22);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        this.tabPage1.Size = new System.Drawing.Size(474, 262);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "General";
        this.tabPage1.UseVisualStyleBackColor = true;
        this.longDescriptionLabel.Location = new System.Drawing.Point(6, 52);
        this.longDescriptionLabel.Name = "longDescriptionLabel";
        this.longDescriptionLabel.Size = new System.Drawing.Size(124, 13);
        this.longDescriptionLabel.TabIndex = 127;
        this.longDescriptionLabel.Text = "Long description:";
        this.longDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.longDescription.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.longDescription.Location = new System.Drawing.Point(132, 49);
        this.longDescription.Multiline = true;
        this.longDescription.Name = "longDescription";
        this.longDescription.Size = new System.Drawing.Size(312, 46);
        this.longDescription.TabIndex = 1;
        this.shortDescriptionLabel.Location = new System.Drawing.Point(3, 26);
        this.shortDescriptionLabel.Name = "shortDescriptionLabel";
        this.shortDescriptionLabel.Size = new System.Drawing.Size(127, 13);
        this.shortDescriptionLabel.TabIndex = 126;
        this.shortDescriptionLabel.Text = "Short description:";
        this.shortDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.shortDescription.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.shortDescription.Location = new System.Drawing.Point(132, 23);
        this.shortDescription.Name = "shortDescription";
        this.shortDescription.Size = new System.Drawing.Size(312, 20);
        this.shortDescription.TabIndex = 0;
        this.timeDependenceGroup.Controls.Add(this.gammaLabel);
        this.timeDependenceGroup.Controls.Add(this.gamma);
        this.timeDependenceGroup.Controls.Add(this.betaLabel);
        this.timeDependenceGroup.Controls.Add(this.beta);
        this.timeDependenceGroup.Controls.Add(this.etaLabel);
        this.timeDependenceGroup.Controls.Add(this.timeDependenceComboLabel);
        this.timeDependenceGroup.Controls.Add(this.eta);
        this.timeDependenceGroup.Controls.Add(this.timeDependenceCombo);
        this.timeDependenceGroup.Location = new System.Drawing.Point(10, 151);
        this.timeDependenceGroup.Name = "timeDependenceGroup";
        this.timeDependenceGroup.Size = new System.Drawing.Size(444, 91);
        this.timeDependenceGroup.TabIndex = 3;
        this.timeDependenceGroup.TabStop = false;
        this.timeDependenceGroup.Text = "Time dependence";
        this.gammaLabel.Location = new System.Drawing.Point(288, 62);
        this.gammaLabel.Name = "gammaLabel";
        this.gammaLabel.Size = new System.Drawing.Size(61, 13);
        this.gammaLabel.TabIndex = 129;
        this.gammaLabel.Text = "Gamma:";
        this.gammaLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.gamma.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.gamma.Location = new System.Drawing.Point(352, 59);
        this.gamma.Name = "gamma";
        this.gamma.Size = new System.Drawing.Size(68, 20);
        this.gamma.TabIndex = 3;
        this.betaLabel.Location = new System.Drawing.Point(158, 62);
        this.betaLabel.Name = "betaLabel";
        this.betaLabel.Size = new System.Drawing.Size(43, 13);
        this.betaLabel.TabIndex = 127;
        this.betaLabel.Text = "Beta:";
        this.betaLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.beta.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.beta.Location = new System.Drawing.Point(204, 59);
        this.beta.Name = "beta";
        this.beta.Size = new System.Drawing.Size(68, 20);
        this.beta.TabIndex = 2;
        this.etaLabel.Location = new System.Drawing.Point(6, 62);
        this.etaLabel.Name = "etaLabel";
        this.etaLabel.Size = new System.Drawing.Size(61, 13);
        this.etaLabel.TabIndex = 125;
        this.etaLabel.Text = "Eta:";
        this.etaLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.timeDependenceComboLabel.Location = new System.Drawing.Point(6, 27);
        this.timeDependenceComboLabel.Name = "timeDependenceComboLabel";
        this.timeDependenceComboLabel.Size = new System.Drawing.Size(61, 13);
        this.timeDependenceComboLabel.TabIndex = 125;
        this.timeDependenceComboLabel.Text = "Type:";
        this.timeDependenceComboLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.eta.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.eta.Location = new System.Drawing.Point(70, 59);
        this.eta.Name = "eta";
        this.eta.Size = new System.Drawing.Size(68, 20);
        this.eta.TabIndex = 1;
        this.timeDependenceCombo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.timeDependenceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        this.timeDependenceCombo.FormattingEnabled = true;
        this.timeDependenceCombo.Location = new System.Drawing.Point(70, 24);
        this.timeDependenceCombo.MaxDropDownItems = 16;
        this.timeDependenceCombo.Name = "timeDependenceCombo";
        this.timeDependenceCombo.Size = new System.Drawing.Size(157, 21);
        this.timeDependenceCombo.TabIndex = 0;
        this.timeDependenceCombo.SelectedIndexChanged += new EventHandler(this.timeDependenceCombo_SelectedIndexChanged);
        this.baseRateLabel.Location = new System.Drawing.Point(7, 118);
        this.baseRateLabel.Name = "baseRateLabel";
        this.baseRateLabel.Size = new System.Drawing.Size(122, 13);
        this.baseRateLabel.TabIndex = 120;
        this.baseRateLabel.Text = "Constant base rate:";
        this.baseRateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.baseRate.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.baseRate.Location = new System.Drawing.Point(132, 115);
        this.baseRate.Name = "baseRate";
        this.baseRate.Size = new System.Drawing.Size(67, 20);
        this.baseRate.TabIndex = 2;
        this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(419, 306);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 22;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.ok.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.ok.Location = new System.Drawing.Point(338, 306);
        this.ok.Name = "ok";
        this.ok.Size = new System.Drawing.Size(75, 23);
        this.ok.TabIndex = 21;
        this.ok.Text = "OK";
        this.ok.UseVisualStyleBackColor = true;
        this.ok.Click += new EventHandler(this.ok_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(510, 338);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.ok);
        base.Controls.Add(this.rcmCauseTabControl);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "MarkovParameterForm";
        base.ShowInTaskbar = false;
        this.Text = "Parameter Properties";
        base.Load += new EventHandler(this.MarkovParameterForm_Load);
        base.HelpButtonClicked += new CancelEventHandler(this.MarkovParameterForm_HelpButtonClicked);
        base.HelpRequested += new HelpEventHandler(this.MarkovParameterForm_HelpRequested);
        this.rcmCauseTabControl.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.tabPage1.PerformLayout();
        this.timeDependenceGroup.ResumeLayout(false);
        this.timeDependenceGroup.PerformLayout();
        base.ResumeLayout(false);
    }
}
