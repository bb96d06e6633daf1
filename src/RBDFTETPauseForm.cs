/*
 * Shows a pause dialog where four cut-off settings on a FaultTreeModel can be edited while an
 * analysis is stopped, then let it continue or abort. The constructor keeps a snapshot copy of the
 * model, and the dialog later checks the edited values against that copy. UpdateControls copies
 * model values into the controls and enables each text box from its flag. The checkbox handlers
 * write each flag to the live model at once. okButton_Click parses the text boxes back into the
 * model and closes the dialog only when every rule passes.
 */
using Calbezo;
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
internal class RBDFTETPauseForm : Form
{
	private IContainer components;

	private GroupBox groupBox6;

	private TextBox probabilityFactor;

	private Label probabilityFactorLabel;

	private CheckBox successStateCutOffOn;

	private GroupBox groupBox5;

	private TextBox frequencyFactor;

	private Label frequencyFactorLabel;

	private CheckBox consequenceCutOffOn;

	private GroupBox groupBox2;

	private TextBox frequencyCutOff;

	private Label frequencyCutOffLabel;

	private TextBox unavailabilityCutOff;

	private Label unavailabilityCutOffLabel;

	private CheckBox probabilityCutOffOn;

	private GroupBox groupBox1;

	private TextBox orderCutOff;

	private Label orderCutOffLabel;

	private CheckBox orderCutOffOn;

	private Button abortButton;

	private Button okButton;

	private FaultTreeModel model;

	/// <summary>
	/// Copy of the model taken at construction; okButton_Click checks each new setting against it.
	/// </summary>
	private FaultTreeModel originalModel;

