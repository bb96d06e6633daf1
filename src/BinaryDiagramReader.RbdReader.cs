/*
 * Reads the binary records of a reliability block diagram, and a document header, into a
 * FaultTreeModel, taking one fixed-layout record after another from a BinaryReader.
 * ReadDiagramBody takes record counts from a leading header and then appends blocks, repeat
 * blocks, nodes, connections, labels, failure models, bitmaps and Markov models in that order. It
 * turns rows stored in the file into model indexes by adding the list sizes taken before reading.
 * Later steps depend on that order: the Markov link scan needs the blocks' failure model indexes,
 * the CCF pass needs the failure models, and two connection passes route around linked blocks
 * before those blocks are compacted. Some diagram settings come from static fields of
 * BinaryDiagramReader, and Markov file names are collected in its static ItemFileNames list, while
 * small helpers read fixed-width strings, font records and rounded numbers for both readers.
 */
using System;
using System.Drawing;
using System.IO;

internal partial class BinaryDiagramReader
{
    #region Private methods
    /// <summary>
    /// Reads one diagram section from the current stream position and appends its contents to the
    /// model. Every field is read in a fixed order whether it is kept or not, so each discarded
    /// read must stay to keep the stream aligned with the next record. Dropping or reordering one
    /// read shifts every later value.
    /// </summary>
    private static void ReadDiagramBody(FaultTreeModel model, BinaryReader reader)
    {
        // The first 60-integer header carries the record counts at positions 3 to 11; the other
        // entries are read only to advance past them.
        int[] header = new int[60];
        for (int i = 0; i < 60; i++)
        {
            header[i] = reader.ReadInt32();
        }
        int blockCount = header[3];
        int repeatBlockCount = header[4];
        int nodeCount = header[5];
        int connectionCount = header[6];
        int labelCount = header[7];
        int failureModelCount = header[8];
        int bitmapCount = header[9];
        // A value of 1 here ends the method before the trailing group and item tables are read.
        int skipTrailer = header[10];
        int markovModelCount = header[11];
        // Diagram-wide settings are copied only when the model has no primary events yet and this
        // section has at least one block, so appending into a populated model leaves its settings
        // as they are. The values come from static fields of BinaryDiagramReader, not from this
        // header.
        if (model.PrimaryEventCount() == 0 && blockCount > 0)
        {
            model.Height = BinaryDiagramReader.ConversionRatio;
            if (BinaryDiagramReader.ControlCodeOne == 0)
            {
                model.SnapToGuides = false;
            }
            else
            {
                model.SnapToGuides = true;
            }
            // Codes outside 0 to 3 leave RateUnit at its current value; the rate mode check below
            // does the same for codes outside 0 to 1.
            if (BinaryDiagramReader.ControlCodeTwo >= 0 && BinaryDiagramReader.ControlCodeTwo <= 3)
            {
                model.RateUnit = (AnalysisState.RateUnit)BinaryDiagramReader.ControlCodeTwo;
            }
            if (BinaryDiagramReader.ControlCodeThree >= 0 && BinaryDiagramReader.ControlCodeThree <= 1)
            {
                model.RateMode = (AnalysisState.RateMode)BinaryDiagramReader.ControlCodeThree;
            }
            model.ImportCount = BinaryDiagramReader.ReservedIntThree;
            // Ten gate weights are copied, so the model's GateWeights array must already hold at
            // least ten entries.
            for (int j = 0; j < 10; j++)
            {
                model.GateWeights[j] = BinaryDiagramReader.ReservedDoubles[j];
            }
            model.SearchLimit = BinaryDiagramReader.ReservedIntFour;
            model.ExpansionLevel = (AnalysisState.ExpansionLevel)BinaryDiagramReader.RecordLimitB;
            model.ApproximationMethod = (AnalysisState.ApproximationMethod2)BinaryDiagramReader.RecordLimitA;
            // Code 1 selects immediate repair and 2 scheduled repair; any other value, including 0
            // or a negative, sets None.
            if (BinaryDiagramReader.ExtraSettingCode == 1)
            {
                model.RepairMode = AnalysisState.RepairMode.Immediate;
            }
            else if (BinaryDiagramReader.ExtraSettingCode == 2)
            {
                model.RepairMode = AnalysisState.RepairMode.Scheduled;
            }
            else
            {
                model.RepairMode = AnalysisState.RepairMode.None;
            }
            // The integer is taken as a single character code, so Category2 always ends up a
            // one-character string.
            char separator = (char)BinaryDiagramReader.ExtraCountA;
            model.Category2 = separator.ToString();
            if (BinaryDiagramReader.ExtraCountB == 1)
            {
                model.LinkFollow = true;
            }
            else
            {
                model.LinkFollow = false;
            }
        }
        // A second header of 20 integers and then 40 single values follow. Only settings 0, 2 and
        // 3 are kept, as the root block's factor and end point.
        header = new int[20];
        for (int k = 0; k < 20; k++)
        {
            header[k] = reader.ReadInt32();
        }
        double[] settings = new double[40];
        for (int l = 0; l < 40; l++)
        {
            settings[l] = ReadSingleValue(reader);
        }
        double rootFactor = settings[0];
        double rootEndX = settings[2];
        double rootEndY = settings[3];
        // One single, three integers, one single, four integers, 40 integers and 40 singles are
        // discarded here; they are read only to reach the first block record.
        ReadSingleValue(reader);
        for (int m = 0; m < 3; m++)
        {
            reader.ReadInt32();
        }
        ReadSingleValue(reader);
        for (int n = 0; n < 4; n++)
        {
            reader.ReadInt32();
        }
        for (int i = 0; i < 40; i++)
        {
            reader.ReadInt32();
        }
        for (int i = 0; i < 40; i++)
        {
            ReadSingleValue(reader);
        }
        // These counts are taken before anything is added. File records refer to each other by row
        // within this section, so adding a count turns a row into an index in the model's lists
        // even when the model already holds items; for example, failure model row 2 with five
        // existing failure models becomes index 7.
        int firstBlock = model.RbdBlockCount();
        int firstFailureModel = model.FailureModelCount();
        model.CcfModelCount();
        int firstBitmap = model.LibraryBitmapCount();
        int firstMarkovModel = model.MarkovModelCount();
        // The root block is added before the file's blocks and receives the factor and end point
        // read above. It is named only after all blocks are in.
        int rootIndex = model.AddRbdBlock("$%SYS$%");
        ComponentRecord root = model.GetRbdBlock(rootIndex);
        root.Factor = rootFactor;
        root.EndRange.X = rootEndX;
        root.EndRange.Y = rootEndY;
        model.RootBlockIndex = rootIndex;
        // This collects every block flagged as linked and every repeat block whose parent is such
        // a block. After the connections are rerouted, the list is handed to CompactObjectLists.
        SlotList linkedSlots = new SlotList();

        // Blocks
        for (int blockIndex = 0; blockIndex < blockCount; blockIndex++)
        {
            // Each block record begins with five fixed-width text fields of 33, 121, 31, 21 and 21
            // bytes. Each field consumes its full width however short the text is.
            string name = ReadFixedString(reader, 33);
            int index = model.AddRbdBlock(name);
            ComponentRecord block = model.GetRbdBlock(index);
            block.Title = ReadFixedString(reader, 121);
            block.Note = ReadFixedString(reader, 31);
            block.Tag = ReadFixedString(reader, 21);
            block.Code = ReadFixedString(reader, 21);
            int failureModelRow = reader.ReadInt32();
            // Row -1 means no failure model and leaves block.Index as it is. The pass after the
            // Markov loop skips blocks whose Index is -1.
            if (failureModelRow != -1)
            {
                block.Index = firstFailureModel + failureModelRow;
            }
            int showTitle = reader.ReadInt32();
            if (showTitle == 1)
            {
                block.IsVisible = true;
            }
            else
            {
                block.IsVisible = false;
            }
            // Only -2, -1 and 0 map to a state; any other code leaves State unchanged.
            int state = reader.ReadInt32();
            if (state == -2)
            {
                block.State = AnalysisState.EventState.Normal;
            }
            else if (state == -1)
            {
                block.State = AnalysisState.EventState.Parallel;
            }
            else if (state == 0)
            {
                block.State = AnalysisState.EventState.Standby;
            }
            block.StartRange.X = ReadSingleValue(reader);
            block.StartRange.Y = ReadSingleValue(reader);
            // The stored depth is shifted up by one. Connections starting at this block later copy
            // the shifted value as their group id.
            block.Depth = reader.ReadInt32() + 1;
            double factor = ReadSingleValue(reader);
            block.Factor = (double)factor;
            ReadSingleValue(reader);
            double endX = ReadSingleValue(reader);
            block.EndRange.X = (double)endX;
            double endY = ReadSingleValue(reader);
            block.EndRange.Y = (double)endY;
            reader.ReadInt32();

            // Bitmap row -1 means none. Other rows are offset by the bitmap count taken before
            // reading, because the bitmaps themselves are added further down in this method.
            int bitmapRow = reader.ReadInt32();
            if (bitmapRow != -1)
            {
                block.Repeat = firstBitmap + bitmapRow;
            }

            ReadSingleValue(reader);
            ReadSingleValue(reader);

            // Only a value of 1 marks the block as voting; other values leave EventType unchanged.
            int voting = reader.ReadInt32();
            if (voting == 1)
            {
                block.EventType = AnalysisState.EventKind.Voting;
            }

            block.Step = reader.ReadInt32();
            block.Divisor = reader.ReadInt32();
            reader.ReadInt32();

            // A value of 1 both hides the block and queues it for compaction. The repeat loop that
            // follows checks IsHidden on each repeat's parent, so this flag must be set before
            // that loop runs.
            int hasLinks = reader.ReadInt32();
            if (hasLinks == 1)
            {
                block.IsHidden = true;
            }
            if (hasLinks == 1)
            {
                linkedSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, index, -1, -1));
            }
            // The stored color keeps red in the low byte, while Color.FromArgb(int) reads blue
            // there, so red and blue are swapped after alpha is forced to 255. For example, a
            // stored 0x0000FF first gives B = 255, and after the swap it gives R = 255, G = 0, B =
            // 0.
            int colorValue = reader.ReadInt32();
            Color color = Color.FromArgb(255, Color.FromArgb(colorValue));
            Color swapped = Color.FromArgb((int)color.B, (int)color.G, (int)color.R);
            block.Stride = ValueConverter.ColorToArgb(swapped);

