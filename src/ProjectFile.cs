/*
 * Saves and loads a FaultTreeModel in one of two formats. The first is an XML DataSet with an
 * embedded schema, chosen only for a file path ending in .rwbx. The second is a table-by-table
 * binary layout, used for every other path and for any stream. Before a save, the current
 * per-module view and table settings are copied into the project; after a load, the data is
 * validated, predictions are recalculated and FMEA lists are rebuilt. SaveBinary and LoadBinary
 * must stay in step, and LoadBinary matches tables and columns by name.
 */
using Calbezo.Languages;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

internal class ProjectFile
{
	/// <summary>
	/// LoadProject stores this in ProjectCatalogKind; GetAccessMode derives it from the file's
	/// attributes.
	/// </summary>
	public enum CatalogKind
	{
		Writable,
		ReadOnly
	}

	public static void Initialize()
	{
	}

	public static bool SaveProject(FaultTreeModel project, string fileName, Stream stream)
	{
		bool result = false;
		// XML is chosen only when there is no stream and the extension is .rwbx in any letter
		// case. Any exception from the extension check leaves result false, so the binary format
		// is used.
		bool flag = stream == null;
		if (flag)
		{
			try
			{
				string extension = Path.GetExtension(fileName).ToLower();
				bool flag2 = extension == ".rwbx";
				if (flag2)
				{
					result = true;
				}
			}
			catch (Exception)
			{
			}
		}
		// Tree node and expansion states are captured into the project so that they are saved with
		// it.
		TreeViewBuilder.CaptureNodeStates(project, null);
		TreeViewBuilder.SaveExpansionState(project, null);
		project.ModuleKind = ModuleLicense.GetActiveModule();
		project.ViewKind = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Prediction);
		project.ViewKind2 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.FMECA);
		project.ViewKind3 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.RBD);
		project.ViewKind4 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Fault_Tree);
		project.ViewKind5 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Event_Tree);
		project.ViewKind6 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Markov);
		project.ViewKind8 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Weibull);
		project.ViewKind9 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Reliability_Growth);
		project.ViewKind7 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Reliability_Allocation);
		project.ViewKind10 = ModuleLicense.GetViewFor(ModuleLicense.ModuleKind.Safety_Assessment);
		project.TableKind = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Prediction);
		project.TableKind2 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.FMECA);
		project.TableKind3 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.RBD);
		project.TableKind4 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Fault_Tree);
		project.TableKind5 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Event_Tree);
		project.TableKind6 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Markov);
		project.TableKind7 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Reliability_Allocation);
		project.TableKind10 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Safety_Assessment);
		project.TableKind8 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Weibull);
		project.TableKind9 = ChangeNotifier.GetTableKind(ModuleLicense.ModuleKind.Reliability_Growth);
		CodeRegistry.RegisterProjectCodes(project);
		project.RepairOrphanedFailureModes();
		project.LastError = StartupSettings.GetProductVersion();
		bool flag3 = result;
		bool result2;
		if (flag3)
		{
			DataSet dataSet = new DataSet("XMLDataSet");
			ProjectDataManager.ExportToDataSet(project, true, TableDefinition.TableKind.const_51, dataSet);
			try
			{
				// WriteSchema embeds the schema, which the ReadSchema mode in LoadProject needs to
				// rebuild the tables.
				StreamWriter @out;
				if (stream != null)
				{
					@out = new StreamWriter(stream);
				}
				else
				{
					@out = new StreamWriter(fileName);
				}
				dataSet.WriteXml(@out, XmlWriteMode.WriteSchema);
				@out.Close();
				dataSet.Dispose();
			}
			catch (Exception e)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing file", new object[0]), e, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				result2 = false;
				return result2;
			}
			result2 = true;
		}
		else
		{
			// Binary output covers every path without the .rwbx extension and every stream.
			result2 = ProjectFile.SaveBinary(project, fileName, stream);
		}
		return result2;
	}

	public static bool LoadProject(FaultTreeModel project, string fileName, ProjectFile.CatalogKind accessMode, bool showValidation, Stream stream)
	{
		bool result = false;
		bool flag = stream == null;
		if (flag)
		{
			try
			{
				string extension = Path.GetExtension(fileName).ToLower();
				bool flag2 = extension == ".rwbx";
				if (flag2)
				{
					result = true;
				}
			}
			catch (Exception)
			{
			}
		}
		// Resetting the project and copying an empty model into it clears the previous project's
		// data before anything is read.
		project.ResetState();
		FaultTreeModel emptyProject = new FaultTreeModel("");
		project.CopyFrom(emptyProject);
		bool flag3 = result;
		if (flag3)
		{
			DataSet dataSet = new DataSet("XMLDataSet");
			try
			{
				// With DTDs prohibited and no resolver, a document that contains a DTD raises an
				// exception, which the catch below reports, and no external resources are fetched.
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				readerSettings.DtdProcessing = DtdProcessing.Prohibit;
				readerSettings.XmlResolver = null;
				bool flag4 = stream == null;
				if (flag4)
				{
					using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
					{
						dataSet.ReadXml(reader, XmlReadMode.ReadSchema);
					}
				}
				else
				{
					using (XmlReader reader = XmlReader.Create(stream, readerSettings))
					{
						dataSet.ReadXml(reader, XmlReadMode.ReadSchema);
					}
				}
			}
			catch (Exception ex)
			{
				// On a read failure the project is reset again. The message says "file" or
				// "streaming" depending on the source.
				project.ResetState();
				bool flag5 = stream == null;
				if (flag5)
				{
					ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading file", new object[0]), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error streaming data", new object[0]), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				bool result2 = false;
				return result2;
			}
			ProjectDataManager.ImportFromDataSet(project, true, TableDefinition.TableKind.const_51, dataSet);
		}
		else
		{
			// LoadBinary has already reset the project and shown its own error, so this only
			// returns false.
			bool flag6 = !ProjectFile.LoadBinary(project, fileName, stream);
			if (flag6)
			{
				result = false;
				return result;
			}
		}
		// Two passes run, first over the table data and then over the model. Each can show
		// ValidateProjectForm only when showValidation is set.
		ResultList validation = ProjectDataManager.ValidateProjectData(project, false);
		bool flag7 = showValidation && !validation.IsDirty;
		if (flag7)
		{
			Form form = new ValidateProjectForm(project, validation);
			form.ShowDialog();
		}
		validation = project.ValidateModel();
		bool flag8 = showValidation && !validation.IsDirty;
		if (flag8)
		{
			ValidateProjectForm validateProjectForm = new ValidateProjectForm(project, validation);
			validateProjectForm.ShowDialog();
		}
		// Layout, prediction calculation and the FMEA list rebuilds run only after the data has
		// loaded without error.
		DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
		CodeRegistry.CalculatePredictions(project);
		CodeRegistry.CalculatePredictions();
		FmeaFileTransfer.ClearRootCauseFlags(project);
		FmeaFileTransfer.SortContributorLists(project, -1);
		FmeaFileTransfer.BuildDescendantList(project, null);
		// File name, data version and access mode are recorded only on a successful load.
		project.FileName = fileName;
		project.Author2 = StartupSettings.GetDataVersion();
		project.ProjectCatalogKind = accessMode;
		return true;
	}

	/// <summary>
	/// The layout is an Int32 table count, then for each table its name, an Int32 column count,
	/// each column's name and Int32 data type, an Int32 row count and then every row's values in
	/// column order. Strings are written by BinaryWriter as length-prefixed UTF-8. For example, a
	/// table with 2 columns and 3 rows gives name, 2, two name/type pairs, 3 and six values.
	/// </summary>
	public static bool SaveBinary(FaultTreeModel project, string fileName, Stream stream)
	{
		bool result;
		try
		{
			FileStream fileStream = null;
			BinaryWriter binaryWriter;
			if (stream == null)
			{
				FileInfo fileInfo = new FileInfo(fileName);
				bool exists = fileInfo.Exists;
				if (exists)
				{
					// Truncate empties an existing file, so bytes from a longer earlier save
					// cannot trail the new data.
					fileStream = new FileStream(fileName, FileMode.Truncate, FileAccess.Write);
				}
				else
				{
					fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
				}
				binaryWriter = new BinaryWriter(fileStream, Encoding.UTF8);
			}
			else
			{
				binaryWriter = new BinaryWriter(stream, Encoding.UTF8);
			}
			int tableCount = ProjectDataManager.GetTableCount();
			List<int> tableIndices = new List<int>();
			// Tables marked hidden are not written at all.
			for (int i = 0; i < tableCount; i++)
			{
				TableDefinition candidate = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)i);
				bool skip = candidate.IsHidden;
				if (!skip)
				{
					tableIndices.Add(i);
				}
			}
			binaryWriter.Write(tableIndices.Count);
			for (int j = 0; j < tableIndices.Count; j++)
			{
				TableDefinition table = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)tableIndices[j]);
				binaryWriter.Write(table.Name);
				List<int> columnIndices = new List<int>();
				// Only columns with both ShowDetails and ExportResults false are written, in
				// ascending column index order.
				for (int k = 0; k < table.ColumnCount; k++)
				{
					AnalysisOptions column = table.GetColumn(k);
					bool flag = !column.ShowDetails && !column.ExportResults;
					if (flag)
					{
						columnIndices.Add(k);
					}
				}
				binaryWriter.Write(columnIndices.Count);
				for (int l = 0; l < columnIndices.Count; l++)
				{
					AnalysisOptions column = table.GetColumn(columnIndices[l]);
					binaryWriter.Write(column.Name);
					binaryWriter.Write((int)column.DataType);
				}
				// The row count must come before the rows, so a first pass totals them. For
				// example, two objects with group row counts (3) and (1, 4) give 8. The second
				// pass must visit objects, groups and items in the same order.
				int rowCount = 0;
				for (int m = 0; m < project.CountItems(table.ObjectKind); m++)
				{
					int groupCount = table.GetGroupCount(project, m);
					for (int n = 0; n < groupCount; n++)
					{
						int itemCount = table.GetRowCount(project, m, n);
						rowCount += itemCount;
					}
				}
				binaryWriter.Write(rowCount);
				for (int objectIndex = 0; objectIndex < project.CountItems(table.ObjectKind); objectIndex++)
				{
					int groupCount = table.GetGroupCount(project, objectIndex);
					for (int groupIndex = 0; groupIndex < groupCount; groupIndex++)
					{
						int itemCount = table.GetRowCount(project, objectIndex, groupIndex);
						for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
						{
							for (int columnIndex = 0; columnIndex < columnIndices.Count; columnIndex++)
							{
								AnalysisOptions column = table.GetColumn(columnIndices[columnIndex]);
								// Each type writes one value: a string, Number, a double (Amount)
								// or a bool. LoadBinary reads these by comparing the stored type
								// integers with 0 to 3. Columns of any other type write nothing,
								// and the reader reads nothing for them.
								bool flag2 = column.DataType == TableDefinition.ColumnDataType.const_0;
								if (flag2)
								{
									PropertyValue value = table.GetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[columnIndex]);
									binaryWriter.Write(value.Label);
								}
								else
								{
									bool flag3 = column.DataType == TableDefinition.ColumnDataType.const_1;
									if (flag3)
									{
										PropertyValue value = table.GetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[columnIndex]);
										binaryWriter.Write(value.Number);
									}
									else
									{
										bool flag4 = column.DataType == TableDefinition.ColumnDataType.const_2;
										if (flag4)
										{
											PropertyValue value = table.GetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[columnIndex]);
											binaryWriter.Write(value.Amount);
										}
										else
										{
											bool flag5 = column.DataType == TableDefinition.ColumnDataType.const_3;
											if (flag5)
											{
												PropertyValue value = table.GetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[columnIndex]);
												binaryWriter.Write(value.IsActive);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Closing the writer flushes it and closes the stream it wraps, whether that is the
			// file stream or the caller's stream.
			binaryWriter.Close();
			bool flag6 = fileStream != null;
			if (flag6)
			{
				fileStream.Close();
			}
		}
		catch (Exception ex)
		{
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing file", new object[0]), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			result = false;
			return result;
		}
		result = true;
		return result;
	}

	/// <summary>
	/// This reads the layout written by SaveBinary. Tables and columns are looked up by name, so an
	/// unknown table or column keeps index -1 and its values are read but dropped.
	/// </summary>
	public static bool LoadBinary(FaultTreeModel project, string fileName, Stream stream)
	{
		bool result;
		try
		{
			FileStream fileStream = null;
			BinaryReader binaryReader;
			if (stream == null)
			{
				fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				binaryReader = new BinaryReader(fileStream, Encoding.UTF8);
			}
			else
			{
				binaryReader = new BinaryReader(stream, Encoding.UTF8);
			}
			// One PropertyValue is reused for every value; each read overwrites only the field for
			// that column's type.
			PropertyValue value = new PropertyValue();
			int tableCount = binaryReader.ReadInt32();
			for (int i = 0; i < tableCount; i++)
			{
				string tableName = binaryReader.ReadString();
				TableDefinition table = ProjectDataManager.FindTableByName(tableName);
				int columnCount = binaryReader.ReadInt32();
				int[] columnTypes = new int[columnCount];
				int[] columnIndices = new int[columnCount];
				for (int j = 0; j < columnCount; j++)
				{
					columnIndices[j] = -1;
				}
				for (int k = 0; k < columnCount; k++)
				{
					string columnName = binaryReader.ReadString();
					bool flag = table != null;
					if (flag)
					{
						columnIndices[k] = table.GetColumnIndex(columnName);
					}
					columnTypes[k] = binaryReader.ReadInt32();
				}
				int rowCount = binaryReader.ReadInt32();
				for (int l = 0; l < rowCount; l++)
				{
					int objectIndex = -1;
					int groupIndex = -1;
					int itemIndex = -1;
					bool skipRow = false;
					// Every column value is read before deciding whether to use it. This keeps the
					// reader aligned with the next row even when the current row is skipped.
					for (int m = 0; m < columnCount; m++)
					{
						bool flag2 = columnTypes[m] == 0;
						if (flag2)
						{
							value.Label = binaryReader.ReadString();
						}
						else
						{
							bool flag3 = columnTypes[m] == 1;
							if (flag3)
							{
								value.Number = binaryReader.ReadInt32();
							}
							else
							{
								bool flag4 = columnTypes[m] == 2;
								if (flag4)
								{
									value.Amount = binaryReader.ReadDouble();
								}
								else
								{
									bool flag5 = columnTypes[m] == 3;
									if (flag5)
									{
										value.IsActive = binaryReader.ReadBoolean();
									}
								}
							}
						}
						bool flag6 = columnIndices[m] != -1 && !skipRow;
						if (flag6)
						{
							AnalysisOptions column = table.GetColumn(columnIndices[m]);
							// In tables other than const_0, column 0 with EnableRepair holds an ID
							// string, which is resolved to an object index. An empty or unresolved
							// ID marks the rest of the row as skipped.
							bool flag7 = columnIndices[m] == 0 && column.EnableRepair && table.Kind != TableDefinition.TableKind.const_0;
							if (flag7)
							{
								bool flag8 = value.Label.Length == 0;
								if (flag8)
								{
									skipRow = true;
									continue;
								}
								objectIndex = project.ResolveId(table.ObjectKind, value.Label);
								bool flag9 = objectIndex == -1;
								if (flag9)
								{
									skipRow = true;
									continue;
								}
							}
							else
							{
								// Columns 0, 1 and 2 with these flags carry the object, group and
								// item indices. Such values only set the position and are not
								// stored.
								bool flag10 = columnIndices[m] == 0 && column.RecalculateOnOpen;
								if (flag10)
								{
									objectIndex = value.Number;
									bool flag11 = objectIndex != -1;
									if (flag11)
									{
										continue;
									}
									break;
								}
								else
								{
									bool flag12 = columnIndices[m] == 1 && column.ValidateInputs;
									if (flag12)
									{
										groupIndex = value.Number;
										bool flag13 = groupIndex != -1;
										if (flag13)
										{
											continue;
										}
										break;
									}
									else
									{
										bool flag14 = columnIndices[m] == 2 && column.CheckLoops;
										if (flag14)
										{
											itemIndex = value.Number;
											bool flag15 = itemIndex != -1;
											if (flag15)
											{
												continue;
											}
											break;
										}
									}
								}
							}
							// Value columns are stored at the indices set by the key columns
							// earlier in the same row. This relies on SaveBinary writing columns
							// in ascending index order.
							bool flag16 = column.DataType == TableDefinition.ColumnDataType.const_0;
							if (flag16)
							{
								table.SetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[m], value);
							}
							else
							{
								bool flag17 = column.DataType == TableDefinition.ColumnDataType.const_1;
								if (flag17)
								{
									table.SetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[m], value);
								}
								else
								{
									bool flag18 = column.DataType == TableDefinition.ColumnDataType.const_2;
									if (flag18)
									{
										table.SetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[m], value);
									}
									else
									{
										bool flag19 = column.DataType == TableDefinition.ColumnDataType.const_3;
										if (flag19)
										{
											table.SetValue(project, objectIndex, groupIndex, itemIndex, columnIndices[m], value);
										}
									}
								}
							}
						}
					}
				}
			}
			bool flag20 = fileStream != null;
			if (flag20)
			{
				fileStream.Close();
			}
			result = true;
		}
		catch (Exception ex)
		{
			// A failure part-way through leaves partly loaded data, so the project is reset before
			// the error is shown.
			project.ResetState();
			bool flag21 = stream == null;
			if (flag21)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading file", new object[0]), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error streaming data", new object[0]), ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			result = false;
		}
		return result;
	}

	/// <summary>
	/// An empty name or a missing file gives Writable. ReadOnly is returned only for an existing
	/// file with the read-only attribute.
	/// </summary>
	public static ProjectFile.CatalogKind GetAccessMode(string fileName)
	{
		bool flag = fileName.Length == 0;
		ProjectFile.CatalogKind result;
		if (flag)
		{
			result = ProjectFile.CatalogKind.Writable;
		}
		else
		{
			FileInfo fileInfo = new FileInfo(fileName);
			bool flag2 = fileInfo.Exists && fileInfo.IsReadOnly;
			if (flag2)
			{
				result = ProjectFile.CatalogKind.ReadOnly;
			}
			else
			{
				result = ProjectFile.CatalogKind.Writable;
			}
		}
		return result;
	}
}
