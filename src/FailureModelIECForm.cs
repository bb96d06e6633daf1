/*
 * Turns a total failure rate plus dangerous-failure, dangerous-coverage and safe-coverage
 * percentages into four rates, dangerous or safe and detected or undetected, and back again. Load
 * derives the rates and safe failure fraction from the constructor's values. Convert parses the
 * editable rate boxes and derives the total and percentages from them. UpdateDisplay is the single
 * place that writes fields into boxes, and a part code selects which boxes.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class FailureModelIECForm : Form
{
	private bool isUpdating;

	public double totalFailureRate;

	public double dangerousFailurePercent;

	public double dangerousCoveragePercent;

	public double safeCoveragePercent;

	private double dangerousDetectedRate;

	private double dangerousUndetectedRate;

	private double safeDetectedRate;

	private double safeUndetectedRate;

	private double safeFailureFractionPercent;

	/// <summary>
	/// Supplies the rate unit and the SnapToGuides flag used for the unit labels.
	/// </summary>
	private FaultTreeModel model;

	private IContainer components;

	private Label unit1;

	private Label parameter1Label;

	private TextBox totalRate;

	private Button cancel;

	private Button okButton;

	private Label unit2;

	private Label label2;

	private TextBox ddRate;

	private Label unit3;

	private Label label4;

	private TextBox duRate;

	private Label unit4;

	private Label label6;

	private TextBox sdRate;

	private Label unit5;

	private Label label8;

	private TextBox suRate;

	private Label label10;

	private TextBox safeCoveragePC;

	private Label label12;

	private TextBox dangerousCoveragePC;

	private Label label14;

	private TextBox dangeorusFailurePC;

	private Label label1;

	private TextBox safeFailureFraction;

	private Button button1;

	public FailureModelIECForm(FaultTreeModel faultTreeModel, double total, double dangerousPercent, double dangerousCoverage, double safeCoverage)
	{
		// The controls are built first; the total and percentages are kept as given and converted
		// only when the form loads.
		InitializeComponent();
		Service.SetFormLanguage(this, IsTranslate: false);
		totalFailureRate = total;
		dangerousFailurePercent = dangerousPercent;
		dangerousCoveragePercent = dangerousCoverage;
		safeCoveragePercent = safeCoverage;
		model = faultTreeModel;
	}

	private void FailureModelIECForm_Load(object sender, EventArgs e)
	{
		UpdateDisplay(0);
	}

	/// <summary>
	/// Part codes: 0 recalculates the rates and safe failure fraction from the percentages and then
	/// writes all boxes; 1 or 4 write the total and percentages; 2 the rates; 3 the safe failure
	/// fraction; 5 the unit labels.
	/// </summary>
	private void UpdateDisplay(int part)
	{
		isUpdating = true;
		if (part == 0)
		{
			CalculateRatesFromPercentages();
			CalculateSafeFailureFraction();
		}
		if (part == 0 || part == 1)
		{
			totalRate.Text = ValueConverter.FormatNumber(totalFailureRate);
			dangeorusFailurePC.Text = ValueConverter.FormatNumber(dangerousFailurePercent);
			dangerousCoveragePC.Text = ValueConverter.FormatNumber(dangerousCoveragePercent);
			safeCoveragePC.Text = ValueConverter.FormatNumber(safeCoveragePercent);
		}
		if (part == 0 || part == 2)
		{
			ddRate.Text = ValueConverter.FormatNumber(dangerousDetectedRate);
			duRate.Text = ValueConverter.FormatNumber(dangerousUndetectedRate);
			sdRate.Text = ValueConverter.FormatNumber(safeDetectedRate);
			suRate.Text = ValueConverter.FormatNumber(safeUndetectedRate);
		}
		if (part == 0 || part == 3)
		{
			safeFailureFraction.Text = ValueConverter.FormatNumber(safeFailureFractionPercent);
		}
		if (part == 0 || part == 4)
		{
			totalRate.Text = ValueConverter.FormatNumber(totalFailureRate);
			dangeorusFailurePC.Text = ValueConverter.FormatNumber(dangerousFailurePercent);
			dangerousCoveragePC.Text = ValueConverter.FormatNumber(dangerousCoveragePercent);
			safeCoveragePC.Text = ValueConverter.FormatNumber(safeCoveragePercent);
		}
		if (part == 0 || part == 5)
		{
			string text = "";
			// The unit text is blank when SnapToGuides is set and the rate-unit label otherwise,
			// and it is copied to all five unit labels.
			if (!model.SnapToGuides)
			{
				text = AnalysisState.RateUnitLabel(model.RateUnit);
			}
			unit1.Text = text;
			unit2.Text = text;
			unit3.Text = text;
			unit4.Text = text;
			unit5.Text = text;
		}
		isUpdating = false;
	}

	private void CalculateSafeFailureFraction()
	{
		// Safe failure fraction = 100 - dangerous% × undetected share; 80% dangerous at 75%
		// coverage gives 100 - 80 × 0.25 = 80%.
		safeFailureFractionPercent = 100.0 - dangerousFailurePercent * (1.0 - 0.01 * dangerousCoveragePercent);
	}

	/// <summary>
	/// The total is the sum of the four rates, and each percentage is updated only when its
	/// denominator is nonzero, so all-zero rates leave the old percentages in place. For example,
	/// 3, 1, 4 and 12 give total 20, dangerous 20%, coverage 75% and safe coverage 25%.
	/// </summary>
	private void CalculatePercentagesFromRates()
	{
		totalFailureRate = dangerousDetectedRate + dangerousUndetectedRate + safeDetectedRate + safeUndetectedRate;
		if (totalFailureRate != 0.0)
		{
			dangerousFailurePercent = 100.0 * (dangerousDetectedRate + dangerousUndetectedRate) / totalFailureRate;
		}
		if (dangerousDetectedRate + dangerousUndetectedRate != 0.0)
		{
			dangerousCoveragePercent = 100.0 * dangerousDetectedRate / (dangerousDetectedRate + dangerousUndetectedRate);
		}
		if (safeDetectedRate + safeUndetectedRate != 0.0)
		{
			safeCoveragePercent = 100.0 * safeDetectedRate / (safeDetectedRate + safeUndetectedRate);
		}
		dangerousFailurePercent = ValueConverter.RoundToDigits(dangerousFailurePercent, ValueConverter.DigitPrecision.Digits6);
		dangerousCoveragePercent = ValueConverter.RoundToDigits(dangerousCoveragePercent, ValueConverter.DigitPrecision.Digits6);
		safeCoveragePercent = ValueConverter.RoundToDigits(safeCoveragePercent, ValueConverter.DigitPrecision.Digits6);
	}

	private void CalculateRatesFromPercentages()
	{
		// Splits the total first by dangerous share and then by coverage; total 20 at 20%
		// dangerous with 75% and 25% coverage returns 3, 1, 4 and 12.
		dangerousDetectedRate = totalFailureRate * 0.01 * dangerousFailurePercent * 0.01 * dangerousCoveragePercent;
		dangerousUndetectedRate = totalFailureRate * 0.01 * dangerousFailurePercent * 0.01 * (100.0 - dangerousCoveragePercent);
		safeDetectedRate = totalFailureRate * 0.01 * (100.0 - dangerousFailurePercent) * 0.01 * safeCoveragePercent;
		safeUndetectedRate = totalFailureRate * 0.01 * (100.0 - dangerousFailurePercent) * 0.01 * (100.0 - safeCoveragePercent);
	}

	private void FailureModelIECForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Failure_Model_IEC_Form.htm");
	}

	private void FailureModelIECForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Setting Cancel suppresses the built-in help-cursor mode of the title-bar help button,
		// and the help page opens directly instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Failure_Model_IEC_Form.htm");
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// Assigning DialogResult closes the modal form with OK.
		base.DialogResult = DialogResult.OK;
	}

	private void button1_Click(object sender, EventArgs e)
	{
		// Parsed rates feed CalculatePercentagesFromRates, whose results feed
		// CalculateSafeFailureFraction, so these three calls must keep this order.
		ReadRates();
		CalculatePercentagesFromRates();
		CalculateSafeFailureFraction();
		// The rate boxes are not rewritten, which leaves the user's input as typed.
		UpdateDisplay(1);
		UpdateDisplay(3);
	}

	private void ReadRates()
	{
		dangerousDetectedRate = ValueConverter.ParseDouble(ddRate.Text);
		dangerousUndetectedRate = ValueConverter.ParseDouble(duRate.Text);
		safeDetectedRate = ValueConverter.ParseDouble(sdRate.Text);
		safeUndetectedRate = ValueConverter.ParseDouble(suRate.Text);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Every box except the four rate boxes is read-only, and the Cancel button closes the dialog
	/// through its DialogResult property without a click handler.
	/// </summary>
	private void InitializeComponent()
	{
		this.unit1 = new System.Windows.Forms.Label();
		this.parameter1Label = new System.Windows.Forms.Label();
		this.totalRate = new System.Windows.Forms.TextBox();
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.unit2 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.ddRate = new System.Windows.Forms.TextBox();
		this.unit3 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.duRate = new System.Windows.Forms.TextBox();
		this.unit4 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.sdRate = new System.Windows.Forms.TextBox();
		this.unit5 = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.suRate = new System.Windows.Forms.TextBox();
		this.label10 = new System.Windows.Forms.Label();
		this.safeCoveragePC = new System.Windows.Forms.TextBox();
		this.label12 = new System.Windows.Forms.Label();
		this.dangerousCoveragePC = new System.Windows.Forms.TextBox();
		this.label14 = new System.Windows.Forms.Label();
		this.dangeorusFailurePC = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.safeFailureFraction = new System.Windows.Forms.TextBox();
		this.button1 = new System.Windows.Forms.Button();
		base.SuspendLayout();
		this.unit1.AutoSize = true;
		this.unit1.Location = new System.Drawing.Point(370, 17);
		this.unit1.Name = "unit1";
		this.unit1.Size = new System.Drawing.Size(26, 13);
		this.unit1.TabIndex = 29;
		this.unit1.Text = "Unit";
		this.parameter1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.parameter1Label.Location = new System.Drawing.Point(18, 17);
		this.parameter1Label.Name = "parameter1Label";
		this.parameter1Label.Size = new System.Drawing.Size(210, 13);
		this.parameter1Label.TabIndex = 30;
		this.parameter1Label.Text = "Total failure rate:";
		this.parameter1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.totalRate.Location = new System.Drawing.Point(231, 14);
		this.totalRate.Name = "totalRate";
		this.totalRate.ReadOnly = true;
		this.totalRate.Size = new System.Drawing.Size(137, 20);
		this.totalRate.TabIndex = 28;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(293, 305);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 32;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Location = new System.Drawing.Point(293, 275);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 31;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(okButton_Click);
		this.unit2.AutoSize = true;
		this.unit2.Location = new System.Drawing.Point(370, 145);
		this.unit2.Name = "unit2";
		this.unit2.Size = new System.Drawing.Size(26, 13);
		this.unit2.TabIndex = 34;
		this.unit2.Text = "Unit";
		this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label2.Location = new System.Drawing.Point(18, 145);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(210, 13);
		this.label2.TabIndex = 35;
		this.label2.Text = "Dangerous detected failure rate:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.ddRate.Location = new System.Drawing.Point(231, 142);
		this.ddRate.Name = "ddRate";
		this.ddRate.Size = new System.Drawing.Size(137, 20);
		this.ddRate.TabIndex = 33;
		this.unit3.AutoSize = true;
		this.unit3.Location = new System.Drawing.Point(370, 171);
		this.unit3.Name = "unit3";
		this.unit3.Size = new System.Drawing.Size(26, 13);
		this.unit3.TabIndex = 37;
		this.unit3.Text = "Unit";
		this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label4.Location = new System.Drawing.Point(18, 171);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(210, 13);
		this.label4.TabIndex = 38;
		this.label4.Text = "Dangerous undetected failure rate:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.duRate.Location = new System.Drawing.Point(231, 168);
		this.duRate.Name = "duRate";
		this.duRate.Size = new System.Drawing.Size(137, 20);
		this.duRate.TabIndex = 36;
		this.unit4.AutoSize = true;
		this.unit4.Location = new System.Drawing.Point(370, 197);
		this.unit4.Name = "unit4";
		this.unit4.Size = new System.Drawing.Size(26, 13);
		this.unit4.TabIndex = 40;
		this.unit4.Text = "Unit";
		this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label6.Location = new System.Drawing.Point(18, 197);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(210, 13);
		this.label6.TabIndex = 41;
		this.label6.Text = "Safe detected failure rate:";
		this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.sdRate.Location = new System.Drawing.Point(231, 194);
		this.sdRate.Name = "sdRate";
		this.sdRate.Size = new System.Drawing.Size(137, 20);
		this.sdRate.TabIndex = 39;
		this.unit5.AutoSize = true;
		this.unit5.Location = new System.Drawing.Point(370, 223);
		this.unit5.Name = "unit5";
		this.unit5.Size = new System.Drawing.Size(26, 13);
		this.unit5.TabIndex = 43;
		this.unit5.Text = "Unit";
		this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label8.Location = new System.Drawing.Point(18, 223);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(210, 13);
		this.label8.TabIndex = 44;
		this.label8.Text = "Safe undetected failure rate:";
		this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.suRate.Location = new System.Drawing.Point(231, 220);
		this.suRate.Name = "suRate";
		this.suRate.Size = new System.Drawing.Size(137, 20);
		this.suRate.TabIndex = 42;
		this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label10.Location = new System.Drawing.Point(18, 94);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(210, 13);
		this.label10.TabIndex = 53;
		this.label10.Text = "Safe coverage %:";
		this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.safeCoveragePC.Location = new System.Drawing.Point(231, 91);
		this.safeCoveragePC.Name = "safeCoveragePC";
		this.safeCoveragePC.ReadOnly = true;
		this.safeCoveragePC.Size = new System.Drawing.Size(137, 20);
		this.safeCoveragePC.TabIndex = 51;
		this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label12.Location = new System.Drawing.Point(18, 68);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(210, 13);
		this.label12.TabIndex = 50;
		this.label12.Text = "Dangerous coverage %:";
		this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.dangerousCoveragePC.Location = new System.Drawing.Point(231, 65);
		this.dangerousCoveragePC.Name = "dangerousCoveragePC";
		this.dangerousCoveragePC.ReadOnly = true;
		this.dangerousCoveragePC.Size = new System.Drawing.Size(137, 20);
		this.dangerousCoveragePC.TabIndex = 48;
		this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label14.Location = new System.Drawing.Point(18, 42);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(210, 13);
		this.label14.TabIndex = 47;
		this.label14.Text = "Dangerous failure %:";
		this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.dangeorusFailurePC.Location = new System.Drawing.Point(231, 39);
		this.dangeorusFailurePC.Name = "dangeorusFailurePC";
		this.dangeorusFailurePC.ReadOnly = true;
		this.dangeorusFailurePC.Size = new System.Drawing.Size(137, 20);
		this.dangeorusFailurePC.TabIndex = 45;
		this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.label1.Location = new System.Drawing.Point(18, 120);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(210, 13);
		this.label1.TabIndex = 55;
		this.label1.Text = "Safe failure fraction (%):";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.safeFailureFraction.Location = new System.Drawing.Point(231, 117);
		this.safeFailureFraction.Name = "safeFailureFraction";
		this.safeFailureFraction.ReadOnly = true;
		this.safeFailureFraction.Size = new System.Drawing.Size(137, 20);
		this.safeFailureFraction.TabIndex = 54;
		this.button1.Location = new System.Drawing.Point(231, 246);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(137, 23);
		this.button1.TabIndex = 56;
		this.button1.Text = "Convert";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(button1_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(421, 337);
		base.Controls.Add(this.button1);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.safeFailureFraction);
		base.Controls.Add(this.label10);
		base.Controls.Add(this.safeCoveragePC);
		base.Controls.Add(this.label12);
		base.Controls.Add(this.dangerousCoveragePC);
		base.Controls.Add(this.label14);
		base.Controls.Add(this.dangeorusFailurePC);
		base.Controls.Add(this.unit5);
		base.Controls.Add(this.label8);
		base.Controls.Add(this.suRate);
		base.Controls.Add(this.unit4);
		base.Controls.Add(this.label6);
		base.Controls.Add(this.sdRate);
		base.Controls.Add(this.unit3);
		base.Controls.Add(this.label4);
		base.Controls.Add(this.duRate);
		base.Controls.Add(this.unit2);
		base.Controls.Add(this.label2);
		base.Controls.Add(this.ddRate);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.unit1);
		base.Controls.Add(this.parameter1Label);
		base.Controls.Add(this.totalRate);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FailureModelIECForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "IEC 61508 Parameter Converter";
		base.Load += new System.EventHandler(FailureModelIECForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FailureModelIECForm_HelpButtonClicked);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(FailureModelIECForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
