/*
 * A modal dialog that edits a Markov phase stored in a ViewSettings object. Title holds the
 * description, Rows the application frequency, Zoom the duration, Columns the number of discrete
 * operations, and ShowGrid the discrete-transition flag. Toggling the checkbox updates ShowGrid at
 * once and swaps between the duration field and the discrete-operations field, which sit at the
 * same spot. OK parses every field back and sets DialogResult to OK only if the phase's Validate
 * passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class MarkovPhaseForm : Form
{
	private ViewSettings phase;

	private FaultTreeModel model;

	private int phaseIndex;

	private MarkovModel markovModel;

	private IContainer components = null;

	private TabControl rcmCauseTabControl;

	private TabPage tabPage1;

	private Label longDescriptionLabel;

	private TextBox description;

	private Label applicationFrequencyLabel;

	private TextBox applicationFrequency;

	private CheckBox discreteTransition;

	private Label noDiscreteOpsLabel;

	private TextBox noDiscreteOps;

	private Label durationLabel;

	private TextBox duration;

	private Button cancel;

	private Button okButton;

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// For phaseIndex -1 markovModel stays null; otherwise it is fetched from the model.
	/// </summary>
	public MarkovPhaseForm(FaultTreeModel model, int phaseIndex, ViewSettings phase)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.phaseIndex = phaseIndex;
		this.phase = phase;
		if (phaseIndex != -1)
		{
			this.markovModel = this.model.GetMarkovModel(phaseIndex);
		}
	}

	private void MarkovPhaseForm_Load(object sender, EventArgs e)
	{
		this.RefreshControls(0);
	}

	/// <summary>
	/// Part 0 does both steps, part 1 only loads values, and part 2 only sets which field is
	/// visible.
	/// </summary>
	private void RefreshControls(int part)
	{
		if (part == 0 || part == 1)
		{
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			this.description.Text = this.phase.Title;
			this.applicationFrequency.Text = ValueConverter.FormatInteger(this.phase.Rows);
            this.duration.Text = ValueConverter.FormatNumber(this.phase.Zoom);
			this.noDiscreteOps.Text = ValueConverter.FormatInteger(this.phase.Columns);
			// This raises CheckedChanged, but ShowGrid already matches, so the handler's guard
			// skips any refresh.
			this.discreteTransition.Checked = this.phase.ShowGrid;
		}
		if (part == 0 || part == 2)
		{
			if (this.phase.ShowGrid)
			{
                this.duration.Visible = false;
                this.durationLabel.Visible = false;
                this.noDiscreteOps.Visible = true;
				this.noDiscreteOpsLabel.Visible = true;
			}
			else
			{
                this.duration.Visible = true;
                this.durationLabel.Visible = true;
                this.noDiscreteOps.Visible = false;
                this.noDiscreteOpsLabel.Visible = false;
			}
		}
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		this.phase.Title = this.description.Text.Trim();
		// All four boxes are parsed whatever their visibility, so the hidden field's text is still
		// written back.
		this.phase.Rows = ValueConverter.ParseInt(this.applicationFrequency.Text);
		this.phase.Zoom = ValueConverter.ParseDouble(this.duration.Text);
        this.phase.Columns = ValueConverter.ParseInt(this.noDiscreteOps.Text);
		if (this.phase.Validate())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void MarkovPhaseForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Markov_Phase_Form.htm");
	}

	private void MarkovPhaseForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("Markov_Phase_Form.htm");
	}

	private void discreteTransition_CheckedChanged(object sender, EventArgs e)
	{
		// The comparison skips the redundant update when the checkbox is set from RefreshControls
		// rather than by the user.
		if (this.discreteTransition.Checked != this.phase.ShowGrid)
		{
			this.phase.ShowGrid = this.discreteTransition.Checked;
			this.RefreshControls(2);
		}
	}

	private void InitializeComponent()
	{
		this.rcmCauseTabControl = new TabControl();
		this.tabPage1 = new TabPage();
		this.noDiscreteOpsLabel = new Label();
		this.noDiscreteOps = new TextBox();
		this.durationLabel = new Label();
		this.duration = new TextBox();
		this.discreteTransition = new CheckBox();
		this.longDescriptionLabel = new Label();
		this.description = new TextBox();
		this.applicationFrequencyLabel = new Label();
		this.applicationFrequency = new TextBox();
		this.cancel = new Button();
		this.okButton = new Button();
		this.rcmCauseTabControl.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.SuspendLayout();
		// 
		// rcmCauseTabControl
		// 
		this.rcmCauseTabControl.Controls.Add(this.tabPage1);
		this.rcmCauseTabControl.Location = new Point(12, 12);
		this.rcmCauseTabControl.Multiline = true;
		this.rcmCauseTabControl.Name = "rcmCauseTabControl";
		this.rcmCauseTabControl.SelectedIndex = 0;
		this.rcmCauseTabControl.Size = new Size(448, 207);
		this.rcmCauseTabControl.TabIndex = 21;
		this.rcmCauseTabControl.TabStop = false;
		// 
		// tabPage1
		// 
		this.tabPage1.Controls.Add(this.noDiscreteOpsLabel);
		this.tabPage1.Controls.Add(this.noDiscreteOps);
		this.tabPage1.Controls.Add(this.durationLabel);
		this.tabPage1.Controls.Add(this.duration);
		this.tabPage1.Controls.Add(this.discreteTransition);
		this.tabPage1.Controls.Add(this.longDescriptionLabel);
		this.tabPage1.Controls.Add(this.description);
		this.tabPage1.Controls.Add(this.applicationFrequencyLabel);
		this.tabPage1.Controls.Add(this.applicationFrequency);
		this.tabPage1.Location = new Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new Padding(3);
		this.tabPage1.Size = new Size(440, 181);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "General";
		this.tabPage1.UseVisualStyleBackColor = true;
		// 
		// noDiscreteOpsLabel
		// 
		this.noDiscreteOpsLabel.Location = new Point(124, 146);
		this.noDiscreteOpsLabel.Name = "noDiscreteOpsLabel";
		this.noDiscreteOpsLabel.Size = new Size(225, 13);
		this.noDiscreteOpsLabel.TabIndex = 4;
		this.noDiscreteOpsLabel.Text = "Number of discrete operations:";
		this.noDiscreteOpsLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// noDiscreteOps
		// 
		this.noDiscreteOps.Location = new Point(352, 144);
		this.noDiscreteOps.Name = "noDiscreteOps";
		this.noDiscreteOps.Size = new Size(68, 20);
		this.noDiscreteOps.TabIndex = 5;
		// 
		// durationLabel
		// 
		this.durationLabel.Location = new Point(121, 146);
		this.durationLabel.Name = "durationLabel";
		this.durationLabel.Size = new Size(228, 13);
		this.durationLabel.TabIndex = 130;
		this.durationLabel.Text = "Duration:";
		this.durationLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// duration
		// 
		this.duration.Location = new Point(352, 144);
		this.duration.Name = "duration";
		this.duration.Size = new Size(68, 20);
		this.duration.TabIndex = 4;
		// 
		// discreteTransition
		// 
		this.discreteTransition.AutoSize = true;
		this.discreteTransition.Location = new Point(107, 89);
		this.discreteTransition.Name = "discreteTransition";
		this.discreteTransition.Size = new Size(110, 17);
		this.discreteTransition.TabIndex = 1;
		this.discreteTransition.Text = "Discrete transition";
		this.discreteTransition.UseVisualStyleBackColor = true;
		this.discreteTransition.CheckedChanged += new EventHandler(this.discreteTransition_CheckedChanged);
		// 
		// longDescriptionLabel
		// 
		this.longDescriptionLabel.Location = new Point(4, 30);
		this.longDescriptionLabel.Name = "longDescriptionLabel";
		this.longDescriptionLabel.Size = new Size(101, 13);
		this.longDescriptionLabel.TabIndex = 127;
		this.longDescriptionLabel.Text = "Description:";
		this.longDescriptionLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// description
		// 
		this.description.Location = new Point(107, 27);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new Size(313, 46);
		this.description.TabIndex = 0;
		// 
		// applicationFrequencyLabel
		// 
		this.applicationFrequencyLabel.Location = new Point(135, 121);
		this.applicationFrequencyLabel.Name = "applicationFrequencyLabel";
		this.applicationFrequencyLabel.Size = new Size(214, 13);
		this.applicationFrequencyLabel.TabIndex = 2;
		this.applicationFrequencyLabel.Text = "Application frequency:";
		this.applicationFrequencyLabel.TextAlign = ContentAlignment.TopRight;
		// 
		// applicationFrequency
		// 
		this.applicationFrequency.Location = new Point(352, 118);
		this.applicationFrequency.Name = "applicationFrequency";
		this.applicationFrequency.Size = new Size(68, 20);
		this.applicationFrequency.TabIndex = 3;
		// 
		// cancel
		// 
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(385, 225);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 24;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// okButton
		// 
		this.okButton.Location = new Point(304, 225);
		this.okButton.Name = "ok";
		this.okButton.Size = new Size(75, 23);
		this.okButton.TabIndex = 23;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new EventHandler(this.okButton_Click);
		// 
		// MarkovPhaseForm
		// 
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(473, 258);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.rcmCauseTabControl);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "MarkovPhaseForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Phase Properties";
		this.Load += new EventHandler(this.MarkovPhaseForm_Load);
		this.HelpButtonClicked += new CancelEventHandler(this.MarkovPhaseForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(this.MarkovPhaseForm_HelpRequested);
		this.rcmCauseTabControl.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.ResumeLayout(false);
	}
}
