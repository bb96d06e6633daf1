/*
 * Plot options dialog for fault tree, event tree and block diagram charts. The constructor builds
 * the controls and keeps the model. Load calls RefreshView(0), which drops the tab pages of the
 * modules that are not active, fills every control from the model and the current project, and
 * then selects the requested page. RefreshView takes a section number, so a handler can refill a
 * single control group. Most handlers write to the model, or to the project's gates, consequences
 * and blocks, as soon as a control changes, and the guarded ones skip while isUpdating is set. OK
 * copies the check boxes and max-value texts into the model and closes the dialog only when the
 * model's CanCheckIn returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Calbezo.Localization;
using Calbezo.Reporting;

/// <summary>
/// A fixed-size dialog whose single TabControl holds nine pages: three for fault trees (ft), four
/// for event trees (et) and two for block diagrams (rbd). OK and Cancel sit below the tab control.
/// </summary>
class RBDFTETPlotForm : Form
{
    /// <summary>
    /// Names the page that Load selects after setup, and each member maps to one TabPage field,
    /// with FnCurve mapping to etFNTab. The declaration order is not the order of the pages in
    /// tabControl, so a value is never used as a page index. Load falls back to the fault tree time
    /// profile page for any value it does not match.
    /// </summary>
    public enum PlotTab
    {
        FtTimeProfile,
        FtImportance,
        FtConfidence,
        FnCurve,
        EtTimeProfile,
        EtImportance,
        EtConfidence,
        RbdTimeProfile,
        RbdImportance
    }
    /// <summary>
    /// The ImageList and the ToolTip are created with this container in InitializeComponent, so
    /// Dispose releases them through it.
    /// </summary>
    IContainer components = null;
    /// <summary>
    /// RefreshView(0) removes the pages of every module that is not active, so at run time this
    /// control holds at most the active module's pages.
    /// </summary>
    TabControl tabControl;
    TabPage ftTimeProfileTab;
    TabPage ftImportanceTab;
    /// <summary>
    /// Its DialogResult of Cancel closes the form without running okButton_Click. Changes that
    /// handlers or list buttons already wrote to the model or project are not undone by anything in
    /// this class.
    /// </summary>
    Button cancel;
    /// <summary>
    /// It has no DialogResult of its own, so the form closes on OK only when okButton_Click assigns
    /// DialogResult.OK.
    /// </summary>
    Button okButton;
    Label label23;
    ComboBox ftProfilePlotStyle;
    Button button4;
    Button button3;
    Button button2;
    Button button1;
    Label label22;
    /// <summary>
    /// Lists the repairable gates whose IsLocked is set. Each item's Tag is an ObjectSlot holding
    /// the gate's position in the project, which button4 reads back.
    /// </summary>
    ListView ftProfileIncludedList;
    ColumnHeader ftIncludedIdColumn;
    ColumnHeader ftIncludedDescriptionColumn;
    Label label21;
    /// <summary>
    /// Lists the repairable gates whose IsLocked is clear. button3 moves the selected one across
    /// through its ObjectSlot tag.
    /// </summary>
    ListView ftProfileNotIncludedList;
    ColumnHeader ftNotIncludedIdColumn;
    ColumnHeader ftNotIncludedDescriptionColumn;
    Label label10;
    ComboBox ftProfileVariable;
    CheckBox ftProfileShowGrid;
    /// <summary>
    /// Holds OptionEight as text and is parsed back with ValueConverter.ParseInt only when OK is
    /// clicked, so an edit here has no effect on the model before then.
    /// </summary>
    TextBox ftImportanceMaxValues;
    Label label7;
    CheckBox ftImportanceShowGrid;
    /// <summary>
    /// Supplies image 0 to all five selector buttons: two gate buttons, two consequence buttons and
    /// the block button.
    /// </summary>
    ImageList buttonImageList;
    Button importanceGateButton;
    Label label1;
    /// <summary>
    /// A sorted list of repairable gate names plus the not-set label. The selection is stored in
    /// OptionNine as a gate index, not as a combo position.
    /// </summary>
    ComboBox ftImportanceGateCombo;
    /// <summary>
    /// Writes OptionSix as soon as it changes, and through RefreshView(21) it enables or disables
    /// the pie label style, its label and the legend box.
    /// </summary>
    CheckBox ftImportancePie;
    CheckBox ftImportanceReverse;
    TabPage ftConfidenceTab;
    Button confidenceGateButton;
    Label label2;
    ComboBox ftConfidenceGateCombo;
    Label label3;
    ComboBox ftConfidencePlotStyle;
    Label label13;
    ComboBox ftConfidenceVariable;
    CheckBox ftConfidenceShowGrid;
    ComboBox ftImportanceVariable;
    CheckBox ftImportanceLegend;
    Label ftImportancePieStyleLabel;
    ComboBox ftImportancePieStyle;
    Label label4;
    TabPage etFNTab;
    Label label6;
    ComboBox etFNPlotStyle;
    Label label16;
    ComboBox etFNVariable;
    CheckBox etFNShowGrid;
    Label label17;
    ComboBox etFNCategoryCombo;
    TabPage etTimeProfileTab;
    Label label5;
    ComboBox etProfilePlotStyle;
    Button button6;
    Button button7;
    Button button8;
    Button button9;
    Label label8;
    /// <summary>
    /// Lists the consequences whose IsHidden is set, which on this page counts as included in the
    /// time profile.
    /// </summary>
    ListView etProfileIncludedList;
    ColumnHeader etIncludedIdColumn;
    ColumnHeader etIncludedDescriptionColumn;
    Label label9;
    /// <summary>
    /// Lists the consequences whose IsHidden is clear. The tags carry ObjectType.GATE, and button7
    /// and button6 check for that same kind.
    /// </summary>
    ListView etProfileNotIncludedList;
    ColumnHeader etNotIncludedIdColumn;
    ColumnHeader etNotIncludedDescriptionColumn;
    CheckBox etProfileShowGrid;
    Label label11;
    ComboBox etProfileCategoryCombo;
    CheckBox etProfileLogScale;
    CheckBox ftProfileLogScale;
    CheckBox ftImportanceLogScale;
    TabPage etImportanceTab;
    CheckBox ftImportanceGroup;
    Button importanceConsequenceButton;
    Label label24;
    ComboBox etImportanceConsequenceCombo;
    Label label20;
    ComboBox etImportanceCategoryCombo;
    CheckBox etImportanceLogScale;
    Label etImportancePieStyleLabel;
    ComboBox etImportancePieStyle;
    CheckBox etImportanceLegend;
    Label label14;
    ComboBox etImportanceVariable;
    CheckBox etImportanceReverse;
    CheckBox etImportancePie;
    /// <summary>
    /// Holds OptionTwentyFour as text and is parsed only in okButton_Click.
    /// </summary>
    TextBox etImportanceMaxValues;
    Label label15;
    CheckBox etImportanceShowGrid;
    CheckBox etImportanceGroup;
    CheckBox etImportanceInitiators;
    TabPage etConfidenceTab;
    Label label19;
    ComboBox etConfidencePlotStyle;
    CheckBox etConfidenceShowGrid;
    Button confidenceConsequenceButton;
    Label label12;
    ComboBox etConfidenceConsequenceCombo;
    Label label18;
    ComboBox etConfidenceCategoryCombo;
    private TabPage rbdTimeProfileTab;
    private CheckBox rbdProfileLogScale;
    private Label label25;
    private ComboBox rbdProfilePlotStyle;
    private Button button12;
    private Button button13;
    private Button button14;
    private Button button16;
    private Label label26;
    /// <summary>
    /// Lists the visible blocks whose IsEnabled is set. Each Tag is an RBDBLOCK ObjectSlot that
    /// button12 reads.
    /// </summary>
    private ListView rbdProfileIncludedList;
    private ColumnHeader rbdIncludedIdColumn;
    private ColumnHeader rbdIncludedDescriptionColumn;
    private Label label27;
    /// <summary>
    /// Lists the visible blocks whose IsEnabled is clear. button13 moves the selected one across.
    /// </summary>
    private ListView rbdProfileNotIncludedList;
    private ColumnHeader rbdNotIncludedIdColumn;
    private ColumnHeader rbdNotIncludedDescriptionColumn;
    private Label label28;
    private ComboBox rbdProfileVariable;
    private CheckBox rbdProfileShowGrid;
    private TabPage rbdImportanceTab;
    private CheckBox rbdImportanceLogScale;
    private Label rbdImportancePieStyleLabel;
    private ComboBox rbdImportancePieStyle;
    private CheckBox rbdImportanceLegend;
    private Label label30;
    private ComboBox rbdImportanceVariable;
    private CheckBox rbdImportanceReverse;
    private CheckBox rbdImportancePie;
    private Button importanceBlockButton;
    private Label rbdImportanceSystemComboLabel;
    /// <summary>
    /// A sorted list of visible block names plus the not-set label. The chosen block's index goes
    /// to OptionThirtyEight.
    /// </summary>
    private ComboBox rbdImportanceBlockCombo;
    private TextBox rbdImportanceMaxValues;
    private Label label32;
    private CheckBox rbdImportanceShowGrid;
    /// <summary>
    /// ShowAlways is set in the designer, and the translated texts for the selector buttons are
    /// attached in RefreshView section 140.
    /// </summary>
    private ToolTip toolTip;

    /// <summary>
    /// Releases the designer container's components before the base form disposes its controls.
    /// When disposing is false, only the base call runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control, adds the nine pages to tabControl, wires the handlers and makes the
    /// form a fixed dialog centred on its parent. Layout stays suspended on the tab control, each
    /// page and the form until all properties are set. It must run before any control field is
    /// used, and the constructor calls it first to ensure this.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RBDFTETPlotForm));
        this.tabControl = new System.Windows.Forms.TabControl();
        this.ftTimeProfileTab = new System.Windows.Forms.TabPage();
        this.ftProfileLogScale = new System.Windows.Forms.CheckBox();
        this.label23 = new System.Windows.Forms.Label();
        this.ftProfilePlotStyle = new System.Windows.Forms.ComboBox();
        this.button4 = new System.Windows.Forms.Button();
        this.button3 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.button1 = new System.Windows.Forms.Button();
        this.label22 = new System.Windows.Forms.Label();
        this.ftProfileIncludedList = new System.Windows.Forms.ListView();
        this.ftIncludedIdColumn = new System.Windows.Forms.ColumnHeader();
        this.ftIncludedDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.label21 = new System.Windows.Forms.Label();
        this.ftProfileNotIncludedList = new System.Windows.Forms.ListView();
        this.ftNotIncludedIdColumn = new System.Windows.Forms.ColumnHeader();
        this.ftNotIncludedDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.label10 = new System.Windows.Forms.Label();
        this.ftProfileVariable = new System.Windows.Forms.ComboBox();
        this.ftProfileShowGrid = new System.Windows.Forms.CheckBox();
        this.etTimeProfileTab = new System.Windows.Forms.TabPage();
        this.etProfileLogScale = new System.Windows.Forms.CheckBox();
        this.label11 = new System.Windows.Forms.Label();
        this.etProfileCategoryCombo = new System.Windows.Forms.ComboBox();
        this.label5 = new System.Windows.Forms.Label();
        this.etProfilePlotStyle = new System.Windows.Forms.ComboBox();
        this.button6 = new System.Windows.Forms.Button();
        this.button7 = new System.Windows.Forms.Button();
        this.button8 = new System.Windows.Forms.Button();
        this.button9 = new System.Windows.Forms.Button();
        this.label8 = new System.Windows.Forms.Label();
        this.etProfileIncludedList = new System.Windows.Forms.ListView();
        this.etIncludedIdColumn = new System.Windows.Forms.ColumnHeader();
        this.etIncludedDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.label9 = new System.Windows.Forms.Label();
        this.etProfileNotIncludedList = new System.Windows.Forms.ListView();
        this.etNotIncludedIdColumn = new System.Windows.Forms.ColumnHeader();
        this.etNotIncludedDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.etProfileShowGrid = new System.Windows.Forms.CheckBox();
        this.ftImportanceTab = new System.Windows.Forms.TabPage();
        this.ftImportanceGroup = new System.Windows.Forms.CheckBox();
        this.ftImportanceLogScale = new System.Windows.Forms.CheckBox();
        this.ftImportancePieStyleLabel = new System.Windows.Forms.Label();
        this.ftImportancePieStyle = new System.Windows.Forms.ComboBox();
        this.ftImportanceLegend = new System.Windows.Forms.CheckBox();
        this.label4 = new System.Windows.Forms.Label();
        this.ftImportanceVariable = new System.Windows.Forms.ComboBox();
        this.ftImportanceReverse = new System.Windows.Forms.CheckBox();
        this.ftImportancePie = new System.Windows.Forms.CheckBox();
        this.importanceGateButton = new System.Windows.Forms.Button();
        this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
        this.label1 = new System.Windows.Forms.Label();
        this.ftImportanceGateCombo = new System.Windows.Forms.ComboBox();
        this.ftImportanceMaxValues = new System.Windows.Forms.TextBox();
        this.label7 = new System.Windows.Forms.Label();
        this.ftImportanceShowGrid = new System.Windows.Forms.CheckBox();
        this.ftConfidenceTab = new System.Windows.Forms.TabPage();
        this.label3 = new System.Windows.Forms.Label();
        this.ftConfidencePlotStyle = new System.Windows.Forms.ComboBox();
        this.label13 = new System.Windows.Forms.Label();
        this.ftConfidenceVariable = new System.Windows.Forms.ComboBox();
        this.ftConfidenceShowGrid = new System.Windows.Forms.CheckBox();
        this.confidenceGateButton = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.ftConfidenceGateCombo = new System.Windows.Forms.ComboBox();
        this.etFNTab = new System.Windows.Forms.TabPage();
        this.label6 = new System.Windows.Forms.Label();
        this.etFNPlotStyle = new System.Windows.Forms.ComboBox();
        this.label16 = new System.Windows.Forms.Label();
        this.etFNVariable = new System.Windows.Forms.ComboBox();
        this.etFNShowGrid = new System.Windows.Forms.CheckBox();
        this.label17 = new System.Windows.Forms.Label();
        this.etFNCategoryCombo = new System.Windows.Forms.ComboBox();
        this.etImportanceTab = new System.Windows.Forms.TabPage();
        this.etImportanceInitiators = new System.Windows.Forms.CheckBox();
        this.etImportanceGroup = new System.Windows.Forms.CheckBox();
        this.importanceConsequenceButton = new System.Windows.Forms.Button();
        this.label24 = new System.Windows.Forms.Label();
        this.etImportanceConsequenceCombo = new System.Windows.Forms.ComboBox();
        this.label20 = new System.Windows.Forms.Label();
        this.etImportanceCategoryCombo = new System.Windows.Forms.ComboBox();
        this.etImportanceLogScale = new System.Windows.Forms.CheckBox();
        this.etImportancePieStyleLabel = new System.Windows.Forms.Label();
        this.etImportancePieStyle = new System.Windows.Forms.ComboBox();
        this.etImportanceLegend = new System.Windows.Forms.CheckBox();
        this.label14 = new System.Windows.Forms.Label();
        this.etImportanceVariable = new System.Windows.Forms.ComboBox();
        this.etImportanceReverse = new System.Windows.Forms.CheckBox();
        this.etImportancePie = new System.Windows.Forms.CheckBox();
        this.etImportanceMaxValues = new System.Windows.Forms.TextBox();
        this.label15 = new System.Windows.Forms.Label();
        this.etImportanceShowGrid = new System.Windows.Forms.CheckBox();
        this.etConfidenceTab = new System.Windows.Forms.TabPage();
        this.label19 = new System.Windows.Forms.Label();
        this.etConfidencePlotStyle = new System.Windows.Forms.ComboBox();
        this.etConfidenceShowGrid = new System.Windows.Forms.CheckBox();
        this.confidenceConsequenceButton = new System.Windows.Forms.Button();
        this.label12 = new System.Windows.Forms.Label();
        this.etConfidenceConsequenceCombo = new System.Windows.Forms.ComboBox();
        this.label18 = new System.Windows.Forms.Label();
        this.etConfidenceCategoryCombo = new System.Windows.Forms.ComboBox();
        this.rbdTimeProfileTab = new System.Windows.Forms.TabPage();
        this.rbdProfileLogScale = new System.Windows.Forms.CheckBox();
        this.label25 = new System.Windows.Forms.Label();
        this.rbdProfilePlotStyle = new System.Windows.Forms.ComboBox();
        this.button12 = new System.Windows.Forms.Button();
        this.button13 = new System.Windows.Forms.Button();
        this.button14 = new System.Windows.Forms.Button();
        this.button16 = new System.Windows.Forms.Button();
        this.label26 = new System.Windows.Forms.Label();
        this.rbdProfileIncludedList = new System.Windows.Forms.ListView();
        this.rbdIncludedIdColumn = new System.Windows.Forms.ColumnHeader();
        this.rbdIncludedDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.label27 = new System.Windows.Forms.Label();
        this.rbdProfileNotIncludedList = new System.Windows.Forms.ListView();
        this.rbdNotIncludedIdColumn = new System.Windows.Forms.ColumnHeader();
        this.rbdNotIncludedDescriptionColumn = new System.Windows.Forms.ColumnHeader();
        this.label28 = new System.Windows.Forms.Label();
        this.rbdProfileVariable = new System.Windows.Forms.ComboBox();
        this.rbdProfileShowGrid = new System.Windows.Forms.CheckBox();
        this.rbdImportanceTab = new System.Windows.Forms.TabPage();
        this.rbdImportanceLogScale = new System.Windows.Forms.CheckBox();
        this.rbdImportancePieStyleLabel = new System.Windows.Forms.Label();
        this.rbdImportancePieStyle = new System.Windows.Forms.ComboBox();
        this.rbdImportanceLegend = new System.Windows.Forms.CheckBox();
        this.label30 = new System.Windows.Forms.Label();
        this.rbdImportanceVariable = new System.Windows.Forms.ComboBox();
        this.rbdImportanceReverse = new System.Windows.Forms.CheckBox();
        this.rbdImportancePie = new System.Windows.Forms.CheckBox();
        this.importanceBlockButton = new System.Windows.Forms.Button();
        this.rbdImportanceSystemComboLabel = new System.Windows.Forms.Label();
        this.rbdImportanceBlockCombo = new System.Windows.Forms.ComboBox();
        this.rbdImportanceMaxValues = new System.Windows.Forms.TextBox();
        this.label32 = new System.Windows.Forms.Label();
        this.rbdImportanceShowGrid = new System.Windows.Forms.CheckBox();
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.tabControl.SuspendLayout();
        this.ftTimeProfileTab.SuspendLayout();
        this.etTimeProfileTab.SuspendLayout();
        this.ftImportanceTab.SuspendLayout();
        this.ftConfidenceTab.SuspendLayout();
        this.etFNTab.SuspendLayout();
        this.etImportanceTab.SuspendLayout();
        this.etConfidenceTab.SuspendLayout();
        this.rbdTimeProfileTab.SuspendLayout();
        this.rbdImportanceTab.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.ftTimeProfileTab);
        this.tabControl.Controls.Add(this.etTimeProfileTab);
        this.tabControl.Controls.Add(this.ftImportanceTab);
        this.tabControl.Controls.Add(this.ftConfidenceTab);
        this.tabControl.Controls.Add(this.etFNTab);
        this.tabControl.Controls.Add(this.etImportanceTab);
        this.tabControl.Controls.Add(this.etConfidenceTab);
        this.tabControl.Controls.Add(this.rbdTimeProfileTab);
        this.tabControl.Controls.Add(this.rbdImportanceTab);
        this.tabControl.Location = new System.Drawing.Point(5, 5);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(475, 299);
        this.tabControl.TabIndex = 0;
        // 
        // ftTimeProfileTab
        // 
        this.ftTimeProfileTab.Controls.Add(this.ftProfileLogScale);
        this.ftTimeProfileTab.Controls.Add(this.label23);
        this.ftTimeProfileTab.Controls.Add(this.ftProfilePlotStyle);
        this.ftTimeProfileTab.Controls.Add(this.button4);
        this.ftTimeProfileTab.Controls.Add(this.button3);
        this.ftTimeProfileTab.Controls.Add(this.button2);
        this.ftTimeProfileTab.Controls.Add(this.button1);
        this.ftTimeProfileTab.Controls.Add(this.label22);
        this.ftTimeProfileTab.Controls.Add(this.ftProfileIncludedList);
        this.ftTimeProfileTab.Controls.Add(this.label21);
        this.ftTimeProfileTab.Controls.Add(this.ftProfileNotIncludedList);
        this.ftTimeProfileTab.Controls.Add(this.label10);
        this.ftTimeProfileTab.Controls.Add(this.ftProfileVariable);
        this.ftTimeProfileTab.Controls.Add(this.ftProfileShowGrid);
        this.ftTimeProfileTab.Location = new System.Drawing.Point(4, 22);
        this.ftTimeProfileTab.Name = "ftTimeProfileTab";
        this.ftTimeProfileTab.Padding = new System.Windows.Forms.Padding(3);
        this.ftTimeProfileTab.Size = new System.Drawing.Size(467, 273);
        this.ftTimeProfileTab.TabIndex = 0;
        this.ftTimeProfileTab.Text = "Time Profile";
        this.ftTimeProfileTab.UseVisualStyleBackColor = true;
        // 
        // ftProfileLogScale
        // 
        this.ftProfileLogScale.AutoSize = true;
        this.ftProfileLogScale.Location = new System.Drawing.Point(216, 209);
        this.ftProfileLogScale.Name = "ftProfileLogScale";
        this.ftProfileLogScale.Size = new System.Drawing.Size(72, 17);
        this.ftProfileLogScale.TabIndex = 8;
        this.ftProfileLogScale.Text = "Log scale";
        this.ftProfileLogScale.UseVisualStyleBackColor = true;
        // 
        // label23
        // 
        this.label23.AutoSize = true;
        this.label23.Location = new System.Drawing.Point(325, 186);
        this.label23.Name = "label23";
        this.label23.Size = new System.Drawing.Size(52, 13);
        this.label23.TabIndex = 141;
        this.label23.Text = "Plot style:";
        // 
        // ftProfilePlotStyle
        // 
        this.ftProfilePlotStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftProfilePlotStyle.FormattingEnabled = true;
        this.ftProfilePlotStyle.Location = new System.Drawing.Point(325, 202);
        this.ftProfilePlotStyle.MaxDropDownItems = 16;
        this.ftProfilePlotStyle.Name = "ftProfilePlotStyle";
        this.ftProfilePlotStyle.Size = new System.Drawing.Size(132, 21);
        this.ftProfilePlotStyle.TabIndex = 9;
        this.ftProfilePlotStyle.SelectedIndexChanged += new System.EventHandler(this.ftProfilePlotStyle_SelectedIndexChanged);
        // 
        // button4
        // 
        this.button4.Location = new System.Drawing.Point(216, 146);
        this.button4.Name = "button4";
        this.button4.Size = new System.Drawing.Size(34, 23);
        this.button4.TabIndex = 5;
        this.button4.Text = "<";
        this.button4.UseVisualStyleBackColor = true;
        this.button4.Click += new System.EventHandler(this.button4_Click);
        // 
        // button3
        // 
        this.button3.Location = new System.Drawing.Point(216, 123);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(34, 23);
        this.button3.TabIndex = 4;
        this.button3.Text = ">";
        this.button3.UseVisualStyleBackColor = true;
        this.button3.Click += new System.EventHandler(this.button3_Click);
        // 
        // button2
        // 
        this.button2.Location = new System.Drawing.Point(216, 58);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(34, 23);
        this.button2.TabIndex = 3;
        this.button2.Text = "<<";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.button2_Click);
        // 
        // button1
        // 
        this.button1.Location = new System.Drawing.Point(216, 35);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(34, 23);
        this.button1.TabIndex = 2;
        this.button1.Text = ">>";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // label22
        // 
        this.label22.AutoSize = true;
        this.label22.Location = new System.Drawing.Point(253, 19);
        this.label22.Name = "label22";
        this.label22.Size = new System.Drawing.Size(51, 13);
        this.label22.TabIndex = 140;
        this.label22.Text = "Included:";
        // 
        // ftProfileIncludedList
        // 
        this.ftProfileIncludedList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.ftProfileIncludedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ftIncludedIdColumn,
            this.ftIncludedDescriptionColumn});
        this.ftProfileIncludedList.Location = new System.Drawing.Point(252, 35);
        this.ftProfileIncludedList.MultiSelect = false;
        this.ftProfileIncludedList.Name = "ftProfileIncludedList";
        this.ftProfileIncludedList.Size = new System.Drawing.Size(205, 133);
        this.ftProfileIncludedList.TabIndex = 1;
        this.ftProfileIncludedList.UseCompatibleStateImageBehavior = false;
        // 
        // ftIncludedIdColumn
        // 
        this.ftIncludedIdColumn.Text = "ID";
        this.ftIncludedIdColumn.Width = 100;
        // 
        // ftIncludedDescriptionColumn
        // 
        this.ftIncludedDescriptionColumn.Text = "Description";
        this.ftIncludedDescriptionColumn.Width = 320;
        // 
        // label21
        // 
        this.label21.AutoSize = true;
        this.label21.Location = new System.Drawing.Point(10, 19);
        this.label21.Name = "label21";
        this.label21.Size = new System.Drawing.Size(70, 13);
        this.label21.TabIndex = 139;
        this.label21.Text = "Not included:";
        // 
        // ftProfileNotIncludedList
        // 
        this.ftProfileNotIncludedList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.ftProfileNotIncludedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ftNotIncludedIdColumn,
            this.ftNotIncludedDescriptionColumn});
        this.ftProfileNotIncludedList.Location = new System.Drawing.Point(9, 35);
        this.ftProfileNotIncludedList.MultiSelect = false;
        this.ftProfileNotIncludedList.Name = "ftProfileNotIncludedList";
        this.ftProfileNotIncludedList.Size = new System.Drawing.Size(205, 133);
        this.ftProfileNotIncludedList.TabIndex = 0;
        this.ftProfileNotIncludedList.UseCompatibleStateImageBehavior = false;
        // 
        // ftNotIncludedIdColumn
        // 
        this.ftNotIncludedIdColumn.Text = "ID";
        this.ftNotIncludedIdColumn.Width = 100;
        // 
        // ftNotIncludedDescriptionColumn
        // 
        this.ftNotIncludedDescriptionColumn.Text = "Description";
        this.ftNotIncludedDescriptionColumn.Width = 320;
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(12, 186);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(48, 13);
        this.label10.TabIndex = 130;
        this.label10.Text = "Variable:";
        // 
        // ftProfileVariable
        // 
        this.ftProfileVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftProfileVariable.FormattingEnabled = true;
        this.ftProfileVariable.Location = new System.Drawing.Point(12, 202);
        this.ftProfileVariable.MaxDropDownItems = 16;
        this.ftProfileVariable.Name = "ftProfileVariable";
        this.ftProfileVariable.Size = new System.Drawing.Size(132, 21);
        this.ftProfileVariable.TabIndex = 6;
        this.ftProfileVariable.SelectedIndexChanged += new System.EventHandler(this.ftProfileVariable_SelectedIndexChanged);
        // 
        // ftProfileShowGrid
        // 
        this.ftProfileShowGrid.AutoSize = true;
        this.ftProfileShowGrid.Location = new System.Drawing.Point(216, 186);
        this.ftProfileShowGrid.Name = "ftProfileShowGrid";
        this.ftProfileShowGrid.Size = new System.Drawing.Size(73, 17);
        this.ftProfileShowGrid.TabIndex = 7;
        this.ftProfileShowGrid.Text = "Show grid";
        this.ftProfileShowGrid.UseVisualStyleBackColor = true;
        // 
        // etTimeProfileTab
        // 
        this.etTimeProfileTab.Controls.Add(this.etProfileLogScale);
        this.etTimeProfileTab.Controls.Add(this.label11);
        this.etTimeProfileTab.Controls.Add(this.etProfileCategoryCombo);
        this.etTimeProfileTab.Controls.Add(this.label5);
        this.etTimeProfileTab.Controls.Add(this.etProfilePlotStyle);
        this.etTimeProfileTab.Controls.Add(this.button6);
        this.etTimeProfileTab.Controls.Add(this.button7);
        this.etTimeProfileTab.Controls.Add(this.button8);
        this.etTimeProfileTab.Controls.Add(this.button9);
        this.etTimeProfileTab.Controls.Add(this.label8);
        this.etTimeProfileTab.Controls.Add(this.etProfileIncludedList);
        this.etTimeProfileTab.Controls.Add(this.label9);
        this.etTimeProfileTab.Controls.Add(this.etProfileNotIncludedList);
        this.etTimeProfileTab.Controls.Add(this.etProfileShowGrid);
        this.etTimeProfileTab.Location = new System.Drawing.Point(4, 22);
        this.etTimeProfileTab.Name = "etTimeProfileTab";
        this.etTimeProfileTab.Size = new System.Drawing.Size(467, 273);
        this.etTimeProfileTab.TabIndex = 4;
        this.etTimeProfileTab.Text = "Time Profile";
        this.etTimeProfileTab.UseVisualStyleBackColor = true;
        // 
        // etProfileLogScale
        // 
        this.etProfileLogScale.AutoSize = true;
        this.etProfileLogScale.Location = new System.Drawing.Point(74, 246);
        this.etProfileLogScale.Name = "etProfileLogScale";
        this.etProfileLogScale.Size = new System.Drawing.Size(72, 17);
        this.etProfileLogScale.TabIndex = 8;
        this.etProfileLogScale.Text = "Log scale";
        this.etProfileLogScale.UseVisualStyleBackColor = true;
        // 
        // label11
        // 
        this.label11.Location = new System.Drawing.Point(27, 25);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(80, 13);
        this.label11.TabIndex = 180;
        this.label11.Text = "Risk category:";
        this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // etProfileCategoryCombo
        // 
        this.etProfileCategoryCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etProfileCategoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etProfileCategoryCombo.FormattingEnabled = true;
        this.etProfileCategoryCombo.Location = new System.Drawing.Point(109, 21);
        this.etProfileCategoryCombo.MaxDropDownItems = 16;
        this.etProfileCategoryCombo.Name = "etProfileCategoryCombo";
        this.etProfileCategoryCombo.Size = new System.Drawing.Size(257, 21);
        this.etProfileCategoryCombo.TabIndex = 0;
        this.etProfileCategoryCombo.SelectedIndexChanged += new System.EventHandler(this.etProfileCategoryCombo_SelectedIndexChanged);
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(252, 221);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(52, 13);
        this.label5.TabIndex = 169;
        this.label5.Text = "Plot style:";
        // 
        // etProfilePlotStyle
        // 
        this.etProfilePlotStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etProfilePlotStyle.FormattingEnabled = true;
        this.etProfilePlotStyle.Location = new System.Drawing.Point(252, 237);
        this.etProfilePlotStyle.MaxDropDownItems = 16;
        this.etProfilePlotStyle.Name = "etProfilePlotStyle";
        this.etProfilePlotStyle.Size = new System.Drawing.Size(132, 21);
        this.etProfilePlotStyle.TabIndex = 9;
        this.etProfilePlotStyle.SelectedIndexChanged += new System.EventHandler(this.etProfilePlotStyle_SelectedIndexChanged);
        // 
        // button6
        // 
        this.button6.Location = new System.Drawing.Point(216, 183);
        this.button6.Name = "button6";
        this.button6.Size = new System.Drawing.Size(34, 23);
        this.button6.TabIndex = 6;
        this.button6.Text = "<";
        this.button6.UseVisualStyleBackColor = true;
        this.button6.Click += new System.EventHandler(this.button6_Click);
        // 
        // button7
        // 
        this.button7.Location = new System.Drawing.Point(216, 160);
        this.button7.Name = "button7";
        this.button7.Size = new System.Drawing.Size(34, 23);
        this.button7.TabIndex = 5;
        this.button7.Text = ">";
        this.button7.UseVisualStyleBackColor = true;
        this.button7.Click += new System.EventHandler(this.button7_Click);
        // 
        // button8
        // 
        this.button8.Location = new System.Drawing.Point(216, 95);
        this.button8.Name = "button8";
        this.button8.Size = new System.Drawing.Size(34, 23);
        this.button8.TabIndex = 4;
        this.button8.Text = "<<";
        this.button8.UseVisualStyleBackColor = true;
        this.button8.Click += new System.EventHandler(this.button8_Click);
        // 
        // button9
        // 
        this.button9.Location = new System.Drawing.Point(216, 72);
        this.button9.Name = "button9";
        this.button9.Size = new System.Drawing.Size(34, 23);
        this.button9.TabIndex = 3;
        this.button9.Text = ">>";
        this.button9.UseVisualStyleBackColor = true;
        this.button9.Click += new System.EventHandler(this.button9_Click);
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(253, 56);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(51, 13);
        this.label8.TabIndex = 168;
        this.label8.Text = "Included:";
        // 
        // etProfileIncludedList
        // 
        this.etProfileIncludedList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etProfileIncludedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.etIncludedIdColumn,
            this.etIncludedDescriptionColumn});
        this.etProfileIncludedList.Location = new System.Drawing.Point(252, 72);
        this.etProfileIncludedList.MultiSelect = false;
        this.etProfileIncludedList.Name = "etProfileIncludedList";
        this.etProfileIncludedList.Size = new System.Drawing.Size(205, 133);
        this.etProfileIncludedList.TabIndex = 2;
        this.etProfileIncludedList.UseCompatibleStateImageBehavior = false;
        // 
        // etIncludedIdColumn
        // 
        this.etIncludedIdColumn.Text = "ID";
        this.etIncludedIdColumn.Width = 100;
        // 
        // etIncludedDescriptionColumn
        // 
        this.etIncludedDescriptionColumn.Text = "Description";
        this.etIncludedDescriptionColumn.Width = 320;
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(10, 56);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(70, 13);
        this.label9.TabIndex = 167;
        this.label9.Text = "Not included:";
        // 
        // etProfileNotIncludedList
        // 
        this.etProfileNotIncludedList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etProfileNotIncludedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.etNotIncludedIdColumn,
            this.etNotIncludedDescriptionColumn});
        this.etProfileNotIncludedList.Location = new System.Drawing.Point(9, 72);
        this.etProfileNotIncludedList.MultiSelect = false;
        this.etProfileNotIncludedList.Name = "etProfileNotIncludedList";
        this.etProfileNotIncludedList.Size = new System.Drawing.Size(205, 133);
        this.etProfileNotIncludedList.TabIndex = 1;
        this.etProfileNotIncludedList.UseCompatibleStateImageBehavior = false;
        // 
        // etNotIncludedIdColumn
        // 
        this.etNotIncludedIdColumn.Text = "ID";
        this.etNotIncludedIdColumn.Width = 100;
        // 
        // etNotIncludedDescriptionColumn
        // 
        this.etNotIncludedDescriptionColumn.Text = "Description";
        this.etNotIncludedDescriptionColumn.Width = 320;
        // 
        // etProfileShowGrid
        // 
        this.etProfileShowGrid.AutoSize = true;
        this.etProfileShowGrid.Location = new System.Drawing.Point(74, 223);
        this.etProfileShowGrid.Name = "etProfileShowGrid";
        this.etProfileShowGrid.Size = new System.Drawing.Size(73, 17);
        this.etProfileShowGrid.TabIndex = 7;
        this.etProfileShowGrid.Text = "Show grid";
        this.etProfileShowGrid.UseVisualStyleBackColor = true;
        // 
        // ftImportanceTab
        // 
        this.ftImportanceTab.Controls.Add(this.ftImportanceGroup);
        this.ftImportanceTab.Controls.Add(this.ftImportanceLogScale);
        this.ftImportanceTab.Controls.Add(this.ftImportancePieStyleLabel);
        this.ftImportanceTab.Controls.Add(this.ftImportancePieStyle);
        this.ftImportanceTab.Controls.Add(this.ftImportanceLegend);
        this.ftImportanceTab.Controls.Add(this.label4);
        this.ftImportanceTab.Controls.Add(this.ftImportanceVariable);
        this.ftImportanceTab.Controls.Add(this.ftImportanceReverse);
        this.ftImportanceTab.Controls.Add(this.ftImportancePie);
        this.ftImportanceTab.Controls.Add(this.importanceGateButton);
        this.ftImportanceTab.Controls.Add(this.label1);
        this.ftImportanceTab.Controls.Add(this.ftImportanceGateCombo);
        this.ftImportanceTab.Controls.Add(this.ftImportanceMaxValues);
        this.ftImportanceTab.Controls.Add(this.label7);
        this.ftImportanceTab.Controls.Add(this.ftImportanceShowGrid);
        this.ftImportanceTab.Location = new System.Drawing.Point(4, 22);
        this.ftImportanceTab.Name = "ftImportanceTab";
        this.ftImportanceTab.Padding = new System.Windows.Forms.Padding(3);
        this.ftImportanceTab.Size = new System.Drawing.Size(467, 273);
        this.ftImportanceTab.TabIndex = 1;
        this.ftImportanceTab.Text = "Importance";
        this.ftImportanceTab.UseVisualStyleBackColor = true;
        // 
        // ftImportanceGroup
        // 
        this.ftImportanceGroup.AutoSize = true;
        this.ftImportanceGroup.Location = new System.Drawing.Point(90, 79);
        this.ftImportanceGroup.Name = "ftImportanceGroup";
        this.ftImportanceGroup.Size = new System.Drawing.Size(110, 17);
        this.ftImportanceGroup.TabIndex = 2;
        this.ftImportanceGroup.Text = "Group importance";
        this.ftImportanceGroup.UseVisualStyleBackColor = true;
        // 
        // ftImportanceLogScale
        // 
        this.ftImportanceLogScale.AutoSize = true;
        this.ftImportanceLogScale.Location = new System.Drawing.Point(40, 188);
        this.ftImportanceLogScale.Name = "ftImportanceLogScale";
        this.ftImportanceLogScale.Size = new System.Drawing.Size(72, 17);
        this.ftImportanceLogScale.TabIndex = 6;
        this.ftImportanceLogScale.Text = "Log scale";
        this.ftImportanceLogScale.UseVisualStyleBackColor = true;
        // 
        // ftImportancePieStyleLabel
        // 
        this.ftImportancePieStyleLabel.AutoSize = true;
        this.ftImportancePieStyleLabel.Location = new System.Drawing.Point(308, 161);
        this.ftImportancePieStyleLabel.Name = "ftImportancePieStyleLabel";
        this.ftImportancePieStyleLabel.Size = new System.Drawing.Size(101, 13);
        this.ftImportancePieStyleLabel.TabIndex = 135;
        this.ftImportancePieStyleLabel.Text = "Pie chart label style:";
        // 
        // ftImportancePieStyle
        // 
        this.ftImportancePieStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftImportancePieStyle.FormattingEnabled = true;
        this.ftImportancePieStyle.Location = new System.Drawing.Point(308, 177);
        this.ftImportancePieStyle.MaxDropDownItems = 16;
        this.ftImportancePieStyle.Name = "ftImportancePieStyle";
        this.ftImportancePieStyle.Size = new System.Drawing.Size(132, 21);
        this.ftImportancePieStyle.TabIndex = 10;
        this.ftImportancePieStyle.SelectedIndexChanged += new System.EventHandler(this.ftImportancePieStyle_SelectedIndexChanged);
        // 
        // ftImportanceLegend
        // 
        this.ftImportanceLegend.AutoSize = true;
        this.ftImportanceLegend.Location = new System.Drawing.Point(199, 184);
        this.ftImportanceLegend.Name = "ftImportanceLegend";
        this.ftImportanceLegend.Size = new System.Drawing.Size(88, 17);
        this.ftImportanceLegend.TabIndex = 9;
        this.ftImportanceLegend.Text = "Show legend";
        this.ftImportanceLegend.UseVisualStyleBackColor = true;
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(274, 63);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(48, 13);
        this.label4.TabIndex = 132;
        this.label4.Text = "Variable:";
        // 
        // ftImportanceVariable
        // 
        this.ftImportanceVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftImportanceVariable.FormattingEnabled = true;
        this.ftImportanceVariable.Location = new System.Drawing.Point(274, 79);
        this.ftImportanceVariable.MaxDropDownItems = 16;
        this.ftImportanceVariable.Name = "ftImportanceVariable";
        this.ftImportanceVariable.Size = new System.Drawing.Size(132, 21);
        this.ftImportanceVariable.TabIndex = 3;
        this.ftImportanceVariable.SelectedIndexChanged += new System.EventHandler(this.ftImportanceVariable_SelectedIndexChanged);
        // 
        // ftImportanceReverse
        // 
        this.ftImportanceReverse.AutoSize = true;
        this.ftImportanceReverse.Location = new System.Drawing.Point(40, 211);
        this.ftImportanceReverse.Name = "ftImportanceReverse";
        this.ftImportanceReverse.Size = new System.Drawing.Size(93, 17);
        this.ftImportanceReverse.TabIndex = 7;
        this.ftImportanceReverse.Text = "Reverse order";
        this.ftImportanceReverse.UseVisualStyleBackColor = true;
        // 
        // ftImportancePie
        // 
        this.ftImportancePie.AutoSize = true;
        this.ftImportancePie.Location = new System.Drawing.Point(199, 161);
        this.ftImportancePie.Name = "ftImportancePie";
        this.ftImportancePie.Size = new System.Drawing.Size(68, 17);
        this.ftImportancePie.TabIndex = 8;
        this.ftImportancePie.Text = "Pie chart";
        this.ftImportancePie.UseVisualStyleBackColor = true;
        this.ftImportancePie.CheckedChanged += new System.EventHandler(this.ftImportancePie_CheckedChanged);
        // 
        // importanceGateButton
        // 
        this.importanceGateButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.importanceGateButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.importanceGateButton.FlatAppearance.BorderSize = 0;
        this.importanceGateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.importanceGateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.importanceGateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.importanceGateButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.importanceGateButton.ImageIndex = 0;
        this.importanceGateButton.ImageList = this.buttonImageList;
        this.importanceGateButton.Location = new System.Drawing.Point(409, 34);
        this.importanceGateButton.Margin = new System.Windows.Forms.Padding(0);
        this.importanceGateButton.Name = "importanceGateButton";
        this.importanceGateButton.Size = new System.Drawing.Size(22, 21);
        this.importanceGateButton.TabIndex = 1;
        this.importanceGateButton.UseVisualStyleBackColor = true;
        this.importanceGateButton.Click += new System.EventHandler(this.importanceGateButton_Click);
        // 
        // buttonImageList
        // 
        this.buttonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
        this.buttonImageList.TransparentColor = System.Drawing.Color.White;
        this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
        this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
        this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
        this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(11, 38);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(76, 13);
        this.label1.TabIndex = 98;
        this.label1.Text = "Gate:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // ftImportanceGateCombo
        // 
        this.ftImportanceGateCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.ftImportanceGateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftImportanceGateCombo.FormattingEnabled = true;
        this.ftImportanceGateCombo.Location = new System.Drawing.Point(90, 34);
        this.ftImportanceGateCombo.MaxDropDownItems = 16;
        this.ftImportanceGateCombo.Name = "ftImportanceGateCombo";
        this.ftImportanceGateCombo.Size = new System.Drawing.Size(316, 21);
        this.ftImportanceGateCombo.Sorted = true;
        this.ftImportanceGateCombo.TabIndex = 0;
        this.ftImportanceGateCombo.SelectedIndexChanged += new System.EventHandler(this.ftImportanceGateCombo_Click);
        this.ftImportanceGateCombo.Click += new System.EventHandler(this.ftImportanceGateCombo_Click);
        // 
        // ftImportanceMaxValues
        // 
        this.ftImportanceMaxValues.Location = new System.Drawing.Point(274, 115);
        this.ftImportanceMaxValues.Name = "ftImportanceMaxValues";
        this.ftImportanceMaxValues.Size = new System.Drawing.Size(85, 20);
        this.ftImportanceMaxValues.TabIndex = 4;
        // 
        // label7
        // 
        this.label7.Location = new System.Drawing.Point(80, 118);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(192, 13);
        this.label7.TabIndex = 96;
        this.label7.Text = "Maximum no. of values;";
        this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // ftImportanceShowGrid
        // 
        this.ftImportanceShowGrid.AutoSize = true;
        this.ftImportanceShowGrid.Location = new System.Drawing.Point(40, 165);
        this.ftImportanceShowGrid.Name = "ftImportanceShowGrid";
        this.ftImportanceShowGrid.Size = new System.Drawing.Size(73, 17);
        this.ftImportanceShowGrid.TabIndex = 5;
        this.ftImportanceShowGrid.Text = "Show grid";
        this.ftImportanceShowGrid.UseVisualStyleBackColor = true;
        // 
        // ftConfidenceTab
        // 
        this.ftConfidenceTab.Controls.Add(this.label3);
        this.ftConfidenceTab.Controls.Add(this.ftConfidencePlotStyle);
        this.ftConfidenceTab.Controls.Add(this.label13);
        this.ftConfidenceTab.Controls.Add(this.ftConfidenceVariable);
        this.ftConfidenceTab.Controls.Add(this.ftConfidenceShowGrid);
        this.ftConfidenceTab.Controls.Add(this.confidenceGateButton);
        this.ftConfidenceTab.Controls.Add(this.label2);
        this.ftConfidenceTab.Controls.Add(this.ftConfidenceGateCombo);
        this.ftConfidenceTab.Location = new System.Drawing.Point(4, 22);
        this.ftConfidenceTab.Name = "ftConfidenceTab";
        this.ftConfidenceTab.Size = new System.Drawing.Size(467, 273);
        this.ftConfidenceTab.TabIndex = 2;
        this.ftConfidenceTab.Text = "Confidence";
        this.ftConfidenceTab.UseVisualStyleBackColor = true;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(251, 99);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(52, 13);
        this.label3.TabIndex = 161;
        this.label3.Text = "Plot style:";
        // 
        // ftConfidencePlotStyle
        // 
        this.ftConfidencePlotStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftConfidencePlotStyle.FormattingEnabled = true;
        this.ftConfidencePlotStyle.Location = new System.Drawing.Point(251, 115);
        this.ftConfidencePlotStyle.MaxDropDownItems = 16;
        this.ftConfidencePlotStyle.Name = "ftConfidencePlotStyle";
        this.ftConfidencePlotStyle.Size = new System.Drawing.Size(132, 21);
        this.ftConfidencePlotStyle.TabIndex = 3;
        this.ftConfidencePlotStyle.SelectedIndexChanged += new System.EventHandler(this.ftConfidencePlotStyle_SelectedIndexChanged);
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new System.Drawing.Point(78, 99);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(48, 13);
        this.label13.TabIndex = 154;
        this.label13.Text = "Variable:";
        // 
        // ftConfidenceVariable
        // 
        this.ftConfidenceVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftConfidenceVariable.FormattingEnabled = true;
        this.ftConfidenceVariable.Location = new System.Drawing.Point(78, 115);
        this.ftConfidenceVariable.MaxDropDownItems = 16;
        this.ftConfidenceVariable.Name = "ftConfidenceVariable";
        this.ftConfidenceVariable.Size = new System.Drawing.Size(132, 21);
        this.ftConfidenceVariable.TabIndex = 2;
        this.ftConfidenceVariable.SelectedIndexChanged += new System.EventHandler(this.ftConfidenceVariable_SelectedIndexChanged);
        // 
        // ftConfidenceShowGrid
        // 
        this.ftConfidenceShowGrid.AutoSize = true;
        this.ftConfidenceShowGrid.Location = new System.Drawing.Point(78, 164);
        this.ftConfidenceShowGrid.Name = "ftConfidenceShowGrid";
        this.ftConfidenceShowGrid.Size = new System.Drawing.Size(73, 17);
        this.ftConfidenceShowGrid.TabIndex = 4;
        this.ftConfidenceShowGrid.Text = "Show grid";
        this.ftConfidenceShowGrid.UseVisualStyleBackColor = true;
        // 
        // confidenceGateButton
        // 
        this.confidenceGateButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.confidenceGateButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.confidenceGateButton.FlatAppearance.BorderSize = 0;
        this.confidenceGateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.confidenceGateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.confidenceGateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.confidenceGateButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.confidenceGateButton.ImageIndex = 0;
        this.confidenceGateButton.ImageList = this.buttonImageList;
        this.confidenceGateButton.Location = new System.Drawing.Point(385, 63);
        this.confidenceGateButton.Margin = new System.Windows.Forms.Padding(0);
        this.confidenceGateButton.Name = "confidenceGateButton";
        this.confidenceGateButton.Size = new System.Drawing.Size(22, 21);
        this.confidenceGateButton.TabIndex = 1;
        this.confidenceGateButton.UseVisualStyleBackColor = true;
        this.confidenceGateButton.Click += new System.EventHandler(this.confidenceGateButton_Click);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(8, 67);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(69, 13);
        this.label2.TabIndex = 101;
        this.label2.Text = "Gate:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // ftConfidenceGateCombo
        // 
        this.ftConfidenceGateCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.ftConfidenceGateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ftConfidenceGateCombo.FormattingEnabled = true;
        this.ftConfidenceGateCombo.Location = new System.Drawing.Point(79, 63);
        this.ftConfidenceGateCombo.MaxDropDownItems = 16;
        this.ftConfidenceGateCombo.Name = "ftConfidenceGateCombo";
        this.ftConfidenceGateCombo.Size = new System.Drawing.Size(303, 21);
        this.ftConfidenceGateCombo.Sorted = true;
        this.ftConfidenceGateCombo.TabIndex = 0;
        this.ftConfidenceGateCombo.SelectedIndexChanged += new System.EventHandler(this.ftConfidenceGateCombo_SelectedIndexChanged);
        // 
        // etFNTab
        // 
        this.etFNTab.Controls.Add(this.label6);
        this.etFNTab.Controls.Add(this.etFNPlotStyle);
        this.etFNTab.Controls.Add(this.label16);
        this.etFNTab.Controls.Add(this.etFNVariable);
        this.etFNTab.Controls.Add(this.etFNShowGrid);
        this.etFNTab.Controls.Add(this.label17);
        this.etFNTab.Controls.Add(this.etFNCategoryCombo);
        this.etFNTab.Location = new System.Drawing.Point(4, 22);
        this.etFNTab.Name = "etFNTab";
        this.etFNTab.Size = new System.Drawing.Size(467, 273);
        this.etFNTab.TabIndex = 3;
        this.etFNTab.Text = "F-N Curve";
        this.etFNTab.UseVisualStyleBackColor = true;
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(254, 116);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(52, 13);
        this.label6.TabIndex = 188;
        this.label6.Text = "Plot style:";
        // 
        // etFNPlotStyle
        // 
        this.etFNPlotStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etFNPlotStyle.FormattingEnabled = true;
        this.etFNPlotStyle.Location = new System.Drawing.Point(254, 132);
        this.etFNPlotStyle.MaxDropDownItems = 16;
        this.etFNPlotStyle.Name = "etFNPlotStyle";
        this.etFNPlotStyle.Size = new System.Drawing.Size(132, 21);
        this.etFNPlotStyle.TabIndex = 2;
        this.etFNPlotStyle.SelectedIndexChanged += new System.EventHandler(this.etFNPlotStyle_SelectedIndexChanged);
        // 
        // label16
        // 
        this.label16.AutoSize = true;
        this.label16.Location = new System.Drawing.Point(84, 116);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(48, 13);
        this.label16.TabIndex = 181;
        this.label16.Text = "Variable:";
        // 
        // etFNVariable
        // 
        this.etFNVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etFNVariable.FormattingEnabled = true;
        this.etFNVariable.Location = new System.Drawing.Point(84, 132);
        this.etFNVariable.MaxDropDownItems = 16;
        this.etFNVariable.Name = "etFNVariable";
        this.etFNVariable.Size = new System.Drawing.Size(132, 21);
        this.etFNVariable.TabIndex = 1;
        this.etFNVariable.SelectedIndexChanged += new System.EventHandler(this.etFNVariable_SelectedIndexChanged);
        // 
        // etFNShowGrid
        // 
        this.etFNShowGrid.AutoSize = true;
        this.etFNShowGrid.Location = new System.Drawing.Point(84, 178);
        this.etFNShowGrid.Name = "etFNShowGrid";
        this.etFNShowGrid.Size = new System.Drawing.Size(73, 17);
        this.etFNShowGrid.TabIndex = 3;
        this.etFNShowGrid.Text = "Show grid";
        this.etFNShowGrid.UseVisualStyleBackColor = true;
        // 
        // label17
        // 
        this.label17.Location = new System.Drawing.Point(3, 84);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(102, 13);
        this.label17.TabIndex = 178;
        this.label17.Text = "Risk category:";
        this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // etFNCategoryCombo
        // 
        this.etFNCategoryCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etFNCategoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etFNCategoryCombo.FormattingEnabled = true;
        this.etFNCategoryCombo.Location = new System.Drawing.Point(107, 80);
        this.etFNCategoryCombo.MaxDropDownItems = 16;
        this.etFNCategoryCombo.Name = "etFNCategoryCombo";
        this.etFNCategoryCombo.Size = new System.Drawing.Size(279, 21);
        this.etFNCategoryCombo.TabIndex = 0;
        this.etFNCategoryCombo.SelectedIndexChanged += new System.EventHandler(this.etFNCategoryCombo_SelectedIndexChanged);
        // 
        // etImportanceTab
        // 
        this.etImportanceTab.Controls.Add(this.etImportanceInitiators);
        this.etImportanceTab.Controls.Add(this.etImportanceGroup);
        this.etImportanceTab.Controls.Add(this.importanceConsequenceButton);
        this.etImportanceTab.Controls.Add(this.label24);
        this.etImportanceTab.Controls.Add(this.etImportanceConsequenceCombo);
        this.etImportanceTab.Controls.Add(this.label20);
        this.etImportanceTab.Controls.Add(this.etImportanceCategoryCombo);
        this.etImportanceTab.Controls.Add(this.etImportanceLogScale);
        this.etImportanceTab.Controls.Add(this.etImportancePieStyleLabel);
        this.etImportanceTab.Controls.Add(this.etImportancePieStyle);
        this.etImportanceTab.Controls.Add(this.etImportanceLegend);
        this.etImportanceTab.Controls.Add(this.label14);
        this.etImportanceTab.Controls.Add(this.etImportanceVariable);
        this.etImportanceTab.Controls.Add(this.etImportanceReverse);
        this.etImportanceTab.Controls.Add(this.etImportancePie);
        this.etImportanceTab.Controls.Add(this.etImportanceMaxValues);
        this.etImportanceTab.Controls.Add(this.label15);
        this.etImportanceTab.Controls.Add(this.etImportanceShowGrid);
        this.etImportanceTab.Location = new System.Drawing.Point(4, 22);
        this.etImportanceTab.Name = "etImportanceTab";
        this.etImportanceTab.Size = new System.Drawing.Size(467, 273);
        this.etImportanceTab.TabIndex = 5;
        this.etImportanceTab.Text = "Importance";
        this.etImportanceTab.UseVisualStyleBackColor = true;
        // 
        // etImportanceInitiators
        // 
        this.etImportanceInitiators.AutoSize = true;
        this.etImportanceInitiators.Location = new System.Drawing.Point(59, 129);
        this.etImportanceInitiators.Name = "etImportanceInitiators";
        this.etImportanceInitiators.Size = new System.Drawing.Size(65, 17);
        this.etImportanceInitiators.TabIndex = 4;
        this.etImportanceInitiators.Text = "Initiators";
        this.etImportanceInitiators.UseVisualStyleBackColor = true;
        // 
        // etImportanceGroup
        // 
        this.etImportanceGroup.AutoSize = true;
        this.etImportanceGroup.Location = new System.Drawing.Point(59, 106);
        this.etImportanceGroup.Name = "etImportanceGroup";
        this.etImportanceGroup.Size = new System.Drawing.Size(110, 17);
        this.etImportanceGroup.TabIndex = 3;
        this.etImportanceGroup.Text = "Group importance";
        this.etImportanceGroup.UseVisualStyleBackColor = true;
        // 
        // importanceConsequenceButton
        // 
        this.importanceConsequenceButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.importanceConsequenceButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.importanceConsequenceButton.FlatAppearance.BorderSize = 0;
        this.importanceConsequenceButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.importanceConsequenceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.importanceConsequenceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.importanceConsequenceButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.importanceConsequenceButton.ImageIndex = 0;
        this.importanceConsequenceButton.ImageList = this.buttonImageList;
        this.importanceConsequenceButton.Location = new System.Drawing.Point(421, 56);
        this.importanceConsequenceButton.Margin = new System.Windows.Forms.Padding(0);
        this.importanceConsequenceButton.Name = "importanceConsequenceButton";
        this.importanceConsequenceButton.Size = new System.Drawing.Size(22, 21);
        this.importanceConsequenceButton.TabIndex = 2;
        this.importanceConsequenceButton.UseVisualStyleBackColor = true;
        this.importanceConsequenceButton.Click += new System.EventHandler(this.importanceConsequenceButton_Click);
        // 
        // label24
        // 
        this.label24.Location = new System.Drawing.Point(20, 60);
        this.label24.Name = "label24";
        this.label24.Size = new System.Drawing.Size(93, 13);
        this.label24.TabIndex = 212;
        this.label24.Text = "Consequence:";
        this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // etImportanceConsequenceCombo
        // 
        this.etImportanceConsequenceCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etImportanceConsequenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etImportanceConsequenceCombo.FormattingEnabled = true;
        this.etImportanceConsequenceCombo.Location = new System.Drawing.Point(115, 56);
        this.etImportanceConsequenceCombo.MaxDropDownItems = 16;
        this.etImportanceConsequenceCombo.Name = "etImportanceConsequenceCombo";
        this.etImportanceConsequenceCombo.Size = new System.Drawing.Size(303, 21);
        this.etImportanceConsequenceCombo.Sorted = true;
        this.etImportanceConsequenceCombo.TabIndex = 1;
        this.etImportanceConsequenceCombo.SelectedIndexChanged += new System.EventHandler(this.etImportanceConsequenceCombo_SelectedIndexChanged);
        // 
        // label20
        // 
        this.label20.Location = new System.Drawing.Point(33, 33);
        this.label20.Name = "label20";
        this.label20.Size = new System.Drawing.Size(80, 13);
        this.label20.TabIndex = 209;
        this.label20.Text = "Risk category:";
        this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // etImportanceCategoryCombo
        // 
        this.etImportanceCategoryCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etImportanceCategoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etImportanceCategoryCombo.FormattingEnabled = true;
        this.etImportanceCategoryCombo.Location = new System.Drawing.Point(115, 29);
        this.etImportanceCategoryCombo.MaxDropDownItems = 16;
        this.etImportanceCategoryCombo.Name = "etImportanceCategoryCombo";
        this.etImportanceCategoryCombo.Size = new System.Drawing.Size(257, 21);
        this.etImportanceCategoryCombo.TabIndex = 0;
        this.etImportanceCategoryCombo.SelectedIndexChanged += new System.EventHandler(this.etImportanceCategoryCombo_SelectedIndexChanged);
        // 
        // etImportanceLogScale
        // 
        this.etImportanceLogScale.AutoSize = true;
        this.etImportanceLogScale.Location = new System.Drawing.Point(59, 193);
        this.etImportanceLogScale.Name = "etImportanceLogScale";
        this.etImportanceLogScale.Size = new System.Drawing.Size(72, 17);
        this.etImportanceLogScale.TabIndex = 9;
        this.etImportanceLogScale.Text = "Log scale";
        this.etImportanceLogScale.UseVisualStyleBackColor = true;
        // 
        // etImportancePieStyleLabel
        // 
        this.etImportancePieStyleLabel.AutoSize = true;
        this.etImportancePieStyleLabel.Location = new System.Drawing.Point(311, 193);
        this.etImportancePieStyleLabel.Name = "etImportancePieStyleLabel";
        this.etImportancePieStyleLabel.Size = new System.Drawing.Size(101, 13);
        this.etImportancePieStyleLabel.TabIndex = 206;
        this.etImportancePieStyleLabel.Text = "Pie chart label style:";
        // 
        // etImportancePieStyle
        // 
        this.etImportancePieStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etImportancePieStyle.FormattingEnabled = true;
        this.etImportancePieStyle.Location = new System.Drawing.Point(311, 209);
        this.etImportancePieStyle.MaxDropDownItems = 16;
        this.etImportancePieStyle.Name = "etImportancePieStyle";
        this.etImportancePieStyle.Size = new System.Drawing.Size(132, 21);
        this.etImportancePieStyle.TabIndex = 13;
        this.etImportancePieStyle.SelectedIndexChanged += new System.EventHandler(this.etImportancePieStyle_SelectedIndexChanged);
        // 
        // etImportanceLegend
        // 
        this.etImportanceLegend.AutoSize = true;
        this.etImportanceLegend.Location = new System.Drawing.Point(211, 216);
        this.etImportanceLegend.Name = "etImportanceLegend";
        this.etImportanceLegend.Size = new System.Drawing.Size(88, 17);
        this.etImportanceLegend.TabIndex = 12;
        this.etImportanceLegend.Text = "Show legend";
        this.etImportanceLegend.UseVisualStyleBackColor = true;
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.Location = new System.Drawing.Point(286, 90);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(48, 13);
        this.label14.TabIndex = 203;
        this.label14.Text = "Variable:";
        // 
        // etImportanceVariable
        // 
        this.etImportanceVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etImportanceVariable.FormattingEnabled = true;
        this.etImportanceVariable.Location = new System.Drawing.Point(286, 106);
        this.etImportanceVariable.MaxDropDownItems = 16;
        this.etImportanceVariable.Name = "etImportanceVariable";
        this.etImportanceVariable.Size = new System.Drawing.Size(132, 21);
        this.etImportanceVariable.TabIndex = 5;
        this.etImportanceVariable.SelectedIndexChanged += new System.EventHandler(this.etImportanceVariable_SelectedIndexChanged);
        // 
        // etImportanceReverse
        // 
        this.etImportanceReverse.AutoSize = true;
        this.etImportanceReverse.Location = new System.Drawing.Point(59, 216);
        this.etImportanceReverse.Name = "etImportanceReverse";
        this.etImportanceReverse.Size = new System.Drawing.Size(93, 17);
        this.etImportanceReverse.TabIndex = 10;
        this.etImportanceReverse.Text = "Reverse order";
        this.etImportanceReverse.UseVisualStyleBackColor = true;
        // 
        // etImportancePie
        // 
        this.etImportancePie.AutoSize = true;
        this.etImportancePie.Location = new System.Drawing.Point(211, 193);
        this.etImportancePie.Name = "etImportancePie";
        this.etImportancePie.Size = new System.Drawing.Size(68, 17);
        this.etImportancePie.TabIndex = 11;
        this.etImportancePie.Text = "Pie chart";
        this.etImportancePie.UseVisualStyleBackColor = true;
        this.etImportancePie.CheckedChanged += new System.EventHandler(this.etImportancePie_CheckedChanged);
        // 
        // etImportanceMaxValues
        // 
        this.etImportanceMaxValues.Location = new System.Drawing.Point(333, 142);
        this.etImportanceMaxValues.Name = "etImportanceMaxValues";
        this.etImportanceMaxValues.Size = new System.Drawing.Size(85, 20);
        this.etImportanceMaxValues.TabIndex = 7;
        // 
        // label15
        // 
        this.label15.Location = new System.Drawing.Point(139, 145);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(192, 13);
        this.label15.TabIndex = 6;
        this.label15.Text = "Maximum no. of values:";
        this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // etImportanceShowGrid
        // 
        this.etImportanceShowGrid.AutoSize = true;
        this.etImportanceShowGrid.Location = new System.Drawing.Point(59, 170);
        this.etImportanceShowGrid.Name = "etImportanceShowGrid";
        this.etImportanceShowGrid.Size = new System.Drawing.Size(73, 17);
        this.etImportanceShowGrid.TabIndex = 8;
        this.etImportanceShowGrid.Text = "Show grid";
        this.etImportanceShowGrid.UseVisualStyleBackColor = true;
        // 
        // etConfidenceTab
        // 
        this.etConfidenceTab.Controls.Add(this.label19);
        this.etConfidenceTab.Controls.Add(this.etConfidencePlotStyle);
        this.etConfidenceTab.Controls.Add(this.etConfidenceShowGrid);
        this.etConfidenceTab.Controls.Add(this.confidenceConsequenceButton);
        this.etConfidenceTab.Controls.Add(this.label12);
        this.etConfidenceTab.Controls.Add(this.etConfidenceConsequenceCombo);
        this.etConfidenceTab.Controls.Add(this.label18);
        this.etConfidenceTab.Controls.Add(this.etConfidenceCategoryCombo);
        this.etConfidenceTab.Location = new System.Drawing.Point(4, 22);
        this.etConfidenceTab.Name = "etConfidenceTab";
        this.etConfidenceTab.Size = new System.Drawing.Size(467, 273);
        this.etConfidenceTab.TabIndex = 6;
        this.etConfidenceTab.Text = "Confidence";
        this.etConfidenceTab.UseVisualStyleBackColor = true;
        // 
        // label19
        // 
        this.label19.AutoSize = true;
        this.label19.Location = new System.Drawing.Point(285, 125);
        this.label19.Name = "label19";
        this.label19.Size = new System.Drawing.Size(52, 13);
        this.label19.TabIndex = 222;
        this.label19.Text = "Plot style:";
        // 
        // etConfidencePlotStyle
        // 
        this.etConfidencePlotStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etConfidencePlotStyle.FormattingEnabled = true;
        this.etConfidencePlotStyle.Location = new System.Drawing.Point(285, 141);
        this.etConfidencePlotStyle.MaxDropDownItems = 16;
        this.etConfidencePlotStyle.Name = "etConfidencePlotStyle";
        this.etConfidencePlotStyle.Size = new System.Drawing.Size(132, 21);
        this.etConfidencePlotStyle.TabIndex = 4;
        this.etConfidencePlotStyle.SelectedIndexChanged += new System.EventHandler(this.etConfidencePlotStyle_SelectedIndexChanged);
        // 
        // etConfidenceShowGrid
        // 
        this.etConfidenceShowGrid.AutoSize = true;
        this.etConfidenceShowGrid.Location = new System.Drawing.Point(114, 143);
        this.etConfidenceShowGrid.Name = "etConfidenceShowGrid";
        this.etConfidenceShowGrid.Size = new System.Drawing.Size(73, 17);
        this.etConfidenceShowGrid.TabIndex = 3;
        this.etConfidenceShowGrid.Text = "Show grid";
        this.etConfidenceShowGrid.UseVisualStyleBackColor = true;
        // 
        // confidenceConsequenceButton
        // 
        this.confidenceConsequenceButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.confidenceConsequenceButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.confidenceConsequenceButton.FlatAppearance.BorderSize = 0;
        this.confidenceConsequenceButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.confidenceConsequenceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.confidenceConsequenceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.confidenceConsequenceButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.confidenceConsequenceButton.ImageIndex = 0;
        this.confidenceConsequenceButton.ImageList = this.buttonImageList;
        this.confidenceConsequenceButton.Location = new System.Drawing.Point(420, 73);
        this.confidenceConsequenceButton.Margin = new System.Windows.Forms.Padding(0);
        this.confidenceConsequenceButton.Name = "confidenceConsequenceButton";
        this.confidenceConsequenceButton.Size = new System.Drawing.Size(22, 21);
        this.confidenceConsequenceButton.TabIndex = 2;
        this.confidenceConsequenceButton.UseVisualStyleBackColor = true;
        this.confidenceConsequenceButton.Click += new System.EventHandler(this.confidenceConsequenceButton_Click);
        // 
        // label12
        // 
        this.label12.Location = new System.Drawing.Point(19, 77);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(93, 13);
        this.label12.TabIndex = 217;
        this.label12.Text = "Consequence:";
        this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // etConfidenceConsequenceCombo
        // 
        this.etConfidenceConsequenceCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etConfidenceConsequenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etConfidenceConsequenceCombo.FormattingEnabled = true;
        this.etConfidenceConsequenceCombo.Location = new System.Drawing.Point(114, 73);
        this.etConfidenceConsequenceCombo.MaxDropDownItems = 16;
        this.etConfidenceConsequenceCombo.Name = "etConfidenceConsequenceCombo";
        this.etConfidenceConsequenceCombo.Size = new System.Drawing.Size(303, 21);
        this.etConfidenceConsequenceCombo.Sorted = true;
        this.etConfidenceConsequenceCombo.TabIndex = 1;
        this.etConfidenceConsequenceCombo.SelectedIndexChanged += new System.EventHandler(this.etConfidenceConsequenceCombo_SelectedIndexChanged);
        // 
        // label18
        // 
        this.label18.Location = new System.Drawing.Point(32, 50);
        this.label18.Name = "label18";
        this.label18.Size = new System.Drawing.Size(80, 13);
        this.label18.TabIndex = 214;
        this.label18.Text = "Risk category:";
        this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // etConfidenceCategoryCombo
        // 
        this.etConfidenceCategoryCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.etConfidenceCategoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.etConfidenceCategoryCombo.FormattingEnabled = true;
        this.etConfidenceCategoryCombo.Location = new System.Drawing.Point(114, 46);
        this.etConfidenceCategoryCombo.MaxDropDownItems = 16;
        this.etConfidenceCategoryCombo.Name = "etConfidenceCategoryCombo";
        this.etConfidenceCategoryCombo.Size = new System.Drawing.Size(257, 21);
        this.etConfidenceCategoryCombo.TabIndex = 0;
        this.etConfidenceCategoryCombo.SelectedIndexChanged += new System.EventHandler(this.etConfidenceCategoryCombo_SelectedIndexChanged);
        // 
        // rbdTimeProfileTab
        // 
        this.rbdTimeProfileTab.Controls.Add(this.rbdProfileLogScale);
        this.rbdTimeProfileTab.Controls.Add(this.label25);
        this.rbdTimeProfileTab.Controls.Add(this.rbdProfilePlotStyle);
        this.rbdTimeProfileTab.Controls.Add(this.button12);
        this.rbdTimeProfileTab.Controls.Add(this.button13);
        this.rbdTimeProfileTab.Controls.Add(this.button14);
        this.rbdTimeProfileTab.Controls.Add(this.button16);
        this.rbdTimeProfileTab.Controls.Add(this.label26);
        this.rbdTimeProfileTab.Controls.Add(this.rbdProfileIncludedList);
        this.rbdTimeProfileTab.Controls.Add(this.label27);
        this.rbdTimeProfileTab.Controls.Add(this.rbdProfileNotIncludedList);
        this.rbdTimeProfileTab.Controls.Add(this.label28);
        this.rbdTimeProfileTab.Controls.Add(this.rbdProfileVariable);
        this.rbdTimeProfileTab.Controls.Add(this.rbdProfileShowGrid);
        this.rbdTimeProfileTab.Location = new System.Drawing.Point(4, 22);
        this.rbdTimeProfileTab.Name = "rbdTimeProfileTab";
        this.rbdTimeProfileTab.Size = new System.Drawing.Size(467, 273);
        this.rbdTimeProfileTab.TabIndex = 7;
        this.rbdTimeProfileTab.Text = "Time Profile";
        this.rbdTimeProfileTab.UseVisualStyleBackColor = true;
        // 
        // rbdProfileLogScale
        // 
        this.rbdProfileLogScale.AutoSize = true;
        this.rbdProfileLogScale.Location = new System.Drawing.Point(216, 219);
        this.rbdProfileLogScale.Name = "rbdProfileLogScale";
        this.rbdProfileLogScale.Size = new System.Drawing.Size(72, 17);
        this.rbdProfileLogScale.TabIndex = 8;
        this.rbdProfileLogScale.Text = "Log scale";
        this.rbdProfileLogScale.UseVisualStyleBackColor = true;
        // 
        // label25
        // 
        this.label25.AutoSize = true;
        this.label25.Location = new System.Drawing.Point(325, 190);
        this.label25.Name = "label25";
        this.label25.Size = new System.Drawing.Size(52, 13);
        this.label25.TabIndex = 195;
        this.label25.Text = "Plot style:";
        // 
        // rbdProfilePlotStyle
        // 
        this.rbdProfilePlotStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.rbdProfilePlotStyle.FormattingEnabled = true;
        this.rbdProfilePlotStyle.Location = new System.Drawing.Point(325, 206);
        this.rbdProfilePlotStyle.MaxDropDownItems = 16;
        this.rbdProfilePlotStyle.Name = "rbdProfilePlotStyle";
        this.rbdProfilePlotStyle.Size = new System.Drawing.Size(132, 21);
        this.rbdProfilePlotStyle.TabIndex = 9;
        this.rbdProfilePlotStyle.SelectedIndexChanged += new System.EventHandler(this.rbdProfilePlotStyle_SelectedIndexChanged);
        // 
        // button12
        // 
        this.button12.Location = new System.Drawing.Point(216, 150);
        this.button12.Name = "button12";
        this.button12.Size = new System.Drawing.Size(34, 23);
        this.button12.TabIndex = 5;
        this.button12.Text = "<";
        this.button12.UseVisualStyleBackColor = true;
        this.button12.Click += new System.EventHandler(this.button12_Click);
        // 
        // button13
        // 
        this.button13.Location = new System.Drawing.Point(216, 127);
        this.button13.Name = "button13";
        this.button13.Size = new System.Drawing.Size(34, 23);
        this.button13.TabIndex = 4;
        this.button13.Text = ">";
        this.button13.UseVisualStyleBackColor = true;
        this.button13.Click += new System.EventHandler(this.button13_Click);
        // 
        // button14
        // 
        this.button14.Location = new System.Drawing.Point(216, 62);
        this.button14.Name = "button14";
        this.button14.Size = new System.Drawing.Size(34, 23);
        this.button14.TabIndex = 3;
        this.button14.Text = "<<";
        this.button14.UseVisualStyleBackColor = true;
        this.button14.Click += new System.EventHandler(this.button14_Click);
        // 
        // button16
        // 
        this.button16.Location = new System.Drawing.Point(216, 39);
        this.button16.Name = "button16";
        this.button16.Size = new System.Drawing.Size(34, 23);
        this.button16.TabIndex = 2;
        this.button16.Text = ">>";
        this.button16.UseVisualStyleBackColor = true;
        this.button16.Click += new System.EventHandler(this.button16_Click);
        // 
        // label26
        // 
        this.label26.AutoSize = true;
        this.label26.Location = new System.Drawing.Point(253, 23);
        this.label26.Name = "label26";
        this.label26.Size = new System.Drawing.Size(51, 13);
        this.label26.TabIndex = 194;
        this.label26.Text = "Included:";
        // 
        // rbdProfileIncludedList
        // 
        this.rbdProfileIncludedList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.rbdProfileIncludedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.rbdIncludedIdColumn,
            this.rbdIncludedDescriptionColumn});
        this.rbdProfileIncludedList.Location = new System.Drawing.Point(252, 39);
        this.rbdProfileIncludedList.MultiSelect = false;
        this.rbdProfileIncludedList.Name = "rbdProfileIncludedList";
        this.rbdProfileIncludedList.Size = new System.Drawing.Size(205, 133);
        this.rbdProfileIncludedList.TabIndex = 1;
        this.rbdProfileIncludedList.UseCompatibleStateImageBehavior = false;
        // 
        // rbdIncludedIdColumn
        // 
        this.rbdIncludedIdColumn.Text = "ID";
        this.rbdIncludedIdColumn.Width = 100;
        // 
        // rbdIncludedDescriptionColumn
        // 
        this.rbdIncludedDescriptionColumn.Text = "Description";
        this.rbdIncludedDescriptionColumn.Width = 320;
        // 
        // label27
        // 
        this.label27.AutoSize = true;
        this.label27.Location = new System.Drawing.Point(10, 23);
        this.label27.Name = "label27";
        this.label27.Size = new System.Drawing.Size(70, 13);
        this.label27.TabIndex = 193;
        this.label27.Text = "Not included:";
        // 
        // rbdProfileNotIncludedList
        // 
        this.rbdProfileNotIncludedList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.rbdProfileNotIncludedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.rbdNotIncludedIdColumn,
            this.rbdNotIncludedDescriptionColumn});
        this.rbdProfileNotIncludedList.Location = new System.Drawing.Point(9, 39);
        this.rbdProfileNotIncludedList.MultiSelect = false;
        this.rbdProfileNotIncludedList.Name = "rbdProfileNotIncludedList";
        this.rbdProfileNotIncludedList.Size = new System.Drawing.Size(205, 133);
        this.rbdProfileNotIncludedList.TabIndex = 0;
        this.rbdProfileNotIncludedList.UseCompatibleStateImageBehavior = false;
        // 
        // rbdNotIncludedIdColumn
        // 
        this.rbdNotIncludedIdColumn.Text = "ID";
        this.rbdNotIncludedIdColumn.Width = 100;
        // 
        // rbdNotIncludedDescriptionColumn
        // 
        this.rbdNotIncludedDescriptionColumn.Text = "Description";
        this.rbdNotIncludedDescriptionColumn.Width = 320;
        // 
        // label28
        // 
        this.label28.AutoSize = true;
        this.label28.Location = new System.Drawing.Point(12, 190);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(48, 13);
        this.label28.TabIndex = 192;
        this.label28.Text = "Variable:";
        // 
        // rbdProfileVariable
        // 
        this.rbdProfileVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.rbdProfileVariable.FormattingEnabled = true;
        this.rbdProfileVariable.Location = new System.Drawing.Point(12, 206);
        this.rbdProfileVariable.MaxDropDownItems = 16;
        this.rbdProfileVariable.Name = "rbdProfileVariable";
        this.rbdProfileVariable.Size = new System.Drawing.Size(132, 21);
        this.rbdProfileVariable.TabIndex = 6;
        this.rbdProfileVariable.SelectedIndexChanged += new System.EventHandler(this.rbdProfileVariable_SelectedIndexChanged);
        // 
        // rbdProfileShowGrid
        // 
        this.rbdProfileShowGrid.AutoSize = true;
        this.rbdProfileShowGrid.Location = new System.Drawing.Point(216, 196);
        this.rbdProfileShowGrid.Name = "rbdProfileShowGrid";
        this.rbdProfileShowGrid.Size = new System.Drawing.Size(73, 17);
        this.rbdProfileShowGrid.TabIndex = 7;
        this.rbdProfileShowGrid.Text = "Show grid";
        this.rbdProfileShowGrid.UseVisualStyleBackColor = true;
        // 
        // rbdImportanceTab
        // 
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceLogScale);
        this.rbdImportanceTab.Controls.Add(this.rbdImportancePieStyleLabel);
        this.rbdImportanceTab.Controls.Add(this.rbdImportancePieStyle);
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceLegend);
        this.rbdImportanceTab.Controls.Add(this.label30);
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceVariable);
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceReverse);
        this.rbdImportanceTab.Controls.Add(this.rbdImportancePie);
        this.rbdImportanceTab.Controls.Add(this.importanceBlockButton);
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceSystemComboLabel);
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceBlockCombo);
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceMaxValues);
        this.rbdImportanceTab.Controls.Add(this.label32);
        this.rbdImportanceTab.Controls.Add(this.rbdImportanceShowGrid);
        this.rbdImportanceTab.Location = new System.Drawing.Point(4, 22);
        this.rbdImportanceTab.Name = "rbdImportanceTab";
        this.rbdImportanceTab.Size = new System.Drawing.Size(467, 273);
        this.rbdImportanceTab.TabIndex = 8;
        this.rbdImportanceTab.Text = "Importance";
        this.rbdImportanceTab.UseVisualStyleBackColor = true;
        // 
        // rbdImportanceLogScale
        // 
        this.rbdImportanceLogScale.AutoSize = true;
        this.rbdImportanceLogScale.Location = new System.Drawing.Point(29, 173);
        this.rbdImportanceLogScale.Name = "rbdImportanceLogScale";
        this.rbdImportanceLogScale.Size = new System.Drawing.Size(72, 17);
        this.rbdImportanceLogScale.TabIndex = 6;
        this.rbdImportanceLogScale.Text = "Log scale";
        this.rbdImportanceLogScale.UseVisualStyleBackColor = true;
        // 
        // rbdImportancePieStyleLabel
        // 
        this.rbdImportancePieStyleLabel.AutoSize = true;
        this.rbdImportancePieStyleLabel.Location = new System.Drawing.Point(320, 150);
        this.rbdImportancePieStyleLabel.Name = "rbdImportancePieStyleLabel";
        this.rbdImportancePieStyleLabel.Size = new System.Drawing.Size(101, 13);
        this.rbdImportancePieStyleLabel.TabIndex = 210;
        this.rbdImportancePieStyleLabel.Text = "Pie chart label style:";
        // 
        // rbdImportancePieStyle
        // 
        this.rbdImportancePieStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.rbdImportancePieStyle.FormattingEnabled = true;
        this.rbdImportancePieStyle.Location = new System.Drawing.Point(320, 166);
        this.rbdImportancePieStyle.MaxDropDownItems = 16;
        this.rbdImportancePieStyle.Name = "rbdImportancePieStyle";
        this.rbdImportancePieStyle.Size = new System.Drawing.Size(132, 21);
        this.rbdImportancePieStyle.TabIndex = 10;
        this.rbdImportancePieStyle.SelectedIndexChanged += new System.EventHandler(this.rbdImportancePieStyle_SelectedIndexChanged);
        // 
        // rbdImportanceLegend
        // 
        this.rbdImportanceLegend.AutoSize = true;
        this.rbdImportanceLegend.Location = new System.Drawing.Point(208, 173);
        this.rbdImportanceLegend.Name = "rbdImportanceLegend";
        this.rbdImportanceLegend.Size = new System.Drawing.Size(88, 17);
        this.rbdImportanceLegend.TabIndex = 9;
        this.rbdImportanceLegend.Text = "Show legend";
        this.rbdImportanceLegend.UseVisualStyleBackColor = true;
        // 
        // label30
        // 
        this.label30.AutoSize = true;
        this.label30.Location = new System.Drawing.Point(80, 78);
        this.label30.Name = "label30";
        this.label30.Size = new System.Drawing.Size(48, 13);
        this.label30.TabIndex = 207;
        this.label30.Text = "Variable:";
        // 
        // rbdImportanceVariable
        // 
        this.rbdImportanceVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.rbdImportanceVariable.FormattingEnabled = true;
        this.rbdImportanceVariable.Location = new System.Drawing.Point(80, 94);
        this.rbdImportanceVariable.MaxDropDownItems = 16;
        this.rbdImportanceVariable.Name = "rbdImportanceVariable";
        this.rbdImportanceVariable.Size = new System.Drawing.Size(132, 21);
        this.rbdImportanceVariable.TabIndex = 2;
        this.rbdImportanceVariable.SelectedIndexChanged += new System.EventHandler(this.rbdImportanceVariable_SelectedIndexChanged);
        // 
        // rbdImportanceReverse
        // 
        this.rbdImportanceReverse.AutoSize = true;
        this.rbdImportanceReverse.Location = new System.Drawing.Point(29, 196);
        this.rbdImportanceReverse.Name = "rbdImportanceReverse";
        this.rbdImportanceReverse.Size = new System.Drawing.Size(93, 17);
        this.rbdImportanceReverse.TabIndex = 7;
        this.rbdImportanceReverse.Text = "Reverse order";
        this.rbdImportanceReverse.UseVisualStyleBackColor = true;
        // 
        // rbdImportancePie
        // 
        this.rbdImportancePie.AutoSize = true;
        this.rbdImportancePie.Location = new System.Drawing.Point(208, 150);
        this.rbdImportancePie.Name = "rbdImportancePie";
        this.rbdImportancePie.Size = new System.Drawing.Size(68, 17);
        this.rbdImportancePie.TabIndex = 8;
        this.rbdImportancePie.Text = "Pie chart";
        this.rbdImportancePie.UseVisualStyleBackColor = true;
        this.rbdImportancePie.CheckedChanged += new System.EventHandler(this.rbdImportancePie_CheckedChanged);
        // 
        // importanceBlockButton
        // 
        this.importanceBlockButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.importanceBlockButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.importanceBlockButton.FlatAppearance.BorderSize = 0;
        this.importanceBlockButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.importanceBlockButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.importanceBlockButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.importanceBlockButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.importanceBlockButton.ImageIndex = 0;
        this.importanceBlockButton.ImageList = this.buttonImageList;
        this.importanceBlockButton.Location = new System.Drawing.Point(400, 46);
        this.importanceBlockButton.Margin = new System.Windows.Forms.Padding(0);
        this.importanceBlockButton.Name = "importanceBlockButton";
        this.importanceBlockButton.Size = new System.Drawing.Size(22, 21);
        this.importanceBlockButton.TabIndex = 1;
        this.importanceBlockButton.UseVisualStyleBackColor = true;
        this.importanceBlockButton.Click += new System.EventHandler(this.importanceBlockButton_Click);
        // 
        // rbdImportanceSystemComboLabel
        // 
        this.rbdImportanceSystemComboLabel.Location = new System.Drawing.Point(6, 50);
        this.rbdImportanceSystemComboLabel.Name = "rbdImportanceSystemComboLabel";
        this.rbdImportanceSystemComboLabel.Size = new System.Drawing.Size(72, 13);
        this.rbdImportanceSystemComboLabel.TabIndex = 206;
        this.rbdImportanceSystemComboLabel.Text = "Block:";
        this.rbdImportanceSystemComboLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // rbdImportanceBlockCombo
        // 
        this.rbdImportanceBlockCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.rbdImportanceBlockCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.rbdImportanceBlockCombo.FormattingEnabled = true;
        this.rbdImportanceBlockCombo.Location = new System.Drawing.Point(80, 46);
        this.rbdImportanceBlockCombo.MaxDropDownItems = 16;
        this.rbdImportanceBlockCombo.Name = "rbdImportanceBlockCombo";
        this.rbdImportanceBlockCombo.Size = new System.Drawing.Size(317, 21);
        this.rbdImportanceBlockCombo.Sorted = true;
        this.rbdImportanceBlockCombo.TabIndex = 0;
        this.rbdImportanceBlockCombo.SelectedIndexChanged += new System.EventHandler(this.rbdImportanceBlockCombo_SelectedIndexChanged);
        // 
        // rbdImportanceMaxValues
        // 
        this.rbdImportanceMaxValues.Location = new System.Drawing.Point(356, 94);
        this.rbdImportanceMaxValues.Name = "rbdImportanceMaxValues";
        this.rbdImportanceMaxValues.Size = new System.Drawing.Size(85, 20);
        this.rbdImportanceMaxValues.TabIndex = 4;
        // 
        // label32
        // 
        this.label32.Location = new System.Drawing.Point(226, 97);
        this.label32.Name = "label32";
        this.label32.Size = new System.Drawing.Size(128, 13);
        this.label32.TabIndex = 3;
        this.label32.Text = "Maximum no. of values;";
        this.label32.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // rbdImportanceShowGrid
        // 
        this.rbdImportanceShowGrid.AutoSize = true;
        this.rbdImportanceShowGrid.Location = new System.Drawing.Point(29, 150);
        this.rbdImportanceShowGrid.Name = "rbdImportanceShowGrid";
        this.rbdImportanceShowGrid.Size = new System.Drawing.Size(73, 17);
        this.rbdImportanceShowGrid.TabIndex = 5;
        this.rbdImportanceShowGrid.Text = "Show grid";
        this.rbdImportanceShowGrid.UseVisualStyleBackColor = true;
        // 
        // cancel
        // 
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(401, 314);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 23;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(320, 314);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 22;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // toolTip
        // 
        this.toolTip.ShowAlways = true;
        // 
        // RBDFTETPlotForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(485, 344);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.tabControl);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RBDFTETPlotForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Plot Options";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RBDFTETPlotForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.RBDFTETPlotForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RBDFTETPlotForm_HelpRequested);
        this.tabControl.ResumeLayout(false);
        this.ftTimeProfileTab.ResumeLayout(false);
        this.ftTimeProfileTab.PerformLayout();
        this.etTimeProfileTab.ResumeLayout(false);
        this.etTimeProfileTab.PerformLayout();
        this.ftImportanceTab.ResumeLayout(false);
        this.ftImportanceTab.PerformLayout();
        this.ftConfidenceTab.ResumeLayout(false);
        this.ftConfidenceTab.PerformLayout();
        this.etFNTab.ResumeLayout(false);
        this.etFNTab.PerformLayout();
        this.etImportanceTab.ResumeLayout(false);
        this.etImportanceTab.PerformLayout();
        this.etConfidenceTab.ResumeLayout(false);
        this.etConfidenceTab.PerformLayout();
        this.rbdTimeProfileTab.ResumeLayout(false);
        this.rbdTimeProfileTab.PerformLayout();
        this.rbdImportanceTab.ResumeLayout(false);
        this.rbdImportanceTab.PerformLayout();
        this.ResumeLayout(false);

    }
    /// <summary>
    /// Holds the plot options this dialog reads and writes. The gates, consequences and blocks in
    /// the lists come instead from StartupManager.GetCurrentProject(), fetched again on each use.
    /// </summary>
    FaultTreeModel model;
    /// <summary>
    /// Read only by the Load handler, so a change after the form has loaded has no effect.
    /// </summary>
    public PlotTab InitialTab;

    /// <summary>
    /// Keeps the model and the requested page. Filling the controls waits for Load, which is when
    /// the active module is consulted and pages are removed.
    /// </summary>
    public RBDFTETPlotForm(FaultTreeModel model, PlotTab initialTab)
    {
        // Must come first, because the language call and every later use of a control need the
        // controls to exist.
        this.InitializeComponent();
        // Runs after InitializeComponent so the controls it translates already exist.
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.model = model;
        this.InitialTab = initialTab;
    }

    private void RBDFTETPlotForm_Load(object sender, EventArgs e)
    {
        // Section 0 also removes the other modules' pages, so the selection below works on the
        // reduced tab control.
        this.RefreshView(0);
        // Maps the enum member to its page field one branch at a time. Each branch sets
        // SelectedTab only and does not check whether that page is still in the control.
        if (this.InitialTab == PlotTab.FtTimeProfile)
        {
            this.tabControl.SelectedTab = this.ftTimeProfileTab;
        }
        else if (this.InitialTab == PlotTab.FtImportance)
        {
            this.tabControl.SelectedTab = this.ftImportanceTab;
        }
        else if (this.InitialTab == PlotTab.FtConfidence)
        {
            this.tabControl.SelectedTab = this.ftConfidenceTab;
        }
        else if (this.InitialTab == PlotTab.FnCurve)
        {
            this.tabControl.SelectedTab = this.etFNTab;
        }
        else if (this.InitialTab == PlotTab.EtTimeProfile)
        {
            this.tabControl.SelectedTab = this.etTimeProfileTab;
        }
        else if (this.InitialTab == PlotTab.EtImportance)
        {
            this.tabControl.SelectedTab = this.etImportanceTab;
        }
        else if (this.InitialTab == PlotTab.EtConfidence)
        {
            this.tabControl.SelectedTab = this.etConfidenceTab;
        }
        else if (this.InitialTab == PlotTab.RbdTimeProfile)
        {
            this.tabControl.SelectedTab = this.rbdTimeProfileTab;
        }
        else if (this.InitialTab == PlotTab.RbdImportance)
        {
            this.tabControl.SelectedTab = this.rbdImportanceTab;
        }
        else
        {
            // Reached only for a value outside the nine named members.
            this.tabControl.SelectedTab = this.ftTimeProfileTab;
        }
        // Mono leaves the page hidden when it already held the selected index after the removals.
        this.tabControl.SelectedTab.Show();
    }

    /// <summary>
    /// Set for the whole of RefreshView. The guarded handlers return early while it is set, so
    /// selections and checks that RefreshView makes itself are not written back to the model.
    /// </summary>
    bool isUpdating = false;

    /// <summary>
    /// Refills the controls from the model and the project. Section 0 runs every group plus the
    /// one-time title and tab setup. Any other value runs only the block whose number matches, and
    /// a number no block tests only sets and clears isUpdating. No try/finally surrounds the body,
    /// so an exception would leave isUpdating set.
    /// </summary>
    private void RefreshView(int section)
    {
        isUpdating = true;
        // The project is read fresh here, so lists reflect the current gate, consequence and block
        // state rather than what the model was built from.
        FaultTreeModel project = StartupManager.GetCurrentProject();
        // Runs only on the Load call. Running it again would repeat the page removals.
        if (section == 0x0)
        {
            // The title changes only for the fault tree and event tree modules, and for any other
            // module the form keeps its current text.
            if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
            {
                this.Text = Translator.Translate("Fault Tree Plot Options");
            }
            else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
            {
                this.Text = Translator.Translate("Event Tree Plot Options");
            }
            // Each of these three tests is separate, so under a module outside the three named
            // kinds every page is removed.
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree)
            {
                this.tabControl.TabPages.Remove(this.ftTimeProfileTab);
                this.tabControl.TabPages.Remove(this.ftImportanceTab);
                this.tabControl.TabPages.Remove(this.ftConfidenceTab);
            }
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree)
            {
                this.tabControl.TabPages.Remove(this.etTimeProfileTab);
                this.tabControl.TabPages.Remove(this.etImportanceTab);
                this.tabControl.TabPages.Remove(this.etFNTab);
                this.tabControl.TabPages.Remove(this.etConfidenceTab);
            }
            if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD)
            {
                this.tabControl.TabPages.Remove(this.rbdTimeProfileTab);
                this.tabControl.TabPages.Remove(this.rbdImportanceTab);
            }
        }
        // Section 20 copies the fault tree importance check boxes and the max-value text from the
        // model. okButton_Click writes them back, apart from OptionSix, which
        // ftImportancePie_CheckedChanged writes at once.
        if (((section == 0x0) || (section == 20)))
        {
            this.ftImportanceShowGrid.Checked = this.model.OptionThree;
            this.ftImportanceLogScale.Checked = this.model.OptionFour;
            this.ftImportanceGroup.Checked = this.model.OptionFive;
            this.ftImportancePie.Checked = this.model.OptionSix;
            this.ftImportanceLegend.Checked = this.model.OptionTen;
            this.ftImportanceReverse.Checked = this.model.OptionSeven;
            // Formats the integer for the text box. ValueConverter.ParseInt turns it back into an
            // integer in okButton_Click.
            this.ftImportanceMaxValues.Text = ValueConverter.FormatInteger(this.model.OptionEight);
        }
        // The enable state depends on model.OptionSix and not on the check box, which is why the
        // pie handler stores the value before it asks for this section.
        if (((section == 0x0) || (section == 21)))
        {
            if (this.model.OptionSix)
            {
                this.ftImportancePieStyle.Enabled = true;
                this.ftImportancePieStyleLabel.Enabled = true;
                this.ftImportanceLegend.Enabled = true;
            }
            else
            {
                this.ftImportancePieStyle.Enabled = false;
                this.ftImportancePieStyleLabel.Enabled = false;
                this.ftImportanceLegend.Enabled = false;
            }
        }
        // Rebuilds the gate list and reselects the stored gate by name, because the combo is
        // sorted and positions do not match gate indexes.
        if (((section == 0x0) || (section == 22)))
        {
            this.ftImportanceGateCombo.BeginUpdate();
            this.ftImportanceGateCombo.Items.Clear();
            // The not-set label is sorted in among the gate names, so it is found later by text
            // and not assumed to be at position 0.
            this.ftImportanceGateCombo.Items.Add(ValueConverter.GetNotSetLabel());
            for (int num = 0x0; num < project.GateCount(); num++)
            {
                LogicGate gate = project.GetGate(num);
                // Only repairable gates are offered, but OptionNine may still point at a gate that
                // fails this test.
                if (gate.IsRepairable)
                {
                    this.ftImportanceGateCombo.Items.Add(gate.Name);
                }
            }
            int index = -0x1;
            // A value of -1 in OptionNine means no gate is chosen, and the not-set label is
            // selected to show it.
            if (this.model.OptionNine == -0x1)
            {
                index = this.ftImportanceGateCombo.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                // If the stored gate is not repairable, its name is not in the list,
                // FindStringExact returns -1, and the combo ends up with nothing selected.
                LogicGate selectedGate = project.GetGate(this.model.OptionNine);
                index = this.ftImportanceGateCombo.FindStringExact(selectedGate.Name);
            }
            // This assignment raises SelectedIndexChanged, and ftImportanceGateCombo_Click has no
            // isUpdating guard, so it runs here and stores FindGateIndex of the selected text back
            // into OptionNine.
            this.ftImportanceGateCombo.SelectedIndex = index;
            this.ftImportanceGateCombo.EndUpdate();
        }
        if (((section == 0x0) || (section == 23)))
        {
            // Items are added in enum order from 0, so an item's position equals the
            // ImportanceMeasure value. The stored measure, cast to int, is therefore the index to
            // select, and its handler casts the index back. An index at or past the item count
            // would make the SelectedIndex assignment throw.
            this.ftImportanceVariable.BeginUpdate();
            this.ftImportanceVariable.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetImportanceMeasureCount(); num++)
            {
                this.ftImportanceVariable.Items.Add(ChartPlotter.GetImportanceMeasureName(((ChartPlotter.ImportanceMeasure)(num))));
            }
            this.ftImportanceVariable.SelectedIndex = ((int)(this.model.FtImportanceMeasure));
            this.ftImportanceVariable.EndUpdate();
        }
        if (((section == 0x0) || (section == 24)))
        {
            // Label placements use the same position-equals-value scheme, so LabelPosition value 2
            // selects the third item.
            this.ftImportancePieStyle.BeginUpdate();
            this.ftImportancePieStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetLabelPlacementCount(); num++)
            {
                this.ftImportancePieStyle.Items.Add(ChartPlotter.GetLabelPlacementName(((ChartPlotter.LabelPosition)(num))));
            }
            this.ftImportancePieStyle.SelectedIndex = ((int)(this.model.FtImportanceLabelPosition));
            this.ftImportancePieStyle.EndUpdate();
        }
        // Section 26 copies the fault tree time profile grid and log-scale flags, which are
        // written back only on OK.
        if (((section == 0x0) || (section == 26)))
        {
            this.ftProfileShowGrid.Checked = this.model.OptionOne;
            this.ftProfileLogScale.Checked = this.model.OptionTwo;
        }
        // The same GetChartTypeCount2 list fills every plot style combo on every page, and each
        // page stores its own PlotKind in the model.
        if (((section == 0x0) || (section == 28)))
        {
            this.ftProfilePlotStyle.BeginUpdate();
            this.ftProfilePlotStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetChartTypeCount2(); num++)
            {
                this.ftProfilePlotStyle.Items.Add(ChartPlotter.GetChartTypeName(((ChartPlotter.PlotKind)(num))));
            }
            this.ftProfilePlotStyle.SelectedIndex = ((int)(this.model.FtProfilePlotKind));
            this.ftProfilePlotStyle.EndUpdate();
        }
        // The measure list is built in MeasureType order, so FtProfileMeasure, cast to int, is the
        // index to select.
        if (((section == 0x0) || (section == 29)))
        {
            this.ftProfileVariable.BeginUpdate();
            this.ftProfileVariable.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetMeasureTypeCount(); num++)
            {
                this.ftProfileVariable.Items.Add(ChartPlotter.GetMeasureName(((ChartPlotter.MeasureType)(num))));
            }
            this.ftProfileVariable.SelectedIndex = ((int)(this.model.FtProfileMeasure));
            this.ftProfileVariable.EndUpdate();
        }
        // View, FullRowSelect and HideSelection are set again on each refill. Details view is what
        // shows the Description sub-item column added below.
        if (((section == 0x0) || (section == 30)))
        {
            this.ftProfileNotIncludedList.BeginUpdate();
            this.ftProfileNotIncludedList.Items.Clear();
            this.ftProfileNotIncludedList.View = View.Details;
            this.ftProfileNotIncludedList.FullRowSelect = true;
            this.ftProfileNotIncludedList.HideSelection = false;
            for (int num = 0x0; num < project.GateCount(); num++)
            {
                LogicGate gate = project.GetGate(num);
                // A repairable gate appears in exactly one of the two lists, depending on
                // IsLocked. Gates that are not repairable appear in neither list.
                if (gate.IsRepairable && !gate.IsLocked)
                {
                    ListViewItem item = this.ftProfileNotIncludedList.Items.Add(gate.Name);
                    item.SubItems.Add(gate.Description);
                    // The slot records num, the gate's position in the project's gate list, and
                    // button3 and button4 hand it back to project.GetGate.
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, num, -0x1, -0x1);
                    item.Tag = slot;
                }
            }
            this.ftProfileNotIncludedList.EndUpdate();
        }
        // This is the mirror of section 30, and the two are always refreshed together by the list
        // buttons, so a gate never shows on both sides.
        if (((section == 0x0) || (section == 31)))
        {
            this.ftProfileIncludedList.BeginUpdate();
            this.ftProfileIncludedList.Items.Clear();
            this.ftProfileIncludedList.View = View.Details;
            this.ftProfileIncludedList.FullRowSelect = true;
            this.ftProfileIncludedList.HideSelection = false;
            for (int num = 0x0; num < project.GateCount(); num++)
            {
                LogicGate gate = project.GetGate(num);
                if (gate.IsRepairable && gate.IsLocked)
                {
                    ListViewItem item = this.ftProfileIncludedList.Items.Add(gate.Name);
                    item.SubItems.Add(gate.Description);
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, num, -0x1, -0x1);
                    item.Tag = slot;
                }
            }
            this.ftProfileIncludedList.EndUpdate();
        }
        // Section 36 covers only the fault tree confidence grid flag, which is written back on OK.
        if (((section == 0x0) || (section == 36)))
        {
            this.ftConfidenceShowGrid.Checked = this.model.OptionEleven;
        }
        // This uses the same chart-type list as the other plot style combos, with the selection
        // taken from FtConfidencePlotKind.
        if (((section == 0x0) || (section == 38)))
        {
            this.ftConfidencePlotStyle.BeginUpdate();
            this.ftConfidencePlotStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetChartTypeCount2(); num++)
            {
                this.ftConfidencePlotStyle.Items.Add(ChartPlotter.GetChartTypeName(((ChartPlotter.PlotKind)(num))));
            }
            this.ftConfidencePlotStyle.SelectedIndex = ((int)(this.model.FtConfidencePlotKind));
            this.ftConfidencePlotStyle.EndUpdate();
        }
        // Items are added in ZendelorMeasureType order, so the stored value, cast to int, is the
        // item index.
        if (((section == 0x0) || (section == 39)))
        {
            this.ftConfidenceVariable.BeginUpdate();
            this.ftConfidenceVariable.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetZendelorMeasureCount(); num++)
            {
                this.ftConfidenceVariable.Items.Add(ChartPlotter.GetZendelorMeasureName(((ChartPlotter.ZendelorMeasureType)(num))));
            }
            this.ftConfidenceVariable.SelectedIndex = ((int)(this.model.ZendelorMeasureType));
            this.ftConfidenceVariable.EndUpdate();
        }
        // Built like section 22, but it tracks OptionTwelve. Its SelectedIndex assignment triggers
        // ftConfidenceGateCombo_SelectedIndexChanged, which has no guard and writes OptionTwelve
        // back from the selected name.
        if (((section == 0x0) || (section == 40)))
        {
            this.ftConfidenceGateCombo.BeginUpdate();
            this.ftConfidenceGateCombo.Items.Clear();
            this.ftConfidenceGateCombo.Items.Add(ValueConverter.GetNotSetLabel());
            for (int num = 0x0; num < project.GateCount(); num++)
            {
                LogicGate gate = project.GetGate(num);
                if (gate.IsRepairable)
                {
                    this.ftConfidenceGateCombo.Items.Add(gate.Name);
                }
            }
            int index = -0x1;
            if (this.model.OptionTwelve == -0x1)
            {
                index = this.ftConfidenceGateCombo.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                LogicGate selectedGate = project.GetGate(this.model.OptionTwelve);
                index = this.ftConfidenceGateCombo.FindStringExact(selectedGate.Name);
            }
            this.ftConfidenceGateCombo.SelectedIndex = index;
            this.ftConfidenceGateCombo.EndUpdate();
        }
        // Section 46 covers only the F-N curve grid flag.
        if (((section == 0x0) || (section == 46)))
        {
            this.etFNShowGrid.Checked = this.model.OptionThirteen;
        }
        // Selects the stored EtFnPlotKind from the shared chart-type list.
        if (((section == 0x0) || (section == 48)))
        {
            this.etFNPlotStyle.BeginUpdate();
            this.etFNPlotStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetChartTypeCount2(); num++)
            {
                this.etFNPlotStyle.Items.Add(ChartPlotter.GetChartTypeName(((ChartPlotter.PlotKind)(num))));
            }
            this.etFNPlotStyle.SelectedIndex = ((int)(this.model.EtFnPlotKind));
            this.etFNPlotStyle.EndUpdate();
        }
        // Items are added in ChoiceSet190 order, so the model's ChoiceSet190 value, cast to int,
        // is the item index.
        if (((section == 0x0) || (section == 49)))
        {
            this.etFNVariable.BeginUpdate();
            this.etFNVariable.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetFrequencyMeasureCount(); num++)
            {
                this.etFNVariable.Items.Add(ChartPlotter.GetFrequencyMeasureName(((ChartPlotter.ChoiceSet190)(num))));
            }
            this.etFNVariable.SelectedIndex = ((int)(this.model.ChoiceSet190));
            this.etFNVariable.EndUpdate();
        }
        // The category names come from the model's Names, the first
        // StartupManager.DefaultPrecision entries. OptionFourteen must be -1 or below that count,
        // or the SelectedIndex assignment throws.
        if (((section == 0x0) || (section == 50)))
        {
            this.etFNCategoryCombo.BeginUpdate();
            this.etFNCategoryCombo.Items.Clear();
            for (int num = 0x0; num < StartupManager.DefaultPrecision; num++)
            {
                this.etFNCategoryCombo.Items.Add(this.model.Names[num]);
            }
            this.etFNCategoryCombo.SelectedIndex = this.model.OptionFourteen;
            this.etFNCategoryCombo.EndUpdate();
        }
        // Section 56 copies the event tree time profile grid and log-scale flags, which
        // okButton_Click writes back.
        if (((section == 0x0) || (section == 56)))
        {
            this.etProfileShowGrid.Checked = this.model.OptionFifteen;
            this.etProfileLogScale.Checked = this.model.OptionSixteen;
        }
        // Selects the stored EtProfilePlotKind from the shared chart-type list.
        if (((section == 0x0) || (section == 58)))
        {
            this.etProfilePlotStyle.BeginUpdate();
            this.etProfilePlotStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetChartTypeCount2(); num++)
            {
                this.etProfilePlotStyle.Items.Add(ChartPlotter.GetChartTypeName(((ChartPlotter.PlotKind)(num))));
            }
            this.etProfilePlotStyle.SelectedIndex = ((int)(this.model.EtProfilePlotKind));
            this.etProfilePlotStyle.EndUpdate();
        }
        // Built like section 50 from model.Names, with the selection taken from OptionSeventeen.
        if (((section == 0x0) || (section == 59)))
        {
            this.etProfileCategoryCombo.BeginUpdate();
            this.etProfileCategoryCombo.Items.Clear();
            for (int num = 0x0; num < StartupManager.DefaultPrecision; num++)
            {
                this.etProfileCategoryCombo.Items.Add(this.model.Names[num]);
            }
            this.etProfileCategoryCombo.SelectedIndex = this.model.OptionSeventeen;
            this.etProfileCategoryCombo.EndUpdate();
        }
        // Visible consequences go on the left. Hidden ones appear on the right in section 61, so
        // IsHidden here marks a consequence as included in the profile.
        if (((section == 0x0) || (section == 60)))
        {
            this.etProfileNotIncludedList.BeginUpdate();
            this.etProfileNotIncludedList.Items.Clear();
            this.etProfileNotIncludedList.View = View.Details;
            this.etProfileNotIncludedList.FullRowSelect = true;
            this.etProfileNotIncludedList.HideSelection = false;
            for (int num = 0x0; num < project.ConsequenceCount(); num++)
            {
                ItemSettings consequence = project.GetConsequence(num);
                if (!consequence.IsHidden)
                {
                    ListViewItem item = this.etProfileNotIncludedList.Items.Add(consequence.Name);
                    item.SubItems.Add(consequence.Title);
                    // The consequence index is stored under ObjectType.GATE, and button7 tests for
                    // that same kind before it reads slot.Index.
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, num, -0x1, -0x1);
                    item.Tag = slot;
                }
            }
            this.etProfileNotIncludedList.EndUpdate();
        }
        // The right-hand list holds the consequences with IsHidden set, each tagged the same way
        // as in section 60.
        if (((section == 0x0) || (section == 61)))
        {
            this.etProfileIncludedList.BeginUpdate();
            this.etProfileIncludedList.Items.Clear();
            this.etProfileIncludedList.View = View.Details;
            this.etProfileIncludedList.FullRowSelect = true;
            this.etProfileIncludedList.HideSelection = false;
            for (int num = 0x0; num < project.ConsequenceCount(); num++)
            {
                ItemSettings consequence = project.GetConsequence(num);
                if (consequence.IsHidden)
                {
                    ListViewItem item = this.etProfileIncludedList.Items.Add(consequence.Name);
                    item.SubItems.Add(consequence.Title);
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, this.model, num, -0x1, -0x1);
                    item.Tag = slot;
                }
            }
            this.etProfileIncludedList.EndUpdate();
        }
        // Section 70 copies the event tree importance check boxes and max-value text.
        // OptionTwentyTwo, the pie flag, is written by its own handler, and okButton_Click writes
        // back the rest.
        if (((section == 0x0) || (section == 70)))
        {
            this.etImportanceShowGrid.Checked = this.model.OptionEighteen;
            this.etImportanceLogScale.Checked = this.model.OptionNineteen;
            this.etImportanceInitiators.Checked = this.model.OptionTwenty;
            this.etImportanceGroup.Checked = this.model.OptionTwentyOne;
            this.etImportancePie.Checked = this.model.OptionTwentyTwo;
            this.etImportanceLegend.Checked = this.model.OptionTwentySeven;
            this.etImportanceReverse.Checked = this.model.OptionTwentyThree;
            // This box is filled from OptionTwentyFour and parsed back only on OK.
            this.etImportanceMaxValues.Text = ValueConverter.FormatInteger(this.model.OptionTwentyFour);
        }
        // This section is driven by the stored pie flag, OptionTwentyTwo, so
        // etImportancePie_CheckedChanged stores the flag before it refreshes this section.
        if (((section == 0x0) || (section == 71)))
        {
            if (this.model.OptionTwentyTwo)
            {
                this.etImportancePieStyle.Enabled = true;
                this.etImportancePieStyleLabel.Enabled = true;
                this.etImportanceLegend.Enabled = true;
            }
            else
            {
                this.etImportancePieStyle.Enabled = false;
                this.etImportancePieStyleLabel.Enabled = false;
                this.etImportanceLegend.Enabled = false;
            }
        }
        // Offers the All label plus the consequences whose Index equals OptionTwentyFive, the
        // value the category combo stores. Changing the category does not refill this list; only a
        // refresh of section 72 does.
        if (((section == 0x0) || (section == 72)))
        {
            this.etImportanceConsequenceCombo.BeginUpdate();
            this.etImportanceConsequenceCombo.Items.Clear();
            // The All label is sorted among the names, so it is found by text and not by position.
            this.etImportanceConsequenceCombo.Items.Add(ValueConverter.GetAllLabel());
            for (int num = 0x0; num < project.ConsequenceCount(); num++)
            {
                ItemSettings consequence = project.GetConsequence(num);
                if (consequence.Index == this.model.OptionTwentyFive)
                {
                    this.etImportanceConsequenceCombo.Items.Add(consequence.Name);
                }
            }
            int index = -0x1;
            // A value of -1 in OptionTwentySix means all consequences, and the All label is
            // selected to show it.
            if (this.model.OptionTwentySix == -0x1)
            {
                index = this.etImportanceConsequenceCombo.FindStringExact(ValueConverter.GetAllLabel());
            }
            else
            {
                // A stored consequence from another category is not in the filtered list, so
                // FindStringExact gives -1 and nothing is selected.
                ItemSettings selectedConsequence = project.GetConsequence(this.model.OptionTwentySix);
                index = this.etImportanceConsequenceCombo.FindStringExact(selectedConsequence.Name);
            }
            // Setting the index fires etImportanceConsequenceCombo_SelectedIndexChanged, which has
            // no guard, so OptionTwentySix is rewritten from FindConsequence of the selected text.
            this.etImportanceConsequenceCombo.SelectedIndex = index;
            this.etImportanceConsequenceCombo.EndUpdate();
        }
        // Uses the same ImportanceMeasure list as the fault tree page and stores its choice in
        // EtImportanceMeasure.
        if (((section == 0x0) || (section == 73)))
        {
            this.etImportanceVariable.BeginUpdate();
            this.etImportanceVariable.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetImportanceMeasureCount(); num++)
            {
                this.etImportanceVariable.Items.Add(ChartPlotter.GetImportanceMeasureName(((ChartPlotter.ImportanceMeasure)(num))));
            }
            this.etImportanceVariable.SelectedIndex = ((int)(this.model.EtImportanceMeasure));
            this.etImportanceVariable.EndUpdate();
        }
        // Built in LabelPosition order, so the stored EtImportanceLabelPosition, cast to int, is
        // the index.
        if (((section == 0x0) || (section == 74)))
        {
            this.etImportancePieStyle.BeginUpdate();
            this.etImportancePieStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetLabelPlacementCount(); num++)
            {
                this.etImportancePieStyle.Items.Add(ChartPlotter.GetLabelPlacementName(((ChartPlotter.LabelPosition)(num))));
            }
            this.etImportancePieStyle.SelectedIndex = ((int)(this.model.EtImportanceLabelPosition));
            this.etImportancePieStyle.EndUpdate();
        }
        // Section 75 runs after section 72 within section 0, but both read OptionTwentyFive from
        // the model, so their order does not change the result.
        if (((section == 0x0) || (section == 75)))
        {
            this.etImportanceCategoryCombo.BeginUpdate();
            this.etImportanceCategoryCombo.Items.Clear();
            for (int num = 0x0; num < StartupManager.DefaultPrecision; num++)
            {
                this.etImportanceCategoryCombo.Items.Add(this.model.Names[num]);
            }
            this.etImportanceCategoryCombo.SelectedIndex = this.model.OptionTwentyFive;
            this.etImportanceCategoryCombo.EndUpdate();
        }
        // Section 86 covers only the event tree confidence grid flag.
        if (((section == 0x0) || (section == 86)))
        {
            this.etConfidenceShowGrid.Checked = this.model.OptionTwentyEight;
        }
        // Selects the stored EtConfidencePlotKind from the shared chart-type list.
        if (((section == 0x0) || (section == 88)))
        {
            this.etConfidencePlotStyle.BeginUpdate();
            this.etConfidencePlotStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetChartTypeCount2(); num++)
            {
                this.etConfidencePlotStyle.Items.Add(ChartPlotter.GetChartTypeName(((ChartPlotter.PlotKind)(num))));
            }
            this.etConfidencePlotStyle.SelectedIndex = ((int)(this.model.EtConfidencePlotKind));
            this.etConfidencePlotStyle.EndUpdate();
        }
        // Built like section 72, but filtered by OptionTwentyNine with the selection held in
        // OptionThirty. The unguarded handler rewrites OptionThirty when SelectedIndex is set.
        if (((section == 0x0) || (section == 89)))
        {
            this.etConfidenceConsequenceCombo.BeginUpdate();
            this.etConfidenceConsequenceCombo.Items.Clear();
            this.etConfidenceConsequenceCombo.Items.Add(ValueConverter.GetAllLabel());
            for (int num = 0x0; num < project.ConsequenceCount(); num++)
            {
                ItemSettings consequence = project.GetConsequence(num);
                if (consequence.Index == this.model.OptionTwentyNine)
                {
                    this.etConfidenceConsequenceCombo.Items.Add(consequence.Name);
                }
            }
            int index = -0x1;
            if (this.model.OptionThirty == -0x1)
            {
                index = this.etConfidenceConsequenceCombo.FindStringExact(ValueConverter.GetAllLabel());
            }
            else
            {
                ItemSettings selectedConsequence = project.GetConsequence(this.model.OptionThirty);
                index = this.etConfidenceConsequenceCombo.FindStringExact(selectedConsequence.Name);
            }
            this.etConfidenceConsequenceCombo.SelectedIndex = index;
            this.etConfidenceConsequenceCombo.EndUpdate();
        }
        // Built from model.Names with the selection taken from OptionTwentyNine, the same value
        // that filters the confidence consequence list.
        if (((section == 0x0) || (section == 90)))
        {
            this.etConfidenceCategoryCombo.BeginUpdate();
            this.etConfidenceCategoryCombo.Items.Clear();
            for (int num = 0x0; num < StartupManager.DefaultPrecision; num++)
            {
                this.etConfidenceCategoryCombo.Items.Add(this.model.Names[num]);
            }
            this.etConfidenceCategoryCombo.SelectedIndex = this.model.OptionTwentyNine;
            this.etConfidenceCategoryCombo.EndUpdate();
        }
        // Section 120 copies the block importance check boxes and max-value text.
        // OptionThirtyFive, the pie flag, is kept current by rbdImportancePie_CheckedChanged.
        if (((section == 0x0) || (section == 120)))
        {
            this.rbdImportanceShowGrid.Checked = this.model.OptionThirtyThree;
            this.rbdImportanceLogScale.Checked = this.model.OptionThirtyFour;
            this.rbdImportancePie.Checked = this.model.OptionThirtyFive;
            this.rbdImportanceLegend.Checked = this.model.OptionThirtyNine;
            this.rbdImportanceReverse.Checked = this.model.OptionThirtySix;
            this.rbdImportanceMaxValues.Text = ValueConverter.FormatInteger(this.model.OptionThirtySeven);
        }
        // Enables the pie label style, its label and the legend box from the stored
        // OptionThirtyFive.
        if (((section == 0x0) || (section == 121)))
        {
            if (this.model.OptionThirtyFive)
            {
                this.rbdImportancePieStyle.Enabled = true;
                this.rbdImportancePieStyleLabel.Enabled = true;
                this.rbdImportanceLegend.Enabled = true;
            }
            else
            {
                this.rbdImportancePieStyle.Enabled = false;
                this.rbdImportancePieStyleLabel.Enabled = false;
                this.rbdImportanceLegend.Enabled = false;
            }
        }
        // Lists the visible blocks after the not-set label and reselects OptionThirtyEight by
        // name. A hidden stored block leaves nothing selected.
        if (((section == 0x0) || (section == 122)))
        {
            this.rbdImportanceBlockCombo.BeginUpdate();
            this.rbdImportanceBlockCombo.Items.Clear();
            this.rbdImportanceBlockCombo.Items.Add(ValueConverter.GetNotSetLabel());
            for (int num = 0x0; num < project.RbdBlockCount(); num++)
            {
                ComponentRecord block = project.GetRbdBlock(num);
                if (block.IsVisible)
                {
                    this.rbdImportanceBlockCombo.Items.Add(block.Name);
                }
            }
            int index = -0x1;
            // A value of -1 in OptionThirtyEight means no block is chosen, and the not-set label
            // is selected to show it.
            if (this.model.OptionThirtyEight == -0x1)
            {
                index = this.rbdImportanceBlockCombo.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                ComponentRecord selectedBlock = project.GetRbdBlock(this.model.OptionThirtyEight);
                index = this.rbdImportanceBlockCombo.FindStringExact(selectedBlock.Name);
            }
            // The unguarded rbdImportanceBlockCombo_SelectedIndexChanged runs on this assignment
            // and stores FindRbdBlock of the selected text in OptionThirtyEight.
            this.rbdImportanceBlockCombo.SelectedIndex = index;
            this.rbdImportanceBlockCombo.EndUpdate();
        }
        // Built in ImportanceMeasure order, so RbdImportanceMeasure, cast to int, is the index.
        if (((section == 0x0) || (section == 123)))
        {
            this.rbdImportanceVariable.BeginUpdate();
            this.rbdImportanceVariable.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetImportanceMeasureCount(); num++)
            {
                this.rbdImportanceVariable.Items.Add(ChartPlotter.GetImportanceMeasureName(((ChartPlotter.ImportanceMeasure)(num))));
            }
            this.rbdImportanceVariable.SelectedIndex = ((int)(this.model.RbdImportanceMeasure));
            this.rbdImportanceVariable.EndUpdate();
        }
        // Built in LabelPosition order, with the selection taken from RbdImportanceLabelPosition.
        if (((section == 0x0) || (section == 124)))
        {
            this.rbdImportancePieStyle.BeginUpdate();
            this.rbdImportancePieStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetLabelPlacementCount(); num++)
            {
                this.rbdImportancePieStyle.Items.Add(ChartPlotter.GetLabelPlacementName(((ChartPlotter.LabelPosition)(num))));
            }
            this.rbdImportancePieStyle.SelectedIndex = ((int)(this.model.RbdImportanceLabelPosition));
            this.rbdImportancePieStyle.EndUpdate();
        }
        // Section 126 copies the block time profile grid and log-scale flags.
        if (((section == 0x0) || (section == 126)))
        {
            this.rbdProfileShowGrid.Checked = this.model.OptionThirtyOne;
            this.rbdProfileLogScale.Checked = this.model.OptionThirtyTwo;
        }
        // Selects the stored RbdProfilePlotKind from the shared chart-type list.
        if (((section == 0x0) || (section == 128)))
        {
            this.rbdProfilePlotStyle.BeginUpdate();
            this.rbdProfilePlotStyle.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetChartTypeCount2(); num++)
            {
                this.rbdProfilePlotStyle.Items.Add(ChartPlotter.GetChartTypeName(((ChartPlotter.PlotKind)(num))));
            }
            this.rbdProfilePlotStyle.SelectedIndex = ((int)(this.model.RbdProfilePlotKind));
            this.rbdProfilePlotStyle.EndUpdate();
        }
        // Built in MeasureType order, with the selection taken from RbdProfileMeasure.
        if (((section == 0x0) || (section == 129)))
        {
            this.rbdProfileVariable.BeginUpdate();
            this.rbdProfileVariable.Items.Clear();
            for (int num = 0x0; num < ChartPlotter.GetMeasureTypeCount(); num++)
            {
                this.rbdProfileVariable.Items.Add(ChartPlotter.GetMeasureName(((ChartPlotter.MeasureType)(num))));
            }
            this.rbdProfileVariable.SelectedIndex = ((int)(this.model.RbdProfileMeasure));
            this.rbdProfileVariable.EndUpdate();
        }
        // Visible blocks are split by IsEnabled, with disabled ones shown here. Blocks whose
        // IsVisible is clear are listed on neither side.
        if (((section == 0x0) || (section == 130)))
        {
            this.rbdProfileNotIncludedList.BeginUpdate();
            this.rbdProfileNotIncludedList.Items.Clear();
            this.rbdProfileNotIncludedList.View = View.Details;
            this.rbdProfileNotIncludedList.FullRowSelect = true;
            this.rbdProfileNotIncludedList.HideSelection = false;
            for (int num = 0x0; num < project.RbdBlockCount(); num++)
            {
                ComponentRecord block = project.GetRbdBlock(num);
                if (block.IsVisible && !block.IsEnabled)
                {
                    ListViewItem item = this.rbdProfileNotIncludedList.Items.Add(block.Name);
                    item.SubItems.Add(block.Title);
                    // The block's position in the project goes into an RBDBLOCK slot, which is the
                    // kind button13 and button12 accept.
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this.model, num, -0x1, -0x1);
                    item.Tag = slot;
                }
            }
            this.rbdProfileNotIncludedList.EndUpdate();
        }
        // The mirror of section 130, holding visible and enabled blocks. The list buttons always
        // refresh both sections.
        if (((section == 0x0) || (section == 131)))
        {
            this.rbdProfileIncludedList.BeginUpdate();
            this.rbdProfileIncludedList.Items.Clear();
            this.rbdProfileIncludedList.View = View.Details;
            this.rbdProfileIncludedList.FullRowSelect = true;
            this.rbdProfileIncludedList.HideSelection = false;
            for (int num = 0x0; num < project.RbdBlockCount(); num++)
            {
                ComponentRecord block = project.GetRbdBlock(num);
                if (block.IsVisible && block.IsEnabled)
                {
                    ListViewItem item = this.rbdProfileIncludedList.Items.Add(block.Name);
                    item.SubItems.Add(block.Title);
                    ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this.model, num, -0x1, -0x1);
                    item.Tag = slot;
                }
            }
            this.rbdProfileIncludedList.EndUpdate();
        }
        // Tooltips go through Translator, so they follow the current language. They are set only
        // in section 0.
        if (((section == 0x0) || (section == 140)))
        {
            this.toolTip.SetToolTip(this.importanceConsequenceButton, Translator.Translate("Select a consequence"));
            this.toolTip.SetToolTip(this.importanceGateButton, Translator.Translate("Select a gate"));
            this.toolTip.SetToolTip(this.confidenceConsequenceButton, Translator.Translate("Select a consequence"));
            this.toolTip.SetToolTip(this.confidenceGateButton, Translator.Translate("Select a gate"));
            this.toolTip.SetToolTip(this.importanceBlockButton, Translator.Translate("Select a block"));
        }
        // Cleared only on normal exit, after every requested section has run.
        this.isUpdating = false;
    }
    /// <summary>
    /// Copies the check boxes and the three max-value texts into the model. Combo choices, pie
    /// flags and list moves are already stored by their own handlers, so they are not repeated
    /// here.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        this.model.OptionThree = this.ftImportanceShowGrid.Checked;
        this.model.OptionFour = this.ftImportanceLogScale.Checked;
        this.model.OptionFive = this.ftImportanceGroup.Checked;
        this.model.OptionTen = this.ftImportanceLegend.Checked;
        this.model.OptionSeven = this.ftImportanceReverse.Checked;
        // Whatever ParseInt returns for the current text is stored, including text the user typed
        // that is not a number.
        this.model.OptionEight = ValueConverter.ParseInt(this.ftImportanceMaxValues.Text);
        this.model.OptionOne = this.ftProfileShowGrid.Checked;
        this.model.OptionTwo = this.ftProfileLogScale.Checked;
        this.model.OptionEleven = this.ftConfidenceShowGrid.Checked;
        this.model.OptionTwentyEight = this.etConfidenceShowGrid.Checked;
        this.model.OptionThirteen = this.etFNShowGrid.Checked;
        this.model.OptionFifteen = this.etProfileShowGrid.Checked;
        this.model.OptionSixteen = this.etProfileLogScale.Checked;
        this.model.OptionEighteen = this.etImportanceShowGrid.Checked;
        this.model.OptionNineteen = this.etImportanceLogScale.Checked;
        this.model.OptionTwenty = this.etImportanceInitiators.Checked;
        this.model.OptionTwentyOne = this.etImportanceGroup.Checked;
        this.model.OptionTwentySeven = this.etImportanceLegend.Checked;
        this.model.OptionTwentyThree = this.etImportanceReverse.Checked;
        this.model.OptionTwentyFour = ValueConverter.ParseInt(this.etImportanceMaxValues.Text);
        this.model.OptionThirtyThree = this.rbdImportanceShowGrid.Checked;
        this.model.OptionThirtyFour = this.rbdImportanceLogScale.Checked;
        this.model.OptionThirtyNine = this.rbdImportanceLegend.Checked;
        this.model.OptionThirtySix = this.rbdImportanceReverse.Checked;
        this.model.OptionThirtySeven = ValueConverter.ParseInt(this.rbdImportanceMaxValues.Text);
        this.model.OptionThirtyOne = this.rbdProfileShowGrid.Checked;
        this.model.OptionThirtyTwo = this.rbdProfileLogScale.Checked;
        // Only when CanCheckIn returns true does the dialog close with OK. Otherwise it stays
        // open, though the values above are already in the model.
        if (this.model.CanCheckIn())
        {
            this.DialogResult = DialogResult.OK;
        }
    }
    /// <summary>
    /// Ignores an empty selection (-1) and an unchanged value, stores the new measure, then
    /// refreshes section 21, the pie-dependent enable states.
    /// </summary>
    private void ftImportanceVariable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.ftImportanceVariable.SelectedIndex >= 0) && (this.model.FtImportanceMeasure != ((ChartPlotter.ImportanceMeasure)(this.ftImportanceVariable.SelectedIndex))))
        {
            this.model.FtImportanceMeasure = ((ChartPlotter.ImportanceMeasure)(this.ftImportanceVariable.SelectedIndex));
            this.RefreshView(21);
        }
    }
    /// <summary>
    /// Stores the label placement only when it differs, and no other control depends on it, so it
    /// triggers no refresh.
    /// </summary>
    private void ftImportancePieStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.ftImportancePieStyle.SelectedIndex >= 0) && (this.model.FtImportanceLabelPosition != ((ChartPlotter.LabelPosition)(this.ftImportancePieStyle.SelectedIndex))))
        {
            this.model.FtImportanceLabelPosition = ((ChartPlotter.LabelPosition)(this.ftImportancePieStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// Stores the flag first, because section 21 reads OptionSix from the model rather than from
    /// the check box.
    /// </summary>
    private void ftImportancePie_CheckedChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        this.model.OptionSix = this.ftImportancePie.Checked;
        this.RefreshView(21);
    }
    /// <summary>
    /// Stores the measure when a real, different item is chosen. Section 27 is not handled by
    /// RefreshView, so that call only sets and clears isUpdating.
    /// </summary>
    private void ftProfileVariable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.ftProfileVariable.SelectedIndex >= 0) && (this.model.FtProfileMeasure != ((ChartPlotter.MeasureType)(this.ftProfileVariable.SelectedIndex))))
        {
            this.model.FtProfileMeasure = ((ChartPlotter.MeasureType)(this.ftProfileVariable.SelectedIndex));
            this.RefreshView(27);
        }
    }
    /// <summary>
    /// Stores the plot kind only when a different, valid item is chosen.
    /// </summary>
    private void ftProfilePlotStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.ftProfilePlotStyle.SelectedIndex >= 0) && (this.model.FtProfilePlotKind != ((ChartPlotter.PlotKind)(this.ftProfilePlotStyle.SelectedIndex))))
        {
            this.model.FtProfilePlotKind = ((ChartPlotter.PlotKind)(this.ftProfilePlotStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// The &gt;&gt; button locks every gate in the project, including non-repairable gates that
    /// neither list shows, then refills both lists.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        for (int num = 0x0; num < project.GateCount(); num++)
        {
            LogicGate gate = project.GetGate(num);
            gate.IsLocked = true;
        }
        this.RefreshView(30);
        this.RefreshView(31);
    }
    /// <summary>
    /// The &lt;&lt; button clears IsLocked on every gate, so every repairable gate returns to the
    /// not-included list.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        for (int num = 0x0; num < project.GateCount(); num++)
        {
            LogicGate gate = project.GetGate(num);
            gate.IsLocked = false;
        }
        this.RefreshView(30);
        this.RefreshView(31);
    }
    /// <summary>
    /// The &gt; button acts only when exactly one row is selected; MultiSelect is off, so the only
    /// other case is no selection, which does nothing. The refill drops the selection.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (this.ftProfileNotIncludedList.SelectedItems.Count == 0x1)
        {
            ObjectSlot slot = ((ObjectSlot)(this.ftProfileNotIncludedList.SelectedItems[0x0].Tag));
            if (slot.Kind == FaultTreeModel.ObjectType.GATE)
            {
                LogicGate gate = project.GetGate(slot.Index);
                gate.IsLocked = true;
            }
            this.RefreshView(30);
            this.RefreshView(31);
        }
    }
    /// <summary>
    /// The &lt; button unlocks the selected included gate, then refills both lists so that gate
    /// appears on the left.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (this.ftProfileIncludedList.SelectedItems.Count == 0x1)
        {
            ObjectSlot slot = ((ObjectSlot)(this.ftProfileIncludedList.SelectedItems[0x0].Tag));
            if (slot.Kind == FaultTreeModel.ObjectType.GATE)
            {
                LogicGate gate = project.GetGate(slot.Index);
                gate.IsLocked = false;
            }
            this.RefreshView(30);
            this.RefreshView(31);
        }
    }
    /// <summary>
    /// Stores the confidence measure when it changes. RefreshView(37) matches no section, so it
    /// only sets and clears isUpdating.
    /// </summary>
    private void ftConfidenceVariable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.ftConfidenceVariable.SelectedIndex >= 0) && (this.model.ZendelorMeasureType != ((ChartPlotter.ZendelorMeasureType)(this.ftConfidenceVariable.SelectedIndex))))
        {
            this.model.ZendelorMeasureType = ((ChartPlotter.ZendelorMeasureType)(this.ftConfidenceVariable.SelectedIndex));
            this.RefreshView(37);
        }
    }
    /// <summary>
    /// Stores FtConfidencePlotKind when a different, valid item is chosen.
    /// </summary>
    private void ftConfidencePlotStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.ftConfidencePlotStyle.SelectedIndex >= 0) && (this.model.FtConfidencePlotKind != ((ChartPlotter.PlotKind)(this.ftConfidencePlotStyle.SelectedIndex))))
        {
            this.model.FtConfidencePlotKind = ((ChartPlotter.PlotKind)(this.ftConfidencePlotStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// Stores ChoiceSet190 when a different, valid item is chosen, followed by the same
    /// RefreshView(37) call, which refills nothing.
    /// </summary>
    private void etFNVariable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.etFNVariable.SelectedIndex >= 0) && (this.model.ChoiceSet190 != ((ChartPlotter.ChoiceSet190)(this.etFNVariable.SelectedIndex))))
        {
            this.model.ChoiceSet190 = ((ChartPlotter.ChoiceSet190)(this.etFNVariable.SelectedIndex));
            this.RefreshView(37);
        }
    }
    /// <summary>
    /// Stores EtFnPlotKind when a different, valid item is chosen.
    /// </summary>
    private void etFNPlotStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.etFNPlotStyle.SelectedIndex >= 0) && (this.model.EtFnPlotKind != ((ChartPlotter.PlotKind)(this.etFNPlotStyle.SelectedIndex))))
        {
            this.model.EtFnPlotKind = ((ChartPlotter.PlotKind)(this.etFNPlotStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// Raised when the user presses F1 on the form, and opens the dialog's help page.
    /// </summary>
    private void RBDFTETPlotForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("RBDFTET_Plot_Form.htm");
    }
    /// <summary>
    /// Setting Cancel stops Windows Forms from entering its context-help cursor mode, so the title
    /// bar help button opens the same page as F1.
    /// </summary>
    private void RBDFTETPlotForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("RBDFTET_Plot_Form.htm");
    }
    /// <summary>
    /// Opens the selection dialog limited to gates and starting at OptionNine. The result is kept
    /// only if it is a gate and differs from the current one. Section 22 then refills and reselects
    /// the combo, which runs the combo handler again.
    /// </summary>
    private void importanceGateButton_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ObjectSlot selected = project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.GATE, project, this.model.OptionNine, -0x1, -0x1), ObjectSelectionForm.FilterMode.Gates);
        if (((selected.Kind == FaultTreeModel.ObjectType.GATE) && (this.model.OptionNine != selected.Index)))
        {
            this.model.OptionNine = selected.Index;
            this.RefreshView(22);
        }
    }
    /// <summary>
    /// Wired to both SelectedIndexChanged and Click, and not guarded by isUpdating. It stores
    /// FindGateIndex of the selected text, or of an empty string when nothing is selected, so the
    /// not-set label and a blank selection both go through that lookup.
    /// </summary>
    private void ftImportanceGateCombo_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        string name = "";
        if (this.ftImportanceGateCombo.SelectedIndex >= 0)
        {
            name = ((string)(this.ftImportanceGateCombo.Items[this.ftImportanceGateCombo.SelectedIndex]));
        }
        this.model.OptionNine = project.FindGateIndex(name);
    }
    /// <summary>
    /// Works like importanceGateButton_Click, but for OptionTwelve, and refreshes section 40.
    /// </summary>
    private void confidenceGateButton_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ObjectSlot selected = project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.GATE, project, this.model.OptionTwelve, -0x1, -0x1), ObjectSelectionForm.FilterMode.Gates);
        if (((selected.Kind == FaultTreeModel.ObjectType.GATE) && (this.model.OptionTwelve != selected.Index)))
        {
            this.model.OptionTwelve = selected.Index;
            this.RefreshView(40);
        }
    }
    /// <summary>
    /// Unguarded, so it runs both for user choices and during section 40. OptionTwelve becomes
    /// FindGateIndex of the chosen text, or of an empty string when nothing is selected.
    /// </summary>
    private void ftConfidenceGateCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        string name = "";
        if (this.ftConfidenceGateCombo.SelectedIndex >= 0)
        {
            name = ((string)(this.ftConfidenceGateCombo.Items[this.ftConfidenceGateCombo.SelectedIndex]));
        }
        this.model.OptionTwelve = project.FindGateIndex(name);
    }
    /// <summary>
    /// Stores EtProfilePlotKind when a different, valid item is chosen.
    /// </summary>
    private void etProfilePlotStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.etProfilePlotStyle.SelectedIndex >= 0) && (this.model.EtProfilePlotKind != ((ChartPlotter.PlotKind)(this.etProfilePlotStyle.SelectedIndex))))
        {
            this.model.EtProfilePlotKind = ((ChartPlotter.PlotKind)(this.etProfilePlotStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// Has no isUpdating guard. The bounds test keeps -1 and any index at or past DefaultPrecision
    /// out of OptionSeventeen.
    /// </summary>
    private void etProfileCategoryCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (((this.etProfileCategoryCombo.SelectedIndex >= 0) && (this.etProfileCategoryCombo.SelectedIndex < StartupManager.DefaultPrecision)))
        {
            this.model.OptionSeventeen = this.etProfileCategoryCombo.SelectedIndex;
        }
    }
    /// <summary>
    /// The &gt;&gt; button sets IsHidden on every consequence, which on this page moves all of them
    /// to the included list.
    /// </summary>
    private void button9_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        for (int num = 0x0; num < project.ConsequenceCount(); num++)
        {
            ItemSettings consequence = project.GetConsequence(num);
            consequence.IsHidden = true;
        }
        this.RefreshView(60);
        this.RefreshView(61);
    }
    /// <summary>
    /// The &lt;&lt; button clears IsHidden on every consequence, so all of them return to the
    /// not-included list.
    /// </summary>
    private void button8_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        for (int num = 0x0; num < project.ConsequenceCount(); num++)
        {
            ItemSettings consequence = project.GetConsequence(num);
            consequence.IsHidden = false;
        }
        this.RefreshView(60);
        this.RefreshView(61);
    }
    /// <summary>
    /// The slot kind is GATE because section 60 tags consequence rows that way. slot.Index is the
    /// consequence's position in the project.
    /// </summary>
    private void button7_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (this.etProfileNotIncludedList.SelectedItems.Count == 0x1)
        {
            ObjectSlot slot = ((ObjectSlot)(this.etProfileNotIncludedList.SelectedItems[0x0].Tag));
            if (slot.Kind == FaultTreeModel.ObjectType.GATE)
            {
                ItemSettings consequence = project.GetConsequence(slot.Index);
                consequence.IsHidden = true;
            }
            this.RefreshView(60);
            this.RefreshView(61);
        }
    }
    /// <summary>
    /// The &lt; button clears IsHidden on the selected included consequence, then refills both
    /// lists.
    /// </summary>
    private void button6_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (this.etProfileIncludedList.SelectedItems.Count == 0x1)
        {
            ObjectSlot slot = ((ObjectSlot)(this.etProfileIncludedList.SelectedItems[0x0].Tag));
            if (slot.Kind == FaultTreeModel.ObjectType.GATE)
            {
                ItemSettings consequence = project.GetConsequence(slot.Index);
                consequence.IsHidden = false;
            }
            this.RefreshView(60);
            this.RefreshView(61);
        }
    }
    /// <summary>
    /// Stores EtImportanceMeasure when it changes, then refreshes section 71, the pie-dependent
    /// enable states.
    /// </summary>
    private void etImportanceVariable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.etImportanceVariable.SelectedIndex >= 0) && (this.model.EtImportanceMeasure != ((ChartPlotter.ImportanceMeasure)(this.etImportanceVariable.SelectedIndex))))
        {
            this.model.EtImportanceMeasure = ((ChartPlotter.ImportanceMeasure)(this.etImportanceVariable.SelectedIndex));
            this.RefreshView(71);
        }
    }
    /// <summary>
    /// Stores EtImportanceLabelPosition when a different, valid item is chosen.
    /// </summary>
    private void etImportancePieStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.etImportancePieStyle.SelectedIndex >= 0) && (this.model.EtImportanceLabelPosition != ((ChartPlotter.LabelPosition)(this.etImportancePieStyle.SelectedIndex))))
        {
            this.model.EtImportanceLabelPosition = ((ChartPlotter.LabelPosition)(this.etImportancePieStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// Stores OptionTwentyTwo before section 71 reads it to enable the pie controls.
    /// </summary>
    private void etImportancePie_CheckedChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        this.model.OptionTwentyTwo = this.etImportancePie.Checked;
        this.RefreshView(71);
    }
    /// <summary>
    /// Only stores the category; it does not refill the consequence combo, which stays filtered by
    /// the old category until section 72 runs again.
    /// </summary>
    private void etImportanceCategoryCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (((this.etImportanceCategoryCombo.SelectedIndex >= 0) && (this.etImportanceCategoryCombo.SelectedIndex < StartupManager.DefaultPrecision)))
        {
            this.model.OptionTwentyFive = this.etImportanceCategoryCombo.SelectedIndex;
        }
    }
    /// <summary>
    /// Unguarded, so it also runs when section 72 sets SelectedIndex. OptionTwentySix becomes
    /// FindConsequence of the selected text, the All label included.
    /// </summary>
    private void etImportanceConsequenceCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        string name = "";
        if (this.etImportanceConsequenceCombo.SelectedIndex >= 0)
        {
            name = ((string)(this.etImportanceConsequenceCombo.Items[this.etImportanceConsequenceCombo.SelectedIndex]));
        }
        this.model.OptionTwentySix = project.FindConsequence(name);
    }
    /// <summary>
    /// Opens the selection dialog at the current consequence, with the current category passed as
    /// the slot's fourth argument. It keeps only a different consequence result, then rebuilds
    /// section 72.
    /// </summary>
    private void importanceConsequenceButton_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ObjectSlot selected = project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, project, this.model.OptionTwentySix, this.model.OptionTwentyFive, -0x1));
        if (((selected.Kind == FaultTreeModel.ObjectType.CONSEQUENCE) && (this.model.OptionTwentySix != selected.Index)))
        {
            this.model.OptionTwentySix = selected.Index;
            this.RefreshView(72);
        }
    }
    /// <summary>
    /// Stores OptionTwentyNine within the 0 to DefaultPrecision-1 range, without refilling the
    /// confidence consequence combo.
    /// </summary>
    private void etConfidenceCategoryCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (((this.etConfidenceCategoryCombo.SelectedIndex >= 0) && (this.etConfidenceCategoryCombo.SelectedIndex < StartupManager.DefaultPrecision)))
        {
            this.model.OptionTwentyNine = this.etConfidenceCategoryCombo.SelectedIndex;
        }
    }
    /// <summary>
    /// Unguarded, like its importance counterpart. OptionThirty is set to FindConsequence of the
    /// selected text, or of an empty string when nothing is selected.
    /// </summary>
    private void etConfidenceConsequenceCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        string name = "";
        if (this.etConfidenceConsequenceCombo.SelectedIndex >= 0)
        {
            name = ((string)(this.etConfidenceConsequenceCombo.Items[this.etConfidenceConsequenceCombo.SelectedIndex]));
        }
        this.model.OptionThirty = project.FindConsequence(name);
    }
    /// <summary>
    /// Opens the selection dialog at OptionThirty with category OptionTwentyNine, then refreshes
    /// section 89 when a different consequence comes back.
    /// </summary>
    private void confidenceConsequenceButton_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ObjectSlot selected = project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, project, this.model.OptionThirty, this.model.OptionTwentyNine, -0x1));
        if (((selected.Kind == FaultTreeModel.ObjectType.CONSEQUENCE) && (this.model.OptionThirty != selected.Index)))
        {
            this.model.OptionThirty = selected.Index;
            this.RefreshView(89);
        }
    }
    /// <summary>
    /// Stores EtConfidencePlotKind when a different, valid item is chosen.
    /// </summary>
    private void etConfidencePlotStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.etConfidencePlotStyle.SelectedIndex >= 0) && (this.model.EtConfidencePlotKind != ((ChartPlotter.PlotKind)(this.etConfidencePlotStyle.SelectedIndex))))
        {
            this.model.EtConfidencePlotKind = ((ChartPlotter.PlotKind)(this.etConfidencePlotStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// Stores RbdImportanceMeasure when it changes, then refreshes section 121, the pie-dependent
    /// enable states.
    /// </summary>
    private void rbdImportanceVariable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.rbdImportanceVariable.SelectedIndex >= 0) && (this.model.RbdImportanceMeasure != ((ChartPlotter.ImportanceMeasure)(this.rbdImportanceVariable.SelectedIndex))))
        {
            this.model.RbdImportanceMeasure = ((ChartPlotter.ImportanceMeasure)(this.rbdImportanceVariable.SelectedIndex));
            this.RefreshView(121);
        }
    }
    /// <summary>
    /// Stores RbdImportanceLabelPosition when a different, valid item is chosen.
    /// </summary>
    private void rbdImportancePieStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.rbdImportancePieStyle.SelectedIndex >= 0) && (this.model.RbdImportanceLabelPosition != ((ChartPlotter.LabelPosition)(this.rbdImportancePieStyle.SelectedIndex))))
        {
            this.model.RbdImportanceLabelPosition = ((ChartPlotter.LabelPosition)(this.rbdImportancePieStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// Stores OptionThirtyFive before section 121 reads it.
    /// </summary>
    private void rbdImportancePie_CheckedChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        this.model.OptionThirtyFive = this.rbdImportancePie.Checked;
        this.RefreshView(121);
    }
    /// <summary>
    /// Stores RbdProfileMeasure when it changes. RefreshView(127) matches no section, so only
    /// isUpdating toggles.
    /// </summary>
    private void rbdProfileVariable_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.rbdProfileVariable.SelectedIndex >= 0) && (this.model.RbdProfileMeasure != ((ChartPlotter.MeasureType)(this.rbdProfileVariable.SelectedIndex))))
        {
            this.model.RbdProfileMeasure = ((ChartPlotter.MeasureType)(this.rbdProfileVariable.SelectedIndex));
            this.RefreshView(127);
        }
    }
    /// <summary>
    /// Stores RbdProfilePlotKind when a different, valid item is chosen.
    /// </summary>
    private void rbdProfilePlotStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }
        if ((this.rbdProfilePlotStyle.SelectedIndex >= 0) && (this.model.RbdProfilePlotKind != ((ChartPlotter.PlotKind)(this.rbdProfilePlotStyle.SelectedIndex))))
        {
            this.model.RbdProfilePlotKind = ((ChartPlotter.PlotKind)(this.rbdProfilePlotStyle.SelectedIndex));
        }
    }
    /// <summary>
    /// The &gt;&gt; button enables every block, including invisible ones that neither list shows,
    /// then refills both lists.
    /// </summary>
    private void button16_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        for (int num = 0x0; num < project.RbdBlockCount(); num++)
        {
            ComponentRecord block = project.GetRbdBlock(num);
            block.IsEnabled = true;
        }
        this.RefreshView(130);
        this.RefreshView(131);
    }
    /// <summary>
    /// The &lt;&lt; button disables every block, so every visible block moves to the not-included
    /// list.
    /// </summary>
    private void button14_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        for (int num = 0x0; num < project.RbdBlockCount(); num++)
        {
            ComponentRecord block = project.GetRbdBlock(num);
            block.IsEnabled = false;
        }
        this.RefreshView(130);
        this.RefreshView(131);
    }
    /// <summary>
    /// The &gt; button enables the single selected not-included block, provided its tag is an
    /// RBDBLOCK slot.
    /// </summary>
    private void button13_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (this.rbdProfileNotIncludedList.SelectedItems.Count == 0x1)
        {
            ObjectSlot slot = ((ObjectSlot)(this.rbdProfileNotIncludedList.SelectedItems[0x0].Tag));
            if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
            {
                ComponentRecord block = project.GetRbdBlock(slot.Index);
                block.IsEnabled = true;
            }
            this.RefreshView(130);
            this.RefreshView(131);
        }
    }
    /// <summary>
    /// The &lt; button disables the single selected included block and refills both lists.
    /// </summary>
    private void button12_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (this.rbdProfileIncludedList.SelectedItems.Count == 0x1)
        {
            ObjectSlot slot = ((ObjectSlot)(this.rbdProfileIncludedList.SelectedItems[0x0].Tag));
            if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
            {
                ComponentRecord block = project.GetRbdBlock(slot.Index);
                block.IsEnabled = false;
            }
            this.RefreshView(130);
            this.RefreshView(131);
        }
    }
    /// <summary>
    /// Unguarded, so it also runs during section 122. OptionThirtyEight becomes FindRbdBlock of the
    /// selected text, or of an empty string when nothing is selected.
    /// </summary>
    private void rbdImportanceBlockCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        string name = "";
        if (this.rbdImportanceBlockCombo.SelectedIndex >= 0)
        {
            name = ((string)(this.rbdImportanceBlockCombo.Items[this.rbdImportanceBlockCombo.SelectedIndex]));
        }
        this.model.OptionThirtyEight = project.FindRbdBlock(name);
    }
    /// <summary>
    /// Opens the selection dialog limited to blocks at OptionThirtyEight, keeps only a different
    /// block result, and rebuilds section 122.
    /// </summary>
    private void importanceBlockButton_Click(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ObjectSlot selected = project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, this.model.OptionThirtyEight, -0x1, -0x1), ObjectSelectionForm.FilterMode.RbdBlocks);
        if (((selected.Kind == FaultTreeModel.ObjectType.RBDBLOCK) && (this.model.OptionThirtyEight != selected.Index)))
        {
            this.model.OptionThirtyEight = selected.Index;
            this.RefreshView(122);
        }
    }
    /// <summary>
    /// Stores OptionFourteen only for an index inside the category range, so clearing the combo
    /// leaves the stored value unchanged.
    /// </summary>
    private void etFNCategoryCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (((this.etFNCategoryCombo.SelectedIndex >= 0) && (this.etFNCategoryCombo.SelectedIndex < StartupManager.DefaultPrecision)))
        {
            this.model.OptionFourteen = this.etFNCategoryCombo.SelectedIndex;
        }
    }
}
