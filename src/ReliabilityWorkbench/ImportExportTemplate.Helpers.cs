/*
 * Supports a data import/export template. It prunes stale table and column matches and export
 * entries, maps external column types to the application's column types, and reads tab-separated
 * clipboard text. It also builds SQL name, literal and keyword fragments and converts Excel column
 * letters. RemoveInvalidMatches opens a single schema source chosen by the databaseType field and
 * checks every stored match against it. It also checks each match against ProjectDataManager's
 * table definitions. The SQL fragment helpers read databaseType to pick bracket, keyword and
 * boolean forms. The remaining members wrap the template's tableMatches, exportTables and
 * fixedColumnPositions lists by index.
 */
using ADODB;
using ADOX;
using ProjectLibrary;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	public partial class ImportExportTemplate
	{
		/// <summary>
		/// Source or target kinds. GetNoDatabaseTypes counts these members through Enum.GetValues.
		/// GetDatabaseTypeText returns an empty string for any member it has no branch for.
		/// </summary>
		public enum DatabaseType
		{
			XML,
			ACCESS,
			SQLSERVER,
			EXCEL,
			CLIPBOARD,
			TEXTFILECSV,
			TEXTFILETAB,
			TEXTFILEDELIM,
			TEXTFILEFIXED
		}

		/// <summary>
		/// GetNoReplaceModes returns a literal 3 rather than counting these members, so it does not
		/// follow additions here.
		/// </summary>
		public enum ReplaceMode
		{
			REPLACEMATCHINDAPPENDNONMATCHING,
			REPLACEMATCHINGONLY,
			APPENDNONMATCHINGONLY
		}

		/// <summary>
		/// GetNoExportModes returns a literal 2 rather than counting these members.
		/// </summary>
		public enum ImportExportMode
		{
			IMPORT,
			EXPORT
		}

		/// <summary>
		/// Removes every table match, column match and export table that no longer resolves, and
		/// returns true if anything was removed. A table match survives only if both sides resolve:
		/// its external table must be found among the source's non-system tables by a
		/// case-insensitive name match, and its application table must exist. A column match
		/// survives only if both its external column and its application column exist.
		/// </summary>
		public bool RemoveInvalidMatches()
		{
			bool flag = false;
			Catalog catalog = null;
			ExcelSchema excelSchema = null;
			DataSet dataSet = null;
			string path = null;
			string fileName = null;
			// Only the XML schema is read, not the data. If the file is missing or the read
			// throws, no source is set, so the candidate count stays 0 and every table match is
			// removed.
			if (this.databaseType == ImportExportTemplate.DatabaseType.XML)
			{
				if (File.Exists(this.databaseName))
				{
					try
					{
						dataSet = new DataSet("XMLImportExport");
						dataSet.ReadXmlSchema(this.databaseName);
					}
					catch (System.Exception)
					{
						dataSet = null;
					}
				}
			}
			else if (this.databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV || this.databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB || this.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM || this.databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
			{
				// A text file is treated as one table, named by GetTextFileTableName.
				path = this.databaseName;
			}
			else if (this.databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
			{
				// The clipboard is treated as one table named "Clipboard", and its first row
				// serves as the column headers.
				fileName = "Clipboard";
			}
			else if (this.databaseType == ImportExportTemplate.DatabaseType.EXCEL)
			{
				excelSchema = this.GetExcelSchema();
			}
			else
			{
				// Access and SQL Server go through an ADOX catalog, which is closed after the
				// match loop and before the export tables are checked.
				catalog = this.GetADOXCatalog(false);
			}
			int noTableMatches = this.NoTableMatches();
			// Walks backwards so that RemoveTableMatch(i) only shifts entries that have already
			// been visited.
			for (int i = noTableMatches - 1; i >= 0; i--)
			{
				TableMatch tableMatch = this.GetTableMatch(i);
				// num stays -1 unless an external table matches, and num2 is the table count of
				// whichever source was opened. Text files and the clipboard count as one table.
				int num = -1;
				int num2 = 0;
				if (dataSet != null)
				{
					num2 = dataSet.Tables.Count;
				}
				else if (path != null)
				{
					num2 = 1;
				}
				else if (fileName != null)
				{
					num2 = 1;
				}
				else if (catalog != null)
				{
					num2 = catalog.Tables.Count;
				}
				else if (excelSchema != null)
				{
					num2 = excelSchema.tables.Count;
				}
				for (int j = 0; j < num2; j++)
				{
					string text = "";
					// Only the ADOX catalog supplies a real table type. Every other source passes
					// "TABLE" to FilterSystemTable.
					string type = "TABLE";
					if (dataSet != null)
					{
						text = dataSet.Tables[j].TableName;
					}
					else if (path != null)
					{
						text = this.GetTextFileTableName();
					}
					else if (fileName != null)
					{
						text = fileName;
					}
					else if (catalog != null)
					{
						text = catalog.Tables[j].Name;
						type = catalog.Tables[j].Type;
					}
					else if (excelSchema != null)
					{
						text = excelSchema.tables[j].name;
					}
					// The first non-system table whose name equals externalTableID, ignoring case
					// under the current culture, is taken.
					if (!this.FilterSystemTable(text, type) && string.Compare(text, tableMatch.externalTableID, true, CultureInfo.CurrentCulture) == 0)
					{
						num = j;
						break;
					}
				}
				TableDefinition applicationTable = ProjectDataManager.FindTableByName(tableMatch.applicationTableID);
				// If either the external table or the application table is missing, the whole
				// match is dropped below instead of checking its columns.
				if (num != -1 && applicationTable != null)
				{
					int noColumnMatches = tableMatch.NoColumnMatches();
					string[] array = null;
					if (path != null)
					{
						// Text file headers are read once per table match, before the column loop.
						array = this.GetTextFileColumnHeaders(path);
					}
					string[] array2 = null;
					if (fileName != null)
					{
						// Row 0 of the clipboard text supplies the column names.
						array2 = this.GetClipboardRowStrings(0);
					}
					// Backwards again, so RemoveColumnMatch(k) does not skip an entry.
					for (int k = noColumnMatches - 1; k >= 0; k--)
					{
						ColumnMatch columnMatch = tableMatch.GetColumnMatch(k);
						bool flag2 = false;
						if (dataSet != null)
						{
							for (int l = 0; l < dataSet.Tables[num].Columns.Count; l++)
							{
								if (string.Compare(dataSet.Tables[num].Columns[l].ColumnName, columnMatch.externalColumnID, true, CultureInfo.CurrentCulture) == 0)
								{
									flag2 = true;
									break;
								}
							}
						}
						else if (path != null)
						{
							for (int m = 0; m < array.Length; m++)
							{
								if (string.Compare(array[m], columnMatch.externalColumnID, true, CultureInfo.CurrentCulture) == 0)
								{
									flag2 = true;
									break;
								}
							}
						}
						else if (fileName != null)
						{
							for (int n = 0; n < array2.Length; n++)
							{
								if (string.Compare(array2[n], columnMatch.externalColumnID, true, CultureInfo.CurrentCulture) == 0)
								{
									flag2 = true;
									break;
								}
							}
						}
						else if (catalog != null)
						{
							for (int num3 = 0; num3 < catalog.Tables[num].Columns.Count; num3++)
							{
								if (string.Compare(catalog.Tables[num].Columns[num3].Name, columnMatch.externalColumnID, true, CultureInfo.CurrentCulture) == 0)
								{
									flag2 = true;
									break;
								}
							}
						}
						else if (excelSchema != null)
						{
							for (int num4 = 0; num4 < excelSchema.tables[num].columns.Count; num4++)
							{
								if (string.Compare(excelSchema.tables[num].columns[num4].name, columnMatch.externalColumnID, true, CultureInfo.CurrentCulture) == 0)
								{
									flag2 = true;
									break;
								}
							}
						}
						AnalysisOptions applicationColumn = applicationTable.FindColumn(columnMatch.applicationColumnID);
						// The column match is dropped if the external column was not found or the
						// application table no longer defines the column.
						if (!flag2 || applicationColumn == null)
						{
							tableMatch.RemoveColumnMatch(k);
							flag = true;
						}
					}
				}
				else
				{
					this.RemoveTableMatch(i);
					flag = true;
				}
			}
			// Only the ADOX catalog needs closing; the other sources hold no open handle here.
			if (catalog != null)
			{
				CloseADOXCatalog(catalog);
			}
			// Export tables are checked only against the application's definitions, never the
			// external source. A missing table is removed whole; otherwise each column it no
			// longer defines is removed, walking backwards.
			int noExportTables = this.NoExportTables();
			for (int num5 = noExportTables - 1; num5 >= 0; num5--)
			{
				ExportTable exportTable = this.GetExportTable(num5);
				TableDefinition exportTableDefinition = ProjectDataManager.FindTableByName(exportTable.tableID);
				if (exportTableDefinition == null)
				{
					this.RemoveExportTable(num5);
					flag = true;
				}
				else
				{
					int num6 = exportTable.NoExportColumns();
					for (int num7 = num6 - 1; num7 >= 0; num7--)
					{
						ExportColumn exportColumn = exportTable.GetExportColumn(num7);
						AnalysisOptions exportColumnDefinition = exportTableDefinition.FindColumn(exportColumn.columnID);
						if (exportColumnDefinition == null)
						{
							exportTable.RemoveExportColumn(num7);
							flag = true;
						}
					}
				}
			}
			return flag;
		}

		/// <summary>
		/// Maps an ADOX column type to the application's type. Any type not listed returns a new
		/// ColumnTypeData with its default values.
		/// </summary>
		internal static ColumnTypeData ColumnTypeFromAdoxType(ADOX.DataTypeEnum dataType)
		{
			ColumnTypeData columnTypeData = new ColumnTypeData();
			if (dataType == ADOX.DataTypeEnum.adBigInt)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adBoolean)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Boolean;
			}
			else if (dataType == ADOX.DataTypeEnum.adBSTR)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (dataType == ADOX.DataTypeEnum.adChar)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (dataType == ADOX.DataTypeEnum.adDecimal)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (dataType == ADOX.DataTypeEnum.adDouble)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (dataType == ADOX.DataTypeEnum.adInteger)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adLongVarChar)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (dataType == ADOX.DataTypeEnum.adLongVarWChar)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (dataType == ADOX.DataTypeEnum.adNumeric)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (dataType == ADOX.DataTypeEnum.adSingle)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (dataType == ADOX.DataTypeEnum.adSmallInt)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adTinyInt)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adUnsignedBigInt)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adUnsignedInt)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adUnsignedSmallInt)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adUnsignedTinyInt)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (dataType == ADOX.DataTypeEnum.adVarChar)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (dataType == ADOX.DataTypeEnum.adVarNumeric)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (dataType == ADOX.DataTypeEnum.adVarWChar)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (dataType == ADOX.DataTypeEnum.adWChar)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (dataType == ADOX.DataTypeEnum.adDate || dataType == ADOX.DataTypeEnum.adDBDate || dataType == ADOX.DataTypeEnum.adDBTime || dataType == ADOX.DataTypeEnum.adDBTimeStamp)
			{
				columnTypeData.dataType = TableDefinition.ColumnDataType.Double;
				columnTypeData.isDate = true;
			}
			return columnTypeData;
		}

		/// <summary>
		/// Infers a column type from the text of a single spreadsheet cell. A null cell, a null
		/// value, null text or an empty resulting string returns the default ColumnTypeData.
		/// </summary>
		internal static ColumnTypeData ColumnTypeFromExcelCell(DocumentFormat.OpenXml.Packaging.SharedStringTablePart sharedStringPart, DocumentFormat.OpenXml.Spreadsheet.Cell cell)
		{
			int num;
			double num2 = 0.0;
			ColumnTypeData result = new ColumnTypeData();
			if (cell == null)
			{
				return result;
			}
			if (cell.CellValue == null)
			{
				return result;
			}
			if (cell.CellValue.InnerText == null)
			{
				return result;
			}
			string str = cell.CellValue.InnerText;
			// For a shared-string cell, CellValue holds an index into the shared string table, and
			// int.Parse turns it into the item to read.
			if (cell.DataType != null && cell.DataType == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString && sharedStringPart != null)
			{
				str = sharedStringPart.SharedStringTable.ElementAt(int.Parse(cell.CellValue.InnerText)).InnerText;
				// With importRemovePhonetics set, only the first child element's text is used
				// instead of the whole item's text. This leaves out text held in later child
				// elements.
				if (StartupSettings.Settings.importRemovePhonetics && sharedStringPart.SharedStringTable.ElementAt(int.Parse(cell.CellValue.InnerText)).FirstChild != null)
				{
					str = sharedStringPart.SharedStringTable.ElementAt(int.Parse(cell.CellValue.InnerText)).FirstChild.InnerText;
				}
			}
			else if (StartupSettings.Settings.importRemovePhonetics && cell.CellValue.FirstChild != null)
			{
				str = cell.CellValue.FirstChild.InnerText;
			}
			if (str.Length == 0)
			{
				return result;
			}
			// Checks run in order: the Boolean cell type, then int, then double, then bool text,
			// else Text. For example, "12" gives Integer and "1.5" gives Double (parsed under the
			// current culture).
			if (cell.DataType != null && cell.DataType == DocumentFormat.OpenXml.Spreadsheet.CellValues.Boolean)
			{
				result.dataType = TableDefinition.ColumnDataType.Boolean;
			}
			else if (int.TryParse(str, out num))
			{
				result.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (double.TryParse(str, out num2))
			{
				result.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (ValueConverter.IsBoolText(str))
			{
				result.dataType = TableDefinition.ColumnDataType.Boolean;
			}
			else
			{
				result.dataType = TableDefinition.ColumnDataType.Text;
			}
			// Numbers strictly between the OLE Automation dates for 1960-01-01 (21916) and
			// 2040-01-01 (51136) are flagged as dates. For example, "45000" becomes Double with
			// isDate set, while "100" stays Integer.
			double oADate = new DateTime(1960, 1, 1).ToOADate();
			double oADate2 = new DateTime(2040, 1, 1).ToOADate();
			if (result.dataType == TableDefinition.ColumnDataType.Integer || result.dataType == TableDefinition.ColumnDataType.Double)
			{
				double num3 = ValueConverter.ParseDouble(str);
				if (num3 > oADate && num3 < oADate2)
				{
					result.dataType = TableDefinition.ColumnDataType.Double;
					result.isDate = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Counts the tabs before the first '\r' and adds one. For example, "a\tb\tc\r\nd" gives 3,
		/// and non-empty text with no tab gives 1. It returns 0 if there is no text format or the
		/// text is empty.
		/// </summary>
		public int GetClipboardNoColumns()
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (dataObject == null)
			{
				return 0;
			}
			if (!dataObject.GetDataPresent(DataFormats.Text))
			{
				return 0;
			}
			string text = (string)dataObject.GetData(DataFormats.Text);
			if (text.Length == 0)
			{
				return 0;
			}
			int num = 0;
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\t')
				{
					num++;
				}
				else if (text[i] == '\r')
				{
					break;
				}
			}
			return num + 1;
		}

		/// <summary>
		/// Counts '\r' characters and adds one if the text does not end in '\r' or '\n'. For
		/// example, "a\r\nb" gives 2 and so does "a\r\nb\r\n". Text broken only by '\n', such as
		/// "a\nb", gives 1.
		/// </summary>
		public int GetClipboardNoRows()
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (dataObject == null)
			{
				return 0;
			}
			if (!dataObject.GetDataPresent(DataFormats.Text))
			{
				return 0;
			}
			string text = (string)dataObject.GetData(DataFormats.Text);
			if (text.Length == 0)
			{
				return 0;
			}
			int num = 0;
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\r')
				{
					num++;
				}
			}
			if (text[text.Length - 1] != '\r' && text[text.Length - 1] != '\n')
			{
				num++;
			}
			return num;
		}

		/// <summary>
		/// Returns the tab-separated cells of row rowIndex, where rows end at '\r'. It returns an
		/// empty array if there is no text or rowIndex is past the last row. Unlike the count
		/// methods, it tests the fetched text for null instead of calling GetDataPresent.
		/// </summary>
		public string[] GetClipboardRowStrings(int rowIndex)
		{
			ArrayList arrayList = new ArrayList();
			string[] result = new string[0];
			IDataObject dataObject = Clipboard.GetDataObject();
			if (dataObject == null)
			{
				return result;
			}
			string text = (string)dataObject.GetData(DataFormats.Text);
			if (text == null)
			{
				return result;
			}
			if (text.Length == 0)
			{
				return result;
			}
			// A single trailing "\n", "\r" or "\r\n" is trimmed first, so the final line break
			// does not close an extra empty row.
			if (text[text.Length - 1] == '\n')
			{
				text = text.Substring(0, text.Length - 1);
			}
			if (text.Length > 0 && text[text.Length - 1] == '\r')
			{
				text = text.Substring(0, text.Length - 1);
			}
			if (text.Length == 0)
			{
				return result;
			}
			int num = 0;
			string text2 = "";
			for (int i = 0; i < text.Length; i++)
			{
				// '\n' is never copied into a cell. Trace for "a\tb\r\nc": row 0 gives ["a","b"],
				// and row 1 skips the '\n' and gives ["c"].
				if (num == rowIndex && text[i] != '\t' && text[i] != '\r' && text[i] != '\n')
				{
					text2 += text.Substring(i, 1);
				}
				// A cell closes at a tab, at the row's '\r', or at the last character of the text.
				if (num == rowIndex && (text[i] == '\t' || text[i] == '\r' || i == text.Length - 1))
				{
					arrayList.Add(text2);
					text2 = "";
				}
				// The row counter advances at '\r' or at the end of the text. The loop stops as
				// soon as it passes the requested row.
				if (text[i] == '\r' || i == text.Length - 1)
				{
					num++;
				}
				if (num > rowIndex)
				{
					break;
				}
			}
			result = new string[arrayList.Count];
			for (int j = 0; j < arrayList.Count; j++)
			{
				result[j] = (string)arrayList[j];
			}
			return result;
		}

		/// <summary>
		/// Returns model.TemplateRevision for ItemColumns tables and model.SyncGeneration for
		/// GrowthColumns tables. Any other kind returns -1.
		/// </summary>
		internal static int SelectColumnIndexByKind(FaultTreeModel model, TableDefinition table)
		{
			int num = -1;
			if (table.kind == TableDefinition.TableKind.ItemColumns)
			{
				num = model.TemplateRevision;
			}
			else if (table.kind == TableDefinition.TableKind.GrowthColumns)
			{
				num = model.SyncGeneration;
			}
			return num;
		}

		/// <summary>
		/// For ItemColumns, returns the item count of the Weibull set at index. For GrowthColumns,
		/// returns the point count of the growth set at index. Any other kind returns index
		/// unchanged.
		/// </summary>
		internal static int ResolveIndexByKind(FaultTreeModel model, TableDefinition table, int index)
		{
			if (table.kind == TableDefinition.TableKind.ItemColumns)
			{
				WeibullAnalysis weibull = model.GetWeibullSet(index);
				return weibull.GetItemCount();
			}
			if (table.kind == TableDefinition.TableKind.GrowthColumns)
			{
				ReliabilityAnalysis growth = model.GetGrowthSet(index);
				return growth.GetPointCount();
			}
			return index;
		}

		/// <summary>
		/// Maps a CLR column type to the application's type. Integral types become Integer, and
		/// decimal, double and float become Double. Any type not listed returns default values.
		/// </summary>
		internal static ColumnTypeData ColumnTypeFromClrType(System.Type type)
		{
			ColumnTypeData result = new ColumnTypeData();
			if (type == typeof(short))
			{
				result.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (type == typeof(int))
			{
				result.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (type == typeof(long))
			{
				result.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (type == typeof(ushort))
			{
				result.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (type == typeof(uint))
			{
				result.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (type == typeof(ulong))
			{
				result.dataType = TableDefinition.ColumnDataType.Integer;
			}
			else if (type == typeof(bool))
			{
				result.dataType = TableDefinition.ColumnDataType.Boolean;
			}
			else if (type == typeof(char))
			{
				result.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (type == typeof(string))
			{
				result.dataType = TableDefinition.ColumnDataType.Text;
			}
			else if (type == typeof(decimal))
			{
				result.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (type == typeof(double))
			{
				result.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (type == typeof(float))
			{
				result.dataType = TableDefinition.ColumnDataType.Double;
			}
			else if (type == typeof(DateTime))
			{
				result.dataType = TableDefinition.ColumnDataType.Double;
				result.isDate = true;
			}
			return result;
		}

		/// <summary>
		/// For Access and SQL Server, brackets the name only if it contains a space or equals one
		/// of the listed words, ignoring case. Excel names are always bracketed, and every other
		/// type returns the name unchanged.
		/// </summary>
		public string AddBracket(string name)
		{
			if (this.databaseType == ImportExportTemplate.DatabaseType.ACCESS || this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
			{
				string text = name;
				string text2 = "";
				if (this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					int num = -1;
					// Finds the last "]." pair, which marks a bracketed qualifier. For example,
					// "[dbo].Order" splits into the prefix "[dbo]." and "Order", giving
					// "[dbo].[Order]".
					for (int i = 0; i < name.Length - 1; i++)
					{
						if (i > 0 && name.Substring(i - 1, 1) == "]" && name.Substring(i, 1) == ".")
						{
							num = i;
						}
					}
					if (num > -1)
					{
						text = name.Substring(num + 1);
						text2 = name.Substring(0, num + 1);
					}
				}
				if (text.Contains(" ") || text.ToUpper() == "COLUMN" || text.ToUpper() == "NUMBER" || text.ToUpper() == "ORDER" || text.ToUpper() == "GUID" || text.ToUpper() == "TIME" || text.ToUpper() == "USAGE" || text.ToUpper() == "CATALOG" || text.ToUpper() == "MONTH" || text.ToUpper() == "YEAR" || text.ToUpper() == "LEVEL" || text.ToUpper() == "GROUP" || text.ToUpper() == "INDEX" || text.ToUpper() == "LIMIT")
				{
					return text2 + "[" + text + "]";
				}
				return text2 + text;
			}
			else
			{
				if (this.databaseType != ImportExportTemplate.DatabaseType.EXCEL)
				{
					return name;
				}
				return "[" + name + "]";
			}
		}

		/// <summary>
		/// Doubles each embedded single quote and wraps the result in quotes. For example, O'Hara
		/// becomes 'O''Hara'. It does not depend on databaseType.
		/// </summary>
		public string AddSingleQuote(string value)
		{
			string text = "";
			// An empty value becomes a single space between quotes, not ''.
			if (value.Length == 0)
			{
				text = " ";
			}
			for (int i = 0; i < value.Length; i++)
			{
				if (value.Substring(i, 1) == "'")
				{
					text += "''";
				}
				else
				{
					text += value.Substring(i, 1);
				}
			}
			text = "'" + text;
			return text + "'";
		}

		/// <summary>
		/// Access gets "DOUBLE"; every other type gets "DOUBLE PRECISION".
		/// </summary>
		public string DoubleKeyWord()
		{
			if (this.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
			{
				return "DOUBLE";
			}
			return "DOUBLE PRECISION";
		}

		/// <summary>
		/// Access and SQL Server get DATETIME; every other type gets DATE.
		/// </summary>
		public string DateKeyWord()
		{
			if (this.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
			{
				return "DATETIME";
			}
			if (this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
			{
				return "DATETIME";
			}
			return "DATE";
		}

		/// <summary>
		/// Tests for a line feed, so both "\r\n" and a bare "\n" count.
		/// </summary>
		public bool ContainsCR(string text)
		{
			return text.Contains("\n");
		}

		/// <summary>
		/// Turns each "\r\n" into "\n" for Excel. A bare '\r' is left as it is.
		/// </summary>
		public string ExcelConvertCROnExport(string text)
		{
			string result = text;
			if (text.Contains("\r\n"))
			{
				result = text.Replace("\r\n", "\n");
			}
			return result;
		}

		public string ExcelConvertCROnImport(string text)
		{
			string text2 = text;
			// Bare "\n" breaks become "\r\n" only when the text has no "\r\n" at all. Text with
			// mixed breaks is left unchanged.
			if (text.Contains("\n") && !text.Contains("\r\n"))
			{
				text2 = text.Replace("\n", "\r\n");
			}
			// Every literal "_x000D_" sequence is then removed.
			if (text2.Contains("_x000D_"))
			{
				text2 = text2.Replace("_x000D_", "");
			}
			return text2;
		}

		/// <summary>
		/// Turns a zero-based index into Excel column letters. Examples: 0 gives A, 25 gives Z, 26
		/// gives AA, 27 gives AB, 701 gives ZZ, 702 gives AAA and 728 gives ABA. Three letters
		/// reach up to 18277, which gives ZZZ.
		/// </summary>
		public string ExcelGetColumnName(int index)
		{
			string text = "";
			if (index < 26)
			{
				text += (char)(index + 65);
			}
			else if (index < 702)
			{
				int num = index - 26;
				int num2 = num / 26;
				int num3 = num - num2 * 26;
				text += (char)(num2 + 65);
				text += (char)(num3 + 65);
			}
			else
			{
				int num4 = index - 26 - 676;
				int num5 = num4 / 676;
				int num6 = (num4 - num5 * 26 * 26) / 26;
				int num7 = num4 - num5 * 26 * 26 - num6 * 26;
				text += (char)(num5 + 65);
				text += (char)(num6 + 65);
				text += (char)(num7 + 65);
			}
			return text;
		}

		/// <summary>
		/// Turns the letters of a cell reference back into a zero-based index. Digits and lowercase
		/// letters are ignored, and a null reference returns -1.
		/// </summary>
		public int ExcelGetColumnIndex(string cellReference)
		{
			int result = -1;
			if (cellReference == null)
			{
				return -1;
			}
			string text = "";
			for (int i = 0; i < cellReference.Length; i++)
			{
				if (cellReference[i] >= 'A' && cellReference[i] <= 'Z')
				{
					text += cellReference.Substring(i, 1);
				}
			}
			if (text.Length == 1)
			{
				result = (int)(text[0] - 'A');
			}
			else
			{
				// Two letters map to 26 + 26 * first + second. For example, "AB12" gives 26 + 0 +
				// 1 = 27. Only the first two letters are used.
				result = 26 + 26 * (int)(text[0] - 'A') + (int)(text[1] - 'A');
			}
			return result;
		}

		/// <summary>
		/// Default and Maximum limits give VARCHAR sized by ProjectDataManager's DefaultWidth and
		/// MaxStringLength. Any other limit gives VARCHAR(RowLimit) on SQL Server and TEXT
		/// elsewhere.
		/// </summary>
		internal string GetTextColumnType(TableDefinition.LengthLimit lengthLimit)
		{
			if (lengthLimit == TableDefinition.LengthLimit.Default)
			{
				return "VARCHAR(" + ProjectDataManager.DefaultWidth.ToString() + ")";
			}
			if (lengthLimit == TableDefinition.LengthLimit.Maximum)
			{
				return "VARCHAR(" + ProjectDataManager.MaxStringLength.ToString() + ")";
			}
			if (this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
			{
				return "VARCHAR(" + ProjectDataManager.RowLimit.ToString() + ")";
			}
			return "TEXT";
		}

		/// <summary>
		/// Both branches return "BIT", so every database type gets the same keyword.
		/// </summary>
		public string BooleanKeyWord()
		{
			if (this.databaseType == ImportExportTemplate.DatabaseType.ACCESS)
			{
				return "BIT";
			}
			return "BIT";
		}

		/// <summary>
		/// SQL Server gets the literals 1 and 0; every other type gets True and False.
		/// </summary>
		public string BooleanValue(bool value)
		{
			if (value)
			{
				if (this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					return "1";
				}
				return "True";
			}
			else
			{
				if (this.databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
				{
					return "0";
				}
				return "False";
			}
		}

		/// <summary>
		/// Appends without checking for duplicates and returns the new match's index.
		/// </summary>
		public int AddTableMatch(string externalID, string applicationID)
		{
			TableMatch item = new TableMatch(externalID, applicationID);
			this.tableMatches.Add(item);
			return this.tableMatches.Count - 1;
		}

		public int NoTableMatches()
		{
			return this.tableMatches.Count;
		}

		public TableMatch GetTableMatch(int index)
		{
			return this.tableMatches[index];
		}

		/// <summary>
		/// Returns the index of the first match whose external ID equals externalID, ignoring case,
		/// or -1 if there is none.
		/// </summary>
		public int GetTableMatchIndex(string externalID)
		{
			int i;
			for (i = 0; i < this.tableMatches.Count; i++)
			{
				TableMatch tableMatch = this.tableMatches[i];
				if (string.Compare(tableMatch.externalTableID, externalID, true, CultureInfo.CurrentCulture) == 0)
				{
					break;
				}
			}
			if (i >= this.tableMatches.Count)
			{
				return -1;
			}
			return i;
		}

		/// <summary>
		/// Removing an entry shifts every later match down by one index.
		/// </summary>
		public void RemoveTableMatch(int index)
		{
			this.tableMatches.RemoveAt(index);
		}

		public void ClearTableMatches()
		{
			this.tableMatches.Clear();
		}

		/// <summary>
		/// Empties each match's column matches but keeps the table matches themselves.
		/// </summary>
		public void ClearAllColumnMatches()
		{
			for (int i = 0; i < this.tableMatches.Count; i++)
			{
				this.tableMatches[i].ClearColumnMatches();
			}
		}

		/// <summary>
		/// Appends without checking for duplicates and returns the new entry's index.
		/// </summary>
		public int AddExportTable(string tableID)
		{
			ExportTable item = new ExportTable(tableID);
			this.exportTables.Add(item);
			return this.exportTables.Count - 1;
		}

		public int NoExportTables()
		{
			return this.exportTables.Count;
		}

		public ExportTable GetExportTable(int index)
		{
			return this.exportTables[index];
		}

		/// <summary>
		/// Returns the first case-insensitive match on tableID, or -1 if there is none.
		/// </summary>
		public int GetExportTableIndex(string tableID)
		{
			int i;
			for (i = 0; i < this.exportTables.Count; i++)
			{
				ExportTable exportTable = this.exportTables[i];
				if (string.Compare(exportTable.tableID, tableID, true, CultureInfo.CurrentCulture) == 0)
				{
					break;
				}
			}
			if (i >= this.exportTables.Count)
			{
				return -1;
			}
			return i;
		}

		public void RemoveExportTable(int index)
		{
			this.exportTables.RemoveAt(index);
		}

		public void ClearExportTables()
		{
			this.exportTables.Clear();
		}

		/// <summary>
		/// Positions are kept in the order they are added, without sorting or checking for
		/// duplicates.
		/// </summary>
		public int AddFixedColumnPosition(int columnPosition)
		{
			this.fixedColumnPositions.Add(columnPosition);
			return this.fixedColumnPositions.Count - 1;
		}

		public int NoFixedColumnPositions()
		{
			return this.fixedColumnPositions.Count;
		}

		public int GetFixedColumnPosition(int index)
		{
			return this.fixedColumnPositions[index];
		}

		public void SetFixedColumnPosition(int index, int position)
		{
			this.fixedColumnPositions[index] = position;
		}

		public void RemoveFixedColumnPosition(int index)
		{
			this.fixedColumnPositions.RemoveAt(index);
		}

		public void ClearFixedColumnPositions()
		{
			this.fixedColumnPositions.Clear();
		}

		public static int GetNoDatabaseTypes()
		{
			return Enum.GetValues(typeof(ImportExportTemplate.DatabaseType)).Length;
		}

		/// <summary>
		/// Returns translated display text for the type, or an empty string for a value with no
		/// branch.
		/// </summary>
		public static string GetDatabaseTypeText(ImportExportTemplate.DatabaseType databaseType)
		{
			if (databaseType == ImportExportTemplate.DatabaseType.ACCESS)
			{
				return Translator.Translate("Access");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.EXCEL)
			{
				return Translator.Translate("Excel");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.SQLSERVER)
			{
				return Translator.Translate("SQL Server");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.TEXTFILECSV)
			{
				return Translator.Translate("Text File - CSV");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.TEXTFILETAB)
			{
				return Translator.Translate("Text File - Tab Delimited");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.TEXTFILEDELIM)
			{
				return Translator.Translate("Text File - User Delimiter");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.TEXTFILEFIXED)
			{
				return Translator.Translate("Text File - Fixed Column Width");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.XML)
			{
				return Translator.Translate("XML File");
			}
			if (databaseType == ImportExportTemplate.DatabaseType.CLIPBOARD)
			{
				return Translator.Translate("Clipboard");
			}
			return "";
		}

		public static int GetNoReplaceModes()
		{
			return 3;
		}

		public static string GetReplaceModeText(ImportExportTemplate.ReplaceMode replaceMode)
		{
			if (replaceMode == ImportExportTemplate.ReplaceMode.REPLACEMATCHINDAPPENDNONMATCHING)
			{
				return Translator.Translate("Replace matching and append non-matching records");
			}
			if (replaceMode == ImportExportTemplate.ReplaceMode.REPLACEMATCHINGONLY)
			{
				return Translator.Translate("Replace matching records only");
			}
			if (replaceMode == ImportExportTemplate.ReplaceMode.APPENDNONMATCHINGONLY)
			{
				return Translator.Translate("Append non-matching records only");
			}
			return "";
		}

		public static int GetNoExportModes()
		{
			return 2;
		}

		/// <summary>
		/// Returns translated text for the mode, or an empty string for any other value.
		/// </summary>
		public static string GetExportModeText(ImportExportTemplate.ImportExportMode impExMode)
		{
			if (impExMode == ImportExportTemplate.ImportExportMode.IMPORT)
			{
				return Translator.Translate("Import");
			}
			if (impExMode == ImportExportTemplate.ImportExportMode.EXPORT)
			{
				return Translator.Translate("Export");
			}
			return "";
		}

		/// <summary>
		/// Returns the SheetId attribute's value directly.
		/// </summary>
		private static uint GetSheetId(DocumentFormat.OpenXml.Spreadsheet.Sheet sheet)
		{
			return sheet.SheetId.Value;
		}
	}
}
