/*
 * A modal "Plot Options" dialog with three tabs: criticality matrix, contribution and RPN history.
 * The constructor stores a settings object and the tab to open. Load fills every control from
 * those settings through UpdateControls(0) and then selects the tab. While UpdateControls writes
 * to controls it sets the updating flag, so change handlers return early. The pie chart, pie label
 * style, plot type, ISO toggle and block handlers write to the settings as soon as they fire. OK
 * copies the remaining values and closes only if CanCheckIn returns true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class FMPlotForm : Form
{
	/// <summary>
	/// The member order drives the tab choice in FMPlotForm_Load.
	/// </summary>
	public enum TabSelection
	{
		Criticality,
		Contribution,
		RpnHistory
	}

	/// <summary>
	/// Owns imageList and toolTip, which are created with this container, so disposing it releases
	/// both.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private ImageList imageList;
	private TabControl tabControl;
	private TabPage criticalityMatrixTab;
	private CheckBox criticalityMatrixLogScale;
	private CheckBox criticalityMatrixReverse;
	private CheckBox criticalityMatrixShowGrid;
	private TabPage contributionTab;
	private CheckBox contributionLogScale;
	private Label contributionPieLabelStyleLabel;
	private ComboBox contributionPieLabelStyle;
	private CheckBox contributionShowLegend;
	private CheckBox contributionPieChart;
	private CheckBox contributionShowGrid;
	private TextBox contributionNoValues;
	private Label label8;
	private TabPage rpnHistoryTab;
	private Button cancel;
	private Button ok;
	private CheckBox contributionBlockByTreeSelection;
	private Button contributionBlockButton;
	private Label contributionBlockLabel;
	private ComboBox contributionBlock;
	private CheckBox rpnHistoryShowGrid;
	private ToolTip toolTip;
	private Label label1;
	private ComboBox contributionPlotType;
	private GroupBox contributionIsoRatesGroup;
	private CheckBox isoNSR;
	private CheckBox isoMPFD;
	private CheckBox isoMPFL;
	private CheckBox isoMPFP;
	private CheckBox isoRF;
	private CheckBox isoSPF;
	private CheckBox isoS;
	private CheckBox contributionShowISO;
	private CheckBox contributionShowModes;
	private CheckBox criticalityMatrixOccurrencePreference;

	/// <summary>
	/// The same object is read by UpdateControls and written by the handlers and ok_Click.
	/// </summary>
	private FaultTreeModel settings;	// Settings class
	public FMPlotForm.TabSelection tabSelection;	// Which tab is displayed
	/// <summary>
	/// True only while UpdateControls runs. Without it, setting Checked or SelectedIndex in code
	/// would fire the change handlers, which would write back to the settings and start nested
	/// refreshes.
	/// </summary>
	private bool updating;	// GUI is being updated

	// Dispose the window when closing it
	protected override void Dispose(bool disposing)
	{
		// Managed components are released only on an explicit Dispose, not from a finalizer.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	// Initialize the GUI
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMPlotForm));
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		this.tabControl = new System.Windows.Forms.TabControl();
		this.criticalityMatrixTab = new System.Windows.Forms.TabPage();
		this.criticalityMatrixLogScale = new System.Windows.Forms.CheckBox();
		this.criticalityMatrixReverse = new System.Windows.Forms.CheckBox();
		this.criticalityMatrixShowGrid = new System.Windows.Forms.CheckBox();
		this.contributionTab = new System.Windows.Forms.TabPage();
		this.contributionShowModes = new System.Windows.Forms.CheckBox();
		this.contributionShowISO = new System.Windows.Forms.CheckBox();
		this.contributionIsoRatesGroup = new System.Windows.Forms.GroupBox();
		this.isoMPFD = new System.Windows.Forms.CheckBox();
		this.isoMPFL = new System.Windows.Forms.CheckBox();
		this.isoMPFP = new System.Windows.Forms.CheckBox();
		this.isoRF = new System.Windows.Forms.CheckBox();
		this.isoSPF = new System.Windows.Forms.CheckBox();
		this.isoS = new System.Windows.Forms.CheckBox();
		this.isoNSR = new System.Windows.Forms.CheckBox();
		this.label1 = new System.Windows.Forms.Label();
		this.contributionPlotType = new System.Windows.Forms.ComboBox();
		this.contributionBlockByTreeSelection = new System.Windows.Forms.CheckBox();
		this.contributionBlockButton = new System.Windows.Forms.Button();
		this.contributionBlockLabel = new System.Windows.Forms.Label();
		this.contributionBlock = new System.Windows.Forms.ComboBox();
		this.contributionLogScale = new System.Windows.Forms.CheckBox();
		this.contributionPieLabelStyleLabel = new System.Windows.Forms.Label();
		this.contributionPieLabelStyle = new System.Windows.Forms.ComboBox();
		this.contributionShowLegend = new System.Windows.Forms.CheckBox();
		this.contributionPieChart = new System.Windows.Forms.CheckBox();
		this.contributionShowGrid = new System.Windows.Forms.CheckBox();
		this.contributionNoValues = new System.Windows.Forms.TextBox();
		this.label8 = new System.Windows.Forms.Label();
		this.rpnHistoryTab = new System.Windows.Forms.TabPage();
		this.rpnHistoryShowGrid = new System.Windows.Forms.CheckBox();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.criticalityMatrixOccurrencePreference = new System.Windows.Forms.CheckBox();
		this.tabControl.SuspendLayout();
		this.criticalityMatrixTab.SuspendLayout();
		this.contributionTab.SuspendLayout();
		this.contributionIsoRatesGroup.SuspendLayout();
		this.rpnHistoryTab.SuspendLayout();
		this.SuspendLayout();
		// 
		// imageList
		// 
		this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
		this.imageList.TransparentColor = System.Drawing.Color.White;
		this.imageList.Images.SetKeyName(0, "Find.bmp");
		this.imageList.Images.SetKeyName(1, "NewObject.bmp");
		this.imageList.Images.SetKeyName(2, "Edit.bmp");
		this.imageList.Images.SetKeyName(3, "Delete.bmp");
		// 
		// tabControl
		// 
		this.tabControl.Controls.Add(this.criticalityMatrixTab);
		this.tabControl.Controls.Add(this.contributionTab);
		this.tabControl.Controls.Add(this.rpnHistoryTab);
		this.tabControl.Location = new System.Drawing.Point(12, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(470, 288);
		this.tabControl.TabIndex = 0;
		// 
		// criticalityMatrixTab
		// 
		this.criticalityMatrixTab.Controls.Add(this.criticalityMatrixOccurrencePreference);
		this.criticalityMatrixTab.Controls.Add(this.criticalityMatrixLogScale);
		this.criticalityMatrixTab.Controls.Add(this.criticalityMatrixReverse);
		this.criticalityMatrixTab.Controls.Add(this.criticalityMatrixShowGrid);
		this.criticalityMatrixTab.Location = new System.Drawing.Point(4, 22);
		this.criticalityMatrixTab.Name = "criticalityMatrixTab";
		this.criticalityMatrixTab.Size = new System.Drawing.Size(462, 262);
		this.criticalityMatrixTab.TabIndex = 2;
		this.criticalityMatrixTab.Text = "Criticality Matrix";
		this.criticalityMatrixTab.UseVisualStyleBackColor = true;
		// 
		// criticalityMatrixLogScale
		// 
		this.criticalityMatrixLogScale.AutoSize = true;
		this.criticalityMatrixLogScale.Location = new System.Drawing.Point(130, 92);
		this.criticalityMatrixLogScale.Name = "criticalityMatrixLogScale";
		this.criticalityMatrixLogScale.Size = new System.Drawing.Size(72, 17);
		this.criticalityMatrixLogScale.TabIndex = 1;
		this.criticalityMatrixLogScale.Text = "Log scale";
		this.criticalityMatrixLogScale.UseVisualStyleBackColor = true;
		// 
		// criticalityMatrixReverse
		// 
		this.criticalityMatrixReverse.AutoSize = true;
		this.criticalityMatrixReverse.Location = new System.Drawing.Point(130, 115);
		this.criticalityMatrixReverse.Name = "criticalityMatrixReverse";
		this.criticalityMatrixReverse.Size = new System.Drawing.Size(93, 17);
		this.criticalityMatrixReverse.TabIndex = 2;
		this.criticalityMatrixReverse.Text = "Reverse order";
		this.criticalityMatrixReverse.UseVisualStyleBackColor = true;
		// 
		// criticalityMatrixShowGrid
		// 
		this.criticalityMatrixShowGrid.AutoSize = true;
		this.criticalityMatrixShowGrid.Location = new System.Drawing.Point(130, 69);
		this.criticalityMatrixShowGrid.Name = "criticalityMatrixShowGrid";
		this.criticalityMatrixShowGrid.Size = new System.Drawing.Size(73, 17);
		this.criticalityMatrixShowGrid.TabIndex = 0;
		this.criticalityMatrixShowGrid.Text = "Show grid";
		this.criticalityMatrixShowGrid.UseVisualStyleBackColor = true;
		// 
		// contributionTab
		// 
		this.contributionTab.Controls.Add(this.contributionShowModes);
		this.contributionTab.Controls.Add(this.contributionShowISO);
		this.contributionTab.Controls.Add(this.contributionIsoRatesGroup);
		this.contributionTab.Controls.Add(this.label1);
		this.contributionTab.Controls.Add(this.contributionPlotType);
		this.contributionTab.Controls.Add(this.contributionBlockByTreeSelection);
		this.contributionTab.Controls.Add(this.contributionBlockButton);
		this.contributionTab.Controls.Add(this.contributionBlockLabel);
		this.contributionTab.Controls.Add(this.contributionBlock);
		this.contributionTab.Controls.Add(this.contributionLogScale);
		this.contributionTab.Controls.Add(this.contributionPieLabelStyleLabel);
		this.contributionTab.Controls.Add(this.contributionPieLabelStyle);
		this.contributionTab.Controls.Add(this.contributionShowLegend);
		this.contributionTab.Controls.Add(this.contributionPieChart);
		this.contributionTab.Controls.Add(this.contributionShowGrid);
		this.contributionTab.Controls.Add(this.contributionNoValues);
		this.contributionTab.Controls.Add(this.label8);
		this.contributionTab.Location = new System.Drawing.Point(4, 22);
		this.contributionTab.Name = "contributionTab";
		this.contributionTab.Padding = new System.Windows.Forms.Padding(3);
		this.contributionTab.Size = new System.Drawing.Size(462, 262);
		this.contributionTab.TabIndex = 1;
		this.contributionTab.Text = "Contribution";
		this.contributionTab.UseVisualStyleBackColor = true;
		// 
		// contributionShowModes
		// 
		this.contributionShowModes.AutoSize = true;
		this.contributionShowModes.Location = new System.Drawing.Point(99, 10);
		this.contributionShowModes.Name = "contributionShowModes";
		this.contributionShowModes.Size = new System.Drawing.Size(118, 17);
		this.contributionShowModes.TabIndex = 225;
		this.contributionShowModes.Text = "Show failure modes";
		this.contributionShowModes.UseVisualStyleBackColor = true;
		// 
		// contributionShowISO
		// 
		this.contributionShowISO.AutoSize = true;
		this.contributionShowISO.Location = new System.Drawing.Point(59, 117);
		this.contributionShowISO.Name = "contributionShowISO";
		this.contributionShowISO.Size = new System.Drawing.Size(131, 17);
		this.contributionShowISO.TabIndex = 3;
		this.contributionShowISO.Text = "Show ISO 26262 data";
		this.contributionShowISO.UseVisualStyleBackColor = true;
		this.contributionShowISO.CheckedChanged += new System.EventHandler(this.contributionShowISO_CheckedChanged);
		// 
		// contributionIsoRatesGroup
		// 
		this.contributionIsoRatesGroup.Controls.Add(this.isoMPFD);
		this.contributionIsoRatesGroup.Controls.Add(this.isoMPFL);
		this.contributionIsoRatesGroup.Controls.Add(this.isoMPFP);
		this.contributionIsoRatesGroup.Controls.Add(this.isoRF);
		this.contributionIsoRatesGroup.Controls.Add(this.isoSPF);
		this.contributionIsoRatesGroup.Controls.Add(this.isoS);
		this.contributionIsoRatesGroup.Controls.Add(this.isoNSR);
		this.contributionIsoRatesGroup.Location = new System.Drawing.Point(51, 141);
		this.contributionIsoRatesGroup.Name = "contributionIsoRatesGroup";
		this.contributionIsoRatesGroup.Size = new System.Drawing.Size(200, 82);
		this.contributionIsoRatesGroup.TabIndex = 4;
		this.contributionIsoRatesGroup.TabStop = false;
		this.contributionIsoRatesGroup.Text = "ISO 26262 Rates";
		// 
		// isoMPFD
		// 
		this.isoMPFD.AutoSize = true;
		this.isoMPFD.Location = new System.Drawing.Point(136, 22);
		this.isoMPFD.Name = "isoMPFD";
		this.isoMPFD.Size = new System.Drawing.Size(56, 17);
		this.isoMPFD.TabIndex = 4;
		this.isoMPFD.Text = "MPFD";
		this.isoMPFD.UseVisualStyleBackColor = true;
		// 
		// isoMPFL
		// 
		this.isoMPFL.AutoSize = true;
		this.isoMPFL.Location = new System.Drawing.Point(136, 60);
		this.isoMPFL.Name = "isoMPFL";
		this.isoMPFL.Size = new System.Drawing.Size(54, 17);
		this.isoMPFL.TabIndex = 6;
		this.isoMPFL.Text = "MPFL";
		this.isoMPFL.UseVisualStyleBackColor = true;
		// 
		// isoMPFP
		// 
		this.isoMPFP.AutoSize = true;
		this.isoMPFP.Location = new System.Drawing.Point(136, 41);
		this.isoMPFP.Name = "isoMPFP";
		this.isoMPFP.Size = new System.Drawing.Size(55, 17);
		this.isoMPFP.TabIndex = 5;
		this.isoMPFP.Text = "MPFP";
		this.isoMPFP.UseVisualStyleBackColor = true;
		// 
		// isoRF
		// 
		this.isoRF.AutoSize = true;
		this.isoRF.Location = new System.Drawing.Point(69, 41);
		this.isoRF.Name = "isoRF";
		this.isoRF.Size = new System.Drawing.Size(40, 17);
		this.isoRF.TabIndex = 3;
		this.isoRF.Text = "RF";
		this.isoRF.UseVisualStyleBackColor = true;
		// 
		// isoSPF
		// 
		this.isoSPF.AutoSize = true;
		this.isoSPF.Location = new System.Drawing.Point(69, 22);
		this.isoSPF.Name = "isoSPF";
		this.isoSPF.Size = new System.Drawing.Size(46, 17);
		this.isoSPF.TabIndex = 2;
		this.isoSPF.Text = "SPF";
		this.isoSPF.UseVisualStyleBackColor = true;
		// 
		// isoS
		// 
		this.isoS.AutoSize = true;
		this.isoS.Location = new System.Drawing.Point(8, 41);
		this.isoS.Name = "isoS";
		this.isoS.Size = new System.Drawing.Size(33, 17);
		this.isoS.TabIndex = 1;
		this.isoS.Text = "S";
		this.isoS.UseVisualStyleBackColor = true;
		// 
		// isoNSR
		// 
		this.isoNSR.AutoSize = true;
		this.isoNSR.Location = new System.Drawing.Point(8, 22);
		this.isoNSR.Name = "isoNSR";
		this.isoNSR.Size = new System.Drawing.Size(49, 17);
		this.isoNSR.TabIndex = 0;
		this.isoNSR.Text = "NSR";
		this.isoNSR.UseVisualStyleBackColor = true;
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(18, 88);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(79, 13);
		this.label1.TabIndex = 224;
		this.label1.Text = "Plot type:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// contributionPlotType
		// 
		this.contributionPlotType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.contributionPlotType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.contributionPlotType.FormattingEnabled = true;
		this.contributionPlotType.Location = new System.Drawing.Point(99, 84);
		this.contributionPlotType.MaxDropDownItems = 16;
		this.contributionPlotType.Name = "contributionPlotType";
		this.contributionPlotType.Size = new System.Drawing.Size(161, 21);
		this.contributionPlotType.TabIndex = 2;
		this.contributionPlotType.SelectedIndexChanged += new System.EventHandler(this.contributionPlotType_SelectedIndexChanged);
		// 
		// contributionBlockByTreeSelection
		// 
		this.contributionBlockByTreeSelection.AutoSize = true;
		this.contributionBlockByTreeSelection.Location = new System.Drawing.Point(99, 60);
		this.contributionBlockByTreeSelection.Name = "contributionBlockByTreeSelection";
		this.contributionBlockByTreeSelection.Size = new System.Drawing.Size(186, 17);
		this.contributionBlockByTreeSelection.TabIndex = 1;
		this.contributionBlockByTreeSelection.Text = "Set block by tree control selection";
		this.contributionBlockByTreeSelection.UseVisualStyleBackColor = true;
		// 
		// contributionBlockButton
		// 
		this.contributionBlockButton.Cursor = System.Windows.Forms.Cursors.Default;
		this.contributionBlockButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
		this.contributionBlockButton.FlatAppearance.BorderSize = 0;
		this.contributionBlockButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
		this.contributionBlockButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
		this.contributionBlockButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.contributionBlockButton.ForeColor = System.Drawing.SystemColors.ControlText;
		this.contributionBlockButton.ImageIndex = 0;
		this.contributionBlockButton.ImageList = this.imageList;
		this.contributionBlockButton.Location = new System.Drawing.Point(420, 33);
		this.contributionBlockButton.Margin = new System.Windows.Forms.Padding(0);
		this.contributionBlockButton.Name = "contributionBlockButton";
		this.contributionBlockButton.Size = new System.Drawing.Size(22, 21);
		this.contributionBlockButton.TabIndex = 1;
		this.contributionBlockButton.UseVisualStyleBackColor = true;
		this.contributionBlockButton.Click += new System.EventHandler(this.contributionBlockButton_Click);
		// 
		// contributionBlockLabel
		// 
		this.contributionBlockLabel.Location = new System.Drawing.Point(4, 37);
		this.contributionBlockLabel.Name = "contributionBlockLabel";
		this.contributionBlockLabel.Size = new System.Drawing.Size(93, 13);
		this.contributionBlockLabel.TabIndex = 222;
		this.contributionBlockLabel.Text = "Block:";
		this.contributionBlockLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// contributionBlock
		// 
		this.contributionBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.contributionBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.contributionBlock.FormattingEnabled = true;
		this.contributionBlock.Location = new System.Drawing.Point(99, 33);
		this.contributionBlock.MaxDropDownItems = 16;
		this.contributionBlock.Name = "contributionBlock";
		this.contributionBlock.Size = new System.Drawing.Size(318, 21);
		this.contributionBlock.Sorted = true;
		this.contributionBlock.TabIndex = 0;
		this.contributionBlock.SelectedIndexChanged += new System.EventHandler(this.contributionBlock_SelectedIndexChanged);
		// 
		// contributionLogScale
		// 
		this.contributionLogScale.AutoSize = true;
		this.contributionLogScale.Location = new System.Drawing.Point(294, 117);
		this.contributionLogScale.Name = "contributionLogScale";
		this.contributionLogScale.Size = new System.Drawing.Size(72, 17);
		this.contributionLogScale.TabIndex = 6;
		this.contributionLogScale.Text = "Log scale";
		this.contributionLogScale.UseVisualStyleBackColor = true;
		// 
		// contributionPieLabelStyleLabel
		// 
		this.contributionPieLabelStyleLabel.AutoSize = true;
		this.contributionPieLabelStyleLabel.Location = new System.Drawing.Point(294, 212);
		this.contributionPieLabelStyleLabel.Name = "contributionPieLabelStyleLabel";
		this.contributionPieLabelStyleLabel.Size = new System.Drawing.Size(101, 13);
		this.contributionPieLabelStyleLabel.TabIndex = 217;
		this.contributionPieLabelStyleLabel.Text = "Pie chart label style:";
		// 
		// contributionPieLabelStyle
		// 
		this.contributionPieLabelStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.contributionPieLabelStyle.FormattingEnabled = true;
		this.contributionPieLabelStyle.Location = new System.Drawing.Point(294, 228);
		this.contributionPieLabelStyle.MaxDropDownItems = 16;
		this.contributionPieLabelStyle.Name = "contributionPieLabelStyle";
		this.contributionPieLabelStyle.Size = new System.Drawing.Size(132, 21);
		this.contributionPieLabelStyle.TabIndex = 10;
		this.contributionPieLabelStyle.SelectedIndexChanged += new System.EventHandler(this.contributionPieLabelStyle_SelectedIndexChanged);
		// 
		// contributionShowLegend
		// 
		this.contributionShowLegend.AutoSize = true;
		this.contributionShowLegend.Location = new System.Drawing.Point(294, 180);
		this.contributionShowLegend.Name = "contributionShowLegend";
		this.contributionShowLegend.Size = new System.Drawing.Size(88, 17);
		this.contributionShowLegend.TabIndex = 8;
		this.contributionShowLegend.Text = "Show legend";
		this.contributionShowLegend.UseVisualStyleBackColor = true;
		// 
		// contributionPieChart
		// 
		this.contributionPieChart.AutoSize = true;
		this.contributionPieChart.Location = new System.Drawing.Point(294, 159);
		this.contributionPieChart.Name = "contributionPieChart";
		this.contributionPieChart.Size = new System.Drawing.Size(68, 17);
		this.contributionPieChart.TabIndex = 7;
		this.contributionPieChart.Text = "Pie chart";
		this.contributionPieChart.UseVisualStyleBackColor = true;
		this.contributionPieChart.CheckedChanged += new System.EventHandler(this.contributionPieChart_CheckedChanged);
		// 
		// contributionShowGrid
		// 
		this.contributionShowGrid.AutoSize = true;
		this.contributionShowGrid.Location = new System.Drawing.Point(294, 96);
		this.contributionShowGrid.Name = "contributionShowGrid";
		this.contributionShowGrid.Size = new System.Drawing.Size(73, 17);
		this.contributionShowGrid.TabIndex = 5;
		this.contributionShowGrid.Text = "Show grid";
		this.contributionShowGrid.UseVisualStyleBackColor = true;
		// 
		// contributionNoValues
		// 
		this.contributionNoValues.Location = new System.Drawing.Point(182, 229);
		this.contributionNoValues.Name = "contributionNoValues";
		this.contributionNoValues.Size = new System.Drawing.Size(59, 20);
		this.contributionNoValues.TabIndex = 9;
		// 
		// label8
		// 
		this.label8.Location = new System.Drawing.Point(3, 232);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(176, 13);
		this.label8.TabIndex = 47;
		this.label8.Text = "Max. no. number of values:";
		this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// rpnHistoryTab
		// 
		this.rpnHistoryTab.Controls.Add(this.rpnHistoryShowGrid);
		this.rpnHistoryTab.Location = new System.Drawing.Point(4, 22);
		this.rpnHistoryTab.Name = "rpnHistoryTab";
		this.rpnHistoryTab.Size = new System.Drawing.Size(462, 262);
		this.rpnHistoryTab.TabIndex = 3;
		this.rpnHistoryTab.Text = "RPN History";
		this.rpnHistoryTab.UseVisualStyleBackColor = true;
		// 
		// rpnHistoryShowGrid
		// 
		this.rpnHistoryShowGrid.AutoSize = true;
		this.rpnHistoryShowGrid.Location = new System.Drawing.Point(177, 106);
		this.rpnHistoryShowGrid.Name = "rpnHistoryShowGrid";
		this.rpnHistoryShowGrid.Size = new System.Drawing.Size(73, 17);
		this.rpnHistoryShowGrid.TabIndex = 215;
		this.rpnHistoryShowGrid.Text = "Show grid";
		this.rpnHistoryShowGrid.UseVisualStyleBackColor = true;
		// 
		// cancel
		// 
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(407, 306);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 2;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// ok
		// 
		this.ok.Location = new System.Drawing.Point(326, 306);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 1;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new System.EventHandler(this.ok_Click);
		// 
		// toolTip
		// 
		this.toolTip.ShowAlways = true;
		// 
		// criticalityMatrixOccurrencePreference
		// 
		this.criticalityMatrixOccurrencePreference.AutoSize = true;
		this.criticalityMatrixOccurrencePreference.Location = new System.Drawing.Point(130, 138);
		this.criticalityMatrixOccurrencePreference.Name = "criticalityMatrixOccurrencePreference";
		this.criticalityMatrixOccurrencePreference.Size = new System.Drawing.Size(243, 17);
		this.criticalityMatrixOccurrencePreference.TabIndex = 3;
		this.criticalityMatrixOccurrencePreference.Text = "Process/design FMEA occurrence preference";
		this.criticalityMatrixOccurrencePreference.UseVisualStyleBackColor = true;
		// 
		// FMPlotForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(495, 337);
		this.Controls.Add(this.tabControl);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.ok);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FMPlotForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Plot Options";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FMPlotForm_HelpButtonClicked);
		this.Load += new System.EventHandler(this.FMPlotForm_Load);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FMPlotForm_HelpRequested);
		this.tabControl.ResumeLayout(false);
		this.criticalityMatrixTab.ResumeLayout(false);
		this.criticalityMatrixTab.PerformLayout();
		this.contributionTab.ResumeLayout(false);
		this.contributionTab.PerformLayout();
		this.contributionIsoRatesGroup.ResumeLayout(false);
		this.contributionIsoRatesGroup.PerformLayout();
		this.rpnHistoryTab.ResumeLayout(false);
		this.rpnHistoryTab.PerformLayout();
		this.ResumeLayout(false);

	}

	// Constructor
	public FMPlotForm(FaultTreeModel settings, FMPlotForm.TabSelection tab)
	{
		this.InitializeComponent();

		// Runs after InitializeComponent, so every control it receives already exists.
		Calbezo.Reporting.Service.SetFormLanguage(this, false);

		this.settings = settings;
		this.tabSelection = tab;
	}	// Constructor

	private void FMPlotForm_Load(object sender, EventArgs e)
	{
		// Fill the controls of the different tabs
		UpdateControls(0);

		// Select which tab is visible
		if (!(this.tabSelection == FMPlotForm.TabSelection.Criticality))
		{
			// Any value other than the three named members falls through to the contribution tab,
			// the same as Contribution.
			if (this.tabSelection != FMPlotForm.TabSelection.Contribution)
			{
				if (this.tabSelection != FMPlotForm.TabSelection.RpnHistory)
				{
					this.tabControl.SelectedTab = this.contributionTab;
				}
				else
				{
					this.tabControl.SelectedTab = this.rpnHistoryTab;
				}
			}
			else
			{
				this.tabControl.SelectedTab = this.contributionTab;
			}
		}
		else
		{
			this.tabControl.SelectedTab = this.criticalityMatrixTab;
		}
	}	// FMPlotForm_Load

	// Fill the controls of the different tabs
	private void UpdateControls(int part)
	{
		// Part 0 refreshes every group, and any other number refreshes only its own group. The
		// numbers used are 1, 2, 6, 10, 11, 12, 14 through 19. Part 19 has two blocks, so
		// UpdateControls(19) refreshes both the ISO checkbox's enabled state and the failure-modes
		// checkbox.
		this.updating = true;
		if (part == 0 || part == 1)
		{
			// The pairing of each checkbox with a settings property here must match ok_Click,
			// which writes each checkbox back to the same property.
			this.contributionShowGrid.Checked = this.settings.DisplayDashed;
			this.contributionLogScale.Checked = this.settings.DisplayOutlined;
			this.contributionPieChart.Checked = this.settings.DisplayFilled;
			this.contributionShowLegend.Checked = this.settings.DisplayInverted;
			this.contributionNoValues.Text = ValueConverter.FormatInteger(this.settings.DisplayColumns);
		}
		if (part == 0 || part == 2)
		{
			this.contributionPieLabelStyle.BeginUpdate();
			this.contributionPieLabelStyle.Items.Clear();
			for (int i = 0; i < ChartPlotter.GetLabelPlacementCount(); i++)
			{
				this.contributionPieLabelStyle.Items.Add(ChartPlotter.GetLabelPlacementName((ChartPlotter.LabelPosition)i));
			}
			this.contributionPieLabelStyle.SelectedIndex = (int)this.settings.PieLabelPosition;
			this.contributionPieLabelStyle.EndUpdate();
		}
		if (part == 0 || part == 6)
		{
			this.criticalityMatrixShowGrid.Checked = this.settings.DisplayGrouped;
			this.criticalityMatrixLogScale.Checked = this.settings.DisplayStriped;
			this.criticalityMatrixReverse.Checked = this.settings.DisplayHatched;
			this.criticalityMatrixOccurrencePreference.Checked = this.settings.DisplayDotted;
		}
		if (part == 0 || part == 10)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			this.contributionBlock.BeginUpdate();
			this.contributionBlock.Items.Clear();
			// The list is Sorted, so an item's position does not match the block index j. For
			// example, after sorting, the block at index 0 may appear below the system label or
			// another block. For that reason the selection is found by exact name instead of by
			// position.
			this.contributionBlock.Items.Add(ValueConverter.GetSystemLabel());
			for (int j = 0; j < project.FmBlockCount(); j++)
			{
				ModelData block = project.GetFmBlock(j);
				this.contributionBlock.Items.Add(block.Name);
			}
			int index = -1;
			// A DisplayRows value of -1 stands for the system entry. If no name matches,
			// FindStringExact gives -1 and the selection is cleared.
			if (this.settings.DisplayRows == -1)
			{
				index = this.contributionBlock.FindStringExact(ValueConverter.GetSystemLabel());
			}
			else
			{
				ModelData selectedBlock = project.GetFmBlock(this.settings.DisplayRows);
				index = this.contributionBlock.FindStringExact(selectedBlock.Name);
			}
			this.contributionBlock.SelectedIndex = index;
			this.contributionBlock.EndUpdate();
		}
		if (part == 0 || part == 11)
		{
			this.contributionBlockByTreeSelection.Checked = this.settings.DisplayCompact;
		}
		if (part == 0 || part == 12)
		{
			// The pie label style, its caption and the legend checkbox are usable only while the
			// pie chart option is on.
			if (this.settings.DisplayFilled)
			{
				this.contributionPieLabelStyle.Enabled = true;
				this.contributionShowLegend.Enabled = true;
				this.contributionPieLabelStyleLabel.Enabled = true;
			}
			else
			{
				this.contributionPieLabelStyle.Enabled = false;
				this.contributionShowLegend.Enabled = false;
				this.contributionPieLabelStyleLabel.Enabled = false;
			}
		}
		if (part == 0 || part == 14)
		{
			this.contributionPlotType.BeginUpdate();
			this.contributionPlotType.Items.Clear();
			// As with the label styles, the item order follows the BlockGrouping enum, so the
			// stored grouping is used directly as the index.
			for (int k = 0; k < ChartPlotter.GetSeriesTypeCount(); k++)
			{
				this.contributionPlotType.Items.Add(ChartPlotter.GetSeriesLabel((ChartPlotter.BlockGrouping)k, this.settings.SearchPhonetic));
			}
			this.contributionPlotType.SelectedIndex = (int)this.settings.BlockGrouping;
			this.contributionPlotType.EndUpdate();
		}
		if (part == 0 || part == 15)
		{
			this.rpnHistoryShowGrid.Checked = this.settings.DisplayFocusHighlight;
		}
		if (part == 0 || part == 16)
		{
			this.toolTip.SetToolTip(this.contributionBlockButton, Translator.Translate("Select a block"));
		}
		if (part == 0 || part == 17)
		{
			this.contributionShowISO.Checked = this.settings.DisplayFocusRing;
			this.isoMPFD.Checked = this.settings.DisplayKeyboardNav;
			this.isoMPFL.Checked = this.settings.DisplayScreenReader;
			this.isoMPFP.Checked = this.settings.DisplayTouchTargets;
			this.isoNSR.Checked = this.settings.DisplayAccessibleLabels;
			this.isoRF.Checked = this.settings.DisplayReducedMotion;
			this.isoS.Checked = this.settings.DisplayHighContrast;
			this.isoSPF.Checked = this.settings.DisplayLargeText;
		}
		if (part == 0 || part == 18)
		{
			// The ISO rate checkboxes are enabled only when ISO data is shown and the grouping is
			// Option0 or Option2. For example, with Option1 they are disabled even if the ISO
			// checkbox is ticked.
			if (this.settings.DisplayFocusRing && (this.settings.BlockGrouping == ChartPlotter.BlockGrouping.Option0 || this.settings.BlockGrouping == ChartPlotter.BlockGrouping.Option2))
			{
				this.isoMPFD.Enabled = true;
				this.isoMPFL.Enabled = true;
				this.isoMPFP.Enabled = true;
				this.isoNSR.Enabled = true;
				this.isoRF.Enabled = true;
				this.isoS.Enabled = true;
				this.isoSPF.Enabled = true;
				this.contributionIsoRatesGroup.Enabled = true;
			}
			else
			{
				this.isoMPFD.Enabled = false;
				this.isoMPFL.Enabled = false;
				this.isoMPFP.Enabled = false;
				this.isoNSR.Enabled = false;
				this.isoRF.Enabled = false;
				this.isoS.Enabled = false;
				this.isoSPF.Enabled = false;
				this.contributionIsoRatesGroup.Enabled = false;
			}
		}
		// The ISO checkbox itself depends only on the grouping, not on its own state.
		if (part == 0 || part == 19)
		{
			if (this.settings.BlockGrouping == ChartPlotter.BlockGrouping.Option0 || this.settings.BlockGrouping == ChartPlotter.BlockGrouping.Option2)
			{
				this.contributionShowISO.Enabled = true;
			}
			else
			{
				this.contributionShowISO.Enabled = false;
			}
		}
		if (part == 0 || part == 19)
		{
			this.contributionShowModes.Checked = this.settings.DisplayHover;
		}
		this.updating = false;
	}	// UpdateControls

	/// <summary>
	/// The pie chart, pie label style, plot type, ISO checkbox and block are not copied here
	/// because their handlers already wrote them to the settings.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		this.settings.DisplayDashed = this.contributionShowGrid.Checked;
		this.settings.DisplayOutlined = this.contributionLogScale.Checked;
		this.settings.DisplayInverted = this.contributionShowLegend.Checked;
		this.settings.DisplayColumns = ValueConverter.ParseInt(this.contributionNoValues.Text);
		this.settings.DisplayGrouped = this.criticalityMatrixShowGrid.Checked;
		this.settings.DisplayStriped = this.criticalityMatrixLogScale.Checked;
		this.settings.DisplayHatched = this.criticalityMatrixReverse.Checked;
		this.settings.DisplayDotted = this.criticalityMatrixOccurrencePreference.Checked;
		this.settings.DisplayFocusHighlight = this.rpnHistoryShowGrid.Checked;
		this.settings.DisplayCompact = this.contributionBlockByTreeSelection.Checked;
		this.settings.DisplayKeyboardNav = this.isoMPFD.Checked;
		this.settings.DisplayScreenReader = this.isoMPFL.Checked;
		this.settings.DisplayTouchTargets = this.isoMPFP.Checked;
		this.settings.DisplayAccessibleLabels = this.isoNSR.Checked;
		this.settings.DisplayReducedMotion = this.isoRF.Checked;
		this.settings.DisplayHighContrast = this.isoS.Checked;
		this.settings.DisplayLargeText = this.isoSPF.Checked;
		this.settings.DisplayHover = this.contributionShowModes.Checked;
		// The OK button has no preset DialogResult, so if CanCheckIn returns false the dialog
		// stays open with its values already written. The Cancel button closes through its own
		// DialogResult.
		if (this.settings.CanCheckIn())
		{
			base.DialogResult = DialogResult.OK;
		}
	}	// ok_Click

	private void contributionBlockButton_Click(object sender, EventArgs e)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// The picker starts at the currently stored block. A result of any other kind is ignored.
		ObjectSlot classFromTree = model.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, this.settings.DisplayRows, -1, -1));
		if (classFromTree.Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			if (this.settings.DisplayRows != classFromTree.Index)
			{
				this.settings.DisplayRows = classFromTree.Index;
				// Only the block list depends on DisplayRows, so only part 10 is refreshed.
				this.UpdateControls(10);
			}
		}
	}	// contributionBlockButton_Click

	private void contributionPieLabelStyle_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		// A selection of -1, meaning no item is selected, leaves the stored position unchanged.
		if (this.contributionPieLabelStyle.SelectedIndex >= 0)
		{
			if ((int)this.settings.PieLabelPosition != this.contributionPieLabelStyle.SelectedIndex)
			{
				this.settings.PieLabelPosition = (ChartPlotter.LabelPosition)this.contributionPieLabelStyle.SelectedIndex;
			}
		}
	}	// contributionPieLabelStyle_SelectedIndexChanged

	private void contributionPlotType_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		this.settings.BlockGrouping = (ChartPlotter.BlockGrouping)this.contributionPlotType.SelectedIndex;
		// The enabled state of both the ISO rates group and the ISO checkbox depends on
		// BlockGrouping, so both parts are refreshed.
		this.UpdateControls(18);
		this.UpdateControls(19);
	}	// contributionPlotType_SelectedIndexChanged

	private void contributionPieChart_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		this.settings.DisplayFilled = this.contributionPieChart.Checked;
		this.UpdateControls(12);
	}	// contributionPieChart_CheckedChanged

	private void contributionBlock_SelectedIndexChanged(object sender, EventArgs e)
	{
		// This handler does not check updating, so it also runs when UpdateControls(10) sets
		// SelectedIndex. It then maps the name just selected back to an index.
		FaultTreeModel model = StartupManager.GetCurrentProject();
		string blockName;
		if (this.contributionBlock.SelectedIndex >= 0)
		{
			blockName = (string)this.contributionBlock.Items[this.contributionBlock.SelectedIndex];
		}
		else
		{
			blockName = "";
		}
		// The selection is mapped back by name. With no selection the empty string is looked up,
		// and whatever FindFmBlockIndex returns for it is stored.
		int blockIndexFromString = model.FindFmBlockIndex(blockName);
		if (blockIndexFromString != this.settings.DisplayRows)
		{
			this.settings.DisplayRows = blockIndexFromString;
		}
	}	// contributionBlock_SelectedIndexChanged

	private void FMPlotForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("FM_Plot_Form.htm");
	}	// FMPlotForm_HelpRequested

	private void FMPlotForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling the event stops Windows Forms from entering its context-help cursor mode, so
		// clicking the help button opens the help page directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("FM_Plot_Form.htm");
	}	// FMPlotForm_HelpButtonClicked

	private void contributionShowISO_CheckedChanged(object sender, EventArgs e)
	{
		if (this.updating)
		{
			return;
		}
		this.settings.DisplayFocusRing = this.contributionShowISO.Checked;
		// The ISO checkbox affects only the rates group's enabled state, so part 18 is enough.
		this.UpdateControls(18);
	}	// contributionShowISO_CheckedChanged
}	// FMPlotForm
