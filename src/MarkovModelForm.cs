/*
 * Dialog for viewing and editing one Markov model of a project, spread over tabs for general data,
 * parameters, phases, analysis settings, results, notes and a hyperlink. The constructor only
 * stores the project, the model, its index and the starting tab. Load then calls RefreshFields(0)
 * to fill every control and selects the tab named by Mode. RefreshFields copies model values into
 * controls by numbered section, and handlers call it with a single section after they change the
 * model, while the updating flag stops change events raised during a refresh from writing back.
 * The group choice, parameter and phase edits, the lifetime mode and hyperlink browsing reach the
 * model as they happen, while the text fields are copied over only in okButton_Click, which also
 * rejects an ID already used by another model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

/// <summary>
/// Shown modally. OK sets DialogResult only after the ID check passes and the model validates,
/// while Cancel closes through the button's own DialogResult.Cancel.
/// </summary>
internal class MarkovModelForm : Form
{
    /// <summary>
    /// Container created in InitializeComponent that owns the image list; Dispose releases it along
    /// with the form.
    /// </summary>
    private IContainer components;
    private TabControl tabControl;
    private TabPage generalTab;
    private Label label9;
    private ComboBox group;
    private Label descriptionLabel;
    private TextBox description;
    private Label idLabel;
    private TextBox idTextBox;
    private TabPage notesTab;
    private TabPage hyperlinkTab;
    private Button button9;
    private Button button10;
    private Label label4;
    private TextBox hyperlink;
    private Button cancel;
    private Button okButton;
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
    private TabPage parametersTab;
    private TabPage phasesTab;
    private ListView phaseList;
    private ColumnHeader phaseDescriptionColumn;
    private ColumnHeader discreteColumn;
    private ImageList buttonImageList;
    private Button button13;
    private Button button12;
    private ColumnHeader durationColumn;
    private ColumnHeader noOpsColumn;
    private ColumnHeader frequencyColumn;
    private Button button1;
    private Button button2;
    private ListView parameterList;
    private ColumnHeader parameterDescriptionColumn;
    private ColumnHeader baseRateColumn;
    private ColumnHeader timeDependenceColumn;
    private ColumnHeader etaColumn;
    private ColumnHeader betaColumn;
    private ColumnHeader gammaColumn;
    private Button button3;
    private Button button4;
    private TabPage resultsTab;
    private TabPage analysisTab;
    private Label label2;
    private TextBox minTimeStep;
    private Label label1;
    private TextBox lifetime;
    private Label label6;
    private TextBox noTimeIntervals;
    private Label label5;
    private TextBox accuracyIndicator;
    private Label label3;
    private TextBox maxTimeStep;
    private ListView resultsList;
    private ColumnHeader resultsLabelColumn;
    private ColumnHeader resultsValueColumn;
    private ColumnHeader resultsSpacerColumn;
    private CheckBox useRBDFTETLifetime;
    private CheckBox useMean;
    private Button button5;
    private Button dependencyButton;
    /// <summary>
    /// Chooses the tab selected on Load. It is public, so a caller can change it after construction
    /// and before the form is shown.
    /// </summary>
    public MarkovFormMode Mode;
    /// <summary>
    /// The model edited in place with no copy kept: group, parameter, phase, lifetime-mode and
    /// hyperlink handlers write to it immediately, while the text fields reach it only in
    /// okButton_Click.
    /// </summary>
    private MarkovModel markovModel;
    private FaultTreeModel project;
    /// <summary>
    /// Position of the model in the project. With -1 the dependency button is hidden, and the
    /// duplicate-ID check treats any match as a conflict because no found index equals -1.
    /// </summary>
    private int modelIndex;
    /// <summary>
    /// True while RefreshFields runs, so SelectedIndexChanged and CheckedChanged events raised by
    /// code setting control values return early instead of writing back to the model.
    /// </summary>
    private bool updating;
    /// <summary>
    /// Disposes the component container only on the disposing path and not from a finalizer, then
    /// lets the base form release its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the seven top-level tabs and the eight nested notes tabs and wires every event
    /// handler, with layout suspended while controls are added. In the shared image list, index 1
    /// is the new-object image, 2 the edit image and 3 the delete image. That is how
    /// button2/button12, button1/button13 and button3/button4 get their add, edit and delete roles
    /// on the parameter and phase tabs. The group combo is set to Sorted, which RefreshFields has
    /// to allow for.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MarkovModelForm));
        this.tabControl = new TabControl();
        this.generalTab = new TabPage();
        this.useMean = new CheckBox();
        this.label9 = new Label();
        this.group = new ComboBox();
        this.descriptionLabel = new Label();
        this.description = new TextBox();
        this.idLabel = new Label();
        this.idTextBox = new TextBox();
        this.parametersTab = new TabPage();
        this.button3 = new Button();
        this.buttonImageList = new ImageList(this.components);
        this.button1 = new Button();
        this.button2 = new Button();
        this.parameterList = new ListView();
        this.parameterDescriptionColumn = new ColumnHeader();
        this.baseRateColumn = new ColumnHeader();
        this.timeDependenceColumn = new ColumnHeader();
        this.etaColumn = new ColumnHeader();
        this.betaColumn = new ColumnHeader();
        this.gammaColumn = new ColumnHeader();
        this.phasesTab = new TabPage();
        this.button4 = new Button();
        this.button13 = new Button();
        this.button12 = new Button();
        this.phaseList = new ListView();
        this.phaseDescriptionColumn = new ColumnHeader();
        this.discreteColumn = new ColumnHeader();
        this.durationColumn = new ColumnHeader();
        this.noOpsColumn = new ColumnHeader();
        this.frequencyColumn = new ColumnHeader();
        this.analysisTab = new TabPage();
        this.useRBDFTETLifetime = new CheckBox();
        this.label6 = new Label();
        this.noTimeIntervals = new TextBox();
        this.label5 = new Label();
        this.accuracyIndicator = new TextBox();
        this.label3 = new Label();
        this.maxTimeStep = new TextBox();
        this.label2 = new Label();
        this.minTimeStep = new TextBox();
        this.label1 = new Label();
        this.lifetime = new TextBox();
        this.resultsTab = new TabPage();
        this.resultsList = new ListView();
        this.resultsSpacerColumn = new ColumnHeader();
        this.resultsLabelColumn = new ColumnHeader();
        this.resultsValueColumn = new ColumnHeader();
        this.notesTab = new TabPage();
        this.tabControl2 = new TabControl();
        this.notes1Tab = new TabPage();
        this.notes1 = new TextBox();
        this.notes2Tab = new TabPage();
        this.notes2 = new TextBox();
        this.notes3Tab = new TabPage();
        this.notes3 = new TextBox();
        this.notes4Tab = new TabPage();
        this.notes4 = new TextBox();
        this.notes5Tab = new TabPage();
        this.notes5 = new TextBox();
        this.notes6Tab = new TabPage();
        this.notes6 = new TextBox();
        this.notes7Tab = new TabPage();
        this.notes7 = new TextBox();
        this.notes8Tab = new TabPage();
        this.notes8 = new TextBox();
        this.hyperlinkTab = new TabPage();
        this.button5 = new Button();
        this.button9 = new Button();
        this.button10 = new Button();
        this.label4 = new Label();
        this.hyperlink = new TextBox();
        this.cancel = new Button();
        this.okButton = new Button();
        this.dependencyButton = new Button();
        this.tabControl.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.parametersTab.SuspendLayout();
        this.phasesTab.SuspendLayout();
        this.analysisTab.SuspendLayout();
        this.resultsTab.SuspendLayout();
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
        base.SuspendLayout();
        this.tabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.tabControl.Controls.Add(this.generalTab);
        this.tabControl.Controls.Add(this.parametersTab);
        this.tabControl.Controls.Add(this.phasesTab);
        this.tabControl.Controls.Add(this.analysisTab);
        this.tabControl.Controls.Add(this.resultsTab);
        this.tabControl.Controls.Add(this.notesTab);
        this.tabControl.Controls.Add(this.hyperlinkTab);
        this.tabControl.Location = new Point(10, 9);
        this.tabControl.Multiline = true;
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(527, 292);
        this.tabControl.TabIndex = 21;
        this.tabControl.TabStop = false;
        this.generalTab.Controls.Add(this.useMean);
        this.generalTab.Controls.Add(this.label9);
        this.generalTab.Controls.Add(this.group);
        this.generalTab.Controls.Add(this.descriptionLabel);
        this.generalTab.Controls.Add(this.description);
        this.generalTab.Controls.Add(this.idLabel);
        this.generalTab.Controls.Add(this.idTextBox);
        this.generalTab.Location = new Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Padding = new Padding(3);
        this.generalTab.Size = new Size(519, 266);
        this.generalTab.TabIndex = 0;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        this.useMean.AutoSize = true;
        this.useMean.Location = new Point(139, 193);
        this.useMean.Name = "useMean";
        this.useMean.Size = new Size(102, 17);
        this.useMean.TabIndex = 3;
        this.useMean.Text = "Use mean result";
        this.useMean.UseVisualStyleBackColor = true;
        this.label9.Location = new Point(10, 63);
        this.label9.Name = "label9";
        this.label9.Size = new Size(126, 13);
        this.label9.TabIndex = 23;
        this.label9.Text = "Markov model group:";
        this.label9.TextAlign = ContentAlignment.TopRight;
        this.group.DropDownStyle = ComboBoxStyle.DropDownList;
        this.group.FormattingEnabled = true;
        this.group.Location = new Point(139, 60);
        this.group.MaxDropDownItems = 16;
        this.group.Name = "group";
        this.group.Size = new Size(355, 21);
        this.group.Sorted = true;
        this.group.TabIndex = 1;
        this.group.SelectedIndexChanged += new EventHandler(this.group_SelectedIndexChanged);
        this.descriptionLabel.Location = new Point(13, 90);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new Size(123, 13);
        this.descriptionLabel.TabIndex = 15;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
        this.description.Location = new Point(139, 87);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new Size(355, 87);
        this.description.TabIndex = 2;
        this.idLabel.Location = new Point(13, 37);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new Size(123, 13);
        this.idLabel.TabIndex = 13;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = ContentAlignment.TopRight;
        this.idTextBox.Location = new Point(139, 34);
        this.idTextBox.Name = "id";
        this.idTextBox.Size = new Size(355, 20);
        this.idTextBox.TabIndex = 0;
        this.parametersTab.Controls.Add(this.button3);
        this.parametersTab.Controls.Add(this.button1);
        this.parametersTab.Controls.Add(this.button2);
        this.parametersTab.Controls.Add(this.parameterList);
        this.parametersTab.Location = new Point(4, 22);
        this.parametersTab.Name = "parametersTab";
        this.parametersTab.Size = new Size(519, 266);
        this.parametersTab.TabIndex = 11;
        this.parametersTab.Text = "Parameters";
        this.parametersTab.UseVisualStyleBackColor = true;
        this.button3.Cursor = Cursors.Default;
        this.button3.FlatAppearance.BorderColor = Color.SteelBlue;
        this.button3.FlatAppearance.BorderSize = 0;
        this.button3.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
        this.button3.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.button3.FlatStyle = FlatStyle.Flat;
        this.button3.ForeColor = SystemColors.ControlText;
        this.button3.ImageIndex = 3;
        this.button3.ImageList = this.buttonImageList;
        this.button3.Location = new Point(67, 13);
        this.button3.Margin = new Padding(0);
        this.button3.Name = "button3";
        this.button3.Size = new Size(22, 21);
        this.button3.TabIndex = 2;
        this.button3.UseVisualStyleBackColor = true;
        this.button3.Click += new EventHandler(this.button3_Click);
        this.buttonImageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("buttonImageList.ImageStream");
        this.buttonImageList.TransparentColor = Color.White;
        this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
        this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
        this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
        this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
        this.button1.Cursor = Cursors.Default;
        this.button1.FlatAppearance.BorderColor = Color.SteelBlue;
        this.button1.FlatAppearance.BorderSize = 0;
        this.button1.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
        this.button1.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.button1.FlatStyle = FlatStyle.Flat;
        this.button1.ForeColor = SystemColors.ControlText;
        this.button1.ImageIndex = 2;
        this.button1.ImageList = this.buttonImageList;
        this.button1.Location = new Point(41, 13);
        this.button1.Margin = new Padding(0);
        this.button1.Name = "button1";
        this.button1.Size = new Size(22, 21);
        this.button1.TabIndex = 1;
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new EventHandler(this.button1_Click);
        this.button2.Cursor = Cursors.Default;
        this.button2.FlatAppearance.BorderColor = Color.SteelBlue;
        this.button2.FlatAppearance.BorderSize = 0;
        this.button2.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
        this.button2.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.button2.FlatStyle = FlatStyle.Flat;
        this.button2.ForeColor = SystemColors.ControlText;
        this.button2.ImageIndex = 1;
        this.button2.ImageList = this.buttonImageList;
        this.button2.Location = new Point(15, 13);
        this.button2.Margin = new Padding(0);
        this.button2.Name = "button2";
        this.button2.Size = new Size(22, 21);
        this.button2.TabIndex = 0;
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new EventHandler(this.button2_Click);
        this.parameterList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.parameterList.Columns.AddRange(new ColumnHeader[]
        {
            this.parameterDescriptionColumn,
            this.baseRateColumn,
            this.timeDependenceColumn,
            this.etaColumn,
            this.betaColumn,
            this.gammaColumn
        });
        this.parameterList.FullRowSelect = true;
        this.parameterList.GridLines = true;
        this.parameterList.Location = new Point(15, 43);
        this.parameterList.MultiSelect = false;
        this.parameterList.Name = "parameterList";
        this.parameterList.Size = new Size(488, 214);
        this.parameterList.TabIndex = 3;
        this.parameterList.UseCompatibleStateImageBehavior = false;
        this.parameterList.View = View.Details;
        this.parameterList.DoubleClick += new EventHandler(this.parameterList_DoubleClick);
        this.parameterDescriptionColumn.Text = "Long Description";
        this.parameterDescriptionColumn.Width = 160;
        this.baseRateColumn.Text = "Base Rate";
        this.baseRateColumn.Width = 80;
        this.timeDependenceColumn.Text = "Time Dependence";
        this.etaColumn.Text = "Eta";
        this.etaColumn.Width = 80;
        this.betaColumn.Text = "Beta";
        this.betaColumn.Width = 80;
        this.gammaColumn.Text = "Gamma";
        this.gammaColumn.Width = 80;
        this.phasesTab.Controls.Add(this.button4);
        this.phasesTab.Controls.Add(this.button13);
        this.phasesTab.Controls.Add(this.button12);
        this.phasesTab.Controls.Add(this.phaseList);
        this.phasesTab.Location = new Point(4, 22);
        this.phasesTab.Name = "phasesTab";
        this.phasesTab.Size = new Size(519, 266);
        this.phasesTab.TabIndex = 12;
        this.phasesTab.Text = "Phases";
        this.phasesTab.UseVisualStyleBackColor = true;
        this.button4.Cursor = Cursors.Default;
        this.button4.FlatAppearance.BorderColor = Color.SteelBlue;
        this.button4.FlatAppearance.BorderSize = 0;
        this.button4.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
        this.button4.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.button4.FlatStyle = FlatStyle.Flat;
        this.button4.ForeColor = SystemColors.ControlText;
        this.button4.ImageIndex = 3;
        this.button4.ImageList = this.buttonImageList;
        this.button4.Location = new Point(67, 13);
        this.button4.Margin = new Padding(0);
        this.button4.Name = "button4";
        this.button4.Size = new Size(22, 21);
        this.button4.TabIndex = 2;
        this.button4.UseVisualStyleBackColor = true;
        this.button4.Click += new EventHandler(this.button4_Click);
        this.button13.Cursor = Cursors.Default;
        this.button13.FlatAppearance.BorderColor = Color.SteelBlue;
        this.button13.FlatAppearance.BorderSize = 0;
        this.button13.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
        this.button13.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.button13.FlatStyle = FlatStyle.Flat;
        this.button13.ForeColor = SystemColors.ControlText;
        this.button13.ImageIndex = 2;
        this.button13.ImageList = this.buttonImageList;
        this.button13.Location = new Point(41, 13);
        this.button13.Margin = new Padding(0);
        this.button13.Name = "button13";
        this.button13.Size = new Size(22, 21);
        this.button13.TabIndex = 1;
        this.button13.UseVisualStyleBackColor = true;
        this.button13.Click += new EventHandler(this.button13_Click);
        this.button12.Cursor = Cursors.Default;
        this.button12.FlatAppearance.BorderColor = Color.SteelBlue;
        this.button12.FlatAppearance.BorderSize = 0;
        this.button12.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
        this.button12.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.button12.FlatStyle = FlatStyle.Flat;
        this.button12.ForeColor = SystemColors.ControlText;
        this.button12.ImageIndex = 1;
        this.button12.ImageList = this.buttonImageList;
        this.button12.Location = new Point(15, 13);
        this.button12.Margin = new Padding(0);
        this.button12.Name = "button12";
        this.button12.Size = new Size(22, 21);
        this.button12.TabIndex = 0;
        this.button12.UseVisualStyleBackColor = true;
        this.button12.Click += new EventHandler(this.button12_Click);
        this.phaseList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.phaseList.Columns.AddRange(new ColumnHeader[]
        {
            this.phaseDescriptionColumn,
            this.discreteColumn,
            this.durationColumn,
            this.noOpsColumn,
            this.frequencyColumn
        });
        this.phaseList.FullRowSelect = true;
        this.phaseList.GridLines = true;
        this.phaseList.Location = new Point(15, 43);
        this.phaseList.MultiSelect = false;
        this.phaseList.Name = "phaseList";
        this.phaseList.Size = new Size(488, 211);
        this.phaseList.TabIndex = 3;
        this.phaseList.UseCompatibleStateImageBehavior = false;
        this.phaseList.View = View.Details;
        this.phaseList.DoubleClick += new EventHandler(this.phaseList_DoubleClick);
        this.phaseDescriptionColumn.Text = "Description";
        this.phaseDescriptionColumn.Width = 160;
        this.discreteColumn.Text = "Discrete";
        this.durationColumn.Text = "Duration";
        this.durationColumn.Width = 100;
        this.noOpsColumn.Text = "No Ops";
        this.noOpsColumn.Width = 80;
        this.frequencyColumn.Text = "Frequency";
        this.frequencyColumn.Width = 80;
        this.analysisTab.Controls.Add(this.useRBDFTETLifetime);
        this.analysisTab.Controls.Add(this.label6);
        this.analysisTab.Controls.Add(this.noTimeIntervals);
        this.analysisTab.Controls.Add(this.label5);
        this.analysisTab.Controls.Add(this.accuracyIndicator);
        this.analysisTab.Controls.Add(this.label3);
        this.analysisTab.Controls.Add(this.maxTimeStep);
        this.analysisTab.Controls.Add(this.label2);
        this.analysisTab.Controls.Add(this.minTimeStep);
        this.analysisTab.Controls.Add(this.label1);
        this.analysisTab.Controls.Add(this.lifetime);
        this.analysisTab.Location = new Point(4, 22);
        this.analysisTab.Name = "analysisTab";
        this.analysisTab.Size = new Size(519, 266);
        this.analysisTab.TabIndex = 14;
        this.analysisTab.Text = "Analysis";
        this.analysisTab.UseVisualStyleBackColor = true;
        this.useRBDFTETLifetime.AutoSize = true;
        this.useRBDFTETLifetime.Location = new Point(184, 34);
        this.useRBDFTETLifetime.Name = "useRBDFTETLifetime";
        this.useRBDFTETLifetime.Size = new Size(133, 17);
        this.useRBDFTETLifetime.TabIndex = 0;
        this.useRBDFTETLifetime.Text = "Use RBDFTET lifetime";
        this.useRBDFTETLifetime.UseVisualStyleBackColor = true;
        this.useRBDFTETLifetime.CheckedChanged += new EventHandler(this.useRBDFTETLifetime_CheckedChanged);
        this.label6.Location = new Point(32, 176);
        this.label6.Name = "label6";
        this.label6.Size = new Size(149, 13);
        this.label6.TabIndex = 23;
        this.label6.Text = "Number of profile intervals:";
        this.label6.TextAlign = ContentAlignment.TopRight;
        this.noTimeIntervals.Location = new Point(184, 173);
        this.noTimeIntervals.Name = "noTimeIntervals";
        this.noTimeIntervals.Size = new Size(143, 20);
        this.noTimeIntervals.TabIndex = 5;
        this.label5.Location = new Point(32, 150);
        this.label5.Name = "label5";
        this.label5.Size = new Size(149, 13);
        this.label5.TabIndex = 21;
        this.label5.Text = "Accuracy indicator:";
        this.label5.TextAlign = ContentAlignment.TopRight;
        this.accuracyIndicator.Location = new Point(184, 147);
        this.accuracyIndicator.Name = "accuracyIndicator";
        this.accuracyIndicator.Size = new Size(143, 20);
        this.accuracyIndicator.TabIndex = 4;
        this.label3.Location = new Point(32, 124);
        this.label3.Name = "label3";
        this.label3.Size = new Size(149, 13);
        this.label3.TabIndex = 19;
        this.label3.Text = "Maximum time step:";
        this.label3.TextAlign = ContentAlignment.TopRight;
        this.maxTimeStep.Location = new Point(184, 121);
        this.maxTimeStep.Name = "maxTimeStep";
        this.maxTimeStep.Size = new Size(143, 20);
        this.maxTimeStep.TabIndex = 3;
        this.label2.Location = new Point(32, 98);
        this.label2.Name = "label2";
        this.label2.Size = new Size(149, 13);
        this.label2.TabIndex = 17;
        this.label2.Text = "Minimum time step:";
        this.label2.TextAlign = ContentAlignment.TopRight;
        this.minTimeStep.Location = new Point(184, 95);
        this.minTimeStep.Name = "minTimeStep";
        this.minTimeStep.Size = new Size(143, 20);
        this.minTimeStep.TabIndex = 2;
        this.label1.Location = new Point(32, 72);
        this.label1.Name = "label1";
        this.label1.Size = new Size(149, 13);
        this.label1.TabIndex = 15;
        this.label1.Text = "Lifetime:";
        this.label1.TextAlign = ContentAlignment.TopRight;
        this.lifetime.Location = new Point(184, 69);
        this.lifetime.Name = "lifetime";
        this.lifetime.Size = new Size(143, 20);
        this.lifetime.TabIndex = 1;
        this.resultsTab.Controls.Add(this.resultsList);
        this.resultsTab.Location = new Point(4, 22);
        this.resultsTab.Name = "resultsTab";
        this.resultsTab.Size = new Size(519, 266);
        this.resultsTab.TabIndex = 13;
        this.resultsTab.Text = "Results";
        this.resultsTab.UseVisualStyleBackColor = true;
        this.resultsList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.resultsList.Columns.AddRange(new ColumnHeader[]
        {
            this.resultsSpacerColumn,
            this.resultsLabelColumn,
            this.resultsValueColumn
        });
        this.resultsList.FullRowSelect = true;
        this.resultsList.HeaderStyle = ColumnHeaderStyle.None;
        this.resultsList.Location = new Point(15, 28);
        this.resultsList.MultiSelect = false;
        this.resultsList.Name = "resultsList";
        this.resultsList.Size = new Size(488, 214);
        this.resultsList.TabIndex = 129;
        this.resultsList.UseCompatibleStateImageBehavior = false;
        this.resultsList.View = View.Details;
        this.resultsSpacerColumn.Width = 4;
        this.resultsLabelColumn.Text = "";
        this.resultsLabelColumn.TextAlign = HorizontalAlignment.Right;
        this.resultsLabelColumn.Width = 200;
        this.resultsValueColumn.Text = "";
        this.resultsValueColumn.Width = 280;
        this.notesTab.AutoScroll = true;
        this.notesTab.Controls.Add(this.tabControl2);
        this.notesTab.Location = new Point(4, 22);
        this.notesTab.Name = "notesTab";
        this.notesTab.Size = new Size(519, 266);
        this.notesTab.TabIndex = 9;
        this.notesTab.Text = "Notes";
        this.notesTab.UseVisualStyleBackColor = true;
        this.tabControl2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.tabControl2.Controls.Add(this.notes1Tab);
        this.tabControl2.Controls.Add(this.notes2Tab);
        this.tabControl2.Controls.Add(this.notes3Tab);
        this.tabControl2.Controls.Add(this.notes4Tab);
        this.tabControl2.Controls.Add(this.notes5Tab);
        this.tabControl2.Controls.Add(this.notes6Tab);
        this.tabControl2.Controls.Add(this.notes7Tab);
        this.tabControl2.Controls.Add(this.notes8Tab);
        this.tabControl2.Location = new Point(14, 15);
        this.tabControl2.Multiline = true;
        this.tabControl2.Name = "tabControl2";
        this.tabControl2.SelectedIndex = 0;
        this.tabControl2.Size = new Size(491, 243);
        this.tabControl2.TabIndex = 3;
        this.notes1Tab.Controls.Add(this.notes1);
        this.notes1Tab.Location = new Point(4, 22);
        this.notes1Tab.Name = "notes1Tab";
        this.notes1Tab.Padding = new Padding(3);
        this.notes1Tab.Size = new Size(483, 217);
        this.notes1Tab.TabIndex = 0;
        this.notes1Tab.Text = "Notes 1";
        this.notes1Tab.UseVisualStyleBackColor = true;
        this.notes1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes1.Location = new Point(6, 6);
        this.notes1.Multiline = true;
        this.notes1.Name = "notes1";
        this.notes1.Size = new Size(471, 205);
        this.notes1.TabIndex = 3;
        this.notes2Tab.Controls.Add(this.notes2);
        this.notes2Tab.Location = new Point(4, 22);
        this.notes2Tab.Name = "notes2Tab";
        this.notes2Tab.Padding = new Padding(3);
        this.notes2Tab.Size = new Size(483, 217);
        this.notes2Tab.TabIndex = 1;
        this.notes2Tab.Text = "Notes 2";
        this.notes2Tab.UseVisualStyleBackColor = true;
        this.notes2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes2.Location = new Point(6, 6);
        this.notes2.Multiline = true;
        this.notes2.Name = "notes2";
        this.notes2.Size = new Size(471, 205);
        this.notes2.TabIndex = 4;
        this.notes3Tab.Controls.Add(this.notes3);
        this.notes3Tab.Location = new Point(4, 22);
        this.notes3Tab.Name = "notes3Tab";
        this.notes3Tab.Size = new Size(483, 217);
        this.notes3Tab.TabIndex = 2;
        this.notes3Tab.Text = "Notes 3";
        this.notes3Tab.UseVisualStyleBackColor = true;
        this.notes3.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes3.Location = new Point(6, 6);
        this.notes3.Multiline = true;
        this.notes3.Name = "notes3";
        this.notes3.Size = new Size(471, 205);
        this.notes3.TabIndex = 4;
        this.notes4Tab.Controls.Add(this.notes4);
        this.notes4Tab.Location = new Point(4, 22);
        this.notes4Tab.Name = "notes4Tab";
        this.notes4Tab.Size = new Size(483, 217);
        this.notes4Tab.TabIndex = 3;
        this.notes4Tab.Text = "Notes ";
        this.notes4Tab.UseVisualStyleBackColor = true;
        this.notes4.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes4.Location = new Point(6, 6);
        this.notes4.Multiline = true;
        this.notes4.Name = "notes4";
        this.notes4.Size = new Size(471, 205);
        this.notes4.TabIndex = 5;
        this.notes5Tab.Controls.Add(this.notes5);
        this.notes5Tab.Location = new Point(4, 22);
        this.notes5Tab.Name = "notes5Tab";
        this.notes5Tab.Size = new Size(483, 217);
        this.notes5Tab.TabIndex = 4;
        this.notes5Tab.Text = "Notes 5";
        this.notes5Tab.UseVisualStyleBackColor = true;
        this.notes5.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes5.Location = new Point(6, 6);
        this.notes5.Multiline = true;
        this.notes5.Name = "notes5";
        this.notes5.Size = new Size(471, 205);
        this.notes5.TabIndex = 5;
        this.notes6Tab.Controls.Add(this.notes6);
        this.notes6Tab.Location = new Point(4, 22);
        this.notes6Tab.Name = "notes6Tab";
        this.notes6Tab.Size = new Size(483, 217);
        this.notes6Tab.TabIndex = 5;
        this.notes6Tab.Text = "Notes 6";
        this.notes6Tab.UseVisualStyleBackColor = true;
        this.notes6.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes6.Location = new Point(6, 6);
        this.notes6.Multiline = true;
        this.notes6.Name = "notes6";
        this.notes6.Size = new Size(471, 205);
        this.notes6.TabIndex = 5;
        this.notes7Tab.Controls.Add(this.notes7);
        this.notes7Tab.Location = new Point(4, 22);
        this.notes7Tab.Name = "notes7Tab";
        this.notes7Tab.Size = new Size(483, 217);
        this.notes7Tab.TabIndex = 6;
        this.notes7Tab.Text = "Notes 7";
        this.notes7Tab.UseVisualStyleBackColor = true;
        this.notes7.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes7.Location = new Point(6, 6);
        this.notes7.Multiline = true;
        this.notes7.Name = "notes7";
        this.notes7.Size = new Size(471, 205);
        this.notes7.TabIndex = 5;
        this.notes8Tab.Controls.Add(this.notes8);
        this.notes8Tab.Location = new Point(4, 22);
        this.notes8Tab.Name = "notes8Tab";
        this.notes8Tab.Size = new Size(483, 217);
        this.notes8Tab.TabIndex = 7;
        this.notes8Tab.Text = "Notes 8";
        this.notes8Tab.UseVisualStyleBackColor = true;
        this.notes8.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.notes8.Location = new Point(6, 6);
        this.notes8.Multiline = true;
        this.notes8.Name = "notes8";
        this.notes8.Size = new Size(471, 205);
        this.notes8.TabIndex = 5;
        this.hyperlinkTab.Controls.Add(this.button5);
        this.hyperlinkTab.Controls.Add(this.button9);
        this.hyperlinkTab.Controls.Add(this.button10);
        this.hyperlinkTab.Controls.Add(this.label4);
        this.hyperlinkTab.Controls.Add(this.hyperlink);
        this.hyperlinkTab.Location = new Point(4, 22);
        this.hyperlinkTab.Name = "hyperlinkTab";
        this.hyperlinkTab.Size = new Size(519, 266);
        this.hyperlinkTab.TabIndex = 10;
        this.hyperlinkTab.Text = "Hyperlink";
        this.hyperlinkTab.UseVisualStyleBackColor = true;
        this.button5.Location = new Point(112, 203);
        this.button5.Name = "button5";
        this.button5.Size = new Size(165, 24);
        this.button5.TabIndex = 53;
        this.button5.Text = "Activate Hyperlink...";
        this.button5.UseVisualStyleBackColor = true;
        this.button5.Click += new EventHandler(this.button5_Click);
        this.button9.Location = new Point(112, 149);
        this.button9.Name = "button9";
        this.button9.Size = new Size(165, 24);
        this.button9.TabIndex = 52;
        this.button9.Text = "Browse for web page...";
        this.button9.UseVisualStyleBackColor = true;
        this.button9.Click += new EventHandler(this.button9_Click);
        this.button10.Location = new Point(112, 119);
        this.button10.Name = "button10";
        this.button10.Size = new Size(165, 24);
        this.button10.TabIndex = 51;
        this.button10.Text = "Browse for file...";
        this.button10.UseVisualStyleBackColor = true;
        this.button10.Click += new EventHandler(this.button10_Click);
        this.label4.Location = new Point(7, 44);
        this.label4.Name = "label4";
        this.label4.Size = new Size(102, 13);
        this.label4.TabIndex = 50;
        this.label4.Text = "Hyperlink:";
        this.label4.TextAlign = ContentAlignment.TopRight;
        this.hyperlink.Location = new Point(112, 41);
        this.hyperlink.Multiline = true;
        this.hyperlink.Name = "hyperlink";
        this.hyperlink.Size = new Size(375, 72);
        this.hyperlink.TabIndex = 49;
        this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new Point(458, 307);
        this.cancel.Name = "cancel";
        this.cancel.Size = new Size(75, 23);
        this.cancel.TabIndex = 23;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.okButton.Location = new Point(377, 307);
        this.okButton.Name = "ok";
        this.okButton.Size = new Size(75, 23);
        this.okButton.TabIndex = 22;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new EventHandler(this.okButton_Click);
        this.dependencyButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        this.dependencyButton.Location = new Point(14, 307);
        this.dependencyButton.Name = "dependencyButton";
        this.dependencyButton.Size = new Size(100, 23);
        this.dependencyButton.TabIndex = 24;
        this.dependencyButton.Text = "Dependencies...";
        this.dependencyButton.UseVisualStyleBackColor = true;
        this.dependencyButton.Click += new EventHandler(this.dependencyButton_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(547, 340);
        base.Controls.Add(this.dependencyButton);
        base.Controls.Add(this.tabControl);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.okButton);
        this.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "MarkovModelForm";
        this.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Markov Model Properties";
        base.Load += new EventHandler(this.MarkovModelForm_Load);
        base.HelpButtonClicked += new CancelEventHandler(this.MarkovModelForm_HelpButtonClicked);
        this.HelpRequested += new HelpEventHandler(this.MarkovModelForm_HelpRequested);
        this.tabControl.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.parametersTab.ResumeLayout(false);
        this.phasesTab.ResumeLayout(false);
        this.analysisTab.ResumeLayout(false);
        this.analysisTab.PerformLayout();
        this.resultsTab.ResumeLayout(false);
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
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Builds the controls before the language call, so that call sees every control, then stores
    /// the arguments. Nothing is read from the model until Load.
    /// </summary>
    public MarkovModelForm(FaultTreeModel project, int modelIndex, MarkovModel markovModel, MarkovFormMode mode)
    {
        this.InitializeComponent();
        Calbezo.Reporting.Service.SetFormLanguage(this, false);
        this.project = project;
        this.modelIndex = modelIndex;
        this.markovModel = markovModel;
        this.Mode = mode;
    }

    /// <summary>
    /// Fills every field with section 0 first, then selects the tab that matches Mode. Each branch
    /// returns after its match, and a value with no branch leaves the first tab selected.
    /// </summary>
    private void MarkovModelForm_Load(object sender, EventArgs e)
    {
        this.RefreshFields(0);
        if (this.Mode == MarkovFormMode.General)
        {
            this.tabControl.SelectedTab = this.generalTab;
            return;
        }
        if (this.Mode == MarkovFormMode.Parameters)
        {
            this.tabControl.SelectedTab = this.parametersTab;
            return;
        }
        if (this.Mode == MarkovFormMode.Phases)
        {
            this.tabControl.SelectedTab = this.phasesTab;
            return;
        }
        if (this.Mode == MarkovFormMode.Analysis)
        {
            this.tabControl.SelectedTab = this.analysisTab;
            return;
        }
        if (this.Mode == MarkovFormMode.Results)
        {
            this.tabControl.SelectedTab = this.resultsTab;
            return;
        }
        if (this.Mode == MarkovFormMode.Notes)
        {
            this.tabControl.SelectedTab = this.notesTab;
            return;
        }
        if (this.Mode == MarkovFormMode.Hyperlink)
        {
            this.tabControl.SelectedTab = this.hyperlinkTab;
        }
    }

    /// <summary>
    /// Copies model values into controls for one section. Section 0 does everything plus one-time
    /// setup, 1 covers ID, description and the numeric analysis fields, 2 lifetime, 3 notes, 4
    /// group, 7 hyperlink, 8 parameters, 9 phases, 10 results, 11 the system-lifetime box and 12
    /// the mean box. Any other number only toggles the updating flag. Section 0 appends to the
    /// caption, so a second call with 0 would append the suffix twice; only Load passes 0.
    /// </summary>
    private void RefreshFields(int section)
    {
        this.updating = true;
        // Outside the Markov module, the parameter, phase and analysis tabs are taken out of the
        // tab control. The fields on them are still filled further down.
        if (section == 0 && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Markov)
        {
            this.tabControl.TabPages.Remove(this.parametersTab);
            this.tabControl.TabPages.Remove(this.phasesTab);
            this.tabControl.TabPages.Remove(this.analysisTab);
        }
        if (section == 0)
        {
            // Length limits come from the project data manager: the ID uses its default width and
            // the description its maximum string length.
            this.idTextBox.MaxLength = ProjectDataManager.DefaultWidth;
            this.description.MaxLength = ProjectDataManager.MaxStringLength;
            // Caption example: with ID M1 and description Pump, the base title gets " - M1 : Pump"
            // added. With an empty description only " - M1" is added.
            if (this.markovModel.Description.Length > 0)
            {
                this.Text = this.Text + " - " + this.markovModel.Id + " : " + this.markovModel.Description;
            }
            else
            {
                this.Text = this.Text + " - " + this.markovModel.Id;
            }
            // When the project's UseCustomPalette flag is set, the ID box upper-cases typed
            // characters.
            if (this.project.UseCustomPalette)
            {
                this.idTextBox.CharacterCasing = CharacterCasing.Upper;
            }
            if (this.modelIndex == -1)
            {
                this.dependencyButton.Visible = false;
            }
        }
        if (section == 0 || section == 1)
        {
            this.idTextBox.Text = this.markovModel.Id;
            this.description.Text = this.markovModel.Description;
            this.minTimeStep.Text = ValueConverter.FormatNumber(this.markovModel.MinTimeStep);
            this.maxTimeStep.Text = ValueConverter.FormatNumber(this.markovModel.MaxTimeStep);
            this.accuracyIndicator.Text = ValueConverter.FormatNumber(this.markovModel.AccuracyIndicator);
            this.noTimeIntervals.Text = ValueConverter.FormatInteger(this.markovModel.TimeIntervalCount);
        }
        if (section == 0 || section == 2)
        {
            this.lifetime.Text = ValueConverter.FormatNumber(this.markovModel.Lifetime);
            // While the system lifetime is in use, the lifetime box is read-only, though it still
            // shows the model's own Lifetime value.
            if (this.markovModel.UseSystemLifetime)
            {
                this.lifetime.ReadOnly = true;
            }
            else
            {
                this.lifetime.ReadOnly = false;
            }
        }
        if (section == 0 || section == 3)
        {
            this.notes1.Text = this.markovModel.Notes1;
            this.notes2.Text = this.markovModel.Notes2;
            this.notes3.Text = this.markovModel.Notes3;
            this.notes4.Text = this.markovModel.Notes4;
            this.notes5.Text = this.markovModel.Notes5;
            this.notes6.Text = this.markovModel.Notes6;
            this.notes7.Text = this.markovModel.Notes7;
            this.notes8.Text = this.markovModel.Notes8;
            // All eight notes boxes share the single RowLimit length limit.
            this.notes1.MaxLength = ProjectDataManager.RowLimit;
            this.notes2.MaxLength = ProjectDataManager.RowLimit;
            this.notes3.MaxLength = ProjectDataManager.RowLimit;
            this.notes4.MaxLength = ProjectDataManager.RowLimit;
            this.notes5.MaxLength = ProjectDataManager.RowLimit;
            this.notes6.MaxLength = ProjectDataManager.RowLimit;
            this.notes7.MaxLength = ProjectDataManager.RowLimit;
            this.notes8.MaxLength = ProjectDataManager.RowLimit;
            // Sub-tab captions come from the first eight AssetPaths entries, so the project needs
            // at least eight of them.
            this.notes1Tab.Text = this.project.AssetPaths[0];
            this.notes2Tab.Text = this.project.AssetPaths[1];
            this.notes3Tab.Text = this.project.AssetPaths[2];
            this.notes4Tab.Text = this.project.AssetPaths[3];
            this.notes5Tab.Text = this.project.AssetPaths[4];
            this.notes6Tab.Text = this.project.AssetPaths[5];
            this.notes7Tab.Text = this.project.AssetPaths[6];
            this.notes8Tab.Text = this.project.AssetPaths[7];
        }
        if (section == 0 || section == 4)
        {
            // Rebuilds the group list: the not-set label first, then the name of every project
            // group in index order.
            this.group.BeginUpdate();
            this.group.Items.Clear();
            this.group.Items.Add(ValueConverter.GetNotSetLabel());
            for (int i = 0; i < this.project.MarkovModelGroupCount(); i++)
            {
                TreeItemData2 groupItem = this.project.GetMarkovModelGroup(i);
                this.group.Items.Add(groupItem.Name);
            }
            // Because the combo is Sorted, entries do not keep the positions they were added in.
            // For example, project group 0 named Z and group 1 named A end up with A listed before
            // Z. The selection is therefore found by exact text and not by the model's group
            // index.
            int selected;
            if (this.markovModel.GroupIndex == -1)
            {
                selected = this.group.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                TreeItemData2 currentGroup = this.project.GetMarkovModelGroup(this.markovModel.GroupIndex);
                selected = this.group.FindStringExact(currentGroup.Name);
            }
            // If no exact match was found, FindStringExact gives -1 and the combo shows no
            // selection.
            this.group.SelectedIndex = selected;
            this.group.EndUpdate();
        }
        if (section == 0 || section == 7)
        {
            this.hyperlink.Text = this.markovModel.Hyperlink;
        }
        if (section == 0 || section == 8)
        {
            this.parameterList.BeginUpdate();
            this.parameterList.Items.Clear();
            for (int j = 0; j < this.markovModel.ParameterCount(); j++)
            {
                // Sub-items follow the header order: Caption as the long description, X under Base
                // Rate, the time-dependence name, then Y, Width and Height under Eta, Beta and
                // Gamma.
                Placement2 parameter = this.markovModel.GetParameter(j);
                ListViewItem listViewItem = this.parameterList.Items.Add(parameter.Caption);
                listViewItem.SubItems.Add(ValueConverter.FormatNumber(parameter.X));
                listViewItem.SubItems.Add(MarkovModel.GetTimeDependenceName(parameter.TimeDependence));
                listViewItem.SubItems.Add(ValueConverter.FormatNumber(parameter.Y));
                listViewItem.SubItems.Add(ValueConverter.FormatNumber(parameter.Width));
                listViewItem.SubItems.Add(ValueConverter.FormatNumber(parameter.Height));
                // The tag keeps the model index, so the edit and delete handlers address the right
                // parameter.
                listViewItem.Tag = j;
            }
            if (this.parameterList.SelectedItems.Count > 0)
            {
                this.parameterList.SelectedItems[0].EnsureVisible();
            }
            this.parameterList.EndUpdate();
        }
        if (section == 0 || section == 9)
        {
            this.phaseList.BeginUpdate();
            this.phaseList.Items.Clear();
            for (int k = 0; k < this.markovModel.PhaseCount(); k++)
            {
                // Phase rows map ShowGrid to Discrete (the translated True or False), Zoom to
                // Duration, Columns to No Ops and Rows to Frequency.
                ViewSettings phase = this.markovModel.GetPhase(k);
                ListViewItem listViewItem = this.phaseList.Items.Add(phase.Title);
                string discreteText = Translator.Translate("False");
                if (phase.ShowGrid)
                {
                    discreteText = Translator.Translate("True");
                }
                listViewItem.SubItems.Add(discreteText);
                listViewItem.SubItems.Add(ValueConverter.FormatNumber(phase.Zoom));
                listViewItem.SubItems.Add(ValueConverter.FormatInteger(phase.Columns));
                listViewItem.SubItems.Add(ValueConverter.FormatInteger(phase.Rows));
                // As with parameters, the tag holds the phase's index in the model for the edit
                // and delete handlers.
                listViewItem.Tag = k;
            }
            if (this.phaseList.SelectedItems.Count > 0)
            {
                this.phaseList.SelectedItems[0].EnsureVisible();
            }
            this.phaseList.EndUpdate();
        }
        if (section == 0 || section == 10)
        {
            this.resultsList.BeginUpdate();
            this.resultsList.Items.Clear();
            this.resultsList.View = View.Details;
            this.resultsList.FullRowSelect = true;
            string valueText = "";
            string labelText = "";
            Dimensions lastResult;
            // The results tab shows only the last stored result. When there are none, a new
            // default Dimensions supplies the values.
            if (this.markovModel.ResultCount() > 0)
            {
                lastResult = this.markovModel.GetResult(this.markovModel.ResultCount() - 1);
            }
            else
            {
                lastResult = new Dimensions();
            }
            // Row labels are field captions looked up by number in the Markov model and Markov
            // result table definitions, each followed by a colon.
            TableDefinition modelTable = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.MarkovModel);
            TableDefinition resultTable = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.MarkovResult);

            // Every row starts with empty text in the narrow spacer column, then the label, then
            // the value. This first row is a heading: blue "Lifetime Values" when results are up
            // to date, red "RESULTS OUT OF DATE" otherwise.
            ListViewItem item = this.resultsList.Items.Add("");
            item.SubItems.Add("");
            if (this.markovModel.Results.IsUpToDate)
            {
                item.SubItems.Add(Translator.Translate("Lifetime Values"));
            }
            else
            {
                item.SubItems.Add(Translator.Translate("RESULTS OUT OF DATE"));
            }
            if (this.markovModel.Results.IsUpToDate)
            {
                item.ForeColor = Color.Blue;
            }
            else
            {
                item.ForeColor = Color.Red;
            }

            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(28) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Lifetime, true);
            item.SubItems.Add(valueText);

            // Ten rows from the last result follow, using result captions 3 to 12: Width, Height,
            // Left, Top, Right, Bottom, Radius, Angle, Offset and Spacing.
            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(3) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Width, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(4) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Height, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(5) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Left, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(6) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Top, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(7) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Right, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(8) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Bottom, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(9) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Radius, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(10) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Angle, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(11) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Offset, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = resultTable.GetFieldCaption(12) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(lastResult.Spacing, true);
            item.SubItems.Add(valueText);

            // Down time and up time come from the model's result summary rather than from the last
            // stored result.
            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(21) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Results.DownTime, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(22) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Results.UpTime, true);
            item.SubItems.Add(valueText);

            // Headings after the first are always red, whatever the results' state.
            item = this.resultsList.Items.Add("");
            item.SubItems.Add("");
            item.SubItems.Add(Translator.Translate("Mean Values"));
            item.ForeColor = Color.Red;

            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(19) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Results.MeanUnavailability, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(20) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Results.MeanAvailability, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            item.SubItems.Add("");
            item.SubItems.Add(Translator.Translate("Error Factors"));
            item.ForeColor = Color.Red;

            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(23) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Results.MaxError, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(24) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Results.FinalError, true);
            item.SubItems.Add(valueText);

            item = this.resultsList.Items.Add("");
            labelText = modelTable.GetFieldCaption(25) + ":";
            item.SubItems.Add(labelText);
            valueText = ValueConverter.FormatNumberWithSettings(this.markovModel.Results.ProbabilityDrift, true);
            item.SubItems.Add(valueText);

            this.resultsList.EndUpdate();
        }
        if (section == 0 || section == 11)
        {
            // Setting Checked here raises CheckedChanged; the updating flag keeps that handler
            // from writing back.
            this.useRBDFTETLifetime.Checked = this.markovModel.UseSystemLifetime;
        }
        if (section == 0 || section == 12)
        {
            this.useMean.Checked = this.markovModel.UseMean;
        }
        this.updating = false;
    }

    /// <summary>
    /// Copies the text fields into the model before any check, trimming strings and parsing
    /// numbers. A rejected OK therefore still leaves these values on the model. A duplicate ID
    /// shows a message and returns without setting DialogResult, which keeps the dialog open.
    /// Otherwise DialogResult becomes OK only when the model's Validate returns true.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        this.markovModel.Id = this.idTextBox.Text.Trim();
        this.markovModel.Description = this.description.Text.Trim();
        this.markovModel.Notes1 = this.notes1.Text.Trim();
        this.markovModel.Notes2 = this.notes2.Text.Trim();
        this.markovModel.Notes3 = this.notes3.Text.Trim();
        this.markovModel.Notes4 = this.notes4.Text.Trim();
        this.markovModel.Notes5 = this.notes5.Text.Trim();
        this.markovModel.Notes6 = this.notes6.Text.Trim();
        this.markovModel.Notes7 = this.notes7.Text.Trim();
        this.markovModel.Notes8 = this.notes8.Text.Trim();
        this.markovModel.Lifetime = ValueConverter.ParseDouble(this.lifetime.Text);
        this.markovModel.MinTimeStep = ValueConverter.ParseDouble(this.minTimeStep.Text);
        this.markovModel.MaxTimeStep = ValueConverter.ParseDouble(this.maxTimeStep.Text);
        this.markovModel.AccuracyIndicator = ValueConverter.ParseDouble(this.accuracyIndicator.Text);
        this.markovModel.TimeIntervalCount = ValueConverter.ParseInt(this.noTimeIntervals.Text);
        this.markovModel.UseMean = this.useMean.Checked;
        this.markovModel.Hyperlink = this.hyperlink.Text.Trim();
        // Example: when editing the model at index 3, a lookup that returns 3 is the model's own
        // ID and passes. A lookup that returns 5 means another model already has that ID.
        int num = this.project.FindMarkovModel(this.markovModel.Id);
        if (num != -1 && this.modelIndex != num)
        {
            MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return;
        }
        if (this.markovModel.Validate())
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// F1 help opens the page named for the selected tab; if no tab matches, nothing opens.
    /// </summary>
    private void MarkovModelForm_HelpRequested(object sender, HelpEventArgs e)
    {
        if (this.tabControl.SelectedTab == this.generalTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_General.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.parametersTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Parameters.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.phasesTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Phases.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.analysisTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Analysis.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.resultsTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Results.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.notesTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Notes.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.hyperlinkTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Hyperlink.htm");
        }
    }

    /// <summary>
    /// Cancel is set so the title-bar help button does not enter the standard help-cursor mode; the
    /// selected tab's page opens at once instead.
    /// </summary>
    private void MarkovModelForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        e.Cancel = true;
        if (this.tabControl.SelectedTab == this.generalTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_General.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.parametersTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Parameters.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.phasesTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Phases.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.analysisTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Analysis.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.resultsTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Results.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.notesTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Notes.htm");
            return;
        }
        if (this.tabControl.SelectedTab == this.hyperlinkTab)
        {
            HelpLauncher.ShowHelp("Markov_Model_Form_Hyperlink.htm");
        }
    }

    /// <summary>
    /// Stores the group the user picked and is skipped during refreshes. With no selection, the
    /// name looked up is empty. Whatever index the project lookup returns, including for the
    /// not-set label, becomes the model's group index, written immediately and not on OK.
    /// </summary>
    private void group_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.updating)
        {
            return;
        }
        string text = "";
        if (this.group.SelectedIndex >= 0)
        {
            text = (string)this.group.Items[this.group.SelectedIndex];
        }
        int groupIndex = this.project.FindMarkovModelGroup(text);
        if (groupIndex != this.markovModel.GroupIndex)
        {
            this.markovModel.GroupIndex = groupIndex;
        }
    }

    /// <summary>
    /// Browse for a file. CheckFileExists is off, so a typed name that does not exist is accepted.
    /// Only a name that differs from the stored hyperlink is saved. Refreshing section 7 then
    /// replaces the hyperlink box text, dropping anything typed there.
    /// </summary>
    private void button10_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
        openFileDialog.FilterIndex = 1;
        openFileDialog.RestoreDirectory = true;
        openFileDialog.CheckFileExists = false;
        if (openFileDialog.ShowDialog() == DialogResult.OK && this.markovModel.Hyperlink != openFileDialog.FileName)
        {
            this.markovModel.Hyperlink = openFileDialog.FileName;
            this.RefreshFields(7);
        }
    }

    /// <summary>
    /// Starts a process with a fixed web address as its file name; nothing is stored on the model.
    /// </summary>
    private void button9_Click(object sender, EventArgs e)
    {
        Process process = new Process();
        process.StartInfo.FileName = "http://www.vendor.example";
        process.Start();
    }

    /// <summary>
    /// Stores the trimmed box text on the model first, then starts it as a process. Any exception
    /// from the start is shown in a dialog instead of being thrown.
    /// </summary>
    private void button5_Click(object sender, EventArgs e)
    {
        this.markovModel.Hyperlink = this.hyperlink.Text.Trim();
        try
        {
            Process process = new Process();
            process.StartInfo.FileName = this.markovModel.Hyperlink;
            process.Start();
        }
        catch (Exception ex)
        {
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    /// <summary>
    /// The parameter form edits a fresh object. Only after OK is an undo step recorded, a slot
    /// added to the model and the edited values copied into it, then the parameter list is rebuilt.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        Placement2 newParameter = new Placement2();
        MarkovParameterForm markovParameterForm = new MarkovParameterForm(this.project, this.modelIndex, newParameter);
        markovParameterForm.ShowDialog();
        if (markovParameterForm.DialogResult == DialogResult.OK)
        {
            this.project.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Markov Parameter"));
            int num = this.markovModel.AddParameter();
            Placement2 parameter = this.markovModel.GetParameter(num);
            parameter.CopyFrom(newParameter);
            this.RefreshFields(8);
        }
    }

    private void button1_Click(object sender, EventArgs e)
    {
        this.EditParameter();
    }

    /// <summary>
    /// Needs exactly one selected row. The dialog edits a copy, so Cancel leaves the stored
    /// parameter untouched. On OK, NotifyIfChanged runs while the original still holds its old
    /// values, and only then does the copy overwrite it.
    /// </summary>
    private void EditParameter()
    {
        if (this.parameterList.SelectedItems.Count != 1)
        {
            return;
        }
        int num = (int)this.parameterList.SelectedItems[0].Tag;
        Placement2 copy = new Placement2();
        Placement2 parameter = this.markovModel.GetParameter(num);
        copy.CopyFrom(parameter);
        MarkovParameterForm markovParameterForm = new MarkovParameterForm(this.project, this.modelIndex, copy);
        markovParameterForm.ShowDialog();
        if (markovParameterForm.DialogResult == DialogResult.OK)
        {
            this.project.RecordUndoStep(UndoAction.UndoKind.Edit, Translator.Translate("Markov Parameter"));
            Placement2.NotifyIfChanged(this.markovModel, parameter, copy);
            parameter.CopyFrom(copy);
            this.RefreshFields(8);
        }
    }

    /// <summary>
    /// Follows the parameter-adding pattern, except that results are invalidated before the phase
    /// slot is added and UpdatePhases runs after the new values are copied in.
    /// </summary>
    private void button12_Click(object sender, EventArgs e)
    {
        ViewSettings newPhase = new ViewSettings();
        MarkovPhaseForm markovPhaseForm = new MarkovPhaseForm(this.project, this.modelIndex, newPhase);
        markovPhaseForm.ShowDialog();
        if (markovPhaseForm.DialogResult == DialogResult.OK)
        {
            this.project.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Markov Phase"));
            this.markovModel.InvalidateResults();
            int num = this.markovModel.AddPhase();
            ViewSettings phase = this.markovModel.GetPhase(num);
            phase.CopyFrom(newPhase);
            this.markovModel.UpdatePhases();
            this.RefreshFields(9);
        }
    }

    private void button13_Click(object sender, EventArgs e)
    {
        this.EditPhase();
    }

    /// <summary>
    /// Same copy-edit-commit pattern as EditParameter: a Cancel changes nothing, and on OK the undo
    /// step and change notice come before the copy overwrites the stored phase.
    /// </summary>
    private void EditPhase()
    {
        if (this.phaseList.SelectedItems.Count != 1)
        {
            return;
        }
        int num = (int)this.phaseList.SelectedItems[0].Tag;
        ViewSettings copy = new ViewSettings();
        ViewSettings phase = this.markovModel.GetPhase(num);
        copy.CopyFrom(phase);
        MarkovPhaseForm markovPhaseForm = new MarkovPhaseForm(this.project, this.modelIndex, copy);
        markovPhaseForm.ShowDialog();
        if (markovPhaseForm.DialogResult == DialogResult.OK)
        {
            this.project.RecordUndoStep(UndoAction.UndoKind.Edit, Translator.Translate("Markov Phase"));
            ViewSettings.NotifyIfChanged(this.markovModel, phase, copy);
            phase.CopyFrom(copy);
            this.RefreshFields(9);
        }
    }

    /// <summary>
    /// Deletes the single selected parameter by its tagged index, marks results out of date and
    /// rebuilds the list. The rebuild gives later rows new tags matching their shifted model
    /// indexes.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        if (this.parameterList.SelectedItems.Count != 1)
        {
            return;
        }
        int num = (int)this.parameterList.SelectedItems[0].Tag;
        this.markovModel.RemoveParameter(num);
        this.markovModel.InvalidateResults();
        this.RefreshFields(8);
    }

    /// <summary>
    /// Same as the parameter delete, applied to the selected phase.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
        if (this.phaseList.SelectedItems.Count != 1)
        {
            return;
        }
        int num = (int)this.phaseList.SelectedItems[0].Tag;
        this.markovModel.RemovePhase(num);
        this.markovModel.InvalidateResults();
        this.RefreshFields(9);
    }

    /// <summary>
    /// Double-clicking a phase row runs the same path as the edit button, including the
    /// single-selection check.
    /// </summary>
    private void phaseList_DoubleClick(object sender, EventArgs e)
    {
        this.EditPhase();
    }

    /// <summary>
    /// Double-clicking a parameter row runs the same path as the edit button.
    /// </summary>
    private void parameterList_DoubleClick(object sender, EventArgs e)
    {
        this.EditParameter();
    }

    /// <summary>
    /// Writes the checkbox state to the model at once, then refreshes section 2, which switches the
    /// lifetime box between read-only and editable.
    /// </summary>
    private void useRBDFTETLifetime_CheckedChanged(object sender, EventArgs e)
    {
        if (this.updating)
        {
            return;
        }
        this.markovModel.UseSystemLifetime = this.useRBDFTETLifetime.Checked;
        this.RefreshFields(2);
    }

    /// <summary>
    /// Lists what refers to this model. It builds a slot for the model at modelIndex, collects the
    /// project's references to it and shows them in a DependenciesForm owned by this dialog. It
    /// returns at once for index -1, whose button is hidden anyway.
    /// </summary>
    private void dependencyButton_Click(object sender, EventArgs e)
    {
        if (this.modelIndex == -1)
        {
            return;
        }
        ObjectSlot target = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, this.project, this.modelIndex, -1, -1);
        SlotList references = this.project.FindReferences(target, FaultTreeModel.ObjectType.NULLOBJECT);
        DependenciesForm dependenciesForm = new DependenciesForm(target, references);
        dependenciesForm.ShowDialog(this);
    }

    /// <summary>
    /// Starting tab for the dialog; Load maps each value to the tab of the same name.
    /// </summary>
    public enum MarkovFormMode
    {
        General,
        Parameters,
        Phases,
        Analysis,
        Results,
        Notes,
        Hyperlink
    }
}
