/*
 * Lets the user pick which tables and columns of a fault tree model are spell-checked, set checker
 * options and a user dictionary, save those choices as a template file, and step through the
 * chosen field values word by word. UpdateControls is the one refresh routine, keyed by section
 * numbers: -1 does engine and template setup at load, 0 refreshes every area, and other numbers
 * refresh one area. The check position lives in tablePos, columnPos, objectPos, valuePos,
 * wordStart and wordLength, and ContinueCheck drives CheckCurrentField and MoveToNextField until a
 * word is flagged or every field is visited. Edits to lists, options or dictionary set
 * Template.changeMade, which New, Open and closing use to offer a save.
 */
using System;
using System.Windows.Forms;
using Calbezo.Reporting;
using ReliabilityWorkbench;
using Sentry;

internal class SpellingForm : Form
{
	/// <summary>
	/// Passed to SpellingCheckerEngine.SetKey as the first engine call of the load-time setup.
	/// </summary>
	private const System.Int32 SpellingEngineKey = 0;

	/// <summary>
	/// The template being edited; Open, New and the load-time setup replace the whole object rather
	/// than changing it in place.
	/// </summary>
	public SpellingTemplate Template;

	/// <summary>
	/// Name of the table whose columns the Columns tab lists; section 22 fills it with the first
	/// included table while it is empty.
	/// </summary>
	private string currentTableId;

	/// <summary>
	/// Path of the current template; empty means it has never been saved, so Save falls through to
	/// the Save As dialog.
	/// </summary>
	private string templateFileName;

	private TabPage tablesPage;

	private TabPage columnsPage;

	/// <summary>
	/// Check position: index into Template's tables, into that table's chosen columns, into the
	/// model's objects of the table's kind, and into that object's values for the column.
	/// </summary>
	private System.Int32 tablePos;

	private System.Int32 columnPos;

	private System.Int32 objectPos;

	private System.Int32 valuePos;

	/// <summary>
	/// Character offset in the current field text where the engine resumes; CheckString moves it by
	/// ref, and Ignore adds wordLength to step past a flagged word.
	/// </summary>
	private System.Int32 wordStart;

	private System.Int32 wordLength;

	/// <summary>
	/// The flagged word; empty while nothing is flagged, which disables Ignore All and Add to
	/// Dictionary.
	/// </summary>
	private string problemWord;

	/// <summary>
	/// Text shown above the field; empty makes section 1 show the default "Field text:" caption.
	/// </summary>
	private string problemText;

	/// <summary>
	/// Set when the user types in the field or picks a suggestion, and enables the Change button.
	/// </summary>
	private bool textEdited;

	/// <summary>
	/// True after a check fills the suggestion list; typing clears it, so Change then writes the
	/// typed text without splicing in a suggestion.
	/// </summary>
	private bool suggestionsValid;

	/// <summary>
	/// Depth passed to Suggest, reset to the engine's minimum each time a word is flagged.
	/// </summary>
	private short suggestDepth;

	/// <summary>
	/// First .tlx file found at load; GetMainLexType reads its lexicon type so a newly created user
	/// dictionary matches it.
	/// </summary>
	private string mainLexFile;

	private FaultTreeModel model;

	/// <summary>
	/// Raised while UpdateControls writes to controls, so the TextChanged, SelectedIndexChanged and
	/// CheckedChanged handlers skip changes made by code.
	/// </summary>
	private bool updating;

	private System.ComponentModel.IContainer components;

	private Button button1;

	private Button button10;

	private Button button9;

	private Button button8;

	private TabControl tabControl;

	private TabPage tablesTab;

	private Button button13;

	private Button button14;

	private Button button12;

	private Button button11;

	private ListView spellingTableList2;

	private ColumnHeader includedTablesHeader;

	private ListView spellingTableList1;

	private ColumnHeader excludedTablesHeader;

	private TabPage columnsTab;

	private Button button15;

	private Button button16;

	private Button button17;

	private Button button18;

	private Label label8;

	private ListView spellingColumnList2;

	private ColumnHeader includedColumnsHeader;

	private ListView spellingColumnList1;

	private ColumnHeader excludedColumnsHeader;

	private ComboBox spellingTableCombo;

	private Button cancel;

	private TabPage checkTab;

	private Label currentColumn;

	private Label label1;

	private Label currentObject;

	private Label fileNameLabel;

	private Button changeButton;

	private ListBox suggestionsList;

	private Label label3;

	private Button addToDictionaryButton;

	private Button ignoreAllButton;

	private Button ignoreStartButton;

	private TextBox columnText;

	private Label problemLabel;

	private TabPage optionsTab;

	private TabPage userDictionaryTab;

	private CheckBox suggestSplitWords;

	private CheckBox phoneticSuggestions;

	private CheckBox reportDoubledWords;

	private CheckBox ignoreMixedCase;

	private CheckBox ignoreAllCapital;

	private CheckBox typographicalSuggestions;

	private CheckBox caseSensitive;

	private CheckBox ignoreDomainNames;

	private CheckBox ignoreWithNumbers;

	private CheckBox ignoreCapital;

	private ComboBox wordCombo;

	private Button deleteWordButton;

	private Button addWordButton;

	private Button fileNameBrowse;

	private TextBox userDictionaryFileName;

	private Label label4;

	private Label label2;

	/// <summary>
	/// Stores the model and the starting template and zeroes the check position; engine setup and
	/// the saved template are loaded later in the Load handler.
	/// </summary>
	public SpellingForm(FaultTreeModel model, SpellingTemplate template)
	{
		InitializeComponent();
		Service.SetFormLanguage(this, false);
		Template = template;
		currentTableId = "";
		templateFileName = "";
		tablesPage = tablesTab;
		columnsPage = columnsTab;
		tablePos = 0;
		columnPos = 0;
		objectPos = 0;
		valuePos = 0;
		this.model = model;
		problemText = "";
		problemWord = "";
	}

	/// <summary>
	/// Section -1 must come first: it sets up the engine and may swap in the saved template that
	/// section 0 then shows.
	/// </summary>
	private void SpellingForm_Load(object sender, EventArgs e)
	{
		UpdateControls(-1);
		UpdateControls(0);
	}

