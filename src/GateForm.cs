/*
 * A modal Windows Forms dialog that shows and edits the properties of one fault-tree logic gate,
 * spread over six tabs: general, appearance, notes, anchored label, hyperlink and IEC 61508. The
 * Load event calls RefreshControls(0) once to fill every control from the gate and the model;
 * later handlers change the gate and call RefreshControls with a section number so that only the
 * affected controls are redrawn. The combo boxes and the font and colour buttons write into the
 * gate as soon as they are used. Text boxes and check boxes are copied into the gate only by
 * ok_Click, which then runs its checks before it sets DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class GateForm : Form
{
	private IContainer components;

	private TabControl tabControl;

	private TabPage generalTab;

	private TabPage notesTab;

	private Button cancel;

	private Button ok;

	private Label idLabel;

	private TextBox id;

	private Label descriptionLabel;

	private TextBox description;

	private TabPage appearanceTab;

	private Button button8;

	private Button button7;

	private Label descriptionFont;

	private Label label3;

	private Button button2;

	private Button button1;

	private Label label17;

	private PictureBox backgroundColor;

	private TabPage hyperlinkTab;

	private Button button3;

	private Label label2;

	private TextBox hyperlink;

	private Label label4;

	private ComboBox type;

	private CheckBox page;

	private Button button4;

	private Label label5;

	private ComboBox tag;

	private Label voteNumberLabel;

	private TextBox voteNumber;

	private CheckBox retainResults;

	private CheckBox includeInPartial;

	private CheckBox extendLabel;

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

	private Button dependencyButton;

	private TabPage iecTab;

	private Label silRequirementLabel;

	private ComboBox silRequirement;

	private TextBox rrfRequirement;

	private Label label1;

	private Label label6;

	private ComboBox modularization;

	private Button button5;

	private Label quantityLabel;

	private TextBox quantity;

	private Button button6;

	private Button button9;

	private Label idFont;

	private Label label8;

	private TabPage labelTab;

	private GroupBox alignmentLabel;

	private RadioButton right;

	private RadioButton centre;

	private RadioButton left;

	private Label heightLabel;

	private TextBox labelHeight;

	private Label widthLabel;

	private TextBox labelWidth;

	private CheckBox border;

	private Label textLabel;

	private TextBox text;

	private Button setFontToDefault;

	private Button defaultBackgroundColor;

	private Button setBackgroundColor;

	private Label backgroundColorLabel;

	private PictureBox labelBackgroundColor;

	private Button changeFont;

	private Label label7;

	private TextBox labelRightMargin;

	private Label label9;

	private TextBox labelLeftMargin;

	private Label quantityVoteNumberLabel;

	private TextBox quantityVoteNumber;

	/// <summary>
	/// The gate being edited, passed in by the caller and changed in place rather than copied, so
	/// changes from the combo boxes and the font and colour buttons are already on it even if the
	/// user then cancels.
	/// </summary>
	private LogicGate gate;

	private FaultTreeModel model;

	/// <summary>
	/// Index of the gate in the model, or -1 when it has none; -1 hides the Dependencies button and
	/// affects the duplicate-ID check in ok_Click.
	/// </summary>
	private int gateIndex;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls, places them on the six tabs and wires their events. Because the
	/// SelectedIndexChanged handlers are attached here, they also fire when RefreshControls later
	/// sets SelectedIndex, and they write that same value back into the gate.
	/// </summary>
	private void InitializeComponent()
	{
		tabControl = new TabControl();
		generalTab = new TabPage();
		quantityVoteNumberLabel = new Label();
		quantityVoteNumber = new TextBox();
		quantityLabel = new Label();
		quantity = new TextBox();
		label6 = new Label();
		modularization = new ComboBox();
		retainResults = new CheckBox();
		includeInPartial = new CheckBox();
		voteNumberLabel = new Label();
		voteNumber = new TextBox();
		label5 = new Label();
		tag = new ComboBox();
		label4 = new Label();
		type = new ComboBox();
		page = new CheckBox();
		descriptionLabel = new Label();
		description = new TextBox();
		idLabel = new Label();
		id = new TextBox();
		appearanceTab = new TabPage();
		button6 = new Button();
		button9 = new Button();
		idFont = new Label();
		label8 = new Label();
		extendLabel = new CheckBox();
		button8 = new Button();
		button7 = new Button();
		descriptionFont = new Label();
		label3 = new Label();
		button2 = new Button();
		button1 = new Button();
		label17 = new Label();
		backgroundColor = new PictureBox();
		notesTab = new TabPage();
		tabControl2 = new TabControl();
		notes1Tab = new TabPage();
		notes1 = new TextBox();
		notes2Tab = new TabPage();
		notes2 = new TextBox();
		notes3Tab = new TabPage();
		notes3 = new TextBox();
		notes4Tab = new TabPage();
		notes4 = new TextBox();
		notes5Tab = new TabPage();
		notes5 = new TextBox();
		notes6Tab = new TabPage();
		notes6 = new TextBox();
		notes7Tab = new TabPage();
		notes7 = new TextBox();
		notes8Tab = new TabPage();
		notes8 = new TextBox();
		labelTab = new TabPage();
		label7 = new Label();
		labelRightMargin = new TextBox();
		label9 = new Label();
		labelLeftMargin = new TextBox();
		setFontToDefault = new Button();
		defaultBackgroundColor = new Button();
		setBackgroundColor = new Button();
		backgroundColorLabel = new Label();
		labelBackgroundColor = new PictureBox();
		changeFont = new Button();
		textLabel = new Label();
		text = new TextBox();
		heightLabel = new Label();
		labelHeight = new TextBox();
		widthLabel = new Label();
		labelWidth = new TextBox();
		border = new CheckBox();
		alignmentLabel = new GroupBox();
		right = new RadioButton();
		centre = new RadioButton();
		left = new RadioButton();
		hyperlinkTab = new TabPage();
		button5 = new Button();
		button4 = new Button();
		button3 = new Button();
		label2 = new Label();
		hyperlink = new TextBox();
		iecTab = new TabPage();
		rrfRequirement = new TextBox();
		label1 = new Label();
		silRequirementLabel = new Label();
		silRequirement = new ComboBox();
		cancel = new Button();
		ok = new Button();
		dependencyButton = new Button();
		tabControl.SuspendLayout();
		generalTab.SuspendLayout();
		appearanceTab.SuspendLayout();
		((ISupportInitialize)backgroundColor).BeginInit();
		notesTab.SuspendLayout();
		tabControl2.SuspendLayout();
		notes1Tab.SuspendLayout();
		notes2Tab.SuspendLayout();
		notes3Tab.SuspendLayout();
		notes4Tab.SuspendLayout();
		notes5Tab.SuspendLayout();
		notes6Tab.SuspendLayout();
		notes7Tab.SuspendLayout();
		notes8Tab.SuspendLayout();
		labelTab.SuspendLayout();
		((ISupportInitialize)labelBackgroundColor).BeginInit();
		alignmentLabel.SuspendLayout();
		hyperlinkTab.SuspendLayout();
		iecTab.SuspendLayout();
		SuspendLayout();
		tabControl.Controls.Add(generalTab);
		tabControl.Controls.Add(appearanceTab);
		tabControl.Controls.Add(notesTab);
		tabControl.Controls.Add(labelTab);
		tabControl.Controls.Add(hyperlinkTab);
		tabControl.Controls.Add(iecTab);
		tabControl.Location = new Point(12, 12);
		tabControl.Name = "tabControl";
		tabControl.SelectedIndex = 0;
		tabControl.Size = new Size(512, 295);
		tabControl.TabIndex = 0;
		tabControl.TabStop = false;
		generalTab.Controls.Add(quantityVoteNumberLabel);
		generalTab.Controls.Add(quantityVoteNumber);
		generalTab.Controls.Add(quantityLabel);
		generalTab.Controls.Add(quantity);
		generalTab.Controls.Add(label6);
		generalTab.Controls.Add(modularization);
		generalTab.Controls.Add(retainResults);
		generalTab.Controls.Add(includeInPartial);
		generalTab.Controls.Add(voteNumberLabel);
		generalTab.Controls.Add(voteNumber);
		generalTab.Controls.Add(label5);
		generalTab.Controls.Add(tag);
		generalTab.Controls.Add(label4);
		generalTab.Controls.Add(type);
		generalTab.Controls.Add(page);
		generalTab.Controls.Add(descriptionLabel);
		generalTab.Controls.Add(description);
		generalTab.Controls.Add(idLabel);
		generalTab.Controls.Add(id);
		generalTab.Location = new Point(4, 22);
		generalTab.Name = "generalTab";
		generalTab.Padding = new Padding(3);
		generalTab.Size = new Size(504, 269);
		generalTab.TabIndex = 0;
		generalTab.Text = "General";
		generalTab.UseVisualStyleBackColor = true;
		quantityVoteNumberLabel.Location = new Point(304, 223);
		quantityVoteNumberLabel.Name = "quantityVoteNumberLabel";
		quantityVoteNumberLabel.Size = new Size(123, 13);
		quantityVoteNumberLabel.TabIndex = 57;
		quantityVoteNumberLabel.Text = "Quantity vote no:";
		quantityVoteNumberLabel.TextAlign = ContentAlignment.TopRight;
		quantityVoteNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		quantityVoteNumber.Location = new Point(429, 220);
		quantityVoteNumber.Name = "quantityVoteNumber";
		quantityVoteNumber.Size = new Size(51, 20);
		quantityVoteNumber.TabIndex = 11;
		quantityLabel.Location = new Point(326, 200);
		quantityLabel.Name = "quantityLabel";
		quantityLabel.Size = new Size(100, 13);
		quantityLabel.TabIndex = 56;
		quantityLabel.Text = "Quantity:";
		quantityLabel.TextAlign = ContentAlignment.TopRight;
		quantity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		quantity.Location = new Point(429, 197);
		quantity.Name = "quantity";
		quantity.Size = new Size(51, 20);
		quantity.TabIndex = 10;
		label6.Location = new Point(12, 168);
		label6.Name = "label6";
		label6.Size = new Size(94, 13);
		label6.TabIndex = 54;
		label6.Text = "Modularization:";
		label6.TextAlign = ContentAlignment.TopRight;
		modularization.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		modularization.DropDownStyle = ComboBoxStyle.DropDownList;
		modularization.FormattingEnabled = true;
		modularization.Location = new Point(109, 165);
		modularization.MaxDropDownItems = 16;
		modularization.Name = "modularization";
		modularization.Size = new Size(132, 21);
		modularization.TabIndex = 7;
		modularization.SelectedIndexChanged += modularization_SelectedIndexChanged;
		retainResults.AutoSize = true;
		retainResults.Location = new Point(109, 200);
		retainResults.Name = "retainResults";
		retainResults.Size = new Size(90, 17);
		retainResults.TabIndex = 8;
		retainResults.Text = "Retain results";
		retainResults.UseVisualStyleBackColor = true;
		includeInPartial.AutoSize = true;
		includeInPartial.Location = new Point(109, 223);
		includeInPartial.Name = "includeInPartial";
		includeInPartial.Size = new Size(143, 17);
		includeInPartial.TabIndex = 9;
		includeInPartial.Text = "Include in partial analysis";
		includeInPartial.UseVisualStyleBackColor = true;
		voteNumberLabel.Location = new Point(6, 142);
		voteNumberLabel.Name = "voteNumberLabel";
		voteNumberLabel.Size = new Size(100, 13);
		voteNumberLabel.TabIndex = 52;
		voteNumberLabel.Text = "Vote number:";
		voteNumberLabel.TextAlign = ContentAlignment.TopRight;
		voteNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		voteNumber.Location = new Point(109, 139);
		voteNumber.Name = "voteNumber";
		voteNumber.Size = new Size(51, 20);
		voteNumber.TabIndex = 5;
		label5.Location = new Point(247, 115);
		label5.Name = "label5";
		label5.Size = new Size(99, 13);
		label5.TabIndex = 3;
		label5.Text = "Tag:";
		label5.TextAlign = ContentAlignment.TopRight;
		tag.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		tag.DropDownStyle = ComboBoxStyle.DropDownList;
		tag.FormattingEnabled = true;
		tag.Location = new Point(349, 112);
		tag.MaxDropDownItems = 16;
		tag.Name = "tag";
		tag.Size = new Size(132, 21);
		tag.TabIndex = 4;
		tag.SelectedIndexChanged += tag_SelectedIndexChanged;
		label4.Location = new Point(12, 115);
		label4.Name = "label4";
		label4.Size = new Size(94, 13);
		label4.TabIndex = 47;
		label4.Text = "Type:";
		label4.TextAlign = ContentAlignment.TopRight;
		type.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		type.DropDownStyle = ComboBoxStyle.DropDownList;
		type.FormattingEnabled = true;
		type.Location = new Point(109, 112);
		type.MaxDropDownItems = 16;
		type.Name = "type";
		type.Size = new Size(132, 21);
		type.TabIndex = 2;
		type.SelectedIndexChanged += type_SelectedIndexChanged;
		page.AutoSize = true;
		page.Location = new Point(349, 142);
		page.Name = "page";
		page.Size = new Size(51, 17);
		page.TabIndex = 6;
		page.Text = "Page";
		page.UseVisualStyleBackColor = true;
		descriptionLabel.Location = new Point(9, 49);
		descriptionLabel.Name = "descriptionLabel";
		descriptionLabel.Size = new Size(97, 13);
		descriptionLabel.TabIndex = 17;
		descriptionLabel.Text = "Description:";
		descriptionLabel.TextAlign = ContentAlignment.TopRight;
		description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		description.Location = new Point(109, 46);
		description.Multiline = true;
		description.Name = "description";
		description.Size = new Size(372, 60);
		description.TabIndex = 1;
		idLabel.Location = new Point(9, 23);
		idLabel.Name = "idLabel";
		idLabel.Size = new Size(97, 13);
		idLabel.TabIndex = 15;
		idLabel.Text = "ID:";
		idLabel.TextAlign = ContentAlignment.TopRight;
		id.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		id.Location = new Point(109, 20);
		id.Name = "id";
		id.Size = new Size(372, 20);
		id.TabIndex = 0;
		appearanceTab.Controls.Add(button6);
		appearanceTab.Controls.Add(button9);
		appearanceTab.Controls.Add(idFont);
		appearanceTab.Controls.Add(label8);
		appearanceTab.Controls.Add(extendLabel);
		appearanceTab.Controls.Add(button8);
		appearanceTab.Controls.Add(button7);
		appearanceTab.Controls.Add(descriptionFont);
		appearanceTab.Controls.Add(label3);
		appearanceTab.Controls.Add(button2);
		appearanceTab.Controls.Add(button1);
		appearanceTab.Controls.Add(label17);
		appearanceTab.Controls.Add(backgroundColor);
		appearanceTab.Location = new Point(4, 22);
		appearanceTab.Name = "appearanceTab";
		appearanceTab.Size = new Size(504, 269);
		appearanceTab.TabIndex = 4;
		appearanceTab.Text = "Appearance";
		appearanceTab.UseVisualStyleBackColor = true;
		button6.Location = new Point(232, 114);
		button6.Name = "button6";
		button6.Size = new Size(105, 23);
		button6.TabIndex = 3;
		button6.Text = "Set to default";
		button6.UseVisualStyleBackColor = true;
		button6.Click += button6_Click;
		button9.Location = new Point(121, 114);
		button9.Name = "button9";
		button9.Size = new Size(105, 23);
		button9.TabIndex = 2;
		button9.Text = "Change font...";
		button9.UseVisualStyleBackColor = true;
		button9.Click += button9_Click;
		idFont.Location = new Point(118, 98);
		idFont.Name = "idFont";
		idFont.Size = new Size(386, 13);
		idFont.TabIndex = 55;
		idFont.Text = "Font...";
		label8.Location = new Point(6, 98);
		label8.Name = "label8";
		label8.Size = new Size(112, 13);
		label8.TabIndex = 54;
		label8.Text = "ID font:";
		label8.TextAlign = ContentAlignment.TopRight;
		extendLabel.AutoSize = true;
		extendLabel.Location = new Point(121, 214);
		extendLabel.Name = "extendLabel";
		extendLabel.Size = new Size(98, 17);
		extendLabel.TabIndex = 6;
		extendLabel.Text = "Extend ID label";
		extendLabel.UseVisualStyleBackColor = true;
		button8.Location = new Point(232, 162);
		button8.Name = "button8";
		button8.Size = new Size(105, 23);
		button8.TabIndex = 5;
		button8.Text = "Set to default";
		button8.UseVisualStyleBackColor = true;
		button8.Click += button8_Click;
		button7.Location = new Point(121, 162);
		button7.Name = "button7";
		button7.Size = new Size(105, 23);
		button7.TabIndex = 4;
		button7.Text = "Change font...";
		button7.UseVisualStyleBackColor = true;
		button7.Click += button7_Click;
		descriptionFont.Location = new Point(118, 146);
		descriptionFont.Name = "descriptionFont";
		descriptionFont.Size = new Size(386, 13);
		descriptionFont.TabIndex = 32;
		descriptionFont.Text = "Font...";
		label3.Location = new Point(6, 146);
		label3.Name = "label3";
		label3.Size = new Size(112, 13);
		label3.TabIndex = 31;
		label3.Text = "Description font:";
		label3.TextAlign = ContentAlignment.TopRight;
		button2.Location = new Point(223, 50);
		button2.Name = "button2";
		button2.Size = new Size(105, 23);
		button2.TabIndex = 1;
		button2.Text = "Set to default";
		button2.UseVisualStyleBackColor = true;
		button2.Click += button2_Click;
		button1.Location = new Point(175, 50);
		button1.Name = "button1";
		button1.Size = new Size(42, 23);
		button1.TabIndex = 0;
		button1.Text = "<<";
		button1.UseVisualStyleBackColor = true;
		button1.Click += button1_Click;
		label17.Location = new Point(3, 54);
		label17.Name = "label17";
		label17.Size = new Size(115, 13);
		label17.TabIndex = 30;
		label17.Text = "Background color:";
		label17.TextAlign = ContentAlignment.TopRight;
		backgroundColor.BackColor = Color.Transparent;
		backgroundColor.Location = new Point(121, 50);
		backgroundColor.Name = "backgroundColor";
		backgroundColor.Size = new Size(46, 22);
		backgroundColor.TabIndex = 29;
		backgroundColor.TabStop = false;
		notesTab.Controls.Add(tabControl2);
		notesTab.Location = new Point(4, 22);
		notesTab.Name = "notesTab";
		notesTab.Padding = new Padding(3);
		notesTab.Size = new Size(504, 269);
		notesTab.TabIndex = 1;
		notesTab.Text = "Notes";
		notesTab.UseVisualStyleBackColor = true;
		tabControl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		tabControl2.Controls.Add(notes1Tab);
		tabControl2.Controls.Add(notes2Tab);
		tabControl2.Controls.Add(notes3Tab);
		tabControl2.Controls.Add(notes4Tab);
		tabControl2.Controls.Add(notes5Tab);
		tabControl2.Controls.Add(notes6Tab);
		tabControl2.Controls.Add(notes7Tab);
		tabControl2.Controls.Add(notes8Tab);
		tabControl2.Location = new Point(14, 15);
		tabControl2.Multiline = true;
		tabControl2.Name = "tabControl2";
		tabControl2.SelectedIndex = 0;
		tabControl2.Size = new Size(474, 240);
		tabControl2.TabIndex = 1;
		notes1Tab.Controls.Add(notes1);
		notes1Tab.Location = new Point(4, 22);
		notes1Tab.Name = "notes1Tab";
		notes1Tab.Padding = new Padding(3);
		notes1Tab.Size = new Size(466, 214);
		notes1Tab.TabIndex = 0;
		notes1Tab.Text = "Notes 1";
		notes1Tab.UseVisualStyleBackColor = true;
		notes1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes1.Location = new Point(6, 6);
		notes1.Multiline = true;
		notes1.Name = "notes1";
		notes1.Size = new Size(454, 202);
		notes1.TabIndex = 3;
		notes2Tab.Controls.Add(notes2);
		notes2Tab.Location = new Point(4, 22);
		notes2Tab.Name = "notes2Tab";
		notes2Tab.Padding = new Padding(3);
		notes2Tab.Size = new Size(466, 214);
		notes2Tab.TabIndex = 1;
		notes2Tab.Text = "Notes 2";
		notes2Tab.UseVisualStyleBackColor = true;
		notes2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes2.Location = new Point(6, 6);
		notes2.Multiline = true;
		notes2.Name = "notes2";
		notes2.Size = new Size(454, 202);
		notes2.TabIndex = 4;
		notes3Tab.Controls.Add(notes3);
		notes3Tab.Location = new Point(4, 22);
		notes3Tab.Name = "notes3Tab";
		notes3Tab.Size = new Size(466, 214);
		notes3Tab.TabIndex = 2;
		notes3Tab.Text = "Notes 3";
		notes3Tab.UseVisualStyleBackColor = true;
		notes3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes3.Location = new Point(6, 6);
		notes3.Multiline = true;
		notes3.Name = "notes3";
		notes3.Size = new Size(454, 202);
		notes3.TabIndex = 4;
		notes4Tab.Controls.Add(notes4);
		notes4Tab.Location = new Point(4, 22);
		notes4Tab.Name = "notes4Tab";
		notes4Tab.Size = new Size(466, 214);
		notes4Tab.TabIndex = 3;
		notes4Tab.Text = "Notes 4";
		notes4Tab.UseVisualStyleBackColor = true;
		notes4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes4.Location = new Point(6, 6);
		notes4.Multiline = true;
		notes4.Name = "notes4";
		notes4.Size = new Size(454, 202);
		notes4.TabIndex = 5;
		notes5Tab.Controls.Add(notes5);
		notes5Tab.Location = new Point(4, 22);
		notes5Tab.Name = "notes5Tab";
		notes5Tab.Size = new Size(466, 214);
		notes5Tab.TabIndex = 4;
		notes5Tab.Text = "Notes 5";
		notes5Tab.UseVisualStyleBackColor = true;
		notes5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes5.Location = new Point(6, 6);
		notes5.Multiline = true;
		notes5.Name = "notes5";
		notes5.Size = new Size(454, 202);
		notes5.TabIndex = 5;
		notes6Tab.Controls.Add(notes6);
		notes6Tab.Location = new Point(4, 22);
		notes6Tab.Name = "notes6Tab";
		notes6Tab.Size = new Size(466, 214);
		notes6Tab.TabIndex = 5;
		notes6Tab.Text = "Notes 6";
		notes6Tab.UseVisualStyleBackColor = true;
		notes6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes6.Location = new Point(6, 6);
		notes6.Multiline = true;
		notes6.Name = "notes6";
		notes6.Size = new Size(454, 202);
		notes6.TabIndex = 5;
		notes7Tab.Controls.Add(notes7);
		notes7Tab.Location = new Point(4, 22);
		notes7Tab.Name = "notes7Tab";
		notes7Tab.Size = new Size(466, 214);
		notes7Tab.TabIndex = 6;
		notes7Tab.Text = "Notes 7";
		notes7Tab.UseVisualStyleBackColor = true;
		notes7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes7.Location = new Point(6, 6);
		notes7.Multiline = true;
		notes7.Name = "notes7";
		notes7.Size = new Size(454, 202);
		notes7.TabIndex = 5;
		notes8Tab.Controls.Add(notes8);
		notes8Tab.Location = new Point(4, 22);
		notes8Tab.Name = "notes8Tab";
		notes8Tab.Size = new Size(466, 214);
		notes8Tab.TabIndex = 7;
		notes8Tab.Text = "Notes 8";
		notes8Tab.UseVisualStyleBackColor = true;
		notes8.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		notes8.Location = new Point(6, 6);
		notes8.Multiline = true;
		notes8.Name = "notes8";
		notes8.Size = new Size(454, 202);
		notes8.TabIndex = 5;
		labelTab.Controls.Add(label7);
		labelTab.Controls.Add(labelRightMargin);
		labelTab.Controls.Add(label9);
		labelTab.Controls.Add(labelLeftMargin);
		labelTab.Controls.Add(setFontToDefault);
		labelTab.Controls.Add(defaultBackgroundColor);
		labelTab.Controls.Add(setBackgroundColor);
		labelTab.Controls.Add(backgroundColorLabel);
		labelTab.Controls.Add(labelBackgroundColor);
		labelTab.Controls.Add(changeFont);
		labelTab.Controls.Add(textLabel);
		labelTab.Controls.Add(text);
		labelTab.Controls.Add(heightLabel);
		labelTab.Controls.Add(labelHeight);
		labelTab.Controls.Add(widthLabel);
		labelTab.Controls.Add(labelWidth);
		labelTab.Controls.Add(border);
		labelTab.Controls.Add(alignmentLabel);
		labelTab.Location = new Point(4, 22);
		labelTab.Name = "labelTab";
		labelTab.Size = new Size(504, 269);
		labelTab.TabIndex = 7;
		labelTab.Text = "Anchored Label";
		labelTab.UseVisualStyleBackColor = true;
		label7.Location = new Point(220, 80);
		label7.Name = "label7";
		label7.Size = new Size(86, 13);
		label7.TabIndex = 84;
		label7.Text = "Right margin:";
		label7.TextAlign = ContentAlignment.TopRight;
		labelRightMargin.Location = new Point(308, 77);
		labelRightMargin.Name = "labelRightMargin";
		labelRightMargin.Size = new Size(86, 20);
		labelRightMargin.TabIndex = 5;
		label9.Location = new Point(18, 80);
		label9.Name = "label9";
		label9.Size = new Size(107, 13);
		label9.TabIndex = 3;
		label9.Text = "Left margin:";
		label9.TextAlign = ContentAlignment.TopRight;
		labelLeftMargin.Location = new Point(128, 77);
		labelLeftMargin.Name = "labelLeftMargin";
		labelLeftMargin.Size = new Size(86, 20);
		labelLeftMargin.TabIndex = 4;
		setFontToDefault.Location = new Point(116, 202);
		setFontToDefault.Name = "setFontToDefault";
		setFontToDefault.Size = new Size(115, 23);
		setFontToDefault.TabIndex = 10;
		setFontToDefault.Text = "Set font to default";
		setFontToDefault.UseVisualStyleBackColor = true;
		setFontToDefault.Click += setFontToDefault_Click;
		defaultBackgroundColor.Location = new Point(284, 237);
		defaultBackgroundColor.Name = "defaultBackgroundColor";
		defaultBackgroundColor.Size = new Size(100, 23);
		defaultBackgroundColor.TabIndex = 13;
		defaultBackgroundColor.Text = "Set to default";
		defaultBackgroundColor.UseVisualStyleBackColor = true;
		defaultBackgroundColor.Click += defaultBackgroundColor_Click;
		setBackgroundColor.Location = new Point(236, 237);
		setBackgroundColor.Name = "setBackgroundColor";
		setBackgroundColor.Size = new Size(42, 23);
		setBackgroundColor.TabIndex = 12;
		setBackgroundColor.Text = "<<";
		setBackgroundColor.UseVisualStyleBackColor = true;
		setBackgroundColor.Click += setBackgroundColor_Click;
		backgroundColorLabel.Location = new Point(64, 242);
		backgroundColorLabel.Name = "backgroundColorLabel";
		backgroundColorLabel.Size = new Size(115, 13);
		backgroundColorLabel.TabIndex = 11;
		backgroundColorLabel.Text = "Background color:";
		backgroundColorLabel.TextAlign = ContentAlignment.TopRight;
		labelBackgroundColor.BackColor = Color.Transparent;
		labelBackgroundColor.Location = new Point(182, 238);
		labelBackgroundColor.Name = "labelBackgroundColor";
		labelBackgroundColor.Size = new Size(46, 22);
		labelBackgroundColor.TabIndex = 81;
		labelBackgroundColor.TabStop = false;
		changeFont.Location = new Point(18, 202);
		changeFont.Name = "changeFont";
		changeFont.Size = new Size(92, 23);
		changeFont.TabIndex = 9;
		changeFont.Text = "Change font...";
		changeFont.UseVisualStyleBackColor = true;
		changeFont.Click += changeFont_Click;
		textLabel.Location = new Point(15, 123);
		textLabel.Name = "textLabel";
		textLabel.Size = new Size(87, 13);
		textLabel.TabIndex = 1;
		textLabel.Text = "Text:";
		text.Location = new Point(18, 139);
		text.Multiline = true;
		text.Name = "text";
		text.Size = new Size(466, 57);
		text.TabIndex = 0;
		heightLabel.Location = new Point(223, 104);
		heightLabel.Name = "heightLabel";
		heightLabel.Size = new Size(83, 13);
		heightLabel.TabIndex = 7;
		heightLabel.Text = "Height:";
		heightLabel.TextAlign = ContentAlignment.TopRight;
		labelHeight.Location = new Point(308, 101);
		labelHeight.Name = "labelHeight";
		labelHeight.Size = new Size(86, 20);
		labelHeight.TabIndex = 7;
		widthLabel.Location = new Point(36, 104);
		widthLabel.Name = "widthLabel";
		widthLabel.Size = new Size(89, 13);
		widthLabel.TabIndex = 5;
		widthLabel.Text = "Width:";
		widthLabel.TextAlign = ContentAlignment.TopRight;
		labelWidth.Location = new Point(128, 101);
		labelWidth.Name = "labelWidth";
		labelWidth.Size = new Size(86, 20);
		labelWidth.TabIndex = 6;
		border.AutoSize = true;
		border.Location = new Point(429, 116);
		border.Name = "border";
		border.Size = new Size(57, 17);
		border.TabIndex = 8;
		border.Text = "Border";
		border.UseVisualStyleBackColor = true;
		alignmentLabel.Controls.Add(right);
		alignmentLabel.Controls.Add(centre);
		alignmentLabel.Controls.Add(left);
		alignmentLabel.Location = new Point(109, 15);
		alignmentLabel.Name = "alignmentLabel";
		alignmentLabel.Size = new Size(301, 48);
		alignmentLabel.TabIndex = 2;
		alignmentLabel.TabStop = false;
		alignmentLabel.Text = "Horizontal alignment";
		right.AutoSize = true;
		right.Location = new Point(184, 22);
		right.Name = "right";
		right.Size = new Size(50, 17);
		right.TabIndex = 2;
		right.Text = "Right";
		right.UseVisualStyleBackColor = true;
		centre.AutoSize = true;
		centre.Location = new Point(93, 22);
		centre.Name = "centre";
		centre.Size = new Size(56, 17);
		centre.TabIndex = 1;
		centre.Text = "Center";
		centre.UseVisualStyleBackColor = true;
		left.AutoSize = true;
		left.Checked = true;
		left.Location = new Point(13, 22);
		left.Name = "left";
		left.Size = new Size(43, 17);
		left.TabIndex = 0;
		left.TabStop = true;
		left.Text = "Left";
		left.UseVisualStyleBackColor = true;
		hyperlinkTab.Controls.Add(button5);
		hyperlinkTab.Controls.Add(button4);
		hyperlinkTab.Controls.Add(button3);
		hyperlinkTab.Controls.Add(label2);
		hyperlinkTab.Controls.Add(hyperlink);
		hyperlinkTab.Location = new Point(4, 22);
		hyperlinkTab.Name = "hyperlinkTab";
		hyperlinkTab.Size = new Size(504, 269);
		hyperlinkTab.TabIndex = 5;
		hyperlinkTab.Text = "Hyperlink";
		hyperlinkTab.UseVisualStyleBackColor = true;
		button5.Location = new Point(97, 208);
		button5.Name = "button5";
		button5.Size = new Size(165, 24);
		button5.TabIndex = 46;
		button5.Text = "Activate Hyperlink...";
		button5.UseVisualStyleBackColor = true;
		button5.Click += button5_Click;
		button4.Location = new Point(97, 143);
		button4.Name = "button4";
		button4.Size = new Size(165, 24);
		button4.TabIndex = 44;
		button4.Text = "Browse for web page...";
		button4.UseVisualStyleBackColor = true;
		button4.Click += button4_Click;
		button3.Location = new Point(97, 113);
		button3.Name = "button3";
		button3.Size = new Size(165, 24);
		button3.TabIndex = 43;
		button3.Text = "Browse for file...";
		button3.UseVisualStyleBackColor = true;
		button3.Click += button3_Click;
		label2.Location = new Point(5, 37);
		label2.Name = "label2";
		label2.Size = new Size(89, 13);
		label2.TabIndex = 42;
		label2.Text = "Hyperlink:";
		label2.TextAlign = ContentAlignment.TopRight;
		hyperlink.Location = new Point(97, 34);
		hyperlink.Multiline = true;
		hyperlink.Name = "hyperlink";
		hyperlink.Size = new Size(382, 72);
		hyperlink.TabIndex = 41;
		iecTab.Controls.Add(rrfRequirement);
		iecTab.Controls.Add(label1);
		iecTab.Controls.Add(silRequirementLabel);
		iecTab.Controls.Add(silRequirement);
		iecTab.Location = new Point(4, 22);
		iecTab.Name = "iecTab";
		iecTab.Size = new Size(504, 269);
		iecTab.TabIndex = 6;
		iecTab.Text = "IEC 61508";
		iecTab.UseVisualStyleBackColor = true;
		rrfRequirement.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		rrfRequirement.Location = new Point(248, 149);
		rrfRequirement.Name = "rrfRequirement";
		rrfRequirement.Size = new Size(132, 20);
		rrfRequirement.TabIndex = 106;
		label1.Location = new Point(6, 152);
		label1.Name = "label1";
		label1.Size = new Size(240, 13);
		label1.TabIndex = 105;
		label1.Text = "Required risk reduction factor:";
		label1.TextAlign = ContentAlignment.TopRight;
		silRequirementLabel.Location = new Point(6, 113);
		silRequirementLabel.Name = "silRequirementLabel";
		silRequirementLabel.Size = new Size(240, 13);
		silRequirementLabel.TabIndex = 104;
		silRequirementLabel.Text = "IEC 61508 SIL requirement:";
		silRequirementLabel.TextAlign = ContentAlignment.TopRight;
		silRequirement.DropDownStyle = ComboBoxStyle.DropDownList;
		silRequirement.FormattingEnabled = true;
		silRequirement.Location = new Point(248, 109);
		silRequirement.MaxDropDownItems = 16;
		silRequirement.Name = "silRequirement";
		silRequirement.Size = new Size(132, 21);
		silRequirement.TabIndex = 103;
		silRequirement.SelectedIndexChanged += silRequirement_SelectedIndexChanged;
		cancel.DialogResult = DialogResult.Cancel;
		cancel.Location = new Point(445, 313);
		cancel.Name = "cancel";
		cancel.Size = new Size(75, 23);
		cancel.TabIndex = 3;
		cancel.Text = "Cancel";
		cancel.UseVisualStyleBackColor = true;
		ok.Location = new Point(364, 313);
		ok.Name = "ok";
		ok.Size = new Size(75, 23);
		ok.TabIndex = 2;
		ok.Text = "OK";
		ok.UseVisualStyleBackColor = true;
		ok.Click += ok_Click;
		dependencyButton.Location = new Point(12, 313);
		dependencyButton.Name = "dependencyButton";
		dependencyButton.Size = new Size(100, 23);
		dependencyButton.TabIndex = 1;
		dependencyButton.Text = "Dependencies...";
		dependencyButton.UseVisualStyleBackColor = true;
		dependencyButton.Click += dependencyButton_Click;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(536, 348);
		Controls.Add(dependencyButton);
		Controls.Add(tabControl);
		Controls.Add(cancel);
		Controls.Add(ok);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		HelpButton = true;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "GateForm";
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Gate Properties";
		HelpButtonClicked += GateForm_HelpButtonClicked;
		Load += GateForm_Load;
		HelpRequested += GateForm_HelpRequested;
		tabControl.ResumeLayout(performLayout: false);
		generalTab.ResumeLayout(performLayout: false);
		generalTab.PerformLayout();
		appearanceTab.ResumeLayout(performLayout: false);
		appearanceTab.PerformLayout();
		((ISupportInitialize)backgroundColor).EndInit();
		notesTab.ResumeLayout(performLayout: false);
		tabControl2.ResumeLayout(performLayout: false);
		notes1Tab.ResumeLayout(performLayout: false);
		notes1Tab.PerformLayout();
		notes2Tab.ResumeLayout(performLayout: false);
		notes2Tab.PerformLayout();
		notes3Tab.ResumeLayout(performLayout: false);
		notes3Tab.PerformLayout();
		notes4Tab.ResumeLayout(performLayout: false);
		notes4Tab.PerformLayout();
		notes5Tab.ResumeLayout(performLayout: false);
		notes5Tab.PerformLayout();
		notes6Tab.ResumeLayout(performLayout: false);
		notes6Tab.PerformLayout();
		notes7Tab.ResumeLayout(performLayout: false);
		notes7Tab.PerformLayout();
		notes8Tab.ResumeLayout(performLayout: false);
		notes8Tab.PerformLayout();
		labelTab.ResumeLayout(performLayout: false);
		labelTab.PerformLayout();
		((ISupportInitialize)labelBackgroundColor).EndInit();
		alignmentLabel.ResumeLayout(performLayout: false);
		alignmentLabel.PerformLayout();
		hyperlinkTab.ResumeLayout(performLayout: false);
		hyperlinkTab.PerformLayout();
		iecTab.ResumeLayout(performLayout: false);
		iecTab.PerformLayout();
		ResumeLayout(performLayout: false);
	}

	public GateForm(FaultTreeModel faultTreeModel, int index, LogicGate logicGate)
	{
		InitializeComponent();
		// Runs after InitializeComponent so that the language setting reaches controls that
		// already exist.
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		model = faultTreeModel;
		// Only references are stored here; no control shows any gate data until the Load event
		// runs.
		gateIndex = index;
		gate = logicGate;
	}

	private void GateForm_Load(object sender, EventArgs e)
	{
		// Section 0 means a full refresh, including the one-time setup that every other section
		// skips.
		RefreshControls(0);
	}

	/// <summary>
	/// Refreshes the controls for one numbered section, or all of them when section is 0. The
	/// sections in use are 1 to 3, 5, 6, 12 to 18 and 21 to 24. Each handler passes only the
	/// section it has changed, so a new group of controls needs its own number and a call from the
	/// matching handler.
	/// </summary>
	private void RefreshControls(int section)
	{
		// One-time setup: it appends to the title and removes a tab, so it runs only for section
		// 0, and a second call with 0 would append the title again.
		if (section == 0)
		{
			if (!gate.IsCollapsed)
			{
				// The IEC 61508 tab is shown only for gates whose IsCollapsed flag is set.
				tabControl.TabPages.Remove(iecTab);
			}
			id.MaxLength = ProjectDataManager.DefaultWidth;
			description.MaxLength = ProjectDataManager.MaxStringLength;
			text.MaxLength = ProjectDataManager.RowLimit;
			if (gate.Description.Length > 0)
			{
				// The suffix is added to the title already set on the form. For example, Name "G1"
				// and Description "Pump fails" give "Gate Properties - G1 : Pump fails".
				Text = Text + " - " + gate.Name + " : " + gate.Description;
			}
			else
			{
				Text = Text + " - " + gate.Name;
			}
			if (model.UseCustomPalette)
			{
				// When the model's UseCustomPalette flag is set, the ID box forces anything typed
				// into upper case.
				id.CharacterCasing = CharacterCasing.Upper;
			}
			if (gateIndex == -1)
			{
				dependencyButton.Visible = false;
			}
		}
		if (section == 0 || section == 1)
		{
			id.Text = gate.Name;
			description.Text = gate.Description;
			// The numbers are shown as plain text and are parsed back with ValueConverter in
			// ok_Click.
			voteNumber.Text = gate.InputCount.ToString();
			quantity.Text = gate.Priority.ToString();
			quantityVoteNumber.Text = gate.Multiplicity.ToString();
			page.Checked = gate.IsActive;
			extendLabel.Checked = gate.IsShared;
			retainResults.Checked = gate.IsRepairable;
			includeInPartial.Checked = gate.IsInverted;
			labelLeftMargin.Text = gate.TextFormat.OffsetX.ToString();
			labelRightMargin.Text = gate.TextFormat.OffsetY.ToString();
			labelWidth.Text = gate.TextFormat.BoxWidth.ToString();
			labelHeight.Text = gate.TextFormat.BoxHeight.ToString();
			text.Text = gate.TextFormat.FontFamily;
			// StringAlignment has three members, Near, Center and Far, so these three checks leave
			// exactly one radio button set, which ok_Click then reads back in the same order.
			if (gate.TextFormat.Alignment == StringAlignment.Near)
			{
				left.Checked = true;
			}
			else
			{
				left.Checked = false;
			}
			if (gate.TextFormat.Alignment == StringAlignment.Center)
			{
				centre.Checked = true;
			}
			else
			{
				centre.Checked = false;
			}
			if (gate.TextFormat.Alignment == StringAlignment.Far)
			{
				right.Checked = true;
			}
			else
			{
				right.Checked = false;
			}
			border.Checked = gate.TextFormat.IsVisible;
		}
		if (section == 0 || section == 2)
		{
			// The vote number can be edited only for Vote gates; type_SelectedIndexChanged calls
			// section 2 so this follows a change of type at once.
			if (gate.Logic == LogicGate.LogicType.Vote)
			{
				voteNumber.Enabled = true;
				voteNumberLabel.Enabled = true;
			}
			else
			{
				voteNumber.Enabled = false;
				voteNumberLabel.Enabled = false;
			}
		}
		if (section == 0 || section == 3)
		{
			// The quantity and quantity-vote fields are shown only when the event kind is Voting;
			// section 3 is refreshed from the modularization handler.
			if (gate.EventKind == AnalysisState.EventKind.Voting)
			{
				quantity.Visible = true;
				quantityLabel.Visible = true;
				quantityVoteNumber.Visible = true;
				quantityVoteNumberLabel.Visible = true;
			}
			else
			{
				quantity.Visible = false;
				quantityLabel.Visible = false;
				quantityVoteNumber.Visible = false;
				quantityVoteNumberLabel.Visible = false;
			}
		}
		if (section == 0 || section == 5)
		{
			// A non-empty Remark means the gate has its own description font; otherwise the
			// model's second-label defaults are used. The preview label always uses 8.25 pt, while
			// its text shows the stored size. For example, "Arial" at size 12 displays "Arial, 12"
			// followed by the translated "pt", drawn in 8.25 pt Arial.
			if (gate.Remark.Length > 0)
			{
				descriptionFont.Text = gate.Remark + ", " + gate.Scale.ToString() + Translator.Translate("pt");
				Font font = new Font(gate.Remark, 8.25f, (FontStyle)gate.X);
				descriptionFont.Font = font;
				descriptionFont.ForeColor = ValueConverter.ColorFromArgb(gate.Y);
			}
			else
			{
				descriptionFont.Text = model.SecondLabel + ", " + model.SecondWeight.ToString() + Translator.Translate("pt");
				Font font2 = new Font(model.SecondLabel, 8.25f, (FontStyle)model.SecondMin);
				descriptionFont.Font = font2;
				descriptionFont.ForeColor = ValueConverter.ColorFromArgb(model.SecondMax);
			}
		}
		if (section == 0 || section == 6)
		{
			// Same scheme as the description font, for the ID: a non-empty Group selects the
			// gate's own font, and an empty one selects the model's first-label defaults.
			if (gate.Group.Length > 0)
			{
				idFont.Text = gate.Group + ", " + gate.Width.ToString() + Translator.Translate("pt");
				Font font3 = new Font(gate.Group, 8.25f, (FontStyle)gate.Row);
				idFont.Font = font3;
				idFont.ForeColor = ValueConverter.ColorFromArgb(gate.Column);
			}
			else
			{
				idFont.Text = model.FirstLabel + ", " + model.FirstWeight.ToString() + Translator.Translate("pt");
				Font font4 = new Font(model.FirstLabel, 8.25f, (FontStyle)model.FirstMin);
				idFont.Font = font4;
				idFont.ForeColor = ValueConverter.ColorFromArgb(model.FirstMax);
			}
		}
		if (section == 0 || section == 12)
		{
			hyperlink.Text = gate.Caption;
		}
		if (section == 0 || section == 13)
		{
			notes1.Text = gate.ShortName;
			notes2.Text = gate.Location;
			notes3.Text = gate.Reference;
			notes4.Text = gate.Source;
			notes5.Text = gate.Unit;
			notes6.Text = gate.Category;
			notes7.Text = gate.Code;
			notes8.Text = gate.Formula;
			notes1.MaxLength = ProjectDataManager.RowLimit;
			notes2.MaxLength = ProjectDataManager.RowLimit;
			notes3.MaxLength = ProjectDataManager.RowLimit;
			notes4.MaxLength = ProjectDataManager.RowLimit;
			notes5.MaxLength = ProjectDataManager.RowLimit;
			notes6.MaxLength = ProjectDataManager.RowLimit;
			notes7.MaxLength = ProjectDataManager.RowLimit;
			notes8.MaxLength = ProjectDataManager.RowLimit;
			// The eight notes tab captions come from model.ReferencePaths, so that array needs at
			// least eight entries.
			notes1Tab.Text = model.ReferencePaths[0];
			notes2Tab.Text = model.ReferencePaths[1];
			notes3Tab.Text = model.ReferencePaths[2];
			notes4Tab.Text = model.ReferencePaths[3];
			notes5Tab.Text = model.ReferencePaths[4];
			notes6Tab.Text = model.ReferencePaths[5];
			notes7Tab.Text = model.ReferencePaths[6];
			notes8Tab.Text = model.ReferencePaths[7];
		}
		if (section == 0 || section == 14)
		{
			type.BeginUpdate();
			// The list is rebuilt from the enum count, and SelectedIndex is the enum value cast to
			// int, so the item order must match the LogicType values. Setting SelectedIndex fires
			// type_SelectedIndexChanged.
			type.Items.Clear();
			for (int i = 0; i < LogicGate.GetLogicTypeCount(); i++)
			{
				type.Items.Add(LogicGate.GetLogicName((LogicGate.LogicType)i));
			}
			type.SelectedIndex = (int)gate.Logic;
			type.EndUpdate();
		}
		if (section == 0 || section == 15)
		{
			tag.BeginUpdate();
			// Unlike the type and modularization lists, this list is not cleared before items are
			// added; in the shown code this branch is reached only through the Load-time refresh.
			for (int j = 0; j < LogicGate.GetModeCount(); j++)
			{
				tag.Items.Add(LogicGate.GetModeName((LogicGate.ModeSetting)j));
			}
			tag.SelectedIndex = (int)gate.Mode;
			tag.EndUpdate();
		}
		if (section == 0 || section == 16)
		{
			silRequirement.BeginUpdate();
			for (int k = 0; k < AnalysisState.CountSafetyLevels(); k++)
			{
				silRequirement.Items.Add(AnalysisState.SafetyLevelLabel((AnalysisState.ProbabilityBand)k));
			}
			silRequirement.SelectedIndex = (int)gate.Band;
			silRequirement.EndUpdate();
		}
		if (section == 0 || section == 17)
		{
			// Exactly one of the two IEC inputs is editable: when ValidateOnImport is set, the
			// risk reduction factor box is enabled and the SIL list is disabled, and when it is
			// clear the reverse holds.
			if (model.ValidateOnImport)
			{
				silRequirement.Enabled = false;
			}
			else
			{
				silRequirement.Enabled = true;
			}
			if (model.ValidateOnImport)
			{
				rrfRequirement.Enabled = true;
			}
			else
			{
				rrfRequirement.Enabled = false;
			}
		}
		if (section == 0 || section == 18)
		{
			rrfRequirement.Text = ValueConverter.FormatNumber(gate.Percentage);
		}
		if (section == 0 || section == 21)
		{
			// -1 in ParentIndex means "no colour of its own" and is set by button2; in that case
			// the colour is the model value chosen for the gate's logic type, with ReferenceCount
			// used for any type not listed.
			if (gate.ParentIndex != -1)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(gate.ParentIndex);
			}
			else if (gate.Logic == LogicGate.LogicType.And)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.ImportCountTotal);
			}
			else if (gate.Logic == LogicGate.LogicType.Not)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.ResourceCount);
			}
			else if (gate.Logic == LogicGate.LogicType.Xor)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.AssetCount);
			}
			else if (gate.Logic == LogicGate.LogicType.Inhibit)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.ModuleCount);
			}
			else if (gate.Logic == LogicGate.LogicType.Priority)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.ScriptCount);
			}
			else if (gate.Logic == LogicGate.LogicType.Null)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.TagCount);
			}
			else if (gate.Logic == LogicGate.LogicType.Transfer)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.PackageCount);
			}
			else if (gate.Logic == LogicGate.LogicType.Vote)
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.ExportCountTotal);
			}
			else
			{
				backgroundColor.BackColor = ValueConverter.ColorFromArgb(model.ReferenceCount);
			}
		}
		if (section == 0 || section == 22)
		{
			modularization.BeginUpdate();
			// Rebuilt and indexed the same way as the type list; setting SelectedIndex fires
			// modularization_SelectedIndexChanged, which refreshes section 3.
			modularization.Items.Clear();
			for (int l = 0; l < AnalysisState.CountOverrideModes(); l++)
			{
				modularization.Items.Add(AnalysisState.OverrideModeLabel((AnalysisState.EventKind)l));
			}
			modularization.SelectedIndex = (int)gate.EventKind;
			modularization.EndUpdate();
		}
		if (section == 0 || section == 23)
		{
			Font font5;
			// An empty Format means the model's third-label defaults. Unlike the 8.25 pt previews
			// on the appearance tab, this text box uses the real stored size.
			if (gate.TextFormat.Format.Length > 0)
			{
				font5 = new Font(gate.TextFormat.Format, gate.TextFormat.FontSize, (FontStyle)gate.TextFormat.FontStyle);
				text.ForeColor = ValueConverter.ColorFromArgb(gate.TextFormat.ArgbColor);
			}
			else
			{
				font5 = new Font(model.ThirdLabel, model.ThirdWeight, (FontStyle)model.ThirdMin);
				text.ForeColor = ValueConverter.ColorFromArgb(model.ThirdMax);
			}
			text.Font = font5;
		}
		if (section == 0 || section == 24)
		{
			// -1 is the marker for the default label background, which comes from
			// model.VisibleCount; defaultBackgroundColor_Click sets it.
			if (gate.TextFormat.Index == -1)
			{
				labelBackgroundColor.BackColor = ValueConverter.ColorFromArgb(model.VisibleCount);
			}
			else
			{
				labelBackgroundColor.BackColor = ValueConverter.ColorFromArgb(gate.TextFormat.Index);
			}
		}
	}

	/// <summary>
	/// Copies every text box, check box and radio button into the gate first, then checks the
	/// result in this order: renderer validation, vote number range, quantity vote limit, ID
	/// uniqueness, and IsValid. The OK button has no DialogResult of its own, so the dialog closes
	/// only when every check passes; on a failure it stays open, with the gate already holding the
	/// edited values.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		gate.Name = id.Text.Trim();
		gate.Description = description.Text.Trim();
		gate.ShortName = notes1.Text.Trim();
		gate.Location = notes2.Text.Trim();
		gate.Reference = notes3.Text.Trim();
		gate.Source = notes4.Text.Trim();
		gate.Unit = notes5.Text.Trim();
		gate.Category = notes6.Text.Trim();
		gate.Code = notes7.Text.Trim();
		gate.Formula = notes8.Text.Trim();
		gate.InputCount = ValueConverter.ParseInt(voteNumber.Text);
		gate.Priority = ValueConverter.ParseInt(quantity.Text);
		gate.Multiplicity = ValueConverter.ParseInt(quantityVoteNumber.Text);
		gate.IsActive = page.Checked;
		gate.IsShared = extendLabel.Checked;
		gate.IsInverted = includeInPartial.Checked;
		gate.IsRepairable = retainResults.Checked;
		gate.Percentage = ValueConverter.ParseDouble(rrfRequirement.Text);
		gate.TextFormat.OffsetX = ValueConverter.ParseDouble(labelLeftMargin.Text);
		gate.TextFormat.OffsetY = ValueConverter.ParseDouble(labelRightMargin.Text);
		gate.TextFormat.BoxWidth = ValueConverter.ParseDouble(labelWidth.Text);
		gate.TextFormat.BoxHeight = ValueConverter.ParseDouble(labelHeight.Text);
		gate.TextFormat.FontFamily = text.Text.Trim();
		// Radio buttons are tested in Left, Center, Right order; if none were checked, the
		// previous alignment would be kept.
		if (left.Checked)
		{
			gate.TextFormat.Alignment = StringAlignment.Near;
		}
		else if (centre.Checked)
		{
			gate.TextFormat.Alignment = StringAlignment.Center;
		}
		else if (right.Checked)
		{
			gate.TextFormat.Alignment = StringAlignment.Far;
		}
		gate.TextFormat.IsVisible = border.Checked;
		gate.Caption = hyperlink.Text.Trim();
		string error = DiagramRenderer.ValidateGate(gate);
		if (error.Length > 0)
		{
			MessageHelper.ShowMessage(error, Translator.Translate("Error Message"), MessageBoxButtons.OK);
		}
		else
		{
			// A Vote gate needs 2 ≤ vote number < number of entries. With four entries, 2 and 3
			// are accepted, while 1 and 4 are rejected.
			if (gate.Logic == LogicGate.LogicType.Vote && (gate.InputCount < 2 || gate.InputCount >= gate.GetEntryCount()))
			{
				MessageHelper.ShowMessage(Translator.Translate("Invalid vote number"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			}
			else if (gate.EventKind == AnalysisState.EventKind.Voting && gate.Multiplicity > gate.Priority)
			{
				MessageHelper.ShowMessage(Translator.Translate("Quantity vote number must be <= quantity"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			}
			else
			{
				// A match on the gate's own index is allowed, so keeping the current ID works.
				// When gateIndex is -1, any existing gate with that ID is rejected.
				int num = model.FindGateIndex(gate.Name);
				if (num != -1 && gateIndex != num)
				{
					MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
				}
				else if (gate.IsValid())
				{
					base.DialogResult = DialogResult.OK;
				}
			}
		}
	}

	private void type_SelectedIndexChanged(object sender, EventArgs e)
	{
		// An index of -1 is skipped, which happens while the list is cleared during a refresh;
		// otherwise the logic type is written to the gate at once.
		if (type.SelectedIndex >= 0)
		{
			gate.Logic = (LogicGate.LogicType)type.SelectedIndex;
			RefreshControls(2);
		}
	}

	private void tag_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (tag.SelectedIndex >= 0)
		{
			gate.Mode = (LogicGate.ModeSetting)tag.SelectedIndex;
		}
	}

	private void silRequirement_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Writes to the gate only when the selection differs from the stored band, so the
		// SelectedIndex set during a refresh does not reassign it.
		if (silRequirement.SelectedIndex >= 0 && (int)gate.Band != silRequirement.SelectedIndex)
		{
			gate.Band = (AnalysisState.ProbabilityBand)silRequirement.SelectedIndex;
		}
	}

	/// <summary>
	/// Opens the font dialog on the description font the label currently shows, at its stored size,
	/// and on OK saves the font's name, size, style flags and ARGB colour into the gate's
	/// description font fields. Cancel leaves the gate unchanged.
	/// </summary>
	private void button7_Click(object sender, EventArgs e)
	{
		Font font;
		Color color;
		if (gate.Remark.Length > 0)
		{
			font = new Font(gate.Remark, gate.Scale, (FontStyle)gate.X);
			color = ValueConverter.ColorFromArgb(gate.Y);
		}
		else
		{
			font = new Font(model.SecondLabel, model.SecondWeight, (FontStyle)model.SecondMin);
			color = ValueConverter.ColorFromArgb(model.SecondMax);
		}
		FontDialog fontDialog = new FontDialog();
		fontDialog.Font = font;
		fontDialog.Color = color;
		fontDialog.ShowColor = true;
		if (fontDialog.ShowDialog(this) == DialogResult.OK)
		{
			gate.Remark = fontDialog.Font.Name;
			gate.Scale = fontDialog.Font.Size;
			gate.X = (int)fontDialog.Font.Style;
			gate.Y = fontDialog.Color.ToArgb();
			RefreshControls(5);
		}
	}

	private void button8_Click(object sender, EventArgs e)
	{
		// Clearing Remark makes RefreshControls and button7 fall back to the model's second-label
		// font.
		gate.Remark = "";
		RefreshControls(5);
	}

	/// <summary>
	/// ID-font counterpart of button7_Click, using the Group, Width, Row and Column fields and the
	/// model's first-label defaults.
	/// </summary>
	private void button9_Click(object sender, EventArgs e)
	{
		Font font;
		Color color;
		if (gate.Group.Length > 0)
		{
			font = new Font(gate.Group, gate.Width, (FontStyle)gate.Row);
			color = ValueConverter.ColorFromArgb(gate.Column);
		}
		else
		{
			font = new Font(model.FirstLabel, model.FirstWeight, (FontStyle)model.FirstMin);
			color = ValueConverter.ColorFromArgb(model.FirstMax);
		}
		FontDialog fontDialog = new FontDialog();
		fontDialog.Font = font;
		fontDialog.Color = color;
		fontDialog.ShowColor = true;
		if (fontDialog.ShowDialog(this) == DialogResult.OK)
		{
			gate.Group = fontDialog.Font.Name;
			gate.Width = fontDialog.Font.Size;
			gate.Row = (int)fontDialog.Font.Style;
			gate.Column = fontDialog.Color.ToArgb();
			RefreshControls(6);
		}
	}

	private void button6_Click(object sender, EventArgs e)
	{
		// Clearing Group makes the ID font fall back to the model's first-label defaults.
		gate.Group = "";
		RefreshControls(6);
	}

	/// <summary>
	/// Picks the gate's background colour and seeds the dialog's custom colours from the current
	/// project. On OK it stores the colour and copies the dialog's sixteen custom colour slots back
	/// into project.Indices, so those slots are shared across dialogs. The refresh runs even when
	/// the dialog is cancelled.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ColorDialog colorDialog = new ColorDialog();
		colorDialog.Color = ValueConverter.ColorFromArgb(gate.ParentIndex);
		colorDialog.CustomColors = project.Indices;
		if (colorDialog.ShowDialog() == DialogResult.OK)
		{
			gate.ParentIndex = ValueConverter.ColorToArgbOrDefault(colorDialog.Color, true);
			for (int i = 0; i < 16; i++)
			{
				project.Indices[i] = colorDialog.CustomColors[i];
			}
		}
		RefreshControls(21);
	}

	private void button2_Click(object sender, EventArgs e)
	{
		// -1 restores the default colour for the gate's logic type; see section 21 of
		// RefreshControls.
		gate.ParentIndex = -1;
		RefreshControls(21);
	}

	private void button3_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;" + "*.jpg|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		// CheckFileExists is off, so the name of a file that does not exist can also be chosen.
		openFileDialog.CheckFileExists = false;
		// The hyperlink changes only when a different file is picked; section 12 then replaces
		// whatever is typed in the hyperlink box.
		if (openFileDialog.ShowDialog() == DialogResult.OK && gate.Caption != openFileDialog.FileName)
		{
			gate.Caption = openFileDialog.FileName;
			RefreshControls(12);
		}
	}

	private void button4_Click(object sender, EventArgs e)
	{
		// Opens a fixed address through the shell; the hyperlink box and the gate are not read or
		// changed.
		System.Diagnostics.Process process = new System.Diagnostics.Process();
		process.StartInfo.FileName = "http://www.software-vendor.example";
		process.Start();
	}

	private void button5_Click(object sender, EventArgs e)
	{
		// The trimmed text is saved to the gate before launching, so it stays stored even if the
		// launch fails.
		gate.Caption = hyperlink.Text.Trim();
		try
		{
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			process.StartInfo.FileName = gate.Caption;
			process.Start();
		}
		catch (Exception ex)
		{
			// Launch failures, such as a missing file or no associated program, are reported to
			// the user instead of being thrown.
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	private void GateForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Gate_Form.htm");
	}

	private void GateForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the form entering its question-mark cursor mode, so the help
		// page opens at once.
		e.Cancel = true;
		HelpLauncher.ShowHelp("Gate_Form.htm");
	}

	private void dependencyButton_Click(object sender, EventArgs e)
	{
		// Also checked here because the button is hidden but still has this handler when the gate
		// has no index.
		if (gateIndex != -1)
		{
			ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, gateIndex, -1, -1);
			SlotList references = model.FindReferences(slot, FaultTreeModel.ObjectType.NULLOBJECT);
			DependenciesForm dependenciesForm = new DependenciesForm(slot, references);
			dependenciesForm.ShowDialog(this);
		}
	}

	private void modularization_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (modularization.SelectedIndex >= 0)
		{
			gate.EventKind = (AnalysisState.EventKind)modularization.SelectedIndex;
		}
		// Runs even for index -1 so the quantity fields always match the current event kind.
		RefreshControls(3);
	}

	/// <summary>
	/// Label-text counterpart of button7_Click, using the TextFormat font fields and the model's
	/// third-label defaults; section 23 then restyles the text box.
	/// </summary>
	private void changeFont_Click(object sender, EventArgs e)
	{
		Font font;
		Color color;
		if (gate.TextFormat.Format.Length > 0)
		{
			font = new Font(gate.TextFormat.Format, gate.TextFormat.FontSize, (FontStyle)gate.TextFormat.FontStyle);
			color = ValueConverter.ColorFromArgb(gate.TextFormat.ArgbColor);
		}
		else
		{
			font = new Font(model.ThirdLabel, model.ThirdWeight, (FontStyle)model.ThirdMin);
			color = ValueConverter.ColorFromArgb(model.ThirdMax);
		}
		FontDialog fontDialog = new FontDialog();
		fontDialog.Font = font;
		fontDialog.Color = color;
		fontDialog.ShowColor = true;
		if (fontDialog.ShowDialog(this) == DialogResult.OK)
		{
			gate.TextFormat.Format = fontDialog.Font.Name;
			gate.TextFormat.FontSize = fontDialog.Font.Size;
			gate.TextFormat.FontStyle = (int)fontDialog.Font.Style;
			gate.TextFormat.ArgbColor = fontDialog.Color.ToArgb();
			RefreshControls(23);
		}
	}

	private void setFontToDefault_Click(object sender, EventArgs e)
	{
		// An empty Format means the model's third-label font is used.
		gate.TextFormat.Format = "";
		RefreshControls(23);
	}

	/// <summary>
	/// Same flow as button1_Click, but for the anchored label's background, stored in
	/// TextFormat.Index; it also shares the project's sixteen custom colour slots.
	/// </summary>
	private void setBackgroundColor_Click(object sender, EventArgs e)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ColorDialog colorDialog = new ColorDialog();
		colorDialog.Color = ValueConverter.ColorFromArgb(gate.TextFormat.Index);
		colorDialog.CustomColors = project.Indices;
		if (colorDialog.ShowDialog() == DialogResult.OK)
		{
			gate.TextFormat.Index = ValueConverter.ColorToArgbOrDefault(colorDialog.Color, true);
			for (int i = 0; i < 16; i++)
			{
				project.Indices[i] = colorDialog.CustomColors[i];
			}
		}
		RefreshControls(24);
	}

	private void defaultBackgroundColor_Click(object sender, EventArgs e)
	{
		// -1 selects the model default label background; see section 24 of RefreshControls.
		gate.TextFormat.Index = -1;
		RefreshControls(24);
	}
}
