/*
 * Handles the import/export form's events for picking the external database, pairing external
 * tables and columns with application tables and columns, editing per-column filters and
 * multipliers, and opening or saving templates. Most handlers read or modify the shared template
 * object, and changes to it are flagged through template.changeMade, which the open-template
 * handler checks before offering to save. Selection is carried between handlers in
 * SelectedExternalTableName, ColumnName, ExportTableName and ExportColumnName. A table match must
 * exist for SelectedExternalTableName before any column match can be added under it. After a
 * change, handlers call RefreshControls with the codes of the controls that depend on it, and both
 * auto-match handlers close any ADOX catalog they opened before returning.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ADOX;
using ReliabilityWorkbench;

internal partial class ImportExportForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Shows text in the schema preview label, dark red when isError is set and black otherwise.
	/// </summary>
	private void SetSchemaPreview(string text, bool isError)
	{
		schemaPreviewLabel.Text = text;
		if (isError)
		{
			schemaPreviewLabel.ForeColor = Color.DarkRed;
		}
		else
		{
			schemaPreviewLabel.ForeColor = Color.Black;
		}
	}

	/// <summary>
	/// Shows a status message in dark red for errors and dark green otherwise, so a non-error
	/// message is green here where the schema preview uses black.
	/// </summary>
	private void SetMessage(string text, bool isError)
	{
		messageLabel.Text = text;
		if (isError)
		{
			messageLabel.ForeColor = Color.DarkRed;
		}
		else
		{
			messageLabel.ForeColor = Color.DarkGreen;
		}
	}

	/// <summary>
	/// Maps a column's data type to an integer code. TEXT is split by isDate: a date-flagged text
	/// column gives 2 and plain text gives 3. FLOAT gives 4, BOOL 5 and MEMO 10, and any other type
	/// falls through to 7. For example, a TEXT column with isDate false returns 3.
	/// </summary>
	private int GetColumnTypeCode(ColumnTypeData colTypeData)
	{
		if (colTypeData.type == TableDefinition.ColumnDataType.TEXT)
		{
			if (colTypeData.isDate)
			{
				return 2;
			}
			else
			{
				return 3;
			}
		}
		else if (colTypeData.type == TableDefinition.ColumnDataType.FLOAT)
		{
			return 4;
		}
		else if (colTypeData.type == TableDefinition.ColumnDataType.BOOL)
		{
			return 5;
		}
		else if (colTypeData.type == TableDefinition.ColumnDataType.MEMO)
		{
			return 10;
		}
		else
		{
			return 7;
		}
	}

	/// <summary>
	/// Lets the user choose the external database file. The filter offered depends on
	/// template.databaseType, and types with no branch here, such as the clipboard, keep the
	/// dialog's default filter. CheckFileExists is off, so a name that does not exist yet can be
	/// accepted.
	/// </summary>
	private void fileNameBrowse_Click(object sender, System.EventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();

		openFileDialog.InitialDirectory = StartupSettings.CachedImportExportFileLocation;

		if (template.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
		{
			openFileDialog.Filter = "Access files (*.accdb;*.mdb)|*.accdb;*.mdb|All files (*.*)|*.*";
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
		{
			openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.XML)
		{
			openFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV)
		{
			openFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB)
		{
			openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM)
		{
			openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
		{
			openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
		}

		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		openFileDialog.CheckFileExists = false;

		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			// The cached folder is updated on every OK, even when the chosen file is the one
			// already in the template.
			StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, openFileDialog.FileName);

			// Only a different file resets the existing work. Table matches and every selection
			// name are cleared because they refer to tables and columns of the previous file.
			// Choosing the same file again leaves the matches intact and marks no change.
			if (template.databaseName != openFileDialog.FileName)
			{
				template.databaseName = openFileDialog.FileName;
				template.ClearTableMatches();
				template.changeMade = true;

				SelectedExternalTableName = "";
				ColumnName = "";
				ExportTableName = "";
				ExportColumnName = "";
				SavedSelectionName = "";

				// Refreshes the controls that depend on the file name and on the now-empty matches
				// and selections.
				RefreshControls(1);
				RefreshControls(2);
				RefreshControls(3);
				RefreshControls(5);
				RefreshControls(7);
				RefreshControls(8);
				RefreshControls(10);
				RefreshControls(15);
				RefreshControls(17);
				RefreshControls(25);
				RefreshControls(26);
				RefreshControls(29);
				RefreshControls(30);
				RefreshControls(34);
				RefreshControls(35);
				RefreshControls(41);
			}
		}
	}

	/// <summary>
	/// Records the external table picked in the list, taking its name from the label in the item's
	/// LabeledRange tag. An empty or multiple selection is ignored, and picking the same table
	/// again skips the refresh.
	/// </summary>
	private void externalTable_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (externalTable.SelectedItems.Count == 1)
		{
			LabeledRange tag = (LabeledRange)externalTable.SelectedItems[0].Tag;

			if (SelectedExternalTableName != tag.Label)
			{
				SelectedExternalTableName = tag.Label;

				RefreshControls(5);
			}
		}
	}

	/// <summary>
	/// Pairs the selected external table with the application table picked in the list. If
	/// SelectedExternalTableName already has a match, that match is retargeted; if it has none and
	/// an external table is selected, a new match is added. In both cases the name must resolve
	/// through FindTableByName, otherwise nothing changes.
	/// </summary>
	private void applicationTable_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		int selectedTableIndex = template.GetTableMatchIndex(SelectedExternalTableName);

		if (selectedTableIndex != -1 && applicationTable.SelectedItems.Count == 1)
		{
			LabeledRange tag = (LabeledRange)applicationTable.SelectedItems[0].Tag;

			TableDefinition table = ProjectDataManager.FindTableByName(tag.Label);

			if (table != null)
			{
				TableMatch tableMatch = template.GetTableMatch(selectedTableIndex);

				// Picking the application table that is already matched does nothing, so no change
				// is flagged and no refresh runs.
				if (tableMatch.applicationTableID != tag.Label)
				{
					tableMatch.applicationTableID = tag.Label;
					template.changeMade = true;

					RefreshControls(6);
					RefreshControls(7);
					RefreshControls(8);
					RefreshControls(9);
					RefreshControls(17);
				}
			}
		}
		else if (selectedTableIndex == -1 && SelectedExternalTableName.Length > 0 && applicationTable.SelectedItems.Count == 1)
		{
			LabeledRange tag = (LabeledRange)applicationTable.SelectedItems[0].Tag;

			TableDefinition table = ProjectDataManager.FindTableByName(tag.Label);

			if (table != null)
			{
				template.AddTableMatch(SelectedExternalTableName, tag.Label);
				template.changeMade = true;

				RefreshControls(6);
				RefreshControls(7);
				RefreshControls(8);
				RefreshControls(9);
				RefreshControls(17);
			}
		}
	}

	/// <summary>
	/// Auto-matches external tables to application tables by name. It first counts the external
	/// tables for the current source: the XML schema's tables, one table for the clipboard or a
	/// text file, the Excel schema's sheets, or the ADOX catalog's tables. Each name that is not
	/// filtered out as a system table is compared with every application table, and each hit
	/// creates or retargets a table match.
	/// </summary>
	private void button4_Click(object sender, System.EventArgs e)
	{
		Catalog adoxCatalog = null;
		ExcelSchema excelSchema = null;
		DataSet dataSet = null;

		int numTables = 0;

		if (template.databaseType == ImportExportTemplate.DatabaseType.XML)
		{
			// A missing file or an unreadable schema leaves numTables at 0, so the loop below does
			// nothing and "No matches found" is shown.
			if (File.Exists(template.databaseName))
			{
				try
				{
					dataSet = new DataSet("XMLImportExport");

					dataSet.ReadXmlSchema(template.databaseName);

					numTables = dataSet.Tables.Count;
				}
				catch (System.Exception)
				{
					dataSet = null;
				}
			}
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
		{
			// The clipboard and text files each count as one table. For text files the table is
			// named by GetTextFileTableName.
			numTables = 1;
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
		{
			// A null schema leaves numTables at 0.
			excelSchema = template.GetExcelSchema();

			if (excelSchema != null)
			{
				numTables = excelSchema.tables.Count;
			}
		}
		else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || 
			template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || 
			template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || 
			template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
		{
			numTables = 1;
		}
		else
		{
			// Every remaining database type is read through an ADOX catalog, which is closed at
			// the end of the method. A null catalog leaves numTables at 0.
			adoxCatalog = template.GetADOXCatalog(false);

			if (adoxCatalog != null)
			{
				numTables = adoxCatalog.Tables.Count;
			}
		}

		bool foundMatch = false;

		for (int tableNum = 0; tableNum < numTables; tableNum++)
		{
			string tableName = "";
			string tableType = "";

			if (template.databaseType == ImportExportTemplate.DatabaseType.XML)
			{
				tableName = dataSet.Tables[tableNum].TableName;
				tableType = "TABLE";
			}
			else if (template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
			{
				tableName = "Clipboard";
				tableType = "TABLE";
			}
			else if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
			{
				tableName = excelSchema.tables[tableNum].name;
				tableType = "TABLE";
			}
			else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || 
				template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || 
				template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || 
				template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
			{
				tableName = template.GetTextFileTableName();
				tableType = "TABLE";
			}
			else
			{
				tableName = adoxCatalog.Tables[tableNum].Name;
				// Only ADOX sources report a real table type. The other sources are given the type
				// "TABLE" before FilterSystemTable is consulted.
				tableType = adoxCatalog.Tables[tableNum].Type;
			}

			if (!template.FilterSystemTable(tableName, tableType))
			{
				// Application tables are visited by casting each index from 0 to GetTableCount() -
				// 1 to a TableKind, so this relies on the kinds being numbered consecutively from
				// zero.
				int numApplicationTables = ProjectDataManager.GetTableCount();

				for (int tableIndex = 0; tableIndex < numApplicationTables; tableIndex++)
				{
					TableDefinition t = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)tableIndex);

					// In import mode, application system tables are skipped and can never be
					// import targets. In export mode they are included.
					if (!t.IsSystem || template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT)
					{
						// The comparison ignores case, so an external table "components" matches
						// an application table "Components", and the match stores the
						// application's spelling.
						if (string.Compare(tableName, t.TableName, true, CultureInfo.CurrentCulture) == 0)
						{
							int tableMatchIndex = template.GetTableMatchIndex(tableName);

							// foundMatch is set on any name hit, even when the existing match
							// already points at this table and nothing changes. The message
							// therefore appears only when no name matched at all.
							foundMatch = true;

							if (tableMatchIndex != -1)
							{
								TableMatch tm = template.GetTableMatch(tableMatchIndex);

								if (tm.applicationTableID != t.TableName)
								{
									tm.applicationTableID = t.TableName;
									template.changeMade = true;
								}
							}
							else if (tableMatchIndex == -1)
							{
								template.AddTableMatch(tableName, t.TableName);
								template.changeMade = true;
							}
						}
					}
				}
			}
		}

		if (!foundMatch)
		{
			MessageHelper.ShowMessage(this, Translator.Translate("No matches found"));
		}
		else
		{
			RefreshControls(5);
			RefreshControls(6);
			RefreshControls(7);
			RefreshControls(8);
			RefreshControls(9);
			RefreshControls(17);
		}

		// The catalog is closed in both outcomes. It is non-null only for the ADOX branch.
		if (adoxCatalog != null)
		{
			ImportExportTemplate.CloseADOXCatalog(adoxCatalog);
		}
	}

	/// <summary>
	/// Removes the table match for the selected external table. Nothing happens when that table has
	/// no match.
	/// </summary>
	private void button2_Click(object sender, System.EventArgs e)
	{
		int tableMatchIndex = template.GetTableMatchIndex(SelectedExternalTableName);

		if (tableMatchIndex != -1)
		{
			template.RemoveTableMatch(tableMatchIndex);
			template.changeMade = true;

			RefreshControls(5);
			RefreshControls(6);
			RefreshControls(7);
			RefreshControls(8);
			RefreshControls(9);
			RefreshControls(17);
		}
	}

	/// <summary>
	/// Clears every table match regardless of the current selection. The selection names are left
	/// as they are.
	/// </summary>
	private void button3_Click(object sender, System.EventArgs e)
	{
		template.ClearTableMatches();
		template.changeMade = true;

		RefreshControls(5);
		RefreshControls(6);
		RefreshControls(7);
		RefreshControls(8);
		RefreshControls(9);
		RefreshControls(17);
	}

	/// <summary>
	/// The combo's SelectedIndex is cast straight to DatabaseType, so the combo items must be
	/// listed in the enum's order. Selecting the current type again does nothing.
	/// </summary>
	private void databaseType_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if ((int)template.databaseType != databaseType.SelectedIndex)
		{
			// Repaints the form before the template is reset and the many dependent controls are
			// rebuilt.
			this.Refresh();

			template.databaseType = (ImportExportTemplate.DatabaseType)databaseType.SelectedIndex;
			// Matches and selection names belong to the previous source type, so they are
			// discarded.
			template.ClearTableMatches();

			SelectedExternalTableName = "";
			ColumnName = "";
			ExportTableName = "";
			ExportColumnName = "";
			SavedSelectionName = "";

			RefreshControls(37);
			RefreshControls(2);
			RefreshControls(3);
			RefreshControls(5);
			RefreshControls(7);
			RefreshControls(8);
			RefreshControls(10);
			RefreshControls(15);
			RefreshControls(17);
			RefreshControls(24);
			RefreshControls(25);
			RefreshControls(26);
			RefreshControls(29);
			RefreshControls(30);
			RefreshControls(34);
			RefreshControls(35);
			RefreshControls(36);
			RefreshControls(39);
			RefreshControls(40);
			RefreshControls(41);

			template.changeMade = true;
		}
	}

	/// <summary>
	/// SelectedIndex is cast to ReplaceMode, so the combo order must follow the enum. Only a real
	/// change marks the template.
	/// </summary>
	private void replaceMode_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if ((int)template.replaceMode != replaceMode.SelectedIndex)
		{
			template.replaceMode = (ImportExportTemplate.ReplaceMode)replaceMode.SelectedIndex;
			template.changeMade = true;
		}
	}

	/// <summary>
	/// Stores the chosen filter operation for the column named by ExportTableName and
	/// ExportColumnName. In export mode with a valid export target, it edits the ExportColumn under
	/// that export table. Otherwise it looks up ExportTableName among the table matches and edits
	/// the matching ColumnMatch. While isLoading is set the handler returns at once, so control
	/// updates made then are not written to the template.
	/// </summary>
	private void filterOperation_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (isLoading)
		{
			return;
		}

		if (template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && HasValidExportTarget())
		{
			int exportTableIndex = template.GetExportTableIndex(ExportTableName);

			if (exportTableIndex != -1)
			{
				ExportTable et = template.GetExportTable(exportTableIndex);

				int exportColumnIndex = et.GetExportColumnIndex(ExportColumnName);

				if (exportColumnIndex != -1)
				{
					ExportColumn ec = et.GetExportColumn(exportColumnIndex);

					// The combo index maps onto FilterProperties.Operation by value, so its items
					// must follow the enum's order.
					if ((int)ec.filterOperation != filterOperation.SelectedIndex)
					{
						ec.filterOperation = (FilterProperties.Operation)filterOperation.SelectedIndex;
						template.changeMade = true;

						RefreshControls(41);
					}
				}
			}
		}
		else
		{
			// In this branch, ExportTableName and ExportColumnName serve as the external table and
			// column keys of the table and column matches.
			int tableMatchIndex = template.GetTableMatchIndex(ExportTableName);

			if (tableMatchIndex != -1)
			{
				TableMatch tm = template.GetTableMatch(tableMatchIndex);

				int columnMatchIndex = tm.GetColumnMatchIndex(ExportColumnName);

				if (columnMatchIndex != -1)
				{
					ColumnMatch cm = tm.GetColumnMatch(columnMatchIndex);

					if ((int)cm.filterOperation != filterOperation.SelectedIndex)
					{
						cm.filterOperation = (FilterProperties.Operation)filterOperation.SelectedIndex;
						template.changeMade = true;

						RefreshControls(41);
					}
				}
			}
		}
	}

	/// <summary>
	/// Stores the trimmed filter value on the same target that filterOperation_SelectedIndexChanged
	/// uses: an ExportColumn in export mode with a valid target, otherwise a ColumnMatch.
	/// </summary>
	private void filterValue_TextChanged(object sender, System.EventArgs e)
	{
		if (isLoading)
		{
			return;
		}

		if (template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && HasValidExportTarget())
		{
			int exportTableIndex = template.GetExportTableIndex(ExportTableName);

			if (exportTableIndex != -1)
			{
				ExportTable et = template.GetExportTable(exportTableIndex);

				int exportColumnIndex = et.GetExportColumnIndex(ExportColumnName);

				if (exportColumnIndex != -1)
				{
					ExportColumn ec = et.GetExportColumn(exportColumnIndex);

					// Because the trimmed text is compared, an edit that only adds or removes
					// surrounding spaces, such as "abc" becoming " abc ", is not recorded as a
					// change.
					if (ec.filterValue != filterValue.Text.Trim())
					{
						ec.filterValue = filterValue.Text.Trim();
						template.changeMade = true;

						RefreshControls(41);
					}
				}
			}
		}
		else
		{
			int tableMatchIndex = template.GetTableMatchIndex(ExportTableName);

			if (tableMatchIndex != -1)
			{
				TableMatch tm = template.GetTableMatch(tableMatchIndex);

				int columnMatchIndex = tm.GetColumnMatchIndex(ExportColumnName);

				if (columnMatchIndex != -1)
				{
					ColumnMatch cm = tm.GetColumnMatch(columnMatchIndex);

					if (cm.filterValue != filterValue.Text.Trim())
					{
						cm.filterValue = filterValue.Text.Trim();
						template.changeMade = true;

						RefreshControls(41);
					}
				}
			}
		}
	}

	/// <summary>
	/// Stores the multiplier parsed from the text box on the same ExportColumn or ColumnMatch
	/// target as the filter handlers. ValueConverter.ParseDouble is applied both for the comparison
	/// and for the stored value.
	/// </summary>
	private void multiplier_TextChanged(object sender, System.EventArgs e)
	{
		if (isLoading)
		{
			return;
		}

		if (template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && HasValidExportTarget())
		{
			int exportTableIndex = template.GetExportTableIndex(ExportTableName);

			if (exportTableIndex != -1)
			{
				ExportTable et = template.GetExportTable(exportTableIndex);

				int exportColumnIndex = et.GetExportColumnIndex(ExportColumnName);

				if (exportColumnIndex != -1)
				{
					ExportColumn ec = et.GetExportColumn(exportColumnIndex);

					// The parsed value is compared, not the text, so an edit that parses to the
					// stored value flags no change.
					if (ec.multiplier != ValueConverter.ParseDouble(multiplier.Text.Trim()))
					{
						ec.multiplier = ValueConverter.ParseDouble(multiplier.Text.Trim());
						template.changeMade = true;
					}
				}
			}
		}
		else
		{
			int tableMatchIndex = template.GetTableMatchIndex(ExportTableName);

			if (tableMatchIndex != -1)
			{
				TableMatch tm = template.GetTableMatch(tableMatchIndex);

				int columnMatchIndex = tm.GetColumnMatchIndex(ExportColumnName);

				if (columnMatchIndex != -1)
				{
					ColumnMatch cm = tm.GetColumnMatch(columnMatchIndex);

					if (cm.multiplier != ValueConverter.ParseDouble(multiplier.Text.Trim()))
					{
						cm.multiplier = ValueConverter.ParseDouble(multiplier.Text.Trim());
						template.changeMade = true;

						RefreshControls(41);
					}
				}
			}
		}
	}

	/// <summary>
	/// Selects an existing table match from the combo. The item text is split at the first "-&gt;"
	/// or "&lt;-", and the part before the arrow is taken as the external table name; for example,
	/// "Parts-&gt;Components" gives "Parts". An item with no arrow, or with the arrow at the start,
	/// gives an empty name and is ignored.
	/// </summary>
	private void tableMatchCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		string externalTableName = "";
		string comboText = "";

		if (tableMatchCombo.SelectedIndex >= 0)
		{
			comboText = (string)tableMatchCombo.Items[tableMatchCombo.SelectedIndex];
		}

		if (comboText.Length == 0)
		{
			return;
		}

		// The loop stops at Length - 2 so that reading the next character stays in range. Because
		// && binds tighter than ||, the test reads as ("-" then ">") or ("<" then "-"). The prefix
		// is not trimmed, so "Parts -> Components" yields "Parts " with its trailing space.
		for (int i = 0; i < comboText.Length - 1; i++)
		{
			if (comboText.Substring(i, 1) == "-" && comboText.Substring(i+1, 1) == ">" || comboText.Substring(i, 1) == "<" && comboText.Substring(i+1, 1) == "-")
			{
				externalTableName = comboText.Substring(0, i);
				break;
			}
		}

		if (externalTableName.Length > 0)
		{
			int tableMatchIndex = template.GetTableMatchIndex(externalTableName);

			// The name is adopted only when a match with that external name exists.
			if (tableMatchIndex != -1)
			{
				SelectedExternalTableName = externalTableName;

				RefreshControls(5);
				RefreshControls(8);
				RefreshControls(9);
			}
		}
	}

	/// <summary>
	/// Chooses the table whose column filters are edited. In export mode with a valid target, the
	/// item text is taken as the export table name itself. Otherwise the name is the prefix before
	/// the first "-&gt;" or "&lt;-", as in tableMatchCombo_SelectedIndexChanged.
	/// </summary>
	private void tableFilterCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		string externalTableName = "";
		string comboText = "";

		if (tableFilterCombo.SelectedIndex >= 0)
		{
			comboText = (string)tableFilterCombo.Items[tableFilterCombo.SelectedIndex];
		}

		if (comboText.Length == 0)
		{
			return;
		}

		if (template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && HasValidExportTarget())
		{
			externalTableName = comboText;
		}
		else
		{
			for (int i = 0; i < comboText.Length - 1; i++)
			{
				if (comboText.Substring(i, 1) == "-" && comboText.Substring(i+1, 1) == ">" || comboText.Substring(i, 1) == "<" && comboText.Substring(i+1, 1) == "-")
				{
					externalTableName = comboText.Substring(0, i);
					break;
				}
			}
		}

		if (externalTableName.Length > 0)
		{
			int tableMatchIndex = -1;

			// The name is checked against the collection it came from: export tables in export
			// mode, table matches otherwise. Only a name found there becomes ExportTableName.
			if (template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && HasValidExportTarget())
			{
				tableMatchIndex = template.GetExportTableIndex(externalTableName);
			}
			else
			{
				tableMatchIndex = template.GetTableMatchIndex(externalTableName);
			}

			if (tableMatchIndex != -1)
			{
				ExportTableName = externalTableName;

				RefreshControls(15);
				RefreshControls(16);
				RefreshControls(41);
			}
		}
	}

	/// <summary>
	/// Records the external column picked in the list, using the label in the item's LabeledRange
	/// tag. Picking the same column again skips the refresh.
	/// </summary>
	private void externalColumn_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (externalColumn.SelectedItems.Count == 1)
		{
			LabeledRange tag = (LabeledRange)externalColumn.SelectedItems[0].Tag;

			if (ColumnName != tag.Label)
			{
				ColumnName = tag.Label;

				RefreshControls(10);
			}
		}
	}

	/// <summary>
	/// Pairs the selected external column with the application column picked in the list, inside
	/// the table match of SelectedExternalTableName. The match's application table must resolve,
	/// and the picked column must exist in it. An existing column match is retargeted; otherwise a
	/// new one is added, provided an external column is selected.
	/// </summary>
	private void applicationColumn_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		int tableMatchIndex = template.GetTableMatchIndex(SelectedExternalTableName);

		if (tableMatchIndex != -1)
		{
			TableMatch tm = template.GetTableMatch(tableMatchIndex);

			TableDefinition applicationTable = ProjectDataManager.FindTableByName(tm.applicationTableID);

			if (applicationTable != null)
			{
				int columnMatchIndex = tm.GetColumnMatchIndex(ColumnName);

				if (columnMatchIndex != -1 && applicationColumn.SelectedItems.Count == 1)
				{
					LabeledRange tag = (LabeledRange)applicationColumn.SelectedItems[0].Tag;

					AnalysisOptions column = applicationTable.FindColumn(tag.Label);

					if (column != null)
					{
						ColumnMatch cm = tm.GetColumnMatch(columnMatchIndex);

						if (cm.applicationColumnID != tag.Label)
						{
							cm.applicationColumnID = tag.Label;
							template.changeMade = true;

							RefreshControls(11);
						}
					}
				}
				else if (columnMatchIndex == -1 && ColumnName.Length > 0 && applicationColumn.SelectedItems.Count == 1)
				{
					LabeledRange tag = (LabeledRange)applicationColumn.SelectedItems[0].Tag;

					AnalysisOptions column = applicationTable.FindColumn(tag.Label);

					if (column != null)
					{
						tm.AddColumnMatch(ColumnName, tag.Label);
						template.changeMade = true;

						RefreshControls(11);
					}
				}
			}
		}
	}

	/// <summary>
	/// Auto-matches the columns of the selected table match by name. It loads the external schema
	/// for the current source and finds the external table whose name equals the match's
	/// externalTableID. It then compares every external column name, ignoring case, with every
	/// application column, and each hit creates a column match or retargets an existing one.
	/// </summary>
	private void button5_Click(object sender, System.EventArgs e)
	{
		TableMatch tableMatch = null;
		Catalog adoxCatalog = null;
		ExcelSchema excelSchema = null;
		DataSet dataSet = null;
		string[] fileHeaderColumns = null;
		string[] clipboardRows = null;

		int externalTableIndex = -1;

		int tableMatchIndex = template.GetTableMatchIndex(SelectedExternalTableName);

		if (tableMatchIndex != -1)
		{
			tableMatch = template.GetTableMatch(tableMatchIndex);
		}

		if (tableMatch != null)
		{
			if (template.databaseType == ImportExportTemplate.DatabaseType.XML)
			{
				if (File.Exists(template.databaseName))
				{
					try
					{
						dataSet = new DataSet("XMLImportExport");

						dataSet.ReadXmlSchema(template.databaseName);
					}
					catch (System.Exception)
					{
						dataSet = null;
					}
				}
			}
			else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || 
				template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || 
				template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || 
				template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
			{
				fileHeaderColumns = template.GetTextFileColumnHeaders(template.databaseName);
			}
			else if (template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
			{
				// For the clipboard, the strings returned by GetClipboardRowStrings(0) are used as
				// the column names further down.
				Clipboard.GetDataObject();

				clipboardRows = template.GetClipboardRowStrings(0);
			}
			else if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
			{
				excelSchema = template.GetExcelSchema();
			}
			else
			{
				adoxCatalog = template.GetADOXCatalog(false);
			}

			// For XML, ADOX and Excel sources, these loops keep the last table whose name equals
			// externalTableID, ignoring case. Text files and the clipboard have a single table at
			// index 0 when they yield any header or row strings.
			if (dataSet != null)
			{
				for (int tableNum = 0; tableNum < dataSet.Tables.Count; tableNum++)
				{
					if (string.Compare(dataSet.Tables[tableNum].TableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
					{
						externalTableIndex = tableNum;
					}
				}
			}

			if (fileHeaderColumns != null && fileHeaderColumns.Length > 0)
			{
				externalTableIndex = 0;
			}

			if (clipboardRows != null && clipboardRows.Length > 0)
			{
				externalTableIndex = 0;
			}

			if (adoxCatalog != null)
			{
				for (int tableNum = 0; tableNum < adoxCatalog.Tables.Count; tableNum++)
				{
					string tableName = adoxCatalog.Tables[tableNum].Name;

					// System tables are skipped, but externalTableIndex keeps the raw catalog
					// index, which is what the column lookups below index into.
					if (!template.FilterSystemTable(tableName, adoxCatalog.Tables[tableNum].Type))
					{
						if (string.Compare(tableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
						{
							externalTableIndex = tableNum;
						}
					}
				}
			}

			if (excelSchema != null)
			{
				for (int tableNum = 0; tableNum < excelSchema.tables.Count; tableNum++)
				{
					string tableName = excelSchema.tables[tableNum].name;

					if (string.Compare(tableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
					{
						externalTableIndex = tableNum;
					}
				}
			}
		}

		// Nothing happens without a table match and a located external table. For instance, a
		// missing XML file leaves dataSet null and externalTableIndex at -1.
		if (tableMatch != null && externalTableIndex != -1)
		{
			bool foundMatch = false;

			TableDefinition applicationTable = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);

			if (applicationTable != null)
			{
				int numExternalColumns = 0;

				if (template.databaseType == ImportExportTemplate.DatabaseType.XML)
				{
					numExternalColumns = dataSet.Tables[externalTableIndex].Columns.Count;
				}
				else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || 
					template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || 
					template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || 
					template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
				{
					numExternalColumns = fileHeaderColumns.Length;
				}
				else if (template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
				{
					numExternalColumns = clipboardRows.Length;
				}
				else if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
				{
					numExternalColumns = excelSchema.tables[externalTableIndex].columns.Count;
				}
				else
				{
					numExternalColumns = adoxCatalog.Tables[externalTableIndex].Columns.Count;
				}

				for (int colNum = 0; colNum < numExternalColumns; colNum++)
				{
					string columnName = "";

					if (template.databaseType == ImportExportTemplate.DatabaseType.XML)
					{
						columnName = dataSet.Tables[externalTableIndex].Columns[colNum].ColumnName;
					}
					else if (template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || 
						template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || 
						template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || 
						template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
					{
						columnName = fileHeaderColumns[colNum];
					}
					else if (template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
					{
						columnName = clipboardRows[colNum];
					}
					else if (template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
					{
						columnName = excelSchema.tables[externalTableIndex].columns[colNum].name;
					}
					else
					{
						columnName = adoxCatalog.Tables[externalTableIndex].Columns[colNum].Name;
					}

					int numApplicationCols = applicationTable.ColumnCount;

					for (int colIndex = 0; colIndex < numApplicationCols; colIndex++)
					{
						AnalysisOptions col = applicationTable.GetColumn(colIndex);

						// In import mode, columns with ShowSummary set are excluded from matching.
						// In export mode every column is a candidate.
						if (template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT || !col.ShowSummary)
						{
							if (string.Compare(columnName, col.Name, true, CultureInfo.CurrentCulture) == 0)
							{
								int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);

								foundMatch = true;

								// An existing match is pointed at the application's spelling of
								// the column name.
								if (columnMatchIndex != -1)
								{
									ColumnMatch cm = tableMatch.GetColumnMatch(columnMatchIndex);

									if (cm.applicationColumnID != col.Name)
									{
										cm.applicationColumnID = col.Name;
									}
								}
								else if (columnMatchIndex == -1)
								{
									tableMatch.AddColumnMatch(columnName, col.Name);
									template.changeMade = true;
								}
							}
						}
					}
				}

				if (!foundMatch)
				{
					MessageHelper.ShowMessage(this, Translator.Translate("No matches found"));
				}
				else
				{
					RefreshControls(10);
					RefreshControls(11);
				}
			}
		}

		// The catalog is closed whether or not a match was found.
		if (adoxCatalog != null)
		{
			ImportExportTemplate.CloseADOXCatalog(adoxCatalog);
		}
	}

	/// <summary>
	/// Removes the column match for the selected external column within the selected table match.
	/// It does nothing when either one is missing.
	/// </summary>
	private void button7_Click(object sender, System.EventArgs e)
	{
		TableMatch tableMatch = null;

		int tableMatchIndex = template.GetTableMatchIndex(SelectedExternalTableName);

		if (tableMatchIndex != -1)
		{
			tableMatch = template.GetTableMatch(tableMatchIndex);
		}

		if (tableMatch != null)
		{
			int columnMatchIndex = tableMatch.GetColumnMatchIndex(ColumnName);

			if (columnMatchIndex != -1)
			{
				tableMatch.RemoveColumnMatch(columnMatchIndex);
				template.changeMade = true;

				RefreshControls(10);
				RefreshControls(11);
			}
		}
	}

	/// <summary>
	/// Clears every column match of the selected table match but leaves the table match itself in
	/// place.
	/// </summary>
	private void button6_Click(object sender, System.EventArgs e)
	{
		TableMatch tableMatch = null;

		int tableMatchIndex = template.GetTableMatchIndex(SelectedExternalTableName);

		if (tableMatchIndex != -1)
		{
			tableMatch = template.GetTableMatch(tableMatchIndex);
		}

		if (tableMatch != null)
		{
			tableMatch.ClearColumnMatches();
			template.changeMade = true;

			RefreshControls(10);
			RefreshControls(11);
		}
	}

	/// <summary>
	/// Opens a template file, first offering to save unsaved changes. Answering Yes saves before
	/// the dialog appears; answering No discards the changes once a new template loads. The file
	/// filter follows the current template's import or export mode. A template that fails to load,
	/// where Read returns null, leaves the current one untouched.
	/// </summary>
	private void button10_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.DialogResult result;

		if (template.changeMade)
		{
			result = MessageHelper.ShowMessage(Translator.Translate("Would you like to save the current import export settings before opening a new template ?"), Translator.Translate("Save current changes"), MessageBoxButtons.YesNo);

			if (result == DialogResult.Yes)
			{
				SaveTemplate(false);
			}
		}

		OpenFileDialog openFileDialog = new OpenFileDialog();

		openFileDialog.InitialDirectory = StartupSettings.CachedImportExportTemplateLocation;

		if (template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
		{
			openFileDialog.Filter = "Import templates (*.rwb-impx)|*.rwb-impx|All files (*.*)|*.*";
		}
		else if (template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT)
		{
			openFileDialog.Filter = "Export templates (*.rwb-expx)|*.rwb-expx|All files (*.*)|*.*";
		}

		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;

		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			StartupSettings.CachedImportExportTemplateLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportTemplateLocation, openFileDialog.FileName);

			ImportExportTemplate tmp = ImportExportTemplate.Read(openFileDialog.FileName);

			if (tmp != null)
			{
				template = tmp;

				StatusDisplay.SetStatus(Translator.Translate("Checking for invalid matches"));
				// Matches that no longer fit are pruned before the template is shown, while the
				// status display shows progress.
				template.RemoveInvalidMatches();
				StatusDisplay.SetStatus("");

				CurrentTemplatePath = openFileDialog.FileName;

				// The path is remembered under the loaded template's mode, and remembered
				// separately again for clipboard imports.
				if (template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
				{
					StartupSettings.Settings.lastImportTemplateName = CurrentTemplatePath;
				}
				else if (template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT)
				{
					StartupSettings.Settings.lastExportTemplateName = CurrentTemplatePath;
				}

				if (template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT && template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
				{
					StartupSettings.Settings.lastClipboardImportTemplateName = CurrentTemplatePath;
				}

				// The flag is reset after the cleanup so the freshly loaded template starts out
				// unchanged.
				template.changeMade = false;
				this.Refresh();

				RefreshControls(0);
			}
		}
	}

	/// <summary>
	/// Saves the current template. button9_Click does the same with SaveTemplate's flag set to
	/// true.
	/// </summary>
	private void button8_Click(object sender, System.EventArgs e)
	{
		SaveTemplate(false);
	}

	private void button9_Click(object sender, System.EventArgs e)
	{
		SaveTemplate(true);
	}
}