	/// <summary>
	/// Refreshes one area of the form, chosen by section, or all of them for 0; section -1 is
	/// separate setup and refreshes nothing. Callers list several sections when one change touches
	/// several areas.
	/// </summary>
	private void UpdateControls(System.Int32 section)
	{
		updating = true;
		if (section == -1)
		{
			try
			{
				// The key goes to the engine before any lexicon path or file is set.
				SpellingCheckerEngine.SetKey(SpellingEngineKey);
				// The dictionary folder is named after the UI culture, e.g. "en-GB" gives <common
				// data>\Dictionaries\en-GB, with the Default folder used when that one does not
				// exist.
				string text = Application.CurrentCulture.Name;
				string text2 = StartupSettings.GetCommonDataFolder() + "\\Dictionaries\\" + text;
				if (!System.IO.Directory.Exists(text2))
				{
					text2 = StartupSettings.GetCommonDataFolder() + "\\Dictionaries\\Default";
				}
				if (System.IO.Directory.Exists(text2))
				{
					SpellingCheckerEngine.SetMainLexPath(text2);
					// Only the first .tlx and first .clx in the folder are used, joined with a
					// comma, e.g. "main.tlx,main.clx"; when neither exists an empty list is
					// passed.
					string[] files = System.IO.Directory.GetFiles(text2, "*.tlx");
					string[] files2 = System.IO.Directory.GetFiles(text2, "*.clx");
					string text3 = "";
					if (files.Length > 0)
					{
						text3 = files[0];
						mainLexFile = files[0];
					}
					if (files2.Length > 0)
					{
						if (text3.Length > 0)
						{
							text3 += ",";
						}
						text3 += files2[0];
					}
					SpellingCheckerEngine.SetMainLexFiles(text3);
				}
				else
				{
					// Without a dictionary folder the engine is left without main lexicons, but
					// template loading below still runs.
					MessageHelper.ShowMessage(Translator.Translate("Could not locate dictionary folder"), Translator.Translate("Spelling Checker Error"));
				}
			}
			catch (System.Exception ex)
			{
				// Engine failures are shown and swallowed; the template setup after this try block
				// runs either way.
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Spelling Checker Error"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// Reopens the template used last time; if it can no longer be read, the remembered
			// name is cleared and the template falls back to every table and column.
			templateFileName = StartupSettings.Settings.lastSpellingTemplateName;
			if (templateFileName.Length > 0)
			{
				SpellingTemplate spellingTemplate = SpellingTemplate.Read(templateFileName);
				if (spellingTemplate != null)
				{
					Template = spellingTemplate;
					// The status line is set only for the length of RemoveInvalidTablesAndColumns
					// and cleared after it.
					StatusDisplay.SetStatus(Translator.Translate("Checking for invalid tables and columns"));
					Template.RemoveInvalidTablesAndColumns();
					StatusDisplay.SetStatus("");
				}
				else
				{
					templateFileName = "";
					StartupSettings.Settings.lastSpellingTemplateName = "";
					Template.SetAllTablesAndColumns();
				}
			}
			else
			{
				Template.SetAllTablesAndColumns();
			}
			// Pushes the template's flags and user dictionary into the engine, so they take effect
			// before the first check.
			ApplyEngineOptions();
		}
		if (section == 0 || section == 1)
		{
			if (problemText.Length > 0)
			{
				problemLabel.Text = problemText;
			}
			else
			{
				problemLabel.Text = Translator.Translate("Field text") + ":";
			}
			// Assigned while updating is true, so columnText_TextChanged does not mark the text as
			// edited.
			columnText.Text = GetCurrentFieldText();
			// Highlights the flagged word using wordStart and wordLength; exceptions from focusing
			// or selecting are swallowed so a refresh is never stopped by them.
			try
			{
				columnText.Focus();
				columnText.Select(wordStart, wordLength);
				columnText.ScrollToCaret();
			}
			catch (System.Exception)
			{
			}
		}
		if (section == 0 || section == 6)
		{
			userDictionaryFileName.Text = Template.userDictionaryFileName;
		}
		if (section == 0 || section == 7)
		{
			// Lists the words of the selected user lexicon; ParseLexWord drops entries whose flag
			// after the tab is not "i", and with no selected lexicon the list stays empty.
			wordCombo.BeginUpdate();
			wordCombo.Text = "";
			wordCombo.Items.Clear();
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			SpellingCheckerEngine.GetSelUserLexFile(ref stringBuilder);
			if (stringBuilder.Length > 0)
			{
				short lexId = SpellingCheckerEngine.GetLexId(stringBuilder.ToString());
				string[] array = new string[0];
				SpellingCheckerEngine.GetLex(SpellingCheckerEngine.GetSid(), lexId, out array);
				for (System.Int32 i = 0; i < array.Length; i++)
				{
					string text4 = ParseLexWord(array[i]);
					if (text4.Length > 0)
					{
						wordCombo.Items.Add(text4);
					}
				}
			}
			wordCombo.EndUpdate();
		}
		if (section == 0 || section == 8)
		{
			// Copies the template flags to the checkboxes; updating stops
			// ignoreCapital_CheckedChanged from writing them back and marking the template
			// changed.
			ignoreCapital.Checked = Template.ignoreCapitalizedWords;
			ignoreAllCapital.Checked = Template.ignoreAllCapsWords;
			ignoreWithNumbers.Checked = Template.ignoreWordsWithNumbers;
			ignoreMixedCase.Checked = Template.ignoreWordsWithMixedCase;
			ignoreDomainNames.Checked = Template.ignoreDomainNames;
			reportDoubledWords.Checked = Template.reportDoubledWords;
			caseSensitive.Checked = Template.caseSensitive;
			phoneticSuggestions.Checked = Template.phoneticSuggestions;
			typographicalSuggestions.Checked = Template.typographicalSuggestions;
			suggestSplitWords.Checked = Template.suggestSplitWords;
		}
		if (section == 0 || section == 9)
		{
			if (suggestionsValid)
			{
				suggestionsList.Enabled = true;
			}
			else
			{
				suggestionsList.Enabled = false;
			}
		}
		if (section == 0 || section == 10)
		{
			// The button reads "Start" while the position is at the very beginning, which is also
			// where ResetPosition leaves it after a check completes.
			if (tablePos == 0 && columnPos == 0 && objectPos == 0 && valuePos == 0 && wordStart == 0)
			{
				ignoreStartButton.Text = Translator.Translate("Start");
			}
			else
			{
				ignoreStartButton.Text = Translator.Translate("Ignore");
			}
			changeButton.Enabled = textEdited;
			if (problemWord.Length > 0)
			{
				ignoreAllButton.Enabled = true;
			}
			else
			{
				ignoreAllButton.Enabled = false;
			}
			if (problemWord.Length > 0)
			{
				addToDictionaryButton.Enabled = true;
			}
			else
			{
				addToDictionaryButton.Enabled = false;
			}
		}
		if (section == 0 || section == 11)
		{
			// Shows "table caption-column caption" only when both captions are found, plus the
			// label and text of the current object.
			if (GetCurrentTableCaption().Length > 0 && GetCurrentColumnCaption().Length > 0)
			{
				currentColumn.Text = GetCurrentTableCaption() + "-" + GetCurrentColumnCaption();
			}
			else
			{
				currentColumn.Text = "";
			}
			currentObject.Text = GetCurrentObjectName();
		}
		if (section == 0 || section == 12)
		{
			// Title becomes "Spelling" or "Spelling - <template path>".
			Text = Translator.Translate("Spelling");
			if (templateFileName.Length > 0)
			{
				Text = Text + " - " + templateFileName;
			}
		}
		if (section == 0 || section == 18)
		{
			// Excluded tables: the selected row index is kept (MultiSelect is off, so at most one)
			// and reselected after the rebuild if the list is still that long, which restores the
			// row position, not the same table.
			spellingTableList1.BeginUpdate();
			System.Int32 image = -1;
			for (System.Int32 j = 0; j < spellingTableList1.Items.Count; j++)
			{
				if (spellingTableList1.Items[j].Selected)
				{
					image = j;
				}
			}
			spellingTableList1.Items.Clear();
			// Table kinds are enumerated by casting 0..count-1 to TableKind; a table is listed
			// when IsSpellCheckable and not yet in the template, and the item's Tag keeps its
			// name.
			for (System.Int32 tableIndex = ProjectDataManager.GetTableCount(), k = 0; k < tableIndex; k++)
			{
				TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)k);
				if (table.IsSpellCheckable && Template.GetSpellingTableIndex(table.Name) == -1)
				{
					ListViewItem listViewItem = spellingTableList1.Items.Add(table.Name);
					listViewItem.ImageIndex = 0;
					TextRange range = new TextRange(table.Name, k, 0);
					listViewItem.Tag = range;
				}
			}
			if (image != -1 && spellingTableList1.Items.Count > image)
			{
				spellingTableList1.Items[image].Selected = true;
				spellingTableList1.EnsureVisible(image);
			}
			spellingTableList1.EndUpdate();
		}
		if (section == 0 || section == 19)
		{
			// Included tables in template order; the Tag's index is the table's position in the
			// template.
			spellingTableList2.BeginUpdate();
			System.Int32 image = -1;
			for (System.Int32 j = 0; j < spellingTableList2.Items.Count; j++)
			{
				if (spellingTableList2.Items[j].Selected)
				{
					image = j;
				}
			}
			spellingTableList2.Items.Clear();
			for (System.Int32 l = 0; l < Template.NoSpellingTables(); l++)
			{
				SpellingTable spellingTable = Template.GetSpellingTable(l);
				ListViewItem listViewItem = spellingTableList2.Items.Add(spellingTable.tableID);
				listViewItem.ImageIndex = 0;
				TextRange range = new TextRange(spellingTable.tableID, l, 0);
				listViewItem.Tag = range;
			}
			if (image != -1 && spellingTableList2.Items.Count > image)
			{
				spellingTableList2.Items[image].Selected = true;
				spellingTableList2.EnsureVisible(image);
			}
			spellingTableList2.EndUpdate();
		}
		if (section == 0 || section == 20)
		{
			// Excluded columns of the current table: columns with IncludeTimeline set that the
			// template does not yet list.
			spellingColumnList1.BeginUpdate();
			System.Int32 image = -1;
			for (System.Int32 j = 0; j < spellingColumnList1.Items.Count; j++)
			{
				if (spellingColumnList1.Items[j].Selected)
				{
					image = j;
				}
			}
			spellingColumnList1.Items.Clear();
			SpellingTable spellingTable2 = null;
			System.Int32 spellingTableIndex = Template.GetSpellingTableIndex(currentTableId);
			if (spellingTableIndex != -1)
			{
				spellingTable2 = Template.GetSpellingTable(spellingTableIndex);
			}
			if (spellingTable2 != null)
			{
				TableDefinition table = ProjectDataManager.FindTableByName(spellingTable2.tableID);
				if (table != null)
				{
					for (System.Int32 m = 0; m < table.ColumnCount; m++)
					{
						AnalysisOptions column = table.GetColumn(m);
						if (column.IncludeTimeline && spellingTable2.GetSpellingColumnIndex(column.Name) == -1)
						{
							string text = column.Name;
							// A leading space makes EnableRepair columns sort first in this
							// ascending list; the Tag keeps the plain name for adding.
							if (column.EnableRepair)
							{
								text = " " + column.Name;
							}
							ListViewItem listViewItem = spellingColumnList1.Items.Add(text);
							ColumnTypeData columnTypeData = new ColumnTypeData();
							columnTypeData.dataType = column.DataType;
							columnTypeData.isDate = column.ApplyDefaults;
							System.Int32 num = GetColumnImageIndex(columnTypeData);
							// Image choice: EnableRepair gives 1, else RecalculateOnOpen gives 12,
							// else the data type image from GetColumnImageIndex.
							if (column.EnableRepair)
							{
								listViewItem.ImageIndex = 1;
							}
							else if (column.RecalculateOnOpen)
							{
								listViewItem.ImageIndex = 12;
							}
							else
							{
								listViewItem.ImageIndex = num;
							}
							TextRange range = new TextRange(column.Name, m, 0);
							listViewItem.Tag = range;
						}
					}
				}
			}
			if (image != -1 && spellingColumnList1.Items.Count > image)
			{
				spellingColumnList1.Items[image].Selected = true;
				spellingColumnList1.EnsureVisible(image);
			}
			spellingColumnList1.EndUpdate();
		}
		if (section == 0 || section == 21)
		{
			// Included columns of the current table, in template order, with the same image rules
			// as the excluded list.
			spellingColumnList2.BeginUpdate();
			System.Int32 image2 = -1;
			for (System.Int32 j = 0; j < spellingColumnList2.Items.Count; j++)
			{
				if (spellingColumnList2.Items[j].Selected)
				{
					image2 = j;
				}
			}
			spellingColumnList2.Items.Clear();
			SpellingTable spellingTable3 = null;
			System.Int32 spellingTableIndex2 = Template.GetSpellingTableIndex(currentTableId);
			if (spellingTableIndex2 != -1)
			{
				spellingTable3 = Template.GetSpellingTable(spellingTableIndex2);
			}
			if (spellingTable3 != null)
			{
				TableDefinition table = ProjectDataManager.FindTableByName(spellingTable3.tableID);
				for (System.Int32 n = 0; n < spellingTable3.NoSpellingColumns(); n++)
				{
					SpellingColumn spellingColumn = spellingTable3.GetSpellingColumn(n);
					AnalysisOptions column = table.FindColumn(spellingColumn.columnID);
					ListViewItem listViewItem = spellingColumnList2.Items.Add(spellingColumn.columnID);
					ColumnTypeData columnTypeData2 = new ColumnTypeData();
					columnTypeData2.dataType = column.DataType;
					columnTypeData2.isDate = column.ApplyDefaults;
					System.Int32 num2 = GetColumnImageIndex(columnTypeData2);
					if (column.EnableRepair)
					{
						listViewItem.ImageIndex = 1;
					}
					else if (column.RecalculateOnOpen)
					{
						listViewItem.ImageIndex = 12;
					}
					else
					{
						listViewItem.ImageIndex = num2;
					}
					TextRange range = new TextRange(spellingColumn.columnID, n, 0);
					listViewItem.Tag = range;
				}
			}
			if (image2 != -1 && spellingColumnList2.Items.Count > image2)
			{
				spellingColumnList2.Items[image2].Selected = true;
				spellingColumnList2.EnsureVisible(image2);
			}
			spellingColumnList2.EndUpdate();
		}
		if (section == 0 || section == 22)
		{
			// Fills the table selector from the template and, while currentTableId is empty, takes
			// the first table as current.
			spellingTableCombo.BeginUpdate();
			spellingTableCombo.Items.Clear();
			for (System.Int32 o = 0; o < Template.NoSpellingTables(); o++)
			{
				SpellingTable spellingTable4 = Template.GetSpellingTable(o);
				spellingTableCombo.Items.Add(spellingTable4.tableID);
				if (currentTableId.Length == 0)
				{
					currentTableId = spellingTable4.tableID;
				}
			}
			System.Int32 selectedIndex = -1;
			if (currentTableId.Length > 0)
			{
				System.Int32 spellingTableIndex3 = Template.GetSpellingTableIndex(currentTableId);
				if (spellingTableIndex3 != -1)
				{
					Template.GetSpellingTable(spellingTableIndex3);
					// The combo is sorted, so the template index is not the combo index;
					// FindStringExact finds the matching row.
					selectedIndex = spellingTableCombo.FindStringExact(currentTableId);
				}
			}
			// When the index changes, this raises spellingTableCombo_SelectedIndexChanged, which
			// does not check updating and resets the check position itself.
			spellingTableCombo.SelectedIndex = selectedIndex;
			spellingTableCombo.EndUpdate();
		}
		updating = false;
	}

	/// <summary>
	/// Maps a column's data type to an image index: Real with isDate gives 2, other Real 3, Integer
	/// 4, Text 5, Boolean 10, any other type 7.
	/// </summary>
	private System.Int32 GetColumnImageIndex(ColumnTypeData columnType)
	{
		if (columnType.dataType == TableDefinition.ColumnDataType.Real && columnType.isDate)
		{
			return 2;
		}
		if (columnType.dataType == TableDefinition.ColumnDataType.Real && !columnType.isDate)
		{
			return 3;
		}
		if (columnType.dataType == TableDefinition.ColumnDataType.Integer)
		{
			return 4;
		}
		if (columnType.dataType == TableDefinition.ColumnDataType.Text)
		{
			return 5;
		}
		if (columnType.dataType == TableDefinition.ColumnDataType.Boolean)
		{
			return 10;
		}
		return 7;
	}

	/// <summary>
	/// Open: offers to save pending changes, then reads the chosen file; if Read returns null
	/// nothing else changes.
	/// </summary>
	private void button10_Click(object sender, EventArgs e)
	{
		if (Template.changeMade)
		{
			DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save the current spelling settings before opening a new template ?"), Translator.Translate("Save current changes"), MessageBoxButtons.YesNo);
			if (dialogResult == DialogResult.Yes)
			{
				SaveTemplate(false);
			}
		}
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedSpellingTemplateLocation;
		openFileDialog.Filter = "Spelling templates (*.rwb-splx)|*.rwb-splx|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			// The folder of the chosen file is remembered for the next open or save dialog.
			StartupSettings.CachedSpellingTemplateLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedSpellingTemplateLocation, openFileDialog.FileName);
			SpellingTemplate spellingTemplate = SpellingTemplate.Read(openFileDialog.FileName);
			if (spellingTemplate != null)
			{
				Template = spellingTemplate;
				StatusDisplay.SetStatus(Translator.Translate("Checking for invalid tables and columns"));
				Template.RemoveInvalidTablesAndColumns();
				StatusDisplay.SetStatus("");
				templateFileName = openFileDialog.FileName;
				StartupSettings.Settings.lastSpellingTemplateName = templateFileName;
				Template.changeMade = false;
				// Engine options are applied before the refresh so the option boxes and dictionary
				// words match the opened template.
				ApplyEngineOptions();
				ResetPosition();
				Refresh();
				UpdateControls(0);
			}
		}
	}

	/// <summary>
	/// Returns the check to its start and clears the flagged word; problemText and suggestionsValid
	/// are left as they are.
	/// </summary>
	private void ResetPosition()
	{
		tablePos = 0;
		columnPos = 0;
		objectPos = 0;
		valuePos = 0;
		wordStart = 0;
		textEdited = false;
		problemWord = "";
		wordLength = 0;
	}

	private void button8_Click(object sender, EventArgs e)
	{
		SaveTemplate(false);
	}

	private void button9_Click(object sender, EventArgs e)
	{
		SaveTemplate(true);
	}

	/// <summary>
	/// Writes straight to templateFileName unless it is empty or saveAs is set; changeMade is
	/// cleared only when Write returns true.
	/// </summary>
	private void SaveTemplate(bool saveAs)
	{
		if (templateFileName.Length != 0 && !saveAs)
		{
			if (SpellingTemplate.Write(templateFileName, Template))
			{
				Template.changeMade = false;
			}
			return;
		}
		SaveFileDialog saveFileDialog = new SaveFileDialog();
		saveFileDialog.InitialDirectory = StartupSettings.CachedSpellingTemplateLocation;
		saveFileDialog.Filter = "Spelling templates (*.rwb-splx)|*.rwb-splx|All files (*.*)|*.*";
		saveFileDialog.FilterIndex = 1;
		saveFileDialog.RestoreDirectory = true;
		saveFileDialog.OverwritePrompt = true;
		saveFileDialog.FileName = templateFileName;
		if (saveFileDialog.ShowDialog() == DialogResult.OK)
		{
			StartupSettings.CachedSpellingTemplateLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedSpellingTemplateLocation, saveFileDialog.FileName);
			// The new name is taken and remembered even if the write that follows fails.
			templateFileName = saveFileDialog.FileName;
			if (SpellingTemplate.Write(saveFileDialog.FileName, Template))
			{
				Template.changeMade = false;
			}
			StartupSettings.Settings.lastSpellingTemplateName = templateFileName;
			UpdateControls(12);
		}
	}

	/// <summary>
	/// Adds the selected excluded table to the template and restarts the check position.
	/// </summary>
	private void button11_Click(object sender, EventArgs e)
	{
		if (spellingTableList1.SelectedItems.Count == 1)
		{
			TextRange range = (TextRange)spellingTableList1.SelectedItems[0].Tag;
			Template.AddSpellingTable(range.Text);
			Template.changeMade = true;
			ResetPosition();
			UpdateControls(1);
			UpdateControls(10);
			UpdateControls(11);
			UpdateControls(18);
			UpdateControls(19);
			// Section 22 runs before 20 and 21 because it can set currentTableId, which the column
			// lists read.
			UpdateControls(22);
			UpdateControls(20);
			UpdateControls(21);
		}
	}

	/// <summary>
	/// Moves every excluded table into the template; with none listed the template is unchanged but
	/// the refresh still runs.
	/// </summary>
	private void button12_Click(object sender, EventArgs e)
	{
		for (System.Int32 i = 0; i < spellingTableList1.Items.Count; i++)
		{
			TextRange range = (TextRange)spellingTableList1.Items[i].Tag;
			Template.AddSpellingTable(range.Text);
			Template.changeMade = true;
			ResetPosition();
		}
		UpdateControls(1);
		UpdateControls(10);
		UpdateControls(11);
		UpdateControls(18);
		UpdateControls(19);
		UpdateControls(22);
		UpdateControls(20);
		UpdateControls(21);
	}

	/// <summary>
	/// Removes the selected included table, if the template still has it, and restarts the check.
	/// </summary>
	private void button14_Click(object sender, EventArgs e)
	{
		if (spellingTableList2.SelectedItems.Count == 1)
		{
			TextRange range = (TextRange)spellingTableList2.SelectedItems[0].Tag;
			System.Int32 spellingTableIndex = Template.GetSpellingTableIndex(range.Text);
			if (spellingTableIndex != -1)
			{
				Template.RemoveSpellingTable(spellingTableIndex);
				Template.changeMade = true;
				ResetPosition();
				UpdateControls(1);
				UpdateControls(10);
				UpdateControls(11);
				UpdateControls(18);
				UpdateControls(19);
				UpdateControls(22);
				UpdateControls(20);
				UpdateControls(21);
			}
		}
	}

	/// <summary>
	/// Empties the template's table list; changeMade is set even when it was already empty.
	/// </summary>
	private void button13_Click(object sender, EventArgs e)
	{
		Template.ClearSpellingTables();
		Template.changeMade = true;
		ResetPosition();
		UpdateControls(1);
		UpdateControls(10);
		UpdateControls(11);
		UpdateControls(18);
		UpdateControls(19);
		UpdateControls(22);
		UpdateControls(20);
		UpdateControls(21);
	}

	/// <summary>
	/// Adds the selected excluded column to the current table; nothing happens when the current
	/// table is not in the template.
	/// </summary>
	private void button18_Click(object sender, EventArgs e)
	{
		if (spellingColumnList1.SelectedItems.Count == 1)
		{
			SpellingTable spellingTable = null;
			System.Int32 spellingTableIndex = Template.GetSpellingTableIndex(currentTableId);
			if (spellingTableIndex != -1)
			{
				spellingTable = Template.GetSpellingTable(spellingTableIndex);
			}
			if (spellingTable != null)
			{
				TextRange range = (TextRange)spellingColumnList1.SelectedItems[0].Tag;
				spellingTable.AddSpellingColumn(range.Text);
				Template.changeMade = true;
				ResetPosition();
				UpdateControls(1);
				UpdateControls(10);
				UpdateControls(11);
				UpdateControls(20);
				UpdateControls(21);
				// 41 matches no section, so this call only sets and clears updating.
				UpdateControls(41);
			}
		}
	}

	/// <summary>
	/// Adds every excluded column of the current table.
	/// </summary>
	private void button17_Click(object sender, EventArgs e)
	{
		SpellingTable spellingTable = null;
		System.Int32 spellingTableIndex = Template.GetSpellingTableIndex(currentTableId);
		if (spellingTableIndex != -1)
		{
			spellingTable = Template.GetSpellingTable(spellingTableIndex);
		}
		if (spellingTable != null)
		{
			for (System.Int32 i = 0; i < spellingColumnList1.Items.Count; i++)
			{
				TextRange range = (TextRange)spellingColumnList1.Items[i].Tag;
				spellingTable.AddSpellingColumn(range.Text);
				ResetPosition();
				Template.changeMade = true;
			}
			UpdateControls(1);
			UpdateControls(10);
			UpdateControls(11);
			UpdateControls(20);
			UpdateControls(21);
			UpdateControls(41);
		}
	}

	/// <summary>
	/// Removes the selected included column from the current table.
	/// </summary>
	private void button16_Click(object sender, EventArgs e)
	{
		SpellingTable spellingTable = null;
		System.Int32 spellingTableIndex = Template.GetSpellingTableIndex(currentTableId);
		if (spellingTableIndex != -1)
		{
			spellingTable = Template.GetSpellingTable(spellingTableIndex);
		}
		if (spellingTable != null && spellingColumnList2.SelectedItems.Count == 1)
		{
			TextRange range = (TextRange)spellingColumnList2.SelectedItems[0].Tag;
			System.Int32 spellingColumnIndex = spellingTable.GetSpellingColumnIndex(range.Text);
			if (spellingColumnIndex != -1)
			{
				spellingTable.RemoveSpellingColumn(spellingColumnIndex);
				Template.changeMade = true;
				ResetPosition();
				UpdateControls(1);
				UpdateControls(10);
				UpdateControls(11);
				UpdateControls(20);
				UpdateControls(21);
				UpdateControls(41);
			}
		}
	}

	/// <summary>
	/// Removes all columns from the current table, leaving the table itself in the template.
	/// </summary>
	private void button15_Click(object sender, EventArgs e)
	{
		SpellingTable spellingTable = null;
		System.Int32 spellingTableIndex = Template.GetSpellingTableIndex(currentTableId);
		if (spellingTableIndex != -1)
		{
			spellingTable = Template.GetSpellingTable(spellingTableIndex);
		}
		if (spellingTable != null)
		{
			spellingTable.ClearSpellingColumns();
			Template.changeMade = true;
			ResetPosition();
			UpdateControls(1);
			UpdateControls(10);
			UpdateControls(11);
			UpdateControls(20);
			UpdateControls(21);
			UpdateControls(41);
		}
	}

	/// <summary>
	/// Switches the Columns tab to the chosen table only when the template holds it; an empty
	/// selection is ignored.
	/// </summary>
	private void spellingTableCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		string tableId = "";
		if (spellingTableCombo.SelectedIndex >= 0)
		{
			tableId = (string)spellingTableCombo.Items[spellingTableCombo.SelectedIndex];
		}
		if (tableId.Length == 0)
		{
			return;
		}
		if (Template.GetSpellingTableIndex(tableId) != -1)
		{
			currentTableId = tableId;
			ResetPosition();
			UpdateControls(1);
			UpdateControls(10);
			UpdateControls(11);
			UpdateControls(20);
			UpdateControls(21);
		}
	}

	/// <summary>
	/// Close still goes through SpellingForm_FormClosing, which can offer a save or cancel the
	/// close.
	/// </summary>
	private void cancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	/// <summary>
	/// New: offers to save, then starts a template with every table and column and no file name.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		if (Template.changeMade)
		{
			DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save the current spelling settings before opening a new template ?"), Translator.Translate("Save current changes"), MessageBoxButtons.YesNo);
			if (dialogResult == DialogResult.Yes)
			{
				SaveTemplate(false);
			}
		}
		SpellingTemplate spellingTemplate = new SpellingTemplate();
		Template = spellingTemplate;
		Template.SetAllTablesAndColumns();
		templateFileName = "";
		StartupSettings.Settings.lastSpellingTemplateName = templateFileName;
		Template.changeMade = false;
		ApplyEngineOptions();
		ResetPosition();
		UpdateControls(0);
	}

	private void SpellingForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Spelling_Form.htm");
	}

	/// <summary>
	/// Cancelling the event stops the default help-cursor mode after the help page is shown.
	/// </summary>
	private void SpellingForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("Spelling_Form.htm");
	}

	/// <summary>
	/// Cancel keeps the form open, Yes saves (a cancelled Save As dialog still lets it close), No
	/// closes without saving.
	/// </summary>
	private void SpellingForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (Template.changeMade)
		{
			DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save spelling settings ?"), Translator.Translate("Save changes to a template file"), MessageBoxButtons.YesNoCancel);
			if (dialogResult == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			if (dialogResult == DialogResult.Yes)
			{
				SaveTemplate(false);
			}
		}
	}

	/// <summary>
	/// Skips the flagged word, e.g. wordStart 10 and wordLength 5 resume at 15; before a check,
	/// wordLength is 0, so this starts it from the current position.
	/// </summary>
	private void ignoreStartButton_Click(object sender, EventArgs e)
	{
		wordStart += wordLength;
		ContinueCheck();
	}

	/// <summary>
	/// CheckCurrentField returns true when a field has nothing more to flag (or the engine threw),
	/// so the loop clears the word position and moves on; it returns false to stop on a flagged
	/// word. MoveToNextField returning true means every field was visited.
	/// </summary>
	private void ContinueCheck()
	{
		bool finished = false;
		while (CheckCurrentField())
		{
			wordStart = 0;
			wordLength = 0;
			textEdited = false;
			if (MoveToNextField())
			{
				finished = true;
				break;
			}
		}
		if (finished)
		{
			suggestionsList.Items.Clear();
			MessageBox.Show(Translator.Translate("Spelling check complete"), Translator.Translate("Message"));
		}
		UpdateControls(1);
		UpdateControls(10);
		UpdateControls(11);
	}

	/// <summary>
	/// Advances to the next value, rolling over like an odometer: past the object's value count to
	/// the next object, past the object count to the next column, past the columns to the next
	/// table, past the tables it returns true. E.g. an object with 2 values and valuePos 1 becomes
	/// valuePos 2, which is not below 2, so objectPos moves on with valuePos 0.
	/// </summary>
	private bool MoveToNextField()
	{
		if (tablePos < Template.NoSpellingTables())
		{
			SpellingTable spellingTable = Template.GetSpellingTable(tablePos);
			TableDefinition table = ProjectDataManager.FindTableByName(spellingTable.tableID);
			if (table != null && columnPos < spellingTable.NoSpellingColumns())
			{
				SpellingColumn spellingColumn = spellingTable.GetSpellingColumn(columnPos);
				System.Int32 num = table.GetColumnIndex(spellingColumn.columnID);
				if (num != -1)
				{
					table.GetColumn(num);
					valuePos++;
					System.Int32 num2 = 0;
					// An object index outside the model leaves the value count at 0, so valuePos
					// always rolls over to the next object.
					if (objectPos > -1 && objectPos < model.CountItems(table.ObjectKind))
					{
						num2 = table.GetValueCount(model, objectPos);
					}
					if (valuePos >= num2)
					{
						valuePos = 0;
						objectPos++;
					}
					if (objectPos >= model.CountItems(table.ObjectKind))
					{
						objectPos = 0;
						columnPos++;
					}
					if (columnPos >= spellingTable.NoSpellingColumns())
					{
						columnPos = 0;
						tablePos++;
					}
					if (tablePos >= Template.NoSpellingTables())
					{
						tablePos = 0;
						columnPos = 0;
						return true;
					}
					return false;
				}
			}
			else if (table != null && spellingTable.NoSpellingColumns() == 0 && ++tablePos < Template.NoSpellingTables())
			{
				// A table with no columns to check is passed over (after the last table the check ends below).
				return false;
			}
		}
		// Reached when the table or column is not found or the tables are exhausted; the check
		// ends at the start position.
		ResetPosition();
		return true;
	}

	/// <summary>
	/// Caption of the table at tablePos, or empty when the position is past the template or the
	/// table is not defined.
	/// </summary>
	private string GetCurrentTableCaption()
	{
		string result = "";
		if (tablePos < Template.NoSpellingTables())
		{
			SpellingTable spellingTable = Template.GetSpellingTable(tablePos);
			TableDefinition table = ProjectDataManager.FindTableByName(spellingTable.tableID);
			if (table != null)
			{
				result = table.Caption;
			}
		}
		return result;
	}

	/// <summary>
	/// Description of the column at columnPos, empty when the table or column cannot be found.
	/// </summary>
	private string GetCurrentColumnCaption()
	{
		string result = "";
		if (tablePos < Template.NoSpellingTables())
		{
			SpellingTable spellingTable = Template.GetSpellingTable(tablePos);
			TableDefinition table = ProjectDataManager.FindTableByName(spellingTable.tableID);
			if (table != null && columnPos < spellingTable.NoSpellingColumns())
			{
				SpellingColumn spellingColumn = spellingTable.GetSpellingColumn(columnPos);
				System.Int32 num = table.GetColumnIndex(spellingColumn.columnID);
				if (num != -1)
				{
					AnalysisOptions column = table.GetColumn(num);
					result = column.Description;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Label and text of the object at objectPos joined by a space, empty when the position is out
	/// of range.
	/// </summary>
	private string GetCurrentObjectName()
	{
		string result = "";
		if (tablePos < Template.NoSpellingTables())
		{
			SpellingTable spellingTable = Template.GetSpellingTable(tablePos);
			TableDefinition table = ProjectDataManager.FindTableByName(spellingTable.tableID);
			if (table != null && objectPos < model.CountItems(table.ObjectKind))
			{
				result = model.GetLabel(table.ObjectKind, objectPos) + " " + model.GetText(table.ObjectKind, objectPos);
			}
		}
		return result;
	}

	/// <summary>
	/// Checks the current field from wordStart and returns false when a word is flagged, having set
	/// problemWord, wordLength, the label text and the suggestions, or true when the field needs no
	/// more stops.
	/// </summary>
	private bool CheckCurrentField()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		System.Text.StringBuilder stringBuilder2 = new System.Text.StringBuilder();
		problemText = "";
		problemWord = "";
		wordLength = 0;
		System.Int32 num;
		string text = GetCurrentFieldText();
		try
		{
			while (true)
			{
				// The engine updates wordStart by ref to where it stopped; a result of 2 makes the
				// loop advance past the second builder's text and call again.
				num = SpellingCheckerEngine.CheckString(SpellingCheckerEngine.GetSid(), text, ref wordStart, ref stringBuilder, ref stringBuilder2);
				if (2 != num)
				{
					break;
				}
				wordStart += stringBuilder2.Length;
			}
			// A result of exactly 64 ends the field with nothing flagged.
			if (64 == num)
			{
				return true;
			}
			problemWord = stringBuilder.ToString();
			wordLength = problemWord.Length;
			suggestionsValid = true;
			UpdateControls(9);
			// Bits are tested in the order 4, 128, 1, 8 and the first match sets the message; for
			// 4 the engine's second builder text is offered as the one suggestion.
			if ((num & 4) != 0)
			{
				problemText = Translator.Translate("Consider changing word");
				suggestionsList.Items.Clear();
				suggestionsList.Items.Add(stringBuilder2.ToString());
				suggestionsList.SelectedIndex = 0;
			}
			else if ((num & 128) != 0)
			{
				problemText = Translator.Translate("Doubled word");
				suggestionsList.Items.Clear();
			}
			else if ((num & 1) != 0)
			{
				problemText = Translator.Translate("Not in dictionary");
				suggestDepth = SpellingCheckerEngine.GetMinSuggestDepth();
				FillSuggestions(problemWord);
			}
			else if ((num & 8) != 0)
			{
				problemText = Translator.Translate("Capitalization");
				suggestDepth = SpellingCheckerEngine.GetMinSuggestDepth();
				FillSuggestions(problemWord);
			}
		}
		catch (System.Exception ex)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Spelling Checker Error"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// Returning true lets ContinueCheck move on to the next field after an engine error.
			return true;
		}
		return false;
	}

	/// <summary>
	/// Asks the engine for up to 16 suggestions at suggestDepth and lists the non-blank ones,
	/// trimmed.
	/// </summary>
	private void FillSuggestions(string word)
	{
		string[] array = new string[16];
		short[] array2 = new short[16];
		suggestionsList.BeginUpdate();
		suggestionsList.Items.Clear();
		SpellingCheckerEngine.Suggest(SpellingCheckerEngine.GetSid(), word, suggestDepth, out array, out array2, array.Length);
		for (System.Int32 i = 0; i < array.Length; i++)
		{
			if (array[i].Trim().Length > 0)
			{
				suggestionsList.Items.Add(array[i].Trim());
			}
		}
		suggestionsList.EndUpdate();
	}

	/// <summary>
	/// Splices the selected suggestion over the flagged word, e.g. "teh cat" with wordStart 0,
	/// wordLength 3 and "the" gives "the cat", then writes the whole trimmed field text back, so
	/// typed edits are saved too.
	/// </summary>
	private void changeButton_Click(object sender, EventArgs e)
	{
		if (suggestionsValid && suggestionsList.SelectedItem != null && wordLength > 0)
		{
			string text = suggestionsList.SelectedItem.ToString();
			// The bound check keeps both Substring calls inside the text.
			if (text.Length > 0 && wordStart >= 0 && wordStart <= columnText.Text.Length - wordLength)
			{
				columnText.Text = columnText.Text.Substring(0, wordStart) + text + columnText.Text.Substring(wordStart + wordLength, columnText.Text.Length - wordStart - wordLength);
			}
		}
		string text2 = columnText.Text.Trim();
		if (tablePos < Template.NoSpellingTables())
		{
			SpellingTable spellingTable = Template.GetSpellingTable(tablePos);
			TableDefinition table = ProjectDataManager.FindTableByName(spellingTable.tableID);
			if (table != null && columnPos < spellingTable.NoSpellingColumns())
			{
				SpellingColumn spellingColumn = spellingTable.GetSpellingColumn(columnPos);
				System.Int32 num = table.GetColumnIndex(spellingColumn.columnID);
				if (num != -1)
				{
					table.GetColumn(num);
					if (objectPos < model.CountItems(table.ObjectKind) && valuePos < table.GetValueCount(model, objectPos))
					{
						PropertyValue value = new PropertyValue();
						value.Label = text2;
						// Only the Label is set on the new value; the model is flagged, and the
						// tree node, change listeners and diagram are refreshed to show the new
						// text.
						table.SetValue(model, objectPos, valuePos, 0, num, value);
						model.FlagOne = true;
						ObjectSlot slot = new ObjectSlot(table.ObjectKind, model, objectPos, valuePos, -1);
						TreeViewBuilder.RefreshNode(slot);
						ChangeNotifier.NotifyObjectChanged(slot);
						DiagramRenderer.RefreshDiagram();
					}
				}
			}
		}
		// The check resumes at the unchanged wordStart, so the replaced word itself is checked
		// again.
		ContinueCheck();
		textEdited = false;
		UpdateControls(10);
	}

	/// <summary>
	/// Text of the value at the current position, or empty when any lookup fails, which the check
	/// treats as an empty field.
	/// </summary>
	private string GetCurrentFieldText()
	{
		string result = "";
		if (tablePos < Template.NoSpellingTables())
		{
			SpellingTable spellingTable = Template.GetSpellingTable(tablePos);
			TableDefinition table = ProjectDataManager.FindTableByName(spellingTable.tableID);
			if (table != null && columnPos < spellingTable.NoSpellingColumns())
			{
				SpellingColumn spellingColumn = spellingTable.GetSpellingColumn(columnPos);
				System.Int32 num = table.GetColumnIndex(spellingColumn.columnID);
				if (num != -1)
				{
					table.GetColumn(num);
					if (objectPos < model.CountItems(table.ObjectKind) && valuePos < table.GetValueCount(model, objectPos))
					{
						PropertyValue value = table.GetValue(model, objectPos, valuePos, 0, num);
						result = value.Label;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// A user edit enables Change and clears suggestionsValid, so Change then saves the typed text
	/// as is.
	/// </summary>
	private void columnText_TextChanged(object sender, EventArgs e)
	{
		if (updating)
		{
			return;
		}
		textEdited = true;
		if (!changeButton.Enabled)
		{
			UpdateControls(10);
		}
		suggestionsValid = false;
		if (suggestionsList.Enabled)
		{
			UpdateControls(9);
		}
	}

	/// <summary>
	/// Choosing a suggestion enables Change without touching the text.
	/// </summary>
	private void suggestionsList_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (updating)
		{
			return;
		}
		textEdited = true;
		if (!changeButton.Enabled)
		{
			UpdateControls(10);
		}
	}

	/// <summary>
	/// Adds the word with the IGNORE action to the lexicon whose id GetLexId gives for an empty
	/// name, then continues past it.
	/// </summary>
	private void ignoreAllButton_Click(object sender, EventArgs e)
	{
		if (problemWord.Length == 0)
		{
			return;
		}
		short lexId = SpellingCheckerEngine.GetLexId("");
		SpellingCheckerEngine.AddToLex(SpellingCheckerEngine.GetSid(), lexId, problemWord, SpellingCheckerEngine.lexActions.IGNORE, "");
		wordStart += wordLength;
		ContinueCheck();
	}

	private void addToDictionaryButton_Click(object sender, EventArgs e)
	{
		if (problemWord.Length == 0)
		{
			return;
		}
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		SpellingCheckerEngine.GetSelUserLexFile(ref stringBuilder);
		if (stringBuilder.Length == 0)
		{
			// With no user dictionary selected, the user may browse for one, and the selection is
			// read again afterwards.
			DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("No user dictionary specified - would you like to create a new dictionary or browse for an existing one ?"), Translator.Translate("User Dictionary Query"), MessageBoxButtons.YesNo);
			if (dialogResult == DialogResult.Yes)
			{
				BrowseUserDictionary();
			}
			SpellingCheckerEngine.GetSelUserLexFile(ref stringBuilder);
		}
		// If there is still no user dictionary, the word is not added but the check still moves
		// past it.
		if (stringBuilder.Length > 0)
		{
			short lexId = SpellingCheckerEngine.GetLexId(stringBuilder.ToString());
			SpellingCheckerEngine.AddToLex(SpellingCheckerEngine.GetSid(), lexId, problemWord, SpellingCheckerEngine.lexActions.IGNORE, "");
			UpdateControls(7);
		}
		wordStart += wordLength;
		ContinueCheck();
	}

	/// <summary>
	/// Handles every option checkbox: copies all ten states into the template each time, reapplies
	/// them to the engine and marks the template changed.
	/// </summary>
	private void ignoreCapital_CheckedChanged(object sender, EventArgs e)
	{
		if (updating)
		{
			return;
		}
		Template.ignoreCapitalizedWords = ignoreCapital.Checked;
		Template.ignoreAllCapsWords = ignoreAllCapital.Checked;
		Template.ignoreWordsWithNumbers = ignoreWithNumbers.Checked;
		Template.ignoreWordsWithMixedCase = ignoreMixedCase.Checked;
		Template.ignoreDomainNames = ignoreDomainNames.Checked;
		Template.reportDoubledWords = reportDoubledWords.Checked;
		Template.caseSensitive = caseSensitive.Checked;
		Template.phoneticSuggestions = phoneticSuggestions.Checked;
		Template.typographicalSuggestions = typographicalSuggestions.Checked;
		Template.suggestSplitWords = suggestSplitWords.Checked;
		ApplyEngineOptions();
		Template.changeMade = true;
	}

	/// <summary>
	/// Sends each template flag to the engine under its own option code as 1 or 0, then sets the
	/// user dictionary.
	/// </summary>
	private void ApplyEngineOptions()
	{
		short sid = SpellingCheckerEngine.GetSid();
		SpellingCheckerEngine.SetOption(sid, 512u, ToOptionValue(Template.caseSensitive));
		SpellingCheckerEngine.SetOption(sid, 8u, ToOptionValue(Template.ignoreAllCapsWords));
		SpellingCheckerEngine.SetOption(sid, 1u, ToOptionValue(Template.ignoreCapitalizedWords));
		SpellingCheckerEngine.SetOption(sid, 262144u, ToOptionValue(Template.ignoreDomainNames));
		SpellingCheckerEngine.SetOption(sid, 2u, ToOptionValue(Template.ignoreWordsWithMixedCase));
		SpellingCheckerEngine.SetOption(sid, 4u, ToOptionValue(Template.ignoreWordsWithNumbers));
		SpellingCheckerEngine.SetOption(sid, 256u, ToOptionValue(Template.reportDoubledWords));
		SpellingCheckerEngine.SetOption(sid, 8192u, ToOptionValue(Template.suggestSplitWords));
		SpellingCheckerEngine.SetOption(sid, 16384u, ToOptionValue(Template.phoneticSuggestions));
		SpellingCheckerEngine.SetOption(sid, 32768u, ToOptionValue(Template.typographicalSuggestions));
		// An existing file becomes the user lexicon and its selection; a missing one is first
		// created with the main lexicon's type; an empty name clears both.
		if (Template.userDictionaryFileName.Length > 0)
		{
			if (System.IO.File.Exists(Template.userDictionaryFileName))
			{
				SpellingCheckerEngine.SetUserLexFiles(Template.userDictionaryFileName);
				SpellingCheckerEngine.SetSelUserLexFile(Template.userDictionaryFileName);
				return;
			}
			short lexTypeToCreate = GetMainLexType();
			SpellingCheckerEngine.CreateLex(SpellingCheckerEngine.GetSid(), Template.userDictionaryFileName, lexTypeToCreate);
			SpellingCheckerEngine.SetUserLexFiles(Template.userDictionaryFileName);
			SpellingCheckerEngine.SetSelUserLexFile(Template.userDictionaryFileName);
			return;
		}
		else
		{
			SpellingCheckerEngine.SetUserLexFiles("");
			SpellingCheckerEngine.SetSelUserLexFile("");
		}
	}

	/// <summary>
	/// Converts a flag to the 1 or 0 the engine's SetOption takes.
	/// </summary>
	private static System.UInt32 ToOptionValue(bool value)
	{
		if (value)
		{
			return 1u;
		}
		return 0u;
	}

	/// <summary>
	/// Returns the text before the first tab when the character after the tab is "i" or "I",
	/// trimmed; e.g. "Pump\ti" gives "Pump", while an entry with no tab, a trailing tab or another
	/// flag gives "".
	/// </summary>
	private static string ParseLexWord(string entry)
	{
		System.Int32 i;
		for (i = 0; i < entry.Length; i++)
		{
			if (entry.Substring(i, 1) == "\t")
			{
				break;
			}
		}
		if (i == entry.Length)
		{
			return "";
		}
		if (i != entry.Length - 1 && ValueConverter.CompareIgnoreCase(entry.Substring(i + 1, 1), "i") == 0)
		{
			string text = entry.Substring(0, i);
			return text.Trim();
		}
		return "";
	}

	/// <summary>
	/// Reads the lexicon type of mainLexFile so a user dictionary created in ApplyEngineOptions has
	/// the same type.
	/// </summary>
	private short GetMainLexType()
	{
		System.Int32 lexSize;
		short lexFormat;
		short lexType;
		short lexId = SpellingCheckerEngine.GetLexId(mainLexFile);
		SpellingCheckerEngine.GetLexInfo(SpellingCheckerEngine.GetSid(), lexId, out lexSize, out lexFormat, out lexType);
		return lexType;
	}

	/// <summary>
	/// Adds the trimmed word to the selected user lexicon with the IGNORE action and relists it;
	/// with no lexicon selected nothing happens.
	/// </summary>
	private void addWordButton_Click(object sender, EventArgs e)
	{
		string text = wordCombo.Text.Trim();
		if (text.Length == 0)
		{
			return;
		}
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		SpellingCheckerEngine.GetSelUserLexFile(ref stringBuilder);
		if (stringBuilder.Length > 0)
		{
			short lexId = SpellingCheckerEngine.GetLexId(stringBuilder.ToString());
			SpellingCheckerEngine.AddToLex(SpellingCheckerEngine.GetSid(), lexId, text, SpellingCheckerEngine.lexActions.IGNORE, "");
			UpdateControls(7);
		}
	}

	/// <summary>
	/// Deletes the trimmed word from the selected user lexicon and relists it.
	/// </summary>
	private void deleteWordButton_Click(object sender, EventArgs e)
	{
		string text = wordCombo.Text.Trim();
		if (text.Length == 0)
		{
			return;
		}
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		SpellingCheckerEngine.GetSelUserLexFile(ref stringBuilder);
		if (stringBuilder.Length > 0)
		{
			short lexId = SpellingCheckerEngine.GetLexId(stringBuilder.ToString());
			SpellingCheckerEngine.DelFromLex(SpellingCheckerEngine.GetSid(), lexId, text);
			UpdateControls(7);
		}
	}

	private void fileNameBrowse_Click(object sender, EventArgs e)
	{
		BrowseUserDictionary();
	}

	/// <summary>
	/// CheckFileExists is off so a new file name can be typed; ApplyEngineOptions then creates that
	/// file as a lexicon. The start folder is the one shared with template dialogs.
	/// </summary>
	private void BrowseUserDictionary()
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedSpellingTemplateLocation;
		openFileDialog.Filter = "tlx files (*.tlx)|*.tlx|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		openFileDialog.CheckFileExists = false;
		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			StartupSettings.CachedSpellingTemplateLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedSpellingTemplateLocation, openFileDialog.FileName);
			Template.userDictionaryFileName = openFileDialog.FileName;
			Template.changeMade = true;
			ApplyEngineOptions();
			UpdateControls(6);
			UpdateControls(7);
		}
	}

	/// <summary>
	/// Disposes the designer components container, then the form.
	/// </summary>
	protected override void Dispose(System.Boolean disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the five tabs and their controls; every option checkbox is wired to
	/// ignoreCapital_CheckedChanged, the excluded lists and the table combo sort ascending, and the
	/// included lists keep template order.
	/// </summary>
	private void InitializeComponent()
	{
		button1 = new Button();
		button10 = new Button();
		button9 = new Button();
		button8 = new Button();
		tabControl = new TabControl();
		checkTab = new TabPage();
		changeButton = new Button();
		suggestionsList = new ListBox();
		label3 = new Label();
		addToDictionaryButton = new Button();
		ignoreAllButton = new Button();
		ignoreStartButton = new Button();
		problemLabel = new Label();
		columnText = new TextBox();
		label1 = new Label();
		currentObject = new Label();
		fileNameLabel = new Label();
		currentColumn = new Label();
		tablesTab = new TabPage();
		button13 = new Button();
		button14 = new Button();
		button12 = new Button();
		button11 = new Button();
		spellingTableList2 = new ListView();
		includedTablesHeader = new ColumnHeader();
		spellingTableList1 = new ListView();
		excludedTablesHeader = new ColumnHeader();
		columnsTab = new TabPage();
		button15 = new Button();
		button16 = new Button();
		button17 = new Button();
		button18 = new Button();
		label8 = new Label();
		spellingColumnList2 = new ListView();
		includedColumnsHeader = new ColumnHeader();
		spellingColumnList1 = new ListView();
		excludedColumnsHeader = new ColumnHeader();
		spellingTableCombo = new ComboBox();
		optionsTab = new TabPage();
		suggestSplitWords = new CheckBox();
		phoneticSuggestions = new CheckBox();
		reportDoubledWords = new CheckBox();
		ignoreMixedCase = new CheckBox();
		ignoreAllCapital = new CheckBox();
		typographicalSuggestions = new CheckBox();
		caseSensitive = new CheckBox();
		ignoreDomainNames = new CheckBox();
		ignoreWithNumbers = new CheckBox();
		ignoreCapital = new CheckBox();
		userDictionaryTab = new TabPage();
		label4 = new Label();
		label2 = new Label();
		fileNameBrowse = new Button();
		userDictionaryFileName = new TextBox();
		deleteWordButton = new Button();
		addWordButton = new Button();
		wordCombo = new ComboBox();
		cancel = new Button();
		tabControl.SuspendLayout();
		checkTab.SuspendLayout();
		tablesTab.SuspendLayout();
		columnsTab.SuspendLayout();
		optionsTab.SuspendLayout();
		userDictionaryTab.SuspendLayout();
		SuspendLayout();
		button1.Location = new System.Drawing.Point(16, 401);
		button1.Name = "button1";
		button1.Size = new System.Drawing.Size(75, 23);
		button1.TabIndex = 1;
		button1.Text = "New";
		button1.UseVisualStyleBackColor = true;
		button1.Click += new System.EventHandler(button1_Click);
		button10.Location = new System.Drawing.Point(97, 401);
		button10.Name = "button10";
		button10.Size = new System.Drawing.Size(75, 23);
		button10.TabIndex = 2;
		button10.Text = "Open...";
		button10.UseVisualStyleBackColor = true;
		button10.Click += new System.EventHandler(button10_Click);
		button9.Location = new System.Drawing.Point(259, 401);
		button9.Name = "button9";
		button9.Size = new System.Drawing.Size(87, 23);
		button9.TabIndex = 4;
		button9.Text = "Save As...";
		button9.UseVisualStyleBackColor = true;
		button9.Click += new System.EventHandler(button9_Click);
		button8.Location = new System.Drawing.Point(178, 401);
		button8.Name = "button8";
		button8.Size = new System.Drawing.Size(75, 23);
		button8.TabIndex = 3;
		button8.Text = "Save";
		button8.UseVisualStyleBackColor = true;
		button8.Click += new System.EventHandler(button8_Click);
		tabControl.Controls.Add(checkTab);
		tabControl.Controls.Add(tablesTab);
		tabControl.Controls.Add(columnsTab);
		tabControl.Controls.Add(optionsTab);
		tabControl.Controls.Add(userDictionaryTab);
		tabControl.Location = new System.Drawing.Point(11, 11);
		tabControl.Name = "tabControl";
		tabControl.SelectedIndex = 0;
		tabControl.Size = new System.Drawing.Size(581, 384);
		tabControl.TabIndex = 0;
		tabControl.TabStop = false;
		checkTab.Controls.Add(changeButton);
		checkTab.Controls.Add(suggestionsList);
		checkTab.Controls.Add(label3);
		checkTab.Controls.Add(addToDictionaryButton);
		checkTab.Controls.Add(ignoreAllButton);
		checkTab.Controls.Add(ignoreStartButton);
		checkTab.Controls.Add(problemLabel);
		checkTab.Controls.Add(columnText);
		checkTab.Controls.Add(label1);
		checkTab.Controls.Add(currentObject);
		checkTab.Controls.Add(fileNameLabel);
		checkTab.Controls.Add(currentColumn);
		checkTab.Location = new System.Drawing.Point(4, 22);
		checkTab.Name = "checkTab";
		checkTab.Size = new System.Drawing.Size(573, 358);
		checkTab.TabIndex = 6;
		checkTab.Text = "Check Spelling";
		checkTab.UseVisualStyleBackColor = true;
		changeButton.Location = new System.Drawing.Point(417, 229);
		changeButton.Name = "changeButton";
		changeButton.Size = new System.Drawing.Size(132, 23);
		changeButton.TabIndex = 7;
		changeButton.Text = "Change";
		changeButton.UseVisualStyleBackColor = true;
		changeButton.Click += new System.EventHandler(changeButton_Click);
		suggestionsList.FormattingEnabled = true;
		suggestionsList.Location = new System.Drawing.Point(24, 229);
		suggestionsList.Name = "suggestionsList";
		suggestionsList.Size = new System.Drawing.Size(387, 82);
		suggestionsList.TabIndex = 6;
		suggestionsList.SelectedIndexChanged += new System.EventHandler(suggestionsList_SelectedIndexChanged);
		label3.AutoSize = true;
		label3.Location = new System.Drawing.Point(24, 213);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(68, 13);
		label3.TabIndex = 28;
		label3.Text = "Suggestions:";
		addToDictionaryButton.Location = new System.Drawing.Point(417, 174);
		addToDictionaryButton.Name = "addToDictionaryButton";
		addToDictionaryButton.Size = new System.Drawing.Size(132, 23);
		addToDictionaryButton.TabIndex = 5;
		addToDictionaryButton.Text = "Add to Dictionary";
		addToDictionaryButton.UseVisualStyleBackColor = true;
		addToDictionaryButton.Click += new System.EventHandler(addToDictionaryButton_Click);
		ignoreAllButton.Location = new System.Drawing.Point(417, 145);
		ignoreAllButton.Name = "ignoreAllButton";
		ignoreAllButton.Size = new System.Drawing.Size(132, 23);
		ignoreAllButton.TabIndex = 4;
		ignoreAllButton.Text = "Ignore All";
		ignoreAllButton.UseVisualStyleBackColor = true;
		ignoreAllButton.Click += new System.EventHandler(ignoreAllButton_Click);
		ignoreStartButton.Location = new System.Drawing.Point(417, 116);
		ignoreStartButton.Name = "ignoreStartButton";
		ignoreStartButton.Size = new System.Drawing.Size(132, 23);
		ignoreStartButton.TabIndex = 3;
		ignoreStartButton.Text = "Ignore";
		ignoreStartButton.UseVisualStyleBackColor = true;
		ignoreStartButton.Click += new System.EventHandler(ignoreStartButton_Click);
		problemLabel.AutoSize = true;
		problemLabel.Location = new System.Drawing.Point(24, 100);
		problemLabel.Name = "problemLabel";
		problemLabel.Size = new System.Drawing.Size(86, 13);
		problemLabel.TabIndex = 24;
		problemLabel.Text = "Not in dictionary:";
		columnText.HideSelection = false;
		columnText.Location = new System.Drawing.Point(24, 116);
		columnText.Multiline = true;
		columnText.Name = "columnText";
		columnText.Size = new System.Drawing.Size(387, 81);
		columnText.TabIndex = 2;
		columnText.TextChanged += new System.EventHandler(columnText_TextChanged);
		label1.Location = new System.Drawing.Point(1, 55);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(80, 13);
		label1.TabIndex = 22;
		label1.Text = "Object:";
		label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		currentObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		currentObject.Location = new System.Drawing.Point(82, 50);
		currentObject.Name = "currentObject";
		currentObject.Size = new System.Drawing.Size(462, 23);
		currentObject.TabIndex = 1;
		currentObject.Text = "Object";
		currentObject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		fileNameLabel.Location = new System.Drawing.Point(1, 30);
		fileNameLabel.Name = "fileNameLabel";
		fileNameLabel.Size = new System.Drawing.Size(80, 13);
		fileNameLabel.TabIndex = 20;
		fileNameLabel.Text = "Column:";
		fileNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		currentColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		currentColumn.Location = new System.Drawing.Point(82, 25);
		currentColumn.Name = "currentColumn";
		currentColumn.Size = new System.Drawing.Size(462, 23);
		currentColumn.TabIndex = 0;
		currentColumn.Text = "Column";
		currentColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		tablesTab.Controls.Add(button13);
		tablesTab.Controls.Add(button14);
		tablesTab.Controls.Add(button12);
		tablesTab.Controls.Add(button11);
		tablesTab.Controls.Add(spellingTableList2);
		tablesTab.Controls.Add(spellingTableList1);
		tablesTab.Location = new System.Drawing.Point(4, 22);
		tablesTab.Name = "tablesTab";
		tablesTab.Size = new System.Drawing.Size(573, 358);
		tablesTab.TabIndex = 4;
		tablesTab.Text = "Tables";
		tablesTab.UseVisualStyleBackColor = true;
		button13.Location = new System.Drawing.Point(268, 295);
		button13.Name = "button13";
		button13.Size = new System.Drawing.Size(35, 31);
		button13.TabIndex = 4;
		button13.Text = "<<<";
		button13.UseVisualStyleBackColor = true;
		button13.Click += new System.EventHandler(button13_Click);
		button14.Location = new System.Drawing.Point(268, 258);
		button14.Name = "button14";
		button14.Size = new System.Drawing.Size(35, 31);
		button14.TabIndex = 3;
		button14.Text = "<";
		button14.UseVisualStyleBackColor = true;
		button14.Click += new System.EventHandler(button14_Click);
		button12.Location = new System.Drawing.Point(268, 61);
		button12.Name = "button12";
		button12.Size = new System.Drawing.Size(35, 31);
		button12.TabIndex = 2;
		button12.Text = ">>>";
		button12.UseVisualStyleBackColor = true;
		button12.Click += new System.EventHandler(button12_Click);
		button11.Location = new System.Drawing.Point(268, 24);
		button11.Name = "button11";
		button11.Size = new System.Drawing.Size(35, 31);
		button11.TabIndex = 1;
		button11.Text = ">";
		button11.UseVisualStyleBackColor = true;
		button11.Click += new System.EventHandler(button11_Click);
		ListView.ColumnHeaderCollection includedTableColumns = spellingTableList2.Columns;
		ColumnHeader[] array = new ColumnHeader[1];
		array[0] = includedTablesHeader;
		includedTableColumns.AddRange(array);
		spellingTableList2.FullRowSelect = true;
		spellingTableList2.HideSelection = false;
		spellingTableList2.Location = new System.Drawing.Point(308, 24);
		spellingTableList2.MultiSelect = false;
		spellingTableList2.Name = "spellingTableList2";
		spellingTableList2.Size = new System.Drawing.Size(239, 302);
		spellingTableList2.TabIndex = 5;
		spellingTableList2.UseCompatibleStateImageBehavior = false;
		spellingTableList2.View = System.Windows.Forms.View.Details;
		includedTablesHeader.Text = "Tables Included in Spelling Check";
		includedTablesHeader.Width = 400;
		ListView.ColumnHeaderCollection excludedTableColumns = spellingTableList1.Columns;
		ColumnHeader[] array2 = new ColumnHeader[1];
		array2[0] = excludedTablesHeader;
		excludedTableColumns.AddRange(array2);
		spellingTableList1.FullRowSelect = true;
		spellingTableList1.HideSelection = false;
		spellingTableList1.Location = new System.Drawing.Point(23, 24);
		spellingTableList1.MultiSelect = false;
		spellingTableList1.Name = "spellingTableList1";
		spellingTableList1.Size = new System.Drawing.Size(239, 302);
		spellingTableList1.Sorting = System.Windows.Forms.SortOrder.Ascending;
		spellingTableList1.TabIndex = 0;
		spellingTableList1.UseCompatibleStateImageBehavior = false;
		spellingTableList1.View = System.Windows.Forms.View.Details;
		excludedTablesHeader.Text = "Tables Excluded from Spelling Check";
		excludedTablesHeader.Width = 400;
		columnsTab.Controls.Add(button15);
		columnsTab.Controls.Add(button16);
		columnsTab.Controls.Add(button17);
		columnsTab.Controls.Add(button18);
		columnsTab.Controls.Add(label8);
		columnsTab.Controls.Add(spellingColumnList2);
		columnsTab.Controls.Add(spellingColumnList1);
		columnsTab.Controls.Add(spellingTableCombo);
		columnsTab.Location = new System.Drawing.Point(4, 22);
		columnsTab.Name = "columnsTab";
		columnsTab.Size = new System.Drawing.Size(573, 358);
		columnsTab.TabIndex = 5;
		columnsTab.Text = "Columns";
		columnsTab.UseVisualStyleBackColor = true;
		button15.Location = new System.Drawing.Point(267, 282);
		button15.Name = "button15";
		button15.Size = new System.Drawing.Size(35, 31);
		button15.TabIndex = 5;
		button15.Text = "<<<";
		button15.UseVisualStyleBackColor = true;
		button15.Click += new System.EventHandler(button15_Click);
		button16.Location = new System.Drawing.Point(267, 245);
		button16.Name = "button16";
		button16.Size = new System.Drawing.Size(35, 31);
		button16.TabIndex = 4;
		button16.Text = "<";
		button16.UseVisualStyleBackColor = true;
		button16.Click += new System.EventHandler(button16_Click);
		button17.Location = new System.Drawing.Point(267, 116);
		button17.Name = "button17";
		button17.Size = new System.Drawing.Size(35, 31);
		button17.TabIndex = 3;
		button17.Text = ">>>";
		button17.UseVisualStyleBackColor = true;
		button17.Click += new System.EventHandler(button17_Click);
		button18.Location = new System.Drawing.Point(267, 79);
		button18.Name = "button18";
		button18.Size = new System.Drawing.Size(35, 31);
		button18.TabIndex = 2;
		button18.Text = ">";
		button18.UseVisualStyleBackColor = true;
		button18.Click += new System.EventHandler(button18_Click);
		label8.AutoSize = true;
		label8.Location = new System.Drawing.Point(13, 25);
		label8.Name = "label8";
		label8.Size = new System.Drawing.Size(37, 13);
		label8.TabIndex = 20;
		label8.Text = "Table:";
		ListView.ColumnHeaderCollection includedColumnColumns = spellingColumnList2.Columns;
		ColumnHeader[] array3 = new ColumnHeader[1];
		array3[0] = includedColumnsHeader;
		includedColumnColumns.AddRange(array3);
		spellingColumnList2.FullRowSelect = true;
		spellingColumnList2.HideSelection = false;
		spellingColumnList2.Location = new System.Drawing.Point(313, 79);
		spellingColumnList2.MultiSelect = false;
		spellingColumnList2.Name = "spellingColumnList2";
		spellingColumnList2.Size = new System.Drawing.Size(239, 234);
		spellingColumnList2.TabIndex = 6;
		spellingColumnList2.UseCompatibleStateImageBehavior = false;
		spellingColumnList2.View = System.Windows.Forms.View.Details;
		includedColumnsHeader.Text = "Columns Included in Spelling Check";
		includedColumnsHeader.Width = 400;
		ListView.ColumnHeaderCollection excludedColumnColumns = spellingColumnList1.Columns;
		ColumnHeader[] array4 = new ColumnHeader[1];
		array4[0] = excludedColumnsHeader;
		excludedColumnColumns.AddRange(array4);
		spellingColumnList1.FullRowSelect = true;
		spellingColumnList1.HideSelection = false;
		spellingColumnList1.Location = new System.Drawing.Point(16, 79);
		spellingColumnList1.MultiSelect = false;
		spellingColumnList1.Name = "spellingColumnList1";
		spellingColumnList1.Size = new System.Drawing.Size(239, 234);
		spellingColumnList1.Sorting = System.Windows.Forms.SortOrder.Ascending;
		spellingColumnList1.TabIndex = 1;
		spellingColumnList1.UseCompatibleStateImageBehavior = false;
		spellingColumnList1.View = System.Windows.Forms.View.Details;
		excludedColumnsHeader.Text = "Columns Excluded from Spelling Check";
		excludedColumnsHeader.Width = 400;
		spellingTableCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		spellingTableCombo.FormattingEnabled = true;
		spellingTableCombo.Location = new System.Drawing.Point(16, 41);
		spellingTableCombo.MaxDropDownItems = 16;
		spellingTableCombo.Name = "spellingTableCombo";
		spellingTableCombo.Size = new System.Drawing.Size(536, 21);
		spellingTableCombo.Sorted = true;
		spellingTableCombo.TabIndex = 0;
		spellingTableCombo.SelectedIndexChanged += new System.EventHandler(spellingTableCombo_SelectedIndexChanged);
		optionsTab.Controls.Add(suggestSplitWords);
		optionsTab.Controls.Add(phoneticSuggestions);
		optionsTab.Controls.Add(reportDoubledWords);
		optionsTab.Controls.Add(ignoreMixedCase);
		optionsTab.Controls.Add(ignoreAllCapital);
		optionsTab.Controls.Add(typographicalSuggestions);
		optionsTab.Controls.Add(caseSensitive);
		optionsTab.Controls.Add(ignoreDomainNames);
		optionsTab.Controls.Add(ignoreWithNumbers);
		optionsTab.Controls.Add(ignoreCapital);
		optionsTab.Location = new System.Drawing.Point(4, 22);
		optionsTab.Name = "optionsTab";
		optionsTab.Size = new System.Drawing.Size(573, 358);
		optionsTab.TabIndex = 7;
		optionsTab.Text = "Options";
		optionsTab.UseVisualStyleBackColor = true;
		suggestSplitWords.AutoSize = true;
		suggestSplitWords.Location = new System.Drawing.Point(163, 262);
		suggestSplitWords.Name = "suggestSplitWords";
		suggestSplitWords.Size = new System.Drawing.Size(117, 17);
		suggestSplitWords.TabIndex = 9;
		suggestSplitWords.Text = "Suggest split words";
		suggestSplitWords.UseVisualStyleBackColor = true;
		suggestSplitWords.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		phoneticSuggestions.AutoSize = true;
		phoneticSuggestions.Location = new System.Drawing.Point(163, 217);
		phoneticSuggestions.Name = "phoneticSuggestions";
		phoneticSuggestions.Size = new System.Drawing.Size(127, 17);
		phoneticSuggestions.TabIndex = 7;
		phoneticSuggestions.Text = "Phonetic suggestions";
		phoneticSuggestions.UseVisualStyleBackColor = true;
		phoneticSuggestions.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		reportDoubledWords.AutoSize = true;
		reportDoubledWords.Location = new System.Drawing.Point(163, 171);
		reportDoubledWords.Name = "reportDoubledWords";
		reportDoubledWords.Size = new System.Drawing.Size(193, 17);
		reportDoubledWords.TabIndex = 5;
		reportDoubledWords.Text = "Report doubled words (e.g. the the)";
		reportDoubledWords.UseVisualStyleBackColor = true;
		reportDoubledWords.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		ignoreMixedCase.AutoSize = true;
		ignoreMixedCase.Location = new System.Drawing.Point(163, 125);
		ignoreMixedCase.Name = "ignoreMixedCase";
		ignoreMixedCase.Size = new System.Drawing.Size(241, 17);
		ignoreMixedCase.TabIndex = 3;
		ignoreMixedCase.Text = "Ignore words with mixed case (e.g.  CalbeZo)";
		ignoreMixedCase.UseVisualStyleBackColor = true;
		ignoreMixedCase.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		ignoreAllCapital.AutoSize = true;
		ignoreAllCapital.Location = new System.Drawing.Point(163, 79);
		ignoreAllCapital.Name = "ignoreAllCapital";
		ignoreAllCapital.Size = new System.Drawing.Size(217, 17);
		ignoreAllCapital.TabIndex = 1;
		ignoreAllCapital.Text = "Ignore words with all capitals (e.g. RWB)";
		ignoreAllCapital.UseVisualStyleBackColor = true;
		ignoreAllCapital.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		typographicalSuggestions.AutoSize = true;
		typographicalSuggestions.Location = new System.Drawing.Point(163, 239);
		typographicalSuggestions.Name = "typographicalSuggestions";
		typographicalSuggestions.Size = new System.Drawing.Size(152, 17);
		typographicalSuggestions.TabIndex = 8;
		typographicalSuggestions.Text = "Typographical suggestions";
		typographicalSuggestions.UseVisualStyleBackColor = true;
		typographicalSuggestions.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		caseSensitive.AutoSize = true;
		caseSensitive.Location = new System.Drawing.Point(163, 194);
		caseSensitive.Name = "caseSensitive";
		caseSensitive.Size = new System.Drawing.Size(94, 17);
		caseSensitive.TabIndex = 6;
		caseSensitive.Text = "Case sensitive";
		caseSensitive.UseVisualStyleBackColor = true;
		caseSensitive.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		ignoreDomainNames.AutoSize = true;
		ignoreDomainNames.Location = new System.Drawing.Point(163, 148);
		ignoreDomainNames.Name = "ignoreDomainNames";
		ignoreDomainNames.Size = new System.Drawing.Size(220, 17);
		ignoreDomainNames.TabIndex = 4;
		ignoreDomainNames.Text = "Ignore domain names (e.g. calbezo.com)";
		ignoreDomainNames.UseVisualStyleBackColor = true;
		ignoreDomainNames.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		ignoreWithNumbers.AutoSize = true;
		ignoreWithNumbers.Location = new System.Drawing.Point(163, 102);
		ignoreWithNumbers.Name = "ignoreWithNumbers";
		ignoreWithNumbers.Size = new System.Drawing.Size(215, 17);
		ignoreWithNumbers.TabIndex = 2;
		ignoreWithNumbers.Text = "Ignore words with numbers (e.g. Pump1)";
		ignoreWithNumbers.UseVisualStyleBackColor = true;
		ignoreWithNumbers.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		ignoreCapital.AutoSize = true;
		ignoreCapital.Location = new System.Drawing.Point(163, 56);
		ignoreCapital.Name = "ignoreCapital";
		ignoreCapital.Size = new System.Drawing.Size(207, 17);
		ignoreCapital.TabIndex = 0;
		ignoreCapital.Text = "Ignore capitalized words (e.g. Canada)";
		ignoreCapital.UseVisualStyleBackColor = true;
		ignoreCapital.CheckedChanged += new System.EventHandler(ignoreCapital_CheckedChanged);
		userDictionaryTab.Controls.Add(label4);
		userDictionaryTab.Controls.Add(label2);
		userDictionaryTab.Controls.Add(fileNameBrowse);
		userDictionaryTab.Controls.Add(userDictionaryFileName);
		userDictionaryTab.Controls.Add(deleteWordButton);
		userDictionaryTab.Controls.Add(addWordButton);
		userDictionaryTab.Controls.Add(wordCombo);
		userDictionaryTab.Location = new System.Drawing.Point(4, 22);
		userDictionaryTab.Name = "userDictionaryTab";
		userDictionaryTab.Size = new System.Drawing.Size(573, 358);
		userDictionaryTab.TabIndex = 8;
		userDictionaryTab.Text = "User Dictionary";
		userDictionaryTab.UseVisualStyleBackColor = true;
		label4.AutoSize = true;
		label4.Location = new System.Drawing.Point(24, 88);
		label4.Name = "label4";
		label4.Size = new System.Drawing.Size(111, 13);
		label4.TabIndex = 10;
		label4.Text = "User dictionary words:";
		label2.AutoSize = true;
		label2.Location = new System.Drawing.Point(24, 18);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(80, 13);
		label2.TabIndex = 9;
		label2.Text = "User dictionary:";
		fileNameBrowse.Location = new System.Drawing.Point(478, 61);
		fileNameBrowse.Name = "fileNameBrowse";
		fileNameBrowse.Size = new System.Drawing.Size(75, 23);
		fileNameBrowse.TabIndex = 1;
		fileNameBrowse.Text = "Browse...";
		fileNameBrowse.UseVisualStyleBackColor = true;
		fileNameBrowse.Click += new System.EventHandler(fileNameBrowse_Click);
		userDictionaryFileName.Location = new System.Drawing.Point(24, 35);
		userDictionaryFileName.Name = "userDictionaryFileName";
		userDictionaryFileName.ReadOnly = true;
		userDictionaryFileName.Size = new System.Drawing.Size(529, 20);
		userDictionaryFileName.TabIndex = 0;
		deleteWordButton.Location = new System.Drawing.Point(226, 133);
		deleteWordButton.Name = "deleteWordButton";
		deleteWordButton.Size = new System.Drawing.Size(92, 23);
		deleteWordButton.TabIndex = 4;
		deleteWordButton.Text = "Delete Word";
		deleteWordButton.UseVisualStyleBackColor = true;
		deleteWordButton.Click += new System.EventHandler(deleteWordButton_Click);
		addWordButton.Location = new System.Drawing.Point(226, 104);
		addWordButton.Name = "addWordButton";
		addWordButton.Size = new System.Drawing.Size(92, 23);
		addWordButton.TabIndex = 3;
		addWordButton.Text = "Add Word";
		addWordButton.UseVisualStyleBackColor = true;
		addWordButton.Click += new System.EventHandler(addWordButton_Click);
		wordCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
		wordCombo.FormattingEnabled = true;
		wordCombo.Location = new System.Drawing.Point(27, 104);
		wordCombo.Name = "wordCombo";
		wordCombo.Size = new System.Drawing.Size(191, 228);
		wordCombo.TabIndex = 2;
		cancel.Location = new System.Drawing.Point(508, 401);
		cancel.Name = "cancel";
		cancel.Size = new System.Drawing.Size(75, 23);
		cancel.TabIndex = 5;
		cancel.Text = "Close";
		cancel.UseVisualStyleBackColor = true;
		cancel.Click += new System.EventHandler(cancel_Click);
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(602, 435);
		Controls.Add(button1);
		Controls.Add(button10);
		Controls.Add(button9);
		Controls.Add(button8);
		Controls.Add(tabControl);
		Controls.Add(cancel);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		HelpButton = true;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "SpellingForm";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "SpellingForm";
		Load += new System.EventHandler(SpellingForm_Load);
		HelpButtonClicked += new System.ComponentModel.CancelEventHandler(SpellingForm_HelpButtonClicked);
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(SpellingForm_FormClosing);
		HelpRequested += new System.Windows.Forms.HelpEventHandler(SpellingForm_HelpRequested);
		tabControl.ResumeLayout(false);
		checkTab.ResumeLayout(false);
		checkTab.PerformLayout();
		tablesTab.ResumeLayout(false);
		columnsTab.ResumeLayout(false);
		columnsTab.PerformLayout();
		optionsTab.ResumeLayout(false);
		optionsTab.PerformLayout();
		userDictionaryTab.ResumeLayout(false);
		userDictionaryTab.PerformLayout();
		ResumeLayout(false);
	}
}
