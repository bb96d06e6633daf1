/*
 * A modal dialog edits one ReportNode's ID, description, Scale and Offset. The constructor stores
 * the model, the node's index and the node itself, and on Load, LoadData fills the text boxes from
 * the node. The OK handler writes the boxes back into the node first, then checks that the ID is
 * unique in the model. It closes with OK only if the node validates. Help requests open a fixed
 * help page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class FMSeverityForm : Form
{
	private System.ComponentModel.IContainer components;

	private Label descriptionLabel;

	private TextBox description;

	private Label idLabel;

	private TextBox id;

	private Label label1;

	private TextBox weight;

	private Label label2;

	private TextBox criticalityTarget;

	private Button cancel;

	private Button button1;

	private ReportNode severity;

	private FaultTreeModel model;

	/// <summary>
	/// Index of the edited node, compared with FindFmSeverityIndex so the node is not mistaken for
	/// a duplicate of itself.
	/// </summary>
	private int thisIndex;

	private bool isLoading;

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
		this.descriptionLabel = new Label();
		this.description = new TextBox();
		this.idLabel = new Label();
		this.id = new TextBox();
		this.label1 = new Label();
		this.weight = new TextBox();
		this.label2 = new Label();
		this.criticalityTarget = new TextBox();
		this.cancel = new Button();
		this.button1 = new Button();
		base.SuspendLayout();
		this.descriptionLabel.Location = new System.Drawing.Point(12, 56);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new Size(69, 13);
		this.descriptionLabel.TabIndex = 57;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
		this.description.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.description.Location = new System.Drawing.Point(84, 53);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new Size(367, 60);
		this.description.TabIndex = 1;
		this.idLabel.Location = new System.Drawing.Point(15, 30);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(66, 13);
		this.idLabel.TabIndex = 56;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;
		this.id.Location = new System.Drawing.Point(84, 27);
		this.id.Name = "id";
		this.id.Size = new Size(367, 20);
		this.id.TabIndex = 0;
		this.label1.Location = new System.Drawing.Point(7, 122);
		this.label1.Name = "label1";
		this.label1.Size = new Size(74, 13);
		this.label1.TabIndex = 59;
		this.label1.Text = "Weight:";
		this.label1.TextAlign = ContentAlignment.TopRight;
		this.weight.Location = new System.Drawing.Point(84, 119);
		this.weight.Name = "weight";
		this.weight.Size = new Size(91, 20);
		this.weight.TabIndex = 2;
		this.label2.Location = new System.Drawing.Point(240, 122);
		this.label2.Name = "label2";
		this.label2.Size = new Size(117, 13);
		this.label2.TabIndex = 61;
		this.label2.Text = "Criticality target:";
		this.label2.TextAlign = ContentAlignment.TopRight;
		this.criticalityTarget.Location = new System.Drawing.Point(360, 119);
		this.criticalityTarget.Name = "criticalityTarget";
		this.criticalityTarget.Size = new Size(91, 20);
		this.criticalityTarget.TabIndex = 3;
		this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(376, 195);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 5;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.button1.Location = new System.Drawing.Point(295, 195);
		this.button1.Name = "ok";
		this.button1.Size = new Size(75, 23);
		this.button1.TabIndex = 4;
		this.button1.Text = "OK";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new EventHandler(this.button1_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(463, 230);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.button1);
		base.Controls.Add(this.label2);
		base.Controls.Add(this.criticalityTarget);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.weight);
		base.Controls.Add(this.descriptionLabel);
		base.Controls.Add(this.description);
		base.Controls.Add(this.idLabel);
		base.Controls.Add(this.id);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FMSeverityForm";
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Severity Properties";
		base.Load += new System.EventHandler(this.FMSeverityForm_Load);
		base.HelpButtonClicked += new CancelEventHandler(this.FMSeverityForm_HelpButtonClicked);
		base.HelpRequested += new HelpEventHandler(this.FMSeverityForm_HelpRequested);
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public FMSeverityForm(FaultTreeModel fm, int thisIndex, ReportNode c)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = fm;
		this.thisIndex = thisIndex;
		this.severity = c;
	}

	private void FMSeverityForm_Load(object sender, EventArgs e)
	{
		this.LoadData(0);
	}

	private void LoadData(int stage)
	{
		this.isLoading = true;
		if (stage == 0)
		{
			this.id.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			if (this.severity.Description.Length > 0)
			{
				// For example, name "S1" and description "Minor" give the title "Severity
				// Properties - S1 : Minor".
				this.Text = this.Text + " - " + this.severity.Name + " : " + this.severity.Description;
			}
			else
			{
				this.Text = this.Text + " - " + this.severity.Name;
			}
			if (this.model.UseCustomPalette)
			{
				this.id.CharacterCasing = CharacterCasing.Upper;
			}
		}
		// Stage 1 reloads only the field values, skipping the limits and title, so the title
		// suffix is not appended twice.
		if (stage == 0 || stage == 1)
		{
			this.id.Text = this.severity.Name;
			this.description.Text = this.severity.Description;
			this.weight.Text = ValueConverter.FormatNumber(this.severity.Scale);
			this.criticalityTarget.Text = ValueConverter.FormatNumber(this.severity.Offset);
		}
		this.isLoading = false;
	}

	private void button1_Click(object sender, EventArgs e)
	{
		this.severity.Name = this.id.Text.Trim();
		this.severity.Description = this.description.Text.Trim();
		this.severity.Scale = ValueConverter.ParseDouble(this.weight.Text);
		this.severity.Offset = ValueConverter.ParseDouble(this.criticalityTarget.Text);
		int num = this.model.FindFmSeverityIndex(this.severity.Name);
		// -1 means no node has this ID, and a match at thisIndex is the node itself.
		if (num != -1 && this.thisIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// If IsValid fails, DialogResult stays unset and the dialog remains open.
		if (this.severity.IsValid())
		{
			this.DialogResult = DialogResult.OK;
		}
	}

	private void FMSeverityForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("FM_Severity_Form.htm");
	}

	private void FMSeverityForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the default context-help mode, and the page opens directly
		// instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("FM_Severity_Form.htm");
	}
}
