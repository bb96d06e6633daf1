/*
 * A small dialog that lets the user set eta, beta and gamma by hand on a shared WeibullAnalysis
 * and recomputes its derived results after every change. The constructor switches the analysis to
 * manual beta mode, and Load runs every part of UpdateControls. Typing a positive number writes it
 * straight into the analysis. Each spin box nudges its value by a factor of 0.95 and then snaps
 * back to its middle position. Each change reruns the recalculation part, which updates fit error,
 * B-life and unreliability and redraws the chart, so edits apply at once and Close only dismisses
 * the dialog.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;



class WeibullManualForm : Form
{
    /// <summary>
    /// The analysis is changed in place; the caller sees every edit without any apply step.
    /// </summary>
    private WeibullAnalysis analysis;
    private IContainer components;
    private Label parLab1;
    private NumericUpDown parScroll1;
    private TextBox par1;
    private Button button1;
    private TextBox par2;
    private NumericUpDown parScroll2;
    private Label parLab2;
    private TextBox par3;
    private NumericUpDown parScroll3;
    private Label parLab3;

    public WeibullManualForm(WeibullAnalysis weibullAnalysis)
    {
        InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.analysis = weibullAnalysis;
        // Manual mode is set as soon as the form is constructed, whether or not it is shown.
        this.analysis.BetaMode = WeibullAnalysis.BetaSelectionMode.Manual;
    }

    private void WeibullManualForm_Load(object sender, EventArgs e)
    {
        UpdateControls(0);
    }

    /// <summary>
    /// part 1 sets row visibility from the distribution, part 2 writes the texts from the analysis,
    /// part 3 resets the spin boxes, and part 4 recomputes results; part 0 runs all four in that
    /// order.
    /// </summary>
    private void UpdateControls(int part)
    {
        if (part == 0 || part == 1)
        {
            // num is the number of parameter rows shown: 1 (eta only) for exponential, 2 for
            // Weibayes and one- or two-parameter Weibull, and 3 for three-parameter Weibull; any
            // other distribution hides all rows.
            int num = 0;
            if (this.analysis.Distribution == WeibullAnalysis.DistributionType.Exponential)
            {
                num = 1;
            }
            else if (this.analysis.Distribution == WeibullAnalysis.DistributionType.Weibayes)
            {
                num = 2;
            }
            else if (this.analysis.Distribution == WeibullAnalysis.DistributionType.OneParameterWeibull)
            {
                num = 2;
            }
            else if (this.analysis.Distribution == WeibullAnalysis.DistributionType.TwoParameterWeibull)
            {
                num = 2;
            }
            else if (this.analysis.Distribution == WeibullAnalysis.DistributionType.ThreeParameterWeibull)
            {
                num = 3;
            }
            if (num > 0)
            {
                this.par1.Visible = true;
                this.parLab1.Visible = true;
                this.parScroll1.Visible = true;
            }
            else
            {
                this.par1.Visible = false;
                this.parLab1.Visible = false;
                this.parScroll1.Visible = false;
            }
            if (num > 1)
            {
                this.par2.Visible = true;
                this.parLab2.Visible = true;
                this.parScroll2.Visible = true;
            }
            else
            {
                this.par2.Visible = false;
                this.parLab2.Visible = false;
                this.parScroll2.Visible = false;
            }
            if (num > 2)
            {
                this.par3.Visible = true;
                this.parLab3.Visible = true;
                this.parScroll3.Visible = true;
            }
            else
            {
                this.par3.Visible = false;
                this.parLab3.Visible = false;
                this.parScroll3.Visible = false;
            }
        }
        if (part == 0 || part == 2)
        {
            // Setting a text box raises its TextChanged handler when the text changes, which
            // re-parses the value into the analysis and reruns parts 3 and 4.
            this.par1.Text = ValueConverter.FormatNumber(this.analysis.CharacteristicLife);
            this.parLab1.Text = Translator.Translate("Eta") + ":";
            this.par2.Text = ValueConverter.FormatNumber(this.analysis.ShapeParameter);
            this.parLab2.Text = Translator.Translate("Beta") + ":";
            this.par3.Text = ValueConverter.FormatNumber(this.analysis.LocationParameter);
            this.parLab3.Text = Translator.Translate("Gamma") + ":";
        }
        if (part == 0 || part == 3)
        {
            // Each spin box is reset to 1, the middle of 0..2, so a single arrow click reads as 2
            // (up) or 0 (down). The ValueChanged raised by this reset returns early because the
            // value is 1.
            this.parScroll1.Value = 1M;
            this.parScroll1.Minimum = 0M;
            this.parScroll1.Maximum = 2M;
            this.parScroll1.Increment = 1M;
            // The arrows are disabled at zero, since scaling zero by 0.95 leaves it unchanged.
            if (ValueConverter.ParseDouble(this.par1.Text) == 0.0)
            {
                this.parScroll1.Enabled = false;
            }
            else
            {
                this.parScroll1.Enabled = true;
            }
            this.parScroll2.Value = 1M;
            this.parScroll2.Minimum = 0M;
            this.parScroll2.Maximum = 2M;
            this.parScroll2.Increment = 1M;
            if (ValueConverter.ParseDouble(this.par2.Text) == 0.0)
            {
                this.parScroll2.Enabled = false;
            }
            else
            {
                this.parScroll2.Enabled = true;
            }
            this.parScroll3.Value = 1M;
            this.parScroll3.Minimum = 0M;
            this.parScroll3.Maximum = 2M;
            this.parScroll3.Increment = 1M;
            if (ValueConverter.ParseDouble(this.par3.Text) == 0.0)
            {
                this.parScroll3.Enabled = false;
            }
            else
            {
                this.parScroll3.Enabled = true;
            }
        }
        if (part == 0 || part == 4)
        {
            this.analysis.IsFitted = true;
            this.analysis.FitError = this.analysis.ComputeFitError(this.analysis.Distribution, this.analysis.CharacteristicLife, this.analysis.ShapeParameter, this.analysis.LocationParameter);
            if (this.analysis.BPercentage > 0.0 && this.analysis.BPercentage < 100.0)
            {
                // B-life is eta times (-ln(1 - B/100))^(1/beta) plus gamma. Example: B 10, eta
                // 1000, beta 2, gamma 0 gives -ln 0.9 ≈ 0.10536, its square root ≈ 0.3246, and a
                // B-life ≈ 324.6. It is left unchanged when B is outside 0..100 or beta is not
                // positive.
                double num2 = -Math.Log(1.0 - 0.01 * this.analysis.BPercentage);
                if (num2 > 0.0 && this.analysis.ShapeParameter > 0.0)
                {
                    this.analysis.BLife = this.analysis.CharacteristicLife * Math.Pow(num2, 1.0 / this.analysis.ShapeParameter) + this.analysis.LocationParameter;
                }
            }
            // x is ((t - gamma) / eta)^beta; for example t 1100, gamma 100, eta 1000 and beta 2
            // give x = 1. Unreliability is 0 when t is not past gamma or when eta or beta is not
            // positive.
            if (this.analysis.EvaluationTime > this.analysis.LocationParameter && this.analysis.CharacteristicLife > 0.0 && this.analysis.ShapeParameter > 0.0)
            {
                double x = Math.Pow((this.analysis.EvaluationTime - this.analysis.LocationParameter) / this.analysis.CharacteristicLife, this.analysis.ShapeParameter);
                this.analysis.Unreliability = 100.0 * ValueConverter.OneMinusExp(-x);
            }
            else
            {
                this.analysis.Unreliability = 0.0;
            }
            this.analysis.CorrelationCoefficient = 0.0;
            ChartPlotter.UpdateChart2();
        }
    }

    /// <summary>
    /// Up (2) divides eta by 0.95 and down (0) multiplies by it; for example 1000 becomes about
    /// 1052.63 before rounding to four digits. Part 2 then rewrites the text, part 3 snaps the
    /// arrows back to 1, and part 4 recomputes.
    /// </summary>
    private void parScroll1_ValueChanged(object sender, EventArgs e)
    {
        if (this.parScroll1.Value == 1M)
        {
            return;
        }
        if (this.parScroll1.Value == 2M)
        {
            this.analysis.CharacteristicLife = this.analysis.CharacteristicLife / 0.95;
        }
        else if (this.parScroll1.Value == 0M)
        {
            this.analysis.CharacteristicLife = this.analysis.CharacteristicLife * 0.95;
        }
        this.analysis.CharacteristicLife = ValueConverter.RoundToDigits(this.analysis.CharacteristicLife, ValueConverter.DigitPrecision.Digits4);
        this.UpdateControls(2);
        this.UpdateControls(3);
        this.UpdateControls(4);
    }

    /// <summary>
    /// Same stepping as for eta, applied to beta.
    /// </summary>
    private void parScroll2_ValueChanged(object sender, EventArgs e)
    {
        if (this.parScroll2.Value == 1M)
        {
            return;
        }
        if (this.parScroll2.Value == 2M)
        {
            this.analysis.ShapeParameter = this.analysis.ShapeParameter / 0.95;
        }
        else if (this.parScroll2.Value == 0M)
        {
            this.analysis.ShapeParameter = this.analysis.ShapeParameter * 0.95;
        }
        this.analysis.ShapeParameter = ValueConverter.RoundToDigits(this.analysis.ShapeParameter, ValueConverter.DigitPrecision.Digits4);
        this.UpdateControls(2);
        this.UpdateControls(3);
        this.UpdateControls(4);
    }

    /// <summary>
    /// Same stepping, applied to gamma.
    /// </summary>
    private void parScroll3_ValueChanged(object sender, EventArgs e)
    {
        if (this.parScroll3.Value == 1M)
        {
            return;
        }
        if (this.parScroll3.Value == 2M)
        {
            this.analysis.LocationParameter = this.analysis.LocationParameter / 0.95;
        }
        else if (this.parScroll3.Value == 0M)
        {
            this.analysis.LocationParameter = this.analysis.LocationParameter * 0.95;
        }
        this.analysis.LocationParameter = ValueConverter.RoundToDigits(this.analysis.LocationParameter, ValueConverter.DigitPrecision.Digits4);
        this.UpdateControls(2);
        this.UpdateControls(3);
        this.UpdateControls(4);
    }

    /// <summary>
    /// Only a positive parse is stored; empty, invalid or non-positive text leaves eta as it was
    /// until the user types a valid number.
    /// </summary>
    private void par1_TextChanged(object sender, EventArgs e)
    {
        double num = ValueConverter.ParseDouble(this.par1.Text);
        if (num > 0.0)
        {
            this.analysis.CharacteristicLife = ValueConverter.ParseDouble(this.par1.Text);
            this.UpdateControls(3);
            this.UpdateControls(4);
        }
    }

    private void par2_TextChanged(object sender, EventArgs e)
    {
        double num = ValueConverter.ParseDouble(this.par2.Text);
        if (num > 0.0)
        {
            this.analysis.ShapeParameter = ValueConverter.ParseDouble(this.par2.Text);
            this.UpdateControls(3);
            this.UpdateControls(4);
        }
    }

    private void par3_TextChanged(object sender, EventArgs e)
    {
        double num = ValueConverter.ParseDouble(this.par3.Text);
        // Unlike eta and beta, gamma also accepts zero.
        if (num >= 0.0)
        {
            this.analysis.LocationParameter = ValueConverter.ParseDouble(this.par3.Text);
            this.UpdateControls(3);
            this.UpdateControls(4);
        }
    }

    private void WeibullManualForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Weibull_Manual_Form.htm");
    }

    /// <summary>
    /// Setting Cancel suppresses the built-in context-help cursor, so the title-bar help button
    /// opens the page directly.
    /// </summary>
    private void WeibullManualForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("Weibull_Manual_Form.htm");
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Each parameter row is a right-aligned label, a text box, and an 18-pixel-wide spin box
    /// beside it that shows only its arrows. The Close button carries DialogResult.Cancel, so
    /// clicking it closes the dialog.
    /// </summary>
    private void InitializeComponent()
    {
        this.parLab1 = new Label();
        this.parScroll1 = new NumericUpDown();
        this.par1 = new TextBox();
        this.button1 = new Button();
        this.par2 = new TextBox();
        this.parScroll2 = new NumericUpDown();
        this.parLab2 = new Label();
        this.par3 = new TextBox();
        this.parScroll3 = new NumericUpDown();
        this.parLab3 = new Label();
        ((ISupportInitialize)this.parScroll1).BeginInit();
        ((ISupportInitialize)this.parScroll2).BeginInit();
        ((ISupportInitialize)this.parScroll3).BeginInit();
        this.SuspendLayout();
        // parLab1
        this.parLab1.Location = new Point(6, 24);
        this.parLab1.Name = "parLab1";
        this.parLab1.Size = new Size(100, 15);
        this.parLab1.TabIndex = 0;
        this.parLab1.Text = "label1";
        this.parLab1.TextAlign = ContentAlignment.TopRight;
        // parScroll1
        this.parScroll1.DecimalPlaces = 3;
        this.parScroll1.Location = new Point(211, 21);
        this.parScroll1.Name = "parScroll1";
        this.parScroll1.RightToLeft = RightToLeft.No;
        this.parScroll1.Size = new Size(18, 20);
        this.parScroll1.TabIndex = 9;
        this.parScroll1.ValueChanged += new EventHandler(this.parScroll1_ValueChanged);
        // par1
        this.par1.Location = new Point(110, 21);
        this.par1.Name = "par1";
        this.par1.Size = new Size(100, 20);
        this.par1.TabIndex = 0;
        this.par1.TextChanged += new EventHandler(this.par1_TextChanged);
        // button1
        this.button1.DialogResult = DialogResult.Cancel;
        this.button1.Location = new Point(82, 128);
        this.button1.Name = "button1";
        this.button1.Size = new Size(75, 23);
        this.button1.TabIndex = 18;
        this.button1.Text = "Close";
        this.button1.UseVisualStyleBackColor = true;
        // par2
        this.par2.Location = new Point(110, 47);
        this.par2.Name = "par2";
        this.par2.Size = new Size(100, 20);
        this.par2.TabIndex = 1;
        this.par2.TextChanged += new EventHandler(this.par2_TextChanged);
        // parScroll2
        this.parScroll2.DecimalPlaces = 3;
        this.parScroll2.Location = new Point(211, 47);
        this.parScroll2.Name = "parScroll2";
        this.parScroll2.RightToLeft = RightToLeft.No;
        this.parScroll2.Size = new Size(18, 20);
        this.parScroll2.TabIndex = 10;
        this.parScroll2.ValueChanged += new EventHandler(this.parScroll2_ValueChanged);
        // parLab2
        this.parLab2.Location = new Point(6, 50);
        this.parLab2.Name = "parLab2";
        this.parLab2.Size = new Size(100, 15);
        this.parLab2.TabIndex = 5;
        this.parLab2.Text = "label1";
        this.parLab2.TextAlign = ContentAlignment.TopRight;
        // par3
        this.par3.Location = new Point(110, 73);
        this.par3.Name = "par3";
        this.par3.Size = new Size(100, 20);
        this.par3.TabIndex = 2;
        this.par3.TextChanged += new EventHandler(this.par3_TextChanged);
        // parScroll3
        this.parScroll3.DecimalPlaces = 3;
        this.parScroll3.Location = new Point(211, 73);
        this.parScroll3.Name = "parScroll3";
        this.parScroll3.RightToLeft = RightToLeft.No;
        this.parScroll3.Size = new Size(18, 20);
        this.parScroll3.TabIndex = 11;
        this.parScroll3.ValueChanged += new EventHandler(this.parScroll3_ValueChanged);
        // parLab3
        this.parLab3.Location = new Point(6, 76);
        this.parLab3.Name = "parLab3";
        this.parLab3.Size = new Size(100, 15);
        this.parLab3.TabIndex = 8;
        this.parLab3.Text = "label1";
        this.parLab3.TextAlign = ContentAlignment.TopRight;
        // WeibullManualForm
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(241, 167);
        this.Controls.Add(this.par3);
        this.Controls.Add(this.parScroll3);
        this.Controls.Add(this.parLab3);
        this.Controls.Add(this.par2);
        this.Controls.Add(this.parScroll2);
        this.Controls.Add(this.parLab2);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.par1);
        this.Controls.Add(this.parScroll1);
        this.Controls.Add(this.parLab1);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "WeibullManualForm";
        this.ShowInTaskbar = false;
        this.Text = "Distribution Parameters";
        this.Load += new EventHandler(this.WeibullManualForm_Load);
        this.HelpButtonClicked += new CancelEventHandler(this.WeibullManualForm_HelpButtonClicked);
        this.HelpRequested += new HelpEventHandler(this.WeibullManualForm_HelpRequested);
        ((ISupportInitialize)this.parScroll1).EndInit();
        ((ISupportInitialize)this.parScroll2).EndInit();
        ((ISupportInitialize)this.parScroll3).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
