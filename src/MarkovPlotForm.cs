/*
 * A fixed dialog for choosing a Markov plot style and a grid option, editing the FaultTreeModel it
 * is given. On load, RefreshControls fills both controls from the model. A style choice is written
 * to the model at once, but the grid setting only on OK. OK closes the dialog only when the
 * model's CanCheckIn returns true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class MarkovPlotForm : Form
{
    private IContainer components;
    private Label label23;
    private ComboBox markovPlotStyle;
    private CheckBox markovShowGrid;
    private Button cancel;
    private Button okButton;
    private FaultTreeModel model;
    private bool loading;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        label23 = new Label();
        markovPlotStyle = new ComboBox();
        markovShowGrid = new CheckBox();
        cancel = new Button();
        okButton = new Button();
        base.SuspendLayout();
        label23.AutoSize = true;
        label23.Location = new System.Drawing.Point(0x29, 0x1d);
        label23.Name = "label23";
        label23.Size = new System.Drawing.Size(0x34, 13);
        label23.TabIndex = 0x90;
        label23.Text = "Plot style:";
        markovPlotStyle.DropDownStyle = ComboBoxStyle.DropDownList;
        markovPlotStyle.FormattingEnabled = true;
        markovPlotStyle.Location = new System.Drawing.Point(0x29, 0x2d);
        markovPlotStyle.MaxDropDownItems = 0x10;
        markovPlotStyle.Name = "markovPlotStyle";
        markovPlotStyle.Size = new System.Drawing.Size(0x84, 0x15);
        markovPlotStyle.TabIndex = 0;
        markovPlotStyle.SelectedIndexChanged += new EventHandler(this.markovPlotStyle_SelectedIndexChanged);
        markovShowGrid.AutoSize = true;
        markovShowGrid.Location = new System.Drawing.Point(0xe1, 0x2f);
        markovShowGrid.Name = "markovShowGrid";
        markovShowGrid.Size = new System.Drawing.Size(0x49, 0x11);
        markovShowGrid.TabIndex = 1;
        markovShowGrid.Text = "Show grid";
        markovShowGrid.UseVisualStyleBackColor = true;
        cancel.DialogResult = DialogResult.Cancel;
        cancel.Location = new System.Drawing.Point(0xf6, 0x70);
        cancel.Name = "cancel";
        cancel.Size = new System.Drawing.Size(0x4b, 0x17);
        cancel.TabIndex = 3;
        cancel.Text = "Cancel";
        cancel.UseVisualStyleBackColor = true;
        okButton.Location = new System.Drawing.Point(0xa5, 0x70);
        okButton.Name = "ok";
        okButton.Size = new System.Drawing.Size(0x4b, 0x17);
        okButton.TabIndex = 2;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new System.EventHandler(this.okButton_Click);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(345, 155);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.label23);
        base.Controls.Add(this.markovPlotStyle);
        base.Controls.Add(this.markovShowGrid);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "MarkovPlotForm";
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Plot Options";
        base.Load += new EventHandler(this.MarkovPlotForm_Load);
        base.HelpButtonClicked += new CancelEventHandler(this.MarkovPlotForm_HelpButtonClicked);
        base.HelpRequested += new HelpEventHandler(this.MarkovPlotForm_HelpRequested);
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    public MarkovPlotForm(FaultTreeModel model)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = model;
    }

    private void MarkovPlotForm_Load(object sender, EventArgs e)
    {
        this.RefreshControls(0);
    }

    /// <summary>
    /// part 0 refreshes both controls, 1 only the style list, 2 only the grid checkbox.
    /// </summary>
    private void RefreshControls(int part)
    {
        // While loading is true, setting SelectedIndex below does not write back to the model
        // through the change handler.
        this.loading = true;
        if ((part == 0) || (part == 1))
        {
            this.markovPlotStyle.BeginUpdate();
            this.markovPlotStyle.Items.Clear();
            for (int i = 0; i < ChartPlotter.GetChartTypeCount2(); i++)
            {
                this.markovPlotStyle.Items.Add(ChartPlotter.GetChartTypeName((ChartPlotter.PlotKind) i));
            }
            // Item i holds the name of PlotKind i, so the kind cast to int is its list index.
            this.markovPlotStyle.SelectedIndex = (int) this.model.MarkovPlotKind;
            this.markovPlotStyle.EndUpdate();
        }
        if ((part == 0) || (part == 2))
        {
            this.markovShowGrid.Checked = this.model.FeatureEnabled;
        }
        this.loading = false;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        this.model.FeatureEnabled = this.markovShowGrid.Checked;
        // If CanCheckIn returns false the dialog stays open, with FeatureEnabled already changed.
        if (this.model.CanCheckIn())
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    private void markovPlotStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Writes nothing while loading, with no selection (-1), or when the kind already matches.
        if (!this.loading && ((this.markovPlotStyle.SelectedIndex >= 0) && (((int) this.model.MarkovPlotKind) != this.markovPlotStyle.SelectedIndex)))
        {
            this.model.MarkovPlotKind = (ChartPlotter.PlotKind) this.markovPlotStyle.SelectedIndex;
        }
    }

    private void MarkovPlotForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("Markov_Plot_Form.htm");
    }

    private void MarkovPlotForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        // Setting Cancel stops the default help-cursor mode, so the help page opens directly.
        e.Cancel = true;
        HelpLauncher.ShowHelp("Markov_Plot_Form.htm");
    }
}
