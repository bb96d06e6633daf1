/*
 * Reads a binary fault tree project stream into a FaultTreeModel in one forward pass: a version
 * header, an 80-int header of section counts and settings, a block of extra ints and doubles, then
 * record sections in a fixed order, a trailer, and finally fix-up passes. Every record has a fixed
 * size, and skipped bytes must match the layout exactly, or every later field is misread. Text
 * records are linked back to events, gates and parameters through tokens gathered while those
 * sections are read. Inline failure parameters found on events are queued and become failure
 * models only after all parameter keys are known.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

internal partial class BinaryDiagramReader
{
	/// <summary>
	/// Returns false only when checkVersion rejects the version, and true once every section is
	/// consumed. A truncated stream makes BinaryReader throw EndOfStreamException, which is not
	/// caught here but passed to the caller. setActiveModule decides whether the module code stored
	/// in the header switches the active module at the end.
	/// </summary>
	public static bool ReadProjectFile(FaultTreeModel model, BinaryReader reader, bool checkVersion, bool setActiveModule)
	{
		// The two revision numbers are kept until the end, where they decide which post-load
		// clearing steps run for older files.
		short fileVersion = reader.ReadInt16();
		short majorRevision = reader.ReadInt16();
		short minorRevision = reader.ReadInt16();
		// Unlike the Markov reader, which accepts any version from 3 up, this check demands
		// exactly 11. When it fails, only the first six bytes have been read and the model is
		// untouched.
		if (checkVersion && fileVersion != 11)
		{
			MessageHelper.ShowMessage(Translator.Translate("Invalid file version") + "(" + fileVersion.ToString() + "). " + Translator.Translate("File version must be 11"));
			return false;
		}
		// All 80 ints must be read to keep the stream aligned, even though only some slots are
		// used. Counts, settings and flags are picked out of it by fixed position.
		int[] header = new int[80];
		for (int index = 0; index < 80; ++index)
			header[index] = reader.ReadInt32();
		// The thirteen section counts below size the record loops, and their sum sizes the
		// progress bar. A zero count skips that section entirely.
		int eventCount = header[0];
		int gateCount = header[1];
		int parameterCount = header[2];
		int branchCount = header[3];
		int columnCount = header[4];
		int consequenceCount = header[5];
		int ccfCount = header[6];
		int textCount = header[7];
		int moduleCode = header[11];
		int bitmapCount = header[44];
		int markovCount = header[51];
		int groupCount = header[52];
		int dataGroupCount = header[53];
		int gateInputCount = header[54];
		// Each stored index is checked against a count read from the same header. Any value at or
		// above the count becomes -1, while negative values are kept as stored. For example, a
		// root index of 5 with gateCount 5 becomes -1.
		model.RootGateIndex = header[8];
		if (model.RootGateIndex >= gateCount)
			model.RootGateIndex = -1;
		// Both ScrollStep and CharSpacing are bounded by branchCount, not by gateCount.
		model.ScrollStep = header[9];
		if (model.ScrollStep >= branchCount)
			model.ScrollStep = -1;
		model.CharSpacing = header[10];
		if (model.CharSpacing >= branchCount)
			model.CharSpacing = -1;
		// For most boolean slots, only 1 sets true and only 0 sets false. Any other value leaves
		// whatever the model already held, so a stored 7 changes nothing.
		int flag = header[15];
		if (flag == 1)
			model.ShowRowNumbers = true;
		else if (flag == 0)
			model.ShowRowNumbers = false;
		model.AverageType = (AnalysisState.AverageType)header[16];
		flag = header[17];
		if (flag == 1)
			model.UseCustomPalette = true;
		else if (flag == 0)
			model.UseCustomPalette = false;
		flag = header[18];
		if (flag == 1)
			model.ShowColumnHeaders = true;
		else if (flag == 0)
			model.ShowColumnHeaders = false;
		flag = header[19];
		if (flag == 1)
			model.ShowRowHeaders = true;
		else if (flag == 0)
			model.ShowRowHeaders = false;
		model.GroupDepth = header[20];
		flag = header[21];
		if (flag == 1)
			model.CollapseGroups = true;
		else if (flag == 0)
			model.CollapseGroups = false;
		flag = header[22];
		if (flag == 1)
			model.ExpandGroups = true;
		else if (flag == 0)
			model.ExpandGroups = false;
		model.SelectedIndex = header[24];
		model.FocusedIndex = header[25];
		flag = header[26];
		if (flag == 1)
			model.FilterEnabled = true;
		else if (flag == 0)
			model.FilterEnabled = false;
		flag = header[27];
		if (flag == 1)
			model.FilterCaseSensitive = true;
		else if (flag == 0)
			model.FilterCaseSensitive = false;
		flag = header[28];
		if (flag == 1)
			model.FilterWholeWord = true;
		else if (flag == 0)
			model.FilterWholeWord = false;
		flag = header[29];
		if (flag == 1)
			model.FilterInverted = true;
		else if (flag == 0)
			model.FilterInverted = false;
		flag = header[30];
		if (flag == 1)
			model.FilterRegex = true;
		else if (flag == 0)
			model.FilterRegex = false;
		model.ExpansionLevel = (AnalysisState.ExpansionLevel)header[31];
		model.ApproximationMethod = (AnalysisState.ApproximationMethod2)header[32];
		flag = header[33];
		if (flag == 1)
			model.SearchWrap = true;
		else if (flag == 0)
			model.SearchWrap = false;
		model.SearchLimit = header[34];
		flag = header[35];
		if (flag == 1)
			model.SearchHighlight = true;
		else if (flag == 0)
			model.SearchHighlight = false;
		flag = header[36];
		if (flag == 1)
			model.MergeOnImport = true;
		else if (flag == 0)
			model.MergeOnImport = false;
		flag = header[37];
		if (flag == 1)
			model.ReplaceOnImport = true;
		else if (flag == 0)
			model.ReplaceOnImport = false;
		flag = header[38];
		if (flag == 1)
			model.SearchIncremental = true;
		else if (flag == 0)
			model.SearchIncremental = false;
		// Only 0, 1 and 2 map to a bound method. Any other stored value keeps the model's current
		// BoundMethod. The secondary bound method further down works the same way.
		if (header[40] == 0)
			model.BoundMethod = AnalysisState.BoundMethod.RareEvent;
		else if (header[40] == 1)
			model.BoundMethod = AnalysisState.BoundMethod.Esary;
		else if (header[40] == 2)
			model.BoundMethod = AnalysisState.BoundMethod.CrossProduct;
		model.ConfidenceLevel = (AnalysisState.ConfidenceLevel)header[41];
		flag = header[42];
		if (flag == 1)
			model.ShowNodeIcons = true;
		else if (flag == 0)
			model.ShowNodeIcons = false;
		flag = header[45];
		if (flag == 1)
			model.ShowNodeLines = true;
		else if (flag == 0)
			model.ShowNodeLines = false;
		flag = header[46];
		if (flag == 1)
			model.ShowNodeCounts = true;
		else if (flag == 0)
			model.ShowNodeCounts = false;
		if (header[47] == 0)
			model.SecondaryBoundMethod = AnalysisState.BoundMethod.RareEvent;
		else if (header[47] == 1)
			model.SecondaryBoundMethod = AnalysisState.BoundMethod.Esary;
		else if (header[47] == 2)
			model.SecondaryBoundMethod = AnalysisState.BoundMethod.CrossProduct;
		flag = header[48];
		if (flag == 1)
			model.NodeExpandOnClick = true;
		else if (flag == 0)
			model.NodeExpandOnClick = false;
		flag = header[49];
		if (flag == 1)
			model.NodeSelectOnClick = true;
		else if (flag == 0)
			model.NodeSelectOnClick = false;
		flag = header[50];
		if (flag == 1)
			model.NodeEditOnDoubleClick = true;
		else if (flag == 0)
			model.NodeEditOnDoubleClick = false;
		flag = header[55];
		if (flag == 1)
			model.NodeDragEnabled = true;
		else if (flag == 0)
			model.NodeDragEnabled = false;
		flag = header[56];
		if (flag == 1)
			model.NodeDropEnabled = true;
		else if (flag == 0)
			model.NodeDropEnabled = false;
		flag = header[58];
		if (flag == 1)
			model.NodeCheckable = true;
		else if (flag == 0)
			model.NodeCheckable = false;
		flag = header[59];
		if (flag == 1)
			model.NodeSortable = true;
		else if (flag == 0)
			model.NodeSortable = false;
		flag = header[60];
		if (flag == 1)
			model.NodeLazyLoad = true;
		else if (flag == 0)
			model.NodeLazyLoad = false;
		flag = header[61];
		if (flag == 1)
			model.NodeVirtualized = true;
		else if (flag == 0)
			model.NodeVirtualized = false;
		// This flag, unlike the ones above, treats every nonzero value as true.
		flag = header[62];
		if (flag == 0)
			model.SnapToGuides = false;
		else
			model.SnapToGuides = true;
		// Both enum casts are guarded by a range check. For example, a stored RateUnit of 4 is
		// ignored, and the previous value stays.
		if (header[63] >= 0 && header[63] <= 3)
			model.RateUnit = (AnalysisState.RateUnit)header[63];
		if (header[64] >= 0 && header[64] <= 1)
			model.RateMode = (AnalysisState.RateMode)header[64];
		// Any value other than 1 or 2, including 0 and out-of-range numbers, maps to
		// RepairMode.None. So this field is always overwritten.
		flag = header[65];
		if (flag == 1)
			model.RepairMode = AnalysisState.RepairMode.Revealed;
		else if (flag == 2)
			model.RepairMode = AnalysisState.RepairMode.Scheduled;
		else
			model.RepairMode = AnalysisState.RepairMode.None;
		model.UncertaintyLevel = (AnalysisState.UncertaintyLevel)header[66];
		model.SidedMode = (AnalysisState.SidedMode)header[67];
		// Here only 1 gives true and every other value gives false, so the old value never
		// survives.
		flag = header[68];
		if (flag == 1)
			model.ReferenceResolved = true;
		else
			model.ReferenceResolved = false;
		model.AggregationMethod = (AnalysisState.AggregationMethod)header[69];
		flag = header[70];
		if (flag == 1)
			model.LinkFollow = true;
		else if (flag == 0)
			model.LinkFollow = false;
		flag = header[71];
		if (flag == 1)
			model.ImportMetadata = true;
		else if (flag == 0)
			model.ImportMetadata = false;
		flag = header[72];
		if (flag == 1)
			model.LinkVisited = true;
		else if (flag == 0)
			model.LinkVisited = false;
		flag = header[73];
		if (flag == 1)
			model.LinkInternal = true;
		else if (flag == 0)
			model.LinkInternal = false;
		// Of the ten extra ints, only the second is used. The rest are read to keep the stream
		// position right.
		int[] extra = new int[10];
		for (int index = 0; index < 10; ++index)
			extra[index] = reader.ReadInt32();
		model.LinkRetries = extra[1];
		// One double array is reused for three blocks of different lengths (10, 4 and 7). Each
		// block overwrites only its leading slots, so indexes beyond a block's length still hold
		// older values.
		double[] values = new double[10];
		for (int index = 0; index < 10; ++index)
			values[index] = BinaryDiagramReader.ReadDoubleValue(reader);
		model.Height = values[0];
		model.LinkOffsetX = values[1];
		model.LinkOffsetY = values[2];
		model.LinkScale = values[3];
		model.LinkRotation = values[4];
		model.LinkAlpha = values[5];
		// Only the first three of these four doubles are used. The fourth is read for alignment.
		for (int index = 0; index < 4; ++index)
		{
			values[index] = BinaryDiagramReader.ReadDoubleValue(reader);
		}
		model.Layout.X = values[0];
		model.Layout.Y = values[1];
		model.Scale = values[2];
		for (int index = 0; index < 7; ++index)
		{
			values[index] = BinaryDiagramReader.ReadDoubleValue(reader);
		}
		// These two values from the seven-double block are kept for later, when each event tree
		// label's Y position is shifted by textOffset / textScale.
		double textOffset = values[4];
		double textScale = values[6];
		// The counts were already copied into locals, so overwriting the first five header slots
		// with these discarded ints loses nothing used later.
		for (int index = 0; index < 5; ++index)
			header[index] = reader.ReadInt32();
		// Each record in every section advances progress by one. For example, 3 events, 2 gates
		// and nothing else give a maximum of 5.
		int total = eventCount + gateCount + parameterCount + branchCount + columnCount + consequenceCount + ccfCount + textCount + bitmapCount + markovCount + groupCount + dataGroupCount + gateInputCount;
		ProgressIndicator.SetMaximum(total);
		ProgressIndicator.ShowProgress();
		// Progress is set before it is incremented, so the reported value runs from 0 to total -
		// 1.
		int progress = 0;
		ProgressIndicator.SetValue(0);
		StatusDisplay.SetStatus(Translator.Translate("Reading project data"));
		// Each Token holds the object kind, its model key in Row, a slot in Column (0-7, or -1 for
		// the code field), and the index of a text record in Index. The text section later uses
		// these tokens to place text on the right object.
		ArrayList textLinks = new ArrayList();
		// These are events whose failure parameters are stored inline. They are turned into
		// failure models only after the parameter section has filled parameterKeys.
		ArrayList pendingModels = new ArrayList();
		for (int eventIndex = 0; eventIndex < eventCount; ++eventIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddPrimaryEvent(name);
			EventData eventData = model.GetPrimaryEvent(key);
			// Weight is forced to 0 for every loaded event, whatever the file held.
			eventData.Weight = 0;
			eventData.EventKind = (EventData.EventType)reader.ReadInt32();
			eventData.Description = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadInt32();
			reader.ReadBytes(24);
			// The stored state is shifted by 2 before the cast. For example, a stored 0 becomes
			// enum value 2.
			eventData.State = (AnalysisState.EventState)(reader.ReadInt32() + 2);
			// A link type of 2 marks a Markov link. A link type of 0 queues a pending failure
			// model further down. Any other value leaves LinkMode as AddPrimaryEvent set it.
			int linkType = reader.ReadInt32();
			if (linkType == 2)
				eventData.LinkMode = AnalysisState.LinkKind.MarkovModel;
			// This is still a position in the file's parameter list. It is turned into a model key
			// after all parameters are read.
			eventData.ParentIndex = reader.ReadInt32();
			ReliabilityModel.ModelType modelType = (ReliabilityModel.ModelType)reader.ReadInt32();
			double[] parameters = new double[24];
			for (int index = 0; index < 24; ++index)
				parameters[index] = BinaryDiagramReader.ReadDoubleValue(reader);
			int[] settings = new int[3];
			for (int index = 0; index < 3; ++index)
				settings[index] = reader.ReadInt32();
			eventData.Position = reader.ReadInt32();
			int arrowCode = reader.ReadInt32();
			eventData.TreeIndex = reader.ReadInt32();
			reader.ReadInt32();
			// Only 1 locks the event. Every other value unlocks it.
			int locked = reader.ReadInt32();
			if (locked == 1)
				eventData.IsLocked = true;
			else
				eventData.IsLocked = false;
			reader.ReadBytes(12);
			// There are eight text slots. A slot holding -1 has no linked text. Any other value is
			// a text record index, saved as a token for the text section.
			for (int slot = 0; slot < 8; ++slot)
			{
				int textIndex = reader.ReadInt32();
				if (textIndex != -1)
				{
					Token token = new Token();
					token.Kind = FaultTreeModel.ObjectType.PRIMARYEVENT;
					token.Row = key;
					token.Column = slot;
					token.Index = textIndex;
					textLinks.Add(token);
				}
			}
			// The code slot uses Column -1, so the text section writes this text to the event's
			// Code field.
			int codeIndex = reader.ReadInt32();
			if (codeIndex != -1)
			{
				Token token = new Token();
				token.Kind = FaultTreeModel.ObjectType.PRIMARYEVENT;
				token.Row = key;
				token.Column = -1;
				token.Index = codeIndex;
				textLinks.Add(token);
			}
			int arrowVariant = reader.ReadInt32();
			eventData.Clamp = BinaryDiagramReader.MapArrowType(arrowCode, arrowVariant);
			int[] links = new int[10];
			for (int index = 0; index < 10; ++index)
				links[index] = reader.ReadInt32();
			// The parameters, the three ints and the ten link markers are copied into a Frame. The
			// arrays read above are allocated afresh for each event, so no frame shares data with
			// another.
			if (linkType == 0)
			{
				Frame frame = new Frame();
				frame.Type = modelType;
				frame.Index = key;
				for (int index = 0; index < 24; ++index)
					frame.Buffer[index] = parameters[index];
				for (int index = 0; index < 3; ++index)
					frame.Dimensions[index] = settings[index];
				for (int index = 0; index < 10; ++index)
					frame.Markers[index] = links[index];
				pendingModels.Add(frame);
			}
			reader.ReadBytes(32);
			// Sixteen child slots are always read. Only the first childCount are used, capped at
			// 16, so a stored count of 20 adds 16 children and a negative count adds none.
			int childCount = reader.ReadInt32();
			int[] childIndices = new int[16];
			for (int index = 0; index < 16; ++index)
			{
				childIndices[index] = reader.ReadInt32();
			}
			for (int child = 0; child < childCount && child < childIndices.Length; ++child)
			{
				int childKey = eventData.AddChild();
				EventLink eventLink = eventData.GetChild(childKey);
				eventLink.Index = childIndices[child];
			}
			// Color.FromArgb forces alpha to 255, then red and blue are swapped. For example, a
			// raw 0x0000FF (blue channel only) becomes a color with only red set, before
			// ValueConverter turns it into an int.
			int rawColor = reader.ReadInt32();
			Color opaque = Color.FromArgb(255, Color.FromArgb(rawColor));
			Color swapped = Color.FromArgb((int) opaque.B, (int) opaque.G, (int) opaque.R);
			eventData.ExternalId = ValueConverter.ColorToArgb(swapped);
			reader.ReadBytes(60);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int gateIndex = 0; gateIndex < gateCount; ++gateIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddGate(name);
			LogicGate gate = model.GetGate(key);
			gate.Logic = (LogicGate.LogicType)reader.ReadInt32();
			gate.Description = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadInt32();
			reader.ReadBytes(24);
			// InputCount is taken as stored. It is not tied to the number of entries added below.
			gate.InputCount = reader.ReadInt32();
			int active = reader.ReadInt32();
			if (active == 1)
				gate.IsActive = true;
			else
				gate.IsActive = false;
			reader.ReadInt32();
			gate.Parameters.X = BinaryDiagramReader.ReadDoubleValue(reader);
			gate.Parameters.Y = BinaryDiagramReader.ReadDoubleValue(reader);
			BinaryDiagramReader.ReadDoubleValue(reader);
			BinaryDiagramReader.ReadDoubleValue(reader);
			// Eighteen entry indices are followed by eighteen kind codes, matched by position.
			int[] entryIndices = new int[18];
			for (int entry = 0; entry < 18; ++entry)
			{
				entryIndices[entry] = reader.ReadInt32();
			}
			int[] entryKinds = new int[18];
			for (int entry = 0; entry < 18; ++entry)
			{
				entryKinds[entry] = reader.ReadInt32();
			}
			// Kind 0 adds a primary event entry and kind 1 adds a gate entry. Any other kind skips
			// the slot, so the gate may end up with fewer than 18 entries.
			for (int entry = 0; entry < 18; ++entry)
			{
				if (entryKinds[entry] == 0)
					gate.AddEntry(LogicGate.EntryKind.PrimaryEvent, entryIndices[entry]);
				else if (entryKinds[entry] == 1)
					gate.AddEntry(LogicGate.EntryKind.Gate, entryIndices[entry]);
			}
			reader.ReadBytes(576);
			int repairable = reader.ReadInt32();
			if (repairable == 1)
				gate.IsRepairable = true;
			else
				gate.IsRepairable = false;
			gate.Mode = (LogicGate.ModeSetting)reader.ReadInt32();
			reader.ReadBytes(60);
			// Only 1 marks the gate as voting. Every other value makes it Normal.
			int voting = reader.ReadInt32();
			if (voting == 1)
				gate.EventKind = AnalysisState.EventKind.Voting;
			else
				gate.EventKind = AnalysisState.EventKind.Normal;
			reader.ReadBytes(8);
			int shared = reader.ReadInt32();
			if (shared == 1)
				gate.IsShared = true;
			else
				gate.IsShared = false;
			reader.ReadBytes(20);
			// The gate's text slots and code slot produce tokens in the same way as for events.
			// The int read in between is skipped.
			for (int slot = 0; slot < 8; ++slot)
			{
				int textIndex = reader.ReadInt32();
				if (textIndex != -1)
				{
					Token token = new Token();
					token.Kind = FaultTreeModel.ObjectType.GATE;
					token.Row = key;
					token.Column = slot;
					token.Index = textIndex;
					textLinks.Add(token);
				}
			}
			reader.ReadInt32();
			int codeIndex = reader.ReadInt32();
			if (codeIndex != -1)
			{
				Token token = new Token();
				token.Kind = FaultTreeModel.ObjectType.GATE;
				token.Row = key;
				token.Column = -1;
				token.Index = codeIndex;
				textLinks.Add(token);
			}
			int inverted = reader.ReadInt32();
			if (inverted == 1)
				gate.IsInverted = true;
			else
				gate.IsInverted = false;
			int rawColor = reader.ReadInt32();
			Color opaque = Color.FromArgb(255, Color.FromArgb(rawColor));
			Color swapped = Color.FromArgb((int) opaque.B, (int) opaque.G, (int) opaque.R);
			// The stored color goes through the same alpha and channel swap as for events, and the
			// result is assigned to ParentIndex.
			gate.ParentIndex = ValueConverter.ColorToArgb(swapped);
			reader.ReadBytes(52);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		// This array maps each parameter's position in the file to the key the model returned for
		// it. The ParentIndex and Frame.Markers values read earlier are file positions that are
		// looked up here later.
		int[] parameterKeys = new int[parameterCount];
		for (int parameterIndex = 0; parameterIndex < parameterCount; ++parameterIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			ReliabilityModel.ModelType modelType = (ReliabilityModel.ModelType) reader.ReadInt32();
			double[] parameters = new double[24];
			for (int index = 0; index < 24; ++index)
				parameters[index] = BinaryDiagramReader.ReadDoubleValue(reader);
			int[] settings = new int[3];
			for (int index = 0; index < 3; ++index)
				settings[index] = reader.ReadInt32();
			// Every link slot is -1, so ApplyToneParameters adds no linked entries for failure
			// models read in this section.
			int[] links = new int[10];
			for (int index = 0; index < 10; ++index)
				links[index] = -1;
			string description = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadBytes(24);
			int storedIndex = reader.ReadInt32();
			reader.ReadBytes(8);
			int[] textIndices = new int[8];
			for (int index = 0; index < 8; ++index)
			{
				textIndices[index] = reader.ReadInt32();
			}
			ReliabilityParameter.MeasureType measure = (ReliabilityParameter.MeasureType)reader.ReadInt32();
			int parameterKind = reader.ReadInt32();
			int codeIndex = reader.ReadInt32();
			reader.ReadBytes(72);
			// A kind of 0 creates an unconditional failure model whose settings are filled by
			// model type. Any other kind creates a generic parameter that uses only parameters[0],
			// parameters[1] and settings[0].
			if (parameterKind == 0)
			{
				int key = model.AddFailureModel(name);
				RuleGroup failureModel = model.GetFailureModel(key);
				failureModel.Comment = description;
				failureModel.Index = storedIndex;
				failureModel.IsUnconditional = true;
				failureModel.Settings.Kind = modelType;
				BinaryDiagramReader.ApplyToneParameters(failureModel, parameters, settings, links);
				parameterKeys[parameterIndex] = key;
				for (int slot = 0; slot < 8; ++slot)
				{
					if (textIndices[slot] != -1)
					{
						Token token = new Token();
						token.Kind = FaultTreeModel.ObjectType.FAILUREMODEL;
						token.Row = key;
						token.Column = slot;
						token.Index = textIndices[slot];
						textLinks.Add(token);
					}
				}
				if (codeIndex != -1)
				{
					Token token = new Token();
					token.Kind = FaultTreeModel.ObjectType.FAILUREMODEL;
					token.Row = key;
					token.Column = -1;
					token.Index = codeIndex;
					textLinks.Add(token);
				}
			}
			else
			{
				// Even though only three stored values are used here, the full 24 doubles and 3
				// ints were already read above, so the stream stays aligned for both kinds.
				int key = model.AddGenericParameter(name);
				ReliabilityParameter parameter = model.GetGenericParameter(key);
				parameter.Title = description;
				parameter.Index = storedIndex;
				parameter.Measure = measure;
				parameter.Value = parameters[0];
				parameter.Limit = parameters[1];
				parameter.Distribution = (ReliabilityModel.DistributionType) settings[0];
				parameterKeys[parameterIndex] = key;
				for (int slot = 0; slot < 8; ++slot)
				{
					if (textIndices[slot] != -1)
					{
						Token token = new Token();
						token.Kind = FaultTreeModel.ObjectType.GENERICPARAMETER;
						token.Row = key;
						token.Column = slot;
						token.Index = textIndices[slot];
						textLinks.Add(token);
					}
				}
				if (codeIndex != -1)
				{
					Token token = new Token();
					token.Kind = FaultTreeModel.ObjectType.GENERICPARAMETER;
					token.Row = key;
					token.Column = -1;
					token.Index = codeIndex;
					textLinks.Add(token);
				}
			}
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int branchIndex = 0; branchIndex < branchCount; ++branchIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddEtBranch(name);
			EventNode branch = model.GetEtBranch(key);
			branch.ParentIndex = reader.ReadInt32();
			branch.GroupIndex = reader.ReadInt32();
			branch.PrimaryIndex = reader.ReadInt32();
			// The partial index goes to RightIndex for a partial event failure and to LeftIndex
			// for a partial gate failure. For any other kind it is discarded.
			int partialIndex = reader.ReadInt32();
			branch.Kind = (EventNode.EventKind) reader.ReadInt32();
			if (branch.Kind == EventNode.EventKind.PartialEventFailure)
				branch.RightIndex = partialIndex;
			else if (branch.Kind == EventNode.EventKind.PartialGateFailure)
				branch.LeftIndex = partialIndex;
			for (int state = 0; state < 10; ++state)
				branch.StateValues[state] = reader.ReadInt32();
			branch.TopIndex = reader.ReadInt32();
			branch.Description = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadBytes(24);
			reader.ReadBytes(44);
			int expanded = reader.ReadInt32();
			if (expanded == 1)
				branch.IsExpanded = true;
			else
				branch.IsExpanded = false;
			reader.ReadInt32();
			branch.ColumnWidth = reader.ReadInt32();
			branch.RowHeight = reader.ReadInt32();
			int complement = reader.ReadInt32();
			if (complement == 1)
				branch.IsComplement = true;
			else
				branch.IsComplement = false;
			reader.ReadBytes(120);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int columnIndex = 0; columnIndex < columnCount; ++columnIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddEtColumnHeader(name);
			EventSequence sequence = model.GetEtColumnHeader(key);
			sequence.Index = reader.ReadInt32();
			BinaryDiagramReader.ReadFixedString(reader, 121);
			// Every column header always gets 32 items, whatever the file holds. The following
			// arrays are read by the same item position.
			for (int item = 0; item < 32; ++item)
			{
				int itemKey = sequence.AddItem();
				SequenceItem sequenceItem = sequence.GetItem(itemKey);
				sequenceItem.Label = BinaryDiagramReader.ReadFixedString(reader, 121);
			}
			reader.ReadBytes(24);
			reader.ReadBytes(128);
			// Items are looked up by loop position 0-31, which expects the 32 items just added to
			// be reachable by those indexes.
			for (int item = 0; item < 32; ++item)
				sequence.GetItem(item).Kind = (SequenceItem.NodeKind) reader.ReadInt32();
			for (int item = 0; item < 32; ++item)
				sequence.GetItem(item).EventIndex = reader.ReadInt32();
			for (int item = 0; item < 32; ++item)
				sequence.GetItem(item).GateIndex = reader.ReadInt32();
			reader.ReadBytes(124);
			// Each item keeps only the index that fits its kind. A gate item has EventIndex
			// cleared to -1, and an event item has GateIndex cleared to -1. Other kinds keep both.
			for (int item = 0; item < 32; ++item)
			{
				if (sequence.GetItem(item).Kind == SequenceItem.NodeKind.Gate)
					sequence.GetItem(item).EventIndex = -1;
				else if (sequence.GetItem(item).Kind == SequenceItem.NodeKind.Event)
					sequence.GetItem(item).GateIndex = -1;
			}
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int consequenceIndex = 0; consequenceIndex < consequenceCount; ++consequenceIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddConsequence(name);
			ItemSettings consequence = model.GetConsequence(key);
			consequence.Weight = BinaryDiagramReader.ReadDoubleValue(reader);
			consequence.Title = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadBytes(24);
			reader.ReadBytes(12);
			consequence.Index = reader.ReadInt32();
			// Only 1 sets IsEnabled. Any other value leaves whatever AddConsequence set.
			int enabled = reader.ReadInt32();
			if (enabled == 1)
				consequence.IsEnabled = true;
			reader.ReadBytes(108);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int ccfIndex = 0; ccfIndex < ccfCount; ++ccfIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddCcfModel(name);
			ComponentSpec ccfModel = model.GetCcfModel(key);
			ccfModel.Kind = (ComponentSpec.ItemKind) reader.ReadInt32();
			ccfModel.Notes = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadBytes(24);
			double[] factors = new double[12];
			for (int index = 0; index < 12; ++index)
			{
				factors[index] = BinaryDiagramReader.ReadDoubleValue(reader);
			}
			// The twelve factors are read in all cases, but how many are used depends on the kind.
			// A kind outside these four uses none of them.
			if (ccfModel.Kind == ComponentSpec.ItemKind.Beta)
				ccfModel.PrimaryValue = factors[0];
			else if (ccfModel.Kind == ComponentSpec.ItemKind.Alpha)
			{
				ccfModel.AlphaPrimary = factors[0];
				ccfModel.AlphaSecondary = factors[1];
				ccfModel.AlphaTertiary = factors[2];
				ccfModel.AlphaQuaternary = factors[3];
			}
			else if (ccfModel.Kind == ComponentSpec.ItemKind.Mgl)
			{
				ccfModel.PrimaryValue = factors[0];
				ccfModel.MglSecondary = factors[1];
				ccfModel.MglTertiary = factors[2];
			}
			else if (ccfModel.Kind == ComponentSpec.ItemKind.BetaBfr)
			{
				ccfModel.BfrPrimary = factors[0];
				ccfModel.BfrSecondary = factors[1];
				ccfModel.BfrTertiary = factors[2];
			}
			reader.ReadBytes(8);
			// There are fifty ints. Slots 1 to 3 hold level values passed through as read. Every
			// other slot is a flag that is true only for 1.
			for (int slot = 0; slot < 50; ++slot)
			{
				if (slot >= 1 && slot <= 3)
				{
					ccfModel.SetLevel(slot, reader.ReadInt32());
				}
				else
				{
					int setting = reader.ReadInt32();
					if (setting == 1)
						ccfModel.SetFlag(slot, true);
					else
						ccfModel.SetFlag(slot, false);
				}
			}
			int enabled = reader.ReadInt32();
			if (enabled == 1)
				ccfModel.Enabled = true;
			else
				ccfModel.Enabled = false;
			reader.ReadBytes(128);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int textIndex = 0; textIndex < textCount; ++textIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			string text = BinaryDiagramReader.ReadFixedString(reader, 256);
			reader.ReadBytes(24);
			// An alignment code of 1 gives Center and 2 gives Far. Any other value, including 0,
			// gives Near.
			int alignmentCode = reader.ReadInt32();
			StringAlignment alignment;
			if (alignmentCode == 1)
				alignment = StringAlignment.Center;
			else if (alignmentCode == 2)
				alignment = StringAlignment.Far;
			else
				alignment = StringAlignment.Near;
			// The style record carries the font name, size, style and color in its Text, Size, Row
			// and Column fields. The color taken from it is replaced a few reads later by the
			// swapped color field.
			TextItem style = BinaryDiagramReader.ReadTextStyle(reader);
			string fontName = style.Text;
			float fontSize = style.Size;
			int fontStyle = style.Row;
			int color = style.Column;
			int visible = reader.ReadInt32();
			int textKind = reader.ReadInt32();
			int parentIndex = reader.ReadInt32();
			reader.ReadInt32();
			int pinned = reader.ReadInt32();
			int zOrder = reader.ReadInt32();
			double left = BinaryDiagramReader.ReadDoubleValue(reader);
			double top = BinaryDiagramReader.ReadDoubleValue(reader);
			double right = BinaryDiagramReader.ReadDoubleValue(reader);
			double bottom = BinaryDiagramReader.ReadDoubleValue(reader);
			reader.ReadInt32();
			reader.ReadInt32();
			int usage = reader.ReadInt32();
			// The same alpha and channel swap as for events gives the color for both label types.
			Color opaque = Color.FromArgb(255, Color.FromArgb(reader.ReadInt32()));
			Color swapped = Color.FromArgb((int)opaque.B, (int)opaque.G, (int)opaque.R);
			color = ValueConverter.ColorToArgb(swapped);
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadBytes(104);
			// A record with usage 0 becomes a fault tree label if textKind is 1 or an event tree
			// label if textKind is 3. A record with usage 1 is text for other objects. Any other
			// combination is read and dropped.
			if (usage == 0 && textKind == 1)
			{
				int key = model.AddFtLabel(name);
				Annotation3 annotation = model.GetFtLabel(key);
				annotation.Alignment = alignment;
				annotation.ZOrder = zOrder;
				if (pinned == 1)
					annotation.Pinned = true;
				else
					annotation.Pinned = false;
				if (visible == 1)
					annotation.Visible = true;
				else
					annotation.Visible = false;
				annotation.Color = color;
				annotation.Target = fontName;
				annotation.FontSize = fontSize;
				annotation.LineWidth = fontStyle;
				// Size comes from the stored corners. For example, left 10, top 20, right 60 and
				// bottom 45 give width 50 and height 25.
				annotation.Height = bottom - top;
				annotation.Name = name;
				annotation.Index = parentIndex;
				annotation.Style.X = left;
				annotation.Style.Y = top;
				annotation.Content = text;
				annotation.Kind = Annotation3.AnnotationKind.Text;
				annotation.Width = right - left;
			}
			else if (usage == 0 && textKind == 3)
			{
				int key = model.AddEtLabel(name);
				Annotation note = model.GetEtLabel(key);
				note.alignment = alignment;
				note.groupIndex = zOrder;
				if (pinned == 1)
					note.locked = true;
				else
					note.locked = false;
				if (visible == 1)
					note.visible = true;
				else
					note.visible = false;
				note.color = color;
				note.link = fontName;
				note.fontSize = fontSize;
				note.layer = fontStyle;
				note.lineSpacing = bottom - top;
				note.name = name;
				note.parentIndex = parentIndex;
				note.format.X = left;
				// Only event tree labels are shifted. For example, top 100, textOffset 20 and
				// textScale 2 give Y = 110. Under double arithmetic a textScale of 0 gives an
				// infinite or NaN Y.
				note.format.Y = top + textOffset / textScale;
				note.comment = text;
				note.kind = Annotation.AnnotationKind.Text;
				note.lineWidth = right - left;
			}
			else if (usage == 1)
			{
				// Every token is checked, so one text record can fill fields on several objects if
				// several tokens point to its index. This works only because the event, gate and
				// parameter sections are read before this one.
				for (int link = 0; link < textLinks.Count; ++link)
				{
					Token token = (Token) textLinks[link];
					if (token.Index == textIndex)
					{
						if (token.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
						{
							EventData eventData = model.GetPrimaryEvent(token.Row);
							// Column -1 is the code slot and columns 0-7 are the eight text slots.
							// The field each one lands in depends on the object kind.
							if (token.Column == -1)
								eventData.Code = text;
							else if (token.Column == 0)
								eventData.Source = text;
							else if (token.Column == 1)
								eventData.Tag = text;
							else if (token.Column == 2)
								eventData.Comment = text;
							else if (token.Column == 3)
								eventData.Unit = text;
							else if (token.Column == 4)
								eventData.Group = text;
							else if (token.Column == 5)
								eventData.Owner = text;
							else if (token.Column == 6)
								eventData.Reference = text;
							else if (token.Column == 7)
								eventData.Label = text;
						}
						else if (token.Kind == FaultTreeModel.ObjectType.GATE)
						{
							LogicGate gate = model.GetGate(token.Row);
							if (token.Column == -1)
								gate.Caption = text;
							else if (token.Column == 0)
								gate.ShortName = text;
							else if (token.Column == 1)
								gate.Location = text;
							else if (token.Column == 2)
								gate.Reference = text;
							else if (token.Column == 3)
								gate.Source = text;
							else if (token.Column == 4)
								gate.Unit = text;
							else if (token.Column == 5)
								gate.Category = text;
							else if (token.Column == 6)
								gate.Code = text;
							else if (token.Column == 7)
								gate.Formula = text;
						}
						else if (token.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
						{
							RuleGroup failureModel = model.GetFailureModel(token.Row);
							if (token.Column == -1)
								failureModel.Tag = text;
							else if (token.Column == 0)
								failureModel.Title = text;
							else if (token.Column == 1)
								failureModel.Subtitle = text;
							else if (token.Column == 2)
								failureModel.Footer = text;
							else if (token.Column == 3)
								failureModel.Header = text;
							else if (token.Column == 4)
								failureModel.Notes = text;
							else if (token.Column == 5)
								failureModel.Remarks = text;
							else if (token.Column == 6)
								failureModel.Reference = text;
							else if (token.Column == 7)
								failureModel.Code = text;
						}
						else if (token.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
						{
							ReliabilityParameter parameter = model.GetGenericParameter(token.Row);
							if (token.Column == -1)
								parameter.Keyword = text;
							else if (token.Column == 0)
								parameter.Caption = text;
							else if (token.Column == 1)
								parameter.Description = text;
							else if (token.Column == 2)
								parameter.Formula = text;
							else if (token.Column == 3)
								parameter.Unit = text;
							else if (token.Column == 4)
								parameter.Symbol = text;
							else if (token.Column == 5)
								parameter.Source = text;
							else if (token.Column == 6)
								parameter.Comment = text;
							else if (token.Column == 7)
								parameter.Reference = text;
						}
					}
				}
			}
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int bitmapIndex = 0; bitmapIndex < bitmapCount; ++bitmapIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddLibraryBitmap(name);
			ImageItem image = model.GetLibraryBitmap(key);
			image.Title = BinaryDiagramReader.ReadFixedString(reader, 121);
			image.FilePath = BinaryDiagramReader.ReadFixedString(reader, 256);
			image.Mode = ImageItem.DisplayMode.Stretch;
			reader.ReadBytes(52);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int markovIndex = 0; markovIndex < markovCount; ++markovIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddMarkovModel(name);
			MarkovModel markovModel = model.GetMarkovModel(key);
			markovModel.Description = BinaryDiagramReader.ReadFixedString(reader, 121);
			string fileName = BinaryDiagramReader.ReadFixedString(reader, 256);
			// The file name is not loaded here. It is only added to ItemFileNames, and the Markov
			// model keeps just its name and description.
			ItemFileNames.Add(fileName);
			reader.ReadBytes(2684);
			// The stored flag is inverted: 0 enables the model and any other value disables it.
			int disabled = reader.ReadInt32();
			if (disabled == 0)
				markovModel.IsEnabled = true;
			else
				markovModel.IsEnabled = false;
			reader.ReadBytes(112);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int groupIndex = 0; groupIndex < groupCount; ++groupIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddPrimaryEventGroup(name);
			TreeItem2 group = model.GetPrimaryEventGroup(key);
			group.Description = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadBytes(8);
			int isChecked = reader.ReadInt32();
			if (isChecked == 1)
				group.IsChecked = true;
			else
				group.IsChecked = false;
			group.Order = reader.ReadInt32();
			reader.ReadBytes(108);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int dataGroupIndex = 0; dataGroupIndex < dataGroupCount; ++dataGroupIndex)
		{
			string name = BinaryDiagramReader.ReadFixedString(reader, 33);
			int key = model.AddGenericDataGroup(name);
			TreeEntry dataGroup = model.GetGenericDataGroup(key);
			dataGroup.Note = BinaryDiagramReader.ReadFixedString(reader, 121);
			reader.ReadBytes(124);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		// Each record holds a source and target gate index and eighteen pairs of doubles, read
		// interleaved as first, second, first, second.
		for (int inputIndex = 0; inputIndex < gateInputCount; ++inputIndex)
		{
			int sourceIndex = reader.ReadInt32();
			int targetIndex = reader.ReadInt32();
			BinaryDiagramReader.ReadDoubleValue(reader);
			BinaryDiagramReader.ReadDoubleValue(reader);
			double[] firstValues = new double[18];
			double[] secondValues = new double[18];
			for (int entry = 0; entry < 18; ++entry)
			{
				firstValues[entry] = BinaryDiagramReader.ReadDoubleValue(reader);
				secondValues[entry] = BinaryDiagramReader.ReadDoubleValue(reader);
			}
			// Both indexes must fall inside the current gate count. Otherwise the record is read
			// and ignored.
			if (sourceIndex > -1 && sourceIndex < model.GateCount() && (targetIndex > -1 && targetIndex < model.GateCount()))
			{
				LogicGate gate = model.GetGate(targetIndex);
				for (int entry = 0; entry < gate.GetEntryCount(); ++entry)
				{
					// A pair where both values are 0.0 adds no input. For example, a pair of (0.0,
					// 0.5) still adds an input to that entry.
					if (firstValues[entry] != 0.0 || secondValues[entry] != 0.0)
					{
						GateNode node = gate.GetEntry(entry);
						node.AddInput(sourceIndex, firstValues[entry], secondValues[entry]);
					}
				}
			}
			reader.ReadBytes(48);
			ProgressIndicator.SetValue(progress);
			++progress;
		}
		for (int index = 0; index < 10; ++index)
			model.Names[index] = BinaryDiagramReader.ReadFixedString(reader, 33);
		// Each export flag is set only when the stored value is 1. A stored 0 never clears a flag
		// that was already true.
		if (reader.ReadInt32() == 1)
			model.ExportFlags[0] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[1] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[2] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[3] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[4] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[5] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[6] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[7] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[8] = true;
		if (reader.ReadInt32() == 1)
			model.ExportFlags[9] = true;
		reader.ReadBytes(80);
		model.ImportNames[0] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ImportNames[1] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ImportNames[2] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ImportNames[3] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ImportNames[4] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ImportNames[5] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ImportNames[6] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ImportNames[7] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[0] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[1] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[2] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[3] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[4] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[5] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[6] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.ReferencePaths[7] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[0] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[1] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[2] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[3] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[4] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[5] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[6] = BinaryDiagramReader.ReadFixedString(reader, 33);
		model.Aliases[7] = BinaryDiagramReader.ReadFixedString(reader, 33);
		reader.ReadBytes(517);
		model.ImportCount = reader.ReadInt32();
		for (int index = 0; index < 10; ++index)
			model.GateWeights[index] = BinaryDiagramReader.ReadDoubleValue(reader);
		flag = reader.ReadInt32();
		if (flag == 1)
			model.BuildOnSave = true;
		else
			model.BuildOnSave = false;
		for (int index = 0; index < 16; ++index)
			model.Indices[index] = reader.ReadInt32();
		reader.ReadBytes(60);
		reader.ReadInt32();
		flag = reader.ReadInt32();
		if (flag == 1)
			model.FilterRecursive = true;
		else
			model.FilterRecursive = false;
		flag = reader.ReadInt32();
		if (flag == 1)
			model.SnapToGrid = true;
		else
			model.SnapToGrid = false;
		flag = reader.ReadInt32();
		if (flag == 1)
			model.ResolveConflicts = true;
		else
			model.ResolveConflicts = false;
		int[] reserved = new int[10];
		for (int index = 0; index < 10; ++index)
			reserved[index] = reader.ReadInt32();
		// This large block is skipped as a whole. Its size must match the layout for the tags that
		// follow to be read correctly.
		reader.ReadBytes(14215);
		for (int index = 0; index < 10; ++index)
			model.Tags[index] = BinaryDiagramReader.ReadFixedString(reader, 33);
		reader.ReadBytes(120);
		// This turns each event's stored parameter position into a model key through
		// parameterKeys. Positions out of range, including -1, become -1. For example, stored
		// position 2 with parameterKeys {4, 7, 9} becomes key 9.
		for (int index = 0; index < model.PrimaryEventCount(); ++index)
		{
			EventData eventData = model.GetPrimaryEvent(index);
			if (eventData.ParentIndex >= 0 && eventData.ParentIndex < parameterKeys.Length)
				eventData.ParentIndex = parameterKeys[eventData.ParentIndex];
			else
				eventData.ParentIndex = -1;
		}
		// The pending frames are handled only now, because their link markers are parameter
		// positions that need parameterKeys. For each frame a new conditional failure model is
		// created, and the event's ParentIndex is pointed at it. This overrides the remapping just
		// done.
		for (int index = 0; index < pendingModels.Count; ++index)
		{
			Frame frame = (Frame) pendingModels[index];
			// Marker positions are remapped like ParentIndex. Anything out of range becomes -1,
			// which ApplyToneParameters then skips.
			for (int link = 0; link < 10; ++link)
			{
				if (frame.Markers[link] >= 0 && frame.Markers[link] < parameterKeys.Length)
					frame.Markers[link] = parameterKeys[frame.Markers[link]];
				else
					frame.Markers[link] = -1;
			}
			EventData eventData = model.GetPrimaryEvent(frame.Index);
			eventData.LinkMode = AnalysisState.LinkKind.FailureModel;
			// Each new failure model takes its name from GetObjectCodeVariant instead of from the
			// file.
			string modelName = model.GetObjectCodeVariant(FaultTreeModel.ObjectType.FAILUREMODEL, true);
			int key = model.AddFailureModel(modelName);
			RuleGroup failureModel = model.GetFailureModel(key);
			failureModel.IsUnconditional = false;
			failureModel.Settings.Kind = frame.Type;
			BinaryDiagramReader.ApplyToneParameters(failureModel, frame.Buffer, frame.Dimensions, frame.Markers);
			eventData.ParentIndex = key;
		}
		// This runs after all column headers and their 32 fixed items exist.
		EventSequence.SyncItemCounts(model, -1);
		// The revision checks are cumulative. For example, revision 0.x runs all three clearing
		// steps, 1.0 runs the last two, 2.1 runs only the last, and 2.3 or later runs none. The &&
		// operator binds tighter than ||, so each condition groups as it reads.
		if (majorRevision == 0)
			BinaryDiagramReader.ClearProjectFlag107();
		if (majorRevision == 0 || majorRevision == 1 && minorRevision == 0)
			BinaryDiagramReader.ClearProjectFlags93And91();
		if (majorRevision < 2 || majorRevision == 2 && minorRevision < 3)
			BinaryDiagramReader.ClearFlagArray92();
		// Module codes 0, 1 and 2 pick the fault tree, event tree or Markov module. Any other code
		// leaves the active module unchanged.
		if (setActiveModule)
		{
			if (moduleCode == 0)
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Fault_Tree, false);
			else if (moduleCode == 1)
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Event_Tree, false);
			else if (moduleCode == 2)
				ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Markov, false);
		}
		// Reaching this point means every section was consumed. No check is made that the stream
		// ends here.
		return true;
	}
}