	/// <summary>
	/// Set only while UpdateControls runs, so the checkbox handlers leave the model alone during a
	/// refresh.
	/// </summary>
	private bool updating;

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The Abort button closes the dialog through its Cancel DialogResult. Continue has no
	/// DialogResult of its own, so the dialog closes only when okButton_Click sets one.
	/// </summary>
	private void InitializeComponent()
	{
		this.groupBox6 = new GroupBox();
		this.probabilityFactor = new TextBox();
		this.probabilityFactorLabel = new Label();
		this.successStateCutOffOn = new CheckBox();
		this.groupBox5 = new GroupBox();
		this.frequencyFactor = new TextBox();
		this.frequencyFactorLabel = new Label();
		this.consequenceCutOffOn = new CheckBox();
		this.groupBox2 = new GroupBox();
		this.frequencyCutOff = new TextBox();
		this.frequencyCutOffLabel = new Label();
		this.unavailabilityCutOff = new TextBox();
		this.unavailabilityCutOffLabel = new Label();
		this.probabilityCutOffOn = new CheckBox();
		this.groupBox1 = new GroupBox();
		this.orderCutOff = new TextBox();
		this.orderCutOffLabel = new Label();
		this.orderCutOffOn = new CheckBox();
		this.abortButton = new Button();
		this.okButton = new Button();
		this.groupBox6.SuspendLayout();
		this.groupBox5.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox1.SuspendLayout();
		base.SuspendLayout();
		this.groupBox6.Controls.Add(this.probabilityFactor);
		this.groupBox6.Controls.Add(this.probabilityFactorLabel);
		this.groupBox6.Controls.Add(this.successStateCutOffOn);
		this.groupBox6.Location = new Point(26, 256);
		this.groupBox6.Name = "groupBox6";
		this.groupBox6.Size = new Size(235, 66);
		this.groupBox6.TabIndex = 3;
		this.groupBox6.TabStop = false;
		this.groupBox6.Text = "Success state cut-off";
		this.probabilityFactor.Location = new Point(123, 40);
		this.probabilityFactor.Name = "probabilityFactor";
		this.probabilityFactor.Size = new Size(80, 20);
		this.probabilityFactor.TabIndex = 1;
		this.probabilityFactorLabel.Location = new Point(6, 43);
		this.probabilityFactorLabel.Name = "probabilityFactorLabel";
		this.probabilityFactorLabel.Size = new Size(114, 13);
		this.probabilityFactorLabel.TabIndex = 16;
		this.probabilityFactorLabel.Text = "Probability factor:";
		this.probabilityFactorLabel.TextAlign = ContentAlignment.TopRight;
		this.successStateCutOffOn.AutoSize = true;
		this.successStateCutOffOn.Location = new Point(123, 23);
		this.successStateCutOffOn.Name = "successStateCutOffOn";
		this.successStateCutOffOn.Size = new Size(40, 17);
		this.successStateCutOffOn.TabIndex = 0;
		this.successStateCutOffOn.Text = "On";
		this.successStateCutOffOn.UseVisualStyleBackColor = true;
		this.successStateCutOffOn.Click += new EventHandler(this.successStateCutOffOn_Click);
		this.groupBox5.Controls.Add(this.frequencyFactor);
		this.groupBox5.Controls.Add(this.frequencyFactorLabel);
		this.groupBox5.Controls.Add(this.consequenceCutOffOn);
		this.groupBox5.Location = new Point(26, 186);
		this.groupBox5.Name = "groupBox5";
		this.groupBox5.Size = new Size(235, 64);
		this.groupBox5.TabIndex = 2;
		this.groupBox5.TabStop = false;
		this.groupBox5.Text = "Consequence cut-off";
		this.frequencyFactor.Location = new Point(123, 35);
		this.frequencyFactor.Name = "frequencyFactor";
		this.frequencyFactor.Size = new Size(80, 20);
		this.frequencyFactor.TabIndex = 1;
		this.frequencyFactorLabel.Location = new Point(6, 38);
		this.frequencyFactorLabel.Name = "frequencyFactorLabel";
		this.frequencyFactorLabel.Size = new Size(114, 13);
		this.frequencyFactorLabel.TabIndex = 14;
		this.frequencyFactorLabel.Text = "Frequency factor:";
		this.frequencyFactorLabel.TextAlign = ContentAlignment.TopRight;
		this.consequenceCutOffOn.AutoSize = true;
		this.consequenceCutOffOn.Location = new Point(123, 19);
		this.consequenceCutOffOn.Name = "consequenceCutOffOn";
		this.consequenceCutOffOn.Size = new Size(40, 17);
		this.consequenceCutOffOn.TabIndex = 0;
		this.consequenceCutOffOn.Text = "On";
		this.consequenceCutOffOn.UseVisualStyleBackColor = true;
		this.consequenceCutOffOn.Click += new EventHandler(this.consequenceCutOffOn_Click);
		this.groupBox2.Controls.Add(this.frequencyCutOff);
		this.groupBox2.Controls.Add(this.frequencyCutOffLabel);
		this.groupBox2.Controls.Add(this.unavailabilityCutOff);
		this.groupBox2.Controls.Add(this.unavailabilityCutOffLabel);
		this.groupBox2.Controls.Add(this.probabilityCutOffOn);
		this.groupBox2.Location = new Point(26, 96);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new Size(235, 84);
		this.groupBox2.TabIndex = 1;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Probability cut-off";
		this.frequencyCutOff.Location = new Point(123, 58);
		this.frequencyCutOff.Name = "frequencyCutOff";
		this.frequencyCutOff.Size = new Size(80, 20);
		this.frequencyCutOff.TabIndex = 2;
		this.frequencyCutOffLabel.Location = new Point(9, 61);
		this.frequencyCutOffLabel.Name = "frequencyCutOffLabel";
		this.frequencyCutOffLabel.Size = new Size(111, 13);
		this.frequencyCutOffLabel.TabIndex = 12;
		this.frequencyCutOffLabel.Text = "Frequency cut-off:";
		this.frequencyCutOffLabel.TextAlign = ContentAlignment.TopRight;
		this.unavailabilityCutOff.Location = new Point(123, 35);
		this.unavailabilityCutOff.Name = "unavailabilityCutOff";
		this.unavailabilityCutOff.Size = new Size(80, 20);
		this.unavailabilityCutOff.TabIndex = 1;
		this.unavailabilityCutOffLabel.Location = new Point(6, 38);
		this.unavailabilityCutOffLabel.Name = "unavailabilityCutOffLabel";
		this.unavailabilityCutOffLabel.Size = new Size(114, 13);
		this.unavailabilityCutOffLabel.TabIndex = 10;
		this.unavailabilityCutOffLabel.Text = "Unavailability cut-off:";
		this.unavailabilityCutOffLabel.TextAlign = ContentAlignment.TopRight;
		this.probabilityCutOffOn.AutoSize = true;
		this.probabilityCutOffOn.Location = new Point(123, 19);
		this.probabilityCutOffOn.Name = "probabilityCutOffOn";
		this.probabilityCutOffOn.Size = new Size(40, 17);
		this.probabilityCutOffOn.TabIndex = 0;
		this.probabilityCutOffOn.Text = "On";
		this.probabilityCutOffOn.UseVisualStyleBackColor = true;
		this.probabilityCutOffOn.Click += new EventHandler(this.probabilityCutOffOn_Click);
		this.groupBox1.Controls.Add(this.orderCutOff);
		this.groupBox1.Controls.Add(this.orderCutOffLabel);
		this.groupBox1.Controls.Add(this.orderCutOffOn);
		this.groupBox1.Location = new Point(26, 22);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new Size(235, 68);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Order cut-off";
		this.orderCutOff.Location = new Point(123, 42);
		this.orderCutOff.Name = "orderCutOff";
		this.orderCutOff.Size = new Size(80, 20);
		this.orderCutOff.TabIndex = 1;
		this.orderCutOffLabel.Location = new Point(38, 45);
		this.orderCutOffLabel.Name = "orderCutOffLabel";
		this.orderCutOffLabel.Size = new Size(82, 13);
		this.orderCutOffLabel.TabIndex = 8;
		this.orderCutOffLabel.Text = "Order cut-off:";
		this.orderCutOffLabel.TextAlign = ContentAlignment.TopRight;
		this.orderCutOffOn.AutoSize = true;
		this.orderCutOffOn.Location = new Point(123, 25);
		this.orderCutOffOn.Name = "orderCutOffOn";
		this.orderCutOffOn.Size = new Size(40, 17);
		this.orderCutOffOn.TabIndex = 0;
		this.orderCutOffOn.Text = "On";
		this.orderCutOffOn.UseVisualStyleBackColor = true;
		this.orderCutOffOn.Click += new EventHandler(this.orderCutOffOn_Click);
		this.abortButton.DialogResult = DialogResult.Cancel;
		this.abortButton.Location = new Point(186, 349);
		this.abortButton.Name = "abortButton";
		this.abortButton.Size = new Size(75, 23);
		this.abortButton.TabIndex = 18;
		this.abortButton.Text = "Abort";
		this.abortButton.UseVisualStyleBackColor = true;
		this.okButton.Location = new Point(105, 349);
		this.okButton.Name = "ok";
		this.okButton.Size = new Size(75, 23);
		this.okButton.TabIndex = 17;
		this.okButton.Text = "Continue";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new EventHandler(this.okButton_Click);
		base.AcceptButton = this.okButton;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(289, 384);
		base.Controls.Add(this.abortButton);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.groupBox6);
		base.Controls.Add(this.groupBox5);
		base.Controls.Add(this.groupBox2);
		base.Controls.Add(this.groupBox1);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "RBDFTETPauseForm";
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Analysis Pause";
		base.Load += new EventHandler(this.RBDFTETPauseForm_Load);
		base.HelpButtonClicked += new CancelEventHandler(this.RBDFTETPauseForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(this.RBDFTETPauseForm_HelpRequested);
		this.groupBox6.ResumeLayout(false);
		this.groupBox6.PerformLayout();
		this.groupBox5.ResumeLayout(false);
		this.groupBox5.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		base.ResumeLayout(false);
	}

