/*
 * Rebuilds the controls of the import/export form from the current ImportExportTemplate, one
 * numbered section per call or every section when the section number is 0. Each section reads the
 * external source the template describes and turns it into tree, list and combo entries. That
 * source is an XML schema read into a DataSet, text-file or clipboard headers, an Excel schema or
 * an ADOX catalog, and the project's own tables come from ProjectDataManager. Each entry's Tag
 * LabeledRange keeps the plain name for later lookups. State shared between calls lives in the
 * template, the selection names (SelectedExternalTableName, ExportTableName, SavedSelectionName,
 * ColumnName), reservedIndex and the Include flags that record which tab pages are present.
 * Several sections only rewrite or select items that another section built, so refreshing one
 * alone needs its source section refreshed first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ADOX;
using System.Globalization;

using ReliabilityWorkbench;

	internal partial class ImportExportForm : Form
	{
		/// <summary>
		/// Refreshes one part of the form, chosen by section. The value 0 runs every block in
		/// source order, so the template reload at the top happens before any block reads the
		/// template. Most blocks clear and refill their control between BeginUpdate and EndUpdate.
		/// Blocks 5, 6, 10 and 11 only re-label or select items that blocks 4, 3, 9 and 8 built;
		/// for example 11 restores the image that 8 stored in each item's Tag End. The wait cursor
		/// set here is reset at the end.
		/// </summary>
		private void RefreshControls(int section)
		{
			// The arrow joins external and application names in every item text: "->" in IMPORT
			// mode and "<-" otherwise. It is chosen from the template held on entry, before
			// section 0 may replace that template with one read from disk.
			string arrow = "->";
			if (this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT)
			{
				arrow = "<-";
			}
			CursorManager.SetWaitCursors();
			if (section == 0)
			{
				// The remembered template path depends on the mode: clipboard imports (read-only
				// form) and other imports keep separate last names, and exports a third. A mode
				// that is neither IMPORT nor EXPORT leaves CurrentTemplatePath as it was.
				if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
				{
					if (this.IsReadOnly)
					{
						this.CurrentTemplatePath = StartupSettings.Settings.lastClipboardImportTemplateName;
					}
					else
					{
						this.CurrentTemplatePath = StartupSettings.Settings.lastImportTemplateName;
					}
				}
				else if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT)
				{
					this.CurrentTemplatePath = StartupSettings.Settings.lastExportTemplateName;
				}
				// An empty path keeps the template already held. A null result from Read also
				// keeps it. Only a loaded template is swapped in, and its matches are pruned by
				// RemoveInvalidMatches before any block below reads it.
				if (this.CurrentTemplatePath.Length > 0)
				{
					ImportExportTemplate loadedTemplate = ImportExportTemplate.Read(this.CurrentTemplatePath);
					if (loadedTemplate != null)
					{
						this.template = loadedTemplate;
						StatusDisplay.SetStatus(Translator.Translate("Checking for invalid matches"));
						this.template.RemoveInvalidMatches();
						StatusDisplay.SetStatus("");
					}
				}
			}
			if (section == 0 || section == 1)
			{
				// Mirrors the template's databaseName into the file box; section 37 hides this box
				// for SQL Server and the clipboard.
				this.fileName.Text = this.template.databaseName;
			}
			if (section == 0 || section == 2)
			{
				// Schema preview: the heading and message are reset, then the tree is rebuilt.
				// Every table node gets image 0. Each column node gets image 1 when it is a
				// primary key, 7 when no type is known for it, and otherwise the image from
				// GetColumnTypeCode.
				this.SetSchemaPreview(Translator.Translate("Schema preview:"), false);
				this.SetMessage("", false);
				StatusDisplay.SetStatus(Translator.Translate("Updating schema preview"));
				this.databaseTreeView.BeginUpdate();
				this.databaseTreeView.Nodes.Clear();
				Catalog catalog = null;
				ExcelSchema excelSchema = null;
				DataSet dataSet = null;
				// At most one of catalog, excelSchema and dataSet is filled, by the branch
				// matching databaseType, and each loop after the branches runs only when its own
				// source is non-null. Text files and the clipboard add their nodes directly inside
				// their branches instead.
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.XML)
				{
					// A missing XML file adds nothing and shows no message. If ReadXmlSchema
					// throws, the error is shown but dataSet stays set, so the loop further down
					// still lists whatever tables it already holds.
					if (File.Exists(this.template.databaseName))
					{
						dataSet = new DataSet("XMLImportExport");
						try
						{
							dataSet.ReadXmlSchema(this.template.databaseName);
						}
						catch (Exception ex)
						{
							this.SetSchemaPreview(ex.Message, true);
							this.SetMessage(ex.Message, true);
						}
					}
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
				{
					// A text file is one table, shown under the file path itself. Headers and
					// types come from separate calls, and a header past the end of the types array
					// gets image 7. Example: 4 headers and 3 types give the fourth column image 7.
					TreeNode tableNode = new TreeNode(this.template.databaseName);
					this.databaseTreeView.Nodes.Add(tableNode);
					tableNode.ImageIndex = 0;
					tableNode.SelectedImageIndex = 0;
					string[] textFileColumnHeaders = this.template.GetTextFileColumnHeaders(this.template.databaseName);
					ColumnTypeData[] columnTypes = this.template.GetTextFileColumnTypes(this.template.databaseName);
					for (int i = 0; i < textFileColumnHeaders.Length; i++)
					{
						TreeNode columnNode = new TreeNode(textFileColumnHeaders[i]);
						tableNode.Nodes.Add(columnNode);
						if (i < columnTypes.Length)
						{
							int imageIndex = this.GetColumnTypeCode(columnTypes[i]);
							columnNode.ImageIndex = imageIndex;
							columnNode.SelectedImageIndex = imageIndex;
						}
						else
						{
							columnNode.ImageIndex = 7;
							columnNode.SelectedImageIndex = 7;
						}
					}
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
				{
					// The clipboard's row 0 supplies the column names, with the same fallback to
					// image 7 for columns beyond the type array. The root text is translated here
					// for display only; the external table list in section 3 uses the fixed name
					// "Clipboard".
					TreeNode tableNode = new TreeNode(Translator.Translate("Clipboard"));
					this.databaseTreeView.Nodes.Add(tableNode);
					tableNode.ImageIndex = 0;
					tableNode.SelectedImageIndex = 0;
					string[] clipboardRowStrings = this.template.GetClipboardRowStrings(0);
					ColumnTypeData[] columnTypes = this.template.GetClipboardColumnTypes();
					for (int j = 0; j < clipboardRowStrings.Length; j++)
					{
						TreeNode columnNode = new TreeNode(clipboardRowStrings[j]);
						tableNode.Nodes.Add(columnNode);
						if (j < columnTypes.Length)
						{
							int imageIndex = this.GetColumnTypeCode(columnTypes[j]);
							columnNode.ImageIndex = imageIndex;
							columnNode.SelectedImageIndex = imageIndex;
						}
						else
						{
							columnNode.ImageIndex = 7;
							columnNode.SelectedImageIndex = 7;
						}
					}
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
				{
					// A null Excel schema or ADOX catalog means the connection failed, and the
					// template's exceptionMessage is shown both as preview and as message. On
					// success only the connection is reported here; the nodes are added after all
					// branches.
					excelSchema = this.template.GetExcelSchema();
					if (excelSchema == null)
					{
						this.SetSchemaPreview(this.template.exceptionMessage, true);
						this.SetMessage(this.template.exceptionMessage, true);
					}
					else
					{
						this.SetMessage(Translator.Translate("Connect to database succeeded"), false);
					}
				}
				else
				{
					catalog = this.template.GetADOXCatalog(false);
					if (catalog == null)
					{
						this.SetSchemaPreview(this.template.exceptionMessage, true);
						this.SetMessage(this.template.exceptionMessage, true);
					}
					else
					{
						this.SetMessage(Translator.Translate("Connect to database succeeded"), false);
					}
				}
				if (dataSet != null)
				{
					// DataSet primary keys are found by reference: a column counts as a key when
					// the same DataColumn object appears in its table's PrimaryKey array. Key
					// columns get image 1 in place of their type image.
					for (int k = 0; k < dataSet.Tables.Count; k++)
					{
						string tableName = dataSet.Tables[k].TableName;
						TreeNode tableNode = new TreeNode(tableName);
						this.databaseTreeView.Nodes.Add(tableNode);
						tableNode.ImageIndex = 0;
						tableNode.SelectedImageIndex = 0;
						for (int l = 0; l < dataSet.Tables[k].Columns.Count; l++)
						{
							TreeNode columnNode = new TreeNode(dataSet.Tables[k].Columns[l].ColumnName);
							tableNode.Nodes.Add(columnNode);
							bool isPrimaryKey = false;
							for (int keyIndex = 0; keyIndex < dataSet.Tables[k].PrimaryKey.Length; keyIndex++)
							{
								if (dataSet.Tables[k].PrimaryKey[keyIndex] == dataSet.Tables[k].Columns[l])
								{
									isPrimaryKey = true;
								}
							}
							if (isPrimaryKey)
							{
								columnNode.ImageIndex = 1;
								columnNode.SelectedImageIndex = 1;
							}
							else
							{
								ColumnTypeData columnTypeData = ImportExportTemplate.ColumnTypeFromClrType(dataSet.Tables[k].Columns[l].DataType);
								int imageIndex = this.GetColumnTypeCode(columnTypeData);
								columnNode.ImageIndex = imageIndex;
								columnNode.SelectedImageIndex = imageIndex;
							}
						}
					}
				}
				if (catalog != null)
				{
					// Each ADOX table passes through FilterSystemTable first, and a true result
					// hides the table with all its columns. A column is a key when any index
					// flagged PrimaryKey lists a column of the same name, so a composite key marks
					// every member column.
					for (int m = 0; m < catalog.Tables.Count; m++)
					{
						string tableName = catalog.Tables[m].Name;
						if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
						{
							tableName = ValueConverter.StripQuotes(tableName);
						}
						string tableType = catalog.Tables[m].Type;
						if (!this.template.FilterSystemTable(tableName, tableType))
						{
							TreeNode tableNode = new TreeNode(tableName);
							this.databaseTreeView.Nodes.Add(tableNode);
							tableNode.ImageIndex = 0;
							tableNode.SelectedImageIndex = 0;
							for (int n = 0; n < catalog.Tables[m].Columns.Count; n++)
							{
								TreeNode columnNode = new TreeNode(catalog.Tables[m].Columns[n].Name);
								tableNode.Nodes.Add(columnNode);
								bool isPrimaryKey = false;
								for (int indexNo = 0; indexNo < catalog.Tables[m].Indexes.Count; indexNo++)
								{
									for (int keyColumnNo = 0; keyColumnNo < catalog.Tables[m].Indexes[indexNo].Columns.Count; keyColumnNo++)
									{
										if (catalog.Tables[m].Indexes[indexNo].PrimaryKey && catalog.Tables[m].Columns[n].Name == catalog.Tables[m].Indexes[indexNo].Columns[keyColumnNo].Name)
										{
											isPrimaryKey = true;
										}
									}
								}
								if (isPrimaryKey)
								{
									columnNode.ImageIndex = 1;
									columnNode.SelectedImageIndex = 1;
								}
								else
								{
									ColumnTypeData columnTypeData = ImportExportTemplate.ColumnTypeFromAdoxType(catalog.Tables[m].Columns[n].Type);
									int imageIndex = this.GetColumnTypeCode(columnTypeData);
									columnNode.ImageIndex = imageIndex;
									columnNode.SelectedImageIndex = imageIndex;
								}
							}
						}
					}
					// Closed only after every table and column of the catalog has been read by the
					// loop above.
					ImportExportTemplate.CloseADOXCatalog(catalog);
				}
				if (excelSchema != null)
				{
					// Excel columns carry their type in the template's schema, and no key
					// detection is done for them.
					for (int tableIndex = 0; tableIndex < excelSchema.tables.Count; tableIndex++)
					{
						string tableName = excelSchema.tables[tableIndex].name;
						TreeNode tableNode = new TreeNode(tableName);
						this.databaseTreeView.Nodes.Add(tableNode);
						tableNode.ImageIndex = 0;
						tableNode.SelectedImageIndex = 0;
						for (int columnIndex = 0; columnIndex < excelSchema.tables[tableIndex].columns.Count; columnIndex++)
						{
							TreeNode columnNode = new TreeNode(excelSchema.tables[tableIndex].columns[columnIndex].name);
							tableNode.Nodes.Add(columnNode);
							ColumnTypeData columnType = excelSchema.tables[tableIndex].columns[columnIndex].type;
							int imageIndex = this.GetColumnTypeCode(columnType);
							columnNode.ImageIndex = imageIndex;
							columnNode.SelectedImageIndex = imageIndex;
						}
					}
				}
				this.databaseTreeView.EndUpdate();
				StatusDisplay.SetStatus("");
			}
			if (section == 0 || section == 3)
			{
				// External table list, one item per source table. The Tag LabeledRange holds the
				// plain table name and the table's position in its source. Because the item text
				// may gain the arrow and the application name, later lookups use the Tag Label
				// rather than the text.
				StatusDisplay.SetStatus(Translator.Translate("Loading external tables"));
				this.externalTable.BeginUpdate();
				this.externalTable.Items.Clear();
				Catalog catalog = null;
				ExcelSchema excelSchema = null;
				DataSet dataSet = null;
				string textFileName = null;
				bool useClipboard = false;
				// Unlike the preview above, an XML schema that fails to read is dropped here, so
				// the list stays empty rather than showing part of a schema.
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.XML)
				{
					if (File.Exists(this.template.databaseName))
					{
						dataSet = new DataSet("XMLImportExport");
						try
						{
							dataSet.ReadXmlSchema(this.template.databaseName);
						}
						catch (Exception)
						{
							dataSet = null;
						}
					}
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
				{
					// Text files and the clipboard each give exactly one item, built after the
					// loops: the name from GetTextFileTableName, or the fixed string "Clipboard".
					textFileName = this.template.GetTextFileTableName();
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
				{
					useClipboard = true;
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
				{
					excelSchema = this.template.GetExcelSchema();
				}
				else
				{
					catalog = this.template.GetADOXCatalog(false);
				}
				if (catalog != null)
				{
					for (int tableIndex = 0; tableIndex < catalog.Tables.Count; tableIndex++)
					{
						string tableName = catalog.Tables[tableIndex].Name;
						if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
						{
							tableName = ValueConverter.StripQuotes(tableName);
						}
						string tableType = catalog.Tables[tableIndex].Type;
						// A table with a match shows as name, arrow and application table, with
						// image 9, and its Tag End is set to 9. Unmatched tables keep image 0 and
						// End 0. Example: external "Parts" matched to "Components" in IMPORT mode
						// reads "Parts->Components".
						if (!this.template.FilterSystemTable(tableName, tableType))
						{
							ListViewItem listViewItem = this.externalTable.Items.Add(tableName);
							int tableMatchIndex = this.template.GetTableMatchIndex(tableName);
							listViewItem.ImageIndex = 0;
							LabeledRange range = new LabeledRange(tableName, tableIndex, 0);
							listViewItem.Tag = range;
							if (tableMatchIndex != -1)
							{
								TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
								listViewItem.Text = listViewItem.Text + arrow + tableMatch.applicationTableID;
								listViewItem.ImageIndex = 9;
								range.End = 9;
							}
						}
					}
					// The catalog is closed once all its tables are listed.
					ImportExportTemplate.CloseADOXCatalog(catalog);
				}
				if (excelSchema != null)
				{
					for (int tableIndex = 0; tableIndex < excelSchema.tables.Count; tableIndex++)
					{
						string tableName = excelSchema.tables[tableIndex].name;
						ListViewItem listViewItem = this.externalTable.Items.Add(tableName);
						int tableMatchIndex = this.template.GetTableMatchIndex(tableName);
						listViewItem.ImageIndex = 0;
						LabeledRange range = new LabeledRange(tableName, tableIndex, 0);
						listViewItem.Tag = range;
						if (tableMatchIndex != -1)
						{
							TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
							listViewItem.Text = listViewItem.Text + arrow + tableMatch.applicationTableID;
							listViewItem.ImageIndex = 9;
							range.End = 9;
						}
					}
				}
				if (dataSet != null)
				{
					for (int tableIndex = 0; tableIndex < dataSet.Tables.Count; tableIndex++)
					{
						string tableName = dataSet.Tables[tableIndex].TableName;
						ListViewItem listViewItem = this.externalTable.Items.Add(tableName);
						int tableMatchIndex = this.template.GetTableMatchIndex(tableName);
						listViewItem.ImageIndex = 0;
						LabeledRange range = new LabeledRange(tableName, tableIndex, 0);
						listViewItem.Tag = range;
						if (tableMatchIndex != -1)
						{
							TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
							listViewItem.Text = listViewItem.Text + arrow + tableMatch.applicationTableID;
							listViewItem.ImageIndex = 9;
							range.End = 9;
						}
					}
				}
				if (textFileName != null)
				{
					string tableName = textFileName;
					ListViewItem listViewItem = this.externalTable.Items.Add(tableName);
					int tableMatchIndex = this.template.GetTableMatchIndex(tableName);
					listViewItem.ImageIndex = 0;
					// A single-table source uses index 0 in its Tag.
					LabeledRange range = new LabeledRange(tableName, 0, 0);
					listViewItem.Tag = range;
					if (tableMatchIndex != -1)
					{
						TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
						listViewItem.Text = listViewItem.Text + arrow + tableMatch.applicationTableID;
						listViewItem.ImageIndex = 9;
						range.End = 9;
					}
				}
				if (useClipboard)
				{
					// A match for clipboard data must be stored under this exact untranslated
					// name, because GetTableMatchIndex is called with it.
					string tableName = "Clipboard";
					ListViewItem listViewItem = this.externalTable.Items.Add(tableName);
					int tableMatchIndex = this.template.GetTableMatchIndex(tableName);
					listViewItem.ImageIndex = 0;
					LabeledRange range = new LabeledRange(tableName, 0, 0);
					listViewItem.Tag = range;
					if (tableMatchIndex != -1)
					{
						TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
						listViewItem.Text = listViewItem.Text + arrow + tableMatch.applicationTableID;
						listViewItem.ImageIndex = 9;
						range.End = 9;
					}
				}
				this.externalTable.EndUpdate();
				StatusDisplay.SetStatus("");
			}
			if (section == 0 || section == 4)
			{
				this.applicationTable.BeginUpdate();
				this.applicationTable.Items.Clear();
				// Project tables are walked by kind number from 0 to GetTableCount() - 1, so table
				// kinds must be numbered contiguously from 0. In IMPORT mode a table with
				// ExcludeFromImport set is left out; other modes offer it. The Tag index is the
				// kind number.
				int tableCount = ProjectDataManager.GetTableCount();
				for (int kind = 0; kind < tableCount; kind++)
				{
					TableDefinition tableDefinition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)kind);
					// A table with no columns holds no data of the program and is not offered.
					if ((this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT || !tableDefinition.ExcludeFromImport) && tableDefinition.ColumnCount > 0)
					{
						ListViewItem listViewItem = this.applicationTable.Items.Add(tableDefinition.Name);
						listViewItem.ImageIndex = 0;
						LabeledRange range = new LabeledRange(tableDefinition.Name, kind, 0);
						listViewItem.Tag = range;
					}
				}
				this.applicationTable.EndUpdate();
			}
			if (section == 0 || section == 5)
			{
				// Selects the application table matched to the current external table by comparing
				// the match's applicationTableID with each item's Tag Label, the plain name set in
				// section 4. The selection is cleared first, so an unmatched table leaves nothing
				// selected, and the first equal name wins.
				int tableMatchIndex = this.template.GetTableMatchIndex(this.SelectedExternalTableName);
				this.applicationTable.BeginUpdate();
				this.applicationTable.SelectedItems.Clear();
				if (tableMatchIndex != -1)
				{
					TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
					for (int i = 0; i < this.applicationTable.Items.Count; i++)
					{
						LabeledRange range = (LabeledRange)this.applicationTable.Items[i].Tag;
						if (tableMatch.applicationTableID == range.Label)
						{
							this.applicationTable.Items[i].Selected = true;
							this.applicationTable.Items[i].EnsureVisible();
							break;
						}
					}
				}
				this.applicationTable.EndUpdate();
			}
			if (section == 0 || section == 6)
			{
				this.externalTable.BeginUpdate();
				// Re-labels the existing external table items after a match changes, without
				// reading the source again. Text and image are reset from the Tag Label and image
				// 0. Tables that still have a match then get the arrow, the application name and
				// image 9 again. Tag End is not updated here.
				for (int i = 0; i < this.externalTable.Items.Count; i++)
				{
					LabeledRange range = (LabeledRange)this.externalTable.Items[i].Tag;
					this.externalTable.Items[i].Text = range.Label;
					this.externalTable.Items[i].ImageIndex = 0;
					int tableMatchIndex = this.template.GetTableMatchIndex(range.Label);
					if (tableMatchIndex != -1)
					{
						TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
						this.externalTable.Items[i].Text = this.externalTable.Items[i].Text + arrow + tableMatch.applicationTableID;
						this.externalTable.Items[i].ImageIndex = 9;
					}
				}
				this.externalTable.EndUpdate();
			}
			if (section == 0 || section == 7)
			{
				// The match combo lists every table match as external name, arrow, application
				// name. When no external table is selected yet, the first match's external name
				// becomes the selection. The index is found by building the same text and calling
				// FindStringExact; an empty or unmatched selection gives -1, which clears the
				// combo.
				this.tableMatchCombo.BeginUpdate();
				this.tableMatchCombo.Items.Clear();
				for (int i = 0; i < this.template.NoTableMatches(); i++)
				{
					TableMatch tableMatch = this.template.GetTableMatch(i);
					this.tableMatchCombo.Items.Add(tableMatch.externalTableID + arrow + tableMatch.applicationTableID);
					if (this.SelectedExternalTableName.Length == 0)
					{
						this.SelectedExternalTableName = tableMatch.externalTableID;
					}
				}
				int selectedIndex = -1;
				if (this.SelectedExternalTableName.Length > 0)
				{
					int tableMatchIndex = this.template.GetTableMatchIndex(this.SelectedExternalTableName);
					if (tableMatchIndex != -1)
					{
						TableMatch selectedMatch = this.template.GetTableMatch(tableMatchIndex);
						selectedIndex = this.tableMatchCombo.FindStringExact(this.SelectedExternalTableName + arrow + selectedMatch.applicationTableID);
					}
				}
				this.tableMatchCombo.SelectedIndex = selectedIndex;
				this.tableMatchCombo.EndUpdate();
			}
			if (section == 0 || section == 8)
			{
				// External columns of the selected external table. The table is located in its
				// source by a case-insensitive comparison under the current culture. The loops do
				// not stop at the first hit, so when two names differ only in case the later one
				// is used. tableIndex stays -1 when no source table matches, and then no columns
				// are listed.
				StatusDisplay.SetStatus(Translator.Translate("Loading external columns"));
				this.externalColumn.BeginUpdate();
				this.externalColumn.Items.Clear();
				TableMatch tableMatch = null;
				int tableIndex = -1;
				bool isTextFile = false;
				bool isClipboard = false;
				Catalog catalog = null;
				ExcelSchema excelSchema = null;
				DataSet dataSet = null;
				int tableMatchIndex = this.template.GetTableMatchIndex(this.SelectedExternalTableName);
				if (tableMatchIndex != -1)
				{
					tableMatch = this.template.GetTableMatch(tableMatchIndex);
				}
				if (tableMatch != null)
				{
					if (this.template.databaseType == ImportExportTemplate.DatabaseType.XML)
					{
						if (File.Exists(this.template.databaseName))
						{
							dataSet = new DataSet("XMLImportExport");
							try
							{
								dataSet.ReadXmlSchema(this.template.databaseName);
								for (int i = 0; i < dataSet.Tables.Count; i++)
								{
									if (string.Compare(dataSet.Tables[i].TableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
									{
										tableIndex = i;
									}
								}
							}
							catch (Exception)
							{
								dataSet = null;
							}
						}
					}
					else if (this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
					{
						// A text file has one table. It is used only when its name equals the
						// match's external name, ignoring case.
						if (string.Compare(this.template.GetTextFileTableName(), tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
						{
							tableIndex = 0;
						}
						// isTextFile is set even when the name did not match, but the text-file
						// column loop below also requires tableIndex != -1.
						isTextFile = true;
					}
					else if (this.template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
					{
						// The clipboard is always table 0, whatever external name the match
						// carries.
						tableIndex = 0;
						isClipboard = true;
					}
					else if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
					{
						excelSchema = this.template.GetExcelSchema();
						if (excelSchema != null)
						{
							for (int i = 0; i < excelSchema.tables.Count; i++)
							{
								string tableName = excelSchema.tables[i].name;
								if (string.Compare(tableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
								{
									tableIndex = i;
								}
							}
						}
					}
					else
					{
						catalog = this.template.GetADOXCatalog(false);
						if (catalog != null)
						{
							for (int i = 0; i < catalog.Tables.Count; i++)
							{
								string tableName = catalog.Tables[i].Name;
								if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
								{
									tableName = ValueConverter.StripQuotes(tableName);
								}
								string tableType = catalog.Tables[i].Type;
								if (!this.template.FilterSystemTable(tableName, tableType) && string.Compare(tableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
								{
									tableIndex = i;
								}
							}
						}
					}
				}
				// Each catalog column item shows its name, with a leading space for key columns,
				// plus the arrow and matched application column when the table match has one. The
				// Tag Label keeps the name without the space. Tag End records the image chosen
				// here, 1 for a key and otherwise the type image, so that section 11 can restore
				// it.
				if (tableMatch != null && catalog != null && tableIndex != -1)
				{
					for (int columnIndex = 0; columnIndex < catalog.Tables[tableIndex].Columns.Count; columnIndex++)
					{
						bool isPrimaryKey = false;
						for (int indexNo = 0; indexNo < catalog.Tables[tableIndex].Indexes.Count; indexNo++)
						{
							for (int keyColumnNo = 0; keyColumnNo < catalog.Tables[tableIndex].Indexes[indexNo].Columns.Count; keyColumnNo++)
							{
								if (catalog.Tables[tableIndex].Indexes[indexNo].PrimaryKey && catalog.Tables[tableIndex].Columns[columnIndex].Name == catalog.Tables[tableIndex].Indexes[indexNo].Columns[keyColumnNo].Name)
								{
									isPrimaryKey = true;
								}
							}
						}
						string columnName = catalog.Tables[tableIndex].Columns[columnIndex].Name;
						string itemText = columnName;
						if (isPrimaryKey)
						{
							itemText = " " + columnName;
						}
						ListViewItem listViewItem = this.externalColumn.Items.Add(itemText);
						// The lookup uses the plain column name, not the item text with its
						// leading space.
						int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);
						LabeledRange range = new LabeledRange(columnName, columnIndex, 1);
						listViewItem.Tag = range;
						if (columnMatchIndex != -1)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
							listViewItem.Text = listViewItem.Text + arrow + columnMatch.applicationColumnID;
						}
						ColumnTypeData columnTypeData = ImportExportTemplate.ColumnTypeFromAdoxType(catalog.Tables[tableIndex].Columns[columnIndex].Type);
						int imageIndex = this.GetColumnTypeCode(columnTypeData);
						if (isPrimaryKey)
						{
							listViewItem.ImageIndex = 1;
						}
						else
						{
							listViewItem.ImageIndex = imageIndex;
						}
						range.End = listViewItem.ImageIndex;
					}
				}
				if (tableMatch != null && excelSchema != null && tableIndex != -1)
				{
					// Excel columns take their image from the schema's column type, and Tag End
					// records it.
					for (int columnIndex = 0; columnIndex < excelSchema.tables[tableIndex].columns.Count; columnIndex++)
					{
						bool isPrimaryKey = false;
						string columnName = excelSchema.tables[tableIndex].columns[columnIndex].name;
						string itemText = columnName;
						ListViewItem listViewItem = this.externalColumn.Items.Add(itemText);
						int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);
						LabeledRange range = new LabeledRange(columnName, columnIndex, 1);
						listViewItem.Tag = range;
						if (columnMatchIndex != -1)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
							listViewItem.Text = listViewItem.Text + arrow + columnMatch.applicationColumnID;
						}
						ColumnTypeData columnType = excelSchema.tables[tableIndex].columns[columnIndex].type;
						int imageIndex = this.GetColumnTypeCode(columnType);
						if (isPrimaryKey)
						{
							listViewItem.ImageIndex = 1;
						}
						else
						{
							listViewItem.ImageIndex = imageIndex;
						}
						range.End = listViewItem.ImageIndex;
					}
				}
				if (tableMatch != null && dataSet != null && tableIndex != -1)
				{
					// XML key columns are found by reference against PrimaryKey and get image 1,
					// but their text has no leading space.
					for (int columnIndex = 0; columnIndex < dataSet.Tables[tableIndex].Columns.Count; columnIndex++)
					{
						string columnName = dataSet.Tables[tableIndex].Columns[columnIndex].ColumnName;
						ListViewItem listViewItem = this.externalColumn.Items.Add(columnName);
						int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);
						LabeledRange range = new LabeledRange(columnName, columnIndex, 1);
						listViewItem.Tag = range;
						if (columnMatchIndex != -1)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
							listViewItem.Text = listViewItem.Text + arrow + columnMatch.applicationColumnID;
						}
						bool isPrimaryKey = false;
						for (int keyIndex = 0; keyIndex < dataSet.Tables[tableIndex].PrimaryKey.Length; keyIndex++)
						{
							if (dataSet.Tables[tableIndex].PrimaryKey[keyIndex] == dataSet.Tables[tableIndex].Columns[columnIndex])
							{
								isPrimaryKey = true;
							}
						}
						ColumnTypeData columnTypeData = ImportExportTemplate.ColumnTypeFromClrType(dataSet.Tables[tableIndex].Columns[columnIndex].DataType);
						int imageIndex = this.GetColumnTypeCode(columnTypeData);
						if (isPrimaryKey)
						{
							listViewItem.ImageIndex = 1;
						}
						else
						{
							listViewItem.ImageIndex = imageIndex;
						}
						range.End = listViewItem.ImageIndex;
					}
				}
				if (tableMatch != null && tableIndex != -1 && isTextFile)
				{
					// Text-file columns come from the header row and the type array. A column past
					// the end of the types gets image 7, and Tag End records whichever image was
					// used.
					string[] textFileColumnHeaders = this.template.GetTextFileColumnHeaders(this.template.databaseName);
					ColumnTypeData[] columnTypes = this.template.GetTextFileColumnTypes(this.template.databaseName);
					for (int columnIndex = 0; columnIndex < textFileColumnHeaders.Length; columnIndex++)
					{
						string columnName = textFileColumnHeaders[columnIndex];
						ListViewItem listViewItem = this.externalColumn.Items.Add(columnName);
						int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);
						LabeledRange range = new LabeledRange(columnName, columnIndex, 1);
						listViewItem.Tag = range;
						if (columnMatchIndex != -1)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
							listViewItem.Text = listViewItem.Text + arrow + columnMatch.applicationColumnID;
						}
						if (columnIndex < columnTypes.Length)
						{
							ColumnTypeData columnTypeData = columnTypes[columnIndex];
							int imageIndex = this.GetColumnTypeCode(columnTypeData);
							listViewItem.ImageIndex = imageIndex;
							range.End = listViewItem.ImageIndex;
						}
						else
						{
							listViewItem.ImageIndex = 7;
							range.End = listViewItem.ImageIndex;
						}
					}
				}
				if (tableMatch != null && tableIndex != -1 && isClipboard)
				{
					// Clipboard columns follow the same rules, with row 0 of the clipboard as
					// headers.
					string[] clipboardRowStrings = this.template.GetClipboardRowStrings(0);
					ColumnTypeData[] columnTypes = this.template.GetClipboardColumnTypes();
					for (int columnIndex = 0; columnIndex < clipboardRowStrings.Length; columnIndex++)
					{
						string columnName = clipboardRowStrings[columnIndex];
						ListViewItem listViewItem = this.externalColumn.Items.Add(columnName);
						int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);
						LabeledRange range = new LabeledRange(columnName, columnIndex, 1);
						listViewItem.Tag = range;
						if (columnMatchIndex != -1)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
							listViewItem.Text = listViewItem.Text + arrow + columnMatch.applicationColumnID;
						}
						if (columnIndex < columnTypes.Length)
						{
							ColumnTypeData columnTypeData = columnTypes[columnIndex];
							int imageIndex = this.GetColumnTypeCode(columnTypeData);
							listViewItem.ImageIndex = imageIndex;
							range.End = listViewItem.ImageIndex;
						}
						else
						{
							listViewItem.ImageIndex = 7;
							range.End = listViewItem.ImageIndex;
						}
					}
				}
				// Closed only after the column loop above, which still reads from the catalog. On
				// the other source paths catalog is null and nothing is closed.
				if (catalog != null)
				{
					ImportExportTemplate.CloseADOXCatalog(catalog);
				}
				this.externalColumn.EndUpdate();
				StatusDisplay.SetStatus("");
			}
			if (section == 0 || section == 9)
			{
				// Application columns of the project table matched to the selected external table.
				// In IMPORT mode columns with ShowSummary set are left out. The type image comes
				// from DataType with ApplyDefaults as the date flag. EnableRepair overrides it
				// with image 1 and a leading space in the text, and RecalculateOnOpen, checked
				// next, with image 12. Tag Label keeps the plain name and Tag index the position
				// in the table definition.
				this.applicationColumn.BeginUpdate();
				this.applicationColumn.Items.Clear();
				TableMatch tableMatch = null;
				int tableMatchIndex = this.template.GetTableMatchIndex(this.SelectedExternalTableName);
				if (tableMatchIndex != -1)
				{
					tableMatch = this.template.GetTableMatch(tableMatchIndex);
				}
				if (tableMatch != null)
				{
					// A match naming a project table that FindTableByName cannot find leaves the
					// list empty.
					TableDefinition tableDefinition = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);
					if (tableDefinition != null)
					{
						for (int columnIndex = 0; columnIndex < tableDefinition.ColumnCount; columnIndex++)
						{
							AnalysisOptions columnOptions = tableDefinition.GetColumn(columnIndex);
							if (this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT || !columnOptions.ShowSummary)
							{
								ColumnTypeData columnTypeData = new ColumnTypeData();
								columnTypeData.dataType = columnOptions.DataType;
								columnTypeData.isDate = columnOptions.ApplyDefaults;
								string itemText = columnOptions.Name;
								if (columnOptions.EnableRepair)
								{
									itemText = " " + columnOptions.Name;
								}
								ListViewItem listViewItem = this.applicationColumn.Items.Add(itemText);
								LabeledRange range = new LabeledRange(columnOptions.Name, columnIndex, 1);
								listViewItem.Tag = range;
								int imageIndex = this.GetColumnTypeCode(columnTypeData);
								if (columnOptions.EnableRepair)
								{
									listViewItem.ImageIndex = 1;
								}
								else if (columnOptions.RecalculateOnOpen)
								{
									listViewItem.ImageIndex = 12;
								}
								else
								{
									listViewItem.ImageIndex = imageIndex;
								}
								range.End = listViewItem.ImageIndex;
							}
						}
					}
				}
				this.applicationColumn.EndUpdate();
			}
			if (section == 0 || section == 10)
			{
				// Selects the application column matched to the external column named by
				// ColumnName within the selected table's match. Items are compared by Tag Label,
				// so a leading space in an item's text does not matter. Clearing first means that
				// no match leaves nothing selected.
				TableMatch tableMatch = null;
				int tableMatchIndex = this.template.GetTableMatchIndex(this.SelectedExternalTableName);
				if (tableMatchIndex != -1)
				{
					tableMatch = this.template.GetTableMatch(tableMatchIndex);
				}
				this.applicationColumn.BeginUpdate();
				this.applicationColumn.SelectedItems.Clear();
				if (tableMatch != null)
				{
					int columnMatchIndex = tableMatch.GetColumnMatchIndex(this.ColumnName);
					if (columnMatchIndex != -1)
					{
						ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
						for (int i = 0; i < this.applicationColumn.Items.Count; i++)
						{
							LabeledRange range = (LabeledRange)this.applicationColumn.Items[i].Tag;
							if (columnMatch.applicationColumnID == range.Label)
							{
								this.applicationColumn.Items[i].Selected = true;
								this.applicationColumn.Items[i].EnsureVisible();
								break;
							}
						}
					}
				}
				this.applicationColumn.EndUpdate();
			}
			if (section == 0 || section == 11)
			{
				// Re-labels the external column items that section 8 built, after a column match
				// changes. Each text and image is reset from Tag Label and Tag End, and matched
				// columns get the arrow, the application column and image 11. Example: a key
				// column built as " ID" with image 1 and then matched to "PartID" becomes
				// "ID->PartID" with image 11, without the leading space. An unmatched selected
				// table leaves the items untouched.
				TableMatch tableMatch = null;
				int tableMatchIndex = this.template.GetTableMatchIndex(this.SelectedExternalTableName);
				if (tableMatchIndex != -1)
				{
					tableMatch = this.template.GetTableMatch(tableMatchIndex);
				}
				if (tableMatch != null)
				{
					this.externalColumn.BeginUpdate();
					for (int i = 0; i < this.externalColumn.Items.Count; i++)
					{
						LabeledRange range = (LabeledRange)this.externalColumn.Items[i].Tag;
						this.externalColumn.Items[i].Text = range.Label;
						this.externalColumn.Items[i].ImageIndex = range.End;
						int columnMatchIndex = tableMatch.GetColumnMatchIndex(range.Label);
						if (columnMatchIndex != -1)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
							this.externalColumn.Items[i].Text = this.externalColumn.Items[i].Text + arrow + columnMatch.applicationColumnID;
							this.externalColumn.Items[i].ImageIndex = 11;
						}
					}
					this.externalColumn.EndUpdate();
				}
			}
			if (section == 0 || section == 12)
			{
				// The window title is Import or Export, with the template path appended when one
				// is set; the start button gets the same word.
				if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
				{
					this.Text = Translator.Translate("Import");
				}
				else
				{
					this.Text = Translator.Translate("Export");
				}
				if (this.CurrentTemplatePath.Length > 0)
				{
					this.Text = this.Text + " - " + this.CurrentTemplatePath;
				}
				if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT)
				{
					this.startButton.Text = Translator.Translate("Import");
				}
				else
				{
					this.startButton.Text = Translator.Translate("Export");
				}
			}
			if (section == 0 || section == 13)
			{
				// The type combo is filled by casting each index from 0 to GetNoDatabaseTypes() -
				// 1 to the enum, and the selection is the enum's integer value. The enum values
				// must therefore run from 0 in the order listed.
				this.databaseType.BeginUpdate();
				this.databaseType.Items.Clear();
				for (int i = 0; i < ImportExportTemplate.GetNoDatabaseTypes(); i++)
				{
					this.databaseType.Items.Add(ImportExportTemplate.GetDatabaseTypeText((ImportExportTemplate.DatabaseType)i));
				}
				this.databaseType.SelectedIndex = (int)this.template.databaseType;
				this.databaseType.EndUpdate();
			}
			if (section == 0 || section == 14)
			{
				// The replace mode combo follows the same rule: enum values from 0 in list order,
				// with the selection being the template's value.
				this.replaceMode.BeginUpdate();
				this.replaceMode.Items.Clear();
				for (int i = 0; i < ImportExportTemplate.GetNoReplaceModes(); i++)
				{
					this.replaceMode.Items.Add(ImportExportTemplate.GetReplaceModeText((ImportExportTemplate.ReplaceMode)i));
				}
				this.replaceMode.SelectedIndex = (int)this.template.replaceMode;
				this.replaceMode.EndUpdate();
			}
			if (section == 0 || section == 15)
			{
				// isLoading stays true while the filter controls are filled and their values set,
				// SelectedIndex changes included, and returns to false after EndUpdate. The
				// defaults are the first operation, an empty value and multiplier, and a hidden
				// multiplier.
				this.isLoading = true;
				this.filterOperation.BeginUpdate();
				this.filterOperation.Items.Clear();
				for (int i = 0; i < FilterProperties.GetNoOperations(); i++)
				{
					this.filterOperation.Items.Add(FilterProperties.GetOperationText((FilterProperties.Operation)i));
				}
				this.filterOperation.SelectedIndex = 0;
				this.filterValue.Text = "";
				this.multiplier.Text = "";
				bool showMultiplier = false;
				// When exporting to a valid target, values come from the export column named by
				// ExportColumnName in the export table named by ExportTableName. Otherwise
				// ExportTableName is looked up as an external table match and ExportColumnName as
				// a column match inside it; in that case section 17 fills ExportTableName with an
				// external table name.
				if (this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && this.HasValidExportTarget())
				{
					int exportTableIndex = this.template.GetExportTableIndex(this.ExportTableName);
					if (exportTableIndex != -1)
					{
						ExportTable exportTable = this.template.GetExportTable(exportTableIndex);
						int exportColumnIndex = exportTable.GetExportColumnIndex(this.ExportColumnName);
						if (exportColumnIndex != -1)
						{
							ExportColumn exportColumn = exportTable.GetExportColumn(exportColumnIndex);
							// Casting the operation to an index relies on Operation values
							// matching the combo order built above from index 0.
							this.filterOperation.SelectedIndex = (int)exportColumn.filterOperation;
							this.filterValue.Text = exportColumn.filterValue;
							this.multiplier.Text = ValueConverter.FormatNumber(exportColumn.multiplier);
							TableDefinition tableDefinition = ProjectDataManager.FindTableByName(exportTable.tableID);
							if (tableDefinition != null)
							{
								AnalysisOptions columnOptions = tableDefinition.FindColumn(exportColumn.columnID);
								// The multiplier box appears only for a Double column whose
								// ApplyDefaults is false, the flag every section here passes as
								// isDate. Example: for a Double column with ApplyDefaults true,
								// the stored multiplier is still formatted into the box, but the
								// box stays hidden.
								if (columnOptions != null && columnOptions.DataType == TableDefinition.ColumnDataType.Double && !columnOptions.ApplyDefaults)
								{
									showMultiplier = true;
								}
							}
						}
					}
				}
				else
				{
					int tableMatchIndex = this.template.GetTableMatchIndex(this.ExportTableName);
					if (tableMatchIndex != -1)
					{
						TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
						int columnMatchIndex = tableMatch.GetColumnMatchIndex(this.ExportColumnName);
						if (columnMatchIndex != -1)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
							this.filterOperation.SelectedIndex = (int)columnMatch.filterOperation;
							this.filterValue.Text = columnMatch.filterValue;
							this.multiplier.Text = ValueConverter.FormatNumber(columnMatch.multiplier);
							TableDefinition tableDefinition = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);
							if (tableDefinition != null)
							{
								AnalysisOptions columnOptions = tableDefinition.FindColumn(columnMatch.applicationColumnID);
								if (columnOptions != null && columnOptions.DataType == TableDefinition.ColumnDataType.Double && !columnOptions.ApplyDefaults)
								{
									showMultiplier = true;
								}
							}
						}
					}
				}
				if (showMultiplier)
				{
					this.multiplier.Visible = true;
					this.multiplierLabel.Visible = true;
				}
				else
				{
					this.multiplier.Visible = false;
					this.multiplierLabel.Visible = false;
				}
				this.filterOperation.EndUpdate();
				this.isLoading = false;
			}
			if (section == 0 || section == 16)
			{
				// Filter column list. In the export branch it lists the columns of the current
				// export table, in export order, that still exist in the project table. Images are
				// chosen as in the application column list: EnableRepair gives 1,
				// RecalculateOnOpen 12, and other columns their type image. The Tag index is the
				// export column position.
				StatusDisplay.SetStatus(Translator.Translate("Loading external filter columns"));
				this.filterColumn.BeginUpdate();
				this.filterColumn.Items.Clear();
				if (this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && this.HasValidExportTarget())
				{
					ExportTable exportTable = null;
					int exportTableIndex = this.template.GetExportTableIndex(this.ExportTableName);
					if (exportTableIndex != -1)
					{
						exportTable = this.template.GetExportTable(exportTableIndex);
					}
					if (exportTable != null)
					{
						TableDefinition tableDefinition = ProjectDataManager.FindTableByName(exportTable.tableID);
						if (tableDefinition != null)
						{
							for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
							{
								string columnID = exportTable.GetExportColumn(columnIndex).columnID;
								AnalysisOptions columnOptions = tableDefinition.FindColumn(columnID);
								if (columnOptions != null)
								{
									ListViewItem listViewItem = this.filterColumn.Items.Add(columnID);
									LabeledRange range = new LabeledRange(columnID, columnIndex, 0);
									listViewItem.Tag = range;
									ColumnTypeData columnTypeData = new ColumnTypeData();
									columnTypeData.dataType = columnOptions.DataType;
									columnTypeData.isDate = columnOptions.ApplyDefaults;
									int imageIndex = this.GetColumnTypeCode(columnTypeData);
									if (columnOptions.EnableRepair)
									{
										listViewItem.ImageIndex = 1;
									}
									else
									{
										listViewItem.ImageIndex = imageIndex;
									}
									if (columnOptions.EnableRepair)
									{
										listViewItem.ImageIndex = 1;
									}
									else if (columnOptions.RecalculateOnOpen)
									{
										listViewItem.ImageIndex = 12;
									}
									else
									{
										listViewItem.ImageIndex = imageIndex;
									}
									range.End = listViewItem.ImageIndex;
								}
							}
						}
					}
				}
				else
				{
					// Otherwise the columns come from the external table matched under
					// ExportTableName: the Excel schema for Excel sources and an ADOX catalog for
					// any other type. When there is no match, no schema or catalog is opened and
					// the list stays empty.
					TableMatch tableMatch = null;
					int tableIndex = -1;
					Catalog catalog = null;
					ExcelSchema excelSchema = null;
					int tableMatchIndex = this.template.GetTableMatchIndex(this.ExportTableName);
					if (tableMatchIndex != -1)
					{
						tableMatch = this.template.GetTableMatch(tableMatchIndex);
					}
					if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
					{
						if (tableMatch != null)
						{
							excelSchema = this.template.GetExcelSchema();
						}
						if (tableMatch != null && excelSchema != null)
						{
							excelSchema = this.template.GetExcelSchema();
							// The external table is found case-insensitively, and the last hit
							// wins as in section 8.
							for (int i = 0; i < excelSchema.tables.Count; i++)
							{
								string tableName = excelSchema.tables[i].name;
								if (string.Compare(tableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
								{
									tableIndex = i;
								}
							}
						}
						if (tableMatch != null && excelSchema != null && tableIndex != -1)
						{
							for (int columnIndex = 0; columnIndex < excelSchema.tables[tableIndex].columns.Count; columnIndex++)
							{
								string columnName = excelSchema.tables[tableIndex].columns[columnIndex].name;
								ListViewItem listViewItem = this.filterColumn.Items.Add(columnName);
								int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);
								// Matched columns show the arrow and the application column, and
								// Tag End keeps the image.
								LabeledRange range = new LabeledRange(columnName, columnIndex, 1);
								listViewItem.Tag = range;
								if (columnMatchIndex != -1)
								{
									ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
									listViewItem.Text = listViewItem.Text + arrow + columnMatch.applicationColumnID;
								}
								ColumnTypeData columnType = excelSchema.tables[tableIndex].columns[columnIndex].type;
								int imageIndex = this.GetColumnTypeCode(columnType);
								listViewItem.ImageIndex = imageIndex;
								range.End = listViewItem.ImageIndex;
							}
						}
					}
					else
					{
						if (tableMatch != null)
						{
							catalog = this.template.GetADOXCatalog(false);
						}
						if (tableMatch != null && catalog != null)
						{
							ImportExportTemplate.CloseADOXCatalog(catalog);
							catalog = this.template.GetADOXCatalog(false);
							// System tables are skipped by FilterSystemTable before the
							// case-insensitive name comparison, and the last hit wins.
							for (int i = 0; i < catalog.Tables.Count; i++)
							{
								string tableName = catalog.Tables[i].Name;
								if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
								{
									tableName = ValueConverter.StripQuotes(tableName);
								}
								if (!this.template.FilterSystemTable(tableName, catalog.Tables[i].Type) && string.Compare(tableName, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
								{
									tableIndex = i;
								}
							}
						}
						if (tableMatch != null && catalog != null && tableIndex != -1)
						{
							for (int columnIndex = 0; columnIndex < catalog.Tables[tableIndex].Columns.Count; columnIndex++)
							{
								string columnName = catalog.Tables[tableIndex].Columns[columnIndex].Name;
								ListViewItem listViewItem = this.filterColumn.Items.Add(columnName);
								int columnMatchIndex = tableMatch.GetColumnMatchIndex(columnName);
								LabeledRange range = new LabeledRange(columnName, columnIndex, 1);
								listViewItem.Tag = range;
								if (columnMatchIndex != -1)
								{
									ColumnMatch columnMatch = tableMatch.GetColumnMatch(columnMatchIndex);
									listViewItem.Text = listViewItem.Text + arrow + columnMatch.applicationColumnID;
								}
								bool isPrimaryKey = false;
								for (int indexNo = 0; indexNo < catalog.Tables[tableIndex].Indexes.Count; indexNo++)
								{
									for (int keyColumnNo = 0; keyColumnNo < catalog.Tables[tableIndex].Indexes[indexNo].Columns.Count; keyColumnNo++)
									{
										if (catalog.Tables[tableIndex].Indexes[indexNo].PrimaryKey && catalog.Tables[tableIndex].Columns[columnIndex].Name == catalog.Tables[tableIndex].Indexes[indexNo].Columns[keyColumnNo].Name)
										{
											isPrimaryKey = true;
										}
									}
								}
								// Catalog key columns get image 1 here but, unlike section 8, no
								// leading space in their text.
								ColumnTypeData columnTypeData = ImportExportTemplate.ColumnTypeFromAdoxType(catalog.Tables[tableIndex].Columns[columnIndex].Type);
								int imageIndex = this.GetColumnTypeCode(columnTypeData);
								if (isPrimaryKey)
								{
									listViewItem.ImageIndex = 1;
								}
								else
								{
									listViewItem.ImageIndex = imageIndex;
								}
								range.End = listViewItem.ImageIndex;
							}
						}
						// The catalog is closed after its columns have been read.
						if (catalog != null)
						{
							ImportExportTemplate.CloseADOXCatalog(catalog);
						}
					}
				}
				this.filterColumn.EndUpdate();
				StatusDisplay.SetStatus("");
			}
			if (section == 0 || section == 17)
			{
				// Table combo for the filter page. It holds the export table IDs when exporting to
				// a valid target, and otherwise external name, arrow, application name for each
				// match. An empty ExportTableName takes the first entry's name. The selection is
				// found with FindStringExact on text built the same way, and -1 clears it.
				this.tableFilterCombo.BeginUpdate();
				this.tableFilterCombo.Items.Clear();
				if (this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && this.HasValidExportTarget())
				{
					for (int i = 0; i < this.template.NoExportTables(); i++)
					{
						ExportTable exportTable = this.template.GetExportTable(i);
						this.tableFilterCombo.Items.Add(exportTable.tableID);
						if (this.ExportTableName.Length == 0)
						{
							this.ExportTableName = exportTable.tableID;
						}
					}
					int selectedIndex = -1;
					if (this.ExportTableName.Length > 0)
					{
						int exportTableIndex = this.template.GetExportTableIndex(this.ExportTableName);
						if (exportTableIndex != -1)
						{
							ExportTable selectedTable = this.template.GetExportTable(exportTableIndex);
							selectedIndex = this.tableFilterCombo.FindStringExact(selectedTable.tableID);
						}
					}
					this.tableFilterCombo.SelectedIndex = selectedIndex;
				}
				else
				{
					for (int i = 0; i < this.template.NoTableMatches(); i++)
					{
						TableMatch tableMatch = this.template.GetTableMatch(i);
						this.tableFilterCombo.Items.Add(tableMatch.externalTableID + arrow + tableMatch.applicationTableID);
						if (this.ExportTableName.Length == 0)
						{
							this.ExportTableName = tableMatch.externalTableID;
						}
					}
					int selectedIndex = -1;
					if (this.ExportTableName.Length > 0)
					{
						int tableMatchIndex = this.template.GetTableMatchIndex(this.ExportTableName);
						if (tableMatchIndex != -1)
						{
							TableMatch selectedMatch = this.template.GetTableMatch(tableMatchIndex);
							selectedIndex = this.tableFilterCombo.FindStringExact(this.ExportTableName + arrow + selectedMatch.applicationTableID);
						}
					}
					this.tableFilterCombo.SelectedIndex = selectedIndex;
				}
				this.tableFilterCombo.EndUpdate();
			}
			if (section == 0 || section == 18)
			{
				// Tables not yet chosen for export. The selected position is saved before clearing
				// and applied again by index, not by name. Example: when item 2 was selected and
				// moved to the export list, the table that slides into position 2 becomes
				// selected; if two or fewer items remain, nothing is selected.
				this.exportTableList1.BeginUpdate();
				int selectedIndex = -1;
				for (int i = 0; i < this.exportTableList1.Items.Count; i++)
				{
					if (this.exportTableList1.Items[i].Selected)
					{
						selectedIndex = i;
					}
				}
				this.exportTableList1.Items.Clear();
				// Project tables are walked by kind number, as in section 4.
				int tableCount = ProjectDataManager.GetTableCount();
				for (int kind = 0; kind < tableCount; kind++)
				{
					TableDefinition tableDefinition = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)kind);
					// Lists only the project tables with columns that are not yet export tables. The
					// complementary list follows in the next section.
					if (this.template.GetExportTableIndex(tableDefinition.Name) == -1 && tableDefinition.ColumnCount > 0)
					{
						ListViewItem listViewItem = this.exportTableList1.Items.Add(tableDefinition.Name);
						listViewItem.ImageIndex = 0;
						LabeledRange range = new LabeledRange(tableDefinition.Name, kind, 0);
						listViewItem.Tag = range;
					}
				}
				if (selectedIndex != -1 && this.exportTableList1.Items.Count > selectedIndex)
				{
					this.exportTableList1.Items[selectedIndex].Selected = true;
					this.exportTableList1.EnsureVisible(selectedIndex);
				}
				this.exportTableList1.EndUpdate();
			}
			if (section == 0 || section == 19)
			{
				// Tables already chosen for export, in template order; the Tag index is the
				// position among the template's export tables. The selection is restored by
				// position, as in the list above.
				this.exportTableList2.BeginUpdate();
				int selectedIndex = -1;
				for (int i = 0; i < this.exportTableList2.Items.Count; i++)
				{
					if (this.exportTableList2.Items[i].Selected)
					{
						selectedIndex = i;
					}
				}
				this.exportTableList2.Items.Clear();
				for (int i = 0; i < this.template.NoExportTables(); i++)
				{
					ExportTable exportTable = this.template.GetExportTable(i);
					ListViewItem listViewItem = this.exportTableList2.Items.Add(exportTable.tableID);
					listViewItem.ImageIndex = 0;
					LabeledRange range = new LabeledRange(exportTable.tableID, i, 0);
					listViewItem.Tag = range;
				}
				if (selectedIndex != -1 && this.exportTableList2.Items.Count > selectedIndex)
				{
					this.exportTableList2.Items[selectedIndex].Selected = true;
					this.exportTableList2.EnsureVisible(selectedIndex);
				}
				this.exportTableList2.EndUpdate();
			}
			if (section == 0 || section == 20)
			{
				// Columns of the export table named by SavedSelectionName that are not export
				// columns yet, in table-definition order. EnableRepair columns get a leading space
				// and image 1, RecalculateOnOpen columns image 12, and others their type image.
				// Tag Label holds the plain name, and the selection is restored by position.
				this.exportColumnList1.BeginUpdate();
				int selectedIndex = -1;
				for (int i = 0; i < this.exportColumnList1.Items.Count; i++)
				{
					if (this.exportColumnList1.Items[i].Selected)
					{
						selectedIndex = i;
					}
				}
				this.exportColumnList1.Items.Clear();
				ExportTable exportTable = null;
				int exportTableIndex = this.template.GetExportTableIndex(this.SavedSelectionName);
				if (exportTableIndex != -1)
				{
					exportTable = this.template.GetExportTable(exportTableIndex);
				}
				if (exportTable != null)
				{
					TableDefinition tableDefinition = ProjectDataManager.FindTableByName(exportTable.tableID);
					if (tableDefinition != null)
					{
						for (int columnIndex = 0; columnIndex < tableDefinition.ColumnCount; columnIndex++)
						{
							AnalysisOptions columnOptions = tableDefinition.GetColumn(columnIndex);
							if (exportTable.GetExportColumnIndex(columnOptions.Name) == -1)
							{
								string itemText = columnOptions.Name;
								if (columnOptions.EnableRepair)
								{
									itemText = " " + columnOptions.Name;
								}
								ListViewItem listViewItem = this.exportColumnList1.Items.Add(itemText);
								ColumnTypeData columnTypeData = new ColumnTypeData();
								columnTypeData.dataType = columnOptions.DataType;
								columnTypeData.isDate = columnOptions.ApplyDefaults;
								int imageIndex = this.GetColumnTypeCode(columnTypeData);
								if (columnOptions.EnableRepair)
								{
									listViewItem.ImageIndex = 1;
								}
								else if (columnOptions.RecalculateOnOpen)
								{
									listViewItem.ImageIndex = 12;
								}
								else
								{
									listViewItem.ImageIndex = imageIndex;
								}
								LabeledRange range = new LabeledRange(columnOptions.Name, columnIndex, 0);
								listViewItem.Tag = range;
							}
						}
					}
				}
				if (selectedIndex != -1 && this.exportColumnList1.Items.Count > selectedIndex)
				{
					this.exportColumnList1.Items[selectedIndex].Selected = true;
					this.exportColumnList1.EnsureVisible(selectedIndex);
				}
				this.exportColumnList1.EndUpdate();
			}
			if (section == 0 || section == 21)
			{
				// Export columns of that table, in export order. A column whose ID is missing from
				// the project table is skipped, and so is every column when the table definition
				// itself is missing. Tag index still keeps the export position, so indices can
				// have gaps. Example: with export columns A, B, C and B gone from the project, the
				// items are A with index 0 and C with index 2.
				this.exportColumnList2.BeginUpdate();
				int selectedIndex = -1;
				for (int i = 0; i < this.exportColumnList2.Items.Count; i++)
				{
					if (this.exportColumnList2.Items[i].Selected)
					{
						selectedIndex = i;
					}
				}
				this.exportColumnList2.Items.Clear();
				ExportTable exportTable = null;
				int exportTableIndex = this.template.GetExportTableIndex(this.SavedSelectionName);
				if (exportTableIndex != -1)
				{
					exportTable = this.template.GetExportTable(exportTableIndex);
				}
				if (exportTable != null)
				{
					TableDefinition tableDefinition = ProjectDataManager.FindTableByName(exportTable.tableID);
					for (int columnIndex = 0; columnIndex < exportTable.NoExportColumns(); columnIndex++)
					{
						ExportColumn exportColumn = exportTable.GetExportColumn(columnIndex);
						AnalysisOptions columnOptions = tableDefinition != null ? tableDefinition.FindColumn(exportColumn.columnID) : null;
						if (columnOptions == null)
						{
							continue;
						}
						ListViewItem listViewItem = this.exportColumnList2.Items.Add(exportColumn.columnID);
						ColumnTypeData columnTypeData = new ColumnTypeData();
						columnTypeData.dataType = columnOptions.DataType;
						columnTypeData.isDate = columnOptions.ApplyDefaults;
						int imageIndex = this.GetColumnTypeCode(columnTypeData);
						if (columnOptions.EnableRepair)
						{
							listViewItem.ImageIndex = 1;
						}
						else if (columnOptions.RecalculateOnOpen)
						{
							listViewItem.ImageIndex = 12;
						}
						else
						{
							listViewItem.ImageIndex = imageIndex;
						}
						LabeledRange range = new LabeledRange(exportColumn.columnID, columnIndex, 0);
						listViewItem.Tag = range;
					}
				}
				if (selectedIndex != -1 && this.exportColumnList2.Items.Count > selectedIndex)
				{
					this.exportColumnList2.Items[selectedIndex].Selected = true;
					this.exportColumnList2.EnsureVisible(selectedIndex);
				}
				this.exportColumnList2.EndUpdate();
			}
			if (section == 0 || section == 22)
			{
				// Export table combo. An empty SavedSelectionName takes the first export table's
				// ID, and the selection is found by that exact name, or is -1 when no export table
				// has that name.
				this.exportTableCombo.BeginUpdate();
				this.exportTableCombo.Items.Clear();
				for (int i = 0; i < this.template.NoExportTables(); i++)
				{
					ExportTable exportTable = this.template.GetExportTable(i);
					this.exportTableCombo.Items.Add(exportTable.tableID);
					if (this.SavedSelectionName.Length == 0)
					{
						this.SavedSelectionName = exportTable.tableID;
					}
				}
				int selectedIndex = -1;
				if (this.SavedSelectionName.Length > 0)
				{
					int exportTableIndex = this.template.GetExportTableIndex(this.SavedSelectionName);
					if (exportTableIndex != -1)
					{
						ExportTable selectedTable = this.template.GetExportTable(exportTableIndex);
						selectedIndex = this.exportTableCombo.FindStringExact(this.SavedSelectionName);
					}
				}
				this.exportTableCombo.SelectedIndex = selectedIndex;
				this.exportTableCombo.EndUpdate();
			}
			if (section == 0 || section == 24)
			{
				// Replace mode is hidden only in EXPORT mode; any other mode shows it.
				if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT)
				{
					this.replaceMode.Visible = false;
					this.replaceModeLabel.Visible = false;
				}
				else
				{
					this.replaceMode.Visible = true;
					this.replaceModeLabel.Visible = true;
				}
			}
			if (section == 0 || section == 25)
			{
				// Servers are searched only for SQL Server sources; for any other type the list is
				// left empty. Each entry reads server\instance. The template's sqlServerName is
				// selected only when it equals an entry exactly; otherwise nothing is selected
				// after the Clear.
				this.sqlServers.BeginUpdate();
				this.sqlServers.Items.Clear();
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					StatusDisplay.SetStatus(Translator.Translate("Searching for SQL servers"));
					SqlServerBrowser sqlServerBrowser = new SqlServerBrowser(10000, 500, -1, this.template.windowsAuthentication, this.template.userName, this.template.password, 1);
					List<SqlServerInstance> servers = sqlServerBrowser.GetServers();
					for (int i = 0; i < servers.Count; i++)
					{
						this.sqlServers.Items.Add(servers[i].ServerName + "\\" + servers[i].InstanceName);
					}
					int selectedIndex = this.sqlServers.FindStringExact(this.template.sqlServerName);
					if (selectedIndex > -1)
					{
						this.sqlServers.SelectedIndex = selectedIndex;
					}
					StatusDisplay.SetStatus("");
				}
				this.sqlServers.EndUpdate();
			}
			if (section == 0 || section == 26)
			{
				this.sqlDatabases.BeginUpdate();
				this.sqlDatabases.Items.Clear();
				// Database names are read only for SQL Server with a server name set. The
				// connection uses integrated security or the template's user name and password,
				// switches to master and reads Name from SysDatabases. Any exception is swallowed,
				// which leaves the names added before it and no selection. sqlDatabaseName is
				// selected only on an exact match.
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					StatusDisplay.SetStatus(Translator.Translate("Loading SQL server database names"));
					if (this.template.sqlServerName.Length > 0)
					{
						try
						{
							SqlConnection sqlConnection = new SqlConnection();
							SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
							if (this.template.windowsAuthentication)
							{
								connectionStringBuilder.IntegratedSecurity = true;
							}
							else
							{
								connectionStringBuilder.UserID = this.template.userName;
								connectionStringBuilder.Password = this.template.password;
							}
							connectionStringBuilder.DataSource = this.template.sqlServerName;
							sqlConnection.ConnectionString = connectionStringBuilder.ConnectionString;
							sqlConnection.Open();
							SqlCommand sqlCommand = new SqlCommand();
							sqlCommand.Connection = sqlConnection;
							sqlCommand.CommandText = "USE Master";
							sqlCommand.ExecuteNonQuery();
							sqlCommand.CommandText = "SELECT Name FROM SysDatabases";
							SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
							while (sqlDataReader.Read())
							{
								this.sqlDatabases.Items.Add(sqlDataReader.GetString(0));
							}
							sqlDataReader.Close();
							sqlConnection.Close();
							int selectedIndex = this.sqlDatabases.FindStringExact(this.template.sqlDatabaseName);
							if (selectedIndex > -1)
							{
								this.sqlDatabases.SelectedIndex = selectedIndex;
							}
						}
						catch
						{
						}
					}
					StatusDisplay.SetStatus("");
				}
				this.sqlDatabases.EndUpdate();
			}
			if (section == 0 || section == 27)
			{
				// The credential boxes and the authentication checkbox mirror the template.
				this.databaseServerUserName.Text = this.template.userName;
				this.databaselServerPassword.Text = this.template.password;
				this.useWindowsAuthentication.Checked = this.template.windowsAuthentication;
			}
			if (section == 0 || section == 28)
			{
				this.firstRow.Checked = this.template.columnNamesInFirstRow;
			}
			if (section == 0 || section == 29)
			{
				// The first-row checkbox is enabled for Excel, the four text-file types and the
				// clipboard. Any other type, such as Access, SQL Server or XML, disables it but
				// keeps the checked value set by section 28.
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.EXCEL || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED || this.template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
				{
					this.firstRow.Enabled = true;
				}
				else
				{
					this.firstRow.Enabled = false;
				}
			}
			if (section == 0 || section == 30)
			{
				// The delimiter text is always copied from the template, but only TEXTFILEDELIM
				// can edit it.
				this.delimiter.Text = this.template.userSpecifiedDelimiter;
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM)
				{
					this.delimiter.Enabled = true;
					this.delimiterLabel.Enabled = true;
				}
				else
				{
					this.delimiter.Enabled = false;
					this.delimiterLabel.Enabled = false;
				}
			}
			if (section == 0 || section == 31)
			{
				// The column index box is one-based. Maximum is the number of boundaries, at least
				// 1, and reservedIndex is clamped so that reservedIndex + 1 fits. Example: with 3
				// boundaries and reservedIndex 5, Maximum is 3, reservedIndex becomes 2 and the
				// box shows 3; with no boundaries Maximum is 1, reservedIndex becomes 0 and the
				// box shows 1.
				if (this.template.NoFixedColumnPositions() > 1)
				{
					this.fixedColumnIndex.Maximum = (decimal)this.template.NoFixedColumnPositions();
				}
				else
				{
					this.fixedColumnIndex.Maximum = new decimal(1);
				}
				if ((decimal)this.reservedIndex >= this.fixedColumnIndex.Maximum)
				{
					this.reservedIndex = (int)this.fixedColumnIndex.Maximum - 1;
				}
				this.fixedColumnIndex.Value = this.reservedIndex + 1;
			}
			if (section == 0 || section == 32)
			{
				// n boundary positions split each line into n + 1 columns, as the preview below
				// shows; for example 2 boundaries give 3 columns.
				this.fixedNoColumns.Value = this.template.NoFixedColumnPositions() + 1;
			}
			if (section == 0 || section == 33)
			{
				// The position box is set only when reservedIndex names an existing boundary; with
				// no boundaries it keeps its previous value.
				if (this.reservedIndex < this.template.NoFixedColumnPositions())
				{
					this.fixedColumnPosition.Value = this.template.GetFixedColumnPosition(this.reservedIndex);
				}
			}
			if (section == 0 || section == 34)
			{
				// Preview of a fixed-width file. Each line is cut at the boundary positions, with
				// "|" after each piece and "^" at the boundary numbered reservedIndex. Positions
				// are read in order, and each must not be below the one before it, because
				// Substring is given position - start. Short lines are padded with spaces up to
				// each boundary so the markers line up across lines.
				this.fixedPreview.BeginUpdate();
				int previousCount = this.fixedPreview.Items.Count;
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED && File.Exists(this.template.databaseName))
				{
					StatusDisplay.SetStatus(Translator.Translate("Updating fixed file preview control"));
					string separator = "|";
					string currentSeparator = "^";
					StreamReader reader = new StreamReader(this.template.databaseName);
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						string previewLine = "";
						int start = 0;
						for (int i = 0; i < this.template.NoFixedColumnPositions(); i++)
						{
							string marker = separator;
							if (i == this.reservedIndex)
							{
								marker = currentSeparator;
							}
							int position = this.template.GetFixedColumnPosition(i);
							if (position < line.Length)
							{
								// Example with boundaries 3 and 7 and reservedIndex 1:
								// "abcdefghij" becomes "abc|defg^" here and then gets "hij" after
								// the loop.
								previewLine = previewLine + line.Substring(start, position - start) + marker;
							}
							else
							{
								if (start < line.Length)
								{
									previewLine += line.Substring(start);
								}
								// Padding reaches the boundary from the end of the line, capped at
								// position - start so the gap before start is not padded twice.
								// Example with boundaries 3 and 7: "ab" gets one space (3 - 2)
								// before "|", then 7 - 2 = 5 is capped to 4, giving "ab |    ^".
								int padding = position - line.Length;
								if (padding > position - start)
								{
									padding = position - start;
								}
								for (int p = 0; p < padding; p++)
								{
									previewLine += " ";
								}
								previewLine += marker;
							}
							start = position;
						}
						// Text after the last boundary is appended unchanged.
						if (start < line.Length)
						{
							previewLine += line.Substring(start);
						}
						this.fixedPreview.Items.Add(previewLine);
					}
					reader.Close();
					StatusDisplay.SetStatus("");
				}
				// New lines were appended after the old ones; removing the previous count from the
				// front leaves only the new lines. When the file is missing or the type is not
				// fixed-width, every old line goes and the list ends empty.
				if (previousCount > 0)
				{
					for (int i = 0; i < previousCount; i++)
					{
						this.fixedPreview.Items.RemoveAt(0);
					}
				}
				// HorizontalExtent becomes the widest line, measured in the list's font, plus 100,
				// so long lines can be scrolled to. An empty list leaves the extent as it was.
				Graphics graphics = this.fixedPreview.CreateGraphics();
				int maxWidth = 0;
				for (int i = 0; i < this.fixedPreview.Items.Count; i++)
				{
					int width = (int)graphics.MeasureString(this.fixedPreview.Items[i].ToString(), this.fixedPreview.Font).Width;
					if (width > maxWidth)
					{
						maxWidth = width;
					}
				}
				if (maxWidth > 0)
				{
					this.fixedPreview.HorizontalExtent = maxWidth + 100;
				}
				this.fixedPreview.EndUpdate();
			}
			if (section == 0 || section == 35)
			{
				// Tab pages are added and removed to fit the mode and the source type. Each
				// Include flag records whether its page is in tabControl now, so Insert and Remove
				// run only on a change, and the flags must follow every page change made here.
				// offset is 1 when the page tracked by IncludeExportColumns (SchemaTabRef) is
				// already present, which shifts the inserts below past it.
				int offset = 0;
				if (this.IncludeExportColumns)
				{
					offset = 1;
				}
				// Exporting to a valid target shows ExportTablesTabRef and ExportColumnsTabRef,
				// tracked by IncludeFilters and IncludeExportTables. The next check, which asks
				// for EXPORT explicitly, hides TableTabRef and ColumnTabRef in that case.
				// Otherwise the reverse happens on both counts.
				if (this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && this.HasValidExportTarget())
				{
					if (!this.IncludeFilters)
					{
						this.tabControl.TabPages.Insert(1 + offset, this.ExportTablesTabRef);
					}
					if (!this.IncludeExportTables)
					{
						this.tabControl.TabPages.Insert(2 + offset, this.ExportColumnsTabRef);
					}
					this.IncludeFilters = true;
					this.IncludeExportTables = true;
				}
				else
				{
					if (this.IncludeFilters)
					{
						this.tabControl.TabPages.Remove(this.ExportTablesTabRef);
					}
					if (this.IncludeExportTables)
					{
						this.tabControl.TabPages.Remove(this.ExportColumnsTabRef);
					}
					this.IncludeFilters = false;
					this.IncludeExportTables = false;
				}
				if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT && this.HasValidExportTarget())
				{
					if (this.IncludeTables)
					{
						this.tabControl.TabPages.Remove(this.TableTabRef);
					}
					if (this.IncludeColumns)
					{
						this.tabControl.TabPages.Remove(this.ColumnTabRef);
					}
					this.IncludeTables = false;
					this.IncludeColumns = false;
				}
				else
				{
					if (!this.IncludeTables)
					{
						this.tabControl.TabPages.Insert(1 + offset, this.TableTabRef);
					}
					if (!this.IncludeColumns)
					{
						this.tabControl.TabPages.Insert(2 + offset, this.ColumnTabRef);
					}
					this.IncludeTables = true;
					this.IncludeColumns = true;
				}
				// SchemaTabRef is inserted at index 1 after the others. On a first call, when
				// offset was 0, pages inserted at 1 and 2 therefore move down to 2 and 3 behind
				// it.
				if (!this.IncludeExportColumns)
				{
					this.tabControl.TabPages.Insert(1, this.SchemaTabRef);
				}
				this.IncludeExportColumns = true;
				// IncludeFixed tracks FilterTabRef. It is removed for imports from the clipboard,
				// text files or XML, and otherwise inserted just before the last page.
				if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.IMPORT && (this.template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || this.template.databaseType == ImportExportTemplate.DatabaseType.XML))
				{
					if (this.IncludeFixed)
					{
						this.tabControl.TabPages.Remove(this.FilterTabRef);
					}
					this.IncludeFixed = false;
				}
				else
				{
					int insertIndex = this.tabControl.TabPages.Count - 1;
					if (!this.IncludeFixed)
					{
						this.tabControl.TabPages.Insert(insertIndex, this.FilterTabRef);
					}
					this.IncludeFixed = true;
				}
				// IncludeSchema tracks FixedTabRef, which is present only for fixed-width text
				// files and is also inserted before the last page. Because it is handled after
				// FilterTabRef, a newly added pair ends in the order FilterTabRef, FixedTabRef,
				// last page.
				if (this.template.databaseType != ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
				{
					if (this.IncludeSchema)
					{
						this.tabControl.TabPages.Remove(this.FixedTabRef);
					}
					this.IncludeSchema = false;
				}
				else
				{
					int insertIndex = this.tabControl.TabPages.Count - 1;
					if (!this.IncludeSchema)
					{
						this.tabControl.TabPages.Insert(insertIndex, this.FixedTabRef);
					}
					this.IncludeSchema = true;
				}
			}
			if (section == 0 || section == 36)
			{
				// exportNoMatch mirrors the template. It is shown only in EXPORT mode and only for
				// types other than the text-file types, the clipboard and XML.
				this.exportNoMatch.Checked = this.template.exportNoMatch;
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || this.template.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED || this.template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD || this.template.databaseType == ImportExportTemplate.DatabaseType.XML)
				{
					this.exportNoMatch.Visible = false;
				}
				else if (this.template.importExportMode == ImportExportTemplate.ImportExportMode.EXPORT)
				{
					this.exportNoMatch.Visible = true;
				}
				else
				{
					this.exportNoMatch.Visible = false;
				}
			}
			if (section == 0 || section == 37)
			{
				// Source controls by type. SQL Server picks its database from the list. Access and
				// the remaining file types use the file box and browse button, labelled Database:
				// or File:. The clipboard shows the database list disabled and no file box.
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					this.sqlDatabases.Visible = true;
					this.sqlDatabases.Enabled = true;
					this.fileName.Visible = false;
					this.fileNameBrowse.Visible = false;
					this.fileNameLabel.Enabled = true;
					this.fileNameLabel.Text = Translator.Translate("Database:");
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
				{
					this.sqlDatabases.Visible = false;
					this.sqlDatabases.Enabled = false;
					this.fileName.Visible = true;
					this.fileNameBrowse.Visible = true;
					this.fileNameLabel.Enabled = true;
					this.fileNameLabel.Text = Translator.Translate("Database:");
				}
				else if (this.template.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
				{
					this.sqlDatabases.Visible = true;
					this.sqlDatabases.Enabled = false;
					this.fileName.Visible = false;
					this.fileNameBrowse.Visible = false;
					this.fileNameLabel.Enabled = false;
					this.fileNameLabel.Text = Translator.Translate("Database:");
				}
				else
				{
					this.sqlDatabases.Visible = false;
					this.sqlDatabases.Enabled = false;
					this.fileName.Visible = true;
					this.fileNameBrowse.Visible = true;
					this.fileNameLabel.Enabled = true;
					this.fileNameLabel.Text = Translator.Translate("File:");
				}
			}
			if (section == 0 || section == 40)
			{
				// The server list, login group and connect button are enabled only for SQL Server.
				// The user name and password boxes also need Windows authentication turned off.
				if (this.template.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					this.sqlServers.Visible = true;
					this.sqlServers.Enabled = true;
					this.serverLabel.Enabled = true;
					this.serverLabel.Text = Translator.Translate("Server:");
					this.loginGroup.Enabled = true;
					this.useWindowsAuthentication.Enabled = true;
					this.connectButton.Enabled = true;
				}
				else
				{
					this.sqlServers.Visible = true;
					this.sqlServers.Enabled = false;
					this.serverLabel.Enabled = false;
					this.serverLabel.Text = Translator.Translate("Server:");
					this.loginGroup.Enabled = false;
					this.useWindowsAuthentication.Enabled = false;
					this.connectButton.Enabled = false;
				}
				if (!this.template.windowsAuthentication && this.template.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					this.databaseServerUserName.Enabled = true;
					this.databaselServerPassword.Enabled = true;
					this.databaseServerUserNameLabel.Enabled = true;
					this.databasePasswordLabel.Enabled = true;
				}
				else
				{
					this.databaseServerUserName.Enabled = false;
					this.databaselServerPassword.Enabled = false;
					this.databaseServerUserNameLabel.Enabled = false;
					this.databasePasswordLabel.Enabled = false;
				}
			}
			if (section == 0 || section == 41)
			{
				// Lists the active filters of the current filter table. These are the export
				// columns (when exporting to a valid target) or the column matches (otherwise)
				// whose operation is not NOFILTER or whose multiplier differs from 1.0. The text
				// is column, operation and value, without the multiplier. Example: a column with
				// NOFILTER and multiplier 2 is listed with the NOFILTER operation text.
				this.currentFilters.BeginUpdate();
				this.currentFilters.Items.Clear();
				if (this.template.importExportMode != ImportExportTemplate.ImportExportMode.IMPORT && this.HasValidExportTarget())
				{
					int exportTableIndex = this.template.GetExportTableIndex(this.ExportTableName);
					if (exportTableIndex != -1)
					{
						ExportTable exportTable = this.template.GetExportTable(exportTableIndex);
						for (int i = 0; i < exportTable.NoExportColumns(); i++)
						{
							ExportColumn exportColumn = exportTable.GetExportColumn(i);
							if (exportColumn.filterOperation != FilterProperties.Operation.NOFILTER || exportColumn.multiplier != 1.0)
							{
								string filterText = exportColumn.columnID + " " + FilterProperties.GetOperationText(exportColumn.filterOperation) + " " + exportColumn.filterValue;
								this.currentFilters.Items.Add(filterText);
							}
						}
					}
				}
				else
				{
					int tableMatchIndex = this.template.GetTableMatchIndex(this.ExportTableName);
					if (tableMatchIndex != -1)
					{
						TableMatch tableMatch = this.template.GetTableMatch(tableMatchIndex);
						for (int i = 0; i < tableMatch.NoColumnMatches(); i++)
						{
							ColumnMatch columnMatch = tableMatch.GetColumnMatch(i);
							if (columnMatch.filterOperation != FilterProperties.Operation.NOFILTER || columnMatch.multiplier != 1.0)
							{
								string filterText = columnMatch.applicationColumnID + " " + FilterProperties.GetOperationText(columnMatch.filterOperation) + " " + columnMatch.filterValue;
								this.currentFilters.Items.Add(filterText);
							}
						}
					}
				}
				this.currentFilters.EndUpdate();
			}
			// Restores the cursors set to wait at the start.
			CursorManager.ResetCursors();
		}
	}
