/*
 * Shows a read-only summary dialog of analysis results held by a FaultTreeModel, spread across
 * General, IEC 61508, ISO 26262 and Isolation tabs. The constructor builds the controls and stores
 * the model. When the form loads, UpdateResults(0) formats every model value into the text boxes,
 * unit labels and criticality list. UpdateResults reads the model only when it runs, so later
 * model changes appear only if it is called again. Its section number lets a caller refresh one
 * group alone. Both help triggers open the same help topic.
 */
using Calbezo.Reporting;
using System;
using System.Windows.Forms;

internal class FMResultsForm : Form
{
	/// <summary>
	/// Source of every displayed value; assigned once in the constructor and read only by
	/// UpdateResults.
	/// </summary>
	private FaultTreeModel model;

	/// <summary>
	/// True only while UpdateResults is writing into the controls.
	/// </summary>
	private bool isUpdating;

	/// <summary>
	/// Container that Dispose releases when it is not null.
	/// </summary>
	private System.ComponentModel.IContainer components;

	private Button button1;

	private TabControl tabControl;

	private TabPage generalTab;

	private TabPage iso26262Tab;

	private Label label4;

	private TextBox isoRateNSR;

	private Label label7;

	private TextBox isoRateMPFD;

	private Label label6;

	private TextBox isoRateMPFP;

	private Label label5;

	private TextBox isoRateMPFL;

	private Label label3;

	private TextBox isoRateRF;

	private Label label2;

	private TextBox isoRateSPF;

	private Label label1;

	private TextBox isoRateS;

	private GroupBox isoRatesGroupBox;

	private Label label8;

	private TextBox isoLatentFMetric;

	private Label label9;

	private TextBox isoSPFMetric;

	private TabPage iec61508Tab;

	private TextBox iecSafeFailureFraction;

	private Label label27;

	private GroupBox iecRatesGroupBox;

	private PictureBox pictureBox2;

	private PictureBox pictureBox1;

	private TextBox iecUndetectedSafe;

	private Label label28;

	private TextBox iecSafeOrDetected;

	private Label label26;

	private TextBox iecDetectedSafe;

	private Label label25;

	private TextBox iecSafe;

	private Label label24;

	private TextBox iecUndetectedDangerous;

	private Label label23;

	private TextBox iecDetectedDangerous;

	private Label label22;

	private TextBox iecDangerous;

	private Label label21;

	private TextBox risk;

	private Label label14;

	private TextBox detectedMttf;

	private Label label13;

	private TextBox detectedFailureRate;

	private Label label12;

	private TextBox mttf;

	private Label label11;

	private TextBox totalFailureRate;

	private Label label10;

	private TextBox rpnr;

	private Label label16;

	private TextBox rpn;

	private Label label15;

	private ListView criticalityList;

	private ColumnHeader severityIdColumn;

	private ColumnHeader severityDescriptionColumn;

	private Label detectedMttfUnit;

	private Label detectedFailureRateUnit;

	private Label mttfUnit;

	private Label totalFailureRateUnit;

	private ColumnHeader criticalityColumn;

	private TextBox rpnimp;

	private Label label17;

	private TabPage isolationTab;

	private GroupBox isolationGroupBox;

	private GroupBox isolationSafeGroupBox;

	private TextBox isolationSafe3;

	private Label isolationSafeLabel3;

	private TextBox isolationSafe2;

	private Label isolationSafeLabel2;

	private TextBox isolationSafe1;

	private Label isolationSafeLabel1;

	private GroupBox isolationDangerousGroupBox;

	private TextBox isolationDangerous3;

	private Label isolationDangerousLabel3;

	private TextBox isolationDangerous2;

	private Label isolationDangerousLabel2;

	private TextBox isolationDangerous1;

	private Label isolationDangerousLabel1;

	private Label label18;