	public RBDFTETPauseForm(FaultTreeModel model)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
		// CopyFrom fills a separate instance, so the later edits to this.model are compared with
		// the values the dialog opened with.
		this.originalModel = new FaultTreeModel("");
		this.originalModel.CopyFrom(this.model);
	}

	private void RBDFTETPauseForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// part 0 refreshes everything, 1 only checkbox states and text values, 2 only which text boxes
	/// and labels are enabled.
	/// </summary>
	private void UpdateControls(int part)
	{
		this.updating = true;
		if (part == 0 || part == 1)
		{
			this.orderCutOffOn.Checked = this.model.ShowColumnHeaders;
			this.probabilityCutOffOn.Checked = this.model.ShowRowHeaders;
			this.consequenceCutOffOn.Checked = this.model.NodeDragEnabled;
			this.successStateCutOffOn.Checked = this.model.NodeSortable;
			this.orderCutOff.Text = ValueConverter.FormatInteger(this.model.GroupDepth);
			this.unavailabilityCutOff.Text = ValueConverter.FormatNumber(this.model.LinkOffsetY);
			this.frequencyCutOff.Text = ValueConverter.FormatNumber(this.model.LinkOffsetX);
			this.frequencyFactor.Text = ValueConverter.FormatNumber(this.model.LinkRotation);
			this.probabilityFactor.Text = ValueConverter.FormatNumber(this.model.LinkAlpha);
		}
		// Each text box and its label are enabled only while the matching model flag is on. The
		// probability flag controls both the unavailability and the frequency boxes.
		if (part == 0 || part == 2)
		{
			if (this.model.ShowColumnHeaders)
			{
				this.orderCutOff.Enabled = true;
				this.orderCutOffLabel.Enabled = true;
			}
			else
			{
				this.orderCutOff.Enabled = false;
				this.orderCutOffLabel.Enabled = false;
			}
			if (this.model.ShowRowHeaders)
			{
				this.unavailabilityCutOff.Enabled = true;
				this.unavailabilityCutOffLabel.Enabled = true;
				this.frequencyCutOff.Enabled = true;
				this.frequencyCutOffLabel.Enabled = true;
			}
			else
			{
				this.unavailabilityCutOff.Enabled = false;
				this.unavailabilityCutOffLabel.Enabled = false;
				this.frequencyCutOff.Enabled = false;
				this.frequencyCutOffLabel.Enabled = false;
			}
			if (this.model.NodeDragEnabled)
			{
				this.frequencyFactor.Enabled = true;
				this.frequencyFactorLabel.Enabled = true;
			}
			else
			{
				this.frequencyFactor.Enabled = false;
				this.frequencyFactorLabel.Enabled = false;
			}
			if (this.model.NodeSortable)
			{
				this.probabilityFactor.Enabled = true;
				this.probabilityFactorLabel.Enabled = true;
			}
			else
			{
				this.probabilityFactor.Enabled = false;
				this.probabilityFactorLabel.Enabled = false;
			}
		}
		this.updating = false;
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// The parsed values are written to the model before any check, so a rejected entry stays
		// in the model while the dialog remains open.
		this.model.GroupDepth = ValueConverter.ParseInt(this.orderCutOff.Text);
		this.model.LinkOffsetY = ValueConverter.ParseDouble(this.unavailabilityCutOff.Text);
		this.model.LinkOffsetX = ValueConverter.ParseDouble(this.frequencyCutOff.Text);
		this.model.LinkRotation = ValueConverter.ParseDouble(this.frequencyFactor.Text);
		this.model.LinkAlpha = ValueConverter.ParseDouble(this.probabilityFactor.Text);
		// A cut-off that was on must stay on, and the order value may not rise. Example: original
		// GroupDepth 4 with the flag on; entering 5 is rejected, and 3 or 4 passes.
		if ((this.originalModel.ShowColumnHeaders && !this.model.ShowColumnHeaders) || (this.model.ShowColumnHeaders && this.model.GroupDepth > this.originalModel.GroupDepth))
		{
			MessageHelper.ShowMessage(Translator.Translate("New order cut-off settings are invalid"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		// Here the rule runs the other way: neither value may drop below the original. Example:
		// original LinkOffsetY 1e-6; 1e-7 is rejected and 1e-5 passes.
		if ((this.originalModel.ShowRowHeaders && !this.model.ShowRowHeaders) || (this.model.ShowRowHeaders && this.model.LinkOffsetY < this.originalModel.LinkOffsetY) || (this.model.ShowRowHeaders && this.model.LinkOffsetX < this.originalModel.LinkOffsetX))
		{
			MessageHelper.ShowMessage(Translator.Translate("New probability cut-off settings are invalid"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		// A frequency factor below the original value is rejected while its flag is on.
		if ((this.originalModel.NodeDragEnabled && !this.model.NodeDragEnabled) || (this.model.NodeDragEnabled && this.model.LinkRotation < this.originalModel.LinkRotation))
		{
			MessageHelper.ShowMessage(Translator.Translate("New consequence cut-off settings are invalid"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		// The probability factor follows the same rule, checked last, so only the first failing
		// group's message is shown.
		if ((this.originalModel.NodeSortable && !this.model.NodeSortable) || (this.model.NodeSortable && this.model.LinkAlpha < this.originalModel.LinkAlpha))
		{
			MessageHelper.ShowMessage(Translator.Translate("New success state cut-off settings are invalid"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		// When CanCheckIn returns false, the dialog stays open and no message is shown.
		if (this.model.CanCheckIn())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void RBDFTETPauseForm_HelpRequested(object sender, HelpEventArgs e)
	{
	}

	private void RBDFTETPauseForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event keeps the form from entering its context-help mode.
		e.Cancel = true;
	}

	/// <summary>
	/// Each checkbox handler writes its flag straight to the live model. It then refreshes only
	/// part 2, so text the user has typed but not confirmed is kept.
	/// </summary>
	private void orderCutOffOn_Click(object sender, EventArgs e)
	{
		if (!this.updating)
		{
			this.model.ShowColumnHeaders = this.orderCutOffOn.Checked;
			this.UpdateControls(2);
		}
	}

	private void probabilityCutOffOn_Click(object sender, EventArgs e)
	{
		if (!this.updating)
		{
			this.model.ShowRowHeaders = this.probabilityCutOffOn.Checked;
			this.UpdateControls(2);
		}
	}

	private void successStateCutOffOn_Click(object sender, EventArgs e)
	{
		if (!this.updating)
		{
			this.model.NodeSortable = this.successStateCutOffOn.Checked;
			this.UpdateControls(2);
		}
	}

	private void consequenceCutOffOn_Click(object sender, EventArgs e)
	{
		if (!this.updating)
		{
			this.model.NodeDragEnabled = this.consequenceCutOffOn.Checked;
			this.UpdateControls(2);
		}
	}
}
