/*
 * Writes two sections of a FaultTreeModel to a BinaryWriter as a fixed-layout binary stream. The
 * first section holds the prediction blocks, the tasks and the block-task links. The second holds
 * the FMECA layers, failure modes, severity rows, phrases and numbered items. Each section starts
 * with a header that carries the record counts, and the records follow in the same order as those
 * counts. Zero-valued slots fill unused positions so that every record keeps its size.
 * WriteEntities overwrites each block's Index while it runs, so any earlier value is lost.
 */
using System;
using System.IO;

internal partial class BinaryDiagramReader
{
	/// <summary>
	/// The output order is: a header of 10 ints, 10 ints and 10 singles; one record per block; a
	/// single zero int; one record per task; then one record per link, taken block by block.
	/// </summary>
	private static void WriteEntities(FaultTreeModel model, BinaryWriter writer)
	{
		// Links are counted before anything is written because the count goes into the header,
		// ahead of the link records. The final loop must write exactly this many records. For
		// example, blocks with 2 and 3 links give 5.
		int linkCount = 0;
		for (int i = 0; i < model.PdBlockCount(); i++)
		{
			RbdBlock block = model.GetPdBlock(i);
			linkCount += block.Links.Count;
		}
		// Only slots 0, 3 and 4 carry values: the block count, the task count and the link count.
		// The other seven stay zero.
		int[] header = new int[10];
		header[0] = model.PdBlockCount();
		header[3] = model.PdTaskCount();
		header[4] = linkCount;
		int j;
		for (j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, header[j]);
		}
		// Both of the following header groups are written as all zeros.
		int[] headerInts = new int[10];
		for (j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, headerInts[j]);
		}
		double[] headerDoubles = new double[10];
		for (int k = 0; k < 10; k++)
		{
			BinaryDiagramReader.WriteSingle(writer, headerDoubles[k]);
		}
		// Index is used here as a temporary flag. It is cleared on every block first so that a
		// value left from an earlier run cannot leak into the output.
		for (int l = 0; l < model.PdBlockCount(); l++)
		{
			RbdBlock block = model.GetPdBlock(l);
			block.Index = 0;
		}
		// Marks each block that another block names as its source. For example, if block 2 has
		// SourceIndex 0, block 0 gets Index 1. SourceIndex must be -1 or a valid position in the
		// block list.
		for (int m = 0; m < model.PdBlockCount(); m++)
		{
			RbdBlock block = model.GetPdBlock(m);
			if (block.SourceIndex != -1)
			{
				model.GetPdBlock(block.SourceIndex).Index = 1;
			}
		}
		for (int n = 0; n < model.PdBlockCount(); n++)
		{
			RbdBlock block = model.GetPdBlock(n);
			BinaryDiagramReader.WriteFixedString(writer, 21, block.Name);
			BinaryDiagramReader.WriteInt32(writer, block.SourceIndex);
			BinaryDiagramReader.WriteInt32(writer, (int)block.Kind);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			// A marked source block writes 2 in this slot; every other block writes 0.
			if (block.Index == 1)
			{
				BinaryDiagramReader.WriteInt32(writer, 2);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteSingle(writer, block.Minimum);
			BinaryDiagramReader.WriteSingle(writer, block.Maximum);
			BinaryDiagramReader.WriteSingle(writer, block.Weight);
			BinaryDiagramReader.WriteSingle(writer, block.Tolerance);
			BinaryDiagramReader.WriteFixedString(writer, 31, block.Notes);
			BinaryDiagramReader.WriteFixedString(writer, 21, block.Comment);
			BinaryDiagramReader.WriteFixedString(writer, 21, block.Unit);
			BinaryDiagramReader.WriteFixedString(writer, 21, block.Expression);
			BinaryDiagramReader.WriteFixedString(writer, 121, block.Label);
			BinaryDiagramReader.WriteFixedString(writer, 221, block.Caption);
			BinaryDiagramReader.WriteInt32(writer, 1);
			// Exactly 50 level/weight pairs are always written. Extra entries are dropped and
			// missing ones stay zero. For example, 3 entries give 3 real pairs followed by 47 zero
			// pairs.
			int[] entryCodes = new int[50];
			double[] entryValues = new double[50];
			for (j = 0; j < block.Entries.Length; j++)
			{
				if (j < 50)
				{
					entryCodes[j] = block.Entries[j].Level;
					entryValues[j] = block.Entries[j].Weight;
				}
			}
			for (j = 0; j < 50; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, entryCodes[j]);
				BinaryDiagramReader.WriteSingle(writer, entryValues[j]);
			}
			// Values are capped at 20 in the same way: entries past index 19 are ignored, and
			// short arrays are padded with zeros.
			double[] values = new double[20];
			for (j = 0; j < block.Values.Length; j++)
			{
				if (j < 20)
				{
					values[j] = block.Values[j];
				}
			}
			for (j = 0; j < 20; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, values[j]);
			}
			// Kind is used directly as an index into the catalog, so it must be a valid position
			// there. When the entry's MinIndex maps to the default kind, the block's option fields
			// are written.
			ScenarioData scenario = CodeRegistry.Catalog[(int)block.Kind];
			CodeRegistry.CatalogKind kind = (CodeRegistry.CatalogKind)scenario.MinIndex;
			if (kind == default(CodeRegistry.CatalogKind))
			{
				BinaryDiagramReader.WriteInt32(writer, (int)block.Options.Kind);
				BinaryDiagramReader.WriteSingle(writer, block.Options.Mean);
				BinaryDiagramReader.WriteSingle(writer, block.Options.StandardDeviation);
				BinaryDiagramReader.WriteSingle(writer, block.Options.LowerLimit);
				BinaryDiagramReader.WriteSingle(writer, block.Options.UpperLimit);
				BinaryDiagramReader.WriteInt32(writer, block.Options.SampleCount);
				BinaryDiagramReader.WriteInt32(writer, block.Options.Seed);
				BinaryDiagramReader.WriteSingle(writer, block.Options.Shape);
				BinaryDiagramReader.WriteSingle(writer, block.Options.Scale);
				BinaryDiagramReader.WriteSingle(writer, block.Options.Location);
				BinaryDiagramReader.WriteSingle(writer, block.Options.Rate);
				BinaryDiagramReader.WriteInt32(writer, block.Options.Order);
				BinaryDiagramReader.WriteSingle(writer, block.Options.Time);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
			BinaryDiagramReader.WriteSingle(writer, block.Threshold);
			BinaryDiagramReader.WriteSingle(writer, block.Limit);
			// At most 19 codes are written; any shortfall is padded with zeros.
			int[] codes = new int[19];
			for (int k = 0; k < block.Codes.Length; k++)
			{
				if (k < 19)
				{
					codes[k] = block.Codes[k];
				}
			}
			for (int i = 0; i < 19; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, codes[i]);
			}
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(block.IsLocked));
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(block.IsExpanded));
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(block.IsVisible));
			BinaryDiagramReader.WriteSingle(writer, block.Gain);
			BinaryDiagramReader.WriteSingle(writer, block.Loss);
			BinaryDiagramReader.WriteSingle(writer, block.Margin);
			BinaryDiagramReader.WriteSingle(writer, block.Bias);
			// Coefficients is read at indexes 0 to 7 with no length check, so it must hold at
			// least eight values.
			for (int l = 0; l < 8; l++)
			{
				BinaryDiagramReader.WriteSingle(writer, block.Coefficients[l]);
			}
			BinaryDiagramReader.WriteSingle(writer, block.Cutoff);
			BinaryDiagramReader.WriteFixedString(writer, 31, block.Category);
			// Each block record ends with 100 zero ints.
			for (int k = 0; k < 100; k++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
		}
		// This single zero int separates the block records from the task records.
		BinaryDiagramReader.WriteInt32(writer, 0);
		// Each task record holds the name, index, interval, kind, two texts, duration and enabled
		// flag. These are followed by 9 zero ints, then 10 zero ints and 10 zero singles.
		for (int k = 0; k < model.PdTaskCount(); k++)
		{
			PdTask task = model.GetPdTask(k);
			BinaryDiagramReader.WriteFixedString(writer, 21, task.Name);
			BinaryDiagramReader.WriteInt32(writer, task.Index);
			BinaryDiagramReader.WriteSingle(writer, task.Interval);
			BinaryDiagramReader.WriteInt32(writer, (int)task.Kind);
			BinaryDiagramReader.WriteFixedString(writer, 121, task.Description);
			BinaryDiagramReader.WriteFixedString(writer, 221, task.Notes);
			BinaryDiagramReader.WriteSingle(writer, task.Duration);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(task.IsEnabled));
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int i = 0; i < 10; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			for (int i = 0; i < 10; i++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
		}
		// A link refers to its block by the loop position k, so the order of block records defines
		// these references. The records written here must total the linkCount placed in header
		// slot 4.
		for (int k = 0; k < model.PdBlockCount(); k++)
		{
			RbdBlock block = model.GetPdBlock(k);
			for (int i = 0; i < block.Links.Count; i++)
			{
				Link link = block.Links[i];
				BinaryDiagramReader.WriteInt32(writer, k);
				BinaryDiagramReader.WriteInt32(writer, link.TaskIndex);
				BinaryDiagramReader.WriteSingle(writer, link.Quantity);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteFixedString(writer, 221, link.Notes);
				BinaryDiagramReader.WriteInt32(writer, 0);
				for (j = 0; j < 10; j++)
				{
					BinaryDiagramReader.WriteInt32(writer, 0);
				}
				for (j = 0; j < 10; j++)
				{
					BinaryDiagramReader.WriteSingle(writer, 0.0);
				}
			}
		}
	}

	/// <summary>
	/// Writes the FMECA section. The order is: a 60-int header, 10 singles, root strings, 60 search
	/// terms, reserved values, the two 100-slot record tables, the frame count and padding. Then
	/// come the layer, mode, severity, phrase and item records, in the order of header slots 3 to
	/// 7.
	/// </summary>
	private static void WriteProjectData(FaultTreeModel model, BinaryWriter writer)
	{
		// Items are totalled across all groups for header slot 7. The last loop of the method
		// writes exactly that many item records.
		int itemCount = 0;
		for (int i = 0; i < model.FmApPortCount(); i++)
		{
			ItemGroup group = model.GetFmApPort(i);
			itemCount += group.Items.Count;
		}
		int[] header = new int[60];
		// Slot 0 is always 10. Slots 3 to 7 hold the layer, mode, severity, phrase and item
		// counts, and every other slot is zero.
		header[0] = 10;
		header[3] = model.FmBlockCount();
		header[4] = model.FmModeCount();
		header[5] = model.FmSeverityCount();
		header[6] = model.FmPhraseCount();
		header[7] = itemCount;
		int j;
		for (j = 0; j < 60; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, header[j]);
		}
		double[] headerDoubles = new double[10];
		for (j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteSingle(writer, headerDoubles[j]);
		}
		BinaryDiagramReader.WriteFixedString(writer, 21, model.RootBlockName);
		BinaryDiagramReader.WriteFixedString(writer, 41, model.RootDescription);
		BinaryDiagramReader.WriteFixedString(writer, 41, model.SelectedPath);
		BinaryDiagramReader.WriteFixedString(writer, 41, model.OutputPath);
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		// SearchTerms is indexed from 0 to 59 with no check, so it must have at least 60 entries.
		for (j = 0; j < 60; j++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 256, model.SearchTerms[j]);
		}
		double[] reservedValues = new double[100];
		for (j = 0; j < 100; j++)
		{
			BinaryDiagramReader.WriteSingle(writer, reservedValues[j]);
		}
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		BinaryDiagramReader.WriteInt32(writer, 0);
		BinaryDiagramReader.WriteInt32(writer, 0);
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		// At most 100 records are stored. The count is written, followed by two 100-slot tables
		// (RpnValue, then RpnrValue), zero-padded past the count. For example, 130 records write a
		// count of 100 and the first 100 records. 40 records write 40 real slots and 60 zeros in
		// each table.
		int recordCount = model.ItemRecords.Count;
		if (recordCount > 100)
		{
			recordCount = 100;
		}
		BinaryDiagramReader.WriteInt32(writer, recordCount);
		int[] recordIds = new int[100];
		for (j = 0; j < recordCount; j++)
		{
			recordIds[j] = model.ItemRecords[j].RpnValue;
		}
		for (j = 0; j < 100; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, recordIds[j]);
		}
		int[] recordValues = new int[100];
		for (j = 0; j < recordCount; j++)
		{
			recordValues[j] = model.ItemRecords[j].RpnrValue;
		}
		for (j = 0; j < 100; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, recordValues[j]);
		}
		// The frame count is capped at 10 and only the count itself is written. The 97 ints and 98
		// singles that follow are all zeros.
		int frameCount = model.DisplayFrameCount;
		if (frameCount > 10)
		{
			frameCount = 10;
		}
		BinaryDiagramReader.WriteInt32(writer, frameCount);
		for (j = 0; j < 97; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, 0);
		}
		for (j = 0; j < 98; j++)
		{
			BinaryDiagramReader.WriteSingle(writer, 0.0);
		}
		// Each layer record is written field by field in a fixed order. The zero runs hold its
		// size, so the order of these fields must not change.
		for (j = 0; j < model.FmBlockCount(); j++)
		{
			ModelData layer = model.GetFmBlock(j);
			BinaryDiagramReader.WriteFixedString(writer, 21, layer.Name);
			BinaryDiagramReader.WriteFixedString(writer, 256, layer.Title);
			BinaryDiagramReader.WriteFixedString(writer, 256, layer.Label);
			BinaryDiagramReader.WriteFixedString(writer, 31, layer.Author);
			BinaryDiagramReader.WriteFixedString(writer, 31, layer.Comment);
			BinaryDiagramReader.WriteFixedString(writer, 21, layer.Source);
			BinaryDiagramReader.WriteFixedString(writer, 21, layer.Reference);
			int i;
			for (i = 0; i < 60; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WriteInt32(writer, layer.Index);
			BinaryDiagramReader.WriteInt32(writer, layer.Scale);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(layer.IsFlagged));
			BinaryDiagramReader.WriteInt32(writer, layer.Height);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(layer.IsLocked));
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(layer.IsVisible));
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(layer.IsRequired));
			for (i = 0; i < 11; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteSingle(writer, layer.Multiplier);
			BinaryDiagramReader.WriteSingle(writer, layer.MinValue);
			// The 100 zero singles fall between MinValue and MaxValue, so MaxValue and the fields
			// after it are stored after this block.
			double[] padding = new double[100];
			for (i = 0; i < 100; i++)
			{
				BinaryDiagramReader.WriteSingle(writer, padding[i]);
			}
			BinaryDiagramReader.WriteSingle(writer, layer.MaxValue);
			BinaryDiagramReader.WriteSingle(writer, layer.Baseline);
			BinaryDiagramReader.WriteSingle(writer, layer.Tolerance);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(layer.IsEnabled));
			BinaryDiagramReader.WriteInt32(writer, layer.Mode);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient5);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient6);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient7);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient8);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient9);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient10);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient11);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient12);
			BinaryDiagramReader.WriteSingle(writer, layer.Coefficient28);
			for (i = 0; i < 7; i++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
			BinaryDiagramReader.WriteFixedString(writer, 256, layer.Footer);
			// Each of the 60 labels is written as a length prefix followed by a string of that
			// width. The length is the character count plus one. For example, "Pump" writes 5,
			// then "Pump" with width 5. Labels must hold 60 non-null strings.
			for (i = 0; i < 60; i++)
			{
				int labelLength = layer.Labels[i].Length + 1;
				BinaryDiagramReader.WriteInt32(writer, labelLength);
				BinaryDiagramReader.WriteFixedString(writer, labelLength, layer.Labels[i]);
			}
		}
		for (j = 0; j < model.FmModeCount(); j++)
		{
			FmMode mode = model.GetFmMode(j);
			// The stored id defaults to the mode's 1-based position. If the name ends in a dot and
			// one character, that character is used instead. If it ends in a dot and two
			// characters, those two are used. For example: "M.7" gives "7", "M.12" gives "12", and
			// a plain name "Mode" at j = 2 gives "3".
			int number = j + 1;
			string suffix = number.ToString();
			// The one-character check comes first, so for "A.B.1" the result is "1". Name must not
			// be null.
			if (mode.Name.Length > 2 && mode.Name.Substring(mode.Name.Length - 2, 1) == ".")
			{
				suffix = mode.Name.Substring(mode.Name.Length - 1);
			}
			else if (mode.Name.Length > 3 && mode.Name.Substring(mode.Name.Length - 3, 1) == ".")
			{
				suffix = mode.Name.Substring(mode.Name.Length - 2);
			}
			// The id is written with width 3, which fits the two-character suffix case.
			BinaryDiagramReader.WriteFixedString(writer, 3, suffix);
			BinaryDiagramReader.WriteFixedString(writer, 256, mode.Label);
			int i;
			for (i = 0; i < 60; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WriteFixedString(writer, 256, mode.Note);
			BinaryDiagramReader.WriteInt32(writer, mode.ItemIndex);
			BinaryDiagramReader.WriteInt32(writer, mode.ParentIndex);
			// At most 16 links per mode are stored. The count is written, then 16 target indexes
			// and 16 weights, with zeros past the count.
			int linkCount = mode.Links.Count;
			if (linkCount > 16)
			{
				linkCount = 16;
			}
			BinaryDiagramReader.WriteInt32(writer, linkCount);
			int[] targets = new int[16];
			for (i = 0; i < linkCount; i++)
			{
				targets[i] = mode.Links[i].Index;
			}
			for (i = 0; i < 16; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, targets[i]);
			}
			double[] weights = new double[16];
			for (i = 0; i < linkCount; i++)
			{
				weights[i] = mode.Links[i].Value;
			}
			for (i = 0; i < 16; i++)
			{
				BinaryDiagramReader.WriteSingle(writer, weights[i]);
			}
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter1);
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter0);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter3);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter4);
			// As in the layer record, 100 zero singles sit between Parameter4 and Parameter2.
			double[] padding = new double[100];
			for (i = 0; i < 100; i++)
			{
				BinaryDiagramReader.WriteSingle(writer, padding[i]);
			}
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter2);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, (int)mode.Kind);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting3);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting4);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting5);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting6);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting7);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting8);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting9);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting10);
			BinaryDiagramReader.WriteInt32(writer, mode.Setting11);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter42);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter43);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter44);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter5);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter6);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter7);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter8);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter9);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter10);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter11);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter12);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter13);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter14);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter15);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter16);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter41);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(mode.IsExpanded));
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteSingle(writer, mode.Parameter45);
			for (i = 0; i < 15; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			for (i = 0; i < 37; i++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			// The 60 notes use the same length-prefixed layout as the layer labels, with length =
			// characters + 1. Notes must hold 60 non-null strings.
			for (i = 0; i < 60; i++)
			{
				int fieldLength = mode.Notes[i].Length + 1;
				BinaryDiagramReader.WriteInt32(writer, fieldLength);
				BinaryDiagramReader.WriteFixedString(writer, fieldLength, mode.Notes[i]);
			}
		}
		// Each severity record holds a name of width 7, a description, scale, width and height,
		// and 20 zero ints. These are followed by left, top, three zero ints, the offset and 14
		// zero singles.
		for (j = 0; j < model.FmSeverityCount(); j++)
		{
			ReportNode node = model.GetFmSeverity(j);
			BinaryDiagramReader.WriteFixedString(writer, 7, node.Name);
			BinaryDiagramReader.WriteFixedString(writer, 256, node.Description);
			BinaryDiagramReader.WriteSingle(writer, node.Scale);
			BinaryDiagramReader.WriteSingle(writer, node.Width);
			BinaryDiagramReader.WriteSingle(writer, node.Height);
			int i;
			for (i = 0; i < 20; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WriteSingle(writer, node.Left);
			BinaryDiagramReader.WriteSingle(writer, node.Top);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteSingle(writer, node.Offset);
			for (i = 0; i < 14; i++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
		}
		// Each phrase record holds an id of width 7, the text, a section code, the parent index
		// and 20 zero ints.
		for (j = 0; j < model.FmPhraseCount(); j++)
		{
			DescriptionEntry entry = model.GetFmPhrase(j);
			BinaryDiagramReader.WriteFixedString(writer, 7, entry.Id);
			BinaryDiagramReader.WriteFixedString(writer, 256, entry.Text);
			// The section code is 0 for the default section and 1 to 4 for the four fixed
			// sections. For the two text sections it is a base plus Level. For example,
			// FailureModeText at Level 3 gives 8, and BlockText at Level 0 gives 65. A section
			// that matches no branch keeps 0.
			int sectionCode = 0;
			if (entry.Section == default(DescriptionEntry.EntrySection))
			{
				sectionCode = 0;
			}
			else if (entry.Section == DescriptionEntry.EntrySection.BlockDescription)
			{
				sectionCode = 1;
			}
			else if (entry.Section == DescriptionEntry.EntrySection.BlockFunction)
			{
				sectionCode = 2;
			}
			else if (entry.Section == DescriptionEntry.EntrySection.FailureModeDescription)
			{
				sectionCode = 3;
			}
			else if (entry.Section == DescriptionEntry.EntrySection.FailureModeCauses)
			{
				sectionCode = 4;
			}
			else if (entry.Section == DescriptionEntry.EntrySection.FailureModeText)
			{
				sectionCode = 5 + entry.Level;
			}
			else if (entry.Section == DescriptionEntry.EntrySection.BlockText)
			{
				sectionCode = 65 + entry.Level;
			}
			BinaryDiagramReader.WriteInt32(writer, sectionCode);
			BinaryDiagramReader.WriteInt32(writer, entry.ParentIndex);
			for (int i = 0; i < 20; i++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
		}
		// Items are numbered from 1 across all groups without resetting, and each id is "A" plus
		// that number. For example, groups with 2 and 1 items give A1, A2 and A3. Each item record
		// repeats its group's name and notes before the item's label and value.
		int itemNumber = 0;
		for (j = 0; j < model.FmApPortCount(); j++)
		{
			ItemGroup group = model.GetFmApPort(j);
			for (int i = 0; i < group.Items.Count; i++)
			{
				itemNumber++;
				BinaryDiagramReader.WriteFixedString(writer, 7, "A" + itemNumber.ToString());
				BinaryDiagramReader.WriteFixedString(writer, 256, group.Name);
				BinaryDiagramReader.WriteFixedString(writer, 31, group.Notes);
				BinaryDiagramReader.WriteFixedString(writer, 256, group.Items[i].Label);
				BinaryDiagramReader.WriteSingle(writer, group.Items[i].Value);
			}
		}
	}
}
