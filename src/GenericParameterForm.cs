/*
 * Edits one generic reliability parameter in a modal dialog with General, Notes and Hyperlink
 * tabs. The constructor stores the model, the parameter and its position in the model's list, and
 * the Load handler calls UpdateControls(0) to fill every control from the parameter. Values, type,
 * distribution and group are written into the parameter as the user changes them. ID, description,
 * the eight notes and the hyperlink are copied only when OK is pressed. The shared updating flag
 * stops change handlers from writing back while UpdateControls fills controls, and OK sets
 * DialogResult only once the ID is unique and the parameter reports itself valid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class GenericParameterForm : Form
{
	private IContainer components;

	private TabControl mainTabControl;

	private TabPage generalTab;

	private Label parameter2Unit;

	private Label parameter1Unit;

	private ComboBox distribution1;

	private Label parameter2Label;

	private TextBox parameter2;

	private Label parameter1Label;

	private TextBox parameter1;

	private Label label1;

	private ComboBox type;

	private Label label9;

	private ComboBox group;

	private Label descriptionLabel;

	private TextBox description;

	private Label idLabel;

	private TextBox id;

	private TabPage notesTab;

	private TabControl tabControl1;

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

	private Button button9;

	private Button button10;

	private Label label4;

	private TextBox hyperlink;

	private Button cancel;

	private Button ok;

	private Button button2;

	/// <summary>
	/// The parameter being edited; the handlers below change this object directly as the user
	/// works.
	/// </summary>
	private ReliabilityParameter parameter;

	private FaultTreeModel model;

	/// <summary>
	/// Position of the edited parameter in the model's generic parameter list, used by ok_Click so
	/// a parameter that keeps its own ID is not reported as a duplicate.
	/// </summary>
	private int parameterIndex;

	/// <summary>
	/// True while UpdateControls runs; every change handler checks it so that filling text boxes
	/// and combo boxes from code is not written back into the parameter.
	/// </summary>
	private bool updating;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the three tab pages and the OK and Cancel buttons and wires their events; Cancel
	/// closes through its DialogResult, while OK goes through ok_Click, which sets DialogResult
	/// itself.
	/// </summary>
	private void InitializeComponent()
	{
		this.mainTabControl = new System.Windows.Forms.TabControl();
		this.generalTab = new System.Windows.Forms.TabPage();
		this.parameter2Unit = new System.Windows.Forms.Label();
		this.parameter1Unit = new System.Windows.Forms.Label();
		this.distribution1 = new System.Windows.Forms.ComboBox();
		this.parameter2Label = new System.Windows.Forms.Label();
		this.parameter2 = new System.Windows.Forms.TextBox();
		this.parameter1Label = new System.Windows.Forms.Label();
		this.parameter1 = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.type = new System.Windows.Forms.ComboBox();
		this.label9 = new System.Windows.Forms.Label();
		this.group = new System.Windows.Forms.ComboBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.description = new System.Windows.Forms.TextBox();
		this.idLabel = new System.Windows.Forms.Label();
		this.id = new System.Windows.Forms.TextBox();
		this.notesTab = new System.Windows.Forms.TabPage();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.notes1Tab = new System.Windows.Forms.TabPage();
		this.notes1 = new System.Windows.Forms.TextBox();
		this.notes2Tab = new System.Windows.Forms.TabPage();
		this.notes2 = new System.Windows.Forms.TextBox();
		this.notes3Tab = new System.Windows.Forms.TabPage();
		this.notes3 = new System.Windows.Forms.TextBox();
		this.notes4Tab = new System.Windows.Forms.TabPage();
		this.notes4 = new System.Windows.Forms.TextBox();
		this.notes5Tab = new System.Windows.Forms.TabPage();
		this.notes5 = new System.Windows.Forms.TextBox();
		this.notes6Tab = new System.Windows.Forms.TabPage();
		this.notes6 = new System.Windows.Forms.TextBox();
		this.notes7Tab = new System.Windows.Forms.TabPage();
		this.notes7 = new System.Windows.Forms.TextBox();
		this.notes8Tab = new System.Windows.Forms.TabPage();
		this.notes8 = new System.Windows.Forms.TextBox();
		this.hyperlinkTab = new System.Windows.Forms.TabPage();
		this.button2 = new System.Windows.Forms.Button();
		this.button9 = new System.Windows.Forms.Button();
		this.button10 = new System.Windows.Forms.Button();
		this.label4 = new System.Windows.Forms.Label();
		this.hyperlink = new System.Windows.Forms.TextBox();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		this.mainTabControl.SuspendLayout();
		this.generalTab.SuspendLayout();
		this.notesTab.SuspendLayout();
		this.tabControl1.SuspendLayout();
		this.notes1Tab.SuspendLayout();
		this.notes2Tab.SuspendLayout();
		this.notes3Tab.SuspendLayout();
		this.notes4Tab.SuspendLayout();
		this.notes5Tab.SuspendLayout();
		this.notes6Tab.SuspendLayout();
		this.notes7Tab.SuspendLayout();
		this.notes8Tab.SuspendLayout();
		this.hyperlinkTab.SuspendLayout();
		this.SuspendLayout();
		this.mainTabControl.Controls.Add(this.generalTab);
		this.mainTabControl.Controls.Add(this.notesTab);
		this.mainTabControl.Controls.Add(this.hyperlinkTab);
		this.mainTabControl.Location = new System.Drawing.Point(12, 12);
		this.mainTabControl.Multiline = true;
		this.mainTabControl.Name = "mainTabControl";
		this.mainTabControl.SelectedIndex = 0;
		this.mainTabControl.Size = new System.Drawing.Size(527, 229);
		this.mainTabControl.TabIndex = 0;
		this.mainTabControl.TabStop = false;
		this.generalTab.Controls.Add(this.parameter2Unit);
		this.generalTab.Controls.Add(this.parameter1Unit);
		this.generalTab.Controls.Add(this.distribution1);
		this.generalTab.Controls.Add(this.parameter2Label);
		this.generalTab.Controls.Add(this.parameter2);
		this.generalTab.Controls.Add(this.parameter1Label);
		this.generalTab.Controls.Add(this.parameter1);
		this.generalTab.Controls.Add(this.label1);
		this.generalTab.Controls.Add(this.type);
		this.generalTab.Controls.Add(this.label9);
		this.generalTab.Controls.Add(this.group);
		this.generalTab.Controls.Add(this.descriptionLabel);
		this.generalTab.Controls.Add(this.description);
		this.generalTab.Controls.Add(this.idLabel);
		this.generalTab.Controls.Add(this.id);
		this.generalTab.Location = new System.Drawing.Point(4, 22);
		this.generalTab.Name = "generalTab";
		this.generalTab.Padding = new System.Windows.Forms.Padding(3);
		this.generalTab.Size = new System.Drawing.Size(519, 203);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = "General";
		this.generalTab.UseVisualStyleBackColor = true;
		this.parameter2Unit.AutoSize = true;
		this.parameter2Unit.Location = new System.Drawing.Point(298, 172);
		this.parameter2Unit.Name = "parameter2Unit";
		this.parameter2Unit.Size = new System.Drawing.Size(26, 13);
		this.parameter2Unit.TabIndex = 68;
		this.parameter2Unit.Text = "Unit";
		this.parameter1Unit.AutoSize = true;
		this.parameter1Unit.Location = new System.Drawing.Point(298, 146);
		this.parameter1Unit.Name = "parameter1Unit";
		this.parameter1Unit.Size = new System.Drawing.Size(26, 13);
		this.parameter1Unit.TabIndex = 57;
		this.parameter1Unit.Text = "Unit";
		this.distribution1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.distribution1.FormattingEnabled = true;
		this.distribution1.Location = new System.Drawing.Point(353, 169);
		this.distribution1.MaxDropDownItems = 16;
		this.distribution1.Name = "distribution1";
		this.distribution1.Size = new System.Drawing.Size(149, 21);
		this.distribution1.TabIndex = 6;
		this.distribution1.SelectedIndexChanged += new System.EventHandler(distribution1_SelectedIndexChanged);
		this.parameter2Label.Location = new System.Drawing.Point(10, 172);
		this.parameter2Label.Name = "parameter2Label";
		this.parameter2Label.Size = new System.Drawing.Size(146, 13);
		this.parameter2Label.TabIndex = 29;
		this.parameter2Label.Text = "Parameter 2:";
		this.parameter2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.parameter2.Location = new System.Drawing.Point(159, 169);
		this.parameter2.Name = "parameter2";
		this.parameter2.Size = new System.Drawing.Size(137, 20);
		this.parameter2.TabIndex = 5;
		this.parameter2.TextChanged += new System.EventHandler(parameter2_TextChanged);
		this.parameter1Label.Location = new System.Drawing.Point(10, 146);
		this.parameter1Label.Name = "parameter1Label";
		this.parameter1Label.Size = new System.Drawing.Size(146, 13);
		this.parameter1Label.TabIndex = 27;
		this.parameter1Label.Text = "Parameter 1:";
		this.parameter1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.parameter1.Location = new System.Drawing.Point(159, 143);
		this.parameter1.Name = "parameter1";
		this.parameter1.Size = new System.Drawing.Size(137, 20);
		this.parameter1.TabIndex = 4;
		this.parameter1.TextChanged += new System.EventHandler(parameter1_TextChanged);
		this.label1.Location = new System.Drawing.Point(7, 119);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(149, 13);
		this.label1.TabIndex = 25;
		this.label1.Text = "Parameter type:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.type.FormattingEnabled = true;
		this.type.Location = new System.Drawing.Point(159, 116);
		this.type.MaxDropDownItems = 16;
		this.type.Name = "type";
		this.type.Size = new System.Drawing.Size(137, 21);
		this.type.TabIndex = 3;
		this.type.SelectedIndexChanged += new System.EventHandler(type_SelectedIndexChanged);
		this.label9.Location = new System.Drawing.Point(7, 40);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(149, 13);
		this.label9.TabIndex = 23;
		this.label9.Text = "Generic data group:";
		this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.group.FormattingEnabled = true;
		this.group.Location = new System.Drawing.Point(159, 37);
		this.group.MaxDropDownItems = 16;
		this.group.Name = "group";
		this.group.Size = new System.Drawing.Size(343, 21);
		this.group.Sorted = true;
		this.group.TabIndex = 1;
		this.group.SelectedIndexChanged += new System.EventHandler(group_SelectedIndexChanged);
		this.descriptionLabel.Location = new System.Drawing.Point(4, 67);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(152, 13);
		this.descriptionLabel.TabIndex = 15;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.description.Location = new System.Drawing.Point(159, 64);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(343, 46);
		this.description.TabIndex = 2;
		this.idLabel.Location = new System.Drawing.Point(7, 14);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(149, 13);
		this.idLabel.TabIndex = 13;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.id.Location = new System.Drawing.Point(159, 11);
		this.id.Name = "id";
		this.id.Size = new System.Drawing.Size(343, 20);
		this.id.TabIndex = 0;
		this.notesTab.AutoScroll = true;
		this.notesTab.Controls.Add(this.tabControl1);
		this.notesTab.Location = new System.Drawing.Point(4, 22);
		this.notesTab.Name = "notesTab";
		this.notesTab.Size = new System.Drawing.Size(519, 203);
		this.notesTab.TabIndex = 9;
		this.notesTab.Text = "Notes";
		this.notesTab.UseVisualStyleBackColor = true;
		this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.tabControl1.Controls.Add(this.notes1Tab);
		this.tabControl1.Controls.Add(this.notes2Tab);
		this.tabControl1.Controls.Add(this.notes3Tab);
		this.tabControl1.Controls.Add(this.notes4Tab);
		this.tabControl1.Controls.Add(this.notes5Tab);
		this.tabControl1.Controls.Add(this.notes6Tab);
		this.tabControl1.Controls.Add(this.notes7Tab);
		this.tabControl1.Controls.Add(this.notes8Tab);
		this.tabControl1.Location = new System.Drawing.Point(14, 15);
		this.tabControl1.Multiline = true;
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(492, 172);
		this.tabControl1.TabIndex = 0;
		this.notes1Tab.Controls.Add(this.notes1);
		this.notes1Tab.Location = new System.Drawing.Point(4, 22);
		this.notes1Tab.Name = "notes1Tab";
		this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes1Tab.Size = new System.Drawing.Size(484, 146);
		this.notes1Tab.TabIndex = 0;
		this.notes1Tab.Text = "Notes 1";
		this.notes1Tab.UseVisualStyleBackColor = true;
		this.notes1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes1.Location = new System.Drawing.Point(6, 6);
		this.notes1.Multiline = true;
		this.notes1.Name = "notes1";
		this.notes1.Size = new System.Drawing.Size(472, 134);
		this.notes1.TabIndex = 3;
		this.notes2Tab.Controls.Add(this.notes2);
		this.notes2Tab.Location = new System.Drawing.Point(4, 22);
		this.notes2Tab.Name = "notes2Tab";
		this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes2Tab.Size = new System.Drawing.Size(484, 146);
		this.notes2Tab.TabIndex = 1;
		this.notes2Tab.Text = "Notes 2";
		this.notes2Tab.UseVisualStyleBackColor = true;
		this.notes2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes2.Location = new System.Drawing.Point(6, 6);
		this.notes2.Multiline = true;
		this.notes2.Name = "notes2";
		this.notes2.Size = new System.Drawing.Size(472, 134);
		this.notes2.TabIndex = 4;
		this.notes3Tab.Controls.Add(this.notes3);
		this.notes3Tab.Location = new System.Drawing.Point(4, 22);
		this.notes3Tab.Name = "notes3Tab";
		this.notes3Tab.Size = new System.Drawing.Size(484, 146);
		this.notes3Tab.TabIndex = 2;
		this.notes3Tab.Text = "Notes 3";
		this.notes3Tab.UseVisualStyleBackColor = true;
		this.notes3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes3.Location = new System.Drawing.Point(6, 6);
		this.notes3.Multiline = true;
		this.notes3.Name = "notes3";
		this.notes3.Size = new System.Drawing.Size(472, 134);
		this.notes3.TabIndex = 4;
		this.notes4Tab.Controls.Add(this.notes4);
		this.notes4Tab.Location = new System.Drawing.Point(4, 22);
		this.notes4Tab.Name = "notes4Tab";
		this.notes4Tab.Size = new System.Drawing.Size(484, 146);
		this.notes4Tab.TabIndex = 3;
		this.notes4Tab.Text = "Notes ";
		this.notes4Tab.UseVisualStyleBackColor = true;
		this.notes4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes4.Location = new System.Drawing.Point(6, 6);
		this.notes4.Multiline = true;
		this.notes4.Name = "notes4";
		this.notes4.Size = new System.Drawing.Size(472, 134);
		this.notes4.TabIndex = 5;
		this.notes5Tab.Controls.Add(this.notes5);
		this.notes5Tab.Location = new System.Drawing.Point(4, 22);
		this.notes5Tab.Name = "notes5Tab";
		this.notes5Tab.Size = new System.Drawing.Size(484, 146);
		this.notes5Tab.TabIndex = 4;
		this.notes5Tab.Text = "Notes 5";
		this.notes5Tab.UseVisualStyleBackColor = true;
		this.notes5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes5.Location = new System.Drawing.Point(6, 6);
		this.notes5.Multiline = true;
		this.notes5.Name = "notes5";
		this.notes5.Size = new System.Drawing.Size(472, 134);
		this.notes5.TabIndex = 5;
		this.notes6Tab.Controls.Add(this.notes6);
		this.notes6Tab.Location = new System.Drawing.Point(4, 22);
		this.notes6Tab.Name = "notes6Tab";
		this.notes6Tab.Size = new System.Drawing.Size(484, 146);
		this.notes6Tab.TabIndex = 5;
		this.notes6Tab.Text = "Notes 6";
		this.notes6Tab.UseVisualStyleBackColor = true;
		this.notes6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes6.Location = new System.Drawing.Point(6, 6);
		this.notes6.Multiline = true;
		this.notes6.Name = "notes6";
		this.notes6.Size = new System.Drawing.Size(472, 134);
		this.notes6.TabIndex = 5;
		this.notes7Tab.Controls.Add(this.notes7);
		this.notes7Tab.Location = new System.Drawing.Point(4, 22);
		this.notes7Tab.Name = "notes7Tab";
		this.notes7Tab.Size = new System.Drawing.Size(484, 146);
		this.notes7Tab.TabIndex = 6;
		this.notes7Tab.Text = "Notes 7";
		this.notes7Tab.UseVisualStyleBackColor = true;
		this.notes7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes7.Location = new System.Drawing.Point(6, 6);
		this.notes7.Multiline = true;
		this.notes7.Name = "notes7";
		this.notes7.Size = new System.Drawing.Size(472, 134);
		this.notes7.TabIndex = 5;
		this.notes8Tab.Controls.Add(this.notes8);
		this.notes8Tab.Location = new System.Drawing.Point(4, 22);
		this.notes8Tab.Name = "notes8Tab";
		this.notes8Tab.Size = new System.Drawing.Size(484, 146);
		this.notes8Tab.TabIndex = 7;
		this.notes8Tab.Text = "Notes 8";
		this.notes8Tab.UseVisualStyleBackColor = true;
		this.notes8.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.notes8.Location = new System.Drawing.Point(6, 6);
		this.notes8.Multiline = true;
		this.notes8.Name = "notes8";
		this.notes8.Size = new System.Drawing.Size(472, 134);
		this.notes8.TabIndex = 5;
		this.hyperlinkTab.Controls.Add(this.button2);
		this.hyperlinkTab.Controls.Add(this.button9);
		this.hyperlinkTab.Controls.Add(this.button10);
		this.hyperlinkTab.Controls.Add(this.label4);
		this.hyperlinkTab.Controls.Add(this.hyperlink);
		this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
		this.hyperlinkTab.Name = "hyperlinkTab";
		this.hyperlinkTab.Size = new System.Drawing.Size(519, 203);
		this.hyperlinkTab.TabIndex = 10;
		this.hyperlinkTab.Text = "Hyperlink";
		this.hyperlinkTab.UseVisualStyleBackColor = true;
		this.button2.Location = new System.Drawing.Point(112, 170);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(165, 24);
		this.button2.TabIndex = 54;
		this.button2.Text = "Activate Hyperlink...";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new System.EventHandler(button2_Click);
		this.button9.Location = new System.Drawing.Point(112, 131);
		this.button9.Name = "button9";
		this.button9.Size = new System.Drawing.Size(165, 24);
		this.button9.TabIndex = 52;
		this.button9.Text = "Browse for web page...";
		this.button9.UseVisualStyleBackColor = true;
		this.button9.Click += new System.EventHandler(button9_Click);
		this.button10.Location = new System.Drawing.Point(112, 101);
		this.button10.Name = "button10";
		this.button10.Size = new System.Drawing.Size(165, 24);
		this.button10.TabIndex = 51;
		this.button10.Text = "Browse for file...";
		this.button10.UseVisualStyleBackColor = true;
		this.button10.Click += new System.EventHandler(button10_Click);
		this.label4.Location = new System.Drawing.Point(7, 26);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(102, 13);
		this.label4.TabIndex = 50;
		this.label4.Text = "Hyperlink:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.hyperlink.Location = new System.Drawing.Point(112, 23);
		this.hyperlink.Multiline = true;
		this.hyperlink.Name = "hyperlink";
		this.hyperlink.Size = new System.Drawing.Size(375, 72);
		this.hyperlink.TabIndex = 49;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(460, 251);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 2;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Location = new System.Drawing.Point(379, 251);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 1;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new System.EventHandler(ok_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(547, 281);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.Controls.Add(this.mainTabControl);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "GenericParameterForm";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Generic Parameter Properties";
		base.Load += new System.EventHandler(GenericParameterForm_Load);
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(GenericParameterForm_HelpButtonClicked);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(GenericParameterForm_HelpRequested);
		this.mainTabControl.ResumeLayout(false);
		this.generalTab.ResumeLayout(false);
		this.generalTab.PerformLayout();
		this.notesTab.ResumeLayout(false);
		this.tabControl1.ResumeLayout(false);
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
	/// Only stores its arguments; controls are filled later by the Load handler, so they show the
	/// parameter as it is when the form opens.
	/// </summary>
	public GenericParameterForm(FaultTreeModel model, int parameterIndex, ReliabilityParameter parameter, ObjectSlot slot)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
		this.parameterIndex = parameterIndex;
		this.parameter = parameter;
	}

	private void GenericParameterForm_Load(object sender, EventArgs e)
	{
		UpdateControls(0);
	}

	/// <summary>
	/// Refreshes one section chosen by part, or every section when part is 0: 1 ID and description,
	/// 2 labels, units and row visibility, 3 notes, 4 group list, 5 type list, 6 value texts, 7
	/// distribution list, 9 enabled state, 11 hyperlink. Any other value refreshes nothing. For
	/// example UpdateControls(6) rewrites only parameter1 and parameter2 from Value and Limit.
	/// </summary>
	private void UpdateControls(int part)
	{
		// Set before any control changes and cleared at the end, so the handlers fired by the
		// assignments below ignore them.
		updating = true;
		if (part == 0)
		{
			// ID and description lengths are capped by project-wide limits; the notes boxes use
			// RowLimit further down.
			id.MaxLength = ProjectDataManager.DefaultWidth;
			description.MaxLength = ProjectDataManager.MaxStringLength;
			// The suffix is appended to the current caption, which is why it sits in the part 0
			// branch that runs once at load.
			if (parameter.Title.Length > 0)
			{
				Form schemaForm = this;
				schemaForm.Text = schemaForm.Text + " - " + parameter.Name + " : " + parameter.Title + "";
			}
			else
			{
				Form schemaForm2 = this;
				schemaForm2.Text = schemaForm2.Text + " - " + parameter.Name + "";
			}
			// When this model flag is set, typed IDs are forced to upper case.
			if (model.UseCustomPalette)
			{
				id.CharacterCasing = CharacterCasing.Upper;
			}
		}
		if (part == 0 || part == 1)
		{
			id.Text = parameter.Name;
			description.Text = parameter.Title;
		}
		if (part == 0 || part == 2)
		{
			ProjectDataManager.FindTableByKind(TableDefinition.TableKind.GenericParameters);
			// Both rows take their captions from the current measure; the second is the same
			// measure with a translated "Std" suffix.
			parameter1Label.Text = ReliabilityParameter.GetMeasureLabel(parameter.Measure) + ":";
			parameter2Label.Text = ReliabilityParameter.GetMeasureLabel(parameter.Measure) + " " + Translator.Translate("Std") + ":";
			if (parameter.Measure == ReliabilityParameter.MeasureType.FailureRate || parameter.Measure == ReliabilityParameter.MeasureType.Frequency || parameter.Measure == ReliabilityParameter.MeasureType.StandbyFailureRate)
			{
				parameter1Unit.Text = AnalysisState.RateUnitLabel(model.RateUnit);
				parameter2Unit.Text = AnalysisState.RateUnitLabel(model.RateUnit);
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.RepairRate)
			{
				parameter1Unit.Text = AnalysisState.ReliabilityRateLabel(model.RateUnit);
				parameter2Unit.Text = AnalysisState.ReliabilityRateLabel(model.RateUnit);
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.CharacteristicLifetime || parameter.Measure == ReliabilityParameter.MeasureType.TestInterval || parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToFailure || parameter.Measure == ReliabilityParameter.MeasureType.TimeAtRisk)
			{
				parameter1Unit.Text = AnalysisState.TimeBaseLabel(model.RateUnit);
				parameter2Unit.Text = AnalysisState.TimeBaseLabel(model.RateUnit);
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToRepair)
			{
				parameter1Unit.Text = AnalysisState.TimeUnitLabel(model.TimeUnit);
				parameter2Unit.Text = AnalysisState.TimeUnitLabel(model.TimeUnit);
			}
			// Unit labels are hidden when SnapToGuides is set or the measure is Unavailability;
			// the second is also hidden for TestInterval and TimeAtRisk, whose whole second row is
			// hidden below.
			if (!model.SnapToGuides && parameter.Measure != ReliabilityParameter.MeasureType.Unavailability)
			{
				parameter1Unit.Visible = true;
			}
			else
			{
				parameter1Unit.Visible = false;
			}
			if (!model.SnapToGuides && parameter.Measure != ReliabilityParameter.MeasureType.Unavailability && parameter.Measure != ReliabilityParameter.MeasureType.TestInterval && parameter.Measure != ReliabilityParameter.MeasureType.TimeAtRisk)
			{
				parameter2Unit.Visible = true;
			}
			else
			{
				parameter2Unit.Visible = false;
			}
			if (parameter.Measure == ReliabilityParameter.MeasureType.TestInterval || parameter.Measure == ReliabilityParameter.MeasureType.TimeAtRisk)
			{
				parameter2.Visible = false;
				parameter2Label.Visible = false;
				distribution1.Visible = false;
			}
			else
			{
				parameter2.Visible = true;
				parameter2Label.Visible = true;
				distribution1.Visible = true;
			}
		}
		if (part == 0 || part == 3)
		{
			notes1.Text = parameter.Caption;
			notes2.Text = parameter.Description;
			notes3.Text = parameter.Formula;
			notes4.Text = parameter.Unit;
			notes5.Text = parameter.Symbol;
			notes6.Text = parameter.Source;
			notes7.Text = parameter.Comment;
			notes8.Text = parameter.Reference;
			notes1.MaxLength = ProjectDataManager.RowLimit;
			notes2.MaxLength = ProjectDataManager.RowLimit;
			notes3.MaxLength = ProjectDataManager.RowLimit;
			notes4.MaxLength = ProjectDataManager.RowLimit;
			notes5.MaxLength = ProjectDataManager.RowLimit;
			notes6.MaxLength = ProjectDataManager.RowLimit;
			notes7.MaxLength = ProjectDataManager.RowLimit;
			notes8.MaxLength = ProjectDataManager.RowLimit;
			notes1Tab.Text = model.ExportNames[0];
			notes2Tab.Text = model.ExportNames[1];
			notes3Tab.Text = model.ExportNames[2];
			notes4Tab.Text = model.ExportNames[3];
			notes5Tab.Text = model.ExportNames[4];
			notes6Tab.Text = model.ExportNames[5];
			notes7Tab.Text = model.ExportNames[6];
			notes8Tab.Text = model.ExportNames[7];
		}
		if (part == 0 || part == 4)
		{
			group.BeginUpdate();
			group.Items.Clear();
			// The not-set entry stands for a parameter with no group (Index -1). Because the combo
			// box is sorted, item positions do not match group indices, so the selection is found
			// by exact name rather than by position.
			group.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < model.GenericDataGroupCount(); i++)
			{
				TreeEntry entry = model.GetGenericDataGroup(i);
				group.Items.Add(entry.Name);
			}
			int num = -1;
			if (parameter.Index == -1)
			{
				num = group.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				TreeEntry currentGroup = model.GetGenericDataGroup(parameter.Index);
				num = group.FindStringExact(currentGroup.Name);
			}
			// If no item matches, num stays -1 and the selection is cleared.
			group.SelectedIndex = num;
			group.EndUpdate();
		}
		if (part == 0 || part == 5)
		{
			type.BeginUpdate();
			type.Items.Clear();
			// Items are added in enum order from 0, so a combo box index casts straight to
			// MeasureType; the distribution list relies on the same ordering.
			for (int j = 0; j < ReliabilityParameter.GetTypeCount(); j++)
			{
				type.Items.Add(ReliabilityParameter.GetMeasureLabel((ReliabilityParameter.MeasureType)j));
			}
			type.SelectedIndex = (int)parameter.Measure;
			type.EndUpdate();
		}
		if (part == 0 || part == 6)
		{
			parameter1.Text = ValueConverter.FormatNumber(parameter.Value);
			parameter2.Text = ValueConverter.FormatNumber(parameter.Limit);
		}
		if (part == 0 || part == 7)
		{
			distribution1.BeginUpdate();
			distribution1.Items.Clear();
			for (int k = 0; k < ReliabilityModel.GetDistributionTypeCount(); k++)
			{
				distribution1.Items.Add(ReliabilityModel.GetDistributionTypeLabel((ReliabilityModel.DistributionType)k));
			}
			distribution1.SelectedIndex = (int)parameter.Distribution;
			distribution1.EndUpdate();
		}
		if (part == 0 || part == 9)
		{
			// When the model's SelectedIndex is 0, the second value row and the distribution are
			// greyed out but still shown.
			if (model.SelectedIndex == 0)
			{
				parameter2.Enabled = false;
				parameter2Label.Enabled = false;
				distribution1.Enabled = false;
			}
			else
			{
				parameter2.Enabled = true;
				parameter2Label.Enabled = true;
				distribution1.Enabled = true;
			}
		}
		if (part == 0 || part == 11)
		{
			hyperlink.Text = parameter.Keyword;
		}
		updating = false;
	}

	/// <summary>
	/// ID, description, notes and hyperlink are trimmed and copied into the parameter before any
	/// check, so they stay in it even when the dialog remains open.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		parameter.Name = id.Text.Trim();
		parameter.Title = description.Text.Trim();
		parameter.Caption = notes1.Text.Trim();
		parameter.Description = notes2.Text.Trim();
		parameter.Formula = notes3.Text.Trim();
		parameter.Unit = notes4.Text.Trim();
		parameter.Symbol = notes5.Text.Trim();
		parameter.Source = notes6.Text.Trim();
		parameter.Comment = notes7.Text.Trim();
		parameter.Reference = notes8.Text.Trim();
		parameter.Keyword = hyperlink.Text.Trim();
		int num = model.FindGenericParameter(parameter.Name);
		// A match at this form's own parameterIndex is the parameter itself. For example, editing
		// entry 3 without renaming finds 3 and passes, while renaming it to the ID of entry 5
		// finds 5 and shows the error.
		if (num != -1 && parameterIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else if (parameter.IsValid())
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// A new measure changes labels, units, value texts, distribution and enabled state, so those
	/// sections are refreshed after it is stored.
	/// </summary>
	private void type_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!updating)
		{
			// A negative index means no selection; the measure is then kept, but the refresh still
			// runs.
			if (type.SelectedIndex >= 0)
			{
				parameter.Measure = (ReliabilityParameter.MeasureType)type.SelectedIndex;
			}
			UpdateControls(2);
			UpdateControls(6);
			UpdateControls(7);
			UpdateControls(9);
			UpdateControls(10);
		}
	}

	private void GenericParameterForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Generic_Parameter_Form.htm");
	}

	private void GenericParameterForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the context-help mode that the title bar help button would otherwise
		// start; the help page opens directly instead.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Generic_Parameter_Form.htm");
	}

	private void group_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!updating)
		{
			// With no selection an empty name is looked up; whatever index the model returns for
			// the name becomes the parameter's group index.
			string name = "";
			if (group.SelectedIndex >= 0)
			{
				name = (string)group.Items[group.SelectedIndex];
			}
			int num = model.FindGenericDataGroup(name);
			if (num != parameter.Index)
			{
				parameter.Index = num;
			}
		}
	}

	private void parameter1_TextChanged(object sender, EventArgs e)
	{
		// Runs on every keystroke, so parameter.Value follows the box as it is typed.
		if (!updating)
		{
			parameter.Value = ValueConverter.ParseDouble(parameter1.Text);
		}
	}

	private void parameter2_TextChanged(object sender, EventArgs e)
	{
		if (!updating)
		{
			parameter.Limit = ValueConverter.ParseDouble(parameter2.Text);
		}
	}

	private void distribution1_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!updating && distribution1.SelectedIndex >= 0)
		{
			parameter.Distribution = (ReliabilityModel.DistributionType)distribution1.SelectedIndex;
		}
	}

	/// <summary>
	/// CheckFileExists is off, so the name of a file that does not exist yet is accepted. The box
	/// is refreshed from the parameter only when the choice differs, and that replaces any text
	/// typed there.
	/// </summary>
	private void button10_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		openFileDialog.CheckFileExists = false;
		if (openFileDialog.ShowDialog() == DialogResult.OK && parameter.Keyword != openFileDialog.FileName)
		{
			parameter.Keyword = openFileDialog.FileName;
			UpdateControls(11);
		}
	}

	private void button9_Click(object sender, EventArgs e)
	{
		// Opens a fixed web page through Process.Start, with the address as the file name.
		System.Diagnostics.Process process = new System.Diagnostics.Process();
		process.StartInfo.FileName = "http://www.vendor.example";
		process.Start();
	}

	private void button2_Click(object sender, EventArgs e)
	{
		// The box is copied into the parameter first, so the target opened is whatever is
		// currently typed, even before OK is pressed.
		parameter.Keyword = hyperlink.Text.Trim();
		try
		{
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			// The keyword goes to Process.Start as the file name; any exception it throws, such as
			// for a blank or unknown target, is caught and reported in a dialog.
			process.StartInfo.FileName = parameter.Keyword;
			process.Start();
		}
		catch (Exception exception)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
