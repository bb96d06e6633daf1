/*
 * Runs a modal dialog that edits one ReliabilityAnalysis growth set held by a FaultTreeModel,
 * across General, Analysis Options, Notes and Items tabs. The constructor only stores its
 * arguments. On Load, LoadForm(0) copies every value from the growth set into the controls, and
 * then the requested tab is selected. OK copies the controls back into the same object, checks the
 * ID against the model's other growth sets, rebuilds the set's points from the item grid, and
 * closes the dialog only when all checks pass. The type combo and the two termination radio
 * buttons write into the growth set as soon as they change, not on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class GrowthSetForm : Form
{
    /// <summary>
    /// Chooses which top-level tab GrowthSetForm_Load selects; each value maps to one TabPage
    /// there.
    /// </summary>
    public enum OpeningTab
    {
        General,
        Analysis,
        Notes,
        Items
    };

	#region Variable Declaration
	/// <summary>
	/// Disposed in Dispose; InitializeComponent never assigns it, so it stays null unless set
	/// elsewhere, and the null check there skips it.
	/// </summary>
	private IContainer components;

    private System.Windows.Forms.TabControl tabControl;
	private System.Windows.Forms.TabPage generalTab;
	private System.Windows.Forms.TextBox id;
	private System.Windows.Forms.Label idLabel;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.TextBox description;
	private System.Windows.Forms.TabPage notesTab;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button ok;
    private System.Windows.Forms.TabPage analysisTab;
    private Label failureDistributionLabel;
    /// <summary>
    /// Sorted drop-down list, so item positions do not match the model's type indexes; lookups go
    /// by text in both directions.
    /// </summary>
    private ComboBox type;
    private TabPage itemsTab;
    private DataGridView itemGrid;
    /// <summary>
    /// Image-only button on the Items tab that deletes the selected grid rows.
    /// </summary>
    private Button button1;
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
    private GroupBox groupBox1;
    private TextBox terminationTime;
    private RadioButton timeTerminated;
    private RadioButton failureTerminated;
    private CheckBox cumulative;
    private TextBox noIterations;
    private Label label1;
    private GroupBox groupBox2;
    private RadioButton sigLevel99;
    private RadioButton sigLevel95;
    private RadioButton sigLevel90;
    private RadioButton sigLevel80;
    private RadioButton sigLevel20;
    private RadioButton sigLevel10;
    private RadioButton sigLevel05;
    private RadioButton sigLevel01;

    /// <summary>
    /// Set by the constructor and read only when the form loads.
    /// </summary>
    public OpeningTab openingTab;
    /// <summary>
    /// Edited in place: OK and some control handlers write straight into it, and Cancel does not
    /// undo writes already made by the type and termination handlers.
    /// </summary>
    private ReliabilityAnalysis growthSet;
    private FaultTreeModel model;
    /// <summary>
    /// Position of this set in the model, compared with FindGrowthSet's result in ok_Click so that
    /// keeping the set's own name is not reported as a duplicate.
    /// </summary>
    private int growthSetIndex;
    /// <summary>
    /// False while LoadForm rebuilds the grid, true once its rows are added.
    /// </summary>
    private bool gridLoaded;
    /// <summary>
    /// Grid column positions, fixed to 0 through 3 by LoadForm before any column is built;
    /// ReadItems and itemGrid_DefaultValuesNeeded index cells by them.
    /// </summary>
    private int timeColumn;
    private int disabledColumn;
    private int quantityColumn;
    private int referenceColumn;

	#endregion Variable Declaration

	#region Constructors and Destructor

    /// <summary>
    /// Builds the controls and applies the form language, then only stores the arguments; nothing
    /// is read from growthSet until Load.
    /// </summary>
    public GrowthSetForm(FaultTreeModel model, int growthSetIndex, ReliabilityAnalysis growthSet, OpeningTab openingTab)
    {
        InitializeComponent();

        Service.SetFormLanguage(this, false);

        this.model = model;
        this.growthSetIndex = growthSetIndex;
        this.growthSet = growthSet;
        this.openingTab = openingTab;
	}

	#endregion Constructors and Destructor

	#region Windows Form Designer generated code
	
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// disposing is false on the finalizer path, and then managed components must not be
		// touched.
		if(disposing)
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

    /// <summary>
    /// Besides layout, sets behaviour the rest of the form relies on: the type combo is a sorted
    /// drop-down list, OK has no DialogResult so only ok_Click can close with OK, Cancel closes
    /// with DialogResult.Cancel, and the grid blocks user row deletion so rows go only through
    /// button1.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GrowthSetForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.generalTab = new System.Windows.Forms.TabPage();
            this.failureDistributionLabel = new System.Windows.Forms.Label();
            this.id = new System.Windows.Forms.TextBox();
            this.type = new System.Windows.Forms.ComboBox();
            this.idLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.TextBox();
            this.analysisTab = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sigLevel99 = new System.Windows.Forms.RadioButton();
            this.sigLevel95 = new System.Windows.Forms.RadioButton();
            this.sigLevel90 = new System.Windows.Forms.RadioButton();
            this.sigLevel80 = new System.Windows.Forms.RadioButton();
            this.sigLevel20 = new System.Windows.Forms.RadioButton();
            this.sigLevel10 = new System.Windows.Forms.RadioButton();
            this.sigLevel05 = new System.Windows.Forms.RadioButton();
            this.sigLevel01 = new System.Windows.Forms.RadioButton();
            this.noIterations = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cumulative = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.timeTerminated = new System.Windows.Forms.RadioButton();
            this.failureTerminated = new System.Windows.Forms.RadioButton();
            this.terminationTime = new System.Windows.Forms.TextBox();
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
            this.itemsTab = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.itemGrid = new System.Windows.Forms.DataGridView();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.analysisTab.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.itemsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.generalTab);
            this.tabControl.Controls.Add(this.analysisTab);
            this.tabControl.Controls.Add(this.notesTab);
            this.tabControl.Controls.Add(this.itemsTab);
            this.tabControl.Location = new System.Drawing.Point(11, 11);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(549, 303);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStop = false;
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.failureDistributionLabel);
            this.generalTab.Controls.Add(this.id);
            this.generalTab.Controls.Add(this.type);
            this.generalTab.Controls.Add(this.idLabel);
            this.generalTab.Controls.Add(this.descriptionLabel);
            this.generalTab.Controls.Add(this.description);
            this.generalTab.Location = new System.Drawing.Point(4, 22);
            this.generalTab.Name = "generalTab";
            this.generalTab.Padding = new System.Windows.Forms.Padding(3);
            this.generalTab.Size = new System.Drawing.Size(541, 277);
            this.generalTab.TabIndex = 0;
            this.generalTab.Text = "General";
            this.generalTab.UseVisualStyleBackColor = true;
            // 
            // failureDistributionLabel
            // 
            this.failureDistributionLabel.Location = new System.Drawing.Point(3, 75);
            this.failureDistributionLabel.Name = "failureDistributionLabel";
            this.failureDistributionLabel.Size = new System.Drawing.Size(84, 13);
            this.failureDistributionLabel.TabIndex = 22;
            this.failureDistributionLabel.Text = "Type:";
            this.failureDistributionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // id
            // 
            this.id.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.id.Location = new System.Drawing.Point(90, 46);
            this.id.Name = "id";
            this.id.Size = new System.Drawing.Size(417, 20);
            this.id.TabIndex = 0;
            // 
            // type
            // 
            this.type.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.type.FormattingEnabled = true;
            this.type.Location = new System.Drawing.Point(90, 72);
            this.type.MaxDropDownItems = 16;
            this.type.Name = "type";
            this.type.Size = new System.Drawing.Size(417, 21);
            this.type.Sorted = true;
            this.type.TabIndex = 1;
            this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
            // 
            // idLabel
            // 
            this.idLabel.Location = new System.Drawing.Point(6, 49);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(81, 13);
            this.idLabel.TabIndex = 3;
            this.idLabel.Text = "ID:";
            this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(3, 102);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(84, 13);
            this.descriptionLabel.TabIndex = 5;
            this.descriptionLabel.Text = "Description:";
            this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // description
            // 
            this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.description.Location = new System.Drawing.Point(90, 99);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(417, 60);
            this.description.TabIndex = 2;
            // 
            // analysisTab
            // 
            this.analysisTab.Controls.Add(this.groupBox2);
            this.analysisTab.Controls.Add(this.noIterations);
            this.analysisTab.Controls.Add(this.label1);
            this.analysisTab.Controls.Add(this.cumulative);
            this.analysisTab.Controls.Add(this.groupBox1);
            this.analysisTab.Location = new System.Drawing.Point(4, 22);
            this.analysisTab.Name = "analysisTab";
            this.analysisTab.Size = new System.Drawing.Size(541, 277);
            this.analysisTab.TabIndex = 2;
            this.analysisTab.Text = "Analysis Options";
            this.analysisTab.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sigLevel99);
            this.groupBox2.Controls.Add(this.sigLevel95);
            this.groupBox2.Controls.Add(this.sigLevel90);
            this.groupBox2.Controls.Add(this.sigLevel80);
            this.groupBox2.Controls.Add(this.sigLevel20);
            this.groupBox2.Controls.Add(this.sigLevel10);
            this.groupBox2.Controls.Add(this.sigLevel05);
            this.groupBox2.Controls.Add(this.sigLevel01);
            this.groupBox2.Location = new System.Drawing.Point(328, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(106, 218);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Significance level";
            // 
            // sigLevel99
            // 
            this.sigLevel99.AutoSize = true;
            this.sigLevel99.Location = new System.Drawing.Point(24, 190);
            this.sigLevel99.Name = "sigLevel99";
            this.sigLevel99.Size = new System.Drawing.Size(45, 17);
            this.sigLevel99.TabIndex = 7;
            this.sigLevel99.TabStop = true;
            this.sigLevel99.Text = "99%";
            this.sigLevel99.UseVisualStyleBackColor = true;
            // 
            // sigLevel95
            // 
            this.sigLevel95.AutoSize = true;
            this.sigLevel95.Location = new System.Drawing.Point(24, 167);
            this.sigLevel95.Name = "sigLevel95";
            this.sigLevel95.Size = new System.Drawing.Size(45, 17);
            this.sigLevel95.TabIndex = 6;
            this.sigLevel95.TabStop = true;
            this.sigLevel95.Text = "95%";
            this.sigLevel95.UseVisualStyleBackColor = true;
            // 
            // sigLevel90
            // 
            this.sigLevel90.AutoSize = true;
            this.sigLevel90.Location = new System.Drawing.Point(24, 144);
            this.sigLevel90.Name = "sigLevel90";
            this.sigLevel90.Size = new System.Drawing.Size(45, 17);
            this.sigLevel90.TabIndex = 5;
            this.sigLevel90.TabStop = true;
            this.sigLevel90.Text = "90%";
            this.sigLevel90.UseVisualStyleBackColor = true;
            // 
            // sigLevel80
            // 
            this.sigLevel80.AutoSize = true;
            this.sigLevel80.Location = new System.Drawing.Point(24, 121);
            this.sigLevel80.Name = "sigLevel80";
            this.sigLevel80.Size = new System.Drawing.Size(45, 17);
            this.sigLevel80.TabIndex = 4;
            this.sigLevel80.TabStop = true;
            this.sigLevel80.Text = "80%";
            this.sigLevel80.UseVisualStyleBackColor = true;
            // 
            // sigLevel20
            // 
            this.sigLevel20.AutoSize = true;
            this.sigLevel20.Location = new System.Drawing.Point(24, 98);
            this.sigLevel20.Name = "sigLevel20";
            this.sigLevel20.Size = new System.Drawing.Size(45, 17);
            this.sigLevel20.TabIndex = 3;
            this.sigLevel20.TabStop = true;
            this.sigLevel20.Text = "20%";
            this.sigLevel20.UseVisualStyleBackColor = true;
            // 
            // sigLevel10
            // 
            this.sigLevel10.AutoSize = true;
            this.sigLevel10.Location = new System.Drawing.Point(24, 75);
            this.sigLevel10.Name = "sigLevel10";
            this.sigLevel10.Size = new System.Drawing.Size(45, 17);
            this.sigLevel10.TabIndex = 2;
            this.sigLevel10.TabStop = true;
            this.sigLevel10.Text = "10%";
            this.sigLevel10.UseVisualStyleBackColor = true;
            // 
            // sigLevel05
            // 
            this.sigLevel05.AutoSize = true;
            this.sigLevel05.Location = new System.Drawing.Point(24, 52);
            this.sigLevel05.Name = "sigLevel05";
            this.sigLevel05.Size = new System.Drawing.Size(39, 17);
            this.sigLevel05.TabIndex = 1;
            this.sigLevel05.TabStop = true;
            this.sigLevel05.Text = "5%";
            this.sigLevel05.UseVisualStyleBackColor = true;
            // 
            // sigLevel01
            // 
            this.sigLevel01.AutoSize = true;
            this.sigLevel01.Location = new System.Drawing.Point(24, 29);
            this.sigLevel01.Name = "sigLevel01";
            this.sigLevel01.Size = new System.Drawing.Size(39, 17);
            this.sigLevel01.TabIndex = 0;
            this.sigLevel01.TabStop = true;
            this.sigLevel01.Text = "1%";
            this.sigLevel01.UseVisualStyleBackColor = true;
            // 
            // noIterations
            // 
            this.noIterations.Location = new System.Drawing.Point(169, 209);
            this.noIterations.Name = "noIterations";
            this.noIterations.Size = new System.Drawing.Size(36, 20);
            this.noIterations.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 212);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Number of iterations:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cumulative
            // 
            this.cumulative.AutoSize = true;
            this.cumulative.Location = new System.Drawing.Point(58, 30);
            this.cumulative.Name = "cumulative";
            this.cumulative.Size = new System.Drawing.Size(126, 17);
            this.cumulative.TabIndex = 0;
            this.cumulative.Text = "Cumulative time/trials";
            this.cumulative.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.timeTerminated);
            this.groupBox1.Controls.Add(this.failureTerminated);
            this.groupBox1.Controls.Add(this.terminationTime);
            this.groupBox1.Location = new System.Drawing.Point(54, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(201, 108);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Test terminator";
            // 
            // timeTerminated
            // 
            this.timeTerminated.AutoSize = true;
            this.timeTerminated.Location = new System.Drawing.Point(18, 54);
            this.timeTerminated.Name = "timeTerminated";
            this.timeTerminated.Size = new System.Drawing.Size(48, 17);
            this.timeTerminated.TabIndex = 1;
            this.timeTerminated.TabStop = true;
            this.timeTerminated.Text = "Time";
            this.timeTerminated.UseVisualStyleBackColor = true;
            this.timeTerminated.CheckedChanged += new System.EventHandler(this.timeTerminated_CheckedChanged);
            // 
            // failureTerminated
            // 
            this.failureTerminated.AutoSize = true;
            this.failureTerminated.Location = new System.Drawing.Point(18, 31);
            this.failureTerminated.Name = "failureTerminated";
            this.failureTerminated.Size = new System.Drawing.Size(56, 17);
            this.failureTerminated.TabIndex = 0;
            this.failureTerminated.TabStop = true;
            this.failureTerminated.Text = "Failure";
            this.failureTerminated.UseVisualStyleBackColor = true;
            this.failureTerminated.CheckedChanged += new System.EventHandler(this.failureTerminated_CheckedChanged);
            // 
            // terminationTime
            // 
            this.terminationTime.Location = new System.Drawing.Point(18, 77);
            this.terminationTime.Name = "terminationTime";
            this.terminationTime.Size = new System.Drawing.Size(100, 20);
            this.terminationTime.TabIndex = 2;
            // 
            // notesTab
            // 
            this.notesTab.Controls.Add(this.tabControl1);
            this.notesTab.Location = new System.Drawing.Point(4, 22);
            this.notesTab.Name = "notesTab";
            this.notesTab.Padding = new System.Windows.Forms.Padding(3);
            this.notesTab.Size = new System.Drawing.Size(541, 277);
            this.notesTab.TabIndex = 1;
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
            this.tabControl1.Location = new System.Drawing.Point(6, 13);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(529, 258);
            this.tabControl1.TabIndex = 1;
            // 
            // notes1Tab
            // 
            this.notes1Tab.Controls.Add(this.notes1);
            this.notes1Tab.Location = new System.Drawing.Point(4, 22);
            this.notes1Tab.Name = "notes1Tab";
            this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
            this.notes1Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes1.Size = new System.Drawing.Size(509, 220);
            this.notes1.TabIndex = 3;
            // 
            // notes2Tab
            // 
            this.notes2Tab.Controls.Add(this.notes2);
            this.notes2Tab.Location = new System.Drawing.Point(4, 22);
            this.notes2Tab.Name = "notes2Tab";
            this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
            this.notes2Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes2.Size = new System.Drawing.Size(509, 220);
            this.notes2.TabIndex = 4;
            // 
            // notes3Tab
            // 
            this.notes3Tab.Controls.Add(this.notes3);
            this.notes3Tab.Location = new System.Drawing.Point(4, 22);
            this.notes3Tab.Name = "notes3Tab";
            this.notes3Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes3.Size = new System.Drawing.Size(509, 220);
            this.notes3.TabIndex = 4;
            // 
            // notes4Tab
            // 
            this.notes4Tab.Controls.Add(this.notes4);
            this.notes4Tab.Location = new System.Drawing.Point(4, 22);
            this.notes4Tab.Name = "notes4Tab";
            this.notes4Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes4.Size = new System.Drawing.Size(509, 220);
            this.notes4.TabIndex = 5;
            // 
            // notes5Tab
            // 
            this.notes5Tab.Controls.Add(this.notes5);
            this.notes5Tab.Location = new System.Drawing.Point(4, 22);
            this.notes5Tab.Name = "notes5Tab";
            this.notes5Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes5.Size = new System.Drawing.Size(509, 220);
            this.notes5.TabIndex = 5;
            // 
            // notes6Tab
            // 
            this.notes6Tab.Controls.Add(this.notes6);
            this.notes6Tab.Location = new System.Drawing.Point(4, 22);
            this.notes6Tab.Name = "notes6Tab";
            this.notes6Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes6.Size = new System.Drawing.Size(509, 220);
            this.notes6.TabIndex = 5;
            // 
            // notes7Tab
            // 
            this.notes7Tab.Controls.Add(this.notes7);
            this.notes7Tab.Location = new System.Drawing.Point(4, 22);
            this.notes7Tab.Name = "notes7Tab";
            this.notes7Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes7.Size = new System.Drawing.Size(509, 220);
            this.notes7.TabIndex = 5;
            // 
            // notes8Tab
            // 
            this.notes8Tab.Controls.Add(this.notes8);
            this.notes8Tab.Location = new System.Drawing.Point(4, 22);
            this.notes8Tab.Name = "notes8Tab";
            this.notes8Tab.Size = new System.Drawing.Size(521, 232);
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
            this.notes8.Size = new System.Drawing.Size(509, 220);
            this.notes8.TabIndex = 5;
            // 
            // itemsTab
            // 
            this.itemsTab.Controls.Add(this.button1);
            this.itemsTab.Controls.Add(this.itemGrid);
            this.itemsTab.Location = new System.Drawing.Point(4, 22);
            this.itemsTab.Name = "itemsTab";
            this.itemsTab.Size = new System.Drawing.Size(541, 277);
            this.itemsTab.TabIndex = 3;
            this.itemsTab.Text = "Items";
            this.itemsTab.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(7, 251);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 23);
            this.button1.TabIndex = 6;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // itemGrid
            // 
            this.itemGrid.AllowUserToDeleteRows = false;
            this.itemGrid.AllowUserToResizeRows = false;
            this.itemGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.itemGrid.BackgroundColor = System.Drawing.Color.White;
            this.itemGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.itemGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.itemGrid.Location = new System.Drawing.Point(7, 12);
            this.itemGrid.Name = "itemGrid";
            this.itemGrid.RowHeadersWidth = 26;
            this.itemGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.itemGrid.Size = new System.Drawing.Size(522, 234);
            this.itemGrid.TabIndex = 5;
            this.itemGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.itemGrid_CellValidating);
            this.itemGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.itemGrid_DataError);
            this.itemGrid.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.itemGrid_DefaultValuesNeeded);
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(481, 320);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 19;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.Location = new System.Drawing.Point(400, 320);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 18;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // GrowthSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 351);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GrowthSetForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Growth Set Properties";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.GrowthSetForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.GrowthSetForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GrowthSetForm_HelpRequested);
            this.tabControl.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.generalTab.PerformLayout();
            this.analysisTab.ResumeLayout(false);
            this.analysisTab.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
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
            this.itemsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemGrid)).EndInit();
            this.ResumeLayout(false);

    }
	#endregion Windows Form Designer generated code

    #region Form Event Handlers

    /// <summary>
    /// Fills every section before choosing the tab, so the chosen tab already shows data; a value
    /// outside the four leaves the first tab, the SelectedIndex 0 set in InitializeComponent.
    /// </summary>
    private void GrowthSetForm_Load(object sender, EventArgs e)
    {
        LoadForm(0);

        if (OpeningTab.General == openingTab)
        {
            tabControl.SelectedTab = generalTab;
        }
        else if (OpeningTab.Analysis == openingTab)
        {
            tabControl.SelectedTab = analysisTab;
        }
        else if (OpeningTab.Notes == openingTab)
        {
            tabControl.SelectedTab = notesTab;
        }
        else if (OpeningTab.Items == openingTab)
        {
            tabControl.SelectedTab = itemsTab;
        }
    }

    /// <summary>
    /// section picks what to refresh: 0 does all of it plus one-time setup (length limits, casing,
    /// title), 1 the ID, description and analysis options, 2 the type combo, 3 the item grid, 4 the
    /// notes. The title step appends to Text, so running section 0 twice repeats the suffix.
    /// </summary>
    private void LoadForm(int section)
    {
        if (section == 0)
        {
            id.MaxLength = ProjectDataManager.DefaultWidth;
            if (model.UseCustomPalette)
            {
                id.CharacterCasing = CharacterCasing.Upper;
            }
            description.MaxLength = ProjectDataManager.MaxStringLength;

            // With caption T, name A1 and notes X the caption becomes "T - A1 : X"; with empty
            // notes it is "T - A1".
            if (growthSet.Notes.Length > 0)
            {
                this.Text = this.Text + " - " + growthSet.Name + " : " + growthSet.Notes;
            }
            else
            {
                this.Text = this.Text + " - " + growthSet.Name;
            }
        }

        if (section == 0 || section == 1)
        {
            id.Text = growthSet.Name;
            description.Text = growthSet.Notes;

            // Any counting mode other than Cumulative leaves the box unchecked, and OK then stores
            // NonCumulative.
            cumulative.Checked = (growthSet.Counting == ReliabilityAnalysis.CountingMode.Cumulative);
            noIterations.Text = ValueConverter.FormatInteger(growthSet.MaxIterations);

            // Setting Checked here raises the CheckedChanged handlers, but they change nothing,
            // because each acts only when the stored kind is the other one. A kind that is neither
            // leaves both buttons unchecked and the time box disabled.
            failureTerminated.Checked = (growthSet.Termination == ReliabilityAnalysis.TerminationKind.FailureTerminated);
            if (growthSet.Termination == ReliabilityAnalysis.TerminationKind.TimeTerminated)
            {
                timeTerminated.Checked = true;
                terminationTime.Enabled = true;
            }
            else
            {
                timeTerminated.Checked = false;
                terminationTime.Enabled = false;
            }
            // The time is shown even when the box is disabled, and OK parses and stores it
            // whatever kind is chosen.
            terminationTime.Text = ValueConverter.FormatNumber(growthSet.TerminationTime);

            // At most one button matches; a percent other than these eight leaves all unchecked,
            // and OK then keeps the stored percent.
            sigLevel01.Checked = (growthSet.SignificancePercent == 1);
            sigLevel05.Checked = (growthSet.SignificancePercent == 5);
            sigLevel10.Checked = (growthSet.SignificancePercent == 10);
            sigLevel20.Checked = (growthSet.SignificancePercent == 20);
            sigLevel80.Checked = (growthSet.SignificancePercent == 80);
            sigLevel90.Checked = (growthSet.SignificancePercent == 90);
            sigLevel95.Checked = (growthSet.SignificancePercent == 95);
            sigLevel99.Checked = (growthSet.SignificancePercent == 99);
        }

        if (section == 0 || section == 2)
        {
            // BeginUpdate and EndUpdate hold redraws while the list is rebuilt; the not-set label
            // is added first, but Sorted places it in text order among the type IDs.
            type.BeginUpdate();
            type.Items.Clear();
            type.Items.Add(ValueConverter.GetNotSetLabel());
            for (int i = 0; i < model.GrowthSetTypeCount(); i++)
            {
                LabelItem growthSetType = model.GetGrowthSetType(i);
                type.Items.Add(growthSetType.Id);
            }

            // SelectedRow -1 means not set; any other value is a model type index, turned into its
            // ID and found by exact text. If nothing matches, index stays -1 and the combo shows
            // no selection. A change of SelectedIndex raises type_SelectedIndexChanged, which maps
            // the text back through FindGrowthSetType.
            int index = -1;
            if (growthSet.SelectedRow == -1)
            {
                index = type.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                LabelItem selectedType = model.GetGrowthSetType(growthSet.SelectedRow);
                index = type.FindStringExact(selectedType.Id);
            }
            type.SelectedIndex = index;
            type.EndUpdate();
        }

        if (section == 0 || section == 3)
        {
            gridLoaded = false;
            timeColumn = 0;
            disabledColumn = 1;
            quantityColumn = 2;
            referenceColumn = 3;

            // Header and cell fonts and colours come from the startup settings, with the stored
            // integer style cast to FontStyle.
            Font columnFont = new Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
            Color columnColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
            Font cellFont = new Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (FontStyle)StartupSettings.Settings.fontGridCellsStyle);
            Color cellColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
            itemGrid.Font = cellFont;
            itemGrid.ForeColor = cellColor;
            itemGrid.ColumnHeadersDefaultCellStyle.Font = columnFont;
            itemGrid.ColumnHeadersDefaultCellStyle.ForeColor = columnColor;

            // Rows are cleared before columns, and both before the rebuild, so rerunning this
            // section does not stack columns.
            itemGrid.Rows.Clear();
            itemGrid.Columns.Clear();

            // Each pass gives column j a name, a translated header, a width and a cell template,
            // and passes a different IncludeColumn number to the table; only the Disabled column
            // uses check box cells.
            TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.GrowthSetItems);
            for (int j = 0; j < 4; j++)
            {
                DataGridViewColumn column = new DataGridViewColumn();
                if (j == timeColumn)
                {
                    table.IncludeColumn(2);
                    column.Name = "Time/Trials";
                    column.HeaderText = Translator.Translate("Time/Trials");
                    column.Width = 80;
                    column.CellTemplate = new DataGridViewTextBoxCell();
                }
                else if (j == disabledColumn)
                {
                    table.IncludeColumn(4);
                    column.Name = "Disabled";
                    column.HeaderText = Translator.Translate("Disabled");
                    column.Width = 80;
                    column.CellTemplate = new DataGridViewCheckBoxCell();
                }
                else if (j == quantityColumn)
                {
                    table.IncludeColumn(5);
                    column.Name = "Quantity";
                    column.HeaderText = Translator.Translate("Quantity");
                    column.Width = 80;
                    column.CellTemplate = new DataGridViewTextBoxCell();
                }
                else if (j == referenceColumn)
                {
                    table.IncludeColumn(6);
                    column.Name = "ReferenceID";
                    column.HeaderText = Translator.Translate("Reference ID");
                    column.Width = 180;
                    column.CellTemplate = new DataGridViewTextBoxCell();
                }
                itemGrid.Columns.Add(column);
            }

            // Rows are built off the grid, each with one cell per column of the matching type,
            // then filled and added in one AddRange. Tag keeps the point's index in growthSet: 3
            // points give rows tagged 0, 1 and 2, and the grid then shows a fourth, empty row for
            // new entries.
            DataGridViewRow[] rows = new DataGridViewRow[growthSet.GetPointCount()];
            for (int row = 0; row < growthSet.GetPointCount(); row++)
            {
                rows[row] = new DataGridViewRow();
                rows[row].Tag = row;
                for (int col = 0; col < itemGrid.Columns.Count; col++)
                {
                    DataGridViewCell cell;
                    if (col == disabledColumn)
                    {
                        cell = new DataGridViewCheckBoxCell();
                    }
                    else
                    {
                        cell = new DataGridViewTextBoxCell();
                    }
                    rows[row].Cells.Add(cell);
                }
            }

            for (int row = 0; row < growthSet.GetPointCount(); row++)
            {
                ApportionmentState item = growthSet.GetPoint(row);
                // Quantity is shown from the point's Version and the Disabled box from IsEnabled;
                // the time cell is painted beige.
                rows[row].Cells[timeColumn].Value = ValueConverter.FormatNumber(item.MinValue);
                rows[row].Cells[disabledColumn].Value = item.IsEnabled;
                rows[row].Cells[quantityColumn].Value = ValueConverter.FormatInteger(item.Version);
                rows[row].Cells[referenceColumn].Value = item.Name;
                rows[row].Cells[timeColumn].Style.BackColor = Color.Beige;
            }
            itemGrid.Rows.AddRange(rows);
            gridLoaded = true;
        }

        if (section == 0 || section == 4)
        {
            notes1.Text = growthSet.Units;
            notes2.Text = growthSet.TimeUnits;
            notes3.Text = growthSet.Source;
            notes4.Text = growthSet.Reference;
            notes5.Text = growthSet.Analyst;
            notes6.Text = growthSet.Contact;
            notes7.Text = growthSet.Organization;
            notes8.Text = growthSet.Keywords;

            notes1.MaxLength = ProjectDataManager.RowLimit;
            notes2.MaxLength = ProjectDataManager.RowLimit;
            notes3.MaxLength = ProjectDataManager.RowLimit;
            notes4.MaxLength = ProjectDataManager.RowLimit;
            notes5.MaxLength = ProjectDataManager.RowLimit;
            notes6.MaxLength = ProjectDataManager.RowLimit;
            notes7.MaxLength = ProjectDataManager.RowLimit;
            notes8.MaxLength = ProjectDataManager.RowLimit;

            // Tab captions come from the model's ResourceNames, which must hold at least eight
            // entries or the indexing throws.
            notes1Tab.Text = model.ResourceNames[0];
            notes2Tab.Text = model.ResourceNames[1];
            notes3Tab.Text = model.ResourceNames[2];
            notes4Tab.Text = model.ResourceNames[3];
            notes5Tab.Text = model.ResourceNames[4];
            notes6Tab.Text = model.ResourceNames[5];
            notes7Tab.Text = model.ResourceNames[6];
            notes8Tab.Text = model.ResourceNames[7];
        }
    }

    /// <summary>
    /// Copies every control into growthSet first and then runs the checks. A failed check shows a
    /// message and returns, leaving the dialog open with those values already stored in the object.
    /// </summary>
    private void ok_Click(object sender, EventArgs e)
    {
        growthSet.Name = id.Text.Trim();
        growthSet.Notes = description.Text.Trim();

        if (cumulative.Checked)
        {
            growthSet.Counting = ReliabilityAnalysis.CountingMode.Cumulative;
        }
        else
        {
            growthSet.Counting = ReliabilityAnalysis.CountingMode.NonCumulative;
        }
        // MaxIterations and TerminationTime are parsed straight from the text, with no range check
        // here.
        growthSet.MaxIterations = ValueConverter.ParseInt(noIterations.Text);

        // If neither termination button is checked, the stored kind is kept.
        if (failureTerminated.Checked)
        {
            growthSet.Termination = ReliabilityAnalysis.TerminationKind.FailureTerminated;
        }
        else if (timeTerminated.Checked)
        {
            growthSet.Termination = ReliabilityAnalysis.TerminationKind.TimeTerminated;
        }
        growthSet.TerminationTime = ValueConverter.ParseDouble(terminationTime.Text);

        if (sigLevel01.Checked)
        {
            growthSet.SignificancePercent = 1;
        }
        else if (sigLevel05.Checked)
        {
            growthSet.SignificancePercent = 5;
        }
        else if (sigLevel10.Checked)
        {
            growthSet.SignificancePercent = 10;
        }
        else if (sigLevel20.Checked)
        {
            growthSet.SignificancePercent = 20;
        }
        else if (sigLevel80.Checked)
        {
            growthSet.SignificancePercent = 80;
        }
        else if (sigLevel90.Checked)
        {
            growthSet.SignificancePercent = 90;
        }
        else if (sigLevel95.Checked)
        {
            growthSet.SignificancePercent = 95;
        }
        else if (sigLevel99.Checked)
        {
            growthSet.SignificancePercent = 99;
        }

        growthSet.Units = notes1.Text.Trim();
        growthSet.TimeUnits = notes2.Text.Trim();
        growthSet.Source = notes3.Text.Trim();
        growthSet.Reference = notes4.Text.Trim();
        growthSet.Analyst = notes5.Text.Trim();
        growthSet.Contact = notes6.Text.Trim();
        growthSet.Organization = notes7.Text.Trim();
        growthSet.Keywords = notes8.Text.Trim();

        // When editing the set at index 2, a name found at 2 is its own and passes, one found at 5
        // is refused, and -1 means no set has that name.
        int existing = model.FindGrowthSet(growthSet.Name);
        if (existing != -1 && growthSetIndex != existing)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }

        // ReadItems returns true when some row failed, the opposite sense of a success flag.
        if (ReadItems())
        {
            MessageHelper.ShowMessage(Translator.Translate("Invalid item data - see highlighted fields in 'Items' tab"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }

        // Points are sorted only after every row passes; if HasValidData is false, the dialog
        // stays open with no message from this method.
        growthSet.BuildSortedPoints();
        if (growthSet.HasValidData())
        {
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Replaces all points of growthSet with one per grid row, skipping the last row, the grid's
    /// empty new row. Every row is stored even when it fails; failing cells turn red and passing
    /// ones go back to white, so the colours reflect the latest OK.
    /// </summary>
    private bool ReadItems()
    {
        bool hasErrors = false;
        growthSet.ClearPoints();
        for (int row = 0; row < itemGrid.Rows.Count - 1; row++)
        {
            int index = growthSet.AddPoint();
            ApportionmentState item = growthSet.GetPoint(index);
            DataGridViewRow gridRow = itemGrid.Rows[row];
            // FormattedValue is read rather than Value, so text cells and the check box both give
            // a string; IsTrueText turns the check box text back into a bool.
            item.MinValue = ValueConverter.ParseDouble(gridRow.Cells[timeColumn].FormattedValue.ToString().Trim());
            item.IsEnabled = ValueConverter.IsTrueText(gridRow.Cells[disabledColumn].FormattedValue.ToString().Trim());
            item.Version = ValueConverter.ParseInt(gridRow.Cells[quantityColumn].FormattedValue.ToString().Trim());
            item.Name = gridRow.Cells[referenceColumn].FormattedValue.ToString().Trim();

            // A time of 0 or below is flagged; a quantity is flagged only below 0, so 0 is
            // allowed.
            if (item.MinValue <= 0.0)
            {
                hasErrors = true;
                gridRow.Cells[timeColumn].Style.BackColor = Color.Red;
                gridRow.Cells[timeColumn].Style.SelectionBackColor = Color.Red;
            }
            else
            {
                gridRow.Cells[timeColumn].Style.BackColor = Color.White;
                // Resetting SelectionBackColor to the grid default clears the red highlight when a
                // selected row becomes valid.
                gridRow.Cells[timeColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
            }

            if (item.Version < 0)
            {
                hasErrors = true;
                gridRow.Cells[quantityColumn].Style.BackColor = Color.Red;
                gridRow.Cells[quantityColumn].Style.SelectionBackColor = Color.Red;
            }
            else
            {
                gridRow.Cells[quantityColumn].Style.BackColor = Color.White;
                gridRow.Cells[quantityColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
            }
        }
        return hasErrors;
    }

    /// <summary>
    /// Maps the chosen text back to a model type index; with nothing selected, the empty string is
    /// looked up. SelectedRow is written at once, not on OK, and only when it differs.
    /// </summary>
    private void type_SelectedIndexChanged(object sender, EventArgs e)
    {
        string selected = "";
        if (type.SelectedIndex >= 0)
        {
            selected = (string)type.Items[type.SelectedIndex];
        }

        int index = model.FindGrowthSetType(selected);
        if (index != growthSet.SelectedRow)
        {
            growthSet.SelectedRow = index;
        }
    }

    /// <summary>
    /// Accepts every edit; values are checked only by ReadItems on OK.
    /// </summary>
    private void itemGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
    }

    /// <summary>
    /// Handling DataError, even with an empty body, stops the grid from showing its default error
    /// dialog for a bad cell value.
    /// </summary>
    private void itemGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    /// <summary>
    /// Deletes the selected data rows. Fewer than two rows means at most the new row, so nothing is
    /// done. Selection is captured before any removal, and removal runs from the bottom so lower
    /// indexes stay valid: with data rows 0 to 2 and rows 0 and 2 selected, row 2 goes first, then
    /// row 0, leaving the old row 1.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        if (itemGrid.Rows.Count < 2)
        {
            return;
        }

        bool[] selected = new bool[itemGrid.Rows.Count - 1];
        for (int row = itemGrid.Rows.Count - 2; row >= 0; row--)
        {
            selected[row] = itemGrid.Rows[row].Selected;
        }
        for (int row = itemGrid.Rows.Count - 2; row >= 0; row--)
        {
            if (selected[row])
            {
                itemGrid.Rows.RemoveAt(row);
            }
        }
    }

    /// <summary>
    /// Prepares a row the user starts typing in: a beige time cell like the loaded rows, and a
    /// quantity taken from the Version of a newly constructed point.
    /// </summary>
    private void itemGrid_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
    {
        ApportionmentState item = new ApportionmentState();
        e.Row.Cells[timeColumn].Style.BackColor = Color.Beige;
        e.Row.Cells[quantityColumn].Value = ValueConverter.FormatInteger(item.Version);
    }

    /// <summary>
    /// F1 opens the help page for the current top-level tab; any other tab opens nothing.
    /// </summary>
    private void GrowthSetForm_HelpRequested(object sender, HelpEventArgs e)
    {
        if (tabControl.SelectedTab == generalTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_General.htm");
        }
        else if (tabControl.SelectedTab == analysisTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_Analysis.htm");
        }
        else if (tabControl.SelectedTab == notesTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_Notes.htm");
        }
        else if (tabControl.SelectedTab == itemsTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_Items.htm");
        }
    }

    /// <summary>
    /// Uses the same mapping as F1; setting Cancel stops the title-bar help button from entering
    /// its default click-for-help mode.
    /// </summary>
    private void GrowthSetForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        e.Cancel = true;

        if (tabControl.SelectedTab == generalTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_General.htm");
        }
        else if (tabControl.SelectedTab == analysisTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_Analysis.htm");
        }
        else if (tabControl.SelectedTab == notesTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_Notes.htm");
        }
        else if (tabControl.SelectedTab == itemsTab)
        {
            HelpLauncher.ShowHelp("Growth_Set_Form_Items.htm");
        }
    }

    /// <summary>
    /// CheckedChanged fires when this button is checked or unchecked; the handler goes by the
    /// stored kind, not the button state, and only switches a stored Time to Failure.
    /// </summary>
    private void failureTerminated_CheckedChanged(object sender, EventArgs e)
    {
        if (growthSet.Termination == ReliabilityAnalysis.TerminationKind.TimeTerminated)
        {
            growthSet.Termination = ReliabilityAnalysis.TerminationKind.FailureTerminated;
            // The termination time box follows the stored kind; the fields typed so far stay.
            terminationTime.Enabled = false;
        }
    }

    /// <summary>
    /// Mirror of failureTerminated_CheckedChanged: it only switches a stored Failure to Time and
    /// enables the time box.
    /// </summary>
    private void timeTerminated_CheckedChanged(object sender, EventArgs e)
    {
        if (growthSet.Termination == ReliabilityAnalysis.TerminationKind.FailureTerminated)
        {
            growthSet.Termination = ReliabilityAnalysis.TerminationKind.TimeTerminated;
            terminationTime.Enabled = true;
        }
    }

    #endregion
}
