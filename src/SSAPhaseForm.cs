/*
 * A dialog that edits one phase record of the project. On load it sets input limits and the title,
 * then fills the fields from the record. OK writes the trimmed ID, the description and the parsed
 * duration back into the record before checking the ID is unique and the record is valid. The
 * dialog closes with OK only when both checks pass; otherwise it stays open. Both help paths open
 * the same page.
 */
using System;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class SSAPhaseForm : Form
{
  /// <summary>
  /// _editCase is the phase's index in the project; okButton_Click compares it so a record may keep
  /// its own ID.
  /// </summary>
  public SSAPhaseForm(FaultTreeModel _project, int _editCase, ReportItem _ssaPhase)
  {
    this.InitializeComponent();
    Service.SetFormLanguage((Form) this, false);
    this.project = _project;
    this.editPhase = _editCase;
    this.ssaPhase = _ssaPhase;
  }

  private void SSAPhaseForm_Load(object sender, EventArgs e)
  {
    this.DisplayData(0);
  }

  /// <summary>
  /// Stage 0 also sets length limits, upper-case entry for custom-palette projects and the title;
  /// stages 0 and 1 fill the fields; any other stage does nothing.
  /// </summary>
  private void DisplayData(int stage)
  {
    if (stage == 0)
    {
      this.idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
      if (this.project.UseCustomPalette)
        this.idTextBox.CharacterCasing = CharacterCasing.Upper;
      this.description.MaxLength = ProjectDataManager.MaxStringLength;
      // With name P1 and text Main, the title Phase Properties becomes "Phase Properties - P1 :
      // Main"; empty text gives "Phase Properties - P1".
      if (this.ssaPhase.text.Length > 0)
      {
        SSAPhaseForm b = this;
        string[] a = new string[5];
        a[0] = this.Text;
        a[1] = " - ";
        a[2] = this.ssaPhase.name;
        a[3] = " : ";
        a[4] = this.ssaPhase.text;
        b.Text = string.Concat(a);
      }
      else
        this.Text = this.Text + " - " + this.ssaPhase.name;
    }
    if (stage != 0 && stage != 1)
      return;
    this.idTextBox.Text = this.ssaPhase.name;
    this.description.Text = this.ssaPhase.text;
    this.duration.Text = ValueConverter.FormatNumber(this.ssaPhase.weight);
    this.durationUnit.Text = AnalysisState.TimeBaseLabel(this.project.DurationUnit);
  }

  private void okButton_Click(object sender, EventArgs e)
  {
    this.ssaPhase.name = this.idTextBox.Text.Trim();
    this.ssaPhase.text = this.description.Text.Trim();
    this.ssaPhase.weight = ValueConverter.ParseDouble(this.duration.Text);
    int objectIndex = this.project.FindSsaPhaseIndex(this.ssaPhase.name);
    // -1 means no phase has this ID, and a match at the edited index is the record itself.
    if (objectIndex != -1 && this.editPhase != objectIndex)
    {
      MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
      return;
    }
    if (this.ssaPhase.IsValid())
      this.DialogResult = DialogResult.OK;
  }

  private void SSAPhaseForm_HelpRequested(object sender, HelpEventArgs e)
  {
    HelpLauncher.ShowHelp("Properties_SSAPhase.htm");
  }

  private void SSAPhaseForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
  {
    // Cancelling stops the default context-help cursor so the page opens at once.
    e.Cancel = true;
    HelpLauncher.ShowHelp("Properties_SSAPhase.htm");
  }
  #region  WinForm Designer
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.tabControl1 = new TabControl();
    this.generalTab = new TabPage();
    this.durationUnit = new Label();
    this.duration = new TextBox();
    this.label126 = new Label();
    this.idTextBox = new TextBox();
    this.idLabel = new Label();
    this.descriptionLabel = new Label();
    this.description = new TextBox();
    this.cancel = new Button();
    this.okButton = new Button();
    this.tabControl1.SuspendLayout();
    this.generalTab.SuspendLayout();
    this.SuspendLayout();
    // 
    // tabControl1
    // 
    this.tabControl1.Controls.Add((Control) this.generalTab);
    this.tabControl1.Location = new System.Drawing.Point(12, 12);
    this.tabControl1.Name = "tabControl1";
    this.tabControl1.SelectedIndex = 0;
    this.tabControl1.Size = new System.Drawing.Size(461, 268);
    this.tabControl1.TabIndex = 20;
    this.tabControl1.TabStop = false;
    // 
    // generalTab
    // 
    this.generalTab.Controls.Add((Control) this.durationUnit);
    this.generalTab.Controls.Add((Control) this.duration);
    this.generalTab.Controls.Add((Control) this.label126);
    this.generalTab.Controls.Add((Control) this.idTextBox);
    this.generalTab.Controls.Add((Control) this.idLabel);
    this.generalTab.Controls.Add((Control) this.descriptionLabel);
    this.generalTab.Controls.Add((Control) this.description);
    this.generalTab.Location = new System.Drawing.Point(4, 22);
    this.generalTab.Name = "generalTab";
    this.generalTab.Padding = new System.Windows.Forms.Padding(3);
    this.generalTab.Size = new System.Drawing.Size(453, 242);
    this.generalTab.TabIndex = 0;
    this.generalTab.Text = "General";
    this.generalTab.UseVisualStyleBackColor = true;
    // 
    // durationUnit
    // 
    this.durationUnit.AutoSize = true;
    this.durationUnit.Location = new System.Drawing.Point(203, 123);
    this.durationUnit.Name = "durationUnit";
    this.durationUnit.Size = new System.Drawing.Size(26, 13);
    this.durationUnit.TabIndex = 42;
    this.durationUnit.Text = "Unit";
    // 
    // duration
    // 
    this.duration.Location = new System.Drawing.Point(81, 120);
    this.duration.Name = "duration";
    this.duration.Size = new System.Drawing.Size(118, 20);
    this.duration.TabIndex = 40;
    // 
    // label126
    // 
    this.label126.Location = new System.Drawing.Point(1, 123);
    this.label126.Name = "label126";
    this.label126.Size = new System.Drawing.Size(78, 13);
    this.label126.TabIndex = 41;
    this.label126.Text = "Duration:";
    this.label126.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // idTextBox
    // 
    this.idTextBox.Location = new System.Drawing.Point(81, 28);
    this.idTextBox.Name = "id";
    this.idTextBox.Size = new System.Drawing.Size(342, 20);
    this.idTextBox.TabIndex = 0;
    // 
    // idLabel
    // 
    this.idLabel.Location = new System.Drawing.Point(15, 31);
    this.idLabel.Name = "idLabel";
    this.idLabel.Size = new System.Drawing.Size(63, 13);
    this.idLabel.TabIndex = 3;
    this.idLabel.Text = "ID:";
    this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // descriptionLabel
    // 
    this.descriptionLabel.Location = new System.Drawing.Point(3, 57);
    this.descriptionLabel.Name = "descriptionLabel";
    this.descriptionLabel.Size = new System.Drawing.Size(75, 13);
    this.descriptionLabel.TabIndex = 5;
    this.descriptionLabel.Text = "Description:";
    this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // description
    // 
    this.description.Location = new System.Drawing.Point(81, 54);
    this.description.Multiline = true;
    this.description.Name = "description";
    this.description.Size = new System.Drawing.Size(342, 60);
    this.description.TabIndex = 2;
    // 
    // cancel
    // 
    this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.cancel.Location = new System.Drawing.Point(394, 286);
    this.cancel.Name = "cancel";
    this.cancel.Size = new System.Drawing.Size(75, 23);
    this.cancel.TabIndex = 22;
    this.cancel.Text = "Cancel";
    this.cancel.UseVisualStyleBackColor = true;
    // 
    // okButton
    // 
    this.okButton.Location = new System.Drawing.Point(313, 286);
    this.okButton.Name = "ok";
    this.okButton.Size = new System.Drawing.Size(75, 23);
    this.okButton.TabIndex = 21;
    this.okButton.Text = "OK";
    this.okButton.UseVisualStyleBackColor = true;
    this.okButton.Click += new System.EventHandler(this.okButton_Click);
    // 
    // SSAPhaseForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(481, 319);
    this.Controls.Add((Control) this.tabControl1);
    this.Controls.Add((Control) this.cancel);
    this.Controls.Add((Control) this.okButton);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.HelpButton = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "SSAPhaseForm";
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "Phase Properties";
    this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SSAPhaseForm_HelpButtonClicked);
    this.Load += new System.EventHandler(this.SSAPhaseForm_Load);
    this.HelpRequested += new HelpEventHandler(this.SSAPhaseForm_HelpRequested);
    this.tabControl1.ResumeLayout(false);
    this.generalTab.ResumeLayout(false);
    this.generalTab.PerformLayout();
    this.ResumeLayout(false);
  }
  #endregion

  private FaultTreeModel project;
  private int editPhase;
  private ReportItem ssaPhase;
  private System.ComponentModel.IContainer components;
  private TabControl tabControl1;
  private TabPage generalTab;
  private TextBox idTextBox;
  private Label idLabel;
  private Label descriptionLabel;
  private TextBox description;
  private Button cancel;
  private Button okButton;
  private TextBox duration;
  private Label label126;
  private Label durationUnit;
}
