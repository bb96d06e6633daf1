/*
 * Asks the user for one value of a chosen kind (text, whole number, decimal or true/false),
 * optionally with a second text value. Each constructor records the kind, prompt and defaults.
 * Load then calls UpdateControls(0), which hides the controls the kind does not use, fills in
 * defaults and shows the min/max hint for numbers. OK parses and range-checks the input, stores it
 * in the public Result field for that kind and closes with DialogResult.OK; a number out of range
 * keeps the dialog open. Callers should read only the Result field matching the kind they asked
 * for.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class PromptForm : Form
{
	/// <summary>
	/// Chosen by which constructor is used; decides which controls are shown and which Result field
	/// okButton_Click sets.
	/// </summary>
	public enum InputKind
	{
		Text,
		Integer,
		Decimal,
		Boolean
	}

	private IContainer components;

	private Label textLabel;

	private TextBox valueTextBox;

	private Button cancel;

	private Button okButton;

	private Label minMaxLabel;

	private TextBox secondaryValueTextBox;

	private Label secondaryTextLabel;

	private RadioButton trueRadioButton;

	private RadioButton falseRadioButton;

	private InputKind inputKind;

	private string prompt;

	private string defaultText;

	private int defaultInt;

	private double defaultDouble;

	private bool defaultBool;

	private int minInt;

	private double minDouble;

	private int maxInt;

	private double maxDouble;

	/// <summary>
	/// Set only by the two-text constructor; otherwise the secondary label and box are hidden and
	/// SecondaryResultText is never assigned.
	/// </summary>
	private bool hasSecondary;

	private string secondaryPrompt;

	private string secondaryDefaultText;

	public string ResultText;

	/// <summary>
	/// ResultInt and ResultDouble are assigned before the range check, so after a rejected OK they
	/// hold the rejected value.
	/// </summary>
	public int ResultInt;

	public double ResultDouble;

	public bool ResultBool;

	public string SecondaryResultText;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.textLabel = new System.Windows.Forms.Label();
		this.valueTextBox = new System.Windows.Forms.TextBox();
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.minMaxLabel = new System.Windows.Forms.Label();
		this.secondaryValueTextBox = new System.Windows.Forms.TextBox();
		this.secondaryTextLabel = new System.Windows.Forms.Label();
		this.trueRadioButton = new System.Windows.Forms.RadioButton();
		this.falseRadioButton = new System.Windows.Forms.RadioButton();
		base.SuspendLayout();
		this.textLabel.AutoSize = true;
		this.textLabel.Location = new System.Drawing.Point(16, 13);
		this.textLabel.Name = "textLabel";
		this.textLabel.Size = new System.Drawing.Size(35, 13);
		this.textLabel.TabIndex = 0;
		this.textLabel.Text = "label1";
		this.textLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.valueTextBox.Location = new System.Drawing.Point(19, 29);
		this.valueTextBox.Name = "valueTextBox";
		this.valueTextBox.Size = new System.Drawing.Size(454, 20);
		this.valueTextBox.TabIndex = 0;
		this.cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(398, 85);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 5;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.okButton.Location = new System.Drawing.Point(317, 85);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 4;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(okButton_Click);
		this.minMaxLabel.AutoSize = true;
		this.minMaxLabel.ForeColor = System.Drawing.Color.Blue;
		this.minMaxLabel.Location = new System.Drawing.Point(16, 52);
		this.minMaxLabel.Name = "minMaxLabel";
		this.minMaxLabel.Size = new System.Drawing.Size(49, 13);
		this.minMaxLabel.TabIndex = 19;
		this.minMaxLabel.Text = "Min/Max";
		this.secondaryValueTextBox.Location = new System.Drawing.Point(19, 93);
		this.secondaryValueTextBox.Name = "secondaryValueTextBox";
		this.secondaryValueTextBox.Size = new System.Drawing.Size(454, 20);
		this.secondaryValueTextBox.TabIndex = 3;
		this.secondaryTextLabel.AutoSize = true;
		this.secondaryTextLabel.Location = new System.Drawing.Point(16, 77);
		this.secondaryTextLabel.Name = "secondaryTextLabel";
		this.secondaryTextLabel.Size = new System.Drawing.Size(35, 13);
		this.secondaryTextLabel.TabIndex = 21;
		this.secondaryTextLabel.Text = "label1";
		this.secondaryTextLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.trueRadioButton.AutoSize = true;
		this.trueRadioButton.Location = new System.Drawing.Point(20, 33);
		this.trueRadioButton.Name = "trueRadioButton";
		this.trueRadioButton.Size = new System.Drawing.Size(47, 17);
		this.trueRadioButton.TabIndex = 1;
		this.trueRadioButton.TabStop = true;
		this.trueRadioButton.Text = "True";
		this.trueRadioButton.UseVisualStyleBackColor = true;
		this.falseRadioButton.AutoSize = true;
		this.falseRadioButton.Location = new System.Drawing.Point(101, 33);
		this.falseRadioButton.Name = "falseRadioButton";
		this.falseRadioButton.Size = new System.Drawing.Size(50, 17);
		this.falseRadioButton.TabIndex = 2;
		this.falseRadioButton.TabStop = true;
		this.falseRadioButton.Text = "False";
		this.falseRadioButton.UseVisualStyleBackColor = true;
		base.AcceptButton = this.okButton;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(494, 120);
		base.Controls.Add(this.falseRadioButton);
		base.Controls.Add(this.trueRadioButton);
		base.Controls.Add(this.secondaryValueTextBox);
		base.Controls.Add(this.secondaryTextLabel);
		base.Controls.Add(this.minMaxLabel);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.valueTextBox);
		base.Controls.Add(this.textLabel);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "PromptForm";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Prompt";
		base.Load += new System.EventHandler(PromptForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(PromptForm_HelpButtonClicked);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(PromptForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public PromptForm(string promptText, string initialText, int maxLength)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		inputKind = InputKind.Text;
		prompt = promptText;
		defaultText = initialText;
		valueTextBox.MaxLength = maxLength;
		secondaryPrompt = "";
		secondaryDefaultText = "";
	}

	public PromptForm(string promptText, string initialText, int maxLength, string secondaryPromptText, string secondaryInitialText, int secondaryMaxLength)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		inputKind = InputKind.Text;
		prompt = promptText;
		defaultText = initialText;
		valueTextBox.MaxLength = maxLength;
		secondaryPrompt = secondaryPromptText;
		secondaryDefaultText = secondaryInitialText;
		secondaryValueTextBox.MaxLength = secondaryMaxLength;
		hasSecondary = true;
		// Adds 40 pixels for the second prompt and box at y 93; the OK and Cancel buttons are
		// anchored to the bottom, so they move from y 85 to y 125.
		base.Size = new System.Drawing.Size(base.Size.Width, base.Size.Height + 40);
	}

	public PromptForm(string promptText, int initialValue, int minValue, int maxValue)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		inputKind = InputKind.Integer;
		prompt = promptText;
		defaultInt = initialValue;
		minInt = minValue;
		maxInt = maxValue;
		secondaryPrompt = "";
		secondaryDefaultText = "";
	}

	public PromptForm(string promptText, double initialValue, double minValue, double maxValue)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		inputKind = InputKind.Decimal;
		prompt = promptText;
		defaultDouble = initialValue;
		minDouble = minValue;
		maxDouble = maxValue;
		secondaryPrompt = "";
		secondaryDefaultText = "";
	}

	public PromptForm(string promptText, bool initialValue)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		inputKind = InputKind.Boolean;
		prompt = promptText;
		defaultBool = initialValue;
		secondaryPrompt = "";
		secondaryDefaultText = "";
	}

	private void PromptForm_Load(object sender, EventArgs e)
	{
		UpdateControls(0);
	}

	private void UpdateControls(int part)
	{
		if (part == 0)
		{
			if (!hasSecondary)
			{
				secondaryTextLabel.Visible = false;
				secondaryValueTextBox.Visible = false;
			}
			if (inputKind == InputKind.Boolean)
			{
				// The radios sit over the text box's area (y 33 against y 29), so exactly one of
				// the two input styles is shown.
				valueTextBox.Visible = false;
			}
			else
			{
				trueRadioButton.Visible = false;
				falseRadioButton.Visible = false;
			}
		}
		if (part == 0 || part == 1)
		{
			textLabel.Text = prompt;
			if (hasSecondary)
			{
				secondaryTextLabel.Text = secondaryPrompt;
			}
			switch (inputKind)
			{
			case InputKind.Text:
				valueTextBox.Text = defaultText;
				break;
			case InputKind.Integer:
				valueTextBox.Text = defaultInt.ToString();
				break;
			case InputKind.Decimal:
				valueTextBox.Text = defaultDouble.ToString();
				break;
			case InputKind.Boolean:
				if (defaultBool)
				{
					trueRadioButton.Checked = true;
				}
				else
				{
					falseRadioButton.Checked = true;
				}
				break;
			}
			// The second value only exists for the Text kind, matching the check in
			// okButton_Click.
			if (hasSecondary && inputKind == InputKind.Text)
			{
				secondaryValueTextBox.Text = secondaryDefaultText;
			}
		}
		// Only parts 0 and 2 refresh the min/max hint.
		if (part != 0 && part != 2)
		{
			return;
		}
		if (inputKind != InputKind.Integer && inputKind != InputKind.Decimal)
		{
			minMaxLabel.Visible = false;
		}
		else
		{
			minMaxLabel.Visible = true;
		}
		if (inputKind == InputKind.Integer)
		{
			// For min 1 and max 10 this reads "[Min: 1   Max: 10]" with the two words translated.
			minMaxLabel.Text = "[" + Translator.Translate("Min") + ": " + minInt + "   " + Translator.Translate("Max") + ": " + maxInt + "]";
		}
		else if (inputKind == InputKind.Decimal)
		{
			minMaxLabel.Text = "[" + Translator.Translate("Min") + ": " + minDouble + "   " + Translator.Translate("Max") + ": " + maxDouble + "]";
		}
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		if (inputKind == InputKind.Text)
		{
			ResultText = valueTextBox.Text.Trim();
		}
		else if (inputKind == InputKind.Integer)
		{
			ResultInt = ValueConverter.ParseInt(valueTextBox.Text.Trim());
			// Returning without setting DialogResult keeps the dialog open; okButton is also the
			// AcceptButton, so Enter goes through the same check.
			if (ResultInt < minInt || ResultInt > maxInt)
			{
				return;
			}
		}
		else if (inputKind == InputKind.Decimal)
		{
			ResultDouble = ValueConverter.ParseDouble(valueTextBox.Text.Trim());
			if (ResultDouble < minDouble || ResultDouble > maxDouble)
			{
				return;
			}
		}
		else if (inputKind == InputKind.Boolean)
		{
			// UpdateControls checks one radio from the default, so a radio is always checked and
			// this reads the user's final choice.
			ResultBool = trueRadioButton.Checked;
		}
		if (inputKind == InputKind.Text && hasSecondary)
		{
			SecondaryResultText = secondaryValueTextBox.Text.Trim();
		}
		base.DialogResult = DialogResult.OK;
	}

	private void PromptForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Prompt_Form.htm");
	}

	private void PromptForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Setting Cancel stops the help-cursor mode so the page opens directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Prompt_Form.htm");
	}
}
