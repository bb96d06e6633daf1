/*
 * Edits one Weibull analysis set in a four-tab dialog: general fields, analysis options, eight
 * note pages and an editable grid of sample items. Load calls UpdateDialog(0) to copy every value
 * from the analysis into the controls, and then opens the requested tab. UpdateDialog can also
 * refresh one section at a time; changing the life method reads the grid back with ReadItems and
 * rebuilds only the grid section with a new column order. The column-position fields are shared
 * state set when the grid is built and read by every grid handler, so the grid must exist before
 * any of them run. OK copies all controls back into the analysis, checks that the ID is unique and
 * that the item rows are valid, then sets DialogResult only if the analysis reports itself valid;
 * type and method changes write to the analysis immediately, even if the dialog is later
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

using System.Linq;

class WeibullSetForm : Form
{
	private WeibullAnalysis analysis;
	private FaultTreeModel model;
	/// <summary>
	/// Position of this set in the model, or -1. A value of -1 hides the Dependencies button and
	/// makes its handler return; any other value lets a duplicate-ID match at the same index pass
	/// in okButton_Click.
	/// </summary>
	private int setIndex;
	/// <summary>
	/// False while UpdateDialog rebuilds the grid, and true once all rows have been added.
	/// </summary>
	private bool gridLoaded;
	/// <summary>
	/// Grid positions 0 to 6 of each logical column, assigned in UpdateDialog section 3 from the
	/// analysis Basis; every cell read or write in this form goes through these fields rather than
	/// fixed indexes.
	/// </summary>
	private int timeColumn;
	private int disabledColumn;
	private int suspendedColumn;
	private int installDateColumn;
	private int failureDateColumn;
	private int quantityColumn;
	private int referenceColumn;
	private System.ComponentModel.IContainer components = null;
	private TabControl tabControl;
	private TabPage generalTab;
	private TextBox idText;
	private Label idLabel;
	private Label descriptionLabel;
	private TextBox description;
	private TabPage notesTab;
	private Button cancel;
	private Button okButton;
	private TabPage analysisTab;
	private GroupBox groupBox1;
	private GroupBox groupBox2;
	private RadioButton nelson;
	private RadioButton rank95;
	private RadioButton rank90;
	private RadioButton medianRank;
	private GroupBox groupBox3;
	private RadioButton method2;
	private RadioButton method1;
	private Label failureDistributionLabel;
	private ComboBox type;
	private TextBox noRegions;
	private Label label4;
	private TabPage itemsTab;
	private DataGridView itemGrid;
	private TextBox pText;
	private Label label3;
	private TextBox bText;
	private Label quantityLab;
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
	private GroupBox groupBox4;
	private RadioButton precision9;
	private RadioButton precision6;
	private RadioButton precision3;
	private RadioButton precision4;
	private RadioButton precision2;
    private Button dependencyButton;

    /// <summary>
    /// Selects which tab is shown when the form loads.
    /// </summary>
    public enum InitialTab
    {
        General,
        Analysis,
        Notes,
        Items
    }

    public InitialTab startTab;

    public WeibullSetForm(FaultTreeModel ownerModel, int index, WeibullAnalysis weibullAnalysis, InitialTab initialTab)
    {
        // Controls must be created before SetFormLanguage is handed the form; nothing is copied
        // into the controls until Load.
        InitializeComponent();

        Service.SetFormLanguage(this, false);

        model = ownerModel;
        setIndex = index;
        analysis = weibullAnalysis;

        startTab = initialTab;
    }

    private void WeibullSetForm_Load(object sender, EventArgs e)
    {
        // All sections are filled first so the chosen tab opens already populated.
        UpdateDialog(0);

        if (startTab == InitialTab.General)
            tabControl.SelectedTab = generalTab;
        else if (startTab == InitialTab.Analysis)
            tabControl.SelectedTab = analysisTab;
        else if (startTab == InitialTab.Notes)
            tabControl.SelectedTab = notesTab;
        else if (startTab == InitialTab.Items)
            tabControl.SelectedTab = itemsTab;
    }

    //--------------------------------------------------------------------------
    // Method: UpdateDialog
    // Descr:  Update dialog box with Data & corresponding templates
    //			 section : 0 - all; 1 - Data; 2 - types; 3 - items; 4 - notes; 5 - precision
    //--------------------------------------------------------------------------
    private void UpdateDialog(int section)
    {
        int i;
        TreeEntry2 objTemp;
        int iSelIndex;
        TreeEntry2 objTemp2;

        // Initialise textbox lengths

        if (section == 0)
        {
            idText.MaxLength = ProjectDataManager.DefaultWidth;
            description.MaxLength = ProjectDataManager.MaxStringLength;

            // Appends to the existing caption rather than replacing it, so each section-0 call
            // adds another suffix.
            if (analysis.Notes.Length > 0)
                this.Text = this.Text + " - " + analysis.Title + " : " + analysis.Notes;
            else
                this.Text = this.Text + " - " + analysis.Title;

            // When the model flag is set, typed IDs are forced to upper case.
            if (model.UseCustomPalette == true)
                idText.CharacterCasing = CharacterCasing.Upper;

            if (setIndex == -1)
                dependencyButton.Visible = false;
        }

        if ((section == 0) || (section == 1))
		{
			idText.Text = analysis.Title;
			description.Text = analysis.Notes;

			bText.Text = ValueConverter.FormatNumber (analysis.BPercentage);
			pText.Text = ValueConverter.FormatNumber (analysis.EvaluationTime);
			noRegions.Text = ValueConverter.FormatInteger(analysis.DecimalPlaces);

			// Each radio button is set explicitly, so exactly one per group is checked when the
			// stored enum matches a button, and none is checked otherwise.
			if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
				method1.Checked = true;
			else
				method1.Checked = false;

			if (analysis.Basis == WeibullAnalysis.TimeBasis.Date)
				method2.Checked = true;
			else
				method2.Checked = false;

			if (analysis.Ranking == WeibullAnalysis.RankingMethod.MedianRank)
				medianRank.Checked = true;
			else
				medianRank.Checked = false;

			if (analysis.Ranking == WeibullAnalysis.RankingMethod.Percentile90)
				rank90.Checked = true;
			else
				rank90.Checked = false;

			if (analysis.Ranking == WeibullAnalysis.RankingMethod.Percentile95)
				rank95.Checked = true;
			else
				rank95.Checked = false;

			if (analysis.Ranking == WeibullAnalysis.RankingMethod.NelsonRank)
				nelson.Checked = true;
			else
				nelson.Checked = false;
		}

		if ((section == 0) || (section == 2))
		{
			type.BeginUpdate ();
			type.Items.Clear ();

			// The combo is Sorted, so the not-set entry's position depends on sorting; that is why
			// the current choice below is found by exact text rather than by index.
			type.Items.Add (ValueConverter.GetNotSetLabel());
			for (i = 0; i < model.WeibullSetTypeCount(); i++)
			{
				objTemp = model.GetWeibullSetType(i);
				type.Items.Add (objTemp.name);
    	    }
    	
       		// to get the current selected index of typeBox - check type-id
			// check if -1 or null
			iSelIndex = -1;

			// If the stored type index names no entry, FindStringExact gives -1 and the combo
			// shows no selection. Assigning SelectedIndex raises type_SelectedIndexChanged, which
			// writes the index back into the analysis.
			if (analysis.SelectedIndex == -1)
			{
				iSelIndex = type.FindStringExact (ValueConverter.GetNotSetLabel());
			}
			else
			{
				objTemp2 = model.GetWeibullSetType(analysis.SelectedIndex);
				iSelIndex = type.FindStringExact (objTemp2.name);
			}

			type.SelectedIndex = iSelIndex;
   	
    	    type.EndUpdate ();
		}

		if ((section == 0) || (section == 3))
		{
			// Time basis puts Time at position 0 and both dates at 5 and 6; Date basis puts
			// install and failure dates at 0 and 1 and Time last at 6. The other four columns keep
			// their relative order in both layouts.
			gridLoaded = false;
			if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
			{
				timeColumn = 0;
				suspendedColumn = 1;
				disabledColumn = 2;
				quantityColumn = 3;
				referenceColumn = 4;
				installDateColumn = 5;
				failureDateColumn = 6;
			}
			else
			{
				installDateColumn = 0;
				failureDateColumn = 1;
				suspendedColumn = 2;
				disabledColumn = 3;
				quantityColumn = 4;
				referenceColumn = 5;
				timeColumn = 6;
			}

			// set font
			System.Drawing.Font gridColumnFont = new System.Drawing.Font(StartupSettings.Settings.fontGridColumnsName, StartupSettings.Settings.fontGridColumnsSize, (FontStyle)StartupSettings.Settings.fontGridColumnsStyle);
			System.Drawing.Color gridColumnColor = ValueConverter.ColorFromArgb((int)StartupSettings.Settings.fontGridColumnsColor);

			System.Drawing.Font gridFont = new System.Drawing.Font(StartupSettings.Settings.fontGridCellsName, StartupSettings.Settings.fontGridCellsSize, (FontStyle) StartupSettings.Settings.fontGridCellsStyle);
			Color color = ValueConverter.ColorFromArgb ((int) StartupSettings.Settings.fontGridCellsColor);

			// Grid cell and header fonts and colours come from the startup settings each time the
			// grid is rebuilt.
			itemGrid.Font = gridFont;
			itemGrid.ForeColor = color;
			itemGrid.ColumnHeadersDefaultCellStyle.Font = gridColumnFont;
			itemGrid.ColumnHeadersDefaultCellStyle.ForeColor = gridColumnColor;
   	
			// Old rows and columns are removed so the previous column order cannot survive a basis
			// change.
			itemGrid.Rows.Clear ();
			itemGrid.Columns.Clear ();

			TableDefinition columnHeading = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.ItemColumns);
			// The if-chain picks which logical column sits at position j, so columns are added in
			// display order; for example, under Date basis j = 0 builds InstallDate.
			for (int j = 0; j < 7; j++)
			{
				DataGridViewColumn column = new DataGridViewColumn ();

				if (j == timeColumn)
				{
					columnHeading.SelectColumn (2);
					column.Name = "Time";
					column.HeaderText = Translator.Translate ("Time");
					column.Width = 80;
					// Only the input used by the current basis is editable: Time under Time basis,
					// and the two dates under Date basis.
					if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
					{
						column.ReadOnly = false;
					}
					else
					{
						column.ReadOnly = true;
					}
        	        
					DataGridViewCell cellTemplate = new DataGridViewTextBoxCell ();
					column.CellTemplate = cellTemplate;
				}
				else if (j == disabledColumn)
				{
					columnHeading.SelectColumn (4);
					column.Name = "Disabled";
					column.HeaderText = Translator.Translate ("Disabled");
					column.Width = 80;
					DataGridViewCell cellTemplate = new DataGridViewCheckBoxCell ();
					column.CellTemplate = cellTemplate;
				}
				else if (j == suspendedColumn)
				{
					columnHeading.SelectColumn (3);
					column.Name = "Suspended";
					column.HeaderText = Translator.Translate ("Suspended");
					column.Width = 80;
					DataGridViewCell cellTemplate = new DataGridViewCheckBoxCell ();
					column.CellTemplate = cellTemplate;
				}
				else if (j == installDateColumn)
				{
					columnHeading.SelectColumn (8);
					column.Name = "InstallDate";
					column.HeaderText = Translator.Translate ("Install date");
					column.Width = 140;
					if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
					{
						column.ReadOnly = true;
					}
					else
					{
						column.ReadOnly = false;
					}

					DataGridViewCell cellTemplate = new DataGridViewTextBoxCell ();
					column.CellTemplate = cellTemplate;
				}
				else if (j == failureDateColumn)
				{
					columnHeading.SelectColumn (9);
					column.Name = "FailureDate";
					column.HeaderText = Translator.Translate ("Failure date");
					column.Width = 140;
					if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
					{
						column.ReadOnly = true;
					}
					else
					{
						column.ReadOnly = false;
					}
					
					DataGridViewCell cellTemplate = new DataGridViewTextBoxCell ();
					column.CellTemplate = cellTemplate;
				}
				else if (j == quantityColumn)
				{
					columnHeading.SelectColumn (5);
					column.Name = "Quantity";
					column.HeaderText = Translator.Translate ("Quantity");
					column.Width = 80;
					DataGridViewCell cellTemplate = new DataGridViewTextBoxCell ();
					column.CellTemplate = cellTemplate;
				}
				else if (j == referenceColumn)
				{
					columnHeading.SelectColumn (6);
					column.Name = "ReferenceID";
					column.HeaderText = Translator.Translate ("Reference ID");
					column.Width = 180;
					DataGridViewCell cellTemplate = new DataGridViewTextBoxCell ();
					column.CellTemplate = cellTemplate;
				}

				itemGrid.Columns.Add (column);
			}

			// Rows are built as an array and added in one AddRange call. Each row's Tag holds the
			// item index it was loaded from, and each cell type matches its column: check boxes
			// for Disabled and Suspended, text otherwise.
			DataGridViewRow[] rows = new DataGridViewRow[analysis.GetItemCount()];
			for (int l = 0; l < analysis.GetItemCount(); l++)
			{
				rows[l] = new DataGridViewRow ();
				rows[l].Tag = l;

				for (int j = 0; j < itemGrid.Columns.Count; j++)
				{
					DataGridViewCell cellTemplate;

					if (j == disabledColumn)
					{
						cellTemplate = new DataGridViewCheckBoxCell ();
					}
					else if (j == suspendedColumn)
					{
						cellTemplate = new DataGridViewCheckBoxCell ();
					}
					else
					{
						cellTemplate = new DataGridViewTextBoxCell ();
					}

					rows[l].Cells.Add (cellTemplate);
				}
			}

			for (int l = 0; l < analysis.GetItemCount(); l++)
			{
				SampleSettings item = analysis.GetItem(l);

				// Check-box cells receive bools; all other cells receive text formatted by
				// ValueConverter.
				rows[l].Cells[timeColumn].Value = ValueConverter.FormatNumber (item.Offset);
				rows[l].Cells[disabledColumn].Value = item.IsInclusive;
				rows[l].Cells[suspendedColumn].Value = item.IsActive;
				rows[l].Cells[installDateColumn].Value = ValueConverter.FormatDateTime (item.MinDate);
				rows[l].Cells[failureDateColumn].Value = ValueConverter.FormatDateTime (item.MaxDate);
				rows[l].Cells[quantityColumn].Value = ValueConverter.FormatInteger (item.Scale);
                rows[l].Cells[referenceColumn].Value = item.Format;

				// Beige marks the read-only cells of the current basis.
				if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
				{
					rows[l].Cells[installDateColumn].Style.BackColor = Color.Beige;
					rows[l].Cells[failureDateColumn].Style.BackColor = Color.Beige;
				}
				else
				{
					rows[l].Cells[timeColumn].Style.BackColor = Color.Beige;
				}
			}

			itemGrid.Rows.AddRange (rows);
			gridLoaded = true;
		}

		if ((section == 0) || (section == 4))
		{
			// Note page captions come from ExportPaths[0] to [7], so the model must supply at
			// least eight entries.
			notes1.Text = analysis.ReferenceNumber;
			notes2.Text = analysis.Customer;
			notes3.Text = analysis.Project;
			notes4.Text = analysis.Operator;
			notes5.Text = analysis.Location;
			notes6.Text = analysis.Equipment;
			notes7.Text = analysis.Comments;
			notes8.Text = analysis.Description;

			notes1.MaxLength = ProjectDataManager.RowLimit;
			notes2.MaxLength = ProjectDataManager.RowLimit;
			notes3.MaxLength = ProjectDataManager.RowLimit;
			notes4.MaxLength = ProjectDataManager.RowLimit;
			notes5.MaxLength = ProjectDataManager.RowLimit;
			notes6.MaxLength = ProjectDataManager.RowLimit;
			notes7.MaxLength = ProjectDataManager.RowLimit;
			notes8.MaxLength = ProjectDataManager.RowLimit;

			// Tab captions are replaced at load, so the designer's default tab texts are never
			// shown.
			notes1Tab.Text = model.ExportPaths[0];
			notes2Tab.Text = model.ExportPaths[1];
			notes3Tab.Text = model.ExportPaths[2];
			notes4Tab.Text = model.ExportPaths[3];
			notes5Tab.Text = model.ExportPaths[4];
			notes6Tab.Text = model.ExportPaths[5];
			notes7Tab.Text = model.ExportPaths[6];
			notes8Tab.Text = model.ExportPaths[7];
		}

		if ((section == 0) || (section == 5))
		{
			// Same explicit pattern as the ranking buttons: one button checked for a known
			// precision, none for any other value.
			if (analysis.Precision == ValueConverter.DigitPrecision.Digits2)
				precision2.Checked = true;
			else
				precision2.Checked = false;

			if (analysis.Precision == ValueConverter.DigitPrecision.Digits3)
				precision3.Checked = true;
			else
				precision3.Checked = false;

			if (analysis.Precision == ValueConverter.DigitPrecision.Digits4)
				precision4.Checked = true;
			else
				precision4.Checked = false;

			if (analysis.Precision == ValueConverter.DigitPrecision.Digits6)
				precision6.Checked = true;
			else
				precision6.Checked = false;

			if (analysis.Precision == ValueConverter.DigitPrecision.Digits9)
				precision9.Checked = true;
			else
				precision9.Checked = false;
		}
	}
	//----------------------------------
	// End UpdateDialog
	//----------------------------------
	private void okButton_Click(object sender, EventArgs e)
	{
		// Every control is written into the analysis before any check, so a rejected OK still
		// leaves these values changed. In each radio if-chain, the stored value stays as it was if
		// no button is checked.
		analysis.Title = idText.Text.Trim();
		analysis.Notes = description.Text.Trim();
		analysis.BPercentage = ValueConverter.ParseDouble(bText.Text);
		analysis.EvaluationTime = ValueConverter.ParseDouble(pText.Text);
		analysis.DecimalPlaces = ValueConverter.ParseInt(noRegions.Text);

		if (medianRank.Checked)
			analysis.Ranking = WeibullAnalysis.RankingMethod.MedianRank;
		else if (rank90.Checked)
			analysis.Ranking = WeibullAnalysis.RankingMethod.Percentile90;
		else if (rank95.Checked)
			analysis.Ranking = WeibullAnalysis.RankingMethod.Percentile95;
		else if (nelson.Checked)
			analysis.Ranking = WeibullAnalysis.RankingMethod.NelsonRank;

		if (precision2.Checked)
			analysis.Precision = ValueConverter.DigitPrecision.Digits2;
		else if (precision3.Checked)
			analysis.Precision = ValueConverter.DigitPrecision.Digits3;
		else if (precision4.Checked)
			analysis.Precision = ValueConverter.DigitPrecision.Digits4;
		else if (precision6.Checked)
			analysis.Precision = ValueConverter.DigitPrecision.Digits6;
		else if (precision9.Checked)
			analysis.Precision = ValueConverter.DigitPrecision.Digits9;

		if (method1.Checked)
			analysis.Basis = WeibullAnalysis.TimeBasis.Time;
		else if (method2.Checked)
			analysis.Basis = WeibullAnalysis.TimeBasis.Date;

		analysis.ReferenceNumber = notes1.Text.Trim();
		analysis.Customer = notes2.Text.Trim();
		analysis.Project = notes3.Text.Trim();
		analysis.Operator = notes4.Text.Trim();
		analysis.Location = notes5.Text.Trim();
		analysis.Equipment = notes6.Text.Trim();
		analysis.Comments = notes7.Text.Trim();
		analysis.Description = notes8.Text.Trim();


		//Verify id is unique
		int index = model.FindWeibullSet(analysis.Title);
		// FindWeibullSet returns -1 when no set has this title. A match at this form's own index
		// is accepted: editing set 3 and finding 3 passes, but finding 5 shows the error and keeps
		// the dialog open.
		if ((index != -1) && (setIndex != index))
		{
			MessageHelper.ShowMessage(Translator.Translate("ID exists already - specify a unique ID"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}

		// ReadItems returns true when any row is invalid; it has already replaced the analysis
		// items and highlighted the bad cells.
		if (ReadItems())
		{
			MessageHelper.ShowMessage(Translator.Translate("Invalid item data - see highlighted fields in 'Items' tab"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
			return;
		}
		else
		{
			// Items are sorted before IsValid is asked; if it returns false, the dialog stays open
			// without a message here.
			analysis.BuildSortedItems();

			if (analysis.IsValid())
			{
				DialogResult = DialogResult.OK;
			}
		}
	}
	/// <summary>
	/// Rebuilds the analysis item list from the grid in row order and colours each checked cell;
	/// returns true if any row failed. The final grid row is the new-row placeholder and is
	/// skipped.
	/// </summary>
	private bool ReadItems()
	{
		//----------------------------------
		// Read items from grid and highlight invalid cells
		//----------------------------------
		bool bError = false;
		analysis.ClearItems();

		for (int i = 0; i < itemGrid.Rows.Count - 1; i++)
		{
			int ix = analysis.AddItem();
			SampleSettings item = analysis.GetItem (ix);

			// FormattedValue is used so check-box cells yield text that IsTrueText can read, and
			// every cell is parsed the same way.
			item.Offset = ValueConverter.ParseDouble (itemGrid.Rows[i].Cells[timeColumn].FormattedValue.ToString().Trim());
			item.IsInclusive = ValueConverter.IsTrueText (itemGrid.Rows[i].Cells[disabledColumn].FormattedValue.ToString().Trim());
			item.IsActive = ValueConverter.IsTrueText (itemGrid.Rows[i].Cells[suspendedColumn].FormattedValue.ToString().Trim());
			item.MinDate = ValueConverter.ParseDateTicks (itemGrid.Rows[i].Cells[installDateColumn].FormattedValue.ToString().Trim());
			item.MaxDate = ValueConverter.ParseDateTicks (itemGrid.Rows[i].Cells[failureDateColumn].FormattedValue.ToString().Trim());
			item.Scale = ValueConverter.ParseInt (itemGrid.Rows[i].Cells[quantityColumn].FormattedValue.ToString().Trim());
            item.Format = itemGrid.Rows[i].Cells[referenceColumn].FormattedValue.ToString().Trim();

			// Under Date basis, ComputeItemTimes runs after each row is read and before the Offset
			// test below, whose highlighting then falls on the date cells instead of the time
			// cell.
			if (analysis.Basis == WeibullAnalysis.TimeBasis.Date)
			{
				analysis.ComputeItemTimes ();
			}

			// Offset must be strictly positive; a time of "0" sets the error and turns the cells
			// for the active basis red, with red also used as the selection colour so it stays
			// visible on selected rows.
			if (item.Offset <= 0.0)
			{
				bError = true;
				if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
				{
					itemGrid.Rows[i].Cells[timeColumn].Style.BackColor = Color.Red;
					itemGrid.Rows[i].Cells[timeColumn].Style.SelectionBackColor = Color.Red;
					itemGrid.Rows[i].Cells[installDateColumn].Style.BackColor = Color.Beige;
					itemGrid.Rows[i].Cells[installDateColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
					itemGrid.Rows[i].Cells[failureDateColumn].Style.BackColor = Color.Beige;
					itemGrid.Rows[i].Cells[failureDateColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
				}
				else
				{
					itemGrid.Rows[i].Cells[timeColumn].Style.BackColor = Color.White;
					itemGrid.Rows[i].Cells[timeColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
					itemGrid.Rows[i].Cells[installDateColumn].Style.BackColor = Color.Red;
					itemGrid.Rows[i].Cells[installDateColumn].Style.SelectionBackColor = Color.Red;
					itemGrid.Rows[i].Cells[failureDateColumn].Style.BackColor = Color.Red;
					itemGrid.Rows[i].Cells[failureDateColumn].Style.SelectionBackColor = Color.Red;
				}
			}
			else
			{
				// A valid row resets the time cell to white and both date cells to beige,
				// whichever basis is active.
				itemGrid.Rows[i].Cells[timeColumn].Style.BackColor = Color.White;
				itemGrid.Rows[i].Cells[timeColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
				itemGrid.Rows[i].Cells[installDateColumn].Style.BackColor = Color.Beige;
				itemGrid.Rows[i].Cells[installDateColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
				itemGrid.Rows[i].Cells[failureDateColumn].Style.BackColor = Color.Beige;
				itemGrid.Rows[i].Cells[failureDateColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
			}

			// Quantity must be at least 1; "0" or a negative count is flagged red.
			if (item.Scale < 1)
			{
				bError = true;
				itemGrid.Rows[i].Cells[quantityColumn].Style.BackColor = Color.Red;
				itemGrid.Rows[i].Cells[quantityColumn].Style.SelectionBackColor = Color.Red;
			}
			else
			{
				itemGrid.Rows[i].Cells[quantityColumn].Style.BackColor = Color.White;
				itemGrid.Rows[i].Cells[quantityColumn].Style.SelectionBackColor = itemGrid.DefaultCellStyle.SelectionBackColor;
			}
		}

		return (bError);
	}

    /// <summary>
    /// Maps the chosen name to a model type index; with no selection an empty string is looked up
    /// instead. The analysis is updated at once, not on OK.
    /// </summary>
    private void type_SelectedIndexChanged(object sender, EventArgs e)
    {
	 	int iTemp;

	 	string objTypeString = "";
        
        // check for -1 i.e. maybe cleared
	 	if (type.SelectedIndex >= 0)
        	objTypeString = (string) type.Items[type.SelectedIndex];

		iTemp = model.FindWeibullSetType (objTypeString);

		if (iTemp != analysis.SelectedIndex)
        	analysis.SelectedIndex = iTemp;
    }

	private void itemGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
	{
	}

	/// <summary>
	/// With a handler attached, even an empty one, the grid does not show its default error dialog
	/// for cell value errors.
	/// </summary>
	private void itemGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
	{
	}

	/// <summary>
	/// Deletes all selected rows. Selection is recorded first and rows are removed from the bottom
	/// up, so each RemoveAt leaves lower indexes unchanged; starting at Count - 2 skips the new-row
	/// placeholder. With fewer than two rows, only the placeholder exists and nothing is done.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		if (itemGrid.Rows.Count < 2)
			return;

		bool[] selected = new bool[itemGrid.Rows.Count - 1];

		for (int i = itemGrid.Rows.Count - 2; i >= 0; i--)
		{
			if (itemGrid.Rows[i].Selected == true)
				selected[i] = true;
			else
				selected[i] = false;
		}

		for (int i = itemGrid.Rows.Count - 2; i >= 0; i--)
		{
			if (selected[i] == true)
				itemGrid.Rows.RemoveAt (i);
		}
	}

	/// <summary>
	/// Seeds a newly added row from a fresh SampleSettings: default dates and beige date cells
	/// under Time basis, a beige time cell under Date basis, and the default quantity in both.
	/// </summary>
	private void itemGrid_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
	{
  		SampleSettings mfpc = new SampleSettings();

		if (analysis.Basis == WeibullAnalysis.TimeBasis.Time)
		{
			e.Row.Cells[installDateColumn].Value = ValueConverter.FormatDateTime (mfpc.MinDate);
			e.Row.Cells[failureDateColumn].Value = ValueConverter.FormatDateTime (mfpc.MaxDate);
			e.Row.Cells[installDateColumn].Style.BackColor = Color.Beige;
			e.Row.Cells[failureDateColumn].Style.BackColor = Color.Beige;
		}
		else
		{
			e.Row.Cells[timeColumn].Style.BackColor = Color.Beige;
		}
        
		e.Row.Cells[quantityColumn].Value = ValueConverter.FormatInteger (mfpc.Scale);
	}

	/// <summary>
	/// Both method radios share this handler. Comparing the stored Basis with the now-checked radio
	/// lets it act once per switch; once Basis is updated, the second event finds them matching and
	/// does nothing, as do the Checked assignments in UpdateDialog. The grid is read into the items
	/// before Basis changes so edits survive the rebuild, and the error result of ReadItems is
	/// ignored here.
	/// </summary>
	private void method1_CheckedChanged(object sender, EventArgs e)
	{
		if ((analysis.Basis == WeibullAnalysis.TimeBasis.Time) && (method2.Checked == true))
		{
			ReadItems ();
			analysis.Basis = WeibullAnalysis.TimeBasis.Date;
			UpdateDialog (3);
		}
		else if ((analysis.Basis == WeibullAnalysis.TimeBasis.Date) && (method1.Checked == true))
		{
			ReadItems ();
			analysis.Basis = WeibullAnalysis.TimeBasis.Time;
			UpdateDialog (3);
		}
	}

	/// <summary>
	/// F1 help opens the page for the tab currently shown.
	/// </summary>
	private void WeibullSetForm_HelpRequested(object sender, HelpEventArgs e)
	{
		if (tabControl.SelectedTab == generalTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_General.htm");
		}
		else if (tabControl.SelectedTab == analysisTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_Analysis.htm");
		}
		else if (tabControl.SelectedTab == notesTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_Notes.htm");
		}
		else if (tabControl.SelectedTab == itemsTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_Items.htm");
		}
	}
	private void WeibullSetForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling stops the form from entering its title-bar help-cursor mode, so the help page
		// opens directly instead.
		e.Cancel = true;
		if (tabControl.SelectedTab == generalTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_General.htm");
		}
		else if (tabControl.SelectedTab == analysisTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_Analysis.htm");
		}
		else if (tabControl.SelectedTab == notesTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_Notes.htm");
		}
		else if (tabControl.SelectedTab == itemsTab)
		{
			HelpLauncher.ShowHelp("Weibull_Set_Form_Items.htm");
		}
	}
	//******************************************************************************
	// dependencyButton_Click
	//
	// Job: To display dependencies of this Weibull set
	//
	//******************************************************************************
    private void dependencyButton_Click(object sender, EventArgs e)
    {
        // The Dependencies button is hidden when setIndex is -1; this guard also covers calls made
        // by other means.
        if (setIndex == -1)
            return;

        // The set is described by its object type, model and index, and the model is asked for
        // every reference to it; the results are shown in a modal child dialog.
        ObjectSlot dependentObj = new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, model, setIndex, -1, -1);
        SlotList ownersDescendants = model.FindReferences(dependentObj, FaultTreeModel.ObjectType.NULLOBJECT);
        DependenciesForm dependenciesForm = new DependenciesForm(dependentObj, ownersDescendants);

        dependenciesForm.ShowDialog(this);
    }
#region Windows Form Designer generated code
    /// <summary>
    /// Releases the components container along with the form.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
		if( disposing )
		{
			if (components != null)
			{
				components.Dispose();
			}
    	}

		base.Dispose(disposing);
	}
	/// <summary>
	/// Builds the control tree and wires the events: type selection, both method radios to one
	/// handler, grid defaults and errors, OK, Load and both help paths. Cancel closes through its
	/// DialogResult, while OK has none and closes only when okButton_Click sets it.
	/// </summary>
	private void InitializeComponent()
	{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeibullSetForm));
        this.tabControl = new System.Windows.Forms.TabControl();
        this.generalTab = new System.Windows.Forms.TabPage();
        this.noRegions = new System.Windows.Forms.TextBox();
        this.label4 = new System.Windows.Forms.Label();
        this.failureDistributionLabel = new System.Windows.Forms.Label();
        this.idText = new System.Windows.Forms.TextBox();
        this.type = new System.Windows.Forms.ComboBox();
        this.idLabel = new System.Windows.Forms.Label();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.description = new System.Windows.Forms.TextBox();
        this.analysisTab = new System.Windows.Forms.TabPage();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.precision9 = new System.Windows.Forms.RadioButton();
        this.precision6 = new System.Windows.Forms.RadioButton();
        this.precision3 = new System.Windows.Forms.RadioButton();
        this.precision4 = new System.Windows.Forms.RadioButton();
        this.precision2 = new System.Windows.Forms.RadioButton();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.method2 = new System.Windows.Forms.RadioButton();
        this.method1 = new System.Windows.Forms.RadioButton();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.nelson = new System.Windows.Forms.RadioButton();
        this.rank95 = new System.Windows.Forms.RadioButton();
        this.rank90 = new System.Windows.Forms.RadioButton();
        this.medianRank = new System.Windows.Forms.RadioButton();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.pText = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.bText = new System.Windows.Forms.TextBox();
        this.quantityLab = new System.Windows.Forms.Label();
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
        this.okButton = new System.Windows.Forms.Button();
        this.dependencyButton = new System.Windows.Forms.Button();
        this.tabControl.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.analysisTab.SuspendLayout();
        this.groupBox4.SuspendLayout();
        this.groupBox3.SuspendLayout();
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
        this.tabControl.Size = new System.Drawing.Size(537, 282);
        this.tabControl.TabIndex = 0;
        this.tabControl.TabStop = false;
        // 
        // generalTab
        // 
        this.generalTab.Controls.Add(this.noRegions);
        this.generalTab.Controls.Add(this.label4);
        this.generalTab.Controls.Add(this.failureDistributionLabel);
        this.generalTab.Controls.Add(this.idText);
        this.generalTab.Controls.Add(this.type);
        this.generalTab.Controls.Add(this.idLabel);
        this.generalTab.Controls.Add(this.descriptionLabel);
        this.generalTab.Controls.Add(this.description);
        this.generalTab.Location = new System.Drawing.Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Padding = new System.Windows.Forms.Padding(3);
        this.generalTab.Size = new System.Drawing.Size(529, 256);
        this.generalTab.TabIndex = 0;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        // 
        // noRegions
        // 
        this.noRegions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.noRegions.Location = new System.Drawing.Point(434, 168);
        this.noRegions.Name = "noRegions";
        this.noRegions.Size = new System.Drawing.Size(77, 20);
        this.noRegions.TabIndex = 3;
        // 
        // label4
        // 
        this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.label4.Location = new System.Drawing.Point(137, 171);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(291, 13);
        this.label4.TabIndex = 24;
        this.label4.Text = "Number of regions in rate plot:";
        this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // failureDistributionLabel
        // 
        this.failureDistributionLabel.Location = new System.Drawing.Point(6, 65);
        this.failureDistributionLabel.Name = "failureDistributionLabel";
        this.failureDistributionLabel.Size = new System.Drawing.Size(72, 13);
        this.failureDistributionLabel.TabIndex = 22;
        this.failureDistributionLabel.Text = "Type:";
        this.failureDistributionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // idText
        // 
        this.idText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.idText.Location = new System.Drawing.Point(81, 36);
        this.idText.Name = "id";
        this.idText.Size = new System.Drawing.Size(430, 20);
        this.idText.TabIndex = 0;
        // 
        // type
        // 
        this.type.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.type.FormattingEnabled = true;
        this.type.Location = new System.Drawing.Point(81, 62);
        this.type.MaxDropDownItems = 16;
        this.type.Name = "type";
        this.type.Size = new System.Drawing.Size(430, 21);
        this.type.Sorted = true;
        this.type.TabIndex = 1;
        this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);
        // 
        // idLabel
        // 
        this.idLabel.Location = new System.Drawing.Point(18, 39);
        this.idLabel.Name = "idLabel";
        this.idLabel.Size = new System.Drawing.Size(60, 13);
        this.idLabel.TabIndex = 3;
        this.idLabel.Text = "ID:";
        this.idLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Location = new System.Drawing.Point(0, 92);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Size = new System.Drawing.Size(78, 13);
        this.descriptionLabel.TabIndex = 5;
        this.descriptionLabel.Text = "Description:";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // description
        // 
        this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.description.Location = new System.Drawing.Point(81, 89);
        this.description.Multiline = true;
        this.description.Name = "description";
        this.description.Size = new System.Drawing.Size(430, 60);
        this.description.TabIndex = 2;
        // 
        // analysisTab
        // 
        this.analysisTab.Controls.Add(this.groupBox4);
        this.analysisTab.Controls.Add(this.groupBox3);
        this.analysisTab.Controls.Add(this.groupBox2);
        this.analysisTab.Controls.Add(this.groupBox1);
        this.analysisTab.Location = new System.Drawing.Point(4, 22);
        this.analysisTab.Name = "analysisTab";
        this.analysisTab.Size = new System.Drawing.Size(529, 256);
        this.analysisTab.TabIndex = 2;
        this.analysisTab.Text = "Analysis";
        this.analysisTab.UseVisualStyleBackColor = true;
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.precision9);
        this.groupBox4.Controls.Add(this.precision6);
        this.groupBox4.Controls.Add(this.precision3);
        this.groupBox4.Controls.Add(this.precision4);
        this.groupBox4.Controls.Add(this.precision2);
        this.groupBox4.Location = new System.Drawing.Point(300, 163);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new System.Drawing.Size(209, 79);
        this.groupBox4.TabIndex = 3;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = "Parameter precision";
        // 
        // precision9
        // 
        this.precision9.AutoSize = true;
        this.precision9.Location = new System.Drawing.Point(73, 49);
        this.precision9.Name = "precision9";
        this.precision9.Size = new System.Drawing.Size(31, 17);
        this.precision9.TabIndex = 4;
        this.precision9.TabStop = true;
        this.precision9.Text = "9";
        this.precision9.UseVisualStyleBackColor = true;
        // 
        // precision6
        // 
        this.precision6.AutoSize = true;
        this.precision6.Location = new System.Drawing.Point(13, 49);
        this.precision6.Name = "precision6";
        this.precision6.Size = new System.Drawing.Size(31, 17);
        this.precision6.TabIndex = 3;
        this.precision6.TabStop = true;
        this.precision6.Text = "6";
        this.precision6.UseVisualStyleBackColor = true;
        // 
        // precision3
        // 
        this.precision3.AutoSize = true;
        this.precision3.Location = new System.Drawing.Point(73, 27);
        this.precision3.Name = "precision3";
        this.precision3.Size = new System.Drawing.Size(31, 17);
        this.precision3.TabIndex = 1;
        this.precision3.TabStop = true;
        this.precision3.Text = "3";
        this.precision3.UseVisualStyleBackColor = true;
        // 
        // precision4
        // 
        this.precision4.AutoSize = true;
        this.precision4.Location = new System.Drawing.Point(133, 27);
        this.precision4.Name = "precision4";
        this.precision4.Size = new System.Drawing.Size(31, 17);
        this.precision4.TabIndex = 2;
        this.precision4.TabStop = true;
        this.precision4.Text = "4";
        this.precision4.UseVisualStyleBackColor = true;
        // 
        // precision2
        // 
        this.precision2.AutoSize = true;
        this.precision2.Location = new System.Drawing.Point(13, 27);
        this.precision2.Name = "precision2";
        this.precision2.Size = new System.Drawing.Size(31, 17);
        this.precision2.TabIndex = 0;
        this.precision2.TabStop = true;
        this.precision2.Text = "2";
        this.precision2.UseVisualStyleBackColor = true;
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.method2);
        this.groupBox3.Controls.Add(this.method1);
        this.groupBox3.Location = new System.Drawing.Point(19, 104);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(264, 79);
        this.groupBox3.TabIndex = 2;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Life calculation method";
        // 
        // method2
        // 
        this.method2.AutoSize = true;
        this.method2.Location = new System.Drawing.Point(14, 45);
        this.method2.Name = "method2";
        this.method2.Size = new System.Drawing.Size(210, 17);
        this.method2.TabIndex = 1;
        this.method2.TabStop = true;
        this.method2.Text = "Method 2 - F/S date (n) - install date (n)";
        this.method2.UseVisualStyleBackColor = true;
        this.method2.CheckedChanged += new System.EventHandler(this.method1_CheckedChanged);
        // 
        // method1
        // 
        this.method1.AutoSize = true;
        this.method1.Location = new System.Drawing.Point(14, 25);
        this.method1.Name = "method1";
        this.method1.Size = new System.Drawing.Size(160, 17);
        this.method1.TabIndex = 0;
        this.method1.TabStop = true;
        this.method1.Text = "Method 1 - user specified life";
        this.method1.UseVisualStyleBackColor = true;
        this.method1.CheckedChanged += new System.EventHandler(this.method1_CheckedChanged);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.nelson);
        this.groupBox2.Controls.Add(this.rank95);
        this.groupBox2.Controls.Add(this.rank90);
        this.groupBox2.Controls.Add(this.medianRank);
        this.groupBox2.Location = new System.Drawing.Point(300, 28);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(209, 124);
        this.groupBox2.TabIndex = 1;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Reliability estimation";
        // 
        // nelson
        // 
        this.nelson.AutoSize = true;
        this.nelson.Location = new System.Drawing.Point(13, 93);
        this.nelson.Name = "nelson";
        this.nelson.Size = new System.Drawing.Size(58, 17);
        this.nelson.TabIndex = 3;
        this.nelson.TabStop = true;
        this.nelson.Text = "Nelson";
        this.nelson.UseVisualStyleBackColor = true;
        // 
        // rank95
        // 
        this.rank95.AutoSize = true;
        this.rank95.Location = new System.Drawing.Point(13, 73);
        this.rank95.Name = "rank95";
        this.rank95.Size = new System.Drawing.Size(69, 17);
        this.rank95.TabIndex = 2;
        this.rank95.TabStop = true;
        this.rank95.Text = "95% rank";
        this.rank95.UseVisualStyleBackColor = true;
        // 
        // rank90
        // 
        this.rank90.AutoSize = true;
        this.rank90.Location = new System.Drawing.Point(13, 53);
        this.rank90.Name = "rank90";
        this.rank90.Size = new System.Drawing.Size(69, 17);
        this.rank90.TabIndex = 1;
        this.rank90.TabStop = true;
        this.rank90.Text = "90% rank";
        this.rank90.UseVisualStyleBackColor = true;
        // 
        // medianRank
        // 
        this.medianRank.AutoSize = true;
        this.medianRank.Location = new System.Drawing.Point(13, 33);
        this.medianRank.Name = "medianRank";
        this.medianRank.Size = new System.Drawing.Size(84, 17);
        this.medianRank.TabIndex = 0;
        this.medianRank.TabStop = true;
        this.medianRank.Text = "Median rank";
        this.medianRank.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.pText);
        this.groupBox1.Controls.Add(this.label3);
        this.groupBox1.Controls.Add(this.bText);
        this.groupBox1.Controls.Add(this.quantityLab);
        this.groupBox1.Location = new System.Drawing.Point(19, 28);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(264, 70);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "B && P values";
        // 
        // pText
        // 
        this.pText.Location = new System.Drawing.Point(139, 32);
        this.pText.Name = "p";
        this.pText.Size = new System.Drawing.Size(47, 20);
        this.pText.TabIndex = 1;
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(106, 35);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(30, 13);
        this.label3.TabIndex = 15;
        this.label3.Text = "P:";
        this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // bText
        // 
        this.bText.Location = new System.Drawing.Point(39, 32);
        this.bText.Name = "b1";
        this.bText.Size = new System.Drawing.Size(47, 20);
        this.bText.TabIndex = 0;
        // 
        // quantityLab
        // 
        this.quantityLab.Location = new System.Drawing.Point(2, 35);
        this.quantityLab.Name = "quantityLab";
        this.quantityLab.Size = new System.Drawing.Size(34, 13);
        this.quantityLab.TabIndex = 9;
        this.quantityLab.Text = "B:";
        this.quantityLab.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // notesTab
        // 
        this.notesTab.Controls.Add(this.tabControl1);
        this.notesTab.Location = new System.Drawing.Point(4, 22);
        this.notesTab.Name = "notesTab";
        this.notesTab.Padding = new System.Windows.Forms.Padding(3);
        this.notesTab.Size = new System.Drawing.Size(529, 256);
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
        this.tabControl1.Location = new System.Drawing.Point(12, 13);
        this.tabControl1.Multiline = true;
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(492, 248);
        this.tabControl1.TabIndex = 1;
        // 
        // notes1Tab
        // 
        this.notes1Tab.Controls.Add(this.notes1);
        this.notes1Tab.Location = new System.Drawing.Point(4, 22);
        this.notes1Tab.Name = "notes1Tab";
        this.notes1Tab.Padding = new System.Windows.Forms.Padding(3);
        this.notes1Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes1.Size = new System.Drawing.Size(472, 210);
        this.notes1.TabIndex = 3;
        // 
        // notes2Tab
        // 
        this.notes2Tab.Controls.Add(this.notes2);
        this.notes2Tab.Location = new System.Drawing.Point(4, 22);
        this.notes2Tab.Name = "notes2Tab";
        this.notes2Tab.Padding = new System.Windows.Forms.Padding(3);
        this.notes2Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes2.Size = new System.Drawing.Size(472, 210);
        this.notes2.TabIndex = 4;
        // 
        // notes3Tab
        // 
        this.notes3Tab.Controls.Add(this.notes3);
        this.notes3Tab.Location = new System.Drawing.Point(4, 22);
        this.notes3Tab.Name = "notes3Tab";
        this.notes3Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes3.Size = new System.Drawing.Size(472, 210);
        this.notes3.TabIndex = 4;
        // 
        // notes4Tab
        // 
        this.notes4Tab.Controls.Add(this.notes4);
        this.notes4Tab.Location = new System.Drawing.Point(4, 22);
        this.notes4Tab.Name = "notes4Tab";
        this.notes4Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes4.Size = new System.Drawing.Size(472, 210);
        this.notes4.TabIndex = 5;
        // 
        // notes5Tab
        // 
        this.notes5Tab.Controls.Add(this.notes5);
        this.notes5Tab.Location = new System.Drawing.Point(4, 22);
        this.notes5Tab.Name = "notes5Tab";
        this.notes5Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes5.Size = new System.Drawing.Size(472, 210);
        this.notes5.TabIndex = 5;
        // 
        // notes6Tab
        // 
        this.notes6Tab.Controls.Add(this.notes6);
        this.notes6Tab.Location = new System.Drawing.Point(4, 22);
        this.notes6Tab.Name = "notes6Tab";
        this.notes6Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes6.Size = new System.Drawing.Size(472, 210);
        this.notes6.TabIndex = 5;
        // 
        // notes7Tab
        // 
        this.notes7Tab.Controls.Add(this.notes7);
        this.notes7Tab.Location = new System.Drawing.Point(4, 22);
        this.notes7Tab.Name = "notes7Tab";
        this.notes7Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes7.Size = new System.Drawing.Size(472, 210);
        this.notes7.TabIndex = 5;
        // 
        // notes8Tab
        // 
        this.notes8Tab.Controls.Add(this.notes8);
        this.notes8Tab.Location = new System.Drawing.Point(4, 22);
        this.notes8Tab.Name = "notes8Tab";
        this.notes8Tab.Size = new System.Drawing.Size(484, 222);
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
        this.notes8.Size = new System.Drawing.Size(472, 210);
        this.notes8.TabIndex = 5;
        // 
        // itemsTab
        // 
        this.itemsTab.Controls.Add(this.button1);
        this.itemsTab.Controls.Add(this.itemGrid);
        this.itemsTab.Location = new System.Drawing.Point(4, 22);
        this.itemsTab.Name = "itemsTab";
        this.itemsTab.Size = new System.Drawing.Size(529, 256);
        this.itemsTab.TabIndex = 3;
        this.itemsTab.Text = "Items";
        this.itemsTab.UseVisualStyleBackColor = true;
        // 
        // button1
        // 
        this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
        this.button1.Location = new System.Drawing.Point(7, 241);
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
        this.itemGrid.Size = new System.Drawing.Size(501, 224);
        this.itemGrid.TabIndex = 5;
        this.itemGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.itemGrid_CellValidating);
        this.itemGrid.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.itemGrid_DefaultValuesNeeded);
        this.itemGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.itemGrid_DataError);
        // 
        // cancel
        // 
        this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(469, 303);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 19;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.Location = new System.Drawing.Point(388, 303);
        this.okButton.Name = "ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 18;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // dependencyButton
        // 
        this.dependencyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.dependencyButton.Location = new System.Drawing.Point(15, 303);
        this.dependencyButton.Name = "dependencyButton";
        this.dependencyButton.Size = new System.Drawing.Size(100, 23);
        this.dependencyButton.TabIndex = 25;
        this.dependencyButton.Text = "Dependencies...";
        this.dependencyButton.UseVisualStyleBackColor = true;
        this.dependencyButton.Click += new System.EventHandler(this.dependencyButton_Click);
        // 
        // WeibullSetForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(560, 335);
        this.Controls.Add(this.dependencyButton);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.okButton);
        this.HelpButton = true;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "WeibullSetForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Weibull Set Properties";
        this.Load += new System.EventHandler(this.WeibullSetForm_Load);
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.WeibullSetForm_HelpButtonClicked);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WeibullSetForm_HelpRequested);
        this.tabControl.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.analysisTab.ResumeLayout(false);
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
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
#endregion
}
