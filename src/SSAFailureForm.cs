/*
 * Dialog that edits one failure object (EventNode2) of a FaultTreeModel in place. The constructor
 * only stores the model, the failure and its list position. The Load handler calls
 * UpdateControls(0), which fills every tab. Each later handler writes its change straight into the
 * failure and then calls UpdateControls with the number of each section that depends on it. Lists
 * and grids mirror the failure's reference lists by position or by row Tag, so edit and remove map
 * a selected row back to the same reference. The ID, description, text fields and phase and
 * environment ticks are copied back only in ok_Click, which also rejects an ID that another
 * failure already uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Calbezo.Reporting;

internal partial class SSAFailureForm : System.Windows.Forms.Form
{
	/// <summary>
	/// The failure being edited; handlers write into this object directly, so it changes while the
	/// dialog is still open, before OK is pressed.
	/// </summary>
	private EventNode2 failure;

	/// <summary>
	/// Model that owns the functions, documents, phases, environments, detection methods, effects
	/// and phrases that the failure refers to by index.
	/// </summary>
	private FaultTreeModel project;

	/// <summary>
	/// Position of the failure in the model's failure list, or -1. ok_Click compares it with
	/// FindSsaFailureIndex, button1_Click passes it in the data link slot, and any value other than
	/// -1 locks the function combo.
	/// </summary>
	private int failureIndex;

	/// <summary>
	/// Kind of text box that last got focus; button5_Click saves a phrase from that box and refuses
	/// while this is None.
	/// </summary>
	private SSAFailureForm.FocusTarget focusTarget;

	/// <summary>
	/// Field number (0 to 23) of the focused text field, taken from its Tag; used only when
	/// focusTarget is PhraseBox.
	/// </summary>
	private int focusedTextIndex;

	private bool gridsPopulated;

	/// <summary>
	/// Tab pages indexed by text group number; textGroup1 is entry 0, and part 7 appends one new
	/// page per further group name.
	/// </summary>
	public List<TabPage> textGroupTabs = new List<TabPage>();

	/// <summary>
	/// One row of label, text box and phrase button per text field, added in field order, so entry
	/// t belongs to field t and to failure.Texts[t].
	/// </summary>
	public List<TextFieldRow> textFieldRows = new List<TextFieldRow>();

	private IContainer components;

	private TabControl failureTabControl;

	private TabPage generalTab;

	private Label descriptionLabel;

	private TextBox description;

	private Label functionLabel;

	private ComboBox function;

	private TextBox id;

	private Label idLabel;

	private Button cancel;

	private Button ok;

	private TabPage documentsTab;

	private Button editDocumentButton;

	private Button removeDocumentButton;

	private Button newDocumentButton;

	private Button assignDocumentButton;

	private ListView documentList;

	private ColumnHeader documentIdColumn;

	private ColumnHeader documentDescriptionColumn;

	private ImageList buttonImageList;

	private ToolTip toolTip;

	private TabPage phasesTab;

	private Button editPhaseButton;

	private Button newPhaseButton;

	private TabPage environmentsTab;

	private Button editEnvironmentButton;

	private Button newEnvironmentButton;

	private TabPage detectionTab;

	private Button editDetectionMethodButton;

	private Button removeDetectionMethodButton;

	private Button newDetectionMethodButton;

	private Button assignDetectionMethodButton;

	private ListView detectionList;

	private ColumnHeader detectionIdColumn;

	private ColumnHeader detectionDescriptionColumn;

	private TabPage textFieldsTab;

	private TabControl textTabControl;

	private TabPage textGroup1;

	/// <summary>
	/// Saves the text of the focused box as a new phrase (button5_Click).
	/// </summary>
	private Button button5;

	private TabPage verificationTab;

	private Label label3;

	private Label dataLinkLabel;

	/// <summary>
	/// Opens the data link dialog (button1_Click).
	/// </summary>
	private Button button1;

	private Label probabilityMethod;

	private Label label2;

	private Label probabilityVerification;

	private Label label7;

	/// <summary>
	/// Shows the minimum required value followed by the model's requirement rate unit.
	/// </summary>
	private Label probabailityRequirement;

	private Label label5;

	private Label probabilityObject;

	private Button descriptionPhraseButton;

	private CheckBox probabilityPhaseFactor;

	private CheckBox probabilityEnvironmentFactor;

	private DataGridView phaseGrid;

	/// <summary>
	/// Clears the Included tick on every phase row.
	/// </summary>
	private Button button6;

	/// <summary>
	/// Ticks the Included box on every phase row.
	/// </summary>
	private Button button2;

	/// <summary>
	/// Clears the Included tick on every environment row.
	/// </summary>
	private Button button3;

	/// <summary>
	/// Ticks the Included box on every environment row.
	/// </summary>
	private Button button4;

	private DataGridView environmentGrid;

	private Label dal;

	private Label label8;

	private Label classification;

	private Label label4;

	private GroupBox groupBox1;

	/// <summary>
	/// Shows the effect held in failure.ColumnIndices[0]; part 8 fills it with the effects whose
	/// Level is 0. effect2 and effect3 do the same for slots and Levels 1 and 2.
	/// </summary>
	private ComboBox effect1;

	private ComboBox effect3;

	private Button assignEffectButton3;

	private Button editEffectButton1;

	private Button newEffectButton3;

	private Button removeEffectButton1;

	private Button removeEffectButton3;

	private ComboBox effect2;

	private Button editEffectButton3;

	private Button newEffectButton1;

	private Button assignEffectButton2;

	private Button assignEffectButton1;

	private Button editEffectButton2;

	private Button removeEffectButton2;

	private Button newEffectButton2;

	private Label effectLabel3;

	private Label effectLabel2;

	private Label effectLabel1;

	/// <summary>
	/// Only stores the arguments; nothing is read from the failure until the Load event calls
	/// UpdateControls(0). InitializeComponent runs first so that the controls exist when the form
	/// is handed to SetFormLanguage.
	/// </summary>
	public SSAFailureForm(FaultTreeModel project, int failureIndex, EventNode2 failure)
	{
		this.InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.failure = failure;
		this.project = project;
		this.failureIndex = failureIndex;
	}

	private void SSAFailureForm_Load(object sender, EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// Refreshes one section of the form from the failure and the model. Part 0 runs every section;
	/// other numbers select one: 1 ID and description, 2 function, 3 documents, 4 phase grid, 5
	/// environment grid, 6 detection methods, 7 text field tabs, 8 effect combos, 9 probability
	/// labels, 10 link status, 11 classification and level, 12 factor checkboxes, 14 effect
	/// captions, 15 effect tool tips. Handlers call the numbers their change affects; for example,
	/// a new effect refreshes 8, 9, 11 and 15.
	/// </summary>
	private void UpdateControls(int part)
	{
		if (part == 0)
		{
			// This block runs for part 0 only: length limits and the title are set once, because
			// the title append below would repeat on every call.
			this.id.MaxLength = ProjectDataManager.DefaultWidth;
			// When the model's UseCustomPalette flag is set, typed IDs are forced to upper case.
			if (this.project.UseCustomPalette)
			{
				this.id.CharacterCasing = CharacterCasing.Upper;
			}
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			// The title gains the label and comment. For example, label F1 with comment Loss of
			// power gives "Title - F1 : Loss of power"; without a comment it gives "Title - F1".
			if (this.failure.Comment.Length > 0)
			{
				SSAFailureForm sSAFailureForm = this;
				string[] titleParts = new string[] { this.Text, " - ", this.failure.Label, " : ", this.failure.Comment };
				sSAFailureForm.Text = string.Concat(titleParts);
			}
			else
			{
				this.Text = string.Concat(this.Text, " - ", this.failure.Label);
			}
		}
		if (part == 0)
		{
			// Tool tips are translated once; each effect row's four buttons get the same four
			// texts.
			this.toolTip.SetToolTip(this.assignEffectButton1, Translator.Translate("Select an existing effect"));
			this.toolTip.SetToolTip(this.newEffectButton1, Translator.Translate("Create a new effect"));
			this.toolTip.SetToolTip(this.editEffectButton1, Translator.Translate("Edit the assigned effect properties"));
			this.toolTip.SetToolTip(this.removeEffectButton1, Translator.Translate("Remove the effect assignment"));
			this.toolTip.SetToolTip(this.assignEffectButton2, Translator.Translate("Select an existing effect"));
			this.toolTip.SetToolTip(this.newEffectButton2, Translator.Translate("Create a new effect"));
			this.toolTip.SetToolTip(this.editEffectButton2, Translator.Translate("Edit the assigned effect properties"));
			this.toolTip.SetToolTip(this.removeEffectButton2, Translator.Translate("Remove the effect assignment"));
			this.toolTip.SetToolTip(this.assignEffectButton3, Translator.Translate("Select an existing effect"));
			this.toolTip.SetToolTip(this.newEffectButton3, Translator.Translate("Create a new effect"));
			this.toolTip.SetToolTip(this.editEffectButton3, Translator.Translate("Edit the assigned effect properties"));
			this.toolTip.SetToolTip(this.removeEffectButton3, Translator.Translate("Remove the effect assignment"));
			this.toolTip.SetToolTip(this.assignDocumentButton, Translator.Translate("Select an existing document"));
			this.toolTip.SetToolTip(this.newDocumentButton, Translator.Translate("Create a new document"));
			this.toolTip.SetToolTip(this.editDocumentButton, Translator.Translate("Edit the assigned document properties"));
			this.toolTip.SetToolTip(this.removeDocumentButton, Translator.Translate("Remove the document assignment"));
			this.toolTip.SetToolTip(this.newPhaseButton, Translator.Translate("Create a new phase"));
			this.toolTip.SetToolTip(this.editPhaseButton, Translator.Translate("Edit the assigned phase properties"));
			this.toolTip.SetToolTip(this.newEnvironmentButton, Translator.Translate("Create a new environment"));
			this.toolTip.SetToolTip(this.editEnvironmentButton, Translator.Translate("Edit the assigned environment properties"));
			this.toolTip.SetToolTip(this.assignDetectionMethodButton, Translator.Translate("Select an existing detection method"));
			this.toolTip.SetToolTip(this.newDetectionMethodButton, Translator.Translate("Create a new detection method"));
			this.toolTip.SetToolTip(this.editDetectionMethodButton, Translator.Translate("Edit the assigned detection method properties"));
			this.toolTip.SetToolTip(this.removeDetectionMethodButton, Translator.Translate("Remove the detection method assignment"));
			this.toolTip.SetToolTip(this.descriptionPhraseButton, Translator.Translate("Find a phrase"));
		}
		if (part == 0 || part == 1)
		{
			this.id.Text = this.failure.Label;
			this.description.Text = this.failure.Comment;
		}
		if (part == 0 || part == 2)
		{
			// Item 0 is always the not-set label, followed by the function names in model order.
			this.function.BeginUpdate();
			this.function.Items.Clear();
			this.function.Items.Add(ValueConverter.GetNotSetLabel());
			for (int i = 0; i < this.project.SsaFunctionCount(); i++)
			{
				ModelNodeData modelNode = this.project.GetSsaFunction(i);
				this.function.Items.Add(modelNode.ModelName);
			}
			int num = -1;
			// The current function is found by name. FindStringExact returns -1 when no item
			// matches, which leaves the combo with no selection.
			if (this.failure.Index != -1)
			{
				string functionName = this.project.GetSsaFunction(this.failure.Index).ModelName;
				num = this.function.FindStringExact(functionName);
			}
			else
			{
				num = this.function.FindStringExact(ValueConverter.GetNotSetLabel());
			}
			this.function.SelectedIndex = num;
			// The function can be changed only while failureIndex is -1.
			if (this.failureIndex != -1)
			{
				this.function.Enabled = false;
				this.functionLabel.Enabled = false;
			}
			this.function.EndUpdate();
		}
		if (part == 0 || part == 3)
		{
			this.documentList.BeginUpdate();
			this.documentList.Items.Clear();
			this.documentList.View = System.Windows.Forms.View.Details;
			this.documentList.FullRowSelect = true;
			// Rows are added in Outputs order, so list row i is Outputs[i]; EditSelectedDocument
			// and removeDocumentButton_Click rely on this.
			for (int j = 0; j < this.failure.Outputs.Count; j++)
			{
				int documentIndex = this.failure.Outputs[j].Index;
				FolderItem document = this.project.GetSsaDocument(documentIndex);
				ListViewItem listViewItem = this.documentList.Items.Add(document.Name);
				listViewItem.SubItems.Add(document.Description);
			}
			this.documentList.EndUpdate();
		}
		if (part == 0 || part == 4)
		{
			// Column header and cell fonts and colours are read separately from startup settings.
			this.gridsPopulated = false;
			Font font = new System.Drawing.Font(StartupSettings.Settings.fontGridColumnsName, (float)StartupSettings.Settings.fontGridColumnsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
			Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
			Font font1 = new System.Drawing.Font(StartupSettings.Settings.fontGridCellsName, (float)StartupSettings.Settings.fontGridCellsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridCellsStyle);
			Color color1 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
			this.phaseGrid.Font = font1;
			this.phaseGrid.ForeColor = color1;
			this.phaseGrid.ColumnHeadersDefaultCellStyle.Font = font;
			this.phaseGrid.ColumnHeadersDefaultCellStyle.ForeColor = color;
			this.phaseGrid.Rows.Clear();
			this.phaseGrid.Columns.Clear();
			// ID column width is 8 pixels per character of the longest phase name, at least 30 and
			// at most 120. A 10-character name gives 80, a 20-character name gives 160 capped to
			// 120, and a 3-character name gives 24 raised to 30.
			int num1 = 30;
			for (int k = 0; k < this.project.SsaPhaseCount(); k++)
			{
				int length = this.project.GetSsaPhase(k).name.Length * 8;
				if (length <= num1)
				{
					continue;
				}
				num1 = length;
			}
			if (num1 > 120)
			{
				num1 = 120;
			}
			// Three columns: the editable Included checkbox, then the ID and Description, whose
			// cells are set read-only per row.
			for (int l = 0; l < 3; l++)
			{
				DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
				if (l == 0)
				{
					dataGridViewColumn.Name = "Included";
					dataGridViewColumn.HeaderText = Translator.Translate("Inc");
					dataGridViewColumn.Width = 30;
					DataGridViewCell dataGridViewCheckBoxCell = new DataGridViewCheckBoxCell();
					dataGridViewColumn.CellTemplate = dataGridViewCheckBoxCell;
				}
				else if (l == 1)
				{
					dataGridViewColumn.Name = "ID";
					dataGridViewColumn.HeaderText = Translator.Translate("ID");
					dataGridViewColumn.Width = num1;
					DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewColumn.CellTemplate = dataGridViewCell;
				}
				else if (l == 2)
				{
					dataGridViewColumn.Name = "Description";
					dataGridViewColumn.HeaderText = Translator.Translate("Description");
					dataGridViewColumn.Width = 800;
					DataGridViewCell dataGridViewCell1 = new DataGridViewTextBoxCell();
					dataGridViewColumn.CellTemplate = dataGridViewCell1;
				}
				this.phaseGrid.Columns.Add(dataGridViewColumn);
			}
			// An empty phase list leaves the grid with columns but no rows.
			if (this.project.SsaPhaseCount() > 0)
			{
				DataGridViewRow[] dataGridViewRowArray = new DataGridViewRow[this.project.SsaPhaseCount()];
				for (int m = 0; m < this.project.SsaPhaseCount(); m++)
				{
					ReportItem phase = this.project.GetSsaPhase(m);
					dataGridViewRowArray[m] = new DataGridViewRow();
					// Tag holds the phase index; StorePhaseSelection and EditSelectedPhase read it
					// back instead of using the row position.
					dataGridViewRowArray[m].Tag = m;
					dataGridViewRowArray[m].MinimumHeight = 18;
					dataGridViewRowArray[m].Height = 18;
					DataGridViewCell dataGridViewCheckBoxCell1 = new DataGridViewCheckBoxCell();
					dataGridViewCheckBoxCell1.Style.Alignment = DataGridViewContentAlignment.TopCenter;
					dataGridViewRowArray[m].Cells.Add(dataGridViewCheckBoxCell1);
					bool flag = false;
					int num2 = 0;
					// The row is ticked if any ComponentRefs entry points to this phase; the
					// search stops at the first match.
					while (num2 < this.failure.ComponentRefs.Count)
					{
						int phaseIndex = this.failure.ComponentRefs[num2].Index;
						if (phaseIndex != m)
						{
							num2++;
						}
						else
						{
							flag = true;
							break;
						}
					}
					dataGridViewRowArray[m].Cells[0].Value = flag;
					DataGridViewCell dataGridViewCell2 = new DataGridViewTextBoxCell();
					dataGridViewRowArray[m].Cells.Add(dataGridViewCell2);
					dataGridViewRowArray[m].Cells[1].Value = phase.name;
					dataGridViewRowArray[m].Cells[1].ReadOnly = true;
					DataGridViewCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
					dataGridViewRowArray[m].Cells.Add(dataGridViewTextBoxCell);
					dataGridViewRowArray[m].Cells[2].Value = phase.text;
					dataGridViewRowArray[m].Cells[2].ReadOnly = true;
				}
				// Rebuilding from ComponentRefs replaces any ticks made since the last
				// StorePhaseSelection, which runs only in ok_Click.
				this.phaseGrid.Rows.AddRange(dataGridViewRowArray);
			}
			this.gridsPopulated = true;
		}
		if (part == 0 || part == 5)
		{
			this.gridsPopulated = false;
			Font font2 = new System.Drawing.Font(StartupSettings.Settings.fontGridColumnsName, (float)StartupSettings.Settings.fontGridColumnsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
			Color color2 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridColumnsColor);
			Font font3 = new System.Drawing.Font(StartupSettings.Settings.fontGridCellsName, (float)StartupSettings.Settings.fontGridCellsSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontGridCellsStyle);
			Color color3 = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontGridCellsColor);
			this.environmentGrid.Font = font3;
			this.environmentGrid.ForeColor = color3;
			this.environmentGrid.ColumnHeadersDefaultCellStyle.Font = font2;
			this.environmentGrid.ColumnHeadersDefaultCellStyle.ForeColor = color2;
			this.environmentGrid.Rows.Clear();
			this.environmentGrid.Columns.Clear();
			// Same width rule as the phase ID column (8 pixels per character, 30 to 120), using
			// environment names.
			int num3 = 30;
			for (int n = 0; n < this.project.SsaEnvironmentCount(); n++)
			{
				int length1 = this.project.GetSsaEnvironment(n).Name.Length * 8;
				if (length1 <= num3)
				{
					continue;
				}
				num3 = length1;
			}
			if (num3 > 120)
			{
				num3 = 120;
			}
			for (int o = 0; o < 3; o++)
			{
				DataGridViewColumn dataGridViewColumn1 = new DataGridViewColumn();
				if (o == 0)
				{
					dataGridViewColumn1.Name = "Included";
					dataGridViewColumn1.HeaderText = Translator.Translate("Inc");
					dataGridViewColumn1.Width = 30;
					DataGridViewCell dataGridViewCheckBoxCell2 = new DataGridViewCheckBoxCell();
					dataGridViewColumn1.CellTemplate = dataGridViewCheckBoxCell2;
				}
				else if (o == 1)
				{
					dataGridViewColumn1.Name = "ID";
					dataGridViewColumn1.HeaderText = Translator.Translate("ID");
					dataGridViewColumn1.Width = num3;
					DataGridViewCell dataGridViewCell3 = new DataGridViewTextBoxCell();
					dataGridViewColumn1.CellTemplate = dataGridViewCell3;
				}
				else if (o == 2)
				{
					dataGridViewColumn1.Name = "Description";
					dataGridViewColumn1.HeaderText = Translator.Translate("Description");
					dataGridViewColumn1.Width = 800;
					DataGridViewCell dataGridViewCell4 = new DataGridViewTextBoxCell();
					dataGridViewColumn1.CellTemplate = dataGridViewCell4;
				}
				this.environmentGrid.Columns.Add(dataGridViewColumn1);
			}
			if (this.project.SsaEnvironmentCount() > 0)
			{
				DataGridViewRow[] dataGridViewRowArray1 = new DataGridViewRow[this.project.SsaEnvironmentCount()];
				for (int p = 0; p < this.project.SsaEnvironmentCount(); p++)
				{
					ScalarItem environment = this.project.GetSsaEnvironment(p);
					dataGridViewRowArray1[p] = new DataGridViewRow();
					dataGridViewRowArray1[p].Tag = p;
					dataGridViewRowArray1[p].MinimumHeight = 18;
					dataGridViewRowArray1[p].Height = 18;
					DataGridViewCell dataGridViewCheckBoxCell3 = new DataGridViewCheckBoxCell();
					dataGridViewCheckBoxCell3.Style.Alignment = DataGridViewContentAlignment.TopCenter;
					dataGridViewRowArray1[p].Cells.Add(dataGridViewCheckBoxCell3);
					bool flag1 = false;
					int num4 = 0;
					// Ticked when any ConditionRefs entry points to this environment.
					while (num4 < this.failure.ConditionRefs.Count)
					{
						int environmentIndex = this.failure.ConditionRefs[num4].Index;
						if (environmentIndex != p)
						{
							num4++;
						}
						else
						{
							flag1 = true;
							break;
						}
					}
					dataGridViewRowArray1[p].Cells[0].Value = flag1;
					DataGridViewCell dataGridViewCell5 = new DataGridViewTextBoxCell();
					dataGridViewRowArray1[p].Cells.Add(dataGridViewCell5);
					dataGridViewRowArray1[p].Cells[1].Value = environment.Name;
					dataGridViewRowArray1[p].Cells[1].ReadOnly = true;
					DataGridViewCell dataGridViewTextBoxCell1 = new DataGridViewTextBoxCell();
					dataGridViewRowArray1[p].Cells.Add(dataGridViewTextBoxCell1);
					dataGridViewRowArray1[p].Cells[2].Value = environment.Description;
					dataGridViewRowArray1[p].Cells[2].ReadOnly = true;
				}
				this.environmentGrid.Rows.AddRange(dataGridViewRowArray1);
			}
			this.gridsPopulated = true;
		}
		if (part == 0 || part == 6)
		{
			this.detectionList.BeginUpdate();
			this.detectionList.Items.Clear();
			this.detectionList.View = System.Windows.Forms.View.Details;
			this.detectionList.FullRowSelect = true;
			// Rows follow ChildRefs order, so list row i is ChildRefs[i] for edit and remove.
			for (int q = 0; q < this.failure.ChildRefs.Count; q++)
			{
				int detectionIndex = this.failure.ChildRefs[q].Index;
				ProjectTreeItem detectionMethod = this.project.GetSsaDetectionMethod(detectionIndex);
				ListViewItem listViewItem1 = this.detectionList.Items.Add(detectionMethod.Name);
				listViewItem1.SubItems.Add(detectionMethod.Description);
			}
			this.detectionList.EndUpdate();
		}
		if (part == 0 || part == 7)
		{
			// Part 7 creates controls rather than updating them, so each call adds another set; in
			// this class only the Load call with part 0 runs it.
			List<string> strs = AnalysisHelpers.GetSecondaryGroupNames(this.project);
			if (strs.Count > 0)
			{
				// The first group name renames the designer's textGroup1. Each further name gets a
				// new page named textGroup2, textGroup3 and so on, sized like textGroup1.
				this.textGroup1.Text = strs[0];
			}
			this.textGroupTabs.Add(this.textGroup1);
			for (int r = 1; r < strs.Count; r++)
			{
				TabPage tabPage = new TabPage();
				this.textGroupTabs.Add(tabPage);
				this.textTabControl.Controls.Add(tabPage);
				tabPage.Location = new System.Drawing.Point(4, 22);
				int num5 = r + 1;
				tabPage.Name = string.Concat("textGroup", num5.ToString());
				tabPage.Padding = new System.Windows.Forms.Padding(3);
				tabPage.Size = new System.Drawing.Size(this.textGroup1.Size.Width, this.textGroup1.Size.Height);
				tabPage.AutoScroll = true;
				tabPage.TabIndex = 1;
				tabPage.Text = strs[r];
				tabPage.UseVisualStyleBackColor = true;
			}
			// Counts the fields already placed on each group tab; the count gives the vertical
			// slot of the next field.
			int[] numArray = new int[strs.Count];
			for (int s = 0; s < strs.Count; s++)
			{
				numArray[s] = 0;
			}
			// Always 24 text fields, matching failure.Texts and the model's NoteList indices 0 to
			// 23.
			for (int t = 0; t < 24; t++)
			{
				// Index into strs and textGroupTabs that selects the tab for field t.
				int num6 = AnalysisHelpers.FindSecondaryGroupIndex(this.project, t, strs);
				string str = AnalysisHelpers.GetSecondaryDisplayText(this.project, t);
				// Layout per slot: top y = 10 + 94 × slot, label at y+3, text box at y+17 (60
				// high), button at y+16. For the third field on a tab (slot 2), y is 198, the
				// label is at 201 and the text box at 215. On a 500-pixel-wide tab the text box is
				// 464 wide and the button sits at x 471.
				int width = this.textGroup1.Size.Width - 36;
				int num7 = 10 + numArray[num6] * 94;
				TextFieldRow row = new TextFieldRow();
				row.Label = new System.Windows.Forms.Label();
				this.textGroupTabs[num6].Controls.Add(row.Label);
				row.Label.Name = string.Concat("TLabel", t.ToString());
				row.Label.AutoSize = true;
				// Tab order puts text boxes (1+t) before phrase buttons (250+t) and labels
				// (500+t).
				row.Label.TabIndex = 500 + t;
				row.Label.Location = new System.Drawing.Point(2, num7 + 3);
				row.Label.Text = string.Concat(str, ":");
				this.textFieldRows.Add(row);
				row.TextBox = new System.Windows.Forms.TextBox();
				this.textGroupTabs[num6].Controls.Add(row.TextBox);
				row.TextBox.Anchor = ((AnchorStyles.Left | AnchorStyles.Right) | AnchorStyles.Top);
				row.TextBox.Location = new System.Drawing.Point(4, num7 + 17);
				row.TextBox.Name = string.Concat("TTextBox", t.ToString());
				row.TextBox.Size = new System.Drawing.Size(width, 60);
				row.TextBox.TabIndex = 1 + t;
				// Tag carries the field number, so description_Enter can record which field has
				// focus.
				row.TextBox.Tag = t;
				row.TextBox.MaxLength = ProjectDataManager.RowLimit;
				row.TextBox.Multiline = true;
				row.TextBox.Text = this.failure.Texts[t];
				// Every text box shares description_Enter, which finds the focused box itself.
				row.TextBox.Enter += new System.EventHandler(this.description_Enter);
				row.Button = new System.Windows.Forms.Button();
				this.textGroupTabs[num6].Controls.Add(row.Button);
				row.Button.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
				row.Button.Cursor = System.Windows.Forms.Cursors.Default;
				row.Button.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
				row.Button.FlatAppearance.BorderSize = 0;
				row.Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
				row.Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
				row.Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				row.Button.ForeColor = System.Drawing.SystemColors.ControlText;
				row.Button.ImageIndex = 6;
				row.Button.ImageList = this.buttonImageList;
				row.Button.Location = new System.Drawing.Point(4 + width + 3, num7 + 16);
				row.Button.Margin = new System.Windows.Forms.Padding(0);
				row.Button.Name = string.Concat("TButton", t.ToString());
				row.Button.Size = new System.Drawing.Size(22, 21);
				row.Button.TabIndex = 250 + t;
				row.Button.UseVisualStyleBackColor = true;
				// Button Tag is the field number read by TextFieldPhraseButton_Click.
				row.Button.Tag = t;
				row.Button.Click += new System.EventHandler(this.TextFieldPhraseButton_Click);
				this.toolTip.SetToolTip(row.Button, Translator.Translate("Find a phrase"));
				// Moves this tab's slot counter on, so the next field on the same tab sits 94
				// pixels lower.
				numArray[num6] = numArray[num6] + 1;
			}
		}
		if (part == 0 || part == 8)
		{
			// Loop index u is both the effect Level shown in the combo and the ColumnIndices slot;
			// 0 picks effect1, 1 picks effect2, and any other value picks effect3.
			for (int u = 0; u < StartupManager.DefaultRetryCount; u++)
			{
				ComboBox comboBox = this.effect1;
				switch (u)
				{
					case 0:
					{
						ComboBox comboBox1 = this.effect1;
						comboBox = comboBox1;
						break;
					}
					case 1:
					{
						ComboBox comboBox2 = this.effect2;
						comboBox = comboBox2;
						break;
					}
					default:
					{
						ComboBox comboBox3 = this.effect3;
						comboBox = comboBox3;
						break;
					}
				}
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.Add(ValueConverter.GetNotSetLabel());
				// Only effects whose Level equals u are listed, after the not-set item.
				for (int v = 0; v < this.project.SsaEffectCount(); v++)
				{
					IntervalItem effect = this.project.GetSsaEffect(v);
					if (u != effect.Level)
					{
						continue;
					}
					comboBox.Items.Add(effect.Name);
				}
				int num8 = -1;
				// The assigned effect is matched by name; if names repeat, the first match is
				// selected.
				if (this.failure.ColumnIndices[u] != -1)
				{
					string str1 = this.project.GetSsaEffect(this.failure.ColumnIndices[u]).Name;
					num8 = comboBox.FindStringExact(str1);
				}
				else
				{
					num8 = comboBox.FindStringExact(ValueConverter.GetNotSetLabel());
				}
				comboBox.SelectedIndex = num8;
				comboBox.EndUpdate();
			}
		}
		if (part == 0 || part == 9)
		{
			// Method and object labels come from the link attributes; the required and verified
			// values both carry the model's requirement rate unit.
			this.probabilityMethod.Text = AnalysisHelpers.GetObjectTypeLabel(this.failure.Attributes);
			this.probabilityObject.Text = AnalysisHelpers.GetObjectLabel(this.project, this.failure.Attributes);
			this.probabailityRequirement.Text = string.Concat(ValueConverter.FormatNumberWithSettings(AnalysisHelpers.GetMinimumRequiredValue(this.failure, this.project), true), " ", AnalysisState.RateUnitLabel(this.project.RequirementRateUnit));
			this.probabilityVerification.Text = string.Concat(ValueConverter.FormatNumberWithSettings(this.failure.Value, true), " ", AnalysisState.RateUnitLabel(this.project.RequirementRateUnit));
		}
		if (part == 0 || part == 10)
		{
			// Link status follows Attributes.IsEnabled: "Active" in dark green, otherwise
			// "Inactive" in dark grey.
			if (!this.failure.Attributes.IsEnabled)
			{
				this.dataLinkLabel.Text = Translator.Translate("Inactive");
				this.dataLinkLabel.ForeColor = System.Drawing.Color.DarkGray;
			}
			else
			{
				this.dataLinkLabel.Text = Translator.Translate("Active");
				this.dataLinkLabel.ForeColor = System.Drawing.Color.DarkGreen;
			}
		}
		if (part == 0 || part == 11)
		{
			// Classification shows the Notes of the entry found by FindLowestProbabilityCause, or
			// its Name when Notes is empty, and stays blank when the helper returns -1.
			int num9 = AnalysisHelpers.FindLowestProbabilityCause(this.project, this.failure);
			if (num9 != -1)
			{
				CacheEntry entry = this.project.GetSsaClassification(num9);
				if (entry.Notes.Length <= 0)
				{
					this.classification.Text = entry.Name;
				}
				else
				{
					this.classification.Text = entry.Notes;
				}
			}
			else
			{
				this.classification.Text = "";
			}
			// The level label is the name of the level GetLowestLevel returns for the failure.
			AnalysisHelpers.SafetyIntegrityLevel level = AnalysisHelpers.GetLowestLevel(this.project, this.failure);
			this.dal.Text = AnalysisHelpers.GetLevelName(level);
		}
		if (part == 0 || part == 12)
		{
			// If setting Checked raises the CheckedChanged handlers, they store the same value
			// back and refresh part 9.
			this.probabilityPhaseFactor.Checked = this.failure.ApplyScaling;
			this.probabilityEnvironmentFactor.Checked = this.failure.ApplyInverseScaling;
		}
		if (part == 0 || part == 14)
		{
			// Effect row captions are the first three model category names.
			this.effectLabel1.Text = this.project.Categories[0];
			this.effectLabel2.Text = this.project.Categories[1];
			this.effectLabel3.Text = this.project.Categories[2];
		}
		if (part == 0 || part == 15)
		{
			// Each effect combo's tool tip is the assigned effect's description, or empty when its
			// slot is -1.
			for (int w = 0; w < StartupManager.DefaultRetryCount; w++)
			{
				ComboBox comboBox4 = this.effect1;
				switch (w)
				{
					case 0:
					{
						ComboBox comboBox5 = this.effect1;
						comboBox4 = comboBox5;
						break;
					}
					case 1:
					{
						ComboBox comboBox6 = this.effect2;
						comboBox4 = comboBox6;
						break;
					}
					default:
					{
						ComboBox comboBox7 = this.effect3;
						comboBox4 = comboBox7;
						break;
					}
				}
				comboBox4.BeginUpdate();
				if (this.failure.ColumnIndices[w] != -1)
				{
					IntervalItem assignedEffect = this.project.GetSsaEffect(this.failure.ColumnIndices[w]);
					this.toolTip.SetToolTip(comboBox4, assignedEffect.Description);
				}
				else
				{
					this.toolTip.SetToolTip(comboBox4, "");
				}
				comboBox4.EndUpdate();
			}
		}
	}

	/// <summary>
	/// Copies the ID, description and text fields into the failure, rebuilds the phase and
	/// environment references from the grids, then checks the ID. These writes happen before the
	/// checks, so a rejected OK leaves them on the failure. The dialog closes with OK only when no
	/// other failure uses the ID and IsValid returns true; otherwise it stays open.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		this.failure.Label = this.id.Text.Trim();
		this.failure.Comment = this.description.Text.Trim();
		// Only the first 24 rows are stored, one per failure.Texts slot.
		for (int i = 0; i < this.textFieldRows.Count; i++)
		{
			if (i >= 24)
			{
				continue;
			}
			this.failure.Texts[i] = this.textFieldRows[i].TextBox.Text.Trim();
		}
		this.StorePhaseSelection();
		this.StoreEnvironmentSelection();
		// A hit at the failure's own position is allowed. For example, editing failure 3 with its
		// own ID gives 3 and passes, while an ID owned by failure 5 gives 5 and is rejected; with
		// failureIndex -1, any hit is rejected.
		int num = this.project.FindSsaFailureIndex(this.failure.Label);
		if (num != -1 && this.failureIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		if (this.failure.IsValid())
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}

	/// <summary>
	/// Maps the selected name back to a function index with FindSsaFunctionIndex; with no
	/// selection, an empty string is looked up. Only failure.Index changes and no section is
	/// refreshed.
	/// </summary>
	private void function_Click(object sender, EventArgs e)
	{
		string item;
		string empty = "";
		if (this.function.SelectedIndex >= 0)
		{
			ComboBox.ObjectCollection items = this.function.Items;
			int selectedIndex = this.function.SelectedIndex;
			item = (string)items[selectedIndex];
		}
		else
		{
			item = empty;
		}
		int num = this.project.FindSsaFunctionIndex(item);
		if (num != this.failure.Index)
		{
			this.failure.Index = num;
		}
	}

	/// <summary>
	/// Looks up the chosen name with FindSsaEffectIndex and stores the result in ColumnIndices[0].
	/// The refresh runs only when the index changes, so when part 8 re-selects the same item,
	/// nothing further happens.
	/// </summary>
	private void effect1_SelectedIndexChanged(object sender, EventArgs e)
	{
		string item;
		string empty = "";
		if (this.effect1.SelectedIndex >= 0)
		{
			ComboBox.ObjectCollection items = this.effect1.Items;
			int selectedIndex = this.effect1.SelectedIndex;
			item = (string)items[selectedIndex];
		}
		else
		{
			item = empty;
		}
		int num = this.project.FindSsaEffectIndex(item);
		if (num != this.failure.ColumnIndices[0])
		{
			this.failure.ColumnIndices[0] = num;
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// Same as effect1_SelectedIndexChanged, for ColumnIndices[1].
	/// </summary>
	private void effect2_SelectedIndexChanged(object sender, EventArgs e)
	{
		string item;
		string empty = "";
		if (this.effect2.SelectedIndex >= 0)
		{
			ComboBox.ObjectCollection items = this.effect2.Items;
			int selectedIndex = this.effect2.SelectedIndex;
			item = (string)items[selectedIndex];
		}
		else
		{
			item = empty;
		}
		int num = this.project.FindSsaEffectIndex(item);
		if (num != this.failure.ColumnIndices[1])
		{
			this.failure.ColumnIndices[1] = num;
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// Same as effect1_SelectedIndexChanged, for ColumnIndices[2].
	/// </summary>
	private void effect3_SelectedIndexChanged(object sender, EventArgs e)
	{
		string item;
		string empty = "";
		if (this.effect3.SelectedIndex >= 0)
		{
			ComboBox.ObjectCollection items = this.effect3.Items;
			int selectedIndex = this.effect3.SelectedIndex;
			item = (string)items[selectedIndex];
		}
		else
		{
			item = empty;
		}
		int num = this.project.FindSsaEffectIndex(item);
		if (num != this.failure.ColumnIndices[2])
		{
			this.failure.ColumnIndices[2] = num;
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// Lets the user pick a document through SelectObject. Any other returned Kind leaves the
	/// failure unchanged, and a document already in Outputs is not added twice.
	/// </summary>
	private void assignDocumentButton_Click(object sender, EventArgs e)
	{
		ObjectSlot slot = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENT, this.project, -1, -1, -1));
		if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENT)
		{
			for (int i = 0; i < this.failure.Outputs.Count; i++)
			{
				if (this.failure.Outputs[i].Index == slot.Index)
				{
					return;
				}
			}
			int num = this.failure.AddOutput();
			this.failure.Outputs[num].Index = slot.Index;
			this.UpdateControls(3);
			return;
		}
	}

	private void editDocumentButton_Click(object sender, EventArgs e)
	{
		this.EditSelectedDocument();
	}

	/// <summary>
	/// Edits the first selected document; list row i maps to Outputs[i] because part 3 builds the
	/// list in that order. The list is rebuilt afterwards to show the edited name and description.
	/// </summary>
	private void EditSelectedDocument()
	{
		for (int i = 0; i < this.documentList.Items.Count; i++)
		{
			if (this.documentList.Items[i].Selected)
			{
				int documentIndex = this.failure.Outputs[i].Index;
				DiagramRenderer.ParentForm.EditObjectProperties(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENT, this.project, documentIndex, -1, -1));
				this.UpdateControls(3);
				return;
			}
		}
	}

	/// <summary>
	/// Detects the new document by comparing the document count before and after AddNewObject. With
	/// 5 documents before, the new one is taken as index 5 and assigned to the failure; if the
	/// count does not grow, nothing is assigned.
	/// </summary>
	private void newDocumentButton_Click(object sender, EventArgs e)
	{
		int num = this.project.SsaDocumentCount();
		ReliabilityWorkbench.mainForm.AddNewObject(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENTGROUP, this.project, -1, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.Child);
		int num1 = this.project.SsaDocumentCount();
		if (num1 > num)
		{
			for (int i = 0; i < this.failure.Outputs.Count; i++)
			{
				if (this.failure.Outputs[i].Index == num)
				{
					return;
				}
			}
			int num2 = this.failure.AddOutput();
			this.failure.Outputs[num2].Index = num;
			this.UpdateControls(3);
		}
	}

	/// <summary>
	/// Removes the Outputs entry at the first selected row's position; only the reference goes, and
	/// the model's document list is not touched here.
	/// </summary>
	private void removeDocumentButton_Click(object sender, EventArgs e)
	{
		for (int i = 0; i < this.documentList.Items.Count; i++)
		{
			if (this.documentList.Items[i].Selected)
			{
				this.failure.Outputs.RemoveAt(i);
				this.UpdateControls(3);
				return;
			}
		}
	}

	private void documentList_DoubleClick(object sender, EventArgs e)
	{
		this.EditSelectedDocument();
	}

	private void editPhaseButton_Click(object sender, EventArgs e)
	{
		this.EditSelectedPhase();
	}

	/// <summary>
	/// Uses the row Tag, not the row position, as the phase index and checks it against the current
	/// phase count before editing. Afterwards part 4 rebuilds the grid from ComponentRefs.
	/// </summary>
	private void EditSelectedPhase()
	{
		for (int j = 0; j < this.phaseGrid.Rows.Count; j++)
		{
			if (this.phaseGrid.Rows[j].Selected)
			{
				int intValue = (int)this.phaseGrid.Rows[j].Tag;
				if (intValue > -1 && intValue < this.project.SsaPhaseCount())
				{
					DiagramRenderer.ParentForm.EditObjectProperties(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHASE, this.project, intValue, -1, -1));
					this.UpdateControls(4);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Uses the same before-and-after count rule as for documents; the new phase is also ticked, by
	/// adding a ComponentRefs entry before part 4 rebuilds the grid.
	/// </summary>
	private void newPhaseButton_Click(object sender, EventArgs e)
	{
		int num = this.project.SsaPhaseCount();
		ReliabilityWorkbench.mainForm.AddNewObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHASE, this.project, -1, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.Item);
		int num1 = this.project.SsaPhaseCount();
		if (num1 > num)
		{
			for (int i = 0; i < this.failure.ComponentRefs.Count; i++)
			{
				if (this.failure.ComponentRefs[i].Index == num)
				{
					return;
				}
			}
			int num2 = this.failure.AddComponentRef();
			this.failure.ComponentRefs[num2].Index = num;
			this.UpdateControls(4);
			return;
		}
	}

	private void editEnvironmentButton_Click(object sender, EventArgs e)
	{
		this.EditSelectedEnvironment();
	}

	/// <summary>
	/// Mirror of EditSelectedPhase for the environment grid and part 5.
	/// </summary>
	private void EditSelectedEnvironment()
	{
		for (int j = 0; j < this.environmentGrid.Rows.Count; j++)
		{
			if (this.environmentGrid.Rows[j].Selected)
			{
				int intValue = (int)this.environmentGrid.Rows[j].Tag;
				if (intValue > -1 && intValue < this.project.SsaEnvironmentCount())
				{
					DiagramRenderer.ParentForm.EditObjectProperties(new ObjectSlot(FaultTreeModel.ObjectType.SSAENVIRONMENT, this.project, intValue, -1, -1));
					this.UpdateControls(5);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Same as newPhaseButton_Click, using ConditionRefs and part 5.
	/// </summary>
	private void newEnvironmentButton_Click(object sender, EventArgs e)
	{
		int num = this.project.SsaEnvironmentCount();
		ReliabilityWorkbench.mainForm.AddNewObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAENVIRONMENT, this.project, -1, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.Item);
		int num1 = this.project.SsaEnvironmentCount();
		if (num1 > num)
		{
			for (int i = 0; i < this.failure.ConditionRefs.Count; i++)
			{
				if (this.failure.ConditionRefs[i].Index == num)
				{
					return;
				}
			}
			int num2 = this.failure.AddConditionRef();
			this.failure.ConditionRefs[num2].Index = num;
			this.UpdateControls(5);
			return;
		}
	}

	/// <summary>
	/// Same as document assignment, for ChildRefs and the detection list.
	/// </summary>
	private void assignDetectionMethodButton_Click(object sender, EventArgs e)
	{
		ObjectSlot slot = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.SSADETECTIONMETHOD, this.project, -1, -1, -1));
		if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
		{
			for (int i = 0; i < this.failure.ChildRefs.Count; i++)
			{
				if (this.failure.ChildRefs[i].Index == slot.Index)
				{
					return;
				}
			}
			int num = this.failure.AddChildRef();
			this.failure.ChildRefs[num].Index = slot.Index;
			this.UpdateControls(6);
			return;
		}
	}

	private void editDetectionMethodButton_Click(object sender, EventArgs e)
	{
		this.EditSelectedDetectionMethod();
	}

	/// <summary>
	/// Row i maps to ChildRefs[i]; part 6 is refreshed after editing.
	/// </summary>
	private void EditSelectedDetectionMethod()
	{
		for (int i = 0; i < this.detectionList.Items.Count; i++)
		{
			if (this.detectionList.Items[i].Selected)
			{
				int detectionIndex = this.failure.ChildRefs[i].Index;
				DiagramRenderer.ParentForm.EditObjectProperties(new ObjectSlot(FaultTreeModel.ObjectType.SSADETECTIONMETHOD, this.project, detectionIndex, -1, -1));
				this.UpdateControls(6);
				return;
			}
		}
	}

	/// <summary>
	/// Uses the count comparison as for documents; the method at the old count index is appended to
	/// ChildRefs unless already there.
	/// </summary>
	private void newDetectionMethodButton_Click(object sender, EventArgs e)
	{
		int num = this.project.SsaDetectionMethodCount();
		ReliabilityWorkbench.mainForm.AddNewObject(new ObjectSlot(FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE, this.project, -1, -1, -1), ReliabilityWorkbench.mainForm.AddItemKind.Child);
		int num1 = this.project.SsaDetectionMethodCount();
		if (num1 > num)
		{
			for (int i = 0; i < this.failure.ChildRefs.Count; i++)
			{
				if (this.failure.ChildRefs[i].Index == num)
				{
					return;
				}
			}
			int num2 = this.failure.AddChildRef();
			this.failure.ChildRefs[num2].Index = num;
			this.UpdateControls(6);
			return;
		}
	}

	/// <summary>
	/// Removes the ChildRefs entry at the first selected row.
	/// </summary>
	private void removeDetectionMethodButton_Click(object sender, EventArgs e)
	{
		for (int i = 0; i < this.detectionList.Items.Count; i++)
		{
			if (this.detectionList.Items[i].Selected)
			{
				this.failure.ChildRefs.RemoveAt(i);
				this.UpdateControls(6);
				return;
			}
		}
	}

	private void detectionList_DoubleClick(object sender, EventArgs e)
	{
		this.EditSelectedDetectionMethod();
	}

	/// <summary>
	/// Opens the picker with 0 as the slot's fourth argument, the same slot number the combo and
	/// ColumnIndices use. A picked effect replaces ColumnIndices[0], and sections 8, 9, 11 and 15
	/// are refreshed.
	/// </summary>
	private void assignEffectButton1_Click(object sender, EventArgs e)
	{
		ObjectSlot slot = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, this.project, -1, 0, -1));
		if (slot.Kind != FaultTreeModel.ObjectType.SSAEFFECT)
		{
			return;
		}
		if (this.failure.ColumnIndices[0] != slot.Index)
		{
			this.failure.ColumnIndices[0] = slot.Index;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// Same as assignEffectButton1_Click, for slot 1.
	/// </summary>
	private void assignEffectButton2_Click(object sender, EventArgs e)
	{
		ObjectSlot slot = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, this.project, -1, 1, -1));
		if (slot.Kind != FaultTreeModel.ObjectType.SSAEFFECT)
		{
			return;
		}
		if (this.failure.ColumnIndices[1] != slot.Index)
		{
			this.failure.ColumnIndices[1] = slot.Index;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// Same as assignEffectButton1_Click, for slot 2.
	/// </summary>
	private void assignEffectButton3_Click(object sender, EventArgs e)
	{
		ObjectSlot slot = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, this.project, -1, 2, -1));
		if (slot.Kind != FaultTreeModel.ObjectType.SSAEFFECT)
		{
			return;
		}
		if (this.failure.ColumnIndices[2] != slot.Index)
		{
			this.failure.ColumnIndices[2] = slot.Index;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// Edits the assigned effect, if any, then refreshes every effect-dependent section so that
	/// edited names and descriptions show.
	/// </summary>
	private void editEffectButton1_Click(object sender, EventArgs e)
	{
		if (this.failure.ColumnIndices[0] != -1)
		{
			DiagramRenderer.ParentForm.EditObjectProperties(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, this.project, this.failure.ColumnIndices[0], -1, -1));
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	private void editEffectButton2_Click(object sender, EventArgs e)
	{
		if (this.failure.ColumnIndices[1] != -1)
		{
			DiagramRenderer.ParentForm.EditObjectProperties(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, this.project, this.failure.ColumnIndices[1], -1, -1));
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	private void editEffectButton3_Click(object sender, EventArgs e)
	{
		if (this.failure.ColumnIndices[2] != -1)
		{
			DiagramRenderer.ParentForm.EditObjectProperties(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, this.project, this.failure.ColumnIndices[2], -1, -1));
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// A new effect found by the count comparison becomes the assignment in slot 0 outright,
	/// replacing any earlier one.
	/// </summary>
	private void newEffectButton1_Click(object sender, EventArgs e)
	{
		int num = this.project.SsaEffectCount();
		ReliabilityWorkbench.mainForm.AddNewObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECTTYPE, this.project, -1, 0, -1), ReliabilityWorkbench.mainForm.AddItemKind.Child);
		int num1 = this.project.SsaEffectCount();
		if (num1 > num)
		{
			this.failure.ColumnIndices[0] = num;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
			return;
		}
	}

	private void newEffectButton2_Click(object sender, EventArgs e)
	{
		int num = this.project.SsaEffectCount();
		ReliabilityWorkbench.mainForm.AddNewObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECTTYPE, this.project, -1, 1, -1), ReliabilityWorkbench.mainForm.AddItemKind.Child);
		int num1 = this.project.SsaEffectCount();
		if (num1 > num)
		{
			this.failure.ColumnIndices[1] = num;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
			return;
		}
	}

	private void newEffectButton3_Click(object sender, EventArgs e)
	{
		int num = this.project.SsaEffectCount();
		ReliabilityWorkbench.mainForm.AddNewObject(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECTTYPE, this.project, -1, 2, -1), ReliabilityWorkbench.mainForm.AddItemKind.Child);
		int num1 = this.project.SsaEffectCount();
		if (num1 > num)
		{
			this.failure.ColumnIndices[2] = num;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
			return;
		}
	}

	/// <summary>
	/// Sets slot 0 to -1, which part 8 shows as the not-set item and part 15 as an empty tool tip.
	/// </summary>
	private void removeEffectButton1_Click(object sender, EventArgs e)
	{
		if (this.failure.ColumnIndices[0] != -1)
		{
			this.failure.ColumnIndices[0] = -1;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	private void removeEffectButton2_Click(object sender, EventArgs e)
	{
		if (this.failure.ColumnIndices[1] != -1)
		{
			this.failure.ColumnIndices[1] = -1;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	private void removeEffectButton3_Click(object sender, EventArgs e)
	{
		if (this.failure.ColumnIndices[2] != -1)
		{
			this.failure.ColumnIndices[2] = -1;
			this.UpdateControls(8);
			this.UpdateControls(9);
			this.UpdateControls(11);
			this.UpdateControls(15);
		}
	}

	/// <summary>
	/// Shared Enter handler: it tests Focused rather than sender, first on the description box and
	/// then on each text field row, taking the field number from the Tag.
	/// </summary>
	private void description_Enter(object sender, EventArgs e)
	{
		if (this.description.Focused)
		{
			this.focusTarget = SSAFailureForm.FocusTarget.Description;
			return;
		}
		for (int num = 0; num < this.textFieldRows.Count; num++)
		{
			TextFieldRow item = this.textFieldRows[num];
			if (item.TextBox != null && item.TextBox.Focused)
			{
				this.focusTarget = SSAFailureForm.FocusTarget.PhraseBox;
				this.focusedTextIndex = (int)item.TextBox.Tag;
				return;
			}
		}
	}

	/// <summary>
	/// Offers phrases starting from the group name stored in project.AuthorName. On confirmation,
	/// the phrase replaces the description unless IsDefault is set, and the returned Comment is
	/// stored back as the remembered group.
	/// </summary>
	private void descriptionPhraseButton_Click(object sender, EventArgs e)
	{
		PhraseSelection selection = AnalysisHelpers.PromptForPhrase(this.project.AuthorName);
		if (selection.IsConfirmed)
		{
			if (!selection.IsDefault)
			{
				this.description.Text = selection.Phrase;
			}
			this.project.AuthorName = selection.Comment;
		}
	}

	/// <summary>
	/// Per-field version of descriptionPhraseButton_Click: the button Tag selects both the row in
	/// textFieldRows and the NoteList slot that remembers that field's phrase group.
	/// </summary>
	private void TextFieldPhraseButton_Click(object sender, EventArgs e)
	{
		Button button = (Button)sender;
		int tag = (int)button.Tag;
		TextFieldRow row = this.textFieldRows[tag];
		string str = "";
		if (tag > -1 && tag < 24)
		{
			str = this.project.NoteList[tag];
		}
		PhraseSelection selection = AnalysisHelpers.PromptForPhrase(str);
		if (selection.IsConfirmed)
		{
			if (!selection.IsDefault)
			{
				row.TextBox.Text = selection.Phrase;
			}
			if (tag > -1 && tag < 24)
			{
				this.project.NoteList[tag] = selection.Comment;
			}
		}
	}

	private void SSAFailureForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Properties_SSAFailure.htm");
	}

	private void SSAFailureForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("Properties_SSAFailure.htm");
	}

	/// <summary>
	/// Saves the focused box's trimmed text as a new phrase, and refuses when no box has had focus
	/// or the text is empty. The phrase is edited in SSAPhraseForm first; only on OK is an undo
	/// step recorded, the phrase added and copied over, and the trees, views and chart refreshed.
	/// </summary>
	private void button5_Click(object sender, EventArgs e)
	{
		string str = "";
		if (this.focusTarget == SSAFailureForm.FocusTarget.Description)
		{
			str = this.description.Text.Trim();
		}
		else if (this.focusTarget == SSAFailureForm.FocusTarget.PhraseBox)
		{
			TextFieldRow item = this.textFieldRows[this.focusedTextIndex];
			if (item.TextBox != null)
			{
				str = item.TextBox.Text.Trim();
			}
		}
		if (this.focusTarget == SSAFailureForm.FocusTarget.None)
		{
			MessageHelper.ShowMessage(Translator.Translate("First click on a valid text box containing the phrase you wish to save"));
			return;
		}
		if (str.Length == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"));
			return;
		}
		string str1 = this.project.GetObjectCode(FaultTreeModel.ObjectType.SSAPHRASE);
		NodeData phrase = new NodeData(str1);
		// The phrase group defaults to the one remembered for that box; FindSsaPhraseTypeIndex gives the
		// group index, or -1.
		if (this.focusTarget == SSAFailureForm.FocusTarget.PhraseBox && this.focusedTextIndex != -1)
		{
			string str2 = this.project.NoteList[this.focusedTextIndex];
			phrase.ParentId = this.project.FindSsaPhraseTypeIndex(str2);
		}
		else if (this.focusTarget == SSAFailureForm.FocusTarget.Description)
		{
			string str3 = this.project.AuthorName;
			phrase.ParentId = this.project.FindSsaPhraseTypeIndex(str3);
		}
		phrase.Description = str;
		SSAPhraseForm sSAPhraseForm = new SSAPhraseForm(this.project, -1, phrase);
		sSAPhraseForm.ShowDialog();
		if (sSAPhraseForm.DialogResult == System.Windows.Forms.DialogResult.OK)
		{
			this.project.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Phrase"));
			// AddSsaPhrase uses the name set in the dialog; CopyFrom then gives the added entry
			// every value from the dialog.
			int num = this.project.AddSsaPhrase(phrase.Name);
			NodeData addedPhrase = this.project.GetSsaPhrase(num);
			addedPhrase.CopyFrom(phrase);
			// If the phrase has a group, that group's label becomes the remembered group for the
			// box the text came from.
			if (addedPhrase.ParentId != -1)
			{
				TreeItemData group = this.project.GetSsaPhraseType(addedPhrase.ParentId);
				if (this.focusTarget == SSAFailureForm.FocusTarget.PhraseBox && this.focusedTextIndex != -1)
				{
					this.project.NoteList[this.focusedTextIndex] = group.Label;
				}
				else if (this.focusTarget == SSAFailureForm.FocusTarget.Description)
				{
					this.project.AuthorName = group.Label;
				}
			}
			TreeViewBuilder.RefreshTrees();
			TreeViewBuilder.RefreshNode(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASE, this.project, num, -1, -1));
			ChangeNotifier.NotifyObjectTypeChanged(FaultTreeModel.ObjectType.SSAPHRASE);
			ChartPlotter.UpdateChart2();
			return;
		}
	}

	/// <summary>
	/// Edits the failure's data link in DataLinkDefinitionForm. On OK, the link is copied into
	/// Attributes, an empty description is filled from the source object, and values are pulled
	/// according to Scope: from this model, from the loaded external project when one is present,
	/// or from the parts library. Probability labels and link status are then refreshed.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.SSAFAILURE, this.project, this.failureIndex, -1, -1);
		DataLinkDefinitionForm dataLinkDefinitionForm = new DataLinkDefinitionForm(this.failure.Attributes, slot, true);
		dataLinkDefinitionForm.LoadSourceProject();
		if (dataLinkDefinitionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			this.failure.Attributes.CopyFrom(dataLinkDefinitionForm.sourceLink);
			if (this.description.Text.Length == 0)
			{
				this.description.Text = dataLinkDefinitionForm.objectDescription;
			}
			if (this.failure.Attributes.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
			{
				ProjectSourceHelper.UpdateSsaFailureValues(this.project, this.failure, true);
			}
			else if (this.failure.Attributes.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && dataLinkDefinitionForm.sourceProject != null)
			{
				ProjectSourceHelper.UpdateSsaFailureFromProject(dataLinkDefinitionForm.sourceProject, this.project, this.failure, true, false);
			}
			else if (this.failure.Attributes.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
			{
				bool flag = false;
				// With no licence level, or when the local library setting is on, the local parts
				// library is opened; otherwise the user logs in to the enterprise service. Values
				// are applied only when the connection or login succeeds.
				if (ModuleLicense.GetLicenseLevel1() == ModuleLicense.LicenseLevel.None || StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
				{
					flag = PartsLibrary.OpenConnection();
				}
				else
				{
					flag = EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm);
				}
				if (flag)
				{
					ProjectSourceHelper.ApplyLibrarySsaFailure(this.project, this.failure, true, false);
					PartsLibrary.CloseConnection();
				}
			}
			this.UpdateControls(9);
			this.UpdateControls(10);
		}
	}

	/// <summary>
	/// Stores the flag on the failure and refreshes the probability labels that are computed from
	/// it.
	/// </summary>
	private void probabilityPhaseFactor_CheckedChanged(object sender, EventArgs e)
	{
		this.failure.ApplyScaling = this.probabilityPhaseFactor.Checked;
		this.UpdateControls(9);
	}

	private void probabilityEnvironmentFactor_CheckedChanged(object sender, EventArgs e)
	{
		this.failure.ApplyInverseScaling = this.probabilityEnvironmentFactor.Checked;
		this.UpdateControls(9);
	}

	/// <summary>
	/// Clears ComponentRefs and re-adds one entry per ticked row, using the row Tag as the phase
	/// index. Tags outside 0 to SsaPhaseCount-1 are skipped. The tick is read through its
	/// FormattedValue text and IsTrueText rather than the cell Value.
	/// </summary>
	private void StorePhaseSelection()
	{
		this.failure.ComponentRefs.Clear();
		for (int i = 0; i < this.phaseGrid.Rows.Count; i++)
		{
			int tag = (int)this.phaseGrid.Rows[i].Tag;
			if (tag <= -1)
			{
				continue;
			}
			if (tag >= this.project.SsaPhaseCount())
			{
				continue;
			}
			if (!ValueConverter.IsTrueText(this.phaseGrid.Rows[i].Cells[0].FormattedValue.ToString().Trim()))
			{
				continue;
			}
			int num = this.failure.AddComponentRef();
			this.failure.ComponentRefs[num].Index = tag;
		}
	}

	private void button2_Click(object sender, EventArgs e)
	{
		for (int i = 0; i < this.phaseGrid.Rows.Count; i++)
		{
			this.phaseGrid.Rows[i].Cells[0].Value = true;
		}
	}

	private void button6_Click(object sender, EventArgs e)
	{
		for (int i = 0; i < this.phaseGrid.Rows.Count; i++)
		{
			this.phaseGrid.Rows[i].Cells[0].Value = false;
		}
	}

	private void phaseGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		this.EditSelectedPhase();
	}

	/// <summary>
	/// Same as StorePhaseSelection, for ConditionRefs and the environment grid.
	/// </summary>
	private void StoreEnvironmentSelection()
	{
		this.failure.ConditionRefs.Clear();
		for (int i = 0; i < this.environmentGrid.Rows.Count; i++)
		{
			int tag = (int)this.environmentGrid.Rows[i].Tag;
			if (tag <= -1)
			{
				continue;
			}
			if (tag >= this.project.SsaEnvironmentCount())
			{
				continue;
			}
			if (!ValueConverter.IsTrueText(this.environmentGrid.Rows[i].Cells[0].FormattedValue.ToString().Trim()))
			{
				continue;
			}
			int num = this.failure.AddConditionRef();
			this.failure.ConditionRefs[num].Index = tag;
		}
	}

	private void button4_Click(object sender, EventArgs e)
	{
		for (int i = 0; i < this.environmentGrid.Rows.Count; i++)
		{
			this.environmentGrid.Rows[i].Cells[0].Value = true;
		}
	}

	private void button3_Click(object sender, EventArgs e)
	{
		for (int i = 0; i < this.environmentGrid.Rows.Count; i++)
		{
			this.environmentGrid.Rows[i].Cells[0].Value = false;
		}
	}

	private void environmentGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		this.EditSelectedEnvironment();
	}

	/// <summary>
	/// Kind of box that last had focus: none yet, the description, or one of the 24 text fields.
	/// </summary>
	private enum FocusTarget
	{
		None,
		Description,
		PhraseBox
	}
}
