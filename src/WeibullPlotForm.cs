/*
 * Presents a fixed dialog for editing the chart settings of the WeibullAnalysis passed to the
 * constructor. On load, UpdateControls copies the analysis values into the text boxes and check
 * boxes, then enables or greys out each min/max pair according to its Automatic flag. Each
 * Automatic check box writes its flag into the analysis at once and reruns only the enable pass.
 * On OK the text fields are parsed into the analysis and checked with IsValid, then either
 * accepted by setting DialogResult or rolled back to a snapshot taken first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Calbezo.Reporting;

class WeibullPlotForm : Form
{
    #region Fields

#pragma warning disable
    private IContainer components;
#pragma warning restore
    private Label cumTimeMinLabel;
    private TextBox cumTimeMin;
    private CheckBox cumAuto;
    private Label cumTimeMaxLabel;
    private TextBox cumTimeMax;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private TextBox pdfMax;
    private Label pdfMaxLabel;
    private CheckBox pdfAuto;
    private TextBox pdfMin;
    private Label pdfMinLabel;
    private TextBox rateMax;
    private Label rateMaxLabel;
    private CheckBox rateAuto;
    private TextBox rateMin;
    private Label rateMinLabel;
    private TextBox ratePdfTimeMax;
    private Label ratePdfTimeMaxLabel;
    private CheckBox pdfRateTimeAuto;
    private TextBox ratePdfTimeMin;
    private Label ratePdfTimeMinLabel;
    private Button cancel;
    private Button ok;
    private CheckBox pdfRateShowGrid;
    private TextBox noRegions;
    private Label label8;
    /// <summary>
    /// The object being edited is held by reference, so every write made in this form changes the
    /// analysis the caller passed in.
    /// </summary>
    private WeibullAnalysis analysis;

    #endregion Fields


    /// <summary>
    /// Releases the designer container when disposing, then lets the base Form dispose its child
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended while the two group boxes are filled so that adding controls does not
    /// trigger repeated layout passes. The handlers wired near the end connect the check boxes, the
    /// OK button, Load and both help events to the methods below.
    /// </summary>
    private void InitializeComponent()
    {
        cumTimeMinLabel = new Label();
        cumTimeMin = new TextBox();
        cumAuto = new CheckBox();
        cumTimeMaxLabel = new Label();
        cumTimeMax = new TextBox();
        groupBox1 = new GroupBox();
        groupBox2 = new GroupBox();
        noRegions = new TextBox();
        label8 = new Label();
        pdfRateShowGrid = new CheckBox();
        pdfMax = new TextBox();
        pdfMaxLabel = new Label();
        pdfAuto = new CheckBox();
        pdfMin = new TextBox();
        pdfMinLabel = new Label();
        rateMax = new TextBox();
        rateMaxLabel = new Label();
        rateAuto = new CheckBox();
        rateMin = new TextBox();
        rateMinLabel = new Label();
        ratePdfTimeMax = new TextBox();
        ratePdfTimeMaxLabel = new Label();
        pdfRateTimeAuto = new CheckBox();
        ratePdfTimeMin = new TextBox();
        ratePdfTimeMinLabel = new Label();
        cancel = new Button();
        ok = new Button();
        groupBox1.SuspendLayout();
        groupBox2.SuspendLayout();
        SuspendLayout();
        cumTimeMinLabel.Location = new System.Drawing.Point(8, 37);
        cumTimeMinLabel.Name = "cumTimeMinLabel";
        cumTimeMinLabel.Size = new System.Drawing.Size(82, 13);
        cumTimeMinLabel.TabIndex = 65;
        cumTimeMinLabel.Text = "Time min:";
        cumTimeMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        cumTimeMin.Location = new System.Drawing.Point(91, 34);
        cumTimeMin.Name = "cumTimeMin";
        cumTimeMin.Size = new System.Drawing.Size(76, 20);
        cumTimeMin.TabIndex = 0;
        cumAuto.AutoSize = true;
        cumAuto.Location = new System.Drawing.Point(359, 36);
        cumAuto.Name = "cumAuto";
        cumAuto.Size = new System.Drawing.Size(73, 17);
        cumAuto.TabIndex = 2;
        cumAuto.Text = "Automatic";
        cumAuto.UseVisualStyleBackColor = true;
        cumAuto.CheckedChanged += new EventHandler(cumAuto_CheckedChanged);
        cumTimeMaxLabel.Location = new System.Drawing.Point(173, 37);
        cumTimeMaxLabel.Name = "cumTimeMaxLabel";
        cumTimeMaxLabel.Size = new System.Drawing.Size(80, 13);
        cumTimeMaxLabel.TabIndex = 67;
        cumTimeMaxLabel.Text = "Time max:";
        cumTimeMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        cumTimeMax.Location = new System.Drawing.Point(254, 34);
        cumTimeMax.Name = "cumTimeMax";
        cumTimeMax.Size = new System.Drawing.Size(76, 20);
        cumTimeMax.TabIndex = 1;
        groupBox1.Controls.Add(cumTimeMax);
        groupBox1.Controls.Add(cumTimeMaxLabel);
        groupBox1.Controls.Add(cumAuto);
        groupBox1.Controls.Add(cumTimeMin);
        groupBox1.Controls.Add(cumTimeMinLabel);
        groupBox1.Location = new System.Drawing.Point(12, 12);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(478, 78);
        groupBox1.TabIndex = 0;
        groupBox1.TabStop = false;
        groupBox1.Text = "Cumulative graph scales";
        groupBox2.Controls.Add(noRegions);
        groupBox2.Controls.Add(label8);
        groupBox2.Controls.Add(pdfRateShowGrid);
        groupBox2.Controls.Add(pdfMax);
        groupBox2.Controls.Add(pdfMaxLabel);
        groupBox2.Controls.Add(pdfAuto);
        groupBox2.Controls.Add(pdfMin);
        groupBox2.Controls.Add(pdfMinLabel);
        groupBox2.Controls.Add(rateMax);
        groupBox2.Controls.Add(rateMaxLabel);
        groupBox2.Controls.Add(rateAuto);
        groupBox2.Controls.Add(rateMin);
        groupBox2.Controls.Add(rateMinLabel);
        groupBox2.Controls.Add(ratePdfTimeMax);
        groupBox2.Controls.Add(ratePdfTimeMaxLabel);
        groupBox2.Controls.Add(pdfRateTimeAuto);
        groupBox2.Controls.Add(ratePdfTimeMin);
        groupBox2.Controls.Add(ratePdfTimeMinLabel);
        groupBox2.Location = new System.Drawing.Point(12, 104);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new System.Drawing.Size(478, 141);
        groupBox2.TabIndex = 1;
        groupBox2.TabStop = false;
        groupBox2.Text = "Failure rate and pdf graph scales";
        noRegions.Location = new System.Drawing.Point(254, 108);
        noRegions.Name = "noRegions";
        noRegions.Size = new System.Drawing.Size(76, 20);
        noRegions.TabIndex = 9;
        label8.Location = new System.Drawing.Point(11, 111);
        label8.Name = "label8";
        label8.Size = new System.Drawing.Size(242, 13);
        label8.TabIndex = 80;
        label8.Text = "Number of regions in rate graph:";
        label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
        pdfRateShowGrid.AutoSize = true;
        pdfRateShowGrid.Location = new System.Drawing.Point(359, 110);
        pdfRateShowGrid.Name = "pdfRateShowGrid";
        pdfRateShowGrid.Size = new System.Drawing.Size(73, 17);
        pdfRateShowGrid.TabIndex = 10;
        pdfRateShowGrid.Text = "Show grid";
        pdfRateShowGrid.UseVisualStyleBackColor = true;
        pdfMax.Location = new System.Drawing.Point(254, 82);
        pdfMax.Name = "pdfMax";
        pdfMax.Size = new System.Drawing.Size(76, 20);
        pdfMax.TabIndex = 7;
        pdfMaxLabel.Location = new System.Drawing.Point(170, 85);
        pdfMaxLabel.Name = "pdfMaxLabel";
        pdfMaxLabel.Size = new System.Drawing.Size(83, 13);
        pdfMaxLabel.TabIndex = 77;
        pdfMaxLabel.Text = "Pdf max:";
        pdfMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        pdfAuto.AutoSize = true;
        pdfAuto.Location = new System.Drawing.Point(359, 84);
        pdfAuto.Name = "pdfAuto";
        pdfAuto.Size = new System.Drawing.Size(73, 17);
        pdfAuto.TabIndex = 8;
        pdfAuto.Text = "Automatic";
        pdfAuto.UseVisualStyleBackColor = true;
        pdfAuto.CheckedChanged += new EventHandler(pdfAuto_CheckedChanged);
        pdfMin.Location = new System.Drawing.Point(91, 82);
        pdfMin.Name = "pdfMin";
        pdfMin.Size = new System.Drawing.Size(76, 20);
        pdfMin.TabIndex = 6;
        pdfMinLabel.Location = new System.Drawing.Point(8, 85);
        pdfMinLabel.Name = "pdfMinLabel";
        pdfMinLabel.Size = new System.Drawing.Size(82, 13);
        pdfMinLabel.TabIndex = 75;
        pdfMinLabel.Text = "Pdf min:";
        pdfMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        rateMax.Location = new System.Drawing.Point(254, 56);
        rateMax.Name = "rateMax";
        rateMax.Size = new System.Drawing.Size(76, 20);
        rateMax.TabIndex = 4;
        rateMaxLabel.Location = new System.Drawing.Point(170, 59);
        rateMaxLabel.Name = "rateMaxLabel";
        rateMaxLabel.Size = new System.Drawing.Size(83, 13);
        rateMaxLabel.TabIndex = 72;
        rateMaxLabel.Text = "Rate max:";
        rateMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        rateAuto.AutoSize = true;
        rateAuto.Location = new System.Drawing.Point(359, 58);
        rateAuto.Name = "rateAuto";
        rateAuto.Size = new System.Drawing.Size(73, 17);
        rateAuto.TabIndex = 5;
        rateAuto.Text = "Automatic";
        rateAuto.UseVisualStyleBackColor = true;
        rateAuto.CheckedChanged += new EventHandler(rateAuto_CheckedChanged);
        rateMin.Location = new System.Drawing.Point(91, 56);
        rateMin.Name = "rateMin";
        rateMin.Size = new System.Drawing.Size(76, 20);
        rateMin.TabIndex = 3;
        rateMinLabel.Location = new System.Drawing.Point(8, 59);
        rateMinLabel.Name = "rateMinLabel";
        rateMinLabel.Size = new System.Drawing.Size(82, 13);
        rateMinLabel.TabIndex = 70;
        rateMinLabel.Text = "Rate min:";
        rateMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        ratePdfTimeMax.Location = new System.Drawing.Point(254, 30);
        ratePdfTimeMax.Name = "ratePdfTimeMax";
        ratePdfTimeMax.Size = new System.Drawing.Size(76, 20);
        ratePdfTimeMax.TabIndex = 1;
        ratePdfTimeMaxLabel.Location = new System.Drawing.Point(170, 33);
        ratePdfTimeMaxLabel.Name = "ratePdfTimeMaxLabel";
        ratePdfTimeMaxLabel.Size = new System.Drawing.Size(83, 13);
        ratePdfTimeMaxLabel.TabIndex = 67;
        ratePdfTimeMaxLabel.Text = "Time max:";
        ratePdfTimeMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        pdfRateTimeAuto.AutoSize = true;
        pdfRateTimeAuto.Location = new System.Drawing.Point(359, 32);
        pdfRateTimeAuto.Name = "pdfRateTimeAuto";
        pdfRateTimeAuto.Size = new System.Drawing.Size(73, 17);
        pdfRateTimeAuto.TabIndex = 2;
        pdfRateTimeAuto.Text = "Automatic";
        pdfRateTimeAuto.UseVisualStyleBackColor = true;
        pdfRateTimeAuto.CheckedChanged += new EventHandler(pdfRateTimeAuto_CheckedChanged);
        ratePdfTimeMin.Location = new System.Drawing.Point(91, 30);
        ratePdfTimeMin.Name = "ratePdfTimeMin";
        ratePdfTimeMin.Size = new System.Drawing.Size(76, 20);
        ratePdfTimeMin.TabIndex = 0;
        ratePdfTimeMinLabel.Location = new System.Drawing.Point(8, 33);
        ratePdfTimeMinLabel.Name = "ratePdfTimeMinLabel";
        ratePdfTimeMinLabel.Size = new System.Drawing.Size(82, 13);
        ratePdfTimeMinLabel.TabIndex = 65;
        ratePdfTimeMinLabel.Text = "Time min:";
        ratePdfTimeMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        cancel.DialogResult = DialogResult.Cancel;
        cancel.Location = new System.Drawing.Point(415, 261);
        cancel.Name = "cancel";
        cancel.Size = new System.Drawing.Size(75, 23);
        cancel.TabIndex = 70;
        cancel.Text = "Cancel";
        cancel.UseVisualStyleBackColor = true;
        ok.Location = new System.Drawing.Point(334, 261);
        ok.Name = "ok";
        ok.Size = new System.Drawing.Size(75, 23);
        ok.TabIndex = 69;
        ok.Text = "OK";
        ok.UseVisualStyleBackColor = true;
        ok.Click += new EventHandler(ok_Click);
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(503, 296);
        Controls.Add(cancel);
        Controls.Add(ok);
        Controls.Add(groupBox2);
        Controls.Add(groupBox1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "WeibullPlotForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Plot Options";
        Load += new EventHandler(WeibullPlotForm_Load);
        HelpButtonClicked += new CancelEventHandler(WeibullPlotForm_HelpButtonClicked);
        HelpRequested += new HelpEventHandler(WeibullPlotForm_HelpRequested);
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ResumeLayout(false);
    }

    #region Constructor

    /// <summary>
    /// InitializeComponent runs first so the controls exist before SetFormLanguage is applied to
    /// the form.
    /// </summary>
    public WeibullPlotForm(WeibullAnalysis analysis)
    {
        InitializeComponent();
        Service.SetFormLanguage(this, false);
        this.analysis = analysis;
    }

    #endregion Constructor


    private void WeibullPlotForm_Load(object sender, EventArgs e)
    {
        // Mode 0 runs both the value-fill pass and the enable pass.
        UpdateControls(0);
    }

    /// <summary>
    /// Mode 1 copies values into the controls, mode 2 only sets the Enabled state of each min/max
    /// pair, and 0 does both, while any other value does nothing. The enable pass reads the flags
    /// from analysis rather than from the check boxes, so callers must write the flag before
    /// passing 2.
    /// </summary>
    private void UpdateControls(int mode)
    {
        if (mode == 0 || mode == 1)
        {
            // The pairing is fixed: the Show grid box shows ShowLegend, and the regions box shows
            // DecimalPlaces; ok_Click parses the fields back with the same pairing.
            pdfRateShowGrid.Checked = analysis.ShowLegend;
            // Setting Checked raises CheckedChanged when the value changes, so each Automatic
            // handler writes the same flag back and reruns the enable pass.
            cumAuto.Checked = analysis.ShowDataPoints;
            pdfRateTimeAuto.Checked = analysis.ShowGrid;
            rateAuto.Checked = analysis.ShowFitLine;
            pdfAuto.Checked = analysis.ShowConfidenceBounds;
            cumTimeMin.Text = ValueConverter.FormatNumber(analysis.ChartMinX);
            cumTimeMax.Text = ValueConverter.FormatNumber(analysis.ChartMaxX);
            ratePdfTimeMin.Text = ValueConverter.FormatNumber(analysis.ChartMinY);
            ratePdfTimeMax.Text = ValueConverter.FormatNumber(analysis.ChartMaxY);
            rateMin.Text = ValueConverter.FormatNumber(analysis.ChartOffsetX);
            rateMax.Text = ValueConverter.FormatNumber(analysis.ChartScaleX);
            pdfMin.Text = ValueConverter.FormatNumber(analysis.ChartOffsetY);
            pdfMax.Text = ValueConverter.FormatNumber(analysis.ChartScaleY);
            noRegions.Text = ValueConverter.FormatInteger(analysis.DecimalPlaces);
        }
        if (mode == 0 || mode == 2)
        {
            // A set flag greys out both text boxes and both labels of its pair, and a cleared flag
            // makes them editable again; for example, ShowDataPoints true disables cumTimeMin and
            // cumTimeMax.
            if (analysis.ShowDataPoints)
            {
                cumTimeMin.Enabled = false;
                cumTimeMax.Enabled = false;
                cumTimeMinLabel.Enabled = false;
                cumTimeMaxLabel.Enabled = false;
            }
            else
            {
                cumTimeMin.Enabled = true;
                cumTimeMax.Enabled = true;
                cumTimeMinLabel.Enabled = true;
                cumTimeMaxLabel.Enabled = true;
            }
            if (analysis.ShowGrid)
            {
                ratePdfTimeMin.Enabled = false;
                ratePdfTimeMax.Enabled = false;
                ratePdfTimeMinLabel.Enabled = false;
                ratePdfTimeMaxLabel.Enabled = false;
            }
            else
            {
                ratePdfTimeMin.Enabled = true;
                ratePdfTimeMax.Enabled = true;
                ratePdfTimeMinLabel.Enabled = true;
                ratePdfTimeMaxLabel.Enabled = true;
            }
            if (analysis.ShowFitLine)
            {
                rateMin.Enabled = false;
                rateMax.Enabled = false;
                rateMinLabel.Enabled = false;
                rateMaxLabel.Enabled = false;
            }
            else
            {
                rateMin.Enabled = true;
                rateMax.Enabled = true;
                rateMinLabel.Enabled = true;
                rateMaxLabel.Enabled = true;
            }
            if (analysis.ShowConfidenceBounds)
            {
                pdfMin.Enabled = false;
                pdfMax.Enabled = false;
                pdfMinLabel.Enabled = false;
                pdfMaxLabel.Enabled = false;
                // This return only skips the enable lines below, because the pdf pair is the last
                // pair handled.
                return;
            }
            pdfMin.Enabled = true;
            pdfMax.Enabled = true;
            pdfMinLabel.Enabled = true;
            pdfMaxLabel.Enabled = true;
        }
    }

    /// <summary>
    /// Every field is written into analysis before IsValid runs, and a rejected entry is replaced
    /// by the previous values while the dialog remains open. Unlike cancel, the ok button has no DialogResult of
    /// its own, so the form closes only when DialogResult is set here.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {
        // The snapshot holds only the ten values overwritten below; the four Automatic flags are
        // left out because their handlers have already written them.
        double oldChartMinX = analysis.ChartMinX;
        double oldChartMaxX = analysis.ChartMaxX;
        double oldChartMinY = analysis.ChartMinY;
        double oldChartMaxY = analysis.ChartMaxY;
        double oldChartOffsetX = analysis.ChartOffsetX;
        double oldChartScaleX = analysis.ChartScaleX;
        double oldChartOffsetY = analysis.ChartOffsetY;
        double oldChartScaleY = analysis.ChartScaleY;
        bool oldShowLegend = analysis.ShowLegend;
        int oldDecimalPlaces = analysis.DecimalPlaces;
        analysis.ChartMinX = ValueConverter.ParseDouble(cumTimeMin.Text);
        analysis.ChartMaxX = ValueConverter.ParseDouble(cumTimeMax.Text);
        analysis.ChartMinY = ValueConverter.ParseDouble(ratePdfTimeMin.Text);
        analysis.ChartMaxY = ValueConverter.ParseDouble(ratePdfTimeMax.Text);
        analysis.ChartOffsetX = ValueConverter.ParseDouble(rateMin.Text);
        analysis.ChartScaleX = ValueConverter.ParseDouble(rateMax.Text);
        analysis.ChartOffsetY = ValueConverter.ParseDouble(pdfMin.Text);
        analysis.ChartScaleY = ValueConverter.ParseDouble(pdfMax.Text);
        analysis.ShowLegend = pdfRateShowGrid.Checked;
        // The regions box is parsed as an integer into DecimalPlaces, while the eight other text
        // boxes are parsed as doubles.
        analysis.DecimalPlaces = ValueConverter.ParseInt(noRegions.Text);
        if (analysis.IsValid())
        {
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
        else
        {
            // Restoring the snapshot leaves analysis as it was, while the text boxes keep the
            // rejected text so the user can correct it.
            analysis.ChartMinX = oldChartMinX;
            analysis.ChartMaxX = oldChartMaxX;
            analysis.ChartMinY = oldChartMinY;
            analysis.ChartMaxY = oldChartMaxY;
            analysis.ChartOffsetX = oldChartOffsetX;
            analysis.ChartScaleX = oldChartScaleX;
            analysis.ChartOffsetY = oldChartOffsetY;
            analysis.ChartScaleY = oldChartScaleY;
            analysis.ShowLegend = oldShowLegend;
            analysis.DecimalPlaces = oldDecimalPlaces;
        }
    }

    private void cumAuto_CheckedChanged(object sender, EventArgs e)
    {
        // The flag is written before UpdateControls(2) because that pass reads it from analysis to
        // decide the cumulative time pair's state.
        analysis.ShowDataPoints = cumAuto.Checked;
        UpdateControls(2);
    }

    private void pdfRateTimeAuto_CheckedChanged(object sender, EventArgs e)
    {
        // Controls the Enabled state of the rate/pdf time pair.
        analysis.ShowGrid = pdfRateTimeAuto.Checked;
        UpdateControls(2);
    }

    private void rateAuto_CheckedChanged(object sender, EventArgs e)
    {
        // Controls the Enabled state of the rate min/max pair.
        analysis.ShowFitLine = rateAuto.Checked;
        UpdateControls(2);
    }

    private void pdfAuto_CheckedChanged(object sender, EventArgs e)
    {
        // Controls the Enabled state of the pdf min/max pair.
        analysis.ShowConfidenceBounds = pdfAuto.Checked;
        UpdateControls(2);
    }
    private void WeibullPlotForm_HelpRequested(object sender, HelpEventArgs e)
    {
        // Both F1 and the title-bar help button open this same page.
        HelpLauncher.ShowHelp("Weibull_Plot_Form.htm");
    }
    private void WeibullPlotForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Cancelling the event stops the form from entering its context-help cursor mode, so the
        // click opens the page directly.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Weibull_Plot_Form.htm");
    }
}
