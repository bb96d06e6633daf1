/*
 * A modal dialog that edits the plot options stored on the ReliabilityAnalysis given to its
 * constructor. On load, UpdateControls copies the analysis values into the boxes and enables or
 * disables each min/max pair from its matching flag. Each Automatic check box writes its flag to
 * the analysis at once and refreshes only the enabling. OK parses the eight numbers and the grid
 * flag into the analysis, and keeps them only if HasValidData accepts them. Flags changed by the
 * check boxes stay on the analysis even when the dialog is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

class GrowthPlotForm : Form
{
	private IContainer components;
	private Label cumTimeMinLabel;
	private TextBox cumTimeMin;
	private CheckBox cumAuto;
	private Label cumTimeMaxLabel;
	private TextBox cumTimeMax;
	private GroupBox groupBox1;
	private GroupBox groupBox2;
	private TextBox mttfMax;
	private Label mttfMaxLabel;
	private CheckBox mttfAuto;
	private TextBox mttfMin;
	private Label mttfMinLabel;
	private TextBox rateMax;
	private Label rateMaxLabel;
	private CheckBox rateAuto;
	private TextBox rateMin;
	private Label rateMinLabel;
	private TextBox rateMttfTimeMax;
	private Label rateMttfTimeMaxLabel;
	private CheckBox mttfRateTimeAuto;
	private TextBox rateMttfTimeMin;
	private Label rateMttfTimeMinLabel;
	private Button cancel;
	private Button ok;
	private CheckBox mttfRateShowGrid;
	private ReliabilityAnalysis analysis;
	
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Cancel carries DialogResult.Cancel, so it closes the dialog without going through ok_Click.
	/// Layout is suspended while the controls are built and resumed at the end.
	/// </summary>
	private void InitializeComponent()
	{
		this.cumTimeMinLabel = new System.Windows.Forms.Label();
		this.cumTimeMin = new System.Windows.Forms.TextBox();
		this.cumAuto = new System.Windows.Forms.CheckBox();
		this.cumTimeMaxLabel = new System.Windows.Forms.Label();
		this.cumTimeMax = new System.Windows.Forms.TextBox();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.mttfRateShowGrid = new System.Windows.Forms.CheckBox();
		this.mttfMax = new System.Windows.Forms.TextBox();
		this.mttfMaxLabel = new System.Windows.Forms.Label();
		this.mttfAuto = new System.Windows.Forms.CheckBox();
		this.mttfMin = new System.Windows.Forms.TextBox();
		this.mttfMinLabel = new System.Windows.Forms.Label();
		this.rateMax = new System.Windows.Forms.TextBox();
		this.rateMaxLabel = new System.Windows.Forms.Label();
		this.rateAuto = new System.Windows.Forms.CheckBox();
		this.rateMin = new System.Windows.Forms.TextBox();
		this.rateMinLabel = new System.Windows.Forms.Label();
		this.rateMttfTimeMax = new System.Windows.Forms.TextBox();
		this.rateMttfTimeMaxLabel = new System.Windows.Forms.Label();
		this.mttfRateTimeAuto = new System.Windows.Forms.CheckBox();
		this.rateMttfTimeMin = new System.Windows.Forms.TextBox();
		this.rateMttfTimeMinLabel = new System.Windows.Forms.Label();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		this.groupBox1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.SuspendLayout();
		this.cumTimeMinLabel.Location = new System.Drawing.Point(8, 37);
		this.cumTimeMinLabel.Name = "cumTimeMinLabel";
		this.cumTimeMinLabel.Size = new System.Drawing.Size(82, 13);
		this.cumTimeMinLabel.TabIndex = 65;
		this.cumTimeMinLabel.Text = "Time min:";
		this.cumTimeMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.cumTimeMin.Location = new System.Drawing.Point(91, 34);
		this.cumTimeMin.Name = "cumTimeMin";
		this.cumTimeMin.Size = new System.Drawing.Size(76, 20);
		this.cumTimeMin.TabIndex = 0;
		this.cumAuto.AutoSize = true;
		this.cumAuto.Location = new System.Drawing.Point(359, 36);
		this.cumAuto.Name = "cumAuto";
		this.cumAuto.Size = new System.Drawing.Size(73, 17);
		this.cumAuto.TabIndex = 2;
		this.cumAuto.Text = "Automatic";
		this.cumAuto.UseVisualStyleBackColor = true;
		this.cumAuto.CheckedChanged += new System.EventHandler(this.cumAuto_CheckedChanged);
		this.cumTimeMaxLabel.Location = new System.Drawing.Point(173, 37);
		this.cumTimeMaxLabel.Name = "cumTimeMaxLabel";
		this.cumTimeMaxLabel.Size = new System.Drawing.Size(80, 13);
		this.cumTimeMaxLabel.TabIndex = 67;
		this.cumTimeMaxLabel.Text = "Time max:";
		this.cumTimeMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.cumTimeMax.Location = new System.Drawing.Point(254, 34);
		this.cumTimeMax.Name = "cumTimeMax";
		this.cumTimeMax.Size = new System.Drawing.Size(76, 20);
		this.cumTimeMax.TabIndex = 1;
		this.groupBox1.Controls.Add(this.cumTimeMax);
		this.groupBox1.Controls.Add(this.cumTimeMaxLabel);
		this.groupBox1.Controls.Add(this.cumAuto);
		this.groupBox1.Controls.Add(this.cumTimeMin);
		this.groupBox1.Controls.Add(this.cumTimeMinLabel);
		this.groupBox1.Location = new System.Drawing.Point(12, 12);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(478, 72);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Cumulative graph scales";
		this.groupBox2.Controls.Add(this.mttfRateShowGrid);
		this.groupBox2.Controls.Add(this.mttfMax);
		this.groupBox2.Controls.Add(this.mttfMaxLabel);
		this.groupBox2.Controls.Add(this.mttfAuto);
		this.groupBox2.Controls.Add(this.mttfMin);
		this.groupBox2.Controls.Add(this.mttfMinLabel);
		this.groupBox2.Controls.Add(this.rateMax);
		this.groupBox2.Controls.Add(this.rateMaxLabel);
		this.groupBox2.Controls.Add(this.rateAuto);
		this.groupBox2.Controls.Add(this.rateMin);
		this.groupBox2.Controls.Add(this.rateMinLabel);
		this.groupBox2.Controls.Add(this.rateMttfTimeMax);
		this.groupBox2.Controls.Add(this.rateMttfTimeMaxLabel);
		this.groupBox2.Controls.Add(this.mttfRateTimeAuto);
		this.groupBox2.Controls.Add(this.rateMttfTimeMin);
		this.groupBox2.Controls.Add(this.rateMttfTimeMinLabel);
		this.groupBox2.Location = new System.Drawing.Point(12, 99);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(478, 141);
		this.groupBox2.TabIndex = 1;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Failure intensity and MTTF graph scales";
		this.mttfRateShowGrid.AutoSize = true;
		this.mttfRateShowGrid.Location = new System.Drawing.Point(359, 110);
		this.mttfRateShowGrid.Name = "mttfRateShowGrid";
		this.mttfRateShowGrid.Size = new System.Drawing.Size(73, 17);
		this.mttfRateShowGrid.TabIndex = 9;
		this.mttfRateShowGrid.Text = "Show grid";
		this.mttfRateShowGrid.UseVisualStyleBackColor = true;
        this.mttfMax.Location = new System.Drawing.Point(254, 82);
		this.mttfMax.Name = "mttfMax";
		this.mttfMax.Size = new System.Drawing.Size(76, 20);
		this.mttfMax.TabIndex = 7;
        this.mttfMaxLabel.Location = new System.Drawing.Point(170, 85);
		this.mttfMaxLabel.Name = "mttfMaxLabel";
        this.mttfMaxLabel.Size = new System.Drawing.Size(83, 13);
		this.mttfMaxLabel.TabIndex = 77;
        this.mttfMaxLabel.Text = "MTTF max:";
		this.mttfMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.mttfAuto.AutoSize = true;
		this.mttfAuto.Location = new System.Drawing.Point(359, 84);
		this.mttfAuto.Name = "mttfAuto";
		this.mttfAuto.Size = new System.Drawing.Size(73, 17);
		this.mttfAuto.TabIndex = 8;
		this.mttfAuto.Text = "Automatic";
		this.mttfAuto.UseVisualStyleBackColor = true;
		this.mttfAuto.CheckedChanged += new System.EventHandler(this.mttfAuto_CheckedChanged);
		this.mttfMin.Location = new System.Drawing.Point(91, 82);
		this.mttfMin.Name = "mttfMin";
		this.mttfMin.Size = new System.Drawing.Size(76, 20);
		this.mttfMin.TabIndex = 6;
        this.mttfMinLabel.Location = new System.Drawing.Point(8, 85);
		this.mttfMinLabel.Name = "mttfMinLabel";
        this.mttfMinLabel.Size = new System.Drawing.Size(82, 13);
		this.mttfMinLabel.TabIndex = 75;
        this.mttfMinLabel.Text = "MTTF min:";
		this.mttfMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.rateMax.Location = new System.Drawing.Point(254, 56);
		this.rateMax.Name = "rateMax";
		this.rateMax.Size = new System.Drawing.Size(76, 20);
		this.rateMax.TabIndex = 4;
        this.rateMaxLabel.Location = new System.Drawing.Point(170, 59);
		this.rateMaxLabel.Name = "rateMaxLabel";
        this.rateMaxLabel.Size = new System.Drawing.Size(83, 13);
		this.rateMaxLabel.TabIndex = 72;
        this.rateMaxLabel.Text = "Intensity max:";
		this.rateMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.rateAuto.AutoSize = true;
		this.rateAuto.Location = new System.Drawing.Point(359, 58);
		this.rateAuto.Name = "rateAuto";
		this.rateAuto.Size = new System.Drawing.Size(73, 17);
		this.rateAuto.TabIndex = 5;
		this.rateAuto.Text = "Automatic";
		this.rateAuto.UseVisualStyleBackColor = true;
		this.rateAuto.CheckedChanged += new System.EventHandler(this.rateAuto_CheckedChanged);
		this.rateMin.Location = new System.Drawing.Point(91, 56);
		this.rateMin.Name = "rateMin";
		this.rateMin.Size = new System.Drawing.Size(76, 20);
		this.rateMin.TabIndex = 3;
        this.rateMinLabel.Location = new System.Drawing.Point(8, 59);
		this.rateMinLabel.Name = "rateMinLabel";
        this.rateMinLabel.Size = new System.Drawing.Size(82, 13);
		this.rateMinLabel.TabIndex = 70;
        this.rateMinLabel.Text = "Intensity min:";
		this.rateMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.rateMttfTimeMax.Location = new System.Drawing.Point(254, 30);
		this.rateMttfTimeMax.Name = "rateMttfTimeMax";
		this.rateMttfTimeMax.Size = new System.Drawing.Size(76, 20);
		this.rateMttfTimeMax.TabIndex = 1;
        this.rateMttfTimeMaxLabel.Location = new System.Drawing.Point(170, 33);
		this.rateMttfTimeMaxLabel.Name = "rateMttfTimeMaxLabel";
        this.rateMttfTimeMaxLabel.Size = new System.Drawing.Size(83, 13);
		this.rateMttfTimeMaxLabel.TabIndex = 67;
		this.rateMttfTimeMaxLabel.Text = "Time max:";
		this.rateMttfTimeMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.mttfRateTimeAuto.AutoSize = true;
		this.mttfRateTimeAuto.Location = new System.Drawing.Point(359, 32);
		this.mttfRateTimeAuto.Name = "mttfRateTimeAuto";
		this.mttfRateTimeAuto.Size = new System.Drawing.Size(73, 17);
		this.mttfRateTimeAuto.TabIndex = 2;
		this.mttfRateTimeAuto.Text = "Automatic";
		this.mttfRateTimeAuto.UseVisualStyleBackColor = true;
		this.mttfRateTimeAuto.CheckedChanged += new System.EventHandler(this.mttfRateTimeAuto_CheckedChanged);
		this.rateMttfTimeMin.Location = new System.Drawing.Point(91, 30);
		this.rateMttfTimeMin.Name = "rateMttfTimeMin";
		this.rateMttfTimeMin.Size = new System.Drawing.Size(76, 20);
		this.rateMttfTimeMin.TabIndex = 0;
		this.rateMttfTimeMinLabel.Location = new System.Drawing.Point(8, 33);
		this.rateMttfTimeMinLabel.Name = "rateMttfTimeMinLabel";
		this.rateMttfTimeMinLabel.Size = new System.Drawing.Size(82, 13);
		this.rateMttfTimeMinLabel.TabIndex = 65;
		this.rateMttfTimeMinLabel.Text = "Time min:";
		this.rateMttfTimeMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(415, 261);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 3;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Location = new System.Drawing.Point(334, 261);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 2;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new System.EventHandler(this.ok_Click);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(503, 296);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.ok);
		this.Controls.Add(this.groupBox2);
		this.Controls.Add(this.groupBox1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "GrowthPlotForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Plot Options";
		this.Load += new System.EventHandler(this.GrowthPlotForm_Load);
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.GrowthPlotForm_HelpButtonClicked);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GrowthPlotForm_HelpRequested);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.ResumeLayout(false);
	}
	
	public GrowthPlotForm(ReliabilityAnalysis analysis)
	{
		this.InitializeComponent();
		// The controls already exist at this point because InitializeComponent has run; the
		// analysis is stored before Load can read it.
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.analysis = analysis;
	}
	
	private void GrowthPlotForm_Load(object sender, EventArgs e)
	{
		// Mode 0 both fills in the values and sets the enabled states.
		this.UpdateControls(0);
	}
	
	/// <summary>
	/// Mode 0 does both blocks, 1 fills in values only, and 2 sets enabled states only; any other
	/// value does nothing. The check boxes map to flags as cumAuto to ShowPoints, mttfRateTimeAuto
	/// to ShowLegend, rateAuto to ShowTrends and mttfAuto to ShowBounds, and a set flag disables
	/// its min/max boxes and labels.
	/// </summary>
	private void UpdateControls(int mode)
	{
		if (mode == 0 || mode == 1)
		{
			// Changing Checked here fires the CheckedChanged handlers. They write the same value
			// back to the analysis and call UpdateControls(2), so the values already loaded are
			// not disturbed.
			this.mttfRateShowGrid.Checked = this.analysis.ShowGrid;
			this.cumAuto.Checked = this.analysis.ShowPoints;
			this.mttfRateTimeAuto.Checked = this.analysis.ShowLegend;
			this.rateAuto.Checked = this.analysis.ShowTrends;
			this.mttfAuto.Checked = this.analysis.ShowBounds;
			// The mapping is: cumTime boxes to AxisMinX/AxisMaxX, rateMttfTime boxes to
			// AxisMinY/AxisMaxY, rate boxes to OffsetX/ScaleX, and mttf boxes to OffsetY/ScaleY.
			// ok_Click reads them back in the same order.
			this.cumTimeMin.Text = ValueConverter.FormatNumber(this.analysis.AxisMinX);
			this.cumTimeMax.Text = ValueConverter.FormatNumber(this.analysis.AxisMaxX);
			this.rateMttfTimeMin.Text = ValueConverter.FormatNumber(this.analysis.AxisMinY);
			this.rateMttfTimeMax.Text = ValueConverter.FormatNumber(this.analysis.AxisMaxY);
			this.rateMin.Text = ValueConverter.FormatNumber(this.analysis.OffsetX);
			this.rateMax.Text = ValueConverter.FormatNumber(this.analysis.ScaleX);
			this.mttfMin.Text = ValueConverter.FormatNumber(this.analysis.OffsetY);
			this.mttfMax.Text = ValueConverter.FormatNumber(this.analysis.ScaleY);
		}
		if (mode == 0 || mode == 2)
		{
			if (this.analysis.ShowPoints)
			{
				this.cumTimeMin.Enabled = false;
				this.cumTimeMax.Enabled = false;
				this.cumTimeMinLabel.Enabled = false;
				this.cumTimeMaxLabel.Enabled = false;
			}
			else
			{
				this.cumTimeMin.Enabled = true;
				this.cumTimeMax.Enabled = true;
				this.cumTimeMinLabel.Enabled = true;
				this.cumTimeMaxLabel.Enabled = true;
			}
			if (this.analysis.ShowLegend)
			{
				this.rateMttfTimeMin.Enabled = false;
				this.rateMttfTimeMax.Enabled = false;
				this.rateMttfTimeMinLabel.Enabled = false;
				this.rateMttfTimeMaxLabel.Enabled = false;
			}
			else
			{
				this.rateMttfTimeMin.Enabled = true;
				this.rateMttfTimeMax.Enabled = true;
				this.rateMttfTimeMinLabel.Enabled = true;
				this.rateMttfTimeMaxLabel.Enabled = true;
			}
			if (this.analysis.ShowTrends)
			{
				this.rateMin.Enabled = false;
				this.rateMax.Enabled = false;
				this.rateMinLabel.Enabled = false;
				this.rateMaxLabel.Enabled = false;
			}
			else
			{
				this.rateMin.Enabled = true;
				this.rateMax.Enabled = true;
				this.rateMinLabel.Enabled = true;
				this.rateMaxLabel.Enabled = true;
			}
			if (this.analysis.ShowBounds)
			{
				this.mttfMin.Enabled = false;
				this.mttfMax.Enabled = false;
				this.mttfMinLabel.Enabled = false;
				this.mttfMaxLabel.Enabled = false;
				// This return is safe only because this is the last block; code added after it
				// inside mode 2 would be skipped whenever ShowBounds is set.
				return;
			}
			this.mttfMin.Enabled = true;
			this.mttfMax.Enabled = true;
			this.mttfMinLabel.Enabled = true;
			this.mttfMaxLabel.Enabled = true;
		}
	}
	
	/// <summary>
	/// The OK button has no DialogResult of its own, so the dialog closes only when HasValidData
	/// accepts the input. All fields are written to the analysis before that check, and a rejected
	/// entry is replaced by the previous values while the dialog remains open.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		// Only these nine values are saved for rollback; the four flags set by the Automatic check
		// boxes are not saved.
		double oldAxisMinX = this.analysis.AxisMinX;
		double oldAxisMaxX = this.analysis.AxisMaxX;
		double oldAxisMinY = this.analysis.AxisMinY;
		double oldAxisMaxY = this.analysis.AxisMaxY;
		double oldOffsetX = this.analysis.OffsetX;
		double oldScaleX = this.analysis.ScaleX;
		double oldOffsetY = this.analysis.OffsetY;
		double oldScaleY = this.analysis.ScaleY;
		bool oldShowGrid = this.analysis.ShowGrid;
		this.analysis.AxisMinX = ValueConverter.ParseDouble(this.cumTimeMin.Text);
		this.analysis.AxisMaxX = ValueConverter.ParseDouble(this.cumTimeMax.Text);
		this.analysis.AxisMinY = ValueConverter.ParseDouble(this.rateMttfTimeMin.Text);
		this.analysis.AxisMaxY = ValueConverter.ParseDouble(this.rateMttfTimeMax.Text);
		this.analysis.OffsetX = ValueConverter.ParseDouble(this.rateMin.Text);
		this.analysis.ScaleX = ValueConverter.ParseDouble(this.rateMax.Text);
		this.analysis.OffsetY = ValueConverter.ParseDouble(this.mttfMin.Text);
		this.analysis.ScaleY = ValueConverter.ParseDouble(this.mttfMax.Text);
		this.analysis.ShowGrid = this.mttfRateShowGrid.Checked;
		// The validity check sees the new values because they were written to the analysis just
		// above.
		if (this.analysis.HasValidData())
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		else
		{
			this.analysis.AxisMinX = oldAxisMinX;
			this.analysis.AxisMaxX = oldAxisMaxX;
			this.analysis.AxisMinY = oldAxisMinY;
			this.analysis.AxisMaxY = oldAxisMaxY;
			this.analysis.OffsetX = oldOffsetX;
			this.analysis.ScaleX = oldScaleX;
			this.analysis.OffsetY = oldOffsetY;
			this.analysis.ScaleY = oldScaleY;
			this.analysis.ShowGrid = oldShowGrid;
		}
	}
	
	private void cumAuto_CheckedChanged(object sender, EventArgs e)
	{
		// The flag takes effect on the analysis right away, not when OK is pressed.
		this.analysis.ShowPoints = this.cumAuto.Checked;
		this.UpdateControls(2);
	}
	
	private void mttfRateTimeAuto_CheckedChanged(object sender, EventArgs e)
	{
		this.analysis.ShowLegend = this.mttfRateTimeAuto.Checked;
		this.UpdateControls(2);
	}
	
	private void rateAuto_CheckedChanged(object sender, EventArgs e)
	{
		this.analysis.ShowTrends = this.rateAuto.Checked;
		this.UpdateControls(2);
	}
	
	private void mttfAuto_CheckedChanged(object sender, EventArgs e)
	{
		this.analysis.ShowBounds = this.mttfAuto.Checked;
		this.UpdateControls(2);
	}
	
	private void GrowthPlotForm_HelpRequested(object sender, HelpEventArgs e)
	{
		// Handles F1 and opens the same page as the title-bar help button.
		HelpLauncher.ShowHelp("Growth_Plot_Form.htm");
	}
	
	private void GrowthPlotForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the form from entering its click-for-help mode, so the page
		// opens directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Growth_Plot_Form.htm");
	}
}
