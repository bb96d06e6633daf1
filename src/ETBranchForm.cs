/*
 * A modal dialog that edits one event-tree branch (an EventNode) of a FaultTreeModel. The
 * constructor stores the model, the branch and its index, and Load fills every control through
 * UpdateControls(0). After that, most handlers write the user's choice straight into the branch
 * and then rebuild only the numbered section of controls it affects. The isUpdating flag stops
 * handlers from reacting while UpdateControls changes selections itself. OK copies the text,
 * checkbox and consequence fields into the branch, then checks ID uniqueness, transfer cycles and
 * branch.Validate before closing; values already written by other handlers stay on the branch even
 * if the dialog is cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Calbezo.Reporting;

class ETBranchForm : Form
{
  /// <summary>
  /// Owns components that need disposal, such as the image list; it is created in
  /// InitializeComponent and released in Dispose.
  /// </summary>
  private IContainer components = (IContainer) null;
  private Button cancel;
  private Button okButton;
  private TabControl tabControl;
  private TabPage generalTab;
  private ComboBox objectCombo;
  private ComboBox type;
  private Label descriptionLabel;
  private TextBox description;
  private Label label4;
  private Label objectLabel;
  private TabPage appearanceTab;
  private Button button8;
  private Label label3;
  private Button button7;
  private Label font;
  private ComboBox transferCombo;
  private Label label1;
  private CheckBox includeInPartial;
  private CheckBox page;
  private TabPage consequencesTab;
  private ComboBox consequence1Combo;
  private Label consequenceCategory1Label;
  private ComboBox consequence10Combo;
  private Label consequenceCategory10Label;
  private ComboBox consequence9Combo;
  private Label consequenceCategory9Label;
  private ComboBox consequence8Combo;
  private Label consequenceCategory8Label;
  private ComboBox consequence7Combo;
  private Label consequenceCategory7Label;
  private ComboBox consequence6Combo;
  private Label consequenceCategory6Label;
  private ComboBox consequence5Combo;
  private Label consequenceCategory5Label;
  private ComboBox consequence4Combo;
  private Label consequenceCategory4Label;
  private ComboBox consequence3Combo;
  private Label consequenceCategory3Label;
  private ComboBox consequence2Combo;
  private Label consequenceCategory2Label;
  private Label idLabel;
  private TextBox idTextBox;
  private Button selectConsequenceButton1;
  private ImageList buttonImageList;
  private Button selectConsequenceButton10;
  private Button selectConsequenceButton9;
  private Button selectConsequenceButton8;
  private Button selectConsequenceButton7;
  private Button selectConsequenceButton6;
  private Button selectConsequenceButton5;
  private Button selectConsequenceButton4;
  private Button selectConsequenceButton3;
  private Button selectConsequenceButton2;
  private Button objectSelectionButton;
  /// <summary>
  /// The branch being edited. Handlers change this object directly rather than working on a copy.
  /// </summary>
  private EventNode branch;
  private FaultTreeModel model;
  /// <summary>
  /// Position of the branch in the model's branch list. OK compares it with the index found for the
  /// entered ID, and the cycle check runs only when it is not -1.
  /// </summary>
  private int branchIndex;
  /// <summary>
  /// True while UpdateControls is filling controls, so the SelectedIndexChanged handlers that test
  /// it ignore selections made by code.
  /// </summary>
  private bool isUpdating;

  /// <summary>
  /// Disposes the designer container, and with it the image list, before the base form releases its
  /// own controls.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds the three tabs (General, Consequences, Appearance) and the OK and Cancel buttons, and
  /// wires every event handler used below. Cancel closes the form through its DialogResult, while
  /// OK has no DialogResult and closes only when okButton_Click sets one.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = (IContainer) new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ETBranchForm));
    this.cancel = new Button();
    this.okButton = new Button();
    this.tabControl = new TabControl();
    this.generalTab = new TabPage();
    this.objectSelectionButton = new Button();
    this.buttonImageList = new ImageList(this.components);
    this.idLabel = new Label();
    this.idTextBox = new TextBox();
    this.transferCombo = new ComboBox();
    this.label1 = new Label();
    this.includeInPartial = new CheckBox();
    this.page = new CheckBox();
    this.objectCombo = new ComboBox();
    this.type = new ComboBox();
    this.descriptionLabel = new Label();
    this.description = new TextBox();
    this.label4 = new Label();
    this.objectLabel = new Label();
    this.consequencesTab = new TabPage();
    this.selectConsequenceButton10 = new Button();
    this.selectConsequenceButton9 = new Button();
    this.selectConsequenceButton8 = new Button();
    this.selectConsequenceButton7 = new Button();
    this.selectConsequenceButton6 = new Button();
    this.selectConsequenceButton5 = new Button();
    this.selectConsequenceButton4 = new Button();
    this.selectConsequenceButton3 = new Button();
    this.selectConsequenceButton2 = new Button();
    this.selectConsequenceButton1 = new Button();
    this.consequence10Combo = new ComboBox();
    this.consequenceCategory10Label = new Label();
    this.consequence9Combo = new ComboBox();
    this.consequenceCategory9Label = new Label();
    this.consequence8Combo = new ComboBox();
    this.consequenceCategory8Label = new Label();
    this.consequence7Combo = new ComboBox();
    this.consequenceCategory7Label = new Label();
    this.consequence6Combo = new ComboBox();
    this.consequenceCategory6Label = new Label();
    this.consequence5Combo = new ComboBox();
    this.consequenceCategory5Label = new Label();
    this.consequence4Combo = new ComboBox();
    this.consequenceCategory4Label = new Label();
    this.consequence3Combo = new ComboBox();
    this.consequenceCategory3Label = new Label();
    this.consequence2Combo = new ComboBox();
    this.consequenceCategory2Label = new Label();
    this.consequence1Combo = new ComboBox();
    this.consequenceCategory1Label = new Label();
    this.appearanceTab = new TabPage();
    this.button8 = new Button();
    this.label3 = new Label();
    this.button7 = new Button();
    this.font = new Label();
    this.tabControl.SuspendLayout();
    this.generalTab.SuspendLayout();
    this.consequencesTab.SuspendLayout();
    this.appearanceTab.SuspendLayout();
    this.SuspendLayout();
    this.cancel.DialogResult = DialogResult.Cancel;
    this.cancel.Location = new Point(449, 335);
    this.cancel.Name = "cancel";
    this.cancel.Size = new Size(75, 23);
    this.cancel.TabIndex = 64;
    this.cancel.Text = "Cancel";
    this.cancel.UseVisualStyleBackColor = true;
    this.okButton.Location = new Point(368, 335);
    this.okButton.Name = "ok";
    this.okButton.Size = new Size(75, 23);
    this.okButton.TabIndex = 63;
    this.okButton.Text = "OK";
    this.okButton.UseVisualStyleBackColor = true;
    this.okButton.Click += new EventHandler(this.okButton_Click);
    this.tabControl.Controls.Add((Control) this.generalTab);
    this.tabControl.Controls.Add((Control) this.consequencesTab);
    this.tabControl.Controls.Add((Control) this.appearanceTab);
    this.tabControl.Location = new Point(12, 12);
    this.tabControl.Name = "tabControl";
    this.tabControl.SelectedIndex = 0;
    this.tabControl.Size = new Size(512, 317);
    this.tabControl.TabIndex = 62;
    this.tabControl.TabStop = false;
    this.generalTab.Controls.Add((Control) this.objectSelectionButton);
    this.generalTab.Controls.Add((Control) this.idLabel);
    this.generalTab.Controls.Add((Control) this.idTextBox);
    this.generalTab.Controls.Add((Control) this.transferCombo);
    this.generalTab.Controls.Add((Control) this.label1);
    this.generalTab.Controls.Add((Control) this.includeInPartial);
    this.generalTab.Controls.Add((Control) this.page);
    this.generalTab.Controls.Add((Control) this.objectCombo);
    this.generalTab.Controls.Add((Control) this.type);
    this.generalTab.Controls.Add((Control) this.descriptionLabel);
    this.generalTab.Controls.Add((Control) this.description);
    this.generalTab.Controls.Add((Control) this.label4);
    this.generalTab.Controls.Add((Control) this.objectLabel);
    this.generalTab.Location = new Point(4, 22);
    this.generalTab.Name = "generalTab";
    this.generalTab.Padding = new Padding(3);
    this.generalTab.Size = new Size(504, 291);
    this.generalTab.TabIndex = 0;
    this.generalTab.Text = "General";
    this.generalTab.UseVisualStyleBackColor = true;
    this.objectSelectionButton.Cursor = Cursors.Default;
    this.objectSelectionButton.FlatAppearance.BorderColor = Color.SteelBlue;
    this.objectSelectionButton.FlatAppearance.BorderSize = 0;
    this.objectSelectionButton.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.objectSelectionButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.objectSelectionButton.FlatStyle = FlatStyle.Flat;
    this.objectSelectionButton.ForeColor = SystemColors.ControlText;
    this.objectSelectionButton.ImageIndex = 0;
    this.objectSelectionButton.ImageList = this.buttonImageList;
    this.objectSelectionButton.Location = new Point(459, 77);
    this.objectSelectionButton.Margin = new Padding(0);
    this.objectSelectionButton.Name = "objectSelectionButton";
    this.objectSelectionButton.Size = new Size(22, 21);
    this.objectSelectionButton.TabIndex = 65;
    this.objectSelectionButton.UseVisualStyleBackColor = true;
    this.objectSelectionButton.Click += new EventHandler(this.objectSelectionButton_Click);
    this.buttonImageList.ImageStream = (ImageListStreamer) componentResourceManager.GetObject("buttonImageList.ImageStream");
    this.buttonImageList.TransparentColor = Color.White;
    this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
    this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
    this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
    this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
    this.idLabel.Location = new Point(9, 28);
    this.idLabel.Name = "idLabel";
    this.idLabel.Size = new Size(97, 13);
    this.idLabel.TabIndex = 59;
    this.idLabel.Text = "ID:";
    this.idLabel.TextAlign = ContentAlignment.TopRight;
    this.idTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.idTextBox.Location = new Point(109, 25);
    this.idTextBox.Name = "id";
    this.idTextBox.Size = new Size(372, 20);
    this.idTextBox.TabIndex = 0;
    this.transferCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.transferCombo.FormattingEnabled = true;
    this.transferCombo.Location = new Point(109, 198);
    this.transferCombo.MaxDropDownItems = 16;
    this.transferCombo.Name = "transferCombo";
    this.transferCombo.Size = new Size(358, 21);
    this.transferCombo.Sorted = true;
    this.transferCombo.TabIndex = 5;
    this.transferCombo.SelectedIndexChanged += new EventHandler(this.transferCombo_SelectedIndexChanged);
    this.label1.AutoSize = true;
    this.label1.Location = new Point(106, 182);
    this.label1.Name = "label1";
    this.label1.Size = new Size(164, 13);
    this.label1.TabIndex = 4;
    this.label1.Text = "Transfer to secondary event tree:";
    this.label1.TextAlign = ContentAlignment.TopRight;
    this.includeInPartial.AutoSize = true;
    this.includeInPartial.Location = new Point(109, 258);
    this.includeInPartial.Name = "includeInPartial";
    this.includeInPartial.Size = new Size(143, 17);
    this.includeInPartial.TabIndex = 7;
    this.includeInPartial.Text = "Include in partial analysis";
    this.includeInPartial.UseVisualStyleBackColor = true;
    this.page.AutoSize = true;
    this.page.Location = new Point(109, 236);
    this.page.Name = "page";
    this.page.Size = new Size(51, 17);
    this.page.TabIndex = 6;
    this.page.Text = "Page";
    this.page.UseVisualStyleBackColor = true;
    this.objectCombo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.objectCombo.FormattingEnabled = true;
    this.objectCombo.Location = new Point(109, 78);
    this.objectCombo.MaxDropDownItems = 16;
    this.objectCombo.Name = "objectCombo";
    this.objectCombo.Size = new Size(347, 21);
    this.objectCombo.Sorted = true;
    this.objectCombo.TabIndex = 2;
    this.objectCombo.SelectedIndexChanged += new EventHandler(this.objectCombo_SelectedIndexChanged);
    this.type.DropDownStyle = ComboBoxStyle.DropDownList;
    this.type.FormattingEnabled = true;
    this.type.Location = new Point(109, 51);
    this.type.MaxDropDownItems = 16;
    this.type.Name = "type";
    this.type.Size = new Size(218, 21);
    this.type.TabIndex = 1;
    this.type.SelectedIndexChanged += new EventHandler(this.type_SelectedIndexChanged);
    this.descriptionLabel.Location = new Point(9, 108);
    this.descriptionLabel.Name = "descriptionLabel";
    this.descriptionLabel.Size = new Size(97, 13);
    this.descriptionLabel.TabIndex = 53;
    this.descriptionLabel.Text = "Description:";
    this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
    this.description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.description.Location = new Point(109, 105);
    this.description.Multiline = true;
    this.description.Name = "description";
    this.description.Size = new Size(372, 60);
    this.description.TabIndex = 3;
    this.label4.Location = new Point(12, 54);
    this.label4.Name = "label4";
    this.label4.Size = new Size(94, 13);
    this.label4.TabIndex = 49;
    this.label4.Text = "Type:";
    this.label4.TextAlign = ContentAlignment.TopRight;
    this.objectLabel.Location = new Point(13, 81);
    this.objectLabel.Name = "objectLabel";
    this.objectLabel.Size = new Size(93, 13);
    this.objectLabel.TabIndex = 51;
    this.objectLabel.Text = "Object:";
    this.objectLabel.TextAlign = ContentAlignment.TopRight;
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton10);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton9);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton8);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton7);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton6);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton5);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton4);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton3);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton2);
    this.consequencesTab.Controls.Add((Control) this.selectConsequenceButton1);
    this.consequencesTab.Controls.Add((Control) this.consequence10Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory10Label);
    this.consequencesTab.Controls.Add((Control) this.consequence9Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory9Label);
    this.consequencesTab.Controls.Add((Control) this.consequence8Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory8Label);
    this.consequencesTab.Controls.Add((Control) this.consequence7Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory7Label);
    this.consequencesTab.Controls.Add((Control) this.consequence6Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory6Label);
    this.consequencesTab.Controls.Add((Control) this.consequence5Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory5Label);
    this.consequencesTab.Controls.Add((Control) this.consequence4Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory4Label);
    this.consequencesTab.Controls.Add((Control) this.consequence3Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory3Label);
    this.consequencesTab.Controls.Add((Control) this.consequence2Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory2Label);
    this.consequencesTab.Controls.Add((Control) this.consequence1Combo);
    this.consequencesTab.Controls.Add((Control) this.consequenceCategory1Label);
    this.consequencesTab.Location = new Point(4, 22);
    this.consequencesTab.Name = "consequencesTab";
    this.consequencesTab.Size = new Size(504, 291);
    this.consequencesTab.TabIndex = 5;
    this.consequencesTab.Text = "Consequences";
    this.consequencesTab.UseVisualStyleBackColor = true;
    this.selectConsequenceButton10.Cursor = Cursors.Default;
    this.selectConsequenceButton10.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton10.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton10.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton10.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton10.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton10.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton10.ImageIndex = 0;
    this.selectConsequenceButton10.ImageList = this.buttonImageList;
    this.selectConsequenceButton10.Location = new Point(456, 258);
    this.selectConsequenceButton10.Margin = new Padding(0);
    this.selectConsequenceButton10.Name = "selectConsequenceButton10";
    this.selectConsequenceButton10.Size = new Size(22, 21);
    this.selectConsequenceButton10.TabIndex = 19;
    this.selectConsequenceButton10.UseVisualStyleBackColor = true;
    this.selectConsequenceButton10.Click += new EventHandler(this.selectConsequenceButton10_Click);
    this.selectConsequenceButton9.Cursor = Cursors.Default;
    this.selectConsequenceButton9.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton9.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton9.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton9.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton9.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton9.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton9.ImageIndex = 0;
    this.selectConsequenceButton9.ImageList = this.buttonImageList;
    this.selectConsequenceButton9.Location = new Point(456, 231);
    this.selectConsequenceButton9.Margin = new Padding(0);
    this.selectConsequenceButton9.Name = "selectConsequenceButton9";
    this.selectConsequenceButton9.Size = new Size(22, 21);
    this.selectConsequenceButton9.TabIndex = 17;
    this.selectConsequenceButton9.UseVisualStyleBackColor = true;
    this.selectConsequenceButton9.Click += new EventHandler(this.selectConsequenceButton9_Click);
    this.selectConsequenceButton8.Cursor = Cursors.Default;
    this.selectConsequenceButton8.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton8.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton8.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton8.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton8.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton8.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton8.ImageIndex = 0;
    this.selectConsequenceButton8.ImageList = this.buttonImageList;
    this.selectConsequenceButton8.Location = new Point(456, 204);
    this.selectConsequenceButton8.Margin = new Padding(0);
    this.selectConsequenceButton8.Name = "selectConsequenceButton8";
    this.selectConsequenceButton8.Size = new Size(22, 21);
    this.selectConsequenceButton8.TabIndex = 15;
    this.selectConsequenceButton8.UseVisualStyleBackColor = true;
    this.selectConsequenceButton8.Click += new EventHandler(this.selectConsequenceButton8_Click);
    this.selectConsequenceButton7.Cursor = Cursors.Default;
    this.selectConsequenceButton7.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton7.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton7.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton7.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton7.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton7.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton7.ImageIndex = 0;
    this.selectConsequenceButton7.ImageList = this.buttonImageList;
    this.selectConsequenceButton7.Location = new Point(456, 177);
    this.selectConsequenceButton7.Margin = new Padding(0);
    this.selectConsequenceButton7.Name = "selectConsequenceButton7";
    this.selectConsequenceButton7.Size = new Size(22, 21);
    this.selectConsequenceButton7.TabIndex = 13;
    this.selectConsequenceButton7.UseVisualStyleBackColor = true;
    this.selectConsequenceButton7.Click += new EventHandler(this.selectConsequenceButton7_Click);
    this.selectConsequenceButton6.Cursor = Cursors.Default;
    this.selectConsequenceButton6.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton6.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton6.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton6.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton6.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton6.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton6.ImageIndex = 0;
    this.selectConsequenceButton6.ImageList = this.buttonImageList;
    this.selectConsequenceButton6.Location = new Point(456, 150);
    this.selectConsequenceButton6.Margin = new Padding(0);
    this.selectConsequenceButton6.Name = "selectConsequenceButton6";
    this.selectConsequenceButton6.Size = new Size(22, 21);
    this.selectConsequenceButton6.TabIndex = 11;
    this.selectConsequenceButton6.UseVisualStyleBackColor = true;
    this.selectConsequenceButton6.Click += new EventHandler(this.selectConsequenceButton6_Click);
    this.selectConsequenceButton5.Cursor = Cursors.Default;
    this.selectConsequenceButton5.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton5.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton5.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton5.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton5.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton5.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton5.ImageIndex = 0;
    this.selectConsequenceButton5.ImageList = this.buttonImageList;
    this.selectConsequenceButton5.Location = new Point(456, 123);
    this.selectConsequenceButton5.Margin = new Padding(0);
    this.selectConsequenceButton5.Name = "selectConsequenceButton5";
    this.selectConsequenceButton5.Size = new Size(22, 21);
    this.selectConsequenceButton5.TabIndex = 9;
    this.selectConsequenceButton5.UseVisualStyleBackColor = true;
    this.selectConsequenceButton5.Click += new EventHandler(this.selectConsequenceButton5_Click);
    this.selectConsequenceButton4.Cursor = Cursors.Default;
    this.selectConsequenceButton4.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton4.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton4.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton4.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton4.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton4.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton4.ImageIndex = 0;
    this.selectConsequenceButton4.ImageList = this.buttonImageList;
    this.selectConsequenceButton4.Location = new Point(456, 96);
    this.selectConsequenceButton4.Margin = new Padding(0);
    this.selectConsequenceButton4.Name = "selectConsequenceButton4";
    this.selectConsequenceButton4.Size = new Size(22, 21);
    this.selectConsequenceButton4.TabIndex = 7;
    this.selectConsequenceButton4.UseVisualStyleBackColor = true;
    this.selectConsequenceButton4.Click += new EventHandler(this.selectConsequenceButton4_Click);
    this.selectConsequenceButton3.Cursor = Cursors.Default;
    this.selectConsequenceButton3.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton3.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton3.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton3.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton3.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton3.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton3.ImageIndex = 0;
    this.selectConsequenceButton3.ImageList = this.buttonImageList;
    this.selectConsequenceButton3.Location = new Point(456, 69);
    this.selectConsequenceButton3.Margin = new Padding(0);
    this.selectConsequenceButton3.Name = "selectConsequenceButton3";
    this.selectConsequenceButton3.Size = new Size(22, 21);
    this.selectConsequenceButton3.TabIndex = 5;
    this.selectConsequenceButton3.UseVisualStyleBackColor = true;
    this.selectConsequenceButton3.Click += new EventHandler(this.selectConsequenceButton3_Click);
    this.selectConsequenceButton2.Cursor = Cursors.Default;
    this.selectConsequenceButton2.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton2.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton2.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton2.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton2.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton2.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton2.ImageIndex = 0;
    this.selectConsequenceButton2.ImageList = this.buttonImageList;
    this.selectConsequenceButton2.Location = new Point(456, 42);
    this.selectConsequenceButton2.Margin = new Padding(0);
    this.selectConsequenceButton2.Name = "selectConsequenceButton2";
    this.selectConsequenceButton2.Size = new Size(22, 21);
    this.selectConsequenceButton2.TabIndex = 3;
    this.selectConsequenceButton2.UseVisualStyleBackColor = true;
    this.selectConsequenceButton2.Click += new EventHandler(this.selectConsequenceButton2_Click);
    this.selectConsequenceButton1.Cursor = Cursors.Default;
    this.selectConsequenceButton1.FlatAppearance.BorderColor = Color.SteelBlue;
    this.selectConsequenceButton1.FlatAppearance.BorderSize = 0;
    this.selectConsequenceButton1.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
    this.selectConsequenceButton1.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
    this.selectConsequenceButton1.FlatStyle = FlatStyle.Flat;
    this.selectConsequenceButton1.ForeColor = SystemColors.ControlText;
    this.selectConsequenceButton1.ImageIndex = 0;
    this.selectConsequenceButton1.ImageList = this.buttonImageList;
    this.selectConsequenceButton1.Location = new Point(456, 15);
    this.selectConsequenceButton1.Margin = new Padding(0);
    this.selectConsequenceButton1.Name = "selectConsequenceButton1";
    this.selectConsequenceButton1.Size = new Size(22, 21);
    this.selectConsequenceButton1.TabIndex = 1;
    this.selectConsequenceButton1.UseVisualStyleBackColor = true;
    this.selectConsequenceButton1.Click += new EventHandler(this.selectConsequenceButton1_Click);
    this.consequence10Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence10Combo.FormattingEnabled = true;
    this.consequence10Combo.Location = new Point(157, 258);
    this.consequence10Combo.MaxDropDownItems = 16;
    this.consequence10Combo.Name = "consequence10Combo";
    this.consequence10Combo.Size = new Size(294, 21);
    this.consequence10Combo.Sorted = true;
    this.consequence10Combo.TabIndex = 18;
    this.consequenceCategory10Label.Location = new Point(3, 261);
    this.consequenceCategory10Label.Name = "consequenceCategory10Label";
    this.consequenceCategory10Label.Size = new Size(151, 13);
    this.consequenceCategory10Label.TabIndex = 71;
    this.consequenceCategory10Label.Text = "Category:";
    this.consequenceCategory10Label.TextAlign = ContentAlignment.TopRight;
    this.consequence9Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence9Combo.FormattingEnabled = true;
    this.consequence9Combo.Location = new Point(157, 231);
    this.consequence9Combo.MaxDropDownItems = 16;
    this.consequence9Combo.Name = "consequence9Combo";
    this.consequence9Combo.Size = new Size(294, 21);
    this.consequence9Combo.Sorted = true;
    this.consequence9Combo.TabIndex = 16;
    this.consequenceCategory9Label.Location = new Point(3, 234);
    this.consequenceCategory9Label.Name = "consequenceCategory9Label";
    this.consequenceCategory9Label.Size = new Size(151, 13);
    this.consequenceCategory9Label.TabIndex = 69;
    this.consequenceCategory9Label.Text = "Category:";
    this.consequenceCategory9Label.TextAlign = ContentAlignment.TopRight;
    this.consequence8Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence8Combo.FormattingEnabled = true;
    this.consequence8Combo.Location = new Point(157, 204);
    this.consequence8Combo.MaxDropDownItems = 16;
    this.consequence8Combo.Name = "consequence8Combo";
    this.consequence8Combo.Size = new Size(294, 21);
    this.consequence8Combo.Sorted = true;
    this.consequence8Combo.TabIndex = 14;
    this.consequenceCategory8Label.Location = new Point(3, 207);
    this.consequenceCategory8Label.Name = "consequenceCategory8Label";
    this.consequenceCategory8Label.Size = new Size(151, 13);
    this.consequenceCategory8Label.TabIndex = 67;
    this.consequenceCategory8Label.Text = "Category:";
    this.consequenceCategory8Label.TextAlign = ContentAlignment.TopRight;
    this.consequence7Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence7Combo.FormattingEnabled = true;
    this.consequence7Combo.Location = new Point(157, 177);
    this.consequence7Combo.MaxDropDownItems = 16;
    this.consequence7Combo.Name = "consequence7Combo";
    this.consequence7Combo.Size = new Size(294, 21);
    this.consequence7Combo.Sorted = true;
    this.consequence7Combo.TabIndex = 12;
    this.consequenceCategory7Label.Location = new Point(3, 180);
    this.consequenceCategory7Label.Name = "consequenceCategory7Label";
    this.consequenceCategory7Label.Size = new Size(151, 13);
    this.consequenceCategory7Label.TabIndex = 65;
    this.consequenceCategory7Label.Text = "Category:";
    this.consequenceCategory7Label.TextAlign = ContentAlignment.TopRight;
    this.consequence6Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence6Combo.FormattingEnabled = true;
    this.consequence6Combo.Location = new Point(157, 150);
    this.consequence6Combo.MaxDropDownItems = 16;
    this.consequence6Combo.Name = "consequence6Combo";
    this.consequence6Combo.Size = new Size(294, 21);
    this.consequence6Combo.Sorted = true;
    this.consequence6Combo.TabIndex = 10;
    this.consequenceCategory6Label.Location = new Point(3, 153);
    this.consequenceCategory6Label.Name = "consequenceCategory6Label";
    this.consequenceCategory6Label.Size = new Size(151, 13);
    this.consequenceCategory6Label.TabIndex = 63;
    this.consequenceCategory6Label.Text = "Category:";
    this.consequenceCategory6Label.TextAlign = ContentAlignment.TopRight;
    this.consequence5Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence5Combo.FormattingEnabled = true;
    this.consequence5Combo.Location = new Point(157, 123);
    this.consequence5Combo.MaxDropDownItems = 16;
    this.consequence5Combo.Name = "consequence5Combo";
    this.consequence5Combo.Size = new Size(294, 21);
    this.consequence5Combo.Sorted = true;
    this.consequence5Combo.TabIndex = 8;
    this.consequenceCategory5Label.Location = new Point(3, 126);
    this.consequenceCategory5Label.Name = "consequenceCategory5Label";
    this.consequenceCategory5Label.Size = new Size(151, 13);
    this.consequenceCategory5Label.TabIndex = 61;
    this.consequenceCategory5Label.Text = "Category:";
    this.consequenceCategory5Label.TextAlign = ContentAlignment.TopRight;
    this.consequence4Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence4Combo.FormattingEnabled = true;
    this.consequence4Combo.Location = new Point(157, 96);
    this.consequence4Combo.MaxDropDownItems = 16;
    this.consequence4Combo.Name = "consequence4Combo";
    this.consequence4Combo.Size = new Size(294, 21);
    this.consequence4Combo.Sorted = true;
    this.consequence4Combo.TabIndex = 6;
    this.consequenceCategory4Label.Location = new Point(3, 99);
    this.consequenceCategory4Label.Name = "consequenceCategory4Label";
    this.consequenceCategory4Label.Size = new Size(151, 13);
    this.consequenceCategory4Label.TabIndex = 59;
    this.consequenceCategory4Label.Text = "Category:";
    this.consequenceCategory4Label.TextAlign = ContentAlignment.TopRight;
    this.consequence3Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence3Combo.FormattingEnabled = true;
    this.consequence3Combo.Location = new Point(157, 69);
    this.consequence3Combo.MaxDropDownItems = 16;
    this.consequence3Combo.Name = "consequence3Combo";
    this.consequence3Combo.Size = new Size(294, 21);
    this.consequence3Combo.Sorted = true;
    this.consequence3Combo.TabIndex = 4;
    this.consequenceCategory3Label.Location = new Point(3, 72);
    this.consequenceCategory3Label.Name = "consequenceCategory3Label";
    this.consequenceCategory3Label.Size = new Size(151, 13);
    this.consequenceCategory3Label.TabIndex = 57;
    this.consequenceCategory3Label.Text = "Category:";
    this.consequenceCategory3Label.TextAlign = ContentAlignment.TopRight;
    this.consequence2Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence2Combo.FormattingEnabled = true;
    this.consequence2Combo.Location = new Point(157, 42);
    this.consequence2Combo.MaxDropDownItems = 16;
    this.consequence2Combo.Name = "consequence2Combo";
    this.consequence2Combo.Size = new Size(294, 21);
    this.consequence2Combo.Sorted = true;
    this.consequence2Combo.TabIndex = 2;
    this.consequenceCategory2Label.Location = new Point(3, 45);
    this.consequenceCategory2Label.Name = "consequenceCategory2Label";
    this.consequenceCategory2Label.Size = new Size(151, 13);
    this.consequenceCategory2Label.TabIndex = 55;
    this.consequenceCategory2Label.Text = "Category:";
    this.consequenceCategory2Label.TextAlign = ContentAlignment.TopRight;
    this.consequence1Combo.DropDownStyle = ComboBoxStyle.DropDownList;
    this.consequence1Combo.FormattingEnabled = true;
    this.consequence1Combo.Location = new Point(157, 15);
    this.consequence1Combo.MaxDropDownItems = 16;
    this.consequence1Combo.Name = "consequence1Combo";
    this.consequence1Combo.Size = new Size(294, 21);
    this.consequence1Combo.Sorted = true;
    this.consequence1Combo.TabIndex = 0;
    this.consequenceCategory1Label.Location = new Point(3, 18);
    this.consequenceCategory1Label.Name = "consequenceCategory1Label";
    this.consequenceCategory1Label.Size = new Size(151, 13);
    this.consequenceCategory1Label.TabIndex = 53;
    this.consequenceCategory1Label.Text = "Category:";
    this.consequenceCategory1Label.TextAlign = ContentAlignment.TopRight;
    this.appearanceTab.Controls.Add((Control) this.button8);
    this.appearanceTab.Controls.Add((Control) this.label3);
    this.appearanceTab.Controls.Add((Control) this.button7);
    this.appearanceTab.Controls.Add((Control) this.font);
    this.appearanceTab.Location = new Point(4, 22);
    this.appearanceTab.Name = "appearanceTab";
    this.appearanceTab.Size = new Size(504, 291);
    this.appearanceTab.TabIndex = 4;
    this.appearanceTab.Text = "Appearance";
    this.appearanceTab.UseVisualStyleBackColor = true;
    this.button8.Location = new Point(205, 112);
    this.button8.Name = "button8";
    this.button8.Size = new Size(105, 23);
    this.button8.TabIndex = 56;
    this.button8.Text = "Set to default";
    this.button8.UseVisualStyleBackColor = true;
    this.button8.Click += new EventHandler(this.button8_Click);
    this.label3.Location = new Point(3, 96);
    this.label3.Name = "label3";
    this.label3.Size = new Size(88, 13);
    this.label3.TabIndex = 57;
    this.label3.Text = "Font:";
    this.label3.TextAlign = ContentAlignment.TopRight;
    this.button7.Location = new Point(94, 112);
    this.button7.Name = "button7";
    this.button7.Size = new Size(105, 23);
    this.button7.TabIndex = 55;
    this.button7.Text = "Change font...";
    this.button7.UseVisualStyleBackColor = true;
    this.button7.Click += new EventHandler(this.button7_Click);
    this.font.Location = new Point(91, 96);
    this.font.Name = "font";
    this.font.Size = new Size(403, 13);
    this.font.TabIndex = 58;
    this.font.Text = "Font...";
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(541, 370);
    this.Controls.Add((Control) this.cancel);
    this.Controls.Add((Control) this.okButton);
    this.Controls.Add((Control) this.tabControl);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.HelpButton = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "ETBranchForm";
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Branch Properties";
    this.Load += new EventHandler(this.ETBranchForm_Load);
    this.HelpButtonClicked += new CancelEventHandler(this.ETBranchForm_HelpButtonClicked);
    this.HelpRequested += new HelpEventHandler(this.ETBranchForm_HelpRequested);
    this.tabControl.ResumeLayout(false);
    this.generalTab.ResumeLayout(false);
    this.generalTab.PerformLayout();
    this.consequencesTab.ResumeLayout(false);
    this.appearanceTab.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  public ETBranchForm(FaultTreeModel model, int branchIndex, EventNode branch)
  {
    // The controls must exist before SetFormLanguage runs, because it works on the form's
    // controls.
    this.InitializeComponent();
    Calbezo.Reporting.Service.SetFormLanguage((Form) this, false);
    this.model = model;
    this.branchIndex = branchIndex;
    this.branch = branch;
  }

  /// <summary>
  /// Fills every section once the form is loaded. Section 0 also makes one-time changes, such as
  /// extending the title, so it must not run a second time.
  /// </summary>
  private void ETBranchForm_Load(object sender, EventArgs e)
  {
    this.UpdateControls(0);
  }

  /// <summary>
  /// Refreshes one group of controls from the branch and model. Section numbers: 1 text and
  /// checkboxes, 2 Page enable state, 3 object control visibility, 4 object list, 5 font preview, 6
  /// type list, 7 category labels, 8 consequence lists, 9 transfer list. Section 0 refreshes all of
  /// these and adds the one-time setup.
  /// </summary>
  private void UpdateControls(int section)
  {
    this.isUpdating = true;
    if (section == 0)
    {
      this.idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
      this.description.MaxLength = ProjectDataManager.MaxStringLength;
      // Each call appends to the current title, which is one reason section 0 may run only once.
      if (this.branch.Description.Length > 0)
        this.Text = this.Text + " - " + this.branch.Name + " : " + this.branch.Description;
      else
        this.Text = this.Text + " - " + this.branch.Name;
      // With this model setting, the ID box turns typed text to upper case.
      if (this.model.UseCustomPalette)
        this.idTextBox.CharacterCasing = CharacterCasing.Upper;
      // The Consequences tab stays only for the branch whose PrimaryIndex is one below the next
      // free child index of its group. For example, if GetNextChildIndex returns 4, only the
      // branch with PrimaryIndex 3 keeps the tab.
      int nextIndex = FaultTreeModel.GetNextChildIndex(this.model, this.branch.GroupIndex);
      if (this.branch.PrimaryIndex != nextIndex - 1)
        this.tabControl.TabPages.Remove(this.consequencesTab);
    }
    if (section == 0 || section == 1)
    {
      this.idTextBox.Text = this.branch.Name;
      this.description.Text = this.branch.Description;
      this.page.Checked = this.branch.IsExpanded;
      this.includeInPartial.Checked = this.branch.IsComplement;
    }
    // Page can be changed only for branches that have a parent (ParentIndex not -1).
    if (section == 0 || section == 2)
      this.page.Enabled = this.branch.ParentIndex != -1;
    if (section == 0 || section == 3)
    {
      // The object picker is shown only for the two partial-failure kinds. Its label reads Event
      // or Gate to match the list that section 4 builds.
      if (this.branch.Kind == EventNode.EventKind.PartialEventFailure || this.branch.Kind == EventNode.EventKind.PartialGateFailure)
      {
        this.objectSelectionButton.Visible = true;
        this.objectCombo.Visible = true;
        this.objectLabel.Visible = true;
        if (this.branch.Kind == EventNode.EventKind.PartialEventFailure)
          this.objectLabel.Text = Translator.Translate("Event") + ":";
        else if (this.branch.Kind == EventNode.EventKind.PartialGateFailure)
          this.objectLabel.Text = Translator.Translate("Gate") + ":";
      }
      else
      {
        this.objectSelectionButton.Visible = false;
        this.objectCombo.Visible = false;
        this.objectLabel.Visible = false;
      }
    }
    if (section == 0 || section == 4)
    {
      // The list always starts with the not-set entry. Because the combo is Sorted, item positions
      // do not follow model indices, so the current object is found by its exact name. If no name
      // matches, FindStringExact gives -1 and the combo shows no selection. For other kinds the
      // list is left empty.
      this.objectCombo.BeginUpdate();
      this.objectCombo.Items.Clear();
      if (this.branch.Kind == EventNode.EventKind.PartialEventFailure)
      {
        this.objectCombo.Items.Add((object) ValueConverter.GetNotSetLabel());
        for (int index = 0; index < this.model.PrimaryEventCount(); ++index)
        {
          EventData eventData = this.model.GetPrimaryEvent(index);
          this.objectCombo.Items.Add((object) eventData.Name);
        }
        int index1 = -1;
        // RightIndex holds the chosen primary event for event failures, and LeftIndex (below)
        // holds the chosen gate for gate failures.
        if (this.branch.RightIndex == -1)
        {
          index1 = this.objectCombo.FindStringExact(ValueConverter.GetNotSetLabel());
        }
        else
        {
          EventData eventData = this.model.GetPrimaryEvent(this.branch.RightIndex);
          index1 = this.objectCombo.FindStringExact(eventData.Name);
        }
        this.objectCombo.SelectedIndex = index1;
      }
      else if (this.branch.Kind == EventNode.EventKind.PartialGateFailure)
      {
        this.objectCombo.Items.Add((object) ValueConverter.GetNotSetLabel());
        for (int index = 0; index < this.model.GateCount(); ++index)
        {
          LogicGate gate = this.model.GetGate(index);
          this.objectCombo.Items.Add((object) gate.Name);
        }
        int index1 = -1;
        if (this.branch.LeftIndex == -1)
        {
          index1 = this.objectCombo.FindStringExact(ValueConverter.GetNotSetLabel());
        }
        else
        {
          LogicGate gate = this.model.GetGate(this.branch.LeftIndex);
          index1 = this.objectCombo.FindStringExact(gate.Name);
        }
        this.objectCombo.SelectedIndex = index1;
      }
      this.objectCombo.EndUpdate();
    }
    if (section == 0 || section == 5)
    {
      // The branch's own font is shown when Expression is not empty; otherwise the model's
      // defaults are shown. The preview is always drawn at 8.25 points, so the real size appears
      // only in the text, for example "Arial, 10pt". Style and colour are stored as ints in
      // OffsetX and OffsetY.
      if (this.branch.Expression.Length > 0)
      {
        this.font.Text = this.branch.Expression + ", " + (object) this.branch.Scale + Translator.Translate("pt");
        Font font = new Font(this.branch.Expression, 8.25f, (FontStyle) this.branch.OffsetX);
        this.font.Font = font;
        this.font.ForeColor = ValueConverter.ColorFromArgb(this.branch.OffsetY);
      }
      else
      {
        this.font.Text = this.model.FifthLabel + ", " + (object) this.model.FifthWeight + Translator.Translate("pt");
        Font font = new Font(this.model.FifthLabel, 8.25f, (FontStyle) this.model.FifthMin);
        this.font.Font = font;
        this.font.ForeColor = ValueConverter.ColorFromArgb(this.model.FifthMax);
      }
    }
    if (section == 0 || section == 6)
    {
      this.type.BeginUpdate();
      this.type.Items.Clear();
      // Kind values are used directly as item positions, since this list is not sorted. A branch
      // with a parent gets one kind fewer, the last one. For example, with 6 kinds a child branch
      // lists kinds 0 to 4, and a branch of kind 5 then shows no selection.
      int num1 = EventNode.GetColumnCount();
      if (this.branch.ParentIndex != -1)
        --num1;
      for (int index = 0; index < num1; ++index)
        this.type.Items.Add((object) EventNode.GetKindLabel((EventNode.EventKind) index, true));
      if ((int) this.branch.Kind < num1)
        this.type.SelectedIndex = (int) this.branch.Kind;
      this.type.EndUpdate();
    }
    if (section == 0 || section == 7)
    {
      // Model Names must hold at least ten entries, one for each category label.
      this.consequenceCategory1Label.Text = this.model.Names[0];
      this.consequenceCategory2Label.Text = this.model.Names[1];
      this.consequenceCategory3Label.Text = this.model.Names[2];
      this.consequenceCategory4Label.Text = this.model.Names[3];
      this.consequenceCategory5Label.Text = this.model.Names[4];
      this.consequenceCategory6Label.Text = this.model.Names[5];
      this.consequenceCategory7Label.Text = this.model.Names[6];
      this.consequenceCategory8Label.Text = this.model.Names[7];
      this.consequenceCategory9Label.Text = this.model.Names[8];
      this.consequenceCategory10Label.Text = this.model.Names[9];
    }
    if (section == 0 || section == 8)
    {
      // For each category, the list holds not-set plus the consequences whose Index equals that
      // category. StateValues holds a consequence's model index, or -1 for not set, and the
      // current entry is found by its exact name.
      for (int categoryIndex = 0; categoryIndex < StartupManager.DefaultPrecision; ++categoryIndex)
      {
        System.Windows.Forms.ComboBox comboBox = this.GetConsequenceCombo(categoryIndex);
        comboBox.BeginUpdate();
        comboBox.Items.Clear();
        comboBox.Items.Add((object) ValueConverter.GetNotSetLabel());
        for (int index = 0; index < this.model.ConsequenceCount(); ++index)
        {
          ItemSettings consequence = this.model.GetConsequence(index);
          if (consequence.Index == categoryIndex)
            comboBox.Items.Add((object) consequence.Name);
        }
        int index1 = -1;
        if (this.branch.StateValues[categoryIndex] == -1)
        {
          index1 = comboBox.FindStringExact(ValueConverter.GetNotSetLabel());
        }
        else
        {
          ItemSettings consequence = this.model.GetConsequence(this.branch.StateValues[categoryIndex]);
          index1 = comboBox.FindStringExact(consequence.Name);
        }
        comboBox.SelectedIndex = index1;
        comboBox.EndUpdate();
      }
    }
    if (section == 0 || section == 9)
    {
      this.transferCombo.BeginUpdate();
      this.transferCombo.Items.Clear();
      this.transferCombo.Items.Add((object) ValueConverter.GetNotSetLabel());
      // Only root branches (ParentIndex -1) of kind SecondaryEventTree can be transfer targets.
      // TopIndex is the chosen one's index, or -1 for none.
      for (int index = 0; index < this.model.EtBranchCount(); ++index)
      {
        EventNode eventNode = this.model.GetEtBranch(index);
        if (eventNode.ParentIndex == -1 && eventNode.Kind == EventNode.EventKind.SecondaryEventTree)
          this.transferCombo.Items.Add((object) eventNode.Name);
      }
      int index1 = -1;
      if (this.branch.TopIndex == -1)
      {
        index1 = this.transferCombo.FindStringExact(ValueConverter.GetNotSetLabel());
      }
      else
      {
        EventNode eventNode = this.model.GetEtBranch(this.branch.TopIndex);
        index1 = this.transferCombo.FindStringExact(eventNode.Name);
      }
      this.transferCombo.SelectedIndex = index1;
      this.transferCombo.EndUpdate();
    }
    this.isUpdating = false;
  }

  /// <summary>
  /// Maps a category index to its combo. 0 to 8 give combos 1 to 9. Any other value, including 9,
  /// negative values or anything above 9, gives the tenth combo.
  /// </summary>
  private System.Windows.Forms.ComboBox GetConsequenceCombo(int categoryIndex)
  {
    switch (categoryIndex)
    {
      case 0:
        return this.consequence1Combo;
      case 1:
        return this.consequence2Combo;
      case 2:
        return this.consequence3Combo;
      case 3:
        return this.consequence4Combo;
      case 4:
        return this.consequence5Combo;
      case 5:
        return this.consequence6Combo;
      case 6:
        return this.consequence7Combo;
      case 7:
        return this.consequence8Combo;
      case 8:
        return this.consequence9Combo;
      default:
        return this.consequence10Combo;
    }
  }

  /// <summary>
  /// Fields are written to the branch before any check runs. A failed check leaves them changed and
  /// keeps the dialog open.
  /// </summary>
  private void okButton_Click(object sender, EventArgs e)
  {
    this.branch.Name = this.idTextBox.Text.Trim();
    this.branch.Description = this.description.Text.Trim();
    this.branch.IsExpanded = this.page.Checked;
    this.branch.IsComplement = this.includeInPartial.Checked;
    for (int index = 0; index < StartupManager.DefaultPrecision; ++index)
    {
      System.Windows.Forms.ComboBox comboBox = this.GetConsequenceCombo(index);
      // When nothing is selected, an empty name is passed to FindConsequence.
      string consequenceName = "";
      if (comboBox.SelectedIndex >= 0)
        consequenceName = (string) comboBox.Items[comboBox.SelectedIndex];
      this.branch.StateValues[index] = this.model.FindConsequence(consequenceName);
    }
    // The ID is rejected only when it matches a different branch. Finding the edited branch
    // itself, at branchIndex, is allowed.
    int existingIndex = this.model.FindEtBranch(this.branch.Name);
    if (existingIndex != -1 && this.branchIndex != existingIndex)
    {
      MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
    }
    else
    {
      // The check uses DiagramRenderer.IsReachable from this branch to the transfer target, and
      // runs only when the branch has an index and a transfer is set.
      if (this.branchIndex != -1 && this.branch.TopIndex != -1 && DiagramRenderer.IsReachable(this.branchIndex, this.branch.TopIndex))
        MessageHelper.ShowMessage(Translator.Translate("Specified secondary event tree transfer would result in circular logic"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
      else if (this.branch.Validate())
        this.DialogResult = DialogResult.OK;
    }
  }

  /// <summary>
  /// The selected position is cast straight to EventKind, matching the order used in section 6.
  /// Section 3 sets visibility before section 4 rebuilds the object list for the new kind.
  /// </summary>
  private void type_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (this.isUpdating || this.type.SelectedIndex < 0)
      return;
    this.branch.Kind = (EventNode.EventKind) this.type.SelectedIndex;
    this.UpdateControls(3);
    this.UpdateControls(4);
  }

  /// <summary>
  /// Turns the selected name back into a model index. That includes the not-set entry, whose result
  /// depends on FindPrimaryEventIndex or FindGateIndex. Kinds without an object change nothing.
  /// </summary>
  private void objectCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (this.isUpdating)
      return;
    string str = "";
    if (this.objectCombo.SelectedIndex >= 0)
      str = (string) this.objectCombo.Items[this.objectCombo.SelectedIndex];
    if (this.branch.Kind == EventNode.EventKind.PartialEventFailure)
    {
      int num = this.model.FindPrimaryEventIndex(str);
      if (num == this.branch.RightIndex)
        return;
      this.branch.RightIndex = num;
    }
    else
    {
      if (this.branch.Kind != EventNode.EventKind.PartialGateFailure)
        return;
      int num = this.model.FindGateIndex(str);
      if (num == this.branch.LeftIndex)
        return;
      this.branch.LeftIndex = num;
    }
  }

  /// <summary>
  /// Opens the font dialog with the branch's font or the model's Second* defaults. On OK, stores
  /// name, size, style and ARGB colour in Expression, Scale, OffsetX and OffsetY, then refreshes
  /// the preview. Cancel leaves the branch unchanged.
  /// </summary>
  private void button7_Click(object sender, EventArgs e)
  {
    Font font;
    Color color;
    if (this.branch.Expression.Length > 0)
    {
      font = new Font(this.branch.Expression, this.branch.Scale, (FontStyle) this.branch.OffsetX);
      color = ValueConverter.ColorFromArgb(this.branch.OffsetY);
    }
    else
    {
      font = new Font(this.model.SecondLabel, this.model.SecondWeight, (FontStyle) this.model.SecondMin);
      color = ValueConverter.ColorFromArgb(this.model.SecondMax);
    }
    FontDialog fontDialog = new FontDialog();
    fontDialog.Font = font;
    fontDialog.Color = color;
    fontDialog.ShowColor = true;
    if (fontDialog.ShowDialog((IWin32Window) this) != DialogResult.OK)
      return;
    this.branch.Expression = fontDialog.Font.Name;
    this.branch.Scale = fontDialog.Font.Size;
    this.branch.OffsetX = (int) fontDialog.Font.Style;
    this.branch.OffsetY = fontDialog.Color.ToArgb();
    this.UpdateControls(5);
  }

  /// <summary>
  /// An empty Expression makes the preview and the font dialog fall back to model defaults. Scale,
  /// OffsetX and OffsetY keep their old values but are ignored while Expression is empty.
  /// </summary>
  private void button8_Click(object sender, EventArgs e)
  {
    this.branch.Expression = "";
    this.UpdateControls(5);
  }

  /// <summary>
  /// This handler does not check isUpdating, so it also runs when section 9 sets the selection. It
  /// then writes back whatever FindEtBranch returns for the shown name.
  /// </summary>
  private void transferCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    string empty = string.Empty;
    if (this.transferCombo.SelectedIndex >= 0)
      empty = (string) this.transferCombo.Items[this.transferCombo.SelectedIndex];
    int num = this.model.FindEtBranch(empty);
    if (num == this.branch.TopIndex)
      return;
    this.branch.TopIndex = num;
  }

  /// <summary>
  /// Opens the model's object picker with the current index. The result is accepted only when the
  /// returned kind matches and the index has changed. The rebuild of section 4 runs under
  /// isUpdating, so objectCombo_SelectedIndexChanged does not fire again.
  /// </summary>
  private void objectSelectionButton_Click(object sender, EventArgs e)
  {
    if (this.branch.Kind == EventNode.EventKind.PartialEventFailure)
    {
      ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, this.model, this.branch.RightIndex, -1, -1));
      if (selected.Kind != FaultTreeModel.ObjectType.PRIMARYEVENT || this.branch.RightIndex == selected.Index)
        return;
      this.branch.RightIndex = selected.Index;
      this.UpdateControls(4);
    }
    else
    {
      if (this.branch.Kind != EventNode.EventKind.PartialGateFailure)
        return;
      ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, this.branch.LeftIndex, -1, -1));
      if (selected.Kind != FaultTreeModel.ObjectType.GATE || this.branch.LeftIndex == selected.Index)
        return;
      this.branch.LeftIndex = selected.Index;
      this.UpdateControls(4);
    }
  }

  /// <summary>
  /// F1 help and the title-bar help button both open the same page.
  /// </summary>
  private void ETBranchForm_HelpRequested(object sender, HelpEventArgs e)
  {
    HelpLauncher.ShowHelp("ET_Branch_Form.htm");
  }

  private void ETBranchForm_HelpButtonClicked(object sender, CancelEventArgs e)
  {
    // Cancelling stops the default help-button behaviour, so only the help page is opened.
    e.Cancel = true;
    HelpLauncher.ShowHelp("ET_Branch_Form.htm");
  }

  /// <summary>
  /// Each consequence button passes its category number (0 for this one) with the current choice to
  /// the model's picker. It accepts only a consequence result that differs from the current one,
  /// then rebuilds all consequence lists through section 8.
  /// </summary>
  private void selectConsequenceButton1_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[0], 0, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[0] == selected.Index)
      return;
    this.branch.StateValues[0] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton2_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[1], 1, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[1] == selected.Index)
      return;
    this.branch.StateValues[1] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton3_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[2], 2, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[2] == selected.Index)
      return;
    this.branch.StateValues[2] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton4_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[3], 3, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[3] == selected.Index)
      return;
    this.branch.StateValues[3] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton5_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[4], 4, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[4] == selected.Index)
      return;
    this.branch.StateValues[4] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton6_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[5], 5, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[5] == selected.Index)
      return;
    this.branch.StateValues[5] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton7_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[6], 6, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[6] == selected.Index)
      return;
    this.branch.StateValues[6] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton8_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[7], 7, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[7] == selected.Index)
      return;
    this.branch.StateValues[7] = selected.Index;
    this.UpdateControls(8);
  }

  private void selectConsequenceButton9_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[8], 8, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[8] == selected.Index)
      return;
    this.branch.StateValues[8] = selected.Index;
    this.UpdateControls(8);
  }

  /// <summary>
  /// Works the same as the other nine buttons, for category 9, which is the last combo.
  /// </summary>
  private void selectConsequenceButton10_Click(object sender, EventArgs e)
  {
    ObjectSlot selected = this.model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, this.model, this.branch.StateValues[9], 9, -1));
    if (selected.Kind != FaultTreeModel.ObjectType.CONSEQUENCE || this.branch.StateValues[9] == selected.Index)
      return;
    this.branch.StateValues[9] = selected.Index;
    this.UpdateControls(8);
  }
}
