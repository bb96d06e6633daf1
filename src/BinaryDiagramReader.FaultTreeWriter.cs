/*
 * Writes a FaultTreeModel to a BinaryWriter as one fixed-layout binary project. The layout starts
 * with three 16-bit values, an 80-slot integer header of counts and settings, and blocks of link
 * settings and layout numbers. Fixed-size records follow for primary events, gates, unconditional
 * failure models with generic parameters, event tree branches and column headers, consequences and
 * CCF models. After those come label records, bitmaps, Markov models, groups and a trailing
 * settings block. The static ItemFileNames list is rebuilt first and read again when Markov
 * records are written. Texts attached to objects are collected as tokens while their owners are
 * written, then emitted as label records whose numbers the owners already hold.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

internal partial class BinaryDiagramReader
{
	/// <summary>
	/// Records are written in a fixed order, and every record is padded to a fixed size, so each
	/// field's position depends on every write before it. fileName is used only to build the Markov
	/// model file paths. Writing changes the model: each primary event's Weight is set to 0. The
	/// method returns true after the final padding block.
	/// </summary>
	public static bool WriteProject(FaultTreeModel model, BinaryWriter writer, string fileName)
	{
		// The list is cleared so that entry j is the path of Markov model j when the Markov
		// records are written near the end.
		BinaryDiagramReader.ItemFileNames.Clear();
		string directoryName = Path.GetDirectoryName(fileName);
		string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
		for (int i = 0; i < model.MarkovModelCount(); i++)
		{
			MarkovModel markovModel = model.GetMarkovModel(i);
			// For example, fileName "C:\data\plant.fta" with a Markov model named Pump gives
			// "C:\data\plant_Pump.mkv". A fileName with no directory part gives "plant_Pump.mkv",
			// because no backslash is added.
			string markovFileName = directoryName;
			if (markovFileName.Length > 0)
			{
				markovFileName += "\\";
			}
			markovFileName = string.Concat(new string[]
			{
				markovFileName,
				fileNameWithoutExtension,
				"_",
				markovModel.Name,
				".mkv"
			});
			BinaryDiagramReader.ItemFileNames.Add(markovFileName);
		}
		// Only unconditional failure models get records, so each one receives a compact record
		// number and every other model gets -1. For models [unconditional, conditional,
		// unconditional] the result is [0, -1, 1] with includedModelCount 2. Primary events and
		// tokens use this table to turn a model index into a record number.
		int includedModelCount = 0;
		int[] failureModelIndices = new int[model.FailureModelCount()];
		for (int j = 0; j < model.FailureModelCount(); j++)
		{
			RuleGroup failureModel = model.GetFailureModel(j);
			failureModelIndices[j] = -1;
			if (failureModel.IsUnconditional)
			{
				failureModelIndices[j] = includedModelCount;
				includedModelCount++;
			}
		}
		// These three 16-bit values are constants, so every file starts with the same six bytes.
		BinaryDiagramReader.WriteInt16(writer, 11);
		BinaryDiagramReader.WriteInt16(writer, 2);
		BinaryDiagramReader.WriteInt16(writer, 4);
		// A new int array is zero-filled, so any slot not assigned below, including 75 to 79, is
		// written as 0.
		int[] headerValues = new int[80];
		headerValues[0] = model.PrimaryEventCount();
		headerValues[1] = model.GateCount();
		// Unconditional failure models and generic parameters share one record section, so this
		// slot counts both. Conditional failure models are left out.
		headerValues[2] = includedModelCount + model.GenericParameterCount();
		headerValues[3] = model.EtBranchCount();
		headerValues[4] = model.EtColumnHeaderCount();
		headerValues[5] = model.ConsequenceCount();
		headerValues[6] = model.CcfModelCount();
		int labelCount = BinaryDiagramReader.CountNonEmptyLabels(model);
		headerValues[7] = labelCount;
		headerValues[8] = model.RootGateIndex;
		headerValues[9] = model.ScrollStep;
		headerValues[10] = model.CharSpacing;
		headerValues[11] = 0;
		headerValues[12] = 0;
		headerValues[13] = 10;
		headerValues[14] = 6;
		headerValues[15] = BinaryDiagramReader.BoolToInt(model.ShowRowNumbers);
		headerValues[16] = (int)model.AverageType;
		headerValues[17] = BinaryDiagramReader.BoolToInt(model.UseCustomPalette);
		headerValues[18] = BinaryDiagramReader.BoolToInt(model.ShowColumnHeaders);
		headerValues[19] = BinaryDiagramReader.BoolToInt(model.ShowRowHeaders);
		headerValues[20] = model.GroupDepth;
		headerValues[21] = BinaryDiagramReader.BoolToInt(model.CollapseGroups);
		headerValues[22] = BinaryDiagramReader.BoolToInt(model.ExpandGroups);
		headerValues[23] = 0;
		headerValues[24] = model.SelectedIndex;
		headerValues[25] = model.FocusedIndex;
		headerValues[26] = BinaryDiagramReader.BoolToInt(model.FilterEnabled);
		headerValues[27] = BinaryDiagramReader.BoolToInt(model.FilterCaseSensitive);
		headerValues[28] = BinaryDiagramReader.BoolToInt(model.FilterWholeWord);
		headerValues[29] = BinaryDiagramReader.BoolToInt(model.FilterInverted);
		headerValues[30] = BinaryDiagramReader.BoolToInt(model.FilterRegex);
		headerValues[31] = (int)model.SortOrder;
		headerValues[32] = (int)model.GroupMode;
		headerValues[33] = BinaryDiagramReader.BoolToInt(model.SearchWrap);
		headerValues[34] = model.SearchLimit;
		headerValues[35] = BinaryDiagramReader.BoolToInt(model.SearchHighlight);
		headerValues[36] = BinaryDiagramReader.BoolToInt(model.MergeOnImport);
		headerValues[37] = BinaryDiagramReader.BoolToInt(model.ReplaceOnImport);
		headerValues[38] = BinaryDiagramReader.BoolToInt(model.SearchIncremental);
		headerValues[39] = BinaryDiagramReader.BoolToInt(false);
		// A BoundMethod other than these three leaves the slot at 0, which is the same value
		// written for RareEvent. Slot 47 follows the same rule.
		if (model.BoundMethod == AnalysisState.BoundMethod.RareEvent)
		{
			headerValues[40] = 0;
		}
		else if (model.BoundMethod == AnalysisState.BoundMethod.EsaryProschan)
		{
			headerValues[40] = 1;
		}
		else if (model.BoundMethod == AnalysisState.BoundMethod.CrossProduct)
		{
			headerValues[40] = 2;
		}
		headerValues[41] = (int)model.ConfidenceLevel;
		headerValues[42] = BinaryDiagramReader.BoolToInt(model.ShowNodeIcons);
		headerValues[43] = 0;
		headerValues[44] = model.LibraryBitmapCount();
		headerValues[45] = BinaryDiagramReader.BoolToInt(model.ShowNodeLines);
		headerValues[46] = BinaryDiagramReader.BoolToInt(model.ShowNodeCounts);
		if (model.SecondaryBoundMethod == AnalysisState.BoundMethod.RareEvent)
		{
			headerValues[47] = 0;
		}
		else if (model.SecondaryBoundMethod == AnalysisState.BoundMethod.EsaryProschan)
		{
			headerValues[47] = 1;
		}
		else if (model.SecondaryBoundMethod == AnalysisState.BoundMethod.CrossProduct)
		{
			headerValues[47] = 2;
		}
		headerValues[48] = BinaryDiagramReader.BoolToInt(model.NodeExpandOnClick);
		headerValues[49] = BinaryDiagramReader.BoolToInt(model.NodeSelectOnClick);
		headerValues[50] = BinaryDiagramReader.BoolToInt(model.NodeEditOnDoubleClick);
		headerValues[51] = model.MarkovModelCount();
		headerValues[52] = model.PrimaryEventGroupCount();
		headerValues[53] = model.GenericDataGroupCount();
		int extraCount = 0;
		headerValues[54] = 0;
		headerValues[55] = BinaryDiagramReader.BoolToInt(model.NodeDragEnabled);
		headerValues[56] = BinaryDiagramReader.BoolToInt(model.NodeDropEnabled);
		headerValues[57] = 0;
		headerValues[58] = BinaryDiagramReader.BoolToInt(model.NodeCheckable);
		headerValues[59] = BinaryDiagramReader.BoolToInt(model.NodeSortable);
		headerValues[60] = BinaryDiagramReader.BoolToInt(model.NodeLazyLoad);
		headerValues[61] = BinaryDiagramReader.BoolToInt(model.NodeVirtualized);
		headerValues[62] = BinaryDiagramReader.BoolToInt(model.SnapToGuides);
		headerValues[63] = (int)model.RateUnit;
		headerValues[64] = (int)model.TimeUnit;
		// Immediate is written as 1 and Scheduled as 2. Every other repair mode is written as 0.
		if (model.RepairMode == AnalysisState.RepairMode.Immediate)
		{
			headerValues[65] = 1;
		}
		else if (model.RepairMode == AnalysisState.RepairMode.Scheduled)
		{
			headerValues[65] = 2;
		}
		else
		{
			headerValues[65] = 0;
		}
		headerValues[66] = (int)model.UncertaintyLevel;
		headerValues[67] = (int)model.SamplingMode;
		headerValues[68] = BinaryDiagramReader.BoolToInt(model.ReferenceResolved);
		// Every aggregation method except Custom is written as its enum value. Custom is written
		// as 2.
		if (model.AggregationMethod != AnalysisState.AggregationMethod.Custom)
		{
			headerValues[69] = (int)model.AggregationMethod;
		}
		else
		{
			headerValues[69] = 2;
		}
		headerValues[70] = BinaryDiagramReader.BoolToInt(model.LinkFollow);
		headerValues[71] = BinaryDiagramReader.BoolToInt(model.ImportMetadata);
		headerValues[72] = BinaryDiagramReader.BoolToInt(model.LinkVisited);
		headerValues[73] = BinaryDiagramReader.BoolToInt(model.LinkInternal);
		headerValues[74] = 0;
		// All 80 slots are written, whether or not they were set.
		for (int j = 0; j < 80; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, headerValues[j]);
		}
		int[] linkSettings = new int[10];
		// The timeout is capped at 20000, so 25000 is written as 20000. A smaller value, including
		// a negative one, is written unchanged. Slots 2 to 9 stay 0.
		if (model.LinkTimeout < 20000)
		{
			linkSettings[0] = model.LinkTimeout;
		}
		else
		{
			linkSettings[0] = 20000;
		}
		linkSettings[1] = model.LinkRetries;
		for (int j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, linkSettings[j]);
		}
		// Six of the ten doubles come from the model, and the other four stay 0.0.
		double[] doubleValues = new double[10];
		doubleValues[0] = model.Height;
		doubleValues[1] = model.LinkOffsetX;
		doubleValues[2] = model.LinkOffsetY;
		doubleValues[3] = model.LinkScale;
		doubleValues[4] = model.LinkRotation;
		doubleValues[5] = model.LinkAlpha;
		for (int j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteDouble(writer, doubleValues[j]);
		}
		// The array is reused here. Only its first four entries are written in this block, and
		// Scale fills both the third and the fourth.
		for (int j = 0; j < 4; j++)
		{
			doubleValues[j] = 0.0;
		}
		doubleValues[0] = model.Layout.X;
		doubleValues[1] = model.Layout.Y;
		doubleValues[2] = model.Scale;
		doubleValues[3] = model.Scale;
		for (int j = 0; j < 4; j++)
		{
			BinaryDiagramReader.WriteDouble(writer, doubleValues[j]);
		}
		// These seven doubles are constants and do not depend on the model. Entries 7 to 9 of the
		// array are not written.
		doubleValues[0] = 0.0;
		doubleValues[1] = 0.0;
		doubleValues[2] = 1.0;
		doubleValues[3] = 1.0;
		doubleValues[4] = 60.0;
		doubleValues[5] = 168.5;
		doubleValues[6] = 79.8;
		for (int j = 0; j < 7; j++)
		{
			BinaryDiagramReader.WriteDouble(writer, doubleValues[j]);
		}
		// The header array is reused for a block of five constant integers: 0, 0, 81, 81 and 60.
		for (int j = 0; j < 5; j++)
		{
			headerValues[j] = 0;
		}
		headerValues[2] = 81;
		headerValues[3] = 81;
		headerValues[4] = 60;
		for (int j = 0; j < 5; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, headerValues[j]);
		}
		// FailureModelCount is the full count, not only the unconditional models, because the
		// failure model loop advances progress for every model, including the skipped ones.
		// extraCount is always 0 here.
		int totalItems = model.PrimaryEventCount() + model.GateCount() + model.FailureModelCount() + model.EtBranchCount() + model.EtColumnHeaderCount() + model.ConsequenceCount() + model.CcfModelCount() + model.FtLabelCount() + model.EtLabelCount() + model.LibraryBitmapCount() + model.MarkovModelCount() + model.PrimaryEventGroupCount() + model.GenericParameterCount() + model.GenericDataGroupCount() + extraCount;
		ProgressIndicator.SetMaximum(totalItems);
		ProgressIndicator.ShowProgress();
		// SetValue(progress++) passes the value from before the increment, so the first record
		// reports 0.
		int progress = 0;
		ProgressIndicator.SetValue(0);
		StatusDisplay.SetStatus(Translator.Translate("Writing project data"));
		// Holds every nonempty label, code, caption, tag and keyword found in the records. Each
		// one's label number is written in place of its text, and the list is written out later as
		// label records in the same order, after the text registers and clocks. The numbers
		// therefore only stay valid if tokens are added in the same order they are written.
		ArrayList tokens = new ArrayList();
		// The text registers and clocks take the first label numbers, so a token's number is its
		// position in the list after them.
		int firstTokenLabel = 0;
		// This must use the same Text-kind test as the register and clock loops that write label
		// records near the end. Otherwise the label numbers written into object records would
		// point at the wrong records. For example, three text registers and two text clocks give
		// 5, so the first token gets label number 5 and is written as "LABEL6".
		for (int j = 0; j < model.FtLabelCount(); j++)
		{
			if (model.GetFtLabel(j).Kind == Annotation3.AnnotationKind.Text)
			{
				firstTokenLabel++;
			}
		}
		for (int j = 0; j < model.EtLabelCount(); j++)
		{
			if (model.GetEtLabel(j).kind == Annotation.AnnotationKind.Text)
			{
				firstTokenLabel++;
			}
		}
		new ArrayList();
		// Each primary event record has a fixed size: padded strings, fixed arrays and trailing
		// padding. Unused slots are filled with -1 or zero so that the next record starts at the
		// expected offset.
		for (int j = 0; j < model.PrimaryEventCount(); j++)
		{
			EventData primaryEvent = model.GetPrimaryEvent(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, primaryEvent.Name);
			primaryEvent.Weight = 0;
			BinaryDiagramReader.WriteInt32(writer, (int)primaryEvent.EventKind);
			BinaryDiagramReader.WriteFixedString(writer, 121, primaryEvent.Description);
			BinaryDiagramReader.WriteInt32(writer, -1);
			BinaryDiagramReader.WritePadding(writer, 24);
			// The state is shifted down by two, so a State of 2 is written as 0.
			BinaryDiagramReader.WriteInt32(writer, (int)primaryEvent.State - 2);
			// A link to an unconditional failure model is written as type 1 together with that
			// model's record number. A Markov link with a tree index is written as type 2.
			// Anything else is written as type 0, with -1 in place of a record number.
			int linkType = 0;
			if (primaryEvent.LinkMode == AnalysisState.LinkKind.FailureModel && primaryEvent.ParentIndex != -1 && model.GetFailureModel(primaryEvent.ParentIndex).IsUnconditional)
			{
				linkType = 1;
			}
			else if (primaryEvent.LinkMode == AnalysisState.LinkKind.MarkovModel && primaryEvent.TreeIndex != -1)
			{
				linkType = 2;
			}
			BinaryDiagramReader.WriteInt32(writer, linkType);
			if (linkType == 1)
			{
				// The model index is converted to a record number, so an event linked to model 2
				// in [unconditional, conditional, unconditional] writes 1.
				BinaryDiagramReader.WriteInt32(writer, failureModelIndices[primaryEvent.ParentIndex]);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			// Defaults for an unlinked event: model type Fixed, 24 zero parameters, three zero
			// types and ten parameter indices set to -1.
			ReliabilityModel.ModelType modelType = ReliabilityModel.ModelType.Fixed;
			double[] parameters = new double[24];
			int[] parameterTypes = new int[3];
			int[] parameterIndices = new int[10];
			for (int k = 0; k < 10; k++)
			{
				parameterIndices[k] = -1;
			}
			// The event has a parent model but no type-1 link was written, for example because the
			// model is conditional. In that case the model's parameters and kind are copied into
			// this record.
			if (linkType == 0 && primaryEvent.ParentIndex != -1)
			{
				RuleGroup linkedModel = model.GetFailureModel(primaryEvent.ParentIndex);
				BinaryDiagramReader.FillModelParameters(model, linkedModel, parameters, parameterTypes, parameterIndices, includedModelCount);
				modelType = linkedModel.Settings.Kind;
			}
			BinaryDiagramReader.WriteInt32(writer, (int)modelType);
			for (int k = 0; k < 24; k++)
			{
				BinaryDiagramReader.WriteDouble(writer, parameters[k]);
			}
			for (int k = 0; k < 3; k++)
			{
				BinaryDiagramReader.WriteInt32(writer, parameterTypes[k]);
			}
			BinaryDiagramReader.WriteInt32(writer, primaryEvent.Position);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.GetPhaseCode(primaryEvent.Clamp));
			BinaryDiagramReader.WriteInt32(writer, primaryEvent.TreeIndex);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(primaryEvent.IsLocked));
			BinaryDiagramReader.WritePadding(writer, 12);
			for (int k = 0; k < 8; k++)
			{
				// Each of the 8 label slots holds either a token's label number or -1 for empty. The
				// token's Column records the slot. Column -1 marks the extra code, caption, tag or
				// keyword text.
				string label = BinaryDiagramReader.GetObjectLabel(model, FaultTreeModel.ObjectType.PRIMARYEVENT, j, k);
				if (label.Length > 0)
				{
					// The number written is firstTokenLabel plus the token's list position before
					// it is added. With firstTokenLabel 5 and two tokens already collected, this
					// writes 7, and the new token becomes list entry 2.
					BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
					Token token = new Token
					{
						Kind = FaultTreeModel.ObjectType.PRIMARYEVENT,
						Row = j,
						Column = k,
						Index = tokens.Count,
						Text = label
					};
					tokens.Add(token);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
			}
			// The event's Code becomes a Column -1 token after the eight label slots. An empty
			// Code writes -1.
			if (primaryEvent.Code.Length > 0)
			{
				BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
				Token codeToken = new Token
				{
					Kind = FaultTreeModel.ObjectType.PRIMARYEVENT,
					Row = j,
					Column = -1,
					Index = tokens.Count,
					Text = primaryEvent.Code
				};
				tokens.Add(codeToken);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.GetConnectionTypeCode(primaryEvent.Clamp));
			for (int k = 0; k < 10; k++)
			{
				BinaryDiagramReader.WriteInt32(writer, parameterIndices[k]);
			}
			BinaryDiagramReader.WritePadding(writer, 32);
			// At most 16 children are recorded. With 20 children the count is written as 16 and
			// only the first 16 indices follow. With fewer than 16, the remaining slots are -1.
			int childCount = primaryEvent.ChildCount();
			if (childCount > 16)
			{
				childCount = 16;
			}
			BinaryDiagramReader.WriteInt32(writer, childCount);
			for (int k = 0; k < 16; k++)
			{
				if (k < childCount)
				{
					BinaryDiagramReader.WriteInt32(writer, primaryEvent.GetChild(k).Index);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
			}
			// The value is converted to a Color and repacked with red in the low byte, and alpha
			// is dropped. For R 0x10, G 0x20, B 0x30 the written value is 0x302010. -1 is written
			// unchanged as the no-color value.
			if (primaryEvent.ExternalId != -1)
			{
				Color color = ValueConverter.ColorFromArgb(primaryEvent.ExternalId);
				int rgb = (int)(color.R | color.G << 8 | color.B << 16);
				BinaryDiagramReader.WriteInt32(writer, rgb);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WritePadding(writer, 60);
			ProgressIndicator.SetValue(progress++);
		}
		for (int j = 0; j < model.GateCount(); j++)
		{
			LogicGate gate = model.GetGate(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, gate.Name);
			BinaryDiagramReader.WriteInt32(writer, (int)gate.Logic);
			BinaryDiagramReader.WriteFixedString(writer, 121, gate.Description);
			BinaryDiagramReader.WriteInt32(writer, -1);
			BinaryDiagramReader.WritePadding(writer, 24);
			BinaryDiagramReader.WriteInt32(writer, gate.InputCount);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(gate.IsActive));
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteDouble(writer, gate.Parameters.X);
			BinaryDiagramReader.WriteDouble(writer, gate.Parameters.Y);
			BinaryDiagramReader.WriteDouble(writer, 0.0);
			BinaryDiagramReader.WriteDouble(writer, 0.0);
			// There are two passes over 18 input slots. The first writes each input's index. The
			// second writes its kind: 0 for a primary event and 1 for anything else. Unused slots
			// are -1 in both passes. A gate with 3 inputs writes 3 indices and 15 -1s, then 3
			// kinds and 15 -1s. Inputs beyond the 18th are not written.
			for (int k = 0; k < 2; k++)
			{
				for (int l = 0; l < 18; l++)
				{
					if (l < gate.GetEntryCount())
					{
						GateNode input = gate.GetEntry(l);
						if (k == 0)
						{
							BinaryDiagramReader.WriteInt32(writer, input.Index);
						}
						else if (input.Kind == LogicGate.EntryKind.PrimaryEvent)
						{
							BinaryDiagramReader.WriteInt32(writer, 0);
						}
						else
						{
							BinaryDiagramReader.WriteInt32(writer, 1);
						}
					}
					else
					{
						BinaryDiagramReader.WriteInt32(writer, -1);
					}
				}
			}
			// Each of the 18 slots gets the input's X and Y, and an empty slot gets two zeros.
			for (int k = 0; k < 18; k++)
			{
				if (k < gate.GetEntryCount())
				{
					GateNode input = gate.GetEntry(k);
					BinaryDiagramReader.WriteDouble(writer, input.Parameters.X);
					BinaryDiagramReader.WriteDouble(writer, input.Parameters.Y);
				}
				else
				{
					BinaryDiagramReader.WriteDouble(writer, 0.0);
					BinaryDiagramReader.WriteDouble(writer, 0.0);
				}
			}
			BinaryDiagramReader.WritePadding(writer, 288);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(gate.IsRepairable));
			BinaryDiagramReader.WriteInt32(writer, (int)gate.Mode);
			BinaryDiagramReader.WritePadding(writer, 60);
			// The voting flag is 1 only for Voting gates and 0 for every other kind.
			if (gate.EventKind == AnalysisState.EventKind.Voting)
			{
				BinaryDiagramReader.WriteInt32(writer, 1);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			BinaryDiagramReader.WritePadding(writer, 8);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(gate.IsShared));
			BinaryDiagramReader.WritePadding(writer, 20);
			for (int k = 0; k < 8; k++)
			{
				string label = BinaryDiagramReader.GetObjectLabel(model, FaultTreeModel.ObjectType.GATE, j, k);
				if (label.Length > 0)
				{
					BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
					Token token = new Token
					{
						Kind = FaultTreeModel.ObjectType.GATE,
						Row = j,
						Column = k,
						Index = tokens.Count,
						Text = label
					};
					tokens.Add(token);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
			}
			BinaryDiagramReader.WriteInt32(writer, 0);
			// The gate's Caption becomes its Column -1 token. An empty caption writes -1.
			if (gate.Caption.Length > 0)
			{
				BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
				Token captionToken = new Token
				{
					Kind = FaultTreeModel.ObjectType.GATE,
					Row = j,
					Column = -1,
					Index = tokens.Count,
					Text = gate.Caption
				};
				tokens.Add(captionToken);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(gate.IsInverted));
			// ParentIndex is written in the same packed red-low color form as the primary event
			// value, and -1 is written unchanged.
			if (gate.ParentIndex != -1)
			{
				Color color = ValueConverter.ColorFromArgb(gate.ParentIndex);
				int rgb = (int)(color.R | color.G << 8 | color.B << 16);
				BinaryDiagramReader.WriteInt32(writer, rgb);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WritePadding(writer, 52);
			ProgressIndicator.SetValue(progress++);
		}
		// Only unconditional models produce records here, which matches the numbering in
		// failureModelIndices. Progress still advances for every model.
		for (int j = 0; j < model.FailureModelCount(); j++)
		{
			RuleGroup failureModel = model.GetFailureModel(j);
			if (failureModel.IsUnconditional)
			{
				BinaryDiagramReader.WriteFixedString(writer, 33, failureModel.Name);
				BinaryDiagramReader.WriteInt32(writer, (int)failureModel.Settings.Kind);
				double[] parameters = new double[24];
				int[] parameterTypes = new int[3];
				int[] parameterIndices = new int[10];
				BinaryDiagramReader.FillModelParameters(model, failureModel, parameters, parameterTypes, parameterIndices, includedModelCount);
				for (int k = 0; k < 10; k++)
				{
					parameterIndices[k] = -1;
				}
				for (int k = 0; k < 24; k++)
				{
					BinaryDiagramReader.WriteDouble(writer, parameters[k]);
				}
				for (int k = 0; k < 3; k++)
				{
					BinaryDiagramReader.WriteInt32(writer, parameterTypes[k]);
				}
				BinaryDiagramReader.WriteFixedString(writer, 121, failureModel.Comment);
				BinaryDiagramReader.WritePadding(writer, 24);
				BinaryDiagramReader.WriteInt32(writer, failureModel.Index);
				BinaryDiagramReader.WritePadding(writer, 8);
				for (int k = 0; k < 8; k++)
				{
					// Tokens record j, the model's full index. The token loop later converts it to
					// the compact record number through failureModelIndices.
					string label = BinaryDiagramReader.GetObjectLabel(model, FaultTreeModel.ObjectType.FAILUREMODEL, j, k);
					if (label.Length > 0)
					{
						BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
						Token token = new Token
						{
							Kind = FaultTreeModel.ObjectType.FAILUREMODEL,
							Row = j,
							Column = k,
							Index = tokens.Count,
							Text = label
						};
						tokens.Add(token);
					}
					else
					{
						BinaryDiagramReader.WriteInt32(writer, -1);
					}
				}
				BinaryDiagramReader.WriteInt32(writer, -1);
				BinaryDiagramReader.WriteInt32(writer, 0);
				// The model's Tag becomes its Column -1 token.
				if (failureModel.Tag.Length > 0)
				{
					BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
					Token tagToken = new Token
					{
						Kind = FaultTreeModel.ObjectType.FAILUREMODEL,
						Row = j,
						Column = -1,
						Index = tokens.Count,
						Text = failureModel.Tag
					};
					tokens.Add(tagToken);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
				BinaryDiagramReader.WritePadding(writer, 72);
			}
			ProgressIndicator.SetValue(progress++);
		}
		// These records follow the unconditional failure models in the same section and use the
		// same layout: a name, a kind int, 24 doubles, three type ints, a comment and label slots.
		// Only the first two doubles and the first type are set here.
		for (int j = 0; j < model.GenericParameterCount(); j++)
		{
			ReliabilityParameter parameter = model.GetGenericParameter(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, parameter.Name);
			BinaryDiagramReader.WriteInt32(writer, 0);
			double[] values = new double[24];
			values[0] = parameter.Value;
			values[1] = parameter.Limit;
			int[] types = new int[3];
			types[0] = (int)parameter.Distribution;
			for (int k = 0; k < 24; k++)
			{
				BinaryDiagramReader.WriteDouble(writer, values[k]);
			}
			for (int k = 0; k < 3; k++)
			{
				BinaryDiagramReader.WriteInt32(writer, types[k]);
			}
			BinaryDiagramReader.WriteFixedString(writer, 121, parameter.Title);
			BinaryDiagramReader.WritePadding(writer, 24);
			BinaryDiagramReader.WriteInt32(writer, parameter.Index);
			BinaryDiagramReader.WritePadding(writer, 8);
			for (int k = 0; k < 8; k++)
			{
				string label = BinaryDiagramReader.GetObjectLabel(model, FaultTreeModel.ObjectType.GENERICPARAMETER, j, k);
				if (label.Length > 0)
				{
					BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
					Token token = new Token
					{
						Kind = FaultTreeModel.ObjectType.GENERICPARAMETER,
						Row = j,
						Column = k,
						Index = tokens.Count,
						Text = label
					};
					tokens.Add(token);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
			}
			BinaryDiagramReader.WriteInt32(writer, (int)parameter.Measure);
			BinaryDiagramReader.WriteInt32(writer, 1);
			// The parameter's Keyword becomes its Column -1 token. An empty keyword writes -1.
			if (parameter.Keyword.Length > 0)
			{
				BinaryDiagramReader.WriteInt32(writer, firstTokenLabel + tokens.Count);
				Token keywordToken = new Token
				{
					Kind = FaultTreeModel.ObjectType.GENERICPARAMETER,
					Row = j,
					Column = -1,
					Index = tokens.Count,
					Text = parameter.Keyword
				};
				tokens.Add(keywordToken);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			BinaryDiagramReader.WritePadding(writer, 72);
			ProgressIndicator.SetValue(progress++);
		}
		for (int j = 0; j < model.EtBranchCount(); j++)
		{
			EventNode branch = model.GetEtBranch(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, branch.Name);
			BinaryDiagramReader.WriteInt32(writer, branch.ParentIndex);
			BinaryDiagramReader.WriteInt32(writer, branch.GroupIndex);
			BinaryDiagramReader.WriteInt32(writer, branch.PrimaryIndex);
			// The linked index is RightIndex for a partial event failure and LeftIndex for a
			// partial gate failure. For any other kind it is -1.
			int linkedIndex = -1;
			if (branch.Kind == EventNode.EventKind.PartialEventFailure)
			{
				linkedIndex = branch.RightIndex;
			}
			else if (branch.Kind == EventNode.EventKind.PartialGateFailure)
			{
				linkedIndex = branch.LeftIndex;
			}
			BinaryDiagramReader.WriteInt32(writer, linkedIndex);
			BinaryDiagramReader.WriteInt32(writer, (int)branch.Kind);
			// StateValues needs at least ten entries, and exactly ten are written.
			for (int k = 0; k < 10; k++)
			{
				BinaryDiagramReader.WriteInt32(writer, branch.StateValues[k]);
			}
			BinaryDiagramReader.WriteInt32(writer, branch.TopIndex);
			BinaryDiagramReader.WriteFixedString(writer, 121, branch.Description);
			BinaryDiagramReader.WritePadding(writer, 24);
			BinaryDiagramReader.WriteInt32(writer, -1);
			BinaryDiagramReader.WritePadding(writer, 40);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(branch.IsExpanded));
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, branch.ColumnWidth);
			BinaryDiagramReader.WriteInt32(writer, branch.RowHeight);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(branch.IsComplement));
			BinaryDiagramReader.WritePadding(writer, 120);
			ProgressIndicator.SetValue(progress++);
		}
		// A column header holds up to 32 items. It writes 32 label strings, then 32 -1s, then 32
		// kinds, 32 event indices and 32 gate indices, all aligned by item position. Items past
		// the 32nd are not written, and empty positions get "", 0 or -1.
		for (int j = 0; j < model.EtColumnHeaderCount(); j++)
		{
			EventSequence columnHeader = model.GetEtColumnHeader(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, columnHeader.Name);
			BinaryDiagramReader.WriteInt32(writer, columnHeader.Index);
			BinaryDiagramReader.WriteFixedString(writer, 121, "");
			for (int k = 0; k < 32; k++)
			{
				if (k < columnHeader.GetItemCount())
				{
					SequenceItem item = columnHeader.GetItem(k);
					BinaryDiagramReader.WriteFixedString(writer, 121, item.Label);
				}
				else
				{
					BinaryDiagramReader.WriteFixedString(writer, 121, "");
				}
			}
			BinaryDiagramReader.WritePadding(writer, 24);
			for (int k = 0; k < 32; k++)
			{
				BinaryDiagramReader.WriteInt32(writer, -1);
			}
			for (int k = 0; k < 32; k++)
			{
				if (k < columnHeader.GetItemCount())
				{
					SequenceItem item = columnHeader.GetItem(k);
					BinaryDiagramReader.WriteInt32(writer, (int)item.Kind);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, 0);
				}
			}
			for (int k = 0; k < 32; k++)
			{
				if (k < columnHeader.GetItemCount())
				{
					SequenceItem item = columnHeader.GetItem(k);
					BinaryDiagramReader.WriteInt32(writer, item.EventIndex);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
			}
			for (int k = 0; k < 32; k++)
			{
				if (k < columnHeader.GetItemCount())
				{
					SequenceItem item = columnHeader.GetItem(k);
					BinaryDiagramReader.WriteInt32(writer, item.GateIndex);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
			}
			BinaryDiagramReader.WritePadding(writer, 124);
			ProgressIndicator.SetValue(progress++);
		}
		for (int j = 0; j < model.ConsequenceCount(); j++)
		{
			ItemSettings consequence = model.GetConsequence(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, consequence.Name);
			BinaryDiagramReader.WriteDouble(writer, consequence.Weight);
			BinaryDiagramReader.WriteFixedString(writer, 121, consequence.Title);
			BinaryDiagramReader.WritePadding(writer, 24);
			BinaryDiagramReader.WriteInt32(writer, -1);
			BinaryDiagramReader.WritePadding(writer, 8);
			BinaryDiagramReader.WriteInt32(writer, consequence.Index);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(consequence.IsEnabled));
			BinaryDiagramReader.WritePadding(writer, 108);
			ProgressIndicator.SetValue(progress++);
		}
		for (int j = 0; j < model.CcfModelCount(); j++)
		{
			ComponentSpec ccfModel = model.GetCcfModel(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, ccfModel.Name);
			BinaryDiagramReader.WriteInt32(writer, (int)ccfModel.Kind);
			BinaryDiagramReader.WriteFixedString(writer, 121, ccfModel.Notes);
			BinaryDiagramReader.WritePadding(writer, 24);
			// The CCF kind decides which factors fill the first slots: one for Beta, four for
			// Alpha, three for Mgl and BetaBfr. Any other kind writes twelve zeros.
			double[] factors = new double[12];
			if (ccfModel.Kind == ComponentSpec.ItemKind.Beta)
			{
				factors[0] = ccfModel.PrimaryValue;
			}
			else if (ccfModel.Kind == ComponentSpec.ItemKind.Alpha)
			{
				factors[0] = ccfModel.AlphaPrimary;
				factors[1] = ccfModel.AlphaSecondary;
				factors[2] = ccfModel.AlphaTertiary;
				factors[3] = ccfModel.AlphaQuaternary;
			}
			else if (ccfModel.Kind == ComponentSpec.ItemKind.Mgl)
			{
				factors[0] = ccfModel.PrimaryValue;
				factors[1] = ccfModel.MglSecondary;
				factors[2] = ccfModel.MglTertiary;
			}
			else if (ccfModel.Kind == ComponentSpec.ItemKind.BetaBfr)
			{
				factors[0] = ccfModel.BfrPrimary;
				factors[1] = ccfModel.BfrSecondary;
				factors[2] = ccfModel.BfrTertiary;
			}
			for (int k = 0; k < 12; k++)
			{
				BinaryDiagramReader.WriteDouble(writer, factors[k]);
			}
			BinaryDiagramReader.WritePadding(writer, 8);
			// Of the 50 integers, positions 1 to 3 hold GetLevel values and every other position
			// holds a 0/1 flag from IsFlagSet.
			for (int k = 0; k < 50; k++)
			{
				if (k >= 1 && k <= 3)
				{
					BinaryDiagramReader.WriteInt32(writer, ccfModel.GetLevel(k));
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(ccfModel.IsFlagSet(k)));
				}
			}
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(ccfModel.Enabled));
			BinaryDiagramReader.WritePadding(writer, 128);
			ProgressIndicator.SetValue(progress++);
		}
		// Label names are numbered from 1 and keep counting through text registers, text clocks
		// and then tokens. A token at list index i is therefore named "LABEL" followed by
		// firstTokenLabel + i + 1.
		int labelIndex = 0;
		for (int j = 0; j < model.FtLabelCount(); j++)
		{
			Annotation3 register = model.GetFtLabel(j);
			if (register.Kind == Annotation3.AnnotationKind.Text)
			{
				labelIndex++;
				BinaryDiagramReader.WriteFixedString(writer, 33, "LABEL" + labelIndex.ToString());
				BinaryDiagramReader.WriteFixedString(writer, 256, register.Content);
				BinaryDiagramReader.WritePadding(writer, 24);
				BinaryDiagramReader.WriteInt32(writer, (int)register.Alignment);
				BinaryDiagramReader.WriteFontDescriptor(writer, register.Target, register.FontSize, register.LineWidth, register.Color);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(register.Visible));
				// At this point in the write sequence, register records carry 1, clock records
				// carry 3 and token records carry their owner type.
				BinaryDiagramReader.WriteInt32(writer, 1);
				BinaryDiagramReader.WriteInt32(writer, register.Index);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(register.Pinned));
				BinaryDiagramReader.WriteInt32(writer, register.ZOrder);
				BinaryDiagramReader.WriteDouble(writer, register.Style.X);
				BinaryDiagramReader.WriteDouble(writer, register.Style.Y);
				// The box is written as two corners. For X 10 and Width 50, the right edge written
				// is 60.
				BinaryDiagramReader.WriteDouble(writer, register.Style.X + register.Width);
				BinaryDiagramReader.WriteDouble(writer, register.Style.Y + register.Height);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
				if (register.Color != -1)
				{
					Color color = ValueConverter.ColorFromArgb(register.Color);
					int rgb = (int)(color.R | color.G << 8 | color.B << 16);
					BinaryDiagramReader.WriteInt32(writer, rgb);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
				BinaryDiagramReader.WritePadding(writer, 104);
			}
		}
		for (int j = 0; j < model.EtLabelCount(); j++)
		{
			Annotation clock = model.GetEtLabel(j);
			if (clock.kind == Annotation.AnnotationKind.Text)
			{
				labelIndex++;
				BinaryDiagramReader.WriteFixedString(writer, 33, "LABEL" + labelIndex.ToString());
				BinaryDiagramReader.WriteFixedString(writer, 256, clock.comment);
				BinaryDiagramReader.WritePadding(writer, 24);
				BinaryDiagramReader.WriteInt32(writer, (int)clock.alignment);
				BinaryDiagramReader.WriteFontDescriptor(writer, clock.link, clock.fontSize, clock.layer, clock.color);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(clock.visible));
				BinaryDiagramReader.WriteInt32(writer, 3);
				BinaryDiagramReader.WriteInt32(writer, clock.parentIndex);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(clock.locked));
				BinaryDiagramReader.WriteInt32(writer, clock.groupIndex);
				BinaryDiagramReader.WriteDouble(writer, clock.format.X);
				// Both the top and bottom of a clock box are shifted by the same constant. The
				// clock's lineWidth and lineSpacing serve as its width and height.
				BinaryDiagramReader.WriteDouble(writer, clock.format.Y - 0.7518796992481204);
				BinaryDiagramReader.WriteDouble(writer, clock.format.X + clock.lineWidth);
				BinaryDiagramReader.WriteDouble(writer, clock.format.Y - 0.7518796992481204 + clock.lineSpacing);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
				if (clock.color != -1)
				{
					Color color = ValueConverter.ColorFromArgb(clock.color);
					int rgb = (int)(color.R | color.G << 8 | color.B << 16);
					BinaryDiagramReader.WriteInt32(writer, rgb);
				}
				else
				{
					BinaryDiagramReader.WriteInt32(writer, -1);
				}
				BinaryDiagramReader.WriteInt32(writer, 0);
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
				BinaryDiagramReader.WritePadding(writer, 104);
			}
		}
		// Tokens are written in the order they were collected, so each label number stored in an
		// object record points at its own text here.
		for (int j = 0; j < tokens.Count; j++)
		{
			labelIndex++;
			Token token = (Token)tokens[j];
			BinaryDiagramReader.WriteFixedString(writer, 33, "LABEL" + labelIndex.ToString());
			BinaryDiagramReader.WriteFixedString(writer, 256, token.Text);
			BinaryDiagramReader.WritePadding(writer, 24);
			int ownerType = 0;
			if (token.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				ownerType = 0;
			}
			else if (token.Kind == FaultTreeModel.ObjectType.GATE)
			{
				ownerType = 1;
			}
			else if (token.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
			{
				// For example, with [unconditional, conditional, unconditional], a token with Row
				// 2 becomes Row 1. Only unconditional models produced tokens, so this never yields
				// -1.
				token.Row = failureModelIndices[token.Row];
				ownerType = 2;
			}
			else if (token.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
			{
				// Generic parameter records follow the included failure models in their shared
				// section, so the Row is their record index there.
				token.Row = includedModelCount + token.Row;
				// Failure models and generic parameters share owner type 2 because their records
				// share one section.
				ownerType = 2;
			}
			BinaryDiagramReader.WriteInt32(writer, 0);
			// Every token label uses the same fixed font: Arial 8.25 in black.
			BinaryDiagramReader.WriteFontDescriptor(writer, "Arial", 8.25f, 0, Color.Black.ToArgb());
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
			BinaryDiagramReader.WriteInt32(writer, ownerType);
			BinaryDiagramReader.WriteInt32(writer, token.Row);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
			BinaryDiagramReader.WriteInt32(writer, -1);
			BinaryDiagramReader.WriteDouble(writer, 0.0);
			BinaryDiagramReader.WriteDouble(writer, 0.0);
			BinaryDiagramReader.WriteDouble(writer, 0.0);
			BinaryDiagramReader.WriteDouble(writer, 0.0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			BinaryDiagramReader.WriteInt32(writer, 0);
			// The first flag marks every token as attached to its object, and the reader attaches
			// only marked records. The one after Column marks the extra text, with Column -1.
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(true));
			BinaryDiagramReader.WriteInt32(writer, -1);
			BinaryDiagramReader.WriteInt32(writer, token.Column);
			if (token.Column == -1)
			{
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(true));
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(false));
			}
			BinaryDiagramReader.WritePadding(writer, 104);
			ProgressIndicator.SetValue(progress++);
		}
		for (int j = 0; j < model.LibraryBitmapCount(); j++)
		{
			ImageItem bitmap = model.GetLibraryBitmap(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, bitmap.Name);
			BinaryDiagramReader.WriteFixedString(writer, 121, bitmap.Title);
			BinaryDiagramReader.WriteFixedString(writer, 256, bitmap.FilePath);
			BinaryDiagramReader.WritePadding(writer, 52);
			ProgressIndicator.SetValue(progress++);
		}
		// The path comes from ItemFileNames entry j, filled at the start in the same model order.
		for (int j = 0; j < model.MarkovModelCount(); j++)
		{
			MarkovModel markovModel = model.GetMarkovModel(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, markovModel.Name);
			BinaryDiagramReader.WriteFixedString(writer, 121, markovModel.Description);
			BinaryDiagramReader.WriteFixedString(writer, 256, BinaryDiagramReader.ItemFileNames[j]);
			BinaryDiagramReader.WritePadding(writer, 2684);
			// The flag is inverted here: an enabled model writes 0 and a disabled one writes 1.
			if (markovModel.IsEnabled)
			{
				BinaryDiagramReader.WriteInt32(writer, 0);
			}
			else
			{
				BinaryDiagramReader.WriteInt32(writer, 1);
			}
			BinaryDiagramReader.WritePadding(writer, 112);
			ProgressIndicator.SetValue(progress++);
		}
		for (int j = 0; j < model.PrimaryEventGroupCount(); j++)
		{
			TreeItem2 group = model.GetPrimaryEventGroup(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, group.Name);
			BinaryDiagramReader.WriteFixedString(writer, 121, group.Description);
			BinaryDiagramReader.WritePadding(writer, 8);
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(group.IsChecked));
			BinaryDiagramReader.WriteInt32(writer, group.Order);
			BinaryDiagramReader.WritePadding(writer, 108);
			ProgressIndicator.SetValue(progress++);
		}
		for (int j = 0; j < model.GenericDataGroupCount(); j++)
		{
			TreeEntry dataGroup = model.GetGenericDataGroup(j);
			BinaryDiagramReader.WriteFixedString(writer, 33, dataGroup.Name);
			BinaryDiagramReader.WriteFixedString(writer, 121, dataGroup.Note);
			BinaryDiagramReader.WritePadding(writer, 124);
			ProgressIndicator.SetValue(progress++);
		}
		// Names and ExportFlags must each hold at least 10 entries. ImportNames, ReferencePaths
		// and Aliases must each hold at least 8.
		for (int j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 33, model.Names[j]);
		}
		for (int j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(model.ExportFlags[j]));
		}
		BinaryDiagramReader.WritePadding(writer, 80);
		for (int j = 0; j < 8; j++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 33, model.ImportNames[j]);
		}
		for (int j = 0; j < 8; j++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 33, model.ReferencePaths[j]);
		}
		for (int j = 0; j < 8; j++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 33, model.Aliases[j]);
		}
		BinaryDiagramReader.WritePadding(writer, 517);
		// This counts the positive weights at the start of the list, up to ImportCount, and stops
		// at the first one that is zero or below. Weights [0.5, 0.2, 0, 0.7] with ImportCount 4
		// give 2. All ten weights are still written after the count.
		int weightCount = 0;
		for (int j = 0; j < model.ImportCount; j++)
		{
			if (model.GateWeights[j] <= 0.0)
			{
				break;
			}
			weightCount++;
		}
		BinaryDiagramReader.WriteInt32(writer, weightCount);
		for (int j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteDouble(writer, model.GateWeights[j]);
		}
		BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(model.BuildOnSave));
		for (int j = 0; j < 16; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, model.Indices[j]);
		}
		// Each of the 15 model values is converted to a Color and packed with red in the low byte.
		// Positions 0 to 13 take the named properties in order, and position 14 takes DepthLimit.
		for (int j = 0; j < 15; j++)
		{
			int colorValue;
			if (j == 0)
			{
				colorValue = model.ReferenceCount;
			}
			else if (j == 1)
			{
				colorValue = model.ImportCountTotal;
			}
			else if (j == 2)
			{
				colorValue = model.ExportCountTotal;
			}
			else if (j == 3)
			{
				colorValue = model.ResourceCount;
			}
			else if (j == 4)
			{
				colorValue = model.AssetCount;
			}
			else if (j == 5)
			{
				colorValue = model.ModuleCount;
			}
			else if (j == 6)
			{
				colorValue = model.ScriptCount;
			}
			else if (j == 7)
			{
				colorValue = model.PackageCount;
			}
			else if (j == 8)
			{
				colorValue = model.TagCount;
			}
			else if (j == 9)
			{
				colorValue = model.KeywordCount;
			}
			else if (j == 10)
			{
				colorValue = model.AliasCount;
			}
			else if (j == 11)
			{
				colorValue = model.NoteCount;
			}
			else if (j == 12)
			{
				colorValue = model.NodeCount;
			}
			else if (j == 13)
			{
				colorValue = model.ChildCount2;
			}
			else
			{
				colorValue = model.DepthLimit;
			}
			Color color = ValueConverter.ColorFromArgb(colorValue);
			int rgb = (int)(color.R | color.G << 8 | color.B << 16);
			BinaryDiagramReader.WriteInt32(writer, rgb);
		}
		BinaryDiagramReader.WriteInt32(writer, 0);
		BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(model.FilterRecursive));
		BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(model.SnapToGrid));
		BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(model.ResolveConflicts));
		// IsFixed must hold at least 10 entries. The large padding block that follows keeps the
		// final Tags block at its fixed offset.
		for (int j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteInt32(writer, BinaryDiagramReader.BoolToInt(model.IsFixed[j]));
		}
		BinaryDiagramReader.WritePadding(writer, 14215);
		// Tags must hold at least 10 entries. The trailing padding ends the file at its fixed
		// size.
		for (int j = 0; j < 10; j++)
		{
			BinaryDiagramReader.WriteFixedString(writer, 33, model.Tags[j]);
		}
		BinaryDiagramReader.WritePadding(writer, 120);
		return true;
	}
}
