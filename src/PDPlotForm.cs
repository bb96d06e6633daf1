/*
 * A modal dialog that edits the plot options stored in a FaultTreeModel, using four tabs plus a
 * block selector and a Y-axis choice shared by all tabs. The constructor builds the controls and
 * keeps a reference to the model. Load fills every control from the model with UpdateControls(0)
 * and then selects the requested tab. Radio, pie-chart, combo and picker handlers write into the
 * model at once and re-run chosen UpdateControls sections, guarded by the updating flag. The OK
 * handler copies the remaining checkbox and text values, and it closes only if CanCheckIn
 * succeeds. Nothing here undoes earlier writes when Cancel is pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


class PDPlotForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Owns the image list and tooltip, which are created with it in InitializeComponent and
	/// released through it in Dispose.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button cancel;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.TabControl tabControl;
	private System.Windows.Forms.TabPage parameterTab;
	private System.Windows.Forms.TabPage blockTab;
	private System.Windows.Forms.TextBox parameterTempMax;
	private System.Windows.Forms.Label parameterTempMaxLabel;
	private System.Windows.Forms.TextBox parameterTempMin;
	private System.Windows.Forms.Label parameterTempMinLabel;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.RadioButton parameterTemp;
	private System.Windows.Forms.RadioButton parameterStress;
	private System.Windows.Forms.TextBox parameterNoStressValues;
	private System.Windows.Forms.Label parameterNoStressValuesLabel;
	private System.Windows.Forms.TextBox parameterNoTempValues;
	private System.Windows.Forms.Label parameterNoTempValuesLabel;
	private System.Windows.Forms.TextBox parameterStressMax;
	private System.Windows.Forms.Label parameterStressMaxLabel;
	private System.Windows.Forms.TextBox parameterStressMin;
	private System.Windows.Forms.Label parameterStressMinLabel;
	private System.Windows.Forms.TextBox blockNoValues;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.TabPage missionTab;
	private System.Windows.Forms.GroupBox groupBox6;
	private System.Windows.Forms.RadioButton contribution;
	private System.Windows.Forms.RadioButton unavailability;
	private System.Windows.Forms.RadioButton mtbf;
	private System.Windows.Forms.RadioButton failureRate;
	private System.Windows.Forms.GroupBox groupBox5;
	private System.Windows.Forms.RadioButton missionPhase;
	private System.Windows.Forms.RadioButton missionEnvironment;
	private System.Windows.Forms.GroupBox groupBox3;
	private System.Windows.Forms.CheckBox missionGjcMissile;
	private System.Windows.Forms.CheckBox missionGjcNaval;
	private System.Windows.Forms.CheckBox missionGjcSpace;
	private System.Windows.Forms.CheckBox missionGjcAirborne;
	private System.Windows.Forms.CheckBox missionGjcGround;
	private System.Windows.Forms.CheckBox missionMilCannon;
	private System.Windows.Forms.CheckBox missionMilMissile;
	private System.Windows.Forms.CheckBox missionMilNaval;
	private System.Windows.Forms.CheckBox missionMilSpace;
	private System.Windows.Forms.CheckBox missionMilAirborne;
	private System.Windows.Forms.CheckBox missionMilGround;
	private System.Windows.Forms.CheckBox missionTelSpace;
	private System.Windows.Forms.CheckBox missionTelAirborne;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.CheckBox missionTelGround;
    /// <summary>
    /// Supplies image index 0 to both picker buttons; the stream is loaded from the form's
    /// resources.
    /// </summary>
    private ImageList buttonImageList;
    private Button blockSelectionButton;
    private Label rbdImportanceSystemComboLabel;
    private ComboBox block;
    private CheckBox blockByTreeSelection;
    private CheckBox blockLogScale;
    private Label blockPieLabelStyleLabel;
    private ComboBox blockPieLabelStyle;
    private CheckBox blockShowLegend;
    private CheckBox blockReverse;
    private CheckBox blockPieChart;
    private CheckBox blockShowGrid;
    private CheckBox parameterLogScale;
    private Label label25;
    private ComboBox parameterPlotStyle;
    private CheckBox parameterShowGrid;
    private CheckBox missionLogScale;
    private Label missionPieLabelStyleLabel;
    private ComboBox missionPieLabelStyle;
    private CheckBox missionShowLegend;
    private CheckBox missionReverse;
    private CheckBox missionPieChart;
    private CheckBox missionShowGrid;
    private CheckBox blockSort;
    private TabPage deratingTab;
    private CheckBox deratingShowGrid;
    private TextBox deratingTempMax;
    private Label label2;
    private TextBox deratingTempMin;
    private Label label3;
    private Button button1;
    private ComboBox deratingDef;
    private Label label1;
    private CheckBox deratingByTreeSelection;
    private CheckBox deratingIncludeAssociatedComponents;
    /// <summary>
    /// Holds the translated hint for blockSelectionButton, set by UpdateControls section 18.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTip;
		

	/// <summary>
	/// Disposes the components container, and with it the image list and tooltip, before the base
	/// form releases its controls.
	/// </summary>
	protected override void Dispose(bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Designer layout and event wiring. The two X-axis radios on the parameter tab share
	/// parameterStress_CheckedChanged, the two mission X-axis radios share
	/// missionEnvironment_CheckedChanged, and the four Y-axis radios share
	/// failureRate_CheckedChanged. okButton has no DialogResult of its own, so closing with OK
	/// depends entirely on okButton_Click.
	/// </summary>
	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDPlotForm));
        this.cancel = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.parameterTab = new System.Windows.Forms.TabPage();
        this.parameterLogScale = new System.Windows.Forms.CheckBox();
        this.label25 = new System.Windows.Forms.Label();
        this.parameterPlotStyle = new System.Windows.Forms.ComboBox();
        this.parameterShowGrid = new System.Windows.Forms.CheckBox();
        this.parameterNoStressValues = new System.Windows.Forms.TextBox();
        this.parameterNoStressValuesLabel = new System.Windows.Forms.Label();
        this.parameterNoTempValues = new System.Windows.Forms.TextBox();
        this.parameterNoTempValuesLabel = new System.Windows.Forms.Label();
        this.parameterStressMax = new System.Windows.Forms.TextBox();
        this.parameterStressMaxLabel = new System.Windows.Forms.Label();
        this.parameterStressMin = new System.Windows.Forms.TextBox();
        this.parameterStressMinLabel = new System.Windows.Forms.Label();
        this.parameterTempMax = new System.Windows.Forms.TextBox();
        this.parameterTempMaxLabel = new System.Windows.Forms.Label();
        this.parameterTempMin = new System.Windows.Forms.TextBox();
        this.parameterTempMinLabel = new System.Windows.Forms.Label();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.parameterTemp = new System.Windows.Forms.RadioButton();
        this.parameterStress = new System.Windows.Forms.RadioButton();
        this.missionTab = new System.Windows.Forms.TabPage();
        this.missionLogScale = new System.Windows.Forms.CheckBox();
        this.missionPieLabelStyleLabel = new System.Windows.Forms.Label();
        this.missionPieLabelStyle = new System.Windows.Forms.ComboBox();
        this.missionShowLegend = new System.Windows.Forms.CheckBox();
        this.missionReverse = new System.Windows.Forms.CheckBox();
        this.missionPieChart = new System.Windows.Forms.CheckBox();
        this.missionShowGrid = new System.Windows.Forms.CheckBox();
        this.groupBox5 = new System.Windows.Forms.GroupBox();
        this.missionPhase = new System.Windows.Forms.RadioButton();
        this.missionEnvironment = new System.Windows.Forms.RadioButton();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.missionGjcMissile = new System.Windows.Forms.CheckBox();
        this.missionGjcNaval = new System.Windows.Forms.CheckBox();
        this.missionGjcSpace = new System.Windows.Forms.CheckBox();
        this.missionGjcAirborne = new System.Windows.Forms.CheckBox();
        this.missionGjcGround = new System.Windows.Forms.CheckBox();
        this.missionMilCannon = new System.Windows.Forms.CheckBox();
        this.missionMilMissile = new System.Windows.Forms.CheckBox();
        this.missionMilNaval = new System.Windows.Forms.CheckBox();
        this.missionMilSpace = new System.Windows.Forms.CheckBox();
        this.missionMilAirborne = new System.Windows.Forms.CheckBox();
        this.missionMilGround = new System.Windows.Forms.CheckBox();
        this.missionTelSpace = new System.Windows.Forms.CheckBox();
        this.missionTelAirborne = new System.Windows.Forms.CheckBox();
        this.label7 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.missionTelGround = new System.Windows.Forms.CheckBox();
        this.blockTab = new System.Windows.Forms.TabPage();
        this.blockSort = new System.Windows.Forms.CheckBox();
        this.blockLogScale = new System.Windows.Forms.CheckBox();
        this.blockPieLabelStyleLabel = new System.Windows.Forms.Label();
        this.blockPieLabelStyle = new System.Windows.Forms.ComboBox();
        this.blockShowLegend = new System.Windows.Forms.CheckBox();
        this.blockReverse = new System.Windows.Forms.CheckBox();
        this.blockPieChart = new System.Windows.Forms.CheckBox();
        this.blockShowGrid = new System.Windows.Forms.CheckBox();
        this.blockNoValues = new System.Windows.Forms.TextBox();
        this.label8 = new System.Windows.Forms.Label();
        this.deratingTab = new System.Windows.Forms.TabPage();
        this.deratingIncludeAssociatedComponents = new System.Windows.Forms.CheckBox();
        this.deratingByTreeSelection = new System.Windows.Forms.CheckBox();
        this.deratingShowGrid = new System.Windows.Forms.CheckBox();
        this.deratingTempMax = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.deratingTempMin = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.button1 = new System.Windows.Forms.Button();
        this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
        this.deratingDef = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.groupBox6 = new System.Windows.Forms.GroupBox();
        this.contribution = new System.Windows.Forms.RadioButton();
        this.unavailability = new System.Windows.Forms.RadioButton();
        this.mtbf = new System.Windows.Forms.RadioButton();
        this.failureRate = new System.Windows.Forms.RadioButton();
        this.blockSelectionButton = new System.Windows.Forms.Button();
        this.rbdImportanceSystemComboLabel = new System.Windows.Forms.Label();
        this.block = new System.Windows.Forms.ComboBox();
        this.blockByTreeSelection = new System.Windows.Forms.CheckBox();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.tabControl.SuspendLayout();
        this.parameterTab.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.missionTab.SuspendLayout();
        this.groupBox5.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.blockTab.SuspendLayout();
        this.deratingTab.SuspendLayout();
        this.groupBox6.SuspendLayout();
        this.SuspendLayout();
        // 
        // cancel
        // 
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(439, 457);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 6;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(358, 457);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 5;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.parameterTab);
        this.tabControl.Controls.Add(this.missionTab);
        this.tabControl.Controls.Add(this.blockTab);
        this.tabControl.Controls.Add(this.deratingTab);
        this.tabControl.Location = new System.Drawing.Point(16, 116);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(498, 335);
        this.tabControl.TabIndex = 4;
        // 
        // parameterTab
        // 
        this.parameterTab.Controls.Add(this.parameterLogScale);
        this.parameterTab.Controls.Add(this.label25);
        this.parameterTab.Controls.Add(this.parameterPlotStyle);
        this.parameterTab.Controls.Add(this.parameterShowGrid);
        this.parameterTab.Controls.Add(this.parameterNoStressValues);
        this.parameterTab.Controls.Add(this.parameterNoStressValuesLabel);
        this.parameterTab.Controls.Add(this.parameterNoTempValues);
        this.parameterTab.Controls.Add(this.parameterNoTempValuesLabel);
        this.parameterTab.Controls.Add(this.parameterStressMax);
        this.parameterTab.Controls.Add(this.parameterStressMaxLabel);
        this.parameterTab.Controls.Add(this.parameterStressMin);
        this.parameterTab.Controls.Add(this.parameterStressMinLabel);
        this.parameterTab.Controls.Add(this.parameterTempMax);
        this.parameterTab.Controls.Add(this.parameterTempMaxLabel);
        this.parameterTab.Controls.Add(this.parameterTempMin);
        this.parameterTab.Controls.Add(this.parameterTempMinLabel);
        this.parameterTab.Controls.Add(this.groupBox2);
        this.parameterTab.Location = new System.Drawing.Point(4, 22);
        this.parameterTab.Name = "parameterTab";
        this.parameterTab.Padding = new System.Windows.Forms.Padding(3);
        this.parameterTab.Size = new System.Drawing.Size(490, 309);
        this.parameterTab.TabIndex = 0;
        this.parameterTab.Text = "Parameter Profile";
        this.parameterTab.UseVisualStyleBackColor = true;
        // 
        // parameterLogScale
        // 
        this.parameterLogScale.AutoSize = true;
        this.parameterLogScale.Location = new System.Drawing.Point(125, 240);
        this.parameterLogScale.Name = "parameterLogScale";
        this.parameterLogScale.Size = new System.Drawing.Size(72, 17);
        this.parameterLogScale.TabIndex = 7;
        this.parameterLogScale.Text = "Log scale";
        this.parameterLogScale.UseVisualStyleBackColor = true;
        // 
        // label25
        // 
        this.label25.AutoSize = true;
        this.label25.Location = new System.Drawing.Point(254, 217);
        this.label25.Name = "label25";
        this.label25.Size = new System.Drawing.Size(52, 13);
        this.label25.TabIndex = 199;
        this.label25.Text = "Plot style:";
        // 
        // parameterPlotStyle
        // 
        this.parameterPlotStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.parameterPlotStyle.FormattingEnabled = true;
        this.parameterPlotStyle.Location = new System.Drawing.Point(254, 233);
        this.parameterPlotStyle.MaxDropDownItems = 16;
        this.parameterPlotStyle.Name = "parameterPlotStyle";
        this.parameterPlotStyle.Size = new System.Drawing.Size(132, 21);
        this.parameterPlotStyle.TabIndex = 8;
        this.parameterPlotStyle.SelectedIndexChanged += new System.EventHandler(this.parameterPlotStyle_SelectedIndexChanged);
        // 
        // parameterShowGrid
        // 
        this.parameterShowGrid.AutoSize = true;
        this.parameterShowGrid.Location = new System.Drawing.Point(125, 217);
        this.parameterShowGrid.Name = "parameterShowGrid";
        this.parameterShowGrid.Size = new System.Drawing.Size(73, 17);
        this.parameterShowGrid.TabIndex = 6;
        this.parameterShowGrid.Text = "Show grid";
        this.parameterShowGrid.UseVisualStyleBackColor = true;
        // 
        // parameterNoStressValues
        // 
        this.parameterNoStressValues.Location = new System.Drawing.Point(380, 165);
        this.parameterNoStressValues.Name = "parameterNoStressValues";
        this.parameterNoStressValues.Size = new System.Drawing.Size(85, 20);
        this.parameterNoStressValues.TabIndex = 5;
        // 
        // parameterNoStressValuesLabel
        // 
        this.parameterNoStressValuesLabel.Location = new System.Drawing.Point(254, 168);
        this.parameterNoStressValuesLabel.Name = "parameterNoStressValuesLabel";
        this.parameterNoStressValuesLabel.Size = new System.Drawing.Size(123, 13);
        this.parameterNoStressValuesLabel.TabIndex = 47;
        this.parameterNoStressValuesLabel.Text = "No. of stress values:";
        this.parameterNoStressValuesLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameterNoTempValues
        // 
        this.parameterNoTempValues.Location = new System.Drawing.Point(160, 165);
        this.parameterNoTempValues.Name = "parameterNoTempValues";
        this.parameterNoTempValues.Size = new System.Drawing.Size(85, 20);
        this.parameterNoTempValues.TabIndex = 4;
        // 
        // parameterNoTempValuesLabel
        // 
        this.parameterNoTempValuesLabel.Location = new System.Drawing.Point(6, 168);
        this.parameterNoTempValuesLabel.Name = "parameterNoTempValuesLabel";
        this.parameterNoTempValuesLabel.Size = new System.Drawing.Size(151, 13);
        this.parameterNoTempValuesLabel.TabIndex = 45;
        this.parameterNoTempValuesLabel.Text = "No. of temperature values:";
        this.parameterNoTempValuesLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameterStressMax
        // 
        this.parameterStressMax.Location = new System.Drawing.Point(380, 143);
        this.parameterStressMax.Name = "parameterStressMax";
        this.parameterStressMax.Size = new System.Drawing.Size(85, 20);
        this.parameterStressMax.TabIndex = 3;
        // 
        // parameterStressMaxLabel
        // 
        this.parameterStressMaxLabel.Location = new System.Drawing.Point(251, 146);
        this.parameterStressMaxLabel.Name = "parameterStressMaxLabel";
        this.parameterStressMaxLabel.Size = new System.Drawing.Size(126, 13);
        this.parameterStressMaxLabel.TabIndex = 43;
        this.parameterStressMaxLabel.Text = "Stress max:";
        this.parameterStressMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameterStressMin
        // 
        this.parameterStressMin.Location = new System.Drawing.Point(380, 121);
        this.parameterStressMin.Name = "parameterStressMin";
        this.parameterStressMin.Size = new System.Drawing.Size(85, 20);
        this.parameterStressMin.TabIndex = 1;
        // 
        // parameterStressMinLabel
        // 
        this.parameterStressMinLabel.Location = new System.Drawing.Point(254, 124);
        this.parameterStressMinLabel.Name = "parameterStressMinLabel";
        this.parameterStressMinLabel.Size = new System.Drawing.Size(123, 13);
        this.parameterStressMinLabel.TabIndex = 41;
        this.parameterStressMinLabel.Text = "Stress min:";
        this.parameterStressMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameterTempMax
        // 
        this.parameterTempMax.Location = new System.Drawing.Point(160, 143);
        this.parameterTempMax.Name = "parameterTempMax";
        this.parameterTempMax.Size = new System.Drawing.Size(85, 20);
        this.parameterTempMax.TabIndex = 2;
        // 
        // parameterTempMaxLabel
        // 
        this.parameterTempMaxLabel.Location = new System.Drawing.Point(6, 146);
        this.parameterTempMaxLabel.Name = "parameterTempMaxLabel";
        this.parameterTempMaxLabel.Size = new System.Drawing.Size(151, 13);
        this.parameterTempMaxLabel.TabIndex = 39;
        this.parameterTempMaxLabel.Text = "Temperature max:";
        this.parameterTempMaxLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // parameterTempMin
        // 
        this.parameterTempMin.Location = new System.Drawing.Point(160, 121);
        this.parameterTempMin.Name = "parameterTempMin";
        this.parameterTempMin.Size = new System.Drawing.Size(85, 20);
        this.parameterTempMin.TabIndex = 0;
        // 
        // parameterTempMinLabel
        // 
        this.parameterTempMinLabel.Location = new System.Drawing.Point(6, 124);
        this.parameterTempMinLabel.Name = "parameterTempMinLabel";
        this.parameterTempMinLabel.Size = new System.Drawing.Size(151, 13);
        this.parameterTempMinLabel.TabIndex = 37;
        this.parameterTempMinLabel.Text = "Temperature min:";
        this.parameterTempMinLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.parameterTemp);
        this.groupBox2.Controls.Add(this.parameterStress);
        this.groupBox2.Location = new System.Drawing.Point(97, 33);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(289, 55);
        this.groupBox2.TabIndex = 1;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "X axis parameter";
        // 
        // parameterTemp
        // 
        this.parameterTemp.AutoSize = true;
        this.parameterTemp.Location = new System.Drawing.Point(35, 27);
        this.parameterTemp.Name = "parameterTemp";
        this.parameterTemp.Size = new System.Drawing.Size(85, 17);
        this.parameterTemp.TabIndex = 0;
        this.parameterTemp.TabStop = true;
        this.parameterTemp.Text = "Temperature";
        this.parameterTemp.UseVisualStyleBackColor = true;
        this.parameterTemp.CheckedChanged += new System.EventHandler(this.parameterStress_CheckedChanged);
        // 
        // parameterStress
        // 
        this.parameterStress.AutoSize = true;
        this.parameterStress.Location = new System.Drawing.Point(164, 26);
        this.parameterStress.Name = "parameterStress";
        this.parameterStress.Size = new System.Drawing.Size(54, 17);
        this.parameterStress.TabIndex = 1;
        this.parameterStress.TabStop = true;
        this.parameterStress.Text = "Stress";
        this.parameterStress.UseVisualStyleBackColor = true;
        this.parameterStress.CheckedChanged += new System.EventHandler(this.parameterStress_CheckedChanged);
        // 
        // missionTab
        // 
        this.missionTab.Controls.Add(this.missionLogScale);
        this.missionTab.Controls.Add(this.missionPieLabelStyleLabel);
        this.missionTab.Controls.Add(this.missionPieLabelStyle);
        this.missionTab.Controls.Add(this.missionShowLegend);
        this.missionTab.Controls.Add(this.missionReverse);
        this.missionTab.Controls.Add(this.missionPieChart);
        this.missionTab.Controls.Add(this.missionShowGrid);
        this.missionTab.Controls.Add(this.groupBox5);
        this.missionTab.Controls.Add(this.groupBox3);
        this.missionTab.Location = new System.Drawing.Point(4, 22);
        this.missionTab.Name = "missionTab";
        this.missionTab.Size = new System.Drawing.Size(490, 309);
        this.missionTab.TabIndex = 2;
        this.missionTab.Text = "Mission Profile";
        this.missionTab.UseVisualStyleBackColor = true;
        // 
        // missionLogScale
        // 
        this.missionLogScale.AutoSize = true;
        this.missionLogScale.Location = new System.Drawing.Point(32, 259);
        this.missionLogScale.Name = "missionLogScale";
        this.missionLogScale.Size = new System.Drawing.Size(72, 17);
        this.missionLogScale.TabIndex = 5;
        this.missionLogScale.Text = "Log scale";
        this.missionLogScale.UseVisualStyleBackColor = true;
        // 
        // missionPieLabelStyleLabel
        // 
        this.missionPieLabelStyleLabel.AutoSize = true;
        this.missionPieLabelStyleLabel.Location = new System.Drawing.Point(227, 260);
        this.missionPieLabelStyleLabel.Name = "missionPieLabelStyleLabel";
        this.missionPieLabelStyleLabel.Size = new System.Drawing.Size(101, 13);
        this.missionPieLabelStyleLabel.TabIndex = 6;
        this.missionPieLabelStyleLabel.Text = "Pie chart label style:";
        // 
        // missionPieLabelStyle
        // 
        this.missionPieLabelStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.missionPieLabelStyle.FormattingEnabled = true;
        this.missionPieLabelStyle.Location = new System.Drawing.Point(227, 276);
        this.missionPieLabelStyle.MaxDropDownItems = 16;
        this.missionPieLabelStyle.Name = "missionPieLabelStyle";
        this.missionPieLabelStyle.Size = new System.Drawing.Size(132, 21);
        this.missionPieLabelStyle.TabIndex = 8;
        this.missionPieLabelStyle.SelectedIndexChanged += new System.EventHandler(this.missionPieLabelStyle_SelectedIndexChanged);
        // 
        // missionShowLegend
        // 
        this.missionShowLegend.AutoSize = true;
        this.missionShowLegend.Location = new System.Drawing.Point(327, 237);
        this.missionShowLegend.Name = "missionShowLegend";
        this.missionShowLegend.Size = new System.Drawing.Size(88, 17);
        this.missionShowLegend.TabIndex = 4;
        this.missionShowLegend.Text = "Show legend";
        this.missionShowLegend.UseVisualStyleBackColor = true;
        // 
        // missionReverse
        // 
        this.missionReverse.AutoSize = true;
        this.missionReverse.Location = new System.Drawing.Point(32, 280);
        this.missionReverse.Name = "missionReverse";
        this.missionReverse.Size = new System.Drawing.Size(93, 17);
        this.missionReverse.TabIndex = 7;
        this.missionReverse.Text = "Reverse order";
        this.missionReverse.UseVisualStyleBackColor = true;
        // 
        // missionPieChart
        // 
        this.missionPieChart.AutoSize = true;
        this.missionPieChart.Location = new System.Drawing.Point(227, 237);
        this.missionPieChart.Name = "missionPieChart";
        this.missionPieChart.Size = new System.Drawing.Size(68, 17);
        this.missionPieChart.TabIndex = 3;
        this.missionPieChart.Text = "Pie chart";
        this.missionPieChart.UseVisualStyleBackColor = true;
        this.missionPieChart.CheckedChanged += new System.EventHandler(this.missionPieChart_CheckedChanged);
        // 
        // missionShowGrid
        // 
        this.missionShowGrid.AutoSize = true;
        this.missionShowGrid.Location = new System.Drawing.Point(32, 238);
        this.missionShowGrid.Name = "missionShowGrid";
        this.missionShowGrid.Size = new System.Drawing.Size(73, 17);
        this.missionShowGrid.TabIndex = 2;
        this.missionShowGrid.Text = "Show grid";
        this.missionShowGrid.UseVisualStyleBackColor = true;
        // 
        // groupBox5
        // 
        this.groupBox5.Controls.Add(this.missionPhase);
        this.groupBox5.Controls.Add(this.missionEnvironment);
        this.groupBox5.Location = new System.Drawing.Point(26, 17);
        this.groupBox5.Name = "groupBox5";
        this.groupBox5.Size = new System.Drawing.Size(439, 52);
        this.groupBox5.TabIndex = 0;
        this.groupBox5.TabStop = false;
        this.groupBox5.Text = "X axis parameter";
        // 
        // missionPhase
        // 
        this.missionPhase.AutoSize = true;
        this.missionPhase.Location = new System.Drawing.Point(137, 24);
        this.missionPhase.Name = "missionPhase";
        this.missionPhase.Size = new System.Drawing.Size(92, 17);
        this.missionPhase.TabIndex = 1;
        this.missionPhase.TabStop = true;
        this.missionPhase.Text = "Mission phase";
        this.missionPhase.UseVisualStyleBackColor = true;
        this.missionPhase.CheckedChanged += new System.EventHandler(this.missionEnvironment_CheckedChanged);
        // 
        // missionEnvironment
        // 
        this.missionEnvironment.AutoSize = true;
        this.missionEnvironment.Location = new System.Drawing.Point(24, 24);
        this.missionEnvironment.Name = "missionEnvironment";
        this.missionEnvironment.Size = new System.Drawing.Size(84, 17);
        this.missionEnvironment.TabIndex = 0;
        this.missionEnvironment.TabStop = true;
        this.missionEnvironment.Text = "Environment";
        this.missionEnvironment.UseVisualStyleBackColor = true;
        this.missionEnvironment.CheckedChanged += new System.EventHandler(this.missionEnvironment_CheckedChanged);
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.missionGjcMissile);
        this.groupBox3.Controls.Add(this.missionGjcNaval);
        this.groupBox3.Controls.Add(this.missionGjcSpace);
        this.groupBox3.Controls.Add(this.missionGjcAirborne);
        this.groupBox3.Controls.Add(this.missionGjcGround);
        this.groupBox3.Controls.Add(this.missionMilCannon);
        this.groupBox3.Controls.Add(this.missionMilMissile);
        this.groupBox3.Controls.Add(this.missionMilNaval);
        this.groupBox3.Controls.Add(this.missionMilSpace);
        this.groupBox3.Controls.Add(this.missionMilAirborne);
        this.groupBox3.Controls.Add(this.missionMilGround);
        this.groupBox3.Controls.Add(this.missionTelSpace);
        this.groupBox3.Controls.Add(this.missionTelAirborne);
        this.groupBox3.Controls.Add(this.label7);
        this.groupBox3.Controls.Add(this.label6);
        this.groupBox3.Controls.Add(this.label5);
        this.groupBox3.Controls.Add(this.missionTelGround);
        this.groupBox3.Location = new System.Drawing.Point(27, 75);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(439, 151);
        this.groupBox3.TabIndex = 1;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Environment";
        // 
        // missionGjcMissile
        // 
        this.missionGjcMissile.AutoSize = true;
        this.missionGjcMissile.Location = new System.Drawing.Point(200, 125);
        this.missionGjcMissile.Name = "missionGjcMissile";
        this.missionGjcMissile.Size = new System.Drawing.Size(57, 17);
        this.missionGjcMissile.TabIndex = 16;
        this.missionGjcMissile.Text = "Missile";
        this.missionGjcMissile.UseVisualStyleBackColor = true;
        // 
        // missionGjcNaval
        // 
        this.missionGjcNaval.AutoSize = true;
        this.missionGjcNaval.Location = new System.Drawing.Point(100, 125);
        this.missionGjcNaval.Name = "missionGjcNaval";
        this.missionGjcNaval.Size = new System.Drawing.Size(54, 17);
        this.missionGjcNaval.TabIndex = 15;
        this.missionGjcNaval.Text = "Naval";
        this.missionGjcNaval.UseVisualStyleBackColor = true;
        // 
        // missionGjcSpace
        // 
        this.missionGjcSpace.AutoSize = true;
        this.missionGjcSpace.Location = new System.Drawing.Point(300, 105);
        this.missionGjcSpace.Name = "missionGjcSpace";
        this.missionGjcSpace.Size = new System.Drawing.Size(57, 17);
        this.missionGjcSpace.TabIndex = 14;
        this.missionGjcSpace.Text = "Space";
        this.missionGjcSpace.UseVisualStyleBackColor = true;
        // 
        // missionGjcAirborne
        // 
        this.missionGjcAirborne.AutoSize = true;
        this.missionGjcAirborne.Location = new System.Drawing.Point(200, 106);
        this.missionGjcAirborne.Name = "missionGjcAirborne";
        this.missionGjcAirborne.Size = new System.Drawing.Size(65, 17);
        this.missionGjcAirborne.TabIndex = 13;
        this.missionGjcAirborne.Text = "Airborne";
        this.missionGjcAirborne.UseVisualStyleBackColor = true;
        // 
        // missionGjcGround
        // 
        this.missionGjcGround.AutoSize = true;
        this.missionGjcGround.Location = new System.Drawing.Point(100, 106);
        this.missionGjcGround.Name = "missionGjcGround";
        this.missionGjcGround.Size = new System.Drawing.Size(61, 17);
        this.missionGjcGround.TabIndex = 12;
        this.missionGjcGround.Text = "Ground";
        this.missionGjcGround.UseVisualStyleBackColor = true;
        // 
        // missionMilCannon
        // 
        this.missionMilCannon.AutoSize = true;
        this.missionMilCannon.Location = new System.Drawing.Point(300, 75);
        this.missionMilCannon.Name = "missionMilCannon";
        this.missionMilCannon.Size = new System.Drawing.Size(63, 17);
        this.missionMilCannon.TabIndex = 10;
        this.missionMilCannon.Text = "Cannon";
        this.missionMilCannon.UseVisualStyleBackColor = true;
        // 
        // missionMilMissile
        // 
        this.missionMilMissile.AutoSize = true;
        this.missionMilMissile.Location = new System.Drawing.Point(200, 76);
        this.missionMilMissile.Name = "missionMilMissile";
        this.missionMilMissile.Size = new System.Drawing.Size(57, 17);
        this.missionMilMissile.TabIndex = 9;
        this.missionMilMissile.Text = "Missile";
        this.missionMilMissile.UseVisualStyleBackColor = true;
        // 
        // missionMilNaval
        // 
        this.missionMilNaval.AutoSize = true;
        this.missionMilNaval.Location = new System.Drawing.Point(100, 76);
        this.missionMilNaval.Name = "missionMilNaval";
        this.missionMilNaval.Size = new System.Drawing.Size(54, 17);
        this.missionMilNaval.TabIndex = 8;
        this.missionMilNaval.Text = "Naval";
        this.missionMilNaval.UseVisualStyleBackColor = true;
        // 
        // missionMilSpace
        // 
        this.missionMilSpace.AutoSize = true;
        this.missionMilSpace.Location = new System.Drawing.Point(300, 56);
        this.missionMilSpace.Name = "missionMilSpace";
        this.missionMilSpace.Size = new System.Drawing.Size(57, 17);
        this.missionMilSpace.TabIndex = 7;
        this.missionMilSpace.Text = "Space";
        this.missionMilSpace.UseVisualStyleBackColor = true;
        // 
        // missionMilAirborne
        // 
        this.missionMilAirborne.AutoSize = true;
        this.missionMilAirborne.Location = new System.Drawing.Point(200, 57);
        this.missionMilAirborne.Name = "missionMilAirborne";
        this.missionMilAirborne.Size = new System.Drawing.Size(65, 17);
        this.missionMilAirborne.TabIndex = 6;
        this.missionMilAirborne.Text = "Airborne";
        this.missionMilAirborne.UseVisualStyleBackColor = true;
        // 
        // missionMilGround
        // 
        this.missionMilGround.AutoSize = true;
        this.missionMilGround.Location = new System.Drawing.Point(100, 57);
        this.missionMilGround.Name = "missionMilGround";
        this.missionMilGround.Size = new System.Drawing.Size(61, 17);
        this.missionMilGround.TabIndex = 5;
        this.missionMilGround.Text = "Ground";
        this.missionMilGround.UseVisualStyleBackColor = true;
        // 
        // missionTelSpace
        // 
        this.missionTelSpace.AutoSize = true;
        this.missionTelSpace.Location = new System.Drawing.Point(300, 26);
        this.missionTelSpace.Name = "missionTelSpace";
        this.missionTelSpace.Size = new System.Drawing.Size(57, 17);
        this.missionTelSpace.TabIndex = 3;
        this.missionTelSpace.Text = "Space";
        this.missionTelSpace.UseVisualStyleBackColor = true;
        // 
        // missionTelAirborne
        // 
        this.missionTelAirborne.AutoSize = true;
        this.missionTelAirborne.Location = new System.Drawing.Point(200, 27);
        this.missionTelAirborne.Name = "missionTelAirborne";
        this.missionTelAirborne.Size = new System.Drawing.Size(65, 17);
        this.missionTelAirborne.TabIndex = 2;
        this.missionTelAirborne.Text = "Airborne";
        this.missionTelAirborne.UseVisualStyleBackColor = true;
        // 
        // label7
        // 
        this.label7.Location = new System.Drawing.Point(16, 107);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(76, 13);
        this.label7.TabIndex = 11;
        this.label7.Text = "GJB/z:";
        this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // label6
        // 
        this.label6.Location = new System.Drawing.Point(16, 58);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(76, 13);
        this.label6.TabIndex = 4;
        this.label6.Text = "MIL-217:";
        this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // label5
        // 
        this.label5.Location = new System.Drawing.Point(16, 28);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(76, 13);
        this.label5.TabIndex = 0;
        this.label5.Text = "Telcordia:";
        this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // missionTelGround
        // 
        this.missionTelGround.AutoSize = true;
        this.missionTelGround.Location = new System.Drawing.Point(100, 27);
        this.missionTelGround.Name = "missionTelGround";
        this.missionTelGround.Size = new System.Drawing.Size(61, 17);
        this.missionTelGround.TabIndex = 1;
        this.missionTelGround.Text = "Ground";
        this.missionTelGround.UseVisualStyleBackColor = true;
        // 
        // blockTab
        // 
        this.blockTab.Controls.Add(this.blockSort);
        this.blockTab.Controls.Add(this.blockLogScale);
        this.blockTab.Controls.Add(this.blockPieLabelStyleLabel);
        this.blockTab.Controls.Add(this.blockPieLabelStyle);
        this.blockTab.Controls.Add(this.blockShowLegend);
        this.blockTab.Controls.Add(this.blockReverse);
        this.blockTab.Controls.Add(this.blockPieChart);
        this.blockTab.Controls.Add(this.blockShowGrid);
        this.blockTab.Controls.Add(this.blockNoValues);
        this.blockTab.Controls.Add(this.label8);
        this.blockTab.Location = new System.Drawing.Point(4, 22);
        this.blockTab.Name = "blockTab";
        this.blockTab.Padding = new System.Windows.Forms.Padding(3);
        this.blockTab.Size = new System.Drawing.Size(490, 309);
        this.blockTab.TabIndex = 1;
        this.blockTab.Text = "Block Profile";
        this.blockTab.UseVisualStyleBackColor = true;
        // 
        // blockSort
        // 
        this.blockSort.AutoSize = true;
        this.blockSort.Location = new System.Drawing.Point(74, 36);
        this.blockSort.Name = "blockSort";
        this.blockSort.Size = new System.Drawing.Size(45, 17);
        this.blockSort.TabIndex = 0;
        this.blockSort.Text = "Sort";
        this.blockSort.UseVisualStyleBackColor = true;
        // 
        // blockLogScale
        // 
        this.blockLogScale.AutoSize = true;
        this.blockLogScale.Location = new System.Drawing.Point(74, 137);
        this.blockLogScale.Name = "blockLogScale";
        this.blockLogScale.Size = new System.Drawing.Size(72, 17);
        this.blockLogScale.TabIndex = 4;
        this.blockLogScale.Text = "Log scale";
        this.blockLogScale.UseVisualStyleBackColor = true;
        // 
        // blockPieLabelStyleLabel
        // 
        this.blockPieLabelStyleLabel.AutoSize = true;
        this.blockPieLabelStyleLabel.Location = new System.Drawing.Point(193, 200);
        this.blockPieLabelStyleLabel.Name = "blockPieLabelStyleLabel";
        this.blockPieLabelStyleLabel.Size = new System.Drawing.Size(101, 13);
        this.blockPieLabelStyleLabel.TabIndex = 217;
        this.blockPieLabelStyleLabel.Text = "Pie chart label style:";
        // 
        // blockPieLabelStyle
        // 
        this.blockPieLabelStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.blockPieLabelStyle.FormattingEnabled = true;
        this.blockPieLabelStyle.Location = new System.Drawing.Point(193, 216);
        this.blockPieLabelStyle.MaxDropDownItems = 16;
        this.blockPieLabelStyle.Name = "blockPieLabelStyle";
        this.blockPieLabelStyle.Size = new System.Drawing.Size(132, 21);
        this.blockPieLabelStyle.TabIndex = 7;
        this.blockPieLabelStyle.SelectedIndexChanged += new System.EventHandler(this.blockPieLabelStyle_SelectedIndexChanged);
        // 
        // blockShowLegend
        // 
        this.blockShowLegend.AutoSize = true;
        this.blockShowLegend.Location = new System.Drawing.Point(338, 216);
        this.blockShowLegend.Name = "blockShowLegend";
        this.blockShowLegend.Size = new System.Drawing.Size(88, 17);
        this.blockShowLegend.TabIndex = 8;
        this.blockShowLegend.Text = "Show legend";
        this.blockShowLegend.UseVisualStyleBackColor = true;
        // 
        // blockReverse
        // 
        this.blockReverse.AutoSize = true;
        this.blockReverse.Location = new System.Drawing.Point(74, 160);
        this.blockReverse.Name = "blockReverse";
        this.blockReverse.Size = new System.Drawing.Size(93, 17);
        this.blockReverse.TabIndex = 5;
        this.blockReverse.Text = "Reverse order";
        this.blockReverse.UseVisualStyleBackColor = true;
        // 
        // blockPieChart
        // 
        this.blockPieChart.AutoSize = true;
        this.blockPieChart.Location = new System.Drawing.Point(74, 200);
        this.blockPieChart.Name = "blockPieChart";
        this.blockPieChart.Size = new System.Drawing.Size(68, 17);
        this.blockPieChart.TabIndex = 6;
        this.blockPieChart.Text = "Pie chart";
        this.blockPieChart.UseVisualStyleBackColor = true;
        this.blockPieChart.CheckedChanged += new System.EventHandler(this.blockPieChart_CheckedChanged);
        // 
        // blockShowGrid
        // 
        this.blockShowGrid.AutoSize = true;
        this.blockShowGrid.Location = new System.Drawing.Point(74, 114);
        this.blockShowGrid.Name = "blockShowGrid";
        this.blockShowGrid.Size = new System.Drawing.Size(73, 17);
        this.blockShowGrid.TabIndex = 3;
        this.blockShowGrid.Text = "Show grid";
        this.blockShowGrid.UseVisualStyleBackColor = true;
        // 
        // blockNoValues
        // 
        this.blockNoValues.Location = new System.Drawing.Point(240, 71);
        this.blockNoValues.Name = "blockNoValues";
        this.blockNoValues.Size = new System.Drawing.Size(85, 20);
        this.blockNoValues.TabIndex = 2;
        // 
        // label8
        // 
        this.label8.Location = new System.Drawing.Point(6, 74);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(231, 13);
        this.label8.TabIndex = 1;
        this.label8.Text = "Max. no. number of values:";
        this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // deratingTab
        // 
        this.deratingTab.Controls.Add(this.deratingIncludeAssociatedComponents);
        this.deratingTab.Controls.Add(this.deratingByTreeSelection);
        this.deratingTab.Controls.Add(this.deratingShowGrid);
        this.deratingTab.Controls.Add(this.deratingTempMax);
        this.deratingTab.Controls.Add(this.label2);
        this.deratingTab.Controls.Add(this.deratingTempMin);
        this.deratingTab.Controls.Add(this.label3);
        this.deratingTab.Controls.Add(this.button1);
        this.deratingTab.Controls.Add(this.deratingDef);
        this.deratingTab.Controls.Add(this.label1);
        this.deratingTab.Location = new System.Drawing.Point(4, 22);
        this.deratingTab.Name = "deratingTab";
        this.deratingTab.Size = new System.Drawing.Size(490, 309);
        this.deratingTab.TabIndex = 3;
        this.deratingTab.Text = "Derating";
        this.deratingTab.UseVisualStyleBackColor = true;
        // 
        // deratingIncludeAssociatedComponents
        // 
        this.deratingIncludeAssociatedComponents.AutoSize = true;
        this.deratingIncludeAssociatedComponents.Location = new System.Drawing.Point(191, 208);
        this.deratingIncludeAssociatedComponents.Name = "deratingIncludeAssociatedComponents";
        this.deratingIncludeAssociatedComponents.Size = new System.Drawing.Size(176, 17);
        this.deratingIncludeAssociatedComponents.TabIndex = 6;
        this.deratingIncludeAssociatedComponents.Text = "Include associated components";
        this.deratingIncludeAssociatedComponents.UseVisualStyleBackColor = true;
        // 
        // deratingByTreeSelection
        // 
        this.deratingByTreeSelection.AutoSize = true;
        this.deratingByTreeSelection.Location = new System.Drawing.Point(124, 73);
        this.deratingByTreeSelection.Name = "deratingByTreeSelection";
        this.deratingByTreeSelection.Size = new System.Drawing.Size(243, 17);
        this.deratingByTreeSelection.TabIndex = 2;
        this.deratingByTreeSelection.Text = "Set derating definition by tree control selection";
        this.deratingByTreeSelection.UseVisualStyleBackColor = true;
        // 
        // deratingShowGrid
        // 
        this.deratingShowGrid.AutoSize = true;
        this.deratingShowGrid.Location = new System.Drawing.Point(191, 185);
        this.deratingShowGrid.Name = "deratingShowGrid";
        this.deratingShowGrid.Size = new System.Drawing.Size(73, 17);
        this.deratingShowGrid.TabIndex = 5;
        this.deratingShowGrid.Text = "Show grid";
        this.deratingShowGrid.UseVisualStyleBackColor = true;
        // 
        // deratingTempMax
        // 
        this.deratingTempMax.Location = new System.Drawing.Point(191, 134);
        this.deratingTempMax.Name = "deratingTempMax";
        this.deratingTempMax.Size = new System.Drawing.Size(85, 20);
        this.deratingTempMax.TabIndex = 4;
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(6, 137);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(182, 13);
        this.label2.TabIndex = 219;
        this.label2.Text = "Temperature max:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // deratingTempMin
        // 
        this.deratingTempMin.Location = new System.Drawing.Point(191, 112);
        this.deratingTempMin.Name = "deratingTempMin";
        this.deratingTempMin.Size = new System.Drawing.Size(85, 20);
        this.deratingTempMin.TabIndex = 3;
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(9, 115);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(179, 13);
        this.label3.TabIndex = 217;
        this.label3.Text = "Temperature min:";
        this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // button1
        // 
        this.button1.Cursor = System.Windows.Forms.Cursors.Default;
        this.button1.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.button1.FlatAppearance.BorderSize = 0;
        this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.button1.ImageIndex = 0;
        this.button1.ImageList = this.buttonImageList;
        this.button1.Location = new System.Drawing.Point(430, 46);
        this.button1.Margin = new System.Windows.Forms.Padding(0);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(22, 21);
        this.button1.TabIndex = 1;
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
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
        // deratingDef
        // 
        this.deratingDef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.deratingDef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.deratingDef.FormattingEnabled = true;
        this.deratingDef.Location = new System.Drawing.Point(124, 46);
        this.deratingDef.MaxDropDownItems = 16;
        this.deratingDef.Name = "deratingDef";
        this.deratingDef.Size = new System.Drawing.Size(299, 21);
        this.deratingDef.Sorted = true;
        this.deratingDef.TabIndex = 0;
        this.deratingDef.SelectedIndexChanged += new System.EventHandler(this.deratingDef_SelectedIndexChanged);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(3, 50);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(119, 13);
        this.label1.TabIndex = 216;
        this.label1.Text = "Derating definition:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // groupBox6
        // 
        this.groupBox6.Controls.Add(this.contribution);
        this.groupBox6.Controls.Add(this.unavailability);
        this.groupBox6.Controls.Add(this.mtbf);
        this.groupBox6.Controls.Add(this.failureRate);
        this.groupBox6.Location = new System.Drawing.Point(16, 60);
        this.groupBox6.Name = "groupBox6";
        this.groupBox6.Size = new System.Drawing.Size(498, 48);
        this.groupBox6.TabIndex = 3;
        this.groupBox6.TabStop = false;
        this.groupBox6.Text = "Y axis parameter";
        // 
        // contribution
        // 
        this.contribution.AutoSize = true;
        this.contribution.Location = new System.Drawing.Point(311, 22);
        this.contribution.Name = "contribution";
        this.contribution.Size = new System.Drawing.Size(81, 17);
        this.contribution.TabIndex = 3;
        this.contribution.TabStop = true;
        this.contribution.Text = "Contribution";
        this.contribution.UseVisualStyleBackColor = true;
        this.contribution.CheckedChanged += new System.EventHandler(this.failureRate_CheckedChanged);
        // 
        // unavailability
        // 
        this.unavailability.AutoSize = true;
        this.unavailability.Location = new System.Drawing.Point(204, 22);
        this.unavailability.Name = "unavailability";
        this.unavailability.Size = new System.Drawing.Size(87, 17);
        this.unavailability.TabIndex = 2;
        this.unavailability.TabStop = true;
        this.unavailability.Text = "Unavailability";
        this.unavailability.UseVisualStyleBackColor = true;
        this.unavailability.CheckedChanged += new System.EventHandler(this.failureRate_CheckedChanged);
        // 
        // mtbf
        // 
        this.mtbf.AutoSize = true;
        this.mtbf.Location = new System.Drawing.Point(125, 22);
        this.mtbf.Name = "mtbf";
        this.mtbf.Size = new System.Drawing.Size(54, 17);
        this.mtbf.TabIndex = 1;
        this.mtbf.TabStop = true;
        this.mtbf.Text = "MTTF";
        this.mtbf.UseVisualStyleBackColor = true;
        this.mtbf.CheckedChanged += new System.EventHandler(this.failureRate_CheckedChanged);
        // 
        // failureRate
        // 
        this.failureRate.AutoSize = true;
        this.failureRate.Location = new System.Drawing.Point(27, 22);
        this.failureRate.Name = "failureRate";
        this.failureRate.Size = new System.Drawing.Size(77, 17);
        this.failureRate.TabIndex = 0;
        this.failureRate.TabStop = true;
        this.failureRate.Text = "Failure rate";
        this.failureRate.UseVisualStyleBackColor = true;
        this.failureRate.CheckedChanged += new System.EventHandler(this.failureRate_CheckedChanged);
        // 
        // blockSelectionButton
        // 
        this.blockSelectionButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.blockSelectionButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.blockSelectionButton.FlatAppearance.BorderSize = 0;
        this.blockSelectionButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.blockSelectionButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.blockSelectionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.blockSelectionButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.blockSelectionButton.ImageIndex = 0;
        this.blockSelectionButton.ImageList = this.buttonImageList;
        this.blockSelectionButton.Location = new System.Drawing.Point(421, 12);
        this.blockSelectionButton.Margin = new System.Windows.Forms.Padding(0);
        this.blockSelectionButton.Name = "blockSelectionButton";
        this.blockSelectionButton.Size = new System.Drawing.Size(22, 21);
        this.blockSelectionButton.TabIndex = 1;
        this.blockSelectionButton.UseVisualStyleBackColor = true;
        this.blockSelectionButton.Click += new System.EventHandler(this.blockSelectionButton_Click);
        // 
        // rbdImportanceSystemComboLabel
        // 
        this.rbdImportanceSystemComboLabel.Location = new System.Drawing.Point(20, 16);
        this.rbdImportanceSystemComboLabel.Name = "rbdImportanceSystemComboLabel";
        this.rbdImportanceSystemComboLabel.Size = new System.Drawing.Size(93, 13);
        this.rbdImportanceSystemComboLabel.TabIndex = 212;
        this.rbdImportanceSystemComboLabel.Text = "Block:";
        this.rbdImportanceSystemComboLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // block
        // 
        this.block.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.block.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.block.FormattingEnabled = true;
        this.block.Location = new System.Drawing.Point(115, 12);
        this.block.MaxDropDownItems = 16;
        this.block.Name = "block";
        this.block.Size = new System.Drawing.Size(303, 21);
        this.block.Sorted = true;
        this.block.TabIndex = 0;
        this.block.SelectedIndexChanged += new System.EventHandler(this.block_SelectedIndexChanged);
        // 
        // blockByTreeSelection
        // 
        this.blockByTreeSelection.AutoSize = true;
        this.blockByTreeSelection.Location = new System.Drawing.Point(115, 39);
        this.blockByTreeSelection.Name = "blockByTreeSelection";
        this.blockByTreeSelection.Size = new System.Drawing.Size(186, 17);
        this.blockByTreeSelection.TabIndex = 2;
        this.blockByTreeSelection.Text = "Set block by tree control selection";
        this.blockByTreeSelection.UseVisualStyleBackColor = true;
        // 
        // toolTip
        // 
        this.toolTip.ShowAlways = true;
        // 
        // PDPlotForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(526, 488);
        this.Controls.Add(this.blockByTreeSelection);
        this.Controls.Add(this.blockSelectionButton);
        this.Controls.Add(this.rbdImportanceSystemComboLabel);
        this.Controls.Add(this.block);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.groupBox6);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PDPlotForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Plot Options";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PDPlotForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.PDPlotForm_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PDPlotForm_HelpRequested);
        this.tabControl.ResumeLayout(false);
        this.parameterTab.ResumeLayout(false);
        this.parameterTab.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.missionTab.ResumeLayout(false);
        this.missionTab.PerformLayout();
        this.groupBox5.ResumeLayout(false);
        this.groupBox5.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.blockTab.ResumeLayout(false);
        this.blockTab.PerformLayout();
        this.deratingTab.ResumeLayout(false);
        this.deratingTab.PerformLayout();
        this.groupBox6.ResumeLayout(false);
        this.groupBox6.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

	}

	/// <summary>
	/// Selects which tab Load brings to the front; the order matches the tabs added to tabControl.
	/// </summary>
	public enum PlotTab {ParameterTab, MissionTab, BlockTab, DeratingTab}; 

	/// <summary>
	/// The model being edited in place. Handlers and okButton_Click write straight into it, so the
	/// caller sees every change made while the dialog was open.
	/// </summary>
	private FaultTreeModel settings = null; 
	public PlotTab initialTab;

	/// <summary>
	/// Only stores the model and tab; no control is filled until Load runs, so the model must be
	/// set before the form is shown.
	/// </summary>
	public PDPlotForm(FaultTreeModel model, PlotTab tab) 
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// Runs after InitializeComponent so the controls it receives already exist.
		Calbezo.Reporting.Service.SetFormLanguage(this,false);

		settings = model; 
		initialTab = tab;
	}

	private void PDPlotForm_Load(object sender, EventArgs e)
	{
		// Fills every section before a tab is chosen, so the tab that appears first already shows
		// the model's values.
		UpdateControls(0); 
		if (initialTab == PlotTab.ParameterTab) 
		{
			tabControl.SelectedTab = parameterTab;
		} 
		else if (initialTab == PlotTab.MissionTab) 
		{
			tabControl.SelectedTab = missionTab;
		} 
		else if (initialTab == PlotTab.BlockTab) 
		{
			tabControl.SelectedTab = blockTab;
		}
        else if (initialTab == PlotTab.DeratingTab)
        {
            tabControl.SelectedTab = deratingTab;
        }
		else 
		{
			// Reached only if initialTab holds a value cast from outside the four named members.
			tabControl.SelectedTab = parameterTab;
		}
	}

	/// <summary>
	/// True while UpdateControls assigns control values, so handlers raised by those assignments
	/// return before writing back into the model.
	/// </summary>
	private bool updating;

	/// <summary>
	/// Copies model values into the controls, one numbered section at a time; 0 runs every section,
	/// and handlers pass a single number to refresh only what changed. No branch uses 13.
	/// </summary>
	private void UpdateControls(int section) 
	{
		updating = true; 
		if (section == 0 || section == 1) 
		{
			// Model property names do not match the control labels. This pairing must stay in step
			// with okButton_Click, or a setting would be shown from one property and saved to
			// another.
			blockShowGrid.Checked = settings.SyncBackup;
			blockLogScale.Checked = settings.SyncArchive;
            blockSort.Checked = settings.SyncIncremental;
			blockPieChart.Checked = settings.SyncRestore;
			blockShowLegend.Checked = settings.SyncSnapshot;
			blockReverse.Checked = settings.SyncRollback;
			blockNoValues.Text = ValueConverter.FormatInteger(settings.SyncQueueLimit);
		}

		if (section == 0 || section == 2) 
		{
            blockPieLabelStyle.BeginUpdate();
            blockPieLabelStyle.Items.Clear();
			// Items are added in enum order, so item i is LabelPosition i. That lets the model
			// value cast to int serve as SelectedIndex here and lets the handler cast the index
			// back; for example, a stored position of 2 selects the third entry.
			for (int i = 0; i < ChartPlotter.GetLabelPlacementCount(); i++) 
			{
				blockPieLabelStyle.Items.Add(ChartPlotter.GetLabelPlacementName((ChartPlotter.LabelPosition) i));
			}			
			blockPieLabelStyle.SelectedIndex = (int) settings.BlockPieLabelPosition;
			blockPieLabelStyle.EndUpdate();
		}

		if (section == 0 || section == 3) 
		{
			// Both radios are set explicitly. If AxisKind is neither Option0 nor Option1, both end
			// up unchecked.
			if (settings.AxisKind == ChartPlotter.AxisKind.Option0) 
			{
				parameterTemp.Checked = true;
			} 
			else 
			{
				parameterTemp.Checked = false;
			}
			if (settings.AxisKind == ChartPlotter.AxisKind.Option1) 
			{
				parameterStress.Checked = true;
			} 
			else 
			{
				parameterStress.Checked = false;
			}
		}

		if (section == 0 || section == 4) 
		{
			// Each numeric field is shown through ValueConverter, and okButton_Click parses it
			// back into the same property.
			parameterTempMin.Text = ValueConverter.FormatNumber(settings.RateLower);
			parameterTempMax.Text = ValueConverter.FormatNumber(settings.RateUpper);
			parameterStressMin.Text = ValueConverter.FormatNumber(settings.SyncThresholdX);
			parameterStressMax.Text = ValueConverter.FormatNumber(settings.Stress);
			parameterNoTempValues.Text = ValueConverter.FormatInteger(settings.SyncRetryCount);
			parameterNoStressValues.Text = ValueConverter.FormatInteger(settings.SyncBatchSize);
			parameterShowGrid.Checked = settings.SyncEnabled;
			parameterLogScale.Checked = settings.SyncOnStartup;
		}

		if (section == 0 || section == 5) 
		{
			parameterPlotStyle.BeginUpdate();
			parameterPlotStyle.Items.Clear();
			// Item i is PlotKind i, the same index-to-enum rule used for the label styles.
			for (int i = 0; i < ChartPlotter.GetChartTypeCount2(); i++) 
			{
				parameterPlotStyle.Items.Add(ChartPlotter.GetChartTypeName((ChartPlotter.PlotKind)i));
			}			
			parameterPlotStyle.SelectedIndex = (int) settings.ParameterPlotKind;
			parameterPlotStyle.EndUpdate();
		}
		if (section == 0 || section == 6) 
		{
			missionShowGrid.Checked = settings.SyncPush;
			missionLogScale.Checked = settings.SyncPull;
			// SyncMerge also decides in section 12 whether the mission pie label style and legend
			// controls are enabled.
			missionPieChart.Checked = settings.SyncMerge;
			missionShowLegend.Checked = settings.SyncOverwrite;
			missionReverse.Checked = settings.SyncDelete;
		}
		if (section == 0 || section == 7)
		{
			missionPieLabelStyle.BeginUpdate();
			missionPieLabelStyle.Items.Clear();
			for (int i = 0; i < ChartPlotter.GetLabelPlacementCount(); i++) 
			{
				missionPieLabelStyle.Items.Add(ChartPlotter.GetLabelPlacementName((ChartPlotter.LabelPosition) i));
			}			
			missionPieLabelStyle.SelectedIndex = (int) settings.MissionPieLabelPosition;
			missionPieLabelStyle.EndUpdate();
		}
		if (section == 0 || section == 8) 
		{
			// Same pattern as the parameter axis radios: a value other than Option0 or Option1
			// leaves both unchecked.
			if (settings.ChoiceSet197 == ChartPlotter.ChoiceSet197.Option0) 
			{
				missionEnvironment.Checked = true;
			} 
			else 
			{
				missionEnvironment.Checked = false;
			}
			if (settings.ChoiceSet197 == ChartPlotter.ChoiceSet197.Option1) 
			{
				missionPhase.Checked = true;
			} 
			else 
			{
				missionPhase.Checked = false;
			}
		}
		if (section == 0 || section == 9) 
		{
			// Fourteen environment checkboxes, each tied to one model flag; okButton_Click writes
			// them back in the same pairing.
			missionTelGround.Checked = settings.SyncCompress;
			missionTelAirborne.Checked = settings.SyncEncrypt;
			missionTelSpace.Checked = settings.SyncVerify;
			missionMilGround.Checked = settings.SyncLog;
			missionMilAirborne.Checked = settings.SyncNotify;
			missionMilSpace.Checked = settings.SyncRetry;
			missionMilNaval.Checked = settings.SyncResume;
			missionMilMissile.Checked = settings.SyncPause;
			missionMilCannon.Checked = settings.SyncCancel;
			missionGjcGround.Checked = settings.SyncQueue;
			missionGjcAirborne.Checked = settings.SyncDedupe;
			missionGjcSpace.Checked = settings.SyncPrioritize;
			missionGjcNaval.Checked = settings.SyncThrottle;
			missionGjcMissile.Checked = settings.SyncMirror;
		}
		if (section == 0 || section == 10) 
		{
			// The list holds the system label first and then every block name. Because the combo
			// is Sorted, positions do not follow block indices, so the selection is found by name.
			FaultTreeModel project = StartupManager.GetCurrentProject();
			block.BeginUpdate();
			block.Items.Clear();
			block.Items.Add(ValueConverter.GetSystemLabel());
			for (int i = 0; i < project.PdBlockCount(); i++) 
			{
				RbdBlock rbdBlock = project.GetPdBlock(i);
				block.Items.Add(rbdBlock.Name);
			}	
			int i2 = -1;
			// A stored index of -1 means the system entry. Otherwise the block's name is looked
			// up, and if no entry matches, FindStringExact returns -1 and the combo shows no
			// selection.
			if (settings.SyncChunkSize == -1) 
			{
				i2 = block.FindStringExact(ValueConverter.GetSystemLabel());
			} 
			else 
			{
				RbdBlock selectedBlock = project.GetPdBlock(settings.SyncChunkSize);
				i2 = block.FindStringExact(selectedBlock.Name);
			}
			// block_SelectedIndexChanged does not test updating, so this assignment runs it. It
			// maps the chosen name back to an index through FindPdBlock and stores that result.
			block.SelectedIndex = i2;
			block.EndUpdate();
		}
		if (section == 0 || section == 11)
		{
			blockByTreeSelection.Checked=settings.SyncParallel;
		}
		// Enabled states are read from the model, not from the controls, so every handler must
		// write its value into settings before it calls UpdateControls(12).
		if (section == 0 || section == 12)
		{
			//  Parameter tab
			if (settings.AxisKind == ChartPlotter.AxisKind.Option0) 
			{
				parameterTempMin.Enabled = true;
				parameterTempMax.Enabled = true;
				parameterTempMinLabel.Enabled = true;
				parameterTempMaxLabel.Enabled = true;
				parameterNoTempValues.Enabled = true;
				parameterNoTempValuesLabel.Enabled = true;
				parameterStressMin.Enabled = false;
				parameterStressMax.Enabled = false;
				parameterStressMinLabel.Enabled = false;
				parameterStressMaxLabel.Enabled = false;
				parameterNoStressValues.Enabled = false;
				parameterNoStressValuesLabel.Enabled = false;
			} 
			else 
			{
				parameterTempMin.Enabled = false;
				parameterTempMax.Enabled = false;
				parameterTempMinLabel.Enabled = false;
				parameterTempMaxLabel.Enabled = false;
				parameterNoTempValues.Enabled = false;
				parameterNoTempValuesLabel.Enabled = false;
				parameterStressMin.Enabled = true;
				parameterStressMax.Enabled = true;
				parameterStressMinLabel.Enabled = true;
				parameterStressMaxLabel.Enabled = true;
				parameterNoStressValues.Enabled = true;
				parameterNoStressValuesLabel.Enabled = true;
			}

			// Mission Profile tab
			if (settings.ChoiceSet197 == ChartPlotter.ChoiceSet197.Option0) 
			{
				missionTelAirborne.Enabled = true;
				missionTelGround.Enabled = true;
				missionTelSpace.Enabled = true;
				missionMilAirborne.Enabled = true;
				missionMilGround.Enabled = true;
				missionMilMissile.Enabled = true;
				missionMilNaval.Enabled = true;
				missionMilSpace.Enabled = true;
				missionMilCannon.Enabled = true;
				missionGjcAirborne.Enabled = true;
				missionGjcGround.Enabled = true;
				missionGjcMissile.Enabled = true;
				missionGjcNaval.Enabled = true;
				missionGjcSpace.Enabled = true;
			} 
			else 
			{
				missionTelAirborne.Enabled = false;
				missionTelGround.Enabled = false;
				missionTelSpace.Enabled = false;
				missionMilAirborne.Enabled = false;
				missionMilGround.Enabled = false;
				missionMilMissile.Enabled = false;
				missionMilNaval.Enabled = false;
				missionMilSpace.Enabled = false;
				missionMilCannon.Enabled = false;
				missionGjcAirborne.Enabled = false;
				missionGjcGround.Enabled = false;
				missionGjcMissile.Enabled = false;
				missionGjcNaval.Enabled = false;
				missionGjcSpace.Enabled = false;
			}
			// The label style and legend options are enabled only when the mission pie chart is
			// on; section 1447 applies the same rule to the block tab using SyncRestore.
			if (settings.SyncMerge) 
			{
				missionPieLabelStyle.Enabled = true;
				missionShowLegend.Enabled = true;
				missionPieLabelStyleLabel.Enabled = true;
			} 
			else 
			{
				missionPieLabelStyle.Enabled = false;
				missionShowLegend.Enabled = false;
				missionPieLabelStyleLabel.Enabled = false;
			}
			if (settings.SyncRestore) 
			{
				blockPieLabelStyle.Enabled = true;
				blockShowLegend.Enabled = true;
				blockPieLabelStyleLabel.Enabled = true;
			} 
			else 
			{
				blockPieLabelStyle.Enabled = false;
				blockShowLegend.Enabled = false;
				blockPieLabelStyleLabel.Enabled = false;
			}

		}
		if (section == 0 || section == 14)
		{
			// Checks exactly one Y-axis radio when ChoiceSet195 is one of Option0 to Option3; any
			// other value leaves all four unchecked.
			if (settings.ChoiceSet195 == ChartPlotter.ChoiceSet195.Option0) 
			{
				failureRate.Checked = true;
			} 
			else 
			{
				failureRate.Checked = false;
			}
			if (settings.ChoiceSet195 == ChartPlotter.ChoiceSet195.Option1) 
			{
				mtbf.Checked = true;
			} 
			else 
			{
				mtbf.Checked = false;
			}
			if (settings.ChoiceSet195 == ChartPlotter.ChoiceSet195.Option2) 
			{
				unavailability.Checked = true;
			} 
			else 
			{
				unavailability.Checked = false;
			}
			if (settings.ChoiceSet195 == ChartPlotter.ChoiceSet195.Option3) 
			{
				contribution.Checked = true;
			} 
			else 
			{
				contribution.Checked = false;
			}
		}
		if (section == 0 || section == 15)
		{
			// The derating range is shown and saved through MinCost and MaxCost, not through the
			// parameter tab's properties.
			deratingShowGrid.Checked = settings.SyncSecure;
            deratingIncludeAssociatedComponents.Checked = settings.SyncVerbose;
			deratingTempMin.Text = ValueConverter.FormatNumber(settings.MinCost);
			deratingTempMax.Text = ValueConverter.FormatNumber(settings.MaxCost);
		}

		if (section == 0 || section == 16) 
		{
			// Built like the block list: a not-set label first, then every derating name, with -1
			// selecting the not-set label. The combo is Sorted, so again the selection is found by
			// name.
			FaultTreeModel project = StartupManager.GetCurrentProject();
			deratingDef.BeginUpdate();
			deratingDef.Items.Clear();
			deratingDef.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < project.PdDeratingCount(); i++) 
			{
				StressItem derating = project.GetPdDerating(i);
				deratingDef.Items.Add(derating.Name);
			}	
			int i2 = -1;
			if (settings.SyncPriorityLevel == -1) 
			{
                i2 = deratingDef.FindStringExact(ValueConverter.GetNotSetLabel());
			} 
			else 
			{
				StressItem selectedDerating = project.GetPdDerating(settings.SyncPriorityLevel);
                i2 = deratingDef.FindStringExact(selectedDerating.Name);
			}
            // deratingDef_SelectedIndexChanged does not test updating, so this assignment stores
            // FindPdDerating's result for the selected name.
            deratingDef.SelectedIndex = i2;
            deratingDef.EndUpdate();
		}

		if (section == 0 || section == 17)
		{
			deratingByTreeSelection.Checked=settings.SyncStrict;
		}

        if (section == 0 || section == 18)
        {
            //  Set tooltip.
            toolTip.SetToolTip(blockSelectionButton, Translator.Translate("Select a block"));
        }

		// Cleared only after every requested section has run, so handlers stay muted for the whole
		// refresh.
		updating = false; 
	}

	/// <summary>
	/// Copies the checkboxes and text fields that have no immediate handler. Pie chart flags, label
	/// and plot styles, axis choices and the block and derating indices are already in the model,
	/// written by their handlers.
	/// </summary>
	private void okButton_Click(object sender, EventArgs e)
	{
        settings.SyncStrict = deratingByTreeSelection.Checked;

		settings.SyncBackup = blockShowGrid.Checked;
		settings.SyncArchive = blockLogScale.Checked;
        settings.SyncIncremental = blockSort.Checked;
		settings.SyncSnapshot = blockShowLegend.Checked;
		settings.SyncRollback = blockReverse.Checked;
		// Text is parsed by ValueConverter at this point; no control validates it while the user
		// is typing.
		settings.SyncQueueLimit = ValueConverter.ParseInt(blockNoValues.Text);

		settings.RateLower = ValueConverter.ParseDouble(parameterTempMin.Text);
		settings.RateUpper = ValueConverter.ParseDouble(parameterTempMax.Text);
		settings.SyncThresholdX = ValueConverter.ParseDouble(parameterStressMin.Text);
		settings.Stress = ValueConverter.ParseDouble(parameterStressMax.Text);
		settings.SyncRetryCount = ValueConverter.ParseInt(parameterNoTempValues.Text);
		settings.SyncBatchSize = ValueConverter.ParseInt(parameterNoStressValues.Text);
		settings.SyncEnabled = parameterShowGrid.Checked;
		settings.SyncOnStartup = parameterLogScale.Checked;
		settings.SyncPush = missionShowGrid.Checked;
		settings.SyncPull = missionLogScale.Checked;
		settings.SyncOverwrite = missionShowLegend.Checked;
		settings.SyncDelete = missionReverse.Checked;
		settings.SyncCompress = missionTelGround.Checked;
		settings.SyncEncrypt = missionTelAirborne.Checked;
		settings.SyncVerify = missionTelSpace.Checked;
		settings.SyncLog = missionMilGround.Checked;
		settings.SyncNotify = missionMilAirborne.Checked;
		settings.SyncRetry = missionMilSpace.Checked;
		settings.SyncResume = missionMilNaval.Checked;
		settings.SyncPause = missionMilMissile.Checked;
		settings.SyncCancel = missionMilCannon.Checked;
		settings.SyncQueue = missionGjcGround.Checked;
		settings.SyncDedupe = missionGjcAirborne.Checked;
		settings.SyncPrioritize = missionGjcSpace.Checked;
		settings.SyncThrottle = missionGjcNaval.Checked;
		settings.SyncMirror = missionGjcMissile.Checked;

		settings.SyncParallel = blockByTreeSelection.Checked;

		settings.SyncSecure = deratingShowGrid.Checked;
        settings.SyncVerbose = deratingIncludeAssociatedComponents.Checked;
		settings.MinCost = ValueConverter.ParseDouble(deratingTempMin.Text);
		settings.MaxCost = ValueConverter.ParseDouble(deratingTempMax.Text);

		// When CanCheckIn fails, DialogResult stays unset and the dialog remains open, but every
		// value above has already been written into the model.
		if (settings.CanCheckIn()) 
		{
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Opens the project's object picker at the current block index. A result is accepted only if
	/// it comes back as a PDBLOCK, and only section 10 is refilled, and only when the index
	/// actually changed.
	/// </summary>
	private void blockSelectionButton_Click(object sender, EventArgs e)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ObjectSlot slot = project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, project, settings.SyncChunkSize, -1, -1));
		if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK) 
		{ 
			if (settings.SyncChunkSize != slot.Index) 
			{
				settings.SyncChunkSize = slot.Index;
				UpdateControls(10);
			}
		}

	}

	/// <summary>
	/// The derating counterpart of blockSelectionButton_Click: it takes only a PDDERATING result
	/// and refills section 16 when the index changed.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
        FaultTreeModel project = StartupManager.GetCurrentProject();
        ObjectSlot slot = project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.PDDERATING, project, settings.SyncPriorityLevel, -1, -1));
        if (slot.Kind == FaultTreeModel.ObjectType.PDDERATING)
        {
            if (settings.SyncPriorityLevel != slot.Index)
            {
                settings.SyncPriorityLevel = slot.Index;
                UpdateControls(16);
            }
        }
	}

	/// <summary>
	/// An index of -1, as left when items are cleared, is ignored so it is never cast into a
	/// LabelPosition. Writing only on a change avoids rewriting the same value.
	/// </summary>
	private void missionPieLabelStyle_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (updating) return;
		if (missionPieLabelStyle.SelectedIndex >= 0 && (int)settings.MissionPieLabelPosition != missionPieLabelStyle.SelectedIndex)
		{
			settings.MissionPieLabelPosition = (ChartPlotter.LabelPosition) missionPieLabelStyle.SelectedIndex;
		}
	}

	private void blockPieLabelStyle_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (updating) return;
		if (blockPieLabelStyle.SelectedIndex >= 0 && (int)settings.BlockPieLabelPosition != blockPieLabelStyle.SelectedIndex)
		{
			settings.BlockPieLabelPosition = (ChartPlotter.LabelPosition) blockPieLabelStyle.SelectedIndex;
		}
	}

	private void parameterPlotStyle_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (updating) return;
		if (parameterPlotStyle.SelectedIndex >= 0 && (int)settings.ParameterPlotKind != parameterPlotStyle.SelectedIndex)
		{
			settings.ParameterPlotKind = (ChartPlotter.PlotKind) parameterPlotStyle.SelectedIndex;
		}
	}

	/// <summary>
	/// Raised both for the radio that gains the check and the one that loses it. Because both
	/// buttons are read, either call writes whichever is now checked; if neither is checked,
	/// AxisKind keeps its value. Section 12 then switches which range fields are enabled.
	/// </summary>
	private void parameterStress_CheckedChanged(object sender, EventArgs e)
	{
		if (updating) return; 
		if (parameterTemp.Checked) 
		{
			settings.AxisKind = ChartPlotter.AxisKind.Option0;
		}
		if (parameterStress.Checked) 
		{
			settings.AxisKind = ChartPlotter.AxisKind.Option1;
		}
		UpdateControls(12);
	}

	/// <summary>
	/// Works like parameterStress_CheckedChanged, but sets ChoiceSet197, which enables or disables
	/// the environment checkboxes.
	/// </summary>
	private void missionEnvironment_CheckedChanged(object sender, EventArgs e)
	{
		if (updating) return;
		if (missionEnvironment.Checked) 
		{
			settings.ChoiceSet197 = ChartPlotter.ChoiceSet197.Option0;
		}
		if (missionPhase.Checked) 
		{
			settings.ChoiceSet197 = ChartPlotter.ChoiceSet197.Option1;
		}
		UpdateControls(12);
	}

	/// <summary>
	/// Writes the flag at once, rather than in okButton_Click, because section 12 reads it to
	/// enable the pie label style and legend controls.
	/// </summary>
	private void missionPieChart_CheckedChanged(object sender, EventArgs e)
	{
		if (updating) return;
		settings.SyncMerge = missionPieChart.Checked;
		UpdateControls(12);
	}

	/// <summary>
	/// Block-tab counterpart of missionPieChart_CheckedChanged, using SyncRestore.
	/// </summary>
	private void blockPieChart_CheckedChanged(object sender, EventArgs e)
	{
		if (updating) return;
		settings.SyncRestore = blockPieChart.Checked;
		UpdateControls(12);
	}

	/// <summary>
	/// Shared by the four Y-axis radios. No UpdateControls call follows because no enabled state
	/// depends on ChoiceSet195.
	/// </summary>
	private void failureRate_CheckedChanged(object sender, EventArgs e)
	{
		if (updating) return;
		if (failureRate.Checked) 
		{
			settings.ChoiceSet195 = ChartPlotter.ChoiceSet195.Option0;
		}
		if (mtbf.Checked) 
		{
			settings.ChoiceSet195 = ChartPlotter.ChoiceSet195.Option1;
		}
		if (unavailability.Checked) 
		{
			settings.ChoiceSet195 = ChartPlotter.ChoiceSet195.Option2;
		}
		if (contribution.Checked) 
		{
			settings.ChoiceSet195 = ChartPlotter.ChoiceSet195.Option3;
		}
	}

	/// <summary>
	/// Maps the selected text back to a block index with FindPdBlock; an empty name is passed when
	/// nothing is selected. The result becomes SyncChunkSize, which UpdateControls section 10 and
	/// the picker button both read.
	/// </summary>
	private void block_SelectedIndexChanged(object sender, EventArgs e)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		string name = "";
		if (block.SelectedIndex >= 0) 
		{
			name = (string) block.Items[block.SelectedIndex];
		}
		int i = project.FindPdBlock(name);
		if (i != settings.SyncChunkSize)
		{
			settings.SyncChunkSize = i; 
		}
	}

	/// <summary>
	/// Same name-to-index mapping for deratings, storing FindPdDerating's result in
	/// SyncPriorityLevel.
	/// </summary>
	private void deratingDef_SelectedIndexChanged(object sender, EventArgs e)
	{
        FaultTreeModel project = StartupManager.GetCurrentProject();
        string name = "";
        if (deratingDef.SelectedIndex >= 0)
        {
            name = (string)deratingDef.Items[deratingDef.SelectedIndex];
        }
        int i = project.FindPdDerating(name);
        if (i != settings.SyncPriorityLevel)
        {
            settings.SyncPriorityLevel = i;
        }
	}
	/// <summary>
	/// F1 opens the same help page as the title-bar help button.
	/// </summary>
	private void PDPlotForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("PD_Plot_Form.htm");
	}
	private void PDPlotForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event keeps the form from entering the question-mark cursor mode, so the
		// click opens the page directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("PD_Plot_Form.htm");
	}
}
