/*
 * Imports a legacy binary project file into a FaultTreeModel. ImportLegacyProject resets the
 * target project and may first run the file through the WKDLL conversion calls into a temporary
 * copy. It then reads one fixed-layout stream from start to end: a version header, project
 * settings, the records read by ReadProjectRecords, buffered link entries, and then the sections
 * read by LoadModel, ReadProjectFile, ReadDiagramBody and ReadDocumentHeader, in that order. Every
 * step advances the same BinaryReader, so field order and the number of discarded reads must match
 * the file layout exactly. Some settings go into static fields of the class rather than onto the
 * project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;


internal partial class BinaryDiagramReader
{
	/// <summary>
	/// Acts on the project returned by StartupManager.GetCurrentProject, not on a model passed in,
	/// so it only affects the current project.
	/// </summary>
	private static void ClearProjectFlag107()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		project.FilterRecursive = false;
	}

	/// <summary>
	/// Clears SnapToGrid and ResolveConflicts together on the current project from StartupManager.
	/// </summary>
	private static void ClearProjectFlags93And91()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		project.SnapToGrid = false;
		project.ResolveConflicts = false;
	}

	/// <summary>
	/// Resets the first ten IsFixed entries of the current project, so IsFixed must hold at least
	/// ten elements.
	/// </summary>
	private static void ClearFlagArray92()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		for (int i = 0; i < 10; i++)
		{
			project.IsFixed[i] = false;
		}
	}

	/// <summary>
	/// Returns false when the file is missing, the version check fails or any read throws.
	/// Otherwise it returns true, including when deleting the temporary converted file fails. On a
	/// thrown exception the project is reset again, so the caller never keeps a half-filled model
	/// from a failed read.
	/// </summary>
	public static bool ImportLegacyProject(FaultTreeModel project, string fileName)
	{
		if (!File.Exists(fileName))
		{
			return false;
		}
		// The project is reset and overwritten with a blank model, and ItemFileNames is emptied,
		// so nothing from a previous import survives into this one.
		project.ResetState();
		ItemFileNames.Clear();
		FaultTreeModel emptyModel = new FaultTreeModel("");
		project.CopyFrom(emptyModel);
		// Set only when a converted temporary copy was saved successfully; it controls whether
		// that copy is deleted at the end.
		bool isTemporaryFile = false;
		string text;
		FileStream fileStream;
		bool result;
		try
		{
			// text names the file that is actually read. It stays the original path unless
			// conversion produced a temporary copy.
			text = fileName;
			try
			{
				// A zero status is treated as a failed check. The import then reads the original
				// file unchanged, as the message says.
				int status = WKDLLValidate(500, 57285965);
				if (status == 0)
				{
					MessageHelper.ShowMessage(Translator.Translate("Invalid conversion key - import will continue assuming version 10.2"));
				}
				else
				{
					status = WKDLLOpenProject(fileName);
					if (status != 1)
					{
						MessageHelper.ShowMessage(Translator.Translate("Error converting file - import will continue assuming version 10.2"));
					}
					else
					{
						DateTime now = DateTime.Now;
						// The temporary name uses the current tick count, giving a distinct file
						// in the system temp folder for each import.
						text = Path.GetTempPath() + "wkb" + now.Ticks + ".wkb";
						status = WKDLLSaveProject(text);
						bool converted;
						if (status != 1)
						{
							MessageHelper.ShowMessage(Translator.Translate("Error saving temporary converted file - import will continue assuming version 10.2"));
							// When saving fails, text is pointed back at the original file so the
							// reader below does not open a missing temporary file.
							text = fileName;
							converted = false;
						}
						else
						{
							converted = true;
						}
						isTemporaryFile = converted;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error converting file - import will continue assuming version 10.2"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			fileStream = new FileStream(text, FileMode.Open, FileAccess.Read);
			BinaryReader binaryReader = new BinaryReader(fileStream);
			// Three 16-bit values open the file: major version, minor version and one value that
			// is read and discarded.
			short majorVersion = binaryReader.ReadInt16();
			short minorVersion = binaryReader.ReadInt16();
			binaryReader.ReadInt16();
			// Only major version 10 with minor version 2 or above is accepted. For example, 10.1
			// and 11.0 are both rejected with a message such as "(11.0)".
			if (majorVersion != 10 || minorVersion < 2)
			{
				string message = Translator.Translate("Invalid file version");
				message = message + "(" + majorVersion.ToString() + "." + minorVersion.ToString() + "). ";
				message += Translator.Translate("File version must be 10.2 or greater");
				MessageHelper.ShowMessage(message);
				binaryReader.Close();
				fileStream.Close();
				result = false;
			}
			else
			{
				// Of the twenty header integers, only the first two are used. header[0] equal to 1
				// enables the link entries, and header[1] gives how many there are.
				int[] header = new int[20];
				for (int i = 0; i < 20; i++)
				{
					header[i] = binaryReader.ReadInt32();
				}
				int linkFlag = header[0];
				int linkCount = header[1];
				// moduleIndex is kept until the end of the import and picks the module to
				// activate.
				int moduleIndex = binaryReader.ReadInt32();
				// The bare reads here and below discard fields that are not imported. Each one
				// keeps the reader aligned, and removing or adding one would shift every later
				// field.
				binaryReader.ReadInt32();
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				for (int i = 0; i < 18; i++)
				{
					ReadSingleValue(binaryReader);
				}
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				string title = ReadFixedString(binaryReader, 121);
				project.Title = title;
				project.NumberFormatMode = (ValueConverter.NumberFormatMode)binaryReader.ReadInt32();
				int digits = binaryReader.ReadInt32();
				// Only 2, 3, 4, 6 and 9 are mapped. Any other value leaves DigitPrecision at the
				// value it had after the reset above.
				if (digits == 2)
				{
					project.DigitPrecision = ValueConverter.DigitPrecision.Digits2;
				}
				else if (digits == 3)
				{
					project.DigitPrecision = ValueConverter.DigitPrecision.Digits3;
				}
				else
				{
					if (digits == 4)
					{
						project.DigitPrecision = ValueConverter.DigitPrecision.Digits4;
					}
					else
					{
						if (digits == 6)
						{
							project.DigitPrecision = ValueConverter.DigitPrecision.Digits6;
						}
						else if (digits == 9)
						{
							project.DigitPrecision = ValueConverter.DigitPrecision.Digits9;
						}
					}
				}
				project.ModelDescription = ReadFixedString(binaryReader, 121);
				project.Mode = ReadSingleValue(binaryReader);
				project.Dispersion = ReadSingleValue(binaryReader);
				project.Probability = ReadSingleValue(binaryReader);
				project.ReportShowHeader = IntToBool(binaryReader.ReadInt32());
				project.Category = ReadFixedString(binaryReader, 21);
				project.Frequency = ReadSingleValue(binaryReader);
				project.ReportColumnGap = ReadSingleValue(binaryReader);
				project.ReportPageWidth = ReadSingleValue(binaryReader);
				// ReportPageHeight is not stored in the file. It is derived as the remainder of
				// 1.0, so a width of 0.7 gives a height of 0.3.
				project.ReportPageHeight = 1.0 - project.ReportPageWidth;
				project.ReportMarginTop = ReadSingleValue(binaryReader);
				project.SearchScoreMin = ReadSingleValue(binaryReader);
				project.SearchScoreMax = ReadSingleValue(binaryReader);
				// Stored on the class rather than the project, as are the other
				// BinaryDiagramReader fields set below.
				BinaryDiagramReader.ConversionRatio = ReadSingleValue(binaryReader);
				int standardCode = binaryReader.ReadInt32();
				// Codes 0 and 4 both map to Custom. Codes outside 0 to 6 leave FmeaStandard
				// unchanged.
				if (standardCode == 0)
				{
					project.FmeaStandard = FmeaFileTransfer.FmeaStandard.Custom;
				}
				else if (standardCode == 1)
				{
					project.FmeaStandard = FmeaFileTransfer.FmeaStandard.MilStd1629;
				}
				else if (standardCode == 2)
				{
					project.FmeaStandard = FmeaFileTransfer.FmeaStandard.ProcessFmea;
				}
				else if (standardCode == 3)
				{
					project.FmeaStandard = FmeaFileTransfer.FmeaStandard.DesignFmea;
				}
				else if (standardCode == 4)
				{
					project.FmeaStandard = FmeaFileTransfer.FmeaStandard.Custom;
				}
				else if (standardCode == 5)
				{
					project.FmeaStandard = FmeaFileTransfer.FmeaStandard.CommercialAircraft;
				}
				else if (standardCode == 6)
				{
					project.FmeaStandard = FmeaFileTransfer.FmeaStandard.Gjb1391;
				}
				// Each of these three loops fills 60 slots, so TagNames, PackagePaths and
				// PackageNames need at least 60 elements.
				for (int i = 0; i < 60; i++)
				{
					project.TagNames[i] = ReadFixedString(binaryReader, 121);
				}
				for (int i = 0; i < 60; i++)
				{
					project.PackagePaths[i] = ReadFixedString(binaryReader, 121);
				}
				for (int i = 0; i < 60; i++)
				{
					project.PackageNames[i] = ReadFixedString(binaryReader, 121);
				}
				for (int i = 0; i < 8; i++)
				{
					binaryReader.ReadInt32();
				}
				for (int i = 0; i < 696; i++)
				{
					binaryReader.ReadInt32();
				}
				for (int i = 0; i < 696; i++)
				{
					binaryReader.ReadInt32();
				}
				for (int i = 0; i < 8; i++)
				{
					binaryReader.ReadInt32();
				}
				project.SearchPaged = IntToBool(binaryReader.ReadInt32());
				BinaryDiagramReader.ReservedIntFour = binaryReader.ReadInt32();
				project.OptionPi = IntToBool(binaryReader.ReadInt32());
				project.OptionRho = IntToBool(binaryReader.ReadInt32());
				project.OptionWeight = ReadSingleValue(binaryReader);
				project.OptionIndex = binaryReader.ReadInt32();
				BinaryDiagramReader.RecordLimitA = binaryReader.ReadInt32();
				BinaryDiagramReader.RecordLimitB = binaryReader.ReadInt32();
				BinaryDiagramReader.RecordLimitC = binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				// One stored flag drives both SyncAutoResolve and SearchStreamed, so the two
				// always import with the same value.
				int syncFlag = binaryReader.ReadInt32();
				project.SyncAutoResolve = IntToBool(syncFlag);
				project.SearchStreamed = IntToBool(syncFlag);
				project.ReportColor = IntToBool(binaryReader.ReadInt32());
				for (int i = 0; i < 5; i++)
				{
					project.ReportColumnWidths[i] = ReadSingleValue(binaryReader);
				}
				for (int i = 0; i < 5; i++)
				{
					project.ReportRowHeights[i] = ReadSingleValue(binaryReader);
				}
				for (int i = 0; i < 5; i++)
				{
					project.DurationKinds[i] = (CodeRegistry.DurationKind)binaryReader.ReadInt32();
				}
				for (int i = 0; i < 5; i++)
				{
					project.DurationKinds2[i] = (CodeRegistry.DurationKind)binaryReader.ReadInt32();
				}
				for (int i = 0; i < 5; i++)
				{
					project.DurationKinds3[i] = (CodeRegistry.DurationKind)binaryReader.ReadInt32();
				}
				for (int i = 0; i < 5; i++)
				{
					project.DurationKinds4[i] = (CodeRegistry.DurationKind)binaryReader.ReadInt32();
				}
				// With ReportColor set, ReportPageCount becomes one past the last positive column
				// width. For example, widths 2, 0, 3, 0, 0 give 3. If no width is positive,
				// ReportPageCount is left unchanged.
				if (project.ReportColor)
				{
					for (int i = 0; i < 5; i++)
					{
						if (project.ReportColumnWidths[i] > 0.0)
						{
							project.ReportPageCount = i + 1;
						}
					}
				}
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				// These arrays are filled only to consume their fields; the values are not used
				// afterward.
				double[] extraDoubles1 = new double[5];
				for (int i = 0; i < 5; i++)
				{
					extraDoubles1[i] = ReadSingleValue(binaryReader);
				}
				double[] extraDoubles2 = new double[5];
				for (int i = 0; i < 5; i++)
				{
					extraDoubles2[i] = ReadSingleValue(binaryReader);
				}
				int[] extraInts1 = new int[5];
				for (int i = 0; i < 5; i++)
				{
					extraInts1[i] = binaryReader.ReadInt32();
				}
				int[] extraInts2 = new int[5];
				for (int i = 0; i < 5; i++)
				{
					extraInts2[i] = binaryReader.ReadInt32();
				}
				int[] extraInts3 = new int[5];
				for (int i = 0; i < 5; i++)
				{
					extraInts3[i] = binaryReader.ReadInt32();
				}
				int[] extraInts4 = new int[5];
				for (int i = 0; i < 5; i++)
				{
					extraInts4[i] = binaryReader.ReadInt32();
				}
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				for (int i = 0; i < 10; i++)
				{
					project.Quantiles[i] = ReadSingleValue(binaryReader);
				}
				for (int i = 0; i < 10; i++)
				{
					project.ReportLabels[i] = ReadFixedString(binaryReader, 25);
				}
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				ReadFixedString(binaryReader, 256);
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				project.ReportRowGap = ReadSingleValue(binaryReader);
				for (int i = 0; i < 8; i++)
				{
					project.ReportSpacing[i] = ReadSingleValue(binaryReader);
				}
				project.RecordTypeKind = (CodeRegistry.RecordTypeKind)binaryReader.ReadInt32();
				project.ReportShowPageNumbers = IntToBool(binaryReader.ReadInt32());
				BinaryDiagramReader.ControlCodeOne = binaryReader.ReadInt32();
				BinaryDiagramReader.ControlCodeTwo = binaryReader.ReadInt32();
				BinaryDiagramReader.ControlCodeThree = binaryReader.ReadInt32();
				project.RateUnit = (AnalysisState.RateUnit)binaryReader.ReadInt32();
				project.RateMode = (AnalysisState.RateMode)binaryReader.ReadInt32();
				// The report rate unit is copied from RateUnit rather than read from the file.
				project.ReportRateUnit = project.RateUnit;
				BinaryDiagramReader.ExtraSettingCode = binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				project.ReportShowFooter = IntToBool(binaryReader.ReadInt32());
				int pageMode = binaryReader.ReadInt32();
				// Zero gives a page size of 1, and any other value gives 2.
				if (pageMode == 0)
				{
					project.SearchPageSize = 1;
				}
				else
				{
					project.SearchPageSize = 2;
				}
				binaryReader.ReadInt32();
				project.ReportLandscape = IntToBool(binaryReader.ReadInt32());
				int boundCode = binaryReader.ReadInt32();
				// Only codes 0 to 2 are mapped. Other codes leave BoundMethod as it was after the
				// reset.
				if (boundCode == 0)
				{
					project.BoundMethod = AnalysisState.BoundMethod.LowerBound;
				}
				else if (boundCode == 1)
				{
					project.BoundMethod = AnalysisState.BoundMethod.UpperBound;
				}
				else if (boundCode == 2)
				{
					project.BoundMethod = AnalysisState.BoundMethod.Exact;
				}
				project.OptionLimit = binaryReader.ReadInt32();
				int lambdaFlag = binaryReader.ReadInt32();
				// Only exactly 1 turns OptionLambda on. In contrast, the fuzzy and stemming flags
				// below treat any nonzero value as true.
				if (lambdaFlag == 1)
				{
					project.OptionLambda = true;
				}
				else
				{
					project.OptionLambda = false;
				}
				// OptionXi is always turned on for imported projects; no field is read for it.
				project.OptionXi = true;
				BinaryDiagramReader.ReservedIntThree = binaryReader.ReadInt32();
				for (int i = 0; i < 10; i++)
				{
					BinaryDiagramReader.ReservedDoubles[i] = ReadSingleValue(binaryReader);
				}
				int[] reservedInts = new int[16];
				for (int i = 0; i < 16; i++)
				{
					reservedInts[i] = binaryReader.ReadInt32();
				}
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				int fuzzyFlag = binaryReader.ReadInt32();
				if (fuzzyFlag == 0)
				{
					project.SearchFuzzy = false;
				}
				else
				{
					project.SearchFuzzy = true;
				}
				int stemmingFlag = binaryReader.ReadInt32();
				if (stemmingFlag == 0)
				{
					project.SearchStemming = false;
				}
				else
				{
					project.SearchStemming = true;
				}
				BinaryDiagramReader.ExtraCountA = binaryReader.ReadInt32();
				BinaryDiagramReader.ExtraCountB = binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				binaryReader.ReadInt32();
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				ReadSingleValue(binaryReader);
				for (int i = 0; i < 10; i++)
				{
					project.SearchFields[i] = ReadFixedString(binaryReader, 33);
				}
				for (int i = 0; i < 10; i++)
				{
					project.SearchFilters[i] = ReadFixedString(binaryReader, 33);
				}
				for (int i = 0; i < 10; i++)
				{
					project.SearchSorts[i] = ReadFixedString(binaryReader, 33);
				}
				for (int i = 0; i < 10; i++)
				{
					project.SearchWeights[i] = ReadSingleValue(binaryReader);
				}
				for (int i = 0; i < 10; i++)
				{
					project.SearchBoosts[i] = ReadSingleValue(binaryReader);
				}
				project.SearchSynonyms = IntToBool(binaryReader.ReadInt32());
				project.SearchAsync = IntToBool(binaryReader.ReadInt32());
				project.SearchRanked = IntToBool(binaryReader.ReadInt32());
				project.SearchPhonetic = IntToBool(binaryReader.ReadInt32());
				// A single large fixed string is read and discarded to skip to the record section.
				ReadFixedString(binaryReader, 9920);
				// Reads the blocks, tasks and links that the link entries below may refer to by
				// name.
				BinaryDiagramReader.ReadProjectRecords(project, binaryReader);
				List<Diagnostic> entries = new List<Diagnostic>();
				// Link entries are buffered here and applied only after the remaining sections are
				// loaded, because they are resolved by name against the loaded model.
				if (linkFlag == 1)
				{
					for (int i = 0; i < linkCount; i++)
					{
						Diagnostic entry = new Diagnostic();
						entry.Line = binaryReader.ReadInt32();
						entry.Column = binaryReader.ReadInt32();
						entry.Name = ReadFixedString(binaryReader, 33);
						entry.Value = ReadFixedString(binaryReader, 33);
						// The three integers, two doubles and three more integers of each entry
						// are read only to keep the stream aligned.
						binaryReader.ReadInt32();
						binaryReader.ReadInt32();
						binaryReader.ReadInt32();
						entry.Comment = ReadFixedString(binaryReader, 256);
						ReadDoubleValue(binaryReader);
						ReadDoubleValue(binaryReader);
						binaryReader.ReadInt32();
						binaryReader.ReadInt32();
						binaryReader.ReadInt32();
						entries.Add(entry);
					}
				}
				// These four sections must be read in this order, as each continues from where the
				// previous one left the reader.
				BinaryDiagramReader.LoadModel(project, binaryReader);
				BinaryDiagramReader.ReadProjectFile(project, binaryReader, false, false);
				BinaryDiagramReader.ReadDiagramBody(project, binaryReader);
				BinaryDiagramReader.ReadDocumentHeader(project, binaryReader);
				if (linkFlag == 1)
				{
					for (int i = 0; i < entries.Count; i++)
					{
						Diagnostic entry = entries[i];
						SearchState searchState = new SearchState();
						searchState.IsEnabled = true;
						// Line selects the source object kind. The values 0, 1, 2, 3 and 5 are
						// recognised, with 3 and 5 both meaning a failure model. Entries with any
						// other value, including 4, are skipped.
						if (entry.Line == 0)
						{
							searchState.Target = FaultTreeModel.ObjectType.PDBLOCK;
						}
						else
						{
							if (entry.Line == 1)
							{
								searchState.Target = FaultTreeModel.ObjectType.FMBLOCK;
							}
							else
							{
								if (entry.Line == 2)
								{
									searchState.Target = FaultTreeModel.ObjectType.FMMODE;
								}
								else
								{
									if (entry.Line == 3)
									{
										searchState.Target = FaultTreeModel.ObjectType.FAILUREMODEL;
									}
									else
									{
										if (entry.Line != 5)
										{
											continue;
										}
										searchState.Target = FaultTreeModel.ObjectType.FAILUREMODEL;
									}
								}
							}
						}
						// A non-empty Comment marks a reference to an external project. Only the
						// first matching legacy extension is replaced with the current project
						// extension, so "parts.wkb" becomes "parts" plus that extension, and the
						// entry's Name becomes the search pattern.
						if (entry.Comment.Length > 0)
						{
							searchState.Scope = ProjectSourceHelper.ProjectScope.ExternalProject;
							searchState.Text = entry.Comment;
							string extension = "." + StartupManager.GetProjectFileExtension();
							if (searchState.Text.Contains(".wkb"))
							{
								searchState.Text = searchState.Text.Replace(".wkb", extension);
							}
							else if (searchState.Text.Contains(".WKB"))
							{
								searchState.Text = searchState.Text.Replace(".WKB", extension);
							}
							else if (searchState.Text.Contains(".wkl"))
							{
								searchState.Text = searchState.Text.Replace(".wkl", extension);
							}
							else if (searchState.Text.Contains(".WKL"))
							{
								searchState.Text = searchState.Text.Replace(".WKL", extension);
							}
							searchState.Pattern = entry.Name;
						}
						else
						{
							// Without a Comment, the source is looked up by name in this project.
							// An entry whose name is not found gets index -1 and is dropped.
							if (searchState.Target == FaultTreeModel.ObjectType.PDBLOCK)
							{
								searchState.Index = project.FindPdBlock(entry.Name);
							}
							else
							{
								if (searchState.Target == FaultTreeModel.ObjectType.FMBLOCK)
								{
									searchState.Index = project.FindFmBlockIndex(entry.Name);
								}
								else
								{
									if (searchState.Target == FaultTreeModel.ObjectType.FMMODE)
									{
										searchState.Index = project.FindFmModeIndex(entry.Name);
									}
									else
									{
										if (searchState.Target == FaultTreeModel.ObjectType.FAILUREMODEL)
										{
											searchState.Index = project.FindFailureModel(entry.Name);
										}
									}
								}
							}
							if (searchState.Index == -1)
							{
								continue;
							}
						}
						FaultTreeModel.ObjectType targetType = FaultTreeModel.ObjectType.NULLOBJECT;
						// Column selects the destination. Column 1 targets a block's Options, and
						// columns 3, 4 and 5 target a failure model's Bounds. Any other value
						// skips the entry.
						if (entry.Column == 1)
						{
							targetType = FaultTreeModel.ObjectType.FMBLOCK;
						}
						else
						{
							if (entry.Column == 3)
							{
								targetType = FaultTreeModel.ObjectType.FAILUREMODEL;
							}
							else
							{
								if (entry.Column == 4)
								{
									targetType = FaultTreeModel.ObjectType.FAILUREMODEL;
								}
								else
								{
									if (entry.Column != 5)
									{
										continue;
									}
									targetType = FaultTreeModel.ObjectType.FAILUREMODEL;
								}
							}
						}
						if (targetType == FaultTreeModel.ObjectType.FMBLOCK)
						{
							int layerIndex = project.FindFmBlockIndex(entry.Value);
							if (layerIndex != -1)
							{
								ModelData layer = project.GetFmBlock(layerIndex);
								layer.Options.CopyFrom(searchState);
							}
						}
						else
						{
							// For column 4, Value names a primary event, and the settings go to
							// that event's parent failure model. The entry is ignored when the
							// event is not found or has no parent.
							if (targetType == FaultTreeModel.ObjectType.FAILUREMODEL && entry.Column == 4)
							{
								int memoryIndex = project.FindPrimaryEventIndex(entry.Value);
								if (memoryIndex != -1)
								{
									int modelIndex = project.GetPrimaryEvent(memoryIndex).ParentIndex;
									if (modelIndex != -1)
									{
										RuleGroup failureModel = project.GetFailureModel(modelIndex);
										failureModel.Bounds.CopyFrom(searchState);
									}
								}
							}
							else
							{
								// For columns 3 and 5, Value names the failure model directly.
								if (targetType == FaultTreeModel.ObjectType.FAILUREMODEL && entry.Column != 4)
								{
									int failureModelIndex = project.FindFailureModel(entry.Value);
									if (failureModelIndex != -1)
									{
										RuleGroup namedModel = project.GetFailureModel(failureModelIndex);
										namedModel.Bounds.CopyFrom(searchState);
									}
								}
							}
						}
					}
				}
				// Layout, progress reset and validation run only after all sections and link
				// entries are applied.
				DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
				ProgressIndicator.HideProgress();
				StatusDisplay.SetStatus("");
				ResultList validation = ProjectDataManager.ValidateProjectData(project, true);
				// The validation form is shown only when the result's IsDirty is false.
				if (!validation.IsDirty)
				{
					ValidateProjectForm validateProjectForm = new ValidateProjectForm(project, validation);
					validateProjectForm.ShowDialog();
				}
				// The reader is closed before the model files are loaded, so only the separate
				// files named in ItemFileNames are open during that step.
				binaryReader.Close();
				fileStream.Close();
				// ItemFileNames is indexed by Markov model position, so it must hold at least
				// MarkovModelCount entries. Empty names skip loading for that model.
				for (int i = 0; i < project.MarkovModelCount(); i++)
				{
					if (BinaryDiagramReader.ItemFileNames[i].Length > 0)
					{
						MarkovModel markovModel = project.GetMarkovModel(i);
						BinaryDiagramReader.LoadModelFromFile(markovModel, BinaryDiagramReader.ItemFileNames[i]);
					}
				}
				if (isTemporaryFile && File.Exists(text))
				{
					try
					{
						File.Delete(text);
					}
					catch (Exception ex2)
					{
						// When deletion fails the error is reported and the method returns true at
						// once, so the module activation below does not run.
						ExceptionReporter.ShowExceptionDialog(Translator.Translate("Could not delete temporary file") + " " + text, ex2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						result = true;
						return result;
					}
				}
				// moduleIndex values 0 to 6 each activate one module. Any other value leaves the
				// active module unchanged.
				if (moduleIndex == 0)
				{
					ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
				}
				else
				{
					if (moduleIndex == 1)
					{
						ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.FMECA, false);
					}
					else
					{
						if (moduleIndex == 2)
						{
							ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.RBD, false);
						}
						else
						{
							if (moduleIndex == 3)
							{
								ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Fault_Tree, false);
							}
							else
							{
								if (moduleIndex == 4)
								{
									ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Event_Tree, false);
								}
								else
								{
									if (moduleIndex == 5)
									{
										ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Markov, false);
									}
									else if (moduleIndex == 6)
									{
										ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Reliability_Allocation, false);
									}
								}
							}
						}
					}
				}
				result = true;
			}
		}
		catch (Exception ex3)
		{
			project.ResetState();
			ProgressIndicator.HideProgress();
			StatusDisplay.SetStatus("");
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading file"), ex3, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Reads the record section in this order: ten counts, reserved values, blocks, discarded
	/// records, discarded values, tasks, then links. Only counts 0, 1, 2, 3 and 4 are used, as the
	/// block, skipped-record, skipped-value, task and link counts.
	/// </summary>
	private static void ReadProjectRecords(FaultTreeModel project, BinaryReader reader)
	{
		int[] counts = new int[10];
		for (int i = 0; i < 10; i++)
		{
			counts[i] = reader.ReadInt32();
		}
		int blockCount = counts[0];
		int skippedRecordCount = counts[1];
		int skippedValueCount = counts[2];
		int taskCount = counts[3];
		int linkCount = counts[4];
		// The reserved integers and doubles are read only to advance past them.
		int[] reservedInts = new int[10];
		for (int i = 0; i < 10; i++)
		{
			reservedInts[i] = reader.ReadInt32();
		}
		double[] reservedDoubles = new double[10];
		for (int i = 0; i < 10; i++)
		{
			reservedDoubles[i] = ReadSingleValue(reader);
		}
		// Each block is added to the project by name first, and its fields are then filled from
		// the stream in file order.
		for (int blockNumber = 0; blockNumber < blockCount; blockNumber++)
		{
			string name = ReadFixedString(reader, 21);
			int index = project.AddPdBlock(name);
			RbdBlock block = project.GetPdBlock(index);
			block.SourceIndex = reader.ReadInt32();
			block.Kind = (CodeRegistry.ComponentKind)reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			block.Minimum = ReadSingleValue(reader);
			block.Maximum = ReadSingleValue(reader);
			block.Weight = ReadSingleValue(reader);
			block.Tolerance = ReadSingleValue(reader);
			block.Notes = ReadFixedString(reader, 31);
			block.Comment = ReadFixedString(reader, 21);
			block.Unit = ReadFixedString(reader, 21);
			block.Expression = ReadFixedString(reader, 21);
			block.Label = ReadFixedString(reader, 121);
			block.Caption = ReadFixedString(reader, 221);
			reader.ReadInt32();
			// The file's entry pairs and values are assigned after the LoadTemplate call, so they
			// are what the block holds in those slots afterward. Entries and Values need at least
			// 50 and 20 elements.
			block.LoadTemplate();
			int[] entryCodes = new int[50];
			double[] entryValues = new double[50];
			// Each of the 50 entries is stored as a code followed by its weight, interleaved in
			// the stream.
			for (int i = 0; i < 50; i++)
			{
				entryCodes[i] = reader.ReadInt32();
				entryValues[i] = ReadSingleValue(reader);
			}
			for (int i = 0; i < 50; i++)
			{
				block.Entries[i].Level = entryCodes[i];
				block.Entries[i].Weight = entryValues[i];
			}
			double[] values = new double[20];
			for (int i = 0; i < 20; i++)
			{
				values[i] = ReadSingleValue(reader);
			}
			for (int i = 0; i < 20; i++)
			{
				block.Values[i] = values[i];
			}
			// The block's Kind indexes CodeRegistry.Components. Its MinIndex, read as a catalog
			// kind, decides whether the options fields below are kept.
			ScenarioData definition = CodeRegistry.Components[(int)block.Kind];
			CodeRegistry.CatalogKind catalogKind = (CodeRegistry.CatalogKind)definition.MinIndex;
			// When no catalog kind is set, the options fields are stored on the block. Otherwise
			// the same field sequence is read and discarded, so the stream stays aligned either
			// way.
			if (catalogKind == CodeRegistry.CatalogKind.NotSet)
			{
				block.Options.Kind = (CodeRegistry.DurationKind)reader.ReadInt32();
				block.Options.Mean = ReadSingleValue(reader);
				block.Options.StandardDeviation = ReadSingleValue(reader);
				block.Options.LowerLimit = ReadSingleValue(reader);
				block.Options.UpperLimit = ReadSingleValue(reader);
				block.Options.SampleCount = reader.ReadInt32();
				block.Options.Seed = reader.ReadInt32();
				block.Options.Shape = ReadSingleValue(reader);
				block.Options.Scale = ReadSingleValue(reader);
				block.Options.Location = ReadSingleValue(reader);
				block.Options.Rate = ReadSingleValue(reader);
				block.Options.Order = reader.ReadInt32();
				block.Options.Time = ReadSingleValue(reader);
			}
			else
			{
				reader.ReadInt32();
				ReadSingleValue(reader);
				ReadSingleValue(reader);
				ReadSingleValue(reader);
				ReadSingleValue(reader);
				reader.ReadInt32();
				reader.ReadInt32();
				ReadSingleValue(reader);
				ReadSingleValue(reader);
				ReadSingleValue(reader);
				ReadSingleValue(reader);
				reader.ReadInt32();
				ReadSingleValue(reader);
			}
			block.Threshold = ReadSingleValue(reader);
			block.Limit = ReadSingleValue(reader);
			// Codes is filled for 19 slots, so it needs at least that many elements.
			for (int i = 0; i < 19; i++)
			{
				block.Codes[i] = reader.ReadInt32();
			}
			reader.ReadInt32();
			ReadSingleValue(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			block.IsLocked = IntToBool(reader.ReadInt32());
			block.IsExpanded = IntToBool(reader.ReadInt32());
			reader.ReadInt32();
			block.IsVisible = IntToBool(reader.ReadInt32());
			block.Gain = ReadSingleValue(reader);
			block.Loss = ReadSingleValue(reader);
			block.Margin = ReadSingleValue(reader);
			block.Bias = ReadSingleValue(reader);
			for (int i = 0; i < 8; i++)
			{
				block.Coefficients[i] = ReadSingleValue(reader);
			}
			block.Cutoff = ReadSingleValue(reader);
			block.Category = ReadFixedString(reader, 31);
			// One hundred trailing integers close each block record and are discarded.
			for (int i = 0; i < 100; i++)
			{
				reader.ReadInt32();
			}
		}
		// One integer sits between the blocks and the discarded records; it is read and not used.
		reader.ReadInt32();
		// These records are read in full only to skip them; nothing from them reaches the project.
		for (int recordNumber = 0; recordNumber < skippedRecordCount; recordNumber++)
		{
			ReadFixedString(reader, 7);
			ReadFixedString(reader, 25);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			int[] codes = new int[50];
			for (int i = 0; i < 50; i++)
			{
				codes[i] = reader.ReadInt32();
			}
			int[] pairCodes = new int[50];
			double[] pairValues = new double[50];
			for (int i = 0; i < 50; i++)
			{
				pairCodes[i] = reader.ReadInt32();
				pairValues[i] = ReadSingleValue(reader);
			}
			reader.ReadInt32();
			int[] extraCodes = new int[20];
			for (int i = 0; i < 20; i++)
			{
				extraCodes[i] = reader.ReadInt32();
			}
			reader.ReadInt32();
		}
		for (int i = 0; i < skippedValueCount; i++)
		{
			reader.ReadInt32();
		}
		// Tasks are added by name, like blocks, and then filled in file order.
		for (int taskNumber = 0; taskNumber < taskCount; taskNumber++)
		{
			string taskName = ReadFixedString(reader, 21);
			int taskIndex = project.AddPdTask(taskName);
			PdTask task = project.GetPdTask(taskIndex);
			task.BlockIndex = reader.ReadInt32();
			task.Duration = ReadSingleValue(reader);
			task.Phase = (PdTask.ComponentType)reader.ReadInt32();
			task.Description = ReadFixedString(reader, 121);
			task.Notes = ReadFixedString(reader, 221);
			task.Interval = ReadSingleValue(reader);
			task.IsEnabled = IntToBool(reader.ReadInt32());
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			for (int i = 0; i < 10; i++)
			{
				reader.ReadInt32();
			}
			for (int i = 0; i < 10; i++)
			{
				ReadSingleValue(reader);
			}
		}
		// The stored block index goes straight to GetPdBlock, so it must refer to a block added
		// before this point. Each link is appended to that block's Links and then filled in.
		for (int linkNumber = 0; linkNumber < linkCount; linkNumber++)
		{
			int blockIndex = reader.ReadInt32();
			RbdBlock block = project.GetPdBlock(blockIndex);
			int linkIndex = block.AddLink();
			Link link = block.Links[linkIndex];
			link.TaskIndex = reader.ReadInt32();
			link.Quantity = ReadSingleValue(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			link.Notes = ReadFixedString(reader, 221);
			reader.ReadInt32();
			for (int i = 0; i < 10; i++)
			{
				reader.ReadInt32();
			}
			for (int i = 0; i < 10; i++)
			{
				ReadSingleValue(reader);
			}
		}
	}
}
