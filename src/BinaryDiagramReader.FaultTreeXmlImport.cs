/*
 * Imports a fault tree from a user-chosen XML file into the current project and replaces what the
 * project held. The file is read into a DataSet, and each table named FaultTree is handled in
 * passes. First its columns are found by name and every row is copied into an ExportOptions
 * record. Then gates and primary events are created, each new event getting its own failure model,
 * and parent links are added from ParentID. Next, NAND and NOR rows are wrapped in NOT gates,
 * single-input OR and transfer gates become pass-through, and a root gate is picked. Finally,
 * over-long names are replaced with generated codes and the diagram, trees, chart and view are
 * refreshed.
 */
using Calbezo.Reporting;
using ProjectLibraryClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

internal partial class BinaryDiagramReader
{
	private static double[] ReservedDoubles = new double[10];
	private static List<string> ItemFileNames = new List<string>();
	/// <summary>
	/// Runs the whole import on the UI thread: dialog, read, rebuild of the model, then refresh.
	/// Nothing changes in the project unless the user confirms the dialog and the file parses.
	/// </summary>
	public static void ImportFaultTree()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Gate and event counts taken here are the start indexes for the later passes that walk
		// only the imported gates and events.
		int firstGate = model.GateCount();
		int firstEvent = model.PrimaryEventCount();
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = StartupSettings.CachedImportExportTemplateLocation;
		openFileDialog.FileName = "";
		openFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		openFileDialog.RestoreDirectory = true;
		// With CheckFileExists off, the dialog accepts a name that does not exist;
		// XmlReader.Create then throws and the catch below reports it.
		openFileDialog.CheckFileExists = false;
		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			DataSet dataSet = new DataSet("ImportDataSet");
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// DTDs are skipped and, with no resolver, no external resources are fetched while the
			// XML is read.
			readerSettings.DtdProcessing = DtdProcessing.Ignore;
			readerSettings.XmlResolver = null;
			try
			{
				using (XmlReader xmlReader = XmlReader.Create(openFileDialog.FileName, readerSettings))
				{
					// XmlReadMode.Auto lets the DataSet infer tables and columns from the XML, so
					// columns arrive as strings, which the casts below depend on.
					dataSet.ReadXml(xmlReader, XmlReadMode.Auto);
				}
			}
			catch (Exception ex)
			{
				// Returning here, before the undo step and ResetAll, leaves the current project
				// untouched when the file cannot be read.
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading file"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// The undo step is recorded before ResetAll, so undo returns to the state that
			// existed before the import.
			model.RecordUndoStep(UndoAction.UndoKind.Import, "");
			model.ResetAll();
			// Only tables whose name matches FaultTree, ignoring case, are imported; any other
			// table is skipped, and each matching table is processed in turn.
			for (int i = 0; i < dataSet.Tables.Count; i++)
			{
				string tableName = dataSet.Tables[i].TableName;
				if (ValueConverter.CompareIgnoreCase(tableName, "FaultTree") == 0)
				{
					// Each column index stays -1 when the file lacks that column, and the matching
					// record field is then never set.
					int identifierColumn = -1;
					int ccfGroupColumn = -1;
					int commentColumn = -1;
					int dormancyFactorColumn = -1;
					int exposureTimeColumn = -1;
					int exposurePercentColumn = -1;
					int distributionColumn = -1;
					int failureRateColumn = -1;
					int rateTypeColumn = -1;
					int sequenceColumn = -1;
					int stdDeviationColumn = -1;
					int typeColumn = -1;
					int latencyColumn = -1;
					int conditionColumn = -1;
					int missionProbabilityColumn = -1;
					int inputTypeColumn = -1;
					int inputValueColumn = -1;
					int inputValue2Column = -1;
					int parentIdColumn = -1;
					int repeatedEventColumn = -1;
					int transferFromColumn = -1;
					int unavailabilityColumn = -1;
					int votesColumn = -1;
					int unitsColumn = -1;
					int inputUnitsColumn = -1;
					// Names are matched ignoring case; if two columns share a name, the later one
					// wins because its index overwrites the earlier.
					for (int j = 0; j < dataSet.Tables[i].Columns.Count; j++)
					{
						if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "Identifier") == 0)
						{
							identifierColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "CCFGroup") == 0)
						{
							ccfGroupColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "Comment1") == 0)
						{
							commentColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "DormancyFactor") == 0)
						{
							dormancyFactorColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "ExposureTime") == 0)
						{
							exposureTimeColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "ExposureTimePercentage") == 0)
						{
							exposurePercentColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "FailureDistribution") == 0)
						{
							distributionColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "FailureRate") == 0)
						{
							failureRateColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "FRType") == 0)
						{
							rateTypeColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "FailureSequence") == 0)
						{
							sequenceColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "FailureStdDeviation") == 0)
						{
							stdDeviationColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "Type") == 0)
						{
							typeColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "Latency") == 0)
						{
							latencyColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "LogicalCondition") == 0)
						{
							conditionColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "MissionProbability") == 0)
						{
							missionProbabilityColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "InputType") == 0)
						{
							inputTypeColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "InputValue") == 0)
						{
							inputValueColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "InputValue2") == 0)
						{
							inputValue2Column = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "ParentID") == 0)
						{
							parentIdColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "RepeatedEventID") == 0)
						{
							repeatedEventColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "TransferFrom") == 0)
						{
							transferFromColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "Unavailability") == 0)
						{
							unavailabilityColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "Votes") == 0)
						{
							votesColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "Units") == 0)
						{
							unitsColumn = j;
						}
						else if (ValueConverter.CompareIgnoreCase(dataSet.Tables[i].Columns[j].ColumnName, "InputValueUnits") == 0)
						{
							inputUnitsColumn = j;
						}
					}
					// The first pass copies each row into an ExportOptions record. Cells are cast
					// straight to string, and a DBNull cell is skipped, leaving the field at its default.
					int count = dataSet.Tables[i].Rows.Count;
					List<ExportOptions> list = new List<ExportOptions>();
					for (int k = 0; k < count; k++)
					{
						DataRow dataRow = dataSet.Tables[i].Rows[k];
						// One record is added per row, so list[k] always belongs to row k.
						list.Add(new ExportOptions());
						if (ccfGroupColumn != -1 && !dataRow.IsNull(ccfGroupColumn))
						{
							list[k].Text1 = (string)dataRow[ccfGroupColumn];
						}
						if (commentColumn != -1 && !dataRow.IsNull(commentColumn))
						{
							list[k].Text2 = (string)dataRow[commentColumn];
						}
						if (dormancyFactorColumn != -1 && !dataRow.IsNull(dormancyFactorColumn))
						{
							// Numeric columns are parsed from their text with
							// ValueConverter.ParseDouble rather than read as numbers.
							list[k].Value1 = ValueConverter.ParseDouble((string)dataRow[dormancyFactorColumn]);
						}
						if (exposureTimeColumn != -1 && !dataRow.IsNull(exposureTimeColumn))
						{
							list[k].Value2 = ValueConverter.ParseDouble((string)dataRow[exposureTimeColumn]);
						}
						if (exposurePercentColumn != -1 && !dataRow.IsNull(exposurePercentColumn))
						{
							list[k].Value3 = ValueConverter.ParseDouble((string)dataRow[exposurePercentColumn]);
						}
						if (distributionColumn != -1 && !dataRow.IsNull(distributionColumn))
						{
							list[k].Text3 = (string)dataRow[distributionColumn];
						}
						if (failureRateColumn != -1 && !dataRow.IsNull(failureRateColumn))
						{
							list[k].Value4 = ValueConverter.ParseDouble((string)dataRow[failureRateColumn]);
						}
						if (sequenceColumn != -1 && !dataRow.IsNull(sequenceColumn))
						{
							list[k].Text5 = (string)dataRow[sequenceColumn];
						}
						if (stdDeviationColumn != -1 && !dataRow.IsNull(stdDeviationColumn))
						{
							list[k].Value5 = ValueConverter.ParseDouble((string)dataRow[stdDeviationColumn]);
						}
						if (rateTypeColumn != -1 && !dataRow.IsNull(rateTypeColumn))
						{
							list[k].Text4 = (string)dataRow[rateTypeColumn];
						}
						if (identifierColumn != -1 && !dataRow.IsNull(identifierColumn))
						{
							list[k].Text7 = (string)dataRow[identifierColumn];
						}
						if (inputTypeColumn != -1 && !dataRow.IsNull(inputTypeColumn))
						{
							list[k].Text9 = (string)dataRow[inputTypeColumn];
						}
						if (inputValueColumn != -1 && !dataRow.IsNull(inputValueColumn))
						{
							list[k].Value7 = ValueConverter.ParseDouble((string)dataRow[inputValueColumn]);
						}
						if (inputValue2Column != -1 && !dataRow.IsNull(inputValue2Column))
						{
							list[k].Value8 = ValueConverter.ParseDouble((string)dataRow[inputValue2Column]);
						}
						if (latencyColumn != -1 && !dataRow.IsNull(latencyColumn))
						{
							// The Latency column becomes a flag through IsTrueText rather than a
							// number.
							list[k].IsEnabled = ValueConverter.IsTrueText((string)dataRow[latencyColumn]);
						}
						if (conditionColumn != -1 && !dataRow.IsNull(conditionColumn))
						{
							list[k].Text8 = (string)dataRow[conditionColumn];
						}
						if (missionProbabilityColumn != -1 && !dataRow.IsNull(missionProbabilityColumn))
						{
							list[k].Value6 = ValueConverter.ParseDouble((string)dataRow[missionProbabilityColumn]);
						}
						if (parentIdColumn != -1 && !dataRow.IsNull(parentIdColumn))
						{
							list[k].Text10 = (string)dataRow[parentIdColumn];
						}
						if (repeatedEventColumn != -1 && !dataRow.IsNull(repeatedEventColumn))
						{
							list[k].Text11 = (string)dataRow[repeatedEventColumn];
						}
						if (transferFromColumn != -1 && !dataRow.IsNull(transferFromColumn))
						{
							list[k].Text12 = (string)dataRow[transferFromColumn];
						}
						if (typeColumn != -1 && !dataRow.IsNull(typeColumn))
						{
							list[k].Text6 = (string)dataRow[typeColumn];
						}
						if (unavailabilityColumn != -1 && !dataRow.IsNull(unavailabilityColumn))
						{
							list[k].Value9 = ValueConverter.ParseDouble((string)dataRow[unavailabilityColumn]);
						}
						if (unitsColumn != -1 && !dataRow.IsNull(unitsColumn))
						{
							list[k].Text13 = (string)dataRow[unitsColumn];
						}
						if (inputUnitsColumn != -1 && !dataRow.IsNull(inputUnitsColumn))
						{
							list[k].Text14 = (string)dataRow[inputUnitsColumn];
						}
						if (votesColumn != -1 && !dataRow.IsNull(votesColumn))
						{
							// The Votes count lands in Version and is later used as a voting
							// gate's InputCount.
							list[k].Version = ValueConverter.ParseInt((string)dataRow[votesColumn]);
						}
					}
					// Field map for the passes below: Text6 is Type, Text7 Identifier, Text2
					// Comment1, Text10 ParentID, Text9 InputType, Text4 FRType, Value7 and Value8
					// the two input values, Text14 the units of Value7, Text13 the units of
					// Value8, Value3 the exposure percentage.
					for (int l = 0; l < list.Count; l++)
					{
						// A row counts as a gate when its Type contains GATE in any case, such as
						// "Voting Gate"; every other row is treated as a primary event.
						if (list[l].Text6.ToUpper().Contains("GATE"))
						{
							int gateIndex = model.FindGateIndex(list[l].Text7);
							// A new identifier creates a gate. An existing transfer gate is reused
							// and filled in from the row, while any other existing gate is left as
							// it is.
							if (gateIndex == -1)
							{
								gateIndex = model.AddGate(list[l].Text7);
							}
							else if (model.GetGate(gateIndex).Logic != LogicGate.LogicType.Transfer)
							{
								continue;
							}
							LogicGate gate = model.GetGate(gateIndex);
							gate.Description = TableDefinition.Truncate(list[l].Text2, TableDefinition.LengthLimit.Description);
							// Type names are compared whole after upper-casing; a name matching
							// none of these branches keeps whatever Logic the gate already had.
							if (list[l].Text6.ToUpper() == "INHIBIT GATE")
							{
								gate.Logic = LogicGate.LogicType.Inhibit;
							}
							else if (list[l].Text6.ToUpper() == "AND GATE")
							{
								gate.Logic = LogicGate.LogicType.And;
							}
							else if (list[l].Text6.ToUpper() == "OR GATE")
							{
								gate.Logic = LogicGate.LogicType.Or;
							}
							else if (list[l].Text6.ToUpper() == "FUNCTIONAL DEPENDENCY GATE")
							{
								// Functional dependency, sequence enforcing and spare gates all
								// become plain AND gates here.
								gate.Logic = LogicGate.LogicType.And;
							}
							else if (list[l].Text6.ToUpper() == "NOT GATE")
							{
								gate.Logic = LogicGate.LogicType.Not;
							}
							else if (list[l].Text6.ToUpper() == "PASS-THROUGH GATE")
							{
								gate.Logic = LogicGate.LogicType.Null;
							}
							else if (list[l].Text6.ToUpper() == "REMARKS GATE")
							{
								gate.Logic = LogicGate.LogicType.Transfer;
							}
							else if (list[l].Text6.ToUpper() == "VOTING GATE")
							{
								gate.Logic = LogicGate.LogicType.Vote;
								// With no Votes column, InputCount takes the record's default
								// Version.
								gate.InputCount = list[l].Version;
							}
							else if (list[l].Text6.ToUpper() == "XOR GATE")
							{
								gate.Logic = LogicGate.LogicType.Xor;
							}
							else if (list[l].Text6.ToUpper() == "SEQUENCE ENFORCING GATE")
							{
								gate.Logic = LogicGate.LogicType.And;
							}
							else if (list[l].Text6.ToUpper() == "PRIORITY AND GATE")
							{
								gate.Logic = LogicGate.LogicType.Priority;
							}
							else if (list[l].Text6.ToUpper() == "SPARE GATE")
							{
								gate.Logic = LogicGate.LogicType.And;
							}
							else if (list[l].Text6.ToUpper() == "NAND GATE")
							{
								gate.Logic = LogicGate.LogicType.And;
								// The 888 and 999 offsets mark NAND and NOR rows; the pass that
								// adds NOT gates looks for exactly these two values.
								gate.Offset = 888;
							}
							else if (list[l].Text6.ToUpper() == "NOR GATE")
							{
								gate.Logic = LogicGate.LogicType.Or;
								gate.Offset = 999;
							}
						}
						else
						{
							int index = model.FindPrimaryEventIndex(list[l].Text7);
							// Only events created here are given a kind, state, description and
							// failure model; an event whose identifier already exists is left
							// unchanged.
							if (index == -1)
							{
								index = model.AddPrimaryEvent(list[l].Text7);
								EventData primaryEvent = model.GetPrimaryEvent(index);
								if (list[l].Text6.ToUpper() == "BASIC EVENT")
								{
									primaryEvent.EventKind = EventData.EventType.Basic;
								}
								else if (list[l].Text6.ToUpper() == "CONDITIONAL EVENT")
								{
									primaryEvent.EventKind = EventData.EventType.Conditional;
								}
								else if (list[l].Text6.ToUpper() == "HOUSE EVENT")
								{
									primaryEvent.EventKind = EventData.EventType.House;
								}
								else if (list[l].Text6.ToUpper() == "UNDEVELOPED EVENT")
								{
									primaryEvent.EventKind = EventData.EventType.Undeveloped;
								}
								// LogicalCondition TRUE maps to Parallel and FALSE to Standby; any
								// other text leaves the state at its default.
								if (list[l].Text8.ToUpper() == "TRUE")
								{
									primaryEvent.State = AnalysisState.EventState.Parallel;
								}
								else if (list[l].Text8.ToUpper() == "FALSE")
								{
									primaryEvent.State = AnalysisState.EventState.Standby;
								}
								// The index variable is reused for the new failure model, and
								// ParentIndex ties the event to it.
								index = model.AddFailureModel(model.GetObjectCodeVariant(FaultTreeModel.ObjectType.FAILUREMODEL, true));
								primaryEvent.Description = TableDefinition.Truncate(list[l].Text2, TableDefinition.LengthLimit.Description);
								RuleGroup failureModel = model.GetFailureModel(index);
								primaryEvent.ParentIndex = index;
								// InputType picks the failure model kind and which input values
								// fill which settings; an unmatched InputType leaves the new model
								// at its defaults.
								if (list[l].Text9.ToUpper() == "CONSTANT PROBABILITY")
								{
									failureModel.Settings.Kind = ReliabilityModel.ModelType.Fixed;
									failureModel.Settings.Unavailability = list[l].Value7;
								}
								else if (list[l].Text9.ToUpper() == "FAILURE WITH PERIODIC INSPECTION")
								{
									failureModel.Settings.Kind = ReliabilityModel.ModelType.Dormant;
									failureModel.Settings.FailureRate = list[l].Value7;
									failureModel.Settings.Tau = list[l].Value8;
								}
								else if (list[l].Text9.ToUpper() == "LAMBDA TAU")
								{
									failureModel.Settings.Kind = ReliabilityModel.ModelType.TimeAtRisk;
									failureModel.Settings.FailureRate = list[l].Value7;
									failureModel.Settings.TestInterval = list[l].Value8;
								}
								else if (list[l].Text9.ToUpper() == "FREQUENCY")
								{
									// FREQUENCY also gives a Fixed model, but its value goes into
									// WeightFactor instead of Unavailability.
									failureModel.Settings.Kind = ReliabilityModel.ModelType.Fixed;
									failureModel.Settings.WeightFactor = list[l].Value7;
								}
								else if (list[l].Text9.ToUpper() == "FAILURE WITH REPAIR")
								{
									if (list[l].Text4.ToUpper() == "MTBF")
									{
										failureModel.Settings.Kind = ReliabilityModel.ModelType.Mttf;
										// The units of the first input value scale the MTTF: 90
										// given in minutes is stored as 90 / 60 = 1.5.
										if (list[l].Text14.ToUpper() == "MINUTES")
										{
											failureModel.Settings.Mttf = list[l].Value7 / 60.0;
										}
										else
										{
											failureModel.Settings.Mttf = list[l].Value7;
										}
									}
									else
									{
										failureModel.Settings.Kind = ReliabilityModel.ModelType.RateMttr;
										failureModel.Settings.FailureRate = list[l].Value7;
									}
									// The repair time uses the Units column, not the input-value
									// units; 30 minutes becomes 0.5.
									if (list[l].Text13.ToUpper() == "MINUTES")
									{
										failureModel.Settings.Mttr = list[l].Value8 / 60.0;
									}
									else
									{
										failureModel.Settings.Mttr = list[l].Value8;
									}
								}
								else if (list[l].Text9.ToUpper() == "FR/MTBF")
								{
									// An exposure percentage below 99.999 yields a TimeAtRisk
									// model, and anything higher a Rate model; in both branches an
									// MTBF is turned into a rate.
									if (list[l].Value3 < 99.999)
									{
										if (list[l].Text4.ToUpper() == "MTBF")
										{
											failureModel.Settings.Kind = ReliabilityModel.ModelType.TimeAtRisk;
											// An MTBF of zero leaves FailureRate unset instead of
											// dividing by zero. An MTBF of 120 in minutes gives 60
											// / 120 = 0.5, and 2000 in other units gives 1 / 2000
											// = 0.0005.
											if (list[l].Value7 != 0.0)
											{
												if (list[l].Text14.ToUpper() == "MINUTES")
												{
													failureModel.Settings.FailureRate = 60.0 / list[l].Value7;
												}
												else
												{
													failureModel.Settings.FailureRate = 1.0 / list[l].Value7;
												}
											}
										}
										else
										{
											failureModel.Settings.Kind = ReliabilityModel.ModelType.TimeAtRisk;
											failureModel.Settings.FailureRate = list[l].Value7;
										}
									}
									else if (list[l].Text4.ToUpper() == "MTBF")
									{
										failureModel.Settings.Kind = ReliabilityModel.ModelType.Rate;
										if (list[l].Value7 != 0.0)
										{
											if (list[l].Text14.ToUpper() == "MINUTES")
											{
												failureModel.Settings.FailureRate = 60.0 / list[l].Value7;
											}
											else
											{
												failureModel.Settings.FailureRate = 1.0 / list[l].Value7;
											}
										}
									}
									else
									{
										failureModel.Settings.Kind = ReliabilityModel.ModelType.Rate;
										failureModel.Settings.FailureRate = list[l].Value7;
									}
								}
								if (list[l].Value3 < 99.999)
								{
									// The test interval is that percentage of the model's Height:
									// Height 1000 with 25 percent gives 1000 * 0.01 * 25 = 250.
									failureModel.Settings.TestInterval = model.Height * 0.01 * list[l].Value3;
								}
							}
						}
					}
					// Links are added only after every gate and event exists, so a parent may
					// appear later in the file than its children. ParentID is looked up among
					// gates only, and a node whose parent is not found stays unattached.
					for (int m = 0; m < list.Count; m++)
					{
						if (list[m].Text6.ToUpper().Contains("GATE"))
						{
							int childIndex = model.FindGateIndex(list[m].Text7);
							if (childIndex != -1)
							{
								int parentIndex = model.FindGateIndex(list[m].Text10);
								if (parentIndex != -1)
								{
									LogicGate parentGate = model.GetGate(parentIndex);
									parentGate.AddEntry(LogicGate.EntryKind.Gate, childIndex);
								}
							}
						}
						else
						{
							int eventIndex = model.FindPrimaryEventIndex(list[m].Text7);
							if (eventIndex != -1)
							{
								int parentIndex = model.FindGateIndex(list[m].Text10);
								if (parentIndex != -1)
								{
									LogicGate parentGate = model.GetGate(parentIndex);
									parentGate.AddEntry(LogicGate.EntryKind.PrimaryEvent, eventIndex);
								}
							}
						}
					}
					// The count is taken before NOT gates are added, so the NOT pass and the
					// single-input pass below skip the new NOT gates.
					int gateCount = model.GateCount();
					for (int n = firstGate; n < gateCount; n++)
					{
						LogicGate gate = model.GetGate(n);
						if (gate.Offset == 888 || gate.Offset == 999)
						{
							// A NOT gate whose name has the NOT- prefix is created for each marked
							// gate; if AddGate returns -1, the marked gate is left unwrapped.
							int notGateIndex = model.AddGate("NOT-" + gate.Name);
							if (notGateIndex != -1)
							{
								LogicGate notGate = model.GetGate(notGateIndex);
								notGate.Logic = LogicGate.LogicType.Not;
								notGate.Description = gate.Description;
								notGate.AddEntry(LogicGate.EntryKind.Gate, n);
								// Every gate entry that pointed at the marked gate is redirected
								// to its NOT gate. The NOT gate sits at or beyond gateCount, so
								// its own entry still points at the marked gate. For example, if
								// parent P lists gate 5 and NOT-5 is added at 10, P now lists 10
								// while 10 lists 5.
								for (int otherIndex = firstGate; otherIndex < gateCount; otherIndex++)
								{
									LogicGate otherGate = model.GetGate(otherIndex);
									for (int entryIndex = 0; entryIndex < otherGate.GetEntryCount(); entryIndex++)
									{
										if (otherGate.GetEntry(entryIndex).Kind == LogicGate.EntryKind.Gate && otherGate.GetEntry(entryIndex).Index == n)
										{
											otherGate.GetEntry(entryIndex).Index = notGateIndex;
										}
									}
								}
							}
						}
					}
					// An OR or transfer gate with exactly one entry becomes a pass-through Null
					// gate; gates with zero or several entries keep their logic.
					for (int gateIndex = firstGate; gateIndex < gateCount; gateIndex++)
					{
						LogicGate gate = model.GetGate(gateIndex);
						if (gate.Logic == LogicGate.LogicType.Transfer || gate.Logic == LogicGate.LogicType.Or)
						{
							if (gate.GetEntryCount() == 1)
							{
								gate.Logic = LogicGate.LogicType.Null;
							}
						}
					}
					// The root is the first imported gate reported as collapsed after states are
					// recomputed; if none is, RootGateIndex keeps its previous value.
					model.RecomputeGateStates();
					int rootIndex = firstGate;
					while (rootIndex < model.GateCount() && !model.GetGate(rootIndex).IsCollapsed)
					{
						rootIndex++;
					}
					if (rootIndex < model.GateCount())
					{
						model.RootGateIndex = rootIndex;
					}
				}
			}
			// This runs after every table, even when the file had no FaultTree table. Any imported
			// gate or event whose name exceeds DefaultWidth gets a fresh code from GetObjectCode.
			for (int gateIndex = firstGate; gateIndex < model.GateCount(); gateIndex++)
			{
				LogicGate gate = model.GetGate(gateIndex);
				if (gate.Name.Length > ProjectDataManager.DefaultWidth)
				{
					gate.Name = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
				}
			}
			for (int eventIndex = firstEvent; eventIndex < model.PrimaryEventCount(); eventIndex++)
			{
				EventData primaryEvent = model.GetPrimaryEvent(eventIndex);
				if (primaryEvent.Name.Length > ProjectDataManager.DefaultWidth)
				{
					primaryEvent.Name = model.GetObjectCode(FaultTreeModel.ObjectType.PRIMARYEVENT);
				}
			}
			// The display is refreshed once, only after all model changes: selection, layout from
			// the top centre, event marks, trees, listeners, chart and the parent form.
			DiagramRenderer.ResetSelection();
			DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
			AnalysisState.UpdateEventSelection(model, AnalysisState.MarkMode.None);
			TreeViewBuilder.RefreshTreesWithFlag(false);
			ChangeNotifier.NotifyAll();
			ChartPlotter.UpdateChart2();
			DiagramRenderer.ParentForm.RefreshView();
		}
	}
}
