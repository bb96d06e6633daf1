/*
 * Lets the user set the two growth-model parameters by hand and see the fit redrawn at once. The
 * constructor switches the analysis to manual calculation, and Load then runs UpdateControls(0),
 * which shows the rows, fills the texts, resets the spinners and recomputes. Typing in a box or
 * clicking a spinner writes Scale or Shape back to growthAnalysis and then calls UpdateControls
 * for the later sections, so each edit ends in a fresh fit, bounds, stage parameters and chart
 * refresh. Only the power-law, grouped power-law and Crow discrete models get parameter rows; for
 * any other model all nine rows are hidden and no value is written back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
internal partial class GrowthManualForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label parLab1;
        private System.Windows.Forms.NumericUpDown parScroll1;
        private System.Windows.Forms.TextBox par1;
        private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox par2;
		private System.Windows.Forms.NumericUpDown parScroll2;
		private System.Windows.Forms.Label parLab2;
		private System.Windows.Forms.TextBox par3;
		private System.Windows.Forms.NumericUpDown parScroll3;
		private System.Windows.Forms.Label parLab3;
		private System.Windows.Forms.TextBox par4;
		private System.Windows.Forms.NumericUpDown parScroll4;
		private System.Windows.Forms.Label parLab4;
		private System.Windows.Forms.TextBox par5;
		private System.Windows.Forms.NumericUpDown parScroll5;
		private System.Windows.Forms.Label parLab5;
		private System.Windows.Forms.TextBox par6;
		private System.Windows.Forms.NumericUpDown parScroll6;
		private System.Windows.Forms.Label parLab6;
		private System.Windows.Forms.TextBox par7;
		private System.Windows.Forms.NumericUpDown parScroll7;
		private System.Windows.Forms.Label parLab7;
		private System.Windows.Forms.TextBox par8;
		private System.Windows.Forms.NumericUpDown parScroll8;
		private System.Windows.Forms.Label parLab8;
		private System.Windows.Forms.TextBox par9;
		private System.Windows.Forms.NumericUpDown parScroll9;
		private System.Windows.Forms.Label parLab9;
        /// <summary>
        /// The analysis whose Scale and Shape this form edits and whose fit results section 4 of
        /// UpdateControls recomputes; it is set once in the constructor.
        /// </summary>
        ReliabilityAnalysis growthAnalysis;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before SetFormLanguage is
        /// applied to the form; the model is then put into manual calculation mode before Load
        /// reads it.
        /// </summary>
        public GrowthManualForm(ReliabilityAnalysis inputTypeAnalysis)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            Calbezo.Reporting.Service.SetFormLanguage(this, false);

            growthAnalysis = inputTypeAnalysis;
            growthAnalysis.Calculation = ReliabilityAnalysis.CalculationMode.Manual;
		}

		private void GrowthManualForm_Load(object sender, System.EventArgs e)
		{

            // Section 0 runs every part of UpdateControls in order. For the three supported
            // models, filling par1 and par2 here raises their TextChanged handlers, so the spinner
            // reset and the recalculation can run more than once during Load.
            UpdateControls(0);
		}

        /// <summary>
        /// Refreshes the form in parts chosen by section: 1 shows or hides the parameter rows, 2
        /// writes the current values and labels into the boxes, 3 recentres the spinners, and 4
        /// recomputes the fit and redraws; 0 does all four in that order. The text handlers pass
        /// only 3 and 4, so an edit does not rewrite the box the user is typing in.
        /// </summary>
        private void UpdateControls(int section)
        {
            if (section == 0 || section == 1)
            {
                // num is how many parameter rows to show: 2 for the power-law, grouped power-law
                // and Crow discrete models, and 0 for any other. The nested else chain is a plain
                // if/else-if despite its indentation.
                int num = 0;
                if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw)
                    num = 2;
                else
                    if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw)
                        num = 2;
            else
                if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
                    num = 2;

                // Row k is visible only when num > k-1, so with num = 2 rows 1 and 2 show and rows
                // 3 to 9 are hidden.
                if (num > 0)
                {
                    par1.Visible = true;
                    parLab1.Visible = true;
                    parScroll1.Visible = true;
                }
                else
                {
                    par1.Visible = false;
                    parLab1.Visible = false;
                    parScroll1.Visible = false;
                }
                if (num > 1)
                {
                    par2.Visible = true;
                    parLab2.Visible = true;
                    parScroll2.Visible = true;
                }
                else
                {
                    par2.Visible = false;
                    parLab2.Visible = false;
                    parScroll2.Visible = false;
                }
                if (num > 2)
                {
                    par3.Visible = true;
                    parLab3.Visible = true;
                    parScroll3.Visible = true;
                }
                else
                {
                    par3.Visible = false;
                    parLab3.Visible = false;
                    parScroll3.Visible = false;
                }
                if (num > 3)
                {
                    par4.Visible = true;
                    parLab4.Visible = true;
                    parScroll4.Visible = true;
                }
                else
                {
                    par4.Visible = false;
                    parLab4.Visible = false;
                    parScroll4.Visible = false;
                }
                if (num > 4)
                {
                    par5.Visible = true;
                    parLab5.Visible = true;
                    parScroll5.Visible = true;
                }
                else
                {
                    par5.Visible = false;
                    parLab5.Visible = false;
                    parScroll5.Visible = false;
                }
                if (num > 5)
                {
                    par6.Visible = true;
                    parLab6.Visible = true;
                    parScroll6.Visible = true;
                }
                else
                {
                    par6.Visible = false;
                    parLab6.Visible = false;
                    parScroll6.Visible = false;
                }
                if (num > 6)
                {
                    par7.Visible = true;
                    parLab7.Visible = true;
                    parScroll7.Visible = true;
                }
                else
                {
                    par7.Visible = false;
                    parLab7.Visible = false;
                    parScroll7.Visible = false;
                }
                if (num > 7)
                {
                    par8.Visible = true;
                    parLab8.Visible = true;
                    parScroll8.Visible = true;
                }
                else
                {
                    par8.Visible = false;
                    parLab8.Visible = false;
                    parScroll8.Visible = false;
                }
                if (num > 8)
                {
                    par9.Visible = true;
                    parLab9.Visible = true;
                    parScroll9.Visible = true;
                }
                else
                {
                    par9.Visible = false;
                    parLab9.Visible = false;
                    parScroll9.Visible = false;
                }
            }
            // Only the rows shown for the three supported models get values; the other rows keep
            // their designer text.
            if (section == 0 || section == 2)
            {
                if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
                {
                    // Row 1 carries Scale under the translated label Lambda, and row 2 carries
                    // Shape under Beta; the handlers below use the same pairing.
                    par1.Text = ValueConverter.FormatNumber(growthAnalysis.Scale);
                    parLab1.Text = Translator.Translate("Lambda:");
                }

                if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
                {
                    par2.Text = ValueConverter.FormatNumber(growthAnalysis.Shape);
                    parLab2.Text = Translator.Translate("Beta:");
                }
            }
            // Each NumericUpDown serves as a click detector rather than a value. It rests at 1 in
            // the range 0 to 2, so a click up gives 2 and a click down gives 0. The ValueChanged
            // handlers turn that into a 5% step and then call back here to reset the spinner to 1.
            if (section == 0 || section == 3)
            {
                // Value is set before Minimum and Maximum; 1 lies inside the default NumericUpDown
                // range of 0 to 100, so this order does not throw on the first call.
                parScroll1.Value = 1;
                parScroll1.Minimum = 0;
                parScroll1.Maximum = 2;
                parScroll1.Increment = 1;
                // A spinner is disabled when its box reads zero, because multiplying or dividing
                // zero by 0.95 would leave it at zero.
                if (ValueConverter.ParseDouble(par1.Text) == 0d)
                    parScroll1.Enabled = false;
                else
                    parScroll1.Enabled = true;
                parScroll2.Value = 1;
                parScroll2.Minimum = 0;
                parScroll2.Maximum = 2;
                parScroll2.Increment = 1;
                if (ValueConverter.ParseDouble(par2.Text) == 0d)
                    parScroll2.Enabled = false;
                else
                    parScroll2.Enabled = true;
                parScroll3.Value = 1;
                parScroll3.Minimum = 0;
                parScroll3.Maximum = 2;
                parScroll3.Increment = 1;
                if (ValueConverter.ParseDouble(par3.Text) == 0d)
                    parScroll3.Enabled = false;
                else
                    parScroll3.Enabled = true;
                parScroll4.Value = 1;
                parScroll4.Minimum = 0;
                parScroll4.Maximum = 2;
                parScroll4.Increment = 1;
                if (ValueConverter.ParseDouble(par4.Text) == 0d)
                    parScroll4.Enabled = false;
                else
                    parScroll4.Enabled = true;
                parScroll5.Value = 1;
                parScroll5.Minimum = 0;
                parScroll5.Maximum = 2;
                parScroll5.Increment = 1;
                if (ValueConverter.ParseDouble(par5.Text) == 0d)
                    parScroll5.Enabled = false;
                else
                    parScroll5.Enabled = true;
                parScroll6.Value = 1;
                parScroll6.Minimum = 0;
                parScroll6.Maximum = 2;
                parScroll6.Increment = 1;
                if (ValueConverter.ParseDouble(par6.Text) == 0d)
                    parScroll6.Enabled = false;
                else
                    parScroll6.Enabled = true;
                parScroll7.Value = 1;
                parScroll7.Minimum = 0;
                parScroll7.Maximum = 2;
                parScroll7.Increment = 1;
                if (ValueConverter.ParseDouble(par7.Text) == 0d)
                    parScroll7.Enabled = false;
                else
                    parScroll7.Enabled = true;
                parScroll8.Value = 1;
                parScroll8.Minimum = 0;
                parScroll8.Maximum = 2;
                parScroll8.Increment = 1;
                if (ValueConverter.ParseDouble(par8.Text) == 0d)
                    parScroll8.Enabled = false;
                else
                    parScroll8.Enabled = true;
                parScroll9.Value = 1;
                parScroll9.Minimum = 0;
                parScroll9.Maximum = 2;
                parScroll9.Increment = 1;
                if (ValueConverter.ParseDouble(par9.Text) == 0d)
                    parScroll9.Enabled = false;
                else
                    parScroll9.Enabled = true;
            }
            // Recomputes the results from the current Scale and Shape and marks the analysis
            // valid. This runs for any model, though only the three supported ones get statistics
            // here.
            if (section == 0 || section == 4)
            {
                // One sorted point set is built and shared by every calculation below.
                Sorter sorter = growthAnalysis.BuildSortedPoints();
                // For the two power-law models the goodness of fit goes into FitStatistic and is
                // computed before the bounds and the stage parameters.
                if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw)
                {
                    growthAnalysis.FitStatistic = growthAnalysis.CalculateGoodnessOfFit(sorter);
                    growthAnalysis.CalculateConfidenceBounds(sorter);
                    growthAnalysis.CalculateStageParameters(sorter);
                }
                if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
                {
                    // For Crow discrete the variance sum uses the current Scale and Shape, and the
                    // fit result is stored in FitError after the stage parameters are calculated.
                    growthAnalysis.VarianceEstimate = growthAnalysis.ComputeVarianceSum(sorter, growthAnalysis.Scale, growthAnalysis.Shape);
                    growthAnalysis.CalculateStageParameters(sorter);
                    growthAnalysis.FitError = growthAnalysis.CalculateGoodnessOfFit(sorter);
                }
                // IsValid is set and the chart is redrawn after every recomputation, so each click
                // or accepted keystroke updates the plot.
                growthAnalysis.IsValid = true;
                ChartPlotter.UpdateChart2();
            }
        }

        /// <summary>
        /// Handles a click on the Lambda spinner by scaling Scale up or down by 5%, then refreshing
        /// the box, the spinner and the results.
        /// </summary>
        private void parScroll1_ValueChanged(object sender, System.EventArgs e)
        {
            // Value 1 is the rest position. The spinner also returns to 1 when section 3 resets
            // it, and this check stops that reset from starting another step.
            if (parScroll1.Value != 1)
            {
                if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
                {
                    // Up divides by 0.95 and down multiplies by it. From Scale 2.0, up gives about
                    // 2.1053 and down gives 1.9, so an up followed by a down returns to 2.0 before
                    // rounding.
                    if (parScroll1.Value == 2)
                        growthAnalysis.Scale /= 0.95d;
                    else
                        if (parScroll1.Value == 0)
                            growthAnalysis.Scale *= 0.95d;
                    // The rounded value is what the next click starts from.
                    growthAnalysis.Scale = ValueConverter.RoundToDigits(growthAnalysis.Scale, ValueConverter.DigitPrecision.Digits4);
                }
                // When the text changes, section 2 writes the new Scale into par1, which raises
                // par1_TextChanged and its own sections 3 and 4. Sections 3 and 4 then run again
                // here to reset the spinner and recompute.
                UpdateControls(2);
                UpdateControls(3);
                UpdateControls(4);
            }
        }

		/// <summary>
		/// Same stepping as parScroll1_ValueChanged, applied to Shape and par2.
		/// </summary>
		private void parScroll2_ValueChanged(object sender, System.EventArgs e)
		{
			if (parScroll2.Value != 1)
			{
				if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
				{
					if (parScroll2.Value == 2)
						growthAnalysis.Shape /= 0.95d;
					else
                        if (parScroll2.Value == 0)
						    growthAnalysis.Shape *= 0.95d;
					growthAnalysis.Shape = ValueConverter.RoundToDigits(growthAnalysis.Shape, ValueConverter.DigitPrecision.Digits4);
				}
				
				UpdateControls(2);
				UpdateControls(3);
				UpdateControls(4);
			}
		}
		private void parScroll3_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void parScroll4_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void parScroll5_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void parScroll6_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void parScroll7_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void parScroll8_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void parScroll9_ValueChanged(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Accepts a typed Lambda only when it parses to more than zero; any other entry leaves
        /// Scale unchanged and skips the recalculation.
        /// </summary>
        private void par1_TextChanged(object sender, System.EventArgs e)
        {
            double value = ValueConverter.ParseDouble(par1.Text);

            if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
            {
                if (value > 0)
                {
                    growthAnalysis.Scale = ValueConverter.ParseDouble(par1.Text);
                    UpdateControls(3);
                    UpdateControls(4);
                }
            }
        }

        /// <summary>
        /// Same as par1_TextChanged but for Shape, except that zero is accepted; a Shape of zero
        /// then disables parScroll2 through section 3.
        /// </summary>
        private void par2_TextChanged(object sender, System.EventArgs e)
        {
            double value = ValueConverter.ParseDouble(par2.Text);

            if (growthAnalysis.Model == ReliabilityAnalysis.ModelKind.PowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.GroupedPowerLaw || growthAnalysis.Model == ReliabilityAnalysis.ModelKind.CrowDiscrete)
            {
                if (value >= 0)
                {
                    growthAnalysis.Shape = ValueConverter.ParseDouble(par2.Text);
                    UpdateControls(3);
                    UpdateControls(4);
                }
            }
        }
		private void par3_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void par4_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void par5_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void par6_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void par7_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void par8_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void par9_TextChanged(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Opens the same help page for F1 as the title-bar help button does.
        /// </summary>
        private void GrowthManualForm_HelpRequested(object sender, HelpEventArgs e)
        {
            HelpLauncher.ShowHelp("Growth_Manual_Form.htm");
        }

        private void GrowthManualForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the form from entering its default click-for-help mode, so the page
            // opens directly instead.
            e.Cancel = true;
            HelpLauncher.ShowHelp("Growth_Manual_Form.htm");
        }

    }
}
