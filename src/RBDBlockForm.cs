/*
 * Shows and edits the properties of one reliability block diagram block, a ComponentRecord, in a
 * tabbed dialog. The constructor stores the project, the block's position and the record. Load
 * then calls UpdateControls(0), which removes tabs that do not apply, fills every control from the
 * record and sets what is visible and enabled. Most event handlers write straight into the record,
 * then call UpdateControls with a section number so only the dependent controls are refreshed;
 * text fields are copied in only when OK is pressed. Buttons open child dialogs that create, pick
 * or edit failure, Markov and CCF models held by the project, and the form then assigns the chosen
 * model to the block by index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo;

using Calbezo.Reporting;

/// <summary>
/// Index-valued record fields (Index, ParentIndex, Level, Repeat, Stride) use -1 to mean "not
/// assigned" or "use the project default", and the font fields use an empty name for the same
/// purpose.
/// </summary>
internal class RBDBlockForm : Form
{
	/// <summary>
	/// The record being edited. Model, bitmap, color, font and selection changes land in this
	/// object as soon as they are made, before OK is pressed.
	/// </summary>
	private ComponentRecord block;

	private bool updating;

	private int localFailureModelIndex;

	private IContainer components;

	private Button cancel;

	private Button ok;

	private Label label18;

	private TextBox textBox1;

	private Label label19;

	private TextBox textBox2;

	private Label label20;

	private TextBox textBox3;

	private Label label21;

	private TextBox textBox4;

	private TabControl tabControl;

	private TabPage generalTab;

	private TabPage appearanceTab;

	private TabPage notesTab;

	private Label label1;

	private TextBox description;

	private Label label3;

	private Label label4;

	private TextBox height;

	private Label label5;

	private TextBox width;

	private Label descriptionFont;

	private Button button2;

	private Button button1;

	private Label label17;

	private PictureBox backgroundColor;

	private Label label13;

	private ComboBox bitmap;

	private Button button7;

	private Button button8;

	private Label idLabel;

	private Label descriptionLabel;

	private Label genericMarkovLabel;

	private TextBox id;

	private TabPage hyperlinkTab;

	private Button button9;

	private Button button10;

	private Label label7;

	private TextBox alternatePartNumber;

	private Label label6;

	private TextBox partNumber;

	private Label label10;

	private TextBox referenceID;

	private Label label8;

	private TextBox lcn;

	private Button button3;

	private TextBox hyperlink;

	private TabPage classificationTab;

	private Label label11;

	private TextBox analyst;

	private Label logicModeLabel;

	private ComboBox logicMode;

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

	private ImageList buttonImageList;

	private CheckBox useMarkovModel;

	private Button editCCFButton;

	private Button newCCFButton;

	private Button selectCCFButton;

	private Button editGenericButton;

	private Button newGenericModelButton;

	private Button selectGenericMarkovlButton;

	private Label ccfModelLabel;

	private ComboBox ccfModelCombo;

	/// <summary>
	/// Project the record belongs to; it is used for lookups, lists and default colors and fonts.
	/// Some handlers use StartupManager.GetCurrentProject instead.
	/// </summary>
	private FaultTreeModel project;

	private Button newLocalModelButton;

	private Label failureModelTextBox;

	/// <summary>
	/// Position of the block in the project. A value of -1 hides the Dependencies button, and in
	/// ok_Click's duplicate-ID check it makes any existing block with the same ID a clash.
	/// </summary>
	private int blockIndex;

	private Button clearGenericMarkovButton;

	private TabPage iecTab;

	private TextBox rrfRequirement;

	private Label label12;

	private Label silRequirementLabel;

	private ComboBox silRequirement;

	private Label voteNoLabel;

	private TextBox voteNo;

	private Label quantityLabel;

	private TextBox quantity;

	private Label modularizationLabel;

	private ComboBox modularization;

	private Button button4;

	private Button button5;

	private Label idFont;

	private Label label9;

	private ToolTip toolTip;

	private Button dependencyButton;

	private TabPage arp4754ATab;

	private CheckBox dalEnabled;

	private Label dalRequirementLabel;

	private ComboBox dalRequirement;

	private TextBox textBox5;

	/// <summary>
	/// Disposes the designer container, which owns the image list and the tool tip, before the base
	/// form cleans up its child controls.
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
	/// Builds the controls and wires their events. The handlers attached here are the only entry
	/// points into the rest of the class, and the Load hook near the end triggers the first
	/// UpdateControls call.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RBDBlockForm));
		this.tabControl = new System.Windows.Forms.TabControl();
		this.generalTab = new System.Windows.Forms.TabPage();
		this.modularizationLabel = new System.Windows.Forms.Label();
		this.modularization = new System.Windows.Forms.ComboBox();
		this.clearGenericMarkovButton = new System.Windows.Forms.Button();
		this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
		this.failureModelTextBox = new System.Windows.Forms.Label();
		this.newLocalModelButton = new System.Windows.Forms.Button();
		this.voteNoLabel = new System.Windows.Forms.Label();
		this.voteNo = new System.Windows.Forms.TextBox();
		this.quantityLabel = new System.Windows.Forms.Label();
		this.quantity = new System.Windows.Forms.TextBox();
		this.useMarkovModel = new System.Windows.Forms.CheckBox();
		this.editCCFButton = new System.Windows.Forms.Button();
		this.newCCFButton = new System.Windows.Forms.Button();
		this.selectCCFButton = new System.Windows.Forms.Button();
		this.editGenericButton = new System.Windows.Forms.Button();
		this.newGenericModelButton = new System.Windows.Forms.Button();
		this.selectGenericMarkovlButton = new System.Windows.Forms.Button();
		this.ccfModelLabel = new System.Windows.Forms.Label();
		this.ccfModelCombo = new System.Windows.Forms.ComboBox();
		this.logicModeLabel = new System.Windows.Forms.Label();
		this.logicMode = new System.Windows.Forms.ComboBox();
		this.genericMarkovLabel = new System.Windows.Forms.Label();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.description = new System.Windows.Forms.TextBox();
		this.idLabel = new System.Windows.Forms.Label();
		this.id = new System.Windows.Forms.TextBox();
		this.appearanceTab = new System.Windows.Forms.TabPage();
		this.button4 = new System.Windows.Forms.Button();
		this.button5 = new System.Windows.Forms.Button();
		this.idFont = new System.Windows.Forms.Label();
		this.label9 = new System.Windows.Forms.Label();
		this.button8 = new System.Windows.Forms.Button();
		this.button7 = new System.Windows.Forms.Button();
		this.label4 = new System.Windows.Forms.Label();
		this.height = new System.Windows.Forms.TextBox();
		this.label5 = new System.Windows.Forms.Label();
		this.width = new System.Windows.Forms.TextBox();
		this.descriptionFont = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.button2 = new System.Windows.Forms.Button();
		this.button1 = new System.Windows.Forms.Button();
		this.label17 = new System.Windows.Forms.Label();
		this.backgroundColor = new System.Windows.Forms.PictureBox();
		this.label13 = new System.Windows.Forms.Label();
		this.bitmap = new System.Windows.Forms.ComboBox();
		this.notesTab = new System.Windows.Forms.TabPage();
		this.tabControl2 = new System.Windows.Forms.TabControl();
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
		this.button3 = new System.Windows.Forms.Button();
		this.button9 = new System.Windows.Forms.Button();
		this.button10 = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.hyperlink = new System.Windows.Forms.TextBox();
		this.classificationTab = new System.Windows.Forms.TabPage();
		this.label11 = new System.Windows.Forms.Label();
		this.analyst = new System.Windows.Forms.TextBox();
		this.label10 = new System.Windows.Forms.Label();
		this.referenceID = new System.Windows.Forms.TextBox();
		this.label8 = new System.Windows.Forms.Label();
		this.lcn = new System.Windows.Forms.TextBox();
		this.label7 = new System.Windows.Forms.Label();
		this.alternatePartNumber = new System.Windows.Forms.TextBox();
		this.label6 = new System.Windows.Forms.Label();
		this.partNumber = new System.Windows.Forms.TextBox();
		this.iecTab = new System.Windows.Forms.TabPage();
		this.rrfRequirement = new System.Windows.Forms.TextBox();
		this.label12 = new System.Windows.Forms.Label();
		this.silRequirementLabel = new System.Windows.Forms.Label();
		this.silRequirement = new System.Windows.Forms.ComboBox();
		this.arp4754ATab = new System.Windows.Forms.TabPage();
		this.dalEnabled = new System.Windows.Forms.CheckBox();
		this.textBox5 = new System.Windows.Forms.TextBox();
		this.dalRequirementLabel = new System.Windows.Forms.Label();
		this.dalRequirement = new System.Windows.Forms.ComboBox();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		this.label18 = new System.Windows.Forms.Label();
		this.textBox1 = new System.Windows.Forms.TextBox();
		this.label19 = new System.Windows.Forms.Label();
		this.textBox2 = new System.Windows.Forms.TextBox();
		this.label20 = new System.Windows.Forms.Label();
		this.textBox3 = new System.Windows.Forms.TextBox();
		this.label21 = new System.Windows.Forms.Label();
		this.textBox4 = new System.Windows.Forms.TextBox();
		this.dependencyButton = new System.Windows.Forms.Button();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.tabControl.SuspendLayout();
		this.generalTab.SuspendLayout();
		this.appearanceTab.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.backgroundColor).BeginInit();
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
		this.classificationTab.SuspendLayout();
		this.iecTab.SuspendLayout();
		this.arp4754ATab.SuspendLayout();
		this.SuspendLayout();
		this.tabControl.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) | System.Windows.Forms.AnchorStyles.Top));
		this.tabControl.Controls.Add(this.generalTab);
		this.tabControl.Controls.Add(this.appearanceTab);
		this.tabControl.Controls.Add(this.notesTab);
		this.tabControl.Controls.Add(this.hyperlinkTab);
		this.tabControl.Controls.Add(this.classificationTab);
		this.tabControl.Controls.Add(this.iecTab);
		this.tabControl.Controls.Add(this.arp4754ATab);
		this.tabControl.Location = new System.Drawing.Point(12, 11);
		this.tabControl.Multiline = true;
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(521, 319);
		this.tabControl.TabIndex = 0;
		this.tabControl.TabStop = false;
		this.generalTab.Controls.Add(this.modularizationLabel);
		this.generalTab.Controls.Add(this.modularization);
		this.generalTab.Controls.Add(this.clearGenericMarkovButton);
		this.generalTab.Controls.Add(this.failureModelTextBox);
		this.generalTab.Controls.Add(this.newLocalModelButton);
		this.generalTab.Controls.Add(this.voteNoLabel);
		this.generalTab.Controls.Add(this.voteNo);
		this.generalTab.Controls.Add(this.quantityLabel);
		this.generalTab.Controls.Add(this.quantity);
		this.generalTab.Controls.Add(this.useMarkovModel);
		this.generalTab.Controls.Add(this.editCCFButton);
		this.generalTab.Controls.Add(this.newCCFButton);
		this.generalTab.Controls.Add(this.selectCCFButton);
		this.generalTab.Controls.Add(this.editGenericButton);
		this.generalTab.Controls.Add(this.newGenericModelButton);
		this.generalTab.Controls.Add(this.selectGenericMarkovlButton);
		this.generalTab.Controls.Add(this.ccfModelLabel);
		this.generalTab.Controls.Add(this.ccfModelCombo);
		this.generalTab.Controls.Add(this.logicModeLabel);
		this.generalTab.Controls.Add(this.logicMode);
		this.generalTab.Controls.Add(this.genericMarkovLabel);
		this.generalTab.Controls.Add(this.descriptionLabel);
		this.generalTab.Controls.Add(this.description);
		this.generalTab.Controls.Add(this.idLabel);
		this.generalTab.Controls.Add(this.id);
		this.generalTab.Location = new System.Drawing.Point(4, 22);
		this.generalTab.Name = "generalTab";
		this.generalTab.Padding = new System.Windows.Forms.Padding(3);
		this.generalTab.Size = new System.Drawing.Size(513, 293);
		this.generalTab.TabIndex = 0;
		this.generalTab.Text = "General";
		this.generalTab.UseVisualStyleBackColor = true;
		this.modularizationLabel.Location = new System.Drawing.Point(19, 247);
		this.modularizationLabel.Name = "modularizationLabel";
		this.modularizationLabel.Size = new System.Drawing.Size(94, 13);
		this.modularizationLabel.TabIndex = 89;
		this.modularizationLabel.Text = "Modularization:";
		this.modularizationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.modularization.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.modularization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.modularization.FormattingEnabled = true;
		this.modularization.Location = new System.Drawing.Point(116, 244);
		this.modularization.MaxDropDownItems = 16;
		this.modularization.Name = "modularization";
		this.modularization.Size = new System.Drawing.Size(132, 21);
		this.modularization.TabIndex = 14;
		this.modularization.SelectedIndexChanged += new System.EventHandler(this.modularization_SelectedIndexChanged);
		this.clearGenericMarkovButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.clearGenericMarkovButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.clearGenericMarkovButton.FlatAppearance.BorderSize = 0;
		this.clearGenericMarkovButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.clearGenericMarkovButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.clearGenericMarkovButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.clearGenericMarkovButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.clearGenericMarkovButton.ImageIndex = 3;
		this.clearGenericMarkovButton.ImageList = this.buttonImageList;
		this.clearGenericMarkovButton.Location = new System.Drawing.Point(466, 178);
		this.clearGenericMarkovButton.Margin = new System.Windows.Forms.Padding(0);
		this.clearGenericMarkovButton.Name = "clearGenericMarkovButton";
		this.clearGenericMarkovButton.Size = new System.Drawing.Size(22, 21);
		this.clearGenericMarkovButton.TabIndex = 9;
		this.clearGenericMarkovButton.UseVisualStyleBackColor = true;
		this.clearGenericMarkovButton.Click += new System.EventHandler(this.clearGenericMarkovButton_Click);
		this.buttonImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("buttonImageList.ImageStream");
		this.buttonImageList.TransparentColor = System.Drawing.Color.White;
		this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
		this.buttonImageList.Images.SetKeyName(1, "NewLocalRed.bmp");
		this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
		this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
		this.buttonImageList.Images.SetKeyName(4, "NewLocalGreen.bmp");
		this.buttonImageList.Images.SetKeyName(5, "NewObject.bmp");
		this.failureModelTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.failureModelTextBox.Location = new System.Drawing.Point(116, 154);
		this.failureModelTextBox.Name = "failureModelTextBox";
		this.failureModelTextBox.Size = new System.Drawing.Size(374, 20);
		this.failureModelTextBox.TabIndex = 3;
		this.failureModelTextBox.Text = "ID";
		this.failureModelTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.newLocalModelButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.newLocalModelButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.newLocalModelButton.FlatAppearance.BorderSize = 0;
		this.newLocalModelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.newLocalModelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.newLocalModelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.newLocalModelButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.newLocalModelButton.ImageIndex = 4;
		this.newLocalModelButton.ImageList = this.buttonImageList;
		this.newLocalModelButton.Location = new System.Drawing.Point(400, 178);
		this.newLocalModelButton.Margin = new System.Windows.Forms.Padding(0);
		this.newLocalModelButton.Name = "newLocalModelButton";
		this.newLocalModelButton.Size = new System.Drawing.Size(22, 21);
		this.newLocalModelButton.TabIndex = 6;
		this.newLocalModelButton.UseVisualStyleBackColor = true;
		this.newLocalModelButton.Click += new System.EventHandler(this.newLocalModelButton_Click);
		this.voteNoLabel.Location = new System.Drawing.Point(388, 247);
		this.voteNoLabel.Name = "voteNoLabel";
		this.voteNoLabel.Size = new System.Drawing.Size(60, 13);
		this.voteNoLabel.TabIndex = 17;
		this.voteNoLabel.Text = "Vote no:";
		this.voteNoLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.voteNo.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.voteNo.Location = new System.Drawing.Point(450, 244);
		this.voteNo.Name = "voteNo";
		this.voteNo.Size = new System.Drawing.Size(38, 20);
		this.voteNo.TabIndex = 18;
		this.quantityLabel.Location = new System.Drawing.Point(270, 247);
		this.quantityLabel.Name = "quantityLabel";
		this.quantityLabel.Size = new System.Drawing.Size(72, 13);
		this.quantityLabel.TabIndex = 15;
		this.quantityLabel.Text = "Quantity:";
		this.quantityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.quantity.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.quantity.Location = new System.Drawing.Point(344, 244);
		this.quantity.Name = "quantity";
		this.quantity.Size = new System.Drawing.Size(38, 20);
		this.quantity.TabIndex = 16;
		this.useMarkovModel.AutoSize = true;
		this.useMarkovModel.Location = new System.Drawing.Point(116, 181);
		this.useMarkovModel.Name = "useMarkovModel";
		this.useMarkovModel.Size = new System.Drawing.Size(115, 17);
		this.useMarkovModel.TabIndex = 4;
		this.useMarkovModel.Text = "Use Markov model";
		this.useMarkovModel.UseVisualStyleBackColor = true;
		this.useMarkovModel.CheckedChanged += new System.EventHandler(this.useMarkovModel_CheckedChanged);
		this.editCCFButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.editCCFButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.editCCFButton.FlatAppearance.BorderSize = 0;
		this.editCCFButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.editCCFButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.editCCFButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.editCCFButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.editCCFButton.ImageIndex = 2;
		this.editCCFButton.ImageList = this.buttonImageList;
		this.editCCFButton.Location = new System.Drawing.Point(466, 214);
		this.editCCFButton.Margin = new System.Windows.Forms.Padding(0);
		this.editCCFButton.Name = "editCCFButton";
		this.editCCFButton.Size = new System.Drawing.Size(22, 21);
		this.editCCFButton.TabIndex = 13;
		this.editCCFButton.UseVisualStyleBackColor = true;
		this.editCCFButton.Click += new System.EventHandler(this.editCCFButton_Click);
		this.newCCFButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.newCCFButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.newCCFButton.FlatAppearance.BorderSize = 0;
		this.newCCFButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.newCCFButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.newCCFButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.newCCFButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.newCCFButton.ImageIndex = 5;
		this.newCCFButton.ImageList = this.buttonImageList;
		this.newCCFButton.Location = new System.Drawing.Point(444, 214);
		this.newCCFButton.Margin = new System.Windows.Forms.Padding(0);
		this.newCCFButton.Name = "newCCFButton";
		this.newCCFButton.Size = new System.Drawing.Size(22, 21);
		this.newCCFButton.TabIndex = 12;
		this.newCCFButton.UseVisualStyleBackColor = true;
		this.newCCFButton.Click += new System.EventHandler(this.newCCFButton_Click);
		this.selectCCFButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.selectCCFButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.selectCCFButton.FlatAppearance.BorderSize = 0;
		this.selectCCFButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.selectCCFButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.selectCCFButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.selectCCFButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.selectCCFButton.ImageIndex = 0;
		this.selectCCFButton.ImageList = this.buttonImageList;
		this.selectCCFButton.Location = new System.Drawing.Point(422, 214);
		this.selectCCFButton.Margin = new System.Windows.Forms.Padding(0);
		this.selectCCFButton.Name = "selectCCFButton";
		this.selectCCFButton.Size = new System.Drawing.Size(22, 21);
		this.selectCCFButton.TabIndex = 11;
		this.selectCCFButton.UseVisualStyleBackColor = true;
		this.selectCCFButton.Click += new System.EventHandler(this.selectCCFButton_Click);
		this.editGenericButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.editGenericButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.editGenericButton.FlatAppearance.BorderSize = 0;
		this.editGenericButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.editGenericButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.editGenericButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.editGenericButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.editGenericButton.ImageIndex = 2;
		this.editGenericButton.ImageList = this.buttonImageList;
		this.editGenericButton.Location = new System.Drawing.Point(444, 178);
		this.editGenericButton.Margin = new System.Windows.Forms.Padding(0);
		this.editGenericButton.Name = "editGenericButton";
		this.editGenericButton.Size = new System.Drawing.Size(22, 21);
		this.editGenericButton.TabIndex = 8;
		this.editGenericButton.UseVisualStyleBackColor = true;
		this.editGenericButton.Click += new System.EventHandler(this.editGenericButton_Click);
		this.newGenericModelButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.newGenericModelButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.newGenericModelButton.FlatAppearance.BorderSize = 0;
		this.newGenericModelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.newGenericModelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.newGenericModelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.newGenericModelButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.newGenericModelButton.ImageIndex = 1;
		this.newGenericModelButton.ImageList = this.buttonImageList;
		this.newGenericModelButton.Location = new System.Drawing.Point(422, 178);
		this.newGenericModelButton.Margin = new System.Windows.Forms.Padding(0);
		this.newGenericModelButton.Name = "newGenericModelButton";
		this.newGenericModelButton.Size = new System.Drawing.Size(22, 21);
		this.newGenericModelButton.TabIndex = 7;
		this.newGenericModelButton.UseVisualStyleBackColor = true;
		this.newGenericModelButton.Click += new System.EventHandler(this.newGenericModelButton_Click);
		this.selectGenericMarkovlButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.selectGenericMarkovlButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.selectGenericMarkovlButton.FlatAppearance.BorderSize = 0;
		this.selectGenericMarkovlButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.selectGenericMarkovlButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.selectGenericMarkovlButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.selectGenericMarkovlButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.selectGenericMarkovlButton.ImageIndex = 0;
		this.selectGenericMarkovlButton.ImageList = this.buttonImageList;
		this.selectGenericMarkovlButton.Location = new System.Drawing.Point(378, 178);
		this.selectGenericMarkovlButton.Margin = new System.Windows.Forms.Padding(0);
		this.selectGenericMarkovlButton.Name = "selectGenericMarkovlButton";
		this.selectGenericMarkovlButton.Size = new System.Drawing.Size(22, 21);
		this.selectGenericMarkovlButton.TabIndex = 5;
		this.selectGenericMarkovlButton.UseVisualStyleBackColor = true;
		this.selectGenericMarkovlButton.Click += new System.EventHandler(this.selectGenericMarkovlButton_Click);
		this.ccfModelLabel.Location = new System.Drawing.Point(20, 218);
		this.ccfModelLabel.Name = "ccfModelLabel";
		this.ccfModelLabel.Size = new System.Drawing.Size(93, 13);
		this.ccfModelLabel.TabIndex = 77;
		this.ccfModelLabel.Text = "CCF model:";
		this.ccfModelLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.ccfModelCombo.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.ccfModelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.ccfModelCombo.FormattingEnabled = true;
		this.ccfModelCombo.Location = new System.Drawing.Point(116, 214);
		this.ccfModelCombo.MaxDropDownItems = 16;
		this.ccfModelCombo.Name = "ccfModelCombo";
		this.ccfModelCombo.Size = new System.Drawing.Size(303, 21);
		this.ccfModelCombo.Sorted = true;
		this.ccfModelCombo.TabIndex = 10;
		this.ccfModelCombo.SelectedIndexChanged += new System.EventHandler(this.ccfModelCombo_SelectedIndexChanged);
		this.logicModeLabel.Location = new System.Drawing.Point(14, 126);
		this.logicModeLabel.Name = "logicModeLabel";
		this.logicModeLabel.Size = new System.Drawing.Size(100, 13);
		this.logicModeLabel.TabIndex = 75;
		this.logicModeLabel.Text = "Logic mode:";
		this.logicModeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.logicMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.logicMode.FormattingEnabled = true;
		this.logicMode.Location = new System.Drawing.Point(116, 122);
		this.logicMode.MaxDropDownItems = 16;
		this.logicMode.Name = "logicMode";
		this.logicMode.Size = new System.Drawing.Size(132, 21);
		this.logicMode.TabIndex = 2;
		this.logicMode.SelectedIndexChanged += new System.EventHandler(this.logicMode_SelectedIndexChanged);
		this.genericMarkovLabel.Location = new System.Drawing.Point(20, 158);
		this.genericMarkovLabel.Name = "genericMarkovLabel";
		this.genericMarkovLabel.Size = new System.Drawing.Size(93, 13);
		this.genericMarkovLabel.TabIndex = 73;
		this.genericMarkovLabel.Text = "Model:";
		this.genericMarkovLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.descriptionLabel.Location = new System.Drawing.Point(6, 59);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(107, 13);
		this.descriptionLabel.TabIndex = 69;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.description.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.description.Location = new System.Drawing.Point(116, 56);
		this.description.Multiline = true;
		this.description.Name = "description";
		this.description.Size = new System.Drawing.Size(374, 60);
		this.description.TabIndex = 1;
		this.idLabel.Location = new System.Drawing.Point(9, 33);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new System.Drawing.Size(104, 13);
		this.idLabel.TabIndex = 68;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.id.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.id.Location = new System.Drawing.Point(116, 30);
		this.id.Name = "id";
		this.id.Size = new System.Drawing.Size(374, 20);
		this.id.TabIndex = 0;
		this.appearanceTab.Controls.Add(this.button4);
		this.appearanceTab.Controls.Add(this.button5);
		this.appearanceTab.Controls.Add(this.idFont);
		this.appearanceTab.Controls.Add(this.label9);
		this.appearanceTab.Controls.Add(this.button8);
		this.appearanceTab.Controls.Add(this.button7);
		this.appearanceTab.Controls.Add(this.label4);
		this.appearanceTab.Controls.Add(this.height);
		this.appearanceTab.Controls.Add(this.label5);
		this.appearanceTab.Controls.Add(this.width);
		this.appearanceTab.Controls.Add(this.descriptionFont);
		this.appearanceTab.Controls.Add(this.label3);
		this.appearanceTab.Controls.Add(this.button2);
		this.appearanceTab.Controls.Add(this.button1);
		this.appearanceTab.Controls.Add(this.label17);
		this.appearanceTab.Controls.Add(this.backgroundColor);
		this.appearanceTab.Controls.Add(this.label13);
		this.appearanceTab.Controls.Add(this.bitmap);
		this.appearanceTab.Location = new System.Drawing.Point(4, 22);
		this.appearanceTab.Name = "appearanceTab";
		this.appearanceTab.Size = new System.Drawing.Size(513, 293);
		this.appearanceTab.TabIndex = 10;
		this.appearanceTab.Text = "Appearance";
		this.appearanceTab.UseVisualStyleBackColor = true;
		this.button4.Location = new System.Drawing.Point(232, 132);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(105, 23);
		this.button4.TabIndex = 4;
		this.button4.Text = "Set to default";
		this.button4.UseVisualStyleBackColor = true;
		this.button4.Click += new System.EventHandler(this.button4_Click);
		this.button5.Location = new System.Drawing.Point(121, 132);
		this.button5.Name = "button5";
		this.button5.Size = new System.Drawing.Size(105, 23);
		this.button5.TabIndex = 3;
		this.button5.Text = "Change font...";
		this.button5.UseVisualStyleBackColor = true;
		this.button5.Click += new System.EventHandler(this.button5_Click);
		this.idFont.Location = new System.Drawing.Point(118, 116);
		this.idFont.Name = "idFont";
		this.idFont.Size = new System.Drawing.Size(395, 13);
		this.idFont.TabIndex = 32;
		this.idFont.Text = "Font...";
		this.label9.Location = new System.Drawing.Point(6, 116);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(112, 13);
		this.label9.TabIndex = 31;
		this.label9.Text = "ID font:";
		this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.button8.Location = new System.Drawing.Point(232, 178);
		this.button8.Name = "button8";
		this.button8.Size = new System.Drawing.Size(105, 23);
		this.button8.TabIndex = 6;
		this.button8.Text = "Set to default";
		this.button8.UseVisualStyleBackColor = true;
		this.button8.Click += new System.EventHandler(this.button8_Click);
		this.button7.Location = new System.Drawing.Point(121, 178);
		this.button7.Name = "button7";
		this.button7.Size = new System.Drawing.Size(105, 23);
		this.button7.TabIndex = 5;
		this.button7.Text = "Change font...";
		this.button7.UseVisualStyleBackColor = true;
		this.button7.Click += new System.EventHandler(this.button7_Click);
		this.label4.Location = new System.Drawing.Point(21, 248);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(97, 13);
		this.label4.TabIndex = 28;
		this.label4.Text = "Height:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.height.Location = new System.Drawing.Point(121, 245);
		this.height.Name = "height";
		this.height.Size = new System.Drawing.Size(86, 20);
		this.height.TabIndex = 8;
		this.label5.Location = new System.Drawing.Point(11, 222);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(108, 13);
		this.label5.TabIndex = 26;
		this.label5.Text = "Width:";
		this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.width.Location = new System.Drawing.Point(121, 219);
		this.width.Name = "width";
		this.width.Size = new System.Drawing.Size(86, 20);
		this.width.TabIndex = 7;
		this.descriptionFont.Location = new System.Drawing.Point(118, 162);
		this.descriptionFont.Name = "descriptionFont";
		this.descriptionFont.Size = new System.Drawing.Size(395, 13);
		this.descriptionFont.TabIndex = 24;
		this.descriptionFont.Text = "Font...";
		this.label3.Location = new System.Drawing.Point(6, 162);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(112, 13);
		this.label3.TabIndex = 23;
		this.label3.Text = "Description font:";
		this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.button2.Location = new System.Drawing.Point(223, 38);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(105, 23);
		this.button2.TabIndex = 1;
		this.button2.Text = "Set to default";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new System.EventHandler(this.button2_Click);
		this.button1.Location = new System.Drawing.Point(175, 38);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(42, 23);
		this.button1.TabIndex = 0;
		this.button1.Text = "<<";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(this.button1_Click);
		this.label17.Location = new System.Drawing.Point(3, 42);
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size(115, 13);
		this.label17.TabIndex = 20;
		this.label17.Text = "Background color:";
		this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.backgroundColor.BackColor = System.Drawing.Color.Transparent;
		this.backgroundColor.Location = new System.Drawing.Point(121, 38);
		this.backgroundColor.Name = "backgroundColor";
		this.backgroundColor.Size = new System.Drawing.Size(46, 22);
		this.backgroundColor.TabIndex = 19;
		this.backgroundColor.TabStop = false;
		this.label13.Location = new System.Drawing.Point(40, 80);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(78, 13);
		this.label13.TabIndex = 2;
		this.label13.Text = "Bitmap:";
		this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.bitmap.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.bitmap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.bitmap.FormattingEnabled = true;
		this.bitmap.Location = new System.Drawing.Point(121, 77);
		this.bitmap.MaxDropDownItems = 16;
		this.bitmap.Name = "bitmap";
		this.bitmap.Size = new System.Drawing.Size(352, 21);
		this.bitmap.Sorted = true;
		this.bitmap.TabIndex = 2;
		this.bitmap.SelectedIndexChanged += new System.EventHandler(this.bitmap_SelectedIndexChanged);
		this.notesTab.Controls.Add(this.tabControl2);
		this.notesTab.Location = new System.Drawing.Point(4, 22);
		this.notesTab.Name = "notesTab";
		this.notesTab.Size = new System.Drawing.Size(513, 293);
		this.notesTab.TabIndex = 9;
		this.notesTab.Text = "Notes";
		this.notesTab.UseVisualStyleBackColor = true;
		this.tabControl2.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.tabControl2.Controls.Add(this.notes1Tab);
		this.tabControl2.Controls.Add(this.notes2Tab);
		this.tabControl2.Controls.Add(this.notes3Tab);
		this.tabControl2.Controls.Add(this.notes4Tab);
		this.tabControl2.Controls.Add(this.notes5Tab);
		this.tabControl2.Controls.Add(this.notes6Tab);
		this.tabControl2.Controls.Add(this.notes7Tab);
		this.tabControl2.Controls.Add(this.notes8Tab);
		this.tabControl2.Location = new System.Drawing.Point(16, 10);
		this.tabControl2.Multiline = true;
		this.tabControl2.Name = "tabControl2";
		this.tabControl2.SelectedIndex = 0;
		this.tabControl2.Size = new System.Drawing.Size(481, 272);
		this.tabControl2.TabIndex = 3;
		this.notes1Tab.Controls.Add(this.notes1);
		this.notes1Tab.Location = new System.Drawing.Point(4, 22);
		this.notes1Tab.Name = "notes1Tab";
		this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes1Tab.Size = new System.Drawing.Size(473, 246);
		this.notes1Tab.TabIndex = 0;
		this.notes1Tab.Text = "Notes 1";
		this.notes1Tab.UseVisualStyleBackColor = true;
		this.notes1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes1.Location = new System.Drawing.Point(6, 6);
		this.notes1.Multiline = true;
		this.notes1.Name = "notes1";
		this.notes1.Size = new System.Drawing.Size(461, 234);
		this.notes1.TabIndex = 3;
		this.notes2Tab.Controls.Add(this.notes2);
		this.notes2Tab.Location = new System.Drawing.Point(4, 22);
		this.notes2Tab.Name = "notes2Tab";
		this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
		this.notes2Tab.Size = new System.Drawing.Size(473, 246);
		this.notes2Tab.TabIndex = 1;
		this.notes2Tab.Text = "Notes 2";
		this.notes2Tab.UseVisualStyleBackColor = true;
		this.notes2.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes2.Location = new System.Drawing.Point(6, 6);
		this.notes2.Multiline = true;
		this.notes2.Name = "notes2";
		this.notes2.Size = new System.Drawing.Size(461, 234);
		this.notes2.TabIndex = 4;
		this.notes3Tab.Controls.Add(this.notes3);
		this.notes3Tab.Location = new System.Drawing.Point(4, 22);
		this.notes3Tab.Name = "notes3Tab";
		this.notes3Tab.Size = new System.Drawing.Size(473, 246);
		this.notes3Tab.TabIndex = 2;
		this.notes3Tab.Text = "Notes 3";
		this.notes3Tab.UseVisualStyleBackColor = true;
		this.notes3.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes3.Location = new System.Drawing.Point(6, 6);
		this.notes3.Multiline = true;
		this.notes3.Name = "notes3";
		this.notes3.Size = new System.Drawing.Size(461, 234);
		this.notes3.TabIndex = 4;
		this.notes4Tab.Controls.Add(this.notes4);
		this.notes4Tab.Location = new System.Drawing.Point(4, 22);
		this.notes4Tab.Name = "notes4Tab";
		this.notes4Tab.Size = new System.Drawing.Size(473, 246);
		this.notes4Tab.TabIndex = 3;
		this.notes4Tab.Text = "Notes 4";
		this.notes4Tab.UseVisualStyleBackColor = true;
		this.notes4.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes4.Location = new System.Drawing.Point(6, 6);
		this.notes4.Multiline = true;
		this.notes4.Name = "notes4";
		this.notes4.Size = new System.Drawing.Size(461, 234);
		this.notes4.TabIndex = 5;
		this.notes5Tab.Controls.Add(this.notes5);
		this.notes5Tab.Location = new System.Drawing.Point(4, 22);
		this.notes5Tab.Name = "notes5Tab";
		this.notes5Tab.Size = new System.Drawing.Size(473, 246);
		this.notes5Tab.TabIndex = 4;
		this.notes5Tab.Text = "Notes 5";
		this.notes5Tab.UseVisualStyleBackColor = true;
		this.notes5.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes5.Location = new System.Drawing.Point(6, 6);
		this.notes5.Multiline = true;
		this.notes5.Name = "notes5";
		this.notes5.Size = new System.Drawing.Size(461, 234);
		this.notes5.TabIndex = 5;
		this.notes6Tab.Controls.Add(this.notes6);
		this.notes6Tab.Location = new System.Drawing.Point(4, 22);
		this.notes6Tab.Name = "notes6Tab";
		this.notes6Tab.Size = new System.Drawing.Size(473, 246);
		this.notes6Tab.TabIndex = 5;
		this.notes6Tab.Text = "Notes 6";
		this.notes6Tab.UseVisualStyleBackColor = true;
		this.notes6.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes6.Location = new System.Drawing.Point(6, 6);
		this.notes6.Multiline = true;
		this.notes6.Name = "notes6";
		this.notes6.Size = new System.Drawing.Size(461, 234);
		this.notes6.TabIndex = 5;
		this.notes7Tab.Controls.Add(this.notes7);
		this.notes7Tab.Location = new System.Drawing.Point(4, 22);
		this.notes7Tab.Name = "notes7Tab";
		this.notes7Tab.Size = new System.Drawing.Size(473, 246);
		this.notes7Tab.TabIndex = 6;
		this.notes7Tab.Text = "Notes 7";
		this.notes7Tab.UseVisualStyleBackColor = true;
		this.notes7.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes7.Location = new System.Drawing.Point(6, 6);
		this.notes7.Multiline = true;
		this.notes7.Name = "notes7";
		this.notes7.Size = new System.Drawing.Size(461, 234);
		this.notes7.TabIndex = 5;
		this.notes8Tab.Controls.Add(this.notes8);
		this.notes8Tab.Location = new System.Drawing.Point(4, 22);
		this.notes8Tab.Name = "notes8Tab";
		this.notes8Tab.Size = new System.Drawing.Size(473, 246);
		this.notes8Tab.TabIndex = 7;
		this.notes8Tab.Text = "Notes 8";
		this.notes8Tab.UseVisualStyleBackColor = true;
		this.notes8.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.notes8.Location = new System.Drawing.Point(6, 6);
		this.notes8.Multiline = true;
		this.notes8.Name = "notes8";
		this.notes8.Size = new System.Drawing.Size(461, 234);
		this.notes8.TabIndex = 5;
		this.hyperlinkTab.Controls.Add(this.button3);
		this.hyperlinkTab.Controls.Add(this.button9);
		this.hyperlinkTab.Controls.Add(this.button10);
		this.hyperlinkTab.Controls.Add(this.label1);
		this.hyperlinkTab.Controls.Add(this.hyperlink);
		this.hyperlinkTab.Location = new System.Drawing.Point(4, 22);
		this.hyperlinkTab.Name = "hyperlinkTab";
		this.hyperlinkTab.Size = new System.Drawing.Size(513, 293);
		this.hyperlinkTab.TabIndex = 11;
		this.hyperlinkTab.Text = "Hyperlink";
		this.hyperlinkTab.UseVisualStyleBackColor = true;
		this.button3.Location = new System.Drawing.Point(111, 226);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(165, 24);
		this.button3.TabIndex = 53;
		this.button3.Text = "Activate Hyperlink...";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += new System.EventHandler(this.button3_Click);
		this.button9.Location = new System.Drawing.Point(111, 149);
		this.button9.Name = "button9";
		this.button9.Size = new System.Drawing.Size(165, 24);
		this.button9.TabIndex = 52;
		this.button9.Text = "Browse for web page...";
		this.button9.UseVisualStyleBackColor = true;
		this.button9.Click += new System.EventHandler(this.button9_Click);
		this.button10.Location = new System.Drawing.Point(111, 119);
		this.button10.Name = "button10";
		this.button10.Size = new System.Drawing.Size(165, 24);
		this.button10.TabIndex = 51;
		this.button10.Text = "Browse for file...";
		this.button10.UseVisualStyleBackColor = true;
		this.button10.Click += new System.EventHandler(this.button10_Click);
		this.label1.Location = new System.Drawing.Point(19, 46);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(89, 13);
		this.label1.TabIndex = 50;
		this.label1.Text = "Hyperlink:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.hyperlink.Location = new System.Drawing.Point(111, 43);
		this.hyperlink.Multiline = true;
		this.hyperlink.Name = "hyperlink";
		this.hyperlink.Size = new System.Drawing.Size(382, 72);
		this.hyperlink.TabIndex = 49;
		this.classificationTab.Controls.Add(this.label11);
		this.classificationTab.Controls.Add(this.analyst);
		this.classificationTab.Controls.Add(this.label10);
		this.classificationTab.Controls.Add(this.referenceID);
		this.classificationTab.Controls.Add(this.label8);
		this.classificationTab.Controls.Add(this.lcn);
		this.classificationTab.Controls.Add(this.label7);
		this.classificationTab.Controls.Add(this.alternatePartNumber);
		this.classificationTab.Controls.Add(this.label6);
		this.classificationTab.Controls.Add(this.partNumber);
		this.classificationTab.Location = new System.Drawing.Point(4, 22);
		this.classificationTab.Name = "classificationTab";
		this.classificationTab.Size = new System.Drawing.Size(513, 293);
		this.classificationTab.TabIndex = 12;
		this.classificationTab.Text = "Classification";
		this.classificationTab.UseVisualStyleBackColor = true;
		this.label11.Location = new System.Drawing.Point(6, 157);
		this.label11.Name = "label11";
		this.label11.Size = new System.Drawing.Size(145, 13);
		this.label11.TabIndex = 78;
		this.label11.Text = "Analyst:";
		this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.analyst.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.analyst.Location = new System.Drawing.Point(154, 154);
		this.analyst.Name = "analyst";
		this.analyst.Size = new System.Drawing.Size(278, 20);
		this.analyst.TabIndex = 4;
		this.label10.Location = new System.Drawing.Point(6, 131);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(145, 13);
		this.label10.TabIndex = 76;
		this.label10.Text = "Reference ID:";
		this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.referenceID.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.referenceID.Location = new System.Drawing.Point(154, 128);
		this.referenceID.Name = "referenceID";
		this.referenceID.Size = new System.Drawing.Size(278, 20);
		this.referenceID.TabIndex = 3;
		this.label8.Location = new System.Drawing.Point(6, 105);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(145, 13);
		this.label8.TabIndex = 74;
		this.label8.Text = "LCN:";
		this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.lcn.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.lcn.Location = new System.Drawing.Point(154, 102);
		this.lcn.Name = "lcn";
		this.lcn.Size = new System.Drawing.Size(278, 20);
		this.lcn.TabIndex = 2;
		this.label7.Location = new System.Drawing.Point(6, 79);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(145, 13);
		this.label7.TabIndex = 72;
		this.label7.Text = "Alternate part number:";
		this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.alternatePartNumber.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.alternatePartNumber.Location = new System.Drawing.Point(154, 76);
		this.alternatePartNumber.Name = "alternatePartNumber";
		this.alternatePartNumber.Size = new System.Drawing.Size(278, 20);
		this.alternatePartNumber.TabIndex = 1;
		this.label6.Location = new System.Drawing.Point(3, 53);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(148, 13);
		this.label6.TabIndex = 70;
		this.label6.Text = "Part number:";
		this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.partNumber.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.partNumber.Location = new System.Drawing.Point(154, 50);
		this.partNumber.Name = "partNumber";
		this.partNumber.Size = new System.Drawing.Size(278, 20);
		this.partNumber.TabIndex = 0;
		this.iecTab.Controls.Add(this.rrfRequirement);
		this.iecTab.Controls.Add(this.label12);
		this.iecTab.Controls.Add(this.silRequirementLabel);
		this.iecTab.Controls.Add(this.silRequirement);
		this.iecTab.Location = new System.Drawing.Point(4, 22);
		this.iecTab.Name = "iecTab";
		this.iecTab.Size = new System.Drawing.Size(513, 293);
		this.iecTab.TabIndex = 13;
		this.iecTab.Text = "IEC 61508";
		this.iecTab.UseVisualStyleBackColor = true;
		this.rrfRequirement.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.rrfRequirement.Location = new System.Drawing.Point(248, 134);
		this.rrfRequirement.Name = "rrfRequirement";
		this.rrfRequirement.Size = new System.Drawing.Size(132, 20);
		this.rrfRequirement.TabIndex = 108;
		this.label12.Location = new System.Drawing.Point(6, 137);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(240, 13);
		this.label12.TabIndex = 107;
		this.label12.Text = "Required risk reduction factor:";
		this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.silRequirementLabel.Location = new System.Drawing.Point(6, 97);
		this.silRequirementLabel.Name = "silRequirementLabel";
		this.silRequirementLabel.Size = new System.Drawing.Size(240, 13);
		this.silRequirementLabel.TabIndex = 98;
		this.silRequirementLabel.Text = "IEC 61508 SIL requirement:";
		this.silRequirementLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.silRequirement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.silRequirement.FormattingEnabled = true;
		this.silRequirement.Location = new System.Drawing.Point(248, 93);
		this.silRequirement.MaxDropDownItems = 16;
		this.silRequirement.Name = "silRequirement";
		this.silRequirement.Size = new System.Drawing.Size(132, 21);
		this.silRequirement.TabIndex = 0;
		this.silRequirement.SelectedIndexChanged += new System.EventHandler(this.silRequirement_SelectedIndexChanged);
		this.arp4754ATab.Controls.Add(this.dalEnabled);
		this.arp4754ATab.Controls.Add(this.textBox5);
		this.arp4754ATab.Controls.Add(this.dalRequirementLabel);
		this.arp4754ATab.Controls.Add(this.dalRequirement);
		this.arp4754ATab.Location = new System.Drawing.Point(4, 22);
		this.arp4754ATab.Name = "arp4754ATab";
		this.arp4754ATab.Size = new System.Drawing.Size(513, 293);
		this.arp4754ATab.TabIndex = 14;
		this.arp4754ATab.Text = "DAL";
		this.arp4754ATab.UseVisualStyleBackColor = true;
		this.dalEnabled.AutoSize = true;
		this.dalEnabled.Location = new System.Drawing.Point(315, 78);
		this.dalEnabled.Name = "dalEnabled";
		this.dalEnabled.Size = new System.Drawing.Size(88, 17);
		this.dalEnabled.TabIndex = 114;
		this.dalEnabled.Text = "DAL enabled";
		this.dalEnabled.UseVisualStyleBackColor = true;
		this.dalEnabled.CheckedChanged += new System.EventHandler(this.dalEnabled_CheckedChanged);
		this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.textBox5.ForeColor = System.Drawing.Color.Blue;
		this.textBox5.Location = new System.Drawing.Point(53, 166);
		this.textBox5.Multiline = true;
		this.textBox5.Name = "textBox5";
		this.textBox5.Size = new System.Drawing.Size(406, 49);
		this.textBox5.TabIndex = 113;
		this.textBox5.Text = "Component block DAL values may be verified using the SSA module";
		this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		this.dalRequirementLabel.Location = new System.Drawing.Point(11, 117);
		this.dalRequirementLabel.Name = "dalRequirementLabel";
		this.dalRequirementLabel.Size = new System.Drawing.Size(302, 13);
		this.dalRequirementLabel.TabIndex = 112;
		this.dalRequirementLabel.Text = "Development assurance level (DAL) requirement:";
		this.dalRequirementLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.dalRequirement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.dalRequirement.FormattingEnabled = true;
		this.dalRequirement.Location = new System.Drawing.Point(315, 113);
		this.dalRequirement.MaxDropDownItems = 16;
		this.dalRequirement.Name = "dalRequirement";
		this.dalRequirement.Size = new System.Drawing.Size(132, 21);
		this.dalRequirement.TabIndex = 111;
		this.dalRequirement.SelectedIndexChanged += new System.EventHandler(this.dalRequirement_SelectedIndexChanged);
		this.cancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(454, 337);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 14;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Location = new System.Drawing.Point(373, 337);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 13;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new System.EventHandler(this.ok_Click);
		this.label18.Location = new System.Drawing.Point(3, 140);
		this.label18.Name = "label18";
		this.label18.Size = new System.Drawing.Size(151, 13);
		this.label18.TabIndex = 29;
		this.label18.Text = "Notes4:";
		this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.textBox1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.textBox1.Location = new System.Drawing.Point(157, 137);
		this.textBox1.Multiline = true;
		this.textBox1.Name = "textBox1";
		this.textBox1.Size = new System.Drawing.Size(360, 34);
		this.textBox1.TabIndex = 28;
		this.label19.Location = new System.Drawing.Point(3, 100);
		this.label19.Name = "label19";
		this.label19.Size = new System.Drawing.Size(151, 13);
		this.label19.TabIndex = 27;
		this.label19.Text = "Notes3:";
		this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.textBox2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.textBox2.Location = new System.Drawing.Point(157, 97);
		this.textBox2.Multiline = true;
		this.textBox2.Name = "textBox2";
		this.textBox2.Size = new System.Drawing.Size(360, 34);
		this.textBox2.TabIndex = 26;
		this.label20.Location = new System.Drawing.Point(3, 60);
		this.label20.Name = "label20";
		this.label20.Size = new System.Drawing.Size(151, 13);
		this.label20.TabIndex = 25;
		this.label20.Text = "Notes2:";
		this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.textBox3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.textBox3.Location = new System.Drawing.Point(157, 57);
		this.textBox3.Multiline = true;
		this.textBox3.Name = "textBox3";
		this.textBox3.Size = new System.Drawing.Size(360, 34);
		this.textBox3.TabIndex = 24;
		this.label21.Location = new System.Drawing.Point(3, 20);
		this.label21.Name = "label21";
		this.label21.Size = new System.Drawing.Size(151, 13);
		this.label21.TabIndex = 23;
		this.label21.Text = "Notes1:";
		this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.textBox4.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
		this.textBox4.Location = new System.Drawing.Point(157, 17);
		this.textBox4.Multiline = true;
		this.textBox4.Name = "textBox4";
		this.textBox4.Size = new System.Drawing.Size(360, 34);
		this.textBox4.TabIndex = 22;
		this.dependencyButton.Location = new System.Drawing.Point(12, 337);
		this.dependencyButton.Name = "dependencyButton";
		this.dependencyButton.Size = new System.Drawing.Size(100, 23);
		this.dependencyButton.TabIndex = 15;
		this.dependencyButton.Text = "Dependencies...";
		this.dependencyButton.UseVisualStyleBackColor = true;
		this.dependencyButton.Click += new System.EventHandler(this.dependencyButton_Click);
		this.toolTip.ShowAlways = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(545, 372);
		base.Controls.Add(this.dependencyButton);
		base.Controls.Add(this.tabControl);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "RBDBlockForm";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Block Properties";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RBDBlockForm_HelpButtonClicked);
		base.Load += new System.EventHandler(this.RBDBlockForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RBDBlockForm_HelpRequested);
		this.tabControl.ResumeLayout(false);
		this.generalTab.ResumeLayout(false);
		this.generalTab.PerformLayout();
		this.appearanceTab.ResumeLayout(false);
		this.appearanceTab.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.backgroundColor).EndInit();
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
		this.classificationTab.ResumeLayout(false);
		this.classificationTab.PerformLayout();
		this.iecTab.ResumeLayout(false);
		this.iecTab.PerformLayout();
		this.arp4754ATab.ResumeLayout(false);
		this.arp4754ATab.PerformLayout();
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Needs a non-null project and record, since UpdateControls reads both without checks.
	/// Language setup runs after InitializeComponent so the controls it works on exist; the caption
	/// suffix is appended later, in UpdateControls(0).
	/// </summary>
	public RBDBlockForm(FaultTreeModel project, int blockIndex, ComponentRecord block)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.project = project;
		this.blockIndex = blockIndex;
		this.block = block;
		this.localFailureModelIndex = -1;
	}

	/// <summary>
	/// Fills the dialog once it has been created; section 0 runs every branch of UpdateControls.
	/// </summary>
	private void RBDBlockForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// Refreshes the part of the dialog named by section. Section 0 runs every block below,
	/// including the one-time setup; any other number runs only the matching block, so
	/// UpdateControls(21), for example, only repaints the background swatch. Setting SelectedIndex
	/// or Checked here raises the matching change handlers. Those handlers compare against the
	/// record before writing, so a refresh that shows the record's own values leaves the record
	/// unchanged.
	/// </summary>
	private void UpdateControls(int section)
	{
		this.updating = true;
		// One-time setup, reached only from Load, since no handler passes 0.
		if (section == 0)
		{
			// Depth decides which tabs remain. With Depth -1 the IEC tab stays and Appearance is
			// removed; otherwise IEC is removed, and the DAL tab stays only for a block that is
			// not IsVisible.
			if (this.block.Depth != -1)
			{
				this.tabControl.TabPages.Remove(this.iecTab);
			}
			if (this.block.Depth == -1)
			{
				this.tabControl.TabPages.Remove(this.appearanceTab);
			}
			if (this.block.Depth == -1 || this.block.IsVisible)
			{
				this.tabControl.TabPages.Remove(this.arp4754ATab);
			}
			// Caps typed input at the data manager's limits: the ID and classification fields at
			// DefaultWidth, the description at MaxStringLength.
			this.id.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			this.analyst.MaxLength = ProjectDataManager.DefaultWidth;
			this.lcn.MaxLength = ProjectDataManager.DefaultWidth;
			this.partNumber.MaxLength = ProjectDataManager.DefaultWidth;
			this.alternatePartNumber.MaxLength = ProjectDataManager.DefaultWidth;
			this.referenceID.MaxLength = ProjectDataManager.DefaultWidth;
			// Appends the block to the caption. For example, caption "Block Properties", ID P1 and
			// description Pump give "Block Properties - P1 : Pump"; with an empty description only
			// " - P1" is added.
			if (this.block.Title.Length > 0)
			{
				base.Text = string.Concat(new string[]
				{
					this.Text,
					" - ",
					this.block.Name,
					" : ",
					this.block.Title
				});
			}
			else
			{
				this.Text = this.Text + " - " + this.block.Name;
			}
			// When the project's UseCustomPalette flag is set, the ID box forces upper case, so a
			// typed ID reaches the record in capitals.
			if (this.project.UseCustomPalette)
			{
				this.id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			}
			if (this.block.Index != -1)
			{
				RuleGroup failureModel = this.project.GetFailureModel(this.block.Index);
				if (!failureModel.IsUnconditional)
				{
					this.localFailureModelIndex = this.block.Index;
				}
			}
			// A block with no position in the project has no reference lookup to show, so the
			// Dependencies button is hidden.
			if (this.blockIndex == -1)
			{
				this.dependencyButton.Visible = false;
			}
		}
		if (section == 0 || section == 1)
		{
			this.id.Text = this.block.Name;
			this.description.Text = this.block.Title;
			// The check box mirrors LinkType. Setting it fires useMarkovModel_CheckedChanged,
			// which finds no difference and does nothing.
			if (this.block.LinkType == AnalysisState.LinkKind.MarkovModel)
			{
				this.useMarkovModel.Checked = true;
			}
			else
			{
				this.useMarkovModel.Checked = false;
			}
			// The classification fields sit in generally named record properties: Family holds the
			// analyst, Code the LCN, Note the part number, Comment the alternate part number and
			// Tag the reference ID. ok_Click writes them back in the same mapping.
			this.analyst.Text = this.block.Family;
			this.lcn.Text = this.block.Code;
			this.partNumber.Text = this.block.Note;
			this.alternatePartNumber.Text = this.block.Comment;
			this.referenceID.Text = this.block.Tag;
		}
		// Section 2 shows which model is assigned. For a failure-model link, Index selects the
		// model; its name gets a "(Generic)" suffix in dark red when IsUnconditional, otherwise
		// "(Local)" in dark green. For a Markov link, ParentIndex selects the model and the name
		// is shown in black. An index of -1 shows "No model assigned".
		if (section == 0 || section == 2)
		{
			if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
			{
				this.genericMarkovLabel.Text = Translator.Translate("Failure model") + ":";
				if (this.block.Index == -1)
				{
					this.failureModelTextBox.Text = Translator.Translate("No model assigned");
					this.failureModelTextBox.ForeColor = System.Drawing.Color.Black;
				}
				else
				{
					RuleGroup failureModel2 = this.project.GetFailureModel(this.block.Index);
					string text = failureModel2.Name;
					if (failureModel2.IsUnconditional)
					{
						text = text + " " + Translator.Translate("(Generic)");
					}
					else
					{
						text = text + " " + Translator.Translate("(Local)");
					}
					this.failureModelTextBox.Text = text;
					if (failureModel2.IsUnconditional)
					{
						this.failureModelTextBox.ForeColor = System.Drawing.Color.DarkRed;
					}
					else
					{
						this.failureModelTextBox.ForeColor = System.Drawing.Color.DarkGreen;
					}
				}
			}
			else if (this.block.LinkType == AnalysisState.LinkKind.MarkovModel)
			{
				this.genericMarkovLabel.Text = Translator.Translate("Markov model") + ":";
				if (this.block.ParentIndex == -1)
				{
					this.failureModelTextBox.Text = Translator.Translate("No model assigned");
					this.failureModelTextBox.ForeColor = System.Drawing.Color.Black;
				}
				else
				{
					MarkovModel markovModel = this.project.GetMarkovModel(this.block.ParentIndex);
					this.failureModelTextBox.Text = markovModel.Name;
					this.failureModelTextBox.ForeColor = System.Drawing.Color.Black;
				}
			}
		}
		// Section 3 rebuilds the CCF list: the not-set entry plus every project CCF model name,
		// sorted by the combo. Because of the sorting, list positions do not match model indexes,
		// so the assigned model is found by exact name; Level -1 selects the not-set entry.
		if (section == 0 || section == 3)
		{
			this.ccfModelCombo.BeginUpdate();
			this.ccfModelCombo.Items.Clear();
			this.ccfModelCombo.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < this.project.CcfModelCount(); i++)
			{
				ComponentSpec ccfModel = this.project.GetCcfModel(i);
				this.ccfModelCombo.Items.Add(ccfModel.Name);
			}
			int index = -1;
			if (this.block.Level == -1)
			{
				index = this.ccfModelCombo.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				ComponentSpec assignedCcfModel = this.project.GetCcfModel(this.block.Level);
				index = this.ccfModelCombo.FindStringExact(assignedCcfModel.Name);
			}
			// FindStringExact returns -1 when no entry matches, and that clears the selection.
			this.ccfModelCombo.SelectedIndex = index;
			this.ccfModelCombo.EndUpdate();
		}
		// Width and height are shown with ToString and parsed back with ValueConverter.ParseDouble
		// in ok_Click.
		if (section == 0 || section == 4)
		{
			this.width.Text = this.block.Width.ToString();
			this.height.Text = this.block.Height.ToString();
		}
		// Section 5 previews the description font. When Font is non-empty it uses the block's own
		// font: name in Font, size in Spacing, style bits in Left, ARGB color in Top. Otherwise it
		// uses the project's Ninth* defaults. The preview is always drawn at 8.25 pt while the
		// text shows the stored size, for example "Arial, 14pt".
		if (section == 0 || section == 5)
		{
			if (this.block.Font.Length > 0)
			{
				this.descriptionFont.Text = this.block.Font + ", " + this.block.Spacing + "pt";
				System.Drawing.Font font = new System.Drawing.Font(this.block.Font, 8.25f, (System.Drawing.FontStyle)this.block.Left);
				this.descriptionFont.Font = font;
				this.descriptionFont.ForeColor = ValueConverter.ColorFromArgb(this.block.Top);
			}
			else
			{
				this.descriptionFont.Text = this.project.NinthLabel + ", " + this.project.NinthWeight + "pt";
				System.Drawing.Font font2 = new System.Drawing.Font(this.project.NinthLabel, 8.25f, (System.Drawing.FontStyle)this.project.NinthMin);
				this.descriptionFont.Font = font2;
				this.descriptionFont.ForeColor = ValueConverter.ColorFromArgb(this.project.NinthMax);
			}
		}
		// Section 6 does the same for the ID font, stored in Style, Ratio, Columns and Rows, with
		// the project's Eighth* values as the default.
		if (section == 0 || section == 6)
		{
			if (this.block.Style.Length > 0)
			{
				this.idFont.Text = this.block.Style + ", " + this.block.Ratio + "pt";
				System.Drawing.Font font3 = new System.Drawing.Font(this.block.Style, 8.25f, (System.Drawing.FontStyle)this.block.Columns);
				this.idFont.Font = font3;
				this.idFont.ForeColor = ValueConverter.ColorFromArgb(this.block.Rows);
			}
			else
			{
				this.idFont.Text = this.project.EighthLabel + ", " + this.project.EighthWeight + "pt";
				System.Drawing.Font font4 = new System.Drawing.Font(this.project.EighthLabel, 8.25f, (System.Drawing.FontStyle)this.project.EighthMin);
				this.idFont.Font = font4;
				this.idFont.ForeColor = ValueConverter.ColorFromArgb(this.project.EighthMax);
			}
		}
		// The hyperlink is stored in the record's Group property.
		if (section == 0 || section == 12)
		{
			this.hyperlink.Text = this.block.Group;
		}
		// Section 13 loads the eight notes, which are stored in Caption, Header, Footer, Prefix,
		// Suffix, Unit, Formula and Label in that order. Each box is limited to RowLimit
		// characters, and each tab takes its caption from ReferenceNames, which must hold at least
		// eight entries.
		if (section == 0 || section == 13)
		{
			this.notes1.Text = this.block.Caption;
			this.notes2.Text = this.block.Header;
			this.notes3.Text = this.block.Footer;
			this.notes4.Text = this.block.Prefix;
			this.notes5.Text = this.block.Suffix;
			this.notes6.Text = this.block.Unit;
			this.notes7.Text = this.block.Formula;
			this.notes8.Text = this.block.Label;
			this.notes1.MaxLength = ProjectDataManager.RowLimit;
			this.notes2.MaxLength = ProjectDataManager.RowLimit;
			this.notes3.MaxLength = ProjectDataManager.RowLimit;
			this.notes4.MaxLength = ProjectDataManager.RowLimit;
			this.notes5.MaxLength = ProjectDataManager.RowLimit;
			this.notes6.MaxLength = ProjectDataManager.RowLimit;
			this.notes7.MaxLength = ProjectDataManager.RowLimit;
			this.notes8.MaxLength = ProjectDataManager.RowLimit;
			this.notes1Tab.Text = this.project.ReferenceNames[0];
			this.notes2Tab.Text = this.project.ReferenceNames[1];
			this.notes3Tab.Text = this.project.ReferenceNames[2];
			this.notes4Tab.Text = this.project.ReferenceNames[3];
			this.notes5Tab.Text = this.project.ReferenceNames[4];
			this.notes6Tab.Text = this.project.ReferenceNames[5];
			this.notes7Tab.Text = this.project.ReferenceNames[6];
			this.notes8Tab.Text = this.project.ReferenceNames[7];
		}
		// The required risk reduction factor is stored in Scale and formatted by ValueConverter.
		if (section == 0 || section == 15)
		{
			this.rrfRequirement.Text = ValueConverter.FormatNumber(this.block.Scale);
		}
		// Section 16 lists one SIL label per ProbabilityBand value counted from 0, so Band cast to
		// int is the list position. Items are appended without clearing, and only the Load pass
		// reaches this section.
		if (section == 0 || section == 16)
		{
			this.silRequirement.BeginUpdate();
			for (int j = 0; j < AnalysisState.CountSafetyLevels(); j++)
			{
				this.silRequirement.Items.Add(AnalysisState.SafetyLevelLabel((AnalysisState.ProbabilityBand)j));
			}
			this.silRequirement.SelectedIndex = (int)this.block.Band;
			this.silRequirement.EndUpdate();
		}
		// With ValidateOnImport set, the SIL choice is locked and the RRF box is editable; with it
		// clear, the reverse holds.
		if (section == 0 || section == 17)
		{
			if (this.project.ValidateOnImport)
			{
				this.silRequirement.Enabled = false;
			}
			else
			{
				this.silRequirement.Enabled = true;
			}
			if (this.project.ValidateOnImport)
			{
				this.rrfRequirement.Enabled = true;
			}
			else
			{
				this.rrfRequirement.Enabled = false;
			}
		}
		// Section 18 lists one label per EventState value counted from 0, so the record's State
		// cast to int selects the matching entry.
		if (section == 0 || section == 18)
		{
			this.logicMode.BeginUpdate();
			this.logicMode.Items.Clear();
			for (int k = 0; k < AnalysisState.CountProbabilityModes(); k++)
			{
				this.logicMode.Items.Add(AnalysisState.ProbabilityModeLabel((AnalysisState.EventState)k));
			}
			this.logicMode.SelectedIndex = (int)this.block.State;
			this.logicMode.EndUpdate();
		}
		// Section 20 rebuilds the bitmap list the same way as the CCF list: the not-set entry plus
		// every library bitmap name, sorted, with Repeat -1 selecting not-set and any other Repeat
		// matched by name.
		if (section == 0 || section == 20)
		{
			this.bitmap.BeginUpdate();
			this.bitmap.Items.Clear();
			this.bitmap.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < this.project.LibraryBitmapCount(); i++)
			{
				ImageItem image = this.project.GetLibraryBitmap(i);
				this.bitmap.Items.Add(image.Name);
			}
			int index2 = -1;
			if (this.block.Repeat == -1)
			{
				index2 = this.bitmap.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			else
			{
				ImageItem assignedImage = this.project.GetLibraryBitmap(this.block.Repeat);
				index2 = this.bitmap.FindStringExact(assignedImage.Name);
			}
			this.bitmap.SelectedIndex = index2;
			this.bitmap.EndUpdate();
		}
		// Section 21 colors the swatch. Stride -1 means the block has no color of its own, so the
		// project default for its logic mode is used: CheckedCount for Normal, ModifiedCount for
		// Parallel, ErrorCount for Standby. A set Stride, or Stride -1 with any other state, is
		// passed to ColorFromArgb unchanged.
		if (section == 0 || section == 21)
		{
			if (this.block.Stride == -1 && this.block.State == AnalysisState.EventState.Normal)
			{
				this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.project.CheckedCount);
			}
			else if (this.block.Stride == -1 && this.block.State == AnalysisState.EventState.Parallel)
			{
				this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.project.ModifiedCount);
			}
			else if (this.block.Stride == -1 && this.block.State == AnalysisState.EventState.Standby)
			{
				this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.project.ErrorCount);
			}
			else
			{
				this.backgroundColor.BackColor = ValueConverter.ColorFromArgb(this.block.Stride);
			}
		}
		// Section 22 shows quantity (Step) and vote number (Divisor) as integers; ok_Click parses
		// them back and compares them.
		if (section == 0 || section == 22)
		{
			this.quantity.Text = ValueConverter.FormatInteger(this.block.Step);
			this.voteNo.Text = ValueConverter.FormatInteger(this.block.Divisor);
		}
		// The condition reduces to IsVisible with an EventType other than Voting, and in that case
		// quantity and vote number are hidden. They show for blocks that are not IsVisible or that
		// use Voting, which are the same cases ok_Click checks.
		if (section == 0 || section == 23)
		{
			if (this.block.IsVisible && (!this.block.IsVisible || this.block.EventType != AnalysisState.EventKind.Voting))
			{
				this.quantity.Visible = false;
				this.voteNo.Visible = false;
				this.quantityLabel.Visible = false;
				this.voteNoLabel.Visible = false;
			}
			else
			{
				this.quantity.Visible = true;
				this.voteNo.Visible = true;
				this.quantityLabel.Visible = true;
				this.voteNoLabel.Visible = true;
			}
			// An IsVisible block hides every model, CCF and logic-mode control. Section 25, run
			// later in the same pass, can set newLocalModelButton visible again for failure-model
			// links.
			if (this.block.IsVisible)
			{
				this.selectGenericMarkovlButton.Visible = false;
				this.newGenericModelButton.Visible = false;
				this.editGenericButton.Visible = false;
				this.newLocalModelButton.Visible = false;
				this.clearGenericMarkovButton.Visible = false;
				this.useMarkovModel.Visible = false;
				this.failureModelTextBox.Visible = false;
				this.genericMarkovLabel.Visible = false;
				this.ccfModelCombo.Visible = false;
				this.ccfModelLabel.Visible = false;
				this.logicMode.Visible = false;
				this.logicModeLabel.Visible = false;
				this.selectCCFButton.Visible = false;
				this.editCCFButton.Visible = false;
				this.newCCFButton.Visible = false;
			}
			else
			{
				this.selectGenericMarkovlButton.Visible = true;
				this.newGenericModelButton.Visible = true;
				this.editGenericButton.Visible = true;
				this.newLocalModelButton.Visible = true;
				this.clearGenericMarkovButton.Visible = true;
				this.useMarkovModel.Visible = true;
				this.failureModelTextBox.Visible = true;
				this.genericMarkovLabel.Visible = true;
				this.ccfModelCombo.Visible = true;
				this.ccfModelLabel.Visible = true;
				this.logicMode.Visible = true;
				this.logicModeLabel.Visible = true;
				this.selectCCFButton.Visible = true;
				this.editCCFButton.Visible = true;
				this.newCCFButton.Visible = true;
			}
		}
		// The modularization choice appears only for an IsVisible block whose Depth is not -1.
		if (section == 0 || section == 24)
		{
			if (this.block.IsVisible && this.block.Depth != -1)
			{
				this.modularization.Visible = true;
				this.modularizationLabel.Visible = true;
			}
			else
			{
				this.modularization.Visible = false;
				this.modularizationLabel.Visible = false;
			}
		}
		// Section 25 sets up the model buttons. New-local is shown only for failure-model links
		// and is disabled while a local model is already assigned. Clear and edit need an
		// assignment: Index for failure models, ParentIndex for Markov models. The tool tips
		// change wording with the link kind.
		if (section == 0 || section == 25)
		{
			if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
			{
				this.newLocalModelButton.Visible = true;
			}
			else
			{
				this.newLocalModelButton.Visible = false;
			}
			if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
			{
				if (this.block.Index != -1)
				{
					RuleGroup failureModel3 = this.project.GetFailureModel(this.block.Index);
					if (!failureModel3.IsUnconditional)
					{
						this.newLocalModelButton.Enabled = false;
					}
					else
					{
						this.newLocalModelButton.Enabled = true;
					}
					this.clearGenericMarkovButton.Enabled = true;
					this.editGenericButton.Enabled = true;
				}
				else
				{
					this.newLocalModelButton.Enabled = true;
					this.clearGenericMarkovButton.Enabled = false;
					this.editGenericButton.Enabled = false;
				}
			}
			else if (this.block.ParentIndex != -1)
			{
				this.clearGenericMarkovButton.Enabled = true;
				this.editGenericButton.Enabled = true;
			}
			else
			{
				this.clearGenericMarkovButton.Enabled = false;
				this.editGenericButton.Enabled = false;
			}
			if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
			{
				this.toolTip.SetToolTip(this.selectGenericMarkovlButton, Translator.Translate("Select an existing generic failure model"));
				this.toolTip.SetToolTip(this.newLocalModelButton, Translator.Translate("Create a new local failure model"));
				this.toolTip.SetToolTip(this.newGenericModelButton, Translator.Translate("Create a new generic failure model"));
				this.toolTip.SetToolTip(this.editGenericButton, Translator.Translate("Edit the assigned failure model properties"));
				this.toolTip.SetToolTip(this.clearGenericMarkovButton, Translator.Translate("Remove the failure model assignment"));
			}
			else
			{
				this.toolTip.SetToolTip(this.selectGenericMarkovlButton, Translator.Translate("Select an existing Markov model"));
				this.toolTip.SetToolTip(this.newGenericModelButton, Translator.Translate("Create a new Markov model"));
				this.toolTip.SetToolTip(this.editGenericButton, Translator.Translate("Edit the assigned Markov model properties"));
				this.toolTip.SetToolTip(this.clearGenericMarkovButton, Translator.Translate("Remove the Markov model assignment"));
			}
		}
		// Section 26 lists one label per EventKind value counted from 0, so EventType cast to int
		// selects the entry.
		if (section == 0 || section == 26)
		{
			this.modularization.BeginUpdate();
			this.modularization.Items.Clear();
			for (int l = 0; l < AnalysisState.CountOverrideModes(); l++)
			{
				this.modularization.Items.Add(AnalysisState.OverrideModeLabel((AnalysisState.EventKind)l));
			}
			this.modularization.SelectedIndex = (int)this.block.EventType;
			this.modularization.EndUpdate();
		}
		if (section == 0 || section == 27)
		{
			this.toolTip.SetToolTip(this.selectCCFButton, Translator.Translate("Select an existing CCF model"));
			this.toolTip.SetToolTip(this.newCCFButton, Translator.Translate("Create a new CCF model"));
			this.toolTip.SetToolTip(this.editCCFButton, Translator.Translate("Edit the assigned CCF model properties"));
		}
		// Editing a CCF model needs an assigned one, so the edit button follows whether Level is
		// -1.
		if (section == 0 || section == 28)
		{
			if (this.block.Level != -1)
			{
				this.editCCFButton.Enabled = true;
			}
			else
			{
				this.editCCFButton.Enabled = false;
			}
		}
		// The DAL level choice is enabled only while IsLocked is set, which is the value the "DAL
		// enabled" box edits.
		if (section == 0 || section == 29)
		{
			if (this.block.IsLocked)
			{
				this.dalRequirement.Enabled = true;
				this.dalRequirementLabel.Enabled = true;
			}
			else
			{
				this.dalRequirement.Enabled = false;
				this.dalRequirementLabel.Enabled = false;
			}
		}
		// Setting Checked fires dalEnabled_CheckedChanged, which sees no difference and does
		// nothing.
		if (section == 0 || section == 30)
		{
			this.dalEnabled.Checked = this.block.IsLocked;
		}
		// Section 31 lists one label per SafetyIntegrityLevel value counted from 0, so
		// IntegrityLevel cast to int is the list position. Like section 16, it appends without
		// clearing.
		if (section == 0 || section == 31)
		{
			this.dalRequirement.BeginUpdate();
			for (int m = 0; m < AnalysisHelpers.GetDefaultLevelCount(); m++)
			{
				this.dalRequirement.Items.Add(AnalysisHelpers.GetLevelName((AnalysisHelpers.SafetyIntegrityLevel)m));
			}
			this.dalRequirement.SelectedIndex = (int)this.block.IntegrityLevel;
			this.dalRequirement.EndUpdate();
		}
		this.updating = false;
	}

	/// <summary>
	/// Copies the trimmed text fields and the parsed numbers into the record first, then runs the
	/// checks. A failed check returns without setting DialogResult, so the dialog stays open, but
	/// the record already holds the typed values. The OK button has no preset DialogResult, so only
	/// the last step here closes the dialog; Cancel closes through its own DialogResult.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		this.block.Name = this.id.Text.Trim();
		this.block.Title = this.description.Text.Trim();
		this.block.Caption = this.notes1.Text.Trim();
		this.block.Header = this.notes2.Text.Trim();
		this.block.Footer = this.notes3.Text.Trim();
		this.block.Prefix = this.notes4.Text.Trim();
		this.block.Suffix = this.notes5.Text.Trim();
		this.block.Unit = this.notes6.Text.Trim();
		this.block.Formula = this.notes7.Text.Trim();
		this.block.Label = this.notes8.Text.Trim();
		this.block.Family = this.analyst.Text.Trim();
		this.block.Code = this.lcn.Text.Trim();
		this.block.Note = this.partNumber.Text.Trim();
		this.block.Comment = this.alternatePartNumber.Text.Trim();
		this.block.Tag = this.referenceID.Text.Trim();
		this.block.Width = ValueConverter.ParseDouble(this.width.Text);
		this.block.Height = ValueConverter.ParseDouble(this.height.Text);
		this.block.Step = ValueConverter.ParseInt(this.quantity.Text);
		this.block.Divisor = ValueConverter.ParseInt(this.voteNo.Text);
		this.block.Scale = ValueConverter.ParseDouble(this.rrfRequirement.Text);
		this.block.Group = this.hyperlink.Text.Trim();
		// The vote check applies where quantity and vote number are shown. For example, quantity 2
		// with vote 3 is rejected, while quantity 2 with vote 2 passes.
		if (!this.block.IsVisible || (this.block.IsVisible && this.block.EventType == AnalysisState.EventKind.Voting))
		{
			if (this.block.Divisor > this.block.Step)
			{
				MessageHelper.ShowMessage(Translator.Translate("Vote number must be <= quantity"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
		}
		// Looks up the trimmed ID among the RBD blocks. A hit at a different position is a clash,
		// so a block can keep its own ID; with blockIndex -1, any hit is a clash.
		int num = this.project.FindRbdBlock(this.block.Name);
		if (num != -1 && this.blockIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), System.Windows.Forms.MessageBoxButtons.OK);
			return;
		}
		// The record's own validation comes last; if it fails, the dialog stays open.
		if (this.block.Validate())
		{
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}

	/// <summary>
	/// Maps the chosen entry back to a model index by name, since the sorted list order differs
	/// from project order; an empty name is used when nothing is selected. Only an actual change is
	/// written, and then section 28 refreshes the edit button.
	/// </summary>
	private void ccfModelCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		string name = "";
		if (this.ccfModelCombo.SelectedIndex >= 0)
		{
			name = (string)this.ccfModelCombo.Items[this.ccfModelCombo.SelectedIndex];
		}
		int num = this.project.FindCcfModel(name);
		if (num != this.block.Level)
		{
			this.block.Level = num;
			this.UpdateControls(28);
		}
	}

	/// <summary>
	/// Stores the logic mode and always refreshes the swatch, because the default background color
	/// depends on the state.
	/// </summary>
	private void logicMode_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.logicMode.SelectedIndex >= 0 && this.block.State != (AnalysisState.EventState)this.logicMode.SelectedIndex)
		{
			this.block.State = (AnalysisState.EventState)this.logicMode.SelectedIndex;
		}
		this.UpdateControls(21);
	}

	/// <summary>
	/// The list position equals the ProbabilityBand value, as filled in section 16.
	/// </summary>
	private void silRequirement_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.silRequirement.SelectedIndex >= 0 && this.block.Band != (AnalysisState.ProbabilityBand)this.silRequirement.SelectedIndex)
		{
			this.block.Band = (AnalysisState.ProbabilityBand)this.silRequirement.SelectedIndex;
		}
	}

	/// <summary>
	/// The list position equals the SafetyIntegrityLevel value, as filled in section 31.
	/// </summary>
	private void dalRequirement_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.dalRequirement.SelectedIndex >= 0 && this.block.IntegrityLevel != (AnalysisHelpers.SafetyIntegrityLevel)this.dalRequirement.SelectedIndex)
		{
			this.block.IntegrityLevel = (AnalysisHelpers.SafetyIntegrityLevel)this.dalRequirement.SelectedIndex;
		}
	}

	/// <summary>
	/// Like the CCF combo, maps the chosen name back to a library bitmap index and stores it in
	/// Repeat only when it differs.
	/// </summary>
	private void bitmap_SelectedIndexChanged(object sender, EventArgs e)
	{
		string name = "";
		if (this.bitmap.SelectedIndex >= 0)
		{
			name = (string)this.bitmap.Items[this.bitmap.SelectedIndex];
		}
		int num = this.project.FindLibraryBitmap(name);
		if (num != this.block.Repeat)
		{
			this.block.Repeat = num;
		}
	}

	/// <summary>
	/// Opens a color dialog seeded with the block's color and the 16 custom colors of the project
	/// returned by GetCurrentProject. On OK, the chosen color goes into Stride and the custom
	/// colors are copied back into that project's Indices. The swatch is refreshed whether or not
	/// OK was pressed.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		FaultTreeModel currentProject = StartupManager.GetCurrentProject();
		ColorDialog colorDialog = new ColorDialog();
		colorDialog.Color = ValueConverter.ColorFromArgb(this.block.Stride);
		colorDialog.CustomColors = currentProject.Indices;
		if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			this.block.Stride = ValueConverter.ColorToArgbOrDefault(colorDialog.Color, true);
			for (int i = 0; i < 16; i++)
			{
				currentProject.Indices[i] = colorDialog.CustomColors[i];
			}
		}
		this.UpdateControls(21);
	}

	/// <summary>
	/// Resets to the default: Stride -1 makes section 21 use the project color for the block's
	/// logic mode.
	/// </summary>
	private void button2_Click(object sender, EventArgs e)
	{
		this.block.Stride = -1;
		this.UpdateControls(21);
	}

	/// <summary>
	/// Creates a model through a child dialog and assigns it to the block. For a failure-model
	/// link, the new model is named with the next generated code and takes the project's FMEA
	/// standard. It copies the settings of the assigned model, if there is one, and is marked
	/// IsUnconditional so it shows as generic. It is added to the project only on OK:
	/// AddFailureModel creates an entry, the edited model is copied into it, the views are notified
	/// and the block takes the new index.
	/// </summary>
	private void newGenericModelButton_Click(object sender, EventArgs e)
	{
		if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
		{
			FaultTreeModel currentProject = StartupManager.GetCurrentProject();
			string text = currentProject.GetObjectCode(FaultTreeModel.ObjectType.FAILUREMODEL);
			RuleGroup newModel = new RuleGroup(text);
			newModel.Settings.FmeaStandard = currentProject.FmeaStandard;
			// The generated name is saved here because CopyFrom overwrites it with the source
			// model's name.
			if (this.block.Index != -1)
			{
				string name = newModel.Name;
				newModel.CopyFrom(currentProject.GetFailureModel(this.block.Index));
				newModel.Name = name;
			}
			newModel.IsUnconditional = true;
			FailureModelForm failureModelForm = new FailureModelForm(currentProject, -1, newModel);
			failureModelForm.ShowDialog();
			if (failureModelForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				int num = currentProject.AddFailureModel(newModel.Name);
				RuleGroup addedModel = currentProject.GetFailureModel(num);
				addedModel.CopyFrom(newModel);
				TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, currentProject, num, -1, -1));
				ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.FAILUREMODEL);
				ChartPlotter.UpdateChart2();
				this.block.Index = num;
				if (!addedModel.IsUnconditional)
				{
					this.localFailureModelIndex = num;
				}
				this.UpdateControls(2);
				this.UpdateControls(25);
				return;
			}
		}
		else
		{
			// For a Markov link, a fresh model is initialized from the project, edited, and added
			// the same way. When the project's BlockCount is -1 it takes the new model's index,
			// and open model views are refreshed.
			FaultTreeModel currentProject2 = StartupManager.GetCurrentProject();
			string text2 = currentProject2.GetObjectCode(FaultTreeModel.ObjectType.MARKOVMODEL);
			MarkovModel newMarkovModel = new MarkovModel(text2);
			newMarkovModel.InitializeFrom(currentProject2);
			MarkovModelForm markovModelForm = new MarkovModelForm(currentProject2, -1, newMarkovModel, MarkovModelForm.MarkovFormMode.General);
			markovModelForm.ShowDialog();
			if (markovModelForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				int num2 = currentProject2.AddMarkovModel(newMarkovModel.Name);
				MarkovModel addedMarkovModel = currentProject2.GetMarkovModel(num2);
				addedMarkovModel.CopyFrom(newMarkovModel);
				if (currentProject2.BlockCount == -1)
				{
					currentProject2.BlockCount = num2;
				}
				TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, currentProject2, num2, -1, -1));
				ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.MARKOVMODEL);
				ChartPlotter.UpdateChart2();
				this.block.ParentIndex = num2;
				this.UpdateControls(2);
				this.UpdateControls(25);
				DiagramRenderer.ParentForm.RefreshModelViews();
			}
		}
	}

	/// <summary>
	/// Edits a copy so that Cancel leaves the project model unchanged. On OK, NotifyIfChanged is
	/// given the original while it still holds the old values; only then does CopyFrom write the
	/// edits back.
	/// </summary>
	private void editGenericButton_Click(object sender, EventArgs e)
	{
		if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
		{
			// Does nothing when no model is assigned; section 25 also disables the button in that
			// case.
			if (this.block.Index == -1)
			{
				return;
			}
			FaultTreeModel currentProject = StartupManager.GetCurrentProject();
			RuleGroup original = currentProject.GetFailureModel(this.block.Index);
			RuleGroup edited = new RuleGroup("");
			edited.CopyFrom(original);
			FailureModelForm failureModelForm = new FailureModelForm(currentProject, this.block.Index, edited);
			failureModelForm.ShowDialog();
			if (failureModelForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				RuleGroup.NotifyIfChanged(currentProject, original, edited);
				original.CopyFrom(edited);
				TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, currentProject, this.block.Index, -1, -1));
				ChangeNotifier.NotifyObjectChanged(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, currentProject, this.block.Index, -1, -1));
				ChartPlotter.UpdateChart2();
				DiagramRenderer.RefreshDiagram();
				return;
			}
		}
		else
		{
			if (this.block.ParentIndex == -1)
			{
				return;
			}
			FaultTreeModel currentProject2 = StartupManager.GetCurrentProject();
			MarkovModel originalMarkov = currentProject2.GetMarkovModel(this.block.ParentIndex);
			MarkovModel editedMarkov = new MarkovModel("");
			editedMarkov.CopyFrom(originalMarkov);
			MarkovModelForm markovModelForm = new MarkovModelForm(currentProject2, this.block.ParentIndex, editedMarkov, MarkovModelForm.MarkovFormMode.General);
			markovModelForm.ShowDialog();
			if (markovModelForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				MarkovModel.NotifyIfChanged(currentProject2, originalMarkov, editedMarkov, this.block.ParentIndex);
				originalMarkov.CopyFrom(editedMarkov);
				TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, currentProject2, this.block.ParentIndex, -1, -1));
				ChangeNotifier.NotifyObjectChanged(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, currentProject2, this.block.ParentIndex, -1, -1));
				ChartPlotter.UpdateChart2();
				DiagramRenderer.RefreshDiagram();
				DiagramRenderer.ParentForm.RefreshModelViews();
			}
		}
	}

	/// <summary>
	/// Same create-then-add pattern for CCF models. On OK the block's Level takes the new index,
	/// and sections 3 and 28 rebuild the list and enable editing.
	/// </summary>
	private void newCCFButton_Click(object sender, EventArgs e)
	{
		FaultTreeModel currentProject = StartupManager.GetCurrentProject();
		string text = currentProject.GetObjectCode(FaultTreeModel.ObjectType.CCFMODEL);
		ComponentSpec newCcfModel = new ComponentSpec(text);
		CCFModelForm cCFModelForm = new CCFModelForm(currentProject, -1, newCcfModel);
		cCFModelForm.ShowDialog();
		if (cCFModelForm.DialogResult == System.Windows.Forms.DialogResult.OK)
		{
			int num = currentProject.AddCcfModel(newCcfModel.Name);
			ComponentSpec addedCcfModel = currentProject.GetCcfModel(num);
			addedCcfModel.CopyFrom(newCcfModel);
			TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, currentProject, num, -1, -1));
			ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.CCFMODEL);
			ChartPlotter.UpdateChart2();
			this.block.Level = num;
			this.UpdateControls(3);
			this.UpdateControls(28);
		}
	}

	/// <summary>
	/// Same edit-a-copy pattern for the assigned CCF model; returns at once when Level is -1.
	/// </summary>
	private void editCCFButton_Click(object sender, EventArgs e)
	{
		if (this.block.Level == -1)
		{
			return;
		}
		FaultTreeModel currentProject = StartupManager.GetCurrentProject();
		ComponentSpec original = currentProject.GetCcfModel(this.block.Level);
		ComponentSpec edited = new ComponentSpec("");
		edited.CopyFrom(original);
		CCFModelForm cCFModelForm = new CCFModelForm(currentProject, this.block.Level, edited);
		cCFModelForm.ShowDialog();
		if (cCFModelForm.DialogResult == System.Windows.Forms.DialogResult.OK)
		{
			ComponentSpec.NotifyIfChanged(currentProject, original, edited);
			original.CopyFrom(edited);
			TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, currentProject, this.block.Level, -1, -1));
			ChangeNotifier.NotifyObjectChanged(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, currentProject, this.block.Level, -1, -1));
			ChartPlotter.UpdateChart2();
			DiagramRenderer.RefreshDiagram();
		}
	}

	/// <summary>
	/// Changes the description font. The FontDialog is seeded with the block's font, or the project
	/// default when none is set, at its real size rather than the 8.25 pt preview size. On OK, the
	/// name, size, style bits and ARGB color are stored in Font, Spacing, Left and Top.
	/// </summary>
	private void button7_Click(object sender, EventArgs e)
	{
		System.Drawing.Font font;
		System.Drawing.Color color;
		if (this.block.Font.Length > 0)
		{
			font = new System.Drawing.Font(this.block.Font, this.block.Spacing, (System.Drawing.FontStyle)this.block.Left);
			color = ValueConverter.ColorFromArgb(this.block.Top);
		}
		else
		{
			font = new System.Drawing.Font(this.project.NinthLabel, this.project.NinthWeight, (System.Drawing.FontStyle)this.project.NinthMin);
			color = ValueConverter.ColorFromArgb(this.project.NinthMax);
		}
		FontDialog fontDialog = new FontDialog();
		fontDialog.Font = font;
		fontDialog.Color = color;
		fontDialog.ShowColor = true;
		if (fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
		{
			this.block.Font = fontDialog.Font.Name;
			this.block.Spacing = fontDialog.Font.Size;
			this.block.Left = (int)fontDialog.Font.Style;
			this.block.Top = fontDialog.Color.ToArgb();
			this.UpdateControls(5);
		}
	}

	/// <summary>
	/// An empty Font makes section 5, and any later font dialog, fall back to the project defaults.
	/// </summary>
	private void button8_Click(object sender, EventArgs e)
	{
		this.block.Font = "";
		this.UpdateControls(5);
	}

	/// <summary>
	/// Changes the ID font in the same way, storing the name, size, style and color in Style,
	/// Ratio, Columns and Rows, with the project's Eighth* values as the seed when none is set.
	/// </summary>
	private void button5_Click(object sender, EventArgs e)
	{
		System.Drawing.Font font;
		System.Drawing.Color color;
		if (this.block.Style.Length > 0)
		{
			font = new System.Drawing.Font(this.block.Style, this.block.Ratio, (System.Drawing.FontStyle)this.block.Columns);
			color = ValueConverter.ColorFromArgb(this.block.Rows);
		}
		else
		{
			font = new System.Drawing.Font(this.project.EighthLabel, this.project.EighthWeight, (System.Drawing.FontStyle)this.project.EighthMin);
			color = ValueConverter.ColorFromArgb(this.project.EighthMax);
		}
		FontDialog fontDialog = new FontDialog();
		fontDialog.Font = font;
		fontDialog.Color = color;
		fontDialog.ShowColor = true;
		if (fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
		{
			this.block.Style = fontDialog.Font.Name;
			this.block.Ratio = fontDialog.Font.Size;
			this.block.Columns = (int)fontDialog.Font.Style;
			this.block.Rows = fontDialog.Color.ToArgb();
			this.UpdateControls(6);
		}
	}

	/// <summary>
	/// An empty Style makes section 6 fall back to the project's ID font defaults.
	/// </summary>
	private void button4_Click(object sender, EventArgs e)
	{
		this.block.Style = "";
		this.UpdateControls(6);
	}

	/// <summary>
	/// With CheckFileExists false, the dialog also accepts a name for a file that does not exist.
	/// The path is stored only when it differs, and section 12 then shows it.
	/// </summary>
	private void button10_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		openFileDialog.CheckFileExists = false;
		if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && this.block.Group != openFileDialog.FileName)
		{
			this.block.Group = openFileDialog.FileName;
			this.UpdateControls(12);
		}
	}

	/// <summary>
	/// Opens a fixed web address through Process.Start; the hyperlink box is not changed.
	/// </summary>
	private void button9_Click(object sender, EventArgs e)
	{
		System.Diagnostics.Process process = new System.Diagnostics.Process();
		process.StartInfo.FileName = "http://www.vendor.example";
		process.Start();
	}

	/// <summary>
	/// Saves the box text to the record first, so the link is kept even if launching fails. Any
	/// exception from Process.Start is reported in a dialog instead of propagating.
	/// </summary>
	private void button3_Click(object sender, EventArgs e)
	{
		this.block.Group = this.hyperlink.Text.Trim();
		try
		{
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			process.StartInfo.FileName = this.block.Group;
			process.Start();
		}
		catch (Exception exception)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), exception, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>
	/// Opens the project's picker at the current assignment. Only a result of the matching kind
	/// with a different index changes the block. A newly picked local failure model is also
	/// remembered, and sections 2 and 25 redisplay the assignment.
	/// </summary>
	private void selectGenericMarkovlButton_Click(object sender, EventArgs e)
	{
		if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
		{
			ObjectSlot selected = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, this.project, this.block.Index, -1, -1));
			if (selected.Kind == FaultTreeModel.ObjectType.FAILUREMODEL && this.block.Index != selected.Index)
			{
				this.block.Index = selected.Index;
				if (selected.Index != -1)
				{
					RuleGroup failureModel = this.project.GetFailureModel(selected.Index);
					if (!failureModel.IsUnconditional)
					{
						this.localFailureModelIndex = selected.Index;
					}
				}
				this.UpdateControls(2);
				this.UpdateControls(25);
				return;
			}
		}
		else
		{
			ObjectSlot selectedMarkov = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, this.project, this.block.ParentIndex, -1, -1));
			if (selectedMarkov.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && this.block.ParentIndex != selectedMarkov.Index)
			{
				this.block.ParentIndex = selectedMarkov.Index;
				this.UpdateControls(2);
				this.UpdateControls(25);
			}
		}
	}

	/// <summary>
	/// Picks a CCF model the same way; a change sets Level and refreshes sections 3 and 28.
	/// </summary>
	private void selectCCFButton_Click(object sender, EventArgs e)
	{
		ObjectSlot selected = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, this.project, this.block.Level, -1, -1));
		if (selected.Kind == FaultTreeModel.ObjectType.CCFMODEL && this.block.Level != selected.Index)
		{
			this.block.Level = selected.Index;
			this.UpdateControls(3);
			this.UpdateControls(28);
		}
	}

	/// <summary>
	/// Switching the link kind leaves both Index and ParentIndex as they are; only LinkType
	/// changes, and sections 2 and 25 redisplay the model for the new kind.
	/// </summary>
	private void useMarkovModel_CheckedChanged(object sender, EventArgs e)
	{
		AnalysisState.LinkKind kind = AnalysisState.LinkKind.FailureModel;
		if (this.useMarkovModel.Checked)
		{
			kind = AnalysisState.LinkKind.MarkovModel;
		}
		if (kind != this.block.LinkType)
		{
			this.block.LinkType = kind;
			this.UpdateControls(2);
			this.UpdateControls(25);
		}
	}

	/// <summary>
	/// F1 opens the help page for the selected tab; the seven tabs map to seven pages.
	/// </summary>
	private void RBDBlockForm_HelpRequested(object sender, HelpEventArgs e)
	{
		if (this.tabControl.SelectedTab == this.generalTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_General.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.appearanceTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Appearance.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.notesTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Notes.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.hyperlinkTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Hyperlink.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.classificationTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Classification.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.iecTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_IEC61508.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.arp4754ATab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_DAL.htm");
		}
	}

	/// <summary>
	/// Setting Cancel stops WinForms from switching to its context-help cursor, so the title-bar
	/// help button opens the same page as F1.
	/// </summary>
	private void RBDBlockForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		if (this.tabControl.SelectedTab == this.generalTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_General.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.appearanceTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Appearance.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.notesTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Notes.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.hyperlinkTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Hyperlink.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.classificationTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_Classification.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.iecTab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_IEC61508.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.arp4754ATab)
		{
			HelpLauncher.ShowHelp("RBD_Block_Form_DAL.htm");
		}
	}

	/// <summary>
	/// Works like the generic path, with these differences: the name comes from
	/// GetObjectCodeVariant with true, IsUnconditional is false so the model shows as local, and
	/// the new model's Index is reset to -1. Nothing happens for Markov links, for which section 25
	/// hides this button.
	/// </summary>
	private void newLocalModelButton_Click(object sender, EventArgs e)
	{
		if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
		{
			FaultTreeModel currentProject = StartupManager.GetCurrentProject();
			string text = "";
			text = currentProject.GetObjectCodeVariant(FaultTreeModel.ObjectType.FAILUREMODEL, true);
			RuleGroup newModel = new RuleGroup(text);
			newModel.Settings.FmeaStandard = currentProject.FmeaStandard;
			if (this.block.Index != -1)
			{
				string name = newModel.Name;
				newModel.CopyFrom(currentProject.GetFailureModel(this.block.Index));
				newModel.Name = name;
			}
			newModel.IsUnconditional = false;
			newModel.Index = -1;
			FailureModelForm failureModelForm = new FailureModelForm(currentProject, -1, newModel);
			failureModelForm.ShowDialog();
			if (failureModelForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				int num = currentProject.AddFailureModel(newModel.Name);
				RuleGroup addedModel = currentProject.GetFailureModel(num);
				addedModel.CopyFrom(newModel);
				TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, currentProject, num, -1, -1));
				ChangeNotifier.NotifyTypeChanged(FaultTreeModel.ObjectType.FAILUREMODEL);
				ChartPlotter.UpdateChart2();
				this.block.Index = num;
				if (!addedModel.IsUnconditional)
				{
					this.localFailureModelIndex = num;
				}
				this.UpdateControls(2);
				this.UpdateControls(25);
			}
		}
	}

	/// <summary>
	/// Removes only the assignment for the current link kind; the other index is kept for when the
	/// kind is switched back.
	/// </summary>
	private void clearGenericMarkovButton_Click(object sender, EventArgs e)
	{
		if (this.block.LinkType == AnalysisState.LinkKind.FailureModel)
		{
			this.block.Index = -1;
		}
		else if (this.block.LinkType == AnalysisState.LinkKind.MarkovModel)
		{
			this.block.ParentIndex = -1;
		}
		this.UpdateControls(2);
		this.UpdateControls(25);
	}

	/// <summary>
	/// Stores the chosen mode and re-runs section 23, since Voting decides whether quantity and
	/// vote number are shown.
	/// </summary>
	private void modularization_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.modularization.SelectedIndex >= 0)
		{
			this.block.EventType = (AnalysisState.EventKind)this.modularization.SelectedIndex;
			this.UpdateControls(23);
		}
	}

	/// <summary>
	/// Collects the project's references to this block and shows them in a DependenciesForm owned
	/// by this dialog; a block with index -1 has nothing to look up.
	/// </summary>
	private void dependencyButton_Click(object sender, EventArgs e)
	{
		if (this.blockIndex == -1)
		{
			return;
		}
		ObjectSlot blockSlot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this.project, this.blockIndex, -1, -1);
		SlotList references = this.project.FindReferences(blockSlot, FaultTreeModel.ObjectType.NULLOBJECT);
		DependenciesForm dependenciesForm = new DependenciesForm(blockSlot, references);
		dependenciesForm.ShowDialog(this);
	}

	/// <summary>
	/// Stores only an actual change; section 29 then enables or disables the DAL level choice.
	/// </summary>
	private void dalEnabled_CheckedChanged(object sender, EventArgs e)
	{
		if (this.dalEnabled.Checked != this.block.IsLocked)
		{
			this.block.IsLocked = this.dalEnabled.Checked;
			this.UpdateControls(29);
		}
	}
}