            // Four integers and eight singles close each block record and are discarded.
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            for (int i = 0; i < 8; i++)
            {
                ReadSingleValue(reader);
            }
        }
        // The root gets its name only now, after all file blocks exist, from GetObjectCodeVariant.
        root.Name = model.GetObjectCodeVariant(FaultTreeModel.ObjectType.RBDBLOCK, true);
        // Repeat blocks receive generated codes, since their records carry no name.
        for (int repeatIndex = 0; repeatIndex < repeatBlockCount; repeatIndex++)
        {
            string code = model.GetObjectCode(FaultTreeModel.ObjectType.RBDREPEATBLOCK);
            int index = model.AddRbdRepeatBlock(code);
            SeriesItem repeat = model.GetRbdRepeatBlock(index);
            // The parent row is shifted by one, and that index is used below to look up the parent
            // block. The parent's IsHidden flag from the block loop therefore decides whether this
            // repeat is linked too.
            repeat.ParentId = reader.ReadInt32() + 1;
            repeat.Options.X = ReadSingleValue(reader);
            repeat.Options.Y = ReadSingleValue(reader);
            repeat.SortOrder = reader.ReadInt32() + 1;
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            for (int i = 0; i < 2; i++)
            {
                ReadSingleValue(reader);
            }
            ComponentRecord parent = model.GetRbdBlock(repeat.ParentId);
            if (parent.IsHidden)
            {
                linkedSlots.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDREPEATBLOCK, model, index, -1, -1));
                // IsEnabled marks a linked repeat block; the connection passes below test it the
                // same way they test IsHidden on blocks.
                repeat.IsEnabled = true;
            }
        }
        // A node record holds a name, a weight, a position, a parent row shifted by one and a
        // color. The color is byte-swapped like block colors and stored in SortOrder.
        for (int nodeIndex = 0; nodeIndex < nodeCount; nodeIndex++)
        {
            string name = ReadFixedString(reader, 33);
            int index = model.AddRbdNode(name);
            CurveItem node = model.GetRbdNode(index);
            node.Weight = reader.ReadInt32();
            node.Options.X = ReadSingleValue(reader);
            node.Options.Y = ReadSingleValue(reader);
            node.ParentId = reader.ReadInt32() + 1;
            reader.ReadInt32();
            Color color = Color.FromArgb(255, Color.FromArgb(reader.ReadInt32()));
            Color swapped = Color.FromArgb((int)color.B, (int)color.G, (int)color.R);
            node.SortOrder = ValueConverter.ColorToArgb(swapped);
            reader.ReadInt32();
            for (int i = 0; i < 10; i++)
            {
                reader.ReadInt32();
            }
        }
        for (int connectionIndex = 0; connectionIndex < connectionCount; connectionIndex++)
        {
            // Each connection record names its two ends by a type code (0 block, 1 repeat, 2 node)
            // and a row. Rows are shifted by one when they are read.
            int orientation = reader.ReadInt32();
            int fromType = reader.ReadInt32();
            int fromIndex = reader.ReadInt32() + 1;
            int toType = reader.ReadInt32();
            int toIndex = reader.ReadInt32() + 1;
            reader.ReadInt32();
            int colorValue = reader.ReadInt32();
            reader.ReadInt32();
            for (int i = 0; i < 10; i++)
            {
                reader.ReadInt32();
            }
            // The group id comes from the source end: a block's Depth, a repeat's SortOrder or a
            // node's ParentId. An unknown type code keeps -1.
            int groupId = -1;
            if (fromType == 0)
            {
                // Block ends get a second increment, so block rows become the stored row plus two,
                // while repeat and node rows stay at plus one. The lookup just below uses the
                // adjusted index.
                fromIndex++;
                ComponentRecord fromBlock = model.GetRbdBlock(fromIndex);
                groupId = fromBlock.Depth;
            }
            else if (fromType == 1)
            {
                SeriesItem fromRepeat = model.GetRbdRepeatBlock(fromIndex);
                groupId = fromRepeat.SortOrder;
            }
            else if (fromType == 2)
            {
                CurveItem fromNode = model.GetRbdNode(fromIndex);
                groupId = fromNode.ParentId;
            }
            if (toType == 0)
            {
                toIndex++;
            }
            string code = model.GetObjectCode(FaultTreeModel.ObjectType.RBDCONNECTION);
            int index = model.AddRbdConnection(code);
            SectionLayout connection = model.GetRbdConnection(index);
            // Zero means horizontal; every other value, including a negative, becomes diagonal.
            if (orientation == 0)
            {
                connection.Orientation = SectionLayout.Orientation2.Horizontal;
            }
            else
            {
                connection.Orientation = SectionLayout.Orientation2.Diagonal;
            }
            // Type codes other than 0, 1 and 2 set no Kind here, which leaves the reference kind
            // the new connection already had.
            if (fromType == 0) // from block
            {
                connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
            }
            else if (fromType == 1) // from repeat
            {
                connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
            }
            else if (fromType == 2) // from node
            {
                connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDNODE;
            }
            if (toType == 0) // to block
            {
                connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
            }
            else if (toType == 1) // to repeat
            {
                connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
            }
            else if (toType == 2) // to node
            {
                connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDNODE;
            }
            connection.PrimaryReference.Index = fromIndex;
            connection.SecondaryReference.Index = toIndex;
            Color color = Color.FromArgb(255, Color.FromArgb(colorValue));
            Color swapped = Color.FromArgb((int)color.B, (int)color.G, (int)color.R);
            connection.Category = ValueConverter.ColorToArgb(swapped);
            connection.GroupId = groupId;
        }
        // A label stores its rectangle as left, top, right and bottom, and it becomes a position
        // plus a size. For example, left 10 and right 60 give width 50, and a right edge left of
        // the left edge gives a negative width.
        for (int labelIndex = 0; labelIndex < labelCount; labelIndex++)
        {
            double left = ReadSingleValue(reader);
            double top = ReadSingleValue(reader);
            double right = ReadSingleValue(reader);
            double bottom = ReadSingleValue(reader);
            int labelDepth = reader.ReadInt32() + 1;
            string code = model.GetObjectCode(FaultTreeModel.ObjectType.RBDLABEL);
            int index = model.AddRbdLabel(code);
            TextAnnotation label = model.GetRbdLabel(index);
            label.Format.X = left;
            label.Format.Y = top;
            label.Width = right - left;
            label.Height = bottom - top;
            label.Index = labelDepth;
            reader.ReadInt32();
            // The label text is a 256-byte field, read after one discarded integer.
            label.Content = ReadFixedString(reader, 256);
            // Alignment 1 centers the text and 2 aligns it far; 0 and every other value align it
            // near.
            int alignment = reader.ReadInt32();
            if (alignment == 1)
            {
                label.Alignment = StringAlignment.Center;
            }
            else if (alignment == 2)
            {
                label.Alignment = StringAlignment.Far;
            }
            else
            {
                label.Alignment = StringAlignment.Near;
            }
            // The font record read here supplies the label's font name, size, style bits (kept in
            // Layer) and color.
            TextItem style = ReadTextStyle(reader);
            label.Title = style.Text;
            label.FontSize = style.Size;
            label.Layer = style.Row;
            label.ColorArgb = style.Column;
            // Border and lock are each on for any positive value; zero or a negative value turns
            // them off.
            int border = reader.ReadInt32();
            if (border > 0)
            {
                label.ShowBorder = true;
            }
            else
            {
                label.ShowBorder = false;
            }
            int locked = reader.ReadInt32();
            if (locked > 0)
            {
                label.IsLocked = true;
            }
            else
            {
                label.IsLocked = false;
            }
            int bitmapRow = reader.ReadInt32();
            if (bitmapRow != -1)
            {
                label.GroupId = firstBitmap + bitmapRow;
            }
            // 1 makes a note and 2 a hyperlink; any other value makes plain text.
            int kind = reader.ReadInt32();
            if (kind == 1)
            {
                label.Kind = TextAnnotation.AnnotationKind.Note;
            }
            else if (kind == 2)
            {
                label.Kind = TextAnnotation.AnnotationKind.Hyperlink;
            }
            else
            {
                label.Kind = TextAnnotation.AnnotationKind.Text;
            }
            reader.ReadInt32();
            for (int i = 0; i < 8; i++)
            {
                reader.ReadInt32();
            }
            for (int i = 0; i < 10; i++)
            {
                ReadSingleValue(reader);
            }
        }
        // The blocks read earlier already hold these failure models' indexes in block.Index, and
        // the Markov link below matches against them.
        for (int modelIndex = 0; modelIndex < failureModelCount; modelIndex++)
        {
            string name = ReadFixedString(reader, 33);

            int index = model.AddFailureModel(name);
            RuleGroup failureModel = model.GetFailureModel(index);
            // Type codes 0 to 11 map one to one onto model kinds; other codes leave Kind
            // unchanged.
            int modelType = reader.ReadInt32();
            if (modelType == 0)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Fixed;
            }
            else if (modelType == 1)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Rate;
            }
            else if (modelType == 2)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Mttf;
            }
            else if (modelType == 3)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Dormant;
            }
            else if (modelType == 4)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Standby;
            }
            else if (modelType == 5)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.RateMttr;
            }
            else if (modelType == 6)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.TimeAtRisk;
            }
            else if (modelType == 7)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Binomial;
            }
            else if (modelType == 8)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Poisson;
            }
            else if (modelType == 9)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.Weibull;
            }
            else if (modelType == 10)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.FixedPhased;
            }
            else if (modelType == 11)
            {
                failureModel.Settings.Kind = ReliabilityModel.ModelType.RatePhased;
            }

            // The 32 stored parameters are handed over as one array, and
            // ApplyCompactToneParameters decides how they are assigned.
            double[] parameters = new double[32];
            for (int i = 0; i < 32; i++)
            {
                parameters[i] = ReadSingleValue(reader);
            }
            ApplyCompactToneParameters(failureModel, parameters);
            ReadSingleValue(reader);
            ReadSingleValue(reader);
            failureModel.Comment = ReadFixedString(reader, 121);
            // The CCF flag and the Markov row are read here but acted on later, because the CCF
            // name comes only at the end of the record.
            int hasCcf = reader.ReadInt32();
            int markovRow = reader.ReadInt32();
            // A Markov row is offset like other rows and linked to every block in the model whose
            // failure model index equals this model's index. This works only because blocks are
            // read before failure models. The Markov model itself is added later in this method,
            // so the link points at an index that is filled afterwards.
            if (markovRow != -1)
            {
                markovRow += firstMarkovModel;
                for (int i = 0; i < model.RbdBlockCount(); i++)
                {
                    ComponentRecord block = model.GetRbdBlock(i);
                    if (block.Index == modelIndex + firstFailureModel)
                    {
                        block.ParentIndex = markovRow;
                        block.LinkType = AnalysisState.LinkKind.MarkovModel;
                    }
                }
            }
            for (int i = 0; i < 8; i++)
            {
                reader.ReadInt32();
            }
            // Beta comes after eight discarded integers and is followed by nine discarded singles.
            double beta = ReadSingleValue(reader);
            for (int i = 0; i < 9; i++)
            {
                ReadSingleValue(reader);
            }
            string ccfName = ReadFixedString(reader, 33);
            // Priority stays -1 when there is no CCF; otherwise it holds the new CCF model index,
            // which the block pass after the Markov loop copies into each block's Level.
            failureModel.Priority = -1;
            if (hasCcf == 1 && ccfName.Length > 0)
            {
                // A name already used in the model is replaced by a generated code, so each
                // failure model with a CCF flag and a non-empty name adds its own new beta CCF
                // model, even when names repeat.
                int existing = model.FindCcfModel(ccfName);
                if (existing != -1)
                {
                    ccfName = model.GetObjectCode(FaultTreeModel.ObjectType.CCFMODEL);
                }
                int ccfIndex = model.AddCcfModel(ccfName);
                ComponentSpec ccfModel = model.GetCcfModel(ccfIndex);
                ccfModel.PrimaryValue = beta;
                ccfModel.Kind = ComponentSpec.ItemKind.Beta;
                failureModel.Priority = ccfIndex;
            }
        }
        // A library bitmap keeps its name, title and path and is always set to stretch; the
        // remaining integers and doubles in the record are discarded.
        for (int bitmapIndex = 0; bitmapIndex < bitmapCount; bitmapIndex++)
        {
            string name = ReadFixedString(reader, 33);
            int index = model.AddLibraryBitmap(name);
            ImageItem bitmap = model.GetLibraryBitmap(index);
            bitmap.Title = ReadFixedString(reader, 121);
            bitmap.FilePath = ReadFixedString(reader, 256);
            bitmap.Mode = ImageItem.DisplayMode.Stretch;
            reader.ReadInt32();
            for (int i = 0; i < 4; i++)
            {
                ReadDoubleValue(reader);
            }
            for (int j = 0; j < 4; j++)
            {
                reader.ReadInt32();
            }
        }

        // A Markov model keeps its name, description and enabled state. Its file name is appended
        // to the static ItemFileNames list, one entry per model, in reading order.
        for (int markovIndex = 0; markovIndex < markovModelCount; markovIndex++)
        {
            string name = ReadFixedString(reader, 33);
            int index = model.AddMarkovModel(name);
            MarkovModel markov = model.GetMarkovModel(index);
            markov.Description = ReadFixedString(reader, 121);
            string fileName = ReadFixedString(reader, 256);
            BinaryDiagramReader.ItemFileNames.Add(fileName);
            ReadFixedString(reader, 256);
            reader.ReadInt32();

            // Three 101-entry tables of doubles are discarded.
            for (int n = 0; n < 101; n++)
            {
                ReadDoubleValue(reader);
            }
            for (int i = 0; i < 101; i++)
            {
                ReadDoubleValue(reader);
            }
            for (int j = 0; j < 101; j++)
            {
                ReadDoubleValue(reader);
            }
            // A stored 0 means enabled; any nonzero value disables the model.
            int disabledFlag = reader.ReadInt32();
            if (disabledFlag == 0)
            {
                markov.IsEnabled = true;
            }
            else
            {
                markov.IsEnabled = false;
            }
            for (int i = 0; i < 12; i++)
            {
                ReadDoubleValue(reader);
            }
            for (int j = 0; j < 3; j++)
            {
                reader.ReadInt32();
            }
        }
        // This pass starts at firstBlock, so only blocks added by this call are touched. It must
        // follow the failure model loop, because Priority is set there.
        for (int blockIndex = firstBlock; blockIndex < model.RbdBlockCount(); blockIndex++)
        {
            ComponentRecord block = model.GetRbdBlock(blockIndex);
            if (block.Index != -1)
            {
                RuleGroup failureModel = model.GetFailureModel(block.Index);
                block.Level = failureModel.Priority;
            }
        }
        // This is the first of two rerouting passes. For each connection whose target is a linked
        // block or repeat, the target records the connection's source: Padding or Rank becomes 1
        // for a block source or 2 for a repeat source, and Margin or Flags holds the source index.
        // When several connections enter the same linked target, the one processed last wins, and
        // a node source records nothing.
        for (int connectionIndex = 0; connectionIndex < model.RbdConnectionCount(); connectionIndex++)
        {
            SectionLayout connection = model.GetRbdConnection(connectionIndex);
            bool targetLinked = false;
            if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK && model.GetRbdBlock(connection.SecondaryReference.Index).IsHidden)
            {
                targetLinked = true;
            }
            if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK && model.GetRbdRepeatBlock(connection.SecondaryReference.Index).IsEnabled)
            {
                targetLinked = true;
            }
            if (targetLinked)
            {
                if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
                {
                    if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
                    {
                        ComponentRecord targetBlock = model.GetRbdBlock(connection.SecondaryReference.Index);
                        targetBlock.Padding = 1;
                        targetBlock.Margin = connection.PrimaryReference.Index;
                    }
                    else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
                    {
                        SeriesItem targetRepeat = model.GetRbdRepeatBlock(connection.SecondaryReference.Index);
                        targetRepeat.Rank = 1;
                        targetRepeat.Flags = connection.PrimaryReference.Index;
                    }
                }
                else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
                {
                    if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
                    {
                        ComponentRecord targetBlock = model.GetRbdBlock(connection.SecondaryReference.Index);
                        targetBlock.Padding = 2;
                        targetBlock.Margin = connection.PrimaryReference.Index;
                    }
                    else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
                    {
                        SeriesItem targetRepeat = model.GetRbdRepeatBlock(connection.SecondaryReference.Index);
                        targetRepeat.Rank = 2;
                        targetRepeat.Flags = connection.PrimaryReference.Index;
                    }
                }
            }
        }
        // This second pass redirects a connection that leaves a linked block or repeat, so that it
        // starts at the source recorded on that item in the first pass and the chain passes over
        // the linked item. It runs only after the first pass has finished, because an item's
        // recorded source may come from a connection later in the list.
        for (int connectionIndex = 0; connectionIndex < model.RbdConnectionCount(); connectionIndex++)
        {
            FaultTreeModel.ObjectType objectType = FaultTreeModel.ObjectType.RBDBLOCK;
            int sourceIndex = -1;
            SectionLayout connection = model.GetRbdConnection(connectionIndex);
            bool sourceLinked = false;
            if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK && model.GetRbdBlock(connection.PrimaryReference.Index).IsHidden)
            {
                sourceLinked = true;
            }
            if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK && model.GetRbdRepeatBlock(connection.PrimaryReference.Index).IsEnabled)
            {
                sourceLinked = true;
            }
            if (sourceLinked)
            {
                if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK && model.GetRbdBlock(connection.PrimaryReference.Index).Padding == 1)
                {
                    objectType = FaultTreeModel.ObjectType.RBDBLOCK;
                    sourceIndex = model.GetRbdBlock(connection.PrimaryReference.Index).Margin;
                }
                else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK && model.GetRbdBlock(connection.PrimaryReference.Index).Padding == 2)
                {
                    objectType = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
                    sourceIndex = model.GetRbdBlock(connection.PrimaryReference.Index).Margin;
                }
                else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK && model.GetRbdRepeatBlock(connection.PrimaryReference.Index).Rank == 1)
                {
                    objectType = FaultTreeModel.ObjectType.RBDBLOCK;
                    sourceIndex = model.GetRbdRepeatBlock(connection.PrimaryReference.Index).Flags;
                }
                else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK && model.GetRbdRepeatBlock(connection.PrimaryReference.Index).Rank == 2)
                {
                    objectType = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
                    sourceIndex = model.GetRbdRepeatBlock(connection.PrimaryReference.Index).Flags;
                }
                connection.PrimaryReference.Kind = objectType;
                connection.PrimaryReference.Index = sourceIndex;
            }
        }
        // Compaction is skipped when no block or repeat was linked.
        if (linkedSlots.GetCount() > 0)
        {
            model.CompactObjectLists(linkedSlots);
        }
        if (skipTrailer == 1)
        {
            return;
        }
        // The trailing tables are read only to move the stream past them; nothing from them
        // reaches the model.
        header = new int[20];
        for (int i = 0; i < 20; i++)
        {
            header[i] = reader.ReadInt32();
        }
        int groupCount = header[0];
        int itemCount = header[1];
        for (int group = 0; group < groupCount; group++)
        {
            for (int i = 0; i < 8; i++)
            {
                reader.ReadInt32();
            }
            int hasTable = reader.ReadInt32();
            for (int i = 0; i < 14; i++)
            {
                reader.ReadInt32();
            }
            for (int i = 0; i < 10; i++)
            {
                ReadSingleValue(reader);
            }
            // Groups vary in size: valueCount integers follow, and a table flag of 1 adds 406
            // singles, 10 integers and 10 singles.
            int valueCount = reader.ReadInt32();
            for (int i = 0; i < valueCount; i++)
            {
                reader.ReadInt32();
            }
            if (hasTable == 1)
            {
                for (int i = 0; i < 406; i++)
                {
                    ReadSingleValue(reader);
                }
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
        // Item records have a fixed layout of 20 integers and 16 singles in total.
        for (int item = 0; item < itemCount; item++)
        {
            for (int i = 0; i < 5; i++)
            {
                reader.ReadInt32();
            }
            for (int i = 0; i < 2; i++)
            {
                ReadSingleValue(reader);
            }
            for (int i = 0; i < 2; i++)
            {
                reader.ReadInt32();
            }
            for (int i = 0; i < 4; i++)
            {
                ReadSingleValue(reader);
            }
            for (int i = 0; i < 11; i++)
            {
                reader.ReadInt32();
            }
            for (int i = 0; i < 10; i++)
            {
                ReadSingleValue(reader);
            }
        }
    }

    /// <summary>
    /// Reads a document header section: a 60-integer header whose position 3 gives the allocation
    /// block count, then model-wide settings, then that many allocation blocks appended through
    /// AddAllocationBlock. Like ReadDiagramBody, it reads every field in order, so the discarded
    /// reads keep later fields aligned.
    /// </summary>
    private static void ReadDocumentHeader(FaultTreeModel model, BinaryReader reader)
    {
        int[] header = new int[60];
        for (int i = 0; i < 60; i++)
        {
            header[i] = reader.ReadInt32();
        }
        int blockCount = header[3];
        model.SyncSourceName = ReadFixedString(reader, 33);
        model.SyncTargetName = ReadFixedString(reader, 256);
        // These three integers are cast straight to their enum types.
        int method = reader.ReadInt32();
        model.AllocationMethod = (AnalysisHelpers2.AllocationMethod)method;
        model.ReliabilityMeasure = (AnalysisHelpers2.ReliabilityMeasure)reader.ReadInt32();
        model.MttfOrFailureRate = (AnalysisHelpers2.MttfOrFailureRate)reader.ReadInt32();
        model.SyncScaleX = ReadDoubleValue(reader);
        model.SyncScaleY = ReadDoubleValue(reader);
        model.SyncScaleZ = ReadDoubleValue(reader);
        model.SyncScaleW = ReadDoubleValue(reader);
        model.SyncSlots = reader.ReadInt32();
        // The six-entry arrays are filled in place, so the model's arrays must already hold at
        // least six entries.
        for (int j = 0; j < 6; j++)
        {
            model.SyncNames[j] = ReadFixedString(reader, 33);
        }
        for (int k = 0; k < 6; k++)
        {
            model.SyncValues[k] = ReadDoubleValue(reader);
        }
        model.SyncMaxSlots = reader.ReadInt32();
        for (int l = 0; l < 6; l++)
        {
            model.SyncTags[l] = ReadFixedString(reader, 33);
        }
        // 200 integers and 200 doubles are discarded before the block records.
        for (int m = 0; m < 200; m++)
        {
            reader.ReadInt32();
        }
        for (int n = 0; n < 200; n++)
        {
            ReadDoubleValue(reader);
        }
        for (int blockIndex = 0; blockIndex < blockCount; blockIndex++)
        {
            string text = ReadFixedString(reader, 33);
            int index = model.AddAllocationBlock(text);
            EventParameters block = model.GetAllocationBlock(index);
            block.Description = ReadFixedString(reader, 256);
            block.Index = reader.ReadInt32();
            block.IsEnabled = IntToBool(reader.ReadInt32());
            block.Type = reader.ReadInt32();
            block.Subtype = reader.ReadInt32();
            block.IsFixed = IntToBool(reader.ReadInt32());
            block.Minimum = ReadDoubleValue(reader);
            block.Maximum = ReadDoubleValue(reader);
            for (int i = 0; i < 6; i++)
            {
                block.Weights[i] = reader.ReadInt32();
            }
            for (int i = 0; i < 6; i++)
            {
                block.Offsets[i] = ReadDoubleValue(reader);
            }
            block.Shift = ReadDoubleValue(reader);
            block.Bias = ReadDoubleValue(reader);
            block.Multiplier = ReadDoubleValue(reader);
            // Nine integers and one double are discarded before Divisor. After it, one integer, 18
            // integers and 20 doubles close the record.
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            ReadDoubleValue(reader);
            block.Divisor = reader.ReadInt32();
            reader.ReadInt32();
            for (int i = 0; i < 18; i++)
            {
                reader.ReadInt32();
            }
            for (int i = 0; i < 20; i++)
            {
                ReadDoubleValue(reader);
            }
        }
    }

    /// <summary>
    /// Reads a text field that always occupies exactly length bytes. Characters are collected up to
    /// the first zero byte, and everything after it is consumed but dropped; a field with no zero
    /// byte uses all its bytes. In the plain path each byte becomes the char with the same numeric
    /// value.
    /// </summary>
    private static string ReadFixedString(BinaryReader reader, int length)
    {
        // Without the code page the writer falls back to the plain form, and so does the reader.
        if (StartupSettings.Settings.legacyNonStandardEncoding)
        {
            string legacyText = ReadLegacyFixedString(reader, length);
            if (legacyText != null)
            {
                return legacyText;
            }
        }
        // For example, a 5-byte field holding two nonzero bytes, a zero and two more nonzero bytes
        // yields a two-character string and leaves the reader 5 bytes further on.
        string text = "";
        bool terminated = false;
        for (int i = 0; i < length; i++)
        {
            byte b = reader.ReadByte();
            if (b != 0 && !terminated)
            {
                text += (char)b;
            }
            else
            {
                terminated = true;
            }
        }
        return text;
    }

    /// <summary>
    /// Decodes a fixed-width field with the code page from StartupSettings. It returns null with no
    /// bytes read when the code page cannot be obtained, so the caller's plain read starts at the
    /// same position. Any failure after the encoding exists is rethrown.
    /// </summary>
    private static string ReadLegacyFixedString(BinaryReader reader, int length)
    {
        // Bytes after the first zero are not copied and stay zero. The whole array is decoded and
        // every resulting null char is dropped, so a 5-byte field with two bytes before its first
        // zero yields only the characters from those two bytes.
        byte[] bytes = new byte[length];
        bool terminated = false;
        string text = "";
        System.Text.Encoding encoding = null;
        try
        {
            encoding = System.Text.Encoding.GetEncoding(StartupSettings.Settings.legacyCodePage);
            for (int i = 0; i < length; i++)
            {
                byte b = reader.ReadByte();
                if (b != 0 && !terminated)
                {
                    bytes[i] = b;
                }
                else
                {
                    terminated = true;
                }
            }
            char[] chars = encoding.GetChars(bytes);
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] != '\0')
                {
                    text += chars[i];
                }
            }
        }
        catch (Exception)
        {
            if (encoding != null)
            {
                throw;
            }
            return null;
        }
        return text;
    }

    /// <summary>
    /// Reads a font record laid out like a LOGFONT: a height, three discarded integers, a weight,
    /// italic and underline flags, six discarded flag chars and a 32-byte face name. Each ReadChar
    /// consumes as many bytes as the reader's encoding needs for one character.
    /// </summary>
    private static TextItem ReadTextStyle(BinaryReader reader)
    {
        TextItem style = new TextItem();
        int height = reader.ReadInt32();
        reader.ReadInt32();
        reader.ReadInt32();
        reader.ReadInt32();
        int weight = reader.ReadInt32();
        char italic = reader.ReadChar();
        char underline = reader.ReadChar();
        reader.ReadChar();
        reader.ReadChar();
        reader.ReadChar();
        reader.ReadChar();
        reader.ReadChar();
        reader.ReadChar();
        style.Text = ReadFixedString(reader, 32);
        // The size is the negated height times 0.75, so a stored height of -16 gives 12, and a
        // positive height gives a negative size.
        style.Size = -(float)height * 0.75f;
        // Row packs style bits: 1 when the weight exceeds 400, 2 for italic and 4 for underline.
        // For example, weight 700 with italic gives 3.
        if (weight > 400)
        {
            style.Row = 1;
        }
        else
        {
            style.Row = 0;
        }
        if (italic != '\0')
        {
            style.Row |= 2;
        }
        if (underline != '\0')
        {
            style.Row |= 4;
        }
        // The color is always black, since this record holds no color.
        style.Column = ValueConverter.ColorToArgb(Color.Black);
        return style;
    }

    /// <summary>
    /// Reads an 8-byte double and passes it through ValueConverter.RoundToDigits at Digits6
    /// precision, so every double in these records is rounded the same way.
    /// </summary>
    private static double ReadDoubleValue(BinaryReader reader)
    {
        double result = ValueConverter.RoundToDigits(reader.ReadDouble(), ValueConverter.DigitPrecision.Digits6);
        return result;
    }

    /// <summary>
    /// Reads a 4-byte single, widens it to double and rounds it the same way as ReadDoubleValue;
    /// most coordinates and factors in these records are read through here.
    /// </summary>
    private static double ReadSingleValue(BinaryReader reader)
    {
        double result = ValueConverter.RoundToDigits(reader.ReadSingle(), ValueConverter.DigitPrecision.Digits6);
        return result;
    }

    /// <summary>
    /// Maps a stored arrow style and arrow type to a clamp mode. Style 1 or 2 decides the result
    /// alone, whatever the type. Otherwise the type picks Reverse for -1 or Level1 to Level5 for 1
    /// to 5, while style 0 with type 0, or any unmatched type, gives None. For example, style 3
    /// with type 2 gives Level2.
    /// </summary>
    private static AnalysisState.ClampMode MapArrowType(int arrowStyle, int arrowType)
    {
        if (arrowStyle == 1)
        {
            return AnalysisState.ClampMode.Lower;
        }
        if (arrowStyle == 2)
        {
            return AnalysisState.ClampMode.Upper;
        }
        if (arrowStyle == 0 && arrowType == 0)
        {
            return AnalysisState.ClampMode.None;
        }
        if (arrowType == -1)
        {
            return AnalysisState.ClampMode.Reverse;
        }
        if (arrowType == 1)
        {
            return AnalysisState.ClampMode.Level1;
        }
        if (arrowType == 2)
        {
            return AnalysisState.ClampMode.Level2;
        }
        if (arrowType == 3)
        {
            return AnalysisState.ClampMode.Level3;
        }
        if (arrowType == 4)
        {
            return AnalysisState.ClampMode.Level4;
        }
        if (arrowType == 5)
        {
            return AnalysisState.ClampMode.Level5;
        }
        return AnalysisState.ClampMode.None;
    }
    #endregion
}
