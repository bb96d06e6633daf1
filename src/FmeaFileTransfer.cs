/*
 * Moves FMEA data between the current project and CSV files, and recalculates the project's
 * derived rates, criticalities and ratings. Each importer opens a CSV through PromptOpenCsvReader
 * and records an undo step before it builds blocks and failure modes. It then ends through
 * CompleteImport, which rebuilds flags and contributor lists, or through CancelImport or
 * EndImportAtEndOfFile, which call Undo. The exporters open a file through PromptSaveCsvWriter;
 * the matrix exporters first run RunModelVerification and RecalculateAll. RecalculateAll runs a
 * fixed chain of passes in which later passes read values that earlier ones stored on the shared
 * model, blocks, modes and severity nodes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// All members are static and work either on the project from StartupManager.GetCurrentProject or
/// on a model passed in. Text-field loops always cover slots 0 to 59 of PackageNames, PackagePaths
/// and TagNames, and of each block's Labels and each mode's Notes, so those arrays must hold at
/// least 60 entries.
/// </summary>
internal class FmeaFileTransfer
{
	/// <summary>
	/// The project's FmeaStandard picks the default field names in SetDefaultLabels. It also
	/// changes how GetFieldDefinition parses names, how GetModeLevel numbers levels and which
	/// checks RunModelVerification makes. GetStandardName maps each value to a translated display
	/// name.
	/// </summary>
	public enum FmeaStandard : int
	{
		Custom = 0,
		MilStd1629 = 1,
		ProcessFmea = 2,
		DesignFmea = 3,
		CommercialAircraft = 4,
		Gjb1391 = 5,
		Iec61508 = 6,
		Iso26262 = 7,
	}

	public enum FmeaVariant : int
	{
		Variant0 = 0,
		Variant1 = 1,
		Variant2 = 2,
		Variant3 = 3,
	}

	/// <summary>
	/// These code arrays hold null entries until InitialiseCodeTables fills them. The size of each
	/// array equals the number of entries that method assigns to it, so every slot is set once it
	/// has run.
	/// </summary>
	public static string[] RatingCodes = new string[5];

	public static string[] BooleanCodes = new string[2];

	public static string[] DetectionCodes = new string[4];

	public static string[] ActionCodes = new string[23];

	public static string[] ClassificationCodes = new string[15];

	public static string[] SeverityCodes = new string[7];

	public static string[] OccurrenceCodes = new string[6];

	public static string[] ControlCodes = new string[7];

	/// <summary>
	/// Holds 36 one-character strings: the capital letters in order, then the digits, as
	/// InitialiseCodeTables assigns them.
	/// </summary>
	public static string[] IdentifierCharacters = new string[36];

	public static string[] DigitCodes = new string[3];

	/// <summary>
	/// When set, ComputeExposureTotals calls CountContributingModes, which overwrites each block's
	/// per-severity samples with mode counts. ExportSeverityMatrix sets the flag for one
	/// recalculation and clears it for the next.
	/// </summary>
	public static bool Calculating;

	/// <summary>
	/// Shows an open dialog filtered to CSV, starting in the cached import/export folder. It
	/// returns a reader on the chosen file, or null when the user cancels, the file is missing or
	/// opening throws. The caller owns the reader and must close it; the import exit helpers do
	/// this.
	/// </summary>
	public static StreamReader PromptOpenCsvReader()
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedImportExportFileLocation;
		openFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		// The dialog already refuses names of missing files, so the File.Exists test below only
		// catches a file that disappears between the dialog closing and the open.
		openFileDialog.CheckFileExists = true;
		if (openFileDialog.ShowDialog() != DialogResult.OK)
		{
			return null;
		}
		// The cached folder is updated from the chosen name before the open is attempted, so it
		// changes even when the open then fails.
		StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, openFileDialog.FileName);
		string fileName = openFileDialog.FileName;
		StreamReader streamReader = null;
		try
		{
			if (!File.Exists(fileName))
			{
				MessageHelper.ShowMessage(Translator.Translate("Could not locate file"), Translator.Translate("Message"), MessageBoxButtons.OK);
				return null;
			}
			// A StreamReader built without an encoding argument detects a byte order mark and
			// otherwise reads the file as UTF-8.
			streamReader = new StreamReader(fileName);
		}
		catch (Exception ex)
		{
			// Any exception from the open, such as a locked or unreadable file, is shown to the
			// user and becomes a null return, so callers only need the null test.
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error opening file"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return null;
		}
		return streamReader;
	}

	/// <summary>
	/// The save counterpart of PromptOpenCsvReader. It returns a writer that replaces the chosen
	/// file, or null on cancel or failure. The dialog itself asks before an existing file is
	/// replaced. The caller must close the writer so that buffered output reaches the file.
	/// </summary>
	public static StreamWriter PromptSaveCsvWriter()
	{
		SaveFileDialog saveFileDialog = new SaveFileDialog();
		saveFileDialog.InitialDirectory = StartupSettings.CachedImportExportFileLocation;
		saveFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
		saveFileDialog.FilterIndex = 1;
		saveFileDialog.RestoreDirectory = true;
		saveFileDialog.OverwritePrompt = true;
		if (saveFileDialog.ShowDialog() != DialogResult.OK)
		{
			return null;
		}
		StartupSettings.CachedImportExportFileLocation = ValueConverter.GetDirectoryOrDefault(StartupSettings.CachedImportExportFileLocation, saveFileDialog.FileName);
		StreamWriter streamWriter = null;
		try
		{
			// false means overwrite rather than append. Encoding.UTF8 writes a byte order mark at
			// the start of the file.
			streamWriter = new StreamWriter(saveFileDialog.FileName, false, Encoding.UTF8);
		}
		catch (Exception ex)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error opening file"), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return null;
		}
		return streamWriter;
	}

	/// <summary>
	/// Shared exit for a file that ends, or a header row that is too short, before the importer
	/// expects it. It calls Undo, which follows the undo step each importer records before changing
	/// anything. It then reports the problem, closes the reader and returns false, so callers can
	/// return its result directly.
	/// </summary>
	private static bool EndImportAtEndOfFile(FaultTreeModel model, StreamReader streamReader)
	{
		model.Undo();
		MessageHelper.ShowMessage(Translator.Translate("Unexpected end of file"), Translator.Translate("Message"), MessageBoxButtons.OK);
		streamReader.Close();
		return false;
	}

	/// <summary>
	/// The same rollback and close as EndImportAtEndOfFile, but without a message. Callers show
	/// their own message first when they have one.
	/// </summary>
	private static bool CancelImport(FaultTreeModel model, StreamReader streamReader)
	{
		model.Undo();
		streamReader.Close();
		return false;
	}

	/// <summary>
	/// Success exit. It keeps everything imported, then recomputes structure flags, root-cause
	/// flags, contributor lists and descendant lists from the new blocks and modes, and closes the
	/// reader. Because it keeps earlier rows, the supplier and system importers also use it to stop
	/// at a bad data row.
	/// </summary>
	private static bool CompleteImport(FaultTreeModel model, StreamReader streamReader)
	{
		FmeaFileTransfer.ResetStructureFlags(model);
		FmeaFileTransfer.ClearRootCauseFlags(model);
		FmeaFileTransfer.SortContributorLists(model, -1);
		FmeaFileTransfer.BuildDescendantList(model, null);
		MessageHelper.ShowMessage(Translator.Translate("Import successfully completed"), Translator.Translate("Message"), MessageBoxButtons.OK);
		streamReader.Close();
		return true;
	}

	/// <summary>
	/// Builds the message "prefix value suffix". The prefix and suffix are translated; the value is
	/// shown as it was read. It returns the button pressed. With YesNoCancel, callers treat No as
	/// "stop showing warnings" and Cancel as "end the import".
	/// </summary>
	private static DialogResult ShowNotRecognisedWarning(string prefix, string value, string suffix, MessageBoxButtons buttons)
	{
		return MessageHelper.ShowMessage(string.Concat(new string[]
		{
			Translator.Translate(prefix),
			" ",
			value,
			" ",
			Translator.Translate(suffix)
		}), Translator.Translate("Warning"), buttons, MessageBoxIcon.Question);
	}

	/// <summary>
	/// Imports a free-format CSV whose first row names the columns. A Block ID or Block Description
	/// column and a Failure Mode column are required. Function, Part Number, Reference ID, Effect,
	/// Cause and six rating columns are optional. Any other header that matches a mode text field
	/// name fills that field. Each data row may start a new block and mode or continue those of
	/// earlier rows, and may add an end effect and a root cause. Any error undoes the whole import.
	/// </summary>
	public static bool ImportFreeFormatFmea()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		StreamReader streamReader = FmeaFileTransfer.PromptOpenCsvReader();
		if (streamReader == null)
		{
			return false;
		}
		// Recorded before any change, so that CancelImport and EndImportAtEndOfFile can undo
		// everything this import adds.
		model.RecordUndoStep(UndoAction.UndoKind.Import, Translator.Translate("Free Format FMEA"));
		// -1 marks a column that the header row does not contain. When a header name repeats, the
		// last cell with that name wins, because the scan keeps assigning.
		int blockIdColumn = -1;
		int blockDescriptionColumn = -1;
		int functionColumn = -1;
		int partNumberColumn = -1;
		int referenceColumn = -1;
		int failureModeColumn = -1;
		int occurrenceColumn = -1;
		int detectionColumn = -1;
		int severityColumn = -1;
		int revisedOccurrenceColumn = -1;
		int revisedDetectionColumn = -1;
		int revisedSeverityColumn = -1;
		int causeColumn = -1;
		int effectColumn = -1;
		// textColumns[k] is the file column that feeds mode text field k, or -1 when no header
		// names that field.
		int[] textColumns = new int[60];
		for (int i = 0; i < 60; i++)
		{
			textColumns[i] = -1;
		}
		// Here the template is used only to split each CSV line into cells.
		ReliabilityWorkbench.ImportExportTemplate importExportTemplate = new ReliabilityWorkbench.ImportExportTemplate(ReliabilityWorkbench.ImportExportTemplate.ImportExportMode.IMPORT);
		importExportTemplate.databaseType = ReliabilityWorkbench.ImportExportTemplate.DatabaseType.TEXTFILECSV;
		string text = "";
		try
		{
			text = streamReader.ReadLine();
		}
		catch (Exception)
		{
			// A read failure on the header row is handled like an empty file: the import is undone
			// with the end-of-file message.
			text = null;
		}
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		string[] values = importExportTemplate.GetTextFileColumnValues(text);
		// headerLength lets short data rows be padded, so that indexing any column found in the
		// header stays inside the row.
		int headerLength = values.Length;
		for (int column = 0; column < values.Length; column++)
		{
			// Names are compared ignoring case. A header that matches none of the fixed names is
			// tried against every mode text field name, and when two fields share that name both
			// take the column.
			if (ValueConverter.CompareIgnoreCase(values[column], "Block ID") == 0)
			{
				blockIdColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Block Description") == 0)
			{
				blockDescriptionColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Function") == 0)
			{
				functionColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Part Number") == 0)
			{
				partNumberColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Reference ID") == 0)
			{
				referenceColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Failure Mode") == 0)
			{
				failureModeColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Effect") == 0)
			{
				effectColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Cause") == 0)
			{
				causeColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "OR") == 0)
			{
				occurrenceColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "DR") == 0)
			{
				detectionColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "SR") == 0)
			{
				severityColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "ORR") == 0)
			{
				revisedOccurrenceColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "DRR") == 0)
			{
				revisedDetectionColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "SRR") == 0)
			{
				revisedSeverityColumn = column;
			}
			else
			{
				for (int k = 0; k < 60; k++)
				{
					// Level 0 takes the part before the first backslash of each TagNames entry,
					// with marker handling as in GetFieldDefinition.
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, 0, k);
					if (ValueConverter.CompareIgnoreCase(values[column], descriptor.Name) == 0)
					{
						textColumns[k] = column;
					}
				}
			}
		}
		// Both checks run before any row is read, so a missing required column undoes only the
		// empty undo step.
		if (blockIdColumn == -1 && blockDescriptionColumn == -1)
		{
			MessageHelper.ShowMessage(Translator.Translate("Block ID/description column not specified"), Translator.Translate("Message"), MessageBoxButtons.OK);
			return FmeaFileTransfer.CancelImport(model, streamReader);
		}
		if (failureModeColumn == -1)
		{
			MessageHelper.ShowMessage(Translator.Translate("Failure mode column not specified"), Translator.Translate("Message"), MessageBoxButtons.OK);
			return FmeaFileTransfer.CancelImport(model, streamReader);
		}
		// blockIndex and modeIndex persist across rows. A row with an empty Block ID keeps adding
		// to the previous block. A row with an empty Failure Mode attaches its effect, cause,
		// texts and ratings to the previous mode.
		int blockIndex = -1;
		int modeIndex = -1;
		// lineNumber counts the rows consumed, starting at 1 for the header. It is raised only
		// after a row has been handled, so a failing row is reported as lineNumber + 1.
		int lineNumber = 1;
		string errorMessage = null;
		while (true)
		{
			try
			{
				text = streamReader.ReadLine();
			}
			catch (Exception)
			{
				errorMessage = "Error reading line";
				break;
			}
			if (text == null)
			{
				break;
			}
			values = importExportTemplate.GetTextFileColumnValues(text);
			// A row shorter than the header reads its missing trailing cells as empty, as the
			// other imports do.
			if (values.Length != 0 && values.Length < headerLength)
			{
				int given = values.Length;
				Array.Resize(ref values, headerLength);
				for (int m = given; m < headerLength; m++)
				{
					values[m] = "";
				}
			}
			// A row that splits into no cells adds nothing, but it still counts toward lineNumber.
			if (values.Length != 0)
			{
				int causeModeIndex = -1;
				int effectIndex = -1;
				// A new ID creates the block and clears modeIndex, so that row must name a failure
				// mode. An ID already in the model selects that block and leaves modeIndex as it
				// was.
				if (blockIdColumn != -1 && values[blockIdColumn].Length > 0)
				{
					blockIndex = model.FindFmBlockIndex(values[blockIdColumn]);
					if (blockIndex == -1)
					{
						blockIndex = model.AddFmBlock(values[blockIdColumn]);
						modeIndex = -1;
						if (blockIndex == -1)
						{
							errorMessage = "Error creating block at line";
							break;
						}
					}
				}
				// A description with no ID creates a block with a generated code only while no
				// block has been chosen yet. After that, description-only rows just add their text
				// to the current block.
				if (blockDescriptionColumn != -1 && values[blockDescriptionColumn].Length > 0 && blockIndex == -1)
				{
					blockIndex = model.AddFmBlock(model.GetObjectCode(FaultTreeModel.ObjectType.FMBLOCK));
					modeIndex = -1;
				}
				if (blockIndex == -1)
				{
					errorMessage = "No block name or description specified at line";
					break;
				}
				// Function, description, part number and reference are appended to the block with
				// a space and then trimmed, so several rows build up the text. Title "Pump" plus a
				// row reading "Housing" gives "Pump Housing", and an empty cell leaves the field
				// unchanged.
				ModelData block = model.GetFmBlock(blockIndex);
				if (functionColumn != -1)
				{
					block.Label = block.Label + " " + values[functionColumn];
					block.Label = block.Label.Trim();
				}
				if (blockDescriptionColumn != -1)
				{
					block.Title = block.Title + " " + values[blockDescriptionColumn];
					block.Title = block.Title.Trim();
				}
				if (partNumberColumn != -1)
				{
					block.Author = block.Author + " " + values[partNumberColumn];
					block.Author = block.Author.Trim();
				}
				if (referenceColumn != -1)
				{
					block.Source = block.Source + " " + values[referenceColumn];
					block.Source = block.Source.Trim();
				}
				// A non-empty Failure Mode cell always creates a new mode on the current block,
				// named by BuildObjectName. It does not look for an existing mode with the same
				// label.
				if (values[failureModeColumn].Length > 0)
				{
					modeIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, blockIndex));
					if (modeIndex == -1)
					{
						errorMessage = "Error creating failure mode at line";
						break;
					}
					FmMode newMode = model.GetFmMode(modeIndex);
					newMode.ItemIndex = blockIndex;
					newMode.Label = values[failureModeColumn];
				}
				if (modeIndex == -1)
				{
					errorMessage = "No failure mode specified at line";
					break;
				}
				// End effects are modes with ItemIndex -1. The effect text is matched against
				// their labels ignoring case. The loop does not stop at a match, so when several
				// match, the one with the highest index is used.
				if (effectColumn != -1 && values[effectColumn].Length > 0)
				{
					for (int j = 0; j < model.FmModeCount(); j++)
					{
						FmMode existing = model.GetFmMode(j);
						if (existing.ItemIndex == -1 && ValueConverter.CompareIgnoreCase(existing.Label, values[effectColumn]) == 0)
						{
							effectIndex = j;
						}
					}
					if (effectIndex == -1)
					{
						effectIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, -1));
						FmMode effect = model.GetFmMode(effectIndex);
						effect.Label = values[effectColumn];
					}
					// This only catches an AddFmMode failure. The search above leaves effectIndex at
					// -1 only when a new effect must be created.
					if (effectIndex == -1)
					{
						errorMessage = "Error creating effect at line";
						break;
					}
					FmMode failedMode = model.GetFmMode(modeIndex);
					// Links the failure mode to the effect with weight 1.0. SortContributorLists
					// later turns these links into the effect's contributor list.
					failedMode.AddItem(effectIndex, 1.0);
				}
				// A cause is placed on a root-cause child of the current block. The first existing
				// child with IsRequired set is reused. Otherwise a child is created with
				// IsRequired set, and CopyBlockFields copies the parent's rate, multiplier and
				// texts onto it.
				if (causeColumn != -1 && values[causeColumn].Length > 0)
				{
					List<int> children = FmeaFileTransfer.GetChildIndices(model, blockIndex, true, false);
					int causeBlockIndex = -1;
					if (children.Count == 0)
					{
						causeBlockIndex = model.AddFmBlock(model.BuildObjectName(FaultTreeModel.ObjectType.FMBLOCK, blockIndex));
						ModelData causeBlock = model.GetFmBlock(causeBlockIndex);
						causeBlock.Index = blockIndex;
						causeBlock.IsRequired = true;
						ModelData parentBlock = model.GetFmBlock(blockIndex);
						FmeaFileTransfer.CopyBlockFields(parentBlock, causeBlock);
					}
					else
					{
						causeBlockIndex = children[0];
					}
					// Each Cause cell creates a new mode on that child block whose effect is the
					// current failure mode, so causes point up to the mode they lead to.
					causeModeIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, causeBlockIndex));
					FmMode cause = model.GetFmMode(causeModeIndex);
					cause.ItemIndex = causeBlockIndex;
					cause.AddItem(modeIndex, 1.0);
					cause.Label = values[causeColumn];
				}
				// When this row named a cause, its texts and ratings go to the new cause mode;
				// otherwise they go to the failure mode.
				int targetIndex = modeIndex;
				if (causeModeIndex != -1)
				{
					targetIndex = causeModeIndex;
				}
				FmMode target = model.GetFmMode(targetIndex);
				for (int l = 0; l < 60; l++)
				{
					if (textColumns[l] != -1 && values[textColumns[l]].Length > 0)
					{
						// Notes are appended with a space, like the block fields, so several rows
						// that share a target build up each note.
						target.Notes[l] = target.Notes[l] + " " + values[textColumns[l]];
						target.Notes[l] = target.Notes[l].Trim();
					}
				}
				// A rating is stored only when the parsed value lies from 1 to 10; any other value
				// leaves the stored rating as it was. OR, DR and SR go to Quantity, Detection and
				// Multiplier. The revised ORR, DRR and SRR go to Step, Sequence and Divisor.
				if (occurrenceColumn != -1 && values[occurrenceColumn].Length > 0)
				{
					int rating = ValueConverter.ParseInt(values[occurrenceColumn]);
					if (rating > 0 && rating <= 10)
					{
						target.Quantity = rating;
					}
				}
				if (detectionColumn != -1 && values[detectionColumn].Length > 0)
				{
					int rating = ValueConverter.ParseInt(values[detectionColumn]);
					if (rating > 0 && rating <= 10)
					{
						target.Detection = rating;
					}
				}
				if (severityColumn != -1 && values[severityColumn].Length > 0)
				{
					int rating = ValueConverter.ParseInt(values[severityColumn]);
					if (rating > 0 && rating <= 10)
					{
						target.Multiplier = rating;
					}
					// This row's end effect also takes the severity value. That assignment does
					// not apply the 1-to-10 test used for the target.
					if (effectIndex != -1)
					{
						FmMode effect = model.GetFmMode(effectIndex);
						effect.Multiplier = rating;
					}
				}
				if (revisedOccurrenceColumn != -1 && values[revisedOccurrenceColumn].Length > 0)
				{
					int rating = ValueConverter.ParseInt(values[revisedOccurrenceColumn]);
					if (rating > 0 && rating <= 10)
					{
						target.Step = rating;
					}
				}
				if (revisedDetectionColumn != -1 && values[revisedDetectionColumn].Length > 0)
				{
					int rating = ValueConverter.ParseInt(values[revisedDetectionColumn]);
					if (rating > 0 && rating <= 10)
					{
						target.Sequence = rating;
					}
				}
				if (revisedSeverityColumn != -1 && values[revisedSeverityColumn].Length > 0)
				{
					int rating = ValueConverter.ParseInt(values[revisedSeverityColumn]);
					if (rating > 0 && rating <= 10)
					{
						target.Divisor = rating;
					}
				}
			}
			// The 500000-row cap ends the loop as if the file had ended, and the import then
			// completes normally.
			lineNumber++;
			if (lineNumber >= 500000)
			{
				break;
			}
		}
		if (errorMessage != null)
		{
			int errorLine = lineNumber + 1;
			MessageHelper.ShowMessage(Translator.Translate(errorMessage) + " " + errorLine.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
			return FmeaFileTransfer.CancelImport(model, streamReader);
		}
		return FmeaFileTransfer.CompleteImport(model, streamReader);
	}

	public static bool ImportCaSupplierFmea()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		StreamReader streamReader = FmeaFileTransfer.PromptOpenCsvReader();
		if (streamReader == null)
		{
			return false;
		}
		model.RecordUndoStep(UndoAction.UndoKind.Import, Translator.Translate("CA Format Supplier FMEA"));
		// showWarnings is shared by every warning in this import. Answering No to any of them
		// silences all later warnings of every kind.
		bool showWarnings = true;
		int lineNumber = 1;
		ReliabilityWorkbench.ImportExportTemplate importExportTemplate = new ReliabilityWorkbench.ImportExportTemplate(ReliabilityWorkbench.ImportExportTemplate.ImportExportMode.IMPORT);
		importExportTemplate.databaseType = ReliabilityWorkbench.ImportExportTemplate.DatabaseType.TEXTFILECSV;
		string text = "";
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		string[] values = importExportTemplate.GetTextFileColumnValues(text);
		// The section number must be non-empty and no longer than ProjectDataManager.DefaultWidth.
		// A bad one ends through CompleteImport; nothing has been created at that point.
		if (values.Length == 0 || values[0].Length == 0 || values[0].Length > ProjectDataManager.DefaultWidth)
		{
			MessageHelper.ShowMessage(Translator.Translate("Invalid section number at line") + " " + lineNumber.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
			return FmeaFileTransfer.CompleteImport(model, streamReader);
		}
		string sectionName = values[0];
		// A root block named "0" is renamed and an empty root description is filled, both with
		// translated aircraft names, before the section hierarchy is built.
		if (ValueConverter.CompareIgnoreCase(model.RootBlockName, "0") == 0)
		{
			model.RootBlockName = Translator.Translate("AIRCRAFT");
		}
		if (model.RootDescription.Length == 0)
		{
			model.RootDescription = Translator.Translate("Aircraft");
		}
		// ENGINE and SYSTEM are found by name or created, with SYSTEM as a child of ENGINE, so
		// repeated imports share them. An existing SYSTEM keeps whatever parent it already has.
		int engineIndex = model.FindFmBlockIndex("ENGINE");
		if (engineIndex == -1)
		{
			engineIndex = model.AddFmBlock("ENGINE");
			ModelData engineBlock = model.GetFmBlock(engineIndex);
			engineBlock.Title = Translator.Translate("Engine");
		}
		int systemIndex = model.FindFmBlockIndex("SYSTEM");
		if (systemIndex == -1)
		{
			systemIndex = model.AddFmBlock("SYSTEM");
			ModelData systemBlock = model.GetFmBlock(systemIndex);
			systemBlock.Title = Translator.Translate("System");
			systemBlock.Index = engineIndex;
		}
		// If the section already exists and has children of either kind, the user is asked
		// Yes/No/Cancel. Yes deletes the section's direct child blocks. No imports into a new
		// section named from sectionName plus a dash, under SYSTEM. Cancel undoes the import.
		int sectionIndex = model.FindFmBlockIndex(sectionName);
		ModelData section;
		if (sectionIndex == -1)
		{
			sectionIndex = model.AddFmBlock(sectionName);
			section = model.GetFmBlock(sectionIndex);
			section.Index = systemIndex;
		}
		else
		{
			section = model.GetFmBlock(sectionIndex);
			List<int> children = FmeaFileTransfer.GetChildIndices(model, sectionIndex, true, true);
			if (children.Count != 0)
			{
				DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("This section number is already populated with data - do you wish to overwrite ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Cancel)
				{
					return FmeaFileTransfer.CancelImport(model, streamReader);
				}
				if (dialogResult == DialogResult.Yes)
				{
					// Only blocks whose parent is the section are collected. After
					// CompactObjectLists removes them, the section is looked up again by name
					// because its index may no longer be the same.
					SlotList slotList = new SlotList();
					for (int i = 0; i < model.FmBlockCount(); i++)
					{
						if (model.GetFmBlock(i).Index == sectionIndex)
						{
							slotList.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, i, -1, -1));
						}
					}
					if (slotList.GetCount() > 0)
					{
						model.CompactObjectLists(slotList);
						sectionIndex = model.FindFmBlockIndex(sectionName);
					}
				}
				else
				{
					string newSectionName = model.FormatObjectName(FaultTreeModel.ObjectType.FMBLOCK, sectionName + "-");
					sectionIndex = model.AddFmBlock(newSectionName);
					section = model.GetFmBlock(sectionIndex);
					section.Index = systemIndex;
				}
			}
		}
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		values = importExportTemplate.GetTextFileColumnValues(text);
		if (values.Length <= 0 || ValueConverter.CompareIgnoreCase(values[0], "END HEADER") != 0)
		{
			if (values.Length < 3)
			{
				return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
			}
			if (ValueConverter.CompareIgnoreCase(values[0], "Field Description") != 0 || ValueConverter.CompareIgnoreCase(values[1], "Workbench Mapping") != 0 || ValueConverter.CompareIgnoreCase(values[2], "Field Data") != 0)
			{
				MessageHelper.ShowMessage(Translator.Translate("Invalid section number at line") + " " + lineNumber.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
				return FmeaFileTransfer.CancelImport(model, streamReader);
			}
			// lineNumber now counts the section line and the titles line.
			lineNumber += 2;
			while (true)
			{
				text = streamReader.ReadLine();
				if (text == null)
				{
					return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
				}
				values = importExportTemplate.GetTextFileColumnValues(text);
				if (values.Length > 0 && ValueConverter.CompareIgnoreCase(values[0], "END HEADER") == 0)
				{
					break;
				}
				if (values.Length < 3)
				{
					return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
				}
				bool isUnitDescription = false;
				// Each mapping row names a block text field in its second cell and gives the value
				// in its third, which is written into that field of the section block. The name
				// Unit Description is handled separately: it sets the section's Title.
				if (ValueConverter.CompareIgnoreCase(values[1], "Unit Description") == 0)
				{
					isUnitDescription = true;
				}
				int level = 3;
				int fieldIndex = -1;
				for (int k = 0; k < 60; k++)
				{
					// For blocks, GetFieldDefinition counts parts from 1, so level 3 takes the
					// third backslash-separated part of each PackagePaths entry. When two fields
					// share that name, the last one wins.
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMBLOCK, level, k);
					if (ValueConverter.CompareIgnoreCase(values[1], descriptor.Name) == 0)
					{
						fieldIndex = k;
					}
				}
				// An unknown mapping draws a warning while warnings are on, and its value is
				// dropped. Cancel undoes the import.
				if (showWarnings && fieldIndex == -1 && !isUnitDescription)
				{
					DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Workbench mapping", values[1], "is not recognised - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
					if (dialogResult == DialogResult.Cancel)
					{
						return FmeaFileTransfer.CancelImport(model, streamReader);
					}
					if (dialogResult == DialogResult.No)
					{
						showWarnings = false;
					}
				}
				if (fieldIndex != -1)
				{
					section.Labels[fieldIndex] = values[2];
				}
				if (isUnitDescription)
				{
					section.Title = values[2];
				}
				lineNumber++;
				// After 10000 counted lines the mapping loop stops as if END HEADER had been read.
				// The next lines are then taken as the ignored line and the column header.
				if (lineNumber >= 10000)
				{
					break;
				}
			}
		}
		// This line is read and discarded; only its absence matters, which ends the import as
		// truncated.
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		values = importExportTemplate.GetTextFileColumnValues(text);
		lineNumber++;
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		// The column header row maps file columns. Part data and tags are found by fixed names.
		// Other headers are matched against block and mode text fields at level 4, and a single
		// header may feed both a block field and a mode field.
		values = importExportTemplate.GetTextFileColumnValues(text);
		int[] blockTextColumns = new int[60];
		int[] modeTextColumns = new int[60];
		for (int j = 0; j < 60; j++)
		{
			blockTextColumns[j] = -1;
		}
		for (int j = 0; j < 60; j++)
		{
			modeTextColumns[j] = -1;
		}
		int partDescriptionColumn = -1;
		int partNumberColumn = -1;
		int quantityColumn = -1;
		int tag1Column = -1;
		int tag2Column = -1;
		int tag3Column = -1;
		int failureRateColumn = -1;
		int referenceColumn = -1;
		for (int column = 0; column < values.Length; column++)
		{
			if (ValueConverter.CompareIgnoreCase(values[column], "Part Description") == 0)
			{
				partDescriptionColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Part Number") == 0)
			{
				partNumberColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Quantity") == 0)
			{
				quantityColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Tag1") == 0)
			{
				tag1Column = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Tag2") == 0)
			{
				tag2Column = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Tag3") == 0)
			{
				tag3Column = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Failure Rate") == 0)
			{
				failureRateColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Reference ID") == 0)
			{
				referenceColumn = column;
			}
			else
			{
				// A header named Ignore is accepted silently. Any other unmatched header warns,
				// and its column is not read.
				bool recognised = false;
				int level = 4;
				for (int k = 0; k < 60; k++)
				{
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMBLOCK, level, k);
					if (ValueConverter.CompareIgnoreCase(values[column], descriptor.Name) == 0)
					{
						blockTextColumns[k] = column;
						recognised = true;
					}
				}
				for (int k = 0; k < 60; k++)
				{
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, level, k);
					if (ValueConverter.CompareIgnoreCase(values[column], descriptor.Name) == 0)
					{
						modeTextColumns[k] = column;
						recognised = true;
					}
				}
				if (showWarnings && !recognised && ValueConverter.CompareIgnoreCase(values[column], "Ignore") != 0)
				{
					DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Workbench mapping", values[column], "is not recognised - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
					if (dialogResult == DialogResult.Cancel)
					{
						return FmeaFileTransfer.CancelImport(model, streamReader);
					}
					if (dialogResult == DialogResult.No)
					{
						showWarnings = false;
					}
				}
			}
		}
		lineNumber++;
		while (true)
		{
			// All values are reset for each row, so a column missing from the file leaves its
			// default: quantity 1, failure rate 0 and empty text.
			string partDescription = "";
			string partNumber = "";
			int quantity = 1;
			double failureRate = 0.0;
			string tag1 = "";
			string tag2 = "";
			string tag3 = "";
			string reference = "";
			string[] blockTexts = new string[60];
			string[] modeTexts = new string[60];
			for (int i = 0; i < 60; i++)
			{
				blockTexts[i] = "";
			}
			for (int i = 0; i < 60; i++)
			{
				modeTexts[i] = "";
			}
			bool isEmptyRow = true;
			text = streamReader.ReadLine();
			if (text == null)
			{
				return FmeaFileTransfer.CompleteImport(model, streamReader);
			}
			values = importExportTemplate.GetTextFileColumnValues(text);
			// A row counts as empty only when every cell is empty; such rows are skipped but still
			// counted. Cells beyond the mapped columns match no index and are ignored.
			for (int column = 0; column < values.Length; column++)
			{
				if (values[column].Length > 0)
				{
					isEmptyRow = false;
				}
				if (column == partDescriptionColumn)
				{
					partDescription = values[column];
				}
				else if (column == partNumberColumn)
				{
					partNumber = values[column];
				}
				else if (column == quantityColumn)
				{
					// Quantities of zero or less become 1, and negative failure rates become 0.
					quantity = ValueConverter.ParseInt(values[column]);
					if (quantity <= 0)
					{
						quantity = 1;
					}
				}
				else if (column == failureRateColumn)
				{
					failureRate = ValueConverter.ParseDouble(values[column]);
					if (failureRate < 0.0)
					{
						failureRate = 0.0;
					}
				}
				else if (column == tag1Column)
				{
					tag1 = values[column];
				}
				else if (column == tag2Column)
				{
					tag2 = values[column];
				}
				else if (column == tag3Column)
				{
					tag3 = values[column];
				}
				else if (column == referenceColumn)
				{
					reference = values[column];
				}
				for (int k = 0; k < 60; k++)
				{
					if (blockTextColumns[k] == column)
					{
						blockTexts[k] = values[column];
					}
				}
				for (int k = 0; k < 60; k++)
				{
					if (modeTextColumns[k] == column)
					{
						modeTexts[k] = values[column];
					}
				}
			}
			if (isEmptyRow)
			{
				lineNumber++;
				continue;
			}
			// An empty part number becomes N/A. A part number longer than DefaultWidth stops the
			// import at this row but keeps the rows already imported.
			if (partNumber.Length == 0)
			{
				partNumber = "N/A";
			}
			if (partNumber.Length == 0 || partNumber.Length > ProjectDataManager.DefaultWidth)
			{
				int errorLine = lineNumber + 1;
				MessageHelper.ShowMessage(Translator.Translate("Invalid part number at line") + " " + errorLine.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
				return FmeaFileTransfer.CompleteImport(model, streamReader);
			}
			// All three tags are required because their concatenation labels the section-level
			// effect that the part's mode points to.
			if (tag1.Length == 0 || tag2.Length == 0 || tag3.Length == 0)
			{
				int errorLine = lineNumber + 1;
				MessageHelper.ShowMessage(Translator.Translate("One or more tag parts have not been defined at line") + " " + errorLine.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
				return FmeaFileTransfer.CompleteImport(model, streamReader);
			}
			// Each tag is looked up in the phrase library ignoring case and, when found, replaced
			// by the library's spelling. The three tests form one else-if chain. So an entry that
			// meets the Tag1 condition, such as a General entry with ParentIndex -1, is compared
			// only with Tag1 and never with Tag2 or Tag3.
			bool tag1Found = false;
			bool tag2Found = false;
			bool tag3Found = false;
			for (int j = 0; j < model.FmPhraseCount(); j++)
			{
				DescriptionEntry entry = model.GetFmPhrase(j);
				if ((entry.Section == DescriptionEntry.EntrySection.FailureModeDescription || entry.Section == DescriptionEntry.EntrySection.General) && (entry.ParentIndex == -1 || entry.ParentIndex == 4))
				{
					if (ValueConverter.CompareIgnoreCase(entry.Text, tag1) == 0)
					{
						tag1Found = true;
						tag1 = entry.Text;
					}
				}
				else if ((entry.Section == DescriptionEntry.EntrySection.BlockFunction || entry.Section == DescriptionEntry.EntrySection.General) && (entry.ParentIndex == -1 || entry.ParentIndex == 3))
				{
					if (ValueConverter.CompareIgnoreCase(entry.Text, tag2) == 0)
					{
						tag2Found = true;
						tag2 = entry.Text;
					}
				}
				else if ((entry.Section == DescriptionEntry.EntrySection.FailureModeDescription || entry.Section == DescriptionEntry.EntrySection.General) && (entry.ParentIndex == -1 || entry.ParentIndex == 3) && ValueConverter.CompareIgnoreCase(entry.Text, tag3) == 0)
				{
					tag3Found = true;
					tag3 = entry.Text;
				}
			}
			// A tag missing from the library only draws a warning; the row is still imported with
			// the file's text. Cancel ends through CompleteImport and keeps rows already added.
			if (showWarnings && !tag1Found)
			{
				DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Tag function", tag1, "is not in phrase library - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Cancel)
				{
					return FmeaFileTransfer.CompleteImport(model, streamReader);
				}
				if (dialogResult == DialogResult.No)
				{
					showWarnings = false;
				}
			}
			if (showWarnings && !tag2Found)
			{
				DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Tag function", tag2, "is not in phrase library - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Cancel)
				{
					return FmeaFileTransfer.CompleteImport(model, streamReader);
				}
				if (dialogResult == DialogResult.No)
				{
					showWarnings = false;
				}
			}
			if (showWarnings && !tag3Found)
			{
				DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Tag function", tag3, "is not in phrase library - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Cancel)
				{
					return FmeaFileTransfer.CompleteImport(model, streamReader);
				}
				if (dialogResult == DialogResult.No)
				{
					showWarnings = false;
				}
			}
			// Each part row creates a new block with a generated code under the section. The block
			// holds the part description, part number and reference, uses Tag2 as its label, and
			// stores the quantity as Scale.
			int blockIndex = model.AddFmBlock(model.GetObjectCode(FaultTreeModel.ObjectType.FMBLOCK));
			ModelData block = model.GetFmBlock(blockIndex);
			block.Index = sectionIndex;
			block.Title = partDescription;
			block.Author = partNumber;
			block.Source = reference;
			block.Label = tag2;
			block.Scale = quantity;
			// Baseline holds the rate of one item. A row with failure rate 6.0 and quantity 3
			// gives Baseline 2.0 with Scale 3, while the mode's ExportRate keeps the whole 6.0.
			if (quantity == 1)
			{
				block.Baseline = failureRate;
			}
			else if (quantity == 0)
			{
				block.Baseline = 0.0;
			}
			else
			{
				block.Baseline = failureRate / (double)quantity;
			}
			for (int j = 0; j < 60; j++)
			{
				block.Labels[j] = blockTexts[j];
			}
			// One failure mode per part, labelled Tag1, with the row's level-4 mode texts copied
			// into its notes.
			int modeIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, blockIndex));
			FmMode mode = model.GetFmMode(modeIndex);
			mode.ItemIndex = blockIndex;
			mode.Label = tag1;
			for (int j = 0; j < 60; j++)
			{
				mode.Notes[j] = modeTexts[j];
			}
			mode.ExportRate = failureRate;
			// The section-level effect is a mode on the section block labelled with the three tags
			// joined without separators: "Loss", "Pump" and "Flow" give "LossPumpFlow". The first
			// such mode found is reused, so parts with the same three tags share one effect;
			// otherwise the mode is created.
			string tag = tag1 + tag2 + tag3;
			if (tag.Length > 0)
			{
				int effectIndex;
				for (effectIndex = 0; effectIndex < model.FmModeCount(); effectIndex++)
				{
					FmMode existing = model.GetFmMode(effectIndex);
					if (existing.ItemIndex == sectionIndex && ValueConverter.CompareIgnoreCase(existing.Label, tag) == 0)
					{
						break;
					}
				}
				if (effectIndex == model.FmModeCount())
				{
					effectIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, sectionIndex));
					FmMode effect = model.GetFmMode(effectIndex);
					effect.ItemIndex = sectionIndex;
					effect.Label = tag;
				}
				mode.AddItem(effectIndex, 1.0);
			}
			// The row loop has no cap. It ends only when ReadLine returns null or a check returns.
			lineNumber++;
		}
	}

	/// <summary>
	/// Splits a mode's label into segments, each ended by ']', and returns the requested segment,
	/// trimmed. The bracket stays with the segment it closes. For the label "x] y] z", segment 0 is
	/// "x]", segment 1 is "y]", segment 2 is "z", and segment 3 is "". It always reads the current
	/// project, so modeIndex must index that project.
	/// </summary>
	public static string GetPhraseSegment(int modeIndex, int segment)
	{
		string text = "";
		FaultTreeModel model = StartupManager.GetCurrentProject();
		FmMode mode = model.GetFmMode(modeIndex);
		int length = mode.Label.Length;
		int current = 0;
		for (int i = 0; i < length; i++)
		{
			if (current == segment)
			{
				text += mode.Label.Substring(i, 1);
			}
			if (mode.Label.Substring(i, 1) == "]")
			{
				current++;
			}
		}
		text = text.Trim();
		return text;
	}

	/// <summary>
	/// Handles each mode that GetModeLevel puts at level 4 and that has an effect. It compares
	/// segment 1 of the first effect's label with the mode's block Label. When they differ, it
	/// builds a new label from segment 0, the block Label and segment 2, finds or creates a mode
	/// with that label on the parent block, and makes that mode the only effect.
	/// </summary>
	public static void MergeDuplicateCauses()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			int level = FmeaFileTransfer.GetModeLevel(model, mode);
			int parentBlockIndex = -1;
			// parentBlockIndex stays -1 for a mode with no block. Such a mode is level 0 or 1 in
			// GetModeLevel's numbering, never 4, so the block lookups below never run for it.
			if (blockIndex != -1)
			{
				parentBlockIndex = model.GetFmBlock(blockIndex).Index;
			}
			if (level == 4 && mode.Items.Count != 0)
			{
				string text = FmeaFileTransfer.GetPhraseSegment(mode.Items[0].Index, 1);
				if (ValueConverter.CompareIgnoreCase(text, model.GetFmBlock(blockIndex).Label) != 0)
				{
					text = FmeaFileTransfer.GetPhraseSegment(mode.Items[0].Index, 0);
					text += model.GetFmBlock(blockIndex).Label;
					string suffix = FmeaFileTransfer.GetPhraseSegment(mode.Items[0].Index, 2);
					text += suffix;
					int j;
					// The search covers every mode on the parent block, including those created
					// earlier in this loop, so causes that build the same label share one mode.
					for (j = 0; j < model.FmModeCount(); j++)
					{
						FmMode existing = model.GetFmMode(j);
						if (parentBlockIndex == existing.ItemIndex && ValueConverter.CompareIgnoreCase(text, existing.Label) == 0)
						{
							break;
						}
					}
					if (j < model.FmModeCount())
					{
						mode.Items.Clear();
						mode.AddItem(j, 1.0);
						continue;
					}
					string name = model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, parentBlockIndex);
					int newIndex = model.AddFmMode(name);
					FmMode newMode = model.GetFmMode(newIndex);
					newMode.ItemIndex = parentBlockIndex;
					newMode.Label = text;
					mode.Items.Clear();
					mode.AddItem(newIndex, 1.0);
				}
			}
		}
	}

	/// <summary>
	/// Imports a system FMEA for one section. The opening lines match the supplier import: section
	/// number, optional mapping header up to END HEADER, one ignored line, then a column header.
	/// Each row links an existing section mode, found by its Tag1+Tag2+Tag3 label, to a system
	/// effect on SYSTEM. That effect links to an engine consequence on ENGINE, which links to an
	/// aircraft end effect. The three upper modes are created as needed, and the row's mode texts
	/// are written onto the tag mode.
	/// </summary>
	public static bool ImportCaSystemFmea()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		StreamReader streamReader = FmeaFileTransfer.PromptOpenCsvReader();
		if (streamReader == null)
		{
			return false;
		}
		model.RecordUndoStep(UndoAction.UndoKind.Import, Translator.Translate("CA Format System FMEA"));
		bool showWarnings = true;
		int lineNumber = 1;
		ReliabilityWorkbench.ImportExportTemplate importExportTemplate = new ReliabilityWorkbench.ImportExportTemplate(ReliabilityWorkbench.ImportExportTemplate.ImportExportMode.IMPORT);
		importExportTemplate.databaseType = ReliabilityWorkbench.ImportExportTemplate.DatabaseType.TEXTFILECSV;
		string text = "";
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		string[] values = importExportTemplate.GetTextFileColumnValues(text);
		if (values.Length == 0 || values[0].Length == 0 || values[0].Length > ProjectDataManager.DefaultWidth)
		{
			MessageHelper.ShowMessage(Translator.Translate("Invalid section number at line") + " " + lineNumber.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
			return FmeaFileTransfer.CompleteImport(model, streamReader);
		}
		string sectionName = values[0];
		if (ValueConverter.CompareIgnoreCase(model.RootBlockName, "0") == 0)
		{
			model.RootBlockName = Translator.Translate("AIRCRAFT");
		}
		if (model.RootDescription.Length == 0)
		{
			model.RootDescription = Translator.Translate("Aircraft");
		}
		int engineIndex = model.FindFmBlockIndex("ENGINE");
		if (engineIndex == -1)
		{
			engineIndex = model.AddFmBlock("ENGINE");
			ModelData engineBlock = model.GetFmBlock(engineIndex);
			engineBlock.Title = Translator.Translate("Engine");
		}
		int systemIndex = model.FindFmBlockIndex("SYSTEM");
		if (systemIndex == -1)
		{
			systemIndex = model.AddFmBlock("SYSTEM");
			ModelData systemBlock = model.GetFmBlock(systemIndex);
			systemBlock.Title = Translator.Translate("System");
			systemBlock.Index = engineIndex;
		}
		// Unlike the supplier import, an existing section is used as it stands, with no overwrite
		// question.
		int sectionIndex = model.FindFmBlockIndex(sectionName);
		ModelData section;
		if (sectionIndex == -1)
		{
			sectionIndex = model.AddFmBlock(sectionName);
			section = model.GetFmBlock(sectionIndex);
			section.Index = systemIndex;
		}
		else
		{
			section = model.GetFmBlock(sectionIndex);
		}
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		values = importExportTemplate.GetTextFileColumnValues(text);
		// The mapping header is handled exactly as in the supplier import. Mapping rows write
		// block text fields of the section, and Unit Description sets its Title.
		if (values.Length <= 0 || ValueConverter.CompareIgnoreCase(values[0], "END HEADER") != 0)
		{
			if (values.Length < 3)
			{
				return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
			}
			if (ValueConverter.CompareIgnoreCase(values[0], "Field Description") != 0 || ValueConverter.CompareIgnoreCase(values[1], "Workbench Mapping") != 0 || ValueConverter.CompareIgnoreCase(values[2], "Field Data") != 0)
			{
				MessageHelper.ShowMessage(Translator.Translate("Invalid section number at line") + " " + lineNumber.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
				return FmeaFileTransfer.CancelImport(model, streamReader);
			}
			lineNumber += 2;
			while (true)
			{
				text = streamReader.ReadLine();
				if (text == null)
				{
					return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
				}
				values = importExportTemplate.GetTextFileColumnValues(text);
				if (values.Length > 0 && ValueConverter.CompareIgnoreCase(values[0], "END HEADER") == 0)
				{
					break;
				}
				if (values.Length < 3)
				{
					return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
				}
				bool isUnitDescription = false;
				if (ValueConverter.CompareIgnoreCase(values[1], "Unit Description") == 0)
				{
					isUnitDescription = true;
				}
				int level = 3;
				int fieldIndex = -1;
				for (int j = 0; j < 60; j++)
				{
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMBLOCK, level, j);
					if (ValueConverter.CompareIgnoreCase(values[1], descriptor.Name) == 0)
					{
						fieldIndex = j;
					}
				}
				if (showWarnings && fieldIndex == -1 && !isUnitDescription)
				{
					DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Workbench mapping", values[1], "is not recognised - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
					if (dialogResult == DialogResult.Cancel)
					{
						return FmeaFileTransfer.CancelImport(model, streamReader);
					}
					if (dialogResult == DialogResult.No)
					{
						showWarnings = false;
					}
				}
				if (fieldIndex != -1)
				{
					section.Labels[fieldIndex] = values[2];
				}
				if (isUnitDescription)
				{
					section.Title = values[2];
				}
				lineNumber++;
				if (lineNumber >= 10000)
				{
					break;
				}
			}
		}
		// Read and ignored, as in the supplier import.
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		values = importExportTemplate.GetTextFileColumnValues(text);
		lineNumber++;
		text = streamReader.ReadLine();
		if (text == null)
		{
			return FmeaFileTransfer.EndImportAtEndOfFile(model, streamReader);
		}
		values = importExportTemplate.GetTextFileColumnValues(text);
		int[] modeTextColumns = new int[60];
		bool[] isFreeText = new bool[60];
		for (int i = 0; i < 60; i++)
		{
			modeTextColumns[i] = -1;
		}
		for (int i = 0; i < 60; i++)
		{
			isFreeText[i] = false;
		}
		int systemEffectColumn = -1;
		int engineConsequenceColumn = -1;
		int aircraftEffectColumn = -1;
		int tag1Column = -1;
		int tag2Column = -1;
		int tag3Column = -1;
		// Recognised columns are the three effect levels and the three tags, by fixed name, plus
		// mode text fields at level 3. Block text fields at level 3 are accepted so that they draw
		// no warning, but their cells are never read.
		for (int column = 0; column < values.Length; column++)
		{
			if (ValueConverter.CompareIgnoreCase(values[column], "System Effect") == 0)
			{
				systemEffectColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Consequence on Engine") == 0)
			{
				engineConsequenceColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Aircraft Effect") == 0)
			{
				aircraftEffectColumn = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Tag1") == 0)
			{
				tag1Column = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Tag2") == 0)
			{
				tag2Column = column;
			}
			else if (ValueConverter.CompareIgnoreCase(values[column], "Tag3") == 0)
			{
				tag3Column = column;
			}
			else
			{
				bool recognised = false;
				int level = 3;
				for (int j = 0; j < 60; j++)
				{
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMBLOCK, level, j);
					if (ValueConverter.CompareIgnoreCase(values[column], descriptor.Name) == 0)
					{
						recognised = true;
					}
				}
				for (int j = 0; j < 60; j++)
				{
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, level, j);
					if (ValueConverter.CompareIgnoreCase(values[column], descriptor.Name) == 0)
					{
						// isFreeText takes IsEnabled from the field definition. For
						// CommercialAircraft that is set only for names starting with '*'; under
						// other standards it is set for every field. Free-text fields skip the
						// phrase-library check further down.
						modeTextColumns[j] = column;
						isFreeText[j] = descriptor.IsEnabled;
						recognised = true;
					}
				}
				if (showWarnings && !recognised && ValueConverter.CompareIgnoreCase(values[column], "Ignore") != 0)
				{
					DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Workbench mapping", values[column], "is not recognised - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
					if (dialogResult == DialogResult.Cancel)
					{
						return FmeaFileTransfer.CancelImport(model, streamReader);
					}
					if (dialogResult == DialogResult.No)
					{
						showWarnings = false;
					}
				}
			}
		}
		// lineNumber now also counts the column header row.
		lineNumber++;
		while (true)
		{
			string systemEffect = "";
			string engineConsequence = "";
			string aircraftEffect = "";
			string tag1 = "";
			string tag2 = "";
			string tag3 = "";
			string[] modeTexts = new string[60];
			for (int i = 0; i < 60; i++)
			{
				modeTexts[i] = "";
			}
			bool isEmptyRow = true;
			// Reaching the end of the file is the normal end of this import, through
			// CompleteImport.
			text = streamReader.ReadLine();
			if (text == null)
			{
				return FmeaFileTransfer.CompleteImport(model, streamReader);
			}
			values = importExportTemplate.GetTextFileColumnValues(text);
			for (int column = 0; column < values.Length; column++)
			{
				if (values[column].Length > 0)
				{
					isEmptyRow = false;
				}
				if (column == systemEffectColumn)
				{
					systemEffect = values[column];
				}
				else if (column == engineConsequenceColumn)
				{
					engineConsequence = values[column];
				}
				else if (column == aircraftEffectColumn)
				{
					aircraftEffect = values[column];
				}
				else if (column == tag1Column)
				{
					tag1 = values[column];
				}
				else if (column == tag2Column)
				{
					tag2 = values[column];
				}
				else if (column == tag3Column)
				{
					tag3 = values[column];
				}
				for (int j = 0; j < 60; j++)
				{
					if (modeTextColumns[j] == column)
					{
						modeTexts[j] = values[column];
					}
				}
			}
			if (isEmptyRow)
			{
				lineNumber++;
				continue;
			}
			// The tags are still required, because together they rebuild the label of the section
			// mode this row extends.
			if (tag1.Length == 0 || tag2.Length == 0 || tag3.Length == 0)
			{
				int errorLine = lineNumber + 1;
				MessageHelper.ShowMessage(Translator.Translate("One or more tag parts have not been defined at line") + " " + errorLine.ToString(), Translator.Translate("Message"), MessageBoxButtons.OK);
				return FmeaFileTransfer.CompleteImport(model, streamReader);
			}
			// The three effect texts are matched to library phrases with ParentIndex 2, 1 and 0
			// respectively, in one else-if chain like the supplier tags. When found, they take the
			// library's spelling.
			bool systemEffectFound = false;
			bool engineConsequenceFound = false;
			bool aircraftEffectFound = false;
			for (int i = 0; i < model.FmPhraseCount(); i++)
			{
				DescriptionEntry entry = model.GetFmPhrase(i);
				if ((entry.Section == DescriptionEntry.EntrySection.FailureModeDescription || entry.Section == DescriptionEntry.EntrySection.General) && (entry.ParentIndex == -1 || entry.ParentIndex == 2))
				{
					if (ValueConverter.CompareIgnoreCase(entry.Text, systemEffect) == 0)
					{
						systemEffectFound = true;
						systemEffect = entry.Text;
					}
				}
				else if ((entry.Section == DescriptionEntry.EntrySection.FailureModeDescription || entry.Section == DescriptionEntry.EntrySection.General) && (entry.ParentIndex == -1 || entry.ParentIndex == 1))
				{
					if (ValueConverter.CompareIgnoreCase(entry.Text, engineConsequence) == 0)
					{
						engineConsequenceFound = true;
						engineConsequence = entry.Text;
					}
				}
				else if ((entry.Section == DescriptionEntry.EntrySection.FailureModeDescription || entry.Section == DescriptionEntry.EntrySection.General) && (entry.ParentIndex == -1 || entry.ParentIndex == 0) && ValueConverter.CompareIgnoreCase(entry.Text, aircraftEffect) == 0)
				{
					aircraftEffectFound = true;
					aircraftEffect = entry.Text;
				}
			}
			// An empty effect cell draws no warning and leaves that level of the chain out.
			if (systemEffect.Length > 0 && showWarnings && !systemEffectFound)
			{
				DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("System effect", systemEffect, "is not in phrase library - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Cancel)
				{
					return FmeaFileTransfer.CompleteImport(model, streamReader);
				}
				if (dialogResult == DialogResult.No)
				{
					showWarnings = false;
				}
			}
			if (engineConsequence.Length > 0 && showWarnings && !engineConsequenceFound)
			{
				DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Engine consequence", engineConsequence, "is not in phrase library - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Cancel)
				{
					return FmeaFileTransfer.CompleteImport(model, streamReader);
				}
				if (dialogResult == DialogResult.No)
				{
					showWarnings = false;
				}
			}
			if (aircraftEffect.Length > 0 && showWarnings && !aircraftEffectFound)
			{
				DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Aircraft effect", aircraftEffect, "is not in phrase library - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Cancel)
				{
					return FmeaFileTransfer.CompleteImport(model, streamReader);
				}
				if (dialogResult == DialogResult.No)
				{
					showWarnings = false;
				}
			}
			// The aircraft effect is reused when a mode with no block has the same label, ignoring
			// case; the first match wins. Otherwise the effect is created.
			int searchIndex;
			int aircraftEffectIndex = -1;
			if (aircraftEffect.Length > 0)
			{
				for (searchIndex = 0; searchIndex < model.FmModeCount(); searchIndex++)
				{
					FmMode existing = model.GetFmMode(searchIndex);
					if (existing.ItemIndex == -1 && ValueConverter.CompareIgnoreCase(existing.Label, aircraftEffect) == 0)
					{
						break;
					}
				}
				if (searchIndex != model.FmModeCount())
				{
					aircraftEffectIndex = searchIndex;
				}
			}
			if (aircraftEffectIndex == -1 && aircraftEffect.Length > 0)
			{
				aircraftEffectIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, -1));
				FmMode aircraftMode = model.GetFmMode(aircraftEffectIndex);
				aircraftMode.ItemIndex = -1;
				aircraftMode.Label = aircraftEffect;
			}
			// Engine consequences are modes on the ENGINE block, matched by label ignoring case;
			// the first match wins.
			int consequenceIndex = -1;
			if (engineConsequence.Length > 0)
			{
				for (searchIndex = 0; searchIndex < model.FmModeCount(); searchIndex++)
				{
					FmMode existing = model.GetFmMode(searchIndex);
					if (existing.ItemIndex == engineIndex && ValueConverter.CompareIgnoreCase(existing.Label, engineConsequence) == 0)
					{
						break;
					}
				}
				if (searchIndex != model.FmModeCount())
				{
					consequenceIndex = searchIndex;
				}
			}
			if (consequenceIndex == -1 && engineConsequence.Length > 0)
			{
				consequenceIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, engineIndex));
				FmMode consequenceMode = model.GetFmMode(consequenceIndex);
				consequenceMode.ItemIndex = engineIndex;
				consequenceMode.Label = engineConsequence;
			}
			// When both exist, the consequence's effect list is replaced by the aircraft effect
			// alone. So the last row naming a consequence decides its end effect.
			if (aircraftEffectIndex != -1 && consequenceIndex != -1)
			{
				FmMode consequenceMode = model.GetFmMode(consequenceIndex);
				consequenceMode.Items.Clear();
				consequenceMode.AddItem(aircraftEffectIndex, 1.0);
			}
			// System effects are modes on the SYSTEM block. One is created when no mode there has
			// the label.
			int systemEffectIndex = -1;
			if (systemEffect.Length != 0)
			{
				for (searchIndex = 0; searchIndex < model.FmModeCount(); searchIndex++)
				{
					FmMode existing = model.GetFmMode(searchIndex);
					if (existing.ItemIndex == systemIndex && ValueConverter.CompareIgnoreCase(existing.Label, systemEffect) == 0)
					{
						break;
					}
				}
				if (searchIndex != model.FmModeCount())
				{
					systemEffectIndex = searchIndex;
				}
				if (systemEffectIndex == -1)
				{
					systemEffectIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, systemIndex));
					FmMode systemMode = model.GetFmMode(systemEffectIndex);
					systemMode.ItemIndex = systemIndex;
					systemMode.Label = systemEffect;
				}
				// The system effect's list is likewise replaced by the consequence. A row without
				// a consequence leaves the system effect's earlier links alone.
				if (consequenceIndex != -1)
				{
					FmMode systemMode = model.GetFmMode(systemEffectIndex);
					systemMode.Items.Clear();
					systemMode.AddItem(consequenceIndex, 1.0);
				}
			}
			string tag = tag1 + tag2 + tag3;
			int tagModeIndex = -1;
			if (tag.Length > 0)
			{
				for (searchIndex = 0; searchIndex < model.FmModeCount(); searchIndex++)
				{
					FmMode existing = model.GetFmMode(searchIndex);
					if (existing.ItemIndex == sectionIndex && ValueConverter.CompareIgnoreCase(existing.Label, tag) == 0)
					{
						break;
					}
				}
				if (searchIndex != model.FmModeCount())
				{
					tagModeIndex = searchIndex;
				}
			}
			// If no mode on the section carries the tag label, the user is asked whether to
			// continue. Yes keeps the effect chain but links nothing to the section and writes no
			// texts for this row. No undoes the whole import.
			if (tagModeIndex == -1)
			{
				DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Tag", tag, "not found in project - continue with import ?", MessageBoxButtons.YesNo);
				if (dialogResult == DialogResult.No)
				{
					return FmeaFileTransfer.CancelImport(model, streamReader);
				}
			}
			// The section mode's effect list is replaced by the system effect, so each section
			// mode keeps the system effect of the last row that names it.
			if (tagModeIndex != -1 && systemEffectIndex != -1)
			{
				FmMode tagMode = model.GetFmMode(tagModeIndex);
				tagMode.Items.Clear();
				tagMode.AddItem(systemEffectIndex, 1.0);
			}
			// Only fields not marked as free text are checked, against FailureModeText phrases
			// stored for that field index with ParentIndex -1 or 3. A match takes the library's
			// spelling. Cancel ends through CompleteImport and keeps rows already imported.
			for (int field = 0; field < 60; field++)
			{
				if (modeTexts[field].Length > 0 && !isFreeText[field])
				{
					bool found = false;
					for (int k = 0; k < model.FmPhraseCount(); k++)
					{
						DescriptionEntry entry = model.GetFmPhrase(k);
						if (entry.Section == DescriptionEntry.EntrySection.FailureModeText && entry.Level == field)
						{
							if ((entry.ParentIndex == -1 || entry.ParentIndex == 3) && ValueConverter.CompareIgnoreCase(entry.Text, modeTexts[field]) == 0)
							{
								found = true;
								modeTexts[field] = entry.Text;
							}
						}
					}
					if (!found)
					{
						DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Text", modeTexts[field], "is not in phrase library - continue to show warnings ?", MessageBoxButtons.YesNoCancel);
						if (dialogResult == DialogResult.Cancel)
						{
							return FmeaFileTransfer.CompleteImport(model, streamReader);
						}
						if (dialogResult == DialogResult.No)
						{
							showWarnings = false;
						}
					}
				}
			}
			// Only non-empty texts overwrite the tag mode's notes; empty cells leave existing
			// notes as they are.
			if (tagModeIndex != -1)
			{
				FmMode tagMode = model.GetFmMode(tagModeIndex);
				for (int k = 0; k < 60; k++)
				{
					if (modeTexts[k].Length > 0)
					{
						tagMode.Notes[k] = modeTexts[k];
					}
				}
			}
			lineNumber++;
		}
	}

	/// <summary>
	/// Merges the failure-mode structure of every attached library into the current project under
	/// one undo step. Blocks are matched by name, and modes by block and label. New ones are copied
	/// in, with block and effect indices translated through blockMap and modeMap. If a matching
	/// mode lists different effects, the user is asked, and No undoes the whole merge.
	/// </summary>
	public static bool ImportLibraries()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (StartupManager.GetLibraryCount() == 0)
		{
			MessageHelper.ShowMessage(Translator.Translate("First attach a library"), Translator.Translate("Message"), MessageBoxButtons.OK);
			return false;
		}
		model.RecordUndoStep(UndoAction.UndoKind.Merge, Translator.Translate("CA Format Libraries"));
		// Libraries are handled in turn with fresh index maps, so a later library can match blocks
		// and modes added from an earlier one.
		for (int libraryIndex = 0; libraryIndex < StartupManager.GetLibraryCount(); libraryIndex++)
		{
			FaultTreeModel library = StartupManager.GetLibrary(libraryIndex);
			// Modes with blocks are matched only against modes present before this library
			// started. Two modes from the same library are therefore never merged, except end
			// effects, which are searched over all current modes.
			int existingModeCount = model.FmModeCount();
			int[] blockMap = new int[library.FmBlockCount()];
			int[] modeMap = new int[library.FmModeCount()];
			// A library with no blocks and no modes is skipped.
			if (library.FmBlockCount() != 0 || library.FmModeCount() != 0)
			{
				// The level range spans block Width and mode Level together. Each level's blocks
				// and then its modes are handled, from the lowest number upward.
				int maxLevel = 0;
				int minLevel = 5000;
				for (int j = 0; j < library.FmBlockCount(); j++)
				{
					ModelData libraryBlock = library.GetFmBlock(j);
					if (libraryBlock.Width < minLevel)
					{
						minLevel = libraryBlock.Width;
					}
					if (libraryBlock.Width > maxLevel)
					{
						maxLevel = libraryBlock.Width;
					}
				}
				for (int k = 0; k < library.FmModeCount(); k++)
				{
					FmMode libraryMode = library.GetFmMode(k);
					if (libraryMode.Level < minLevel)
					{
						minLevel = libraryMode.Level;
					}
					if (libraryMode.Level > maxLevel)
					{
						maxLevel = libraryMode.Level;
					}
				}
				for (int level = minLevel; level <= maxLevel; level++)
				{
					for (int m = 0; m < library.FmBlockCount(); m++)
					{
						ModelData libraryBlock = library.GetFmBlock(m);
						if (libraryBlock.Width == level)
						{
							int blockIndex = model.FindFmBlockIndex(libraryBlock.Name);
							// A block whose name already exists is reused as it is. A new block
							// copies the library block but drops its Indices, Markers and samples;
							// the recalculation passes rebuild these.
							if (blockIndex <= -1)
							{
								blockIndex = model.AddFmBlock(libraryBlock.Name);
								ModelData block = model.GetFmBlock(blockIndex);
								block.CopyFrom(libraryBlock);
								block.Indices.Clear();
								block.Markers.Clear();
								block.ClearSamples();
								if (libraryBlock.Index != -1)
								{
									// The parent's project index comes from blockMap. This needs
									// the parent at a lower Width than the child, so that its
									// entry is already filled.
									block.Index = blockMap[libraryBlock.Index];
								}
							}
							blockMap[m] = blockIndex;
						}
					}
					for (int n = 0; n < library.FmModeCount(); n++)
					{
						FmMode libraryMode = library.GetFmMode(n);
						if (libraryMode.Level == level)
						{
							// Each library mode is first copied into a detached FmMode, so its
							// block and effect indices can be rewritten before it is added.
							FmMode mode = new FmMode("");
							mode.CopyFrom(libraryMode);
							// End effects are matched by label alone, ignoring case. A match maps
							// to the existing end effect and nothing is added.
							if (mode.ItemIndex == -1)
							{
								int endEffectIndex;
								for (endEffectIndex = 0; endEffectIndex < model.FmModeCount(); endEffectIndex++)
								{
									FmMode existing = model.GetFmMode(endEffectIndex);
									if (existing.ItemIndex == -1 && ValueConverter.CompareIgnoreCase(existing.Label, mode.Label) == 0)
									{
										break;
									}
								}
								if (endEffectIndex < model.FmModeCount())
								{
									modeMap[n] = endEffectIndex;
									continue;
								}
							}
							else
							{
								// Block and effect indices are translated to project indices. An
								// effect needs a lower level number than its cause, so that
								// modeMap already holds it.
								mode.ItemIndex = blockMap[mode.ItemIndex];
								for (int e = 0; e < mode.Items.Count; e++)
								{
									mode.Items[e].Index = modeMap[mode.Items[e].Index];
								}
							}
							int newIndex = -1;
							int matchIndex;
							for (matchIndex = 0; matchIndex < existingModeCount; matchIndex++)
							{
								FmMode existing = model.GetFmMode(matchIndex);
								if (existing.ItemIndex == mode.ItemIndex && ValueConverter.CompareIgnoreCase(existing.Label, mode.Label) == 0)
								{
									break;
								}
							}
							if (matchIndex == existingModeCount)
							{
								// A mode with no match is added to the translated block and filled
								// from the copy.
								newIndex = model.AddFmMode(model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, mode.ItemIndex));
								FmMode newMode = model.GetFmMode(newIndex);
								newMode.CopyFrom(mode);
							}
							else
							{
								FmMode existing = model.GetFmMode(matchIndex);
								for (int e = 0; e < mode.Items.Count; e++)
								{
									// Effects are compared position by position. The same effects
									// in another order also prompt, and the prompt appears once
									// for each differing position. Extra effects on the existing
									// mode are not compared.
									if (e >= existing.Items.Count || mode.Items[e].Index != existing.Items[e].Index)
									{
										DialogResult dialogResult = FmeaFileTransfer.ShowNotRecognisedWarning("Matching failure mode", mode.Name, "does not have the same effect as the existing failure mode. Do you wish to continue ?", MessageBoxButtons.YesNo);
										if (dialogResult == DialogResult.No)
										{
											// No calls Undo, and all libraries share the one undo
											// step recorded above.
											model.Undo();
											return false;
										}
									}
								}
								newIndex = matchIndex;
							}
							modeMap[n] = newIndex;
						}
					}
				}
			}
		}
		// The same rebuild as CompleteImport, with no reader to close.
		FmeaFileTransfer.ResetStructureFlags(model);
		FmeaFileTransfer.ClearRootCauseFlags(model);
		FmeaFileTransfer.SortContributorLists(model, -1);
		FmeaFileTransfer.BuildDescendantList(model, null);
		MessageHelper.ShowMessage(Translator.Translate("Import successfully completed"), Translator.Translate("Message"), MessageBoxButtons.OK);
		return true;
	}

	/// <summary>
	/// Writes a report in CSV form: three numbered sections, then one function-and-effects table
	/// per unit. Units are blocks with Width 2. Their level-3 modes are grouped by the text of
	/// label segments 1 and 2, and a group's rate is the sum of its members' Offset values.
	/// Sections 2 and 3 list level-2 and level-1 modes with their level-3 contributors and their
	/// own Offset.
	/// </summary>
	public static void ExportFmeaReport()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		StreamWriter streamWriter = FmeaFileTransfer.PromptSaveCsvWriter();
		if (streamWriter == null)
		{
			return;
		}
		string quote = "\"";
		int rowNumber;
		double totalRate;
		// groupOf[m] holds the first mode of m's group: m itself for a group leader, or -1 for a
		// mode outside the current unit. It is rebuilt for each unit.
		int[] groupOf = new int[model.FmModeCount()];
		int detectionField = -1;
		int accommodationField = -1;
		// Finds, by name at level 3, the mode text fields for detection and accommodation. Either
		// may be missing; its column then shows '-'.
		for (int i = 0; i < 60; i++)
		{
			FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, 3, i);
			if (ValueConverter.CompareIgnoreCase(descriptor.Name, "Method of Detection") == 0)
			{
				detectionField = i;
			}
			else if (ValueConverter.CompareIgnoreCase(descriptor.Name, "Accommodation") == 0)
			{
				accommodationField = i;
			}
		}
		// Section 1 begins with this heading. Each unit then gets a two-line heading, one row per
		// group and a total line.
		streamWriter.WriteLine("1.0 The mutually-exclusive failure modes cause the following unit-level effects predicted at the rates shown in failures per million hours (fpmh):-");
		for (int b = 0; b < model.FmBlockCount(); b++)
		{
			ModelData block = model.GetFmBlock(b);
			if (block.Width == 2)
			{
				for (int m = 0; m < model.FmModeCount(); m++)
				{
					FmMode mode = model.GetFmMode(m);
					groupOf[m] = -1;
					// ExportRate is reset to each mode's own Offset; each group member then adds
					// its Offset to the leader. Three modes with Offsets 1.0, 2.0 and 0.5 and
					// matching segments give the leader 3.5.
					mode.ExportRate = mode.Offset;
					if (mode.Level == 3 && mode.ItemIndex == b)
					{
						string key = FmeaFileTransfer.GetPhraseSegment(m, 1);
						key += FmeaFileTransfer.GetPhraseSegment(m, 2);
						int p;
						for (p = 0; p < m; p++)
						{
							// Only earlier group leaders are compared, so a mode joins the first
							// leader whose segment text matches, ignoring case.
							if (groupOf[p] == p)
							{
								string otherKey = FmeaFileTransfer.GetPhraseSegment(p, 1);
								otherKey += FmeaFileTransfer.GetPhraseSegment(p, 2);
								if (ValueConverter.CompareIgnoreCase(key, otherKey) == 0)
								{
									break;
								}
							}
						}
						if (p < m)
						{
							groupOf[m] = p;
							FmMode first = model.GetFmMode(p);
							first.ExportRate += mode.Offset;
						}
						else
						{
							groupOf[m] = m;
						}
					}
				}
				rowNumber = 0;
				totalRate = 0.0;
				streamWriter.WriteLine("Unit " + block.Name + " Effects");
				streamWriter.WriteLine("Ref.,Unit-Level Effect,Detected (y/n) Acomm'd (y/n/x),Tags,Rate (fpmh)");
				for (int s = 0; s < model.FmModeCount(); s++)
				{
					FmMode mode = model.GetFmMode(s);
					if (groupOf[s] == s)
					{
						bool truncated = false;
						string function = FmeaFileTransfer.GetPhraseSegment(s, 1);
						function += FmeaFileTransfer.GetPhraseSegment(s, 2);
						string tags = "";
						int detectedCount = 0;
						int accommodatedCount = 0;
						int memberCount = 0;
						// Counts members whose detection text, or accommodation text, is set and
						// is not None (or No Accommodation). The flag prints y when all members
						// count, n when none do and x when some do; 2 detected out of 3 gives x.
						for (int k = s; k < model.FmModeCount(); k++)
						{
							if (k == s || groupOf[k] == s)
							{
								FmMode member = model.GetFmMode(k);
								if (detectionField != -1 && ValueConverter.CompareIgnoreCase(member.Notes[detectionField], "None") != 0 && member.Notes[detectionField].Length != 0)
								{
									detectedCount++;
								}
								if (accommodationField != -1 && ValueConverter.CompareIgnoreCase(member.Notes[accommodationField], "None") != 0 && ValueConverter.CompareIgnoreCase(member.Notes[accommodationField], "No Accommodation") != 0 && member.Notes[accommodationField].Length != 0)
								{
									accommodatedCount++;
								}
								memberCount++;
								int length = tags.Length;
								// Once the tag list passes 240 characters it stops growing and
								// ends with ",....". Names are made relative to their block by
								// GetRelativeName.
								if (length > 240 && !truncated)
								{
									tags += ",....";
									truncated = true;
								}
								else if (!truncated)
								{
									if (length > 0)
									{
										tags += ",";
									}
									tags += FmeaFileTransfer.GetRelativeName(model, member);
								}
							}
						}
						string detected = "";
						if (detectionField == -1)
						{
							detected = "-";
						}
						else if (detectedCount == 0)
						{
							detected = "n";
						}
						else if (detectedCount == memberCount)
						{
							detected = "y";
						}
						else
						{
							detected = "x";
						}
						string accommodated = "";
						if (accommodationField == -1)
						{
							accommodated = "-";
						}
						else if (accommodatedCount == 0)
						{
							accommodated = "n";
						}
						else if (accommodatedCount == memberCount)
						{
							accommodated = "y";
						}
						else
						{
							accommodated = "x";
						}
						rowNumber++;
						// Row layout: 1.n, the quoted effect text, the quoted
						// "detected,accommodated" pair as one cell, the quoted tags, and the rate
						// with four decimals in the current culture's format.
						string line = string.Concat(new string[]
						{
							"1.",
							rowNumber.ToString(),
							",",
							quote,
							function,
							quote,
							",",
							quote,
							detected,
							",",
							accommodated,
							quote,
							",",
							quote,
							tags,
							quote,
							",",
							mode.ExportRate.ToString("0.0000")
						});
						streamWriter.WriteLine(line);
						totalRate += mode.ExportRate;
					}
				}
				streamWriter.WriteLine(",Total section-level failure rate,,," + totalRate.ToString("0.0000"));
			}
		}
		// Section 2 covers modes at Level 2.
		streamWriter.WriteLine("");
		streamWriter.WriteLine("2.0 The above section effects cause the following system effects:-");
		streamWriter.WriteLine("Ref.,System-Level Effect,,Tags,Rate (fpmh)");
		rowNumber = 0;
		totalRate = 0.0;
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode systemMode = model.GetFmMode(j);
			if (systemMode.Level == 2)
			{
				string tags = "";
				bool truncated = false;
				// Contributors come from Alternatives as PropagateEffectRates left them, so this
				// section reflects the last recalculation. Only level-3 contributors are listed,
				// and a mode without any is left out.
				for (int n = 0; n < systemMode.Alternatives.Count; n++)
				{
					FmMode cause = model.GetFmMode(systemMode.Alternatives[n].Index);
					if (cause.Level == 3)
					{
						int length = tags.Length;
						// Unlike section 1, once the list passes 240 characters each further name
						// only sets truncated, and the ",...." marker is added after the loop.
						if (length > 240)
						{
							truncated = true;
						}
						else
						{
							if (tags.Length > 0)
							{
								tags += ",";
							}
							tags += cause.Name;
						}
					}
				}
				if (tags.Length != 0)
				{
					if (truncated)
					{
						tags += ",....";
					}
					rowNumber++;
					string line = "2." + rowNumber.ToString() + "," + quote;
					line = line + systemMode.Label + quote;
					line = line + ",," + quote;
					line = line + tags + quote;
					line = line + "," + systemMode.Offset.ToString("0.0000");
					streamWriter.WriteLine(line);
					totalRate += systemMode.Offset;
				}
			}
		}
		streamWriter.WriteLine(",Total system-level failure rate,,," + totalRate.ToString("0.0000"));
		streamWriter.WriteLine("");
		// Section 3 repeats section 2 for modes at Level 1.
		streamWriter.WriteLine("3.0 The above system effects have the following engine consequences:-");
		streamWriter.WriteLine("Ref.,Engine consequences,,Tags,Rate (fpmh)");
		rowNumber = 0;
		totalRate = 0.0;
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode engineMode = model.GetFmMode(j);
			if (engineMode.Level == 1)
			{
				string tags = "";
				bool truncated = false;
				for (int n = 0; n < engineMode.Alternatives.Count; n++)
				{
					FmMode cause = model.GetFmMode(engineMode.Alternatives[n].Index);
					if (cause.Level == 3)
					{
						int length = tags.Length;
						if (length > 240)
						{
							truncated = true;
						}
						else
						{
							if (tags.Length > 0)
							{
								tags += ",";
							}
							tags += cause.Name;
						}
					}
				}
				if (tags.Length != 0)
				{
					if (truncated)
					{
						tags += ",....";
					}
					rowNumber++;
					string line = "3." + rowNumber.ToString() + "," + quote;
					line = line + engineMode.Label + quote;
					line = line + ",," + quote;
					line = line + tags + quote;
					line = line + "," + engineMode.Offset.ToString("0.0000");
					streamWriter.WriteLine(line);
					totalRate += engineMode.Offset;
				}
			}
		}
		streamWriter.WriteLine(",Total engine consequence rate,,," + totalRate.ToString("0.0000"));
		// The per-unit tables redo the grouping from section 1, because each unit overwrote
		// groupOf and ExportRate.
		for (int b = 0; b < model.FmBlockCount(); b++)
		{
			ModelData block = model.GetFmBlock(b);
			if (block.Width == 2)
			{
				for (int m = 0; m < model.FmModeCount(); m++)
				{
					FmMode mode = model.GetFmMode(m);
					groupOf[m] = -1;
					mode.ExportRate = mode.Offset;
					if (mode.Level == 3 && mode.ItemIndex == b)
					{
						string key = FmeaFileTransfer.GetPhraseSegment(m, 1);
						key += FmeaFileTransfer.GetPhraseSegment(m, 2);
						int p;
						for (p = 0; p < m; p++)
						{
							if (groupOf[p] == p)
							{
								string otherKey = FmeaFileTransfer.GetPhraseSegment(p, 1);
								otherKey += FmeaFileTransfer.GetPhraseSegment(p, 2);
								if (ValueConverter.CompareIgnoreCase(key, otherKey) == 0)
								{
									break;
								}
							}
						}
						if (p < m)
						{
							FmMode first = model.GetFmMode(p);
							groupOf[m] = p;
							first.ExportRate += mode.Offset;
						}
						else
						{
							groupOf[m] = m;
						}
					}
				}
				// The leaders' indices are stored in the Marker field of modes 0, 1, 2 and so on,
				// and sorted there, so this export overwrites those modes' Marker values.
				int groupCount = 0;
				for (int m = 0; m < model.FmModeCount(); m++)
				{
					if (groupOf[m] == m)
					{
						FmMode slot = model.GetFmMode(groupCount);
						slot.Marker = m;
						groupCount++;
					}
				}
				// Exchange sort of the leaders, ascending, ignoring case, by segments 1 and 2
				// followed by the label of the first effect.
				for (int i = 0; i < groupCount - 1; i++)
				{
					FmMode slot = model.GetFmMode(i);
					int first = slot.Marker;
					FmMode firstMode = model.GetFmMode(first);
					string firstKey = FmeaFileTransfer.GetPhraseSegment(first, 1);
					firstKey += FmeaFileTransfer.GetPhraseSegment(first, 2);
					// A leader with no effects sorts by its segment text alone.
					if (firstMode.Items.Count > 0)
					{
						FmMode effect = model.GetFmMode(firstMode.Items[0].Index);
						firstKey += effect.Label;
					}
					for (int j = i + 1; j < groupCount; j++)
					{
						FmMode otherSlot = model.GetFmMode(j);
						int second = otherSlot.Marker;
						FmMode secondMode = model.GetFmMode(second);
						string secondKey = FmeaFileTransfer.GetPhraseSegment(second, 1);
						secondKey += FmeaFileTransfer.GetPhraseSegment(second, 2);
						if (secondMode.Items.Count > 0)
						{
							FmMode effect = model.GetFmMode(secondMode.Items[0].Index);
							secondKey += effect.Label;
						}
						if (ValueConverter.CompareIgnoreCase(firstKey, secondKey) > 0)
						{
							slot.Marker = second;
							otherSlot.Marker = first;
							first = slot.Marker;
							firstKey = secondKey;
						}
					}
				}
				totalRate = 0.0;
				streamWriter.WriteLine("");
				streamWriter.WriteLine("Unit " + block.Name + " Function and Effects");
				// The header ends with the 60 mode text field names at level 3, each quoted. Each
				// row ends with the 60 notes in the same order.
				string line = "Function-Effect,System Effect,Tags,Rate (fpmh),Engine Consequence";
				for (int f = 0; f < 60; f++)
				{
					FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, 3, f);
					line = string.Concat(new string[]
					{
						line,
						",",
						quote,
						descriptor.Name,
						quote
					});
				}
				streamWriter.WriteLine(line);
				line = "";
				for (int i = 0; i < groupCount; i++)
				{
					FmMode slot = model.GetFmMode(i);
					int first = slot.Marker;
					if (groupOf[first] == first)
					{
						bool truncated = false;
						FmMode mode = model.GetFmMode(first);
						string function = FmeaFileTransfer.GetPhraseSegment(first, 1);
						function += FmeaFileTransfer.GetPhraseSegment(first, 2);
						line = quote + function + quote;
						if (mode.Items.Count > 0)
						{
							FmMode effect = model.GetFmMode(mode.Items[0].Index);
							line = string.Concat(new string[]
							{
								line,
								",",
								quote,
								effect.Label,
								quote
							});
						}
						else
						{
							line += ",";
						}
						string tags = "";
						for (int k = first; k < model.FmModeCount(); k++)
						{
							FmMode member = model.GetFmMode(k);
							if (k == first || groupOf[k] == first)
							{
								int length = tags.Length;
								if (length > 240 && !truncated)
								{
									tags += ",....";
									truncated = true;
								}
								else if (!truncated)
								{
									if (length > 0)
									{
										tags += ",";
									}
									tags += member.Name;
								}
							}
						}
						line = string.Concat(new string[]
						{
							line,
							",",
							quote,
							tags,
							quote
						});
						line += "," + mode.ExportRate.ToString("0.0000");
						// The engine consequence is two links down: the leader's first effect,
						// then that effect's first effect. Its label is written unquoted.
						if (mode.Items.Count > 0)
						{
							FmMode effect = model.GetFmMode(mode.Items[0].Index);
							if (effect.Items.Count > 0)
							{
								FmMode consequence = model.GetFmMode(effect.Items[0].Index);
								line += "," + consequence.Label;
							}
							else
							{
								line += ",";
							}
						}
						else
						{
							line += ",";
						}
						for (int f = 0; f < 60; f++)
						{
							line = string.Concat(new string[]
							{
								line,
								",",
								quote,
								mode.Notes[f],
								quote
							});
						}
						streamWriter.WriteLine(line);
						totalRate += mode.ExportRate;
					}
				}
				streamWriter.WriteLine("");
				// Each group's rate sums its members' Offsets, so this total equals the sum of the
				// Offsets of the unit's level-3 modes.
				streamWriter.WriteLine("Total section-level failure rate,,," + totalRate.ToString("0.0000"));
			}
		}
		// The writer is closed before the success message, so the file is complete by the time the
		// message shows.
		streamWriter.Close();
		MessageHelper.ShowMessage(Translator.Translate("Export successfully completed"), Translator.Translate("Message"), MessageBoxButtons.OK);
	}

	/// <summary>
	/// Writes one row per block with, for each severity category, how many component failure modes
	/// reach it, indented by block Width, plus a totals row. It recalculates with Calculating set
	/// so that ComputeExposureTotals stores those counts as block samples. It then recalculates
	/// with the flag cleared to restore the usual exposure sums.
	/// </summary>
	public static void ExportSeverityMatrix()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		StreamWriter streamWriter = FmeaFileTransfer.PromptSaveCsvWriter();
		if (streamWriter == null)
		{
			return;
		}
		string quote = "\"";
		// A blocking verification error closes the file, which is already created and still empty,
		// and stops.
		ValidationResult validationResult = FmeaFileTransfer.RunModelVerification();
		if (validationResult.HasBlockingErrors)
		{
			streamWriter.Close();
			MessageHelper.ShowMessage(Translator.Translate("Severity matrix calculation abandoned - fatal errors in verification"), Translator.Translate("Message"), MessageBoxButtons.OK);
			return;
		}
		FmeaFileTransfer.Calculating = true;
		FmeaFileTransfer.RecalculateAll();
		int maxLevel = -1;
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			if (block.Width > maxLevel)
			{
				maxLevel = block.Width;
			}
		}
		// The header has Block Name in column 0, then maxLevel+1 commas, so Block Description
		// falls in column maxLevel+1 and severity names follow. A block row puts its name in
		// column Width and its title in the description column. With maxLevel 2, a block of Width
		// 1 begins ,"Name",,"Title".
		string line = Translator.Translate("Block Name");
		for (int j = 0; j <= maxLevel; j++)
		{
			line += ",";
		}
		line += Translator.Translate("Block Description");
		for (int j = 0; j < model.FmSeverityCount(); j++)
		{
			ReportNode severity = model.GetFmSeverity(j);
			line = line + "," + severity.Name;
		}
		streamWriter.WriteLine(line);
		int[] order = new int[model.FmBlockCount()];
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			order[i] = i;
		}
		// Exchange sort that orders the rows by ascending Height.
		for (int i = 0; i < model.FmBlockCount() - 1; i++)
		{
			int firstIndex = order[i];
			ModelData first = model.GetFmBlock(firstIndex);
			for (int j = i + 1; j < model.FmBlockCount(); j++)
			{
				int secondIndex = order[j];
				ModelData second = model.GetFmBlock(secondIndex);
				if (first.Height > second.Height)
				{
					order[i] = secondIndex;
					order[j] = firstIndex;
					firstIndex = order[i];
					first = model.GetFmBlock(firstIndex);
				}
			}
		}
		int[] totals = new int[model.FmSeverityCount()];
		for (int i = 0; i < model.FmSeverityCount(); i++)
		{
			totals[i] = 0;
		}
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			int blockIndex = order[i];
			ModelData block = model.GetFmBlock(blockIndex);
			line = "";
			int level = block.Width;
			for (int j = 0; j < level; j++)
			{
				line += ",";
			}
			line = line + quote + block.Name + quote;
			for (int j = level; j < maxLevel; j++)
			{
				line += ",";
			}
			line = string.Concat(new string[]
			{
				line,
				",",
				quote,
				block.Title,
				quote
			});
			for (int j = 0; j < model.FmSeverityCount(); j++)
			{
				double sample = 0.0;
				sample = block.GetSample(j);
				if (sample == -1.0)
				{
					sample = 0.0;
				}
				int count = (int)sample;
				line = line + "," + count.ToString();
				// The totals row sums every row, including parent rows, which already hold their
				// children's counts.
				totals[j] += count;
			}
			streamWriter.WriteLine(line);
		}
		line = Translator.Translate("Totals") + ":,";
		for (int j = 0; j < maxLevel; j++)
		{
			line += ",";
		}
		for (int j = 0; j < model.FmSeverityCount(); j++)
		{
			line = line + "," + totals[j].ToString();
		}
		streamWriter.WriteLine(line);
		// Calculating must be cleared before the second RecalculateAll; otherwise the block
		// samples would keep the counts.
		FmeaFileTransfer.Calculating = false;
		FmeaFileTransfer.RecalculateAll();
		streamWriter.Close();
		MessageHelper.ShowMessage(Translator.Translate("Export successfully completed"), Translator.Translate("Message"), MessageBoxButtons.OK);
	}

	/// <summary>
	/// Writes one row per failure mode on an enabled block for each severity category it reaches,
	/// with the criticality value. RecalculateAll sets SearchExact at its end. So when SearchExact
	/// is already set, the stored samples are written without verifying or recalculating.
	/// </summary>
	public static void ExportCriticalityMatrix()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		StreamWriter streamWriter = FmeaFileTransfer.PromptSaveCsvWriter();
		if (streamWriter == null)
		{
			return;
		}
		string quote = "\"";
		if (!model.SearchExact)
		{
			ValidationResult validationResult = FmeaFileTransfer.RunModelVerification();
			if (validationResult.HasBlockingErrors)
			{
				streamWriter.Close();
				MessageHelper.ShowMessage(Translator.Translate("Criticality matrix calculation abandoned - fatal errors in verification"), Translator.Translate("Message"), MessageBoxButtons.OK);
				return;
			}
			FmeaFileTransfer.RecalculateAll();
		}
		streamWriter.WriteLine(string.Concat(new string[]
		{
			Translator.Translate("Block and Mode ID"),
			",",
			Translator.Translate("Component Block Description"),
			",",
			Translator.Translate("Failure Mode Description"),
			",",
			Translator.Translate("Severity Category"),
			",",
			Translator.Translate("Criticality")
		}));
		// End effects have no block and are left out, as are modes on blocks that are not enabled.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			if (blockIndex != -1)
			{
				ModelData block = model.GetFmBlock(blockIndex);
				if (block.IsEnabled)
				{
					for (int j = 0; j < model.FmSeverityCount(); j++)
					{
						ReportNode severity = model.GetFmSeverity(j);
						// The recalculation leaves 0 where the mode does not reach this severity. Such
						// rows are skipped, as on the matrix plot.
						if (mode.GetSample(j) > 0.0)
						{
							// The value is the mode's sample for that severity, formatted with the
							// project's number settings.
							streamWriter.WriteLine(string.Concat(new string[]
							{
								quote,
								mode.Name,
								quote,
								",",
								quote,
								block.Title,
								quote,
								",",
								quote,
								mode.Label,
								quote,
								",",
								quote,
								severity.Name,
								quote,
								",",
								ValueConverter.FormatNumberWithSettings(mode.GetSample(j), true)
							}));
						}
					}
				}
			}
		}
		streamWriter.Close();
		MessageHelper.ShowMessage(Translator.Translate("Export successfully completed"), Translator.Translate("Message"), MessageBoxButtons.OK);
	}

	/// <summary>
	/// Fills every slot of the ten shared code arrays. Calling it again rewrites the same values.
	/// InitialiseLookups calls it.
	/// </summary>
	public static void InitialiseCodeTables()
	{
		FmeaFileTransfer.RatingCodes[0] = "A";
		FmeaFileTransfer.RatingCodes[1] = "F";
		FmeaFileTransfer.RatingCodes[2] = "G";
		FmeaFileTransfer.RatingCodes[3] = "N";
		FmeaFileTransfer.RatingCodes[4] = "X";
		FmeaFileTransfer.BooleanCodes[0] = "Y";
		FmeaFileTransfer.BooleanCodes[1] = "N";
		FmeaFileTransfer.DetectionCodes[0] = "CR";
		FmeaFileTransfer.DetectionCodes[1] = "IN/FC";
		FmeaFileTransfer.DetectionCodes[2] = "LU/SV";
		FmeaFileTransfer.DetectionCodes[3] = "OP";
		FmeaFileTransfer.ActionCodes[0] = "W";
		FmeaFileTransfer.ActionCodes[1] = "D";
		FmeaFileTransfer.ActionCodes[2] = "E";
		FmeaFileTransfer.ActionCodes[3] = "F";
		FmeaFileTransfer.ActionCodes[4] = "S";
		FmeaFileTransfer.ActionCodes[5] = "Z";
		FmeaFileTransfer.ActionCodes[6] = "N";
		FmeaFileTransfer.ActionCodes[7] = "A";
		FmeaFileTransfer.ActionCodes[8] = "G";
		FmeaFileTransfer.ActionCodes[9] = "P";
		FmeaFileTransfer.ActionCodes[10] = "M";
		FmeaFileTransfer.ActionCodes[11] = "O";
		FmeaFileTransfer.ActionCodes[12] = "K";
		FmeaFileTransfer.ActionCodes[13] = "U";
		FmeaFileTransfer.ActionCodes[14] = "V";
		FmeaFileTransfer.ActionCodes[15] = "L";
		FmeaFileTransfer.ActionCodes[16] = "R";
		FmeaFileTransfer.ActionCodes[17] = "H";
		FmeaFileTransfer.ActionCodes[18] = "J";
		FmeaFileTransfer.ActionCodes[19] = "C";
		FmeaFileTransfer.ActionCodes[20] = "B";
		FmeaFileTransfer.ActionCodes[21] = "Y";
		FmeaFileTransfer.ActionCodes[22] = "T";
		FmeaFileTransfer.ClassificationCodes[0] = "Q";
		FmeaFileTransfer.ClassificationCodes[1] = "C";
		FmeaFileTransfer.ClassificationCodes[2] = "J";
		FmeaFileTransfer.ClassificationCodes[3] = "P";
		FmeaFileTransfer.ClassificationCodes[4] = "K";
		FmeaFileTransfer.ClassificationCodes[5] = "R";
		FmeaFileTransfer.ClassificationCodes[6] = "E";
		FmeaFileTransfer.ClassificationCodes[7] = "H";
		FmeaFileTransfer.ClassificationCodes[8] = "A";
		FmeaFileTransfer.ClassificationCodes[9] = "M";
		FmeaFileTransfer.ClassificationCodes[10] = "B";
		FmeaFileTransfer.ClassificationCodes[11] = "N";
		FmeaFileTransfer.ClassificationCodes[12] = "F";
		FmeaFileTransfer.ClassificationCodes[13] = "G";
		FmeaFileTransfer.ClassificationCodes[14] = "L";
		FmeaFileTransfer.SeverityCodes[0] = "C";
		FmeaFileTransfer.SeverityCodes[1] = "O";
		FmeaFileTransfer.SeverityCodes[2] = "F";
		FmeaFileTransfer.SeverityCodes[3] = "H";
		FmeaFileTransfer.SeverityCodes[4] = "G";
		FmeaFileTransfer.SeverityCodes[5] = "D";
		FmeaFileTransfer.SeverityCodes[6] = "L";
		FmeaFileTransfer.OccurrenceCodes[0] = "A";
		FmeaFileTransfer.OccurrenceCodes[1] = "F";
		FmeaFileTransfer.OccurrenceCodes[2] = "N";
		FmeaFileTransfer.OccurrenceCodes[3] = "M";
		FmeaFileTransfer.OccurrenceCodes[4] = "X";
		FmeaFileTransfer.OccurrenceCodes[5] = "O";
		FmeaFileTransfer.ControlCodes[0] = "C";
		FmeaFileTransfer.ControlCodes[1] = "D";
		FmeaFileTransfer.ControlCodes[2] = "A";
		FmeaFileTransfer.ControlCodes[3] = "B";
		FmeaFileTransfer.ControlCodes[4] = "E";
		FmeaFileTransfer.ControlCodes[5] = "G";
		FmeaFileTransfer.ControlCodes[6] = "F";
		FmeaFileTransfer.IdentifierCharacters[0] = "A";
		FmeaFileTransfer.IdentifierCharacters[1] = "B";
		FmeaFileTransfer.IdentifierCharacters[2] = "C";
		FmeaFileTransfer.IdentifierCharacters[3] = "D";
		FmeaFileTransfer.IdentifierCharacters[4] = "E";
		FmeaFileTransfer.IdentifierCharacters[5] = "F";
		FmeaFileTransfer.IdentifierCharacters[6] = "G";
		FmeaFileTransfer.IdentifierCharacters[7] = "H";
		FmeaFileTransfer.IdentifierCharacters[8] = "I";
		FmeaFileTransfer.IdentifierCharacters[9] = "J";
		FmeaFileTransfer.IdentifierCharacters[10] = "K";
		FmeaFileTransfer.IdentifierCharacters[11] = "L";
		FmeaFileTransfer.IdentifierCharacters[12] = "M";
		FmeaFileTransfer.IdentifierCharacters[13] = "N";
		FmeaFileTransfer.IdentifierCharacters[14] = "O";
		FmeaFileTransfer.IdentifierCharacters[15] = "P";
		FmeaFileTransfer.IdentifierCharacters[16] = "Q";
		FmeaFileTransfer.IdentifierCharacters[17] = "R";
		FmeaFileTransfer.IdentifierCharacters[18] = "S";
		FmeaFileTransfer.IdentifierCharacters[19] = "T";
		FmeaFileTransfer.IdentifierCharacters[20] = "U";
		FmeaFileTransfer.IdentifierCharacters[21] = "V";
		FmeaFileTransfer.IdentifierCharacters[22] = "W";
		FmeaFileTransfer.IdentifierCharacters[23] = "X";
		FmeaFileTransfer.IdentifierCharacters[24] = "Y";
		FmeaFileTransfer.IdentifierCharacters[25] = "Z";
		FmeaFileTransfer.IdentifierCharacters[26] = "0";
		FmeaFileTransfer.IdentifierCharacters[27] = "1";
		FmeaFileTransfer.IdentifierCharacters[28] = "2";
		FmeaFileTransfer.IdentifierCharacters[29] = "3";
		FmeaFileTransfer.IdentifierCharacters[30] = "4";
		FmeaFileTransfer.IdentifierCharacters[31] = "5";
		FmeaFileTransfer.IdentifierCharacters[32] = "6";
		FmeaFileTransfer.IdentifierCharacters[33] = "7";
		FmeaFileTransfer.IdentifierCharacters[34] = "8";
		FmeaFileTransfer.IdentifierCharacters[35] = "9";
		FmeaFileTransfer.DigitCodes[0] = "1";
		FmeaFileTransfer.DigitCodes[1] = "2";
		FmeaFileTransfer.DigitCodes[2] = "3";
	}

	/// <summary>
	/// Returns field fieldIndex, counting from 0, of a '|'-separated string. For "a|b|c", field 1
	/// finds the first bar, keeps "b|c" and cuts at the next bar, giving "b". Field 2 gives "c".
	/// Field 3 finds no third bar and gives "". A leading bar makes field 0 empty.
	/// </summary>
	public static string GetDelimitedField(string source, int fieldIndex)
	{
		string text = source;
		int length = source.Length;
		if (fieldIndex != 0)
		{
			int count = 0;
			int i;
			for (i = 0; i < length - 1; i++)
			{
				if (source.Substring(i, 1) == "|")
				{
					count++;
					if (count == fieldIndex)
					{
						break;
					}
				}
			}
			// The bar search stops one character short of the end, so a trailing bar also yields
			// "" for the field after it: "a|" gives "" for field 1.
			if (i == length - 1)
			{
				return "";
			}
			text = source.Substring(i + 1);
		}
		for (int j = 0; j < text.Length; j++)
		{
			if (text.Substring(j, 1) == "|")
			{
				if (j > 0)
				{
					text = text.Substring(0, j);
				}
				else
				{
					text = "";
				}
				break;
			}
		}
		return text;
	}

	/// <summary>
	/// The pass order matters. Quantities and structure flags are settled before rates, and rates
	/// before the ranking, exposure and rating passes that scale them. SearchExact is set at the
	/// end, which ExportCriticalityMatrix reads as "results are current".
	/// </summary>
	public static void RecalculateAll()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		model.ClearCaches();
		TreeViewBuilder.AssignDepths(model);
		FmeaFileTransfer.SortContributorLists(model, -1);
		FmeaFileTransfer.BuildDescendantList(model, null);
		// ResetStructureFlags sets IsEnabled, which marks component blocks; the rate passes test
		// it throughout.
		FmeaFileTransfer.ResetStructureFlags(model);
		// NormaliseQuantities must run before ComputeCumulativeQuantities, which multiplies the
		// Scale values it may reset.
		FmeaFileTransfer.NormaliseQuantities(model);
		FmeaFileTransfer.ComputeCumulativeQuantities();
		// PropagateEffectRates fills the Alternatives lists walked by ComputeAllRates,
		// RankEndEffects, ClassifyEffectTypes and ComputeSeverityIndices, and the severity Items
		// read by ComputeExposureTotals.
		FmeaFileTransfer.PropagateEffectRates();
		FmeaFileTransfer.PropagateContributors();
		// ComputeAllRates sets each mode's Offset, which RankEndEffects and ComputeExposureTotals
		// then multiply.
		FmeaFileTransfer.ComputeAllRates();
		FmeaFileTransfer.RankEndEffects();
		FmeaFileTransfer.ComputeExposureTotals();
		FmeaFileTransfer.ClassifyEffectTypes();
		FmeaFileTransfer.ComputeSeverityIndices();
		model.SearchExact = true;
	}

	/// <summary>
	/// Acts only when DisplayCentered is set. Each locked block gets quantity 1 and takes its
	/// Multiplier from an unlocked parent, or 1.0 when it has no parent. A locked block under a
	/// locked parent keeps its Multiplier.
	/// </summary>
	public static void NormaliseQuantities(FaultTreeModel model)
	{
		if (!model.DisplayCentered)
		{
			return;
		}
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			if (block.IsLocked)
			{
				block.Scale = 1;
				if (block.Index != -1)
				{
					ModelData parent = model.GetFmBlock(block.Index);
					if (!parent.IsLocked)
					{
						block.Multiplier = parent.Multiplier;
					}
				}
				else
				{
					block.Multiplier = 1.0;
				}
			}
		}
	}

	/// <summary>
	/// Derives flags from parent links. A block is enabled, meaning it is treated as a component,
	/// only when no block names it as parent. Group is 0 on a block with at least one unlocked
	/// child and 1 otherwise.
	/// </summary>
	public static void ResetStructureFlags(FaultTreeModel model)
	{
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.IsEnabled = true;
			block.Group = 1;
		}
		// Any child, locked or not, disables its parent; only unlocked children clear the parent's
		// Group.
		for (int j = 0; j < model.FmBlockCount(); j++)
		{
			ModelData block = model.GetFmBlock(j);
			if (block.Index != -1)
			{
				ModelData parent = model.GetFmBlock(block.Index);
				parent.IsEnabled = false;
				if (!block.IsLocked)
				{
					parent.Group = 0;
				}
			}
		}
		// With DisplayCentered, a locked top-level block is disabled. So is a locked block whose
		// parent has an unlocked child (Group 0). A locked block whose siblings are all locked
		// stays enabled.
		if (model.DisplayCentered)
		{
			for (int k = 0; k < model.FmBlockCount(); k++)
			{
				ModelData block = model.GetFmBlock(k);
				if (block.IsLocked && block.Index == -1)
				{
					block.IsEnabled = false;
				}
				else if (block.IsLocked && block.Index != -1)
				{
					ModelData parent = model.GetFmBlock(block.Index);
					if (parent.Group == 0)
					{
						block.IsEnabled = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets each block's Mode to the product of the Scale values from the top of its chain down to
	/// itself. Levels are visited from the lowest Width upward, so a parent is done before its
	/// children. A top block with Scale 2 holding a child with Scale 3 gives Mode 2 and 6; a
	/// grandchild with Scale 4 gets 24.
	/// </summary>
	public static void ComputeCumulativeQuantities()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int minLevel = -1;
		int maxLevel = -1;
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			if (i == 0 || block.Width < minLevel)
			{
				minLevel = block.Width;
			}
			if (i == 0 || block.Width > maxLevel)
			{
				maxLevel = block.Width;
			}
		}
		// With no blocks, both bounds stay -1 and the single pass finds no block.
		for (int level = minLevel; level <= maxLevel; level++)
		{
			for (int k = 0; k < model.FmBlockCount(); k++)
			{
				ModelData block = model.GetFmBlock(k);
				if (block.Width == level)
				{
					if (block.Index == -1)
					{
						block.Mode = block.Scale;
					}
					else
					{
						ModelData parent = model.GetFmBlock(block.Index);
						block.Mode = block.Scale * parent.Mode;
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds each mode's Causes list with weights. Each component mode first lists itself with
	/// weight 1. Levels are then walked from the deepest upward, and each mode pushes itself and
	/// its causes into its effects, scaled by its beta (Scale) times effect weight times block
	/// multiplier.
	/// </summary>
	public static void PropagateEffectRates()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int minLevel = -1;
		int maxLevel = -1;
		// Level bounds over all modes. With no modes, both stay -1 and the passes below do no
		// work.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (i == 0 || mode.Level < minLevel)
			{
				minLevel = mode.Level;
			}
			if (i == 0 || mode.Level > maxLevel)
			{
				maxLevel = mode.Level;
			}
		}
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			if (mode.ItemIndex != -1)
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				if (block.IsEnabled)
				{
					mode.AddAlternativeItem(j, 1.0);
				}
			}
		}
		// Levels run from the highest number, the component end, down to the lowest. So every
		// cause of a mode has pushed into its Alternatives before the mode pushes on.
		for (int level = maxLevel; level >= minLevel; level--)
		{
			for (int l = 0; l < model.FmModeCount(); l++)
			{
				FmMode mode = model.GetFmMode(l);
				if (mode.Level == level && mode.ItemIndex != -1)
				{
					ModelData block = model.GetFmBlock(mode.ItemIndex);
					double multiplier = block.Multiplier;
					for (int m = 0; m < mode.Items.Count; m++)
					{
						FmMode effect = model.GetFmMode(mode.Items[m].Index);
						int n;
						for (n = 0; n < effect.Alternatives.Count; n++)
						{
							// The effect's entry for this mode is added, or increased, by Scale
							// times effect weight times the mode's block Multiplier. Scale 0.5,
							// weight 1 and Multiplier 2 add 1.0.
							if (effect.Alternatives[n].Index == l)
							{
								break;
							}
						}
						if (n == effect.Alternatives.Count)
						{
							effect.AddAlternativeItem(l, mode.Scale * mode.Items[m].Value * multiplier);
						}
						else
						{
							effect.Alternatives[n].Value = effect.Alternatives[n].Value + mode.Scale * mode.Items[m].Value * multiplier;
						}
						// Then every entry already accumulated in this mode's Alternatives is
						// carried into the effect, multiplied by the same factor, so weights
						// compound along a chain.
						for (int c = 0; c < mode.Alternatives.Count; c++)
						{
							int r;
							for (r = 0; r < effect.Alternatives.Count; r++)
							{
								if (effect.Alternatives[r].Index == mode.Alternatives[c].Index)
								{
									break;
								}
							}
							if (r == effect.Alternatives.Count)
							{
								effect.AddAlternativeItem(mode.Alternatives[c].Index, mode.Alternatives[c].Value * mode.Scale * mode.Items[m].Value * multiplier);
							}
							else if (effect.Alternatives[r].Index != l)
							{
								// An entry for this mode itself was already handled above.
								// Skipping it here keeps a component mode's self entry from adding
								// its weight a second time.
								effect.Alternatives[r].Value = effect.Alternatives[r].Value + mode.Alternatives[c].Value * mode.Scale * mode.Items[m].Value * multiplier;
							}
						}
					}
				}
			}
		}
		// Each end effect with a severity category registers itself with its Scale in that
		// category's Items, and each of its contributors with the accumulated weight times that
		// Scale. A contributor reached through two end effects of the same category is summed.
		for (int s = 0; s < model.FmModeCount(); s++)
		{
			FmMode mode = model.GetFmMode(s);
			if (FmeaFileTransfer.IsEndEffect(model, mode) && mode.GroupIndex != -1)
			{
				bool found = false;
				ReportNode severity = model.GetFmSeverity(mode.GroupIndex);
				for (int w = 0; w < severity.Items.Count; w++)
				{
					if (severity.Items[w].Index == s)
					{
						severity.Items[w].Value = severity.Items[w].Value + mode.Scale;
						found = true;
					}
				}
				if (!found)
				{
					severity.AddItemWithValue(s, mode.Scale);
				}
				for (int x = 0; x < mode.Alternatives.Count; x++)
				{
					int y;
					for (y = 0; y < severity.Items.Count; y++)
					{
						if (severity.Items[y].Index == mode.Alternatives[x].Index)
						{
							break;
						}
					}
					if (y == severity.Items.Count)
					{
						severity.AddItemWithValue(mode.Alternatives[x].Index, mode.Alternatives[x].Value * mode.Scale);
					}
					else
					{
						severity.Items[y].Value = severity.Items[y].Value + mode.Alternatives[x].Value * mode.Scale;
					}
				}
			}
		}
		// Each block's Indices collects its own modes and all their contributors, without
		// duplicates.
		for (int z = 0; z < model.FmModeCount(); z++)
		{
			FmMode mode = model.GetFmMode(z);
			if (mode.ItemIndex != -1)
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				int k;
				for (k = 0; k < block.Indices.Count; k++)
				{
					if (block.Indices[k] == z)
					{
						break;
					}
				}
				if (k == block.Indices.Count)
				{
					block.AddIndex(z);
				}
				for (int c = 0; c < mode.Alternatives.Count; c++)
				{
					for (k = 0; k < block.Indices.Count; k++)
					{
						if (block.Indices[k] == mode.Alternatives[c].Index)
						{
							break;
						}
					}
					if (k == block.Indices.Count)
					{
						block.AddIndex(mode.Alternatives[c].Index);
					}
				}
			}
			// model.Counters collects, once each, every mode that contributes to some end effect.
			if (FmeaFileTransfer.IsEndEffect(model, mode))
			{
				for (int c = 0; c < mode.Alternatives.Count; c++)
				{
					int k;
					for (k = 0; k < model.Counters.Count; k++)
					{
						if (model.Counters[k] == mode.Alternatives[c].Index)
						{
							break;
						}
					}
					if (k == model.Counters.Count)
					{
						model.Counters.Add(mode.Alternatives[c].Index);
					}
				}
			}
		}
	}

	/// <summary>
	/// Gives each mode, in Flags, the end effects it leads to, and each block, in Markers, the
	/// union of its modes' flags. End effects flag themselves. Then, from the lowest level number
	/// upward, each mode adds its direct effects and their flags. Flags naming modes that have a
	/// block are removed at the end. For C → B → E with E an end effect: E {E}, B {E}, C {B, E},
	/// which becomes {E}.
	/// </summary>
	public static void PropagateContributors()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int minLevel = -1;
		int maxLevel = -1;
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (i == 0 || mode.Level < minLevel)
			{
				minLevel = mode.Level;
			}
			if (i == 0 || mode.Level > maxLevel)
			{
				maxLevel = mode.Level;
			}
		}
		// Under DisplayCentered, an end effect may have a block; its self flag is then removed by
		// the final filter.
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			if (FmeaFileTransfer.IsEndEffect(model, mode))
			{
				mode.AddFlag(j);
			}
		}
		// Lower level numbers are the effect end, so an effect's Flags are complete before its
		// causes copy them.
		for (int level = minLevel; level <= maxLevel; level++)
		{
			for (int l = 0; l < model.FmModeCount(); l++)
			{
				FmMode mode = model.GetFmMode(l);
				if (mode.Level == level && mode.ItemIndex != -1)
				{
					for (int m = 0; m < mode.Items.Count; m++)
					{
						int n;
						for (n = 0; n < mode.Flags.Count; n++)
						{
							if (mode.Flags[n] == mode.Items[m].Index)
							{
								break;
							}
						}
						if (n == mode.Flags.Count)
						{
							mode.AddFlag(mode.Items[m].Index);
						}
						FmMode effect = model.GetFmMode(mode.Items[m].Index);
						for (int e = 0; e < effect.Flags.Count; e++)
						{
							for (n = 0; n < mode.Flags.Count; n++)
							{
								if (mode.Flags[n] == effect.Flags[e])
								{
									break;
								}
							}
							if (n == mode.Flags.Count)
							{
								mode.AddFlag(effect.Flags[e]);
							}
						}
					}
				}
			}
		}
		// Only flags naming modes with ItemIndex -1 survive. Intermediate effects added along the
		// way are dropped, walking backwards so that RemoveAt does not skip entries.
		for (int p = 0; p < model.FmModeCount(); p++)
		{
			FmMode mode = model.GetFmMode(p);
			for (int r = mode.Flags.Count - 1; r >= 0; r--)
			{
				FmMode endEffect = model.GetFmMode(mode.Flags[r]);
				if (endEffect.ItemIndex != -1)
				{
					mode.Flags.RemoveAt(r);
				}
			}
		}
		// Block Markers gather the surviving flags of the block's modes, without duplicates.
		for (int t = 0; t < model.FmModeCount(); t++)
		{
			FmMode mode = model.GetFmMode(t);
			if (mode.ItemIndex != -1)
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				for (int w = 0; w < mode.Flags.Count; w++)
				{
					int x;
					for (x = 0; x < block.Markers.Count; x++)
					{
						if (block.Markers[x] == mode.Flags[w])
						{
							break;
						}
					}
					if (x == block.Markers.Count)
					{
						block.AddMarker(mode.Flags[w]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Recomputes all rates upward from the component failure modes. Component modes split their
	/// Offset into safe, dangerous, detected and undetected parts, and into the fault classes set
	/// by ComputeModeFractions. Other modes sum their component contributors, scaled by quantity.
	/// Block and project totals are then accumulated and percentages derived. The model's Display
	/// fields and the blocks' numbered Coefficient fields hold the totals.
	/// </summary>
	public static void ComputeAllRates()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// ClearRootCauseFlags runs first, so that IsVisible and IsRootCause reflect the current
		// root-cause blocks before baselines are cleared and summed.
		FmeaFileTransfer.ClearRootCauseFlags(model);
		// Every project total, and below every block coefficient, is zeroed so that the sums start
		// from nothing.
		model.DisplayScaleX = 0.0;
		model.DisplayScaleY = 0.0;
		model.DisplayOffsetX = 0.0;
		model.DisplayOffsetY = 0.0;
		model.DisplayHeight = 0.0;
		model.DisplayMarginY = 0.0;
		model.DisplayWidth = 0.0;
		model.DisplayMarginX = 0.0;
		model.DisplayPaddingX = 0.0;
		model.DisplayDepth = 0.0;
		model.DisplayTilt = 0.0;
		model.DisplayPaddingY = 0.0;
		model.DisplayRotationZ = 0.0;
		model.DisplayTranslateY = 0.0;
		model.DisplayTranslateX = 0.0;
		model.DisplayPan = 0.0;
		model.DisplayRotationY = 0.0;
		model.DisplayZoom = 0.0;
		model.DisplayRotationX = 0.0;
		model.DisplayTranslateZ = 0.0;
		model.DisplayAnchorX = 0.0;
		model.DisplayAnchorY = 0.0;
		model.DisplayAnchorZ = 0.0;
		model.DisplayFontSize = 0.0;
		model.DisplayLineWidth = 0.0;
		model.DisplayLineHeight = 0.0;
		model.DisplayCornerRadius = 0.0;
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.MinValue = 0.0;
			block.Tolerance = 0.0;
			// Baseline is cleared for blocks that are neither enabled nor visible. It is also
			// cleared for enabled or visible blocks unless SearchCached is set; in that case
			// Baseline is an input from which component mode rates are derived below.
			if (!block.IsEnabled && !block.IsVisible)
			{
				block.Baseline = 0.0;
			}
			if (block.IsEnabled || block.IsVisible)
			{
				if (!model.SearchCached)
				{
					block.Baseline = 0.0;
				}
			}
			block.Coefficient10 = 0.0;
			block.Coefficient8 = 0.0;
			block.Coefficient9 = 0.0;
			block.Coefficient7 = 0.0;
			block.Coefficient5 = 0.0;
			block.Coefficient11 = 0.0;
			block.Coefficient12 = 0.0;
			block.Coefficient6 = 0.0;
			block.Coefficient19 = 0.0;
			block.Coefficient17 = 0.0;
			block.Coefficient18 = 0.0;
			block.Coefficient13 = 0.0;
			block.Coefficient16 = 0.0;
			block.Coefficient14 = 0.0;
			block.Coefficient15 = 0.0;
			block.Coefficient20 = 0.0;
			block.Coefficient21 = 0.0;
			block.Coefficient22 = 0.0;
			block.Coefficient23 = 0.0;
			block.Coefficient24 = 0.0;
			block.Coefficient25 = 0.0;
			block.Coefficient26 = 0.0;
			block.Coefficient27 = 0.0;
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			bool isComponentMode = false;
			if (mode.ItemIndex != -1)
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				isComponentMode = block.IsEnabled;
			}
			// A component mode keeps its entered Offset unless SearchCached is set. All other
			// modes start from 0 and are rebuilt from their contributors.
			if (!isComponentMode || model.SearchCached)
			{
				mode.Offset = 0.0;
			}
			mode.ChannelRate = 0.0;
			mode.DangerousRate = 0.0;
			mode.DangerousDetectedRate = 0.0;
			mode.DangerousUndetectedRate = 0.0;
			mode.SafeRate = 0.0;
			mode.SafeDetectedRate = 0.0;
			mode.SafeOrDetectedRate = 0.0;
			mode.SafeFailureFraction = 0.0;
			mode.SafeUndetectedRate = 0.0;
			mode.DetectedMultiPointRate = 0.0;
			mode.LatentRate = 0.0;
			mode.PerceivedRate = 0.0;
			mode.NonSafetyRate = 0.0;
			mode.ResidualRate = 0.0;
			mode.SafeFaultRate = 0.0;
			mode.SinglePointRate = 0.0;
			mode.SinglePointMetric = 0.0;
			mode.LatentMetric = 0.0;
			mode.MultiPointRate = 0.0;
			mode.NonSafeFaultRate = 0.0;
			mode.SinglePointCandidateRate = 0.0;
			mode.SafetyRelatedRate = 0.0;
		}
		// With DisplayCentered, SearchCached and SearchStemming all clear, a component block's
		// Baseline becomes the sum of its modes' Offsets. A root-cause block (IsRequired with a
		// parent) also adds them to its parent.
		if (!model.DisplayCentered && !model.SearchCached && !model.SearchStemming)
		{
			for (int i = 0; i < model.FmModeCount(); i++)
			{
				FmMode mode = model.GetFmMode(i);
				if (mode.ItemIndex != -1)
				{
					ModelData block = model.GetFmBlock(mode.ItemIndex);
					if (block.IsEnabled)
					{
						block.Baseline = block.Baseline + mode.Offset;
						if (block.IsRequired && block.Index != -1)
						{
							ModelData parent = model.GetFmBlock(block.Index);
							parent.Baseline = parent.Baseline + mode.Offset;
						}
					}
				}
			}
		}
		int minLevel = -1;
		int maxLevel = -1;
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (i == 0 || mode.Level < minLevel)
			{
				minLevel = mode.Level;
			}
			if (i == 0 || mode.Level > maxLevel)
			{
				maxLevel = mode.Level;
			}
			int blockIndex = mode.ItemIndex;
			if (blockIndex != -1)
			{
				ModelData block = model.GetFmBlock(blockIndex);
				if (block.IsEnabled)
				{
					// With SearchCached, the mode's Offset comes from the block rate and the
					// mode's Maximum percentage: Baseline 20 and Maximum 25 give 5.
					if (model.SearchCached)
					{
						mode.Offset = block.Baseline * 0.01 * mode.Maximum;
					}
					if (mode.Channel > FmMode.ChannelKind.No)
					{
						mode.ChannelRate = mode.Offset;
					}
					// Worked split for Offset 10, DangerousPercent 30, SafeCoverage 50,
					// DangerousCoverage 90 and a channel: DangerousRate 3, SafeRate 7, safe
					// detected 3.5, safe undetected 3.5, dangerous detected 2.7, dangerous
					// undetected 0.3, SafeOrDetectedRate 9.7, SafeFailureFraction 0.97. With no
					// channel, nothing counts as detected.
					mode.SafeRate = mode.Offset * (1.0 - 0.01 * mode.DangerousPercent);
					if (mode.SafeRate < 0.0)
					{
						mode.SafeRate = 0.0;
					}
					mode.DangerousRate = mode.Offset * 0.01 * mode.DangerousPercent;
					if (mode.Channel > FmMode.ChannelKind.No)
					{
						mode.SafeDetectedRate = mode.SafeRate * 0.01 * mode.SafeCoverage;
						mode.SafeUndetectedRate = mode.SafeRate * (1.0 - 0.01 * mode.SafeCoverage);
						if (mode.SafeUndetectedRate < 0.0)
						{
							mode.SafeUndetectedRate = 0.0;
						}
					}
					else
					{
						mode.SafeDetectedRate = 0.0;
						mode.SafeUndetectedRate = mode.SafeRate;
					}
					if (mode.Channel > FmMode.ChannelKind.No)
					{
						mode.DangerousDetectedRate = mode.DangerousRate * 0.01 * mode.DangerousCoverage;
						mode.DangerousUndetectedRate = mode.DangerousRate * (1.0 - 0.01 * mode.DangerousCoverage);
						if (mode.DangerousUndetectedRate < 0.0)
						{
							mode.DangerousUndetectedRate = 0.0;
						}
					}
					else
					{
						mode.DangerousDetectedRate = 0.0;
						mode.DangerousUndetectedRate = mode.DangerousRate;
					}
					mode.SafeOrDetectedRate = mode.SafeRate + mode.DangerousDetectedRate;
					if (mode.Offset > 0.0)
					{
						mode.SafeFailureFraction = mode.SafeOrDetectedRate / mode.Offset;
					}
					mode.RecalculateMargins();
				}
			}
		}
		// Component modes recalculate their margins again. Other modes have their head and foot
		// values zeroed here, because the next passes rebuild them as sums.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			bool isComponentMode = false;
			if (mode.ItemIndex != -1)
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				isComponentMode = block.IsEnabled;
			}
			if (isComponentMode)
			{
				mode.RecalculateMargins();
			}
			else
			{
				mode.HeadPercentA = 0.0;
				mode.HeadPercentB = 0.0;
				mode.HeadRemainder = 0.0;
				mode.FootPercentA = 0.0;
				mode.FootPercentB = 0.0;
				mode.FootRemainder = 0.0;
			}
		}
		// ComputeModeFractions sets the fault-class rates of each component mode from its Offset
		// and percentages.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			if (blockIndex != -1)
			{
				ModelData block = model.GetFmBlock(blockIndex);
				if (block.IsEnabled)
				{
					FmeaFileTransfer.ComputeModeFractions(mode);
				}
			}
		}
		// End effects and modes on non-component blocks sum each component cause, scaled by ratio
		// = cause block Mode / own block Mode, with own quantity 1 for a mode with no block. With
		// SearchFuzzy, the Alternatives weight is applied too. Example: a cause on a block of
		// cumulative quantity 4, under an effect block of quantity 2, gives ratio 2, so a cause
		// Offset of 1.5 adds 3.0.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex == -1 || !block.IsEnabled)
			{
				double ownQuantity;
				if (blockIndex == -1)
				{
					ownQuantity = 1.0;
				}
				else
				{
					ownQuantity = (double)block.Mode;
				}
				for (int j = 0; j < mode.Alternatives.Count; j++)
				{
					int causeIndex = mode.Alternatives[j].Index;
					FmMode cause = model.GetFmMode(causeIndex);
					if (cause.ItemIndex != -1)
					{
						ModelData causeBlock = model.GetFmBlock(cause.ItemIndex);
						if (causeBlock.IsEnabled)
						{
							double causeQuantity = (double)causeBlock.Mode;
							double ratio;
							if (ownQuantity != 0.0)
							{
								ratio = causeQuantity / ownQuantity;
							}
							else
							{
								ratio = 0.0;
							}
							double weight;
							if (!model.SearchFuzzy)
							{
								weight = 1.0;
							}
							else
							{
								weight = mode.Alternatives[j].Value;
							}
							mode.Offset = mode.Offset + ratio * weight * cause.Offset;
							mode.ChannelRate = mode.ChannelRate + ratio * weight * cause.ChannelRate;
							mode.SafeDetectedRate = mode.SafeDetectedRate + ratio * weight * cause.SafeDetectedRate;
							mode.SafeUndetectedRate = mode.SafeUndetectedRate + ratio * weight * cause.SafeUndetectedRate;
							mode.DangerousDetectedRate = mode.DangerousDetectedRate + ratio * weight * cause.DangerousDetectedRate;
							mode.DangerousUndetectedRate = mode.DangerousUndetectedRate + ratio * weight * cause.DangerousUndetectedRate;
							mode.DetectedMultiPointRate = mode.DetectedMultiPointRate + ratio * weight * cause.DetectedMultiPointRate;
							mode.LatentRate = mode.LatentRate + ratio * weight * cause.LatentRate;
							mode.PerceivedRate = mode.PerceivedRate + ratio * weight * cause.PerceivedRate;
							mode.NonSafetyRate = mode.NonSafetyRate + ratio * weight * cause.NonSafetyRate;
							mode.ResidualRate = mode.ResidualRate + ratio * weight * cause.ResidualRate;
							mode.SafeFaultRate = mode.SafeFaultRate + ratio * weight * cause.SafeFaultRate;
							mode.SinglePointRate = mode.SinglePointRate + ratio * weight * cause.SinglePointRate;
							mode.MultiPointRate = mode.MultiPointRate + ratio * weight * cause.MultiPointRate;
							mode.NonSafeFaultRate = mode.NonSafeFaultRate + ratio * weight * cause.NonSafeFaultRate;
							mode.SinglePointCandidateRate = mode.SinglePointCandidateRate + ratio * weight * cause.SinglePointCandidateRate;
							mode.SafetyRelatedRate = mode.SafetyRelatedRate + ratio * weight * cause.SafetyRelatedRate;
							// Head and foot values are summed weighted by the cause's
							// dangerous-detected or safe-detected rate; the next pass divides by
							// those totals.
							mode.HeadPercentA = mode.HeadPercentA + ratio * weight * cause.DangerousDetectedRate * cause.HeadPercentA;
							mode.HeadPercentB = mode.HeadPercentB + ratio * weight * cause.DangerousDetectedRate * cause.HeadPercentB;
							mode.HeadRemainder = mode.HeadRemainder + ratio * weight * cause.DangerousDetectedRate * cause.HeadRemainder;
							mode.FootPercentA = mode.FootPercentA + ratio * weight * cause.SafeDetectedRate * cause.FootPercentA;
							mode.FootPercentB = mode.FootPercentB + ratio * weight * cause.SafeDetectedRate * cause.FootPercentB;
							mode.FootRemainder = mode.FootRemainder + ratio * weight * cause.SafeDetectedRate * cause.FootRemainder;
						}
					}
				}
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex == -1 || !block.IsEnabled)
			{
				mode.SafeRate = mode.SafeDetectedRate + mode.SafeUndetectedRate;
				mode.DangerousRate = mode.DangerousDetectedRate + mode.DangerousUndetectedRate;
				mode.SafeOrDetectedRate = mode.SafeRate + mode.DangerousDetectedRate;
				if (mode.Offset > 0.0)
				{
					mode.SafeFailureFraction = mode.SafeOrDetectedRate / mode.Offset;
				}
				// The division turns the weighted sums into averages. Causes with dangerous
				// detected rates 1 and 3 and HeadPercentA 40 and 80 give (40 + 240) / 4 = 70. With
				// no detected rate, the sum stays 0.
				if (mode.DangerousDetectedRate > 0.0)
				{
					mode.HeadPercentA /= mode.DangerousDetectedRate;
				}
				if (mode.DangerousDetectedRate > 0.0)
				{
					mode.HeadPercentB /= mode.DangerousDetectedRate;
				}
				if (mode.DangerousDetectedRate > 0.0)
				{
					mode.HeadRemainder /= mode.DangerousDetectedRate;
				}
				if (mode.SafeDetectedRate > 0.0)
				{
					mode.FootPercentA /= mode.SafeDetectedRate;
				}
				if (mode.SafeDetectedRate > 0.0)
				{
					mode.FootPercentB /= mode.SafeDetectedRate;
				}
				if (mode.SafeDetectedRate > 0.0)
				{
					mode.FootRemainder /= mode.SafeDetectedRate;
				}
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex == -1 || !block.IsEnabled)
			{
				// Percentages are derived back from the summed rates and rounded to four digits:
				// DangerousRate 3 out of Offset 12 gives DangerousPercent 25.
				if (mode.Offset == 0.0)
				{
					mode.DangerousPercent = 0.0;
				}
				else
				{
					mode.DangerousPercent = 100.0 * mode.DangerousRate / mode.Offset;
				}
				if (mode.SafeRate == 0.0)
				{
					mode.SafeCoverage = 0.0;
				}
				else
				{
					mode.SafeCoverage = 100.0 * mode.SafeDetectedRate / mode.SafeRate;
				}
				if (mode.DangerousRate == 0.0)
				{
					mode.DangerousCoverage = 0.0;
				}
				else
				{
					mode.DangerousCoverage = 100.0 * mode.DangerousDetectedRate / mode.DangerousRate;
				}
				mode.DangerousPercent = ValueConverter.RoundToDigits(mode.DangerousPercent, ValueConverter.DigitPrecision.Digits4);
				mode.SafeCoverage = ValueConverter.RoundToDigits(mode.SafeCoverage, ValueConverter.DigitPrecision.Digits4);
				mode.DangerousCoverage = ValueConverter.RoundToDigits(mode.DangerousCoverage, ValueConverter.DigitPrecision.Digits4);
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex == -1 || !block.IsEnabled)
			{
				// FinaliseModeFractions derives the fault-class percentages of these summed modes
				// in the same way.
				FmeaFileTransfer.FinaliseModeFractions(mode);
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			// Component blocks sum their modes' four coverage rates into Coefficient5, 6, 8 and 9:
			// safe detected, safe undetected, dangerous detected and dangerous undetected.
			if (blockIndex != -1 && block.IsEnabled)
			{
				block.Coefficient5 = block.Coefficient5 + mode.SafeDetectedRate;
				block.Coefficient6 = block.Coefficient6 + mode.SafeUndetectedRate;
				block.Coefficient8 = block.Coefficient8 + mode.DangerousDetectedRate;
				block.Coefficient9 = block.Coefficient9 + mode.DangerousUndetectedRate;
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex != -1 && block.IsEnabled)
			{
				// The fault-class rates are summed into Coefficient19, 17, 18, 13, 16, 14 and 15,
				// in the order of the mode fields on these lines.
				block.Coefficient19 = block.Coefficient19 + mode.DetectedMultiPointRate;
				block.Coefficient17 = block.Coefficient17 + mode.LatentRate;
				block.Coefficient18 = block.Coefficient18 + mode.PerceivedRate;
				block.Coefficient13 = block.Coefficient13 + mode.NonSafetyRate;
				block.Coefficient16 = block.Coefficient16 + mode.ResidualRate;
				block.Coefficient14 = block.Coefficient14 + mode.SafeFaultRate;
				block.Coefficient15 = block.Coefficient15 + mode.SinglePointRate;
			}
		}
		// Totals roll up the block tree from the deepest Width to the top. Each block adds its
		// Baseline and coefficients times its Scale to its parent; top-level blocks add to the
		// project totals. A child with Baseline 2 and Scale 3 adds 6 to its parent.
		if (!model.SearchStemming && !model.DisplayCentered)
		{
			int maxBlockLevel = 0;
			for (int i = 0; i < model.FmBlockCount(); i++)
			{
				ModelData block = model.GetFmBlock(i);
				if (!block.IsEnabled && !block.IsVisible)
				{
					block.Baseline = 0.0;
				}
				if (block.Width > maxBlockLevel)
				{
					maxBlockLevel = block.Width;
				}
			}
			for (int level = maxBlockLevel; level >= 0; level--)
			{
				for (int l = 0; l < model.FmBlockCount(); l++)
				{
					ModelData block = model.GetFmBlock(l);
					if (block.Width == level)
					{
						int parentIndex = block.Index;
						if (parentIndex != -1)
						{
							ModelData parent = model.GetFmBlock(parentIndex);
							// A parent with IsVisible set does not take its children's Baseline,
							// only their coefficients.
							if (!parent.IsVisible)
							{
								parent.Baseline = parent.Baseline + block.Baseline * (double)block.Scale;
							}
							parent.Coefficient5 = parent.Coefficient5 + block.Coefficient5 * (double)block.Scale;
							parent.Coefficient6 = parent.Coefficient6 + block.Coefficient6 * (double)block.Scale;
							parent.Coefficient8 = parent.Coefficient8 + block.Coefficient8 * (double)block.Scale;
							parent.Coefficient9 = parent.Coefficient9 + block.Coefficient9 * (double)block.Scale;
							parent.Coefficient19 = parent.Coefficient19 + block.Coefficient19 * (double)block.Scale;
							parent.Coefficient17 = parent.Coefficient17 + block.Coefficient17 * (double)block.Scale;
							parent.Coefficient18 = parent.Coefficient18 + block.Coefficient18 * (double)block.Scale;
							parent.Coefficient13 = parent.Coefficient13 + block.Coefficient13 * (double)block.Scale;
							parent.Coefficient16 = parent.Coefficient16 + block.Coefficient16 * (double)block.Scale;
							parent.Coefficient14 = parent.Coefficient14 + block.Coefficient14 * (double)block.Scale;
							parent.Coefficient15 = parent.Coefficient15 + block.Coefficient15 * (double)block.Scale;
						}
						else
						{
							model.DisplayScaleX = model.DisplayScaleX + block.Baseline * (double)block.Scale;
							model.DisplayPaddingX = model.DisplayPaddingX + block.Coefficient5 * (double)block.Scale;
							model.DisplayPaddingY = model.DisplayPaddingY + block.Coefficient6 * (double)block.Scale;
							model.DisplayMarginY = model.DisplayMarginY + block.Coefficient8 * (double)block.Scale;
							model.DisplayWidth = model.DisplayWidth + block.Coefficient9 * (double)block.Scale;
							model.DisplayRotationZ = model.DisplayRotationZ + block.Coefficient19 * (double)block.Scale;
							model.DisplayTranslateY = model.DisplayTranslateY + block.Coefficient17 * (double)block.Scale;
							model.DisplayTranslateX = model.DisplayTranslateX + block.Coefficient18 * (double)block.Scale;
							model.DisplayPan = model.DisplayPan + block.Coefficient13 * (double)block.Scale;
							model.DisplayRotationY = model.DisplayRotationY + block.Coefficient16 * (double)block.Scale;
							model.DisplayZoom = model.DisplayZoom + block.Coefficient14 * (double)block.Scale;
							model.DisplayRotationX = model.DisplayRotationX + block.Coefficient15 * (double)block.Scale;
						}
					}
				}
			}
			// The project channel total, DisplayOffsetX, is summed from the end effects rather
			// than rolled up from blocks.
			for (int i = 0; i < model.FmModeCount(); i++)
			{
				FmMode mode = model.GetFmMode(i);
				if (FmeaFileTransfer.IsEndEffect(model, mode))
				{
					model.DisplayOffsetX = model.DisplayOffsetX + mode.ChannelRate;
				}
			}
		}
		else
		{
			// Otherwise the project totals come from end effects, and blocks take their modes'
			// sums directly. A mode is summed here when it has no block, its block is not a
			// component, or SearchCached is clear.
			for (int i = 0; i < model.FmModeCount(); i++)
			{
				FmMode mode = model.GetFmMode(i);
				int blockIndex = mode.ItemIndex;
				ModelData block = null;
				if (blockIndex != -1)
				{
					block = model.GetFmBlock(blockIndex);
				}
				if (blockIndex == -1 || !block.IsEnabled || !model.SearchCached)
				{
					if (FmeaFileTransfer.IsEndEffect(model, mode))
					{
						model.DisplayScaleX = model.DisplayScaleX + mode.Offset;
						model.DisplayOffsetX = model.DisplayOffsetX + mode.ChannelRate;
						model.DisplayPaddingX = model.DisplayPaddingX + mode.SafeDetectedRate;
						model.DisplayPaddingY = model.DisplayPaddingY + mode.SafeUndetectedRate;
						model.DisplayMarginY = model.DisplayMarginY + mode.DangerousDetectedRate;
						model.DisplayWidth = model.DisplayWidth + mode.DangerousUndetectedRate;
						model.DisplayRotationZ = model.DisplayRotationZ + mode.DetectedMultiPointRate;
						model.DisplayTranslateY = model.DisplayTranslateY + mode.LatentRate;
						model.DisplayTranslateX = model.DisplayTranslateX + mode.PerceivedRate;
						model.DisplayPan = model.DisplayPan + mode.NonSafetyRate;
						model.DisplayRotationY = model.DisplayRotationY + mode.ResidualRate;
						model.DisplayZoom = model.DisplayZoom + mode.SafeFaultRate;
						model.DisplayRotationX = model.DisplayRotationX + mode.SinglePointRate;
					}
					if (blockIndex != -1)
					{
						if (!block.IsVisible || !model.SearchCached)
						{
							block.Baseline = block.Baseline + mode.Offset;
						}
						block.Coefficient5 = block.Coefficient5 + mode.SafeDetectedRate;
						block.Coefficient6 = block.Coefficient6 + mode.SafeUndetectedRate;
						block.Coefficient8 = block.Coefficient8 + mode.DangerousDetectedRate;
						block.Coefficient9 = block.Coefficient9 + mode.DangerousUndetectedRate;
						block.Coefficient19 = block.Coefficient19 + mode.DetectedMultiPointRate;
						block.Coefficient17 = block.Coefficient17 + mode.LatentRate;
						block.Coefficient18 = block.Coefficient18 + mode.PerceivedRate;
						block.Coefficient13 = block.Coefficient13 + mode.NonSafetyRate;
						block.Coefficient16 = block.Coefficient16 + mode.ResidualRate;
						block.Coefficient14 = block.Coefficient14 + mode.SafeFaultRate;
						block.Coefficient15 = block.Coefficient15 + mode.SinglePointRate;
					}
				}
			}
			// With DisplayCentered, locked blocks pass their totals to an unlocked parent, one
			// level only and without Scale.
			if (model.DisplayCentered)
			{
				for (int i = 0; i < model.FmBlockCount(); i++)
				{
					ModelData block = model.GetFmBlock(i);
					if (block.IsLocked && block.Index != -1)
					{
						ModelData parent = model.GetFmBlock(block.Index);
						if (!parent.IsLocked)
						{
							parent.Baseline = parent.Baseline + block.Baseline;
							parent.Coefficient5 = parent.Coefficient5 + block.Coefficient5;
							parent.Coefficient6 = parent.Coefficient6 + block.Coefficient6;
							parent.Coefficient8 = parent.Coefficient8 + block.Coefficient8;
							parent.Coefficient9 = parent.Coefficient9 + block.Coefficient9;
							parent.Coefficient19 = parent.Coefficient19 + block.Coefficient19;
							parent.Coefficient17 = parent.Coefficient17 + block.Coefficient17;
							parent.Coefficient18 = parent.Coefficient18 + block.Coefficient18;
							parent.Coefficient13 = parent.Coefficient13 + block.Coefficient13;
							parent.Coefficient16 = parent.Coefficient16 + block.Coefficient16;
							parent.Coefficient14 = parent.Coefficient14 + block.Coefficient14;
							parent.Coefficient15 = parent.Coefficient15 + block.Coefficient15;
						}
					}
				}
			}
		}
		// Block totals: Coefficient7 is the safe total (5 + 6), Coefficient10 the dangerous total
		// (8 + 9), and Coefficient11 the safe plus dangerous-detected total (7 + 8). Coefficient12
		// is Coefficient11 divided by Baseline, the block form of SafeFailureFraction; it stays 0
		// when Baseline is 0.
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.Coefficient7 = block.Coefficient5 + block.Coefficient6;
			block.Coefficient10 = block.Coefficient8 + block.Coefficient9;
			block.Coefficient11 = block.Coefficient7 + block.Coefficient8;
			if (block.Baseline > 0.0)
			{
				block.Coefficient12 = block.Coefficient11 / block.Baseline;
			}
		}
		// The project totals repeat the same sums. DisplayMarginX is safe, DisplayHeight
		// dangerous, DisplayDepth safe plus dangerous detected, and DisplayTilt is that last value
		// divided by the total rate DisplayScaleX.
		model.DisplayMarginX = model.DisplayPaddingX + model.DisplayPaddingY;
		model.DisplayHeight = model.DisplayMarginY + model.DisplayWidth;
		model.DisplayDepth = model.DisplayMarginX + model.DisplayMarginY;
		if (model.DisplayScaleX > 0.0)
		{
			model.DisplayTilt = model.DisplayDepth / model.DisplayScaleX;
		}
		// Coefficient20 and 21 are the block forms of ComputeModeFractions' SinglePointMetric and
		// LatentMetric, built from the summed fault-class rates. DisplayTranslateZ and
		// DisplayAnchorX are the project forms.
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			double allRates = block.Coefficient15 + block.Coefficient16 + block.Coefficient19 + block.Coefficient17 + block.Coefficient18 + block.Coefficient14;
			if (allRates > 0.0)
			{
				block.Coefficient20 = 100.0 * (block.Coefficient19 + block.Coefficient17 + block.Coefficient18 + block.Coefficient14) / allRates;
			}
			double multiPointRates = block.Coefficient19 + block.Coefficient17 + block.Coefficient18 + block.Coefficient14;
			if (multiPointRates > 0.0)
			{
				block.Coefficient21 = 100.0 * (block.Coefficient19 + block.Coefficient18 + block.Coefficient14) / multiPointRates;
			}
		}
		double modelAllRates = model.DisplayRotationX + model.DisplayRotationY + model.DisplayRotationZ + model.DisplayTranslateY + model.DisplayTranslateX + model.DisplayZoom;
		if (modelAllRates > 0.0)
		{
			model.DisplayTranslateZ = 100.0 * (model.DisplayRotationZ + model.DisplayTranslateY + model.DisplayTranslateX + model.DisplayZoom) / modelAllRates;
		}
		double modelMultiPointRates = model.DisplayRotationZ + model.DisplayTranslateY + model.DisplayTranslateX + model.DisplayZoom;
		if (modelMultiPointRates > 0.0)
		{
			model.DisplayAnchorX = 100.0 * (model.DisplayRotationZ + model.DisplayTranslateX + model.DisplayZoom) / modelMultiPointRates;
		}
		double[] dangerousTotals = new double[model.FmBlockCount()];
		double[] safeTotals = new double[model.FmBlockCount()];
		double modelDangerousTotal = 0.0;
		double modelSafeTotal = 0.0;
		// Head and foot values are averaged again, weighted by detected rates: per block over all
		// its modes, and for the project over modes with no block. Where there is no detected
		// rate, the weighted sum stays as it is, which is 0.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (mode.ItemIndex != -1)
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				block.Coefficient22 = block.Coefficient22 + mode.HeadPercentA * mode.DangerousDetectedRate;
				block.Coefficient23 = block.Coefficient23 + mode.HeadPercentB * mode.DangerousDetectedRate;
				block.Coefficient24 = block.Coefficient24 + mode.HeadRemainder * mode.DangerousDetectedRate;
				block.Coefficient25 = block.Coefficient25 + mode.FootPercentA * mode.SafeDetectedRate;
				block.Coefficient26 = block.Coefficient26 + mode.FootPercentB * mode.SafeDetectedRate;
				block.Coefficient27 = block.Coefficient27 + mode.FootRemainder * mode.SafeDetectedRate;
				dangerousTotals[mode.ItemIndex] += mode.DangerousDetectedRate;
				safeTotals[mode.ItemIndex] += mode.SafeDetectedRate;
			}
			else
			{
				model.DisplayAnchorY = model.DisplayAnchorY + mode.HeadPercentA * mode.DangerousDetectedRate;
				model.DisplayAnchorZ = model.DisplayAnchorZ + mode.HeadPercentB * mode.DangerousDetectedRate;
				model.DisplayFontSize = model.DisplayFontSize + mode.HeadRemainder * mode.DangerousDetectedRate;
				model.DisplayLineWidth = model.DisplayLineWidth + mode.FootPercentA * mode.SafeDetectedRate;
				model.DisplayLineHeight = model.DisplayLineHeight + mode.FootPercentB * mode.SafeDetectedRate;
				model.DisplayCornerRadius = model.DisplayCornerRadius + mode.FootRemainder * mode.SafeDetectedRate;
				modelDangerousTotal += mode.DangerousDetectedRate;
				modelSafeTotal += mode.SafeDetectedRate;
			}
		}
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			if (dangerousTotals[i] > 0.0)
			{
				block.Coefficient22 = ValueConverter.RoundToDigits(block.Coefficient22 / dangerousTotals[i], ValueConverter.DigitPrecision.Digits4);
			}
			if (dangerousTotals[i] > 0.0)
			{
				block.Coefficient23 = ValueConverter.RoundToDigits(block.Coefficient23 / dangerousTotals[i], ValueConverter.DigitPrecision.Digits4);
			}
			if (dangerousTotals[i] > 0.0)
			{
				block.Coefficient24 = ValueConverter.RoundToDigits(block.Coefficient24 / dangerousTotals[i], ValueConverter.DigitPrecision.Digits4);
			}
			if (safeTotals[i] > 0.0)
			{
				block.Coefficient25 = ValueConverter.RoundToDigits(block.Coefficient25 / safeTotals[i], ValueConverter.DigitPrecision.Digits4);
			}
			if (safeTotals[i] > 0.0)
			{
				block.Coefficient26 = ValueConverter.RoundToDigits(block.Coefficient26 / safeTotals[i], ValueConverter.DigitPrecision.Digits4);
			}
			if (safeTotals[i] > 0.0)
			{
				block.Coefficient27 = ValueConverter.RoundToDigits(block.Coefficient27 / safeTotals[i], ValueConverter.DigitPrecision.Digits4);
			}
		}
		if (modelDangerousTotal > 0.0)
		{
			model.DisplayAnchorY = ValueConverter.RoundToDigits(model.DisplayAnchorY / modelDangerousTotal, ValueConverter.DigitPrecision.Digits4);
		}
		if (modelDangerousTotal > 0.0)
		{
			model.DisplayAnchorZ = ValueConverter.RoundToDigits(model.DisplayAnchorZ / modelDangerousTotal, ValueConverter.DigitPrecision.Digits4);
		}
		if (modelDangerousTotal > 0.0)
		{
			model.DisplayFontSize = ValueConverter.RoundToDigits(model.DisplayFontSize / modelDangerousTotal, ValueConverter.DigitPrecision.Digits4);
		}
		if (modelSafeTotal > 0.0)
		{
			model.DisplayLineWidth = ValueConverter.RoundToDigits(model.DisplayLineWidth / modelSafeTotal, ValueConverter.DigitPrecision.Digits4);
		}
		if (modelSafeTotal > 0.0)
		{
			model.DisplayLineHeight = ValueConverter.RoundToDigits(model.DisplayLineHeight / modelSafeTotal, ValueConverter.DigitPrecision.Digits4);
		}
		if (modelSafeTotal > 0.0)
		{
			model.DisplayCornerRadius = ValueConverter.RoundToDigits(model.DisplayCornerRadius / modelSafeTotal, ValueConverter.DigitPrecision.Digits4);
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			bool isComponentMode = false;
			if (mode.ItemIndex != -1 && model.GetFmBlock(mode.ItemIndex).IsEnabled)
			{
				isComponentMode = true;
			}
			if (!isComponentMode)
			{
				mode.HeadPercentA = ValueConverter.RoundToDigits(mode.HeadPercentA, ValueConverter.DigitPrecision.Digits4);
				mode.HeadPercentB = ValueConverter.RoundToDigits(mode.HeadPercentB, ValueConverter.DigitPrecision.Digits4);
				mode.HeadRemainder = ValueConverter.RoundToDigits(mode.HeadRemainder, ValueConverter.DigitPrecision.Digits4);
				mode.FootPercentA = ValueConverter.RoundToDigits(mode.FootPercentA, ValueConverter.DigitPrecision.Digits4);
				mode.FootPercentB = ValueConverter.RoundToDigits(mode.FootPercentB, ValueConverter.DigitPrecision.Digits4);
				mode.FootRemainder = ValueConverter.RoundToDigits(mode.FootRemainder, ValueConverter.DigitPrecision.Digits4);
			}
		}
		// Maximum becomes each mode's share in percent. End effects take their share of the
		// project total DisplayScaleX; other modes take their share of their block's Baseline.
		// Exact equality gives exactly 100, and an end effect at 2.5 out of 10 gives 25. With
		// SearchCached set, component modes keep their Maximum, since it was the input for their
		// Offset.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			if (blockIndex == -1)
			{
				if (model.DisplayScaleX == 0.0)
				{
					mode.Maximum = 0.0;
				}
				else if (mode.Offset == model.DisplayScaleX)
				{
					mode.Maximum = 100.0;
				}
				else
				{
					mode.Maximum = 100.0 * mode.Offset / model.DisplayScaleX;
				}
			}
			else
			{
				ModelData block = model.GetFmBlock(blockIndex);
				if (!block.IsEnabled || !model.SearchCached)
				{
					if (block.Baseline == 0.0)
					{
						mode.Maximum = 0.0;
					}
					else if (mode.Offset == block.Baseline)
					{
						mode.Maximum = 100.0;
					}
					else
					{
						mode.Maximum = 100.0 * mode.Offset / block.Baseline;
					}
				}
			}
		}
		// Tolerance is the block's share in percent of its parent's Baseline, or of the project
		// total for a top block, with its Scale counted: Baseline 2 and Scale 3 under a parent at
		// 24 gives 25.
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			int parentIndex = block.Index;
			if (parentIndex == -1)
			{
				if (model.DisplayScaleX == 0.0)
				{
					block.Tolerance = 0.0;
				}
				else
				{
					block.Tolerance = 100.0 * block.Baseline * (double)block.Scale / model.DisplayScaleX;
				}
			}
			else
			{
				ModelData parent = model.GetFmBlock(parentIndex);
				if (parent.Baseline == 0.0)
				{
					block.Tolerance = 0.0;
				}
				else
				{
					block.Tolerance = 100.0 * block.Baseline * (double)block.Scale / parent.Baseline;
				}
			}
		}
		// MinValue is SearchScoreMin scaled by the block Multiplier.
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.MinValue = model.SearchScoreMin * block.Multiplier;
		}
		// severity.Width totals the Offset of the end effects in each severity category.
		for (int i = 0; i < model.FmSeverityCount(); i++)
		{
			ReportNode severity = model.GetFmSeverity(i);
			severity.Width = 0.0;
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (FmeaFileTransfer.IsEndEffect(model, mode) && mode.GroupIndex != -1)
			{
				ReportNode severity = model.GetFmSeverity(mode.GroupIndex);
				severity.Width = severity.Width + mode.Offset;
			}
		}
		// DisplayScaleY and DisplayOffsetY hold the reciprocals of the two project totals, and
		// stay 0 when a total is 0.
		if (model.DisplayScaleX != 0.0)
		{
			model.DisplayScaleY = 1.0 / model.DisplayScaleX;
		}
		if (model.DisplayOffsetX != 0.0)
		{
			model.DisplayOffsetY = 1.0 / model.DisplayOffsetX;
		}
	}

	/// <summary>
	/// Sums, per severity category, quantity times Offset for the component causes. Each cause is
	/// counted once, in the category with the highest Scale among the end effects it reaches.
	/// Example: a cause with Offset 0.2, on a block of cumulative quantity 5, that reaches
	/// categories with Scale 4 and 2 adds 1.0 to the Left of the Scale-4 category only.
	/// </summary>
	public static void RankEndEffects()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		List<int> list = new List<int>();
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			// Marker is reset on every mode, so each recalculation counts causes afresh.
			mode.Marker = 0;
			if (FmeaFileTransfer.IsEndEffect(model, mode) && mode.GroupIndex != -1)
			{
				list.Add(i);
			}
		}
		// Exchange sort of the end effects by their category's Scale, highest first. firstScale
		// follows the value now at position i after each swap.
		for (int i = 0; i < list.Count - 1; i++)
		{
			FmMode first = model.GetFmMode(list[i]);
			ReportNode firstSeverity = model.GetFmSeverity(first.GroupIndex);
			double firstScale = firstSeverity.Scale;
			for (int j = i + 1; j < list.Count; j++)
			{
				FmMode second = model.GetFmMode(list[j]);
				ReportNode secondSeverity = model.GetFmSeverity(second.GroupIndex);
				double secondScale = secondSeverity.Scale;
				if (firstScale < secondScale)
				{
					int swap = list[i];
					list[i] = list[j];
					list[j] = swap;
					firstScale = secondScale;
				}
			}
		}
		for (int k = 0; k < model.FmSeverityCount(); k++)
		{
			ReportNode severity = model.GetFmSeverity(k);
			severity.Left = 0.0;
		}
		// Only component causes count. Marker 1 stops a cause from being added again under a lower
		// category.
		for (int l = 0; l < list.Count; l++)
		{
			FmMode endEffect = model.GetFmMode(list[l]);
			for (int m = 0; m < endEffect.Alternatives.Count; m++)
			{
				int causeIndex = endEffect.Alternatives[m].Index;
				FmMode cause = model.GetFmMode(causeIndex);
				if (cause.ItemIndex != -1)
				{
					ModelData block = model.GetFmBlock(cause.ItemIndex);
					if (block.IsEnabled && cause.Marker != 1)
					{
						int quantity = block.Mode;
						ReportNode severity = model.GetFmSeverity(endEffect.GroupIndex);
						severity.Left = severity.Left + (double)quantity * cause.Offset;
						cause.Marker = 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Computes each mode's criticality and per-severity exposure samples from the severity Items
	/// built by PropagateEffectRates. The results are then summed into blocks, the project and the
	/// severity nodes. A sample of -1 means "no contribution" while summing; all remaining -1
	/// samples are turned into 0 at the end.
	/// </summary>
	public static void ComputeExposureTotals()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		model.DisplayShadowOffset = 0.0;
		model.ClearValues();
		for (int i = 0; i < model.FmSeverityCount(); i++)
		{
			model.AddValue(0.0);
		}
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			mode.ClearSamples();
			for (int k = 0; k < model.FmSeverityCount(); k++)
			{
				mode.AddSample(-1.0);
			}
			mode.Criticality = 0.0;
		}
		for (int l = 0; l < model.FmSeverityCount(); l++)
		{
			ReportNode severity = model.GetFmSeverity(l);
			for (int m = 0; m < severity.Items.Count; m++)
			{
				int modeIndex = severity.Items[m].Index;
				FmMode mode = model.GetFmMode(modeIndex);
				// With SearchFuzzy, the weight comes from the severity entry. Otherwise it is the
				// mode's Scale, and the block Multiplier applies. Criticality uses the category's
				// Scale; the sample uses SearchScoreMin instead. Offset 2, Scale 0.5, Multiplier 1
				// and category Scale 3 add 3.0 to Criticality.
				double probability;
				if (model.SearchFuzzy)
				{
					probability = severity.Items[m].Value;
				}
				else
				{
					probability = mode.Scale;
				}
				double multiplier;
				if (!model.SearchFuzzy && mode.ItemIndex != -1)
				{
					ModelData block = model.GetFmBlock(mode.ItemIndex);
					multiplier = block.Multiplier;
				}
				else
				{
					multiplier = 1.0;
				}
				double scale = severity.Scale;
				mode.Criticality = mode.Criticality + mode.Offset * probability * scale * multiplier;
				if (mode.GetSample(l) == -1.0)
				{
					mode.SetSample(l, 0.0);
				}
				mode.SetSample(l, mode.GetSample(l) + mode.Offset * probability * model.SearchScoreMin * multiplier);
			}
		}
		for (int n = 0; n < model.FmBlockCount(); n++)
		{
			ModelData block = model.GetFmBlock(n);
			block.ClearSamples();
			for (int k = 0; k < model.FmSeverityCount(); k++)
			{
				block.AddSample(-1.0);
			}
			block.MaxValue = 0.0;
		}
		// A block adds a mode's sample only for categories that the mode reached, and MaxValue
		// sums the modes' criticality. End effects also feed the project value for each category
		// and the total in DisplayShadowOffset.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			if (blockIndex != -1)
			{
				ModelData block = model.GetFmBlock(blockIndex);
				for (int s = 0; s < model.FmSeverityCount(); s++)
				{
					if (mode.GetSample(s) != -1.0)
					{
						if (block.GetSample(s) == -1.0)
						{
							block.SetSample(s, 0.0);
						}
						double current = block.GetSample(s);
						block.SetSample(s, current + mode.GetSample(s));
					}
				}
				block.MaxValue = block.MaxValue + mode.Criticality;
			}
			if (FmeaFileTransfer.IsEndEffect(model, mode))
			{
				for (int s = 0; s < model.FmSeverityCount(); s++)
				{
					if (mode.GetSample(s) != -1.0)
					{
						double current = model.GetValue(s);
						model.SetValue(s, current + mode.GetSample(s));
					}
				}
				model.DisplayShadowOffset = model.DisplayShadowOffset + mode.Criticality;
			}
		}
		// With DisplayCentered, locked blocks pass their samples and criticality to an unlocked
		// parent.
		if (model.DisplayCentered)
		{
			for (int i = 0; i < model.FmBlockCount(); i++)
			{
				ModelData block = model.GetFmBlock(i);
				int parentIndex = block.Index;
				if (parentIndex != -1 && block.IsLocked)
				{
					ModelData parent = model.GetFmBlock(parentIndex);
					if (!parent.IsLocked)
					{
						parent.MaxValue = parent.MaxValue + block.MaxValue;
						for (int s = 0; s < model.FmSeverityCount(); s++)
						{
							if (block.GetSample(s) != -1.0)
							{
								if (parent.GetSample(s) == -1.0)
								{
									parent.SetSample(s, 0.0);
								}
								double current = parent.GetSample(s);
								parent.SetSample(s, current + block.GetSample(s));
							}
						}
					}
				}
			}
		}
		// When Calculating is set, CountContributingModes replaces the block samples with counts.
		// It runs before the mode samples' -1 entries become 0 below, because it counts samples of
		// 0 or more.
		if (FmeaFileTransfer.Calculating)
		{
			FmeaFileTransfer.CountContributingModes();
		}
		for (int i = 0; i < model.FmSeverityCount(); i++)
		{
			ReportNode severity = model.GetFmSeverity(i);
			severity.Height = 0.0;
			severity.Top = 0.0;
		}
		// severity.Height sums each end effect's sample in its own category, and severity.Top sums
		// its criticality.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (FmeaFileTransfer.IsEndEffect(model, mode) && mode.GroupIndex != -1)
			{
				ReportNode severity = model.GetFmSeverity(mode.GroupIndex);
				if (mode.GetSample(mode.GroupIndex) != -1.0)
				{
					severity.Height = severity.Height + mode.GetSample(mode.GroupIndex);
				}
				severity.Top = severity.Top + mode.Criticality;
			}
		}
		// Any block or mode sample still at -1 becomes 0 here, so later readers see only sums.
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			for (int s = 0; s < block.GetSampleCount(); s++)
			{
				if (block.GetSample(s) == -1.0)
				{
					block.SetSample(s, 0.0);
				}
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			for (int s = 0; s < mode.GetSampleCount(); s++)
			{
				if (mode.GetSample(s) == -1.0)
				{
					mode.SetSample(s, 0.0);
				}
			}
		}
	}

	/// <summary>
	/// For end effects and modes on non-component blocks, sets Channel from their component causes:
	/// No when none has a channel, including when there are no component causes; Yes when all do;
	/// Partial otherwise.
	/// </summary>
	public static void ClassifyEffectTypes()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			if (blockIndex == -1 || !model.GetFmBlock(blockIndex).IsEnabled)
			{
				int componentCount = 0;
				int channelCount = 0;
				for (int j = 0; j < mode.Alternatives.Count; j++)
				{
					int causeIndex = mode.Alternatives[j].Index;
					FmMode cause = model.GetFmMode(causeIndex);
					if (cause.ItemIndex != -1 && model.GetFmBlock(cause.ItemIndex).IsEnabled)
					{
						componentCount++;
						if (cause.Channel != FmMode.ChannelKind.No)
						{
							channelCount++;
						}
					}
				}
				// For example, three component causes of which two have a channel give Partial.
				if (channelCount == 0)
				{
					mode.Channel = FmMode.ChannelKind.No;
				}
				else if (componentCount == channelCount)
				{
					mode.Channel = FmMode.ChannelKind.Yes;
				}
				else
				{
					mode.Channel = FmMode.ChannelKind.Partial;
				}
			}
		}
	}

	/// <summary>
	/// Turns component ratings into values through the project's SearchWeights (occurrence) and
	/// SearchBoosts (detection) tables. It sums those values up to effects and maps the sums back
	/// to ratings from 1 to 10. It then passes end-effect severities down to their causes and
	/// computes the rating products and their reduction in percent.
	/// </summary>
	public static void ComputeSeverityIndices()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.Coefficient28 = 0.0;
		}
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			mode.OccurrenceValue = 0.0;
			mode.DetectionValue = 0.0;
			mode.RevisedOccurrenceValue = 0.0;
			mode.RevisedDetectionValue = 0.0;
		}
		for (int k = 0; k < model.FmModeCount(); k++)
		{
			FmMode mode = model.GetFmMode(k);
			int blockIndex = mode.ItemIndex;
			if (blockIndex != -1)
			{
				ModelData block = model.GetFmBlock(blockIndex);
				if (block.IsEnabled)
				{
					// A rating of 1 to 10 indexes the ten-entry tables at rating - 1. A detection
					// value is set only when the occurrence rating is valid; out-of-range ratings
					// leave 0.
					int occurrence = mode.Quantity - 1;
					int detection = mode.Detection - 1;
					if (occurrence >= 0 && occurrence < 10)
					{
						mode.OccurrenceValue = model.SearchWeights[occurrence];
						if (detection >= 0 && detection < 10)
						{
							mode.DetectionValue = model.SearchBoosts[detection];
						}
					}
					occurrence = mode.Step - 1;
					detection = mode.Sequence - 1;
					if (occurrence >= 0 && occurrence < 10)
					{
						mode.RevisedOccurrenceValue = model.SearchWeights[occurrence];
						if (detection >= 0 && detection < 10)
						{
							mode.RevisedDetectionValue = model.SearchBoosts[detection];
						}
					}
				}
			}
		}
		// Only end effects and modes on non-component blocks are summed and re-rated. Component
		// modes keep the ratings that were entered.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex == -1 || !block.IsEnabled)
			{
				double ownQuantity;
				if (blockIndex == -1)
				{
					ownQuantity = 1.0;
				}
				else
				{
					ownQuantity = (double)block.Mode;
				}
				for (int j = 0; j < mode.Alternatives.Count; j++)
				{
					int causeIndex = mode.Alternatives[j].Index;
					FmMode cause = model.GetFmMode(causeIndex);
					if (cause.ItemIndex != -1)
					{
						ModelData causeBlock = model.GetFmBlock(cause.ItemIndex);
						if (causeBlock.IsEnabled)
						{
							double causeQuantity = (double)causeBlock.Mode;
							double ratio;
							if (ownQuantity != 0.0)
							{
								ratio = causeQuantity / ownQuantity;
							}
							else
							{
								ratio = 0.0;
							}
							double weight;
							if (!model.SearchFuzzy)
							{
								weight = 1.0;
							}
							else
							{
								weight = mode.Alternatives[j].Value;
							}
							// Occurrence is summed like the rates, with the same quantity ratio
							// and weight. Detection is summed weighted by the cause's occurrence
							// and then divided by the total. Causes with occurrence 0.01 and 0.03
							// and detection 0.2 and 0.6 give 0.5.
							mode.OccurrenceValue = mode.OccurrenceValue + ratio * weight * cause.OccurrenceValue;
							mode.DetectionValue = mode.DetectionValue + ratio * weight * cause.OccurrenceValue * cause.DetectionValue;
							mode.RevisedOccurrenceValue = mode.RevisedOccurrenceValue + ratio * weight * cause.RevisedOccurrenceValue;
							mode.RevisedDetectionValue = mode.RevisedDetectionValue + ratio * weight * cause.RevisedOccurrenceValue * cause.RevisedDetectionValue;
						}
					}
				}
				if (mode.OccurrenceValue > 0.0)
				{
					mode.DetectionValue = mode.DetectionValue / mode.OccurrenceValue;
				}
				if (mode.RevisedOccurrenceValue > 0.0)
				{
					mode.RevisedDetectionValue = mode.RevisedDetectionValue / mode.RevisedOccurrenceValue;
				}
				// The summed occurrence is mapped back to a rating. rank is the first table index
				// whose entry exceeds the value; rank 0 gives 1, and no such index leaves 10.
				// Otherwise the value is compared with the geometric mean of the two entries
				// around it. With 0.01 at index 2 and 0.04 at index 3 the mean is 0.02, so 0.015
				// gives 3 and 0.03 gives 4.
				mode.Quantity = 10;
				int rank = 0;
				while (rank < 10 && !(mode.OccurrenceValue < model.SearchWeights[rank]))
				{
					rank++;
				}
				if (rank == 0)
				{
					mode.Quantity = 1;
				}
				else if (rank < 10)
				{
					double lower = model.SearchWeights[rank - 1];
					double upper = model.SearchWeights[rank];
					if (lower < upper)
					{
						// A zero lower entry is replaced by GetSmallDouble's value, so the ratio
						// and square root stay finite.
						if (lower == 0.0)
						{
							lower = ValueConverter.GetSmallDouble();
						}
						double midpoint = lower * Math.Sqrt(upper / lower);
						if (mode.OccurrenceValue < midpoint)
						{
							mode.Quantity = rank;
						}
						else
						{
							mode.Quantity = rank + 1;
						}
					}
					else
					{
						mode.Quantity = rank + 1;
					}
				}
				mode.Step = 10;
				rank = 0;
				while (rank < 10 && !(mode.RevisedOccurrenceValue < model.SearchWeights[rank]))
				{
					rank++;
				}
				if (rank == 0)
				{
					mode.Step = 1;
				}
				else if (rank < 10)
				{
					double lower = model.SearchWeights[rank - 1];
					double upper = model.SearchWeights[rank];
					if (lower < upper)
					{
						if (lower == 0.0)
						{
							lower = ValueConverter.GetSmallDouble();
						}
						// The revised midpoint is rounded to float before the comparison.
						float midpoint = (float)(lower * Math.Sqrt(upper / lower));
						if (mode.RevisedOccurrenceValue < (double)midpoint)
						{
							mode.Step = rank;
						}
						else
						{
							mode.Step = rank + 1;
						}
					}
					else
					{
						mode.Step = rank + 1;
					}
				}
				mode.Detection = 10;
				rank = 0;
				// The detection table falls with the index, so the walk stops at the first entry
				// below the value, mirrored from the occurrence walk. A larger value lands on a lower rating.
				while (rank < 10 && !(mode.DetectionValue > model.SearchBoosts[rank]))
				{
					rank++;
				}
				// For detection, lower is the entry at rank and upper the entry before it; a value
				// above their geometric mean takes the better rating, rank. With 0.8 at index 2
				// and 0.2 at index 3 the mean is 0.4, so 0.3 gives 4 and 0.5 gives 3.
				if (rank == 0)
				{
					mode.Detection = 1;
				}
				else if (rank < 10)
				{
					double lower = model.SearchBoosts[rank];
					double upper = model.SearchBoosts[rank - 1];
					if (lower < upper)
					{
						if (lower == 0.0)
						{
							lower = ValueConverter.GetSmallDouble();
						}
						double midpoint = lower * Math.Sqrt(upper / lower);
						if (mode.DetectionValue > midpoint)
						{
							mode.Detection = rank;
						}
						else
						{
							mode.Detection = rank + 1;
						}
					}
					else
					{
						mode.Detection = rank + 1;
					}
				}
				mode.Sequence = 10;
				rank = 0;
				while (rank < 10 && !(mode.RevisedDetectionValue > model.SearchBoosts[rank]))
				{
					rank++;
				}
				if (rank == 0)
				{
					mode.Sequence = 1;
				}
				else if (rank < 10)
				{
					double lower = model.SearchBoosts[rank];
					double upper = model.SearchBoosts[rank - 1];
					if (lower < upper)
					{
						if (lower == 0.0)
						{
							lower = ValueConverter.GetSmallDouble();
						}
						double midpoint = lower * Math.Sqrt(upper / lower);
						if (mode.RevisedDetectionValue > midpoint)
						{
							mode.Sequence = rank;
						}
						else
						{
							mode.Sequence = rank + 1;
						}
					}
					else
					{
						mode.Sequence = rank + 1;
					}
				}
			}
		}
		// Every mode on a block is reset to 1 and then raised to the highest Multiplier among the
		// end effects that list it as a contributor.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (mode.ItemIndex != -1)
			{
				mode.Multiplier = 1;
			}
		}
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode endEffect = model.GetFmMode(j);
			if (FmeaFileTransfer.IsEndEffect(model, endEffect))
			{
				for (int k = 0; k < endEffect.Alternatives.Count; k++)
				{
					FmMode cause = model.GetFmMode(endEffect.Alternatives[k].Index);
					if (cause.Multiplier < endEffect.Multiplier)
					{
						cause.Multiplier = endEffect.Multiplier;
					}
				}
			}
		}
		// Unless SearchSynonyms is set, the revised severity, Divisor, simply follows Multiplier.
		if (!model.SearchSynonyms)
		{
			for (int l = 0; l < model.FmModeCount(); l++)
			{
				FmMode mode = model.GetFmMode(l);
				mode.Divisor = mode.Multiplier;
			}
		}
		model.DisplayLayer = 0;
		model.DisplayOrder = 0;
		model.DisplayFrameRate = 0.0;
		for (int m = 0; m < model.FmModeCount(); m++)
		{
			FmMode mode = model.GetFmMode(m);
			// Batch is severity times occurrence times detection, and Copies the revised product.
			// RpnReduction is the drop in percent: 8 × 5 × 4 = 160, revised to 8 × 2 × 4 = 64,
			// gives 60. DisplayLayer and DisplayOrder sum the component products times the block's
			// cumulative quantity, and DisplayFadeTime is the project drop.
			mode.Batch = mode.Multiplier * mode.Quantity * mode.Detection;
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex != -1 && block.IsEnabled)
			{
				model.DisplayLayer = model.DisplayLayer + block.Mode * mode.Batch;
			}
			if (FmeaFileTransfer.IsEndEffect(model, mode))
			{
				model.DisplayFrameRate += mode.OccurrenceValue;
			}
		}
		for (int n = 0; n < model.FmModeCount(); n++)
		{
			FmMode mode = model.GetFmMode(n);
			mode.Copies = mode.Divisor * mode.Step * mode.Sequence;
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex != -1 && block.IsEnabled)
			{
				model.DisplayOrder = model.DisplayOrder + block.Mode * mode.Copies;
			}
			if (mode.Batch != 0.0)
			{
				mode.RpnReduction = 100.0 * (mode.Batch - mode.Copies) / mode.Batch;
			}
			else
			{
				mode.RpnReduction = 0.0;
			}
		}
		if (model.DisplayLayer != 0.0)
		{
			model.DisplayFadeTime = 100.0 * (model.DisplayLayer - model.DisplayOrder) / model.DisplayLayer;
		}
		else
		{
			model.DisplayFadeTime = 0.0;
		}
		// Coefficient28 totals the occurrence values of all modes on a block. OccurrenceShare is a
		// mode's percentage of its block's total, or, for an end effect, of DisplayFrameRate, the
		// end effects' total.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex != -1)
			{
				block.Coefficient28 = block.Coefficient28 + mode.OccurrenceValue;
			}
		}
		if (model.DisplayCentered)
		{
			for (int i = 0; i < model.FmBlockCount(); i++)
			{
				ModelData block = model.GetFmBlock(i);
				if (block.Index != -1 && block.IsLocked)
				{
					ModelData parent = model.GetFmBlock(block.Index);
					if (!parent.IsLocked)
					{
						parent.Coefficient28 = parent.Coefficient28 + block.Coefficient28;
					}
				}
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex == -1)
			{
				if (model.DisplayFrameRate == 0.0)
				{
					mode.OccurrenceShare = 0.0;
				}
				else
				{
					mode.OccurrenceShare = 100.0 * mode.OccurrenceValue / model.DisplayFrameRate;
				}
			}
			else if (block.Coefficient28 == 0.0)
			{
				mode.OccurrenceShare = 0.0;
			}
			else
			{
				mode.OccurrenceShare = 100.0 * mode.OccurrenceValue / block.Coefficient28;
			}
		}
	}

	/// <summary>
	/// Derives root-cause state from IsRequired. The parent of a root-cause block gets IsVisible,
	/// the root-cause block is refreshed with the parent's fields, and every mode on a root-cause
	/// block is marked IsRootCause.
	/// </summary>
	public static void ClearRootCauseFlags(FaultTreeModel model)
	{
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.IsVisible = false;
		}
		for (int j = 0; j < model.FmBlockCount(); j++)
		{
			ModelData block = model.GetFmBlock(j);
			if (block.IsRequired && block.Index != -1)
			{
				ModelData parent = model.GetFmBlock(block.Index);
				parent.IsVisible = true;
				// The copy runs from parent to child, so the parent's rate, multiplier and texts
				// reach its root-cause block at every rebuild.
				FmeaFileTransfer.CopyBlockFields(parent, block);
			}
		}
		// IsRootCause is set or cleared on every mode, so it never keeps a stale value.
		for (int k = 0; k < model.FmModeCount(); k++)
		{
			FmMode mode = model.GetFmMode(k);
			if (mode.ItemIndex != -1 && model.GetFmBlock(mode.ItemIndex).IsRequired)
			{
				mode.IsRootCause = true;
			}
			else
			{
				mode.IsRootCause = false;
			}
		}
	}

	/// <summary>
	/// Copies rate, multiplier, the descriptive texts, Reference and all 60 text fields from source
	/// to target. Parent link, name, Scale and flags are not copied.
	/// </summary>
	public static void CopyBlockFields(ModelData source, ModelData target)
	{
		target.Baseline = source.Baseline;
		target.Multiplier = source.Multiplier;
		target.Comment = source.Comment;
		target.Category = source.Category;
		target.Title = source.Title;
		target.Label = source.Label;
		target.Reference = source.Reference;
		target.Author = source.Author;
		for (int i = 0; i < 60; i++)
		{
			target.Labels[i] = source.Labels[i];
		}
	}

	/// <summary>
	/// Replaces block samples with counts. Each component block counts its modes that reached each
	/// severity category (a sample of 0 or more). The counts then roll up from the deepest Width to
	/// parents: two leaf blocks with 3 and 1 modes reaching a category give their parent 4.
	/// </summary>
	public static void CountContributingModes()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			for (int j = 0; j < model.FmSeverityCount(); j++)
			{
				block.SetSample(j, 0.0);
			}
		}
		for (int k = 0; k < model.FmModeCount(); k++)
		{
			FmMode mode = model.GetFmMode(k);
			int blockIndex = mode.ItemIndex;
			ModelData block = null;
			if (blockIndex != -1)
			{
				block = model.GetFmBlock(blockIndex);
			}
			if (blockIndex != -1 && block.IsEnabled)
			{
				for (int l = 0; l < model.FmSeverityCount(); l++)
				{
					if (mode.GetSample(l) >= 0.0)
					{
						double current = block.GetSample(l);
						block.SetSample(l, current + 1.0);
					}
				}
			}
		}
		// Rolling up level by level, deepest first, means a parent adds its children's totals only
		// after they have received their own children's totals.
		int maxLevel = -1;
		for (int m = 0; m < model.FmBlockCount(); m++)
		{
			ModelData block = model.GetFmBlock(m);
			if (block.Width > maxLevel)
			{
				maxLevel = block.Width;
			}
		}
		for (int level = maxLevel; level >= 0; level--)
		{
			for (int n = 0; n < model.FmBlockCount(); n++)
			{
				ModelData block = model.GetFmBlock(n);
				if (block.Width == level)
				{
					int parentIndex = block.Index;
					if (parentIndex != -1)
					{
						ModelData parent = model.GetFmBlock(parentIndex);
						for (int s = 0; s < model.FmSeverityCount(); s++)
						{
							double current = parent.GetSample(s);
							parent.SetSample(s, current + block.GetSample(s));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Checks the project before a calculation and collects messages. Problems on a root-cause
	/// block are reported against its parent. HasBlockingErrors is set when any collected message
	/// has IsBlocking set.
	/// </summary>
	public static ValidationResult RunModelVerification()
	{
		ValidationResult result = new ValidationResult();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Structure flags and contributor lists are rebuilt first, because the checks read
		// IsEnabled and Selections.
		FmeaFileTransfer.ResetStructureFlags(model);
		FmeaFileTransfer.SortContributorLists(model, -1);
		FmeaFileTransfer.BuildDescendantList(model, null);
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			// Coefficient29 sums the Maximum percentages of each component block's modes; -1 means
			// the block has no modes.
			block.Coefficient29 = -1.0;
		}
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			int blockIndex = mode.ItemIndex;
			if (blockIndex != -1)
			{
				ModelData block = model.GetFmBlock(blockIndex);
				if (block.IsEnabled)
				{
					if (block.Coefficient29 == -1.0)
					{
						block.Coefficient29 = 0.0;
					}
					block.Coefficient29 = block.Coefficient29 + mode.Maximum;
				}
			}
		}
		// A component block with no modes is reported as having no failure modes; a root-cause
		// block is reported against its parent as having no root causes.
		for (int k = 0; k < model.FmBlockCount(); k++)
		{
			ModelData block = model.GetFmBlock(k);
			if (block.IsEnabled && block.Coefficient29 == -1.0)
			{
				if (block.IsRequired && block.Index != -1)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, block.Index, -1, -1);
					result.Add(slot, false, Translator.Translate("Component block with no root causes"));
				}
				else
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, k, -1, -1);
					result.Add(slot, false, Translator.Translate("Component block with no failure modes"));
				}
			}
		}
		if (!model.SearchPhonetic)
		{
			for (int l = 0; l < model.FmBlockCount(); l++)
			{
				ModelData block = model.GetFmBlock(l);
				// With SearchCached, each component block's mode percentages must sum to 100
				// within 0.1: 60 and 39.8 give 99.8 and are reported. SearchPaged supplies the
				// flag passed with this message.
				if (model.SearchCached && block.IsEnabled && block.Coefficient29 != -1.0 && (block.Coefficient29 < 99.9 || block.Coefficient29 > 100.1))
				{
					if (block.IsRequired && block.Index != -1)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, block.Index, -1, -1);
						result.Add(slot, model.SearchPaged, Translator.Translate("Root cause apportionments summate to") + " " + ValueConverter.FormatNumber(block.Coefficient29) + "%");
					}
					else
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, l, -1, -1);
						result.Add(slot, model.SearchPaged, Translator.Translate("Apportionments summate to") + " " + ValueConverter.FormatNumber(block.Coefficient29) + "%");
					}
				}
			}
		}
		// Skipped for CommercialAircraft and whenever SearchPhonetic is set, which
		// SetDefaultLabels does for the process and design standards.
		if (!model.SearchPhonetic && model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
		{
			for (int m = 0; m < model.FmModeCount(); m++)
			{
				FmMode mode = model.GetFmMode(m);
				if (FmeaFileTransfer.IsEndEffect(model, mode) && mode.GroupIndex == -1)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, m, -1, -1);
					result.Add(slot, false, Translator.Translate("Severity category not set for end effect"));
				}
			}
		}
		if (!model.SearchPhonetic)
		{
			for (int n = 0; n < model.FmBlockCount(); n++)
			{
				ModelData block = model.GetFmBlock(n);
				// Baseline is read as it stands; this method does not recalculate rates.
				if (block.IsEnabled && block.Baseline == 0.0)
				{
					if (block.IsRequired && block.Index != -1)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, block.Index, -1, -1);
						result.Add(slot, false, Translator.Translate("Component has a zero failure rate"));
					}
					else
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, n, -1, -1);
						result.Add(slot, false, Translator.Translate("Component has a zero failure rate"));
					}
				}
			}
		}
		// The quantity check is the only one that passes the literal true to Add, and it runs
		// under every standard.
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			if (block.Scale < 1)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, i, -1, -1);
				result.Add(slot, true, Translator.Translate("Block has a quantity of zero"));
			}
		}
		// Every mode on a block needs at least one effect.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (mode.ItemIndex != -1 && mode.Items.Count == 0)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1);
				result.Add(slot, false, Translator.Translate("No effects defined"));
			}
		}
		// These contributor checks read Selections. For CommercialAircraft, modes on blocks of
		// Width 3 need no contributors.
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			if (blockIndex == -1 && mode.Selections.Count == 0)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1);
				result.Add(slot, false, Translator.Translate("No contributors for end effect"));
			}
			else if (blockIndex != -1 && !model.GetFmBlock(blockIndex).IsEnabled && mode.Selections.Count == 0)
			{
				if (model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft || model.GetFmBlock(blockIndex).Width != 3)
				{
					if (model.GetFmBlock(blockIndex).IsVisible)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1);
						result.Add(slot, false, Translator.Translate("No root causes for component failure mode"));
					}
					else
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1);
						result.Add(slot, false, Translator.Translate("No contributors for non-component failure mode"));
					}
				}
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int blockIndex = mode.ItemIndex;
			if (blockIndex != -1)
			{
				ModelData block = model.GetFmBlock(blockIndex);
				if (block.IsEnabled && !mode.HasValidRanges())
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("Invalid isolation parameters"));
				}
			}
		}
		// Fields whose name carries the '^' marker (IsDefault) must not be empty: project fields
		// at level 0, block fields at the block's level and mode fields at the mode's level.
		for (int field = 0; field < 60; field++)
		{
			FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.PROJECT, 0, field);
			if (descriptor.IsDefault && model.SearchTerms[field].Length == 0)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PROJECT, model, -1, -1, -1);
				result.Add(slot, false, Translator.Translate("No data entered in system text field") + " " + model.PackageNames[field]);
			}
		}
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			int level = FmeaFileTransfer.GetBlockLevel(model, block);
			for (int field = 0; field < 60; field++)
			{
				FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMBLOCK, level, field);
				if (descriptor.IsDefault && block.Labels[field].Length == 0)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("No data entered in text field") + " " + model.PackagePaths[field]);
				}
			}
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			int level = FmeaFileTransfer.GetModeLevel(model, mode);
			for (int field = 0; field < 60; field++)
			{
				FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, FaultTreeModel.ObjectType.FMMODE, level, field);
				if (descriptor.IsDefault && mode.Notes[field].Length == 0)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("No data entered in text field") + " " + model.TagNames[field]);
				}
			}
		}
		for (int i = 0; i < result.messages.Count; i++)
		{
			ValidationMessage message = (ValidationMessage)result.messages[i];
			if (message.IsBlocking)
			{
				result.HasBlockingErrors = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Extrapolates the RpnValue history in ItemRecords. It takes the trailing run in which values
	/// never rise, fits ln(value) against record index by least squares, and returns
	/// DisplayFrameCount future values, counting on from the last record. The list is empty when
	/// the horizon is negative, fewer than two points remain, a value is 0 or less, or the slope is
	/// positive.
	/// </summary>
	public static List<int> ProjectFutureIndices()
	{
		List<int> list = new List<int>();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int horizon = model.DisplayFrameCount;
		int count = model.ItemRecords.Count;
		if (horizon < 0)
		{
			return list;
		}
		if (count < 2)
		{
			return list;
		}
		// Example: 100, 50, 25 form one falling run. The slope is ln 0.5, about -0.693, and a
		// horizon of 2 gives 12 and 6, each truncated toward zero.
		int start = count - 1;
		for (int i = count - 2; i >= 0; i--)
		{
			if (model.ItemRecords[i].RpnValue < model.ItemRecords[i + 1].RpnValue)
			{
				break;
			}
			start = i;
		}
		int points = count - start;
		if (points < 2)
		{
			return list;
		}
		// x and y are sized for all records, but only indices from start onward are filled and
		// summed.
		double[] x = new double[count];
		double[] y = new double[count];
		for (int i = start; i < count; i++)
		{
			x[i] = (double)i;
			if (model.ItemRecords[i].RpnValue <= 0)
			{
				return list;
			}
			y[i] = Math.Log((double)model.ItemRecords[i].RpnValue);
		}
		double sumX = 0.0;
		double sumY = 0.0;
		double sumXX = 0.0;
		double sumYY = 0.0;
		double sumXY = 0.0;
		for (int j = start; j < count; j++)
		{
			sumX += x[j];
			sumY += y[j];
			sumXX += x[j] * x[j];
			sumYY += y[j] * y[j];
			sumXY += x[j] * y[j];
		}
		// A zero denominator needs all x equal, which the two-point minimum with distinct indices
		// rules out; the test guards the division anyway.
		double denominator = (double)points * sumXX - sumX * sumX;
		if (denominator == 0.0)
		{
			return list;
		}
		double slope = ((double)points * sumXY - sumX * sumY) / denominator;
		if (slope > 0.0)
		{
			return list;
		}
		for (int k = 1; k <= horizon; k++)
		{
			list.Add((int)((double)model.ItemRecords[count - 1].RpnValue * Math.Exp(slope * (double)k)));
		}
		return list;
	}

	/// <summary>
	/// Splits a component mode's Offset into the fault classes stored on it. Offset 10, safety
	/// related, SafeFailurePercent 20, ViolationPercent 50, a safety mechanism with
	/// PreventionPercent 90, MpfDetectedPercent 50 and PerceivedPercent 0 give: SafeFaultRate 2,
	/// NonSafeFaultRate 8, SinglePointCandidateRate 4, SinglePointRate 0, ResidualRate 0.4,
	/// MultiPointRate 7.6, DetectedMultiPointRate 3.8, LatentRate 3.8, SinglePointMetric 96 and
	/// LatentMetric about 60.4.
	/// </summary>
	public static void ComputeModeFractions(FmMode mode)
	{
		if (mode.NotSafetyRelated)
		{
			mode.NonSafetyRate = mode.Offset;
		}
		else
		{
			mode.NonSafetyRate = 0.0;
		}
		if (mode.NotSafetyRelated)
		{
			mode.SafetyRelatedRate = 0.0;
		}
		else
		{
			mode.SafetyRelatedRate = mode.Offset;
		}
		mode.SafeFaultRate = mode.SafetyRelatedRate * mode.SafeFailurePercent * 0.01;
		mode.NonSafeFaultRate = mode.SafetyRelatedRate * (1.0 - mode.SafeFailurePercent * 0.01);
		mode.SinglePointCandidateRate = mode.NonSafeFaultRate * mode.ViolationPercent * 0.01;
		mode.MultiPointRate = mode.NonSafeFaultRate * (1.0 - mode.ViolationPercent * 0.01);
		// With a safety mechanism, single-point candidates become residual except for the
		// prevented share; without one, they all stay single-point.
		if (mode.HasSafetyMechanism)
		{
			mode.SinglePointRate = 0.0;
		}
		else
		{
			mode.SinglePointRate = mode.SinglePointCandidateRate;
		}
		if (mode.HasSafetyMechanism)
		{
			mode.ResidualRate = mode.SinglePointCandidateRate * (1.0 - mode.PreventionPercent * 0.01);
		}
		else
		{
			mode.ResidualRate = 0.0;
		}
		// The prevented share of the candidates moves into the multiple-point rate, whether or not
		// a safety mechanism is present.
		mode.MultiPointRate += mode.SinglePointCandidateRate * mode.PreventionPercent * 0.01;
		mode.DetectedMultiPointRate = mode.MultiPointRate * mode.MpfDetectedPercent * 0.01;
		mode.LatentRate = mode.MultiPointRate * (1.0 - mode.MpfDetectedPercent * 0.01) * (1.0 - mode.PerceivedPercent * 0.01);
		mode.PerceivedRate = mode.MultiPointRate * (1.0 - mode.MpfDetectedPercent * 0.01) * mode.PerceivedPercent * 0.01;
		double total = mode.SinglePointRate + mode.ResidualRate + mode.DetectedMultiPointRate + mode.LatentRate + mode.PerceivedRate + mode.SafeFaultRate;
		if (total > 0.0)
		{
			mode.SinglePointMetric = 100.0 * (mode.DetectedMultiPointRate + mode.LatentRate + mode.PerceivedRate + mode.SafeFaultRate) / total;
		}
		double multiPoint = mode.DetectedMultiPointRate + mode.LatentRate + mode.PerceivedRate + mode.SafeFaultRate;
		if (multiPoint > 0.0)
		{
			mode.LatentMetric = 100.0 * (mode.DetectedMultiPointRate + mode.PerceivedRate + mode.SafeFaultRate) / multiPoint;
		}
	}

	/// <summary>
	/// The inverse of ComputeModeFractions for a mode whose rates were summed from its causes. It
	/// derives the flags and percentages that would produce those rates, recomputes the two metrics
	/// and rounds the percentages to four digits. With the rates from the ComputeModeFractions
	/// example it returns SafeFailurePercent 20, ViolationPercent 50, PreventionPercent (7.6 − 8 +
	/// 4) / 4 = 90, MpfDetectedPercent 50 and PerceivedPercent 0.
	/// </summary>
	public static void FinaliseModeFractions(FmMode mode)
	{
		if (mode.NonSafetyRate == mode.Offset)
		{
			mode.NotSafetyRelated = true;
		}
		else
		{
			mode.NotSafetyRelated = false;
		}
		if (mode.SafetyRelatedRate > 0.0)
		{
			mode.SafeFailurePercent = 100.0 * mode.SafeFaultRate / mode.SafetyRelatedRate;
		}
		else
		{
			mode.SafeFailurePercent = 0.0;
		}
		if (mode.NonSafeFaultRate > 0.0)
		{
			mode.ViolationPercent = 100.0 * (mode.SinglePointCandidateRate / mode.NonSafeFaultRate);
		}
		else
		{
			mode.ViolationPercent = 0.0;
		}
		// A zero single-point rate reads as having a safety mechanism, including for a mode with
		// no rate at all.
		if (mode.SinglePointRate == 0.0)
		{
			mode.HasSafetyMechanism = true;
		}
		else
		{
			mode.HasSafetyMechanism = false;
		}
		if (mode.SinglePointCandidateRate > 0.0)
		{
			mode.PreventionPercent = 100.0 * (mode.MultiPointRate - mode.NonSafeFaultRate + mode.SinglePointCandidateRate) / mode.SinglePointCandidateRate;
		}
		else
		{
			mode.PreventionPercent = 0.0;
		}
		if (mode.MultiPointRate > 0.0)
		{
			mode.MpfDetectedPercent = 100.0 * mode.DetectedMultiPointRate / mode.MultiPointRate;
		}
		else
		{
			mode.MpfDetectedPercent = 0.0;
		}
		double undetected = mode.LatentRate + mode.PerceivedRate;
		if (undetected > 0.0)
		{
			mode.PerceivedPercent = 100.0 * mode.PerceivedRate / undetected;
		}
		else
		{
			mode.PerceivedPercent = 0.0;
		}
		double total = mode.SinglePointRate + mode.ResidualRate + mode.DetectedMultiPointRate + mode.LatentRate + mode.PerceivedRate + mode.SafeFaultRate;
		if (total > 0.0)
		{
			mode.SinglePointMetric = 100.0 * (mode.DetectedMultiPointRate + mode.LatentRate + mode.PerceivedRate + mode.SafeFaultRate) / total;
		}
		double multiPoint = mode.DetectedMultiPointRate + mode.LatentRate + mode.PerceivedRate + mode.SafeFaultRate;
		if (multiPoint > 0.0)
		{
			mode.LatentMetric = 100.0 * (mode.DetectedMultiPointRate + mode.PerceivedRate + mode.SafeFaultRate) / multiPoint;
		}
		mode.SafeFailurePercent = ValueConverter.RoundToDigits(mode.SafeFailurePercent, ValueConverter.DigitPrecision.Digits4);
		mode.ViolationPercent = ValueConverter.RoundToDigits(mode.ViolationPercent, ValueConverter.DigitPrecision.Digits4);
		mode.PreventionPercent = ValueConverter.RoundToDigits(mode.PreventionPercent, ValueConverter.DigitPrecision.Digits4);
		mode.MpfDetectedPercent = ValueConverter.RoundToDigits(mode.MpfDetectedPercent, ValueConverter.DigitPrecision.Digits4);
		mode.PerceivedPercent = ValueConverter.RoundToDigits(mode.PerceivedPercent, ValueConverter.DigitPrecision.Digits4);
	}

	public static void InitialiseLookups()
	{
		FmeaFileTransfer.InitialiseCodeTables();
	}

	/// <summary>
	/// Counts the members of FmeaStandard, which has eight.
	/// </summary>
	public static int GetStandardCount()
	{
		return Enum.GetValues(typeof(FmeaFileTransfer.FmeaStandard)).Length;
	}

	/// <summary>
	/// Returns a standard's translated display name, or "" for a value outside the enum.
	/// </summary>
	public static string GetStandardName(FmeaFileTransfer.FmeaStandard standard)
	{
		if (standard == FmeaFileTransfer.FmeaStandard.Custom)
		{
			return Translator.Translate("Custom");
		}
		if (standard == FmeaFileTransfer.FmeaStandard.MilStd1629)
		{
			return Translator.Translate("Mil-Std 1629");
		}
		if (standard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
		{
			return Translator.Translate("Commercial Aircraft");
		}
		if (standard == FmeaFileTransfer.FmeaStandard.DesignFmea)
		{
			return Translator.Translate("Design FMEA (SAE/VDA)");
		}
		if (standard == FmeaFileTransfer.FmeaStandard.Gjb1391)
		{
			return Translator.Translate("GJB 1391-92");
		}
		if (standard == FmeaFileTransfer.FmeaStandard.ProcessFmea)
		{
			return Translator.Translate("Process FMEA (SAE/VDA)");
		}
		if (standard == FmeaFileTransfer.FmeaStandard.Iec61508)
		{
			return Translator.Translate("IEC 61508");
		}
		if (standard == FmeaFileTransfer.FmeaStandard.Iso26262)
		{
			return Translator.Translate("ISO 26262");
		}
		return "";
	}

	/// <summary>
	/// Drops the owning block's name and a dot from the front of a mode name, ignoring case; end
	/// effects use RootBlockName instead. Block PUMP and mode PUMP.3 give "3". A name that does not
	/// start with the prefix, or is no longer than it, is returned whole.
	/// </summary>
	public static string GetRelativeName(FaultTreeModel model, FmMode mode)
	{
		string prefix = model.RootBlockName + ".";
		string name = mode.Name;
		if (mode.ItemIndex != -1)
		{
			prefix = model.GetFmBlock(mode.ItemIndex).Name + ".";
		}
		if (prefix.Length < mode.Name.Length && ValueConverter.CompareIgnoreCase(mode.Name.Substring(0, prefix.Length), prefix) == 0)
		{
			name = mode.Name.Substring(prefix.Length);
		}
		return name;
	}

	/// <summary>
	/// With SearchRanked clear, the level is shown as a number. With it set, levels 0 to 3 get
	/// names and any other level gives "".
	/// </summary>
	public static string GetLevelName(FaultTreeModel model, int level)
	{
		if (!model.SearchRanked)
		{
			return Translator.Translate("Level") + " " + level.ToString();
		}
		if (level == 0)
		{
			return Translator.Translate("Top");
		}
		if (level == 1)
		{
			return Translator.Translate("Intermediate");
		}
		if (level == 2)
		{
			return Translator.Translate("Root");
		}
		if (level == 3)
		{
			return Translator.Translate("Cause");
		}
		return "";
	}

	/// <summary>
	/// The level used to pick a block's text field definitions. With SearchRanked clear, a top
	/// block is 1 and others are parent Width + 2. With it set, a top block is 1, a block with
	/// IsVisible (a parent of root-cause blocks) is 3, and others are 2.
	/// </summary>
	public static int GetBlockLevel(FaultTreeModel model, ModelData block)
	{
		int result;
		if (!model.SearchRanked)
		{
			if (block.Index == -1)
			{
				result = 1;
			}
			else
			{
				ModelData parent = model.GetFmBlock(block.Index);
				result = parent.Width + 2;
			}
		}
		else if (block.Index == -1)
		{
			result = 1;
		}
		else if (block.IsVisible)
		{
			result = 3;
		}
		else
		{
			result = 2;
		}
		return result;
	}

	/// <summary>
	/// Ranked projects other than CommercialAircraft number end effects 1, root causes 4, modes on
	/// IsVisible blocks 3 and the rest 2. Otherwise end effects are 0 and other modes take their
	/// block Width + 1.
	/// </summary>
	public static int GetModeLevel(FaultTreeModel model, FmMode mode)
	{
		int result;
		if (model.SearchRanked && model.FmeaStandard != FmeaFileTransfer.FmeaStandard.CommercialAircraft)
		{
			if (mode.ItemIndex == -1)
			{
				result = 1;
			}
			else if (mode.IsRootCause)
			{
				result = 4;
			}
			else if (mode.ItemIndex != -1 && model.GetFmBlock(mode.ItemIndex).IsVisible)
			{
				result = 3;
			}
			else
			{
				result = 2;
			}
		}
		else if (mode.ItemIndex == -1)
		{
			result = 0;
		}
		else
		{
			ModelData block = model.GetFmBlock(mode.ItemIndex);
			result = block.Width + 1;
		}
		return result;
	}

	/// <summary>
	/// Collects the group names of the 60 field definitions for one object type and level, in field
	/// order, skipping empty names and case-insensitive duplicates. A name without &lt;...&gt;
	/// falls in the translated General group; "&lt;&gt;" gives an empty group, which is skipped.
	/// </summary>
	public static List<string> GetDistinctTexts(FaultTreeModel model, FaultTreeModel.ObjectType objectType, int level)
	{
		List<string> list = new List<string>();
		for (int i = 0; i < 60; i++)
		{
			FieldDescriptor descriptor = FmeaFileTransfer.GetFieldDefinition(model, objectType, level, i);
			if (descriptor.Description.Length != 0)
			{
				bool exists = false;
				for (int j = 0; j < list.Count; j++)
				{
					if (string.Compare(list[j], descriptor.Description, true, CultureInfo.CurrentCulture) == 0)
					{
						exists = true;
						break;
					}
				}
				if (!exists)
				{
					list.Add(descriptor.Description);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Parses a field's stored name into a descriptor for one level. The text is split at
	/// backslashes and the part for the level is taken, counting from 1 for blocks and from 0
	/// otherwise; text with fewer parts yields its last part. Marker characters then set flags and
	/// the group.
	/// </summary>
	public static FieldDescriptor GetFieldDefinition(FaultTreeModel model, FaultTreeModel.ObjectType objectType, int level, int fieldIndex)
	{
		FieldDescriptor descriptor = new FieldDescriptor();
		if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
		{
			descriptor.IsEnabled = false;
		}
		else
		{
			descriptor.IsEnabled = true;
		}
		descriptor.Description = Translator.Translate("General");
		string text = "";
		if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
		{
			text = model.PackagePaths[fieldIndex];
		}
		else if (objectType == FaultTreeModel.ObjectType.FMMODE)
		{
			text = model.TagNames[fieldIndex];
		}
		else
		{
			text = model.PackageNames[fieldIndex];
		}
		// Level -1, or a CommercialAircraft block field at level 0, returns the whole stored text
		// unparsed, with no markers removed.
		if (level == -1 || (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft && level == 0 && objectType == FaultTreeModel.ObjectType.FMBLOCK))
		{
			descriptor.Name = text;
			return descriptor;
		}
		int length = text.Length;
		int position = 0;
		int segment;
		if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
		{
			segment = 1;
		}
		else
		{
			segment = 0;
		}
		// Each backslash closes a part. When the closed part's number equals level, the loop stops
		// with that part's text in Name; otherwise Name restarts. For a mode, "A\B\C" gives A at
		// level 0 and B at level 1. For a block, level 2 gives B, since A is part 1.
		while (true)
		{
			if (position == length || text.Substring(position, 1) == "\\")
			{
				if (segment == level || position == length)
				{
					break;
				}
				segment++;
				descriptor.Name = "";
			}
			else
			{
				descriptor.Name += text.Substring(position, 1);
			}
			position++;
		}
		// CommercialAircraft names enable a field only when they start with '*', and the star
		// stays in Name. Under other standards every field is enabled.
		if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
		{
			if (descriptor.Name.Length > 0 && descriptor.Name.Substring(0, 1) == "*")
			{
				descriptor.IsEnabled = true;
			}
		}
		else
		{
			// Other standards read markers. '<group>' becomes Description and is removed from
			// Name; '<>' clears Description. '~' as the first or second character sets IsVisible,
			// and '^' there sets IsDefault; both are removed. "<Control Plan>Op. No." gives Name
			// "Op. No." in group "Control Plan".
			length = descriptor.Name.Length;
			int openIndex = -1;
			int closeIndex = -1;
			for (int i = 0; i < length; i++)
			{
				if (openIndex == -1 && descriptor.Name.Substring(i, 1) == "<")
				{
					openIndex = i;
				}
				if (openIndex != -1 && descriptor.Name.Substring(i, 1) == ">")
				{
					closeIndex = i;
				}
			}
			if (openIndex != -1 && closeIndex - openIndex == 1)
			{
				descriptor.Description = "";
			}
			if (openIndex != -1 && closeIndex != -1 && closeIndex - openIndex > 1)
			{
				descriptor.Description = descriptor.Name.Substring(openIndex + 1, closeIndex - openIndex - 1);
				descriptor.Name = descriptor.Name.Remove(openIndex, closeIndex - openIndex + 1);
			}
			if (descriptor.Name.Length > 0 && descriptor.Name.Substring(0, 1) == "~")
			{
				descriptor.IsVisible = true;
				descriptor.Name = descriptor.Name.Remove(0, 1);
			}
			if (descriptor.Name.Length > 1 && descriptor.Name.Substring(1, 1) == "~")
			{
				descriptor.IsVisible = true;
				descriptor.Name = descriptor.Name.Remove(1, 1);
			}
			if (descriptor.Name.Length > 0 && descriptor.Name.Substring(0, 1) == "^")
			{
				descriptor.IsDefault = true;
				descriptor.Name = descriptor.Name.Remove(0, 1);
			}
			if (descriptor.Name.Length > 1 && descriptor.Name.Substring(1, 1) == "^")
			{
				descriptor.IsDefault = true;
				descriptor.Name = descriptor.Name.Remove(1, 1);
			}
		}
		descriptor.Name = descriptor.Name.Trim();
		return descriptor;
	}

	/// <summary>
	/// Removes '*', '~', '^' and every &lt;...&gt; group from a stored name, keeping backslashes:
	/// "&lt;General&gt;^Notes" gives "Notes".
	/// </summary>
	public static string StripMarkers(string source)
	{
		string text = "";
		bool insideGroup = false;
		for (int i = 0; i < source.Length; i++)
		{
			if (!insideGroup && source.Substring(i, 1) != "*" && source.Substring(i, 1) != "~" && source.Substring(i, 1) != "^" && source.Substring(i, 1) != "<" && source.Substring(i, 1) != ">")
			{
				text += source.Substring(i, 1);
			}
			if (source.Substring(i, 1) == "<")
			{
				insideGroup = true;
			}
			if (source.Substring(i, 1) == ">")
			{
				insideGroup = false;
			}
		}
		return text;
	}

	/// <summary>
	/// Rebuilds Selections, the list of modes that name a mode as an effect, for all modes when
	/// modeIndex is -1 or for one mode otherwise. Each list is sorted by the cause's block Height,
	/// then by mode Order, with Height 0 for causes without a block. ComputeTreeOrdering sets both
	/// in tree order.
	/// </summary>
	public static void SortContributorLists(FaultTreeModel model, int modeIndex)
	{
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			if (modeIndex == -1 || modeIndex == i)
			{
				FmMode mode = model.GetFmMode(i);
				mode.Selections.Clear();
			}
		}
		// A cause that lists the same effect twice appears twice in that effect's list.
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			for (int k = 0; k < mode.Items.Count; k++)
			{
				if (modeIndex == -1 || mode.Items[k].Index == modeIndex)
				{
					FmMode effect = model.GetFmMode(mode.Items[k].Index);
					effect.Selections.Add(j);
				}
			}
		}
		// Exchange sort. The firstIndex, firstBlockOrder and firstOrder values follow the entry
		// now at position m after each swap.
		for (int l = 0; l < model.FmModeCount(); l++)
		{
			if (modeIndex == -1 || modeIndex == l)
			{
				FmMode mode = model.GetFmMode(l);
				for (int m = 0; m < mode.Selections.Count - 1; m++)
				{
					int firstIndex = mode.Selections[m];
					FmMode first = model.GetFmMode(firstIndex);
					int firstBlockIndex = first.ItemIndex;
					int firstBlockOrder = 0;
					if (firstBlockIndex != -1)
					{
						ModelData firstBlock = model.GetFmBlock(firstBlockIndex);
						firstBlockOrder = firstBlock.Height;
					}
					int firstOrder = first.Order;
					for (int n = m + 1; n < mode.Selections.Count; n++)
					{
						int secondIndex = mode.Selections[n];
						FmMode second = model.GetFmMode(secondIndex);
						int secondBlockIndex = second.ItemIndex;
						int secondBlockOrder = 0;
						if (secondBlockIndex != -1)
						{
							ModelData secondBlock = model.GetFmBlock(secondBlockIndex);
							secondBlockOrder = secondBlock.Height;
						}
						int secondOrder = second.Order;
						if (secondBlockOrder < firstBlockOrder || (secondBlockOrder == firstBlockOrder && secondOrder < firstOrder))
						{
							mode.Selections[m] = secondIndex;
							mode.Selections[n] = firstIndex;
							firstIndex = secondIndex;
							firstBlockOrder = secondBlockOrder;
							firstOrder = secondOrder;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Fills Descendants with every mode reachable through two or more effect links, then sorts
	/// them by ascending Level. A direct effect is included only if it is also reachable by a
	/// longer path. For A → B → C → D, A gets C and D. A null targetMode processes every mode.
	/// </summary>
	public static void BuildDescendantList(FaultTreeModel model, FmMode targetMode)
	{
		int count = 1;
		if (targetMode == null)
		{
			count = model.FmModeCount();
		}
		for (int i = 0; i < count; i++)
		{
			FmMode mode = targetMode;
			if (targetMode == null)
			{
				mode = model.GetFmMode(i);
			}
			mode.Descendants.Clear();
			// The list starts from the effects of each direct effect, which is why paths of one
			// link are not included.
			for (int j = 0; j < mode.Items.Count; j++)
			{
				FmMode effect = model.GetFmMode(mode.Items[j].Index);
				for (int k = 0; k < effect.Items.Count; k++)
				{
					int index = effect.Items[k].Index;
					int l;
					for (l = 0; l < mode.Descendants.Count; l++)
					{
						if (mode.Descendants[l] == index)
						{
							break;
						}
					}
					if (l == mode.Descendants.Count)
					{
						mode.Descendants.Add(index);
					}
				}
			}
			// Breadth-first growth: each round scans only the entries added by the round before
			// and stops when a round adds nothing, so cycles in the effect links still end.
			int start = 0;
			while (true)
			{
				bool added = false;
				int end = mode.Descendants.Count;
				for (int n = start; n < end; n++)
				{
					FmMode descendant = model.GetFmMode(mode.Descendants[n]);
					for (int e = 0; e < descendant.Items.Count; e++)
					{
						int index = descendant.Items[e].Index;
						int p;
						for (p = 0; p < mode.Descendants.Count; p++)
						{
							if (mode.Descendants[p] == index)
							{
								break;
							}
						}
						if (p == mode.Descendants.Count)
						{
							mode.Descendants.Add(index);
							added = true;
						}
					}
				}
				if (!added)
				{
					break;
				}
				start = end;
			}
			// Exchange sort by Level; first is refetched after each swap so it matches position q.
			for (int q = 0; q < mode.Descendants.Count - 1; q++)
			{
				FmMode first = model.GetFmMode(mode.Descendants[q]);
				for (int s = q + 1; s < mode.Descendants.Count; s++)
				{
					FmMode second = model.GetFmMode(mode.Descendants[s]);
					if (first.Level > second.Level)
					{
						int swap = mode.Descendants[q];
						mode.Descendants[q] = mode.Descendants[s];
						mode.Descendants[s] = swap;
						first = model.GetFmMode(mode.Descendants[q]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Numbers blocks in depth-first tree order into Height, and modes within their block into
	/// Order. Heights first hold subtree sizes; top blocks then get start numbers spaced by those
	/// sizes, and each child takes its parent's next free number. R with children A (holding A1)
	/// and B gives R 1, A 2, A1 3, B 4, when A precedes B in index order.
	/// </summary>
	public static void ComputeTreeOrdering()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.FmBlockCount() == 0 && model.FmModeCount() == 0)
		{
			return;
		}
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.Height = 1;
		}
		for (int j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			mode.Order = 1;
		}
		int maxLevel = 0;
		for (int k = 0; k < model.FmBlockCount(); k++)
		{
			ModelData block = model.GetFmBlock(k);
			if (block.Width > maxLevel)
			{
				maxLevel = block.Width;
			}
		}
		// Bottom-up size count: every block starts at 1 and adds its children's sizes, so R with
		// A, A1 and B reaches 4.
		for (int level = maxLevel; level >= 1; level--)
		{
			for (int m = 0; m < model.FmBlockCount(); m++)
			{
				ModelData block = model.GetFmBlock(m);
				if (block.Width == level)
				{
					int parentIndex = block.Index;
					if (parentIndex != -1)
					{
						ModelData parent = model.GetFmBlock(parentIndex);
						parent.Height = parent.Height + block.Height;
					}
				}
			}
		}
		// Top blocks (Width 0) get consecutive start numbers, each leaving room for its whole
		// subtree.
		int nextOrder = 1;
		for (int n = 0; n < model.FmBlockCount(); n++)
		{
			ModelData block = model.GetFmBlock(n);
			if (block.Width == 0)
			{
				int size = block.Height;
				block.Height = nextOrder;
				nextOrder += size;
			}
		}
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.Group = -1;
		}
		// Group serves as each parent's running counter. It starts just after the parent's own
		// number and advances by each child's subtree size, so children and their subtrees follow
		// the parent in order.
		for (int level = 1; level <= maxLevel; level++)
		{
			for (int i = 0; i < model.FmBlockCount(); i++)
			{
				ModelData block = model.GetFmBlock(i);
				if (block.Width == level)
				{
					int parentIndex = block.Index;
					if (parentIndex != -1)
					{
						ModelData parent = model.GetFmBlock(parentIndex);
						if (parent.Group == -1)
						{
							parent.Group = parent.Height + 1;
						}
						int size = block.Height;
						block.Height = parent.Group;
						parent.Group += size;
					}
				}
			}
		}
		// Order numbers end effects 1, 2, 3... and each block's modes 1, 2, 3..., in mode index
		// order. Group is reused as the per-block counter and is left at the next free number.
		int endEffectOrder = 1;
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			block.Group = 1;
		}
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (mode.ItemIndex == -1)
			{
				mode.Order = endEffectOrder;
				endEffectOrder++;
			}
			else
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				mode.Order = block.Group;
				block.Group = block.Group + 1;
			}
		}
	}

	/// <summary>
	/// Lists a block's direct children: root-cause children (IsRequired), other children, or both.
	/// </summary>
	public static List<int> GetChildIndices(FaultTreeModel model, int parentIndex, bool includeRootCauses, bool includeOthers)
	{
		List<int> list = new List<int>();
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			if (block.Index == parentIndex && ((includeRootCauses && block.IsRequired) || (includeOthers && !block.IsRequired)))
			{
				list.Add(i);
			}
		}
		return list;
	}

	/// <summary>
	/// Builds the next child reference code. It takes the parent's Reference (or "0" at the top)
	/// plus a dash, then one more than the highest number found right after that prefix in any
	/// block's Reference, ignoring case. Parent "3" with references 3-1, 3-4-2 and 3-2 gives "3-5".
	/// A result longer than DefaultWidth comes back as "".
	/// </summary>
	public static string NextFailureModeCode(FaultTreeModel model, int parentIndex)
	{
		string text = "";
		if (parentIndex == -1)
		{
			text += "0-";
		}
		else
		{
			text = model.GetFmBlock(parentIndex).Reference;
			text += "-";
		}
		int length = text.Length;
		int highest = 0;
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData block = model.GetFmBlock(i);
			string reference = block.Reference;
			// Only references longer than the prefix are read. The number is the text after the
			// prefix up to the next dash, so "3-4-2" gives 4.
			if (string.Compare(text, 0, reference, 0, length, true, CultureInfo.CurrentCulture) == 0 && reference.Length > length)
			{
				reference = reference.Remove(0, length);
				int remaining = reference.Length;
				int dashIndex = -1;
				for (int j = 0; j < remaining; j++)
				{
					if (reference[j] == '-')
					{
						dashIndex = j;
						break;
					}
				}
				if (dashIndex != -1)
				{
					reference = reference.Remove(dashIndex);
				}
				if (reference.Length != 0)
				{
					int number = ValueConverter.ParseInt(reference);
					if (number > highest)
					{
						highest = number;
					}
				}
			}
		}
		// With no matching references, highest stays 0 and the first code ends in 1.
		text += ValueConverter.FormatInteger(highest + 1);
		if (text.Length > ProjectDataManager.DefaultWidth)
		{
			text = "";
		}
		return text;
	}

	/// <summary>
	/// Adds failure modes to a block from the project's FmApPort groups. Three matching rules are
	/// tried in turn, stopping after the first under which any group matches. First, the name
	/// equals the block Title and the notes equal Author. Second, the name equals Title and the
	/// notes are empty. Third, the notes are non-empty and equal Author. Each matching group adds
	/// its items as modes with the item's label, and its Value as Maximum, skipping labels the
	/// block already has. Returns whether any group matched.
	/// </summary>
	public static bool ApplyLibraryModes(FaultTreeModel model, int blockIndex)
	{
		if (blockIndex < 0)
		{
			return false;
		}
		ModelData block = model.GetFmBlock(blockIndex);
		bool applied = false;
		for (int i = 0; i < model.FmApPortCount(); i++)
		{
			ItemGroup group = model.GetFmApPort(i);
			if (string.Compare(group.Name, block.Title, true, CultureInfo.CurrentCulture) == 0 && string.Compare(group.Notes, block.Author, true, CultureInfo.CurrentCulture) == 0)
			{
				for (int j = 0; j < group.Items.Count; j++)
				{
					GroupItem2 item = group.Items[j];
					int modeIndex;
					for (modeIndex = 0; modeIndex < model.FmModeCount(); modeIndex++)
					{
						FmMode mode = model.GetFmMode(modeIndex);
						if (mode.ItemIndex == blockIndex && string.Compare(mode.Label, item.Label, true, CultureInfo.CurrentCulture) == 0)
						{
							break;
						}
					}
					if (modeIndex == model.FmModeCount())
					{
						string name = model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, blockIndex);
						int newIndex = model.AddFmMode(name);
						FmMode newMode = model.GetFmMode(newIndex);
						newMode.ItemIndex = blockIndex;
						newMode.Label = item.Label;
						newMode.Maximum = item.Value;
					}
				}
				applied = true;
			}
		}
		if (applied)
		{
			return true;
		}
		for (int k = 0; k < model.FmApPortCount(); k++)
		{
			ItemGroup group = model.GetFmApPort(k);
			if (string.Compare(group.Name, block.Title, true, CultureInfo.CurrentCulture) == 0 && group.Notes.Length == 0)
			{
				for (int l = 0; l < group.Items.Count; l++)
				{
					GroupItem2 item = group.Items[l];
					int modeIndex;
					for (modeIndex = 0; modeIndex < model.FmModeCount(); modeIndex++)
					{
						FmMode mode = model.GetFmMode(modeIndex);
						if (mode.ItemIndex == blockIndex && string.Compare(mode.Label, item.Label, true, CultureInfo.CurrentCulture) == 0)
						{
							break;
						}
					}
					if (modeIndex == model.FmModeCount())
					{
						string name = model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, blockIndex);
						int newIndex = model.AddFmMode(name);
						FmMode newMode = model.GetFmMode(newIndex);
						newMode.ItemIndex = blockIndex;
						newMode.Label = item.Label;
						newMode.Maximum = item.Value;
					}
				}
				applied = true;
			}
		}
		if (applied)
		{
			return true;
		}
		for (int m = 0; m < model.FmApPortCount(); m++)
		{
			ItemGroup group = model.GetFmApPort(m);
			if (group.Notes.Length > 0 && string.Compare(group.Notes, block.Author, true, CultureInfo.CurrentCulture) == 0)
			{
				for (int n = 0; n < group.Items.Count; n++)
				{
					GroupItem2 item = group.Items[n];
					int modeIndex;
					for (modeIndex = 0; modeIndex < model.FmModeCount(); modeIndex++)
					{
						FmMode mode = model.GetFmMode(modeIndex);
						if (mode.ItemIndex == blockIndex && string.Compare(mode.Label, item.Label, true, CultureInfo.CurrentCulture) == 0)
						{
							break;
						}
					}
					if (modeIndex == model.FmModeCount())
					{
						string name = model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, blockIndex);
						int newIndex = model.AddFmMode(name);
						FmMode newMode = model.GetFmMode(newIndex);
						newMode.ItemIndex = blockIndex;
						newMode.Label = item.Label;
						newMode.Maximum = item.Value;
					}
				}
				applied = true;
			}
		}
		return applied;
	}

	/// <summary>
	/// Resets all 60 project, block and mode field names to numbered defaults. It then sets mode
	/// fields 12 to 54 to the Control Plan, Test Plan and Hazard Log names, and applies the names
	/// for the project's FmeaStandard. The names use the marker syntax that GetFieldDefinition
	/// reads.
	/// </summary>
	public static void SetDefaultLabels(FaultTreeModel model)
	{
		for (int i = 0; i < 60; i++)
		{
			model.PackageNames[i] = Translator.Translate("Text") + " " + ValueConverter.FormatInteger(i + 1);
		}
		for (int j = 0; j < 60; j++)
		{
			model.PackagePaths[j] = Translator.Translate("Text") + " " + ValueConverter.FormatInteger(j + 1);
		}
		for (int k = 0; k < 60; k++)
		{
			model.TagNames[k] = Translator.Translate("Text") + " " + ValueConverter.FormatInteger(k + 1);
		}
		// The <group> prefixes place these fields in the groups that GetDistinctTexts lists.
		model.TagNames[12] = "<Control Plan>Op. No.";
		model.TagNames[13] = "<Control Plan>Name";
		model.TagNames[14] = "<Control Plan>Work Element";
		model.TagNames[15] = "<Control Plan>Check Item";
		model.TagNames[16] = "<Control Plan>Set Point & Tolerance";
		model.TagNames[17] = "<Control Plan>CCF Reference";
		model.TagNames[18] = "<Control Plan>Inspection Method";
		model.TagNames[19] = "<Control Plan>Known Capability";
		model.TagNames[20] = "<Control Plan>Inspection Plan";
		model.TagNames[21] = "<Control Plan>Frequency";
		model.TagNames[22] = "<Control Plan>Responsibility";
		model.TagNames[23] = "<Control Plan>Check Sheet No.";
		model.TagNames[24] = "<Control Plan>Confirmation Level & Frequency";
		model.TagNames[25] = "<Control Plan>Work Instruction Number";
		model.TagNames[26] = "<Control Plan>Escalation Procedure";
		model.TagNames[27] = "<Test Plan>Test Request No.";
		model.TagNames[28] = "<Test Plan>Test Identifier";
		model.TagNames[29] = "<Test Plan>Test or Specification Method";
		model.TagNames[30] = "<Test Plan>Acceptance Criteria";
		model.TagNames[31] = "<Test Plan>Requirement Source";
		model.TagNames[32] = "<Test Plan>Requirement";
		model.TagNames[33] = "<Test Plan>Specification Type";
		model.TagNames[34] = "<Test Plan>Classification";
		model.TagNames[35] = "<Test Plan>Planned Test Location";
		model.TagNames[36] = "<Test Plan>Planned Test Phase";
		model.TagNames[37] = "<Test Plan>Planned Sample Size";
		model.TagNames[38] = "<Test Plan>Planned Test Duration";
		model.TagNames[39] = "<Test Plan>Planned Start";
		model.TagNames[40] = "<Test Plan>Planned End";
		model.TagNames[41] = "<Test Plan>Assigned To";
		model.TagNames[42] = "<Test Plan>Extended Team";
		model.TagNames[43] = "<Test Plan>Notes (Plan)";
		model.TagNames[44] = "<Test Plan>Test Report";
		model.TagNames[45] = "<Test Plan>Test Report Identifier";
		model.TagNames[46] = "<Test Plan>Status";
		model.TagNames[47] = "<Test Plan>Actual Start";
		model.TagNames[48] = "<Test Plan>Actual End";
		model.TagNames[49] = "<Test Plan>Actual Sample Size";
		model.TagNames[50] = "<Test Plan>Test Results";
		model.TagNames[51] = "<Test Plan>Completed By";
		model.TagNames[52] = "<Test Plan>Notes (Results)";
		model.TagNames[53] = "<Hazard Log>Hazard Description";
		model.TagNames[54] = "<Hazard Log>Mitigation";
		if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.MilStd1629)
		{
			model.TagNames[0] = "<General>Operational Mode";
			model.TagNames[1] = "<General>Detection Method";
			model.TagNames[2] = "<General>Compensating Provisions";
			model.TagNames[3] = "<General>Remarks";
			model.TagNames[4] = "<General>Basic Maintenance Actions";
			model.TagNames[5] = "<General>Damage Mode";
			model.TagNames[6] = "<General>Damage Effects";
			model.TagNames[7] = "<General>Notes";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.ProcessFmea)
		{
			model.TagNames[0] = "<General>Classification";
			model.TagNames[1] = "<General>Current Process Controls";
			model.TagNames[2] = "<General>Recommended Action(s)";
			model.TagNames[3] = "<General>Responsibility and Date";
			model.TagNames[4] = "<General>Actions Taken";
			model.TagNames[5] = "<General>Detection Method";
			model.TagNames[6] = "<General>Remarks";
			model.TagNames[7] = "<General>Notes";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.DesignFmea)
		{
			model.TagNames[0] = "<General>Classification";
			model.TagNames[1] = "<General>Current Design Controls";
			model.TagNames[2] = "<General>Recommended Action(s)";
			model.TagNames[3] = "<General>Responsibility and Date";
			model.TagNames[4] = "<General>Actions Taken";
			model.TagNames[5] = "<General>Detection Method";
			model.TagNames[6] = "<General>Remarks";
			model.TagNames[7] = "<General>Notes";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
		{
			// CommercialAircraft mode names are split by backslash per level. Slot 6 yields
			// "Method of Detection" at level 3, which ExportFmeaReport looks up. A leading '*'
			// enables a field, and ImportCaSystemFmea treats enabled fields as free text.
			model.TagNames[0] = "N/A\\\\\\Initialisation\\*Failure Mode Free Text\\N/A";
			model.TagNames[1] = "N/A\\\\\\Power Up\\*Drawing Reference\\N/A";
			model.TagNames[2] = "N/A\\\\\\Gnd Test\\*Comments";
			model.TagNames[3] = "N/A\\\\\\Controlling Engine\\*Subsection Title";
			model.TagNames[4] = "N/A\\\\\\Shut Down\\*Subsection Number";
			model.TagNames[5] = "N/A\\\\\\*Operating Mode\\N/A";
			model.TagNames[6] = "N/A\\\\\\Method of Detection\\N/A";
			model.TagNames[7] = "N/A\\\\\\*Method of Detection Free Text\\N/A";
			model.TagNames[8] = "N/A\\\\\\Accommodation\\N/A";
			model.TagNames[9] = "N/A\\\\\\Maintenance Flag\\N/A";
			model.TagNames[10] = "N/A\\\\\\Dispatch Status\\N/A";
			model.TagNames[11] = "N/A\\\\\\*Further Comments\\N/A";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.Gjb1391)
		{
			model.TagNames[0] = "<General>Local Effect";
			model.TagNames[1] = "<General>Mission Phases and Operational Modes";
			model.TagNames[2] = "<General>Detection Methods";
			model.TagNames[3] = "<General>Compensating Provisions";
			model.TagNames[4] = "<General>Basic Maintenance Actions";
			model.TagNames[5] = "<General>Damage Mode";
			model.TagNames[6] = "<General>Least Equipment List";
			model.TagNames[7] = "<General>Notes";
			model.TagNames[8] = "<General>Failure Rate Data Source";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.Iec61508)
		{
			model.TagNames[0] = "<General>Safety Mechanism";
			model.TagNames[1] = "<General>Detection Method";
			model.TagNames[2] = "<General>Compensating Provisions";
			model.TagNames[3] = "<General>Remarks";
			model.TagNames[4] = "<General>Basic Maintenance Actions";
			model.TagNames[5] = "<General>Damage Mode";
			model.TagNames[6] = "<General>Damage Effects";
			model.TagNames[7] = "<General>Notes";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.Iso26262)
		{
			model.TagNames[0] = "<General>Safety Mechanism Covering Safety Goal Violation";
			model.TagNames[1] = "<General>Safety Mechanism Covering Latent Faults";
			model.TagNames[2] = "<General>Detection Method";
			model.TagNames[3] = "<General>Compensating Provisions";
			model.TagNames[4] = "<General>Remarks";
			model.TagNames[5] = "<General>Basic Maintenance Actions";
			model.TagNames[6] = "<General>Damage Mode";
			model.TagNames[7] = "<General>Damage Effects";
			model.TagNames[8] = "<General>Notes";
		}
		if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.MilStd1629)
		{
			model.PackageNames[0] = "<General>Mission";
			model.PackageNames[1] = "<General>Mission Phase";
			model.PackageNames[2] = "<General>Reference Drawing";
			model.PackageNames[3] = "<General>Issue";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.ProcessFmea)
		{
			model.PackageNames[0] = "<General>FMEA Number";
			model.PackageNames[1] = "<General>Process Responsibility";
			model.PackageNames[2] = "<General>Prepared By";
			model.PackageNames[3] = "<General>Model Year(s)/Vehicle";
			model.PackageNames[4] = "<General>Key Date";
			model.PackageNames[5] = "<General>FMEA Date (Orig)";
			model.PackageNames[6] = "<General>Date (Rev)";
			model.PackageNames[7] = "<General>Core Team";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.DesignFmea)
		{
			model.PackageNames[0] = "<General>FMEA Number";
			model.PackageNames[1] = "<General>Design Responsibility";
			model.PackageNames[2] = "<General>Prepared By";
			model.PackageNames[3] = "<General>Model Year(s)/Vehicle";
			model.PackageNames[4] = "<General>Key Date";
			model.PackageNames[5] = "<General>FMEA Date (Orig)";
			model.PackageNames[6] = "<General>Date (Rev)";
			model.PackageNames[7] = "<General>Core Team";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.CommercialAircraft)
		{
			model.PackageNames[0] = "Company Name";
			model.PackageNames[1] = "Supplier Report Title";
			model.PackageNames[2] = "Supplier Report Number and Issue Number";
			model.PackageNames[3] = "Originator";
			model.PackageNames[4] = "Data Issue Date";
			model.PackageNames[5] = "Engine Application";
			model.PackageNames[6] = "Supplier Comments";
			model.PackageNames[7] = "Customer Comments1";
			model.PackageNames[8] = "Customer Comments2";
			model.PackageNames[9] = "Customer Comments3";
			model.PackageNames[10] = "Customer Comments4";
			model.PackageNames[11] = "Customer Comments5";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.Gjb1391)
		{
			model.PackageNames[0] = "<General>Mission";
			model.PackageNames[1] = "<General>Assessor";
			model.PackageNames[2] = "<General>Analyst";
			model.PackageNames[3] = "<General>Ratifier";
			model.PackageNames[4] = "<General>Initial Indenture Level";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.Iec61508)
		{
			model.PackageNames[0] = "<General>FMEDA Number";
			model.PackageNames[1] = "<General>Process Responsibility";
			model.PackageNames[2] = "<General>Prepared By";
			model.PackageNames[3] = "<General>Model Year(s)/Vehicle";
			model.PackageNames[4] = "<General>Key Date";
			model.PackageNames[5] = "<General>FMEA Date (Orig)";
			model.PackageNames[6] = "<General>Date (Rev)";
			model.PackageNames[7] = "<General>Core Team";
		}
		else if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.Iso26262)
		{
			model.PackageNames[0] = "<General>FMEDA Number";
			model.PackageNames[1] = "<General>Process Responsibility";
			model.PackageNames[2] = "<General>Prepared By";
			model.PackageNames[3] = "<General>Model Year(s)/Vehicle";
			model.PackageNames[4] = "<General>Key Date";
			model.PackageNames[5] = "<General>FMEA Date (Orig)";
			model.PackageNames[6] = "<General>Date (Rev)";
			model.PackageNames[7] = "<General>Core Team";
		}
		if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.Gjb1391)
		{
			model.PackagePaths[0] = "<General>Products or Functions Symbol";
			model.PackagePaths[1] = "<General>Remarks";
			model.PackagePaths[2] = "<General>Notes";
		}
		else
		{
			model.PackagePaths[0] = "<General>Remarks";
			model.PackagePaths[1] = "<General>Notes";
		}
		// SearchPhonetic is set only for the process and design standards. RunModelVerification
		// skips its apportionment, severity and zero-rate checks when it is set.
		if (model.FmeaStandard == FmeaFileTransfer.FmeaStandard.ProcessFmea || model.FmeaStandard == FmeaFileTransfer.FmeaStandard.DesignFmea)
		{
			model.SearchPhonetic = true;
			return;
		}
		model.SearchPhonetic = false;
	}

	/// <summary>
	/// After ValidateItem runs for the block, lists modes with Marker 1 that belong to a
	/// non-component block and that no mode names as an effect. SortContributorLists runs first
	/// because the test reads Selections.
	/// </summary>
	public static SlotList GetUnusedModesForBlock(FaultTreeModel model, int blockIndex)
	{
		SlotList slotList = new SlotList();
		FmeaFileTransfer.SortContributorLists(model, -1);
		model.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, blockIndex, -1, -1));
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (mode.Marker == 1 && mode.Selections.Count == 0 && mode.ItemIndex != -1)
			{
				ModelData block = model.GetFmBlock(mode.ItemIndex);
				if (!block.IsEnabled)
				{
					slotList.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1));
				}
			}
		}
		return slotList;
	}

	/// <summary>
	/// After ValidateItem runs for the block, lists modes with Marker 1 that belong to a block and
	/// have no effects. No contributor lists are needed for this test.
	/// </summary>
	public static SlotList GetModesWithoutEffectsForBlock(FaultTreeModel model, int blockIndex)
	{
		SlotList slotList = new SlotList();
		model.ValidateItem(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, blockIndex, -1, -1));
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (mode.Marker == 1 && mode.Items.Count == 0 && mode.ItemIndex != -1)
			{
				slotList.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1));
			}
		}
		return slotList;
	}

	/// <summary>
	/// Lists end effects, modes with no block, that no mode names as an effect. The contributor
	/// lists are rebuilt first.
	/// </summary>
	public static SlotList GetOrphanEndEffects(FaultTreeModel model)
	{
		SlotList slotList = new SlotList();
		FmeaFileTransfer.SortContributorLists(model, -1);
		for (int i = 0; i < model.FmModeCount(); i++)
		{
			FmMode mode = model.GetFmMode(i);
			if (mode.ItemIndex == -1 && mode.Selections.Count == 0)
			{
				slotList.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, i, -1, -1));
			}
		}
		return slotList;
	}

	/// <summary>
	/// A mode is an end effect when it has no block, or, with DisplayCentered, when its block is
	/// locked and at the top level. The calculation passes and the verification use this test.
	/// </summary>
	public static bool IsEndEffect(FaultTreeModel model, FmMode mode)
	{
		bool result = false;
		if (mode.ItemIndex == -1)
		{
			result = true;
		}
		if (model.DisplayCentered && mode.ItemIndex != -1)
		{
			ModelData block = model.GetFmBlock(mode.ItemIndex);
			if (block.IsLocked && block.Index == -1)
			{
				result = true;
			}
		}
		return result;
	}
}
