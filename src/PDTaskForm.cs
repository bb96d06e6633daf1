/*
 * Runs a fixed-size dialog that edits one PdTask inside a FaultTreeModel. The constructor stores
 * the model, the task's index and the task; Load then fills every control through
 * UpdateControls(0). The OK handler copies the text fields back into the task, rejects an ID held
 * by another task, and closes only if the task reports itself valid. The element and parent combos
 * write into the task as soon as the selection changes, not on OK. Browsing for a file also writes
 * the hyperlink at once.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
internal class PDTaskForm : Form
{
	private IContainer components;
	private Button cancel;
	private Button okButton;
	private TabControl tabControl;
	private TabPage generalTab;
	private Label label3;
	private TextBox quantity;
	private Label label1;
	private TextBox duration;
	private Label label4;
	private ComboBox elementCombo;
	private Label descriptionLabel;
	private TextBox description;
	private Label idLabel;
	private TextBox idTextBox;
	private TabPage notesTab;
	private TabControl tabControl2;
	private TabPage notes1Tab;
	private TextBox notes1;
	private TabPage notes2Tab;
	private TextBox notes2;
	private TabPage notes3Tab;
	private TextBox notes3;
	private TabPage notes4Tab;
	private TextBox notes4;
	private TabPage notes5Tab;
	private TextBox notes5;
	private TabPage notes6Tab;
	private TextBox notes6;
	private TabPage notes7Tab;
	private TextBox notes7;
	private TabPage notes8Tab;
	private TextBox notes8;
	private TabPage hyperlinkTab;
	private Button button4;
	private Button button3;
	private Label label2;
	private TextBox hyperlink;
	private Label parentLabel;
	private ComboBox parent;
	private Button button1;
	/// <summary>
	/// Object that every handler writes edits into; the hyperlink, phase and parent can change here
	/// before OK is pressed.
	/// </summary>
	private PdTask task;
	private FaultTreeModel model;
	/// <summary>
	/// Compared with FindPdTask in the OK handler so the task may keep its own ID; any value other
	/// than -1 also locks the parent combo.
	/// </summary>
	private int taskIndex;
	/// <summary>
	/// True only while UpdateControls runs, so elementCombo_SelectedIndexChanged ignores selections
	/// made by the code itself.
	/// </summary>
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
		this.cancel = new Button();
		this.okButton = new Button();
		this.tabControl = new TabControl();
		this.generalTab = new TabPage();
		this.parentLabel = new Label();
		this.parent = new ComboBox();
		this.label3 = new Label();
		this.quantity = new TextBox();
		this.label1 = new Label();
		this.duration = new TextBox();
		this.label4 = new Label();
		this.elementCombo = new ComboBox();
		this.descriptionLabel = new Label();
		this.description = new TextBox();
		this.idLabel = new Label();
		this.idTextBox = new TextBox();
		this.notesTab = new TabPage();
		this.tabControl2 = new TabControl();
		this.notes1Tab = new TabPage();
		this.notes1 = new TextBox();
		this.notes2Tab = new TabPage();
		this.notes2 = new TextBox();
		this.notes3Tab = new TabPage();
		this.notes3 = new TextBox();
		this.notes4Tab = new TabPage();
		this.notes4 = new TextBox();
		this.notes5Tab = new TabPage();
		this.notes5 = new TextBox();
		this.notes6Tab = new TabPage();
		this.notes6 = new TextBox();
		this.notes7Tab = new TabPage();
		this.notes7 = new TextBox();
		this.notes8Tab = new TabPage();
		this.notes8 = new TextBox();
		this.hyperlinkTab = new TabPage();
		this.button1 = new Button();
		this.button4 = new Button();
		this.button3 = new Button();
		this.label2 = new Label();
		this.hyperlink = new TextBox();
		this.tabControl.SuspendLayout();
		this.generalTab.SuspendLayout();
		this.notesTab.SuspendLayout();
		this.tabControl2.SuspendLayout();
		this.notes1Tab.SuspendLayout();
		this.notes2Tab.SuspendLayout();
		this.notes3Tab.SuspendLayout();
		this.notes4Tab.SuspendLayout();
		this.notes5Tab.SuspendLayout();
		this.notes6Tab.SuspendLayout();
		this.notes7Tab.SuspendLayout();
		this.notes8Tab.SuspendLayout();
		this.hyperlinkTab.SuspendLayout();
		base.SuspendLayout();
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(449, 290);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 24;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.okButton.Location = new System.Drawing.Point(368, 290);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 23;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		this.tabControl.Controls.Add(this.generalTab);
		this.tabControl.Controls.Add(this.notesTab);
		this.tabControl.Controls.Add(this.hyperlinkTab);
		this.tabControl.Location = new System.Drawing.Point(12, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(512, 268);
		this.tabControl.TabIndex = 22;
		this.tabControl.TabStop = false;
		this.generalTab.Controls.Add(this.parentLabel);
		this.generalTab.Controls.Add(this.parent);
		this.generalTab.Controls.Add(this.label3);
		this.generalTab.Controls.Add(this.quantity);
		this.generalTab.Controls.Add(this.label1);
		this.generalTab.Controls.Add(this.duration);
		this.generalTab.Controls.Add(this.label4);
		this.generalTab.Controls.Add(this.elementCombo);
		this.generalTab.Controls.Add(this.descriptionLabel);
		this.generalTab.Controls.Add(this.description);
		this.generalTab.Controls.Add(this.idLabel);
		this.generalTab.Controls.Add(this.idTextBox);
		this.generalTab.Location = new System.Drawing.Point(4, 22);
		this.generalTab.Name = "generalTab";
		this.generalTab.Padding = new Padding(3);
		this.generalTab.Size = new System.Drawing.Size(504, 242);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = "General";
		this.generalTab.UseVisualStyleBackColor = true;
		this.parentLabel.Location = new System.Drawing.Point(46, 60);
		this.parentLabel.Name = "parentLabel";
		this.parentLabel.Size = new System.Drawing.Size(60, 13);
		this.parentLabel.TabIndex = 62;
		this.parentLabel.Text = "Parent:";
		this.parentLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.parent.DropDownStyle = ComboBoxStyle.DropDownList;
		this.parent.FormattingEnabled = true;
		this.parent.Location = new System.Drawing.Point(109, 57);
		this.parent.MaxDropDownItems = 16;
		this.parent.Name = "parent";
		this.parent.Size = new System.Drawing.Size(372, 21);
		this.parent.Sorted = true;
		this.parent.TabIndex = 1;
		this.parent.SelectedIndexChanged += new System.EventHandler(this.parent_SelectedIndexChanged);
		this.label3.Location = new System.Drawing.Point(3, 205);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(103, 13);
		this.label3.TabIndex = 51;
		this.label3.Text = "Quantity:";
		this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.quantity.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.quantity.Location = new System.Drawing.Point(109, 202);
		this.quantity.Name = "quantity";
		this.quantity.Size = new System.Drawing.Size(191, 20);
		this.quantity.TabIndex = 5;
		this.label1.Location = new System.Drawing.Point(9, 179);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(97, 13);
		this.label1.TabIndex = 49;
		this.label1.Text = "Duration:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.duration.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.duration.Location = new System.Drawing.Point(109, 176);
		this.duration.Name = "duration";
		this.duration.Size = new System.Drawing.Size(191, 20);
		this.duration.TabIndex = 4;
		this.label4.Location = new System.Drawing.Point(12, 153);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(94, 13);
		this.label4.TabIndex = 47;
		this.label4.Text = "Element:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.elementCombo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.elementCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.elementCombo.FormattingEnabled = true;
		this.elementCombo.Location = new System.Drawing.Point(109, 150);
		this.elementCombo.MaxDropDownItems = 16;
		this.elementCombo.Name = "elementCombo";
		this.elementCombo.Size = new System.Drawing.Size(191, 21);
		this.elementCombo.TabIndex = 3;
		this.elementCombo.SelectedIndexChanged += new System.EventHandler(this.elementCombo_SelectedIndexChanged);
		this.descriptionLabel.Location = new System.Drawing.Point(9, 87);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(97, 13);
		this.descriptionLabel.TabIndex = 17;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.description.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.description.Location = new System.Drawing.Point(109, 84);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(372, 60);
		this.description.TabIndex = 2;
		this.idLabel.Location = new System.Drawing.Point(9, 34);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(97, 13);
		this.idLabel.TabIndex = 15;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.idTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.idTextBox.Location = new System.Drawing.Point(109, 31);
		this.idTextBox.Name = "id";
		this.idTextBox.Size = new System.Drawing.Size(372, 20);
		this.idTextBox.TabIndex = 0;
		this.notesTab.Controls.Add(this.tabControl2);
		this.notesTab.Location = new System.Drawing.Point(4, 22);
		this.notesTab.Name = "notesTab";
		this.notesTab.Padding = new Padding(3);
		this.notesTab.Size = new System.Drawing.Size(504, 242);
		this.notesTab.TabIndex = 1;
		this.notesTab.Text = "Notes";
		this.notesTab.UseVisualStyleBackColor = true;
		this.tabControl2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.tabControl2.Controls.Add(this.notes1Tab);
		this.tabControl2.Controls.Add(this.notes2Tab);
		this.tabControl2.Controls.Add(this.notes3Tab);
		this.tabControl2.Controls.Add(this.notes4Tab);
		this.tabControl2.Controls.Add(this.notes5Tab);
		this.tabControl2.Controls.Add(this.notes6Tab);
		this.tabControl2.Controls.Add(this.notes7Tab);
		this.tabControl2.Controls.Add(this.notes8Tab);
		this.tabControl2.Location = new System.Drawing.Point(14, 15);
		this.tabControl2.Multiline = true;
		this.tabControl2.Name = "tabControl2";
		this.tabControl2.SelectedIndex = 0;
		this.tabControl2.Size = new System.Drawing.Size(474, 253);
		this.tabControl2.TabIndex = 1;
		this.notes1Tab.Controls.Add(this.notes1);
		this.notes1Tab.Location = new System.Drawing.Point(4, 22);
		this.notes1Tab.Name = "notes1Tab";
		this.notes1Tab.Padding = new Padding(3);
		this.notes1Tab.Size = new System.Drawing.Size(466, 227);
		this.notes1Tab.TabIndex = 0;
		this.notes1Tab.Text = "Notes 1";
		this.notes1Tab.UseVisualStyleBackColor = true;
		this.notes1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes1.Location = new System.Drawing.Point(6, 6);
		this.notes1.Multiline = true;
		this.notes1.Name = "notes1";
		this.notes1.Size = new System.Drawing.Size(454, 215);
		this.notes1.TabIndex = 3;
		this.notes2Tab.Controls.Add(this.notes2);
		this.notes2Tab.Location = new System.Drawing.Point(4, 22);
		this.notes2Tab.Name = "notes2Tab";
		this.notes2Tab.Padding = new Padding(3);
		this.notes2Tab.Size = new System.Drawing.Size(466, 227);
		this.notes2Tab.TabIndex = 1;
		this.notes2Tab.Text = "Notes 2";
		this.notes2Tab.UseVisualStyleBackColor = true;
		this.notes2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes2.Location = new System.Drawing.Point(6, 6);
		this.notes2.Multiline = true;
		this.notes2.Name = "notes2";
		this.notes2.Size = new System.Drawing.Size(454, 215);
		this.notes2.TabIndex = 4;
		this.notes3Tab.Controls.Add(this.notes3);
		this.notes3Tab.Location = new System.Drawing.Point(4, 22);
		this.notes3Tab.Name = "notes3Tab";
		this.notes3Tab.Size = new System.Drawing.Size(466, 227);
		this.notes3Tab.TabIndex = 2;
		this.notes3Tab.Text = "Notes 3";
		this.notes3Tab.UseVisualStyleBackColor = true;
		this.notes3.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes3.Location = new System.Drawing.Point(6, 6);
		this.notes3.Multiline = true;
		this.notes3.Name = "notes3";
		this.notes3.Size = new System.Drawing.Size(454, 215);
		this.notes3.TabIndex = 4;
		this.notes4Tab.Controls.Add(this.notes4);
		this.notes4Tab.Location = new System.Drawing.Point(4, 22);
		this.notes4Tab.Name = "notes4Tab";
		this.notes4Tab.Size = new System.Drawing.Size(466, 227);
		this.notes4Tab.TabIndex = 3;
		this.notes4Tab.Text = "Notes 4";
		this.notes4Tab.UseVisualStyleBackColor = true;
		this.notes4.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes4.Location = new System.Drawing.Point(6, 6);
		this.notes4.Multiline = true;
		this.notes4.Name = "notes4";
		this.notes4.Size = new System.Drawing.Size(454, 215);
		this.notes4.TabIndex = 5;
		this.notes5Tab.Controls.Add(this.notes5);
		this.notes5Tab.Location = new System.Drawing.Point(4, 22);
		this.notes5Tab.Name = "notes5Tab";
		this.notes5Tab.Size = new System.Drawing.Size(466, 227);
		this.notes5Tab.TabIndex = 4;
		this.notes5Tab.Text = "Notes 5";
		this.notes5Tab.UseVisualStyleBackColor = true;
		this.notes5.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes5.Location = new System.Drawing.Point(6, 6);
		this.notes5.Multiline = true;
		this.notes5.Name = "notes5";
		this.notes5.Size = new System.Drawing.Size(454, 215);
		this.notes5.TabIndex = 5;
		this.notes6Tab.Controls.Add(this.notes6);
		this.notes6Tab.Location = new System.Drawing.Point(4, 22);
		this.notes6Tab.Name = "notes6Tab";
		this.notes6Tab.Size = new System.Drawing.Size(466, 227);
		this.notes6Tab.TabIndex = 5;
		this.notes6Tab.Text = "Notes 6";
		this.notes6Tab.UseVisualStyleBackColor = true;
		this.notes6.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes6.Location = new System.Drawing.Point(6, 6);
		this.notes6.Multiline = true;
		this.notes6.Name = "notes6";
		this.notes6.Size = new System.Drawing.Size(454, 215);
		this.notes6.TabIndex = 5;
		this.notes7Tab.Controls.Add(this.notes7);
		this.notes7Tab.Location = new System.Drawing.Point(4, 22);
		this.notes7Tab.Name = "notes7Tab";
		this.notes7Tab.Size = new System.Drawing.Size(466, 227);
		this.notes7Tab.TabIndex = 6;
		this.notes7Tab.Text = "Notes 7";
		this.notes7Tab.UseVisualStyleBackColor = true;
		this.notes7.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes7.Location = new System.Drawing.Point(6, 6);
		this.notes7.Multiline = true;
		this.notes7.Name = "notes7";
		this.notes7.Size = new System.Drawing.Size(454, 215);
		this.notes7.TabIndex = 5;
		this.notes8Tab.Controls.Add(this.notes8);
		this.notes8Tab.Location = new System.Drawing.Point(4, 22);
		this.notes8Tab.Name = "notes8Tab";
		this.notes8Tab.Size = new System.Drawing.Size(466, 227);
		this.notes8Tab.TabIndex = 7;
		this.notes8Tab.Text = "Notes 8";
		this.notes8Tab.UseVisualStyleBackColor = true;
		this.notes8.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.notes8.Location = new System.Drawing.Point(6, 6);
		this.notes8.Multiline = true;
		this.notes8.Name = "notes8";
		this.notes8.Size = new System.Drawing.Size(454, 215);
		this.notes8.TabIndex = 5;
		this.hyperlinkTab.Controls.Add(this.button1);
		this.hyperlinkTab.Controls.Add(this.button4);
		this.hyperlinkTab.Controls.Add(this.button3);
		this.hyperlinkTab.Controls.Add(this.label2);
		this.hyperlinkTab.Controls.Add(this.hyperlink);
		this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
		this.hyperlinkTab.Name = "hyperlinkTab";
		this.hyperlinkTab.Size = new System.Drawing.Size(504, 242);
		this.hyperlinkTab.TabIndex = 5;
		this.hyperlinkTab.Text = "Hyperlink";
		this.hyperlinkTab.UseVisualStyleBackColor = true;
		this.button1.Location = new System.Drawing.Point(97, 199);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(165, 24);
		this.button1.TabIndex = 46;
		this.button1.Text = "Activate Hyperlink...";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(this.button1_Click);
		this.button4.Location = new System.Drawing.Point(97, 140);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(165, 24);
		this.button4.TabIndex = 44;
		this.button4.Text = "Browse for web page...";
		this.button4.UseVisualStyleBackColor = true;
		this.button4.Click += new System.EventHandler(this.button4_Click);
		this.button3.Location = new System.Drawing.Point(97, 110);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(165, 24);
		this.button3.TabIndex = 43;
		this.button3.Text = "Browse for file...";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += new System.EventHandler(this.button3_Click);
		this.label2.Location = new System.Drawing.Point(5, 35);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(89, 13);
		this.label2.TabIndex = 42;
		this.label2.Text = "Hyperlink:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.hyperlink.Location = new System.Drawing.Point(97, 32);
		this.hyperlink.Multiline = true;
		this.hyperlink.Name = "hyperlink";
		this.hyperlink.Size = new System.Drawing.Size(382, 72);
		this.hyperlink.TabIndex = 41;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(534, 326);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.tabControl);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "PDTaskForm";
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Task Properties";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PDTaskForm_HelpButtonClicked);
		base.Load += new System.EventHandler(this.PDTaskForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PDTaskForm_HelpRequested);
		this.tabControl.ResumeLayout(false);
		this.generalTab.ResumeLayout(false);
		this.generalTab.PerformLayout();
		this.notesTab.ResumeLayout(false);
		this.tabControl2.ResumeLayout(false);
		this.notes1Tab.ResumeLayout(false);
		this.notes1Tab.PerformLayout();
		this.notes2Tab.ResumeLayout(false);
		this.notes2Tab.PerformLayout();
		this.notes3Tab.ResumeLayout(false);
		this.notes3Tab.PerformLayout();
		this.notes4Tab.ResumeLayout(false);
		this.notes4Tab.PerformLayout();
		this.notes5Tab.ResumeLayout(false);
		this.notes5Tab.PerformLayout();
		this.notes6Tab.ResumeLayout(false);
		this.notes6Tab.PerformLayout();
		this.notes7Tab.ResumeLayout(false);
		this.notes7Tab.PerformLayout();
		this.notes8Tab.ResumeLayout(false);
		this.notes8Tab.PerformLayout();
		this.hyperlinkTab.ResumeLayout(false);
		this.hyperlinkTab.PerformLayout();
		base.ResumeLayout(false);
	}
	/// <summary>
	/// InitializeComponent must run first so the controls exist when SetFormLanguage receives the
	/// form; the controls are only filled later, on Load.
	/// </summary>
	public PDTaskForm(FaultTreeModel model, int taskIndex, PdTask task)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.taskIndex = taskIndex;
		this.task = task;
	}
	private void PDTaskForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}
	/// <summary>
	/// section picks what is refreshed: 0 is everything plus one-time setup, 1 the general fields,
	/// 2 the hyperlink, 3 the notes, 4 the element list, 5 the parent list.
	/// </summary>
	private void UpdateControls(int section)
	{
		this.isLoading = true;
		if (section == 0)
		{
			this.idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			// The title is appended to rather than replaced, so section 0 is meant for a single
			// run; for example, Id "T1" with an empty description gives "Task Properties - T1".
			if (this.task.Description.Length > 0)
			{
				object obj = this.Text;
				this.Text = string.Concat(new object[]
				{
					obj,
					" - ",
					this.task.Id,
					" : ",
					this.task.Description
				});
			}
			else
			{
				this.Text = this.Text + " - " + this.task.Id;
			}
			if (this.model.UseCustomPalette)
			{
				this.idTextBox.CharacterCasing = CharacterCasing.Upper;
			}
		}
		if (section == 0 || section == 1)
		{
			this.idTextBox.Text = this.task.Id;
			this.description.Text = this.task.Description;
			this.duration.Text = ValueConverter.FormatNumber(this.task.Duration);
			this.quantity.Text = ValueConverter.FormatNumber(this.task.Quantity);
		}
		if (section == 0 || section == 2)
		{
			this.hyperlink.Text = this.task.Hyperlink;
		}
		if (section == 0 || section == 3)
		{
			this.notes1.Text = this.task.Notes1;
			this.notes2.Text = this.task.Notes2;
			this.notes3.Text = this.task.Notes3;
			this.notes4.Text = this.task.Notes4;
			this.notes5.Text = this.task.Notes5;
			this.notes6.Text = this.task.Notes6;
			this.notes7.Text = this.task.Notes7;
			this.notes8.Text = this.task.Notes8;
			this.notes1.MaxLength = ProjectDataManager.RowLimit;
			this.notes2.MaxLength = ProjectDataManager.RowLimit;
			this.notes3.MaxLength = ProjectDataManager.RowLimit;
			this.notes4.MaxLength = ProjectDataManager.RowLimit;
			this.notes5.MaxLength = ProjectDataManager.RowLimit;
			this.notes6.MaxLength = ProjectDataManager.RowLimit;
			this.notes7.MaxLength = ProjectDataManager.RowLimit;
			this.notes8.MaxLength = ProjectDataManager.RowLimit;
			// Tab captions come from the first eight ScriptPaths entries, so the model must supply
			// at least eight.
			this.notes1Tab.Text = this.model.ScriptPaths[0];
			this.notes2Tab.Text = this.model.ScriptPaths[1];
			this.notes3Tab.Text = this.model.ScriptPaths[2];
			this.notes4Tab.Text = this.model.ScriptPaths[3];
			this.notes5Tab.Text = this.model.ScriptPaths[4];
			this.notes6Tab.Text = this.model.ScriptPaths[5];
			this.notes7Tab.Text = this.model.ScriptPaths[6];
			this.notes8Tab.Text = this.model.ScriptPaths[7];
		}
		if (section == 0 || section == 4)
		{
			this.elementCombo.BeginUpdate();
			this.elementCombo.Items.Clear();
			for (int i = 0; i < PdTask.GetPhaseCount(); i++)
			{
				this.elementCombo.Items.Add(PdTask.GetPhaseLabel((PdTask.ComponentType)i));
			}
			// Phase is cast straight to an index, which works because the labels were added in
			// enum order from 0 to GetPhaseCount()-1.
			this.elementCombo.SelectedIndex = (int)this.task.Phase;
			this.elementCombo.EndUpdate();
		}
		if (section == 0 || section == 5)
		{
			this.parent.BeginUpdate();
			this.parent.Items.Clear();
			// The parent combo is Sorted, so item positions do not match task indices; the
			// selection is therefore found with FindStringExact by text.
			this.parent.Items.Add(ValueConverter.GetNotSetLabel());
			for (int j = 0; j < this.model.PdTaskCount(); j++)
			{
				PdTask otherTask = this.model.GetPdTask(j);
				this.parent.Items.Add(otherTask.Id);
			}
			int selectedIndex = -1;
			if (this.task.ParentIndex == -1)
			{
				selectedIndex = this.parent.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				PdTask parentTask = this.model.GetPdTask(this.task.ParentIndex);
				selectedIndex = this.parent.FindStringExact(parentTask.Id);
			}
			this.parent.SelectedIndex = selectedIndex;
			// An existing task shows its parent but cannot change it; only a new task (index -1)
			// may pick one.
			if (this.taskIndex != -1)
			{
				this.parent.Enabled = false;
				this.parentLabel.Enabled = false;
			}
			this.parent.EndUpdate();
		}
		this.isLoading = false;
	}
	private void okButton_Click(object sender, EventArgs e)
	{
		this.task.Id = this.idTextBox.Text.Trim();
		this.task.Description = this.description.Text.Trim();
		this.task.Quantity = ValueConverter.ParseDouble(this.quantity.Text);
		this.task.Duration = ValueConverter.ParseDouble(this.duration.Text);
		this.task.Notes1 = this.notes1.Text.Trim();
		this.task.Notes2 = this.notes2.Text.Trim();
		this.task.Notes3 = this.notes3.Text.Trim();
		this.task.Notes4 = this.notes4.Text.Trim();
		this.task.Notes5 = this.notes5.Text.Trim();
		this.task.Notes6 = this.notes6.Text.Trim();
		this.task.Notes7 = this.notes7.Text.Trim();
		this.task.Notes8 = this.notes8.Text.Trim();
		this.task.Hyperlink = this.hyperlink.Text.Trim();
		// Editing index 3 with an ID found at index 5 is rejected, while a match at 3 is allowed;
		// for a new task any match is rejected. The fields above are already written into the task
		// before this check.
		int num = this.model.FindPdTask(this.task.Id);
		if (num != -1 && this.taskIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// An invalid task leaves the dialog open with no message from this handler, because the OK
		// button has no DialogResult of its own.
		if (this.task.IsValid())
		{
			base.DialogResult = DialogResult.OK;
		}
	}
	private void elementCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.isLoading)
		{
			return;
		}
		// SelectedIndex is -1 when nothing is selected, and that case leaves Phase unchanged.
		if (this.elementCombo.SelectedIndex >= 0)
		{
			this.task.Phase = (PdTask.ComponentType)this.elementCombo.SelectedIndex;
		}
	}
	/// <summary>
	/// This handler has no isLoading guard, so the selection made inside UpdateControls also runs
	/// through here. The chosen text is looked up as a task ID, and the resulting index becomes
	/// ParentIndex.
	/// </summary>
	private void parent_SelectedIndexChanged(object sender, EventArgs e)
	{
		string text = "";
		if (this.parent.SelectedIndex >= 0)
		{
			text = (string)this.parent.Items[this.parent.SelectedIndex];
		}
		int num = this.model.FindPdTask(text);
		if (num != this.task.ParentIndex)
		{
			this.task.ParentIndex = num;
		}
	}
	private void button3_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		// With CheckFileExists off, a path to a file that does not exist yet is accepted.
		openFileDialog.CheckFileExists = false;
		if (openFileDialog.ShowDialog() == DialogResult.OK && this.task.Hyperlink != openFileDialog.FileName)
		{
			this.task.Hyperlink = openFileDialog.FileName;
			// Refreshing section 2 replaces whatever was typed in the hyperlink box with the
			// chosen path.
			this.UpdateControls(2);
		}
	}
	private void button4_Click(object sender, EventArgs e)
	{
		// Opens the fixed address through the shell's default handler.
		Process process = new Process();
		process.StartInfo.FileName = "http://www.toolmaker.example";
		process.Start();
	}
	private void button1_Click(object sender, EventArgs e)
	{
		// The typed hyperlink is stored in the task before launching, so it stays even if the
		// dialog is later cancelled; a failed launch is reported in a dialog.
		this.task.Hyperlink = this.hyperlink.Text.Trim();
		try
		{
			Process process = new Process();
			process.StartInfo.FileName = this.task.Hyperlink;
			process.Start();
		}
		catch (Exception e2)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), e2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
	private void PDTaskForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("PD_Task_Form.htm");
	}
	private void PDTaskForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the form from entering its help-cursor mode, so the help page
		// opens directly instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("PD_Task_Form.htm");
	}
}
