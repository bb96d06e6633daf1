/*
 * Edits one model block in a tabbed dialog. The load handler calls UpdateControls(0), which hides
 * the tabs that do not apply, copies the block's values into the controls, and builds a label,
 * text box and phrase button for each text field that belongs to a named group. UpdateControls
 * takes a section number, so each handler can refresh only the part it changed. Several handlers
 * write to the block at once, while the general and text fields are copied back only in ok_Click.
 * ok_Click then checks the function text, ID uniqueness and the block's Validate before it closes
 * with OK. phraseTarget, set by a shared Enter handler, tells the Save Phrase button which box's
 * text to store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

using Calbezo.Reporting;

/// <summary>
/// Dialog for one block. It keeps references to the block and its project and changes the block in
/// place rather than working on a copy.
/// </summary>
internal class FMBlockForm : Form
{
	/// <summary>
	/// Group tabs on the Text Fields page. Index j matches entry j of the distinct group names,
	/// with textGroup1 at 0 and the created tabs after it.
	/// </summary>
	public List<TabPage> sectionTabs = new List<TabPage>();

	/// <summary>
	/// One row per text field whose definition matched a group, in ascending field order. A field
	/// that matched no group has no row, so a row's position is not its field number.
	/// </summary>
	public List<TextFieldRow> textRows = new List<TextFieldRow>();

	/// <summary>
	/// The box whose text Save Phrase stores. It starts as None and changes only when one of the
	/// watched boxes gets focus.
	/// </summary>
	private FMBlockForm.PhraseTarget phraseTarget;

	/// <summary>
	/// Field number (the box's Tag) of the last text-field row that got focus. It is -1 until then
	/// and is read only when phraseTarget is TextField.
	/// </summary>
	private int selectedTextFieldIndex;

	/// <summary>
	/// The block being edited. Writes into it are visible to the caller even when the dialog is
	/// cancelled.
	/// </summary>
	private ModelData block;

	private FaultTreeModel project;

	/// <summary>
	/// Position of the block in the project. ok_Click uses it to allow the block's own ID, and the
	/// data link dialog uses it to name the source object.
	/// </summary>
	private int blockIndex;

	private IContainer components;

	private TabControl tabControl;

	/// <summary>
	/// General tab for blocks that are not locked. UpdateControls removes either this tab or
	/// generalFTab, so only one general tab is shown.
	/// </summary>
	private TabPage generalBTab;

	private TabPage hyperlinkTab;

	private Button cancel;

	private Button ok;

	private Label label7;

	private TextBox analyst;

	private Label label6;

	private TextBox referenceId;

	private Label label5;

	private TextBox lcn;

	private Label label3;

	private TextBox alternatePartNumber;

	private Label descriptionLabel;

	private TextBox description;

	private Label idLabel;

	private TextBox id;

	private Button button4;

	private Button button3;

	private Label label2;

	private TextBox hyperlink;

	private Label label1;

	private TextBox partNumber;

	private TabPage subProjectTab;

	private Button subProjectButton;

	private Label subProjectLabel;

	private TextBox subProject;

	private Label opTimeFactorLabel;

	private TextBox opTimeFactor;

	private Label failureRateLabel;

	private TextBox failureRate;

	private Label label9;

	private TextBox quantity;

	private Label functionLabel;

	private TextBox function;

	private CheckBox linkToSubProject;

	private ImageList buttonImageList;

	private Button functionPhraseButton;

	private Button descriptionPhraseButton;

	/// <summary>
	/// General tab for locked blocks. It shows only the ID, function, quantity, failure rate and
	/// time factor, and ok_Click reads these boxes instead of the generalBTab ones when the block
	/// is locked.
	/// </summary>
	private TabPage generalFTab;

	private Button functionFunctionPhraseButton;

	private Label functionOpTimeFactorLabel;

	private TextBox functionOpTimeFactor;

	private Label functionFailureRateLabel;

	private TextBox functionFailureRate;

	private Label functionQuantityLabel;

	private TextBox functionQuantity;

	private Label label15;

	private TextBox functionFunction;

	private Label label16;

	private TextBox functionId;

	private TabPage textFieldsTab;

	private TabControl textTabControl;

	private TabPage textGroup1;

	private Label dataLinkLabel;

	private Button button1;

	private Button button2;

	private Button button5;

	private CheckBox enterprise;

	private ToolTip toolTip;

	/// <summary>
	/// Read-only ISO 26262 figures. This tab and iec61508Tab are removed together for the
	/// CommercialAircraft standard or when SearchPhonetic is set.
	/// </summary>
	private TabPage iso26262Tab;

	private GroupBox isoRatesGroupBox;

	private TextBox isoRateS;

	private TextBox isoRateNSR;

	private Label label4;

	private Label label8;

	private TextBox isoRateRF;

	private Label label10;

	private TextBox isoRateSPF;

	private TextBox isoRateMPFD;

	private Label label11;

	private Label label12;

	private Label label13;

	private TextBox isoRateMPFP;

	private TextBox isoRateMPFL;

	private Label label17;

	private Label label18;

	private TextBox isoLatentFMetric;

	private Label label19;

	private TextBox isoSPFMetric;

	private TabPage iec61508Tab;

	private TextBox iecSafeFailureFraction;

	private Label label27;

	private GroupBox iecRatesGroupBox;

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

	private PictureBox pictureBox2;

	private PictureBox pictureBox1;

	private TabPage functionLinksTab;

	private Button deleteEffectButton;

	private Button addEffectButton;

	private Label label20;

	private ListView functionLinks;

	private ColumnHeader idColumn;

	private ColumnHeader functionColumn;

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

	/// <summary>
	/// Shows the project's rate unit beside failureRate. functionRateUnit does the same on
	/// generalFTab.
	/// </summary>
	private Label rateUnit;

	private Label functionRateUnit;

	/// <summary>
	/// InitializeComponent runs first so that SetFormLanguage finds the controls it translates. No
	/// block values are shown until the Load event.
	/// </summary>
	public FMBlockForm(FaultTreeModel project, int blockIndex, ModelData block)
	{
		this.InitializeComponent();
		Service.SetFormLanguage(this, false);
		this.project = project;
		this.blockIndex = blockIndex;
		this.block = block;
		// -1 marks that no text-field row has had focus yet.
		this.selectedTextFieldIndex = -1;
	}

	private void FMBlockForm_Load(object sender, EventArgs e)
	{
		// A full refresh on load. Section 0 also removes tabs and creates the dynamic text-field
		// controls, so it is meant to run once per dialog.
		this.UpdateControls(0);
	}

	/// <summary>
	/// Refreshes the controls for one section, or for all of them when section is 0. For example, 3
	/// refreshes the sub-project path, 11 the links list, and 7, 8 and 10 the rate state after a
	/// data link change. Code outside the section-0 block only sets values and flags, except
	/// section 4, which creates controls.
	/// </summary>
	private void UpdateControls(int section)
	{
		// Setup that runs only once: tab removal, length limits, ID casing and the window title.
		if (section == 0)
		{
			// A locked block gets the reduced general tab. Any other block gets the full one.
			if (this.block.IsLocked)
			{
				this.tabControl.TabPages.Remove(this.generalBTab);
			}
			else
			{
				this.tabControl.TabPages.Remove(this.generalFTab);
			}
			if (this.block.IsVisible)
			{
				this.tabControl.TabPages.Remove(this.subProjectTab);
			}
			// The links tab stays only for a locked block whose Index is not -1.
			if (!this.block.IsLocked || this.block.Index == -1)
			{
				this.tabControl.TabPages.Remove(this.functionLinksTab);
			}
			// The isolation tab is never removed here. Only the two standard tabs depend on these
			// settings.
			if (this.project.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft || this.project.SearchPhonetic)
			{
				this.tabControl.TabPages.Remove(this.iec61508Tab);
				this.tabControl.TabPages.Remove(this.iso26262Tab);
			}
			this.id.MaxLength = ProjectDataManager.DefaultWidth;
			this.description.MaxLength = ProjectDataManager.MaxStringLength;
			this.partNumber.MaxLength = ProjectDataManager.DefaultWidth;
			this.alternatePartNumber.MaxLength = ProjectDataManager.DefaultWidth;
			this.lcn.MaxLength = ProjectDataManager.DefaultWidth;
			this.analyst.MaxLength = ProjectDataManager.DefaultWidth;
			this.referenceId.MaxLength = ProjectDataManager.DefaultWidth;
			this.function.MaxLength = ProjectDataManager.MaxStringLength;
			// Both flags together pick one of four titles.
			if (this.block.IsLocked && this.block.IsVisible)
			{
				this.Text = Translator.Translate("Root Function Block Properties");
			}
			else if (this.block.IsLocked && !this.block.IsVisible)
			{
				this.Text = Translator.Translate("Function Block Properties");
			}
			else if (!this.block.IsLocked && this.block.IsVisible)
			{
				this.Text = Translator.Translate("Root Block Properties");
			}
			else
			{
				this.Text = Translator.Translate("Block Properties");
			}
			// The name and title are appended. For example, Name "B1" and Title "Pump" give "Block
			// Properties - B1 : Pump", and an empty Title gives "Block Properties - B1".
			if (this.block.Title.Length > 0)
			{
				this.Text = string.Concat(new string[]
				{
					this.Text,
					" - ",
					this.block.Name,
					" : ",
					this.block.Title
				});
			}
			else
			{
				this.Text = this.Text + " - " + this.block.Name;
			}
			// With UseCustomPalette set, both ID boxes force upper case as the user types.
			if (this.project.UseCustomPalette)
			{
				this.id.CharacterCasing = CharacterCasing.Upper;
			}
			this.functionId.MaxLength = ProjectDataManager.DefaultWidth;
			this.functionFunction.MaxLength = ProjectDataManager.MaxStringLength;
			if (this.project.UseCustomPalette)
			{
				this.functionId.CharacterCasing = CharacterCasing.Upper;
			}
		}
		// Both general tabs get the same block values, so whichever tab survives section 0 shows
		// them.
		if (section == 0 || section == 1)
		{
			this.id.Text = this.block.Name;
			this.description.Text = this.block.Title;
			this.function.Text = this.block.Label;
			this.partNumber.Text = this.block.Author;
			this.alternatePartNumber.Text = this.block.Comment;
			this.lcn.Text = this.block.Reference;
			this.analyst.Text = this.block.Category;
			this.referenceId.Text = this.block.Source;
			this.quantity.Text = ValueConverter.FormatInteger(this.block.Scale);
			this.opTimeFactor.Text = ValueConverter.FormatNumber(this.block.Multiplier);
			this.functionId.Text = this.block.Name;
			this.functionFunction.Text = this.block.Label;
			this.functionQuantity.Text = ValueConverter.FormatInteger(this.block.Scale);
			this.functionOpTimeFactor.Text = ValueConverter.FormatNumber(this.block.Multiplier);
		}
		if (section == 0 || section == 2)
		{
			this.hyperlink.Text = this.block.Formula;
		}
		if (section == 0 || section == 3)
		{
			this.subProject.Text = this.block.Footer;
		}
		if (section == 0 || section == 4)
		{
			// Groups are looked up at the block's level. Each distinct group name becomes a tab,
			// and the first name renames the designer's textGroup1.
			int level = FmeaFileTransfer.GetBlockLevel(this.project, this.block);
			List<string> list = FmeaFileTransfer.GetDistinctTexts(this.project, FaultTreeModel.ObjectType.FMBLOCK, level);
			// With no names, textGroup1 keeps its designer caption, the counter array has length 0
			// and no rows are created.
			if (list.Count > 0)
			{
				this.textGroup1.Text = list[0];
			}
			// Adding to sectionTabs without clearing it first is one reason this section runs only
			// from the section-0 call.
			this.sectionTabs.Add(this.textGroup1);
			for (int i = 1; i < list.Count; i++)
			{
				TabPage tabPage = new TabPage();
				this.sectionTabs.Add(tabPage);
				this.textTabControl.Controls.Add(tabPage);
				tabPage.Location = new Point(4, 22);
				tabPage.Name = "textGroup" + (i + 1).ToString();
				tabPage.Padding = new Padding(3);
				// New tabs copy textGroup1's size so that the right-anchored boxes and buttons
				// line up the same way on every tab.
				tabPage.Size = new Size(this.textGroup1.Size.Width, this.textGroup1.Size.Height);
				tabPage.AutoScroll = true;
				tabPage.TabIndex = 1;
				tabPage.Text = list[i];
				tabPage.UseVisualStyleBackColor = true;
			}
			// Rows placed so far on each group tab. This count sets the vertical position of the
			// next row.
			int[] array = new int[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				array[i] = 0;
			}
			// Fields 0 to 59 are scanned. A field gets a row on every group tab whose name matches
			// its Description, ignoring case.
			for (int i = 0; i < 60; i++)
			{
				FieldDescriptor field = FmeaFileTransfer.GetFieldDefinition(this.project, FaultTreeModel.ObjectType.FMBLOCK, level, i);
				for (int j = 0; j < list.Count; j++)
				{
					if (string.Compare(list[j], field.Description, true, CultureInfo.CurrentCulture) == 0)
					{
						// Layout: box width 480, left margin 4, and 38 pixels per row. For
						// example, the third row on a tab (count 2) has y = 10 + 76 = 86, a label
						// at 89, a box at 103 and a button at x = 4 + 480 + 3 = 487, y = 102.
						int num = 480;
						int num2 = 4;
						int num3 = 10 + 2 * array[j] * 19;
						TextFieldRow row = new TextFieldRow();
						row.Label = new Label();
						this.sectionTabs[j].Controls.Add(row.Label);
						row.Label.Name = "TLabel" + i.ToString();
						row.Label.AutoSize = true;
						// Tab order puts all boxes first (1 + field number), then the buttons (250
						// +), then the labels (500 +).
						row.Label.TabIndex = 500 + i;
						row.Label.Location = new Point(2, num3 + 3);
						row.Label.Text = field.Name + ":";
						this.textRows.Add(row);
						row.TextBox = new TextBox();
						this.sectionTabs[j].Controls.Add(row.TextBox);
						row.TextBox.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
						row.TextBox.Location = new Point(4, num3 + 17);
						row.TextBox.Name = "TTextBox" + i.ToString();
						row.TextBox.Size = new Size(num, 13);
						row.TextBox.TabIndex = 1 + i;
						// The Tag holds the field number, which is used later to index Labels, to find
						// this row in textRows and to record which field is the phrase target.
						row.TextBox.Tag = i;
						row.TextBox.MaxLength = ProjectDataManager.MaxStringLength;
						row.TextBox.Text = this.block.Labels[i];
						// A field whose definition has IsVisible set gets a disabled box. Its text
						// is still written back in ok_Click.
						if (field.IsVisible)
						{
							row.TextBox.Enabled = false;
						}
						// Shared Enter handler, so that Save Phrase can later find which row had
						// focus.
						row.TextBox.Enter += new EventHandler(this.description_Enter);
						row.Button = new Button();
						this.sectionTabs[j].Controls.Add(row.Button);
						row.Button.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
						row.Button.Cursor = Cursors.Default;
						row.Button.FlatAppearance.BorderColor = Color.SteelBlue;
						row.Button.FlatAppearance.BorderSize = 0;
						row.Button.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
						row.Button.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
						row.Button.FlatStyle = FlatStyle.Flat;
						row.Button.ForeColor = SystemColors.ControlText;
						// Image 6 in buttonImageList has the key "Phrase.bmp", the same image the
						// designer gives the fixed phrase buttons.
						row.Button.ImageIndex = 6;
						row.Button.ImageList = this.buttonImageList;
						row.Button.Location = new Point(num2 + num + 3, num3 + 16);
						row.Button.Margin = new Padding(0);
						row.Button.Name = "TButton" + i.ToString();
						row.Button.Size = new Size(22, 21);
						row.Button.TabIndex = 250 + i;
						row.Button.UseVisualStyleBackColor = true;
						row.Button.Tag = i;
						// The button's Tag holds the same field number as its box.
						// textFieldPhraseButton_Click passes it on as the phrase slot.
						row.Button.Click += new EventHandler(this.textFieldPhraseButton_Click);
						this.toolTip.SetToolTip(row.Button, Translator.Translate("Find a phrase"));
						array[j]++;
					}
				}
			}
		}
		if (section == 0 || section == 5)
		{
			// Setting Checked raises CheckedChanged. The handler then finds the flag already equal
			// and does nothing.
			this.linkToSubProject.Checked = this.block.IsFlagged;
		}
		if (section == 0 || section == 6)
		{
			// The path box, its label and the browse button are usable only while the sub-project
			// link flag is set.
			if (this.block.IsFlagged)
			{
				this.subProject.Enabled = true;
				this.subProjectLabel.Enabled = true;
				this.subProjectButton.Enabled = true;
			}
			else
			{
				this.subProject.Enabled = false;
				this.subProjectLabel.Enabled = false;
				this.subProjectButton.Enabled = false;
			}
		}
		if (section == 0 || section == 7)
		{
			// The failure rate is editable only for an enabled or visible block with no active
			// data link. Since the last clause's second half cannot hold when the first clause
			// holds, this also needs SearchCached.
			if ((this.block.IsEnabled || this.block.IsVisible) && !this.block.Options.IsEnabled && (this.project.SearchCached || (!this.block.IsEnabled && !this.block.IsVisible)))
			{
				this.failureRate.ReadOnly = false;
				this.functionFailureRate.ReadOnly = false;
			}
			else
			{
				this.failureRate.ReadOnly = true;
				this.functionFailureRate.ReadOnly = true;
			}
			// With SearchPhonetic set, every rate and time factor control on both general tabs is
			// hidden.
			if (this.project.SearchPhonetic)
			{
				this.failureRate.Visible = false;
				this.failureRateLabel.Visible = false;
				this.functionFailureRate.Visible = false;
				this.functionFailureRateLabel.Visible = false;
				this.opTimeFactor.Visible = false;
				this.opTimeFactorLabel.Visible = false;
				this.rateUnit.Visible = false;
				this.functionRateUnit.Visible = false;
			}
			if (this.project.SearchPhonetic || this.project.DisplayCentered)
			{
				this.functionQuantity.Visible = false;
				this.functionQuantityLabel.Visible = false;
				this.functionOpTimeFactor.Visible = false;
				this.functionOpTimeFactorLabel.Visible = false;
			}
			// Only the full tab's function box is locked here. functionFunction on the other tab
			// is left editable.
			if (this.project.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
			{
				this.function.ReadOnly = true;
				this.functionPhraseButton.Enabled = false;
			}
		}
		if (section == 0 || section == 8)
		{
			// The status label shows whether the block's data link options are enabled.
			if (this.block.Options.IsEnabled)
			{
				this.dataLinkLabel.Text = Translator.Translate("Active");
				this.dataLinkLabel.ForeColor = Color.DarkGreen;
			}
			else
			{
				this.dataLinkLabel.Text = Translator.Translate("Inactive");
				this.dataLinkLabel.ForeColor = Color.DarkGray;
			}
		}
		if (section == 0 || section == 9)
		{
			this.enterprise.Checked = this.block.IsHidden;
		}
		if (section == 0 || section == 10)
		{
			// Otherwise the rate boxes keep their designer text. ok_Click then skips the rate
			// unless the block is enabled or visible.
			if (this.block.IsEnabled || this.block.IsVisible || this.project.SearchExact)
			{
				this.failureRate.Text = ValueConverter.FormatNumber(this.block.Baseline);
				this.functionFailureRate.Text = ValueConverter.FormatNumber(this.block.Baseline);
				this.rateUnit.Text = AnalysisState.RateUnitLabel(this.project.RateUnit);
				this.functionRateUnit.Text = AnalysisState.RateUnitLabel(this.project.RateUnit);
			}
		}
		if (section == 0 || section == 11)
		{
			// The list is rebuilt from block.Links in order, so item i matches link i.
			// deleteEffectButton_Click relies on this.
			this.functionLinks.BeginUpdate();
			this.functionLinks.Items.Clear();
			for (int i = 0; i < this.block.Links.Count; i++)
			{
				ModelData linkedBlock = this.project.GetFmBlock(this.block.Links[i].TargetIndex);
				ListViewItem listViewItem = this.functionLinks.Items.Add(linkedBlock.Name);
				listViewItem.SubItems.Add(linkedBlock.Label);
				// The Tag keeps the linked block's target index for each row.
				listViewItem.Tag = this.block.Links[i].TargetIndex;
			}
			if (this.functionLinks.SelectedItems.Count > 0)
			{
				this.functionLinks.SelectedItems[0].EnsureVisible();
			}
			this.functionLinks.EndUpdate();
		}
		if (section == 0 || section == 23)
		{
			this.toolTip.SetToolTip(this.descriptionPhraseButton, Translator.Translate("Find a phrase"));
			this.toolTip.SetToolTip(this.functionPhraseButton, Translator.Translate("Find a phrase"));
			this.toolTip.SetToolTip(this.functionFunctionPhraseButton, Translator.Translate("Find a phrase"));
		}
		if (section == 0 || section == 24)
		{
			// Both group captions add the project's rate unit in brackets.
			this.isoRatesGroupBox.Text = Translator.Translate("Failure rates") + " (" + AnalysisState.RateUnitLabel(this.project.RateUnit) + ")";
			this.isoRateMPFD.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient19, true);
			this.isoRateMPFL.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient17, true);
			this.isoRateMPFP.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient18, true);
			this.isoRateNSR.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient13, true);
			this.isoRateS.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient14, true);
			this.isoRateSPF.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient15, true);
			this.isoRateRF.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient16, true);
			// Both metrics are shown with a percent sign.
			this.isoSPFMetric.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient20, true) + " %";
			this.isoLatentFMetric.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient21, true) + " %";
		}
		if (section == 0 || section == 25)
		{
			this.iecRatesGroupBox.Text = Translator.Translate("Failure rates") + " (" + AnalysisState.RateUnitLabel(this.project.RateUnit) + ")";
			this.iecDangerous.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient10, true);
			this.iecDetectedDangerous.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient8, true);
			this.iecUndetectedDangerous.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient9, true);
			this.iecSafe.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient7, true);
			this.iecDetectedSafe.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient5, true);
			this.iecUndetectedSafe.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient6, true);
			this.iecSafeOrDetected.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient11, true);
			this.iecSafeFailureFraction.Text = ValueConverter.FormatNumberWithSettings(this.block.Coefficient12, true);
		}
		if (section == 0 || section == 26)
		{
			// Isolation figures are formatted with FormatNumber, while the ISO and IEC figures use
			// FormatNumberWithSettings.
			this.isolationDangerous1.Text = ValueConverter.FormatNumber(this.block.Coefficient22);
			this.isolationDangerous2.Text = ValueConverter.FormatNumber(this.block.Coefficient23);
			this.isolationDangerous3.Text = ValueConverter.FormatNumber(this.block.Coefficient24);
			this.isolationSafe1.Text = ValueConverter.FormatNumber(this.block.Coefficient25);
			this.isolationSafe2.Text = ValueConverter.FormatNumber(this.block.Coefficient26);
			this.isolationSafe3.Text = ValueConverter.FormatNumber(this.block.Coefficient27);
		}
	}

	/// <summary>
	/// Copies the boxes into the block, then checks them. Any failed check leaves the dialog open
	/// with the edits already in the block.
	/// </summary>
	private void ok_Click(object sender, EventArgs e)
	{
		// A locked block is read from the reduced tab. Its Title, part numbers, LCN, analyst and
		// reference fields are left unchanged.
		if (this.block.IsLocked)
		{
			this.block.Name = this.functionId.Text.Trim();
			this.block.Label = this.functionFunction.Text.Trim();
			this.block.Scale = ValueConverter.ParseInt(this.functionQuantity.Text);
			// The rate is copied back only under the same condition in which section 10 filled it,
			// so a blank box never overwrites Baseline.
			if (this.block.IsEnabled || this.block.IsVisible)
			{
				this.block.Baseline = ValueConverter.ParseDouble(this.functionFailureRate.Text);
			}
			this.block.Multiplier = ValueConverter.ParseDouble(this.functionOpTimeFactor.Text);
		}
		else
		{
			this.block.Name = this.id.Text.Trim();
			this.block.Title = this.description.Text.Trim();
			this.block.Label = this.function.Text.Trim();
			this.block.Author = this.partNumber.Text.Trim();
			this.block.Comment = this.alternatePartNumber.Text.Trim();
			this.block.Reference = this.lcn.Text.Trim();
			this.block.Category = this.analyst.Text.Trim();
			this.block.Source = this.referenceId.Text.Trim();
			this.block.Scale = ValueConverter.ParseInt(this.quantity.Text);
			if (this.block.IsEnabled || this.block.IsVisible)
			{
				this.block.Baseline = ValueConverter.ParseDouble(this.failureRate.Text);
			}
			this.block.Multiplier = ValueConverter.ParseDouble(this.opTimeFactor.Text);
		}
		// Each row is written back into the slot of its field number, kept in its box's Tag, so a
		// field skipped for lacking a group shifts no other field.
		for (int i = 0; i < this.textRows.Count; i++)
		{
			// The cap of 60 matches the 60 field definitions scanned when the rows are built.
			if (i < 60)
			{
				this.block.Labels[(int)this.textRows[i].TextBox.Tag] = this.textRows[i].TextBox.Text.Trim();
			}
		}
		// Formula and Footer are copied for every kind of block, after the general fields.
		this.block.Formula = this.hyperlink.Text.Trim();
		this.block.Footer = this.subProject.Text.Trim();
		// An empty function text is rejected only for locked blocks. Trim has already turned an
		// all-space entry into empty text.
		if (this.block.IsLocked && this.block.Label.Length == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("Null function description not permitted"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// A name already held by another block is rejected. For example, when editing block 3, a
		// name found at 5 fails and a name found at 3 passes. With no match, -1 passes.
		int num = this.project.FindFmBlockIndex(this.block.Name);
		if (num != -1 && this.blockIndex != num)
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		// Setting DialogResult on the modal form closes it. When Validate returns false, the
		// dialog simply stays open.
		if (this.block.Validate())
		{
			this.DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Picks a file for the hyperlink. The path is stored in the block at once and shown through
	/// section 2.
	/// </summary>
	private void button3_Click(object sender, EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "Office files|*.doc;*.docx;*.ppt;*.pptx;*.xls;*.xlsx;*.html;*.mdb;*.accdb;*.gif;*.jpg|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		// With CheckFileExists off, a typed path that does not exist is still accepted.
		openFileDialog.CheckFileExists = false;
		// Choosing the same path as before causes no refresh.
		if (openFileDialog.ShowDialog() == DialogResult.OK && this.block.Formula != openFileDialog.FileName)
		{
			this.block.Formula = openFileDialog.FileName;
			this.UpdateControls(2);
		}
	}

	/// <summary>
	/// Opens a fixed web address with the shell so the user can find a page to link.
	/// </summary>
	private void button4_Click(object sender, EventArgs e)
	{
		Process process = new Process();
		process.StartInfo.FileName = "http://www.reliability-software.example";
		process.Start();
	}

	/// <summary>
	/// Stores the edited hyperlink in the block first, then launches it. Any launch failure is
	/// shown in a dialog instead of being thrown.
	/// </summary>
	private void button2_Click(object sender, EventArgs e)
	{
		this.block.Formula = this.hyperlink.Text.Trim();
		try
		{
			Process process = new Process();
			process.StartInfo.FileName = this.block.Formula;
			process.Start();
		}
		catch (Exception ex)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not activate hyperlink"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>
	/// F1 help for the selected tab. Each of the nine tabs has its own page, and a removed tab can
	/// never be selected.
	/// </summary>
	private void FMBlockForm_HelpRequested(object sender, HelpEventArgs e)
	{
		if (this.tabControl.SelectedTab == this.generalBTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_General_Block.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.generalFTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_General_Function.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.functionLinksTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Function_Links.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.textFieldsTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Text_Fields.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.hyperlinkTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Hyperlink.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.subProjectTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Subproject.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.iec61508Tab)
		{
			HelpLauncher.ShowHelp("IEC_61508_Calculations.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.iso26262Tab)
		{
			HelpLauncher.ShowHelp("Block_ISO_26262_Calculations.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.isolationTab)
		{
			HelpLauncher.ShowHelp("Block_Isolation_Calculations.htm");
		}
	}

	/// <summary>
	/// Same mapping as the F1 handler. Setting Cancel stops the form from entering its help cursor
	/// mode, so the page opens directly.
	/// </summary>
	private void FMBlockForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		e.Cancel = true;
		if (this.tabControl.SelectedTab == this.generalBTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_General_Block.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.generalFTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_General_Function.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.functionLinksTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Function_Links.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.textFieldsTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Text_Fields.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.hyperlinkTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Hyperlink.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.subProjectTab)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Subproject.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.iec61508Tab)
		{
			HelpLauncher.ShowHelp("IEC_61508_Calculations.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.iso26262Tab)
		{
			HelpLauncher.ShowHelp("Block_ISO_26262_Calculations.htm");
			return;
		}
		if (this.tabControl.SelectedTab == this.isolationTab)
		{
			HelpLauncher.ShowHelp("Block_Isolation_Calculations.htm");
		}
	}

	/// <summary>
	/// Writes the link flag to the block at once and refreshes only the enablement in section 6.
	/// The comparison stops the refresh in section 5 from re-entering.
	/// </summary>
	private void linkToSubProject_CheckedChanged(object sender, EventArgs e)
	{
		if (this.block.IsFlagged != this.linkToSubProject.Checked)
		{
			this.block.IsFlagged = this.linkToSubProject.Checked;
			this.UpdateControls(6);
		}
	}

	/// <summary>
	/// Writes the enterprise flag to the block at once. This flag decides whether
	/// subProjectButton_Click asks for an enterprise project ID or for a file.
	/// </summary>
	private void enterprise_CheckedChanged(object sender, EventArgs e)
	{
		if (this.block.IsHidden != this.enterprise.Checked)
		{
			this.block.IsHidden = this.enterprise.Checked;
		}
	}

	/// <summary>
	/// Chooses the sub-project reference. An empty enterprise ID, or a cancelled or unchanged file
	/// choice, leaves Footer as it was.
	/// </summary>
	private void subProjectButton_Click(object sender, EventArgs e)
	{
		if (this.block.IsHidden)
		{
			string projectId = EnterpriseProjectService.SelectProjectId(DiagramRenderer.ParentForm);
			if (projectId.Length > 0)
			{
				this.block.Footer = projectId;
				this.UpdateControls(3);
				return;
			}
		}
		else
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			openFileDialog.Filter = StartupManager.BuildFileDialogFilter(false);
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			openFileDialog.CheckFileExists = false;
			if (openFileDialog.ShowDialog() == DialogResult.OK && this.block.Footer != openFileDialog.FileName)
			{
				this.block.Footer = openFileDialog.FileName;
				this.UpdateControls(3);
				// Remembers the chosen folder as the start folder for the next browse.
				StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedProjectLocation, openFileDialog.FileName);
			}
		}
	}

	/// <summary>
	/// Lets the user pick a phrase at the block's level and copies its text into the description
	/// box. A cancelled pick, with Index -1, changes nothing.
	/// </summary>
	private void descriptionPhraseButton_Click(object sender, EventArgs e)
	{
		ObjectSlot selection = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, this.project, -1, 1, -1), ObjectSelectionForm.FilterMode.All, FmeaFileTransfer.GetBlockLevel(this.project, this.block));
		if (selection.Kind == FaultTreeModel.ObjectType.FMPHRASE && selection.Index != -1)
		{
			DescriptionEntry phrase = this.project.GetFmPhrase(selection.Index);
			this.description.Text = phrase.Text;
		}
	}

	/// <summary>
	/// Phrase pick for one dynamic text-field row. The button's Tag field number goes into the
	/// selection slot, so the picker can filter to that field.
	/// </summary>
	private void textFieldPhraseButton_Click(object sender, EventArgs e)
	{
		Button button = (Button)sender;
		int num = (int)button.Tag;
		// The Tag is the field number from 0 to 59. The row is the one this button belongs to, since
		// textRows holds only the fields that matched a group.
		TextFieldRow row = this.textRows.Find((TextFieldRow r) => r.Button == button);
		ObjectSlot selection = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, this.project, -1, 6, num), ObjectSelectionForm.FilterMode.All, FmeaFileTransfer.GetBlockLevel(this.project, this.block));
		if (selection.Kind == FaultTreeModel.ObjectType.FMPHRASE && selection.Index != -1)
		{
			DescriptionEntry phrase = this.project.GetFmPhrase(selection.Index);
			row.TextBox.Text = phrase.Text;
		}
	}

	/// <summary>
	/// Handles both function phrase buttons (the designer wires functionPhraseButton here as well).
	/// It fills both function boxes because ok_Click reads whichever matches the block.
	/// </summary>
	private void functionFunctionPhraseButton_Click(object sender, EventArgs e)
	{
		ObjectSlot selection = this.project.SelectObject(new ObjectSlot(FaultTreeModel.ObjectType.FMPHRASE, this.project, -1, 2, -1), ObjectSelectionForm.FilterMode.All, FmeaFileTransfer.GetBlockLevel(this.project, this.block));
		if (selection.Kind == FaultTreeModel.ObjectType.FMPHRASE && selection.Index != -1)
		{
			DescriptionEntry phrase = this.project.GetFmPhrase(selection.Index);
			this.function.Text = phrase.Text;
			this.functionFunction.Text = phrase.Text;
		}
	}

	/// <summary>
	/// The link dialog edits the block directly. The list is rebuilt only when it reports that a
	/// link was added.
	/// </summary>
	private void addEffectButton_Click(object sender, EventArgs e)
	{
		AssignLinkedFunctionForm assignLinkedFunctionForm = new AssignLinkedFunctionForm(this.project, this.block);
		assignLinkedFunctionForm.ShowDialog();
		if (assignLinkedFunctionForm.LinkAdded)
		{
			this.UpdateControls(11);
		}
	}

	/// <summary>
	/// Removes the selected links. Indices outside the link count are ignored, and removal runs
	/// from the end so earlier indices stay valid. For example, selecting 1 and 3 of five links
	/// removes 3 and then 1.
	/// </summary>
	private void deleteEffectButton_Click(object sender, EventArgs e)
	{
		if (this.functionLinks.SelectedIndices.Count == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("First select one or more assigned links in the list"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		bool[] array = new bool[this.block.Links.Count];
		for (int i = 0; i < this.block.Links.Count; i++)
		{
			array[i] = false;
		}
		for (int j = 0; j < this.functionLinks.SelectedIndices.Count; j++)
		{
			if (this.functionLinks.SelectedIndices[j] >= 0 && this.functionLinks.SelectedIndices[j] < this.block.Links.Count)
			{
				array[this.functionLinks.SelectedIndices[j]] = true;
			}
		}
		for (int i = this.block.Links.Count - 1; i >= 0; i--)
		{
			if (array[i])
			{
				this.block.Links.RemoveAt(i);
			}
		}
		this.UpdateControls(11);
	}

	/// <summary>
	/// Opens the data link dialog for this block. On OK it copies the options, fills an empty
	/// description, and pulls values from this project, another project or the parts library,
	/// depending on the scope.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		ObjectSlot fromObject = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this.project, this.blockIndex, -1, -1);
		DataLinkDefinitionForm dataLinkDefinitionForm = new DataLinkDefinitionForm(this.block.Options, fromObject, true);
		dataLinkDefinitionForm.LoadSourceProject();
		if (dataLinkDefinitionForm.ShowDialog() == DialogResult.OK)
		{
			this.block.Options.CopyFrom(dataLinkDefinitionForm.sourceLink);
			if (this.description.Text.Length == 0)
			{
				this.description.Text = dataLinkDefinitionForm.objectDescription;
			}
			if (this.block.Options.Scope == ProjectSourceHelper.ProjectScope.ThisProject)
			{
				ProjectSourceHelper.UpdateFmBlockValues(this.project, this.block, true);
			}
			else if (this.block.Options.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && dataLinkDefinitionForm.sourceProject != null)
			{
				ProjectSourceHelper.UpdateFmBlockFromProject(dataLinkDefinitionForm.sourceProject, this.project, this.block, true, false);
			}
			else if (this.block.Options.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary)
			{
				bool flag = false;
				// The parts library is reached either through an enterprise login or a local
				// connection. The connection is closed only after a successful open.
				if (ModuleLicense.GetLicenseLevel1() != 0 && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary)
				{
					flag = EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm);
				}
				else
				{
					flag = PartsLibrary.OpenConnection();
				}
				if (flag)
				{
					ProjectSourceHelper.ApplyLibraryFmBlock(this.project, this.block, true, false);
					PartsLibrary.CloseConnection();
				}
			}
			// Refreshes the rate edit state, the link status label and the rate text, which are
			// the sections a data link can change.
			this.UpdateControls(7);
			this.UpdateControls(8);
			this.UpdateControls(10);
		}
	}

	/// <summary>
	/// Saves the text of the box last entered as a new phrase. phraseTarget was recorded on Enter
	/// because focus has moved to this button by the time it is clicked.
	/// </summary>
	private void button5_Click(object sender, EventArgs e)
	{
		string text = "";
		if (this.phraseTarget == FMBlockForm.PhraseTarget.Description)
		{
			text = this.description.Text.Trim();
		}
		else if (this.phraseTarget == FMBlockForm.PhraseTarget.Function)
		{
			text = this.function.Text.Trim();
		}
		else if (this.phraseTarget == FMBlockForm.PhraseTarget.FunctionFunction)
		{
			text = this.functionFunction.Text.Trim();
		}
		else if (this.phraseTarget == FMBlockForm.PhraseTarget.TextField)
		{
			// selectedTextFieldIndex comes from the box's Tag, which is a field number from 0 to
			// 59, while textRows holds only the fields that matched a group, so the row is the one
			// whose box holds that field number.
			TextFieldRow row = this.textRows.Find((TextFieldRow r) => (int)r.TextBox.Tag == this.selectedTextFieldIndex);
			if (row.TextBox != null)
			{
				text = row.TextBox.Text.Trim();
			}
		}
		// Checked after the lookups because None leaves text empty. Without this check, the
		// empty-text message would show instead.
		if (this.phraseTarget == FMBlockForm.PhraseTarget.None)
		{
			MessageHelper.ShowMessage(Translator.Translate("First click on a valid text box containing the phrase you wish to save"));
			return;
		}
		if (text.Length == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("Null phrase not permitted"));
			return;
		}
		string text2 = this.project.GetObjectCode(FaultTreeModel.ObjectType.FMPHRASE);
		DescriptionEntry entry = new DescriptionEntry(text2);
		if (this.phraseTarget == FMBlockForm.PhraseTarget.Description)
		{
			entry.Section = DescriptionEntry.EntrySection.BlockDescription;
		}
		else if (this.phraseTarget == FMBlockForm.PhraseTarget.Function || this.phraseTarget == FMBlockForm.PhraseTarget.FunctionFunction)
		{
			entry.Section = DescriptionEntry.EntrySection.BlockFunction;
		}
		else if (this.phraseTarget == FMBlockForm.PhraseTarget.TextField)
		{
			entry.Section = DescriptionEntry.EntrySection.BlockText;
			// For text-field phrases, Level holds the field number, so the phrase stays tied to
			// that field slot.
			entry.Level = this.selectedTextFieldIndex;
		}
		entry.Text = text;
		FMPhraseForm fMPhraseForm = new FMPhraseForm(this.project, -1, entry);
		fMPhraseForm.ShowDialog();
		// Only on OK: an undo step is recorded before the phrase is added, then the new entry's
		// values are copied in, and listeners and the chart are told of the change.
		if (fMPhraseForm.DialogResult == DialogResult.OK)
		{
			this.project.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Phrase"));
			int index = this.project.AddFmPhrase(entry.Id);
			DescriptionEntry added = this.project.GetFmPhrase(index);
			added.CopyFrom(entry);
			ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.FMPHRASE);
			ChartPlotter.UpdateChart2();
		}
	}

	/// <summary>
	/// Shared Enter handler for the description, both function boxes and every dynamic text box. It
	/// checks which box has focus instead of using sender.
	/// </summary>
	private void description_Enter(object sender, EventArgs e)
	{
		if (this.description.Focused)
		{
			this.phraseTarget = FMBlockForm.PhraseTarget.Description;
			return;
		}
		if (this.function.Focused)
		{
			this.phraseTarget = FMBlockForm.PhraseTarget.Function;
			return;
		}
		if (this.functionFunction.Focused)
		{
			this.phraseTarget = FMBlockForm.PhraseTarget.FunctionFunction;
			return;
		}
		for (int i = 0; i < this.textRows.Count; i++)
		{
			TextFieldRow row = this.textRows[i];
			if (row.TextBox != null && row.TextBox.Focused)
			{
				this.phraseTarget = FMBlockForm.PhraseTarget.TextField;
				// The field number is kept rather than the row position, because rows exist only
				// for the fields that matched a group.
				this.selectedTextFieldIndex = (int)row.TextBox.Tag;
				break;
			}
		}
	}

	/// <summary>
	/// Disposes the designer's component container, which owns the image list and the tooltip,
	/// before the base form cleans up.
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
	/// Designer layout. It adds all nine tabs in display order, sets fixed positions, sizes and tab
	/// orders, and wires the event handlers. UpdateControls later removes the tabs that do not
	/// apply. Cancel returns DialogResult.Cancel by itself, while OK goes through ok_Click.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FMBlockForm));
		this.tabControl = new TabControl();
		this.generalBTab = new TabPage();
		this.functionPhraseButton = new Button();
		this.buttonImageList = new ImageList(this.components);
		this.descriptionPhraseButton = new Button();
		this.opTimeFactorLabel = new Label();
		this.opTimeFactor = new TextBox();
		this.failureRateLabel = new Label();
		this.failureRate = new TextBox();
		this.label9 = new Label();
		this.quantity = new TextBox();
		this.functionLabel = new Label();
		this.function = new TextBox();
		this.label1 = new Label();
		this.partNumber = new TextBox();
		this.label7 = new Label();
		this.analyst = new TextBox();
		this.label6 = new Label();
		this.referenceId = new TextBox();
		this.label5 = new Label();
		this.lcn = new TextBox();
		this.label3 = new Label();
		this.alternatePartNumber = new TextBox();
		this.descriptionLabel = new Label();
		this.description = new TextBox();
		this.idLabel = new Label();
		this.id = new TextBox();
		this.generalFTab = new TabPage();
		this.functionFunctionPhraseButton = new Button();
		this.functionOpTimeFactorLabel = new Label();
		this.functionOpTimeFactor = new TextBox();
		this.functionFailureRateLabel = new Label();
		this.functionFailureRate = new TextBox();
		this.functionQuantityLabel = new Label();
		this.functionQuantity = new TextBox();
		this.label15 = new Label();
		this.functionFunction = new TextBox();
		this.label16 = new Label();
		this.functionId = new TextBox();
		this.textFieldsTab = new TabPage();
		this.textTabControl = new TabControl();
		this.textGroup1 = new TabPage();
		this.functionLinksTab = new TabPage();
		this.deleteEffectButton = new Button();
		this.addEffectButton = new Button();
		this.label20 = new Label();
		this.functionLinks = new ListView();
		this.idColumn = new ColumnHeader();
		this.functionColumn = new ColumnHeader();
		this.hyperlinkTab = new TabPage();
		this.button2 = new Button();
		this.button4 = new Button();
		this.button3 = new Button();
		this.label2 = new Label();
		this.hyperlink = new TextBox();
		this.subProjectTab = new TabPage();
		this.enterprise = new CheckBox();
		this.linkToSubProject = new CheckBox();
		this.subProjectButton = new Button();
		this.subProjectLabel = new Label();
		this.subProject = new TextBox();
		this.iec61508Tab = new TabPage();
		this.iecSafeFailureFraction = new TextBox();
		this.label27 = new Label();
		this.iecRatesGroupBox = new GroupBox();
		this.pictureBox2 = new PictureBox();
		this.pictureBox1 = new PictureBox();
		this.iecUndetectedSafe = new TextBox();
		this.label28 = new Label();
		this.iecSafeOrDetected = new TextBox();
		this.label26 = new Label();
		this.iecDetectedSafe = new TextBox();
		this.label25 = new Label();
		this.iecSafe = new TextBox();
		this.label24 = new Label();
		this.iecUndetectedDangerous = new TextBox();
		this.label23 = new Label();
		this.iecDetectedDangerous = new TextBox();
		this.label22 = new Label();
		this.iecDangerous = new TextBox();
		this.label21 = new Label();
		this.iso26262Tab = new TabPage();
		this.isoRatesGroupBox = new GroupBox();
		this.isoRateS = new TextBox();
		this.isoRateNSR = new TextBox();
		this.label4 = new Label();
		this.label8 = new Label();
		this.isoRateRF = new TextBox();
		this.label10 = new Label();
		this.isoRateSPF = new TextBox();
		this.isoRateMPFD = new TextBox();
		this.label11 = new Label();
		this.label12 = new Label();
		this.label13 = new Label();
		this.isoRateMPFP = new TextBox();
		this.isoRateMPFL = new TextBox();
		this.label17 = new Label();
		this.label18 = new Label();
		this.isoLatentFMetric = new TextBox();
		this.label19 = new Label();
		this.isoSPFMetric = new TextBox();
		this.isolationTab = new TabPage();
		this.isolationGroupBox = new GroupBox();
		this.isolationSafeGroupBox = new GroupBox();
		this.isolationSafe3 = new TextBox();
		this.isolationSafeLabel3 = new Label();
		this.isolationSafe2 = new TextBox();
		this.isolationSafeLabel2 = new Label();
		this.isolationSafe1 = new TextBox();
		this.isolationSafeLabel1 = new Label();
		this.isolationDangerousGroupBox = new GroupBox();
		this.isolationDangerous3 = new TextBox();
		this.isolationDangerousLabel3 = new Label();
		this.isolationDangerous2 = new TextBox();
		this.isolationDangerousLabel2 = new Label();
		this.isolationDangerous1 = new TextBox();
		this.isolationDangerousLabel1 = new Label();
		this.cancel = new Button();
		this.ok = new Button();
		this.dataLinkLabel = new Label();
		this.button1 = new Button();
		this.button5 = new Button();
		this.toolTip = new ToolTip(this.components);
		this.rateUnit = new Label();
		this.functionRateUnit = new Label();
		this.tabControl.SuspendLayout();
		this.generalBTab.SuspendLayout();
		this.generalFTab.SuspendLayout();
		this.textFieldsTab.SuspendLayout();
		this.textTabControl.SuspendLayout();
		this.functionLinksTab.SuspendLayout();
		this.hyperlinkTab.SuspendLayout();
		this.subProjectTab.SuspendLayout();
		this.iec61508Tab.SuspendLayout();
		this.iecRatesGroupBox.SuspendLayout();
		((ISupportInitialize)this.pictureBox2).BeginInit();
		((ISupportInitialize)this.pictureBox1).BeginInit();
		this.iso26262Tab.SuspendLayout();
		this.isoRatesGroupBox.SuspendLayout();
		this.isolationTab.SuspendLayout();
		this.isolationGroupBox.SuspendLayout();
		this.isolationSafeGroupBox.SuspendLayout();
		this.isolationDangerousGroupBox.SuspendLayout();
		base.SuspendLayout();
		this.tabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.tabControl.Controls.Add(this.generalBTab);
		this.tabControl.Controls.Add(this.generalFTab);
		this.tabControl.Controls.Add(this.textFieldsTab);
		this.tabControl.Controls.Add(this.functionLinksTab);
		this.tabControl.Controls.Add(this.hyperlinkTab);
		this.tabControl.Controls.Add(this.subProjectTab);
		this.tabControl.Controls.Add(this.iec61508Tab);
		this.tabControl.Controls.Add(this.iso26262Tab);
		this.tabControl.Controls.Add(this.isolationTab);
		this.tabControl.Location = new Point(10, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new Size(541, 335);
		this.tabControl.TabIndex = 0;
		this.generalBTab.Controls.Add(this.rateUnit);
		this.generalBTab.Controls.Add(this.functionPhraseButton);
		this.generalBTab.Controls.Add(this.descriptionPhraseButton);
		this.generalBTab.Controls.Add(this.opTimeFactorLabel);
		this.generalBTab.Controls.Add(this.opTimeFactor);
		this.generalBTab.Controls.Add(this.failureRateLabel);
		this.generalBTab.Controls.Add(this.failureRate);
		this.generalBTab.Controls.Add(this.label9);
		this.generalBTab.Controls.Add(this.quantity);
		this.generalBTab.Controls.Add(this.functionLabel);
		this.generalBTab.Controls.Add(this.function);
		this.generalBTab.Controls.Add(this.label1);
		this.generalBTab.Controls.Add(this.partNumber);
		this.generalBTab.Controls.Add(this.label7);
		this.generalBTab.Controls.Add(this.analyst);
		this.generalBTab.Controls.Add(this.label6);
		this.generalBTab.Controls.Add(this.referenceId);
		this.generalBTab.Controls.Add(this.label5);
		this.generalBTab.Controls.Add(this.lcn);
		this.generalBTab.Controls.Add(this.label3);
		this.generalBTab.Controls.Add(this.alternatePartNumber);
		this.generalBTab.Controls.Add(this.descriptionLabel);
		this.generalBTab.Controls.Add(this.description);
		this.generalBTab.Controls.Add(this.idLabel);
		this.generalBTab.Controls.Add(this.id);
		this.generalBTab.Location = new Point(4, 22);
		this.generalBTab.Name = "generalBTab";
		this.generalBTab.Padding = new Padding(3);
		this.generalBTab.Size = new Size(533, 309);
		this.generalBTab.TabIndex = 0;
		this.generalBTab.Text = "General";
		this.generalBTab.UseVisualStyleBackColor = true;
		this.functionPhraseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.functionPhraseButton.Cursor = Cursors.Default;
		this.functionPhraseButton.FlatAppearance.BorderColor = Color.SteelBlue;
		this.functionPhraseButton.FlatAppearance.BorderSize = 0;
		this.functionPhraseButton.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
		this.functionPhraseButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
		this.functionPhraseButton.FlatStyle = FlatStyle.Flat;
		this.functionPhraseButton.ForeColor = SystemColors.ControlText;
		this.functionPhraseButton.ImageIndex = 6;
		this.functionPhraseButton.ImageList = this.buttonImageList;
		this.functionPhraseButton.Location = new Point(492, 79);
		this.functionPhraseButton.Margin = new Padding(0);
		this.functionPhraseButton.Name = "functionPhraseButton";
		this.functionPhraseButton.Size = new Size(22, 21);
		this.functionPhraseButton.TabIndex = 4;
		this.functionPhraseButton.UseVisualStyleBackColor = true;
		this.functionPhraseButton.Click += new EventHandler(this.functionFunctionPhraseButton_Click);
		this.buttonImageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("buttonImageList.ImageStream");
		this.buttonImageList.TransparentColor = Color.White;
		this.buttonImageList.Images.SetKeyName(0, "Find.bmp");
		this.buttonImageList.Images.SetKeyName(1, "NewObject.bmp");
		this.buttonImageList.Images.SetKeyName(2, "Edit.bmp");
		this.buttonImageList.Images.SetKeyName(3, "Delete.bmp");
		this.buttonImageList.Images.SetKeyName(4, "TaskGroup.bmp");
		this.buttonImageList.Images.SetKeyName(5, "Labour.bmp");
		this.buttonImageList.Images.SetKeyName(6, "Phrase.bmp");
		this.buttonImageList.Images.SetKeyName(7, "Spelling.bmp");
		this.descriptionPhraseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.descriptionPhraseButton.Cursor = Cursors.Default;
		this.descriptionPhraseButton.FlatAppearance.BorderColor = Color.SteelBlue;
		this.descriptionPhraseButton.FlatAppearance.BorderSize = 0;
		this.descriptionPhraseButton.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
		this.descriptionPhraseButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
		this.descriptionPhraseButton.FlatStyle = FlatStyle.Flat;
		this.descriptionPhraseButton.ForeColor = SystemColors.ControlText;
		this.descriptionPhraseButton.ImageIndex = 6;
		this.descriptionPhraseButton.ImageList = this.buttonImageList;
		this.descriptionPhraseButton.Location = new Point(492, 53);
		this.descriptionPhraseButton.Margin = new Padding(0);
		this.descriptionPhraseButton.Name = "descriptionPhraseButton";
		this.descriptionPhraseButton.Size = new Size(22, 21);
		this.descriptionPhraseButton.TabIndex = 2;
		this.descriptionPhraseButton.UseVisualStyleBackColor = true;
		this.descriptionPhraseButton.Click += new EventHandler(this.descriptionPhraseButton_Click);
		this.opTimeFactorLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.opTimeFactorLabel.Location = new Point(346, 135);
		this.opTimeFactorLabel.Name = "opTimeFactorLabel";
		this.opTimeFactorLabel.Size = new Size(109, 13);
		this.opTimeFactorLabel.TabIndex = 79;
		this.opTimeFactorLabel.Text = "Op. Time Factor:";
		this.opTimeFactorLabel.TextAlign = ContentAlignment.TopRight;
		this.opTimeFactor.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.opTimeFactor.Location = new Point(458, 132);
		this.opTimeFactor.Name = "opTimeFactor";
		this.opTimeFactor.Size = new Size(57, 20);
		this.opTimeFactor.TabIndex = 7;
		this.failureRateLabel.Location = new Point(9, 135);
		this.failureRateLabel.Name = "failureRateLabel";
		this.failureRateLabel.Size = new Size(111, 13);
		this.failureRateLabel.TabIndex = 77;
		this.failureRateLabel.Text = "Failure rate:";
		this.failureRateLabel.TextAlign = ContentAlignment.TopRight;
		this.failureRate.Location = new Point(123, 132);
		this.failureRate.Name = "failureRate";
		this.failureRate.Size = new Size(152, 20);
		this.failureRate.TabIndex = 6;
		this.label9.Location = new Point(9, 109);
		this.label9.Name = "label9";
		this.label9.Size = new Size(111, 13);
		this.label9.TabIndex = 75;
		this.label9.Text = "Quantity:";
		this.label9.TextAlign = ContentAlignment.TopRight;
		this.quantity.Location = new Point(123, 106);
		this.quantity.Name = "quantity";
		this.quantity.Size = new Size(62, 20);
		this.quantity.TabIndex = 5;
		this.functionLabel.Location = new Point(9, 83);
		this.functionLabel.Name = "functionLabel";
		this.functionLabel.Size = new Size(111, 13);
		this.functionLabel.TabIndex = 73;
		this.functionLabel.Text = "Function:";
		this.functionLabel.TextAlign = ContentAlignment.TopRight;
		this.function.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.function.Location = new Point(123, 80);
		this.function.Name = "function";
		this.function.Size = new Size(367, 20);
		this.function.TabIndex = 3;
		this.function.Enter += new EventHandler(this.description_Enter);
		this.label1.Location = new Point(9, 163);
		this.label1.Name = "label1";
		this.label1.Size = new Size(111, 13);
		this.label1.TabIndex = 71;
		this.label1.Text = "Part number:";
		this.label1.TextAlign = ContentAlignment.TopRight;
		this.partNumber.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.partNumber.Location = new Point(123, 160);
		this.partNumber.Name = "partNumber";
		this.partNumber.Size = new Size(392, 20);
		this.partNumber.TabIndex = 8;
		this.label7.Location = new Point(6, 267);
		this.label7.Name = "label7";
		this.label7.Size = new Size(114, 13);
		this.label7.TabIndex = 69;
		this.label7.Text = "Analyst:";
		this.label7.TextAlign = ContentAlignment.TopRight;
		this.analyst.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.analyst.Location = new Point(123, 264);
		this.analyst.Name = "analyst";
		this.analyst.Size = new Size(392, 20);
		this.analyst.TabIndex = 12;
		this.label6.Location = new Point(9, 241);
		this.label6.Name = "label6";
		this.label6.Size = new Size(111, 13);
		this.label6.TabIndex = 67;
		this.label6.Text = "Reference ID:";
		this.label6.TextAlign = ContentAlignment.TopRight;
		this.referenceId.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.referenceId.Location = new Point(123, 238);
		this.referenceId.Name = "referenceId";
		this.referenceId.Size = new Size(392, 20);
		this.referenceId.TabIndex = 11;
		this.label5.Location = new Point(9, 215);
		this.label5.Name = "label5";
		this.label5.Size = new Size(111, 13);
		this.label5.TabIndex = 65;
		this.label5.Text = "LCN:";
		this.label5.TextAlign = ContentAlignment.TopRight;
		this.lcn.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.lcn.Location = new Point(123, 212);
		this.lcn.Name = "lcn";
		this.lcn.Size = new Size(392, 20);
		this.lcn.TabIndex = 10;
		this.label3.Location = new Point(6, 189);
		this.label3.Name = "label3";
		this.label3.Size = new Size(114, 13);
		this.label3.TabIndex = 63;
		this.label3.Text = "Alternate part no:";
		this.label3.TextAlign = ContentAlignment.TopRight;
		this.alternatePartNumber.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.alternatePartNumber.Location = new Point(123, 186);
		this.alternatePartNumber.Name = "alternatePartNumber";
		this.alternatePartNumber.Size = new Size(392, 20);
		this.alternatePartNumber.TabIndex = 9;
		this.descriptionLabel.Location = new Point(9, 57);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.Size = new Size(111, 13);
		this.descriptionLabel.TabIndex = 61;
		this.descriptionLabel.Text = "Description:";
		this.descriptionLabel.TextAlign = ContentAlignment.TopRight;
		this.description.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.description.Location = new Point(123, 54);
		this.description.Name = "description";
		this.description.Size = new Size(367, 20);
		this.description.TabIndex = 1;
		this.description.Enter += new EventHandler(this.description_Enter);
		this.idLabel.Location = new Point(9, 31);
		this.idLabel.Name = "idLabel";
		this.idLabel.Size = new Size(111, 13);
		this.idLabel.TabIndex = 60;
		this.idLabel.Text = "ID:";
		this.idLabel.TextAlign = ContentAlignment.TopRight;
		this.id.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.id.Location = new Point(123, 28);
		this.id.Name = "id";
		this.id.Size = new Size(392, 20);
		this.id.TabIndex = 0;
		this.generalFTab.Controls.Add(this.functionRateUnit);
		this.generalFTab.Controls.Add(this.functionFunctionPhraseButton);
		this.generalFTab.Controls.Add(this.functionOpTimeFactorLabel);
		this.generalFTab.Controls.Add(this.functionOpTimeFactor);
		this.generalFTab.Controls.Add(this.functionFailureRateLabel);
		this.generalFTab.Controls.Add(this.functionFailureRate);
		this.generalFTab.Controls.Add(this.functionQuantityLabel);
		this.generalFTab.Controls.Add(this.functionQuantity);
		this.generalFTab.Controls.Add(this.label15);
		this.generalFTab.Controls.Add(this.functionFunction);
		this.generalFTab.Controls.Add(this.label16);
		this.generalFTab.Controls.Add(this.functionId);
		this.generalFTab.Location = new Point(4, 22);
		this.generalFTab.Name = "generalFTab";
		this.generalFTab.Size = new Size(533, 309);
		this.generalFTab.TabIndex = 3;
		this.generalFTab.Text = "General";
		this.generalFTab.UseVisualStyleBackColor = true;
		this.functionFunctionPhraseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.functionFunctionPhraseButton.Cursor = Cursors.Default;
		this.functionFunctionPhraseButton.FlatAppearance.BorderColor = Color.SteelBlue;
		this.functionFunctionPhraseButton.FlatAppearance.BorderSize = 0;
		this.functionFunctionPhraseButton.FlatAppearance.MouseDownBackColor = Color.NavajoWhite;
		this.functionFunctionPhraseButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
		this.functionFunctionPhraseButton.FlatStyle = FlatStyle.Flat;
		this.functionFunctionPhraseButton.ForeColor = SystemColors.ControlText;
		this.functionFunctionPhraseButton.ImageIndex = 6;
		this.functionFunctionPhraseButton.ImageList = this.buttonImageList;
		this.functionFunctionPhraseButton.Location = new Point(489, 58);
		this.functionFunctionPhraseButton.Margin = new Padding(0);
		this.functionFunctionPhraseButton.Name = "functionFunctionPhraseButton";
		this.functionFunctionPhraseButton.Size = new Size(22, 21);
		this.functionFunctionPhraseButton.TabIndex = 2;
		this.functionFunctionPhraseButton.UseVisualStyleBackColor = true;
		this.functionFunctionPhraseButton.Click += new EventHandler(this.functionFunctionPhraseButton_Click);
		this.functionOpTimeFactorLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.functionOpTimeFactorLabel.Location = new Point(327, 270);
		this.functionOpTimeFactorLabel.Name = "functionOpTimeFactorLabel";
		this.functionOpTimeFactorLabel.Size = new Size(123, 13);
		this.functionOpTimeFactorLabel.TabIndex = 5;
		this.functionOpTimeFactorLabel.Text = "Op. Time Factor:";
		this.functionOpTimeFactorLabel.TextAlign = ContentAlignment.TopRight;
		this.functionOpTimeFactor.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.functionOpTimeFactor.Location = new Point(453, 267);
		this.functionOpTimeFactor.Name = "functionOpTimeFactor";
		this.functionOpTimeFactor.Size = new Size(57, 20);
		this.functionOpTimeFactor.TabIndex = 6;
		this.functionFailureRateLabel.Location = new Point(6, 270);
		this.functionFailureRateLabel.Name = "functionFailureRateLabel";
		this.functionFailureRateLabel.Size = new Size(110, 13);
		this.functionFailureRateLabel.TabIndex = 90;
		this.functionFailureRateLabel.Text = "Failure rate:";
		this.functionFailureRateLabel.TextAlign = ContentAlignment.TopRight;
		this.functionFailureRate.Location = new Point(119, 267);
		this.functionFailureRate.Name = "functionFailureRate";
		this.functionFailureRate.Size = new Size(152, 20);
		this.functionFailureRate.TabIndex = 4;
		this.functionQuantityLabel.Location = new Point(3, 244);
		this.functionQuantityLabel.Name = "functionQuantityLabel";
		this.functionQuantityLabel.Size = new Size(113, 13);
		this.functionQuantityLabel.TabIndex = 88;
		this.functionQuantityLabel.Text = "Quantity:";
		this.functionQuantityLabel.TextAlign = ContentAlignment.TopRight;
		this.functionQuantity.Location = new Point(119, 241);
		this.functionQuantity.Name = "functionQuantity";
		this.functionQuantity.Size = new Size(62, 20);
		this.functionQuantity.TabIndex = 3;
		this.label15.Location = new Point(3, 59);
		this.label15.Name = "label15";
		this.label15.Size = new Size(113, 13);
		this.label15.TabIndex = 86;
		this.label15.Text = "Function:";
		this.label15.TextAlign = ContentAlignment.TopRight;
		this.functionFunction.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.functionFunction.Location = new Point(119, 56);
		this.functionFunction.Multiline = true;
		this.functionFunction.Name = "functionFunction";
		this.functionFunction.Size = new Size(367, 179);
		this.functionFunction.TabIndex = 1;
		this.functionFunction.Enter += new EventHandler(this.description_Enter);
		this.label16.Location = new Point(3, 33);
		this.label16.Name = "label16";
		this.label16.Size = new Size(113, 13);
		this.label16.TabIndex = 85;
		this.label16.Text = "ID:";
		this.label16.TextAlign = ContentAlignment.TopRight;
		this.functionId.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.functionId.Location = new Point(119, 30);
		this.functionId.Name = "functionId";
		this.functionId.Size = new Size(367, 20);
		this.functionId.TabIndex = 0;
		this.textFieldsTab.Controls.Add(this.textTabControl);
		this.textFieldsTab.Location = new Point(4, 22);
		this.textFieldsTab.Name = "textFieldsTab";
		this.textFieldsTab.Size = new Size(533, 309);
		this.textFieldsTab.TabIndex = 4;
		this.textFieldsTab.Text = "Text Fields";
		this.textFieldsTab.UseVisualStyleBackColor = true;
		this.textTabControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.textTabControl.Controls.Add(this.textGroup1);
		this.textTabControl.Location = new Point(3, 3);
		this.textTabControl.Name = "textTabControl";
		this.textTabControl.SelectedIndex = 0;
		this.textTabControl.Size = new Size(527, 303);
		this.textTabControl.TabIndex = 0;
		this.textGroup1.AutoScroll = true;
		this.textGroup1.Location = new Point(4, 22);
		this.textGroup1.Name = "textGroup1";
		this.textGroup1.Padding = new Padding(3);
		this.textGroup1.Size = new Size(519, 277);
		this.textGroup1.TabIndex = 0;
		this.textGroup1.Text = "General";
		this.textGroup1.UseVisualStyleBackColor = true;
		this.functionLinksTab.Controls.Add(this.deleteEffectButton);
		this.functionLinksTab.Controls.Add(this.addEffectButton);
		this.functionLinksTab.Controls.Add(this.label20);
		this.functionLinksTab.Controls.Add(this.functionLinks);
		this.functionLinksTab.Location = new Point(4, 22);
		this.functionLinksTab.Name = "functionLinksTab";
		this.functionLinksTab.Size = new Size(533, 309);
		this.functionLinksTab.TabIndex = 7;
		this.functionLinksTab.Text = "Function Links";
		this.functionLinksTab.UseVisualStyleBackColor = true;
		this.deleteEffectButton.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom);
		this.deleteEffectButton.Location = new Point(101, 232);
		this.deleteEffectButton.Name = "deleteEffectButton";
		this.deleteEffectButton.Size = new Size(75, 23);
		this.deleteEffectButton.TabIndex = 138;
		this.deleteEffectButton.Text = "Delete";
		this.deleteEffectButton.UseVisualStyleBackColor = true;
		this.deleteEffectButton.Click += new EventHandler(this.deleteEffectButton_Click);
		this.addEffectButton.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom);
		this.addEffectButton.Location = new Point(20, 232);
		this.addEffectButton.Name = "addEffectButton";
		this.addEffectButton.Size = new Size(75, 23);
		this.addEffectButton.TabIndex = 137;
		this.addEffectButton.Text = "Add...";
		this.addEffectButton.UseVisualStyleBackColor = true;
		this.addEffectButton.Click += new EventHandler(this.addEffectButton_Click);
		this.label20.AutoSize = true;
		this.label20.Location = new Point(17, 20);
		this.label20.Name = "label20";
		this.label20.Size = new Size(145, 13);
		this.label20.TabIndex = 139;
		this.label20.Text = "Linked higher-level functions:";
		this.functionLinks.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
		this.functionLinks.Columns.AddRange(new ColumnHeader[]
		{
			this.idColumn,
			this.functionColumn
		});
		this.functionLinks.FullRowSelect = true;
		this.functionLinks.HeaderStyle = ColumnHeaderStyle.Nonclickable;
		this.functionLinks.HideSelection = false;
		this.functionLinks.Location = new Point(20, 36);
		this.functionLinks.Name = "functionLinks";
		this.functionLinks.Size = new Size(498, 190);
		this.functionLinks.TabIndex = 136;
		this.functionLinks.UseCompatibleStateImageBehavior = false;
		this.functionLinks.View = View.Details;
		this.idColumn.Text = "ID";
		this.idColumn.Width = 80;
		this.functionColumn.Text = "Function";
		this.functionColumn.Width = 400;
		this.hyperlinkTab.Controls.Add(this.button2);
		this.hyperlinkTab.Controls.Add(this.button4);
		this.hyperlinkTab.Controls.Add(this.button3);
		this.hyperlinkTab.Controls.Add(this.label2);
		this.hyperlinkTab.Controls.Add(this.hyperlink);
		this.hyperlinkTab.Location = new Point(4, 22);
		this.hyperlinkTab.Name = "hyperlinkTab";
		this.hyperlinkTab.Padding = new Padding(3);
		this.hyperlinkTab.Size = new Size(533, 309);
		this.hyperlinkTab.TabIndex = 1;
		this.hyperlinkTab.Text = "Hyperlink";
		this.hyperlinkTab.UseVisualStyleBackColor = true;
		this.button2.Location = new Point(110, 238);
		this.button2.Name = "button2";
		this.button2.Size = new Size(165, 24);
		this.button2.TabIndex = 49;
		this.button2.Text = "Activate Hyperlink...";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new EventHandler(this.button2_Click);
		this.button4.Location = new Point(110, 173);
		this.button4.Name = "button4";
		this.button4.Size = new Size(165, 24);
		this.button4.TabIndex = 48;
		this.button4.Text = "Browse for web page...";
		this.button4.UseVisualStyleBackColor = true;
		this.button4.Click += new EventHandler(this.button4_Click);
		this.button3.Location = new Point(110, 143);
		this.button3.Name = "button3";
		this.button3.Size = new Size(165, 24);
		this.button3.TabIndex = 47;
		this.button3.Text = "Browse for file...";
		this.button3.UseVisualStyleBackColor = true;
		this.button3.Click += new EventHandler(this.button3_Click);
		this.label2.Location = new Point(18, 68);
		this.label2.Name = "label2";
		this.label2.Size = new Size(89, 13);
		this.label2.TabIndex = 46;
		this.label2.Text = "Hyperlink:";
		this.label2.TextAlign = ContentAlignment.TopRight;
		this.hyperlink.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.hyperlink.Location = new Point(110, 65);
		this.hyperlink.Multiline = true;
		this.hyperlink.Name = "hyperlink";
		this.hyperlink.Size = new Size(382, 72);
		this.hyperlink.TabIndex = 45;
		this.subProjectTab.Controls.Add(this.enterprise);
		this.subProjectTab.Controls.Add(this.linkToSubProject);
		this.subProjectTab.Controls.Add(this.subProjectButton);
		this.subProjectTab.Controls.Add(this.subProjectLabel);
		this.subProjectTab.Controls.Add(this.subProject);
		this.subProjectTab.Location = new Point(4, 22);
		this.subProjectTab.Name = "subProjectTab";
		this.subProjectTab.Size = new Size(533, 309);
		this.subProjectTab.TabIndex = 2;
		this.subProjectTab.Text = "Sub-Project";
		this.subProjectTab.UseVisualStyleBackColor = true;
		this.enterprise.AutoSize = true;
		this.enterprise.Location = new Point(288, 145);
		this.enterprise.Name = "enterprise";
		this.enterprise.Size = new Size(73, 17);
		this.enterprise.TabIndex = 86;
		this.enterprise.Text = "Enterprise";
		this.enterprise.UseVisualStyleBackColor = true;
		this.enterprise.CheckedChanged += new EventHandler(this.enterprise_CheckedChanged);
		this.linkToSubProject.AutoSize = true;
		this.linkToSubProject.Location = new Point(111, 79);
		this.linkToSubProject.Name = "linkToSubProject";
		this.linkToSubProject.Size = new Size(113, 17);
		this.linkToSubProject.TabIndex = 0;
		this.linkToSubProject.Text = "Link to sub-project";
		this.linkToSubProject.UseVisualStyleBackColor = true;
		this.linkToSubProject.CheckedChanged += new EventHandler(this.linkToSubProject_CheckedChanged);
		this.subProjectButton.Location = new Point(111, 141);
		this.subProjectButton.Name = "subProjectButton";
		this.subProjectButton.Size = new Size(165, 24);
		this.subProjectButton.TabIndex = 2;
		this.subProjectButton.Text = "Browse for sub-project...";
		this.subProjectButton.UseVisualStyleBackColor = true;
		this.subProjectButton.Click += new EventHandler(this.subProjectButton_Click);
		this.subProjectLabel.Location = new Point(3, 118);
		this.subProjectLabel.Name = "subProjectLabel";
		this.subProjectLabel.Size = new Size(105, 13);
		this.subProjectLabel.TabIndex = 49;
		this.subProjectLabel.Text = "Sub-project:";
		this.subProjectLabel.TextAlign = ContentAlignment.TopRight;
		this.subProject.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
		this.subProject.Location = new Point(111, 115);
		this.subProject.Name = "subProject";
		this.subProject.Size = new Size(382, 20);
		this.subProject.TabIndex = 1;
		this.iec61508Tab.Controls.Add(this.iecSafeFailureFraction);
		this.iec61508Tab.Controls.Add(this.label27);
		this.iec61508Tab.Controls.Add(this.iecRatesGroupBox);
		this.iec61508Tab.Location = new Point(4, 22);
		this.iec61508Tab.Name = "iec61508Tab";
		this.iec61508Tab.Size = new Size(533, 309);
		this.iec61508Tab.TabIndex = 6;
		this.iec61508Tab.Text = "IEC 61508";
		this.iec61508Tab.UseVisualStyleBackColor = true;
		this.iecSafeFailureFraction.Location = new Point(167, 244);
		this.iecSafeFailureFraction.Name = "iecSafeFailureFraction";
		this.iecSafeFailureFraction.ReadOnly = true;
		this.iecSafeFailureFraction.Size = new Size(74, 20);
		this.iecSafeFailureFraction.TabIndex = 30;
		this.label27.Location = new Point(54, 247);
		this.label27.Name = "label27";
		this.label27.Size = new Size(111, 13);
		this.label27.TabIndex = 31;
		this.label27.Text = "Safe failure fraction:";
		this.label27.TextAlign = ContentAlignment.TopRight;
		this.iecRatesGroupBox.Controls.Add(this.pictureBox2);
		this.iecRatesGroupBox.Controls.Add(this.pictureBox1);
		this.iecRatesGroupBox.Controls.Add(this.iecUndetectedSafe);
		this.iecRatesGroupBox.Controls.Add(this.label28);
		this.iecRatesGroupBox.Controls.Add(this.iecSafeOrDetected);
		this.iecRatesGroupBox.Controls.Add(this.label26);
		this.iecRatesGroupBox.Controls.Add(this.iecDetectedSafe);
		this.iecRatesGroupBox.Controls.Add(this.label25);
		this.iecRatesGroupBox.Controls.Add(this.iecSafe);
		this.iecRatesGroupBox.Controls.Add(this.label24);
		this.iecRatesGroupBox.Controls.Add(this.iecUndetectedDangerous);
		this.iecRatesGroupBox.Controls.Add(this.label23);
		this.iecRatesGroupBox.Controls.Add(this.iecDetectedDangerous);
		this.iecRatesGroupBox.Controls.Add(this.label22);
		this.iecRatesGroupBox.Controls.Add(this.iecDangerous);
		this.iecRatesGroupBox.Controls.Add(this.label21);
		this.iecRatesGroupBox.Location = new Point(18, 35);
		this.iecRatesGroupBox.Name = "iecRatesGroupBox";
		this.iecRatesGroupBox.Size = new Size(494, 178);
		this.iecRatesGroupBox.TabIndex = 29;
		this.iecRatesGroupBox.TabStop = false;
		this.iecRatesGroupBox.Text = "Failure rates";
		this.pictureBox2.BackColor = Color.DeepSkyBlue;
		this.pictureBox2.Location = new Point(149, 86);
		this.pictureBox2.Name = "pictureBox2";
		this.pictureBox2.Size = new Size(74, 2);
		this.pictureBox2.TabIndex = 22;
		this.pictureBox2.TabStop = false;
		this.pictureBox1.BackColor = Color.DeepSkyBlue;
		this.pictureBox1.Location = new Point(378, 86);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new Size(74, 2);
		this.pictureBox1.TabIndex = 21;
		this.pictureBox1.TabStop = false;
		this.iecUndetectedSafe.Location = new Point(378, 60);
		this.iecUndetectedSafe.Name = "iecUndetectedSafe";
		this.iecUndetectedSafe.ReadOnly = true;
		this.iecUndetectedSafe.Size = new Size(74, 20);
		this.iecUndetectedSafe.TabIndex = 19;
		this.label28.Location = new Point(228, 63);
		this.label28.Name = "label28";
		this.label28.Size = new Size(148, 13);
		this.label28.TabIndex = 20;
		this.label28.Text = "Undetected safe:";
		this.label28.TextAlign = ContentAlignment.TopRight;
		this.iecSafeOrDetected.Location = new Point(149, 137);
		this.iecSafeOrDetected.Name = "iecSafeOrDetected";
		this.iecSafeOrDetected.ReadOnly = true;
		this.iecSafeOrDetected.Size = new Size(74, 20);
		this.iecSafeOrDetected.TabIndex = 17;
		this.label26.Location = new Point(8, 140);
		this.label26.Name = "label26";
		this.label26.Size = new Size(139, 13);
		this.label26.TabIndex = 18;
		this.label26.Text = "Safe or detected:";
		this.label26.TextAlign = ContentAlignment.TopRight;
		this.iecDetectedSafe.Location = new Point(378, 34);
		this.iecDetectedSafe.Name = "iecDetectedSafe";
		this.iecDetectedSafe.ReadOnly = true;
		this.iecDetectedSafe.Size = new Size(74, 20);
		this.iecDetectedSafe.TabIndex = 15;
		this.label25.Location = new Point(228, 37);
		this.label25.Name = "label25";
		this.label25.Size = new Size(148, 13);
		this.label25.TabIndex = 16;
		this.label25.Text = "Detected safe:";
		this.label25.TextAlign = ContentAlignment.TopRight;
		this.iecSafe.Location = new Point(378, 94);
		this.iecSafe.Name = "iecSafe";
		this.iecSafe.ReadOnly = true;
		this.iecSafe.Size = new Size(74, 20);
		this.iecSafe.TabIndex = 13;
		this.label24.Location = new Point(228, 97);
		this.label24.Name = "label24";
		this.label24.Size = new Size(148, 13);
		this.label24.TabIndex = 14;
		this.label24.Text = "Safe:";
		this.label24.TextAlign = ContentAlignment.TopRight;
		this.iecUndetectedDangerous.Location = new Point(149, 60);
		this.iecUndetectedDangerous.Name = "iecUndetectedDangerous";
		this.iecUndetectedDangerous.ReadOnly = true;
		this.iecUndetectedDangerous.Size = new Size(74, 20);
		this.iecUndetectedDangerous.TabIndex = 11;
		this.label23.Location = new Point(7, 63);
		this.label23.Name = "label23";
		this.label23.Size = new Size(140, 13);
		this.label23.TabIndex = 12;
		this.label23.Text = "Undetected dangerous:";
		this.label23.TextAlign = ContentAlignment.TopRight;
		this.iecDetectedDangerous.Location = new Point(149, 34);
		this.iecDetectedDangerous.Name = "iecDetectedDangerous";
		this.iecDetectedDangerous.ReadOnly = true;
		this.iecDetectedDangerous.Size = new Size(74, 20);
		this.iecDetectedDangerous.TabIndex = 9;
		this.label22.Location = new Point(7, 37);
		this.label22.Name = "label22";
		this.label22.Size = new Size(140, 13);
		this.label22.TabIndex = 10;
		this.label22.Text = "Detected dangerous:";
		this.label22.TextAlign = ContentAlignment.TopRight;
		this.iecDangerous.Location = new Point(149, 94);
		this.iecDangerous.Name = "iecDangerous";
		this.iecDangerous.ReadOnly = true;
		this.iecDangerous.Size = new Size(74, 20);
		this.iecDangerous.TabIndex = 7;
		this.label21.Location = new Point(7, 97);
		this.label21.Name = "label21";
		this.label21.Size = new Size(140, 13);
		this.label21.TabIndex = 8;
		this.label21.Text = "Dangerous:";
		this.label21.TextAlign = ContentAlignment.TopRight;
		this.iso26262Tab.Controls.Add(this.isoRatesGroupBox);
		this.iso26262Tab.Controls.Add(this.label18);
		this.iso26262Tab.Controls.Add(this.isoLatentFMetric);
		this.iso26262Tab.Controls.Add(this.label19);
		this.iso26262Tab.Controls.Add(this.isoSPFMetric);
		this.iso26262Tab.Location = new Point(4, 22);
		this.iso26262Tab.Name = "iso26262Tab";
		this.iso26262Tab.Size = new Size(533, 309);
		this.iso26262Tab.TabIndex = 5;
		this.iso26262Tab.Text = "ISO 26262";
		this.iso26262Tab.UseVisualStyleBackColor = true;
		this.isoRatesGroupBox.Controls.Add(this.isoRateS);
		this.isoRatesGroupBox.Controls.Add(this.isoRateNSR);
		this.isoRatesGroupBox.Controls.Add(this.label4);
		this.isoRatesGroupBox.Controls.Add(this.label8);
		this.isoRatesGroupBox.Controls.Add(this.isoRateRF);
		this.isoRatesGroupBox.Controls.Add(this.label10);
		this.isoRatesGroupBox.Controls.Add(this.isoRateSPF);
		this.isoRatesGroupBox.Controls.Add(this.isoRateMPFD);
		this.isoRatesGroupBox.Controls.Add(this.label11);
		this.isoRatesGroupBox.Controls.Add(this.label12);
		this.isoRatesGroupBox.Controls.Add(this.label13);
		this.isoRatesGroupBox.Controls.Add(this.isoRateMPFP);
		this.isoRatesGroupBox.Controls.Add(this.isoRateMPFL);
		this.isoRatesGroupBox.Controls.Add(this.label17);
		this.isoRatesGroupBox.Location = new Point(63, 58);
		this.isoRatesGroupBox.Name = "isoRatesGroupBox";
		this.isoRatesGroupBox.Size = new Size(407, 114);
		this.isoRatesGroupBox.TabIndex = 28;
		this.isoRatesGroupBox.TabStop = false;
		this.isoRatesGroupBox.Text = "Failure rates";
		this.isoRateS.Location = new Point(59, 54);
		this.isoRateS.Name = "isoRateS";
		this.isoRateS.ReadOnly = true;
		this.isoRateS.Size = new Size(58, 20);
		this.isoRateS.TabIndex = 7;
		this.isoRateNSR.Location = new Point(60, 26);
		this.isoRateNSR.Name = "isoRateNSR";
		this.isoRateNSR.ReadOnly = true;
		this.isoRateNSR.Size = new Size(58, 20);
		this.isoRateNSR.TabIndex = 5;
		this.label4.Location = new Point(9, 29);
		this.label4.Name = "label4";
		this.label4.Size = new Size(49, 13);
		this.label4.TabIndex = 6;
		this.label4.Text = "NSR:";
		this.label4.TextAlign = ContentAlignment.TopRight;
		this.label8.Location = new Point(12, 57);
		this.label8.Name = "label8";
		this.label8.Size = new Size(45, 13);
		this.label8.TabIndex = 8;
		this.label8.Text = "S:";
		this.label8.TextAlign = ContentAlignment.TopRight;
		this.isoRateRF.Location = new Point(182, 52);
		this.isoRateRF.Name = "isoRateRF";
		this.isoRateRF.ReadOnly = true;
		this.isoRateRF.Size = new Size(58, 20);
		this.isoRateRF.TabIndex = 11;
		this.label10.Location = new Point(255, 29);
		this.label10.Name = "label10";
		this.label10.Size = new Size(55, 13);
		this.label10.TabIndex = 18;
		this.label10.Text = "MPFD:";
		this.label10.TextAlign = ContentAlignment.TopRight;
		this.isoRateSPF.Location = new Point(182, 26);
		this.isoRateSPF.Name = "isoRateSPF";
		this.isoRateSPF.ReadOnly = true;
		this.isoRateSPF.Size = new Size(58, 20);
		this.isoRateSPF.TabIndex = 9;
		this.isoRateMPFD.Location = new Point(312, 26);
		this.isoRateMPFD.Name = "isoRateMPFD";
		this.isoRateMPFD.ReadOnly = true;
		this.isoRateMPFD.Size = new Size(58, 20);
		this.isoRateMPFD.TabIndex = 17;
		this.label11.Location = new Point(125, 29);
		this.label11.Name = "label11";
		this.label11.Size = new Size(55, 13);
		this.label11.TabIndex = 10;
		this.label11.Text = "SPF:";
		this.label11.TextAlign = ContentAlignment.TopRight;
		this.label12.Location = new Point(249, 55);
		this.label12.Name = "label12";
		this.label12.Size = new Size(61, 13);
		this.label12.TabIndex = 16;
		this.label12.Text = "MPFP:";
		this.label12.TextAlign = ContentAlignment.TopRight;
		this.label13.Location = new Point(125, 55);
		this.label13.Name = "label13";
		this.label13.Size = new Size(55, 13);
		this.label13.TabIndex = 12;
		this.label13.Text = "RF:";
		this.label13.TextAlign = ContentAlignment.TopRight;
		this.isoRateMPFP.Location = new Point(312, 52);
		this.isoRateMPFP.Name = "isoRateMPFP";
		this.isoRateMPFP.ReadOnly = true;
		this.isoRateMPFP.Size = new Size(58, 20);
		this.isoRateMPFP.TabIndex = 15;
		this.isoRateMPFL.Location = new Point(312, 78);
		this.isoRateMPFL.Name = "isoRateMPFL";
		this.isoRateMPFL.ReadOnly = true;
		this.isoRateMPFL.Size = new Size(58, 20);
		this.isoRateMPFL.TabIndex = 13;
		this.label17.Location = new Point(246, 81);
		this.label17.Name = "label17";
		this.label17.Size = new Size(64, 13);
		this.label17.TabIndex = 14;
		this.label17.Text = "MPFL:";
		this.label17.TextAlign = ContentAlignment.TopRight;
		this.label18.Location = new Point(124, 216);
		this.label18.Name = "label18";
		this.label18.Size = new Size(119, 13);
		this.label18.TabIndex = 27;
		this.label18.Text = "Latent fault metric:";
		this.label18.TextAlign = ContentAlignment.TopRight;
		this.isoLatentFMetric.Location = new Point(245, 213);
		this.isoLatentFMetric.Name = "isoLatentFMetric";
		this.isoLatentFMetric.ReadOnly = true;
		this.isoLatentFMetric.Size = new Size(58, 20);
		this.isoLatentFMetric.TabIndex = 26;
		this.label19.Location = new Point(125, 188);
		this.label19.Name = "label19";
		this.label19.Size = new Size(119, 13);
		this.label19.TabIndex = 25;
		this.label19.Text = "Single point fault metric:";
		this.label19.TextAlign = ContentAlignment.TopRight;
		this.isoSPFMetric.Location = new Point(246, 185);
		this.isoSPFMetric.Name = "isoSPFMetric";
		this.isoSPFMetric.ReadOnly = true;
		this.isoSPFMetric.Size = new Size(58, 20);
		this.isoSPFMetric.TabIndex = 24;
		this.isolationTab.Controls.Add(this.isolationGroupBox);
		this.isolationTab.Location = new Point(4, 22);
		this.isolationTab.Name = "isolationTab";
		this.isolationTab.Size = new Size(533, 309);
		this.isolationTab.TabIndex = 8;
		this.isolationTab.Text = "Isolation";
		this.isolationTab.UseVisualStyleBackColor = true;
		this.isolationGroupBox.Controls.Add(this.isolationSafeGroupBox);
		this.isolationGroupBox.Controls.Add(this.isolationDangerousGroupBox);
		this.isolationGroupBox.Location = new Point(42, 19);
		this.isolationGroupBox.Name = "isolationGroupBox";
		this.isolationGroupBox.Size = new Size(449, 270);
		this.isolationGroupBox.TabIndex = 1;
		this.isolationGroupBox.TabStop = false;
		this.isolationGroupBox.Text = "Detected failure isolation parameters";
		this.isolationSafeGroupBox.Controls.Add(this.isolationSafe3);
		this.isolationSafeGroupBox.Controls.Add(this.isolationSafeLabel3);
		this.isolationSafeGroupBox.Controls.Add(this.isolationSafe2);
		this.isolationSafeGroupBox.Controls.Add(this.isolationSafeLabel2);
		this.isolationSafeGroupBox.Controls.Add(this.isolationSafe1);
		this.isolationSafeGroupBox.Controls.Add(this.isolationSafeLabel1);
		this.isolationSafeGroupBox.Location = new Point(28, 144);
		this.isolationSafeGroupBox.Name = "isolationSafeGroupBox";
		this.isolationSafeGroupBox.Size = new Size(389, 110);
		this.isolationSafeGroupBox.TabIndex = 1;
		this.isolationSafeGroupBox.TabStop = false;
		this.isolationSafeGroupBox.Text = "Safe failures";
		this.isolationSafe3.Location = new Point(268, 79);
		this.isolationSafe3.Name = "isolationSafe3";
		this.isolationSafe3.ReadOnly = true;
		this.isolationSafe3.Size = new Size(58, 20);
		this.isolationSafe3.TabIndex = 2;
		this.isolationSafeLabel3.Location = new Point(19, 82);
		this.isolationSafeLabel3.Name = "isolationSafeLabel3";
		this.isolationSafeLabel3.Size = new Size(247, 13);
		this.isolationSafeLabel3.TabIndex = 4;
		this.isolationSafeLabel3.Text = "Isolation to 3 or more replaceable units (%):";
		this.isolationSafeLabel3.TextAlign = ContentAlignment.TopRight;
		this.isolationSafe2.Location = new Point(268, 53);
		this.isolationSafe2.Name = "isolationSafe2";
		this.isolationSafe2.ReadOnly = true;
		this.isolationSafe2.Size = new Size(58, 20);
		this.isolationSafe2.TabIndex = 1;
		this.isolationSafeLabel2.Location = new Point(19, 56);
		this.isolationSafeLabel2.Name = "isolationSafeLabel2";
		this.isolationSafeLabel2.Size = new Size(247, 13);
		this.isolationSafeLabel2.TabIndex = 2;
		this.isolationSafeLabel2.Text = "Isolation to 2 replaceable units (%):";
		this.isolationSafeLabel2.TextAlign = ContentAlignment.TopRight;
		this.isolationSafe1.Location = new Point(268, 27);
		this.isolationSafe1.Name = "isolationSafe1";
		this.isolationSafe1.ReadOnly = true;
		this.isolationSafe1.Size = new Size(58, 20);
		this.isolationSafe1.TabIndex = 0;
		this.isolationSafeLabel1.Location = new Point(19, 30);
		this.isolationSafeLabel1.Name = "isolationSafeLabel1";
		this.isolationSafeLabel1.Size = new Size(247, 13);
		this.isolationSafeLabel1.TabIndex = 0;
		this.isolationSafeLabel1.Text = "Isolation to 1 replaceable unit (%):";
		this.isolationSafeLabel1.TextAlign = ContentAlignment.TopRight;
		this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerous3);
		this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerousLabel3);
		this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerous2);
		this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerousLabel2);
		this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerous1);
		this.isolationDangerousGroupBox.Controls.Add(this.isolationDangerousLabel1);
		this.isolationDangerousGroupBox.Location = new Point(28, 30);
		this.isolationDangerousGroupBox.Name = "isolationDangerousGroupBox";
		this.isolationDangerousGroupBox.Size = new Size(389, 110);
		this.isolationDangerousGroupBox.TabIndex = 0;
		this.isolationDangerousGroupBox.TabStop = false;
		this.isolationDangerousGroupBox.Text = "Dangerous failures";
		this.isolationDangerous3.Location = new Point(268, 79);
		this.isolationDangerous3.Name = "isolationDangerous3";
		this.isolationDangerous3.ReadOnly = true;
		this.isolationDangerous3.Size = new Size(58, 20);
		this.isolationDangerous3.TabIndex = 2;
		this.isolationDangerousLabel3.Location = new Point(19, 82);
		this.isolationDangerousLabel3.Name = "isolationDangerousLabel3";
		this.isolationDangerousLabel3.Size = new Size(247, 13);
		this.isolationDangerousLabel3.TabIndex = 4;
		this.isolationDangerousLabel3.Text = "Isolation to 3 or more replaceable units (%):";
		this.isolationDangerousLabel3.TextAlign = ContentAlignment.TopRight;
		this.isolationDangerous2.Location = new Point(268, 53);
		this.isolationDangerous2.Name = "isolationDangerous2";
		this.isolationDangerous2.ReadOnly = true;
		this.isolationDangerous2.Size = new Size(58, 20);
		this.isolationDangerous2.TabIndex = 1;
		this.isolationDangerousLabel2.Location = new Point(19, 56);
		this.isolationDangerousLabel2.Name = "isolationDangerousLabel2";
		this.isolationDangerousLabel2.Size = new Size(247, 13);
		this.isolationDangerousLabel2.TabIndex = 2;
		this.isolationDangerousLabel2.Text = "Isolation to 2 replaceable units (%):";
		this.isolationDangerousLabel2.TextAlign = ContentAlignment.TopRight;
		this.isolationDangerous1.Location = new Point(268, 27);
		this.isolationDangerous1.Name = "isolationDangerous1";
		this.isolationDangerous1.ReadOnly = true;
		this.isolationDangerous1.Size = new Size(58, 20);
		this.isolationDangerous1.TabIndex = 0;
		this.isolationDangerousLabel1.Location = new Point(19, 30);
		this.isolationDangerousLabel1.Name = "isolationDangerousLabel1";
		this.isolationDangerousLabel1.Size = new Size(247, 13);
		this.isolationDangerousLabel1.TabIndex = 0;
		this.isolationDangerousLabel1.Text = "Isolation to 1 replaceable unit (%):";
		this.isolationDangerousLabel1.TextAlign = ContentAlignment.TopRight;
		this.cancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancel.DialogResult = DialogResult.Cancel;
		this.cancel.Location = new Point(472, 353);
		this.cancel.Name = "cancel";
		this.cancel.Size = new Size(75, 23);
		this.cancel.TabIndex = 3;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.ok.Location = new Point(391, 353);
		this.ok.Name = "ok";
		this.ok.Size = new Size(75, 23);
		this.ok.TabIndex = 2;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new EventHandler(this.ok_Click);
		this.dataLinkLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.dataLinkLabel.AutoSize = true;
		this.dataLinkLabel.Location = new Point(120, 359);
		this.dataLinkLabel.Name = "dataLinkLabel";
		this.dataLinkLabel.Size = new Size(80, 13);
		this.dataLinkLabel.TabIndex = 25;
		this.dataLinkLabel.Text = "Data link status";
		this.button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.button1.Location = new Point(14, 353);
		this.button1.Name = "button1";
		this.button1.Size = new Size(102, 23);
		this.button1.TabIndex = 1;
		this.button1.Text = "Data Link...";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new EventHandler(this.button1_Click);
		this.button5.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.button5.Location = new Point(285, 353);
		this.button5.Name = "button5";
		this.button5.Size = new Size(100, 23);
		this.button5.TabIndex = 26;
		this.button5.Text = "Save Phrase";
		this.button5.UseVisualStyleBackColor = true;
		this.button5.Click += new EventHandler(this.button5_Click);
		this.toolTip.ShowAlways = true;
		this.rateUnit.AutoSize = true;
		this.rateUnit.Location = new Point(279, 135);
		this.rateUnit.Name = "rateUnit";
		this.rateUnit.Size = new Size(26, 13);
		this.rateUnit.TabIndex = 80;
		this.rateUnit.Text = "Unit";
		this.functionRateUnit.AutoSize = true;
		this.functionRateUnit.Location = new Point(275, 270);
		this.functionRateUnit.Name = "functionRateUnit";
		this.functionRateUnit.Size = new Size(26, 13);
		this.functionRateUnit.TabIndex = 91;
		this.functionRateUnit.Text = "Unit";
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(563, 384);
		base.Controls.Add(this.button5);
		base.Controls.Add(this.dataLinkLabel);
		base.Controls.Add(this.button1);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.Controls.Add(this.tabControl);
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FMBlockForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Block Properties";
		base.HelpButtonClicked += new CancelEventHandler(this.FMBlockForm_HelpButtonClicked);
		base.Load += new EventHandler(this.FMBlockForm_Load);
		base.HelpRequested += new HelpEventHandler(this.FMBlockForm_HelpRequested);
		this.tabControl.ResumeLayout(false);
		this.generalBTab.ResumeLayout(false);
		this.generalBTab.PerformLayout();
		this.generalFTab.ResumeLayout(false);
		this.generalFTab.PerformLayout();
		this.textFieldsTab.ResumeLayout(false);
		this.textTabControl.ResumeLayout(false);
		this.functionLinksTab.ResumeLayout(false);
		this.functionLinksTab.PerformLayout();
		this.hyperlinkTab.ResumeLayout(false);
		this.hyperlinkTab.PerformLayout();
		this.subProjectTab.ResumeLayout(false);
		this.subProjectTab.PerformLayout();
		this.iec61508Tab.ResumeLayout(false);
		this.iec61508Tab.PerformLayout();
		this.iecRatesGroupBox.ResumeLayout(false);
		this.iecRatesGroupBox.PerformLayout();
		((ISupportInitialize)this.pictureBox2).EndInit();
		((ISupportInitialize)this.pictureBox1).EndInit();
		this.iso26262Tab.ResumeLayout(false);
		this.iso26262Tab.PerformLayout();
		this.isoRatesGroupBox.ResumeLayout(false);
		this.isoRatesGroupBox.PerformLayout();
		this.isolationTab.ResumeLayout(false);
		this.isolationGroupBox.ResumeLayout(false);
		this.isolationSafeGroupBox.ResumeLayout(false);
		this.isolationSafeGroupBox.PerformLayout();
		this.isolationDangerousGroupBox.ResumeLayout(false);
		this.isolationDangerousGroupBox.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// Which box Save Phrase reads and which section the new phrase is filed under.
	/// </summary>
	private enum PhraseTarget
	{
		/// <summary>
		/// The default value of phraseTarget, so Save Phrase asks the user to click a box first.
		/// </summary>
		None,
		Description,
		Function,
		/// <summary>
		/// The function box on the locked-block tab. It is filed under the same section as
		/// Function.
		/// </summary>
		FunctionFunction,
		/// <summary>
		/// One of the dynamic rows, identified by selectedTextFieldIndex.
		/// </summary>
		TextField
	}
}
