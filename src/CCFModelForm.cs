/*
 * Edits one CCF model record (ccfMod) in a modal dialog, using its owning FaultTreeModel (ccff)
 * for group lists, ID checks and captions. The Load handler records the starting height and row
 * spacing, and initDialog(0) copies every record field into the controls. Later handlers refresh
 * single sections by calling initDialog with a section number. Type, group, parameter and IEC
 * edits are written into ccfMod as they happen, while ID, description, notes and hyperlink are
 * copied only in ok_Click. Cancel only closes the form, so edits already written into ccfMod are
 * not undone here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

class CCFModelForm : Form
{
	private System.ComponentModel.IContainer components;

	private TabControl mainTabControl;
	private TabPage generalTab;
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
	private CheckBox iecOn;
	private Button iecButton;
	private Label parameter4Label;
	private TextBox parameter4;
	private Label parameter3Label;
	private TextBox parameter3;
	private Label parameter2Label;
	private TextBox parameter2;
	private Label parameter1Label;
	private TextBox parameter1;
	private Button button1;
	private Button dependencyButton;


    private Label label1;
    private ComboBox type;
    private Label label9;
    private ComboBox group;
    private Label descriptionLabel;
    private TextBox description;
    private Label idLabel;
    private TextBox textBox1;

	/// <summary>
	/// The record being edited, changed in place; ccff supplies group lookups, the ID uniqueness
	/// check, the notes tab captions and the palette flag.
	/// </summary>
	ComponentSpec ccfMod;
	FaultTreeModel ccff;

	/// <summary>
	/// Position of the record among the CCF models, or -1 when it has none; -1 hides the dependency
	/// button and makes any matching ID a duplicate in ok_Click.
	/// </summary>
	int objectIndex;
	/// <summary>
	/// Form height captured on Load, before any resize, and used as the height for the Beta layout.
	/// </summary>
	int sizeHeight;
	/// <summary>
	/// Vertical spacing between parameter rows; with the designer positions it is 182 - 156 = 26.
	/// </summary>
	int heightDiff;
	/// <summary>
	/// True while initDialog runs, so change handlers ignore values set by code and do not write
	/// half-loaded data back into ccfMod.
	/// </summary>
	bool isLoading;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (this.components != null)) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The parameter 3 and 4 rows sit at Y 208 and 234, below the 207-high General page. They only
	/// become reachable when initDialog grows the form, because the tab control is anchored on all
	/// sides and grows with it.
	/// </summary>
	private void InitializeComponent()
	{
		this.mainTabControl = new System.Windows.Forms.TabControl();
		this.generalTab = new System.Windows.Forms.TabPage();
		this.parameter4Label = new System.Windows.Forms.Label();
		this.parameter4 = new System.Windows.Forms.TextBox();
		this.parameter3Label = new System.Windows.Forms.Label();
		this.parameter3 = new System.Windows.Forms.TextBox();
		this.parameter2Label = new System.Windows.Forms.Label();
		this.parameter2 = new System.Windows.Forms.TextBox();
		this.parameter1Label = new System.Windows.Forms.Label();
		this.parameter1 = new System.Windows.Forms.TextBox();
		this.iecButton = new System.Windows.Forms.Button();
		this.iecOn = new System.Windows.Forms.CheckBox();
		this.label1 = new System.Windows.Forms.Label();
		this.type = new System.Windows.Forms.ComboBox();
		this.label9 = new System.Windows.Forms.Label();
		this.group = new System.Windows.Forms.ComboBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.description = new System.Windows.Forms.TextBox();
		this.idLabel = new System.Windows.Forms.Label();
		this.textBox1 = new System.Windows.Forms.TextBox();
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
		this.button1 = new System.Windows.Forms.Button();
		this.button9 = new System.Windows.Forms.Button();
		this.button10 = new System.Windows.Forms.Button();
		this.label4 = new System.Windows.Forms.Label();
		this.hyperlink = new System.Windows.Forms.TextBox();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		this.dependencyButton = new System.Windows.Forms.Button();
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
		//
		// mainTabControl
		//
		this.mainTabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.mainTabControl.Controls.Add(this.generalTab);
		this.mainTabControl.Controls.Add(this.notesTab);
		this.mainTabControl.Controls.Add(this.hyperlinkTab);
		this.mainTabControl.Location = new System.Drawing.Point(10, 9);
		this.mainTabControl.Multiline = true;
		this.mainTabControl.Name = "mainTabControl";
		this.mainTabControl.SelectedIndex = 0;
		this.mainTabControl.Size = new System.Drawing.Size(527, 233);
		this.mainTabControl.TabIndex = 18;
		this.mainTabControl.TabStop = false;
		//
		// generalTab
		//
		this.generalTab.Controls.Add(this.parameter4Label);
		this.generalTab.Controls.Add(this.parameter4);
		this.generalTab.Controls.Add(this.parameter3Label);
		this.generalTab.Controls.Add(this.parameter3);
		this.generalTab.Controls.Add(this.parameter2Label);
		this.generalTab.Controls.Add(this.parameter2);
		this.generalTab.Controls.Add(this.parameter1Label);
		this.generalTab.Controls.Add(this.parameter1);
		this.generalTab.Controls.Add(this.iecButton);
		this.generalTab.Controls.Add(this.iecOn);
		this.generalTab.Controls.Add(this.label1);
		this.generalTab.Controls.Add(this.type);
		this.generalTab.Controls.Add(this.label9);
		this.generalTab.Controls.Add(this.group);
		this.generalTab.Controls.Add(this.descriptionLabel);
		this.generalTab.Controls.Add(this.description);
		this.generalTab.Controls.Add(this.idLabel);
		this.generalTab.Controls.Add(this.textBox1);
		this.generalTab.Location = new System.Drawing.Point(4, 22);
		this.generalTab.Name = "generalTab";
		this.generalTab.Padding = new System.Windows.Forms.Padding(3);
		this.generalTab.Size = new System.Drawing.Size(519, 207);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = "General";
		this.generalTab.UseVisualStyleBackColor = true;
		//
		// parameter4Label
		//
		this.parameter4Label.Location = new System.Drawing.Point(10, 237);
		this.parameter4Label.Name = "parameter4Label";
		this.parameter4Label.Size = new System.Drawing.Size(146, 13);
		this.parameter4Label.TabIndex = 41;
		this.parameter4Label.Text = "Parameter 4:";
		this.parameter4Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// parameter4
		//
		this.parameter4.Location = new System.Drawing.Point(159, 234);
		this.parameter4.Name = "parameter4";
		this.parameter4.Size = new System.Drawing.Size(137, 20);
		this.parameter4.TabIndex = 40;
		this.parameter4.TextChanged += new System.EventHandler(parameter4_TextChanged);
		//
		// parameter3Label
		//
		this.parameter3Label.Location = new System.Drawing.Point(10, 211);
		this.parameter3Label.Name = "parameter3Label";
		this.parameter3Label.Size = new System.Drawing.Size(146, 13);
		this.parameter3Label.TabIndex = 39;
		this.parameter3Label.Text = "Parameter 3:";
		this.parameter3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// parameter3
		//
		this.parameter3.Location = new System.Drawing.Point(159, 208);
		this.parameter3.Name = "parameter3";
		this.parameter3.Size = new System.Drawing.Size(137, 20);
		this.parameter3.TabIndex = 38;
		this.parameter3.TextChanged += new System.EventHandler(parameter3_TextChanged);
		//
		// parameter2Label
		//
		this.parameter2Label.Location = new System.Drawing.Point(10, 185);
		this.parameter2Label.Name = "parameter2Label";
		this.parameter2Label.Size = new System.Drawing.Size(146, 13);
		this.parameter2Label.TabIndex = 37;
		this.parameter2Label.Text = "Parameter 2:";
		this.parameter2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// parameter2
		//
		this.parameter2.Location = new System.Drawing.Point(159, 182);
		this.parameter2.Name = "parameter2";
		this.parameter2.Size = new System.Drawing.Size(137, 20);
		this.parameter2.TabIndex = 36;
		this.parameter2.TextChanged += new System.EventHandler(parameter2_TextChanged);
		//
		// parameter1Label
		//
		this.parameter1Label.Location = new System.Drawing.Point(10, 159);
		this.parameter1Label.Name = "parameter1Label";
		this.parameter1Label.Size = new System.Drawing.Size(146, 13);
		this.parameter1Label.TabIndex = 35;
		this.parameter1Label.Text = "Parameter 1:";
		this.parameter1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// parameter1
		//
		this.parameter1.Location = new System.Drawing.Point(159, 156);
		this.parameter1.Name = "parameter1";
		this.parameter1.Size = new System.Drawing.Size(137, 20);
		this.parameter1.TabIndex = 34;
		this.parameter1.TextChanged += new System.EventHandler(parameter1_TextChanged);
		//
		// iecButton
		//
		this.iecButton.Location = new System.Drawing.Point(411, 129);
		this.iecButton.Name = "iecButton";
		this.iecButton.Size = new System.Drawing.Size(91, 23);
		this.iecButton.TabIndex = 27;
		this.iecButton.Text = "IEC settings...";
		this.iecButton.UseVisualStyleBackColor = true;
		this.iecButton.Click += new System.EventHandler(iecButton_Click);
		//
		// iecOn
		//
		this.iecOn.AutoSize = true;
		this.iecOn.Location = new System.Drawing.Point(291, 133);
		this.iecOn.Name = "iecOn";
		this.iecOn.Size = new System.Drawing.Size(103, 17);
		this.iecOn.TabIndex = 26;
		this.iecOn.Text = "Apply IEC model";
		this.iecOn.UseVisualStyleBackColor = true;
		this.iecOn.CheckedChanged += new System.EventHandler(iecOn_CheckedChanged);
		//
		// label1
		//
		this.label1.Location = new System.Drawing.Point(7, 132);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(149, 13);
		this.label1.TabIndex = 25;
		this.label1.Text = "CCF model type:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// type
		//
		this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.type.FormattingEnabled = true;
		this.type.Location = new System.Drawing.Point(159, 129);
		this.type.MaxDropDownItems = 16;
		this.type.Name = "type";
		this.type.Size = new System.Drawing.Size(114, 21);
		this.type.TabIndex = 24;
		this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
		//
		// label9
		//
		this.label9.Location = new System.Drawing.Point(7, 53);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(149, 13);
		this.label9.TabIndex = 23;
		this.label9.Text = "CCF model group:";
		this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// group
		//
		this.group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.group.FormattingEnabled = true;
		this.group.Location = new System.Drawing.Point(159, 50);
		this.group.MaxDropDownItems = 16;
		this.group.Name = "group";
		this.group.Size = new System.Drawing.Size(343, 21);
		this.group.Sorted = true;
		this.group.TabIndex = 1;
		this.group.SelectedIndexChanged += new System.EventHandler(this.group_SelectedIndexChanged);
		//
		// descriptionLabel
		//
		this.descriptionLabel.Location = new System.Drawing.Point(4, 80);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(152, 13);
		this.descriptionLabel.TabIndex = 15;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// description
		//
		this.description.Location = new System.Drawing.Point(159, 77);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(343, 46);
		this.description.TabIndex = 2;
		//
		// idLabel
		//
		this.idLabel.Location = new System.Drawing.Point(7, 27);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(149, 13);
		this.idLabel.TabIndex = 13;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// textBox1
		//
		this.textBox1.Location = new System.Drawing.Point(159, 24);
		this.textBox1.Name = "id";
		this.textBox1.Size = new System.Drawing.Size(343, 20);
		this.textBox1.TabIndex = 0;
		//
		// notesTab
		//
		this.notesTab.AutoScroll = true;
		this.notesTab.Controls.Add(this.tabControl1);
		this.notesTab.Location = new System.Drawing.Point(4, 22);
		this.notesTab.Name = "notesTab";
		this.notesTab.Size = new System.Drawing.Size(519, 207);
		this.notesTab.TabIndex = 9;
		this.notesTab.Text = "Notes";
		this.notesTab.UseVisualStyleBackColor = true;
		//
		// tabControl1
		//
		this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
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
		this.tabControl1.Size = new System.Drawing.Size(492, 176);
		this.tabControl1.TabIndex = 0;
		//
		// notes1Tab
		//
		this.notes1Tab.Controls.Add(this.notes1);
		this.notes1Tab.Location = new System.Drawing.Point(4, 22);
		this.notes1Tab.Name = "notes1Tab";
		this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes1Tab.Size = new System.Drawing.Size(484, 150);
		this.notes1Tab.TabIndex = 0;
		this.notes1Tab.Text = "Notes 1";
		this.notes1Tab.UseVisualStyleBackColor = true;
		//
		// notes1
		//
		this.notes1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes1.Location = new System.Drawing.Point(6, 6);
		this.notes1.Multiline = true;
		this.notes1.Name = "notes1";
		this.notes1.Size = new System.Drawing.Size(472, 138);
		this.notes1.TabIndex = 3;
		//
		// notes2Tab
		//
		this.notes2Tab.Controls.Add(this.notes2);
		this.notes2Tab.Location = new System.Drawing.Point(4, 22);
		this.notes2Tab.Name = "notes2Tab";
		this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes2Tab.Size = new System.Drawing.Size(484, 150);
		this.notes2Tab.TabIndex = 1;
		this.notes2Tab.Text = "Notes 2";
		this.notes2Tab.UseVisualStyleBackColor = true;
		//
		// notes2
		//
		this.notes2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes2.Location = new System.Drawing.Point(6, 6);
		this.notes2.Multiline = true;
		this.notes2.Name = "notes2";
		this.notes2.Size = new System.Drawing.Size(472, 126);
		this.notes2.TabIndex = 4;
		//
		// notes3Tab
		//
		this.notes3Tab.Controls.Add(this.notes3);
		this.notes3Tab.Location = new System.Drawing.Point(4, 22);
		this.notes3Tab.Name = "notes3Tab";
		this.notes3Tab.Size = new System.Drawing.Size(484, 150);
		this.notes3Tab.TabIndex = 2;
		this.notes3Tab.Text = "Notes 3";
		this.notes3Tab.UseVisualStyleBackColor = true;
		//
		// notes3
		//
		this.notes3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes3.Location = new System.Drawing.Point(6, 6);
		this.notes3.Multiline = true;
		this.notes3.Name = "notes3";
		this.notes3.Size = new System.Drawing.Size(472, 126);
		this.notes3.TabIndex = 4;
		//
		// notes4Tab
		//
		this.notes4Tab.Controls.Add(this.notes4);
		this.notes4Tab.Location = new System.Drawing.Point(4, 22);
		this.notes4Tab.Name = "notes4Tab";
		this.notes4Tab.Size = new System.Drawing.Size(484, 150);
		this.notes4Tab.TabIndex = 3;
		this.notes4Tab.Text = "Notes ";
		this.notes4Tab.UseVisualStyleBackColor = true;
		//
		// notes4
		//
		this.notes4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes4.Location = new System.Drawing.Point(6, 6);
		this.notes4.Multiline = true;
		this.notes4.Name = "notes4";
		this.notes4.Size = new System.Drawing.Size(472, 126);
		this.notes4.TabIndex = 5;
		//
		// notes5Tab
		//
		this.notes5Tab.Controls.Add(this.notes5);
		this.notes5Tab.Location = new System.Drawing.Point(4, 22);
		this.notes5Tab.Name = "notes5Tab";
		this.notes5Tab.Size = new System.Drawing.Size(484, 150);
		this.notes5Tab.TabIndex = 4;
		this.notes5Tab.Text = "Notes 5";
		this.notes5Tab.UseVisualStyleBackColor = true;
		//
		// notes5
		//
		this.notes5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes5.Location = new System.Drawing.Point(6, 6);
		this.notes5.Multiline = true;
		this.notes5.Name = "notes5";
		this.notes5.Size = new System.Drawing.Size(472, 126);
		this.notes5.TabIndex = 5;
		//
		// notes6Tab
		//
		this.notes6Tab.Controls.Add(this.notes6);
		this.notes6Tab.Location = new System.Drawing.Point(4, 22);
		this.notes6Tab.Name = "notes6Tab";
		this.notes6Tab.Size = new System.Drawing.Size(484, 150);
		this.notes6Tab.TabIndex = 5;
		this.notes6Tab.Text = "Notes 6";
		this.notes6Tab.UseVisualStyleBackColor = true;
		//
		// notes6
		//
		this.notes6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes6.Location = new System.Drawing.Point(6, 6);
		this.notes6.Multiline = true;
		this.notes6.Name = "notes6";
		this.notes6.Size = new System.Drawing.Size(472, 126);
		this.notes6.TabIndex = 5;
		//
		// notes7Tab
		//
		this.notes7Tab.Controls.Add(this.notes7);
		this.notes7Tab.Location = new System.Drawing.Point(4, 22);
		this.notes7Tab.Name = "notes7Tab";
		this.notes7Tab.Size = new System.Drawing.Size(484, 150);
		this.notes7Tab.TabIndex = 6;
		this.notes7Tab.Text = "Notes 7";
		this.notes7Tab.UseVisualStyleBackColor = true;
		//
		// notes7
		//
		this.notes7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes7.Location = new System.Drawing.Point(6, 6);
		this.notes7.Multiline = true;
		this.notes7.Name = "notes7";
		this.notes7.Size = new System.Drawing.Size(472, 126);
		this.notes7.TabIndex = 5;
		//
		// notes8Tab
		//
		this.notes8Tab.Controls.Add(this.notes8);
		this.notes8Tab.Location = new System.Drawing.Point(4, 22);
		this.notes8Tab.Name = "notes8Tab";
		this.notes8Tab.Size = new System.Drawing.Size(484, 150);
		this.notes8Tab.TabIndex = 7;
		this.notes8Tab.Text = "Notes 8";
		this.notes8Tab.UseVisualStyleBackColor = true;
		//
		// notes8
		//
		this.notes8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.notes8.Location = new System.Drawing.Point(6, 6);
		this.notes8.Multiline = true;
		this.notes8.Name = "notes8";
		this.notes8.Size = new System.Drawing.Size(472, 126);
		this.notes8.TabIndex = 5;
		//
		// hyperlinkTab
		//
		this.hyperlinkTab.Controls.Add(this.button1);
		this.hyperlinkTab.Controls.Add(this.button9);
		this.hyperlinkTab.Controls.Add(this.button10);
		this.hyperlinkTab.Controls.Add(this.label4);
		this.hyperlinkTab.Controls.Add(this.hyperlink);
		this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
		this.hyperlinkTab.Name = "hyperlinkTab";
		this.hyperlinkTab.Size = new System.Drawing.Size(519, 207);
		this.hyperlinkTab.TabIndex = 10;
		this.hyperlinkTab.Text = "Hyperlink";
		this.hyperlinkTab.UseVisualStyleBackColor = true;
		//
		// button1
		//
		this.button1.Location = new System.Drawing.Point(112, 174);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(165, 24);
		this.button1.TabIndex = 53;
		this.button1.Text = "Activate Hyperlink...";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(button1_Click);
		//
		// button9
		//
		this.button9.Location = new System.Drawing.Point(112, 133);
		this.button9.Name = "button9";
		this.button9.Size = new System.Drawing.Size(165, 24);
		this.button9.TabIndex = 52;
		this.button9.Text = "Browse for web page...";
		this.button9.UseVisualStyleBackColor = true;
		this.button9.Click += new System.EventHandler(button9_Click);
		//
		// button10
		//
		this.button10.Location = new System.Drawing.Point(112, 103);
		this.button10.Name = "button10";
		this.button10.Size = new System.Drawing.Size(165, 24);
		this.button10.TabIndex = 51;
		this.button10.Text = "Browse for file...";
		this.button10.UseVisualStyleBackColor = true;
		this.button10.Click += new System.EventHandler(button10_Click);
		//
		// label4
		//
		this.label4.Location = new System.Drawing.Point(7, 28);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(102, 13);
		this.label4.TabIndex = 50;
		this.label4.Text = "Hyperlink:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		// hyperlink
		//
		this.hyperlink.Location = new System.Drawing.Point(112, 25);
		this.hyperlink.Multiline = true;
		this.hyperlink.Name = "hyperlink";
		this.hyperlink.Size = new System.Drawing.Size(375, 72);
		this.hyperlink.TabIndex = 49;
		//
		// cancel
		//
		this.cancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(458, 248);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 20;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		//
		// ok
		//
		this.ok.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
		this.ok.Location = new Point(377, 248);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 19;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new EventHandler(this.ok_Click);
		//
		// dependencyButton
		//
		this.dependencyButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
		this.dependencyButton.Location = new Point(14, 248);
		this.dependencyButton.Name = "dependencyButton";
		this.dependencyButton.Size = new System.Drawing.Size(100, 23);
		this.dependencyButton.TabIndex = 21;
		this.dependencyButton.Text = "Dependencies...";
		this.dependencyButton.UseVisualStyleBackColor = true;
		this.dependencyButton.Click += new EventHandler(this.dependencyButton_Click);
		//
		// CCFModelForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new Size(547, 281);
		this.Controls.Add(this.dependencyButton);
		this.Controls.Add(this.mainTabControl);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.ok);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "CCFModelForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "CCF Model Properties";
		this.Load += new EventHandler(CCFModelForm_Load);
		this.HelpButtonClicked += new CancelEventHandler(CCFModelForm_HelpButtonClicked);
		this.HelpRequested += new HelpEventHandler(CCFModelForm_HelpRequested);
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
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Only stores the arguments; the controls are filled on Load, not here.
	/// </summary>
	public CCFModelForm(FaultTreeModel ccff, int objectIndex, ComponentSpec ccfMod)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.ccff = ccff;
		this.objectIndex = objectIndex;
		this.ccfMod = ccfMod;
	}

	private void CCFModelForm_Load(object sender, EventArgs e)
	{
		// Read before initDialog(0) can resize the form, so later layouts always grow from the
		// designer height.
		sizeHeight = this.Size.Height;
		heightDiff = parameter2.Location.Y - parameter1.Location.Y;
		initDialog(0);
	}

	/// <summary>
	/// The flag picks the section to refresh: 0 = all, 1 = ID and description, 2 = parameter labels
	/// and height, 3 = notes, 4 = group list, 5 = type list, 6 = parameter values, 7 = hyperlink, 8
	/// = IEC button, 9 = IEC checkbox. Any other value refreshes nothing.
	/// </summary>
	private void initDialog(int flag)
	{
		isLoading = true;
		if (flag == 0)
		{
			textBox1.MaxLength = ProjectDataManager.DefaultWidth;
			description.MaxLength = ProjectDataManager.MaxStringLength;
			if (ccfMod.Notes.Length > 0)
			{
				this.Text = this.Text + " - " + ccfMod.Name + " : " + ccfMod.Notes;
			}
			else
			{
				this.Text = this.Text + " - " + ccfMod.Name;
			}
			// With the custom palette on, the ID is forced to upper case as it is typed.
			if (ccff.UseCustomPalette)
			{
				textBox1.CharacterCasing = CharacterCasing.Upper;
			}
			if (objectIndex == -1)
			{
				dependencyButton.Visible = false;
			}
		}
		if (flag == 0 || flag == 1)
		{
			textBox1.Text = ccfMod.Name;
			description.Text = ccfMod.Notes;
		}
		if (flag == 0 || flag == 2)
		{
			// Label texts come from the CCF model text table: entry 4 for Beta, 4 to 6 for Mgl, 7
			// to 10 for Alpha and 11 to 13 for BetaBfr. Rows hidden for a kind keep their old
			// labels.
			TableDefinition texts = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.CcfModel);
			if (ccfMod.Kind == ComponentSpec.ItemKind.Beta)
			{
				parameter1Label.Text = texts.GetText(4) + ":";
			}
			else if (ccfMod.Kind == ComponentSpec.ItemKind.Mgl)
			{
				parameter1Label.Text = texts.GetText(4) + ":";
				parameter2Label.Text = texts.GetText(5) + ":";
				parameter3Label.Text = texts.GetText(6) + ":";
			}
			else if (ccfMod.Kind == ComponentSpec.ItemKind.Alpha)
			{
				parameter1Label.Text = texts.GetText(7) + ":";
				parameter2Label.Text = texts.GetText(8) + ":";
				parameter3Label.Text = texts.GetText(9) + ":";
				parameter4Label.Text = texts.GetText(10) + ":";
			}
			else if (ccfMod.Kind == ComponentSpec.ItemKind.BetaBfr)
			{
				parameter1Label.Text = texts.GetText(11) + ":";
				parameter2Label.Text = texts.GetText(12) + ":";
				parameter3Label.Text = texts.GetText(13) + ":";
			}
			int sizeHeightNew;
			// Worked heights with heightDiff 26: Beta keeps sizeHeight, Mgl and BetaBfr grow by
			// 26, and Alpha grows by 52 because the Alpha branch below replaces the value set
			// here.
			if (ccfMod.Kind != ComponentSpec.ItemKind.Beta)
			{
				parameter2.Visible = true;
				parameter2Label.Visible = true;
				parameter3.Visible = true;
				parameter3Label.Visible = true;

				sizeHeightNew = sizeHeight + heightDiff;
			}
			else
			{
				parameter2.Visible = false;
				parameter2Label.Visible = false;
				parameter3.Visible = false;
				parameter3Label.Visible = false;
				sizeHeightNew = sizeHeight;
			}
			if (ccfMod.Kind == ComponentSpec.ItemKind.Alpha)
			{
				parameter4.Visible = true;
				parameter4Label.Visible = true;
				sizeHeightNew = sizeHeight + 2 * heightDiff;
			}
			else
			{
				parameter4.Visible = false;
				parameter4Label.Visible = false;
			}
			// Resizes only when the height differs, so repeated refreshes for the same kind leave
			// the form alone.
			if (this.Size.Height != sizeHeightNew)
			{
				this.Size = new Size(this.Size.Width, sizeHeightNew);
			}
		}
		if (flag == 0 || flag == 3)
		{
			notes1.Text = ccfMod.Caption;
			notes2.Text = ccfMod.Material;
			notes3.Text = ccfMod.Standard;
			notes4.Text = ccfMod.Finish;
			notes5.Text = ccfMod.Grade;
			notes6.Text = ccfMod.Coating;
			notes7.Text = ccfMod.Connection;
			notes8.Text = ccfMod.Location;

			notes1.MaxLength = ProjectDataManager.RowLimit;
			notes2.MaxLength = ProjectDataManager.RowLimit;
			notes3.MaxLength = ProjectDataManager.RowLimit;
			notes4.MaxLength = ProjectDataManager.RowLimit;
			notes5.MaxLength = ProjectDataManager.RowLimit;
			notes6.MaxLength = ProjectDataManager.RowLimit;
			notes7.MaxLength = ProjectDataManager.RowLimit;
			notes8.MaxLength = ProjectDataManager.RowLimit;

			// Tab captions are read from indexes 0 to 7 of ResourcePaths, so it must hold at least
			// eight entries.
			notes1Tab.Text = ccff.ResourcePaths[0];
			notes2Tab.Text = ccff.ResourcePaths[1];
			notes3Tab.Text = ccff.ResourcePaths[2];
			notes4Tab.Text = ccff.ResourcePaths[3];
			notes5Tab.Text = ccff.ResourcePaths[4];
			notes6Tab.Text = ccff.ResourcePaths[5];
			notes7Tab.Text = ccff.ResourcePaths[6];
			notes8Tab.Text = ccff.ResourcePaths[7];
		}
		if (flag == 0 || flag == 4)
		{
			group.BeginUpdate();
			group.Items.Clear();
			// The not-set entry is always added. Because group is Sorted, positions are not fixed,
			// so selection is done by exact name rather than by index.
			group.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < ccff.CcfModelGroupCount(); i++)
			{
				ProjectItem crtGroup = ccff.GetCcfModelGroup(i);
				group.Items.Add(crtGroup.Name);
			}

			int index = -1;
			// An Index of -1 means the record has no group and selects the not-set entry.
			if (ccfMod.Index == -1)
			{
				index = group.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				ProjectItem crtGroup = ccff.GetCcfModelGroup(ccfMod.Index);
				index = group.FindStringExact(crtGroup.Name);
			}
			// If the name is not found, FindStringExact returns -1 and the selection is cleared.
			group.SelectedIndex = index;
			group.EndUpdate();
		}
		if (flag == 0 || flag == 5)
		{
			type.BeginUpdate();
			type.Items.Clear();
			// Type items follow enum order and type is not sorted, so SelectedIndex equals
			// (int)Kind in both directions.
			for (int i = 0; i < ComponentSpec.GetLevelCount(); i++)
			{
				type.Items.Add(ComponentSpec.GetKindName((ComponentSpec.ItemKind)i));
			}
			type.SelectedIndex = (int)ccfMod.Kind;
			type.EndUpdate();
			// The type is locked while the IEC model is on, since enabling it forces Beta.
			type.Enabled = !ccfMod.Enabled;
		}
		if (flag == 0 || flag == 6)
		{
			// Under the IEC model, parameter 1 is computed by CalculateFactor, so it cannot be
			// typed.
			parameter1.ReadOnly = ccfMod.Enabled;
			// Beta and Mgl both show PrimaryValue as their first parameter; the other kinds each
			// have their own fields.
			if (ccfMod.Kind == ComponentSpec.ItemKind.Beta)
			{
				parameter1.Text = ValueConverter.FormatNumber(ccfMod.PrimaryValue);
			}
			else if (ccfMod.Kind == ComponentSpec.ItemKind.Mgl)
			{
				parameter1.Text = ValueConverter.FormatNumber(ccfMod.PrimaryValue);
				parameter2.Text = ValueConverter.FormatNumber(ccfMod.MglSecondary);
				parameter3.Text = ValueConverter.FormatNumber(ccfMod.MglTertiary);
			}
			else if (ccfMod.Kind == ComponentSpec.ItemKind.Alpha)
			{
				parameter1.Text = ValueConverter.FormatNumber(ccfMod.AlphaPrimary);
				parameter2.Text = ValueConverter.FormatNumber(ccfMod.AlphaSecondary);
				parameter3.Text = ValueConverter.FormatNumber(ccfMod.AlphaTertiary);
				parameter4.Text = ValueConverter.FormatNumber(ccfMod.AlphaQuaternary);
			}
			else if (ccfMod.Kind == ComponentSpec.ItemKind.BetaBfr)
			{
				parameter1.Text = ValueConverter.FormatNumber(ccfMod.BfrPrimary);
				parameter2.Text = ValueConverter.FormatNumber(ccfMod.BfrSecondary);
				parameter3.Text = ValueConverter.FormatNumber(ccfMod.BfrTertiary);
			}
		}
		if (flag == 0 || flag == 7)
		{
			hyperlink.Text = ccfMod.Remarks;
		}
		if (flag == 0 || flag == 8)
		{
			iecButton.Enabled = ccfMod.Enabled;
		}
		if (flag == 0 || flag == 9)
		{
			iecOn.Checked = ccfMod.Enabled;
		}
		isLoading = false;
	}

	/// <summary>
	/// Text fields are written into ccfMod before any check, so they stay changed even when the ID
	/// or validity check keeps the dialog open.
	/// </summary>
	private void ok_Click(object sender, System.EventArgs e)
	{
		ccfMod.Name = textBox1.Text.Trim();
		ccfMod.Notes = description.Text.Trim();
		ccfMod.Caption = notes1.Text.Trim();
		ccfMod.Material = notes2.Text.Trim();
		ccfMod.Standard = notes3.Text.Trim();
		ccfMod.Finish = notes4.Text.Trim();
		ccfMod.Grade = notes5.Text.Trim();
		ccfMod.Coating = notes6.Text.Trim();
		ccfMod.Connection = notes7.Text.Trim();
		ccfMod.Location = notes8.Text.Trim();
		ccfMod.Remarks = hyperlink.Text.Trim();
		// Recomputes the factor so the saved value matches the current IEC settings.
		if (ccfMod.Enabled)
		{
			ccfMod.PrimaryValue = ccfMod.CalculateFactor();
		}
		// A match at the record's own index is the record itself. For example, editing record 3
		// passes if the name is found at 3 and fails if it is found at 5, and a new record (-1)
		// fails on any match.
		int checkObjectIndex = ccff.FindCcfModel(ccfMod.Name);
		if (checkObjectIndex != -1 && objectIndex != checkObjectIndex)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"),
				Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else
		{
			// When IsValid is false, DialogResult is left unset and the dialog stays open.
			if (ccfMod.IsValid())
			{
				DialogResult = DialogResult.OK;
			}
		}
	}

	/// <summary>
	/// Writes the new kind first, then refreshes the labels and layout (2) before the values (6),
	/// so the values are read from the new kind's fields.
	/// </summary>
	private void type_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (isLoading)
		{
			return;
		}
		if (type.SelectedIndex >= 0)
		{
			ccfMod.Kind = (ComponentSpec.ItemKind)type.SelectedIndex;
		}
		initDialog(2);
		initDialog(6);

	}

	private void CCFModelForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("CCF_Model_Form.htm");
	}

	private void CCFModelForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the standard help-cursor mode and opens the help page
		// directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("CCF_Model_Form.htm");
	}
	/// <summary>
	/// An empty name is looked up when nothing is selected; whatever FindCcfModelGroup returns
	/// becomes the record's Index.
	/// </summary>
	private void group_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (isLoading)
		{
			return;
		}
		string groupName = "";
		if (group.SelectedIndex >= 0)
		{
			groupName = (string)(group.Items[group.SelectedIndex]);
		}
		int cmpGroup = ccff.FindCcfModelGroup(groupName);
		if (cmpGroup != ccfMod.Index)
		{
			// change only if new value is different!
			ccfMod.Index = cmpGroup;
		}
	}

	/// <summary>
	/// Runs on every keystroke, so ccfMod holds whatever ParseDouble makes of partial input. Beta
	/// and Mgl both write PrimaryValue.
	/// </summary>
	private void parameter1_TextChanged(object sender, EventArgs e)
	{
		if (isLoading)
		{
			return;
		}
		if (ccfMod.Kind == ComponentSpec.ItemKind.Beta)
		{
			ccfMod.PrimaryValue = ValueConverter.ParseDouble(parameter1.Text);
		}
		else if (ccfMod.Kind == ComponentSpec.ItemKind.Mgl)
		{
			ccfMod.PrimaryValue = ValueConverter.ParseDouble(parameter1.Text);
		}
		else if (ccfMod.Kind == ComponentSpec.ItemKind.Alpha)
		{
			ccfMod.AlphaPrimary = ValueConverter.ParseDouble(parameter1.Text);
		}
		else if (ccfMod.Kind == ComponentSpec.ItemKind.BetaBfr)
		{
			ccfMod.BfrPrimary = ValueConverter.ParseDouble(parameter1.Text);
		}
	}

	/// <summary>
	/// No branch for Beta, whose second row is hidden.
	/// </summary>
	private void parameter2_TextChanged(object sender, EventArgs e)
	{
		if (isLoading)
		{
			return;
		}
		if (ccfMod.Kind == ComponentSpec.ItemKind.Mgl)
		{
			ccfMod.MglSecondary = ValueConverter.ParseDouble(parameter2.Text);
		}
		else if (ccfMod.Kind == ComponentSpec.ItemKind.Alpha)
		{
			ccfMod.AlphaSecondary = ValueConverter.ParseDouble(parameter2.Text);
		}
		else if (ccfMod.Kind == ComponentSpec.ItemKind.BetaBfr)
		{
			ccfMod.BfrSecondary = ValueConverter.ParseDouble(parameter2.Text);
		}
	}

	private void parameter3_TextChanged(object sender, EventArgs e)
	{
		if (isLoading)
		{
			return;
		}
		if (ccfMod.Kind == ComponentSpec.ItemKind.Mgl)
		{
			ccfMod.MglTertiary = ValueConverter.ParseDouble(parameter3.Text);
		}
		else if (ccfMod.Kind == ComponentSpec.ItemKind.Alpha)
		{
			ccfMod.AlphaTertiary = ValueConverter.ParseDouble(parameter3.Text);
		}
		else if (ccfMod.Kind == ComponentSpec.ItemKind.BetaBfr)
		{
			ccfMod.BfrTertiary = ValueConverter.ParseDouble(parameter3.Text);
		}
	}

	private void parameter4_TextChanged(object sender, EventArgs e)
	{
		if (isLoading)
		{
			return;
		}
		if (ccfMod.Kind == ComponentSpec.ItemKind.Alpha)
		{
			ccfMod.AlphaQuaternary = ValueConverter.ParseDouble(parameter4.Text);
		}
	}

	/// <summary>
	/// CheckFileExists is off, so a path to a file that does not exist is accepted. The chosen path
	/// replaces Remarks and is shown through initDialog(7), discarding any unsaved text in the
	/// hyperlink box.
	/// </summary>
	private void button10_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog1 = new OpenFileDialog();
		openFileDialog1.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
		openFileDialog1.FilterIndex = 1;
		openFileDialog1.RestoreDirectory = true;
		openFileDialog1.CheckFileExists = false;

		if (openFileDialog1.ShowDialog() == DialogResult.OK)
		{
			if (ccfMod.Remarks != openFileDialog1.FileName)
			{
				// different values!
				ccfMod.Remarks = openFileDialog1.FileName;
				initDialog(7);
			}
		}
	}

	/// <summary>
	/// Start hands the fixed web address to the shell, which opens it with the default handler.
	/// </summary>
	private void button9_Click(object sender, EventArgs e)
	{
		Process myprocess = new Process();
		myprocess.StartInfo.FileName = "http://www.software-vendor.example";
		myprocess.Start();
	}

	/// <summary>
	/// Saves the typed text to Remarks first, so the link opened is also the one kept. A failed
	/// start is reported in a dialog instead of being thrown.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		ccfMod.Remarks = hyperlink.Text.Trim();

		try
		{
			Process myprocess = new Process();
			myprocess.StartInfo.FileName = ccfMod.Remarks;
			myprocess.Start();
		}
		catch (Exception exception)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>
	/// The IEC dialog edits a copy, and ccfMod is replaced only on OK, so cancelling leaves the
	/// record untouched. After copying back, the factor is recomputed and the values are refreshed.
	/// </summary>
	private void iecButton_Click(object sender, EventArgs e)
	{
		ComponentSpec ccfModCopy = new ComponentSpec("");
		ccfModCopy.CopyFrom(ccfMod);
		CCFIECForm ccfIECForm = new CCFIECForm(ccff, objectIndex, ccfModCopy);
		ccfIECForm.ShowDialog();
		if (ccfIECForm.DialogResult == DialogResult.OK)
		{
			ccfMod.CopyFrom(ccfModCopy);
			ccfMod.PrimaryValue = ccfMod.CalculateFactor();
			initDialog(6);
		}
	}

	/// <summary>
	/// No isLoading guard is needed: when initDialog sets Checked to ccfMod.Enabled, the values
	/// already match and nothing happens. Enabling forces Beta and recomputes the factor. The
	/// refreshes run with isLoading set, so the type handler does not fire when initDialog(5)
	/// reselects the type.
	/// </summary>
	private void iecOn_CheckedChanged(object sender, EventArgs e)
	{
		if (ccfMod.Enabled != iecOn.Checked)
		{
			ccfMod.Enabled = iecOn.Checked;
			if (ccfMod.Enabled)
			{
				ccfMod.Kind = ComponentSpec.ItemKind.Beta;
				ccfMod.PrimaryValue = ccfMod.CalculateFactor();
			}
			initDialog(2);
			initDialog(5);
			initDialog(6);
			initDialog(8);
		}
	}

	/// <summary>
	/// A record without an index has no stored position to look up, so nothing is shown.
	/// </summary>
	private void dependencyButton_Click(object sender, EventArgs e)
	{
		if (objectIndex == -1)
		{
			return;
		}
		// Describes this CCF model as an object slot, collects the references to it, and lists
		// them in a modal window owned by this form.
		ObjectSlot dependency = new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, ccff, objectIndex, -1, -1);
		SlotList dependInfoRec = ccff.FindReferences(dependency,
			FaultTreeModel.ObjectType.NULLOBJECT);
		DependenciesForm crtForm = new DependenciesForm(dependency, dependInfoRec);

		crtForm.ShowDialog(this);
	}
}
