/*
 * A modal dialog that edits one classification entry of a fault tree model. The constructor stores
 * the model, the entry's position and the entry itself. Load then fills every control through
 * UpdateControls(0), and the font buttons later refresh only the highlight section with
 * UpdateControls(3). Font and DAL changes are written into the entry as soon as they are made,
 * while ID, description and probability are copied only when OK is pressed. OK sets DialogResult
 * only if no other entry holds the ID and the entry passes IsValid, so in any other case the
 * dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;
internal class SSAClassificationForm : Form
{
	private IContainer components = null;

	private TabControl tabControl1;

	private TabPage generalTab;

	private TextBox id;

	private Label idLabel;

	private Label descriptionLabel;

	private TextBox description;

	private Button cancel;

	private Button ok;

	private Label label1;

	private TextBox probabilityRequirement;

	private Label frequencyUnit;

	private TabPage appearanceTab;

	private Button button8;

	private Button button7;

	private Label label3;

	private Label highlightFont;

	private Label dalRequirementLabel;

	private ComboBox dal;

	private CacheEntry classification;

	private FaultTreeModel model;

	/// <summary>
	/// Position of the edited entry as FindSsaClassificationIndex numbers it, so ok_Click can tell
	/// a match on this entry from a real duplicate.
	/// </summary>
	private int index;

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
		tabControl1 = new System.Windows.Forms.TabControl();
		generalTab = new System.Windows.Forms.TabPage();
		dalRequirementLabel = new System.Windows.Forms.Label();
		dal = new System.Windows.Forms.ComboBox();
		frequencyUnit = new System.Windows.Forms.Label();
		label1 = new System.Windows.Forms.Label();
		probabilityRequirement = new System.Windows.Forms.TextBox();
		id = new System.Windows.Forms.TextBox();
		idLabel = new System.Windows.Forms.Label();
		descriptionLabel = new System.Windows.Forms.Label();
		description = new System.Windows.Forms.TextBox();
		appearanceTab = new System.Windows.Forms.TabPage();
		highlightFont = new System.Windows.Forms.Label();
		button8 = new System.Windows.Forms.Button();
		button7 = new System.Windows.Forms.Button();
		label3 = new System.Windows.Forms.Label();
		cancel = new System.Windows.Forms.Button();
		ok = new System.Windows.Forms.Button();
		tabControl1.SuspendLayout();
		generalTab.SuspendLayout();
		appearanceTab.SuspendLayout();
		base.SuspendLayout();
		tabControl1.Controls.Add(generalTab);
		tabControl1.Controls.Add(appearanceTab);
		tabControl1.Location = new System.Drawing.Point(12, 12);
		tabControl1.Name = "tabControl1";
		tabControl1.SelectedIndex = 0;
		tabControl1.Size = new System.Drawing.Size(461, 268);
		tabControl1.TabIndex = 17;
		tabControl1.TabStop = false;
		generalTab.Controls.Add(dalRequirementLabel);
		generalTab.Controls.Add(dal);
		generalTab.Controls.Add(frequencyUnit);
		generalTab.Controls.Add(label1);
		generalTab.Controls.Add(probabilityRequirement);
		generalTab.Controls.Add(id);
		generalTab.Controls.Add(idLabel);
		generalTab.Controls.Add(descriptionLabel);
		generalTab.Controls.Add(description);
		generalTab.Location = new System.Drawing.Point(4, 22);
		generalTab.Name = "generalTab";
		generalTab.Padding = new System.Windows.Forms.Padding(3);
		generalTab.Size = new System.Drawing.Size(453, 242);
		generalTab.TabIndex = 0;
		generalTab.Text = "General";
		generalTab.UseVisualStyleBackColor = true;
		dalRequirementLabel.Location = new System.Drawing.Point(9, 135);
		dalRequirementLabel.Name = "dalRequirementLabel";
		dalRequirementLabel.Size = new System.Drawing.Size(204, 13);
		dalRequirementLabel.TabIndex = 106;
		dalRequirementLabel.Text = "Development assurance level (DAL):";
		dalRequirementLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		dal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		dal.FormattingEnabled = true;
		dal.Location = new System.Drawing.Point(216, 132);
		dal.MaxDropDownItems = 16;
		dal.Name = "dal";
		dal.Size = new System.Drawing.Size(132, 21);
		dal.TabIndex = 105;
		dal.SelectedIndexChanged += new System.EventHandler(dal_SelectedIndexChanged);
		frequencyUnit.AutoSize = true;
		frequencyUnit.Location = new System.Drawing.Point(365, 109);
		frequencyUnit.Name = "frequencyUnit";
		frequencyUnit.Size = new System.Drawing.Size(26, 13);
		frequencyUnit.TabIndex = 18;
		frequencyUnit.Text = "Unit";
		label1.Location = new System.Drawing.Point(38, 109);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(175, 13);
		label1.TabIndex = 17;
		label1.Text = "Probability requirement:";
		label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		probabilityRequirement.Location = new System.Drawing.Point(216, 106);
		probabilityRequirement.Name = "probabilityRequirement";
		probabilityRequirement.Size = new System.Drawing.Size(143, 20);
		probabilityRequirement.TabIndex = 16;
		id.Location = new System.Drawing.Point(81, 28);
		id.Name = "id";
		id.Size = new System.Drawing.Size(342, 20);
		id.TabIndex = 0;
		idLabel.Location = new System.Drawing.Point(15, 31);
		idLabel.Name = "idLabel";
		idLabel.Size = new System.Drawing.Size(63, 13);
		idLabel.TabIndex = 3;
		idLabel.Text = "ID:";
		idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		descriptionLabel.Location = new System.Drawing.Point(3, 57);
		descriptionLabel.Name = "descriptionLabel";
		descriptionLabel.Size = new System.Drawing.Size(75, 13);
		descriptionLabel.TabIndex = 5;
		descriptionLabel.Text = "Description:";
		descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		description.Location = new System.Drawing.Point(81, 54);
		description.Multiline = true;
		description.Name = "description";
		description.Size = new System.Drawing.Size(342, 46);
		description.TabIndex = 2;
		appearanceTab.Controls.Add(highlightFont);
		appearanceTab.Controls.Add(button8);
		appearanceTab.Controls.Add(button7);
		appearanceTab.Controls.Add(label3);
		appearanceTab.Location = new System.Drawing.Point(4, 22);
		appearanceTab.Name = "appearanceTab";
		appearanceTab.Size = new System.Drawing.Size(453, 242);
		appearanceTab.TabIndex = 1;
		appearanceTab.Text = "Appearance";
		appearanceTab.UseVisualStyleBackColor = true;
		highlightFont.AutoSize = true;
		highlightFont.Location = new System.Drawing.Point(124, 67);
		highlightFont.Name = "highlightFont";
		highlightFont.Size = new System.Drawing.Size(35, 13);
		highlightFont.TabIndex = 55;
		highlightFont.Text = "label2";
		button8.Location = new System.Drawing.Point(235, 87);
		button8.Name = "button8";
		button8.Size = new System.Drawing.Size(105, 23);
		button8.TabIndex = 53;
		button8.Text = "Set to default";
		button8.UseVisualStyleBackColor = true;
		button8.Click += new System.EventHandler(button8_Click);
		button7.Location = new System.Drawing.Point(124, 87);
		button7.Name = "button7";
		button7.Size = new System.Drawing.Size(105, 23);
		button7.TabIndex = 52;
		button7.Text = "Change font...";
		button7.UseVisualStyleBackColor = true;
		button7.Click += new System.EventHandler(button7_Click);
		label3.Location = new System.Drawing.Point(9, 67);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(112, 13);
		label3.TabIndex = 54;
		label3.Text = "Highlight font:";
		label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cancel.Location = new System.Drawing.Point(394, 286);
		cancel.Name = "cancel";
		cancel.Size = new System.Drawing.Size(75, 23);
		cancel.TabIndex = 19;
		cancel.Text = "Cancel";
		cancel.UseVisualStyleBackColor = true;
		ok.Location = new System.Drawing.Point(313, 286);
		ok.Name = "ok";
		ok.Size = new System.Drawing.Size(75, 23);
		ok.TabIndex = 18;
		ok.Text = "OK";
		ok.UseVisualStyleBackColor = true;
		ok.Click += new System.EventHandler(ok_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(481, 315);
		base.Controls.Add(tabControl1);
		base.Controls.Add(cancel);
		base.Controls.Add(ok);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "SSAClassificationForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Classification Properties";
		HelpButtonClicked += new System.ComponentModel.CancelEventHandler(SSAClassificationForm_HelpButtonClicked);
		base.Load += new System.EventHandler(SSAClassificationForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(SSAClassificationForm_HelpRequested);
		tabControl1.ResumeLayout(false);
		generalTab.ResumeLayout(false);
		generalTab.PerformLayout();
		appearanceTab.ResumeLayout(false);
		appearanceTab.PerformLayout();
		base.ResumeLayout(false);
	}

	public SSAClassificationForm(FaultTreeModel model, int index, CacheEntry classification)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.index = index;
		this.classification = classification;
	}

	private void SSAClassificationForm_Load(object sender, EventArgs e)
	{
		UpdateControls(0);
	}

	/// <summary>
	/// The section number picks which controls to refresh: 1 is ID and description, 2 is
	/// probability and unit, 3 is the highlight font, 4 is the DAL list, and 0 is all of them plus
	/// one-time setup.
	/// </summary>
	private void UpdateControls(int section)
	{
		if (section == 0)
		{
			id.MaxLength = ProjectDataManager.DefaultWidth;
			// When the model flag is set, typed IDs are forced to upper case.
			if (model.UseCustomPalette)
			{
				id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			}
			description.MaxLength = ProjectDataManager.MaxStringLength;
			// For example, name A1 with notes "pump" gives the title "Classification Properties -
			// A1 : pump", and name A1 without notes gives "Classification Properties - A1".
			if (classification.Notes.Length > 0)
			{
				Form obj = this;
				string[] array = new string[5];
				array[0] = Text;
				array[1] = " - ";
				array[2] = classification.Name;
				array[3] = " : ";
				array[4] = classification.Notes;
				obj.Text = string.Concat(array);
			}
			else
			{
				Text = Text + " - " + classification.Name;
			}
		}
		if (section == 0 || section == 1)
		{
			id.Text = classification.Name;
			description.Text = classification.Notes;
		}
		if (section == 0 || section == 2)
		{
			probabilityRequirement.Text = ValueConverter.FormatNumber(classification.Score);
			frequencyUnit.Text = AnalysisState.RateUnitLabel(model.FrequencyUnit);
		}
		if (section == 0 || section == 3)
		{
			if (classification.Label.Length > 0)
			{
				highlightFont.Text = classification.Label + ", " + classification.Scale.ToString() + Translator.Translate("pt");
				// The preview is always drawn at 8.25 points, so the stored size shows only in the
				// text, such as "Arial, 12pt".
				Font font = new Font(classification.Label, 8.25f, (System.Drawing.FontStyle)classification.Rank);
				highlightFont.Font = font;
				highlightFont.ForeColor = ValueConverter.ColorFromArgb(classification.Index);
			}
			else
			{
				highlightFont.Text = StartupSettings.Settings.fontTreeControlDefaultName + ", " + StartupSettings.Settings.fontTreeControlDefaultSize.ToString() + Translator.Translate("pt");
				Font font2 = new Font(StartupSettings.Settings.fontTreeControlDefaultName, 8.25f, (System.Drawing.FontStyle)StartupSettings.Settings.fontTreeControlDefaultStyle);
				highlightFont.Font = font2;
				highlightFont.ForeColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlDefaultColor);
			}
		}
		// Only sections 0 and 4 fill the DAL list. Items are appended without clearing, so the
		// list is built once, from Load.
		if (section != 0 && section != 4)
		{
			return;
		}
		dal.BeginUpdate();
		for (int i = 0; i < AnalysisHelpers.GetDefaultLevelCount(); i++)
		{
			dal.Items.Add(AnalysisHelpers.GetLevelName((AnalysisHelpers.SafetyIntegrityLevel)i));
		}
		// The level's enum value is used directly as the combo index, so it must follow the order
		// in which GetLevelName entries were added from 0.
		dal.SelectedIndex = (int)classification.IntegrityLevel;
		dal.EndUpdate();
	}

	private void ok_Click(object sender, EventArgs e)
	{
		classification.Name = id.Text.Trim();
		classification.Notes = description.Text.Trim();
		classification.Score = ValueConverter.ParseDouble(probabilityRequirement.Text);
		int num = model.FindSsaClassificationIndex(classification.Name);
		// FindSsaClassificationIndex returns -1 when no entry has this ID. A match at this entry's own index
		// is allowed, so saving with an unchanged ID is not rejected as a duplicate.
		if (num != -1 && index != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
		}
		else if (classification.IsValid())
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}

	private void button7_Click(object sender, EventArgs e)
	{
		Font font;
		Color color;
		if (classification.Label.Length > 0)
		{
			// The font dialog starts from the entry's own font if it has one, otherwise from the
			// model's Second* settings.
			font = new Font(classification.Label, classification.Scale, (System.Drawing.FontStyle)classification.Rank);
			color = ValueConverter.ColorFromArgb(classification.Index);
		}
		else
		{
			font = new Font(model.SecondLabel, model.SecondWeight, (System.Drawing.FontStyle)model.SecondMin);
			color = ValueConverter.ColorFromArgb(model.SecondMax);
		}
		FontDialog fontDialog = new FontDialog();
		fontDialog.Font = font;
		fontDialog.Color = color;
		fontDialog.ShowColor = true;
		if (fontDialog.ShowDialog(this) == DialogResult.OK)
		{
			// A non-empty Label marks a custom font. The style is stored as an int and the colour
			// as an ARGB int, which UpdateControls reads back.
			classification.Label = fontDialog.Font.Name;
			classification.Scale = fontDialog.Font.Size;
			classification.Rank = (int)fontDialog.Font.Style;
			classification.Index = fontDialog.Color.ToArgb();
			UpdateControls(3);
		}
	}

	private void button8_Click(object sender, EventArgs e)
	{
		// An empty Label means the default font, so the refresh shows the startup settings' font.
		classification.Label = "";
		UpdateControls(3);
	}

	private void SSAClassificationForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Properties_SSAClassification.htm");
	}

	private void SSAClassificationForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the help button from entering context-help mode and opens the help page
		// directly instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Properties_SSAClassification.htm");
	}

	private void dal_SelectedIndexChanged(object sender, EventArgs e)
	{
		// An index of -1 (nothing selected) is ignored, and an equal value is skipped, so the
		// selection made in UpdateControls does not rewrite the entry.
		if (dal.SelectedIndex >= 0 && (int)classification.IntegrityLevel != dal.SelectedIndex)
		{
			classification.IntegrityLevel = (AnalysisHelpers.SafetyIntegrityLevel)dal.SelectedIndex;
		}
	}
}
