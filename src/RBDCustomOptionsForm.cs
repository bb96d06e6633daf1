/*
 * A dialog that edits four calculation options of a FaultTreeModel in place: the calculation
 * method, two checkboxes stored in OptionLambda and OptionKappa, and the product terms limit. Load
 * fills the controls from the model. A change to the method combo is written back at once, while
 * the other three values are written only when OK is pressed. Set to Default copies values from a
 * newly constructed model and reloads the controls. The updating flag stops the combo handler from
 * writing while the form refills the list itself.
 */
using Calbezo;
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
internal class RBDCustomOptionsForm : Form
{
	private IContainer components;

	private Button cancel;

	private Button okButton;

	private Label label1;

	private Button button3;

	private TextBox productTermsLimit;

	private CheckBox expandModularizedSets;

	private Label productTermsLimitLabel;

	private CheckBox lowerBound;

	private ComboBox calculationMethodCombo;

	private FaultTreeModel model;

	private bool updating;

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
		this.cancel = new Button();
		this.okButton = new Button();
		this.label1 = new Label();
		this.button3 = new Button();
		this.productTermsLimit = new TextBox();
		this.expandModularizedSets = new CheckBox();
		this.productTermsLimitLabel = new Label();
		this.lowerBound = new CheckBox();
		this.calculationMethodCombo = new ComboBox();
		base.SuspendLayout();
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(229, 195);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 6;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Location = new Point(148, 195);
		this.okButton.Name = "ok";
		this.okButton.Size = new Size(75, 23);
		this.okButton.TabIndex = 5;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new EventHandler(this.okButton_Click);
		this.label1.AutoSize = true;
		this.label1.Location = new Point(70, 20);
		this.label1.Name = "label1";
		this.label1.Size = new Size(159, 13);
		this.label1.TabIndex = 87;
		this.label1.Text = "Quantitative calculation method:";
		this.button3.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.button3.Location = new Point(12, 195);
		this.button3.Name = "button3";
		this.button3.Size = new Size(108, 23);
		this.button3.TabIndex = 4;
		this.button3.Text = "Set to Default";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += new EventHandler(this.button3_Click);
		this.productTermsLimit.Location = new Point(73, 91);
		this.productTermsLimit.Name = "productTermsLimit";
		this.productTermsLimit.Size = new Size(110, 20);
		this.productTermsLimit.TabIndex = 1;
		this.expandModularizedSets.AutoSize = true;
		this.expandModularizedSets.Location = new Point(73, 155);
		this.expandModularizedSets.Name = "expandModularizedSets";
		this.expandModularizedSets.Size = new Size(143, 17);
		this.expandModularizedSets.TabIndex = 3;
		this.expandModularizedSets.Text = "Expand modularized sets";
		this.expandModularizedSets.UseVisualStyleBackColor = true;
		this.productTermsLimitLabel.AutoSize = true;
		this.productTermsLimitLabel.Location = new Point(70, 75);
		this.productTermsLimitLabel.Name = "productTermsLimitLabel";
		this.productTermsLimitLabel.Size = new Size(95, 13);
		this.productTermsLimitLabel.TabIndex = 86;
		this.productTermsLimitLabel.Text = "Product terms limit:";
		this.productTermsLimitLabel.TextAlign = ContentAlignment.TopRight;
		this.lowerBound.AutoSize = true;
		this.lowerBound.Location = new Point(73, 132);
		this.lowerBound.Name = "lowerBound";
		this.lowerBound.Size = new Size(142, 17);
		this.lowerBound.TabIndex = 2;
		this.lowerBound.Text = "Lower bound calculation";
		this.lowerBound.UseVisualStyleBackColor = true;
		this.calculationMethodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.calculationMethodCombo.FormattingEnabled = true;
		this.calculationMethodCombo.Location = new Point(73, 36);
		this.calculationMethodCombo.MaxDropDownItems = 16;
		this.calculationMethodCombo.Name = "calculationMethodCombo";
		this.calculationMethodCombo.Size = new Size(173, 21);
		this.calculationMethodCombo.TabIndex = 0;
		this.calculationMethodCombo.SelectedIndexChanged += new EventHandler(this.calculationMethodCombo_SelectedIndexChanged);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(316, 232);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.button3);
		base.Controls.Add(this.productTermsLimit);
		base.Controls.Add(this.expandModularizedSets);
		base.Controls.Add(this.productTermsLimitLabel);
		base.Controls.Add(this.lowerBound);
		base.Controls.Add(this.calculationMethodCombo);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "RBDCustomOptionsForm";
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Custom Options";
		base.Load += new EventHandler(this.RBDCustomOptionsForm_Load);
		base.HelpButtonClicked += new CancelEventHandler(this.RBDCustomOptionsForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(this.RBDCustomOptionsForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public RBDCustomOptionsForm(FaultTreeModel model)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
	}

	private void RBDCustomOptionsForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// Parts 0 (load) and 1 (after reset) both reload every control; any other value only sets and
	/// clears the flag. The combo is cleared and refilled with one label per BoundMethod index, so
	/// the model's CalculationMethod, cast to int, has to be a valid index into that list.
	/// </summary>
	private void UpdateControls(int part)
	{
		this.updating = true;
		if (part == 0 || part == 1)
		{
			this.expandModularizedSets.Checked = this.model.OptionLambda;
			this.lowerBound.Checked = this.model.OptionKappa;
			this.productTermsLimit.Text = ValueConverter.FormatInteger(this.model.OptionLimit);
			this.calculationMethodCombo.BeginUpdate();
			this.calculationMethodCombo.Items.Clear();
			for (int i = 0; i < AnalysisState.CountBoundMethods(); i++)
			{
				this.calculationMethodCombo.Items.Add(AnalysisState.BoundMethodLabel((AnalysisState.BoundMethod)i));
			}
			this.calculationMethodCombo.SelectedIndex = (int)this.model.CalculationMethod;
			this.calculationMethodCombo.EndUpdate();
		}
		this.updating = false;
	}

	/// <summary>
	/// A negative limit, for example -1, shows the validation message and returns without setting
	/// DialogResult, so the dialog stays open.
	/// </summary>
	private void okButton_Click(object sender, EventArgs e)
	{
		this.model.OptionLambda = this.expandModularizedSets.Checked;
		this.model.OptionKappa = this.lowerBound.Checked;
		this.model.OptionLimit = ValueConverter.ParseInt(this.productTermsLimit.Text);
		if (this.model.OptionLimit < 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("Number of product terms must be >= 0"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		base.DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// The index -1 that can occur after Items.Clear is skipped; every other index maps directly
	/// onto a BoundMethod value.
	/// </summary>
	private void calculationMethodCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!this.updating && this.calculationMethodCombo.SelectedIndex >= 0)
		{
			this.model.CalculationMethod = (AnalysisState.BoundMethod)this.calculationMethodCombo.SelectedIndex;
		}
	}

	/// <summary>
	/// The reset writes to the model immediately, before OK or Cancel is chosen.
	/// </summary>
	private void button3_Click(object sender, EventArgs e)
	{
		FaultTreeModel defaults = new FaultTreeModel("");
		this.model.CalculationMethod = defaults.CalculationMethod;
		this.model.OptionKappa = defaults.OptionKappa;
		this.model.OptionLimit = defaults.OptionLimit;
		this.model.OptionLambda = defaults.OptionLambda;
		this.UpdateControls(1);
	}

	private void RBDCustomOptionsForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("RBD_Custom_Options_Form.htm");
	}

	/// <summary>
	/// Cancelling the event keeps the form out of its question-mark help mode and opens the help
	/// page directly.
	/// </summary>
	private void RBDCustomOptionsForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("RBD_Custom_Options_Form.htm");
	}
}
