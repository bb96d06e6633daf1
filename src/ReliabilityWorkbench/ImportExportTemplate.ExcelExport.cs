/*
 * Writes the project's export tables into a new Excel workbook at the path in databaseName,
 * replacing any file already there. ExportToExcel runs three passes: it first builds the package
 * with the stylesheet from CreateStylesheet and one worksheet per export table (optionally headed
 * by the column IDs), then sums item counts to size the progress bar, then walks each table's
 * objects, sub-items and entries, skipping rows rejected by a column filter and appending typed
 * cells. The StyleIndex values given to cells point into the cell-format list that
 * CreateStylesheet builds, so the two methods must stay in step. Status text and progress display
 * are cleared whether the export succeeds or fails.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;


namespace ReliabilityWorkbench
{
	public partial class ImportExportTemplate
	{
		private void ExportToExcel()
		{
			FaultTreeModel analysisBase_ = StartupManager.GetCurrentProject();
			// An empty file name ends the export at once: no file is touched and no progress is
			// shown.
			if (databaseName.Length == 0)
			{
				return;
			}
			SpreadsheetDocument spreadsheetDocument = null;
			try
			{
				// The old file is removed so that Create starts an empty package; an error here,
				// such as a locked file, reaches the catch block below.
				if (File.Exists(databaseName))
				{
					File.Delete(databaseName);
				}
				spreadsheetDocument = SpreadsheetDocument.Create(databaseName, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook);
				WorkbookPart workbookPart = spreadsheetDocument.AddWorkbookPart();
				workbookPart.Workbook = new Workbook();
				WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
				worksheetPart.Worksheet = new Worksheet(new SheetData());
				WorkbookStylesPart workbookStylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
				// The cell formats in this stylesheet are what StyleIndex 0 to 3 refer to when
				// data cells are written later.
				workbookStylesPart.Stylesheet = CreateStylesheet();
				workbookStylesPart.Stylesheet.Save();
				// The Sheets element must exist before the sheet lookups and the sheet-ID
				// calculation in the loop below.
				spreadsheetDocument.WorkbookPart.Workbook.AppendChild<Sheets>(new Sheets());
				// First pass: each export table gets a sheet, either an existing one that matches
				// it or a new one. The table's exists flag ends up true when a sheet was reused
				// and false when one was created.
				for (int exportTableCounter = 0; exportTableCounter < NoExportTables(); exportTableCounter++)
				{
					ExportTableSheetFilter sheetFilter = new ExportTableSheetFilter();
					sheetFilter.targetExportTable = GetExportTable(exportTableCounter);
					sheetFilter.targetExportTable.exists = true;
					System.Collections.Generic.IEnumerable<Sheet> sheets = spreadsheetDocument.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>().Where(new Func<Sheet, bool>(sheetFilter.MatchesExportTableSheet));
					if (sheets.Count() == 0)
					{
						sheetFilter.targetExportTable.exists = false;
						worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
						worksheetPart.Worksheet = new Worksheet(new SheetData());
						// A new sheet ID is one more than the largest ID present; with IDs 1 and 2
						// already in use the new sheet gets 3, and the first sheet gets 1.
						uint newSheetId = 1u;
						Sheets sheets2 = workbookPart.Workbook.Sheets;
						if (sheets2.Elements<Sheet>().Count<Sheet>() > 0)
						{
							newSheetId = (from s in sheets2.Elements<Sheet>() select s.SheetId.Value).Max<uint>() + 1u;
						}
						// The sheet is tied to its worksheet part through the relationship ID, and
						// its tab name is the table ID.
						Sheet item = new Sheet
						{
							Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart),
							SheetId = newSheetId,
							Name = sheetFilter.targetExportTable.tableID
						};
						workbookPart.Workbook.Sheets.Append(item);
						workbookPart.Workbook.Save();
					}
					else
					{
						string id = sheets.First<Sheet>().Id.Value;
						worksheetPart = (WorksheetPart)spreadsheetDocument.WorkbookPart.GetPartById(id);
					}
					SheetData firstChild = worksheetPart.Worksheet.GetFirstChild<SheetData>();
					if (sheetFilter.targetExportTable.exists)
					{
						// Rows are cleared only on a reused sheet, so exporting into it again does
						// not leave old data or a second header above the new rows.
						firstChild.RemoveAllChildren<Row>();
					}
					// The header row is appended before the column loop fills it, which keeps it
					// as the sheet's first row even though its cells are added afterwards.
					Row row = new Row();
					if (columnNamesInFirstRow)
					{
						firstChild.Append(new OpenXmlElement[]
						{
							row
						});
					}
					for (int exportColumnCounter = 0; exportColumnCounter < sheetFilter.targetExportTable.NoExportColumns(); exportColumnCounter++)
					{
						ExportColumn exportColumn = sheetFilter.targetExportTable.GetExportColumn(exportColumnCounter);
						exportColumn.exists = true;
						if (columnNamesInFirstRow)
						{
							Cell cell2 = new Cell();
							cell2.DataType = CellValues.String;
							cell2.CellValue = new CellValue(exportColumn.columnID);
							row.Append(new OpenXmlElement[]
							{
								cell2
							});
						}
					}
				}
				StatusDisplay.SetStatus(Translator.Translate("Exporting"));
				// Second pass: the progress maximum is the sum of object counts over the tables
				// whose definition is found; tables with no definition add nothing.
				int totalItems = 0;
				for (int tableIndex = 0; tableIndex < NoExportTables(); tableIndex++)
				{
					ExportTable exportTable = GetExportTable(tableIndex);
					TableDefinition tableDefinition = ProjectDataManager.FindTableByName(exportTable.tableID);
					if (tableDefinition != null)
					{
						totalItems += analysisBase_.CountItems(tableDefinition.objectType);
					}
				}
				ProgressIndicator.SetMaximum(totalItems);
				ProgressIndicator.ShowProgress();
				int progress = 0;
				ProgressIndicator.SetValue(progress);
				int exportTableCounter2 = 0;
				// Third pass: writes data rows into the sheet created for each table in the first
				// pass.
				while (exportTableCounter2 < NoExportTables())
				{
					ExportTableNameFilter nameFilter = new ExportTableNameFilter();
					nameFilter.targetExportTable = GetExportTable(exportTableCounter2);
					TableDefinition exportDefinition = ProjectDataManager.FindTableByName(nameFilter.targetExportTable.tableID);
					if (exportDefinition != null)
					{
						// The table filter is applied to the model before its objects are counted
						// and read.
						ReportDatabaseBuilder.ApplyTableFilter(analysisBase_, exportDefinition.tableKind);
						System.Collections.Generic.IEnumerable<Sheet> source = spreadsheetDocument.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>();
						System.Collections.Generic.IEnumerable<Sheet> matchingSheets = source.Where(new Func<Sheet, bool>(nameFilter.MatchesExportTableName));
						// First() throws if no sheet matches the table name, and the catch block
						// then closes the document and rethrows.
						string sheetId = matchingSheets.First<Sheet>().Id.Value;
						worksheetPart = (WorksheetPart)spreadsheetDocument.WorkbookPart.GetPartById(sheetId);
						SheetData sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>();
						int objectIndex = 0;
						// Rows come from three nested levels. For example, 2 objects with 3
						// sub-items each and 2 entries per sub-item give 12 candidate rows.
						while (objectIndex < analysisBase_.CountItems(exportDefinition.objectType))
						{
							int subItemCount = exportDefinition.GetSubItemCount(analysisBase_, objectIndex);
							int subItemIndex = 0;
							while (subItemIndex < subItemCount)
							{
								int entryCount = exportDefinition.GetEntryCount(analysisBase_, objectIndex, subItemIndex);
								int entryIndex = 0;
								while (entryIndex < entryCount)
								{
									bool filteredOut = false;
									// A row is dropped as soon as ApplyFilter returns null for any
									// column. Columns that are missing from the table definition
									// (index -1) are not filtered.
									for (int columnCounter = 0; columnCounter < nameFilter.targetExportTable.NoExportColumns(); columnCounter++)
									{
										ExportColumn exportColumn2 = nameFilter.targetExportTable.GetExportColumn(columnCounter);
										int filterColumnIndex = exportDefinition.GetColumnIndex(exportColumn2.columnID);
										if (filterColumnIndex == -1)
										{
											continue;
										}
										exportDefinition.GetColumn(filterColumnIndex);
										PropertyValue filteredValue = ApplyFilter(analysisBase_, objectIndex, subItemIndex, entryIndex, exportDefinition, filterColumnIndex, exportColumn2.multiplier, exportColumn2.filterOperation, exportColumn2.filterValue);
										if (filteredValue == null)
										{
											filteredOut = true;
											break;
										}
									}
									if (!filteredOut)
									{
										// The row is attached to the sheet first and filled
										// afterwards; the cells still appear because the row is
										// held by reference.
										Row dataRow = new Row();
										sheetData.Append(new OpenXmlElement[]
										{
											dataRow
										});
										for (int columnCounter = 0; columnCounter < nameFilter.targetExportTable.NoExportColumns(); columnCounter++)
										{
											ExportColumn exportColumn3 = nameFilter.targetExportTable.GetExportColumn(columnCounter);
											int columnIndex = exportDefinition.GetColumnIndex(exportColumn3.columnID);
											// A column missing from the definition still gets a
											// cell, holding an empty string, so data columns stay
											// under their header names.
											string text = "";
											bool isInteger = false;
											bool isNumber = false;
											if (columnIndex != -1)
											{
												AnalysisOptions columnSettings = exportDefinition.GetColumn(columnIndex);
												PropertyValue cellData = exportDefinition.GetCellValue(analysisBase_, objectIndex, subItemIndex, entryIndex, columnIndex);
												// EnableRepair is tested first and overrides the
												// data type: the label is written unchanged as text.
												if (columnSettings.EnableRepair)
												{
													text = cellData.Label;
												}
												else if (columnSettings.dataType == TableDefinition.ColumnDataType.String)
												{
													text = ExcelConvertCROnExport(cellData.Label);
												}
												else if (columnSettings.dataType == TableDefinition.ColumnDataType.Integer)
												{
													// An integer column with RecalculateOnOpen set or a
													// positive SampleSize is written as label text, not
													// as a number.
													if (columnSettings.RecalculateOnOpen || columnSettings.SampleSize > 0)
													{
														text = cellData.Label;
													}
													else
													{
														text = ValueConverter.FormatInteger(cellData.Number);
														isInteger = true;
													}
												}
												else if (columnSettings.dataType == TableDefinition.ColumnDataType.Double && columnSettings.ApplyDefaults)
												{
													// A Double column with ApplyDefaults is written as
													// formatted date-time text in a string cell, not as
													// a numeric cell.
													text = ValueConverter.FormatDateTime(cellData.Amount);
												}
												else if (columnSettings.dataType == TableDefinition.ColumnDataType.Double && !columnSettings.ApplyDefaults)
												{
													text = ValueConverter.FormatInvariant(cellData.Amount);
													isNumber = true;
												}
												else if (columnSettings.dataType == TableDefinition.ColumnDataType.Boolean)
												{
													// A data type matched by none of these branches
													// leaves the text empty.
													text = BooleanValue(cellData.IsActive);
												}
											}
											Cell cell = new Cell();
											if (isInteger)
											{
												// Style 1 uses built-in number format 1 (whole
												// number), and style 2 uses built-in format 11
												// (scientific). Both indexes follow the order of
												// cellFormats in CreateStylesheet.
												cell.StyleIndex = 1u;
												cell.DataType = CellValues.Number;
												cell.CellValue = new CellValue(text);
											}
											else if (isNumber)
											{
												cell.StyleIndex = 2u;
												cell.DataType = CellValues.Number;
												cell.CellValue = new CellValue(text);
											}
											else
											{
												// Text containing a carriage return gets style 3,
												// the wrap-text format, so the line breaks show
												// inside the cell.
												if (ContainsCR(text))
												{
													cell.StyleIndex = 3u;
												}
												else
												{
													cell.StyleIndex = 0u;
												}
												cell.DataType = CellValues.String;
												cell.CellValue = new CellValue(text);
											}
											dataRow.Append(new OpenXmlElement[]
											{
												cell
											});
										}
									}
									entryIndex++;
									// The progress counter advances once per entry, whether or not
									// the row was filtered out.
									progress++;
									ProgressIndicator.SetValue(progress);
								}
								subItemIndex++;
							}
							objectIndex++;
						}
					}
					exportTableCounter2++;
				}
			}
			catch (Exception ex)
			{
				// The document is closed before rethrowing, so a file written part of the way may
				// stay on disk. The new exception carries only the message.
				if (spreadsheetDocument != null)
				{
					spreadsheetDocument.Close();
				}
				StatusDisplay.SetStatus("");
				ProgressIndicator.HideProgress();
				throw new Exception(ex.Message);
			}
			// Closing saves the package to disk and releases the file.
			spreadsheetDocument.Close();
			StatusDisplay.SetStatus("");
			ProgressIndicator.HideProgress();
		}

		/// <summary>
		/// Builds the minimal stylesheet that the export needs. The children are appended in the
		/// order that the SpreadsheetML schema requires (fonts, fills, borders, cell style formats,
		/// cell formats, cell styles, differential formats, table styles), and each Count is set
		/// from its actual child count.
		/// </summary>
		private Stylesheet CreateStylesheet()
		{
			Stylesheet stylesheet = new Stylesheet();
			Fonts fonts = new Fonts();
			DocumentFormat.OpenXml.Spreadsheet.Font font = new DocumentFormat.OpenXml.Spreadsheet.Font();
			FontName fontName = new FontName();
			fontName.Val = "Calibri";
			FontSize fontSize = new FontSize();
			fontSize.Val = 11.0;
			font.FontName = fontName;
			font.FontSize = fontSize;
			fonts.Append(new OpenXmlElement[]
			{
				font
			});
			fonts.Count = (uint)fonts.ChildElements.Count;
			// Two fills, None and Gray125, occupy the first two fill slots that Excel expects;
			// cells use only fill 0.
			Fills fills = new Fills();
			Fill fill = new Fill();
			PatternFill patternFill = new PatternFill();
			patternFill.PatternType = PatternValues.None;
			fill.PatternFill = patternFill;
			fills.Append(new OpenXmlElement[]
			{
				fill
			});
			fill = new Fill();
			patternFill = new PatternFill();
			patternFill.PatternType = PatternValues.Gray125;
			fill.PatternFill = patternFill;
			fills.Append(new OpenXmlElement[]
			{
				fill
			});
			fills.Count = (uint)fills.ChildElements.Count;
			Borders borders = new Borders();
			DocumentFormat.OpenXml.Spreadsheet.Border border = new DocumentFormat.OpenXml.Spreadsheet.Border();
			border.LeftBorder = new LeftBorder();
			border.RightBorder = new RightBorder();
			border.TopBorder = new TopBorder();
			border.BottomBorder = new BottomBorder();
			border.DiagonalBorder = new DiagonalBorder();
			borders.Append(new OpenXmlElement[]
			{
				border
			});
			borders.Count = (uint)borders.ChildElements.Count;
			CellStyleFormats cellStyleFormats = new CellStyleFormats();
			CellFormat cellStyleFormat = new CellFormat();
			cellStyleFormat.NumberFormatId = 0u;
			cellStyleFormat.FontId = 0u;
			cellStyleFormat.FillId = 0u;
			cellStyleFormat.BorderId = 0u;
			cellStyleFormats.Append(new OpenXmlElement[]
			{
				cellStyleFormat
			});
			cellStyleFormats.Count = (uint)cellStyleFormats.ChildElements.Count;
			// The position of each CellFormat in this list is the StyleIndex used by
			// ExportToExcel: 0 is general, 1 is integer, 2 is scientific and 3 is wrap text.
			// Inserting or reordering entries changes what those indexes mean.
			CellFormats cellFormats = new CellFormats();
			CellFormat cellFormat = new CellFormat();
			cellFormat.NumberFormatId = 0u;
			cellFormat.FontId = 0u;
			cellFormat.FillId = 0u;
			cellFormat.BorderId = 0u;
			cellFormat.FormatId = 0u;
			cellFormats.Append(new OpenXmlElement[]
			{
				cellFormat
			});
			cellFormat = new CellFormat();
			cellFormat.NumberFormatId = 1u;
			cellFormat.FontId = 0u;
			cellFormat.FillId = 0u;
			cellFormat.BorderId = 0u;
			cellFormat.FormatId = 0u;
			cellFormat.ApplyNumberFormat = true;
			cellFormats.Append(new OpenXmlElement[]
			{
				cellFormat
			});
			cellFormat = new CellFormat();
			cellFormat.NumberFormatId = 11u;
			cellFormat.FontId = 0u;
			cellFormat.FillId = 0u;
			cellFormat.BorderId = 0u;
			cellFormat.FormatId = 0u;
			cellFormat.ApplyNumberFormat = true;
			cellFormats.Append(new OpenXmlElement[]
			{
				cellFormat
			});
			// Format 3 differs from format 0 only by its wrap-text alignment.
			Alignment alignment = new Alignment();
			alignment.WrapText = true;
			cellFormat = new CellFormat(new OpenXmlElement[]
			{
				alignment
			});
			cellFormat.NumberFormatId = 0u;
			cellFormat.FontId = 0u;
			cellFormat.FillId = 0u;
			cellFormat.BorderId = 0u;
			cellFormat.FormatId = 0u;
			cellFormats.Append(new OpenXmlElement[]
			{
				cellFormat
			});
			cellFormats.Count = (uint)cellFormats.ChildElements.Count;
			stylesheet.Append(new OpenXmlElement[]
			{
				fonts
			});
			stylesheet.Append(new OpenXmlElement[]
			{
				fills
			});
			stylesheet.Append(new OpenXmlElement[]
			{
				borders
			});
			stylesheet.Append(new OpenXmlElement[]
			{
				cellStyleFormats
			});
			stylesheet.Append(new OpenXmlElement[]
			{
				cellFormats
			});
			CellStyles cellStyles = new CellStyles();
			// The Normal style points to cell style format 0, the only entry in cellStyleFormats.
			CellStyle cellStyle = new CellStyle();
			cellStyle.Name = "Normal";
			cellStyle.FormatId = 0u;
			cellStyle.BuiltinId = 0u;
			cellStyles.Append(new OpenXmlElement[]
			{
				cellStyle
			});
			cellStyles.Count = (uint)cellStyles.ChildElements.Count;
			stylesheet.Append(new OpenXmlElement[]
			{
				cellStyles
			});
			DifferentialFormats differentialFormats = new DifferentialFormats();
			differentialFormats.Count = 0u;
			stylesheet.Append(new OpenXmlElement[]
			{
				differentialFormats
			});
			// No table styles are defined; the default names are only references to Excel's
			// built-in styles.
			TableStyles tableStyles = new TableStyles();
			tableStyles.Count = 0u;
			tableStyles.DefaultTableStyle = "TableStyleMedium9";
			tableStyles.DefaultPivotStyle = "PivotStyleLight16";
			stylesheet.Append(new OpenXmlElement[]
			{
				tableStyles
			});
			return stylesheet;
		}
	}
}
