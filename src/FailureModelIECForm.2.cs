/*
 * Converts between two descriptions of one failure model. One is a total failure rate with
 * dangerous-failure, dangerous-coverage and safe-coverage percentages. The other is four split
 * rates: dangerous or safe, each detected or undetected. On Load the rates and the safe failure
 * fraction are derived from the constructor's values and every box is filled. Only the rate boxes
 * are editable, and Convert derives the total and percentages back from them.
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

    /// <summary>
    /// The four split rates are derived from the percentages on Load and replaced by the parsed box
    /// text on Convert.
    /// </summary>
    private double dangerousDetectedRate;

    private double dangerousUndetectedRate;

    private double safeDetectedRate;

    private double safeUndetectedRate;

    /// <summary>
    /// This is the share of all failures that are safe or dangerous-detected, and it is derived
    /// from the two dangerous percentages only.
    /// </summary>
    private double safeFailureFractionPercent;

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
        // The controls must exist before Service.SetFormLanguage runs on the form; the rates are
        // not derived here but on Load.
        InitializeComponent();
        Service.SetFormLanguage(this, false);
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
    /// part selects which boxes are rewritten: 0 recomputes from the percentages and rewrites
    /// everything, 1 and 4 the total and percentage boxes, 2 the rate boxes, 3 the safe failure
    /// fraction, 5 the unit labels.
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
            // When model.SnapToGuides is set all five unit labels are blank; otherwise they show
            // the label for model.RateUnit.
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
        // For example, 60% dangerous with 90% dangerous coverage gives 100 - 60 × (1 - 0.9) = 94%,
        // which equals (safe + dangerous detected) / total.
        safeFailureFractionPercent = 100.0 - dangerousFailurePercent * (1.0 - 0.01 * dangerousCoveragePercent);
    }

    /// <summary>
    /// This inverts CalculateRatesFromPercentages: rates 5.4, 0.6, 2 and 2 give total 10, dangerous
    /// 60%, dangerous coverage 90% and safe coverage 50%. A zero denominator skips that percentage,
    /// so it keeps its previous value.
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
        // All three are rounded at Digits6 precision, including any value kept from before.
        dangerousFailurePercent = ValueConverter.RoundToDigits(dangerousFailurePercent, ValueConverter.DigitPrecision.Digits6);
        dangerousCoveragePercent = ValueConverter.RoundToDigits(dangerousCoveragePercent, ValueConverter.DigitPrecision.Digits6);
        safeCoveragePercent = ValueConverter.RoundToDigits(safeCoveragePercent, ValueConverter.DigitPrecision.Digits6);
    }

    private void CalculateRatesFromPercentages()
    {
        // Each rate is total × dangerous or safe share × coverage share; total 10, 60% dangerous,
        // 90% and 50% coverage give 5.4, 0.6, 2 and 2, which again sum to 10.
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
        // Cancelling the event stops the form from entering its default help mode, so the help
        // page opens at once.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Failure_Model_IEC_Form.htm");
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // On a modal form, setting DialogResult closes it.
        base.DialogResult = DialogResult.OK;
    }

    private void button1_Click(object sender, EventArgs e)
    {
        // The rates must be parsed before the percentages are computed, and the percentages must
        // exist before the safe failure fraction, which uses them.
        ReadRates();
        CalculatePercentagesFromRates();
        CalculateSafeFailureFraction();
        // Only parts 1 and 3 are redrawn, so the rate boxes keep the text the user typed.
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
    /// The total and percentage boxes are created read-only, leaving the four rate boxes as the
    /// only input; only OK and Convert get click handlers.
    /// </summary>
    private void InitializeComponent()
    {
        unit1 = new System.Windows.Forms.Label();
        parameter1Label = new System.Windows.Forms.Label();
        totalRate = new System.Windows.Forms.TextBox();
        cancel = new System.Windows.Forms.Button();
        okButton = new System.Windows.Forms.Button();
        unit2 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        ddRate = new System.Windows.Forms.TextBox();
        unit3 = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        duRate = new System.Windows.Forms.TextBox();
        unit4 = new System.Windows.Forms.Label();
        label6 = new System.Windows.Forms.Label();
        sdRate = new System.Windows.Forms.TextBox();
        unit5 = new System.Windows.Forms.Label();
        label8 = new System.Windows.Forms.Label();
        suRate = new System.Windows.Forms.TextBox();
        label10 = new System.Windows.Forms.Label();
        safeCoveragePC = new System.Windows.Forms.TextBox();
        label12 = new System.Windows.Forms.Label();
        dangerousCoveragePC = new System.Windows.Forms.TextBox();
        label14 = new System.Windows.Forms.Label();
        dangeorusFailurePC = new System.Windows.Forms.TextBox();
        label1 = new System.Windows.Forms.Label();
        safeFailureFraction = new System.Windows.Forms.TextBox();
        button1 = new System.Windows.Forms.Button();
        this.SuspendLayout();
        unit1.AutoSize = true;
        unit1.Location = new System.Drawing.Point(370, 17);
        unit1.Name = "unit1";
        unit1.Size = new System.Drawing.Size(26, 13);
        unit1.TabIndex = 29;
        unit1.Text = "Unit";
        parameter1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        parameter1Label.Location = new System.Drawing.Point(18, 17);
        parameter1Label.Name = "parameter1Label";
        parameter1Label.Size = new System.Drawing.Size(210, 13);
        parameter1Label.TabIndex = 30;
        parameter1Label.Text = "Total failure rate:";
        parameter1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
        totalRate.Location = new System.Drawing.Point(231, 14);
        totalRate.Name = "totalRate";
        totalRate.ReadOnly = true;
        totalRate.Size = new System.Drawing.Size(137, 20);
        totalRate.TabIndex = 28;
        cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancel.Location = new System.Drawing.Point(293, 305);
        cancel.Name = "cancel";
        cancel.Size = new System.Drawing.Size(75, 23);
        cancel.TabIndex = 32;
        cancel.Text = "Cancel";
        cancel.UseVisualStyleBackColor = true;
        okButton.Location = new System.Drawing.Point(293, 275);
        okButton.Name = "ok";
        okButton.Size = new System.Drawing.Size(75, 23);
        okButton.TabIndex = 31;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new System.EventHandler(okButton_Click);
        unit2.AutoSize = true;
        unit2.Location = new System.Drawing.Point(370, 145);
        unit2.Name = "unit2";
        unit2.Size = new System.Drawing.Size(26, 13);
        unit2.TabIndex = 34;
        unit2.Text = "Unit";
        label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label2.Location = new System.Drawing.Point(18, 145);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(210, 13);
        label2.TabIndex = 35;
        label2.Text = "Dangerous detected failure rate:";
        label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        ddRate.Location = new System.Drawing.Point(231, 142);
        ddRate.Name = "ddRate";
        ddRate.Size = new System.Drawing.Size(137, 20);
        ddRate.TabIndex = 33;
        unit3.AutoSize = true;
        unit3.Location = new System.Drawing.Point(370, 171);
        unit3.Name = "unit3";
        unit3.Size = new System.Drawing.Size(26, 13);
        unit3.TabIndex = 37;
        unit3.Text = "Unit";
        label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label4.Location = new System.Drawing.Point(18, 171);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(210, 13);
        label4.TabIndex = 38;
        label4.Text = "Dangerous undetected failure rate:";
        label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
        duRate.Location = new System.Drawing.Point(231, 168);
        duRate.Name = "duRate";
        duRate.Size = new System.Drawing.Size(137, 20);
        duRate.TabIndex = 36;
        unit4.AutoSize = true;
        unit4.Location = new System.Drawing.Point(370, 197);
        unit4.Name = "unit4";
        unit4.Size = new System.Drawing.Size(26, 13);
        unit4.TabIndex = 40;
        unit4.Text = "Unit";
        label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label6.Location = new System.Drawing.Point(18, 197);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(210, 13);
        label6.TabIndex = 41;
        label6.Text = "Safe detected failure rate:";
        label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
        sdRate.Location = new System.Drawing.Point(231, 194);
        sdRate.Name = "sdRate";
        sdRate.Size = new System.Drawing.Size(137, 20);
        sdRate.TabIndex = 39;
        unit5.AutoSize = true;
        unit5.Location = new System.Drawing.Point(370, 223);
        unit5.Name = "unit5";
        unit5.Size = new System.Drawing.Size(26, 13);
        unit5.TabIndex = 43;
        unit5.Text = "Unit";
        label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label8.Location = new System.Drawing.Point(18, 223);
        label8.Name = "label8";
        label8.Size = new System.Drawing.Size(210, 13);
        label8.TabIndex = 44;
        label8.Text = "Safe undetected failure rate:";
        label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
        suRate.Location = new System.Drawing.Point(231, 220);
        suRate.Name = "suRate";
        suRate.Size = new System.Drawing.Size(137, 20);
        suRate.TabIndex = 42;
        label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label10.Location = new System.Drawing.Point(18, 94);
        label10.Name = "label10";
        label10.Size = new System.Drawing.Size(210, 13);
        label10.TabIndex = 53;
        label10.Text = "Safe coverage %:";
        label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
        safeCoveragePC.Location = new System.Drawing.Point(231, 91);
        safeCoveragePC.Name = "safeCoveragePC";
        safeCoveragePC.ReadOnly = true;
        safeCoveragePC.Size = new System.Drawing.Size(137, 20);
        safeCoveragePC.TabIndex = 51;
        label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label12.Location = new System.Drawing.Point(18, 68);
        label12.Name = "label12";
        label12.Size = new System.Drawing.Size(210, 13);
        label12.TabIndex = 50;
        label12.Text = "Dangerous coverage %:";
        label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
        dangerousCoveragePC.Location = new System.Drawing.Point(231, 65);
        dangerousCoveragePC.Name = "dangerousCoveragePC";
        dangerousCoveragePC.ReadOnly = true;
        dangerousCoveragePC.Size = new System.Drawing.Size(137, 20);
        dangerousCoveragePC.TabIndex = 48;
        label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label14.Location = new System.Drawing.Point(18, 42);
        label14.Name = "label14";
        label14.Size = new System.Drawing.Size(210, 13);
        label14.TabIndex = 47;
        label14.Text = "Dangerous failure %:";
        label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
        dangeorusFailurePC.Location = new System.Drawing.Point(231, 39);
        dangeorusFailurePC.Name = "dangeorusFailurePC";
        dangeorusFailurePC.ReadOnly = true;
        dangeorusFailurePC.Size = new System.Drawing.Size(137, 20);
        dangeorusFailurePC.TabIndex = 45;
        label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        label1.Location = new System.Drawing.Point(18, 120);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(210, 13);
        label1.TabIndex = 55;
        label1.Text = "Safe failure fraction (%):";
        label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        safeFailureFraction.Location = new System.Drawing.Point(231, 117);
        safeFailureFraction.Name = "safeFailureFraction";
        safeFailureFraction.ReadOnly = true;
        safeFailureFraction.Size = new System.Drawing.Size(137, 20);
        safeFailureFraction.TabIndex = 54;
        button1.Location = new System.Drawing.Point(231, 246);
        button1.Name = "button1";
        button1.Size = new System.Drawing.Size(137, 23);
        button1.TabIndex = 56;
        button1.Text = "Convert";
        button1.UseVisualStyleBackColor = true;
        button1.Click += new System.EventHandler(button1_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(421, 337);
        this.Controls.Add(button1);
        this.Controls.Add(label1);
        this.Controls.Add(safeFailureFraction);
        this.Controls.Add(label10);
        this.Controls.Add(safeCoveragePC);
        this.Controls.Add(label12);
        this.Controls.Add(dangerousCoveragePC);
        this.Controls.Add(label14);
        this.Controls.Add(dangeorusFailurePC);
        this.Controls.Add(unit5);
        this.Controls.Add(label8);
        this.Controls.Add(suRate);
        this.Controls.Add(unit4);
        this.Controls.Add(label6);
        this.Controls.Add(sdRate);
        this.Controls.Add(unit3);
        this.Controls.Add(label4);
        this.Controls.Add(duRate);
        this.Controls.Add(unit2);
        this.Controls.Add(label2);
        this.Controls.Add(ddRate);
        this.Controls.Add(cancel);
        this.Controls.Add(okButton);
        this.Controls.Add(unit1);
        this.Controls.Add(parameter1Label);
        this.Controls.Add(totalRate);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FailureModelIECForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "IEC 61508 Parameter Converter";
        base.Load += new System.EventHandler(FailureModelIECForm_Load);
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FailureModelIECForm_HelpButtonClicked);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(FailureModelIECForm_HelpRequested);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