	/// <summary>
	/// InitializeComponent must run first so SetFormLanguage has the controls to work on; the model
	/// is only stored here and is not read until the Load event.
	/// </summary>
	public FMResultsForm(FaultTreeModel model)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.model = model;
	}

	/// <summary>
	/// Fills every section at once when the form is first shown.
	/// </summary>
	private void FMResultsForm_Load(object sender, EventArgs e)
	{
		UpdateResults(0);
	}

	/// <summary>
	/// section selects what to refresh: 0 refreshes all groups, 1 only the ISO rates group caption,
	/// 2 the ISO rate and metric boxes, 3 the IEC caption and rates, 4 the General tab values and
	/// units, 5 the criticality list, and 6 the isolation percentages. Any other value changes
	/// nothing but the isUpdating flag.
	/// </summary>
	private void UpdateResults(int section)
	{
		isUpdating = true;
		if (section == 0 || section == 1)
		{
			isoRatesGroupBox.Text = Translator.Translate("Failure rates") + " (" + AnalysisState.RateUnitLabel(model.RateUnits) + ")";
		}
		if (section == 0 || section == 2)
		{
			// Each box reads a model property whose name does not follow the box name; for
			// example, isoRateMPFD takes DisplayRotationZ. The pairings in this method are the
			// only record of which value goes where.
			isoRateMPFD.Text = ValueConverter.FormatNumberWithSettings(model.DisplayRotationZ, true);
			isoRateMPFL.Text = ValueConverter.FormatNumberWithSettings(model.DisplayTranslateY, true);
			isoRateMPFP.Text = ValueConverter.FormatNumberWithSettings(model.DisplayTranslateX, true);
			isoRateNSR.Text = ValueConverter.FormatNumberWithSettings(model.DisplayPan, true);
			isoRateS.Text = ValueConverter.FormatNumberWithSettings(model.DisplayZoom, true);
			isoRateSPF.Text = ValueConverter.FormatNumberWithSettings(model.DisplayRotationX, true);
			isoRateRF.Text = ValueConverter.FormatNumberWithSettings(model.DisplayRotationY, true);
			// These two metrics, like rpnimp below, get a literal percent suffix appended after
			// formatting.
			isoSPFMetric.Text = ValueConverter.FormatNumberWithSettings(model.DisplayTranslateZ, true) + " %";
			isoLatentFMetric.Text = ValueConverter.FormatNumberWithSettings(model.DisplayAnchorX, true) + " %";
		}
		if (section == 0 || section == 3)
		{
			iecRatesGroupBox.Text = Translator.Translate("Failure rates") + " (" + AnalysisState.RateUnitLabel(model.RateUnits) + ")";
			iecDangerous.Text = ValueConverter.FormatNumberWithSettings(model.DisplayHeight, true);
			iecDetectedDangerous.Text = ValueConverter.FormatNumberWithSettings(model.DisplayMarginY, true);
			iecUndetectedDangerous.Text = ValueConverter.FormatNumberWithSettings(model.DisplayWidth, true);
			iecSafe.Text = ValueConverter.FormatNumberWithSettings(model.DisplayMarginX, true);
			iecDetectedSafe.Text = ValueConverter.FormatNumberWithSettings(model.DisplayPaddingX, true);
			iecUndetectedSafe.Text = ValueConverter.FormatNumberWithSettings(model.DisplayPaddingY, true);
			iecSafeOrDetected.Text = ValueConverter.FormatNumberWithSettings(model.DisplayDepth, true);
			iecSafeFailureFraction.Text = ValueConverter.FormatNumberWithSettings(model.DisplayTilt, true);
		}
		if (section == 0 || section == 4)
		{
			totalFailureRate.Text = ValueConverter.FormatNumberWithSettings(model.DisplayScaleX, true);
			mttf.Text = ValueConverter.FormatNumberWithSettings(model.DisplayScaleY, true);
			detectedFailureRate.Text = ValueConverter.FormatNumberWithSettings(model.DisplayOffsetX, true);
			detectedMttf.Text = ValueConverter.FormatNumberWithSettings(model.DisplayOffsetY, true);
			risk.Text = ValueConverter.FormatNumberWithSettings(model.DisplayShadowOffset, true);
			rpn.Text = ValueConverter.FormatNumberWithSettings(model.DisplayLayer, true);
			rpnr.Text = ValueConverter.FormatNumberWithSettings(model.DisplayOrder, true);
			rpnimp.Text = ValueConverter.FormatNumberWithSettings(model.DisplayFadeTime, true) + " %";
			// Rate boxes take the rate unit label and the MTTF boxes the time base label, both
			// derived from the same model.RateUnits.
			totalFailureRateUnit.Text = AnalysisState.RateUnitLabel(model.RateUnits);
			detectedFailureRateUnit.Text = AnalysisState.RateUnitLabel(model.RateUnits);
			mttfUnit.Text = AnalysisState.TimeBaseLabel(model.RateUnits);
			detectedMttfUnit.Text = AnalysisState.TimeBaseLabel(model.RateUnits);
		}
		if (section == 0 || section == 5)
		{
			// Clearing before adding means repeated calls rebuild the rows rather than append to
			// them, and BeginUpdate with EndUpdate holds off redrawing until all rows are in. Row
			// i shows severity i's name and description plus model.GetValue(i), so a count of 3
			// gives rows using values 0, 1 and 2. A count of zero leaves the list empty.
			criticalityList.BeginUpdate();
			criticalityList.Items.Clear();
			for (int i = 0; i < model.FmSeverityCount(); i++)
			{
				ReportNode node = model.GetFmSeverity(i);
				ListViewItem listViewItem = criticalityList.Items.Add(node.Name);
				listViewItem.SubItems.Add(node.Description);
				listViewItem.SubItems.Add(ValueConverter.FormatNumberWithSettings(model.GetValue(i), true));
			}
			criticalityList.EndUpdate();
		}
		if (section == 0 || section == 6)
		{
			// Isolation values use FormatNumber without the settings flag and get no suffix; their
			// labels already carry (%).
			isolationDangerous1.Text = ValueConverter.FormatNumber(model.DisplayAnchorY);
			isolationDangerous2.Text = ValueConverter.FormatNumber(model.DisplayAnchorZ);
			isolationDangerous3.Text = ValueConverter.FormatNumber(model.DisplayFontSize);
			isolationSafe1.Text = ValueConverter.FormatNumber(model.DisplayLineWidth);
			isolationSafe2.Text = ValueConverter.FormatNumber(model.DisplayLineHeight);
			isolationSafe3.Text = ValueConverter.FormatNumber(model.DisplayCornerRadius);
		}
		isUpdating = false;
	}

	private void FMResultsForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("FMECA_System_Results.htm");
	}

	/// <summary>
	/// Setting Cancel stops the form's default help-button behaviour, so only the help topic opens.
	/// </summary>
	private void FMResultsForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("FMECA_System_Results.htm");
	}

	/// <summary>
	/// Disposes the component container when disposing, then lets the base Form dispose its
	/// controls.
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
	/// Builds and lays out all controls. button1 carries DialogResult.Cancel, which closes the
	/// dialog when it is shown modally, and every value box is read-only, so the form only displays
	/// results.
	/// </summary>
	private void InitializeComponent()
	{
		button1 = new System.Windows.Forms.Button();
		tabControl = new System.Windows.Forms.TabControl();
		generalTab = new System.Windows.Forms.TabPage();
		rpnimp = new System.Windows.Forms.TextBox();
		label17 = new System.Windows.Forms.Label();
		detectedMttfUnit = new System.Windows.Forms.Label();
		detectedFailureRateUnit = new System.Windows.Forms.Label();
		mttfUnit = new System.Windows.Forms.Label();
		totalFailureRateUnit = new System.Windows.Forms.Label();
		criticalityList = new System.Windows.Forms.ListView();
		severityIdColumn = new System.Windows.Forms.ColumnHeader();
		severityDescriptionColumn = new System.Windows.Forms.ColumnHeader();
		criticalityColumn = new System.Windows.Forms.ColumnHeader();
		rpnr = new System.Windows.Forms.TextBox();
		label16 = new System.Windows.Forms.Label();
		rpn = new System.Windows.Forms.TextBox();
		label15 = new System.Windows.Forms.Label();
		risk = new System.Windows.Forms.TextBox();
		label14 = new System.Windows.Forms.Label();
		detectedMttf = new System.Windows.Forms.TextBox();
		label13 = new System.Windows.Forms.Label();
		detectedFailureRate = new System.Windows.Forms.TextBox();
		label12 = new System.Windows.Forms.Label();
		mttf = new System.Windows.Forms.TextBox();
		label11 = new System.Windows.Forms.Label();
		totalFailureRate = new System.Windows.Forms.TextBox();
		label10 = new System.Windows.Forms.Label();
		iec61508Tab = new System.Windows.Forms.TabPage();
		iecSafeFailureFraction = new System.Windows.Forms.TextBox();
		label27 = new System.Windows.Forms.Label();
		iecRatesGroupBox = new System.Windows.Forms.GroupBox();
		pictureBox2 = new System.Windows.Forms.PictureBox();
		pictureBox1 = new System.Windows.Forms.PictureBox();
		iecUndetectedSafe = new System.Windows.Forms.TextBox();
		label28 = new System.Windows.Forms.Label();
		iecSafeOrDetected = new System.Windows.Forms.TextBox();
		label26 = new System.Windows.Forms.Label();
		iecDetectedSafe = new System.Windows.Forms.TextBox();
		label25 = new System.Windows.Forms.Label();
		iecSafe = new System.Windows.Forms.TextBox();
		label24 = new System.Windows.Forms.Label();
		iecUndetectedDangerous = new System.Windows.Forms.TextBox();
		label23 = new System.Windows.Forms.Label();
		iecDetectedDangerous = new System.Windows.Forms.TextBox();
		label22 = new System.Windows.Forms.Label();
		iecDangerous = new System.Windows.Forms.TextBox();
		label21 = new System.Windows.Forms.Label();
		iso26262Tab = new System.Windows.Forms.TabPage();
		isoRatesGroupBox = new System.Windows.Forms.GroupBox();
		isoRateS = new System.Windows.Forms.TextBox();
		isoRateNSR = new System.Windows.Forms.TextBox();
		label4 = new System.Windows.Forms.Label();
		label1 = new System.Windows.Forms.Label();
		isoRateRF = new System.Windows.Forms.TextBox();
		label7 = new System.Windows.Forms.Label();
		isoRateSPF = new System.Windows.Forms.TextBox();
		isoRateMPFD = new System.Windows.Forms.TextBox();
		label2 = new System.Windows.Forms.Label();
		label6 = new System.Windows.Forms.Label();
		label3 = new System.Windows.Forms.Label();
		isoRateMPFP = new System.Windows.Forms.TextBox();
		isoRateMPFL = new System.Windows.Forms.TextBox();
		label5 = new System.Windows.Forms.Label();
		label8 = new System.Windows.Forms.Label();
		isoLatentFMetric = new System.Windows.Forms.TextBox();
		label9 = new System.Windows.Forms.Label();
		isoSPFMetric = new System.Windows.Forms.TextBox();
		isolationTab = new System.Windows.Forms.TabPage();
		isolationGroupBox = new System.Windows.Forms.GroupBox();
		isolationSafeGroupBox = new System.Windows.Forms.GroupBox();
		isolationSafe3 = new System.Windows.Forms.TextBox();
		isolationSafeLabel3 = new System.Windows.Forms.Label();
		isolationSafe2 = new System.Windows.Forms.TextBox();
		isolationSafeLabel2 = new System.Windows.Forms.Label();
		isolationSafe1 = new System.Windows.Forms.TextBox();
		isolationSafeLabel1 = new System.Windows.Forms.Label();
		isolationDangerousGroupBox = new System.Windows.Forms.GroupBox();
		isolationDangerous3 = new System.Windows.Forms.TextBox();
		isolationDangerousLabel3 = new System.Windows.Forms.Label();
		isolationDangerous2 = new System.Windows.Forms.TextBox();
		isolationDangerousLabel2 = new System.Windows.Forms.Label();
		isolationDangerous1 = new System.Windows.Forms.TextBox();
		isolationDangerousLabel1 = new System.Windows.Forms.Label();
		label18 = new System.Windows.Forms.Label();
		tabControl.SuspendLayout();
		generalTab.SuspendLayout();
		iec61508Tab.SuspendLayout();
		iecRatesGroupBox.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
		((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
		iso26262Tab.SuspendLayout();
		isoRatesGroupBox.SuspendLayout();
		isolationTab.SuspendLayout();
		isolationGroupBox.SuspendLayout();
		isolationSafeGroupBox.SuspendLayout();
		isolationDangerousGroupBox.SuspendLayout();
		SuspendLayout();
		button1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
		button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		button1.Location = new System.Drawing.Point(512, 335);
		button1.Name = "button1";
		button1.Size = new System.Drawing.Size(75, 23);
		button1.TabIndex = 7;
		button1.Text = "Close";
		button1.UseVisualStyleBackColor = true;
		tabControl.Controls.Add(generalTab);
		tabControl.Controls.Add(iec61508Tab);
		tabControl.Controls.Add(iso26262Tab);
		tabControl.Controls.Add(isolationTab);
		tabControl.Location = new System.Drawing.Point(12, 12);
		tabControl.Name = "tabControl";
		tabControl.SelectedIndex = 0;
		tabControl.Size = new System.Drawing.Size(575, 317);
		tabControl.TabIndex = 8;
		generalTab.Controls.Add(label18);
		generalTab.Controls.Add(rpnimp);
		generalTab.Controls.Add(label17);
		generalTab.Controls.Add(detectedMttfUnit);
		generalTab.Controls.Add(detectedFailureRateUnit);
		generalTab.Controls.Add(mttfUnit);
		generalTab.Controls.Add(totalFailureRateUnit);
		generalTab.Controls.Add(criticalityList);
		generalTab.Controls.Add(rpnr);
		generalTab.Controls.Add(label16);
		generalTab.Controls.Add(rpn);
		generalTab.Controls.Add(label15);
		generalTab.Controls.Add(risk);
		generalTab.Controls.Add(label14);
		generalTab.Controls.Add(detectedMttf);
		generalTab.Controls.Add(label13);
		generalTab.Controls.Add(detectedFailureRate);
		generalTab.Controls.Add(label12);
		generalTab.Controls.Add(mttf);
		generalTab.Controls.Add(label11);
		generalTab.Controls.Add(totalFailureRate);
		generalTab.Controls.Add(label10);
		generalTab.Location = new System.Drawing.Point(4, 22);
		generalTab.Name = "generalTab";
		generalTab.Padding = new System.Windows.Forms.Padding(3);
		generalTab.Size = new System.Drawing.Size(567, 291);
		generalTab.TabIndex = 0;
		generalTab.Text = "General";
		generalTab.UseVisualStyleBackColor = true;
		rpnimp.Location = new System.Drawing.Point(449, 73);
		rpnimp.Name = "rpnimp";
		rpnimp.ReadOnly = true;
		rpnimp.Size = new System.Drawing.Size(74, 20);
		rpnimp.TabIndex = 60;
		label17.Location = new System.Drawing.Point(341, 76);
		label17.Name = "label17";
		label17.Size = new System.Drawing.Size(106, 13);
		label17.TabIndex = 61;
		label17.Text = "RPN improvement:";
		label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
		detectedMttfUnit.AutoSize = true;
		detectedMttfUnit.Location = new System.Drawing.Point(283, 106);
		detectedMttfUnit.Name = "detectedMttfUnit";
		detectedMttfUnit.Size = new System.Drawing.Size(26, 13);
		detectedMttfUnit.TabIndex = 59;
		detectedMttfUnit.Text = "Unit";
		detectedFailureRateUnit.AutoSize = true;
		detectedFailureRateUnit.Location = new System.Drawing.Point(283, 80);
		detectedFailureRateUnit.Name = "detectedFailureRateUnit";
		detectedFailureRateUnit.Size = new System.Drawing.Size(26, 13);
		detectedFailureRateUnit.TabIndex = 58;
		detectedFailureRateUnit.Text = "Unit";
		mttfUnit.AutoSize = true;
		mttfUnit.Location = new System.Drawing.Point(283, 54);
		mttfUnit.Name = "mttfUnit";
		mttfUnit.Size = new System.Drawing.Size(26, 13);
		mttfUnit.TabIndex = 57;
		mttfUnit.Text = "Unit";
		totalFailureRateUnit.AutoSize = true;
		totalFailureRateUnit.Location = new System.Drawing.Point(283, 28);
		totalFailureRateUnit.Name = "totalFailureRateUnit";
		totalFailureRateUnit.Size = new System.Drawing.Size(26, 13);
		totalFailureRateUnit.TabIndex = 56;
		totalFailureRateUnit.Text = "Unit";
		criticalityList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[3] { severityIdColumn, severityDescriptionColumn, criticalityColumn });
		criticalityList.FullRowSelect = true;
		criticalityList.HideSelection = false;
		criticalityList.Location = new System.Drawing.Point(32, 180);
		criticalityList.MultiSelect = false;
		criticalityList.Name = "criticalityList";
		criticalityList.Size = new System.Drawing.Size(500, 101);
		criticalityList.TabIndex = 55;
		criticalityList.UseCompatibleStateImageBehavior = false;
		criticalityList.View = System.Windows.Forms.View.Details;
		severityIdColumn.Text = "Severity ID";
		severityIdColumn.Width = 100;
		severityDescriptionColumn.Text = "Severity Description";
		severityDescriptionColumn.Width = 296;
		criticalityColumn.Text = "Criticality";
		criticalityColumn.Width = 100;
		rpnr.Location = new System.Drawing.Point(449, 47);
		rpnr.Name = "rpnr";
		rpnr.ReadOnly = true;
		rpnr.Size = new System.Drawing.Size(74, 20);
		rpnr.TabIndex = 23;
		label16.Location = new System.Drawing.Point(367, 50);
		label16.Name = "label16";
		label16.Size = new System.Drawing.Size(80, 13);
		label16.TabIndex = 24;
		label16.Text = "RPNR:";
		label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
		rpn.Location = new System.Drawing.Point(449, 21);
		rpn.Name = "rpn";
		rpn.ReadOnly = true;
		rpn.Size = new System.Drawing.Size(74, 20);
		rpn.TabIndex = 21;
		label15.Location = new System.Drawing.Point(367, 24);
		label15.Name = "label15";
		label15.Size = new System.Drawing.Size(80, 13);
		label15.TabIndex = 22;
		label15.Text = "RPN:";
		label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
		risk.Location = new System.Drawing.Point(205, 129);
		risk.Name = "risk";
		risk.ReadOnly = true;
		risk.Size = new System.Drawing.Size(74, 20);
		risk.TabIndex = 19;
		label14.Location = new System.Drawing.Point(63, 132);
		label14.Name = "label14";
		label14.Size = new System.Drawing.Size(140, 13);
		label14.TabIndex = 20;
		label14.Text = "Risk:";
		label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
		detectedMttf.Location = new System.Drawing.Point(205, 103);
		detectedMttf.Name = "detectedMttf";
		detectedMttf.ReadOnly = true;
		detectedMttf.Size = new System.Drawing.Size(74, 20);
		detectedMttf.TabIndex = 17;
		label13.Location = new System.Drawing.Point(63, 106);
		label13.Name = "label13";
		label13.Size = new System.Drawing.Size(140, 13);
		label13.TabIndex = 18;
		label13.Text = "Detected MTTF:";
		label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
		detectedFailureRate.Location = new System.Drawing.Point(205, 77);
		detectedFailureRate.Name = "detectedFailureRate";
		detectedFailureRate.ReadOnly = true;
		detectedFailureRate.Size = new System.Drawing.Size(74, 20);
		detectedFailureRate.TabIndex = 15;
		label12.Location = new System.Drawing.Point(63, 80);
		label12.Name = "label12";
		label12.Size = new System.Drawing.Size(140, 13);
		label12.TabIndex = 16;
		label12.Text = "Detected failure rate:";
		label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
		mttf.Location = new System.Drawing.Point(205, 51);
		mttf.Name = "mttf";
		mttf.ReadOnly = true;
		mttf.Size = new System.Drawing.Size(74, 20);
		mttf.TabIndex = 13;
		label11.Location = new System.Drawing.Point(63, 54);
		label11.Name = "label11";
		label11.Size = new System.Drawing.Size(140, 13);
		label11.TabIndex = 14;
		label11.Text = "MTTF:";
		label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
		totalFailureRate.Location = new System.Drawing.Point(205, 25);
		totalFailureRate.Name = "totalFailureRate";
		totalFailureRate.ReadOnly = true;
		totalFailureRate.Size = new System.Drawing.Size(74, 20);
		totalFailureRate.TabIndex = 11;
		label10.Location = new System.Drawing.Point(63, 28);
		label10.Name = "label10";
		label10.Size = new System.Drawing.Size(140, 13);
		label10.TabIndex = 12;
		label10.Text = "Total failure rate:";
		label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iec61508Tab.Controls.Add(iecSafeFailureFraction);
		iec61508Tab.Controls.Add(label27);
		iec61508Tab.Controls.Add(iecRatesGroupBox);
		iec61508Tab.Location = new System.Drawing.Point(4, 22);
		iec61508Tab.Name = "iec61508Tab";
		iec61508Tab.Size = new System.Drawing.Size(567, 291);
		iec61508Tab.TabIndex = 2;
		iec61508Tab.Text = "IEC 61508";
		iec61508Tab.UseVisualStyleBackColor = true;
		iecSafeFailureFraction.Location = new System.Drawing.Point(185, 240);
		iecSafeFailureFraction.Name = "iecSafeFailureFraction";
		iecSafeFailureFraction.ReadOnly = true;
		iecSafeFailureFraction.Size = new System.Drawing.Size(74, 20);
		iecSafeFailureFraction.TabIndex = 33;
		label27.Location = new System.Drawing.Point(72, 243);
		label27.Name = "label27";
		label27.Size = new System.Drawing.Size(111, 13);
		label27.TabIndex = 34;
		label27.Text = "Safe failure fraction:";
		label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iecRatesGroupBox.Controls.Add(pictureBox2);
		iecRatesGroupBox.Controls.Add(pictureBox1);
		iecRatesGroupBox.Controls.Add(iecUndetectedSafe);
		iecRatesGroupBox.Controls.Add(label28);
		iecRatesGroupBox.Controls.Add(iecSafeOrDetected);
		iecRatesGroupBox.Controls.Add(label26);
		iecRatesGroupBox.Controls.Add(iecDetectedSafe);
		iecRatesGroupBox.Controls.Add(label25);
		iecRatesGroupBox.Controls.Add(iecSafe);
		iecRatesGroupBox.Controls.Add(label24);
		iecRatesGroupBox.Controls.Add(iecUndetectedDangerous);
		iecRatesGroupBox.Controls.Add(label23);
		iecRatesGroupBox.Controls.Add(iecDetectedDangerous);
		iecRatesGroupBox.Controls.Add(label22);
		iecRatesGroupBox.Controls.Add(iecDangerous);
		iecRatesGroupBox.Controls.Add(label21);
		iecRatesGroupBox.Location = new System.Drawing.Point(36, 31);
		iecRatesGroupBox.Name = "iecRatesGroupBox";
		iecRatesGroupBox.Size = new System.Drawing.Size(494, 178);
		iecRatesGroupBox.TabIndex = 32;
		iecRatesGroupBox.TabStop = false;
		iecRatesGroupBox.Text = "Failure rates";
		pictureBox2.BackColor = System.Drawing.Color.DeepSkyBlue;
		pictureBox2.Location = new System.Drawing.Point(149, 86);
		pictureBox2.Name = "pictureBox2";
		pictureBox2.Size = new System.Drawing.Size(74, 2);
		pictureBox2.TabIndex = 22;
		pictureBox2.TabStop = false;
		pictureBox1.BackColor = System.Drawing.Color.DeepSkyBlue;
		pictureBox1.Location = new System.Drawing.Point(378, 86);
		pictureBox1.Name = "pictureBox1";
		pictureBox1.Size = new System.Drawing.Size(74, 2);
		pictureBox1.TabIndex = 21;
		pictureBox1.TabStop = false;
		iecUndetectedSafe.Location = new System.Drawing.Point(378, 60);
		iecUndetectedSafe.Name = "iecUndetectedSafe";
		iecUndetectedSafe.ReadOnly = true;
		iecUndetectedSafe.Size = new System.Drawing.Size(74, 20);
		iecUndetectedSafe.TabIndex = 19;
		label28.Location = new System.Drawing.Point(228, 63);
		label28.Name = "label28";
		label28.Size = new System.Drawing.Size(148, 13);
		label28.TabIndex = 20;
		label28.Text = "Undetected safe:";
		label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iecSafeOrDetected.Location = new System.Drawing.Point(149, 137);
		iecSafeOrDetected.Name = "iecSafeOrDetected";
		iecSafeOrDetected.ReadOnly = true;
		iecSafeOrDetected.Size = new System.Drawing.Size(74, 20);
		iecSafeOrDetected.TabIndex = 17;
		label26.Location = new System.Drawing.Point(8, 140);
		label26.Name = "label26";
		label26.Size = new System.Drawing.Size(139, 13);
		label26.TabIndex = 18;
		label26.Text = "Safe or detected:";
		label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iecDetectedSafe.Location = new System.Drawing.Point(378, 34);
		iecDetectedSafe.Name = "iecDetectedSafe";
		iecDetectedSafe.ReadOnly = true;
		iecDetectedSafe.Size = new System.Drawing.Size(74, 20);
		iecDetectedSafe.TabIndex = 15;
		label25.Location = new System.Drawing.Point(228, 37);
		label25.Name = "label25";
		label25.Size = new System.Drawing.Size(148, 13);
		label25.TabIndex = 16;
		label25.Text = "Detected safe:";
		label25.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iecSafe.Location = new System.Drawing.Point(378, 94);
		iecSafe.Name = "iecSafe";
		iecSafe.ReadOnly = true;
		iecSafe.Size = new System.Drawing.Size(74, 20);
		iecSafe.TabIndex = 13;
		label24.Location = new System.Drawing.Point(228, 97);
		label24.Name = "label24";
		label24.Size = new System.Drawing.Size(148, 13);
		label24.TabIndex = 14;
		label24.Text = "Safe:";
		label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iecUndetectedDangerous.Location = new System.Drawing.Point(149, 60);
		iecUndetectedDangerous.Name = "iecUndetectedDangerous";
		iecUndetectedDangerous.ReadOnly = true;
		iecUndetectedDangerous.Size = new System.Drawing.Size(74, 20);
		iecUndetectedDangerous.TabIndex = 11;
		label23.Location = new System.Drawing.Point(7, 63);
		label23.Name = "label23";
		label23.Size = new System.Drawing.Size(140, 13);
		label23.TabIndex = 12;
		label23.Text = "Undetected dangerous:";
		label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iecDetectedDangerous.Location = new System.Drawing.Point(149, 34);
		iecDetectedDangerous.Name = "iecDetectedDangerous";
		iecDetectedDangerous.ReadOnly = true;
		iecDetectedDangerous.Size = new System.Drawing.Size(74, 20);
		iecDetectedDangerous.TabIndex = 9;
		label22.Location = new System.Drawing.Point(7, 37);
		label22.Name = "label22";
		label22.Size = new System.Drawing.Size(140, 13);
		label22.TabIndex = 10;
		label22.Text = "Detected dangerous:";
		label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iecDangerous.Location = new System.Drawing.Point(149, 94);
		iecDangerous.Name = "iecDangerous";
		iecDangerous.ReadOnly = true;
		iecDangerous.Size = new System.Drawing.Size(74, 20);
		iecDangerous.TabIndex = 7;
		label21.Location = new System.Drawing.Point(7, 97);
		label21.Name = "label21";
		label21.Size = new System.Drawing.Size(140, 13);
		label21.TabIndex = 8;
		label21.Text = "Dangerous:";
		label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
		iso26262Tab.Controls.Add(isoRatesGroupBox);
		iso26262Tab.Controls.Add(label8);
		iso26262Tab.Controls.Add(isoLatentFMetric);
		iso26262Tab.Controls.Add(label9);
		iso26262Tab.Controls.Add(isoSPFMetric);
		iso26262Tab.Location = new System.Drawing.Point(4, 22);
		iso26262Tab.Name = "iso26262Tab";
		iso26262Tab.Padding = new System.Windows.Forms.Padding(3);
		iso26262Tab.Size = new System.Drawing.Size(567, 291);
		iso26262Tab.TabIndex = 1;
		iso26262Tab.Text = "ISO 26262";
		iso26262Tab.UseVisualStyleBackColor = true;
		isoRatesGroupBox.Controls.Add(isoRateS);
		isoRatesGroupBox.Controls.Add(isoRateNSR);
		isoRatesGroupBox.Controls.Add(label4);
		isoRatesGroupBox.Controls.Add(label1);
		isoRatesGroupBox.Controls.Add(isoRateRF);
		isoRatesGroupBox.Controls.Add(label7);
		isoRatesGroupBox.Controls.Add(isoRateSPF);
		isoRatesGroupBox.Controls.Add(isoRateMPFD);
		isoRatesGroupBox.Controls.Add(label2);
		isoRatesGroupBox.Controls.Add(label6);
		isoRatesGroupBox.Controls.Add(label3);
		isoRatesGroupBox.Controls.Add(isoRateMPFP);
		isoRatesGroupBox.Controls.Add(isoRateMPFL);
		isoRatesGroupBox.Controls.Add(label5);
		isoRatesGroupBox.Location = new System.Drawing.Point(80, 54);
		isoRatesGroupBox.Name = "isoRatesGroupBox";
		isoRatesGroupBox.Size = new System.Drawing.Size(407, 114);
		isoRatesGroupBox.TabIndex = 23;
		isoRatesGroupBox.TabStop = false;
		isoRatesGroupBox.Text = "Failure rates";
		isoRateS.Location = new System.Drawing.Point(59, 54);
		isoRateS.Name = "isoRateS";
		isoRateS.ReadOnly = true;
		isoRateS.Size = new System.Drawing.Size(58, 20);
		isoRateS.TabIndex = 7;
		isoRateNSR.Location = new System.Drawing.Point(60, 26);
		isoRateNSR.Name = "isoRateNSR";
		isoRateNSR.ReadOnly = true;
		isoRateNSR.Size = new System.Drawing.Size(58, 20);
		isoRateNSR.TabIndex = 5;
		label4.Location = new System.Drawing.Point(9, 29);
		label4.Name = "label4";
		label4.Size = new System.Drawing.Size(49, 13);
		label4.TabIndex = 6;
		label4.Text = "NSR:";
		label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		label1.Location = new System.Drawing.Point(12, 57);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(45, 13);
		label1.TabIndex = 8;
		label1.Text = "S:";
		label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isoRateRF.Location = new System.Drawing.Point(182, 52);
		isoRateRF.Name = "isoRateRF";
		isoRateRF.ReadOnly = true;
		isoRateRF.Size = new System.Drawing.Size(58, 20);
		isoRateRF.TabIndex = 11;
		label7.Location = new System.Drawing.Point(255, 29);
		label7.Name = "label7";
		label7.Size = new System.Drawing.Size(55, 13);
		label7.TabIndex = 18;
		label7.Text = "MPFD:";
		label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isoRateSPF.Location = new System.Drawing.Point(182, 26);
		isoRateSPF.Name = "isoRateSPF";
		isoRateSPF.ReadOnly = true;
		isoRateSPF.Size = new System.Drawing.Size(58, 20);
		isoRateSPF.TabIndex = 9;
		isoRateMPFD.Location = new System.Drawing.Point(312, 26);
		isoRateMPFD.Name = "isoRateMPFD";
		isoRateMPFD.ReadOnly = true;
		isoRateMPFD.Size = new System.Drawing.Size(58, 20);
		isoRateMPFD.TabIndex = 17;
		label2.Location = new System.Drawing.Point(125, 29);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(55, 13);
		label2.TabIndex = 10;
		label2.Text = "SPF:";
		label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		label6.Location = new System.Drawing.Point(249, 55);
		label6.Name = "label6";
		label6.Size = new System.Drawing.Size(61, 13);
		label6.TabIndex = 16;
		label6.Text = "MPFP:";
		label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
		label3.Location = new System.Drawing.Point(125, 55);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(55, 13);
		label3.TabIndex = 12;
		label3.Text = "RF:";
		label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isoRateMPFP.Location = new System.Drawing.Point(312, 52);
		isoRateMPFP.Name = "isoRateMPFP";
		isoRateMPFP.ReadOnly = true;
		isoRateMPFP.Size = new System.Drawing.Size(58, 20);
		isoRateMPFP.TabIndex = 15;
		isoRateMPFL.Location = new System.Drawing.Point(312, 78);
		isoRateMPFL.Name = "isoRateMPFL";
		isoRateMPFL.ReadOnly = true;
		isoRateMPFL.Size = new System.Drawing.Size(58, 20);
		isoRateMPFL.TabIndex = 13;
		label5.Location = new System.Drawing.Point(246, 81);
		label5.Name = "label5";
		label5.Size = new System.Drawing.Size(64, 13);
		label5.TabIndex = 14;
		label5.Text = "MPFL:";
		label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
		label8.Location = new System.Drawing.Point(141, 212);
		label8.Name = "label8";
		label8.Size = new System.Drawing.Size(119, 13);
		label8.TabIndex = 22;
		label8.Text = "Latent fault metric:";
		label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isoLatentFMetric.Location = new System.Drawing.Point(262, 209);
		isoLatentFMetric.Name = "isoLatentFMetric";
		isoLatentFMetric.ReadOnly = true;
		isoLatentFMetric.Size = new System.Drawing.Size(58, 20);
		isoLatentFMetric.TabIndex = 21;
		label9.Location = new System.Drawing.Point(142, 184);
		label9.Name = "label9";
		label9.Size = new System.Drawing.Size(119, 13);
		label9.TabIndex = 20;
		label9.Text = "Single point fault metric:";
		label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isoSPFMetric.Location = new System.Drawing.Point(263, 181);
		isoSPFMetric.Name = "isoSPFMetric";
		isoSPFMetric.ReadOnly = true;
		isoSPFMetric.Size = new System.Drawing.Size(58, 20);
		isoSPFMetric.TabIndex = 19;
		isolationTab.Controls.Add(isolationGroupBox);
		isolationTab.Location = new System.Drawing.Point(4, 22);
		isolationTab.Name = "isolationTab";
		isolationTab.Size = new System.Drawing.Size(567, 291);
		isolationTab.TabIndex = 3;
		isolationTab.Text = "Isolation";
		isolationTab.UseVisualStyleBackColor = true;
		isolationGroupBox.Controls.Add(isolationSafeGroupBox);
		isolationGroupBox.Controls.Add(isolationDangerousGroupBox);
		isolationGroupBox.Location = new System.Drawing.Point(59, 19);
		isolationGroupBox.Name = "isolationGroupBox";
		isolationGroupBox.Size = new System.Drawing.Size(449, 261);
		isolationGroupBox.TabIndex = 2;
		isolationGroupBox.TabStop = false;
		isolationGroupBox.Text = "Detected failure isolation parameters";
		isolationSafeGroupBox.Controls.Add(isolationSafe3);
		isolationSafeGroupBox.Controls.Add(isolationSafeLabel3);
		isolationSafeGroupBox.Controls.Add(isolationSafe2);
		isolationSafeGroupBox.Controls.Add(isolationSafeLabel2);
		isolationSafeGroupBox.Controls.Add(isolationSafe1);
		isolationSafeGroupBox.Controls.Add(isolationSafeLabel1);
		isolationSafeGroupBox.Location = new System.Drawing.Point(28, 140);
		isolationSafeGroupBox.Name = "isolationSafeGroupBox";
		isolationSafeGroupBox.Size = new System.Drawing.Size(389, 110);
		isolationSafeGroupBox.TabIndex = 1;
		isolationSafeGroupBox.TabStop = false;
		isolationSafeGroupBox.Text = "Safe failures";
		isolationSafe3.Location = new System.Drawing.Point(268, 79);
		isolationSafe3.Name = "isolationSafe3";
		isolationSafe3.ReadOnly = true;
		isolationSafe3.Size = new System.Drawing.Size(58, 20);
		isolationSafe3.TabIndex = 2;
		isolationSafeLabel3.Location = new System.Drawing.Point(19, 82);
		isolationSafeLabel3.Name = "isolationSafeLabel3";
		isolationSafeLabel3.Size = new System.Drawing.Size(247, 13);
		isolationSafeLabel3.TabIndex = 4;
		isolationSafeLabel3.Text = "Isolation to 3 or more replaceable units (%):";
		isolationSafeLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isolationSafe2.Location = new System.Drawing.Point(268, 53);
		isolationSafe2.Name = "isolationSafe2";
		isolationSafe2.ReadOnly = true;
		isolationSafe2.Size = new System.Drawing.Size(58, 20);
		isolationSafe2.TabIndex = 1;
		isolationSafeLabel2.Location = new System.Drawing.Point(19, 56);
		isolationSafeLabel2.Name = "isolationSafeLabel2";
		isolationSafeLabel2.Size = new System.Drawing.Size(247, 13);
		isolationSafeLabel2.TabIndex = 2;
		isolationSafeLabel2.Text = "Isolation to 2 replaceable units (%):";
		isolationSafeLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isolationSafe1.Location = new System.Drawing.Point(268, 27);
		isolationSafe1.Name = "isolationSafe1";
		isolationSafe1.ReadOnly = true;
		isolationSafe1.Size = new System.Drawing.Size(58, 20);
		isolationSafe1.TabIndex = 0;
		isolationSafeLabel1.Location = new System.Drawing.Point(19, 30);
		isolationSafeLabel1.Name = "isolationSafeLabel1";
		isolationSafeLabel1.Size = new System.Drawing.Size(247, 13);
		isolationSafeLabel1.TabIndex = 0;
		isolationSafeLabel1.Text = "Isolation to 1 replaceable unit (%):";
		isolationSafeLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isolationDangerousGroupBox.Controls.Add(isolationDangerous3);
		isolationDangerousGroupBox.Controls.Add(isolationDangerousLabel3);
		isolationDangerousGroupBox.Controls.Add(isolationDangerous2);
		isolationDangerousGroupBox.Controls.Add(isolationDangerousLabel2);
		isolationDangerousGroupBox.Controls.Add(isolationDangerous1);
		isolationDangerousGroupBox.Controls.Add(isolationDangerousLabel1);
		isolationDangerousGroupBox.Location = new System.Drawing.Point(28, 26);
		isolationDangerousGroupBox.Name = "isolationDangerousGroupBox";
		isolationDangerousGroupBox.Size = new System.Drawing.Size(389, 110);
		isolationDangerousGroupBox.TabIndex = 0;
		isolationDangerousGroupBox.TabStop = false;
		isolationDangerousGroupBox.Text = "Dangerous failures";
		isolationDangerous3.Location = new System.Drawing.Point(268, 79);
		isolationDangerous3.Name = "isolationDangerous3";
		isolationDangerous3.ReadOnly = true;
		isolationDangerous3.Size = new System.Drawing.Size(58, 20);
		isolationDangerous3.TabIndex = 2;
		isolationDangerousLabel3.Location = new System.Drawing.Point(19, 82);
		isolationDangerousLabel3.Name = "isolationDangerousLabel3";
		isolationDangerousLabel3.Size = new System.Drawing.Size(247, 13);
		isolationDangerousLabel3.TabIndex = 4;
		isolationDangerousLabel3.Text = "Isolation to 3 or more replaceable units (%):";
		isolationDangerousLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isolationDangerous2.Location = new System.Drawing.Point(268, 53);
		isolationDangerous2.Name = "isolationDangerous2";
		isolationDangerous2.ReadOnly = true;
		isolationDangerous2.Size = new System.Drawing.Size(58, 20);
		isolationDangerous2.TabIndex = 1;
		isolationDangerousLabel2.Location = new System.Drawing.Point(19, 56);
		isolationDangerousLabel2.Name = "isolationDangerousLabel2";
		isolationDangerousLabel2.Size = new System.Drawing.Size(247, 13);
		isolationDangerousLabel2.TabIndex = 2;
		isolationDangerousLabel2.Text = "Isolation to 2 replaceable units (%):";
		isolationDangerousLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		isolationDangerous1.Location = new System.Drawing.Point(268, 27);
		isolationDangerous1.Name = "isolationDangerous1";
		isolationDangerous1.ReadOnly = true;
		isolationDangerous1.Size = new System.Drawing.Size(58, 20);
		isolationDangerous1.TabIndex = 0;
		isolationDangerousLabel1.Location = new System.Drawing.Point(19, 30);
		isolationDangerousLabel1.Name = "isolationDangerousLabel1";
		isolationDangerousLabel1.Size = new System.Drawing.Size(247, 13);
		isolationDangerousLabel1.TabIndex = 0;
		isolationDangerousLabel1.Text = "Isolation to 1 replaceable unit (%):";
		isolationDangerousLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		label18.AutoSize = true;
		label18.Location = new System.Drawing.Point(33, 164);
		label18.Name = "label18";
		label18.Size = new System.Drawing.Size(85, 13);
		label18.TabIndex = 62;
		label18.Text = "Criticality values:";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(599, 370);
		base.Controls.Add(tabControl);
		base.Controls.Add(button1);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FMResultsForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "System Results Summary";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FMResultsForm_HelpButtonClicked);
		base.Load += new System.EventHandler(FMResultsForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(FMResultsForm_HelpRequested);
		tabControl.ResumeLayout(false);
		generalTab.ResumeLayout(false);
		generalTab.PerformLayout();
		iec61508Tab.ResumeLayout(false);
		iec61508Tab.PerformLayout();
		iecRatesGroupBox.ResumeLayout(false);
		iecRatesGroupBox.PerformLayout();
		((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
		((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
		iso26262Tab.ResumeLayout(false);
		iso26262Tab.PerformLayout();
		isoRatesGroupBox.ResumeLayout(false);
		isoRatesGroupBox.PerformLayout();
		isolationTab.ResumeLayout(false);
		isolationGroupBox.ResumeLayout(false);
		isolationSafeGroupBox.ResumeLayout(false);
		isolationSafeGroupBox.PerformLayout();
		isolationDangerousGroupBox.ResumeLayout(false);
		isolationDangerousGroupBox.PerformLayout();
		ResumeLayout(false);
	}
}
