/*
 * Fills a FaultTreeModel from a fixed-layout binary stream. The stream holds a header of counts
 * and settings, then blocks, modes, nodes, entries and ports, in that order. Loop counts come from
 * the header. Later sections refer back to earlier ones: a mode's item index points into the
 * blocks and its node index is checked against the node count. After all sections are read,
 * FmeaFileTransfer helpers reset flags, sort lists and build descendant lists. ReadLabelLength
 * checks each label's length prefix before that label is read.
 */
using System.Globalization;
using System.IO;

internal partial class BinaryDiagramReader
{
	/// <summary>
	/// Reading is strictly by position, so every read advances the stream, even one whose value is
	/// thrown away. Removing or reordering any read would misalign every field after it.
	/// </summary>
	private static void LoadModel(FaultTreeModel model, BinaryReader reader)
	{
		// Only header slots 3 to 7 are used, as the section counts. A negative count makes its
		// loop run zero times.
		int[] header = new int[60];
		for (int i = 0; i < 60; i++)
		{
			header[i] = reader.ReadInt32();
		}
		int blockCount = header[3];
		int modeCount = header[4];
		int nodeCount = header[5];
		int entryCount = header[6];
		int portCount = header[7];
		// These ten values are read to keep the stream aligned and are not used afterwards.
		double[] headerValues = new double[10];
		for (int j = 0; j < 10; j++)
		{
			headerValues[j] = ReadSingleValue(reader);
		}
		model.RootBlockName = ReadFixedString(reader, 21);
		model.RootDescription = ReadFixedString(reader, 41);
		string text = ReadFixedString(reader, 41);
		// A path taken from the file only fills an empty SelectedPath, so a value the caller
		// already set is kept. The same rule applies to OutputPath below.
		if (model.SelectedPath.Length == 0)
		{
			model.SelectedPath = text;
		}
		string text2 = ReadFixedString(reader, 41);
		if (model.OutputPath.Length == 0)
		{
			model.OutputPath = text2;
		}
		ReadSingleValue(reader);
		ReadSingleValue(reader);
		ReadSingleValue(reader);
		// Writes 60 slots, so SearchTerms must already hold at least 60 elements.
		for (int k = 0; k < 60; k++)
		{
			model.SearchTerms[k] = ReadFixedString(reader, 256);
		}
		double[] values = new double[100];
		for (int l = 0; l < 100; l++)
		{
			values[l] = ReadSingleValue(reader);
		}
		ReadSingleValue(reader);
		reader.ReadInt32();
		reader.ReadInt32();
		ReadSingleValue(reader);
		ReadSingleValue(reader);
		// The stored arrays have 100 slots, so a larger count is treated as zero. For example, 150
		// adds no records.
		int recordCount = reader.ReadInt32();
		if (recordCount > 100)
		{
			recordCount = 0;
		}
		// Both 100-slot arrays are always read in full, whatever the count, so the following
		// fields stay aligned.
		int[] recordIndices = new int[100];
		for (int m = 0; m < 100; m++)
		{
			recordIndices[m] = reader.ReadInt32();
		}
		int[] recordValues = new int[100];
		for (int n = 0; n < 100; n++)
		{
			recordValues[n] = reader.ReadInt32();
		}
		// Pairs slot i of the two parallel arrays. For example, a count of 2 adds (indices[0],
		// values[0]) and (indices[1], values[1]).
		for (int recordIndex = 0; recordIndex < recordCount; recordIndex++)
		{
			model.ItemRecords.Add(new IndexedValue(recordIndices[recordIndex], recordValues[recordIndex]));
		}
		// Any value outside 0 to 10 falls back to 0.
		model.DisplayFrameCount = reader.ReadInt32();
		if (model.DisplayFrameCount < 0 || model.DisplayFrameCount > 10)
		{
			model.DisplayFrameCount = 0;
		}
		for (int skipIndex = 0; skipIndex < 97; skipIndex++)
		{
			reader.ReadInt32();
		}
		for (int skipIndex2 = 0; skipIndex2 < 98; skipIndex2++)
		{
			ReadSingleValue(reader);
		}
		for (int blockIndex = 0; blockIndex < blockCount; blockIndex++)
		{
			string name = ReadFixedString(reader, 21);
			// The block is fetched through the index AddFmBlock returns, not through the loop
			// counter.
			int layerIndex = model.AddFmBlock(name);
			ModelData block = model.GetFmBlock(layerIndex);
			block.Title = ReadFixedString(reader, 256);
			block.Label = ReadFixedString(reader, 256);
			block.Author = ReadFixedString(reader, 31);
			block.Comment = ReadFixedString(reader, 31);
			block.Source = ReadFixedString(reader, 21);
			block.Reference = ReadFixedString(reader, 21);
			for (int skipIndex3 = 0; skipIndex3 < 60; skipIndex3++)
			{
				reader.ReadInt32();
			}
			block.Index = reader.ReadInt32();
			block.Scale = reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			block.IsFlagged = IntToBool(reader.ReadInt32());
			block.Height = reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			block.IsLocked = IntToBool(reader.ReadInt32());
			block.IsVisible = IntToBool(reader.ReadInt32());
			block.IsRequired = IntToBool(reader.ReadInt32());
			for (int skipIndex4 = 0; skipIndex4 < 11; skipIndex4++)
			{
				reader.ReadInt32();
			}
			ReadSingleValue(reader);
			block.Multiplier = ReadSingleValue(reader);
			block.MinValue = ReadSingleValue(reader);
			// The per-block value table is read for alignment only.
			double[] blockValues = new double[100];
			for (int valueIndex = 0; valueIndex < 100; valueIndex++)
			{
				blockValues[valueIndex] = ReadSingleValue(reader);
			}
			block.MaxValue = ReadSingleValue(reader);
			block.Baseline = ReadSingleValue(reader);
			block.Tolerance = ReadSingleValue(reader);
			block.IsEnabled = IntToBool(reader.ReadInt32());
			block.Mode = reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			block.Coefficient5 = ReadSingleValue(reader);
			block.Coefficient6 = ReadSingleValue(reader);
			block.Coefficient7 = ReadSingleValue(reader);
			block.Coefficient8 = ReadSingleValue(reader);
			block.Coefficient9 = ReadSingleValue(reader);
			block.Coefficient10 = ReadSingleValue(reader);
			block.Coefficient11 = ReadSingleValue(reader);
			block.Coefficient12 = ReadSingleValue(reader);
			block.Coefficient28 = ReadSingleValue(reader);
			for (int skipIndex5 = 0; skipIndex5 < 7; skipIndex5++)
			{
				ReadSingleValue(reader);
			}
			block.Footer = ReadFixedString(reader, 256);
			// Each of the 60 labels has its own length prefix, checked before the string itself is
			// read.
			for (int labelIndex = 0; labelIndex < 60; labelIndex++)
			{
				int labelLength = ReadLabelLength(reader);
				block.Labels[labelIndex] = ReadFixedString(reader, labelLength);
			}
		}
		for (int modeIndex = 0; modeIndex < modeCount; modeIndex++)
		{
			string modeName = ReadFixedString(reader, 3);
			int wireIndex = model.AddFmMode(modeName);
			FmMode mode = model.GetFmMode(wireIndex);
			mode.Label = ReadFixedString(reader, 256);
			for (int skipIndex6 = 0; skipIndex6 < 60; skipIndex6++)
			{
				reader.ReadInt32();
			}
			mode.Unit = ReadFixedString(reader, 256);
			mode.ItemIndex = reader.ReadInt32();
			// Valid item indices are -1 to blockCount-1, and anything else becomes -1. All blocks
			// are loaded before modes, so the lookup below can use GetFmBlock.
			if (mode.ItemIndex < -1 || mode.ItemIndex >= blockCount)
			{
				mode.ItemIndex = -1;
			}
			if (mode.ItemIndex != -1)
			{
				ModelData parentBlock = model.GetFmBlock(mode.ItemIndex);
				// Qualifies the mode's name with its block's name. For example, block "B" and mode
				// "M1" give "B.M1".
				mode.Name = parentBlock.Name + "." + mode.Name;
			}
			mode.NodeIndex = reader.ReadInt32();
			// Only the upper bound is checked here, and values below -1 are kept as they are.
			if (mode.NodeIndex >= nodeCount)
			{
				mode.NodeIndex = -1;
			}
			int linkCount = reader.ReadInt32();
			// All 16 id slots and all 16 value slots are always read. Only the first linkCount
			// pairs, capped at 16, become links: a count of 3 gives three links, and 20 gives
			// sixteen.
			int[] linkIds = new int[16];
			for (int linkIdIndex = 0; linkIdIndex < 16; linkIdIndex++)
			{
				linkIds[linkIdIndex] = reader.ReadInt32();
			}
			double[] linkValues = new double[16];
			for (int linkValueIndex = 0; linkValueIndex < 16; linkValueIndex++)
			{
				linkValues[linkValueIndex] = ReadSingleValue(reader);
			}
			for (int linkIndex = 0; linkIndex < linkCount && linkIndex < 16; linkIndex++)
			{
				mode.AddLink(linkIds[linkIndex], linkValues[linkIndex]);
			}
			mode.MinValue = ReadSingleValue(reader);
			ReadSingleValue(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			mode.Parameter0 = ReadSingleValue(reader);
			mode.Baseline = ReadSingleValue(reader);
			mode.Tolerance = ReadSingleValue(reader);
			double[] modeValues = new double[100];
			for (int valueIndex2 = 0; valueIndex2 < 100; valueIndex2++)
			{
				modeValues[valueIndex2] = ReadSingleValue(reader);
			}
			mode.MaxValue = ReadSingleValue(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			// The raw integer is cast to the enum without a range check.
			mode.Channel = (FmMode.ChannelKind)reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			mode.Setting3 = reader.ReadInt32();
			mode.Setting4 = reader.ReadInt32();
			mode.Setting5 = reader.ReadInt32();
			mode.Setting6 = reader.ReadInt32();
			mode.Setting7 = reader.ReadInt32();
			mode.Setting8 = reader.ReadInt32();
			mode.Setting9 = reader.ReadInt32();
			mode.Setting10 = reader.ReadInt32();
			mode.Setting11 = reader.ReadInt32();
			reader.ReadInt32();
			mode.Coefficient42 = ReadSingleValue(reader);
			mode.Coefficient43 = ReadSingleValue(reader);
			mode.Coefficient44 = ReadSingleValue(reader);
			mode.Coefficient5 = ReadSingleValue(reader);
			mode.Coefficient6 = ReadSingleValue(reader);
			mode.Coefficient7 = ReadSingleValue(reader);
			mode.Coefficient8 = ReadSingleValue(reader);
			mode.Coefficient9 = ReadSingleValue(reader);
			mode.Coefficient10 = ReadSingleValue(reader);
			mode.Coefficient11 = ReadSingleValue(reader);
			mode.Coefficient12 = ReadSingleValue(reader);
			mode.Coefficient13 = ReadSingleValue(reader);
			mode.Coefficient14 = ReadSingleValue(reader);
			mode.Coefficient15 = ReadSingleValue(reader);
			mode.Coefficient16 = ReadSingleValue(reader);
			mode.Coefficient41 = ReadSingleValue(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			mode.IsVisible = IntToBool(reader.ReadInt32());
			reader.ReadInt32();
			reader.ReadInt32();
			mode.Coefficient45 = ReadSingleValue(reader);
			for (int skipIndex7 = 0; skipIndex7 < 15; skipIndex7++)
			{
				reader.ReadInt32();
			}
			for (int skipIndex8 = 0; skipIndex8 < 37; skipIndex8++)
			{
				ReadSingleValue(reader);
			}
			ReadSingleValue(reader);
			ReadSingleValue(reader);
			// Notes use the same length-prefixed layout as block labels.
			for (int labelIndex2 = 0; labelIndex2 < 60; labelIndex2++)
			{
				int labelLength2 = ReadLabelLength(reader);
				mode.Notes[labelIndex2] = ReadFixedString(reader, labelLength2);
			}
		}
		for (int nodeIndex = 0; nodeIndex < nodeCount; nodeIndex++)
		{
			string name = ReadFixedString(reader, 7);
			// Each node record has a 7-character name, followed by geometry values and skipped
			// fields.
			int addedNodeIndex = model.AddFmSeverity(name);
			ReportNode node = model.GetFmSeverity(addedNodeIndex);
			node.Description = ReadFixedString(reader, 256);
			node.Scale = ReadSingleValue(reader);
			node.Width = ReadSingleValue(reader);
			node.Height = ReadSingleValue(reader);
			for (int skipIndex9 = 0; skipIndex9 < 20; skipIndex9++)
			{
				reader.ReadInt32();
			}
			node.Left = ReadSingleValue(reader);
			node.Top = ReadSingleValue(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			node.Offset = ReadSingleValue(reader);
			for (int skipIndex10 = 0; skipIndex10 < 14; skipIndex10++)
			{
				ReadSingleValue(reader);
			}
		}
		for (int entryIndex = 0; entryIndex < entryCount; entryIndex++)
		{
			string entryName = ReadFixedString(reader, 7);
			// Entries are added and then fetched through the index AddFmPhrase returns.
			int connectionIndex = model.AddFmPhrase(entryName);
			DescriptionEntry entry = model.GetFmPhrase(connectionIndex);
			entry.Text = ReadFixedString(reader, 256);
			int sectionCode = reader.ReadInt32();
			// Codes 0 to 4 map to fixed sections. Codes 5 to 64 give FailureModeText with Level =
			// code - 5, so 7 gives Level 2. Codes 65 to 124 give BlockText with Level = code - 65,
			// so 70 gives Level 5. Codes 125 to 184 give General and leave Level unchanged. Any
			// other code leaves Section and Level as the new entry had them.
			switch (sectionCode)
			{
			case 0:
				entry.Section = DescriptionEntry.EntrySection.General;
				break;
			case 1:
				entry.Section = DescriptionEntry.EntrySection.BlockDescription;
				break;
			case 2:
				entry.Section = DescriptionEntry.EntrySection.BlockFunction;
				break;
			case 3:
				entry.Section = DescriptionEntry.EntrySection.FailureModeDescription;
				break;
			case 4:
				entry.Section = DescriptionEntry.EntrySection.FailureModeCauses;
				break;
			default:
				if (sectionCode >= 5 && sectionCode <= 64)
				{
					entry.Section = DescriptionEntry.EntrySection.FailureModeText;
					entry.Level = sectionCode - 5;
				}
				else if (sectionCode >= 65 && sectionCode <= 124)
				{
					entry.Section = DescriptionEntry.EntrySection.BlockText;
					entry.Level = sectionCode - 65;
				}
				else if (sectionCode >= 125 && sectionCode <= 184)
				{
					entry.Section = DescriptionEntry.EntrySection.General;
				}
				break;
			}
			// ParentIndex is stored without any range check.
			entry.ParentIndex = reader.ReadInt32();
			for (int skipIndex11 = 0; skipIndex11 < 20; skipIndex11++)
			{
				reader.ReadInt32();
			}
		}
		for (int portIndex = 0; portIndex < portCount; portIndex++)
		{
			// The first 7-character field of a port record is discarded.
			ReadFixedString(reader, 7);
			string portName = ReadFixedString(reader, 256);
			string portNotes = ReadFixedString(reader, 31);
			int foundIndex = -1;
			// Records match an existing port only when both name and notes are equal, ignoring
			// case under the current culture. So "Pump"/"a" and "PUMP"/"A" merge into one port
			// with two items.
			for (int searchIndex = 0; searchIndex < model.FmApPortCount(); searchIndex++)
			{
				ItemGroup existing = model.GetFmApPort(searchIndex);
				if (string.Compare(existing.Name, portName, ignoreCase: true, CultureInfo.CurrentCulture) == 0 && string.Compare(existing.Notes, portNotes, ignoreCase: true, CultureInfo.CurrentCulture) == 0)
				{
					foundIndex = searchIndex;
					break;
				}
			}
			if (foundIndex == -1)
			{
				// With no match, a new port is created under a fresh object code from the model.
				foundIndex = model.AddFmApPort(model.GetObjectCode(FaultTreeModel.ObjectType.FMAPPORT));
			}
			ItemGroup port = model.GetFmApPort(foundIndex);
			// On a match, the stored name and notes take the latest record's spelling.
			port.Name = portName;
			port.Notes = portNotes;
			string itemName = ReadFixedString(reader, 256);
			double itemValue = ReadSingleValue(reader);
			// Every port record contributes exactly one item, appended to the matched or newly
			// created port.
			port.AddItem(itemName, itemValue);
		}
		// These calls run only after every section is loaded, so they see the complete model.
		FmeaFileTransfer.ResetStructureFlags(model);
		FmeaFileTransfer.ClearRootCauseFlags(model);
		FmeaFileTransfer.SortContributorLists(model, -1);
		FmeaFileTransfer.BuildDescendantList(model, null);
	}

	/// <summary>
	/// Rejects a negative length. On a seekable stream it also rejects a length larger than the
	/// bytes left: with 10 bytes remaining, a length of 12 throws InvalidDataException. On a
	/// non-seekable stream only the negative check applies.
	/// </summary>
	private static int ReadLabelLength(BinaryReader reader)
	{
		int length = reader.ReadInt32();
		Stream stream = reader.BaseStream;
		if (length < 0 || (stream.CanSeek && length > stream.Length - stream.Position))
		{
			throw new InvalidDataException("Invalid label length in diagram file.");
		}
		return length;
	}
}
