/*
 * Serializes a reliability block diagram project into a binary format and imports a project file,
 * first trying to convert it through the PSADLL routines. WriteProjectData2 writes a header of
 * counts, then record groups in a fixed order: blocks, repeat blocks, nodes, connections, labels,
 * failure models, one extra failure-model record per Markov-linked block, library bitmaps and
 * Markov models. Each count in the header must equal the number of records written in its group.
 * WriteProjectHeader writes the allocation header, sync settings and allocation block records.
 * ImportProjectFile resets the model and the shared ItemFileNames list, reads the file, then loads
 * Markov models from the names ReadProjectFile collected. Writing also changes the model: it
 * overwrites failure-model Priority and Ratio and sets every library bitmap to Stretch mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal partial class BinaryDiagramReader
{
	/// <summary>
	/// Writes the diagram part of the file in one pass, so the order of writes is the file layout.
	/// Two index lists are built first because blocks refer to failure-model records by their
	/// position in the output, not by their index in the model. Those records are written only
	/// after all blocks, labels and other items.
	/// </summary>
	private static void WriteProjectData2(FaultTreeModel model, BinaryWriter writer)
	{
		// Holds the indices of blocks linked to a Markov model that has a parent, in block order.
		// Each such block gets one extra failure-model record later. This order must match the
		// order in which markovIndex is given out in the block loop.
		List<int> list = new List<int>();
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			if (block.LinkType == AnalysisState.LinkKind.MarkovModel && block.ParentIndex != -1)
			{
				list.Add(i);
			}
		}
		// The fault tree part (WriteProject) holds the failure models: this part holds only the ones
		// its blocks use, which the import adds again, so that a model no block uses comes back once.
		List<int> blockModels = new List<int>();
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			// Each model is added only on its first use, so the list order sets both the record
			// order and the index each block writes. For example, blocks using models 4, 2 and 4
			// give the list [4, 2], and those blocks write 0, 1 and 0.
			if (block.LinkType == AnalysisState.LinkKind.FailureModel && block.Index != -1 && !blockModels.Contains(block.Index))
			{
				blockModels.Add(block.Index);
			}
		}
		// A header of 60 integers, mostly zero. Slots 3 to 9 and slot 11 hold the record counts
		// for the groups written below, in the same order as those groups.
		int[] array = new int[60];
		array[0] = 7;
		array[3] = model.RbdBlockCount();
		array[4] = model.RbdRepeatBlockCount();
		array[5] = model.RbdNodeCount();
		array[6] = model.RbdConnectionCount();
		array[7] = model.RbdLabelCount();
		// Must stay in step with the extra records written from list. With 5 failure models used by
		// blocks and 2 Markov-linked blocks, the header says 7.
		array[8] = blockModels.Count + list.Count;
		array[9] = model.LibraryBitmapCount();
		array[10] = 1;
		array[11] = model.MarkovModelCount();
		for (int i = 0; i < 60; i++)
		{
			BinaryDiagramReader.WriteInt32(writer, array[i]);
		}
		// A second block of 20 integers, all zero, follows the header.
		array = new int[20];
		for (int i = 0; i < 20; i++)
		{
			BinaryDiagramReader.WriteInt32(writer, array[i]);
		}
		// 40 single-precision values with the first two set to 1.0 and the rest zero, followed by
		// a run of fixed-size zero fields.
		double[] scales = new double[40];
		scales[0] = 1.0;
		scales[1] = 1.0;
		for (int i = 0; i < 40; i++)
		{
			BinaryDiagramReader.WriteSingle(writer, scales[i]);
		}
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		for (int i = 0; i < 3; i++)
		{
			BinaryDiagramReader.WriteInt32(writer, 0);
		}
		BinaryDiagramReader.WriteSingle(writer, 0.0);
		for (int i = 0; i < 4; i++)
		{
			BinaryDiagramReader.WriteInt32(writer, 0);
		}
		for (int i = 0; i < 40; i++)
		{
			BinaryDiagramReader.WriteInt32(writer, 0);
		}
		for (int i = 0; i < 40; i++)
		{
			BinaryDiagramReader.WriteSingle(writer, 0.0);
		}
		int markovIndex = 0;
		double defaultX = 20.0;
		double defaultY = 20.0;
		// One record per block. Text fields use fixed widths of 33, 121, 31, 21 and 21.
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			BinaryDiagramReader.WriteFixedString(writer, 33, block.Name);
			BinaryDiagramReader.WriteFixedString(writer, 121, block.Title);
			BinaryDiagramReader.WriteFixedString(writer, 31, block.Note);
			BinaryDiagramReader.WriteFixedString(writer, 21, block.Tag);
			BinaryDiagramReader.WriteFixedString(writer, 21, block.Code);
			if (block.LinkType == AnalysisState.LinkKind.FailureModel)
			{
				// Writes the block's position in blockModels rather than the model index. A block
				// whose Index is -1 writes -1, because -1 is never added to blockModels and
				// IndexOf returns -1 for it.
				BinaryDiagramReader.WriteInt32(writer, blockModels.IndexOf(block.Index));
			}
			else if (block.LinkType == AnalysisState.LinkKind.MarkovModel && block.ParentIndex != -1)
			{
				// Markov-linked blocks point past the real failure models, in the same order as
				// list. With 5 block models, the first such block gets index 5 and the second
				// gets index 6.
				BinaryDiagramReader.WriteInt32(writer, blockModels.Count + markovIndex);
				markovIndex++;
			}
			else
			{
				// Covers blocks with no link, and Markov links whose ParentIndex is -1, which also
				// left the block out of list.
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(block.IsVisible));
			// State is stored two below its enum value, so a State of 2 is written as 0.
			BinaryDiagramReader.WriteInt32(writer, (int)block.State - 2);
			// A block with Depth -1 has no stored position, so it is stacked down a column. The
			// first such block goes at (20, 20), the next at (20, 120), and so on. Only these
			// blocks move defaultY.
			if (block.Depth == -1)
			{
				BinaryDiagramReader.WriteSingle(writer, defaultX);
				BinaryDiagramReader.WriteSingle(writer, defaultY);
				defaultY += 100.0;
			}
			else
			{
				BinaryDiagramReader.WriteSingle(writer, block.StartRange.X);
				BinaryDiagramReader.WriteSingle(writer, block.StartRange.Y);
			}
			BinaryDiagramReader.WriteInt32(writer, block.Depth);
			BinaryDiagramReader.WriteSingle(writer, block.Factor);
			// Factor is written into two slots.
			BinaryDiagramReader.WriteSingle(writer, block.Factor);
			BinaryDiagramReader.WriteSingle(writer, block.EndRange.X);
			BinaryDiagramReader.WriteSingle(writer, block.EndRange.Y);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, block.Repeat);
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			// EventType 2 is written as 0. Every other value is written as its own number.
			int overrideMode = (int)block.EventType;
			if (overrideMode == 2)
			{
				overrideMode = 0;
			}
			BinaryDiagramReader.WriteInt32(writer, overrideMode);
			BinaryDiagramReader.WriteInt32(writer, block.Step);
			BinaryDiagramReader.WriteInt32(writer, block.Divisor);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			// A Stride of -1 means no colour and is written as -1. Otherwise the colour is packed
			// with red in the low byte and alpha dropped. For example, R=0x10, G=0x20, B=0x30
			// packs to 0x302010.
			if (block.Stride != -1)
			{
				Color color = ValueConverter.ColorFromArgb(block.Stride);
				int colorValue = color.R | color.G << 8 | color.B << 16;
				BinaryDiagramReader.WriteInt32(writer, colorValue);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int j = 0; j < 3; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			for (int j = 0; j < 8; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
		}
		// Records for repeat blocks: parent id, position, sort order, then zero padding.
		for (int i = 0; i < model.RbdRepeatBlockCount(); i++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
			BinaryDiagramReader.WriteInt32(writer, repeatBlock.ParentId);
			BinaryDiagramReader.WriteSingle(writer, repeatBlock.Options.X);
			BinaryDiagramReader.WriteSingle(writer, repeatBlock.Options.Y);
			BinaryDiagramReader.WriteInt32(writer, repeatBlock.SortOrder);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int j = 0; j < 2; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
		}
		// Records for nodes. SortOrder is treated as a colour here and uses the same -1 check and
		// red-low packing as the blocks.
		for (int i = 0; i < model.RbdNodeCount(); i++)
		{
			CurveItem node = model.GetRbdNode(i);
			BinaryDiagramReader.WriteFixedString(writer, 33, node.Name);
			BinaryDiagramReader.WriteInt32(writer, node.Weight);
			BinaryDiagramReader.WriteSingle(writer, node.Options.X);
			BinaryDiagramReader.WriteSingle(writer, node.Options.Y);
			BinaryDiagramReader.WriteInt32(writer, node.ParentId);
			BinaryDiagramReader.WriteInt32(writer, 0);
			if (node.SortOrder != -1)
			{
				Color color2 = ValueConverter.ColorFromArgb(node.SortOrder);
				int colorValue2 = color2.R | color2.G << 8 | color2.B << 16;
				BinaryDiagramReader.WriteInt32(writer, colorValue2);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int j = 0; j < 10; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
		}
		// Records for connections. Each end is stored as a kind code plus an index.
		for (int i = 0; i < model.RbdConnectionCount(); i++)
		{
			SectionLayout connection = model.GetRbdConnection(i);
			BinaryDiagramReader.WriteInt32(writer, (int)connection.Orientation);
			// Blocks map to 0, repeat blocks to 1 and nodes to 2. Any other reference kind also
			// gets 0, the same as a block.
			int sourceKind = 0;
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				sourceKind = 0;
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				sourceKind = 1;
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				sourceKind = 2;
			}
			BinaryDiagramReader.WriteInt32(writer, sourceKind);
			// Connection ends are stored one below their index, as the reader takes them.
			BinaryDiagramReader.WriteInt32(writer, connection.PrimaryReference.Index - 1);
			int targetKind = 0;
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				targetKind = 0;
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				targetKind = 1;
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				targetKind = 2;
			}
			BinaryDiagramReader.WriteInt32(writer, targetKind);
			BinaryDiagramReader.WriteInt32(writer, connection.SecondaryReference.Index - 1);
			BinaryDiagramReader.WriteInt32(writer, 0);
			// Category is the connection colour, with the same -1 check and packing as block
			// colours.
			if (connection.Category != -1)
			{
				Color color3 = ValueConverter.ColorFromArgb(connection.Category);
				int colorValue3 = color3.R | color3.G << 8 | color3.B << 16;
				BinaryDiagramReader.WriteInt32(writer, colorValue3);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int j = 0; j < 10; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
		}
		for (int i = 0; i < model.RbdLabelCount(); i++)
		{
			TextAnnotation label = model.GetRbdLabel(i);
			// Labels are stored by their corners, not by size. For example, X 10 with Width 50
			// gives a right edge of 60.
			BinaryDiagramReader.WriteSingle(writer, label.Format.X);
			BinaryDiagramReader.WriteSingle(writer, label.Format.Y);
			BinaryDiagramReader.WriteSingle(writer, label.Format.X + label.Width);
			BinaryDiagramReader.WriteSingle(writer, label.Format.Y + label.Height);
			BinaryDiagramReader.WriteInt32(writer, label.Index);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteFixedString(writer, 256, label.Content);
			BinaryDiagramReader.WriteInt32(writer, (int)label.Alignment);
			BinaryDiagramReader.WriteFontDescriptor(writer, label.Title, label.FontSize, label.Layer, label.ColorArgb);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(label.ShowBorder));
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(label.IsLocked));
			BinaryDiagramReader.WriteInt32(writer, label.GroupId);
			BinaryDiagramReader.WriteInt32(writer, (int)label.Kind);
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int j = 0; j < 8; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			for (int j = 0; j < 10; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
		}
		// Clears Priority and Ratio on every failure model in the model, not only those in
		// blockModels. This changes the model itself. It must run before the next loop, which sets
		// these fields again, and before the records below read them.
		for (int i = 0; i < model.FailureModelCount(); i++)
		{
			RuleGroup failureModel = model.GetFailureModel(i);
			failureModel.Priority = -1;
			failureModel.Ratio = 0.0;
		}
		// For each block with a CCF model of Beta kind and a failure-model link, this copies the
		// CCF index and its PrimaryValue onto that failure model. When several blocks share a
		// model, the last block in order wins.
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			if (block.Level != -1)
			{
				ComponentSpec spec = model.GetCcfModel(block.Level);
				if (spec.Kind == ComponentSpec.ItemKind.Beta && block.LinkType == AnalysisState.LinkKind.FailureModel && block.Index != -1)
				{
					RuleGroup failureModel = model.GetFailureModel(block.Index);
					failureModel.Priority = block.Level;
					failureModel.Ratio = spec.PrimaryValue;
				}
			}
		}
		// Written in blockModels order, so the Nth record matches the index N that blocks wrote
		// above.
		foreach (int i in blockModels)
		{
			RuleGroup failureModel = model.GetFailureModel(i);
			BinaryDiagramReader.WriteFixedString(writer, 33, failureModel.Name);
			// Maps each model kind to its file type code. Any kind not listed keeps the default of
			// 1, the same code as Rate.
			int modelType = 1;
			if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed)
			{
				modelType = 0;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Rate)
			{
				modelType = 1;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Mttf)
			{
				modelType = 2;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Dormant)
			{
				modelType = 3;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Standby)
			{
				modelType = 4;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RateMttr)
			{
				modelType = 5;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.TimeAtRisk)
			{
				modelType = 6;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Binomial)
			{
				modelType = 7;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Poisson)
			{
				modelType = 8;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Weibull)
			{
				modelType = 9;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.FixedPhased)
			{
				modelType = 10;
			}
			else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.RatePhased)
			{
				modelType = 11;
			}
			BinaryDiagramReader.WriteInt32(writer, modelType);
			double[] parameters = new double[32];
			// FillShortParameters fills the 32 slots, which are then written as single-precision
			// values.
			BinaryDiagramReader.FillShortParameters(model, failureModel, parameters);
			for (int j = 0; j < 32; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, parameters[j]);
			}
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteFixedString(writer, 121, failureModel.Comment);
			// The flag is 1 only when the Beta pass above attached a CCF model to this failure
			// model.
			if (failureModel.Priority != -1)
			{
				BinaryDiagramReader.WriteInt32(writer, 1);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WriteInt32(writer, -1);
			for (int j = 0; j < 8; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WriteSingle(writer, failureModel.Ratio);
			for (int j = 0; j < 9; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
			// The CCF name stays empty when no Beta CCF model was attached.
			string ccfName = "";
			if (failureModel.Priority != -1)
			{
				ccfName = model.GetCcfModel(failureModel.Priority).Name;
			}
			BinaryDiagramReader.WriteFixedString(writer, 33, ccfName);
		}
		// One extra failure-model record per Markov-linked block, in list order. The record at
		// position i matches the index blockModels.Count + i that its block wrote. It has type 0
		// and all-zero parameters. Its name is "M_" plus the Markov model name.
		for (int i = 0; i < list.Count; i++)
		{
			ComponentRecord block = model.GetRbdBlock(list[i]);
			MarkovModel markov = model.GetMarkovModel(block.ParentIndex);
			ComponentSpec spec = null;
			if (block.Level != -1)
			{
				spec = model.GetCcfModel(block.Level);
			}
			string markovName = "M_" + markov.Name;
			BinaryDiagramReader.WriteFixedString(writer, 33, markovName);
			BinaryDiagramReader.WriteInt32(writer, 0);
			double[] emptyParameters = new double[32];
			for (int j = 0; j < 32; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, emptyParameters[j]);
			}
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteSingle(writer, 0.0);
			BinaryDiagramReader.WriteFixedString(writer, 121, markov.Description);
			if (block.Level != -1)
			{
				BinaryDiagramReader.WriteInt32(writer, 1);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			// Where ordinary failure-model records write -1, this record writes the Markov model
			// index, which ties it to its Markov model.
			BinaryDiagramReader.WriteInt32(writer, block.ParentIndex);
			for (int j = 0; j < 8; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			// A CCF model that is not Beta still sets the flag above and the name below, but
			// writes a zero factor.
			if (spec != null && spec.Kind == ComponentSpec.ItemKind.Beta)
			{
				BinaryDiagramReader.WriteSingle(writer, spec.PrimaryValue);
			}
			else
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
			for (int j = 0; j < 9; j++)
			{
				BinaryDiagramReader.WriteSingle(writer, 0.0);
			}
			string specName = "";
			if (spec != null)
			{
				specName = spec.Name;
			}
			BinaryDiagramReader.WriteFixedString(writer, 33, specName);
		}
		// Records for library bitmaps. Writing them also sets each image's Mode to Stretch in the
		// model.
		for (int i = 0; i < model.LibraryBitmapCount(); i++)
		{
			ImageItem image = model.GetLibraryBitmap(i);
			BinaryDiagramReader.WriteFixedString(writer, 33, image.Name);
			BinaryDiagramReader.WriteFixedString(writer, 121, image.Title);
			BinaryDiagramReader.WriteFixedString(writer, 256, image.FilePath);
			image.Mode = ImageItem.DisplayMode.Stretch;
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int j = 0; j < 4; j++)
			{
				BinaryDiagramReader.WriteDouble(writer, 0.0);
			}
			for (int j = 0; j < 4; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
		}
		// Records for Markov models. The file name comes from ItemFileNames at the same index, or
		// is empty when the list is shorter than the number of models.
		for (int i = 0; i < model.MarkovModelCount(); i++)
		{
			MarkovModel markov = model.GetMarkovModel(i);
			BinaryDiagramReader.WriteFixedString(writer, 33, markov.Name);
			BinaryDiagramReader.WriteFixedString(writer, 121, markov.Description);
			if (i < BinaryDiagramReader.ItemFileNames.Count)
			{
				BinaryDiagramReader.WriteFixedString(writer, 256, BinaryDiagramReader.ItemFileNames[i]);
			}
			else
			{
				BinaryDiagramReader.WriteFixedString(writer, 256, "");
			}
			BinaryDiagramReader.WriteFixedString(writer, 256, "");
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int j = 0; j < 101; j++)
			{
				BinaryDiagramReader.WriteDouble(writer, 0.0);
			}
			for (int j = 0; j < 101; j++)
			{
				BinaryDiagramReader.WriteDouble(writer, 0.0);
			}
			for (int j = 0; j < 101; j++)
			{
				BinaryDiagramReader.WriteDouble(writer, 0.0);
			}
			// The flag is inverted: an enabled model writes 0 and a disabled one writes 1.
			if (markov.IsEnabled)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, 1);
			}
			for (int j = 0; j < 12; j++)
			{
				BinaryDiagramReader.WriteDouble(writer, 0.0);
			}
			for (int j = 0; j < 3; j++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
		}
	}

	/// <summary>
	/// Writes the allocation header. Slot 0 is 1 and slot 3 is the allocation block count. Then
	/// come the sync settings, 200 zero integers, 200 zero doubles and one record per allocation
	/// block. SyncNames, SyncValues and SyncTags are read at indices 0 to 5, as are each block's
	/// Weights and Offsets.
	/// </summary>
	private static void WriteProjectHeader(FaultTreeModel model, BinaryWriter writer)
	{
		int[] array = new int[60];
		array[0] = 1;
		array[3] = model.AllocationBlockCount();
		for (int i = 0; i < 60; i++)
		{
			BinaryDiagramReader.WriteInt32(writer, array[i]);
		}
		BinaryDiagramReader.WriteFixedString(writer, 33, model.SyncSourceName);
		BinaryDiagramReader.WriteFixedString(writer, 256, model.SyncTargetName);
		BinaryDiagramReader.WriteInt32(writer, (int)model.SyncMode);
		BinaryDiagramReader.WriteInt32(writer, (int)model.SyncTimeUnit);
		BinaryDiagramReader.WriteInt32(writer, (int)model.SyncScaleMode);
		BinaryDiagramReader.WriteDouble(writer, model.SyncScaleX);
		BinaryDiagramReader.WriteDouble(writer, model.SyncScaleY);
		BinaryDiagramReader.WriteDouble(writer, model.SyncScaleZ);
		BinaryDiagramReader.WriteDouble(writer, model.SyncScaleW);
		BinaryDiagramReader.WriteInt32(writer, model.SyncSlots);
		for (int j = 0; j < 6; j++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 33, model.SyncNames[j]);
		}
		for (int j = 0; j < 6; j++)
		{
			BinaryDiagramReader.WriteDouble(writer, model.SyncValues[j]);
		}
		BinaryDiagramReader.WriteInt32(writer, model.SyncMaxSlots);
		for (int k = 0; k < 6; k++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 33, model.SyncTags[k]);
		}
		for (int l = 0; l < 200; l++)
		{
			BinaryDiagramReader.WriteInt32(writer, 0);
		}
		for (int l = 0; l < 200; l++)
		{
			BinaryDiagramReader.WriteDouble(writer, 0.0);
		}
		for (int m = 0; m < model.AllocationBlockCount(); m++)
		{
			EventParameters allocation = model.GetAllocationBlock(m);
			BinaryDiagramReader.WriteFixedString(writer, 33, allocation.Name);
			BinaryDiagramReader.WriteFixedString(writer, 256, allocation.Description);
			BinaryDiagramReader.WriteInt32(writer, allocation.Index);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(allocation.IsEnabled));
			BinaryDiagramReader.WriteInt32(writer, allocation.Type);
			BinaryDiagramReader.WriteInt32(writer, allocation.Subtype);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(allocation.IsFixed));
			BinaryDiagramReader.WriteDouble(writer, allocation.Minimum);
			BinaryDiagramReader.WriteDouble(writer, allocation.Maximum);
			for (int n = 0; n < 6; n++)
			{
				BinaryDiagramReader.WriteInt32(writer, allocation.Weights[n]);
			}
			for (int n = 0; n < 6; n++)
			{
				BinaryDiagramReader.WriteDouble(writer, allocation.Offsets[n]);
			}
			BinaryDiagramReader.WriteDouble(writer, allocation.Shift);
			BinaryDiagramReader.WriteDouble(writer, allocation.Bias);
			BinaryDiagramReader.WriteDouble(writer, allocation.Multiplier);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteDouble(writer, 0.0);
			BinaryDiagramReader.WriteInt32(writer, allocation.Divisor);
			BinaryDiagramReader.WriteInt32(writer, 0);
			for (int n = 0; n < 18; n++)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			for (int n = 0; n < 20; n++)
			{
				BinaryDiagramReader.WriteDouble(writer, 0.0);
			}
		}
	}

	/// <summary>
	/// Has an empty body, so calling it does nothing.
	/// </summary>
	public static void ReservedHook()
	{
	}

	/// <summary>
	/// Returns false when the file does not exist or ReadProjectFile rejects it. Returns true once
	/// the file has been read. Unless the file is missing, the model is reset and emptied before
	/// reading, so it holds no old data even when the import fails.
	/// </summary>
	public static bool ImportProjectFile(FaultTreeModel model, string fileName)
	{
		if (!File.Exists(fileName))
		{
			return false;
		}
		model.ResetState();
		// Cleared so that the Markov file names ReadProjectFile collects line up by index with
		// this file's Markov models.
		BinaryDiagramReader.ItemFileNames.Clear();
		FaultTreeModel emptyModel = new FaultTreeModel("");
		model.CopyFrom(emptyModel);
		bool result;
		try
		{
			string path = fileName;
			// The conversion attempt is optional. If it is rejected, fails or throws, a message is
			// shown and the original file is read as it is.
			try
			{
				// A zero status means validation failed, so the open and save calls are skipped.
				int status = BinaryDiagramReader.PSADLLValidate(500, 866958371);
				if (status == 0)
				{
					MessageHelper.ShowMessage(Translator.Translate("Invalid conversion key - import will continue assuming version 11.2"));
				}
				else
				{
					status = BinaryDiagramReader.PSADLLOpenProject(fileName);
					if (status != 1)
					{
						MessageHelper.ShowMessage(Translator.Translate("Error converting file - import will continue assuming version 11.2"));
					}
					else
					{
						DateTime now = DateTime.Now;
						// Adding the current tick count to the name keeps each temporary converted
						// file name distinct.
						path = Path.GetTempPath() + "ftp" + now.Ticks.ToString() + ".psa";
						status = BinaryDiagramReader.PSADLLSaveProject(path);
						if (status != 1)
						{
							MessageHelper.ShowMessage(Translator.Translate("Error saving temporary converted file - import will continue assuming version 11.2"));
							// If saving fails, the import falls back to reading the original file.
							path = fileName;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error converting file - import will continue assuming version 11.2"), ex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read);
			BinaryReader binaryReader = new BinaryReader(input);
			// If ReadProjectFile returns false, the reader and stream are closed and the method
			// returns false.
			if (!BinaryDiagramReader.ReadProjectFile(model, binaryReader, true, true))
			{
				binaryReader.Close();
				input.Close();
				result = false;
			}
			else
			{
				model.FlagOne = true;
				binaryReader.Close();
				input.Close();
				// Each Markov model whose file name collected during reading is non-empty is
				// loaded from that file. This relies on ItemFileNames having an entry for every
				// Markov model.
				for (int i = 0; i < model.MarkovModelCount(); i++)
				{
					if (BinaryDiagramReader.ItemFileNames[i].Length > 0)
					{
						MarkovModel markov = model.GetMarkovModel(i);
						BinaryDiagramReader.LoadModelFromFile(markov, BinaryDiagramReader.ItemFileNames[i]);
					}
				}
				// Refreshes the diagram layout and clears the progress and status display before
				// validation runs.
				DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
				ProgressIndicator.HideProgress();
				StatusDisplay.SetStatus("");
				// The method returns true whatever the validation finds. The result only decides
				// whether the dialog is shown.
				ResultList validation = ProjectDataManager.ValidateProjectData(model, true);
				if (!validation.IsDirty)
				{
					ValidateProjectForm validateProjectForm = new ValidateProjectForm(model, validation);
					validateProjectForm.ShowDialog();
				}
				result = true;
			}
		}
		catch (Exception ex2)
		{
			// Any exception from reading or the follow-up steps resets the model again, clears
			// progress and status, and reports the error.
			model.ResetState();
			ProgressIndicator.HideProgress();
			StatusDisplay.SetStatus("");
			ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading file"), ex2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			result = false;
		}
		return result;
	}
}
