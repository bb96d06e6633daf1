/*
 * Lets the user configure a sensitivity analysis held in a FaultTreeModel, run it, show the
 * results in a grid and save them as CSV. Every setting lives in the model, not in the form:
 * UpdateControls copies model values into the controls in numbered sections, and each event
 * handler writes one control's value back into the model. The updating flag ties the two
 * directions together, because handlers that check it ignore the change events raised while
 * UpdateControls fills the controls. Controls are reached across four tabs: Scope picks target
 * objects and source groups, Parameters picks measures, Factors sets the multipliers, and Results
 * shows the grid. The calculate button checks that a target is chosen, replaces resultEntries with
 * the calculation output and rebuilds the grid, and the save button writes that same list to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

using ProjectLibraryClient;
using DatabaseServices;

/// <summary>
/// Special sensitivity analysis
/// </summary>
internal class FTETSensitivityForm : Form
{
  /// <summary>
  /// Owns the ImageList and ToolTip created in InitializeComponent, so Dispose releases them with
  /// the form.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private TabControl tabControl1;
  private TabPage tabPage1;
  private GroupBox groupBox1;
  private ComboBox modeCombo;
  private ListView selectionList;
  private TabPage tabPage2;
  private GroupBox groupBox3;
  private ComboBox resultsParameterCombo;
  private CheckBox genericParametersInclude;
  private CheckBox failureModelsInclude;
  private CheckBox eventsInclude;
  private GroupBox groupBox2;
  private Label label2;
  private ComboBox genericGroupCombo;
  private Label label1;
  private ComboBox eventGroupCombo;
  private GroupBox groupBox4;
  private ComboBox genericParameterCombo;
  private GroupBox groupBox5;
  private TextBox factor9;
  private TextBox factor8;
  private TextBox factor7;
  private TextBox factor6;
  private TextBox factor5;
  private TextBox factor4;
  private TextBox factor3;
  private TextBox factor2;
  private TextBox factor1;
  private Button selectEventGrouplButton;
  private Button selectGenericGroupButton;
  private ImageList buttonImageList;
  private NumericUpDown noFactors;
  private Label label3;
  private Button button3;
  private Button button1;
  private Button button2;
  private TabPage tabPage3;
  private TabPage tabPage4;
  private DataGridView resultsGrid;
  private Button button4;
  private TextBox factor20;
  private TextBox factor19;
  private TextBox factor18;
  private TextBox factor17;
  private TextBox factor16;
  private TextBox factor15;
  private TextBox factor14;
  private TextBox factor13;
  private TextBox factor12;
  private TextBox factor11;
  private TextBox factor10;
  private ToolTip toolTip;

  /// <summary>
  /// Model shared with the rest of the program; the form reads every setting from it and writes
  /// every edit straight back, with no local copy to commit or discard.
  /// </summary>
  private FaultTreeModel model;
  /// <summary>
  /// True only while UpdateControls runs; handlers that check it return at once, so filling a
  /// control in code is not treated as a user edit.
  /// </summary>
  private bool updating;
  /// <summary>
  /// Cleared when the results grid rebuild starts and set again once all rows have been added.
  /// </summary>
  private bool resultsLoaded;

  /// <summary>
  /// Standard disposal: the components container is released only on an explicit dispose, then the
  /// base Form cleans up its own controls.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds the fixed layout and wires every event handler. Item lists, selections, the factor
  /// count maximum and the results columns are not set here; UpdateControls supplies them from the
  /// model when the form loads. The Close button carries DialogResult.Cancel, so a form shown
  /// modally closes through it without code. noFactors starts with minimum and value 1.
  /// </summary>
  private void InitializeComponent()
  {
    components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTETSensitivityForm));
    tabControl1 = new System.Windows.Forms.TabControl();
    tabPage1 = new System.Windows.Forms.TabPage();
    groupBox2 = new System.Windows.Forms.GroupBox();
    selectGenericGroupButton = new System.Windows.Forms.Button();
    buttonImageList = new System.Windows.Forms.ImageList(components);
    selectEventGrouplButton = new System.Windows.Forms.Button();
    label2 = new System.Windows.Forms.Label();
    genericGroupCombo = new System.Windows.Forms.ComboBox();
    label1 = new System.Windows.Forms.Label();
    eventGroupCombo = new System.Windows.Forms.ComboBox();
    genericParametersInclude = new System.Windows.Forms.CheckBox();
    failureModelsInclude = new System.Windows.Forms.CheckBox();
    eventsInclude = new System.Windows.Forms.CheckBox();
    groupBox1 = new System.Windows.Forms.GroupBox();
    modeCombo = new System.Windows.Forms.ComboBox();
    selectionList = new System.Windows.Forms.ListView();
    tabPage2 = new System.Windows.Forms.TabPage();
    groupBox4 = new System.Windows.Forms.GroupBox();
    genericParameterCombo = new System.Windows.Forms.ComboBox();
    groupBox3 = new System.Windows.Forms.GroupBox();
    resultsParameterCombo = new System.Windows.Forms.ComboBox();
    tabPage3 = new System.Windows.Forms.TabPage();
    noFactors = new System.Windows.Forms.NumericUpDown();
    groupBox5 = new System.Windows.Forms.GroupBox();
    factor20 = new System.Windows.Forms.TextBox();
    factor19 = new System.Windows.Forms.TextBox();
    factor18 = new System.Windows.Forms.TextBox();
    factor17 = new System.Windows.Forms.TextBox();
    factor16 = new System.Windows.Forms.TextBox();
    factor15 = new System.Windows.Forms.TextBox();
    factor14 = new System.Windows.Forms.TextBox();
    factor13 = new System.Windows.Forms.TextBox();
    factor12 = new System.Windows.Forms.TextBox();
    factor11 = new System.Windows.Forms.TextBox();
    factor10 = new System.Windows.Forms.TextBox();
    factor9 = new System.Windows.Forms.TextBox();
    factor8 = new System.Windows.Forms.TextBox();
    factor7 = new System.Windows.Forms.TextBox();
    factor6 = new System.Windows.Forms.TextBox();
    factor5 = new System.Windows.Forms.TextBox();
    factor4 = new System.Windows.Forms.TextBox();
    factor3 = new System.Windows.Forms.TextBox();
    factor2 = new System.Windows.Forms.TextBox();
    factor1 = new System.Windows.Forms.TextBox();
    button3 = new System.Windows.Forms.Button();
    label3 = new System.Windows.Forms.Label();
    tabPage4 = new System.Windows.Forms.TabPage();
    resultsGrid = new System.Windows.Forms.DataGridView();
    button1 = new System.Windows.Forms.Button();
    button2 = new System.Windows.Forms.Button();
    button4 = new System.Windows.Forms.Button();
    toolTip = new System.Windows.Forms.ToolTip(components);
    tabControl1.SuspendLayout();
    tabPage1.SuspendLayout();
    groupBox2.SuspendLayout();
    groupBox1.SuspendLayout();
    tabPage2.SuspendLayout();
    groupBox4.SuspendLayout();
    groupBox3.SuspendLayout();
    tabPage3.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)noFactors).BeginInit();
    groupBox5.SuspendLayout();
    tabPage4.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)resultsGrid).BeginInit();
    SuspendLayout();
    // 
    // tabControl1
    // 
    tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    tabControl1.Controls.Add(tabPage1);
    tabControl1.Controls.Add(tabPage2);
    tabControl1.Controls.Add(tabPage3);
    tabControl1.Controls.Add(tabPage4);
    tabControl1.Location = new System.Drawing.Point(12, 12);
    tabControl1.Name = "tabControl1";
    tabControl1.SelectedIndex = 0;
    tabControl1.Size = new System.Drawing.Size(707, 390);
    tabControl1.TabIndex = 0;
    // 
    // tabPage1
    // 
    tabPage1.Controls.Add(groupBox2);
    tabPage1.Controls.Add(groupBox1);
    tabPage1.Location = new System.Drawing.Point(4, 22);
    tabPage1.Name = "tabPage1";
    tabPage1.Padding = new System.Windows.Forms.Padding(3);
    tabPage1.Size = new System.Drawing.Size(699, 364);
    tabPage1.TabIndex = 0;
    tabPage1.Text = "Scope";
    tabPage1.UseVisualStyleBackColor = true;
    // 
    // groupBox2
    // 
    groupBox2.Controls.Add(selectGenericGroupButton);
    groupBox2.Controls.Add(selectEventGrouplButton);
    groupBox2.Controls.Add(label2);
    groupBox2.Controls.Add(genericGroupCombo);
    groupBox2.Controls.Add(label1);
    groupBox2.Controls.Add(eventGroupCombo);
    groupBox2.Controls.Add(genericParametersInclude);
    groupBox2.Controls.Add(failureModelsInclude);
    groupBox2.Controls.Add(eventsInclude);
    groupBox2.Location = new System.Drawing.Point(23, 216);
    groupBox2.Name = "groupBox2";
    groupBox2.Size = new System.Drawing.Size(639, 124);
    groupBox2.TabIndex = 1;
    groupBox2.TabStop = false;
    groupBox2.Text = "Source object types to include in analysis";
    // 
    // selectGenericGroupButton
    // 
    selectGenericGroupButton.Cursor = System.Windows.Forms.Cursors.Default;
    selectGenericGroupButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
    selectGenericGroupButton.FlatAppearance.BorderSize = 0;
    selectGenericGroupButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
    selectGenericGroupButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
    selectGenericGroupButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    selectGenericGroupButton.ForeColor = System.Drawing.SystemColors.ControlText;
    selectGenericGroupButton.ImageIndex = 0;
    selectGenericGroupButton.ImageList = buttonImageList;
    selectGenericGroupButton.Location = new System.Drawing.Point(552, 85);
    selectGenericGroupButton.Margin = new System.Windows.Forms.Padding(0);
    selectGenericGroupButton.Name = "selectGenericGroupButton";
    selectGenericGroupButton.Size = new System.Drawing.Size(22, 21);
    selectGenericGroupButton.TabIndex = 6;
    selectGenericGroupButton.UseVisualStyleBackColor = true;
    selectGenericGroupButton.Click += new System.EventHandler(selectGenericGroupButton_Click);
    // 
    // buttonImageList
    // 
    buttonImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("buttonImageList.ImageStream");
    buttonImageList.TransparentColor = System.Drawing.Color.White;
    buttonImageList.Images.SetKeyName(0, "Find.bmp");
    buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
    buttonImageList.Images.SetKeyName(2, "Edit.bmp");
    buttonImageList.Images.SetKeyName(3, "Delete.bmp");
    // 
    // selectEventGrouplButton
    // 
    selectEventGrouplButton.Cursor = System.Windows.Forms.Cursors.Default;
    selectEventGrouplButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
    selectEventGrouplButton.FlatAppearance.BorderSize = 0;
    selectEventGrouplButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
    selectEventGrouplButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
    selectEventGrouplButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    selectEventGrouplButton.ForeColor = System.Drawing.SystemColors.ControlText;
    selectEventGrouplButton.ImageIndex = 0;
    selectEventGrouplButton.ImageList = buttonImageList;
    selectEventGrouplButton.Location = new System.Drawing.Point(552, 38);
    selectEventGrouplButton.Margin = new System.Windows.Forms.Padding(0);
    selectEventGrouplButton.Name = "selectEventGrouplButton";
    selectEventGrouplButton.Size = new System.Drawing.Size(22, 21);
    selectEventGrouplButton.TabIndex = 4;
    selectEventGrouplButton.UseVisualStyleBackColor = true;
    selectEventGrouplButton.Click += new System.EventHandler(selectEventGrouplButton_Click);
    // 
    // label2
    // 
    label2.AutoSize = true;
    label2.Location = new System.Drawing.Point(246, 70);
    label2.Name = "label2";
    label2.Size = new System.Drawing.Size(123, 13);
    label2.TabIndex = 54;
    label2.Text = "Generic data filter group:";
    // 
    // genericGroupCombo
    // 
    genericGroupCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    genericGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    genericGroupCombo.FormattingEnabled = true;
    genericGroupCombo.Location = new System.Drawing.Point(249, 85);
    genericGroupCombo.MaxDropDownItems = 16;
    genericGroupCombo.Name = "genericGroupCombo";
    genericGroupCombo.Size = new System.Drawing.Size(300, 21);
    genericGroupCombo.TabIndex = 5;
    genericGroupCombo.SelectedIndexChanged += new System.EventHandler(genericGroupCombo_SelectedIndexChanged);
    // 
    // label1
    // 
    label1.AutoSize = true;
    label1.Location = new System.Drawing.Point(246, 23);
    label1.Name = "label1";
    label1.Size = new System.Drawing.Size(90, 13);
    label1.TabIndex = 52;
    label1.Text = "Event filter group:";
    // 
    // eventGroupCombo
    // 
    eventGroupCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    eventGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    eventGroupCombo.FormattingEnabled = true;
    eventGroupCombo.Location = new System.Drawing.Point(249, 38);
    eventGroupCombo.MaxDropDownItems = 16;
    eventGroupCombo.Name = "eventGroupCombo";
    eventGroupCombo.Size = new System.Drawing.Size(300, 21);
    eventGroupCombo.TabIndex = 3;
    eventGroupCombo.SelectedIndexChanged += new System.EventHandler(eventGroupCombo_SelectedIndexChanged);
    // 
    // genericParametersInclude
    // 
    genericParametersInclude.AutoSize = true;
    genericParametersInclude.Location = new System.Drawing.Point(20, 81);
    genericParametersInclude.Name = "genericParametersInclude";
    genericParametersInclude.Size = new System.Drawing.Size(118, 17);
    genericParametersInclude.TabIndex = 2;
    genericParametersInclude.Text = "Generic parameters";
    genericParametersInclude.UseVisualStyleBackColor = true;
    genericParametersInclude.CheckedChanged += new System.EventHandler(genericParametersInclude_CheckedChanged);
    // 
    // failureModelsInclude
    // 
    failureModelsInclude.AutoSize = true;
    failureModelsInclude.Location = new System.Drawing.Point(20, 59);
    failureModelsInclude.Name = "failureModelsInclude";
    failureModelsInclude.Size = new System.Drawing.Size(130, 17);
    failureModelsInclude.TabIndex = 1;
    failureModelsInclude.Text = "Generic failure models";
    failureModelsInclude.UseVisualStyleBackColor = true;
    failureModelsInclude.CheckedChanged += new System.EventHandler(failureModelsInclude_CheckedChanged);
    // 
    // eventsInclude
    // 
    eventsInclude.AutoSize = true;
    eventsInclude.Location = new System.Drawing.Point(20, 36);
    eventsInclude.Name = "eventsInclude";
    eventsInclude.Size = new System.Drawing.Size(59, 17);
    eventsInclude.TabIndex = 0;
    eventsInclude.Text = "Events";
    eventsInclude.UseVisualStyleBackColor = true;
    eventsInclude.CheckedChanged += new System.EventHandler(eventsInclude_CheckedChanged);
    // 
    // groupBox1
    // 
    groupBox1.Controls.Add(modeCombo);
    groupBox1.Controls.Add(selectionList);
    groupBox1.Location = new System.Drawing.Point(23, 33);
    groupBox1.Name = "groupBox1";
    groupBox1.Size = new System.Drawing.Size(639, 166);
    groupBox1.TabIndex = 0;
    groupBox1.TabStop = false;
    groupBox1.Text = "Target";
    // 
    // modeCombo
    // 
    modeCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    modeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    modeCombo.FormattingEnabled = true;
    modeCombo.Location = new System.Drawing.Point(20, 22);
    modeCombo.MaxDropDownItems = 16;
    modeCombo.Name = "modeCombo";
    modeCombo.Size = new System.Drawing.Size(267, 21);
    modeCombo.TabIndex = 0;
    modeCombo.SelectedIndexChanged += new System.EventHandler(modeCombo_SelectedIndexChanged);
    // 
    // selectionList
    // 
    selectionList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    selectionList.FullRowSelect = true;
    selectionList.HideSelection = false;
    selectionList.Location = new System.Drawing.Point(20, 49);
    selectionList.MultiSelect = false;
    selectionList.Name = "selectionList";
    selectionList.Size = new System.Drawing.Size(599, 111);
    selectionList.TabIndex = 1;
    selectionList.UseCompatibleStateImageBehavior = false;
    selectionList.View = System.Windows.Forms.View.Details;
    selectionList.SelectedIndexChanged += new System.EventHandler(selectionList_SelectedIndexChanged);
    // 
    // tabPage2
    // 
    tabPage2.Controls.Add(groupBox4);
    tabPage2.Controls.Add(groupBox3);
    tabPage2.Location = new System.Drawing.Point(4, 22);
    tabPage2.Name = "tabPage2";
    tabPage2.Padding = new System.Windows.Forms.Padding(3);
    tabPage2.Size = new System.Drawing.Size(699, 364);
    tabPage2.TabIndex = 1;
    tabPage2.Text = "Parameters";
    tabPage2.UseVisualStyleBackColor = true;
    // 
    // groupBox4
    // 
    groupBox4.Controls.Add(genericParameterCombo);
    groupBox4.Location = new System.Drawing.Point(135, 196);
    groupBox4.Name = "groupBox4";
    groupBox4.Size = new System.Drawing.Size(384, 124);
    groupBox4.TabIndex = 1;
    groupBox4.TabStop = false;
    groupBox4.Text = "Sensitivity parameter";
    // 
    // genericParameterCombo
    // 
    genericParameterCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    genericParameterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    genericParameterCombo.FormattingEnabled = true;
    genericParameterCombo.Location = new System.Drawing.Point(62, 58);
    genericParameterCombo.MaxDropDownItems = 16;
    genericParameterCombo.Name = "genericParameterCombo";
    genericParameterCombo.Size = new System.Drawing.Size(233, 21);
    genericParameterCombo.TabIndex = 0;
    genericParameterCombo.SelectedIndexChanged += new System.EventHandler(genericParameterCombo_SelectedIndexChanged);
    // 
    // groupBox3
    // 
    groupBox3.Controls.Add(resultsParameterCombo);
    groupBox3.Location = new System.Drawing.Point(135, 50);
    groupBox3.Name = "groupBox3";
    groupBox3.Size = new System.Drawing.Size(384, 124);
    groupBox3.TabIndex = 0;
    groupBox3.TabStop = false;
    groupBox3.Text = "Results parameter for fault tree gates";
    // 
    // resultsParameterCombo
    // 
    resultsParameterCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    resultsParameterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    resultsParameterCombo.FormattingEnabled = true;
    resultsParameterCombo.Location = new System.Drawing.Point(62, 58);
    resultsParameterCombo.MaxDropDownItems = 16;
    resultsParameterCombo.Name = "resultsParameterCombo";
    resultsParameterCombo.Size = new System.Drawing.Size(233, 21);
    resultsParameterCombo.TabIndex = 0;
    resultsParameterCombo.SelectedIndexChanged += new System.EventHandler(resultsParameterCombo_SelectedIndexChanged);
    // 
    // tabPage3
    // 
    tabPage3.Controls.Add(noFactors);
    tabPage3.Controls.Add(groupBox5);
    tabPage3.Controls.Add(button3);
    tabPage3.Controls.Add(label3);
    tabPage3.Location = new System.Drawing.Point(4, 22);
    tabPage3.Name = "tabPage3";
    tabPage3.Size = new System.Drawing.Size(699, 364);
    tabPage3.TabIndex = 2;
    tabPage3.Text = "Factors";
    tabPage3.UseVisualStyleBackColor = true;
    // 
    // noFactors
    // 
    noFactors.Location = new System.Drawing.Point(208, 26);
    noFactors.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
    noFactors.Name = "noFactors";
    noFactors.Size = new System.Drawing.Size(120, 20);
    noFactors.TabIndex = 0;
    noFactors.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
    noFactors.ValueChanged += new System.EventHandler(noFactors_ValueChanged);
    // 
    // groupBox5
    // 
    groupBox5.Controls.Add(factor20);
    groupBox5.Controls.Add(factor19);
    groupBox5.Controls.Add(factor18);
    groupBox5.Controls.Add(factor17);
    groupBox5.Controls.Add(factor16);
    groupBox5.Controls.Add(factor15);
    groupBox5.Controls.Add(factor14);
    groupBox5.Controls.Add(factor13);
    groupBox5.Controls.Add(factor12);
    groupBox5.Controls.Add(factor11);
    groupBox5.Controls.Add(factor10);
    groupBox5.Controls.Add(factor9);
    groupBox5.Controls.Add(factor8);
    groupBox5.Controls.Add(factor7);
    groupBox5.Controls.Add(factor6);
    groupBox5.Controls.Add(factor5);
    groupBox5.Controls.Add(factor4);
    groupBox5.Controls.Add(factor3);
    groupBox5.Controls.Add(factor2);
    groupBox5.Controls.Add(factor1);
    groupBox5.Location = new System.Drawing.Point(133, 60);
    groupBox5.Name = "groupBox5";
    groupBox5.Size = new System.Drawing.Size(397, 273);
    groupBox5.TabIndex = 2;
    groupBox5.TabStop = false;
    groupBox5.Text = "Factors";
    // 
    // factor20
    // 
    factor20.Location = new System.Drawing.Point(233, 235);
    factor20.Name = "factor20";
    factor20.Size = new System.Drawing.Size(109, 20);
    factor20.TabIndex = 19;
    factor20.Leave += new System.EventHandler(factor20_Leave);
    // 
    // factor19
    // 
    factor19.Location = new System.Drawing.Point(233, 212);
    factor19.Name = "factor19";
    factor19.Size = new System.Drawing.Size(109, 20);
    factor19.TabIndex = 18;
    factor19.Leave += new System.EventHandler(factor19_Leave);
    // 
    // factor18
    // 
    factor18.Location = new System.Drawing.Point(233, 190);
    factor18.Name = "factor18";
    factor18.Size = new System.Drawing.Size(109, 20);
    factor18.TabIndex = 17;
    factor18.Leave += new System.EventHandler(factor18_Leave);
    // 
    // factor17
    // 
    factor17.Location = new System.Drawing.Point(233, 168);
    factor17.Name = "factor17";
    factor17.Size = new System.Drawing.Size(109, 20);
    factor17.TabIndex = 16;
    factor17.Leave += new System.EventHandler(factor17_Leave);
    // 
    // factor16
    // 
    factor16.Location = new System.Drawing.Point(233, 146);
    factor16.Name = "factor16";
    factor16.Size = new System.Drawing.Size(109, 20);
    factor16.TabIndex = 15;
    factor16.Leave += new System.EventHandler(factor16_Leave);
    // 
    // factor15
    // 
    factor15.Location = new System.Drawing.Point(233, 124);
    factor15.Name = "factor15";
    factor15.Size = new System.Drawing.Size(109, 20);
    factor15.TabIndex = 14;
    factor15.Leave += new System.EventHandler(factor15_Leave);
    // 
    // factor14
    // 
    factor14.Location = new System.Drawing.Point(233, 102);
    factor14.Name = "factor14";
    factor14.Size = new System.Drawing.Size(109, 20);
    factor14.TabIndex = 13;
    factor14.Leave += new System.EventHandler(factor14_Leave);
    // 
    // factor13
    // 
    factor13.Location = new System.Drawing.Point(233, 80);
    factor13.Name = "factor13";
    factor13.Size = new System.Drawing.Size(109, 20);
    factor13.TabIndex = 12;
    factor13.Leave += new System.EventHandler(factor13_Leave);
    // 
    // factor12
    // 
    factor12.Location = new System.Drawing.Point(233, 58);
    factor12.Name = "factor12";
    factor12.Size = new System.Drawing.Size(109, 20);
    factor12.TabIndex = 11;
    factor12.Leave += new System.EventHandler(factor12_Leave);
    // 
    // factor11
    // 
    factor11.Location = new System.Drawing.Point(233, 36);
    factor11.Name = "factor11";
    factor11.Size = new System.Drawing.Size(109, 20);
    factor11.TabIndex = 10;
    factor11.Leave += new System.EventHandler(factor11_Leave);
    // 
    // factor10
    // 
    factor10.Location = new System.Drawing.Point(56, 235);
    factor10.Name = "factor10";
    factor10.Size = new System.Drawing.Size(109, 20);
    factor10.TabIndex = 9;
    factor10.Leave += new System.EventHandler(factor10_Leave);
    // 
    // factor9
    // 
    factor9.Location = new System.Drawing.Point(56, 212);
    factor9.Name = "factor9";
    factor9.Size = new System.Drawing.Size(109, 20);
    factor9.TabIndex = 8;
    factor9.Leave += new System.EventHandler(factor9_Leave);
    // 
    // factor8
    // 
    factor8.Location = new System.Drawing.Point(56, 190);
    factor8.Name = "factor8";
    factor8.Size = new System.Drawing.Size(109, 20);
    factor8.TabIndex = 7;
    factor8.Leave += new System.EventHandler(factor8_Leave);
    // 
    // factor7
    // 
    factor7.Location = new System.Drawing.Point(56, 168);
    factor7.Name = "factor7";
    factor7.Size = new System.Drawing.Size(109, 20);
    factor7.TabIndex = 6;
    factor7.Leave += new System.EventHandler(factor7_Leave);
    // 
    // factor6
    // 
    factor6.Location = new System.Drawing.Point(56, 146);
    factor6.Name = "factor6";
    factor6.Size = new System.Drawing.Size(109, 20);
    factor6.TabIndex = 5;
    factor6.Leave += new System.EventHandler(factor6_Leave);
    // 
    // factor5
    // 
    factor5.Location = new System.Drawing.Point(56, 124);
    factor5.Name = "factor5";
    factor5.Size = new System.Drawing.Size(109, 20);
    factor5.TabIndex = 4;
    factor5.Leave += new System.EventHandler(factor5_Leave);
    // 
    // factor4
    // 
    factor4.Location = new System.Drawing.Point(56, 102);
    factor4.Name = "factor4";
    factor4.Size = new System.Drawing.Size(109, 20);
    factor4.TabIndex = 3;
    factor4.Leave += new System.EventHandler(factor4_Leave);
    // 
    // factor3
    // 
    factor3.Location = new System.Drawing.Point(56, 80);
    factor3.Name = "factor3";
    factor3.Size = new System.Drawing.Size(109, 20);
    factor3.TabIndex = 2;
    factor3.Leave += new System.EventHandler(factor3_Leave);
    // 
    // factor2
    // 
    factor2.Location = new System.Drawing.Point(56, 58);
    factor2.Name = "factor2";
    factor2.Size = new System.Drawing.Size(109, 20);
    factor2.TabIndex = 1;
    factor2.Leave += new System.EventHandler(factor2_Leave);
    // 
    // factor1
    // 
    factor1.Location = new System.Drawing.Point(56, 36);
    factor1.Name = "factor1";
    factor1.Size = new System.Drawing.Size(109, 20);
    factor1.TabIndex = 0;
    factor1.Leave += new System.EventHandler(factor1_Leave);
    // 
    // button3
    // 
    button3.Location = new System.Drawing.Point(352, 24);
    button3.Name = "button3";
    button3.Size = new System.Drawing.Size(156, 23);
    button3.TabIndex = 1;
    button3.Text = "Auto Assign Factors";
    button3.UseVisualStyleBackColor = true;
    button3.Click += new System.EventHandler(button3_Click);
    // 
    // label3
    // 
    label3.Location = new System.Drawing.Point(70, 28);
    label3.Name = "label3";
    label3.Size = new System.Drawing.Size(135, 13);
    label3.TabIndex = 54;
    label3.Text = "No. of factors:";
    label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
    // 
    // tabPage4
    // 
    tabPage4.Controls.Add(resultsGrid);
    tabPage4.Location = new System.Drawing.Point(4, 22);
    tabPage4.Name = "tabPage4";
    tabPage4.Size = new System.Drawing.Size(699, 364);
    tabPage4.TabIndex = 3;
    tabPage4.Text = "Results";
    tabPage4.UseVisualStyleBackColor = true;
    // 
    // resultsGrid
    // 
    resultsGrid.AllowUserToAddRows = false;
    resultsGrid.AllowUserToDeleteRows = false;
    resultsGrid.AllowUserToResizeRows = false;
    resultsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    resultsGrid.BackgroundColor = System.Drawing.Color.White;
    resultsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    resultsGrid.Location = new System.Drawing.Point(3, 3);
    resultsGrid.Name = "resultsGrid";
    resultsGrid.RowHeadersVisible = false;
    resultsGrid.RowHeadersWidth = 11;
    resultsGrid.Size = new System.Drawing.Size(693, 358);
    resultsGrid.TabIndex = 3;
    // 
    // button1
    // 
    button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
    button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    button1.Location = new System.Drawing.Point(640, 409);
    button1.Name = "button1";
    button1.Size = new System.Drawing.Size(75, 23);
    button1.TabIndex = 3;
    button1.Text = "Close";
    button1.UseVisualStyleBackColor = true;
    // 
    // button2
    // 
    button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
    button2.Location = new System.Drawing.Point(12, 408);
    button2.Name = "button2";
    button2.Size = new System.Drawing.Size(165, 23);
    button2.TabIndex = 1;
    button2.Text = "Perform Calculation";
    button2.UseVisualStyleBackColor = true;
    button2.Click += new System.EventHandler(button2_Click);
    // 
    // button4
    // 
    button4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
    button4.Location = new System.Drawing.Point(183, 408);
    button4.Name = "button4";
    button4.Size = new System.Drawing.Size(165, 23);
    button4.TabIndex = 2;
    button4.Text = "Save Results...";
    button4.UseVisualStyleBackColor = true;
    button4.Click += new System.EventHandler(button4_Click);
    // 
    // toolTip
    // 
    toolTip.ShowAlways = true;
    // 
    // FTETSensitivityForm
    // 
    AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    ClientSize = new System.Drawing.Size(732, 444);
    Controls.Add(button4);
    Controls.Add(button2);
    Controls.Add(button1);
    Controls.Add(tabControl1);
    HelpButton = true;
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "FTETSensitivityForm";
    ShowIcon = false;
    ShowInTaskbar = false;
    StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    Text = "Special Sensitivity Analysis";
    HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FTETSensitivityForm_HelpButtonClicked);
    Load += new System.EventHandler(FTETSensitivityForm_Load);
    HelpRequested += new System.Windows.Forms.HelpEventHandler(FTETSensitivityForm_HelpRequested);
    tabControl1.ResumeLayout(false);
    tabPage1.ResumeLayout(false);
    groupBox2.ResumeLayout(false);
    groupBox2.PerformLayout();
    groupBox1.ResumeLayout(false);
    tabPage2.ResumeLayout(false);
    groupBox4.ResumeLayout(false);
    groupBox3.ResumeLayout(false);
    tabPage3.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)noFactors).EndInit();
    groupBox5.ResumeLayout(false);
    groupBox5.PerformLayout();
    tabPage4.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)resultsGrid).EndInit();
    ResumeLayout(false);
  }

  /// <summary>
  /// Rows from the last calculation, one per source object; empty until the first run, so the first
  /// grid build shows column headers only.
  /// </summary>
  private List<ObjectEntry> resultEntries = new List<ObjectEntry>();

  public FTETSensitivityForm(FaultTreeModel faultTreeModel)
  {
    // Controls must exist before the language setup and the later Load refresh touch them.
    InitializeComponent();

    Calbezo.Reporting.Service.SetFormLanguage(this, false);

    // The model is only stored here; nothing reads it before the Load event.
    model = faultTreeModel;
  }

  /// <summary>
  /// Section 0 fills every part of the form from the model once the handle exists.
  /// </summary>
  private void FTETSensitivityForm_Load(object sender, EventArgs e)
  {
    UpdateControls(0);
  }

  /// <summary>
  /// Section 0 refreshes all parts; 1 to 11 refresh one part each: 1 target list, 2 mode combo, 3
  /// include boxes, 4 event group, 5 generic group, 6 results measure, 7 sensitivity parameter, 8
  /// factor count, 9 factor boxes, 10 results grid, 11 tooltips. Handlers call a single section
  /// after changing one model value, so related controls stay in step without rebuilding
  /// everything.
  /// </summary>
  private void UpdateControls(int section)
  {
    updating = true;

    // The target list columns, contents and multi-select mode all depend on model.NodeCategory, so
    // the list is rebuilt from scratch whenever the category changes.
    if (section == 0 || section == 1)
    {
      selectionList.BeginUpdate();
      selectionList.Items.Clear();

      // Only active gate branches whose gate IsRepairable are listed. A gate shows as selected
      // when its IsHidden flag is set, which is the mark selectionList_SelectedIndexChanged uses
      // for chosen targets.
      if (model.NodeCategory == AnalysisState.NodeCategory.Gates)
      {
        selectionList.MultiSelect = true;
        selectionList.Columns.Clear();
        selectionList.Columns.Add(Translator.Translate("Gate ID"), 100);
        selectionList.Columns.Add(Translator.Translate("Description"), 300);

        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
          EventTreeBranch branch = model.GetPseudoGate(i);
          if (branch.Kind == EventTreeBranch.EventKind.Gate && branch.IsActive)
          {
            LogicGate gate = model.GetGate(branch.Target);
            if (gate.IsRepairable)
            {
              ListViewItem listViewItem = selectionList.Items.Add(gate.Name);
              listViewItem.SubItems.Add(gate.Description);
              // For gates the tag is the gate index taken from the branch target, matching how the
              // selection handler reads it; both sides read this tag, so any change must keep them in step.
              listViewItem.Tag = branch.Target;
              if (gate.IsHidden)
                listViewItem.Selected = true;
            }
          }
        }
      }
      else if (model.NodeCategory == AnalysisState.NodeCategory.Consequences)
      {
        // Consequences use IsLocked as the chosen-target mark, in the same way gates use IsHidden.
        selectionList.MultiSelect = true;
        selectionList.Columns.Clear();
        selectionList.Columns.Add(Translator.Translate("Consequence ID"), 100);
        selectionList.Columns.Add(Translator.Translate("Description"), 300);

        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
          EventTreeBranch branch = model.GetPseudoGate(i);
          if (branch.Kind == EventTreeBranch.EventKind.Consequence && branch.IsActive)
          {
            ItemSettings consequence = model.GetConsequence(branch.Target);
            ListViewItem listViewItem = selectionList.Items.Add(consequence.Name);
            listViewItem.SubItems.Add(consequence.Title);
            listViewItem.Tag = branch.Target;
            if (consequence.IsLocked)
              listViewItem.Selected = true;
          }
        }
      }
      else if (model.NodeCategory == AnalysisState.NodeCategory.RiskCategory)
      {
        // A risk category is a single index, so only one row may be selected. Rows run from 0 to
        // DefaultPrecision - 1, and the row equal to model.IconSpacing is preselected.
        selectionList.MultiSelect = false;
        selectionList.Columns.Clear();
        selectionList.Columns.Add(Translator.Translate("Risk Category Index"), 100);
        selectionList.Columns.Add(Translator.Translate("Description"), 300);

        for (int i = 0; i < StartupManager.DefaultPrecision; i++)
        {
          string indexText = i.ToString();
          ListViewItem listViewItem = selectionList.Items.Add(indexText);
          listViewItem.SubItems.Add(model.Names[i]);
          listViewItem.Tag = i;
          if (i == model.IconSpacing)
            listViewItem.Selected = true;
        }
      }

      // Scrolls so that the first preselected target is visible after the list is rebuilt.
      if (selectionList.SelectedItems.Count > 0)
        selectionList.SelectedItems[0].EnsureVisible();

      selectionList.EndUpdate();
    }

    if (section == 0 || section == 2)
    {
      modeCombo.BeginUpdate();
      modeCombo.Items.Clear();
      // Items are added in enum order, so a combo index and a NodeCategory value convert directly
      // both ways.
      for (int i = 0; i < AnalysisState.GetEventKindCount(); i++)
        modeCombo.Items.Add(AnalysisState.GetCategoryLabel((AnalysisState.NodeCategory) i));
      modeCombo.SelectedIndex = (int) model.NodeCategory;
      modeCombo.EndUpdate();
    }

    if (section == 0 || section == 3)
    {
      eventsInclude.Checked          = model.ShowIcons;
      failureModelsInclude.Checked   = model.ShowBadges;
      genericParametersInclude.Checked = model.ShowOverlays;
    }

    if (section == 0 || section == 4)
    {
      eventGroupCombo.BeginUpdate();
      eventGroupCombo.Items.Clear();
      // The not-set label always sits at index 0, ahead of the real groups.
      eventGroupCombo.Items.Add(ValueConverter.GetNotSetLabel());

      for (int i = 0; i < model.PrimaryEventGroupCount(); i++)
      {
        TreeItem2 group = model.GetPrimaryEventGroup(i);
        eventGroupCombo.Items.Add(group.Name);
      }

      // A stored index of -1 selects the not-set entry. Any other index is matched by group name,
      // so if two groups share a name the first one is shown; a name that is not found gives -1
      // and leaves the combo blank.
      int selectedIndex = -1;
      int groupIndex = model.CachedCount7;
      if (groupIndex == -1)
        selectedIndex = eventGroupCombo.FindStringExact(ValueConverter.GetNotSetLabel());
      else
      {
        TreeItem2 selectedGroup = model.GetPrimaryEventGroup(groupIndex);
        selectedIndex = eventGroupCombo.FindStringExact(selectedGroup.Name);
      }
      eventGroupCombo.SelectedIndex = selectedIndex;
      eventGroupCombo.EndUpdate();
    }

    // Same scheme as the event group section, with the group index stored in model.IconHeight.
    if (section == 0 || section == 5)
    {
      genericGroupCombo.BeginUpdate();
      genericGroupCombo.Items.Clear();
      genericGroupCombo.Items.Add(ValueConverter.GetNotSetLabel());

      for (int i = 0; i < model.GenericDataGroupCount(); i++)
      {
        TreeEntry group = model.GetGenericDataGroup(i);
        genericGroupCombo.Items.Add(group.Name);
      }

      int selectedIndex = -1;
      int groupIndex = model.IconHeight;
      if (groupIndex == -1)
        selectedIndex = genericGroupCombo.FindStringExact(ValueConverter.GetNotSetLabel());
      else
      {
        TreeEntry selectedGroup = model.GetGenericDataGroup(groupIndex);
        selectedIndex = genericGroupCombo.FindStringExact(selectedGroup.Name);
      }
      genericGroupCombo.SelectedIndex = selectedIndex;
      genericGroupCombo.EndUpdate();
    }

    if (section == 0 || section == 6)
    {
      resultsParameterCombo.BeginUpdate();
      resultsParameterCombo.Items.Clear();
      // Combo index matches the MeasureKind value, so the stored kind converts directly to
      // SelectedIndex.
      for (int i = 0; i < AnalysisState.GetMeasureCount(); i++)
        resultsParameterCombo.Items.Add(AnalysisState.GetMeasureLabel((AnalysisState.MeasureKind) i));
      resultsParameterCombo.SelectedIndex = (int) model.AnalysisMeasureKind;
      resultsParameterCombo.EndUpdate();
    }

    if (section == 0 || section == 7)
    {
      genericParameterCombo.BeginUpdate();
      genericParameterCombo.Items.Clear();
      // Combo index matches the MeasureType value, the same index-for-enum rule as the other
      // combos.
      for (int i = 0; i < ReliabilityParameter.GetTypeCount(); i++)
        genericParameterCombo.Items.Add(ReliabilityParameter.GetMeasureLabel((ReliabilityParameter.MeasureType) i));
      genericParameterCombo.SelectedIndex = (int) model.ParameterMeasureType;
      genericParameterCombo.EndUpdate();
    }

    if (section == 0 || section == 8)
    {
      // The maximum comes from DefaultMarginSize. IconPadding is copied only if it falls in range;
      // otherwise the control keeps its current value. Any ValueChanged raised here is ignored
      // because updating is set.
      noFactors.Minimum = 1;
      noFactors.Maximum = (Decimal) StartupManager.DefaultMarginSize;
      if (model.IconPadding >= noFactors.Minimum && model.IconPadding <= noFactors.Maximum)
        noFactors.Value = model.IconPadding;
    }

    if (section == 0 || section == 9)
    {
      // All twenty boxes are filled, hidden ones included, so Coefficients must hold at least
      // twenty entries.
      factor1.Text  = ValueConverter.FormatNumber(model.Coefficients[0]);
      factor2.Text  = ValueConverter.FormatNumber(model.Coefficients[1]);
      factor3.Text  = ValueConverter.FormatNumber(model.Coefficients[2]);
      factor4.Text  = ValueConverter.FormatNumber(model.Coefficients[3]);
      factor5.Text  = ValueConverter.FormatNumber(model.Coefficients[4]);
      factor6.Text  = ValueConverter.FormatNumber(model.Coefficients[5]);
      factor7.Text  = ValueConverter.FormatNumber(model.Coefficients[6]);
      factor8.Text  = ValueConverter.FormatNumber(model.Coefficients[7]);
      factor9.Text  = ValueConverter.FormatNumber(model.Coefficients[8]);
      factor10.Text = ValueConverter.FormatNumber(model.Coefficients[9]);
      factor11.Text = ValueConverter.FormatNumber(model.Coefficients[10]);
      factor12.Text = ValueConverter.FormatNumber(model.Coefficients[11]);
      factor13.Text = ValueConverter.FormatNumber(model.Coefficients[12]);
      factor14.Text = ValueConverter.FormatNumber(model.Coefficients[13]);
      factor15.Text = ValueConverter.FormatNumber(model.Coefficients[14]);
      factor16.Text = ValueConverter.FormatNumber(model.Coefficients[15]);
      factor17.Text = ValueConverter.FormatNumber(model.Coefficients[16]);
      factor18.Text = ValueConverter.FormatNumber(model.Coefficients[17]);
      factor19.Text = ValueConverter.FormatNumber(model.Coefficients[18]);
      factor20.Text = ValueConverter.FormatNumber(model.Coefficients[19]);

      // Boxes 1 to IconPadding are shown and the rest hidden. For example, IconPadding 3 shows
      // factor1 to factor3 and hides factor4 to factor20; hidden values stay in the model.
      if (model.IconPadding >= 1)
        factor1.Visible = true;
      else
        factor1.Visible = false;

      if (model.IconPadding >= 2)
        factor2.Visible = true;
      else
        factor2.Visible = false;

      if (model.IconPadding >= 3)
        factor3.Visible = true;
      else
        factor3.Visible = false;

      if (model.IconPadding >= 4)
        factor4.Visible = true;
      else
        factor4.Visible = false;

      if (model.IconPadding >= 5)
        factor5.Visible = true;
      else
        factor5.Visible = false;

      if (model.IconPadding >= 6)
        factor6.Visible = true;
      else
        factor6.Visible = false;

      if (model.IconPadding >= 7)
        factor7.Visible = true;
      else
        factor7.Visible = false;

      if (model.IconPadding >= 8)
        factor8.Visible = true;
      else
        factor8.Visible = false;

      if (model.IconPadding >= 9)
        factor9.Visible = true;
      else
        factor9.Visible = false;

      if (model.IconPadding >= 10)
        factor10.Visible = true;
      else
        factor10.Visible = false;

      if (model.IconPadding >= 11)
        factor11.Visible = true;
      else
        factor11.Visible = false;

      if (model.IconPadding >= 12)
        factor12.Visible = true;
      else
        factor12.Visible = false;

      if (model.IconPadding >= 13)
        factor13.Visible = true;
      else
        factor13.Visible = false;

      if (model.IconPadding >= 14)
        factor14.Visible = true;
      else
        factor14.Visible = false;

      if (model.IconPadding >= 15)
        factor15.Visible = true;
      else
        factor15.Visible = false;

      if (model.IconPadding >= 16)
        factor16.Visible = true;
      else
        factor16.Visible = false;

      if (model.IconPadding >= 17)
        factor17.Visible = true;
      else
        factor17.Visible = false;

      if (model.IconPadding >= 18)
        factor18.Visible = true;
      else
        factor18.Visible = false;

      if (model.IconPadding >= 19)
        factor19.Visible = true;
      else
        factor19.Visible = false;

      if (model.IconPadding >= 20)
        factor20.Visible = true;
      else
        factor20.Visible = false;
    }

    if (section == 0 || section == 10)
    {
      resultsLoaded = false;
      // Column header and cell fonts and colours come from the saved grid settings, read again on
      // each rebuild.
      Font font1 = new Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (FontStyle) StartupSettings.Settings.fontGridColumnsStyle);
      Color color1 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
      Font font2 = new Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (FontStyle) StartupSettings.Settings.fontGridCellsStyle);
      Color color2 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
      resultsGrid.Font = font2;
      resultsGrid.ForeColor = color2;
      resultsGrid.ColumnHeadersDefaultCellStyle.Font = font1;
      resultsGrid.ColumnHeadersDefaultCellStyle.ForeColor = color1;
      resultsGrid.Rows.Clear();
      resultsGrid.Columns.Clear();
      // Four fixed columns plus one per factor. For example, IconPadding 3 with coefficients 0.1,
      // 1 and 10 gives seven columns, the last three headed "x " plus each formatted coefficient.
      // The count is taken when the grid is rebuilt, so changing the factor count later alters the
      // grid only on the next calculation.
      int num1 = 4 + model.IconPadding;
      for (int index1 = 0; index1 < num1; ++index1)
      {
        DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
        dataGridViewColumn.Name = "ResultsCol" + index1.ToString();

        if (index1 == 0)
          dataGridViewColumn.HeaderText = Translator.Translate("Target ID");
        else if (index1 == 1)
          dataGridViewColumn.HeaderText = Translator.Translate("Source Type");
        else if (index1 == 2)
          dataGridViewColumn.HeaderText = Translator.Translate("Source ID");
        else if (index1 == 3)
          dataGridViewColumn.HeaderText = Translator.Translate("Source Description");
        else
          dataGridViewColumn.HeaderText = "x " + ValueConverter.FormatNumber(model.Coefficients[index1 - 4]);

        if (index1 == 0 || index1 == 1 || index1 == 2)
          dataGridViewColumn.Width = 100;
        else if (index1 == 3)
          dataGridViewColumn.Width = 160;
        else
          dataGridViewColumn.Width = 80;

        dataGridViewColumn.ReadOnly = true;
        DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
        dataGridViewColumn.CellTemplate = dataGridViewCell;
        resultsGrid.Columns.Add(dataGridViewColumn);
      }

      // Rows are built in an array and added with one AddRange, so the grid lays out once and not
      // once per row.
      DataGridViewRow[] dataGridViewRowArray = new DataGridViewRow[resultEntries.Count];

      for (int i = 0; i < resultEntries.Count; i++)
      {
        dataGridViewRowArray[i] = new DataGridViewRow();

        for (int j = 0; j < num1; j++)
        {
          DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
          // Every cell gets its own beige background, set per cell when it is created.
          dataGridViewCell.Style.BackColor = Color.Beige;
          dataGridViewRowArray[i].Cells.Add(dataGridViewCell);
        }
      }

      for (int i = 0; i < resultEntries.Count; i++)
      {
        ObjectEntry entry = resultEntries[i];
        // Cells 0 to 3 hold the target title, source kind name, path and source text, in the same
        // order as the headers.
        dataGridViewRowArray[i].Cells[0].Value = entry.Title;
        dataGridViewRowArray[i].Cells[1].Value = FaultTreeModel.GetObjectKindName(entry.Kind);
        dataGridViewRowArray[i].Cells[2].Value = entry.Path;
        dataGridViewRowArray[i].Cells[3].Value = entry.Source;

        // Values beyond the column count would index past the row's cells, so only the first
        // IconPadding values are shown; fewer values simply leave trailing cells
        // blank.
        for (int index2 = 0; index2 < entry.Values.Count && 4 + index2 < num1; ++index2)
          dataGridViewRowArray[i].Cells[4 + index2].Value = ValueConverter.FormatNumberWithSettings(entry.Values[index2], true);
      }

      resultsGrid.Rows.AddRange(dataGridViewRowArray);
      resultsLoaded = true;
    }

    if (section == 0 || section == 11)
    {
      // Tooltips go on the two image-only group buttons, which carry no text.
      toolTip.SetToolTip(selectEventGrouplButton, Translator.Translate("Select an event group"));
      toolTip.SetToolTip(selectGenericGroupButton, Translator.Translate("Select a generic data group"));
    }

    updating = false;
  }

  /// <summary>
  /// Writes only on a real change of category, then rebuilds the target list so it shows objects of
  /// the new category.
  /// </summary>
  private void modeCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    if (modeCombo.SelectedIndex >= 0 && model.NodeCategory != (AnalysisState.NodeCategory) modeCombo.SelectedIndex)
    {
      model.NodeCategory = (AnalysisState.NodeCategory) modeCombo.SelectedIndex;
      UpdateControls(1);
    }
  }

  /// <summary>
  /// The selection lives in the model, not in the list: every gate or consequence flag is cleared
  /// first, then set again for each selected row. Their Tag holds the object index, checked against
  /// the current count before use.
  /// </summary>
  private void selectionList_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    if (model.NodeCategory == AnalysisState.NodeCategory.Gates)
    {
      for (int i = 0; i < model.GateCount(); i++)
        model.GetGate(i).IsHidden = false;

      for (int index = 0; index < selectionList.SelectedItems.Count; ++index)
      {
        int tagIndex = (int) selectionList.SelectedItems[index].Tag;
        if (tagIndex > -1 && tagIndex < model.GateCount())
          model.GetGate(tagIndex).IsHidden = true;
      }
    }
    else if (model.NodeCategory == AnalysisState.NodeCategory.Consequences)
    {
      for (int i = 0; i < model.ConsequenceCount(); i++)
        model.GetConsequence(i).IsLocked = false;

      for (int index = 0; index < selectionList.SelectedItems.Count; ++index)
      {
        int tagIndex = (int) selectionList.SelectedItems[index].Tag;
        if (tagIndex > -1 && tagIndex < model.ConsequenceCount())
          model.GetConsequence(tagIndex).IsLocked = true;
      }
    }
    else if (model.NodeCategory == AnalysisState.NodeCategory.RiskCategory)
    {
      // Exactly one selected row with an in-range tag stores that category; no selection stores
      // -1, which button2_Click treats as no category chosen.
      if (selectionList.SelectedItems.Count == 1 && (int) selectionList.SelectedItems[0].Tag > -1 && (int) selectionList.SelectedItems[0].Tag < StartupManager.DefaultPrecision)
        model.IconSpacing = (int) selectionList.SelectedItems[0].Tag;
      else
        model.IconSpacing = -1;
    }
  }

  private void resultsParameterCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    // Writes only when an item is selected and the value differs from the model's current one.
    if (resultsParameterCombo.SelectedIndex >= 0 && model.AnalysisMeasureKind != (AnalysisState.MeasureKind) resultsParameterCombo.SelectedIndex)
      model.AnalysisMeasureKind = (AnalysisState.MeasureKind) resultsParameterCombo.SelectedIndex;
  }

  private void genericParameterCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    if (genericParameterCombo.SelectedIndex >= 0 && model.ParameterMeasureType != (ReliabilityParameter.MeasureType) genericParameterCombo.SelectedIndex)
      model.ParameterMeasureType = (ReliabilityParameter.MeasureType) genericParameterCombo.SelectedIndex;
  }

  /// <summary>
  /// Each include box maps one-to-one to a model flag; the form has no other state for these
  /// choices.
  /// </summary>
  private void eventsInclude_CheckedChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.ShowIcons = eventsInclude.Checked;
  }

  private void failureModelsInclude_CheckedChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.ShowBadges = failureModelsInclude.Checked;
  }

  private void genericParametersInclude_CheckedChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.ShowOverlays = genericParametersInclude.Checked;
  }

  /// <summary>
  /// No updating check here, so this also runs when UpdateControls sets SelectedIndex. The selected
  /// name, or an empty string when nothing is selected, is turned into an index by
  /// FindPrimaryEventGroup and stored in CachedCount7.
  /// </summary>
  private void eventGroupCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    string groupName = "";
    if (eventGroupCombo.SelectedIndex >= 0)
      groupName = (string) eventGroupCombo.Items[eventGroupCombo.SelectedIndex];
    int groupIndex = model.FindPrimaryEventGroup(groupName);
    model.CachedCount7 = groupIndex;
  }

  /// <summary>
  /// Opens the model's object picker starting at the current group. The picker result is used only
  /// if it is a primary event group and differs from the current one; the combo is then refreshed
  /// from the new index.
  /// </summary>
  private void selectEventGrouplButton_Click(object sender, EventArgs e)
  {
    int groupIndex = model.CachedCount7;
    ObjectSlot slot = model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, model, groupIndex, -1, -1));
    if (slot.Kind != FaultTreeModel.ObjectType.PRIMARYEVENTGROUP || groupIndex == slot.Index)
      return;
    model.CachedCount7 = slot.Index;
    UpdateControls(4);
  }

  /// <summary>
  /// Same name-to-index mapping as the event group combo, stored in model.IconHeight.
  /// </summary>
  private void genericGroupCombo_SelectedIndexChanged(object sender, EventArgs e)
  {
    string groupName = "";
    if (genericGroupCombo.SelectedIndex >= 0)
      groupName = (string) genericGroupCombo.Items[genericGroupCombo.SelectedIndex];
    int groupIndex = model.FindGenericDataGroup(groupName);
    model.IconHeight = groupIndex;
  }

  /// <summary>
  /// Same picker flow as the event group button, for generic data groups, refreshing section 5.
  /// </summary>
  private void selectGenericGroupButton_Click(object sender, EventArgs e)
  {
    int groupIndex = model.IconHeight;
    ObjectSlot slot = model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.GENERICDATAGROUP, model, groupIndex, -1, -1));
    if (slot.Kind != FaultTreeModel.ObjectType.GENERICDATAGROUP || groupIndex == slot.Index)
      return;
    model.IconHeight = slot.Index;
    UpdateControls(5);
  }

  /// <summary>
  /// Stores the count, then shows or hides the factor boxes. The results grid keeps its old column
  /// count until the next calculation.
  /// </summary>
  private void noFactors_ValueChanged(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.IconPadding = (int) noFactors.Value;
    UpdateControls(9);
  }

  /// <summary>
  /// Factor boxes save on Leave, not on every keystroke: factorN writes Coefficients[N - 1] with
  /// the parsed text. Each of the twenty handlers follows this pattern with its own index.
  /// </summary>
  private void factor1_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[0] = ValueConverter.ParseDouble(factor1.Text);
  }

  private void factor2_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[1] = ValueConverter.ParseDouble(factor2.Text);
  }

  private void factor3_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[2] = ValueConverter.ParseDouble(factor3.Text);
  }

  private void factor4_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[3] = ValueConverter.ParseDouble(factor4.Text);
  }

  private void factor5_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[4] = ValueConverter.ParseDouble(factor5.Text);
  }

  private void factor6_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[5] = ValueConverter.ParseDouble(factor6.Text);
  }

  private void factor7_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[6] = ValueConverter.ParseDouble(factor7.Text);
  }

  private void factor8_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[7] = ValueConverter.ParseDouble(factor8.Text);
  }

  private void factor9_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[8] = ValueConverter.ParseDouble(factor9.Text);
  }

  private void factor10_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[9] = ValueConverter.ParseDouble(factor10.Text);
  }

  private void factor11_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[10] = ValueConverter.ParseDouble(factor11.Text);
  }

  private void factor12_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[11] = ValueConverter.ParseDouble(factor12.Text);
  }

  private void factor13_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[12] = ValueConverter.ParseDouble(factor13.Text);
  }

  private void factor14_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[13] = ValueConverter.ParseDouble(factor14.Text);
  }

  private void factor15_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[14] = ValueConverter.ParseDouble(factor15.Text);
  }

  private void factor16_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[15] = ValueConverter.ParseDouble(factor16.Text);
  }

  private void factor17_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[16] = ValueConverter.ParseDouble(factor17.Text);
  }

  private void factor18_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[17] = ValueConverter.ParseDouble(factor18.Text);
  }

  private void factor19_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[18] = ValueConverter.ParseDouble(factor19.Text);
  }

  private void factor20_Leave(object sender, EventArgs e)
  {
    if (updating)
      return;

    model.Coefficients[19] = ValueConverter.ParseDouble(factor20.Text);
  }

  /// <summary>
  /// Lets the model routine fill the coefficients, then reloads all twenty boxes so they show what
  /// it stored.
  /// </summary>
  private void button3_Click(object sender, EventArgs e)
  {
    if (updating)
      return;

    AnalysisState.FillDecadeTable(model);
    UpdateControls(9);
  }

  /// <summary>
  /// Each category needs a target before the calculation runs. Gates need at least one IsHidden
  /// gate, consequences need at least one IsLocked consequence, and a risk category needs a chosen
  /// index that at least one consequence uses.
  /// </summary>
  private void button2_Click(object sender, EventArgs e)
  {
    if (model.NodeCategory == AnalysisState.NodeCategory.Gates)
    {
      bool anySelected = false;
      for (int i = 0; i < model.GateCount(); i++)
      {
        if (model.GetGate(i).IsHidden)
          anySelected = true;
      }
      if (!anySelected)
      {
        MessageHelper.ShowMessage(this, Translator.Translate("First specify one or more gates for which special sensitivity analysis is to be performed"));
        return;
      }
    }
    else if (model.NodeCategory == AnalysisState.NodeCategory.Consequences)
    {
      bool anySelected = false;
      for (int i = 0; i < model.ConsequenceCount(); i++)
      {
        if (model.GetConsequence(i).IsLocked)
          anySelected = true;
      }
      if (!anySelected)
      {
        MessageHelper.ShowMessage(this, Translator.Translate("First specify one or more consequences for which special sensitivity analysis is to be performed"));
        return;
      }
    }
    else if (model.NodeCategory == AnalysisState.NodeCategory.RiskCategory)
    {
      // -1 means no category was chosen; an index at or above DefaultPrecision is also rejected.
      if (model.IconSpacing != -1 && model.IconSpacing < StartupManager.DefaultPrecision)
      {
        bool anyInCategory = false;
        for (int i = 0; i < model.ConsequenceCount(); i++)
        {
          ItemSettings consequence = model.GetConsequence(i);
          if (consequence.Index == model.IconSpacing)
            anyInCategory = true;
        }
        if (!anyInCategory)
        {
          MessageHelper.ShowMessage(this, Translator.Translate("There are no consequences defined in this category"));
          return;
        }
      }
      else
      {
        MessageHelper.ShowMessage(this, Translator.Translate("First specify the risk category for which special sensitivity analysis is to be performed"));
        return;
      }
    }

    try
    {
      // Takes no arguments, so it works from the shared analysis state set through the model. On
      // success its list replaces the previous results entirely.
      resultEntries = AnalysisState.CalculateSensitivityParameters();
    }
    catch (Exception ex)
    {
      // After the error dialog, execution carries on below, so the flag is still set and the grid
      // is rebuilt from whatever resultEntries holds.
      AnalysisState.HasPendingChanges = false;
      ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error performing sensitivity analysis"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    // The grid is rebuilt with the current factor count and coefficients as column headers.
    model.FlagOne = true;
    UpdateControls(10);
  }

  /// <summary>
  /// File layout: a title line, a blank line, a header row matching the grid columns, then one line
  /// per result entry. Any exception, from the file or from building a line, ends in one error
  /// dialog.
  /// </summary>
  private void button4_Click(object sender, EventArgs e)
  {
    try
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.InitialDirectory = StartupSettings.CachedProjectLocation;
      saveFileDialog.Filter = "Results data (*.csv)|*.csv|All files (*.*)|*.*";
      saveFileDialog.FilterIndex = 1;
      saveFileDialog.RestoreDirectory = true;
      saveFileDialog.OverwritePrompt = true;
      saveFileDialog.FileName = "";

      if (saveFileDialog.ShowDialog() != DialogResult.OK)
        return;

      // Remembers the chosen folder for the next save dialog.
      StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, saveFileDialog.FileName);
      string fileName = saveFileDialog.FileName;
      // The second argument false overwrites an existing file; the prompt for that has already
      // been shown by the dialog.
      StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.UTF8);
      string line = "";
      string str1 = AnalysisState.GetMeasureLabel(model.AnalysisMeasureKind);
      string str2 = ReliabilityParameter.GetMeasureLabel(model.ParameterMeasureType);

      // The title depends on the category. A risk category left at -1 matches none of the
      // branches, so an empty title line is written.
      if (model.NodeCategory == AnalysisState.NodeCategory.Gates)
        line = Translator.Translate("Gate sensitivity results for parameter") + " " + str1 + " " + Translator.Translate("and sensitivity parameter") + " " + str2;
      else if (model.NodeCategory == AnalysisState.NodeCategory.Consequences)
        line = Translator.Translate("Consequence sensitivity results for sensitivity parameter") + " " + str2;
      else if (model.NodeCategory == AnalysisState.NodeCategory.RiskCategory && model.IconSpacing != -1)
      {
        string str3 = model.Names[model.IconSpacing];
        line = Translator.Translate("Sensitivity results for risk category") + " " + str3 + " " + Translator.Translate("and sensitivity parameter") + " " + str2;
      }
      streamWriter.WriteLine(QuoteForCsv(line));
      line = "";
      streamWriter.WriteLine(line);

      // Headers are built from the current factor count and coefficients, the same way as the grid
      // columns.
      int num1 = 4 + model.IconPadding;
      for (int index = 0; index < num1; ++index)
      {
        if (index == 0)
          line = Translator.Translate("Target ID");
        else if (index == 1)
          line += "," + Translator.Translate("Source Type");
        else if (index == 2)
          line += "," + Translator.Translate("Source ID");
        else if (index == 3)
          line += "," + Translator.Translate("Source Description");
        else
          line += ",x " + ValueConverter.FormatNumber(model.Coefficients[index - 4]);
      }

      streamWriter.WriteLine(line);

      for (int index1 = 0; index1 < resultEntries.Count; ++index1)
      {
        ObjectEntry entry = resultEntries[index1];
        line = QuoteForCsv(entry.Title);
        line += "," + QuoteForCsv(FaultTreeModel.GetObjectKindName(entry.Kind));
        line += "," + QuoteForCsv(entry.Path);
        line += "," + QuoteForCsv(entry.Source);

        // All values of each entry are written, with no cap at the header column count as the grid
        // has.
        for (int index2 = 0; index2 < entry.Values.Count; ++index2)
          line += "," + QuoteForCsv(ValueConverter.FormatNumberWithSettings(entry.Values[index2], true));

        streamWriter.WriteLine(line);
      }

      // Closing flushes the buffered text to the file.
      streamWriter.Close();
    }
    catch (Exception ex)
    {
      ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error saving sensitivity data"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }
  }

  /// <summary>
  /// Only text holding a comma or a double quote is wrapped, with inner quotes doubled. For
  /// example, a,"b" becomes "a,""b""", while plain text such as Pump A is returned unchanged.
  /// </summary>
  public string QuoteForCsv(string text)
  {
    string str = text;
    if (text.Contains(",") || text.Contains("\""))
      str = "\"" + text.Replace("\"", "\"\"") + "\"";
    return str;
  }

  /// <summary>
  /// F1 opens the form's help page.
  /// </summary>
  private void FTETSensitivityForm_HelpRequested(object sender,HelpEventArgs e)
  {
    HelpLauncher.ShowHelp("FTET_Sensitivity_Form.htm");
  }

  private void FTETSensitivityForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
  {
    // Cancel stops the title-bar help button from entering the usual click-for-help mode; the page
    // opens directly.
    e.Cancel = true;
    HelpLauncher.ShowHelp("FTET_Sensitivity_Form.htm");
  }
}
